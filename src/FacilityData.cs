using UnityEngine;

/// <summary>
/// Effects of a promotion's facilities (FP_FacilityData) on its wrestlers: training equipment
/// raises attack and defence, the ring doctor and medical rooms speed up recovery, the lounge
/// softens trust losses, and mat work and ukemi practice prevent injuries. A broken facility has
/// no effect.
/// </summary>
public class FacilityData
{
	// 攻撃力・防御力の上昇率（％、レベルあたり）: 設備順
	static int[] atkUpTbl = new int[] { 0, 2, 0, 1, 1, 0, 1, 0, 0, 0, 0 };
	static int[] defUpTbl = new int[] { 0, 0, 2, 1, 0, 1, 1, 0, 0, 0, 0 };

	/// <summary>
	/// The facility as the amenity dialog lists it: its name, building price, monthly upkeep (a
	/// twentieth of the price) and ranking point.
	/// </summary>
	public static FacilityParam GetFacilityParam(FP_FacilityData.FP_Facility facility)
	{
		FP_FacilityParam p = FP_FacilityData.GetFacilityParam(facility);
		int install = p.expansionCost[0];
		return new FacilityParam(FP_StringData.FP_FacilityName[0, (int)facility], FP_StringData.FP_FacilityName[1, (int)facility],
			install, install / 20, p.rankPoint[0]);
	}

	private static int SumEffect(int org_id, System.Func<FP_FacilityParam, int[]> field)
	{
		int sum = 0;
		for (FP_FacilityData.FP_Facility f = FP_FacilityData.FP_Facility.dojo; f < FP_FacilityData.FP_Facility.MAX; f++)
		{
			int lv = FP_FacilityData.GetEffectiveLv(org_id, f);
			if (lv > 0)
			{
				sum += field(FP_FacilityData.GetFacilityParam(f))[lv - 1];
			}
		}
		return sum;
	}

	/// <summary>Extra monthly stamina and spirit recovery of the promotion's wrestlers.</summary>
	public static int Get_PhysicalRecovery(int org_id)
	{
		return SumEffect(org_id, p => p.physicalRecovery);
	}

	/// <summary>Extra monthly body-part recovery of the promotion's wrestlers.</summary>
	public static int Get_InjuryRecovery(int org_id)
	{
		return SumEffect(org_id, p => p.injuryRecovery);
	}

	/// <summary>
	/// A trust loss of val after the lounge's reduction (percent), rounded up.
	/// </summary>
	public static int RefreshRoom_Effect(int org_id, float val)
	{
		int reduce = Mathf.Clamp(SumEffect(org_id, p => p.reliability), 0, 100);
		return Mathf.CeilToInt(val * (100 - reduce) / 100f);
	}

	/// <summary>
	/// Whether the promotion's injury prevention stops an injury this time (a roll against the
	/// summed prevention percent).
	/// </summary>
	public static bool RingDocter_Effect(int org_id)
	{
		int percent = SumEffect(org_id, p => p.invalidInjury);
		if (percent <= 0)
		{
			return false;
		}
		return FP_ProgressData.CheckProbability(percent);
	}

	/// <summary>
	/// The wrestler's parameters with the training equipment of his promotion applied; a free
	/// agent gets his own parameters.
	/// </summary>
	public static WrestlerParam GetWrestlerParam_AppliedFacilityEffects(WrestlerID wid)
	{
		WrestlerParam src = DataBase.GetWrestlerParam(wid);
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		if (src == null || pd == null)
		{
			return src;
		}
		int org_id = pd.GetWrestlerOrgID(wid);
		if (org_id < 0)
		{
			return src;
		}
		int atk = 0;
		int def = 0;
		for (FP_FacilityData.FP_Facility f = FP_FacilityData.FP_Facility.dojo; f < FP_FacilityData.FP_Facility.MAX; f++)
		{
			int lv = FP_FacilityData.GetEffectiveLv(org_id, f);
			atk += atkUpTbl[(int)f] * lv;
			def += defUpTbl[(int)f] * lv;
		}
		WrestlerParam wp = src.Clone();
		for (int i = 0; i < wp.atkParam.Length; i++)
		{
			wp.atkParam[i] = wp.atkParam[i] * (100 + atk) / 100;
		}
		for (int i = 0; i < wp.defParam.Length; i++)
		{
			wp.defParam[i] = wp.defParam[i] * (100 + def) / 100;
		}
		return wp;
	}

	/// <summary>
	/// Every promotion's equipment ranking point: the sum over its facilities at their levels.
	/// </summary>
	public static void Update_RankingPoint()
	{
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		foreach (FP_OrgData org in pd.orgList)
		{
			int point = 0;
			foreach (FP_FacilityData fd in org.facilityData)
			{
				if (fd.lv <= 0 || fd.facilityType < 0 || fd.facilityType >= (int)FP_FacilityData.FP_Facility.MAX)
				{
					continue;
				}
				int[] tbl = FP_FacilityData.GetFacilityParam((FP_FacilityData.FP_Facility)fd.facilityType).rankPoint;
				point += tbl[Mathf.Min(fd.lv, tbl.Length) - 1];
			}
			org.rankingPoint_Equipment = point;
		}
	}
}
