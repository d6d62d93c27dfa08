/// <summary>
/// Popularity rank, order of StringData.Rank (D lowest).
/// </summary>
public enum Rank
{
	D,
	C,
	B,
	A,
	S
}
