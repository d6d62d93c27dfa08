/*
 * Presents a scrolling window of save slots that shows at most MaxSave rows over a possibly longer
 * m_SaveData list. m_StartIndex is the data index of the first visible row, and m_ListIndex is the
 * selected row within the page. Mouse wheel, scrollbar and cursor moves all shift these two
 * values, then refresh the row texts, navigation links and SaveIDs, and report the selected SaveID
 * through onSelect. A subclass fills m_SaveData and m_Items, wires each row through
 * AddEventHandler and supplies SetText. Choices and cancels leave through onDecide and onCancel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class StorySaveListWindow : StorySaveMenuBase
{
    /// <summary>
    /// These three callbacks are called directly, so the owner must assign all of them before the
    /// window receives input or is enabled with rows.
    /// </summary>
    public delegate void OnDecide(int SaveID);
    public OnDecide onDecide { get; set; }
    public delegate void OnSelect(int SaveID);
    public OnSelect onSelect { get; set; }
    public delegate void OnCancel();
    public OnCancel onCancel { get; set; }

    protected GameObject m_ItemPrefab;

    private Transform m_Cursor;

    private Scrollbar m_Scrollbar;

    private Vector3 m_CursorTopPosition;

    protected int m_StartIndex = 0;

    protected int m_ListIndex = 0;

    /// <summary>
    /// Caps the number of rows built and laid out. When there are fewer data entries, only that
    /// many rows exist and every loop stops at the data count.
    /// </summary>
    protected const int MaxSave = 12;

    protected System.Collections.Generic.List<StorySaveListItem> m_Items = new System.Collections.Generic.List<StorySaveListItem>();


    protected System.Collections.Generic.List<StoryWork.ScpDataList> m_SaveData = new System.Collections.Generic.List<StoryWork.ScpDataList>();

    public enum Mode
    {
        Save,
        Load,
        Delete,
    }

    protected Mode m_Mode;

    protected override void Awake()
    {
        base.Awake();

        var handler = GetComponent<StoryUIEventHandler>();
        handler.onScroll += Scroll;
        handler.onCancel += _ => Cancel();

        m_ItemPrefab = Resources.Load("Interface/Story/Prefabs/SaveListItem") as GameObject;
        m_Cursor = transform.Find("Cursor");

        m_Scrollbar = GetComponentInChildren<Scrollbar>();
        // A scrollbar value of 1 is the top of the list, and numberOfSteps is the number of page
        // positions. Example: 20 entries and 12 rows give 9 steps of 1/8; a value of 0.25 gives (1
        // - 0.25) / 0.125 = 6, so m_StartIndex becomes 6. The rows refresh only when the start
        // index actually changes.
        m_Scrollbar.onValueChanged.AddListener((float value) =>
        {
            if (m_Scrollbar.numberOfSteps > 1 && m_Items.Count > 0)
            {
                var index = m_StartIndex;
                m_StartIndex = Mathf.RoundToInt((1 - value) / (1f / (m_Scrollbar.numberOfSteps - 1)));

                if (m_StartIndex != index)
                {
                    SetText();
                    ConnectNavigation();
                    RefreshSaveID();
                    onSelect(m_Items[m_ListIndex].SaveID);

                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.00f);
                }
            }
        });

        // The cursor's starting position is stored here so that SetCursorTop can restore it later.
        m_CursorTopPosition = m_Cursor.position;
    }

	protected void Start()
    {

    }

    protected void Update()
    {
        if (EventSystem.current == null)
        {
            return;
        }

        // Whenever the event system has no selection and rows exist, the row at m_ListIndex is
        // selected again so that keyboard and pad input keep working.
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            // 先頭のアイテム
            if (0 < m_Items.Count && m_Items[0].gameObject != null)
            {
                EventSystem.current.SetSelectedGameObject(m_Items[m_ListIndex].gameObject);
            }
        }

    }

    /// <summary>
    /// Each time the window is shown, it reports the current slot again. This is skipped while
    /// m_ListIndex is not below the row count, for example before any rows are built.
    /// </summary>
    protected virtual void OnEnable()
    {
        if (m_ListIndex < m_Items.Count)
        {
            onSelect(m_Items[m_ListIndex].SaveID);
        }
    }

    void OnDisable()
    {
        // Setting the value fires the scrollbar listener from Awake. When the list can scroll,
        // that listener converts the value to m_StartIndex 0 and refreshes the rows.
        m_Scrollbar.value = 1f; // スクロールバーを一番先頭に移動
    }

    /// <summary>
    /// Returns the row at that child position under "Items". For an index past the last row, it
    /// returns the window's own object instead.
    /// </summary>
    public override GameObject GetGameObject(int value)
    {
        Transform item = GetGameObject("Items/").transform;
        if (value < item.childCount)
        {
            return GetGameObject("Items/").transform.GetChild(value).gameObject;
        }
        else
        {
            return gameObject;
        }
    }

    protected void Scroll(PointerEventData eventData)
    {
        var index = m_StartIndex;

        // Scrolling the wheel up gives a positive delta, which moves the page toward the start.
        // The clamp keeps the start within 0..(entries - rows); with 20 entries and 12 rows that
        // range is 0..8, and a list that fits on one page stays at 0.
        m_StartIndex += (int)(-eventData.scrollDelta.y);
        m_StartIndex = Mathf.Clamp(m_StartIndex, 0, m_SaveData.Count - m_Items.Count);

        if (m_StartIndex != index)
        {
            SetText();
            ConnectNavigation();
            RefreshScrollBarPosition();
            RefreshSaveID();
            onSelect(m_Items[m_ListIndex].SaveID);
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.00f);
        }
    }

    protected virtual void Decide(BaseEventData eventData)
    {
        // Only left mouse clicks count. Submit events from keyboard or pad arrive as plain
        // BaseEventData and always pass this check.
        if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
        {
            return;
        }

        onDecide(m_Items[m_ListIndex].SaveID);

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.00f);
    }

    void Cancel()
    {
        onCancel();

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.00f);
    }

    /// <summary>
    /// Reads the file-name label of whatever object the event system has selected, not of the row
    /// at m_ListIndex.
    /// </summary>
    protected string GetFileName(BaseEventData eventData)
    {
        return eventData.selectedObject.GetComponent<StorySaveListItem>().file_name;
    }

    /// <summary>
    /// Up or Down moves within the page, scrolls by one entry at a page edge, and wraps at the ends
    /// of the list. Example with 20 entries and 12 rows: Up at row 0 with start 0 jumps to start 8,
    /// row 11 (entry 19); Down there returns to start 0, row 0. The sound plays only if something
    /// moved, but the rows are refreshed on every call.
    /// </summary>
    protected void MoveCursor(AxisEventData eventData)
    {
        int startIndex = m_StartIndex;
        int listIndex = m_ListIndex;

        if (eventData.moveDir == MoveDirection.Up)
        {
            if (m_ListIndex == 0)
            {
                if (m_StartIndex != 0)
                {
                    m_StartIndex--;
                }
                else
                {
                    m_StartIndex = m_SaveData.Count - m_Items.Count;
                    m_ListIndex = m_Items.Count - 1;
                }
            }
            else
            {
                m_ListIndex--;
            }
        }
        else if (eventData.moveDir == MoveDirection.Down)
        {
            if (m_ListIndex == m_Items.Count - 1)
            {
                if (m_StartIndex < m_SaveData.Count - m_Items.Count)
                {
                    m_StartIndex++;
                }
                else
                {
                    m_StartIndex = 0;
                    m_ListIndex = 0;
                }
            }
            else
            {
                m_ListIndex++;
            }
        }

        if (m_StartIndex != startIndex || m_ListIndex != listIndex)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.00f);
        }

        SetText();
        ConnectNavigation();
        RefreshScrollBarPosition();
        RefreshSaveID();

        SetCursor(eventData);
    }

    /// <summary>
    /// Moves the cursor vertically to the event's selected object, then reports the SaveID of the
    /// row at m_ListIndex.
    /// </summary>
    protected void SetCursor(BaseEventData eventData)
    {
        Vector3 pos = m_Cursor.position;
        pos.y = eventData.selectedObject.transform.position.y;
        m_Cursor.position = pos;

        onSelect(m_Items[m_ListIndex].SaveID);
    }

    /// <summary>
    /// Places the cursor by child index through GetGameObject. An index past the rows yields the
    /// window itself, so the cursor takes the window's height.
    /// </summary>
    public void SetCursor(int index)
    {
        GameObject go = GetGameObject(index);
        if (go == null)
        {
            return;
        }

        Vector3 pos = m_Cursor.position;
        pos.y = go.transform.position.y;
        m_Cursor.position = pos;
    }

    public void SetCursorTop()
    {
        m_Cursor.position = m_CursorTopPosition;
    }

    /// <summary>
    /// Wires one row's handler. The pointer-enter lambda is added before SetCursor, and delegates
    /// run in the order they are added. This means m_ListIndex is updated from the hovered row's
    /// sibling position before SetCursor reports it through onSelect. Wheel and cancel events on a
    /// row are also routed to Scroll and Cancel.
    /// </summary>
    protected void AddEventHandler(StoryUIEventHandler handler)
    {
        handler.onScroll += Scroll;
        handler.onPointerClick += Decide;
        handler.onSubmit += Decide;
        handler.onPointerEnter += (PointerEventData eventData) => {
            if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
            {
                SetGameObjectSelected(eventData);

                m_ListIndex = GetChildIndex(handler.transform.parent, handler.transform);
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.00f);
            }
        };
        handler.onPointerEnter += SetCursor;
        handler.onMove += MoveCursor;
        handler.onCancel += _ => Cancel();
    }

    /// <summary>
    /// Returns 0 both when the child is not under the parent and when it is only a deeper
    /// descendant rather than a direct child. The loop checks direct children only.
    /// </summary>
    protected int GetChildIndex(Transform parent, Transform child)
    {
        int index = 0;

        if (!child.IsChildOf(parent))
        {
            return index;
        }

        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).Equals(child))
            {
                index = i;
                break;
            }
        }

        return index;
    }

    protected virtual void SetText()
    {

    }

    /// <summary>
    /// Links neighbouring rows for up and down navigation, assuming m_Items holds min(MaxSave,
    /// entry count) rows, as the setups build it. The top row wraps up to the last row only on the
    /// first page, and the bottom row wraps down to row 0 only on the last page; otherwise the link
    /// is cleared. A single-row list takes only the first branch.
    /// </summary>
    protected void ConnectNavigation()
    {
        for (int i = 0; i < MaxSave; i++)
        {
            // セーブスロットがMaxSave未満
            if (i >= m_SaveData.Count)
            {
                break;
            }

            if (i == 0)
            {
                if (m_StartIndex != 0)
                {
                    m_Items[0].selectOnUp = null;
                }
                else
                {
                    // ページの先頭
                    m_Items[0].selectOnUp = m_Items[m_Items.Count - 1].selectable;
                }
            }
            else if (i == m_Items.Count - 1)
            {
                m_Items[i].selectOnUp = m_Items[i - 1].selectable;
                m_Items[i - 1].selectOnDown = m_Items[i].selectable;

                if (m_StartIndex < m_SaveData.Count - m_Items.Count)
                {
                    m_Items[i].selectOnDown = null;
                }
                else
                {
                    // ページの末尾
                    m_Items[i].selectOnDown = m_Items[0].selectable;
                }
            }
            else
            {
                m_Items[i].selectOnUp = m_Items[i - 1].selectable;
                m_Items[i - 1].selectOnDown = m_Items[i].selectable;
            }
        }
    }

    /// <summary>
    /// Size is the visible fraction of the list and numberOfSteps is the number of page positions.
    /// Example: 20 entries and 12 rows give size 0.6 and 9 steps. A list of 12 entries or fewer
    /// gives 1 step, which hides the bar.
    /// </summary>
    protected void SetupScrollBar()
    {
        m_Scrollbar.value = 1f;
        m_Scrollbar.size = (float)m_Items.Count / (float)m_SaveData.Count;
        m_Scrollbar.numberOfSteps = m_SaveData.Count - m_Items.Count + 1;

        m_Scrollbar.gameObject.SetActive(m_Scrollbar.numberOfSteps > 1);
    }

    /// <summary>
    /// Performs the inverse of the listener's formula: start 6 of a maximum of 8 gives 1 - 6/8 =
    /// 0.25. The bar is visible only when entries exceed rows, so this check also keeps the divisor
    /// above zero.
    /// </summary>
    protected void RefreshScrollBarPosition()
    {
        if (m_Scrollbar.gameObject.activeInHierarchy)
        {
            m_Scrollbar.value = 1f - (float)m_StartIndex / (float)(m_SaveData.Count - m_Items.Count);
        }
    }

    /// <summary>
    /// In Save mode, data index 0 is the new-save entry, so IDs are shifted down by one. The row
    /// showing data index k gets k - 1, and the new-save row gets -1. In the other modes, the
    /// SaveID equals the data index.
    /// </summary>
    protected virtual void RefreshSaveID()
    {
        if (m_Mode == Mode.Save)
        {
            for (int i = 0; i < m_Items.Count; i++)
            {
                m_Items[i].SaveID = m_StartIndex + i - 1;
            }
        }
        else
        {
            for (int i = 0; i < m_Items.Count; i++)
            {
                m_Items[i].SaveID = m_StartIndex + i;
            }
        }
    }
}
