/*
 * Models TV broadcast contracts for the player's organization. FP_BroadcastData holds one
 * broadcast's area, monthly price, contract length and rule IDs, and checks them against
 * FP_ProgressData.GetCurrent(). IsCheck looks up entry requirements by area in
 * FP_BroadcastContractDataTable and compares them with the organization's rank, roster size,
 * average wrestler rank and funds. IsDiscard looks up one withdrawal condition by discard ID and
 * tests it against last month's booking or the fired-wrestler list. Per-area static tables give
 * support and attendance multipliers, FP_RegistBroadcast records a signed contract, and
 * FP_BroadcastEvent keeps static event flags that Clear resets.
 */
using UnityEngine;

/// <summary>
/// 放送データ情報
/// </summary>
public class FP_BroadcastData{
	private int _id;
	private eArea _area;
	private int _price_month;
	private int _contract_month;
	private int _contractID;
	/// <summary>
	/// Key into FP_BroadcastDiscardDataTable for IsDiscard; an ID with no table entry means the
	/// broadcast is never discarded.
	/// </summary>
	private int _discardID;
	
	public FP_BroadcastData( int id, int area, int price_month, int contract_month, int contractID, int discardID ){
		_id = id;
		// The int is cast without a range check, so it must lie in 0..4, because the per-area
		// tables are indexed by this value.
		_area = (eArea)area;
		_price_month = price_month;
		_contract_month = contract_month;
		_contractID = contractID;
		_discardID = discardID;
	}

	public int ID{ get{ return _id; } set{ _id = value; } }
	public eArea Area{ get{ return _area; } set{ _area = value; } }
	public int PriceMonth{ get{ return _price_month; } set{ _price_month = value; } }
	public int ContractMonth{ get{ return _contract_month; } set{ _contract_month = value; } }
	public int ContractID{ get{ return _contractID; } set{ _contractID = value; } }
	public int DiscardID{ get{ return _discardID; } set{ _discardID = value; } }
	
	/// <summary>放送が破棄されるかを検証します</summary>
	/// <returns><c>true</c>, if discard was ised, <c>false</c> otherwise.</returns>
	public bool IsDiscard(){
		// Stays false when there is no discard data or the type is non, which has no case below.
		bool is_discard = false;
		
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		FP_OrgData orgData = pd.Get_playerOrganization();
		
		FP_BroadcastDiscardData discard_data = FP_BroadcastDiscardDataTable.GetBroadcastDiscardData( _discardID );
		if ( discard_data != null ){
			// A null result here is treated as no show held, which alone triggers the show rule
			// and disables the attendance and satisfaction rules.
			MatchBookingData last_booking = pd.GetMatchBookingData_LastMonth(0);
			switch( discard_data.Type ){
			case FP_BroadcastDiscardData.eType.show:
				// 興行を開催しない
				if ( last_booking == null ){
					is_discard = true;
				}
				break;
			case FP_BroadcastDiscardData.eType.dismissal:
				// 解雇がこの数以上
				if (pd.wrestlerList_Fired.Count >= discard_data.Value) {
					is_discard = true;
				}
				break;
			case FP_BroadcastDiscardData.eType.attendance:
				//観客動員率
				if ( last_booking != null && last_booking.attendance < discard_data.Value ){
					is_discard = true;
				}
				break;
			case FP_BroadcastDiscardData.eType.satisfaction:
				// 観客満足度
				if ( last_booking != null && last_booking.Get_AverageEvaluation(false) < discard_data.Value ){
					is_discard = true;
				}
				break;
			}
		}
		
		return is_discard;
	}

	/// <summary>
	/// 成約を可能検証します
	/// </summary>
	/// <returns><c>true</c>, if valid member was ised, <c>false</c> otherwise.</returns>
	public bool IsCheck(){
		// Starts permissive and any failed requirement clears it; an area with no contract data is
		// always allowed.
		bool result = true;
		FP_BroadcastContractData contract_data = FP_BroadcastContractDataTable.GetBroadcastContractData( (int)_area );
		if ( contract_data != null ){
			FP_ProgressData pd = FP_ProgressData.GetCurrent();
			FP_OrgData orgData = pd.Get_playerOrganization();
			// Ranks are compared as their int values against minimums, using the popularity of the
			// organization's own country; for example Org_Rank 3 with a rank value of 2 fails.
			Rank rank = FP_ProgressData.Get_Rank( orgData.popularity[(int)orgData.country] );
			Rank waverage = orgData.GetAveragePopularityRank_AllWrestlers();
			int human = orgData.GetWrestlerNum();
			long resource = orgData.mp;
			
			if ( (int)rank < contract_data.Org_Rank ){
				result = false;
			}
			if ( human < contract_data.Human_Num ){
				result = false;	
			}
			if ( (int)waverage < contract_data.Wrestler_Average ){
				result = false;
			}
			if ( resource < contract_data.Resources ){
				result = false;
			}
		}
		return result;
	}
	
	// 団体スタッフ能力による開催補正です。
	private static float[] _OrgTable = new float[(int)eArea.Num]{
		0.0f,	// eArea.None
		0.25f,	// eArea.Local
		0.50f,	// eArea.Regional
		0.75f,	// eArea.National
		0.75f,	// eArea.Satellite
	};
	
	/// <summary>
	/// Indexed by eArea; each table must have exactly Num entries, since a count that differs from
	/// the declared size fails to compile.
	/// </summary>
	private static float[] _wrestlerSupportTable = new float[(int)eArea.Num]{
		0.0f,	// eArea.None
		0.10f,	// eArea.Local
		0.20f,	// eArea.Regional
		0.40f,	// eArea.National
		0.50f,	// eArea.Satellite
	};
	
	/// <summary>
	/// 団体スタッフ能力による開催補正値取得
	/// </summary>
	/// <returns>The wrestler support par.</returns>
	public float GetWrestlerSupportPar(){
		// For example a National broadcast returns 0.40, None returns 0.
		return _wrestlerSupportTable[(int)_area];
	}
	
	/// <summary>
	/// 団体スタッフ能力による開催補正値取得
	/// </summary>
	/// <returns>The Org support par.</returns>
	public float GetOrgSupportPar(){
		// National and Satellite share 0.75 here, unlike the other tables where Satellite is
		// higher.
		return _OrgTable[(int)_area];
	}
	
	// 放送エリアによる動員補正
	private static float[] _attendanceTable = new float[(int)eArea.Num]{
		1.0f,	// eArea.None
		1.05f,	// eArea.Local
		1.10f,	// eArea.Regional
		1.15f,	// eArea.National
		1.20f,	// eArea.Satellite
	};
	
	/// <summary>
	/// 放送エリアによる動員補正値取得
	/// </summary>
	/// <returns>The attendance par.</returns>
	public float GetAttendanceTablePar(){
		// Multiplier, so None leaves attendance unchanged and Regional raises it by 10 percent.
		return _attendanceTable[(int)_area];
	}
	
	// 放送エリア
	public enum eArea{
		None = 0,
		Local,
		Regional,
		National,
		Satellite,					// 衛星放送
		/// <summary>
		/// Count of areas that sizes the tables above; it must stay last.
		/// </summary>
		Num,
	}
}

/// <summary>
/// 放送契約検証用データ
/// </summary>
public class FP_BroadcastContractData{
	private int _id;
	private int _org_rank;					// 団体人気ランク
	private int _human_num;					// 登録レスラー人数
	private int _wrestler_average_rank;		// 選手の平均人気ランク
	private long _resources;					// 資金
	
	/// <summary>
	/// Every value is a minimum; IsCheck fails if the organization is below any one of them.
	/// </summary>
	public FP_BroadcastContractData( int id, int org_rank, int human_num, int wrestler_average_rank, long resources ){
		_id = id;
		_org_rank = org_rank;
		_human_num = human_num;
		_wrestler_average_rank = wrestler_average_rank;
		_resources = resources;
	}
	
	public int ID{ get{ return _id; } set{ _id = value; } }
	public int Org_Rank{ get{ return _org_rank; } set{ _org_rank = value; } }
	public int Human_Num{ get{ return _human_num; } set{ _human_num = value; } }
	public int Wrestler_Average{ get{ return _wrestler_average_rank; } set{ _wrestler_average_rank = value; } }
	public long Resources{ get{ return _resources; } set{ _resources = value; } }
}

/// <summary>
/// 放送撤退の条件に関するデータ
/// </summary>
public class FP_BroadcastDiscardData{
	private int _id;
	private eType _type;
	private int _val;
	
	/// <summary>
	/// Value's meaning depends on Type: a fired-wrestler count for dismissal, a threshold for
	/// attendance and satisfaction, and it is not read for show.
	/// </summary>
	public FP_BroadcastDiscardData( int id, int type, int val ){
		_id = id;
		_type = (eType)type;
		_val = val;
	}
	
	public int ID{ get{ return _id; } set{ _id = value; } }
	public eType Type{ get{ return _type; } set{ _type = value; } }
	public int Value{ get{ return _val; } set{ _val = value; } }
	
	// 撤退条件
	public enum eType{
		non = 0,	// なし
		show,		// 興行開催なし
		dismissal,	// 多数解雇
		attendance,	// 観客動員率
		satisfaction,	// 満足度
	}
}

/// <summary>
/// 契約データ
/// </summary>
public class FP_RegistBroadcast{
	private int _broadcast_id;
	private int _contract_month;
	
	public FP_RegistBroadcast(){
	}
	
	public int BroadcastID{ get{ return _broadcast_id; } set{ _broadcast_id = value; } }
	public int Contract_Month{ get{ return _contract_month; } set{ _contract_month = value; } }
	
	/// <summary>
	/// Field-by-field copy, so the clone can be edited without touching the registered contract.
	/// </summary>
	public FP_RegistBroadcast Clone(){
		return new FP_RegistBroadcast(){
			_broadcast_id = _broadcast_id,
			_contract_month = _contract_month
		};
	}
}

/// <summary>
/// 放送実績に関するイベント情報
/// </summary>
public class FP_BroadcastEvent{
	/// <summary>
	/// Static, so these flags are shared by all code rather than held per instance.
	/// </summary>
	private static bool _discard;
	private static bool _change;
	private static bool _close;
	private static int _keepId;
	/// <summary>Broadcast ID of an empty contract slot.</summary>
	public const int None = 0;
	public FP_BroadcastEvent(){
	}
	
	/// <summary>
	/// 破棄イベントを起こすかどうか
	/// </summary>
	/// <value><c>true</c> if this instance is discard; otherwise, <c>false</c>.</value>
	public static bool IsDiscard{ get{ return _discard;} set{ _discard = value;} }
	/// <summary>
	/// 契約更新イベントを起こすかどうか
	/// </summary>
	/// <value><c>true</c> if this instance is change; otherwise, <c>false</c>.</value>
	public static bool IsChange{ get{ return _change;} set{ _change = value;} }
	/// <summary>
	/// 放送終了を起こすかどうか
	/// </summary>
	/// <value><c>true</c> if this instance is close; otherwise, <c>false</c>.</value>
	public static bool IsClose{ get{ return _close;} set{ _close = value;} }
	/// <summary>
	/// 契約更新イベントシーンを起こすために放送した番組ID
	/// </summary>
	/// <value>The keep identifier.</value>
	public static int KeepId{ get{ return _keepId;} set{ _keepId = value;} }
	
	/// <summary>
	/// Resets everything to defaults; KeepId returns to 0, the same value as None.
	/// </summary>
	public static void Clear(){
		_discard = false;
		_change = false;
		_close = false;
		_keepId = 0;
	}
}
