/// <summary>
/// Four ring pieces 1 to 4 follow None at 0; Max is 5.
/// </summary>
public enum Workshop_SubItem_RingCraft {
	None	= 0,
	RingMat,
	Curtain,
	Cornermat,
	Post,
	Max
}
