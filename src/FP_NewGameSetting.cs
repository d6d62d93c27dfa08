using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// New-game set-up of promotion mode. FP_TopMenu fills in the choices (new or chosen promotion,
/// difficulty, number of promotions); InitForOrgSelect builds the promotions taking part and their
/// rosters, the member screen (FP_NewGameMemberSettingMenu) edits each roster's marks in
/// FP_OrgData.m_wrestler_assign (0 left out, 1 signed, 2 free agent), and
/// PrepareForStartNewGame (from Dialog_OrgSetYear) turns the set-up into FP_ProgressData.current.
/// Wrestlers of no promotion taking part start as hidden free agents.
/// </summary>
public class FP_NewGameSetting : MonoBehaviour
{
	public static FP_NewGameSetting inst;

	public const int AssignNone = 0;
	public const int AssignMember = 1;
	public const int AssignFree = 2;
	/// <summary>Wrestlers a newly made promotion signs, unless the player has the large command.</summary>
	public const int NewOrgMemberNum = 6;
	public const int MinOrgMemberNum = 6;

	// 難易度別の初期資金（プレイヤー団体）
	static long[] startMpTbl = new long[] { 100000000, 50000000, 20000000 };
	// CPU団体の初期資金（所属レスラー１人あたり）
	const long CpuStartMpPerWrestler = 3000000;
	// 団体規模の目安人数（orgScale 1..5）
	static int[] orgScaleTbl = new int[] { 5, 8, 12, 15, 18 };

	/// <summary>Promotions of the new game; index 0 is the player's.</summary>
	public List<FP_OrgData> tmp_OrgList = new List<FP_OrgData>();
	/// <summary>Whether the player's promotion may sign more than six wrestlers (an existing
	/// promotion taken over keeps its whole roster).</summary>
	public bool PlayerLargeCommand;

	[SerializeField]
	private UILabel[] _orgLabel;

	private List<FP_WrestlerData> tmp_WrestlerList = new List<FP_WrestlerData>();
	/// <summary>SaveData organisation index of each promotion in tmp_OrgList (-1 for a new one).</summary>
	private List<int> tmp_SaveOrgID = new List<int>();
	/// <summary>SaveData group index of each group of each promotion in tmp_OrgList (-1 for a new one).</summary>
	private List<List<int>> tmp_SaveGroupID = new List<List<int>>();
	private List<WrestlerID> enableWrestlers = new List<WrestlerID>();
	private Dictionary<WrestlerID, int> wrestlerGroup = new Dictionary<WrestlerID, int>();
	private FP_TopMenu.OrgSelectInfoData[] orgSelectInfoData;
	private GameObject prefab_TeamSetting;
	private GameObject prefab_SetYear;
	private GameObject prefab_RefereeSelect;
	private int cursor;
	private bool[] isChanged;

	void Awake()
	{
		inst = this;
	}

	void OnDestroy()
	{
		if (inst == this)
		{
			inst = null;
		}
	}

	//==================================================================
	// 準備
	//==================================================================
	/// <summary>
	/// Loads the dialogs of the set-up screen ahead.
	/// </summary>
	public IEnumerator LoadResources()
	{
		ResourceRequest req = Resources.LoadAsync("Interface/OrganizationManagement/prefab/Dialog_OrgSetYear", typeof(GameObject));
		while (!req.isDone)
		{
			yield return 0;
		}
		prefab_SetYear = req.asset as GameObject;

		req = Resources.LoadAsync("Interface/OrganizationManagement/prefab/Dialog_RefereeSelect", typeof(GameObject));
		while (!req.isDone)
		{
			yield return 0;
		}
		prefab_RefereeSelect = req.asset as GameObject;
	}

	public void SetTeamSettingPrefab(GameObject prefab)
	{
		prefab_TeamSetting = prefab;
	}

	public void SetOrgSelectInfoData(FP_TopMenu.OrgSelectInfoData[] data)
	{
		orgSelectInfoData = data;
	}

	/// <summary>
	/// Puts the referee selection dialog in the scene (it registers FP_Dialog_RefereeSelect.inst).
	/// </summary>
	public void CreateRefereeSelectDialog()
	{
		if (FP_Dialog_RefereeSelect.inst != null || prefab_RefereeSelect == null)
		{
			return;
		}
		GameObject parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera");
		GameObject obj = (GameObject)Instantiate(prefab_RefereeSelect, parent != null ? parent.transform : null, false);
		obj.transform.localScale = Vector3.one;
	}

	public void Show(bool sw)
	{
		gameObject.SetActive(sw);
		if (sw)
		{
			SetButton();
		}
	}

	/// <summary>
	/// Shows the promotions taking part and how many each has signed.
	/// </summary>
	public void SetButton()
	{
		if (_orgLabel == null)
		{
			return;
		}
		for (int i = 0; i < _orgLabel.Length; i++)
		{
			if (_orgLabel[i] == null)
			{
				continue;
			}
			if (i < tmp_OrgList.Count)
			{
				_orgLabel[i].gameObject.SetActive(true);
				_orgLabel[i].text = tmp_OrgList[i].name[1] + " " + GetAssignNum(tmp_OrgList[i], AssignMember);
				_orgLabel[i].color = (i == cursor) ? Color.yellow : Color.white;
			}
			else
			{
				_orgLabel[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Back from the play-period choice: the screen starts again from the player's promotion.
	/// </summary>
	public void ClearPreInfo()
	{
		cursor = 0;
		SetButton();
	}

	//==================================================================
	// 団体と所属の作成
	//==================================================================
	/// <summary>
	/// Wrestlers the new game may use: preset ones must be selectable and owned (DLC), and every
	/// one's moves must be available. Also notes each one's group.
	/// </summary>
	private void CollectEnableWrestlers()
	{
		SaveData sd = SaveData.inst;
		enableWrestlers.Clear();
		wrestlerGroup.Clear();
		for (int i = 0; i < sd.wrestlerDispOrder.Count; i++)
		{
			WrestlerID wid = sd.wrestlerDispOrder[i];
			WrestlerParam param = DataBase.GetWrestlerParam(wid);
			if (param == null)
			{
				continue;
			}
			int gid = param.groupID;
			if ((int)wid < (int)WrestlerID.EditWrestlerIDTop)
			{
				if (!DataBase.CheckValidation_DLCPresetWrestler(wid))
				{
					continue;
				}
				if (!PresetWrestlerDataMan.inst.isSelectableWrestler(wid))
				{
					continue;
				}
				gid = sd.GetPresetWrestlerGroupID(wid);
			}
			if (!DataBase.CheckValidation_DLCMove(wid))
			{
				continue;
			}
			enableWrestlers.Add(wid);
			wrestlerGroup[wid] = gid;
		}
	}

	private int GetSaveOrgID(WrestlerID wid)
	{
		int gid;
		if (!wrestlerGroup.TryGetValue(wid, out gid))
		{
			return -1;
		}
		SaveData sd = SaveData.inst;
		if (gid < 0 || gid >= sd.groupList.Count)
		{
			return -1;
		}
		return sd.groupList[gid].organizationID;
	}

	private int GetEnableWrestlerNum(int save_org_id)
	{
		int wrestler_num = 0;
		foreach (WrestlerID wid in enableWrestlers)
		{
			if (GetSaveOrgID(wid) == save_org_id)
			{
				wrestler_num++;
			}
		}
		return wrestler_num;
	}

	private FP_OrgData CreateOrg(int save_org_id)
	{
		SaveData sd = SaveData.inst;
		List<int> gids = new List<int>();
		tmp_SaveGroupID.Add(gids);
		OrganizationInfo oi = sd.organizationList[save_org_id];
		FP_OrgData org = new FP_OrgData();
		org.m_OrgID = save_org_id;
		org.name[0] = oi.longName;
		org.name[1] = oi.shortName;
		for (int i = 0; i < sd.dispOrder_Group.Count; i++)
		{
			int gid = sd.dispOrder_Group[i];
			GroupInfo gi = sd.groupList[gid];
			if (gi.organizationID != save_org_id)
			{
				continue;
			}
			FP_GroupData g = new FP_GroupData();
			g.name[0] = gi.longName;
			g.name[1] = gi.shortName;
			g.alignment = gi.alignment;
			g.order_id = org.group.Count;
			org.group.Add(g);
			gids.Add(gid);
		}
		if (org.group.Count == 0)
		{
			FP_GroupData g = new FP_GroupData();
			g.name[0] = org.name[0];
			g.name[1] = org.name[1];
			org.group.Add(g);
			gids.Add(-1);
		}
		foreach (WrestlerID wid in enableWrestlers)
		{
			if (GetSaveOrgID(wid) == save_org_id)
			{
				org.m_wrestler_assign[wid] = AssignMember;
			}
		}
		return org;
	}

	private FP_OrgData CreateNewOrg(FP_TopMenu top)
	{
		FP_OrgData org = new FP_OrgData();
		tmp_SaveGroupID.Add(new List<int>());
		org.m_OrgID = -1;
		org.name[0] = top.NewOrgNameLong;
		org.name[1] = top.NewOrgNameShort;
		org.style = top.NewOrgMatchStyle;
		org.country = top.NewOrgCountry;
		int group_num = top.NewOrgGroupNameShort == null ? 0 : top.NewOrgGroupNameShort.Length;
		for (int i = 0; i < group_num; i++)
		{
			FP_GroupData g = new FP_GroupData();
			g.name[0] = top.NewOrgGroupNameLong[i];
			g.name[1] = top.NewOrgGroupNameShort[i];
			g.alignment = top.NewOrgGroupWrestlerAlignment[i];
			g.order_id = i;
			org.group.Add(g);
		}
		if (org.group.Count == 0)
		{
			FP_GroupData g = new FP_GroupData();
			g.name[0] = org.name[0];
			g.name[1] = org.name[1];
			org.group.Add(g);
		}
		return org;
	}

	/// <summary>
	/// Builds the promotions of the new game from FP_TopMenu's choices: the player's (new or
	/// taken over) first, then the other promotions of the save with enough usable wrestlers, in
	/// display order, up to the chosen number of promotions.
	/// </summary>
	public void InitForOrgSelect()
	{
		FP_TopMenu top = FP_TopMenu.inst;
		SaveData sd = SaveData.inst;

		CollectEnableWrestlers();
		tmp_OrgList = new List<FP_OrgData>();
		tmp_SaveOrgID = new List<int>();
		tmp_SaveGroupID = new List<List<int>>();
		tmp_WrestlerList = new List<FP_WrestlerData>();

		int player_org = -1;
		if (top.isNewOrgCreated)
		{
			tmp_OrgList.Add(CreateNewOrg(top));
			PlayerLargeCommand = false;
		}
		else
		{
			player_org = top.SelectOrganizationID;
			tmp_OrgList.Add(CreateOrg(player_org));
			PlayerLargeCommand = true;
		}
		tmp_SaveOrgID.Add(player_org);

		int org_max = top.SelectOrgCount > 0 ? top.SelectOrgCount : sd.organizationList.Count + 1;
		for (int i = 0; i < sd.dispOrder_Organization.Count && tmp_OrgList.Count < org_max; i++)
		{
			int oid = sd.dispOrder_Organization[i];
			if (oid == player_org)
			{
				continue;
			}
			if (sd.organizationList[oid].presetOrgID == PresetOrganizationID.SWA)
			{
				continue;
			}
			if (GetEnableWrestlerNum(oid) < MinOrgMemberNum)
			{
				continue;
			}
			tmp_OrgList.Add(CreateOrg(oid));
			tmp_SaveOrgID.Add(oid);
		}

		isChanged = new bool[tmp_OrgList.Count];
		cursor = 0;
	}

	public FP_WrestlerData GetFPWrestlerData(WrestlerID wid)
	{
		foreach (FP_WrestlerData wd in tmp_WrestlerList)
		{
			if (wd.wrestlerID == wid)
			{
				return wd;
			}
		}
		if (enableWrestlers.IndexOf(wid) < 0)
		{
			return null;
		}
		FP_WrestlerData data = FP_WrestlerData.CreateFPWrestlerData(wid);
		tmp_WrestlerList.Add(data);
		return data;
	}

	private static int GetAssignNum(FP_OrgData org, int assign)
	{
		int wrestler_num = 0;
		foreach (var pair in org.m_wrestler_assign)
		{
			if (pair.Value == assign)
			{
				wrestler_num++;
			}
		}
		return wrestler_num;
	}

	private bool IsAssigned(WrestlerID wid)
	{
		foreach (FP_OrgData org in tmp_OrgList)
		{
			int v;
			if (org.m_wrestler_assign.TryGetValue(wid, out v) && v != AssignNone)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Usable wrestlers signed by no promotion and not made free agents.
	/// </summary>
	public int GetFreeWrestlerAll()
	{
		int free_num = 0;
		foreach (WrestlerID wid in enableWrestlers)
		{
			if (!IsAssigned(wid))
			{
				free_num++;
			}
		}
		return free_num;
	}

	//==================================================================
	// 新規ゲームの作成
	//==================================================================
	private static FP_Country ToFPCountry(CountryEnum country)
	{
		switch (PopularityData.Get_AreaID(country))
		{
		case FP_CountryDivID.Japan:
			return FP_Country.Japan;
		case FP_CountryDivID.LatinAmerica:
			return FP_Country.LatinAmerica;
		case FP_CountryDivID.Europe:
			return FP_Country.Europe;
		default:
			return FP_Country.USA;
		}
	}

	private static FP_OrgData CopyOrg(FP_OrgData src, int org_id)
	{
		FP_OrgData org = new FP_OrgData();
		org.name[0] = src.name[0];
		org.name[1] = src.name[1];
		org.country = src.country;
		org.style = src.style;
		org.m_OrgID = src.m_OrgID;
		foreach (FP_GroupData g in src.group)
		{
			FP_GroupData ng = new FP_GroupData();
			ng.name[0] = g.name[0];
			ng.name[1] = g.name[1];
			ng.alignment = g.alignment;
			ng.organizationID = org_id;
			ng.order_id = org.group.Count;
			org.group.Add(ng);
		}
		foreach (var pair in src.m_wrestler_assign)
		{
			org.m_wrestler_assign[pair.Key] = pair.Value;
		}
		return org;
	}

	/// <summary>
	/// Makes the new game's progress data from the set-up and makes it FP_ProgressData.current:
	/// signed wrestlers join their promotion (their own group when it takes part, else its first
	/// group), marked free agents are found free agents, every other usable wrestler a hidden
	/// free agent of his home market. Then trust, style ratios, popularity, funds, belts and
	/// affinities are set.
	/// </summary>
	public void PrepareForStartNewGame()
	{
		FP_TopMenu top = FP_TopMenu.inst;
		FP_ProgressData pd = new FP_ProgressData();
		pd.ver = FP_ProgressData.SaveDataVer;
		FP_ProgressData.current = pd;

		pd.InitForNewGame();
		pd.SetCreatedDate();
		int difficulty = top != null ? top.SelectDifficulty : 0;
		pd.difficulty = (FP_Difficulty)Mathf.Clamp(difficulty, 0, (int)FP_Difficulty.Hard);

		// 団体（仮データは残して確定版を作る）
		List<FP_OrgData> orgs = new List<FP_OrgData>();
		for (int i = 0; i < tmp_OrgList.Count; i++)
		{
			orgs.Add(CopyOrg(tmp_OrgList[i], i));
		}
		pd.orgList = orgs;

		// レスラー
		Dictionary<WrestlerID, int> belong = new Dictionary<WrestlerID, int>();
		for (int i = 0; i < orgs.Count; i++)
		{
			FP_OrgData org = orgs[i];
			foreach (var pair in org.m_wrestler_assign)
			{
				if (pair.Value != AssignNone && !belong.ContainsKey(pair.Key))
				{
					belong[pair.Key] = (pair.Value == AssignMember) ? i : -1;
				}
			}
		}
		List<WrestlerID> freeList = new List<WrestlerID>();
		foreach (WrestlerID wid in enableWrestlers)
		{
			FP_WrestlerData wd = FP_WrestlerData.CreateFPWrestlerData(wid);
			pd.wrestlerList.Add(wd);

			int org_id;
			if (belong.TryGetValue(wid, out org_id) && org_id >= 0)
			{
				FP_OrgData org = orgs[org_id];
				int gid;
				int g = 0;
				if (wrestlerGroup.TryGetValue(wid, out gid))
				{
					int idx = gid >= 0 ? tmp_SaveGroupID[org_id].IndexOf(gid) : -1;
					if (idx >= 0 && idx < org.group.Count)
					{
						g = idx;
					}
				}
				org.group[g].wrestler.Add(wid);
				wd.isFoundFreeWrestler = false;
				continue;
			}

			WrestlerParam param = DataBase.GetWrestlerParam(wid);
			FP_Country country = param != null ? ToFPCountry(param.country) : FP_Country.USA;
			pd.freeWrestlerList[(int)country].Add(wid);
			// 登録時にフリー契約にしたレスラーは発見済み、それ以外は隠し要素
			wd.isFoundFreeWrestler = belong.ContainsKey(wid);
			freeList.Add(wid);
		}

		// 団体の初期値（信頼度・スタイルは仮データ経由で計算される）
		tmp_OrgList = orgs;
		tmp_WrestlerList = pd.wrestlerList;
		for (int i = 0; i < orgs.Count; i++)
		{
			FP_OrgData org = orgs[i];
			TrustData.InitTrust(org);
			if (org.GetWrestlerNum() > 0)
			{
				int[] ratio = StyleData.Get_StylePercent(i);
				for (int s = 0; s < org.styleRatio.Length && s < ratio.Length; s++)
				{
					org.styleRatio[s] = ratio[s];
				}
				if (org.m_OrgID >= 0)
				{
					org.style = org.GetStyleByRank(0);
				}
			}
			InitOrgParam(pd, org, i == 0);
		}
		TrustData.InitTrust_Free(freeList);

		// 団体間の友好度は普通から
		for (int i = 0; i < orgs.Count; i++)
		{
			for (int j = 0; j < orgs.Count; j++)
			{
				pd.friendship[i, j] = (i == j) ? 100 : 50;
			}
		}

		pd.MakeBeltData();
		pd.Set_WrestlerAffinityID();
		pd.lastMonthMP = pd.Get_playerOrganization().mp;
		pd.myMatchBookingData.SetDefaultVenue();
		FacilityData.Update_RankingPoint();
	}

	/// <summary>
	/// Home market, popularity, scale and funds of a promotion at the start: its popularity in a
	/// country is its wrestlers' average there (a new promotion starts unknown), its home market
	/// is where it is most popular.
	/// </summary>
	private void InitOrgParam(FP_ProgressData pd, FP_OrgData org, bool is_player)
	{
		int wrestler_num = org.GetWrestlerNum();
		if (org.m_OrgID >= 0 && wrestler_num > 0)
		{
			for (FP_Country c = FP_Country.USA; c < FP_Country.Num; c++)
			{
				int sum = 0;
				foreach (FP_GroupData g in org.group)
				{
					foreach (WrestlerID wid in g.wrestler)
					{
						sum += pd.GetFPWrestlerData(wid).popularity[(int)c];
					}
				}
				org.popularity[(int)c] = sum / wrestler_num;
			}
			org.country = org.Get_PopularityRankCountry(0);
		}
		else
		{
			org.popularity[(int)org.country] = 10;
		}

		org.orgScale = orgScaleTbl.Length;
		for (int i = 0; i < orgScaleTbl.Length; i++)
		{
			if (wrestler_num <= orgScaleTbl[i])
			{
				org.orgScale = i + 1;
				break;
			}
		}

		if (is_player)
		{
			org.mp = startMpTbl[(int)pd.difficulty];
		}
		else
		{
			org.mp = CpuStartMpPerWrestler * wrestler_num;
		}
		org.mp_history[0] = org.mp;
	}

	//==================================================================
	// 入力
	//==================================================================
	void Update()
	{
		if (tmp_OrgList.Count == 0)
		{
			return;
		}
		if (FP_NewGameMemberSettingMenu.inst != null && FP_NewGameMemberSettingMenu.inst.IsActive())
		{
			return;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			cursor = (cursor + tmp_OrgList.Count) % (tmp_OrgList.Count + 1);
			SetButton();
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			cursor = (cursor + 1) % (tmp_OrgList.Count + 1);
			SetButton();
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Input_Confirm();
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonDown(1))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			gameObject.SetActive(false);
			FP_TopMenu.inst.Show(true);
			FP_TopMenu.inst.Restart();
		}
	}

	/// <summary>
	/// A promotion opens its member screen; the entry past the last promotion goes on to the
	/// choice of the play period once the player's promotion has its members.
	/// </summary>
	private void Input_Confirm()
	{
		if (cursor < tmp_OrgList.Count)
		{
			isChanged[cursor] = true;
			Show(false);
			FP_NewGameMemberSettingMenu.inst.Open(tmp_OrgList[cursor], tmp_OrgList[cursor].m_wrestler_assign, cursor == 0, isChanged[cursor]);
			return;
		}
		int member = GetAssignNum(tmp_OrgList[0], AssignMember);
		if (PlayerLargeCommand ? member < NewOrgMemberNum : member != NewOrgMemberNum)
		{
			return;
		}
		if (prefab_SetYear == null)
		{
			return;
		}
		GameObject parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera");
		Instantiate(prefab_SetYear, parent != null ? parent.transform : null, false);
	}
}
