/// <summary>
/// The winning side's value equals its CornerSide index (corner[(int)matchResult, i] is the winner).
/// </summary>
public enum FP_MatchResult
{
	BlueWin,
	RedWin,
	Draw,
	NoMatch,
	Unknown
}
