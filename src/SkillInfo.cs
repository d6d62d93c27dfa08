using UnityEngine;



public class SkillInfo
{

	public string idxStr;
	public BasicSkillEnum basicSkillID;						// 基本技編集対象の場合は基本技選択番号が入る
	public AnmBankType anmBankType;							// アニメタイプ

	public SkillTypeEnum skillType;							// 技タイプ区分
	public SkillFilteringType filteringType;				// 絞り込みタイプ
	public WinningTechDispType winningTechDispType;			// 必勝技鑑賞で出すかどうか
	public AtkPrmType atkPrmType_Main;						// 攻撃パラメータ種類
	public AtkPrmType atkPrmType_Sub;						// 攻撃パラメータ2種類
	public DefPrmType defPrmType_Main;						// 被攻撃軽減パラメータ種類
	public DefPrmType defPrmType_Sub;						// 被攻撃軽減パラメータ2種類

	public string[] 		skillName = new string[2];		// 技名称
	/// <summary>
	/// Holds one display position per menu ordering, 91 entries in all.
	/// </summary>
	public int[]	sortingOrder = new int[91];	// 技メニュー表示順序

	public int atkPow_HP;                              	// 攻撃力 HP
	public int atkPow_SP;								// 攻撃力 SP
	public int atkPow_BP;								// 攻撃力 Burst
	public int atkPow_Neck;                            	// 攻撃力 首
	public int atkPow_Arm;                             	// 攻撃力 腕
	public int atkPow_Waist;                           	// 攻撃力 腰
	public int atkPow_Leg;                             	// 攻撃力 足	

	public int suicideDamage_HP;                       	// 自決ダメージ HP
	public int suicideDamage_SP;						// 自決ダメージ SP
	public int suicideDamage_Neck;						// 自決ダメージ 首
	public int suicideDamage_Arm;						// 自決ダメージ 腕
	public int suicideDamage_Waist;						// 自決ダメージ 腰
	public int suicideDamage_Leg;						// 自決ダメージ 足	

	public int bleedingRate;                           	// 流血判定
	public SkillData.RopeEscapeDirFlags ropeEscapeDir;	// 捕獲逃げ方向

	public SkillData.SkillFlags flags;					// フラグ

	public SkillArtPoint artPoint;						// アーティストポイント豪華度
	public SkillCheerLevel cheerLevel;					// 歓声レベル

	/// <summary>
	/// Holds an index into a reversal-type table, not a skill ID.
	/// </summary>
	public int reversalSkillType;						// 返し技タイプテーブル
	public int reversalRateType;						// 返し成功率テーブル
	/// <summary>
	/// Covers both the 8-way and 4-way skill category groupings.
	/// </summary>
	public PrimarySkillStrength primarySkillStrength;	// 技の系８、技の系４

	public DLCEnum dlcNum;								// ダウンロードコンテンツ番号

	/// <summary>
	/// Left null until assigned; readers must allocate or check it before indexing.
	/// </summary>
	public bool[] unlockedInStoryMode;					// ストーリーモードで登場するか
}
