/// <summary>
/// Kind of battle royal of a match setting. Off (also written Normal, None, OFF) is a match that
/// is no battle royal: two corners, the entrance scene, the referee's normal judging.
/// </summary>
public enum BattleRoyalKindEnum
{
	Off,
	RoyalRumble,
	WinFirst,
	LoseOnRingOut,
	Endless,
	Normal = Off,
	OFF = Off,
	None = Off,
}
