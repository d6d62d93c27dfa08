/*
 * Drives a scrolling list of save-file rows in which at most RowMax row objects are created and
 * reused. m_StartIndex picks which list entry the top row shows, while m_ListIndex is the
 * highlighted row among the visible rows. Mouse wheel, scrollbar drags, pointer hover and keyboard
 * moves change these two indices and then refresh the labels with UpdateButton, relink the rows
 * with ConnectNavigation, sync the scrollbar and move the cursor image. Choices are reported
 * through the onSelect, onDecide and onCancel delegates, which are called without null checks and
 * so must be assigned before input arrives. Setup builds the rows and must run first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Load Windows Manage Class
/// save不要な、load用
/// </summary>
public class OMS_FileListWindow : OMS_MenuBase
{
    public delegate void OnCancel();
    public delegate void OnDecide(int SaveID);
    public delegate void OnSelect(int SaveID);

    /// <summary>
    /// Upper limit on row objects; when there are more entries than this, the list scrolls instead
    /// of adding rows.
    /// </summary>
    protected const int RowMax = 12;
    protected GameObject m_ItemPrefab;
    Transform m_Cursor;
    Scrollbar m_Scrollbar;

    public OnDecide onDecide { get; set; }//子windowで定義
    public OnSelect onSelect { get; set; }
    public OnCancel onCancel { get; set; }

    protected int m_StartIndex;//表示を始める最初のアイテム番号
    protected int m_ListIndex; //ポインタがどれにいるか（StartIndexを含んだ番号）
    /// <summary>
    /// Number of entries the list can show; the number of rows built is the smaller of this and
    /// RowMax.
    /// </summary>
    public int totalItemNum;

    /// <summary>
    /// Row objects in display order; row i shows list entry m_StartIndex + i.
    /// </summary>
    public List<OMS_FileListItem> m_Items = new List<OMS_FileListItem>();

    #region Initializing
    //初期化系

    protected override void Awake()
    {
        base.Awake();

        //ウィンドウのハンドラーに登録
        OMS_UIEventHandler handler = this.GetComponent<OMS_UIEventHandler>();
        // The window's own handler is registered as well as every row's handler (see
        // AddEventHandler), so wheel and cancel events that reach the window itself are also
        // handled.
        handler.onScroll += Scroll;
        handler.onCancel += (_) => Cancel();

        //リソースを取得
        m_ItemPrefab = (GameObject)Resources.Load("Interface/OrganizationManagement/prefab/FileListItem");
        m_Cursor = transform.Find("Cursor");
        
        //スクロールバーを取得
        m_Scrollbar = this.GetComponentInChildren<Scrollbar>();
        //スクロールバーが動いたときはみ出てる人を表示させる
        m_Scrollbar.onValueChanged.AddListener(delegate(float value)
        {
            // One step or fewer means every entry fits and the bar is hidden, and without rows
            // there is nothing to refresh.
            if (m_Scrollbar.numberOfSteps <= 1 || m_Items.Count == 0) { return; }
            int startIndex = m_StartIndex;
            // A value of 1 is the top, and with N steps each step covers 1/(N-1) of the travel.
            // For example, 20 entries and 12 rows give 9 steps, and a value of 0.5 yields
            // round(0.5 / 0.125) = 4, so the top row shows entry 4.
            m_StartIndex = Mathf.RoundToInt((1.0f - value) / (1.0f / (m_Scrollbar.numberOfSteps - 1)));
            //クランプされて値が変わっていなかったら何もしない
            if (m_StartIndex != startIndex)
            {
                // RefreshScrollBarPosition writes the value that maps back to the current start,
                // so a value set from code lands here unchanged and skips this refresh and sound.
                UpdateButton();
                ConnectNavigation();
                // Reports the SaveID of the highlighted row, which now shows a different entry.
                onSelect(m_Items[m_ListIndex].SaveID);
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
            }
        });
    }

    protected void Start()
    {
    }

    /// <summary>
    /// A coroutine that polls the asynchronous load once per frame and then passes the loaded
    /// asset, which may be null, to the callback if one was given.
    /// </summary>
    IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
    {
        ResourceRequest resReq = Resources.LoadAsync(path);

        while(!resReq.isDone)
        {
            yield return 0;
        }

        if(callback != null){ callback(resReq.asset); }
    }

    protected virtual void OnEnable()
    {
        // Reports the highlighted row again each time the window is enabled, but only if that row
        // exists.
        if (m_ListIndex < m_Items.Count)
        {
            onSelect(m_Items[m_ListIndex].SaveID);
        }

    }

    void OnDisable()
    {

    }

    //スクロールバーイベントなど
    protected void Scroll(PointerEventData eventData)
    {
        var startIndex = m_StartIndex;
        // A positive scrollDelta.y lowers the start, and fractional deltas are truncated toward
        // zero, so a delta of 0.5 does not move the list. The clamp keeps the start within 0 to
        // totalItemNum minus rows; with 20 entries and 12 rows that is 0 to 8.
        m_StartIndex += (int)(-eventData.scrollDelta.y);
        m_StartIndex = Mathf.Clamp(m_StartIndex, 0, totalItemNum - m_Items.Count);
        //クランプされて値が変わっていなかったら何もしない
        if (m_StartIndex != startIndex)
        {
            UpdateButton();
            ConnectNavigation();

            RefreshScrollBarPosition();
            onSelect(m_Items[m_ListIndex].SaveID);
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
        }
    }

    //決定
    protected virtual void Decide(BaseEventData eventData)
    {
        //左クリック以外をスルー
        PointerEventData pEventData = eventData as PointerEventData;
        // Submit events are not PointerEventData, so the cast yields null and they pass; only
        // pointer clicks with a button other than left are dropped.
        if(pEventData != null && pEventData.button != PointerEventData.InputButton.Left)
        {
            return;
        }

        // onDecide receives the absolute list position (first visible entry plus row), not the
        // row's SaveID.
        onDecide(m_StartIndex + m_ListIndex);
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
    }

    //キャンセル
    void Cancel()
    {
        onCancel();
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
    }

    protected string GetDataName(BaseEventData eventData)
    {
        // Reads the RingName label of the currently selected object, which must carry an
        // OMS_FileListItem.
        return eventData.selectedObject.GetComponent<OMS_FileListItem>().dataName;
    }

    //移動
    protected void MoveCursor(AxisEventData eventData)
    {
        var startIndex = m_StartIndex;
        var listIndex = m_ListIndex;

        if (eventData.moveDir == MoveDirection.Up)
        {
            // Up on the top row scrolls the contents by one entry instead of moving the highlight,
            // and at the very first entry it wraps to the last row of the last page. For example,
            // with 20 entries and 12 rows, start 0 and row 0 become start 8 and row 11.
            if (m_ListIndex == 0)
            {
                if (m_StartIndex != 0)
                {
                    m_StartIndex--;
                }
                else
                {
                    m_StartIndex = totalItemNum - m_Items.Count;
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
            // Down mirrors Up: on the bottom row it scrolls by one entry, and on the last page it
            // wraps to start 0 and row 0.
            if (m_ListIndex == m_Items.Count - 1) 
            {
                if (m_StartIndex < totalItemNum - m_Items.Count)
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

        if(m_StartIndex != startIndex || m_ListIndex != listIndex)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
        }

        // The refresh runs even when neither index changed, as with left or right moves.
        UpdateButton();
        ConnectNavigation();

        RefreshScrollBarPosition();

        // The cursor follows the event's selected object rather than m_ListIndex.
        SetCursor(eventData);
    }

    protected void SetCursor(BaseEventData eventData)
    {
        SetCursor(eventData.selectedObject);
    }

    void SetCursor(GameObject o)
    {
        //オブジェクトが何番目のアイテムなのか
        var itemNo = 0;
        // A linear search: itemNo ends at m_Items.Count when o is not a row, including when it is
        // null, and the cursor then stays where it is.
        for (itemNo = 0; itemNo < m_Items.Count; itemNo++)
        {
            if (m_Items[itemNo].gameObject == o)
                break;
        }
        //見つからなかったら
        if(itemNo >= m_Items.Count)
        {
            return;
        }

        //カーソルを移動
        SetCursor(itemNo);
    }

    public void SetCursor(int idx)
    {
        //idxが0～ ItemNumが右下
        if (idx >= m_Items.Count)
        {
            return;
        }

        GameObject o = m_Items[idx].gameObject;    //itemNoのゲームオブジェクトを取得、それの高さを○
        Vector3 pos = m_Cursor.position;
        // Only the vertical position is copied, so the cursor keeps its own horizontal place.
        pos.y = o.transform.position.y; //カーソルの高さを選択中の高さに○
        m_Cursor.position = pos;
        // Here onSelect gets the row's SaveID, as in the scroll handlers.
        onSelect(m_Items[idx].SaveID); // SetCursor時にonSelectを呼ぶ
    }

    public void SetCursorTop()
    {
        // With no rows, the cursor is hidden instead of placed.
        if (m_Items.Count <= 0) 
        { 
            ShowCursor(false);
            return ;
        }
        ShowCursor(true);
        SetCursor(0);
    }

    public void ShowCursor(bool sw)
    {
        m_Cursor.gameObject.SetActive(sw);
    }
    #endregion

    #region Interface
    //ウィンドウの初期化
    public virtual void Setup()
    {
        m_StartIndex = 0;
        m_ListIndex = 0;

        totalItemNum = FP_SaveFileListManager.inst.saveDataList.Count;

        int num = totalItemNum;
        // Rows built equal the smaller of the entry count and RowMax, so 20 saves give 12 rows and
        // 5 saves give 5.
        if (num > RowMax)
        {
            num = RowMax;
        }

        Transform items = this.transform.Find("Items");
        for (var i = 0; i < num; i++)
        {
            GameObject go = GameObject.Instantiate(m_ItemPrefab, items, false);
            OMS_FileListItem item = go.GetComponent<OMS_FileListItem>();
            // Each row gets its scroll, click, submit, hover, move and cancel callbacks before it
            // is stored.
            AddEventHandler(item.GetComponent<OMS_UIEventHandler>());
            m_Items.Add(item);
        }

        UpdateButton();
        ConnectNavigation();

        //スクロールバーの設定
        SetupScrollBar();
        RefreshScrollBarPosition();
    }

    //見せるものをSetupする前に、リセットする
    public void Reset()
    {
        // Returns to the top of the list and refreshes the labels, links and scrollbar using the
        // rows that already exist, without building or removing any.
        m_StartIndex = 0;
        m_ListIndex = 0;

        UpdateButton();
        ConnectNavigation();

        SetupScrollBar();
        RefreshScrollBarPosition();
    }

    /// <summary>
    /// ハンドラーの設定
    /// </summary>
    protected void AddEventHandler(OMS_UIEventHandler handler)
    {
        //スクロール
        handler.onScroll += Scroll;

        //クリック
        handler.onPointerClick += Decide;
        //選択中に決定ボタン
        handler.onSubmit += Decide;

        //カーソル移動・マウスのフォーカス移動
        //マウスフォーカスが移り変わったらセレクトオブジェクトを変更してから
        //カーソル表示を移動させる
        handler.onPointerEnter += delegate(PointerEventData eventData)
        {
            // This runs only when the hovered object is not already selected, so resting the
            // pointer on the current row neither reselects it nor replays the sound.
            if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
            {
                SetGameObjectSelected(eventData);
                // The row index is the sibling position under the rows' parent, which matches
                // m_Items only while that parent holds just the row objects in creation order.
                m_ListIndex = GetChildIndex(handler.transform.parent, handler.transform);
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
            }
        };
        // This is added after the handler above, so the cursor moves to the row that handler has
        // just selected.
        handler.onPointerEnter += SetCursor;

        //キーボード操作
        handler.onMove += MoveCursor;
        handler.onCancel += (_) => Cancel();
    }


    protected int GetChildIndex(Transform parent, Transform child)
    {
        // Returns 0 when child is not a direct child of parent, which is the same result as for
        // the first child.
        var index = 0;
        //まず子どもかどうか
        if (!child.IsChildOf(parent)) { return index; }

        //何番目の子どもか
        for (var i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).Equals(child))
            {
                index = i;
                break;
            }
        }
        return index;
    }

    public override GameObject GetGameObject(int idx)
    {
        // Out-of-range indices give null; the save window passes this result to
        // SetSelectedGameObject to restore focus.
        if (idx < 0 || idx >= m_Items.Count)
        {
            return null;
        }

        return m_Items[idx].gameObject;
    }
        // Update Button
        protected virtual void UpdateButton()
        {
            for (int i = 0; i < m_Items.Count; i++)
            {
                int idx = m_StartIndex + i;
                // Rows past the end of the list are skipped and keep whatever labels they had.
                if (idx >= FP_SaveFileListManager.inst.saveDataList.Count) { continue; }

                //data取得
                FP_SaveFileInfo data = FP_SaveFileListManager.inst.saveDataList[idx];
                //オブジェクト取得
                OMS_FileListItem item = m_Items[i];

                //アクティブ非アクティブの切替に変わり、ラベルの切り替えだけ。
                item.UpdateLabel(data);
            }
        }

    //itemのナビゲーションを書き換える
    protected void ConnectNavigation()
    {
        // Each row is linked to its neighbours, but the end rows link across only when no more
        // entries lie beyond them. At the top of the first page, Up jumps to the bottom row, and
        // at the bottom of the last page, Down jumps to the top row. Elsewhere the end links are
        // null, so Unity navigation does nothing there and MoveCursor scrolls the contents
        // instead.
        for (var i = 0; i < RowMax; i++)
        {
            //totalItemNum > i は画面上に表示しない
            if (i >= totalItemNum) { break; }
        


            //１番上にいるとき
            if (i == 0)
            {
                //先頭リストじゃないとき
                if (m_StartIndex != 0)
                {
                    m_Items[0].selectOnUp = null;
                }
                else
                {
                    //先頭リストのとき
                    m_Items[0].selectOnUp = m_Items[m_Items.Count - 1].selectable;
                }
            }
            //１番下にいるとき
            else if (i == m_Items.Count - 1)
            {
                //上の人
                m_Items[i].selectOnUp = m_Items[i - 1].selectable;
                // These are the same pairwise links as in the general branch; what this branch
                // adds is the bottom row's own Down link.
                m_Items[i - 1].selectOnDown = m_Items[i].selectable;
                //下の人
                //最終リスト出ないとき
                if (m_StartIndex < (totalItemNum - m_Items.Count))
                {
                    m_Items[i].selectOnDown = null;
                }
                //最終リストの時
                else
                {
                    m_Items[i].selectOnDown = m_Items[0].selectable;
                }
            }
            //その他
            else
            {
                m_Items[i].selectOnUp = m_Items[i - 1].selectable;
                m_Items[i - 1].selectOnDown = m_Items[i].selectable;
            }
        }
    }

    protected void SetupScrollBar()
    {
        //スクロールバーの操作
        m_Scrollbar.value = 1.0f;
        // size is the visible share, so 12 of 20 entries gives 0.6. The steps are the possible
        // start positions, 20 - 12 + 1 = 9, so each bar value snaps to one start index.
        m_Scrollbar.size = (float)m_Items.Count / (float)totalItemNum;
        m_Scrollbar.numberOfSteps = totalItemNum - m_Items.Count + 1;

        //Listが表示内に収まるならScroll非表示
        m_Scrollbar.gameObject.SetActive((m_Scrollbar.numberOfSteps > 1));
    }

    protected void RefreshScrollBarPosition()
    {
        // The divisor, totalItemNum minus rows, is zero exactly when all entries fit, and
        // SetupScrollBar has then hidden the bar, so this check keeps that case out. For example,
        // start 4 with a divisor of 8 gives a value of 0.5.
        if (m_Scrollbar.gameObject.activeInHierarchy)
        {
            m_Scrollbar.value = 1.0f - (float)m_StartIndex / (totalItemNum - m_Items.Count);
        }
    }

    // 値の更新
    // カーソルの位置を現在選択しているオブジェクトに設定する
    protected void Update()
    {
        // 上下なにかのボタンでスクロールした時にカーソルを同期する
        if (EventSystem.current == null) { return; }
        
        // Windowに移動してきた時に、子ウィンドウを選択状態にする
        if (EventSystem.current.currentSelectedGameObject == null && 0 < m_Items.Count && m_Items[0].gameObject != null)
        {
            // When nothing is selected, for example on arriving from another window, the
            // highlighted row is selected again.
            EventSystem.current.SetSelectedGameObject(m_Items[m_ListIndex].gameObject );
        }
        // This runs every frame, so the cursor tracks the selection however it changed; because
        // SetCursor calls onSelect, onSelect also fires every frame while a row is selected.
        SetCursor(EventSystem.current.currentSelectedGameObject);
    }

    /// <summary>
    /// セーブの削除後に表示を更新する
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool RemoveSave(int index)
    {
        // The entry count is taken again from the list, and index is accepted from 0 up to and
        // including that count.
        totalItemNum = FP_SaveFileListManager.inst.saveDataList.Count;
        // 表示しきれない
        if (index < 0 || index > totalItemNum )
        {
            return false;
        }
        else
        {
            // 隠れているアイテム数だけ消す
            int HideItemNum = m_Items.Count-totalItemNum;
            // When fewer entries remain than rows, the surplus rows are destroyed from the front;
            // otherwise the count is zero or negative and nothing is removed. For example, 5 rows
            // with 4 entries left destroys one row.
            for ( int i = 0; i < HideItemNum; i++ )
            {
                Destroy(m_Items[0].gameObject);
                m_Items.RemoveAt(0);
            }

            // The highlight moves up one row and stops at 0.
            m_ListIndex--;
            if ( m_ListIndex < 0 )
            {
                m_ListIndex = 0;
            }
            // 表示写りを更新
            UpdateButton();
            ConnectNavigation();

            SetupScrollBar();
            RefreshScrollBarPosition();
            return true;
        }
    }

    public void SetButtonEnable( bool flg )
    {
        for (int i = 0; i < m_Items.Count; i++)
        {
            // Enables or disables each row's event handler through the row's handler_enable.
            m_Items[i].handler_enable = flg;
        }
    }
#endregion
}
