using UnityEngine;


/// <summary>
/// Groups of related animation banks start at multiples of ten, and unnumbered members take the
/// previous value plus one. A group therefore holds at most ten members before it runs into the
/// next explicit value.
/// </summary>
public enum AnmBankType {
	
	/// <summary>
	/// The first value is 10, so 0 is not a named bank and a default AnmBankType maps to no member.
	/// </summary>
	StandAttack_L_Single = 10,			//立ち打ち単発	
	StandAttack_L_HitBranch = 11,				//立ち打ち二択打撃
	StandAttack_L_HitBranch_Pair,				//立ち打ち二択打撃　ペア
	StandAttack_L_HitBranch_Pursuit,			//立ち打ち二択打撃　追撃
	
	RunAttack_Single = 20,	//ランニング単発	
	RunAttack_HitBranch,	//ランニング二択打撃
	RunAttack_Pair_HitBranch,	//ランニングペア二択打撃
	
	Counter_Single = 30,	//カウンター立ち技　単発
	Counter_HitBranch,		//カウンター打撃　二択
	Counter_HitBranch_Pair,	//カウンター打撃　ペア

	RunDownAttack = 40,		//ランニングダウン攻撃	

	CenterToCornerAttack_HitBranch_Combo = 50,		//中間⇒コーナー 攻撃　二択ペア
	CenterToCornerAttack_Pair,		//中間⇒コーナー 攻撃　ペア
	CenterToCornerAttack_HitBranch,		//中間⇒コーナー 攻撃　二択

	RunDiveToOutOfRing_Single = 60,			//ランニングダイブ場外		
	RunDiveToOutOfRing_HitBranch,				//ランニングダイブ場外　二択
	RunDiveToOutOfRing_HitBranch_Pair,				//ランニングダイブ場外　二択ペア

	DiveFromApronToOutOfRing_Single = 70,			//エプロンからダイブ場外		
	DiveFromApronToOutOfRing_HitBranch,				//エプロンからダイブ場外　二択
	DiveFromApronToOutOfRing_HitBranch_Pair,				//エプロンからダイブ場外　二択ペア

	DiveFromApronToRing_Single = 80,		//エプロンからリング内にダイブ	
	DiveFromApronToRing_HitBranch,				//エプロンからリング内にダイブ　二択
	DiveFromApronToRing_HitBranch_Pair,				//エプロンからリング内にダイブ　二択ペア	
	
	DiveFromCornerPost_HitBranch = 90,		//コーナーからランダイブ攻撃　二択
	DiveFromCornerPost_HitBranch_Pair,		//コーナーからランダイブ攻撃　二択ペア
	DiveFromCornerPost_HitBranch_PiggyBack,		//コーナーからランダイブ攻撃　肩車攻撃二択
	DiveFromCornerPost_HitBranch_PiggyBack_Pair,		//コーナーからランダイブ攻撃　肩車攻撃二択　ペア

	Grapple_L = 100,			//組み付き大
	Grapple_L_Move,				//組み付き大　移動技
	Grapple_L_Switch,			//組み付き大　切替
	Grapple_L_SpecialMove,			//組み付き大　ランスペ

	BackGrapple = 110,			//背後組み付き
	BackGrapple_Move,				//背後組み付き　移動
	BackGrapple_Switch,			//背後組み付き　切替			
	/// <summary>
	/// This is set explicitly to 120, which leaves 113 to 119 unused after the back-grapple group.
	/// </summary>
	BackGrapple_Reversal = 120,		//背後からの確定リバーサル

	DownAttack_FaceUp_Head = 130,		//ダウン攻撃(仰向け)　頭
	DownAttack_FaceUp_Head_Move,			//ダウン攻撃(仰向け)　頭　移動
	DownAttack_FaceUp_Head_Switch,			//ダウン攻撃(仰向け)　頭　切替
	Fall_FaceUp_Head,		//落下攻撃(仰向け)　頭
	Fall_FaceUp_Head_Move,		//落下攻撃(仰向け)　頭　移動
	Fall_FaceUp_Head_Switch,		//落下攻撃(仰向け)　頭　切替

	DownAttack_FaceUp_Foot = 140,		//ダウン攻撃(仰向け)　足
	DownAttack_FaceUp_Foot_Move,			//ダウン攻撃(仰向け)　足　移動
	DownAttack_FaceUp_Foot_Switch,			//ダウン攻撃(仰向け)　足　切替
	Fall_FaceUp_Foot,		//落下攻撃(仰向け)　足
	Fall_FaceUp_Foot_Move,		//落下攻撃(仰向け)　足　移動
	Fall_FaceUp_Foot_Switch,		//落下攻撃(仰向け)　足　切替

	DownAttack_FaceDown_Head = 150,		//ダウン攻撃(うつ伏せ)　頭
	DownAttack_FaceDown_Head_Move,			//ダウン攻撃(うつ伏せ)　頭　移動
	DownAttack_FaceDown_Head_Switch,			//ダウン攻撃(うつ伏せ)　頭　切替					
	Fall_FaceDown_Head,			//落下攻撃(うつ伏せ)　頭
	Fall_FaceDown_Head_Move,	//落下攻撃(うつ伏せ)　頭　移動
	Fall_FaceDown_Head_Switch,	//落下攻撃(うつ伏せ)　頭　切替					

	DownAttack_FaceDown_Foot = 160,		//ダウン攻撃(うつ伏せ)　足
	DownAttack_FaceDown_Move,		//ダウン攻撃(うつ伏せ)　足　移動
	DownAttack_FaceDown_Switch,		//ダウン攻撃(うつ伏せ)　足　切替
	Fall_FaceDown_Foot,				//落下攻撃(うつ伏せ)　足
	Fall_FaceDown_Foot_Move,		//落下攻撃(うつ伏せ)　足　移動
	Fall_FaceDown_Foot_Switch,		//落下攻撃(うつ伏せ)　足　切替

	CornerGrapple = 170,			//コーナー組み付き
	CornerGrapple_Move,				//コーナー組み付き　移動技
	CornerGrapple_Avalanche_Front,	//コーナー組み付き　雪崩　正面
	CornerGrapple_Avalanche_Back,	//コーナー組み付き　雪崩　背面
	CornerGrapple_Switch,			//コーナー組み付き　切替
	CornerGrapple_2StepMove,		//コーナー組み付き　2ステップ技
	CornerGrapple_ToOutOfRing,		//コーナー組み付き　場外放り投げ
	CornerGrapple_ToOutOfRing_Front,//コーナー組み付き　場外放り投げ　正面

	GuardAttack = 180,				//ガード専用攻撃
	GuardReversal = 190,			//ガード専用リバーサル
	FaceLockAttack = 200,			//顔面組み付き専用攻撃
	FaceLockReversal = 210,			//顔面組み付き専用リバーサル
	BackMountAttack = 220,			//バックマウント専用攻撃
	BackMountReversal = 230,		//バックマウント専用リバーサル

	
	ApronGrapple = 240,				//エプロン組み付き
	ApronGrapple_OutOfRing = 250,	//エプロン組み付き リング下
	

	AvalancheReversal_Front = 260,			//雪崩リバーサル　表
	AvalancheReversal_Back = 270,			//雪崩リバーサル　裏

	RunUpAndDive_Stand = 280,			//走り込んでダイブ攻撃　スタンド
	RunUpAndDive_Stand_HitBranch,		//走り込んでダイブ攻撃　スタンド　二択
	RunUpAndDive_Stand_HitBranch_Pair,	//走り込んでダイブ攻撃　スタンド　二択　ペア
	RunUpAndDive_Down = 290,			//走り込んでダイブ攻撃　ダウン	
	RunUpAndDive_Down_HitBranch,		//走り込んでダイブ攻撃　ダウン　二択
	RunUpAndDive_Down_HitBranch_Pair,	//走り込んでダイブ攻撃　ダウン　二択　ペア

	Performance = 300,					//パフォーマンス
	Performance_Entrance = 301,			//パフォーマンス　入場

	TwoPlatoon = 310,				//2人掛け
	BackTwoPlatoon = 320,			//2人掛け　背後
	CornerTwoPlatoon = 330,			//2人掛け　コーナー

	ThreePlatoon = 340,				//3人掛け
	BackThreePlatoon = 350,			//3人掛け　背後
	CornerThreePlatoon = 360,		//3人掛け　コーナー
	
	CornerToCenterAttack = 370,		//コーナー⇒中間 攻撃

	DiveFromCageCorner = 380,		//ケージコーナー ダイブ攻撃

	StrikeExchange = 390,			//叩き合いアニメ
	StrikeExchange_Finish = 400,	//叩き合いアニメ　フィニッシュ

	StandAttack_M_Single = 410,			//立ち打ち単発	
	/// <summary>
	/// This takes 411 from StandAttack_M_Single. The blank line that follows does not reset
	/// numbering, so the pair variant gets 412, then 413 and 414.
	/// </summary>
	StandAttack_M_HitBranch,				//立ち打ち二択打撃	

	StandAttack_M_HitBranch_Pair,				//立ち打ち二択打撃　ペア	
	StandAttack_M_HitBranch_2Hit,				//立ち打ち二択打撃　2連打撃
	StandAttack_M_HitBranch_3Hit,				//立ち打ち二択打撃　3連打撃

	StandAttack_H_Single = 420,			//立ち打ち単発	
	StandAttack_H_HitBranch,				//立ち打ち二択打撃	
	StandAttack_H_HitBranch_Pair,				//立ち打ち二択打撃　ペア	
	StandAttack_H_HitBranch_2Hit,				//立ち打ち二択打撃　2連打撃
	StandAttack_H_HitBranch_3Hit,				//立ち打ち二択打撃　3連打撃

	Grapple_M = 430,			//組み付き中
	Grapple_M_Move,				//組み付き中　移動技
	Grapple_M_Switch,			//組み付き中　切替
	Grapple_M_SpecialMove,			//組み付き中　ランスペ

	/// <summary>
	/// The value 440 keeps the H variants separate from Grapple_M at 430 to 433. Each strength tier
	/// keeps the same offsets: base +0, Move +1, Switch +2, SpecialMove +3.
	/// </summary>
	Grapple_H = 440,			//組み付き中
	Grapple_H_Move,				//組み付き中　移動技
	Grapple_H_Switch,			//組み付き中　切替
	Grapple_H_SpecialMove,			//組み付き中　ランスペ

	BackGrapple_M = 450, 		//背後組み付き
	BackGrapple_M_Move,				//背後組み付き　移動
	BackGrapple_M_Switch,			//背後組み付き　切替
	BackGrapple_H = 460,		//背後組み付き
	BackGrapple_H_Move,				//背後組み付き　移動
	BackGrapple_H_Switch,			//背後組み付き　切替
	
	Performance_StrikeExchange = 470,			//パフォーマンス内叩き合いアニメ
}

/// <summary>
/// Each value is an index from zero, so Atk is 0 and Def is 1. Reordering the members changes which
/// animation slot each one selects.
/// </summary>
internal enum AnmBank_ExchangeOfStriking_Performance
{
    Atk,
    Def
}

/// <summary>
/// Attacker and defender entries come in adjacent pairs, so each Atk value is even and its Def
/// partner is the next odd number.
/// </summary>
internal enum AnmBank_ExchangeOfStriking_Start
{
    Finish_AtkWin_Atk,
    Finish_AtkWin_Def,

    Finish_DefWin_Atk,
    Finish_DefWin_Def,

    Striking_Atk,
    Striking_Def,

    Even_Atk,
    Even_Def,

    Staring_Atk,
    Staring_Def,
}

/// <summary>
/// These values match the first eight members of the Start enum but have no Staring pair. A cast
/// between the two is only valid up to Even_Def.
/// </summary>
internal enum AnmBank_ExchangeOfStriking_Finish
{
    Finish_AtkWin_Atk,
    Finish_AtkWin_Def,

    Finish_DefWin_Atk,
    Finish_DefWin_Def,

    Striking_Atk,
    Striking_Def,

    Even_Atk,
    Even_Def,
}
/// <summary>
/// Values 0 to 3 are attacker slots and 4 to 7 are defender slots in the same face and side order.
/// For example, Def_FaceUp_L is Atk_FaceUp_L plus 4.
/// </summary>
internal enum AnmBank_RunningDownAtk_D
{
    Atk_FaceUp_R,
    Atk_FaceUp_L,
    Atk_FaceDown_R,
    Atk_FaceDown_L,
    Def_FaceUp_R,
    Def_FaceUp_L,
    Def_FaceDown_R,
    Def_FaceDown_L,
}

internal enum AnmBank_RunningDownAtk_U
{
    Atk_FaceUp_R,
    Atk_FaceUp_L,
    Atk_FaceDown_R,
    Atk_FaceDown_L,
    Def_FaceUp_R,
    Def_FaceUp_L,
    Def_FaceDown_R,
    Def_FaceDown_L,
}
/// <summary>
/// Num equals the count of arenas, 7, so it can size arrays or bound loops. New arenas must go
/// before it.
/// </summary>
public enum ArenaModelEnum
{
    BigGardenArena,
    CALLARELStadium,
    ArenaDeUniverso,
    SpikeDome,
    YurakuenHall,
    Dojo,
    Octagon,

    /// <summary>
    /// This must match AudienceModelEnum.Num, because both enums list the same venues in the same
    /// order.
    /// </summary>
    Num
}
public enum AreaEnum
{
    HCenter,
    VCenter,
    LU,
    RU,
    LD,
    RD,
    Side,
    /// <summary>
    /// A value of -1 places Unknown outside the 0-based range, so index an array only after
    /// checking for it.
    /// </summary>
    Unknown = -1
}

public enum AtkPrmType
{
	Thrust,				//打撃
	Kick,				//蹴撃
	Throw,				//投げ

	LockingTechnique,	//関節技
	Choking,			//絞め技
	HorsePower,			//馬力
	InstantaneousForce,	//瞬発力
	ArmPower,			//腕力
	Technique,			//技術
	Rough,				//荒技
	ValeTudo,			//バーリトゥード

	Entertainment,		//見栄え

	/// <summary>
	/// Num is 12 and counts the attributes listed above it.
	/// </summary>
	Num,
}
public enum ApronCornerSidePosEnum
{
    UpCorner_L,
    LeftCorner_U,
    UpCorner_R,
    RightCorner_U,
    DownCorner_L,
    LeftCorner_D,
    DownCorner_R,
    RightCorner_D,

    /// <summary>
    /// Like AreaEnum.Unknown, this is -1 so it never collides with a valid array index from 0 to 7.
    /// </summary>
    Unknown = -1,
}
public enum AnmReqTypeEnum
{
    BasicSkill,
    SlotSkill,
    SkillID,
}



/// <summary>
/// The explicit values are contiguous from 0 to 47. Num is 48 and Invalid is -1.
/// </summary>
public enum AnnounceVoiceEnum {
    PASSED05M = 0,
	PASSED10M = 1,
	PASSED20M = 2,
	PASSED30M = 3,
	PASSED60M = 4,
	REMAIN60S = 5,
	REMAIN30S = 6,
	REMAIN10S = 7,
    OutOfRing_01 = 8,
	OutOfRing_02 = 9,
	OutOfRing_03 = 10,
	OutOfRing_04 = 11,
	OutOfRing_05 = 12,
	OutOfRing_06 = 13,
	OutOfRing_07 = 14,
	OutOfRing_08 = 15,
	OutOfRing_09 = 16,
	OutOfRing_10 = 17,
	OutOfRing_11 = 18,
	OutOfRing_12 = 19,
	OutOfRing_13 = 20,
	OutOfRing_14 = 21,
	OutOfRing_15 = 22,
	OutOfRing_16 = 23,
	OutOfRing_17 = 24,
	OutOfRing_18 = 25,
	OutOfRing_19 = 26,
	OutOfRing_20 = 27,
    ROUND01 = 28,
    ROUND02 = 29,
	ROUND03 = 30,
	ROUND04 = 31,
	ROUND05 = 32,
	ROUND06 = 33,
	ROUND07 = 34,
	ROUND08 = 35,
	ROUND09 = 36,
	ROUND10 = 37,
	ROUND11 = 38,
	ROUND12 = 39,
	ROUND13 = 40,
	ROUND14 = 41,
	ROUNDFINAL = 42,

	WatchOut_1 = 43,
	WatchOut_2 = 44,
	WatchOut_3 = 45,
	WatchOut_4 = 46,
	WatchOut_5 = 47,

	/// <summary>
	/// Num equals 48, one past WatchOut_5, because it follows the last explicit value.
	/// </summary>
	Num,
	Invalid = -1,
}

public enum AnnouncerVoiceTypeEnum {
	American_M_0,
	American_M_1,
	American_M_2,
	American_F_0,
    American_F_1,

    Japanease_M_0,
    Japanease_M_1,
    Japanease_F_0,
    Japanease_F_1,

    /// <summary>
    /// Num is 9, the total of five American and four Japanese voices. None is -1 and marks that no
    /// announcer is selected.
    /// </summary>
    Num,
	None = -1,
}

/// <summary>
/// Each member lines up by value with ArenaModelEnum, so a cast between the two enums keeps the
/// same venue.
/// </summary>
public enum AudienceModelEnum
{
    BigGardenArena,
    CALLARELStadium,
    ArenaDeUniverso,
    SpikeDome,
    YurakuenHall,
    Dojo,
    Octagon,

    Num
}
