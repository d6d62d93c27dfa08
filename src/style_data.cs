/*
 * Scores how well a wrestler fits each of seven match styles, and splits an organization's style
 * mix into percentages. Get_WrestlerStylePoint adds the parameter comparisons from CalcStylePoints
 * to table rows picked by fight style, reversal type and weapon. Get_StylePercent must call
 * Set_StyleRatio first, which spends part of a 50-point budget on a lead and a second style and
 * fills last_list with candidates. Set_DistributionPoint then splits the leftover among those
 * candidates, Adjustment_Point fixes rounding drift, and the totals are doubled into percentages.
 */
using UnityEngine;
using System.Collections.Generic;

//スタイル振り分けを実装
public class SortData_Style
{
	public FP_MatchStyle style;
	public int pri;
	public int point;
	
	public SortData_Style(FP_MatchStyle st, int pt, int priority)
	{
		style = st;
		pri   = priority;
		point = pt;
	}
	
	/// <summary>
	/// Comparison for List.Sort: larger point first, and equal points by smaller pri. Points 3 for
	/// a and 5 for b return 2, which puts b ahead.
	/// </summary>
	static public int SortDescend_Point(SortData_Style a, SortData_Style b)
	{
		//ポイントの大きい順に並び変わる
		//同数値の場合は優先度の小さい順
		if(a.point == b.point)
			return a.pri - b.pri;
		
		return b.point - a.point;
	}
}



public class StyleData
{
	/// <summary>
	/// Columns follow the style index up to FP_MatchStyle.Num, which must not exceed 7. Rows follow
	/// fightStyle here, reversalType in returns_move_point and weaponLotTbl in wepon_point;
	/// param_point rows are picked by CalcStylePoints.
	/// </summary>
	static int[,] style_point = new int[,] 
	{
		{8,	6,	3,	2,	2,	1,	0},
		{4,	3,	3,	0,	3,	0,	4},
		{6,	5,	3,	3,	0,	0,	2},
		{3,	5,	0,	5,	3,	0,	3},
		{5,	4,	5,	0,	0,	0,	3},
		{1,	3,	12,	0,	3,	3,	0},
		{6,	3,	4,	0,	3,	1,	0},
		{4,	1,	3,	0,	15,	0,	0},
		{5,	0,	3,	0,	3,	6,	0},
		{5,	0,	4,	0,	3,	3,	3},
		{3,	0,	0,	10,	0,	0,	7},
		{1,	0,	0,	7,	0,	0,	10},
		{1,	0,	0,	7,	1,	0,	15},
		{5,	3,	0,	4,	5,	0,	5},
		{4,	4,	5,	0,	2,	0,	1},
		{5,	2,	2,	5,	0,	5,	4}
	};
	
	//返し技の種類ごとの加算ポイント
	static int[,] returns_move_point = new int[,] 
	{
		{8,	6,	3,	2,	2,	1,	0},
		{4,	3,	3,	0,	3,	0,	4},
		{5,	3,	5,	0,	0,	0,	3},
		{1,	3,	12,	0,	3,	3,	0},
		{6,	4,	2,	0,	3,	1,	2},
		{4,	1,	3,	0,	15,	0,	0},
		{5,	0,	3,	0,	3,	5,	0},
		{4,	0,	4,	0,	3,	3,	3},
		{7,	5,	3,	5,	3,	0,	5},
		{3,	0,	0,	10,	0,	0,	6},
		{1,	0,	0,	6,	0,	0,	10},
		{1,	0,	0,	6,	1,	0,	12},
		{4,	4,	5,	0,	2,	0,	1},
		{5,	2,	2,	5,	0,	5,	4}
	};
	
	//スタイル毎のパラメーターに対する加算ポイント
	static int[,] param_point = new int[,]
	{
		{3,	2,	2,	3,	2,	2,	4},
		{2,	4,	2,	3,	2,	3,	3},
		{0,	0,	5,	0,	2,	3,	0},
		{3,	1,	0,	3,	0,	0,	3},
		{0,	3,	2,	0,	2,	5,	0},
		{4,	0,	0,	3,	0,	0,	3},
		{2,	1,	1,	0,	1,	3,	2},
		{2,	3,	0,	3,	1,	0,	0},
		{1,	2,	0,	4,	2,	0,	4},
		{1,	3,	0,	0,	0,	0,	0},
		{3,	3,	1,	2,	0,	0,	2},
		{1,	1,	0,	0,	2,	0,	3},
		{4,	4,	0,	0,	0,	0,	0},
		{2,	1,	1,	2,	1,	2,	0},
		{2,	1,	0,	2,	0,	0,	3},
		{1,	2,	2,	0,	2,	2,	0},
		{2,	2,	-10,3,	0,	0,	3},
		{2,	2,	4,	0,	2,	2,	0},
		{0,	0,	12,	0,	4,	3,	0}
	};
	 
	 
	//凶器の種類ごとの加算ポイント
	static int[,] wepon_point = new int[,]
	{
		{2,	4,	2,	3,	2,	-5,	5},
		{3,	3,	3,	0,	3,	3,	0},
		{0,	0,	4,	0,	0,	15,	0},
		{0,	0,	5,	0,	0,	10,	0},
		{0,	0,	5,	0,	0,	6,	0},
		{0,	0,	5,	0,	0,	7,	0},
		{0,	0,	0,	0,	0,	15,	0},
		{0,	0,	0,	0,	0,	15,	0}
	};
	
	
	//パラメーターからスタイル毎のポイントを算出
	static private int[] CalcStylePoints(WrestlerParam param)
	{
		//パラメーターに1を足して扱う
		int[] v = new int[12];
		int	i = 0;
		for(i = 0; i < 12; i++)
		{
			// Each value is raised by 1, so a 0 reads as 1, which the v[11] == 1 test below relies
			// on; atkParam needs at least 12 entries.
			v[i] = param.atkParam[i]+1;
		}
		
		int[] p = new int[(int)FP_MatchStyle.Num];
		
		int l = 0;
		int r = 0;
		
		// This pair is not complementary: when l reaches only one of v[0] and v[5], neither row 0
		// nor row 1 is added.
		l = v[1] + v[6];
		if(l >= v[0] && l >= v[5])
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[0, i];
			}
		}
		
		if(l < v[0] && l < v[5])
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[1, i];
			}
		}
		
		// Truncated average, so 3, 4 and 6 give 4. It serves the next two pairs, and each of those
		// pairs adds exactly one row.
		l = (v[1] + v[2] + v[3]) / 3;
		if(v[11] >= l)
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[2, i];
			}
		}
		
		if(v[11] < l)
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[3, i];
			}
		}
		
		if(v[9] >= l)
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[4, i];
			}
		}
		
		if(v[9] < l)
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[5, i];
			}
		}
		
		// Every later pair tests a condition and its opposite, so one row of each pair is added.
		if(v[9] > v[4])
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[6, i];
			}
		}
		
		if(v[9] <= v[4])
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[7, i];
			}
		}
		
		l = v[6] + v[8];
		r = v[2] + v[5];
		if(l >= r)
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[8, i];
			}
		}
		
		if(l < r)
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[9, i];
			}
		}
		
		l = (v[2] + v[8]) / 2;
		if(l >= v[6])
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[10, i];
			}
		}
		
		if(l < v[6])
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[11, i];
			}
		}
		
		if(v[7] >= v[9])
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[12, i];
			}
		}
		
		if(v[7] < v[9])
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[13, i];
			}
		}
		
		l = v[3] + v[4];
		r = v[8] + v[9];
		if(l >= r)
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[14, i];
			}
		}
		
		if(l < r)
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[15, i];
			}
		}
		
		// Exactly one of rows 16 to 18 is added: a v[11] of 1 takes row 16 with its -10, 5 or more
		// takes row 18, and any other value takes row 17. The early returns give the same result
		// as falling through.
		if(v[11] == 1)
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[16, i];
			}
			return p;
		}
		
		if(v[11] >= 5)
		{
			for(i = 0; i < (int)FP_MatchStyle.Num; i++)
			{
				p[i] += param_point[18, i];
			}
			return p;
		}
		
		for(i = 0; i < (int)FP_MatchStyle.Num; i++)
		{
			p[i] += param_point[17, i];
		}
		
		return p;
	}
	
	
	
	static public int[] Get_WrestlerStylePoint(WrestlerID wrestler_id)
	{
		//選手情報取得------------
		WrestlerParam param  = DataBase.GetWrestlerParam(wrestler_id);
		
		//どのスタイルが好きなのか算出し、ポイントを足す---
		int[] v = CalcStylePoints(param);
		
		for(int i = 0; i < (int)FP_MatchStyle.Num; i++)
		{
			//ベーススタイル加算---
			v[i] += style_point[(int)param.fightStyle, i];
			
			//返し技加算
			v[i] += returns_move_point[(int)param.reversalType, i];
			
			//凶器加算
			v[i] += wepon_point[(int)param.weaponLotTbl, i];
			
			// Scale, then clamp to 0..1000: a raw sum of 12 becomes 120, and a negative sum
			// becomes 0.
			v[i] = v[i] * 10;
			
			if(v[i] < 0)
				v[i] = 0;
				
			if(v[i] > 1000)
				v[i] = 1000;
		}
		
		return v;
	}
	
	//除外リスト
	static public List<FP_MatchStyle> Get_ExclusionStyleList(int org_id, FP_MatchStyle lead_style)
	{
		// A new list on each call; a lead style with no case here excludes nothing.
		List<FP_MatchStyle> list = new List<FP_MatchStyle>();
		
		//リードスタイルに応じて除外スタイルを作る
		switch(lead_style)
		{
			case FP_MatchStyle.Strong:				//リードスタイルがストロングスタイルの時
				list.Add(FP_MatchStyle.Hardcore);
				break;
				
			case FP_MatchStyle.KingsRoad:			//リードスタイルがキングスロードスタイルの時
				list.Add(FP_MatchStyle.Stoic);
				list.Add(FP_MatchStyle.Hardcore);
				list.Add(FP_MatchStyle.Free);
				break;
				
			case FP_MatchStyle.Showman:				//リードスタイルがショーマンスタイルの時
				list.Add(FP_MatchStyle.Stoic);
				list.Add(FP_MatchStyle.Free);
				break;
				
			case FP_MatchStyle.Stoic:				//リードスタイルがストイックスタイルの時
				list.Add(FP_MatchStyle.KingsRoad);
				list.Add(FP_MatchStyle.Showman);
				list.Add(FP_MatchStyle.Lucha);
				list.Add(FP_MatchStyle.Hardcore);
				break;
				
			case FP_MatchStyle.Lucha:				//リードスタイルがルチャスタイルの時
				list.Add(FP_MatchStyle.KingsRoad);
				list.Add(FP_MatchStyle.Stoic);
				list.Add(FP_MatchStyle.Free);
				break;
				
			case FP_MatchStyle.Hardcore:			//リードスタイルがハードコアスタイルの時
				list.Add(FP_MatchStyle.Stoic);
				list.Add(FP_MatchStyle.Free);
				break;
				
			case FP_MatchStyle.Free:				//リードスタイルがフリースタイルの時
				list.Add(FP_MatchStyle.Lucha);
				list.Add(FP_MatchStyle.Hardcore);
				break;
		}
		
		return list;
	}
	
	//リードスタイルの配分
	static private int[] Set_StyleRatio(int org_id, List<int> last_list, out int total_point)
	{
		//余剰ポイント
		total_point = 50;
		
		FP_OrgData org = FP_NewGameSetting.inst.tmp_OrgList[org_id];
		
		//スタイル毎のレスラー数
		int[] rankOneStyleCount = new int[7];
		int[] rankTwoStyleCount = new int[7];
		
		// Counts only wrestlers assigned as STARTING_MEMBER that have FP_WrestlerData, once under
		// their rank-0 style and once under their rank-1 style.
		foreach (var src in org.group)
		{
			foreach (WrestlerID id in src.wrestler)
			{
				//選手が配属していたら
				if (org.m_wrestler_assign.ContainsKey(id))
				{
					//先発として配属させている選手
					if (org.m_wrestler_assign[id] == (int)FP_GroupData.AssignmentPosition.STARTING_MEMBER)
					{
						FP_WrestlerData data = FP_NewGameSetting.inst.GetFPWrestlerData(id);
						
						//nullチェック
						if (data == null)
						{
							continue;
						}
						
						rankOneStyleCount[(int)data.GetStyleByRank(0)]++;
						rankTwoStyleCount[(int)data.GetStyleByRank(1)]++;
					}
				}
			}
		}
		
		
		
		
		//スタイル配分
		int[] matchStylePercent = new int[7];
		
		//ランキング数値
		int[] ranking_num1   = new int[7] {7, 6, 5, 4, 3, 2, 1};
		// Tie priorities run 7..1 here, so equal first-rank counts favour higher style indices;
		// the second list uses 1..7 and favours lower ones.
		List<SortData_Style> sortlist_style1 = new List<SortData_Style >();
		
		for(int i = 0; i < 7; i++)
			sortlist_style1.Add(new SortData_Style((FP_MatchStyle)i, rankOneStyleCount[i], ranking_num1[i]));
		
		sortlist_style1.Sort(SortData_Style.SortDescend_Point);
		
		
		int[] ranking_num2 = new int[7]{1, 2, 3, 4, 5, 6, 7};
		List<SortData_Style> sortlist_style2 = new List<SortData_Style >();
		
		for(int i = 0; i < 7; i++)
			sortlist_style2.Add(new SortData_Style((FP_MatchStyle)i, rankTwoStyleCount[i], ranking_num2[i]));
		
		sortlist_style2.Sort(SortData_Style.SortDescend_Point);
		
		//1位のスタイルを持つレスラーの割合
		float rank = sortlist_style1[0].point * 100f / org.GetOrgWrestlerNum();
		
		// The top count as a percentage of org.GetOrgWrestlerNum(): below 80 the lead gets 35..45
		// of the 50 points, otherwise 25..35, since the int upper bound is excluded.
		int lead_point = 0;
		
		if(rank < 80f)
			lead_point = UnityEngine.Random.Range(35, 46);
		else
			lead_point = UnityEngine.Random.Range(25, 36);
		
		//1位のレスラーのプロフィールからリードスタイル決定
		matchStylePercent[(int)sortlist_style1[0].style] = lead_point;
		
		total_point = total_point - lead_point;
		
		//ランク一位のレスラーのスタイルを基本スタイルとする
		FP_MatchStyle lead_style = sortlist_style1[0].style;
		
		//使用済みスタイルのリスト
		var uselist = new List<FP_MatchStyle>();
		
		//まず一位スタイルを使う候補に入れておく
		uselist.Add(sortlist_style1[0].style);
		
		
		// Starts at 13 and is lowered to the leftover budget. The second style draws 5..per_max-1,
		// which is 5..12, or 5..9 when the lead leaves 10 points.
		int per_max = 30 - 5 - 12;
		
		//合算最大値のチェック
		if(per_max > total_point)
			per_max = total_point;
		
		
		
		//ランク参照方式
		if(sortlist_style1[1].point > sortlist_style1[2].point)
		{
			//①1位の2番目のスタイルを使う
			uselist.Add(sortlist_style1[1].style);
			
			// The first list's runner-up is used only if it strictly beats third place; otherwise
			// the second list's top style is used. If the lead style excludes the chosen style,
			// its share becomes 0 and nothing is spent.
			matchStylePercent[(int)sortlist_style1[1].style] = UnityEngine.Random.Range(5, per_max);
			
			//例外に引っかかっていないか一応チェック
			FP_MatchStyle tmp_use_line = sortlist_style1[1].style;
			
			foreach(FP_MatchStyle style in Get_ExclusionStyleList(org_id, lead_style))
			{
				if(style == tmp_use_line)
				{
					matchStylePercent[(int)sortlist_style1[1].style] = 0;
					break;
				}
			}
			
			total_point = total_point - matchStylePercent[(int)sortlist_style1[1].style];
		}
		else
		{
			//②2位の1番目のスタイルを使う
			uselist.Add(sortlist_style2[0].style);
			
			matchStylePercent[(int)sortlist_style2[0].style] = UnityEngine.Random.Range(5, per_max);
			
			//例外に引っかかっていないか一応チェック
			
			FP_MatchStyle tmp_use_line = sortlist_style2[0].style;
			foreach(FP_MatchStyle style in Get_ExclusionStyleList(org_id, lead_style))
			{
				if(style == tmp_use_line)
				{
					matchStylePercent[(int)sortlist_style2[0].style] = 0;           //ランダムやめて０にする
					break;
				}
			}
			
			// A budget of exactly 0 ends the method just below with last_list untouched, so
			// Get_StylePercent distributes nothing more.
			total_point = total_point - matchStylePercent[(int)sortlist_style2[0].style];
		}
		
		
		//すでに終了していたら計算終了（０％）
		if(total_point == 0)
			return matchStylePercent;
		
		//※例外スタイルをリストに加える
		uselist.AddRange(Get_ExclusionStyleList(org_id, lead_style));
		
		
		//リードスタイルとしてすでに使われているスタイルと例外スタイルをリストから省く
		foreach(FP_MatchStyle style in uselist)
		{
			//１位の配属人数レスラー配置数
			for(int i = 0; i < sortlist_style1.Count; i++)
			{
				// Each used or excluded style is removed at most once per list. Both lists start
				// with the same seven styles and lose the same ones, so their counts stay equal
				// and the passes below can index both by i.
				if(style == sortlist_style1[i].style)
				{
					sortlist_style1.RemoveAt(i);
					break;
				}
			}
			
			//2位の配属人数レスラー配置数
			for(int i = 0; i < sortlist_style2.Count; i++)
			{
				if(style == sortlist_style2[i].style)
				{
					sortlist_style2.RemoveAt(i);
					break;
				}
			}
		}
		
		//ソートし直す
		sortlist_style1.Sort(SortData_Style.SortDescend_Point);
		sortlist_style2.Sort(SortData_Style.SortDescend_Point);
		
		//選出
		HashSet<int> last_hash = new HashSet<int>();
		
		// Each remaining style is picked with a 56% chance when both lists show 0 at this
		// position, and with 82% otherwise. Positions pair by rank, not by style. The HashSet
		// keeps a repeated pick only once.
		for(int i = 0; i < sortlist_style1.Count; i++)
		{
			if(total_point <= last_hash.Count)
				break;
			
			//両方のスタイルランクが０だったら
			if(sortlist_style1[i].point == 0 && sortlist_style2[i].point == 0)
			{
				//56%
				if(FP_ProgressData.CheckProbability(56))
					last_hash.Add((int)sortlist_style1[i].style);
			}
			else
			{
				//82%
				if(FP_ProgressData.CheckProbability(82))
					last_hash.Add((int)sortlist_style1[i].style);
			}
		}
		
		//2位の配属人数で同じように処理(ランキングが被りあり)
		for(int i = 0; i < sortlist_style2.Count; i++)
		{
			if(total_point <= sortlist_style1.Count)
				break;
			
			//両方のスタイルランクが０だったら
			if(sortlist_style1[i].point == 0 && sortlist_style2[i].point == 0)
			{
				//56%
				if(FP_ProgressData.CheckProbability(56))
					last_hash.Add((int)sortlist_style2[i].style);
			}
			else
			{
				//82%
				if(FP_ProgressData.CheckProbability(82))
					last_hash.Add((int)sortlist_style2[i].style);
			}
		}
		
		//もう一度1位の配属人数で処理
		for(int i = 0; i < sortlist_style1.Count; i++)
		{
			if(total_point <= sortlist_style1.Count)
				break;
			
			//両方のスタイルランクが０だったら
			if(sortlist_style1[i].point == 0 && sortlist_style2[i].point == 0)
			{
				//56%
				if(FP_ProgressData.CheckProbability(56))
					last_hash.Add((int)sortlist_style1[i].style);
			}
			else
			{
				//82%
				if(FP_ProgressData.CheckProbability(82))
					last_hash.Add((int)sortlist_style1[i].style);
			}
		}
		
		
		//ポイント換算できるレスラーの情報があったら
		if(last_hash.Count > 0)
		{
			// The order follows HashSet enumeration, which .NET leaves unspecified;
			// Adjustment_Point gives any shortfall to last_list[0].
			last_list.Clear();
			last_list.AddRange(last_hash);
			return matchStylePercent;
		}
		
		//誰もポイント持ってなかったら最後のスタイルに余りポイント分入れる
		matchStylePercent[(int)sortlist_style1[sortlist_style1.Count-1].style] += total_point;
		
		// If nothing was picked, the lowest-ranked style left in the first list took the whole
		// leftover, and last_list stays empty.
		return matchStylePercent;
	}
	
	static private int[] Set_DistributionPoint(int tp, List<int> last_list)
	{
		int[] mat_pa = new int[7];
		
		//スタイルが一つならすべて入れる
		if(last_list.Count == 1)
		{
			//ポイントの追加
			mat_pa[last_list[0]] += tp;
			return mat_pa;
		}
		
		//割合計算
		float[] per = new float[last_list.Count];
	
		float total_per = 0;
		
		// Each candidate but the last draws 0..remain_per-1 from what remains, and the last takes
		// the rest, so the raw shares sum to 101.
		int remain_per = 101;
		
		//スタイル数分乱数で生成
		for(int j = 0; j < last_list.Count; j++)
		{
			//最後の場合は残った値を入れる
			if(j == last_list.Count-1)
			{
				per[j] = remain_per;
				
				//和の計算
				total_per += per[j];
				
				break;
			}
			else
			{
				//乱数生成
				per[j] = UnityEngine.Random.Range(0, remain_per);
				
				//和の計算
				total_per += per[j];
				
				//残り上限値を求める
				remain_per -= (int)per[j];
				continue;
			}
		}
		
		//100に正規化
		total_per /= 100;
		
		//100にする
		int all_there = 0;
		
		// Trace: draws {40, 61} over a divisor of 1.01 are 39.6 and 60.4, which round to 40 and 60
		// percent. With tp 10 that gives 4 and 6, which matches tp.
		for(int j = 0; j < last_list.Count; j++)
		{
			//正規化
			per[j] /= total_per;
			
			//整数值化
			per[j] = Mathf.Round(per[j]);
			
			//0.01をかける
			per[j] *= 0.01f;
			
			//ポイントをかける
			per[j] = tp * per[j];
			
			
			//四捨五入
			per[j] = Mathf.Round(per[j]);
			
			//add
			mat_pa[last_list[j]] = (int)per[j];
			
			all_there += mat_pa[last_list[j]];
		}
		
		//差が０の場合はこのままの値でかえす
		if(all_there == tp)
			return mat_pa;
		
		// Any rounding drift goes to Adjustment_Point as a signed difference.
		mat_pa = Adjustment_Point(tp - all_there, mat_pa, last_list);
		
		return mat_pa;
	}
	
	//配分比の調整関数（足りない場合は無理矢理増やす。。。）
	static private int[] Adjustment_Point(int point, int[] percent, List<int> last_list)
	{
		//足りない場合は最初のスタイルに足す
		if(point > 0)
		{
			//ポイント追加
			percent[last_list[0]] += point;
			
			//引き渡し
			return percent;
		}
		
		// A shortfall goes wholly to last_list[0]. A surplus is taken from the first listed style
		// that stays at 0 or more, and if no style can absorb it the array comes back unchanged.
		// The array is changed in place.
		foreach(int id in last_list)
		{
			//引く
			int use_line = percent[id] + point;
			
			if(use_line < 0)
				continue;
			
			percent[id] += point;
			
			break;
		}
		
		return percent;
	}
	
	
	//団体スタイルの配分計算
	static public int[] Get_StylePercent(int org_id)
	{
		List<int> last_list = new List<int>();
		
		int total_point;
		int[] mat_per = Set_StyleRatio(org_id, last_list, out total_point);
		
		//余りポイントが存在するかどうか
		if(last_list.Count > 0)
		{
			//余りポイント分計算
			int[] dist_per = Set_DistributionPoint(total_point, last_list);
		
			//ポイント加算する
			for(int i = 0; i < 7; i++)
			{
				mat_per[i] += dist_per[i];
			}
		}
		
		float[] for_round = new float[7];
		
		//整数値に直して返す
		for(int i = 0; i < 7; i++)
		{
			//それぞれのスタイルをパーセント化する
			for_round[i] = (mat_per[i] / 50f);
			
			// Values are in 50-point units, so this doubles them: 40 gives 0.8, then 80.
			for_round[i] = Mathf.Round(for_round[i] * 100);
			mat_per[i] = (int)for_round[i];
		}
		
		return mat_per;
	}
}
