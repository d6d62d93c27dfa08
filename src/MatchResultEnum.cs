/// <summary>
/// How a match ended, as the Referee decides it. The draws come last.
/// </summary>
public enum MatchResultEnum
{
	None,
	KO,
	Fall,
	GiveUp,
	RingOut,
	Foul,
	OverRope,
	Escape,
	KODraw,
	RingOutDraw,
	TimeOutDraw,
}
