using UnityEngine;

public class FP_BroadcastDiscardDataTable
{
	/// <summary>
	/// Lookup is by ID. Area 3 has four rows, one per target tier, and area 4 holds four rows that
	/// share the same label.
	/// </summary>
	static FP_BroadcastDiscardData[] _contractTable = {
		//	 ID	 Area  切替金額
		new FP_BroadcastDiscardData(1, 0,  0		),		// 0:地域
		new FP_BroadcastDiscardData(2, 1,  0		),		// 1:地方
		new FP_BroadcastDiscardData(3, 2,  2		),		// 2:全国
		new FP_BroadcastDiscardData(4, 3,  1000		),		// 3:衛星→衛星	
		new FP_BroadcastDiscardData(5, 3,  3000		),		// 3:衛星→全国	
		new FP_BroadcastDiscardData(6, 3,  5000		),		// 3:衛星→地方	
		new FP_BroadcastDiscardData(7, 3,  10000	),		// 3:衛星→地域	
		new FP_BroadcastDiscardData(8, 4,  50		),		// 4:USA　FOX		→USA　ESPN
		new FP_BroadcastDiscardData(9, 4,  60		),		// 4:USA　FOX		→USA　ESPN
		new FP_BroadcastDiscardData(10,4,  70		),		// 4:USA　FOX		→USA　ESPN
		new FP_BroadcastDiscardData(11,4,  80		),		// 4:USA　FOX		→USA　ESPN
		
	};

	/// <summary>
	/// Returns null when no row has the ID. If IDs were duplicated, the last match would win.
	/// </summary>
	public static FP_BroadcastDiscardData GetBroadcastDiscardData(int id)
	{
		FP_BroadcastDiscardData result	= null;
		for( int n=0; n<_contractTable.Length; n++ ){
			if( _contractTable[n].ID == id ){ result = _contractTable[n]; }
		}
		return result;
	}
}
