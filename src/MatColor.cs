/// <summary>
/// Entries of Rng_Ring.matColor.
/// </summary>
public enum MatColor
{
	Color0 = 0,
	Color1,
}
