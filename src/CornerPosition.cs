/// <summary>
/// Slot of a wrestler in a corner of a match card (FP_MatchData.corner).
/// </summary>
public enum CornerPosition
{
	A
}
