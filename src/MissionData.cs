/*
 * Serializable record for one mission: display texts, rank thresholds, match rules, completion
 * conditions and rewards. Nested objects and arrays are created by field initializers, so they
 * start non-null.
 */
using System;

// ミッションデータ
[Serializable]
public class MissionData
{
	/// <summary>
	/// This sizes rewardSkills, so changing it changes how many reward slots each instance
	/// allocates.
	/// </summary>
	public const int RewardSkillNum = 5;	// 報酬の数

	public string missionIndexText;										// ミッション番号のインデックス文字列

    public string[] titleText = new string[ 2 ];				// タイトル表示テキスト
	public string[] adviceText = new string[ 2 ];				// アドバイス表示テキスト
	public int myPlIdx;
	public int clearRank_S_Evaluation;			// このミッションで名誉を獲得できる総評価値（Ｓランク）
	public int clearRank_A_Evaluation;			// このミッションで名誉を獲得できる総評価値（Ａランク）
	public int clearRank_B_Evaluation;			// このミッションで名誉を獲得できる総評価値（Ｂランク）
	public string[] matchRuleText = new string[ 2 ];			// 対戦ルールタイトル
	/// <summary>
	/// MissionCond below is created the same way.
	/// </summary>
	public MatchSetting matchSetting = new MatchSetting();	// 対戦ルール
	public MatchEvaluationType matchEvaluationType;	// 判定する評価の種類
	public MissionCond missionCond = new MissionCond();	// ミッション達成条件
	public SkillID[] rewardSkills = new SkillID[ RewardSkillNum ];		// スキル報酬
    public int rewardEditPoint;                             // エディットポイント報酬
    public int scriptID;                                    // スクリプトID
}
