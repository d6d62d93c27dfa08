/// <summary>
/// Kind of battle royal of a match setting; Off for a match that is none.
/// </summary>
public enum BattleRoyalKindEnum
{
	Off,
	Normal,
	RoyalRumble,
	WinFirst,
	LoseOnRingOut,
	Endless,
	OFF = Off,
	None = Off,
}
