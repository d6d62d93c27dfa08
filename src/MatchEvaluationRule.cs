/// <summary>
/// Rule set a match is rated under.
/// </summary>
public enum MatchEvaluationRule
{
	Normal,
	S1,
	Cage,
	BarbedWire,
	LandMine,
}
