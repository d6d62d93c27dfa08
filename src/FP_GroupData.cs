/*
 * Holds one wrestling group: its two names, id, per-country popularity, alignment, style id and
 * member wrestler ids. Clone and Set give a copy with its own arrays and list. The two popularity
 * methods look up each member id in the current FP_ProgressData and then rank or average the
 * members' popularity.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// FP団体データ
/// </summary>
public class FP_GroupData {

	/// <summary>
	/// Value of FP_OrgData.m_wrestler_assign for a wrestler signed as a starting member.
	/// </summary>
	public enum AssignmentPosition
	{
		STARTING_MEMBER = 1,
	}

	public string[]	name = new string[2];		//団体名
	public int order_id;						//団体ID
	/// <summary>
	/// Indexed by (int)FP_Country in Get_Popularity, which adds this base value to the members'
	/// average.
	/// </summary>
	public int [] popularity	= new int[4];	//人気
	public WrestlerAlignmentEnum alignment;		//色
	public int organizationID;						//スタイル

	public List<WrestlerID> wrestler = new List<WrestlerID>();			//所属レスラー一覧

	//================================================================================
	/// <summary>
	/// 初期化
	/// </summary>
	//================================================================================
	public FP_GroupData(){
		this.name[0] 	= string.Empty;
		this.name[1] 	= string.Empty;
	}

	//================================================================================
	/// <summary>
	/// クローン生成
	/// </summary>
	/// <returns>クローン</returns>
	//================================================================================
	public FP_GroupData Clone() {

		// Starts from a blank group and lets Set copy every field, so Clone and Set share one copy
		// routine.
		FP_GroupData newData = new FP_GroupData();
		newData.Set(this);
		return newData;
	}


	//================================================================================
	/// <summary>
	/// 複製
	/// </summary>
	/// <param name="org">複製元</param>
	//================================================================================
	public void Set(FP_GroupData org) {
		// Arrays and the wrestler list are copied so the clone does not share them with the
		// source.
		name			= (string[])org.name.Clone();
		order_id 		= org.order_id;
		popularity 		= (int[])org.popularity.Clone();
		alignment		= org.alignment;
		organizationID	= org.organizationID;
		// A new list is filled one id at a time, so adding or removing members on the copy leaves
		// the source list unchanged.
		wrestler		= new List<WrestlerID>();
		foreach(WrestlerID id in org.wrestler){
			wrestler.Add( id );
		}
	}

	//================================================================================
	/// <summary>
	/// フリーな団体データを作成
	/// </summary>
	//================================================================================
	public static FP_GroupData CreateFreeGroup() {
		// Name stays as the two empty strings from the constructor, and popularity stays at zero
		// for all four entries.
		FP_GroupData data = new FP_GroupData();

		data.order_id				= 0;
		data.alignment				= WrestlerAlignmentEnum.Neutral;

		return data;
	}

	/// <summary>
	/// 所属レスラーの人気の高さ低さを返す
	/// </summary>
	/// <returns> 0 => 低い 1 => 高い</returns>
	public int Get_WrestlerPopularityAverage(bool flg){

		// Resolves every member, sorts them by average popularity from highest to lowest, and
		// returns the first or last value. For example, averages 40, 70 and 55 sort to 70, 55, 40,
		// so flg true gives 70 and false gives 40. A group with no members gives 0.
		FP_ProgressData currentData = FP_ProgressData.GetCurrent();

		List<FP_WrestlerData> wrestlers = new List<FP_WrestlerData>();

		foreach(WrestlerID id in wrestler){
			FP_WrestlerData wrestler = new FP_WrestlerData();
			wrestler		= currentData.GetFPWrestlerData( id );
			wrestlers.Add(wrestler);
		}

		wrestlers.Sort((a , b) => { return b.GetAveragePopularity() - a.GetAveragePopularity(); });

		if(wrestlers.Count == 0){
			return 0;
		}
		if(flg == true){
			return wrestlers[0].GetAveragePopularity();
		}else{
			return wrestlers[wrestlers.Count -1].GetAveragePopularity();
		}

	}

	public int Get_Popularity(FP_Country country){

		FP_ProgressData currentData = FP_ProgressData.GetCurrent();

		List<FP_WrestlerData> wrestlers = new List<FP_WrestlerData>();

		foreach(WrestlerID id in wrestler){
			FP_WrestlerData wrestler = new FP_WrestlerData();
			wrestler		= currentData.GetFPWrestlerData( id );
			wrestlers.Add(wrestler);
		}

		// Sums the members' popularity for the given country, divides by the member count and
		// rounds the result. It then adds the group's own value for that country. Only an upper
		// limit of 100 is applied; there is no lower limit.
		float temp = 0.0f;

		foreach(FP_WrestlerData data in wrestlers){
			temp += data.popularity[(int)country];
		}

		temp /= wrestlers.Count;

		int added = this.popularity[(int)country] + Mathf.RoundToInt(temp);

		// Example: a group value of 30 and members at 80 and 90 average to 85, giving 115, which
		// is capped to 100.
		if(added > 100){
			added = 100;
		}

		return added;
	}
}
