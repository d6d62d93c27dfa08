/*
 * Runs the management main menu scene as a state machine. Awake charges this month's venue,
 * advertising and referee costs as MP events and fills the date, asset and expense labels. The
 * Start coroutine keeps the component disabled while it loads prefabs one after another. It then
 * builds the buttons and save window, initializes the sub-menus and shows the panel chosen by the
 * static initialMenuKind, possibly queuing a start or tutorial event. Update then dispatches on
 * seq: Exec reads pad and mouse input, and the dialog states poll their dialog until it closes.
 * Advancing the month queues end-of-month events and fades out before the next scene is loaded.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// The static inst holds the most recently awoken instance, and public members such as Show,
/// ChangeBG, Update_ScrollText, Set_Title and Delet_OrgNgui are reached through it; Update's
/// WaitFadeOut branch itself calls inst.Delet_OrgNgui.
/// </summary>
public class FP_MainMenu : MonoBehaviour
{
    // メニュー画面の状態で選ぶ項目
    private enum MenuItem
    {
        /// <summary>
        /// The declared order doubles as array index and screen order: value i is Obj_Button[i],
        /// label column i and main guide column i, placed at y = 180 - 40 * i, so NextMonth sits at
        /// 180 and Exit (6) at -60.
        /// </summary>
        NextMonth,
        Match,
        Manage,
        Talent,
        Records,
        Save,
        Exit,
        /// <summary>
        /// Count of real items (7); button creation and the button loops stop here, while keyboard
        /// wrapping treats Exit rather than Num - 1 as the last item, which today is the same
        /// value.
        /// </summary>
        Num,

        Unknown = -1,
    }

    // フェーズ
    private enum Seq
    {
        /// <summary>
        /// Exec is the enum's zero value, so seq starts there without an explicit assignment until
        /// Start picks Event for a pending message.
        /// </summary>
        Exec,                   // キー入力待ち
        OKProceed,              // 確認ダイアログ（今月の興行を再確認する）
        ConfirmQuit,            // 確認ダイアログ（ゲームを終了して良いですか）
        ConfirmProceed,         // 確認ダイアログ（月進行　来月へ進める）
        EventFadeOut,           // イベントダイアログ準備
        EventFadeIn,
        Event,                  // イベント表示
        SaveMenu,               // セーブメニュー処理
        Saving,                 // セーブ中
        WaitFadeOut,            // フェードアウト
        End,                    // 終了
    }

    //月進行メニューの際の状態
    private enum eNextMonthState {
        /// <summary>
        /// These values are used as the column index into MainMenu_ConfirmAdvance, so their order
        /// must match the entries of that table.
        /// </summary>
        defaultMatch,       //興行プロモーションにて興行が決まっている。
        notMatch,           //全く試合のカード割りが決まっていない。
        opposingMatch,      //対プロモーション戦の構成がある。
        breakMatch,          //場外乱闘を構成
        notMatchVacation,    //興行プロモーションにて興行が決まっておらず、ヴァケーション中である。
    }

    // 次に遷移するシーン
    private enum NextScene
    {
        /// <summary>
        /// Chosen before entering WaitFadeOut: MainMenu leads to Scene_FP_TopMenu (the quit path),
        /// Match to Scene_OM_Match_Title and CPU to Scene_OrganizationManagement_CpuLogic.
        /// </summary>
        MainMenu,
        Match,
        CPU,
    }

    // シーンメニューの分類
    public enum MainMenuKind
    {
        /// <summary>
        /// Selects which guide text table Update_ScrollText reads and which panel Start shows
        /// first.
        /// </summary>
        Main,
        Event,
        Manage,
        Talent,
        Stable,
        Records,
    }

    public static FP_MainMenu inst;
    /// <summary>
    /// Being static, this value outlives the scene; Start reads it to choose the visible panel, and
    /// CheckDialog_ConfirmProceed sets it back to Main after the month dialog closes, whatever the
    /// answer.
    /// </summary>
    static public MainMenuKind initialMenuKind = MainMenuKind.Main; //初期状態のメニューサブ設定変数 (Static)

    private Seq seq;
    /// <summary>
    /// Used as the first index of every text table here; the two-entry label arrays in Awake
    /// require it to be 0 or 1.
    /// </summary>
    private int language;

    //メインメニューのヘッダー表示部分（FIRE PROMOTERなど）
    private static readonly string[] MenuTitleTexName = new string[]
    {
        // [Redmine No.675]
        // テクスチャリソース切替（タイトル部分）
        "Title_01",     // FirePromoter
        "Title_02",     // BookEvent
        "Title_03",     // MatchMake
        "Title_04",     // Manage
        "Title_05",     // Talent
        "Title_06",     // RecordsAndHelp
        "Title_07",     // TodaysMatch
        "Title_08",     // Event
    };
    /// <summary>
    /// Each value indexes MenuTitleTexName in Set_Title, so both lists must keep the same order and
    /// the same eight entries.
    /// </summary>
    public enum MenuTitleTex
    {
        FirePromoter,
        BookEvent,
        MatchMake,
        Manage,
        Talent,
        RecordsAndHelp,
        TodaysMatch,
        Event,
    }

    /// <summary>
    /// 面白倶楽部説明用オブジェクト
    /// </summary>
    [SerializeField] private Guide _guide = null;

    /// <summary>
    /// Created by InitMenuButtons with one entry per MenuItem below Num; it stays null until Start
    /// has loaded the button prefab.
    /// </summary>
    private UnityEngine.GameObject[] Obj_Button;
    // メインボタンのプレハブ.
    public UnityEngine.GameObject prefab_MenuButton;
    // 確認ダイアログのプレハブ.
    public UnityEngine.GameObject prefab_ConfirmDialog;
    /// <summary>
    /// Like every public prefab field here, this one is overwritten in Start by a
    /// Resources.LoadAsync result, so a value assigned in the Inspector does not survive.
    /// </summary>
    public UnityEngine.GameObject prefab_OKDialog;
    public GameObject prefab_EventDialog;
    public GameObject prefab_EventSelect;
    /// <summary>
    /// Loaded in Start and consumed by InitSaveWindow, which creates the save list and the save
    /// info panel from these two prefabs.
    /// </summary>
    private GameObject prefab_SaveWindow;
    private GameObject prefab_SaveDataInfoWindow;

    // 各スクリーンに飛ぶプレハブ.
    public GameObject prefab_Facility;
    public GameObject prefab_Goods;
    public GameObject prefab_Broadcast;

    public GameObject prefab_Scout;
    public GameObject prefab_WrestlerSelect;
    public GameObject prefab_WrestlerSelect_FP;
    public GameObject prefab_TrainingExpedition;
    public GameObject prefab_OrgSelect;
    public GameObject prefab_TitleList;
    public GameObject prefab_BeltDetails;
    public GameObject prefab_Ranking;

    // 助言の画面.
    public GameObject prefab_Advice;

    // Added for TeamSetting Dialog
    public GameObject prefab_TeamSetting;
    // Added for TeamInfo Dialog
    public GameObject prefab_TeamInfo;

    private GameObject obj_ui;
    private GameObject obj_MP;
    private GameObject obj_Expenses;
    /// <summary>
    /// Only SetCursor and the keyboard handler change this; UpdateButton lights the matching button
    /// and switches all others off.
    /// </summary>
    private MenuItem Active_Cursor;
    /// <summary>
    /// Read by UpdateEventDialog when an event dialog closes: true leads to a fade and scene
    /// change, false returns to Exec.
    /// </summary>
    public bool flg_next;
    private GameObject obj_title;
    /// <summary>
    /// Found and hidden in Awake.
    /// </summary>
    public GameObject obj_BackGround;
 
    // 所属一式を受け取るやーつ
    private Ngui_Lib org_ngui;

    /// <summary>
    /// Created once in InitSaveWindow and then only shown or hidden, so its callbacks stay
    /// registered for the life of the menu.
    /// </summary>
    private FPM_SaveFileManage m_SaveWindow;

    /// <summary>
    /// OpenSaveWindow returns without opening while this is below 1; it is zeroed when the save
    /// window is created or closed and incremented at the end of every Update, so at least one
    /// Update must finish in between.
    /// </summary>
    private int m_SaveWait;

    /// <summary>
    /// Shared by the month-advance and quit confirmations; only one exists at a time because seq
    /// waits on it until it is destroyed.
    /// </summary>
    private Dialog_Select dialog_Confirm;   // 月進行確認ダイアログ
    private Dialog_OK dialogOK;             // OKダイアログ

    private NextScene nextScene;            // どこに行くか

    // 背景の画像
    private Texture bgTex;
    /// <summary>
    /// The UITexture that ChangeBG fills; bgTex keeps the loaded texture so it can be unloaded
    /// before the next background replaces it.
    /// </summary>
    private UITexture objBG;

    /// <summary>
    /// Makes the next Keybord_Input call return at once and clear the flag, discarding one frame of
    /// menu input after the save window is cancelled.
    /// </summary>
    private bool ignoreInput;

    /// <summary>
    /// Seconds accumulated in EventFadeOut once the screen is fully faded out; the event dialog is
    /// revealed when it reaches 0.5.
    /// </summary>
    private float _delay;

    /// <summary>
    /// Runs before Start, so the inst, language, org_ngui and UI references set here are ready when
    /// Start builds the menu.
    /// </summary>
    private void Awake()
    {
        inst = this;
        language = (int)SaveData.GetLanguage();

        FP_ProgressData pd = FP_ProgressData.GetCurrent();

        // [Redmine #443]
        #region Obj1
        org_ngui = GameObject.Find("Scene_Manager").AddComponent<Ngui_Lib>();
        // Set_Title swaps textures through this instance, so this initialisation must precede any
        // call to Show(true).
        org_ngui.init("Interface/OrganizationManagement/parts/MOR_Texture");
        #endregion
        OrganizationManagement_Ranking.MakeRankingData(null);

        obj_title = GameObject.Find("UI_Root/UI_Camera/Title");

        obj_ui = GameObject.Find("UI");

        #region Obj2
        int venueMp = 0;
        int advertiseMp = 0;
        int refereeMp = 0;

        // 開催する興行で使用する会場、広告、レフェリーのコストを計算する
        MatchBookingData matchBookingData = pd.myMatchBookingData;
        // Costs are charged only when at least one match is booked; the count check also guards
        // the matchList[0] access that supplies the referee.
        if (matchBookingData.matchList.Count > 0)
        {
            // In a cross-promotion each cost is halved with integer division, which truncates: a
            // venue cost of 1001 becomes 500.
            if (!pd.IsCrossPromotion())
            {
                venueMp = FP_VenueDataMan.GetCost(matchBookingData.venue, matchBookingData.venueScale);
                advertiseMp = FP_AdvertiseDataMan.GetCost(matchBookingData.venue, matchBookingData.advertise);
                refereeMp = FP_RefereeData.GetRefereeParam(matchBookingData.matchList[0].matchSetting.RefereeID)._price;
            }
            else
            {
                // [Redmine #655] 対主催戦の場合は、コストは半分.
                venueMp = FP_VenueDataMan.GetCost(matchBookingData.venue, matchBookingData.venueScale) / 2;
                advertiseMp = FP_AdvertiseDataMan.GetCost(matchBookingData.venue, matchBookingData.advertise) / 2;
                refereeMp = FP_RefereeData.GetRefereeParam(matchBookingData.matchList[0].matchSetting.RefereeID)._price / 2;
            }

            // Each cost is passed negated as spending for the current month.
            pd.AddMpEvent((int)FP_MpEvent.VenueBooking, -venueMp, pd.date.month);
            pd.AddMpEvent((int)FP_MpEvent.Advertise, -advertiseMp, pd.date.month);
            pd.AddMpEvent((int)FP_MpEvent.RefereeBooking, -refereeMp, pd.date.month);
        }
        else
        {
            // When nothing is booked, zero entries are still recorded for each of the three cost
            // kinds.
            pd.AddMpEvent((int)FP_MpEvent.VenueBooking, 0, pd.date.month);
            pd.AddMpEvent((int)FP_MpEvent.Advertise, 0, pd.date.month);
            pd.AddMpEvent((int)FP_MpEvent.RefereeBooking, 0, pd.date.month);
        }

        // 年・月表示
        GameObject obj = GameObject.Find("UI/Data/Year");
        Ngui_Lib.setText(obj, FP_StringData.GetString_Year(pd.date.year));
        obj = GameObject.Find("UI/Data/Month");
        Ngui_Lib.setText(obj, FP_StringData.GetString_Month(pd.date.month));

        // MP表示
        obj_MP = GameObject.Find("UI/Data/Label");
        // The organization's MP is formatted here once; Update keeps it current through
        // UpdateMpMainMenu every frame.
        Ngui_Lib.setText(obj_MP, FP_StringData.GetMoneyString(pd.Get_playerOrganization().mp, true));
        // MP月間経費表示
        obj_Expenses = GameObject.Find("UI/Data/Expenses_MP");
        // The month's sum is multiplied by -1 before formatting, so a total of -300 is shown as
        // 300.
        Ngui_Lib.setText(obj_Expenses, FP_StringData.GetMoneyString(-1 * pd.GetSubMpEventSum(pd.date.month), true));

        // 文字
        string[] mainMenu_Label_MP = new string[] { "資産", "Assets" };
        obj = GameObject.Find("UI/Data/MP");
        // language picks one entry of this two-element array, so any value other than 0 or 1 would
        // throw here.
        Ngui_Lib.setText(obj, mainMenu_Label_MP[language]);
        // 文字
        string[] mainMenu_Label_Expenses = new string[] { "経費", "Expenses" };
        obj = GameObject.Find("UI/Data/Expenses");
        Ngui_Lib.setText(obj, mainMenu_Label_Expenses[language]);

        // 背景
        obj = GameObject.Find("UI_Root/UI_Camera/Bg");
        objBG = obj.GetComponent<UITexture>();


        // ダイアログ用のUI
        obj_BackGround = GameObject.Find("UI_Root_Dialog/UI_DialogCamera/Obj_BackGround");
        // The dialog backdrop starts hidden.
        obj_BackGround.SetActive(false);

        #endregion
    }

    /// <summary>
    /// The component is disabled first so Update and its input handling stay off while the prefabs
    /// load. Each load is polled once per frame before the next one starts, and enabled is set back
    /// to true only at the very end.
    /// </summary>
    private IEnumerator Start()
    {
        enabled = false;

        ResourceRequest req;

        // Yielding 0 waits one frame; the loop ends when Unity reports the request done, and
        // req.asset then holds the loaded prefab.
        req = Resources.LoadAsync<GameObject>("Interface/Prefab/Button_Select");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_MenuButton = (GameObject)req.asset;

        req = Resources.LoadAsync<GameObject>("Interface/Prefab/Dialog_Select");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_ConfirmDialog = (GameObject)req.asset;

        req = Resources.LoadAsync<GameObject>("Interface/Prefab/Dialog_OK");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_OKDialog = (GameObject)req.asset;

        req = Resources.LoadAsync("Interface/OrganizationManagement/prefab/Dialog_Event", typeof(GameObject));
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_EventDialog = (GameObject)req.asset;

        req = Resources.LoadAsync("Interface/OrganizationManagement/prefab/Dialog_EventSelect", typeof(GameObject));
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_EventSelect = (GameObject)req.asset;

        req = Resources.LoadAsync("Interface/FPM_save/prefab/FPM_save", typeof(GameObject));
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_SaveWindow = (GameObject)req.asset;


        req = Resources.LoadAsync("Interface/OrganizationManagement/prefab/OrgInfo", typeof(GameObject));
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_SaveDataInfoWindow = (GameObject)req.asset;

        // ファシリティ
        req = Resources.LoadAsync<GameObject>("Interface/FPM_SBK/prefab/FPM_SBK_matome");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_Facility = (GameObject)req.asset;

        // グッズ
        req = Resources.LoadAsync<GameObject>("Interface/FPM_goods/FPM_goods");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_Goods = (GameObject)req.asset;

        // 放送.
        req = Resources.LoadAsync<GameObject>("Interface/OrganizationManagement/Prefab/Dialog_OrgBroadcaster");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_Broadcast = (GameObject)req.asset;

        // [Redmine #48 スカウトシステム]
        // スカウトダイアログ.
        req = Resources.LoadAsync<GameObject>("Interface/FPM_scout/prefab/Dialog_OrgScout_new");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_Scout = (GameObject)req.asset;

        // [Redmine #96] #97 選手一覧
        // 選手一覧ダイアログ.
        req = Resources.LoadAsync<GameObject>("Interface/OrganizationManagement/Prefab/Dialog_OrgWrestlerSelect");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_WrestlerSelect_FP = (GameObject)req.asset;
        req = Resources.LoadAsync<GameObject>("Interface/Prefab/Dialog_WrestlerSelect");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_WrestlerSelect = (GameObject)req.asset;

        // [Redmine #56 #97]
        // 選手育成ダイアログ.
        req = Resources.LoadAsync<GameObject>("Interface/OrganizationManagement/Prefab/Dialog_OrgWarriorTraining");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_TrainingExpedition = (GameObject)req.asset;
        
        // [Redmine #57 #97]
        // 対抗戦ダイアログ.
        req = Resources.LoadAsync<GameObject>("Interface/OrganizationManagement/Prefab/Dialog_OrgCooperation");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_OrgSelect = (GameObject)req.asset;

        // [Redmine #67 #97]
        // タイトル一覧ダイアログ.
        req = Resources.LoadAsync<GameObject>("Interface/Prefab/prefab_BeltList");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_TitleList = (GameObject)req.asset;

        // [Redmine #97]
        // タイトル詳細ダイアログ.
        req = Resources.LoadAsync<GameObject>("Interface/Prefab/Dialog_BeltDetails");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_BeltDetails = (GameObject)req.asset;

        // [Redmine #97]
        // ランキングダイアログ.
        req = Resources.LoadAsync<GameObject>("Interface/FPM_RANK/prefab/FPM_RANK_detailAll");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_Ranking = (GameObject)req.asset;

        // 助言.
        req = Resources.LoadAsync<GameObject>("Interface/OrganizationManagement/Prefab/Dialog_OrgAdvice");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_Advice = (GameObject)req.asset;

        // Added for TeamSetting Dialog
        req = Resources.LoadAsync<GameObject>("Interface/Prefab/Dialog_TeamSetting");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_TeamSetting = (GameObject)req.asset;

        // Added for TeamInfo Dialog
        req = Resources.LoadAsync<GameObject>("Interface/Prefab/Dialog_TeamInformation");
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_TeamInfo = (GameObject)req.asset;


        FP_ProgressData pd = FP_ProgressData.GetCurrent();

        // Both calls instantiate prefabs loaded above, so they must stay after the loads.
        InitMenuButtons();
        InitSaveWindow();

        // 各サブメニュー初期化
        FP_MainMenu_Event.inst.Init();
        FP_MainMenu_Manage.inst.Init();
        FP_MainMenu_Talent.inst.Init();
        FP_MainMenu_Stable.inst.Init();
        FP_MainMenu_Records.inst.Init();

        // 開始時の設定
        Show(false);
        FP_MainMenu_Event.inst.Show(false);
        FP_MainMenu_Manage.inst.Show(false);
        FP_MainMenu_Talent.inst.Show(false);
        FP_MainMenu_Stable.inst.Show(false);
        FP_MainMenu_Records.inst.Show(false);

        switch (initialMenuKind)
        {
            case MainMenuKind.Main:
                // Show(true) also sets the title texture and the background picked by the vacation
                // state.
                Show(true);
                break;

            case MainMenuKind.Event:
                FP_MainMenu_Event.inst.Show(true);

                if (initialMenuKind == MainMenuKind.Event)
                {
                    FP_MainMenu_Event.inst.ResumeMenuExpansion();
                }
                break;

            case MainMenuKind.Manage:
                FP_MainMenu_Manage.inst.Show(true);
                break;

            case MainMenuKind.Talent:
                FP_MainMenu_Talent.inst.Show(true);
                break;

            case MainMenuKind.Stable:
                FP_MainMenu_Stable.inst.Show(true);
                break;

            case MainMenuKind.Records:
                FP_MainMenu_Records.inst.Show(true);
                break;
        }

        // フェーズの設定
        SetCursor(MenuItem.NextMonth);
        //スクロールテキストをセットする
        Update_ScrollText(initialMenuKind, 0);


        // The new-game message has priority. Otherwise the tutorial flag shows one message chosen
        // by date: year 1 month 1 (only when a match kind is set), year 1 months 2, 3 and 4, and
        // year 2 month 1. A shown message clears the flag and enters Event; on any other date the
        // flag stays set.
        if (Org_GlobalParam.isShowNewGameStartMessage)
        {
            // ゲーム開始直後説明文
            OpenEventDialog();
            // Relies on Dialog_Event.inst being available right after OpenEventDialog instantiates
            // the dialog prefab.
            Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.NEW_PLAY), Dialog_Event.SE.NORMAL, FP_EventBG.None, false);
            Org_GlobalParam.isShowNewGameStartMessage = false;
            // UpdateEventDialog now polls the dialog each frame instead of reading menu input.
            seq = Seq.Event;
        }
        else if (Org_GlobalParam.isShowMainMenuTutorialMessage)
        {
            if (pd.date.year == 1 && pd.date.month == 1 && pd.myMatchBookingData.matchKind != FP_MatchKind.Unknown)
            {
                // 1年目1月チュートリアル1メッセージ
                OpenEventDialog();
                Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.TUTORIAL_FIRST_MATCH_SET), Dialog_Event.SE.NORMAL, FP_EventBG.None, false);
                Org_GlobalParam.isShowMainMenuTutorialMessage = false;
                seq = Seq.Event;
            }
            else if (pd.date.year == 1 && pd.date.month == 2)
            {
                // 1年目2月チュートリアル1メッセージ
                OpenEventDialog();

                Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.TUTORIAL_GOODS), Dialog_Event.SE.NORMAL, FP_EventBG.None, false);
                Org_GlobalParam.isShowMainMenuTutorialMessage = false;
                seq = Seq.Event;
            }
            else if (pd.date.year == 1 && pd.date.month == 3)
            {
                // 1年目3月チュートリアル1メッセージ
                OpenEventDialog();
                Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.TUTORIAL_WRESTLER_TRAINING), Dialog_Event.SE.NORMAL, FP_EventBG.None, false);
                Org_GlobalParam.isShowMainMenuTutorialMessage = false;
                seq = Seq.Event;
            }
            else if (pd.date.year == 1 && pd.date.month == 4)
            {
                // 1年目4月チュートリアル1メッセージ
                OpenEventDialog();
                Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.TUTORIAL_TALENT), Dialog_Event.SE.NORMAL, FP_EventBG.None, false);
                Org_GlobalParam.isShowMainMenuTutorialMessage = false;
                seq = Seq.Event;
            }
            else if (pd.date.year == 2 && pd.date.month == 1)
            {
                // 2年目1月チュートリアル1メッセージ
                OpenEventDialog();
                Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.TUTORIAL_RANKING), Dialog_Event.SE.NORMAL, FP_EventBG.None, false);
                Org_GlobalParam.isShowMainMenuTutorialMessage = false;
                seq = Seq.Event;
            }
        }
        FP_Misc.Update_Bgm();

        // The fade-in starts only after the first panel and any event dialog are set up.
        Fade.inst.FadeIn(10);

        // Re-enabling the component is what lets Update start running the seq state machine.
        enabled = true;
    }

    /// <summary>
    /// Deactivating this GameObject also stops this component's Update, so seq handling pauses
    /// while a sub-menu is shown. Showing resets the title to FirePromoter and picks VACATION as
    /// background when pd.vacation is non-zero, DESK otherwise.
    /// </summary>
    public void Show(bool sw)
    {
        gameObject.SetActive(sw);
        if (sw)
        {
            Set_Title(MenuTitleTex.FirePromoter);
            FP_ProgressData pd = FP_ProgressData.GetCurrent();
            if (pd.vacation != 0)
            {
                ChangeBG(FP_EventBG.VACATION);
            }
            else
            {
                ChangeBG(FP_EventBG.DESK);
            }
        }
    }

    /////////// Internal ///////////

    // メニュー作成
    private void InitMenuButtons()
    {
        // One button per MenuItem below Num, in enum order.
        Obj_Button = new UnityEngine.GameObject[(int)MenuItem.Num];

        for (int i = 0; i < (int)MenuItem.Num; i++)
        {
            // Buttons are parented to this object, so hiding the menu with Show(false) hides them
            // too.
            GameObject newButton = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(prefab_MenuButton, gameObject.transform);
            Obj_Button[i] = newButton;
            newButton.transform.localScale = UnityEngine.Vector3.one;

            // 位置設定は自由です.
            newButton.transform.localPosition = new Vector3(-390, 180 - (40 * i));

            // ボタンに対する処理を追加しておく.
            ButtonSelect button = newButton.GetComponent<ButtonSelect>();
            // The label table is indexed by language and then by the button's MenuItem value.
            button.Set_Label(FP_StringData.MainMenu_ButtonLabel[language, i]);
        }
    }

    // ボタン状態更新
    private void UpdateButton()
    {
        FP_ProgressData pd = FP_ProgressData.GetCurrent();

        // Every button is reset on each call, so exactly one button is On after SetCursor.
        for (MenuItem i = MenuItem.NextMonth; i < MenuItem.Num; i++)
        {
            UnityEngine.GameObject obj = Obj_Button[(int)i];
            ButtonSelect button = obj.GetComponent<ButtonSelect>();


            if (i == Active_Cursor)
            {
                button.Set_Active(ButtonSelect.State.On);
            }
            else
            {
                button.Set_Active(ButtonSelect.State.Off);
            }
        }
    }

    // カーソル設定
    private void SetCursor(MenuItem cur)
    {
        // Each cursor change also replaces the scroll text with the Main guide entry for that item
        // before the buttons are refreshed.
        Active_Cursor = cur;
        
        //説明用スクロールテキストをセットする
        Update_ScrollText(MainMenuKind.Main, (int)Active_Cursor);


        UpdateButton();
    }


    /// <summary>
    /// While allowSceneActivation is false, Unity stops reporting progress at 0.9; the loop waits
    /// for that point and only then lets the loaded scene activate.
    /// </summary>
    private IEnumerator LoadNextScene(string next_scene)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(next_scene);
        async.allowSceneActivation = false;

        while (async.progress < 0.9f)
        {
            yield return 0;
        }
        async.allowSceneActivation = true;
    }

    /// <summary>
    /// The previous background is unloaded before anything else, so at most one is held. None hides
    /// the UITexture and leaves bgTex null.
    /// </summary>
    public void ChangeBG(FP_EventBG bg)
    {
        // テクスチャ解放
        if (bgTex != null)
        {
            Resources.UnloadAsset(bgTex);
            bgTex = null;
        }

        if (bg == FP_EventBG.None)
        {
            objBG.gameObject.SetActive(false);
            return;
        }

        bgTex = FP_EventBGLoader.LoadEventImage(bg);
        objBG.mainTexture = bgTex;
        objBG.gameObject.SetActive(true);
    }

    // 説明用スクロールテキストをセットする
    public void Update_ScrollText(FP_MainMenu.MainMenuKind menu, int idx, string param="")
    {
        // A menu value outside the switch leaves this null and yields an empty message.
        string[,] arrytype = null;

        switch (menu)
        {
            case FP_MainMenu.MainMenuKind.Main:
                arrytype = FP_StringData.MainMenu_Guide_Main;
                break;
            case FP_MainMenu.MainMenuKind.Event:
                arrytype = FP_StringData.MainMenu_Guide_Event;
                break;
            case FP_MainMenu.MainMenuKind.Manage:
                arrytype = FP_StringData.MainMenu_Guide_Manage;
                break;
            case FP_MainMenu.MainMenuKind.Talent:
                arrytype = FP_StringData.MainMenu_Guide_Talent;
                break;
            case FP_MainMenu.MainMenuKind.Stable:
                arrytype = FP_StringData.MainMenu_Guide_Stable;
                break;
            case FP_MainMenu.MainMenuKind.Records:
                arrytype = FP_StringData.MainMenu_Guide_Records;
                break;
        }

        // The entry is taken at row language and column idx, and string.Format puts param into its
        // first placeholder; for example Update_ScrollText(MainMenuKind.Main, 2) shows the Main
        // guide entry for the Manage button.
        string message = (arrytype != null) ? arrytype[language, idx] : string.Empty;
        ScrollText.inst.SetText(string.Format(message, param));
    }

    // 所属一式を受け取る
    public Ngui_Lib Get_OrgNgui()
    {
        return org_ngui;
    }

    // Sceneをまたがるので、終了時に明示的に削除する.
    public void Delet_OrgNgui()
    {
        // Called from the WaitFadeOut branch of Update just before the next scene is loaded.
        org_ngui.delete_AtlasObj();
    }

    // UI を有効にするか
    public void UI_Active(bool flg_Active)
    {
        obj_ui.SetActive(flg_Active);
    }

    // MainMenuタイトル変更
    public void Set_Title(MenuTitleTex idx)
    {
        // The texture is looked up by name through org_ngui, so Awake's init must already have
        // run.
        org_ngui.changeTexture(obj_title, MenuTitleTexName[(int)idx]);
    }

    ////////////// ここからセーブ画面 /////////////////

    private void InitSaveWindow()
    {
        Transform canvasTf = GameObject.Find("Canvas").transform;

        // The window is parented to this object without keeping world position, so it is laid out
        // in the menu's local space.
        GameObject saveObj = GameObject.Instantiate<GameObject>(prefab_SaveWindow, transform, false);
        m_SaveWindow = saveObj.GetComponent<FPM_SaveFileManage>();
        m_SaveWindow.SettingData(FPM_SaveFileManage.eMode.save, true);
        // The chosen slot is saved with the scene tag MainMenu, the window closes and seq becomes
        // Saving; Update returns to Exec once FP_ProgressData.isSaving is false.
        m_SaveWindow.onDecide += (list_idx) =>
        {
            //シーン情報 保存値が変動
            m_SaveWindow.Save(FP_SavedScene.MainMenu, list_idx);

            //保存データ情報　で上書き保存
            CloseSaveWindow();
            seq = Seq.Saving;
        };

        // When the list does not hold exactly 10 entries, list_idx maps to saveDataList[list_idx -
        // 1], so list_idx 3 shows entry 2, while list_idx 0 or an index past the list clears the
        // info panel. With 10 entries the index maps directly.
        m_SaveWindow.onSelect += (list_idx) =>
        {
            int select_id = -1;

            if (FP_SaveFileListManager.inst.saveDataList.Count != 10)
            {
                if (list_idx >= 1 && list_idx < (FP_SaveFileListManager.inst.saveDataList.Count + 1))
                {
                    select_id = FP_SaveFileListManager.inst.saveDataList[list_idx - 1].saveDataID;
                }

                if (select_id < 0)
                {
                    FP_SaveDataInfo.inst.Clear();
                }
                else
                {
                    FP_SaveDataInfo.inst.UpdateInfo(FP_SaveFileListManager.inst.saveDataList[list_idx - 1]);
                }
            }
            else
            {
                select_id = FP_SaveFileListManager.inst.saveDataList[list_idx].saveDataID;
                FP_SaveDataInfo.inst.UpdateInfo(FP_SaveFileListManager.inst.saveDataList[list_idx]);
            }

        };

        // Cancelling returns to Exec and sets ignoreInput so the next frame of menu input is
        // dropped.
        m_SaveWindow.onCancel += () =>
        {
            CloseSaveWindow();
            seq = Seq.Exec;
            ignoreInput = true;
        };



        Transform dialog3dTf = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;

        // The info panel is parented under FPM_SaveFileManage.inst, which is read right after the
        // save window prefab was instantiated above.
        GameObject infoObj = GameObject.Instantiate<GameObject>(prefab_SaveDataInfoWindow, FPM_SaveFileManage.inst.transform, false);
        FP_SaveDataInfo.inst.Show(false);
        // A zero wait means the first Save press is refused until one Update has finished.
        m_SaveWait = 0;
    }

    //キーボード操作
    private void Keybord_Input()
    {
        // A pending ignoreInput consumes this whole call, including mouse handling.
        if (ignoreInput)
        {
            ignoreInput = false;
            return;
        }

        // マウス操作だった場合はキーボード操作できない.
        if (Mouse_Input())
        {
            return;
        }

        FP_ProgressData pd = FP_ProgressData.GetCurrent();

        // Mouse handling runs first and returns true only when a click confirmed an item.
        // Otherwise the pad is checked with confirm before cancel before up before down, so at
        // most one action is handled per frame.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

            Input_Confirm();
        }
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonDown(1))
        {
            // Cancel or a right click first moves the cursor to Exit; a second cancel while on
            // Exit confirms it and opens the quit dialog.
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);

            if (Active_Cursor == MenuItem.Exit)
            {
                Input_Confirm();
            }
            else
            {
                SetCursor(MenuItem.Exit);
            }
        }
        // 上入力
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            // Decrementing NextMonth gives -1, which wraps to Exit, so pressing up on the first
            // item selects the last.
            Active_Cursor--;
            if (Active_Cursor < 0)
            {
                Active_Cursor = MenuItem.Exit;
            }
            SetCursor(Active_Cursor);
        }
        // 下入力
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            // Incrementing Exit reaches Num, which wraps back to NextMonth.
            Active_Cursor++;
            if (Active_Cursor > MenuItem.Exit)
            {
                Active_Cursor = MenuItem.NextMonth;
            }
            SetCursor(Active_Cursor);
        }
    }

    /// <summary>
    /// マウスによる操作。
    /// </summary>
    private bool Mouse_Input()
    {
        FP_ProgressData pd = FP_ProgressData.GetCurrent();

        // Without a hit object the mouse is ignored and pad input is processed.
        if (!Menu_MouseInput.Check_HitObject())
        {
            return false;
        }

        // Buttons are scanned in order. A left click on a hit button moves the cursor there,
        // confirms and returns true. A hover without a click moves the cursor only if the mouse
        // actually moved, then stops scanning and returns false, letting pad input run in the same
        // frame.
        for (MenuItem i = MenuItem.NextMonth; i < MenuItem.Num; i++)
        {
            UnityEngine.GameObject obj = Obj_Button[(int)i];
            ButtonSelect button = obj.GetComponent<ButtonSelect>();



            if (button.IsHitMousePointer())
            {
                if (UnityEngine.Input.GetMouseButtonDown(0))
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

                    if (Active_Cursor != i)
                    {
                        SetCursor(i);
                    }

                    Input_Confirm();
                    return true;
                }
                else
                {
                    if (Active_Cursor != i && MouseMoveChecker.IsMoved())
                    {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

                        SetCursor(i);
                    }

                    break;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 決定ボタンが押されたときの処理
    /// </summary>
    private void Input_Confirm()
    {
        // Match, Manage, Talent and Records hide this menu and show a sub-menu, which stops this
        // Update. NextMonth and Exit open a confirmation, and Save opens the save window, each
        // moving seq away from Exec so menu input stops being read.
        FP_ProgressData pd = FP_ProgressData.GetCurrent();

        switch (Active_Cursor)
        {
            //「月を進める」選択時
            case MenuItem.NextMonth:
                int dialogMessageSelectIndex = 0;

                // Checks run in priority order: a broken-promise opposition match, then a
                // cross-promotion, then a holdable booking, then vacation, then nothing. The first
                // that holds becomes the column of MainMenu_ConfirmAdvance; for example a vacation
                // month without a holdable booking uses notMatchVacation (4).
                if (pd.IsBreakPromiseOppositionMatch())
                {
                    //対主催戦の挑発を受諾し、決戦の舞台として興行を開催する事になっているとき
                    dialogMessageSelectIndex = (int)eNextMonthState.breakMatch;
                }
                else if (pd.IsCrossPromotion())
                {
                    //対主催戦の手続き済みの場合
                    dialogMessageSelectIndex = (int)eNextMonthState.opposingMatch;
                }
                else if (pd.myMatchBookingData.IsPossibleToHoldMatch())
                {
                    //興行を行える状態か。
                    dialogMessageSelectIndex = (int)eNextMonthState.defaultMatch;
                }
                else if (pd.vacation != 0)
                {
                    //行該当なし（見本は９月：ヴァケーション）
                    dialogMessageSelectIndex = (int)eNextMonthState.notMatchVacation;
                }
                else
                {
                    //nonActiveかのどちらかと思う
                    dialogMessageSelectIndex = (int)eNextMonthState.notMatch;
                }

                // 無条件で確認ダイアログ

                CreateConfirmationDialog(FP_StringData.MainMenu_ConfirmAdvance[language, dialogMessageSelectIndex]);
                // CheckDialog_ConfirmProceed now waits for the answer.
                seq = Seq.ConfirmProceed;
                break;

            case MenuItem.Save:
                // If m_SaveWait is still below 1 nothing opens and seq stays Exec.
                OpenSaveWindow();
                break;
            case MenuItem.Exit: // ゲーム終了
                CreateConfirmationDialog(FP_StringData.MainMenu_ConfirmExit[language]);
                seq = Seq.ConfirmQuit;
                break;

            case MenuItem.Match:    // 興行
                // During vacation the Event sub-menu cannot be opened; an OK dialog is shown
                // instead and CheckDialog_OKProceed returns to Exec once it closes.
                if (pd.vacation != 0)
                {
                    WakeupDialog_OK(FP_StringData.MainMenu_VacationConfirm[language]);
                    seq = Seq.OKProceed;
                }
                else
                {
                    Show(false);
                    FP_MainMenu_Event.inst.Show(true);
                }
                break;

            case MenuItem.Manage: // 経営
                Show(false);
                // The sub-menu becomes responsible for its own guide text after the scroll text is
                // reset to its first entry below.
                FP_MainMenu_Manage.inst.Show(true);

                //スクロールテキストをセットする
                Update_ScrollText(MainMenuKind.Manage, 0);

                break;

            case MenuItem.Talent:   // 運用
                Show(false);
                FP_MainMenu_Talent.inst.Show(true);

                //スクロールテキストをセットする
                Update_ScrollText(MainMenuKind.Talent, 0);

                break;

            case MenuItem.Records:  // 記録&補佐
                Show(false);
                FP_MainMenu_Records.inst.Show(true);

                //スクロールテキストをセットする
                Update_ScrollText(MainMenuKind.Records, 0);

                break;
        }
    }

    private void WakeupDialog_OK(string text, bool sw = true)
    {
        // The dialog is instantiated at scene root and its component kept in dialogOK for polling
        // and closing. Every OK dialog gets font size 19, and sw false disables its button.
        GameObject newDialog = GameObject.Instantiate<GameObject>(prefab_OKDialog);
        dialogOK = newDialog.GetComponent<Dialog_OK>();
        dialogOK.Set_Label(text);

         // [Redmine No.395]
         //ダイアログのフォントサイズ指定 
        dialogOK.Set_FontSize(19);

        if (sw == false)
        {
            dialogOK.Set_DisableButton(true);
        }
    }

    private void CloseDialog_OK()
    {
        // Repeated calls are harmless because the reference is cleared after destroying.
        if (dialogOK != null)
        {
            GameObject.Destroy(dialogOK.gameObject);
            dialogOK = null;
        }
    }

    /// <summary>
    /// 確認ダイアログを生成する.
    /// </summary>
    /// <param name="text">テキストです.</param>
    private void CreateConfirmationDialog(string text)
    {
        // The new dialog is instantiated at scene root and kept in dialog_Confirm, which the Check
        // methods poll and destroy.
        GameObject newDialog = GameObject.Instantiate<GameObject>(prefab_ConfirmDialog);
        dialog_Confirm = newDialog.GetComponent<Dialog_Select>();
        dialog_Confirm.Set_Label(text);

        dialog_Confirm.Set_ButtonLabel(StringData.Yes[language], StringData.No[language]);
    }

    /// <summary>
    /// ダイアログ操作実行処理
    /// </summary>
    private void CheckDialog_ConfirmProceed()
    {
        // While the dialog reports itself active this returns and the state is kept. Once it is
        // inactive, the result is read before the dialog is destroyed.
        if (dialog_Confirm.flg_Active) { return; }
        
        bool result = dialog_Confirm.GetResult();
        
        // 確認ダイアログを削除する
        GameObject.Destroy(dialog_Confirm.gameObject);
        dialog_Confirm = null;

        // 背景を元に戻す
        FP_ProgressData pd = FP_ProgressData.GetCurrent();
        // The background is reset from the vacation state, as in Show.
        if (pd.vacation != 0)
        {
            ChangeBG(FP_EventBG.VACATION);
        }
        else
        {
            ChangeBG(FP_EventBG.DESK);
        }

        // Yes hands over to Proceed, which sets the next state; No returns to Exec.
        if (result)
        {
            Proceed();
        }
        else
        {
            seq = Seq.Exec;
        }

        initialMenuKind = MainMenuKind.Main;
    }

    private void CheckDialog_OKProceed()
    {
        // Runs only while seq is OKProceed, after WakeupDialog_OK has created dialogOK.
        if (dialogOK.flg_Active) { return; }
        
        GameObject.Destroy(dialogOK.gameObject);
        dialogOK = null;
        seq = Seq.Exec;
    }

    private void CheckDialog_ConfirmQuit()
    {
        if (dialog_Confirm.flg_Active) { return; }

        bool result = dialog_Confirm.GetResult();

        // 確認ダイアログを削除する
        GameObject.Destroy(dialog_Confirm.gameObject);
        dialog_Confirm = null;

        // 背景を元に戻す
        FP_ProgressData pd = FP_ProgressData.GetCurrent();
        if (pd.vacation != 0)
        {
            ChangeBG(FP_EventBG.VACATION);
        }
        else
        {
            ChangeBG(FP_EventBG.DESK);
        }

        if (result)
        {
            // ロードする
            Fade.inst.FadeOut(10, -1);
            seq = Seq.WaitFadeOut;
            nextScene = NextScene.MainMenu;
        }
        else
        {
            seq = Seq.Exec;
        }
    }

    // [Redmine #262]
    private void OpenSaveWindow()
    {
        // Refuses to open until at least one Update has finished since the window was created or
        // closed.
        if (m_SaveWait < 1)
        {
            return;
        }
        // The mode is set again on every open before the window and the info panel are shown, and
        // seq moves to SaveMenu.
        m_SaveWindow.SettingData(FPM_SaveFileManage.eMode.save, true);
        m_SaveWindow.SetShow(true);
        FP_SaveDataInfo.inst.Show(true);
        seq = Seq.SaveMenu;
    }

    private void CloseSaveWindow()
    {
        m_SaveWindow.SetShow(false);
        FP_SaveDataInfo.inst.Show(false);
        m_SaveWait = 0;
    }

    //Event
    public void OpenEventDialog()
    {
        // An existing Dialog_Event is reused, so repeated calls never create a second one.
        if (Dialog_Event.inst != null)
        {
            return;
        }
        GameObject.Instantiate<GameObject>(prefab_EventDialog);
    }
    private void CloseEventDialog()
    {
        GameObject.Destroy(Dialog_Event.inst.gameObject);
    }
    // Event状態
    private void UpdateEventDialog()
    {
        // Waits until the dialog reports itself inactive, then destroys it before deciding what
        // comes next.
        FP_ProgressData progress = FP_ProgressData.GetCurrent();

        if (Dialog_Event.inst.flg_Active) { return; }
        CloseEventDialog();

        // A true flg_next fades out and picks the next scene the same way Proceed does.
        if (flg_next)
        {
            // 次に遷移するシーン決定
            Fade.GetInst().FadeOut(60, -1);
            seq = Seq.WaitFadeOut;

            // A match held this month leads to the match scene; otherwise the CPU turn scene is
            // loaded.
            if (progress.CheckFlag(FP_ProgressFlag.DoneMatchInThisMonth))
            {
                nextScene = NextScene.Match;
            }
            else
            {
                nextScene = NextScene.CPU;
            }
        }
        else
        {
            Guide.inst.ChangeID(1);
            seq = Seq.Exec;
        }
    }

    /// <summary>
    /// The end-of-month step after the player confirms. Blank cards are removed from
    /// Normal_GoodCondition bookings, and end-of-month events and the advertising payment are
    /// queued. Without a Dialog_Event the screen fades straight to the next scene; with one, the
    /// dialog is hidden and the fade leads to EventFadeOut, where it is revealed.
    /// </summary>
    private void Proceed()
    {
        FP_ProgressData progress = FP_ProgressData.GetCurrent();

        // [Redmine #914] 興行開催中断条件の緩和:変更箇所_1
        // 未設定のカード枠リストを削除する  
        if (progress.myMatchBookingData.matchKind == FP_MatchKind.Normal_GoodCondition)
        {
            progress.myMatchBookingData.RemoveBlankCards();
        }

        // イベント設定
        FP_Event_EndOfMonth.Set_Event();

        // 広告費支払いイベント追加
        FP_Event_EndOfMonth.Add_AdvertiseEvent();

        // Dialog_Event.inst is checked after the events are queued, so the queuing calls above
        // decide which path is taken.
        if (Dialog_Event.inst == null)
        {
            // 次に遷移するシーン決定
            Fade.GetInst().FadeOut(60, -1);
            seq = Seq.WaitFadeOut;

            if (progress.CheckFlag(FP_ProgressFlag.DoneMatchInThisMonth))
            {
                nextScene = NextScene.Match;
            }
            else
            {
                nextScene = NextScene.CPU;
            }
        }
        else
        {
            // The dialog stays hidden and ignores input during the fade; EventFadeOut shows it and
            // EventFadeIn re-enables input.
            Dialog_Event.inst.gameObject.SetActive(false);
            Dialog_Event.inst.SetInputEnable(false);

            // 次に遷移するシーン決定
            Fade.GetInst().FadeOut(60, -1);
            seq = Seq.EventFadeOut;
        }

        // 2回以上、月進行するとチュートリアルメッセージが残ったままになるため修正
        Org_GlobalParam.isShowMainMenuTutorialMessage = true;
    }


    /// <summary>
    /// The MP label is refreshed every frame before the seq step; m_SaveWait is incremented last on
    /// every frame regardless of state.
    /// </summary>
    private void Update()
    {
        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        float dt = Time.deltaTime;

        UpdateMpMainMenu();

        switch (seq)
        {
            // キー入力待ち
            case Seq.Exec:
                // Background music is refreshed only while waiting for input.
                FP_Misc.Update_Bgm();

                Keybord_Input();
                break;
           
            // OKメッセージから処理再開
            case Seq.OKProceed:
                CheckDialog_OKProceed();
                break;

            // ゲーム終了確認ダイアログから処理再開
            case Seq.ConfirmQuit:
                CheckDialog_ConfirmQuit();
                break;

            case Seq.ConfirmProceed:
                CheckDialog_ConfirmProceed();       // 月進行

                break;

            // セーブメニュー処理中
            case Seq.SaveMenu:
                // Nothing to do here: the save window's onDecide and onCancel callbacks move seq
                // on.
                break;

            // セーブ中
            case Seq.Saving:
                if (FP_ProgressData.isSaving == false)
                {
                    CloseDialog_OK();
                    seq = Seq.Exec;
                }
                break;

            case Seq.EventFadeOut:
                // The 0.5 second wait starts only once the fade-out has fully completed.
                if (Fade.inst.IsFadeOut())
                {
                    _delay += dt;
                    if (_delay >= 0.5f)
                    {
                        // The menu buttons, UI and background are hidden so the event dialog is
                        // shown on its own.
                        for (int i = 0; i < Obj_Button.Length; i++)
                        {
                            Obj_Button[i].SetActive(false);
                        }
                        UI_Active(false);
                        objBG.gameObject.SetActive(false);

                        Fade.inst.FadeIn(30);
                        Dialog_Event.inst.gameObject.SetActive(true);
                        Dialog_Event.inst.ResultSetting();
                        seq = Seq.EventFadeIn;
                    }
                }
                break;

            case Seq.EventFadeIn:
                // Input is enabled only after the fade-in finishes, then the dialog is polled in
                // Event.
                if (Fade.inst.IsFadeIn() == false)
                {
                    Dialog_Event.inst.SetInputEnable(true);
                    seq = Seq.Event;
                }
                break;

            case Seq.Event:
                UpdateEventDialog();
                break;

            case Seq.WaitFadeOut:
                // Scene loading starts only after the fade has finished.
                if (Fade.GetInst().IsFadeFinish())
                {
                    inst.Delet_OrgNgui();
                    if (nextScene == NextScene.Match)
                    {
                        // Belt checks run only on the path into the match scene.
                        FP_OrgData org = progress.Get_playerOrganization();
                        org.Check_Belt();

                        // Last month's booking data is cleared on both the match and CPU paths,
                        // but not when returning to the top menu.
                        progress.matchBookingData_LastMonth.Clear();

                        StartCoroutine(LoadNextScene("Scene_OM_Match_Title"));
                    }
                    else if (nextScene == NextScene.CPU)
                    {
                        progress.matchBookingData_LastMonth.Clear();

                        // ヴァケーション中でなければ人気を下げる.
                        if (progress.vacation == 0)
                        {
                            // With no match this month and no vacation, the organization's
                            // popularity in its country drops by 1.
                            FP_OrgData org = progress.Get_playerOrganization();
                            org.AddOrgPopularity(org.country, -1, true);
                        }

                        StartCoroutine(LoadNextScene("Scene_OrganizationManagement_CpuLogic"));
                    }
                    else
                    {
                        StartCoroutine(LoadNextScene("Scene_FP_TopMenu"));
                    }

                    FP_MatchMenuScene_Normal.isShowedTutorialFirstMatchMessage = false;
                    // End does nothing, so the scene load runs once while this scene idles until
                    // it is replaced.
                    seq = Seq.End;
                }
                break;

            case Seq.End:
                break;
        }

        m_SaveWait++;
    }

    public void UpdateMpMainMenu()
    {
        // Called at the top of every Update, so the asset label follows MP changes made by
        // sub-menus and events.
        FP_Misc.Update_MP(obj_MP);
    }
    public void UpdateExpensesMainMenu()
    {
        FP_Misc.Update_Expenses(obj_Expenses);
    }

    /// <summary>
    /// 説明文章IDをセットする
    /// </summary>
    /// <param name="id"></param>
    public void SetGuidID(int id)
    {
        // A missing guide reference is silently skipped.
        if (_guide != null)
        {
            _guide.ChangeID(id);
        }
    }
}
