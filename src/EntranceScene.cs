/*
 * Runs the pre-match entrance performance as a per-frame state machine. StartEntranceScene saves
 * the S1 rule, teleports the listed wrestlers to the entrance, switches cameras, starts music and
 * crowd noise, fades in and enters Init_GoToStage. Update then walks the wrestlers to the stage
 * one by one, waits, zooms the camera, sends them to the ring spaced by distance, and waits for
 * the ring-in. Alongside this it handles skip input, lets a pad owner take over a wrestler by
 * pressing a direction, and fires one-shot effects. Every ending sets isFadeOut, and once the fade
 * finishes End restores controllers and the S1 rule, places the wrestlers in the ring and returns
 * to Sleep, which IsFinished reports.
 */
using UnityEngine;
using UnityEngine.UI;


public class EntranceScene : MonoBehaviour {
	/// <summary>
	/// Set in Awake; other code reaches the single entrance controller through this field.
	/// </summary>
	public static EntranceScene	inst;

	//状態
	enum	StateEnum {
		Sleep,
		Init_GoToStage,
		MoveStart_ToStage,
		Wait_GoToStage,
		ZoomCamera,
		MoveStart_ToRing,
		Wait_RingIn,
		Complete,
		FreeMove,
	}
	//待機位置
	private static Vector2[,] WaitPosTbl = new Vector2[,] {
		{	new Vector2(-2.96f,1.5f),
			new Vector2(-2.96f,-1.5f),
			new Vector2(-2f,2.44f),
			new Vector2(-2f,-2.44f)
		},
		{	new Vector2(0.69f,3.77f),
			new Vector2(2.93f,-1.55f),
			new Vector2(3.44f,1.01f),
			new Vector2(2.02f,2.44f)
		},
	};
	//待機方向テーブル
	private static PlDirEnum[] WaitDirTbl = new PlDirEnum[] {
		PlDirEnum.RightDown,	//赤		左入場	奇数
		PlDirEnum.RightUp,		//赤		左入場	偶数
		PlDirEnum.RightDown,	//タッグ	左入場	奇数
		PlDirEnum.RightUp,		//タッグ	左入場	偶数
		PlDirEnum.LeftDown,		//青		右入場	奇数		
		PlDirEnum.LeftUp,		//青		右入場	偶数
		PlDirEnum.LeftDown,		//タッグ	右入場	奇数			
		PlDirEnum.LeftDown		//タッグ	右入場	偶数
	};

	//チームロゴ
	private GameObject[]		namePlate = new GameObject[2];
	/// <summary>
	/// These three arrays and namePlate are indexed by corner value and filled in Awake.
	/// </summary>
	private Text[]				text_Name = new Text[2];
	private Text[]				text_Title = new Text[2];
	private Image[]				image_TeamLogo = new Image[2];
	
	//チームロゴスプライト
	[SerializeField] Sprite[]	sprTeamLogo = new Sprite[7];

	//初期化
	void	Awake() {
		inst = this;

		int		cnr = 0;
		// GameObject.Find only returns active objects, so both name plates must be active when the
		// scene loads; they are hidden right after lookup.
		namePlate[cnr]	= GameObject.Find("NamePlate_Blue");
		text_Name[cnr]	= namePlate[cnr].transform.Find("Text_Name").gameObject.GetComponent<Text>();
		text_Title[cnr]	= namePlate[cnr].transform.Find("Text_Title").gameObject.GetComponent<Text>();
		image_TeamLogo[cnr]	= namePlate[cnr].transform.Find("TeamLogo").gameObject.GetComponent<Image>();
		namePlate[cnr].SetActive(false);
		cnr = 1;
		namePlate[cnr]	= GameObject.Find("NamePlate_Red");
		text_Name[cnr]	= namePlate[cnr].transform.Find("Text_Name").gameObject.GetComponent<Text>();
		text_Title[cnr]	= namePlate[cnr].transform.Find("Text_Title").gameObject.GetComponent<Text>();
		image_TeamLogo[cnr]	= namePlate[cnr].transform.Find("TeamLogo").gameObject.GetComponent<Image>();
		namePlate[cnr].SetActive(false);

		// Sleep makes Update return at once until StartEntranceScene is called.
		state = StateEnum.Sleep;
		EntranceSceneCamera.inst.SetValid(false);
	}
	
	//状態
	StateEnum	state;

	//入場演出の種類
	EntranceSceneKind	kind;

	//入場プレイヤー数
	public	int[]		plIdxList;
	/// <summary>
	/// Parallel to plIdxList: entry i belongs to player index plIdxList[i].
	/// </summary>
	public  WrestlerID[] wrestlerIDList;
	public	int			plNum;		//治本的にはいらねかもですが・・・
	/// <summary>
	/// Per-entry flag set once that wrestler's pad owner takes over; such entries are left out of
	/// forced-movement sequencing and completion checks.
	/// </summary>
	public	bool[]		plPadControl;
	//コーナー
	CornerSide	cornerSide;
	/// <summary>
	/// Column of WaitPosTbl for the next wrestler End places; End adds one per wrestler, so a
	/// caller passing 1 starts at the second slot, and the table's four columns limit the total.
	/// </summary>
	int			plCnt;
	
	//演出中の生成エフェクト
	GameObject	effectRoot;
	GameObject	oneShotEffect;
	/// <summary>
	/// A null root leaves both effect fields unset, so every later effect step does nothing;
	/// otherwise the root stays hidden until an entrance starts.
	/// </summary>
	public void	InitEffect(GameObject efe_root) {
		effectRoot = efe_root;
		if(effectRoot == null) {
			return;
		}
		
		oneShotEffect = effectRoot.transform.Find("Entrance_00_OneShot_1").gameObject;
		effectRoot.SetActive(false);
	}

	//演出タイマー
	const int AppearFrm		= 5;
	const int StayFrm		= 75;
	const int DisappearFrm	= 10;

	//演出開始
	public void	StartEntranceScene(
		EntranceSceneKind	knd,
		int[]				pl_idx_list,
		int					pl_cnt
	) {
		VenueSetting					vs = Ring.inst.venueSetting;
		MatchSetting					ms = GlobalWork.inst.MatchSetting;
		
		//S1ルールバトルなら１乱入有り、になっている為、バグるので、入場演出中は消しておく
		isS1Rule = ms.isS1Rule;
		// Saved here and written back in End, so the flag is off only while the entrance runs.
		ms.isS1Rule = false;
		
		//まとめて設定
		kind = knd;
		counter = 0;
		totalAnmCnt = 0;
		totalTimer = 0;
		isSkipAll = false;
		isFadeOut = false;
		isPadControl = false;
		//プレイヤー数
		plIdxList = pl_idx_list;
		plNum = plIdxList.Length;
		wrestlerIDList = new WrestlerID[plNum];
		plPadControl = new bool[plNum];

		//コーナー
		if(plIdxList[0] < 4) {
			// The first listed player decides the side: indexes 0 to 3 are Blue, 4 and above Red,
			// the same split DispName uses.
			cornerSide = CornerSide.Blue;
		}
		else {
			cornerSide = CornerSide.Red;
		}

		plCnt = pl_cnt;
		//プレイヤー
		for(int i = 0;i < plNum;i++) {
			int			idx		= plIdxList[i];
			Player		pl		= PlayerMan.inst.GetPlObj(idx);
			//入場未完了のキャラは、寝ているのでここで起こしてやって、
			pl.SetSleep(false);
			pl.Start_ForceControl(ForceCtrlEnum.WaitMatchStart);
			//本番は「入場ゲート」へ瞬間移動させる
			pl.PlPos = PlayerForcedController.EntranceScene_GoToStage_StartPosTbl[(int)vs.entranceSceneKind];
			// The start position comes from the venue's entrance kind, not from the knd argument.
			pl.Zone = ZoneEnum.StageEntrance;
			//
			MatchWrestlerInfo			info = ms.matchWrestlerInfo[idx];
			wrestlerIDList[i] = info.wrestlerID;
		}

		//カメラをオン
		MatchCamera.inst.SetValid(false);
		// Match and entrance cameras are swapped here and handed back through other code after
		// End.
		EntranceSceneCamera.inst.SetValid(true);

		//生成エフェクトを有効に
		if(effectRoot) {
			effectRoot.SetActive(true);
		}
		if(oneShotEffect) {
			oneShotEffect.SetActive(false);
		}

		//レフリー処理
		Referee	referee = RefereeMan.inst.GetRefereeObj();
		if(referee != null) {
			referee.PlPos = new Vector3(-1.07f,3.38f,1.0f);
		}

		//ＢＧＭ！
		InitThemeMusic();
		Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_ADMISSION, Menu_SoundManager.PLAY_TYPE.LOOP);

		//歓声
		Audience.inst.SetBaseCheerLevel(4);
		Audience.inst.PlayLoopCheerVoice(4,true);
		
		Fade.inst.FadeIn(30);

		ChangeState(StateEnum.Init_GoToStage);
	}

	/// <summary>
	/// Reached from Update once the fade-out finishes; it reads preservedPlControl, so
	/// Init_GoToStage must have run first.
	/// </summary>
	public void	End() {
		MatchSetting	ms = GlobalWork.inst.MatchSetting;
		
		//S1ルールを戻す
		ms.isS1Rule = isS1Rule;

		for(int i = 0;i < 2;i++) {
			namePlate[i].SetActive(false);
		}
		
		if(effectRoot) {
			effectRoot.SetActive(false);
		}


		for(int i = 0;i < plNum;i++) {
			Player	pl		= PlayerMan.inst.GetPlObj(plIdxList[i]);
			
			//操作を戻す
			pl.SetPlayerController(preservedPlControl[i]);
			
			//強制待機
			pl.Start_ForceControl(ForceCtrlEnum.WaitMatchStart);
			// Row is the corner and column is plCnt, so successive wrestlers take successive
			// waiting spots.
			pl.PlPos.x = WaitPosTbl[(int)cornerSide,plCnt].x;
			pl.PlPos.y = WaitPosTbl[(int)cornerSide,plCnt].y;
			pl.PlPos.z = 1.0f;
			pl.Zone = ZoneEnum.InRing;
			// Direction is looked up by player index 0 to 7, not by plCnt, matching the per-index
			// side and parity noted in WaitDirTbl.
			pl.PlDir = WaitDirTbl[plIdxList[i]];
			pl.isFixedWalkSpeed = false;
			pl.isEntrancePerformance = false;
			pl.isEntranceWalking = false;
			pl.WrestlerStand();
			
			plCnt++;
		}
		
		Ring.inst.InitRound();
		
		Menu_SoundManager.StopBGM();
		Menu_SoundManager.StopSE();

		ChangeState(StateEnum.Sleep);
	}
	
	/// <summary>
	/// Static and independent of any entrance: moves each existing player among indexes 0 to 3 to
	/// its second's standby spot outside the ring at height 0.
	/// </summary>
	public static void	SetPlayersToOutOfRing() {
		for(int i = 0;i < 4;i++) {
			Player	pl		= PlayerMan.inst.GetPlObj(i);
			if(!pl) {
				continue;
			}
			pl.PlPos.x = MatchData.SecondStandbyPosTbl[(int)pl.SecondPos].x;
			pl.PlPos.y = MatchData.SecondStandbyPosTbl[(int)pl.SecondPos].y;
			pl.PlPos.z = 0.0f;
			pl.Zone = ZoneEnum.OutOfRing;
		}
	}

	//入場処理の終了判定
	public bool	IsFinished() {
		// Only Sleep counts as finished, which is also true before any entrance has started.
		switch(state) {
		case	StateEnum.Sleep:
			return true;
		}
		return	false;
	}

	//各処理で使うカウンタ
	int		counter;
	int		totalAnmCnt;
	int		totalTimer;
	/// <summary>
	/// Resets only the per-state counters; totalTimer and totalAnmCnt keep running across states.
	/// </summary>
	void	ChangeState(StateEnum st) {
		state = st;
		counter = 0;
		waitTimer = 0;
		stateTimer = 0;
	}
	
	//入場前の状態へ戻す処理はself管理
	PlayerControllerKind[]	preservedPlControl;
	
	//フェードアウト状態
	bool	isFadeOut;
	
	//入場演出のすべてをスキップするか？
	bool	isSkipAll;
	/// <summary>
	/// True only when the Start or right-click skip was used with no wrestler under pad control.
	/// </summary>
	public bool	IsSkipAll() {
		return	isSkipAll;
	}

	//パッド操作したか？
	bool	isPadControl;
	
	//S1ルール
	bool	isS1Rule;

	//パッド操作中以外の全員の強制操作が完了したか
	bool	IsAllForceControlComplete() {
		// Pad-controlled entries are ignored, so if every wrestler is pad-controlled this returns
		// true at once.
		for(int i = 0;i < plNum;i++) {
			Player	pl = PlayerMan.inst.GetPlObj(plIdxList[i]);
			if(plPadControl[i]) {
				continue;
			}
			if(!pl.plForcedController.IsComplete()) {
				return	false;
			}
		}
		return	true;
	}
	
	//状態内タイマー
	int	stateTimer;

	/// <summary>
	/// Title-match champions get that title directly. Otherwise the belts held by the single
	/// wrestler or the team are ranked, and the name of the top belt is returned with a
	/// language-specific suffix. With no belts a single wrestler shows a nickname and a team shows
	/// nothing.
	/// </summary>
	private string
	GetTitle() {
		SaveData save = SaveData.inst;
		
		TitleMatch_Data title = GlobalParam.TitleMatch_BeltData;
		if(title != null && title.IsMatchCurrentChampion(wrestlerIDList)) {
			//通常のタイトルマッチの時は、防衛回数で比較する前に、そのまま返す
			return	title.titleName + StringData.EntranceSceneTitleName[(int)save.optionSettings.language];
		}

		//現在のチャンピオンが保持している、タイトル一覧を作成する
		//シングルの場合はそのレスラー、タッグの場合はそのタッグチームのベルトのみ
		int[]							beltList;
		if(plNum == 1) {
			beltList = TitleMatch_Data.MakeBeltList_CurrentChampion(wrestlerIDList[0]);
		}
		else {
			beltList = TitleMatch_Data.MakeBeltList_CurrentChampion(wrestlerIDList);
		}
		
		//防衛回数の降順で並び替え
		if(beltList.Length <= 0) {
			if(plNum == 1) {
				Player player = PlayerMan.inst.GetPlObj(plIdxList[0]);
				return player.WresParam.nickName;
			}
			else {
				return	string.Empty;
			}
		}
		// Each belt's key combines its newest record as DefenseCount·10^12 + date[0]·10^8 +
		// date[1]·10^6 + date[2]·10^4 + date[3]·100 + date[4]; with defense 2 and date parts
		// 1,2,3,4,5 this gives 2,000,102,030,405, so defense count outweighs every date field.
		long[]						pList = new long[beltList.Length];
		for(int i = 0;i < beltList.Length;i++) {
			title = save.titleMatch_Data[beltList[i]];
			// Only the last record of the belt's history is used.
			TitleMatch_Record_Data	rec = title.titleMatch_Record_Data[title.titleMatch_Record_Data.Count - 1];
			
			pList[i] += rec.DefenseCount * 1000000000000;
			pList[i] += rec.date[0] * 100000000L;
			pList[i] += rec.date[1] * 1000000;
			pList[i] += rec.date[2] * 10000;
			pList[i] += rec.date[3] * 100;
			pList[i] += rec.date[4];
		}
		// The sort reorders beltList together with pList, and the belt left at position 0 supplies
		// the title.
		Misc.QuickSort_Long(pList,beltList,1,0,beltList.Length-1);
		title = save.titleMatch_Data[beltList[0]];

		return	title.titleName + StringData.EntranceSceneTitleName[(int)save.optionSettings.language];
	}
	
	/// <summary>
	/// Story player: logo from the current story match setting, or Default if none. In story mode a
	/// preset wrestler (ID below 10000) uses its preset group's logo. Otherwise the saved group
	/// decides, a negative group ID falls back to group 0, and edited groups keep Default.
	/// </summary>
	private TeamLogoID
	DecideLogoTeamKind(WrestlerID wid,CornerSide corner) {
		SaveData					save = SaveData.inst;
		MatchSetting				ms = GlobalWork.inst.MatchSetting;

		//ストーリーモード
		if(wid == WrestlerID.StoryPlayer) {
			StoryMatchSetting	data = StoryMatchSettingManager.inst.GetStoryMatchSetting(ms.storyMatchID);
			if(data == null) {
				return	TeamLogoID.Default;
			}
			return	data.GetTeamLogoOfStoryPlayer();
		}
		else
		//ストーリー内プリセットレスラー(ストーリープレイヤーは上で処理しているので、
		//プリセットレスラーに限定する必要なし)
		if(GlobalParam.IsStoryMode() && (int)wid < 10000) {
			PresetWrestlerData	psData = PresetWrestlerDataMan.inst.GetPresetWrestlerData(wid);
			PresetGroupInfo		psInfo = GroupDataManager.inst.GetPresetGroupInfo(psData.presetGroupID);
			return	psInfo.teamLogoID;
		}

		//それ以外
		TeamLogoID					teamLogoKind = TeamLogoID.Default;
		int							gid = save.GetWrestlerGroupID(wid);
		if(gid < 0) {
			gid = 0;
		}
		GroupInfo					group = save.GetGroupInfo(gid);
		if(group.presetGroupID != PresetGroupID.Edit) {
			PresetGroupInfo			psInfo = GroupDataManager.inst.GetPresetGroupInfo(group.presetGroupID);
			teamLogoKind = psInfo.teamLogoID;
		}
		return	teamLogoKind;
	}

	//名前表示
	private void DispName(bool sw) {
		// Turning names off hides both plates; turning on shows only the entering side's plate.
		if(!sw) {
			namePlate[0].SetActive(false);
			namePlate[1].SetActive(false);
			return;
		}
		CornerSide	cnr = CornerSide.Blue;
		if(plIdxList[0] >= 4) {
			cnr = CornerSide.Red;
		}
		namePlate[(int)cnr].SetActive(true);
		
		//レスラー名
		MatchSetting					ms = GlobalWork.inst.MatchSetting;
		WrestlerID						wid;
		if(plNum == 1) {
			MatchWrestlerInfo			info = ms.matchWrestlerInfo[plIdxList[0]];
			//フルネームで表示
			text_Name[(int)cnr].text = DataBase.GetWrestlerFullName(info.wrestlerID);
			text_Title[(int)cnr].text = GetTitle();
			wid = info.wrestlerID;
		}
		//複数人の場合は、名前を並べて表示
		else {
			// Teams show first names separated by three spaces.
			string						s = string.Empty;
			for(int i = 0;i < plNum;i++) {
				MatchWrestlerInfo		info = ms.matchWrestlerInfo[plIdxList[i]];
				WrestlerParam			param = DataBase.GetWrestlerParam(info.wrestlerID);
				if(i != 0) {
					s += "   ";
				}
				s += param.name1;
			}
			text_Name[(int)cnr].fontSize = 27;
			// Font starts at 27 and shrinks about 0.57 per character beyond 20; a 27-character
			// line gives 27 − 7·0.5714286 ≈ 23.
			if(s.Length > 20) {
				int		deg = s.Length - 20;
				text_Name[(int)cnr].fontSize = Mathf.RoundToInt(27 - ((float)deg * 0.5714286f));
			}
			text_Name[(int)cnr].text = s;
			text_Title[(int)cnr].text = GetTitle();
			// For teams, the logo follows the last listed wrestler.
			wid = ms.matchWrestlerInfo[plIdxList[plNum-1]].wrestlerID;
		}

		//ロゴマークの解決
		TeamLogoID				teamLogoKind = DecideLogoTeamKind(wid,cnr);

		//デフォルトのパレットが、赤の試合では青の選手と干渉していたので、赤コーナーの場合は白を当てる
		if(teamLogoKind == TeamLogoID.Default && cnr == CornerSide.Red) {
			// Red corner Default logos use the sprite at the slot numbered TeamLogoID.Num, so
			// sprTeamLogo needs an entry there.
			teamLogoKind = TeamLogoID.Num;
		}

		//切り替え
		image_TeamLogo[(int)cnr].sprite = sprTeamLogo[(int)teamLogoKind];
	}

	//一度キリの生成エフェクトを扱う
	private void	ControlOneShotEffect() {
		// Fires on the 180th update since the start, because totalAnmCnt is reset at start and
		// incremented before this call; only the SpikeDome kind has such an effect.
		if(!oneShotEffect) {
			return;
		}
		
		switch(kind) {
			case	EntranceSceneKind.SpikeDome:
				if(totalAnmCnt == 180) {
					oneShotEffect.SetActive(true);
					Audience.inst.PlayCheerVoice(CheerVoiceEnum.ODOROKI_L,4);
				}
				break;
		}
	}

	/// <summary>
	/// Distance from the x = y line measured as |y − x|; position (1,3) gives 2.
	/// </summary>
	float CalcMoveDist_ToCenterOfRunway(int pl_idx) {
		Player pl	= PlayerMan.inst.GetPlObj(pl_idx);
		return (Mathf.Abs(pl.PlPos.y - pl.PlPos.x));
	}

	/// <summary>
	/// Adds the smaller coordinate times √2 to the runway distance; position (1,3) gives 2 +
	/// 1·1.414 ≈ 3.41.
	/// </summary>
	float CalcMoveDist_ToCenterOfRing(int pl_idx) {
		Player pl		= PlayerMan.inst.GetPlObj(pl_idx);
		
		float distToRunwayCenter = CalcMoveDist_ToCenterOfRunway(pl_idx);
		
		//リングの直線区間に達しているかどうか
		float rateToRing = 0.0f;
		if(pl.PlPos.y >= pl.PlPos.x) {
			rateToRing = pl.PlPos.x;
		}
		else {
			rateToRing = pl.PlPos.y;
		}

		//リング中心からの距離
		float distToRingCenter = Mathf.Sqrt(rateToRing * rateToRing + rateToRing * rateToRing); 

		return (distToRunwayCenter + distToRingCenter);
	}

	/// <summary>
	/// Nearest earlier entry not under pad control, or -1 when every earlier one is pad-controlled
	/// or i is 0.
	/// </summary>
	public int GetPrevPlayerIdx(int my_idx) {
		for(int i = my_idx - 1;i >= 0;i--){
			if(!plPadControl[i]) {
				return i;
			}
		}

		return -1;
	}

	////処理部
	//////////
	void	Init_GoToStage() {
		//入場の前に、操作者情報を保存しておく
		preservedPlControl = new PlayerControllerKind[plNum];
		// Runs for one update only; the controller kinds saved here are what End restores.
		for(int i = 0;i < plNum;i++) {
			Player						player = PlayerMan.inst.GetPlObj(plIdxList[i]);
			player.isEntrancePerformance = true;
			player.isEntranceWalking = true;
			player.isFixedWalkSpeed = true;
			player.moveSpeed = 0;
			player.Zone = ZoneEnum.StageEntrance;
			preservedPlControl[i] = player.plController.kind;
		}
		
		waitTimer = 0;
		counter = 0;
		
		EntranceSceneCamera.inst.ChangeMode(EntranceSceneCamera.Mode.Pan,plIdxList[0]);
	}
	
	void	MoveStart_ToStage() {
		waitTimer++;
		// waitTimer hits 1, 91, 181…, so the first wrestler leaves at once and each next one 90
		// updates later. Pad control is not checked here because wrestlers still at the stage
		// entrance cannot be taken over.
		if(waitTimer % 90 == 1) {
			Player						pl = PlayerMan.inst.GetPlObj(plIdxList[counter]);
			
			pl.Start_ForceControl(ForceCtrlEnum.EntranceScene_GoToStage);
			pl.plForcedController.entranceTotalPlayerNum = plNum;
			pl.plForcedController.entrancePlayerIdx = counter;
			//直列に並んで入場するか、	それとも散開するか
			if(kind == EntranceSceneKind.Core || kind == EntranceSceneKind.SpikeDome) {
				// Core and SpikeDome walk in a line; every other kind spreads out.
				pl.plForcedController.stageEnterType = EntranceScane_StageEnterType.InALine;
			}
			else {
				pl.plForcedController.stageEnterType = EntranceScane_StageEnterType.Disperse;
			}
			
			counter++;
			if(counter >= plNum) {
				ChangeState(StateEnum.Wait_GoToStage);
			}
		}
	}
	
	/// <summary>
	/// waitTimer only counts while all forced moves are done, giving 60 such updates before
	/// zooming.
	/// </summary>
	void	Wait_GoToStage() {
		if(IsAllForceControlComplete()) {
			waitTimer++;
			if(waitTimer >= 60) {
				ChangeState(StateEnum.ZoomCamera);
			}
		}
	}
	
	/// <summary>
	/// At 60 updates the Core kind gets its fireworks effect, sound and cheer; at 120 the camera
	/// chases the first wrestler unless a pad owner has taken over. ChangeState then resets
	/// counter, so ring entry starts from the first entry.
	/// </summary>
	void	Update_ZoomCamera() {
		if(!isPadControl) {
			EntranceSceneCamera.inst.CurrentTargetDist = 30;
		}
		
		waitTimer++;
		if(waitTimer == 60) {
			//一緒にエフェクト有効に
			if(kind == EntranceSceneKind.Core) {
				if(oneShotEffect) {
					oneShotEffect.SetActive(true);
				}
				
				MatchSEPlayer.inst.PlayMatchSE(MatchSEEnum.Fireworks_M, 1.0f, -1);
				
				//歓声も一緒に出しちゃう
				Audience.inst.PlayCheerVoice(CheerVoiceEnum.ODOROKI_L,4);
			}
		}
		if(waitTimer == 120) {
			
			if(!isPadControl) {
				EntranceSceneCamera.inst.ChangeMode(EntranceSceneCamera.Mode.ChasePlayer,plIdxList[0]);
			}
			ChangeState(StateEnum.MoveStart_ToRing);
		}
	}
	
	/// <summary>
	/// Pad-controlled entries are skipped. The first remaining wrestler starts at once, and each
	/// later one waits until its distance to the ring exceeds the previous one's by at least 1.5
	/// (for example 7.5 against 6.0). At most one wrestler starts per update.
	/// </summary>
	void	MoveStart_ToRing() {
		bool									startSw = false;
		//パッド操作してたら飛ばす
		while(true) {
			//最後まで行ってたら、ステートを進める
			if(counter >= plNum) {
				ChangeState(StateEnum.Wait_RingIn);
				return;
			}

			//パッドで操作してたら飛ばす
			if(!plPadControl[counter]) {
				break;
			}
			
			counter++;
		}

		int prev_idx = GetPrevPlayerIdx(counter);
		if(prev_idx < 0) {
			startSw = true;
		}
		else {
			float	prev = CalcMoveDist_ToCenterOfRing(plIdxList[prev_idx]);
			float	current = CalcMoveDist_ToCenterOfRing(plIdxList[counter]);		//選手の移動距離（中間まで）
			if(current - prev >= 1.5f) {
				startSw = true;
			}
		}

		if(startSw) {
			Player							pl = PlayerMan.inst.GetPlObj(plIdxList[counter]);
			pl.moveSpeed = 2;
			pl.Start_ForceControl(ForceCtrlEnum.EntranceScene_GoToRing);
			pl.plForcedController.entranceTotalPlayerNum = plNum;
			pl.plForcedController.entrancePlayerIdx = counter;
			
			counter++;
			if(counter >= plNum) {
				ChangeState(StateEnum.Wait_RingIn);
			}
		}
	}


	////リングインの完了待ち
	private int	waitTimer;
	/// <summary>
	/// Runs every update until the fade starts, so names appear 120 updates into this state.
	/// </summary>
	public void	Update_RingIn() {
		//名前表示は、移動開始の数秒後にしちゃう
		stateTimer++;
		if(stateTimer == 120) {
			DispName(true);
		}

		//まだ操作してないプレイヤーに対して
		for(int i = 1;i < plNum;i++) {
			// Entry 0 is skipped by the loop start since it has no predecessor to follow.
			if(plPadControl[i]) {
				continue;
			}
			//その１つ前のプレイヤーを見て、
			int		prev_idx = GetPrevPlayerIdx(i);
			if(prev_idx < 0) {
				continue;
			}

			Player	prev	= PlayerMan.inst.GetPlObj(plIdxList[prev_idx]);
			Player	current	= PlayerMan.inst.GetPlObj(plIdxList[i]);
			
			Vector2 d = prev.PlPos - current.PlPos;
			// Pausing below 1.0 and resuming only at 1.5 or more leaves a band where the current
			// pause state is kept, which avoids toggling every frame.
			if(d.magnitude < 1.0f) {
				current.plForcedController.pause = true;
			}
			if(d.magnitude >= 1.5f) {
				current.plForcedController.pause = false;
			}
		}

		//おしまいを判定
		if(!isPadControl && IsAllForceControlComplete()) {
			// Ends 180 updates after all forced moves finish; once any pad control exists this
			// never fires, leaving skip input or the timeout in Update.
			waitTimer++;
			if(waitTimer == 180) {
				Fade.inst.FadeOut(30);
				isFadeOut = true;
			}
		}
	}
	
	//入場演出すべてのスキップ操作	
	private void	SkipOperation() {
		// Input is ignored while a fade-out is pending or any fade, including the opening fade-in,
		// is still running.
		if(isFadeOut) {
			return;
		}
		if(!Fade.inst.IsFadeFinish()) {
			return;
		}
		// Start or right-click fades out and, without pad control, also marks the whole sequence
		// skipped; Confirm, Cancel, Back or left-click end only this entrance and do nothing once
		// a pad owner has taken over.
		if(	GamePadMan.GetButtonRepeating(PadPort.Any,ButtonAct.Start) ||
			Input.GetMouseButtonDown(1)
		) {
			Fade.inst.FadeOut(30);
			Menu_SoundManager.FadeOutBGM(30);
			Menu_SoundManager.FadeOutCheerVoice_Loop(30);
			isFadeOut = true;
			//入場演出をすべてスキップする
			if(!isPadControl) {
				isSkipAll = true;
			}
			return;
		}
		//現在の入場演出をスキップする
		else if(GamePadMan.GetButtonRepeating(PadPort.Any,ButtonAct.Confirm) ||
				GamePadMan.GetButtonRepeating(PadPort.Any,ButtonAct.Cancel) ||
				GamePadMan.GetButtonRepeating(PadPort.Any,ButtonAct.Back) ||
				Input.GetMouseButtonDown(0)
		) {
			if(!isPadControl) {
				Fade.inst.FadeOut(30);
				Menu_SoundManager.FadeOutBGM(30);
				Menu_SoundManager.FadeOutCheerVoice_Loop(30);
				isFadeOut = true;
			}
			return;
		}
	}
	
	// 入場演出中、CPUの選手をパッドで操作可能にする
	public void	CheckControlChange() {
		// A wrestler is handed over only when it has an assigned pad, is pad-driven, has left the
		// stage entrance and a direction is held; the hand-over is one-way and switches the camera
		// to pad mode.
		MatchSetting					ms = GlobalWork.inst.MatchSetting;
		for(int i = 0;i < plNum;i++) {
			//すでに操作移譲済みなのでスキップ
			if(plPadControl[i]) {
				continue;
			}
			
			int			idx = plIdxList[i];
			Player		pl = PlayerMan.inst.GetPlObj(idx);
			
			PadPort		port = ms.matchWrestlerInfo[idx].assignedPad;
			// PadPort.Num marks a wrestler with no assigned pad.
			if(port == PadPort.Num) {
				continue;
			}
			//パッド操作でなければスキップ
			if(pl.plController.kind != PlayerControllerKind.Pad) {
				continue;
			}
			//ステージ入場中はスキップ
			if(pl.Zone == ZoneEnum.StageEntrance) {
				continue;
			}
			
			//方向キーの押下があれば操作移譲
			if(	GamePadMan.GetButton(port,ButtonAct.MoveLeft)	||
				GamePadMan.GetButton(port,ButtonAct.MoveRight)	||
				GamePadMan.GetButton(port,ButtonAct.MoveUp)		||
				GamePadMan.GetButton(port,ButtonAct.MoveDown)
			) {
				// Ending forced control and clearing the entrance flags lets the player move
				// freely for the rest of the entrance.
				pl.isFixedWalkSpeed = false;
				pl.isEntrancePerformance = false;
				pl.End_ForceControl();
				
				isPadControl = true;
				plPadControl[i] = true;
				EntranceSceneCamera.inst.ChangeMode(EntranceSceneCamera.Mode.PadControl,0);
			}
		}
	}
	
	//更新
	public void	Update() {
		// Order matters: skip and control checks run before the state step, and the fade check
		// last, so End runs in the same update the fade completes.
		if(state == StateEnum.Sleep) {
			return;
		}

		//カウンタ更新
		totalTimer++;
		totalAnmCnt++;
		
		//共通操作
		SkipOperation();
		
		//パッド操作状態に移行
		CheckControlChange();
		
		//生成エフェクトを扱う
		ControlOneShotEffect();

		//各状態の処理
		switch(state) {
			// This state lasts one update and moves straight to the stage walk.
			case	StateEnum.Init_GoToStage:
					Init_GoToStage();
					ChangeState(StateEnum.MoveStart_ToStage);
					break;
			case	StateEnum.MoveStart_ToStage:
					MoveStart_ToStage();
					break;
			case	StateEnum.Wait_GoToStage:
					Wait_GoToStage();
					break;
			case	StateEnum.ZoomCamera:
					Update_ZoomCamera();
					break;
			case	StateEnum.MoveStart_ToRing:
					MoveStart_ToRing();
					break;
			case	StateEnum.Wait_RingIn:
					Update_RingIn();
					break;
			case	StateEnum.Complete:
					break;
			case	StateEnum.FreeMove:
					break;
		}

		if(isFadeOut) {
			if(Fade.inst.IsFadeFinish()) {
				End();
			}
		}
		else {
			//わざと操作してくれない対策（演出ごん太
			if(isPadControl && totalTimer >= 90 * 60) {
				// With pad control, 90·60 = 5400 updates since the start force the fade-out so the
				// entrance cannot stall.
				Fade.inst.FadeOut(30);
				Menu_SoundManager.FadeOutBGM(30);
				Menu_SoundManager.FadeOutCheerVoice_Loop(30);
				isFadeOut = true;
			}
		}
	}

	private void InitThemeMusic() {
		//タッグの場合は最後に入場するレスラーの入場曲を採用する
		int								wid = plIdxList[plNum-1];
		// The music follows the last listed entry; wid here holds a player index.
		Player							pl = PlayerMan.inst.GetPlObj(wid);
		// Theme values below 10000 are built-in tracks.
		if((int)pl.WresParam.themeMusic < 10000) {
			Menu_SoundManager.Change_BGM_Theme(pl.WresParam.themeMusic);
		}
		else {
			MatchSetting				ms = GlobalWork.inst.MatchSetting;
			MatchWrestlerInfo			info = ms.matchWrestlerInfo[wid];
			// Edit wrestlers (ID 10000 or more) and the story player use a custom file, the story
			// player taking it from story save data.
			if((int)info.wrestlerID >= 10000 || info.wrestlerID == WrestlerID.StoryPlayer) {
				EditWrestlerData			e_data = SaveData.inst.GetEditWrestlerData(info.wrestlerID);
				//ストーリープレイヤーはストーリーのデータを使う
				if(info.wrestlerID == WrestlerID.StoryPlayer) {
					e_data = SaveData.story_data.m_pc;
				}
				// A missing custom file falls back to a built-in theme and clears the custom
				// setting.
				if(!MyMusic.Check_File(e_data.ThemeMusic_Filename)) {
					Menu_SoundManager.Change_BGM_Theme(ThemeMusicID.MaximumCrisis);
					MyMusic.Set(Menu_SoundManager.SYSTEM_SOUND.BGM_ADMISSION, string.Empty);
				}
				else {
					MyMusic.Set(Menu_SoundManager.SYSTEM_SOUND.BGM_ADMISSION, e_data.ThemeMusic_Filename);
				}
			}
			else {
				Menu_SoundManager.Change_BGM_Theme(pl.WresParam.themeMusic);
			}
		}
	}
}
