/*
 * Keeps a process-wide, static list of sponsor event ids that any code can add to, read by index,
 * count, test for emptiness or clear. Every member works on the same list, so ids pile up across
 * calls until Clear runs.
 */
using System.Collections.Generic;


/// <summary>
/// スポンサーイベント.
/// </summary>
public class FP_SponsorEvent {
	private static List<int> _distIDList = new List<int>();

	/// <summary>
	/// イベントID追加.
	/// </summary>
	public static void AddID( int id ) {
		// The field is initialised when declared, but AddID still rebuilds the list if it is ever
		// null, so an add never throws for that reason.
		if (_distIDList == null) {
			_distIDList = new List<int>();
		}
		_distIDList.Add( id );
	}

	/// <summary>
	/// イベントID取得.
	/// </summary>
	public static int GetID( int idx ) {
		int id = -1;
		if (_distIDList != null) {
			// There is no bounds check: an idx below 0 or at or above GetCount() makes List throw
			// ArgumentOutOfRangeException. -1 is returned only when the list is null.
			id = _distIDList[idx];
		}
		return id;
	}

	/// <summary>
	/// イベントカウント取得.
	/// </summary>
	public static int GetCount() {
		// -1 means only that the list is null. An empty list returns 0, so callers looping up to
		// this count simply skip the loop.
		int count = -1;
		if( _distIDList != null ){
			count = _distIDList.Count;
		}
		return count;
	}

	/// <summary>
	/// イベントあるかないか.
	/// </summary>
	public static bool IsEvent(){
		bool sts = false;
		if( _distIDList != null && _distIDList.Count>0 ){
			sts = true;
		}
		return sts;
	}

	/// <summary>
	/// クリア.
	/// </summary>
	public static void Clear() {
		if (_distIDList != null) {
			_distIDList.Clear();
		}
	}
}
