/// <summary>
/// Entries of Rng_Ring.curtainColor.
/// </summary>
public enum MatCurtainColor
{
	West = 0,
	East,
}
