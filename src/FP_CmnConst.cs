/// <summary>
/// Shared integer constants. Index 0 of the organization list is the player's organization. The
/// rest set match card limits, tournament entry limits, the history size and a default COM level.
/// </summary>
public class FP_CmnConst
{
	public const int PlayerOrgIdx				= 0;
	public const int MatchCardMax_Normal		= 10;
	public const int MatchCardMax_Tournament	= 7;	// 3R + 予選1ブロック4試合
	public const int MaxEntryNum_Tournament		= 8;	// 最大８名の２ブロック制
	// ※ブロック分けは２ブロック、詳しくは「ブラックアウト」参照
	public const int MatchCardMax_Tournament1stRound	= 4;
	public const int MinEntryNum_Tournament_Player		= 3;
	public const int MinEntryNum_Tournament_COM			= 4;
	public const int MatchCardNum_CrossPromotion		= 5;
	public const int MaxHistoryNum						= 100;
	public const int DefaultComLevel					= 3;
}
