using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's global state: the selected wrestlers, the match configuration of every mode, the
/// tournament bracket, and the routing between the menu, match and result scenes.
/// </summary>
public class GlobalParam
{
	//=========================================================================================
	//	Types
	//=========================================================================================

	/// <summary>
	/// Match configuration items. The value indexes the third dimension of
	/// SaveData.MatchConfig (33 items) and the 32-item online rule list
	/// (Menu_OnlineRoom_RuleWindow.MatchTable), so the order is fixed.
	/// </summary>
	public enum CFG_VAL
	{
		TagType,					// 0
		SETTLE1,					// 1
		SETTLE2,					// 2
		TIME,						// 3
		MATCH_COUNT,				// 4
		OVER_THE_TOPROPE,			// 5
		CHK_ROPE,					// 6
		CHK_ELIMINAION,				// 7
		CHK_LUMBER_JACK,			// 8
		CHK_TORNADO,				// 9
		CHK_CUT_PLAY,				// 10
		CHK_FOUL_PLAY,				// 11
		CHK_RINGOUT_COUNT,			// 12
		BGM_BATTLE,					// 13
		COM_LEVEL,					// 14
		GAME_SPEED,					// 15
		CRITICAL_LEVEL,				// 16
		DEADLY_WEAPON,				// 17
		EXPLOSION_TIME,				// 18
		ROUND_COUNT,				// 19
		TKO_COUNT,					// 20
		CORNER_OPTION,				// 21
		CHK_COM_SKIP,				// 22
		TITLE,						// 23
		RING,						// 24
		REFEREE,					// 25
		ENTRANCE_MODE,				// 26
		POINT_TYPE,					// 27
		VENUE,						// 28
		BLOCK_COUNT,				// 29
		TOURNAMENT_FINAL_MATCH_NUM,	// 30
		IntrutionRate,				// 31
		STYLE,						// 32
		Num,
		NotVal = -1,
	}

	/// <summary>
	/// Guide (help text) IDs. StringData.GetInfohDescription maps each *_START.. *_LEN range onto
	/// its InfohText table; the fixed values are the ones that callers compute
	/// (ENTRYL_START + cursor = 123 + cursor, RSV_START + cursor = 505 + cursor,
	/// AIA_START + 14/15 = 30014/30015).
	/// </summary>
	public enum IFH_VAL
	{
		infoh_none = 0,

		// InfohText_002: match setting menu
		MSELC_START = 100,
		infoh_002_02 = MSELC_START + 1,
		infoh_002_11 = MSELC_START + 10,
		MSELC_LEN = MSELC_START + 10,

		// InfohText_003: title select
		ENTRY_START = 115,
		infoh_003_01 = ENTRY_START,
		ENTRY_LEN = ENTRY_START,

		// InfohText_008: entry list buttons (tournament and league setting)
		ENTRYL_START = 123,
		REGIST_ENTRY_LIST_BTN0 = ENTRYL_START,
		infoh_008_12 = ENTRYL_START + 11,
		ENTRYL_LEN = ENTRYL_START + 11,

		// InfohText_012: tournament play menu
		TMENU_START = 140,
		infoh_009_01 = TMENU_START,
		infoh_012_01 = TMENU_START + 3,
		infoh_012_02 = TMENU_START + 4,
		infoh_012_03 = TMENU_START + 4,
		infoh_012_04 = TMENU_START + 3,
		TMENU_LEN = TMENU_START + 4,

		// InfohText_019: league play menu
		LMENU_START = 150,
		infoh_019_01 = LMENU_START,
		infoh_019_02,
		infoh_019_03,
		infoh_019_04,
		infoh_019_05,
		infoh_019_06,
		infoh_019_07,
		infoh_019_08,
		infoh_019_09,
		infoh_019_10,
		LMENU_LEN = infoh_019_10,

		// InfohText_034: online room creation
		ERDT_START = 160,
		infoh_034_01 = ERDT_START,
		infoh_034_02,
		infoh_034_03,
		infoh_034_04,
		infoh_034_05,
		infoh_034_06,
		infoh_034_07,
		infoh_034_08,
		infoh_034_09,
		infoh_034_10,
		ERDT_LEN = infoh_034_10,

		// InfohText_035: online room
		RMDET_START = 170,
		infoh_035_07 = RMDET_START + 6,
		RMDET_LEN = RMDET_START + 19,

		// InfohText_044: referee edit
		DT_START = 200,
		infoh_044_19 = DT_START + 18,
		DT_LEN = DT_START + 21,

		// InfohText_045: parts list
		MTAL_START = 230,
		infoh_045_01 = MTAL_START,
		infoh_045_02,
		MTAL_LEN = infoh_045_02,

		// InfohText_046: colour picker
		OPL_START = 235,
		infoh_046_01 = OPL_START,
		OPL_LEN = OPL_START,

		// InfohText_047: skill menu
		SS_START = 300,
		infoh_047_01 = SS_START,
		infoh_047_02,
		infoh_047_03,
		infoh_047_04,
		infoh_047_05,
		infoh_047_06,
		infoh_047_07,
		infoh_047_08,
		infoh_047_09,
		infoh_047_10,
		infoh_047_11,
		infoh_047_12,
		infoh_047_13,
		infoh_047_14,
		infoh_047_15,
		infoh_047_16,
		infoh_047_17,
		infoh_047_18,
		infoh_047_19,
		infoh_047_20,
		infoh_047_21,
		infoh_047_22,
		infoh_047_23,
		infoh_047_24,
		infoh_047_25,
		infoh_047_26,
		infoh_047_27,
		SS_LEN = infoh_047_27,

		// InfohText_047L1 to L4: fight style, reversal, critical and special-skill lists
		RToptL_START = 330,
		RToptL_LEN = RToptL_START + 15,
		SSBV_START = 350,
		SSBV_LEN = SSBV_START + 13,
		CRTcL_START = 370,
		CRTcL_LEN = CRTcL_START + 5,
		RSLcL_START = 380,
		RSLcL_LEN = RSLcL_START + 21,

		// InfohText_048: wrestler parameters, one entry per cursor row
		PR_START = 480,
		IFH_WRESTLER_PARAM_BEGIN = PR_START,
		PR_LEN = PR_START + 24,

		// InfohText_049: move setting buttons (voice, move attribute, move)
		RSV_START = 505,
		RSV_LEN = RSV_START + 2,

		// InfohText_051: CPU logic
		AIP_START = 520,
		AIP_LEN = AIP_START + 28,

		// InfohText_058: referee parameters
		RDT_START = 560,
		infoh_058_10 = RDT_START + 9,
		RDT_LEN = RDT_START + 9,

		// InfohText_063 / 066: team creation and team data
		TDT_START = 580,
		EDIT_0 = TDT_START,
		TDT_LEN = TDT_START + 4,
		TDTL_START = 590,
		TEAMID_CHOICE_SHORT = TDTL_START,
		TDTL_LEN = TDTL_START + 3,

		// InfohText_074: ring edit
		DEL_START = 600,
		DEL_LEN = DEL_START + 14,

		// InfohText_080: belt edit
		BLT_START = 620,
		BLT_LEN = BLT_START + 8,

		// InfohText_093: move name change
		MSL_START = 640,
		infoh_093_01 = MSL_START,
		infoh_093_02,
		infoh_093_03,
		infoh_093_04,
		infoh_093_05,
		infoh_093_06,
		MSL_LEN = infoh_093_06,

		// Entries without a table of their own
		RESULT_MENU_OPPONENT_CURSOR = 700,
		RESULT_MENU_OPPONENT_CURSOR_YBUTTON,

		// InfohText_999: the single entries (AIA_START < id < AIA_LEN, entry id - AIA_START - 1)
		AIA_START = 30000,
		infoh_005_00,			// 30001: entrants and costumes
		infoh_020_00,			// 30002: win/loss table
		infoh_028_00 = AIA_START + 6,	// title history
		infoh_029_00,			// title history with user name
		infoh_029_01,			// title history without user name
		infoh_030_00,			// mission objective
		infoh_031_00,			// mission objective and rules
		infoh_032_00,			// mission rules
		infoh_050_00,			// move category filter
		infoh_050_01,			// move list
		PRS_CPULOGIC_INPUT,		// 30014: logic percentages
		PRS_CPULOGIC_SELECT,	// 30015: logic percentages
		infoh_064_00,			// team placement
		infoh_065_00,			// team setting
		infoh_067_00,			// promotion to transfer
		infoh_067_01,			// team move
		infoh_069_00 = AIA_START + 21,	// wrestler to re-order
		infoh_069_01,			// wrestler move
		infoh_081_00,			// colour picker
		infoh_082_00,			// design element
		infoh_083_00,			// design element
		infoh_099_00 = AIA_START + 27,	// start the finals
		infoh_099_01,			// display the winner
		infoh_059_00,			// body size
		infoh_059_01,			// finalize
		AIA_LEN,
		infoh_204 = infoh_099_00,
		infoh_205 = infoh_099_01,
		PARAM_LOGIC_PERCENT_M1 = PRS_CPULOGIC_INPUT,
		PARAM_LOGIC_PERCENT_P1 = PRS_CPULOGIC_SELECT,
	}

	/// <summary>
	/// Game mode of the current match. The first four index the first dimension of
	/// SaveData.MatchConfig and Dialog_BattleConfig_Param.ButtonListTbl.
	/// </summary>
	public enum BattleMode
	{
		OneNightMatch,
		Tournament,
		OpenLeague,
		BattleRoyal,
		MissionMode,
	}

	/// <summary>
	/// The main-menu mode last entered; Menu_SceneManager.Recover_Environment puts the cursor back
	/// on it.
	/// </summary>
	public enum SceneMode
	{
		TitleView,
		OneNightMatch,
		Tournament,
		OpenLeague,
		BattleRoyal,
		Mission,
		OnLine,
		CraftMode,
		Credit,
		USBImport,
		Org_Mode,
		StoryMode,
	}

	/// <summary>
	/// Create-mode sub mode; the value is the row of Menu_SceneManager.Button_CraftMode_1.
	/// </summary>
	public enum CraftMode
	{
		Edit_Wrestler,
		Edit_Referee,
		Edit_Team,
		Edit_Ring,
		Edit_Belt,
		Work_Shop,
		Change_MoveName,
	}

	/// <summary>
	/// Battle royal rules, in the order of the battle royal row of ButtonListTbl. A battle royal
	/// keeps its rule in m_BattleRule, cast to MatchType.
	/// </summary>
	public enum BattleRule_BR
	{
		Normal,
		ReadyToWin,
		Endless,
		OverTheRope,
		TimeLag,
	}

	public enum TournamentOrLeague
	{
		Tournament,
		League,
	}

	/// <summary>
	/// What the result screen shows for a title match.
	/// </summary>
	public enum TitleMatchPrdKind
	{
		None,
		NewChampion,
		Defended,
		LostChampionship,
		FailedToTakeOver,
	}

	/// <summary>
	/// One entry (a wrestler or a team of up to four) of a tournament or league.
	/// </summary>
	public struct TOURNAMENT_REGIST_DATA
	{
		/// <summary>Gauge value that means "full" (no carried-over damage).</summary>
		public const float GAUGE_FULL = 65535f;

		public bool isEntried;
		public int orgEntryIdx_League;
		/// <summary>League points of the entry.</summary>
		public int point;

		public WrestlerID wrestler_idx0;
		public WrestlerID wrestler_idx1;
		public WrestlerID wrestler_idx2;
		public WrestlerID wrestler_idx3;

		public MenuPadKind ctrl_idx0;
		public MenuPadKind ctrl_idx1;
		public MenuPadKind ctrl_idx2;
		public MenuPadKind ctrl_idx3;

		public int costume_idx0;
		public int costume_idx1;
		public int costume_idx2;
		public int costume_idx3;

		public float life0, life1, life2, life3;
		public float sp0, sp1, sp2, sp3;
		public float hp_neck0, hp_neck1, hp_neck2, hp_neck3;
		public float hp_arm0, hp_arm1, hp_arm2, hp_arm3;
		public float hp_waist0, hp_waist1, hp_waist2, hp_waist3;
		public float hp_leg0, hp_leg1, hp_leg2, hp_leg3;

		public void Clear()
		{
			isEntried = false;
			orgEntryIdx_League = -1;
			point = 0;
			wrestler_idx0 = wrestler_idx1 = wrestler_idx2 = wrestler_idx3 = WrestlerID.Invalid;
			ctrl_idx0 = ctrl_idx1 = ctrl_idx2 = ctrl_idx3 = MenuPadKind.Invalid;
			costume_idx0 = costume_idx1 = costume_idx2 = costume_idx3 = 0;
			ResetGauge();
		}

		public void Set(TOURNAMENT_REGIST_DATA d)
		{
			this = d;
		}

		void ResetGauge()
		{
			life0 = life1 = life2 = life3 = GAUGE_FULL;
			sp0 = sp1 = sp2 = sp3 = GAUGE_FULL;
			hp_neck0 = hp_neck1 = hp_neck2 = hp_neck3 = GAUGE_FULL;
			hp_arm0 = hp_arm1 = hp_arm2 = hp_arm3 = GAUGE_FULL;
			hp_waist0 = hp_waist1 = hp_waist2 = hp_waist3 = GAUGE_FULL;
			hp_leg0 = hp_leg1 = hp_leg2 = hp_leg3 = GAUGE_FULL;
		}

		public WrestlerID GetWrestler(int i)
		{
			switch (i)
			{
			case 0: return wrestler_idx0;
			case 1: return wrestler_idx1;
			case 2: return wrestler_idx2;
			case 3: return wrestler_idx3;
			}
			return WrestlerID.Invalid;
		}

		public MenuPadKind GetCtrl(int i)
		{
			switch (i)
			{
			case 0: return ctrl_idx0;
			case 1: return ctrl_idx1;
			case 2: return ctrl_idx2;
			case 3: return ctrl_idx3;
			}
			return MenuPadKind.Invalid;
		}

		/// <summary>
		/// Progress-file layout of one entry (LeagueTournamentProgressData): the entry flag, the
		/// league index, then wrestler, controller and costume of the four members.
		/// </summary>
		public void Write(BinaryWriter writer)
		{
			writer.Write(isEntried);
			writer.Write(orgEntryIdx_League);
			writer.Write((int)wrestler_idx0);
			writer.Write((int)wrestler_idx1);
			writer.Write((int)wrestler_idx2);
			writer.Write((int)wrestler_idx3);
			writer.Write((int)ctrl_idx0);
			writer.Write((int)ctrl_idx1);
			writer.Write((int)ctrl_idx2);
			writer.Write((int)ctrl_idx3);
			writer.Write(costume_idx0);
			writer.Write(costume_idx1);
			writer.Write(costume_idx2);
			writer.Write(costume_idx3);
		}

		public void Read(BinaryReader reader)
		{
			isEntried = reader.ReadBoolean();
			orgEntryIdx_League = reader.ReadInt32();
			wrestler_idx0 = (WrestlerID)reader.ReadInt32();
			wrestler_idx1 = (WrestlerID)reader.ReadInt32();
			wrestler_idx2 = (WrestlerID)reader.ReadInt32();
			wrestler_idx3 = (WrestlerID)reader.ReadInt32();
			ctrl_idx0 = (MenuPadKind)reader.ReadInt32();
			ctrl_idx1 = (MenuPadKind)reader.ReadInt32();
			ctrl_idx2 = (MenuPadKind)reader.ReadInt32();
			ctrl_idx3 = (MenuPadKind)reader.ReadInt32();
			costume_idx0 = reader.ReadInt32();
			costume_idx1 = reader.ReadInt32();
			costume_idx2 = reader.ReadInt32();
			costume_idx3 = reader.ReadInt32();
			ResetGauge();
		}

		/// <summary>Members needed for a complete entry of the given format (Mixed: any).</summary>
		public bool CheckEntryNum(TagType type)
		{
			int cnt = GetMemberNum();
			switch (type)
			{
			case TagType.Single:		return cnt == 1;
			case TagType.Tag:			return cnt == 2;
			case TagType.SixManTag:		return cnt == 3;
			case TagType.EightManTag:	return cnt == 4;
			}
			return cnt > 0;
		}

		public int GetMemberNum()
		{
			int cnt = 0;
			for (int i = 0; i < 4; i++)
			{
				if (GetWrestler(i) != WrestlerID.Invalid)
					cnt++;
			}
			return cnt;
		}

		/// <summary>True when a member is driven by a pad rather than the CPU.</summary>
		public bool IsIncludedPadControlWrestler()
		{
			for (int i = 0; i < 4; i++)
			{
				if (GetWrestler(i) != WrestlerID.Invalid && GetCtrl(i) > MenuPadKind.COM)
					return true;
			}
			return false;
		}

		/// <summary>True when a member needs add-on content that is not available now.</summary>
		public bool IsIncludedInvalidWrestler_RegardingDLC()
		{
			for (int i = 0; i < 4; i++)
			{
				WrestlerID wid = GetWrestler(i);
				if (wid != WrestlerID.Invalid && !DataBase.IsAvailableWrestler_RegardingDLC(wid, false))
					return true;
			}
			return false;
		}

		/// <summary>True when a member is an edit wrestler that has since been deleted.</summary>
		public bool IsIncludedEditWrestler_NotExists()
		{
			for (int i = 0; i < 4; i++)
			{
				WrestlerID wid = GetWrestler(i);
				if (wid != WrestlerID.Invalid && DataBase.IsEditWrestler(wid) && SaveData.inst.GetEditWrestlerData(wid) == null)
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// One card of a tournament bracket: the entry slots on each side (-1 while waiting for an
	/// earlier card), the winning slot, and how many sides are seated.
	/// </summary>
	public struct MATCH_CARD
	{
		public int Slot_Blue;
		public int Slot_Red;
		public int winnerEntryIdx;
		public bool flg_Finish;
		public int Entry_Cnt;
	}

	/// <summary>
	/// A wrestler chosen for one of the eight match slots (0-3 Blue, 4-7 Red).
	/// </summary>
	public struct WRESTLER_DATA
	{
		public WrestlerID wrestlerID;
		public MenuPadKind ctrl_no;
		public bool isSecond;
		public int costume_no;
		public float life;
		public float sp;
		public float hp_neck;
		public float hp_arm;
		public float hp_waist;
		public float hp_leg;
		public int entryIdx;

		public WRESTLER_DATA(MenuPadKind ctrl, WrestlerID wid, int costume, bool is2)
		{
			wrestlerID = wid;
			ctrl_no = ctrl;
			isSecond = is2;
			costume_no = costume;
			life = sp = hp_neck = hp_arm = hp_waist = hp_leg = TOURNAMENT_REGIST_DATA.GAUGE_FULL;
			entryIdx = -1;
		}

		public void Clear()
		{
			wrestlerID = WrestlerID.Invalid;
			ctrl_no = MenuPadKind.Invalid;
			isSecond = false;
			costume_no = 0;
			life = sp = hp_neck = hp_arm = hp_waist = hp_leg = TOURNAMENT_REGIST_DATA.GAUGE_FULL;
			entryIdx = -1;
		}
	}

	/// <summary>A battle royal entrant's appearance time.</summary>
	public struct BATTLEROYAL_ENTRY
	{
		public int appear_time;
	}

	/// <summary>The room being made or searched for in the online lobby.</summary>
	public class ROOM_INFOMATION
	{
		public OL_ROOM_MODE RoomMode;
		public OL_MATCH_MODE MatchMode;
		public OL_MATCH_TYPE MatchType;
		public string RoomName = string.Empty;
	}

	//=========================================================================================
	//	Constants
	//=========================================================================================

	public const int TOURNAMENT_MAX = 32;
	public const int WRESTLER_SLOT_MAX = GlobalDefine.PLAYER_NUM_MAX;
	const int CONFIG_MODE_NUM = 4;
	const int CONFIG_RULE_NUM = 7;
	const int CONFIG_VAL_NUM = 33;
	/// <summary>Backup rows: one per one-night match rule, the last for the battle royal.</summary>
	const int BACKUP_ROW_NUM = 8;

	/// <summary>Seconds to wait before a wrestler model is drawn in a menu.</summary>
	public static float WRESTLER_DRAW_WAIT = 0.2f;
	/// <summary>Label colour of a setting that cannot be changed.</summary>
	public static Color System_NotSelectable = new Color(0.5f, 0.5f, 0.5f, 1f);

	//=========================================================================================
	//	State
	//=========================================================================================

	public static BattleMode m_BattleMode = BattleMode.OneNightMatch;
	public static MatchType m_BattleRule = MatchType.Normal;
	public static SceneMode m_SceneMode = SceneMode.TitleView;
	public static CraftMode m_CraftMode = CraftMode.Edit_Wrestler;

	public static WRESTLER_DATA[] Select_WrestlerData = NewWrestlerDataArray();
	public static WRESTLER_DATA[][] backup_WrestlerData = NewBackupArray();
	public static bool[] flg_backup_WrestlerData = new bool[BACKUP_ROW_NUM];

	public static TOURNAMENT_DATA TournamentData = new TOURNAMENT_DATA();
	public static int[] Tournament_MatchSide = new int[2] { -1, -1 };
	public static bool flg_Tornament_Rematch = false;
	public static int Tornament_Rematch_Group = 0;
	public static bool flg_Tornament_Finish = false;
	public static bool Continue_Tournament = false;
	public static bool Continue_Openleague = false;
	public static int g_Tournament_BeltNo = -1;
	public static int g_OpenLeague_BeltNo = -1;
	static int Tournament_Match_Index = 0;

	public static TitleMatch_Data TitleMatch_BeltData = null;
	public static List<int> BeltData_List = new List<int>();
	public static bool flg_TitleMatch_Ready = false;
	public static TitleMatchPrdKind titleMatchPrdKind = TitleMatchPrdKind.None;
	public static TitleMatch_Data.BeltUpdateType beltUpdateType = TitleMatch_Data.BeltUpdateType.None;
	public static bool flg_Disp_Victory = false;

	public static int[] BattleRoyal_EntryList = new int[WRESTLER_SLOT_MAX];
	public static BATTLEROYAL_ENTRY[] BattleRoyal_EntryWrestler = new BATTLEROYAL_ENTRY[WRESTLER_SLOT_MAX];
	public static int BattleRoyal_AppearTime = 1;

	public static bool is3GamesMatch = false;
	public static int[] m_MacthResult = new int[3];
	public static int m_MacthCount = 0;
	public static bool flg_MacthForceEnd = false;

	public static int Mission_No = 0;
	public static bool flg_Mission_Start = false;
	public static bool flg_ReturnMission = false;
	public static bool flg_ReturnPoseMenu = false;

	public static bool flg_IsOnline = false;
	public static bool flg_Online_Start = false;
	public static ROOM_INFOMATION RoomInfomation = new ROOM_INFOMATION();
	public static int Online_Wrestler1 = 0;
	public static int Online_Wrestler2 = 0;
	public static int Online_WrestlerCtrl1 = 0;
	public static int Online_WrestlerCtrl2 = 0;
	public static LOBBYINFO_VS Lobby_Vs;
	public static LOBBYINFO_PlayStyle Lobby_PlayStyle;
	public static int Lobby_MemberMax = 2;
	public static int Lobby_PlayerNo = 0;

	public static bool flg_ReturnMainMenu = false;
	public static bool flg_Disp_MakerLogo = false;
	public static bool flg_CallDebugMenu = false;
	public static string befor_scene = string.Empty;
	public static string keep_scene = string.Empty;
	public static string next_scene = string.Empty;
	/// <summary>True from a match launch until the scene after the match is chosen.</summary>
	static bool flg_InMatch = false;

	public static int BattleConfig_BGM_Progress = 0;
	public static MatchBGM BattleConfig_BGM_Battle;
	public static ThemeMusicID BattleConfig_BGM_Admission;

	/// <summary>Working copy of SaveData.MatchConfig: [mode, rule, item].</summary>
	static int[,,] m_BattleConfig = new int[CONFIG_MODE_NUM, CONFIG_RULE_NUM, CONFIG_VAL_NUM];

	static WRESTLER_DATA[] NewWrestlerDataArray()
	{
		WRESTLER_DATA[] arr = new WRESTLER_DATA[WRESTLER_SLOT_MAX];
		for (int i = 0; i < arr.Length; i++)
			arr[i].Clear();
		return arr;
	}

	static WRESTLER_DATA[][] NewBackupArray()
	{
		WRESTLER_DATA[][] arr = new WRESTLER_DATA[BACKUP_ROW_NUM][];
		for (int i = 0; i < arr.Length; i++)
			arr[i] = NewWrestlerDataArray();
		return arr;
	}

	public static bool IsStoryMode()
	{
		return m_SceneMode == SceneMode.StoryMode;
	}

	//=========================================================================================
	//	Match configuration
	//=========================================================================================

	static int ConfigModeIdx(BattleMode mode)
	{
		// Mission matches use the one-night match settings.
		if ((int)mode >= CONFIG_MODE_NUM)
			return (int)BattleMode.OneNightMatch;
		return (int)mode;
	}

	static int ConfigRuleIdx(MatchType rule)
	{
		if ((int)rule < 0 || (int)rule >= CONFIG_RULE_NUM)
			return 0;
		return (int)rule;
	}

	static bool IsValidItem(CFG_VAL kind)
	{
		return kind >= 0 && (int)kind < CONFIG_VAL_NUM;
	}

	public static int Get_BattleConfig_Value(CFG_VAL kind)
	{
		return Get_BattleConfig_Value(m_BattleMode, m_BattleRule, kind);
	}

	public static int Get_BattleConfig_Value(BattleMode mode, MatchType rule, CFG_VAL kind)
	{
		if (!IsValidItem(kind))
			return 0;
		return m_BattleConfig[ConfigModeIdx(mode), ConfigRuleIdx(rule), (int)kind];
	}

	public static void Set_BattleConfig_Value(CFG_VAL kind, int val)
	{
		if (!IsValidItem(kind))
			return;
		m_BattleConfig[ConfigModeIdx(m_BattleMode), ConfigRuleIdx(m_BattleRule), (int)kind] = val;
	}

	/// <summary>Puts every item of every mode back to the first entry of its list.</summary>
	public static void Reset_BattleConfig_Value()
	{
		System.Array.Clear(m_BattleConfig, 0, m_BattleConfig.Length);
	}

	/// <summary>Reads the saved configuration into the working copy.</summary>
	public static void Load_ConfigData()
	{
		SaveData sd = SaveData.inst;
		if (sd == null)
			return;
		System.Array.Copy(sd.MatchConfig, m_BattleConfig, m_BattleConfig.Length);
	}

	/// <summary>Stores the working copy in the save data, and writes the save file if asked.</summary>
	public static void Save_ConfigData(bool save_file = false)
	{
		SaveData sd = SaveData.inst;
		if (sd == null)
			return;
		System.Array.Copy(m_BattleConfig, sd.MatchConfig, m_BattleConfig.Length);
		if (save_file)
			sd.Save();
	}

	/// <summary>
	/// A version-0 save holds six rule blocks per mode; the seventh (S1) starts as a copy of the
	/// Normal block.
	/// </summary>
	public static void Conversion_ConfigData(int ver)
	{
		if (ver != 0)
			return;
		int[,,] cfg = SaveData.inst.MatchConfig;
		for (int m = 0; m < CONFIG_MODE_NUM; m++)
		{
			for (int k = 0; k < CONFIG_VAL_NUM; k++)
				cfg[m, (int)MatchType.S1, k] = cfg[m, (int)MatchType.Normal, k];
		}
	}

	static MatchConfigOptionKind? FindOptionKind(BattleMode mode, MatchType rule, CFG_VAL kind)
	{
		MatchConfig_ButtonData[,][] tbl = Dialog_BattleConfig_Param.ButtonListTbl;
		int m = ConfigModeIdx(mode);
		int r = ConfigRuleIdx(rule);
		if (m >= tbl.GetLength(0) || r >= tbl.GetLength(1))
			return null;
		MatchConfig_ButtonData[] buttons = tbl[m, r];
		if (buttons == null)
			return null;
		foreach (MatchConfig_ButtonData b in buttons)
		{
			if (b != null && b.settingKind == kind)
				return b.dialog_type;
		}
		return null;
	}

	/// <summary>
	/// The configuration holds list rows; this gives the value of the row, or the row itself
	/// for items that have no list in this mode.
	/// </summary>
	static int GetConfigListValue(BattleMode mode, MatchType rule, CFG_VAL kind)
	{
		int idx = Get_BattleConfig_Value(mode, rule, kind);
		MatchConfigOptionKind? opt = FindOptionKind(mode, rule, kind);
		if (opt == null)
			return idx;
		MatchConfigMenu_ListItemData[] list = Dialog_BattleConfig_Param.GetButtonList(opt.Value);
		if (list == null || idx < 0 || idx >= list.Length)
			return idx;
		return list[idx].val;
	}

	public static bool GetMatchSettingFlagFromMenuSetting(BattleMode mode, MatchType rule, CFG_VAL kind)
	{
		return Get_BattleConfig_Value(mode, rule, kind) != 0;
	}

	/// <summary>In story mode the settings come from the story's match setting.</summary>
	public static int GetMatchSettingMenuValue_StoryMode(CFG_VAL kind, MatchConfigOptionKind type)
	{
		MatchSetting ms = GlobalWork.GetInst().MatchSetting;
		int val;
		switch (kind)
		{
		case CFG_VAL.SETTLE1:
		case CFG_VAL.SETTLE2:			val = (int)ms.VictoryCondition; break;
		case CFG_VAL.TIME:				val = ms.MatchTime; break;
		case CFG_VAL.MATCH_COUNT:		return ms.is3GameMatch ? 1 : 0;
		case CFG_VAL.OVER_THE_TOPROPE:	return ms.isOverTheTopRopeOn ? 1 : 0;
		case CFG_VAL.CHK_ROPE:			return ms.isRopeCheck ? 1 : 0;
		case CFG_VAL.CHK_ELIMINAION:	return ms.isElimination ? 1 : 0;
		case CFG_VAL.CHK_LUMBER_JACK:	return ms.isLumberjack ? 1 : 0;
		case CFG_VAL.CHK_TORNADO:		return ms.isTornadoBattle ? 1 : 0;
		case CFG_VAL.CHK_CUT_PLAY:		return ms.isCutPlay ? 1 : 0;
		case CFG_VAL.CHK_FOUL_PLAY:		return ms.isFoulCount ? 1 : 0;
		case CFG_VAL.CHK_RINGOUT_COUNT:	return ms.isOutOfRingCount ? 1 : 0;
		case CFG_VAL.CHK_COM_SKIP:		return ms.isFastForwardMatch ? 1 : 0;
		case CFG_VAL.CRITICAL_LEVEL:	return (int)ms.CriticalRate;
		case CFG_VAL.COM_LEVEL:			val = ms.ComLevel; break;
		case CFG_VAL.GAME_SPEED:		val = (int)ms.GameSpeed; break;
		case CFG_VAL.DEADLY_WEAPON:		val = ms.InitialWeaponNum; break;
		case CFG_VAL.EXPLOSION_TIME:	val = ms.ExplosionTime; break;
		case CFG_VAL.ROUND_COUNT:		val = ms.RoundNum; break;
		case CFG_VAL.TKO_COUNT:			val = ms.TKOCount; break;
		case CFG_VAL.POINT_TYPE:		val = (int)ms.leaguePointMode; break;
		case CFG_VAL.BGM_BATTLE:		val = (int)ms.matchBGM; break;
		case CFG_VAL.ENTRANCE_MODE:		val = (int)ms.entranceSceneMode; break;
		default:						return 0;
		}
		return Dialog_BattleConfig_Param.GetButtonListIdx(type, val);
	}

	public static bool IsEliminationAvailable(BattleMode mode, MatchType rule)
	{
		return FindOptionKind(mode, rule, CFG_VAL.CHK_ELIMINAION) != null;
	}

	/// <summary>
	/// Builds a match setting from the menu configuration of a mode and rule.
	/// </summary>
	public static void MakeMatchSetting_ForNormalMode(MatchSetting ms, BattleMode mode, MatchType rule)
	{
		// The cage's menu sets the second settle list (with Escape); the other rules set the first.
		ms.VictoryCondition		= (VictoryConditionEnum)GetConfigListValue(mode, rule, FindOptionKind(mode, rule, CFG_VAL.SETTLE2) != null ? CFG_VAL.SETTLE2 : CFG_VAL.SETTLE1);
		ms.MatchTime			= GetConfigListValue(mode, rule, CFG_VAL.TIME);
		ms.isDisableTimeCount	= ms.MatchTime == 0;
		ms.is3GameMatch			= GetMatchSettingFlagFromMenuSetting(mode, rule, CFG_VAL.MATCH_COUNT);
		ms.isOverTheTopRopeOn	= GetMatchSettingFlagFromMenuSetting(mode, rule, CFG_VAL.OVER_THE_TOPROPE);
		ms.isRopeCheck			= GetMatchSettingFlagFromMenuSetting(mode, rule, CFG_VAL.CHK_ROPE);
		ms.isElimination		= GetMatchSettingFlagFromMenuSetting(mode, rule, CFG_VAL.CHK_ELIMINAION);
		ms.isLumberjack			= GetMatchSettingFlagFromMenuSetting(mode, rule, CFG_VAL.CHK_LUMBER_JACK);
		ms.isTornadoBattle		= GetMatchSettingFlagFromMenuSetting(mode, rule, CFG_VAL.CHK_TORNADO);
		ms.isCutPlay			= GetMatchSettingFlagFromMenuSetting(mode, rule, CFG_VAL.CHK_CUT_PLAY);
		ms.isFoulCount			= GetMatchSettingFlagFromMenuSetting(mode, rule, CFG_VAL.CHK_FOUL_PLAY);
		ms.isOutOfRingCount		= GetMatchSettingFlagFromMenuSetting(mode, rule, CFG_VAL.CHK_RINGOUT_COUNT);
		ms.ComLevel				= GetConfigListValue(mode, rule, CFG_VAL.COM_LEVEL);
		ms.GameSpeed			= (uint)GetConfigListValue(mode, rule, CFG_VAL.GAME_SPEED);
		if (ms.GameSpeed == 0)
			ms.GameSpeed = 100;
		ms.CriticalRate			= (CriticalRateEnum)Get_BattleConfig_Value(mode, rule, CFG_VAL.CRITICAL_LEVEL);
		ms.InitialWeaponNum		= GetConfigListValue(mode, rule, CFG_VAL.DEADLY_WEAPON);
		ms.ExplosionTime		= GetConfigListValue(mode, rule, CFG_VAL.EXPLOSION_TIME);
		ms.RoundNum				= GetConfigListValue(mode, rule, CFG_VAL.ROUND_COUNT);
		ms.TKOCount				= GetConfigListValue(mode, rule, CFG_VAL.TKO_COUNT);
		ms.leaguePointMode		= (LeaguePointMode)GetConfigListValue(mode, rule, CFG_VAL.POINT_TYPE);
		ms.matchBGM				= (MatchBGM)GetConfigListValue(mode, rule, CFG_VAL.BGM_BATTLE);
		ms.entranceSceneMode	= (EntranceSceneMode)GetConfigListValue(mode, rule, CFG_VAL.ENTRANCE_MODE);
		ms.ringID				= (RingID)Get_BattleConfig_Value(mode, rule, CFG_VAL.RING);
		ms.RefereeID			= (RefereeID)Get_BattleConfig_Value(mode, rule, CFG_VAL.REFEREE);
		// A battle royal's rule is its BattleRule_BR index, not a deathmatch that brings its own venue.
		ms.arena				= GetVenue(mode == BattleMode.BattleRoyal ? MatchType.Normal : rule, Get_BattleConfig_Value(mode, rule, CFG_VAL.VENUE));
		ms.isS1Rule				= rule == MatchType.S1;
		ms.missionNo			= -1;
		ms.isFastForwardMatch	= false;
		ms.isPlayDemo			= false;
		ms.isSkipEntranceScene	= SaveData.inst.optionSettings.isSkipEntranceScene;
		if (mode == BattleMode.BattleRoyal)
		{
			ms.BattleRoyalKind = BattleRoyalKind_tbl[(int)rule];
		}
	}

	/// <summary>The battle-royal kind of each BattleRule_BR.</summary>
	static readonly BattleRoyalKindEnum[] BattleRoyalKind_tbl = {
		BattleRoyalKindEnum.BattleRoyal, BattleRoyalKindEnum.WinFirst, BattleRoyalKindEnum.Endless,
		BattleRoyalKindEnum.LoseOnRingOut, BattleRoyalKindEnum.RoyalRumble,
	};

	/// <summary>Venues picked from the menu list; deathmatch rules bring their own venue.</summary>
	static VenueEnum GetVenue(MatchType rule, int list_idx)
	{
		switch (rule)
		{
		case MatchType.Cage:		return VenueEnum.Cage;
		case MatchType.BarbedWire:	return VenueEnum.BarbedWire;
		case MatchType.Landmine:	return VenueEnum.LandMine_BarbedWire;
		}
		if (list_idx < 0 || list_idx >= SELECTABLE_VENUE_NUM)
			return VenueEnum.BigGardenArena;
		return (VenueEnum)list_idx;
	}

	const int SELECTABLE_VENUE_NUM = (int)VenueEnum.Cage;

	public static string[] GetSelectableVenueList()
	{
		int lang = (int)SaveData.GetLanguage();
		string[] list = new string[SELECTABLE_VENUE_NUM];
		for (int i = 0; i < list.Length; i++)
			list[i] = VenueData.GetVenueSetting((VenueEnum)i).Name[lang];
		return list;
	}

	/// <summary>Sets the current match's rules for the running mode.</summary>
	public static void Set_MatchSetting_Rule()
	{
		MatchSetting ms = GlobalWork.GetInst().MatchSetting;
		switch (m_BattleMode)
		{
		case BattleMode.Tournament:
			CopyRule(ms, TournamentData.matchSetting_Tournament);
			break;
		case BattleMode.OpenLeague:
			CopyRule(ms, LeagueController.OpenLeague_Data.matchSetting_League);
			break;
		default:
			MakeMatchSetting_ForNormalMode(ms, m_BattleMode, m_BattleRule);
			break;
		}
		ms.RandomSeed = Random.Range(0, 65535);
	}

	/// <summary>Copies the rules of src without touching the wrestlers of dst.</summary>
	static void CopyRule(MatchSetting dst, MatchSetting src)
	{
		MatchWrestlerInfo[] keep = new MatchWrestlerInfo[dst.matchWrestlerInfo.Length];
		for (int i = 0; i < keep.Length; i++)
		{
			keep[i] = new MatchWrestlerInfo();
			keep[i].Set(dst.matchWrestlerInfo[i]);
		}
		dst.Set(src);
		for (int i = 0; i < keep.Length; i++)
			dst.matchWrestlerInfo[i].Set(keep[i]);
	}

	/// <summary>Default rules for menus that start a match without a rule menu.</summary>
	public static void Set_MatchSetting_DefaultParam()
	{
		MatchSetting ms = GlobalWork.GetInst().MatchSetting;
		MatchSetting def = new MatchSetting();
		CopyRule(ms, def);
		ms.VictoryCondition = VictoryConditionEnum.Count3;
		ms.ringID = RingID.SWA;
		ms.RefereeID = RefereeID.MrJudgement;
		ms.arena = VenueEnum.BigGardenArena;
	}

	/// <summary>The configured ring falls back to SWA when its edit ring no longer exists.</summary>
	public static void Check_EditRing()
	{
		RingID rid = (RingID)Get_BattleConfig_Value(CFG_VAL.RING);
		bool ok;
		if ((int)rid >= (int)RingID.Edit)
			ok = SaveData.inst.GetEditRingData(rid) != null;
		else
			ok = DataBase.IsAvailableRing_RegardingDLC(rid);
		if (!ok)
			Set_BattleConfig_Value(CFG_VAL.RING, (int)RingID.SWA);
	}

	/// <summary>The configured referee falls back to MrJudgement when it is no longer there.</summary>
	public static void Check_EditReferee()
	{
		RefereeID rid = (RefereeID)Get_BattleConfig_Value(CFG_VAL.REFEREE);
		bool ok;
		if ((int)rid >= (int)RefereeID.Edit)
			ok = SaveData.inst.GetEditRefereeData(rid) != null;
		else
			ok = DataBase.IsAvailableReferee_RegardingDLC(rid);
		if (!ok)
			Set_BattleConfig_Value(CFG_VAL.REFEREE, (int)RefereeID.MrJudgement);
	}

	//=========================================================================================
	//	Selected wrestlers
	//=========================================================================================

	public static WRESTLER_DATA GetSelectedWrestlerData(int idx)
	{
		return Select_WrestlerData[idx];
	}

	public static void Init_WrestlerData()
	{
		for (int i = 0; i < Select_WrestlerData.Length; i++)
			Select_WrestlerData[i].Clear();
	}

	public static void Set_WrestlerData(int idx, MenuPadKind ctrl, WrestlerID wid, bool is2, int costume_no = 0,
		float life = TOURNAMENT_REGIST_DATA.GAUGE_FULL, float sp = TOURNAMENT_REGIST_DATA.GAUGE_FULL,
		float hp_neck = TOURNAMENT_REGIST_DATA.GAUGE_FULL, float hp_arm = TOURNAMENT_REGIST_DATA.GAUGE_FULL,
		float hp_waist = TOURNAMENT_REGIST_DATA.GAUGE_FULL, float hp_leg = TOURNAMENT_REGIST_DATA.GAUGE_FULL)
	{
		Select_WrestlerData[idx].wrestlerID = wid;
		Select_WrestlerData[idx].ctrl_no = ctrl;
		Select_WrestlerData[idx].isSecond = is2;
		Select_WrestlerData[idx].costume_no = costume_no;
		Select_WrestlerData[idx].life = life;
		Select_WrestlerData[idx].sp = sp;
		Select_WrestlerData[idx].hp_neck = hp_neck;
		Select_WrestlerData[idx].hp_arm = hp_arm;
		Select_WrestlerData[idx].hp_waist = hp_waist;
		Select_WrestlerData[idx].hp_leg = hp_leg;
		Select_WrestlerData[idx].entryIdx = idx;
	}

	public static void Set_Ctrl(int idx, MenuPadKind ctrl)
	{
		Select_WrestlerData[idx].ctrl_no = ctrl;
	}

	static int CornerTop(CornerSide side)
	{
		return (side == CornerSide.Red) ? GlobalDefine.PLAYER_NUM_PER_CORNER : 0;
	}

	/// <summary>Wrestlers (not seconds) chosen for a corner.</summary>
	public static int GetEntriedWrestlerNum(CornerSide side)
	{
		int cnt = 0;
		int top = CornerTop(side);
		for (int i = top; i < top + GlobalDefine.PLAYER_NUM_PER_CORNER; i++)
		{
			if (Select_WrestlerData[i].wrestlerID != WrestlerID.Invalid && !Select_WrestlerData[i].isSecond)
				cnt++;
		}
		return cnt;
	}

	/// <summary>Seconds chosen for a corner.</summary>
	public static int GetEntriedSecondNum(CornerSide side)
	{
		int cnt = 0;
		int top = CornerTop(side);
		for (int i = top; i < top + GlobalDefine.PLAYER_NUM_PER_CORNER; i++)
		{
			if (Select_WrestlerData[i].wrestlerID != WrestlerID.Invalid && Select_WrestlerData[i].isSecond)
				cnt++;
		}
		return cnt;
	}

	/// <summary>Orders a corner's slots: wrestlers first, then seconds, then empty slots.</summary>
	public static void SortEntryOrder_WrestlerToSecond(CornerSide side)
	{
		int top = CornerTop(side);
		List<WRESTLER_DATA> wrestlers = new List<WRESTLER_DATA>();
		List<WRESTLER_DATA> seconds = new List<WRESTLER_DATA>();
		for (int i = top; i < top + GlobalDefine.PLAYER_NUM_PER_CORNER; i++)
		{
			WRESTLER_DATA d = Select_WrestlerData[i];
			if (d.wrestlerID == WrestlerID.Invalid)
				continue;
			if (d.isSecond)
				seconds.Add(d);
			else
				wrestlers.Add(d);
		}
		wrestlers.AddRange(seconds);
		for (int i = 0; i < GlobalDefine.PLAYER_NUM_PER_CORNER; i++)
		{
			if (i < wrestlers.Count)
			{
				Select_WrestlerData[top + i] = wrestlers[i];
				Select_WrestlerData[top + i].entryIdx = top + i;
			}
			else
			{
				Select_WrestlerData[top + i].Clear();
			}
		}
	}

	static int BackupRow()
	{
		if (m_BattleMode == BattleMode.BattleRoyal)
			return BACKUP_ROW_NUM - 1;
		return ConfigRuleIdx(m_BattleRule);
	}

	public static void Backup_WrestlerData()
	{
		int row = BackupRow();
		System.Array.Copy(Select_WrestlerData, backup_WrestlerData[row], WRESTLER_SLOT_MAX);
		flg_backup_WrestlerData[row] = true;
	}

	/// <summary>Restores the wrestlers last backed up for this mode and rule, if any.</summary>
	public static bool Resume_WrestlerData()
	{
		int row = BackupRow();
		if (!flg_backup_WrestlerData[row])
			return false;
		System.Array.Copy(backup_WrestlerData[row], Select_WrestlerData, WRESTLER_SLOT_MAX);
		return true;
	}

	static PadPort ToPadPort(MenuPadKind ctrl)
	{
		if (ctrl <= MenuPadKind.COM || ctrl >= MenuPadKind.Num)
			return PadPort.AI;
		return (PadPort)((int)ctrl - (int)MenuPadKind.Pad1);
	}

	/// <summary>
	/// Copies the selected wrestlers into the current match setting. With is_set the wrestlers'
	/// carried-over gauges (tournament entries) are used; otherwise everyone starts full.
	/// </summary>
	public static void Set_MatchSetting_Wrestler(bool is_set = true)
	{
		MatchSetting ms = GlobalWork.GetInst().MatchSetting;
		for (int i = 0; i < WRESTLER_SLOT_MAX; i++)
		{
			WRESTLER_DATA d = Select_WrestlerData[i];
			MatchWrestlerInfo mi = ms.matchWrestlerInfo[i];
			mi.entry = d.wrestlerID != WrestlerID.Invalid;
			mi.wrestlerID = d.wrestlerID;
			mi.assignedPad = ToPadPort(d.ctrl_no);
			mi.isSecond = d.isSecond;
			mi.costume_no = d.costume_no;
			mi.isIntruder = false;
			mi.InitialLifeRate = 1f;
			float full = TOURNAMENT_REGIST_DATA.GAUGE_FULL;
			mi.HP = is_set ? d.life : full;
			mi.SP = is_set ? d.sp : full;
			mi.HP_Neck = is_set ? d.hp_neck : full;
			mi.HP_Arm = is_set ? d.hp_arm : full;
			mi.HP_Waist = is_set ? d.hp_waist : full;
			mi.HP_Leg = is_set ? d.hp_leg : full;
			mi.royalRambleAppearTime = 0;
		}
	}

	/// <summary>Battle royal with staggered entries: each entrant appears in entry-list order, the first two at
	/// the start and each later one the chosen interval (BattleRoyal_AppearTime + 1 minutes) after the one before,
	/// as Dialog_BR_Setting shows them.</summary>
	public static void Set_MatchSetting_Wrestler_BR_TimeLag()
	{
		Set_MatchSetting_Wrestler(false);
		MatchSetting ms = GlobalWork.GetInst().MatchSetting;
		for (int order = 0; order < BattleRoyal_EntryList.Length; order++)
		{
			int slot = BattleRoyal_EntryList[order];
			if (slot < 0 || slot >= WRESTLER_SLOT_MAX)
				continue;
			int time = order < 2 ? 0 : (order - 1) * (BattleRoyal_AppearTime + 1);
			ms.matchWrestlerInfo[slot].royalRambleAppearTime = time;
			BattleRoyal_EntryWrestler[slot].appear_time = time;
		}
	}

	//=========================================================================================
	//	Battle royal entry order
	//=========================================================================================

	public static void BattleRoyal_Initalize()
	{
		DeleteAllRoyalRambleOrder();
		for (int i = 0; i < BattleRoyal_EntryWrestler.Length; i++)
			BattleRoyal_EntryWrestler[i].appear_time = 0;
		BattleRoyal_AppearTime = 1;
	}

	public static void DeleteAllRoyalRambleOrder()
	{
		for (int i = 0; i < BattleRoyal_EntryList.Length; i++)
			BattleRoyal_EntryList[i] = -1;
	}

	/// <summary>Takes a slot out of the entry order, closing the gap when asked.</summary>
	public static void DeleteRoyalRambleOrder(int slot, bool arrange)
	{
		for (int i = 0; i < BattleRoyal_EntryList.Length; i++)
		{
			if (BattleRoyal_EntryList[i] == slot)
				BattleRoyal_EntryList[i] = -1;
		}
		if (arrange)
			ArrangeddRoyalRambleOrder();
	}

	/// <summary>Moves the used entries of the order to the front, keeping their order.</summary>
	public static void ArrangeddRoyalRambleOrder()
	{
		int n = 0;
		for (int i = 0; i < BattleRoyal_EntryList.Length; i++)
		{
			if (BattleRoyal_EntryList[i] < 0)
				continue;
			int v = BattleRoyal_EntryList[i];
			BattleRoyal_EntryList[i] = -1;
			BattleRoyal_EntryList[n++] = v;
		}
	}

	/// <summary>Fills the empty battle royal slots with random CPU wrestlers.</summary>
	public static void SetRandomWrestler()
	{
		List<WrestlerID> candidates = new List<WrestlerID>(Set_RandomWrestlerList());
		foreach (WRESTLER_DATA d in Select_WrestlerData)
			candidates.Remove(d.wrestlerID);

		for (int i = 0; i < WRESTLER_SLOT_MAX && candidates.Count > 0; i++)
		{
			if (Select_WrestlerData[i].wrestlerID != WrestlerID.Invalid)
				continue;
			int r = Random.Range(0, candidates.Count);
			Set_WrestlerData(i, MenuPadKind.COM, candidates[r], false);
			candidates.RemoveAt(r);

			bool listed = false;
			for (int k = 0; k < BattleRoyal_EntryList.Length; k++)
			{
				if (BattleRoyal_EntryList[k] == i)
					listed = true;
			}
			for (int k = 0; k < BattleRoyal_EntryList.Length && !listed; k++)
			{
				if (BattleRoyal_EntryList[k] == -1)
				{
					BattleRoyal_EntryList[k] = i;
					listed = true;
				}
			}
		}
	}

	/// <summary>Every wrestler that may be drawn at random: presets and edits that can be used.</summary>
	public static List<WrestlerID> Set_RandomWrestlerList()
	{
		List<WrestlerID> list = new List<WrestlerID>();
		foreach (WrestlerID wid in SaveData.inst.wrestlerDispOrder)
		{
			if (wid == WrestlerID.Invalid || list.Contains(wid))
				continue;
			if (!DataBase.IsAvailableWrestler_RegardingDLC(wid, false))
				continue;
			list.Add(wid);
		}
		return list;
	}

	//=========================================================================================
	//	Titles
	//=========================================================================================

	/// <summary>Indexes into SaveData.titleMatch_Data of the belts that can be fought for.</summary>
	public static void Get_BeltData_List()
	{
		BeltData_List = new List<int>();
		List<TitleMatch_Data> list = SaveData.inst.titleMatch_Data;
		for (int i = 0; i < list.Count; i++)
		{
			TitleMatch_Data t = list[i];
			if (t == null)
				continue;
			if (t.presetBeltID != PresetBeltID.Edit && !DataBase.CheckValidation_DLCBelt(t.presetBeltID))
				continue;
			BeltData_List.Add(i);
		}
	}

	/// <summary>True when a belt is chosen, so its match keeps the title's settings.</summary>
	public static bool Set_BeltData_Param()
	{
		return TitleMatch_BeltData != null;
	}

	public static void Set_TitleMatch()
	{
		flg_TitleMatch_Ready = TitleMatch_BeltData != null;
	}

	public static void Set_TitleMatch_UserName(string name)
	{
		if (TitleMatch_BeltData != null)
			TitleMatch_BeltData.Record_UserName(name);
	}

	/// <summary>Names of the belts the wrestler holds.</summary>
	public static List<string> CheckBeltList(WrestlerID wid)
	{
		List<string> ret = new List<string>();
		foreach (TitleMatch_Data t in SaveData.inst.titleMatch_Data)
		{
			if (t == null)
				continue;
			if (System.Array.IndexOf(t.wrestlerID, wid) >= 0)
				ret.Add(t.titleName);
		}
		return ret;
	}

	/// <summary>Names of the edit rings that use an image file for a ring-craft part.</summary>
	public static List<string> CheckRingList(Workshop_SubItem_RingCraft subItem, string fileName)
	{
		List<string> ret = new List<string>();
		foreach (RingData rd in SaveData.inst.editRingData)
		{
			if (rd == null)
				continue;
			bool hit = false;
			switch (subItem)
			{
			case Workshop_SubItem_RingCraft.RingMat:
				hit = rd.customTexFileName[(int)RingCustomTex.Mat] == fileName;
				break;
			case Workshop_SubItem_RingCraft.Curtain:
				hit = rd.customTexFileName[(int)RingCustomTex.MatSide_L] == fileName
				   || rd.customTexFileName[(int)RingCustomTex.MatSide_R] == fileName;
				break;
			case Workshop_SubItem_RingCraft.Cornermat:
				hit = rd.customTexFileName[(int)RingCustomTex.CornerMat] == fileName;
				break;
			case Workshop_SubItem_RingCraft.Post:
				hit = rd.customTexFileName[(int)RingCustomTex.Pillar] == fileName;
				break;
			}
			if (hit)
				ret.Add(rd.name);
		}
		return ret;
	}

	//=========================================================================================
	//	Names
	//=========================================================================================

	public static string Get_WrestlerName(WrestlerID wid)
	{
		if (wid == WrestlerID.Invalid)
			return string.Empty;
		return DataBase.GetWrestlerFullName(wid);
	}

	public static string GetWrestlerShortName(WrestlerID wid)
	{
		if (wid == WrestlerID.Invalid)
			return string.Empty;
		WrestlerParam p = DataBase.GetWrestlerParam(wid);
		if (p != null && !string.IsNullOrEmpty(p.name2))
			return p.name2;
		return DataBase.GetWrestlerFullName(wid);
	}

	/// <summary>Full name with a line break between the first and last names of a long name.</summary>
	public static string CheckFullName_Newline(WrestlerID wid)
	{
		string name = Get_WrestlerName(wid);
		int sp = name.IndexOf(' ');
		if (sp > 0 && IsOneByteChar(name, 12))
			return name.Substring(0, sp) + "\n" + name.Substring(sp + 1);
		return name;
	}

	/// <summary>Breaks a team name after max characters.</summary>
	public static string CheckTagName_Newline(string name, int max)
	{
		if (name == null || max <= 0 || name.Length <= max)
			return name;
		return name.Substring(0, max) + "\n" + name.Substring(max);
	}

	/// <summary>Breaks a long move name at its last space before the middle.</summary>
	public static string CheckMoveName_Newline(string name)
	{
		const int MAX = 16;
		if (name == null || name.Length <= MAX || name.Contains("\n"))
			return name;
		int sp = name.LastIndexOf(' ', MAX);
		if (sp <= 0)
			return name;
		return name.Substring(0, sp) + "\n" + name.Substring(sp + 1);
	}

	/// <summary>True when the text is one-byte characters only and longer than len.</summary>
	public static bool IsOneByteChar(string text, int len)
	{
		if (string.IsNullOrEmpty(text))
			return false;
		foreach (char c in text)
		{
			if (c > 0x7f)
				return false;
		}
		return text.Length > len;
	}

	/// <summary>"180cm 100kg" style height and weight.</summary>
	public static string BodySize(int height, int weight)
	{
		return height + "cm " + weight + "kg";
	}

	//=========================================================================================
	//	Tournament
	//=========================================================================================

	public static void Tournament_Init()
	{
		TournamentData = new TOURNAMENT_DATA();
		flg_Tornament_Rematch = false;
		Tornament_Rematch_Group = 0;
		flg_Tornament_Finish = false;
		Tournament_Match_Index = 0;
		Tournament_MatchSide[0] = -1;
		Tournament_MatchSide[1] = -1;
		Tournament_Init_Match();
	}

	public static void Tournament_Initalize()
	{
		if (!TournamentData.flg_Initalize)
			Tournament_Init();
	}

	public static void Tournament_Clear()
	{
		if (!TournamentData.flg_Initalize)
			Tournament_Init();
	}

	public static void Tournament_SetParam(TagType type, int frame_count)
	{
		if (!TournamentData.flg_Initalize)
			Tournament_Init();
		TournamentData.GroupType = type;
		TournamentData.FrameCount = frame_count;
		TournamentData.battle_rule = m_BattleRule;
	}

	/// <summary>Number of bracket cards: FrameCount - 1 (the final is the last card).</summary>
	static int Tournament_CardNum()
	{
		int n = TournamentData.FrameCount - 1;
		if (n < 1)
			return 1;
		if (n > TOURNAMENT_MAX - 1)
			return TOURNAMENT_MAX - 1;
		return n;
	}

	/// <summary>
	/// Lays out the bracket: first-round card i pits slot 2i against 2i+1; every later card waits
	/// for the winners of two earlier cards.
	/// </summary>
	static void Tournament_Init_Match()
	{
		GlobalParam.MATCH_CARD[] cards = TournamentData.Match_Card;
		int first = TournamentData.FrameCount / 2;
		for (int i = 0; i < cards.Length; i++)
		{
			cards[i].winnerEntryIdx = -1;
			cards[i].flg_Finish = false;
			if (i < first)
			{
				cards[i].Slot_Blue = i * 2;
				cards[i].Slot_Red = i * 2 + 1;
				cards[i].Entry_Cnt = 2;
			}
			else
			{
				cards[i].Slot_Blue = -1;
				cards[i].Slot_Red = -1;
				cards[i].Entry_Cnt = 0;
			}
		}
		for (int i = 0; i < TournamentData.IssueTable.Length; i++)
			TournamentData.IssueTable[i] = 0;
		TournamentData.Progress = 0;
	}

	/// <summary>
	/// Card fed by the winner of card idx, and whether the winner takes the red side. With n
	/// entries the first round is cards 0 to n/2-1, and cards 2k and 2k+1 of a round feed one
	/// card of the next.
	/// </summary>
	static int Tournament_NextCard(int idx, out bool red)
	{
		int n = TournamentData.FrameCount;
		int round_top = 0;
		int round_num = n / 2;
		red = false;
		while (round_num >= 1)
		{
			if (idx < round_top + round_num)
			{
				if (round_num == 1)
					return -1;
				int pos = idx - round_top;
				red = (pos % 2) != 0;
				return round_top + round_num + pos / 2;
			}
			round_top += round_num;
			round_num /= 2;
		}
		return -1;
	}

	static void Tournament_Set_NextMatch(int card_idx, int winner)
	{
		bool red;
		int next = Tournament_NextCard(card_idx, out red);
		if (next < 0)
			return;
		if (red)
			TournamentData.Match_Card[next].Slot_Red = winner;
		else
			TournamentData.Match_Card[next].Slot_Blue = winner;
		TournamentData.Match_Card[next].Entry_Cnt++;
	}

	static bool Tournament_IsEntried(int slot)
	{
		if (slot < 0 || slot >= TOURNAMENT_MAX)
			return false;
		return TournamentData.RegistData[slot].isEntried;
	}

	static void Tournament_DecideCard(int card_idx, int winner)
	{
		TournamentData.Match_Card[card_idx].winnerEntryIdx = winner;
		TournamentData.Match_Card[card_idx].flg_Finish = true;
		Tournament_Set_NextMatch(card_idx, winner);
		TournamentData.Progress++;
	}

	/// <summary>
	/// Finds the next card to fight. Cards whose sides are both known but that have an empty side
	/// are decided on the spot: a bye sends the other entry on, two empty sides send nobody.
	/// </summary>
	public static void Tournament_Get_NextMatch_ConditionJudgment()
	{
		int num = Tournament_CardNum();
		Tournament_MatchSide[0] = -1;
		Tournament_MatchSide[1] = -1;
		for (int i = 0; i < num; i++)
		{
			MATCH_CARD card = TournamentData.Match_Card[i];
			if (card.flg_Finish)
				continue;
			// Wait for the earlier cards that feed this one.
			if (card.Entry_Cnt < 2)
				continue;

			bool blue = Tournament_IsEntried(card.Slot_Blue);
			bool red = Tournament_IsEntried(card.Slot_Red);
			if (!blue && !red)
			{
				Tournament_DecideCard(i, -1);
			}
			else if (!blue)
			{
				Tournament_DecideCard(i, card.Slot_Red);
			}
			else if (!red)
			{
				Tournament_DecideCard(i, card.Slot_Blue);
			}
			else
			{
				Tournament_MatchSide[0] = card.Slot_Blue;
				Tournament_MatchSide[1] = card.Slot_Red;
				Tournament_Match_Index = i;
				break;
			}
		}
	}

	/// <summary>
	/// Adds to each slot's count the wins it has taken, for drawing the bracket lines.
	/// </summary>
	public static void Tournament_Set_IssueTable(int[] table)
	{
		Tournament_Get_NextMatch_ConditionJudgment();
		int num = Tournament_CardNum();
		for (int i = 0; i < num; i++)
		{
			int w = TournamentData.Match_Card[i].winnerEntryIdx;
			if (w < 0 || w >= table.Length)
				continue;
			table[w] += 1;
		}
		for (int i = 0; i < table.Length && i < TournamentData.IssueTable.Length; i++)
			TournamentData.IssueTable[i] = table[i];
	}

	/// <summary>Cards of the current round that can be fought now, as pairs (lower slot first).</summary>
	public static List<int> Tournament_GetRemainingMatchList_InCurrentStage()
	{
		List<int> match = new List<int>();
		Tournament_Get_NextMatch_ConditionJudgment();
		if (Tournament_MatchSide[0] == -1)
			return match;

		int n = TournamentData.FrameCount;
		int round_top = 0;
		int round_num = n / 2;
		while (round_num >= 1 && Tournament_Match_Index >= round_top + round_num)
		{
			round_top += round_num;
			round_num /= 2;
		}
		for (int i = round_top; i < round_top + round_num; i++)
		{
			MATCH_CARD card = TournamentData.Match_Card[i];
			if (card.flg_Finish || card.Entry_Cnt < 2)
				continue;
			if (!Tournament_IsEntried(card.Slot_Blue) || !Tournament_IsEntried(card.Slot_Red))
				continue;
			match.Add(System.Math.Min(card.Slot_Blue, card.Slot_Red));
			match.Add(System.Math.Max(card.Slot_Blue, card.Slot_Red));
		}
		return match;
	}

	/// <summary>The opponent of a slot on its unfinished card (0 when it has none).</summary>
	public static int Tournament_GetOpponentEntry(int slot)
	{
		int num = Tournament_CardNum();
		for (int i = 0; i < num; i++)
		{
			MATCH_CARD card = TournamentData.Match_Card[i];
			if (card.flg_Finish)
				continue;
			if (card.Slot_Blue == slot)
				return card.Slot_Red;
			if (card.Slot_Red == slot)
				return card.Slot_Blue;
		}
		return 0;
	}

	/// <summary>Chooses the card of the two slots as the next match.</summary>
	public static void Set_Tournament_Battle_GroupNo(int no1, int no2)
	{
		int num = Tournament_CardNum();
		for (int i = 0; i < num; i++)
		{
			MATCH_CARD card = TournamentData.Match_Card[i];
			if (card.flg_Finish)
				continue;
			if ((card.Slot_Blue == no1 && card.Slot_Red == no2) || (card.Slot_Blue == no2 && card.Slot_Red == no1))
			{
				Tournament_Match_Index = i;
				Tournament_MatchSide[0] = no1;
				Tournament_MatchSide[1] = no2;
				return;
			}
		}
	}

	/// <summary>Marks whether the match about to be played is the final.</summary>
	public static void Check_Tournament_EndMatch()
	{
		flg_Tornament_Finish = Tournament_Match_Index == Tournament_CardNum() - 1;
	}

	/// <summary>
	/// Records the last match in the bracket. Slots 0-3 of the result fought for
	/// Tournament_MatchSide[0], 4-7 for Tournament_MatchSide[1]; a match without a loser is fought
	/// again.
	/// </summary>
	static void Tournament_SetMatchResult(int loser_pl_idx)
	{
		int idx = Tournament_Match_Index;
		int winner = -1;
		if (loser_pl_idx >= 0)
			winner = (loser_pl_idx < GlobalDefine.PLAYER_NUM_PER_CORNER) ? Tournament_MatchSide[1] : Tournament_MatchSide[0];

		flg_Tornament_Rematch = false;
		if (winner == -1)
		{
			flg_Tornament_Rematch = true;
			Tornament_Rematch_Group = idx;
			return;
		}
		Tournament_DecideCard(idx, winner);
		// Byes left after this card are decided now, so a final with a bye is known as this match ends.
		Tournament_Get_NextMatch_ConditionJudgment();
	}

	/// <summary>True once the final has a winner.</summary>
	public static bool Tournament_Check_FinalMatch()
	{
		int final_idx = Tournament_CardNum() - 1;
		MATCH_CARD card = TournamentData.Match_Card[final_idx];
		return card.flg_Finish && card.winnerEntryIdx != -1;
	}

	public static int Tournament_GetChampionEntryIdx()
	{
		return TournamentData.Match_Card[Tournament_CardNum() - 1].winnerEntryIdx;
	}

	/// <summary>A match plays itself only when no member of either side is on a pad.</summary>
	public static bool Tournament_Check_AutoProgress(int side_blue, int side_red)
	{
		if (side_blue < 0 || side_red < 0)
			return false;
		bool flg = !TournamentData.RegistData[side_blue].IsIncludedPadControlWrestler()
				&& !TournamentData.RegistData[side_red].IsIncludedPadControlWrestler();
		TournamentData.flg_Result_AutoProgress = flg;
		return flg;
	}

	public static int Tournament_Get_RegistNum()
	{
		int cnt = 0;
		for (int i = 0; i < TournamentData.FrameCount && i < TOURNAMENT_MAX; i++)
		{
			if (TournamentData.RegistData[i].isEntried)
				cnt++;
		}
		return cnt;
	}

	public static void Tournament_EraseGroup(int idx)
	{
		TournamentData.RegistData[idx].Clear();
	}

	public static void Tournament_SwapGroup(int idx1, int idx2)
	{
		TOURNAMENT_REGIST_DATA tmp = TournamentData.RegistData[idx1];
		TournamentData.RegistData[idx1] = TournamentData.RegistData[idx2];
		TournamentData.RegistData[idx2] = tmp;
	}

	/// <summary>Fills every empty entry with random CPU wrestlers not yet entered.</summary>
	public static void Tournament_SetRandomGroup()
	{
		if (!TournamentData.flg_Initalize)
			Tournament_Init();

		List<WrestlerID> candidates = new List<WrestlerID>(Set_RandomWrestlerList());
		for (int i = 0; i < TOURNAMENT_MAX; i++)
		{
			for (int m = 0; m < 4; m++)
				candidates.Remove(TournamentData.RegistData[i].GetWrestler(m));
		}

		int members;
		switch (TournamentData.GroupType)
		{
		case TagType.Single:		members = 1; break;
		case TagType.Tag:			members = 2; break;
		case TagType.SixManTag:		members = 3; break;
		case TagType.EightManTag:	members = 4; break;
		default:					members = -1; break;
		}

		for (int i = 0; i < TournamentData.FrameCount && i < TOURNAMENT_MAX; i++)
		{
			if (TournamentData.RegistData[i].isEntried)
				continue;
			int max = (members == -1) ? Random.Range(1, 5) : members;
			for (int m = 0; m < max && candidates.Count > 0; m++)
			{
				if (TournamentData.RegistData[i].GetWrestler(m) != WrestlerID.Invalid)
					continue;
				int r = Random.Range(0, candidates.Count);
				Tournament_SetMember(ref TournamentData.RegistData[i], m, candidates[r], MenuPadKind.COM, 0);
				candidates.RemoveAt(r);
			}
			TournamentData.RegistData[i].isEntried = TournamentData.RegistData[i].GetMemberNum() > 0;
		}
	}

	static void Tournament_SetMember(ref TOURNAMENT_REGIST_DATA d, int m, WrestlerID wid, MenuPadKind ctrl, int costume)
	{
		switch (m)
		{
		case 0: d.wrestler_idx0 = wid; d.ctrl_idx0 = ctrl; d.costume_idx0 = costume; break;
		case 1: d.wrestler_idx1 = wid; d.ctrl_idx1 = ctrl; d.costume_idx1 = costume; break;
		case 2: d.wrestler_idx2 = wid; d.ctrl_idx2 = ctrl; d.costume_idx2 = costume; break;
		case 3: d.wrestler_idx3 = wid; d.ctrl_idx3 = ctrl; d.costume_idx3 = costume; break;
		}
	}

	/// <summary>
	/// Starts a tournament from the entries and the configuration: builds its rules, lays out the
	/// bracket and marks it as in progress (and so worth saving).
	/// </summary>
	public static void InitTournament()
	{
		MakeMatchSetting_ForNormalMode(TournamentData.matchSetting_Tournament, m_BattleMode, m_BattleRule);
		TournamentData.isComSkip = GetMatchSettingFlagFromMenuSetting(m_BattleMode, m_BattleRule, CFG_VAL.CHK_COM_SKIP);
		TournamentData.battle_rule = m_BattleRule;
		TournamentData.flg_AutoProgress = false;
		TournamentData.flg_Result_AutoProgress = false;
		TournamentData.isValidSaveData_Tournament = true;
		flg_Tornament_Rematch = false;
		Tornament_Rematch_Group = 0;
		flg_Tornament_Finish = false;
		Tournament_Init_Match();
	}

	public static string Tournament_CheckWrestler(WrestlerID wid)
	{
		if (!TournamentData.isValidSaveData_Tournament || wid == WrestlerID.Invalid)
			return string.Empty;
		for (int i = 0; i < TOURNAMENT_MAX; i++)
		{
			for (int m = 0; m < 4; m++)
			{
				if (TournamentData.RegistData[i].GetWrestler(m) == wid)
					return TournamentData.tournament_name;
			}
		}
		return string.Empty;
	}

	public static string Tournament_CheckReferee(RefereeID rid)
	{
		if (!TournamentData.isValidSaveData_Tournament)
			return string.Empty;
		if (TournamentData.matchSetting_Tournament.RefereeID == rid)
			return TournamentData.tournament_name;
		return string.Empty;
	}

	public static bool Tournament_ModifyEditRefereeID(RefereeID rid)
	{
		if (!TournamentData.isValidSaveData_Tournament)
			return false;
		if (TournamentData.matchSetting_Tournament.RefereeID == rid)
		{
			TournamentData.matchSetting_Tournament.RefereeID = RefereeID.MrJudgement;
			return true;
		}
		return false;
	}

	public static bool Tournament_ModifyEditRingID(RingID rid)
	{
		if (!TournamentData.isValidSaveData_Tournament)
			return false;
		if (TournamentData.matchSetting_Tournament.ringID == rid)
		{
			TournamentData.matchSetting_Tournament.ringID = RingID.SWA;
			return true;
		}
		return false;
	}

	public static void DeleteProgressData_Tournament()
	{
		TournamentData.flg_Initalize = false;
		TournamentData.isValidSaveData_Tournament = false;
		TournamentData.Belt_No_Tournament = -1;
		for (int i = 0; i < TOURNAMENT_MAX; i++)
		{
			TournamentData.RegistData[i].wrestler_idx0 = WrestlerID.Invalid;
			TournamentData.RegistData[i].wrestler_idx1 = WrestlerID.Invalid;
			TournamentData.RegistData[i].wrestler_idx2 = WrestlerID.Invalid;
			TournamentData.RegistData[i].wrestler_idx3 = WrestlerID.Invalid;
		}
	}

	/// <summary>Reads the tournament and league progress file; false when there is none.</summary>
	public static bool Load_progress_data()
	{
		if (!LeagueTournamentProgressData.Check_ProgressData())
			return false;
		LeagueTournamentProgressData.Load_ProgressData();
		return true;
	}

	public static void Debug_MatchList()
	{
	}

	//=========================================================================================
	//	League helpers
	//=========================================================================================

	public static int GetWrestlerCnt(TOURNAMENT_REGIST_DATA data)
	{
		return data.GetMemberNum();
	}

	public static bool CheckWrestlerID(TOURNAMENT_REGIST_DATA data, WrestlerID wid)
	{
		for (int m = 0; m < 4; m++)
		{
			if (data.GetWrestler(m) == wid)
				return true;
		}
		return false;
	}

	/// <summary>True when the entry holds the story mode's own wrestler.</summary>
	public static bool CheckStoryPlayer(TOURNAMENT_REGIST_DATA data)
	{
		if (!IsStoryMode() || SaveData.story_data == null || SaveData.story_data.m_pc == null)
			return false;
		return CheckWrestlerID(data, SaveData.story_data.m_pc.editWrestlerID);
	}

	//=========================================================================================
	//	Series of three games
	//=========================================================================================

	/// <summary>True when the series goes on to another game.</summary>
	public static bool Process3GameMatch()
	{
		if (!flg_MacthForceEnd && m_MacthCount < m_MacthResult.Length - 1)
		{
			m_MacthCount++;
			return true;
		}
		m_MacthCount = 0;
		flg_MacthForceEnd = false;
		return false;
	}

	//=========================================================================================
	//	Online
	//=========================================================================================

	public static void Online_RoomInitalize()
	{
		RoomInfomation = new ROOM_INFOMATION();
	}

	public static void OnlineMatch_Init()
	{
		flg_IsOnline = true;
		m_BattleMode = BattleMode.OneNightMatch;
		Init_WrestlerData();
	}

	//=========================================================================================
	//	Scenes
	//=========================================================================================

	static string ActiveSceneName()
	{
		return SceneManager.GetActiveScene().name;
	}

	/// <summary>Called as a match scene finishes loading; remembers where to come back to.</summary>
	public static void Call_BattleSceneAsync(string scene)
	{
		keep_scene = ActiveSceneName();
		flg_InMatch = true;
	}

	public static void Call_BattleScene(string scene = "Match")
	{
		keep_scene = ActiveSceneName();
		flg_InMatch = true;
		SceneManager.LoadScene(scene);
	}

	/// <summary>Called as an editor scene finishes loading; remembers the scene it came from.</summary>
	public static void Call_ToolSceneAsync(string scene)
	{
		befor_scene = ActiveSceneName();
	}

	/// <summary>
	/// The scene to load next. "DebugMenu" and "DebugMissionResult" stand for "leave this scene":
	/// after a match that is the result screen (or the menu the match came from, when it was
	/// broken off, or the title after its demo); from an editor it is the scene the editor was
	/// opened from.
	/// </summary>
	public static string LoadSceneAsync(string scene, bool isInterruptedMatch = false)
	{
		if (scene == "DebugMenu" && flg_CallDebugMenu)
			return scene;

		if (scene != "DebugMenu" && scene != "DebugMissionResult")
			return scene;

		// The title's attract match goes back to the scene the title named (Menu_Title.Set_MatchDemo).
		GlobalWork work = GlobalWork.GetInst();
		if (work != null && work.MatchSetting.isPlayDemo)
		{
			flg_InMatch = false;
			return string.IsNullOrEmpty(keep_scene) ? "Scene_Title" : keep_scene;
		}

		if (!flg_InMatch)
		{
			// befor_scene stays set: the scene returned to reads it in its Awake and clears it
			// (Menu_RefereeEdit and Dialog_Create take the edited costume back that way).
			return string.IsNullOrEmpty(befor_scene) ? "Scene_MainMenu" : befor_scene;
		}

		flg_InMatch = false;
		// A mission left from the pause menu counts as failed on the mission screen (Menu_Mission).
		flg_ReturnPoseMenu = isInterruptedMatch && m_BattleMode == BattleMode.MissionMode;
		if (isInterruptedMatch)
			return Return_ResultSceneAsync();

		// Mission and promotion-mode matches are judged on the result screen.
		if (scene == "DebugMissionResult" || Org_GlobalParam.isPlayOrg)
			return "Scene_Result";

		switch (m_BattleMode)
		{
		case BattleMode.Tournament:
			Tournament_SetMatchResult(GetLoserPlayerIdx());
			break;
		case BattleMode.OpenLeague:
			if (LeagueController.OpenLeague_Data.flg_FinalTournament)
				LeagueController.GetMatchResult_FinalTournament();
			else
				LeagueController.PostProcessLeagueMatch();
			break;
		case BattleMode.BattleRoyal:
			return "Scene_Result_BattleRoyal";
		}
		return "Scene_Result";
	}

	/// <summary>Slot of the first loser in the match result, or -1 when nobody lost.</summary>
	static int GetLoserPlayerIdx()
	{
		MatchEvaluation eva = MatchEvaluation.GetInst();
		if (eva == null)
			return -1;
		for (int i = 0; i < GlobalDefine.PLAYER_NUM_MAX; i++)
		{
			if (eva.PlResult[i].resultPosition == ResultPosition.Loser)
				return i;
		}
		return -1;
	}

	public static void LoadScene(string scene, bool isInterruptedMatch = false)
	{
		SceneManager.LoadScene(LoadSceneAsync(scene, isInterruptedMatch));
	}

	/// <summary>The scene after the result screen: the menu of the mode that was played.</summary>
	public static string Return_ResultSceneAsync()
	{
		if (!string.IsNullOrEmpty(keep_scene) && keep_scene != "Match")
		{
			string s = keep_scene;
			keep_scene = string.Empty;
			return s;
		}
		keep_scene = string.Empty;
		if (flg_IsOnline)
			return "Scene_Online_Room";
		switch (m_BattleMode)
		{
		case BattleMode.Tournament:
			return "Scene_TournamentPlay";
		case BattleMode.OpenLeague:
			return LeagueController.OpenLeague_Data.flg_FinalTournament ? "Scene_OpenLeague_FT" : "Scene_OpenLeaguePlay";
		case BattleMode.BattleRoyal:
			return "Scene_BattleRoyalEntry";
		case BattleMode.MissionMode:
			return "Scene_Mission";
		}
		return "Scene_BattleSetting";
	}

	/// <summary>Frees the wrestler models kept over from the last match.</summary>
	public static void Erase_WrestlerResource()
	{
		Init_WrestlerData();
		Resources.UnloadUnusedAssets();
	}

	/// <summary>The title screen's attract match: two random CPU wrestlers.</summary>
	public static void Setting_Match_Demo()
	{
		m_BattleMode = BattleMode.OneNightMatch;
		m_BattleRule = MatchType.Normal;
		flg_IsOnline = false;
		Init_WrestlerData();
		List<WrestlerID> list = Set_RandomWrestlerList();
		for (int i = 0; i < 2 && list.Count > 0; i++)
		{
			int r = Random.Range(0, list.Count);
			Set_WrestlerData(i * GlobalDefine.PLAYER_NUM_PER_CORNER, MenuPadKind.COM, list[r], false);
			list.RemoveAt(r);
		}
		Set_MatchSetting_DefaultParam();
		Set_MatchSetting_Wrestler(false);
		GlobalWork.GetInst().MatchSetting.isPlayDemo = true;
	}

	//=========================================================================================
	//	Screen
	//=========================================================================================

	static readonly int[,] ResolutionTbl =
	{
		{ 854, 480 }, { 1024, 576 }, { 1280, 720 }, { 1360, 768 },
		{ 1600, 900 }, { 1920, 1080 }, { 2560, 1440 }, { 3840, 2160 },
	};

	/// <summary>Applies the saved window mode and resolution.</summary>
	public static void Check_ScreenMode()
	{
		SetScreenSize(SaveData.inst.optionSettings.ScreenSize);
	}

	public static void SetScreenSize(int idx)
	{
		if (idx < 0)
			idx = 0;
		if (idx >= ResolutionTbl.GetLength(0))
			idx = ResolutionTbl.GetLength(0) - 1;
		bool full = SaveData.inst.optionSettings.screenMode == ScreenMode.FullScreen;
		Screen.SetResolution(ResolutionTbl[idx, 0], ResolutionTbl[idx, 1], full);
	}

	/// <summary>Height of the display's largest resolution.</summary>
	public static int GetMaxResolution_Height()
	{
		int h = 0;
		foreach (Resolution r in Screen.resolutions)
		{
			if (r.height > h)
				h = r.height;
		}
		if (h == 0)
			h = Screen.currentResolution.height;
		return h;
	}
}
