using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A facility a promotion has built: its type (FP_Facility), level (from 1) and durability
/// (0..cDurableMax). Saved as those three values (FP_ProgressData_Save.Save_OrgFacility).
/// The gym (dojo) sets how many wrestlers the promotion may sign and costs upkeep every month;
/// every other facility needs a gym of at least its level.
/// </summary>
public class FP_FacilityData
{
	/// <summary>
	/// Column order of FP_StringData.FP_FacilityName; MAX counts them.
	/// </summary>
	public enum FP_Facility
	{
		dojo,
		Sandbag,
		MedicineBall,
		Dummy,
		GroundworkRoom,
		UkemiRoom,
		BalanceBall,
		RingDoctorRoom,
		MedicalRoom,
		RefreshRoom,
		CastingTruck,
		MAX
	}

	/// <summary>
	/// Column order of FP_StringData.FP_Facility_stateStr.
	/// </summary>
	public enum FP_Facility_State
	{
		good,
		normal,
		aging,
		breaking
	}

	public const int cDurableMax = 100;
	/// <summary>Wrestlers a promotion may sign without a gym.</summary>
	public const int cBaseWrestlerNum = 20;

	public int facilityType;
	public int lv;
	public int durableVal = cDurableMax;

	// Arrays are per level: effects and repair at [lv - 1], expansion to the next level at [lv]
	// (so [0] is the price of building it).
	//	physical, invalidInjury, injuryRecovery, reliability, scout, wrestlerNum, expansion, repair, rankPoint
	static FP_FacilityParam[] paramTbl = new FP_FacilityParam[]
	{
		// 道場
		new FP_FacilityParam(new int[] { 0, 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0, 0 },
			new int[] { 25, 30, 40, 50, 60 }, new int[] { 5000000, 10000000, 20000000, 40000000, 80000000 }, new int[] { 500000, 1000000, 2000000, 4000000, 8000000 }, new int[] { 10, 20, 30, 40, 50 }),
		// サンドバッグ
		new FP_FacilityParam(new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 },
			new int[] { 0, 0, 0 }, new int[] { 1000000, 2000000, 4000000 }, new int[] { 100000, 200000, 400000 }, new int[] { 5, 10, 15 }),
		// メディスンボール
		new FP_FacilityParam(new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 },
			new int[] { 0, 0, 0 }, new int[] { 1000000, 2000000, 4000000 }, new int[] { 100000, 200000, 400000 }, new int[] { 5, 10, 15 }),
		// 超重量ダミー人形
		new FP_FacilityParam(new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 },
			new int[] { 0, 0, 0 }, new int[] { 2000000, 4000000, 8000000 }, new int[] { 200000, 400000, 800000 }, new int[] { 5, 10, 15 }),
		// 寝技練習場
		new FP_FacilityParam(new int[] { 0, 0, 0 }, new int[] { 3, 6, 10 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 },
			new int[] { 0, 0, 0 }, new int[] { 2000000, 4000000, 8000000 }, new int[] { 200000, 400000, 800000 }, new int[] { 5, 10, 15 }),
		// 受け身練習場
		new FP_FacilityParam(new int[] { 0, 0, 0 }, new int[] { 5, 10, 15 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 },
			new int[] { 0, 0, 0 }, new int[] { 2000000, 4000000, 8000000 }, new int[] { 200000, 400000, 800000 }, new int[] { 5, 10, 15 }),
		// バランスボール
		new FP_FacilityParam(new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 },
			new int[] { 0, 0, 0 }, new int[] { 1000000, 2000000, 4000000 }, new int[] { 100000, 200000, 400000 }, new int[] { 5, 10, 15 }),
		// リングドクタールーム
		new FP_FacilityParam(new int[] { 5, 10, 15 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 },
			new int[] { 0, 0, 0 }, new int[] { 3000000, 6000000, 12000000 }, new int[] { 300000, 600000, 1200000 }, new int[] { 5, 10, 15 }),
		// メディカルルーム
		new FP_FacilityParam(new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 5, 10, 15 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 },
			new int[] { 0, 0, 0 }, new int[] { 3000000, 6000000, 12000000 }, new int[] { 300000, 600000, 1200000 }, new int[] { 5, 10, 15 }),
		// リフレッシュルーム
		new FP_FacilityParam(new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 10, 20, 30 }, new int[] { 0, 0, 0 },
			new int[] { 0, 0, 0 }, new int[] { 2000000, 4000000, 8000000 }, new int[] { 200000, 400000, 800000 }, new int[] { 5, 10, 15 }),
		// レクレーションルーム
		new FP_FacilityParam(new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 5, 10, 15 },
			new int[] { 0, 0, 0 }, new int[] { 2000000, 4000000, 8000000 }, new int[] { 200000, 400000, 800000 }, new int[] { 5, 10, 15 }),
	};

	// 道場の拡張に必要な所属レスラー数（拡張後のレベル別）
	static int[] dojoConditionTbl = new int[] { 0, 15, 20, 30, 40 };
	// 道場の月々の維持費（レベル別、0は道場なし）
	static int[] dojoMaintenanceTbl = new int[] { 0, 100000, 200000, 400000, 700000, 1000000 };

	public static FP_FacilityParam GetFacilityParam(FP_Facility facility)
	{
		return paramTbl[(int)facility];
	}

	public static int GetMaxLv(FP_Facility facility)
	{
		return paramTbl[(int)facility].expansionCost.Length;
	}

	public static bool IsMaxLv(FP_Facility facility, int lv)
	{
		return lv >= GetMaxLv(facility);
	}

	static FP_OrgData GetOrg(int org_id)
	{
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		if (pd == null || org_id < 0 || org_id >= pd.orgList.Count)
		{
			return null;
		}
		return pd.orgList[org_id];
	}

	public static FP_FacilityData GetFacilityData(FP_OrgData org, FP_Facility facility)
	{
		if (org == null)
		{
			return null;
		}
		foreach (FP_FacilityData fd in org.facilityData)
		{
			if (fd.facilityType == (int)facility)
			{
				return fd;
			}
		}
		return null;
	}

	/// <summary>
	/// The promotion's facility of that type, null when it has not built one.
	/// </summary>
	public static FP_FacilityData GetFacilityData(int org_id, FP_Facility facility)
	{
		return GetFacilityData(GetOrg(org_id), facility);
	}

	/// <summary>
	/// Level of the facility, 0 when not built.
	/// </summary>
	public static int GetLv(FP_OrgData org, FP_Facility facility)
	{
		FP_FacilityData fd = GetFacilityData(org, facility);
		return fd == null ? 0 : fd.lv;
	}

	/// <summary>
	/// Level whose effect applies: a broken facility has none.
	/// </summary>
	public static int GetEffectiveLv(int org_id, FP_Facility facility)
	{
		FP_FacilityData fd = GetFacilityData(org_id, facility);
		if (fd == null || fd.lv <= 0)
		{
			return 0;
		}
		if (GetFacilityState(fd) == FP_Facility_State.breaking)
		{
			return 0;
		}
		return Mathf.Min(fd.lv, GetMaxLv(facility));
	}

	/// <summary>
	/// Builds the facility at the level, or sets an existing one to it.
	/// </summary>
	public static void SetFacility(int org_id, FP_Facility facility, int lv)
	{
		FP_OrgData org = GetOrg(org_id);
		if (org == null)
		{
			return;
		}
		lv = Mathf.Clamp(lv, 1, GetMaxLv(facility));
		FP_FacilityData fd = GetFacilityData(org, facility);
		if (fd == null)
		{
			fd = new FP_FacilityData();
			fd.facilityType = (int)facility;
			fd.durableVal = cDurableMax;
			org.facilityData.Add(fd);
		}
		fd.lv = lv;
	}

	public static void RepairFacility(int org_id, FP_Facility facility, int val)
	{
		FP_FacilityData fd = GetFacilityData(org_id, facility);
		if (fd == null)
		{
			return;
		}
		fd.durableVal = Mathf.Clamp(fd.durableVal + val, 0, cDurableMax);
	}

	public static FP_Facility_State GetFacilityState(FP_FacilityData fd)
	{
		if (fd.durableVal >= 80)
		{
			return FP_Facility_State.good;
		}
		if (fd.durableVal >= 50)
		{
			return FP_Facility_State.normal;
		}
		if (fd.durableVal >= 20)
		{
			return FP_Facility_State.aging;
		}
		return FP_Facility_State.breaking;
	}

	public static FP_Facility_State GetFacilityState(int org_id, FP_Facility facility)
	{
		FP_FacilityData fd = GetFacilityData(org_id, facility);
		if (fd == null)
		{
			return FP_Facility_State.breaking;
		}
		return GetFacilityState(fd);
	}

	/// <summary>
	/// Monthly wear of a facility (negative): one point, and one more for every ten wrestlers
	/// using it.
	/// </summary>
	public static int GetAgingValue(int wrestler_num)
	{
		return -(1 + wrestler_num / 10);
	}

	/// <summary>
	/// Whether the facility may be raised to level lv: the gym needs enough signed wrestlers,
	/// every other facility a gym of at least that level.
	/// </summary>
	public static bool IsEnableLvUp(int org_id, FP_Facility facility, int lv)
	{
		FP_OrgData org = GetOrg(org_id);
		if (org == null || lv < 1 || lv > GetMaxLv(facility))
		{
			return false;
		}
		if (facility == FP_Facility.dojo)
		{
			return org.GetWrestlerNum() >= dojoConditionTbl[lv - 1];
		}
		return GetLv(org, FP_Facility.dojo) >= lv;
	}

	/// <summary>
	/// Text of what raising the facility from level lv needs; empty at the top level.
	/// </summary>
	public static string GetConditionStr(FP_Facility facility, int lv)
	{
		if (IsMaxLv(facility, lv))
		{
			return string.Empty;
		}
		int lang = (int)SaveData.GetLanguage();
		if (facility == FP_Facility.dojo)
		{
			return string.Format(FP_StringData.FP_FacilityCondition[lang, 0], dojoConditionTbl[lv]);
		}
		return string.Format(FP_StringData.FP_FacilityCondition[lang, 1], lv + 1);
	}

	public static int GetDojoMaintenanceCost(FP_OrgData org)
	{
		int lv = Mathf.Clamp(GetLv(org, FP_Facility.dojo), 0, dojoMaintenanceTbl.Length - 1);
		return dojoMaintenanceTbl[lv];
	}

	public static int GetDojoMaintenanceCost(int org_id)
	{
		return GetDojoMaintenanceCost(GetOrg(org_id));
	}

	/// <summary>
	/// Wrestlers the promotion may sign: what its gym holds, or the base number without one.
	/// </summary>
	public static int GetEnableOrgWrestlerNum(int org_id)
	{
		int lv = GetLv(GetOrg(org_id), FP_Facility.dojo);
		if (lv <= 0)
		{
			return cBaseWrestlerNum;
		}
		return paramTbl[(int)FP_Facility.dojo].wrestlerNum[Mathf.Min(lv, GetMaxLv(FP_Facility.dojo)) - 1];
	}

	/// <summary>
	/// Scouting success bonus (percent): the given bonus plus the player promotion's recreation room.
	/// </summary>
	public static int GetScoutSuccessBonus(int option)
	{
		int lv = GetEffectiveLv(FP_CmnConst.PlayerOrgIdx, FP_Facility.CastingTruck);
		if (lv <= 0)
		{
			return option;
		}
		return option + paramTbl[(int)FP_Facility.CastingTruck].scoutSuccess[lv - 1];
	}
}
