/// <summary>
/// Where a second stands by; the first four are at the left corner, the rest at the right (MatchData.SecondStandbyPosTbl).
/// </summary>
public enum SecondStandbyPosEnum
{
	LeftCorner_U1,
	LeftCorner_U2,
	LeftCorner_D1,
	LeftCorner_D2,
	RightCorner_U1,
	RightCorner_U2,
	RightCorner_D1,
	RightCorner_D2,
}
