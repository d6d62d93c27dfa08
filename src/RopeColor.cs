/// <summary>
/// Entries of Rng_Ring.ropeColor.
/// </summary>
public enum RopeColor
{
	Inner = 0,
	Middle,
	Outer,
}
