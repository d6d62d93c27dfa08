/// <summary>
/// Match type of a single or tag online room, in MatchType order (Network casts it to MatchType).
/// Sent and stored as its integer value.
/// </summary>
public enum LOBBYINFO_MatchSingle
{
	Normal,
	Cage,
	Barbed,
	Land,
	SWA,
	Gruesome,
	RuleS1,
}
