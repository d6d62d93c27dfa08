/*
 * Holds shared constants and static helpers for the story mode: layer values, resource paths,
 * tables that map script speaker names to name-plate images, match-result setup, input polling and
 * option volumes. After a story match, SetStoryResult builds the mission panel from the current
 * match setting and then calls SetStoryResultGet. SetStoryResultGet writes the unlock phase,
 * training points, belt state and popularity into SaveData.story_data. CheckStoryNewSkill and
 * Cheack_RewardSkill decide whether a newly unlocked skill is worth announcing. GetNamePlate turns
 * a speaker name into one or two plates, each an image path or plain text.
 */
using UnityEngine;

public class StoryScpWork
{
	// 1280
	public const float SCR_W = 1280.0f;
	// 720
	public const float SCR_H = 720.0f;

	public static Vector3 TITLE_POS = new Vector3(-230.0f, 310.0f, 0.0f);

	// false
	public static bool m_is_option = false;

	public static string m_scp_name = null;

	/// <summary>
	/// Values rise from the main background up to the fade layer, and MAX_Z is one past FADE_Z, the
	/// highest of them.
	/// </summary>
	public const int MAIN_BG_Z = 0;
	public const int BG_Z = 2;
	public const int CHARA_Z = 4;
	public const int CHARA_Z_TALK = 5;
	public const int CG_Z = 9;
	public const int CAPTURE_Z = 10;
	public const int MAIN_BG2_Z = 11;
	public const int MAIN_BG3_Z = 12;
	public const int MSG_WINDOW_Z = 14;
	public const int MSG_Z = 16;
	public const int SUB_WINDOW_Z = 18;
	public const int FADE_Z = 20;
	// 21
	public const int MAX_Z = FADE_Z + 1;

	// "Interface/Story/"
	public const string PATH = "Interface/Story/";
	/// <summary>
	/// The asset-bundle image and audio folders are built by concatenation. PATH_IMG is the
	/// Resources folder that GetNamePlate and SetStoryResult load from. PATH_SCP is a name prefix,
	/// not a folder, because it ends in "scp_" rather than a slash.
	/// </summary>
	public const string ASSETBUNDLE_PATH = "dlc_assets/drariren_story1/";
	public const string PATH_ASSETBUNDLE_IMG = ASSETBUNDLE_PATH + "images/";
	public const string PATH_SND = ASSETBUNDLE_PATH + "audio/";
	public const string PATH_IMG = PATH + "image/";
	public const string PATH_SCP = PATH + "scp_";

	/// <summary>
	/// Selects which option volume GetInitVolume reads.
	/// </summary>
	public enum SND_TYPE
	{
		BGM,
		SE,
		VOICE,
	};

	// 0
	public static float m_skip_wait = 0;

	/// <summary>
	/// Maps a speaker name, matched exactly as written in the script, to a texture base name
	/// without its language suffix. Several speakers share one texture, and the first matching
	/// entry wins.
	/// </summary>
	private static CharaNameTbl[] m_chara_name_tbl =
	{
		new CharaNameTbl("永田", "scp_np001"),
		new CharaNameTbl("SSマシン", "scp_np002"),
		new CharaNameTbl("棚橋", "scp_np003"),
		new CharaNameTbl("真壁", "scp_np004"),
		new CharaNameTbl("本間", "scp_np005"),
		new CharaNameTbl("中西", "scp_np006"),
		new CharaNameTbl("柴田", "scp_np007"),
		new CharaNameTbl("天山", "scp_np008"),
		new CharaNameTbl("小島", "scp_np009"),
		new CharaNameTbl("田口", "scp_np010"),
		// 11
		new CharaNameTbl("川人", "scp_np011"),
		new CharaNameTbl("岡", "scp_np012"),
		new CharaNameTbl("北村", "scp_np013"),
		new CharaNameTbl("飯伏", "scp_np014"),
		new CharaNameTbl("オカダ", "scp_np015"),
		new CharaNameTbl("外道", "scp_np016"),
		new CharaNameTbl("後藤", "scp_np017"),
		new CharaNameTbl("矢野", "scp_np018"),
		new CharaNameTbl("内藤", "scp_np019"),
		new CharaNameTbl("EVIL", "scp_np020"),
		// 21
		new CharaNameTbl("SANADA", "scp_np021"),
		new CharaNameTbl("みのる", "scp_np022"),
		new CharaNameTbl("TAKA", "scp_np023"),
		new CharaNameTbl("タイチ", "scp_np024"),
		new CharaNameTbl("金丸", "scp_np025"),
		new CharaNameTbl("デスペ", "scp_np026"),
		new CharaNameTbl("スティール", "scp_np027"),
		new CharaNameTbl("カーツ", "scp_np028"),
		new CharaNameTbl("フレミング", "scp_np029"),
		new CharaNameTbl("KUSHIDA", "scp_np033"),
		// 31
		new CharaNameTbl("石井", "scp_np035"),
		new CharaNameTbl("YOSHI", "scp_np036"),
		new CharaNameTbl("BUSHI", "scp_np043"),
		new CharaNameTbl("ヒロム", "scp_np044"),
		new CharaNameTbl("飯塚", "scp_np046"),
		new CharaNameTbl("林", "scp_np500"),
		new CharaNameTbl("？", "scp_np501"),
		new CharaNameTbl("？？？", "scp_np501"),
		new CharaNameTbl("空港アナ", "scp_np502"),
		new CharaNameTbl("アナウンス", "scp_np502"),
		// 41
		new CharaNameTbl("ゴング", "scp_np503"),
		new CharaNameTbl("スタッフ", "scp_np504"),
		new CharaNameTbl("テスト生", "scp_np505"),
		new CharaNameTbl("テスト生たち", "scp_np505"),
		new CharaNameTbl("マスコミ", "scp_np506"),
		new CharaNameTbl("取材陣", "scp_np506"),
		new CharaNameTbl("リングアナ", "scp_np507"),
		new CharaNameTbl("レフェリー", "scp_np508"),
		new CharaNameTbl("一同", "scp_np509"),
		new CharaNameTbl("歓声", "scp_np510"),
		// 51
		new CharaNameTbl("観客", "scp_np510"),
		new CharaNameTbl("実況", "scp_np511"),
		new CharaNameTbl("通訳", "scp_np512"),
		new CharaNameTbl("電話", "scp_np513"),
	};

	/// <summary>
	/// Combined speaker names that produce two plates. A first type of 1 shows the player's
	/// wrestler name as text and ignores the empty texture field, while a type of 0 uses the
	/// texture named beside it.
	/// </summary>
	private static CharaNameTbl2[] m_chara_name_tbl2 =
	{
		new CharaNameTbl2("P・棚橋", 1, "", 0, "scp_np003"),
		new CharaNameTbl2("棚橋・P", 1, "", 0, "scp_np003"),
		new CharaNameTbl2("TAKA・タイチ", 0, "scp_np024", 0, "scp_np023"),
		new CharaNameTbl2("永田・SSマシン", 0, "scp_np001", 0, "scp_np002"),
		new CharaNameTbl2("外道・矢野", 0, "scp_np016", 0, "scp_np018"),
		new CharaNameTbl2("中西・棚橋", 0, "scp_np003", 0, "scp_np006"),
		new CharaNameTbl2("北村・岡", 0, "scp_np012", 0, "scp_np013"),
		// 8
		new CharaNameTbl2("矢野・P", 1, "", 0, "scp_np018"),
	};

	// コンストラクタ.
	public StoryScpWork()
	{
	}

	// 報酬技(最初の技は必ず全て表示する).
	private static bool Cheack_RewardSkill(SkillID num)
	{
		// すでに獲得している技はすべて表示する.
		var sd = SaveData.GetInst() ;
		// A skill the player already owns is always shown, before any mission is checked.
		foreach ( var get_skill in sd.subscrib_wrestler_move_id ) {
			if ( num == get_skill ) {
				// 獲得済みの技なら、表示.
				return true ;
			}
		}

		// The first mission whose reward list holds the skill decides the outcome: if that mission
		// is not cleared, the skill is hidden. Skills that are no mission's reward fall through
		// and are shown.
		var msm = MissionManager.GetInst() ;

		// ミッションクリア状況をチェック.
		for ( int i = 0, num_miss = sd.missionClearRank.Length ; i < num_miss ; ++i ) {
			// ミッションの報酬をチェック.
			var mission_data = msm.GetMissionData( i ) ;
			// Assumes every mission has at least five reward slots, and empty slots are marked
			// Invalid. Missions are looked up for each index of missionClearRank, so both must
			// cover the same range.
			for ( int j = 0 ; j < 5 ; j++ ) {
				if ( mission_data.rewardSkills[j] == SkillID.Invalid ) continue ;
				if ( num == mission_data.rewardSkills[j] ) {
					if ( sd.missionClearRank[ i ] == MissionClearRank.NotCleared ) {
						// ミッション未クリアなら報酬の特技は非表示.
						return false ;
					} else {
						// 報酬特技はミッションクリアしたら表示する.
						return true ;
					}
				}
			}
		}

		// 上記以外の技は表示.
		return true ;
	}

	/// <summary>
	/// Returns true at the first skill that passes every filter and that DataBase.IsStoryNewSkill
	/// reports as new for the saved unlock phase. A category of -1 and a filter of Num turn those
	/// two filters off.
	/// </summary>
	public static bool CheckStoryNewSkill( int category = -1, SkillFilteringType filter = SkillFilteringType.Num ) {
		// 何も解禁されていないならすぐ抜ける.
		var unlock_phase = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.skillUnlockPhase ;
		// Phase 0 means nothing is unlocked yet, so the skill scan is skipped.
		if ( unlock_phase == 0 ) return false ;

		int num_skill_list = SkillInfoManager.inst.skillIDList.Count ;
		for ( int i = 0 ; i < num_skill_list ; ++i ) {
			// 格闘家が使用可能な特技でループ.
			SkillID skill_id = SkillInfoManager.inst.skillIDList[ i ] ;
			if ( skill_id == 0 ) continue ;

			// The category filter below indexes sortingOrder by category, so a category outside
			// its range fails there. A sortingOrder of zero or less excludes the skill.
			SkillInfo skill_info = SkillInfoManager.inst.GetSkillInfo( skill_id ) ;							// 技スクリプタブルオブジェクト取得.

			// 引数が正数ならそのカテゴリーの技のみ対象(タッグ特技非表示対策).
			if ( category != -1 && skill_info.sortingOrder[ category ] <= 0 ) continue ;

			// 引数のフィルタリング対象でないと抜ける.
			if ( filter != SkillFilteringType.Num && skill_info.filteringType != filter ) continue ;

			// 表示対象でない報酬技なら抜ける.
			if ( ! StoryScpWork.Cheack_RewardSkill( skill_id ) ) continue ;

			// 非文化圏技(非対応機器)なら何もせず終了.
			if ( !DataBase.CheckValidation_DLCMove( skill_id ) ) continue ;

			// 解禁所用フェーズに当てはまるか検証.
			if ( DataBase.IsStoryNewSkill( skill_info, unlock_phase ) ) return true ;
		}

		return false ;
	}

	// ストーリーモードのリザルト画面差し込み
	public static void SetStoryResult( ref GameObject story_mission, ref Menu_Result_Show_Earned story_get, Font font )
	{
		// ストーリーマッチ設定を取得
		StoryMatchSetting setting = StoryMatchSettingManager.inst.GetStoryMatchSetting( SaveData.story_work.m_fight_no ) ;

		// nullはありえないはずと思うけど、一応チェック
		if ( setting == null ) {
			// An early return leaves story_mission and story_get as the caller passed them.
			return ;
		}

		// レギュレーションミッションがある場合
		if ( setting.missionNo >= 0 ) {
			// ミッションプレハブを作る
			story_mission = SUT.CreateObj( StoryScpWork.PATH_IMG + "p_scp_mission", (string)null ) ;

			// 親オブジェクトをUI_Cameraに執着
			story_mission.transform.parent = GameObject.Find("UI_Camera").transform ;

			// スケールを合わせる
			story_mission.transform.localScale = Vector3.one ;
			
			// 失敗なら赤くする
			if ( SaveData.story_work.m_fight_result != StoryWork.FIGHT_RESULT.WIN ) {
				// On any result other than WIN, the first two objects are shown (i < 2) and
				// UnderLine is hidden.
				string[] obj_name_tbl =
				{
					"Rank_Mark_Failed",
					"Line_Failed",
					"UnderLine"
				};

				// Failedを表示する
				for( int i = 0; i < obj_name_tbl.Length; i++ ){
					Transform trs = story_mission.transform.Find(obj_name_tbl[i]);
					if( trs != null ){
						trs.gameObject.SetActive( i < 2 ? true : false );
					}
				}
			}

			// No.を直接取得
			Transform tra_no = story_mission.transform.Find( "Label_No" );
			// For example, missionNo 3 gives "Story Mission No.3". The panel is built for any
			// missionNo of 0 or more.
			if( tra_no != null )	Ngui_Lib.setText( tra_no.gameObject, "Story Mission No."+setting.missionNo );

			// ミッション文章を直接取得
			Transform tra_desc = story_mission.transform.Find( "Label_String" );
			// The description is picked by language index, and button keywords are replaced before
			// it is shown.
			if( tra_desc != null ){
				// ミッション文章
				string sttr = ChangeCommand.ReplaceKeyWordsOfButtons( setting.missionDescription[(int)SaveData.GetLanguage()] ) ;

				// セットする
				Ngui_Lib.setText( tra_desc.gameObject, sttr );
			}

			// 非表示から始める.
			story_mission.SetActive( false ) ;

			// ミッション生成時にガイドが出る対処.
			GameObject ret = GameObject.Find("UI_Root/Guide");
			// This runs after the panel has been hidden, so the guide change does not depend on
			// the panel being visible.
			if(ret != null){
				Guide gd = ret.GetComponent<Guide>();
				if(gd != null)	gd.ChangeID(216);
			}
		}

		// 獲得リザルト表示クリア以外は何もしない.
		if ( (SaveData.story_work.m_fight_result == StoryWork.FIGHT_RESULT.LOSE_NG)
		||   (SaveData.story_work.m_fight_result == StoryWork.FIGHT_RESULT.DRAW_NG) ) {
			// LOSE_NG and DRAW_NG stop here, so they change no points, belt or popularity. Every
			// other result goes on to the rewards.
			return ;
		}

		// 獲得リザルト表示内容をセットする.
		SetStoryResultGet( ref story_get, font ) ;
		
		// リーグ情報をセット(戦績リーグ優先).
		if ( setting.tournamentLeagueID != -1 && setting.matchCaption == StoryMatchSetting.MatchCaption.League ) {
			// League data is set only when the match has a league ID and its caption is League.
			Menu_OpenLeague_Play.SetStoryModeData( SaveData.story_work.m_leag_id, SaveData.story_work.m_leag_next_fight_no );
		}
	}

	// ストーリーモードの獲得リザルト内容設定.
	public static void SetStoryResultGet( ref Menu_Result_Show_Earned story_get, Font font )
	{
		// ストーリーマッチ設定を取得
		StoryMatchSetting setting = StoryMatchSettingManager.inst.GetStoryMatchSetting( SaveData.story_work.m_fight_no ) ;

		// nullはありえないはずと思うけど、一応チェック
		if ( setting == null ) {
			return ;
		}

		// 特技はフラグが変わっているか
		bool is_new_move = false ;
		// The phase must be stored before CheckStoryNewSkill runs, because that method reads the
		// saved phase.
		if ( SaveData.story_data.m_pc.storyWrestlerGrowthInfo.skillUnlockPhase != setting.moveUnlockPhase ) {
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.skillUnlockPhase = setting.moveUnlockPhase ;
			is_new_move = true ;
		}

		// A phase change alone is not announced; the scan must also find a skill that can be
		// shown.
		bool is_re_new_move = is_new_move ?  StoryScpWork.CheckStoryNewSkill() : false ;

		int point = 0 ;
		// トレーニングポイントの加算
		int tra_point = SaveData.story_data.m_tra_point ;
		point = setting.trainingPts ;

		tra_point += point ;

		// Clamps the total, so 999990 plus 20 is stored as 999999.
		if( tra_point > 999999 ){
			tra_point = 999999;
		}

		SaveData.story_data.m_tra_point = tra_point;

		// 何か獲得してたら演出
		if( is_re_new_move || point > 0 ){
			// story_get is created only when something was earned; otherwise the caller's value is
			// kept.
			story_get = new Menu_Result_Show_Earned( font ) ;
			story_get.ResultMsg( SaveData.story_data.m_pc.wrestlerParam.name1, is_re_new_move, point ) ;
			
			// The panel starts hidden, and the caller must make it visible.
			story_get.SetVisible( false );
		}

		// ストーリー獲得ベルト処理
		if ( setting.beltID != PresetBeltID.Invalid ) {
			// 勝利したなら
			if ( SaveData.story_work.m_fight_result == StoryWork.FIGHT_RESULT.WIN ) {
				// ベルト所持状態にする
				SaveData.story_data.SetBelt( setting.beltID ) ;
			}
			else {
				// 持ってないことにする
				SaveData.story_data.ClearBelt( setting.beltID ) ;
			}
		}

		// The match score sets the popularity gain: 95 gives +4, 75 gives +3 and 50 gives +1.
		int t_pop_pt = MatchEvaluation.GetInst().EvaluateMatch();
		int pop_point = SaveData.story_data.m_pop_point;

		// 91以上は+4
		// 71以上は+3
		// 51以上は+2
		// それ以下は+1
		int p = 1;
		
		if (t_pop_pt >= 91){
			p = 4;
		}
		else if (t_pop_pt >= 71){
			p = 3;
		}
		else if (t_pop_pt >= 51){
			p = 2;
		}
		
		pop_point += p;

		// The value is saved as a byte, so 253 plus 4 is stored as 255.
		if( pop_point > byte.MaxValue ){
			pop_point = byte.MaxValue;
		}

			
		SaveData.story_data.m_pop_point = (byte)pop_point;
	}

	// ミッション成功発言ダイアログ処理.
	public static Dialog_Select CreateMissionSuc()
	{
		// Returns null unless the match exists and its rematch type is TillSuccess.
		StoryMatchSetting setting = StoryMatchSettingManager.inst.GetStoryMatchSetting( SaveData.story_work.m_fight_no ) ;
		// Indexes the two-entry msg array below, so the language value must be 0 (Japanese text)
		// or 1 (English text).
		int language = (int)SaveData.GetLanguage() ;

		if( setting == null || setting.rematchType != StoryMatchSetting.RematchType.TillSuccess ){
			return null ;
		}

		// Loads and creates a new dialog on each call. Destroying it is left to the caller.
		GameObject obj = (GameObject)Object.Instantiate( Resources.Load("Interface/Prefab/Dialog_Select") ) ;
		Dialog_Select ds = obj.GetComponent<Dialog_Select>() ;

		ds.Set_SpriteScale(510);
		ds.Set_LabelScale(470);
		ds.Set_FontSize(20);
		string[] msg = { "ストーリーミッションを成功したことにして\nストーリーを先に進めますか？", "Continue scenario as if you had\ncleared the mission?", };
		ds.Set_Label( msg[ language ] ) ;
		ds.Set_ButtonLabel( StringData.Decide[ language ], StringData.Cancel[ language ] ) ;

		// Setting transform.parent keeps the world transform, so scale and rotation are reset to
		// match the UI camera's space.
		ds.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform ;
		ds.transform.localScale = Vector3.one ;
		ds.transform.localRotation = Quaternion.identity ;

		// UIPanel
		var panel = obj.AddComponent<UIPanel>();
		// Uses the Dialog sorting layer with depth 8 for the added panel.
		panel.sortingLayerName = "Dialog" ;
		panel.depth = 8 ;

		return ds ;
	}


	/// <summary>
	/// The outputs use -1 for no plate, 0 for an image path in the name field and 1 for a text
	/// name.
	/// </summary>
	public static void GetNamePlate( string msg_name, ref int type1, ref string name1, ref int type2, ref string name2 )
	{
		// A null name or "0.0" means no speaker, so both plates are cleared.
		if ( msg_name == null || msg_name == "0.0" ) {
			type1 = -1 ;
			name1 = null ;
			type2 = -1 ;
			name2 = null ;
			return ;
		}

		int i ;
		int tbl_num ;

		tbl_num = m_chara_name_tbl.Length ;
		for ( i = 0 ; i < tbl_num ; ++i ) {
			CharaNameTbl tbl = m_chara_name_tbl[ i ] ;
			// For base "scp_np001", English gives PATH_IMG + "scp_np001b"; every other language
			// gives the "a" suffix.
			if ( tbl.m_name == msg_name ) {
				string tex_name = tbl.m_tex_name ;
				tex_name += SaveData.GetLanguage() == Language.EN ? "b" : "a" ;

				type1 = 0 ;
				name1 = PATH_IMG + tex_name ;
				type2 = -1 ;
				name2 = null ;
				return ;
			}
		}

		// Consulted only when the single-speaker table has no match.
		tbl_num = m_chara_name_tbl2.Length ;
		for ( i = 0 ; i < tbl_num ; ++i ) {
			CharaNameTbl2 tbl = m_chara_name_tbl2[ i ] ;
			if ( tbl.m_name == msg_name ) {
				// A type other than 0 or 1 leaves type1 and name1 at their incoming values.
				switch ( tbl.m_type ) {
					case 0: {
						string tex_name = tbl.m_tex_name ;
						tex_name += SaveData.GetLanguage() == Language.EN ? "b" : "a" ;
						type1 = 0 ;
						name1 = PATH_IMG + tex_name ;
						break ;
					}
					case 1: {
						string wrestler_name = SaveData.story_data.m_pc.wrestlerParam.name1 ;
						type1 = 1 ;
						name1 = wrestler_name ;
						break ;
					}
				}
				// A type2 other than 0 leaves type2 and name2 at their incoming values.
				switch ( tbl.m_type2 ) {
					case 0: {
						string tex_name = tbl.m_tex_name2 ;
						tex_name += SaveData.GetLanguage() == Language.EN ? "b" : "a" ;
						type2 = 0 ;
						name2 = PATH_IMG + tex_name ;
						break ;
					}
				}
				return ;
			}
		}

		// Any unlisted name is shown as text, with "P" replaced by the player's wrestler name.
		string str = msg_name ;
		if ( str == "P" ) {
			str = SaveData.story_data.m_pc.wrestlerParam.name1 ;
		}
		type1 = 1 ;
		name1 = str ;
		type2 = -1 ;
		name2 = null ;
	}

	// パッドでメッセージ送り速度アップ
	public static bool IsPadMsgFast()
	{
		// YBボタンでスピードアップ
		return ( GamePadMan.GetButton ( PadPort.Any, ButtonAct.NextPage ) 
		||	   GamePadMan.GetButton ( PadPort.Any, ButtonAct.RShoulder2 )) 
		||		30 < m_skip_wait;
	}

	// パッドでオプションボタン
	public static bool IsPadOption()
	{
		// Yボタンでオプション
		return ( GamePadMan.GetButtonDown ( PadPort.Any, ButtonAct.YButton ) || Input.GetMouseButtonDown( 1 ) ) ;
	}

	// バックログボタン
	public static bool IsPadBacklog()
	{
		// Xボタンでバックログ
		return ( GamePadMan.GetButtonDown ( PadPort.Any, ButtonAct.XButton ) || Input.mouseScrollDelta.y < -0.1f || 0.1f < Input.mouseScrollDelta.y ) ;
	}

	// バックログボタン
	public static bool IsPadBacklogBack()
	{
		// Xボタンで戻る
		return ( GamePadMan.GetButtonDown ( PadPort.Any, ButtonAct.XButton )
			    || GamePadMan.GetButtonDown ( PadPort.Any, ButtonAct.Cancel )
			    || Input.GetMouseButtonDown ( 1 ) ) ;
	}

	// スキップボタン
	public static bool IsPadSkip()
	{
		// Startボタンでスキップ
		return ( GamePadMan.GetButtonDown ( PadPort.Any, ButtonAct.Start ) || Input.GetMouseButtonDown( 2 ) ) ;
	}

	// オプションのデフォルト音量を取得
	public static float GetInitVolume( SND_TYPE type )
	{
		// An unlisted type returns 0.
		float default_vol = 0;

		switch( type ){
		case SND_TYPE.BGM:
			// Options are divided by 100, so a setting of 80 gives 0.8f. BGM uses the menu BGM
			// setting.
			default_vol = SaveData.GetInst().optionSettings.bgmVol_Menu / 100f;
			break;
		case SND_TYPE.SE:
			default_vol = SaveData.GetInst().optionSettings.seVol / 100f;
			break;
		case SND_TYPE.VOICE:
			default_vol = SaveData.GetInst().optionSettings.voiceVol / 100f;
			break;
		}

		return default_vol;
	}


	/// <summary>
	/// One entry of the single-speaker table.
	/// </summary>
	private struct CharaNameTbl
	{
		public string	m_name ;
		public string	m_tex_name ;

		public CharaNameTbl( string name, string tex_name )
		{
			m_name = name ;
			m_tex_name = tex_name ;
		}
	}
	
	/// <summary>
	/// One entry of the two-speaker table. The texture fields are read only when their matching
	/// type is 0.
	/// </summary>
	private struct CharaNameTbl2
	{
		public string	m_name ;
		public byte		m_type ;
		public string	m_tex_name ;
		public byte		m_type2 ;
		public string	m_tex_name2 ;

		public CharaNameTbl2( string name, byte type, string tex_name, byte type2, string tex_name2 )
		{
			m_name = name ;
			m_type = type ;
			m_tex_name = tex_name ;
			m_type2 = type2 ;
			m_tex_name2 = tex_name2 ;
		}
	}
}
