/// <summary>
/// Venues of promotion mode: the country each stands in, the sizes each offers (smallest first)
/// and what a size holds and costs. Rural venues are cheaper and have no dome; Mexico has none.
/// </summary>
public class FP_VenueDataMan
{
	static FP_Country[] countryTbl = new FP_Country[]
	{
		FP_Country.USA,				// AMERICA_CITY
		FP_Country.USA,				// AMERICA_LOCAL
		FP_Country.Japan,			// JAPAN_CITY
		FP_Country.Japan,			// JAPAN_LOCAL
		FP_Country.LatinAmerica,	// MEXICO_CITY
		FP_Country.LatinAmerica,	// MEXICO_LOCAL
		FP_Country.Europe,			// EUROPE_CITY
		FP_Country.Europe,			// EUROPE_LOCAL
	};

	static FP_VenueParam[][] venueParamTbl = new FP_VenueParam[][]
	{
		// AMERICA_CITY
		new FP_VenueParam[] {
			new FP_VenueParam(FP_VenueScale.Hall_S,	1000,	1000000),
			new FP_VenueParam(FP_VenueScale.Hall_M,	2000,	2000000),
			new FP_VenueParam(FP_VenueScale.Hall_L,	3000,	3000000),
			new FP_VenueParam(FP_VenueScale.DOME,	30000,	20000000),
		},
		// AMERICA_LOCAL
		new FP_VenueParam[] {
			new FP_VenueParam(FP_VenueScale.GYM,	500,	300000),
			new FP_VenueParam(FP_VenueScale.Hall_S,	1000,	700000),
			new FP_VenueParam(FP_VenueScale.Hall_M,	2000,	1400000),
			new FP_VenueParam(FP_VenueScale.Hall_L,	3000,	2100000),
		},
		// JAPAN_CITY
		new FP_VenueParam[] {
			new FP_VenueParam(FP_VenueScale.Hall_S,	1000,	1000000),
			new FP_VenueParam(FP_VenueScale.Hall_M,	2000,	2000000),
			new FP_VenueParam(FP_VenueScale.Hall_L,	3000,	3000000),
			new FP_VenueParam(FP_VenueScale.DOME,	30000,	20000000),
		},
		// JAPAN_LOCAL
		new FP_VenueParam[] {
			new FP_VenueParam(FP_VenueScale.GYM,	500,	300000),
			new FP_VenueParam(FP_VenueScale.Hall_S,	1000,	700000),
			new FP_VenueParam(FP_VenueScale.Hall_M,	2000,	1400000),
			new FP_VenueParam(FP_VenueScale.Hall_L,	3000,	2100000),
		},
		// MEXICO_CITY
		new FP_VenueParam[] {
			new FP_VenueParam(FP_VenueScale.GYM,	500,	300000),
			new FP_VenueParam(FP_VenueScale.Hall_S,	1000,	800000),
			new FP_VenueParam(FP_VenueScale.Hall_M,	2000,	1600000),
			new FP_VenueParam(FP_VenueScale.Hall_L,	3000,	2400000),
		},
		// MEXICO_LOCAL
		new FP_VenueParam[] {
			new FP_VenueParam(FP_VenueScale.GYM,	500,	200000),
			new FP_VenueParam(FP_VenueScale.Hall_S,	1000,	500000),
			new FP_VenueParam(FP_VenueScale.Hall_M,	2000,	1000000),
			new FP_VenueParam(FP_VenueScale.Hall_L,	3000,	1500000),
		},
		// EUROPE_CITY
		new FP_VenueParam[] {
			new FP_VenueParam(FP_VenueScale.Hall_S,	1000,	1000000),
			new FP_VenueParam(FP_VenueScale.Hall_M,	2000,	2000000),
			new FP_VenueParam(FP_VenueScale.Hall_L,	3000,	3000000),
			new FP_VenueParam(FP_VenueScale.DOME,	30000,	20000000),
		},
		// EUROPE_LOCAL
		new FP_VenueParam[] {
			new FP_VenueParam(FP_VenueScale.GYM,	500,	300000),
			new FP_VenueParam(FP_VenueScale.Hall_S,	1000,	700000),
			new FP_VenueParam(FP_VenueScale.Hall_M,	2000,	1400000),
			new FP_VenueParam(FP_VenueScale.Hall_L,	3000,	2100000),
		},
	};

	public static FP_Country GetCountry(FP_Venue venue)
	{
		return countryTbl[(int)venue];
	}

	public static FP_VenueParam[] GetVenueParamList(FP_Venue venue)
	{
		return venueParamTbl[(int)venue];
	}

	/// <summary>
	/// Position of the size in the venue's list, or -1 when the venue does not offer it.
	/// </summary>
	public static int GetVenueParamIdx(FP_Venue venue, FP_VenueScale scale)
	{
		FP_VenueParam[] list = venueParamTbl[(int)venue];
		for (int i = 0; i < list.Length; i++)
		{
			if (list[i].venueScale == scale)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// A size the venue does not offer falls back to its smallest one.
	/// </summary>
	public static FP_VenueParam GetVenueParam(FP_Venue venue, FP_VenueScale scale)
	{
		int idx = GetVenueParamIdx(venue, scale);
		if (idx < 0)
		{
			idx = 0;
		}
		return venueParamTbl[(int)venue][idx];
	}

	public static int GetCost(FP_Venue venue, FP_VenueScale scale)
	{
		return GetVenueParam(venue, scale).cost;
	}

	/// <summary>
	/// Arena of the match: the rule's own arena for cage, barbed wire, landmine and gruesome
	/// matches, else the hall that fits the venue size.
	/// </summary>
	public static VenueEnum GetMatchVenue(FP_Venue venue, FP_VenueScale scale, MatchType match_type, CornerWeapon corner_weapon)
	{
		switch (match_type)
		{
		case MatchType.Cage:
			return VenueEnum.Cage;
		case MatchType.BarbedWire:
			return VenueEnum.BarbedWire;
		case MatchType.Landmine:
			if (corner_weapon == CornerWeapon.FluorescentLamp)
			{
				return VenueEnum.LandMine_FluorescentLamp;
			}
			return VenueEnum.LandMine_BarbedWire;
		case MatchType.Gruesome:
			return VenueEnum.Dodecagon;
		}

		switch (GetVenueParam(venue, scale).venueScale)
		{
		case FP_VenueScale.GYM:
			return VenueEnum.BigGardenArena;
		case FP_VenueScale.Hall_S:
			return VenueEnum.YurakuenHall;
		case FP_VenueScale.Hall_M:
			return VenueEnum.SCSStadium;
		case FP_VenueScale.Hall_L:
			return VenueEnum.ArenaDeUniverso;
		default:
			return VenueEnum.SpikeDome;
		}
	}
}
