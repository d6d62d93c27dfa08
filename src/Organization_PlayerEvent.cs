/*
 * Builds the list of monthly event messages shown to the player, and applies each event's effects
 * to the shared FP_ProgressData as it goes. The caller sets the play state with SetPlayState
 * before Unity runs Start. Start clears the per-month fields, ages wrestlers through MonthPassed
 * and calls ProcessEvents, where the state picks a fixed sequence of Add_ checks. Each check reads
 * and changes the current progress data and reports through Add_EventData, which appends to
 * data_list; Add_SelectEventData and Add_Vacation_Type then decorate that newest entry and stamp
 * it with group_count. Checks pass results to one another through fields such as
 * big_wrestler_list, delete_group_list, consultation_wrestler, the salary lists, flg_party and
 * flg_vacation, so their order in ProcessEvents matters. When the sequence ends,
 * flg_UpdateComplete is set and Get_EventList hands data_list to the caller.
 */
using UnityEngine;
using System.Collections.Generic;

public class Organization_PlayerEvent : MonoBehaviour {
	/// <summary>
	/// Pairs a wrestler id with a sort key in point for CompareAccount. The constructor writes its
	/// second argument into both point and org_id, so Add_Retire passes the org index there, while
	/// Add_Resigning overwrites org_id after building the entry with a popularity value.
	/// </summary>
	public class wrestler
	{
		public WrestlerID id;
		public int point;
		public int org_id;
		public wrestler(WrestlerID id,int point)
		{
			this.id = id;
			this.point = point;
			this.org_id = point;
		}
	}
	/// <summary>
	/// afterEvent and cpulogic run short post-match and CPU-side sequences, gessyo runs the long
	/// monthly list, and beforeEvent and ending add no events but still mark the update complete.
	/// </summary>
	public enum ePlayState
	{
		beforeEvent,
		afterEvent,
		cpulogic,
		gessyo,
		ending
	}

	/// <summary>
	/// Becomes true at the end of ProcessEvents, once data_list holds every message for this run;
	/// nothing in this class sets it back to false.
	/// </summary>
	public bool flg_UpdateComplete;
	/// <summary>
	/// Messages in display order. Add_SelectEventData and Add_Vacation_Type write into its last
	/// element, so they must directly follow the Add_EventData call they extend.
	/// </summary>
	List<EventData> data_list;
	/// <summary>
	/// Wrestler picked by Add_Consultation this month, or Invalid. The salary discontent checks and
	/// Add_Resigning skip this id.
	/// </summary>
	WrestlerID consultation_wrestler;
	/// <summary>
	/// Underpaid wrestlers whose salary stress reached 1000, filled by Add_SalaryCheapDiscontent.
	/// Add_SalaryChangelessDiscontent and Add_Resigning skip anyone in it.
	/// </summary>
	List<wrestler> salary_cheap_wrestler;
	/// <summary>
	/// Wrestlers with stress of 1000 or more who are not underpaid, filled by
	/// Add_SalaryChangelessDiscontent and used by Add_SalaryCheapDiscontent and Add_Resigning as an
	/// exclusion list.
	/// </summary>
	List<wrestler> salary_changeless_wrestler;
	/// <summary>
	/// Group number stamped on select entries. It starts at 1 in Start and is raised after each
	/// complete choice, so every page of one choice carries the same number and the next choice
	/// gets a new one.
	/// </summary>
	int group_count;
	/// <summary>
	/// Set when Add_Other_Party offers a CPU party, which makes Add_Mine_Party skip this month.
	/// </summary>
	bool flg_party;
	/// <summary>
	/// Set when Add_Vacation makes an offer. It suppresses Add_Bad_Vacation and Add_Quarrel_Match,
	/// and it makes Init_Vacation keep ppd.vacation instead of clearing it.
	/// </summary>
	bool flg_vacation;
	/// <summary>
	/// CPU wrestlers at or above Rank.D who retired or left. Add_Retire and Add_Resigning fill it,
	/// and the InfluentialFigure reporter called right after each one reads it and empties it.
	/// </summary>
	List<wrestler> big_wrestler_list;
	/// <summary>
	/// Names of player groups that lost their last wrestler to retirement. Add_Retire fills it and
	/// Add_GroupDeleteFromRetire reports it and clears it.
	/// </summary>
	List<string> delete_group_list;

	/// <summary>
	/// Source of the month's CPU results: finds, scouts, participation requests and the opposition
	/// org index.
	/// </summary>
	Organization_CpuLogic org_cpulogic;

	/// <summary>
	/// Read by Start and ProcessEvents, so SetPlayState has to be called before Start runs. Without
	/// that call it stays at the first enum member, beforeEvent, which adds no events.
	/// </summary>
	ePlayState _state;
	public void SetPlayState(ePlayState state)
	{
		this._state = state;
	}
	void Start()
	{
		var progress = FP_ProgressData.GetCurrent();
		// Takes the component from the Scene_Manager object and falls back to
		// Org_GlobalParam.org_cpulogic when that object carries none.
		org_cpulogic = GameObject.Find("Scene_Manager").GetComponent<Organization_CpuLogic>();
		if( org_cpulogic == null )
		{
			org_cpulogic = Org_GlobalParam.org_cpulogic;
		}

		// Per-run state is rebuilt here, so nothing from a previous month's run of this component
		// carries over into the checks.
		consultation_wrestler = WrestlerID.Invalid;
		salary_cheap_wrestler = new List<wrestler>();
		salary_changeless_wrestler = new List<wrestler>();
		group_count = 1;
		flg_party = false;
		flg_vacation = false;
		// Clears the stored quarrel pair at the start of every run; Add_Quarrel_Match may set it
		// again later in the month.
		Reset_QuaralWrestler();

		// Rental checks on last month's bookings run only on the CPU pass.
		if( _state == ePlayState.cpulogic )
		{
			Update_OrgFriendShip();
		}

		big_wrestler_list = new List<wrestler>();
		delete_group_list = new List<string>();

		data_list = new List<EventData>();
		// Runs before any event check, so in January every yearly cap in ppd.event_count is
		// already back to zero when the checks read it.
		Reset_YearCount();

		// afterEvent ages the player's side, cpulogic ages the CPU orgs and free wrestlers, and
		// gessyo ages the player's side only when no match booking kind is set
		// (FP_MatchKind.Unknown).
		switch( _state )
		{
			case ePlayState.afterEvent : MonthPassed( true ); break;
			case ePlayState.cpulogic : MonthPassed( false ); break;
			case ePlayState.gessyo :
				if( progress.myMatchBookingData.matchKind == FP_MatchKind.Unknown )
				{
					MonthPassed( true );
				}
				break;
		}
		// Runs after the aging step, so a missing wrestler whose counter reached zero during this
		// run returns now.
		Return_LostWrestler();
		ProcessEvents();
	}

	/// <summary>
	/// Appends one message with its sound and background. mp is an amount attached to the entry,
	/// such as 1000 from Add_DvdHit or -1000 from the bad branch of Add_GroupGoods, and it defaults
	/// to 0.
	/// </summary>
	void Add_EventData( string text, Dialog_Event.SE se, FP_EventBG bg = FP_EventBG.None, int mp = 0 )
	{
		EventData data = new EventData(text, se, bg, mp);
		data_list.Add(data);
	}
	/// <summary>
	/// Turns the newest entry into a choice for event_no. On an empty data_list the index Count-1
	/// is -1 and the list throws, so this must follow an Add_EventData call. The entry takes the
	/// current group_count; callers raise that counter only after the last page of the choice.
	/// </summary>
	void Add_SelectEventData( WrestlerID wrestler_id ,int org_id ,int event_no ,bool flg_tri = false )
	{
		data_list[data_list.Count-1].type = Dialog_Event.Type.SELECT;
		data_list[data_list.Count-1].wrestler_id = wrestler_id;
		data_list[data_list.Count-1].org_id = org_id;
		data_list[data_list.Count-1].event_no = event_no;
		data_list[data_list.Count-1].group_no = group_count;
		data_list[data_list.Count - 1].flg_tri = flg_tri;
	}
	/// <summary>
	/// Also edits the newest entry, so Add_Vacation calls it right after Add_SelectEventData on the
	/// same offer message.
	/// </summary>
	void Add_Vacation_Type( FP_VacationType vac ,int cost ,int random_point)
	{
		data_list[data_list.Count-1].vacation = vac;
		data_list[data_list.Count-1].cost     = cost;
		data_list[data_list.Count-1].random_point = random_point;
	}
	void Add_NewYearsEvent()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// The new-year report appears only in month 1, and not in the first game year.
		if( ppd.date.month != 1 ) 
		{
			return;
		}
		if( ppd.date.year == 1 )
		{
		   return;
		}
		// Overall rank of org 0, the player's slot as everywhere in this class. Rank 1 is followed
		// by NEW_YEAR2 and every other rank by NEW_YEAR3.
		int rank = OrganizationManagement_Ranking.Get_TotalRank(0);
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.NEW_YEAR1,Get_RankName(rank)),Dialog_Event.SE.NORMAL,FP_EventBG.GET_TROPHY);
		if( rank == 1 )
		{
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.NEW_YEAR2),Dialog_Event.SE.NORMAL,FP_EventBG.GET_TROPHY);		
		}
		else
		{
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.NEW_YEAR3),Dialog_Event.SE.NORMAL,FP_EventBG.GET_TROPHY);
		}
	}
	/// <summary>
	/// Japanese text appends a rank suffix to the number. English picks st, nd or rd only for 1, 2
	/// and 3, and th for every other value, so 4 gives "4th".
	/// </summary>
	string Get_RankName(int rank)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return rank + "位";
		}
		else
		{
			switch (rank)
			{
				case 1: return (rank) + "st";
				case 2: return (rank) + "nd";
				case 3: return (rank) + "rd";
				default: return (rank) + "th";
			}
		}
	}
	void Add_MatchEvent()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// A broken promise for an opposition match shows one BAD message and clears the
		// cross-promotion state without touching popularity.
		if( ppd.IsBreakPromiseOppositionMatch() )
		{
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.MATCH_NOT_PLAY),Dialog_Event.SE.BAD,FP_EventBG.BREAK_PROMISE);
			ppd.ResetCrossPromotion();
		}
		else if( !ppd.IsCrossPromotion() )
		{
			return;
		}
		else
		{
			// Both popularity updates use last month's first booking and its venue country. The
			// opponent index is read by the updates and copied to Org_GlobalParam before
			// ResetCrossPromotion is called, so this order has to be kept.
			MatchBookingData m_data = ppd.GetMatchBookingData_LastMonth(0);
			FP_Country country = FP_VenueDataMan.GetCountry(m_data.venue);
			FP_CrossPromotionResult result = m_data.GetCrossPromotionResult();
			Update_AddOrgPopularity_CrossPromotion(result,country);
			Update_MatchPopularity_CrossPromotion(result);
			Org_GlobalParam.crossPromotionOpponent = ppd.crossPromotionOpponentOrg;
			ppd.ResetCrossPromotion();
			// A draw adds no message; its flat popularity change has already been applied above.
			if( result == FP_CrossPromotionResult.PlayerWin )
			{
				Add_EventData(Event_Text.Get_EventText(ORG_EVENT.MATCH_WIN),Dialog_Event.SE.GOOD,FP_EventBG.VICTORY);
			}
			else if( result == FP_CrossPromotionResult.CPUWin )
			{
				Add_EventData(Event_Text.Get_EventText(ORG_EVENT.MATCH_LOSE),Dialog_Event.SE.BAD,FP_EventBG.LOSE);
			}
		}
	}
	// クロスプロモーションの場合の会社人気値増減
	void Update_AddOrgPopularity_CrossPromotion(FP_CrossPromotionResult result, FP_Country country)
	{
		// Wins and losses use Get_AddPopularityPoint for each side. A draw gives both orgs a flat
		// 5 in the venue country.
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData playerOrg = ppd.orgList[0];
		FP_OrgData cpuOrg = ppd.orgList[ppd.crossPromotionOpponentOrg];
		switch (result)
		{
		case FP_CrossPromotionResult.PlayerWin:
			playerOrg.AddOrgPopularity(country, Get_AddPopularityPoint(playerOrg, true));
			cpuOrg.AddOrgPopularity(country, Get_AddPopularityPoint(cpuOrg, false));
			break;
		case FP_CrossPromotionResult.CPUWin:
			playerOrg.AddOrgPopularity(country, Get_AddPopularityPoint(playerOrg, false));
			cpuOrg.AddOrgPopularity(country, Get_AddPopularityPoint(cpuOrg, true));
			break;
		case FP_CrossPromotionResult.Draw:
			playerOrg.AddOrgPopularity(country, 5);
			cpuOrg.AddOrgPopularity(country, 5);
			break;
		}
	}
	// プラス、マイナスの会社人気値を取得する
	int Get_AddPopularityPoint(FP_OrgData org, bool flg)
	{
		// With r as the org's average rank ordinal, a winner gains 11-(r+1) = 10-r and a loser
		// loses 4*(r+1). For r = 2 that is +8 or -12; for r = 0 it is +10 or -4.
		int point = 0;
		if (flg)
		{
			point = 11 - ((int)org.GetAveragePopularityRank_Org() + 1);
			return point;
		}
		else
		{
			point = 4 * ((int)org.GetAveragePopularityRank_Org() + 1);
			return -point;
		}
	}
	// クロスプロモーションの場合の選手人気値増減
	void Update_MatchPopularity_CrossPromotion( FP_CrossPromotionResult result )
	{
		// A draw leaves wrestler popularity unchanged.
		if (result == FP_CrossPromotionResult.Draw)
			return;
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		MatchBookingData m_data = ppd.GetMatchBookingData_LastMonth(0);
		FP_Country country = FP_VenueDataMan.GetCountry(m_data.venue);
		foreach (FP_MatchData matchData in m_data.matchList)
		{
			// Walks both corners with four slots each; empty slots hold WrestlerID.Invalid and are
			// skipped.
			for (CornerSide side = CornerSide.Blue; side <= CornerSide.Red; side++)
			{
				for (int i = 0; i < 4; i++)
				{
					FP_WrestlerEntryData wd = matchData.corner[(int)side, i];
					WrestlerID wrestler_id = wd.wrestlerID;
					if (wrestler_id == WrestlerID.Invalid)
						continue;
					// flg marks the winning side: the player's wrestlers when the player won,
					// everyone else when the CPU won. Winners gain 5 in the venue country and
					// every other entrant loses 10.
					bool flg = false;
					if(FP_ParamUtil.IsWrestlerBelongingToPromoter(wrestler_id,0))
					{
						if(result == FP_CrossPromotionResult.PlayerWin)
						{
							flg = true;
						}
					}
					else if( result == FP_CrossPromotionResult.CPUWin )
					{
						flg = true;
					}
					FP_WrestlerData fp_wd = ppd.GetFPWrestlerData(wrestler_id);
					if( flg )
					{
						fp_wd.Add_Popularity(country, 5, false);
					} else
					{
						fp_wd.Add_Popularity(country, -10, false);
					}
				}
			}
		}
	}
	void Add_FlameEvent()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// Runs only while the Flaming progress flag is set.
		if( !ppd.CheckFlag(FP_ProgressFlag.Flaming) )
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.FLAME),Dialog_Event.SE.BAD,FP_EventBG.BROADCAST);
		FP_OrgData org = ppd.Get_playerOrganization();
		MatchBookingData m_data = ppd.GetMatchBookingData_LastMonth(0);
		FP_Country country = FP_VenueDataMan.GetCountry(m_data.venue);
		// The player org loses 3 in the country of last month's first booking and 1 in every other
		// slot of its popularity array.
		for( int i = 0 ;i < org.popularity.Length; i ++ )
		{
			if( i == (int)country)
			{
				org.AddOrgPopularity((FP_Country)i,-3);
			} else
			{
				org.AddOrgPopularity((FP_Country)i,-1);
			}
		}
	}
	void Add_DeficitEvent()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// A non-negative balance skips the event. Otherwise deficitMonth goes up by one; the first
		// such month shows MANAGEMENT_BAD1 and later months show MANAGEMENT_BAD2.
		if( ppd.Get_playerOrganization().mp >= 0 )
		{
			return;
		}
		ppd.Get_playerOrganization().deficitMonth ++;
		if (ppd.Get_playerOrganization().deficitMonth == 1)
		{
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.MANAGEMENT_BAD1),Dialog_Event.SE.BAD,FP_EventBG.DESK);
		} else
		{
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.MANAGEMENT_BAD2),Dialog_Event.SE.BAD,FP_EventBG.DESK);
		}
	}
	void Add_LeavingHospital()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// Discharges hospitalized wrestlers whose comeback counter has reached zero in every org's
		// groups, then in the four free lists.
		for (int i = 0;i < ppd.orgList.Count; i++)
		{
			FP_OrgData org = ppd.orgList[i];
			for (int j = 0 ;j < org.group.Count; j ++)
			{
				for (int z = 0;z < org.group[j].wrestler.Count; z ++)
				{
					FP_WrestlerData wd = ppd.GetFPWrestlerData(org.group[j].wrestler[z]);
					if( wd == null )
					{
						continue;
					}
					if( wd.state != FP_WrestlerState.InHospital )
					{
						continue;
					}
					if( wd.comebackCnt_Month > 0 )
					{
						continue;
					}
					wd.state = FP_WrestlerState.OK;
					// Only org 0's wrestlers get a message; CPU and free wrestlers are discharged
					// silently.
					if( i == 0 )
					{
						WrestlerParam wrestler = DataBase.GetWrestlerParam(wd.wrestlerID);
						Add_EventData(Event_Text.Get_EventText(ORG_EVENT.LEAVINGHOSPITAL,wrestler.name1),Dialog_Event.SE.GOOD,FP_EventBG.LEAVING_HOSPITAL);
					}
				}
			}
		}
		for( int i = 0;i < 4; i ++ )
		{
			foreach( WrestlerID id in ppd.freeWrestlerList[i])
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				if( wd.state != FP_WrestlerState.InHospital )
				{
					continue;
				}
				if( wd.comebackCnt_Month > 0 )
				{
					continue;
				}
				wd.state = FP_WrestlerState.OK;
			}
		} 
	}
	void Add_WrestlerFound()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		List<Organization_CpuLogic.Logic_Data> found_list = new List<Organization_CpuLogic.Logic_Data>();
		// The CPU list is copied before iterating. The entry's success_id is the org that made the
		// find, and bankrupt finders are not announced. No game state changes here.
		found_list.AddRange(org_cpulogic.Get_FoundList());
		foreach(Organization_CpuLogic.Logic_Data data in found_list)
		{
			FP_OrgData org = ppd.orgList[data.success_id];
			if(org.flg_bankruptcy)
			{
				continue;
			}
			WrestlerParam param = DataBase.GetWrestlerParam(data.id);
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.WRESTLER_FOUND,org.name[1],param.name1),Dialog_Event.SE.NORMAL,FP_EventBG.SCOUT);
		}
	}
	void Add_WrestlerHireAway()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		var scout_list = new List<Organization_CpuLogic.Logic_Data>();
		scout_list.AddRange( org_cpulogic.Get_ScoutList());
		foreach( Organization_CpuLogic.Logic_Data data in scout_list )
		{
			// Only scout results whose source org_id is 0, meaning the player's wrestlers, are
			// reported; success_id names the org that took them.
			if( data.org_id != 0 )
			{
				continue;
			}
			WrestlerParam param = DataBase.GetWrestlerParam(data.id);
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.WRESTLER_HIREAWAY,ppd.orgList[data.success_id].name[1],param.name1),Dialog_Event.SE.BAD,FP_EventBG.TRANSFERS);
		}
	}
	void Add_BigTransferEvent()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		List<Organization_CpuLogic.Logic_Data> scout_list = new List<Organization_CpuLogic.Logic_Data>();
		scout_list.AddRange( org_cpulogic.Get_ScoutList());
		foreach( Organization_CpuLogic.Logic_Data data in scout_list )
		{
			// Reports moves between CPU orgs: the source org_id must be positive, the taker must
			// still be solvent, and the wrestler's average popularity rank must be at or above
			// Rank.D in enum order.
			if( data.org_id == 0 )
			{
				continue;
			}
			if( data.org_id < 0 )
			{
				continue;
			}
			FP_OrgData org = ppd.orgList[data.success_id];
			if (org.flg_bankruptcy)
			{
				continue;
			}
			WrestlerParam wparam = DataBase.GetWrestlerParam(data.id);
			FP_WrestlerData wd = ppd.GetFPWrestlerData(data.id);
			Rank rank = wd.GetAveragePopularityRank();
			if( rank < Rank.D )
			{
				continue;
			}
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BIG_TRANSFER,ppd.orgList[data.org_id].name[1],wparam.name1,org.name[1]),Dialog_Event.SE.NORMAL,FP_EventBG.TRANSFERS);
		}
	}
	void Add_BigJoinEvent()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		List<Organization_CpuLogic.Logic_Data> scout_list = new List<Organization_CpuLogic.Logic_Data>();
		scout_list.AddRange( org_cpulogic.Get_ScoutList());
		foreach( Organization_CpuLogic.Logic_Data data in scout_list )
		{
			// Takes the entries whose source org_id is 0 or negative, with the same solvency and
			// rank rules as Add_BigTransferEvent.
			if( data.org_id > 0 )
			{
				continue;
			}
			FP_OrgData org = ppd.orgList[data.success_id];
			if( org.flg_bankruptcy )
			{
				continue;
			}
			WrestlerParam wparam = DataBase.GetWrestlerParam(data.id);
			FP_WrestlerData wd = ppd.GetFPWrestlerData(data.id);
			Rank rank = wd.GetAveragePopularityRank();
			if( rank < Rank.D )
			{
				continue;
			}
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BIG_JOIN,wparam.name1,org.name[1]),Dialog_Event.SE.NORMAL,FP_EventBG.SCOUT);
		}
	}
	void Add_TrainingEvent()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		
		List<FP_WrestlerData> end_trainer = new List<FP_WrestlerData>();
		foreach(FP_GroupData group in org.group)
		{
			// Iterates a copy of each group, because Get_TrainingEvent can call TransferWrestler
			// for a trainee who goes missing, and enumerating the live list would throw if that
			// call changes it.
			List<WrestlerID> wrestlerlist = new List<WrestlerID>(group.wrestler);
			foreach(WrestlerID id in wrestlerlist)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				if( wd.state != FP_WrestlerState.Training )
				{
					continue;
				}
				// Check_TrainingEnd already sets the state to OK and posts the end message.
				// Finished trainees are collected and rewarded after the scan, while the others
				// roll for an injury or a disappearance.
				if( Check_TrainingEnd( wd ) )
				{
					end_trainer.Add( wd );
				} else
				{
					Get_TrainingEvent( wd );
				}
			}
		}
		foreach( FP_WrestlerData wd in end_trainer )
		{
			int charisma = FP_ParamUtil.GetCharisma(wd.wrestlerID);
			int ambition = FP_ParamUtil.GetAmbition(wd.wrestlerID);
			Rank rank = FP_ProgressData.Get_Rank(wd.popularity[(int)wd.trainig_country]);
			// The rank ordinal comes from popularity in the training country. With charisma 6,
			// rank ordinal 2 and period 4: (10+6-4)/8.0 = 1.5, times 4 = 6, so popularity rises by
			// 6 and trust by 6-5 = 1.
			float add_popi = ((10+charisma-((int)rank * 2)) / 8.0f) * wd.period;
			wd.popularity[(int)wd.trainig_country] += (int)add_popi;
			wd.AddTrust((int)add_popi - 5);
			// Chance of finding a talent scales with the months trained; charisma 6 and period 4
			// give (6+3)*1 = 9.
			float value = (charisma + 3) * (wd.period / 4.0f);
			if( FP_ProgressData.CheckProbability((int)value ))
			{
				WrestlerTalent(wd);
			}
			// With ambition 5 (Set_Point gives 0), charisma 6 and period 4, the check uses (0+6)*2
			// = 12.
			value = ((float)Set_Point(ambition) + charisma) * (wd.period / 2.0f);
			if( FP_ProgressData.CheckProbability((int)value ))
			{
				// With trust 60 (Set_Point 4), ambition bucket 0 and charisma 6: (0.4-0)*6/2 =
				// 1.2, truncated to a friendship change of 1. A result of 0 makes
				// Get_OrgFriendship do nothing.
				float point = (Set_Point(wd.trust) / 10.0f - Set_Point(ambition))*charisma/2;
				Get_OrgFriendship( wd , (int)point);
			}
			// Clearing period makes the rewards above apply once per training.
			wd.period = 0;
		}
	}
	void WrestlerTalent( FP_WrestlerData trainee )
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// Nothing happens when the training country has no hidden wrestler left.
		WrestlerID find_id = ppd.GetHiddenWrestlerAtRandom(trainee.trainig_country);
		if( find_id == WrestlerID.Invalid )
		{
			return;
		}
		FP_WrestlerData wd = ppd.GetFPWrestlerData(find_id);
		wd.isFoundFreeWrestler = true;
		WrestlerParam wp = DataBase.GetWrestlerParam(find_id);
		// A birthYear of 1899 is copied unchanged. Other years move forward by the game year minus
		// 1 and are capped at 2004 plus the same offset; for example 1990 in game year 3 becomes
		// 1992, with a cap of 2006.
		if( wp.birthYear == 1899 )
		{
			wd.birthYear =wp.birthYear;
		} else
		{
			wd.birthYear = wp.birthYear + ( ppd.date.year - 1);
			if( wd.birthYear > 2004 + ( ppd.date.year -1 ))
			{
				wd.birthYear = 2004 + ( ppd.date.year -1 );
			}
		}
		// Career life is recomputed from the adjusted birth year and the current game year.
		wd.wrestlerLife = FP_WrestlerData.Get_WrestlerLife(wp,wd.birthYear,ppd.date.year);
		WrestlerParam trainee_param = DataBase.GetWrestlerParam(trainee.wrestlerID);
		WrestlerParam find_param    = DataBase.GetWrestlerParam(find_id);
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.WARRIOR_TRAINING_TALENT,trainee_param.name1,find_param.name1),Dialog_Event.SE.GOOD,FP_EventBG.COME_BACK);
	}

	void Get_OrgFriendship( FP_WrestlerData wrestler ,int point )
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		if( point == 0 )
		{
			return;
		}
		List<int> ok_cpuorg = new List<int>();
		// Candidates are solvent CPU orgs (index 1 and up) whose country matches the trainee's
		// training country. With none, nothing changes and no message is added.
		for( int i = 1;i < ppd.orgList.Count; i ++ )
		{
			FP_OrgData org = ppd.orgList[i];
			if( org.country != wrestler.trainig_country)
			{
				continue;
			}
			if( org.flg_bankruptcy )
			{
				continue;
			}
			ok_cpuorg.Add( i );
		}
		if( ok_cpuorg.Count == 0 )
		{
			return;
		}
		// Random.Range with int bounds excludes the upper bound, so any index in the candidate
		// list can be drawn.
		int rnd = UnityEngine.Random.Range(0,ok_cpuorg.Count);
		int cpu_id = ok_cpuorg[rnd];
		ppd.AddOrgFriendship(0,cpu_id,point);
		WrestlerParam wrestler_param = DataBase.GetWrestlerParam(wrestler.wrestlerID);
		// A positive point adds the GOOD friendship-up message and a negative point the BAD
		// friendship-down message.
		if (point > 0)
		{
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.WARRIOR_TRAINING_FRINDSHIP_UP, wrestler_param.name1, ppd.orgList[cpu_id].name[1]),Dialog_Event.SE.GOOD,FP_EventBG.COME_BACK);
		} else
		{
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.WARRIOR_TRAINING_FRINDSHIP_DOWN,wrestler_param.name1,ppd.orgList[cpu_id].name[1]),Dialog_Event.SE.BAD,FP_EventBG.COME_BACK);
		}
	}
	bool Check_TrainingEnd( FP_WrestlerData wrestler )
	{
		// Returns false while the comeback counter is still positive. At zero or below it ends the
		// training, posts the end message and returns true.
		if( wrestler.comebackCnt_Month > 0 )
		{
			return false;
		} else
		{
			wrestler.state = FP_WrestlerState.OK;
			WrestlerParam wrestler_param = DataBase.GetWrestlerParam(wrestler.wrestlerID);
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.WARRIOR_TRAINING_END,wrestler_param.name1),Dialog_Event.SE.GOOD,FP_EventBG.COME_BACK);
			return true;
		}
	}
	void Get_TrainingEvent( FP_WrestlerData wd )
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		WrestlerParam wrestler = DataBase.GetWrestlerParam(wd.wrestlerID);
		// Both values pass through Set_Point, so each is a bucket index from 0 to 7, or -1 for
		// inputs above 100.
		int trust_point = Set_Point(wd.trust/10.0f);
		int spillit_amp = Set_Point( FP_ParamUtil.GetSpilit(wd.wrestlerID)/2.0f);
		int ambition = FP_ParamUtil.GetAmbition(wd.wrestlerID);
		if( FP_ProgressData.CheckProbability( trust_point - spillit_amp ))
		{
			wd.state = FP_WrestlerState.InHospital;
			// Random.Range(1,5) yields 1 to 4 months in hospital.
			wd.comebackCnt_Month = UnityEngine.Random.Range(1,5);
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.WARRIOR_TRAINING_INJURY,wrestler.name1,wd.comebackCnt_Month.ToString()),Dialog_Event.SE.BAD,FP_EventBG.DAMEGE);
		} else
		{
			// Integer division: ambition 7 and trust 30 give 7-3 = 4 as the disappearance check
			// value.
			int amp = ambition - wd.trust/10;
			if( FP_ProgressData.CheckProbability(amp))
			{
				Add_EventData(Event_Text.Get_EventText(ORG_EVENT.WARRIOR_TRAINING_LOST,wrestler.name1),Dialog_Event.SE.BAD,FP_EventBG.DESK);
				wd.state = FP_WrestlerState.Missing;
				// With ambition 7 and Random.Range(0,3) giving 0 to 2, the wrestler stays missing
				// for 1 to 3 months.
				wd.comebackCnt_Month = 8 - ambition + UnityEngine.Random.Range(0,3);
				FP_AnomalyOrgID org_id = FP_ParamUtil.CountryToAnmalyOrgID(wd.trainig_country);
				ppd.TransferWrestler(wd.wrestlerID,(int)org_id);
				wd.isFoundFreeWrestler = false;
				// FP_Country.Num is used as the no-country value after the wrestler is moved to
				// the training country's anomaly org.
				wd.trainig_country = FP_Country.Num;
			}
		}
	}
	/// <summary>
	/// Maps a value to a bucket of width 12.5: 30 gives 2 (30 &lt;= 37.5), 12.5 gives 0, and
	/// negatives give 0. Values above 100 fall through to -1.
	/// </summary>
	int Set_Point(float num)
	{
		for( int i = 0 ;i < 8; i ++ )
		{
			if( num <= 12.5f * ( i + 1 ))
			{
				return i;
			}
		}
		return -1;
	} 
	void Return_LostWrestler()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// Missing free wrestlers return to OK once the countdown that MonthPassed lowers reaches
		// zero.
		for( int i = 0 ;i < 4; i ++ )
		{
			foreach( WrestlerID id in ppd.freeWrestlerList[i])
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				if( wd.state != FP_WrestlerState.Missing )
				{
					continue;
				}
				if( wd.comebackCnt_Month <= 0 )
				{
					wd.state = FP_WrestlerState.OK;
				}
			}
		}
	}
	void Add_Hospitalized_ChronicFatigue( bool mine )
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		for (int i = 0;i < ppd.orgList.Count; i++)
		{
			// mine limits the pass to org 0, and false covers every other org, so afterEvent and
			// cpulogic together handle each org once.
			if( mine )
			{
				if( i != 0 )
				{
					continue;
				}
			} else
			if( i == 0 )
			{
				continue;
			}
			FP_OrgData org = ppd.orgList[i];
			foreach( FP_GroupData group in org.group)
			{
				foreach(WrestlerID id in group.wrestler)
				{
					FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
					if( wd == null )
					{
						continue;
					}
					// Only wrestlers entered in a match this month are checked.
					if( !wd.isMatchEntry )
					{
						continue;
					}
					int spillit = FP_ParamUtil.GetSpilit(id);
					// A wrestler is at risk only when the average of hp and ep is 30 or less.
					int condition = (wd.hp+wd.ep)/2;
					if( condition > 30 ) 
					{
						continue;
					}
					// Integer division happens before the float assignment: spirit 10 gives
					// (30-10)/4 = 5, and spirit above 30 makes the value negative, which skips the
					// wrestler.
					float amp = (30-spillit)/4;
					if( amp  < 0 )
					{
						continue;
					}
					if (FP_ProgressData.CheckProbability((int)amp))
					{
						// Spirit 5 with Random.Range(0,3) gives (3..5)/2 = 1 or 2 months. Results
						// under 1 skip the hospital stay.
						int month = (8-spillit+UnityEngine.Random.Range(0,3))/2;
						if( month < 1 )
						{
							continue;
						}
						if( month > 2 )
						{
							// Stays longer than 2 months cost career life: 4 months cost 1 and 5
							// cost 2.
							wd.wrestlerLife -= (month-1)/2;
						}
						wd.state = FP_WrestlerState.InHospital;
						wd.period = month;
						wd.comebackCnt_Month = month;
						if( i == 0 )
						{
							WrestlerParam wrestler = DataBase.GetWrestlerParam(id);
							Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BAD_SHAPE,wrestler.name1,month.ToString()),Dialog_Event.SE.BAD,FP_EventBG.DAMEGE);
						}
					}
				}
			}
		}
	}
	void Add_Hospitalized_Injury( bool mine )
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		List<FP_BodyParts> kesuBuiList = new List<FP_BodyParts>();
		int prevention_rate_acsident = 0;
		// The player's accident prevention is the largest accident-type bonus among registered
		// sponsors, and 0 when none has one.
		if (ppd.regist_sponsor != null) {
			for (int i = 0; i < ppd.regist_sponsor.Length; ++i) {
				FP_SponsorData sponsorData = FP_SponsorDataTable.GetSponsorData (ppd.regist_sponsor [i].SponsorID);
				if (sponsorData != null) {
					FP_SponsorBonusData sponsorBonusData = FP_SponsorBonusDataTable.GetSponsorBonusData (sponsorData.BonusID);
					if (sponsorBonusData != null && sponsorBonusData.Type == FP_SponsorBonusData.eType.accident && sponsorBonusData.Value > prevention_rate_acsident) {
						prevention_rate_acsident = sponsorBonusData.Value;
					}
				}
			}
		}
		for (int i = 0;i < ppd.orgList.Count; i++)
		{
			FP_OrgData org = ppd.orgList[i];
			foreach( FP_GroupData group in org.group)
			{
				foreach(WrestlerID id in group.wrestler)
				{
					FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
					if( wd == null )
					{
						continue;
					}
					if( !wd.isMatchEntry )
					{
						continue;
					}
					// minn_cpu puts a wrestler on the player's pass: org 0's wrestlers who are not
					// rented out, wrestlers in CPU groups rented from org 0 (rental_id 0), and
					// wrestlers in CPU groups who are already InHospital. The CPU pass handles
					// everyone else.
					bool minn_cpu = false;
					if( i == 0 )
					{
						if( wd.state != FP_WrestlerState.Renting)
						{
							minn_cpu = true;
						}
					} else
					{
						if( wd.state == FP_WrestlerState.Renting && wd.rental_id == 0 )
						{
							minn_cpu = true;
						}
						if( wd.state == FP_WrestlerState.InHospital )
						{
							minn_cpu = true;
						}
					}
					if( mine )
					{
						if( !minn_cpu )
						{
							continue;
						}
					} else
					{
						if( minn_cpu )
						{
							continue;
						}
					}
					// Candidate body parts are those with part hp of 40 or less; a wrestler
					// without any is skipped.
					kesuBuiList.Clear();
					for( FP_BodyParts j = FP_BodyParts.Neck;j < FP_BodyParts.Num ; j ++)
					{
						if( wd.parts_hp[(int)j] <= 40 )
						{
							kesuBuiList.Add(j);
						}
					}
					int spillit = FP_ParamUtil.GetSpilit(id);
					if( kesuBuiList.Count == 0 )
					{
						continue;
					}
					// Integer division: spirit 7 gives 100/10 = 10. On the player's pass the
					// sponsor bonus is subtracted, and a negative result skips the wrestler.
					float amp = 100 / ( spillit + 3 );
					if ( mine)
						amp -= prevention_rate_acsident;
					if( amp < 0 )
					{
						continue;
					}
					if (FP_ProgressData.CheckProbability((int)amp))
					{
						// A ring doctor facility that takes effect for this org prevents the
						// injury.
						if( FacilityData.RingDocter_Effect(i) )
						{
							continue;
						}
						FP_BodyParts data = kesuBuiList[UnityEngine.Random.Range(0,kesuBuiList.Count)];
						bool rental = false;
						if( wd.state == FP_WrestlerState.Renting)
						{
							rental = true;
						}
						wd.state = FP_WrestlerState.InHospital;
						WrestlerParam wrestler = DataBase.GetWrestlerParam(id);
						string message = "";
						// Severity depends on the chosen part's hp. At 20 or more the stay is
						// 4-(spirit+r)/3 months, for example spirit 7 and r 1 give 2. Below 20 a
						// second roll with the same value decides between a bomb injury
						// (6-(spirit+r)/4 months, 2 life, and a flagged part on the player's side
						// while life remains) and an ordinary one (5-(spirit+r)/2 months, 1 life).
						if( wd.parts_hp[(int)data] >= 20 )
						{
							wd.period = 4 - (spillit + UnityEngine.Random.Range(0,3))/3;
							wd.comebackCnt_Month = wd.period;
							if( i == 0 )
							{
								message = Event_Text.Get_EventText(ORG_EVENT.INJURY,wrestler.name1,wd.period.ToString());
							} else
							{
								message = Event_Text.Get_EventText(ORG_EVENT.INJURY_OTHER,wrestler.name1,wd.period.ToString());
							}
						}
						else if (FP_ProgressData.CheckProbability((int)amp))
						{
							//爆発
							wd.period = 6 - (spillit + UnityEngine.Random.Range(0,3))/4;
							wd.comebackCnt_Month = wd.period;
							wd.wrestlerLife -= 2;
							if( i == 0 )
							{
								message = Event_Text.Get_EventText(ORG_EVENT.BOM,wrestler.name1);
								if( wd.wrestlerLife > 0 )
								{
									wd.flg_parts_bom[(int)data] = true;
								}
							} else
							{
								message = Event_Text.Get_EventText(ORG_EVENT.INJURY_OTHER,wrestler.name1,wd.period.ToString());
							}
						} else
						{
							wd.period = 5 - (spillit + UnityEngine.Random.Range(0,3))/2;
							wd.comebackCnt_Month = wd.period;
							wd.wrestlerLife -= 1;
							if( i == 0 )
							{
								message = Event_Text.Get_EventText(ORG_EVENT.INJURY,wrestler.name1,wd.period.ToString());
							} else
							{
								message = Event_Text.Get_EventText(ORG_EVENT.INJURY_OTHER,wrestler.name1,wd.period.ToString());
							}
						}
						bool flg_message = false;
						if( i == 0 )
						{
							// A player wrestler whose life has run out goes back to OK with no
							// message, because Add_Retire skips InHospital wrestlers and will then
							// retire them in the monthly pass.
							if( wd.wrestlerLife <= 0 )
							{
								flg_message = false;
								wd.state = FP_WrestlerState.OK;
							} else
							{
								flg_message = true;
							}
						} else
						if( minn_cpu )
						{
							flg_message = true;
							wd.period ++;
							wd.comebackCnt_Month ++;
						}
						// Injuring a rented wrestler costs friendship from the owner org
						// (rental_id) toward this org: 20 when the injury ended the career and 10
						// otherwise.
						if( rental )
						{
							if( wd.wrestlerLife <= 0 )
							{
								ppd.AddOrgFriendship(wd.rental_id,i,-20);
							} else
							{
								ppd.AddOrgFriendship(wd.rental_id,i,-10);
							}
						}
						if( flg_message )
						{
							Add_EventData(message,Dialog_Event.SE.BAD,FP_EventBG.DAMEGE);
						}
					}
				}
			}
		}
	}
	void Add_BomOperation()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		foreach(FP_GroupData group in org.group)
		{
			foreach(WrestlerID id in group.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				// Only the player's wrestlers who are OK or rented and carry at least one
				// bomb-flagged part are candidates.
				if( wd.state != FP_WrestlerState.OK && wd.state != FP_WrestlerState.Renting)
				{
					continue;
				}
				List<FP_BodyParts> list = new List<FP_BodyParts>();
				for( FP_BodyParts i = FP_BodyParts.Neck;i < FP_BodyParts.Num; i ++)
				{
					if( wd.flg_parts_bom[(int)i] )
					{
						list.Add(i);
					}
				}
				if( list.Count == 0 )
				{
					continue;
				}
				// A failed roll ends the scan of the current group only; the next group's
				// candidates can still roll.
				if( !FP_ProgressData.CheckProbability(5))
				{
					break;
				}
				WrestlerParam wrestler = DataBase.GetWrestlerParam(id);
				Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BOMOPERATION,wrestler.name1),Dialog_Event.SE.GOOD,FP_EventBG.DAMEGE);
				// Offers the operation as choice 29. It returns after one offer, so at most one
				// operation is proposed per month.
				Add_SelectEventData(id,-1,29);
				group_count ++;
				return;
			}
		}
	}
	void Add_Retire()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		for( int i = 0;i < ppd.orgList.Count; i++)
		{
			FP_OrgData org =  ppd.orgList[i];
			for( int j = 0 ;j < org.group.Count; j ++)
			{
				FP_GroupData group = org.group[j];
				// group_max keeps the starting size and group_cnt counts down once per retiree, so
				// a group emptied by this month's retirements ends at 0 with a non-zero starting
				// size.
				int group_max = group.wrestler.Count;
				int group_cnt = group.wrestler.Count;
				foreach(WrestlerID id in group.wrestler)
				{
					FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
					if( wd == null )
					{
						continue;
					}
					// Hospitalized wrestlers are skipped even with no life left;
					// Add_Hospitalized_Injury returns player wrestlers in that case to OK so they
					// are retired here.
					if ( wd.wrestlerLife <= 0 && wd.state != FP_WrestlerState.InHospital )
					{
						wd.comebackCnt_Month = 0;
						wd.period = 0;
						// Retiring a rented wrestler costs the owner org 20 friendship toward the
						// renting org.
						if (wd.state == FP_WrestlerState.Renting)
						{
							ppd.AddOrgFriendship(wd.rental_id, i, -20);
						}
						wd.state = FP_WrestlerState.Retired;
						if( i == 0 )
						{
							WrestlerParam wrestler = DataBase.GetWrestlerParam(id);
							Add_EventData(Event_Text.Get_EventText(ORG_EVENT.RETIRE,wrestler.name1),Dialog_Event.SE.BAD,FP_EventBG.GOODBYE);
						} else
						if( wd.GetAveragePopularityRank() >= Rank.D )
						{
							// The constructor stores i in both point and org_id, so
							// Add_InfluentialFigure_Retire can look up the org by org_id.
							wrestler w = new wrestler(id,i);
							big_wrestler_list.Add(w);
						}
						group_cnt --;
					}
				}
				if( i == 0 )
				{
					// The player's first group (index 0) is never queued for dissolving; only
					// later groups emptied here are.
					if( j >= 1 )
					{
						if( group_cnt <= 0 && group_max > 0 )
						{
							delete_group_list.Add(org.Get_GroupName(j,0));
						}
					}
				}
			}
		}
		// Found free wrestlers who are OK and out of career life retire silently.
		for( int i = 0;i < 4; i ++ )
		{
			foreach( WrestlerID id in ppd.freeWrestlerList[i])
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				if( wd.state == FP_WrestlerState.OK )
				{
					if( wd.isFoundFreeWrestler)
					{
						if( wd.wrestlerLife <= 0)
						{
							wd.comebackCnt_Month = 0;
							wd.period = 0;
							wd.state = FP_WrestlerState.Retired;
						}
					}
				}
			}
		} 
	}
	void Add_InfluentialFigure_Retire()
	{
		// Reports and then empties the CPU retirements collected by Add_Retire; it must run after
		// it and before Add_Resigning fills the same list.
		if( big_wrestler_list.Count == 0 )
		{
			return;
		}
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		foreach(wrestler w in big_wrestler_list)
		{
			WrestlerParam param = DataBase.GetWrestlerParam(w.id);
			FP_OrgData org = ppd.orgList[w.org_id];
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BIG_RETIRE,org.name[1],param.name1),Dialog_Event.SE.BAD,FP_EventBG.GOODBYE);
		}
		big_wrestler_list.Clear();
	}
	void Add_GroupDeleteFromRetire()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// One dissolve message per name queued by Add_Retire; the list is cleared afterwards so
		// the names are not reported again.
		for( int i = 0 ;i < delete_group_list.Count; i ++ )
		{
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.GROUP_DISSOLVE,delete_group_list[i]),Dialog_Event.SE.BAD,FP_EventBG.BREAK_PROMISE);
		}
		delete_group_list.Clear();
	}
	void Add_Overseas()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// The first-overseas message is shown once, guarded by the DoneOverseasMatch flag set
		// below.
		if( ppd.CheckFlag(FP_ProgressFlag.DoneOverseasMatch) )
		{
			return;
		}
		MatchBookingData m_data = ppd.GetMatchBookingData_LastMonth(0);
		if( m_data == null )
		{
			return;
		}
		FP_Country country = FP_VenueDataMan.GetCountry(m_data.venue);
		FP_OrgData org = ppd.Get_playerOrganization();
		// Last month's first booking counts as overseas when its venue country differs from the
		// player org's home country.
		if( org.country == country)
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.OVERSEAS),Dialog_Event.SE.NORMAL,FP_EventBG.DESK);
		ppd.SetFlag(FP_ProgressFlag.DoneOverseasMatch,true);
	}
	void Add_ExposureBook()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		// Needs at least one fired wrestler, mp of 20000 or more, ten or more wrestlers and a
		// passed CheckProbability(25); a random fired wrestler is named and home popularity drops
		// by 10.
		if( ppd.wrestlerList_Fired.Count == 0 )
		{
			return;
		}
		if( org.mp < 20000 )
		{
			return;
		}
		if( org.GetWrestlerNum() < 10 )
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(25) )
		{
			return;
		}
		int rnd = UnityEngine.Random.Range(0,ppd.wrestlerList_Fired.Count);
		WrestlerID wrestler_id = ppd.wrestlerList_Fired[rnd];
		WrestlerParam wp = DataBase.GetWrestlerParam(wrestler_id);
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.EXPOSUREBOOK,wp.name1),Dialog_Event.SE.BAD,FP_EventBG.BOOK);
		org.AddOrgPopularity(org.country,-10);
	}
	void Add_Riot()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		if( !ppd.CheckFlag(FP_ProgressFlag.DoneMatchInThisMonth))
		{
			return;
		}
		// Only the first of last month's bookings with orgID 0 is judged. An average evaluation
		// above 40, a popularity rank below Rank.C in its venue country or attendance under 10000
		// cancels the riot; if no booking has orgID 0, the checks below still run.
		foreach( MatchBookingData m_data in ppd.matchBookingData_LastMonth)
		{
			FP_Country country = FP_VenueDataMan.GetCountry( m_data.venue);
			if( m_data.orgID != 0 )
			{
				continue;
			}
			if( m_data.Get_AverageEvaluation(false)> 40)
			{
				return;
			}
			int popularity = (org.popularity[(int)country]);
			Rank rank = FP_ProgressData.Get_Rank(popularity);
			if( rank < Rank.C ) 
			{
				return;
			}
			if( m_data.attendance < 10000 )
			{
				return;
			}
			break;
		}
		// The riot also needs a balance of at least 100,000,000 and a passed CheckProbability(25).
		int mpRef = 100000000;
		if( org.mp < mpRef )
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(25))
		{
			return;
		}
		for( FP_Country c = FP_Country.USA; c <FP_Country.Num; c++)
		{
			org.AddOrgPopularity(c,-5);
		}
		foreach( FP_GroupData g in org.group)
		{
			foreach( WrestlerID id in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				// Each wrestler loses a tenth of ep, truncated: ep 55 drops by 5 to 50.
				float down_ep = wd.ep * 0.1f;
				wd.ep -= (int)down_ep;
			}
		}
		// The fixed 20,000,000 loss is shown in the message and booked through AddMpEvent with
		// kind 28 for the current month.
		int moneyDown = 20000000;
		string down_money_str = FP_StringData.GetMoneyString(moneyDown);
		Add_EventData( Event_Text.Get_EventText(ORG_EVENT.RIOT,down_money_str),Dialog_Event.SE.BAD,FP_EventBG.BREAK_PROMISE);
		ppd.AddMpEvent(28,-moneyDown,ppd.date.month);
	}
	void Add_SponsorBroadcast() {
		// Adds the sponsor discard message only when FP_SponsorEvent reports an event this month.
		if (!FP_SponsorEvent.IsEvent ())
			return ;
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.SPONSOR_DISCARD),Dialog_Event.SE.BAD,FP_EventBG.BAD_END);
		return;
	}
	void Add_RevocationBroadcast()
	{
		// With no close, change or discard flag set there is nothing to report. Discard takes
		// precedence, with its own variant when a change comes with it, then close, then change,
		// so only one broadcast message appears.
		if (FP_BroadcastEvent.IsClose == false && FP_BroadcastEvent.IsChange == false && FP_BroadcastEvent.IsDiscard == false) {
			return;
		}
		if( FP_BroadcastEvent.IsDiscard == true ) {
			if( FP_BroadcastEvent.IsChange == true ) {
				Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BROADCAST_DISCARD_CHANGE),Dialog_Event.SE.BAD,FP_EventBG.BROADCAST);
			} else {
				Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BROADCAST_DISCARD),Dialog_Event.SE.BAD,FP_EventBG.BROADCAST);
			}
		} else if( FP_BroadcastEvent.IsClose == true ) {
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BROADCAST_END),Dialog_Event.SE.BAD,FP_EventBG.BROADCAST);
		} else if( FP_BroadcastEvent.IsChange == true ) {
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BROADCAST_CHANGE),Dialog_Event.SE.BAD,FP_EventBG.BROADCAST);
		}
	}		
	void Add_ContractBroadcast()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		List<FP_BroadcastData> broad_list = FP_BroadcastDataTable.GetBroadcastList();
		if( broad_list.Count == 0 )
		{
			return;
		}
		// No offer is made in a month that already changed or ended a broadcast contract.
		if( FP_BroadcastEvent.IsClose == true || FP_BroadcastEvent.IsChange == true || FP_BroadcastEvent.IsDiscard == true ) {
			return;
		}
		int hitRate = 50;
		// Range(0,100) below 50 cancels the offer, so an offer goes ahead on draws of 50 to 99.
		if( UnityEngine.Random.Range(0,100) < hitRate )
		{
			return;
		}
		int rnd = UnityEngine.Random.Range(0,broad_list.Count);
		FP_BroadcastData broad_data = broad_list[rnd];
		int language = (int)SaveData.inst.optionSettings.language;
		// With a main contract in slot 0, a follow-up offer goes into slot 1 only when that slot
		// is empty and slot 0 has at most 6 months left. The slot is filled as soon as the offer
		// is shown.
		if( ppd.regist_broadcast[0].BroadcastID != 0 )
		{
			if( ppd.regist_broadcast[1].BroadcastID != 0 )
			{
				return;
			}
			if( ppd.regist_broadcast[0].Contract_Month > 6 )
			{
				return;
			}
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BROADCAST_OFFER_NEXT1),Dialog_Event.SE.GOOD,FP_EventBG.BROADCAST);
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BROADCAST_OFFER_NEXT2,FP_StringData.Broadcast_Area_Name[language ,(int)broad_data.Area]),Dialog_Event.SE.GOOD,FP_EventBG.BROADCAST);
			Add_SelectEventData(WrestlerID.Invalid,-1,94);
			ppd.regist_broadcast[1].BroadcastID = broad_data.ID;
			ppd.regist_broadcast[1].Contract_Month = broad_data.ContractMonth;
		} else
		{
			string text = "";
			// Without a main contract the offer fills slot 0; the very first offer of the game
			// uses BROADCAST_FIRST and clears broadcast_first so later offers use
			// BROADCAST_OFFER1.
			if (ppd.broadcast_first) {
				text = Event_Text.Get_EventText (ORG_EVENT.BROADCAST_FIRST);
				ppd.broadcast_first = false;
			} else {
				text = Event_Text.Get_EventText (ORG_EVENT.BROADCAST_OFFER1);
			}
			Add_EventData(text,Dialog_Event.SE.GOOD,FP_EventBG.BROADCAST);
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BROADCAST_OFFER2,FP_StringData.Broadcast_Area_Name[language ,(int)broad_data.Area]),Dialog_Event.SE.GOOD,FP_EventBG.BROADCAST);
			Add_SelectEventData(WrestlerID.Invalid,-1,92);
			ppd.regist_broadcast[0].BroadcastID = broad_data.ID;
			ppd.regist_broadcast[0].Contract_Month = broad_data.ContractMonth;
		}
	}
	void Add_RevocationCooperate()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// A CPU org with an active broker contract cancels it when its friendship with the player
		// is 20 or less and CheckProbability(25) passes. Each cancellation also lowers the
		// player's friendship with every CPU org by 5.
		for (int i = 1; i < ppd.orgList.Count; ++i) {
			FP_OrgData org = ppd.orgList [i];
			if (org.brokerContractTerm <= 0) {
				continue;
			}
			if (ppd.GetOrgFriendship (0, i)> 20) {
				continue;
			}
			if (!FP_ProgressData.CheckProbability (25)) {
				continue;
			}
			Add_EventData (Event_Text.Get_EventText (ORG_EVENT.REVOCATION_COOPERATE, org.name [0]), Dialog_Event.SE.BAD, FP_EventBG.BREAK_PROMISE);
			org.brokerContractTerm = 0;
			for (int j = 1; j < ppd.orgList.Count; ++j) {
				ppd.AddOrgFriendship (0, j, -5);
			}
		}
	}
	void Add_Assistance()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		// Assistance is paid at most once per year through event_count[0], and only while mp is no
		// more than twice the monthly cost.
		if( ppd.event_count[0] > 0 )
		{
			return;
		}
		int salary = org.Get_Cost();
		if( org.mp > salary * 2) {
			return;
		}
		if( !FP_ProgressData.CheckProbability(10))
		{
			return;
		}
		Rank rank = org.GetAveragePopularityRank_Org();
		// The grant grows with the org's rank ordinal: ordinal 2 gives 2,000,000*3 = 6,000,000,
		// booked as kind 29.
		int get_money = 2000000 * ((int)rank + 1);
		string str = FP_StringData.GetMoneyString(get_money);
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.ASSISTANCE,str),Dialog_Event.SE.GOOD,FP_EventBG.PARTY);
		ppd.AddMpEvent(29,get_money,ppd.date.month);
		foreach( FP_GroupData g in org.group)
		{
			foreach( WrestlerID id in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				wd.AddTrust(-FacilityData.RefreshRoom_Effect(0,-5.0f));
			}
		}
		ppd.event_count[0] ++;
	}
	void Add_OtherBankruptcy()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		for (int i = 1;i < ppd.orgList.Count; i++)
		{
			FP_OrgData org = ppd.orgList[i];
			if( org.flg_bankruptcy )
			{
				continue;
			}
			// A threshold of 1 means any CPU org with one or more deficit months goes bankrupt in
			// this pass.
			int long_deficitMonth = 1;
			if( org.deficitMonth < long_deficitMonth )
			{
				continue;
			}
			string name = org.name[1];
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.OTHER_BANKRUPTCY,name),Dialog_Event.SE.NORMAL,FP_EventBG.BANKRUPTCY);
			org.flg_bankruptcy = true;
		}
	}
	void Add_PlayDome()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		// The dome unlock happens once, guarded by AvailableDome. It also needs home popularity at
		// or above Rank.D, a balance of 100,000,000 or more, ten wrestlers and a registered main
		// broadcaster.
		if( ppd.CheckFlag(FP_ProgressFlag.AvailableDome))
		{
			return;
		}
		Rank rank = FP_ProgressData.Get_Rank(org.popularity[(int)org.country]);
		if( rank < Rank.D )
		{
			return;
		}
		int cost = org.Get_Cost();
		if( org.mp < 100000000 )
		{
			return;
		}
		if( org.GetWrestlerNum() < 10 )
		{
			return;
		}
		FP_BroadcastData broad_data = FP_BroadcastDataTable.GetBroadcastData( ppd.regist_broadcast[0].BroadcastID);
		if( broad_data == null )
		{
			return;
		}
		// A dome needs a main broadcaster whose area is at least National.
		if( broad_data.Area < FP_BroadcastData.eArea.National)
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.PLAY_DOME),Dialog_Event.SE.GOOD,FP_EventBG.SATERIGHT);
		ppd.SetFlag(FP_ProgressFlag.AvailableDome,true);
	}
	void Add_Festival()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		// The festival can happen only in September, when the Showman style rank is below 4, at
		// least one wrestler is OK, the org's average rank is at or above Rank.D and
		// CheckProbability(30) passes.
		if( ppd.date.month != 9 )
		{
			return;
		}
		int style_rank = org.GetStyleRank(FP_MatchStyle.Showman);
		if( style_rank >= 4 )
		{
			return;
		}
		List<WrestlerID> enable_wrestler = org.GetWrestlerList(FP_WrestlerState.OK,WeightClassEnum.Any);
		if( enable_wrestler.Count <= 0 )
		{
			return;
		}
		if( org.GetAveragePopularityRank_Org() < Rank.D )
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(30))
		{
			return;
		}
		// The reward is 5 home popularity and 2 trust for every wrestler in the player's groups.
		org.AddOrgPopularity(org.country,5);
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.FESTIVAL),Dialog_Event.SE.GOOD,FP_EventBG.VICTORY);
		foreach( FP_GroupData g in org.group)
		{
			foreach( WrestlerID id in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				wd.AddTrust(2);
			}
		}
	}
	void Add_FoundScout()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		for( int i = 0 ;i < (int)ScoutID.Num; i ++)
		{
			// Only active scouts (period above 0) search. FP_Country.Num as the target stands for
			// any country, replaced here by a random index from 0 to 3.
			FP_Scout scout = ppd.scout[i];
			if (scout.period <= 0 )
			{
				continue;
			}
			FP_Country country = scout.country;
			if( country == FP_Country.Num )
			{
				country = (FP_Country)UnityEngine.Random.Range(0,4);
			}
			FP_MatchStyle search_style = ScoutManData.Get_Style((ScoutID)i);
			if( ScoutManData.CheckFindWrestler((ScoutID)i,country,search_style))
			{
				string country_name = FP_StringData.GetCountryString(country);
				WrestlerID wrestler_id = Get_FoundWrestlerID(country,search_style);
				// A successful search with no eligible wrestler counts as a failed month and
				// lowers scout_count, the same as a failed search.
				if( wrestler_id == WrestlerID.Invalid )
				{//スカウト失敗
					scout.scout_count --;
					continue;
				}
				WrestlerParam wrestler = DataBase.GetWrestlerParam(wrestler_id);
				Add_EventData(Event_Text.Get_EventText(ORG_EVENT.SCOUT_SUCCESS,ScoutManData.GetScoutName((ScoutID)i),country_name,wrestler.name1),Dialog_Event.SE.GOOD,FP_EventBG.SCOUT);
				//誕生年入力
				FP_WrestlerData wd = ppd.GetFPWrestlerData(wrestler_id);
				// The found wrestler's birth year is set with the same 1899 exception and cap as
				// WrestlerTalent, and career life is recomputed.
				if( wrestler.birthYear == 1899 )
				{
					wd.birthYear =wrestler.birthYear;
				} else
				{
					wd.birthYear = wrestler.birthYear + ( ppd.date.year - 1);
					if( wd.birthYear > 2004 + ( ppd.date.year -1 ))
					{
						wd.birthYear = 2004 + ( ppd.date.year -1 );
					}
				}
				wd.wrestlerLife = FP_WrestlerData.Get_WrestlerLife(wrestler,wd.birthYear,ppd.date.year);
				// Success ends the assignment, so Add_FailedScout, which skips scouts with period
				// 0, does not report this scout.
				scout.period = 0;
				scout.scout_count = 0;

			} else
			{
				scout.scout_count --;
			}
		}
	}
	WrestlerID Get_FoundWrestlerID(FP_Country country ,FP_MatchStyle search_style)
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// Candidates are free wrestlers in the country who are not yet found, missing or retired.
		// A random wrestler whose top style matches is preferred, otherwise any candidate is
		// taken. The pick is marked found so it cannot be drawn again, and Invalid is returned
		// when none qualifies.
		List<FP_WrestlerData> total_list = new List<FP_WrestlerData>();
		List<FP_WrestlerData> style_list = new List<FP_WrestlerData>();
		foreach( WrestlerID id in ppd.freeWrestlerList[(int)country])
		{
			FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
			if( wd == null )
			{
				continue;
			}
			if( wd.isFoundFreeWrestler )
			{
				continue;
			}
			if( wd.state == FP_WrestlerState.Missing )
			{
				continue;
			}
			if( wd.state == FP_WrestlerState.Retired)
			{
				continue;
			}
			total_list.Add(wd);
			if( wd.GetStyleByRank(0) == search_style)
			{
				style_list.Add(wd);
			}
		}
		if( style_list.Count > 0 )
		{
			int rnd = UnityEngine.Random.Range(0,style_list.Count);
			style_list[rnd].isFoundFreeWrestler = true;
			return style_list[rnd].wrestlerID;
		}
		if(total_list.Count > 0)
		{
			int rnd = UnityEngine.Random.Range(0,total_list.Count);
			total_list[rnd].isFoundFreeWrestler = true;
			return total_list[rnd].wrestlerID;
		}
		return WrestlerID.Invalid;
	}
	void Add_FailedScout()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		for( int i = 0 ;i < (int)ScoutID.Num; i ++)
		{
			FP_Scout scout = ppd.scout[i];
			// Runs after Add_FoundScout. Active scouts whose scout_count has reached 0 or below
			// are closed with a failure message.
			if (scout.period <= 0 )
			{
				continue;
			}
			if (scout.scout_count > 0 )
			{
				continue;
			}
			ScoutID id = (ScoutID)i;
			string scout_name = ScoutManData.GetScoutName(id);
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.SCOUT_FAILED,scout_name),Dialog_Event.SE.BAD,FP_EventBG.OFFICE);
			scout.period = 0;
		}
	}
	void Add_Get_SingleTitle()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// Belts with a changed holder and a single holder (playerNum 0) are announced only when
		// the winner belongs to the player. The flag is cleared only for announced belts, so other
		// belts keep it for the tag checks that follow.
		foreach(FP_BeltData belt in ppd.org_belt)
		{
			if (!belt.flg_change_Holder)
			{
				continue;
			}
			if( belt.data.playerNum != 0 )
			{
				continue;
			}
			WrestlerID winner_id = belt.data.wrestlerID[0];
			if (!FP_ParamUtil.IsWrestlerBelongingToPromoter( winner_id , 0 ))
			{
				continue;
			}
			int org_id = ppd.GetWrestlerOrgID(winner_id);
			string org_name = ppd.Get_OrgName(org_id, 1, false);
			WrestlerParam winner = DataBase.GetWrestlerParam( winner_id);
			string event_text = Event_Text.Get_EventText(ORG_EVENT.CHANGE_BELT_SINGLE,org_name,winner.name1,belt.GetBeltName_ForMessageText());
			Add_EventData(event_text,Dialog_Event.SE.NORMAL,FP_EventBG.VICTORY);
			belt.flg_change_Holder = false;
		}
	}
	void Add_Get_TagTitle()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		foreach(FP_BeltData belt in ppd.org_belt)
		{
			if (!belt.flg_change_Holder)
			{
				continue;
			}
			if( belt.data.playerNum != TagType.Tag )
			{
				continue;
			}
			WrestlerID winner1_id = belt.data.wrestlerID[0];
			WrestlerID winner2_id = belt.data.wrestlerID[1];
			
			// A tag change is announced when either holder belongs to the player.
			if (!FP_ParamUtil.IsWrestlerBelongingToPromoter( winner1_id , 0 ) && !FP_ParamUtil.IsWrestlerBelongingToPromoter( winner2_id , 0 ))
			{
				continue;
			}
			string name1 = DataBase.GetWrestlerParam( winner1_id).name1;
			string name2 = DataBase.GetWrestlerParam( winner2_id).name1;
			string event_text = Event_Text.Get_EventText(ORG_EVENT.CHANGE_BELT_TAG,name1,name2,belt.GetBeltName_ForMessageText());
			Add_EventData(event_text,Dialog_Event.SE.NORMAL,FP_EventBG.VICTORY);
			belt.flg_change_Holder = false;

		}
	}
	void Add_Get_6ManTagTitle()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		foreach(FP_BeltData belt in ppd.org_belt)
		{
			if (!belt.flg_change_Holder)
			{
				continue;
			}
			if( belt.data.playerNum != TagType.SixManTag )
			{
				continue;
			}
			WrestlerID winner1_id = belt.data.wrestlerID[0];
			WrestlerID winner2_id = belt.data.wrestlerID[1];
			WrestlerID winner3_id = belt.data.wrestlerID[2];
			
			// A six-man change is announced when any of the three holders belongs to the player.
			if (!FP_ParamUtil.IsWrestlerBelongingToPromoter( winner1_id , 0 ) && !FP_ParamUtil.IsWrestlerBelongingToPromoter( winner2_id , 0 ) && !FP_ParamUtil.IsWrestlerBelongingToPromoter( winner3_id , 0 ))
			{
				continue;
			}
			string name1 = DataBase.GetWrestlerParam( winner1_id).name1;
			string name2 = DataBase.GetWrestlerParam( winner2_id).name1;
			string name3 = DataBase.GetWrestlerParam( winner3_id).name1;

			string event_text = Event_Text.Get_EventText(ORG_EVENT.CHANGE_BELT_6MANTAG,name1,name2,name3,belt.GetBeltName_ForMessageText());
			Add_EventData(event_text,Dialog_Event.SE.NORMAL,FP_EventBG.VICTORY);
			belt.flg_change_Holder = false;

		}
	}
	void Add_Discontent()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		float trust = 0 ;
		foreach( FP_GroupData g in org.group)
		{
			foreach( WrestlerID id in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				trust += wd.trust;
			}
		}
		// Sums trust over the player's wrestlers and divides by the wrestler count; an average
		// above 40 skips the message.
		trust /= org.GetWrestlerNum();
		if( trust > 40 )
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.DISCONTENT),Dialog_Event.SE.BAD,FP_EventBG.DESK);
	}
	void Add_Consultation()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		List<wrestler> enable_wrestler = new List<wrestler>();
		FP_OrgData org = ppd.Get_playerOrganization();
		foreach(FP_GroupData g in org.group)
		{
			foreach( WrestlerID id in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				if( wd.state != FP_WrestlerState.OK )
				{
					continue;
				}
				// Candidates are OK wrestlers with trust of 40 or less, keyed by average
				// popularity; CheckProbability(10) gates the whole event.
				if( wd.trust <= 40 )
				{
					float total_popularity = wd.GetAveragePopularity();
					enable_wrestler.Add( new wrestler(id,(int)total_popularity) );
				}
			}
		}
		if( enable_wrestler.Count == 0 )
		{
			return;
		}
		int rate = 10;
		if( !FP_ProgressData.CheckProbability(rate))
		{
			return;
		}
		// After sorting with CompareAccount the most popular candidate is first, and the loop ends
		// after that one.
		enable_wrestler.Sort(CompareAccount);
		foreach(wrestler con_wrestler in enable_wrestler )
		{
			WrestlerParam param = DataBase.GetWrestlerParam( con_wrestler.id );
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.CONSULTATION_SELECT1,param.name1),Dialog_Event.SE.BAD,FP_EventBG.CONSULTATION);
			// Three pages all carry event_no 47 and the same group number; the second also sets
			// flg_tri.
			Add_SelectEventData(con_wrestler.id,-1,47);
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.CONSULTATION_SELECT2,param.name1),Dialog_Event.SE.NONE,FP_EventBG.CONSULTATION);
			Add_SelectEventData(con_wrestler.id,-1,47,true);
			int saraly = ppd.GetFPWrestlerData(con_wrestler.id).Get_Saraly();
			// The quoted salary is the wrestler's salary times the org's rank ordinal plus 1:
			// salary 500,000 at ordinal 2 gives 1,500,000.
			int rank = (int)org.GetAveragePopularityRank_Org() +1;
			saraly *= rank;
			string saraly_str = FP_StringData.GetMoneyString(saraly);
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.CONSULTATION_SELECT3,saraly_str,param.name1),Dialog_Event.SE.NONE,FP_EventBG.CONSULTATION);
			Add_SelectEventData(con_wrestler.id,-1,47);
			// Recorded so the salary and resigning checks later in the month skip this wrestler;
			// group_count is raised only after the three pages.
			consultation_wrestler = con_wrestler.id;
			group_count ++;
			break;
		}

	}
	void Add_SalaryCheapDiscontent()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		foreach(FP_GroupData g in org.group)
		{
			foreach( WrestlerID wid in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(wid);
				if( wd == null )
				{
					continue;
				}
				if( wid == consultation_wrestler )
				{
					continue;
				}
				if( salary_changeless_wrestler.Exists(w => w.id == wid ))
				{
					continue;
				}
				if( wd.state != FP_WrestlerState.OK )
				{
					continue;
				}
				// Only wrestlers whose stress reached 1000 in Add_SalaryStress this month qualify,
				// and this check takes those paid below the parameter salary.
				if( wd.salaryStress < 1000 )
				{
					continue;
				}
				int saraly = wd.Get_Saraly();
				int slaray_param = wd.Get_SalaryFromParam();
				if( saraly < slaray_param)
				{
					salary_cheap_wrestler.Add( new wrestler( wid,wd.salaryStress));
				}
			}
		}
		if( salary_cheap_wrestler.Count == 0 )
		{
			return;
		}
		int rate = 100;
		if( !FP_ProgressData.CheckProbability(rate) )
		{
			return;
		}
		// Sorted by stress, highest first; each listed wrestler gets a separate BAD message.
		salary_cheap_wrestler.Sort(CompareAccount);
		foreach(wrestler sc_wrestler in salary_cheap_wrestler)
		{
			WrestlerParam param = DataBase.GetWrestlerParam(sc_wrestler.id );
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.SALARY_CHEAP_DISCONTENT,param.name1),Dialog_Event.SE.BAD,FP_EventBG.DESK);
		}
	}
	void Add_SalaryChangelessDiscontent()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		foreach(FP_GroupData g in org.group)
		{
			foreach( WrestlerID wid in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(wid);
				if( wd == null )
				{
					continue;
				}
				if( wid == consultation_wrestler )
				{
					continue;
				}
				if( salary_cheap_wrestler.Exists(w => w.id == wid ))
				{
					continue;
				}
				if( wd.state != FP_WrestlerState.OK )
				{
					continue;
				}
				if( wd.salaryStress < 1000 )
				{
					continue;
				}
				int saraly = wd.Get_Saraly();
				int slaray_param = wd.Get_SalaryFromParam();
				// Takes the complement of Add_SalaryCheapDiscontent: wrestlers at 1000 stress paid
				// at or above the parameter salary, excluding anyone already in the cheap list.
				if( saraly >= slaray_param)
				{
					salary_changeless_wrestler.Add( new wrestler( wid,wd.salaryStress));
				}
			}
		}
		if( salary_changeless_wrestler.Count == 0 )
		{
			return;
		}
		int rate = 100;
		if( !FP_ProgressData.CheckProbability(rate) )
		{
			return;
		}
		salary_changeless_wrestler.Sort(CompareAccount);
		foreach(wrestler sc_wrestler in salary_changeless_wrestler)
		{
			WrestlerParam param = DataBase.GetWrestlerParam(sc_wrestler.id );
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.SALARY_CHANGELESS_DISCONTENT,param.name1),Dialog_Event.SE.BAD,FP_EventBG.DESK);
		}
	}
	void Add_Resigning()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		for( int i = 0 ;i < ppd.orgList.Count; i ++ )
		{
			FP_OrgData org = ppd.orgList[i];
			List<wrestler> enable_cpu_wrestler = new List<wrestler>();
			foreach (FP_GroupData g in org.group)
			{
				foreach (WrestlerID wid in g.wrestler)
				{
					FP_WrestlerData wd = ppd.GetFPWrestlerData(wid);
					if( wd == null )
					{
						continue;
					}
					if (wd.state != FP_WrestlerState.OK)
					{
						continue;
					}
					// Per org, the candidates are OK wrestlers with trust of 20 or less who are
					// not tied up in consultation or salary events.
					if (wd.trust > 20)
					{
						continue;
					}
					if (wid == consultation_wrestler)
					{
						continue;
					}
					if (salary_cheap_wrestler.Exists(w => w.id == wid))
					{
						continue;
					}
					if (salary_changeless_wrestler.Exists(w => w.id == wid))
					{
						continue;
					}
					float total_popularity = wd.GetAveragePopularity();
					enable_cpu_wrestler.Add(new wrestler(wid, (int)total_popularity));
				}
			}
			if (enable_cpu_wrestler.Count == 0)
			{
				continue;
			}
			enable_cpu_wrestler.Sort(CompareAccount);
			FP_WrestlerData data = ppd.GetFPWrestlerData(enable_cpu_wrestler[0].id);
			// The most popular candidate leaves with a chance of 10-trust/4, never below 5: trust
			// 8 gives 8 and trust 20 gives 5.
			int rate = 10 - (data.trust / 4 );
			if( rate < 5 )
			{
				rate = 5;
			}
			if (!FP_ProgressData.CheckProbability(rate))
			{
				continue;
			}
			FP_AnomalyOrgID anomalyID = FP_ParamUtil.CountryToAnmalyOrgID(org.country);
			ppd.TransferWrestler(enable_cpu_wrestler[0].id,(int)anomalyID);
			// The org loses, per country, the leaving wrestler's popularity rank ordinal there,
			// doubled at home: ordinal 3 at home costs 6.
			for( FP_Country c = FP_Country.USA; c <FP_Country.Num; c ++)
			{
				int popularityd_dawn = (int)FP_ProgressData.Get_Rank(data.popularity[(int)c]);
				if( c == org.country )
				{
					org.AddOrgPopularity(c,-popularityd_dawn * 2);
				} else
				{
					org.AddOrgPopularity(c,-popularityd_dawn);
				}
			}
			// The wrestler now sits in the anomaly org for the org's country and is marked found.
			data.isFoundFreeWrestler = true;
			if( i == 0 )
			{
				string wrestler_name = DataBase.GetWrestlerParam( enable_cpu_wrestler[0].id).name1;
				Add_EventData(Event_Text.Get_EventText(ORG_EVENT.RESIGNING,wrestler_name),Dialog_Event.SE.BAD,FP_EventBG.GOODBYE);
			} else
			if( data.GetAveragePopularityRank() >= Rank.D )
			{
				// The entry was built with average popularity in both fields, so org_id is
				// overwritten with the org index before queuing.
				enable_cpu_wrestler[0].org_id = i;
				big_wrestler_list.Add(enable_cpu_wrestler[0]);	
			}
		}
	}
	void Add_InfluentialFigure_Resigning()
	{
		// Reports and empties the CPU departures queued by Add_Resigning.
		if( big_wrestler_list.Count == 0 )
		{
			return;
		}
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		foreach(wrestler w in big_wrestler_list)
		{
			WrestlerParam param = DataBase.GetWrestlerParam(w.id);
			FP_OrgData org = ppd.orgList[w.org_id];
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BIG_RESIGNING,org.name[1],param.name1),Dialog_Event.SE.BAD,FP_EventBG.GOODBYE);
		}
		big_wrestler_list.Clear();
	}
	void Add_GroupDissolve()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		List<int> del_list = new List<int>();
		// Index 0 is skipped, so the player's first group is never dissolved. Each empty later
		// group gets a message and is queued by order_id.
		for( int id = 1;id < org.group.Count; id ++)
		{
			FP_GroupData g = org.group[id];
			if( g.wrestler.Count > 0 )
			{
				continue;
			}
			del_list.Add(g.order_id);
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.GROUP_DISSOLVE,org.Get_GroupName(id,0)),Dialog_Event.SE.BAD,FP_EventBG.BREAK_PROMISE);
		}
		if(del_list.Count == 0 )
		{
			return;
		}
		// Removal matches by order_id rather than by the indexes from the scan, because each
		// RemoveAt shifts the later indexes. Set_GroupOrder(0) then runs once after all removals.
		foreach( int del in del_list)
		{
			for( int i = 0;i < org.group.Count; i ++)
			{
				if( org.group[i].order_id != del )
				{
					continue;
				}
				org.group.RemoveAt(i);
				break;
			}
		}
		ppd.Set_GroupOrder(0);
	}
	void Add_DeleteGroupGoods()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		// Group goods are withdrawn when they are on sale and only one group remains.
		if( !org.goods[4] )
		{
			return;
		}
		if( org.group.Count > 1 )
		{
			return;
		}
		org.goods[4] = false;
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.GROUP_GOODS_DELETE),Dialog_Event.SE.BAD,FP_EventBG.SHOP);
	}
	void Add_Backbiting()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		int check_num = 0;
		// Counts wrestlers with trust of 30 or less and ambition of 5 or more, stopping at the
		// fifth. Fewer than five means no event, and CheckProbability(10) decides the rest.
		foreach( FP_GroupData g in org.group)
		{
			bool flg = false;
			foreach( WrestlerID id in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				if( wd.trust > 30 )
				{
					continue;
				}
				if( FP_ParamUtil.GetAmbition(id) < 5 )
				{
					continue;
				}
				check_num ++ ;
				if( check_num < 5 )
				{
					continue;
				}
				flg = true;
				break;
			}
			if(flg)
			{
				break;
			}
		}
		if( check_num < 5 )
		{
			return;
		}
		int rate = 10;
		if( !FP_ProgressData.CheckProbability(rate) ) {
			return;
		}
		foreach( FP_GroupData g in org.group)
		{
			foreach( WrestlerID id in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				// Every wrestler in the player's groups loses trust by the amount
				// RefreshRoom_Effect returns for 2.0.
				wd.AddTrust(-FacilityData.RefreshRoom_Effect(0,2.0f));
			}
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BACKBITING),Dialog_Event.SE.BAD,FP_EventBG.RECEPTION);
	}
	void Add_StrongOpposition()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// Strong opposition appears at most once per year through event_count[1].
		if( ppd.event_count[1] > 0 )
		{ 
			return;
		}
		FP_OrgData org = ppd.Get_playerOrganization();
		int check_num = 0;
		foreach( FP_GroupData g in org.group)
		{
			foreach( WrestlerID id in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				if( wd.trust > 30 )
				{
					continue;
				}
				if( FP_ParamUtil.GetAmbition(id) < 5 )
				{
					continue;
				}
				check_num ++ ;
				if( check_num < 5 )
				{
					continue;
				}
				// From the fifth qualifying wrestler on, each qualifying wrestler rolls. A failed
				// roll leaves the current group, while a qualifying wrestler in a later group
				// rolls again because check_num stays at 5 or more.
				int rate = 10;
				if( !FP_ProgressData.CheckProbability(rate) )
				{
					break;
				}
				Add_EventData(Event_Text.Get_EventText(ORG_EVENT.STRONG_OPPOSITION),Dialog_Event.SE.BAD,FP_EventBG.RECEPTION);
				ppd.event_count[1] ++;
				return;
			}

		}
	}
	int DecideAccidentOrg()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		List<int> org_list = new List<int>();
		// Picks a random solvent org that has a wrestler with trust of 30 or less, and returns -1
		// when there is none.
		for( int i = 0 ;i < ppd.orgList.Count; i++ )
		{
			FP_OrgData org = ppd.orgList[i];
			if( org.flg_bankruptcy )
			{
				continue;
			}
			if( org.IsExistWrestler_TrustIsLessOrEqual(30) )
			{
				org_list.Add(i);
			}
		}
		if( org_list.Count == 0 )
		{
			return -1;
		}
		return org_list[UnityEngine.Random.Range(0,org_list.Count)];
	}
	void Add_Incident()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		int rate = 5;
		if( !FP_ProgressData.CheckProbability(rate))
		{
			return;
		}
		int org_id = DecideAccidentOrg();
		if( org_id < 0 )
		{
			return;
		}
		FP_OrgData org = ppd.orgList[org_id];
		WrestlerID wrestler_id = org.GetWrestler_Accident();
		if( wrestler_id == WrestlerID.Invalid )
		{
			return;
		}
		FP_WrestlerData wd = ppd.GetFPWrestlerData(wrestler_id);
		FP_Country popularity_country = org.country;
		// Draws 0 to 99: under 10 is a car crash (10%), 10 to 29 an assault (20%), 30 to 94 a
		// brawl (65%) and 95 to 99 a hit and run (5%).
		int random = UnityEngine.Random.Range(0,100);
		string orgname = org.name[1];
		string wrestlername = DataBase.GetWrestlerParam(wrestler_id).name1;
		string place;
		if( random < 10 )
		{
			place = (SaveData.inst.optionSettings.language == Language.EN)? "causing a car crash" : "交通事故";
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.INCIDENT, orgname, wrestlername, place), Dialog_Event.SE.BAD, FP_EventBG.DESK);
			wd.popularity[(int)popularity_country] -= 5;
			if( wd.popularity[(int)popularity_country] < 0 )
			{
				wd.popularity[(int)popularity_country] = 0;
			}
		} else if( random < 30)
		{
			place = (SaveData.inst.optionSettings.language == Language.EN)? "aggravated assault" : "暴力事件";
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.INCIDENT, orgname, wrestlername, place), Dialog_Event.SE.BAD, FP_EventBG.DESK);
			int charisma = FP_ParamUtil.GetCharisma(wrestler_id);
			// In an assault, a wrestler whose top style is Hardcore gains popularity equal to
			// charisma, capped at 100; others lose the same amount, floored at 0.
			if(wd.GetStyleByRank(0) == FP_MatchStyle.Hardcore)
			{
				wd.popularity[(int)popularity_country] += (charisma);
				if( wd.popularity[(int)popularity_country] > 100 )
				{
					wd.popularity[(int)popularity_country] = 100;
				}
			} else
			{
				wd.popularity[(int)popularity_country] -= (charisma);
				if( wd.popularity[(int)popularity_country] < 0 )
				{
					wd.popularity[(int)popularity_country] = 0;
				}
			}
		} else if( random < 95 )
		{
			place = (SaveData.inst.optionSettings.language == Language.EN)? "inciting violence" : "乱闘事件";
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.INCIDENT,orgname,wrestlername,place),Dialog_Event.SE.BAD,FP_EventBG.DESK);
			FP_MatchStyle style = org.GetStyleByRank(0);
			// A brawl changes the org's popularity: +5 when its top style is Hardcore or Showman,
			// -3 otherwise.
			if( style == FP_MatchStyle.Hardcore || style == FP_MatchStyle.Showman)
			{
				org.AddOrgPopularity(popularity_country,5);
			} else
			{
				org.AddOrgPopularity(popularity_country,-3);
			}
		} else
		{
			place = (SaveData.inst.optionSettings.language == Language.EN)? "a hit - and - run" : "人身事故";
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.INCIDENT,orgname,wrestlername,place),Dialog_Event.SE.BAD,FP_EventBG.DESK);
			// The hit and run costs a tenth of hp and ep, truncated, plus 5 popularity in the
			// org's home country.
			wd.hp -= (int)(wd.hp * 0.1f);
			if( wd.hp < 0 )
			{
				wd.hp = 0 ;
			}
			wd.ep -= (int)(wd.ep * 0.1f);
			if( wd.hp < 0 )
			{
				wd.ep = 0 ;
			}
			wd.popularity[(int)popularity_country] -= 5;
			if( wd.popularity[(int)popularity_country] < 0 )
			{
				wd.popularity[(int)popularity_country] = 0;
			}
		}
	}
	void Add_Charity()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// Charity appears at most twice a year. It needs CheckProbability(5) and an OK wrestler
		// with charisma of 5 or more, and it changes no stats.
		if( ppd.event_count[2] >= 2 )
		{
			return;
		}
		int rate = 5;
		if( !FP_ProgressData.CheckProbability(rate))
		{
			return;
		}
		FP_OrgData org = ppd.Get_playerOrganization();
		foreach(FP_GroupData g in org.group)
		{
			foreach( WrestlerID id in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				if( wd.state != FP_WrestlerState.OK)
				{
					continue;
				}
				if( FP_ParamUtil.GetCharisma(id) < 5 )
				{
					continue;
				}
				Add_EventData(Event_Text.Get_EventText(ORG_EVENT.CHARITY),Dialog_Event.SE.GOOD,FP_EventBG.CHARITY);
				ppd.event_count[2] ++;
				return;
			}
		}
	}
	void Add_MagazinInterview()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		// At most five interviews per year, only while the org's average rank is at or below
		// Rank.C in enum order; a random country from 0 to 3 gains 5 popularity.
		if( ppd.event_count[3] >= 5 )
		{
			return;
		}
		Rank rank = org.GetAveragePopularityRank_Org();
		if( rank > Rank.C ){
			return;
		}
		if( !FP_ProgressData.CheckProbability(10))
		{
			return;
		}
		FP_Country country = (FP_Country)UnityEngine.Random.Range(0,4);
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.MAGAZINE_INTERVIEW,FP_StringData.GetCountryString(country)),Dialog_Event.SE.GOOD,FP_EventBG.BOOK);
		org.AddOrgPopularity(country,5);
		ppd.event_count[3] ++;
	}
	void Add_AppearedTV()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		// At most two TV spots a year, with rank at or below Rank.D and CheckProbability(5). The
		// random wrestler must not be hospitalized, training or retired.
		if( ppd.event_count[4] >= 2 )
		{
			return;
		}
		Rank rank = org.GetAveragePopularityRank_Org();
		if( rank > Rank.D )
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(5))
		{
			return;
		}
		WrestlerID wrestler_id = org.GetWrestlerAtRandom();
		if( wrestler_id == WrestlerID.Invalid )
		{
			return;
		}
		FP_WrestlerData wd = ppd.GetFPWrestlerData(wrestler_id);
		if( wd.state == FP_WrestlerState.InHospital ||
			wd.state == FP_WrestlerState.Training ||
			wd.state == FP_WrestlerState.Retired
		)
		{
			return;
		}	
		WrestlerParam wrestler = DataBase.GetWrestlerParam(wd.wrestlerID);
		FP_Country country = (FP_Country)UnityEngine.Random.Range(0,4);
		string[] program1 = { "North American comedy show, Live from New Jersey." , "Japanese talk show, Tetsuya's Room.","Mexican variety show, Sabado Pequeno.","European sports program, Globe of Sport."}; 
		string[] program2 = {"アメリカのコメディー番組｢サンデーモーニングライブ｣","日本のトーク番組｢テツヤの部屋｣","メキシコのバラエティー番組「タコス早喰いバトル」","ヨーロッパのスポーツ番組「マッチョ・トゥデイ」" };
		// The program name is picked from the language and the random country index, which also
		// picks the entry in each array.
		string program = (SaveData.inst.optionSettings.language == Language.EN)? program1[(int)country] : program2[(int)country];
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.APPEARED_TV,program,wrestler.name1),Dialog_Event.SE.GOOD,FP_EventBG.INTERVIEW);
		ppd.event_count[4] ++;
	}
	void Add_ProhibitionBoxLunch()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		if(!org.goods[6] )
		{
			return;
		}
		if( org.mp < 10000 )
		{
			return;
		}
		foreach( FP_GroupData g in org.group)
		{
			foreach( WrestlerID id in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				Rank rank = wd.GetAveragePopularityRank();
				// Each group's scan stops at its first wrestler with a rank at or below Rank.D,
				// where CheckProbability(5) is made. Success withdraws item 6, costs 5 popularity
				// in every country and names that wrestler.
				if( rank > Rank.D )
				{
					continue;
				}
				if( !FP_ProgressData.CheckProbability(5))
				{
					break;
				}
				WrestlerParam wrestler = DataBase.GetWrestlerParam(wd.wrestlerID);			
				org.goods[6 ] = false;
				for( FP_Country c = FP_Country.USA; c <FP_Country.Num; c ++)
				{
					org.AddOrgPopularity(c,-5);
				}
				Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BOXLUNCH,wrestler.name1),Dialog_Event.SE.BAD,FP_EventBG.SHOP);
				break;
			}

		}
	}
	void Add_GoodsTheft()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		// Theft needs every goods slot active, mp of 20000 or more, a rank at or above Rank.C and
		// CheckProbability(10); it then clears slots 0 to 6.
		for( int i = 0 ;i < org.goods.Length; i ++)
		{
			if( !org.goods[i] )
			{
				return;
			}
		}
		if( org.mp < 20000 )
		{
			return;
		}
		if( org.GetAveragePopularityRank_Org() < Rank.C )
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(10))
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.GOODSTHEFT),Dialog_Event.SE.BAD,FP_EventBG.GOODS);
		for( int i =0;i < 7; i ++)
		{
			ppd.Get_playerOrganization().goods[i] = false;
		}
		return;
	}
	void Add_DvdHit()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		if( !org.goods[2] )
		{
			return;
		}
		if( !ppd.CheckFlag(FP_ProgressFlag.DoneMatchInThisMonth))
		{
			return;
		}
		MatchBookingData m_data = ppd.GetMatchBookingData_LastMonth(0);
		// A DVD hit needs a match this month with an average evaluation of 80 or more, a rank at
		// or below Rank.D and CheckProbability(5); the entry carries 1000.
		if( m_data.Get_AverageEvaluation(false) < 80 )
		{
			return;
		}
		if( org.GetAveragePopularityRank_Org() > Rank.D )
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(5)) 
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.DVD_HIT),Dialog_Event.SE.GOOD,FP_EventBG.GOODS,1000);
	}
	void Add_GoodsHit()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		for( int id = 0 ;id < ppd.goods.Length; id ++ )
		{
			// Only registered goods on sale with a hit-terms record are checked. All terms must
			// pass, and an unknown term type fails the item.
			FP_GoodsData goods = FP_GoodsDataTable.GetGoodsData(ppd.goods[id].GoodsID);
			FP_GoodsHitTerms terms = FP_GoodsHitTermsTable.GetGoodsHitTerms(goods.HitID);
			string group_name = "";
			if (ppd.goods[id].State != FP_UserGoodsData.eState.Sale) {
				continue;
			}
			if( terms == null )
			{
				continue;
			}
			MatchBookingData m_data = ppd.GetMatchBookingData_LastMonth(0); 
			bool flg = true;
			for( int i = 0;i < terms.Type.Length; i ++)
			{
				switch( terms.Type[i] )
				{
					case FP_GoodsHitTerms.eType.random:
						if( !FP_ProgressData.CheckProbability(terms.Value[i]))
						{
							flg = false;
						}
					break;
					case FP_GoodsHitTerms.eType.match:
						if( !ppd.CheckFlag(FP_ProgressFlag.DoneMatchInThisMonth))
						{
							flg = false;
						}
					break;
					case FP_GoodsHitTerms.eType.satisfaction:
						if( m_data == null )
						{
							flg = false;
						}else
						if( m_data.Get_AverageEvaluation(false) < terms.Value[i])
						{
							flg = false;
						}
					break;
					case FP_GoodsHitTerms.eType.org_country:
						if( terms.Value[i] != (int)org.country)
						{
							flg = false;
						}
					break;
					case FP_GoodsHitTerms.eType.org_style:
						if( terms.Value[i] != (int)org.style)
						{
							flg = false;
						}
					break;
					case FP_GoodsHitTerms.eType.org_average_less_rank:
						if( (int)org.GetAveragePopularityRank_Org() > terms.Value[i] )
						{
							flg = false;
						}
					break;
					case FP_GoodsHitTerms.eType.country_Arank_wrestler_num:
						if( org.GetCountryRankWrestlerNum(Rank.A,org.country) < terms.Value[i] )
						{
							flg = false;
						}
					break;
					// A group wins when two or more of last month's matches count for it; the
					// first group from index 1 on is taken, and its name fills the message.
					case FP_GoodsHitTerms.eType.group_win:
						if( m_data == null )
						{
							flg = false;
						} else
						{
							int[] hit_num = new int[org.group.Count];
							int[] point   = new int[org.group.Count];
							for( int j = 0;j < m_data.matchList.Count; j ++)
							{
								int group_id = m_data.matchList[j].Get_Check_GroupID(true);
								if( group_id == -1 )
								{
									continue;
								}
								hit_num[group_id] ++;
								point[group_id]   += m_data.matchList[j].matchEvaluation;
							}
							int check_result = -1;
							for( int j = 1;j < hit_num.Length; j ++)
							{
								if( hit_num[j] >= 2 )
								{
									check_result = j;
									point[j] = point[j] / hit_num[j];
									break;
								}
							}
							if (check_result == -1)
							{//勝利判定
								flg = false;
							} else
							{
								group_name = org.Get_GroupName(check_result, 1);
							}
						}
						break;
					default : flg = false;break;
				}
			}
			if( flg )
			{
				// A BuyNum of -1 sells the whole stock, and any other value is capped at stock:
				// BuyNum 50 with 30 in stock sells 30, leaves 0 and marks the item out of stock.
				// Income is sold count times price, booked as kind 1100 plus the goods id.
				int hit_num = terms.BuyNum;
				if(hit_num == -1)
				{
					hit_num = ppd.goods[id].Stock;
				}
				if( hit_num > ppd.goods[id].Stock )
				{
					hit_num = ppd.goods[id].Stock;
				}
				ppd.goods[id].Stock -= hit_num;
				if( ppd.goods[id].Stock == 0 )
				{
					ppd.goods[id].State = FP_UserGoodsData.eState.No_stock;
				}
				long add_money = hit_num * goods.Price;
				if( add_money > 0 )
				{
					ppd.AddMpEvent(1100 + goods.ID,add_money,ppd.date.month);
				}
				Add_EventData(Event_Text.Get_EventText(terms.EventId,group_name),Dialog_Event.SE.GOOD,FP_EventBG.GOODS);
			}
		}
	}
	void Add_GroupGoods()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		if( !org.goods[4] )
		{
			return;
		}
		if( !ppd.CheckFlag(FP_ProgressFlag.DoneMatchInThisMonth) )
		{
			return;
		}
		MatchBookingData m_data = ppd.GetMatchBookingData_LastMonth(0);
		if( m_data == null )
		{
			return;
		}
		int[] hit_num = new int[org.group.Count];  
		int[] point   = new int[org.group.Count]; 
		// First pass: the first group from index 1 with two or more matches is judged for a hit,
		// needing an average evaluation of 80 or more, an average group popularity rank at or
		// above Rank.D and CheckProbability(5). Once a group is found no bad result is checked.
		for( int i = 0;i < m_data.matchList.Count; i ++ )
		{
			int group_id = m_data.matchList[i].Get_Check_GroupID(true);
			if( group_id == -1 )
			{
				continue;
			}
			hit_num[group_id] ++;
			point[group_id] += m_data.matchList[i].matchEvaluation;
		}
		int check_result = -1;
		for( int i = 1;i < hit_num.Length; i ++ )
		{
			if (hit_num [i] >= 2) {
				check_result = i;
				point [i] = point [i] / hit_num [i];
				break;
			} 
		}
		int aveapopu = 0;
		if( check_result != -1 )
		{
			if( point[check_result] < 80 )
			{
				return;
			}
			for( int i = 0; i < (int)FP_Country.Num; ++i)
			{
				aveapopu += org.group[check_result].Get_Popularity((FP_Country)i);
			}
			// Average group popularity is the sum over all countries divided by 4: 40, 20, 30 and
			// 10 give 25.
			aveapopu = aveapopu /  4;
			if( FP_ProgressData.Get_Rank(aveapopu) < Rank.D )
			{
				return;

			}
			if( !FP_ProgressData.CheckProbability(5))
			{
				return;
			}
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.GROUP_GOODS_HIT,org.Get_GroupName(check_result,0)),Dialog_Event.SE.GOOD,FP_EventBG.GOODS,2000);
			return;
		}
		// Second pass: the first group that had no two-match count but some matches under
		// Get_Check_GroupID(false), or else the group with no entry, can flop. It needs a point of
		// 70 or less, a rank at or below Rank.D and CheckProbability(5); the flop carries -1000
		// and adds 1000 to costList[6].
		int[] inner_num = new int[org.group.Count];  
		point   = new int[org.group.Count]; 
		for( int i = 0;i < m_data.matchList.Count; i ++ )
		{
			int group_id = m_data.matchList[i].Get_Check_GroupID(false);
			if( group_id == -1 )
			{
				continue;
			}
			inner_num[group_id] ++;
			point[group_id]    += m_data.matchList[i].matchEvaluation;
		}
		for( int i = 1;i < hit_num.Length; i ++ )
		{
			if( hit_num[i] != 0 )
			{
				continue;
			}
			if( inner_num[i] == 0 )
			{
				continue;
			}
			check_result = i;
			point[i] = point[i] / inner_num[i];
			break;
		}
		if( check_result == -1 )
		{
			check_result = m_data.Get_NotEntry_GroupID();
		}
		if( check_result == -1 )
		{
			return;
		}
		if( point[check_result] > 70 )
		{
			return;
		}
		for( int i = 0; i < (int)FP_Country.Num; ++i)
		{
			aveapopu += org.group[check_result].Get_Popularity((FP_Country)i);
		}
		aveapopu = aveapopu /  4;
		if( FP_ProgressData.Get_Rank(aveapopu) > Rank.D )
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(5))
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.GROUP_GOODS_BAD,org.Get_GroupName(check_result,0)),Dialog_Event.SE.BAD,FP_EventBG.GOODS,-1000);
		ppd.costList[6] += 1000;
	}
	void Add_FigureHit()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		if( !org.goods[3] )
		{
			return;
		}
		// Counts the player's wrestlers whose home popularity rank is at or above Rank.C and stops
		// at five; five are needed, plus CheckProbability(5).
		int hit_count = 0;
		FP_Country popular_country = org.country;
		foreach( FP_GroupData g in org.group)
		{
			foreach( WrestlerID id in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				if( FP_ProgressData.Get_Rank(wd.popularity[(int)popular_country]) < Rank.C )
				{
					continue;
				}
				hit_count ++;
				if( hit_count >= 5 )
				{
					break;
				}
			}
			if( hit_count >= 5 )
			{
				break;
			}
		}
		if( hit_count < 5 )
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(5))
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.FIGURE_HIT),Dialog_Event.SE.GOOD,FP_EventBG.GOODS,1000);
	}
	void Add_MaskHit()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		// Mask sales need item 5 active, Lucha as the top style, a LatinAmerica home and
		// CheckProbability(5).
		if( !org.goods[5])
		{
			return;
		}
		if( org.GetStyleByRank(0) != FP_MatchStyle.Lucha)
		{
			return;
		}
		if( org.country != FP_Country.LatinAmerica)
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(5))
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.FIGURE_HIT),Dialog_Event.SE.GOOD,FP_EventBG.GOODS,1000);
	}
	void Add_DeleteT_Shirt()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		// T-shirts are withdrawn with CheckProbability(10) while the org's rank is at or below
		// Rank.D.
		if( !org.goods[0] )
		{
			return;
		}
		if( org.GetAveragePopularityRank_Org() > Rank.D )
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(10))
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.DELETE_T_SHIRT),Dialog_Event.SE.BAD,FP_EventBG.SHOP);
		ppd.Get_playerOrganization().goods[0] = false;
	}
	void Add_DeleteTowel()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		// Towels are withdrawn with CheckProbability(5) as a GOOD event that carries 2000 and adds
		// 5 home popularity.
		if( !org.goods[1] )
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(5))
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.DELETE_TOWEL),Dialog_Event.SE.GOOD,FP_EventBG.SHOP,2000);
		org.goods[1] = false;
		org.AddOrgPopularity(org.country,5);
	}
	void Add_DeleteDvd()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		if( !org.goods[2] )
		{
			return;
		}
		// DVDs are withdrawn without a roll after a match whose average evaluation is 50 or less,
		// costing 3 popularity in every country.
		if( !ppd.CheckFlag(FP_ProgressFlag.DoneMatchInThisMonth))
		{
			return;
		}
		MatchBookingData m_data = ppd.GetMatchBookingData_LastMonth(0);
		if( m_data.Get_AverageEvaluation(false) > 50 )
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.DELETE_DVD),Dialog_Event.SE.BAD,FP_EventBG.GOODS);
		org.goods[2] = false; 
		for( FP_Country popular = FP_Country.USA; popular <FP_Country.Num; ++popular)
		{
			org.AddOrgPopularity(popular,-3);
		}
	}
	void Add_DeleteFigure()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		if( !org.goods[3] )
		{
			return;
		}
		// Any player wrestler ranked below Rank.D cancels the figure withdrawal; otherwise
		// CheckProbability(10) withdraws it for 2000 and 5 popularity in every country.
		foreach(FP_GroupData g in org.group)
		{
			foreach( WrestlerID id in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd == null )
				{
					continue;
				}
				Rank rank = wd.GetAveragePopularityRank();
				if( rank < Rank.D )
				{
					return;
				}
			}
		}
		if( !FP_ProgressData.CheckProbability(10))
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.DELETE_FIGURE),Dialog_Event.SE.GOOD,FP_EventBG.GOODS,2000);
		org.goods[3] = false;
		for( FP_Country popular = FP_Country.USA; popular <FP_Country.Num; ++popular)
		{
			org.AddOrgPopularity(popular,5);
		}
	}
	void Add_Delete_Mask()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		if( !org.goods[5] )
		{
			return;
		}
		// Masks are withdrawn with CheckProbability(25) when last month's first booking was at a
		// DOME venue.
		if( !ppd.CheckFlag(FP_ProgressFlag.DoneMatchInThisMonth))
		{
			return;
		}
		MatchBookingData m_data = ppd.GetMatchBookingData_LastMonth(0);
		if( m_data.venueScale != FP_VenueScale.DOME )
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(25))
		{
			return;
		}
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.DELETE_MASK),Dialog_Event.SE.BAD,FP_EventBG.GOODS);
		ppd.Get_playerOrganization().goods[5] = false;
	}
	void Add_Bonus()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// Bonuses are offered in June and December only, for an org ranked at or above Rank.D with
		// at least one wrestler.
		if( ppd.date.month != 6 && ppd.date.month != 12)
		{
			return;
		}
		FP_OrgData org = ppd.Get_playerOrganization();
		if( 	org.GetAveragePopularityRank_Org() < Rank.D )
		{
			return;
		}
		if( org.GetWrestlerNum() < 1 )
		{
			return;
		}
		int org_pop = (int)org.GetAveragePopularityRank_Org();
		int pop_pop = (int)FP_ProgressData.Get_Rank(org.popularity[(int)org.country]);
		// Integer average of the org rank ordinal and home popularity rank ordinal: 3 and 4 give
		// 3, so a 10,000,000 salary total asks 30,000,000. The long cast keeps the product from
		// overflowing int.
		int bonus =( org_pop + pop_pop) / 2;
		long money = ( (long)org.Get_WrestlerAllSalary() * bonus );
		string money_str = FP_StringData.GetMoneyString( money );
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BONUS1),Dialog_Event.SE.NONE,FP_EventBG.CONSULTATION);
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BONUS2,money_str),Dialog_Event.SE.NONE,FP_EventBG.CONSULTATION);
		Add_SelectEventData(WrestlerID.Invalid,-1,76);
		group_count ++ ;
	}
	void Add_OtherTounament()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		int language = (int)SaveData.inst.optionSettings.language;
		// Every solvent org with a tournament set for next month is announced, including org 0.
		for (int i = 0; i < ppd.orgList.Count; ++i) {
			FP_OrgData org = ppd.orgList [i];
			if(org.tournamentTagType_NextMonth == TagType.Unknown)
			{
				continue;
			}
			if( org.flg_bankruptcy )
			{
				continue;
			}
			string org_name = org.name[1];
			string play_name = FP_StringData.TournamentTagType[language,(int)org.tournamentTagType_NextMonth];
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.TOURNAMENT_PLAY,org_name,play_name),Dialog_Event.SE.NORMAL,FP_EventBG.NEW_TEAM);
		}
	}
	void Add_FacilityCPU()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// In December each solvent CPU org passes CheckProbability(50) to improve one facility.
		if( ppd.date.month != 12 )
		{
			return;
		}
		for (int i = 0; i < ppd.orgList.Count; ++i) {
			if (i == 0) {
				continue;
			}
			FP_OrgData org = ppd.orgList [i];
			if( org.flg_bankruptcy )
			{
				continue;
			}
			if(FP_ProgressData.CheckProbability(50))
			{
				// Starts at a random facility id and wraps around the ids 0 to CastingTruck: with
				// five ids and a start of 3 the order is 3, 4, 0, 1, 2. The first missing facility
				// is built at level 1, or the first one allowed to level up gains a level, and the
				// loop stops.
				int rand = UnityEngine.Random.Range(0,(int)(FP_FacilityData.FP_Facility.CastingTruck + 1));
				for( int j = 0;j < (int)FP_FacilityData.FP_Facility.CastingTruck + 1; j ++)
				{
					int id = (rand + j ) % (int)(FP_FacilityData.FP_Facility.CastingTruck + 1);
					FP_FacilityData facility = FP_FacilityData.GetFacilityData(i,(FP_FacilityData.FP_Facility)id);
					if( facility == null )
					{
						FP_FacilityData.SetFacility(i,(FP_FacilityData.FP_Facility)id,1);
						break;
					} else
					{
						if( FP_FacilityData.IsEnableLvUp(i,(FP_FacilityData.FP_Facility)facility.facilityType,facility.lv + 1 ))
						{
							facility.lv ++;
							break;
						}
					}
				}
			}
		}
	}
	void Add_Vacation()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// Needs no active vacation, game year 2 or later, no offer yet this year, mp of at least
		// four months' cost, an OK wrestler and CheckProbability(5).
		if( ppd.vacation != FP_VacationType.None )
		{
			return;
		}
		if( ppd.date.year < 2 )
		{
			return;
		}
		if( ppd.event_count[5] > 0 )
		{
			return;
		}
		FP_OrgData org = ppd.Get_playerOrganization();
		if( org.mp < org.Get_Cost() * 4 )
		{
			return;
		}
		bool is_wrestler = false;
		foreach(FP_GroupData g in org.group)
		{
			foreach( WrestlerID id in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd.state != FP_WrestlerState.OK )
				{
					continue;
				}
				is_wrestler = true;
				break;
			}
		}
		if( !is_wrestler )
		{
			return;
		}
		bool rate = FP_ProgressData.CheckProbability(5);
		if( !rate )
		{
			return;
		}
		List<FP_SponsorData> list = GetSponsorList();
		// Range(1,6) gives a multiplier from 1 to 5.
		int random = UnityEngine.Random.Range(1,6);
		FP_VacationType type = FP_VacationType.None;
		int cost = 0;
		ORG_EVENT eventType;
		// A registered sponsor with CompanyID 14 switches to the BUDGET type at 10,000 per
		// wrestler; otherwise NORMAL at 50,000. Twelve wrestlers at multiplier 3 cost 1,800,000
		// for NORMAL.
		if (list.Exists (s => s.CompanyID == 14)) {
			type = FP_VacationType.BUDGET;
			cost = org.GetWrestlerNum () * 10000 * random;
			eventType = ORG_EVENT.VACATION3;
		} else {
			type = FP_VacationType.NORMAL;
			cost = org.GetWrestlerNum () * 50000 * random;
			eventType = ORG_EVENT.VACATION2;
		}
		string cost_str = FP_StringData.GetMoneyString(cost);
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.VACATION1),Dialog_Event.SE.NONE,FP_EventBG.VACATION);
		Add_EventData(Event_Text.Get_EventText(eventType,cost_str),Dialog_Event.SE.NONE,FP_EventBG.VACATION);
		// The choice uses the event type as event_no, and Add_Vacation_Type then stores type, cost
		// and multiplier on that same entry.
		Add_SelectEventData(WrestlerID.Invalid,-1,(int)eventType);
		Add_Vacation_Type(type,cost,random);
		flg_vacation = true;
		ppd.event_count[5] ++;
		group_count ++;
	}
	void Add_Bad_Vacation()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// Skipped in a month with a new offer. Otherwise a BAD_BUDGET vacation still in
		// ppd.vacation is reported; this must run before Init_Vacation clears it.
		if( flg_vacation )
		{
			return;
		}
		if( ppd.vacation == FP_VacationType.BAD_BUDGET )
		{
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.BAD_VACATION),Dialog_Event.SE.BAD,FP_EventBG.VACATION);
		}
	}
	List<FP_SponsorData> GetSponsorList()
	{
		FP_SponsorData data;
		int index;
		// Reads up to five registration slots; unfilled slots keep the default id. Ids whose
		// lookup returns null are skipped, and a sponsor already in the list is not added again.
		int[] sponsorid = new int[5];
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		if (ppd.regist_sponsor != null) {
			for (int i = 0; i < sponsorid.Length; ++i) {
				if (ppd.regist_sponsor [i] != null) {
					sponsorid [i] = ppd.regist_sponsor [i].SponsorID;
				}
			}
		}

		List<FP_SponsorData> list = new List<FP_SponsorData> ();
		for (int i = 0; i < sponsorid.Length; ++i) {
			data = FP_SponsorDataTable.GetSponsorData (sponsorid [i]);
			if (data == null) {
				continue;
			}
			index = list.FindIndex (s => s.SponsorID == data.SponsorID);
			if (index == -1) {
				list.Add (data);
			}
		}

		return list;
	}
	void Add_Quarrel_Match()
	{
		if (flg_vacation)
			return;
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		if( org.GetWrestlerNum() < 10 )
		{
			return;
		}
		// Candidates differ from a random main wrestler's affinity_id by more than 60 in either
		// direction. CheckProbability(20) decides, and the stored pair is cleared by
		// Reset_QuaralWrestler on the next run.
		WrestlerID id_main = org.GetWrestlerAtRandom();
		if( id_main == WrestlerID.Invalid )
		{
			return;
		}
		FP_WrestlerData wd_main = ppd.GetFPWrestlerData(id_main);
		int main_point = wd_main.affinity_id;
		List<wrestler> enable_wrestler = new List<wrestler>();
		wrestler set_wrestler = new wrestler(WrestlerID.Invalid,0);
		foreach(FP_GroupData g in org.group)
		{
			foreach( WrestlerID id in g.wrestler)
			{
				if( id_main == id )
				{
					continue;
				}
				FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
				if( wd.affinity_id < main_point - 60 )
				{
					set_wrestler.id = id;
					set_wrestler.point = wd.affinity_id;
					enable_wrestler.Add(set_wrestler);
					continue;
				}
				if( wd.affinity_id > main_point + 60 )
				{
					set_wrestler.id = id;
					set_wrestler.point = wd.affinity_id;
					enable_wrestler.Add(set_wrestler);
					continue;
				}
			}
		}
		if( enable_wrestler.Count == 0 )
		{
			return;
		}
		enable_wrestler.Sort(CompareAccount);
		if( !FP_ProgressData.CheckProbability(20) )
		{
			return;
		}
		ppd.quarrel_wrestler[0] = id_main;
		ppd.quarrel_wrestler[1] = enable_wrestler[0].id;
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.QUARRAL_MATCH),Dialog_Event.SE.NORMAL,FP_EventBG.RELATION);
	}
	void Add_Other_Party()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// The CPU party appears once a year from game year 2, with CheckProbability(5) and at
		// least one active CPU org.
		if( ppd.event_count[6] > 0 )
		{
			return;
		}
		if( ppd.date.year < 2 )
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(5) )
		{
			return;
		}
		List<int> cpu_list = ppd.GetActiveOrgList(true);
		if( cpu_list.Count <= 0)
		{
			return;
		}
		int org_id = cpu_list[UnityEngine.Random.Range(0,cpu_list.Count)];
		FP_OrgData cpu = ppd.orgList[org_id];
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.OTHER_PARTY1,cpu.name[1]),Dialog_Event.SE.NORMAL,FP_EventBG.PARTY);
		// The stated amount is 100,000 times the player's rank ordinal plus 1: ordinal 2 gives
		// 300,000.
		int money = 100000 + ( 100000 * (int)ppd.Get_playerOrganization().GetAveragePopularityRank_Org());
		string money_str = FP_StringData.GetMoneyString(money);
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.OTHER_PARTY2,money_str),Dialog_Event.SE.NONE,FP_EventBG.PARTY);
		Add_SelectEventData(WrestlerID.Invalid,org_id,84);
		flg_party = true;
		ppd.event_count[6] ++;
		group_count ++;
	}
	void Add_Mine_Party()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// The player's party appears once a year from game year 2, not in a month with a CPU
		// party, and costs 1,000,000 times the rank ordinal plus 1.
		if( flg_party )
		{
			return;
		}
		if( ppd.event_count[7] > 0 )
		{
			return;
		}
		if( ppd.date.year < 2 )
		{
			return;
		}
		if( !FP_ProgressData.CheckProbability(5) )
		{
			return;
		}
		ppd.event_count[7] ++;
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.MINE_PARTY1),Dialog_Event.SE.NORMAL,FP_EventBG.PARTY);
		int money = 1000000 + ( 1000000 * (int)ppd.Get_playerOrganization().GetAveragePopularityRank_Org());
		string money_str = FP_StringData.GetMoneyString(money);
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.MINE_PARTY2,money_str),Dialog_Event.SE.NONE,FP_EventBG.PARTY);
		Add_SelectEventData(WrestlerID.Invalid,-1,86 );
		group_count ++;
	}
	void Add_OtherOrgParticipation_Request()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		List<Organization_CpuLogic.Logic_Data> par_list = new List<Organization_CpuLogic.Logic_Data>();
		par_list.AddRange( org_cpulogic.Get_ParticipationList());
		if( par_list.Count == 0 )
		{
			return;
		}
		// Entries with a nonzero org_id are between CPU orgs: they become rentals with 4
		// friendship and show no message. Player entries appear only when no vacation is active,
		// each as its own choice 87 that carries mp.
		foreach( Organization_CpuLogic.Logic_Data data in par_list )
		{
			FP_OrgData org = ppd.orgList[data.success_id];
			if( org.flg_bankruptcy )
			{
				continue;
			}
			if( data.org_id != 0 )
			{
				ppd.Set_WrestlerRental(data.id,data.org_id);
				ppd.AddOrgFriendship(data.success_id,data.org_id,4);
				continue;
			}
			if( ppd.vacation != FP_VacationType.None )
			{
				continue;
			}
			WrestlerParam param = DataBase.GetWrestlerParam(data.id);
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.PARTICIPATION_REQUEST,org.name[1],param.name1,FP_StringData.GetMoneyString(data.mp)),Dialog_Event.SE.NORMAL,FP_EventBG.CONSULTATION,data.mp);
			Add_SelectEventData(data.id,data.org_id,87);
			group_count ++;
		}
	}
	void Add_OtherOrgParticipation_Demand()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		List<Organization_CpuLogic.Logic_Data> par_list = new List<Organization_CpuLogic.Logic_Data>();
		par_list.AddRange( org_cpulogic.Get_OtherParticipationList());
		if( par_list.Count == 0 )
		{
			return;
		}
		// Entries with a nonzero org_id are settled at once as a rental to success_id with a
		// rental friendship update. Player entries become choice 88 with the demanding org when no
		// vacation is active.
		foreach( Organization_CpuLogic.Logic_Data data in par_list )
		{
			FP_OrgData org = ppd.orgList[data.success_id];
			if( org.flg_bankruptcy )
			{
				continue;
			}
			if( data.org_id != 0 )
			{
				ppd.Set_WrestlerRental(data.id,data.success_id);
				ppd.AddOrgFriendship_Rental(data.org_id,data.success_id,data.id);
				continue;
			}
			if( ppd.vacation != FP_VacationType.None )
			{
				continue;
			}
			WrestlerParam param = DataBase.GetWrestlerParam(data.id);
			Add_EventData(Event_Text.Get_EventText(ORG_EVENT.PARTICIPATION_DEMAND,org.name[1],param.name1,FP_StringData.GetMoneyString(data.mp)),Dialog_Event.SE.NORMAL,FP_EventBG.MAIK,data.mp);
			Add_SelectEventData(data.id,data.success_id,88);
			group_count ++;
		}
	}
	void Add_OtherOrg_MatchEvent()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		// An opposition_id of -1 means no CPU org asked for a match this month.
		if( org_cpulogic.opposition_id == -1 )
		{
			return;
		}
		string org_name  = ppd.orgList[org_cpulogic.opposition_id].name[1];
		Add_EventData(Event_Text.Get_EventText(ORG_EVENT.MATCH_DEMAND,org_name),Dialog_Event.SE.NORMAL,FP_EventBG.CONSULTATION);
		Add_SelectEventData(WrestlerID.Invalid,org_cpulogic.opposition_id,89);
		group_count ++;
	}
	#region 全その他系


	int CompareAccount(wrestler data1 ,wrestler data2 )
	{
		// Sorts by point from highest to lowest, with equal points ordered by ascending wrestler
		// id so the order is stable from run to run.
		if( data2.point > data1.point )
		{
			return 1;
		} else
		if( data2.point < data1.point )
		{
			return -1;
		}
		return (int)data1.id - (int)data2.id;
	}
	#endregion

	public List<EventData> Get_EventList()
	{
		// Returns the live list, not a copy; it is complete only after flg_UpdateComplete is set.
		return 	data_list;
	}

	#region 月経過報
	// 月経過時のフラグ初期化
	void MonthPassed(bool mine)
	{
		// mine true handles org 0 and wears its facilities; false handles the CPU orgs and free
		// wrestlers. Contracted wrestlers lose a month from a positive comeback counter and go
		// through WrestlerLifeDecrease.
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		for (int i = 0; i< ppd.orgList.Count; i++)
		{
			FP_OrgData org = ppd.orgList[i];
			if (mine)
			{
				if (i != 0)
				{
					continue;
				}
				int wrestler_num = org.GetWrestlerNum();
				// Facilities with type 0 are skipped; the others change durability by
				// GetAgingValue for the current wrestler count, floored at 0.
				for (int j = 0;j < org.facilityData.Count;j ++ )
				{
					FP_FacilityData fd = org.facilityData[j];
					if( fd.facilityType != 0)
					{
						fd.durableVal += FP_FacilityData.GetAgingValue(wrestler_num);
						if( fd.durableVal < 0 )
						{
							fd.durableVal = 0;
						}
					}
				}
			}
			else
			{
				if (i == 0)
				{
					continue;
				}
			}
			foreach (FP_GroupData group in org.group)
			{
				foreach (WrestlerID id in group.wrestler)
				{
					FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
					if (wd == null)
					{
						continue;
					}
					if (wd.comebackCnt_Month > 0)
					{
						wd.comebackCnt_Month--;
					}
					wd.WrestlerLifeDecrease();
				}
			}
		}
		//フリーレスラーの給料の減算
		//病院から戻ってくるが無い奴らも戻してあげる。
		if (!mine)
		{
			// Free wrestlers are aged only on the CPU pass: found ones get salary and life
			// decreases, and every free wrestler loses a month from a positive comeback counter so
			// hospital and missing stays end.
			for( int i = 0 ; i < (int)FP_Country.Num; i ++ )
			{
				foreach(WrestlerID id in ppd.freeWrestlerList[i])
				{
					FP_WrestlerData wd = ppd.GetFPWrestlerData(id);
					if (wd == null)
					{
						continue;
					}
					if( wd.isFoundFreeWrestler)
					{
						wd.SalaryFreeDecrease();
						wd.WrestlerLifeDecrease();
					}
					if (wd.comebackCnt_Month > 0)
					{
						wd.comebackCnt_Month--;
					}
				}
			}
		}
	}

	//年度イベント回数リセット
	void Reset_YearCount()
	{
		// In January the first 16 yearly counters are cleared, re-enabling the once-a-year and
		// limited-count events.
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		if( ppd.date.month == 1 )
		{
			for( int i = 0;i < 16; i ++ )
			{
			  ppd.event_count[i] = 0;
			}
		}
	}

	//CPU用の団体友好度チェック
	void Update_OrgFriendShip()
	{
		// Runs only on the cpulogic pass, before any event, and checks rentals on last month's
		// bookings.
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		foreach(MatchBookingData m_data in ppd.matchBookingData_LastMonth)
		{
			m_data.Check_RentalWrestler();
		}
	}



	/// <summary>
	/// Ends every rental at once: renting wrestlers in org groups and free lists go back to OK with
	/// rental_id -1. In the gessyo sequence it runs after Add_Retire, which still needs rental_id
	/// for its friendship penalty.
	/// </summary>
	void Reset_RentalState()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		foreach( FP_OrgData org in ppd.orgList )
		{
			foreach( FP_GroupData g in org.group)
			{
				foreach( WrestlerID wid in g.wrestler)
				{
					FP_WrestlerData wd = ppd.GetFPWrestlerData(wid);
					if( wd == null )
					{
						continue;
					}
					if( wd.state != FP_WrestlerState.Renting )
					{
						continue;
					}
					wd.state = FP_WrestlerState.OK;
					wd.rental_id = -1;
				}
			}
		}
		for( int i = 0;i < (int)FP_Country.Num; ++i)
		{
			foreach( WrestlerID wid in ppd.freeWrestlerList[i])
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(wid);
				if( wd == null )
				{
					continue;
				}
				if( wd.state != FP_WrestlerState.Renting )
				{
					continue;
				}
				wd.state = FP_WrestlerState.OK;
				wd.rental_id = -1;
			}
		}
	}
	//雰囲気悪作成用の選手選択リセット
	void Reset_QuaralWrestler()
	{
		// Clears every slot of the stored quarrel pair to Invalid.
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		for( int i =0 ;i < ppd.quarrel_wrestler.Length; i ++)
		{
			ppd.quarrel_wrestler[i] = WrestlerID.Invalid;
		}
	}
	void Init_Vacation()
	{
		// Saves the month's vacation as lastMonthVacation, then clears it unless Add_Vacation made
		// a new offer this month.
		FP_ProgressData ppd =FP_ProgressData.GetCurrent();
		ppd.lastMonthVacation = ppd.vacation;
		if( flg_vacation )
		{
			return;
		}
		ppd.vacation = FP_VacationType.None;
	}

	void Add_SalaryStress()
	{
		FP_ProgressData ppd = FP_ProgressData.GetCurrent();
		FP_OrgData org = ppd.Get_playerOrganization();
		foreach(FP_GroupData g in org.group)
		{
			foreach(WrestlerID wid in g.wrestler)
			{
				FP_WrestlerData wd = ppd.GetFPWrestlerData(wid);
				if( wd == null )
				{
					continue;
				}
				if( wd.state != FP_WrestlerState.OK)
				{
					continue;
				}
				// Underpaid wrestlers use a trust loss level of 50 and others 30. Stress of 1000
				// or more applies the loss through RefreshRoom_Effect and resets stress to 0;
				// otherwise stress grows by the wrestler's increment.
				int saraly = wd.Get_Saraly();
				int slaray_param = wd.Get_SalaryFromParam();
				int slaray_add   = wd.Get_SalaryStressAdd();
				int janele_level = 0;
				if( saraly < slaray_param)
				{
					janele_level = 50 ;
				}else
				{
					janele_level = 30;
				}
				// A wrestler whose stress reaches 1000 in the else branch is reported by the two
				// salary discontent checks later in the same month, and the next run applies the
				// trust loss and resets stress.
				if( wd.salaryStress >= 1000 )
				{
					int down_point = -FacilityData.RefreshRoom_Effect(0,janele_level);
					wd.AddTrust(down_point);
					wd.Set_SalaryStress(0);
				} else
				if( slaray_add > 0 )
				{
					wd.Add_SalaryStress(slaray_add);
				}
			}
		}
	}
	#endregion
	#region イベント処理
	/// <summary>
	/// Runs the event sequence for the play state and marks the update complete in every case,
	/// including the states that add nothing.
	/// </summary>
	void ProcessEvents()
	{
			float timer = Time.realtimeSinceStartup;

		switch(_state)
		{
			case ePlayState.beforeEvent :break;
			case ePlayState.afterEvent :
				// After a match, injury and fatigue run for the player's side before the match
				// result, overseas and title messages.
				Add_Hospitalized_Injury( true );
				Add_Hospitalized_ChronicFatigue( true );
				Add_MatchEvent();					//引き分け、勝利、敗北
				Add_Overseas();						//初海外マッチ
				Add_Get_SingleTitle();				//チャンピオンベルト獲得
				Add_Get_TagTitle();					//タッグベルト獲得
				Add_Get_6ManTagTitle();				//6人タッグベルト獲得
			break;
			case ePlayState.cpulogic :
				// The CPU pass handles CPU injuries, bankruptcies, tournament announcements and
				// December facility upgrades without player choices.
				Add_Hospitalized_Injury( false );
				Add_Hospitalized_ChronicFatigue( false );
				Add_OtherBankruptcy();				//他団体の倒産
				Add_OtherTounament();				//他団体名乗りイベント
				Add_FacilityCPU();					//CPUの施設レベルアップ
			break;
			case ePlayState.ending : break;
			case ePlayState.gessyo :
				// Retire and rental reset come before the departure reports, and Add_SalaryStress
				// comes before the two salary discontent checks that read the stress it sets.
				Add_NewYearsEvent();				//年明けイベント
				Add_BomOperation();					//爆弾手術
				Add_MatchEvent();					//引き分け、勝利、敗北
				Add_FlameEvent();					//炎上
				Add_DeficitEvent();					//赤字
				Add_LeavingHospital();				//退院
				Add_WrestlerFound();				//ドラフト獲得
				Add_WrestlerHireAway();				//ドラフト流出
				Add_BigTransferEvent();				//移籍
				Add_BigJoinEvent();					//加入
				Add_PlayDome();						//ドーム会場スタート
				Add_TrainingEvent();				//修行
				Add_Retire();						//引退イベント
				Reset_RentalState();				//レンタル扉の開放
				Add_InfluentialFigure_Retire();		//有名人引退イベント
				Add_GroupDeleteFromRetire();		//引退によるグループ消失
				Add_ExposureBook();					//暴露本
				Add_Riot();							//暴動
				Add_SponsorBroadcast();				//中止するのかイベント
				Add_RevocationBroadcast();			//放送局解約
				Add_ContractBroadcast();			//放送局イベント
				Add_RevocationCooperate();			//協力解除
				Add_Assistance();					//助成金
				Add_Festival();						//フェス開催
				Add_FoundScout();					//スカウト成功
				Add_FailedScout();					//スカウト失敗
				Add_Discontent();					//雰囲気
				Add_Consultation();					//直訴
				Add_Resigning();					//引き抜き
				Add_InfluentialFigure_Resigning();	//有名人流出
				Add_SalaryStress();					//年俸ストレス初期値設定
				Add_SalaryCheapDiscontent();		//年俸が安い不満値
				Add_SalaryChangelessDiscontent();	//年俸の見直し無し不満値
				Add_GroupDissolve();				//グループ解体
				Add_DeleteGroupGoods();				//廃止リストの作成
				Add_Backbiting();					//陰口
				Add_Incident();						//事件
				Add_Charity();						//慈善事業
				Add_MagazinInterview();				//インタビュー
				Add_AppearedTV();					//テレビ出演
				Add_ProhibitionBoxLunch();			//弁当箱禁止イベント
				Add_GoodsTheft();					//グッズ盗難
				Add_DvdHit();						//DVD大ヒット
				Add_GroupGoods();					//グループグッズ上下
				Add_FigureHit();					//フィギュア
				Add_MaskHit();						//仮面
				Add_DeleteT_Shirt();				//Tシャツ廃止
				Add_DeleteTowel();					//タオル廃止
				Add_DeleteDvd();					//DVD廃止
				Add_DeleteFigure();					//フィギュア廃止
				Add_Delete_Mask();					//仮面廃止
				Add_GoodsHit();						//ヒットするのはグッズ収入
				Add_Bonus();						//ボーナス
				// Add_Vacation sets flg_vacation before Add_Bad_Vacation reads it, and
				// Init_Vacation stays last so the vacation state is cleared only after every check
				// has seen it.
				Add_Vacation();						//CRバケーション
				Add_Bad_Vacation();					//貧乏な選手達
				Add_Other_Party();					//他団体のパーティー
				Add_Mine_Party();					//自団体のパーティー
				Add_OtherOrgParticipation_Request();//他団体からの一時的な参加
				Add_OtherOrgParticipation_Demand();	//他団体からの貸し出し要求
				Add_OtherOrg_MatchEvent();			//他団体とのマッチイベント
				Init_Vacation();					//バケーション終了
				break;
		}
		// The caller can read Get_EventList once this is true.
		flg_UpdateComplete = true;
	}
	#endregion
}
