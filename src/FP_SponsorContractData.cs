/// <summary>
/// Holds one sponsor contract requirement: an id plus minimum country and average popularity ranks.
/// </summary>
public class FP_SponsorContractData {
	private int _id;
	private int _country_rank;
	private int _average_rank;

	/// <summary>
	/// FP_SponsorData.IsCheck fails a contract when the organisation's rank, cast to int, is below
	/// either of these two thresholds.
	/// </summary>
	public FP_SponsorContractData( int id, int country_rank, int average_rank ) {
		_id = id;
		_country_rank = country_rank;
		_average_rank = average_rank;
	}

	/// <summary>
	/// ID.
	/// </summary>
	public int ID {
		get { return _id; }
		set { _id = value; }
	}

	/// <summary>
	/// 国内順位.
	/// </summary>
	public int CountryRank {
		get { return _country_rank; }
		set { _country_rank = value; }
	}

	/// <summary>
	/// 世界での順位.
	/// </summary>
	public int AverageRank {
		get { return _average_rank; }
		set { _average_rank = value; }
	}
}
