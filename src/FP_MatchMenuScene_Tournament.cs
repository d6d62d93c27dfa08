/*
 * Runs the tournament screen in one of two modes, chosen by menuType. In Booking mode the player
 * fills the eight first-round slots, picks a belt and rules, and commits the bracket to the saved
 * progress data. In Match mode it plays the stored bracket: it settles byes, marks the next bout
 * and starts matches. Awake prepares the booking data. Start loads the dialog prefabs, waits for
 * FP_MatchMenu and FP_TournamentTable to initialize, and then enables Update. Update polls both
 * widgets each frame and acts on the current Seq; every exit fades out and then loads the scene
 * named by nextScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

//トーナメント戦
public class FP_MatchMenuScene_Tournament : MonoBehaviour {
	public enum MenuFocus{
		Setting = 0,
		TournamentTable,

	}
	/// <summary>
	/// Result of CheckMatchSettings. Only the first failing check is reported, in this order:
	/// team-size consistency, then the entrant count, then the title challengers.
	/// </summary>
	public enum MatchEntryError{
		OK,
		NotConsistentEntry,
		NotEnoughEntry,
		InvalidTitleMatch,
	}
	
	/// <summary>
	/// Assigned in Awake so that other scripts can reach this controller.
	/// </summary>
	public static FP_MatchMenuScene_Tournament inst;
	
	//************************************************************
	// Parameters
	//************************************************************
	//------------------------------------------------------------
	// Serialize fields
	//------------------------------------------------------------
	//外部から使われているらしいので、
	//追加するときは相談してください的な意味合いで[SerializeField]属性持たせました
	[SerializeField]
	FP_MatchMenuType menuType;
	
	/// <summary>
	/// Serialized reference used only when the battle config dialog opens, and only if it is
	/// assigned; the rest of the class goes through Guide.inst instead.
	/// </summary>
	[SerializeField] Guide _guide;
	

	//------------------------------------------------------------
	// Private fields
	//------------------------------------------------------------
	enum Seq{
		/// <summary>
		/// TournamentSetting waits on the tag-type dialog, and Menu and SelectEntry poll the two
		/// widgets. The states from Swap to ConfirmReset each poll one open dialog or table mode.
		/// Save idles while the save window's callbacks run, Saving waits for the write to finish,
		/// and WaitFadeOut leads to End.
		/// </summary>
		TournamentSetting,
		Menu,
		SelectEntry,
		Swap,
		DeleteEntry,
		SetTitleMatch,
		RuleSetting,
		WrestlerSelect,
		OKDialog,
		ConfirmDeleteAll,
		ConfirmExit,
		ConfirmReset,
		Save,
		Saving,
		WaitFadeOut,
		End,
	}
	
	/// <summary>
	/// State of the per-frame machine in Update. Handlers move it on by assigning it, often in the
	/// same frame in which they open a dialog.
	/// </summary>
	Seq seq;
	
	MatchType matchType;
	/// <summary>
	/// Team size chosen in the tournament setting dialog. It sets how many wrestlers each bracket
	/// corner must hold and is passed to every entry-name refresh.
	/// </summary>
	TagType tagType;
	/// <summary>
	/// Team size presumed from the cards already booked. UpdateTournamentSetting compares it with
	/// the new choice to decide whether to ask before clearing the bracket.
	/// </summary>
	TagType prevTagType;

	//トーナメントメニューへいったん戻るとき、次のシーン遷移はなに？
	enum NextScene{
		/// <summary>
		/// Read in WaitFadeOut. MainMenu and TopMenu clear the title belt data before loading,
		/// Match loads a battle scene, and CPU first records a result report and then loads the
		/// result scene.
		/// </summary>
		MainMenu,
		Match,
		TopMenu,
		CPU,
	}
	
	NextScene nextScene;
	
	/// <summary>
	/// Venue cost plus advertising money plus the referee price, and the venue capacity.
	/// Calc_InfomationPoint recalculates both every frame in Booking mode.
	/// </summary>
	int m_Need_MatchPoint;
	int m_Audience;
	//------------------------------------------------------------
	// Prefab
	//------------------------------------------------------------
	GameObject prefab_OKDialog;
	GameObject prefab_ConfirmDialog;
	GameObject prefab_BattleConfig;
	GameObject prefab_BeltSelect;
	GameObject prefab_Dialog_WrestlerSelect;
	GameObject prefab_SaveDataInfoWindow;
	GameObject prefab_SaveDataWindow;
	GameObject prefab_TournamentSetting;
	/// <summary>
	/// True once the stored booking has every match finished. It is set only in Awake, so it stays
	/// fixed while the scene is shown; it sends Exit and a decided card to the result scene.
	/// </summary>
	bool isAllMatchFinished;
	//------------------------------------------------------------
	//Public fields
	//------------------------------------------------------------
	public bool flg_Active = false;
	int language;
	public MenuFocus menuFocus = MenuFocus.Setting;
	/// <summary>
	/// In Booking mode this is a clone of the saved booking, edited in place and written back only
	/// by ApplyMatchBookingData. In Match mode it is the saved booking object itself.
	/// </summary>
	public MatchBookingData matchBookingData;
	

	//------------------------------------------------------------
	// Cache fileds
	//------------------------------------------------------------
	GameObject Obj_Infomation_Cost;
	GameObject Obj_Infomation_Persons;
	
	/// <summary>
	/// The OK dialog that is open, or null when none is shown. Check_DialogOk and CloseDialog_OK
	/// destroy it and set this back to null.
	/// </summary>
	Dialog_OK script_DialogOK;
	
	/// <summary>
	/// Card index and corner last reported by the tournament table in SelectEntry.
	/// Update_WrestlerSelect writes the dialog's result back into this slot.
	/// </summary>
	int selectedEntry;
	CornerSide selectedSide;
	/// <summary>
	/// Two-element buffer that FP_TournamentTable.GetResult_Swap fills with the pair of slots to
	/// exchange.
	/// </summary>
	FP_TournamentTable.SwapEntry[] swapEntry = new FP_TournamentTable.SwapEntry[2];
	/// <summary>
	/// Step of Update_WrestlerSelect. Step 0 waits for the dialog to close. Step 1 waits until
	/// Wres_delay passes 0.2 seconds, then refreshes the plates once more and finishes.
	/// </summary>
	int Wres_Select_Seq = 0;
	float Wres_delay;
	/// <summary>
	/// Seconds spent in Menu or SelectEntry while auto-progress is on. It is reset to zero on any
	/// frame in which auto-progress is off.
	/// </summary>
	float byeTimer = 0.0f;
	
	/// <summary>
	/// One unplayed card of the current round. cardIdx is its index in matchList, and entryIdx
	/// holds the first-round slot (card * 2 + corner) that its Blue and Red sides started from.
	/// This lets a slot picked on the table be traced back to a card.
	/// </summary>
	class RemainingMatch{
		public int cardIdx;
		public int[] entryIdx = new int[2];
		public RemainingMatch(int card,int idx1,int idx2){
			cardIdx = card;
			entryIdx[0] = idx1;
			entryIdx[1] = idx2;
		}
	}
	
	/// <summary>
	/// Built once in Awake in Match mode, after byes are processed, and not rebuilt while the scene
	/// stays open. In Booking mode it is never assigned.
	/// </summary>
	List<RemainingMatch> remainingMatchList_InCurrentStage;
	int currentTournamentRound;
	
	List<int> beltList;
	Dialog_TagTypeSelect _dlg_tagSelect;
	
	/// <summary>
	/// True when the saved booking is already a tournament of this match type. Start then skips the
	/// setting dialog, Exit leaves without asking, and a decided slot in Booking mode opens no
	/// wrestler selection.
	/// </summary>
	bool _alreadyEnd;
	

	//************************************************************
	// Cache methods
	//************************************************************
	//------------------------------------------------------------
	// Mono
	//------------------------------------------------------------
	void Awake () {
		inst = this;

		FP_ProgressData data = FP_ProgressData.GetCurrent();
		
		language = (int)SaveData.GetLanguage();
		matchType = Org_GlobalParam.matchType;

		// Booking mode edits a clone, so cancelling out of the screen leaves the saved booking as
		// it was.
		if(menuType == FP_MatchMenuType.Booking){
			GetMatchBookingData();

			Guide.inst.ChangeID(314);
		}
		else{
			matchBookingData = data.myMatchBookingData;
			//現在のトーナメント進行段階を記録。このシーンが表示されている間は固定にしておく
			//進行段階が変わらなくなるまで不戦勝処理を繰り返す
			int tournamentRound = data.myMatchBookingData.GetCurrentTournamentRound();
			// Settling byes can finish a round and advance the round number, and the next round
			// may hold byes too. The loop therefore repeats until the round stops changing.
			// Example: in round 1 a lone entrant is settled and the round becomes 2; a second pass
			// checks round 2, and when it stays 2 the loop ends.
			while(true){
				matchBookingData.ProcessWinByDefault(tournamentRound);
				int current_round = data.myMatchBookingData.GetCurrentTournamentRound();
				if(tournamentRound == current_round) break;
				
				tournamentRound = current_round;
			}
			currentTournamentRound = tournamentRound;
			isAllMatchFinished = data.myMatchBookingData.IsAllMatchesFinished();
			// With nothing left to play, auto-progress is turned off so that CheckBye does not try
			// to start another match.
			if(isAllMatchFinished){
				Org_GlobalParam.flg_OM_AutoProgress = false;
			}
			remainingMatchList_InCurrentStage = GetRemainingMatchList_InCurrentStage();
		}

		flg_Active = true;
		
		// Cleared on entry. StartMatch sets it when the player skips a bout, and WaitFadeOut reads
		// it to pick the scene to load.
		Org_GlobalParam.flg_SkipMatch_FP = false;
	}
	
	IEnumerator Start () {
		// Disabling the component keeps Update from running until all prefabs are loaded and both
		// widgets are ready. It is enabled again at the end of this coroutine.
		enabled = false;
		
		// Load Prefab
		ResourceRequest req;
		// Each load is awaited before the next one starts, yielding one frame per poll.
		req = Resources.LoadAsync("Interface/Prefab/Dialog_Ok", typeof(GameObject));
		while(!req.isDone) yield return 0;
		prefab_OKDialog = req.asset as GameObject;
		req = Resources.LoadAsync("Interface/Prefab/Dialog_Select", typeof(GameObject));
		while(!req.isDone) yield return 0;
		prefab_ConfirmDialog = req.asset as GameObject;
		req = Resources.LoadAsync("Interface/Prefab/prefab_BeltList", typeof(GameObject));
		while(!req.isDone) yield return 0;
		prefab_BeltSelect = req.asset as GameObject;
		req = Resources.LoadAsync("Interface/Prefab/Dialog_BattleSetting", typeof(GameObject));
		while(!req.isDone) yield return 0;
		prefab_BattleConfig = req.asset as GameObject;
		req = Resources.LoadAsync("Interface/Prefab/Dialog_WrestlerSelect_Multi", typeof(GameObject));
		while(!req.isDone) yield return 0;
		prefab_Dialog_WrestlerSelect = req.asset as GameObject;
		req = Resources.LoadAsync("Interface/OrganizationManagement/prefab/OrgInfo", typeof(GameObject));
		while(!req.isDone) yield return 0;
		prefab_SaveDataInfoWindow = req.asset as GameObject;
		
		req = Resources.LoadAsync("Interface/FPM_save/prefab/FPM_save", typeof(GameObject));
		while(!req.isDone) yield return 0;
		prefab_SaveDataWindow = req.asset as GameObject;
		
		// The tag-type dialog is stored as the tournament setting prefab, which
		// OpenTournamentSetting instantiates.
		req = Resources.LoadAsync("Interface/Prefab/Dialog_TagTypeSelect", typeof(GameObject));
		while(!req.isDone) yield return 0;
		prefab_TournamentSetting = req.asset as GameObject;
		
		
		
		// The calls below use both widgets, so they are polled until each reports it is
		// initialized.
		while(!FP_MatchMenu.inst.isInitialized){ yield return 0; }
		while(!FP_TournamentTable.inst.isInitialized){ yield return 0; }
		FP_MatchMenu.inst.SetAlreadyEnd(_alreadyEnd);
		FP_TournamentTable.inst.SetAlreadyEnd(_alreadyEnd);
		
		// Needs prefab_SaveDataWindow and prefab_SaveDataInfoWindow, which were loaded above.
		InitSaveWindow();
		
		FP_MatchMenu.inst.SetMatchBookingData(matchBookingData);
		
		GameObject Obj_SubTitle = GameObject.Find( "UI_Root/UI_Camera/Label_SubTitle");
		string title_name = StringData.MatchType[language,(int)matchType];
		Ngui_Lib.setText( Obj_SubTitle , title_name );

		if(menuType == FP_MatchMenuType.Booking){
			Calc_InfomationPoint(true);
			FP_MatchMenu.inst.SetIdling(true);
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
			
			// A fresh booking first asks for the team size. An existing bracket goes straight to
			// the menu.
			if(!_alreadyEnd){
				OpenTournamentSetting();
			}
			else{
				ActiveMenu();
				seq = Seq.Menu;
			}
		}else{
			ActiveMenu();
			UpdateAttendance();
		}
		// Card 0 carries the title for the whole tournament, so its title_id sets the label.
		FP_TournamentTable.inst.Set_TitleMatch_Name(matchBookingData.matchList[0].title_id);
		Fade.inst.FadeIn(10, 0);
		enabled = true;
	}
	
	/// <summary>
	/// Holds scene activation back until loading reaches 0.9, where Unity stops progress while
	/// allowSceneActivation is false. It then runs onLoad and lets the scene switch.
	/// </summary>
	IEnumerator LoadNextScene(string next_scene, System.Action onLoad = null){
		AsyncOperation async = SceneManager.LoadSceneAsync(next_scene);
		async.allowSceneActivation = false;

		while(async.progress < 0.9f){ yield return 0; }
		
		if(onLoad != null){ onLoad(); }
		
		async.allowSceneActivation = true;
	}
	
	
	//************************************************************
	// Originally defined methods
	//************************************************************
	//--------------------------------------------------
	// Parameter handling
	//--------------------------------------------------
	
	//GlobalParamから開催日程情報をコピー
	void GetMatchBookingData(){
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		matchBookingData = pd.myMatchBookingData.Clone();

		// If the saved booking is not a tournament, or is a tournament of another match type, it
		// is replaced with defaults for 7 cards. Otherwise the saved bracket is kept and marked as
		// already booked.
		if(matchBookingData.matchKind != FP_MatchKind.Tournament ||
		   matchBookingData.matchKind == FP_MatchKind.Tournament && matchBookingData.matchType != matchType){
			matchBookingData.SetDefault(FP_MatchKind.Tournament,matchType,7);

			//前回の試合情報をデフォルト設定
			if(pd.ticket != 0){
				for(int i=0;i<matchBookingData.matchList.Count;i++){
					matchBookingData.matchList[i].matchSetting.RefereeID = pd.RefereeID;
				}
				matchBookingData.venue = pd.venue;
				matchBookingData.venueScale = pd.venueScale;
				matchBookingData.ticket = pd.ticket;
				matchBookingData.advertise = pd.advertise;
			}
			else{
				for(int i=0;i<matchBookingData.matchList.Count;i++){
					matchBookingData.matchList[i].matchSetting.RefereeID = RefereeID.MrJudgement;
				}
			}
		}
		else{
			_alreadyEnd = true;
		}
	}
	
	//カードの内容をGlobalParamに格納
	void ApplyMatchBookingData(){
		// Commits the edited booking. Card 0's setting becomes the default tournament setting for
		// this match type, card 0's style and title are copied to every other card, and the whole
		// booking is then copied into the progress data.
		FP_ProgressData data = FP_ProgressData.GetCurrent();
		
		data.defeultMatchSetting_Tournament[(int)matchType].Set( matchBookingData.matchList[0].matchSetting );
		
		//すべてのスタイルを、カード1のスタイルと同じにする
		FP_MatchStyle style = matchBookingData.matchList[0].matchSetting.matchStyle;
		int titleID = matchBookingData.matchList[0].title_id;
		// Indices 1 to 6 cover every card of the seven except card 0.
		for(int i=1; i<7; i++){
			var match = matchBookingData.matchList[i];
			match.matchSetting.matchStyle = style;
			match.title_id = titleID;
		}
		
		data.myMatchBookingData.Set( matchBookingData );
	}
	
	FP_CustomMatchSetting GetMatchSetting(){
		return matchBookingData.matchList[0].matchSetting;
	}
	
	//トーナメント表の指定インデックスのレスラーが1回戦時に何マッチ目の何コーナーにいるかを求める
	static void GetEntryIdxAt1stRound(int match_idx, CornerSide corner, out int match_idx_1st, out CornerSide corner_1st){
		FP_ProgressData data = FP_ProgressData.GetCurrent();
		
		for(int match=0;match<4;match++){
			// The loop relies on Blue and Red being adjacent enum values with Blue first.
			for(CornerSide side=CornerSide.Blue;side<=CornerSide.Red;side++){
				if(data.myMatchBookingData.IsSameMembers(match_idx,corner, match,side)){
					match_idx_1st = match;
					corner_1st = side;
					return;
				}
			}
		}
		
		match_idx_1st = -1;
		corner_1st = CornerSide.Unknown;
		return;
	}
	
	//次に消化すべき試合カードはインデックスいくつ？
	public int GetNextMatchCardIdx(){
		// Returns the Blue side's first-round slot number of the first remaining card, or -1 when
		// nothing remains this round.
		if(remainingMatchList_InCurrentStage.Count > 0){
			return remainingMatchList_InCurrentStage[0].entryIdx[0];
		}
		return -1;
	}
	
	//今月の残り消化試合リストを作成
	//remainingMatchList_InCurrentStageから置き換え
	static List<RemainingMatch> GetRemainingMatchList_InCurrentStage(){
		FP_ProgressData data = FP_ProgressData.GetCurrent();
		
		List<RemainingMatch> list = new List<RemainingMatch>();
		
		int tournamentRound = data.myMatchBookingData.GetCurrentTournamentRound();
		//ラウンドが不正の時は終了
		if(tournamentRound <= 0) return list;
		
		int match_idx_form;
		int match_idx_to;
		MatchBookingData.GetMatchIdxRange_SpecifiedTournamentRound(tournamentRound,out match_idx_form,out match_idx_to);
		for(int i=match_idx_form;i<=match_idx_to;i++){
			FP_MatchData match = data.myMatchBookingData.matchList[i];
			// A card is kept only if its result is not BlueWin, not RedWin and not NoMatch. Any
			// other result counts as a bout still to be played this round.
			if(match.matchResult == FP_MatchResult.BlueWin ||
			   match.matchResult == FP_MatchResult.RedWin ||
			   match.matchResult == FP_MatchResult.NoMatch) continue;

			int match_idx_1st;
			CornerSide corner_1st;
			GetEntryIdxAt1stRound(i,CornerSide.Blue,out match_idx_1st,out corner_1st);
			// Blue counts as 0 and Red as 1, as in GetEmptyEntry. Example: a Blue side that
			// started on the Red corner of first-round card 2 gives slot 2 * 2 + 1 = 5.
			int entry_idx_1st = match_idx_1st * 2 + (int)corner_1st;
			
			int match_idx_2nd;
			CornerSide corner_2nd;
			GetEntryIdxAt1stRound(i,CornerSide.Red,out match_idx_2nd,out corner_2nd);
			int entry_idx_2nd = match_idx_2nd * 2 + (int)corner_2nd;
			
			list.Add(new RemainingMatch(i,entry_idx_1st,entry_idx_2nd));
		}
		return list;
	}
	
	//entry_idxの選手のカードのインデックスを返す
	int GetMatchCardIdx_InRemainingMatchList(int entry_idx){
		for(int i=0;i<remainingMatchList_InCurrentStage.Count;i++){
			var match = remainingMatchList_InCurrentStage[i];
			
			if(match.entryIdx[0] == entry_idx || match.entryIdx[1] == entry_idx){
				return match.cardIdx;
			}
		}
		return -1;
	}
	
	//次に消化すべき試合エントリカードの上に目印を表示
	void Update_NextMatchMark(){
		// No marker is shown in Booking mode or once every match is finished.
		if(isAllMatchFinished || menuType == FP_MatchMenuType.Booking){
			FP_NextMatchMark.inst.Show(false);
			return;
		}
		
		if(remainingMatchList_InCurrentStage.Count > 0){
			int entryIdx = remainingMatchList_InCurrentStage[0].entryIdx[0];
			
			// The marker follows the table cursor when the cursor's slot resolves to a card index
			// above zero. Otherwise it stays on the first remaining card's Blue slot.
			if(GetMatchCardIdx_InRemainingMatchList(FP_TournamentTable.inst.curPos) > 0){
				entryIdx = FP_TournamentTable.inst.curPos;
			}
			
			FP_NextMatchMark.inst.Show(true);
			
			GameObject obj = FP_TournamentTable.inst.Obj_EntryPlate[entryIdx];
			FP_NextMatchMark.inst.SetMark(obj, new Vector2( 300 , 0 ));
		}
	}
	
	/// <summary>
	/// Shows the expected audience for the stored booking and the average evaluation of the counted
	/// cards. A card counts only if its result is Unknown or RedWin and both corners hold
	/// wrestlers. Example: two counted cards rated 60 and 80 give 70; with none counted the value
	/// is 0.
	/// </summary>
	public void UpdateAttendance(){
		FP_ProgressData data = FP_ProgressData.GetCurrent();
		MatchBookingData mbd = data.myMatchBookingData;
		//-----------------------------------------------------------
		// 客入り
		//-----------------------------------------------------------
		FP_Country country = FP_VenueDataMan.GetCountry(mbd.venue);
		FP_VenueParam venueParam = FP_VenueDataMan.GetVenueParam(mbd.venue,mbd.venueScale);
		
		int audience = data.myMatchBookingData.CalcAttendance(false,false);
		audience = BroadcasterData.Get_Audience(audience,country);
		
		int evaluationTotal = 0;
		int matchNum = 0;
		for(int i=0;i<7;i++){
			FP_MatchData match = data.myMatchBookingData.matchList[i];
			if(match.matchResult == FP_MatchResult.Unknown ||
			   match.matchResult == FP_MatchResult.RedWin){
				//両試合カードにエントリがあるときのみ評価
				if(match.GetWrestlerNum(CornerSide.Blue)==0 || match.GetWrestlerNum(CornerSide.Red)==0){
				}
				else{
					evaluationTotal += match.matchEvaluation;
					matchNum++;
				}
			}
		}
		
		int matchEvaluation = 0;
		if(matchNum > 0){
			matchEvaluation = evaluationTotal / matchNum;
		}
		
		FP_AttendanceInfo.inst.SetAttendance(audience,venueParam.capacity,matchEvaluation);
	}
	
	/// <summary>
	/// Hands control back to the menu column. The table idles, the menu takes input with skipInput
	/// raised and its cursor restored, and the guide text is reset according to the mode and
	/// whether the bracket already existed.
	/// </summary>
	public void ActiveMenu(){
		seq = Seq.Menu;
		FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
		
		FP_MatchMenu.inst.SetIdling(false);
		FP_MatchMenu.inst.skipInput = true;
		FP_MatchMenu.inst.SetCursorPos(FP_MatchMenu.inst.Active_Cursor);
		
		if(menuType == FP_MatchMenuType.Booking){
			if(_alreadyEnd){
				Guide.inst.ChangeID(1);
			}else{
				Guide.inst.ChangeID(314);
			}
		}else{
			Guide.inst.ChangeID(1);
		}
	}
	
	//非選択可能なフォントカラーにする
	void Change_FontColor( GameObject obj ){
		UILabel label = obj.GetComponent<UILabel>();
		label.color = GlobalParam.System_NotSelectable;
	}
	
	//支出計算
	void Update_Infomation(){
		Ngui_Lib.setText ( Obj_Infomation_Cost , m_Need_MatchPoint.ToString() );
		Ngui_Lib.setText ( Obj_Infomation_Persons , m_Audience.ToString() );
	}
	
	//カードを開始できるかチェック
	MatchEntryError CheckMatchSettings(){
		FP_ProgressData data = FP_ProgressData.GetCurrent();

		//トーナメント選手数が指定数とちがったらNG
		//イリミネーションマッチ以外
		if(tagType != TagType.Mixed){
			int match_num = TitleMatch_Data.GetTagEntryNum(tagType);
			for(int i=0;i<4;i++){
				FP_MatchData match = matchBookingData.matchList[i];
				for(CornerSide side=CornerSide.Blue;side<=CornerSide.Red;side++){
					int num = match.GetWrestlerNum(side);
					if(num > 0 && num != match_num){
						return MatchEntryError.NotConsistentEntry;
					}
				}
			}
		}
		
		//参加選手が3人以下だったらトーナメントにならないのでNG
		int entry_num = 0;
		// Entrants are counted by each corner's first member, so a partly filled team counts once.
		// Fewer than three fails.
		for(int i=0;i<4;i++){
			FP_MatchData match = matchBookingData.matchList[i];
			if(match.corner[0, 0].wrestlerID != WrestlerID.Invalid) entry_num++;
			if(match.corner[1, 0].wrestlerID != WrestlerID.Invalid) entry_num++;
		}
		if(entry_num < 3){
			return MatchEntryError.NotEnoughEntry;
		}
		
		//挑戦者に不正がないか調べる
		int belt_id = matchBookingData.matchList[0].title_id;
		// A title is set when card 0's title id is zero or more. Each first-round card must then
		// pass IsValidTitleMatch with its own title id.
		if( belt_id>=0 )
		{
			TitleMatch_Data titleData = data.org_belt[belt_id].data;
			
			for(int i=0;i<4;i++){
				FP_MatchData match = matchBookingData.matchList[i];
				if( !match.IsValidTitleMatch(match.title_id) ){
					return MatchEntryError.InvalidTitleMatch;
				}
			}
		}
		
		return MatchEntryError.OK;
	}
	
	void Check_Elmination(){
		FP_CustomMatchSetting fmS = GetMatchSetting();

		if(!fmS.isElimination) return;
	}
	
	//とりあえず、1人ずつランダム配置
	void RandomEntry(){
		// Fills only the empty corners of the first four cards, taken in order, from generated
		// pairings. Each generated card gives its Blue side, then its Red side. A title belt
		// replaces the team size with the belt's player count and asks for juniors if the belt is
		// junior class. The wrestlers already entered are passed to the generator.
		FP_ProgressData data = FP_ProgressData.GetCurrent();
		FP_Country country = FP_VenueDataMan.GetCountry(matchBookingData.venue);
		TagType tagType_ = tagType;
		int titleID = matchBookingData.matchList[0].title_id;
		bool isJunior = false;
		if(titleID >= 0){
			FP_BeltData beltData = data.org_belt[titleID];
			tagType_ = beltData.data.playerNum;
			if(beltData.data.weightClass == WeightClassEnum.Junior){
				isJunior = true;
			}
		}
		
		List<WrestlerID> entryWrestlerList = matchBookingData.GetEntriedWrestlerList();
		
		List<FP_MatchData> wresList = FP_MatchCardMaker.RandomWrestlerSelect_Tournament(0, matchType, country, tagType_, entryWrestlerList, false, isJunior);
		
		if(wresList.Count > 0){
			int wresCnt = 0;
			CornerSide side_to = CornerSide.Blue;
			bool getResult = false;
			
			for(int i=0;i<4;i++){
				FP_MatchData matchData = matchBookingData.matchList[i];
				for(CornerSide side=CornerSide.Blue; side<=CornerSide.Red; side++){
					if(matchData.GetWrestlerNum( side ) > 0) continue;
					
					for(int j=0;j<4;j++){
						matchData.corner[(int)side, j].wrestlerID = wresList[wresCnt].corner[(int)side_to, j].wrestlerID;
						matchData.corner[(int)side, j].control = wresList[wresCnt].corner[(int)side_to, j].control;
					}

					// side_to alternates Blue and Red, and after each Red the next generated card
					// is used. Example: three empty corners take generated card 0 Blue, then card
					// 0 Red, then card 1 Blue.
					side_to = CornerSide.Blue + (((int)side_to+1)%2);
					if(side_to == CornerSide.Blue) wresCnt++;
					
					// Stops when the generated list runs out, or when the side it would take next
					// has no wrestlers.
					if(wresCnt>=wresList.Count || wresList[wresCnt].GetWrestlerNum(side_to)<=0){
						getResult = true;
						break;
					}
				}
				
				if(getResult) break;
			}
		}

		Generate_Tournament.inst.Update_EntryName(tagType);
		FP_TournamentTable.inst.Set_TitleMatch_Name(matchBookingData.matchList[0].title_id);
	}
	
	//------------------------------------------------------------
	// Dialog
	//------------------------------------------------------------
	//セーブダイアログ初期化
	void InitSaveWindow(){
		// Runs once from Start. It creates the save window and its info panel under the dialog
		// camera and wires three callbacks. Choosing a slot saves and moves to Saving, cancelling
		// goes back to the menu, and moving the selection refreshes the info panel.
		Transform trans_dialogRoot = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
		
		Instantiate(prefab_SaveDataWindow, trans_dialogRoot, false);
		FPM_SaveFileManage.inst.SettingData(FPM_SaveFileManage.eMode.save, true);
		
		//選択決定時
		FPM_SaveFileManage.inst.onDecide += delegate(int list_idx) {
			FPM_SaveFileManage.inst.Save(FP_SavedScene.Match, list_idx);
			CloseSaveWindow();
			seq = Seq.Saving;
		};
		
		//選択状態が変更された
		FPM_SaveFileManage.inst.onSelect += delegate(int list_idx) {
			// When the list does not hold exactly 10 saves, rows are offset by one: row n shows
			// saveDataList[n - 1], and a row outside the list clears the panel. With 10 saves,
			// rows map one to one.
			int saveId = -1;
			if(FP_SaveFileListManager.inst.saveDataList.Count != 10){
				if(list_idx >= 1 && list_idx < FP_SaveFileListManager.inst.saveDataList.Count + 1){
					saveId = FP_SaveFileListManager.inst.saveDataList[list_idx - 1].saveDataID;
				}

				if( saveId < 0 ){
					FP_SaveDataInfo.inst.Clear();
					return;
				}else{
					FP_SaveDataInfo.inst.UpdateInfo(FP_SaveFileListManager.inst.saveDataList[list_idx-1]);
				}
			}else{
				//空セーブがない。検索
				saveId = FP_SaveFileListManager.inst.saveDataList[list_idx].saveDataID;
				
				FP_SaveDataInfo.inst.UpdateInfo(FP_SaveFileListManager.inst.saveDataList[list_idx]);
			}
			
			return;
		};

		//キャンセルした
		FPM_SaveFileManage.inst.onCancel += delegate{
			CloseSaveWindow();
			
			ActiveMenu();
		};

		trans_dialogRoot = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
		// The info panel is parented to the save manager, so it moves and shows with that window.
		GameObject obj_saveinfo = (GameObject)Instantiate(prefab_SaveDataInfoWindow, FPM_SaveFileManage.inst.transform, false);
		FP_SaveDataInfo.inst.Show(false);
	}
	
	void OpenSaveWindow(){
		FPM_SaveFileManage.inst.SetShow(true);
		FPM_SaveFileManage.inst.SettingData(FPM_SaveFileManage.eMode.save, true);
		FP_SaveDataInfo.inst.Show(true);
	}
	
	void CloseSaveWindow(){
		FPM_SaveFileManage.inst.SetShow(false);
		
		FP_SaveDataInfo.inst.Show(false);
	}
	
	//大会設定からとりかえてきたやつ
	void Wakeup_BattleConfig(){
		// Opens the rule dialog in its booking or match variant, depending on menuType, and moves
		// to RuleSetting, where Update_BattleConfig polls it.
		Instantiate(prefab_BattleConfig);
		if(_guide != null){
			_guide.ChangeID(308);
		}
		
		
		if(menuType == FP_MatchMenuType.Booking){
			Dialog_BattleConfig.inst.InitForFP(FP_MatchKind.Tournament,matchType, Dialog_BattleConfig.MenuKind.FP_Booking,0);
		}
		else{
			Dialog_BattleConfig.inst.InitForFP(FP_MatchKind.Tournament,matchType, Dialog_BattleConfig.MenuKind.FP_Match,0);
		}
		seq = Seq.RuleSetting;
	}
	
	//大会設定からとりかえてきたやつ
	bool Update_BattleConfig(){
		
		// Returns true while the dialog is open. Once it closes, the guide is restored, the dialog
		// is destroyed and false is returned, so Update calls ActiveMenu.
		if(Dialog_BattleConfig.inst == null) return false;
		if(Dialog_BattleConfig.inst.flg_Active) return true;
		
		if(menuType == FP_MatchMenuType.Booking){
			Guide.inst.ChangeID(314);
		}else{
			Guide.inst.ChangeID(1);
		}
		
		
		Destroy(Dialog_BattleConfig.inst.gameObject);
		
		FP_CustomMatchSetting fmS = GetMatchSetting();
		// In tornado battles, team members who share the first member's controller are set to COM
		// one by one. The pass stops at the first member with a different controller. Example:
		// controllers P1, P1, P2 become P1, COM, P2.
		if(fmS.isTornadoBattle){
			int cnt = GlobalParam.TournamentData.FrameCount;
			for(int list_idx=0;list_idx<cnt;list_idx++){
				MenuPadKind ctrl = GlobalParam.TournamentData.RegistData[list_idx].ctrl_idx0;
				if(ctrl == MenuPadKind.Invalid) continue;
				if(ctrl != GlobalParam.TournamentData.RegistData[list_idx].ctrl_idx1) continue;
				GlobalParam.TournamentData.RegistData[list_idx].ctrl_idx1 = MenuPadKind.COM;
				if(ctrl != GlobalParam.TournamentData.RegistData[list_idx].ctrl_idx2) continue;
				GlobalParam.TournamentData.RegistData[list_idx].ctrl_idx2 = MenuPadKind.COM;
				if(ctrl != GlobalParam.TournamentData.RegistData[list_idx].ctrl_idx3) continue;
				GlobalParam.TournamentData.RegistData[list_idx].ctrl_idx3 = MenuPadKind.COM;
			}
			
			Generate_Tournament.inst.Update_EntryName(tagType);
		}

		return false;	//大会設定からとりかえてきた
	}

	
	/// <summary>
	/// With sw false the dialog's button is disabled.
	/// </summary>
	void Wakeup_DialogOk( string text, bool sw = true ){
		GameObject dialog = Instantiate( prefab_OKDialog ) as GameObject;
		script_DialogOK = dialog.GetComponent<Dialog_OK>();
		script_DialogOK.Set_Label( text );

		if( !sw ){
			//トーナメント設定不正時くらいしか使ってない、大丈夫かな
			script_DialogOK.Set_DisableButton(true);
		}
	}
	
	/// <summary>
	/// Returns true while the OK dialog is up. When it has closed it is destroyed and false is
	/// returned; false is also returned when no dialog exists.
	/// </summary>
	bool Check_DialogOk(){
		if( script_DialogOK == null ) return false;
		if( script_DialogOK.flg_Active ) return true;
		
		CloseDialog_OK();
		return false;
	}
	
	void CloseDialog_OK(){
		if( script_DialogOK != null ){
			Destroy( script_DialogOK.gameObject );
			script_DialogOK = null;
		}
	}
	
	/// <summary>
	/// Position of a belt id in the last list built by OpenBeltSelect, or -1 when that list is
	/// absent or lacks the id.
	/// </summary>
	int GetBeltListIdx( int belt_id ){
		if( beltList == null ) return -1;
		
		for( int i=0; i<beltList.Count; i++ ){
			if( beltList[i] == belt_id ) return i;
		}
		
		return -1;
	}
	
	void OpenBeltSelect(){
		Transform trans_dialogRoot = GameObject.Find("UI_DialogCamera").transform;
		GameObject obj_beltSelect = Instantiate( prefab_BeltSelect, trans_dialogRoot ) as GameObject;
		obj_beltSelect.transform.localPosition = Vector3.zero;
		obj_beltSelect.transform.localScale = Vector3.one;
		
		// Belts offered are those available for a tournament of this match type and team size.
		beltList = FP_ParamUtil.MakeAvailableBeltList_FP(FP_MatchKind.Tournament, matchType, tagType);
		
		//現在のタイトルマッチに合わせて初期カーソル設定
		int listIdx = GetBeltListIdx( matchBookingData.matchList[0].title_id );
		int cursorPos = 0;
		// Row 0 stands for no title, so list index i maps to cursor row i + 1.
		if(listIdx >= 0){ cursorPos = listIdx+1; }
		
		Dialog_Select_TitleMatch.inst.Init( Dialog_Select_TitleMatch.MenuType.FirePromoter, beltList, null, cursorPos, true, false,true);
	}
	
	bool Update_BeltSelect(){
		if( Dialog_Select_TitleMatch.inst == null ) return false;
		// A result of -2 keeps polling without destroying the dialog, and -1 closes it with no
		// change. Row 0 clears the title, and a positive row applies beltList[res - 1]. Example:
		// res 3 applies beltList[2].
		int res = Dialog_Select_TitleMatch.inst.GetResult();
		switch( res ){
		//戻る
		case -2:
			return true;

			
		//変更キャンセル
		case -1:
			break;
			
		//変更
		default:
			int belt_id = -1;
			if(res>0){ belt_id = beltList[res - 1]; }
			
			SetupTitleMatch(belt_id);
			FP_MatchMenu.inst.UpdateMenuInfo();
			Generate_Tournament.inst.Update_EntryName(tagType);
			
			break;
		}
		
		Destroy( Dialog_Select_TitleMatch.inst.gameObject );
		return false;
	}
	
	/// <summary>
	/// Opens the multi-wrestler dialog for one corner. It passes the corner's current entrants and
	/// every wrestler booked in any other corner or card; Update_WrestlerSelect later collects the
	/// result.
	/// </summary>
	void StartWrestlerSelect(int match_idx, CornerSide side){
		Wres_Select_Seq = 0;
		
		Guide.inst.ChangeID(1);
		
		Instantiate(prefab_Dialog_WrestlerSelect);
		
		FP_ProgressData data = FP_ProgressData.GetCurrent();
		
		bool enableCrossPromotion = data.IsCrossPromotion();
		bool forceNonJunior = false;
		int titleId = matchBookingData.matchList[0].title_id;
		// The flag is set when card 0's belt is of the junior weight class.
		if(titleId >= 0 && data.org_belt[titleId].data.weightClass == WeightClassEnum.Junior){
			//JrHWCは強制的にジュニアに
			forceNonJunior = true;
		}
		
		// Number of wrestlers per corner for the chosen team size.
		int num = TitleMatch_Data.GetTagEntryNum(tagType);
		Dialog_WrestlerSelect_Multi.inst.InitFP(matchBookingData,Org_GlobalParam.matchType, enableCrossPromotion,forceNonJunior, num);
		
		FP_MatchData match = matchBookingData.matchList[match_idx];
		FP_WrestlerEntryData[] sel_data =match.GetWrestlerEntryData_OneSide(side);
		
		//該当カード以外
		WrestlerID[] on_Village = matchBookingData.GetMatchEntryWrestlerList_ExceptingSpecifiedCardAndSide( match_idx, side );
		
		Dialog_WrestlerSelect_Multi.inst.PrepareWrestlerSelect_Tournament_FP( sel_data, on_Village, match_idx, side );
		
		return;
	}

	/// <summary>
	/// Returns false when done, so Update puts the table back into CardSelect.
	/// </summary>
	bool Update_WrestlerSelect(){
		switch( Wres_Select_Seq ){
			case 0:
			if(!Dialog_WrestlerSelect_Multi.inst.flg_Active){
				if(menuType == FP_MatchMenuType.Booking){
					Guide.inst.ChangeID(314);
				}else{
					Guide.inst.ChangeID(1);
				}
				
				// selectedEntry and selectedSide still hold the slot picked in SelectEntry,
				// because nothing writes them while this dialog is open.
				FP_MatchData match = matchBookingData.matchList[selectedEntry];
				for(int i=0;i<4;i++){
					match.corner[(int)selectedSide, i].Set( Dialog_WrestlerSelect_Multi.entryResult[i] );
				}
				//自動選手交代不正を防ぐために調整
				Dialog_WrestlerSelect_Multi.SwapWrestlerRegistData_FP(match);
				// Delete.
				Dialog_WrestlerSelect_Multi.inst.Delete();
				
				Generate_Tournament.inst.Update_EntryName(tagType);
				Generate_Tournament.inst.UpdateEntryPlate(FP_TournamentTable.inst.curPos);
				Wres_Select_Seq = 1;
				Wres_delay = 0;
			}
			break;
		case 1:
			// Accumulates frame time until the 0.2-second wait ends, then finishes.
			Wres_delay += Time.deltaTime;
			if(Wres_delay > 0.2f){
				Generate_Tournament.inst.Update_EntryName(tagType);
				Generate_Tournament.inst.UpdateEntryPlate(FP_TournamentTable.inst.curPos);
				Generate_Tournament.inst.UpdateEntryPlate(FP_TournamentTable.inst.curPos);
				return false;
			}
			break;
			
		}
		return true;
	}

	
	/// <summary>
	/// Opens the two-button dialog with the given question and Decide and Cancel labels.
	/// Update_ConfirmDialog reads it through Dialog_Select.inst.
	/// </summary>
	void Wakeup_ConfirmDialog( string text ){
		int language = 0;
		language = (int)SaveData.GetLanguage();

		GameObject obj_dialog = Instantiate( prefab_ConfirmDialog ) as GameObject;
		Dialog_Select.inst.Set_Label( text );
		Dialog_Select.inst.Set_ButtonLabel( StringData.Decide[language],StringData.Cancel[language] );
	}

	/// <summary>
	/// Returns Selecting while the choice is pending. Any other result destroys the dialog, so
	/// callers act on Yes or No only once.
	/// </summary>
	Dialog_Select.Result Update_ConfirmDialog(){
		Dialog_Select.Result res = Dialog_Select.inst._GetResult();
		if( res != Dialog_Select.Result.Selecting ){
			Destroy( Dialog_Select.inst.gameObject );
		}
		return res;
	}

	//------------------------------------------------------------
	// Entry editor
	//------------------------------------------------------------
	//トーナメント設定ダイアログをよぶ
	void OpenTournamentSetting(){
		// For these three match types the dialog is skipped, and the team size is set to Single.
		if(matchType == MatchType.Gruesome ||
		   matchType == MatchType.SWA ||
		   matchType == MatchType.S1){
			tagType = TagType.Single;

			Generate_Tournament.inst.Update_EntryName(tagType);
			
			ActiveMenu();
			seq = Seq.Menu;
		}
		else{
			Transform trans_dialogRoot = GameObject.Find("UI_DialogCamera").transform;
			GameObject obj = Instantiate(prefab_TournamentSetting,trans_dialogRoot) as GameObject;
			_dlg_tagSelect = obj.GetComponent<Dialog_TagTypeSelect>();

		
			// Guessed from the cards already entered. UpdateTournamentSetting compares it with the
			// new choice.
			prevTagType = matchBookingData.PresumeTagType();
			TagType tagType = prevTagType;
			if(tagType == TagType.Unknown || tagType == TagType.Mixed){
				tagType = TagType.Single;
			}
			seq = Seq.TournamentSetting;
		}
	}
	
	//トーナメント設定ダイアログの入力を取得、コントロール
	void UpdateTournamentSetting(){
		//最新状態の確認
		tagType = (TagType)_dlg_tagSelect.GetCursor();
		
		// The cursor is read every frame, so tagType holds the last highlighted size when the
		// dialog closes. Confirming a size that differs from a known earlier one asks before
		// reset. Cancelling fades back to the main menu.
		if(!_dlg_tagSelect.IsActive()){
			if(_dlg_tagSelect.IsNext()){
				//現在のマッチカードが、選択したタグタイプと親和性が高いかどうか
				if(prevTagType != TagType.Unknown
				   && prevTagType != tagType ){
					Wakeup_ConfirmDialog( FP_StringData.DifferentTagType[language] );
					seq = Seq.ConfirmReset;
				}
				else{
					Generate_Tournament.inst.Update_EntryName(tagType);
					
					ActiveMenu();
					seq = Seq.Menu;
				}
			}else{
				Fade.inst.FadeOut(10, 0);
				nextScene = NextScene.MainMenu;
				seq = Seq.WaitFadeOut;
			}
			
			Destroy( _dlg_tagSelect.gameObject );
			_dlg_tagSelect = null;
		}
	}
	
	//とりあえず１番左の空席に入る（左上優先）
	int GetEmptyEntry(){
		
		// Scans the first-round cards in order, Blue before Red, and returns the slot (card * 2 +
		// corner) of the first corner with no wrestlers. Returns -1 when all eight are filled.
		// Example: with cards 0 and 1 full and only card 2's Blue filled, it returns 2 * 2 + 1 =
		// 5.
		for(int i=0; i<4; i++){
			var match = matchBookingData.matchList[i];
			if(match.GetWrestlerNum(CornerSide.Blue) <= 0){
				return i*2 + (int)CornerSide.Blue;
			}else if(match.GetWrestlerNum(CornerSide.Red) <= 0){
				return i*2 + (int)CornerSide.Red;
			}
		}
		return -1;	// NONE
	}
	
	//チャンピオンの入る場所があるかどうかチェック
	public int FindChanpionEntry(WrestlerID[] champ){
		// Uses the same scan order, but looks for a corner whose members equal the champion set.
		for(int i=0; i<4; i++){
			var match = matchBookingData.matchList[i];;
			if( match.IsSameEntryMember( CornerSide.Blue, champ ) ){
				return i*2 + (int)CornerSide.Blue;
			}else if( match.IsSameEntryMember( CornerSide.Red, champ ) ){
				return i*2 + (int)CornerSide.Red;
			}
		}
		return -1;

	}

	//ちゃんもんがエントリされるのをきっかけに、選手の組み合わせを自動除外したい
	void RemoveEntry(WrestlerID wid){
		// Removes the wrestler from every first-round card, in either corner.
		for(int i=0; i<4; i++){
			FP_MatchData match = matchBookingData.matchList[i];;
			match.RemoveEntry(wid);
		}
	}
	
	//タイトルマッチの選手状態を成立させる
	public void SetupTitleMatch(int belt_id){
		// Sets card 0's title and label first, so -1 just clears the title. If a champion exists
		// and is not already a whole corner, each champion is removed from any slot they hold. The
		// team then goes into the first empty slot, or into slot 7 (card 3, Red) when all are
		// full, replacing that corner.
		FP_ProgressData data = FP_ProgressData.GetCurrent();
		
		matchBookingData.matchList[0].title_id = belt_id;
		FP_TournamentTable.inst.Set_TitleMatch_Name(belt_id);
		
		if(belt_id < 0) return;
		
		TitleMatch_Data titleMatchData = data.org_belt[belt_id].data;
		
		//誰も挑戦してないときは無関係に戻る
		if(titleMatchData.GetChampionNum() <= 0) return;
		
		int sel_idx = FindChanpionEntry(titleMatchData.wrestlerID);
		//挑戦者が含まれているグループの挑戦試合であれば、何もしない
		if(sel_idx >= 0){ return; }
		
		// Clear matched one.
		//既存のエントリを解除する処理
		for(int j=0; j<4; j++){
			WrestlerID champ_id = titleMatchData.wrestlerID[j];
			if(champ_id == WrestlerID.Invalid)continue;
			
			RemoveEntry(champ_id);
		}
		
		int emp = GetEmptyEntry();
		
		// match_card 7 is the nearest. if have not, set match_card 7.
		if( emp < 0 ){
			emp = 7;
		}

		int match_idx = emp / 2;
		CornerSide corner_idx = (CornerSide)(emp % 2);
		
		FP_MatchData match = matchBookingData.matchList[match_idx];
		for(int i=0; i<4; i++){
			var entry = match.corner[(int)corner_idx, i];
			entry.wrestlerID = titleMatchData.wrestlerID[i];
			entry.costumeIdx = titleMatchData.Costume[i];
			entry.reservedHP = 0xffff;	//有効なHP値ではないので初期化扱い
			
			// Filled members are computer controlled, and empty places are marked Invalid.
			if(entry.wrestlerID != WrestlerID.Invalid){
				entry.control = MenuPadKind.COM;
			} else {
				entry.control = MenuPadKind.Invalid;
			}
		}
	}
	
	/// <summary>
	/// Cost is venue cost plus advertising money plus card 0's referee price; the audience is the
	/// attendance adjusted by broadcaster and country, floored at 0. Example: a venue of 100, ads
	/// of 30 and a referee of 20 give 150. The init flag is passed on to SetSettingAttendance.
	/// </summary>
	void Calc_InfomationPoint( bool init ){
		FP_VenueParam param = FP_VenueDataMan.GetVenueParam( matchBookingData.venue, matchBookingData.venueScale );
		m_Need_MatchPoint = param.cost;
		m_Audience = param.capacity;
		
		
		ADVERTISE_DATA advertiseData = FP_AdvertiseDataMan.GetAdvertiseData(matchBookingData.venue,matchBookingData.advertise);
		m_Need_MatchPoint += advertiseData.money;
		
		FP_RefereeParam refereeParam = FP_RefereeData.GetRefereeParam(matchBookingData.matchList[0].matchSetting.RefereeID);
		m_Need_MatchPoint += refereeParam._price;
		
		FP_Country country = FP_VenueDataMan.GetCountry(matchBookingData.venue);
		FP_VenueParam param_Attendance = FP_VenueDataMan.GetVenueParam(matchBookingData.venue,matchBookingData.venueScale);
		int audience = matchBookingData.CalcAttendance(false,true);
		
		audience = BroadcasterData.Get_Audience(audience,country);
		if(audience < 0) audience = 0;
		
		FP_AttendanceInfo.inst.SetSettingAttendance(audience,param_Attendance.capacity,m_Need_MatchPoint,init);
	}
	
	//指定エントリー同士の選手を入れ替える場合
	public void SwapEntry( int index1, CornerSide side1, int index2, CornerSide side2 ){
		var match1 = matchBookingData.matchList[index1];
		var match2 = matchBookingData.matchList[index2];
		
		for(int i=0; i<4; i++){
			var data1 = match1.corner[(int)side1, i];
			var data2 = match2.corner[(int)side2, i];
			
			var temp = data1.Clone();
			data1.Set(data2);
			data2.Set(temp);
		}
	}
	
	//指定エントリーのリセット
	void Entry_Reset( int match_no,CornerSide side ){
		FP_ProgressData At_data = FP_ProgressData.current;
		
		FP_MatchData match = matchBookingData.matchList[ match_no ];
		
		//挑戦者を削除しようとしたらタイトルマッチの状態を解除する
		int belt_id = matchBookingData.matchList[0].title_id;
		if( belt_id >= 0 ){
			FP_BeltData At_belt = At_data.org_belt[belt_id];
			
			if(At_belt.data.IsOneOfCurrentChampion( match.corner[(int)side, 0].wrestlerID )){
				matchBookingData.matchList[0].title_id = -1;
				FP_TournamentTable.inst.Set_TitleMatch_Name(-1);
			}
		}
		
		match.ClearEntry( side );
		Generate_Tournament.inst.Update_EntryName(tagType);
	}

	/// <summary>
	/// Unlike Entry_Reset, this walks every card in the list and clears each card's title.
	/// </summary>
	void All_Entry_Reset(){
		for( int i=0; i<matchBookingData.matchList.Count; i++ ){
			FP_MatchData match = matchBookingData.matchList[i];
			match.title_id = -1;
			for( CornerSide side=CornerSide.Blue; side<=CornerSide.Red; side++ ){
				match.ClearEntry( side );
			}
		}
		
		//ボタン名を更新
		Generate_Tournament.inst.Update_EntryName(tagType);
	}
	
	//指定エントリーの選手同士を入れ替える
	void Update_SwapEntry(){
		// After a swap the table stays in SwapEntry mode so more swaps can follow. Only Cancelled
		// returns to the menu.
		switch( FP_TournamentTable.inst.GetResult_Swap(swapEntry) ){
		case FP_TournamentTable.Result.Cancelled:
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
			ActiveMenu();
			break;
		
		case FP_TournamentTable.Result.Decided:
			SwapEntry(swapEntry[0].cardIdx, swapEntry[0].corner, swapEntry[1].cardIdx, swapEntry[1].corner);
			Generate_Tournament.inst.Update_EntryName(tagType);
			
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.SwapEntry);
			
			break;
		}
	}
	
	//選手削除
	void Update_DeleteEntry(){
		int match_no;
		CornerSide side;
		
		// After a deletion the table stays in delete mode for further picks. Only Cancelled
		// returns to the menu.
		switch( FP_TournamentTable.inst.GetResult(out match_no,out side) ){
		case FP_TournamentTable.Result.Cancelled:
			ActiveMenu();
			break;
		
		case FP_TournamentTable.Result.Decided:
			Entry_Reset( match_no,side );
			
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.DeleteEntry);
			break;
		}
	}
	
	//トーナメント開始前にすこし安定度などに動きを起こしておきたい
	void Update_BeforeMatch_WrestlerTrust(int match_no){
		// For each wrestler in the card: +5 trust when the tournament has a title, and -3 for each
		// teammate whose affinity id is more than 100 away. A further -4 applies when the style
		// rank for the card's style is 2 or more, and a condition check runs last. Example:
		// affinity 250 with teammates at 120 and 300 loses 3 once.
		FP_ProgressData fpData = FP_ProgressData.GetCurrent();
		MatchBookingData mbData = fpData.myMatchBookingData;
		FP_MatchData match = fpData.myMatchBookingData.matchList[match_no];
		
		for(CornerSide side=0;side<=CornerSide.Red;side++){
			for(int i=0;i<4;i++){
				WrestlerID wID = match.corner[(int)side, i].wrestlerID;
				if(wID == WrestlerID.Invalid) continue;
				
				var wData = fpData.GetFPWrestlerData(wID);
				
				// タイトルマッチなら安定度をプラス
				if(mbData.matchList[0].title_id != -1){
					wData.AddTrust(5, false);
				}
				
				//-------------------------------------------------
				//タッグ内相性によって、安定度プラスマイナスしてみる
				//とりあえず、相性最悪がいると安定ダウン
				//-------------------------------------------------
				int my_affinity = wData.affinity_id;
				for(int j=0;j<4;j++){
					if(i==j) continue;
					WrestlerID at_wID = match.corner[(int)side, j].wrestlerID;
					
					if(at_wID == WrestlerID.Invalid) continue;
					
					FP_WrestlerData at_wData = fpData.GetFPWrestlerData(at_wID);
					int at_affinity = at_wData.affinity_id;
					
					if(at_affinity < my_affinity-100 || at_affinity > my_affinity+100){
						wData.AddTrust(-3, false);
					}
				}
				
				//-------------------------------------------------
				//トーナメントの試合スタイルに阻害がかかるので安定ダウン
				//-------------------------------------------------
				if(wData.GetStyleRank(match.matchSetting.matchStyle) >= 2) wData.AddTrust(-4, false);


				//-------------------------------------------------
				// コンディション処理
				//-------------------------------------------------
				wData.Check_WrestlerCondition();
			}
		}
	}
	
	/// <summary>
	/// Before any match is finished, popularity is adjusted once for the field. The card is chosen
	/// by the same cursor rule as the marker, and its settings go to GlobalWork; for a drawn card,
	/// MatchTime and RoundNum are set to 0.
	/// </summary>
	void StartMatch(bool skip = false){
		FP_ProgressData data = FP_ProgressData.GetCurrent();
		MatchBookingData mbData = data.myMatchBookingData;
		FP_Country country = FP_VenueDataMan.GetCountry(mbData.venue);
		
		//なんらかエントリー済みの記録がないかチェック
		if(data.myMatchBookingData.GetFinishedMatchNum() <= 0){
			//トーナメント参加選手数によって人気調整
			FP_ParamUtil.ChangePopularity_NoDefensiveMatch_Tournament(data.myMatchBookingData.matchList,country);
		}
		
		// Reads element 0, so the remaining list must not be empty here.
		int entry_idx = remainingMatchList_InCurrentStage[0].entryIdx[0];
		if(GetMatchCardIdx_InRemainingMatchList(FP_TournamentTable.inst.curPos) > 0){
			entry_idx = FP_TournamentTable.inst.curPos;
		}
		
		
		// The chosen card index is stored in the saved booking, where the match scene and the
		// result flow can read it.
		data.myMatchBookingData.currentMatchCardIdx = GetMatchCardIdx_InRemainingMatchList(entry_idx);
		
		Update_BeforeMatch_WrestlerTrust(data.myMatchBookingData.currentMatchCardIdx);
		
		
		//-----------------------------------------------------------
		// 無駄にぷるぷるするから
		// 現在のマッチカードと同じ条件に上書き
		//-----------------------------------------------------------
		OM_ConstMatchSetting.Set_MatchSetting_Rule(0);
		FP_MatchData match = data.myMatchBookingData.matchList[data.myMatchBookingData.currentMatchCardIdx];
		if(match.matchResult == FP_MatchResult.Draw){
			MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
			matchSetting.MatchTime = 0;
			matchSetting.RoundNum = 0;
		}
		OM_ConstMatchSetting.Set_MatchSetting_Wrestler(match);
		
		Menu_SoundManager.StopBGM();
		nextScene = NextScene.Match;
		
		// WaitFadeOut reads this to load the skip scene instead of the match scene.
		Org_GlobalParam.flg_SkipMatch_FP = skip;
		
		Fade.inst.FadeOut(10, 0);
		
		seq = Seq.WaitFadeOut;
	}
	
	/// <summary>
	/// Clones the saved booking and sets orgID to 0 and the attendance, adjusted by broadcaster and
	/// country. A further clone is appended to last month's list.
	/// </summary>
	void MakeMatchResult(){
		FP_ProgressData data = FP_ProgressData.GetCurrent();
		MatchBookingData mbd = data.myMatchBookingData.Clone();
		FP_Country country = FP_VenueDataMan.GetCountry(mbd.venue);
		//-----------------------------------------------------------
		// 結果レポート生成
		//-----------------------------------------------------------
		mbd.orgID = 0;
		//ファイトマネーは無視でいいや
		mbd.attendance = mbd.CalcAttendance(false,false);

		mbd.attendance = BroadcasterData.Get_Audience(mbd.attendance,country);
		
		data.matchBookingData_LastMonth.Add( mbd.Clone() );
	}
	
	/// <summary>
	/// With auto-progress on, once more than 5 seconds have passed in Menu or SelectEntry the next
	/// match starts. True then tells Update to skip the rest of that frame.
	/// </summary>
	bool CheckBye(){
		//オートプログレス中は一定時間で次の試合を自動開始
		if(Org_GlobalParam.flg_OM_AutoProgress){
			byeTimer += Time.deltaTime;
			if(byeTimer > 5.0f){
				StartMatch();
				return true;
			}
		}else{
			byeTimer = 0.0f;
		}
		
		return false;
	}

	//------------------------------------------------------------
	// Update / Process
	//------------------------------------------------------------
	void Process_BookMactchMenu( FP_MatchMenu.Result res ){
		bool sw = true;
		FP_ProgressData data = FP_ProgressData.GetCurrent();
		int language = (int)SaveData.GetLanguage();
		switch( res ){
		//メニュー項目を選択中
		case FP_MatchMenu.Result.Selecting:
			break;
		
		//メニュー：試合を終了する
		case FP_MatchMenu.Result.Finish:
			FP_MatchMenu.inst.SetIdling(true);
			
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
			// On any error an OK dialog is shown, and the menu returns once it closes. On OK the
			// booking is committed, and the venue, scale, ads, ticket and referee are stored in
			// the progress data as the next defaults, then the screen fades out.
			switch(CheckMatchSettings()){
			case MatchEntryError.NotConsistentEntry:
				Wakeup_DialogOk( FP_StringData.IllegalNumberOfEntrants[language] );	//参加選手不正（トーナメント設定では出場選手が何人と種目に不正がある）
				seq = Seq.OKDialog;
				break;
			case MatchEntryError.NotEnoughEntry:
				Wakeup_DialogOk( FP_StringData.NotEnoughParticipants[language] );	//参加選手不正（３人以下しかいない）
				seq = Seq.OKDialog;
				break;
			case MatchEntryError.InvalidTitleMatch:
				Wakeup_DialogOk( FP_StringData.IllegalTitleMatchSetting[language] );	//参加選手不正（タイトルマッチ設定に挑戦者不正）
				seq = Seq.OKDialog;
				break;
			default:
				ApplyMatchBookingData();
				data.venue = matchBookingData.venue;
				data.venueScale = matchBookingData.venueScale;
				data.advertise = matchBookingData.advertise;
				data.ticket = matchBookingData.ticket;
				data.RefereeID = matchBookingData.matchList[0].matchSetting.RefereeID;
			
				FP_MatchMenu.inst.SetIdling(true);
				FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
				
				//メインメニューに戻ったときの初期状態を変更しておく
				FP_MainMenu.initialMenuKind = FP_MainMenu.MainMenuKind.Main;
				
				//1月は直前のチュートリアルの時のメッセージがたくさんになるから
				if(data.date.year == 1 && data.date.month == 1){
					Org_GlobalParam.isShowMainMenuTutorialMessage = true;
				}
				
				Fade.inst.FadeOut(10, 0);
				seq = Seq.WaitFadeOut;
				
				break;
			}
			break;
			
		//メニュー：タイトルマッチ選択画面に移行
		case FP_MatchMenu.Result.SelectBelt:
			FP_MatchMenu.inst.SetIdling(true);
			
			OpenBeltSelect();
			seq = Seq.SetTitleMatch;
			
			Guide.inst.ChangeID(1);
			break;
			
		//メニュー：カードのエントリー登録を削除する
		case FP_MatchMenu.Result.DeleteEntry:
			FP_MatchMenu.inst.SetIdling(true);
			
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.DeleteEntry);
			seq = Seq.DeleteEntry;
			
			Guide.inst.ChangeID(1);
			break;
			
		//メニュー：カードを全て空にする
		case FP_MatchMenu.Result.Clear:
			FP_MatchMenu.inst.SetIdling(true);
			
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
			Wakeup_ConfirmDialog( FP_StringData.BookMatch_ConfirmDeleteAll[language] );
			seq = Seq.ConfirmDeleteAll;
			break;
			
		//メニュー：カードをランダムでエントリー登録
		case FP_MatchMenu.Result.RandomEntry:
			// Runs in the same frame and keeps the state at Menu.
			RandomEntry();
			break;
		
		//メニュー：エントリーを入れ替える
		case FP_MatchMenu.Result.Swap:
			FP_MatchMenu.inst.SetIdling(true);
			
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.SwapEntry);
			seq = Seq.Swap;
			
			Guide.inst.ChangeID(1);
			break;
			
		//メニュー：試合スタイルを変更する		…現在使われてない子
		case FP_MatchMenu.Result.Style:
		//メニュー：試合の規定を設定する
		case FP_MatchMenu.Result.RuleSetting:
			FP_MatchMenu.inst.SetIdling(true);
			
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
			Wakeup_BattleConfig();
			
			Guide.inst.ChangeID(1);
			break;
			
		//メニュー：メニュー項目を⇔で切り替えた
		case FP_MatchMenu.Result.ChangeFocus_Left:
		case FP_MatchMenu.Result.ChangeFocus_Right:
			FP_MatchMenu.inst.SetIdling(true);
			
			//シーケンスが書き換わるので先に実行すること
			seq = Seq.SelectEntry;
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.CardSelect);
			Generate_Tournament.inst.UpdateEntryPlate(FP_TournamentTable.inst.curPos);
			break;
			
		//メニュー：試合スケジュールを終了して、前のメニューへ戻る
		case FP_MatchMenu.Result.Exit:
			FP_MatchMenu.inst.SetIdling(true);
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
			
			// An existing bracket, or a finished Match tournament, leaves at once; otherwise a
			// confirm dialog comes first. Booking goes to the main menu, and Match goes to the top
			// menu, or to the result scene when all matches are done.
			if(_alreadyEnd){
				Fade.inst.FadeOut(10, 0);
				if(menuType == FP_MatchMenuType.Booking){
					nextScene = NextScene.MainMenu;
				}
				else{
					nextScene = NextScene.TopMenu;
				}
				seq = Seq.WaitFadeOut;
			}
			else if(menuType == FP_MatchMenuType.Booking){
				Wakeup_ConfirmDialog( FP_StringData.BookMatch_ConfirmExit[language] );
				seq = Seq.ConfirmExit;
			}
			else{
				if(isAllMatchFinished){
					nextScene = NextScene.CPU;
					Fade.inst.FadeOut(10, 0);
					seq = Seq.WaitFadeOut;
				}
				else{
					//まだ試合は残ってるので
					Wakeup_ConfirmDialog( FP_StringData.MainMenu_ConfirmExit[language] );
					seq = Seq.ConfirmExit;
				}
			}
			break;
			
		//メニュー：試合を開始する
		case FP_MatchMenu.Result.StartMatch:
			FP_MatchMenu.inst.SetIdling(true);
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
			
			StartMatch();
			break;
			
		//メニュー：試合をスキップする
		case FP_MatchMenu.Result.SkipMatch:
			FP_MatchMenu.inst.SetIdling(true);
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
			
			StartMatch(true);
			break;
		
		//メニュー：保存する
		case FP_MatchMenu.Result.Save:
			FP_MatchMenu.inst.SetIdling(true);
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
			
			OpenSaveWindow();
			seq = Seq.Save;
			break;
			
		//メニュー：終了
		case FP_MatchMenu.Result.Quit:
			FP_MatchMenu.inst.SetIdling(true);
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
			
			Wakeup_ConfirmDialog( FP_StringData.MainMenu_ConfirmExit[language] );
			seq = Seq.ConfirmExit;
			break;
			
		//メニュー：全試合終了
		case FP_MatchMenu.Result.AllMatchFinished:
			FP_MatchMenu.inst.SetIdling(true);
			FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
			
			nextScene = NextScene.CPU;
			Fade.inst.FadeOut(10, 0);

			seq = Seq.WaitFadeOut;
			break;
			
		//メニュー：試合オートプロセス
		case FP_MatchMenu.Result.Bye:
			// sw is true, so XOR toggles auto-progress. Turning it on shows a notice dialog;
			// turning it off leaves the menu active.
			Org_GlobalParam.flg_OM_AutoProgress ^= sw;
		
			FP_MatchMenu.inst.UpdateByeButton();
			
			if(Org_GlobalParam.flg_OM_AutoProgress){
				FP_MatchMenu.inst.SetIdling(true);
				
				Wakeup_DialogOk(StringData.LeagueTournament_AutoMatchEnabled_Steam[language]);
				seq = Seq.OKDialog;
			}
			break;
		}
	}
	
	void Process_TournamentTable( FP_TournamentTable.Result res, int match_idx, CornerSide side ){
		switch( res ){
		//カードを選択中
		case FP_TournamentTable.Result.Selecting:
			break;
			
		//エントリー削除
		case FP_TournamentTable.Result.DeleteEntry:
			Entry_Reset(match_idx,side);
			Generate_Tournament.inst.UpdateEntryPlate(FP_TournamentTable.inst.curPos);
			break;

		//エントリー変更
		case FP_TournamentTable.Result.ChangeFocus:
			Generate_Tournament.inst.UpdateEntryPlate(FP_TournamentTable.inst.curPos);
			ActiveMenu();
			break;
			
		//カード選択から戻る
		case FP_TournamentTable.Result.Cancelled:
			Generate_Tournament.inst.UpdateEntryPlate(FP_TournamentTable.inst.curPos);
			ActiveMenu();
			
			FP_MatchMenu.inst.SetCursorPos_Return();
			break;
		
		case FP_TournamentTable.Result.Decided:
			//トーナメント編成画面
			if(menuType == FP_MatchMenuType.Booking){
				//トーナメントまたはリーグ戦でなんらかの記録が残っていたら編集不可
				if(_alreadyEnd){
				}
				//レスラー選択に移る
				else{
					FP_MatchMenu.inst.SetIdling(true);
					FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
					
					StartWrestlerSelect( match_idx, side );
					seq = Seq.WrestlerSelect;
				}
			}
			//トーナメント試合進行中
			else{
				FP_MatchMenu.inst.SetIdling(true);
				FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.Idle);
				if(isAllMatchFinished){
					nextScene = NextScene.CPU;
					Fade.inst.FadeOut(10, 0);
					seq = Seq.WaitFadeOut;
				}
				else{
					// The same cursor rule as StartMatch picks the card, and its index is stored
					// so the menu can offer it.
					int entry_idx = remainingMatchList_InCurrentStage[0].entryIdx[0];	//次に消化される試合
					if(GetMatchCardIdx_InRemainingMatchList(FP_TournamentTable.inst.curPos) > 0){
						entry_idx = FP_TournamentTable.inst.curPos;
					}
					FP_ProgressData data = FP_ProgressData.GetCurrent();
					data.myMatchBookingData.currentMatchCardIdx = GetMatchCardIdx_InRemainingMatchList(entry_idx);
					
					FP_MatchData match = data.myMatchBookingData.matchList[data.myMatchBookingData.currentMatchCardIdx];
					bool sw = true;
					// sw stays true only when every member of both corners is COM or Invalid. Any
					// other controller clears it, and the flag is handed to SetCursorPos_Match.
					for(int i=0; i<2; i++){
						for(int j=0; j<4; j++){
							MenuPadKind controlKind = match.corner[i, j].control;
							//操作パッドが認識されているようならエントリなし
							//Invalidってのは試合参加しない意味、不正扱いにする
							if(controlKind != MenuPadKind.Invalid && controlKind != MenuPadKind.COM){
								sw = false;
								break;
							}
						}
						
						if(!sw){
							break;
						}
					}
					ActiveMenu();
					FP_MatchMenu.inst.SetCursorPos_Match( sw );
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Both widgets and the marker are updated each frame before the Seq switch reads their
	/// results.
	/// </summary>
	void Update () {
		if(menuType == FP_MatchMenuType.Booking){
			// The cost and attendance panel is recalculated every frame in Booking mode.
			Calc_InfomationPoint(false);
		}
		
		FP_MatchMenu.inst.UpdateMenu();
		FP_TournamentTable.inst.UpdateMenu();
		Update_NextMatchMark();
		
		switch( seq ){
		case Seq.TournamentSetting:
			UpdateTournamentSetting();
			break;
		
		//メニュー選択中（▼と表が切り替わってる部分）
		case Seq.Menu:
			//今月残っているトーナメントを消化
			if(menuType == FP_MatchMenuType.Match && CheckBye()){
				break;
			}
			
			FP_MatchMenu.Result res = FP_MatchMenu.inst.GetResult();
			//メニューの操作が決定された
			if( res != FP_MatchMenu.Result.Selecting ){
				Process_BookMactchMenu( res );
			}
			else{
				// While the menu's list box is open, table hover and clicks are ignored.
				if( FP_MatchMenu.inst.IsOpenListBox() ){}
				//メニュー部分にマウス置いた
				else if( FP_TournamentTable.inst.IsHitMouse() ){
					FP_MatchMenu.inst.SetIdling(true);
					FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.CardSelect);
					seq = Seq.SelectEntry;
				}
				//エントリー部分をクリックした
				else if( FP_TournamentTable.inst.IsPushMouseAtCard() ){
					FP_MatchMenu.inst.SetIdling(true);
					FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.CardSelect);
					FP_TournamentTable.inst.MouseControl();
					seq = Seq.SelectEntry;
				}
			}
			break;
		
		//トーナメントエントリー選択中
		case Seq.SelectEntry:
			//今月残っているトーナメントを消化
			if(menuType == FP_MatchMenuType.Match && CheckBye()){
				break;
			}
			
			FP_TournamentTable.Result tableRes;
			// Stores the slot on every poll, so selectedEntry and selectedSide keep the last value
			// even after this state ends.
			tableRes = FP_TournamentTable.inst.GetResult(out selectedEntry,out selectedSide);
			//カードが決定された
			if( tableRes != FP_TournamentTable.Result.Selecting ){
				Process_TournamentTable( tableRes, selectedEntry, selectedSide );
			}
			else{
				//「最初に戻る」とか
				if( FP_MatchMenu.inst.IsHitMouse() ){
					ActiveMenu();
				}
				//メニュー部分を押し込んだ
				else if( FP_MatchMenu.inst.IsPushMouseAtMenu() ){
					ActiveMenu();
					FP_MatchMenu.inst.MouseControl();
				}
			}
			break;

		//ついでだから置き換えもできるようにするよ？
		case Seq.Swap:
			Update_SwapEntry();
			break;
		
		//どこか１つ決定したいときな
		case Seq.DeleteEntry:
			Update_DeleteEntry();
			break;
		
		case Seq.SetTitleMatch:
			if(Update_BeltSelect() == false){
				ActiveMenu();
			}
			break;
			
		case Seq.RuleSetting:
			if(Update_BattleConfig() == false){
				ActiveMenu();
			}
			break;
			
		case Seq.WrestlerSelect:
			if(Update_WrestlerSelect() == false){
				FP_TournamentTable.inst.SetMode(FP_TournamentTable.Mode.CardSelect);
				seq = Seq.SelectEntry;
			}
			break;
		
		case Seq.OKDialog:
			if( Check_DialogOk() == false ){
				ActiveMenu();
			}
			break;
		
		case Seq.ConfirmDeleteAll:
		{
			Dialog_Select.Result dlgRes = Update_ConfirmDialog();
			if( dlgRes == Dialog_Select.Result.No ){
				ActiveMenu();
			}
			else if( dlgRes == Dialog_Select.Result.Yes ){
				
				// Clears every card and title. The refresh below repeats the one inside
				// All_Entry_Reset.
				All_Entry_Reset();
				
				Generate_Tournament.inst.Update_EntryName(tagType);
				
				ActiveMenu();
			}
		}
		break;
		
		//タイトルマッチ登録キャンセルして終了ね
		case Seq.ConfirmExit:
		{
			Dialog_Select.Result dlgRes = Update_ConfirmDialog();
			if( dlgRes == Dialog_Select.Result.No ){
				ActiveMenu();
			}else if( dlgRes == Dialog_Select.Result.Yes ){
				Fade.inst.FadeOut(10, 0);
				if(menuType == FP_MatchMenuType.Booking){
					nextScene = NextScene.MainMenu;
				}
				else{
					nextScene = NextScene.TopMenu;
				}
				seq = Seq.WaitFadeOut;
			}
		}
		break;
		
		//トーナメント設定キャンセルしたら、全部消して最初からにはするね
		case Seq.ConfirmReset:
		{
			// No reopens the setting dialog so another size can be picked. Yes clears the bracket
			// and keeps the new size.
			Dialog_Select.Result dlgRes = Update_ConfirmDialog();
			if( dlgRes == Dialog_Select.Result.No ){
				OpenTournamentSetting();
			}else if( dlgRes == Dialog_Select.Result.Yes ){
				All_Entry_Reset();
				
				Generate_Tournament.inst.Update_EntryName(tagType);
				
				ActiveMenu();
			}
		}
		break;

		
		// Nothing is polled here. The save window callbacks from InitSaveWindow move the state on
		// to Saving or back to Menu.
		case Seq.Save:
			break;
		
		case Seq.Saving:
			// Waits for the write to finish before returning to the menu.
			if(!FP_ProgressData.isSaving){
				CloseDialog_OK();
				ActiveMenu();
			}
			break;
		
		//次のシーンの指定内容に応じて、現在の画面をフェードアウトさせる
		case Seq.WaitFadeOut:
			// Runs once the fade completes. seq becomes End right after, so the scene load starts
			// only once.
			if( Fade.inst.IsFadeFinish() ){
				switch( nextScene ){
				case NextScene.MainMenu:
					GlobalParam.TitleMatch_BeltData = null;
					StartCoroutine( LoadNextScene("Scene_FP_MainMenu") );
					break;

				case NextScene.Match:
					string nextSceneName = "Match";
					// A skipped bout loads Scene_FP_MatchCP in place of the Match scene.
					if(Org_GlobalParam.flg_SkipMatch_FP){
						nextSceneName = "Scene_FP_MatchCP";
					}
					// The battle scene call runs once loading reaches 0.9 and before the new scene
					// activates.
					StartCoroutine( LoadNextScene(nextSceneName,delegate(){
						GlobalParam.Call_BattleSceneAsync(nextSceneName);
					}) );
					break;

				case NextScene.TopMenu:
					GlobalParam.TitleMatch_BeltData = null;
					StartCoroutine( LoadNextScene("Scene_FP_TopMenu") );
					break;

				case NextScene.CPU:
					// The report is built before the result scene starts loading.
					MakeMatchResult();
					StartCoroutine( LoadNextScene("Scene_FP_Match_Result") );
					break;

				}
				
				seq = Seq.End;
			}
			break;
			
		//このシーンはもう終了なので遷移さえしてたら別に仕事しませんよ
		case Seq.End:
			break;
			
		}
	}
	
}
