/// <summary>
/// Entries of Rng_Ring.cornerColor.
/// </summary>
public enum CornerColor0
{
	West = 0,
	North,
	South,
	East,
}
