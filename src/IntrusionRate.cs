/// <summary>
/// How likely an intruder enters a match.
/// </summary>
public enum IntrusionRate
{
	None,
	High,
	Must,
}
