/*
 * A three-item vertical menu for the signboard craft that tracks the highlighted entry in
 * m_MenuType, moves a cursor object to that entry's height and calls OnSelect, OnDeselect and
 * OnDecide on the item components. Gamepad input arrives through UpdateInput, which the owner
 * calls each frame, and pointer input arrives through the items' events. Both raise onDecide with
 * the current entry, and the cancel button raises onCancel. Moving up or down wraps around at the
 * ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace PaintTool.StartMenu
{
    public class Pnt_SignboardCraftMenuWindow : MonoBehaviour
    {
        private SignboardCraftMenuEnum m_MenuType = SignboardCraftMenuEnum.LoadWorkData;
        private Pnt_MenuCursor m_Cursor = null;
        /// <summary>
        /// Paths must line up with the SignboardCraftMenuEnum values, because items are fetched and
        /// selected by casting the enum to an array index.
        /// </summary>
        private static readonly string[] MenuObjectPath =
            new string[]
            {
                "Items/LoadWorkData",
                "Items/LoadExternalImage",
                "Items/Blank"
            };
        private Pnt_MenuItem[] m_MenuItem = new Pnt_MenuItem[3];

        //-----------------------------------------
        // 決定時のデリゲートとイベント.
        public delegate void OnDecide(SignboardCraftMenuEnum menu);
        public event OnDecide onDecide;

        //-----------------------------------------
        // キャンセル時のデリゲートとイベント.
        public delegate void OnCancel();
        public event OnCancel onCancel;

        //-----------------------------------------
        // [Unity Function]
        private void Awake()
        {
            for (int i = 0; i < 3; i++)
            {
                // Copied into a per-iteration local so each closure below captures its own entry
                // rather than the shared loop counter.
                SignboardCraftMenuEnum menu = (SignboardCraftMenuEnum)i;
                m_MenuItem[i] = transform.Find(MenuObjectPath[i]).GetComponent<Pnt_MenuItem>();
                // Hover moves the cursor and then changes the selection; the first handler still
                // sees the old m_MenuType, so the cursor animation plays only when the hovered
                // item differs.
                m_MenuItem[i].onPointerEnter += delegate(PointerEventData eventData)
                    {
                        SetCursor(m_MenuType, menu);
                    };
                m_MenuItem[i].onPointerEnter += delegate(PointerEventData eventData)
                    {
                        m_MenuType = SendOnSelectEvent(m_MenuType, menu);
                    };
                // A click decides whatever entry is currently selected; the hover before the click
                // has normally already made that the clicked item.
                m_MenuItem[i].onPointerClick += OnMenuDecided;
            }
            m_Cursor = GetComponentInChildren<Pnt_MenuCursor>();
        }

        //-----------------------------------------
        // [Unity Function]
        private void Start()
        {
            // Highlights the starting entry; no OnDeselect is sent because nothing was selected
            // before.
            m_MenuItem[(int)m_MenuType].OnSelect();
        }

        //-----------------------------------------
        // [Unity Function]
        private void Update()
        {
        }

        //-----------------------------------------
        /// <summary>
        /// メニュー項目の選択を更新する.
        /// </summary>
        public void UpdateInput()
        {
            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
            {
                // Moving up from LoadWorkData passes the value -1, which both helpers wrap to
                // Blank; moving down from Blank passes 3, which wraps to LoadWorkData.
                SetCursor(m_MenuType, m_MenuType - 1);
                m_MenuType = SendOnSelectEvent(m_MenuType, m_MenuType - 1);
            }
            else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
            {
                SetCursor(m_MenuType, m_MenuType + 1);
                m_MenuType = SendOnSelectEvent(m_MenuType, m_MenuType + 1);
            }

            // Confirm is checked after the move, so a press in the same frame decides the newly
            // selected entry.
            if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
            {
                m_MenuItem[(int)m_MenuType].OnDecide();
                // Raised without a null check, so a handler must be subscribed before UpdateInput
                // runs; Pnt_SignboardCraftMenu subscribes one in its Start.
                onDecide(m_MenuType);
            }
            else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
            {
                onCancel();
            }

            // Every item gets OnUpdate on each call, whether it is selected or not.
            foreach (Pnt_MenuItem item in m_MenuItem)
            {
                item.OnUpdate();
            }
        }

        //-----------------------------------------
        public void SetActive(bool isActive)
        {
            gameObject.SetActive(isActive);
        }
        public bool GetActive()
        {
            if (gameObject.activeInHierarchy == true) return true;
            else return false;
        }

        //-----------------------------------------
        // カーソルをセットする.
        private SignboardCraftMenuEnum SetCursor(SignboardCraftMenuEnum prev, SignboardCraftMenuEnum next)
        {
            //-----------------------------------------
            // 循環する.
            if (next < 0)
            {
                next = SignboardCraftMenuEnum.Blank;
            }
            else if ((int)next >= 3)
            {
                next = SignboardCraftMenuEnum.LoadWorkData;
            }

            //-----------------------------------------
            // カーソルを移動.
            Vector3 pos = m_Cursor.position;
            // Only the vertical position follows the target item; the cursor keeps its own x and
            // z.
            pos.y = m_MenuItem[(int)next].transform.position.y;
            m_Cursor.position = pos;
            // The comparison uses the wrapped value, so hovering the item that is already selected
            // does not restart the animation.
            if (prev != next) m_Cursor.StartAnimation();

            return next;
        }

        //-----------------------------------------
        // OnSelect/OnDeselect の呼び出し.
        private SignboardCraftMenuEnum SendOnSelectEvent(SignboardCraftMenuEnum prev, SignboardCraftMenuEnum next)
        {
            if (next < 0)
            {
                next = SignboardCraftMenuEnum.Blank;
            }
            else if ((int)next >= 3)
            {
                next = SignboardCraftMenuEnum.LoadWorkData;
            }

            // When prev equals next, the same item gets OnDeselect and then OnSelect.
            m_MenuItem[(int)prev].OnDeselect();
            m_MenuItem[(int)next].OnSelect();

            return next;
        }

        //-----------------------------------------
        // メニュー項目が決定された.
        public void OnMenuDecided(BaseEventData eventData)
        {
            PointerEventData ped = eventData as PointerEventData;
            // Only left clicks decide; other buttons return with no effect.
            if (ped.button != PointerEventData.InputButton.Left) return;   // Left-Click only.

            m_MenuItem[(int)m_MenuType].OnDecide();
            onDecide(m_MenuType);
        }
    }
}
