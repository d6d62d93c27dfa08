/*
 * Holds broadcast contract records and returns the one whose ID equals the requested id, or null
 * when none matches; on duplicate IDs the last match wins.
 */
using UnityEngine;

public class FP_BroadcastContractDataTable
{
	/// <summary>
	/// IDs run 1 to 4 and differ from the array index by one.
	/// </summary>
	static FP_BroadcastContractData[] _contractTable = {
		//	 ID Area 試合数
		new FP_BroadcastContractData(1,0,  4, 0,         0L),		// 0:地域
		new FP_BroadcastContractData(2,1,  6, 0,  50000000L),		// 1:地方
		new FP_BroadcastContractData(3,2, 10, 1, 100000000L),		// 2:全国
		new FP_BroadcastContractData(4,3,  1, 2, 300000000L),		// 3:衛星
		
	};
	public static FP_BroadcastContractData GetBroadcastContractData(int id)
	{
		FP_BroadcastContractData result	= null;
		for( int n=0; n<_contractTable.Length; n++ ){
			if( _contractTable[n].ID == id ){ result = _contractTable[n]; }
		}
		return result;
	}
}
