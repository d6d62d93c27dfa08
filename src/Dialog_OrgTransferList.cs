/*
 * Lists the player organization's groups as a scrollable column of buttons so that the wrestlers
 * in wrestler_no can be moved from group group_id to the group the player picks. Awake builds one
 * button per group and sizes the scroll bar knob. From then on, Update runs each frame. It first
 * yields to any open confirmation or event dialog. Then it applies knob dragging, moves the
 * content and knob to match scroll_limit_num, refreshes row visibility and highlighting, and
 * advances Seq through fade in, input, a short pause, fade out and deactivation. flg_Active turns
 * false at the end, and flg_Cancel marks a cancel.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dialog_OrgTransferList : MonoBehaviour
{
	/// <summary>
	/// Number of rows visible at once. The code below uses the literal 13 (14 - 1) rather
	/// than this constant.
	/// </summary>
	private const int MAX_LIST_BUTTON = 14;

	private GameObject Obj_Base_Plane;

	private GameObject Obj_Scroll;

	private GameObject Obj_Title;

	private GameObject[] Obj_Button;

	private GameObject Obj_ScrollBar;

	private GameObject prefab_button_team;

	private GameObject prefab_Dialog_Select;

	/// <summary>
	/// Wrestlers to move: each is removed once from the source group and all are appended to the
	/// chosen group.
	/// </summary>
	public List<WrestlerID> wrestler_no;

	public bool flg_Active;

	public bool flg_Cancel;

	public bool flg_mouse_click;

	public bool flg_message;

	/// <summary>
	/// Index of the source group; group 0 is never reported as disbanding by WrestlerCheck.
	/// </summary>
	public int group_id;

	private int button_max;

	/// <summary>
	/// Highlighted group index, kept within 0..button_max-1 by the keyboard handlers.
	/// </summary>
	public int Active_Cursor;

	/// <summary>
	/// Row under the pointer, or -1 when no row is hovered.
	/// </summary>
	private int Mouse_Cursor;

	/// <summary>
	/// Last scroll_limit_num applied by ChangeScroll, so row visibility is only recomputed after
	/// the window moves.
	/// </summary>
	private int scroll_num;

	/// <summary>
	/// Index of the bottom visible row; rows scroll_limit_num-13 to scroll_limit_num are shown, and
	/// 13 means the top of the list.
	/// </summary>
	public int scroll_limit_num;

	private float Plane_alpha;

	private float barShift_num;

	/// <summary>
	/// True while the knob is held with the left button; Mouse_Input ignores all input until it is
	/// released.
	/// </summary>
	private bool flg_drag_on;

	private Vector3 base_scrollpos;

	private Vector3 base_barpos;

	private List<WrestlerID> test_list;

	private Button_TeamList edit_button_team;

	private Dialog_Event dialog_Event;

	private GameObject Obj_Dialog;

	private Dialog_Select edit_Dialog_Select;

	/// <summary>
	/// Previous scroll_limit_num, used by UpdateCursorPos and to keep paging down from pulling the
	/// window back up.
	/// </summary>
	private int before_scroll_limit_num;

	/// <summary>
	/// 0 fade in, 1 input, 2 pause, 3 fade out, 4 deactivate, 5 idle.
	/// </summary>
	private int Seq;

	private float delay;

	private void Awake()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		FP_OrgData fP_OrgData = current.Get_playerOrganization();
		Obj_Base_Plane = base.transform.Find("BasePlane").gameObject;
		Obj_Scroll = base.transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
		Obj_Title = base.transform.Find("BasePlane/Title").gameObject;
		Obj_Title.SetActive(value: true);
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			GameObject Obj_Object = base.transform.Find("BasePlane/Title/Label").gameObject;
			Ngui_Lib.setText(Obj_Object, "チーム名");
		}
		prefab_button_team = (GameObject)Resources.Load("Interface/Prefab/Button_TeamList", typeof(GameObject));
		prefab_Dialog_Select = (GameObject)Resources.Load("Interface/Prefab/Dialog_Select", typeof(GameObject));
		button_max = fP_OrgData.group.Count;
		Obj_Button = new GameObject[button_max];
		base_scrollpos = Obj_Scroll.transform.localPosition;
		Obj_Base_Plane.transform.localPosition = new Vector3(305f, -6f, 0f);
		// Rows start at y = 256 and step down 40 px each; Scroll_Shift relies on the same 40 px
		// spacing.
		Vector3 v = new Vector3(0f, 256f, 0f);
		for (int i = 0; i < button_max; i++)
		{
			Obj_Button[i] = (GameObject)Instantiate(prefab_button_team);
			Obj_Button[i].SetActive(value: false);
			edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();
			edit_button_team.Set_Active(flg: false, TEAM.GROUP);
			edit_button_team.Set_Label(fP_OrgData.Get_GroupName(i, 1));
			// Parenting rows under the scroll content lets Scroll_Shift move all of them by moving
			// one object.
			Obj_Button[i].transform.parent = Obj_Scroll.transform;
			Obj_Button[i].transform.localPosition = v;
			Obj_Button[i].transform.localScale = Vector3.one;
			v.y -= 40f;
		}
		flg_Active = true;
		wrestler_no = new List<WrestlerID>();
		Obj_ScrollBar = base.transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;
		UISprite uISprite = Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget component = uISprite.GetComponent<UIWidget>();
		// The bar knob's height is the share of the 560 px track that is on screen, with a minimum
		// of 20 px. For example, 28 groups gives pageRatio = 2, a 280 px knob, and barShift_num = (560 -
		// 280) / (28 - 14) = 20 px per row scrolled.
		float pageRatio = (float)button_max / MAX_LIST_BUTTON;
		if (pageRatio < 1f)
		{
			pageRatio = 1f;
		}
		float knobHeight = 560f / pageRatio;
		if (knobHeight < 20f)
		{
			knobHeight = 20f;
		}
		component.height = (int)knobHeight;
		v = Obj_ScrollBar.transform.localPosition;
		// Places the knob's top edge at y = 280, the top of the 560 px track.
		v.y = 280f - (float)component.height / 2f;
		base_barpos = v;
		Ngui_Lib.AddBoxCollider(Obj_ScrollBar, 0f);
		GameObject gameObject = base.transform.Find("BasePlane/ScrollBar").gameObject;
		// The bar is shown and barShift_num set only when there are more than 14 groups; otherwise
		// barShift_num stays 0.
		if (pageRatio > 1f)
		{
			barShift_num = (float)(560 - component.height) / (float)(button_max - 1 - 13);
			gameObject.SetActive(value: true);
		}
		else
		{
			gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// With flg false, alpha rises linearly at 10 per second; with flg true, it shrinks by 0.8 each
	/// frame and snaps to 0 below 0.02, about 18 frames from 1. Returns true once the target is
	/// reached.
	/// </summary>
	private bool Update_AlphaAnim(bool flg)
	{
		bool result = false;
		if (!flg)
		{
			Plane_alpha += Time.deltaTime * 10f;
			if (Plane_alpha > 1f)
			{
				result = true;
				Plane_alpha = 1f;
			}
		}
		else
		{
			Plane_alpha *= 0.8f;
			if (Plane_alpha < 0.02f)
			{
				result = true;
				Plane_alpha = 0f;
			}
		}
		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
		return result;
	}

	/// <summary>
	/// Shows rows in [top, bottom) and hides the rest; scroll_num starts at 0 while Start sets
	/// scroll_limit_num to 13, so the first call always runs.
	/// </summary>
	private void ChangeScroll(int top, int bottom)
	{
		if (scroll_num == scroll_limit_num)
		{
			return;
		}
		for (int i = 0; i < button_max; i++)
		{
			if (top <= i && bottom > i)
			{
				Obj_Button[i].SetActive(value: true);
			}
			else
			{
				Obj_Button[i].SetActive(value: false);
			}
		}
		scroll_num = scroll_limit_num;
	}

	private void ChangeState()
	{
		int top = 0;
		int bottom = MAX_LIST_BUTTON;
		// Example: scroll_limit_num 20 gives top 7 and bottom 21, so rows 7 through 20 are visible
		// and refreshed.
		if (scroll_limit_num >= MAX_LIST_BUTTON)
		{
			top = scroll_limit_num - 13;
			bottom = scroll_limit_num + 1;
		}
		ChangeScroll(top, bottom);
		for (int i = top; i < bottom; i++)
		{
			// Guards lists with fewer than 14 groups, where bottom exceeds the array.
			if (i < Obj_Button.Length)
			{
				edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();
				edit_button_team.CursorActive(CURSOR.NONE, 0);
				if (i == Active_Cursor)
				{
					edit_button_team.Set_Active(flg: true, TEAM.GROUP);
				}
				else
				{
					edit_button_team.Set_Active(flg: false, TEAM.GROUP);
				}
			}
		}
	}

	/// <summary>
	/// Returns true when every wrestler of the source group is in wrestler_no, so the transfer
	/// would leave it empty.
	/// </summary>
	private bool WrestlerCheck()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		FP_OrgData fP_OrgData = current.Get_playerOrganization();
		if (group_id == 0)
		{
			return false;
		}
		List<WrestlerID> remaining = new List<WrestlerID>();
		remaining.AddRange(fP_OrgData.group[group_id].wrestler);
		foreach (WrestlerID item in wrestler_no)
		{
			remaining.Remove(item);
		}
		if (remaining.Count < 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns true when the list should close, which is a completed confirm or a cancel. Inputs
	/// are tested in a fixed order: confirm, cancel, page up, page down, single steps, then mouse,
	/// and only the first match is handled.
	/// </summary>
	private bool UserInput()
	{
		bool result = false;
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			if (Input_Confirm())
			{
				result = true;
			}
			return result;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
			result = true;
			flg_Cancel = true;
			return result;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Active_Cursor -= 10;
			// Example with 30 groups: cursor 5 becomes -5 and clamps to the first row; cursor 0
			// becomes -10 and wraps to row 29.
			if (Active_Cursor < 0 && Active_Cursor > -10)
			{
				Active_Cursor = 0;
				scroll_limit_num = 13;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
			}
			if (Active_Cursor <= -10)
			{
				Active_Cursor = button_max - 1;
				scroll_limit_num = Active_Cursor;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}
			// The cursor went above the window top (scroll_limit_num-13), so the window moves up
			// until the cursor is its first row.
			if (Active_Cursor <= scroll_limit_num - MAX_LIST_BUTTON)
			{
				scroll_limit_num = Active_Cursor + 13;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
			}
			return false;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Active_Cursor += 10;
			// button_max+9 is reached only when stepping from the last row; with 30 groups, 29
			// becomes 39 and wraps to row 0, while 25 becomes 35 and is clamped to 29.
			if (Active_Cursor >= button_max + 10 - 1)
			{
				Active_Cursor = 0;
				scroll_limit_num = 13;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}
			if (Active_Cursor > button_max - 1 && button_max < button_max + 10 - 1)
			{
				Active_Cursor = button_max - 1;
			}
			scroll_limit_num = Active_Cursor;
			// If the target is already inside the window, the window keeps its position; for
			// example, cursor 0 to 10 with bottom 13 does not scroll.
			if (before_scroll_limit_num > scroll_limit_num)
			{
				scroll_limit_num = before_scroll_limit_num;
				return false;
			}
			Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
			before_scroll_limit_num = scroll_limit_num;
			return false;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Active_Cursor--;
			if (Active_Cursor < 0)
			{
				Active_Cursor = button_max - 1;
				// Lists that fit on one page never scroll, so only the cursor wraps.
				if (button_max < MAX_LIST_BUTTON)
				{
					return result;
				}
				scroll_limit_num = button_max - 1;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
				return result;
			}
			if (Active_Cursor <= scroll_limit_num - MAX_LIST_BUTTON)
			{
				scroll_limit_num = Active_Cursor + 13;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
			}
			return result;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Active_Cursor++;
			if (Active_Cursor > button_max - 1)
			{
				Active_Cursor = 0;
				scroll_limit_num = 13;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
			}
			// Past the first page, the window's bottom follows the cursor unless the cursor is
			// already visible.
			if (Active_Cursor >= MAX_LIST_BUTTON)
			{
				scroll_limit_num = Active_Cursor;
				if (before_scroll_limit_num > scroll_limit_num)
				{
					scroll_limit_num = before_scroll_limit_num;
					return result;
				}
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
				return result;
			}
			if (Active_Cursor > button_max - 1)
			{
				Active_Cursor = 0;
			}
			return result;
		}
		if (Mouse_Input())
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Picking the source group itself closes without changes. A transfer that would empty the
	/// source opens a confirmation and keeps the list open; any other transfer happens at once.
	/// </summary>
	private bool Input_Confirm()
	{
		if (Active_Cursor == group_id)
		{
			return true;
		}
		if (WrestlerCheck())
		{
			WakeUp_Dialog_Select();
			return false;
		}
		WrestlerTransfer();
		return true;
	}

	private void ScrollBar_Shift()
	{
		int hiddenRows = 0;
		Vector3 a = base_barpos;
		// The knob moves down barShift_num per row hidden above the window; for example, 7 hidden
		// rows at 20 px gives 140 px.
		hiddenRows = scroll_limit_num - 13;
		if (hiddenRows <= 0)
		{
			hiddenRows = 0;
		}
		a.y -= barShift_num * (float)hiddenRows;
		Obj_ScrollBar.transform.localPosition = a;
	}

	private void Scroll_Shift()
	{
		int hiddenRows = 0;
		Vector3 b = base_scrollpos;
		hiddenRows = scroll_limit_num - 13;
		if (hiddenRows <= 0)
		{
			hiddenRows = 0;
		}
		// The content moves up 40 px per hidden row; for example, scroll_limit_num 20 hides 7 rows
		// and lifts it 280 px.
		b.y += 40f * (float)hiddenRows;
		Obj_Scroll.transform.localPosition = b;
	}

	/// <summary>
	/// Keeps the pointer row at the same screen offset when the window moves: before 13, cursor 10
	/// and new bottom 20 give 17. Callers update before_scroll_limit_num after this call.
	/// </summary>
	private int UpdateCursorPos(int cursor)
	{
		if (Menu_MouseInput.flg_keep_cursor)
		{
			return cursor;
		}
		cursor = before_scroll_limit_num - cursor;
		return scroll_limit_num - cursor;
	}

	private void ScrollWheel()
	{
		if (button_max <= MAX_LIST_BUTTON)
		{
			return;
		}
		scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);
		if (before_scroll_limit_num != scroll_limit_num)
		{
			// Scrolling past either end wraps the window to the opposite end.
			if (scroll_limit_num < 13)
			{
				scroll_limit_num = button_max - 1;
			}
			if (scroll_limit_num > button_max - 1)
			{
				scroll_limit_num = 13;
			}
			before_scroll_limit_num = scroll_limit_num;
			if (Active_Cursor >= scroll_limit_num - 13)
			{
				return;
			}
		}
	}

	private bool Mouse_Input()
	{
		int unhoveredCount = 0;
		bool result = false;
		if (flg_drag_on)
		{
			return result;
		}
		// A right click or Menu_MouseInput.Input_Return cancels the list, just like the cancel
		// button.
		if (Menu_MouseInput.Input_Return())
		{
			result = true;
			flg_Cancel = true;
			flg_mouse_click = true;
			return result;
		}
		if (Input.GetMouseButtonDown(1))
		{
			result = true;
			flg_Cancel = true;
			flg_mouse_click = true;
			return result;
		}
		ScrollWheel();
		// unhoveredCount counts the buttons that are not under the pointer. When none is hovered,
		// Mouse_Cursor becomes -1.
		for (int i = 0; i < button_max; i++)
		{
			edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();
			if (edit_button_team.InputMouse())
			{
				// A left click selects the hovered row, refreshes highlighting at once and
				// confirms it.
				if (Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
					if (Active_Cursor != i)
					{
						Mouse_Cursor = i;
						Active_Cursor = Mouse_Cursor;
						ChangeState();
					}
					if (Input_Confirm())
					{
						result = true;
					}
					break;
				}
				// Hovering the same row again changes nothing; moving to a new row moves the
				// highlight and plays the cursor sound unless that row was already highlighted.
				if (i == Mouse_Cursor)
				{
					continue;
				}
				if (Active_Cursor == i)
				{
					Mouse_Cursor = Active_Cursor;
					Active_Cursor = i;
				}
				else
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
					Mouse_Cursor = i;
					Active_Cursor = Mouse_Cursor;
				}
			}
			else
			{
				unhoveredCount++;
				if (unhoveredCount >= button_max)
				{
					Mouse_Cursor = -1;
				}
			}
		}
		// Pressing on the knob starts a drag, which Mouse_Drag_Input handles on later frames.
		if (Obj_ScrollBar == Menu_MouseInput.GetHiTObject())
		{
			if (Input.GetMouseButton(0))
			{
				flg_drag_on = true;
			}
			return result;
		}
		return result;
	}

	private void Mouse_Drag_Input()
	{
		if (flg_drag_on)
		{
			if (Input.GetMouseButton(0))
			{
				Menu_MouseInput.DragScrollBar(Obj_ScrollBar, false);
				// Turns the knob's distance from its top position back into rows: 150 px at 20 px
				// per row truncates to 7, giving bottom row 20, clamped to 13..button_max-1.
				float scrolledRows = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;
				scrolledRows /= barShift_num;
				scroll_limit_num = (int)scrolledRows + 13;
				if (scroll_limit_num < 13)
				{
					scroll_limit_num = 13;
				}
				if (scroll_limit_num > button_max - 1)
				{
					scroll_limit_num = button_max - 1;
				}
				before_scroll_limit_num = scroll_limit_num;
			}
			else
			{
				flg_drag_on = false;
			}
		}
	}

	private void Start()
	{
		// Gives the plane its first fade-in step before the first Update.
		Update_AlphaAnim(flg: false);
		Active_Cursor = 0;
		scroll_limit_num = 13;
	}

	private void Update()
	{
		// While an event or confirmation dialog is open, the list runs no input, scrolling or
		// animation.
		if (Check_Event() || Cheak_Dialog_Select())
		{
			return;
		}
		Mouse_Drag_Input();
		Scroll_Shift();
		ScrollBar_Shift();
		ChangeState();
		switch (Seq)
		{
		case 0:
			if (Update_AlphaAnim(flg: false))
			{
				Seq++;
			}
			break;
		case 1:
			if (UserInput())
			{
				delay = 0f;
				Seq++;
			}
			break;
		case 2:
			delay += Time.deltaTime;
			// Waits 0.25 s after input ends before fading out.
			if (delay > 0.25f)
			{
				Seq++;
			}
			break;
		case 3:
			if (Update_AlphaAnim(flg: true))
			{
				Seq++;
			}
			break;
		case 4:
			flg_Active = false;
			Seq++;
			break;
		case 5:
			break;
		}
	}

	/// <summary>
	/// Each id is removed once from the source group, then the whole of wrestler_no is appended to
	/// the highlighted group in list order.
	/// </summary>
	private void WrestlerTransfer()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		foreach (WrestlerID item in wrestler_no)
		{
			current.Get_playerOrganization().group[group_id].wrestler.Remove(item);
		}
		current.Get_playerOrganization().group[Active_Cursor].wrestler.AddRange(wrestler_no);
	}

	private void WakeUp_Dialog_Select()
	{
		int lang = (int)SaveData.GetLanguage();
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		FP_OrgData fP_OrgData = current.Get_playerOrganization();
		Obj_Dialog = (GameObject)Object.Instantiate(prefab_Dialog_Select);
		Obj_Dialog.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
		Obj_Dialog.transform.localScale = Vector3.one;
		edit_Dialog_Select = Obj_Dialog.GetComponent<Dialog_Select>();
		edit_Dialog_Select.Set_SpriteScale(520);
		edit_Dialog_Select.Set_LabelScale(480);
		edit_Dialog_Select.Set_FontSize(16);
		// lang indexes the two-entry message array, which holds Japanese and English text, and the
		// source group's name fills {0}.
		string text = string.Format(new string[2]
		{
			"所属メンバーが０名になるため,\n {0}は解散します。\n\n選択したレスラーを移籍させてもよろしいですか？",
			"A stable will disband when it only has 0 wrestler.\nTransfer selected wrestler and disband {0}?"
		}[lang], fP_OrgData.Get_GroupName(group_id, 0));
		edit_Dialog_Select.Set_Label(text);
		edit_Dialog_Select.Set_ButtonLabel(StringData.Decide[lang], StringData.Cancel[lang]);
	}

	/// <summary>
	/// Returns true while the confirmation is open. A refusal destroys it and resumes input. An
	/// acceptance opens the event dialog and calls DeleteGroup with the source and target indices.
	/// </summary>
	private bool Cheak_Dialog_Select()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		if (edit_Dialog_Select == null)
		{
			return false;
		}
		if (edit_Dialog_Select.flg_Active)
		{
			return true;
		}
		if (!edit_Dialog_Select.GetResult())
		{
			Object.Destroy(Obj_Dialog);
			edit_Dialog_Select = null;
			return false;
		}
		Set_Event();
		current.DeleteGroup(0, group_id, Active_Cursor);
		edit_Dialog_Select = null;
		return false;
	}

	private void Set_Event()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		FP_OrgData fP_OrgData = current.Get_playerOrganization();
		// Obj_Dialog now refers to the event dialog, which Check_Event destroys when it closes.
		Obj_Dialog = (GameObject)Instantiate(Resources.Load("Interface/OrganizationManagement/prefab/Dialog_Event", typeof(GameObject)));
		dialog_Event = Obj_Dialog.GetComponent<Dialog_Event>();
		string groupName = fP_OrgData.Get_GroupName(group_id, 0);
		dialog_Event.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.GROUP_DELETE, groupName, string.Empty), Dialog_Event.SE.BAD, FP_EventBG.BREAK_PROMISE, false);
	}

	/// <summary>
	/// Blocks Update while the event is shown. When it closes, Seq advances from input to the
	/// pause, so the list fades out after the deletion.
	/// </summary>
	private bool Check_Event()
	{
		if (dialog_Event == null)
		{
			return false;
		}
		if (dialog_Event.flg_Active)
		{
			return true;
		}
		dialog_Event = null;
		Object.Destroy(Obj_Dialog);
		delay = 0f;
		Seq++;
		Object.Destroy(Obj_Dialog);
		return true;
	}
}
