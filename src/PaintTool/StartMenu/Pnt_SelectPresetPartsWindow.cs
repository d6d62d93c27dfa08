/*
 * Shows a scrollable grid of preset part images, nine per row, and lets the user pick one with the
 * gamepad or mouse. The chosen file name goes out through onDecide, and a cancel goes out through
 * onCancel. CreatePartsList is a coroutine that loads each texture for a part type, builds one
 * Image object per name under the grid parent, and wires pointer enter, click and scroll back into
 * this class. The owner calls UpdateInput for pad navigation, since Update is empty. Each move
 * updates m_SelectIndex, scrolls the content so that item is visible, then places the cursor on
 * it. m_SelectIndex indexes both m_Parts and m_PartsName, which stay in the same order because the
 * objects are created in name order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace PaintTool.StartMenu
{
    /// <summary>
    /// プリセットパーツ選択ウィンドウ
    /// </summary>
    public class Pnt_SelectPresetPartsWindow : MonoBehaviour,IScrollHandler
    {
        private ScrollRect m_ScrollRect;       //スコロールビュー
        private RectTransform m_ContentRect;    //コンテント
        private RectTransform m_PartsParent;   //パーツの親

        /// <summary>
        /// Columns per row: an index sits in row index / 9 and column index % 9, so index 20 is in
        /// row 2, column 2.
        /// </summary>
        private const int H_Num = 9;          //横の数

        private int m_SelectIndex;            //選択中インデックス
        private RectTransform m_Cursor;        //カーソル
        private Vector3 m_CursorInitPosition; //カーソル初期位置

        private Vector3 m_ScrollDelta = Vector3.zero;   //スクロール

        /// <summary>
        /// パーツとファイル名が格納されているリスト
        /// </summary>
        private List<GameObject> m_Parts = new List<GameObject>();
        private List<string> m_PartsName = new List<string>();

        // 決定があった際に呼び出されるデリゲート
        public delegate void OnDecide(string filename);
        public event OnDecide onDecide;
        // キャンセルがあった際に呼び出されるデリゲート
        public delegate void OnCancel();
        public event OnCancel onCancel;

        void Awake()
        {
            // Both lookups use fixed child paths under this object, and CreatePartsList and
            // UpdateInput use every reference set here, so Awake must have run first.
            m_Cursor = transform.Find("Scroll View/Viewport/Content/Cursor").GetComponent<RectTransform>();
            m_CursorInitPosition = m_Cursor.transform.localPosition;
            m_ScrollRect = GetComponentInChildren<ScrollRect>();
            m_ContentRect = m_ScrollRect.content;
            m_PartsParent = transform.Find("Scroll View/Viewport/Content/Item").GetComponent<RectTransform>();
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
            // itemのサイズにあわせてcontentを更新する
            var size = m_ContentRect.sizeDelta;
            // The content height is set to the Item grid's height minus the scroll view's height,
            // which is only the overflow, and OnScroll clamps to it: a 900 grid in a 600 view
            // allows 300 of scrolling.
            size.y = m_PartsParent.sizeDelta.y - (m_ScrollRect.transform as RectTransform).sizeDelta.y;
            m_ContentRect.sizeDelta = size;

            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
            {
                // Moving up from the top row leaves the index where it is instead of wrapping.
                if (m_SelectIndex - H_Num >= 0)
                {
                    m_SelectIndex -= H_Num;
                }
                AdjustContentPosition();
                SetCursorPosition(m_SelectIndex);
            }
            else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
            {
                // Moves down only if that slot exists: with 20 parts, index 12 stays put because
                // 21 is out of range.
                if (m_SelectIndex + H_Num < m_Parts.Count)
                {
                    m_SelectIndex += H_Num;
                }
                AdjustContentPosition();
                SetCursorPosition(m_SelectIndex);
            }

            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
            {
                // Left at column 0 wraps to column 8 of the same row, and the clamp below handles
                // a short last row: with 20 parts, index 18 becomes 26 and is clamped to 19.
                if (m_SelectIndex % H_Num == 0)
                {
                    m_SelectIndex += (H_Num - 1);
                }
                else
                {
                    m_SelectIndex--;
                }
                if (m_SelectIndex >= m_Parts.Count)
                {
                    m_SelectIndex = m_Parts.Count - 1;
                }
                AdjustContentPosition();
                SetCursorPosition(m_SelectIndex);
            }
            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
            {
                // Right at column 8 wraps to column 0 of the same row, and stepping past the end
                // of a short last row lands on that row's first item: with 20 parts, 19 becomes
                // 20, then (20 / 9) * 9 = 18.
                if (m_SelectIndex % H_Num == (H_Num - 1))
                {
                    m_SelectIndex -= (H_Num - 1);
                }
                else
                {
                    m_SelectIndex++;
                }
                if (m_SelectIndex >= m_Parts.Count)
                {
                    m_SelectIndex = (m_Parts.Count / H_Num) * H_Num;
                }
                AdjustContentPosition();
                SetCursorPosition(m_SelectIndex);
            }

            // Both events are raised without a null check, so handlers must be subscribed before
            // input arrives; Confirm does nothing while the list is empty.
            if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
            {
                if (m_Parts.Count > 0)
                {
                    onDecide(m_PartsName[m_SelectIndex]);
                }
                
            }
            else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
            {
                onCancel();
            }
        }

        /// <summary>
        /// Shifts the content vertically just enough to bring the selected item's edges inside the
        /// band computed below; callers run it before SetCursorPosition so the cursor lands on the
        /// item's scrolled world position.
        /// </summary>
        private void AdjustContentPosition()
        {
            // Nothing to scroll to while the list is empty or the index is outside it.
            if (m_SelectIndex < 0 || m_SelectIndex >= m_Parts.Count)
            {
                return;
            }
            var padding = m_PartsParent.GetComponent<GridLayoutGroup>().padding;
            // m_Parts[m_SelectIndex] is indexed after the range check above.
            var selectParts = m_Parts[m_SelectIndex].GetComponent<RectTransform>();
            var viewport = m_ScrollRect.viewport;

            // The item's top edge in the viewport's space adds half its height, which assumes a
            // centred pivot; the visible band's edges are moved by the grid's top and bottom
            // padding.
            var partsTop = m_ContentRect.localPosition.y + selectParts.localPosition.y + selectParts.rect.height * 0.5f;
            var partsShowTop = viewport.localPosition.y - viewport.rect.height * 0.5f + padding.top + padding.bottom;

            var partsBottom = partsTop - selectParts.rect.height;
            var partsShowBottom = partsShowTop - viewport.rect.height + padding.top + padding.bottom;
            
            // Only one edge is corrected: a top above the band moves the content by the negative
            // gap (top 50 with band top 40 shifts it by -10), otherwise a bottom below the band
            // moves it by the positive gap.
            if(partsTop >= partsShowTop)
            {
                m_ScrollDelta.Set(0, partsShowTop - partsTop, 0);
                m_ContentRect.localPosition += m_ScrollDelta;
            }
            else if (partsBottom <= partsShowBottom)
            {
                m_ScrollDelta.Set(0, partsShowBottom - partsBottom, 0);
                m_ContentRect.localPosition += m_ScrollDelta;
            }
        }

        private void SetCursorPosition(int index)
        {
            if (index < 0 || index >= m_Parts.Count)
            {
                return;
            }
            // pos is a Vector2, so writing it back keeps the item's world x and y but sets the
            // cursor's world z to 0.
            Vector2 pos = m_Cursor.position;
            pos.x = m_Parts[index].transform.position.x;
            pos.y = m_Parts[index].transform.position.y;
            m_Cursor.position = pos;
        }

        public void SetActive(bool isActive)
        {
            gameObject.SetActive(isActive);
        }

        public bool GetActive()
        {
            // Uses activeInHierarchy, so this is false while a parent is inactive, even after
            // SetActive(true).
            return gameObject.activeInHierarchy;
        }

        /// <summary>
        /// パーツのリストを作成する
        /// </summary>
        public IEnumerator CreatePartsList(PartsTypeEnum type)
        {
            // Run through StartCoroutine, since it waits one frame at a time for each texture
            // load; the cursor stays hidden until the first item exists, and m_Parts is appended
            // to, not cleared, so DeletePartsList goes first when rebuilding.
            m_ContentRect.localPosition = Vector2.zero;
            m_Cursor.gameObject.SetActive(false);

            m_PartsName = Pnt_PaintToolConst.PresetPartsName[(int)type];

            foreach (var partsName in m_PartsName)
            {
                var req = Resources.LoadAsync<Texture2D>(Pnt_PaintToolConst.PresetPartsPath[(int)type] + partsName);
                while (!req.isDone)
                {
                    yield return null;
                }

                // Each object is named after its file name, which OnPointerEnter maps back to an
                // index.
                var partsObj = new GameObject(partsName);
                partsObj.transform.SetParent(m_PartsParent, false);
                m_Parts.Add(partsObj);
                partsObj.AddComponent<Image>().sprite 
                    = Sprite.Create(req.asset as Texture2D, Pnt_PaintToolConst.PresetPartsRect[(int)type], Vector2.zero);

                // トリガーを設定
                var eventTrigger = partsObj.AddComponent<EventTrigger>();

                // エントリーを作成
                EventTrigger.Entry entry = new EventTrigger.Entry();

                entry.eventID = EventTriggerType.PointerEnter; // マウスオーバー時のタイミングを設定
                UnityAction<BaseEventData> callback1 = new UnityAction<BaseEventData>(OnPointerEnter);
                entry.callback.AddListener(callback1);
                eventTrigger.triggers.Add(entry);

                entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.PointerClick;
                UnityAction<BaseEventData> callback2 = new UnityAction<BaseEventData>(OnPointerClick);
                entry.callback.AddListener(callback2);
                eventTrigger.triggers.Add(entry);

                entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.Scroll;
                // The item's EventTrigger takes scroll events over the image, so this entry
                // forwards them to OnScroll to keep the list scrolling.
                UnityAction<BaseEventData> callback3 = new UnityAction<BaseEventData>((eventData) =>
                {
                    OnScroll(eventData as PointerEventData);
                });
                entry.callback.AddListener(callback3);
                eventTrigger.triggers.Add(entry);

                //最初のパーツの時にカーソルを表示する
                if (m_Parts.Count==1)
                {
                    m_Cursor.gameObject.SetActive(true);
                    // The first loaded item resets the selection to 0 and puts the cursor back at
                    // the position captured in Awake.
                    m_SelectIndex = 0;
                    m_Cursor.localPosition = m_CursorInitPosition;
                }
            }

        }

        /// <summary>
        /// パーツのリストを削除
        /// </summary>
        public void DeletePartsList()
        {
            foreach (var parts in m_Parts)
            {
                Destroy(parts);
            }
            // Destroy takes effect at the end of the frame, but the list is emptied at once;
            // m_PartsName is left as is until the next CreatePartsList replaces it.
            m_Parts.Clear();

            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// 画像にポインタ―進入
        /// </summary>
        /// <param name="eventData"></param>
        public void OnPointerEnter(BaseEventData eventData)
        {
            PointerEventData data = eventData as PointerEventData;
            // IndexOf returns the first matching name, or -1 if there is none, in which case
            // SetCursorPosition leaves the cursor where it was.
            m_SelectIndex = m_PartsName.IndexOf(data.pointerCurrentRaycast.gameObject.name);
            SetCursorPosition(m_SelectIndex);
        }

        /// <summary>
        /// 画像をクリック
        /// </summary>
        /// <param name="eventData"></param>
        public void OnPointerClick(BaseEventData eventData)
        {
            PointerEventData data = eventData as PointerEventData;
            if(data.button != PointerEventData.InputButton.Left)
            {
                return;
            }

            if(m_Parts.Count <= 0)
            {
                return;
            }
            // Uses the index set by the preceding pointer enter, not the clicked object itself.
            onDecide(m_PartsName[m_SelectIndex]);
        }

        /// <summary>
        /// スクロール
        /// </summary>
        /// <param name="eventData"></param>
        public void OnScroll(PointerEventData eventData)
        {
            Vector2 pos = m_ContentRect.localPosition;
            // A positive wheel delta lowers the content's y: with sensitivity 10 one notch moves
            // it 10 units, and the result is clamped between 0 and the height set in UpdateInput.
            pos.y -= eventData.scrollDelta.y * m_ScrollRect.scrollSensitivity;
            pos.y = Mathf.Clamp(pos.y, 0f, m_ContentRect.sizeDelta.y);
            m_ContentRect.localPosition = pos;
        }
    }
}
