/*
 * Builds and shows an advice window with two pages, each a pair of parallel title and text lists
 * that a fixed set of label slots scrolls through. ChangePage fills both lists for a page. On the
 * Situation page, GetSituationAdvice reads the current progress data and picks one ORG_ADVICE per
 * area; on the Generic page, each column of the generic string table yields one tip. UpdateView
 * copies the lists into the slots from the scroll offset, and Update reads pad and mouse input
 * every frame to scroll, switch page or destroy the window. ChangePage must run before anything
 * appears, since Awake leaves the lists empty.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Advice window of the records menu. The Situation page gives one piece of advice for each side
/// of the player's promotion (management, popularity, wrestlers, gym, belts, trust) chosen from
/// its current state; the Generic page lists the general tips. Up/down scroll the items,
/// left/right switch pages, cancel closes the window (inst is then null again).
/// </summary>
public class Dialog_OrgAdvice : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy only if it still points at this instance, so another
	/// window created in the meantime keeps its reference.
	/// </summary>
	public static Dialog_OrgAdvice inst;

	public enum Page
	{
		Situation,
		Generic,
	}

	[SerializeField]
	UILabel _title;
	[SerializeField]
	UILabel[] _itemTitle;
	[SerializeField]
	UILabel[] _itemText;

	private Page page = Page.Situation;
	private int scroll = 0;
	private List<string> titles = new List<string>();
	private List<string> texts = new List<string>();

	void Awake()
	{
		inst = this;
		GameObject parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera");
		if (parent != null)
		{
			// Passing false keeps the prefab's local position and scale relative to the dialog
			// camera instead of preserving its world placement.
			transform.SetParent(parent.transform, false);
		}
	}

	void OnDestroy()
	{
		if (inst == this)
		{
			inst = null;
		}
	}

	public void ChangePage(Page p)
	{
		// Scroll is reset and both lists are rebuilt together, so titles[i] and texts[i] always
		// belong to the same item.
		page = p;
		scroll = 0;
		titles.Clear();
		texts.Clear();
		int lang = (int)SaveData.GetLanguage();
		if (page == Page.Situation)
		{
			ORG_ADVICE[] advice = GetSituationAdvice();
			for (int i = 0; i < advice.Length; i++)
			{
				titles.Add(FP_StringData.Advice_Items_Situation[lang, i]);
				texts.Add(Advice_Text.Get_AdviceText(advice[i]));
			}
		}
		else
		{
			// The item count comes from the second dimension of the string table, and each index
			// is cast straight to ORG_BANALITY, so table columns and enum values must stay in the
			// same order.
			for (int i = 0; i < FP_StringData.Advice_Items_Generic.GetLength(1); i++)
			{
				titles.Add(FP_StringData.Advice_Items_Generic[lang, i]);
				texts.Add(Advice_Text.Get_BanalityText((ORG_BANALITY)i));
			}
		}
		UpdateView();
	}

	/// <summary>
	/// One advice for each item of FP_StringData.Advice_Items_Situation, from the state of the
	/// player's promotion.
	/// </summary>
	public static ORG_ADVICE[] GetSituationAdvice()
	{
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		FP_OrgData org = pd.Get_playerOrganization();
		// Indexes 0 to 5 follow the order management, popularity, wrestlers, gym, belts and trust,
		// which must match the columns of Advice_Items_Situation used as titles.
		ORG_ADVICE[] ret = new ORG_ADVICE[6];

		// 運営
		long cost = org.Get_Cost();
		// Thresholds are multiples of the cost, checked from the bottom up, with GOOD2 tested
		// before GOOD. For a cost of 1,000,000: mp below 0 gives BAD, below 3,000,000 gives BAD2,
		// 24,000,000 or more gives GOOD2, 12,000,000 or more gives GOOD, and anything else gives
		// NORMAL.
		if (org.mp < 0)
		{
			ret[0] = ORG_ADVICE.MANAGEMENT_BAD;
		}
		else if (org.mp < cost * 3)
		{
			ret[0] = ORG_ADVICE.MANAGEMENT_BAD2;
		}
		else if (org.mp >= cost * 24)
		{
			ret[0] = ORG_ADVICE.MANAGEMENT_GOOD2;
		}
		else if (org.mp >= cost * 12)
		{
			ret[0] = ORG_ADVICE.MANAGEMENT_GOOD;
		}
		else
		{
			ret[0] = ORG_ADVICE.MANAGEMENT_NORMAL;
		}

		// 人気
		Rank rank = org.GetAveragePopularityRank_Org();
		// Relies on Rank values being ordered, so anything above D and below B falls to
		// POPULARITY_BETTER.
		if (rank <= Rank.D)
		{
			ret[1] = ORG_ADVICE.POPULARITY_BAD;
		}
		else if (rank >= Rank.B)
		{
			ret[1] = ORG_ADVICE.POPULARITY_GOOD;
		}
		else
		{
			ret[1] = ORG_ADVICE.POPULARITY_BETTER;
		}

		// レスラー
		int num = org.GetWrestlerNum();
		if (num < FP_NewGameSetting.MinOrgMemberNum)
		{
			ret[2] = ORG_ADVICE.WRESTLER_LESS;
		}
		else if (num < FP_NewGameSetting.MinOrgMemberNum * 2)
		{
			ret[2] = ORG_ADVICE.WRESTLER_LESS2;
		}
		else if (org.GetAveragePopularityRank_AllWrestlers() <= Rank.D)
		{
			ret[2] = ORG_ADVICE.WRESTLER_POPULARITY_BAD;
		}
		else
		{
			ret[2] = ORG_ADVICE.WRESTLER_NORMAL;
		}

		// 設備
		ret[3] = ORG_ADVICE.FACILITY_NORMAL;
		// Priority is no facility, then any breaking facility, then any aging one, then a roster
		// at or over the gym's limit, then less than three months of gym upkeep in mp. If none of
		// these holds, the value stays FACILITY_NORMAL.
		if (org.facilityData.Count == 0)
		{
			ret[3] = ORG_ADVICE.FACILITY_LESS;
		}
		else
		{
			bool broken = false;
			bool old = false;
			foreach (FP_FacilityData fd in org.facilityData)
			{
				FP_FacilityData.FP_Facility_State st = FP_FacilityData.GetFacilityState(fd);
				broken |= (st == FP_FacilityData.FP_Facility_State.breaking);
				old |= (st == FP_FacilityData.FP_Facility_State.aging);
			}
			if (broken)
			{
				ret[3] = ORG_ADVICE.FACILITY_BREAK;
			}
			else if (old)
			{
				ret[3] = ORG_ADVICE.FACILITY_OLD;
			}
			else if (num >= FP_FacilityData.GetEnableOrgWrestlerNum(FP_CmnConst.PlayerOrgIdx))
			{
				ret[3] = ORG_ADVICE.FACILITY_MORE;
			}
			else if (org.mp < FP_FacilityData.GetDojoMaintenanceCost(org) * 3)
			{
				ret[3] = ORG_ADVICE.FACILITY_COST;
			}
		}

		// ベルト
		ret[4] = ORG_ADVICE.BELT_NORMAL;
		// The first pass looks at the player's own belts whose holder is now in another promotion.
		// Empty holder slots, marked Invalid, are skipped.
		foreach (FP_BeltData belt in pd.org_belt)
		{
			if (belt.originalOrgID != FP_CmnConst.PlayerOrgIdx)
			{
				continue;
			}
			foreach (WrestlerID wid in belt.data.wrestlerID)
			{
				if (wid == WrestlerID.Invalid)
				{
					continue;
				}
				if (pd.GetWrestlerOrgID(wid) != FP_CmnConst.PlayerOrgIdx)
				{
					ret[4] = ORG_ADVICE.BELT_OUTFLOW;
				}
			}
		}
		// The second pass runs only if the first found nothing. It sets BELT_LOST when a belt from
		// another promotion is held by one of the player's wrestlers.
		if (ret[4] == ORG_ADVICE.BELT_NORMAL)
		{
			foreach (FP_BeltData belt in pd.org_belt)
			{
				if (belt.originalOrgID == FP_CmnConst.PlayerOrgIdx)
				{
					continue;
				}
				foreach (WrestlerID wid in belt.data.wrestlerID)
				{
					if (wid != WrestlerID.Invalid && pd.GetWrestlerOrgID(wid) == FP_CmnConst.PlayerOrgIdx)
					{
						ret[4] = ORG_ADVICE.BELT_LOST;
					}
				}
			}
		}

		// 信頼度
		int trust = 0;
		bool stress = false;
		bool underpaid = false;
		// Only wrestlers in the OK state count. Stress and underpaid are true if any one wrestler
		// qualifies, while trust becomes the integer average.
		List<WrestlerID> list = org.GetWrestlerList(FP_WrestlerState.OK);
		foreach (WrestlerID wid in list)
		{
			FP_WrestlerData wd = pd.GetFPWrestlerData(wid);
			trust += wd.trust;
			stress |= wd.salaryStress >= FP_WrestlerData.SalaryStressMax / 2;
			underpaid |= wd.Get_Saraly() < wd.Get_SalaryFromParam();
		}
		// With no wrestlers, trust stays 0. The Count check below then keeps it from reading as
		// TRUST_BAD, and since 0 is not above 70 the result is TRUST_NORMAL.
		if (list.Count > 0)
		{
			trust /= list.Count;
		}
		if (stress)
		{
			ret[5] = ORG_ADVICE.TRUST_SALARY;
		}
		else if (underpaid)
		{
			ret[5] = ORG_ADVICE.TRUST_SALARY2;
		}
		else if (list.Count > 0 && trust <= 30)
		{
			ret[5] = ORG_ADVICE.TRUST_BAD;
		}
		else if (trust > 70)
		{
			ret[5] = ORG_ADVICE.TRUST_GOOD;
		}
		else
		{
			ret[5] = ORG_ADVICE.TRUST_NORMAL;
		}
		return ret;
	}

	private void UpdateView()
	{
		int lang = (int)SaveData.GetLanguage();
		if (_title != null)
		{
			// The title reuses records-menu entries 4 and 5 for the two pages.
			int menu_idx = (page == Page.Situation) ? 4 : 5;
			_title.text = FP_StringData.MainMenu_Records[lang, menu_idx];
		}
		int slots = (_itemTitle == null) ? 0 : _itemTitle.Length;
		for (int i = 0; i < slots; i++)
		{
			// Slot i shows item scroll + i. Slots past the end of the list are blanked rather than
			// hidden.
			int idx = scroll + i;
			bool on = idx < titles.Count;
			_itemTitle[i].text = on ? titles[idx] : string.Empty;
			if (_itemText != null && i < _itemText.Length)
			{
				_itemText[i].text = on ? texts[idx] : string.Empty;
			}
		}
	}

	void Update()
	{
		// Treated as at least one slot, so the scroll limit still works when no slot labels are
		// assigned.
		int slots = (_itemTitle == null) ? 1 : Mathf.Max(1, _itemTitle.Length);
		// Confirm and right-click close the window just as Cancel does.
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonDown(1) ||
			GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Destroy(gameObject);
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && scroll > 0)
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			scroll--;
			UpdateView();
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && scroll + slots < titles.Count)
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			scroll++;
			UpdateView();
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// Left and right both toggle between the two pages, rebuilding the lists from scratch.
			ChangePage(page == Page.Situation ? Page.Generic : Page.Situation);
		}
	}
}
