/*
 * Drives a battle-royal match-setup panel: a vertical column of buttons (eight, or nine under the
 * SWA rule, which puts an entry-settings button at index 2 and shifts every later button down by
 * one) for starting, random entry, title, ring, venue, referee, rules and returning to the menu.
 * Awake builds the column and Start loads the sub-dialog prefabs before enabling Update. Each
 * frame Update first polls whichever sub-dialog is open and stops there while it is active.
 * Otherwise it runs a sequence of fade-in, input, fade-out wait and scene load. Wakeup_* methods
 * open a dialog and set flg_OpenDialog; the matching Check_* method writes the pick into
 * GlobalParam's battle config, refreshes the labels, destroys the dialog and clears the flag.
 * Cursor focus, open-dialog state and the update stop before loading are shared with the
 * Menu_BattleRoyalSetting component on the Scene_Manager object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Dialog_BattleRoyalSettnig : MonoBehaviour {

    /// <summary>
    /// Set true at the end of Awake and cleared in step 3 of the Update sequence, once the fade-out
    /// has finished.
    /// </summary>
    public bool flg_Active = false;     // ←falseにするとこのアクティブなオブジェクトが消える
    public bool flg_Exit = false;

    /// <summary>
    /// Chooses where step 4 of Update goes: true loads the main menu scene, false starts the match.
    /// It is set true by cancel or confirm on the last button and false whenever a match start is
    /// accepted.
    /// </summary>
    public bool flg_Return;
    /// <summary>
    /// While false, UserInput ignores pad input, but Mouse_Input still runs first and can switch it
    /// back on. Set_Active also dims the background plane when it turns this off.
    /// </summary>
    public bool flg_ThisActive;         // ←表示オブジェクトを操作できるかどうか
    /// <summary>
    /// True while any sub-dialog is open, and also once a match start has been accepted. It blocks
    /// pad input in UserInput and is cleared by the Check_* method of the dialog that closes.
    /// </summary>
    public bool flg_OpenDialog = false;

    Ngui_Lib ngui;
    private GameObject Obj_Base_Plane;      // 背景プレーン
    private float Plane_alpha;              // 背景プレーンのα値

    private GameObject[] Obj_Button;     // ボタン群
    private GameObject[] Obj_Label;     // ラベル群．visible＝trueにすると表示される
    /// <summary>
    /// Reset in Awake to 8, or 9 for the SWA rule, before the button arrays are sized. The last
    /// index is always the return-to-menu button, which the cancel path targets.
    /// </summary>
    private int REGIST_BUTTON_MAX = 8;

    private int Active_Cursor;    // 現在のフォーカス
    /// <summary>
    /// Cursor remembered so SelectReturn can restore it after jumping to the return button. Each
    /// cursor move, by pad or mouse, updates it.
    /// </summary>
    private int Return_Cursor;     // 現在のフォーカス

    private GameObject Obj_hit;
    public bool skipInput;

    /// <summary>
    /// Index of the button last hovered by the mouse, or -1 when the pointer is over no hit object
    /// or the panel is inactive.
    /// </summary>
    private int mouse_pos;

    /// <summary>
    /// These indices match the eight-button layout. In the nine-button layout index 2 is the
    /// entry-settings button and BT_TITLE through BT_MENU sit one higher, so Input_Confirm,
    /// Wakeup_ListMenu and Update_Element add 1 to them.
    /// </summary>
    private const int BT_START = 0;		// 試合開始
    private const int BT_RANDOM = 1;	// 未決定枠ランダムエントリー
    private const int BT_TITLE = 2;     // タイトル
    private const int BT_RING = 3;      // リング
    private const int BT_VENUE = 4;     // 会場
    private const int BT_REFEREE = 5;  // レフェリー
    private const int BT_GAME = 6;      // ルールと環境設定
    private const int BT_MENU = 7;      // メニューに戻る

    private GameObject prefab_DialogList;
    private GameObject prefab_BattleConfig;
    private GameObject prefab_OKDialog;
    private GameObject prefab_BeltList;
    private GameObject prefab_RoyalRambleOrder;

    private GameObject Obj_BgPlane;         // 背景用のガワのプレーン（α値変更用）

    private PadPort padPort = PadPort.Any;

    /// <summary>
    /// Set only in Awake, and only when the battle rule is SWA. It chooses the nine-button layout
    /// and every +1 index offset used below.
    /// </summary>
    private bool flg_BattleMode_TimeLag = false; // タイム・ラグ制 かどうか

    private List<RingID> ringList = null;
    /// <summary>
    /// Indexed directly by the VENUE config value in Update_Element. The same value is also the
    /// preselected row of the venue list dialog.
    /// </summary>
    private string[] m_SelectList_Venue;		//選択できる会場のリスト（敵クリアしないと選べない）
    private List<RefereeID> SelectList_Referee;

    Guide GuideScript;

    /// <summary>
    /// Update's state: 0 fade-in, 1 input, 2 waiting for the fade-out, 3 clearing flg_Active, 4
    /// starting the scene load. From 5 on no case matches and Update does nothing. SelectMatch can
    /// also step it from 1 to 2.
    /// </summary>
    int Seq;
    /// <summary>
    /// Seconds during which Update skips its sequence. It is set to 0.25 while and after the title
    /// dialog, and to 0.125 by SelectReturn, so input is not read again for that long.
    /// </summary>
    float dlg_delay;
    /// <summary>
    /// The four lock flags grey labels in Start, and Wakeup_ListMenu refuses to open the ring,
    /// venue or referee list while the matching flag is set. Choosing a title can clear them when
    /// Set_BeltData_Param returns false.
    /// </summary>
    private bool m_flg_NotChange_Title = false;
    private bool m_flg_NotChange_Ring = false;
    private bool m_flg_NotChange_Venue = false;
    private bool m_flg_NotChange_Referee = false;

    private GameObject Obj_TitleMatch_Name;		//タイトルマッチのタイトル名を表示する
    private GameObject prefab_Title_Name;		//タイトルマッチのタイトル名を表示する
    private Dialog_Title_Name script_title_name;


    Dialog_List script_Dialog_List;
    Dialog_ScrollSelect scroll_select;
    Dialog_OK script_DialogOK;
    Dialog_BR_Setting script_Dialog_BR_Setting;
    Menu_BattleRoyalSetting script_Menu_BattleRoyalSetting;

    /// <summary>
    /// Entries are picked by casting the language setting to int, so their order must follow that
    /// enum.
    /// </summary>
    string[] message = new string[2] {"バトルロイヤルの開催には\n３名以上の参加が必要です。",
                                    "At least three participants required.",};

    /// <summary>
    /// Pending scene load. Update step 4 waits while it is non-null, and LoadNextExclusion starts a
    /// new load only when it is null.
    /// </summary>
    private AsyncOperation asyncEx;
    /// <summary>
    /// Alternates across LoadNextExclusion runs. The first run sets it and leaves asyncEx in place;
    /// a run that finds it set clears both it and asyncEx.
    /// </summary>
    private bool sceneLoadEndFlag;

    private void Awake()
    {
        // Resets the title to 0 before anything reads it; Update_Element and the title dialog
        // treat 0 as a non-title match.
        GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE, 0);
        GlobalParam.flg_TitleMatch_Ready = false;
        GlobalParam.Init_WrestlerData();

        flg_BattleMode_TimeLag = false;
        REGIST_BUTTON_MAX = 8;
        
        // SWA is the one rule that switches to the nine-button layout with the extra
        // entry-settings button.
        if(GlobalParam.m_BattleRule == MatchType.SWA) 
        {
            flg_BattleMode_TimeLag = true;
            REGIST_BUTTON_MAX = 9;
        }

        // Kept hidden until Start has finished loading its prefabs and shows it.
        Obj_Base_Plane = transform.Find("BasePlane").gameObject;
        Obj_Base_Plane.SetActive(false);

        // Sized only after REGIST_BUTTON_MAX is final. Each path array below must hold at least
        // that many entries: 8 for the normal layout and 9 for the time-lag layout.
        Obj_Button = new GameObject[REGIST_BUTTON_MAX];
        Obj_Label = new GameObject[REGIST_BUTTON_MAX];
        // The order of these names defines what each button index means, and the BT_ constants and
        // switch cases depend on it. The time-lag list inserts Button9 at index 2.
        string[] Path_Button = new string[] { "Button1", "Button8", "Button2", "Button3_1", "Button4_1", "Button5_1", "Button6", "Button7" };
        string[] Path_Button_TimeLag = new string[] { "Button1", "Button8", "Button9", "Button2", "Button3_1", "Button4_1", "Button5_1", "Button6", "Button7" };
        string[] Path_Label = new string[] { "試合開始", "未決定枠ランダムエントリー", "タイトル選択", "リング", "会場", "レフェリー", "ルールと環境設定", "メニューに戻る" };
        string[] Path_Label_TimeLag = { "試合開始", "未決定枠ランダムエントリー", "出場設定", "タイトル選択", "リング", "会場", "レフェリー", "ルールと環境設定", "メニューに戻る" };

        // ボタンオブジェクトをインスタンス化
        Vector3 pos;
        if (flg_BattleMode_TimeLag)
        {
            // Buttons are restacked from y = 80 in 40-unit steps, so the nine buttons sit at 80,
            // 40, 0 … -240.
            float y_time = 80;
            for (int i = 0; i < REGIST_BUTTON_MAX; i++)
            {
                Obj_Button[i] = transform.Find("BasePlane/" + Path_Button_TimeLag[i]).gameObject;
                Ngui_Lib.AddBoxCollider(Obj_Button[i], 0);
                Obj_Label[i] = transform.Find("BasePlane/" + Path_Button_TimeLag[i] + "/Label").gameObject;
 
                pos = Obj_Button[i].transform.localPosition;
                pos.y = y_time;
                Obj_Button[i].transform.localPosition = pos;
                y_time -= 40.0f;

                // In English the prefab's own label text is left as it is; only Japanese text is
                // written here.
                if (SaveData.inst.optionSettings.language == Language.EN) continue;
                Ngui_Lib.setText(Obj_Label[i], Path_Label_TimeLag[i]);
            }

            // BG_Plane の pos.y を変更
            GameObject _BG = transform.Find("BasePlane/BG_Plane").gameObject;
            // Only this layout moves the background plane, to y = -81.
            pos = _BG.transform.localPosition;
            pos.y = -81;
            _BG.transform.localPosition = pos;
        }
        else
        {
            // Eight buttons from y = 40 in 40-unit steps land at 40, 0 … -240, so both layouts end
            // at the same bottom row.
            float y = 40.0f;

            for (int i = 0; i < REGIST_BUTTON_MAX; i++)
            {
                Obj_Button[i] = transform.Find("BasePlane/" + Path_Button[i]).gameObject;
                Ngui_Lib.AddBoxCollider(Obj_Button[i], 0);
                Obj_Label[i] = transform.Find("BasePlane/" + Path_Button[i] + "/Label").gameObject;
                // posセット
                pos = Obj_Button[i].transform.localPosition;
                pos.y = y;
                Obj_Button[i].transform.localPosition = pos;

                y -= 40.0f;

                if (SaveData.inst.optionSettings.language == Language.EN) continue;
                // テキストを日本語にして表示
                Ngui_Lib.setText(Obj_Label[i], Path_Label[i]);
            }

            // ボタン９（出場設定ボタン）の非表示
            GameObject ____Obj = transform.Find("BasePlane/Button9").gameObject;
            // Button9 is not part of Obj_Button in this layout, so it is hidden rather than left
            // without a handler.
            ____Obj.SetActive(false);
        }

        // ここで日本語設定だったらテキストを代入する
        if (SaveData.inst.optionSettings.language == Language.JP)
        {
            // For a = 3, 4, 5 this looks up BasePlane/Button3, Button4 and Button5 (not the _1
            // variants used above) and writes Path_Label entries 3 to 5 into their labels.
            GameObject[] Obj_Label_child = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                int a = i + 3;
                Obj_Label_child[i] = transform.Find("BasePlane/Button" + a.ToString() + "/Label").gameObject;
                Ngui_Lib.setText(Obj_Label_child[i], Path_Label[a]);
            }
        }

        // Menu_BattleRoyalSetting on Scene_Manager is used for cursor sharing, wrestler refresh
        // and the update stop, so it must exist when this panel wakes.
        GameObject Scene_Manager = GameObject.Find("Scene_Manager");
        script_Menu_BattleRoyalSetting = Scene_Manager.GetComponent<Menu_BattleRoyalSetting>();

        Obj_BgPlane = transform.Find("BasePlane/BG_Plane").gameObject;

        // The venue list is read before Check_EditRing and Check_EditReferee run.
        m_SelectList_Venue = GlobalParam.GetSelectableVenueList();
        // リストを作って取得した会場に入っていない会場が取得されているならデフォルトに変更
        GlobalParam.Check_EditRing();
        GlobalParam.Check_EditReferee();
        SelectList_Referee = DataBase.GetRefereeList();
        ringList = DataBase.GetRingList();

        // The guide receives an info ID per cursor position in ChangeState and a screen ID as
        // dialogs open and close.
        GameObject guide_obj = GameObject.Find("Guide");
        GuideScript = guide_obj.GetComponent<Guide>();

        flg_Active = true;
    }

    /* =============================================================================================
	Function     ： IEnumerator Start()
	Description  ： 初期化
	Argument     ： なし
	Retun        ： IEnumerator
	============================================================================================= */
    IEnumerator Start()
    {
        // Keeps Update from running while the prefabs load below; it is re-enabled only after the
        // panel is ready.
        this.enabled = false;
        ngui = Menu_ResourceManager.Get_Ngui();

        Active_Cursor = 0;

        // Six loads run one after another, each awaited before the next. The callbacks cast the
        // loaded asset to GameObject.
        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/Dialog_BattleSetting",
            (asset) => { prefab_BattleConfig = asset as GameObject; }
        ));

        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/Dialog_SelectList",
            (asset) => { prefab_DialogList = asset as GameObject; }
        ));

        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/prefab_Title_Name",
            (asset) => { prefab_Title_Name = asset as GameObject; }
        ));

        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/Dialog_Ok",
            (asset) => { prefab_OKDialog = asset as GameObject; }
        ));

        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/prefab_BeltList",
            (asset) => { prefab_BeltList = asset as GameObject; }
        ));

        yield return StartCoroutine(LoadAsyncAsset(
            "Interface/Prefab/Dialog_BR_Setting",
            (asset) => { prefab_RoyalRambleOrder = asset as GameObject; }
        ));

        // Under the Gruesome rule the ring cannot be changed. That greys the ring label and makes
        // Update_Element show the fixed ring name.
        if (GlobalParam.m_BattleRule == MatchType.Gruesome)
            m_flg_NotChange_Ring = true;

        // Title, ring, venue and referee labels sit at indices 2 to 5 in the eight-button layout.
        if (!flg_BattleMode_TimeLag)
        {
            if (m_flg_NotChange_Title)
                Change_FontColor(Obj_Label[2]);
            if (m_flg_NotChange_Ring)
                Change_FontColor(Obj_Label[3]);
            if (m_flg_NotChange_Venue)
                Change_FontColor(Obj_Label[4]);
            if (m_flg_NotChange_Referee)
                Change_FontColor(Obj_Label[5]);
        }
        else
        {
            // In the nine-button layout the same four labels sit one index higher, at 3 to 6.
            if (m_flg_NotChange_Title)
                Change_FontColor(Obj_Label[3]);
            if (m_flg_NotChange_Ring)
                Change_FontColor(Obj_Label[4]);
            if (m_flg_NotChange_Venue)
                Change_FontColor(Obj_Label[5]);
            if (m_flg_NotChange_Referee)
                Change_FontColor(Obj_Label[6]);
        }

        // Order matters: the cursor is painted, label values are filled in, then the plane is
        // shown and Update enabled.
        ChangeState();

        Update_Element();

        Obj_Base_Plane.SetActive(true);

        // ここでEnable
        this.enabled = true;

        // The first fade-in step, taking Plane_alpha from 0 to 0.1; Update's step 0 continues it.
        Update_AlphaAnim(false);
    }

    private IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
    {
        // Polls the asynchronous resource request once per frame until it is done, then passes the
        // asset to the callback when one is given.
        var resReq = Resources.LoadAsync(path);
        while (resReq.isDone == false)
        {
            yield return 0;
        }
        if (callback != null) { callback(resReq.asset); }
    }

    //----------------------------------------------------------------------
    public void SetPadPort(PadPort pad) { padPort = pad; }

    /* =============================================================================================
    Function     ： void Check_SelectRule()
    Description  ： ルールに合ったボタンをグレー表示にする
    ============================================================================================= */
    private void Check_SelectRule()
    {
        // All four lock flags are cleared first, so each call rebuilds them from the current mode
        // and rule alone.
        m_flg_NotChange_Title   = false;
        m_flg_NotChange_Ring    = false;
        m_flg_NotChange_Venue   = false;
        m_flg_NotChange_Referee = false;

        // In one-night, tournament and league modes, Cage, BarbedWire and Landmine lock the venue,
        // Gruesome locks venue and ring, and Normal and SWA lock nothing. No case here locks the
        // title or the referee.
        switch (GlobalParam.m_BattleMode)
        {
            case GlobalParam.BattleMode.OneNightMatch:

                switch (GlobalParam.m_BattleRule)
                {
                    case MatchType.Normal: break;
                    case MatchType.Cage: m_flg_NotChange_Venue = true; break;
					case MatchType.BarbedWire: m_flg_NotChange_Venue = true; break;
					case MatchType.Landmine: m_flg_NotChange_Venue = true; break;
                    case MatchType.SWA:
                        break;
					case MatchType.Gruesome: m_flg_NotChange_Venue = true; m_flg_NotChange_Ring = true; break;
                }
                break;

            case GlobalParam.BattleMode.Tournament:

                switch (GlobalParam.m_BattleRule)
                {
                    case MatchType.Normal: break;
                    case MatchType.Cage: m_flg_NotChange_Venue = true; break;
                    case MatchType.BarbedWire: m_flg_NotChange_Venue = true; break;
					case MatchType.Landmine: m_flg_NotChange_Venue = true; break;
                    case MatchType.SWA:
                        break;
					case MatchType.Gruesome: m_flg_NotChange_Venue = true; m_flg_NotChange_Ring = true; break;
                }
                break;

            case GlobalParam.BattleMode.OpenLeague:

                switch (GlobalParam.m_BattleRule)
                {
                    case MatchType.Normal: break;
                    case MatchType.Cage: m_flg_NotChange_Venue = true; break;
					case MatchType.BarbedWire: m_flg_NotChange_Venue = true; break;
					case MatchType.Landmine: m_flg_NotChange_Venue = true; break;
                    case MatchType.SWA:
                        break;
                    case MatchType.Gruesome: m_flg_NotChange_Venue = true; m_flg_NotChange_Ring = true; break;
                }
                break;

            case GlobalParam.BattleMode.BattleRoyal:

                // In battle-royal mode the rule value is read as a BattleRule_BR, and none of its
                // five cases sets a lock.
                switch ((GlobalParam.BattleRule_BR)GlobalParam.m_BattleRule)
                {
                    case GlobalParam.BattleRule_BR.Normal: break;
                    case GlobalParam.BattleRule_BR.ReadyToWin: break;
                    case GlobalParam.BattleRule_BR.Endless: break;
                    case GlobalParam.BattleRule_BR.OverTheRope: break;
                    case GlobalParam.BattleRule_BR.TimeLag: break;
                }
                break;
        }
    }

    /* =============================================================================================
	Function     ： void Set_ScrollText(string str)
	Description  ： スクロールテキストを更新
	Argument     ： str … テキスト
	Retun        ： なし
	============================================================================================= */
    private void Set_ScrollText(string str)
    {
        script_Menu_BattleRoyalSetting.Set_ScrollText(str);
    }

    /* =============================================================================================
	Function     ： void Change_FontColor(GameObject obj)
	Description  ： フォントの色をグレーにする
	Argument     ： GameObject obj … フォントを変更するオブジェクト
	Retun        ： なし
	============================================================================================= */
    void Change_FontColor(GameObject obj)
    {
        UILabel label = obj.GetComponent<UILabel>();
        label.color = GlobalParam.System_NotSelectable;
    }

    /* =============================================================================================
    Function     ： void Set_Active(bool)
    Description  ： ダイアログの操作許可をセットする
    Argument     ： bool flg … 操作許可のフラグ
    Retun        ： bool
    ============================================================================================= */
    public void Set_Active(bool flg)
    {
        // Inactive dims the background plane to alpha 0.5 at sprite depth 6; active restores alpha
        // 1.0 at depth 1.
        flg_ThisActive = flg;
        var sprite = (UISprite)Obj_BgPlane.GetComponent("UISprite");
        if (!flg)
        {
            Ngui_Lib.change_color_alpha(Obj_BgPlane, 0.5f);
            sprite.depth = 6;
        }
        else
        {
            Ngui_Lib.change_color_alpha(Obj_BgPlane, 1.0f);
            sprite.depth = 1;
        }
    }

    /* =============================================================================================
    Function     ： bool Update_AlphaAnim(bool)
    Description  ： プレーンをフェードイン／アウトさせる
    Argument     ： bool flg … 操作許可のフラグ
    Retun        ： bool
    ============================================================================================= */
    private bool Update_AlphaAnim(bool flg)
    {
        // Returns true on the call that finishes the fade, and the alpha is always written to the
        // base plane.
        bool flg_end = false;
        if (!flg)
        {
            // Fade-in is linear, 0.1 per call, ending and clamping once the value passes 1.0.
            Plane_alpha += 0.1f;
            if (Plane_alpha > 1.0f)
            {
                flg_end = true;
                Plane_alpha = 1.0f;
            }
        }
        else
        {
            // Fade-out is geometric: from 1.0, multiplying by 0.8 first drops below 0.02 on the
            // 18th call (0.8^17 ≈ 0.0225, 0.8^18 ≈ 0.018), and the alpha is then set to 0.
            Plane_alpha *= 0.80f;
            if (Plane_alpha < 0.02f)
            {
                flg_end = true;
                Plane_alpha = 0.0f;
            }
        }
        // プレーンのα値をセット
        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

        return flg_end;
    }

    public void ChangeState()
    {
        // The guide info ID is infoh_002_02 plus the cursor, so each button index has its own
        // text.
        if (!flg_BattleMode_TimeLag)
        {
            if (GuideScript != null)
                GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_002_02 + Active_Cursor);
        }
        else
        {
            // In the nine-button layout, indices 0 and 1 map as usual and index 2 (entry settings)
            // gets its own info. Later indices subtract 1 so they reuse the eight-layout texts;
            // for example cursor 3 (title) gives +2, the same as the title in the other layout.
            if (Active_Cursor < 2)
            {
                if (GuideScript != null)
                    GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_002_02 + Active_Cursor);
            }
            else if (Active_Cursor == 2)
            {
                if (GuideScript != null)
                    GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_002_11);
            }
            else
            {
                if (GuideScript != null)
                    GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_002_02 + Active_Cursor - 1);
            }
        }

        // Every button is first painted unselected. The random-entry button gets the unavailable
        // texture when IsEnableRandom is false.
        for (int i = 0; i < REGIST_BUTTON_MAX; i++)
        {
            if (i == 1 && !IsEnableRandom())
            {
                // 変更不可能
                ngui.changeTexture(Obj_Button[i], "button_01_none_lightoff");
            }
            else
            {       //使用不可能
                ngui.changeTexture(Obj_Button[i], "button_01_off");
            }
        }

        // The focused button is then painted active, unless it is the random button while random
        // entry is unavailable.
        if (Active_Cursor == 1 && !IsEnableRandom())
        {
            // 変更不可能
            ngui.changeTexture(Obj_Button[Active_Cursor], "button_01_none_lightoff");
        }
        else
        {  //選択できる場合
            ngui.changeTexture(Obj_Button[Active_Cursor], "button_01_active");
        }
    }

    private bool IsEnableRandom()
    {
        bool flg = true;

        // Slots 0 to 3 of Select_WrestlerData are counted as the player side and 4 to 7 as the
        // enemy side.
        int player_cnt = 0;
        int enemy_cnt = 0;
        int player_max = 0;
        player_max = 4;
        for (int i = 0; i < 4; i++)
        {
            if (GlobalParam.Select_WrestlerData[i + 0 * 4].wrestlerID != WrestlerID.Invalid)
            {
                player_cnt ++;
            }
            if (GlobalParam.Select_WrestlerData[i + 1 * 4].wrestlerID != WrestlerID.Invalid)
            {
                enemy_cnt++;
            }
        }

        // Random entry is refused only when all eight slots are filled. For example, 4 players and
        // 3 enemies still returns true.
        if (player_cnt == player_max && enemy_cnt == player_max)
        {
            flg = false;
        }

        return flg;
    }

    /* ===========================================================================
	   機　能  ： ３名以上の選手がエントリーしているかを判定
	   返り値  ： true   …  ３名以上エントリー済
	              false  …  ３名未満
	=========================================================================== */
    private bool Check_EntryNum()
    {
        // Counts every slot 0 to 7 that holds a valid wrestler. Three or more allows the battle
        // royal to start; 2 returns false and leads to the OK message.
        int num = 0;

        for (int i = 0; i < 8; i++)
        {
            if (GlobalParam.Select_WrestlerData[i].wrestlerID != WrestlerID.Invalid)
            {
                num++;
            }
        }

        if (num >= 3)
        {
            return true;
        }

        return false;
    }


    /* =============================================================================================
    Function     ： void SelectReturn()
    Description  ： 戻るボタンを選んだ時だけ色変えをキャンセルする
    Argument     ：　なし
    Retun        ： なし
    ============================================================================================= */
    public void SelectReturn()
    {
        // Toggles between the return button and the previous cursor. On the return button it
        // restores Return_Cursor, and it leaves pad control only when the menu's cursor is
        // elsewhere. UserInput's cancel press never reaches this branch, because cancelling on the
        // last button exits first.
        if (flg_ThisActive && Active_Cursor == REGIST_BUTTON_MAX - 1)
        {
            // Control is kept when the shared menu cursor is already on this panel.
            if (script_Menu_BattleRoyalSetting.m_SelectCursor != Menu_BattleRoyalSetting.CurPos_H.MatchSetting)
            {
                flg_ThisActive = false;
            }

            Active_Cursor = Return_Cursor;
            ChangeState();
        }
        else
        {
            if (flg_ThisActive)
            {
                script_Menu_BattleRoyalSetting.m_SelectCursor = Menu_BattleRoyalSetting.CurPos_H.MatchSetting;
            }
            // Remembers the current button before jumping to the return button, so a second call
            // can come back to it.
            Return_Cursor = Active_Cursor;
            flg_ThisActive = true;
            Active_Cursor = REGIST_BUTTON_MAX - 1;
            ChangeState();

            // Pauses Update's sequence for 0.125 seconds after the jump.
            dlg_delay = 0.125f;
        }
    }

    public void SelectMatch()
    {
        // Public entry that starts the match regardless of the current cursor, moving focus to the
        // start button first.
        flg_ThisActive = true;
        Active_Cursor = BT_START;
        ChangeState();
        // Succeeds only with three or more entrants. Otherwise the OK dialog explains the minimum,
        // and Seq stays where it is.
        if (Check_EntryNum())
        {
            flg_OpenDialog = true;
            flg_Return = false;
            // Starts the fade and advances Seq directly, so from step 1 the sequence moves to
            // waiting for the fade without UserInput returning true.
            Fade.inst.FadeOut(10);
            Seq++;
        }
        else
        {
            Wakeup_DialogOk(message[(int)SaveData.inst.optionSettings.language]);
        }
    }

    /* =============================================================================================
    Function     ： bool UserInput()
    Description  ： ユーザー入力処理
    Argument     ： なし
    Retun        ： bool … true:選択終了
    ============================================================================================= */
    bool UserInput()
    {
        // skipInput swallows exactly one frame of input and then clears itself.
        if (skipInput)
        {
            skipInput = false;
            return false;
        }

        bool flg_end = false;

        // Mouse input is checked before the active and dialog guards, so a click can start or
        // leave even while pad control is off.
        if (Mouse_Input())
        {
            return true;
        }

        // Any return below yields true only for the start or return-to-menu actions; every other
        // branch changes the cursor or opens a dialog and returns false.
        if (!flg_ThisActive)            // 操作許可がオフなら処理をスキップ
            return false;

        if (flg_OpenDialog)                   // ダイアログが開いている時
            return false;

        // Cancel does nothing while the shared menu reports a wrestler selection in progress, not
        // even the sound.
        if (GamePadMan.IsCancelButtonPushed(padPort))
        {   // Bボタンかキャンセルボタンを押して戻る
            if (script_Menu_BattleRoyalSetting.flg_Wres_Select)
            {
                return flg_end;
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

            // On the return button, cancel confirms the return immediately. Elsewhere it moves
            // focus to the return button through SelectReturn.
            if (Active_Cursor == REGIST_BUTTON_MAX - 1)
            {
                flg_Return = true;
                return true;
            }

            SelectReturn();
        }
        else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp))
        {     // 上
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            // Up wraps from the top to the last button and steps over the random button when
            // random entry is unavailable. For example, from 2 with random unavailable it goes 1
            // then 0; from 0 it goes -1 and wraps to the last index.
            Active_Cursor--;

            //ランダム決めできない場合はスキップ
            if (!IsEnableRandom() && Active_Cursor == BT_RANDOM)
            {
                Active_Cursor--;
            }

            if (Active_Cursor < BT_START)
            {
                Active_Cursor = REGIST_BUTTON_MAX - 1;
            }

            // Each pad move also claims the shared menu cursor for this panel, so the menu and
            // this panel stay in agreement.
            Return_Cursor = Active_Cursor;
            script_Menu_BattleRoyalSetting.m_SelectCursor = Menu_BattleRoyalSetting.CurPos_H.MatchSetting;
            ChangeState();
        }
        else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown))
        {      // 下
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            // Down wraps past the last button to 0, and from 0 it skips 1 when random entry is
            // unavailable, landing on 2.
            Active_Cursor++;

            //ランダム決めできない場合はスキップ
            if (!IsEnableRandom() && Active_Cursor == BT_RANDOM)
            {
                Active_Cursor++;
            }

            if (Active_Cursor >= REGIST_BUTTON_MAX)
            {
                Active_Cursor = BT_START;
            }

            Return_Cursor = Active_Cursor;
            script_Menu_BattleRoyalSetting.m_SelectCursor = Menu_BattleRoyalSetting.CurPos_H.MatchSetting;
            ChangeState();
        }
        // 設定状態ダイアログに移る
        else if (GamePadMan.GetButtonDown(padPort, ButtonAct.Start))
        {
            // The Start button starts the match from any cursor position, moving focus to the
            // start button first.
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor = BT_START;
            ChangeState();
            // The same three-entrant check as the start button; on failure only the OK dialog
            // opens and UserInput returns false.
            if (Check_EntryNum())
            {
                flg_end = true;
                flg_OpenDialog = true;
                flg_Return = false;
            }
            else
            {
                Wakeup_DialogOk(message[(int)SaveData.inst.optionSettings.language]);
            }
        }
        else if (GamePadMan.GetButtonDown(padPort, ButtonAct.YButton))
        {
        }
        else if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
        {      // 決定
            // Reached only when no earlier branch in this chain fired this frame. A Y press is
            // taken by the empty branch above and so never confirms.
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            flg_end = Input_Confirm();
        }
        return flg_end;
    }

    /* =============================================================================================
    Function     ： bool Input_Confirm()
    Description  ： 確定がされた時の入力処理
    Argument     ： なし
    Retun        ： bool
    ============================================================================================= */
    bool Input_Confirm()
    {
        // Returns true only for starting the match or returning to the menu; every other button
        // opens a dialog or changes data and returns false.
        bool flg_end = false;
        if (!flg_BattleMode_TimeLag)
        {
            // Eight-button layout: cursor values match the BT_ constants directly.
            switch (Active_Cursor)
            {
                case BT_START:
                    //３名以上入っている場合は試合開始
                    if (Check_EntryNum())
                    {
                        flg_end = true;
                        flg_OpenDialog = true;
                        flg_Return = false;
                    }
                    else
                    {
                        Wakeup_DialogOk(message[(int)SaveData.inst.optionSettings.language]);
                    }

                    break;

                // Random entry fills the empty slots through GlobalParam, then asks the shared
                // menu to erase, refresh and reload wrestler models before repainting the buttons.
                case BT_RANDOM:

                    // プレイヤー側選手が４名で、敵が到達している場合は戦わない
                    if (IsEnableRandom())
                    {
                        GlobalParam.SetRandomWrestler();		//ランダムに決めてくれる
                        script_Menu_BattleRoyalSetting.Erase_Wrestler();
                        script_Menu_BattleRoyalSetting.UpdateWrestlerInfo();
                        script_Menu_BattleRoyalSetting.Update_WrestlerModel_Flg();
                        ChangeState();
                    }
                    break;

                case BT_TITLE:       // タイトル挑戦権を選択
                    Wakeup_Dialog_Select_TitleMatch();
                    break;

                case BT_RING:       //リング
                    Wakeup_ListMenu();
                    break;

                case BT_VENUE:       //会場
                    Wakeup_ListMenu();
                    break;

                case BT_REFEREE:
                    Wakeup_ListMenu();
                    break;

                case BT_GAME:
                    Wakeup_BattleConfig();
                    break;

                // Returning to the menu goes through the same fade and step 4 as a match start,
                // with flg_Return choosing the destination.
                case BT_MENU:
                    flg_end = true;
                    flg_Return = true;
                    break;

                default:
                    break;
            }
        }
        else    // TimeLag制 の場合は出場設定ダイアログが増える
        {
            // Nine-button layout: index 2 opens the entry-order dialog and the later buttons use
            // their BT_ constant plus 1.
            switch (Active_Cursor)
            {
                case BT_START:
                    //３名以上入っている場合は試合開始
                    if (Check_EntryNum())
                    {
                        flg_end = true;
                        flg_OpenDialog = true;
                        flg_Return = false;
                    }
                    else
                    {
                        string[] message = new string[2] {"バトルロイヤルの開催には\n３名以上の参加が必要です。",
                                                        "At least three participants required.",};
                        Wakeup_DialogOk(message[(int)SaveData.inst.optionSettings.language]);
                    }
                    break;

                case BT_RANDOM:
                    // プレイヤー側選手が４名で、敵が到達している場合は戦わない
                    if (IsEnableRandom())
                    {
                        GlobalParam.SetRandomWrestler();		//ランダムに決めてくれる
                        script_Menu_BattleRoyalSetting.Erase_Wrestler();
                        script_Menu_BattleRoyalSetting.UpdateWrestlerInfo();
                        script_Menu_BattleRoyalSetting.Update_WrestlerModel_Flg();
                        ChangeState();
                    }
                    break;

                // Entry-settings button, which exists only in the time-lag layout.
                case 2:
                    Wakeup_Dialog_BR_Setting();
                    break;

                case BT_TITLE + 1:       // タイトル挑戦権を選択
                    Wakeup_Dialog_Select_TitleMatch();
                    break;

                case BT_RING + 1:       //リング
                    Wakeup_ListMenu();
                    break;

                case BT_VENUE + 1:       //会場
                    Wakeup_ListMenu();
                    break;

                case BT_REFEREE + 1:
                    Wakeup_ListMenu();
                    break;

                case BT_GAME + 1:
                    Wakeup_BattleConfig();
                    break;

                case BT_MENU + 1:
                    flg_end = true;
                    flg_Return = true;
                    break;

                default:
                    break;
            }
        }
        return flg_end;
    }

    //---------------------------------------

    /* =============================================================================================
	Function     ： bool Mouse_Input()
	Description  ： マウスカーソルボタン選択
	Argument     ： なし
	Retun        ： bool
	============================================================================================= */
    bool Mouse_Input()
    {
        // Mouse handling pauses while the shared menu reports one of its own dialogs open.
        if (script_Menu_BattleRoyalSetting.flg_open_dialog == true) return false;

        // With nothing under the pointer, the hover state resets so the next hover counts as new.
        if (!Menu_MouseInput.Check_HitObject())
        {
            mouse_pos = -1;
            Obj_hit = null;
            return false;
        }

        // While inactive the remembered hover index is cleared, so hovering a button again
        // repaints focus.
        if (!flg_ThisActive)
        {
            mouse_pos = -1;
        }

        // Only the button that matches the object under the pointer is handled.
        for (int i = 0; i < REGIST_BUTTON_MAX; i++)
        {
            if (Obj_Button[i] == Menu_MouseInput.GetHiTObject())
            {

                // マウス入力でクリック
                if (Input.GetMouseButtonDown(0))
                {     // 押された瞬間
                    // A click on a button takes control from the menu if needed, moves focus there
                    // and confirms in the same frame; the result of Input_Confirm becomes the
                    // return value.
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

                    if (!flg_ThisActive)
                    {
                        flg_ThisActive = true;
                        Obj_hit = Menu_MouseInput.GetHiTObject();
                        script_Menu_BattleRoyalSetting.Set_SelectCurosr(Menu_BattleRoyalSetting.CurPos_H.MatchSetting);
                        script_Menu_BattleRoyalSetting.Update_Contents();
                    }

                    if (Active_Cursor != i)
                    {
                        Active_Cursor = i;
                        Return_Cursor = Active_Cursor;
                        script_Menu_BattleRoyalSetting.m_SelectCursor = Menu_BattleRoyalSetting.CurPos_H.MatchSetting;
                        ChangeState();
                    }

                    return Input_Confirm();
                }

                // マウスオーバー
                else
                {
                    // アクティブは更新する
                    if (Obj_hit != Menu_MouseInput.GetHiTObject())
                    {
                        // Hover acts only when the hovered object differs from last frame's, so
                        // resting the pointer on one button does not retrigger sound or state each
                        // frame.
                        flg_ThisActive = true;
                        Obj_hit = Menu_MouseInput.GetHiTObject();
                        script_Menu_BattleRoyalSetting.Set_SelectCurosr(Menu_BattleRoyalSetting.CurPos_H.MatchSetting);
                        script_Menu_BattleRoyalSetting.Update_Contents();

                        // Moving onto a different button plays the cursor sound and moves focus;
                        // hovering the already focused button only syncs the remembered indices.
                        if (mouse_pos != i)
                        {
                            if (Active_Cursor == i)
                            {    // 同じ位置
                                mouse_pos = Active_Cursor;
                                Return_Cursor = Active_Cursor;
                                script_Menu_BattleRoyalSetting.m_SelectCursor = Menu_BattleRoyalSetting.CurPos_H.MatchSetting;
                            }
                            else
                            {                                        // 異なる位置
                                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                                mouse_pos = i;
                                Active_Cursor = mouse_pos;
                                Return_Cursor = Active_Cursor;
                                script_Menu_BattleRoyalSetting.m_SelectCursor = Menu_BattleRoyalSetting.CurPos_H.MatchSetting;
                                ChangeState();
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    /* =============================================================================================
	Function     ： void Get_Dialog_ReturnButton()
	Description  ： ダイアログに配置されているボタンオブジェクトを登録する
	Argument     ： なし
	Retun        ： なし
	============================================================================================= */
    public void Get_Dialog_ReturnButton()
    {
        // Registers every button of this panel with Menu_MouseInput's return-button list;
        // Wakeup_ListMenu calls this after opening a list.
        foreach (GameObject btn in Obj_Button)
        {
            Menu_MouseInput.AddReturnButton(btn);
        }
    }

    /* =============================================================================================
	Function     ： void Wakeup_ListMenu()
	Description  ： リングが無効ならリストメニューは開かない
	Argument     ： なし
	Retun        ： なし
	============================================================================================= */
    private void Wakeup_ListMenu()
    {
        // The first pass decides whether the focused item is locked; a locked ring, venue or
        // referee opens nothing and registers nothing.
        bool flg_not = false;

        // Ring, venue and referee are 3, 4, 5 in the eight-button layout and 4, 5, 6 in the
        // nine-button one.
        if (!flg_BattleMode_TimeLag)
        {
            switch (Active_Cursor)
            {
                case BT_RING:
                    if (m_flg_NotChange_Ring)
                        flg_not = true;
                    break;

                case BT_VENUE:
                    if (m_flg_NotChange_Venue)
                        flg_not = true;
                    break;

                case BT_REFEREE:
                    if (m_flg_NotChange_Referee)
                        flg_not = true;
                    break;
            }
        }
        else
        {
            switch (Active_Cursor)
            {
                case BT_RING + 1:
                    if (m_flg_NotChange_Ring)
                        flg_not = true;
                    break;

                case BT_VENUE + 1:
                    if (m_flg_NotChange_Venue)
                        flg_not = true;
                    break;

                case BT_REFEREE + 1:
                    if (m_flg_NotChange_Referee)
                        flg_not = true;
                    break;
            }
        }

        if (flg_not)
            return;

        // Ring and referee use a scroll-select component, while the venue uses a separate list
        // dialog prefab.
        if (!flg_BattleMode_TimeLag)
        {
            switch (Active_Cursor)
            {
                case BT_RING:
                    Wakeup_Dialog_Scroll_Select_Ring(ringList);
                    break;

                case BT_VENUE:
                    Wakeup_Dialog_List(m_SelectList_Venue);
                    break;

                case BT_REFEREE:
                    Wakeup_Dialog_Scroll_Select_Referee(SelectList_Referee);
                    break;
            }
        }
        else
        {
            switch (Active_Cursor)
            {
                case BT_RING + 1:
                    Wakeup_Dialog_Scroll_Select_Ring(ringList);
                    break;

                case BT_VENUE + 1:
                    Wakeup_Dialog_List(m_SelectList_Venue);
                    break;

                case BT_REFEREE + 1:
                    Wakeup_Dialog_Scroll_Select_Referee(SelectList_Referee);
                    break;
            }
        }

        // After a list opens, both the menu's and this panel's buttons are registered with the
        // mouse return handling.
        script_Menu_BattleRoyalSetting.Get_Menu_ReturnButton();
        Get_Dialog_ReturnButton();
    }

    /// <summary>
    /// Loads a scene in stages. It waits until the shared menu reports its update stopped (step 4
    /// calls StopUpdate just before this), frees the preview wrestler, and holds activation until
    /// loading and, for the main menu, the fade-out are done. The optional callback runs just
    /// before activation is allowed.
    /// </summary>
    IEnumerator LoadNextExclusion(string _scene_name, System.Action<string> onLoad=null)
    {
        // 更新が止まるまで待つ
        while (!script_Menu_BattleRoyalSetting.Update_Stopped)
        {
            yield return null;
        }

        // ラッパーが持つ読み込んだレスラーを削除
        {
            // The preview wrestler held by WrestlerDraw on Scene_Manager is released before the
            // next scene loads.
            GameObject Scene_Manager = GameObject.Find("Scene_Manager");
            WrestlerDraw script_Wrestler_Draw = Scene_Manager.GetComponent<WrestlerDraw>();
            script_Wrestler_Draw.ReleaseWrestler();
        }
        
        // シーン読み込みは可能になるまで待つ
        if (asyncEx == null)
        {
            // A load is started only when none is pending; a pending one is reused.
            asyncEx = SceneManager.LoadSceneAsync(_scene_name);
        }
        
        // With activation held, Unity's load progress stops at 0.9, which the wait below relies
        // on.
        asyncEx.allowSceneActivation = false;

        // Only the main-menu path fades out here. The match path already faded in Update before
        // this coroutine started.
        if (_scene_name == "Scene_MainMenu")
        {
            //フェードアウトを開始してフェードが完了するまで待つ
            Fade.GetInst().FadeOut(10, -1);
            while (!Fade.GetInst().IsFadeFinish())
            {
                yield return new WaitForSeconds(0.0f);
            }
        }

        // Waits frame by frame until the data is loaded and only activation remains.
        while (asyncEx.progress < 0.9f)
        {
            yield return new WaitForSeconds(0.0f);
        }
        
        // ロード完了時に処理をうつ
        if (onLoad != null)
        {
            // On the match path this calls GlobalParam.Call_BattleSceneAsync with the scene name
            // before the scene is allowed to activate.
            onLoad(_scene_name);
        }

        //シーン遷移を許可する場合はTrue、許可しない場合はFalse
        asyncEx.allowSceneActivation = true;
        // ロード完了？
        if (sceneLoadEndFlag)
        {
            // A run that finds the flag set clears both it and the operation, and ends.
            asyncEx = null;
            sceneLoadEndFlag = false;
            yield break;
        }
        // The first run sets the flag, keeps asyncEx, and waits for the operation to complete.
        sceneLoadEndFlag = true;
        yield return asyncEx;
    }

    /* =============================================================================================
	Function     ： void Wakeup_BattleConfig()
	Description  ： バトル設定ダイアログを呼び出す
	Argument     ： なし
	Retun        ： なし
	============================================================================================= */
    private void Wakeup_BattleConfig()
    {
        // Dialog_BattleConfig.inst must refer to the new instance right after Instantiate, because
        // it is initialised through that static at once.
        Instantiate(prefab_BattleConfig);
        Dialog_BattleConfig.inst.Init();
        Dialog_BattleConfig.inst.SetPadPort(padPort);

        flg_OpenDialog = true;

        // The guide switches to screen 25 while the config dialog is open and goes back to 22 when
        // it closes.
        GuideScript.ChangeID(25);
    }

    /* =============================================================================================
	Function     ： void Update_BattleConfig()
	Description  ： バトル設定ダイアログのクローズ後の処理
	Argument     ： なし
	Retun        ： なし
	============================================================================================= */
    private bool Update_BattleConfig()
    {
        // Returns true while the dialog is active, which makes Update skip everything after it. On
        // close it destroys the dialog, clears flg_OpenDialog and returns false.
        if (Dialog_BattleConfig.inst == null)
            return false;

        if (Dialog_BattleConfig.inst.flg_Active)
            return true;

        // flg_Activeがfalseになったら
        Destroy(Dialog_BattleConfig.inst.gameObject);

        flg_OpenDialog = false;

        GuideScript.ChangeID(22);

        return false;
    }

    /* =============================================================================================
	Function     ： void Wakeup_Dialog_Scroll_Select(List<RingID> ring_list)
	Description  ： 選択ダイアログを表示
	Argument     ： List<string> ring_list … リングリスト
	Retun        ： なし
	============================================================================================= */
    private void Wakeup_Dialog_Scroll_Select_Ring(List<RingID> ring_list)
    {
        // スクロールセレクトダイアログ
        GameObject go = GameObject.Find("Scene_Manager");
        // This dialog is a component added to Scene_Manager, not a prefab instance, and
        // Check_Dialog_Scroll_Select removes it again.
        go.AddComponent<Dialog_ScrollSelect>();
        scroll_select = go.GetComponent<Dialog_ScrollSelect>();
        scroll_select.SetPadPort(padPort);

        // カーソルの位置をセット = リストの中身の一致する位置へカーソルを合わせる
        RingID ring = (RingID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.RING);
        // Focus starts on the currently configured ring. A ring missing from the list gives -1,
        // which falls back to the first row.
        int result = ring_list.IndexOf(ring);
        if (result < 0) result = 0;
        scroll_select.Set_CurosrPos(result);

        int i = 3;
        if (flg_BattleMode_TimeLag)
            i++;

        // 表示位置をセット
        Vector3 pos = new Vector3(300.0f, -116.0f, 0.0f);
        // Fixed screen position for the ring list; the referee list uses y = -196.
        scroll_select.SetPosition(pos);

        // ボタン作成
        string[] btn_name = new string[ring_list.Count];
        // Row labels are built in the same order as ring_list, so a selected row index maps
        // straight back to ringList.
        for (int j = 0; j < ring_list.Count; j++)
        {
            btn_name[j] = DataBase.GetRingName(ring_list[j]);
        }

        scroll_select.CreateButton(btn_name, 270);
        flg_OpenDialog = true;
    }

    private void Wakeup_Dialog_Scroll_Select_Referee(List<RefereeID> refe_list)
    {
        // スクロールセレクトダイアログ
        GameObject go = GameObject.Find("Scene_Manager");
        go.AddComponent<Dialog_ScrollSelect>();
        scroll_select = go.GetComponent<Dialog_ScrollSelect>();
        scroll_select.SetPadPort(padPort);

        int j = 3;
        if (flg_BattleMode_TimeLag)
            j++;

        // カーソルの位置をセット
        RefereeID ref_id = (RefereeID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.REFEREE);
        // Same fallback as the ring list: a referee missing from the list starts at row 0.
        int result = refe_list.IndexOf(ref_id);
        if (result < 0) result = 0;
        scroll_select.Set_CurosrPos(result);

        // 表示位置をセット
        Vector3 pos = new Vector3(300.0f, -196.0f, 0.0f);
        scroll_select.SetPosition(pos);

        // ボタン作成
        string[] ref_name = new string[refe_list.Count];
        for (int i = 0; i < refe_list.Count; i++)
        {
            RefereeParam ref_param = DataBase.GetRefereeParam(refe_list[i]);
            // A referee without parameters gets an empty label but keeps its row, so row indices
            // still match SelectList_Referee.
            string name = string.Empty;
            if (ref_param != null) name = ref_param.name;
            ref_name[i] = name;
        }

        scroll_select.CreateButton(ref_name, 270);
        flg_OpenDialog = true;
    }

    bool Check_Dialog_Scroll_Select()
    {
        // Same close protocol as the other Check_* methods: no dialog gives false, an active
        // dialog gives true.
        if (scroll_select == null)
            return false;

        if (scroll_select.flg_Active)
            return true;

        GameObject go;
        // A cancelled selection leaves the config unchanged, but the component is still removed
        // and the flag cleared.
        if (!scroll_select.flg_Cancel)
        {
            int result = scroll_select.result;

            // Scroll select opens only for ring or referee. Cursor 3 or 4 therefore means the
            // ring: 3 in the eight-button layout and 4 in the nine-button one. Eight-layout cursor
            // 4 is the venue, which uses the list dialog instead.
            if (Active_Cursor == BT_RING || Active_Cursor == BT_RING + 1)     // リングメニュー
            {
                GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.RING, (int)ringList[result]);
                Update_Element();
            }
            else    // レフェリーメニュー
            {
                GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.REFEREE, (int)SelectList_Referee[result]);
                Update_Element();
            }

        }

        // flg_Activeがfalseになったら
        go = GameObject.Find("Scene_Manager");
        // The component is removed from Scene_Manager, so the next Wakeup adds a fresh one.
        Destroy(go.GetComponent<Dialog_ScrollSelect>());
        scroll_select = null;

        flg_OpenDialog = false;

        return false;
    }


    private void Wakeup_Dialog_List(string[] list_str)
    {
        // リストダイアログ
        GameObject go = Instantiate<GameObject>(prefab_DialogList);
        // The venue list is a prefab instance; Check_Dialog_List destroys the whole object on
        // close.
        script_Dialog_List = go.GetComponent<Dialog_List>();
        script_Dialog_List.SetPadPort(padPort);

        // The current VENUE value is passed as the preselected row, so it must stay a valid index
        // into m_SelectList_Venue.
        int select = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.VENUE);
        script_Dialog_List.Set_List(list_str, select);
        script_Dialog_List.Change_Size(230);
        script_Dialog_List.Set_Position(new Vector3(315.0f, 3.0f, 0.0f));
        flg_OpenDialog = true;
    }

    /* =============================================================================================
	Function     ： void Update_Element()
	Description  ： テキストを更新する
	Argument     ： なし
	Retun        ： なし
	============================================================================================= */
    void Update_Element()
    {
        // Reads the four config values and writes their display names into the title, ring, venue
        // and referee labels; add_id shifts the label indices by 1 in the nine-button layout.
        int select_title = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE);
        RingID select_ring = (RingID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.RING);
        int select_venue = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.VENUE);
        RefereeID select_refeid = (RefereeID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.REFEREE);

        UILabel label;

        int add_id;
        if (!flg_BattleMode_TimeLag)
        {
            add_id = 0;
        }
        else
        {
            add_id = 1;
        }

        // タイトル挑戦権
        label = Obj_Label[BT_TITLE + add_id].GetComponent<UILabel>();
        // Title 0 means non-title. Any other value n names the belt at BeltData_List[n - 1], so
        // title 3 reads BeltData_List[2].
        if (select_title == 0)
        {
            string[] str = new string[2] { "ノンタイトルマッチ", "Non-Title Match" };
            label.text = str[(int)SaveData.inst.optionSettings.language];
        }
        else
        {
            label.text = SaveData.inst.titleMatch_Data[GlobalParam.BeltData_List[select_title - 1]].titleName;
        }
        // The white set here replaces any grey Start applied to this label before calling this
        // method.
        label.color = Color.white;       // throughでも色が見えるように

        // リング
        label = Obj_Label[BT_RING + add_id].GetComponent<UILabel>();
        // A locked ring shows the fixed text and keeps the grey, whatever RING value is
        // configured.
        if (m_flg_NotChange_Ring)       // リングの変更不可能ならDodecagonにして灰色表示
        {
            label.text = "Dodecagon";
            label.color = GlobalParam.System_NotSelectable;
        }
        else
        {
            label.text = DataBase.GetRingName(select_ring);
            label.color = Color.white;       // throughでも色が見えるように
        }

        // 会場
        label = Obj_Label[BT_VENUE + add_id].GetComponent<UILabel>();
        // The venue config value is used as a direct index into the selectable list.
        label.text = m_SelectList_Venue[select_venue];
        label.color = Color.white;       // throughでも色が見えるように

        // レフェリー
        label = Obj_Label[BT_REFEREE + add_id].GetComponent<UILabel>();
        RefereeParam ref_param = DataBase.GetRefereeParam(select_refeid);
        // When the referee has no parameters, the label keeps its previous text.
        if (ref_param != null)
        {
            label.text = ref_param.name;
        }
        label.color = Color.white;       // throughでも色が見えるように
    }

    /* =============================================================================================
	Function     ： void Check_Dialog_List()
	Description  ： リストダイアログのクローズ後の処理
	Argument     ： なし
	Retun        ： なし
	============================================================================================= */
    private bool Check_Dialog_List()
    {
        // A list result is applied only when not cancelled; either way the dialog object is
        // destroyed and the flag cleared.
        if (script_Dialog_List == null)
            return false;

        if (script_Dialog_List.flg_Active)
            return true;

        if (!script_Dialog_List.flg_Cancel)
        {
            // The selected row index is stored as the VENUE value, which Update_Element reads back
            // as an index into the same list.
            int result = script_Dialog_List.result_num;

            GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.VENUE, result);
            Update_Element();

        }

        // flg_Activeがfalseになったら
        Destroy(script_Dialog_List.gameObject);
        script_Dialog_List = null;

        flg_OpenDialog = false;

        return false;
    }

    /* =============================================================================================
    Function     ： void Wakeup_Dialog_BR_Setting()
    Description  ： バトルロイヤル出場順設定ダイアログを表示
    Argument     ： なし
    Retun        ： なし
    ============================================================================================= */
    private void Wakeup_Dialog_BR_Setting()
    {
        // The guide shows screen 23 while the entry-order dialog is open and returns to 22 on
        // close.
        GuideScript.ChangeID(23);

        // コンポーネントアタッチ
        GameObject go = Instantiate<GameObject>(prefab_RoyalRambleOrder);
        // The instance is renamed to a fixed name, which lets it be found by that name.
        go.name = "Dialog_BR_Setting";
        script_Dialog_BR_Setting = go.GetComponent<Dialog_BR_Setting>();
        script_Dialog_BR_Setting.SetPadPort(padPort);

        flg_OpenDialog = true;
    }

    /* =============================================================================================
    Function     ： bool Check_Dialog_BR_Setting()
    Description  ： バトルロイヤル出場順設定ダイアログが閉じられたらフラグ更新
    Argument     ： なし
    Retun        ： bool true閉じた, false未だ開いてる
    ============================================================================================= */
    private bool Check_Dialog_BR_Setting()
    {
        // The entry-order dialog carries no result here; closing only destroys it, resets the
        // guide and clears the flag.
        if (script_Dialog_BR_Setting == null)
            return false;

        if (script_Dialog_BR_Setting.flg_Active)
            return true;

        Destroy(script_Dialog_BR_Setting.gameObject);
        GuideScript.ChangeID(22);

        script_Dialog_BR_Setting = null;
        flg_OpenDialog = false;

        return false;
    }

    /* =============================================================================================
    Function     ： void Wakeup_DialogOk(string text)
    Description  ： OKダイアログを表示
    Argument     ： const char* text … OKダイアログに表示するテキスト
    Retun        ： なし
    ============================================================================================= */
    private void Wakeup_DialogOk(string text)
    {
        // コンポーネントアタッチ
        GameObject go = Instantiate<GameObject>(prefab_OKDialog);
        // The OK dialog blocks the panel until closed, because flg_OpenDialog stays set and Update
        // stops at Check_DialogOk.
        script_DialogOK = go.GetComponent<Dialog_OK>();
        script_DialogOK.SetPadPort(padPort);

        // ラベルセット
        script_DialogOK.Set_Label(text);
        flg_OpenDialog = true;
    }

    /* =============================================================================================
    Function     ： bool Check_DialogOk()
    Description  ： OKダイアログのクローズ後の処理
    Argument     ： なし
    Retun        ： bool
    ============================================================================================= */
    private bool Check_DialogOk()
    {
        // On close the dialog is destroyed and the flag cleared; no result is read.
        if (script_DialogOK == null)
            return false;

        if (script_DialogOK.flg_Active)
            return true;

        Destroy(script_DialogOK.gameObject);
        script_DialogOK = null;

        flg_OpenDialog = false;

        return false;
    }

    /* =============================================================================================
    Function     ： void Wakeup_Dialog_Select_TitleMatch()
    Description  ： タイトル挑戦権ダイアログを開く
    Argument     ： なし
    Retun        ： なし
    ============================================================================================= */
    private void Wakeup_Dialog_Select_TitleMatch()
    {
        // The belt list is parented to UI_DialogCamera with its local position and scale reset.
        GameObject cam = GameObject.Find("UI_DialogCamera");
        GameObject go = Instantiate<GameObject>(prefab_BeltList, cam.transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        int title_id = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE);
        // BeltData_List is rebuilt before Init, so the indices the dialog returns line up with the
        // list that Update_Element and Check_Dialog_Select_TitleMatch read as result - 1.
        GlobalParam.Get_BeltData_List();
        Dialog_Select_TitleMatch.inst.Init(Dialog_Select_TitleMatch.MenuType.Normal,
                                            GlobalParam.BeltData_List,
                                            null,
                                            title_id, true, false, true);
        Dialog_Select_TitleMatch.inst.SetPadPort(padPort);

        flg_OpenDialog = true;

        GuideScript.ChangeID(24);
    }

    /* =============================================================================================
    Function     ： bool Check_Dialog_Select_TitleMatch()
    Description  ： タイトル挑戦権ダイアログのクローズ後の処理
    Argument     ： なし
    Retun        ： bool
    ============================================================================================= */
    private bool Check_Dialog_Select_TitleMatch()
    {
        if (Dialog_Select_TitleMatch.inst == null)
            return false;

        // GetResult gives -2 while the dialog is still open, -1 on cancel, and otherwise the
        // chosen title value, with 0 meaning non-title.
        int result = Dialog_Select_TitleMatch.inst.GetResult();
        switch (result)
        {
            // Update turns this true into a 0.25 s delay each frame, so the delay is refreshed the
            // whole time the dialog is open and still runs after it closes.
            case -2:
                //  現在ダイアログ切り替え中
                return true;

            // Cancel keeps the current title but still destroys the dialog below.
            case -1:
                //  キャンセルされたら
                flg_OpenDialog = false;
                break;

            default:
                // The old title is kept so a changed choice can be reported after the settings are
                // rewritten.
                int result_old = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE);

                //  タイトル設定ダイアログ
                GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE, result);
                // Non-title clears the belt data; otherwise the belt is looked up through
                // BeltData_List[result - 1].
                if (result == 0)
                {
                    GlobalParam.TitleMatch_BeltData = null;
                }
                else
                {
                    GlobalParam.TitleMatch_BeltData = SaveData.inst.titleMatch_Data[GlobalParam.BeltData_List[result - 1]];
                }

                // When Set_BeltData_Param returns false, ring, venue and referee are all unlocked.
                if (!GlobalParam.Set_BeltData_Param())
                {
                    m_flg_NotChange_Ring = false;
                    m_flg_NotChange_Venue = false;
                    m_flg_NotChange_Referee = false;
                }

                // Wrestler models and info on the shared menu are refreshed for the new title
                // choice.
                script_Menu_BattleRoyalSetting.flg_Update_WrestlerModel = true;
                script_Menu_BattleRoyalSetting.Erase_Different_DispWrestler();		// タイトルマッチにチェンジしたら切り替わってないレスラーのモデルを削除
                script_Menu_BattleRoyalSetting.UpdateWrestlerInfo();

                //	リストを作って取得した会場に入っていない会場が取得されているならデフォルトに変更
                GlobalParam.Check_EditRing();
                // Ring and referee are re-validated after the belt may have changed them.
                GlobalParam.Check_EditReferee();

                // TimeLag制に変更された時、点数制が選択されていた場合に 無効 に変更
                GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TagType, 0);
                // TagType is forced to 0, and a negative POINT_TYPE is raised to 0.
                int point = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.POINT_TYPE);
                if (point < 0)
                {
                    GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.POINT_TYPE, 0);
                }

                Update_Element();

                // タイトルマッチ名表示
                Set_TitleMatch_Name();

                // A changed title opens the OK dialog with the change notice, which keeps
                // flg_OpenDialog set until it closes. An unchanged title just releases the panel.
                if (result_old != result)
                {
                    Wakeup_DialogOk(StringData.MatchEntry_ChangeSettings[(int)SaveData.inst.optionSettings.language]);
                }
                else
                {
                    flg_OpenDialog = false;
                }

                break;
        }

        // flg_Activeがfalseになったら
        Destroy(Dialog_Select_TitleMatch.inst.gameObject);
        // The guide returns to screen 22 here even when the OK dialog has just opened.
        GuideScript.ChangeID(22);

        return false;
    }


    private void Set_TitleMatch_Name()
    {
        // Any existing banner is destroyed first, so at most one title-name banner exists at a
        // time.
        if (Obj_TitleMatch_Name != null)
        {
            Destroy(Obj_TitleMatch_Name);
            script_title_name = null;
        }

        // A non-title match shows no banner.
        if (GlobalParam.TitleMatch_BeltData == null)
            return;

        Obj_TitleMatch_Name = Instantiate<GameObject>(prefab_Title_Name);
        // The banner is parented to UI_Camera rather than to this panel, so destroying the panel
        // does not remove it.
        Obj_TitleMatch_Name.transform.parent = GameObject.Find("UI_Camera").transform;
        Obj_TitleMatch_Name.transform.localScale = Vector3.one;
        script_title_name = Obj_TitleMatch_Name.GetComponent<Dialog_Title_Name>();

        string name = GlobalParam.TitleMatch_BeltData.titleName;

        // TitleNameはボタンとかの配下に置かないといけないので、大きさを指定する
        script_title_name.Set_TitleMatch_FrameSize(420, 65);
        // The frame is fixed at 420 by 65 before the name is set.
        script_title_name.Set_TitleMatch_Name(name);

        // The banner sits at (430, 265) in UI_Camera space.
        Vector3 pos = new Vector3(430, 265.0f, 0.0f);    // Game_Timeと同じ座標にセット
        script_title_name.Set_TitleMatch_NamePosition(pos);
    }

    /* =============================================================================================
    Function     ： void Set_PresetReferee()
    Description  ： レフェリー名表示を更新する
    Argument     ： なし
    Retun        ： なし
    ============================================================================================= */
    public void Set_PresetReferee()
    {
        // Public refresh of the referee label after re-validating the REFEREE value. It uses label
        // index 5 in the eight-button layout and 6 in the nine-button one.
        GlobalParam.Check_EditReferee();
        UILabel label = null;
        // The referee label is kept unchanged when no referee parameters exist.
        if (!flg_BattleMode_TimeLag)
        {
            label = Obj_Label[5].GetComponent<UILabel>();
        }
        else
        {
            label = Obj_Label[6].GetComponent<UILabel>();
        }

        RefereeID ref_id = (RefereeID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.REFEREE);
        RefereeParam ref_param = DataBase.GetRefereeParam(ref_id);
        if (ref_param != null)
        {
            label.text = ref_param.name;
        }
    }

    /* =============================================================================================
    Function     ： void Update()
    Description  ： 更新処理
    Argument     ： なし
    Retun        ： なし
    ============================================================================================= */
    private void Update()
    {
        // Open dialogs are polled in a fixed order. The first whose Check returns true (still
        // open) ends the frame, so the sequence below runs only when no dialog is active.
        if (Update_BattleConfig())
            return;

        if (Check_Dialog_List())
            return;

        if (Check_Dialog_Scroll_Select())
            return;

        if (Check_Dialog_BR_Setting())
            return;

        if (Check_DialogOk())
            return;

        if (Check_Dialog_Select_TitleMatch())
        {
            dlg_delay = 0.25f;
            return;
        }

        // The delay counts down only on frames with no open dialog, and blocks the sequence until
        // it has run out.
        if (dlg_delay > 0)
        {
            dlg_delay -= Time.deltaTime;
            return;
        }

        switch (Seq)
        {
            // Fades the base plane in; input starts only after alpha reaches 1.0.
            case 0:   // アニメーション
                if (Update_AlphaAnim(false))
                {     // α値が1.0になったら次へ
                    Seq++;
                }
                break;

            // UserInput returns true only for an accepted match start or a return to the menu;
            // either one starts the same fade-out.
            case 1:     // ユーザー入力
                if (UserInput())
                {
                    Fade.inst.FadeOut(10);
                    Seq++;
                }
                break;

            // Waits for the screen fade before the panel is dismissed.
            case 2:      // フェードアウト待ち
                if (Fade.inst.IsFadeFinish())
                {
                    Seq++;
                }
                break;

            // Clearing flg_Active here lets the panel's owner see that it has finished.
            case 3:
                flg_Active = false;
                Seq++;
                break;

            // Runs once. Seq moves to 5 after a load starts, and no case handles 5, so the load is
            // not started twice.
            case 4:
                if (asyncEx != null)
                {
                    return;
                }
                else
                {//flg_Return === 戻るかどうか。true→タイトルへ戻る
                    // Outside story mode the wrestler selection is backed up before either path
                    // runs.
                    if (!GlobalParam.IsStoryMode())
                        GlobalParam.Backup_WrestlerData();

                    // LoadNextExclusion waits for this stop before it frees the preview wrestler.
                    script_Menu_BattleRoyalSetting.StopUpdate();
                    
                    // Match path: the title, the rule and the wrestler IDs are written into
                    // GlobalParam before the Match scene loads. The time-lag layout uses its own
                    // battle-royal wrestler setup.
                    if (!flg_Return)
                    {
                        GlobalParam.Set_TitleMatch();

                        GlobalParam.Set_MatchSetting_Rule();

                        if (flg_BattleMode_TimeLag)
                            GlobalParam.Set_MatchSetting_Wrestler_BR_TimeLag();//ここでGlobalParamのレスラーのＩＤを変更してくれる
                        else
                            GlobalParam.Set_MatchSetting_Wrestler(false);//ここでGlobalParamのレスラーのＩＤを変更してくれる

                        // The callback hands the loaded scene to GlobalParam.Call_BattleSceneAsync
                        // just before activation.
                        StartCoroutine(LoadNextExclusion("Match", _scene => {
                            GlobalParam.Call_BattleSceneAsync(_scene);
                        }));

                    }
                    else
                    {
                        if (asyncEx != null) break;
                        // Return path: loads the main menu, clears the title belt and saves the
                        // config data.
                        StartCoroutine(LoadNextExclusion("Scene_MainMenu"));
                        GlobalParam.TitleMatch_BeltData = null;
                        GlobalParam.Save_ConfigData(true);
                    }
                    
                    // Advances to a step with no case, leaving Update idle while the coroutine
                    // finishes the load.
                    Seq++;
                }
                break;
        }
    }
}
