/// <summary>
/// Names five speed kinds: zero, straight, diagonal and the two negatives.
/// </summary>
public enum SpeedValEnum{
	Zero=0,
	Straight,
	Diagonal,
	NegStraight,
	NegDiagonal,
}
