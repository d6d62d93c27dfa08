using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skill record imported from a spreadsheet; the fields marked 外部 hold raw values whose meaning
/// comes from external tables.
/// </summary>
public class SkillData_Excel
{
	public enum ComboAnmPosMdfType
	{
		FixDef = 0,	// 組まれたやつを変形させない、守る側を固定_1P.
		FixAtk = 1,	// 組まれたやつを変形させない、攻める側を固定_2P.
		Center = 2,	// 両者の中心を原点に.
		None = 3,	// 調整なし.
	};


	/// <summary>
	/// Size limits for the anmData and formDispList arrays.
	/// </summary>
	public const int AnmDataMax = 16;
	public const int DispFormMax = 16;

	public int ver;
	public string skillName;	// お見せ用.
	public SkillTypeEnum skillType;
	public int anmType;	// アニメの種類.外部: ANMTYPE
	public int anmNum;	// 演出数.
	/// <summary>
	/// Holds a bit set of SkillFlags.
	/// </summary>
	public uint flags;
	public ComboAnmPosMdfType comboAnmPosMdf;
	public Vector2 atkColPos;	// 攻撃判定の位置.
	public Vector2 atkColSize;	// 攻撃判定の大きさ.
	public int HitSEType;							// ヒットSEタイプ.
	public int CheerType;							// 歓声タイプ.
	public int ReversalSkikkType;					// 返されタイプ.
	public int ReversalRate;						// 返されやすさ.
	public int AtkHeightAndDir;						// 攻撃判定の高さ.
	public float atkColAng;						// 攻撃判定の角度.
	public int atkStartDist;	// 攻撃判定の距離.		// 攻撃判定の座標.
	public int atkType;	// 攻撃タイプ. 外部: ATKTYPE
	public int atkPow_HP;	// 体力値.
	public int atkPow_SP;	// スタミナ.
	public int atkPow_Neck;	// ダメージ: 首.
	public int atkPow_Arm;	// ダメージ: 腕.
	public int atkPow_Waist;	// ダメージ: 腰.
	public int atkPow_Leg;	// ダメージ: 足.
	public int atkPow_Breath;	// ダメージ: 息.
	public int atkPrmType_Main;									// 攻撃のパラメータ(主).
	public int atkPrmType_Sub;									// 攻撃のパラメータ(副).
	public int defPrmType_Main;									// 防御のパラメータ(主).
	public int defPrmType_Sub;									// 防御のパラメータ(副).
	public int suicideDamage_HP;					// 自爆ダメージ: HP.
	public int suicideDamage_SP;					// 自爆ダメージ: SP.
	public int suicideDamage_Neck;					// 自爆ダメージ: 首.
	public int suicideDamage_Arm;					// 自爆ダメージ: 腕.
	public int suicideDamage_Waist;					// 自爆ダメージ: 腰.
	public int suicideDamage_Leg;					// 自爆ダメージ: 脚.
	public int bleedingRate;						// 出血確率.
	public int anmLoopTimes;						// アニメの繰り返し回数.
	public int flyRangeDist;						// 飛ぶ距離.
	public int flyFrm;								// 滞空時間.
	public int flyV0;								// 飛ぶ初速度.
	public float flyStartY;						// 飛び始める高さ.
	public float flyEndY;							// 着地高さ.
	public int winningTechDispType;	// 勝ち技時の表示方法.
	public int artPoint;	// 芸術点.
	public int skillRank;	// 技のランク. 外部: SKILLRANK
	public int cheerAttr;
	/// <summary>
	/// Only the first anmNum entries are expected to be used, up to AnmDataMax.
	/// </summary>
	public WrestlerAnmData_Excel[] anmData;		// アニメーションデータ.

	public enum SkillTypeEnum
	{
		Striking = 0,
		Shooting,
		Choking,
		JointLocking,
		Throwing,
		Power,
		Technique,
		Flying,
		Rough,
		RoughStriking,
		Performance,
		VStriking,
		VGround,
		Entertaimnent,
		Num
	};

	/// <summary>
	/// Single-bit values meant to be combined and tested with bit masks in flags.
	/// </summary>
	public enum SkillFlags
	{
		Critical_CriticalMove	= 1 << 0,
		Critical_Striking		= 1 << 1,
		Critical_Suplex			= 1 << 2,
		Critical_Submission		= 1 << 3,
		Critical_Power			= 1 << 4,
		Critical_Technique		= 1 << 5,
		
		GiveUp					= 1 << 6,
		FoulTech				= 1 << 7,
		Sextual					= 1 << 8,
		
		InjuryAtkMdf_Leg		= 1 << 9,
		InjuryAtkMdf_Waist		= 1 << 10,
		InjuryAtkMdf_Arm		= 1 << 11,
		InjuryAtkMdf_Neck		= 1 << 12,
	};
}

/// <summary>
/// One animation stage of a skill, with the state it starts from and the state it ends in.
/// </summary>
public class WrestlerAnmData_Excel
{
	public enum TerrainColTypeEnum
	{
		Normal = 0,
		FallToOutOfRing,
		/// <summary>
		/// Members with underscore-number names keep their place so the values read from the
		/// spreadsheet stay aligned.
		/// </summary>
		_2,
		FallToOutOfRing_AnmEnd,
		_4,
	};

	public enum AnmStartStateEnum
	{
		NORMAL = 0,	// 通常待機.
		GET_BACK,	// バックを取られた
		LOSSBACK,	// バックを取った
		GET_BACK2,  // バックを取られた2
		GO_ROUT,	// 近寄った.
		GET_MOUNT,	// 上を取られた.
		LOSSMOUNT,	// 上を取った.
		GET_GABURI,	// 下を取られた.
		LOSSGABURI,	// 下を取った.
		GET_BACKMT,	// バックマウントを取られた.
		LOSSBACKMT,	// バックマウントを取った.
		GET_MOUNT2,	// 上を取られた.
		GET_BACKMT2,	// バックマウントを取られた.
		GO_RIN,		// リングへ近寄った.
		GO_APRON,	// エプロンへ近寄った.
		GO_POST,	// ポストへ近寄った.
		USE_BREATH,	// 息を使う技(打撃以外)
		GET_GABURI2,	// 下を取られた
		SPIYO_ON,	// プレイまでの音声を聞かせたいためだけに追加（サラに）
		CNG_GIVEUP,	// ギブアップしてる相手を攻撃 やる200に
		DOKUHIT,	// 毒霧の目つぶし専用モーション やる200に
	};
	

	public enum AnmEndStateEnum
	{
		NORMAL = 0,		// 通常待機.
		PIYO,
		CHIDORI1,
		FURARA,
		DOWN,
		DOKU,
		DOWN_CHK,
		BB_PIYO,
		CN_RUN,
		AUTORUN ,
		AUTORUNU,
		DIGRUN ,
		DIGRUNU,
		_618,
		_618U,
	};

	public enum AnmDataFlags
	{
		FallToOutOfRing = 0x0001,
	};

	public int formNum;	// フォーム数.
	/// <summary>
	/// A form number inside formDispList where a loop starts over.
	/// </summary>
	public int loopReturnPoint;	// 繰り返しの戻り位置"フォーム番号".
	public int loopReturnTo;
	public int fallTiming;
	public TerrainColTypeEnum terrainColType;
	/// <summary>
	/// Holds a bit set of AnmDataFlags.
	/// </summary>
	public uint flags;
	public int hitSE;							// ヒットSEタイプ.
	public int FightingRoadPrm;					// 戦闘速度パラメータ.
	public int cheerLevel;						// 歓声レベル.
	public int reversalSkillType;				// 返されタイプ.
	public int reversalRateType;				// 返されやすさ.


	public AnmStartStateEnum anmStartState;		// アニメーションステートの遷移条件.
	public AnmEndStateEnum anmEndState;			// アニメーションステートの遷移先.
	/// <summary>
	/// Only the first formNum entries are used, up to DispFormMax.
	/// </summary>
	public FormDispInfo_Excel[] formDispList;	// 表示フォーム位置情報のリスト.OKIRNG2
}

public class FormDispInfo_Excel
{
	public enum FormDispFlags
	{
		Flip_V				= 1 << 0,	// フォーム反転.
		Cheers				= 1 << 1,	// 歓声を出す.
		SeverLinkAnm		= 1 << 2,	// 同時に専用アニメーション.
		TackleCheck			= 1 << 3,	// タックルチェック.
		SuicideCheck		= 1 << 4,	// 自滅チェック.
		AttackCheck			= 1 << 5,	// 攻撃チェック.
		DamageCkeck			= 1 << 6,	// 被ダメージチェック.
		StrikingAtkCheck	= 1 << 7,	// 打撃のチェック.
		Flip_H				= 1 << 8,	// 水平反転.
		ExPri				= 1 << 9,	// 表示優先度を高く.
		FormDispMode_InRing		= 1 << 10,	// 表示形態: リング内.
		FormDispMode_OutOfRing	= 1 << 11,	// 表示形態: リング外.
	};


	public Vector2 centerPos;	// 座標.
	public int formIdx;	// 使用するフォームのインデックス.
	public int partsNum;	// 使用するパーツの番号.
	public Vector2 formOfsPos;	// オフセットの座標.
	public int dispFrm;	// 表示時間.
	public int formPri;	// 表示優先度.
	public int ringPri;	// レイヤー.
	public int dir_LR;
	public int dir_UD;
	public int altitude;					// 飛んでる時の高度、地上なら0.
	public int seID;						// taunt時のボイス.
	public int ringVibration;				// 自身の滞在位置によってリングを震動.
	/// <summary>
	/// Holds a bit set of FormDispFlags.
	/// </summary>
	public uint flags;
}
