/// <summary>
/// Holds the five contract rows and looks one up by id. The thresholds rise with the id, from 0/0
/// for id 1 to 4/3 for id 5.
/// </summary>
public class FP_SponsorContractDataTable {
	private static FP_SponsorContractData[]	_contractTable = new FP_SponsorContractData[] {
		new FP_SponsorContractData(1,0,0),
		new FP_SponsorContractData(2,1,0),
		new FP_SponsorContractData(3,2,1),
		new FP_SponsorContractData(4,3,2),
		new FP_SponsorContractData(5,4,3)
	};


	/// <summary>
	/// スポンサー契約リストからデータを取得.
	/// </summary>
	public static FP_SponsorContractData GetSponsorContractData( int id ) {
		int i;
		FP_SponsorContractData data = null;
		// Full scan in which the last match wins. An unknown id returns null, which IsCheck treats
		// as "no requirement".
		for( i = 0; i < _contractTable.Length; ++i )
		{
			if( _contractTable[i].ID == id ){
				data = _contractTable[i];
			}
		}
		return data;
	}
}
