/// <summary>
/// Keeps the fixed list of sponsor bonuses and returns the row whose id matches the one asked for.
/// </summary>
public class FP_SponsorBonusDataTable {
	/// <summary>
	/// Row 1 is type 0, non. Rows 2 to 9 are goods bonuses, each worth 10, with type ids 1 through
	/// 8. The later rows pair facility, training and accident types with type id 0 and values of 5,
	/// 10 or 20.
	/// </summary>
	private static FP_SponsorBonusData[] _bonusTable = new FP_SponsorBonusData[] {
		new FP_SponsorBonusData(1,0,0,0),
		new FP_SponsorBonusData(2,1,1,10),
		new FP_SponsorBonusData(3,1,2,10),
		new FP_SponsorBonusData(4,1,3,10),
		new FP_SponsorBonusData(5,1,4,10),
		new FP_SponsorBonusData(6,1,5,10),
		new FP_SponsorBonusData(7,1,6,10),
		new FP_SponsorBonusData(8,1,7,10),
		new FP_SponsorBonusData(9,1,8,10),
		new FP_SponsorBonusData(10,2,0,5),
		new FP_SponsorBonusData(11,2,0,10),
		new FP_SponsorBonusData(12,3,0,10),
		new FP_SponsorBonusData(13,3,0,20),
		new FP_SponsorBonusData(14,4,0,5),
		new FP_SponsorBonusData(15,4,0,10)
	};

	/// <summary>
	/// スポンサーボーナスリストからデータを取得.
	/// </summary>
	public static FP_SponsorBonusData GetSponsorBonusData( int id ) {
		int i;
		FP_SponsorBonusData data = null;
		// Scans every row, so a duplicated id would return the last match. An id not in 1 to 15
		// leaves data null.
		for( i = 0; i < _bonusTable.Length; ++i )
		{
			if( _bonusTable[i].ID == id ){
					data = _bonusTable[i];
			}
		}
		return data;
	}
}
