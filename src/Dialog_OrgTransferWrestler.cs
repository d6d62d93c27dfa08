/*
 * Shows a scrollable list of the player organization's groups, one button per group, next to a
 * group wrestler list panel that shows the highlighted group's members. Awake builds the buttons
 * and sizes the scroll bar knob. Start and each normal Update pass run ChangeState, Scroll_Shift
 * and ScrollBar_Shift, so the visible rows, the list offset and the knob position all follow
 * scroll_limit_num. Mouse input is checked first, and pad input only runs when the mouse consumed
 * nothing. Confirming hands input to the panel until its flg_Cancel is set; cancelling restores
 * the main menu and destroys this dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dialog_OrgTransferWrestler : MonoBehaviour
{
	/// <summary>
	/// Number of rows visible at once. The literal 13 used below is this minus one: the distance
	/// from the top visible row to the bottom one.
	/// </summary>
	private const int MAX_LIST_BUTTON = 14;
	private GameObject Obj_Base_Plane;
	private GameObject Obj_Scroll;
	private GameObject Obj_Title;
	private GameObject Obj_WrestlerList;
	private GameObject[] Obj_Button;
	private GameObject Obj_ScrollBar;
	private GameObject prefab_button_team;
	private GameObject prefab_Dialog_WrestlerList;
	public bool flg_Active;
	public bool flg_Cancel;
	private int button_max;
	/// <summary>
	/// Index of the highlighted group row.
	/// </summary>
	private int Active_Cursor;
	/// <summary>
	/// Row the wrestler panel was last built for; -1 forces a rebuild on the next ChangeState.
	/// </summary>
	private int Before_Cursor;
	/// <summary>
	/// Row under the mouse, or -1 when no button is hovered.
	/// </summary>
	private int Mouse_Cursor;
	/// <summary>
	/// Scroll limit at the last ChangeScroll pass, used to skip redundant show/hide work.
	/// </summary>
	private int before_changeScroll_limit_num;
	private int scroll_num;
	/// <summary>
	/// Index of the bottom visible row. It stays at 13 for short lists and ranges from 13 to
	/// button_max-1 when more than 14 groups exist.
	/// </summary>
	private int scroll_limit_num;
	private float Plane_alpha;
	/// <summary>
	/// Distance the knob travels per row scrolled.
	/// </summary>
	private float barShift_num;
	private bool flg_select_wrestler;
	private bool flg_drag_on;
	private Vector3 base_scrollpos;
	private Vector3 base_barpos;
	private List<int> organization_numlist;
	private List<int> group_numlist;
	private Button_TeamList edit_button_team;
	private Dialog_OrgGroupWrestlerList dialog_group_wrestler_list;
	/// <summary>
	/// Scroll limit before the latest move; UpdateCursorPos uses it to keep the mouse row at the
	/// same on-screen slot.
	/// </summary>
	private int before_scroll_limit_num;

	private void Awake()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		FP_OrgData player_data = current.Get_playerOrganization();
		this.button_max = 1;
		this.Obj_Base_Plane = base.transform.Find("BasePlane").gameObject;
		this.Obj_Scroll = base.transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
		this.Obj_Title = base.transform.Find("BasePlane/Title").gameObject;
		this.Obj_Title.SetActive(true);
		if (SaveData.inst.optionSettings.language == Language.EN)
		{
			GameObject titleLabel = base.transform.Find("BasePlane/Title/Label").gameObject;
			Ngui_Lib.setText(titleLabel, "軍団名");
		}
		this.prefab_button_team = (GameObject)Resources.Load("Interface/Prefab/Button_TeamList", typeof(GameObject));
		this.prefab_Dialog_WrestlerList = (GameObject)Resources.Load("Interface/Prefab/Dialog_WrestlerList", typeof(GameObject));
		this.button_max = player_data.group.Count;
		this.Obj_Button = new GameObject[this.button_max];
		this.base_scrollpos = this.Obj_Scroll.transform.localPosition;
		this.Obj_Base_Plane.transform.localPosition = new Vector3(-370f, -6f, 0f);
		this.Obj_WrestlerList = UnityEngine.Object.Instantiate<GameObject>(this.prefab_Dialog_WrestlerList);
		// Reuses the wrestler list prefab's layout but swaps its behaviour for the group-specific
		// component.
		UnityEngine.Object.Destroy(this.Obj_WrestlerList.GetComponent<Dialog_WrestlerList>());
		this.dialog_group_wrestler_list = this.Obj_WrestlerList.AddComponent<Dialog_OrgGroupWrestlerList>();
		this.Obj_WrestlerList.transform.parent = this.Obj_Base_Plane.transform;
		this.Obj_WrestlerList.transform.localScale = Vector3.one;
		Vector3 localPosition = new Vector3(0f, 256f, 0f);
		int i = 0;
		// Buttons stack 40 units apart, downward from y=256 under the scroll plane. They start
		// hidden; ChangeScroll shows only the visible window.
		while (i < this.button_max)
		{
			this.Obj_Button[i] = UnityEngine.Object.Instantiate<GameObject>(this.prefab_button_team);
			this.Obj_Button[i].SetActive(false);
			this.edit_button_team = this.Obj_Button[i].GetComponent<Button_TeamList>();
			this.edit_button_team.Set_Active(false, TEAM.GROUP);
			this.edit_button_team.Set_Label(player_data.Get_GroupName(i, 1));
			this.Obj_Button[i].transform.parent = this.Obj_Scroll.transform;
			this.Obj_Button[i].transform.localPosition = localPosition;
			this.Obj_Button[i].transform.localScale = Vector3.one;
			localPosition.y -= 40f;
			i++;
		}
		this.flg_Active = true;
		this.Obj_ScrollBar = base.transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;
		UISprite component = this.Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget component2 = component.GetComponent<UIWidget>();
		// Knob height is the 560-unit track divided by pages of 14 rows. For example, 28 groups
		// give a ratio of 2 and a 280 knob. Fourteen or fewer groups fill the track, and past 392
		// groups the 20-unit floor applies.
		float pageRatio = (float)this.button_max / MAX_LIST_BUTTON;
		if (pageRatio < 1f)
		{
			pageRatio = 1f;
		}
		float knobHeight = 560f / pageRatio;
		if (knobHeight < 20f)
		{
			knobHeight = 20f;
		}
		component2.height = (int)knobHeight;
		localPosition = this.Obj_ScrollBar.transform.localPosition;
		// Aligns the knob's top edge with the track top at y=280.
		localPosition.y = 280f - (float)component2.height / 2f;
		this.base_barpos = localPosition;
		Ngui_Lib.AddBoxCollider(this.Obj_ScrollBar, 0f);
		if (pageRatio > 1f)
		{
			// Spreads the free track over the button_max-14 possible scroll steps. With 28 groups
			// that is (560-280)/14 = 20 units per row.
			this.barShift_num = (float)(560 - component2.height) / (float)(this.button_max - 1 - 13);
			GameObject gameObject = base.transform.Find("BasePlane/ScrollBar").gameObject;
			gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Rebuilds the buttons and knob after the group count changes; the caller destroys the old
	/// buttons first. Unlike Awake, it resizes the existing knob collider and hides the bar when
	/// every row fits.
	/// </summary>
	private void Button_Init()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		FP_OrgData player_data = current.Get_playerOrganization();
		this.button_max = player_data.group.Count;
		this.Obj_Button = new GameObject[this.button_max];
		Vector3 localPosition = new Vector3(0f, 256f, 0f);
		int i = 0;
		while (i < this.button_max)
		{
			this.Obj_Button[i] = UnityEngine.Object.Instantiate<GameObject>(this.prefab_button_team);
			this.Obj_Button[i].SetActive(false);
			this.edit_button_team = this.Obj_Button[i].GetComponent<Button_TeamList>();
			this.edit_button_team.Set_Active(false, TEAM.GROUP);
			this.edit_button_team.Set_Label(player_data.Get_GroupName(i, 1));
			this.Obj_Button[i].transform.parent = this.Obj_Scroll.transform;
			this.Obj_Button[i].transform.localPosition = localPosition;
			this.Obj_Button[i].transform.localScale = Vector3.one;
			localPosition.y -= 40f;
			i++;
		}
		UISprite component = this.Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget component2 = component.GetComponent<UIWidget>();
		float pageRatio = (float)this.button_max / MAX_LIST_BUTTON;
		if (pageRatio < 1f)
		{
			pageRatio = 1f;
		}
		float knobHeight = 560f / pageRatio;
		if (knobHeight < 20f)
		{
			knobHeight = 20f;
		}
		component2.height = (int)knobHeight;
		localPosition = this.Obj_ScrollBar.transform.localPosition;
		localPosition.y = 280f - (float)component2.height / 2f;
		this.base_barpos = localPosition;
		Vector3 size = new Vector3((float)component2.width, (float)component2.height, 1f);
		Ngui_Lib.ChangeWidgetColliderSize(this.Obj_ScrollBar, size);
		if (pageRatio > 1f)
		{
			this.barShift_num = (float)(560 - component2.height) / (float)(this.button_max - 1 - 13);
			GameObject gameObject = base.transform.Find("BasePlane/ScrollBar").gameObject;
			gameObject.SetActive(true);
		}
		else
		{
			base.transform.Find("BasePlane/ScrollBar").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// When flg is false it fades in linearly at 10 per second. When flg is true it fades out by
	/// multiplying by 0.8 per call until alpha drops below 0.02. It returns true once the fade has
	/// finished.
	/// </summary>
	private bool Update_AlphaAnim(bool flg)
	{
		bool result = false;
		if (!flg)
		{
			this.Plane_alpha += Time.deltaTime * 10f;
			if (this.Plane_alpha > 1f)
			{
				result = true;
				this.Plane_alpha = 1f;
			}
		}
		else
		{
			this.Plane_alpha *= 0.8f;
			if (this.Plane_alpha < 0.02f)
			{
				result = true;
				this.Plane_alpha = 0f;
			}
		}
		Ngui_Lib.change_color_alpha(this.Obj_Base_Plane, this.Plane_alpha);
		return result;
	}

	private void CreateWrestlerButtonList()
	{
		// Acts only when Active_Cursor is a valid row, and makes the panel load that group's
		// wrestlers.
		for (int i = 0; i < this.button_max; i++)
		{
			if (this.Active_Cursor == i)
			{
				this.dialog_group_wrestler_list.ButtonGroupInit(i);
				break;
			}
		}
	}

	/// <summary>
	/// Shows the rows in [top, bottom) and hides the rest. It skips the work when neither the
	/// button count nor the scroll limit has changed since the last pass, so a rebuilt list with a
	/// new count is always refreshed.
	/// </summary>
	private void ChangeScroll(int top, int bottom)
	{
		if (this.scroll_num == this.button_max && this.before_changeScroll_limit_num == this.scroll_limit_num)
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
		this.scroll_num = this.button_max;
		this.before_changeScroll_limit_num = this.scroll_limit_num;
	}

	private void ChangeState()
	{
		int top = 0;
		int bottom = MAX_LIST_BUTTON;
		// Once scrolled, the window is the 14 rows ending at scroll_limit_num; a limit of 20 shows
		// rows 7 to 20.
		if (this.scroll_limit_num >= MAX_LIST_BUTTON)
		{
			top = this.scroll_limit_num - 13;
			bottom = this.scroll_limit_num + 1;
		}
		this.ChangeScroll(top, bottom);
		for (int i = top; i < bottom; i++)
		{
			// Lists shorter than 14 rows end the loop early.
			if (i >= this.Obj_Button.Length)
			{
				break;
			}
			this.edit_button_team = this.Obj_Button[i].GetComponent<Button_TeamList>();
			this.edit_button_team.CursorActive(CURSOR.NONE, 0);
			if (i == this.Active_Cursor)
			{
				// The panel is rebuilt only when the cursor has moved, not every frame.
				if (this.Before_Cursor != this.Active_Cursor)
				{
					this.CreateWrestlerButtonList();
					this.edit_button_team.Set_Active(true, TEAM.GROUP);
					this.Before_Cursor = this.Active_Cursor;
				}
			}
			else
			{
				this.edit_button_team.Set_Active(false, TEAM.GROUP);
			}
		}
	}

	private void Keybord_Input()
	{
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Input_Confirm();
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Input_Cancel();
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Active_Cursor -= 10;
			if (this.Active_Cursor < 0 && this.Active_Cursor > -10)
			{
				this.Active_Cursor = 0;
				this.Mouse_Cursor = this.UpdateCursorPos(this.Mouse_Cursor);
			}
			if (this.Active_Cursor <= -10)
			{
				this.Active_Cursor = this.button_max - 1;
				this.scroll_limit_num = this.Active_Cursor;
				this.Mouse_Cursor = this.UpdateCursorPos(this.Mouse_Cursor);
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
			else if (this.Active_Cursor <= this.scroll_limit_num - MAX_LIST_BUTTON)
			{
				this.scroll_limit_num = this.Active_Cursor + 13;
				this.Mouse_Cursor = this.UpdateCursorPos(this.Mouse_Cursor);
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Active_Cursor += 10;
			// With 30 groups, row 25 plus 10 lands on 35, which is below 39, and clamps to 29. Row
			// 29 plus 10 lands on 39 and wraps to row 0 with the window at the top.
			if (this.Active_Cursor >= this.button_max + 10 - 1)
			{
				this.Active_Cursor = 0;
				this.scroll_limit_num = 13;
				this.Mouse_Cursor = this.UpdateCursorPos(this.Mouse_Cursor);
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
			else
			{
				if (this.Active_Cursor > this.button_max - 1 && this.Active_Cursor < this.button_max + 10 - 1)
				{
					this.Active_Cursor = this.button_max - 1;
				}
				this.scroll_limit_num = this.Active_Cursor;
				// The window's bottom follows the cursor downward but never moves back up here, so
				// a cursor still inside the window leaves it in place.
				if (this.before_scroll_limit_num > this.scroll_limit_num)
				{
					this.scroll_limit_num = this.before_scroll_limit_num;
				}
				else
				{
					this.Mouse_Cursor = this.UpdateCursorPos(this.Mouse_Cursor);
					this.before_scroll_limit_num = this.scroll_limit_num;
				}
			}
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// At the window's top row, the window scrolls up one before the cursor moves.
			if (this.Active_Cursor == this.scroll_limit_num - 13)
			{
				this.scroll_limit_num--;
				this.Mouse_Cursor = this.UpdateCursorPos(this.Mouse_Cursor);
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
			this.Active_Cursor--;
			// Rows from 14 upward need no wrap handling.
			if (this.Active_Cursor >= MAX_LIST_BUTTON)
			{
				return;
			}
			if (this.Active_Cursor < 0)
			{
				this.Active_Cursor = this.button_max - 1;
				// Short lists wrap to the last row without scrolling.
				if (this.button_max < MAX_LIST_BUTTON)
				{
					return;
				}
				this.scroll_limit_num = this.button_max - 1;
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// On a scrolling list, moving down from the last row wraps to the top and resets the
			// window.
			if (this.Active_Cursor == this.button_max - 1 && this.button_max >= MAX_LIST_BUTTON)
			{
				this.Active_Cursor = 0;
				this.scroll_limit_num = 13;
				this.before_scroll_limit_num = this.scroll_limit_num;
				return;
			}
			this.Active_Cursor++;
			// Within the first 14 rows no scrolling is needed. A short list wraps past its end to
			// row 0.
			if (this.Active_Cursor < MAX_LIST_BUTTON)
			{
				if (this.Active_Cursor > this.button_max - 1)
				{
					this.Active_Cursor = 0;
				}
				return;
			}
			this.scroll_limit_num = this.Active_Cursor;
			if (this.before_scroll_limit_num > this.scroll_limit_num)
			{
				this.scroll_limit_num = this.before_scroll_limit_num;
			}
			else
			{
				this.Mouse_Cursor = this.UpdateCursorPos(this.Mouse_Cursor);
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
		}
	}

	private void ScrollBar_Shift()
	{
		int hiddenRows = 0;
		Vector3 localPosition = this.base_barpos;
		// Rows scrolled off the top. A limit of 20 hides 7 rows, which moves the knob 7 ×
		// barShift_num (140 with 28 groups).
		hiddenRows = this.scroll_limit_num - 13;
		if (hiddenRows <= 0)
		{
			hiddenRows = 0;
		}
		localPosition.y -= this.barShift_num * (float)hiddenRows;
		this.Obj_ScrollBar.transform.localPosition = localPosition;
	}

	private void Scroll_Shift()
	{
		int hiddenRows = 0;
		Vector3 localPosition = this.base_scrollpos;
		hiddenRows = this.scroll_limit_num - 13;
		if (hiddenRows <= 0)
		{
			hiddenRows = 0;
		}
		// Raises the plane 40 units per hidden row, matching the button spacing.
		localPosition.y += (float)(40 * hiddenRows);
		this.Obj_Scroll.transform.localPosition = localPosition;
	}

	/// <summary>
	/// Keeps a row at the same distance from the window's bottom when the window moves, unless the
	/// mouse input keeps the cursor fixed. With a before-limit of 20 and a cursor of 18, a new
	/// limit of 25 gives 23.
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

	private void ScrollWheel()
	{
		// Only lists longer than the window scroll.
		if (this.button_max <= MAX_LIST_BUTTON)
		{
			return;
		}
		this.scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(this.scroll_limit_num);
		// Wheel overshoot wraps around: past the top jumps to the bottom, and past the end jumps
		// to the top.
		if (this.scroll_limit_num < 13)
		{
			this.scroll_limit_num = this.button_max - 1;
		}
		if (this.scroll_limit_num > this.button_max - 1)
		{
			this.scroll_limit_num = 13;
		}
		this.before_scroll_limit_num = this.scroll_limit_num;
	}

	/// <summary>
	/// Returns true when the mouse consumed input, so pad input is skipped that frame.
	/// </summary>
	private bool Mouse_Input()
	{
		if (this.Mouse_Drag_Input())
		{
			return true;
		}
		if (Input.GetMouseButtonDown(1))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Input_Cancel();
			return true;
		}
		int unhoveredCount = 0;
		for (int i = 0; i < this.button_max; i++)
		{
			this.edit_button_team = this.Obj_Button[i].GetComponent<Button_TeamList>();
			if (this.edit_button_team.InputMouse())
			{
				if (Input.GetMouseButtonDown(0))
				{
					// Running ChangeState first builds the panel for the clicked row before
					// Input_Confirm reads its wrestler count.
					if (this.Active_Cursor != i)
					{
						this.Mouse_Cursor = i;
						this.Active_Cursor = this.Mouse_Cursor;
						this.ChangeState();
					}
					this.Input_Confirm();
					return true;
				}
				// The wheel is read only while a button is hovered.
				this.ScrollWheel();
				// Hovering a new row moves the cursor, with a sound only when that row was not
				// already active.
				if (i != this.Mouse_Cursor)
				{
					if (this.Active_Cursor == i)
					{
						this.Mouse_Cursor = this.Active_Cursor;
					}
					else
					{
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
						this.Mouse_Cursor = i;
						this.Active_Cursor = this.Mouse_Cursor;
					}
				}
			}
			else
			{
				unhoveredCount++;
				// Every button unhovered means none is under the mouse.
				if (unhoveredCount >= this.button_max)
				{
					this.Mouse_Cursor = -1;
				}
			}
		}
		if (this.Obj_ScrollBar == Menu_MouseInput.GetHiTObject())
		{
			// Pressing on the knob starts a drag, which Mouse_Drag_Input handles on later frames.
			if (Input.GetMouseButton(0))
			{
				this.flg_drag_on = true;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// While a drag is active it takes all mouse input. Releasing the button ends the drag but
	/// still returns true for that frame.
	/// </summary>
	private bool Mouse_Drag_Input()
	{
		if (!this.flg_drag_on)
		{
			return false;
		}
		if (Input.GetMouseButton(0))
		{
			Menu_MouseInput.DragScrollBar(this.Obj_ScrollBar, false);
			// Turns the knob offset back into rows. An offset of 140 with 20 per row gives 7 rows,
			// so the limit becomes 20, clamped to 13 through button_max-1.
			float scrolledRows = this.base_barpos.y - this.Obj_ScrollBar.transform.localPosition.y;
			scrolledRows /= this.barShift_num;
			this.scroll_limit_num = (int)scrolledRows + 13;
			if (this.scroll_limit_num < 13)
			{
				this.scroll_limit_num = 13;
			}
			if (this.scroll_limit_num > this.button_max - 1)
			{
				this.scroll_limit_num = this.button_max - 1;
			}
			// The active row moves with the window so it stays at the same slot.
			this.Active_Cursor = this.UpdateCursorPos(this.Active_Cursor);
			this.before_scroll_limit_num = this.scroll_limit_num;
			return true;
		}
		this.flg_drag_on = false;
		return true;
	}

	private void Input_Confirm()
	{
		// Does nothing when the selected group has no wrestlers.
		if (this.dialog_group_wrestler_list.button_max == 0)
		{
			return;
		}
		// Update stops handling input here until the panel sets flg_Cancel. The panel starts on
		// its first wrestler after a 0.25 wait.
		this.flg_select_wrestler = true;
		this.dialog_group_wrestler_list.Active_Cursor = 0;
		this.dialog_group_wrestler_list.wait_time = 0.25f;
		this.dialog_group_wrestler_list.WrestlerData();
		if (Guide.inst != null)
		{
			Guide.inst.ChangeID(305);
		}
	}

	private void Input_Cancel()
	{
		// Restores the menu and its controller before this dialog destroys itself.
		GameObject gameObject = GameObject.Find("UI_Root/UI_Camera/Group_Menu");
		gameObject.SetActive(true);
		FP_MainMenu_Stable.inst.enabled = true;
		this.dialog_group_wrestler_list.DeleteElement();
		this.dialog_group_wrestler_list = null;
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void User_Input()
	{
		if (this.Mouse_Input())
		{
			return;
		}
		this.Keybord_Input();
	}

	private void Start()
	{
		this.Active_Cursor = 0;
		// A value of -1 makes the first ChangeState build the panel for row 0.
		this.Before_Cursor = -1;
		this.flg_select_wrestler = false;
		this.scroll_limit_num = 13;
		this.before_scroll_limit_num = this.scroll_limit_num;
		this.ChangeState();
		this.Scroll_Shift();
		this.ScrollBar_Shift();
	}

	private void Update()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		if (this.flg_select_wrestler)
		{
			// While the panel has input, this dialog idles until the panel cancels.
			if (!this.dialog_group_wrestler_list.flg_Cancel)
			{
				return;
			}
			// If the group count changed while in the panel, the buttons are rebuilt and the
			// cursor and scroll reset to the top.
			if (this.button_max != current.Get_playerOrganization().group.Count)
			{
				for (int i = 0; i < this.Obj_Button.Length; i++)
				{
					UnityEngine.Object.Destroy(this.Obj_Button[i]);
				}
				this.Button_Init();
				this.Active_Cursor = 0;
				this.Before_Cursor = -1;
				this.scroll_limit_num = 13;
				this.before_scroll_limit_num = this.scroll_limit_num;
				this.ChangeState();
				this.Scroll_Shift();
				this.ScrollBar_Shift();
			}
			// Reloads the current group's wrestlers, because membership may have changed in the
			// panel.
			this.CreateWrestlerButtonList();
			this.flg_select_wrestler = false;
			this.dialog_group_wrestler_list.flg_Cancel = false;
			if (Guide.inst != null)
			{
				Guide.inst.ChangeID(1);
			}
		}
		else
		{
			this.User_Input();
			this.ChangeState();
			this.Scroll_Shift();
			this.ScrollBar_Shift();
		}
	}
}
