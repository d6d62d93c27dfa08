/*
 * Two-item window for choosing whether to delete work data or game data, reporting the result
 * through onDecide and onCancel. The selection lives in m_DeleteType, and a cursor image is moved
 * to the chosen item's height. Update is empty, so the owner must call UpdateInput each frame for
 * pad input. Mouse input comes from EventTriggers added to both items in Awake: hovering selects
 * an item and a left click confirms it. Hiding the window resets the selection to the first item.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace PaintTool.Paint
{
public class Pnt_SelectDeleteDataTypeWindow : MonoBehaviour
{
    public delegate void OnDecide(DataTypeEnum type);
    public event OnDecide onDecide;

    public delegate void OnCancel();
    public event OnCancel onCancel;


    private DataTypeEnum m_DeleteType;

    private RectTransform m_Cursor;

    private RectTransform m_WorkDataRect;
    private RectTransform m_GameDataRect;


    void Awake()
    {
        m_Cursor = transform.Find("Window/Cursor").GetComponent<RectTransform>();

        m_WorkDataRect = transform.Find("Window/Item/DeleteWorkData").GetComponent<RectTransform>();
        m_GameDataRect = transform.Find("Window/Item/DeleteGameData").GetComponent<RectTransform>();

        // イベントを登録
        EventTrigger trigger = m_WorkDataRect.gameObject.AddComponent<EventTrigger>();

        // Both items share the same two handlers; UpdateCursor tells them apart by hit-testing the
        // pointer position.
        var entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerEnter;
        entry.callback.AddListener(OnPointerEnter);
        trigger.triggers.Add(entry);

        entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback.AddListener(OnPointerClick);
        trigger.triggers.Add(entry);

        trigger = m_GameDataRect.gameObject.AddComponent<EventTrigger>();

        entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerEnter;
        entry.callback.AddListener(OnPointerEnter);
        trigger.triggers.Add(entry);

        entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback.AddListener(OnPointerClick);
        trigger.triggers.Add(entry);
    }
    // Use this for initialization
    void Start()
	{
            
	}

    // Update is called once per frame
    void Update()
    {
        
	}

    public void UpdateInput()
    {
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            // Moving up past the first item wraps to GameData, and moving down past value 1 wraps
            // to WorkData.
            m_DeleteType -= 1;
            if (m_DeleteType < 0)
            {
                m_DeleteType = DataTypeEnum.GameData;
            }

            SetCursorPosition(m_DeleteType);
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            m_DeleteType += 1;
            if ((int)m_DeleteType >= 2)
            {
                m_DeleteType = DataTypeEnum.WorkData;
            }

            SetCursorPosition(m_DeleteType);
        }


        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            // Both events are raised without a null check, so a listener must be attached before
            // input is handled.
            onDecide(m_DeleteType);
        }
        else if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) )
        {
            onCancel();
        }
    }

    /// <summary>
    /// 指定したDataTypeEnumのアイテムにカーソルを配置する。
    /// </summary>
    /// <param name="type"></param>
    private void SetCursorPosition(DataTypeEnum type)
    {
        // Only the y coordinate is taken from the item, so the cursor keeps its horizontal
        // position.
        Vector2 pos = m_Cursor.position;
        if (type == DataTypeEnum.WorkData)
        {
            pos.y = m_WorkDataRect.position.y;
            m_Cursor.position = pos;
        }
        else if (type == DataTypeEnum.GameData)
        {
            pos.y = m_GameDataRect.position.y;
            m_Cursor.position = pos;
        }
    }

    public bool GetActive()
    {
        return gameObject.activeInHierarchy;
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);

        // 非アクティブにしたときはアイテムの先頭にカーソルを戻しておく。
        if (isActive == false)
        {
            // The reset happens on hiding, so the next time the window opens the cursor sits on
            // WorkData.
            m_DeleteType = DataTypeEnum.WorkData;
            SetCursorPosition(m_DeleteType);
        }
    }

    public void UpdateCursor(Vector2 pos, Camera cam)
    {
        // A point over neither item keeps the previous selection, and the cursor is repositioned
        // anyway.
        if (RectTransformUtility.RectangleContainsScreenPoint(m_WorkDataRect, pos, cam))
        {
            m_DeleteType = DataTypeEnum.WorkData;
        }
        else if (RectTransformUtility.RectangleContainsScreenPoint(m_GameDataRect, pos, cam))
        {
            m_DeleteType = DataTypeEnum.GameData;
        }


        SetCursorPosition(m_DeleteType);
    }

    public void OnPointerEnter(BaseEventData eventData)
    {
        PointerEventData data = eventData as PointerEventData;
        UpdateCursor(data.position, data.enterEventCamera);
    }

    public void OnPointerClick(BaseEventData eventData)
    {
        PointerEventData data = eventData as PointerEventData;

        // Only a left click confirms, and it decides on whatever item the preceding pointer enter
        // selected.
        if (data.button != PointerEventData.InputButton.Left)
            return;

        onDecide(m_DeleteType);
    }
}
}
