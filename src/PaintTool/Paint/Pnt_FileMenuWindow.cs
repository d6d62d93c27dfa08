/*
 * Shows the five file menu items and tracks which one is selected, by gamepad or by pointer. The
 * selection lives in m_MenuType, and a cursor RectTransform is moved to that item's height.
 * UpdateInput is polled by the owner for pad input. EventTrigger components added in Awake feed
 * pointer enter and click events into the same selection. Confirming a choice raises onDecide with
 * the selected item, and cancelling raises onCancel. Hiding the window resets the selection to the
 * first item.
 */
using UnityEngine;
using UnityEngine.EventSystems;


namespace PaintTool.Paint
{
    public class Pnt_FileMenuWindow : MonoBehaviour
    {

        /// <summary>
        /// Up and down step this value by 1 and wrap between LoadWorkData and Delete, so the menu
        /// depends on those enum members being consecutive and in screen order.
        /// </summary>
        FileMenuEnum m_MenuType;

        RectTransform m_Cursor;
        RectTransform m_LoadWorkDataRect;
        RectTransform m_SaveWorkDataRect;
        RectTransform m_SaveWorkDataAsRect;
        RectTransform m_SaveAsGameRect;
        RectTransform m_DeleteRect;



        void Awake()
        {
            // Each path must exist under this object. If it does not, Find returns null and the
            // GetComponent call throws.
            m_Cursor           = transform.Find("Window/Cursor"              ).GetComponent<RectTransform>();
            m_LoadWorkDataRect = transform.Find("Window/Item/LoadWorkData"   ).GetComponent<RectTransform>();
            m_SaveWorkDataRect = transform.Find("Window/Item/SaveWorkData"   ).GetComponent<RectTransform>();
            m_SaveWorkDataAsRect = transform.Find("Window/Item/SaveWorkDataAs").GetComponent<RectTransform>();
            m_SaveAsGameRect   = transform.Find("Window/Item/SaveAsGameData" ).GetComponent<RectTransform>();
            m_DeleteRect       = transform.Find("Window/Item/Delete"         ).GetComponent<RectTransform>();


            EventTrigger trigger;
            EventTrigger.Entry entry;


            // Every item gets the same pair of handlers. The handlers work out the item from the
            // pointer position, not from which trigger fired.
            trigger           = m_LoadWorkDataRect.gameObject.AddComponent<EventTrigger>();

            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerEnter;
            entry.callback.AddListener(OnPointerEnter);
            trigger.triggers.Add(entry);

            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerClick;
            entry.callback.AddListener(OnPointerClick);
            trigger.triggers.Add(entry);


            trigger           = m_SaveWorkDataRect.gameObject.AddComponent<EventTrigger>();

            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerEnter;
            entry.callback.AddListener(OnPointerEnter);
            trigger.triggers.Add(entry);

            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerClick;
            entry.callback.AddListener(OnPointerClick);
            trigger.triggers.Add(entry);


            trigger           = m_SaveWorkDataAsRect.gameObject.AddComponent<EventTrigger>();

            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerEnter;
            entry.callback.AddListener(OnPointerEnter);
            trigger.triggers.Add(entry);

            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerClick;
            entry.callback.AddListener(OnPointerClick);
            trigger.triggers.Add(entry);


            trigger             = m_SaveAsGameRect.gameObject.AddComponent<EventTrigger>();

            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerEnter;
            entry.callback.AddListener(OnPointerEnter);
            trigger.triggers.Add(entry);

            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerClick;
            entry.callback.AddListener(OnPointerClick);
            trigger.triggers.Add(entry);


            trigger             = m_DeleteRect      .gameObject.AddComponent<EventTrigger>();

            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerEnter;
            entry.callback.AddListener(OnPointerEnter);
            trigger.triggers.Add(entry);

            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerClick;
            entry.callback.AddListener(OnPointerClick);
            trigger.triggers.Add(entry);
        }

        void Start()
        {

        }

        void Update()
        {

        }

        public void UpdateInput()
        {
            // Holding a direction repeats the step. For example, pressing up on LoadWorkData wraps
            // the selection to Delete.
            if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) == true)
            {
                m_MenuType -= 1;

                if(m_MenuType < FileMenuEnum.LoadWorkData)
                {
                    m_MenuType = FileMenuEnum.Delete;
                }

                SetCursorPosition(m_MenuType);
            }
            else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) == true)
            {
                m_MenuType += 1;

                if(m_MenuType > FileMenuEnum.Delete)
                {
                    m_MenuType = FileMenuEnum.LoadWorkData;
                }

                SetCursorPosition(m_MenuType);
            }

            // Confirm and cancel are checked after any movement in the same call, so a move and a
            // confirm on one frame decide on the new item.
            if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) == true)
            {
                onDecide(m_MenuType);
            }
            else if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) == true)
            {
                onCancel();
            }
        }

        /// <summary>
        /// Only the cursor's y changes to match the item, so its x position stays fixed.
        /// </summary>
        void SetCursorPosition(FileMenuEnum type)
        {
            Vector2 cursorPosition = m_Cursor.position;

            if(type == FileMenuEnum.LoadWorkData)
            {
                cursorPosition.y = m_LoadWorkDataRect.position.y;
                m_Cursor.position = cursorPosition;
            }
            else if(type == FileMenuEnum.SaveWorkData)
            {
                cursorPosition.y = m_SaveWorkDataRect.position.y;
                m_Cursor.position = cursorPosition;
            }
            else if(type == FileMenuEnum.SaveWorkDataAs)
            {
                cursorPosition.y = m_SaveWorkDataAsRect.position.y;
                m_Cursor.position = cursorPosition;
            }
            else if(type == FileMenuEnum.SaveAsGameData)
            {
                cursorPosition.y = m_SaveAsGameRect.position.y;
                m_Cursor.position = cursorPosition;
            }
            else if(type == FileMenuEnum.Delete)
            {
                cursorPosition.y = m_DeleteRect.position.y;
                m_Cursor.position = cursorPosition;
            }
        }

        public bool GetActive()
        {
            return gameObject.activeInHierarchy;
        }

        /// <summary>
        /// The reset happens on hide so that the next opening starts on the first item.
        /// </summary>
        public void SetActive(bool isActive)
        {
            gameObject.SetActive(isActive);

            if(isActive == false)
            {
                m_MenuType = FileMenuEnum.LoadWorkData;
                SetCursorPosition(m_MenuType);
            }
        }

        /// <summary>
        /// If the point is over no item, the previous selection is kept, and the cursor is still
        /// repositioned onto it.
        /// </summary>
        public void UpdateCursor(Vector2 pos, Camera cam)
        {
            if(RectTransformUtility.RectangleContainsScreenPoint(m_LoadWorkDataRect, pos, cam) == true)
            {
                m_MenuType = FileMenuEnum.LoadWorkData;
            }
            else if(RectTransformUtility.RectangleContainsScreenPoint(m_SaveWorkDataRect, pos, cam) == true)
            {
                m_MenuType = FileMenuEnum.SaveWorkData;
            }
            else if(RectTransformUtility.RectangleContainsScreenPoint(m_SaveWorkDataAsRect, pos, cam) == true)
            {
                m_MenuType = FileMenuEnum.SaveWorkDataAs;
            }
            else if(RectTransformUtility.RectangleContainsScreenPoint(m_SaveAsGameRect, pos, cam) == true)
            {
                m_MenuType = FileMenuEnum.SaveAsGameData;
            }
            else if(RectTransformUtility.RectangleContainsScreenPoint(m_DeleteRect, pos, cam) == true)
            {
                m_MenuType = FileMenuEnum.Delete;
            }

            SetCursorPosition(m_MenuType);
        }

        /// <summary>
        /// The enter camera is passed so that the screen point is tested against the items in the
        /// right space.
        /// </summary>
        public void OnPointerEnter(BaseEventData eventData)
        {
            var pointerEvent = eventData as PointerEventData;
            UpdateCursor(pointerEvent.position, pointerEvent.enterEventCamera);
        }

        /// <summary>
        /// Only a left click decides, and it uses the selection that the preceding pointer enter
        /// set.
        /// </summary>
        public void OnPointerClick(BaseEventData eventData)
        {
            var pointerEvent = eventData as PointerEventData;
            if(pointerEvent.button != PointerEventData.InputButton.Left) return;

            onDecide(m_MenuType);
        }


        /*========================================*/
        public delegate void OnCancel();
        /// <summary>
        /// Raised by the cancel button. The file menu's handler closes the whole menu.
        /// </summary>
        public event OnCancel onCancel;

        /*========================================*/
        public delegate void OnDecide(FileMenuEnum menu);
        /// <summary>
        /// Raised with the selected item, either by the confirm button or by a left click.
        /// </summary>
        public event OnDecide onDecide;

    }

}
