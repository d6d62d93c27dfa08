/*
 * Monthly rollover and parameter helpers for a wrestling-promotion simulation, all working on the
 * shared progress object returned by FP_ProgressData.GetCurrent (or its current field).
 * Init_BeginningOfMonth drives the rollover: it ages roster and free wrestlers and applies last
 * month's bookings, then clears per-month lists, flags and costs, and at the end calls the
 * retirement, revival and belt-return passes in that order. The other static helpers derive scores
 * from database ranks, adjust trust and friendship after negotiations, build lists of belt indexes
 * into org_belt, and roll loan acceptance. Apart from two lookup tables, the class keeps no state
 * of its own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FP_ParamUtil
{
	/// <summary>
	/// isMatchEntry is read here before being reset to false, so it must still hold last month's
	/// value, as set by CheckWrestlers_MatchEntry, when this runs.
	/// </summary>
	public static void Init_BeginningOfMonth()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		for (int i = 0; i < current.orgList.Count; i++)
		{
			FP_OrgData org = current.orgList[i];
			foreach (FP_GroupData group in org.group)
			{
				foreach (WrestlerID wrestlerID in group.wrestler)
				{
					FP_WrestlerData fpwrestlerData = current.GetFPWrestlerData(wrestlerID);
					if (fpwrestlerData != null)
					{
						if (!fpwrestlerData.isMatchEntry)
						{
							// In the very first month (year 1, month 1), wrestlers without an
							// entry get neither the idle update nor healing.
							if (current.date.year != 1 || current.date.month != 1)
							{
								bool idleUpdate = true;
								// For the organization at index 0, a vacation last month skips the
								// idle update, but Auto_Heal still runs.
								if (i == 0 && current.lastMonthVacation != FP_VacationType.None)
								{
									idleUpdate = false;
								}
								if (idleUpdate)
								{
									fpwrestlerData.Update_NotEntry_WrestlerData();
								}
								fpwrestlerData.Auto_Heal();
							}
						}
						// Entry and salary-change counters are cleared for every wrestler found,
						// whether or not they wrestled, so each month starts fresh.
						fpwrestlerData.isMatchEntry = false;
						fpwrestlerData.salaryChangeCount = 0;
					}
				}
			}
		}
		// There are four free-wrestler pools, matching the four indexes FreeOrgIDToIdx returns.
		// Free wrestlers only heal and get no idle update.
		for (int j = 0; j < 4; j++)
		{
			foreach (WrestlerID wrestlerID2 in current.freeWrestlerList[j])
			{
				FP_WrestlerData fpwrestlerData2 = current.GetFPWrestlerData(wrestlerID2);
				if (fpwrestlerData2 != null)
				{
					if (!fpwrestlerData2.isMatchEntry)
					{
						fpwrestlerData2.Auto_Heal();
					}
					fpwrestlerData2.isMatchEntry = false;
					fpwrestlerData2.salaryChangeCount = 0;
				}
			}
		}
		// Each of last month's bookings adds popularity to its organization, then updates every
		// wrestler in each of its matches and adds one point to the org's style tally per match.
		foreach (MatchBookingData matchBookingData in current.matchBookingData_LastMonth)
		{
			FP_Country country = FP_VenueDataMan.GetCountry(matchBookingData.venue);
			FP_OrgData fporgData = current.orgList[matchBookingData.orgID];
			fporgData.Match_Add_Popolarity(matchBookingData);
			foreach (FP_MatchData fpmatchData in matchBookingData.matchList)
			{
				bool belt_flag = false;
				// Normal cards decide title status per match. Any other kind takes the first
				// match's title_id for every match, so a title tournament counts as a belt match
				// throughout.
				if (matchBookingData.matchKind == FP_MatchKind.Normal)
				{
					if (fpmatchData.title_id >= 0)
					{
						belt_flag = true;
					}
				}
				else if (matchBookingData.matchList[0].title_id >= 0)
				{
					belt_flag = true;
				}
				fpmatchData.Update_WrestlerData(matchBookingData.orgID, country, belt_flag);
				fporgData.Add_OrgStyle(fpmatchData.matchSetting.matchStyle, 1);
			}
		}
		current.lastMonthMP = current.Get_playerOrganization().mp;
		current.wrestlerList_FailedToOfferContract.Clear();
		current.wrestlerList_FailedToInvite.Clear();
		current.wrestlerList_FailedToParticipate.Clear();
		current.wrestlerList_Fired.Clear();
		FacilityData.Update_RankingPoint();
		current.SetFlag(FP_ProgressFlag.DoneMatchInThisMonth, false);
		// During a cross promotion the competition selection and current booking are kept, so they
		// survive into the next month.
		if (!current.IsCrossPromotion())
		{
			current.SetFlag(FP_ProgressFlag.OrgCompetitionSelected, false);
			current.myMatchBookingData.Clear();
		}
		current.SetFlag(FP_ProgressFlag.WrestlerOfferContract, false);
		Org_GlobalParam.crossPromotionOpponent = -1;
		current.SetFlag(FP_ProgressFlag.Flaming, false);
		current.miscIncome = 0;
		// Zeroes every cost slot from InitialInvestment up to, but not including, Num.
		for (CostKind costKind = CostKind.InitialInvestment; costKind < CostKind.Num; costKind++)
		{
			current.costList[(int)costKind] = 0;
		}
		foreach (FP_OrgData fporgData2 in current.orgList)
		{
			// Counts down once a month and clamps at zero: a term of 1 becomes 0, and a term of 0
			// stays 0.
			fporgData2.brokerContractTerm--;
			if (fporgData2.brokerContractTerm < 0)
			{
				fporgData2.brokerContractTerm = 0;
			}
		}
		current.myMatchBookingData.SetDefaultVenue();
		// Retirees are processed first, so their belts are vacated before the revival roll and the
		// belt-return pass run.
		FP_ParamUtil.ProcessRetiredWrestlers();
		FP_ParamUtil.ProcessRetiredWrestlersRevival();
		FP_ParamUtil.ReturnBelts_HardToPromoteTitleMatch();
	}

	public static void ProcessRetiredWrestlers()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		// Retirees are gathered first and handled in a second loop, so the scan does not depend on
		// what RemoveWrestlerForRevival does to wrestlerList.
		List<FP_WrestlerData> retirees = new List<FP_WrestlerData>();
		for (int i = 0; i < current.wrestlerList.Count; i++)
		{
			FP_WrestlerData fp_WrestlerData = current.wrestlerList[i];
			if (fp_WrestlerData.state == FP_WrestlerState.Retired)
			{
				retirees.Add(fp_WrestlerData);
			}
		}
		for (int j = 0; j < retirees.Count; j++)
		{
			FP_WrestlerData fp_WrestlerData2 = retirees[j];
			// Every belt on which the retiree is one of the current champions is vacated.
			for (int k = 0; k < current.org_belt.Count; k++)
			{
				FP_BeltData fp_BeltData = current.org_belt[k];
				if (fp_BeltData.data.IsOneOfCurrentChampion(fp_WrestlerData2.wrestlerID))
				{
					fp_BeltData.data.ReturnBelt();
				}
			}
			current.RemoveWrestlerForRevival(fp_WrestlerData2.wrestlerID);
		}
	}

	public static void ProcessRetiredWrestlersRevival()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		for (int i = 0; i < current.wrestlerList.Count; i++)
		{
			FP_WrestlerData fp_WrestlerData = current.wrestlerList[i];
			if (fp_WrestlerData.state == FP_WrestlerState.Retired)
			{
				// A retired wrestler first waits out revivalMonthCount months. After that, each
				// month is a separate roll.
				if (fp_WrestlerData.revivalMonthCount > 0)
				{
					fp_WrestlerData.revivalMonthCount--;
				}
				else
				{
					int revivalPercent = 5;
					// Range(0, 100) yields 0–99, so the check passes for 5 of 100 values, a 5%
					// chance per month.
					if (UnityEngine.Random.Range(0, 100) < revivalPercent)
					{
						fp_WrestlerData.Revival();
					}
				}
			}
		}
	}

	/// <summary>
	/// Any value other than the four free IDs falls through to index 0.
	/// </summary>
	public static int FreeOrgIDToIdx(FP_AnomalyOrgID free_org)
	{
		int result = 0;
		switch (free_org)
		{
		case FP_AnomalyOrgID.Free_USA:
			result = 0;
			break;
		case FP_AnomalyOrgID.Free_Japan:
			result = 1;
			break;
		case FP_AnomalyOrgID.Free_LatinAmerica:
			result = 2;
			break;
		case FP_AnomalyOrgID.Free_Europe:
			result = 3;
			break;
		}
		return result;
	}

	public static FP_AnomalyOrgID CountryToAnmalyOrgID(FP_Country country)
	{
		// The country's numeric value indexes the four-entry anomaly_org_tbl directly.
		return FP_ParamUtil.anomaly_org_tbl[(int)country];
	}

	public static FP_Country AnmalyOrgIDToCountry(FP_AnomalyOrgID id)
	{
		if (id == FP_AnomalyOrgID.Free_USA)
		{
			return FP_Country.USA;
		}
		if (id == FP_AnomalyOrgID.Free_Japan)
		{
			return FP_Country.Japan;
		}
		if (id == FP_AnomalyOrgID.Free_LatinAmerica)
		{
			return FP_Country.LatinAmerica;
		}
		if (id == FP_AnomalyOrgID.Free_Europe)
		{
			return FP_Country.Europe;
		}
		// Num marks any ID that is not one of the four free organizations.
		return FP_Country.Num;
	}

	public static void Negotiation_Param(int host_org, WrestlerID wid, int percent, bool successed)
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		int wrestlerOrgID = current.GetWrestlerOrgID(wid);
		// An org ID of -1 ends the call with no change. Other negative IDs take the unaffiliated
		// branch below.
		if (wrestlerOrgID == -1)
		{
			return;
		}
		FP_WrestlerData fpwrestlerData = current.GetFPWrestlerData(wid);
		if (fpwrestlerData == null)
		{
			return;
		}
		if (wrestlerOrgID < 0)
		{
			if (successed)
			{
				// Unaffiliated wrestler: success raises trust by percent/5 + 20 (percent 50 gives
				// +30). Failure still adds percent/5 + 5, so +15.
				fpwrestlerData.SetTrust(fpwrestlerData.trust + percent / 5 + 20);
			}
			else
			{
				fpwrestlerData.AddTrust(percent / 5 + 5, true);
			}
		}
		else
		{
			// The popularity rank's value plus one scales the friendship penalty: a rank value of
			// 2 gives a step of 3, so -30 friendship on success and -6 on failure.
			int popularityStep = (int)(fpwrestlerData.GetAveragePopularityRank() + 1);
			if (successed)
			{
				// On success trust is set to 120 minus the current trust plus percent/5. With
				// trust 40 and percent 50 this gives 90.
				fpwrestlerData.SetTrust(120 - fpwrestlerData.trust + percent / 5);
				current.AddOrgFriendship(0, wrestlerOrgID, popularityStep * -10);
			}
			else
			{
				fpwrestlerData.AddTrust(-(percent / 5 + 5), true);
				current.AddOrgFriendship(0, wrestlerOrgID, popularityStep * -2);
			}
		}
	}

	public static Rank GetAverageOrgPopularity(int org_id)
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		// A negative org ID returns D without touching orgList.
		if (org_id < 0)
		{
			return Rank.D;
		}
		return current.orgList[org_id].GetAveragePopularityRank_Org();
	}

	/// <summary>
	/// Scores 0–7 mainly from charismaRank, with wrestlerRank deciding between the two values of
	/// each band. For example, charisma B gives 6 when wrestlerRank &gt;= C and 5 otherwise. The
	/// comparisons use the enum's declared order.
	/// </summary>
	public static int GetCharisma(WrestlerID wid)
	{
		WrestlerParam wrestlerParam = DataBase.GetWrestlerParam(wid);
		if (wrestlerParam == null)
		{
			return 0;
		}
		RankEnum wrestlerRank = wrestlerParam.wrestlerRank;
		RankEnum charismaRank = wrestlerParam.charismaRank;
		switch (charismaRank)
		{
		case RankEnum.S:
		case RankEnum.A:
			return 7;
		case RankEnum.B:
			if (wrestlerRank >= RankEnum.C)
			{
				return 6;
			}
			return 5;
		case RankEnum.C:
			if (wrestlerRank >= RankEnum.B)
			{
				return 4;
			}
			return 3;
		case RankEnum.D:
			if (wrestlerRank >= RankEnum.A)
			{
				return 2;
			}
			return 1;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Mirrors GetCharisma with the two ranks swapped: wrestlerRank picks the band and charismaRank
	/// picks between its two values.
	/// </summary>
	public static int GetSpilit(WrestlerID wid)
	{
		WrestlerParam wrestlerParam = DataBase.GetWrestlerParam(wid);
		if (wrestlerParam == null)
		{
			return 0;
		}
		RankEnum charismaRank = wrestlerParam.charismaRank;
		RankEnum wrestlerRank = wrestlerParam.wrestlerRank;
		switch (wrestlerRank)
		{
		case RankEnum.S:
		case RankEnum.A:
			return 7;
		case RankEnum.B:
			if (charismaRank >= RankEnum.C)
			{
				return 6;
			}
			return 5;
		case RankEnum.C:
			if (charismaRank >= RankEnum.B)
			{
				return 4;
			}
			return 3;
		case RankEnum.D:
			if (charismaRank >= RankEnum.A)
			{
				return 2;
			}
			return 1;
		default:
			return 0;
		}
	}

	public static int GetAmbition(WrestlerID wid)
	{
		WrestlerParam wrestlerParam = DataBase.GetWrestlerParam(wid);
		if (wrestlerParam == null)
		{
			return 0;
		}
		// Adds the charismaRank value plus one to the AmbitionModTbl entry for the wrestler's
		// specialSkill. For example, charisma value 2 and skill index 13 give 3 + 2 = 5.
		return (int)(wrestlerParam.charismaRank + 1) + FP_ParamUtil.AmbitionModTbl[(int)wrestlerParam.specialSkill];
	}

	public static void CheckWrestlers_MatchEntry()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		for (int i = 0; i < current.orgList.Count; i++)
		{
			FP_OrgData org = current.orgList[i];
			foreach (FP_GroupData group in org.group)
			{
				foreach (WrestlerID wrestlerID in group.wrestler)
				{
					FP_WrestlerData fpwrestlerData = current.GetFPWrestlerData(wrestlerID);
					if (fpwrestlerData != null)
					{
						// Only wrestlers of the organization at index 0, or wrestlers rented to
						// it, are refreshed from myMatchBookingData. All other wrestlers keep
						// their flag.
						if (i == 0 || (fpwrestlerData.state == FP_WrestlerState.Renting && fpwrestlerData.rental_id == 0))
						{
							if (current.myMatchBookingData.IsMatchEntry(wrestlerID))
							{
								fpwrestlerData.isMatchEntry = true;
							}
							else
							{
								fpwrestlerData.isMatchEntry = false;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns indexes into org_belt, not belt IDs. TagType.Unknown disables the player-count
	/// filter, and title-match availability is checked for org 0.
	/// </summary>
	public static List<int> MakeAvailableBeltList_FP(FP_MatchKind mkind, MatchType match_type, TagType tag_type = TagType.Unknown)
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		List<int> beltList = new List<int>();
		for (int i = 0; i < current.org_belt.Count; i++)
		{
			FP_BeltData fpbeltData = current.org_belt[i];
			if (tag_type == TagType.Unknown || fpbeltData.data.playerNum == tag_type)
			{
				if (fpbeltData.IsTitleMatchAvalilable(0))
				{
					if (fpbeltData.IsAvailableBelt(mkind, match_type))
					{
						beltList.Add(i);
					}
				}
			}
		}
		return beltList;
	}

	/// <summary>
	/// Returns one status per entry of belt_list, in the same order. Each status is the state of
	/// the first of up to four champions who is not OK, or OK if none qualify.
	/// </summary>
	public static List<FP_WrestlerState> MakeChampionStatusList(List<int> belt_list)
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		List<FP_WrestlerState> statusList = new List<FP_WrestlerState>();
		for (int i = 0; i < belt_list.Count; i++)
		{
			FP_WrestlerState item = FP_WrestlerState.OK;
			FP_BeltData fpbeltData = current.org_belt[belt_list[i]];
			for (int j = 0; j < 4; j++)
			{
				WrestlerID wrestlerID = fpbeltData.data.wrestlerID[j];
				if (wrestlerID != WrestlerID.Invalid)
				{
					FP_WrestlerData fpwrestlerData = current.GetFPWrestlerData(wrestlerID);
					if (fpwrestlerData.state != FP_WrestlerState.OK)
					{
						item = fpwrestlerData.state;
						break;
					}
				}
			}
			statusList.Add(item);
		}
		return statusList;
	}

	/// <summary>
	/// A vacant belt is offered only to its original organization. A vacant junior belt also needs
	/// at least one OK junior in that org. A held belt needs IsAvailableAllChamipons to pass for
	/// the org.
	/// </summary>
	public static List<int> GetAvailableSingleBeltList(int org_id)
	{
		FP_ProgressData current = FP_ProgressData.current;
		List<int> beltList = new List<int>();
		for (int i = 0; i < current.org_belt.Count; i++)
		{
			FP_BeltData fpbeltData = current.org_belt[i];
			if (fpbeltData.data.playerNum == TagType.Single)
			{
				WrestlerID wrestlerID = fpbeltData.data.wrestlerID[0];
				if (wrestlerID == WrestlerID.Invalid)
				{
					if (fpbeltData.originalOrgID != org_id)
					{
						continue;
					}
					if (fpbeltData.data.weightClass == WeightClassEnum.Junior)
					{
						FP_OrgData fporgData = current.orgList[org_id];
						List<WrestlerID> wrestlerList = fporgData.GetWrestlerList(FP_WrestlerState.OK, WeightClassEnum.Junior);
						if (wrestlerList.Count <= 0)
						{
							continue;
						}
					}
				}
				else if (!fpbeltData.IsAvailableAllChamipons(org_id))
				{
					continue;
				}
				beltList.Add(i);
			}
		}
		return beltList;
	}

	/// <summary>
	/// Unless wnum_check is false, the org needs at least five OK wrestlers. It also needs at least
	/// one available single belt.
	/// </summary>
	public static bool IsAvailableCrossPromotion(int org_id, bool wnum_check = true)
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		FP_OrgData fporgData = current.orgList[org_id];
		if (wnum_check)
		{
			List<WrestlerID> wrestlerList = fporgData.GetWrestlerList(FP_WrestlerState.OK, WeightClassEnum.Any);
			if (wrestlerList.Count < 5)
			{
				return false;
			}
		}
		List<int> availableSingleBeltList = FP_ParamUtil.GetAvailableSingleBeltList(org_id);
		return availableSingleBeltList.Count >= 1;
	}

	/// <summary>
	/// Every wrestler in either corner (2 sides × 4 slots) who holds any belt loses 1 popularity in
	/// the country. The only exception is a current champion of this match's own title, which
	/// counts as a defence.
	/// </summary>
	public static void ChangePopularity_NoDefensiveMatch_Normal(FP_MatchData md, FP_Country country)
	{
		FP_ProgressData current = FP_ProgressData.current;
		FP_BeltData fpbeltData = null;
		if (md.title_id >= 0)
		{
			fpbeltData = current.org_belt[md.title_id];
		}
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				WrestlerID wrestlerID = md.corner[i, j].wrestlerID;
				if (wrestlerID != WrestlerID.Invalid)
				{
					int holdingBeltNum = current.GetHoldingBeltNum(wrestlerID);
					if (holdingBeltNum > 0)
					{
						if (fpbeltData == null || (fpbeltData != null && !fpbeltData.data.IsOneOfCurrentChampion(wrestlerID)))
						{
							FP_WrestlerData fpwrestlerData = current.GetFPWrestlerData(wrestlerID);
							fpwrestlerData.Add_Popularity(country, -1, true);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Only the first four matches of the list are checked, or fewer if the list is shorter. The
	/// title comes from the first match.
	/// </summary>
	public static void ChangePopularity_NoDefensiveMatch_Tournament(List<FP_MatchData> match_list, FP_Country country)
	{
		FP_ProgressData current = FP_ProgressData.current;
		FP_BeltData fpbeltData = null;
		if (match_list[0].title_id >= 0)
		{
			fpbeltData = current.org_belt[match_list[0].title_id];
		}
		int checkedCount = 4;
		if (match_list.Count < checkedCount)
		{
			checkedCount = match_list.Count;
		}
		for (int i = 0; i < checkedCount; i++)
		{
			for (int j = 0; j < 2; j++)
			{
				for (int k = 0; k < 4; k++)
				{
					WrestlerID wrestlerID = match_list[i].corner[j, k].wrestlerID;
					if (wrestlerID != WrestlerID.Invalid)
					{
						int holdingBeltNum = current.GetHoldingBeltNum(wrestlerID);
						if (holdingBeltNum > 0)
						{
							if (fpbeltData == null || (fpbeltData != null && !fpbeltData.data.IsOneOfCurrentChampion(wrestlerID)))
							{
								FP_WrestlerData fpwrestlerData = current.GetFPWrestlerData(wrestlerID);
								fpwrestlerData.Add_Popularity(country, -1, true);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Two probability rolls must both pass for a loan. It fails at once when the friendship rank
	/// is Estranged.
	/// </summary>
	public static bool IsSucccessedToLoan(WrestlerID wid, int org_id, int dest_org)
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		FP_FriendshipRank orgFriendshipRank = current.GetOrgFriendshipRank(org_id, dest_org);
		if (orgFriendshipRank == FP_FriendshipRank.Estranged)
		{
			return false;
		}
		int[] acceptChances = new int[]
		{
			100,
			90,
			80,
			70,
			50,
			30,
			10
		};
		// Rankings are reduced modulo 1000 before being compared. In year 1, the live total rank
		// is used instead.
		int orgRank = current.orgList[org_id].lastRanking[0] % 1000;
		int destRank = current.orgList[dest_org].lastRanking[0] % 1000;
		if (current.date.year == 1)
		{
			orgRank = OrganizationManagement_Ranking.Get_TotalRank(org_id);
			destRank = OrganizationManagement_Ranking.Get_TotalRank(dest_org);
		}
		int acceptChance = 100;
		// When org_id is 0, the chance drops when dest_org's ranking number is lower. Otherwise it
		// drops when dest_org's number is higher. Each step of gap moves along acceptChances, and
		// any gap of 6 or more uses the last entry, 10. Example: ranks 5 and 2 give a gap of 3 and
		// a 70% chance.
		if (org_id == 0)
		{
			if (destRank < orgRank)
			{
				int rankGap = orgRank - destRank;
				if (rankGap < acceptChances.Length)
				{
					acceptChance = acceptChances[rankGap];
				}
				else
				{
					acceptChance = acceptChances[acceptChances.Length - 1];
				}
			}
			else
			{
				acceptChance = 100;
			}
		}
		else if (orgRank < destRank)
		{
			int rankGap = destRank - orgRank;
			if (rankGap < acceptChances.Length)
			{
				acceptChance = acceptChances[rankGap];
			}
			else
			{
				acceptChance = acceptChances[acceptChances.Length - 1];
			}
		}
		else
		{
			acceptChance = 100;
		}
		if (!FP_ProgressData.CheckProbability(acceptChance))
		{
			return false;
		}
		int orgFriendship = current.GetOrgFriendship(org_id, dest_org);
		FP_WrestlerData fpwrestlerData = current.GetFPWrestlerData(wid);
		Rank averagePopularityRank = fpwrestlerData.GetAveragePopularityRank();
		int popularityBonus = ((int)averagePopularityRank + 1) * 3;
		FP_MatchStyle styleByRank = fpwrestlerData.GetStyleByRank(0);
		int styleRank = current.GetStyleRank(dest_org, styleByRank);
		int styleBonus = (7 - styleRank) * 2;
		int championBonus = 0;
		if (current.GetHoldingBeltNum(wid) > 0)
		{
			championBonus = 10;
		}
		// Second roll: friendship, plus (popularity rank value + 1) × 3, plus (7 - style rank) ×
		// 2, plus 10 for a champion, capped at 100 and then reduced by 10, so the chance is at
		// most 90. Example: 40 + 9 + 8 + 10 = 67, so a 57% chance.
		int loanChance = orgFriendship + popularityBonus + styleBonus + championBonus;
		if (loanChance > 100)
		{
			loanChance = 100;
		}
		loanChance -= 10;
		return FP_ProgressData.CheckProbability(loanChance);
	}

	/// <summary>
	/// True if any of org1's three highest-ranked styles has a rank value below 3 in org2.
	/// </summary>
	public static bool IsSimilarMatchStyle(int org1, int org2)
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		FP_MatchStyle[] topStyles = new FP_MatchStyle[3];
		for (int i = 0; i < topStyles.Length; i++)
		{
			topStyles[i] = current.orgList[org1].GetStyleByRank(i);
		}
		for (int j = 0; j < topStyles.Length; j++)
		{
			if (current.orgList[org2].GetStyleRank(topStyles[j]) < 3)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A wrestler belongs to a promoter if they are on its roster or rented to it. Invalid or
	/// unknown IDs return false.
	/// </summary>
	public static bool IsWrestlerBelongingToPromoter(WrestlerID wid, int org_id)
	{
		FP_ProgressData current = FP_ProgressData.current;
		if (wid == WrestlerID.Invalid)
		{
			return false;
		}
		FP_WrestlerData fpwrestlerData = current.GetFPWrestlerData(wid);
		if (fpwrestlerData == null)
		{
			return false;
		}
		if (current.GetWrestlerOrgID(wid) == org_id)
		{
			return true;
		}
		if (fpwrestlerData.state == FP_WrestlerState.Renting && fpwrestlerData.rental_id == org_id)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Handles multi-champion belts only. If no champion belongs to the organization at index 0,
	/// the belt is vacated unless every champion belongs to the first champion's organization.
	/// Example: tag champions from orgs 2 and 3 give a count of 1 for org 2, not 2, so the belt is
	/// returned.
	/// </summary>
	public static void ReturnBelts_HardToPromoteTitleMatch()
	{
		FP_ProgressData current = FP_ProgressData.current;
		for (int i = 0; i < current.org_belt.Count; i++)
		{
			FP_BeltData fpbeltData = current.org_belt[i];
			if (fpbeltData.data.playerNum != TagType.Single)
			{
				int championNum = fpbeltData.data.GetChampionNum();
				if (championNum > 0)
				{
					int championNum_BelongingSpecifiedPromoter = fpbeltData.GetChampionNum_BelongingSpecifiedPromoter(0);
					if (championNum_BelongingSpecifiedPromoter <= 0)
					{
						int wrestlerOrgID = current.GetWrestlerOrgID(fpbeltData.data.wrestlerID[0]);
						championNum_BelongingSpecifiedPromoter = fpbeltData.GetChampionNum_BelongingSpecifiedPromoter(wrestlerOrgID);
						if (championNum_BelongingSpecifiedPromoter != championNum || wrestlerOrgID < 0)
						{
							fpbeltData.data.ReturnBelt();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Indexed by FP_Country value in CountryToAnmalyOrgID.
	/// </summary>
	private static FP_AnomalyOrgID[] anomaly_org_tbl = new FP_AnomalyOrgID[]
	{
		FP_AnomalyOrgID.Free_USA,
		FP_AnomalyOrgID.Free_Japan,
		FP_AnomalyOrgID.Free_LatinAmerica,
		FP_AnomalyOrgID.Free_Europe
	};

	/// <summary>
	/// One ambition modifier per specialSkill value, indexed by the skill's numeric value, ranging
	/// from -1 to 3.
	/// </summary>
	private static int[] AmbitionModTbl = new int[]
	{
		0,
		1,
		0,
		1,
		0,
		-1,
		1,
		0,
		0,
		1,
		0,
		-1,
		-1,
		2,
		0,
		2,
		2,
		0,
		3,
		0,
		0,
		3
	};
}
