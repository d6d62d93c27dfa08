/// <summary>
/// Wrestler and charisma rank, order of StringData.Rank (D lowest).
/// </summary>
public enum RankEnum
{
	D,
	C,
	B,
	A,
	S
}
