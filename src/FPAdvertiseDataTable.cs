/// <summary>
/// Stores advertising cost and effect per venue kind and option, and looks them up by two enum
/// indexes. ADVERTISE_DATA pairs an ADVERTISE value with its money cost and a correct value.
/// FP_AdvertiseDataMan holds a two-dimensional table whose row is the FP_Venue cast to int and
/// whose column is the ADVERTISE cast to int or a raw index. GetCost goes through the enum lookup
/// and returns only money.
/// </summary>
public class ADVERTISE_DATA
{
	public ADVERTISE	advertise;
	public int			money;
	/// <summary>
	/// Paired with money in every row: both are 0 for NOTHING and grow together up to TELEVISION.
	/// </summary>
	public int 			correct;

	public ADVERTISE_DATA(ADVERTISE ad, int mo, int co)
	{
		advertise	= ad;
		money		= mo;
		correct		= co;
	}
};

public class FP_AdvertiseDataMan
{
	/// <summary>
	/// Nine rows of five entries each. Every row lists NOTHING, POSTER, SNS, MAGAZINE, TELEVISION
	/// in that order, so column (int)ad holds the entry for ad. The last row holds ADVERTISE.MAX
	/// entries with zero cost and effect.
	/// </summary>
	static ADVERTISE_DATA[,]	AdvertiseData = {

	//本場所興行
	{
		new ADVERTISE_DATA(ADVERTISE.NOTHING, 	0,		0),
		new ADVERTISE_DATA(ADVERTISE.POSTER, 	1000000, 10),
		new ADVERTISE_DATA(ADVERTISE.SNS, 		1440000, 12),
		new ADVERTISE_DATA(ADVERTISE.MAGAZINE, 	3000000, 20),
		new ADVERTISE_DATA(ADVERTISE.TELEVISION,10000000,50)
	},

	//PPV
	{
		new ADVERTISE_DATA(ADVERTISE.NOTHING, 	0, 		0),
		new ADVERTISE_DATA(ADVERTISE.POSTER, 	500000,  5),
		new ADVERTISE_DATA(ADVERTISE.SNS,    	840000,  7),
		new ADVERTISE_DATA(ADVERTISE.MAGAZINE,  1500000, 10),
		new ADVERTISE_DATA(ADVERTISE.TELEVISION,6000000, 30)
	},
	//サテライト
	{
		new ADVERTISE_DATA(ADVERTISE.NOTHING, 	0, 		0),
		new ADVERTISE_DATA(ADVERTISE.POSTER, 	1000000, 10),
		new ADVERTISE_DATA(ADVERTISE.SNS,    	1440000, 12),
		new ADVERTISE_DATA(ADVERTISE.MAGAZINE,  3000000, 20),
		new ADVERTISE_DATA(ADVERTISE.TELEVISION,10000000,50)
	},
	
	//興行
	{
		new ADVERTISE_DATA(ADVERTISE.NOTHING, 	0, 		0),
		new ADVERTISE_DATA(ADVERTISE.POSTER, 	500000,  5),
		new ADVERTISE_DATA(ADVERTISE.SNS,    	840000,  7),
		new ADVERTISE_DATA(ADVERTISE.MAGAZINE,  1500000, 10),
		new ADVERTISE_DATA(ADVERTISE.TELEVISION,6000000, 30)
	},

	//WAR　その他
	{
		new ADVERTISE_DATA(ADVERTISE.NOTHING, 	0, 		0),
		new ADVERTISE_DATA(ADVERTISE.POSTER, 	500000,  5),
		new ADVERTISE_DATA(ADVERTISE.SNS,    	720000,  6),
		new ADVERTISE_DATA(ADVERTISE.MAGAZINE,  1500000, 10),
		new ADVERTISE_DATA(ADVERTISE.TELEVISION,4000000, 20)
	},

	//BLOW
	{
		new ADVERTISE_DATA(ADVERTISE.NOTHING, 	0, 		0),
		new ADVERTISE_DATA(ADVERTISE.POSTER, 	300000,  3),
		new ADVERTISE_DATA(ADVERTISE.SNS,    	480000,  4),
		new ADVERTISE_DATA(ADVERTISE.MAGAZINE,  1050000, 7),
		new ADVERTISE_DATA(ADVERTISE.TELEVISION,2000000, 10)
	},

	//大日本
	{
		new ADVERTISE_DATA(ADVERTISE.NOTHING, 	0, 		0),
		new ADVERTISE_DATA(ADVERTISE.POSTER, 	500000,  5),
		new ADVERTISE_DATA(ADVERTISE.SNS,    	960000,  8),
		new ADVERTISE_DATA(ADVERTISE.MAGAZINE,  2250000,15),
		new ADVERTISE_DATA(ADVERTISE.TELEVISION,6000000, 30)
	},
	//新日本
	//（代々木PPV扱い）
	{
		new ADVERTISE_DATA(ADVERTISE.NOTHING, 	0, 		0),
		new ADVERTISE_DATA(ADVERTISE.POSTER, 	500000,  5),
		new ADVERTISE_DATA(ADVERTISE.SNS,    	720000,  6),
		new ADVERTISE_DATA(ADVERTISE.MAGAZINE,  1500000, 10),
		new ADVERTISE_DATA(ADVERTISE.TELEVISION,4000000, 20)
	},

	//ダミー
	{
		new ADVERTISE_DATA(ADVERTISE.MAX,	0, 		0),
		new ADVERTISE_DATA(ADVERTISE.MAX,	0, 		0),
		new ADVERTISE_DATA(ADVERTISE.MAX,	0, 		0),
		new ADVERTISE_DATA(ADVERTISE.MAX,	0, 		0),
		new ADVERTISE_DATA(ADVERTISE.MAX,	0, 		0)
	},
	
	};

	public static ADVERTISE_DATA GetAdvertiseData(FP_Venue venue, ADVERTISE ad)
	{
		ADVERTISE_DATA A;
		
		// Example: venue index 1 with TELEVISION at column 4 gives 6000000 money and 30 correct.
		A = AdvertiseData[(int)venue, (int)ad];

		return A;
	}

	public static ADVERTISE_DATA GetAdvertiseData(FP_Venue venue, int index)
	{
		ADVERTISE_DATA A;
		
		// index is used unchanged as the column, so it must lie in 0 to 4.
		A = AdvertiseData[(int)venue, index];

		return A;
	}

	public static int GetCost(FP_Venue venue, ADVERTISE adv)
	{
		ADVERTISE_DATA A;

		// A NOTHING entry costs 0 in every venue row.
		A	= FP_AdvertiseDataMan.GetAdvertiseData(venue, adv);
		return A.money;
	}

}
