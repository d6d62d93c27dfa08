/*
 * Year and month date, with years counted from 1 and months from 1 to 12, stepped forward or back
 * one month at a time and copied with Set and Clone.
 */
using UnityEngine;

/// <summary>
/// 年月日に関する情報です。
/// </summary>
public class FP_Date{
	public int year = 1;
	public int month = 1;
	
	public FP_Date()
	{
	}
	/// <summary>
	/// データ複製
	/// </summary>
	/// <param name="org">Org.</param>
	public void Set( FP_Date org ){
		year = org.year;
		month = org.month;
	}
	
	/// <summary>
	/// インスタンスを複製します。
	/// </summary>
	/// <returns>The clone.</returns>
	public FP_Date Clone()
	{
		FP_Date inst = new FP_Date();
        inst.Set (this);
        return inst;
	}
	
	public void NextMonth(){
		month++;
		if ( month > 12 ){
			month = 1;
			year++;
		}
	}
	
	// この西暦年を含めた、毎年恒例の残り年月を取得
	public FP_Date GetRemainingTerm( int year_term ){
		FP_Date current = new FP_Date();
		
		int all_months = year_term * 12;
		// For example year_term 3 at year 2, month 4 gives 36 - 15 = 21 months, returned as year
		// 1, month 9, with the month counted from zero.
		int current_months = (year - 1) * 12 + ( month - 1 );
		
		int remaining_term = all_months - current_months;
		
		current.year = remaining_term / 12;	// あまり切り捨てを期待
		current.month = remaining_term % 12;	// 0から数える事によりあまりををこの値に直接使えます
		
		return current;
	}

	public FP_Date GetLastMonth() {
		FP_Date inst = Clone();
		inst.month--;

		// 1年戻す
		if (inst.month < 1) {
			inst.month = 12;
			inst.year--;
		}
		return inst;
	}
}
