/*
 * Runs the vertical list of match slots on the match menu. It builds one card per match from a
 * prefab loaded at start and lays them out 100 units apart under a scroll base that shows five
 * rows at a time. Gamepad and mouse input move a cursor over the slots. An owner picks a Mode with
 * SetMode, calls UpdateMenu to run it, and collects the outcome with GetResult or GetResult_Swap,
 * which also reset the result to Selecting. All modes share curPos_V/curPos_H, scroll_num and the
 * cursor objects, so every handler keeps the scroll position, the highlight and the cursor parent
 * in step. When the progress data reports cross promotion, booking and swap limits drop from ten
 * slots to five, and selection is held to the corner the player may use.
 */
using UnityEngine;
using System.Collections;

public class FP_MatchBookEntryList_Normal : MonoBehaviour {

    # region Typedef.
    /// <summary>
    /// One end of a swap: a slot index and a corner. InitMode_SwapEntry marks an unset end with
    /// cardIdx -1 and corner Unknown.
    /// </summary>
    public struct SwapEntry
    {
        public int cardIdx;
        public CornerSide corner;

        /// <summary>
        /// Copies both fields from src. Called on an array element, as GetResult_Swap does, it
        /// writes into that element in place, because array elements of a struct type are
        /// variables.
        /// </summary>
        public void Set(SwapEntry src)
        {
            this.cardIdx = src.cardIdx;
            this.corner = src.corner;
        }
    }
    #endregion

    #region 定数.
    /// <summary>
    /// Distance the scroll base moves in each Update_Scroll call. Cards sit 100 units apart, so
    /// scrolling one row takes five calls.
    /// </summary>
    private const float SCROLL_SPEED = 20.0f;
    #endregion

    #region メンバ変数.

    /// <summary>
    /// Static handle assigned in Awake, so it refers to the instance that woke most recently.
    /// </summary>
    public static FP_MatchBookEntryList_Normal inst;

    // カードのスロット値.
    public enum EntrySelectMode
    {
        /// <summary>
        /// EachCorner targets one corner of a slot and uses a side cursor. Both treats the whole
        /// slot as one target and parents the cursor to the slot's Vs child.
        /// </summary>
        EachCorner,
        Both,
    }

    public enum Mode
    {
        /// <summary>
        /// UpdateMenu and SetMode branch on these values. A mode with no branch there gets no input
        /// handling.
        /// </summary>
        Idle,
        CardSelect,     // カードの選択状態.
        DeleteEntry,    // エントリー削除.
        SwapEntry,      // エントリー位置交換.
        StyleSelect,    // スタイル選択.
        StyleSet,       // スタイル設定中.
        Ticket,         // チケット.
    }

    /// <summary>
    /// Booking fixes the slot count at 10, or 5 in cross promotion, and enables the X-button
    /// delete. Any other value takes the count from matchList, and Match also turns on the
    /// entry-method display on the cards.
    /// </summary>
    [SerializeField]
    private FP_MatchMenuType menuType;

    // 現在モード.
    private Mode mode = Mode.CardSelect;
    // 現在モードの結果.
    public enum Result
    {
        /// <summary>
        /// Selecting means no outcome yet. Any other value stays set until the owner reads it
        /// through GetResult or GetResult_Swap, which put it back to Selecting.
        /// </summary>
        Selecting,
        DeleteEntry,
        ChangeFocus,
        Cancelled,
        Decided,
    }

    /// <summary>
    /// Language index read once in Awake. It selects the guide text strings in SetMode.
    /// </summary>
    int language;

    /// <summary>
    /// Assigned in Init, and needed before Start reaches PrepareCardObj, because every card reads
    /// its match from matchList by slot index.
    /// </summary>
    MatchBookingData matchBookingData;
    Result result = Result.Selecting;

    /// <summary>
    /// Label that Update_Button writes the match type name into.
    /// </summary>
    GameObject Obj_SubTitle;
    GameObject prefab_MatchCard;

    // 試合のスロットごとのオブジェクト.
    public Match_Card[] obj_Card;

    // カーソルのオブジェクト.
    GameObject[] obj_Cursor;

    /// <summary>
    /// Index [0] marks a whole slot in Both selection and is the cursor that Set_Cursor_SelectRect
    /// moves. Index [1] is only ever hidden here.
    /// </summary>
    GameObject[] objCursor_All = new GameObject[2];
    /// <summary>
    /// Index [0] marks a single corner and also the first swap pick. Index [1] marks the second
    /// swap pick.
    /// </summary>
    GameObject[] objCursor_Side = new GameObject[2];


    /// <summary>
    /// Number of card objects, fixed after PrepareCardObj. Every loop over obj_Card and every wrap
    /// of curPos_V in CardSelect and StyleSelect uses it.
    /// </summary>
    int max_card;
    /// <summary>
    /// Last focus that IsHitMouse compares against. GetCard_MouseHits sets it to -1 whenever no
    /// visible card is hit.
    /// </summary>
    int focusMouse_pos = 0;
    /// <summary>
    /// Slot last hovered or clicked in MouseControl, with -1 meaning none. Any hit on a slot
    /// different from this value is handled as a new focus. The scroll methods shift it together
    /// with scroll_num.
    /// </summary>
    int mouse_pos = 0;

    /// <summary>
    /// Wrap limit for vertical moves in delete and swap modes, and the clamp used by
    /// WheelControl_Swap. Swap_Initalize sets it to 10 normally and 5 in cross promotion.
    /// </summary>
    int plate_max = 10;

    //選択情報.
    int swap_mouse_pos = 0;
    /// <summary>
    /// Corner hovered last in swap mode. Together with swap_mouse_pos it detects a hover change
    /// that keeps the slot but crosses to the other corner.
    /// </summary>
    CornerSide keep_side;

    //スクロール関連.
    GameObject obj_Scroll;
    enum ScrollDir
    {
        None,
        Up,
        Down,
    }
    /// <summary>
    /// Any value other than None means a scroll animation is running. MouseControl and
    /// MouseControl_Swap ignore the pointer until Update_Scroll sets None again.
    /// </summary>
    ScrollDir scrollDir;
    /// <summary>
    /// Target y for the scroll base, produced by CalcScrollDest.
    /// </summary>
    float scrollDestPos_Y;
    /// <summary>
    /// Index of the top visible card. The visible rows are scroll_num through scroll_num + 4, so it
    /// ranges from 0 to max_card - 5 when more than five cards exist.
    /// </summary>
    public int scroll_num = 0; // どこから表示するか

    //カーソルシフト.
    Vector3[] base_curosrpos = new Vector3[2];
    /// <summary>
    /// Offset added to the scroll arrows' resting y. ScrollCursor_Shift raises it by 8 per second
    /// and resets it after it passes 4.
    /// </summary>
    float move_time = 0;

    /// <summary>
    /// Draw component on the scene manager, used by Erase_Wrestler to clear wrestler slots.
    /// </summary>
    WrestlerDraw script_WrestlerDraw;

    /// <summary>
    /// Corner the cursor is on. It is forced to the selectable corner on every vertical move in
    /// cross promotion.
    /// </summary>
    public CornerSide curPos_H = CornerSide.Blue;
    /// <summary>
    /// Slot index the cursor is on, within 0 to max_card - 1, or 0 to plate_max - 1 in delete and
    /// swap modes.
    /// </summary>
    public int curPos_V = 0;

    /// <summary>
    /// Set by SetMode. While true, MouseControl checks the style hit area first, and clicks skip
    /// the cross-promotion corner check.
    /// </summary>
    public bool _styleMode = false;
    /// <summary>
    /// Requests one pass of Update_WrestlerModel. That pass clears the flag itself.
    /// </summary>
    public bool flg_Update_WrestlerModel = false;
    /// <summary>
    /// Seconds left before a requested model pass may run. It only counts down while the request
    /// flag is set.
    /// </summary>
    float Delay_Update_WrestlerModel = 0;
    /// <summary>
    /// Becomes true only at the end of Start, once both prefabs are loaded and the cards are built.
    /// </summary>
    public bool isInitialized = false;

    private EntrySelectMode entrySelectMode;
    /// <summary>
    /// Slot captured on confirm or click and handed out by GetResult. InitMode_EntrySelect sets it
    /// to -1.
    /// </summary>
    private int selectedEntry;
    /// <summary>
    /// Corner captured with selectedEntry. InitMode_EntrySelect sets it to Unknown.
    /// </summary>
    private CornerSide selectedSide;

    /// <summary>
    /// Open style list box polled by UpdateListBox. When it is null, the StyleSet mode ends on the
    /// next update.
    /// </summary>
    private ScrollListBox _listBox;
    private GameObject prefab_ListBox;
    /// <summary>
    /// Slot whose match style UpdateListBox writes. Hover, wheel and vertical moves keep it equal
    /// to the cursor row.
    /// </summary>
    private int _hitStyle = -1;
    #endregion

    #region MonoBehaviour.
    /// <summary>
    /// Runs before Start, so the arrow cursors and their resting positions are captured before
    /// ScrollCursor_Shift moves them. Each GameObject.Find here expects its named object to exist
    /// in the scene.
    /// </summary>
    void Awake()
    {
        inst = this;

        language = (int)SaveData.GetLanguage();

        Cursor.visible = true;

        Obj_SubTitle = GameObject.Find("Label_SubTitle");
        GameObject scene = GameObject.Find("Scene_Manager");
        script_WrestlerDraw = scene.GetComponent<WrestlerDraw>();


        // カードスロットのカーソル
        obj_Cursor = new GameObject[2];
        // Replaces the array created by the field initializer. Both hold two entries, one per
        // arrow.
        base_curosrpos = new Vector3[2];

        obj_Cursor[0] = GameObject.Find("UI_Root/UI_Camera/Cursor/Up");
        obj_Cursor[0].SetActive(false);
        base_curosrpos[0] = obj_Cursor[0].transform.localPosition;

        obj_Cursor[1] = GameObject.Find("UI_Root/UI_Camera/Cursor/Down");
        obj_Cursor[1].SetActive(false);
        base_curosrpos[1] = obj_Cursor[1].transform.localPosition;


        // ベルトの確認
        GlobalParam.Get_BeltData_List();
    }

    /// <summary>
    /// When true, the Booking X button does nothing, mouse clicks in MouseControl are ignored, and
    /// the CardSelect guide text changes.
    /// </summary>
    private bool _alreadyEnd = false;

    /// <summary>
    /// Unity runs Start as a coroutine because it returns IEnumerator. The component stays disabled
    /// until the loads below finish and is enabled again at the end.
    /// </summary>
    IEnumerator Start()
    {
        // prefab読み込んで準備が終わるまでは更新を止める
        this.enabled = false;

        // prefabのロード.
        ResourceRequest req;
        req = Resources.LoadAsync("Interface/OrganizationManagement/Prefab/Match_Card", typeof(GameObject));
        // Polls the asynchronous load once per frame until it completes.
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_MatchCard = (GameObject)req.asset;

        // Must run before PrepareCardObj so that plate_max and the hidden cursors are ready.
        // PrepareCardObj itself needs prefab_MatchCard loaded and matchBookingData set through
        // Init.
        Swap_Initalize();

        // 各構造体の初期化
        PrepareCardObj();
        // Works on the cards PrepareCardObj just created, so this order is required.
        UpdateAllCards();

        // The delay starts at 0, so the first Update_WrestlerModel call after this runs its pass
        // at once.
        flg_Update_WrestlerModel = true;

        GlobalParam.TitleMatch_BeltData = null;

        // カーソルの一段目からのスタートのため、0を代入
        scroll_num = 0;

        // 各初期化
        {
            // カーソルの場所
            curPos_V = 0;

            // スクロールカーソル初期位置
            move_time = 0;
            // Places the scroll arrows. Because scroll_num is 0, the upper arrow ends up hidden.
            ScrollCursor_Shift();

            // タイトルマッチ時の選ばれる試合の更新
            UpdateTitleMatchName();
        }

        // With CornerSide.Unknown the cursor row lights without a chosen corner.
        UpdateMatchCardImage(curPos_V, CornerSide.Unknown);


        // マスタ等を取得
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/ScrollListBox", (asset) =>
        {
            this.prefab_ListBox = asset as GameObject;
        }));
        isInitialized = true;

        this.enabled = true;
    }

    /// <summary>
    /// Polls once per frame until the request is done, then passes the asset to callback. The asset
    /// is whatever Resources returned, possibly null.
    /// </summary>
    IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
    {
        ResourceRequest resReq = Resources.LoadAsync(path);
        while (!resReq.isDone) { yield return 0; }
        if (callback != null) { callback(resReq.asset); }
    }
    #endregion

    #region 初期化.
    /// <summary>
    /// Must run before Start builds the cards. In cross promotion it moves the horizontal cursor to
    /// the selectable corner of the current row, which is row 0 at that point.
    /// </summary>
    public void Init(MatchBookingData bd)
    {
        matchBookingData = bd;

        var status = FP_ProgressData.current;
        if (status.IsCrossPromotion()) {
            this.curPos_H = this.GetPlayerOrgSide_CrossPromotion(this.curPos_V);
        }
    }

    public void SetAlreadyEnd(bool already)
    {
        this._alreadyEnd = already;
    }

    /// <summary>
    /// Finds the four cursor objects among this object's children by name and hides them. It also
    /// resets the swap step and sets plate_max from the cross-promotion flag.
    /// </summary>
    private void Swap_Initalize()
    {
        FP_ProgressData fpProgressData;
        fpProgressData = FP_ProgressData.GetCurrent();

        // カーソル.
        objCursor_All[0] = transform.Find("Obj_Cursor").gameObject;
        objCursor_All[1] = transform.Find("Obj_Cursor4").gameObject;
        objCursor_All[0].SetActive(false);
        objCursor_All[1].SetActive(false);
        objCursor_Side[0] = transform.Find("Obj_Cursor2").gameObject;
        objCursor_Side[1] = transform.Find("Obj_Cursor3").gameObject;
        objCursor_Side[0].SetActive(false);
        objCursor_Side[1].SetActive(false);

        swapSeq = SwapSeq.Select1;

        if (!fpProgressData.IsCrossPromotion())
        {
            plate_max = 10;
        }
        else
        {
            plate_max = 5;
        }

        // Hides the swap arrow so none shows until a second swap pick is in progress.
        Cursor_Arrow.inst.DispOff();
    }

    /// <summary>
    /// Creates one card per slot under the scroll base at local y = -100 * i, so card 3 sits at
    /// -300. Scrolling then moves the whole base by 100 per row.
    /// </summary>
    private void PrepareCardObj()
    {
        FP_ProgressData fpProgressData;
        fpProgressData = FP_ProgressData.GetCurrent();

        // In Booking, matchList must hold at least max_card entries, or the loop below indexes
        // past its end.
        if (this.menuType == FP_MatchMenuType.Booking) 
        {
            if (!fpProgressData.IsCrossPromotion())
            {
                this.max_card = 10;
            }
            else
            {
                this.max_card = 5;
            }
        }
        else 
        {
            this.max_card = this.matchBookingData.matchList.Count;
        }
        
        obj_Card = new Match_Card[max_card];

        obj_Scroll = GameObject.Find("UI_Root/UI_Camera/Card_Scroll/Base_Scroll");
        Vector3 base_pos = new Vector3(0, 0, 0);    // スロットの最初の座標
        
        for (int i = 0; i < max_card; i++)
        {
            // 各スロットのプレハブを作成し、ローカルポジションを整える
            GameObject obj = GameObject.Instantiate(prefab_MatchCard, obj_Scroll.transform, false) as GameObject;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = base_pos;

            obj_Card[i] = obj.GetComponent<Match_Card>();
            obj_Card[i].Init_Card(i, true);
            // The match setting comes from the scene's shared booking data, while the corners
            // below come from this component's matchBookingData.
            obj_Card[i].SetMatchCustomClass(FP_MatchMenuScene_Normal.inst.matchBookingData.matchList[i].matchSetting);

            // 各スロットの「Wait」「VS」をセットする
            obj_Card[i].UpdateCard(this.matchBookingData.matchList[i].corner, false, false, false);

            // 次のスロットの座標をずらす
            base_pos.y -= 100.0f;
        }

        return;
    }



    #endregion

    /// <summary>
    /// Refreshes every card in two passes. The first counts the matches that have both corners
    /// filled and updates each card's display. The second gives each of those matches a running
    /// display number from 0, gives -1 to the rest, and passes along the total. With slots 0 and 2
    /// filled on both sides and slot 1 filled only on Blue, the total is 2 and the numbers are 0,
    /// -1, 1.
    /// </summary>
    public void UpdateAllCards()
    {
        int order = 0;
        for (int idx = 0, max = max_card; idx < max; idx++)
        {
            var matchData = this.matchBookingData.matchList[idx];

            // 起動試合が既に開催されているか.
            bool playerSide = false;
            bool optionSide = false;
            // The break leaves only the entry loop, so each corner counts as filled once any of
            // its four entries holds a valid wrestler.
            for (int corner = 0; corner < 2; ++corner)
            {
                for (int entryIndex = 0; entryIndex < 4; ++entryIndex)
                {
                    if (matchData.corner[corner, entryIndex].wrestlerID != WrestlerID.Invalid)
                    {
                        if (corner == (int)CornerSide.Blue)
                        {
                            playerSide = true;
                        }
                        else
                        {
                            optionSide = true;
                        }
                        break;
                    }
                }
            }

            if (playerSide && optionSide)
            {
                ++order;
            }
            
            bool hideVsMark = false;
            // A recorded result other than Unknown or NoMatch hides the VS mark on that card.
            if (matchData.matchResult != FP_MatchResult.Unknown && matchData.matchResult != FP_MatchResult.NoMatch)
            {
                hideVsMark = true;
            }

            // 他の団体
            // エントリー済み
            // 編成
            // で隠す
            bool isOwnerGroupShowEntryMethod = false;
            if (this.menuType == FP_MatchMenuType.Match)
            {
                isOwnerGroupShowEntryMethod = true;
            }

            this.obj_Card[idx].UpdateCard(matchData.corner, hideVsMark, true, isOwnerGroupShowEntryMethod);
            this.obj_Card[idx].SetTitleMatchName(matchData.title_id);

            this.obj_Card[idx].UpdateMatchResult(matchData);
        }

        // This second pass needs the total counted by the first pass, which is why the scan is
        // repeated instead of merged.
        int dispNumber = 0;
        for (int idx = 0, max = this.max_card; idx < max; idx++)
        {
            var matchData = this.matchBookingData.matchList[idx];
            
            // 起動試合が既に開催されているか.
            bool playerSide = false;
            bool optionSide = false;
            for (int corner = 0; corner < 2; ++corner)
            {
                for (int entryIndex = 0; entryIndex < 4; ++entryIndex)
                {
                    if (matchData.corner[corner, entryIndex].wrestlerID != WrestlerID.Invalid)
                    {
                        if (corner == (int)CornerSide.Blue)
                        {
                            playerSide = true;
                        }
                        else
                        {
                            optionSide = true;
                        }
                        break;
                    }
                }
            }

            if (playerSide && optionSide)
            {
                this.obj_Card[idx].SetOrderIdx(dispNumber, order);
                ++dispNumber;
            }
            else
            {
                this.obj_Card[idx].SetOrderIdx(-1, order);
            }
        }

        // Card visibility and the highlight are redone after the order numbers change.
        UpdateDispCard();
        UpdateMatchCardImage(curPos_V, CornerSide.Unknown);     // 選択している試合をハイライトする
    }

    /// <summary>
    /// Derives each card's tag type from the larger number of filled entries on one side: 1 gives
    /// Single, 2 Tag, 3 SixManTag, 4 Mixed, and 0 Unknown. With two entries on one side and one on
    /// the other, the maximum is 2 and the type becomes Tag.
    /// </summary>
    public void UpdateTagTypeCards()
    {
        for (int idx = 0; idx < max_card; ++idx)
        {
            var matchData = this.matchBookingData.matchList[idx];

            if (this.obj_Card[idx]._tagType != TagType.Unknown)
            {
                // 外部から設定されてたら読み直さない.
                continue;
            }

            int blue_amount = 0;
            int red_amount = 0;

            for (int corner = 0; corner < 2; ++corner)
            {
                for (int entryIndex = 0; entryIndex < 4; ++entryIndex)
                {
                    if (matchData.corner[corner, entryIndex].wrestlerID != WrestlerID.Invalid)
                    {
                        if (corner == (int)CornerSide.Blue)
                        {
                            // The counters are swapped here: a Blue entry increments red_amount.
                            // Only the Max of the two is used.
                            red_amount++;
                        }
                        else
                        {
                            blue_amount++;
                        }
                    }
                }
            }

            // Each corner has only four entry slots, so the default branch is reached only if that
            // count changes.
            switch (Mathf.Max(blue_amount, red_amount))
            {
            case 0:
                this.obj_Card[idx]._tagType = TagType.Unknown;
                break;

            case 1:
                this.obj_Card[idx]._tagType = TagType.Single;
                break;

            case 2:
                this.obj_Card[idx]._tagType = TagType.Tag;
                break;

            case 3:
                this.obj_Card[idx]._tagType = TagType.SixManTag;
                break;

            case 4:
                this.obj_Card[idx]._tagType = TagType.Mixed;
                break;

            default:
                this.obj_Card[idx]._tagType = TagType.Unknown;
                break;
            }
        }
    }

    /// <summary>
    /// Lights slot idx with the given corner and dims every other slot. An idx outside the list,
    /// such as -1, dims all of them.
    /// </summary>
    public void UpdateMatchCardImage(int idx, CornerSide corner, bool styleMode=false) 
    {
        for (int i = 0; i < max_card; i++) 
        {
            if (i == idx) { obj_Card[i].UpdateImage(corner); }  // 選択されたスロットは点灯する
            else { obj_Card[i].UpdateImage_BothOff(); }         // 選択されていないスロットは、「選手が入っているか」により消灯or通常色
        }
    }

    // マウス位置が違った時に「UpdateMatchCardImage」を再度走らせ、「MouseControl」から呼ばれる
    public void UpdateFocusMatchCardImage() {
        // Resetting mouse_pos makes the next MouseControl treat any hovered visible card as a new
        // focus and move the cursor there, before the highlight is redrawn from the cursor
        // position.
        mouse_pos = -1;
        MouseControl();
        UpdateMatchCardImage(curPos_V, curPos_H);
    }

    /// <summary>
    /// コーナー選手
    /// </summary>
    /// <param name="card_idx"></param>
    /// <param name="corner"></param>
    public void Active_WrestlerSlot_MatchSlot(int card_idx, CornerSide corner = CornerSide.Unknown)
    {
        // Refreshes both corners of every slot. With corner Unknown, both corners of card_idx are
        // active. Otherwise only the matching corner of card_idx is active, and every other corner
        // is turned off.
        for (int i = 0; i < max_card; i++)
        {
            for (int side = (int)CornerSide.Blue; side < 2; ++side)
            {
                if (corner == CornerSide.Unknown)
                {
                    // entrySelectMode == EntrySelectMode.Both
                    bool flg_active = false;

                    if (i == card_idx)
                    {
                        flg_active = true;
                    }

                    obj_Card[i].Update_CardView_MatchSlot((CornerSide)side, flg_active);
                }
                else
                {
                    // entrySelectMode == EntrySelectMode.EachCorner

                    // 先に非表示を設定.
                    bool flg_active = false;
                    if (i == card_idx && (CornerSide)side == corner)
                    {
                        flg_active = true;
                    }

                    obj_Card[i].Update_CardView_MatchSlot((CornerSide)side, flg_active);
                }

            }
        }
    }
    #region メニュー更新.
    /// <summary>
    /// Reads the language from SaveData on each call rather than from the cached field. It indexes
    /// the match type names by language and matchType.
    /// </summary>
    public void Update_Button(MatchType matchType)
    {
        int language = (int)SaveData.inst.optionSettings.language;
        string str = StringData.MatchType[language, (int)matchType];
        Ngui_Lib.setText(Obj_SubTitle, str);
    }

    // 指定の試合のエントリーが選択可能かどうかを調べるヘルパー.
    public static bool IsSelectableEntry(FP_MatchData md, CornerSide side)
    {
        // Outside cross promotion, any corner may be chosen. In cross promotion only the corner's
        // first entry is checked: the corner may be chosen if it is empty or if that wrestler is
        // reported as belonging to promoter 0.
        var fpProgressData = FP_ProgressData.GetCurrent();

        // 通常.
        if (!fpProgressData.IsCrossPromotion())
        {
            return true;
        }

        // クロスプロモーション.
        WrestlerID wrestlerID = md.corner[(int)side, 0].wrestlerID;
        if (wrestlerID == WrestlerID.Invalid)
        {
            // 選手不在の為、選択してよい.
            return true;
        }
        if (FP_ParamUtil.IsWrestlerBelongingToPromoter(wrestlerID, 0))
        {
            // 朱雀団体: 選択してよい.
            return true;
        }
        return false;
    }

    /// <summary>
    /// Looks up the row's match and defers to the static overload.
    /// </summary>
    public CornerSide GetPlayerOrgSide_CrossPromotion(int idx)
    {
        return GetPlayerOrgSide_CrossPromotion(this.matchBookingData.matchList[idx]);
    }

    /// <summary>
    /// Returns Blue when Blue is selectable and Red otherwise, without checking Red.
    /// </summary>
    public static CornerSide GetPlayerOrgSide_CrossPromotion(FP_MatchData md)
    {
        // 選択可能側を返す.
        if (IsSelectableEntry(md, CornerSide.Blue))
        {
            return CornerSide.Blue;
        }
        else
        {
            return CornerSide.Red;
        }
    }
    #endregion

    #region PAD制御
    /// <summary>
    /// Handles at most one input per call, in this priority: Booking X/Y, left, right, up, down,
    /// confirm, cancel. Each handled branch returns at once, so a later input in the same call is
    /// not seen.
    /// </summary>
    void PadControl()
    {
        FP_ProgressData fpProgressData;
        fpProgressData = FP_ProgressData.GetCurrent();

        // ボタンをしたら戻ってきた処理
        if (this.menuType == FP_MatchMenuType.Booking) 
        {
            if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.XButton)) 
            {
                if (!_alreadyEnd)
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

                    SetResult(Result.DeleteEntry);
                }
                // The X press is consumed even when _alreadyEnd blocks the delete.
                return;
            }

            // Y is consumed with no action, so it cannot fall through to the cursor handling
            // below.
            if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton)) 
            {
                return;
            }
        }

        // ----- カーソル移動.
        // カード移動: 左右.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            // In cross promotion, or when the cursor is already on Blue, ChangeFocus is set
            // directly so the owner can move focus out of the list. From Red, the cursor just
            // steps back to Blue.
            if (fpProgressData.IsCrossPromotion())
            {
                // クロスプロモーション: 即次のフォーカスに行く.
                result = Result.ChangeFocus;
            }
            else if (this.curPos_H == CornerSide.Blue)
            {
                // 通常: 返す.
                result = Result.ChangeFocus;
            }
            else
            {
                this.curPos_H = CornerSide.Blue;
                this.UpdateMatchCardImage(curPos_V, curPos_H);
            }

            return;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            if (fpProgressData.IsCrossPromotion())
            {
                // クロスプロモーション: 即次のフォーカスに行く.
                result = Result.ChangeFocus;
            }
            else if (this.curPos_H == CornerSide.Blue)
            {
                // 通常: ただ移動させる.
                this.curPos_H = CornerSide.Red;
                this.UpdateMatchCardImage(curPos_V, curPos_H);
            }
            else
            {
                // 通常: 返す.
                result = Result.ChangeFocus;
            }

            return;
        }

        // 上下.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            // Moving up from row 0 wraps to the last row and sets scroll_num so that the last five
            // rows are visible. For 10 cards, curPos_V becomes 9 and scroll_num 5, which matches
            // the wrap case in Set_Scroll_Up.
            this.curPos_V--;
            if (this.curPos_V < 0)
            {
                this.curPos_V = max_card - 1;
                this.scroll_num = this.curPos_V - 4;
            }

            this.Set_Scroll_Up(this.curPos_V);

            if (fpProgressData.IsCrossPromotion())
            {
                // クロスプロモーション時は有効なエントリーを自動で選択.
                this.curPos_H = this.GetPlayerOrgSide_CrossPromotion(this.curPos_V);
            }

            this.UpdateMatchCardImage(curPos_V, curPos_H);

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            return;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            // Moving down past the last row wraps to row 0 with scroll_num 0, which is the case
            // that Set_Scroll_Down handles by snapping the view back to the top.
            this.curPos_V++;

            if (this.curPos_V > max_card - 1)
            {
                this.curPos_V = 0;
                this.scroll_num = 0;
            }

            this.Set_Scroll_Down(curPos_V);

            if (fpProgressData.IsCrossPromotion())
            {
                // クロスプロモーション時は有効なエントリーを自動で選択.
                this.curPos_H = this.GetPlayerOrgSide_CrossPromotion(this.curPos_V);
            }

            this.UpdateMatchCardImage(curPos_V, curPos_H);

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            return;
        }

        // 決定が押されたら.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) 
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

            // The chosen slot and corner are stored before the result is set, so GetResult returns
            // them together with Decided.
            this.selectedEntry = this.curPos_V;
            this.selectedSide = this.curPos_H;

            SetResult(Result.Decided);
            return;
        }

        // キャンセルが押されたら.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonDown(1))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);

            // While auto progress is on, cancel only switches it off and refreshes the bye button.
            // The result stays Selecting.
            if (Org_GlobalParam.flg_OM_AutoProgress)
            {
                Org_GlobalParam.flg_OM_AutoProgress = false;

                FP_MatchMenu.inst.UpdateByeButton();
            }
            else
            {
                this.SetResult(Result.Cancelled);
            }

            return;
        }
    }

    #endregion
    #region MOUSE制御

    /// <summary>
    /// エントリーカードのボタンをマウスが当たっているか
    /// </summary>
    /// <returns>マウスが当たっている部分が現在のマウス位置と異なるか</returns>
    public bool IsHitMouse()
    {
        // True only when a visible card's nameplate is under the mouse and its slot differs from
        // focusMouse_pos. A miss also sets focusMouse_pos to -1, so the next hit counts as new.
        CornerSide side;
        int pos = GetCard_MouseHits(out side);
        // マウスがフォーカスが当たっている部分が現在の位置でないなら、会場名の上にマウスが来たということ
        return pos != focusMouse_pos && pos >= 0;
    }

    /// <summary>
    /// エントリーがマウスと当たっている場所(Left or Right)を出す。
    /// </summary>
    /// <param name="side"></param>
    /// <returns>マウスと当たっているカードの位置</returns>
    private int GetCard_MouseHits(out CornerSide side)
    {
        // Returns the first card whose nameplate reports a corner and that lies in the visible
        // window. A hit on a card scrolled out of view is skipped and the scan goes on.
        side = CornerSide.Unknown;

        for (int i = 0; i != max_card; ++i)
        {
            CornerSide cornerResult = obj_Card[i].HitCheck_NamePlate();
            if (cornerResult == CornerSide.Unknown)
            {
                continue;
            }

            if (IsCardInIvew(i))
            {
                side = cornerResult;
                return i;
            }
        }
        this.focusMouse_pos = -1;
        return -1;
    }

    /// <summary>
    /// Returns the first card whose style area is hit, with no visibility check, or -1.
    /// </summary>
    private int GetCard_MouseHitsStyle()
    {
        for (int i = 0; i != max_card; ++i)
        {
            if (obj_Card[i].HitCheck_Styel())
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns true only when a click selects an entry. Steps run in order: wheel, UI hit test,
    /// style area (style mode only), nameplate, click, hover. Nothing after the wheel runs while a
    /// scroll animation is active.
    /// </summary>
    bool MouseControl()
    {
        FP_ProgressData fpProgressData;
        fpProgressData = FP_ProgressData.GetCurrent();

        ControlWheel();
        if (this.scrollDir != ScrollDir.None)
        {
            // スクロール中.
            return false;
        }


        // マウスが当たっているかチェックする
        if (!Menu_MouseInput.Check_HitObject())
        {
            // Forgetting the last slot means that coming back onto the same card later counts as a
            // new hover.
            this.mouse_pos = -1;
            return false;
        }

        // In style mode, hovering a row's style area moves the cursor there with corner Blue, and
        // a left click sets Decided. Even then the method returns false, so callers see the
        // decision only through GetResult.
        int styleSelectIndex = GetCard_MouseHitsStyle();
        if (_styleMode && styleSelectIndex != -1)
        {
            this._hitStyle = styleSelectIndex; 
            this.curPos_V = styleSelectIndex;
            this.curPos_H = CornerSide.Blue;
            this.UpdateMatchCardImage(curPos_V, CornerSide.Unknown,_styleMode);

            if (Input.GetMouseButtonDown(0))
            {
                this.SetResult(Result.Decided);
            }
            this.Set_Cursor_SelectRect();
            return false;
        }

        // Copies the current hover into focusMouse_pos before the hit test, which may set it to -1
        // on a miss.
        this.focusMouse_pos = mouse_pos;

        CornerSide side;
        int tmp_num = GetCard_MouseHits(out side);
        if (tmp_num < 0)
        {
            return false;
        }
        // The corner restriction applies only in EachCorner selection outside style mode.
        // Whole-slot selection and style clicks skip it.
        if (!_styleMode && entrySelectMode == EntrySelectMode.EachCorner && !IsSelectableEntry(matchBookingData.matchList[tmp_num], side))
        {
            return false; // クロスプロモーションで、朱雀団体でない団体が選択されたら返す.
        }


        // マウスクリック.
        if (Input.GetMouseButtonDown(0) && !_alreadyEnd)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
            _hitStyle = tmp_num;

            this.curPos_V = tmp_num;
            this.curPos_H = side;

            // Blue picks and style-mode picks store the slot index. Red picks store the index plus
            // 4, so slot 2 Red stores 6.
            if(curPos_H == CornerSide.Blue || _styleMode)
            {
                mouse_pos = curPos_V;
            }
            else
            {

                mouse_pos = curPos_V + 4;
            }

            // 選択.
            selectedEntry = curPos_V;
            selectedSide = curPos_H;

            // カード選択込
            if(_styleMode)
            {
                this.Set_Cursor_SelectRect();
                SetResult(Result.Decided);
            }else{
                SetResult(Result.Decided);
            }
           

            return true;
        }



        // 位置が違うなら.
        if (this.mouse_pos != tmp_num)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            this.curPos_H = side;
            this.curPos_V = tmp_num;
            _hitStyle = curPos_V;
            if( mode != Mode.DeleteEntry)
            {
                this.Set_Cursor_SelectRect();
                this.UpdateMatchCardImage(curPos_V, curPos_H, _styleMode);
            }
            this.mouse_pos = tmp_num;
        }

        return false;
    }
    /// <summary>
    /// The swap-mode version of MouseControl. It always applies the cross-promotion corner check
    /// outside style mode and detects hover changes by slot or corner. A click moves the cursor and
    /// returns true so that PadControl_Swap records the pick.
    /// </summary>
    public bool MouseControl_Swap()
    {
        // ControlWheel may move curPos_V by one row, so the old position is kept to decide whether
        // the swap cursor must follow.
        int bak_pos_V = curPos_V;
        CornerSide bak_pos_H = curPos_H;

        ControlWheel();
        if (this.scrollDir != ScrollDir.None)
        {
            // スクロール中.

            if (bak_pos_V != curPos_V || bak_pos_H != curPos_H)
            {
                UpdateSwapCursor();
            }

            return false;
        }

        this.focusMouse_pos = swap_mouse_pos;
        CornerSide side;
        int tmp_num = GetCard_MouseHits(out side);
        if (tmp_num < 0)
        {
            // A miss forgets the hovered slot, so returning to it plays the cursor sound again.
            this.swap_mouse_pos = -1;
            return false;
        }

        if (!_styleMode &&  !IsSelectableEntry(matchBookingData.matchList[tmp_num], side))
        {
            return false; // クロスプロモーションで、朱雀団体でない団体が選択されたら返す.
        }

        // マウスクリック.
        if (Input.GetMouseButtonDown(0))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

            this.curPos_V = tmp_num;
            this.curPos_H = side;
            this.UpdateSwapCursor();

            return true;
        }



        // 位置が違うなら.
        if (this.swap_mouse_pos != tmp_num || this.keep_side != side)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            swap_mouse_pos = tmp_num;
            keep_side = side;
            curPos_V = swap_mouse_pos;
            curPos_H = keep_side;
            this.UpdateSwapCursor();
        }

        return false;
    }

    /// <summary>
    /// エントリーにマウスが当たったかどうかを調べる
    /// </summary>
    /// <returns>エントリーカードの上でないならfalse</returns>
    public bool IsPushMouseAtCard()
    {
        // True only in the frame the left button goes down over a visible card's nameplate.
        bool is_push = false;
        if (Input.GetMouseButtonDown(0))
        {
            CornerSide side;
            int tmp_num = GetCard_MouseHits(out side);
            if (tmp_num >= 0)
            {
                is_push = true;
            }
        }

        return is_push;
    }

    /// <summary>
    /// The visible window holds five rows. With scroll_num 3, slots 3 through 7 count as in view.
    /// </summary>
    private bool IsCardInIvew(int obj_num)
    {
        int low_num = this.scroll_num;
        int high_num = this.scroll_num + 5;
        if (low_num <= obj_num && obj_num < high_num)
        {
            return true;
        }
        else
        {
            return false;
        }

    }
    #endregion
    #region ホイール.

    /// <summary>
    /// Select1 is picking the first end of a swap, Select2 the second. SwapEntrySelected advances
    /// from one to the other, and cancel steps back.
    /// </summary>
    enum SwapSeq
    {
        Select1,
        Select2,
    }
    SwapSeq swapSeq;

    /// <summary>
    /// Steps the cursor down when flg is true and up otherwise, then clamps it to 0 through
    /// plate_max - 1 instead of wrapping. It does nothing in cross promotion.
    /// </summary>
    void WheelControl_Swap(bool flg)
    {
        FP_ProgressData fpProgressData;
        fpProgressData = FP_ProgressData.GetCurrent();

        // クロスプロモーション時はスワップ自体できないため抜ける.
        if (fpProgressData.IsCrossPromotion()) {
            return;
        }

        switch (this.swapSeq)
        {
        case SwapSeq.Select1:
            {
                if (flg)
                { this.curPos_V++; }
                else
                { this.curPos_V--; }
            }
            break;
        case SwapSeq.Select2:
            {
                if (flg)
                { this.curPos_V++; }
                else
                { this.curPos_V--; }
            }
            break;
        }

        if (this.curPos_V < 0)
        {
            this.curPos_V = 0;
        }
        if (this.curPos_V >= this.plate_max)
        {
            this.curPos_V = plate_max - 1;
        }
        _hitStyle = curPos_V;
        UpdateSwapCursor();
    }

    /// <summary>
    /// Scrolls at most one row per call toward the index reported by
    /// Menu_MouseInput.Input_ScrollWheel, and stops at 0 and at max_card - 5. The cursor moves with
    /// the view, so the same screen row stays selected. With 10 cards and scroll_num 5, a further
    /// downward wheel input does nothing.
    /// </summary>
    void ControlWheel()
    {
        // スクロール可能な数より試合数が少ないときはスクロールしない
        if (max_card <= 5)
        {
            return;
        }

        int wheel_num = Menu_MouseInput.Input_ScrollWheel(scroll_num);
        if (scroll_num != wheel_num)
        {
            if (scroll_num < wheel_num)
            {
                if (scroll_num >= max_card - 5)
                {
                    return;
                }

                this.scroll_num++;
                this.scrollDestPos_Y = this.CalcScrollDest(scroll_num);
                this.scrollDir = ScrollDir.Down;

                curPos_V++;
                _hitStyle = curPos_V;
                Set_Cursor_SelectRect();
                UpdateMatchCardImage(curPos_V, curPos_H, _styleMode);
            }
            else
            {
                if (scroll_num <= 0)
                {
                    return;
                }

                this.scroll_num--;
                this.scrollDestPos_Y = this.CalcScrollDest(scroll_num);
                this.scrollDir = ScrollDir.Up;

                curPos_V--;
                _hitStyle = curPos_V;
                Set_Cursor_SelectRect();
                UpdateMatchCardImage(curPos_V, curPos_H, _styleMode);
            }
        }
    }
    #endregion

    #region スクロール制御.

    /// <summary>
    /// Gives -20 + 100 * scroll_num: 0 gives -20, and 5 gives 480. With cards at -100 * i, raising
    /// the base by this amount puts the top visible card at local offset -20.
    /// </summary>
    public float CalcScrollDest(int dest_cur_pos)
    {
        return -20.0f + 100.0f * this.scroll_num;
    }

    /// <summary>
    /// 下カーソル動いた時
    /// </summary>
    /// <param name="cur_pos"></param>
    public void Set_Scroll_Down(int cur_pos)
    {
        // スクロール可能な数より試合数が少ないときはスクロールしない
        if (max_card <= 5)
        {
            return;
        }

        // This case follows a wrap from the last row to the first, after the caller has already
        // set scroll_num to 0. It sets the top as the target, animates upward, and shifts both
        // mouse indexes back by 5.
        if (scroll_num == 0 && cur_pos == 0)
        {
            this.scrollDestPos_Y = CalcScrollDest(this.scroll_num);

            Vector3 move_force = obj_Scroll.transform.localPosition;
            move_force.y = CalcScrollDest(this.scroll_num + 1);
            obj_Scroll.transform.localPosition = move_force;

            mouse_pos -= 5;
            swap_mouse_pos -= 5;
            this.scrollDir = ScrollDir.Up;

            return;
        }

        // Scrolls one row only when the cursor moves below the window. With scroll_num 0 and
        // cur_pos 5, scroll_num becomes 1 and the target becomes 80, and the mouse indexes shift
        // with it.
        if (cur_pos < 5 + scroll_num) { return; }

        scroll_num++;
        mouse_pos++;
        swap_mouse_pos++;
        scrollDestPos_Y = this.CalcScrollDest(this.scroll_num);
        scrollDir = ScrollDir.Down;

        return;
    }


    /// <summary>
    /// 上カーソル
    /// </summary>
    /// <param name="select"></param>
    public void Set_Scroll_Up(int select)
    {
        // スクロール可能な数より試合数が少ないときはスクロールしない
        if (max_card <= 5)
        {
            return;
        }

        // This case follows a wrap from the first row to the last, after the caller has already
        // set scroll_num to max_card - 5. It places the base, animates downward, and shifts both
        // mouse indexes forward by 5.
        if (scroll_num == max_card - 5 && select == max_card - 1)
        {
            this.scrollDestPos_Y = CalcScrollDest(scroll_num + 5);

            Vector3 move_force = obj_Scroll.transform.localPosition;
            move_force.y = CalcScrollDest(this.scroll_num + 4);
            obj_Scroll.transform.localPosition = move_force;

            mouse_pos += 5;
            swap_mouse_pos += 5;
            this.scrollDir = ScrollDir.Down;

            return;
        }

        // Scrolls up one row only when the cursor moves above the window. With scroll_num 3 and
        // select 2, scroll_num becomes 2 and the target becomes 180.
        if (select > scroll_num - 1) { return; }

        this.scroll_num--;

        mouse_pos--;
        swap_mouse_pos--;
        this.scrollDestPos_Y = this.CalcScrollDest(this.scroll_num);
        this.scrollDir = ScrollDir.Up;
        return;
    }

    //　一瞬でスクロールさせる必要あるとき
    public void Set_Scroll_Force(int cur_pos, bool no_anm)
    {
        // Re-aims the scroll base at the current scroll_num. Two special cases handle a window
        // that starts at row 5 while the cursor is on the last or the first row.
        if (max_card <= 5)
        {
            return;
        }

        Vector3 move_force = obj_Scroll.transform.localPosition;

        if (this.scroll_num == 5 && cur_pos == max_card - 1)
        {
            this.scrollDestPos_Y = CalcScrollDest(5);
            move_force.y = CalcScrollDest(4);
            obj_Scroll.transform.localPosition = move_force;
            scrollDir = ScrollDir.Up;

            return;
        }

        if (this.scroll_num == 5 && cur_pos == 0)
        {
            this.scrollDestPos_Y = CalcScrollDest(0);
            obj_Scroll.transform.localPosition = move_force;
            scrollDir = ScrollDir.Up;
            return;
        }

        // In the general case the direction comes from comparing the current y with the target.
        // With no_anm the base jumps straight to the target. Otherwise it moves halfway and
        // Update_Scroll finishes the trip: from 380 toward 180 it jumps to 280, then steps down 20
        // per call.
        this.scrollDestPos_Y = this.CalcScrollDest(this.scroll_num);

        if (move_force.y > this.scrollDestPos_Y)
        {
            scrollDir = ScrollDir.Up;
        }
        else
        {
            scrollDir = ScrollDir.Down;
        }

        if (no_anm)
        {
            move_force.y = this.scrollDestPos_Y;
        }
        else
        {
            move_force.y = (move_force.y + this.scrollDestPos_Y) * 0.5f;
        }


        obj_Scroll.transform.localPosition = move_force;
    }


    /// <summary>
    /// Moves the base 20 units per call toward scrollDestPos_Y and stops exactly on it. Setting
    /// None at the end lets the mouse handlers accept input again.
    /// </summary>
    void Update_Scroll()
    {
        // スクロール可能な数より試合数が少ないときはスクロールしない
        if (max_card <= 5)
        {
            scrollDir = ScrollDir.None;
            return;
        }

        Vector3 move_force = obj_Scroll.transform.localPosition;

        switch (this.scrollDir)
        {
        case ScrollDir.None:
            //停止.
            break;

        case ScrollDir.Up:
            {
                move_force.y -= SCROLL_SPEED;

                if (move_force.y <= this.scrollDestPos_Y)
                {
                    move_force.y = scrollDestPos_Y;
                    scrollDir = ScrollDir.None;
                }

                obj_Scroll.transform.localPosition = move_force;
            }
            break;

        case ScrollDir.Down:
            {
                move_force.y += SCROLL_SPEED;

                if (move_force.y >= this.scrollDestPos_Y)
                {
                    move_force.y = this.scrollDestPos_Y;
                    scrollDir = ScrollDir.None;
                }

                obj_Scroll.transform.localPosition = move_force;
            }
            break;
        }
    }

    /// <summary>
    /// Bobs the two scroll arrows apart from their resting positions, hides the upper arrow at the
    /// top of the list and the lower one at the bottom. move_time grows by 8 per second and resets
    /// after passing 4, so one bob lasts about half a second.
    /// </summary>
    void ScrollCursor_Shift()
    {
        // スクロール可能な数より試合数が少ないときはスクロールしない
        if (max_card <= 5)
        {
            obj_Cursor[0].SetActive(false);
            obj_Cursor[1].SetActive(false);
            return;
        }

        move_time += Time.deltaTime * 2f * 4.0f;

        Vector3 pos;

        for (int i = 0; i < 2; i++)
        {
            obj_Cursor[i].SetActive(true);

            pos = base_curosrpos[i];

            if (i == 0)
            {
                pos.y += move_time;
            }
            else
            {
                pos.y -= move_time;
            }

            obj_Cursor[i].transform.localPosition = pos;
        }

        if (scroll_num == 0)
        {
            obj_Cursor[0].SetActive(false);
        }

        if (scroll_num == max_card - 5)
        {
            obj_Cursor[1].SetActive(false);
        }

        if (move_time > 4)
        {
            move_time = 0.0f;
        }
    }
    #endregion


    #region カーソルパラメータ取得
    /// <summary>
    ///  カーソルの親御子になる場所を決める
    /// </summary>
    /// <param name="cursor">カーソルの番号</param>
    /// <returns>親の場所(カードの次点)</returns>
    public GameObject Get_Parent_Obj(int cursor,CornerSide side = CornerSide.Unknown)
    {
        // Unknown maps to the slot's Vs child, Blue to Left and Red to Right. The card's transform
        // must have a child with that name.
        string obj_name = string.Empty;
        switch (side)
        {
        case CornerSide.Unknown:
            obj_name = "Vs";
            break;
        case CornerSide.Blue:
            obj_name = "Left";
            break;
        case CornerSide.Red:
            obj_name = "Right";
            break;
        }

        return obj_Card[cursor].transform.Find(obj_name).gameObject;
    }

    /// <summary>
    /// カードの位置を返す
    /// </summary>
    /// <param name="cursor"></param>
    /// <returns></returns>
    public Vector3 Get_Card_Position(int cursor)
    {
        // Returns the position relative to the scroll base, so the current scroll offset is not
        // included.
        return obj_Card[cursor].transform.localPosition;
    }


    public bool Check_EntrySecond()
    {
        // Returns false for Gruesome and S1 rules and true for any other rule.
        bool flg = true;

        switch (GlobalParam.m_BattleRule)
        {
        case MatchType.Gruesome:
            flg = false;
            break;
        case MatchType.S1:
            flg = false;
            break;
        }
        return flg;
    }
    #endregion

    #region EditWrestlerPad

    /// <summary>
    /// 出場登録方法
    /// タッグマッチなら、2人出場。それ以外(シングルやデスマなど)なら1人出場登録.
    /// 一人しかない
    /// </summary>
    /// <returns></returns>
    public int Check_Entry_Num()
    {
        // Returns 1 for SWA, Gruesome and S1 rules and 4 for every other rule.
        int people_num = 4;

        switch (GlobalParam.m_BattleRule)
        {

        case MatchType.SWA: //実質シングル
            people_num = 1;
            break;
        case MatchType.Gruesome:
            people_num = 1;
            break;
        case MatchType.S1:
            people_num = 1;
            break;
        }
        return people_num;
    }

    #endregion

    /// <summary>
    /// ゲームに戻ったときに全ての選手を消す
    /// </summary>
    public void Erase_Wrestler()
    {
        // 出場メンバーを非表示
        for (int i = 0; i < 8; i++)
        {
            // Clears draw slots 0 through 7 in the wrestler draw component.
            script_WrestlerDraw.Erase(i, false);
        }
    }

    /// <summary>
    /// Runs one pass per request. When the flag is set and the delay has run out, the pass runs at
    /// once and leaves a 0.2 second delay for the next request. Any remaining delay counts down
    /// only while a request is pending.
    /// </summary>
    void Update_WrestlerModel()
    {
        if (!flg_Update_WrestlerModel)
        {
            return;
        }

        if (Delay_Update_WrestlerModel > 0)
        {
            Delay_Update_WrestlerModel -= Time.deltaTime;

            if (Delay_Update_WrestlerModel < 0)
            {
                Delay_Update_WrestlerModel = 0;
            }
            return;
        }
        flg_Update_WrestlerModel = false;
        Delay_Update_WrestlerModel = 0.2f;
        GlobalParam.WRESTLER_DATA data;
        bool chenged = false;
        // The pass is skipped entirely when any edit wrestler data exists. Otherwise each of the
        // eight selections whose ID is 10000 or more is cleared, and the next valid,
        // pad-controlled selection in its group moves up into that slot. If slot 1 is cleared and
        // slot 2 holds a controlled wrestler, slot 2 moves into slot 1 and slot 2 becomes empty.
        for (int playerId = 0; playerId < 8; ++playerId)
        {
            if (SaveData.GetInst().editWrestlerData.Count != 0)
            {
                break;
            }
            data = GlobalParam.GetSelectedWrestlerData(playerId);
            if ((int)data.wrestlerID < 10000)
            {
                continue;
            }
            chenged = true;
            GlobalParam.Set_WrestlerData(playerId, MenuPadKind.Invalid, WrestlerID.Invalid, false);

            int slotSize = 4;
            // 6人タッグの場合、次の人まで確認する.
            if (playerId > 3)
            {
                // Slots 0 to 3 are searched up to slot 3, and slots 4 to 7 up to slot 7.
                slotSize = 4 * 2;
            }
            for (int i = playerId; i < slotSize; i++)
            {
                GlobalParam.WRESTLER_DATA wrestlerData = GlobalParam.GetSelectedWrestlerData(i);

                if (wrestlerData.wrestlerID == WrestlerID.Invalid)
                {
                    continue;
                }

                if (wrestlerData.ctrl_no == MenuPadKind.Invalid)
                {
                    continue;
                }

                GlobalParam.Set_WrestlerData(playerId, wrestlerData.ctrl_no, wrestlerData.wrestlerID, false);
                GlobalParam.Set_WrestlerData(i, MenuPadKind.Invalid, WrestlerID.Invalid, false);
                break;
            }
        }
        // After any change, the cursor returns to row 0 and every card is refreshed.
        if (chenged)
        {
            curPos_V = 0;
            UpdateAllCards();
        }
    }

    public void UpdateTitleMatchName()
    {
        // Writes each match's title id to its card. It relies on obj_Card and matchList both
        // holding at least max_card entries.
        for (int idx = 0; idx < this.max_card; idx++)
        {
            var matchData = this.matchBookingData.matchList[idx];
            this.obj_Card[idx].SetTitleMatchName(matchData.title_id);
        }
    }

    // メニュー移動時プレイヤー位置の更新
    private void Set_Cursor_SelectRect()
    {
        // Reparents the active cursor to the target child of the cursor slot and centers it there.
        // ParentHasChanged makes the NGUI widget pick up its new parent. Both uses the whole-slot
        // cursor on Vs, and EachCorner uses the side cursor on Left or Right. Neither changes
        // whether the cursor is shown.
        switch (entrySelectMode)
        {
        case EntrySelectMode.Both:
            var targetObj = Get_Parent_Obj(curPos_V, CornerSide.Unknown);
            this.objCursor_All[0].transform.parent = targetObj.transform;
            this.objCursor_All[0].transform.localPosition = Vector3.zero;
            this.objCursor_All[0].GetComponent<UIWidget>().ParentHasChanged();
            break;

        case EntrySelectMode.EachCorner:
            targetObj = Get_Parent_Obj(curPos_V, curPos_H);
            this.objCursor_Side[0].transform.parent = targetObj.transform;
            this.objCursor_Side[0].transform.localPosition = Vector3.zero;
            this.objCursor_Side[0].GetComponent<UIWidget>().ParentHasChanged();

            break;
        }
    }



    /// <summary>
    /// Order matters here. It scrolls so the cursor row is in view, lights the slots, places the
    /// cursor, then clears the result and the stored selection. Only Both selection shows its
    /// cursor here. The mode becomes DeleteEntry whatever mode SetMode was given.
    /// </summary>
    private void InitMode_EntrySelect(EntrySelectMode md)
    {
        entrySelectMode = md;

        Set_Scroll_Force(curPos_V, false);

        if (md == EntrySelectMode.EachCorner)
        {
            Active_WrestlerSlot_MatchSlot(this.curPos_V, this.curPos_H);
        }
        else
        {
            Active_WrestlerSlot_MatchSlot(curPos_V);
            this.objCursor_All[0].SetActive(true);
        }

        Set_Cursor_SelectRect();

        result = Result.Selecting;
        selectedEntry = -1;
        selectedSide = CornerSide.Unknown;
        mode = Mode.DeleteEntry;
    }
    /// <summary>
    /// Hides all four cursors. It is used both on cancel and by the owner when leaving entry
    /// selection.
    /// </summary>
    public void End_EntrySelect()
    {
        this.objCursor_All[0].SetActive(false);
        this.objCursor_All[1].SetActive(false);
        this.objCursor_Side[0].SetActive(false);
        this.objCursor_Side[1].SetActive(false);
    }

    /// <summary>
    /// Accepts input only while the result is Selecting. After Decided or Cancelled, nothing
    /// happens until the owner reads the result.
    /// </summary>
    public void PadControl_DeleteEntry()
    {
        if (result != Result.Selecting)
        {
            return;
        }

        FP_ProgressData fpProgressData;
        fpProgressData = FP_ProgressData.GetCurrent();
        
        // Left and right both toggle the corner, and only in EachCorner selection outside cross
        // promotion.
        if (entrySelectMode == EntrySelectMode.EachCorner && !fpProgressData.IsCrossPromotion()) 
        {
            // ----- カーソル移動.
            // カード移動: 左右(クロスプロモーション時は不可).
            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft) || GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

                if (curPos_H == CornerSide.Blue)
                {
                    curPos_H = CornerSide.Red;
                }
                else
                {
                    curPos_H = CornerSide.Blue;
                }

                Set_Cursor_SelectRect();
                Active_WrestlerSlot_MatchSlot(this.curPos_V, this.curPos_H);
                return;
            }
        }

        // 上下.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            // Vertical moves here wrap at plate_max rather than max_card. Wrapping up sets
            // scroll_num to plate_max - 5, which is 5 for ten slots.
            this.curPos_V--;
            if (this.curPos_V < 0)
            {
                this.curPos_V = plate_max - 1;
                this.scroll_num = this.curPos_V - 4;
            }

            this.Set_Scroll_Up(this.curPos_V);

            if (fpProgressData.IsCrossPromotion())
            {
                // クロスプロモーション時は有効なエントリーを自動で選択.
                this.curPos_H = this.GetPlayerOrgSide_CrossPromotion(this.curPos_V);
            }

            Set_Cursor_SelectRect();

            if (entrySelectMode == EntrySelectMode.EachCorner)
            {
                Active_WrestlerSlot_MatchSlot(this.curPos_V, this.curPos_H);
            }
            else
            {
                Active_WrestlerSlot_MatchSlot(this.curPos_V);
            }

            return;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            curPos_V++;
            if (this.curPos_V >= plate_max)
            {
                this.curPos_V = 0;
                this.scroll_num = 0;
            }

            this.Set_Scroll_Down(curPos_V);

            if (fpProgressData.IsCrossPromotion())
            {
                // クロスプロモーション時は有効なエントリーを自動で選択.
                this.curPos_H = this.GetPlayerOrgSide_CrossPromotion(this.curPos_V);
            }

            Set_Cursor_SelectRect();

            if (entrySelectMode == EntrySelectMode.EachCorner)
            {
                Active_WrestlerSlot_MatchSlot(this.curPos_V, this.curPos_H);
            }
            else
            {
                Active_WrestlerSlot_MatchSlot(this.curPos_V);
            }
            return;
        }

        // キャンセルが押されたら.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)|| Input.GetMouseButtonDown(1))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);

            End_EntrySelect();

            this.SetResult(Result.Cancelled);

            return;
        }

        // 決定が押されたら.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

            // Both selection cursors are hidden before the chosen slot and corner are stored and
            // the result is set.
            objCursor_All[0].SetActive(false);
            objCursor_Side[0].SetActive(false);
            selectedEntry = curPos_V;
            selectedSide = curPos_H;
            SetResult(Result.Decided);
            return;
        }



        // マウス処理.
        // 変化チェック.
        CornerSide bak_curPos_H = this.curPos_H;
        int bak_curPos_V = this.curPos_V;

        // マウス制御呼び出し.
        if (MouseControl()) {
            // A click has already stored the selection and set Decided inside MouseControl.
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
            SetResult(Result.Decided);
            return;
        }

        // マウスで動かされたかチェック.
        if (this.curPos_H != bak_curPos_H || this.curPos_V != bak_curPos_V) {
            this.Set_Cursor_SelectRect();

            if (entrySelectMode == EntrySelectMode.EachCorner) {
                Active_WrestlerSlot_MatchSlot(this.curPos_V, this.curPos_H);
            }
            else {
                Active_WrestlerSlot_MatchSlot(this.curPos_V);
            }
        }
    }
    #region スタイル選択の制御
    /// <summary>
    /// Handles style selection with vertical moves only, wrapping at max_card. _hitStyle follows
    /// the cursor row so that UpdateListBox edits that match. Confirm stores curPos_H, which the
    /// mouse style branch sets to Blue.
    /// </summary>
    private void PadControl_StyleSelect()
    {
        if (result != Result.Selecting)
        {
            return;
        }

        FP_ProgressData fpProgressData;
        fpProgressData = FP_ProgressData.GetCurrent();

        // カーソル移動.
        // 上下.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            this.curPos_V--;
            if (this.curPos_V < 0)
            {
                this.curPos_V = max_card - 1;

                this.scroll_num = this.curPos_V - 4;
            }
            _hitStyle = curPos_V;
            this.Set_Scroll_Up(this.curPos_V);
            this.UpdateMatchCardImage(curPos_V, CornerSide.Unknown, _styleMode);
            Set_Cursor_SelectRect();
            return;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            this.curPos_V++;

            if (this.curPos_V >= max_card)
            {
                this.curPos_V = 0;
                this.scroll_num = 0;
            }
            _hitStyle = curPos_V;

            this.Set_Scroll_Down(this.curPos_V);
            this.UpdateMatchCardImage(curPos_V, CornerSide.Unknown, _styleMode);
            Set_Cursor_SelectRect();
            return;
        }

        // キャンセルが押されたら.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonDown(1))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);

            this.SetResult(Result.Cancelled);
            return;
        }
        // 決定が押されたら.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

            selectedEntry = curPos_V;
            selectedSide = curPos_H;

            SetResult(Result.Decided);
            return;
        }

        // マウス処理.
        // 変化チェック.
        CornerSide bak_curPos_H = this.curPos_H;
        int bak_curPos_V = this.curPos_V;

        // マウス制御呼び出し.
        if (MouseControl())
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
            return;
        }
    }
    #endregion

    #region シャッフル時の制御

    /// <summary>
    /// Clears both picks to -1 and Unknown, shows only the first-pick cursor on the current slot,
    /// and sets the mode and result directly.
    /// </summary>
    void InitMode_SwapEntry()
    {
        swapSeq = SwapSeq.Select1;

        swapEntry[0].cardIdx = -1;
        swapEntry[0].corner = CornerSide.Unknown;
        swapEntry[1].cardIdx = -1;
        swapEntry[1].corner = CornerSide.Unknown;

        objCursor_All[0].SetActive(false);
        objCursor_All[1].SetActive(false);
        objCursor_Side[0].SetActive(true);
        objCursor_Side[1].SetActive(false);
        UpdateSwapCursor();

        mode = Mode.SwapEntry;
        SetResult(Result.Selecting);
    }
    /// <summary>
    /// Hides the swap arrow and all four cursors. Cancelling from the first pick calls it.
    /// </summary>
    public void End_SwapEntry()
    {
        Cursor_Arrow.inst.DispOff();
        this.objCursor_All[0].SetActive(false);
        this.objCursor_All[1].SetActive(false);
        this.objCursor_Side[0].SetActive(false);
        this.objCursor_Side[1].SetActive(false);
    }
    /// <summary>
    /// In Select1 it moves the first-pick cursor and hides the arrow. In Select2 it moves the
    /// second-pick cursor and draws the arrow from the first pick to the cursor. Both steps relight
    /// only the corner under the cursor.
    /// </summary>
    void UpdateSwapCursor()
    {
        switch (swapSeq)
        {
        case SwapSeq.Select1:
            {
                GameObject targetObj = Get_Parent_Obj(curPos_V, curPos_H);
                objCursor_Side[0].transform.parent = targetObj.transform;
                objCursor_Side[0].transform.localPosition = Vector3.zero;
                // Scale合わせるために追加
                objCursor_Side[0].GetComponent<UIWidget>().ParentHasChanged();
                Active_WrestlerSlot_MatchSlot(this.curPos_V, this.curPos_H);
                Cursor_Arrow.inst.DispOff();
            }
            break;
        case SwapSeq.Select2:
            {
                GameObject targetObj = Get_Parent_Obj(curPos_V, curPos_H);
                objCursor_Side[1].transform.parent = targetObj.transform;
                objCursor_Side[1].transform.localPosition = Vector3.zero;
                // Scale合わせるために追加
                objCursor_Side[1].GetComponent<UIWidget>().ParentHasChanged();
                Active_WrestlerSlot_MatchSlot(this.curPos_V, this.curPos_H);
                Cursor_Arrow.inst.Disp(swapEntry[0].cardIdx, curPos_V, swapEntry[0].corner, curPos_H);
            }
            break;
        }
    }

    /// <summary>
    /// The first confirm stores the cursor as pick one and moves to Select2 with both side cursors
    /// shown. The second confirm stores pick two and sets Decided, and the owner then reads both
    /// picks through GetResult_Swap.
    /// </summary>
    public void SwapEntrySelected()
    {
        // 決定が押されたら.
        switch (this.swapSeq)
        {
        case SwapSeq.Select1:
            {
                swapEntry[0].cardIdx = curPos_V;
                swapEntry[0].corner = curPos_H;
                this.objCursor_All[0].SetActive(false);
                this.objCursor_Side[0].SetActive(true);
                this.objCursor_Side[1].SetActive(true);
                swapSeq = (SwapSeq)((int)swapSeq + 1);
                this.UpdateSwapCursor();
            }
            break;
        case SwapSeq.Select2:
            {
                swapEntry[1].cardIdx = curPos_V;
                swapEntry[1].corner = curPos_H;
                SetResult(Result.Decided);
            }
            break;
        }
    }

    /// <summary>
    /// Holds the two swap ends, read through GetResult_Swap.
    /// </summary>
    private SwapEntry[] swapEntry = new SwapEntry[2];

    /// <summary>
    /// One input per call, in this order: left/right (outside cross promotion), up, down, cancel,
    /// confirm, then the mouse. Every branch keeps the cursor off the first pick while choosing the
    /// second.
    /// </summary>
    public void PadControl_Swap()
    {
        FP_ProgressData fpProgressData;
        fpProgressData = FP_ProgressData.GetCurrent();
        
        if (!fpProgressData.IsCrossPromotion()) 
        {
            // ----- カーソル移動.
            // カード移動: 左右(クロスプロモーション時は不可).
            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft) || GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
            {
                CornerSide cur_Pos_H;
                if (this.curPos_H == CornerSide.Blue)
                {
                    cur_Pos_H = CornerSide.Red;
                }
                else
                {
                    cur_Pos_H = CornerSide.Blue;
                }

                // Refuses a horizontal move that would land on the first pick. No sound plays and
                // the cursor stays put.
                if (this.swapSeq == SwapSeq.Select2 && this.curPos_V == this.swapEntry[0].cardIdx && cur_Pos_H == this.swapEntry[0].corner)
                {
                    return;
                }

                this.curPos_H = cur_Pos_H;
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                this.UpdateSwapCursor();
                return;
            }
        }

        // 上下.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            // Wraps at plate_max. If the new row and corner equal the first pick, the cursor steps
            // once more: with the first pick on slot 3 Blue, pressing up from slot 4 Blue lands on
            // slot 2.
            this.curPos_V--;
            if (this.curPos_V < 0)
            {
                this.curPos_V = plate_max - 1;
                this.scroll_num = this.curPos_V - 4;
            }

            this.Set_Scroll_Up(this.curPos_V);

            // 二対戦目のスロットの場合はもう一度上にスライド.
            if (this.swapSeq == SwapSeq.Select2 && this.curPos_V == this.swapEntry[0].cardIdx &&
                this.curPos_H == this.swapEntry[0].corner) {
                this.curPos_V--;
                if (this.curPos_V < 0) {
                    this.curPos_V = plate_max - 1;
                    this.scroll_num = this.curPos_V - 4;
                }

                this.Set_Scroll_Up(this.curPos_V);
            }

            if (fpProgressData.IsCrossPromotion()) {
                // クロスプロモーション時は有効なエントリーを自動で選択.
                this.curPos_H = this.GetPlayerOrgSide_CrossPromotion(this.curPos_V);
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            this.UpdateSwapCursor();

            return;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
            // Same as moving up, but downward. Wrapping to row 0 also resets scroll_num to 0, and
            // the cursor steps once more past the first pick.
            this.curPos_V++;

            if (this.curPos_V >= plate_max)  {
                this.curPos_V = 0;
                this.scroll_num = 0;
            }

            this.Set_Scroll_Down(this.curPos_V);

            // 二対戦目のスロットの場合はもう一度スライド.
            if (this.swapSeq == SwapSeq.Select2 && this.curPos_V == this.swapEntry[0].cardIdx &&
                this.curPos_H == this.swapEntry[0].corner) {
                this.curPos_V++;
                if (this.curPos_V >= plate_max) {
                    this.curPos_V = 0;
                    this.scroll_num = 0;
                }

                this.Set_Scroll_Down(this.curPos_V);
            }

            if (fpProgressData.IsCrossPromotion())
            {
                // クロスプロモーション時は有効なエントリーを自動で選択.
                this.curPos_H = this.GetPlayerOrgSide_CrossPromotion(this.curPos_V);
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            this.UpdateSwapCursor();

            return;
        }

        // キャンセルが押されたら.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonDown(1)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);

            // Cancel in Select1 ends the swap with Cancelled. In Select2 it goes back to Select1,
            // returns the cursor to the first pick and clears that pick.
            if (this.swapSeq == SwapSeq.Select1) {
                this.SetResult(Result.Cancelled);
                this.End_SwapEntry();
            }
            else {
                Cursor_Arrow.inst.DispOff();
                this.swapSeq = SwapSeq.Select1;
                this.objCursor_All[0].SetActive(false);
                this.objCursor_Side[0].SetActive(true);
                this.objCursor_Side[1].SetActive(false);
                this.curPos_V = this.swapEntry[0].cardIdx;
                this.curPos_H = this.swapEntry[0].corner;
                this.swapEntry[0].cardIdx = -1;
                this.swapEntry[0].corner = CornerSide.Unknown;
                this.UpdateSwapCursor();
            }

            return;
        }

        // 決定が押されたら.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
            this.SwapEntrySelected();
            return;
        }


        // マウス処理.
        // マウス制御呼び出し.
        if (MouseControl_Swap()) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
            this.SwapEntrySelected();
            return;
        }
    }

    #endregion

    /// <summary>
    /// Forces whole-slot selection, so the cursor sits on the slot's Vs child, and shows that
    /// cursor.
    /// </summary>
    public void InitMode_StyleSelect()
    {
        entrySelectMode = EntrySelectMode.Both;
        Set_Cursor_SelectRect();
        objCursor_All[0].SetActive(true);
    }
    public void End_StyleSelect()
    {
        objCursor_All[0].SetActive(false);
    }

    /// <summary>
    /// Returns true while the list box is still open. Once it has closed, it applies the chosen
    /// style to the match at _hitStyle unless the box was cancelled, destroys the box and returns
    /// false. It also returns false when there is no box.
    /// </summary>
    private bool UpdateListBox()
    {
        if (_listBox == null)
        {
            return false;
        }

        if (_listBox.flg_Active)
        {
            return true;
        }

        int value = _listBox.result;

        if (!_listBox.flg_Cancel)
        {
            var setting = FP_MatchMenuScene_Normal.inst.matchBookingData.matchList[this._hitStyle].matchSetting;

            int language = (int)SaveData.GetLanguage();
            // The list box result is turned into an index into the selectable match styles, and
            // that entry's val becomes the new match style.
            var selectableDatas = Dialog_BattleConfig_Param.GetButtonList(MatchConfigOptionKind.MATCH_STYLE);
            int idx = Dialog_BattleConfig_Param.GetButtonListIdx(MatchConfigOptionKind.MATCH_STYLE, value);
            
            setting.matchStyle = (FP_MatchStyle)selectableDatas[idx].val;
            this.obj_Card[this._hitStyle].SetMatchCustomClass(setting);
        }

        GameObject.Destroy(_listBox.gameObject);
        _listBox = null;

        return false;
    }
    #region mode制御
    /// <summary>
    /// The owner can also use this, for example to push the result back to Selecting.
    /// </summary>
    public void SetResult(Result res)
    {
        result = res;
    }
    /// <summary>
    /// Reads and clears the result. A second call right after returns Selecting, while entry and
    /// side still report the last stored selection.
    /// </summary>
    public Result GetResult(out int entry, out CornerSide side)
    {
        Result rc = result;
        entry = selectedEntry;
        side = selectedSide;
        result = Result.Selecting;
        return rc;
    }
    /// <summary>
    /// swap_info must hold at least two elements. Both are overwritten with the stored picks before
    /// the result is read and cleared.
    /// </summary>
    public Result GetResult_Swap(SwapEntry[] swap_info)
    {
        swap_info[0].Set(swapEntry[0]);
        swap_info[1].Set(swapEntry[1]);
        Result rc = result;
        result = Result.Selecting;
        return rc;
    }

    /// <summary>
    /// Stores the mode and style flag before running that mode's setup. DeleteEntry and SwapEntry
    /// setup set the mode themselves, and sel_mode matters only for DeleteEntry.
    /// </summary>
    public void SetMode(Mode md, EntrySelectMode sel_mode = EntrySelectMode.EachCorner, bool styleMode = false)
    {
        mode = md;
        _styleMode = styleMode;
        switch (mode)
        {
        case Mode.CardSelect:
            // Booking shows the confirm text once booking has ended and the booking text
            // otherwise. Other menus choose by whether every match is finished.
            if (menuType == FP_MatchMenuType.Booking) { 
                if (this._alreadyEnd)
                {
                    ScrollText.inst.SetText(FP_StringData.MatchMenu_GuideText_EntrySelect_BookConfirm[this.language]);
                }
                else
                {
                    ScrollText.inst.SetText(FP_StringData.MatchMenu_GuideText_EntrySelect_Booking[this.language]);
                }
            }
            else {
                var progress = FP_ProgressData.GetCurrent();
                if (progress.myMatchBookingData.IsAllMatchesFinished()) {
                    ScrollText.inst.SetText(FP_StringData.MatchMenu_GuideText_EntrySelect_AllMatchFinished[this.language]);
                }
                else {
                    ScrollText.inst.SetText(FP_StringData.MatchMenu_GuideText_EntrySelect_NormalMatch[this.language]);
                }
            }
            break;

        case Mode.DeleteEntry:
            InitMode_EntrySelect(sel_mode);
            break;

        case Mode.SwapEntry:
            InitMode_SwapEntry();
            break;

        case Mode.StyleSelect:
            InitMode_StyleSelect();
            _hitStyle = curPos_V;
            // The index guard skips matches that have no card, since matchList may hold more
            // entries than max_card.
            for(int index = 0; index< FP_MatchMenuScene_Normal.inst.matchBookingData.matchList.Count; index++)
            {
                var setting = FP_MatchMenuScene_Normal.inst.matchBookingData.matchList[index].matchSetting;
                if(index < obj_Card.Length)
                {
                    obj_Card[index].SetMatchCustomClass(setting);
                }
            }
            this.UpdateMatchCardImage(curPos_V, CornerSide.Unknown, true);
            break;

        case Mode.StyleSet:
            InitMode_StyleSelect();
            break;

        // Refreshes which cards are shown and lights the cursor row without a corner.
        case Mode.Idle:
            UpdateDispCard();
            UpdateMatchCardImage(curPos_V, CornerSide.Unknown);
            break;
        }
    }
    #endregion

    /// <summary>
    /// Scans from the last match backward to find how many cards to show. A match with both corners
    /// filled shows one row past it, and a match with only one corner filled shows up to itself,
    /// with a cap of 10. If the highest filled match is slot 3 with both corners, top is 5 and
    /// cards 0 to 4 are shown. Cards at or past top keep their current active state.
    /// </summary>
    public void UpdateDispCard()
    {
        int top = 1;
        int order = 0;
        for (int i = matchBookingData.matchList.Count - 1; i >= 0; --i)
        {
            // コーナー.
            FP_MatchData md = matchBookingData.matchList[i];
            bool blueside = false;
            bool redside = false;
            for (int corner = 0; corner < 2; ++corner)
            {
                for (int entryIndex = 0; entryIndex < 4; ++entryIndex)
                {
                    if (md.corner[corner, entryIndex].wrestlerID != WrestlerID.Invalid)
                    {
                        if (corner == (int)CornerSide.Blue)
                        {
                            blueside = true;
                        }
                        else
                        {
                            redside = true;
                        }
                        break;
                    }
                }
            }


            if (blueside && redside)
            {
                order++;
                if (top == 1)
                {
                    top = i + 1 + 1;
                }
            }
            else if (blueside || redside)
            {
                if (top == 1)
                {
                    top = i + 1;
                }
            }

        }
        if (top > 10)
        {
            top = 10;
        }
        for (int i = 0; i < obj_Card.Length; ++i)
        {
            if (i < top)
            {
                this.obj_Card[i].gameObject.SetActive(true);
            }
            else
            {
                continue;

            }
        }
    }


    #region Update
    /// <summary>
    /// Per call it runs the wrestler model pass, the scroll animation and the arrow bobbing first,
    /// then the handler for the current mode. In CardSelect, pad input is read only when the mouse
    /// did not make a selection.
    /// </summary>
    public void UpdateMenu()
    {
        Update_WrestlerModel();
        Update_Scroll();
        ScrollCursor_Shift();

        switch (mode)
        {
        case Mode.CardSelect:
            if (!MouseControl())
            {
                PadControl();
            }
            break;

        case Mode.DeleteEntry:
            PadControl_DeleteEntry();
            break;

        case Mode.StyleSelect:
            PadControl_StyleSelect();
            break;

        case Mode.SwapEntry:
            PadControl_Swap();
            break;
        case Mode.StyleSet:
            // When the list box is closed or absent, it returns to StyleSelect with style mode on.
            // That also reapplies every match's settings to the cards.
            if (!UpdateListBox())
            {
                //終わったら戻る
                SetMode(Mode.StyleSelect, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner, true);
            }
            break;
        case Mode.Idle:
            break;
        }
    }
    #endregion
}
