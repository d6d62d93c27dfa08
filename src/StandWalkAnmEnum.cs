/// <summary>
/// Stand and walk animation set of a wrestler.
/// </summary>
public enum StandWalkAnmEnum
{
	SWA_S00,
}
