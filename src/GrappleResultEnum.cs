/// <summary>
/// Outcome of a grapple for one player; NoResult until it is judged.
/// </summary>
public enum GrappleResultEnum
{
	NoResult,
	Win,
	Lose,
}
