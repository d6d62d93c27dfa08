using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A wrestler's state in promotion mode. The fields are saved in the order of
/// FP_ProgressData_Save.Write_WrestlerData. Trust, hp, ep, popularity and the body-part values
/// run from 0 to 100, style points from 0 to 1000; wrestlerLife is the months left before
/// retirement.
/// </summary>
public class FP_WrestlerData
{
	/// <summary>
	/// Column order of FP_StringData.FP_WrestlerCondition.
	/// </summary>
	public enum Condition
	{
		Bad,
		Normal,
		Good,
	}

	public const int ParamMax = 100;
	public const int StylePointMax = 1000;
	public const int SalaryStressMax = 1000;
	/// <summary>Calendar year of game year 1, used to turn birth years into ages.</summary>
	public const int FirstCalendarYear = 2022;

	public WrestlerID	wrestlerID = WrestlerID.Invalid;
	public int			trust;
	public int			hp = ParamMax;
	public int			ep = ParamMax;
	public int			birthYear;
	public int			wrestlerLife;
	public int			affinity_id;
	public int			comebackCnt_Month;
	public int			period;
	public int			rental_id = -1;
	public int[]		popularity = new int[(int)FP_Country.Num];
	public int[]		stylePoint = new int[(int)FP_MatchStyle.Num];
	public int[]		parts_hp = new int[(int)FP_BodyParts.Num];
	public FP_WrestlerState	state = FP_WrestlerState.OK;
	public FP_Country	trainig_country = FP_Country.Num;
	public bool			isMatchEntry;
	public bool			isFoundFreeWrestler;
	public int			salary;
	public int			salaryChangeCount;
	public int			salaryStress;
	public int			revivalMonthCount;
	/// <summary>Body parts carrying an old injury that may flare up again (not saved).</summary>
	public bool[]		flg_parts_bom = new bool[(int)FP_BodyParts.Num];

	// 基本給（レスラーランク別）
	static int[] salaryTbl_Rank = new int[] { 50000, 100000, 200000, 400000, 800000 };
	// カリスマ加算（カリスマランク別）
	static int[] salaryTbl_Charisma = new int[] { 0, 20000, 50000, 100000, 200000 };
	// 引退年齢（レスラーランク別）
	static int[] retireAgeTbl = new int[] { 38, 40, 42, 44, 46 };

	public FP_WrestlerData()
	{
		for (int i = 0; i < parts_hp.Length; i++)
		{
			parts_hp[i] = ParamMax;
		}
	}

	/// <summary>
	/// A new promotion-mode record for a wrestler, from his parameters: full health, the starting
	/// popularity of his home market, his style points, his birth year and career length, and the
	/// salary his parameters ask for.
	/// </summary>
	public static FP_WrestlerData CreateFPWrestlerData(WrestlerID wid)
	{
		FP_WrestlerData wd = new FP_WrestlerData();
		wd.wrestlerID = wid;

		WrestlerParam wp = DataBase.GetWrestlerParam(wid);
		int year = 1;
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		if (pd != null)
		{
			year = pd.date.year;
		}
		if (wp != null)
		{
			int[] pop = PopularityData.Get_InitPopularity(wp);
			for (int i = 0; i < wd.popularity.Length && i < pop.Length; i++)
			{
				wd.popularity[i] = Mathf.Clamp(pop[i], 0, ParamMax);
			}
			int[] style = StyleData.Get_WrestlerStylePoint(wid);
			for (int i = 0; i < wd.stylePoint.Length && i < style.Length; i++)
			{
				wd.stylePoint[i] = style[i];
			}
			// 1899 is kept as the "unknown" birth year; other birth years move with the game year.
			wd.birthYear = wp.birthYear;
			if (wp.birthYear != 1899)
			{
				wd.birthYear = wp.birthYear + (year - 1);
			}
			wd.wrestlerLife = Get_WrestlerLife(wp, wd.birthYear, year);
		}
		wd.trust = ParamMax / 2;
		wd.salary = wd.Get_SalaryFromParam();
		return wd;
	}

	/// <summary>
	/// Months of career left: up to the retirement age of the wrestler's rank, at least a year.
	/// An unknown birth year (1899) counts as thirty.
	/// </summary>
	public static int Get_WrestlerLife(WrestlerParam wp, int birth_year, int year)
	{
		int age = 30;
		if (birth_year != 1899)
		{
			age = (FirstCalendarYear + year - 1) - birth_year;
		}
		int rank = Mathf.Clamp((int)wp.wrestlerRank, 0, retireAgeTbl.Length - 1);
		int life = (retireAgeTbl[rank] - age) * 12;
		if (life < 12)
		{
			life = 12;
		}
		return life;
	}

	//==================================================================
	// 信頼度
	//==================================================================
	public void SetTrust(int val)
	{
		trust = Mathf.Clamp(val, 0, ParamMax);
	}

	/// <summary>
	/// Changes trust within 0..100. A retired or missing wrestler's trust only moves when forced.
	/// </summary>
	public void AddTrust(int val, bool force = false)
	{
		if (!force && (state == FP_WrestlerState.Retired || state == FP_WrestlerState.Missing))
		{
			return;
		}
		SetTrust(trust + val);
	}

	/// <summary>
	/// Card position counted from the main event (0). A popular wrestler put far down the card is
	/// offended; the main event pleases anyone.
	/// </summary>
	public void Match_Order_Trust(FP_Country country, int order)
	{
		if (order <= 0)
		{
			AddTrust(2);
			return;
		}
		Rank rank = FP_ProgressData.Get_Rank(popularity[(int)country]);
		// ランクが高いほど前座を嫌がる（S:1番目以降、A:2番目以降、B:3番目以降）
		int allowed = (int)Rank.S - (int)rank + 1;
		if (rank >= Rank.B && order >= allowed)
		{
			AddTrust(-2);
		}
	}

	/// <summary>
	/// A wrestler left out of every show this month loses a little trust.
	/// </summary>
	public void Update_NotEntry_WrestlerData()
	{
		if (state != FP_WrestlerState.OK)
		{
			return;
		}
		AddTrust(-1);
	}

	//==================================================================
	// 体調
	//==================================================================
	/// <summary>
	/// Monthly recovery of stamina, spirit and body parts; the promotion's gym equipment adds to
	/// it. Values stay within 0..100.
	/// </summary>
	public void Auto_Heal()
	{
		int org_id = -1;
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		if (pd != null)
		{
			org_id = pd.GetWrestlerOrgID(wrestlerID);
		}
		int body = 20 + FacilityData.Get_PhysicalRecovery(org_id);
		int parts = 10 + FacilityData.Get_InjuryRecovery(org_id);

		hp = Mathf.Clamp(hp + body, 0, ParamMax);
		ep = Mathf.Clamp(ep + body, 0, ParamMax);
		for (int i = 0; i < parts_hp.Length; i++)
		{
			parts_hp[i] = Mathf.Clamp(parts_hp[i] + parts, 0, ParamMax);
		}
	}

	/// <summary>
	/// Keeps the condition values within their ranges after a match changed them.
	/// </summary>
	public void Check_WrestlerCondition()
	{
		trust = Mathf.Clamp(trust, 0, ParamMax);
		hp = Mathf.Clamp(hp, 0, ParamMax);
		ep = Mathf.Clamp(ep, 0, ParamMax);
		for (int i = 0; i < parts_hp.Length; i++)
		{
			parts_hp[i] = Mathf.Clamp(parts_hp[i], 0, ParamMax);
		}
	}

	/// <summary>
	/// Condition from stamina and spirit: below 40 on average is bad, 70 and above good.
	/// </summary>
	public Condition GetCondition()
	{
		int ave = (hp + ep) / 2;
		if (ave < 40)
		{
			return Condition.Bad;
		}
		if (ave < 70)
		{
			return Condition.Normal;
		}
		return Condition.Good;
	}

	public void WrestlerLifeDecrease()
	{
		if (wrestlerLife > 0)
		{
			wrestlerLife--;
		}
	}

	/// <summary>
	/// A retired wrestler comes back as a free agent in full health with a short career ahead.
	/// </summary>
	public void Revival()
	{
		state = FP_WrestlerState.OK;
		isFoundFreeWrestler = true;
		comebackCnt_Month = 0;
		period = 0;
		revivalMonthCount = 0;
		hp = ParamMax;
		ep = ParamMax;
		for (int i = 0; i < parts_hp.Length; i++)
		{
			parts_hp[i] = ParamMax;
			flg_parts_bom[i] = false;
		}
		wrestlerLife = 12 + UnityEngine.Random.Range(0, 25);
	}

	//==================================================================
	// 人気
	//==================================================================
	/// <summary>
	/// Changes popularity in one country within 0..100. A gain is raised by the broadcaster of
	/// the wrestler's promotion (BroadcasterData, wrestler rate) unless broadcast is false.
	/// </summary>
	public void Add_Popularity(FP_Country country, int val, bool broadcast = true)
	{
		if (country < FP_Country.USA || country >= FP_Country.Num)
		{
			return;
		}
		if (broadcast && val > 0)
		{
			FP_ProgressData pd = FP_ProgressData.GetCurrent();
			int org_id = (pd != null) ? pd.GetWrestlerOrgID(wrestlerID) : -1;
			if (org_id >= 0)
			{
				FP_OrgData org = pd.orgList[org_id];
				float rate = BroadcasterData.Get_AddPopularityPercent(org.country, org.broadcaster, country, false);
				val = Mathf.RoundToInt(val * (1f + rate));
			}
		}
		popularity[(int)country] = Mathf.Clamp(popularity[(int)country] + val, 0, ParamMax);
	}

	/// <summary>
	/// Popularity from how good the match was: an evaluation of 50 is neutral, each 25 above or
	/// below moves popularity by one.
	/// </summary>
	public void Add_MatchPopularity(int evaluation, FP_Country country)
	{
		int val = (evaluation - 50) / 25;
		if (val != 0)
		{
			Add_Popularity(country, val, false);
		}
	}

	public int GetAveragePopularity()
	{
		int sum = 0;
		for (int i = 0; i < popularity.Length; i++)
		{
			sum += popularity[i];
		}
		return sum / popularity.Length;
	}

	public Rank GetAveragePopularityRank()
	{
		return FP_ProgressData.Get_Rank(GetAveragePopularity());
	}

	public Rank GetBestPopularityRank()
	{
		int best = 0;
		for (int i = 0; i < popularity.Length; i++)
		{
			if (popularity[i] > best)
			{
				best = popularity[i];
			}
		}
		return FP_ProgressData.Get_Rank(best);
	}

	//==================================================================
	// スタイル
	//==================================================================
	public void Add_OrgStyle(FP_MatchStyle style, int val)
	{
		if (style < FP_MatchStyle.Strong || style >= FP_MatchStyle.Num)
		{
			return;
		}
		stylePoint[(int)style] = Mathf.Clamp(stylePoint[(int)style] + val, 0, StylePointMax);
	}

	/// <summary>
	/// The style at the given place when the styles are ordered by points, highest first (0 is the
	/// favourite); equal points keep the style order.
	/// </summary>
	public FP_MatchStyle GetStyleByRank(int rank = 0)
	{
		List<FP_MatchStyle> list = GetStyleOrder();
		rank = Mathf.Clamp(rank, 0, list.Count - 1);
		return list[rank];
	}

	/// <summary>
	/// Place of the style in the wrestler's order of styles, 0 for the favourite.
	/// </summary>
	public int GetStyleRank(FP_MatchStyle style)
	{
		return GetStyleOrder().IndexOf(style);
	}

	private List<FP_MatchStyle> GetStyleOrder()
	{
		List<FP_MatchStyle> list = new List<FP_MatchStyle>();
		for (FP_MatchStyle s = FP_MatchStyle.Strong; s < FP_MatchStyle.Num; s++)
		{
			list.Add(s);
		}
		// 安定ソート（同点はスタイル順）
		list.Sort((a, b) =>
		{
			int d = stylePoint[(int)b] - stylePoint[(int)a];
			return d != 0 ? d : (int)a - (int)b;
		});
		return list;
	}

	//==================================================================
	// 評価
	//==================================================================
	/// <summary>
	/// Market value of the wrestler: the salary his parameters and popularity ask for.
	/// </summary>
	public int Get_Mp()
	{
		return Get_SalaryFromParam();
	}

	public int Get_EditPoint()
	{
		WrestlerParam wp = DataBase.GetWrestlerParam(wrestlerID);
		if (wp == null)
		{
			return 0;
		}
		return EditPointTbl.CalcEditPointSum(wp);
	}

	//==================================================================
	// 給料
	//==================================================================
	/// <summary>
	/// Monthly salary; a wrestler without one set is paid what his parameters ask for.
	/// </summary>
	public int Get_Saraly()
	{
		if (salary <= 0)
		{
			return Get_SalaryFromParam();
		}
		return salary;
	}

	/// <summary>
	/// Salary the wrestler's rank and charisma ask for, raised by his average popularity (up to
	/// double at 100), rounded down to hundreds.
	/// </summary>
	public int Get_SalaryFromParam()
	{
		WrestlerParam wp = DataBase.GetWrestlerParam(wrestlerID);
		if (wp == null)
		{
			return salaryTbl_Rank[0];
		}
		int rank = Mathf.Clamp((int)wp.wrestlerRank, 0, salaryTbl_Rank.Length - 1);
		int charisma = Mathf.Clamp((int)wp.charismaRank, 0, salaryTbl_Charisma.Length - 1);
		long val = salaryTbl_Rank[rank] + salaryTbl_Charisma[charisma];
		val = val * (100 + GetAveragePopularity()) / 100;
		return (int)(val / 100 * 100);
	}

	/// <summary>
	/// Monthly stress of an underpaid wrestler: twice the percentage he is short of what he asks
	/// for; none when paid enough.
	/// </summary>
	public int Get_SalaryStressAdd()
	{
		int param = Get_SalaryFromParam();
		int now = Get_Saraly();
		if (param <= 0 || now >= param)
		{
			return 0;
		}
		return (int)((long)(param - now) * 200 / param);
	}

	public void Set_SalaryStress(int val)
	{
		salaryStress = Mathf.Clamp(val, 0, SalaryStressMax);
	}

	public void Add_SalaryStress(int val)
	{
		Set_SalaryStress(salaryStress + val);
	}

	/// <summary>
	/// The salary can be renegotiated once a month (the count is cleared at the start of each).
	/// </summary>
	public bool IsSalaryChangable()
	{
		return salaryChangeCount == 0;
	}

	public void Set_SalaryChange(int new_salary)
	{
		salary = new_salary;
		salaryChangeCount++;
	}

	/// <summary>
	/// An unsigned wrestler's asking salary falls by 5% a month, down to half of what his
	/// parameters ask for.
	/// </summary>
	public void SalaryFreeDecrease()
	{
		int floor = Get_SalaryFromParam() / 2;
		int now = Get_Saraly() * 95 / 100 / 100 * 100;
		salary = now < floor ? floor : now;
	}
}
