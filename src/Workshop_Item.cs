/// <summary>
/// Five item kinds 1 to 5 follow None at 0; Max is 6.
/// </summary>
public enum Workshop_Item{
	None	= 0,
	Wrestler,
	Referee,
	CharaCraft,
	RingCraft,
	TechnicCraft,
	Max
}
