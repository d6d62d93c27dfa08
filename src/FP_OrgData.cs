using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A promotion in promotion mode. The fields are saved in the order of
/// FP_ProgressData_Save.Save_Org. Popularity runs from 0 to 100 per country, mp is the money.
/// </summary>
public class FP_OrgData
{
	public string[]		name = new string[2];
	public FP_Country	country = FP_Country.USA;
	public long			mp;
	public RingID		ring_id = RingID.SWA;
	public RefereeID	defaultRefereeID = RefereeID.MrJudgement;
	public int[]		styleRatio = new int[(int)FP_MatchStyle.Num];
	public FP_MatchStyle	style = FP_MatchStyle.Strong;
	public int			orgScale;
	public int			brokerContractTerm;
	public bool[]		facility = new bool[9];
	public bool[]		goods = new bool[(int)Goods.Num];
	public Broadcaster	broadcaster = Broadcaster.None;
	public int[]		popularity = new int[(int)FP_Country.Num];
	public int			rankingPoint_Equipment;
	public bool			flg_bankruptcy;
	public int[]		lastRanking = new int[6];
	public List<FP_GroupData>	group = new List<FP_GroupData>();
	public List<FP_FacilityData>	facilityData = new List<FP_FacilityData>();
	public TagType		tournamentTagType_NextMonth = TagType.Single;
	public long[]		mp_history = new long[FP_CmnConst.MaxHistoryNum];
	public int[,]		pointHistory = new int[6, FP_CmnConst.MaxHistoryNum];

	// 以下はセーブされない
	/// <summary>Months in a row the promotion has been in debt.</summary>
	public int			deficitMonth;
	/// <summary>Preset promotion this one was made from at the start of a new game.</summary>
	public int			m_OrgID = -1;
	/// <summary>Wrestlers chosen for the promotion at a new game, by FP_GroupData.AssignmentPosition.</summary>
	public Dictionary<WrestlerID, int>	m_wrestler_assign = new Dictionary<WrestlerID, int>();

	public const long PopularityMax = 100;

	/// <summary>
	/// For each main style, the styles ordered by how well they go with it (the style affinity of
	/// TrustData): index 0 is the style itself, 1 and 2 its closest sub styles.
	/// </summary>
	static FP_MatchStyle[][] subStyleTbl = new FP_MatchStyle[][]
	{
		new FP_MatchStyle[] { FP_MatchStyle.Strong, FP_MatchStyle.KingsRoad, FP_MatchStyle.Stoic, FP_MatchStyle.Showman, FP_MatchStyle.Lucha, FP_MatchStyle.Free, FP_MatchStyle.Hardcore },
		new FP_MatchStyle[] { FP_MatchStyle.KingsRoad, FP_MatchStyle.Strong, FP_MatchStyle.Showman, FP_MatchStyle.Lucha, FP_MatchStyle.Stoic, FP_MatchStyle.Hardcore, FP_MatchStyle.Free },
		new FP_MatchStyle[] { FP_MatchStyle.Showman, FP_MatchStyle.Hardcore, FP_MatchStyle.Strong, FP_MatchStyle.KingsRoad, FP_MatchStyle.Lucha, FP_MatchStyle.Free, FP_MatchStyle.Stoic },
		new FP_MatchStyle[] { FP_MatchStyle.Stoic, FP_MatchStyle.Strong, FP_MatchStyle.Free, FP_MatchStyle.Lucha, FP_MatchStyle.KingsRoad, FP_MatchStyle.Showman, FP_MatchStyle.Hardcore },
		new FP_MatchStyle[] { FP_MatchStyle.Lucha, FP_MatchStyle.Showman, FP_MatchStyle.Hardcore, FP_MatchStyle.Strong, FP_MatchStyle.KingsRoad, FP_MatchStyle.Stoic, FP_MatchStyle.Free },
		new FP_MatchStyle[] { FP_MatchStyle.Hardcore, FP_MatchStyle.Showman, FP_MatchStyle.Strong, FP_MatchStyle.Lucha, FP_MatchStyle.KingsRoad, FP_MatchStyle.Stoic, FP_MatchStyle.Free },
		new FP_MatchStyle[] { FP_MatchStyle.Free, FP_MatchStyle.Stoic, FP_MatchStyle.Strong, FP_MatchStyle.KingsRoad, FP_MatchStyle.Showman, FP_MatchStyle.Lucha, FP_MatchStyle.Hardcore },
	};

	// 団体レベルの資金の境目（CPUのチケット・宣伝の選び方に使う９段階）
	static long[] orgLevelMpTbl = new long[] { 1000000, 5000000, 10000000, 30000000, 50000000, 100000000, 300000000, 500000000 };

	public static FP_MatchStyle GetSubStyleByRank(FP_MatchStyle main_style, int rank)
	{
		FP_MatchStyle[] order = subStyleTbl[(int)main_style];
		rank = Mathf.Clamp(rank, 0, order.Length - 1);
		return order[rank];
	}

	private int GetMyIndex(FP_ProgressData pd)
	{
		if (pd == null || pd.orgList == null)
		{
			return -1;
		}
		return pd.orgList.IndexOf(this);
	}

	//==================================================================
	// 資金
	//==================================================================
	public void AddMP(long val)
	{
		mp += val;
	}

	/// <summary>
	/// Level 0 to 8 of the promotion by its funds.
	/// </summary>
	public int GetOrgLevelFromMP()
	{
		int level = 0;
		while (level < orgLevelMpTbl.Length && mp >= orgLevelMpTbl[level])
		{
			level++;
		}
		return level;
	}

	/// <summary>
	/// Sum of the monthly salaries of every wrestler in the promotion's groups.
	/// </summary>
	/// <summary>
	/// The data of every wrestler in the promotion's groups (those with no data are skipped).
	/// </summary>
	IEnumerable<FP_WrestlerData> WrestlerData(FP_ProgressData pd)
	{
		foreach (FP_GroupData g in group)
		{
			foreach (WrestlerID wid in g.wrestler)
			{
				FP_WrestlerData wd = pd.GetFPWrestlerData(wid);
				if (wd != null)
				{
					yield return wd;
				}
			}
		}
	}

	public int Get_WrestlerAllSalary(FP_ProgressData pd = null)
	{
		if (pd == null)
		{
			pd = FP_ProgressData.GetCurrent();
		}
		long sum = 0;
		foreach (FP_WrestlerData wd in WrestlerData(pd))
		{
			sum += wd.Get_Saraly();
		}
		return (int)sum;
	}

	/// <summary>
	/// Fixed monthly cost: the salaries and the gym upkeep.
	/// </summary>
	public int Get_Cost(FP_ProgressData pd = null)
	{
		if (pd == null)
		{
			pd = FP_ProgressData.GetCurrent();
		}
		return Get_WrestlerAllSalary(pd) + FP_FacilityData.GetDojoMaintenanceCost(this);
	}

	//==================================================================
	// 人気
	//==================================================================
	/// <summary>
	/// Changes the promotion's popularity in a country within 0..100. A gain is raised by the
	/// promotion's broadcaster (BroadcasterData) unless broadcast is false.
	/// </summary>
	public void AddOrgPopularity(FP_Country cty, int val, bool broadcast = true)
	{
		if (cty < FP_Country.USA || cty >= FP_Country.Num)
		{
			return;
		}
		if (broadcast && val > 0)
		{
			float rate = BroadcasterData.Get_AddPopularityPercent(country, broadcaster, cty, true);
			val = Mathf.RoundToInt(val * (1f + rate));
		}
		popularity[(int)cty] = Mathf.Clamp(popularity[(int)cty] + val, 0, (int)PopularityMax);
	}

	/// <summary>
	/// Popularity from last month's show in its venue's country: each 10 points of average match
	/// evaluation above or below 50 moves it by one, and a nearly full house adds one more.
	/// </summary>
	public void Match_Add_Popolarity(MatchBookingData data)
	{
		if (data == null || data.matchList.Count == 0)
		{
			return;
		}
		int sum = 0;
		int matchCount = 0;
		foreach (FP_MatchData md in data.matchList)
		{
			if (md.matchResult == FP_MatchResult.Unknown || md.matchResult == FP_MatchResult.NoMatch)
			{
				continue;
			}
			sum += md.matchEvaluation;
			matchCount++;
		}
		if (matchCount == 0)
		{
			return;
		}
		int add = (sum / matchCount - 50) / 10;
		FP_VenueParam vp = FP_VenueDataMan.GetVenueParam(data.venue, data.venueScale);
		if (data.attendance * 10 >= vp.capacity * 9)
		{
			add++;
		}
		if (add != 0)
		{
			AddOrgPopularity(FP_VenueDataMan.GetCountry(data.venue), add);
		}
	}

	public int GetAveragePopularity_Org()
	{
		int sum = 0;
		for (int i = 0; i < popularity.Length; i++)
		{
			sum += popularity[i];
		}
		return sum / popularity.Length;
	}

	public Rank GetAveragePopularityRank_Org()
	{
		return FP_ProgressData.Get_Rank(GetAveragePopularity_Org());
	}

	/// <summary>
	/// Rank of the average popularity of all the promotion's wrestlers.
	/// </summary>
	public Rank GetAveragePopularityRank_AllWrestlers()
	{
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		int sum = 0;
		int wrestlerCount = 0;
		foreach (FP_WrestlerData wd in WrestlerData(pd))
		{
			sum += wd.GetAveragePopularity();
			wrestlerCount++;
		}
		if (wrestlerCount == 0)
		{
			return Rank.D;
		}
		return FP_ProgressData.Get_Rank(sum / wrestlerCount);
	}

	/// <summary>
	/// The country where the promotion is the given place in popularity (0 is the most popular);
	/// equal popularity keeps the country order.
	/// </summary>
	public FP_Country Get_PopularityRankCountry(int rank)
	{
		List<FP_Country> list = new List<FP_Country>();
		for (FP_Country c = FP_Country.USA; c < FP_Country.Num; c++)
		{
			list.Add(c);
		}
		list.Sort((a, b) =>
		{
			int d = popularity[(int)b] - popularity[(int)a];
			return d != 0 ? d : (int)a - (int)b;
		});
		rank = Mathf.Clamp(rank, 0, list.Count - 1);
		return list[rank];
	}

	//==================================================================
	// スタイル
	//==================================================================
	public FP_MatchStyle GetMainStyle()
	{
		return style;
	}

	public void Add_OrgStyle(FP_MatchStyle s, int val)
	{
		if (s < FP_MatchStyle.Strong || s >= FP_MatchStyle.Num)
		{
			return;
		}
		styleRatio[(int)s] += val;
		if (styleRatio[(int)s] < 0)
		{
			styleRatio[(int)s] = 0;
		}
	}

	private List<FP_MatchStyle> GetStyleOrder()
	{
		List<FP_MatchStyle> list = new List<FP_MatchStyle>();
		for (FP_MatchStyle s = FP_MatchStyle.Strong; s < FP_MatchStyle.Num; s++)
		{
			list.Add(s);
		}
		list.Sort((a, b) =>
		{
			int d = styleRatio[(int)b] - styleRatio[(int)a];
			return d != 0 ? d : (int)a - (int)b;
		});
		return list;
	}

	/// <summary>
	/// The style at the given place of the promotion's style ratio, highest first.
	/// </summary>
	public FP_MatchStyle GetStyleByRank(int rank)
	{
		List<FP_MatchStyle> list = GetStyleOrder();
		rank = Mathf.Clamp(rank, 0, list.Count - 1);
		return list[rank];
	}

	/// <summary>
	/// Place of the style in the promotion's style ratio, 0 for the highest.
	/// </summary>
	public int GetStyleRank(FP_MatchStyle s)
	{
		return GetStyleOrder().IndexOf(s);
	}

	/// <summary>
	/// Percentage of the promotion's wrestlers whose favourite style is each style.
	/// </summary>
	public int[] GetWrestlerStyleRatio()
	{
		int[] ratio = new int[(int)FP_MatchStyle.Num];
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		int wrestlerCount = 0;
		foreach (FP_WrestlerData wd in WrestlerData(pd))
		{
			ratio[(int)wd.GetStyleByRank(0)]++;
			wrestlerCount++;
		}
		if (wrestlerCount > 0)
		{
			for (int i = 0; i < ratio.Length; i++)
			{
				ratio[i] = ratio[i] * 100 / wrestlerCount;
			}
		}
		return ratio;
	}

	//==================================================================
	// レスラー
	//==================================================================
	public int GetWrestlerNum()
	{
		int wrestlerCount = 0;
		foreach (FP_GroupData g in group)
		{
			wrestlerCount += g.wrestler.Count;
		}
		return wrestlerCount;
	}

	public int GetOrgWrestlerNum()
	{
		return GetWrestlerNum();
	}

	public bool IsExistWrestler(WrestlerID wid)
	{
		foreach (FP_GroupData g in group)
		{
			if (g.wrestler.IndexOf(wid) >= 0)
			{
				return true;
			}
		}
		return false;
	}

	public void DeleteWrestler(WrestlerID wid)
	{
		foreach (FP_GroupData g in group)
		{
			g.wrestler.Remove(wid);
		}
		m_wrestler_assign.Remove(wid);
	}

	/// <summary>
	/// The promotion's wrestlers in the given state (and weight class, unless Any).
	/// </summary>
	public List<WrestlerID> GetWrestlerList(FP_WrestlerState state, WeightClassEnum weight_class = WeightClassEnum.Any)
	{
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		List<WrestlerID> list = new List<WrestlerID>();
		foreach (FP_GroupData g in group)
		{
			foreach (WrestlerID wid in g.wrestler)
			{
				FP_WrestlerData wd = pd.GetFPWrestlerData(wid);
				if (wd == null || wd.state != state)
				{
					continue;
				}
				if (weight_class != WeightClassEnum.Any)
				{
					WrestlerParam wp = DataBase.GetWrestlerParam(wid);
					if (wp == null || wp.weightClass != weight_class)
					{
						continue;
					}
				}
				list.Add(wid);
			}
		}
		return list;
	}

	public int GetWrestlerNumByState(FP_WrestlerState state)
	{
		return GetWrestlerList(state).Count;
	}

	/// <summary>
	/// Number of wrestlers whose popularity in the country is the given rank or above.
	/// </summary>
	public int GetCountryRankWrestlerNum(Rank rank, FP_Country cty)
	{
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		int wrestlerCount = 0;
		foreach (FP_GroupData g in group)
		{
			foreach (WrestlerID wid in g.wrestler)
			{
				FP_WrestlerData wd = pd.GetFPWrestlerData(wid);
				if (wd != null && FP_ProgressData.Get_Rank(wd.popularity[(int)cty]) >= rank)
				{
					wrestlerCount++;
				}
			}
		}
		return wrestlerCount;
	}

	/// <summary>
	/// One of the promotion's wrestlers at random, Invalid when it has none.
	/// </summary>
	public WrestlerID GetWrestlerAtRandom()
	{
		List<WrestlerID> list = new List<WrestlerID>();
		foreach (FP_GroupData g in group)
		{
			list.AddRange(g.wrestler);
		}
		if (list.Count == 0)
		{
			return WrestlerID.Invalid;
		}
		return list[UnityEngine.Random.Range(0, list.Count)];
	}

	public bool IsExistWrestler_TrustIsLessOrEqual(int trust)
	{
		return GetWrestlerList_TrustIsLessOrEqual(trust).Count > 0;
	}

	/// <summary>
	/// A wrestler who may cause an incident: one at random among the fit ones whose trust is 30
	/// or less; Invalid when there is none.
	/// </summary>
	public WrestlerID GetWrestler_Accident()
	{
		List<WrestlerID> list = GetWrestlerList_TrustIsLessOrEqual(30);
		if (list.Count == 0)
		{
			return WrestlerID.Invalid;
		}
		return list[UnityEngine.Random.Range(0, list.Count)];
	}

	private List<WrestlerID> GetWrestlerList_TrustIsLessOrEqual(int trust)
	{
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		List<WrestlerID> list = new List<WrestlerID>();
		foreach (WrestlerID wid in GetWrestlerList(FP_WrestlerState.OK))
		{
			FP_WrestlerData wd = pd.GetFPWrestlerData(wid);
			if (wd.trust <= trust)
			{
				list.Add(wid);
			}
		}
		return list;
	}

	//==================================================================
	// グループ
	//==================================================================
	/// <summary>
	/// Name of a group (name_type indexes FP_GroupData.name); empty for a group that is not there.
	/// </summary>
	public string Get_GroupName(int group_id, int name_type)
	{
		if (group_id < 0 || group_id >= group.Count)
		{
			return string.Empty;
		}
		return group[group_id].name[name_type];
	}

	//==================================================================
	// ベルト
	//==================================================================
	/// <summary>
	/// Vacates the promotion's own belts held by someone who can no longer defend them: a holder
	/// who retired, went missing or is no longer with any promotion.
	/// </summary>
	public void Check_Belt()
	{
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		int org_id = GetMyIndex(pd);
		if (org_id < 0)
		{
			return;
		}
		foreach (FP_BeltData belt in pd.org_belt)
		{
			if (belt.originalOrgID != org_id)
			{
				continue;
			}
			foreach (WrestlerID wid in belt.data.wrestlerID)
			{
				if (wid == WrestlerID.Invalid)
				{
					continue;
				}
				FP_WrestlerData wd = pd.GetFPWrestlerData(wid);
				if (wd == null || wd.state == FP_WrestlerState.Retired || wd.state == FP_WrestlerState.Missing || pd.GetWrestlerOrgID(wid) < 0)
				{
					belt.data.ReturnBelt();
					break;
				}
			}
		}
	}
}
