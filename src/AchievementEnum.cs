using System;

/// <summary>
/// Serializable, so saved values depend on this order; new entries go just before Num.
/// </summary>
[Serializable]
public enum AchievementEnum
{
	FirstWin = 0, // 初勝利
	OneNightMatchDebut, // 一夜限りのタイトルマッチデビュー
	TournamentDebut, // トーナメントデビュー
	LeagueDebut, // リーグデビュー
	BattleRoyalDebut, // バトルロイヤルデビュー
	OnlineDebut, // 対人戦デビュー
	NormalMatchDebut, // ノーマルマッチデビュー
	CageMatchDebut, // ケージマッチデビュー
	BarbedWireMatchDebut, // バーブドワイヤーマッチデビュー
	LandmineMatchDebut, // ランドマインマッチデビュー
	SWAMatchDebut, // SWAマッチデビュー
	GruesomeDebut, // 凄惨デビュー
	FirstChampion, // はじめてのチャンピオン
	FirstWrestlerEdit, // レスラーエディット初体験
	TutorialClear, // チュートリアルクリア
	Played10Matches, // 10試合プレイ
	Played50Matches, // 50試合プレイ
	Played100Matches, // 100試合プレイ
	Played500Matches, // 500試合プレイ
	Played1000Matches, // 1000試合プレイ
	/// <summary>
	/// The lowest evaluation band is below 58, and the next one starts at 60.
	/// </summary>
	AchievedEvaluation_LessThan58, // 評価58未満を達成
	AchievedEvaluation_GreaterThan60, // 評価60以上を達成
	AchievedEvaluation_GreaterThan70, // 評価70以上を達成
	AchievedEvaluation_GreaterThan80, // 評価80以上を達成
	AchievedEvaluation_GreaterThan90, // 評価90以上を達成
	AchievedEvaluation_100, // 評価100を達成
	ClearedHalfOfMissions, // ミッションの半分をクリア
	MissionComplete, // ミッションをすべてクリア
	MissionMaster,
	EditMaster,
	EditGod,
	FiProMaster,
	/// <summary>
	/// Num is the entry count and not an achievement.
	/// </summary>
	Num,
}
