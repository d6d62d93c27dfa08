/*
 * Shows the result screen after a battle royal match: the evaluation score as digit images, up to
 * eight entrant plates with name, time and finishing move, the winner's model and the match kind
 * label. Start builds all of this from MatchSetting and MatchEvaluation. For a title match it also
 * records the belt result, which sets GlobalParam.titleMatchPrdKind and beltUpdateType. Update
 * then runs a Seq state machine on those two globals: after a 2 s wait, a press either plays the
 * champion effect (with optional name entry) or goes straight to the story steps. Both paths fade
 * out, release the wrestler model and load the next scene through LoadNextExclusion. The Delay and
 * fade_seq fields are reused by several states, so each transition resets them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/**
 * BattleRoyal結果表示処理.
 * 試合結果表示処理.
 * 試合後評価画面で扱われなかったデータを表示する.
 */
public class Menu_Result_BattleRoyal : MonoBehaviour {

	// 同時に表示する最大人数.
    private const int PLATE_MAX = 8;
    // 更新状態.
    private Seq seq = Seq.Input;
    // フォント設定.
    public Font m_font;
    // 表示言語.
    private int language;
    // 表示操作ライブラリ.
    private Ngui_Lib ngui;
    /// <summary>
    /// Second Ngui_Lib, added to Scene_Manager in Start and set up with the VS menu atlas; it
    /// supplies the draw telops and the effect label textures, while ngui supplies the evaluation
    /// digits.
    /// </summary>
    private Ngui_Lib ngui_vs;

    //演出フラグ.
    private bool	flg_EffectSeq;
    //演出用テクスチャ貼り付け平面.
    private GameObject[] EffectPlane;
    //大きさの倍率.
    private float[]		EffectPlane_Scale;
    //文字貼り付け平面.
    private GameObject	EffectPlane_Label;
    //文字貼り付け文字位置.
    private Vector3		EffectPlane_Label_Pos;
    //文字強調フラッシュ.
    private GameObject	EffectPlane_Telop_Flash;
    /// <summary>
    /// Height of the flash bar; it starts at 5 and is shrunk by 0.8 per frame in
    /// EffectPlane_Update.
    /// </summary>
    private float		EffectPlane_Telop_Flash_Scale;
    /// <summary>
    /// Flash step: 0 waits, 1 shrinks the bar, 2 hides it, and 3 is the final state, in which the
    /// looping plane effects run.
    /// </summary>
    private int			EffectPlane_Telop_Flash_Seq;
    /// <summary>
    /// Seconds counted in flash step 0; the bar appears once this passes 0.9.
    /// </summary>
    private float		EffectPlane_Telop_Flash_Time;
    /// <summary>
    /// Vertical offset of the telop label above its base position; it starts at 1024 and decays
    /// toward 0.
    /// </summary>
    private float		EffectPlane_LabelHeight;
    /// <summary>
    /// Horizontal stretch of the telop label; it starts at 20 and shrinks to 1.
    /// </summary>
    private float		EffectPlane_LabelScale;
    /// <summary>
    /// Set from titleMatchPrdKind in EffectPlane_Wakeup: 0 new champion, 1 defended, 2 lost, 3
    /// failed to take the title. Modes 0 and 1 use planes 0 and 1; the other modes use planes 2 and
    /// 3.
    /// </summary>
    private int			EffectPlane_Mode;
    //エフェクトファイル名.
    private GameObject	EffectPlane_prefab_particle_flash;
    /// <summary>
    /// Full-screen flash plane whose tint alpha cycles in modes 0 and 1.
    /// </summary>
    private GameObject	EffectPlane_Flash;
    /// <summary>
    /// Raw flash phase, running from 0.1 to 0.9 and wrapping; it is folded into an alpha before
    /// use.
    /// </summary>
    private float		EffectPlane_Flash_alpha;
    /// <summary>
    /// Pulse direction for plane 2 in modes 2 and 3: false means shrinking toward 200, true means
    /// growing toward 300.
    /// </summary>
    private bool flg_EffectPlane_Mode;

    // 評価部分.
    private GameObject[] Obj_Evaluate_Num = null;
    // 評価対象モデル.
    private WrestlerDraw script_WrestlerDraw;

    // ストーリーモード関連.
    private GameObject m_story_mission;
    /// <summary>
    /// Step index for IsStoryGetCheck, from 0 to 5.
    /// </summary>
    private int m_story_mission_state;
    /// <summary>
    /// Earned-items display. IsStoryGetCheck updates it after the mission panel is gone and deletes
    /// it when its Update returns false.
    /// </summary>
    private Menu_Result_Show_Earned m_story_get;
    /// <summary>
    /// When true, the mission hint is shown and the success dialog is offered. If it is still true
    /// after the panel steps, IsStoryGetCheck waits for one more confirm press.
    /// </summary>
    private bool m_story_check;
    /// <summary>
    /// MissionHint child of the mission panel. It is kept hidden until the panel has fully opened.
    /// </summary>
    private GameObject m_story_hint;
    /// <summary>
    /// Mission success dialog, created when the panel closes. It is waited on in step 4 and then
    /// destroyed.
    /// </summary>
    private Dialog_Select m_story_clear;

    // リザルトテーブル構成プレート.
    private GameObject[] Obj_Plane;
    /// <summary>
    /// Name, Time and SkillName children of each plate. Entries share their index with Obj_Plane.
    /// </summary>
    private GameObject[] Obj_WrestlerName;
    private GameObject[] Obj_Time;
    private GameObject[] Obj_SkillName;

    /// <summary>
    /// Root of the champion effect objects. It stays inactive unless a title result effect plays.
    /// </summary>
    private GameObject Obj_ResultProduct;


    //タイトルマッチ用.
	private GameObject		prefab_InputDialog;
	/// <summary>
	/// Instance of the name entry dialog. It exists only between Generate_InputDialog and the end
	/// of Update_InputDialog.
	/// </summary>
	private GameObject		Dialog_InputDialog;
	/// <summary>
	/// True while the name dialog exists. Update_InputDialog returns false at once when this is
	/// false.
	/// </summary>
	private bool			flg_DialogInput;
	private Dialog_InputText script_InputDialog;
	/// <summary>
	/// 0 means no fade has been requested in the current state. The NextScene states use it to send
	/// FadeOut once and then poll for completion; Check_Fade uses it the same way for FadeIn.
	/// </summary>
	private int 			fade_seq;

	//チャンピオン名表示用.
	private GameObject prefab_Title_Name;
	/// <summary>
	/// Title name panel, created only when belt data is present.
	/// </summary>
	private GameObject Obj_TitleMatch_Name;
	private Dialog_Title_Name script_title_name;

    // シーンロード.
    private AsyncOperation	asyncEx;
    /// <summary>
    /// Set to true by the first LoadNextExclusion run that reaches activation. Any later run that
    /// reaches that point clears both fields and exits.
    /// </summary>
    private bool			sceneLoadEndFlag;
    // 操作間隔管理.
    private float	Delay = 2.0f;

    // 操作権限制御.
    private readonly PadPort padPort = PadPort.Any;

    /**
     * フェーズ.
     */
    private enum Seq {
        Input,				// まだキー入力から.
		ChampionPrd,		// チャンピオン時の演出.
        InputName,			// チャンピオンネーム入力.
        NextScene,			// 次のシーンへ.
        NextScene_NoPrd,	// チャンピオンと関係ない.
    };

    /**
     * 言語別表示.
     */
    static readonly string[,] time_label = {
        { "分", "秒" },
        { "Min", "Sec" },
    };
	/// <summary>
	/// Rows are indexed by language. Column 0 is the dialog title; column 1 is both the field label
	/// and the initial text.
	/// </summary>
	static readonly string[,] input_label = {
		{ "ユーザー名入力", "ユーザー" },
		{ "Input UserName", "User" }
	};

	/**
	 * 初期化.
	 */
    void Awake()
    {
        // Stored as an int because it indexes the label tables and the evaluate texture names. Row
        // 0 holds the Japanese strings and row 1 the English ones.
        language = (int)SaveData.GetLanguage();
        Cursor.visible = true;
        //ステージ曲を変える
        Menu_SoundManager.StopBGM();
        // The result BGM is selected first and then played on a loop through the progress channel.
        Menu_SoundManager.Change_BGM_Progress(MenuBGM.RESULT, false, false);
        Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
    }

    /// <summary>
    /// Builds the whole screen once: textures, plate references, labels, winner model, title match
    /// data and story panels. It then counts the match and checks achievements. The table lookups
    /// need the plates active, because GameObject.Find skips inactive objects.
    /// </summary>
    void Start()
    {
        // 操作ライブラリの初期化.
        this.ngui = Menu_ResourceManager.Get_Ngui();

        // ngui_vsを初期化する.(テクスチャ変更用).
		GameObject camera_manager = GameObject.Find("Scene_Manager");
		// The component is added at run time and initialised with the VS menu path before any
		// texture change. camera_manager is reused below to get WrestlerDraw.
		ngui_vs = camera_manager.AddComponent<Ngui_Lib>();
		ngui_vs.init("Interface/Vsmenu/Menu_VsMenu");

        // This must be looked up while it is still active, because GameObject.Find does not return
        // inactive objects. The champion path later reactivates it through this stored reference.
        this.Obj_ResultProduct = GameObject.Find("ResultProduct");
        this.Obj_ResultProduct.SetActive(false);

        //フェード初期化.
        Fade.GetInst().FadeIn(10, 0);
        
        // リザルトテーブルの取得・初期化.
        this.Obj_Plane = new GameObject[Menu_Result_BattleRoyal.PLATE_MAX];
        this.Obj_WrestlerName = new GameObject[Menu_Result_BattleRoyal.PLATE_MAX];
        this.Obj_Time = new GameObject[Menu_Result_BattleRoyal.PLATE_MAX];
        this.Obj_SkillName = new GameObject[Menu_Result_BattleRoyal.PLATE_MAX];
        
        GameObject evaluate = GameObject.Find("UI_Root/UI_Camera/Evaluate/Evaluate_Plate");
        string[] evaluate_dir = { "evaluate","evaluate_E"};
        // evaluate_dir is indexed by language, so language 1 selects the English plate texture.
        ngui.changeTexture(evaluate, evaluate_dir[language]);

        // Digit slots 0, 1 and 2 hold the hundreds, tens and ones of the score. Set_Evaluate fills
        // them, so they must be found before it is called.
        this.Obj_Evaluate_Num = new GameObject[3];
        this.Obj_Evaluate_Num[0] = GameObject.Find("Evaluate/Evaluate_Num0");
        this.Obj_Evaluate_Num[1] = GameObject.Find("Evaluate/Evaluate_Num1");
        this.Obj_Evaluate_Num[2] = GameObject.Find("Evaluate/Evaluate_Num2");
        this.Set_Evaluate();
        // Plate 0 is the winner plate and plates 1 to 7 follow. Update_WrestlerModel fills them in
        // sorted order, so the entrant at sorted position i goes on plate i.
        string[] plate_path = {"EntryList_Winner", "EntryList1", "EntryList2",
                           "EntryList3", "EntryList4", "EntryList5", "EntryList6","EntryList7"};
        
        // Each plate must exist with Name, Time and SkillName children; a missing child throws on
        // .gameObject.
        for (int i = 0; i < Menu_Result_BattleRoyal.PLATE_MAX; ++i) {
            this.Obj_Plane[i] = GameObject.Find("ResultList/BasePlane/" + plate_path[i]);

            GameObject wrestler_name = this.Obj_Plane[i].transform.Find("Name").gameObject;
            GameObject time = this.Obj_Plane[i].transform.Find("Time").gameObject;
            GameObject skill_name = this.Obj_Plane[i].transform.Find("SkillName").gameObject;

            this.Obj_WrestlerName[i] = wrestler_name;
            this.Obj_Time[i] = time;
            this.Obj_SkillName[i] = skill_name;
        }
        
        // 形態プレートの設定.
        GameObject obj = GameObject.Find("UI_Root/UI_Camera/Label_SubTitle");
        // If the kind matches no case, the label is set to an empty string.
        string title_val = string.Empty;

        MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
        if (this.language == 0) {
            switch (matchSetting.BattleRoyalKind) {
                case BattleRoyalKindEnum.BattleRoyal:
                    title_val = "ノーマル";
                    break;
                case BattleRoyalKindEnum.WinFirst:
                    title_val = "先勝式";
                    break;
                case BattleRoyalKindEnum.Endless:
                    title_val = "エンドレス";
                    break;
                case BattleRoyalKindEnum.LoseOnRingOut:
                    title_val = "オーバー・ザ・ロープ";
                    break;
                case BattleRoyalKindEnum.RoyalRumble:
                    title_val = "時間差式";
                    break;
            }
        }
        else {
            switch (matchSetting.BattleRoyalKind) {
                case BattleRoyalKindEnum.BattleRoyal:
                    title_val = "Normal";
                    break;
                case BattleRoyalKindEnum.WinFirst:
                    title_val = "First Win";
                    break;
                case BattleRoyalKindEnum.Endless:
                    title_val = "Endless";
                    break;
                case BattleRoyalKindEnum.LoseOnRingOut:
                    title_val = "Over-Rope";
                    break;
                case BattleRoyalKindEnum.RoyalRumble:
                    title_val = "Time";
                    break;
            }
        }
        Ngui_Lib.setText(obj, title_val);

        
        
        // モデル出力.
        this.script_WrestlerDraw = camera_manager.GetComponent<WrestlerDraw>();
        // This also writes the belt result into GlobalParam, and Update's first press checks that
        // result to decide whether the champion effect plays.
        this.Update_WrestlerModel();

		// ストーリーモードの場合はカットイン設定.
        this.m_story_mission = null;
        // The story fields are reset before SetStoryResult, so outside story mode IsStoryGetCheck
        // finds them all empty and returns false at once.
        this.m_story_mission_state = 0;
        this.m_story_get = null;
        this.m_story_check = false;
        this.m_story_hint = null;
        this.m_story_clear = null;
		if (GlobalParam.IsStoryMode()) {
			// SetStoryResult fills the mission panel and the earned display through ref, and
			// either may stay null.
			StoryScpWork.SetStoryResult(ref this.m_story_mission, ref this.m_story_get, this.m_font);
			if (this.m_story_mission != null) {
				// The hint is found and hidden at once. IsStoryGetCheck shows it only after the
				// panel has fully opened.
				Transform hint = this.m_story_mission.transform.Find("MissionHint");
				if (hint != null) {
					hint.gameObject.SetActive(false);
					this.m_story_hint = hint.gameObject;
				}
				// The post-fight hint is armed unless the story fight was won (as in Menu_Result).
				// Without a mission panel it stays off, and IsStoryGetCheck never waits on it.
				if (SaveData.story_work.m_fight_result != StoryWork.FIGHT_RESULT.WIN) {
					this.m_story_check = true;
				}
			}
		}

        //アチーブメント開放処理.
        //1人目.
        AchievementManager.inst.CheckUnlock(AchievementEnum.FirstWin);
        //バトルロイヤルデビュー.
        AchievementManager.inst.CheckUnlock(AchievementEnum.BattleRoyalDebut);
        //通常デビュー
        AchievementManager.inst.CheckUnlock(AchievementEnum.NormalMatchDebut);
        //10本試合終了.
        SaveData.GetInst().statistics.matchNum++;
        // The match count is incremented and saved before the play-count achievements are checked.
        SaveData.GetInst().Save();
        AchievementManager.inst.CheckUnlock(AchievementEnum.Played10Matches);
        //50本試合終了.
        AchievementManager.inst.CheckUnlock(AchievementEnum.Played50Matches);
        //100本試合終了.
        AchievementManager.inst.CheckUnlock(AchievementEnum.Played100Matches);
        //500本試合終了.
        AchievementManager.inst.CheckUnlock(AchievementEnum.Played500Matches);
        //1000本試合終了.
        AchievementManager.inst.CheckUnlock(AchievementEnum.Played1000Matches);
    }

    /**
     * 演出初期化.
     */
    void EffectPlane_Init() {
        // Finds and hides the four effect planes, the telop label, the flash bar and the
        // background flash. It also sets their start values and loads the particle prefab. It runs
        // on the first press, while ResultProduct is active, so the finds can succeed.
        flg_EffectSeq = false;
        // Planes 0 and 1 serve modes 0 and 1; planes 2 and 3 serve modes 2 and 3.
        EffectPlane = new GameObject[4];
        EffectPlane[0] = GameObject.Find("Effect_Plane1");
        EffectPlane[1] = GameObject.Find("Effect_Plane2");
        EffectPlane[2] = GameObject.Find("Effect_Plane3");
        EffectPlane[3] = GameObject.Find("Effect_Plane4");
        EffectPlane[0].SetActive(false);
        EffectPlane[1].SetActive(false);
        EffectPlane[2].SetActive(false);
        EffectPlane[3].SetActive(false);
        // Index 0 is the pulsing size of plane 2 in modes 2 and 3. Index 1 is the growing size of
        // plane 1 in modes 0 and 1. EffectPlane_Wakeup replaces both values.
        EffectPlane_Scale = new float[2];
        EffectPlane_Scale[0] = 1.0f;
        EffectPlane_Scale[1] = 2.0f;

        EffectPlane_Label = GameObject.Find("Telop_Label");
        // The base position is captured here; later frames offset the label from this value.
        EffectPlane_Label_Pos = EffectPlane_Label.transform.localPosition;
        EffectPlane_Label.SetActive(false);

        EffectPlane_Telop_Flash = GameObject.Find("Telop_Flash");
        EffectPlane_Telop_Flash_Scale = 2.0f;
        EffectPlane_Telop_Flash_Seq = 0;
        EffectPlane_Telop_Flash_Time = 0.0f;
        EffectPlane_Telop_Flash.SetActive(false);
        EffectPlane_Flash = GameObject.Find("FlashBg");
        EffectPlane_Flash.SetActive(false);
        EffectPlane_Flash_alpha = 0.0f;

        //エフェクト.
        EffectPlane_prefab_particle_flash	= (GameObject)Resources.Load("Interface/Effect/prefab_particle_flash");
    }

    /**
     * 演出開始.
     */
    void EffectPlane_Wakeup() {
        // Starts the title result effect: it picks planes, the telop texture, the sound and the
        // mode from titleMatchPrdKind, then lifts and stretches the label for its drop-in. The
        // texture name is "telop", a case digit and "_E" for English; for example, Defended in
        // English gives "telop0_E".
        flg_EffectSeq = true;
        EffectPlane_Mode = 0;
        string labeimage = "telop";
        // Only called when titleMatchPrdKind is not None. If no case matches, the mode stays 0.
        switch (GlobalParam.titleMatchPrdKind) {
            case GlobalParam.TitleMatchPrdKind.NewChampion:			//チャンピオンが新規.
                EffectPlane[0].SetActive(true);
                EffectPlane[1].SetActive(true);
                labeimage += "1";
                if (language == 1) {
                    labeimage += "_E";
                }
                ngui_vs.changeTexture_SizeAdjust(
                    EffectPlane_Label, labeimage);
                EffectPlane_Mode = 0;
                Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.RESULT_1, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                break;
            case GlobalParam.TitleMatchPrdKind.Defended:			//防衛に成功.
                EffectPlane[0].SetActive(true);
                EffectPlane[1].SetActive(true);
                labeimage += "0";
                if (language == 1) {
                    labeimage += "_E";
                }
                ngui_vs.changeTexture_SizeAdjust(
                    EffectPlane_Label, labeimage);
                EffectPlane_Mode = 1;
                Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.RESULT_1, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                break;
            case GlobalParam.TitleMatchPrdKind.LostChampionship:	//防衛に失敗.
                EffectPlane[2].SetActive(true);
                EffectPlane[3].SetActive(true);
                labeimage += "2";
                if (language == 1) {
                    labeimage += "_E";
                }
                ngui_vs.changeTexture_SizeAdjust(
                    EffectPlane_Label, labeimage);
                EffectPlane_Mode = 2;
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.RESULT_2, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                break;
            case GlobalParam.TitleMatchPrdKind.FailedToTakeOver:	//奪取に失敗.
                EffectPlane[2].SetActive(true);
                EffectPlane[3].SetActive(true);
                labeimage += "3";
                if (language == 1) {
                    labeimage += "_E";
                }
                ngui_vs.changeTexture_SizeAdjust(
                    EffectPlane_Label, labeimage);
                EffectPlane_Mode = 3;
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.RESULT_2, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                break;
        }
        // After the switch, the mode picks the planes and the start scales: 200 for plane 1's ring
        // or 300 for plane 2's pulse. The pulse starts in the shrinking direction.
        if (EffectPlane_Mode == 0 ||
            EffectPlane_Mode == 1 ||
            EffectPlane_Mode == 4) {
            EffectPlane[0].SetActive(true);
            EffectPlane[1].SetActive(true);
            EffectPlane_Scale[0] = 200.0f;
            EffectPlane_Scale[1] = 2.0f;
        } else {
            EffectPlane[2].SetActive(true);
            EffectPlane[3].SetActive(true);
            EffectPlane_Scale[0] = 300.0f;
            EffectPlane_Scale[1] = 2.0f;
            flg_EffectPlane_Mode = false;
        }
        EffectPlane_Label.SetActive(true);
        // The label starts 1024 units above its base at 20 times its width. EffectPlane_Update
        // shrinks both values back.
        EffectPlane_LabelHeight = 1024.0f;
        EffectPlane_LabelScale = 20.0f;
        Vector3 tmp_pos = EffectPlane_Label.transform.localPosition;
        tmp_pos.y = EffectPlane_Label_Pos.y + EffectPlane_LabelHeight;
        EffectPlane_Label.transform.localPosition = tmp_pos;
    }

    /**
     * 演出.
     */
    void EffectPlane_Update() {
        // Stays off until EffectPlane_Wakeup runs. The NextScene and InputName states call this
        // every frame, so the guard lets them run without the effect.
        if (flg_EffectSeq == false) {
            return;
        }
        // Per-frame decay, so timing depends on frame rate: 20 reaches 0.88 after 14 frames, and
        // the next frame snaps it to 1.
        if (EffectPlane_LabelScale > 1) {
            EffectPlane_LabelScale *= 0.8f;
        } else {
            EffectPlane_LabelScale = 1.0f;
        }
        EffectPlane_Label.transform.localScale = new Vector3(EffectPlane_LabelScale, 1.0f, 1.0f);
        Vector3 tmp_pos = EffectPlane_Label.transform.localPosition;
        // The position is applied before the height decays, so the first frame shows the full 1024
        // offset.
        tmp_pos.y = EffectPlane_Label_Pos.y + EffectPlane_LabelHeight;
        EffectPlane_Label.transform.localPosition = tmp_pos;

        // The height falls by 0.74 per frame; 1024 drops below 0.1 after 31 frames and is then
        // held at 0.
        if (EffectPlane_LabelHeight < 0.1f) {
            EffectPlane_LabelHeight = 0.0f;
        } else {
            EffectPlane_LabelHeight *= 0.74f;
        }

        // The looping plane effects start only after the flash bar has finished and the step has
        // reached 3.
        if(EffectPlane_Telop_Flash_Seq==3){
			// Grows at 60 per second and wraps from above 200 to 1, giving a cycle of about 3.3
			// seconds.
			EffectPlane_Scale[1] += 60.0f * Time.deltaTime;
			if (EffectPlane_Scale[1] > 200) {
				EffectPlane_Scale[1] = 1.0f;
			}
			if(EffectPlane_Mode==0 ||
				EffectPlane_Mode==1 ||
				EffectPlane_Mode==4) {
				EffectPlane[1].transform.localScale = new Vector3(EffectPlane_Scale[1], 1.0f, EffectPlane_Scale[1]);
				// Folds the ring size into a triangle wave that peaks at 0.5 at size 100; for
				// example, size 150 gives 0.75, which folds to 0.25. The tint then scales it by
				// 0.7.
				float alpha = EffectPlane_Scale[1] / 200.0f * 1.0f;
				if (alpha > 0.5f) {
					alpha = 0.5f - (alpha - 0.5f);
				}
				MeshRenderer rend = EffectPlane[1].GetComponent<MeshRenderer>();
				rend.material.SetColor ("_TintColor", new Color(0.5f, 0.5f, 0.5f, alpha*0.7f));
				EffectPlane_Flash.SetActive (true);
				// The flash phase rises by 0.5 per second from 0.1 to 0.9 and wraps. It is folded
				// like the ring alpha, so 0.7 gives 0.3.
				EffectPlane_Flash_alpha += (Time.deltaTime * 0.5f);
				if (EffectPlane_Flash_alpha > 0.9f) {
					EffectPlane_Flash_alpha = 0.1f;
				}
				alpha = EffectPlane_Flash_alpha;
				if (alpha > 0.5f) {
					alpha = 0.5f - (alpha - 0.5f);
				}
				rend = EffectPlane_Flash.GetComponent<MeshRenderer>();
				rend.material.SetColor ("_TintColor", new Color(0.5f, 0.5f, 0.5f, alpha));
			} else {
				// Per-frame factors move plane 2 between about 200 and 300. For example, shrinking
				// by 0.997 per frame takes about 135 frames to fall from 300 below 200.
				EffectPlane[2].transform.localScale = new Vector3(EffectPlane_Scale[0], 1.0f, EffectPlane_Scale[0]);
				if(flg_EffectPlane_Mode==false) {
					EffectPlane_Scale[0] *= 0.997f;
					if (EffectPlane_Scale[0] < 200.0f) {
						flg_EffectPlane_Mode = true;
					}
				} else {
					EffectPlane_Scale[0] *= 1.002f;
					if (EffectPlane_Scale[0] > 300.0f) {
						flg_EffectPlane_Mode = false;
					}
				}
			}
        }

        // Flash bar sequence. Step 0 waits 0.9 s and then shows the bar at height 5. Step 1
        // shrinks it by 0.8 per frame to the 0.025 floor, which takes 24 frames. Step 2 hides it.
        switch (EffectPlane_Telop_Flash_Seq) {
            case 0:
                EffectPlane_Telop_Flash_Time += Time.deltaTime;
                if (EffectPlane_Telop_Flash_Time > 0.9f) {
                    EffectPlane_Telop_Flash.SetActive(true);
                    EffectPlane_Telop_Flash_Scale = 5.0f;
                    EffectPlane_Telop_Flash_Time = 0.0f;
                    EffectPlane_Telop_Flash.transform.localScale = new Vector3(
                         5.0f, EffectPlane_Telop_Flash_Scale, 1.0f);
                    EffectPlane_Telop_Flash_Seq++;
                }
            break;
            case 1:
                EffectPlane_Telop_Flash_Scale *= 0.8f;
                if (EffectPlane_Telop_Flash_Scale < 0.025f) {
                    EffectPlane_Telop_Flash_Scale = 0.025f;
                    EffectPlane_Telop_Flash_Seq++;
                    // For modes 0 and 1, a particle flash is spawned under UI_Camera at (0, 263,
                    // -1) on the frame the bar collapses.
                    if (EffectPlane_Mode == 0 ||
                        EffectPlane_Mode == 1 ||
                        EffectPlane_Mode == 4) {
                        GameObject go = Object.Instantiate(EffectPlane_prefab_particle_flash);
                        go.transform.parent = GameObject.Find("UI_Camera").transform;
                        go.transform.localPosition = new Vector3(0, 263, -1);
                        go.transform.localScale = Vector3.one;

                    }
                }
                EffectPlane_Telop_Flash.transform.localScale = new Vector3(
                    5.0f, EffectPlane_Telop_Flash_Scale, 1.0f);
            break;
            case 2:
                EffectPlane_Telop_Flash.SetActive(false);
                EffectPlane_Telop_Flash_Seq++;
            break;
        }
    }

    /**
     * 評価の反映.
     */
    private void Set_Evaluate()
    {
        // Splits the score into hundreds, tens and ones. A zero leading digit is hidden, except
        // that a zero tens digit stays visible when hundreds are shown. For example, 87 hides the
        // hundreds and shows 8 and 7; 105 shows 1, 0 and 5; 5 shows only 5.
        int nEvalutaion = MatchEvaluation.GetInst().EvaluateMatch();
        int No;
        bool flag = false;

        No = nEvalutaion / 100;
        nEvalutaion %= 100;
        if (No == 0)
        {
            this.Obj_Evaluate_Num[0].SetActive(false);
        }
        else
        {
            this.ngui.changeTexture_SizeAdjust(this.Obj_Evaluate_Num[0], "eva_num" + No);
            flag = true;
        }

        No = nEvalutaion / 10;
        nEvalutaion %= 10;
        if (No != 0 || flag) {
            this.ngui.changeTexture_SizeAdjust(this.Obj_Evaluate_Num[1], "eva_num" + No);
        }
        else {
            this.Obj_Evaluate_Num[1].SetActive(false);
        }

        No = nEvalutaion;
        // The ones digit is always set, so a score of 0 shows a single 0.
        this.ngui.changeTexture_SizeAdjust(this.Obj_Evaluate_Num[2], "eva_num" + No);

        //評価解除処理.
        //58以下.
        AchievementManager.inst.CheckUnlock(AchievementEnum.AchievedEvaluation_LessThan58);
        //60以上.
        AchievementManager.inst.CheckUnlock(AchievementEnum.AchievedEvaluation_GreaterThan60);
        //70以上.
        AchievementManager.inst.CheckUnlock(AchievementEnum.AchievedEvaluation_GreaterThan70);
        //80以上.
        AchievementManager.inst.CheckUnlock(AchievementEnum.AchievedEvaluation_GreaterThan80);
        //90以上.
        AchievementManager.inst.CheckUnlock(AchievementEnum.AchievedEvaluation_GreaterThan90);
        //100.
        AchievementManager.inst.CheckUnlock(AchievementEnum.AchievedEvaluation_100);
    }

    /**
     * 上位8人のレスラーをモデルを使って表示.
     */
    private void Update_WrestlerModel()
    {
        // Collects the entrants from the first eight slots, sorts them by a key and fills the
        // plates in that order. It shows the winner's model or draw telops, then records the title
        // match result into GlobalParam for Update to use.
        MatchEvaluation matchEval   = MatchEvaluation.inst;
        MatchSetting    matchSet    = GlobalWork.inst.MatchSetting;
        // 表示プレート数で得られるレスラー数を求める.
        int max     = Menu_Result_BattleRoyal.PLATE_MAX;
        int[] times = new int[max];
        int[] index = new int[max];
        // Stays -1 when no entrant has the Winner position, which leads to the draw telops.
        int winner  = -1;

        // 生存タイムでソートする.
        int cnt = 0;
        // Slots without an entry are skipped. cnt counts the entrants, and index packs their slot
        // numbers so they can be sorted with times.
        for (int i = 0; i < max; ++i) {
            MatchWrestlerInfo wrestlerInfo = matchSet.matchWrestlerInfo[i];
            if (!wrestlerInfo.entry) {
                continue;
            }
            PlayerMatchResult plResult = matchEval.PlResult[i];
            index[cnt] = i;
            if (plResult.resultPosition == ResultPosition.Winner){
                winner = i;
                // The winner gets key -2, and WinFirst losers get -1, so they sort apart from the
                // time keys, which are 0 or more.
                times[cnt] = -2;
			}
			else if(matchSet.BattleRoyalKind == BattleRoyalKindEnum.WinFirst && plResult.resultPosition == ResultPosition.Loser){
				times[cnt] = -1;
			}
			else {
                // The key is minutes × 100 + seconds, so 3:05 gives 305. Because seconds are below
                // 60, the key keeps time order: 2:59 gives 259, which is less than 300 for 3:00.
                times[cnt] = plResult.finishTime.min * 100 + plResult.finishTime.sec;
            }
            ++cnt;
        }
        // Sorts times and index together over 0 to cnt-1; with no entrants the range is empty.
        Misc.QuickSort_Int(times, index, 0, 0, cnt-1);


        // モデル表示設定.
        if (winner < 0) {
            // 勝者不在の場合を考慮しての引き分け用テロップ表示.
            GameObject telop = GameObject.Find("UI_Camera/ResultList/Telop_Issue_Left");
            this.ngui_vs.changeTexture_SizeAdjust(telop, "telop_draw");
            telop = GameObject.Find("UI_Camera/ResultList/Telop_Issue_Right");
            this.ngui_vs.changeTexture_SizeAdjust(telop, "telop_draw");
        }
        else {
            // オンライン対戦時.
            if (GlobalParam.flg_IsOnline) {
                // Online, the winner's slot number is passed as its WrestlerID with costume 0;
                // offline, the ID and costume come from the match settings.
                this.script_WrestlerDraw.Set_OnlineMode(true);
                this.script_WrestlerDraw.Set(winner,
                                             (WrestlerID)winner,
                                             WrestlerDraw.POS_TYPE.CENTER_RIGHT,
                                             0);
            } else {
                MatchWrestlerInfo wrestlerInfo = matchSet.matchWrestlerInfo[winner];
                this.script_WrestlerDraw.Set(winner,
                                             wrestlerInfo.wrestlerID,
                                             WrestlerDraw.POS_TYPE.CENTER_RIGHT,
                                             wrestlerInfo.costume_no);
            }
        }

        // プレートに設定.
        for (int i = 0; i < Menu_Result_BattleRoyal.PLATE_MAX; ++i) {
            // Plates past the entrant count are cleared and hidden by passing -1.
            if (i >= cnt) {
                this.Update_ResultTable(i,
                                        -1,
                                        null,
                                        null,
                                        WinningTechDispType.FinishMove);
                continue;
            }
            int no = index[i];
            // オンライン対戦時.
            if (GlobalParam.flg_IsOnline) {
                // Online, the sorted slot number is mapped through the costume slot table before
                // the result is read.
                int[] costumeSlot = new int[8];
                MonoSingleton<Network>.instance.Online_Wrestler_CostumeSlot(costumeSlot);
                no = costumeSlot[no];
            }
            PlayerMatchResult plResult = matchEval.PlResult[no];
            MatchTime mt = null;
            FinishMoveInfo fm = null;
            // A negative number leaves mt and fm null, so the plate would show "-" for time and
            // move.
            if (no >= 0) {
                mt = plResult.finishTime;
                fm = plResult.finishMove[0];
            }
            
			// WinFirst shows time and move only on the first two plates; later plates get a name
			// with "-" in both columns.
			if(matchSet.BattleRoyalKind == BattleRoyalKindEnum.WinFirst){
				//先勝バトルロイヤルの場合は表示を1位2位のみにする
				if(i <= 1){
                    this.Update_ResultTable(i, no, mt, fm, plResult.dispType);
				}else{
					this.Update_ResultTable(i, no, null, null, WinningTechDispType.FinishMove);
				}
			}else{
                this.Update_ResultTable(i, no, mt, fm, plResult.dispType);
			}

        }

        // Both globals are reset first, so a match without belt data leaves them at None. This
        // sends Update straight to NextScene_NoPrd.
        GlobalParam.titleMatchPrdKind = GlobalParam.TitleMatchPrdKind.None;
        GlobalParam.beltUpdateType = TitleMatch_Data.BeltUpdateType.None;
        if (GlobalParam.TitleMatch_BeltData != null) {
            this.Set_TitleMatch_Name();

            // The belt data returns the effect kind and gives the update type through out. A
            // literal name string is passed here; the entered name is stored later by
            // Update_InputDialog.
            GlobalParam.titleMatchPrdKind =
            GlobalParam.TitleMatch_BeltData.RecordData_BattleRoyal(
                out GlobalParam.beltUpdateType,
                GlobalParam.Select_WrestlerData, winner, MatchEvaluation.inst.ResultType,
                "User Name");
        }
	}

    /**
     * リザルトテーブルの更新.
     * @param[in] i         プレート番号.
     * @param[in] w_index   レスラー番号.
     * @param[in] time      レスラー時間.
     * @param[in] fm        勝利技情報.
     * @param[in] disp_type 勝利技表示種別.
     */
	private void Update_ResultTable(int i,
									int w_index,
									MatchTime time,
									FinishMoveInfo fm = null,
									WinningTechDispType disp_type = WinningTechDispType.FinishMove)
    { 
        // Fills one plate, or hides it when w_index is negative. The name comes from online data
        // or the match settings, the time from MatchTime, and the move from the finish move, or
        // the foul text when disp_type is Foul.
        MatchSetting matchSetting = GlobalWork.inst.MatchSetting;

        // A hidden plate has its labels emptied as well, so no stale text remains.
        if (w_index < 0)
        {
            this.Set_Label(this.Obj_WrestlerName[i], string.Empty);
            this.Set_Label(this.Obj_Time [i], string.Empty);
            this.Set_Label(this.Obj_SkillName[i], string.Empty);
            this.Obj_Plane[i].SetActive(false);
            return;
        }

        string str_01;
        // オンライン対戦時.
        if (GlobalParam.flg_IsOnline) {
            // Online, an index beyond the lobby member count shows "-" as the name.
            if (w_index >= MonoSingleton<Network>.instance.Get_Lobby_MemberNum()) {
                str_01 = "-";
            }
            else {
                str_01 = Online_WrestlerData.GetWrestlerName(w_index);
            }
        } else {
            WrestlerID wrestlerID = matchSetting.matchWrestlerInfo[w_index].wrestlerID;
            str_01 = GlobalParam.Get_WrestlerName(wrestlerID);
        }
        this.Set_Label(this.Obj_WrestlerName[i], str_01);

        string str_02;
        if (time == null) {
            this.Set_Label(this.Obj_Time[i], "-");
        }
        else
        {
            // No zero padding: 3 minutes 5 seconds gives "3Min5Sec" in English and "3分5秒" in
            // Japanese.
            str_02 = time.min + time_label[this.language, 0] + time.sec + time_label[this.language, 1];
            this.Set_Label(this.Obj_Time[i], str_02);
        }

        // Stays "-" when fm is null, which covers cleared plates and WinFirst plates after the
        // second.
        string str_03 = "-";

        // 技種別設定.
        if(fm != null)
        {
            if(disp_type == WinningTechDispType.Foul){
                str_03 = StringData.FinishMove[this.language, 0];
            }else{
                str_03 = MatchEvaluation.GetWinningTechName(fm);
            }
   
        }
        this.Set_Label(this.Obj_SkillName[i], str_03);
    }

    /**
     * タイトルマッチとして、ベルトデータをセットする.
     */
    void Set_TitleMatch_Name()
    {
        //チャンピオンネーム生成.
		prefab_Title_Name = (GameObject)Resources.Load("Interface/Prefab/prefab_Title_Name", typeof(GameObject));
		// Makes the title name panel under UI_Camera and places it at (-275, 175) with a 420 by 65
		// frame. Only Update_WrestlerModel calls this, and only when belt data is present.
		Obj_TitleMatch_Name = Instantiate(prefab_Title_Name) as GameObject;
        Obj_TitleMatch_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
        Obj_TitleMatch_Name.transform.localPosition = Vector3.zero;
        Obj_TitleMatch_Name.transform.localScale = Vector3.one;
        
        script_title_name = Obj_TitleMatch_Name.GetComponent<Dialog_Title_Name>();

        string name = GlobalParam.TitleMatch_BeltData.titleName;
        script_title_name.Set_TitleMatch_Name(name);
        Vector3 pos = new Vector3(-275, 175, 0);
        script_title_name.Set_TitleMatch_NamePosition(pos);
        script_title_name.Set_TitleMatch_FrameSize(420, 65);
    }

    /**
     *	文字列設定.
     */
    private void Set_Label(GameObject obj, string str)
    {
        // Every plate field must have a child named "Label" with a UILabel, or this throws.
        GameObject label_obj = obj.transform.Find("Label").gameObject;
        UILabel label = label_obj.GetComponent<UILabel>();
        label.text = str;
    }

    /**
     * フェードチェック.
     */
    void Check_Fade()
    {
        // Does nothing without a fade instance. With fade_seq at 0 it requests FadeIn once and
        // moves to 1, so later calls do nothing until fade_seq is reset.
        if(Fade.inst == null){
            return;
        }

        switch (this.fade_seq) {
            case 0:
            Fade.GetInst().FadeIn(10, 0);
                this.fade_seq += 1;
                break;
            case 1:
                break;
        }
    }

    //************************************************
    /**
     * ストーリーでのGET演出.
     */
    private bool IsStoryGetCheck() {
        // Runs one story step per frame and returns true while any step still needs frames; Update
        // waits until this returns false. The steps open the mission panel, wait for confirm,
        // close it, handle the success dialog, show the earned display, then wait for one last
        // press if m_story_check is still set.
        if (this.m_story_mission != null) {
            switch (m_story_mission_state) {
                case 0:
                    // The panel starts at zero scale so step 1 can grow it.
                    this.m_story_mission.transform.localScale = Vector3.zero;
                    this.m_story_mission.SetActive(true);
                    m_story_mission_state++;
                    break;
                case 1:
                    // Reads the y scale, which is the axis being grown. From the 0.01 floor, ×2.5
                    // per frame gives 0.025, 0.0625, 0.156, 0.39, 0.977 and then the 1.0 clamp, so
                    // the panel opens in 6 frames.
                    float size_x = this.m_story_mission.transform.localScale.y;
                    if (size_x <= 0.01f) {
                        size_x = 0.01f;
                    }
                    size_x *= 2.5f;
                    if (size_x >= 1.0f) {
                        size_x = 1.0f;
                        m_story_mission_state++;
                        // The hint appears only when the panel is fully open and the fight was not
                        // won. Its text is the mission hint for the current fight number in the
                        // current language.
                        if (this.m_story_check) {
                            if (this.m_story_hint != null) {
                                this.m_story_hint.SetActive(true);
                                Transform label = this.m_story_hint.transform.Find("BasePlane/Label");
                                if (label != null) {
                                    UILabel ui_label = label.GetComponent<UILabel>();
                                    if (ui_label != null) {
                                        StoryMatchSetting setting = StoryMatchSettingManager.inst.GetStoryMatchSetting(SaveData.story_work.m_fight_no);
                                        ui_label.text = setting.missionHint[language];
                                    }
                                }
                            }
                        }
                    }
                    this.m_story_mission.transform.localScale = new Vector3(1.0f, size_x, 1.0f);
                    break;
                case 2:
                    // Step 2 holds the panel open until a confirm press on padPort.
                    if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm)) {
                        m_story_mission_state++;
                        if (this.m_story_check) {
                            if (this.m_story_hint != null) {
                                this.m_story_hint.SetActive(false);
                            }
                        }
                    }
                    break;
                case 3:
                    float size_y = m_story_mission.transform.localScale.y;
                    // Closes the panel by ×0.7 per frame. At 0.01 or less it snaps to 0 and picks
                    // the next step.
                    size_y *= 0.7f;
                    if (size_y <= 0.01f) {
                        size_y = 0.0f;
                        // The success dialog is made only when the hint path is active. Without
                        // it, step 4 is skipped and step 5 follows.
                        if (this.m_story_check) {
                            if (this.m_story_hint != null) {
                                this.m_story_clear = StoryScpWork.CreateMissionSuc();
                            }
                        }
                        if (this.m_story_clear != null) {
                            this.m_story_mission_state++;
                        }
                        else {
                            this.m_story_mission_state = 5;
                        }
                    }
                    this.m_story_mission.transform.localScale = new Vector3(1.0f, size_y, 1.0f);
                    break;
				case 4:
					if(this.m_story_clear!=null) {
						// Waits for the dialog to close. A true result marks the fight as won,
						// rebuilds the earned display and clears m_story_check so no final press
						// is needed.
						if(this.m_story_clear.flg_Active==false) {
							if (m_story_clear.GetResult()) {
								SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.WIN;

								StoryScpWork.SetStoryResultGet(ref m_story_get, this.m_font);
								this.m_story_check = false;
							}
							Destroy(this.m_story_clear.gameObject);
							this.m_story_clear = null;
							m_story_mission_state++;
						}
					}
					break;
                case 5:
                    // Destroying the panel and clearing the field sends the next frame to the
                    // earned display branch. The guide is also switched to ID 215.
                    Destroy(this.m_story_mission);
                    this.m_story_mission = null;
                    GameObject guidea = GameObject.Find("UI_Root/Guide");
                    if (guidea != null) {
                        Guide script = guidea.GetComponent<Guide>();
                        if (script != null) {
                            script.ChangeID(215);
                        }
                    }
                    break;
            }
            return true;
        } else if (this.m_story_get != null) {
            this.m_story_get.SetVisible(true);
            // The earned display runs until its Update returns false, and is then deleted.
            if (!this.m_story_get.Update()) {
                this.m_story_get.Delete();
                this.m_story_get = null;
            }
            return true;
        }

        // Reached when m_story_check is still set, for example after the success dialog returned
        // false. One confirm press from any pad ends the wait.
        if (this.m_story_check) {
            if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
                this.m_story_check = false;
            }
            return true;
        }

        return false;
    }

    //************************************************
	//ユーザー名入力ダイアログ生成.
	void Generate_InputDialog()
	{
		// Makes the name entry dialog under UI_DialogCamera for padPort. It fills in the title,
		// the button labels and the starting text from input_label, and sets flg_DialogInput so
		// Update_InputDialog polls it.
		prefab_InputDialog = (GameObject)Resources.Load("Interface/Prefab/Dialog_InputText");
		flg_DialogInput = true;
		Dialog_InputDialog = Instantiate(prefab_InputDialog) as GameObject;
		GameObject camera = GameObject.Find("UI_DialogCamera");
		Dialog_InputDialog.transform.parent = camera.transform;
		Dialog_InputDialog.transform.localPosition = Vector3.zero;
		Dialog_InputDialog.transform.localScale = Vector3.one;
		script_InputDialog = Dialog_InputDialog.GetComponent<Dialog_InputText>();
        script_InputDialog.SetPadPort(padPort);
		script_InputDialog.Set_Label(input_label[language,0]);
		script_InputDialog.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
		script_InputDialog.Set_Text(input_label[language, 1]);
		script_InputDialog.SetInputText(input_label[language, 1] );
	}

	//ユーザー名入力が完了したらFalseを返す.
	bool Update_InputDialog()
	{
		if(flg_DialogInput==false){
			return false;
		}

		// The dialog counts as open while its flg_Active is true.
		if (script_InputDialog.flg_Active == true) {
			return true;
		}

        // Once the dialog closes, its text becomes the title match user name. The dialog is then
        // removed and false is returned, which Update takes as the end of name entry.
        GlobalParam.Set_TitleMatch_UserName(script_InputDialog.Get_Text());
        //最後に全消し.
        script_InputDialog.DeleteElement();
		Destroy (Dialog_InputDialog);
		Dialog_InputDialog = null;
		script_InputDialog = null;
		flg_DialogInput = false;
		return false;
	}


    /**
     * シーンロード開始.
     */
    private IEnumerator LoadNext(string _scene_name)
    {
        // Loads the scene in the background and holds activation until progress reaches 0.9, the
        // point at which Unity stops when activation is held. It then allows the switch and waits
        // for the load to finish.
        AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);

        // アクティベーションは不許可.
        async.allowSceneActivation = false;

        while (async.progress < 0.9f)
        {
            // A zero-second wait yields control and resumes on a later frame.
            yield return new WaitForSeconds(0.0f);
        }

        // ロード完了後にアクティベーション(シーン切り替え).
        async.allowSceneActivation = true;
        yield return async;
    }

    /**
     * シーンロード終了.
     */
    // 例外に対応(リザルトから遷移するがリザルトに遷移した場合).
    private IEnumerator LoadNextExclusion(string _scene_name)
    {
        // Reuses asyncEx if a load has already started, so a repeated call waits on the same
        // operation.
        if (this.asyncEx == null) {
            this.asyncEx = SceneManager.LoadSceneAsync(_scene_name);
        }

        // アクティベーションは不許可.
        this.asyncEx.allowSceneActivation = false;

        while (this.asyncEx.progress < 0.9f)
        {
            yield return new WaitForSeconds(0.0f);
        }

        // ロード完了後にアクティベーション(シーン切り替え).
        this.asyncEx.allowSceneActivation = true;

        // 例外対応.
        if (this.sceneLoadEndFlag) {
            this.asyncEx = null;
            this.sceneLoadEndFlag = false;
            yield break;
        }
        this.sceneLoadEndFlag = true;
        
        yield return this.asyncEx;
    }

    /// <summary>
    /// Runs the Seq state machine once per frame. Delay blocks input and timed steps, and fade_seq
    /// is reset on the deciding press so the exit states start a fade-out.
    /// </summary>
    void Update()
    {
        switch (this.seq )
        { 
			case Seq.Input:

				// The first 2 s of the screen ignore input.
				if (this.Delay > 0) {
					// 操作間隔管理.
					this.Delay -= Time.deltaTime;
					return;
				}

				// スタートボタン
				if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.ChangeBtnGuid))
				{
					
				}
				else if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Confirm) ||
						GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Cancel) ||
						Input.GetMouseButtonDown (0)) {
					// Reset so that whichever exit state follows sends its FadeOut once.
					this.fade_seq = 0;
					Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					// Resultのプロダクトイベント.
					if ((int)GlobalParam.titleMatchPrdKind == (int)GlobalParam.TitleMatchPrdKind.None){
						this.seq = Seq.NextScene_NoPrd;
					}else{
						this.Obj_ResultProduct.SetActive(true);
						this.EffectPlane_Init();
						this.EffectPlane_Wakeup();
						this.seq = Seq.ChampionPrd;
						// The champion effect runs for 4 s before the decision below.
						Delay = 4.0f;
					}
				}
				break;
            
            case Seq.ChampionPrd:
                this.EffectPlane_Update();
                if (this.Delay > 0) {
                    // 操作間隔管理.
                    this.Delay -= Time.deltaTime;
                    // This runs once, on the frame the countdown crosses zero. Story and
                    // organisation play skip the name entry. A new or changed champion asks for
                    // the champion name, as Menu_Result does; any other belt result waits 1 s and
                    // moves on.
                    if (this.Delay < 0) {
                        if (!GlobalParam.IsStoryMode() &&
                            !Org_GlobalParam.isPlayOrg) { 
                            if (GlobalParam.beltUpdateType == TitleMatch_Data.BeltUpdateType.ChampionChanged ||
                                GlobalParam.beltUpdateType == TitleMatch_Data.BeltUpdateType.NewChampion) {
								this.Generate_InputDialog();
                                this.seq = Seq.InputName;
                            } else {
                                this.Delay = 1.0f;
                                this.seq = Seq.NextScene;
                            }
                        }else{
                            this.seq = Seq.NextScene_NoPrd;
                        }
                        //初タイトル処理.
                        if( GlobalParam.beltUpdateType==TitleMatch_Data.BeltUpdateType.NewChampion){
                            // Checked only on the frame the champion countdown ends, and only for
                            // a new champion.
                            AchievementManager.inst.CheckUnlock(AchievementEnum.FirstChampion);
                        }
                    }
                }
                break;
            case Seq.InputName:
                // The effect keeps animating behind the name dialog.
                this.EffectPlane_Update();
                //名前入力待ち.
                if (this.Update_InputDialog() == false) {
                    // A 1 s pause follows name entry before NextScene starts the fade.
                    this.Delay = 1.0f;
                    this.seq = Seq.NextScene;
                }
                break;
            case Seq.NextScene:
                // The effect keeps animating during the pause and the fade.
                this.EffectPlane_Update();
                if (this.Delay > 0) {
                    // 操作間隔管理.
                    this.Delay -= Time.deltaTime;
                    return;
                }
                // FadeOut is sent once when fade_seq is 0; later frames poll IsFadeFinish.
                if (this.fade_seq == 0) {
                    Fade.GetInst().FadeOut(10, -1);
                    this.fade_seq++;
                } else {
                    if (Fade.GetInst().IsFadeFinish()) {
                        // A non-null asyncEx means the load has already started, so later frames
                        // do nothing.
                        if (this.asyncEx != null) {
                            break;
                        }
                        GameObject camera_manager = GameObject.Find("Scene_Manager");
                        if (camera_manager != null) {
                            WrestlerDraw wrestler = camera_manager.GetComponent<WrestlerDraw>();
                            if (wrestler != null) {
                                // The wrestler model is released before the scene changes.
                                wrestler.ReleaseWrestler();
                            }
                        }

                        // チャンピオンが変化したらセーブ.
                        if (!Org_GlobalParam.isPlayOrg &&
                            !GlobalParam.IsStoryMode() &&
                            GlobalParam.beltUpdateType != TitleMatch_Data.BeltUpdateType.None) {
                            // Belt changes are saved only outside organisation and story play, and
                            // only when the belt data reported an update.
                            SaveData.GetInst().Save();
                        }
                     
                        // The return scene is the entry screen, or the mission screen when a
                        // mission number is set.
                        GlobalParam.keep_scene = "Scene_BattleRoyalEntry";
                        MatchSetting mset = GlobalWork.GetInst().MatchSetting;
                        if (mset.missionNo >= 0) {
                            GlobalParam.keep_scene = "Scene_Mission";
                        }
                        
                        // Started by name with the scene returned by Return_ResultSceneAsync. From
                        // then on, asyncEx stops this branch from running again.
                        StartCoroutine("LoadNextExclusion", GlobalParam.Return_ResultSceneAsync());
                    }
                }
                break;
            case Seq.NextScene_NoPrd:
                // The story steps run first and hold this state until they finish. Outside story
                // mode, IsStoryGetCheck returns false at once.
                if (IsStoryGetCheck()) {
                    return;
                }
                if (this.fade_seq == 0) {
                    Fade.GetInst().FadeOut(10, -1);
                    this.fade_seq++;
                } else {
                    if (Fade.GetInst().IsFadeFinish()) {
                        if (this.asyncEx != null) {
                            break;
                        }
                        GameObject camera_manager = GameObject.Find("Scene_Manager");
                        if (camera_manager != null) {
                            WrestlerDraw wrestler = camera_manager.GetComponent<WrestlerDraw>();
                            if (wrestler != null) {
                                wrestler.ReleaseWrestler();
                            }
                        }

                        // Story play loads the next story scene; other play sets keep_scene the
                        // same way as NextScene. No belt save is done on this path.
                        if (GlobalParam.IsStoryMode()) {
                            StartCoroutine("LoadNextExclusion", Scene_StoryMain.GetNext());
                        }
                        else {
                            GlobalParam.keep_scene = "Scene_BattleRoyalEntry";
                            MatchSetting mset = GlobalWork.GetInst().MatchSetting;
                            if (mset.missionNo >= 0) {
                                GlobalParam.keep_scene = "Scene_Mission";
                            }
                            StartCoroutine("LoadNextExclusion", GlobalParam.Return_ResultSceneAsync());
                        }
                    }
                }
                break;
        }
    }
}
