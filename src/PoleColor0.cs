/// <summary>
/// Entries of Rng_Ring.poleColor.
/// </summary>
public enum PoleColor0
{
	PostWest = 0,
	PostNorth,
	PostSouth,
	PostEast,
}
