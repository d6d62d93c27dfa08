/// <summary>
/// Blocks of a league. A to D index the per-block arrays of OPENLEAGUE_DATA, which are sized by Tail.
/// </summary>
public enum LeagueBlock
{
	A,
	B,
	C,
	D,
	Tail,
	Invalid = -1,
}
