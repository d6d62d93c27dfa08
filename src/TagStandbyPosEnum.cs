/// <summary>
/// Numbers six corner positions from 2 to 7, leaving 0 and 1 unused.
/// </summary>
public enum TagStandbyPosEnum{
	LeftCorner_U1 = 2,
	RightCorner_U1,
	LeftCorner_D,
	RightCorner_D,
	LeftCorner_U2,
	RightCorner_U2,
}
