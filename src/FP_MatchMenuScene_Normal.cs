/*
 * Runs the scene where the player either books a card of ten matches (Booking) or plays through a
 * card that is already booked (Match), chosen by menuType. Awake picks the booking data: Booking
 * works on a clone of the progress data's booking, while Match uses the progress data's booking
 * without cloning it. Start loads the dialog prefabs asynchronously and waits for the FP_MatchMenu
 * and FP_MatchBookEntryList_Normal singletons before it enables Update. Update is a state machine
 * on seq. The menu and the card list report results that open dialogs, and each dialog's update
 * method hands control back through ActiveMenu. Scene changes happen only in the WaitFadeOut
 * state, which loads the scene picked in nextScene.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using uCPf;

public class FP_MatchMenuScene_Normal : MonoBehaviour {
	/// <summary>
	/// Points at the most recently woken instance; Awake sets it.
	/// </summary>
	public static FP_MatchMenuScene_Normal	inst;

	[SerializeField]
	private FP_MatchMenuType	menuType;
	[SerializeField]
	private Guide				_guide;

	/// <summary>
	/// States of Update's switch. Every dialog-driven state returns to Menu through ActiveMenu, and
	/// every scene change goes through WaitFadeOut and then End.
	/// </summary>
	enum Seq{
		Menu,
		SelectEntry,
		Swap,
		DeleteEntry,
		StyleSelect,
		SetTitleMatch,
		RuleSetting,
		WrestlerSelect,
		OKDialog,
		ConfirmDeleteAll,
		ConfirmExit,
		Event,
		TagMatchSelect,
		Save,
		Saving,
		WaitFadeOut,
		End,
	}
	enum NextScene{
		MainMenu,
		Match,
		TopMenu,
		CPU,
	}
	/// <summary>
	/// Result of one poll of the belt dialog. CangedSettings is returned when SetupTitleMatch
	/// returns true, and it makes the title setup show the change-settings OK dialog instead of
	/// going straight back to the menu.
	/// </summary>
	enum BeltSelectResult{
		Selecting,
		Selected,
		CangedSettings,
	}
	public enum ConfirmResult{
		Selecting,
		OK,
		Cancel,
	}
	/// <summary>
	/// Codes from CheckMatchSettings, which tests them in this order and returns the first that
	/// fails. OK is returned only when every check passes.
	/// </summary>
	public enum MatchEntryError {
		OK,
		NoMatch,
		NotConsistentEntry,
		InvalidTitleMatch,
		NoTitleMatch_CrossPromotion,
	}

    /// <summary>
    /// Two-slot buffer that GetResult_Swap fills with the two chosen card/corner pairs. Slot 0 and
    /// slot 1 become the two sides of Swap_Wrestler_Normal.
    /// </summary>
    FP_MatchBookEntryList_Normal.SwapEntry[] swapEntry = new FP_MatchBookEntryList_Normal.SwapEntry[2];

    /// <summary>
    /// Cached once in Awake and used as the index into the localized string tables for dialog
    /// texts.
    /// </summary>
    int			language;
	Seq			seq;
	MatchType	matchType;
	NextScene	nextScene;
	/// <summary>
	/// Set only in Match mode, from the booking in the progress data. It makes the next-match mark
	/// hide and makes Exit or a decided card go to the CPU result scene.
	/// </summary>
	bool		isAllMatchFinished;

	GameObject	prefab_BeltSelect;
	GameObject	prefab_OKDialog;
	GameObject	prefab_BattleConfig;
	GameObject	prefab_Dialog_WrestlerSelect;
	GameObject	prefab_ConfirmDialog;
	GameObject	prefab_SaveDataInfoWindow;
	GameObject	prefab_SaveDataWindow;
	GameObject	prefab_NextMatch;

	/// <summary>
	/// The card list being edited or played. In Booking it is a clone, so edits reach the progress
	/// data only through ApplyMatchBookingData when Finish passes validation. In Match it is the
	/// progress data's own booking object, taken without Clone.
	/// </summary>
	public MatchBookingData	matchBookingData;

	GameObject	prefab_Dialog_TagStyleSelect;
	public GameObject prefab_EventDialog;

	/// <summary>
	/// Cost of the show: venue cost plus advertising money plus the price of card 0's referee.
	/// Booking mode recomputes it every frame in Calc_InfomationPoint.
	/// </summary>
	int			m_Need_MatchPoint;
	int			m_Audience;
	GameObject	Obj_Infomation_Cost;
	GameObject	Obj_Infomation_Persons;

	/// <summary>
	/// Sub-state of title match setup: 0 while the player picks a card, 1 while the belt dialog for
	/// that card is open.
	/// </summary>
	int			TitleSelect_Rect_Seq;
	/// <summary>
	/// Card index whose belt is being chosen. Update_BeltSelect passes it to SetupTitleMatch after
	/// the dialog closes.
	/// </summary>
	int			selectedTitleMatchCardIdx;

	Dialog_OK	script_DialogOK;

	/// <summary>
	/// Sub-state of wrestler selection: 0 waits for the dialog to close, 1 waits a short delay
	/// before the final card refresh.
	/// </summary>
	int				Wres_Select_Seq;
	float			Wres_delay;
	/// <summary>
	/// Card index and corner of the current selection. In SelectEntry they are rewritten every
	/// frame by GetResult, and the wrestler and tag-style dialogs read them later.
	/// </summary>
	int				selectedEntry;
	CornerSide		selectedSide;
	Dialog_Select	dialog_Confirm;

	/// <summary>
	/// Seconds spent waiting with auto progress on. CheckBye starts the match once it passes five
	/// seconds.
	/// </summary>
	float			byeTimer;

	/// <summary>
	/// Belt indexes offered by the last belt dialog. Dialog entry 0 means no title, so dialog entry
	/// n maps to beltList[n-1].
	/// </summary>
	List<int>		beltList;

	Dialog_TagTypeSelect _dlg_tagSelect;
	/// <summary>
	/// True in Booking when an existing Normal booking of this match type has every card with both
	/// first slots filled or both empty. While true, Decided on a card does nothing and Exit leaves
	/// without a confirmation.
	/// </summary>
	bool _alreadyEnd;

	/// <summary>
	/// Static, so it keeps its value across later loads of this scene and the first-match tutorial
	/// is shown only once.
	/// </summary>
	public static bool	isShowedTutorialFirstMatchMessage;

//==============================================================

    void Awake () {
		// inst is assigned before anything else so that code running later can already reach this
		// instance.
		inst	= this;

		FP_ProgressData pd	= FP_ProgressData.GetCurrent();

		language= (int)SaveData.GetLanguage();

		seq		= Seq.Menu;

		matchType	= Org_GlobalParam.matchType;

		// Booking rebuilds the working copy and shows guide 314. Match takes the progress data's
		// booking and turns auto progress off when every match on it is already finished.
		if ( menuType == FP_MatchMenuType.Booking ) {
			GetMatchBookingData();
			Guide.inst.ChangeID( 314 );
		} else {
			matchBookingData	= pd.myMatchBookingData;
			isAllMatchFinished	= pd.myMatchBookingData.IsAllMatchesFinished();
			if ( isAllMatchFinished ) {
				Org_GlobalParam.flg_OM_AutoProgress = false;
			}
		}

		// The card list is built from the chosen booking here. Start then waits on its
		// isInitialized flag before going on.
		FP_MatchBookEntryList_Normal.inst.Init( matchBookingData );
		if ( menuType == FP_MatchMenuType.Booking ) {
			// The first cost calculation passes true for init. Update recomputes it every frame
			// with false.
			Calc_InfomationPoint( true );
		}

		//	プレイヤーの試合がすべて終わったのか[CPU試合フラグ]を初期化する
		Org_GlobalParam.flg_SkipMatch_FP	= false;
    }

	IEnumerator Start () {
		FP_ProgressData pd	= FP_ProgressData.GetCurrent();

		// Disabling the component keeps Update from running until the prefabs have loaded and the
		// menus are ready, which is when the last line of Start enables it again.
		enabled	= false;

		String[]			resourceList= {
			"Interface/Prefab/Dialog_Ok",
			"Interface/Prefab/Dialog_Select",
			"Interface/Prefab/prefab_BeltList",
			"Interface/Prefab/Dialog_BattleSetting",
			"Interface/Prefab/Dialog_WrestlerSelect_Multi",
			"Interface/OrganizationManagement/prefab/OrgInfo",
			"Interface/FPM_save/prefab/FPM_save",
			"Interface/OrganizationManagement/prefab/NextMatchMark",
			"Interface/Prefab/Dialog_TagTypeSelect",
			"Interface/OrganizationManagement/prefab/Dialog_Event",
		};
		// All ten loads are requested together and then awaited in array order. The index of each
		// entry must match the field it is assigned to below.
		ResourceRequest[]	req	= new ResourceRequest[ resourceList.Length ];
		for ( int i=0; i<resourceList.Length; i++ ) {
			req[i]	= Resources.LoadAsync<GameObject>( resourceList[i] );
		}

		// yield return 0 waits one frame per poll, so each prefab is taken as soon as its request
		// finishes.
		while ( !req[0].isDone ) {	yield return 0;	}
		prefab_OKDialog					= (GameObject)req[0].asset;
		while ( !req[1].isDone ) {	yield return 0;	}
		prefab_ConfirmDialog			= (GameObject)req[1].asset;
		while ( !req[2].isDone ) {	yield return 0;	}
		prefab_BeltSelect				= (GameObject)req[2].asset;
		while ( !req[3].isDone ) {	yield return 0;	}
		prefab_BattleConfig				= (GameObject)req[3].asset;
		while ( !req[4].isDone ) {	yield return 0;	}
		prefab_Dialog_WrestlerSelect	= (GameObject)req[4].asset;
		while ( !req[5].isDone ) {	yield return 0;	}
		prefab_SaveDataInfoWindow		= (GameObject)req[5].asset;
		while ( !req[6].isDone ) {	yield return 0;	}
		prefab_SaveDataWindow			= (GameObject)req[6].asset;
		while ( !req[7].isDone ) {	yield return 0;	}
		prefab_NextMatch				= (GameObject)req[7].asset;
		while ( !req[8].isDone ) {	yield return 0;	}
		prefab_Dialog_TagStyleSelect	= (GameObject)req[8].asset;
		while (!req[9].isDone) { yield return 0; }
		prefab_EventDialog = (GameObject)req[9].asset;

		// Needs the save window and save info prefabs, indexes 6 and 5, which are already loaded
		// at this point.
		InitSaveWindow();

		while ( !FP_MatchMenu.inst.isInitialized ) {
			yield return 0;
		}

		while ( !FP_MatchBookEntryList_Normal.inst.isInitialized ) {
			yield return 0;
		}

		// Passes the flag computed in GetMatchBookingData to both UI singletons, and only after
		// both are initialised.
		FP_MatchMenu.inst.SetAlreadyEnd( _alreadyEnd );
		FP_MatchBookEntryList_Normal.inst.SetAlreadyEnd( _alreadyEnd );

		FP_MatchMenu.inst.SetMatchBookingData( matchBookingData );
		// Puts seq in Menu and sets the guide. The tutorial block below can still override seq to
		// Event.
		ActiveMenu();



		//---------------------------
		// BGM変更
		Menu_SoundManager.StopBGM();
		Menu_SoundManager.Change_BGM_Progress( MenuBGM.MAIN_MENU2 );
		Menu_SoundManager.Play_BGM( Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS , Menu_SoundManager.PLAY_TYPE.LOOP );





		// In Match mode the current card index is recomputed first, because the attendance average
		// and the next-match mark both read it.
		if ( menuType == FP_MatchMenuType.Match ) {
			ProceedToNextMatch();
			UpdateAttendance();
			Instantiate( prefab_NextMatch );
			Update_NextMatchMark();
			// The match booking's own match type drives the buttons in Match mode, and the global
			// match type drives them in Booking.
			FP_MatchBookEntryList_Normal.inst.Update_Button( matchBookingData.matchType );
		} else {
			FP_MatchBookEntryList_Normal.inst.Update_Button( Org_GlobalParam.matchType );
		}

		Fade.inst.FadeIn(10,0);

		//  チュートリアルメッセージの表示
		if (pd.date.year == 1 && pd.date.month == 1 && pd.myMatchBookingData.matchKind == FP_MatchKind.Unknown && !isShowedTutorialFirstMatchMessage ) {
			if (Dialog_Event.inst == null) {
				Instantiate(prefab_EventDialog);
			}
			seq = Seq.Event;
			Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.TUTORIAL_FIRST_MATCH, string.Empty, string.Empty), Dialog_Event.SE.NORMAL, FP_EventBG.None, false);

			isShowedTutorialFirstMatchMessage		= true;

			FP_MatchMenu.inst.SetIdling(true);
		}

		enabled	= true;
	}
	/// <summary>
	/// Loads the scene but holds activation. Unity stops progress at 0.9 while activation is held,
	/// so the loop waits for loading to finish, runs onLoad, and only then lets the scene switch.
	/// </summary>
	IEnumerator LoadNextScene( String next_scene, Action onLoad=null ){
		AsyncOperation	async	= SceneManager.LoadSceneAsync( next_scene );
		async.allowSceneActivation	= false;
		while ( async.progress < 0.9f ) {
			yield return 0;
		}

		if ( onLoad != null ) {
			onLoad();
		}

		async.allowSceneActivation	= true;
	}

//==============================================================

	void GetMatchBookingData(){
		FP_ProgressData pd	= FP_ProgressData.GetCurrent();

		// Works on a clone, so leaving the booking without passing validation leaves the progress
		// data untouched.
		matchBookingData	= pd.myMatchBookingData.Clone();
		// The stored booking is reset to defaults when it is not a Normal booking or is a Normal
		// booking of a different match type. Either way, a non-zero ticket in the progress data
		// copies its referee, venue, scale, ticket and advertising into the new booking; otherwise
		// every card gets MrJudgement.
		if ( matchBookingData.matchKind != FP_MatchKind.Normal || ( matchBookingData.matchKind == FP_MatchKind.Normal && matchBookingData.matchType != matchType ) ) {
			matchBookingData.SetDefault( FP_MatchKind.Normal, matchType );

			if ( pd.ticket != 0 ) {
				for ( int i=0; i<matchBookingData.matchList.Count; i++ ) {
					matchBookingData.matchList[i].matchSetting.RefereeID	= pd.RefereeID;
				}
				matchBookingData.venue	= pd.venue;
				matchBookingData.venueScale	= pd.venueScale;
				matchBookingData.ticket	= pd.ticket;
				matchBookingData.advertise	= pd.advertise;
			} else {
				for ( int i=0; i<matchBookingData.matchList.Count; i++ ) {
					matchBookingData.matchList[i].matchSetting.RefereeID	= RefereeID.MrJudgement;
				}
			}
		} else {
			// Starts true and turns false at the first card whose two first slots disagree.
			// Example: a card with a blue first wrestler and an empty red one makes it false and
			// stops the loop.
			_alreadyEnd = true;
			FP_OrgData	player_org = pd.Get_playerOrganization();
			for ( int i=0; i<matchBookingData.matchList.Count; i++ ) {
				if ( matchBookingData.matchList[i].corner[ 0,0 ].wrestlerID == WrestlerID.Invalid && matchBookingData.matchList[i].corner[ 1, 0 ].wrestlerID != WrestlerID.Invalid ) {
					_alreadyEnd = false;
					break;
				}
				if ( matchBookingData.matchList[i].corner[ 0,0 ].wrestlerID != WrestlerID.Invalid && matchBookingData.matchList[i].corner[ 1, 0 ].wrestlerID == WrestlerID.Invalid ) {
					_alreadyEnd = false;
					break;
				}
			}
			// Venue and referee settings from the progress data are applied only to a booking that
			// is still open, and an already ended booking keeps its own.
			if (!_alreadyEnd)
			{
				if (pd.ticket != 0)
				{
					for (int i = 0; i < matchBookingData.matchList.Count; i++)
					{
						matchBookingData.matchList[i].matchSetting.RefereeID = pd.RefereeID;
					}
					matchBookingData.venue = pd.venue;
					matchBookingData.venueScale = pd.venueScale;
					matchBookingData.ticket = pd.ticket;
					matchBookingData.advertise = pd.advertise;
				}
				else
				{
					for (int i = 0; i < matchBookingData.matchList.Count; i++)
					{
						matchBookingData.matchList[i].matchSetting.RefereeID = RefereeID.MrJudgement;
					}
				}
			}
			// Pads the card list to ten, because the rest of this class indexes cards 0 to 9
			// directly. Each new card gets default Normal settings with the player organization's
			// ring and default referee.
			if ( matchBookingData.matchList.Count < 10) {

				for ( int i=matchBookingData.matchList.Count; i<10; i++ ) {
					FP_MatchData	m_data	= new FP_MatchData();
					m_data.matchSetting		= FP_MatchSettingInitializer.InitCustomMatchSettings( FP_MatchKind.Normal, matchType );
					m_data.matchSetting.ringID			= player_org.ring_id;
					m_data.matchSetting.RefereeID		= player_org.defaultRefereeID;
					matchBookingData.matchList.Add( m_data );
				}
			}
		}

		if ( pd.IsCrossPromotion() ) {
			List< int >		validTitleList	= new List<int>();
			for ( int i=0; i<pd.org_belt.Count; i++ ) {
				FP_BeltData	data	= pd.org_belt[i];
				if ( data.IsTitleMatchAvalilable( pd.crossPromotionOpponentOrg ) ) {
					if ( data.data.playerNum != 0 ) {
						continue;
					}
					validTitleList.Add( i );
				}
			}
		}
	}

	/// <summary>
	/// Saves each card's settings as the default for this match type, then copies the whole working
	/// booking into the progress data. It reads cards 0 to 9, so the list must hold at least ten.
	/// </summary>
	void ApplyMatchBookingData(){
		FP_ProgressData pd	= FP_ProgressData.GetCurrent();

		for ( int i=0; i<10; i++ ) {
			pd.defeultMatchSetting_Normal[ (int)matchType, i ].Set( matchBookingData.matchList[ i ].matchSetting );
		}

		pd.myMatchBookingData.Set( matchBookingData );
	}

	//	クロスプロモーション時のタイトルマッチ提案チェック
	bool IsTitleMatchOfPlayersBelt_CrossPromotion(){
		// Returns true when one of the first five cards is a title match for a belt with
		// originalOrgID 0 and its red first wrestler does not belong to promoter 0. Outside
		// cross-promotion it is always false.
		FP_ProgressData pd	= FP_ProgressData.current;

		if ( !pd.IsCrossPromotion() ) {
			return	false;
		}

		for ( int mIdx=0; mIdx<5; mIdx++ ) {	//	前半5試合内のタイトルマッチが対象
			FP_MatchData	mdata	= matchBookingData.matchList[ mIdx ];
			if ( mdata.title_id < 0 ) {
				continue;
			}
			FP_BeltData	beltData	= pd.org_belt[ mdata.title_id ];
			if ( beltData.originalOrgID != 0 ) {	//	公式タイトルである
				continue;
			}
			WrestlerID	entryWID	= mdata.corner[ 1, 0 ].wrestlerID;
			if ( !FP_ParamUtil.IsWrestlerBelongingToPromoter( entryWID, 0 ) ) {
				return	true;
			}
		}

		return	false;
	}
	/// <summary>
	/// In cross-promotion a card list passes the last check when
	/// IsTitleMatchOfPlayersBelt_CrossPromotion is true or the booking has at least one single
	/// title match for organization 0. Example: a card whose blue side has two wrestlers and red
	/// has none stops validation at NotConsistentEntry, before any title check runs.
	/// </summary>
	MatchEntryError CheckMatchSettings() {
		FP_ProgressData	pd	= FP_ProgressData.current;
		if ( !matchBookingData.IsPossibleToHoldMatch() ) {
			return MatchEntryError.NoMatch;
		}

		//	片側だけエントリーしているダメです
		for ( int i=0; i<10; i++ ) {
			FP_MatchData	data	= matchBookingData.matchList[ i ];
			int			num_a	= data.GetWrestlerNum( CornerSide.Blue );
			int			num_b	= data.GetWrestlerNum( CornerSide.Red );

			if ( ( num_a > 0 && num_b == 0 ) || ( num_a == 0 && num_b > 0 ) ) {
				return MatchEntryError.NotConsistentEntry;
			}
		}

		//	ベルトの人数と設定の整合性チェック
		for ( int i=0; i<10; i++ ) {
			FP_MatchData	data	= matchBookingData.matchList[i];
			if ( !data.IsValidTitleMatch( data.title_id ) ) {
				return	MatchEntryError.InvalidTitleMatch;
			}
		}
		//	クロスプロモーション時　タイトルマッチあるいはエントリーチェック.
		if ( pd.IsCrossPromotion() ) {
			//	全試合中　プレイヤー所属団体のベルトへの挑戦希望チェック
			if ( !IsTitleMatchOfPlayersBelt_CrossPromotion() ) {
				//	試合カード内にタイトルマッチがあるかチェック
				int		titleMatchNum		= matchBookingData.GetSingleTitleMatchNum_NormalMatch( 0 );
				if ( titleMatchNum <= 0 ) {
					return MatchEntryError.NoTitleMatch_CrossPromotion;
				}
			}
		}

		return	MatchEntryError.OK;
	}
	void ProceedToNextMatch() {
		// Finds the first card that has no result yet and has both first slots filled. When no
		// card qualifies, the index ends equal to the card count, for example 10.
		matchBookingData.currentMatchCardIdx	= 0;
		foreach ( FP_MatchData d in matchBookingData.matchList ) {
			if ( ( d.matchResult == FP_MatchResult.Unknown )
				&& ( d.corner[ 0, 0 ].wrestlerID != WrestlerID.Invalid )
				&& ( d.corner[ 1, 0 ].wrestlerID != WrestlerID.Invalid ) )
			{
				break;
			}
			matchBookingData.currentMatchCardIdx++;
		}
	}
	/// <summary>
	/// Runs only right before the CPU result scene loads. It sets the organization to 0, computes
	/// attendance, converts it through the broadcaster for the venue's country, and appends a clone
	/// to last month's results.
	/// </summary>
	void MakeMatchResult(){
		FP_ProgressData	pd	= FP_ProgressData.GetCurrent();

		FP_Country	country	= FP_VenueDataMan.GetCountry( matchBookingData.venue );
		matchBookingData.orgID	= 0;
		matchBookingData.attendance	= matchBookingData.CalcAttendance( false, false );
		matchBookingData.attendance	= BroadcasterData.Get_Audience( matchBookingData.attendance, country );
		pd.matchBookingData_LastMonth.Add( matchBookingData.Clone() );
	}

//==============================================================

	public void ActiveMenu(){
		// Common return point for every dialog. It puts the card list into Idle, wakes the menu
		// with skipInput set, puts the cursor back on the active item, and picks the guide ID by
		// mode and _alreadyEnd.
		seq		= Seq.Menu;

		FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.Idle, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );

		FP_MatchMenu.inst.SetIdling( false );
		FP_MatchMenu.inst.skipInput = true;
		FP_MatchMenu.inst.SetCursorPos( FP_MatchMenu.inst.Active_Cursor );

		if ( menuType == FP_MatchMenuType.Booking ) {
			if ( _alreadyEnd ) {
				Guide.inst.ChangeID( 1 );
			} else {
				Guide.inst.ChangeID( 314 );
			}
		} else {
			Guide.inst.ChangeID( 1 );
		}
	}

	/// <summary>
	/// Cost example: venue cost 100, advertising 50 and referee price 30 give 180. Only card 0's
	/// referee is priced. The attendance goes through the broadcaster conversion for the venue's
	/// country and is clamped to zero before it is shown against the venue capacity.
	/// </summary>
	void Calc_InfomationPoint( bool init ){

		FP_VenueParam venue_data	= FP_VenueDataMan.GetVenueParam(matchBookingData.venue , matchBookingData.venueScale );
		m_Need_MatchPoint	= venue_data.cost;
		m_Audience	= venue_data.capacity;

		ADVERTISE_DATA ad_data	= FP_AdvertiseDataMan.GetAdvertiseData( matchBookingData.venue, matchBookingData.advertise );
		m_Need_MatchPoint	+= ad_data.money;

		FP_RefereeParam		refParam		= FP_RefereeData.GetRefereeParam( matchBookingData.matchList[ 0 ].matchSetting.RefereeID );
		m_Need_MatchPoint	+= refParam._price; 

		FP_Country		country		= FP_VenueDataMan.GetCountry( matchBookingData.venue );
		FP_VenueParam	venueParam	= FP_VenueDataMan.GetVenueParam( matchBookingData.venue, matchBookingData.venueScale );

		//	コストの機能用の試合内容
		int	attendance  = matchBookingData.CalcAttendance( false, true );
// 実際にかかるお客さん入場者数
		attendance  = BroadcasterData.Get_Audience( attendance, country );

		if ( attendance < 0 ) {
			attendance	= 0;
		}

		FP_AttendanceInfo.inst.SetSettingAttendance( attendance, venueParam.capacity, m_Need_MatchPoint, init	);
	}

	/// <summary>
	/// Reads the progress data's booking, not the field, and averages matchEvaluation over the
	/// cards before the current one with integer division. Example: evaluations 70, 80 and 85 with
	/// current index 3 give 235 / 3 = 78. It stays 0 before the first match.
	/// </summary>
	public void UpdateAttendance(){
		FP_ProgressData	pd	= FP_ProgressData.GetCurrent();

		MatchBookingData	bkData		= pd.myMatchBookingData;
		FP_Country		country		= FP_VenueDataMan.GetCountry( bkData.venue );
		FP_VenueParam	venueParam	= FP_VenueDataMan.GetVenueParam( bkData.venue, bkData.venueScale );
		int		attendance	= pd.myMatchBookingData.CalcAttendance( false, false );
		attendance			= BroadcasterData.Get_Audience( attendance, country );

		int	evaluation			= 0;
		int	currentMatchCardIdx	= pd.myMatchBookingData.currentMatchCardIdx;
		if ( currentMatchCardIdx > 0 ) {
			int totalEvaluation	= 0;
			for ( int i=0; i<currentMatchCardIdx; i++ ) {
				FP_MatchData matchData	= pd.myMatchBookingData.matchList[ i ];
				totalEvaluation	+= matchData.matchEvaluation;
			}
			evaluation	= totalEvaluation / currentMatchCardIdx;
		}
		FP_AttendanceInfo.inst.SetAttendance( attendance, venueParam.capacity, evaluation );
	}

	public void Update_NextMatchMark(){
		// When every match is finished the mark is hidden and the current index is not used.
		if ( isAllMatchFinished ) {
			FP_NextMatchMark.inst.Show( false );
			return;
		}

		int		currentMatchIdx	= matchBookingData.currentMatchCardIdx;
		Vector2	offset	= new Vector2( -20f, 225f );
		// Title match cards move the mark's x offset from -20 to 350, and the y offset stays 225.
		if ( matchBookingData.matchList[ currentMatchIdx ].title_id >= 0 ) {
			offset.x	= 350f;
		}
		FP_NextMatchMark.inst.SetMark( FP_MatchBookEntryList_Normal.inst.obj_Card[ currentMatchIdx ].gameObject, offset );
		FP_NextMatchMark.inst.Show( true );
	}

	public void Swap_Wrestler_Normal( int match_no1, CornerSide side1, int match_no2, CornerSide side2 ) {
		FP_MatchData	data1	= matchBookingData.matchList[ match_no1 ];
		FP_MatchData	data2	= matchBookingData.matchList[ match_no2 ];

		//	可視化用タイプ入れ替え
		TagType tagType_A = FP_MatchBookEntryList_Normal.inst.obj_Card[ match_no1 ]._tagType;
		TagType tagType_B = FP_MatchBookEntryList_Normal.inst.obj_Card[ match_no2 ]._tagType;
		if ( tagType_B != TagType.Unknown ) {
			if ( tagType_A < tagType_B ) {
				FP_MatchBookEntryList_Normal.inst.obj_Card[ match_no1 ]._tagType	= tagType_B;
			}
		}
		if ( tagType_A != TagType.Unknown ) {
			if ( tagType_B < tagType_A ) {
				FP_MatchBookEntryList_Normal.inst.obj_Card[ match_no2 ]._tagType	= tagType_A;
			}
		}

		matchBookingData.SwapEntry( match_no1, side1, match_no2, side2 );

		// Only a red-to-red swap moves the belts with the wrestlers. Other swaps leave title_id in
		// place, and the consistency check then clears any title whose red side no longer matches
		// the holders.
		if ( side1 == CornerSide.Red && side2 == CornerSide.Red ) {
			//	台本入れ替え時、両方赤ならベルト入れ替え.
			int tmp				= data1.title_id;
			data1.title_id		= data2.title_id;
			data2.title_id		= tmp;
		}

		//	タイトルマッチの整合性チェック
		CheckTitleMatchConsistency();
	}

	void Entry_Reset( int match_no, CornerSide side ){

		FP_ProgressData	pd		= FP_ProgressData.GetCurrent();
		// In cross-promotion only the player organization's side of a card can be cleared, and a
		// request for the other side is ignored.
		if ( pd.IsCrossPromotion()
			&& FP_MatchBookEntryList_Normal.inst.GetPlayerOrgSide_CrossPromotion( match_no ) != side )
		{
			return;
		}

		FP_MatchData data = matchBookingData.matchList[ match_no ];
		// Clearing may take a champion off the red side, so the consistency check runs before the
		// card images are redrawn.
		data.ClearEntry( side );

		//	タイトルマッチの整合性チェック
		CheckTitleMatchConsistency();

		FP_MatchBookEntryList_Normal.inst.UpdateMatchCardImage( match_no, side, false );
		FP_MatchBookEntryList_Normal.inst.UpdateAllCards ();
	}

	public void All_Entry_Reset() {
		FP_ProgressData	pd	= FP_ProgressData.GetCurrent();

		// Every card loses its title and both corners are cleared, except that in cross-promotion
		// the red corner is kept.
		for ( int i=0; i<10; i++ ) {
			FP_MatchData data = matchBookingData.matchList [i];
			data.title_id	= -1;
			for ( int side_idx = (int)CornerSide.Blue; side_idx < (int)CornerSide.Num; side_idx++ ) {
				if ( pd.IsCrossPromotion() && side_idx == (int)CornerSide.Red ) {
					continue;
				}
				data.ClearEntry( (CornerSide)side_idx );
			}
		}
		FP_MatchBookEntryList_Normal.inst.UpdateMatchCardImage( FP_MatchBookEntryList_Normal.inst.curPos_V, FP_MatchBookEntryList_Normal.inst.curPos_H, false );
		FP_MatchBookEntryList_Normal.inst.UpdateAllCards ();
	}

	void Update_DeleteEntry(){
		int			selected_no;
		CornerSide	selected_side;
		// After each deletion the list is put back into DeleteEntry mode, so the player can delete
		// several entries until cancelling.
		FP_MatchBookEntryList_Normal.Result result = FP_MatchBookEntryList_Normal.inst.GetResult( out selected_no, out selected_side );

		switch ( result ) {
		case FP_MatchBookEntryList_Normal.Result.Cancelled:
			ActiveMenu();
			break;
		case FP_MatchBookEntryList_Normal.Result.Decided:
			Entry_Reset( selected_no, selected_side );
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.DeleteEntry, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			break;
		}
	}
	void Update_StyleSelect() {
		int			selected_no;
		CornerSide	selected_side;
		// A decided style opens the rule dialog. When that dialog closes, Update returns to
		// StyleSelect, so styles and rules can be edited card after card until cancel.
		FP_MatchBookEntryList_Normal.Result result = FP_MatchBookEntryList_Normal.inst.GetResult( out selected_no, out selected_side );

		switch ( result ) {
		case FP_MatchBookEntryList_Normal.Result.Cancelled:
			FP_MatchBookEntryList_Normal.inst.End_StyleSelect ();
			ActiveMenu();
			break;
		case FP_MatchBookEntryList_Normal.Result.Decided:
			FP_MatchBookEntryList_Normal.inst.End_StyleSelect ();
			Wakeup_BattleConfig();
			break;
		}
    }

	/// <summary>
	/// Position of belt_id in beltList, or -1 when there is no list yet or the belt is not offered,
	/// for example when title_id is -1.
	/// </summary>
	int GetBeltListIdx( int belt_id ) {
		if ( beltList == null ) {
			return -1;
		}

		for ( int i=0; i<beltList.Count; i++ ) {
			if ( beltList [ i ] == belt_id  ) {
				return i;
			}
		}

		return -1;
	}

	/// <summary>
	/// In cross-promotion, a heavyweight first wrestler on the side opposite the player's locks
	/// junior belts. Any belt whose champions are not all available for organization 0 is also
	/// locked.
	/// </summary>
	void OpenBeltSelect( int card_idx ) {
		FP_ProgressData	pd		= FP_ProgressData.current;
		Transform dialogCanvas	= GameObject.Find( "UI_DialogCamera" ).transform;
		GameObject obj = Instantiate( prefab_BeltSelect, dialogCanvas );
		obj.transform.localPosition	= Vector3.zero;
		obj.transform.localScale	= Vector3.one;

		FP_MatchData data = matchBookingData.matchList [card_idx];

		bool	is_heavy	= false;
		if ( pd.IsCrossPromotion() ) {
			CornerSide	side	= FP_MatchBookEntryList_Normal.inst.GetPlayerOrgSide_CrossPromotion( card_idx );
			side	= CmnConst.GetOppositeCornerSide( side );
			WrestlerID	wid		= data.corner[ (int)side, 0 ].wrestlerID;
			WrestlerParam	wParam	= DataBase.GetWrestlerParam( wid );
			if ( wParam != null && wParam.weightClass == WeightClassEnum.Heavy ) {
				is_heavy	= true;
			}
		}
		beltList = FP_ParamUtil.MakeAvailableBeltList_FP( FP_MatchKind.Normal, matchType, TagType.Unknown );

		List< bool >	lockList	= new List<bool>();
		for ( int i=0; i<beltList.Count; i++ ) {
			FP_BeltData fp_belt = pd.org_belt [beltList [ i ] ];

			if ( !fp_belt.IsAvailableAllChamipons( 0 ) || ( is_heavy && fp_belt.data.weightClass == WeightClassEnum.Junior ) ) {
				lockList.Add( true );
			} else {
				lockList.Add( false );
			}
		}

		// The dialog's entry 0 is the clear-title item, so the current belt's position is shifted
		// by one. Example: a belt at beltList[2] preselects entry 3, and no belt preselects entry
		// 0.
		int select_index = GetBeltListIdx( data.title_id );

		int current_index = 0;
		if ( select_index >= 0 ) {
			current_index = select_index + 1;
		}

		Dialog_Select_TitleMatch.inst.Init( Dialog_Select_TitleMatch.MenuType.FirePromoter, beltList, lockList, current_index, true, false, true );
	}

	BeltSelectResult Update_BeltSelect (){
		BeltSelectResult	ret	= BeltSelectResult.Selecting;

		// -2 means the dialog is still open and returns before the destroy below. -1 means it
		// closed with no choice. Any other value is the chosen entry.
		int cur_index = Dialog_Select_TitleMatch.inst.GetResult ();

		switch( cur_index ) {
		case -2:
			return BeltSelectResult.Selecting;
		case -1:
			ret	= BeltSelectResult.Selected;
			break;
		default:
			int belt_id = -1;	//	タイトルマッチ解除のアイテムは-1
			// Entry 0, or an entry beyond the list, leaves belt_id at -1, which clears the title.
			// Example: entry 3 picks beltList[2].
			if ( cur_index > 0 && ( cur_index - 1 ) < beltList.Count ) {
				belt_id = beltList [cur_index - 1];
			}
			if ( SetupTitleMatch( selectedTitleMatchCardIdx, belt_id ) ) {
				ret = BeltSelectResult.CangedSettings;	//	タイトルの種類やコスト帯が変わったので、出場人数の再設定勧告
			} else {
				ret	= BeltSelectResult.Selected;
			}

			//	可視化用タイトルマッチ情報取得
			Set_BeltData_Param();

			FP_MatchMenu.inst.UpdateMenuInfo ();
			FP_MatchBookEntryList_Normal.inst.UpdateTitleMatchName ();
			break;
		}

		// Reached for every result except -2, so the dialog object is destroyed exactly once, when
		// it closes.
		Destroy ( Dialog_Select_TitleMatch.inst.gameObject );

		return ret;
	}

	bool Update_TitleMatchSetup () {
		FP_ProgressData	pd	= FP_ProgressData.current;
		// Always returns true; Update does not read the value.
		switch ( TitleSelect_Rect_Seq ) {
		case 0:
			FP_MatchBookEntryList_Normal.inst.UpdateMenu();
			int			selected_no;
			CornerSide	selected_side;
			FP_MatchBookEntryList_Normal.Result result = FP_MatchBookEntryList_Normal.inst.GetResult( out selected_no, out selected_side );

			switch ( result ) {
			case FP_MatchBookEntryList_Normal.Result.Cancelled:
				FP_MatchBookEntryList_Normal.inst.UpdateTitleMatchName ();
				ActiveMenu();
				break;
			case FP_MatchBookEntryList_Normal.Result.Decided:
				// A card whose belt belongs to another organization is ignored, and the list stays
				// in selection mode.
				if ( pd.IsCrossPromotion() ) {	//	クロスプロモーション時、他団体管轄のベルトは変更させない.
					int	beltIdx	= matchBookingData.matchList[ selected_no ].title_id;
					if ( beltIdx >= 0 ) {
						FP_BeltData beltData	= pd.org_belt[ beltIdx ];
						if ( beltData.GetOrg_SingleBeltBelonging() != 0 ) {	//	プレイヤー以外の所属団体
							break;
						}
					}
				}
				FP_MatchBookEntryList_Normal.inst.End_EntrySelect ();
				OpenBeltSelect( selected_no );
				selectedTitleMatchCardIdx	= selected_no;
				TitleSelect_Rect_Seq = 1;
				break;
			}

			break;
		case 1:
			BeltSelectResult result2 = Update_BeltSelect ();
			if ( result2 == BeltSelectResult.Selected ) {
				ActiveMenu();
			} else if ( result2 == BeltSelectResult.CangedSettings ) {
				// The OK dialog's close returns to the menu through the OKDialog state.
				Wakeup_DialogOk( StringData.MatchEntry_ChangeSettings[ language ] );
				seq	= Seq.OKDialog;
			}
			break;
		}
		return	true;
	}
	void Update_SwapEntry() {
		// After a swap the list goes back into SwapEntry mode, so several swaps can be made until
		// cancel.
		switch ( FP_MatchBookEntryList_Normal.inst.GetResult_Swap( swapEntry ) ) {
		case FP_MatchBookEntryList_Normal.Result.Cancelled:
			FP_MatchBookEntryList_Normal.inst.End_SwapEntry ();
			ActiveMenu();
			break;
		case FP_MatchBookEntryList_Normal.Result.Decided:
			Swap_Wrestler_Normal( swapEntry[0].cardIdx, swapEntry[0].corner, swapEntry[1].cardIdx, swapEntry[1].corner );
			FP_MatchBookEntryList_Normal.inst.UpdateAllCards ();
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.SwapEntry, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			break;
		}
	}

	void Wakeup_DialogOk( string text, bool sw=true ) {
		GameObject	obj	= Instantiate( prefab_OKDialog );
		// The new dialog's script is kept in script_DialogOK, which Check_DialogOk and
		// CloseDialog_OK use later.
		script_DialogOK	= obj.GetComponent<Dialog_OK>();
		script_DialogOK.Set_Label( text );
		if ( !sw ) {
			script_DialogOK.Set_DisableButton( true );
		}
	}
	/// <summary>
	/// Returns true while the dialog is open. Once it closes, it destroys the dialog and returns
	/// false. With no dialog it returns false, so the OKDialog state goes straight back to the
	/// menu.
	/// </summary>
	bool Check_DialogOk(){
		if ( script_DialogOK == null ) {
			return	false;
		}
		if ( script_DialogOK.flg_Active ) {
			return	true;
		}
		CloseDialog_OK();
		return	false;
	}
	void CloseDialog_OK(){
		if ( script_DialogOK != null ) {
			Destroy( script_DialogOK.gameObject );
			script_DialogOK	= null;
		}
	}

	//	エリミネーションの整合性チェック
	void Check_Elmination(){
		for ( int i=0; i<10; i++ ) {
			FP_MatchData	mData	= matchBookingData.matchList[ i ];
			FP_CustomMatchSetting	mSet	= mData.matchSetting;
			if ( !mSet.isElimination ) {
				continue;
			}
			FP_WrestlerEntryData	entry_red1	= mData.corner[ 0, 1 ];
			FP_WrestlerEntryData	entry_red2	= mData.corner[ 1, 1 ];
			if ( entry_red1.wrestlerID == WrestlerID.Invalid && entry_red2.wrestlerID == WrestlerID.Invalid ) {
				mSet.isElimination	= false;
			}
		}
	}

	/// <summary>
	/// Fills the short corner of title cards whose belt matches the weight class.
	/// GetEntryNum_ToMakeSameEntry gives that corner and how many wrestlers are missing, and
	/// Unknown means nothing to fill. Each pick is removed from both lists, so a wrestler is used
	/// at most once over all passes. The heavy pass draws from wlist, which still holds juniors.
	/// </summary>
	void RandomEntry_TitleMatch_OneSideEmpty( List< WrestlerID > wlist, List< WrestlerID > wlist_junior, bool is_junior ) {
		FP_ProgressData	pd	= FP_ProgressData.current;

		for ( int i=0; i<matchBookingData.matchList.Count; i++ ) {
			FP_MatchData	matchData	= matchBookingData.matchList[ i ];
			if ( matchData.title_id < 0 ) {
				continue;
			}
			FP_BeltData	beltData	= pd.org_belt[ matchData.title_id ];
			if ( is_junior ) {
				if ( beltData.data.weightClass != WeightClassEnum.Junior ) {
					continue;
				}
			} else if ( beltData.data.weightClass != WeightClassEnum.Heavy ) {
				continue;
			}

			int	entryNum;
			CornerSide	side	= matchData.GetEntryNum_ToMakeSameEntry( out entryNum );
			if ( side == CornerSide.Unknown ) {
				continue;
			}
			int	count	= 0;
			// Only empty slots are filled, and filling stops after entryNum picks or when the list
			// in use runs out.
			for ( int j=0; j<4; j++ ) {
				if ( is_junior ) {
					if ( wlist_junior.Count <= 0 ) {
						break;
					}
				} else if ( wlist.Count <= 0 ) {
					break;
				}
				FP_WrestlerEntryData	entryData	= matchData.corner[ (int)side, j ];
				if ( entryData.wrestlerID != WrestlerID.Invalid ) {
					continue;
				}
				WrestlerID	setWID;
				if ( is_junior ) {
					setWID	= wlist_junior[ UnityEngine.Random.Range( 0, wlist_junior.Count ) ];
				} else {
					setWID	= wlist[ UnityEngine.Random.Range( 0, wlist.Count ) ];
				}
				entryData.wrestlerID	= setWID;
				entryData.control		= MenuPadKind.COM;
				wlist.Remove( setWID );
				wlist_junior.Remove( setWID );

				count++;
				if ( count >= entryNum ) {
					break;
				}
			}
		}
	}

	/// <summary>
	/// Only title cards of the weight class with both corners empty are filled. Each corner gets as
	/// many wrestlers as TitleMatch_Data.GetTagEntryNum returns for the belt's player count. A
	/// corner can be left short if the list runs out partway.
	/// </summary>
	void RandomEntry_TitleMatch_BothEmpty( List<WrestlerID> wlist, List< WrestlerID > wlist_junior, bool is_junior ) {
		FP_ProgressData	pd	= FP_ProgressData.current;

		for ( int i=0; i<matchBookingData.matchList.Count; i++ ) {
			FP_MatchData	matchData	= matchBookingData.matchList[ i ];
			if ( matchData.title_id < 0 ) {
				continue;
			}
			FP_BeltData	beltData	= pd.org_belt[ matchData.title_id ];
			if ( is_junior ) {
				if ( beltData.data.weightClass != WeightClassEnum.Junior ) {
					continue;
				}
			} else if ( beltData.data.weightClass != WeightClassEnum.Heavy ) {
				continue;
			}

			int	blueNum	= matchData.GetWrestlerNum( CornerSide.Blue );
			int	redNum	= matchData.GetWrestlerNum( CornerSide.Red );

			//	どちらもエントリーがないケース以外は、ここでパス
			if ( blueNum > 0 || redNum > 0 ) {
				continue;
			}

			int	tagEntryNum	= TitleMatch_Data.GetTagEntryNum( beltData.data.playerNum );
			for ( int sideIdx=(int)CornerSide.Blue; sideIdx<(int)CornerSide.Num; sideIdx++ ) {
				if ( is_junior ) {
					if ( wlist_junior.Count <= 0 ) {
						break;
					}
				} else if ( wlist.Count <= 0 ) {
					break;
				}
				for ( int j=0; j<tagEntryNum; j++ ) {
					if ( is_junior ) {
						if ( wlist_junior.Count <= 0 ) {
							break;
						}
					} else if ( wlist.Count <= 0 ) {
						break;
					}
					FP_WrestlerEntryData	entryData	= matchData.corner[ sideIdx, j ];
					WrestlerID	setWID;
					if ( is_junior ) {
						setWID	= wlist_junior[ UnityEngine.Random.Range( 0, wlist_junior.Count ) ];
					} else {
						setWID	= wlist[ UnityEngine.Random.Range( 0, wlist.Count ) ];
					}
					entryData.wrestlerID	= setWID;
					entryData.control		= MenuPadKind.COM;
					wlist.Remove( setWID );
					wlist_junior.Remove( setWID );
				}
			}
		}
	}

	/// <summary>
	/// Builds the pool of organization 0 wrestlers for the venue's country, leaving out those
	/// already entered. Juniors are copied into a second list. The junior passes run before the
	/// heavy ones so junior belts get juniors before the heavy passes, which draw from the whole
	/// pool, use them up.
	/// </summary>
	void RandomEntry_EmptyTitleMatch() {
		FP_ProgressData	pd	= FP_ProgressData.current;

		FP_Country	country	= FP_VenueDataMan.GetCountry( matchBookingData.venue );

		List< WrestlerID >	entriedWrestlerList	= matchBookingData.GetEntriedWrestlerList();
		List< WrestlerID >	wlist0	= FP_MatchCardMaker.MakeAvailableWrestlerList(
			0, country, entriedWrestlerList, false
		);
		if ( wlist0.Count <= 0 ) {
			return;
		}

		//	ヘビー/ジュニアで分ける.
		List< WrestlerID >	wlist0_junior	= new List<WrestlerID>();
		for ( int i=0; i<wlist0.Count; i++ ) {
			WrestlerParam	wClass	= DataBase.GetWrestlerParam( wlist0[ i ] );
			if ( wClass.weightClass == WeightClassEnum.Junior ) {
				wlist0_junior.Add( wlist0[ i ] );
			}
		}

		RandomEntry_TitleMatch_OneSideEmpty( wlist0, wlist0_junior, true );
		RandomEntry_TitleMatch_OneSideEmpty( wlist0, wlist0_junior, false );
		RandomEntry_TitleMatch_BothEmpty( wlist0, wlist0_junior, true );
		RandomEntry_TitleMatch_BothEmpty( wlist0, wlist0_junior, false );
	}

	/// <summary>
	/// Unlike the title passes, this takes wrestlers from the front of the pool in order, and it
	/// stops altogether once the pool is empty. Only cards with one corner entered are touched.
	/// </summary>
	void RandomEntry_FillBothCorner() {
		FP_ProgressData	pd	= FP_ProgressData.current;

		FP_Country	country	= FP_VenueDataMan.GetCountry( matchBookingData.venue );

		List< WrestlerID >	entriedWrestlerList	= matchBookingData.GetEntriedWrestlerList();
		List< WrestlerID >	wlist0	= FP_MatchCardMaker.MakeAvailableWrestlerList(
			0, country, entriedWrestlerList, false
		);
		if ( wlist0.Count <= 0 ) {
			return;
		}

		//	片側エントリーのみの試合のコーナーを埋める
		for ( int i=0; i<matchBookingData.matchList.Count; i++ ) {
			FP_MatchData	matchData	= matchBookingData.matchList[ i ];
			int	entryNum;
			CornerSide	side	= matchData.GetEntryNum_ToMakeSameEntry( out entryNum );
			if ( side == CornerSide.Unknown ) {
				continue;
			}
			int	count	= 0;
			for ( int j=0; j<4; j++ ) {
				if ( wlist0.Count <= 0 ) {
					return;
				}
				FP_WrestlerEntryData	entryData	= matchData.corner[ (int)side, j ];
				if ( entryData.wrestlerID != WrestlerID.Invalid ) {
					continue;
				}
				entryData.wrestlerID	= wlist0[ 0 ];
				entryData.control		= MenuPadKind.COM;
				wlist0.RemoveAt( 0 );

				count++;
				if ( count >= entryNum ) {
					break;
				}
			}
		}
	}

	/// <summary>
	/// Copies generated cards, all four slots of both corners with their control settings, into the
	/// cards that are entirely empty, in order. Example: three generated cards with cards 0 and 2
	/// already filled go to cards 1, 3 and 4.
	/// </summary>
	void RandomEntry_Normal() {
		FP_Country	country	= FP_VenueDataMan.GetCountry( matchBookingData.venue );

		List< WrestlerID >	entriedWrestlerList	= matchBookingData.GetEntriedWrestlerList();

		List< FP_MatchData >	newMatchEntryData	= FP_MatchCardMaker.RandomWrestlerSelect_Normal(
			0, matchType, country, entriedWrestlerList, false
		);

		if ( newMatchEntryData.Count <= 0 ) {
			return;
		}

		int	count	= 0;
		for ( int i=0; i<10; i++ ) {
			FP_MatchData	matchData	= matchBookingData.matchList[ i ];

			int	blueNum	= matchData.GetWrestlerNum( CornerSide.Blue );
			int	redNum	= matchData.GetWrestlerNum( CornerSide.Red );

			//	どちらもエントリーがないケース以外は、ここでパス
			if ( blueNum > 0 || redNum > 0 ) {
				continue;
			}

			for ( CornerSide side=CornerSide.Blue; side<CornerSide.Num; side++ ) {
				FP_WrestlerEntryData	entryData	= matchData.corner[ (int)side, 0 ];
				for ( int j=0; j<4; j++ ) {
					entryData	= matchData.corner[ (int)side, j ];
					entryData.wrestlerID	= newMatchEntryData[ count ].corner[ (int)side, j ].wrestlerID;
					entryData.control		= newMatchEntryData[ count ].corner[ (int)side, j ].control;
				}
			}

			count++;
			if ( count >= newMatchEntryData.Count ) {
				break;
			}
		}
	}

	/// <summary>
	/// Raises the flag that makes the card list refresh wrestler models, then redraws every card.
	/// </summary>
	void Set_BeltData_Param () {
		FP_MatchBookEntryList_Normal.inst.flg_Update_WrestlerModel = true;
		FP_MatchBookEntryList_Normal.inst.UpdateAllCards();
	}
	/// <summary>
	/// Index of the first card holding belt_no, or -1. SetupTitleMatch uses it to keep a belt on a
	/// single card.
	/// </summary>
	int IsBeltSet( int belt_no ) {
		for ( int i=0; i<10; i++ ) {
			FP_MatchData match_data = matchBookingData.matchList [ i ];
			if ( match_data.title_id == belt_no ) {
				return i;
			}
		}
		return -1;
	}
    /// <summary>
    /// Belts with no champion are left on any card. For a held belt, a red corner that does not
    /// hold exactly the holder list makes the card lose its title.
    /// </summary>
    public void CheckTitleMatchConsistency() {
		FP_ProgressData	pd	= FP_ProgressData.GetCurrent();

		for ( int i=0; i<10; i++ ) {
			FP_MatchData	mData	= matchBookingData.matchList[ i ];
			if ( mData.title_id < 0 ) {
				continue;
			}

			TitleMatch_Data beltData	= pd.org_belt[ mData.title_id ].data;

			if ( beltData.GetChampionNum() <= 0 ) {
				continue;
			}
			//	レッドサイドのエントリーがタイトルホルダーと異なる場合は、タイトルマッチの提案を解除する.
			if( !mData.IsSameEntryMember( CornerSide.Red, beltData.wrestlerID ) ) {
				mData.title_id	= -1;
			}
		}
    }
	/// <summary>
	/// Removes wid from every one of the ten cards.
	/// </summary>
	void RemoveEntry( WrestlerID wid ) {
		for ( int i=0; i<10; i++ ) {
			FP_MatchData	mData	= matchBookingData.matchList[ i ];
			mData.RemoveEntry( wid );
		}
	}

	/// <summary>
	/// Returns false when a title is cleared and true whenever a belt is set, since ret is never
	/// changed. Setting a belt moves it off any other card, takes its champions off every card,
	/// moves another organization's red wrestler to blue, puts the champions into red slots 0 to 3
	/// as COM, then clears slots beyond the belt's tag size.
	/// </summary>
	bool SetupTitleMatch( int card_idx, int belt_id ) {
		bool ret	= true;
		FP_ProgressData	pd	= FP_ProgressData.GetCurrent();

		FP_MatchData data = matchBookingData.matchList [card_idx];

		if ( belt_id < 0 ) {
			data.title_id = -1;
			// Clearing a title in cross-promotion as a guest, not the host, swaps the card's
			// corners when the blue first wrestler belongs to another organization.
			if ( pd.IsCrossPromotion() && !pd.isHostOfCrossPromotion ) {	//	タイトルマッチ解除 且つ
																		//	クロスプロモーション時　且つ
																		//	一緒に興行を開催しない「招待」;
																		//	ならば、
																		//	当興行のプレイヤーはブルー陣営なので
																		//	招待側の選手がいるコーナーを入れ替えて合わせる.
				WrestlerID	player_org_wid	= data.corner[ 0, 0 ].wrestlerID;
				if ( player_org_wid != WrestlerID.Invalid ) {
					if ( !FP_ParamUtil.IsWrestlerBelongingToPromoter( player_org_wid, 0 ) ) {	//	別団体の選手なので入れ替える
						matchBookingData.SwapEntry( card_idx, CornerSide.Blue, card_idx, CornerSide.Red );
					}
				}
			}
			return false;
		}

		//	既にセットされたベルトの場合は、そちらを解除しておく
		int old_card_idx = IsBeltSet( belt_id ) ;
		if ( old_card_idx >= 0 ) {
			if ( old_card_idx != card_idx ) {
				matchBookingData.matchList [old_card_idx].title_id = -1;
			}
		}

		data.title_id = belt_id;

		FP_BeltData	fp_belt   = pd.org_belt[ belt_id ];
		TitleMatch_Data belt = fp_belt.data;

		//	前にあったタイトルマッチソロエントリで選んだチャンピオンがエントリー枠に入っていたら削除しなければならない
		for ( int i=0; i<4; i++ ) {
			WrestlerID	wid	= belt.wrestlerID[i];
			if ( wid == WrestlerID.Invalid ) {
				continue;
			}
			RemoveEntry( wid );
		}

		//	サイド入れ替え
		WrestlerID	red_wid	= data.corner[ 1, 0 ].wrestlerID;
		if ( red_wid != WrestlerID.Invalid ) {
			if ( !FP_ParamUtil.IsWrestlerBelongingToPromoter( red_wid, 0 ) ) {	//	別団体の選手なので入れ替える
				matchBookingData.SwapEntry( card_idx, CornerSide.Blue, card_idx, CornerSide.Red );
			}
		}

		//	自動でチャンピオンをセットしておく.
		if ( belt.GetChampionNum() > 0 ) {
			for ( int i=0; i<4; i++ ) {
				FP_WrestlerEntryData	entryData	= data.corner[1,i];
				entryData.wrestlerID		= belt.wrestlerID[i];
				entryData.costumeIdx		= belt.Costume[i];
				entryData.reservedHP		= 65535f;
				entryData.control			= MenuPadKind.COM;
			}
		}

		//	タイプ別に不要なエントリー排除
		int	tagEntryNum	= TitleMatch_Data.GetTagEntryNum( belt.playerNum );
		for ( CornerSide sideIdx=CornerSide.Blue; sideIdx < CornerSide.Num; sideIdx++ ) {
			if ( tagEntryNum <= 0 ) {
				continue;
			}
			for ( int i=tagEntryNum; i<4; i++ ) {
				FP_WrestlerEntryData	entryData	= data.corner[ (int)sideIdx, i ];
				entryData.Clear();
			}
		}

		CheckTitleMatchConsistency();

		return	ret;
	}

	/// <summary>
	/// Opens the rule dialog for the card under the list's vertical cursor, with the menu kind
	/// chosen by Booking or Match mode, and moves Update to RuleSetting.
	/// </summary>
	void Wakeup_BattleConfig () {
		Instantiate( prefab_BattleConfig );

		if ( _guide != null ) {
			_guide.ChangeID( 308 );
		}

		int card_index = FP_MatchBookEntryList_Normal.inst.curPos_V;

		if ( menuType == FP_MatchMenuType.Match ) {
			Dialog_BattleConfig.inst.InitForFP( FP_MatchKind.Normal, matchType, Dialog_BattleConfig.MenuKind.FP_Match, card_index );
		} else {
			Dialog_BattleConfig.inst.InitForFP( FP_MatchKind.Normal, matchType, Dialog_BattleConfig.MenuKind.FP_Booking, card_index );
		}

		seq = Seq.RuleSetting;
	}
	/// <summary>
	/// Returns true while the dialog is open. After it closes, every path destroys it, resets the
	/// guide and returns false, which sends Update back to StyleSelect.
	/// </summary>
	bool Update_BattleConfig () {
		if ( Dialog_BattleConfig.inst.flg_Active ) {
			return true;
		}

		Destroy( Dialog_BattleConfig.inst.gameObject );

		if ( menuType == FP_MatchMenuType.Booking ) {
			Guide.inst.ChangeID( 314 );
		} else {
			Guide.inst.ChangeID( 1 );
		}

		if ( menuType == FP_MatchMenuType.Booking ) {
			if ( matchType == MatchType.Normal ) {
				for ( int i=0; i<10; i++ ) {
					FP_MatchData	matchData	= matchBookingData.matchList[ i ];
					// In Normal booking, the second slot of both corners on the first
					// tornado-battle card is set to COM; later cards are not checked.
					if ( matchData.matchSetting.isTornadoBattle ) {
						matchData.corner[ 0, 1 ].control	= MenuPadKind.COM;
						matchData.corner[ 1, 1 ].control	= MenuPadKind.COM;
						FP_MatchBookEntryList_Normal.inst.UpdateAllCards();
						return false;
					}
				}
			}
		}

		return false;
	}

	void StartWrestlerSelect () {
		// Resets the sub-state so Update_WrestlerSelect starts by waiting for this dialog.
		Wres_Select_Seq = 0;
		Instantiate( prefab_Dialog_WrestlerSelect );
		Guide.inst.ChangeID( 1 );

		FP_ProgressData	pd	= FP_ProgressData.GetCurrent();

		//	クロスプロモーション用の引数セット
		bool	is_CrossPromotion	= pd.IsCrossPromotion();

		//	ジュニア用
		bool	is_junior	= false;
		int		titleIdx	= matchBookingData.matchList[ selectedEntry ].title_id;
		if ( titleIdx >= 0 ) {
			if ( pd.org_belt[ titleIdx ].data.weightClass == WeightClassEnum.Junior ) {
				is_junior	= true;
			}
		}

		// The limit is the card's tag type plus one, capped at 4, or 4 when the tag type is
		// Unknown. Example: tag type 1 allows 2. Gruesome, SWA, S1 and cross-promotion force 1.
		int			maxEntryNum	= 4;
		if ( FP_MatchBookEntryList_Normal.inst.obj_Card[ selectedEntry ]._tagType != TagType.Unknown ) {
			maxEntryNum	= (int)FP_MatchBookEntryList_Normal.inst.obj_Card[ selectedEntry ]._tagType + 1;
			if ( maxEntryNum > 4 ) {
				maxEntryNum	= 4;
			}
		}
		if ( matchType == MatchType.Gruesome
			|| matchType == MatchType.SWA
			|| matchType == MatchType.S1
			|| is_CrossPromotion )
		{
			maxEntryNum	= 1;
		}

		Dialog_WrestlerSelect_Multi.inst.InitFP( matchBookingData, Org_GlobalParam.matchType, is_CrossPromotion, is_junior, maxEntryNum );

		FP_MatchData	mData	= matchBookingData.matchList[ selectedEntry ];
		FP_WrestlerEntryData[]	entryList	= mData.GetWrestlerEntryData_OneSide( selectedSide );
		// Passes the corner's current entries and the wrestlers entered on every other card and
		// corner to the dialog.
		WrestlerID[]	entriedWrestler	= matchBookingData.GetMatchEntryWrestlerList_ExceptingSpecifiedCardAndSide( selectedEntry, selectedSide );
		Dialog_WrestlerSelect_Multi.inst.PrepareWrestlerSelect_Normal_FP( entryList, entriedWrestler, selectedEntry, selectedSide );
	}

	bool Update_WrestlerSelect(){
		switch ( Wres_Select_Seq ) {
		case 0:
			// When the dialog closes, its four results overwrite the selected corner,
			// SwapWrestlerRegistData_FP runs on the card, and the title check runs before the
			// dialog is deleted.
			if ( !Dialog_WrestlerSelect_Multi.inst.flg_Active ) {
				if ( menuType == FP_MatchMenuType.Booking ) {
					Guide.inst.ChangeID( 314 );
				} else {
					Guide.inst.ChangeID( 1 );
				}
				FP_MatchData mData = matchBookingData.matchList[ selectedEntry ];
				for ( int i=0; i<4; i++ ) {
					mData.corner[ (int)selectedSide, i].Set( Dialog_WrestlerSelect_Multi.entryResult[ i ] );
				}

				Dialog_WrestlerSelect_Multi.SwapWrestlerRegistData_FP( mData );

				//	タイトルマッチの整合性チェック
				CheckTitleMatchConsistency();

				Dialog_WrestlerSelect_Multi.inst.Delete();
				FP_MatchBookEntryList_Normal.inst.UpdateAllCards();
				Wres_Select_Seq = 1;
				Wres_delay = 0.0f;
			}
			break;
		case 1:
			// After more than 0.2 seconds the cards are refreshed again and false is returned,
			// which puts Update back in card selection.
			Wres_delay += Time.deltaTime;
			if ( Wres_delay > 0.2f ) {
				FP_MatchBookEntryList_Normal.inst.UpdateAllCards();
				FP_MatchBookEntryList_Normal.inst.UpdateMatchCardImage( FP_MatchBookEntryList_Normal.inst.curPos_V, FP_MatchBookEntryList_Normal.inst.curPos_H, false );
				return false;
			}
			break;

		}
		return true;
	}

	//----------------------------------
	// Tag戦スタイル選択
	//----------------------------------
	void StartTagSelect() {
		// The dialog is parented under the dialog camera, and Update_TagSelect polls it while seq
		// is TagMatchSelect.
		Transform dialogCanvas	= GameObject.Find( "UI_DialogCamera" ).transform;
		_dlg_tagSelect= Instantiate(prefab_Dialog_TagStyleSelect,dialogCanvas).GetComponent<Dialog_TagTypeSelect>();
		Guide.inst.ChangeID( 1 );

		seq	= Seq.TagMatchSelect;
	}

	//	Tag Select Menu
	bool Update_TagSelect () {
		// Returns true once the dialog has closed and been destroyed. Confirming stores the cursor
		// as the card's tag type and opens wrestler selection; cancelling goes back to card
		// selection.
		bool ret	= false;
		if ( !_dlg_tagSelect.IsActive() ) {
			ret = true;

			if ( _dlg_tagSelect.IsNext() ) {
				FP_MatchBookEntryList_Normal.inst.obj_Card[selectedEntry]._tagType = (TagType)_dlg_tagSelect.GetCursor();
				StartWrestlerSelect();
				seq = Seq.WrestlerSelect;
			} else {
				FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.CardSelect, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
				FP_MatchBookEntryList_Normal.inst.UpdateMatchCardImage( FP_MatchBookEntryList_Normal.inst.curPos_V, FP_MatchBookEntryList_Normal.inst.curPos_H, false );
				seq = Seq.SelectEntry;
				if ( menuType == FP_MatchMenuType.Booking ) {
					Guide.inst.ChangeID( 314 );
				} else {
					Guide.inst.ChangeID( 1 );
				}
			}
			Destroy( _dlg_tagSelect.gameObject );
			_dlg_tagSelect = null;
		}
		return ret;
	}
	//==============
	//	セーブ
	//==============

	void InitSaveWindow(){
		// The save window is built once, in Start, and afterwards only shown or hidden. Leaving
		// the Save state happens only through these callbacks: decide saves and moves to Saving,
		// and cancel goes back to the menu.
		Transform dialogCanvas = GameObject.Find( "UI_Root_Dialog/UI_DialogCamera" ).transform;
		GameObject obj	= Instantiate( prefab_SaveDataWindow, dialogCanvas, false );
		FPM_SaveFileManage.inst.SettingData( FPM_SaveFileManage.eMode.save, true );
		FPM_SaveFileManage.inst.onDecide	+= delegate( int list_idx ) {
			FPM_SaveFileManage.inst.Save( FP_SavedScene.Match, list_idx );
			CloseSaveWindow();
			seq			= Seq.Saving;
		};


		FPM_SaveFileManage.inst.onSelect	+= delegate( int list_idx ) {
			int selectNo = -1;
			// With fewer or more than ten saves, row 0 maps to no save and clears the info, and
			// row n maps to saveDataList[n-1]. With exactly ten saves, rows map straight to
			// saveDataList.
			if ( FP_SaveFileListManager.inst.saveDataList.Count != 10 ) {
				if ( list_idx >= 1 && list_idx < FP_SaveFileListManager.inst.saveDataList.Count + 1 ) {
					selectNo = FP_SaveFileListManager.inst.saveDataList [list_idx-1].saveDataID;
				}
				if( selectNo < 0 ) {
					FP_SaveDataInfo.inst.Clear();
				} else {
					FP_SaveDataInfo.inst.UpdateInfo( FP_SaveFileListManager.inst.saveDataList[list_idx-1] );
				}
			} else {
				selectNo = FP_SaveFileListManager.inst.saveDataList[list_idx].saveDataID;
				FP_SaveDataInfo.inst.UpdateInfo( FP_SaveFileListManager.inst.saveDataList[list_idx] );
			}
		};

		FPM_SaveFileManage.inst.onCancel	+= delegate() {
			CloseSaveWindow();
			ActiveMenu();
		};

		dialogCanvas = GameObject.Find( "UI_Root_Dialog/UI_DialogCamera" ).transform;
		// The info window is parented under the save manager's transform, and the dialog canvas
		// looked up again here is not used.
		obj	= Instantiate( prefab_SaveDataInfoWindow, FPM_SaveFileManage.inst.transform, false );
		FP_SaveDataInfo.inst.Show( false );
	}

	void OpenSaveWindow(){
		FPM_SaveFileManage.inst.SetShow( true );
		FPM_SaveFileManage.inst.SettingData( FPM_SaveFileManage.eMode.save, true );
		FP_SaveDataInfo.inst.Show( true );
	}

	void CloseSaveWindow(){
		FPM_SaveFileManage.inst.SetShow( false );
		FP_SaveDataInfo.inst.Show( false );
	}

	void Wakeup_ConfirmDialog( string text ) {
		// Reads the language again into a local that hides the field.
		int	language	= (int)SaveData.GetLanguage();
		GameObject	obj	= Instantiate( prefab_ConfirmDialog );
		dialog_Confirm	= obj.GetComponent<Dialog_Select>();
		dialog_Confirm.Set_Label( text );
		dialog_Confirm.Set_ButtonLabel( StringData.Decide[ language ], StringData.Cancel[ language ] );
	}

	/// <summary>
	/// Returns Selecting while open. On close it reads the choice, destroys the dialog and clears
	/// the reference. With no dialog it returns Cancel, so the confirm states fall back to the
	/// menu.
	/// </summary>
	ConfirmResult Update_ConfirmDialog() {
		if ( dialog_Confirm == null ) {
			return ConfirmResult.Cancel;
		}
		if ( dialog_Confirm.flg_Active ) {
			return ConfirmResult.Selecting;
		}

		bool	ret	= dialog_Confirm.GetResult();
		Destroy( dialog_Confirm.gameObject );
		dialog_Confirm	= null;

		if ( ret ) {
			return ConfirmResult.OK;
		}

		return ConfirmResult.Cancel;
	}

//==============================================================

	/// <summary>
	/// 対戦前の選手の信頼度等、選手パラメータ更新
	/// </summary>
	void Update_BeforeMatch_WrestlerTrust( int match_no ) {
		FP_ProgressData		pd			= FP_ProgressData.GetCurrent();

		MatchBookingData	bookingData	= pd.myMatchBookingData;
		FP_Country			country		= FP_VenueDataMan.GetCountry( bookingData.venue );

		//	対戦する試合にベルトが与えられているか
		CornerSide	titleSide	= CornerSide.Num;
		if ( bookingData.matchList[ match_no ].title_id != -1 ) {
			FP_BeltData		beltData	= pd.org_belt[ bookingData.matchList[ match_no ].title_id ];
			TitleMatch_Data	tData		= beltData.data;
			for ( int side=0; side<2; side++ ) {
				if ( titleSide != CornerSide.Num ) {
					break;
				}
				for ( int i=0; i<4; i++ ) {
					if ( titleSide != CornerSide.Num ) {
						break;
					}
					for ( int j=0; j<tData.wrestlerID.Length; j++ ) {
						if ( tData.wrestlerID[ j ] == WrestlerID.Invalid ) {
							continue;
						}
						if ( tData.wrestlerID[ j ] != bookingData.matchList[ match_no ].corner[ side, i ].wrestlerID ) {
							continue;
						}
						titleSide	= (CornerSide)side;
						break;
					}
				}
			}
		}

		// Popularity is adjusted for the whole card before the per-wrestler trust changes below.
		FP_ParamUtil.ChangePopularity_NoDefensiveMatch_Normal(
			bookingData.matchList[ match_no ], country
		);
		for ( CornerSide side=CornerSide.Blue; side<CornerSide.Num; side++ ) {
			for ( int entryIdx=0; entryIdx<4; entryIdx++ ) {
				FP_MatchData		matchData		= pd.myMatchBookingData.matchList[ match_no ];
				FP_WrestlerEntryData	wrestlerEntry	= matchData.corner[ (int)side, entryIdx ];
				if ( wrestlerEntry.wrestlerID == WrestlerID.Invalid ) {
					continue;
				}
				FP_WrestlerData		wrestlerData	= pd.GetFPWrestlerData( wrestlerEntry.wrestlerID );

				int[]				socialPowerSum	= new int[2];
				int[]				socialPowerNum	= new int[2];
				if ( bookingData.matchList[ match_no ].title_id != -1 ) {
					if ( titleSide == CornerSide.Num ) {
						//	挑戦扱い
						wrestlerData.AddTrust( 5 );
					}
					if ( titleSide == side ) {
						//	防衛側
						wrestlerData.AddTrust( 1 );
					} else {
						//	挑戦側
						wrestlerData.AddTrust( 5 );
					}
				}
				// Teammates are the other filled slots on the same corner. Each one adds its
				// popularity in the venue's country to the average, and each one applies the -3
				// when the wrestler has an affinity match on their own side.
				for ( int i=0; i<4; i++ ) {
					if ( entryIdx == i ) {
						continue;
					}
					FP_WrestlerEntryData		wrestlerEntry_side						= matchData.corner[ (int)side, i ];
					if ( wrestlerEntry_side.wrestlerID == WrestlerID.Invalid ) {
						continue;
					}
					FP_WrestlerData		Wrestler_side					= pd.GetFPWrestlerData( wrestlerEntry_side.wrestlerID );

					if ( bookingData.matchList[ match_no ].Check_Affinity( side, wrestlerData.wrestlerID, 100 ) ) {
						wrestlerData.AddTrust( -3 );
					}
					socialPowerSum[ 0 ]	+= Wrestler_side.popularity[ (int)country ];
					socialPowerNum[ 0 ]++;
				}
				if ( socialPowerNum[ 0 ] != 0 ) {
					socialPowerSum[ 0 ]	= socialPowerSum[ 0 ] / socialPowerNum[ 0 ];
				}

				CornerSide	other_side;
				if ( (int)side == 0 ) {	//	0:ブルーコーナー, 1:レッドコーナー
					other_side	= CornerSide.Red;
				} else {
					other_side	= CornerSide.Blue;
				}
				// Every filled opposing slot adds to the opponents' popularity average and gives
				// +2 when the affinity check on the opposing side passes.
				for ( int i=0; i<4; i++ ) {
					FP_WrestlerEntryData		wrestlerEntry_other						= matchData.corner[ (int)other_side, i ];
					if ( wrestlerEntry_other.wrestlerID == WrestlerID.Invalid ) {
						continue;
					}
					FP_WrestlerData		Wrestler_other					= pd.GetFPWrestlerData( wrestlerEntry_other.wrestlerID );
					socialPowerSum[ 1 ]	+= Wrestler_other.popularity[ (int)country ];
					socialPowerNum[ 1 ]++;
					if ( bookingData.matchList[ match_no ].Check_Affinity( other_side, wrestlerData.wrestlerID, 100 ) ) {
						wrestlerData.AddTrust( 2 );
					}
				}
				if ( socialPowerNum[ 1 ] != 0 ) {
					socialPowerSum[ 1 ]	= socialPowerSum[ 1 ] / socialPowerNum[ 1 ];	
				}
				//	知名度ランクを比較して決める
				//	エントリー選手なし ＝考慮しない場合
				if ( socialPowerNum[ 0 ] != 0 && socialPowerNum[ 1 ] != 0 ) {
					int	diff	= FP_ProgressData.Get_Rank( socialPowerSum[ 0 ] ) - FP_ProgressData.Get_Rank( socialPowerSum[ 1 ] );
					//	知名度ランク差が2以下（相手より2ランク以上上）
					if ( diff <= -2 ) {
						wrestlerData.AddTrust( 2 );
					}
					//	知名度ランク差が2以上（相手より2ランク以上下）
					if ( diff >= 2 ) {
						wrestlerData.AddTrust( -4 );
					}
				}
				//	試合順補正
				wrestlerData.Match_Order_Trust( country, ( bookingData.matchList.Count - ( match_no + 1 ) ) );

				//	スタイルランク反映
				if ( wrestlerData.GetStyleRank( bookingData.matchList[ match_no ].matchSetting.matchStyle ) >= 2 ) {
					wrestlerData.AddTrust( -4 );
				}
				wrestlerData.Check_WrestlerCondition();
			}
		}

		return;
	}
	//	試合スタート（ナマで戦いたい派
	void StartMatch( bool skip=false ) {
		// Steps run in this order: trust changes, rule settings for the current card, wrestler
		// settings, then the fade. The skip flag set here later picks the CP scene in WaitFadeOut.
		FP_ProgressData			pd			= FP_ProgressData.GetCurrent();
		//　試合前の選手信頼度を変動させておく
		//	注）「_myPresetAllData.matchBookingData」ではなく、「pd.myMatchBookingData」であることに注意.
		//		一月前から引き継いだ興行データをまだ保存していない状態でシミュレートした時に変動した選手パラメータを
		//		次の試合で「倍増」させちゃうバグ防止.
		Update_BeforeMatch_WrestlerTrust(
			pd.myMatchBookingData.currentMatchCardIdx
		);
		//　興行設定を必要とするfpsに設定する
		OM_ConstMatchSetting.Set_MatchSetting_Rule( pd.myMatchBookingData.currentMatchCardIdx );
		FP_MatchData		matchData				= pd.myMatchBookingData.matchList[ pd.myMatchBookingData.currentMatchCardIdx ];
		OM_ConstMatchSetting.Set_MatchSetting_Wrestler( matchData );

		// 試合シーンへ
		Menu_SoundManager.StopBGM();

		nextScene	= NextScene.Match;
		Org_GlobalParam.flg_SkipMatch_FP	= skip;
		Fade.inst.FadeOut( 10,0 );
		seq = Seq.WaitFadeOut;
	}

	//	5秒経過すると試合開始
	bool CheckBye() {
		if ( Org_GlobalParam.flg_OM_AutoProgress ) {
			byeTimer	+= Time.deltaTime;
			if ( byeTimer > 5f ) {
				StartMatch( false );
				return true;
			}
		} else {
			byeTimer	= 0f;
		}

		return false;
	}

//==============================================================

	void Process_BookMatchMenu( FP_MatchMenu.Result res ) {
		bool		boolBuff		= true;
		FP_ProgressData	pd	= FP_ProgressData.GetCurrent();
		switch( res ) {
		case FP_MatchMenu.Result.Selecting:
			break;

		// Finish saves only when CheckMatchSettings returns OK. On OK the booking, venue, scale,
		// advertising, ticket and card 0's referee are written into the progress data before the
		// fade to the main menu; any error opens an OK dialog and returns to the menu.
		case FP_MatchMenu.Result.Finish:
			FP_MatchMenu.inst.SetIdling( true );
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.Idle, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			switch ( CheckMatchSettings() ) {
			case MatchEntryError.NoMatch:
				Wakeup_DialogOk( FP_StringData.NotEnoughParticipants[ language ] );
				seq		= Seq.OKDialog;
				break;
			case MatchEntryError.NotConsistentEntry:
				Wakeup_DialogOk( FP_StringData.IllegalNumberOfEntrants [ language ] );
				seq		= Seq.OKDialog;
				break;
			case MatchEntryError.InvalidTitleMatch:
				Wakeup_DialogOk( FP_StringData.IllegalTitleMatchSetting [ language ] );
				seq		= Seq.OKDialog;
				break;
			case	MatchEntryError.NoTitleMatch_CrossPromotion:
				Wakeup_DialogOk( FP_StringData.NoTitleMatch_CrossPromotion[ language ] );
				seq		= Seq.OKDialog;
				break;
			case MatchEntryError.OK:
				ApplyMatchBookingData();

				pd.venue			= matchBookingData.venue;
				pd.venueScale		= matchBookingData.venueScale;
				pd.advertise		= matchBookingData.advertise;
				pd.ticket			= matchBookingData.ticket;
				pd.RefereeID		= matchBookingData.matchList[ 0 ].matchSetting.RefereeID;

				FP_MatchMenu.inst.SetIdling( true );
				FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.Idle, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
				FP_MainMenu.initialMenuKind	= FP_MainMenu.MainMenuKind.Main;
				// In year 1, month 1, the main menu is told to show its tutorial message.
				if ( pd.date.year == 1 && pd.date.month == 1 ) {
					Org_GlobalParam.isShowMainMenuTutorialMessage = true;
				}
				Fade.inst.FadeOut( 10, 0 );
				nextScene	= NextScene.MainMenu;
				seq		= Seq.WaitFadeOut;
				break;
			}
			break;

		case FP_MatchMenu.Result.SelectBelt:
			TitleSelect_Rect_Seq = 0;
			FP_MatchMenu.inst.SetIdling( true );
			// Title setup uses DeleteEntry mode with Both selection, so a whole card is picked
			// rather than one corner.
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.DeleteEntry, FP_MatchBookEntryList_Normal.EntrySelectMode.Both );
			seq		= Seq.SetTitleMatch;
			Guide.inst.ChangeID( 1 );
			break;

		case FP_MatchMenu.Result.DeleteEntry:
			FP_MatchMenu.inst.SetIdling( true );
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.DeleteEntry, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			seq		= Seq.DeleteEntry;
			Guide.inst.ChangeID( 1 );
			break;

		case FP_MatchMenu.Result.Style:
			FP_MatchMenu.inst.SetIdling( true );
			ScrollText.inst.SetText( FP_StringData.MatchMenu_GuideText[ language, 22 ] );
			// In Match mode with matches left, the style cursor starts on the current card.
			if ( menuType == FP_MatchMenuType.Match && !isAllMatchFinished ) {
				FP_MatchBookEntryList_Normal.inst.curPos_V	= matchBookingData.currentMatchCardIdx;
			}
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.StyleSelect, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner, true );
			seq		= Seq.StyleSelect;
			Guide.inst.ChangeID( 1 );
			break;

		case FP_MatchMenu.Result.Clear:
			FP_MatchMenu.inst.SetIdling( true );
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.Idle, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			Wakeup_ConfirmDialog( FP_StringData.BookMatch_ConfirmDeleteAll[ language ] );
			seq		= Seq.ConfirmDeleteAll;
			break;

		case FP_MatchMenu.Result.RandomEntry:
			FP_ProgressData	progressData	= FP_ProgressData.GetCurrent();
			// Cross-promotion skips RandomEntry_Normal, so cards with no entries and no title stay
			// empty.
			if ( progressData.IsCrossPromotion() ) {
				RandomEntry_EmptyTitleMatch();
				RandomEntry_FillBothCorner();
			} else {
				RandomEntry_EmptyTitleMatch();
				RandomEntry_FillBothCorner();
				RandomEntry_Normal();
			}
			FP_MatchBookEntryList_Normal.inst.UpdateAllCards();
			FP_MatchBookEntryList_Normal.inst.UpdateTagTypeCards();
			break;

		case FP_MatchMenu.Result.Swap:
			FP_MatchMenu.inst.SetIdling( true );
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.SwapEntry, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			seq		= Seq.Swap;

			Guide.inst.ChangeID( 1 );

			break;

		case FP_MatchMenu.Result.RuleSetting:
			FP_MatchMenu.inst.SetIdling( true );
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.Idle, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			Wakeup_BattleConfig();

			break;

		// Leaving the menu to the left lands on the red corner and to the right on the blue
		// corner. In cross-promotion both land on the player organization's side of the current
		// card.
		case FP_MatchMenu.Result.ChangeFocus_Left:
			FP_MatchMenu.inst.SetIdling( true );
			seq = Seq.SelectEntry;
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.CardSelect, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			if ( pd.IsCrossPromotion() ) {
				FP_MatchBookEntryList_Normal.inst.curPos_H	= FP_MatchBookEntryList_Normal.inst.GetPlayerOrgSide_CrossPromotion(
					FP_MatchBookEntryList_Normal.inst.curPos_V
				);
			} else {
				FP_MatchBookEntryList_Normal.inst.curPos_H	= CornerSide.Red;
			}
			FP_MatchBookEntryList_Normal.inst.UpdateMatchCardImage( FP_MatchBookEntryList_Normal.inst.curPos_V, FP_MatchBookEntryList_Normal.inst.curPos_H, false );
			break;

		case FP_MatchMenu.Result.ChangeFocus_Right:
			FP_MatchMenu.inst.SetIdling( true );
			seq = Seq.SelectEntry;
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.CardSelect, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			if ( pd.IsCrossPromotion() ) {
				FP_MatchBookEntryList_Normal.inst.curPos_H	= FP_MatchBookEntryList_Normal.inst.GetPlayerOrgSide_CrossPromotion(
					FP_MatchBookEntryList_Normal.inst.curPos_V
					);
			} else {
				FP_MatchBookEntryList_Normal.inst.curPos_H	= CornerSide.Blue;
			}
			FP_MatchBookEntryList_Normal.inst.UpdateMatchCardImage( FP_MatchBookEntryList_Normal.inst.curPos_V, FP_MatchBookEntryList_Normal.inst.curPos_H, false );
			break;
		
		// An ended booking leaves at once (Booking to the main menu, Match to the top menu). An
		// open booking asks for confirmation. In Match mode with every match finished it goes to
		// the CPU result scene; otherwise it asks for confirmation.
		case FP_MatchMenu.Result.Exit:
			FP_MatchMenu.inst.SetIdling( true );
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.Idle, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			if ( _alreadyEnd ) {
				Fade.inst.FadeOut( 10, 0 );
				if ( menuType == FP_MatchMenuType.Booking ) {
					nextScene	= NextScene.MainMenu;
				} else {
					nextScene	= NextScene.TopMenu;
				}
				seq		= Seq.WaitFadeOut;
			} else if ( menuType == FP_MatchMenuType.Booking ) {
				Wakeup_ConfirmDialog( FP_StringData.BookMatch_ConfirmExit[ language ] );
				seq		= Seq.ConfirmExit;
			} else if ( isAllMatchFinished ) {
				nextScene	= NextScene.CPU;
				Fade.inst.FadeOut( 10, 0 );
				seq		= Seq.WaitFadeOut;
			} else {
				Wakeup_ConfirmDialog( FP_StringData.MainMenu_ConfirmExit[ language ] );
				seq		= Seq.ConfirmExit;
			}
			break;
		
		case FP_MatchMenu.Result.StartMatch:
			FP_MatchMenu.inst.SetIdling( true );
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.Idle, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			StartMatch();
			break;

		case FP_MatchMenu.Result.SkipMatch:
			FP_MatchMenu.inst.SetIdling( true );
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.Idle, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			StartMatch( true );
			break;

		case FP_MatchMenu.Result.Save:
			FP_MatchMenu.inst.SetIdling( true );
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.Idle, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			OpenSaveWindow();
			seq		= Seq.Save;
			break;

		case FP_MatchMenu.Result.Quit:
			FP_MatchMenu.inst.SetIdling( true );
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.Idle, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			Wakeup_ConfirmDialog( FP_StringData.MainMenu_ConfirmExit [ language ] );
			seq		= Seq.ConfirmExit;
			break;
		case FP_MatchMenu.Result.AllMatchFinished:
			FP_MatchMenu.inst.SetIdling( true );
			FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.Idle, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
			nextScene	= NextScene.CPU;
			Fade.inst.FadeOut( 10, 0 );
			seq		= Seq.WaitFadeOut;
			break;
		case FP_MatchMenu.Result.Bye:
			// XOR with true flips auto progress. Turning it on also shows an OK dialog, and
			// turning it off just updates the button.
			Org_GlobalParam.flg_OM_AutoProgress ^= boolBuff;
			FP_MatchMenu.inst.UpdateByeButton();
			if (Org_GlobalParam.flg_OM_AutoProgress)
			{

				FP_MatchMenu.inst.SetIdling(true);
				Wakeup_DialogOk(StringData.LeagueTournament_AutoMatchEnabled_Steam[language]);
				seq = Seq.OKDialog;
			}
			break;
		}
	}

	void Process_MactchBookEntryList( FP_MatchBookEntryList_Normal.Result result ) {
		// The deletion and focus cases use the list's cursor, while the Decided case reads
		// selectedEntry and selectedSide from the GetResult call just made in Update.
		int			selected_no		= FP_MatchBookEntryList_Normal.inst.curPos_V;
		CornerSide	selected_side	= FP_MatchBookEntryList_Normal.inst.curPos_H;

		FP_ProgressData	pd		= FP_ProgressData.GetCurrent();
		bool isCrossPromotion	= pd.IsCrossPromotion();

		switch ( result ) {
		case FP_MatchBookEntryList_Normal.Result.Selecting:
			break;

		case FP_MatchBookEntryList_Normal.Result.DeleteEntry:
			Entry_Reset( selected_no, selected_side );
			FP_MatchBookEntryList_Normal.inst.UpdateMatchCardImage( selected_no, selected_side, false );
			break;
		case FP_MatchBookEntryList_Normal.Result.ChangeFocus:
			FP_MatchBookEntryList_Normal.inst.UpdateMatchCardImage( selected_no, CornerSide.Unknown, false );
			ActiveMenu();
			break;
		case FP_MatchBookEntryList_Normal.Result.Cancelled:
			FP_MatchBookEntryList_Normal.inst.UpdateMatchCardImage( selected_no, CornerSide.Unknown, false );
			ActiveMenu();
			FP_MatchMenu.inst.SetCursorPos_Return();
			break;

		case FP_MatchBookEntryList_Normal.Result.Decided:
			//	部屋持ちの場合、クロスプロモーション招待選手団体の選手を入れ替えさせない.
			if ( menuType == FP_MatchMenuType.Booking ) {
				FP_MatchData	mData	= matchBookingData.matchList[ selectedEntry ];
				WrestlerID		currentWrestlerID	= mData.corner[ (int)selectedSide, 0 ].wrestlerID;
				if ( currentWrestlerID != WrestlerID.Invalid
					&&
					isCrossPromotion
					&&
					!FP_ParamUtil.IsWrestlerBelongingToPromoter( currentWrestlerID, 0 ) )
				{
					break;
				}
				if ( _alreadyEnd ) {
					break;
				}
				FP_MatchMenu.inst.SetIdling( true );
				FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.Idle, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
				bool isBlank = true;
				for ( int i = 0 ; i < 2 ; i++ ) {
					for ( int j = 0 ; j < 4 ; j++ ) {
						if ( mData.corner[i,j].wrestlerID != WrestlerID.Invalid ) {
							isBlank = false;
							break;
						}
					}
				}

				//	バトロイだけはベルト追加時、戦闘前にレスラー選択ウィンドウに飛ばない
				if ( matchType == MatchType.Gruesome || matchType == MatchType.SWA || matchType == MatchType.S1 ||isCrossPromotion ) {
					isBlank = false;
				}
				if ( mData.title_id >= 0 ) {
					isBlank = false;
				}
				if ( !isBlank ) {
					StartWrestlerSelect();
					seq = Seq.WrestlerSelect;
				} else {
					StartTagSelect();
					seq	= Seq.TagMatchSelect;
				}


			} else {

				FP_MatchMenu.inst.SetIdling( true );
				FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.Idle, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
				// In Match mode a decided card either leaves for the CPU result scene when
				// everything is finished or returns to the menu.
				if ( isAllMatchFinished ) {
					nextScene	= NextScene.CPU;
					Fade.inst.FadeOut( 10, 0 );
					seq		= Seq.WaitFadeOut;
				} else {
					ActiveMenu();
					// buff stays true when every slot of the current card is empty or COM.
					// SetCursorPos_Match receives it to place the menu cursor.
					bool	buff	= true;
					for ( int i = 0 ; i < 2 ; i++ ) {
						for ( int j = 0 ; j < 4 ; j++ ) {
							MenuPadKind control	= matchBookingData.matchList[ matchBookingData.currentMatchCardIdx].corner[ i, j ].control;
							if ( control != MenuPadKind.Invalid && control != MenuPadKind.COM ) {
								buff	= false;
								break;
							}
						}
						if ( !buff ) {
							break;
						}
					}
					FP_MatchMenu.inst.SetCursorPos_Match( buff );
				}
			}
			break;
		}
	}
//==============================================================

	void Update () {
		// Booking recomputes the cost and attendance display every frame, so changes from any
		// dialog show up at once.
		if ( menuType == FP_MatchMenuType.Booking ) {
			Calc_InfomationPoint( false );
		}

		// The menu is updated every frame in every state, and each state then decides whose result
		// to read.
		FP_MatchMenu.inst.UpdateMenu();
		switch ( seq ) {
		case Seq.Menu:
			FP_MatchBookEntryList_Normal.inst.UpdateMenu();
			if ( menuType == FP_MatchMenuType.Match && CheckBye() ) {
				break;
			}
			FP_MatchMenu.Result menu_result	= FP_MatchMenu.inst.GetResult();
			if ( menu_result != FP_MatchMenu.Result.Selecting ) {
				Process_BookMatchMenu( menu_result );
			} else if ( !FP_MatchMenu.inst.IsOpenListBox() ) {
				if ( FP_MatchBookEntryList_Normal.inst.IsHitMouse() ) {
					FP_MatchMenu.inst.SetIdling( true );
					FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.CardSelect, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
					FP_MatchBookEntryList_Normal.inst.UpdateFocusMatchCardImage();
					seq	= Seq.SelectEntry;
				} else if ( FP_MatchBookEntryList_Normal.inst.IsPushMouseAtCard() ) {
					FP_MatchMenu.inst.SetIdling( true );
					FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.CardSelect, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
					FP_MatchBookEntryList_Normal.inst.UpdateFocusMatchCardImage();
					seq	= Seq.SelectEntry;
				}
			}
			break;

		case Seq.SelectEntry:
			FP_MatchBookEntryList_Normal.inst.UpdateMenu();
			if ( menuType == FP_MatchMenuType.Match && CheckBye() ) {
				break;
			}
			// Writes selectedEntry and selectedSide every frame, which the wrestler and tag
			// dialogs read later.
			FP_MatchBookEntryList_Normal.Result card_result	= FP_MatchBookEntryList_Normal.inst.GetResult( out selectedEntry , out selectedSide );
			if ( card_result != FP_MatchBookEntryList_Normal.Result.Selecting ) {
				Process_MactchBookEntryList( card_result );
			} else if ( FP_MatchMenu.inst.IsHitMouse() ) {
				ActiveMenu();
			} else if ( FP_MatchMenu.inst.IsPushMouseAtMenu() ) {
				ActiveMenu();
				FP_MatchMenu.inst.MouseControl();
			}
			break;

		case Seq.Swap:
			FP_MatchBookEntryList_Normal.inst.UpdateMenu();
			Update_SwapEntry();
			break;

		case Seq.DeleteEntry:
			FP_MatchBookEntryList_Normal.inst.UpdateMenu();
			Update_DeleteEntry();
			break;

		case Seq.StyleSelect:
			FP_MatchBookEntryList_Normal.inst.UpdateMenu();
			Update_StyleSelect();
			break;

		case Seq.SetTitleMatch:
			Update_TitleMatchSetup();
			break;

		case Seq.RuleSetting:
			if ( !Update_BattleConfig() ) {
				FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.StyleSelect, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner, true );
				seq	= Seq.StyleSelect;
			}
			break;

		case Seq.WrestlerSelect:
			bool check	= Update_WrestlerSelect();
			if ( !check ) {
				FP_MatchBookEntryList_Normal.inst.SetMode( FP_MatchBookEntryList_Normal.Mode.CardSelect, FP_MatchBookEntryList_Normal.EntrySelectMode.EachCorner );
				seq	= Seq.SelectEntry;
			}
			break;

		case Seq.OKDialog:
			if ( !Check_DialogOk() ) {
				ActiveMenu();
			}
			break;

		case Seq.ConfirmDeleteAll:
			ConfirmResult    confirmResult_ConfirmDeleteAll = Update_ConfirmDialog();
			if ( confirmResult_ConfirmDeleteAll == ConfirmResult.Cancel ) {
				ActiveMenu();
			} else if ( confirmResult_ConfirmDeleteAll == ConfirmResult.OK ) {
				All_Entry_Reset();
				ActiveMenu();
			}
			break;

		case Seq.ConfirmExit:
			ConfirmResult    confirmResult_ConfirmExit = Update_ConfirmDialog();
			if ( confirmResult_ConfirmExit == ConfirmResult.Cancel ) {
				ActiveMenu();
			} else if ( confirmResult_ConfirmExit == ConfirmResult.OK ) {
				Fade.inst.FadeOut( 10, 0 );
				if ( menuType == FP_MatchMenuType.Booking ) {
					nextScene	= NextScene.MainMenu;
				} else {
					nextScene	= NextScene.TopMenu;
				}
				seq		= Seq.WaitFadeOut;
			}
			break;

		case Seq.Event:	
			if ( !Dialog_Event.inst.flg_Active ) {
				Destroy ( Dialog_Event.inst.gameObject);
				ActiveMenu();
			}
			break;

		case Seq.TagMatchSelect:
			if ( Update_TagSelect( ) ) {
				//エントリー選手確認ウィンドウ出現待ち
			}
			break;

		// Nothing to poll here; the save window's callbacks change seq.
		case Seq.Save:
			break;

		case Seq.Saving:
			// Waits until the progress data's save finishes, then closes any OK dialog and returns
			// to the menu.
			if ( !FP_ProgressData.isSaving ) {
				CloseDialog_OK();
				ActiveMenu();
			}
			break;

		case Seq.WaitFadeOut:
			// The target scene is loaded only after the fade finishes. The three menu targets also
			// clear GlobalParam.TitleMatch_BeltData, and the CPU target records the show's result
			// before loading.
			if ( Fade.inst.IsFadeFinish() ) {
				if ( nextScene == NextScene.MainMenu ) {
					StartCoroutine( LoadNextScene( "Scene_FP_MainMenu" ) );
					GlobalParam.TitleMatch_BeltData		= null;
				} else if ( nextScene == NextScene.TopMenu ) {
					StartCoroutine( LoadNextScene( "Scene_FP_TopMenu" ) );
					GlobalParam.TitleMatch_BeltData		= null;
				} else if ( nextScene == NextScene.CPU ) {
					MakeMatchResult ();
					StartCoroutine( LoadNextScene( "Scene_FP_Match_Result" ) );
					GlobalParam.TitleMatch_BeltData	= null;	//	Clear TitleMatch
				} else {
					// A skipped match loads the CP scene instead of Match. The battle scene call
					// is passed as onLoad, so it runs after loading finishes and before
					// activation.
					string	nextSceneName	= "Match";
					if ( Org_GlobalParam.flg_SkipMatch_FP ) {
						nextSceneName	= "Scene_FP_MatchCP";
					}

					System.Action	func	= delegate() {
						GlobalParam.Call_BattleSceneAsync( nextSceneName );
					};

					StartCoroutine( LoadNextScene( nextSceneName, func ) );
				}
				// End stops WaitFadeOut from starting the load a second time on later frames.
				seq	= Seq.End;
			}
			break;

		case Seq.End:
			break;
		}
	}
//==============================================================

}
