/*
 * Shows the uninstall confirmation dialog: a message chosen by item kind, an item label, Uninstall
 * and Back buttons, and a scrolling list of places where the item is still in use. SetModeStatus
 * clears the list. For a wrestler or referee it turns the save-list index into the edit ID, then
 * adds lines from the fire promoter, tournament, league and belt checks. For a ring craft it lists
 * the rings that use the file. While m_SelectingMenu is on, Update keeps a button selected for
 * keyboard or pad input. Deciding either button turns the flag off and calls onUninstall or
 * onBack.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// <para>ワークショップのアンインストール確認処理</para>
/// </summary>
public class Menu_Workshop_UninstallRedecide : Menu_Workshop_MenuBase
{
	/// <summary>
	/// Button child names indexed by Item, with Uninstall at 0 and Back at 1.
	/// </summary>
	private string[] ItemName = new string[]{"Btn_Uninstall" , "Btn_Back"};
	public enum Item
	{
		Uninstall,
		Back
	}
	/// <summary>選択された場合</summary>
	public delegate void OnDecide();
	/// <summary>
	/// Must be assigned before either button can be used, since OnUninstall and OnBack call them
	/// directly.
	/// </summary>
	public OnDecide onUninstall { get; set; }
	public OnDecide onBack { get; set; }

	[SerializeField]
	private Text m_ItemText = default;

	[SerializeField]
	private Text m_MessageText = default;

	/// <summary>
	/// Prefab for one list line. Its root must carry a Text, because SetItem reads
	/// GetComponent&lt;Text&gt;() from each instance.
	/// </summary>
	[SerializeField]
	private GameObject m_ScrollItemPrefab = default;
	/// <summary>
	/// Content object of the scroll view. Each child under it is one list line.
	/// </summary>
	private Transform m_ViewRoot = default;

	/// <summary>
	/// Last object Update saw selected, used to restore focus when the selection becomes null.
	/// </summary>
	private GameObject m_SelectedObject = default;

	/// <summary>
	/// True while the dialog expects input. SetActive(true) and SelectingMenu(true) turn it on.
	/// Deciding a button, SetActive(false) or SelectingMenu(false) turn it off.
	/// </summary>
	private bool m_SelectingMenu;

	/// <summary>
	/// <para>開始処理</para>
	/// </summary>
	private void Awake()
	{
		m_ViewRoot = this.transform.Find("Scroll View/Viewport/Content");

		//アンインストールの設定
		Menu_Workshop_UIEventHandler uninstallEvent = this.transform.Find(ItemName[(int)(Item.Uninstall)]).GetComponent<Menu_Workshop_UIEventHandler>();
		uninstallEvent.onSubmit += OnUninstall;
		uninstallEvent.onPointerClick += OnUninstall;
		uninstallEvent.onPointerEnter += SetGameObjectSelected;

		//戻るの設定
		Menu_Workshop_UIEventHandler backEvent = this.transform.Find(ItemName[(int)(Item.Back)]).GetComponent<Menu_Workshop_UIEventHandler>();
		backEvent.onSubmit += OnBack;
		backEvent.onPointerClick += OnBack;
		backEvent.onPointerEnter += SetGameObjectSelected;

		// The message starts as the wrestler text, and SetMenuMode replaces it for each item kind.
		m_MessageText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.UninstallReDecide_Message_Wrestler);
		Text backText = this.transform.Find(ItemName[(int)(Item.Back)]).GetComponentInChildren<Text>();
		backText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.UninstallReDecide_Return);
		Text uninstallText = this.transform.Find(ItemName[(int)(Item.Uninstall)]).GetComponentInChildren<Text>();
		uninstallText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.UninstallReDecide_Uninstall);

		m_SelectingMenu = false;
	}

	/// <summary>
	/// <para>更新前処理</para>
	/// </summary>
	private void Start()
	{
	}

	/// <summary>
	/// <para>更新処理</para>
	/// </summary>
	void Update()
	{
		if(m_SelectingMenu)
		{
			// Clicking empty space clears the EventSystem selection. Putting back the last known
			// object keeps keyboard and pad navigation working, and the next line records the
			// current choice for the following frame.
			if (null == EventSystem.current.currentSelectedGameObject)
			{
				EventSystem.current.SetSelectedGameObject(m_SelectedObject);
			}
			m_SelectedObject = EventSystem.current.currentSelectedGameObject;
		}
	}

	private void OnUninstall(BaseEventData eventData)
	{
		if ((eventData as PointerEventData) != null && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
		{
			return;
		}
		// The flag is cleared before calling out, so Update stops forcing the selection while the
		// owner handles the decision.
		m_SelectingMenu = false;
		onUninstall();
	}

	private void OnBack(BaseEventData eventData)
	{
		if ((eventData as PointerEventData) != null && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
		{
			return;
		}
		m_SelectingMenu = false;
		onBack();
	}

	public void ResetItem()
	{
		// Destroy is deferred to the end of the frame, so the children stay under the content
		// while the loop walks them. Lines that SetModeStatus adds in the same frame sit beside
		// them until then.
		foreach (Transform n in m_ViewRoot)
		{
			Destroy(n.gameObject);
		}
	}

	private void SetItem(string title)
	{
		// Passing false keeps the prefab's local layout when it is parented under the content,
		// rather than keeping its world position.
		GameObject scrollItem = Instantiate(m_ScrollItemPrefab, m_ViewRoot, false);
		scrollItem.GetComponent<Text>().text = title;
	}

	public void SetModeStatus(SubscribeItemInfo info)
	{
		ResetItem();
		// A null info leaves the list empty.
		if (info == null)
		{
			return;
		}
		Workshop_Item workshopItem = info.GetItemType();
		if (workshopItem == Workshop_Item.Wrestler || workshopItem == Workshop_Item.Referee)
		{
			// For wrestlers and referees the item ID is an index into the save data's edit list.
			// The entry's edit ID replaces the index, so the checks below receive the edit ID. An
			// index at or beyond the list's count leaves the list empty.
			int item_id = info.GetItemId();

			if (workshopItem == Workshop_Item.Wrestler)
			{
				if (item_id >= SaveData.GetInst().editWrestlerData.Count)
				{
					return;
				}
				EditWrestlerData editWrestler = SaveData.inst.editWrestlerData[item_id];
				item_id = (int)editWrestler.editWrestlerID;
			}
			else if (workshopItem == Workshop_Item.Referee)
			{
				if (item_id >= SaveData.GetInst().editRefereeData.Count)
				{
					return;
				}
				RefereeData refereeData = SaveData.inst.GetEditRefereeData_Idx(item_id);
				item_id = (int)refereeData.editRefereeID;
			}

			SetFirePromoterText(workshopItem, item_id);
			SetTournamentText(workshopItem, item_id);
			SetLeagueText(workshopItem, item_id);
			// The cast matters only for wrestlers, because SetBeltText returns at once for a
			// referee.
			SetBeltText(workshopItem, (WrestlerID)item_id);
		}
		else if (info.GetItemType() == Workshop_Item.RingCraft)
		{
			// Ring crafts are checked by sub-item type and file name instead of by an ID.
			SetRingText(workshopItem, (Workshop_SubItem_RingCraft)info.GetSubItemType(), info.GetItemName());
		}
	}

	/// <summary>
	/// Same steps as the overload above, but the kind and index are passed in directly. For any
	/// kind other than Wrestler or Referee the index is passed on unchanged and each Set method
	/// adds nothing, so the list is only cleared.
	/// </summary>
	public void SetModeStatus(Workshop_Item item, int item_id)
	{
		ResetItem();
		if (item == Workshop_Item.Wrestler)
		{
			if (item_id >= SaveData.GetInst().editWrestlerData.Count)
			{
				return;
			}
			EditWrestlerData editWrestler = SaveData.inst.editWrestlerData[item_id];
			item_id = (int)editWrestler.editWrestlerID;
		}
		else if (item == Workshop_Item.Referee)
		{
			if (item_id >= SaveData.GetInst().editRefereeData.Count)
			{
				return;
			}
			RefereeData refereeData = SaveData.inst.GetEditRefereeData_Idx(item_id);
			item_id = (int)refereeData.editRefereeID;
		}

		SetFirePromoterText(item, item_id);
		SetTournamentText(item, item_id);
		SetLeagueText(item, item_id);
		SetBeltText(item, (WrestlerID)item_id);
	}

	private void SetFirePromoterText(Workshop_Item item, int item_id)
	{
		bool isFirePromoter = false;
		if (item == Workshop_Item.Wrestler)
		{
			if (FP_SaveFileListManager.inst.IsParticipating_Wrestler((WrestlerID)item_id))
			{
				isFirePromoter = true;
			}
		}
		else if (item == Workshop_Item.Referee)
		{
			if (FP_SaveFileListManager.inst.IsParticipating_Referee((RefereeID)item_id))
			{
				isFirePromoter = true;
			}
		}
		if (isFirePromoter)
		{
			// The fire promoter line is picked from FP_StringData by the current language index.
			SetItem(FP_StringData.FirePromoter[(int)SaveData.GetLanguage()]);
		}
	}

	private void SetTournamentText(Workshop_Item item, int item_id)
	{
		string tournament = string.Empty;
		if (item == Workshop_Item.Wrestler)
		{
			tournament = GlobalParam.Tournament_CheckWrestler((WrestlerID)item_id);
		}
		else if (item == Workshop_Item.Referee)
		{
			tournament = GlobalParam.Tournament_CheckReferee((RefereeID)item_id);
		}
		// No line is added when the check returns null or an empty string.
		if (string.IsNullOrEmpty(tournament)) { return; }
		SetItem(Menu_Workshop_TextResources.GetUninstallRedecideTournamentFormatText(tournament));
	}

	private void SetLeagueText(Workshop_Item item, int item_id)
	{
		string league = string.Empty;
		if (item == Workshop_Item.Wrestler)
		{
			league = LeagueController.League_CheckWrestler((WrestlerID)item_id);
		}
		else if (item == Workshop_Item.Referee)
		{
			league = LeagueController.League_CheckReferee((RefereeID)item_id);
		}
		if (string.IsNullOrEmpty(league)) { return; }
		SetItem(Menu_Workshop_TextResources.GetUninstallRedecideLeagueFormatText(league));
	}

	private void SetBeltText(Workshop_Item item, WrestlerID item_id)
	{
		if (item != Workshop_Item.Wrestler) { return; }
		List<string> belts = GlobalParam.CheckBeltList(item_id);
		// Up to two belts are listed in full. From three belts on, only the first belt appears,
		// followed by the overflow line. Example: belts A and B give two lines, while A, B and C
		// give a line for A plus the overflow line.
		if (belts.Count < 3)
		{
			for (int i = 0; i < belts.Count; i++)
			{
				SetItem(Menu_Workshop_TextResources.GetUninstallRedecideBeltFormatText(belts[i]));
			}
		}
		else
		{
			SetItem(Menu_Workshop_TextResources.GetUninstallRedecideBeltFormatText(belts[0]));
			SetItem(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.ModeStatus_BeltOver));
		}
	}

	private void SetRingText(Workshop_Item item, Workshop_SubItem_RingCraft subItem, string fileName)
	{
		if (item != Workshop_Item.RingCraft) { return; }
		List<string> rings = GlobalParam.CheckRingList(subItem, fileName);
		// Up to three rings are listed, and the overflow line is added only when there are more
		// than three. Example: four rings give three ring lines plus the overflow line, while
		// exactly three give three lines and no overflow.
		for (int i = 0; i < 3 && i < rings.Count; i++)
		{
			SetItem(rings[i]);
		}
		if (rings.Count > 3)
		{
			SetItem(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.ModeStatus_BeltOver));
		}
	}

	public void SetItemLabel(string item)
	{
		m_ItemText.text = item;
	}

	/// <summary>
	/// <para>指定した領域のGameObjectを取得する</para>
	/// </summary>
	public override GameObject GetGameObject(int value)
	{
		// value is an Item cast to int: Uninstall is 0 and Back is 1.
		return this.transform.Find(ItemName[value]).gameObject;
	}

	public override void SetActive(bool isActive)
	{
		// Showing the dialog also starts selection tracking, and hiding it stops tracking.
		m_SelectingMenu = isActive;
		base.SetActive(isActive);
	}

	public void SelectingMenu(bool isSelect)
	{
		m_SelectingMenu = isSelect;
		// Turning raycastTarget off stops both button Images from catching pointer raycasts while
		// selection is off.
		GetGameObject((int)(Item.Uninstall)).GetComponent<Image>().raycastTarget = isSelect;
		GetGameObject((int)(Item.Back)).GetComponent<Image>().raycastTarget = isSelect;
	}

	public void SetMenuMode(Workshop_Item item)
	{
		switch (item)
		{
			case Workshop_Item.Wrestler:
				m_MessageText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.UninstallReDecide_Message_Wrestler);
				break;
			case Workshop_Item.Referee:
				m_MessageText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.UninstallReDecide_Message_Referee);
				break;
			// Any kind other than Wrestler or Referee gets the craft message.
			default:
				m_MessageText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.UninstallReDecide_Message_Craft);
				break;
		}
	}
}
