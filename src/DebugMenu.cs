/*
 * Builds a list of debug menu entries as text objects on the scene's Canvas. On confirm it either
 * writes out data files or fills the shared match settings and switches scene. DebugMenuItem holds
 * each entry's label, grid position and optional value range, and DebugMenu creates one text per
 * entry in Start. Update moves a cursor text beside the selected entry every frame and steps a
 * state machine, FadeIn to Exec to FadeOut to Finished; input is read only in Exec. ApplySetting
 * writes common defaults and then a per-rule preset into GlobalWork's MatchSetting. The Mission
 * entry alone carries a value, which left and right change and UpdateText shows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// One menu row: its label, its position in character cells, and, when hasValue is set, the
/// inclusive range that left and right cycle its value through.
/// </summary>
public class DebugMenuItem
{
	public string	name;
	public	int		x;
	public	int		y;
	public	bool	hasValue;
	/// <summary>
	/// Lower bound of the value; stepping left below it wraps to max_val.
	/// </summary>
	public int		min_val;
	/// <summary>
	/// Upper bound of the value; stepping right past it wraps to min_val.
	/// </summary>
	public int		max_val;
	/// <summary>
	/// Optional lookup table for the GetValTblIdx helpers; every entry in the shown list leaves it
	/// null.
	/// </summary>
	public int[]	valTbl;

	/// <summary>
	/// Positions are grid cells, not pixels; Start multiplies them by the 16-unit character size.
	/// </summary>
	public	DebugMenuItem( string nm, int px, int py, bool hasv, int min, int max, int[] tbl=null )
	{
		name		= nm;
		x			= px;
		y			= py;
		hasValue	= hasv;
		min_val		= min;
		max_val		= max;
		valTbl		= tbl;
	}

	/// <summary>
	/// Linear search for the first slot equal to val. A null table throws when its Length is read.
	/// </summary>
	public static int GetValTblIdx_Int( int[] tbl, int val )
	{
		for ( int i = 0; i < tbl.Length; i++ )
		{
			if ( tbl[i] == val ) return i;
		}
		// A missing value also yields 0, so a miss cannot be told apart from a match in the first
		// slot.
		return 0;
	}

	/// <summary>
	/// Same search as the int version, using exact float equality; a value off by rounding is not
	/// found and gives 0.
	/// </summary>
	public static int GetValTblIdx_Float( float[] tbl, float val )
	{
		for ( int i = 0; i < tbl.Length; i++ )
		{
			if ( tbl[i] == val ) return i;
		}
		return 0;
	}
}


/// <summary>
/// Scene behaviour that owns the debug menu; it reads input, places the cursor and chooses the next
/// scene.
/// </summary>
public class DebugMenu : MonoBehaviour
{
	enum LifeSettingEnum
	{
		Life_100 ,
		Life_50 ,
		Life_10 ,

		Num ,
	}

	/// <summary>
	/// Scene loaded when the fade-out ends; every branch that enters FadeOut assigns it first.
	/// </summary>
	private SceneEnum NextScene = SceneEnum.DebugWrestlerSelector_Blue;

	/// <summary>
	/// Runs in the order FadeIn, Exec, FadeOut, Finished; only Exec accepts input, and Finished
	/// does nothing.
	/// </summary>
	enum StateEnum
	{
		FadeIn ,
		Exec ,
		FadeOut ,
		Finished ,
	}

	/// <summary>
	/// Set in Start, so GetInst returns null until this object's Start has run.
	/// </summary>
	static DebugMenu	Inst;


	public GameObject	Prefab_DebugMenuItemText;

	StateEnum state;

	/// <summary>
	/// Passed as the first argument of each Fade FadeIn and FadeOut call here.
	/// </summary>
	const int ValPosX = 30;

	/*
	 *	文字サイズ 16, 16
	 */
	const float CharW = 16;
	const float CharH = 16;

	/*
	 *	０ノーマルマッチ
	 *	１金網
	 *	２バラ線
	 *	３断崖デスマッチ バラ線
	 *	４断崖デスマッチ 蛍光灯
	 *	５SWAルールマッチ
	 *	６S1ルールマッチ
	 *	７グルーサムファイティング
	 *	８バトルロイヤル ノーマル
	 *	９バトルロイヤル 先勝式
	 *	１０バトルロイヤル エンドレス
	 *	１１バトルロイヤル オーバーザロープ
	 *	１２バトルロイヤル 時間差式
	 */
	enum MenuItemEnum
	{
		/// <summary>
		/// Each value is also an index into DebugMenuItemList and the three per-item arrays, so the
		/// order here must match that list's order.
		/// </summary>
		NormalMatch ,					//	0
		CageDeathmatch ,				//	1
		BarbedWireDeathmatch ,			//	2
		LandmineDeathmatch_BarbedWire ,	//	3
		LandmineDeathmatch_FluorescentLamp ,	//	4
		SWARulesMatch ,					//	5
		S1RulesMatch ,					//	6
		GruesomeFighting ,				//	7
		BattleRoyal_Normal ,			//	8
		BattleRoyal_FirstWin ,			//	9
		BattleRoyal_Endless ,			//	10
		BattleRoyal_OverRope ,			//	11
		BattleRoyal_Time ,				//	12
		Mission ,							//	13
		OutputCostumeData ,				//	14
		OutputWrestlerParamCSV ,		//	15
		SkillViewer ,					//	16
		COSEDIT ,						//	17
		Waza_make ,						//	18
		CharaCraft ,					//	19
		SignboardCraft ,				//	20
		BeltEdit ,						//	21
		RingEdit ,						//	22
		OnlineRoom ,					//	23
		OnlineMenu ,					//	24
		MainMenu ,						//	25

		Num ,
	}

	/// <summary>
	/// Must hold at least MenuItemEnum.Num entries in enum order, or Start and Update index past
	/// its end. There are 26 entries, matching Num. The y values skip rows 11, 17, 19 and 22 to
	/// leave visual gaps.
	/// </summary>
	DebugMenuItem[]	DebugMenuItemList =
	{
		//	試合設定
		new DebugMenuItem( "ノーマルマッチ" ,					3 ,	 3,	false	,0	,0	 ) ,
		new DebugMenuItem( "金網デスマッチ" ,					3,	 4,	false	,0	,0	 ) ,
		new DebugMenuItem( "バラ線発破デスマッチ" ,				3 ,	 5,	false	,0	,0	 ) ,
		new DebugMenuItem( "断崖爆弾デスマッチ・有刺鉄線" ,	3 ,	 6,	false	,0	,0	 ) ,
		new DebugMenuItem( "断崖爆弾デスマッチ・蛍光灯" ,		3 ,	 7,	false	,0	,0	 ) ,
		new DebugMenuItem( "SWA公式ルールマッチ" ,				3 ,	 8,	false	,0	,0	 ) ,
		new DebugMenuItem( "S1ルールマッチ" ,					3 ,	 9,	false	,0	,0	 ) ,
		new DebugMenuItem( "グルーサムファイティング" ,		3 ,	10,	false	,0	,0	 ) ,
		new DebugMenuItem( "バトルロイヤル・ノーマル" ,		3 ,	12,	false	,0	,0	 ) ,
		new DebugMenuItem( "バトルロイヤル・先勝式" ,			3 ,	13,	false	,0	,0	 ) ,
		new DebugMenuItem( "バトルロイヤル・エンドレス" ,		3 ,	14,	false	,0	,0	 ) ,
		new DebugMenuItem( "バトルロイヤル・オーバーザロープ" ,3 ,	15,	false	,0	,0	 ) ,
		new DebugMenuItem( "バトルロイヤル・時間差式" ,		3 ,	16,	false	,0	,0	 ) ,
		new DebugMenuItem( "ミッション" ,						3 ,	18,	true	,0	,55,null ) ,

		new DebugMenuItem( "エディットコスチュームデータ出力" , 3 , 20,	false	,0	,0	 ) ,
		new DebugMenuItem( "レスラーパラメータCSV出力" ,		3 , 21,	false	,0	,0	 ) ,
		new DebugMenuItem( "Skill Viewer" ,						3 , 23,	false	,0	,0	 ) ,
		new DebugMenuItem( "COSEDIT" ,							3 , 24,	false	,0	,0	 ) ,
		new DebugMenuItem( "waza_make" ,						3 , 25,	false	,0	,0	 ) ,
		new DebugMenuItem( "キャラクラフト" ,					3 , 26,	false	,0	,0	 ) ,
		new DebugMenuItem( "サインボードクラフト" ,				3 , 27,	false	,0	,0	 ) ,
		new DebugMenuItem( "ベルトエディット" ,					3 , 28,	false	,0	,0	 ) ,
		new DebugMenuItem( "リングエディット" ,					3 , 29,	false	,0	,0	 ) ,
		new DebugMenuItem( "オンラインルーム" ,					3 , 30,	false	,0	,0	 ) ,
		new DebugMenuItem( "オンラインメニュー" ,					3 , 31,	false	,0	,0	 ) ,
		new DebugMenuItem( "MainMenu" ,							3 , 32,	false	,0	,0	 ) ,

	};

	/// <summary>
	/// Marker text found by name in Start and moved next to the selected row every frame.
	/// </summary>
	Text	text_Cursor;

	/// <summary>
	/// Selected row index, kept within 0 to Num-1 by wrap-around in Update_Exec.
	/// </summary>
	int		curPos;
	Text[]	text_MenuItem = new Text[(int)MenuItemEnum.Num];
	/// <summary>
	/// Only rows with hasValue get an element; the rest stay null, so only the Mission slot may be
	/// written.
	/// </summary>
	Text[]	text_MenuValue = new Text[(int)MenuItemEnum.Num];
	/// <summary>
	/// Current value per row; only the Mission slot is read or changed.
	/// </summary>
	int[]	menuValue = new int[(int)MenuItemEnum.Num];

	public static DebugMenu GetInst()
	{
		return Inst;
	}

	/// <summary>
	/// Frees unused assets and builds the menu before any Update. It needs objects named
	/// Text_Cursor and Canvas in the scene, and the prefab set in the inspector; otherwise Find or
	/// Instantiate yields null and a later access throws.
	/// </summary>
	void Start()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		// Exposes this instance through GetInst and starts in FadeIn, so input is ignored until
		// the fade reports finished.
		Inst		= this;
		state		= StateEnum.FadeIn;

		Fade.GetInst().FadeIn( ValPosX , 0);

		text_Cursor	= GameObject.Find( "Text_Cursor" ).GetComponent<Text>();


		GameObject	Canvas = GameObject.Find( "Canvas" );


		// Creates one label per enum entry, parented to the Canvas so anchoredPosition applies
		// within it.
		for ( int i = 0; i < (int)MenuItemEnum.Num; i++ )
		{
			DebugMenuItem	dmi = DebugMenuItemList[i];

			GameObject go = Instantiate( Prefab_DebugMenuItemText );
			go.transform.SetParent( Canvas.transform );

			text_MenuItem[i]		= go.GetComponent<Text>();
			text_MenuItem[i].text	= dmi.name;

			RectTransform	rt = go.GetComponent<RectTransform>();
			// Converts grid cells to pixels with y pointing down. For the Mission row (3, 18) this
			// gives (48, -288).
			rt.anchoredPosition = new Vector2( CharW * dmi.x, -CharH * dmi.y  );

			// Only Mission passes this test, so a second text is made just for it.
			if ( dmi.hasValue )
			{
				go = Instantiate( Prefab_DebugMenuItemText );
				go.transform.SetParent( Canvas.transform );

				text_MenuValue[i]		= go.GetComponent<Text>();

				rt = go.GetComponent<RectTransform>();
				// The value text is placed with a factor of 46 rather than CharW. For x = 3 it
				// starts at 138, to the right of the label at 48.
				rt.anchoredPosition = new Vector2( 46 * dmi.x, -CharH * dmi.y  );
			}

		}

		// Starts the Mission value from the mission number already in the shared settings.
		MatchSetting	cms = GlobalWork.GetInst().MatchSetting;

		menuValue[(int)MenuItemEnum.Mission]	= cms.missionNo;
		// A negative stored mission number becomes 0, so the first mission is shown and the value
		// stays in its 0 to 55 range.
		if ( menuValue[(int)MenuItemEnum.Mission] < 0 )
		{
			menuValue[(int)MenuItemEnum.Mission]  = 0;
		}

		// Fills the Mission value text once, because Update_Exec does not run until the fade-in
		// ends.
		UpdateText();

		MyMusic.Init();
	}

	/// <summary>
	/// Writes a complete rule preset for the selected row into the shared MatchSetting. Common
	/// fields are set first, then the switch on curPos overrides the rest. Rows without a case,
	/// such as SkillViewer, get only the common fields. With curPos at SkillViewer, for example, no
	/// case matches and missionNo stays -1.
	/// </summary>
	void ApplySetting()
	{
		MatchSetting	cms = GlobalWork.inst.MatchSetting;

		cms.ComLevel				= 3;
		cms.leaguePointMode			= LeaguePointMode._2Points;
		cms.isShowAtkCol			= false;
		cms.isExchangeOfStriking	= true;
		cms.matchBGM				= MatchBGM.FireProWrestling;
		cms.RefereeID				= RefereeID.MrJudgement;

		cms.MatchCnt				= 1;
		cms.isSkipEntranceScene		= false;
		cms.isDisableTimeCount		= false;

		cms.isSuppressWinJingle_Blue	= false;
		cms.isSuppressWinJingle_Red		= false;

		// Cleared here for every row; the Mission case below then calls the mission manager with
		// the chosen number.
		cms.missionNo					= -1;

		cms.ringID = RingID.SWA;


		// Each case sets the same fields in full, so no value lingers from an earlier preset in
		// these fields.
		switch ( (MenuItemEnum)curPos )
		{
			//	ノーマル
			case MenuItemEnum.NormalMatch:
				cms.arena					= VenueEnum.BigGardenArena;
				cms.VictoryCondition		= VictoryConditionEnum.Count3;
				cms.TKOCount				= 3;
				cms.isS1Rule				= false;
				cms.isRopeCheck				= true;
				cms.isOutOfRingCount		= true;
				cms.isFoulCount				= true;
				cms.isCutPlay				= true;
				cms.isOverTheTopRopeOn		= false;
				cms.isTornadoBattle			= false;
				cms.isLumberjack			= false;
				cms.isElimination			= false;
				cms.is10CountKO				= false;
				cms.is3GameMatch			= false;
				cms.BattleRoyalKind			= BattleRoyalKindEnum.Off;
				cms.MatchTime				= 30;
				cms.RoundNum				= 0;
				cms.ExplosionTime			= 0;
				cms.CriticalRate			= CriticalRateEnum.Normal;
				cms.InitialWeaponNum		= 0;

				break;



			//	金網
			case MenuItemEnum.CageDeathmatch:
				cms.arena					= VenueEnum.Cage;
				cms.VictoryCondition		= VictoryConditionEnum.OnlyEscape;
				cms.TKOCount				= 3;
				cms.isS1Rule				= false;
				cms.isRopeCheck				= true;
				cms.isOutOfRingCount		= false;
				cms.isFoulCount				= false;
				cms.isCutPlay				= false;
				cms.isOverTheTopRopeOn		= false;
				cms.isTornadoBattle			= true;
				cms.isLumberjack			= false;
				cms.isElimination			= false;
				cms.is10CountKO				= false;
				cms.is3GameMatch			= false;
				cms.BattleRoyalKind			= BattleRoyalKindEnum.Off;
				cms.MatchTime				= 30;
				cms.RoundNum				= 0;
				cms.ExplosionTime			= 0;
				cms.CriticalRate			= CriticalRateEnum.Normal;
				cms.InitialWeaponNum		= 0;
				break;

			//	有刺鉄線
			case MenuItemEnum.BarbedWireDeathmatch:
				cms.arena					= VenueEnum.BarbedWire;
				cms.VictoryCondition		= VictoryConditionEnum.Count3;
				cms.TKOCount				= 3;
				cms.isS1Rule				= false;
				cms.isRopeCheck				= false;
				cms.isOutOfRingCount		= false;
				cms.isFoulCount				= false;
				cms.isCutPlay				= false;
				cms.isOverTheTopRopeOn		= false;
				cms.isTornadoBattle			= true;
				cms.isLumberjack			= false;
				cms.isElimination			= false;
				cms.is10CountKO				= false;
				cms.is3GameMatch			= false;
				cms.BattleRoyalKind			= BattleRoyalKindEnum.Off;
				cms.MatchTime				= 30;
				cms.RoundNum				= 0;
				// This rule alone gives a non-zero ExplosionTime.
				cms.ExplosionTime			= 15;
				cms.CriticalRate			= CriticalRateEnum.Normal;
				cms.InitialWeaponNum		= 0;
				break;

			//	蛍光灯
			case MenuItemEnum.LandmineDeathmatch_BarbedWire:
			case MenuItemEnum.LandmineDeathmatch_FluorescentLamp:
				// Both mine rows share this body and differ only in the arena chosen here.
				if ( curPos == (int)MenuItemEnum.LandmineDeathmatch_BarbedWire )
				{
					cms.arena				= VenueEnum.LandMine_BarbedWire;
				}
				else
				{
					cms.arena				= VenueEnum.LandMine_FluorescentLamp;
				}
				cms.VictoryCondition		= VictoryConditionEnum.Count3;
				cms.TKOCount				= 3;
				cms.isS1Rule				= false;
				cms.isRopeCheck				= false;
				cms.isOutOfRingCount		= false;
				cms.isFoulCount				= false;
				cms.isCutPlay				= false;
				cms.isOverTheTopRopeOn		= false;
				cms.isTornadoBattle			= true;
				cms.isLumberjack			= true;
				cms.isElimination			= false;
				cms.is10CountKO				= false;
				cms.is3GameMatch			= false;
				cms.BattleRoyalKind			= BattleRoyalKindEnum.Off;
				cms.MatchTime				= 30;
				cms.RoundNum				= 0;
				cms.ExplosionTime			= 0;
				cms.CriticalRate			= CriticalRateEnum.Normal;
				cms.InitialWeaponNum		= 0;
				break;

			//	SWA
			case MenuItemEnum.SWARulesMatch:
				cms.arena					= VenueEnum.BigGardenArena;
				cms.VictoryCondition		= VictoryConditionEnum.OnlyGiveUp;
				cms.TKOCount				= 3;
				cms.isS1Rule				= false;
				cms.isRopeCheck				= true;
				cms.isOutOfRingCount		= false;
				cms.isFoulCount				= false;
				cms.isCutPlay				= false;
				cms.isOverTheTopRopeOn		= false;
				cms.isTornadoBattle			= false;
				cms.isLumberjack			= true;
				cms.isElimination			= false;
				cms.is10CountKO				= true;
				cms.is3GameMatch			= false;
				cms.BattleRoyalKind			= BattleRoyalKindEnum.Off;
				cms.MatchTime				= 10;
				cms.RoundNum				= 3;
				cms.ExplosionTime			= 0;
				cms.CriticalRate			= CriticalRateEnum.Normal;
				cms.InitialWeaponNum		= 0;
				break;

			//	S
			case MenuItemEnum.S1RulesMatch:
				cms.arena					= VenueEnum.BigGardenArena;
				cms.VictoryCondition		= VictoryConditionEnum.OnlyGiveUp;
				cms.TKOCount				= 3;
				cms.isS1Rule				= true;
				cms.isRopeCheck				= false;
				cms.isOutOfRingCount		= false;
				cms.isFoulCount				= true;
				cms.isCutPlay				= false;
				cms.isOverTheTopRopeOn		= false;
				cms.isTornadoBattle			= false;
				cms.isLumberjack			= false;
				cms.isElimination			= false;
				cms.is10CountKO				= true;
				cms.is3GameMatch			= false;
				cms.BattleRoyalKind			= BattleRoyalKindEnum.Off;
				cms.MatchTime				= 3;
				cms.RoundNum				= 5;
				cms.ExplosionTime			= 0;
				cms.CriticalRate			= CriticalRateEnum.Normal;
				cms.InitialWeaponNum		= 0;
				break;

			//	グルーサムファイティング
			case MenuItemEnum.GruesomeFighting:
				cms.arena					= VenueEnum.Dodecagon;
				cms.VictoryCondition		= VictoryConditionEnum.OnlyGiveUp;
				cms.TKOCount				= 3;
				cms.isS1Rule				= false;
				cms.isRopeCheck				= false;
				cms.isOutOfRingCount		= false;
				cms.isFoulCount				= false;
				cms.isCutPlay				= false;
				cms.isOverTheTopRopeOn		= false;
				cms.isTornadoBattle			= false;
				cms.isLumberjack			= false;
				cms.isElimination			= false;
				cms.is10CountKO				= true;
				cms.is3GameMatch			= false;
				cms.BattleRoyalKind			= BattleRoyalKindEnum.Off;
				cms.MatchTime				= 3;
				cms.RoundNum				= 5;
				cms.ExplosionTime			= 0;
				cms.CriticalRate			= CriticalRateEnum.Normal;
				cms.InitialWeaponNum		= 0;
				break;

			//	バトルロイヤル　ノーマル
			case MenuItemEnum.BattleRoyal_Normal:
				cms.arena					= VenueEnum.BigGardenArena;
				cms.VictoryCondition		= VictoryConditionEnum.Count3;
				cms.TKOCount				= 3;
				cms.isS1Rule				= false;
				cms.isRopeCheck				= true;
				cms.isOutOfRingCount		= true;
				cms.isFoulCount				= true;
				cms.isCutPlay				= false;
				cms.isOverTheTopRopeOn		= false;
				cms.isTornadoBattle			= false;
				cms.isLumberjack			= false;
				cms.isElimination			= false;
				cms.is10CountKO				= false;
				cms.is3GameMatch			= false;
				cms.BattleRoyalKind			= BattleRoyalKindEnum.Normal;
				cms.MatchTime				= 30;
				cms.RoundNum				= 0;
				cms.ExplosionTime			= 0;
				cms.CriticalRate			= CriticalRateEnum.Normal;
				cms.InitialWeaponNum		= 0;
				break;

			//	バトルロイヤル　先勝式
			case MenuItemEnum.BattleRoyal_FirstWin:
				cms.arena					= VenueEnum.BigGardenArena;
				cms.VictoryCondition		= VictoryConditionEnum.Count3;
				cms.TKOCount				= 3;
				cms.isS1Rule				= false;
				cms.isRopeCheck				= true;
				cms.isOutOfRingCount		= false;
				cms.isFoulCount				= false;
				cms.isCutPlay				= false;
				cms.isOverTheTopRopeOn		= false;
				cms.isTornadoBattle			= false;
				cms.isLumberjack			= false;
				cms.isElimination			= false;
				cms.is10CountKO				= false;
				cms.is3GameMatch			= false;
				cms.BattleRoyalKind			= BattleRoyalKindEnum.WinFirst;
				cms.MatchTime				= 30;
				cms.RoundNum				= 0;
				cms.ExplosionTime			= 0;
				cms.CriticalRate			= CriticalRateEnum.Normal;
				cms.InitialWeaponNum		= 0;
				break;

			//	バトルロイヤル　エンドレス
			case MenuItemEnum.BattleRoyal_Endless:
				cms.arena						= VenueEnum.BigGardenArena;
				cms.VictoryCondition		= VictoryConditionEnum.Count3;
				cms.TKOCount				= 3;
				cms.isS1Rule				= false;
				cms.isRopeCheck				= true;
				cms.isOutOfRingCount		= true;
				cms.isFoulCount				= true;
				cms.isCutPlay				= false;
				cms.isOverTheTopRopeOn		= false;
				cms.isTornadoBattle			= false;
				cms.isLumberjack			= false;
				cms.isElimination			= false;
				cms.is10CountKO				= false;
				cms.is3GameMatch			= false;
				cms.BattleRoyalKind			= BattleRoyalKindEnum.Endless;
				cms.MatchTime				= 30;
				cms.RoundNum				= 0;
				cms.ExplosionTime			= 0;
				cms.CriticalRate			= CriticalRateEnum.Normal;
				cms.InitialWeaponNum		= 0;
				break;

			//	バトルロイヤル　オーバーザロープ
			case MenuItemEnum.BattleRoyal_OverRope:
				cms.arena					= VenueEnum.BigGardenArena;
				cms.VictoryCondition		= VictoryConditionEnum.Count3;
				cms.TKOCount				= 3;
				cms.isS1Rule				= false;
				cms.isRopeCheck				= true;
				cms.isOutOfRingCount		= false;
				cms.isFoulCount				= true;
				cms.isCutPlay				= false;
				cms.isOverTheTopRopeOn		= true;
				cms.isTornadoBattle			= false;
				cms.isLumberjack			= false;
				cms.isElimination			= false;
				cms.is10CountKO				= false;
				cms.is3GameMatch			= false;
				cms.BattleRoyalKind			= BattleRoyalKindEnum.LoseOnRingOut;
				cms.MatchTime				= 30;
				cms.RoundNum				= 0;
				cms.ExplosionTime			= 0;
				cms.CriticalRate			= CriticalRateEnum.Normal;
				cms.InitialWeaponNum		= 0;
				break;

			//	バトルロイヤル　時間差式
			case MenuItemEnum.BattleRoyal_Time:
				cms.arena					= VenueEnum.BigGardenArena;
				cms.VictoryCondition		= VictoryConditionEnum.Count3;
				cms.TKOCount				= 3;
				cms.isS1Rule				= false;
				cms.isRopeCheck				= true;
				cms.isOutOfRingCount		= false;
				cms.isFoulCount				= true;
				cms.isCutPlay				= false;
				cms.isOverTheTopRopeOn		= false;
				cms.isTornadoBattle			= false;
				cms.isLumberjack			= false;
				cms.isElimination			= false;
				cms.is10CountKO				= false;
				cms.is3GameMatch			= false;
				cms.BattleRoyalKind			= BattleRoyalKindEnum.RoyalRumble;
				cms.MatchTime				= 30;
				cms.RoundNum				= 0;
				cms.ExplosionTime			= 0;
				cms.CriticalRate			= CriticalRateEnum.Normal;
				cms.InitialWeaponNum		= 0;
				break;

			//	ミッション
			case MenuItemEnum.Mission:
				// This case sets no fields directly; the mission manager sets up the match from
				// the selected mission number.
				MissionManager.GetInst().InitMatchSettingForMission( menuValue[(int)MenuItemEnum.Mission] );
				break;
		}
	}

	/// <summary>
	/// Only the Mission value text is refreshed. A known mission shows its index text and the title
	/// in the saved language. Otherwise it shows the one-based number, for example value 4 gives "5
	/// Empty".
	/// </summary>
	void UpdateText()
	{
		MissionData  md = MissionManager.GetInst().GetMissionData( menuValue[(int)MenuItemEnum.Mission] );
		if ( md != null )
		{
			text_MenuValue[(int)MenuItemEnum.Mission].text	= md.missionIndexText + " " + md.titleText[ (int)SaveData.inst.optionSettings.language ];
		}
		else
		{
			text_MenuValue[(int)MenuItemEnum.Mission].text	= (menuValue[(int)MenuItemEnum.Mission]+1).ToString() + " Empty";
		}
	}

	/// <summary>
	/// Handles at most one action per frame, in order: down, up, confirm or Start, right, left.
	/// Since these are else-if branches, a frame with down held never reaches confirm. The value
	/// text is refreshed at the end whatever happened.
	/// </summary>
	void Update_Exec()
	{
		DebugMenuItem	dmi		= DebugMenuItemList[curPos];
		SaveData		sd		= SaveData.inst;

		// Repeating input lets a held button keep moving the cursor. It wraps: down from 25 goes
		// to 0, and up from 0 goes to 25.
		if ( GamePadMan.GetButtonRepeating( PadPort.Any , ButtonAct.CursorDown ) )
		{
			curPos++;
			if ( curPos >= (int)MenuItemEnum.Num ) curPos = 0;
		}
		else if ( GamePadMan.GetButtonRepeating( PadPort.Any , ButtonAct.CursorUp ) )
		{
			curPos--;
			if ( curPos < 0 ) curPos = (int)MenuItemEnum.Num-1;
		}
		else if ( GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.Confirm ) ||
				GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.Start ) 	)
		{
			// File-output rows stay in Exec, so the menu remains usable after writing.
			if ( curPos == (int)MenuItemEnum.OutputCostumeData )
			{
				for ( int i = 0; i < sd.editWrestlerData.Count; i++ )
				{
					// Zero-padded to three digits, so edit index 7 gives wcos_007.bytes and
					// referee index 7 gives rcos_007.bytes.
					string	fileNo = string.Format( "{0:D3}" , i );
					PresetCostumeDataMan.OutputCostumeData( "wcos_" + fileNo + ".bytes" , sd.editWrestlerData[i].appearanceData );
				}
				for ( int i = 0; i < sd.editRefereeData.Count; i++ )
				{
					string	fileNo = string.Format( "{0:D3}" , i );
					RefereeData	rd = sd.editRefereeData[i];
					PresetCostumeDataMan.OutputCostumeData( "rcos_" + fileNo + ".bytes" , rd.appearanceData );
				}
			}
			else if ( curPos == (int)MenuItemEnum.OutputWrestlerParamCSV )
			{
				TableConvert.OutputWrestlerParam_CSV();
			}
			else if ( curPos == (int)MenuItemEnum.SkillViewer )
			{
				// Runs with curPos at SkillViewer, so only the common fields of ApplySetting are
				// written.
				ApplySetting();

				NextScene	= SceneEnum.SkillViewer;
				Fade.GetInst().FadeOut( ValPosX , -1 );
				state = StateEnum.FadeOut;
			}
			else if ( curPos == (int)MenuItemEnum.COSEDIT )
			{
				NextScene	= SceneEnum.COSEDIT;
				Fade.GetInst().FadeOut( ValPosX , -1 );
				state = StateEnum.FadeOut;
			}
			else if ( curPos == (int)MenuItemEnum.Waza_make )
			{
				NextScene	= SceneEnum.waza_make;
				Fade.GetInst().FadeOut( ValPosX , -1 );
				state = StateEnum.FadeOut;
			}
			else if ( curPos == (int)MenuItemEnum.CharaCraft )
			{
				NextScene	= SceneEnum.CharaCraft;
				PaintTool.Pnt_PaintToolGlobal.GetInst().craftType = PaintTool.CraftTypeEnum.CharaCraft;

				Fade.GetInst().FadeOut( ValPosX , -1 );
				state = StateEnum.FadeOut;
			}
			else if ( curPos == (int)MenuItemEnum.SignboardCraft )
			{
				NextScene	= SceneEnum.SignboardCraft;
				PaintTool.Pnt_PaintToolGlobal.GetInst().craftType = PaintTool.CraftTypeEnum.SignboardCraft;

				Fade.GetInst().FadeOut( ValPosX , -1 );
				state = StateEnum.FadeOut;
			}
			else if ( curPos == (int)MenuItemEnum.BeltEdit )
			{
				// This branch and RingEdit start no fade-out. FadeOut loads the scene once Fade
				// reports its fade finished.
				NextScene	= SceneEnum.BeltEdit;
				state = StateEnum.FadeOut;
			}
			else if ( curPos == (int)MenuItemEnum.RingEdit )
			{
				NextScene	= SceneEnum.RingEdit;
				state = StateEnum.FadeOut;
			}
			else if ( curPos == (int)MenuItemEnum.OnlineRoom )
			{
				NextScene	= SceneEnum.OnlineRoom;
				Fade.GetInst().FadeOut( ValPosX , -1 );
				state = StateEnum.FadeOut;
			}
			else if ( curPos == (int)MenuItemEnum.OnlineMenu )
			{
				NextScene	= SceneEnum.OnlineMenu;
				Fade.GetInst().FadeOut( ValPosX , -1 );
				state = StateEnum.FadeOut;
			}
			else if ( curPos == (int)MenuItemEnum.Mission )
			{
				// Confirm does nothing for a mission number with no data, matching the "Empty"
				// label.
				MissionData	md = MissionManager.GetInst().GetMissionData( menuValue[(int)MenuItemEnum.Mission] );
				if ( md != null )
				{
					ApplySetting();

					NextScene	= SceneEnum.Match;
					Fade.GetInst().FadeOut( ValPosX , -1 );
					state = StateEnum.FadeOut;
				}
			}
			else if ( curPos == (int)MenuItemEnum.MainMenu )
			{
				NextScene	= SceneEnum.MainMenu;
				Fade.GetInst().FadeOut( ValPosX , -1 );
				state = StateEnum.FadeOut;
			}
			else
			{
				// Reached only by the thirteen match-rule rows, which all lead to the rule
				// selector scene with their preset applied.
				ApplySetting();

				NextScene	= SceneEnum.DebugRuleSelector;
				Fade.GetInst().FadeOut( ValPosX , -1 );
				state = StateEnum.FadeOut;
			}
		}
		else if ( GamePadMan.GetButtonRepeating( PadPort.Any , ButtonAct.CursorRight ) 	)
		{
			// Ignored while up or down is held, so a diagonal press does not change the value.
			if ( !GamePadMan.GetButton( PadPort.Any , ButtonAct.CursorUp ) &&
					!GamePadMan.GetButton( PadPort.Any , ButtonAct.CursorDown ) 	)
			{
				if ( dmi.hasValue )
				{
					// Wraps within the inclusive range. For Mission, 55 plus one becomes 0, and
					// below, 0 minus one becomes 55.
					menuValue[curPos]++;
					if ( menuValue[curPos] > dmi.max_val )
					{
						menuValue[curPos]  = dmi.min_val;
					}
				}
			}
		}
		else if ( GamePadMan.GetButtonRepeating( PadPort.Any , ButtonAct.CursorLeft ) 	)
		{
			if ( !GamePadMan.GetButton( PadPort.Any , ButtonAct.CursorUp ) &&
					!GamePadMan.GetButton( PadPort.Any , ButtonAct.CursorDown ) 	)
			{
				if ( dmi.hasValue )
				{
					menuValue[curPos]--;
					if ( menuValue[curPos] < dmi.min_val )
					{
						menuValue[curPos]  = dmi.max_val;
					}
				}
			}
		}

		UpdateText();
	}

	/// <summary>
	/// Places the cursor before the state check, so it follows the selected row in every state,
	/// then runs the current state.
	/// </summary>
	void Update()
	{
		DebugMenuItem	dmi = DebugMenuItemList[curPos];

		RectTransform	rt = this.text_Cursor.GetComponent<RectTransform>();

		// Two characters left of the label. For x = 3 and y = 18 this gives (16, -288).
		rt.anchoredPosition = new Vector2( CharW * ( dmi.x -2 ), -CharH * dmi.y  );

		switch( state )
		{
		case StateEnum.FadeIn:
			if ( Fade.GetInst().IsFadeFinish() )
			{
				state = StateEnum.Exec;
			}
			break;

		case StateEnum.Exec:
			Update_Exec();
			break;

		case StateEnum.FadeOut:
			if ( Fade.GetInst().IsFadeFinish() )
			{
				// Loads through the scene name table indexed by NextScene. Finished then stops
				// further loads while the old scene is still active.
				SceneManager.LoadScene( SceneData.SceneName[(int)NextScene] );
				state = StateEnum.Finished;
			}

			break;

		case StateEnum.Finished:
			break;
		}

	}

	/// <summary>
	/// Coroutine that loads a scene in the background and activates it once loading has reached the
	/// 0.9 progress mark.
	/// </summary>
	IEnumerator LoadNext(string _scene_name)
	{
		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);

		// With activation off, Unity's progress stops at 0.9 until activation is allowed again, so
		// the loop below ends there.
		async.allowSceneActivation = false;

		while (async.progress < 0.9f)
		{
			// Waits about one frame per check.
			yield return new WaitForSeconds(0f);
		}

		async.allowSceneActivation = true;

		// Waits for the activation to finish after allowing it.
		yield return async;
	}
}
