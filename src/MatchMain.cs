//--------------------------------------------------------------
//!	@file	対戦シーンメインスクリプト
//--------------------------------------------------------------
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Rewired;

/// <summary>
/// Runs one match scene. Awake seeds the shared random generator and resets the flags. The Start
/// coroutine builds the players, referee and arena while Update is disabled. Update then moves the
/// StateEnum machine through the entrance scenes, the rounds and the fade-out, and finally loads
/// the next scene. The static inst is set in Awake so that other code can reach the running match.
/// </summary>
public class MatchMain : MonoBehaviour
{
	//--------------------------------------------------------------
	//!	状態
	//--------------------------------------------------------------
	public enum StateEnum
	{
		/// <summary>
		/// Update calls RequestEntranceScene_Each or RequestEntranceScene_Corner, depending on
		/// entranceSceneMode. That call moves the state to EntranceScene, or to PrepareMatch once
		/// every entrant has appeared.
		/// </summary>
		ReqEntranceScene,					//!< 入場を要求する
		/// <summary>
		/// Update_EntranceScene runs each frame until EntranceScene.inst.IsFinished(). Progress
		/// then advances and the state returns to ReqEntranceScene, or jumps to PrepareMatch when
		/// the player skipped everything.
		/// </summary>
		EntranceScene,						//!< 入場中
		/// <summary>
		/// Lasts a single Update. It wakes every player, sets up the UI and starts the first round,
		/// then moves on to WaitNetworkMatchPreparation.
		/// </summary>
		PrepareMatch,						//!< 対戦準備
		/// <summary>
		/// Stays here until IsReadyToStartMatch returns true. Offline and in logic match mode that
		/// happens on the first frame.
		/// </summary>
		WaitNetworkMatchPreparation,		//!< ネットワークの場合は同期をとる
		/// <summary>
		/// Entered from Exec once RoundChangeWaitCnt runs out after isRoundEnd. It waits for the
		/// fade to finish, then calls ProceedNextRound and fades back in.
		/// </summary>
		WaitFadeOut_ChangeRound,			//!< 対戦ラウンド進行中に次のラウンドに進む時のフェード
		/// <summary>
		/// Calls Update_Exec every frame. It also watches isRoundEnd to start the change of round.
		/// </summary>
		Exec,								//!< 対戦実行中
		/// <summary>
		/// Set by ExitMatch or by the play-demo exit. When the fade finishes, Update saves the
		/// wrestler status, releases players and weapons, and loads the result or menu scene.
		/// </summary>
		FadeOut,							//!< フェードアウト
		/// <summary>
		/// Terminal state: Update does nothing more, while a scene load is pending.
		/// </summary>
		Finished,							//!< 対戦終了
	}
	
	//--------------------------------------------------------------
	//!	@brief 試合終了からシーンを抜けるまでの時間
	//--------------------------------------------------------------
	public const int ExitTime_Player = 3000;
	/// <summary>
	/// These values, like ExitTime_Player above, are stored in exitTimer. Update_Exec compares it
	/// with MatchEndTimer, which counts Update_Match calls after isMatchEnd. Others is used for AI
	/// winners, cage escapes and offline draws.
	/// </summary>
	public const int ExitTime_Others = 900;
	/// <summary>
	/// The shortest delay. It replaces ExitTime_Player in ProceedNextRound and ExitTime_Others in
	/// ProcessMatchEnd_Draw when the match is online.
	/// </summary>
	public const int ExitTime_Online = 256;
	
	//--------------------------------------------------------------
	//!	@brief 入場を読み込む順序 個別
	//--------------------------------------------------------------
	private static int[] ent_scene_order_each = {3,2,1,0,7,6,5,4};
	
	//--------------------------------------------------------------
	//!	@brief 入場を読み込む順序 コーナー別
	//--------------------------------------------------------------
	private static int[,] ent_scene_order_corner = 
	{
		{3,2,1,0},
		{7,6,5,4},
	};
	
	//--------------------------------------------------------------
	//!	@brief ロイヤルランブル時のプレイヤー初期位置
	//--------------------------------------------------------------
	private static int[] royal_ramble_init_pos_tbl =
	{
			0, 4, 1, 5, 2, 6, 3, 7
	};
	
	//--------------------------------------------------------------
	//!	進行状態
	//--------------------------------------------------------------
	public StateEnum State = StateEnum.ReqEntranceScene;
	
	/// <summary>
	/// Counts entrants that are not seconds, and is set in InitMatch. It selects the row of
	/// MatchData.InitialPlPos_BattleRoyal and the index into mTagDamageTbl (EntryNum - 1).
	/// </summary>
	private int EntryNum;
	/// <summary>
	/// Row of OrderTbl used to order the player updates. Update_Match advances it once per call,
	/// through 0 to 15, and wraps it back to 0.
	/// </summary>
	public int NowTurn;
	/// <summary>
	/// Increments once per Update_Match. During fast-forward, Update_Exec runs its end-of-match
	/// checks only when this value is a multiple of 600.
	/// </summary>
	public uint MchFrameCnt;
	public uint BooingCnt;
	/// <summary>
	/// Holds the leftover GameSpeed hundredths between frames. Update_Exec adds the speed, runs the
	/// counter divided by 100 as whole steps, and keeps the remainder.
	/// </summary>
	private uint UpdateCounter;
	/// <summary>
	/// Set by StartPause and cleared by EndPause. While true, Update_Exec skips the simulation and
	/// the pause check, unless frameAdvance is set.
	/// </summary>
	public bool Pause;
	/// <summary>
	/// When set, Update_Exec runs exactly one Update_Match, even while paused or online, then
	/// clears the flag.
	/// </summary>
	public bool frameAdvance;
	/// <summary>
	/// Stays 1 except in a normal, non-tornado match with more than two non-second entrants. In
	/// that case it comes from MatchData.mTagDamageTbl.
	/// </summary>
	public float TagDamageRate;
	public float mRefTargetZoom;
	
	/// <summary>
	/// These debug labels, along with the two below, are looked up by object name in
	/// PrepareInterface. Each stays null when its object is absent, and UpdateDebugText checks for
	/// that.
	/// </summary>
	private Text Text_State_1P;
	private Text Text_State_5P;
	private Text Text_Zone_1P;
	
	/// <summary>
	/// ProcessMatchEnd_EscapedFromCage passes this to SetAfterMatchBGM, so its value picks whose
	/// theme plays after a cage escape.
	/// </summary>
	public int lastEscapePlIdx;
	/// <summary>
	/// Increments once per Update_Match after isMatchEnd. When it exceeds exitTimer, Update_Exec
	/// calls ExitMatch. Pressing pause after the end sets it to 4096, which is above every ExitTime
	/// constant.
	/// </summary>
	public int MatchEndTimer;
	/// <summary>
	/// Reset in ProceedNextRound to ExitTime_Online or ExitTime_Player. The match-end handlers
	/// lower it to ExitTime_Others for AI winners. PlayAfterMatchBGM reads it: values of 512 or
	/// more allow the theme to start.
	/// </summary>
	public int exitTimer;
	/// <summary>
	/// Found by name in Awake and hidden unless a play demo is running.
	/// </summary>
	private GameObject titleLogo;
	public uint FrameCnt;
	/// <summary>
	/// InitMatch resets it to 0, and ProceedNextRound increments it before InitRound. The first
	/// playable round is therefore 1, and EndMatch reports it as FinishRound.
	/// </summary>
	public int RoundCnt;
	/// <summary>
	/// ProceedNextRound sets it to 60. While isRoundEnd is true, each Update in Exec decrements it,
	/// and at 0 the fade-out to the next round starts.
	/// </summary>
	public int RoundChangeWaitCnt;
	
	/// <summary>
	/// In individual mode it indexes ent_scene_order_each and runs 0 to 8. In corner mode it is the
	/// corner row of ent_scene_order_corner and runs 0 to 2. Update increments it after each
	/// finished scene.
	/// </summary>
	public int EntranceSceneProgress;
	/// <summary>
	/// Number of entrance scenes already started for the current corner. The individual mode resets
	/// it when progress reaches 4, and the corner mode resets it on every request.
	/// </summary>
	public int EntranceScenePlayerCnt;
	/// <summary>
	/// Counts down during a play demo. IsExitPlayDemo ends the demo at 0 or below.
	/// </summary>
	public int playDemoTimer;
	
	/// <summary>
	/// Chosen by SetAfterMatchBGM and forced to Invalid by a draw. PlayAfterMatchBGM maps it to a
	/// track when bgmReqTimer expires.
	/// </summary>
	public ThemeMusicID ThemeMusic;
	/// <summary>
	/// Only meaningful when ThemeMusic is UserSet. It names the user file that PlayAfterMatchBGM
	/// checks again before playing.
	/// </summary>
	public string ThemeMusicFilename;
	/// <summary>
	/// Countdown before the theme plays. PlayAfterMatchBGM acts only on the call that takes it from
	/// 1 to 0, so a value of 40 fires on the 40th call.
	/// </summary>
	public int bgmReqTimer;
	
	//--------------------------------------------------------------
	//!	対戦インスタンス
	//--------------------------------------------------------------
	static public MatchMain inst = null;
	
	//--------------------------------------------------------------
	//!	観客動員率
	//--------------------------------------------------------------
	public float AttendanceRate;
	
	//--------------------------------------------------------------
	//!	@brief 時間をカウントするかどうかのフラグ（レフリー用）
	//--------------------------------------------------------------
	public bool isTimeCounting;
	
	//--------------------------------------------------------------
	//!	@brief 対戦時間表示するかどうかのフラグ（制限時間終了時拡大のために一時的に隠す）
	//--------------------------------------------------------------
	public bool isDispTime = true;
	
	//--------------------------------------------------------------
	//!	@brief 早送り演出中かどうかのフラグ
	//--------------------------------------------------------------
	public bool isFastForwardMatch;
	
	//--------------------------------------------------------------
	//!	@brief 対戦終了したかどうかのフラグ
	//--------------------------------------------------------------
	public bool isMatchEnd = false;
	
	//--------------------------------------------------------------
	//!	@brief 対戦を抜けたかどうかのフラグ
	//--------------------------------------------------------------
	public bool isExitMatch = false;
	
	//--------------------------------------------------------------
	//!	@brief 対戦タイムアップしたかどうかのフラグ
	//--------------------------------------------------------------
	public bool isTimeUp = false;
	
	//--------------------------------------------------------------
	//!	@brief ラウンドエンドしたかどうかのフラグ
	//--------------------------------------------------------------
	public bool isRoundEnd = false;
	
	//--------------------------------------------------------------
	//!	@brief 対戦を一時中断したかどうかのフラグ（再挑戦の合図だったり強制終了とか）
	//--------------------------------------------------------------
	public bool isInterruptedMatch = false;
	
	//--------------------------------------------------------------
	//!	@brief 致命的なエラーが起きたかどうかのフラグ
	//--------------------------------------------------------------
	public bool isFatalError = false;
	
	//--------------------------------------------------------------
	//!	@brief 背景試合中かどうかのフラグ
	//--------------------------------------------------------------
	public bool isBackgroundMatch = false;
	
	//--------------------------------------------------------------
	//!	@brief 試合時間
	//--------------------------------------------------------------
	public MatchTime matchTime = new MatchTime ();
	
	//--------------------------------------------------------------
	//!	@brief ポーズ可能か
	//--------------------------------------------------------------
	public bool Pausable = true;
	
	//--------------------------------------------------------------
	//!	@brief プレイヤーのアクション順番テーブル
	//--------------------------------------------------------------
	public int[,] OrderTbl = new int[16,8];
	
	//--------------------------------------------------------------
	//!	@brief 前フレームのキー入力情報を保存しておく
	//--------------------------------------------------------------
	public uint[] lastKeyPush = new uint[8];
	/// <summary>
	/// Companion to lastKeyPush. At the start of each Update_Match both are reset to uint.MaxValue
	/// for every slot, so a slot that is empty, asleep or without a controller keeps that marker
	/// for the frame.
	/// </summary>
	public uint[] lastKeyOn = new uint[8];
	
	//--------------------------------------------------------------
	//!	@brief キー入力情報のフレーム数
	//--------------------------------------------------------------
	public int[] keyDataFrame = new int[8];
	/// <summary>
	/// Adds up every padPush value of every active player on every Update_Match. Nothing in this
	/// class resets it.
	/// </summary>
	public uint keyPush_Sum = 0;
	/// <summary>
	/// The same running total, taken from padOn.
	/// </summary>
	public uint keyOn_Sum = 0;
	
	//--------------------------------------------------------------
	//!	@brief ネットワーク時にキーデータを待ったフレーム数
	//--------------------------------------------------------------
	public static int loop_counter = 0;
	
	//--------------------------------------------------------------
	//!@brief	試合インスタンス取得
	//--------------------------------------------------------------
	static public MatchMain GetInst()
	{
		// Returns the most recently awakened match, or null before any Awake has run.
		return inst;
	}
		
	//--------------------------------------------------------------
	//!@brief	Awake
	//--------------------------------------------------------------
	protected virtual void Awake()
	{
		// Publishes this match first, before the setup below and before other objects ask for it.
		inst = this;
		
		// とりあえずカメラの環境光をオフ（戻し先はレンダーセッティングのアンビエントカラーになっている）
		RenderSettings.ambientIntensity = 0;  
		
		// エントランス用
		EntranceSceneProgress = 0;
		// Starts the entrance sequence from the first slot of the order table.
		EntranceScenePlayerCnt = 0;
		
		// 時間カウントフラグ
		isTimeCounting = false;
		
		// 早送り演出フラグ
		isFastForwardMatch = false;
		
		// 試合終了フラグ
		isMatchEnd = false;

		// 対戦を抜けたかどうか
		isExitMatch = false;

		// タイムアップフラグ
		isTimeUp = false;
		
		// ラウンドエンドフラグ
		isRoundEnd = false;
		
		// 対戦を一時中断したかどうか
		isInterruptedMatch = false;
		
		// 対戦タイム表示をオフにしておく
		isDispTime = false;
		
		// 背景試合モードフラグ
		isBackgroundMatch = false;
		
		// The settings object from GlobalWork. Fields written on it here and later, such as
		// ringID, RefereeID or the HP values, stay changed after the scene ends.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		// ミッションのデバッグ操作をクリア
		ms.missionDebugOperation = MatchSetting.MissionDebugOperation.DoNothing;
		
		// Sets the fade color used by every FadeIn and FadeOut in this match.
		Fade.inst.SetFadeColor (Color.black);

		//--------------------------------------------------------------
		//	デバッグ初期化
		//--------------------------------------------------------------
		MatchDebug.MatchInitForDebug ();
		
		// The title logo and the demo timer both depend on isPlayDemo.
		if (ms.isPlayDemo)
		{
			// Decremented only on the frames where Update_Exec runs its end checks.
			playDemoTimer = 5400;	// 90秒
		}
		
		//--------------------------------------------------------------
		//	対戦の初期化
		//--------------------------------------------------------------
		if (ms.RandomSeed == 0)
		{
			//ランダムシードは時間から作る
			MatchRandom.Randomize (Environment.TickCount);
		} 
		else 
		{
			//ランダムシードを初期化
			MatchRandom.Randomize (ms.RandomSeed);
		}
		
		// Online, the seed is set again from the host, replacing the time-based or configured seed
		// chosen just above. All players then share one MatchRandom sequence.
		if (GlobalParam.flg_IsOnline == true)
		{
			//ネットワークならランダムシードをホストから取得して初期化
			MatchRandom.Randomize (MonoSingleton<Network>.instance.GetRandomSeed ());
		}
		
		// Online matches disable intruders on both corners. Offline, IntrusionManager picks them
		// at random.
		if (GlobalParam.flg_IsOnline == true)
		{
			ms.intrusionRate [0] = IntrusionRate.None;
			ms.intrusionRate [1] = IntrusionRate.None;
		}
		else
		{
			//侵入者をランダムに決める
			IntrusionManager.DecideIntruder();
		}
		
		//--------------------------------------------------------------
		//	インターフェイス初期化
		//--------------------------------------------------------------
		DispRoundNum.inst.SetDisp (false);
		// Both displays are switched on again later by PrepareInterface or ProceedNextRound when
		// the settings ask for them.
		DispMatchCount.inst.SetDisp (false);
		DispMatchTime.inst.SetDisp (false);//プレハブに設定があてはまらないので保険
		
		// デモ中以外はタイトルロゴを非表示にする
		titleLogo = GameObject.Find("Image_TitleLogo");
		
		// The logo stays visible only during a play demo.
		if (!ms.isPlayDemo)
		{
			titleLogo.SetActive(false);
		}
	}
	
	//--------------------------------------------------------------
	//!@brief	Start
	//--------------------------------------------------------------
	protected virtual IEnumerator Start()
	{
		// Disabling the component stops Update while the coroutine loads assets over several
		// frames, so the state machine never sees a half-built match.
		enabled = false;
		
		// Players are created before the referee and the arena, and InitMatch comes after all
		// three, because its InitRound call reads PlayerMan and Ring.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		// プレイヤーを作る
		yield return CreatePlayers();
		
		// レフェリーを作る
		yield return InitReferee();
		
		// アリーナを作る
		yield return InitArena();
		
		// 試合リセット
		InitMatch();

		// ミッション
		InitMission();
		
		// 採点モードを決める
		MatchEvaluationType eval_type = MatchEvaluationType.Showman_Main;
		
		// The scoring mode is chosen by priority: a mission's own setting first, then S1 rule
		// (free), then 10-count KO (stoic), and otherwise the venue.
		if (ms.missionNo >= 0)
		{
			// ミッションなら指定された採点モード
			MissionData mission_data = MissionManager.inst.GetMissionData (ms.missionNo);
			eval_type = mission_data.matchEvaluationType;
		}
		else if (ms.isS1Rule)
		{
			// S1ルールならフリースタイル採点
			eval_type = MatchEvaluationType.Free_Main;
		}
		else if (ms.is10CountKO)
		{
			// 10カウントKOルールなら寡黙採点
			eval_type = MatchEvaluationType.Stoic_Main;
		}
		else
		{
			// 通常は会場の影響を受けて採点モードが変わる
			eval_type = Ring.inst.venueSetting.matchEvaluationType;
		}
		
		// Runs after the arena exists, since the default branch reads Ring.inst.venueSetting.
		MatchEvaluation.inst.Init (eval_type);

		// エントランス
		VenueSetting rs = Ring.inst.venueSetting;
		// An entrance is played only when the venue has one, the match is not a battle royal,
		// skipping is off, it is the first game of the series (MatchCnt at most 1) and it is not a
		// mission.
		if (
			rs.entranceSceneKind != EntranceSceneKind.None
			&& ms.BattleRoyalKind == BattleRoyalKindEnum.Normal
			&& !ms.isSkipEntranceScene 
			&& ms.MatchCnt <= 1
			&& ms.missionNo < 0
		)
		{
			// 入場
			PrepareEntranceScene();
			// PrepareEntranceScene has put every player to sleep. PrepareMatch wakes them again.
			State = StateEnum.ReqEntranceScene;
		}
		else
		{
			// 入場スキップ
			State = StateEnum.PrepareMatch;
		}
		
		//ボタンの割り当てリマップをここで行う
		GamePadMan.ApplyRemappingData_GamePad();
		// Button remapping is applied once per match, after the players and their pads exist.
		GamePadMan.ApplyRemappingData_Keyboard(SaveData.inst.remapData_Keyboard);
		
		// From here Update runs the state chosen above.
		enabled = true;
		
		// The author display is shown with a Start button online, and hidden offline.
		if (GlobalParam.flg_IsOnline == true)
		{
			DispContentAuthor.inst.Activate(true);
			DispContentAuthor.inst.SetButton(ButtonAct.Start);
		}
		else
		{
			DispContentAuthor.inst.Activate(false);
		}
	}
	
	//--------------------------------------------------------------
	//!@brief	対戦情報ＵＩの設定をする
	//--------------------------------------------------------------
	protected void PrepareInterface()
	{
		// Called once from PrepareMatch. It sets up the round, match count, timer and gauge
		// displays from the settings.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		//DispRoundNum
		if (ms.RoundNum > 0)
		{
			DispRoundNum.inst.SetDisp (true);
		}
		
		//DispMatchCount
		if (ms.is3GameMatch == true)
		{
			DispMatchCount.inst.SetDisp (true);
		}
		
		//DispMatchTime
		if (ms.isDisableTimeCount == false)
		{
			// SwitchDispTime keeps isDispTime and the widget in step. A disabled time count hides
			// the clock.
			SwitchDispTime(true);
		}
		else
		{
			SwitchDispTime(false);
		}
		
		//メーター設定
		MatchUI.inst.InitLifeGauge ();
		// InitLifeGauge runs before Show_Gauge, so the gauge is built even when it starts hidden.
		MatchUI.inst.Show_Gauge (ms.isShowLifeGauge);
		
		// テキスト系（デバッグ用）
		
		GameObject tex_object = null;

		// Each label is optional. GetComponent runs only when the named object exists.
		tex_object = GameObject.Find ("Text_State_1P");
		if(tex_object)
		{
			Text_State_1P = tex_object.GetComponent<Text>();
		}
			
		tex_object = GameObject.Find ("Text_State_5P");
		if(tex_object)
		{
			Text_State_5P = tex_object.GetComponent<Text>();
		}
			
		tex_object = GameObject.Find ("Text_Zone_1P");
		if(tex_object)
		{
			Text_Zone_1P = tex_object.GetComponent<Text>();
		}


	}
	
	//--------------------------------------------------------------
	//!@brief 対戦時間インターフェイスの表示切替
	//--------------------------------------------------------------
	public void SwitchDispTime(bool sw)
	{
		// The flag and the widget always change together, so code that checks isDispTime matches
		// what is on screen.
		isDispTime = sw;
		DispMatchTime.inst.SetDisp (sw);
	}
	
	//--------------------------------------------------------------
	//!	選手を作る
	//--------------------------------------------------------------
	protected virtual IEnumerator CreatePlayers()
	{
		// Builds the players for slots 0 to 7. For each entered slot it gets stats and looks,
		// reuses a cached Player when one matches, assigns groups and life values, and queues
		// voice requests. All voices are then loaded in one batch before the idle pose is applied.
		SaveData sd = SaveData.inst;
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		// 声の読み込みリクエスト
		List<Menu_SoundManager.WrestlerVoiceLoadRequest> voiceLoadReq = new List<Menu_SoundManager.WrestlerVoiceLoadRequest>(); 

		// 試合に出場する選手を作る
		for (int i = 0; i < 8; i++)
		{
			// Looked up per slot, and later used as the source for the player's stats, costume,
			// pad and life values.
			MatchWrestlerInfo mi = ms.matchWrestlerInfo [i];
			
			if (mi.entry == true)
			{
				WrestlerAppearanceData ad = null;
				mi.editCtiticalMoveName = string.Empty;
				
				// Offline sources: the story player uses story save data, IDs at or above
				// EditWrestlerIDTop use edit data, and everything else uses the preset tables.
				if (GlobalParam.flg_IsOnline == false)
				{
					// In organization mode, the stats come with facility effects already applied.
					if (Org_GlobalParam.isPlayOrg)
					{
						mi.param = FacilityData.GetWrestlerParam_AppliedFacilityEffects (mi.wrestlerID);
					}
					else
					{
						mi.param = DataBase.GetWrestlerParam (mi.wrestlerID);
					}
					
					if (mi.wrestlerID == WrestlerID.StoryPlayer)
					{
						EditWrestlerData edit_data = SaveData.story_data.m_pc;
						ad = edit_data.appearanceData;
						mi.editCtiticalMoveName = edit_data.criticalMoveName;
					}
					else if (mi.wrestlerID >= WrestlerID.EditWrestlerIDTop)
					{
						EditWrestlerData edit_data = SaveData.inst.GetEditWrestlerData (mi.wrestlerID);
						ad = edit_data.appearanceData;
						mi.editCtiticalMoveName = edit_data.criticalMoveName;
					}
					else
					{
						//プリセットの見た目設定をマージする必要がある
						ad = PresetWrestlerDataMan.inst.GetPresetAppearanceData (mi.wrestlerID);
						
						PresetWrestlerData preset_data = PresetWrestlerDataMan.inst.GetPresetWrestlerData (mi.wrestlerID);
						// The preset move name is indexed by the current language setting.
						mi.editCtiticalMoveName = preset_data.criticalMoveName[(int)sd.optionSettings.language];
					}
				}
				else
				{
					//オンラインで確定した衣装スロット
					int[] confirmed_costume = new int[8];
					// Online, the costume slots are fetched for all eight slots on each iteration,
					// and this slot's entry picks the edited wrestler to use.
					MonoSingleton<Network>.instance.Online_Wrestler_CostumeSlot (confirmed_costume);
					
					// A negative slot means no costume was confirmed. The slot is skipped, so no
					// player is created and no voices are queued for it.
					if (confirmed_costume[i] >= 0)
					{
						EditWrestlerData edit_wrestler_data = Online_WrestlerData.Online_EditWrestler[confirmed_costume[i]];
						mi.param = edit_wrestler_data.wrestlerParam;
						ad = edit_wrestler_data.appearanceData;
						mi.editCtiticalMoveName = edit_wrestler_data.criticalMoveName;
					}
					else 
					{
						continue;
					}
				}
				
				//コーナー別なら4選手ずつのグループ。個別なら1選手ずつ。
				mi.group = 0;
				
				// In a normal match, slots 0 to 3 form group 0 and slots 4 to 7 form group 1. In
				// battle royals every slot is its own group, so the Group checks in the match-end
				// handlers make each wrestler a side of one.
				if (ms.BattleRoyalKind == BattleRoyalKindEnum.Normal)
				{
					if (i <= 3)
					{
						mi.group = 0;
					}
					else
					{
						mi.group = 1;
					}
				}
				else
				{
					mi.group = i;
				}
				
				// The cache is keyed by wrestler, costume and stance. Players are put back into it
				// in the FadeOut state, so a rematch with the same look skips the texture load.
				Player pl_cache = PlayerCache.GetCache (mi.wrestlerID, ad.costumeData [mi.costume_no], ad.stance);
				
				Player pl = null;
				
				if (pl_cache == null)
				{
					//選手インスタンスをつくる
					pl = PlayerMan.inst.CreatePlayer (i);
					//選手初期化
					pl.isIntruder = mi.isIntruder;
					// A new player is initialized before its texture loads asynchronously, and its
					// sprites are built only after that load finishes.
					pl.Init (mi.param, ad.costumeData [mi.costume_no], mi.assignedPad, mi.group, ad.formSize, ad.stance, false);
					//アセットバンドル対応: Texture読み込み
					yield return (pl.FormRen.InitTexture_Async(ad.costumeData [mi.costume_no]));
					//スプライトリソース初期化
					pl.FormRen.InitSprite(false);
				}
				else
				{
					//キャッシュから取ってきて使いまわす
					pl = pl_cache;
					PlayerMan.GetInst().SetPlayer (i, pl);
					// A cached player is rebound to this slot, initialized with the reuse flag
					// set, and has all its work values reset.
					pl.Init(mi.param, ad.costumeData [mi.costume_no], mi.assignedPad, mi.group, ad.formSize, ad.stance, true);
					pl.InitAllWorks (false);
					pl.isIntruder = mi.isIntruder;
				}
				
				//プレイヤーの顔向き初期化
				pl.TargetPlIdx = pl.PlIdx;
				//プレイヤーの方向初期化（入場演出の設定とは別）
				pl.PlDir = PlDirEnum.Left;
				
				// The timing display is given only to pad-controlled slots. PadPort.Num as the
				// assigned pad is the CPU case.
				if (ms.isShowGrappleInputTiming == true && mi.assignedPad != PadPort.Num)
				{
					//CPU以外にキー入力タイミング表示をつける
					pl.isShowGrappleInputTiming = true;
				}
				
				// The alignment comes from the wrestler's group in the save data. It is Neutral
				// when no group info is found.
				GroupInfo gi = SaveData.inst.GetGroupInfo (mi.param.groupID);
				if (gi != null)
				{
					mi.alignment = SaveData.inst.groupList[mi.param.groupID].alignment;
				}
				else
				{
					mi.alignment = WrestlerAlignmentEnum.Neutral;
				}

				//体力は初期化しない場合がある。
				if (!ms.isCarryOverHP)
				{
					// Life starts at 65535 scaled by InitialLifeRate; for example, 0.5 gives
					// 32767.5. When isCarryOverHP is set, the values already in mi are kept, as
					// saved by PreserveWrestlerStatus or raised by RecoverHPSPFor3GamesMatch.
					mi.HP = 65535f * mi.InitialLifeRate;
					mi.SP = 65535f * mi.InitialLifeRate;
					mi.HP_Neck = 65535f * mi.InitialLifeRate;
					mi.HP_Arm = 65535f * mi.InitialLifeRate;
					mi.HP_Waist = 65535f * mi.InitialLifeRate;
					mi.HP_Leg = 65535f * mi.InitialLifeRate;
				}
				
				//声読み込みリクエスト
				for ( int j = 0 ; j < 5 ; j++ )
				{
					// Five voice entries are queued per wrestler, keyed by slot and voice index,
					// and loaded together after the loop.
					Menu_SoundManager.WrestlerVoiceLoadRequest load_req = new Menu_SoundManager.WrestlerVoiceLoadRequest(i, j, mi.param.voiceType[j], mi.param.voiceID[j]);
					voiceLoadReq.Add(load_req);
				}
			}
		}

		//声バンドルの読み込みを行う
		//アセットバンドル対応 
		yield return (Menu_SoundManager.LoadAsync_WrestlerVoiceList (voiceLoadReq));

		//プレイヤーを構えアニメーション
		for (int i=0 ; i<8 ; i++)
		{
			// Slots without a created player are skipped. This covers non-entries and online slots
			// with no confirmed costume.
			Player pl = PlayerMan.inst.GetPlObj (i);
			if (pl == null)
			{
				continue;
			}
			// The basic stance is requested and applied right away, so each wrestler shows a pose
			// before the first match frame.
			pl.animator.ReqBasicAnm(BasicSkillEnum.Stand_Power_S, false);
			pl.animator.UpdateAnimation();
			//ユーザー名表示の位置（マルチプレイ用）
			if (pl.userNameObj != null)
			{
				// The name tag sits at a fixed local offset above the wrestler.
				pl.userNameObj.transform.localPosition = new Vector3(0f, 2f, 0f);
			}
		}
		// User names are shown only online, and not in logic match mode.
		Player.ShowUserName(GlobalParam.flg_IsOnline&&!MonoSingleton<Network>.instance.MatchMode_Logic()); 
	}
	
	//--------------------------------------------------------------
	//!	アリーナを作る
	//--------------------------------------------------------------
	protected virtual IEnumerator InitArena()
	{
		// Replaces a missing edited ring with the SWA ring before setting up the arena. The
		// fallback is written back into the shared settings.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		if ( ms.ringID >= RingID.Edit)
		{
			//エディットリングのデータが無い場合はＳＷＡリングを使用する
			RingData rd = SaveData.inst.GetEditRingData( ms.ringID );
			if ( rd == null )
			{
				ms.ringID = RingID.SWA;
			}
		}
		
		//エリアの初期化 BGM設定も行う。
		AttendanceRate = 1f;
		
		// In organization mode the attendance rate is the booked audience divided by the venue
		// capacity, capped at 1; for example, 4500 of 6000 gives 0.75. It stays 1 when there is no
		// progress, booking or venue data.
		if (Org_GlobalParam.isPlayOrg)
		{
			//団体運営モードなら観客動員率を計算する
			FP_ProgressData pg_d = FP_ProgressData.GetCurrent();
			
			if (pg_d != null)
			{
				MatchBookingData mb_d = pg_d.myMatchBookingData;
				
				if (mb_d != null)
				{
					FP_Country c_d = FP_VenueDataMan.GetCountry(mb_d.venue);
					FP_VenueParam v_d = FP_VenueDataMan.GetVenueParam(mb_d.venue, mb_d.venueScale);
					
					int at = mb_d.CalcAttendance (false);
					at = BroadcasterData.Get_Audience(at, c_d);
					
					if (v_d != null)
					{
						AttendanceRate = (float)at / v_d.capacity;
						if (AttendanceRate > 1f)
						{
							AttendanceRate = 1f;
						}
					}
				}
			}
		}
		// SetupArena runs before venueSetting is read below, so the voice types come from the
		// arena just built.
		yield return (Ring.inst.SetupArena (ms.arena, ms.ringID, AttendanceRate));
			
		VenueSetting rs = Ring.inst.venueSetting;
		// Only switches the battle BGM here. Playback starts in WaitNetworkMatchPreparation, or
		// after the referee's call.
		Menu_SoundManager.Change_BGM_Battle (ms.matchBGM, true, false);
		
		// アナウンサー・客の声を読み込む
		if (rs.annauncerVoiceType != AnnouncerVoiceTypeEnum.None)
		{
			//アセットバンドル対応 
			yield return (Menu_SoundManager.LoadAsync_AnnouncerVoice (rs.annauncerVoiceType));
		}
		
		// Second optional voice set: crowd cheers for the venue.
		if (rs.cheerVoiceType != CheerVoiceTypeEnum.None)
		{
			//アセットバンドル対応 
			yield return (Menu_SoundManager.LoadAsync_CheerVoice (rs.cheerVoiceType));
		}
		
		//リング更新
		Ring.inst.UpdateRing ();

		//ライブビジョンマテリアル更新
		MatchCameraManager.inst.GetLiveScreenMaterials();
	}
	
	//--------------------------------------------------------------
	//!	対戦内容を初期化する
	//--------------------------------------------------------------
	protected void InitMatch()
	{
		// Resets the round count, builds the turn table, counts entrants and runs InitRound(0).
		// TagDamageRate is set only after the count is known.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		//--------------------------------------------------------------
		//	試合情報の初期化
		//--------------------------------------------------------------
		RoundCnt = 0;
		
		//各プレイヤーの行動テーブル作成
		MakeOrderTable ();
		
		//エントリー人数カウント
		EntryNum = 0;
		
		// Seconds are left out of the count, so a tag match with two seconds and four wrestlers
		// gives 4.
		for (int i = 0; i < 8; i++)
		{
			MatchWrestlerInfo mi = ms.matchWrestlerInfo [i];
			if (mi.entry == true && mi.isSecond == false)
			{
				EntryNum++;
			}
		}
		
		//ラウンド開始時の初期化
		InitRound (0);
		
		//リングに上がってる人数が多い場合はダメージ軽減
		if (EntryNum > 2 && ms.BattleRoyalKind == BattleRoyalKindEnum.Normal && !ms.isTornadoBattle)
		{
			// For example, four ring entrants in a normal tag match read mTagDamageTbl[3].
			TagDamageRate = MatchData.mTagDamageTbl[EntryNum - 1];
		}
		else
		{
			TagDamageRate = 1f;
		}
	}
	
	//--------------------------------------------------------------
	//!	ミッションをセットアップする
	//--------------------------------------------------------------
	protected void InitMission()
	{
		// Only missions (missionNo 0 or above) get this setup.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		if (ms.missionNo < 0)
		{
			return;
		}

		// The mission work is cleared before the cutscene script starts, so a replayed mission
		// starts clean.
		MissionManager.inst.ClearMissionWork ();
		
		MissionData md = MissionManager.inst.GetMissionData (ms.missionNo);
		
		if (md.scriptID >= 0)
		{
			// A script runs only when the mission names one (scriptID 0 or above) and the manager
			// returns it.
			CutSceneScriptCommandData[] sd = CutSceneScriptManager.inst.GetScript (md.scriptID);
			if (sd != null)
			{
				CutSceneController.inst.RunScript (sd);
			}
		}
	}
	
	//-------------------------------------------------------------
	//!	プレイヤー名
	//-------------------------------------------------------------
	public void InitPlayerName(Player pl)
	{
		// Only online players with a network controller get a name. AI players get an empty name,
		// and ports outside Pad1 to Pad4 are left alone.
		if (GlobalParam.flg_IsOnline == true)
		{
			if (pl == null)
			{
				return;
			}
			
			//ネットワークならプレイヤー名を出す
			//ネットワークコントローラを持っていないプレイヤーは対象外
			if (pl.plCont_NetCom == null)
			{
				return;
			}
			
			if (pl.plController.kind == PlayerControllerKind.AI)
			{
				pl.SetUserName (string.Empty);
				return;
			}
			
			if (pl.plCont_NetCom.port < PadPort.Pad1 || pl.plCont_NetCom.port > PadPort.Pad4)
			{
				return;
			}
			
			// The port is mapped to a lobby slot. A result of -1 means no member holds that port.
			int player_slot = MonoSingleton<Network>.instance.Online_Wrestler_CostumeSlot ((int)pl.plCont_NetCom.port);
			
			if (player_slot != -1)
			{
				LobbyMember lb_member = MonoSingleton<Network>.instance.GetLobbyData().LobbyMembers[player_slot];
				
				if (lb_member != null)
				{
					// The label is the lobby user name followed by the port in brackets; for
					// example, a user "abc" on Pad2 shows as "abc[Pad2]".
					pl.SetUserName (lb_member.UserName + "[" + pl.plCont_NetCom.port + "]");
				}
			}
			else
			{
				//スロットが無い場合はCPUにする
				pl.SetUserName (string.Empty);
				// A port with no lobby slot is handed to the AI and shown without a name.
				pl.SetPlayerController (PlayerControllerKind.AI);
			}
		}
	}
	
	//--------------------------------------------------------------
	//!	@brief	バトルロイヤル・ロイヤルランブル用の初期位置を決める
	//--------------------------------------------------------------
	public void InitPlayerPos_BattleRoyal()
	{
		// Every existing player takes the next column of the row chosen by EntryNum, so positions
		// are packed in slot order. The table values are multiplied by a fixed scale factor.
		int pos = 0;
		for (int i = 0; i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			pl.PlPos.x = MatchData.InitialPlPos_BattleRoyal [EntryNum, pos].x * 0.020833332f;
			pl.PlPos.y = MatchData.InitialPlPos_BattleRoyal [EntryNum, pos].y * 0.020833332f;
			pos++;
		}
	}
	
	//--------------------------------------------------------------
	//!	@brief	ロイヤルランブル用の演出
	//--------------------------------------------------------------
	public void CheckPlayerJoin_RoyalRamble()
	{
		// Checked on every Update_Match, but it acts only in Royal Rumble and only while seconds
		// and frames both read 0, meaning the frame right after the minute changes.
		VenueSetting rs = Ring.inst.venueSetting;
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		if (ms.BattleRoyalKind != BattleRoyalKindEnum.RoyalRumble)
		{
			return;
		}
		
		if (matchTime.sec != 0 || matchTime.frm != 0)
		{
			//分ちょうどの時だけ行う
			return;
		}
		
		for (int i = 0;i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj(i);
			
			if (pl == null)
			{
				continue;
			}
			
			// Setting -1 marks a player as already in the ring. Each player therefore joins once,
			// and slots with appear time 0 were marked in InitRound.
			if (pl.royalRambleAppearTime == -1)
			{
				continue;
			}
			
			if (pl.royalRambleAppearTime != matchTime.min)
			{
				continue;
			}
			
			// For example, a player with appear time 2 wakes at 2:00:00 and moves to the venue's
			// appear position and zone, and a buzzer plays for each joiner.
			pl.royalRambleAppearTime = -1;
			pl.SetSleep (false);
			pl.PlPos = rs.appearPos;
			pl.Zone = rs.appearZone;
			
			MatchSEPlayer.inst.PlayMatchSE (MatchSEEnum.Buzzer, 1f);
		}
	}
	
	//--------------------------------------------------------------
	//!	開始時の武器を調達する
	//--------------------------------------------------------------
	public void PrepareInitialWeapon()
	{
		// Creates InitialWeaponNum weapons. Their kinds are drawn from MatchRandom, the generator
		// seeded in Awake, and their positions come from the table row for that count, scaled like
		// the battle-royal positions.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		for (int i = 0; i < ms.InitialWeaponNum; i++)
		{
			Weapon wp = WeaponMan.inst.CreateWeapon (i, (WeaponEnum)MatchRandom.Range (0, 7));
			
			wp.State = WeaponStatus1Enum.Free;
			
			wp.Pos.x = MatchData.InitialWeaponPos [ms.InitialWeaponNum, i].x * 0.020833332f;
			wp.Pos.y = MatchData.InitialWeaponPos [ms.InitialWeaponNum, i].y * 0.020833332f;
			// Each weapon starts free, inside the ring, at height 1.
			wp.Pos.z = 1;
			wp.Zone = ZoneEnum.InRing;
		}
	}
	
	//--------------------------------------------------------------
	//!	@brief ラウンド開始時の初期化
	//--------------------------------------------------------------
	public void InitRound(int round)
	{
		//--------------------------------------------------------------
		//	選手のみで動くワークの初期化（引数なしでOK）
		//--------------------------------------------------------------
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		// For a round above 0, life values are first copied from the players into mi. The player
		// work is then reset, and InitPlayer restores the values from mi. Reversing the first two
		// steps would lose the life carried over.
		if (round > 0)
		{
			//2ラウンド以降は前のラウンドの体力を引き継ぐ
			PreserveWrestlerStatus();
			
			for (int i = 0; i < 8; i++)
			{
				Player pl = PlayerMan.inst.GetPlObj (i);
				
				if (pl == null)
				{
					continue;
				}
				
				pl.InitAllWorks(true);
			}
		}
		
		// Copies mi into each entered player and puts them at their default positions. The
		// mode-specific placement below then overrides those positions where needed.
		InitPlayer ();
		
		for (int i = 0;i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			// Rumble is set per slot from MatchMisc on every round.
			pl.isVibratePad = MatchMisc.IsVibratePad(i);
		}
		
		//--------------------------------------------------------------
		//	残り人数による初期化
		//--------------------------------------------------------------
		if (ms.BattleRoyalKind != BattleRoyalKindEnum.Normal || ms.isTornadoBattle == true)
		{
			//バトルロイヤルなら、全員がリングイン
			for (int i = 0;i < 8; i++)
			{
				Player pl = PlayerMan.inst.GetPlObj (i);

				if (pl == null)
				{
					continue;
				}

				//2nd選手は違う
				if (ms.matchWrestlerInfo[i].isSecond == true)
				{
					continue;
				}

				pl.hasRight = true;
			}
		}
		else
		{
			//タッグなら、敵味方で場所が違う
			//左サイド
			Player pl_leader = PlayerMan.inst.GetPlObj (0);
			// In tag matches slots 0 and 4 are the legal leaders. Their non-intruder partners get
			// corner standby positions. A partner that shares the leader's pad port is switched to
			// AI, so one pad never drives two wrestlers.
			if (pl_leader != null)
			{
				pl_leader.hasRight = true;
			}
			
			Player pl = PlayerMan.inst.GetPlObj (1);
			if (pl != null && !pl.isIntruder)
			{
				pl.TagStandbyPos = TagStandbyPosEnum.LeftCorner_D;
				
				//同じパッドの場合はCPUに変更する
				if (pl.plCont_Pad != null && pl_leader != null && pl_leader.plCont_Pad != null)
				{
					if (pl.plCont_Pad.port == pl_leader.plCont_Pad.port)
					{
						pl.SetPlayerController(PlayerControllerKind.AI);
					}
				}
			}
			
			pl = PlayerMan.inst.GetPlObj (2);
			if (pl != null && !pl.isIntruder)
			{
				pl.TagStandbyPos = TagStandbyPosEnum.LeftCorner_U1;
				
				//同じパッドの場合はCPUに変更する
				if (pl.plCont_Pad != null && pl_leader != null && pl_leader.plCont_Pad != null)
				{
					if (pl.plCont_Pad.port == pl_leader.plCont_Pad.port)
					{
						pl.SetPlayerController(PlayerControllerKind.AI);
					}
				}
			}
			
			pl = PlayerMan.inst.GetPlObj (3);
			if (pl != null && !pl.isIntruder)
			{
				pl.TagStandbyPos = TagStandbyPosEnum.LeftCorner_U2;
				
				//同じパッドの場合はCPUに変更する
				if (pl.plCont_Pad != null && pl_leader != null && pl_leader.plCont_Pad != null)
				{
					if (pl.plCont_Pad.port == pl_leader.plCont_Pad.port)
					{
						pl.SetPlayerController(PlayerControllerKind.AI);
					}
				}
			}
			//右サイド
			pl_leader = PlayerMan.inst.GetPlObj (4);
			if (pl_leader != null)
			{
				pl_leader.hasRight = true;
			}
			
			pl = PlayerMan.inst.GetPlObj (5);
			if (pl != null && !pl.isIntruder)
			{
				pl.TagStandbyPos = TagStandbyPosEnum.RightCorner_U1;
				
				//同じパッドの場合はCPUに変更する
				if (pl.plCont_Pad != null && pl_leader != null && pl_leader.plCont_Pad != null)
				{
					if (pl.plCont_Pad.port == pl_leader.plCont_Pad.port)
					{
						pl.SetPlayerController(PlayerControllerKind.AI);
					}
				}
			}

			pl = PlayerMan.inst.GetPlObj (6);
			if (pl != null && !pl.isIntruder)
			{
				pl.TagStandbyPos = TagStandbyPosEnum.RightCorner_D;
				
				//同じパッドの場合はCPUに変更する
				if (pl.plCont_Pad != null && pl_leader != null && pl_leader.plCont_Pad != null)
				{
					if (pl.plCont_Pad.port == pl_leader.plCont_Pad.port)
					{
						pl.SetPlayerController(PlayerControllerKind.AI);
					}
				}
			}
			
			pl = PlayerMan.inst.GetPlObj (7);
			if (pl != null && !pl.isIntruder)
			{
				pl.TagStandbyPos = TagStandbyPosEnum.RightCorner_U2;
				
				//同じパッドの場合はCPUに変更する
				if (pl.plCont_Pad != null && pl_leader != null && pl_leader.plCont_Pad != null)
				{
					if (pl.plCont_Pad.port == pl_leader.plCont_Pad.port)
					{
						pl.SetPlayerController(PlayerControllerKind.AI);
					}
				}
			}
		}

		//トルネードバトルの場合は、初期目標ターゲットは0番と4番のみ
		if (ms.isTornadoBattle == true)
		{
			// In tornado matches, slots 0 to 3 start facing slot 4 and slots 4 to 7 start facing
			// slot 0.
			Player pl = PlayerMan.inst.GetPlObj (0);
			if (pl != null)
			{
				pl.TargetPlIdx = 4;
			}
			
			pl = PlayerMan.inst.GetPlObj (1);
			if (pl != null)
			{
				pl.TargetPlIdx = 4;
			}
			
			pl = PlayerMan.inst.GetPlObj (2);
			if (pl != null)
			{
				pl.TargetPlIdx = 4;
			}
			
			pl = PlayerMan.inst.GetPlObj (3);
			if (pl != null)
			{
				pl.TargetPlIdx = 4;
			}
			
			pl = PlayerMan.inst.GetPlObj (4);
			if (pl != null)
			{
				pl.TargetPlIdx = 0;
			}
			
			pl = PlayerMan.inst.GetPlObj (5);
			if (pl != null)
			{
				pl.TargetPlIdx = 0;
			}
			
			pl = PlayerMan.inst.GetPlObj (6);
			if (pl != null)
			{
				pl.TargetPlIdx = 0;
			}
			
			pl = PlayerMan.inst.GetPlObj (7);
			if (pl != null)
			{
				pl.TargetPlIdx = 0;
			}
		}
		//--------------------------------------------------------------
		//	セコンドの初期化
		//--------------------------------------------------------------
		for (int i = 0;i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			// Every player gets a second's standby spot from the table. A horizontal runway moves
			// RightCorner_U2 down to RightCorner_D2.
			pl.SecondPos = MatchData.SecondStandbyPosIdxTbl [i];
			
			if (Ring.inst.venueSetting.runwayKind == RunwayKindEnum.Horizontal)
			{
				//花道が横向きの場合の位置
				if (pl.SecondPos == SecondStandbyPosEnum.RightCorner_U2)
				{
					pl.SecondPos = SecondStandbyPosEnum.RightCorner_D2;
				}
			}
			
			// Players flagged as seconds start outside the ring at their standby spot, with
			// SecondCount set to 1000.
			if (ms.matchWrestlerInfo[i].isSecond == true)
			{
				//セコンドはリング外の待機位置から始める
				pl.isSecond = true;
				pl.PlPos.x = MatchData.SecondStandbyPosTbl [(int)pl.SecondPos].x;
				pl.PlPos.y = MatchData.SecondStandbyPosTbl [(int)pl.SecondPos].y;
				pl.PlPos.z = 0f;
				pl.Zone = ZoneEnum.OutOfRing;
				pl.SecondCount = 1000;
			}
		}

		//--------------------------------------------------------------
		//	バトルロイヤル系の初期化
		//--------------------------------------------------------------
		if (ms.BattleRoyalKind != BattleRoyalKindEnum.Normal)
		{
			// Royal Rumble places only the players with appear time 0. It uses
			// royal_ramble_init_pos_tbl (0, 4, 1, 5 and so on), so the first three get
			// PlayerInitialPosTbl entries 0, 4 and 1. The rest sleep until
			// CheckPlayerJoin_RoyalRamble wakes them.
			if (ms.BattleRoyalKind == BattleRoyalKindEnum.RoyalRumble)
			{
				//ロイヤルランブルは出現時間0の選手だけを配置し、他は待機させる
				int pos = 0;
				
				for (int i = 0; i < 8; i++)
				{
					Player pl = PlayerMan.inst.GetPlObj (i);
					
					if (pl == null)
					{
						continue;
					}
					
					if (pl.royalRambleAppearTime != 0)
					{
						pl.SetSleep (true);
					}
					else
					{
						pl.royalRambleAppearTime = -1;//出現済み
					
						pl.PlPos.x = MatchData.PlayerInitialPosTbl [royal_ramble_init_pos_tbl[pos]].x;
						pl.PlPos.y = MatchData.PlayerInitialPosTbl [royal_ramble_init_pos_tbl[pos]].y;
						pos++;
					}
				}
			}
			else
			{
				// Other battle-royal kinds use the packed layout from InitPlayerPos_BattleRoyal.
				InitPlayerPos_BattleRoyal();
			}
		}
		
		//侵入者はスリープ
		for (int i = 0; i < 8; i++)
		{
			// Intruders are put back to sleep every round, after PrepareMatch woke everyone.
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isIntruder == true)
			{
				pl.SetSleep (true);
			}
		}
		
		//--------------------------------------------------------------
		//	ラウンド進行時の初期化
		//--------------------------------------------------------------
		if (round > 0)
		{
			//スタンド姿勢に戻す
			for (int i=0 ; i<8 ; i++)
			{
				// From the second round on, each player is forced back to the standard stance and
				// Stand state, with animation unpaused. ProceedNextRound always passes a round of
				// 1 or more, so this path and the weapon setup run for the first playable round
				// too.
				Player pl = PlayerMan.inst.GetPlObj (i);
				if (pl == null)
				{
					continue;
				}
				
				pl.animator.CurrentSkill = SkillDataMan.inst.GetSkillData_Standard (BasicSkillEnum.Stand_Power_S);
				pl.animator.CurrentAnmIdx = 0;
				pl.animator.AnmHostPlayer = pl.PlIdx;
				pl.ChangeState (PlStateEnum.Stand);
				pl.animator.isAnmPause = false;
			}
		
			//武器を調達
			PrepareInitialWeapon();
		}
		
		//--------------------------------------------------------------
		//	設備初期化
		//--------------------------------------------------------------
		Ring.inst.InitRound();
		
		//--------------------------------------------------------------
		//	試合時間の初期化
		//--------------------------------------------------------------
		matchTime.Reset ();
		
		//--------------------------------------------------------------
		//	アナウンサー、お客の初期化
		//--------------------------------------------------------------
		Announcer.inst.Init ();
		Audience.inst.Init ();
	}
	
	//--------------------------------------------------------------
	//!	@brief 試合終了時の処理
	//--------------------------------------------------------------
	protected void EndMatch()
	{
		// Runs in the FadeOut state. The finishing round is recorded only for matches that have
		// rounds.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		//--------------------------------------------------------------
		//	リザルトにラウンド終了数を入れる
		//--------------------------------------------------------------
		if (ms.RoundNum > 0)
		{
			MatchEvaluation.inst.FinishRound = RoundCnt;
		}
	}
	
	//--------------------------------------------------------------
	//!	レフリーのインスタンスを作ったり
	//--------------------------------------------------------------
	protected virtual IEnumerator InitReferee()
	{
		// Builds the referee, falling back to a preset if the edited one is missing. It loads the
		// textures and voice and leaves the referee in the STAND animation.
		MatchSetting ms = GlobalWork.inst.MatchSetting;

		// IDs below MrJudgement mean no referee. The rest of the match treats a missing referee
		// object as none.
		if (ms.RefereeID < RefereeID.MrJudgement)
		{
			yield break;//レフェリーなし
		}
		
		Referee refe = RefereeMan.inst.CreateReferee();
		
		// A missing edited referee is replaced by MrJudgement in the shared settings. The edit
		// branch below therefore only runs when its data exists.
		if ( ms.RefereeID >= RefereeID.Edit )
		{
			RefereeData rd = SaveData.inst.GetEditRefereeData( ms.RefereeID );
			if ( rd == null )
			{
				ms.RefereeID = RefereeID.MrJudgement;
			}
		}
		
		WrestlerAppearanceData ad = null;
		if ( ms.RefereeID < RefereeID.Edit )
		{
			//プリセットレフェリー
			refe.RefePrm = RefereeDataManager.inst.GetPresetRefereeParam( ms.RefereeID );
			
			//衣装ファイル名
			string cos_filename = RefereeDataManager.inst.GetCostumeFileName( ms.RefereeID );
			
			//衣装
			ad = PresetCostumeDataMan.inst.GetPresetRefereeData( cos_filename );
		}
		else
		{
			//エディットレフェリー
			RefereeData rd = SaveData.inst.GetEditRefereeData( ms.RefereeID );
			
			refe.RefePrm = rd.Prm;
			ad = rd.appearanceData;
		}
		
		// Referees always use the first costume of their appearance data.
		CostumeData cos = ad.costumeData[0];
		
		refe.Init( cos, ad.formSize );
		//アセットバンドル対応: Texture読み込み
		yield return (refe.FormRen.InitTexture_Async( cos ));
		//スプライトリソース初期化
		refe.FormRen.InitSprite(false);
						
		//プレイヤーの顔向き初期化
		refe.TargetPlIdx = -1;
		//プレイヤーの方向初期化（入場演出の設定とは別）
		refe.PlDir = PlDirEnum.Left;
		
		// The referee is always a legal ring participant.
		refe.hasRight = true;
		
		//ここで声を読み込む
		//アセットバンドル対応 
		yield return (Menu_SoundManager.LoadAsync_RefereeVoice (refe.RefePrm.voiceType));
		// The idle animation is requested only after the voice bank has loaded.
		refe.ReqRefereeAnm (BasicSkillEnum.STAND);

	}
	
	//--------------------------------------------------------------
	//!	選手を初期化する
	//--------------------------------------------------------------
	private void InitPlayer()
	{
		// Called from InitRound. It copies stats and life from mi into each entered player and
		// resets BP, WrsDP, position, down moves and finish moves. It also sets which slot ranges
		// are allies and enemies.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		for (int i = 0; i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			MatchWrestlerInfo mi = ms.matchWrestlerInfo [i];
			
			if (mi.entry == false)
			{
				continue;
			}
			
			//パラメータ初期化
			pl.HP = mi.HP;
			pl.SP = mi.SP;
			pl.HP_Neck = mi.HP_Neck;
			pl.HP_Arm = mi.HP_Arm;
			pl.HP_Waist = mi.HP_Waist;
			pl.HP_Leg = mi.HP_Leg;
			pl.royalRambleAppearTime = mi.royalRambleAppearTime;
			
			//レスラーのパラメーターは試合用にいじっているので初期化の時に上書きする
			pl.WresParam = mi.param;

			// BP and WrsDP are refilled to 65535 every round and are never carried over.
			pl.BP = 65535f;
			pl.WrsDP = 65535f;
			
			pl.PlPos.x = MatchData.PlayerInitialPosTbl [i].x;
			pl.PlPos.y = MatchData.PlayerInitialPosTbl [i].y;
			pl.PlPos.z = 1f; //1

			// Each round starts with three down moves.
			pl.downMoveTimes = 3;

			pl.Alignment = mi.alignment;
			
			//特殊技フラグのビットマッピング
			pl.spSkillFlags |= MatchData.ConvSpSkillFlagTbl[(int)pl.WresParam.specialSkill];
			
			//フィニッシュムーブ
			pl.finishMove_Atk.Clear ();
			pl.finishMove_Def[0].Clear ();
			pl.finishMove_Def[1].Clear ();
			
			// Slots 0 to 3 and 4 to 7 form the two sides, as half-open ranges [0,4) and [4,8).
			// finishWewstlerID is the leader of the opposite side.
			if (i < 4)
			{
				pl.MyGroupPlIdx_Start = 0;
				pl.MyGroupPlIdx_End = 4;
				pl.EnemyGroupPlIdx_Start = 4;
				pl.EnemyGroupPlIdx_End = 8;
				pl.finishWewstlerID = ms.matchWrestlerInfo [4].wrestlerID;
			}
			else
			{
				pl.MyGroupPlIdx_Start = 4;
				pl.MyGroupPlIdx_End = 8;
				pl.EnemyGroupPlIdx_Start = 0;
				pl.EnemyGroupPlIdx_End = 4;
				pl.finishWewstlerID = ms.matchWrestlerInfo [0].wrestlerID;
			}
		}
	}
	
	//--------------------------------------------------------------
	//!	プレイヤーのアクション順番テーブルを作る
	//--------------------------------------------------------------
	private void MakeOrderTable()
	{
		// Rows 0 to 7 count upward from i with wrap-around; for example, row 2 is 2,3,4,5,6,7,0,1.
		// Rows 8 to 15 count downward, starting at 7 and going down to 0; for example, row 9 is
		// 6,5,4,3,2,1,0,7. Every row is a permutation of 0 to 7, and each slot leads exactly two
		// of the 16 rows.
		for (int i = 0; i < 8; i++)
		{
			int n = i;
			
			for (int j = 0; j < 8; j++)
			{
				OrderTbl [i,j] = n;
				n++;
				if (n >= 8)
				{
					n = 0;
				}
			}
		}
		
		int cnt = 7;
		for (int i = 8; i < 16; i++)
		{
			int n = cnt;
			
			cnt--;
			
			for (int j = 0; j < 8; j++)
			{
				OrderTbl [i,j] = n;
				n--;
				if (n < 0)
				{
					n = 7;
				}
			}
		}
	}
	
	//****************************************************************
	//このスクリプトで使うやつ
	//****************************************************************
	//--------------------------------------------------------------
	//!	@brief 次のラウンドを始める
	//--------------------------------------------------------------
	protected void ProceedNextRound()
	{
		// Called once from PrepareMatch and then for each later round. It clears the round flags,
		// rebuilds weapons through InitRound, resets exitTimer, and either holds players for the
		// referee's signal or starts the clock.
		MatchCamera.inst.SetValid (true);
		
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		// Used only after isRoundEnd is set: 60 Exec frames pass before the fade-out.
		RoundChangeWaitCnt = 60;
		
		//ラウンドカウント
		RoundCnt++;
		
		//ラウンドカウント表示
		if (ms.is3GameMatch == true)
		{
			// A 3-game match shows the game count instead of the round number.
			DispMatchCount.inst.SetDisp (true);
			DispMatchCount.inst.SetMatchCount (ms.MatchCnt);
		}
		else if (ms.RoundNum > 0)
		{
			DispRoundNum.inst.SetRoundNum (RoundCnt);
		}
		
		//ラウンドごとの初期化
		isTimeUp = false;
		// Clearing both flags lets Update_Exec run its full step count again.
		isRoundEnd = false;
		
		//武器の初期化
		WeaponMan.inst.DeleteAllWeapons ();
		
		Ring.inst.mRingActionReset ();
		
		//ラウンドに必要な情報を初期化
		InitRound (RoundCnt);
		
		if (GlobalParam.flg_IsOnline == true)
		{
			// Each round restarts the exit delay at the base value for the mode.
			exitTimer = ExitTime_Online;
		}
		else
		{
			exitTimer = ExitTime_Player;
		}
		
		//レフェリーオブジェクト
		Referee refe = RefereeMan.inst.GetRefereeObj ();
		
		// With a referee, every awake player is held in the WaitMatchStart forced control and the
		// clock stays stopped. Sleeping players, such as later rumble entrants and intruders, are
		// skipped.
		if (refe != null)
		{
			//レフェリーのラウンド初期化
			refe.InitRound (RoundCnt);
			
			//試合開始まで待機させる
			for ( int i=0 ; i<8 ; i++ )
			{
				Player pl = PlayerMan.inst.GetPlObj (i);
				if (pl == null)
				{
					continue;
				}
				
				if (pl.isSleep)
				{
					continue;
				}
				
				pl.isEntranceWalking = false;
				pl.isPathMoveMode = false;
				pl.Start_ForceControl (ForceCtrlEnum.WaitMatchStart);
			}
			
			//レフェリーがいる場合は合図まで時間を計測しない
			isTimeCounting = false;
		}
		else
		{
			//レフェリーがいない場合はすぐに計測する
			isTimeCounting = true;
		}
	}
	
	//--------------------------------------------------------------
	//!	@brief 管理体でのステータスを保持しておく
	//--------------------------------------------------------------
	protected void PreserveWrestlerStatus()
	{
		// Copies the six life values from each existing player into mi, so the next InitPlayer or
		// the next game starts from them.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		for (int i = 0; i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			MatchWrestlerInfo mi = ms.matchWrestlerInfo [i];
			
			mi.HP = pl.HP;
			mi.SP = pl.SP;
			mi.HP_Neck = pl.HP_Neck;
			mi.HP_Arm = pl.HP_Arm;
			mi.HP_Waist = pl.HP_Waist;
			mi.HP_Leg = pl.HP_Leg;
		}
	}
	
	//--------------------------------------------------------------
	//!	@brief ３本勝負用のステータス回復
	//--------------------------------------------------------------
	protected void RecoverHPSPFor3GamesMatch()
	{
		// Between games of a 3-game match, life and SP are refilled by a share of 65535. After
		// game 1 winners and their partners get 15% and everyone else 30%; after game 2 it is 10%
		// and 20%. For example, a game-1 loser at 20000 HP rises to 39660.5. Values are capped at
		// 65535.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		for (int i = 0; i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			MatchWrestlerInfo mi = ms.matchWrestlerInfo [i];
			PlayerMatchResult match_res = MatchEvaluation.inst.PlResult [i];
			
			float rate = 0f;
			
			//ゲーム数による勝敗に応じた回復
			if (ms.MatchCnt == 1)
			{
				// Draw results take the loser's rate, since only Winner and Winner_Partner count
				// as winning.
				if (match_res.resultPosition == ResultPosition.Winner || match_res.resultPosition == ResultPosition.Winner_Partner)
				{
					rate = 0.15f;
				}
				else
				{
					rate = 0.30f;
				}
			}
			else if (ms.MatchCnt == 2)
			{
				if (match_res.resultPosition == ResultPosition.Winner || match_res.resultPosition == ResultPosition.Winner_Partner)
				{
					rate = 0.10f;
				}
				else
				{
					rate = 0.20f;
				}
			}
			
			mi.HP += 65535f * rate;
			mi.SP += 65535f * rate;
			
			if (mi.HP > 65535)
			{
				mi.HP = 65535;
			}
			if (mi.SP > 65535)
			{
				mi.SP = 65535;
			}
		}
	}
	
	//--------------------------------------------------------------
	//!	ポーズ処理
	//--------------------------------------------------------------
	private PadPort CheckPauseButton ()
	{
		// Online play cannot be paused.
		if (GlobalParam.flg_IsOnline == true)
		{
			return PadPort.Invalid;//オンラインではポーズ不可
		}
		
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		bool is_all_pad_assigned = true;
		
		//パッドを割り当てた人だけがおせる
		for (int i = 0; i < 8; i++)
		{
			MatchWrestlerInfo mi = ms.matchWrestlerInfo [i];
			
			if (mi.entry == false)
			{
				continue;
			}
			
			// If any entrant has a real pad from Pad1 to Pad8, only those pads may pause. If
			// none do, any of the first 8 ports can pause.
			if (mi.assignedPad >= PadPort.Pad1 && mi.assignedPad <= PadPort.Pad8)
			{
				is_all_pad_assigned = false;
				break;
			}
		}
		
		//誰もパッドを持ってなかったら、ＣＰＵも押せることにする
		if (is_all_pad_assigned == true)
		{
			//Start
			for (int i = 0; i < 8; i++)
			{
				// With no human pads assigned, ports 0 to 7 are scanned by casting the index, and
				// the first one pressing Start wins.
				if (GamePadMan.GetButtonDown ((PadPort)i, ButtonAct.Start) == true)
				{
					return (PadPort)i;
				}
			}
		}
		else
		{
			for (int i = 0; i < 8; i++)
			{
				MatchWrestlerInfo mi = ms.matchWrestlerInfo [i];
				
				if (mi.entry == false)
				{
					continue;
				}
				
				if (mi.assignedPad < PadPort.Pad1 || mi.assignedPad > PadPort.Pad8)
				{
					continue;
				}
				
				is_all_pad_assigned = false;
				
				//Start
				if (GamePadMan.GetButtonDown (mi.assignedPad, ButtonAct.Start) == true)
				{
					// Returns the pad of the lowest entered slot whose own pad pressed Start this
					// frame.
					return mi.assignedPad;
				}
			}
		}
		
		// No qualifying press means no pause request.
		return PadPort.Invalid;
	}
	
	//--------------------------------------------------------------
	//!	@brief ポーズを始める
	//--------------------------------------------------------------
	public void StartPause(PadPort port)
	{
		// Remembers nothing about the port beyond passing it to the pause menu.
		PauseMenu.inst.Show(port);
		Pause = true;
	}
	
	//--------------------------------------------------------------
	//!	@brief ポーズを終える
	//--------------------------------------------------------------
	public void EndPause()
	{
		// Clearing Pause lets the next Update_Exec simulate again.
		PauseMenu.inst.Hide ();
		Pause = false;
	}
	
	//--------------------------------------------------------------
	//!	@brief 試合を終える
	//--------------------------------------------------------------
	public virtual void ExitMatch()
	{
		// Fades the BGM, the crowd loop and the screen over 30 frames. Update's FadeOut state does
		// the cleanup once the fade finishes.
		Menu_SoundManager.FadeOutBGM(30);
		Menu_SoundManager.FadeOutCheerVoice_Loop (30);
		
		Fade.inst.FadeOut (30);
		State = StateEnum.FadeOut;
	}

	//--------------------------------------------------------------
	//	試合内容を進めたり戻したり
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	//!	@brief 試合時間を加算
	//--------------------------------------------------------------
	private void CountMatchTime()
	{
		// Advances the match clock by one frame, at 30 frames per displayed second. It also raises
		// crowd tension at set minutes and sets isTimeUp at the limit.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		VenueSetting rs = Ring.inst.venueSetting;
		
		//試合時間を計測しない場合
		if (ms.isDisableTimeCount == true)
		{
			return;
		}
		
		//試合時間計測フラグがおりてない時
		if (isTimeCounting == false)
		{
			return;
		}
		
		//このフラグが立ってるとカウントアップしない
		if (isMatchEnd == true)
		{
			return;
		}
		
		//タイムアップ時はカウントをとらない
		if (isTimeUp == true)
		{
			return;
		}
		
		//残り時間
		if (isBackgroundMatch == true)
		{
			//背景試合は120分でタイムアップ
			if (matchTime.min == 120)
			{
				// Background matches have no 99-minute cap and time out at 120 minutes.
				isTimeUp = true;
			}
		}
		else
		{
			//通常
			if (matchTime.frm >= 99)
			{
				//表示上限に達したので止める
				return ;
			}
		}
		
		matchTime.frm++;
		
		if (matchTime.frm >= 30)
		{
			matchTime.frm = 0;
			
			//制限時間までの３０秒で昂揚。時間最後で昂揚。
			if ((matchTime.min == ms.MatchTime -1) && matchTime.sec == 30 && rs.ringKind == RingKind.BarbedWire)
			{
				//最後の３０秒。
				Audience.inst.TensionUp ();
			}
			
			matchTime.sec++;
			
			if (matchTime.sec == 60)
			{
				matchTime.sec = 0;
				matchTime.min++;
				
				if (isBackgroundMatch == false)
				{
					// For example, 99:59 at frame 29 rolls to minute 100 and is clamped to 99:59
					// with frames 99. Every later call then returns early.
					if (matchTime.min == 100)
					{
						//表示上限。99分で止める
						matchTime.frm = 99;
						matchTime.sec = 59;
						matchTime.min = 99;
					}
				}
				
				//５分ごとに昂揚
				if ((matchTime.min == 5) || (matchTime.min == 10) || (matchTime.min == 15) || (matchTime.min == 20))
				{
					// Crowd tension also rises when minutes 5, 10, 15 and 20 begin.
					Audience.inst.TensionUp ();
				}
				
				//終了時間の１分前
				if (matchTime.min == ms.MatchTime -1 && rs.ringKind == RingKind.BarbedWire)
				{
					// Fires once, as the barbed-wire clock enters the minute before the limit.
					Audience.inst.TensionUp ();
				}
			}
			
			//有刺鉄線デスマッチで爆発するとき
			if ( rs.ringKind == RingKind.BarbedWire && ms.ExplosionTime != 0 && ms.ExplosionTime-1 == matchTime.min && matchTime.sec == 40 && matchTime.frm == 0)
			{
				MatchSEPlayer.inst.PlayMatchSE (MatchSEEnum.Buzzer, 1);
				Audience.inst.TensionUp ();
			}
		}
		
		//制限時間終了
		if (ms.MatchTime != 0 && matchTime.min == ms.MatchTime)
		{
			// A MatchTime of 0 means no time limit. Otherwise time is up at, for example, 15:00
			// for a 15-minute match.
			isTimeUp = true;
		}
	}
	
	//--------------------------------------------------------------
	//!	@brief 対戦後のテーマソング
	//--------------------------------------------------------------
	public void SetAfterMatchBGM(int won_pl_idx)
	{
		// Starts from the winner's stat theme. An edited or story wrestler with a file name uses
		// that file when it exists and MaximumCrisis when it does not. The result is stored for
		// PlayAfterMatchBGM.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		Player pl = PlayerMan.inst.GetPlObj (won_pl_idx);
		
		ThemeMusic = pl.WresParam.themeMusic;
		ThemeMusicFilename = string.Empty;
		
		MatchWrestlerInfo mi = ms.matchWrestlerInfo[won_pl_idx];
		EditWrestlerData ewd = null;
		
		if (mi.wrestlerID >= WrestlerID.EditWrestlerIDTop)
		{
			ewd = SaveData.inst.GetEditWrestlerData(mi.wrestlerID);
		}
		else if (mi.wrestlerID == WrestlerID.StoryPlayer)
		{
			ewd = SaveData.story_data.m_pc;
		}
		
		if (ewd != null && !string.IsNullOrEmpty(ewd.ThemeMusic_Filename))
		{
			if (MyMusic.Check_File(ewd.ThemeMusic_Filename))
			{
				ThemeMusic = ThemeMusicID.UserSet;
				ThemeMusicFilename = ewd.ThemeMusic_Filename;
			}
			else
			{
				ThemeMusic = ThemeMusicID.MaximumCrisis;
			}
		}
	}
	
	//--------------------------------------------------------------
	//!	@brief 対戦後のテーマ再生
	//--------------------------------------------------------------
	public virtual void PlayAfterMatchBGM ()
	{
		// Counts down and acts only on the call that reaches 0, so each request plays at most
		// once.
		if (bgmReqTimer <= 0)
		{
			return;
		}
		
		bgmReqTimer--;

		if (bgmReqTimer > 0)
		{
			return;
		}
		
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		bool start_bgm_flag = false;
		
		// In normal matches, if the winning side (slot 0 or 4, results up to Winner_Partner) has
		// its win jingle suppressed, no theme plays and the exit is stretched to ExitTime_Others.
		// Otherwise the theme plays when exitTimer is at least 512 or GameSpeed is 100.
		if (ms.BattleRoyalKind == BattleRoyalKindEnum.Normal)
		{
			//通常試合なら、結果確認時間を延ばす場合もある
			if (
				(MatchEvaluation.inst.PlResult [0].resultPosition <= ResultPosition.Winner_Partner && ms.isSuppressWinJingle_Blue == true)
				||
				(MatchEvaluation.inst.PlResult [4].resultPosition <= ResultPosition.Winner_Partner && ms.isSuppressWinJingle_Red == true)
			)
			{
				//アナウンサーがおわるまでは延長
				exitTimer = ExitTime_Others;
			} 
			else if (exitTimer >= 512 || ms.GameSpeed == 100)
			{
				//終了猶予時間が長いかビヨンドスピードなら即座
				start_bgm_flag = true;
			}
		}
		else
		{
			// Because bgmReqTimer is now 0, no later call retries, so if neither condition holds
			// no theme plays.
			if (exitTimer >= 512 || ms.GameSpeed == 100)
			{
				//終了猶予時間が長いかビヨンドスピードなら即座
				start_bgm_flag = true;
			}
		}
		
		if (start_bgm_flag == true)
		{
			// After a draw, Invalid plays a fixed track.
			if (ThemeMusic == ThemeMusicID.Invalid)
			{
				Menu_SoundManager.Change_BGM_Theme("BGIN_001", true);
			}
			else if (ThemeMusic == ThemeMusicID.UserSet)
			{
				//ファイルが存在するか確認する
				if (MyMusic.Check_File(ThemeMusicFilename) == false)
				{
					// The user file is checked again. A missing file falls back to MaximumCrisis
					// and clears the admission entry.
					Menu_SoundManager.Change_BGM_Theme(ThemeMusicID.MaximumCrisis, true);
					MyMusic.Set(Menu_SoundManager.SYSTEM_SOUND.BGM_ADMISSION, string.Empty);
				}
				else
				{
					Menu_SoundManager.StopBGM();
					MyMusic.Set(Menu_SoundManager.SYSTEM_SOUND.BGM_ADMISSION, ThemeMusicFilename);
					Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_ADMISSION, Menu_SoundManager.PLAY_TYPE.LOOP);
				}
			}
			else if (ThemeMusic < ThemeMusicID.UserSet)
			{
				// Values below UserSet are preset themes. Anything above UserSet gets the
				// MaximumCrisis fallback.
				Menu_SoundManager.Change_BGM_Theme(ThemeMusic, true);
			}
			else
			{
				Menu_SoundManager.Change_BGM_Theme(ThemeMusicID.MaximumCrisis, true);
				MyMusic.Set(Menu_SoundManager.SYSTEM_SOUND.BGM_ADMISSION, string.Empty);
			}
		}
	}

	//--------------------------------------------------------------
	//!	@brief マルチだったら他のプレイヤーが集合するまで待機する
	//--------------------------------------------------------------
	protected bool IsReadyToStartMatch()
	{
		// Offline and logic match mode start at once. Otherwise the ready message is sent again on
		// every call until the network reports all players ready.
		if (GlobalParam.flg_IsOnline == false)
		{
			return true;
		}
		
		if (MonoSingleton<Network>.instance.MatchMode_Logic() == true)
		{
			return true;
		}
		
		//準備完了を送信
		MonoSingleton<Network>.instance.Send_MatchReady();
		
		if (MonoSingleton<Network>.instance.IsReady() == true)
		{
			return true;
		}
		
		// If the connection drops while waiting, the title scene is loaded and the match never
		// starts.
		if (MonoSingleton<Network>.instance.Match_Disconnect)
		{
			GlobalParam.LoadScene("Scene_Title", true);
			
			return false;
		}
		
		// While waiting, the screen stays masked.
		Fade.inst.Mask ();
		
		return false;
	}

	//--------------------------------------------------------------
	//!	シーン遷移
	//--------------------------------------------------------------
	protected IEnumerator LoadNext(string _scene_name)
	{
		// With scene activation disabled, Unity's load progress stops at 0.9. The loop waits for
		// that point, then allows activation and waits for the load to complete.
		AsyncOperation async = SceneManager.LoadSceneAsync (_scene_name);
		async.allowSceneActivation = false;

		while (async.progress < 0.9f)
		{
			yield return new WaitForSeconds (0f);
		}
		
		async.allowSceneActivation = true;
		
		yield return async;
	}

	//--------------------------------------------------------------
	//!	対戦終了処理
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	//!	対戦終了処理：ＫＯ・リングアウト
	//--------------------------------------------------------------
	public void ProcessMatchEnd_Normal(MatchResultEnum match_result, int pl_idx_winner)
	{
		// Marks the winner. Awake partners become Winner_Partner, awake opponents with hasRight
		// become Loser and are stopped, and other awake opponents become Loser_Partner. Sleeping
		// players keep their previous result, and every awake player gets the finish time.
		Player pl_winner = PlayerMan.inst.GetPlObj (pl_idx_winner);
		
		if (pl_winner == null)
		{
			return;
		}
		
		PlayerMatchResult pl_result_winner = MatchEvaluation.inst.PlResult [pl_idx_winner];
		pl_result_winner.resultPosition = ResultPosition.Winner;
		
		// An AI winner shortens the wait before leaving.
		if (pl_winner.plController.kind == PlayerControllerKind.AI)
		{
			exitTimer = ExitTime_Others;
		}
		
		for (int i = 0; i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}
			
			PlayerMatchResult pl_result = MatchEvaluation.inst.PlResult [i];
			
			if (i != pl_idx_winner)
			{
				if (pl_winner.Group == pl.Group)
				{
					pl_result.resultPosition = ResultPosition.Winner_Partner;
				}
				else if (pl.hasRight == true)
				{
					pl_result.resultPosition = ResultPosition.Loser;
					pl.isLoseAndStop = true;
				}
				else
				{
					pl_result.resultPosition = ResultPosition.Loser_Partner;
				}
			}
			
			pl_result.finishTime.Set (matchTime);
		}
		
		isMatchEnd = true;
		MatchEvaluation.inst.ResultType = match_result;
	}
	
	//--------------------------------------------------------------
	//!	対戦終了処理：バトルロイヤル系
	//--------------------------------------------------------------
	public void ProcessMatchEnd_BattleRoyal(MatchResultEnum match_result, int win_pl_idx, int first_winner, int first_loser)
	{
		// Marks the winner and records the finish move by result kind. KO, ring out, foul and
		// over-the-rope use fixed entries; any other result takes the winner's attack finish move,
		// with the beat index set to the winner's own slot.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		Player pl_winner = PlayerMan.inst.GetPlObj (win_pl_idx);
		
		if (pl_winner == null)
		{
			return;
		}
		
		PlayerMatchResult pl_result_winner = MatchEvaluation.inst.PlResult [win_pl_idx];
		pl_result_winner.resultPosition = ResultPosition.Winner;
		
		switch (match_result)
		{
		case MatchResultEnum.KO:
			pl_result_winner.finishMove [0].Set_Others (OtherFinishMoveEnum.Win_KO);
			break;
		case MatchResultEnum.RingOut:
			pl_result_winner.finishMove [0].Set_Others (OtherFinishMoveEnum.Win_RingOut);
			break;
		case MatchResultEnum.Foul:
			pl_result_winner.finishMove [0].Set_Others (OtherFinishMoveEnum.Win_Foul);
			break;
		case MatchResultEnum.OverRope:
			pl_result_winner.finishMove [0].Set_Others (OtherFinishMoveEnum.Win_OverTheTopRope);
			break;
		default:
			pl_result_winner.finishMove [0].Set (pl_winner.finishMove_Atk);
			pl_result_winner.beatPlIdx = win_pl_idx;
			pl_result_winner.beatWrestlerID = ms.matchWrestlerInfo [win_pl_idx].wrestlerID;
			break;
		}
		
		MatchEvaluation.inst.ResultType = match_result;
		
		pl_result_winner.finishTime.Set (matchTime);
		
		isMatchEnd = true;
		
		if (pl_winner.plController.kind == PlayerControllerKind.AI)
		{
			exitTimer = ExitTime_Others;
		}
		
		//先勝ちルールで勝敗が決まった場合、残りはすべて負け扱い
		if (ms.BattleRoyalKind == BattleRoyalKindEnum.WinFirst)
		{
			// Under the win-first rule, a first_winner other than -1 overrides every result: that
			// slot is Winner, first_loser is Loser, and all others, including win_pl_idx when it
			// differs, become Loser_Partner.
			if (first_winner != -1)
			{
				for (int i = 0; i < 8; i++)
				{
					Player pl = PlayerMan.inst.GetPlObj (i);
					
					if (pl == null)
					{
						continue;
					}
					
					PlayerMatchResult pl_result = MatchEvaluation.inst.PlResult [i];
					
					if (i == first_winner)
					{
						pl_result.resultPosition = ResultPosition.Winner;
					}
					else if (i == first_loser)
					{
						pl_result.resultPosition = ResultPosition.Loser;
					}
					else
					{
						pl_result.resultPosition = ResultPosition.Loser_Partner;
					}
				}
			}
		}
	}
	
	//--------------------------------------------------------------
	//!	対戦終了処理：檻脱出による試合終了
	//--------------------------------------------------------------
	public void ProcessMatchEnd_EscapedFromCage(int loser_pl_idx)
	{
		// The escaping side loses. Every existing player, even asleep, gets the finish time.
		// Partners of the loser become Loser_Partner and everyone else Winner.
		Player pl_loser = PlayerMan.inst.GetPlObj (loser_pl_idx);
		
		if (pl_loser == null)
		{
			return;
		}
		
		MatchEvaluation.inst.PlResult [loser_pl_idx].resultPosition = ResultPosition.Loser;
		pl_loser.isLoseAndStop = true;
		
		for (int i = 0; i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			PlayerMatchResult pl_result = MatchEvaluation.inst.PlResult [i];
			
			pl_result.finishTime.Set (matchTime);
			
			if (i == loser_pl_idx)
			{
				continue;
			}
			
			if (pl_loser.Group == pl.Group)
			{
				pl_result.resultPosition = ResultPosition.Loser_Partner;
			}
			else
			{
				pl_result.resultPosition = ResultPosition.Winner;
				
				if (pl.plController.kind == PlayerControllerKind.AI)
				{
					exitTimer = ExitTime_Others;
				}
			}
		}
		
		// The theme comes from lastEscapePlIdx and plays after 40 PlayAfterMatchBGM calls.
		// exitTimer ends at ExitTime_Others in every case.
		SetAfterMatchBGM (lastEscapePlIdx);
		bgmReqTimer = 40;
		
		MatchEvaluation.inst.ResultType = MatchResultEnum.Escape;
		isMatchEnd = true;
		exitTimer = ExitTime_Others;
	}
	
	//--------------------------------------------------------------
	//!	対戦終了処理：トルネード
	//--------------------------------------------------------------
	public void ProcessMatchEnd_Tornado(MatchResultEnum match_result, int pl_idx_winner, int pl_idx_loser)
	{
		// The loser is stopped. Awake partners of the loser become Loser_Partner, pl_idx_winner
		// becomes Winner and chooses the theme, and other awake opponents become Winner_Partner.
		Player pl_loser = PlayerMan.inst.GetPlObj (pl_idx_loser);
		
		if (pl_loser == null)
		{
			return;
		}
		
		PlayerMatchResult pl_result_loser = MatchEvaluation.inst.PlResult [pl_idx_loser];
		pl_result_loser.resultPosition = ResultPosition.Loser;
		pl_loser.isLoseAndStop = true;
		
		for (int i = 0; i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}
			
			PlayerMatchResult pl_result = MatchEvaluation.inst.PlResult [i];
			
			if (i != pl_idx_loser)
			{
				if (pl_loser.Group == pl.Group)
				{
					pl_result.resultPosition = ResultPosition.Loser_Partner;
				}
				else if (i == pl_idx_winner)
				{
					pl_result.resultPosition = ResultPosition.Winner;
					
					SetAfterMatchBGM (i);
					
					if (pl.plController.kind == PlayerControllerKind.AI)
					{
						exitTimer = ExitTime_Others;
					}
				}
				else
				{
					pl_result.resultPosition = ResultPosition.Winner_Partner;
				}
			}
			
			pl_result.finishTime.Set (matchTime);
		}
		
		isMatchEnd = true;
		MatchEvaluation.inst.ResultType = match_result;
	}
	
	//--------------------------------------------------------------
	//!	対戦終了処理：背景試合用。ここに来た時点でドローはありえないので、ランダムで決着をつける。
	//--------------------------------------------------------------
	public void FakeMatchResult_BackgroundMatch_Draw()
	{
		// ランダムに勝者を決める
		List<int> living_player_idx_list = new List<int> ();
		// Non-second players are collected in slot order, and one is picked with
		// UnityEngine.Random, not MatchRandom, whose upper bound excludes Count. The pick is
		// passed to MatchResultSelector.EndMatch_Win.
		for (int i = 0; i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			if (pl == null)
			{
				continue;
			}
			if (pl.isSecond)
			{
				continue;
			}
			
			living_player_idx_list.Add (i);
		}
		
		MatchResultSelector.EndMatch_Win (living_player_idx_list [UnityEngine.Random.Range (0, living_player_idx_list.Count)]);
	}
	
	//--------------------------------------------------------------
	//!	対戦終了処理：ドロー
	//--------------------------------------------------------------
	public void ProcessMatchEnd_Draw(bool isTwoDownWithExplosion)
	{
		// A background match at time-up is settled at random instead. Otherwise the kind of draw
		// depends on time-up and the barbed-wire explosion, and every entered slot, seconds
		// included, gets Draw.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		VenueSetting rs = Ring.inst.venueSetting;
		
		if (isTimeUp == true)
		{
			//タイムアップ勝負
			if (isBackgroundMatch == true)
			{
				//背景試合の場合は、ここに来るときランダムで勝者を決める（ドローはありえない）
				FakeMatchResult_BackgroundMatch_Draw ();
				return;
			}
			
			if (rs.ringKind == RingKind.BarbedWire && isTwoDownWithExplosion == true)
			{
				//有刺鉄線デスマッチで爆発したなら
				MatchEvaluation.inst.ResultType = MatchResultEnum.KODraw;
			}
			else
			{
				MatchEvaluation.inst.ResultType = MatchResultEnum.TimeOutDraw;
			}
		}
		else
		{
			//ドロー
			MatchEvaluation.inst.ResultType = MatchResultEnum.RingOutDraw;
		}
		
		for (int i = 0; i < 8; i++)
		{
			if (ms.matchWrestlerInfo [i].entry == false)
			{
				continue;
			}
			
			PlayerMatchResult pl_result = MatchEvaluation.inst.PlResult [i];
			pl_result.resultPosition = ResultPosition.Draw;
		}
		
		isMatchEnd = true;
		// Invalid makes any later PlayAfterMatchBGM play the fixed track.
		ThemeMusic = ThemeMusicID.Invalid;
		
		if (GlobalParam.flg_IsOnline == true)
		{
			exitTimer = ExitTime_Online;
		}
		else
		{
			exitTimer = ExitTime_Others;
		}
	}
	
	//--------------------------------------------------------------
	//!	対戦終了時にストーリーモード用リザルトを作る
	//--------------------------------------------------------------
	public void MakeStoryMatchResult()
	{
		// Writes the story fight result and adds this match's move-category counts to the story
		// totals.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		StoryMatchSetting storymatch_set = StoryMatchSettingManager.inst.GetStoryMatchSetting (ms.storyMatchID);
		
		//ストーリーの主人公のプレイヤーインデックスを取得
		
		int storyplayer_idx = ms.GetStoryPlayerIdx();
		
		//プレイヤーが不在
		if (storyplayer_idx < 0)
		{
			// When no slot holds the story player, the match counts as a win.
			SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.WIN;//勝利扱い
			return;
		}
		
		//ナビ用情報を渡しておく
		for (int i = 0; i < 14; i++)
		{
			// Each of the 14 categories adds the story player's count from this match, capped at
			// 9999; for example, 9990 plus 15 stores 9999.
			int count = SaveData.story_data.m_move_cnt[i] + MatchEvaluation.inst.PlResult [storyplayer_idx].WazaCategory [i];
			
			if (count > 9999)
			{
				count = 9999;
			}
			
			SaveData.story_data.m_move_cnt[i] = count;
		}
		
		//ミッション成功まで再戦する試合ならば
		if (storymatch_set.rematchType == StoryMatchSetting.RematchType.TillSuccess)
		{
			//ミッションによる勝敗
			if (ms.missionDebugOperation == MatchSetting.MissionDebugOperation.Success)
			{
				SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.WIN;
			}
			else if (ms.missionDebugOperation == MatchSetting.MissionDebugOperation.Fail)
			{
				SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.LOSE_NG;
			}
			else if (MissionManager.inst.IsMissionCleared (storymatch_set.missionCond, storyplayer_idx))
			{
				SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.WIN;
			}
			else
			{
				SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.LOSE_NG;
			}
		}
		else if (storymatch_set.rematchType == StoryMatchSetting.RematchType.NoRematch_BranchForMissionResult)
		{
			//ミッションによる勝敗
			if (ms.missionDebugOperation == MatchSetting.MissionDebugOperation.Success)
			{
				SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.WIN;
			}
			else if (ms.missionDebugOperation == MatchSetting.MissionDebugOperation.Fail)
			{
				SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.LOSE_OK;
			}
			else if (MissionManager.inst.IsMissionCleared (storymatch_set.missionCond, storyplayer_idx))
			{
				SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.WIN;
			}
			else
			{
				SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.LOSE_OK;
			}
		}
		else
		{
			//それ以外なら
			//自分のプレイヤーが勝ったか負けたか
			PlayerMatchResult pl_result = MatchEvaluation.inst.PlResult [storyplayer_idx];
			// Other rematch types use the placing. A loss needs a replay only under TillWin. A
			// draw needs one under Draw or TillWin.
			switch (pl_result.resultPosition)
			{
			case ResultPosition.Winner:
			case ResultPosition.Winner_Partner:
				SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.WIN;
				break;
			case ResultPosition.Loser:
			case ResultPosition.Loser_Partner:
				if (storymatch_set.rematchType == StoryMatchSetting.RematchType.TillWin)
				{
					SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.LOSE_NG;
				}
				else
				{
					SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.LOSE_OK;
				}
				break;
			case ResultPosition.Draw:
				switch (storymatch_set.rematchType)
				{
				case StoryMatchSetting.RematchType.None:
					SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.DRAW_OK;
					break;
				case StoryMatchSetting.RematchType.Draw:
				case StoryMatchSetting.RematchType.TillWin:
					SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.DRAW_NG;
					break;
				case StoryMatchSetting.RematchType.TillSuccess:
					SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.DRAW_OK;
					break;
				}
				break;
			}
		}
	}
	
	//--------------------------------------------------------------
	//!	デバッグ情報表示
	//--------------------------------------------------------------
	private void UpdateDebugText ()
	{
		// Each label is updated only when it exists and its player slot is filled: slot 0 state,
		// slot 4 state, and slot 0 zone.
		if (Text_State_1P != null)
		{
			Player pl = PlayerMan.inst.GetPlObj (0);
			if (pl != null)
			{
				Text_State_1P.text = pl.State.ToString ();
			}
		}
		
		if (Text_State_5P != null)
		{
			Player pl = PlayerMan.inst.GetPlObj (4);
			if (pl != null)
			{
				Text_State_5P.text = pl.State.ToString ();
			}
		}
		
		if (Text_Zone_1P != null)
		{
			Player pl = PlayerMan.inst.GetPlObj (0);
			if (pl != null)
			{
				Text_Zone_1P.text = pl.Zone.ToString ();
			}
		}
	}

	//--------------------------------------------------------------
	//	入場特有
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	//!	@brief 入場中か
	//--------------------------------------------------------------
	public  bool IsEntranceScene ()
	{
		// True while an entrance is requested or running. Player code can use it to act
		// differently before the match begins.
		switch (State)
		{
		case StateEnum.ReqEntranceScene:
		case StateEnum.EntranceScene:
			return true;
		}
		
		return false;
	}
	
	//--------------------------------------------------------------
	//!	@brief プレイデモを終えるか
	//--------------------------------------------------------------
	private bool IsExitPlayDemo ()
	{
		// The demo ends on timeout, match end, any Start, Back, Confirm or Cancel press on any
		// pad, or any of the three mouse buttons.
		if (playDemoTimer <= 0)
		{
			return true;
		}
		
		//試合が終わったら終了
		if (isMatchEnd)
		{
			return true;
		}
		
		//ボタンが押されたら終了
		if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Start) == true)
		{
			return true;
		}
		
		if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Back) == true)
		{
			return true;
		}
		
		if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Confirm) == true)
		{
			return true;
		}
		
		if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Cancel) == true)
		{
			return true;
		}
		
		//マウスボタン押されたら戻る
		if (Input.GetMouseButtonDown (0))
		{
			return true;
		}
		if (Input.GetMouseButtonDown (1))
		{
			return true;
		}
		if (Input.GetMouseButtonDown (2))
		{
			return true;
		}
		
		return false;
	}
	
	//--------------------------------------------------------------
	//!	@brief エントランスの事前準備
	//--------------------------------------------------------------
	private void PrepareEntranceScene()
	{
		//非戦闘中モードの歓声再生
		Audience.inst.PlayLoopCheerVoice(3, false);
		
		//審判を入場状態に
		Referee refe = RefereeMan.inst.GetRefereeObj ();
		
		// The referee, if any, is put in its entrance state before the scenes start.
		if (refe != null)
		{
			refe.State = RefeStateEnum.R_ENTRANCE;
		}
		
		//全選手を待機させる
		for (int i = 0;i < 8; i++)
		{
			// Every player sleeps until the entrance scene wakes it, or until PrepareMatch wakes
			// everyone.
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			pl.SetSleep (true);
		}
	}
	
	//--------------------------------------------------------------
	//!	@brief エントランス演出：個別入場の要求
	//--------------------------------------------------------------
	protected void RequestEntranceScene_Each()
	{
		// Advances through ent_scene_order_each (3,2,1,0,7,6,5,4), skipping seconds, intruders and
		// non-entrants, and starts one scene for the first valid slot. For example, with only
		// slots 0 and 4 entered, the first call plays slot 0 at progress 3 and the next plays slot
		// 4 at progress 7.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		while (EntranceSceneProgress < 8)//8人分そろえば進行終了
		{
				//反対側コーナーの選手に切り替える
			if (EntranceSceneProgress == 4)
			{
				// Passing progress 4 switches to the other corner: the scene counter restarts and
				// the first corner's wrestlers are moved out of the ring.
				EntranceScenePlayerCnt = 0;
				EntranceScene.SetPlayersToOutOfRing();
			}
			//セコンド・侵入者・不参加の選手はスキップ
			
				MatchWrestlerInfo plMi = ms.matchWrestlerInfo[ent_scene_order_each[EntranceSceneProgress]];
				if (plMi.isSecond == false && plMi.isIntruder == false && plMi.entry == true)
				{
					break;
				}
				EntranceSceneProgress++;
		}
		
		if (EntranceSceneProgress >= 8)
		{
			// Progress 8 means all slots were handled and the match can be prepared.
			State = StateEnum.PrepareMatch;//終了
		}
		else
		{
			// Starts the scene for one slot and counts it, so the next scene in the same corner
			// gets the next position.
			int[] sceneIdx = new int[1]{ent_scene_order_each[EntranceSceneProgress]};
			
			EntranceScene.inst.StartEntranceScene(Ring.inst.venueSetting.entranceSceneKind, sceneIdx, EntranceScenePlayerCnt);
			EntranceScenePlayerCnt++;

			State = StateEnum.EntranceScene;//入場中ステートへ
		}
	}
	
	//--------------------------------------------------------------
	//!	@brief エントランス演出：コーナー別入場の要求
	//--------------------------------------------------------------
	protected void RequestEntranceScene_Corner()
	{
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		// Progress 0 is slots 3 to 0 and progress 1 is slots 7 to 4; 2 ends the entrances.
		if (EntranceSceneProgress >= 2)
		{
			State = StateEnum.PrepareMatch;//終了
			return;
		}
		
		EntranceScenePlayerCnt = 0;
		
		//反対側コーナーの選手に切り替える
		if (EntranceSceneProgress == 1)
		{
			// Before the second corner's scene, the first corner's wrestlers are moved out of the
			// ring.
			EntranceScene.SetPlayersToOutOfRing();
		}
		
		List<int> sceneIdxs = new List<int>();
		
		//セコンド・侵入者・不参加の選手はスキップ
		
		for (int itr = 0; itr < 4; itr++)
		{
			int idx = ent_scene_order_corner[EntranceSceneProgress, itr];
			MatchWrestlerInfo plMi = ms.matchWrestlerInfo[idx];
			if (plMi.isSecond == false && plMi.isIntruder == false && plMi.entry == true)
			{
				sceneIdxs.Add(idx);
			}
		}
		// All valid wrestlers of the corner share one scene, in table order.
		EntranceScene.inst.StartEntranceScene(Ring.inst.venueSetting.entranceSceneKind, sceneIdxs.ToArray(), EntranceScenePlayerCnt);
		State = StateEnum.EntranceScene;//入場中ステートへ
	}
	
	//--------------------------------------------------------------
	//	入場中の処理
	//--------------------------------------------------------------
	protected void Update_EntranceScene()
	{
		//--------------------------------------------------------------
		//!	お客
		//--------------------------------------------------------------
		
		//挙げるのに必要な位置などのパラメータセットのため
		Audience.inst.UpdateAudience();
		
		//--------------------------------------------------------------
		//!	審判
		//--------------------------------------------------------------
		Referee refe = RefereeMan.inst.GetRefereeObj ();
		
		// Runs the entrance frame in the same order as a match frame, minus hit checks, the clock
		// and the announcer: audience, referee, controllers, player updates, animation and
		// collision, grapple moves, weapons, depth, ring, forms and sorting.
		if (refe != null)
		{
			refe.UpdateReferee();
		}
		
		//--------------------------------------------------------------
		//	選手
		//--------------------------------------------------------------
		for ( int i=0 ; i<8 ; i++ )
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}

			if (pl.plController == null)
			{
				continue;
			}

			pl.plController.Update ();
		}
		
		for (int i = 0; i < 8; i++)
		{
			// NowTurn is not advanced during entrances, so one OrderTbl row is used for every
			// entrance frame.
			int pl_idx = OrderTbl[NowTurn, i];
			
			Player pl = PlayerMan.inst.GetPlObj (pl_idx);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}

			pl.UpdatePlayer ();
		}
		
		for (int i = 0; i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}
			
			if (pl.animator.isAnmSync == false)
			{
				pl.animator.UpdateAnimation();
			}
			
			pl.ResolveTerrainCollision();
		}
		
		//掴みターゲットの移動
		for (int i = 0; i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}
			
			if (pl.TerrainColType == WrestlerAnmData.TerrainColTypeEnum.Normal)
			{
				for (int j = 0; j < 8; j++)
				{
					if (j == i)
					{
						continue;
					}
					
					Player pl2 = PlayerMan.inst.GetPlObj (j);
					
					if (pl2 == null)
					{
						continue;
					}
					
					if (pl2.isSleep == true)
					{
						continue;
					}
					
					// Any awake player animated by the same host as a player on normal terrain is
					// shifted by that player's movement this frame, keeping grappled wrestlers
					// together.
					if (pl2.animator.AnmHostPlayer == pl.animator.AnmHostPlayer)
					{
						pl2.PlPos.x += pl.MovXp;
						pl2.PlPos.y += pl.MovYp;
					}
				}
			}
		}
		
		//--------------------------------------------------------------
		//	武器
		//--------------------------------------------------------------
		WeaponMan.inst.UpdateWeapon ();
		
		//--------------------------------------------------------------
		//!	奥行き
		//--------------------------------------------------------------
		PriorityManager.inst.CalcPriY ();
		PriorityManager.inst.ClearSortKeys();
		
		//--------------------------------------------------------------
		//!	アリーナの更新処理
		//--------------------------------------------------------------
		Ring.inst.UpdateRing ();
		
		//フォーム更新
		for (int i=0 ; i<8 ; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}
			
			pl.UpdateForm ();
		}
		//レフェリー
		if (refe != null)
		{
			refe.UpdateForm();
		}
		
		//フォームの並び順整理
		PriorityManager.inst.SortFormPartsLayer();
		
		//奥行き順をテクスチャに反映
		for (int i = 0; i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}
			pl.FormRen.ApplySortingOrder ();
		}
		//レフェリー
		if (refe != null)
		{
			refe.FormRen.ApplySortingOrder ();
		}
	}
	
	//--------------------------------------------------------------
	//	試合中の処理
	//--------------------------------------------------------------
	private void Update_Match()
	{
		// Runs one simulation step. Update_Exec may call it many times per frame, or not at all.
		CutSceneController.inst.Exec ();
		
		//このタイミングで掴んでると判断してないとネットワーク時にずれる
		PlayerMan.inst.ProcessGrappleLink();
		
		//--------------------------------------------------------------
		//!	お客
		//--------------------------------------------------------------
		Audience.inst.UpdateAudience();
		
		CheckPlayerJoin_RoyalRamble();
		
		//--------------------------------------------------------------
		//!	侵入発生フラグのチェック
		//--------------------------------------------------------------
		IntrusionManager.inst.CheckIntrusion( CornerSide.Blue );
		IntrusionManager.inst.CheckIntrusion( CornerSide.Red );
		
		//--------------------------------------------------------------
		//!	審判挙動
		//--------------------------------------------------------------
		Referee refe = RefereeMan.inst.GetRefereeObj ();
		
		if (refe != null)
		{
			refe.UpdateReferee ();
		}
		
		//--------------------------------------------------------------
		//!	試合終了カウンタ
		//--------------------------------------------------------------
		if (isMatchEnd == true)
		{
			isFastForwardMatch = false;
			MatchEndTimer++;
		}
		
		PlayAfterMatchBGM ();
		
		//--------------------------------------------------------------
		//	その他カウント類を進める
		//--------------------------------------------------------------
		// プレイヤーの初期化処理
		for (int i = 0;i < 8;i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}

			pl.FrameInit ();
		}
		
		//--------------------------------------------------------------
		//	プレイヤー情報を更新しておく
		//--------------------------------------------------------------
		// このタイミングでプレイヤーの入力情報をセットする
		for (int i = 0; i < 8; i++)
		{
			// The key records are reset for every slot before the controllers update, so skipped
			// slots read -1 and uint.MaxValue for this step.
			keyDataFrame[i] = -1;
			lastKeyPush[i] = uint.MaxValue;
			lastKeyOn[i] = uint.MaxValue;

			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}
			
			if (pl.plController == null)
			{
				continue;
			}

			pl.plController.Update ();

			keyPush_Sum += (uint)pl.plController.padPush;
			keyOn_Sum += (uint)pl.plController.padOn;
			lastKeyPush[i] = (uint)pl.plController.padPush;
			lastKeyOn[i] = (uint)pl.plController.padOn;
			
			if (pl.plController.kind == PlayerControllerKind.NetCom)
			{
				// Network controllers also record the frame number of the key data they applied.
				keyDataFrame[i] = ((PlayerController_Network)pl.plController).frame;
			}
		}

		//打点用のヒット判定は、先に行わなければならない
		for (int i = 0; i < 8; i++)
		{
			// The hit pass and the player update pass use the same OrderTbl row, so for this step
			// both visit players in the same order.
			int pl_idx = OrderTbl[NowTurn, i];
			
			Player pl = PlayerMan.inst.GetPlObj (pl_idx);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}

			pl.AttackHitCheck ();
		}
		
		//--------------------------------------------------------------
		//	選手たち
		//--------------------------------------------------------------
		for (int i = 0; i < 8; i++)
		{
			int pl_idx = OrderTbl[NowTurn, i];
			
			Player pl = PlayerMan.inst.GetPlObj (pl_idx);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}

			pl.UpdatePlayer ();
		}
		
		for (int i = 0; i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}
			
			if (pl.animator.isAnmSync == false)
			{
				pl.animator.UpdateAnimation();
			}
			
			pl.ResolveTerrainCollision();
		}
		
		//掴みターゲットの移動
		for (int i = 0; i < 8; i++)
		{
			Player pl = PlayerMan.inst.GetPlObj (i);
			
			if (pl == null)
			{
				continue;
			}
			
			if (pl.isSleep == true)
			{
				continue;
			}
			
			if (pl.TerrainColType == WrestlerAnmData.TerrainColTypeEnum.Normal)
			{
				for (int j = 0; j < 8; j++)
				{
					if (j == i)
					{
						continue;
					}
					
					Player pl2 = PlayerMan.inst.GetPlObj (j);
					
					if (pl2 == null)
					{
						continue;
					}
					
					if (pl2.isSleep == true)
					{
						continue;
					}
					
					if (pl2.animator.AnmHostPlayer == pl.animator.AnmHostPlayer)
					{
						pl2.PlPos.x += pl.MovXp;
						pl2.PlPos.y += pl.MovYp;
					}
				}
			}
		}
		
		//--------------------------------------------------------------
		//!	武器
		//--------------------------------------------------------------
		WeaponMan.inst.UpdateWeapon ();
		
		//--------------------------------------------------------------
		//!	バイオレンスエフェクト
		//--------------------------------------------------------------
		BloodstainManager.inst.UpdateBloodstain ();
		
		//--------------------------------------------------------------
		//!	奥行き
		//--------------------------------------------------------------
		PriorityManager.inst.CalcPriY ();
		PriorityManager.inst.ClearSortKeys();
		
		//--------------------------------------------------------------
		//!	アリーナの更新処理
		//--------------------------------------------------------------
		Ring.inst.UpdateRing ();
		
		//--------------------------------------------------------------
		//	試合中では、ここで
		//	・プレイヤーの選択テーブルを組み替える
		//	・１フレーム加算するなど
		//	の処理を行う
		//--------------------------------------------------------------
		NowTurn++;
		// Sixteen rows are used in turn, so the update order alternates between forward and
		// backward rotations.
		if (NowTurn >= 16)
		{
			NowTurn = 0;
		}
		
		//--------------------------------------------------------------
		//!	試合時間を進める
		//--------------------------------------------------------------
		CountMatchTime ();
		
		//--------------------------------------------------------------
		//!	アナウンサー処理
		//--------------------------------------------------------------
		Announcer.inst.UpdateAnnouncer ();
		
		//--------------------------------------------------------------
		//!	UI
		//--------------------------------------------------------------
		DispMatchTime.inst.SetMatchTime (matchTime);
		
		//--------------------------------------------------------------
		//!	汎用カウンタ進行
		//--------------------------------------------------------------
		GenericCount.inst.UpdateAnm();//アニメーションの速さを統一するため
		
		//--------------------------------------------------------------
		//!	処理カウンタ
		//--------------------------------------------------------------
		MchFrameCnt++;
	}
	
	//--------------------------------------------------------------
	//!	Update
	//--------------------------------------------------------------
	protected void Update_Exec()
	{
		// Turns GameSpeed into whole steps per frame. For example, at speed 150 the counter gives
		// 1 step with 50 left over, then 2 steps with 0 left over. Fast-forward adds 60000, which
		// is 600 steps per frame.
		MatchSetting ms = GlobalWork.inst.MatchSetting;

		//ビヨンドスピード
		if (isFastForwardMatch == true && Fade.inst.IsFadeFinish () == true)
		{
			UpdateCounter += 60000;//これを100で割った数が処理回数になる
		}
		else
		{
			UpdateCounter += ms.GameSpeed;
		}
		
		uint update_call_cnt = UpdateCounter / 100;
		
		//あまり
		UpdateCounter = UpdateCounter % 100;

		//リング設備にポーズ状態を伝えておく
		Ring.inst.SetPause (Pause);

		// Input and simulation are handled only when not paused, or when a single frame step is
		// requested.
		if (Pause == false ||  frameAdvance == true)
		{
			PadPort pause_port = CheckPauseButton ();

			// A pause request is ignored during demos, fast-forward and fades. After the match
			// ends, it jumps MatchEndTimer to 4096 so the exit check fires at once.
			if (Pausable == true &&  pause_port != PadPort.Invalid && ms.isPlayDemo == false  && isFastForwardMatch == false && Fade.inst.IsFadeFinish () == true)
			{
				if (isMatchEnd == true)
				{
					//試合終了してるときはポーズさせずに終了を早める
					MatchEndTimer = 4096;
				}
				else
				{
					StartPause(pause_port);
				}
			}
			
			//ネットワーク版はキーデータが揃った時だけ1回処理する
			if (GlobalParam.flg_IsOnline == true && MonoSingleton<Network>.instance.MatchMode_Logic() == false && ms.isPlayDemo == false && isFastForwardMatch == false && Fade.inst.IsFadeFinish () == true)
			{
				if (MonoSingleton<Network>.instance.Is_Ready_KeyData () == true)
				{
					//バッファしてるやつ１処理
					update_call_cnt = 1;
					loop_counter = 0;
				}
				else
				{
					update_call_cnt = 0;
					loop_counter++;
				}
				
				MonoSingleton<Network>.instance.Send_PadData ();
			}
			
			if (frameAdvance == true)
			{
				// A single-frame step overrides both the speed count and the online rule.
				update_call_cnt = 1;
			}
			
			for (int i = 0; i < update_call_cnt; i++)
			{
				Update_Match ();

				//試合終了したら早く処理を抜ける（ここで処理を打ち切らないと次のラウンドの初期化を二重に実行してしまう）
				if (isTimeUp == true)
				{
					break;
				}
				if (isMatchEnd == true)
				{
					break;
				}
			}
			
			// Forms, layers and sorting are rebuilt once per rendered frame, however many steps
			// ran, and only when at least one step ran.
			if (update_call_cnt > 0)
			{
				//アニメーションが進んだらフォームを更新
				for (int i=0 ; i<8 ; i++)
				{
					Player pl = PlayerMan.inst.GetPlObj (i);
					
					if (pl == null)
					{
						continue;
					}
					
					if (pl.isSleep == true)
					{
						continue;
					}
					
					pl.UpdateForm ();
				}
				//レフェリー
				Referee refe = RefereeMan.inst.GetRefereeObj ();
				if (refe != null)
				{
					refe.UpdateForm();
				}
				
				PriorityManager.inst.SortFormPartsLayer();
				
				//奥行き順をテクスチャに反映
				for (int i = 0; i < 8; i++)
				{
					Player pl = PlayerMan.inst.GetPlObj (i);
					
					if (pl == null)
					{
						continue;
					}
					
					if (pl.isSleep == true)
					{
						continue;
					}
					
					pl.FormRen.ApplySortingOrder ();
				}
				//レフェリー
				if (refe != null)
				{
					refe.FormRen.ApplySortingOrder ();
				}
				
				PriorityManager.inst.ArrangePlayerLayer ();
			}
			
			// The buffered online keys are dropped only after they were used by a step.
			if (GlobalParam.flg_IsOnline == true && MonoSingleton<Network>.instance.MatchMode_Logic() == false && update_call_cnt != 0)
			{
				MonoSingleton<Network>.instance.Clear_KeyBuffer ();
			}
			
			// A requested single step never carries over to the next frame.
			frameAdvance = false;
		}
		
		// 早送り中は終了判定を600フレームごとに間引く
		if (isFastForwardMatch == false || Fade.inst.IsFadeFinish () == false ||
			(isFastForwardMatch == true && MchFrameCnt % 600 == 0))
		{
			// During a demo the timer is decremented only on frames that pass the throttle above.
			// An exit marks DemoSkip and fades out directly, without ExitMatch.
			if (ms.isPlayDemo == true && isExitMatch == false)
			{
				//プレイデモなら終了時間を進める
				playDemoTimer--;
				
				//終了判定
				bool is_exit = IsExitPlayDemo();
				if (is_exit == true)
				{
					isExitMatch = true;
					Fade.inst.FadeOut (30);
					Menu_SoundManager.FadeOutBGM (30);
					Menu_SoundManager.FadeOutCheerVoice_Loop (30);
					State = StateEnum.FadeOut;
					MatchEvaluation.inst.DemoSkip = 1;
				}
			}
			
			//試合終了の場合はリザルトへ
			if (isExitMatch == false)
			{
				// For example, an offline win by a human leaves exitTimer at 3000, so the exit
				// begins on the 3001st step after the end.
				if (MatchEndTimer > exitTimer)
				{
					isExitMatch = true;
					ExitMatch ();
				}
			}
		}
		
		// The debug labels are refreshed every Exec frame, paused or not.
		UpdateDebugText ();
		
	}
	
	//--------------------------------------------------------------
	//!	Update
	//--------------------------------------------------------------
	private void Update()
	{
		// Nothing runs until the match sound effects finish loading. After that, each frame runs
		// the handler for the current State.
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		
		Referee refe = RefereeMan.inst.GetRefereeObj ();
		
		//--------------------------------------------------------------
		//!	効果音の読み込みが終わるまで待つ
		//--------------------------------------------------------------
		if (Menu_SoundManager.Sound_ClipMatchSE_List_Load_End == false)
		{
			// Returning here also holds the entrance and fade states until the load completes.
			return;
		}

		switch (State)
		{
		case StateEnum.ReqEntranceScene:
			// The per-wrestler or per-corner entrance requester is chosen from the settings.
			if (ms.entranceSceneMode == EntranceSceneMode.EachWrestler)
			{
				RequestEntranceScene_Each();
			}
			else
			{
				RequestEntranceScene_Corner();
			}
			break;
		case StateEnum.EntranceScene:

			Update_EntranceScene();
			
			//演出が終わったら次の入場へ
			if(EntranceScene.inst.IsFinished())
			{
				// If the player skipped all entrances, the remaining ones are dropped.
				if (EntranceScene.inst.IsSkipAll())
				{
					//全部飛ばした場合は、すべてスキップ
					State = StateEnum.PrepareMatch;
				}
				else
				{
					EntranceSceneProgress++;
					State = StateEnum.ReqEntranceScene;
				}
			}
			
			break;
		case StateEnum.PrepareMatch:
			// Everyone is woken here. ProceedNextRound then calls InitRound, which puts intruders
			// and later rumble entrants back to sleep, so this order must be kept.
			for (int i = 0; i < 8; i++)
			{
				Player pl = PlayerMan.inst.GetPlObj (i);
				
				if (pl == null)
				{
					continue;
				}
				
				pl.SetSleep (false);
			}
			
			//入場中の効果音を止める
			Menu_SoundManager.StopSE();
			
			PrepareInterface ();
			// Starts the first playable round; the camera is placed after the players are
			// positioned.
			ProceedNextRound ();
			MatchCamera.inst.InitCameraPos();

			// ストーリー：ストーリーモードの場合、ミッションの説明を表示する
			if (GlobalParam.IsStoryMode ())
			{
				// In story mode, a match with a mission shows its brief in the current language.
				// The raw text is stored first, then shown with button keywords replaced.
				StoryMatchSetting setting = StoryMatchSettingManager.inst.GetStoryMatchSetting(ms.storyMatchID);
				if (setting.missionNo >= 0)
				{
					string d = setting.missionDescription[(int)SaveData.inst.optionSettings.language];
					
					DispMissionBrief.inst.SetOrgText (d);
					
					d = ChangeCommand.ReplaceKeyWordsOfButtons (d);
					DispMissionBrief.inst.Show (d);
				}
			}
			
			//ロードで使ったメモリを回収しておく
			System.GC.Collect ();
			
			//次のステートへ
			State = StateEnum.WaitNetworkMatchPreparation;
			break;
		case StateEnum.WaitNetworkMatchPreparation:
			
			// When ready: the crowd switches to the in-match cheer and the screen fades in. The
			// referee begins its pre-match call; with no referee, the battle BGM starts right
			// away.
			if (IsReadyToStartMatch () == true)
			{
				Audience.inst.SetBaseCheerLevel (0);
				//試合中の歓声に切り替える
				Audience.inst.PlayLoopCheerVoice(2, true);
				
				Fade.inst.FadeIn (30);
				//レフェリー
				if ( refe != null )
				{
					refe.State = RefeStateEnum.CallBeforeMatch_1;
					refe.ReqRefereeAnm (BasicSkillEnum.ROUNDF);
				}
				else
				{
					//レフェリーがいない場合はすぐにBGMを再生
					Menu_SoundManager.Play_BGM (Menu_SoundManager.SYSTEM_SOUND.BGM_BATTLE, Menu_SoundManager.PLAY_TYPE.LOOP);
				}

				State = StateEnum.Exec;
			}
			break;
		case StateEnum.Exec:
			Update_Exec ();
			
			//ラウンドエンドしてたらフェードアウトする
			if (isRoundEnd == true)
			{
				// Counts down only while the round has ended. The fade to the next round starts at
				// 0.
				RoundChangeWaitCnt--;
				if (RoundChangeWaitCnt <= 0)
				{
					Fade.inst.FadeOut (30);
					State = StateEnum.WaitFadeOut_ChangeRound;
				}
			}
			break;
		case StateEnum.WaitFadeOut_ChangeRound:
			
			// The next round is set up only after the screen is fully dark, then the referee's
			// call starts again.
			if (Fade.inst.IsFadeFinish () == true)
			{
				GamePadMan.StopVibration ();
				ProceedNextRound ();
				Fade.inst.FadeIn (30);
				//レフェリー
				if ( refe != null )
				{
					refe.State = RefeStateEnum.CallBeforeMatch_1;
					refe.ReqRefereeAnm (BasicSkillEnum.ROUNDF);
				}
				State = StateEnum.Exec;
			}
			break;
		case StateEnum.FadeOut:
			
			// After the fade: stop the sounds, save the wrestler status, apply the 3-game recovery
			// to those saved values, record the round, and release players and weapons. Then load
			// the next scene.
			if (Fade.inst.IsFadeFinish () == true)
			{
				//試合用のサウンドを止める
				Menu_SoundManager.StopBGM();
				Menu_SoundManager.StopSE();
				Menu_SoundManager.Destroy_Match_SeData(true);
				
				//念のため、ここでも振動は止めておく
				GamePadMan.StopVibration ();
				
				//試合を続けるため、プレイヤーのステータスを保存しておく
				PreserveWrestlerStatus();

				//３本勝負用に少しステータスを回復しておく
				if (ms.is3GameMatch == true)
				{
					// Runs after PreserveWrestlerStatus, so the recovery is added to the values
					// just saved.
					RecoverHPSPFor3GamesMatch();
				}
				
				EndMatch ();

				//試合終了時の処理
				for (int i = 0;i < 8; i++)
				{
					Player pl = PlayerMan.inst.GetPlObj(i);
					
					if (pl != null)
					{
						pl.FormRen.isBleeding = false;
						pl.FormRen.PoisonedCnt = 0;
						pl.DropWeapon ();
						// Each player is returned to the cache and removed from its slot, so
						// CreatePlayers in the next match can reuse it.
						PlayerCache.RegistCache (pl, false);
						PlayerMan.inst.SetPlayer (i, null);
					}
				}
				
				//出現している武器を削除
				WeaponMan.inst.DeleteAllWeapons ();

				//致命的なエラーが起きた場合は、メインメニューへ戻す
				if (isFatalError == true)
				{
					//表示を閉じる
					DispContentAuthor.inst.Activate(false);
					
					// A fatal error returns to the main menu through the asynchronous loader.
					StartCoroutine (LoadNext ("Scene_MainMenu"));
					State = StateEnum.Finished;
				}
				else if (GlobalParam.IsStoryMode ())
				{
					//ストーリーモードのときは、一時中断ならメニュー、それ以外はリザルトへ
					if (isInterruptedMatch == true)
					{
						// An interrupted story match goes back to the story menu without writing a
						// result.
						SceneManager.LoadScene ("Scene_StoryMainMenu");
					}
					else
					{
						MakeStoryMatchResult();
						// The story result is written before the result scene loads. Battle royal
						// mode uses its own result scene.
						if( GlobalParam.m_BattleMode == GlobalParam.BattleMode.BattleRoyal ){
							SceneManager.LoadScene ("Scene_Result_BattleRoyal");
						}
						else
						{
							SceneManager.LoadScene ("Scene_Result");
						}
					}
				}
				else if (ms.missionNo >= 0)
				{
					// Missions go to the mission result scene and everything else to the debug
					// menu, with the interrupted flag passed along.
					StartCoroutine ("LoadNext", GlobalParam.LoadSceneAsync ("DebugMissionResult", isInterruptedMatch));
				}
				else
				{
					StartCoroutine("LoadNext", GlobalParam.LoadSceneAsync("DebugMenu", isInterruptedMatch));
				}

				// Finished stops this state machine while the scene change completes.
				State = StateEnum.Finished;
			}
			break;
		case StateEnum.Finished:
			break;
		}
	}
}
