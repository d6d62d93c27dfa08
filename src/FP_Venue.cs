/// <summary>
/// Order of FP_StringData.VenueName and of FP_AdvertiseDataMan's rows; the venue list is built from 0.
/// </summary>
public enum FP_Venue
{
	AMERICA_CITY,
	AMERICA_LOCAL,
	JAPAN_CITY,
	JAPAN_LOCAL,
	MEXICO_CITY,
	MEXICO_LOCAL,
	EUROPE_CITY,
	EUROPE_LOCAL
}
