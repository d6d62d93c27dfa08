/*
 * Simulates one month of decisions for every computer-run promotion while a progress gauge and a
 * result log are shown. StartLogic turns the component on, and Update then starts the Set_Logic
 * coroutine once. That coroutine handles one promotion per frame: scouting, finding free
 * wrestlers, perhaps picking a cross-promotion opponent, hiring guests, lending wrestlers out, and
 * then either copying promotion 0's booking or booking and simulating its own show and closing its
 * accounts. Most chances come from the percent table that Start loads. Results gather in four
 * lists that the getters expose, and mainStyleList_Wrestlers must be rebuilt before any search
 * reads it.
 */
using Rewired;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Organization_CpuLogic : MonoBehaviour
{
	/// <summary>
	/// Set by StartLogic and cleared when the result dialog closes. While it is false, Update does
	/// nothing.
	/// </summary>
	public bool flg_Active;

	/// <summary>
	/// Makes sure Set_Logic is started only once for this instance. Nothing resets it.
	/// </summary>
	private bool flg_CalledSetLogin;

	/// <summary>
	/// A value of -1, set in Start, means no opponent has been chosen yet. IsCrossPromotion refuses
	/// once it is set, so at most one promotion is picked per run.
	/// </summary>
	public int opposition_id;

	/// <summary>
	/// Counts the successful loans to promotion 0 during this run. When it reaches 5,
	/// Cpu_CheckParticipation tries the second-ranked receiver instead.
	/// </summary>
	private int other_count;

	/// <summary>
	/// Output of Get_Venue, which CPULogic_Match copies into the booking.
	/// </summary>
	private FP_Venue venue;

	/// <summary>
	/// Output of Get_Venue. If no weighted entry matches the roll there, the value from the
	/// previous promotion (at first Hall_S) is kept.
	/// </summary>
	private FP_VenueScale venueScale = FP_VenueScale.Hall_S;

	private GameObject Obj_Dialog;


	/// <summary>
	/// Progress gauge. Its update_Count goes up once for each non-bankrupt promotion, even when
	/// that promotion books no show.
	/// </summary>
	private Dialog_Gage dialog_gage;

	/// <summary>
	/// Receives the title-change messages built in the Add_Get_* methods.
	/// </summary>
	private FPM_CpuLog cpu_log;

	private FPM_PhotoManage photo_manage;

	/// <summary>
	/// Country chosen for the current promotion's show in CPULogic_Match. Get_Venue and
	/// UpdateChampion_Tournament read it, so it must be set before they run.
	/// </summary>
	private FP_Country host_country;

	/// <summary>
	/// Rows of chance values read from the CSV asset. By use: row 0 is the roster-based scouting
	/// chance, row 1 column 0 the cross-promotion chance, row 2 the guest-hiring chance, row 3 the
	/// lending chance by number of loans, row 4 column 0 the tournament chance, rows 5 to 8 the
	/// country weights, and row 9 the venue scale weights.
	/// </summary>
	private float[][] percent;

	/// <summary>
	/// True during the simulation phase. It becomes false once the gauge reports its end, and
	/// Update then waits for the dialog to be closed.
	/// </summary>
	private bool logic;

	/// <summary>
	/// Ticket weights by promotion level (row, capped at 8) and by index into FP_TicketData's list
	/// (column). Each row sums to 100, so a roll of 0 to 99 always lands on a column. For example,
	/// at level 2 a roll of 65 passes 30 and stops at 70, which picks column 1.
	/// </summary>
	private static readonly int[,] TicketTable = new int[9, 6]
	{
		{
			80,
			20,
			0,
			0,
			0,
			0
		},
		{
			50,
			50,
			0,
			0,
			0,
			0
		},
		{
			30,
			40,
			30,
			0,
			0,
			0
		},
		{
			10,
			40,
			40,
			10,
			0,
			0
		},
		{
			0,
			40,
			30,
			30,
			0,
			0
		},
		{
			0,
			20,
			40,
			40,
			0,
			0
		},
		{
			0,
			0,
			40,
			40,
			20,
			0
		},
		{
			0,
			0,
			20,
			40,
			40,
			0
		},
		{
			0,
			0,
			0,
			0,
			80,
			20
		}
	};

	/// <summary>
	/// Advertising weights by promotion level, with one column per ADVERTISE value below MAX. Each
	/// row also sums to 100, and the values are read cumulatively in the same way as TicketTable.
	/// </summary>
	private static readonly int[,] AdvertiseTable = new int[9, 5]
	{
		{
			80,
			20,
			0,
			0,
			0
		},
		{
			40,
			60,
			0,
			0,
			0
		},
		{
			10,
			50,
			40,
			0,
			0
		},
		{
			0,
			40,
			40,
			20,
			0
		},
		{
			0,
			30,
			40,
			30,
			0
		},
		{
			0,
			20,
			40,
			40,
			0
		},
		{
			0,
			10,
			40,
			40,
			10
		},
		{
			0,
			0,
			40,
			40,
			20
		},
		{
			0,
			0,
			0,
			40,
			60
		}
	};

	/// <summary>
	/// Working list of candidates for the current promotion. Search_Wrestler only appends to it, so
	/// callers clear it first. Only entry 0, the best after sorting, is ever acted on.
	/// </summary>
	private List<Logic_Data> scout_wrestler_list;

	/// <summary>
	/// Every wrestler signed by any promotion in this run. Later searches and lending leave these
	/// wrestlers out.
	/// </summary>
	private List<Logic_Data> scouted_list;

	/// <summary>
	/// Working list for discovery, cleared before each Search_Wrestler_Unfound.
	/// </summary>
	private List<Logic_Data> unfound_wrestler_list;

	/// <summary>
	/// Free wrestlers found during this run. They are left out of later discovery searches.
	/// </summary>
	private List<Logic_Data> found_list;

	/// <summary>
	/// Guests hired by computer promotions in this run. They are left out of later searches and
	/// lending.
	/// </summary>
	private List<Logic_Data> participation_list;

	/// <summary>
	/// Wrestlers lent out by computer promotions in this run, each with the receiving promotion and
	/// the fee.
	/// </summary>
	private List<Logic_Data> other_participation_list;

	/// <summary>
	/// Wrestlers placed on the trial card of Cpu_Virtual_MatchMaking. The list is replaced on every
	/// call, and these wrestlers are kept out of lending.
	/// </summary>
	private List<WrestlerID> virtual_list;

	/// <summary>
	/// Maps each wrestler to his top-ranked style. It is rebuilt for each promotion, and the
	/// indexer throws if a wrestler is missing.
	/// </summary>
	private Dictionary<WrestlerID, FP_MatchStyle> mainStyleList_Wrestlers;

	/// <summary>
	/// Pairs a cumulative weight with a venue scale index, so Get_Venue can sort the weights and
	/// still know which scale each one belongs to.
	/// </summary>
	public class Cpu_Sort_Data
	{
		public int percent;

		public int data_id;
	}

	/// <summary>
	/// Record shared by several lists. Its percent field is the sort key, and its meaning depends
	/// on the list: a success chance, a charisma-times-popularity score, a friendship value or a
	/// style ratio. Its org_id field is the source promotion: -2 to -5 for the free pools, or -1 in
	/// the lending order list.
	/// </summary>
	public class Logic_Data
	{
		public WrestlerID id;

		public int org_id;

		public int percent;

		public FP_MatchStyle style;

		/// <summary>
		/// The promotion that completed the action.
		/// </summary>
		public int success_id;

		/// <summary>
		/// The fee recorded for a guest appearance or a loan.
		/// </summary>
		public int mp;

		public Logic_Data(WrestlerID id, int org_id, int percent = 0)
		{
			this.id = id;
			this.org_id = org_id;
			this.percent = percent;
		}

		/// <summary>
		/// Style entries leave id at its default value and org_id at 0.
		/// </summary>
		public Logic_Data(FP_MatchStyle style, int percent)
		{
			this.style = style;
			this.percent = percent;
		}
	}

	/// <summary>
	/// Chooses the affordability filter in Search_Wrestler and the special case in Get_Probability.
	/// </summary>
	private enum SERCH
	{
		SCOUT,
		PARTICIPATION
	}

	/// <summary>
	/// Creates the gauge, photo and log objects from prefabs. The chance table is loaded later, in
	/// Start.
	/// </summary>
	private void Awake()
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		Debug.Log("#__# Organization_CpuLogic.cs");
		flg_Active = false;
		Obj_Dialog = (GameObject)Object.Instantiate(Resources.Load("Interface/OrganizationManagement/prefab/Dialog_Gage", typeof(GameObject)));
		dialog_gage = Obj_Dialog.GetComponent<Dialog_Gage>();
		GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load("Interface/OrganizationManagement/parts/FPM_picture/prefb/FPM_OM_Picture", typeof(GameObject)));
		photo_manage = gameObject.GetComponent<FPM_PhotoManage>();
		gameObject = (GameObject)Object.Instantiate(Resources.Load("Interface/OrganizationManagement/parts/FPM_picture/prefb/FPM_OM_Window01", typeof(GameObject)));
		cpu_log = gameObject.GetComponent<FPM_CpuLog>();
		// Creating the lists here means the public getters return empty lists, never null, before
		// a run.
		scout_wrestler_list = new List<Logic_Data>();
		scouted_list = new List<Logic_Data>();
		unfound_wrestler_list = new List<Logic_Data>();
		found_list = new List<Logic_Data>();
		participation_list = new List<Logic_Data>();
		other_participation_list = new List<Logic_Data>();
		virtual_list = new List<WrestlerID>();
		int count = fP_ProgressData.orgList.Count;
		other_count = 0;
		logic = true;
	}

	private void Start()
	{
		// Resets the opponent choice, so IsCrossPromotion can pick one again.
		opposition_id = -1;
		Read_PercentData();
		int lang = (int)SaveData.GetLanguage();
		ScrollText.inst.SetText(FP_StringData.OtherPromotionThinkMessage[lang, 0]);
	}

	/// <summary>
	/// The asset is read in pairs of lines: the first line of each pair is skipped and the second
	/// holds comma-separated values. The row count is the number of '\n' characters divided by 2
	/// (integer division), so 20 newlines give 10 rows, indices 0 to 9. Get_Venue reads row 9, so
	/// the file needs at least that many pairs.
	/// </summary>
	private void Read_PercentData()
	{
		TextAsset textAsset = Resources.Load("Interface/OrganizationManagement/data/Cpu_PercentData") as TextAsset;
		StringReader stringReader = new StringReader(textAsset.text);
		string text = textAsset.text;
		int rowCount = (text.Length - text.Replace("\n", string.Empty).Length) / 2;
		percent = new float[rowCount][];
		int row = 0;
		while (stringReader.Peek() > -1)
		{
			if (rowCount == row)
			{
				break;
			}
			stringReader.ReadLine();
			string line = stringReader.ReadLine();
			if (line == null)
			{
				break;
			}
			string[] fields = line.Split(',');
			percent[row] = new float[fields.Length];
			for (int i = 0; i < fields.Length; i++)
			{
				// Empty fields are skipped, so they stay 0. The invariant culture makes the
				// decimal point parse the same on every system locale.
				if (fields[i] != null && !(fields[i] == string.Empty))
				{
					percent[row][i] = float.Parse(fields[i], System.Globalization.CultureInfo.InvariantCulture);
				}
			}
			row++;
		}
		Resources.UnloadAsset(textAsset);
	}

	/// <summary>
	/// Adds one month's result to a promotion's money and updates its run of loss-making months.
	/// With flg_play set, the booking is a copy of promotion 0's show. The promotion then takes 30%
	/// of sales on PlayerWin, 70% on CPUWin, 50% on Draw and nothing on any other result, and it
	/// pays only half of the venue and advertising costs. For example, 1,000,000 in sales with
	/// CPUWin adds 700,000. Bankrupt promotions are left untouched.
	/// </summary>
	private void Cpu_MonthlyClosing(int org_id, MatchBookingData data, bool flg_play = false)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		if (fP_ProgressData.orgList[org_id].flg_bankruptcy)
		{
			return;
		}
		long profit = 0L;
		if (flg_play)
		{
			FP_CrossPromotionResult crossPromotionResult = data.GetCrossPromotionResult();
			float sales = data.GetMatchSales();
			switch (crossPromotionResult)
			{
			case FP_CrossPromotionResult.PlayerWin:
				sales *= 0.3f;
				profit += Mathf.RoundToInt(sales);
				break;
			case FP_CrossPromotionResult.CPUWin:
				sales *= 0.7f;
				profit += Mathf.RoundToInt(sales);
				break;
			case FP_CrossPromotionResult.Draw:
				sales *= 0.5f;
				profit += Mathf.RoundToInt(sales);
				break;
			}
		}
		else
		{
			profit += data.GetMatchSales();
		}
		profit += GoodsData.Get_Proceeds(org_id);
		// Uses the attendance already stored in the booking. CPULogic_Match computes it before
		// calling, and a copied booking keeps the value from its clone.
		profit += GoodsData.Get_PerformanceProceeds(data.attendance, org_id);
		int venueCost = 0;
		int advertiseCost = 0;
		if (flg_play)
		{
			// Integer division, so an odd cost rounds down when halved.
			venueCost = FP_VenueDataMan.GetCost(data.venue, data.venueScale) / 2;
			advertiseCost = FP_AdvertiseDataMan.GetCost(data.venue, data.advertise) / 2;
		}
		else
		{
			venueCost = FP_VenueDataMan.GetCost(data.venue, data.venueScale);
			advertiseCost = FP_AdvertiseDataMan.GetCost(data.venue, data.advertise);
		}
		int fixedCost = fP_ProgressData.orgList[org_id].Get_Cost();
		profit -= venueCost;
		profit -= advertiseCost;
		profit -= fixedCost;
		fP_ProgressData.orgList[org_id].AddMP(profit);
		// Search_Wrestler skips any promotion with deficitMonth of 1 or more as a source of
		// wrestlers.
		if (fP_ProgressData.orgList[org_id].mp < 0)
		{
			fP_ProgressData.orgList[org_id].deficitMonth++;
		}
		else
		{
			fP_ProgressData.orgList[org_id].deficitMonth = 0;
		}
	}

	/// <summary>
	/// Rolls the chance in row 'action' of the table at the column for this roster size. Set_Logic
	/// calls it with row 2.
	/// </summary>
	private bool Cpu_CheckWrestlerAction(int org_id, int action = 0)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		FP_OrgData fP_OrgData = fP_ProgressData.orgList[org_id];
		int wrestlerNum = fP_OrgData.GetWrestlerNum();
		int percent = Get_Percent(wrestlerNum, action);
		if (FP_ProgressData.CheckProbability(percent))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Maps roster size to a column by subtracting 5 and clamping to 0..7. Nine wrestlers give
	/// column 4, three give 0 and twenty give 7. The selected row therefore needs at least eight
	/// columns.
	/// </summary>
	private int Get_Percent(int count, int select)
	{
		int column = count - 5;
		if (column < 0)
		{
			column = 0;
		}
		if (column > 7)
		{
			column = 7;
		}
		return (int)percent[select][column];
	}

	/// <summary>
	/// Rolls the scouting chance from row 0. The column moves right as the roster fills up toward
	/// its target. Targets are 5, 8, 12, 15 or 18 for orgScale 1 to 5, and 18 for any other scale.
	/// </summary>
	private bool Cpu_CheckWrestlerInOrganization(int org_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		FP_OrgData fP_OrgData = fP_ProgressData.orgList[org_id];
		int wrestlerNum = fP_OrgData.GetWrestlerNum();
		int[] targetRosterSizes = new int[5]
		{
			5,
			8,
			12,
			15,
			18
		};
		int targetRoster = 18;
		if (fP_OrgData.orgScale >= 1 && fP_OrgData.orgScale <= 5)
		{
			targetRoster = targetRosterSizes[fP_OrgData.orgScale - 1];
		}
		int freeSlots = targetRoster - wrestlerNum;
		// Example: with an 8-column row and orgScale 3 (target 12), a roster of 9 leaves 3 free
		// slots and gives column 8 - 1 - 3 = 4. A roster of 5 or fewer uses column 0, a full
		// roster uses the last column, and 8 or more free slots use column 0.
		int column = 0;
		if (wrestlerNum <= 5)
		{
			column = 0;
		}
		else if (freeSlots <= 0)
		{
			column = percent[0].Length - 1;
		}
		else if (freeSlots >= percent[0].Length)
		{
			column = 0;
		}
		else
		{
			column = percent[0].Length - 1 - freeSlots;
		}
		if (FP_ProgressData.CheckProbability((int)percent[0][column]))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Appends candidates from the four free pools and from other promotions' rosters. A wrestler
	/// must exist, have nonzero wrestlerLife, be in state 0 and not be entered in a match, and his
	/// main style must be one of this promotion's top two styles. He must also be affordable:
	/// salary below 2% of the promotion's money for SCOUT, or a request fee below 5% for
	/// PARTICIPATION. The list is then sorted with the best chance first.
	/// </summary>
	private void Search_Wrestler(int org_id, SERCH type)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		FP_MatchStyle style = fP_ProgressData.orgList[org_id].GetStyleByRank(0);
		FP_MatchStyle style2 = fP_ProgressData.orgList[org_id].GetStyleByRank(1);
		for (int i = 0; i < 4; i++)
		{
			for (int j = 0; j < fP_ProgressData.freeWrestlerList[i].Count; j++)
			{
				WrestlerID wrestlerID = fP_ProgressData.freeWrestlerList[i][j];
				FP_WrestlerData fPWrestlerData = fP_ProgressData.GetFPWrestlerData(wrestlerID);
				if (fPWrestlerData == null || fPWrestlerData.wrestlerLife == 0 || fPWrestlerData.state != 0 || fPWrestlerData.isMatchEntry)
				{
					continue;
				}
				// Requires MakeAllWrestlerMainStyleList to have run first, because a missing key
				// throws.
				FP_MatchStyle fP_MatchStyle = mainStyleList_Wrestlers[fP_ProgressData.freeWrestlerList[i][j]];
				if (fP_MatchStyle != style && fP_MatchStyle != style2)
				{
					continue;
				}
				// Free pool i becomes a negative org id (-2 to -5). Get_Probability and
				// Get_RequestPoint treat negative ids as free wrestlers.
				int wrestlerOrgID = Get_FreeID(i);
				// Example: with 10,000,000 money the salary must stay below 200,000.
				if (type == SERCH.SCOUT && fPWrestlerData.Get_Saraly() >= (float)fP_ProgressData.orgList[org_id].mp * 0.02f)
				{
					continue;
				}
				if (type == SERCH.PARTICIPATION)
				{
					int requestPoint = Get_RequestPoint(org_id, wrestlerOrgID, wrestlerID);
					// Example: with 10,000,000 money the request fee must stay below 500,000.
					if ((float)requestPoint >= (float)fP_ProgressData.orgList[org_id].mp * 0.05f)
					{
						continue;
					}
				}
				int percent = Get_Probability(org_id, wrestlerOrgID, wrestlerID, type);
				Logic_Data item = new Logic_Data(wrestlerID, wrestlerOrgID, percent);
				scout_wrestler_list.Add(item);
			}
		}
		for (int k = 0; k < fP_ProgressData.orgList.Count; k++)
		{
			if (k == org_id)
			{
				continue;
			}
			FP_OrgData fP_OrgData = fP_ProgressData.orgList[k];
			int wrestlerOrgID = k;
			// While scouting, promotions with 5 or fewer wrestlers are not raided. Promotions in
			// their first loss-making month or later are skipped for both search types.
			if ((type == SERCH.SCOUT && fP_OrgData.GetWrestlerNum() <= 5) || fP_OrgData.deficitMonth >= 1)
			{
				continue;
			}
			for (int l = 0; l < fP_OrgData.group.Count; l++)
			{
				for (int m = 0; m < fP_OrgData.group[l].wrestler.Count; m++)
				{
					WrestlerID wrestlerID2 = fP_OrgData.group[l].wrestler[m];
					FP_WrestlerData fPWrestlerData2 = fP_ProgressData.GetFPWrestlerData(wrestlerID2);
					if (fPWrestlerData2 == null || fPWrestlerData2.wrestlerLife == 0 || fPWrestlerData2.state != 0 || fPWrestlerData2.isMatchEntry)
					{
						continue;
					}
					FP_MatchStyle fP_MatchStyle2 = mainStyleList_Wrestlers[wrestlerID2];
					if (fP_MatchStyle2 != style && fP_MatchStyle2 != style2)
					{
						continue;
					}
					if (type == SERCH.SCOUT && fPWrestlerData2.Get_Saraly() >= (float)fP_ProgressData.orgList[org_id].mp * 0.02f)
					{
						continue;
					}
					if (type == SERCH.PARTICIPATION)
					{
						int requestPoint = Get_RequestPoint(org_id, wrestlerOrgID, wrestlerID2);
						if ((float)requestPoint >= (float)fP_ProgressData.orgList[org_id].mp * 0.05f)
						{
							continue;
						}
					}
					int percent = Get_Probability(org_id, wrestlerOrgID, wrestlerID2, type);
					Logic_Data item = new Logic_Data(wrestlerID2, wrestlerOrgID, percent);
					scout_wrestler_list.Add(item);
				}
			}
		}
		// Drops anyone already signed, hired as a guest or lent out in this run, so no wrestler is
		// acted on twice.
		for (int n = 0; n < scouted_list.Count; n++)
		{
			scout_wrestler_list.RemoveAll((Logic_Data x) => x.id == scouted_list[n].id);
		}
		for (int num5 = 0; num5 < participation_list.Count; num5++)
		{
			scout_wrestler_list.RemoveAll((Logic_Data x) => x.id == participation_list[num5].id);
		}
		for (int num6 = 0; num6 < other_participation_list.Count; num6++)
		{
			scout_wrestler_list.RemoveAll((Logic_Data x) => x.id == other_participation_list[num6].id);
		}
		scout_wrestler_list.Sort(CompareAccount_Scout);
	}

	/// <summary>
	/// A fixed 1% chance that does not depend on the promotion.
	/// </summary>
	private bool Cpu_CheckWrestlerFound(int org_id)
	{
		int percent = 1;
		if (FP_ProgressData.CheckProbability(percent))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Gathers free wrestlers who are not yet found and not Missing or Retired. Each gets a random
	/// score from 100 to 200, because Range's upper bound is exclusive. Since Wrestler_FoundScout
	/// rolls 0 to 100, the top entry is always found, and sorting by the random score makes the
	/// choice among candidates random.
	/// </summary>
	private void Search_Wrestler_Unfound()
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		for (int i = 0; i < 4; i++)
		{
			for (int j = 0; j < fP_ProgressData.freeWrestlerList[i].Count; j++)
			{
				WrestlerID wrestlerID = fP_ProgressData.freeWrestlerList[i][j];
				FP_WrestlerData fPWrestlerData = fP_ProgressData.GetFPWrestlerData(wrestlerID);
				if (fPWrestlerData != null && !fPWrestlerData.isFoundFreeWrestler && fPWrestlerData.state != FP_WrestlerState.Missing && fPWrestlerData.state != FP_WrestlerState.Retired)
				{
					int percent = UnityEngine.Random.Range(100, 201);
					unfound_wrestler_list.Add(new Logic_Data(wrestlerID, Get_FreeID(i), percent));
				}
			}
		}
		for (int k = 0; k < scouted_list.Count; k++)
		{
			unfound_wrestler_list.RemoveAll((Logic_Data x) => x.id == scouted_list[k].id);
		}
		for (int l = 0; l < found_list.Count; l++)
		{
			unfound_wrestler_list.RemoveAll((Logic_Data x) => x.id == found_list[l].id);
		}
		unfound_wrestler_list.Sort(CompareAccount_Scout);
	}

	/// <summary>
	/// Returns a signing or hiring chance in percent. The base is 70 - trust - (100 - friendship) /
	/// 10 for a rostered wrestler, or 30 + trust / 2 for a free one. Guests from promotion 0
	/// instead get 30 plus a random 0 to 50. The base then has the style-rank gap times spirit
	/// taken off and is halved. After that the popularity gap times ambition / 2 is added, along
	/// with the belt penalty. Example: a free wrestler with trust 40 starts at 50, halves to 25
	/// with no style gap, and drops to 15 if he holds one single belt.
	/// </summary>
	private int Get_Probability(int mine_id, int org_id, WrestlerID wrestler_id, SERCH type)
	{
		float probability = 0f;
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		FP_WrestlerData fPWrestlerData = fP_ProgressData.GetFPWrestlerData(wrestler_id);
		if (fPWrestlerData == null)
		{
			return (int)probability;
		}
		probability = ((org_id >= 0) ? (70f - fPWrestlerData.trust - (100f - fP_ProgressData.GetOrgFriendship(mine_id, org_id)) / 10f) : (30f + fPWrestlerData.trust / 2));
		if (org_id == 0 && type == SERCH.PARTICIPATION)
		{
			probability = 30f + UnityEngine.Random.Range(0f, 50f);
		}
		FP_MatchStyle fP_MatchStyle = mainStyleList_Wrestlers[wrestler_id];
		int styleRankGap = fP_ProgressData.GetStyleRank(mine_id, fP_MatchStyle) - fP_ProgressData.GetStyleRank(org_id, fP_MatchStyle);
		probability = (probability - (float)styleRankGap * FP_ParamUtil.GetSpilit(wrestler_id)) / 2f;
		// Each average is truncated to an int before the difference is taken.
		float popularityGap = (int)FP_ParamUtil.GetAverageOrgPopularity(mine_id) - (int)FP_ParamUtil.GetAverageOrgPopularity(org_id);
		popularityGap = popularityGap * FP_ParamUtil.GetAmbition(wrestler_id) / 2f;
		probability += popularityGap;
		probability += Get_BeltRevision(wrestler_id);
		return (int)probability;
	}

	/// <summary>
	/// Gives -10 for each single belt held (playerNum Unknown) and -5 for each other belt. One
	/// single belt plus one tag belt give -15.
	/// </summary>
	private float Get_BeltRevision(WrestlerID wrestler_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		int singleTitles = 0;
		int tagTitles = 0;
		foreach (FP_BeltData org_belt in fP_ProgressData.org_belt)
		{
			foreach (WrestlerID item in org_belt.data.wrestlerID)
			{
				if (wrestler_id != item)
				{
					continue;
				}
				if (org_belt.data.playerNum == TagType.Unknown)
				{
					singleTitles++;
				}
				else
				{
					tagTitles++;
				}
			}
		}
		return (float)(-10 * singleTitles + -5 * tagTitles);
	}

	/// <summary>
	/// Prices the top candidate in scout_wrestler_list, so the list must not be empty. The listing
	/// fee comes from his average popularity rank (five fees, so the rank index must be 0 to 4).
	/// The signing cost is ten times that fee, scaled by trust: (100 + trust) / 100 when he belongs
	/// to a promotion, (200 - trust) / 100 when he is free. Example: rank 2 gives 150,000 and then
	/// 1,500,000, and a free wrestler with trust 50 costs 2,250,000.
	/// </summary>
	private void Get_BulletinMP(int org_id, out int bulletin_mp, out int nego_mp, out int salary)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		FP_WrestlerData fPWrestlerData = fP_ProgressData.GetFPWrestlerData(scout_wrestler_list[0].id);
		int[] bulletinFees = new int[5]
		{
			50000,
			100000,
			150000,
			250000,
			400000
		};
		Rank averagePopularityRank = fPWrestlerData.GetAveragePopularityRank();
		bulletin_mp = bulletinFees[(int)averagePopularityRank];
		salary = fPWrestlerData.Get_Saraly();
		float signingCost = (float)bulletin_mp * 10f;
		signingCost = ((org_id >= 0) ? (signingCost * (100f + fPWrestlerData.trust) / 100f) : (signingCost * (200f - fPWrestlerData.trust) / 100f));
		foreach (FP_BeltData org_belt in fP_ProgressData.org_belt)
		{
			foreach (WrestlerID item in org_belt.data.wrestlerID)
			{
				if (scout_wrestler_list[0].id == item)
				{
					// Uses the popularity rank of the belt's original promotion, not the
					// wrestler's own promotion. It adds 2,000,000 per rank step for a single belt
					// and 1,000,000 for any other belt.
					Rank averagePopularityRank_Org = fP_ProgressData.orgList[org_belt.originalOrgID].GetAveragePopularityRank_Org();
					if (org_belt.data.playerNum == TagType.Unknown)
					{
						signingCost += (float)averagePopularityRank_Org * 2000000f;
					}
					else
					{
						signingCost += (float)averagePopularityRank_Org * 1000000f;
					}
				}
			}
		}
		nego_mp = (int)signingCost;
	}

	/// <summary>
	/// Tries to sign only the top candidate, and only when his chance is above 0. The listing fee
	/// is paid whether or not the deal succeeds. A roll of 0 to 100 at or below the chance
	/// succeeds, so a chance of 30 wins on 31 of the 101 possible rolls. On success the signing
	/// cost is paid and the wrestler is transferred and recorded.
	/// </summary>
	private void Wrestler_Negotiation(int org_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		if (scout_wrestler_list.Count == 0)
		{
			return;
		}
		Logic_Data logic_Data = scout_wrestler_list[0];
		if (logic_Data.percent <= 0)
		{
			return;
		}
		int bulletin_mp = 0;
		int nego_mp = 0;
		int salary = 0;
		Get_BulletinMP(org_id, out bulletin_mp, out nego_mp, out salary);
		fP_ProgressData.orgList[org_id].AddMP(-bulletin_mp);
		int roll = UnityEngine.Random.Range(0, 101);
		if (roll <= logic_Data.percent)
		{
			FP_ParamUtil.Negotiation_Param(org_id, logic_Data.id, logic_Data.percent, true);
			logic_Data.success_id = org_id;
			scouted_list.Add(logic_Data);
			fP_ProgressData.orgList[org_id].AddMP(-nego_mp);
			fP_ProgressData.TransferWrestler(logic_Data.id, org_id);
		}
		else
		{
			FP_ParamUtil.Negotiation_Param(org_id, logic_Data.id, logic_Data.percent, false);
		}
	}

	/// <summary>
	/// On a successful roll, marks the wrestler as found and sets his birth year. A stored year of
	/// 1899 is kept as is. Any other year is shifted by date.year - 1 and capped at 2004 plus the
	/// same shift. For example, in year 3 a stored 1990 becomes 1992, and a stored 2010 becomes
	/// 2012 but is capped at 2006. His career length is then recalculated from the new birth year.
	/// </summary>
	private void Wrestler_FoundScout(int org_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		if (unfound_wrestler_list.Count == 0)
		{
			return;
		}
		Logic_Data logic_Data = unfound_wrestler_list[0];
		if (logic_Data.percent <= 0)
		{
			return;
		}
		int roll = UnityEngine.Random.Range(0, 101);
		if (roll <= logic_Data.percent)
		{
			FP_WrestlerData fPWrestlerData = fP_ProgressData.GetFPWrestlerData(logic_Data.id);
			fPWrestlerData.isFoundFreeWrestler = true;
			WrestlerParam wrestlerParam = DataBase.GetWrestlerParam(logic_Data.id);
			if (wrestlerParam.birthYear == 1899)
			{
				fPWrestlerData.birthYear = wrestlerParam.birthYear;
			}
			else
			{
				fPWrestlerData.birthYear = wrestlerParam.birthYear + (fP_ProgressData.date.year - 1);
				if (fPWrestlerData.birthYear > 2004 + (fP_ProgressData.date.year - 1))
				{
					fPWrestlerData.birthYear = 2004 + (fP_ProgressData.date.year - 1);
				}
			}
			fPWrestlerData.wrestlerLife = FP_WrestlerData.Get_WrestlerLife(wrestlerParam, fPWrestlerData.birthYear, fP_ProgressData.date.year);
			logic_Data.success_id = org_id;
			found_list.Add(logic_Data);
		}
	}

	/// <summary>
	/// Decides whether this promotion becomes this run's cross-promotion partner of promotion 0,
	/// checking in order. It refuses in month 12 of the final year, once an opponent is set, or
	/// when either side is unavailable. If promotion 0's rank value is at least the CPU's in either
	/// home country, a 50% roll (100% for a Partner) must pass. Otherwise their average
	/// popularities must be within 20 of each other. Friendship must be above Normal, dissimilar
	/// styles pass only 10% of the time, and a final roll uses row 1, column 0 of the table.
	/// </summary>
	private bool IsCrossPromotion(int org_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		FP_OrgData fP_OrgData = fP_ProgressData.orgList[org_id];
		FP_OrgData playerOrg = fP_ProgressData.Get_playerOrganization();
		if (fP_ProgressData.date.year == fP_ProgressData.yearTerm && fP_ProgressData.date.month == 12)
		{
			return false;
		}
		if (opposition_id != -1)
		{
			return false;
		}
		if (!FP_ParamUtil.IsAvailableCrossPromotion(org_id))
		{
			return false;
		}
		if (!FP_ParamUtil.IsAvailableCrossPromotion(0))
		{
			return false;
		}
		FP_FriendshipRank orgFriendshipRank = fP_ProgressData.GetOrgFriendshipRank(org_id, 0);
		Rank playerRankAtPlayerHome = FP_ProgressData.Get_Rank(playerOrg.popularity[(int)playerOrg.country]);
		Rank cpuRankAtPlayerHome = FP_ProgressData.Get_Rank(fP_OrgData.popularity[(int)playerOrg.country]);
		Rank playerRankAtCpuHome = FP_ProgressData.Get_Rank(playerOrg.popularity[(int)fP_OrgData.country]);
		Rank cpuRankAtCpuHome = FP_ProgressData.Get_Rank(fP_OrgData.popularity[(int)fP_OrgData.country]);
		if (playerRankAtPlayerHome >= cpuRankAtPlayerHome || playerRankAtCpuHome >= cpuRankAtCpuHome)
		{
			int percent = 50;
			if (orgFriendshipRank == FP_FriendshipRank.Partner)
			{
				percent = 100;
			}
			if (!FP_ProgressData.CheckProbability(percent))
			{
				return false;
			}
		}
		else
		{
			int averagePopularity_Org = fP_OrgData.GetAveragePopularity_Org();
			int popularityGap = averagePopularity_Org - playerOrg.GetAveragePopularity_Org();
			if (popularityGap < -20 || popularityGap > 20)
			{
				return false;
			}
		}
		if (orgFriendshipRank <= FP_FriendshipRank.Normal)
		{
			return false;
		}
		if (!FP_ParamUtil.IsSimilarMatchStyle(org_id, 0) && !FP_ProgressData.CheckProbability(10))
		{
			return false;
		}
		if (!FP_ProgressData.CheckProbability((int)percent[1][0]))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Builds one entry per style from styleRatio, sorts them by ratio (ties go to the lower
	/// style), and keeps the top three. RemoveRange(3, 4) assumes exactly seven styles.
	/// </summary>
	private List<Logic_Data> Set_StyleData(int org_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		FP_OrgData fP_OrgData = fP_ProgressData.orgList[org_id];
		List<Logic_Data> styles = new List<Logic_Data>();
		for (int i = 0; i < 7; i++)
		{
			Logic_Data item = new Logic_Data((FP_MatchStyle)i, fP_OrgData.styleRatio[i]);
			styles.Add(item);
		}
		styles.Sort(CompareAccount_Style);
		styles.RemoveRange(3, 4);
		return styles;
	}

	/// <summary>
	/// Tries to hire the top candidate as a guest, and only when his chance is above 0. The fee is
	/// worked out before the roll and stored with the hire. Money moves only when the source is not
	/// promotion 0. A free source (negative id) is paid by the hiring promotion, but no one
	/// receives the money.
	/// </summary>
	private void Wrestler_Participation(int org_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		if (scout_wrestler_list.Count == 0)
		{
			return;
		}
		int percent = scout_wrestler_list[0].percent;
		if (percent <= 0)
		{
			return;
		}
		int requestPoint = Get_RequestPoint(org_id, scout_wrestler_list[0].org_id, scout_wrestler_list[0].id);
		int roll = UnityEngine.Random.Range(0, 101);
		if (roll <= percent)
		{
			scout_wrestler_list[0].success_id = org_id;
			scout_wrestler_list[0].mp = requestPoint;
			participation_list.Add(scout_wrestler_list[0]);
			if (scout_wrestler_list[0].org_id != 0)
			{
				fP_ProgressData.orgList[org_id].AddMP(-requestPoint);
				if (scout_wrestler_list[0].org_id >= 0)
				{
					fP_ProgressData.orgList[scout_wrestler_list[0].org_id].AddMP(requestPoint);
				}
			}
		}
	}

	/// <summary>
	/// Works out a fee from salary, a multiplier for the best popularity rank (1 to 2), (charisma +
	/// 3) / 3 and other belt points, then a friendship factor (0.8 for free wrestlers). The result
	/// is rounded down to a multiple of 100. Example: salary 100,000 at rank 1 gives 120,000,
	/// charisma 3 doubles it to 240,000, and friendship rank 2 leaves 240,000. A result of 123,456
	/// would become 123,400.
	/// </summary>
	private int Get_RequestPoint(int mine_id, int org_id, WrestlerID wrestler_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		int charismaFactor = FP_ParamUtil.GetCharisma(wrestler_id) + 3;
		FP_WrestlerData fPWrestlerData = fP_ProgressData.GetFPWrestlerData(wrestler_id);
		float salary = fPWrestlerData.Get_Saraly();
		float[] popularityMultipliers = new float[5]
		{
			1f,
			1.2f,
			1.4f,
			1.7f,
			2f
		};
		Rank bestPopularityRank = fPWrestlerData.GetBestPopularityRank();
		float popularityMultiplier = popularityMultipliers[(int)bestPopularityRank];
		float baseFee = salary * popularityMultiplier;
		float fee = baseFee * (float)charismaFactor / 3f + fP_ProgressData.Get_OtherBeltPoint(wrestler_id);
		float[] friendshipFactors = new float[5]
		{
			2f,
			1.2f,
			1f,
			0.8f,
			0.5f
		};
		float friendshipFactor = 1f;
		if (org_id < 0)
		{
			friendshipFactor = 0.8f;
		}
		else
		{
			friendshipFactor = friendshipFactors[(int)fP_ProgressData.GetOrgFriendshipRank(mine_id, org_id)];
		}
		return (int)(fee * friendshipFactor) / 100 * 100;
	}

	/// <summary>
	/// Lends this promotion's spare wrestlers to other promotions. Wrestlers already signed,
	/// already hired as guests, or on the trial card from Cpu_Virtual_MatchMaking are left out.
	/// Each pass first rolls row 3 of the table at the number of loans made to computer promotions
	/// (capped at 4), and stops on a failed roll. It then takes the candidate with the lowest
	/// charisma-times-popularity score and offers him to the best-matching receiver.
	/// </summary>
	private void Cpu_CheckParticipation(int org_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		FP_OrgData fP_OrgData = fP_ProgressData.orgList[org_id];
		List<FP_WrestlerData> candidates = new List<FP_WrestlerData>();
		foreach (FP_GroupData item in fP_OrgData.group)
		{
			foreach (WrestlerID item2 in item.wrestler)
			{
				FP_WrestlerData fPWrestlerData = fP_ProgressData.GetFPWrestlerData(item2);
				if (fPWrestlerData != null && fPWrestlerData.state == FP_WrestlerState.OK)
				{
					candidates.Add(fPWrestlerData);
				}
			}
		}
		foreach (Logic_Data scouted in scouted_list)
		{
			candidates.RemoveAll((FP_WrestlerData x) => x.wrestlerID == scouted.id);
		}
		foreach (Logic_Data participation in participation_list)
		{
			candidates.RemoveAll((FP_WrestlerData x) => x.wrestlerID == participation.id);
		}
		// Fills virtual_list with a trial card, so wrestlers likely to be booked this month are
		// not lent out.
		Cpu_Virtual_MatchMaking(org_id);
		foreach (WrestlerID item3 in virtual_list)
		{
			candidates.RemoveAll((FP_WrestlerData x) => x.wrestlerID == item3);
		}
		if (candidates.Count == 0)
		{
			return;
		}
		List<WrestlerID> lentToCpu = new List<WrestlerID>();
		while (true)
		{
			if (candidates.Count == 0)
			{
				break;
			}
			int lentCount = lentToCpu.Count;
			if (lentCount > 4)
			{
				lentCount = 4;
			}
			if (!FP_ProgressData.CheckProbability((int)percent[3][lentCount]))
			{
				break;
			}
			List<Logic_Data> offerOrder = new List<Logic_Data>();
			foreach (FP_WrestlerData item4 in candidates)
			{
				int percent = FP_ParamUtil.GetCharisma(item4.wrestlerID) * item4.GetAveragePopularity();
				offerOrder.Add(new Logic_Data(item4.wrestlerID, -1, percent));
			}
			// Sorts in ascending order, so offerOrder[0] is the lowest-scoring candidate.
			offerOrder.Sort(CompareAccount_Participate_Wrestler);
			List<Logic_Data> receivers = new List<Logic_Data>();
			FP_WrestlerData fPWrestlerData2 = fP_ProgressData.GetFPWrestlerData(offerOrder[0].id);
			FP_MatchStyle fP_MatchStyle = mainStyleList_Wrestlers[offerOrder[0].id];
			for (int i = 0; i < fP_ProgressData.orgList.Count; i++)
			{
				FP_OrgData fP_OrgData2 = fP_ProgressData.orgList[i];
				if (i == org_id)
				{
					continue;
				}
				FP_MatchStyle style = fP_OrgData2.GetStyleByRank(0);
				FP_MatchStyle style2 = fP_OrgData2.GetStyleByRank(1);
				// A receiver must list the wrestler's main style among its top two styles and have
				// a friendship of at least 41 toward the lender.
				if (fP_MatchStyle == style || fP_MatchStyle == style2)
				{
					int orgFriendship = fP_ProgressData.GetOrgFriendship(org_id, i);
					if (orgFriendship >= 41)
					{
						receivers.Add(new Logic_Data(WrestlerID.Invalid, i, orgFriendship));
					}
				}
			}
			// The candidate is not removed here, so the loop goes straight to its next probability
			// roll.
			if (receivers.Count == 0)
			{
				lentToCpu.Remove(offerOrder[0].id);
				continue;
			}
			// Receivers are sorted by friendship, highest first, and promotion 0 is then moved to
			// the front whenever it qualifies.
			receivers.Sort(CompareAccount_Participate_Org);
			for (int j = 0; j < receivers.Count; j++)
			{
				if (receivers[j].org_id == 0)
				{
					Logic_Data item = receivers[j];
					receivers.RemoveAt(j);
					receivers.Insert(0, item);
					break;
				}
			}
			int org_id2 = receivers[0].org_id;
			// After five loans to the player this run, the second-ranked promotion is tried
			// instead. The recorded receiver is still receivers[0].
			if (receivers[0].org_id == 0 && other_count == 5 && receivers.Count >= 2)
			{
				org_id2 = receivers[1].org_id;
			}
			// The candidate is removed before the loan check, so a refused candidate is not
			// offered again in this run.
			candidates.RemoveAll((FP_WrestlerData x) => x.wrestlerID == offerOrder[0].id);
			if (!FP_ParamUtil.IsSucccessedToLoan(fPWrestlerData2.wrestlerID, org_id, org_id2))
			{
				continue;
			}
			other_participation_list.Add(new Logic_Data(fPWrestlerData2.wrestlerID, receivers[0].org_id));
			other_participation_list[other_participation_list.Count - 1].success_id = org_id;
			other_participation_list[other_participation_list.Count - 1].mp = Get_RequestPoint(org_id, receivers[0].org_id, fPWrestlerData2.wrestlerID);
			// Loans to promotion 0 advance other_count. Loans to other promotions raise the
			// lentCount column used by the next roll.
			if (receivers[0].org_id == 0)
			{
				other_count++;
			}
			else
			{
				lentToCpu.Add(offerOrder[0].id);
			}
		}
	}

	/// <summary>
	/// Lists this promotion's wrestlers in OK state, plus wrestlers from other promotions who are
	/// Renting with rental_id equal to this promotion.
	/// </summary>
	private static List<FP_WrestlerData> GetAvailableWrestlerList(int org_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		List<FP_WrestlerData> wrestlers = new List<FP_WrestlerData>();
		FP_OrgData fP_OrgData = fP_ProgressData.orgList[org_id];
		foreach (FP_GroupData item in fP_OrgData.group)
		{
			foreach (WrestlerID item2 in item.wrestler)
			{
				FP_WrestlerData fPWrestlerData = fP_ProgressData.GetFPWrestlerData(item2);
				if (fPWrestlerData != null && fPWrestlerData.state == FP_WrestlerState.OK)
				{
					wrestlers.Add(fPWrestlerData);
				}
			}
		}
		for (int i = 0; i < fP_ProgressData.orgList.Count; i++)
		{
			if (i == org_id)
			{
				continue;
			}
			fP_OrgData = fP_ProgressData.orgList[i];
			foreach (FP_GroupData item3 in fP_OrgData.group)
			{
				foreach (WrestlerID item4 in item3.wrestler)
				{
					FP_WrestlerData fPWrestlerData2 = fP_ProgressData.GetFPWrestlerData(item4);
					if (fPWrestlerData2 != null && fPWrestlerData2.state == FP_WrestlerState.Renting && fPWrestlerData2.rental_id == org_id)
					{
						wrestlers.Add(fPWrestlerData2);
					}
				}
			}
		}
		return wrestlers;
	}

	/// <summary>
	/// Decides the tournament for next month: TagType.Unknown means none. After the row 4 roll
	/// passes, at least 4 available wrestlers in good condition are needed, and the match type is
	/// chosen from that count.
	/// </summary>
	private TagType CheckPromoteTournament_NextMonth(int org_id)
	{
		if (!FP_ProgressData.CheckProbability((int)percent[4][0]))
		{
			return TagType.Unknown;
		}
		List<FP_MatchCardMaker.GroupWrestlerList> availableWrestlerList_EachGroup = FP_MatchCardMaker.GetAvailableWrestlerList_EachGroup(org_id);
		FP_MatchCardMaker.ExcludeBadConditionWrestlers(availableWrestlerList_EachGroup);
		int wrestlerCount = 0;
		foreach (FP_MatchCardMaker.GroupWrestlerList item in availableWrestlerList_EachGroup)
		{
			wrestlerCount += item.wrestlerList.Count;
		}
		if (wrestlerCount < 4)
		{
			return TagType.Unknown;
		}
		return FP_MatchCardMaker.DecideTournamentTagMatchType(wrestlerCount);
	}

	/// <summary>
	/// Picks the table row for the country draw. Row 5 applies when home popularity ranks below 4,
	/// row 6 when money covers fewer than 3 months of cost, row 7 when it covers fewer than 12, and
	/// row 8 otherwise. Example: with a 1,000,000 monthly cost, rank 4 or higher and 5,000,000
	/// money, row 7 is used.
	/// </summary>
	private FP_Country Set_CpuCountry(int org_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		FP_OrgData fP_OrgData = fP_ProgressData.orgList[org_id];
		int homePopularity = fP_OrgData.popularity[(int)fP_OrgData.country];
		int monthlyCost = fP_OrgData.Get_Cost();
		Rank rank = FP_ProgressData.Get_Rank(homePopularity);
		if ((int)rank < 4)
		{
			return Get_Country(org_id, 5);
		}
		if (fP_OrgData.mp < (long)(monthlyCost * 3))
		{
			return Get_Country(org_id, 6);
		}
		if (fP_OrgData.mp < (long)(monthlyCost * 12))
		{
			return Get_Country(org_id, 7);
		}
		return Get_Country(org_id, 8);
	}

	/// <summary>
	/// Builds cumulative weights over the countries: the home country adds column 0 of the row and
	/// every other country adds column 1. The array has four slots, so FP_Country.Num must not
	/// exceed 4. Example: with home USA, 70 and 10 give 70, 80, 90, 100, and a roll of 85 picks the
	/// third country. A roll above every weight falls back to the home country.
	/// </summary>
	private FP_Country Get_Country(int org_id, int row)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		FP_OrgData fP_OrgData = fP_ProgressData.orgList[org_id];
		int[] thresholds = new int[4];
		for (FP_Country fP_Country = FP_Country.USA; fP_Country < FP_Country.Num; fP_Country++)
		{
			if (fP_Country != 0)
			{
				thresholds[(int)fP_Country] = thresholds[(int)(fP_Country - 1)];
			}
			if (fP_Country == fP_OrgData.country)
			{
				thresholds[(int)fP_Country] += (int)percent[row][0];
			}
			else
			{
				thresholds[(int)fP_Country] += (int)percent[row][1];
			}
		}
		int roll = UnityEngine.Random.Range(0, 101);
		for (FP_Country fP_Country2 = FP_Country.USA; fP_Country2 < FP_Country.Num; fP_Country2++)
		{
			if (roll <= thresholds[(int)fP_Country2])
			{
				return fP_Country2;
			}
		}
		return fP_OrgData.country;
	}

	private void Get_Venue(MatchBookingData data)
	{
		// Each host country offers a local and a city venue type, each with four scales in
		// increasing order.
		FP_Venue[] venues = new FP_Venue[2];
		FP_VenueScale[,] venueScales = new FP_VenueScale[2, 4];
		switch (host_country)
		{
		case FP_Country.USA:
			data.venue = FP_Venue.AMERICA_CITY;
			venues = new FP_Venue[2]
			{
				FP_Venue.AMERICA_LOCAL,
				FP_Venue.AMERICA_CITY
			};
			venueScales = new FP_VenueScale[2, 4]
			{
				{
					FP_VenueScale.GYM,
					FP_VenueScale.Hall_S,
					FP_VenueScale.Hall_M,
					FP_VenueScale.Hall_L
				},
				{
					FP_VenueScale.Hall_S,
					FP_VenueScale.Hall_M,
					FP_VenueScale.Hall_L,
					FP_VenueScale.DOME
				}
			};
			break;
		case FP_Country.Japan:
			data.venue = FP_Venue.JAPAN_CITY;
			venues = new FP_Venue[2]
			{
				FP_Venue.JAPAN_LOCAL,
				FP_Venue.JAPAN_CITY
			};
			venueScales = new FP_VenueScale[2, 4]
			{
				{
					FP_VenueScale.GYM,
					FP_VenueScale.Hall_S,
					FP_VenueScale.Hall_M,
					FP_VenueScale.Hall_L
				},
				{
					FP_VenueScale.Hall_S,
					FP_VenueScale.Hall_M,
					FP_VenueScale.Hall_L,
					FP_VenueScale.DOME
				}
			};
			break;
		case FP_Country.LatinAmerica:
			data.venue = FP_Venue.MEXICO_CITY;
			venues = new FP_Venue[2]
			{
				FP_Venue.MEXICO_LOCAL,
				FP_Venue.MEXICO_CITY
			};
			venueScales = new FP_VenueScale[2, 4]
			{
				{
					FP_VenueScale.GYM,
					FP_VenueScale.Hall_S,
					FP_VenueScale.Hall_M,
					FP_VenueScale.Hall_L
				},
				{
					FP_VenueScale.GYM,
					FP_VenueScale.Hall_S,
					FP_VenueScale.Hall_M,
					FP_VenueScale.Hall_L
				}
			};
			break;
		case FP_Country.Europe:
			data.venue = FP_Venue.EUROPE_CITY;
			venues = new FP_Venue[2]
			{
				FP_Venue.EUROPE_LOCAL,
				FP_Venue.EUROPE_CITY
			};
			venueScales = new FP_VenueScale[2, 4]
			{
				{
					FP_VenueScale.GYM,
					FP_VenueScale.Hall_S,
					FP_VenueScale.Hall_M,
					FP_VenueScale.Hall_L
				},
				{
					FP_VenueScale.Hall_S,
					FP_VenueScale.Hall_M,
					FP_VenueScale.Hall_L,
					FP_VenueScale.DOME
				}
			};
			break;
		}
		int[,] capacities = new int[2, 4];
		for (int i = 0; i < venues.Length; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				capacities[i, j] = FP_VenueDataMan.GetVenueParam(venues[i], venueScales[i, j]).capacity;
			}
		}
		// Estimates attendance at the city venue's Hall_L before any venue is chosen.
		// CPULogic_Match recalculates it later with the final venue.
		data.venueScale = FP_VenueScale.Hall_L;
		int attendance = data.CalcAttendance(true, true);
		int chosenCapacity = 0;
		int venueIndex = 0;
		int scaleIndex = 0;
		// For each venue type, finds the first scale that holds the crowd and takes the scale just
		// below it. Example with local capacities 500/1000/2000/3000 and city capacities
		// 1000/2000/3000/5000 for 1500 people: the local venue gives scale 1 (1000). The city
		// venue's first fit is 2000, whose lower neighbour also holds 1000, so a coin flip keeps
		// the local venue or switches to city scale 0. If nothing fits, both indices stay 0.
		for (int k = 0; k < venues.Length; k++)
		{
			if (chosenCapacity != 0 && chosenCapacity > attendance)
			{
				break;
			}
			for (int l = 0; l < 4; l++)
			{
				if (capacities[k, l] < attendance)
				{
					continue;
				}
				if (chosenCapacity != 0)
				{
					if (chosenCapacity > capacities[k, l])
					{
						continue;
					}
					if (l == 0)
					{
						break;
					}
					if (chosenCapacity == capacities[k, l - 1])
					{
						int coin = UnityEngine.Random.Range(0, 2);
						if (coin == 0)
						{
							break;
						}
					}
				}
				venueIndex = k;
				if (l == 0)
				{
					chosenCapacity = capacities[k, l];
					scaleIndex = l;
				}
				else
				{
					chosenCapacity = capacities[k, l - 1];
					scaleIndex = l - 1;
				}
				break;
			}
		}
		venue = venues[venueIndex];
		// Spreads row 9's weights as cumulative thresholds around the chosen scale. Scale 1, for
		// instance, gets columns 0 and 1 together, then the lower, higher and top scales follow.
		// Example with the values 40, 10, 20, 20, 10 for scale 1: the thresholds are 50, 70, 90,
		// 100. When the chosen scale is 0 or 3, the opposite end keeps a threshold of 0 and can
		// never be picked.
		int[] thresholds = new int[4];
		thresholds[scaleIndex] = (int)percent[9][0];
		switch (scaleIndex)
		{
		case 0:
			thresholds[scaleIndex] += (int)percent[9][1];
			thresholds[scaleIndex] += (int)percent[9][2];
			thresholds[1] += thresholds[scaleIndex] + (int)percent[9][3];
			thresholds[2] += thresholds[1] + (int)percent[9][4];
			break;
		case 1:
			thresholds[scaleIndex] += (int)percent[9][1];
			thresholds[0] += thresholds[scaleIndex] + (int)percent[9][2];
			thresholds[2] += thresholds[0] + (int)percent[9][3];
			thresholds[3] += thresholds[2] + (int)percent[9][4];
			break;
		case 2:
			thresholds[scaleIndex] += (int)percent[9][3];
			thresholds[0] += thresholds[scaleIndex] + (int)percent[9][1];
			thresholds[1] += thresholds[0] + (int)percent[9][2];
			thresholds[3] += thresholds[1] + (int)percent[9][4];
			break;
		case 3:
			thresholds[scaleIndex] += (int)percent[9][3];
			thresholds[scaleIndex] += (int)percent[9][4];
			thresholds[1] += thresholds[scaleIndex] + (int)percent[9][1];
			thresholds[2] += thresholds[1] + (int)percent[9][2];
			break;
		}
		List<Cpu_Sort_Data> sortedScales = new List<Cpu_Sort_Data>();
		for (int m = 0; m < thresholds.Length; m++)
		{
			Cpu_Sort_Data cpu_Sort_Data = new Cpu_Sort_Data();
			cpu_Sort_Data.percent = thresholds[m];
			cpu_Sort_Data.data_id = m;
			sortedScales.Add(cpu_Sort_Data);
		}
		// Thresholds are sorted in ascending order, and the roll picks the first nonzero one that
		// reaches it. With 50, 70, 90, 100, a roll of 60 picks the scale with 70.
		sortedScales.Sort((Cpu_Sort_Data a, Cpu_Sort_Data b) => a.percent - b.percent);
		int roll = UnityEngine.Random.Range(0, 101);
		for (int n = 0; n < sortedScales.Count; n++)
		{
			if (sortedScales[n].percent != 0 && sortedScales[n].percent >= roll)
			{
				venueScale = venueScales[venueIndex, sortedScales[n].data_id];
				break;
			}
		}
	}

	private void Check_Capacity(int[,] capacities)
	{
		if (host_country == FP_Country.USA || host_country == FP_Country.Japan)
		{
		}
	}

	/// <summary>
	/// Makes a throwaway card for this promotion, a tournament or a normal show depending on next
	/// month's tournament type, and records every wrestler on it. The country chosen here is a
	/// local variable, so the host_country field is not changed.
	/// </summary>
	private void Cpu_Virtual_MatchMaking(int org_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.current;
		FP_OrgData fP_OrgData = fP_ProgressData.orgList[org_id];
		virtual_list = new List<WrestlerID>();
		FP_Country host_country = Set_CpuCountry(org_id);
		MatchType matchType = MatchType.Normal;
		List<FP_MatchData> cards = ((fP_OrgData.tournamentTagType_NextMonth == TagType.Unknown) ? FP_MatchCardMaker.RandomWrestlerSelect_Normal(org_id, matchType, host_country) : FP_MatchCardMaker.RandomWrestlerSelect_Tournament(org_id, matchType, host_country, fP_OrgData.tournamentTagType_NextMonth));
		foreach (FP_MatchData item in cards)
		{
			item.matchSetting.matchStyle = fP_OrgData.style;
			for (CornerSide cornerSide = CornerSide.Blue; cornerSide < CornerSide.Max; cornerSide++)
			{
				for (int i = 0; i < 4; i++)
				{
					WrestlerID wrestlerID = item.corner[(int)cornerSide, i].wrestlerID;
					if (!(wrestlerID == WrestlerID.Invalid))
					{
						virtual_list.Add(wrestlerID);
					}
				}
			}
		}
	}

	/// <summary>
	/// Sorts by percent from highest to lowest, then by higher org_id first, then by the WrestlerID
	/// difference data2 - data1.
	/// </summary>
	private int CompareAccount_Scout(Logic_Data data1, Logic_Data data2)
	{
		if (data2.percent > data1.percent)
		{
			return 1;
		}
		if (data2.percent < data1.percent)
		{
			return -1;
		}
		if (data2.org_id > data1.org_id)
		{
			return 1;
		}
		if (data2.org_id < data1.org_id)
		{
			return -1;
		}
		return data2.id - data1.id;
	}

	/// <summary>
	/// Sorts by ratio from highest to lowest, with ties going to the lower style value.
	/// </summary>
	private int CompareAccount_Style(Logic_Data data1, Logic_Data data2)
	{
		if (data2.percent > data1.percent)
		{
			return 1;
		}
		if (data2.percent < data1.percent)
		{
			return -1;
		}
		return data1.style - data2.style;
	}

	/// <summary>
	/// Sorts in ascending order of score, unlike the other comparers.
	/// </summary>
	private int CompareAccount_Participate_Wrestler(Logic_Data data1, Logic_Data data2)
	{
		if (data2.percent < data1.percent)
		{
			return 1;
		}
		if (data2.percent > data1.percent)
		{
			return -1;
		}
		return data2.id - data1.id;
	}

	/// <summary>
	/// Sorts by friendship from highest to lowest. Every receiver entry carries WrestlerID.Invalid
	/// as its id.
	/// </summary>
	private int CompareAccount_Participate_Org(Logic_Data data1, Logic_Data data2)
	{
		if (data2.percent > data1.percent)
		{
			return 1;
		}
		if (data2.percent < data1.percent)
		{
			return -1;
		}
		return data2.id - data1.id;
	}

	/// <summary>
	/// Rebuilt for each promotion, so it reflects the styles after earlier promotions have acted.
	/// Dictionary.Add throws if the list holds the same wrestler twice.
	/// </summary>
	private void MakeAllWrestlerMainStyleList()
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		mainStyleList_Wrestlers = new Dictionary<WrestlerID, FP_MatchStyle>();
		foreach (FP_WrestlerData wrestler in fP_ProgressData.wrestlerList)
		{
			FP_MatchStyle value = wrestler.GetStyleByRank(0);
			mainStyleList_Wrestlers.Add(wrestler.wrestlerID, value);
		}
	}

	private IEnumerator Set_Logic()
	{
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		for (int org_id = 1; org_id < pd.orgList.Count; org_id++)
		{
			// Yielding first spreads the work over frames, one promotion per frame, so the gauge
			// can redraw.
			yield return null;
			FP_OrgData org = pd.orgList[org_id];
			// The previously stored decision drives this month's show, and a fresh decision is
			// stored for next month, even for bankrupt promotions.
			TagType tagType = org.tournamentTagType_NextMonth;
			org.tournamentTagType_NextMonth = CheckPromoteTournament_NextMonth(org_id);
			if (org.flg_bankruptcy)
			{
				continue;
			}
			MakeAllWrestlerMainStyleList();
			if (Cpu_CheckWrestlerInOrganization(org_id))
			{
				// Cleared first because Search_Wrestler only appends.
				scout_wrestler_list.Clear();
				Search_Wrestler(org_id, SERCH.SCOUT);
				Wrestler_Negotiation(org_id);
			}
			if (Cpu_CheckWrestlerFound(org_id))
			{
				unfound_wrestler_list.Clear();
				Search_Wrestler_Unfound();
				Wrestler_FoundScout(org_id);
			}
			if (IsCrossPromotion(org_id))
			{
				opposition_id = org_id;
			}
			if (Cpu_CheckWrestlerAction(org_id, 2))
			{
				int count = FP_MatchCardMaker.MakeAvailableWrestlerList(org_id, org.country).Count;
				// A guest is sought only when the number of available wrestlers is odd.
				if (count % 2 == 1)
				{
					scout_wrestler_list.Clear();
					Search_Wrestler(org_id, SERCH.PARTICIPATION);
					Wrestler_Participation(org_id);
				}
			}
			Cpu_CheckParticipation(org_id);
			// The cross-promotion opponent shares promotion 0's last booking, closing its accounts
			// in shared mode instead of running its own show. If no booking from promotion 0
			// exists, it books normally.
			if (org_id == Org_GlobalParam.crossPromotionOpponent)
			{
				bool copiedBooking = false;
				for (int i = 0; i < pd.matchBookingData_LastMonth.Count; i++)
				{
					if (pd.matchBookingData_LastMonth[i].orgID == 0)
					{
						MatchBookingData matchBookingData = new MatchBookingData();
						matchBookingData = pd.matchBookingData_LastMonth[i].Clone();
						matchBookingData.orgID = org_id;
						Cpu_MonthlyClosing(org_id, matchBookingData, true);
						pd.matchBookingData_LastMonth.Add(matchBookingData);
						copiedBooking = true;
						break;
					}
				}
				if (copiedBooking)
				{
					dialog_gage.update_Count++;
					dialog_gage.Update_Gage();
					continue;
				}
			}
			CPULogic_Match(org_id, tagType);
			dialog_gage.update_Count++;
			dialog_gage.Update_Gage();
		}
		yield return null;
	}

	/// <summary>
	/// Books and simulates this promotion's own show. A tournament needs at least two cards and a
	/// normal show at least one. Otherwise the method returns, and the promotion has no booking or
	/// monthly closing this month.
	/// </summary>
	private void CPULogic_Match(int org_id, TagType tournamentTagType_ThisMonth)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		FP_OrgData fP_OrgData = fP_ProgressData.orgList[org_id];
		// Sets the field that Get_Venue and UpdateChampion_Tournament read later.
		host_country = Set_CpuCountry(org_id);
		MatchType matchType = MatchType.Normal;
		FP_MatchKind match_kind;
		List<FP_MatchData> cards;
		if (tournamentTagType_ThisMonth != TagType.Unknown)
		{
			match_kind = FP_MatchKind.Tournament;
			cards = FP_MatchCardMaker.RandomWrestlerSelect_Tournament(org_id, matchType, host_country, tournamentTagType_ThisMonth);
			if (cards.Count <= 1)
			{
				return;
			}
		}
		else
		{
			match_kind = FP_MatchKind.Normal;
			cards = FP_MatchCardMaker.RandomWrestlerSelect_Normal(org_id, matchType, host_country);
			if (cards.Count <= 0)
			{
				return;
			}
		}
		foreach (FP_MatchData item in cards)
		{
			item.matchSetting.matchStyle = fP_OrgData.style;
		}
		MatchBookingData matchBookingData = new MatchBookingData();
		matchBookingData.matchList = new List<FP_MatchData>();
		matchBookingData.orgID = org_id;
		matchBookingData.matchKind = match_kind;
		Cpu_Fight.match_max = 0;
		Cpu_Fight.match_count = 0;
		Cpu_Fight.host_country = host_country;
		if (matchBookingData.matchKind == FP_MatchKind.Normal)
		{
			ProcessMatch_Normal(matchBookingData, cards, match_kind);
		}
		else
		{
			FP_ParamUtil.ChangePopularity_NoDefensiveMatch_Tournament(cards, host_country);
			ProcessMatch_Tournament(matchBookingData, cards, match_kind);
		}
		// Caps the level to the last table row. The ticket loop also indexes TicketTable by
		// ticketList's length, which therefore must not exceed six.
		int level = fP_OrgData.GetOrgLevelFromMP();
		if (level >= TicketTable.GetLength(0))
		{
			level = TicketTable.GetLength(0) - 1;
		}
		FP_TicketParam[] ticketList = FP_TicketData.GetTicketList();
		int roll = UnityEngine.Random.Range(0, 100);
		int cumulative = 0;
		for (int i = 0; i < ticketList.Length; i++)
		{
			cumulative += TicketTable[level, i];
			if (cumulative > roll)
			{
				matchBookingData.ticket = ticketList[i].price;
				break;
			}
		}
		roll = UnityEngine.Random.Range(0, 100);
		cumulative = 0;
		for (int j = 0; j < (int)ADVERTISE.MAX; j++)
		{
			cumulative += AdvertiseTable[level, j];
			if (cumulative > roll)
			{
				matchBookingData.advertise = (ADVERTISE)j;
				break;
			}
		}
		Get_Venue(matchBookingData);
		matchBookingData.venue = venue;
		matchBookingData.venueScale = venueScale;
		// Recomputed after the venue is fixed. Get_Venue's estimate used the city Hall_L.
		matchBookingData.attendance = matchBookingData.CalcAttendance();
		Cpu_MonthlyClosing(org_id, matchBookingData);
		fP_ProgressData.matchBookingData_LastMonth.Add(matchBookingData);
		// Logs and clears title changes involving this promotion's wrestlers.
		Add_Get_SingleTitle(org_id);
		Add_Get_TagTitle(org_id);
		Add_Get_6ManTagTitle(org_id);
	}

	/// <summary>
	/// Copies each card into a new match and marks its wrestlers as entered, which keeps them out
	/// of later searches in this run. Each match is simulated with title -1, and Cpu_Fight's
	/// counters track the match position, counting from 1.
	/// </summary>
	private void ProcessMatch_Normal(MatchBookingData data, List<FP_MatchData> card_list, FP_MatchKind match_kind)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		Cpu_Fight.match_max = card_list.Count;
		Cpu_Fight.match_count = 1;
		foreach (FP_MatchData card in card_list)
		{
			FP_MatchData fP_MatchData = new FP_MatchData();
			for (CornerSide cornerSide = CornerSide.Blue; cornerSide < CornerSide.Max; cornerSide++)
			{
				for (int i = 0; i < 4; i++)
				{
					WrestlerID wrestlerID = card.corner[(int)cornerSide, i].wrestlerID;
					if (!(wrestlerID == WrestlerID.Invalid))
					{
						FP_WrestlerData fPWrestlerData = fP_ProgressData.GetFPWrestlerData(wrestlerID);
						fPWrestlerData.isMatchEntry = true;
						fP_MatchData.corner[(int)cornerSide, i].wrestlerID = wrestlerID;
					}
				}
			}
			fP_MatchData.matchSetting.matchStyle = card.matchSetting.matchStyle;
			fP_MatchData.title_id = card.title_id;
			fP_MatchData.matchResult = Cpu_Fight.GetCPUMatchResult(fP_MatchData, -1, match_kind);
			fP_MatchData.CalcMatchEvaluation();
			data.matchList.Add(fP_MatchData);
			Cpu_Fight.match_count++;
		}
	}

	/// <summary>
	/// Plays the first-round cards under card_list[0]'s title, then adds the later rounds. The
	/// winners of match pairIndex and match pairIndex + 1 meet in a new match. RedWin advances the
	/// red corner, and every other result advances the blue corner. Example with four first-round
	/// cards: matches 0 and 1 give match 4, matches 2 and 3 give match 5, and the last round uses
	/// Count - 2, so matches 4 and 5 give the final, match 6.
	/// </summary>
	private void ProcessMatch_Tournament(MatchBookingData data, List<FP_MatchData> card_list, FP_MatchKind match_kind)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		foreach (FP_MatchData card in card_list)
		{
			FP_MatchData fP_MatchData = new FP_MatchData();
			for (CornerSide cornerSide = CornerSide.Blue; cornerSide < CornerSide.Max; cornerSide++)
			{
				for (int i = 0; i < 4; i++)
				{
					WrestlerID wrestlerID = card.corner[(int)cornerSide, i].wrestlerID;
					if (!(wrestlerID == WrestlerID.Invalid))
					{
						FP_WrestlerData fPWrestlerData = fP_ProgressData.GetFPWrestlerData(wrestlerID);
						fPWrestlerData.isMatchEntry = true;
						fP_MatchData.corner[(int)cornerSide, i].wrestlerID = wrestlerID;
					}
				}
			}
			fP_MatchData.matchSetting.matchStyle = card.matchSetting.matchStyle;
			fP_MatchData.matchResult = Cpu_Fight.GetCPUMatchResult(fP_MatchData, card_list[0].title_id, match_kind);
			fP_MatchData.CalcMatchEvaluation();
			data.matchList.Add(fP_MatchData);
		}
		// Only the first match holds the title id, and UpdateChampion_Tournament reads it from
		// there.
		data.matchList[0].title_id = card_list[0].title_id;
		int laterMatchCount = card_list.Count - 1;
		for (int k = 0; k < laterMatchCount; k++)
		{
			int pairIndex = ((laterMatchCount - 1 == k) ? (data.matchList.Count - 2) : (2 * k));
			FP_MatchData fP_MatchData2 = new FP_MatchData();
			if (data.matchList[pairIndex].matchResult == FP_MatchResult.RedWin)
			{
				for (int i = 0; i < 4; i++)
				{
					fP_MatchData2.corner[0, i] = data.matchList[pairIndex].corner[1, i];
					fP_MatchData2.corner[1, i] = data.matchList[pairIndex + 1].corner[1, i];
				}
			}
			else
			{
				for (int j = 0; j < 4; j++)
				{
					fP_MatchData2.corner[0, j] = data.matchList[pairIndex].corner[0, j];
					fP_MatchData2.corner[1, j] = data.matchList[pairIndex + 1].corner[0, j];
				}
			}
			fP_MatchData2.matchSetting.matchStyle = data.matchList[0].matchSetting.matchStyle;
			fP_MatchData2.matchResult = Cpu_Fight.GetCPUMatchResult(fP_MatchData2, card_list[0].title_id, match_kind);
			fP_MatchData2.CalcMatchEvaluation();
			data.matchList.Add(fP_MatchData2);
		}
		UpdateChampion_Tournament(data);
	}

	/// <summary>
	/// The flag is cleared only when this promotion logs the change. A change involving another
	/// promotion's wrestler stays flagged for that promotion's turn.
	/// </summary>
	private void Add_Get_SingleTitle(int org_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		foreach (FP_BeltData org_belt in fP_ProgressData.org_belt)
		{
			// playerNum 0 is compared as a single-title belt, as with TagType.Unknown elsewhere.
			if (!org_belt.flg_change_Holder || org_belt.data.playerNum != 0)
			{
				continue;
			}
			WrestlerID wrestlerID = org_belt.data.wrestlerID[0];
			if (!FP_ParamUtil.IsWrestlerBelongingToPromoter(wrestlerID, org_id))
			{
				continue;
			}
			int wrestlerOrgID = fP_ProgressData.GetWrestlerOrgID(wrestlerID);
			string orgName = fP_ProgressData.Get_OrgName(wrestlerOrgID, 1, false);
			WrestlerParam wrestlerParam = DataBase.GetWrestlerParam(wrestlerID);
			string message = Event_Text.Get_EventText(ORG_EVENT.CHANGE_BELT_SINGLE, orgName, wrestlerParam.name1, org_belt.GetBeltName_ForMessageText(), string.Empty);
			cpu_log.AddCpuLog(message);
			org_belt.flg_change_Holder = false;
		}
	}

	/// <summary>
	/// Logs a tag title change when either holder belongs to this promotion.
	/// </summary>
	private void Add_Get_TagTitle(int org_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		foreach (FP_BeltData org_belt in fP_ProgressData.org_belt)
		{
			if (!org_belt.flg_change_Holder || org_belt.data.playerNum != TagType.Tag)
			{
				continue;
			}
			WrestlerID wrestlerID = org_belt.data.wrestlerID[0];
			WrestlerID wrestlerID2 = org_belt.data.wrestlerID[1];
			int wrestlerOrgID = fP_ProgressData.GetWrestlerOrgID(wrestlerID);
			int wrestlerOrgID2 = fP_ProgressData.GetWrestlerOrgID(wrestlerID2);
			if (FP_ParamUtil.IsWrestlerBelongingToPromoter(wrestlerID, org_id) || FP_ParamUtil.IsWrestlerBelongingToPromoter(wrestlerID2, org_id))
			{
				string name = DataBase.GetWrestlerParam(wrestlerID).name1;
				string name2 = DataBase.GetWrestlerParam(wrestlerID2).name1;
				string message = Event_Text.Get_EventText(ORG_EVENT.CHANGE_BELT_TAG, name, name2, org_belt.GetBeltName_ForMessageText(), string.Empty);
				cpu_log.AddCpuLog(message);
				org_belt.flg_change_Holder = false;
			}
		}
	}

	/// <summary>
	/// Logs a six-man title change when any of the three holders belongs to this promotion.
	/// </summary>
	private void Add_Get_6ManTagTitle(int org_id)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		foreach (FP_BeltData org_belt in fP_ProgressData.org_belt)
		{
			if (!org_belt.flg_change_Holder || org_belt.data.playerNum != TagType.SixManTag)
			{
				continue;
			}
			WrestlerID wrestlerID = org_belt.data.wrestlerID[0];
			WrestlerID wrestlerID2 = org_belt.data.wrestlerID[1];
			WrestlerID wrestlerID3 = org_belt.data.wrestlerID[2];
			if (FP_ParamUtil.IsWrestlerBelongingToPromoter(wrestlerID, org_id) || FP_ParamUtil.IsWrestlerBelongingToPromoter(wrestlerID2, org_id) || FP_ParamUtil.IsWrestlerBelongingToPromoter(wrestlerID3, org_id))
			{
				string name = DataBase.GetWrestlerParam(wrestlerID).name1;
				string name2 = DataBase.GetWrestlerParam(wrestlerID2).name1;
				string name3 = DataBase.GetWrestlerParam(wrestlerID3).name1;
				string message = Event_Text.Get_EventText(ORG_EVENT.CHANGE_BELT_6MANTAG, name, name2, name3, org_belt.GetBeltName_ForMessageText());
				cpu_log.AddCpuLog(message);
				org_belt.flg_change_Holder = false;
			}
		}
	}

	/// <summary>
	/// Applies the final's result to the tournament belt: no belt when the title id is -1. The
	/// winners gain 2 popularity in the host country. If they already hold the belt it counts as a
	/// defence; otherwise the belt changes hands and is flagged for the Add_Get_* log.
	/// </summary>
	private void UpdateChampion_Tournament(MatchBookingData data)
	{
		FP_ProgressData fP_ProgressData = FP_ProgressData.GetCurrent();
		if (data.matchList[0].title_id == -1)
		{
			return;
		}
		FP_BeltData fP_BeltData = fP_ProgressData.org_belt[data.matchList[0].title_id];
		FP_MatchData fP_MatchData = data.matchList[data.matchList.Count - 1];
		for (int i = 0; i < 4; i++)
		{
			// Casts matchResult straight to a corner index, so the result's value must equal the
			// winning corner's index.
			WrestlerID wrestlerID = fP_MatchData.corner[(int)fP_MatchData.matchResult, i].wrestlerID;
			if (!(wrestlerID == WrestlerID.Invalid))
			{
				FP_WrestlerData fPWrestlerData = fP_ProgressData.GetFPWrestlerData(wrestlerID);
				fPWrestlerData.Add_Popularity(host_country, 2);
			}
		}
		List<WrestlerID> winnerIDs = new List<WrestlerID>();
		for (int j = 0; j < 4; j++)
		{
			FP_WrestlerEntryData fP_WrestlerEntryData = fP_MatchData.corner[(int)fP_MatchData.matchResult, j];
			if (fP_WrestlerEntryData.wrestlerID != WrestlerID.Invalid)
			{
				winnerIDs.Add(fP_WrestlerEntryData.wrestlerID);
			}
		}
		if (fP_BeltData.data.IsMatchCurrentChampion(winnerIDs.ToArray()))
		{
			fP_BeltData.data.ChampionDefended();
			return;
		}
		fP_BeltData.flg_change_Holder = true;
		CornerSide win_corner;
		if (fP_MatchData.matchResult == FP_MatchResult.BlueWin)
		{
			win_corner = CornerSide.Blue;
		}
		else
		{
			win_corner = CornerSide.Red;
		}
		fP_BeltData.data.UpdateChampion_FP(fP_MatchData.corner, win_corner);
	}

	/// <summary>
	/// Maps free pools 0 to 3 to ids -2 to -5, keeping them apart from -1 and from real promotion
	/// ids. Any other pool gives 0.
	/// </summary>
	private int Get_FreeID(int freePool)
	{
		int result = 0;
		switch (freePool)
		{
		case 0:
			result = -2;
			break;
		case 1:
			result = -3;
			break;
		case 2:
			result = -4;
			break;
		case 3:
			result = -5;
			break;
		}
		return result;
	}

	/// <summary>
	/// Returns the live list, so callers see the run's results and can change them.
	/// </summary>
	public List<Logic_Data> Get_ScoutList()
	{
		return scouted_list;
	}

	public List<Logic_Data> Get_FoundList()
	{
		return found_list;
	}

	public List<Logic_Data> Get_ParticipationList()
	{
		return participation_list;
	}

	public List<Logic_Data> Get_OtherParticipationList()
	{
		return other_participation_list;
	}

	/// <summary>
	/// Runs the simulation first, then waits for the dialog to close. The dialog closes when the
	/// log reports its end, on a Confirm press from any pad, or on a left mouse click, and the
	/// gauge, log and photo objects are then hidden.
	/// </summary>
	private void Update()
	{
		if (!flg_Active)
		{
			return;
		}
		if (logic)
		{
			if (dialog_gage.IsEnd())
			{
				logic = false;
			}
			else if (!flg_CalledSetLogin)
			{
				flg_CalledSetLogin = true;
				StartCoroutine(Set_Logic());
			}
			return;
		}
		bool close = false;
		if (cpu_log.IsEnd())
		{
			close = true;
		}
		if (cpu_log.IsEnd())
		{
			close = true;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) || Input.GetMouseButtonDown(0))
		{
			close = true;
		}
		if (close)
		{
			flg_Active = false;
			Obj_Dialog.SetActive(false);
			cpu_log.gameObject.SetActive(false);
			photo_manage.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Must be called after Awake, because it uses photo_manage.
	/// </summary>
	public void StartLogic()
	{
		photo_manage.StartAnim();
		flg_Active = true;
	}
}
