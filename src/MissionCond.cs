/*
 * Serializable data for the conditions a mission checks, with paired two-slot arrays for hit skill
 * slots and other special conditions.
 */
using System;

// ミッション出現条件データ
[Serializable]
public class MissionCond
{
	public SkillSlotEnum[] cond_HitSkillSlot = new SkillSlotEnum[ 2 ];	// 条件：試合開始前から何等かのスキルスロットの攻撃スキルを当てていた
	/// <summary>
	/// Both entries start as None.
	/// </summary>
	public MissonCond_Other[] cond_Other = new MissonCond_Other[] { MissonCond_Other.None, MissonCond_Other.None };// 条件：その他特殊クリア条件
	/// <summary>
	/// The first dimension has length two, matching the two entries of cond_Other.
	/// </summary>
	public int[,] cond_OtherPrm = new int[ 2, 2 ];// 条件：その他クリア条件用パラメータ
	public int cond_MatchEvaluation;					// 条件：対戦評価
	public ResultPosition cond_WinLose;					// 条件：対戦結果が勝ち（0:プレイヤー１勝利、1:プレイヤー２勝利）
	public MatchResultEnum cond_FinishCond;				// 条件：対戦結果
	public MissonCond_FinishMove cond_FinishMove;		// 条件：対戦結果がＫＯ系の場合，どんな風にＫＯされたか
	public int remainingHPRate;							// 条件：残りのHPがX以上
}
