/// <summary>
/// Selects which of two menus applies: Booking or Match.
/// </summary>
public enum FP_MatchMenuType
{
	Booking,
	Match
}
