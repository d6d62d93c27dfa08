/// <summary>
/// Side of the ring a wrestler fights from. Blue and Red index the per-corner arrays
/// (MatchSetting, FP_MatchData.corner), so Blue must stay 0 and Red 1.
/// </summary>
public enum CornerSide
{
	Blue,
	Red,
	Num,
	Max = Num,
	Unknown = -1,
}
