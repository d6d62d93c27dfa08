/*
 * Builds and runs a scrolling list of wrestler buttons in which each wrestler can carry mark 1 or
 * 2, and shows a detail panel and a delayed model for the selected row. LoadResources loads the
 * button prefab. ButtonOrganizationInit or ButtonGroupInit then filters wrestlers into the
 * parallel wrestler_list and param_list, and Init_Button creates one button per entry. After
 * SetState(0), Update polls pad and mouse input each frame while m_proc is 1, moving Active_Cursor
 * and the window bottom scroll_limit_num, then re-applies scroll offset and button visibility.
 * Marks live in the shared static dictionary FP_NewGameMemberSettingMenu.m_FPM_wrestler, which the
 * register, command and clear methods edit and mirror into each button's two checkboxes.
 * Cancelling sets m_proc to 0 and flg_Cancel, so GetState returns -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialog_FPM_WrestlerList : MonoBehaviour
{
	/// <summary>
	/// Registers the singleton and caches the scroll root, the info panel and one label per
	/// obj_name_list entry, with a matching wrestler_data string array. It keeps the scroll root's
	/// starting position, which Scroll_Shift offsets from, sets the title for the saved language
	/// and hides the info panel until a wrestler is shown. With language 0 the panel gets the
	/// "c_window_j" texture.
	/// </summary>
	private void Awake()
	{
		Dialog_FPM_WrestlerList.inst = this;
		int index = (int)SaveData.GetLanguage();
		this.ngui = Menu_ResourceManager.Get_Ngui();
		this.button_max = 0;
		this.Obj_Scroll = base.transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
		this.Obj_Wrestler_Info = base.transform.Find("BasePlane/Plane_CharacterInfo").gameObject;
		this.Obj_WrestlerData = new GameObject[Dialog_FPM_WrestlerList.obj_name_list.Length];
		for (int i = 0; i < this.Obj_WrestlerData.Length; i++)
		{
			this.Obj_WrestlerData[i] = this.Obj_Wrestler_Info.transform.Find(Dialog_FPM_WrestlerList.obj_name_list[i]).gameObject;
		}
		this.wrestler_data = new string[Dialog_FPM_WrestlerList.obj_name_list.Length];
		this.base_scrollpos = this.Obj_Scroll.transform.localPosition;
		GameObject gameObject = base.transform.Find("BasePlane/Title/Label").gameObject;
		Ngui_Lib.setText(gameObject, FP_StringData.WrestlerName[index]);
		this.Obj_Wrestler_Info.SetActive(false);
		this.script_WrestlerDraw_Dialog = base.gameObject.GetComponent<WrestlerDraw_Dialog>();
		if ((int)SaveData.inst.optionSettings.language == 0)
		{
			this.ngui.changeTexture(this.Obj_Wrestler_Info, "c_window_j");
		}
	}

	/// <summary>
	/// scroll_limit_num has no initializer and so starts at 0. This branch runs only if it was set
	/// negative before Start, and then it is reset to the top window.
	/// </summary>
	private void Start()
	{
		if (this.scroll_limit_num < 0)
		{
			this.scroll_limit_num = 10;
			this.Scroll_Shift();
		}
	}

	/// <summary>
	/// Coroutine that yields once per frame until the asynchronous load is done, then stores the
	/// prefab. It must complete before either init method, because Init_Button instantiates
	/// prefab_button_team.
	/// </summary>
	public IEnumerator LoadResources()
	{
		ResourceRequest req = Resources.LoadAsync("Interface/Prefab/Button_WrestlerListFPM", typeof(GameObject));
		while (!req.isDone)
		{
			yield return 0;
		}
		this.prefab_button_team = (GameObject)req.asset;
		yield break;
	}

	/// <summary>
	/// Rebuilds the list for organization team_num and returns the button count. It destroys the
	/// old buttons, resets scroll and cursor, and collects wrestlers in two passes: preset entries
	/// first, then the saved display order. Buttons appear in that order.
	/// </summary>
	public int ButtonOrganizationInit(int team_num)
	{
		SaveData inst = SaveData.inst;
		List<PresetWrestlerData> presetWrestlerList = PresetWrestlerDataMan.inst.presetWrestlerList;
		// Preset organizations are matched by offset from this base. With 5 saved organizations
		// the base is 1005, so team_num 1007 matches presetOrgID 1002, because 1007-1005 ==
		// 1002-1000.
		int presetOrgBase = inst.organizationList.Count + 1000;
		// On the first call button_max is 0, so nothing is destroyed and Obj_Button is not
		// touched.
		if (this.button_max != 0)
		{
			for (int i = 0; i < this.button_max; i++)
			{
				UnityEngine.Object.Destroy(this.Obj_Button[i]);
			}
			this.param_list.Clear();
			this.wrestler_list.Clear();
		}
		// scroll_limit_num is the index of the lowest visible row, and 10 shows rows 0 to 10. A
		// cursor of -1 means no selection until SetState picks a row.
		this.scroll_limit_num = 10;
		this.button_max = 0;
		this.Active_Cursor = -1;
		this.Active_Cursor_Bak = -1;
		this.wrestler_list = new List<WrestlerID>();
		this.param_list = new List<WrestlerParam>();
		for (int j = 0; j < presetWrestlerList.Count; j++)
		{
			WrestlerID id = presetWrestlerList[j].id;
			// Only preset IDs at or above 6000 are considered in this pass.
			if ((int)id >= 6000)
			{
				WrestlerParam wrestlerParam = DataBase.GetWrestlerParam(id);
				PresetGroupInfo presetGroupInfo_FP = GroupDataManager.inst.GetPresetGroupInfo_FP((int)presetWrestlerList[j].presetGroupID);
				if (team_num - presetOrgBase == (int)presetGroupInfo_FP.presetOrgID - 1000)
				{
					this.button_max++;
					this.wrestler_list.Add(id);
					this.param_list.Add(wrestlerParam);
				}
			}
		}
		// IDs below 10000 are skipped unless selectable and passing the DLC check. Their group
		// then comes from save data instead of the param. The inner loop adds the wrestler once,
		// and only if groupID indexes a group whose organizationID is team_num.
		for (int k = 0; k < inst.wrestlerDispOrder.Count; k++)
		{
			WrestlerID wrestlerID = inst.wrestlerDispOrder[k];
			WrestlerParam wrestlerParam2 = DataBase.GetWrestlerParam(wrestlerID);
			int groupID = wrestlerParam2.groupID;
			if ((int)wrestlerID < 10000)
			{
				if (!PresetWrestlerDataMan.inst.isSelectableWrestler(wrestlerID))
				{
					continue;
				}
				if (!DataBase.CheckValidation_DLCPresetWrestler(wrestlerID))
				{
					continue;
				}
				groupID = inst.GetPresetWrestlerGroupID(wrestlerID);
			}
			for (int l = 0; l < inst.groupList.Count; l++)
			{
				if (team_num == inst.groupList[l].organizationID)
				{
					if (l == groupID)
					{
						this.button_max++;
						this.wrestler_list.Add(wrestlerID);
						this.param_list.Add(wrestlerParam2);
						break;
					}
				}
			}
		}
		this.Init_Button();
		return this.button_max;
	}

	/// <summary>
	/// Same rebuild as ButtonOrganizationInit, but for the single group team_num inside
	/// organization org_id. Preset entries need presetGroupID equal to team_num, an ID of at least
	/// 6000 and a matching organization offset.
	/// </summary>
	public int ButtonGroupInit(int team_num, int org_id)
	{
		SaveData inst = SaveData.GetInst();
		List<PresetWrestlerData> presetWrestlerList = PresetWrestlerDataMan.inst.presetWrestlerList;
		int presetOrgBase = inst.organizationList.Count + 1000;
		if (this.button_max != 0)
		{
			for (int i = 0; i < this.button_max; i++)
			{
				UnityEngine.Object.Destroy(this.Obj_Button[i]);
			}
			this.param_list.Clear();
			this.wrestler_list.Clear();
		}
		this.scroll_limit_num = 10;
		this.button_max = 0;
		this.Active_Cursor = -1;
		this.Active_Cursor_Bak = -1;
		this.wrestler_list = new List<WrestlerID>();
		this.param_list = new List<WrestlerParam>();
		for (int j = 0; j < presetWrestlerList.Count; j++)
		{
			WrestlerID id = presetWrestlerList[j].id;
			int presetGroupID = (int)presetWrestlerList[j].presetGroupID;
			if (team_num == presetGroupID)
			{
				if ((int)id >= 6000)
				{
					WrestlerParam wrestlerParam = DataBase.GetWrestlerParam(id);
					PresetGroupInfo presetGroupInfo_FP = GroupDataManager.inst.GetPresetGroupInfo_FP(presetGroupID);
					if (org_id - presetOrgBase == (int)presetGroupInfo_FP.presetOrgID - 1000)
					{
						this.button_max++;
						this.wrestler_list.Add(id);
						this.param_list.Add(wrestlerParam);
					}
				}
			}
		}
		for (int k = 0; k < inst.wrestlerDispOrder.Count; k++)
		{
			WrestlerID wrestlerID = inst.wrestlerDispOrder[k];
			WrestlerParam wrestlerParam2 = DataBase.GetWrestlerParam(wrestlerID);
			int groupID = wrestlerParam2.groupID;
			if ((int)wrestlerID < 10000)
			{
				if (!PresetWrestlerDataMan.inst.isSelectableWrestler(wrestlerID))
				{
					continue;
				}
				if (!DataBase.CheckValidation_DLCPresetWrestler(wrestlerID))
				{
					continue;
				}
				groupID = SaveData.inst.GetPresetWrestlerGroupID(wrestlerID);
			}
			// A saved-order wrestler is kept only if its group is team_num, is a valid groupList
			// index, belongs to org_id, and that organization id is below presetOrgBase. So a
			// preset organization adds nothing in this pass.
			if (team_num != groupID)
			{
				continue;
			}
			if (groupID >= inst.groupList.Count)
			{
				continue;
			}
			if (inst.groupList[groupID].organizationID != org_id)
			{
				continue;
			}
			if (inst.groupList[groupID].organizationID >= presetOrgBase)
			{
				continue;
			}
			this.button_max++;
			this.wrestler_list.Add(wrestlerID);
			this.param_list.Add(wrestlerParam2);
		}
		this.Init_Button();
		return this.button_max;
	}

	/// <summary>
	/// Mirrors a mark onto the button: 0 clears both boxes, 1 sets only the first, 2 sets only the
	/// second. Other values leave the boxes unchanged, but the info-update flag is still raised.
	/// </summary>
	private void SetCheckBox(int btn_id, int type)
	{
		Button_WrestlerListFPM component = this.Obj_Button[btn_id].GetComponent<Button_WrestlerListFPM>();
		switch (type)
		{
		case 0:
			component.ChecKBoxActive(false, false);
			break;
		case 1:
			component.ChecKBoxActive(true, false);
			break;
		case 2:
			component.ChecKBoxActive(false, true);
			break;
		}
		FP_NewGameMemberSettingMenu.m_isUpdateInfo = true;
	}

	/// <summary>
	/// Removes mark type from each listed wrestler that carries it and clears its boxes. Wrestlers
	/// with the other mark, or not in this list, keep their entries.
	/// </summary>
	public void WrestlerSettingClear(int type)
	{
		for (int i = 0; i < this.button_max; i++)
		{
			if (FP_NewGameMemberSettingMenu.m_FPM_wrestler.ContainsKey(this.wrestler_list[i]))
			{
				int mark = FP_NewGameMemberSettingMenu.m_FPM_wrestler[this.wrestler_list[i]];
				if (mark == type)
				{
					FP_NewGameMemberSettingMenu.m_FPM_wrestler.Remove(this.wrestler_list[i]);
					this.SetCheckBox(i, 0);
				}
			}
		}
	}

	/// <summary>
	/// Type 0 randomly gives mark 1 to a chosen number of wrestlers. Type 1 gives mark 2 to
	/// unmarked wrestlers with a 50 percent chance each. Types 2 and 3 clear mark 1 and mark 2
	/// respectively.
	/// </summary>
	public void WrestlerSettingCommand(int type, bool is_player)
	{
		switch (type)
		{
		case 0:
		{
			// Relative weights indexed by candidate mark count, used only when more than six could
			// be marked. Indices 0 to 4 are never summed, because firstIndex is at least 5.
			int[] countWeights = new int[]
			{
				0,
				0,
				0,
				0,
				0,
				31,
				40,
				50,
				60,
				70,
				80,
				80,
				80,
				80,
				70,
				60,
				45,
				35,
				13,
				13,
				12,
				12,
				11,
				11,
				10,
				10,
				9,
				9,
				8,
				8,
				7,
				7,
				6,
				6,
				6,
				5,
				5,
				5,
				4,
				4,
				4,
				3,
				3,
				3,
				3,
				3,
				2,
				2,
				2,
				2,
				2,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1
			};
			// Existing mark-1 entries are cleared first so the count below sees them as open.
			// Example: m_TotalNum 20 with 4 entries left gives 16, and if only 3 free wrestlers
			// remain it subtracts 3, giving 13.
			this.WrestlerSettingClear(1);
			int freeWrestlerAll = FP_NewGameSetting.inst.GetFreeWrestlerAll();
			int markCount = FP_NewGameMemberSettingMenu.m_TotalNum - FP_NewGameMemberSettingMenu.m_FPM_wrestler.Count;
			if (freeWrestlerAll < 6)
			{
				markCount -= 6 - freeWrestlerAll;
			}
			if (markCount <= 0)
			{
				break;
			}
			// A player without PlayerLargeCommand is capped at 6. Otherwise a weighted pick runs
			// from firstIndex to min(markCount, 59). Example: markCount 8, firstIndex 5: total
			// 31+40+50+60 = 181 and roll is 0..180. A roll of 50 passes the running sum 31, stops
			// at 71 and picks 6.
			if (markCount > 6)
			{
				if (is_player && !FP_NewGameSetting.inst.PlayerLargeCommand)
				{
					markCount = 6;
				}
				else
				{
					int totalWeight = 0;
					int firstIndex = 5;
					int lastIndex = markCount;
					if (lastIndex >= 60)
					{
						lastIndex = 59;
					}
					if (is_player && FP_NewGameSetting.inst.PlayerLargeCommand)
					{
						firstIndex = 6;
					}
					for (int i = firstIndex; i <= lastIndex; i++)
					{
						totalWeight += countWeights[i];
					}
					int runningSum = 0;
					int roll = UnityEngine.Random.Range(0, totalWeight);
					for (int j = firstIndex; j <= lastIndex; j++)
					{
						runningSum += countWeights[j];
						if (roll <= runningSum)
						{
							markCount = j;
							break;
						}
					}
				}
			}
			// Each pass picks a value below the open-slot count, then walks the list counting
			// unmarked wrestlers until it reaches that value. openSlots counts against m_TotalNum
			// rather than button_max, so if the pick is past the unmarked rows in this list, no
			// wrestler is marked in that pass.
			for (int k = 0; k < markCount; k++)
			{
				int openSlots = FP_NewGameMemberSettingMenu.m_TotalNum - FP_NewGameMemberSettingMenu.m_FPM_wrestler.Count;
				int pick = UnityEngine.Random.Range(0, openSlots);
				int unmarkedIndex = 0;
				for (int l = 0; l < this.button_max; l++)
				{
					if (!FP_NewGameMemberSettingMenu.m_FPM_wrestler.ContainsKey(this.wrestler_list[l]))
					{
						if (unmarkedIndex == pick)
						{
							FP_NewGameMemberSettingMenu.m_FPM_wrestler.Add(this.wrestler_list[l], 1);
							this.SetCheckBox(l, 1);
							break;
						}
						unmarkedIndex++;
					}
				}
			}
			break;
		}
		case 1:
			this.WrestlerSettingClear(2);
			for (int m = 0; m < this.button_max; m++)
			{
				if (!FP_NewGameMemberSettingMenu.m_FPM_wrestler.ContainsKey(this.wrestler_list[m]))
				{
					// Rolls 50 to 99 mark the wrestler, so each unmarked row has an even chance.
					int roll = UnityEngine.Random.Range(0, 100);
					if (roll >= 50)
					{
						FP_NewGameMemberSettingMenu.m_FPM_wrestler.Add(this.wrestler_list[m], 2);
						this.SetCheckBox(m, 2);
					}
				}
			}
			break;
		case 2:
		case 3:
			// Types 2 and 3 map to marks 1 and 2.
			this.WrestlerSettingClear(type - 1);
			break;
		}
	}

	/// <summary>
	/// Re-syncs every button to the dictionary, with unmarked wrestlers shown as type 0.
	/// </summary>
	public void ResetButtonCheckBox()
	{
		for (int i = 0; i < this.button_max; i++)
		{
			int type = 0;
			if (FP_NewGameMemberSettingMenu.m_FPM_wrestler.ContainsKey(this.wrestler_list[i]))
			{
				type = FP_NewGameMemberSettingMenu.m_FPM_wrestler[this.wrestler_list[i]];
			}
			this.SetCheckBox(i, type);
		}
	}

	/// <summary>
	/// Creates one button per entry under the scroll root, with row i at y = 200 - 40i. It then
	/// syncs the checkboxes, positions the scroll, forces a visibility refresh and sets up the
	/// scroll bar for button_max rows with 11 visible.
	/// </summary>
	private void Init_Button()
	{
		Vector3 localPosition = new Vector3(-8f, 200f, 0f);
		this.Obj_Button = new GameObject[this.button_max];
		for (int i = 0; i < this.button_max; i++)
		{
			this.Obj_Button[i] = UnityEngine.Object.Instantiate<GameObject>(this.prefab_button_team);
			this.edit_button_team = this.Obj_Button[i].GetComponent<Button_WrestlerListFPM>();
			this.edit_button_team.Set_GroupButton(280);
			this.edit_button_team.Set_Label(this.param_list[i].name1);
			this.Obj_Button[i].transform.parent = this.Obj_Scroll.transform;
			this.Obj_Button[i].transform.localScale = Vector3.one;
			this.Obj_Button[i].transform.localPosition = localPosition;
			localPosition.y -= 40f;
		}
		this.ResetButtonCheckBox();
		this.Scroll_Shift();
		// scroll_num holds the scroll_limit_num that visibility was last applied for. Setting it
		// to -1 makes ChangeScroll run again.
		this.scroll_num = -1;
		this.ChangeState();
		Camera component = GameObject.Find("UI_Root/UI_Camera").GetComponent<Camera>();
		this.Obj_ScrollBar = base.transform.Find("BasePlane/ScrollBar").gameObject.GetComponent<ScrollBarController>();
		this.Obj_ScrollBar.Init(component, this.button_max, MAX_LIST_BUTTON, 0f);
		this.Obj_ScrollBar.UpdateKnobPos(this.scroll_limit_num, false);
	}

	/// <summary>
	/// Shows the buttons with top &lt;= i &lt; bottom and hides the rest. It does nothing if
	/// scroll_limit_num has not changed since the last call.
	/// </summary>
	private void ChangeScroll(int top, int bottom)
	{
		if (this.scroll_num == this.scroll_limit_num)
		{
			return;
		}
		for (int i = 0; i < this.button_max; i++)
		{
			if (top <= i && bottom > i)
			{
				this.Obj_Button[i].SetActive(true);
			}
			else
			{
				this.Obj_Button[i].SetActive(false);
			}
		}
		this.scroll_num = this.scroll_limit_num;
	}

	/// <summary>
	/// The default window is rows 0 to 10, which is MAX_LIST_BUTTON rows. Once scroll_limit_num
	/// reaches 11, the window is that row and the ten above it: 15 gives rows 5 to 15. Only the
	/// Active_Cursor row is highlighted, and the length check keeps short lists in range.
	/// </summary>
	private void ChangeState()
	{
		int top = 0;
		int bottom = MAX_LIST_BUTTON;
		if (this.scroll_limit_num >= MAX_LIST_BUTTON)
		{
			top = this.scroll_limit_num - 10;
			bottom = this.scroll_limit_num + 1;
		}
		this.ChangeScroll(top, bottom);
		for (int i = top; i < bottom; i++)
		{
			if (i < this.Obj_Button.Length)
			{
				this.edit_button_team = this.Obj_Button[i].GetComponent<Button_WrestlerListFPM>();
				if (i == this.Active_Cursor)
				{
					this.edit_button_team.Set_Active(true, global::TEAM.GROUP);
				}
				else
				{
					this.edit_button_team.Set_Active(false, global::TEAM.GROUP);
				}
			}
		}
	}

	/// <summary>
	/// Handles at most one action per frame, in priority order: scroll-bar drag, confirm, cancel,
	/// paging by ten with NextPage held, single up or down, and otherwise mouse input.
	/// </summary>
	private void UserInput()
	{
		if (this.Obj_ScrollBar.IsDragging())
		{
			if (Input.GetMouseButton(0))
			{
				// While dragging, the bar returns the new bottom row, and the cursor is shifted by
				// the same amount so it keeps its screen row.
				this.scroll_limit_num = this.Obj_ScrollBar.Drag(false);
				if (this.before_scroll_limit_num != this.scroll_limit_num)
				{
					this.Active_Cursor = this.UpdateCursorPos(this.Active_Cursor);
					this.WrestlerData();
					this.before_scroll_limit_num = this.scroll_limit_num;
				}
			}
			else
			{
				this.Obj_ScrollBar.EndDrag();
			}
			return;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.XButton) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// Confirm passes -1, which makes RegisterWrestler cycle the mark.
			this.RegisterWrestler(this.Active_Cursor, -1);
			return;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Input_Cancel();
			return;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// From row 0 the result reaches -10 or lower and wraps to the last row with the window
			// at the bottom. Results from -9 to -1 clamp to 0. If the cursor leaves the top of the
			// window, the window scrolls so the cursor becomes the top row.
			this.Active_Cursor -= 10;
			if (this.Active_Cursor < 0 && this.Active_Cursor > -10)
			{
				this.Active_Cursor = 0;
				this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
			}
			if (this.Active_Cursor <= -10)
			{
				this.Active_Cursor = this.button_max - 1;
				this.scroll_limit_num = this.Active_Cursor;
				this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
				this.WrestlerData();
				return;
			}
			if (this.Active_Cursor <= this.scroll_limit_num - MAX_LIST_BUTTON)
			{
				this.scroll_limit_num = this.Active_Cursor + 10;
				this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
			this.WrestlerData();
			return;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// Only a cursor already on the last row reaches button_max + 9 and wraps to the top.
			// Other overshoots clamp to the last row. If the new bottom would be above the
			// previous one, the old value is restored and the method returns before WrestlerData,
			// so the info panel is not refreshed.
			this.Active_Cursor += 10;
			if (this.Active_Cursor >= this.button_max + 10 - 1)
			{
				this.Active_Cursor = 0;
				this.scroll_limit_num = 10;
				this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
				this.WrestlerData();
				return;
			}
			if (this.Active_Cursor > this.button_max - 1 && this.Active_Cursor < this.button_max + 10 - 1)
			{
				this.Active_Cursor = this.button_max - 1;
			}
			this.scroll_limit_num = this.Active_Cursor;
			if (this.before_scroll_limit_num > this.scroll_limit_num)
			{
				this.scroll_limit_num = this.before_scroll_limit_num;
				return;
			}
			this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
			this.before_scroll_limit_num = this.scroll_limit_num;
			this.WrestlerData();
			return;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// When the cursor is on the top visible row, the window scrolls up one first. Wrapping
			// from row 0 goes to the last row, and in lists of 11 or more the window moves to the
			// bottom.
			if (this.Active_Cursor == this.scroll_limit_num - 10)
			{
				this.scroll_limit_num--;
				this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
			this.Active_Cursor--;
			if (this.Active_Cursor < 0)
			{
				this.Active_Cursor = this.button_max - 1;
				if (this.button_max >= MAX_LIST_BUTTON)
				{
					this.scroll_limit_num = this.button_max - 1;
					this.before_scroll_limit_num = this.scroll_limit_num;
				}
			}
			this.WrestlerData();
			return;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// Wrapping past the last row returns to row 0 and the top window. From row 11 on, the
			// window bottom follows the cursor but is never moved back up.
			this.Active_Cursor++;
			if (this.Active_Cursor > this.button_max - 1)
			{
				this.Active_Cursor = 0;
				this.scroll_limit_num = 10;
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
			this.WrestlerData();
			if (this.Active_Cursor >= MAX_LIST_BUTTON)
			{
				this.scroll_limit_num = this.Active_Cursor;
				if (this.before_scroll_limit_num > this.scroll_limit_num)
				{
					this.scroll_limit_num = this.before_scroll_limit_num;
					return;
				}
				this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
			return;
		}
		this.Mouse_Input();
	}

	/// <summary>
	/// With type -1 the mark cycles from none to 1 to 2 to none. Any other type, as from a checkbox
	/// click, removes the mark if it already equals type and otherwise sets it. The checkboxes then
	/// mirror the result.
	/// </summary>
	private void RegisterWrestler(int no, int type)
	{
		bool remove = false;
		WrestlerID wrestlerID = this.wrestler_list[no];
		this.edit_button_team = this.Obj_Button[no].GetComponent<Button_WrestlerListFPM>();
		if (FP_NewGameMemberSettingMenu.m_FPM_wrestler.ContainsKey(wrestlerID))
		{
			int mark = FP_NewGameMemberSettingMenu.m_FPM_wrestler[wrestlerID];
			if (type == -1)
			{
				if (mark == 1)
				{
					FP_NewGameMemberSettingMenu.m_FPM_wrestler[wrestlerID] = 2;
				}
				else
				{
					remove = true;
				}
			}
			else if (mark == type)
			{
				remove = true;
			}
			else
			{
				FP_NewGameMemberSettingMenu.m_FPM_wrestler[wrestlerID] = type;
			}
		}
		else if (type == -1)
		{
			FP_NewGameMemberSettingMenu.m_FPM_wrestler.Add(wrestlerID, 1);
		}
		else
		{
			FP_NewGameMemberSettingMenu.m_FPM_wrestler.Add(wrestlerID, type);
		}
		if (remove)
		{
			FP_NewGameMemberSettingMenu.m_FPM_wrestler.Remove(wrestlerID);
			this.edit_button_team.ChecKBoxActive(false, false);
		}
		else if (FP_NewGameMemberSettingMenu.m_FPM_wrestler[wrestlerID] == 1)
		{
			this.edit_button_team.ChecKBoxActive(true, false);
		}
		else
		{
			this.edit_button_team.ChecKBoxActive(false, true);
		}
		FP_NewGameMemberSettingMenu.m_isUpdateInfo = true;
	}

	/// <summary>
	/// Fills the info panel for Active_Cursor, which must be a valid index, since -1 would fail on
	/// the list lookup. Index 0 is the full name, 1 the nickname, 2 the country, 3 the birthday, 4
	/// the size with an (H) or (J) suffix, 5 the critical move and 6 to 9 the special moves. It
	/// also sets disp_delay for the model draw in Update.
	/// </summary>
	public void WrestlerData()
	{
		int cursor = this.Active_Cursor;
		this.Obj_Wrestler_Info.SetActive(true);
		for (int i = 0; i < this.wrestler_data.Length; i++)
		{
			this.wrestler_data[i] = string.Empty;
		}
		WrestlerParam wrestlerParam = DataBase.GetWrestlerParam(this.wrestler_list[cursor]);
		WRS_PROF wrestlerProfile = DataBase.GetWrestlerProfile(this.wrestler_list[cursor]);
		this.wrestler_data[0] = DataBase.GetWrestlerFullName(this.wrestler_list[cursor]);
		this.wrestler_data[1] = wrestlerParam.nickName;
		this.wrestler_data[3] = DataBase.GetBirthDayString(wrestlerProfile.year, wrestlerProfile.month, wrestlerProfile.day);
		this.wrestler_data[2] = wrestlerProfile.country;
		string bodySize = GlobalParam.BodySize(wrestlerProfile.height, wrestlerProfile.weight);
		if (wrestlerParam.weightClass == WeightClassEnum.Heavy)
		{
			bodySize += " (H)";
		}
		if (wrestlerParam.weightClass == WeightClassEnum.Junior)
		{
			bodySize += " (J)";
		}
		this.wrestler_data[4] = bodySize;
		int specialCount = 0;
		// Walks 91 skill slots. Any filled slot that is not a special move sets index 5 to the
		// wrestler's critical move name. Special moves fill indices 6 to 9 in slot order, and any
		// after the fourth are ignored.
		for (int j = 0; j < 91; j++)
		{
			if (wrestlerParam.skillAttr[j] != SkillSlotAttr.None)
			{
				string skillName = DataBase.GetSkillName(wrestlerParam.skillSlot[j]);
				if (wrestlerParam.skillAttr[j] == SkillSlotAttr.SpecialMove)
				{
					if (specialCount != 4)
					{
						this.wrestler_data[6 + specialCount] = skillName;
						specialCount++;
					}
				}
				else
				{
					this.wrestler_data[5] = DataBase.GetCriticalMoveName(this.wrestler_list[cursor]);
				}
			}
		}
		// Label k gets string k, following the obj_name_list order.
		for (int k = 0; k < this.Obj_WrestlerData.Length; k++)
		{
			Ngui_Lib.setText(this.Obj_WrestlerData[k], this.wrestler_data[k]);
		}
		this.disp_delay = GlobalParam.WRESTLER_DRAW_WAIT;
	}

	/// <summary>
	/// Moves the scroll root up 40 units, the button spacing, for each row past the first window. A
	/// bottom row of 15 gives 5 hidden rows and an offset of 200. Values of 10 or less give no
	/// offset.
	/// </summary>
	private void Scroll_Shift()
	{
		int hiddenRows = 0;
		Vector3 localPosition = this.base_scrollpos;
		hiddenRows = this.scroll_limit_num - 10;
		if (hiddenRows <= 0)
		{
			hiddenRows = 0;
		}
		localPosition.y += 40f * (float)hiddenRows;
		this.Obj_Scroll.transform.localPosition = localPosition;
	}

	/// <summary>
	/// Shifts a cursor index by the amount the window bottom moved since before_scroll_limit_num.
	/// Example: previous bottom 12, cursor 8, new bottom 14 gives 10. Callers must call it before
	/// updating before_scroll_limit_num. With flg_keep_cursor set, the cursor is returned
	/// unchanged.
	/// </summary>
	private int UpdateCursorPos(int cursor)
	{
		if (Menu_MouseInput.flg_keep_cursor)
		{
			return cursor;
		}
		cursor = this.before_scroll_limit_num - cursor;
		return this.scroll_limit_num - cursor;
	}

	/// <summary>
	/// Works only when there are more rows than fit on screen, and clamps the bottom row to the
	/// range 10 to button_max-1.
	/// </summary>
	private void ScrollWheel()
	{
		if (this.button_max <= MAX_LIST_BUTTON)
		{
			return;
		}
		this.scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(this.scroll_limit_num);
		if (this.scroll_limit_num < 10)
		{
			this.scroll_limit_num = 10;
		}
		if (this.scroll_limit_num > this.button_max - 1)
		{
			this.scroll_limit_num = this.button_max - 1;
		}
		this.before_scroll_limit_num = this.scroll_limit_num;
	}

	/// <summary>
	/// Saves the cursor for SetState, clears the selection and stops Update processing. It also
	/// hides the model and info panel, after which GetState returns -1.
	/// </summary>
	private void Input_Cancel()
	{
		this.flg_Cancel = true;
		this.Active_Cursor_Bak = this.Active_Cursor;
		this.Active_Cursor = -1;
		this.m_proc = 0;
		this.script_WrestlerDraw_Dialog.Draw(false);
		this.script_WrestlerDraw_Dialog.Erase(0);
		this.disp_delay = 0f;
		this.Obj_Wrestler_Info.SetActive(false);
	}

	/// <summary>
	/// Return or a right click cancels. For each button, a positive checkbox result with a left
	/// click registers that mark type. Otherwise, when InputMouse reports true, wheel scrolling is
	/// applied and a new row becomes the cursor and refreshes the panel. If no button reports true,
	/// mouse_pos becomes -1.
	/// </summary>
	private void Mouse_Input()
	{
		int unhoveredCount = 0;
		if (Menu_MouseInput.Input_Return())
		{
			this.Input_Cancel();
			return;
		}
		if (Input.GetMouseButtonDown(1))
		{
			this.Input_Cancel();
			return;
		}
		for (int i = 0; i < this.button_max; i++)
		{
			this.edit_button_team = this.Obj_Button[i].GetComponent<Button_WrestlerListFPM>();
			int checkBoxType = this.edit_button_team.InputMouse_CheckBox();
			if (checkBoxType > 0)
			{
				if (Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					this.RegisterWrestler(i, checkBoxType);
				}
			}
			else if (this.edit_button_team.InputMouse())
			{
				this.ScrollWheel();
				if (i != this.mouse_pos)
				{
					if (this.Active_Cursor == i)
					{
						this.mouse_pos = this.Active_Cursor;
					}
					else
					{
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
						this.mouse_pos = i;
						this.Active_Cursor = this.mouse_pos;
						this.WrestlerData();
					}
				}
			}
			else
			{
				unhoveredCount++;
				if (unhoveredCount >= this.button_max)
				{
					this.mouse_pos = -1;
				}
			}
		}
		if (this.Obj_ScrollBar.IsHit(Menu_MouseInput.GetHiTObject()))
		{
			if (Input.GetMouseButton(0))
			{
				this.Obj_ScrollBar.StartDrag();
			}
		}
	}

	/// <summary>
	/// Re-applies scroll offset, knob position and visibility without processing input, for use
	/// outside Update.
	/// </summary>
	public void NewWrestler_TransferList()
	{
		this.Scroll_Shift();
		this.Obj_ScrollBar.UpdateKnobPos(this.scroll_limit_num, false);
		this.ChangeState();
	}

	/// <summary>
	/// Accepts only state 0: it starts processing, restores the cursor saved by cancel or uses row
	/// 0, and refreshes the panel. The list must hold at least one wrestler, because WrestlerData
	/// indexes wrestler_list. Any other state returns false.
	/// </summary>
	public bool SetState(int state)
	{
		if (state != 0)
		{
			return false;
		}
		this.m_proc = 1;
		if (this.Active_Cursor_Bak != -1)
		{
			this.Active_Cursor = this.Active_Cursor_Bak;
		}
		else
		{
			this.Active_Cursor = 0;
		}
		this.WrestlerData();
		this.flg_Cancel = false;
		return true;
	}

	public int GetState()
	{
		if (this.m_proc == 0 && this.flg_Cancel)
		{
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Idle while m_proc is 0. While it is 1 and a cursor exists, a positive wait_time blocks
	/// everything. After that, disp_delay counts down to drawing the selected wrestler's model,
	/// then input, scroll offset, knob and visibility are refreshed each frame.
	/// </summary>
	private void Update()
	{
		switch (this.m_proc)
		{
		case 0:
			break;
		case 1:
			if (this.Active_Cursor < 0)
			{
				return;
			}
			if (this.wait_time > 0f)
			{
				this.wait_time -= Time.deltaTime;
			}
			else
			{
				if (this.disp_delay > 0f)
				{
					this.disp_delay -= Time.deltaTime;
					if (this.disp_delay <= 0f)
					{
						this.script_WrestlerDraw_Dialog.Draw(true);
						this.script_WrestlerDraw_Dialog.Set(0, this.wrestler_list[this.Active_Cursor], WrestlerDraw_Dialog.POS_TYPE.DIALOG3, 0, PlDirEnum.Right);
						this.script_WrestlerDraw_Dialog.SetPosition(0, 2f, 0f);
						this.disp_delay = 0f;
					}
				}
				this.UserInput();
				this.Scroll_Shift();
				this.Obj_ScrollBar.UpdateKnobPos(this.scroll_limit_num, false);
				this.ChangeState();
			}
			break;
		}
	}

	/// <summary>
	/// Visible row count. The literal 10 used elsewhere is the bottom-row index of the first
	/// window, which is one less than this count.
	/// </summary>
	private const int MAX_LIST_BUTTON = 11;

	private const int WRESTLER_LIST_BTN_W = 280;

	public static Dialog_FPM_WrestlerList inst;

	private GameObject Obj_Scroll;

	private GameObject Obj_Wrestler_Info;

	private GameObject[] Obj_Button;

	private GameObject[] Obj_WrestlerData;

	private ScrollBarController Obj_ScrollBar;

	private GameObject prefab_button_team;

	/// <summary>
	/// Selected row index into wrestler_list and Obj_Button. -1 means no selection, and while it is
	/// -1 Update processes nothing.
	/// </summary>
	public int Active_Cursor = -1;

	private int Active_Cursor_Bak = -1;

	public int button_max;

	/// <summary>
	/// Row last chosen via the mouse. It is -1 when no button reports mouse input, so returning to
	/// the same row selects it again.
	/// </summary>
	private int mouse_pos;

	public float wait_time;

	public bool flg_Cancel;

	private int scroll_num;

	/// <summary>
	/// Index of the lowest visible row. It is at least 10 after the init methods, and Scroll_Shift,
	/// ChangeState and the scroll bar all read it.
	/// </summary>
	private int scroll_limit_num;

	/// <summary>
	/// Seconds left before the model is drawn. WrestlerData sets it and Input_Cancel zeroes it.
	/// </summary>
	private float disp_delay;

	public bool flg_message;

	private Vector3 base_scrollpos;

	private string[] wrestler_data;

	private static string[] obj_name_list = new string[]
	{
		"Wrestler_Name",
		"Wrestler_ShortName",
		"Label_BirthPlace",
		"Label_BirthDay",
		"Label_HeightWeight",
		"SkillSp_Label",
		"Skill1_Label",
		"Skill2_Label",
		"Skill3_Label",
		"Skill4_Label"
	};

	/// <summary>
	/// Parallel to param_list and Obj_Button, indexed by button row.
	/// </summary>
	private List<WrestlerID> wrestler_list;

	private List<WrestlerParam> param_list;

	private Button_WrestlerListFPM edit_button_team;

	private WrestlerDraw_Dialog script_WrestlerDraw_Dialog;

	private Ngui_Lib ngui;

	/// <summary>
	/// 0 means idle or cancelled, 1 means active. Only SetState sets it to 1.
	/// </summary>
	private int m_proc;

	/// <summary>
	/// Bottom row at the last cursor update. UpdateCursorPos measures the shift from it, and
	/// downward movement uses it to keep the window from scrolling back up.
	/// </summary>
	private int before_scroll_limit_num;
}
