/// <summary>
/// Holds the fixed discard conditions and returns the row whose id matches, or null when none does.
/// </summary>
public class FP_SponsorDiscardDataTable {
	/// <summary>
	/// Rows 4 to 7 are satisfaction checks with thresholds of 50, 60, 70 and 80. Row 2, the
	/// deathmatch check, carries -1, a value IsDiscard never reads.
	/// </summary>
	private static FP_SponsorDiscardData[]	_contractTable = new FP_SponsorDiscardData[] {
		new FP_SponsorDiscardData(1,0,0),
		new FP_SponsorDiscardData(2,1,-1),
		new FP_SponsorDiscardData(3,2,0),
		new FP_SponsorDiscardData(4,3,50),
		new FP_SponsorDiscardData(5,3,60),
		new FP_SponsorDiscardData(6,3,70),
		new FP_SponsorDiscardData(7,3,80)
	};


	/// <summary>
	/// スポンサー破棄リストからデータを取得.
	/// </summary>
	public static FP_SponsorDiscardData GetSponsorDiscardData( int id ) {
		int i;
		FP_SponsorDiscardData data = null;
		// Scans all seven rows, and the last match wins.
		for( i = 0; i < _contractTable.Length; ++i )
		{
			if( _contractTable[i].ID == id ){
				data = _contractTable[i];
			}
		}
		return data;
	}
}
