/*
 * Shows a scrollable list of organizations as buttons, lets the player pick one with pad, keys or
 * mouse, and shows the picked organization's details in a side window. Init picks the list
 * contents and layout for the menu kind, and Update runs a small state machine: in Seq.Menu it
 * reads input and then repaints, and in the two dialog states it polls a child dialog until it
 * closes. All input paths change the same cursor fields (Active_Cursor, scroll, Mouse_Cursor) and
 * leave the result in selectedOrgID and flg_Active for other code to read. Clearing flg_Active is
 * how the component signals it is done; it removes itself only when Close is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Dialog_OrgCooperation : MonoBehaviour
{
	public enum MenuType
	{
		Loan,
		CrossPromotion,
		BrokerContract,
		Information,
		Ranking
	}

	public enum Seq
	{
		Menu,
		Dialog_Select,
		Dialog_List,
		None = -1
	}

	private enum eCursorTypr
	{
		main,
		sub
	}

	/// <summary>
	/// Number of visible list rows; Init lowers it to 11 for Ranking before building buttons, and
	/// all scroll clamping uses it.
	/// </summary>
	private int _maxBtnNum = 13;

	[SerializeField]
	private FPM_OrgInfoWindow _org_window_prefab;

	[SerializeField]
	private GameObject _dlg_list_prefab;

	private FPM_OrgInfoWindow _org_window;

	private Dialog_List _dlg_lit;

	[SerializeField]
	private FPM_OrgInfoTitle _org_title_prefab;

	private FPM_OrgInfoTitle _org_title;

	[SerializeField]
	private FPM_OrgInfoTeikei _teikei_prefab;

	private FPM_OrgInfoTeikei _teikei;

	public static Dialog_OrgCooperation inst;

	private int language;

	private GameObject prefab_Button;

	private GameObject prefab_confirm;

	private GameObject _dialogBtn;

	public GameObject[] obj_label;

	public GameObject[] obj_title_label;

	public bool flg_Active;

	/// <summary>
	/// Index into FP_ProgressData.orgList of the chosen organization, or -1 when the menu was
	/// cancelled or nothing was chosen.
	/// </summary>
	public int selectedOrgID;

	private MenuType menuType;

	private Seq seq;

	/// <summary>
	/// main means the list has focus and sub means the info window's button has focus; only
	/// Information mode switches between them.
	/// </summary>
	private eCursorTypr _cursorType;

	/// <summary>
	/// Focus as last set by mouse hover, kept apart from _cursorType so a hover change is acted on
	/// once and not every frame.
	/// </summary>
	private eCursorTypr _cursorTypeMouse;

	/// <summary>
	/// Cost of the broker contract being confirmed, charged as a negative amount once the confirm
	/// dialog returns yes.
	/// </summary>
	private int select_mp;

	private int money_id;

	private GameObject obj_Left;

	private GameObject obj_Right;

	private GameObject obj_Title;

	private GameObject obj_OtherTitle;

	private GameObject[] obj_button;

	/// <summary>
	/// Index into org_list of the highlighted entry; in Ranking, -1 and org_list.Count both mean
	/// the confirm button is highlighted.
	/// </summary>
	private int Active_Cursor;

	/// <summary>
	/// Cursor value at the last repaint; UpdateButton refreshes the info window only when
	/// Active_Cursor differs from it.
	/// </summary>
	private int Before_Curosr;

	/// <summary>
	/// On-screen row of the last hovered button (not an org_list index), org_list.Count for the
	/// Ranking confirm button, or -1 when nothing is hit.
	/// </summary>
	private int Mouse_Cursor;

	/// <summary>
	/// org_list index shown on the top row; a row i shows org_list[i + scroll].
	/// </summary>
	private int scroll;

	/// <summary>
	/// Highlight timers for the left [0] and right [1] arrow buttons; a press or hover sets one to
	/// 0.1 seconds and UpdateCursor counts it down.
	/// </summary>
	private float[] wait_time;

	/// <summary>
	/// True when org_list starts with index 0 as an extra first entry, which also enables the arrow
	/// buttons.
	/// </summary>
	private bool flg_SelectAll;

	/// <summary>
	/// True when some organization already has a positive brokerContractTerm; the list is then
	/// replaced by a single return button.
	/// </summary>
	private bool brokerContracted;

	private bool flg_change_view;

	private ScrollBarController scrollBar;

	/// <summary>
	/// Indexes into FP_ProgressData.orgList for each list entry, in display order.
	/// </summary>
	private List<int> org_list;

	private Ngui_Lib ngui;

	/// <summary>
	/// Parents the dialog under the dialog camera, sets the static inst, loads button prefabs and
	/// builds the info, title and contract panels; the arrow buttons start hidden and only
	/// InitButton or UpdateButton show them.
	/// </summary>
	private void Awake()
	{
		inst = this;
		language = (int)SaveData.GetLanguage();
		prefab_Button = (GameObject)Resources.Load("Interface/OrganizationManagement/Prefab/OrgList_button", typeof(GameObject));
		prefab_confirm = (GameObject)Resources.Load("Interface/Prefab/Button_Dialog", typeof(GameObject));
		base.gameObject.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
		base.gameObject.transform.localScale = Vector3.one;
		flg_Active = true;
		wait_time = new float[2];
		ngui = Menu_ResourceManager.Get_Ngui();
		obj_OtherTitle = base.transform.Find("BasePlane/button/Other").gameObject;
		Ngui_Lib.setText(obj_OtherTitle, FP_StringData.RecordsPromotion_PromotionParam[language, 0]);
		obj_Left = base.transform.Find("BasePlane/Left").gameObject;
		Ngui_Lib.setText(obj_Left.transform.Find("label").gameObject, FP_StringData.RecordsPromotion_PromotionParam[language, 1]);
		// Language 1 moves and resizes the arrow colliders to fit its label text.
		if (language == 1)
		{
			Ngui_Lib.ChangeWidgetColliderPosition(obj_Left, new Vector3(60f, 0f, 0f));
			Ngui_Lib.ChangeWidgetColliderSize(obj_Left, new Vector3(170f, 50f, 1f));
		}
		obj_Left.SetActive(false);
		obj_Right = base.transform.Find("BasePlane/Right").gameObject;
		Ngui_Lib.setText(obj_Right.transform.Find("label").gameObject, FP_StringData.RecordsPromotion_PromotionParam[language, 2]);
		if (language == 1)
		{
			Ngui_Lib.ChangeWidgetColliderPosition(obj_Right, new Vector3(-130f, 0f, 0f));
			Ngui_Lib.ChangeWidgetColliderSize(obj_Right, new Vector3(300f, 50f, 1f));
		}
		obj_Right.SetActive(false);
		_org_window = UnityEngine.Object.Instantiate(_org_window_prefab, base.transform, false);
		_org_title = UnityEngine.Object.Instantiate(_org_title_prefab, base.transform, false);
		_org_title.SetLanguage(language);
		_teikei = UnityEngine.Object.Instantiate(_teikei_prefab, base.transform, false);
		_teikei.gameObject.SetActive(false);
		OrganizationManagement_Ranking.MakeRankingData(null);
		seq = Seq.Menu;
	}

	/// <summary>
	/// Start reads org_list, which only Init fills, so Init must be called on the new instance
	/// before its first frame.
	/// </summary>
	private void Start()
	{
		Active_Cursor = 0;
		Update_OrgWindow(Active_Cursor);
		UpdateLabel();
	}

	public void Close()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Chooses which organizations appear and how the screen is laid out for the given menu kind;
	/// it must run before Start and before any Update.
	/// </summary>
	public void Init(MenuType menu_type)
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		menuType = menu_type;
		switch (menuType)
		{
		case MenuType.Loan:
			InitButton();
			break;
		case MenuType.CrossPromotion:
			InitButton();
			break;
		// Scans organizations from index 1 upward; one with a positive contract term switches to
		// the single-return-button layout.
		case MenuType.BrokerContract:
			brokerContracted = false;
			for (int i = 1; i < current.orgList.Count; i++)
			{
				FP_OrgData org = current.orgList[i];
				if (org.brokerContractTerm > 0)
				{
					brokerContracted = true;
					break;
				}
			}
			if (brokerContracted)
			{
				InitButtonBrokerContracted();
			}
			else
			{
				InitButton();
			}
			break;
		case MenuType.Information:
			// Information includes the extra first entry and the left arrow and hides the other
			// title.
			InitButton(true);
			obj_OtherTitle.SetActive(false);
			break;
		case MenuType.Ranking:
			// Ranking uses 11 rows to leave room for the confirm button, and keeps the extra first
			// entry without showing the left arrow.
			_maxBtnNum = 11;
			InitButton(true, false);
			base.transform.Find("BasePlane/BG_Plane").gameObject.SetActive(false);
			obj_OtherTitle.SetActive(false);
			_org_window.gameObject.SetActive(false);
			_org_title.gameObject.SetActive(false);
			break;
		}
	}

	public GameObject GetDialogBtn()
	{
		return _dialogBtn;
	}

	public void SetSeq(Seq sequ)
	{
		seq = sequ;
	}

	/// <summary>
	/// True while the Ranking confirm button, not a list row, holds the cursor.
	/// </summary>
	public bool IsSelectDialogBtn()
	{
		return Active_Cursor == -1 || Active_Cursor == org_list.Count;
	}

	/// <summary>
	/// Fills org_list and makes one button per visible row; flg adds index 0 as the first entry,
	/// and arrowActive controls whether the left arrow appears with it.
	/// </summary>
	private void InitButton(bool flg = false, bool arrowActive = true)
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		org_list = new List<int>();
		flg_SelectAll = flg;
		if (flg_SelectAll)
		{
			org_list.Add(0);
			if (arrowActive)
			{
				obj_Left.SetActive(true);
			}
		}
		// Starts at 1, so index 0 is included only through the select-all branch above; bankrupt
		// organizations are left out.
		for (int orgIndex = 1; orgIndex < current.orgList.Count; orgIndex++)
		{
			FP_OrgData org = current.orgList[orgIndex];
			if (!org.flg_bankruptcy)
			{
				org_list.Add(orgIndex);
			}
		}
		int btnNum = org_list.Count;
		// Caps buttons at the visible row count; with 20 entries and 13 rows, 13 buttons are made
		// and scrolling shows the other 7.
		if (btnNum >= _maxBtnNum)
		{
			btnNum = _maxBtnNum;
		}
		obj_button = new GameObject[btnNum];
		Vector3 localPosition;
		// Ranking moves the list further left and resizes the scroll bar and its knob to 436 units
		// to fit 11 rows.
		if (menuType == MenuType.Ranking)
		{
			localPosition = new Vector3(-390f, 240f, 1f);
			Vector3 scrollBarPos = new Vector3(-220f, 40f, 0f);
			GameObject scrollObj = base.transform.Find("BasePlane/ScrollBar").gameObject;
			scrollObj.transform.localPosition = scrollBarPos;
			UIWidget widget = scrollObj.GetComponent<UIWidget>();
			widget.height = 436;
			scrollObj = base.transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;
			widget = scrollObj.GetComponent<UIWidget>();
			widget.height = 436;
		}
		else
		{
			localPosition = new Vector3(-350f, 240f, 1f);
		}
		Transform parent = base.transform.Find("BasePlane/button").gameObject.transform;
		// Rows are stacked 40 units apart from y=240, so 13 rows end at y=-240.
		for (int i = 0; i < obj_button.Length; i++)
		{
			GameObject button = obj_button[i] = UnityEngine.Object.Instantiate(prefab_Button, parent);
			button.transform.localPosition = localPosition;
			button.transform.localScale = Vector3.one;
			Ngui_Lib.AddBoxCollider(button, -30f);
			localPosition.y -= 40f;
		}
		// Ranking gets a separate confirm button below the list, reached by moving the cursor past
		// either end of the list.
		if (menuType == MenuType.Ranking)
		{
			localPosition = new Vector3(-400f, -240f, 1f);
			_dialogBtn = UnityEngine.Object.Instantiate(prefab_confirm, parent);
			_dialogBtn.transform.localPosition = localPosition;
			_dialogBtn.transform.localScale = Vector3.one;
			Ngui_Lib.setText(_dialogBtn.transform.GetChild(0).gameObject, FP_StringData.FP_Confirm[language]);
			Ngui_Lib.AddBoxCollider(_dialogBtn, -30f);
		}
		scrollBar = base.transform.Find("BasePlane/ScrollBar").gameObject.GetComponent<ScrollBarController>();
		// The bar is told the total entry count and the visible row count so its knob range
		// matches the scroll range.
		scrollBar.Init((Camera)null, org_list.Count, btnNum, 0f);
	}

	/// <summary>
	/// Builds the layout for when a broker contract already exists: org_list holds only the
	/// contracted organization, and an extra last button is added that UpdateLabel labels as a
	/// return button.
	/// </summary>
	private void InitButtonBrokerContracted()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		org_list = new List<int>();
		flg_SelectAll = false;
		int contractedIndex = -1;
		int contractTerm = 0;
		// Stops at the first organization with a positive term; Init has already checked that one
		// exists, so contractedIndex is set before it is used below.
		for (int orgIndex = 1; orgIndex < current.orgList.Count; orgIndex++)
		{
			FP_OrgData org = current.orgList[orgIndex];
			if (org.brokerContractTerm > 0)
			{
				contractTerm = org.brokerContractTerm;
				org_list.Add(orgIndex);
				contractedIndex = orgIndex;
				break;
			}
		}
		int btnNum = org_list.Count + 1;
		if (btnNum >= _maxBtnNum)
		{
			btnNum = _maxBtnNum;
		}
		obj_button = new GameObject[btnNum];
		Vector3 localPosition = new Vector3(-350f, 240f, 1f);
		Transform parent = base.transform.Find("BasePlane/button").gameObject.transform;
		for (int i = 0; i < obj_button.Length; i++)
		{
			// The last button is always put on the bottom row, 240 - 12*40 = -240 with 13 rows,
			// however few buttons come before it.
			if (i == obj_button.Length - 1)
			{
				localPosition.y = 240f - (float)(_maxBtnNum - 1) * 40f;
			}
			GameObject button = obj_button[i] = UnityEngine.Object.Instantiate(prefab_Button, parent);
			button.transform.localPosition = localPosition;
			button.transform.localScale = Vector3.one;
			// The buttons are made hidden and the scroll bar is turned off; the contract panel
			// shown below is what the player sees.
			button.SetActive(false);
			Ngui_Lib.AddBoxCollider(button, -30f);
			localPosition.y -= 40f;
		}
		scrollBar = base.transform.Find("BasePlane/ScrollBar").gameObject.GetComponent<ScrollBarController>();
		scrollBar.Init((Camera)null, org_list.Count, btnNum, 0f);
		scrollBar.gameObject.SetActive(false);
		FP_OrgData contractedOrg = current.orgList[contractedIndex];
		_teikei.gameObject.SetActive(true);
		_teikei.SetOrgName(contractedOrg.name[1]);
		_teikei.SetMonth(contractTerm);
	}

	/// <summary>
	/// Refreshes the side info window for the entry at cursor; with an empty list it writes "-" in
	/// white to the first 20 labels, so obj_label needs at least 20 entries.
	/// </summary>
	private void Update_OrgWindow(int cursor)
	{
		if (org_list.Count <= 0)
		{
			for (int i = 0; i <= 19; i++)
			{
				Ngui_Lib.setText(obj_label[i], "-");
				Ngui_Lib.Change_FontColor(obj_label[i], Color.white, 1f);
			}
		}
		else
		{
			// Ranking hides the info window in Init, so nothing is sent to it.
			if (menuType == MenuType.Ranking)
			{
				return;
			}
			int orgIndex = org_list[cursor];
			_org_window.SetData(orgIndex);
		}
	}

	/// <summary>
	/// Looks up the friendship rank between organization 0 and org_id and returns the matching text
	/// for the current language.
	/// </summary>
	private string Get_FriendshipText(int org_id)
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		int rank = (int)current.GetOrgFriendshipRank(0, org_id);
		return FP_StringData.OrgSelect_Friendship[language, rank];
	}

	/// <summary>
	/// Repaints every frame in Seq.Menu: it updates the arrow timers, picks a texture for each row
	/// from its state, sets mode-specific highlights, relabels the rows, moves the scroll knob, and
	/// refreshes the info window when the cursor has changed.
	/// </summary>
	private void UpdateButton()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		UpdateCursor();
		// Turns the list cursor into a row number; for example cursor 9 with scroll 4 highlights
		// row 5, and a cursor outside the visible rows highlights none.
		int activeIndex = Active_Cursor - scroll;
		for (int i = 0; i < obj_button.Length; i++)
		{
			// In the contracted layout the return button is always highlighted and every other row
			// is drawn as a disabled rect.
			if (brokerContracted)
			{
				if (i == obj_button.Length - 1)
				{
					ngui.changeTexture(obj_button[i], "button_012_active");
				}
				else
				{
					ngui.changeTexture(obj_button[i], "button_012_rect_off");
				}
				continue;
			}
			FP_OrgData org = null;
			if (scroll + i < org_list.Count)
			{
				int orgIndex = org_list[scroll + i];
				org = current.orgList[orgIndex];
			}
			// In BrokerContract mode, organizations with any non-zero term (active or failed) use
			// the rect textures to show they cannot be picked.
			if (menuType == MenuType.BrokerContract && org != null && org.brokerContractTerm != 0)
			{
				if (i == activeIndex)
				{
					ngui.changeTexture(obj_button[i], "button_012_rect_active");
				}
				else
				{
					ngui.changeTexture(obj_button[i], "button_012_rect_fixed");
				}
			}
			else if (i == activeIndex)
			{
				ngui.changeTexture(obj_button[i], "button_012_active");
			}
			else
			{
				ngui.changeTexture(obj_button[i], "button_012_off");
			}
		}
		// Information repaints rows again for focus: with the list focused the cursor row is lit
		// and the window button is off; with the window button focused, every row is off.
		if (menuType == MenuType.Information)
		{
			if (Active_Cursor == 0)
			{
				Guide.inst.ChangeID(302);
			}
			else
			{
				Guide.inst.ChangeID(306);
			}
			if (_cursorType != eCursorTypr.sub)
			{
				_org_window.SetBtnState(FPM_OrgInfoWindow.eBtnState.off);
				for (int j = 0; j < obj_button.Length; j++)
				{
					if (j == activeIndex)
					{
						ngui.changeTexture(obj_button[j], "button_012_active");
					}
					else
					{
						ngui.changeTexture(obj_button[j], "button_012_off");
					}
				}
			}
			else
			{
				_org_window.SetBtnState(FPM_OrgInfoWindow.eBtnState.on);
				for (int k = 0; k < obj_button.Length; k++)
				{
					ngui.changeTexture(obj_button[k], "button_012_off");
				}
			}
		}
		if (menuType == MenuType.BrokerContract && brokerContracted)
		{
			_teikei.SetBtnState(FPM_OrgInfoTeikei.eBtnState.on);
		}
		if (menuType == MenuType.Ranking)
		{
			// The confirm button is lit when the cursor sits past either end of the list.
			if (Active_Cursor == -1 || Active_Cursor == org_list.Count)
			{
				ngui.changeTexture(_dialogBtn, "dialog_button_02");
			}
			else
			{
				ngui.changeTexture(_dialogBtn, "dialog_button_01");
			}
		}
		UpdateLabel();
		ScrollBar_Shift();
		// The info window and right arrow are refreshed only when the cursor changes; Get_Cursor
		// sets Before_Curosr to -1 to force this.
		if (Before_Curosr != Active_Cursor)
		{
			obj_Right.SetActive(false);
			Update_OrgWindow(Active_Cursor);
			Before_Curosr = Active_Cursor;
			// The right arrow appears only for a real list entry in select-all mode that has
			// last-month match booking data, and never in Ranking.
			if (flg_SelectAll && Active_Cursor >= 0 && Active_Cursor < org_list.Count && current.GetMatchBookingData_LastMonth(org_list[Active_Cursor]) != null && menuType != MenuType.Ranking)
			{
				obj_Right.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Counts each arrow timer down by the frame time, showing the off texture while time remains
	/// and the on texture once it reaches zero, where it is held at 0; it does nothing unless
	/// select-all is on.
	/// </summary>
	private void UpdateCursor()
	{
		if (!flg_SelectAll)
		{
			return;
		}
		for (int i = 0; i < wait_time.Length; i++)
		{
			if (wait_time[i] <= 0f)
			{
				if (i == 0)
				{
					ngui.changeTexture(obj_Left, "button_Left_on");
				}
				else
				{
					ngui.changeTexture(obj_Right, "button_Right_on");
				}
				wait_time[i] = 0f;
			}
			else
			{
				wait_time[i] -= Time.deltaTime;
				if (i == 0)
				{
					ngui.changeTexture(obj_Left, "button_Left_off");
				}
				else
				{
					ngui.changeTexture(obj_Right, "button_Right_off");
				}
			}
		}
	}

	/// <summary>
	/// Handles pad and keyboard: confirm and cancel first, then up/down movement with wraparound,
	/// then the Information-only left/right focus and page keys; each handled key returns at once
	/// so one action runs per frame.
	/// </summary>
	private void Keybord_Input()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			// In Information only entry 0 reacts to confirm: the first press moves focus to the
			// window button and the second opens the style list. Input_Confirm still runs
			// afterwards but returns at once in Information mode.
			if (menuType != MenuType.Information)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			}
			else if (Active_Cursor == 0)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
				if (_cursorType != eCursorTypr.sub)
				{
					_cursorType = eCursorTypr.sub;
					ScrollText.inst.SetText(FP_StringData.MainMenu_Guide_Records_StyleChange[language]);
				}
				else
				{
					OpenListDlg();
				}
			}
			Input_Confirm();
			return;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			// Cancel closes the menu with no selection, except in Information where it first takes
			// focus back from the window button.
			if (menuType != MenuType.Information)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
				flg_Active = false;
				selectedOrgID = -1;
			}
			else
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
				if (_cursorType != eCursorTypr.main)
				{
					_cursorType = eCursorTypr.main;
					FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Records, 0);
				}
				else
				{
					flg_Active = false;
					selectedOrgID = -1;
				}
			}
			return;
		}
		// The contracted layout takes only confirm and cancel; its one return button cannot be
		// moved off.
		if (menuType == MenuType.BrokerContract && brokerContracted)
		{
			return;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			if (menuType != MenuType.Information)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				// Leaving the Ranking confirm button upward first sets scroll so the list's end is
				// visible, then the decrement lands on the last entry.
				if (menuType == MenuType.Ranking && Active_Cursor == org_list.Count)
				{
					scroll = org_list.Count - _maxBtnNum;
					if (scroll < 0)
					{
						scroll = 0;
					}
				}
				Active_Cursor--;
				// Moving above the top row scrolls one row up.
				if (Active_Cursor < scroll)
				{
					scroll--;
				}
				if (Active_Cursor < 0)
				{
					// In Ranking, going up from entry 0 makes cursor -1 and scroll -1; scroll is
					// set back to 0 and the confirm button is highlighted. Going up again from -1
					// gives -2, which wraps to the last entry.
					if (menuType == MenuType.Ranking)
					{
						if (Active_Cursor == -1)
						{
							scroll++;
						}
						else
						{
							Active_Cursor = org_list.Count - 1;
							scroll = org_list.Count - _maxBtnNum;
							if (scroll < 0)
							{
								scroll = 0;
							}
						}
					}
					else
					{
						// Wraps to the last entry and scrolls so it sits on the bottom row; with
						// 20 entries and 13 rows, scroll becomes 7 and rows show entries 7 to 19.
						Active_Cursor = org_list.Count - 1;
						scroll = org_list.Count - _maxBtnNum;
						if (scroll < 0)
						{
							scroll = 0;
						}
					}
				}
			}
			else if (_cursorType != eCursorTypr.sub)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				Active_Cursor--;
				if (Active_Cursor < scroll)
				{
					scroll--;
				}
				if (Active_Cursor < 0)
				{
					Active_Cursor = org_list.Count - 1;
					scroll = org_list.Count - _maxBtnNum;
					if (scroll < 0)
					{
						scroll = 0;
					}
				}
			}
			return;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			if (menuType != MenuType.Information)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				Active_Cursor++;
				if (menuType == MenuType.Ranking)
				{
					// Moving below the bottom row scrolls one row down.
					if (Active_Cursor > obj_button.Length - 1 + scroll)
					{
						scroll++;
					}
					// Stepping just past the last entry in Ranking selects the confirm button, and
					// undoing the scroll keeps the list still; one more step wraps to entry 0.
					if (Active_Cursor == org_list.Count)
					{
						scroll--;
					}
					else if (Active_Cursor > org_list.Count - 1)
					{
						Active_Cursor = 0;
						scroll = 0;
					}
				}
				else
				{
					if (Active_Cursor > obj_button.Length - 1 + scroll)
					{
						scroll++;
					}
					if (Active_Cursor > org_list.Count - 1)
					{
						Active_Cursor = 0;
						scroll = 0;
					}
				}
			}
			else if (_cursorType != eCursorTypr.sub)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				Active_Cursor++;
				if (Active_Cursor > obj_button.Length - 1 + scroll)
				{
					scroll++;
				}
				if (Active_Cursor > org_list.Count - 1)
				{
					Active_Cursor = 0;
					scroll = 0;
				}
			}
			return;
		}
		// Left and right move focus between the list and the window button, and only entry 0 can
		// move right.
		if (menuType == MenuType.Information)
		{
			if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
			{
				if (Active_Cursor == 0 && _cursorType != eCursorTypr.sub && Active_Cursor == 0)
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
					_cursorType = eCursorTypr.sub;
					ScrollText.inst.SetText(FP_StringData.MainMenu_Guide_Records_StyleChange[language]);
				}
				return;
			}
			if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
			{
				if (_cursorType != eCursorTypr.main)
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
					_cursorType = eCursorTypr.main;
					FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Records, 0);
				}
				return;
			}
			// The page keys store mode 1 or 2 and the cursor in Organization_DataView's static
			// fields and light the matching arrow for 0.1 seconds; the next page also needs
			// last-month booking data for the entry.
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.PrevPage))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				Organization_DataView.select_mode = 1;
				Organization_DataView.Global_Cursor = Active_Cursor;
				wait_time[0] = 0.1f;
				_cursorType = eCursorTypr.main;
				FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Records, 0);
				return;
			}
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.NextPage))
			{
				if (current.GetMatchBookingData_LastMonth(org_list[Active_Cursor]) == null)
				{
					return;
				}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				Organization_DataView.select_mode = 2;
				Organization_DataView.Global_Cursor = Active_Cursor;
				wait_time[1] = 0.1f;
				_cursorType = eCursorTypr.main;
				FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Records, 0);
			}
		}
	}

	/// <summary>
	/// Handles the mouse and returns true when it acted so Keybord_Input is skipped this frame;
	/// hover changes the cursor but returns false.
	/// </summary>
	private bool Mouse_Input()
	{
		if (Input.GetMouseButtonDown(1))
		{
			// Right click cancels like the cancel button; in Information it returns false even
			// after cancelling, so Keybord_Input still runs this frame.
			if (menuType != MenuType.Information)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
				flg_Active = false;
				selectedOrgID = -1;
				return true;
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
			if (_cursorType != eCursorTypr.main)
			{
				_cursorType = eCursorTypr.main;
				FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Records, 0);
			}
			else
			{
				flg_Active = false;
				selectedOrgID = -1;
			}
			return false;
		}
		// With nothing under the mouse, Mouse_Cursor is reset so the next hover counts as new and
		// plays the cursor sound.
		if (!Menu_MouseInput.Check_HitObject())
		{
			Mouse_Cursor = -1;
			return false;
		}
		GameObject hitObject = Menu_MouseInput.GetHiTObject();
		// In the contracted layout only the last button or the contract panel's button reacts, and
		// a click there confirms, which closes the menu.
		if (menuType == MenuType.BrokerContract && brokerContracted)
		{
			if (obj_button[obj_button.Length - 1] == hitObject || _teikei.IsHitBtn())
			{
				if (Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
					Input_Confirm();
					return true;
				}
				return false;
			}
			return false;
		}
		// Hovering the info window button in Information gives it focus once per hover, and
		// clicking it opens the style list.
		if (menuType == MenuType.Information && _org_window.IsHitBtn())
		{
			if (Input.GetMouseButtonDown(0))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
				_cursorType = eCursorTypr.sub;
				_cursorTypeMouse = eCursorTypr.sub;
				OpenListDlg();
				return true;
			}
			if (_cursorTypeMouse != eCursorTypr.sub)
			{
				_cursorTypeMouse = eCursorTypr.sub;
				_cursorType = eCursorTypr.sub;
				ScrollText.inst.SetText(FP_StringData.MainMenu_Guide_Records_StyleChange[language]);
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			}
		}
		ScrollWheel();
		// Clicking the Ranking confirm button first moves the cursor onto it and repaints, then
		// confirms; hovering it only moves the cursor.
		if (menuType == MenuType.Ranking && hitObject == _dialogBtn)
		{
			if (Input.GetMouseButtonDown(0))
			{
				if (Active_Cursor != -1 && Active_Cursor != org_list.Count)
				{
					Active_Cursor = org_list.Count;
					UpdateButton();
				}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
				Input_Confirm();
				return true;
			}
			if (Mouse_Cursor != org_list.Count)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				Mouse_Cursor = org_list.Count;
				Active_Cursor = org_list.Count;
				UpdateButton();
			}
		}
		// Finds the hovered row; a click selects row + scroll and confirms, and a hover moves the
		// cursor there with a sound unless the row is already hovered or active.
		for (int i = 0; i < obj_button.Length; i++)
		{
			if (!(obj_button[i] == hitObject))
			{
				continue;
			}
			if (Input.GetMouseButtonDown(0))
			{
				// Repaints before confirming so the highlight matches the click before a confirm
				// dialog opens or the menu closes.
				if (Active_Cursor != i + scroll)
				{
					Active_Cursor = i + scroll;
					UpdateButton();
				}
				if (menuType != MenuType.Information)
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
				}
				Input_Confirm();
				return true;
			}
			if (menuType != MenuType.Information)
			{
				if (Active_Cursor == i + scroll)
				{
					Mouse_Cursor = Active_Cursor - scroll;
					break;
				}
				if (Mouse_Cursor == i)
				{
					break;
				}
			}
			else
			{
				// In Information, hovering a list row while the mouse had focus on the window
				// button returns focus to the list.
				if (Active_Cursor == i + scroll && _cursorTypeMouse == eCursorTypr.main)
				{
					Mouse_Cursor = Active_Cursor - scroll;
					break;
				}
				if (Mouse_Cursor == i && _cursorTypeMouse == eCursorTypr.main)
				{
					break;
				}
				_cursorTypeMouse = eCursorTypr.main;
				_cursorType = eCursorTypr.main;
				FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Records, 0);
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Mouse_Cursor = i;
			Active_Cursor = Mouse_Cursor + scroll;
			break;
		}
		// Pressing on the scroll bar starts a drag, which Input_DragScroll then follows on later
		// frames.
		if (scrollBar.IsHit(hitObject))
		{
			if (Input.GetMouseButton(0))
			{
				scrollBar.StartDrag();
			}
			return false;
		}
		// Hovering an arrow keeps it lit through its timer, and clicking it sets the same view
		// switch as the page keys.
		if (obj_Left == hitObject)
		{
			wait_time[0] = 0.1f;
			if (Input.GetMouseButtonDown(0))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				Organization_DataView.select_mode = 1;
				Organization_DataView.Global_Cursor = Active_Cursor;
				return true;
			}
			return false;
		}
		if (obj_Right == hitObject)
		{
			wait_time[1] = 0.1f;
			if (Input.GetMouseButtonDown(0))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				Organization_DataView.select_mode = 2;
				Organization_DataView.Global_Cursor = Active_Cursor;
				return true;
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// Scrolls with the mouse wheel only when there are more entries than rows, clamps scroll to
	/// 0..Count-rows, and moves the cursor by the same amount so it keeps its row; for example 20
	/// entries and 13 rows allow scroll 0 to 7, and going from 3 to 4 moves cursor 5 to 6.
	/// </summary>
	private void ScrollWheel()
	{
		if (org_list.Count <= _maxBtnNum)
		{
			return;
		}
		int prevScroll = scroll;
		scroll = Menu_MouseInput.Input_ScrollWheel(scroll);
		if (scroll < 0)
		{
			scroll = 0;
		}
		if (scroll > org_list.Count - _maxBtnNum)
		{
			scroll = org_list.Count - _maxBtnNum;
		}
		if (scroll != prevScroll)
		{
			int offset = Active_Cursor - prevScroll;
			Active_Cursor = scroll + offset;
		}
	}

	/// <summary>
	/// While the bar is being dragged and the button is held, takes scroll from the bar and shifts
	/// the cursor as ScrollWheel does; it returns true so no other input is read that frame, and
	/// releasing the button ends the drag.
	/// </summary>
	private bool Input_DragScroll()
	{
		if (!scrollBar.IsDragging())
		{
			return false;
		}
		if (Input.GetMouseButton(0))
		{
			int prevScroll = scroll;
			scroll = scrollBar.Drag(true);
			if (scroll != prevScroll)
			{
				int offset = Active_Cursor - prevScroll;
				Active_Cursor = scroll + offset;
			}
			return true;
		}
		scrollBar.EndDrag();
		return false;
	}

	/// <summary>
	/// Acts on the highlighted entry for the current mode: it may close the menu, open the broker
	/// cost dialog, or do nothing.
	/// </summary>
	private void Input_Confirm()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		if (menuType == MenuType.Information)
		{
			return;
		}
		// In the contracted layout the only button is return, so confirming closes the menu with
		// no selection.
		if (menuType == MenuType.BrokerContract && brokerContracted)
		{
			selectedOrgID = -1;
			flg_Active = false;
			return;
		}
		if (org_list.Count <= 0)
		{
			return;
		}
		int orgId = -1;
		// Only these modes read an organization from the cursor; Ranking keeps orgId -1, so
		// selectedOrgID becomes -1 and the menu stays open.
		if (menuType == MenuType.Loan || menuType == MenuType.CrossPromotion || menuType == MenuType.BrokerContract)
		{
			orgId = org_list[Active_Cursor];
		}
		// An organization with an active or failed contract (term not 0) cannot be picked for a
		// new broker contract.
		if (menuType == MenuType.BrokerContract && current.orgList[orgId].brokerContractTerm != 0)
		{
			return;
		}
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
		selectedOrgID = orgId;
		switch (menuType)
		{
		case MenuType.BrokerContract:
		{
			FP_OrgData playerOrg = current.Get_playerOrganization();
			// The contract costs 100000 when the organization shares the player's country and
			// 150000 otherwise; the amount is charged only after the dialog returns yes.
			if (playerOrg.country == current.orgList[orgId].country)
			{
				select_mp = 100000;
			}
			else
			{
				select_mp = 150000;
			}
			money_id = 16;
			Open_BrokerContractConfirm();
			break;
		}
		case MenuType.Ranking:
			break;
		// Loan and CrossPromotion close at once and leave the choice in selectedOrgID.
		default:
			flg_Active = false;
			break;
		}
	}

	/// <summary>
	/// Input order per frame: an active scroll bar drag first, then the mouse, and Keybord_Input
	/// only when neither handled the frame.
	/// </summary>
	private void User_Input()
	{
		if (!Input_DragScroll() && !Mouse_Input())
		{
			Keybord_Input();
		}
	}

	/// <summary>
	/// Opens the yes/no dialog with the contract cost and moves to Seq.Dialog_Select, where Update
	/// waits for the answer.
	/// </summary>
	private void Open_BrokerContractConfirm()
	{
		UnityEngine.Object.Instantiate(FP_MainMenu.inst.prefab_ConfirmDialog, base.transform.parent);
		seq = Seq.Dialog_Select;
		string moneyString = FP_StringData.GetMoneyString(select_mp, true);
		string label = string.Format(FP_StringData.MainMenu_OrgBrokerContractConfirm[language], moneyString);
		Dialog_Select.inst.Set_Label(label);
		Dialog_Select.inst.Set_ButtonLabel(StringData.Yes[language], StringData.No[language]);
		// Raises each of the dialog's widgets by 20 depth so the dialog draws above this menu's
		// widgets.
		UIWidget[] widgets = Dialog_Select.inst.transform.GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < widgets.Length; i++)
		{
			ngui.Change_WidgetDepth(widgets[i].gameObject, widgets[i].depth + 20);
		}
	}

	/// <summary>
	/// Writes each visible row's name from org_list[row + scroll], adding the partner months for a
	/// positive term or, in BrokerContract mode, a failure note for a negative term.
	/// </summary>
	private void UpdateLabel()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		for (int i = 0; i < obj_button.Length; i++)
		{
			if (brokerContracted && i == obj_button.Length - 1)
			{
				GameObject labelObj = obj_button[i].transform.Find("label").gameObject;
				Ngui_Lib.setText(labelObj, StringData.ReturnButton[language]);
				continue;
			}
			FP_OrgData org = current.orgList[org_list[i + scroll]];
			string text = org.name[1];
			if (org.brokerContractTerm > 0)
			{
				string monthText = FP_StringData.GetString_MonthNum(org.brokerContractTerm);
				string orgName = text;
				text = orgName + "\n(" + FP_StringData.OrgSelect_Partner[language] + ":" + monthText + ")";
			}
			else if (menuType == MenuType.BrokerContract && org.brokerContractTerm < 0)
			{
				text = text + "\n(" + FP_StringData.OrgSelect_FailedToContract[language] + ")";
			}
			UILabel uiLabel = obj_button[i].transform.Find("label").gameObject.GetComponent<UILabel>();
			uiLabel.text = text;
			Color color = Color.white;
			// In BrokerContract mode, organizations that cannot be picked are greyed to 0.8.
			if (menuType == MenuType.BrokerContract && !brokerContracted && org.brokerContractTerm != 0)
			{
				color = new Color(0.8f, 0.8f, 0.8f);
			}
			uiLabel.color = color;
		}
	}

	private void ScrollBar_Shift()
	{
		scrollBar.UpdateKnobPos(scroll, true);
	}

	/// <summary>
	/// Puts the cursor on the given entry from outside, scrolling only enough to show it on the
	/// bottom row; for example cursor 15 with 13 rows gives scroll 2, and cursor 5 gives 0.
	/// </summary>
	public void Get_Cursor(int cursor)
	{
		Active_Cursor = cursor;
		Before_Curosr = -1;
		scroll = Active_Cursor - (_maxBtnNum - 1);
		if (scroll < 0)
		{
			scroll = 0;
		}
		UpdateButton();
	}

	public int GetCursorPos()
	{
		return Active_Cursor;
	}

	/// <summary>
	/// Opens a list of the seven style names with the entry's current style preselected and moves
	/// to Seq.Dialog_List, where Update polls it.
	/// </summary>
	private void OpenListDlg()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		int i = 0;
		int style = 0;
		string[] styles = null;
		GameObject dlgObj = UnityEngine.Object.Instantiate(_dlg_list_prefab, base.transform, false);
		_dlg_lit = dlgObj.GetComponent<Dialog_List>();
		int orgIndex = org_list[Active_Cursor];
		FP_OrgData org = current.orgList[orgIndex];
		style = (int)org.style;
		styles = new string[7];
		for (i = 0; i < styles.Length; i++)
		{
			styles[i] = FP_StringData.FP_Style[language, i];
		}
		Vector3 position = new Vector3(138f, 125f, 0f);
		_dlg_lit.Set_List(styles, style);
		_dlg_lit.Set_Position(position);
		seq = Seq.Dialog_List;
	}

	/// <summary>
	/// Saves the chosen style to the organization unless the list was cancelled, then destroys the
	/// list.
	/// </summary>
	private void ConfirmListDlg()
	{
		if (!_dlg_lit.flg_Cancel)
		{
			FP_ProgressData current = FP_ProgressData.GetCurrent();
			int orgIndex = org_list[Active_Cursor];
			FP_OrgData org = current.orgList[orgIndex];
			org.style = (FP_MatchStyle)_dlg_lit.result_num;
		}
		UnityEngine.Object.Destroy(_dlg_lit.gameObject);
		_dlg_lit = null;
	}

	/// <summary>
	/// The dialog states stop list input until the child dialog's flg_Active becomes false; then
	/// its result is applied and the dialog destroyed.
	/// </summary>
	private void Update()
	{
		switch (seq)
		{
		case Seq.Menu:
			User_Input();
			UpdateButton();
			break;
		case Seq.Dialog_Select:
			if (!Dialog_Select.inst.flg_Active)
			{
				// Yes records the contract cost as a negative amount in the current month and
				// refreshes the main menu's expenses; no clears the selection and returns to the
				// list.
				if (Dialog_Select.inst.GetResult())
				{
					flg_Active = false;
					FP_ProgressData current = FP_ProgressData.GetCurrent();
					current.AddMpEvent(money_id, -select_mp, current.date.month, false, false);
					FP_MainMenu.inst.UpdateExpensesMainMenu();
				}
				else
				{
					selectedOrgID = -1;
					seq = Seq.Menu;
				}
				UnityEngine.Object.Destroy(Dialog_Select.inst.gameObject);
			}
			break;
		case Seq.Dialog_List:
			if (!_dlg_lit.flg_Active)
			{
				ConfirmListDlg();
				// Refreshes the info window right away so it shows the new style.
				seq = Seq.Menu;
				Update_OrgWindow(Active_Cursor);
			}
			break;
		}
	}
}
