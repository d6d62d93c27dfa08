/// <summary>
/// Runway of a venue.
/// </summary>
public enum RunwayKindEnum
{
	None,
	Horizontal,
	Slope,
}
