/// <summary>
/// Kind of battle royal of a match setting. Off (also written Normal, None, OFF) is a match that
/// is no battle royal: two corners, the entrance scene, the referee's normal judging.
/// The order is the one StoryMatchSettingManager.battlr_rule_tbl indexes, each kind beside its
/// GlobalParam.BattleRule_BR: a plain battle royal (Normal rule), Endless, LoseOnRingOut
/// (OverTheRope), RoyalRumble (TimeLag: entrants appear over time), WinFirst (ReadyToWin).
/// </summary>
public enum BattleRoyalKindEnum
{
	Off,
	BattleRoyal,
	Endless,
	LoseOnRingOut,
	RoyalRumble,
	WinFirst,
	Normal = Off,
	OFF = Off,
	None = Off,
}
