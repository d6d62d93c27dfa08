/*
 * Declares shared value types with no behaviour of their own: enums for match sound effects, match
 * and menu kinds, online-room options and text, organisation-mode events and menus, pad buttons,
 * ports and actions, and body-part textures, plus a few small data structs. Several enums end in a
 * Num or MAX member that counts the entries before it, and several put an invalid or unknown
 * member at -1 so that count is not disturbed. PadBtnEnum is a bit layout in which combined
 * members are ORs of single-bit members. PadAction holds integer action ids tagged with Rewired's
 * ActionIdFieldInfo attribute, which gives each id a category and a friendly name.
 */
using System;
using Rewired.Dev;

/// <summary>
/// Values are explicit and run unbroken from 0 to 108, so Num (109) equals the number of sound
/// entries. Related entries are not kept together: MatStep_A is 6 while MatStep_B and MatStep_C are
/// 72 and 73, so a variant's value cannot be found by adding an offset to its _A entry.
/// </summary>
public enum MatchSEEnum
{
	NoUse = 0,
	Voice = 1,
	Block = 2,
	WindNoise = 3,
	RopeBound = 4,
	Shoes = 5,
	MatStep_A = 6,
	DownOnMat = 7,
	SuicideOnMat = 8,
	PoundingOnMat = 9,
	QuickOnMat = 10,
	BombAttackOnMat = 11,
	FallOnMat = 12,
	DownAttack = 13,
	DropDownAttackOnMat = 14,
	Grapple = 15,
	Hold = 16,
	Touch = 17,
	Punch = 18,
	Chop = 19,
	BodyAttack = 20,
	Tackle = 21,
	ElbowOrKnee = 22,
	Headbutt = 23,
	LowKick = 24,
	HighKick = 25,
	JumpKick = 26,
	RunAttack = 27,
	Choke = 28,
	Submission = 29,
	BreakJoint = 30,
	PoisonBreath = 31,
	BigFire = 32,
	AttackGroin = 33,
	TwirlSickle = 34,
	Scrath = 35,
	Fork = 36,
	Bite = 37,
	Chair = 38,
	BambooSword = 39,
	Bat = 40,
	SpikedBat = 41,
	Table = 42,
	FluorescentLamp = 43,
	TrafficSignBlow = 44,
	POSTHIT = 45,
	CORNER = 46,
	MATOUT = 47,
	FALLOUT = 48,
	OUTFALL = 49,
	RNGPOST = 50,
	RNGAPRN = 51,
	CrashIntoFence = 52,
	Hammer = 53,
	AMIGRIP = 54,
	AMISTEP = 55,
	AMICRSH = 56,
	MATHIT = 57,
	SPDROPD = 58,
	MATSLID = 59,
	SP_ThrowInWeapon = 60,
	SP_ShakeCage = 61,
	SP_SwingRope = 62,
	SP_PickWeapon = 63,
	YUUROPE = 64,
	OCTAGON = 65,
	DENRYUU = 66,
	BAKUDAN = 67,
	Buzzer = 68,
	YUBOARD = 69,
	KEBOARD = 70,
	/// <summary>
	/// The _B and _C variants of this sound are 74 and 75, not 72 and 73, because those two values
	/// belong to MatStep_B and MatStep_C.
	/// </summary>
	WalkOnBirbedWire_A = 71,
	MatStep_B = 72,
	MatStep_C = 73,
	WalkOnBirbedWire_B = 74,
	WalkOnBirbedWire_C = 75,
	OutOfRing_Down = 76,
	OutOfRing_Fall = 77,
	OutOfRing_Fly = 78,
	ApronPowerBomb = 79,
	CrashIntoWall = 80,
	CrashIntoStage = 81,
	CrashIntoBroadcastSeat = 82,
	HitAgainstBroadcastSeat = 83,
	BreakBroadcastSeat = 84,
	CrashIntoConcrete = 85,
	HitAgainstConcrete = 86,
	MatStep_Stage_A = 87,
	MatStep_BroadcastSeat_A = 88,
	Fireworks_M = 89,
	Fireworks_L = 90,
	Fireworks_LL = 91,
	TurnOverTable = 92,
	BreakTable = 93,
	MatStep_Stage_B = 94,
	MatStep_Stage_C = 95,
	MatStep_BroadcastSeat_B = 96,
	MatStep_BroadcastSeat_C = 97,
	MatStep_OutOfRing_A = 98,
	MatStep_OutOfRing_B = 99,
	MatStep_OutOfRing_C = 100,
	Critical = 101,
	Okiteyaburi = 102,
	/// <summary>
	/// The number in a Gong name does not follow its value: Gong_1, Gong_3, Gong_10 and Gong_5 are
	/// 103, 106, 107 and 108.
	/// </summary>
	Gong_1 = 103,
	Whistle = 104,
	EliminatedGong = 105,
	Gong_3 = 106,
	Gong_10 = 107,
	Gong_5 = 108,
	Num = 109
}
/// <summary>
/// Values are implicit from 0, so Num is 7, the count of the match kinds Normal through S1.
/// </summary>
public enum MatchType
{
	Normal,
	Cage,
	BarbedWire,
	Landmine,
	SWA,
	Gruesome,
	S1,
	Num
}
/// <summary>
/// Num is 14, the count of the tracks before it; values follow declaration order, not name order.
/// </summary>
public enum MenuBGM
{
	MAIN_MENU2,
	MATCH_INTERVAL,
	MAIN_MENU1,
	RESULT,
	TITLE,
	ORG_MENU_1,
	ORG_MENU_2,
	ORG_MENU_3,
	ORG_MATCH_MAKE,
	ORG_TOUNAMNET_VICTORY,
	ORG_GOOD_END,
	ORG_BAD_END,
	ORG_MATCH_END,
	ORG_MATCH_CARD,
	Num
}
/// <summary>
/// COM takes 0, so Pad1 through Pad8 are 1 to 8 and Num (9) counts COM plus eight pads. PadPort
/// puts Pad1 at 0, so an integer cast between the two enums shifts by one. An unset field of this
/// type holds COM, not Invalid.
/// </summary>
public enum MenuPadKind
{
	COM,
	Pad1,
	Pad2,
	Pad3,
	Pad4,
	Pad5,
	Pad6,
	Pad7,
	Pad8,
	Num,
	Invalid = -1
}
/// <summary>
/// Values rise from NotCleared (0) through C, B and A to S (4), so a larger integer is a later rank
/// in this list, and the default of an unset field is NotCleared.
/// </summary>
public enum MissionClearRank
{
	NotCleared,
	C,
	B,
	A,
	S
}
/// <summary>
/// None is -1, so an unset field of this type defaults to SpecialMove (0), not None.
/// </summary>
public enum MissonCond_FinishMove
{
	SpecialMove,
	CriticalMove,
	None = -1
}
/// <summary>
/// The nineteen conditions are 0 to 18 and None is -1. An unset field of this type therefore holds
/// ClearTutorial, not None.
/// </summary>
public enum MissonCond_Other
{
	ClearTutorial,
	Exploded,
	NotExploded,
	OpponentBled,
	OpponentTouchedBirbedWire,
	OpponentSteppedOnMine,
	StrikeOpponentWithWeapon,
	EscapedAfterAlly,
	SpecialMoveNum_GreaterOrEqual,
	CriticalMoveNum_Equal,
	RoughMoveNum_GreaterOrEqual,
	RoughMoveNum_LessOrEqual,
	RoughStrikingMoveNum_GreaterOrEqual,
	RoughStrikingMoveNum_LessOrEqual,
	MatchEndTime_Between,
	WeaponAndRoughMoveNum_GreaterOrEqual,
	WeaponAndRoughMoveNum_LessOrEqual,
	AllRoughAttackNum_GreaterOrEqual,
	AllRoughAttackNum_LessOrEqual,
	None = -1
}
/// <summary>
/// Values are explicit: Free is 0, the four wall kinds are 1 to 4, the two apron diagonals are 5
/// and 6, and Cage2 and Cage3 are 7 and 8.
/// </summary>
public enum MoveTypeEnum
{
	Free = 0,
	Wall_LU = 1,
	Wall_RU = 2,
	Wall_LD = 3,
	Wall_RD = 4,
	Apron_LU_RD = 5,
	Apron_RU_LD = 6,
	Cage2 = 7,
	Cage3 = 8
}
/// <summary>
/// An unset instance has a null name and DateTime.MinValue as create_time.
/// </summary>
public struct MyRing_FileList
{
	public string name;

	public DateTime create_time;
}
public struct MySound_FileList
{
	public string name;

	public string title;

	public DateTime create_time;
}
/// <summary>
/// Success is 0, so an unset result reads as Success and only an explicit assignment gives Failure
/// (-1).
/// </summary>
public enum NetEventResult
{
	Failure = -1,
	Success = 0
}
public enum NetEventType
{
	Connect,
	Disconnect,
	SendError,
	ReceiveError
}
/// <summary>
/// SINGLE, TAG and BATTLE_ROYAL are 0 to 2, and the four variants with o in their names follow as 3
/// to 6.
/// </summary>
public enum OL_MATCH_MODE
{
	SINGLE,
	TAG,
	BATTLE_ROYAL,
	SINGLE_1o1,
	SINGLE_1oC,
	BR_1o1o1o1,
	BR_1o1oCoC
}
public enum OL_MATCH_TYPE
{
	CEMENT,
	PROWLES
}
public enum OL_ROOM_MODE
{
	MAKE,
	SEARCH
}
public enum ONLINE_CONTROL
{
	MANUAL,
	LOGIC
}
/// <summary>
/// MAX is 3, the count of WIN, LOSE and DRAW.
/// </summary>
public enum ONLINE_ISSUE
{
	WIN,
	LOSE,
	DRAW,
	MAX
}
public enum ONLINE_STYLE
{
	PROWREST,
	SHOOT
}
public enum ORG_ADVICE
{
	MANAGEMENT_BAD,
	MANAGEMENT_BAD2,
	MANAGEMENT_GOOD,
	MANAGEMENT_GOOD2,
	MANAGEMENT_NORMAL,
	POPULARITY_BAD,
	POPULARITY_BETTER,
	POPULARITY_GOOD,
	WRESTLER_LESS,
	WRESTLER_LESS2,
	WRESTLER_POPULARITY_BAD,
	WRESTLER_NORMAL,
	FACILITY_LESS,
	FACILITY_BREAK,
	FACILITY_OLD,
	FACILITY_MORE,
	FACILITY_COST,
	FACILITY_NORMAL,
	BELT_OUTFLOW,
	BELT_LOST,
	BELT_NORMAL,
	TRUST_SALARY,
	TRUST_SALARY2,
	TRUST_BAD,
	TRUST_GOOD,
	TRUST_NORMAL
}
/// <summary>
/// NUM is 23, the count of the entries before it.
/// </summary>
public enum ORG_BANALITY
{
	PERFORMANCE1,
	PERFORMANCE2,
	PERFORMANCE3,
	COMPETITION1,
	COMPETITION2,
	SCOUT,
	NEGOTIATION1,
	NEGOTIATION2,
	COOPERATE,
	TRAINING1,
	TRAINING2,
	DISMISSAL1,
	DISMISSAL2,
	FACILITY,
	GOODS,
	BROADCAST,
	POPULARITY1,
	POPULARITY2,
	FRIENDSHIP,
	CONDITION,
	WRESTLER_POPULARITY,
	TRUST,
	AUDIENCE,
	NUM
}
/// <summary>
/// NONE is 101, and the four broadcast-renewal members after it are 102 to 105, so NONE is neither
/// the last value nor a count. The comparison value &gt;= NONE does not exclude real events.
/// </summary>
public enum ORG_EVENT
{
	NEW_YEAR1,
	NEW_YEAR2,
	NEW_YEAR3,
	NEW_YEAR4,
	MANAGEMENT_BAD1,
	MANAGEMENT_BAD2,
	MANAGEMENT_BAD3,
	MATCH_WIN,
	MATCH_LOSE,
	LAST_CHECK,
	GOOD_END,
	BAD_END,
	MATCH_NOT_PLAY,
	FLAME,
	LEAVINGHOSPITAL,
	WRESTLER_FOUND,
	WRESTLER_HIREAWAY,
	BIG_TRANSFER,
	BIG_JOIN,
	WARRIOR_TRAINING_END,
	WARRIOR_TRAINING_INJURY,
	WARRIOR_TRAINING_LOST,
	WARRIOR_TRAINING_TALENT,
	WARRIOR_TRAINING_FRINDSHIP_UP,
	WARRIOR_TRAINING_FRINDSHIP_DOWN,
	BAD_SHAPE,
	INJURY,
	INJURY_OTHER,
	BOM,
	BOMOPERATION,
	RETIRE,
	BIG_RETIRE,
	OVERSEAS,
	EXPOSUREBOOK,
	RIOT,
	REVOCATION_BROADCAST,
	REVOCATION_COOPERATE,
	ASSISTANCE,
	OTHER_BANKRUPTCY,
	PLAY_DOME,
	FESTIVAL,
	SCOUT_SUCCESS,
	SCOUT_FAILED,
	CHANGE_BELT_SINGLE,
	CHANGE_BELT_TAG,
	CHANGE_BELT_6MANTAG,
	DISCONTENT,
	CONSULTATION_SELECT1,
	CONSULTATION_SELECT2,
	CONSULTATION_SELECT3,
	SALARY_CHEAP_DISCONTENT,
	SALARY_CHANGELESS_DISCONTENT,
	GROUP_DROP,
	RESIGNING,
	BIG_RESIGNING,
	BACKBITING,
	GROUP_DISSOLVE,
	GROUP_GOODS_DELETE,
	STRONG_OPPOSITION,
	INCIDENT,
	CHARITY,
	MAGAZINE_INTERVIEW,
	APPEARED_TV,
	BOXLUNCH,
	GOODSTHEFT,
	DVD_HIT,
	GROUP_GOODS_HIT,
	GROUP_GOODS_BAD,
	FIGURE_HIT,
	MASK_HIT,
	DELETE_T_SHIRT,
	DELETE_TOWEL,
	DELETE_DVD,
	DELETE_FIGURE,
	DELETE_MASK,
	BONUS1,
	BONUS2,
	TOURNAMENT_PLAY,
	VACATION1,
	VACATION2,
	VACATION3,
	BAD_VACATION,
	QUARRAL_MATCH,
	OTHER_PARTY1,
	OTHER_PARTY2,
	MINE_PARTY1,
	MINE_PARTY2,
	PARTICIPATION_REQUEST,
	PARTICIPATION_DEMAND,
	MATCH_DEMAND,
	BROADCAST_FIRST,
	BROADCAST_OFFER1,
	BROADCAST_OFFER2,
	BROADCAST_OFFER_NEXT1,
	BROADCAST_OFFER_NEXT2,
	BROADCAST_END,
	BROADCAST_CHANGE,
	BROADCAST_DISCARD,
	BROADCAST_DISCARD_CHANGE,
	SPONSOR_DISCARD,
	PROLOGUE,
	NONE,
	// Broadcast renewal scenes (Dialog_Event); they have no event text.
	BROADCAST_OFFER_KEEP,
	BROADCAST_OFFER_KEEP_NEXT,
	BROADCAST_OFFER_KEEP_FIRST,
	BROADCAST_OFFER_KEEP_REGULAR
}
/// <summary>
/// There is no count member, so the number of entries has to be found by other means, for example
/// Enum.GetValues.
/// </summary>
public enum ORG_MENU
{
	NEW_PLAY,
	PARTICIPATION_GOOD,
	PARTICIPATION_BAD,
	PARTICIPATION_BAD_FRIENDSHIP,
	PARTICIPATION_BAD_POPULARITY,
	PARTICIPATION_BAD_BELT,
	PARTICIPATION_BAD_CHARISMA,
	PARTICIPATION_BAD_AMBITION,
	PARTICIPATION_BAD_STYLE,
	PARTICIPATION_NOTHNG,
	OTHER_PARTICIPATION_GOOD,
	OTHER_PARTICIPATION_BAD,
	RAISING,
	MATCH_SUCCESS,
	MATCH_PENALTY,
	MATCH_FAILED_FRIENDSHIP,
	MATCH_FAILED_POPULARITY,
	MATCH_FAILED_PEOPLE,
	MATCH_FAILED_STYLE,
	FASILITY_GOOD,
	FASILITY_EXP,
	FASILITY_REPAIR,
	FASILITY_BAD,
	GOODS,
	BROADCASTER_GOOD,
	BROADCASTER_BAD,
	BROADCASTER_NOTHING,
	SCOUT_GO,
	SCOUT_SELECT_OK,
	SCOUT_SELECT_MP,
	SCOUT_GOOD,
	SCOUT_BAD_0,
	SCOUT_BAD,
	COOPERATION_BAD,
	COOPERATION_GOOD,
	WARRIOR_TRAINING_MESSAGE,
	WARRIOR_TRAINING,
	TREATMENT_SELECT,
	TREATMENT_SALARY_SELECT,
	TREATMENT_SALARY_UP,
	TREATMENT_SALARY_DOWN,
	DISMISSAL_SELECT,
	DISMISSAL_OK,
	NEW_GROUP,
	GROUP_DELETE,
	QUARREL_MATCH,
	SNS_SUCCESS,
	BOYCOTT_STYLE,
	BOYCOTT_AFFINITY,
	BOYCOTT_TREATMENT,
	BOYCOTT_FEELENG,
	NOT_MATCH,
	ADD_ORG_WRESTLER,
	ADD_OTHERORG_WRESTLER,
	ADD_OTHERORG_MULTI_WRESTLER,
	TUTORIAL_FIRST_MATCH,
	TUTORIAL_FIRST_MATCH_SET,
	TUTORIAL_GOODS,
	TUTORIAL_WRESTLER_TRAINING,
	TUTORIAL_TALENT,
	TUTORIAL_RANKING
}
/// <summary>
/// The two Blue slots are 0 and 1 and the two Red slots are 2 and 3, so slot / 2 gives the side and
/// slot % 2 the place within it. For example, Red2 (3) gives side 1 and place 1. Num is 4.
/// </summary>
public enum OnlineEntrySlot
{
	Blue1,
	Blue2,
	Red1,
	Red2,
	Num
}
/// <summary>
/// Each setting heading is followed directly by its option entries, for example MatchTime (571)
/// then MatchTime_3 through MatchTime_Unlimited (572 to 580). Values are implicit, so inserting any
/// member shifts every later value by one.
/// </summary>
public enum OnlineRoomText
{
	BattleRule_BR_Normal,
	BattleRule_BR_ReadyToWin,
	BattleRule_BR_Endless,
	BattleRule_BR_OverTheRope,
	BattleRule_BR_TimeLag,
	RoomNameInput,
	WaitingForOthers,
	SelectCharacter,
	ProwrestlingRecord,
	CementRecord,
	BestMatchResults,
	Percent,
	Logic,
	Manual,
	Colon,
	Win,
	Lose,
	Draw,
	Second,
	RoomLock,
	RoomLock_Off,
	RoomLock_On,
	OperationType,
	OperationType_Logic,
	OperationType_Manual,
	PlayStyle,
	PlayStyle_Prowrestling,
	PlayStyle_Cement,
	PlayMode,
	PlayMode_Single,
	PlayMode_Tag,
	PlayMode_BattleRoyal,
	PlayerSkill,
	PlayerSKill_Rookie,
	PlayerSKill_Experienced,
	PlayerSKill_Veteran,
	PlayerSKill_HallOfFamer,
	PlayerSKill_Unlimited,
	EditPoint,
	EditPoint_Unlimited,
	EditPoint_280,
	EditPoint_180,
	LineCondition,
	LineCondition_Unlimited,
	LineCondition_2,
	LineCondition_3,
	LineCondition_4,
	RuleSetting,
	StartMatch,
	EndCondition,
	EndCondition_Escape,
	EndCondition_Count3,
	EndCondition_Count2,
	EndCondition_FallOnly,
	EndCondition_GiveupOnly,
	OverTheTopRope,
	OverTheTopRope_On,
	OverTheTopRope_Off,
	MatchTime,
	MatchTime_3,
	MatchTime_5,
	MatchTime_10,
	MatchTime_15,
	MatchTime_20,
	MatchTime_30,
	MatchTime_45,
	MatchTime_60,
	MatchTime_Unlimited,
	NumRound,
	NumRound_1,
	NumRound_2,
	NumRound_3,
	NumRound_5,
	NumRound_10,
	NumRound_12,
	NumRound_15,
	TKO,
	TKO_1,
	TKO_2,
	TKO_3,
	TKO_4,
	TKO_5,
	TKO_None,
	ExplosionTime,
	ExplosionTime_1,
	ExplosionTime_5,
	ExplosionTime_10,
	ExplosionTime_15,
	ExplosionTime_20,
	ExplosionTime_30,
	ExplosionTime_45,
	ExplosionTime_60,
	ExplosionTime_None,
	NumMatch,
	NumMatch_1,
	NumMatch_3,
	Place,
	Place_0,
	Place_1,
	Place_2,
	Place_3,
	Place_4,
	Place_5,
	CornerOption,
	CornerOption_Wire,
	CornerOption_Lamp,
	NumWeapon,
	NumWeapon_0,
	NumWeapon_1,
	NumWeapon_2,
	NumWeapon_3,
	NumWeapon_4,
	NumWeapon_5,
	NumWeapon_6,
	NumWeapon_7,
	NumWeapon_8,
	ComLevel,
	ComLevel_1,
	ComLevel_2,
	ComLevel_3,
	ComLevel_4,
	ComLevel_5,
	ComLevel_6,
	ComLevel_7,
	ComLevel_8,
	ComLevel_9,
	ComLevel_10,
	GameSpeed,
	GameSpeed_100,
	GameSpeed_125,
	GameSpeed_150,
	GameSpeed_175,
	GameSpeed_200,
	GameSpeed_300,
	GameSpeed_400,
	GameSpeed_800,
	ComSkip,
	RopeCheck,
	RopeCheck_On,
	RopeCheck_Off,
	Elimination,
	Elimination_On,
	Elimination_Off,
	Lumberjack,
	Lumberjack_On,
	Lumberjack_Off,
	TornadeBattle,
	TornadeBattle_On,
	TornadeBattle_Off,
	CutPlay,
	CutPlay_On,
	CutPlay_Off,
	FoulCount,
	FoulCount_On,
	FoulCount_Off,
	OutsideCount,
	OutsideCount_On,
	OutsideCount_Off,
	CriticalRate,
	CriticalRate_None,
	CriticalRate_Low,
	CriticalRate_Normal,
	CriticalRate_High,
	Return,
	Start,
	Exit,
	DeleteRoom,
	LeaveRoom,
	Join,
	Left,
	LostConnection,
	Mes_WaitForOthers,
	Mes_SelectCharacter,
	Mes_ConnectionLost_ReturnToMenu,
	Mes_LostConnection,
	Mes_ConnectionLost_ReturnToRoom,
	ReadyMatch
}
/// <summary>
/// Win and Lose alternate, so every even value is a win and every odd value a loss. For example,
/// Lose_RingOut is 3, and 3 % 2 == 1.
/// </summary>
public enum OtherFinishMoveEnum
{
	Win_KO,
	Lose_KO,
	Win_RingOut,
	Lose_RingOut,
	Win_Foul,
	Lose_Foul,
	Win_OverTheTopRope,
	Lose_OverTheTopRope
}
public struct PacketHeader
{
	public ePacketId PacketId;
}
/// <summary>
/// Ids 9 to 50 are shared by both categories: MoveUp (17) sits between Back (16) and NextPage (18),
/// and NoAct (43) sits between HideTime (42) and ShowGauge (44). A new constant must therefore be
/// checked against both groups. The value 17 is absent from the Menu group only because MoveUp
/// holds it.
/// </summary>
public static class PadAction
{
	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Up")]
	public const int CursorUp = 9;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Down")]
	public const int CursorDown = 10;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Left")]
	public const int CursorLeft = 11;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Right")]
	public const int CursorRight = 12;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Confirm")]
	public const int Confirm = 13;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Cancel")]
	public const int Cancel = 14;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Start")]
	public const int Start = 15;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Back")]
	public const int Back = 16;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "NextPage")]
	public const int NextPage = 18;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "PrevPage")]
	public const int PrevPage = 19;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "FrameAdvance")]
	public const int FrameAdvance = 34;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Copy")]
	public const int Copy = 35;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Paste")]
	public const int Paste = 36;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "ResetScale")]
	public const int ResetScale = 37;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Action0")]
	public const int ScrollUp = 38;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Action0")]
	public const int ScrollDown = 39;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "ChangeColor_V")]
	public const int ChangeColor_V = 40;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "ChangeColor_H")]
	public const int ChangeColor_H = 41;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "HideTime")]
	public const int HideTime = 42;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "ShowGauge")]
	public const int ShowGauge = 44;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "ChangeHUE")]
	public const int ChangeHUE = 45;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "XButton")]
	public const int XButton = 46;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "YButton")]
	public const int YButton = 47;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "ContextMenu")]
	public const int ContextMenu = 48;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "LShoulder2")]
	public const int LShoulder2 = 49;

	[ActionIdFieldInfo(categoryName = "Menu", friendlyName = "RShoulder2")]
	public const int RShoulder2 = 50;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "NoAct")]
	public const int NoAct = 43;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "MoveUp")]
	public const int MoveUp = 17;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "MoveDown")]
	public const int MoveDown = 20;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "MoveLeft")]
	public const int MoveLeft = 21;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "MoveRight")]
	public const int MoveRight = 22;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "Attack_L")]
	public const int Attack_L = 23;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "Attack_M")]
	public const int Attack_M = 24;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "Attack_H")]
	public const int Attack_H = 25;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "Run")]
	public const int Run = 26;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "Rest")]
	public const int Rest = 27;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "Special")]
	public const int Special = 28;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "Fall")]
	public const int Fall = 29;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "Performance_1")]
	public const int Performance_1 = 30;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "Performance_2")]
	public const int Performance_2 = 31;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "Performance_3")]
	public const int Performance_3 = 32;

	[ActionIdFieldInfo(categoryName = "Match", friendlyName = "Performance_4")]
	public const int Performance_4 = 33;
}
/// <summary>
/// Each basic member is a single bit, so buttons held together combine with |, and a test such as
/// (value &amp; Atk_M) != 0 picks out one of them. The highest bit used is AutoTarget (0x200000),
/// which fits in an int.
/// </summary>
public enum PadBtnEnum
{
	/// <summary>
	/// No button.
	/// </summary>
	None = 0,
	/// <summary>
	/// The four digital directions use the lowest four bits, 1, 2, 4 and 8.
	/// </summary>
	Dir_U = 1,
	Dir_D = 2,
	Dir_L = 4,
	Dir_R = 8,
	/// <summary>
	/// The three attack strengths are 0x10, 0x20 and 0x40, and AllAtk (0x70) is their OR.
	/// </summary>
	Atk_L = 0x10,
	Atk_M = 0x20,
	Atk_H = 0x40,
	Run = 0x80,
	Rest = 0x100,
	SpMove = 0x200,
	Fall = 0x400,
	Performance1 = 0x800,
	Performance2 = 0x1000,
	Performance3 = 0x2000,
	Performance4 = 0x4000,
	Start = 0x8000,
	Back = 0x10000,
	/// <summary>
	/// The analog directions have their own bits, 0x20000 to 0x100000. AllDir (0xF) covers only the
	/// four digital bits, so a test against AllDir ignores analog input.
	/// </summary>
	AnaDir_U = 0x20000,
	AnaDir_D = 0x40000,
	AnaDir_L = 0x80000,
	AnaDir_R = 0x100000,
	/// <summary>
	/// The diagonals are ORs of two digital bits. For example, Dir_LU = Dir_U | Dir_L = 1 | 4 = 5,
	/// and Dir_RD = Dir_D | Dir_R = 2 | 8 = 0xA.
	/// </summary>
	Dir_LU = 5,
	Dir_RU = 9,
	Dir_LD = 6,
	Dir_RD = 0xA,
	AllDir = 0xF,
	AllAtk = 0x70,
	/// <summary>
	/// Left or right: Dir_L|Dir_R = 0xC.
	/// </summary>
	Dir_LR = 0xC,
	/// <summary>
	/// Set by the AI with a direction: walk towards the target rather than that way.
	/// </summary>
	AutoTarget = 0x200000,
	/// <summary>
	/// The six buttons of the old pad layout: A/B/C the light, medium and heavy attack, X run,
	/// Y rest, Z special move.
	/// </summary>
	A = Atk_L,
	B = Atk_M,
	C = Atk_H,
	X = Run,
	Y = Rest,
	Z = SpMove
}
public struct PadData
{
	public int Frame;

	public int PadOn;

	public int PadPush;
}
/// <summary>
/// Pad1 through Pad8 are 0 to 7 and Num is 8. AI is set explicitly to 8, the same value as Num, so
/// the two compare equal and cannot both be case labels in one switch. Any and All follow as 9 and
/// 10. An unset field holds Pad1, not Invalid.
/// </summary>
public enum PadPort
{
	Pad1,
	Pad2,
	Pad3,
	Pad4,
	Pad5,
	Pad6,
	Pad7,
	Pad8,
	Num,
	AI = 8,
	Any,
	All,
	Invalid = -1
}
/// <summary>
/// Num is 7, the count of body types Male_S through Bear, and Unknown is -1.
/// </summary>
public enum PartsBaseTexEnum
{
	Male_S,
	Male_M,
	Male_L,
	Male_Fat,
	Female,
	Muscular,
	Bear,
	Num,
	Unknown = -1
}
/// <summary>
/// Num is 3, the count of Front, Side and Back, and Unknown is -1.
/// </summary>
public enum PartsDirEnum
{
	Front,
	Side,
	Back,
	Num,
	Unknown = -1
}
/// <summary>
/// Num (9) counts the body parts Face through Foot. Weapon is set explicitly to the same value, 9,
/// and the PrdItem entries continue from 10 to 15, so every item value is at or above Num.
/// </summary>
public enum PartsTexEnum
{
	Face,
	Chest,
	Body,
	UpperArm,
	ForeArm,
	Shin,
	Thigh,
	Hand,
	Foot,
	Num,
	Weapon = 9,
	PrdItem_IronFinger = 10,
	PrdItem_Sickle = 11,
	PrdItem_Fork = 12,
	PrdItem_Mic = 13,
	PrdItem_Chair = 14,
	PrdItem_BrassKnackle = 15,
	Unknown = -1
}
/// <summary>
/// Empty is 0, so an unset field of this type reads as Empty.
/// </summary>
public enum PartsTexSrc
{
	Empty,
	Resource,
	Created
}
/// <summary>
/// The left-facing values are 0 to 2 and the right-facing ones 3 to 5, so value &lt; 3 selects the
/// left group. Inside each group the order differs: LeftDown comes before LeftUp, but RightUp comes
/// before RightDown, so left and right mirrors do not differ by a fixed offset.
/// </summary>
public enum PlDirEnum
{
	Left,
	LeftDown,
	LeftUp,
	Right,
	RightUp,
	RightDown,
	Unknown = -1
}
