/// <summary>
/// Static state shared across the organization-management scenes. It holds fixed limits for
/// scrolling lists, organization buttons, unassigned wrestlers and the starting money. It also
/// holds flags and values that persist between scene loads because they are static, including the
/// Organization_CpuLogic instance that OrganizationManagement_CpuLogicMain.Start stores.
/// </summary>
public class Org_GlobalParam {
	public const int		SCROLL_MAX = 5;						// スクロール最大数
	public const int		TEXT_SCROLL_MAX = 4;				// テキストスクロール最大数
	public const int		ORG_BUTTON_MAX = 13;				// 団体ボタン最大数（スクロールして見えていない部分を含む）
	public const int		FREE_WRESTLER_MAX = 6;				// 行き先未定レスラー最大数（スクロールして見えていない部分を含む）
	public const int		INIT_MP = 4000;						// マネーデフォルト値

	public static bool		isShowNewGameStartMessage;          // 最初だけ説明文を表示するための判定
	public static bool		isShowMainMenuTutorialMessage;      // 最初だけ説明文を表示するための判定
	public static int	crossPromotionOpponent = -1; // クロスプロレス選択をしたとき管理相手をプレーヤーに返すための緊急対応用変数
	public static FP_MatchKind		matchKind;					// 試合カードタイプ
	public static MatchType			matchType;					// 試合形式（リーグ戦、プレーオフ、トーナメント）
	public static bool				isPlayOrg;					// プレイヤーが団体をプレイするのかどうか（デバッグ）
	public static bool				flg_OM_AutoProgress;		// オートプログレス
	public static bool				flg_SkipMatch_FP;			// スキップ→試合結果表示へ（デバッグ用）

	public static Organization_CpuLogic	org_cpulogic;				// CPU団体処理クラスの共有
}
