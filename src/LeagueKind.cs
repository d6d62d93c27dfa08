/// <summary>
/// League stage: the normal league and the final (play-off) league. Indexes the per-kind arrays
/// of OPENLEAGUE_DATA, which are sized by Tail.
/// </summary>
public enum LeagueKind
{
	Normal,
	Final,
	Tail,
	Num = Tail,
}
