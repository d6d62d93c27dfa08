/// <summary>
/// A player's place in the result (MatchEvaluation.PlResult). The winner's side is the values up to Winner_Partner.
/// </summary>
public enum ResultPosition
{
	Winner,
	Winner_Partner,
	Loser,
	Loser_Partner,
	Draw,
	None,
}
