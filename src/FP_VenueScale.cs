/// <summary>
/// Order of FP_StringData.VenueScale, smallest first (compared with <=).
/// </summary>
public enum FP_VenueScale
{
	GYM,
	Hall_S,
	Hall_M,
	Hall_L,
	DOME
}
