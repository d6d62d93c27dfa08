/*
 * Builds and runs the screen shown after a match ends. Awake and Start read the outcome from
 * MatchEvaluation, with AnalyzeWinLose first reducing it to MatchResult and per-plate marks. They
 * then fill eight name plates, the win/lose telops, the rating digits and the finish label. They
 * also write the outcome into title belts, league and tournament data, online records,
 * achievements and the org-mode booking data selected by Org_GlobalParam.isPlayOrg. Update then
 * steps through the Seq states: a delay, then Check_Sequence deciding whether to wait for a
 * button, then an optional champion effect built from the EffectPlane_* fields plus a user-name
 * dialog, and finally a fade and a scene load. Delay, fade_seq, asyncEx and GlobalParam flags such
 * as titleMatchPrdKind, beltUpdateType and flg_MacthForceEnd are written in one step and read in a
 * later one, so the call order in Start and the state order in Update both matter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;


public class Menu_Result : MonoBehaviour {

    //--------------------------------------------------------------
    //定数定義
    //--------------------------------------------------------------
    static readonly string[] player_plate_list =
    {
       "Player_Left1",
       "Player_Left2",
       "Player_Left3",
       "Player_Left4",
       "Player_Right1",
       "Player_Right2",
       "Player_Right3",
       "Player_Right4"
   };

    //ネームオフセットテーブル修正値
    static float[,] NameOfsPosTbl = new float[,]{
        { 1.6f,  1.6f,  1.6f,  1.6f },						//1vs1
        { 1.6f,  1.6f,  1.6f,  1.6f },						//2vs2A
        { 1.6f,  1.4f,  1.6f,  1.6f },						//2vs2B
        { 1.4f,  1.6f,  1.2f,  1.6f },						//2vs2C
        { 1.25f, 1.08f, 1.35f, 1.15f }						//Once-Move
   };

    /// <summary>
    /// States of the Update switch. The seq field is never given an initial value, so the screen
    /// starts in Wait, the enum's first member. Wait hands over to Check_Sequence, which picks
    /// Input or ToNextScene_NoPrd. Input leads to StartChampionPrd or ToNextScene_NoPrd.
    /// StartChampionPrd moves to WaitChampionPrd, which goes to InputUserName, FadeOut or
    /// ToNextScene_NoPrd. FadeOut ends in ToNextScene.
    /// </summary>
    private enum Seq
    {
        Wait,
        Input,
        StartChampionPrd,
        WaitChampionPrd,
        InputUserName,
        FadeOut,
        ToNextScene,
        ToNextScene_NoPrd,
    }

    /// <summary>
    /// WINNER_* share the values 0, 1 and 2 with the MATCH_RESULT_* constants further down, and the
    /// code compares MatchResult against both sets interchangeably. WRESTLER_* are the per-plate
    /// values kept in MatchResult_Wrestler. Change_Plate_IssueMark turns them into circle, cross or
    /// triangle marks, and EMPTY hides the mark.
    /// </summary>
    private const int
        WINNER_NOTHING_DRAW = 0,
        WINNER_GROUP_BLUE = 1,
        WINNER_GROUP_RED = 2,

        WRESTLER_EMPTY = 0,
        WRESTLER_WINNER = 1,
        WRESTLER_LOSER = 2,
        WRESTLER_DRAW = 3;

    //--------------------------------------------------------------
    //変数定義
    //--------------------------------------------------------------
    private Seq seq;

    /// <summary>
    /// Shared countdown in seconds, reduced by Time.deltaTime in several states. It starts at 2 for
    /// the Wait state. Check_Sequence can set it to 1 before an automatic exit, StartChampionPrd
    /// sets it to 4 for the effect, and WaitChampionPrd and InputUserName set it to 1 before
    /// FadeOut.
    /// </summary>
    private float Delay = 2f;

    /// <summary>
    /// Used directly as the index into the two-entry string tables in this class, such as
    /// draw[language] and com[language, 0]. In those tables the Japanese text sits at index 0 and
    /// the English text at index 1.
    /// </summary>
    int language;
    /// <summary>
    /// Outcome of the match: 0 draw, 1 blue win, 2 red win. Blue is the left side (plates 0 to 3)
    /// and red is the right side (plates 4 to 7). AnalyzeWinLose sets it, and Process3GamesMatch
    /// may replace it with the result of the whole series.
    /// </summary>
    int MatchResult;

    public Font m_font;

    /// <summary>
    /// Series marks indexed as [game 0 to 2, side]. Side 0 is the left plate and side 1 is the
    /// right plate.
    /// </summary>
    GameObject[,] Obj_Mark = new GameObject[3, 2];

    /// <summary>
    /// ngui comes from Menu_ResourceManager and draws the title and rating digits. ngui_vs is added
    /// to Scene_Manager in Start and loaded with the VS menu atlas, and it supplies the telop,
    /// mark, plate and effect textures.
    /// </summary>
    Ngui_Lib ngui;			// NGUI操作用
    Ngui_Lib ngui_vs;		// vs画面用

    //コントローラ情報（レイアウト削除）
    PadPort padPort = PadPort.Any;

    //-------------------------
    // ｴﾌｪｸﾄﾌﾟﾚｰﾝ
    //-------------------------

    bool flg_EffectSeq;										// ｴﾌｪｸﾄｱｸﾃｨﾌﾞﾌﾗｸﾞ
    /// <summary>
    /// Four planes under ResultProduct. Indices 0 and 1 belong to the winning effect modes and
    /// indices 2 and 3 to the losing ones.
    /// </summary>
    GameObject[] EffectPlane;								// ｴﾌｪｸﾄﾌﾟﾚｰﾝﾘｽﾄ
    /// <summary>
    /// Two animated scales. Index 0 is the pulsing size of plane 2 in losing modes, and index 1 is
    /// the growing size of plane 1 in winning modes.
    /// </summary>
    float[] EffectPlane_Scale;								// ｴﾌｪｸﾄﾌﾟﾚｰﾝﾘｽﾄｽｹｰﾙ

    GameObject EffectPlane_Label;							// ｴﾌｪｸﾄﾃﾛｯﾌﾟﾗﾍﾞﾙ
    /// <summary>
    /// Resting position of the telop label, captured before the label is hidden. The drop-in
    /// animation adds EffectPlane_LabelHeight to its y value.
    /// </summary>
    Vector3 EffectPlane_Label_Pos;							// ｴﾌｪｸﾄﾃﾛｯﾌﾟﾗﾍﾞﾙ座標
    GameObject EffectPlane_Telop_Flash;						// ﾌﾗｯｼｭﾌﾟﾚｰﾝ
    float EffectPlane_Telop_Flash_Scale;					// ﾌﾗｯｼｭﾌﾟﾚｰﾝｽｹｰﾙ
    /// <summary>
    /// Step of the telop flash. 0 waits 0.9 s, 1 shrinks the flash, 2 hides it, and 3 is idle. The
    /// plane scale animation in EffectPlane_Update runs only once this reaches 3.
    /// </summary>
    int EffectPlane_Telop_Flash_Seq;						// ﾌﾗｯｼｭｼｰｹﾝｽ
    float EffectPlane_Telop_Flash_Time;						// ﾌﾗｯｼｭﾀｲﾏｰ
    /// <summary>
    /// Extra height of the label above its resting position. It starts at 1024 and is multiplied by
    /// 0.74 each frame, snapping to 0 once it falls below 0.1, which takes about 31 frames.
    /// </summary>
    float EffectPlane_LabelHeight;							// ﾗﾍﾞﾙ高さ
    /// <summary>
    /// Horizontal stretch of the label. It starts at 20 and is multiplied by 0.8 each frame until
    /// it reaches 1.
    /// </summary>
    float EffectPlane_LabelScale;							// ﾗﾍﾞﾙﾌﾟﾚｰﾝ用
    /// <summary>
    /// Effect mode chosen in EffectPlane_Wakeup from titleMatchPrdKind, from 0 to 3. The checks
    /// treat 0, 1 and 4 as the winning branch and every other value as the losing branch.
    /// </summary>
    int EffectPlane_Mode;									// ﾓｰﾄﾞ
    GameObject EffectPlane_prefab_particle_flash;           // 防衛成功のエフェクト
    GameObject EffectPlane_Flash;							// ﾌﾗｯｼｭﾌﾟﾚｰﾝ
    /// <summary>
    /// Rises by 0.5 per second and wraps from above 0.9 back to 0.1. The value is then folded
    /// around 0.5, so the flash background fades up and down.
    /// </summary>
    float EffectPlane_Flash_alpha;							// ﾌﾗｯｼｭﾌﾟﾚｰﾝ透明度

    /// <summary>
    /// Direction of the plane 2 pulse in losing modes: false while shrinking toward 200, true while
    /// growing toward 300.
    /// </summary>
    bool flg_EffectPlane_Mode;

    /// <summary>
    /// One WRESTLER_* value per plate, filled by AnalyzeWinLose and drawn by Change_Plate_IssueMark
    /// at the end of Start.
    /// </summary>
    int[] MatchResult_Wrestler;
    /// <summary>
    /// Finish move IDs copied from the deciding player result. Nothing else in this class reads
    /// them.
    /// </summary>
    int[] MatchResult_FinishSkillNo;
    /// <summary>
    /// Finish time as [minutes, seconds], later formatted by Make_Match_FinishTime.
    /// </summary>
    int[] MatchResult_FinishTime;

    /// <summary>
    /// In ToNextScene_NoPrd, 0 means the fade-out has not been started yet. After it starts, the
    /// state waits for the fade to finish. Check_Fade also steps this value.
    /// </summary>
    int fade_seq = 0;

    GameObject Obj_Title;                                   // オブジェタイトルモード名

    GameObject Obj_SubTitle;								// オブジェタイトルマッチ名

    GameObject m_story_mission;              // ストーリーのミッションオブジェ
    /// <summary>
    /// Step of the mission caption animation in IsStoryGetCheck, from 0 to 5.
    /// </summary>
    int m_story_mission_state;              // ミッションオブジェの状態
    Menu_Result_Show_Earned m_story_get;    // ストーリーの獲得タイトルオブジェ
    /// <summary>
    /// Set in Start when a story mission object exists and the fight was not a WIN. While true, the
    /// mission hint is shown, a success dialog may be offered, and IsStoryGetCheck holds the screen
    /// until Confirm is pressed.
    /// </summary>
    bool m_story_check;
    GameObject m_story_hint;                // ミッション未達時のヒント
    Dialog_Select m_story_clear;            // 未達成時の認めるか認めないか

    /// <summary>
    /// Set by Check_Sequence. When true, ToNextScene_NoPrd loads Scene_Victory instead of the
    /// normal next scene, except for org-mode normal shows.
    /// </summary>
    bool flg_ChangeScene_Victory;

    GameObject prefab_InputDialog;
    GameObject Dialog_InputDialog;
    /// <summary>
    /// True from Generate_InputDialog until Update_InputDialog sees the dialog close and tears it
    /// down.
    /// </summary>
    bool flg_DialogInput;
    Dialog_InputText script_InputDialog;

    GameObject prefab_Title_Name;
    GameObject Obj_TitleMatch_Name;
    Dialog_Title_Name script_title_name;

    GameObject[] Obj_WrestlerPlate;
    GameObject Obj_ResultProduct;

    GameObject[] Obj_Evaluate_Num;

    GameObject Obj_Victory;
    GameObject Obj_Left_IssueTelop;
    GameObject Obj_Right_IssueTelop;

    WrestlerDraw script_WrestlerDraw;

    // 試合成立時の結果
    private const int MATCH_RESULT_DRAW = 0;	//引き分け
    private const int MATCH_RESULT_BLUE = 1;	//青選手勝利
    private const int MATCH_RESULT_RED = 2;		//赤選手勝利

    /// <summary>
    /// Booking card index captured once near the top of Start. PreserveMatchResult_ForFireFromoter,
    /// Update_OM_WrestlerModel and TitleMatch_Record_FP all index matchList with it, so they work
    /// on the same card.
    /// </summary>
    int fpCurrentMatchCardIdx;

    Guide guide;

    //--------------------------------------------------------------
    // 初期化、破棄
    //--------------------------------------------------------------
    void Awake()
    {
        // Story mode listens on PadPort.Any and every other mode on PadPort.All. Every button
        // check in this class, and the user-name dialog, use this port.
        if (GlobalParam.IsStoryMode())
        {
            padPort = PadPort.Any;
        }
        else
        {
            padPort = PadPort.All;
        }
        // Read once here. The two-entry string tables in this class are indexed by it.
        language = (int)SaveData.GetLanguage();

        //------------------
        // マウスカーソル
        //------------------
        UnityEngine.Cursor.visible = true;

        //----------
        // サウンド
        //----------

        // BGM止め
        Menu_SoundManager.StopBGM();
        // The result BGM is requested only after the current BGM has been stopped.
        Menu_SoundManager.Change_BGM_Progress(MenuBGM.RESULT, true, true);

        // The scene must contain UI_Root/Guide. Otherwise GetComponent is called on a null object
        // and Awake throws.
        GameObject obj = GameObject.Find("UI_Root/Guide");
        guide = obj.GetComponent<Guide>();


    }

    // Use this for initialization
    void Start() {

        // Read only on the org-mode paths of Start.
        FP_ProgressData progData = FP_ProgressData.GetCurrent();
        MatchEvaluation me = MatchEvaluation.inst;   // 勝った負けた判定

        //-------------------------------
        //		NGUI初期化
        //-------------------------------
        ngui = Menu_ResourceManager.Get_Ngui();
        // A new Ngui_Lib is added to Scene_Manager for the VS atlas. The same object later
        // provides the WrestlerDraw component in Start and in the scene exit states.
        GameObject objSceneManager = GameObject.Find("Scene_Manager");
        ngui_vs = objSceneManager.AddComponent<Ngui_Lib>();
        ngui_vs.init("Interface/Vsmenu/Menu_VsMenu");

        //--------------------------
        // オブジェ
        //--------------------------
        Obj_ResultProduct = GameObject.Find("ResultProduct");
        // GameObject.Find only returns active objects, so ResultProduct is located before being
        // hidden. The Input state reactivates it before EffectPlane_Init looks up its children.
        Obj_ResultProduct.SetActive(false);

        Obj_Victory = GameObject.Find("Plate_Victory");
        Obj_Victory.SetActive(false);

        // Set_Title relies on ngui, so it must follow the assignment of ngui above.
        Set_Title();

        Obj_Left_IssueTelop = GameObject.Find("Telop_Issue_Left");
        Obj_Right_IssueTelop = GameObject.Find("Telop_Issue_Right");

        // Eight plates: slots 0 to 3 are the left (blue) corner and slots 4 to 7 the right (red)
        // corner.
        Obj_WrestlerPlate = new GameObject[8];

        // AnalyzeWinLose must come before everything below. The plate loops, the telop switch,
        // PreserveMatchResult_ForFireFromoter, the title recording and the plate marks all read
        // MatchResult or MatchResult_Wrestler.
        AnalyzeWinLose();

        string name;
        GlobalParam.WRESTLER_DATA wd;

        // Fire Promotion用の設定。
        if (Org_GlobalParam.isPlayOrg)
        {
            // Taken before PreserveMatchResult_ForFireFromoter runs, so the plate loop below and
            // later lookups use the card that was just played.
            fpCurrentMatchCardIdx = progData.myMatchBookingData.currentMatchCardIdx;

            // Writes the match result, stamina loss and tournament progress into the booking data
            // before the plates are drawn.
            PreserveMatchResult_ForFireFromoter();
            FP_MatchData md = progData.myMatchBookingData.matchList[fpCurrentMatchCardIdx];

            for (int i = 0; i < 8; ++i)
            {
                Obj_WrestlerPlate[i] = GameObject.Find(player_plate_list[i]);
                // corner[i / 4, i % 4] maps plate i to corner and position. For example, plate 5
                // reads corner[1, 1], the second entry of the red corner.
                FP_WrestlerEntryData entry = md.corner[i / 4, i % 4];

                // An empty entry hides its plate. The "NO ENTRY" text is not written to the hidden
                // plate.
                if (entry.wrestlerID == WrestlerID.Invalid)
                {
                    name = "NO ENTRY";
                    Obj_WrestlerPlate[i].SetActive(false);
                }
                else
                {
                    name = GlobalParam.CheckFullName_Newline(entry.wrestlerID);
                    Change_Plate_Name_Ctrl(Obj_WrestlerPlate[i], name, entry.control, i);
                }
            }
        }
        else if (GlobalParam.flg_IsOnline)
        {
            for (int i = 0; i < 8; i++)
            {
                Obj_WrestlerPlate[i] = GameObject.Find(player_plate_list[i]);
                // With 2 or 3 lobby members, plate i shows selected slot i. Otherwise the table
                // maps plate 0 to slot 0, plate 1 to slot 4, plate 4 to slot 1 and plate 5 to slot
                // 5, and hides plates 2, 3, 6 and 7.
                if (GlobalParam.Lobby_MemberMax == 2 || GlobalParam.Lobby_MemberMax == 3)
                {
                    wd = GlobalParam.GetSelectedWrestlerData(i);
                }
                else
                {
                    int[] user_idx_to_vs4 = new int[]
                    {
                        //0
                        0, 4, -1, -1,
                        //1
                        1, 5, -1, -1
                    };
                    if (user_idx_to_vs4[i] < 0)
                    {
                        name = "NO ENTRY";
                        Obj_WrestlerPlate[i].SetActive(false);
                        continue;
                    }
                    wd = GlobalParam.GetSelectedWrestlerData(user_idx_to_vs4[i]);
                }

                if (wd.wrestlerID == WrestlerID.Invalid)
                {
                    name = "NO ENTRY";
                    Obj_WrestlerPlate[i].SetActive(false);
                }
                else
                {
                    // Online plates take their name and controller icon from Online_WrestlerData
                    // by wrestler ID. The pad number is cast straight to MenuPadKind.
                    name = Online_WrestlerData.GetWrestlerName_NewLine((int)wd.wrestlerID);

                    int pno = Online_WrestlerData.GetWrestlerPadNo((int)wd.wrestlerID);
                    Change_Plate_Name_Ctrl(Obj_WrestlerPlate[i], name, (MenuPadKind)pno, i );
                }
            }
            // Online results switch the button guide to a different guide ID.
            guide.ChangeID(100);
        }
        else
        {
            // Offline modes outside org mode read GlobalParam's selected wrestlers. The controller
            // icon comes from each slot's ctrl_no.
            for( int i = 0;i< 8; i++ )
            {
                Obj_WrestlerPlate[i] = GameObject.Find(player_plate_list[i]);
                wd = GlobalParam.GetSelectedWrestlerData( i );

                if( wd.wrestlerID == WrestlerID.Invalid )
                {
                    name = "NO ENTRY";
                    Obj_WrestlerPlate[i].SetActive( false );
                }
                else
                {
                    name = GlobalParam.CheckFullName_Newline( wd.wrestlerID );
                    Change_Plate_Name_Ctrl( Obj_WrestlerPlate[i], name, wd.ctrl_no, i );
                }
            }
        }

        // The left telop describes the blue side and the right telop the red side. In a three-game
        // series, Process3GamesMatch below hides them or replaces them with the series result.
        switch( MatchResult )
        {
            case MATCH_RESULT_BLUE:
            {
                ngui_vs.changeTexture_SizeAdjust( Obj_Left_IssueTelop, "telop_win" );
                ngui_vs.changeTexture_SizeAdjust( Obj_Right_IssueTelop, "telop_lose" );
                break;
            }
            case MATCH_RESULT_RED:
            {
                ngui_vs.changeTexture_SizeAdjust( Obj_Left_IssueTelop, "telop_lose" );
                ngui_vs.changeTexture_SizeAdjust( Obj_Right_IssueTelop, "telop_win" );
                break;
            }

            case MATCH_RESULT_DRAW:
            {
                ngui_vs.changeTexture_SizeAdjust( Obj_Left_IssueTelop, "telop_draw" );
                ngui_vs.changeTexture_SizeAdjust( Obj_Right_IssueTelop, "telop_draw" );
                break;
            }
        }


        //------------------------------
        //  3先勝負用
        //------------------------------

        //StoryモードのMissionの文字とストーリのTitles

        // ストーリーモード
        bool story_mode = GlobalParam.IsStoryMode();
        
        // The story fields are cleared for every mode, so outside story mode IsStoryGetCheck falls
        // straight through and returns false.
        m_story_mission = null;
        m_story_mission_state = 0;
        m_story_get = null;
        m_story_check = false;
        m_story_hint = null;
        m_story_clear = null;
        if (story_mode)
        {
            // ストーリー用演出生成
            StoryScpWork.SetStoryResult(ref m_story_mission, ref m_story_get, m_font);
            // SetStoryResult fills m_story_mission and m_story_get through ref. The hint child is
            // hidden and remembered so IsStoryGetCheck can show it later.
            if (m_story_mission != null)
            {
                // ヒントオブジェを非表示
                Transform t = m_story_mission.transform.Find("MissionHint");
                if (t != null)
                {
                    t.gameObject.SetActive(false);
                    m_story_hint = t.gameObject;
                }

                // ミッション条件チェック
                if (SaveData.story_work.m_fight_result != StoryWork.FIGHT_RESULT.WIN)
                {
                    // A failed mission fight keeps the screen waiting in IsStoryGetCheck and
                    // enables the hint and success-dialog path.
                    m_story_check = true;
                }
            }
        }


        // The marks are found while still active, because Find skips inactive objects, and then
        // hidden. Process3GamesMatch turns back on only the rows for games already played.
        Obj_Mark[0, 0] = GameObject.Find("MatchMark_L0");
        Obj_Mark[0, 1] = GameObject.Find("MatchMark_R0");
        Obj_Mark[1, 0] = GameObject.Find("MatchMark_L1");
        Obj_Mark[1, 1] = GameObject.Find("MatchMark_R1");
        Obj_Mark[2, 0] = GameObject.Find("MatchMark_L2");
        Obj_Mark[2, 1] = GameObject.Find("MatchMark_R2");

        for (int i = 0; i < 3; i++)
        {
            Obj_Mark[i, 0].SetActive(false);
            Obj_Mark[i, 1].SetActive(false);
        }

        // In a series, this game's result is stored and MatchResult may become the series result
        // before any title recording reads it.
        if (GlobalParam.is3GamesMatch)
        {
            Process3GamesMatch();

            if (Org_GlobalParam.isPlayOrg)
            {
                // Once Process3GamesMatch has ended the series, the booking card's result is
                // overwritten with the series result. This replaces the single-game result stored
                // earlier by PreserveMatchResult_ForFireFromoter.
                if (GlobalParam.flg_MacthForceEnd)
                {
                    FP_MatchData md = progData.myMatchBookingData.matchList[fpCurrentMatchCardIdx];

                    if (MatchResult == MATCH_RESULT_BLUE)
                    {
                        md.matchResult = FP_MatchResult.BlueWin;
                    }
                    else if (MatchResult == MATCH_RESULT_RED)
                    {
                        md.matchResult = FP_MatchResult.RedWin;
                    }else{
                        md.matchResult = FP_MatchResult.Draw;
                    }
                }
            }
        }


        // Outside org mode, both title flags are cleared so the story and title recording steps
        // below start from None. Org mode leaves them unchanged.
        if (Org_GlobalParam.isPlayOrg == false)
        {
            GlobalParam.titleMatchPrdKind = GlobalParam.TitleMatchPrdKind.None;
            GlobalParam.beltUpdateType = TitleMatch_Data.BeltUpdateType.None;
        }

        // ストーリーのタイトルマッチのみ、ここでタイトル処理をする
        if ( story_mode == true && StoryMatchSettingManager.inst.IsStoryTitleMatch( SaveData.story_work.m_fight_no ) == true )
        {
            // Story title matches set titleMatchPrdKind only here. Challenge plus WIN gives
            // NewChampion, defence plus WIN gives Defended, both draw results leave the flag as it
            // is, and any other result gives FailedToTakeOver or LostChampionship.
            StoryMatchSetting st_set = StoryMatchSettingManager.inst.GetStoryMatchSetting( SaveData.story_work.m_fight_no );

            // 成功したかどうかのフラグは、ここでだけ作成
            switch( st_set.titleMatchStatus )
            {
                // For example, a challenge fight ending in DRAW_NG falls into the draw case, so
                // titleMatchPrdKind stays None and the Input state later skips the champion
                // effect.
                case StoryMatchSetting.TitleMatchStatus.Challenge:
                {
                    switch( SaveData.story_work.m_fight_result )
                    {
                        case StoryWork.FIGHT_RESULT.WIN:
                        {
                            GlobalParam.titleMatchPrdKind = GlobalParam.TitleMatchPrdKind.NewChampion;
                            break;
                        }
                        case StoryWork.FIGHT_RESULT.DRAW_OK:
                        case StoryWork.FIGHT_RESULT.DRAW_NG:
                        {
                            // タイトルを獲得していないけど、ここの扱いはあえて記載しておく
                            break;
                        }
                        default:
                        { 
                            GlobalParam.titleMatchPrdKind = GlobalParam.TitleMatchPrdKind.FailedToTakeOver;
                            break;
                        }
                    }
                    break;
                }
                case StoryMatchSetting.TitleMatchStatus.Deffence:
                {
                    switch( SaveData.story_work.m_fight_result )
                    {
                        case StoryWork.FIGHT_RESULT.WIN:
                        {
                            GlobalParam.titleMatchPrdKind = GlobalParam.TitleMatchPrdKind.Defended;
                            break;
                        }
                        case StoryWork.FIGHT_RESULT.DRAW_OK:
                        case StoryWork.FIGHT_RESULT.DRAW_NG:
                        {
                            // タイトルを獲得していないけど、ここの扱いはあえて記載しておく
                            break;
                        }
                        default:
                        { 
                            GlobalParam.titleMatchPrdKind = GlobalParam.TitleMatchPrdKind.LostChampionship;
                            break;
                        }
                    }
                    break;
                }
            }

            // タイトルマッチ情報を表示する
            prefab_Title_Name = (GameObject)Resources.Load("Interface/Prefab/prefab_Title_Name", typeof(GameObject));
            // This builds the same title plate as Set_TitleMatch_Name, but the name comes from the
            // story belt data.
            Obj_TitleMatch_Name = (GameObject)Instantiate(prefab_Title_Name);
            Obj_TitleMatch_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;  //Fix
            Obj_TitleMatch_Name.transform.localPosition = new Vector3(0, 70, 0);
            Obj_TitleMatch_Name.transform.localScale = new Vector3(1, 1, 1);
            script_title_name = Obj_TitleMatch_Name.GetComponent<Dialog_Title_Name>();

            string title_name = string.Empty;
            // With no belt ID the plate shows an empty name.
            if( st_set.beltID != PresetBeltID.Invalid )
            {
                // ベルト名はpresetデータから(story)
                PresetBeltData pbd = PresetBeltDataManager.inst.GetPresetBeltData( st_set.beltID );
                // The belt name table is indexed by the current language, in the same way as the
                // other two-entry tables.
                title_name = pbd.name[(int)SaveData.GetLanguage()];
            }
            // The frame is sized before the name is set, which is the reverse of the order used in
            // Set_TitleMatch_Name.
            script_title_name.Set_TitleMatch_FrameSize( 420, 65 );
            script_title_name.Set_TitleMatch_Name( title_name );
            Vector3 namepos = new Vector3(0, 170, 0);
            script_title_name.Set_TitleMatch_NamePosition( namepos );
        }

        // A mission number other than -1 suppresses the victory screen and skips all title
        // recording. Org mode records through the booking data. Every other mode goes through the
        // GlobalParam belt checks below.
        if (GlobalWork.GetInst().MatchSetting.missionNo != -1)
        {
            GlobalParam.flg_Disp_Victory = false;
        }
        else if (Org_GlobalParam.isPlayOrg)
        {
            TitleMatch_Record_FP();
        }
        else
        {
            //-------------------
            // タイトルマッチ結果表示
            //--------------------
            if ((GlobalParam.m_BattleMode == GlobalParam.BattleMode.OneNightMatch) &&
                (GlobalParam.flg_IsOnline == false) &&
                (GlobalParam.TitleMatch_BeltData != null) )
            {
                // An offline one-night match with a belt records its title result here.
                TitleMatch_Record();
            }

            // The final of a tournament forces the victory screen.
            if ( GlobalParam.m_BattleMode == GlobalParam.BattleMode.Tournament &&
                 GlobalParam.Tournament_Check_FinalMatch() == true)
            {
                // 決勝戦だったらこのフラグを真にする
                GlobalParam.flg_Disp_Victory = true;
            }

            // Whenever the victory screen will follow, the automatic advance flags of tournaments
            // and leagues are cleared, so Check_Sequence waits for input or takes the victory
            // path.
            if (GlobalParam.flg_Disp_Victory == true)
            {
                // ビクトリー画面を経由するパターンでは、リザルトでの自動進行は廃止する
                GlobalParam.TournamentData.flg_AutoProgress = false;
                LeagueController.OpenLeague_Data.flg_AutoProgress = false;
                LeagueController.OpenLeague_Data.flg_AutoProgress_FT = false;
            }

            // A victory-screen result with a belt attached is also recorded as a title result.
            if (GlobalParam.flg_Disp_Victory &&
                GlobalParam.TitleMatch_BeltData != null)
            {
                TitleMatch_Record();
            }
        }
        // 勝敗マーク変更
        for ( int no = 0; no < 8; no++ )
        {
            // The plate marks are drawn only after the win/lose analysis and all title recording
            // are done.
            Change_Plate_IssueMark( Obj_WrestlerPlate[no], MatchResult_Wrestler[no] );
        }

        // Three digit sprites (hundreds, tens, units), filled by Set_Evaluate.
        Obj_Evaluate_Num = new GameObject[3];
        Obj_Evaluate_Num[0] = GameObject.Find("Evaluate/Evaluate_Num0");
        Obj_Evaluate_Num[1] = GameObject.Find("Evaluate/Evaluate_Num1");
        Obj_Evaluate_Num[2] = GameObject.Find("Evaluate/Evaluate_Num2");

        // 判定設定
        Set_Evaluate();
        // WrestlerDraw is expected on the same Scene_Manager object that received ngui_vs.
        script_WrestlerDraw = objSceneManager.GetComponent<WrestlerDraw>();
        Update_WrestlerModel();

        // 実績解除
        CheckAchevement();

        // A time-out draw shows no match time before the finish text.
        bool flg_Set_FinishSkill = true;
        if (me.ResultType == MatchResultEnum.TimeOutDraw)
        {
            flg_Set_FinishSkill = false;
        }

        // Online matches store their record before the finish label is built.
        if (GlobalParam.flg_IsOnline)
        {
            PreserveMatchResult_Online();
        }

        //----------------------------------------------
        // フェードイン
        //----------------------------------------------
        Fade.GetInst().FadeIn(10, 3);


        // プレイ時間表示用テキスト
        string str_time = Make_Match_FinishTime(
        MatchResult_FinishTime[0], MatchResult_FinishTime[1]);

        // Built as the time prefix followed by the result text. For example, a 12:05 English KO
        // gives "12 Min 5 Sec\nK.O.".
        string str_winning_move = string.Empty;

        // When included, the time text ends with a newline, so the result text appears on a second
        // line.
        if (flg_Set_FinishSkill)
        {
            str_winning_move += str_time;
        }

        // 普通のKOじゃないとき
        if (me.ResultType == MatchResultEnum.OverRope)
        {
            // Over-the-top-rope, escape, ring-out and DQ results use a fixed text in the current
            // language. KO uses the same text in both languages.
            if (language == (int)Language.JP)
            {
                str_winning_move += "オーバー・ザ・トップロープ";
            }
            else
            {
                str_winning_move += "Over-Top Rope";

            }
            Set_FinishSkill(str_winning_move);
        }
        // 普通のKOじゃないとき
        else if (me.ResultType == MatchResultEnum.Escape)
        {
            if (language == (int)Language.JP)
            {
                str_winning_move += "エスケイプ";
            }
            else
            {
                str_winning_move += "Escape";

            }
            Set_FinishSkill(str_winning_move);
        }
        // 普通のKOじゃないとき
        else if (me.ResultType == MatchResultEnum.RingOut)
        {
            if (language == (int)Language.JP)
            {
                str_winning_move += "リングアウト勝ち";
            }
            else
            {
                str_winning_move += "RING OUT";

            }
            Set_FinishSkill(str_winning_move);
        }
        // 普通のKOじゃないとき
        else if (me.ResultType == MatchResultEnum.Foul)
        {
            if (language == (int)Language.JP)
            {
                str_winning_move += "反則勝ち";
            }
            else
            {
                str_winning_move += "DQ";

            }
            Set_FinishSkill(str_winning_move);
        }
        else if (me.ResultType == MatchResultEnum.KO)
        {
            str_winning_move += "K.O.";
            Set_FinishSkill(str_winning_move);
        }
        else
        {
            // SWAで、規定ラウンド数よりも速く終わった場合はT.K.O.を一番にだす
            // オリジナル対戦でのSWAの最大ラウンドを5にしている
            if( GlobalParam.m_BattleRule == MatchType.SWA )
            {
                // An SWA match can show T.K.O. instead of the finishing move.
                MatchSetting ms = GlobalWork.GetInst().MatchSetting;
                // The configured TKO count decides whether the T.K.O. label is possible.
                int MAX_ROUND = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.TKO_COUNT);

                // T.K.O. is shown when the configured count is neither -1 nor 5 and the match's
                // remaining TKO count has reached 0 or below. For example, with a configuration of
                // 3 and ms.TKOCount 0 the label reads "T.K.O.".
                if( MAX_ROUND != -1 &&
                    MAX_ROUND != 5 && 
                    ms.TKOCount <= 0 )
                {
                    str_winning_move += "T.K.O.";
                    Set_FinishSkill(str_winning_move);
                    // Returning ends Start. This is its last step, so nothing else is skipped.
                    return;
                }
            }

            // With a move name, the label is the time prefix plus the move. With no name, one of
            // the draw texts below is shown without the time prefix.
            string move = me.GetWinningTechName(true);
            if (string.IsNullOrEmpty(move))
            {
                // 技名なしの時
                string[] draw = new string[] { "「引き分け」", "DRAW" };
                // Each table holds the Japanese text first and the English text second, indexed by
                // language.
                string[] draw_time = new string[] { "時間切れ引き分け", "DRAW" };
                string[] draw_ringout = new string[] { "両者リングアウト", "Ringout" };
                string[] draw_ko = new string[] { "両者K.O.", "D.K.O." };

                string draw_str;
                // Result types not listed here, including any non-draw type that reaches this
                // point with no move name, get the generic draw text.
                switch (me.ResultType)
                {
                    case MatchResultEnum.TimeOutDraw:
                        draw_str = draw_time[language];
                        break;
                    case MatchResultEnum.RingOutDraw:
                        draw_str = draw_ringout[language];
                        break;
                    case MatchResultEnum.KODraw:
                        draw_str = draw_ko[language];
                        break;
                    default:
                        draw_str = draw[language];
                        break;
                }

                Set_FinishSkill(draw_str);

            }
            else
            {
                str_winning_move += move;
                Set_FinishSkill(str_winning_move);
            }

        }
    }

    /// <summary>
    /// Stores this game in the series and decides whether the series is over. Games are counted
    /// from 0 in m_MacthCount. After the first game the series is always open. After the second it
    /// ends only on two wins by the same side. After the third it always ends. When it ends, the
    /// telops show the series result and flg_MacthForceEnd is set.
    /// </summary>
    void Process3GamesMatch()
    {
        bool flg = false;

        // m_MacthCount is the zero-based number of the game just played, so it must stay below 3
        // for m_MacthResult and Obj_Mark.
        GlobalParam.m_MacthResult[GlobalParam.m_MacthCount] = MatchResult;

        // For example, [BLUE, BLUE] ends the series as a blue win, while [BLUE, RED] or [BLUE,
        // DRAW] leaves it open.
        if (GlobalParam.m_MacthCount == 1)
        {
            if (GlobalParam.m_MacthResult[0] == MATCH_RESULT_BLUE && GlobalParam.m_MacthResult[1] == MATCH_RESULT_BLUE)
            {
                flg = true;
                MatchResult = MATCH_RESULT_BLUE;
            }else if (GlobalParam.m_MacthResult[0] == MATCH_RESULT_RED && GlobalParam.m_MacthResult[1] == MATCH_RESULT_RED)
            {
                flg = true;
                MatchResult = MATCH_RESULT_RED;
            }
        }
        else if (GlobalParam.m_MacthCount == 2)
        {
            // After the third game the wins are counted. Equal counts give a draw, so [BLUE, DRAW,
            // RED] (1 to 1) is a draw and [RED, BLUE, RED] is a red win.
            flg = true;

            int red_value = 0;
            if(GlobalParam.m_MacthResult[0] == MATCH_RESULT_RED)
            {
                red_value++;
            }
            if (GlobalParam.m_MacthResult[1] == MATCH_RESULT_RED)
            {
                red_value++;
            }
            if (GlobalParam.m_MacthResult[2] == MATCH_RESULT_RED)
            {
                red_value++;
            }

            int blue_value = 0;
            if (GlobalParam.m_MacthResult[0] == MATCH_RESULT_BLUE)
            {
                blue_value++;
            }
            if (GlobalParam.m_MacthResult[1] == MATCH_RESULT_BLUE)
            {
                blue_value++;
            }
            if (GlobalParam.m_MacthResult[2] == MATCH_RESULT_BLUE)
            {
                blue_value++;
            }

            if (red_value == blue_value)
            {
                MatchResult = MATCH_RESULT_DRAW;
            }
            else
            {
                if (red_value > blue_value)
                {
                    MatchResult = MATCH_RESULT_RED;
                }
                else
                {
                    MatchResult = MATCH_RESULT_BLUE;
                }
            }
        }


        // While the series is open, neither telop is shown for this single game.
        if (flg == false)
        {
            Obj_Left_IssueTelop.SetActive(false);
            Obj_Right_IssueTelop.SetActive(false);
        }
        else
        {
            // At the end of a series the telops are moved to fixed x positions, -510 and 472,
            // keeping their y and z.
            Vector3 pos = new Vector3();
            pos = Obj_Left_IssueTelop.transform.localPosition;
            pos.x = -510;
            Obj_Left_IssueTelop.transform.localPosition = pos;

            pos = Obj_Right_IssueTelop.transform.localPosition;
            pos.x = 472;
            Obj_Right_IssueTelop.transform.localPosition = pos;

            switch (MatchResult)
            {
                case MATCH_RESULT_BLUE:
                    {
                        ngui_vs.changeTexture_SizeAdjust(Obj_Left_IssueTelop, "telop_win");
                        ngui_vs.changeTexture_SizeAdjust(Obj_Right_IssueTelop, "telop_lose");
                        break;
                    }
                case MATCH_RESULT_RED:
                    {
                        ngui_vs.changeTexture_SizeAdjust(Obj_Left_IssueTelop, "telop_lose");
                        ngui_vs.changeTexture_SizeAdjust(Obj_Right_IssueTelop, "telop_win");
                        break;
                    }

                case MATCH_RESULT_DRAW:
                    {
                        ngui_vs.changeTexture_SizeAdjust(Obj_Left_IssueTelop, "telop_draw");
                        ngui_vs.changeTexture_SizeAdjust(Obj_Right_IssueTelop, "telop_draw");
                        break;
                    }
            }

            // This flag makes Start overwrite the booking result, lets both title recording
            // methods run, and lets the Input state consider the champion effect.
            GlobalParam.flg_MacthForceEnd = true;
        }

        // One mark row per game played so far. Blue wins show a circle on the left and a cross on
        // the right, red wins the reverse, and draws show a triangle on both sides.
        for (int i = 0; i < GlobalParam.m_MacthCount + 1; ++i)
        {
            Obj_Mark[i, 0].SetActive(true);
            Obj_Mark[i, 1].SetActive(true);

            switch (GlobalParam.m_MacthResult[i])
            {
                case MATCH_RESULT_DRAW:
                    {
                        ngui_vs.changeTexture(Obj_Mark[i, 0], "mark_triangleL");
                        ngui_vs.changeTexture(Obj_Mark[i, 1], "mark_triangleL");
                        break;
                    }
                case MATCH_RESULT_BLUE:
                    {
                        ngui_vs.changeTexture(Obj_Mark[i, 0], "mark_circleL");
                        ngui_vs.changeTexture(Obj_Mark[i, 1], "mark_crossL");
                        break;
                    }
                case MATCH_RESULT_RED:
                    {
                        ngui_vs.changeTexture(Obj_Mark[i, 0], "mark_crossL");
                        ngui_vs.changeTexture(Obj_Mark[i, 1], "mark_circleL");
                        break;
                    }
            }
        }
    }

    //-----------
    // ｴﾌｪｸﾄ
    //-----------

    void EffectPlane_Init()
    {
        //------------
        // ﾌﾟﾚｰﾝ
        //------------
        flg_EffectSeq = false;

        // Called only after ResultProduct has been activated in the Input state, because Find does
        // not see the children of an inactive parent. Every plane starts hidden until
        // EffectPlane_Wakeup chooses the pair to show.
        EffectPlane = new GameObject[4];
        EffectPlane[0] = GameObject.Find("ResultProduct/Effect_Plane1");
        EffectPlane[1] = GameObject.Find("ResultProduct/Effect_Plane2");
        EffectPlane[2] = GameObject.Find("ResultProduct/Effect_Plane3");
        EffectPlane[3] = GameObject.Find("ResultProduct/Effect_Plane4");
        EffectPlane[0].SetActive(false);
        EffectPlane[1].SetActive(false);
        EffectPlane[2].SetActive(false);
        EffectPlane[3].SetActive(false);

        // Placeholder scales. EffectPlane_Wakeup replaces both values before any frame of
        // animation.
        EffectPlane_Scale = new float[2];
        EffectPlane_Scale[0] = 1f;
        EffectPlane_Scale[1] = 2f;

        //------------
        // ﾗﾍﾞﾙ
        //------------
        EffectPlane_Label = GameObject.Find("ResultProduct/Telop_Label");
        // The label's resting position is saved before it is hidden and later moved.
        EffectPlane_Label_Pos = EffectPlane_Label.transform.localPosition;
        EffectPlane_Label.SetActive(false);

        // The flash starts at step 0 with a zero timer, so EffectPlane_Update waits 0.9 s before
        // showing it.
        EffectPlane_Telop_Flash = GameObject.Find("ResultProduct/Telop_Flash");
        EffectPlane_Telop_Flash_Scale = 2f;
        EffectPlane_Telop_Flash_Seq = 0;
        EffectPlane_Telop_Flash_Time = 0;
        EffectPlane_Telop_Flash.SetActive(false);

        // The background flash stays hidden until the winning branch of EffectPlane_Update turns
        // it on.
        EffectPlane_Flash = GameObject.Find("ResultProduct/FlashBg");
        EffectPlane_Flash.SetActive(false);
        EffectPlane_Flash_alpha = 0f;

        // Particle prefab spawned once the telop flash finishes, in winning modes only.
        EffectPlane_prefab_particle_flash = (GameObject)Resources.Load("Interface/Effect/prefab_particle_flash");
    }

    // 勝敗解析
    void AnalyzeWinLose()
    {
        // Reduces MatchEvaluation's per-player results to MatchResult, one plate value per slot,
        // and the finish move and time of the deciding player.
        MatchEvaluation me = MatchEvaluation.inst;

        // The array is created fresh, so every slot starts as WRESTLER_EMPTY (0) until a branch
        // below sets it.
        MatchResult_Wrestler = new int[8];

        // Time-out, ring-out and KO draws take the draw branch. Any other result type is decided
        // from the player positions.
        bool flg_draw = false;

        // 引き分けのとき
        switch (me.ResultType)
        {
            case MatchResultEnum.TimeOutDraw:
                flg_draw = true;
                break;
            case MatchResultEnum.RingOutDraw:
                flg_draw = true;
                break;
            case MatchResultEnum.KODraw:
                flg_draw = true;
                break;
        }

        // Draw is the default, kept whenever no player is marked as a loser.
        MatchResult = MATCH_RESULT_DRAW;
        MatchResult_FinishSkillNo = new int[2];
        MatchResult_FinishTime = new int[2];

        // With player results present, a draw type shows the finish time of player 0 and hides
        // every plate mark.
        if (me.PlResult != null)
        {
            // 引き分けのとき
            if (flg_draw)
            {
                // The finish move and time are taken from PlResult[0] even though nobody won.
                MatchResult_FinishSkillNo[0] = me.PlResult[0].finishMove[0].skillID;
                MatchResult_FinishSkillNo[1] = me.PlResult[0].finishMove[1].skillID;

                MatchResult_FinishTime[0] = me.PlResult[0].finishTime.min;
                MatchResult_FinishTime[1] = me.PlResult[0].finishTime.sec;

                MatchResult = MATCH_RESULT_DRAW;

                // マッチ勝敗表示
                for (int i = 0; i < 8; ++i)
                {
                    MatchResult_Wrestler[i] = WRESTLER_EMPTY;
                }

            }
            else
            {
                // PlResult must hold at least eight entries. The loop runs from 0 to 7, so the
                // highest-indexed Draw or Loser entry decides MatchResult and also supplies the
                // finish move and time.
                for (int i = 0; i < 8; i++)
                {
                    // 引き分け
                    if (me.PlResult[i].resultPosition == ResultPosition.Draw)
                    {
                        MatchResult_Wrestler[i] = WRESTLER_DRAW;
                        MatchResult = MATCH_RESULT_DRAW;
                    }
                        // 負け
                    else if (me.PlResult[i].resultPosition == ResultPosition.Loser)
                    {
                        // A loser in slots 0 to 3 means the blue side lost, so red won. For
                        // example, a Loser at index 5 sets MatchResult to blue.
                        if (i < 4)
                        {
                            MatchResult = MATCH_RESULT_RED;
                        }
                        else
                        {
                            MatchResult = MATCH_RESULT_BLUE;
                        }

                        MatchResult_Wrestler[i] = WRESTLER_LOSER;
                        MatchResult_FinishSkillNo[0] = me.PlResult[i].finishMove[0].skillID;
                        MatchResult_FinishSkillNo[1] = me.PlResult[i].finishMove[1].skillID;

                        MatchResult_FinishTime[0] = me.PlResult[i].finishTime.min;
                        MatchResult_FinishTime[1] = me.PlResult[i].finishTime.sec;
                    }
                        // 勝ち
                    else if (me.PlResult[i].resultPosition == ResultPosition.Winner)
                    {
                        // Winners only get their plate mark. Slots with no matching position keep
                        // WRESTLER_EMPTY.
                        MatchResult_Wrestler[i] = WRESTLER_WINNER;
                    }
                }
            }
        }
        else
        {
            // 引き分け
            MatchResult = MATCH_RESULT_DRAW;
            if (MatchResult == WINNER_GROUP_BLUE)
            {
                MatchResult_Wrestler[0] = WRESTLER_WINNER;
                MatchResult_Wrestler[4] = WRESTLER_LOSER;
            }

            if (MatchResult == WINNER_GROUP_RED)
            {
                MatchResult_Wrestler[0] = WRESTLER_LOSER;
                MatchResult_Wrestler[4] = WRESTLER_WINNER;
            }

            // With no per-player results, the match counts as a draw and every plate gets the draw
            // mark.
            if (MatchResult == MATCH_RESULT_DRAW)
            {
                for (int i = 0; i < 8; ++i)
                {
                    MatchResult_Wrestler[i] = WRESTLER_DRAW;
                }
            }
        }
    }

    /// <summary>
    /// Writes the finished card into the current org-mode progress data. It stores the rating and
    /// result, takes stamina and body-part damage off every entrant, advances tournament brackets,
    /// and plays a crowd reaction scaled by attendance. Start calls it before the plates are drawn
    /// and after AnalyzeWinLose, whose MatchResult it reads.
    /// </summary>
    void PreserveMatchResult_ForFireFromoter()
    {
        FP_ProgressData pd = FP_ProgressData.GetCurrent();
        // The same card index that Start captured.
        FP_MatchData md = pd.myMatchBookingData.matchList[fpCurrentMatchCardIdx];

        MatchResultEnum resultType = MatchEvaluation.inst.ResultType;
        bool isDraw = false;

        // Only the three draw result types produce a Draw result. Everything else becomes a blue
        // or red win through MatchResult below.
        switch (resultType)
        {
            case MatchResultEnum.TimeOutDraw:
            case MatchResultEnum.RingOutDraw:
            case MatchResultEnum.KODraw:
                isDraw = true;
                break;
        }

        // 試合の興奮度を決める。これは負の興奮度を扱わず、テレビの興奮度推移に影響が出るため、
        // 試合後に値を設定することに決める。

        md.matchEvaluation = MatchEvaluation.inst.EvaluateMatch();

        // プロデューサーが操作するのは青コーナー、勝者
        // 試合選手を設定。
        MatchSetting ms = GlobalWork.inst.MatchSetting;
        // Counts the valid entries in slots 0 to 3 (the blue corner). A count above 1 softens all
        // the damage values below.
        int n_activeMatches = 0;

        // Only the first four match slots are counted.
        for (int i = 0; i < 4; ++i)
        {
            if (ms.matchWrestlerInfo[i].wrestlerID == WrestlerID.Invalid) continue;
            ++n_activeMatches;
        }

        // Each valid entrant in all eight slots has its stored stamina reduced from its
        // end-of-match values.
        for (int i = 0; i < 8; ++i)
        {
            MatchWrestlerInfo wmd = ms.matchWrestlerInfo[i];

            if (wmd.wrestlerID == WrestlerID.Invalid) continue;

            FP_WrestlerData wd = pd.GetFPWrestlerData(wmd.wrestlerID);
            float damagef = 0;  // 0〜100

            // 体力の回復、減り方は調整中
            damagef = 100f - (float)wmd.HP / 65535f * 100f;
            damagef *= 0.5f;
            if (n_activeMatches > 1) damagef -= damagef / 6;    // it all depend on the number of its members, in Fire Pro, you are matching your guy against multiple guys at the same time, so you need to save up more stamina!

            wd.hp -= (int)damagef;

            // SP is turned into loss of ep in the same way as HP.
            damagef = 100f - (float)wmd.SP / 65535f * 100f;
            damagef *= 0.5f;
            if (n_activeMatches > 1) damagef -= damagef / 6;

            wd.ep -= (int)damagef;


            // 部位へのダメージ。
            if (wmd.HP_Neck == 0)
            {
                // A body part at exactly 0 sets the stored part value to 0. Otherwise 0.7 of the
                // percentage lost is subtracted, so half health (32768) removes 34 before any
                // sixth reduction.
                wd.parts_hp[0] = 0;
            }
            else
            {
                damagef = 100f - (float)wmd.HP_Neck / 65535f * 100f;
                damagef *= 0.7f;
                if (n_activeMatches > 1) damagef -= damagef / 6;
                wd.parts_hp[0] -= (int)damagef;
            }

            if (wmd.HP_Arm == 0)
            {
                wd.parts_hp[1] = 0;
            }
            else
            {
                damagef = 100f - (float)wmd.HP_Arm / 65535f * 100f;
                damagef *= 0.7f;
                if (n_activeMatches > 1) damagef -= damagef / 6;
                wd.parts_hp[1] -= (int)damagef;
            }

            if (wmd.HP_Waist == 0)
            {
                wd.parts_hp[2] = 0;
            }
            else
            {
                damagef = 100f - (float)wmd.HP_Waist / 65535f * 100f;
                damagef *= 0.7f;
                if (n_activeMatches > 1) damagef -= damagef / 6;
                wd.parts_hp[2] -= (int)damagef;
            }

            if (wmd.HP_Leg == 0)
            {
                wd.parts_hp[3] = 0;
            }
            else
            {
                damagef = 100f - (float)wmd.HP_Leg / 65535f * 100f;
                damagef *= 0.7f;
                if (n_activeMatches > 1) damagef -= damagef / 6;
                wd.parts_hp[3] -= (int)damagef;
            }

            // In tournament shows the blue slots get 40 hp and 40 ep back after a blue win. After
            // a red win or a draw the red slots get the bonus instead.
            if( pd.myMatchBookingData.matchKind == FP_MatchKind.Tournament )
            {
                // プロデューサープレイヤーは勝者。
                if (MatchResult == WINNER_GROUP_BLUE)
                {
                    if (i < 4)
                    {
                        wd.hp += 40;
                        wd.ep += 40;
                    }
                }
                else
                {
                    if (i > 3)
                    {
                        wd.hp += 40;
                        wd.ep += 40;
                    }
                }
            }

            // Auto_Heal runs after all the subtractions and the tournament bonus have been
            // applied.
            wd.Auto_Heal();
        }

        // A draw type takes precedence, then blue, and any other value is recorded as a red win.
        FP_MatchResult result_type;

        if( isDraw )
        {
            result_type = FP_MatchResult.Draw;
        }
        else if( MatchResult == WINNER_GROUP_BLUE )
        {
            result_type = FP_MatchResult.BlueWin;
        }
        else
        {
            result_type = FP_MatchResult.RedWin;
        }

        md.matchResult = result_type;

        // Tournament shows book the next card from this result.
        if (pd.myMatchBookingData.matchKind == FP_MatchKind.Tournament)
        {
            // 次の試合を組む。
            MatchBookingData.PrepareNextMatchCard_Tournament(result_type);

            // プロデューサー以外のタッグ チームの試合をプロデューサーのチー ムは観戦することはできま せんのでご了承くだ さい！！
            int oldRound = pd.myMatchBookingData.GetCurrentTournamentRound();

            // ProcessWinByDefault is repeated until a call leaves the tournament round unchanged,
            // so several rounds can be advanced in one pass.
            while (true)
            {
                pd.myMatchBookingData.ProcessWinByDefault(oldRound);

                int newRound = pd.myMatchBookingData.GetCurrentTournamentRound();

                if (oldRound == newRound) break;

                oldRound = newRound;
            }
        }

        // Crowd factor from 0 to 1. It stays 1 when there is no venue data and is capped at 1 when
        // attendance exceeds capacity.
        float crowef = 1; // 0 - 1
        FP_Country venueCountry = FP_VenueDataMan.GetCountry(pd.myMatchBookingData.venue);
        FP_VenueParam vp = FP_VenueDataMan.GetVenueParam(pd.myMatchBookingData.venue, pd.myMatchBookingData.venueScale);
        int attendant = pd.myMatchBookingData.CalcAttendance(false, false);
        // The attendance is first passed through Get_Audience with the venue's country before it
        // is compared with capacity.
        attendant = BroadcasterData.Get_Audience(attendant, venueCountry);  // 日本以外は入場人数で、盛り上がりを減衰させます。

        if (vp != null)
        {
            crowef = (float)attendant / (float)vp.capacity;

            if (crowef > 1) crowef = 1;
        }

        // For example, 3000 of 5000 seats gives 0.6, and the cheer is played with 0.42 as its
        // third argument.
        float cheerrate = crowef * 0.7f;    // 満員でも、見に行ってくれています

        // A rating of 70 or more plays the good cheer and anything lower plays the bad one.
        if (md.matchEvaluation >= 70)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.MOR_CHEER_GOOD, Menu_SoundManager.PLAY_TYPE.ONCE, cheerrate);

        }
        else
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.MOR_CHEER_BAD, Menu_SoundManager.PLAY_TYPE.ONCE, cheerrate);

        }
    }

    /// <summary>
    /// Records an org-mode title match in the progress data. It shows the belt name, rebuilds the
    /// card's eight entrants in GlobalParam's wrestler format, and stores the resulting belt update
    /// and effect kind in GlobalParam for the Input state. It marks the belt as having changed
    /// holder when the update type says so.
    /// </summary>
    void RecordChampions_ForFirePromoter( FP_MatchData md, int belt_id, MatchResultEnum res_type )
    {
        FP_ProgressData pd = FP_ProgressData.current;

        // A negative belt ID records nothing and does not show the title plate.
        if (belt_id < 0) return;

        FP_BeltData bd = pd.org_belt[belt_id];
        TitleMatch_Data tmd = bd.data;


        // The title plate is created before recording, so it appears even when the result is a
        // draw.
        Set_TitleMatch_Name(tmd.titleName);

        // A draw leaves the side as Unknown, and that value is passed to the recording call.
        CornerSide cs = CornerSide.Unknown;
        if (MatchResult == MATCH_RESULT_RED)
        {
            cs = CornerSide.Red;
        }
        else if (MatchResult == MATCH_RESULT_BLUE)
        {
            cs = CornerSide.Blue;
        }

        // Eight entries are filled blue corner first. The range from CornerSide.Blue up to Max
        // must span exactly two corners to fill this array.
        GlobalParam.WRESTLER_DATA[] wd = new GlobalParam.WRESTLER_DATA[8];

        {
            int idx = 0;
            for (CornerSide foc = CornerSide.Blue; foc < CornerSide.Max; ++foc)
            {
                for (int j = 0; j < 4; ++j)
                {
                    GlobalParam.WRESTLER_DATA i = wd[idx] = new GlobalParam.WRESTLER_DATA();
                    // The corner enum value doubles as the first index of md.corner, so slot idx 0
                    // to 3 is corner 0 and 4 to 7 is corner 1.
                    FP_WrestlerEntryData twd = md.corner[(int)foc, j];

                    i.ctrl_no = twd.control;
                    i.wrestlerID = twd.wrestlerID;
                    i.isSecond = false;
                    i.costume_no = twd.costumeIdx;

                    ++idx;
                }
            }

        }

        if (pd.myMatchBookingData.matchKind == FP_MatchKind.Normal)
        {
            // A normal show's title match records as a defence or change; a tournament show
            // records a tournament win of the belt.
            GlobalParam.beltUpdateType = tmd.RecordData_Normal(wd, cs, res_type, "USER NAME");  // データを記録させる
        }
        else
        {
            GlobalParam.beltUpdateType = tmd.RecordData_Tournament(wd, cs, res_type, "USER NAME");  // データを記録させる
        }

        // The effect kind is derived from the update type that was just stored.
        GlobalParam.titleMatchPrdKind = tmd.GetResultPrdKind_FP(md, cs, GlobalParam.beltUpdateType);

        // Only ChampionChanged and NewChampion mark the belt as having a new holder.
        if (GlobalParam.beltUpdateType == TitleMatch_Data.BeltUpdateType.ChampionChanged  || GlobalParam.beltUpdateType == TitleMatch_Data.BeltUpdateType.NewChampion)
        {
            bd.flg_change_Holder = true;
        }
    }

    /// <summary>
    /// Saves the online match record. In normal play style a 2-on-2 match always saves the rating,
    /// while other sizes save it only when the opponent disconnected. In spectator style the value
    /// saved is 0 for a draw, 1 when the local player's side won and 2 when it lost, again only
    /// after a disconnect outside 2-on-2.
    /// </summary>
    void PreserveMatchResult_Online()
    {
        // The local lobby number. Numbers 0 and 2 count as the blue side in the win checks below.
        int user_no = GlobalParam.Lobby_PlayerNo;

        MatchResultEnum resultType = MatchEvaluation.inst.ResultType;
        // Draws are decided by result type here, not by MatchResult.
        bool isDraw = false;

        switch (resultType)
        {
            case MatchResultEnum.TimeOutDraw:
            case MatchResultEnum.RingOutDraw:
            case MatchResultEnum.KODraw:
                isDraw = true;
                break;
        }

        // The value passed to Save_MatchRecord differs by play style: the match rating here, and
        // 0, 1 or 2 in the spectator branch.
        if (GlobalParam.Lobby_PlayStyle == LOBBYINFO_PlayStyle.Normal)
        {
            // 通常対戦
            if (GlobalParam.Lobby_Vs == LOBBYINFO_VS.Vs2)
            {
                // 2vs2
                MonoSingleton<Network>.instance.Save_MatchRecord(MatchEvaluation.GetInst().EvaluateMatch());
            }
            else
            {
                // 1vs1等,対戦相手の切断の場合のみ戦績扱い
                if (MonoSingleton<Network>.instance.Is_Result_Disconnect())
                {
                    // For 1-on-1 and other sizes, a record is saved only when Is_Result_Disconnect
                    // reports a disconnect.
                    MonoSingleton<Network>.instance.Save_MatchRecord(MatchEvaluation.GetInst().EvaluateMatch());
                }
            }
        }
        else
        {
            // 観戦対戦
            if (GlobalParam.Lobby_Vs == LOBBYINFO_VS.Vs2)
            {
                // 2vs2
                if (isDraw == true)
                {
                    // ドロー扱い
                    MonoSingleton<Network>.instance.Save_MatchRecord(0);
                }
                else
                {
                    // For example, user 2 after a blue win saves 1 and user 1 saves 2. After a red
                    // win, which is also the fallback, the values are swapped.
                    if (MatchResult == WINNER_GROUP_BLUE)
                    {
                        // 前2名の勝ち
                        if (user_no == 0 || user_no == 2)
                        {
                            MonoSingleton<Network>.instance.Save_MatchRecord(1);
                        }
                        else
                        {
                            MonoSingleton<Network>.instance.Save_MatchRecord(2);
                        }
                    }
                    else
                    {
                        // 前2名の負け
                        if (user_no == 0 || user_no == 2)
                        {
                            MonoSingleton<Network>.instance.Save_MatchRecord(2);
                        }
                        else
                        {
                            MonoSingleton<Network>.instance.Save_MatchRecord(1);
                        }
                    }
                }
            }
            else
            {
                // 1vs1等,対戦相手の切断の場合のみ戦績扱い
                if (MonoSingleton<Network>.instance.Is_Result_Disconnect())
                {
                    // This is the same draw and side mapping as the 2-on-2 branch, applied only
                    // after a disconnect.
                    if (isDraw == true)
                    {
                        // ドロー扱い
                        MonoSingleton<Network>.instance.Save_MatchRecord(0);
                    }
                    else
                    {
                        if (MatchResult == WINNER_GROUP_BLUE)
                        {
                            // 前2名の勝ち
                            if (user_no == 0 || user_no == 2)
                            {
                                MonoSingleton<Network>.instance.Save_MatchRecord(1);
                            }
                            else
                            {
                                MonoSingleton<Network>.instance.Save_MatchRecord(2);
                            }
                        }
                        else
                        {
                            // 前2名の負け
                            if (user_no == 0 || user_no == 2)
                            {
                                MonoSingleton<Network>.instance.Save_MatchRecord(2);
                            }
                            else
                            {
                                MonoSingleton<Network>.instance.Save_MatchRecord(1);
                            }
                        }
                    }
                }
            }
        }
    }

    //--------------------------------------------------------------
    // 実績解除
    //--------------------------------------------------------------
    void CheckAchevement()
    {
        // The achievement checks run on every result screen. CheckUnlock decides from its own
        // state whether each one applies.
        AchievementManager.inst.CheckUnlock(AchievementEnum.FirstWin);

        AchievementManager.inst.CheckUnlock(AchievementEnum.OneNightMatchDebut);
        AchievementManager.inst.CheckUnlock(AchievementEnum.NormalMatchDebut);
        AchievementManager.inst.CheckUnlock(AchievementEnum.CageMatchDebut);
        AchievementManager.inst.CheckUnlock(AchievementEnum.BarbedWireMatchDebut);
        AchievementManager.inst.CheckUnlock(AchievementEnum.LandmineMatchDebut);
        AchievementManager.inst.CheckUnlock(AchievementEnum.SWAMatchDebut);
        AchievementManager.inst.CheckUnlock(AchievementEnum.GruesomeDebut);

        // The match counter is raised and saved before the match-count achievements are checked.
        SaveData.GetInst().statistics.matchNum++;
        SaveData.GetInst().Save();
        AchievementManager.inst.CheckUnlock(AchievementEnum.Played10Matches);
        AchievementManager.inst.CheckUnlock(AchievementEnum.Played50Matches);
        AchievementManager.inst.CheckUnlock(AchievementEnum.Played100Matches);
        AchievementManager.inst.CheckUnlock(AchievementEnum.Played500Matches);
        AchievementManager.inst.CheckUnlock(AchievementEnum.Played1000Matches);

        // The online debut check is made only for online matches.
        if (GlobalParam.flg_IsOnline) AchievementManager.inst.CheckUnlock(AchievementEnum.OnlineDebut);
    }

    //-----------
    // ｴﾌｪｸﾄ
    //-----------

    void EffectPlane_Wakeup()
    {
        // Starts the title effect. The label texture, the sound, the mode and the pair of planes
        // all come from titleMatchPrdKind. A kind not listed here leaves mode 0 and the winning
        // look.
        flg_EffectSeq = true;
        EffectPlane_Mode = 0;
        string texture_name = "telop";

        // The label texture is "telop" plus a number, with "_E" appended for English. For example,
        // Defended in English gives "telop0_E" and mode 1, and NewChampion in Japanese gives
        // "telop1" and mode 0.
        switch (GlobalParam.titleMatchPrdKind)
        {
            case GlobalParam.TitleMatchPrdKind.NewChampion:
                {
                    EffectPlane[0].SetActive(true);
                    EffectPlane[1].SetActive(true);
                    texture_name += "" + 1;

                    if (language == (int)Language.EN)
                        texture_name += "" + "_E";

                    ngui_vs.changeTexture_SizeAdjust(EffectPlane_Label, texture_name);
                    EffectPlane_Mode = 0;
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.RESULT_1, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
                    break;
                }
            case GlobalParam.TitleMatchPrdKind.Defended:
                {
                    EffectPlane[0].SetActive(true);
                    EffectPlane[1].SetActive(true);
                    texture_name += "" + 0;

                    if (language == (int)Language.EN)
                        texture_name += "" + "_E";

                    ngui_vs.changeTexture_SizeAdjust(EffectPlane_Label, texture_name);
                    EffectPlane_Mode = 1;
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.RESULT_1, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
                    break;
                }
            case GlobalParam.TitleMatchPrdKind.LostChampionship:
                {
                    EffectPlane[2].SetActive(true); EffectPlane[3].SetActive(true);
                    texture_name += "" + 2;

                    if (language == (int)Language.EN)
                        texture_name += "" + "_E";

                    ngui_vs.changeTexture_SizeAdjust(EffectPlane_Label, texture_name);
                    EffectPlane_Mode = 2;
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.RESULT_2, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
                    break;
                }
            case GlobalParam.TitleMatchPrdKind.FailedToTakeOver:
                {
                    EffectPlane[2].SetActive(true);
                    EffectPlane[3].SetActive(true);
                    texture_name += "" + 3;

                    if (language == (int)Language.EN)
                        texture_name += "" + "_E";

                    ngui_vs.changeTexture_SizeAdjust(EffectPlane_Label, texture_name);
                    EffectPlane_Mode = 3;
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.RESULT_2, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
                    break;
                }
        }

        // Winning modes show planes 0 and 1 and start plane 2's scale at 200. Losing modes show
        // planes 2 and 3, start at 300 and begin with the pulse shrinking.
        if (EffectPlane_Mode == 0 || EffectPlane_Mode == 1 || EffectPlane_Mode == 4)
        {
            EffectPlane[0].SetActive(true);
            EffectPlane[1].SetActive(true);
            EffectPlane_Scale[0] = 200f;
            EffectPlane_Scale[1] = 2f;
        }
        else
        {
            EffectPlane[2].SetActive(true);
            EffectPlane[3].SetActive(true);
            EffectPlane_Scale[0] = 300f;
            EffectPlane_Scale[1] = 2f;
            flg_EffectPlane_Mode = false;
        }

        //テロップラベル
        EffectPlane_Label.SetActive(true);
        // The label starts 1024 units above its resting place and 20 times wider, then settles in
        // EffectPlane_Update.
        EffectPlane_LabelHeight = 1024f;
        EffectPlane_LabelScale = 20f;

        // The label is placed at its starting height right away, so it does not appear at its
        // resting place for one frame.
        Vector3 pos = EffectPlane_Label.transform.localPosition;
        pos.y = EffectPlane_Label_Pos.y + EffectPlane_LabelHeight;
        EffectPlane_Label.transform.localPosition = pos;
    }

    //エフェクトプレーン更新
    void EffectPlane_Update()
    {
        // Advances one frame of the effect. The label drops and narrows every frame. The flash
        // runs its steps, and once the flash is done the winning or losing planes loop. The Update
        // states from WaitChampionPrd onward call it, so it does nothing until EffectPlane_Wakeup
        // has set flg_EffectSeq.
        if (!flg_EffectSeq) return;

        // For example, 20 becomes 16, 12.8 and so on, falling below 1 after about 14 frames and
        // then being held at 1.
        if (EffectPlane_LabelScale > 1f)
        {
            EffectPlane_LabelScale *= 0.8f;
        }
        else
        {
            EffectPlane_LabelScale = 1f;
        }
        EffectPlane_Label.transform.localScale = new Vector3(EffectPlane_LabelScale, 1f, 1f);

        // The position is set from the height before the height is reduced, so the first frame
        // shows the full 1024 offset.
        Vector3 labelPos = EffectPlane_Label.transform.localPosition;
        labelPos.y = EffectPlane_Label_Pos.y + EffectPlane_LabelHeight;
        EffectPlane_Label.transform.localPosition = labelPos;

        // Starting from 1024 with a factor of 0.74, the height drops below 0.1 after about 31
        // frames and is then fixed at 0.
        if (EffectPlane_LabelHeight < 0.1f)
        {
            EffectPlane_LabelHeight = 0f;
        }
        else
        {
            EffectPlane_LabelHeight *= 0.74f;
        }

        //--------------
        //	Scale
        //--------------
        if (EffectPlane_Telop_Flash_Seq == 3)
        {
            // Grows by 60 per second and wraps to 1 after passing 200, about a 3.3 second cycle.
            EffectPlane_Scale[1] += 60f * Time.deltaTime;
            if (EffectPlane_Scale[1] > 200)
            {
                EffectPlane_Scale[1] = 1f;
            }

            if (EffectPlane_Mode == 0 || EffectPlane_Mode == 1 || EffectPlane_Mode == 4)
            {
                EffectPlane[1].transform.localScale = new Vector3(EffectPlane_Scale[1], 1f, EffectPlane_Scale[1]);
                MeshRenderer renderer;
                // The ratio to 200 is folded at 0.5, so the ring is most visible at scale 100.
                // With the 0.7 factor below, its alpha tops out at 0.35.
                float alpha = EffectPlane_Scale[1] / 200f * 1f;
                if (alpha > 0.5f)
                {
                    alpha = 0.5f - (alpha - 0.5f);
                }
                renderer = EffectPlane[1].GetComponent<MeshRenderer>();
                renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, alpha * 0.7f));

                //ﾌﾗｯｼｭｺﾝﾊﾟｸﾄ
                EffectPlane_Flash.SetActive(true);
                // The flash alpha is folded the same way, so the background pulses up to 0.5 and
                // back down.
                EffectPlane_Flash_alpha += Time.deltaTime * 0.5f;
                if (EffectPlane_Flash_alpha > 0.9f) EffectPlane_Flash_alpha = 0.1f;
                alpha = EffectPlane_Flash_alpha;
                if (alpha > 0.5f)
                {
                    alpha = 0.5f - (alpha - 0.5f);
                }
                renderer = EffectPlane_Flash.GetComponent<MeshRenderer>();
                renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, alpha));
            }
            else
            {
                // In losing modes plane 2 pulses between 200 and 300. Shrinking by 0.997 per frame
                // takes about 135 frames and growing by 1.002 takes about 203.
                EffectPlane[2].transform.localScale = new Vector3(EffectPlane_Scale[0], 1f, EffectPlane_Scale[0]);

                // The flag flips when a bound is passed, which reverses the direction on the next
                // frame.
                if (flg_EffectPlane_Mode == false)
                {
                    EffectPlane_Scale[0] *= 0.997f;
                    if (EffectPlane_Scale[0] < 200.0f)
                    {								//resize
                        flg_EffectPlane_Mode = true;
                    }
                }
                else
                {
                    EffectPlane_Scale[0] *= 1.002f;
                    if (EffectPlane_Scale[0] > 300.0f)
                    {
                        flg_EffectPlane_Mode = false;
                    }
                }
            }
        }


        //***************
        //  FLASH
        //***************
        switch (EffectPlane_Telop_Flash_Seq)
        {
            //*************
            // ﾌﾗｯｼｭｲﾝ
            case 0:
                // Step 0 waits 0.9 s, then shows the flash at height 5 on a width of 5.
                EffectPlane_Telop_Flash_Time += Time.deltaTime;
                if (EffectPlane_Telop_Flash_Time > 0.9f)
                {
                    EffectPlane_Telop_Flash.SetActive(true);
                    EffectPlane_Telop_Flash_Scale = 5f;
                    EffectPlane_Telop_Flash_Time = 0;
                    EffectPlane_Telop_Flash.transform.localScale = new Vector3(5f, EffectPlane_Telop_Flash_Scale, 1f);
                    EffectPlane_Telop_Flash_Seq++;
                }
                break;
            //*************
            // ﾌﾗｯｼｭ更新
            case 1:
                // Shrinks by 0.8 per frame. From 5 it passes below 0.025 after about 24 frames, is
                // clamped there, and moves on.
                EffectPlane_Telop_Flash_Scale *= 0.8f;
                if (EffectPlane_Telop_Flash_Scale < 0.025f)
                {
                    EffectPlane_Telop_Flash_Scale = 0.025f;
                    EffectPlane_Telop_Flash_Seq++;

                    //勝ち勝利エフェクト発生
                    if (EffectPlane_Mode == 0 || EffectPlane_Mode == 1 || EffectPlane_Mode == 4)
                    {
                        // The particle is placed under the object named UI_Camera at a fixed local
                        // position, in winning modes only.
                        GameObject particle_obj = (GameObject)Instantiate(EffectPlane_prefab_particle_flash);
                        particle_obj.transform.parent = GameObject.Find("UI_Camera").transform; //Fix
                        particle_obj.transform.localPosition = new Vector3(0.0f, 263.0f, -1.0f);
                        particle_obj.transform.localScale = Vector3.one;
                    }
                }
                EffectPlane_Telop_Flash.transform.localScale = new Vector3(5f, EffectPlane_Telop_Flash_Scale, 1f);
                break;
            //*************
            // ﾌﾗｯｼｭ更新
            case 2:
                // Step 2 hides the flash. Step 3 is the idle step that enables the plane loop
                // above.
                EffectPlane_Telop_Flash.SetActive(false);
                EffectPlane_Telop_Flash_Seq++;
                break;
            //*************
            // 終了
            case 3:
                break;
        }
    }

    /// <summary>
    /// Brings back a player's floating user name and sets its height from NameOfsPosTbl. wres_num
    /// selects the row and pl_idx % 4 the column. For example, 2 members and player 5 read row 2,
    /// column 1, which is 1.4. The row index must stay between 0 and 4.
    /// </summary>
    void IndicateOnlineUserName( int wres_num, int pl_idx )
    {
	    //------------------
	    // ユーザー名
	    //------------------
	    Player player = PlayerMan.inst.GetPlObj( pl_idx );
	    // A missing player or name object leaves the name untouched.
	    if( player == null )			return;
	    if( player.userNameObj == null )	return;

	    // Slots 0 and 4, 1 and 5, and so on share a column.
	    int move_id = pl_idx % 4;
	    player.ResumeUserName();
	    // The name is moved to the UI_Dialog layer.
	    player.userNameObj.layer = LayerMask.NameToLayer( "UI_Dialog" );

	    player.userNameObj.transform.localPosition = new Vector3( 0, NameOfsPosTbl[wres_num,move_id], 0 );
    }

    // WrestlerDrawにユーザー名がほしい。
    void Update_WrestlerModel_Online()
    {
        // Both branches set the same layout. Only slots 0, 1, 4 and 5 get a position, and the
        // others keep the enum's default value.
        WrestlerDraw.POS_TYPE[] pos = new WrestlerDraw.POS_TYPE[8];

        if( GlobalParam.Lobby_MemberMax == 2 )
        {
            pos[0] = WrestlerDraw.POS_TYPE.LEFT_FRONT2;
            pos[4] = WrestlerDraw.POS_TYPE.RIGHT_FRONT2;
            pos[1] = WrestlerDraw.POS_TYPE.LEFT_FRONT3;
            pos[5] = WrestlerDraw.POS_TYPE.RIGHT_FRONT3;
        }
        else
        {
            pos[0] = WrestlerDraw.POS_TYPE.LEFT_FRONT2;
            pos[4] = WrestlerDraw.POS_TYPE.RIGHT_FRONT2;
            pos[1] = WrestlerDraw.POS_TYPE.LEFT_FRONT3;
            pos[5] = WrestlerDraw.POS_TYPE.RIGHT_FRONT3;
        }

        GlobalParam.WRESTLER_DATA wres_data;

        // Online mode is switched on in WrestlerDraw before any model is set.
        script_WrestlerDraw.Set_OnlineMode(true);
        for (int i = 0; i < 8; i++)
        {
            wres_data = GlobalParam.GetSelectedWrestlerData(i);

            // Slots with no controller or no wrestler are skipped, and no user name is shown for
            // them.
            if (wres_data.ctrl_no == MenuPadKind.Invalid) continue;

            if (wres_data.wrestlerID == WrestlerID.Invalid) continue;

            // The slot number itself is passed as the WrestlerID, with costume 0.
            script_WrestlerDraw.Set(
                i,
                (WrestlerID)i,                //ロースター選択されているのは0～7
                pos[i],
                0
            );
            // Lobby_MemberMax is used as the NameOfsPosTbl row.
            IndicateOnlineUserName(GlobalParam.Lobby_MemberMax,i );
        }
    }

    /// <summary>
    /// Org-mode models use a fixed layout per side: two front and two back positions. Each entry
    /// comes from the captured booking card with its own costume.
    /// </summary>
    void Update_OM_WrestlerModel()
    {
        FP_ProgressData pd = FP_ProgressData.GetCurrent();

        WrestlerDraw.POS_TYPE[] pos = new WrestlerDraw.POS_TYPE[8];

        pos[0] = WrestlerDraw.POS_TYPE.LEFT_FRONT1;
        pos[1] = WrestlerDraw.POS_TYPE.LEFT_FRONT2;
        pos[2] = WrestlerDraw.POS_TYPE.LEFT_BACK1;
        pos[3] = WrestlerDraw.POS_TYPE.LEFT_BACK2;

        pos[4] = WrestlerDraw.POS_TYPE.RIGHT_FRONT1;
        pos[5] = WrestlerDraw.POS_TYPE.RIGHT_FRONT2;
        pos[6] = WrestlerDraw.POS_TYPE.RIGHT_BACK1;
        pos[7] = WrestlerDraw.POS_TYPE.RIGHT_BACK2;

        FP_MatchData md = pd.myMatchBookingData.matchList[fpCurrentMatchCardIdx];

        for (int i = 0; i < 8; i++)
        {
            // corner[i / 4, i % 4] uses the same slot mapping as the plates in Start.
            FP_WrestlerEntryData wd = md.corner[i / 4, i % 4];

            if (wd.control == MenuPadKind.Invalid) continue;

            if (wd.wrestlerID == WrestlerID.Invalid) continue;

            script_WrestlerDraw.Set(
	            i,
	            wd.wrestlerID,                //ロースター選択されているのは0～7
                pos[i],
                wd.costumeIdx
            );
        }
    }

    /// <summary>
    /// Places the wrestler models. Org mode and online mode each go to their own method. Otherwise
    /// each side counts its regular wrestlers and seconds, and picks a layout from the two counts.
    /// </summary>
    void Update_WrestlerModel()
    {
        if (Org_GlobalParam.isPlayOrg)
        {
            Update_OM_WrestlerModel();
            return;
        }

        if (GlobalParam.flg_IsOnline)
        {
            Update_WrestlerModel_Online();
            return;
        }

        GlobalParam.WRESTLER_DATA wres_data;

        // Regular wrestler counts per side: [0] is the left side and [1] the right side.
        int[] cnt = new int[]{ 0, 0 };
        int cnt_second = 0;

        WrestlerDraw.POS_TYPE[] pos = new WrestlerDraw.POS_TYPE[8];

        //レスラー配置
        for (int i = 0; i < 4; i++)
        {
            // Left slots 0 to 3 are counted, skipping entries with no controller or no wrestler.
            wres_data = GlobalParam.GetSelectedWrestlerData(i);

            if (wres_data.ctrl_no == MenuPadKind.Invalid) continue;

            if (wres_data.wrestlerID == WrestlerID.Invalid) continue;

            if (wres_data.isSecond) cnt_second += 1;
            else cnt[0] += 1;
        }

        // For example, two regulars and no seconds on the left give FRONT1 and FRONT3. Two
        // regulars and one second give FRONT1, FRONT2 and BACK2.
        if (cnt_second == 0)
        {
            if (cnt[0] == 1) pos[0] = WrestlerDraw.POS_TYPE.LEFT_FRONT2;
            if (cnt[0] == 2)
            {
                pos[0] = WrestlerDraw.POS_TYPE.LEFT_FRONT1;
                pos[1] = WrestlerDraw.POS_TYPE.LEFT_FRONT3;
            }
            if (cnt[0] == 3)
            {
                pos[0] = WrestlerDraw.POS_TYPE.LEFT_FRONT1;
                pos[1] = WrestlerDraw.POS_TYPE.LEFT_FRONT2;
                pos[2] = WrestlerDraw.POS_TYPE.LEFT_FRONT3;
            }
            if (cnt[0] == 4)
            {
                pos[0] = WrestlerDraw.POS_TYPE.LEFT_FRONT1;
                pos[1] = WrestlerDraw.POS_TYPE.LEFT_FRONT2;
                pos[2] = WrestlerDraw.POS_TYPE.LEFT_BACK1;
                pos[3] = WrestlerDraw.POS_TYPE.LEFT_BACK2;
            }
        }
        else
        {
            // Positions are handed out by slot index, so the back positions land on seconds only
            // when seconds fill the later slots. Count pairs not listed leave those slots at the
            // default POS_TYPE value.
            if (cnt[0] == 1)
            {
                if (cnt_second == 1)
                {
                    pos[0] = WrestlerDraw.POS_TYPE.LEFT_FRONT1;
                    pos[1] = WrestlerDraw.POS_TYPE.LEFT_FRONT3;
                }
                if (cnt_second == 2)
                {
                    pos[0] = WrestlerDraw.POS_TYPE.LEFT_FRONT1;
                    pos[1] = WrestlerDraw.POS_TYPE.LEFT_FRONT3;
                    pos[2] = WrestlerDraw.POS_TYPE.LEFT_BACK3;
                }
                if (cnt_second == 3)
                {
                    pos[0] = WrestlerDraw.POS_TYPE.LEFT_FRONT1;
                    pos[1] = WrestlerDraw.POS_TYPE.LEFT_FRONT3;
                    pos[2] = WrestlerDraw.POS_TYPE.LEFT_BACK2;
                    pos[3] = WrestlerDraw.POS_TYPE.LEFT_BACK3;
                }
            }
            if (cnt[0] == 2)
            {
                if (cnt_second == 1)
                {
                    pos[0] = WrestlerDraw.POS_TYPE.LEFT_FRONT1;
                    pos[1] = WrestlerDraw.POS_TYPE.LEFT_FRONT2;
                    pos[2] = WrestlerDraw.POS_TYPE.LEFT_BACK2;
                }
                if (cnt_second == 2)
                {
                    pos[0] = WrestlerDraw.POS_TYPE.LEFT_FRONT1;
                    pos[1] = WrestlerDraw.POS_TYPE.LEFT_FRONT3;
                    pos[2] = WrestlerDraw.POS_TYPE.LEFT_BACK2;
                    pos[3] = WrestlerDraw.POS_TYPE.LEFT_BACK3;
                }
            }
            if (cnt[0] == 3)
            {
                pos[0] = WrestlerDraw.POS_TYPE.LEFT_FRONT1;
                pos[1] = WrestlerDraw.POS_TYPE.LEFT_FRONT2;
                pos[2] = WrestlerDraw.POS_TYPE.LEFT_FRONT3;
                pos[3] = WrestlerDraw.POS_TYPE.LEFT_BACK3;
            }
        }

        // The second counter is reset for the right side. The regular count uses its own cnt[1]
        // entry.
        cnt_second = 0;

        for (int i = 4; i < 8; i++)
        {
            wres_data = GlobalParam.GetSelectedWrestlerData(i);

            if (wres_data.ctrl_no == MenuPadKind.Invalid) continue;

            if (wres_data.wrestlerID == WrestlerID.Invalid) continue;

            if (wres_data.isSecond) cnt_second += 1;
            else cnt[1] += 1;
        }

        // The right side mirrors the left-side table with RIGHT_* positions on slots 4 to 7.
        if (cnt_second == 0)
        {
            if (cnt[1] == 1) pos[4] = WrestlerDraw.POS_TYPE.RIGHT_FRONT2;
            if (cnt[1] == 2)
            {
                pos[4] = WrestlerDraw.POS_TYPE.RIGHT_FRONT1;
                pos[5] = WrestlerDraw.POS_TYPE.RIGHT_FRONT3;
            }
            if (cnt[1] == 3)
            {
                pos[4] = WrestlerDraw.POS_TYPE.RIGHT_FRONT1;
                pos[5] = WrestlerDraw.POS_TYPE.RIGHT_FRONT2;
                pos[6] = WrestlerDraw.POS_TYPE.RIGHT_FRONT3;
            }
            if (cnt[1] == 4)
            {
                pos[4] = WrestlerDraw.POS_TYPE.RIGHT_FRONT1;
                pos[5] = WrestlerDraw.POS_TYPE.RIGHT_FRONT2;
                pos[6] = WrestlerDraw.POS_TYPE.RIGHT_BACK1;
                pos[7] = WrestlerDraw.POS_TYPE.RIGHT_BACK2;
            }
        }
        else
        {
            if (cnt[1] == 1)
            {
                if (cnt_second == 1)
                {
                    pos[4] = WrestlerDraw.POS_TYPE.RIGHT_FRONT1;
                    pos[5] = WrestlerDraw.POS_TYPE.RIGHT_FRONT3;
                }
                if (cnt_second == 2)
                {
                    pos[4] = WrestlerDraw.POS_TYPE.RIGHT_FRONT1;
                    pos[5] = WrestlerDraw.POS_TYPE.RIGHT_FRONT3;
                    pos[6] = WrestlerDraw.POS_TYPE.RIGHT_BACK3;
                }
                if (cnt_second == 3)
                {
                    pos[4] = WrestlerDraw.POS_TYPE.RIGHT_FRONT1;
                    pos[5] = WrestlerDraw.POS_TYPE.RIGHT_FRONT3;
                    pos[6] = WrestlerDraw.POS_TYPE.RIGHT_BACK2;
                    pos[7] = WrestlerDraw.POS_TYPE.RIGHT_BACK3;
                }
            }
            if (cnt[1] == 2)
            {
                if (cnt_second == 1)
                {
                    pos[4] = WrestlerDraw.POS_TYPE.RIGHT_FRONT1;
                    pos[5] = WrestlerDraw.POS_TYPE.RIGHT_FRONT2;
                    pos[6] = WrestlerDraw.POS_TYPE.RIGHT_BACK2;
                }
                if (cnt_second == 2)
                {
                    pos[4] = WrestlerDraw.POS_TYPE.RIGHT_FRONT1;
                    pos[5] = WrestlerDraw.POS_TYPE.RIGHT_FRONT3;
                    pos[6] = WrestlerDraw.POS_TYPE.RIGHT_BACK2;
                    pos[7] = WrestlerDraw.POS_TYPE.RIGHT_BACK3;
                }
            }
            if (cnt[1] == 3)
            {
                pos[4] = WrestlerDraw.POS_TYPE.RIGHT_FRONT1;
                pos[5] = WrestlerDraw.POS_TYPE.RIGHT_FRONT2;
                pos[6] = WrestlerDraw.POS_TYPE.RIGHT_FRONT3;
                pos[7] = WrestlerDraw.POS_TYPE.RIGHT_BACK3;
            }
        }

        // Each valid slot is set with its own wrestler and costume at the position chosen above.
        for (int i = 0; i < 8; i++)
        {
            wres_data = GlobalParam.GetSelectedWrestlerData(i);

            if (wres_data.ctrl_no == MenuPadKind.Invalid) continue;

            if (wres_data.wrestlerID == WrestlerID.Invalid) continue;

            script_WrestlerDraw.Set(
                i,
                wres_data.wrestlerID,                //ロースター選択されているのは0～7
                pos[i],
                wres_data.costume_no
            );
        }

    }

    // 判定設定
    void Set_Evaluate()
    {
        // Shows the match rating as up to three digit sprites. A leading zero hides its digit
        // unless a higher digit was shown, so 87 shows "8" and "7", 105 shows "1", "0" and "5",
        // and 5 shows only the units. The rating achievements are then checked.
        MatchEvaluation me = MatchEvaluation.GetInst();

        // The same rating is also computed in PreserveMatchResult_ForFireFromoter and
        // PreserveMatchResult_Online.
        int value = me.EvaluateMatch();

        int num = 0;
        bool flg = false;

        // 百の位
        num = value / 100;
        value -= num * 100;
        // The hundreds digit is hidden when it is zero. Otherwise it sets flg, which forces the
        // tens digit to show.
        if (num == 0)
        {
            Obj_Evaluate_Num[0].SetActive(false);
        }
        else
        {
            ngui.changeTexture_SizeAdjust(Obj_Evaluate_Num[0], "eva_num" + num);
            flg = true;
        }

        // 十の位
        num = value / 10;
        value -= num * 10;
        // A zero tens digit still shows when the hundreds digit is shown.
        if (num != 0 || flg == true)
        {
            ngui.changeTexture_SizeAdjust(Obj_Evaluate_Num[1], "eva_num" + num);
        }
        else
        {
            Obj_Evaluate_Num[1].SetActive(false);
        }

        // 一の位
        num = value;
        // The units digit is always shown, so a rating of 0 displays "0".
        ngui.changeTexture_SizeAdjust(Obj_Evaluate_Num[2], "eva_num" + num);

        // 実績判定(WIN)
        AchievementManager.inst.CheckUnlock(AchievementEnum.AchievedEvaluation_LessThan58);
        // Every rating threshold achievement is checked after each match.
        AchievementManager.inst.CheckUnlock(AchievementEnum.AchievedEvaluation_GreaterThan60);
        AchievementManager.inst.CheckUnlock(AchievementEnum.AchievedEvaluation_GreaterThan70);
        AchievementManager.inst.CheckUnlock(AchievementEnum.AchievedEvaluation_GreaterThan80);
        AchievementManager.inst.CheckUnlock(AchievementEnum.AchievedEvaluation_GreaterThan90);
        AchievementManager.inst.CheckUnlock(AchievementEnum.AchievedEvaluation_100);
    }

    /// <summary>
    /// Creates the header sprite and sets the subtitle. The mission header uses "title_17" and a
    /// mission number. Otherwise the header comes from org mode, the story caption or the battle
    /// mode, the subtitle comes from StringData.MatchType, and the rating plate gets the texture
    /// for the current language.
    /// </summary>
    void Set_Title()
    {
        UnityEngine.Vector3 offset_vec3 = UnityEngine.Vector3.zero;
        Ngui_Lib.POS loc_alig = Ngui_Lib.POS.CC;
        offset_vec3.x = -230.0f;
        offset_vec3.y = 310.0f;

        // A new empty GameObject receives the header sprite.
        Obj_Title = new UnityEngine.GameObject();

        // For example, Mission_No 8 shows "Mission No.3". The mission branch leaves the rating
        // plate texture unchanged.
        if (GlobalParam.flg_Mission_Start)
        {
            ngui.create_sprite(Obj_Title, "Obj_Title", "title_17", offset_vec3, 1, loc_alig);
            Obj_SubTitle = GameObject.Find("Label_SubTitle");
            Ngui_Lib.setText(Obj_SubTitle, "Mission No." + (GlobalParam.Mission_No - 5));
        }
        else
        {
            string tex_name = string.Empty;

            // Battle modes other than the four listed leave tex_name empty.
            if (GlobalParam.IsStoryMode() == false)
            {
                if (Org_GlobalParam.isPlayOrg)
                {
                    tex_name = "Title_07";
                }
                else
                {
                    switch (GlobalParam.m_BattleMode)
                    {
                        case GlobalParam.BattleMode.OneNightMatch:
                            tex_name = "title_11";
                            break;

                        case GlobalParam.BattleMode.Tournament:
                            tex_name = "title_12";
                            break;

                        case GlobalParam.BattleMode.OpenLeague:
                            tex_name = "title_13";
                            break;

                        case GlobalParam.BattleMode.BattleRoyal:
                            tex_name = "title_14";
                            break;
                    }
                }
            }
            else
            {
                StoryMatchSetting stMs = StoryMatchSettingManager.inst.GetStoryMatchSetting( SaveData.story_work.m_fight_no );
                switch( stMs.matchCaption )
                {
                    // An unknown caption falls through to the exhibition header.
                    default:
                    case StoryMatchSetting.MatchCaption.Exhibition:
                    {
                        tex_name = "title_11";
                        break;
                    }
                    case StoryMatchSetting.MatchCaption.TitleMatch:
                    {
                        tex_name = "title_15";
                        break;
                    }
                    case StoryMatchSetting.MatchCaption.Tournament:
                    {
                        tex_name = "title_12";
                        break;
                    }
                    case StoryMatchSetting.MatchCaption.League:
                    {
                        tex_name = "title_13";
                        break;
                    }
                    case StoryMatchSetting.MatchCaption.BattleRoyal:
                    {
                        tex_name = "title_14";
                        break;
                    }
                }
            }

            ngui.create_sprite(Obj_Title, "Obj_Title", tex_name, offset_vec3, 1, loc_alig);

            // Org mode takes the subtitle from the booking's match type. It uses index 0 when
            // there is no progress data.
            if (Org_GlobalParam.isPlayOrg)
            {
                int type = 0;
                FP_ProgressData pd = FP_ProgressData.GetCurrent();

                if (pd != null)
                {
                    type = (int)pd.myMatchBookingData.matchType;
                }

                // MatchType is indexed by language first, then by the match type number.
                tex_name = StringData.MatchType[language, type];
            }
            else
            {
                tex_name = StringData.MatchType[language, (int)GlobalParam.m_BattleRule];
            }
            Obj_SubTitle = GameObject.Find("Label_SubTitle");
            Ngui_Lib.setText(Obj_SubTitle, tex_name);


            GameObject plate = UnityEngine.GameObject.Find("UI_Root/UI_Camera/Evaluate/Evaluate_Plate");
            // Japanese uses "evaluate" and English uses "evaluate_E".
            string[] texs = { "evaluate", "evaluate_E" };
            ngui.changeTexture(plate, texs[language]);
        }


    }

    /// <summary>
    /// Each plate must have a Mark_Issue child. WRESTLER_EMPTY hides it. WINNER, LOSER and DRAW
    /// swap in circle, cross and triangle textures, and any other value leaves the texture as it
    /// is.
    /// </summary>
    void Change_Plate_IssueMark(GameObject obj, int mark)
    {
        GameObject mark_issue = obj.transform.Find("Mark_Issue").gameObject;

        if (mark == WRESTLER_EMPTY)
        {
            mark_issue.SetActive(false);

        }
        else
        {
            switch (mark)
            {
                case WRESTLER_WINNER:
                    ngui_vs.changeTexture(mark_issue, "mark_circle");
                    break;
                case WRESTLER_LOSER:
                    ngui_vs.changeTexture(mark_issue, "mark_cross");
                    break;
                case WRESTLER_DRAW:
                    ngui_vs.changeTexture(mark_issue, "mark_triangle");
                    break;
            }
        }
    }

    /// <summary>
    /// Writes the plate name and controller icon. Left plates (index below 4) use "L2_" textures
    /// and right plates use "R2_". COM maps to "_cp" and Pad1 to Pad8 map to "_01" to "_08", so
    /// Pad3 on plate 6 becomes "R2_03".
    /// </summary>
    void Change_Plate_Name_Ctrl(GameObject obj, string name, MenuPadKind ctrl, int index)
    {
        // The plate must have Label and Mark_Ctrl children.
        GameObject label = obj.transform.Find("Label").gameObject;
        UILabel l = label.GetComponent<UILabel>();

        l.text = name;

        GameObject mark_ctrl = obj.transform.Find("Mark_Ctrl").gameObject;

        // An invalid controller hides the icon but still shows the name.
        if (ctrl == MenuPadKind.Invalid)
        {
            mark_ctrl.SetActive(false);
        }
        else
        {
            if (index < 4)
            {
                switch (ctrl)
                {
                    case MenuPadKind.COM:
                        ngui_vs.changeTexture(mark_ctrl, "L2_cp");
                        break;
                    case MenuPadKind.Pad1:
                        ngui_vs.changeTexture(mark_ctrl, "L2_01");
                        break;
                    case MenuPadKind.Pad2:
                        ngui_vs.changeTexture(mark_ctrl, "L2_02");
                        break;
                    case MenuPadKind.Pad3:
                        ngui_vs.changeTexture(mark_ctrl, "L2_03");
                        break;
                    case MenuPadKind.Pad4:
                        ngui_vs.changeTexture(mark_ctrl, "L2_04");
                        break;
                    case MenuPadKind.Pad5:
                        ngui_vs.changeTexture(mark_ctrl, "L2_05");
                        break;
                    case MenuPadKind.Pad6:
                        ngui_vs.changeTexture(mark_ctrl, "L2_06");
                        break;
                    case MenuPadKind.Pad7:
                        ngui_vs.changeTexture(mark_ctrl, "L2_07");
                        break;
                    case MenuPadKind.Pad8:
                        ngui_vs.changeTexture(mark_ctrl, "L2_08");
                        break;
                }
            }
            else
            {
                switch (ctrl)
                {
                    case MenuPadKind.COM:
                        ngui_vs.changeTexture(mark_ctrl, "R2_cp");
                        break;
                    case MenuPadKind.Pad1:
                        ngui_vs.changeTexture(mark_ctrl, "R2_01");
                        break;
                    case MenuPadKind.Pad2:
                        ngui_vs.changeTexture(mark_ctrl, "R2_02");
                        break;
                    case MenuPadKind.Pad3:
                        ngui_vs.changeTexture(mark_ctrl, "R2_03");
                        break;
                    case MenuPadKind.Pad4:
                        ngui_vs.changeTexture(mark_ctrl, "R2_04");
                        break;
                    case MenuPadKind.Pad5:
                        ngui_vs.changeTexture(mark_ctrl, "R2_05");
                        break;
                    case MenuPadKind.Pad6:
                        ngui_vs.changeTexture(mark_ctrl, "R2_06");
                        break;
                    case MenuPadKind.Pad7:
                        ngui_vs.changeTexture(mark_ctrl, "R2_07");
                        break;
                    case MenuPadKind.Pad8:
                        ngui_vs.changeTexture(mark_ctrl, "R2_08");
                        break;
                }
            }
        }
    }

    // タイトルマッチ結果登録
    void TitleMatch_Record()
    {
        // Records a non-org title match into GlobalParam.TitleMatch_BeltData. During an unfinished
        // series nothing is recorded and no title plate is shown.
        if (GlobalParam.is3GamesMatch && GlobalParam.flg_MacthForceEnd == false)
        {
            return;
        }

        // The belt data must not be null here. Both callers in Start check it first.
        Set_TitleMatch_Name(GlobalParam.TitleMatch_BeltData.titleName);

        // 赤青が存在する場合はその勝敗を渡ししてデータを更新します
        CornerSide current_side = CornerSide.Unknown;
        // A draw passes CornerSide.Unknown to the normal recording call.
        if (MatchResult == MATCH_RESULT_RED)
        {
            current_side = CornerSide.Red;
        }
        else if (MatchResult == MATCH_RESULT_BLUE)
        {
            current_side = CornerSide.Blue;
        }

        // League and tournament titles go through RecordData_LeagueTournament, which sets
        // beltUpdateType through its out parameter. Other modes record with the current side and
        // then derive the effect kind.
        if (GlobalParam.m_BattleMode == GlobalParam.BattleMode.OpenLeague)
        {
            if (LeagueController.OpenLeague_Data.Block_Num == 1)
            {
                GlobalParam.titleMatchPrdKind = UpdateChampion_1BlockLeague();
            }
            else
            {
                GlobalParam.titleMatchPrdKind = UpdateChampion_FinalTournament();
            }
        }
        else if (GlobalParam.m_BattleMode == GlobalParam.BattleMode.Tournament)
        {
            GlobalParam.titleMatchPrdKind = UpdateChampion_Tournament();
        }
        else
        {
            // The user name is passed as the fixed text "USER NAME".
            GlobalParam.beltUpdateType = GlobalParam.TitleMatch_BeltData.RecordData_Normal(
                GlobalParam.Select_WrestlerData,
                current_side,
                MatchEvaluation.inst.ResultType,
                "USER NAME"
                );  // データを記録させる
            GlobalParam.titleMatchPrdKind = GlobalParam.TitleMatch_BeltData.GetResultPrdKind(
                GlobalParam.Select_WrestlerData,
                current_side,
                GlobalParam.beltUpdateType
                );
        }
        //--------------------
        // 実績解除（Title Holder V）
        //--------------------
        if( GlobalParam.beltUpdateType == TitleMatch_Data.BeltUpdateType.NewChampion ) {
            // The first-champion achievement is checked only when this result produced a new
            // champion.
            AchievementManager.inst.CheckUnlock(AchievementEnum.FirstChampion);
        }
    }

    void TitleMatch_Record_FP()
    {
        // Records org-mode titles. Normal shows record the current card if it carries a title.
        // Tournament shows record the final's belt from the first card once the final has a
        // decided result.
        FP_ProgressData pd = FP_ProgressData.current;

        // An unfinished series records nothing, matching TitleMatch_Record.
        if (GlobalParam.is3GamesMatch && GlobalParam.flg_MacthForceEnd == false)
        {
            return;
        }

        // A normal show clears the effect kind first, so a card without a title shows no effect.
        if (pd.myMatchBookingData.matchKind == FP_MatchKind.Normal)
        {
            GlobalParam.titleMatchPrdKind = GlobalParam.TitleMatchPrdKind.None;
            FP_MatchData md = pd.myMatchBookingData.matchList[fpCurrentMatchCardIdx];
            if (md.title_id >= 0)
            {
                RecordChampions_ForFirePromoter(md, md.title_id, MatchEvaluation.inst.ResultType);
            }
        }
        else
        {
            // In tournament shows the final is card 6 and the belt ID comes from card 0.
            FP_MatchData md = pd.myMatchBookingData.matchList[6];   // 決勝戦の試合番号。マッチ6.
            int beltId = pd.myMatchBookingData.matchList[0].title_id;   // トーナメントにて、タイトルマッチ時のベルト番号。1ラウンド目のベルトが有効。
            // The final must already hold a decided result, neither Draw nor Unknown, before
            // anything is recorded.
            if (beltId >= 0 && pd.myMatchBookingData.matchList[6].matchResult != FP_MatchResult.Draw && 
                pd.myMatchBookingData.matchList[6].matchResult != FP_MatchResult.Unknown )
            {
                RecordChampions_ForFirePromoter(md, beltId, MatchEvaluation.inst.ResultType);
            }
        }
        return;
    }

    // Master of Puroresu: タイトル更新
    GlobalParam.TitleMatchPrdKind UpdateChampion_1BlockLeague()
    {
        // Uses the single block's ranking to crown the league's top entry.
        LeagueController.OpenLeague_Data.FL_flg_Start[0] = true;
        // rankingGroup[0][0][0] is the entry index at the top of the block. It is used both to
        // pick the champion and as the rank passed to recording.
        int rank = LeagueController.OpenLeague_Data.rankingGroup[0][0][0];
        GlobalParam.TOURNAMENT_REGIST_DATA[] entry_data = LeagueController.OpenLeague_Data.entryData[0][0];

        // The champion entry is stored in LeagueController before recording.
        LeagueController.OpenLeague_ChampionWrestler = entry_data[rank];

        // Every entry becomes a four-member team. Each WRESTLER_DATA is built from the entry's
        // controller, wrestler and costume, with the final argument false.
        int wc = entry_data.Length;
        GlobalParam.WRESTLER_DATA[][] wd = new GlobalParam.WRESTLER_DATA[wc][];

        for (int i = 0; i < wc; ++i)
        {
            wd[i] = new GlobalParam.WRESTLER_DATA[4];
            wd[i][0] = new GlobalParam.WRESTLER_DATA(entry_data[i].ctrl_idx0, entry_data[i].wrestler_idx0, entry_data[i].costume_idx0, false);
            wd[i][1] = new GlobalParam.WRESTLER_DATA(entry_data[i].ctrl_idx1, entry_data[i].wrestler_idx1, entry_data[i].costume_idx1, false);
            wd[i][2] = new GlobalParam.WRESTLER_DATA(entry_data[i].ctrl_idx2, entry_data[i].wrestler_idx2, entry_data[i].costume_idx2, false);
            wd[i][3] = new GlobalParam.WRESTLER_DATA(entry_data[i].ctrl_idx3, entry_data[i].wrestler_idx3, entry_data[i].costume_idx3, false);
        }

        // Returns the effect kind and stores the belt update type in GlobalParam through the out
        // parameter.
        return GlobalParam.TitleMatch_BeltData.RecordData_LeagueTournament(out GlobalParam.beltUpdateType, wd, rank, MatchEvaluation.inst.ResultType, "USER NAME");
    }

    GlobalParam.TitleMatchPrdKind UpdateChampion_Tournament()
    {
        // Builds the same four-member teams from the tournament's registered entries and records
        // the champion index returned by GlobalParam.
        int rank = GlobalParam.Tournament_GetChampionEntryIdx();
        GlobalParam.TOURNAMENT_REGIST_DATA[] entry_data = GlobalParam.TournamentData.RegistData;

        int wc = entry_data.Length;
        GlobalParam.WRESTLER_DATA[][] wd = new GlobalParam.WRESTLER_DATA[wc][];

        for (int i = 0; i < wc; ++i)
        {
            wd[i] = new GlobalParam.WRESTLER_DATA[4];
            wd[i][0] = new GlobalParam.WRESTLER_DATA(entry_data[i].ctrl_idx0, entry_data[i].wrestler_idx0, entry_data[i].costume_idx0, false);
            wd[i][1] = new GlobalParam.WRESTLER_DATA(entry_data[i].ctrl_idx1, entry_data[i].wrestler_idx1, entry_data[i].costume_idx1, false);
            wd[i][2] = new GlobalParam.WRESTLER_DATA(entry_data[i].ctrl_idx2, entry_data[i].wrestler_idx2, entry_data[i].costume_idx2, false);
            wd[i][3] = new GlobalParam.WRESTLER_DATA(entry_data[i].ctrl_idx3, entry_data[i].wrestler_idx3, entry_data[i].costume_idx3, false);
        }

        // Returns the effect kind in the same way as the league version.
        return GlobalParam.TitleMatch_BeltData.RecordData_LeagueTournament(out GlobalParam.beltUpdateType, wd, rank, MatchEvaluation.inst.ResultType, "USER NAME");
    }

    GlobalParam.TitleMatchPrdKind UpdateChampion_FinalTournament()
    {	
        // Uses the league's final tournament entries and the champion index that LeagueController
        // reports.
        int rank = LeagueController.OpenLeagueFT_Get_Champion();
        GlobalParam.TOURNAMENT_REGIST_DATA[] entry_data = LeagueController.OpenLeague_Data.FT_RegistData;

        int wc = entry_data.Length;
        GlobalParam.WRESTLER_DATA[][] wd = new GlobalParam.WRESTLER_DATA[wc][];

        for (int i = 0; i < wc; ++i)
        {
            wd[i] = new GlobalParam.WRESTLER_DATA[4];
            wd[i][0] = new GlobalParam.WRESTLER_DATA( entry_data[i].ctrl_idx0, entry_data[i].wrestler_idx0, entry_data[i].costume_idx0, false );
            wd[i][1] = new GlobalParam.WRESTLER_DATA( entry_data[i].ctrl_idx1, entry_data[i].wrestler_idx1, entry_data[i].costume_idx1, false );
            wd[i][2] = new GlobalParam.WRESTLER_DATA( entry_data[i].ctrl_idx2, entry_data[i].wrestler_idx2, entry_data[i].costume_idx2, false );
            wd[i][3] = new GlobalParam.WRESTLER_DATA( entry_data[i].ctrl_idx3, entry_data[i].wrestler_idx3, entry_data[i].costume_idx3, false );
        }

        // Returns the effect kind in the same way as the other two champion methods.
        return GlobalParam.TitleMatch_BeltData.RecordData_LeagueTournament(out GlobalParam.beltUpdateType, wd, rank, MatchEvaluation.inst.ResultType, "USER NAME");
    }

    void Set_FinishSkill(string str)
    {
        // The label is found by path each time. The scene must contain Finish_SkillName/Label.
        GameObject label = GameObject.Find("Finish_SkillName/Label");
        UILabel l = label.GetComponent<UILabel>();
        l.text = str;
    }

    // プレイ時間作る
    string Make_Match_FinishTime(int min, int sec)
    {
        // Formats a finish time with an optional round prefix. For example, round 3, 12 minutes
        // and 5 seconds in English gives "3R 12 Min 5 Sec\n". Round 0 drops the prefix.
        string str_time = string.Empty;

        // Unit texts per language: minutes and seconds, with the seconds text ending in a newline.
        string[,] com = new string[,] { { " 分 ", " 秒\n" }, { " Min ", " Sec\n" } };


        // FinishRound is read from MatchEvaluation, not passed in.
        if (MatchEvaluation.GetInst().FinishRound != 0)
        {
            str_time = string.Empty + MatchEvaluation.GetInst().FinishRound + "R " + 
                min + com[language, 0] + sec + com[language, 1];
        }
        else
        {
            str_time = string.Empty + min + com[language, 0] + sec + com[language, 1];
        }

        return str_time;
    }

    //--------------------------------------------------------------
    // フェード
    //--------------------------------------------------------------
    void Check_Fade()
    {

        // Returns early when there is no Fade instance. It starts a fade-in once when fade_seq is
        // 0, sharing that counter with ToNextScene_NoPrd.
        if (Fade.inst == null) return;
        switch (fade_seq)
        {
            case 0:
                Fade.GetInst().FadeIn(10, 0);
                fade_seq++;
                break;

            case 1:
                break;
        }
    }

    //--------------------------------------------------------------
    // 結果判定
    //--------------------------------------------------------------

    // シーケンスチェック
    private void Check_Sequence()
    {
        // Runs when the Wait delay ends and chooses the next state and whether the victory screen
        // follows. Battle modes without a case leave seq at Wait, so the Wait state calls this
        // again each frame.
        flg_ChangeScene_Victory = false;
        if (GlobalParam.flg_IsOnline)
        {
            // Online and mission results always wait for a button.
            seq = Seq.Input;
        }
        else if (GlobalWork.GetInst().MatchSetting.missionNo != -1)
        {
            seq = Seq.Input;
        }
        else if (Org_GlobalParam.isPlayOrg)
        {
            // An org-mode tournament whose cards are all finished turns off auto progress and
            // heads for the victory screen.
            FP_ProgressData pd = FP_ProgressData.GetCurrent();
            if (pd.myMatchBookingData.matchKind == FP_MatchKind.Tournament && pd.myMatchBookingData.IsAllMatchesFinished() == true)
            {
                Org_GlobalParam.flg_OM_AutoProgress = false;
                flg_ChangeScene_Victory = true;
            }

            // With auto progress on, a card that no pad controls leaves at once. A card with a
            // human player waits for input.
            if (Org_GlobalParam.flg_OM_AutoProgress == true)
            {
                FP_MatchData md = pd.myMatchBookingData.matchList[pd.myMatchBookingData.currentMatchCardIdx];

                if (md.IsSomeonePadControl() == false)
                {
                    seq = Seq.ToNextScene_NoPrd;
                }
                else
                {
                    seq = Seq.Input;
                }
            }
            else
            {
                seq = Seq.Input;
            }
        }
        else
        {
            // Offline modes outside org mode. OneNightMatch and MissionMode always wait for a
            // button.
            switch (GlobalParam.m_BattleMode)
            {
                case GlobalParam.BattleMode.OneNightMatch:
                case GlobalParam.BattleMode.MissionMode:
                    seq = Seq.Input;
                    break;

                case GlobalParam.BattleMode.Tournament:
                    // A tournament final waits for a button and then goes to the victory screen.
                    if (GlobalParam.Tournament_Check_FinalMatch() == true)
                    {
                        // 最後のマッチだったらビクトリー画面を挟む
                        flg_ChangeScene_Victory = true;
                        seq = Seq.Input;
                    }
                    else
                    {
                        if (GlobalParam.TournamentData.flg_AutoProgress == true)
                        {
                            // Auto progress leaves at once only when the result-screen auto flag
                            // is also set. Otherwise it waits for a button.
                            if (GlobalParam.TournamentData.flg_Result_AutoProgress == false)
                            {
                                // 位置の自動進行有効化
                                seq = Seq.Input;
                                break;
                            }

                            seq = Seq.ToNextScene_NoPrd;
                        }
                        else
                        {
                            seq = Seq.Input;
                        }
                    }
                    break;

                case GlobalParam.BattleMode.OpenLeague:
                    // A league mission always waits for input.
                    if (GlobalParam.flg_Mission_Start)	//ミッションスタート
                    {
                        seq = Seq.Input;
                    }
                    else
                    {
                        if (LeagueController.OpenLeague_Data.flg_FinalTournament)
                        {
                            // The final of the league's final tournament leaves at once for the
                            // victory screen. Delay is not reset here, and it is already 0 or
                            // below, so the fade begins on the next frame.
                            if (LeagueController.OpenLeague_Check_FinalMatch() == true)
                            {
                                // 最後のマッチだったらビクトリー画面を挟む
                                flg_ChangeScene_Victory = true;
                                seq = Seq.ToNextScene_NoPrd;
                            }
                            else
                            {
                                if (LeagueController.OpenLeague_Data.flg_AutoProgress == true)
                                {
                                    if (LeagueController.OpenLeague_Data.flg_Result_AutoProgress == false)
                                    {
                                        // 位置の自動進行有効化
                                        seq = Seq.Input;
                                        break;
                                    }

                                    // Delay has already run out by this point, so setting it to 1
                                    // gives an automatic exit one more second on screen before the
                                    // fade.
                                    Delay = 1f;
                                    seq = Seq.ToNextScene_NoPrd;
                                }
                                else if (LeagueController.OpenLeague_Data.flg_AutoProgress_FT == true)
                                {
                                    // Final-tournament auto progress also leaves after one second.
                                    Delay = 1f;
                                    seq = Seq.ToNextScene_NoPrd;
                                }
                                else
                                {
                                    seq = Seq.Input;
                                }
                            }
                        }
                        else
                        {
                            // A league result that already requires the victory screen clears both
                            // league auto flags and leaves at once.
                            if (GlobalParam.flg_Disp_Victory == true)
                            {
                                flg_ChangeScene_Victory = true;
                                // ビクトリー画面を経由するパターンでは、リザルトでの自動進行は廃止する
                                LeagueController.OpenLeague_Data.flg_AutoProgress = false;
                                LeagueController.OpenLeague_Data.flg_Result_AutoProgress = false;
                                seq = Seq.ToNextScene_NoPrd;
                            }
                            else
                            {
                                if (LeagueController.OpenLeague_Data.flg_AutoProgress == true)
                                {
                                    if (LeagueController.OpenLeague_Data.flg_Result_AutoProgress == false)
                                    {
                                        // 位置の自動進行有効化
                                        seq = Seq.Input;
                                        break;
                                    }

                                    Delay = 1f;
                                    seq = Seq.ToNextScene_NoPrd;
                                }
                                else
                                {
                                    seq = Seq.Input;
                                }
                            }
                        }
                    }
                    break;
            }
        }
    }

    void Check_AutoProgress_Cancel()
    {
        // 実況用の設定のキャンセル
        if (GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel) == true)
        {
            // A Cancel press on any frame clears every automatic advance flag. Update calls this
            // before its switch, so cancelling during Wait makes Check_Sequence choose Input.
            GlobalParam.TournamentData.flg_AutoProgress = false;
            LeagueController.OpenLeague_Data.flg_AutoProgress = false;
            LeagueController.OpenLeague_Data.flg_AutoProgress_FT = false;

            Org_GlobalParam.flg_OM_AutoProgress = false;
        }
    }

    /// <summary>
    /// Runs the story mission caption and earned-title display one frame at a time. It returns true
    /// while either still needs frames, and ToNextScene_NoPrd waits for it. When both are done it
    /// returns false, except that a pending mission check holds the screen until Confirm is
    /// pressed.
    /// </summary>
    bool IsStoryGetCheck()
    {
        // ミッション条件案内の演出
        if( m_story_mission != null )
        {
            // The steps are: open, show, wait for a press, close, wait for the success dialog, and
            // destroy.
            switch( m_story_mission_state )
            {
                // Step 0 shows the caption at zero scale so it can grow from nothing.
                case 0:
                {
                    m_story_mission.transform.localScale = Vector3.zero;
                    m_story_mission.SetActive( true );
                    m_story_mission_state++;
                    break;
                }
                case 1:
                {
                    // Step 1 grows the height by 2.5 per frame from at least 0.01: 0.01, 0.025,
                    // 0.0625, 0.156, 0.39, 0.98, then 1 on the sixth frame.
                    float scaleY = m_story_mission.transform.localScale.y;
                    if( scaleY <= 0.01f )
                    {
                        scaleY = 0.01f;
                    }
                    // The hint appears only when the caption is fully open and the mission check
                    // is pending.
                    scaleY *= 2.5f;
                    if( scaleY >= 1.0f )
                    {
                        scaleY = 1.0f;

                        m_story_mission_state++;

                        // The hint text comes from the story fight's settings in the current
                        // language.
                        if( m_story_check == true && m_story_hint != null )
                        {
                            // ヒントの表示
                            m_story_hint.SetActive( true );
                            Transform t = m_story_hint.transform.Find("BasePlane/Label");
                            if( t != null )
                            {
                                UILabel label = t.GetComponent<UILabel>();
                                if( label != null )
                                {
                                    StoryMatchSetting stMs = StoryMatchSettingManager.inst.GetStoryMatchSetting( SaveData.story_work.m_fight_no );
                                    label.text = stMs.missionHint[language];
                                }
                            }
                        }
                    }
                    m_story_mission.transform.localScale = new Vector3( 1.0f, scaleY, 1.0f );
                    break;
                }
                case 2:
                {
                    // 何も表示していないときにボタンを押すか、クリック待ち
                    if( GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm) == true || Input.GetMouseButtonDown(0) == true )
                    {
                        // Step 2 advances on Confirm or a left click and hides the hint.
                        m_story_mission_state++;

                        if( m_story_check == true && m_story_hint != null )
                        {
                            // ヒント非表示
                            m_story_hint.SetActive( false );
                        }
                    }
                    break;
                }
                case 3:
                {
                    // Step 3 shrinks the height by 0.7 per frame. From 1 it reaches 0.01 or below
                    // after 13 frames.
                    float scaleY = m_story_mission.transform.localScale.y;
                    scaleY *= 0.7f;
                    if( scaleY <= 0.01f )
                    {
                        scaleY = 0.0f;

                        if( m_story_check == true && m_story_hint != null )
                        {
                            // 条件を満たした状態で、ヒントを出していたらサクセスが出せる
                            // サクセスを出し終わるまで、モード終了まで戻らない
                            m_story_clear = StoryScpWork.CreateMissionSuc();
                        }
                        // With a success dialog the flow goes to step 4. Otherwise it skips to
                        // step 5.
                        if( m_story_clear != null )
                        {
                            m_story_mission_state++;
                        }
                        else
                        {
                            m_story_mission_state = 5;
                        }
                    }
                    m_story_mission.transform.localScale = new Vector3( 1.0f, scaleY, 1.0f );
                    break;
                }
                case 4:
                {
                    // ミッションサクセスの表示を終えるまで
                    if( m_story_clear != null && m_story_clear.flg_Active == false )
                    {
                        // If the success dialog returns true, the fight is stored as a WIN, the
                        // earned-title display is rebuilt, and the pending check is cleared.
                        if( m_story_clear.GetResult() == true )
                        {
                            // ミッション達成したので、ストーリー進行上もクリアにする
                            SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.WIN;
                            StoryScpWork.SetStoryResultGet( ref m_story_get, m_font );
                            m_story_check = false;
                        }

                        // ミッションサクセスを削除しておく
                        Destroy( m_story_clear.gameObject );
                        m_story_clear = null;
                        m_story_mission_state++;
                    }
                    break;
                }
                case 5:
                {
                    // Step 5 destroys the caption, so later calls move on to the earned-title
                    // branch. The guide is switched to a different ID.
                    Destroy( m_story_mission );
                    m_story_mission = null;
                    // インストラクション進める
                    if( guide != null )
                    {
                        guide.ChangeID( 215 );
                    }
                    break;
                }
            }
            return true;
        }
        // The earned-title object is updated every frame until its Update returns false, and is
        // then deleted.
        if( m_story_get != null )
        {
            // 獲得
            m_story_get.SetVisible( true );
            // SetVisible is called every frame while it plays.
            if( m_story_get.Update() == false )
            {
                m_story_get.Delete();
                m_story_get = null;
            }
            return true;
        }
        // A check still pending, because no success dialog was accepted, holds the screen until
        // Confirm is pressed.
        if( m_story_check == true )
        {
            if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm) == false)
            {
                return true;
            }
            m_story_check = false;
        }

        return false;
    }

    /// <summary>
    /// For a league result that showed the victory screen, it resets the league once when
    /// flg_Initalize is set, raises the finish flag and invalidates the league save. In every case
    /// it clears flg_Disp_Victory.
    /// </summary>
    void Clear_ProgressData()
    {
        // Only the league and victory combination touches league data.
        if( GlobalParam.flg_Disp_Victory == true && GlobalParam.m_BattleMode == GlobalParam.BattleMode.OpenLeague )
        {
            if (LeagueController.OpenLeague_Data.flg_Initalize)
            {
                LeagueController.OpenLeague_Data.flg_Initalize = false;
                LeagueController.OpenLeague_Init();

                // リーグチャンピオンマッチ、リーグ最終戦トーナメント終了フラグ
                LeagueController.flg_OpenLeague_Tornament_Finish = true;
            }

            // The league save is marked invalid even when no reset was done.
            LeagueController.OpenLeague_Data.isValidSaveData_League = false;
        }
        // flg_Disp_Victory is cleared for every mode.
        GlobalParam.flg_Disp_Victory = false;
    }

    /// <summary>
    /// Creates the champion user-name dialog under the dialog camera, using this screen's pad port.
    /// flg_DialogInput is set so Update_InputDialog starts polling it.
    /// </summary>
    private void Generate_InputDialog()
    {
        // The prefab is loaded from Resources each time a dialog is created.
        prefab_InputDialog = (GameObject)Resources.Load("Interface/Prefab/Dialog_InputText");

        flg_DialogInput = true;
        Dialog_InputDialog = (GameObject)Instantiate(prefab_InputDialog);
        // The scene must contain UI_Root_Dialog/UI_DialogCamera.
        Dialog_InputDialog.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;  //Fix
        Dialog_InputDialog.transform.localScale = Vector3.one;

        script_InputDialog = Dialog_InputDialog.GetComponent<Dialog_InputText>();
        script_InputDialog.SetPadPort(padPort);

        // The rows are the language. Column 0 is the dialog title and column 1 is the default
        // name, so English shows "Input UserName" with "User" pre-filled.
        string[,] exp = new string[,] { { "ユーザー名入力", "ユーザー" }, { "Input UserName", "User" } };
        script_InputDialog.Set_Label(exp[language, 0]);
        script_InputDialog.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
        script_InputDialog.Set_Text(exp[language, 1]);
        script_InputDialog.SetInputText(exp[language, 1]);
    }

    /// <summary>
    /// Polled by the InputUserName state. It returns true while the dialog is open. On closing it
    /// stores the entered text as the title match user name, destroys the dialog and returns false,
    /// which moves Update on to FadeOut.
    /// </summary>
    private bool Update_InputDialog()
    {
        // With no dialog it returns false at once, which also moves InputUserName on to FadeOut.
        if (flg_DialogInput == false) return false;

        // The text is read only after the dialog is no longer active.
        if (script_InputDialog.flg_Active) return true;

        // 入力したテキストをセットする
        GlobalParam.Set_TitleMatch_UserName(script_InputDialog.Get_Text());

        // Dialog消して
        script_InputDialog.DeleteElement();
        // The script's own cleanup runs before its GameObject is destroyed.
        Destroy(Dialog_InputDialog);
        Dialog_InputDialog = null;
        script_InputDialog = null;
        flg_DialogInput = false;

        return false;
    }

    /// <summary>
    /// Creates a new title plate under UI_Camera at each call and fills in the given name. Both
    /// callers reach it at most once per Start.
    /// </summary>
    private void Set_TitleMatch_Name(string match_name)
    {
        // The prefab is loaded from Resources on each call.
        prefab_Title_Name = (GameObject)Resources.Load("Interface/Prefab/prefab_Title_Name", typeof(GameObject));
        Obj_TitleMatch_Name = (GameObject)Instantiate(prefab_Title_Name);
        Obj_TitleMatch_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;  //Fix
        Obj_TitleMatch_Name.transform.localPosition = new Vector3(0, 70, 0);
        Obj_TitleMatch_Name.transform.localScale = new Vector3(1, 1, 1);
        script_title_name = Obj_TitleMatch_Name.GetComponent<Dialog_Title_Name>();
        script_title_name.Set_TitleMatch_Name(match_name);
        Vector3 namepos = new Vector3(0, 170, 0);
        script_title_name.Set_TitleMatch_NamePosition(namepos);
        script_title_name.Set_TitleMatch_FrameSize(420,65);
    }

    //******************
    // 非同期シーンロード処理
    //******************
    IEnumerator LoadNext(string _scene_name)
    {
        // Starts an asynchronous load but holds activation. Unity stops the progress value at 0.9
        // until activation is allowed.
        AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);

        // Activation stays off until loading has reached the 0.9 mark.
        async.allowSceneActivation = false;

        // A zero-second WaitForSeconds yields once per frame while polling.
        while (async.progress < 0.9f)
        {
            yield return new WaitForSeconds(0.0f);
        }

        // Activation is allowed after the 0.9 mark, and the coroutine then waits for the switch to
        // finish.
        async.allowSceneActivation = true;
        yield return async;
    }

    //*****************************************************
    // 非同期シーンロード処理（RoomServer側の都合で同時切断判定が出来ないため、コルーチン上で調整してコミュニケーション回数減らす処理を追加。）
    //*****************************************************
    AsyncOperation asyncEx = null;		// このシーンでのみ利用可（非同期ロード時のステータス用）

    /// <summary>
    /// Set on a first run of LoadNextExclusion. A later run that finds it set does the fade-in and
    /// clears the state.
    /// </summary>
    bool sceneLoadEndFlag = false;		// シーン切り替え終了フラグ
    /// <summary>
    /// Set by the ToNextScene state before the load starts. It is read only on the clean-up path of
    /// LoadNextExclusion.
    /// </summary>
    bool fadeInFlag = false;			// フェードイン必要フラグ（true=必要）

    /// <summary>
    /// Loads the next scene through the shared asyncEx. StartCoroutine runs this method up to its
    /// first yield at once, so asyncEx is already set when the calling state checks asyncEx == null
    /// on the next frame. That check keeps a second load from starting.
    /// </summary>
    IEnumerator LoadNextExclusion(string _scene_name)
    {
        // まだできてない？
        if (asyncEx == null)
        {
            // An existing load is reused rather than started twice.
            asyncEx = SceneManager.LoadSceneAsync(_scene_name);
        }

        // The same 0.9 hold as in LoadNext applies before activation.
        asyncEx.allowSceneActivation = false;
        while (asyncEx.progress < 0.9f)
        {
            yield return new WaitForSeconds(0.0f);
        }

        // Activation is allowed before the flag check, so the scene can switch on either path.
        asyncEx.allowSceneActivation = true;

        // シーン切り替え終了
        if (sceneLoadEndFlag)
        {
            // フェードインする場合
            if (fadeInFlag)
            {
                // Story mode skips the fade-in here.
                if (GlobalParam.IsStoryMode() == false)
                {
                    Fade.GetInst().FadeIn(10, 0);
                }
                fadeInFlag = false;
            }

            // フィールド情報リリース
            asyncEx = null;
            sceneLoadEndFlag = false;
            yield break;
        }

        // ロード終了かつ切断まで終了していない場合
        sceneLoadEndFlag = true;
        // On a first run the flag is set and the coroutine waits on the load. asyncEx stays set,
        // which keeps the exit states from starting another load.
        yield return asyncEx;
    }

    //--------------------------------------------------------------
    // 更新
    //--------------------------------------------------------------
    void Update()
    {
        // The cancel check runs every frame before the state switch, in every state.
        Check_AutoProgress_Cancel();

        switch (seq)
        {
            // 最初のウェイト
            case Seq.Wait:
                // The Wait state gives 2 s for the result to display before Check_Sequence decides
                // what comes next.
                if (Delay > 0f)
                {
                    Delay -= Time.deltaTime;

                }
                else
                {
                    Check_Sequence();
                }

                break;

            // ボタン入力以外、フェードは実行されないようにしました
            case Seq.Input:
                // A guide-change press in the same frame takes priority, so that press cannot also
                // leave the screen.
                if( GamePadMan.GetButtonDown( padPort, ButtonAct.ChangeBtnGuid ) )
                {
                    break;
                }
                if( GamePadMan.GetButtonDown( padPort, ButtonAct.Confirm ) || 
                    GamePadMan.GetButtonDown( padPort, ButtonAct.Cancel ) || 
                    Input.GetMouseButtonDown( 0 ) )
                {
                    // Any system sound still playing, such as the crowd cheer, is stopped before
                    // the select sound.
                    Menu_SoundManager.StopSystemSE();
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1);

                    // An unfinished series or an online match goes straight to the exit without
                    // any title effect.
                    if( (GlobalParam.is3GamesMatch && 
                         GlobalParam.flg_MacthForceEnd == false) || 
                        GlobalParam.flg_IsOnline )
                    {
                        seq = Seq.ToNextScene_NoPrd;
                    }
                    else
                    {
                        // In org mode the effect plays only for normal shows with an effect kind.
                        // Tournament shows leave without it.
                        if( Org_GlobalParam.isPlayOrg )
                        {
                            FP_ProgressData pd = FP_ProgressData.GetCurrent();
                            if( pd.myMatchBookingData.matchKind == FP_MatchKind.Normal && GlobalParam.titleMatchPrdKind != GlobalParam.TitleMatchPrdKind.None )
                            {
                                // ここでリザルトプロダクト処理に移行
                                seq = Seq.StartChampionPrd;
                                // ResultProduct is activated before EffectPlane_Init, because Find
                                // skips the children of an inactive object.
                                Obj_ResultProduct.SetActive(true);
                                EffectPlane_Init();
                            }
                            else
                            {

                                seq = Seq.ToNextScene_NoPrd;

                            }
                        }
                        else if( GlobalParam.m_BattleMode == GlobalParam.BattleMode.OneNightMatch &&
                             GlobalParam.titleMatchPrdKind != GlobalParam.TitleMatchPrdKind.None )
                        {
                            // ここでリザルトプロダクト処理に移行
                            seq = Seq.StartChampionPrd;
                            Obj_ResultProduct.SetActive(true);
                            EffectPlane_Init();
                        }
                        else
                        {
                            seq = Seq.ToNextScene_NoPrd;
                        }
                    }
                }
                break;

            //********************
            // リザルトプロダクト
            case Seq.StartChampionPrd:
                // This state lasts one frame. It starts the effect, hides the victory plate and
                // gives the effect 4 s.
                EffectPlane_Wakeup();
                Obj_Victory.SetActive(false);
                seq = Seq.WaitChampionPrd;
                Delay = 4f;
                break;

            //********************
            // リザルトプロダクト更新
            case Seq.WaitChampionPrd:
                EffectPlane_Update();
                // WaitChampionPrd animates the effect and decides only on the frame where Delay
                // drops below zero.
                if (Delay > 0f)
                {
                    Delay -= Time.deltaTime;

                    if (Delay < 0f)
                    {
                        // Offline modes outside story and org mode ask for a user name when the
                        // belt changed hands or gained its first champion. Other results fade
                        // after 1 s.
                        if (GlobalParam.IsStoryMode() == false && Org_GlobalParam.isPlayOrg == false)
                        {
                            //タイトル名入力画面
                            if (GlobalParam.beltUpdateType == TitleMatch_Data.BeltUpdateType.ChampionChanged ||
                                GlobalParam.beltUpdateType == TitleMatch_Data.BeltUpdateType.NewChampion)
                            {
                                // The dialog is created once, and InputUserName polls it until it
                                // closes.
                                Generate_InputDialog();
                                seq = Seq.InputUserName;
                            }
                            else
                            {
                                Delay = 1f;
                                seq = Seq.FadeOut;
                            }
                        }
                        else
                        {
                            // Story and org-mode results skip both the name entry and the
                            // ToNextScene state, and exit through ToNextScene_NoPrd.
                            seq = Seq.ToNextScene_NoPrd;
                        }
                    }
                }
                break;

            //********************
            // リザルトプロダクトユーザ名入力
            case Seq.InputUserName:
                // The effect keeps animating behind the dialog.
                EffectPlane_Update();
                if (Update_InputDialog() == false)
                {
                    Delay = 1f;
                    seq = Seq.FadeOut;
                }
                break;

            //********************
            // リザルトプロダクト更新
            case Seq.FadeOut:
                EffectPlane_Update();
                // After 1 s a fade-out begins, and ToNextScene waits for it.
                Delay -= Time.deltaTime;
                if (Delay < 0f)
                {
                    Fade.GetInst().FadeOut(10, -1);
                    seq = Seq.ToNextScene;
                }
                break;

            case Seq.ToNextScene:
                EffectPlane_Update();
                // The exit waits for the fade to finish and for no load to be in progress.
                if (Fade.GetInst().IsFadeFinish() && asyncEx == null)
                {
                    GameObject wrestlerDraw = GameObject.Find("Scene_Manager");

                    if (wrestlerDraw != null)
                    {
                        WrestlerDraw x = wrestlerDraw.GetComponent<WrestlerDraw>();
                        if (x != null)
                        {
                            // The wrestler models are released before the next scene loads.
                            x.ReleaseWrestler();
                        }
                    }
                    // Offline belt changes outside story and org mode are saved before leaving.
                    if (Org_GlobalParam.isPlayOrg == false)
                    {
                        // タイトルマッチの変更があったらセーブデータを更新する
                        if (GlobalParam.IsStoryMode() == false && GlobalParam.beltUpdateType != TitleMatch_Data.BeltUpdateType.None)
                        {
                            SaveData.GetInst().Save();
                        }
                    }

                    // 次のシーン用フェードインフラグを真にする
                    fadeInFlag = true;

		            // 遷移 ExclusionVer
		            StartCoroutine(LoadNextExclusion(GlobalParam.Return_ResultSceneAsync()));
                }
                break;

            // Story captions and earned titles play first. The countdown and fade begin only after
            // IsStoryGetCheck returns false.
            case Seq.ToNextScene_NoPrd:
                // ターゲットミッション結果に関する演出を表示させる(表示のために戻る状態は増やさない。のでStart関数で処理を行わず、Update関数で行う)
                if( IsStoryGetCheck() == true )
                {
                    break;
                }

                // Any Delay set by Check_Sequence, such as 1 s for auto progress, is counted down
                // first.
                if (Delay > 0f)
                {
                    Delay -= Time.deltaTime;
                }
                else
                {
                    // fade_seq makes sure the fade-out starts only once. Later frames wait for it
                    // to finish.
                    if (fade_seq == 0)
                    {
                        Fade.GetInst().FadeOut(10, -1);
                        fade_seq++;
                    }
                    else
                    {
                        // Once the fade has finished, the models are released and the next scene
                        // is chosen.
                        if (Fade.GetInst().IsFadeFinish())
                        {
                            GameObject wrestlerDraw = GameObject.Find("Scene_Manager");

                            if (wrestlerDraw != null)
                            {
                                WrestlerDraw x = wrestlerDraw.GetComponent<WrestlerDraw>();
                                if (x != null)
                                {
                                    x.ReleaseWrestler();
                                }
                            }

                            // Org mode loads its next scene directly without LoadNextExclusion,
                            // and does not set fadeInFlag.
                            if (Org_GlobalParam.isPlayOrg)
                            {
                                FP_ProgressData pd = FP_ProgressData.GetCurrent();

                                // In a normal show flg_ChangeScene_Victory is not checked.
                                // Tournament shows go to the victory screen or back to the
                                // tournament scene.
                                if (pd.myMatchBookingData.matchKind == FP_MatchKind.Normal)
                                {
                                    // In a normal show, a three-game series that goes on loads
                                    // either the CPU-only match scene or the playable match scene;
                                    // otherwise the show goes on at its match screen.
                                    if (GlobalParam.is3GamesMatch && GlobalParam.Process3GameMatch())
                                    {
                                        // flg_SkipMatch_FP chooses the CPU-only match scene over
                                        // the playable match scene.
                                        if (Org_GlobalParam.flg_SkipMatch_FP)
                                        {
                                            SceneManager.LoadScene("Scene_FP_MatchCP");
                                        }
                                        else
                                        {
                                            SceneManager.LoadScene("Match");
                                        }
                                    }
                                    else
                                    {
                                        SceneManager.LoadScene("Scene_FP_Match_Normal");
                                    }
                                }
                                else if( flg_ChangeScene_Victory )
                                {
                                    // The victory screen is chosen when Check_Sequence found every
                                    // tournament card finished.
                                    SceneManager.LoadScene("Scene_Victory");
                                }
                                else
                                {
                                    SceneManager.LoadScene("Scene_FP_Match_Tournament");
                                }
                            }
                            else
                            {
						        // 遷移
						        if( asyncEx == null )
						        {
                                    // The asyncEx check stops a second load from starting on the
                                    // frames after the first call.
                                    if( flg_ChangeScene_Victory )
                                    {
                                        StartCoroutine( LoadNextExclusion( "Scene_Victory" ) );
                                    }
                                    else
                                    {
                                        // Story mode asks Scene_StoryMain for the next scene.
                                        // Other modes use the scene named by GlobalParam.
                                        if( GlobalParam.IsStoryMode() == true )
                                        {
						                    StartCoroutine(LoadNextExclusion( Scene_StoryMain.GetNext() ));
                                        }
                                        else
                                        {
						                    StartCoroutine(LoadNextExclusion( GlobalParam.Return_ResultSceneAsync()) );
                                        }
                                    }
						        }
                            }
                        }
                    }
                }
                break;
        }
    }
            
}
