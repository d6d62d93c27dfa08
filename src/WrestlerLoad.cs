/*
 * Runs a scrolling pick-list of saved edit wrestlers, leaving out save slots whose index matches a
 * non-referee subscribed item, and reports the pick in result as a save index or -1. Awake builds
 * one button row per entry and sizes the scroll-bar knob, and Start shows the first window of
 * rows. Each Update reads pad, mouse-wheel, click and knob-drag input, then re-applies highlight,
 * row visibility, content offset and knob position from the shared Active_Cursor and
 * scroll_limit_num. The data window follows the cursor at once, but the preview figure is drawn
 * only after the cursor rests for a wait.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WrestlerLoad : MonoBehaviour
{
	private const int REGISTER_LIST_MAX = 500;

	private const int MAX_LIST_BUTTON = 12;

	/// <summary>
	/// Stays true until UserInput reports a confirm, cancel or click; the delayed preview countdown
	/// only runs while it is true.
	/// </summary>
	public bool flg_Active;

	/// <summary>
	/// Chosen index into SaveData.editWrestlerData, or -1 on cancel or when the list is empty.
	/// </summary>
	public int result;

	private GameObject Obj_Scroll;

	private GameObject Obj_ScrollBar;

	private GameObject[] Obj_Button;

	private GameObject prefab_button_filter;

	private GameObject prefab_Dialog_OK;

	private GameObject prefab_data_window;

	private ButtonFilter edit_button_filter;

	private WrestlerDataWindow edit_window;

	/// <summary>
	/// Row last highlighted; Start sets it to -1 so the first ChangeState highlights and loads row
	/// 0.
	/// </summary>
	private int before_Cursor;

	/// <summary>
	/// Index of the bottom visible row; the window covers rows scroll_limit_num-11 through
	/// scroll_limit_num, starting at 11.
	/// </summary>
	private int scroll_limit_num;

	private int max;

	private int Active_Cursor;

	/// <summary>
	/// Row under the mouse, or -1 once no row is hovered, so moving back onto the same row counts
	/// as a new hover.
	/// </summary>
	private int mouse_pos;

	/// <summary>
	/// Last scroll_limit_num that ChangeScroll applied to row visibility.
	/// </summary>
	private int scroll_num;

	/// <summary>
	/// Knob travel per scrolled row, set only when the list needs a scroll bar.
	/// </summary>
	private float barShift_num;

	private bool flg_drag_on;

	private Vector3 base_scrollpos;

	private Vector3 base_barpos;

	private WrestlerDraw_Dialog script_WrestlerDraw_Dialog;

	/// <summary>
	/// Maps a row index to its save index in SaveData.editWrestlerData.
	/// </summary>
	private List<int> wrestler_list;

	private int wrestlerdraw_no;

	private float wrestlerdraw_delay;

	/// <summary>
	/// scroll_limit_num before the latest move; UpdateCursorPos reads it, so callers overwrite it
	/// only after that call.
	/// </summary>
	private int before_scroll_limit_num;

	private Dialog_OK edit_Dialog_OK;

	private GameObject Obj_confirmation;

	private void Awake()
	{
		this.flg_Active = true;
		this.Obj_Scroll = base.transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
		this.base_scrollpos = this.Obj_Scroll.transform.localPosition;
		// Position of the first row; each later row sits 45 units lower, the same step
		// Scroll_Shift uses.
		Vector3 vector = new Vector3(-208f, 235f, 1f);
		this.max = 0;
		this.wrestler_list = new List<int>();
		SaveData saveData = SaveData.GetInst();
		for (int i = 0; i < saveData.editWrestlerData.Count; i++)
		{
			bool isSubscribed = false;
			// A save slot is skipped if any non-referee subscribed item has an id equal to its
			// index.
			foreach (SubscribeItemInfo subscribeItemInfo in saveData.subscribeItemInfoData)
			{
				if (subscribeItemInfo.GetItemType() == Workshop_Item.Referee)
				{
					continue;
				}
				if (i == subscribeItemInfo.GetItemId())
				{
					isSubscribed = true;
					break;
				}
			}
			if (isSubscribed)
			{
				continue;
			}
			this.wrestler_list.Add(i);
		}
		this.max += this.wrestler_list.Count;
		this.Obj_Button = new GameObject[this.max];
		this.prefab_button_filter = (GameObject)Resources.Load("Interface/Prefab/Button_Filter", typeof(GameObject));
		this.prefab_Dialog_OK = (GameObject)Resources.Load("Interface/Prefab/Dialog_OK", typeof(GameObject));
		this.prefab_data_window = (GameObject)Resources.Load("Interface/Prefab/Dialog_WrestlerData_Window", typeof(GameObject));
		for (int j = 0; j < this.max; j++)
		{
			this.Obj_Button[j] = UnityEngine.Object.Instantiate<GameObject>(this.prefab_button_filter);
			// A scratch reference, reused in ChangeState.
			this.edit_button_filter = this.Obj_Button[j].GetComponent<ButtonFilter>();
			this.Obj_Button[j].transform.parent = this.Obj_Scroll.transform;
			this.Obj_Button[j].transform.localPosition = vector;
			this.Obj_Button[j].transform.localScale = Vector3.one;
			vector.y -= 45f;
			EditWrestlerData editWrestlerData = SaveData.inst.editWrestlerData[this.wrestler_list[j]];
			string wrestlerLabel = GlobalParam.Get_WrestlerName(editWrestlerData.editWrestlerID);
			this.edit_button_filter.Set_Label(wrestlerLabel, false);
			this.edit_button_filter.Set_Collider_Pos(160f, 0f);
		}
		this.script_WrestlerDraw_Dialog = base.gameObject.AddComponent<WrestlerDraw_Dialog>();
		GameObject dataWindow = UnityEngine.Object.Instantiate<GameObject>(this.prefab_data_window);
		dataWindow.transform.parent = base.transform.Find("BasePlane").gameObject.transform;
		dataWindow.transform.localScale = Vector3.one;
		dataWindow.transform.localPosition = new Vector3(-63f, -42f, 1f);
		this.edit_window = dataWindow.GetComponent<WrestlerDataWindow>();
		this.Obj_ScrollBar = base.transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;
		UISprite sprite = this.Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget widget = sprite.GetComponent<UIWidget>();
		// Knob height is the 530-unit track divided by pages of 12 rows, at least 20: 30 rows give
		// 2.5 pages and a 212-unit knob, centred at y 159 so its top meets the track top at 265.
		float pageCount = (float)this.max / 12f;
		if (pageCount < 1f)
		{
			pageCount = 1f;
		}
		float barHeight = 530f / pageCount;
		if (barHeight < 20f)
		{
			barHeight = 20f;
		}
		widget.height = (int)barHeight;
		vector = this.Obj_ScrollBar.transform.localPosition;
		vector.y = 265f - (float)widget.height / 2f;
		this.Obj_ScrollBar.transform.localPosition = vector;
		this.base_barpos = vector;
		Ngui_Lib.AddBoxCollider(this.Obj_ScrollBar, 0f);
		// Knob travel is spread over the rows beyond the first 12: with 30 rows, (530-212)/18 ≈
		// 17.7 units per row. With 12 or fewer rows the bar is hidden and barShift_num stays 0.
		if (pageCount > 1f)
		{
			this.barShift_num = (float)(530 - widget.height) / (float)(this.max - 1 - 11);
			return;
		}
		base.transform.Find("BasePlane/ScrollBar").gameObject.SetActive(false);
	}

	private void ChangeScroll(int top, int bottom)
	{
		// Visibility is rebuilt only when the window moved; scroll_num starts at 0, so the first
		// call from Start, with limit 11, always runs.
		if (this.scroll_num == this.scroll_limit_num)
		{
			return;
		}
		for (int i = 0; i < this.max; i++)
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

	private void ChangeState()
	{
		// Below 12 the window is rows 0 to 11; otherwise it ends at scroll_limit_num, so 14 gives
		// rows 3 to 14.
		int top = 0;
		int bottom = 12;
		if (this.scroll_limit_num >= 12)
		{
			top = this.scroll_limit_num - 11;
			bottom = this.scroll_limit_num + 1;
		}
		this.ChangeScroll(top, bottom);
		for (int i = top; i < bottom; i++)
		{
			// Skips slots past the end when fewer than 12 rows exist.
			if (i >= this.Obj_Button.Length)
			{
				continue;
			}
			this.edit_button_filter = this.Obj_Button[i].GetComponent<ButtonFilter>();
			if (i == this.Active_Cursor)
			{
				// An unchanged cursor does nothing, so the preview wait is not restarted every
				// frame.
				if (this.before_Cursor == this.Active_Cursor)
				{
					continue;
				}
				this.edit_button_filter.Set_Active(true);
				this.before_Cursor = this.Active_Cursor;
				// Each cursor change restarts the wait, so the preview appears only once the
				// cursor rests, while the data window updates at once.
				this.wrestlerdraw_no = this.before_Cursor;
				this.wrestlerdraw_delay = GlobalParam.WRESTLER_DRAW_WAIT;
				this.edit_window.WrestlerData(this.wrestler_list[this.before_Cursor]);
			}
			else
			{
				this.edit_button_filter.Set_Active(false);
			}
		}
	}

	private bool UserInput()
	{
		if (this.flg_drag_on)
		{
			if (Input.GetMouseButton(0))
			{
				// The knob's offset from its rest position becomes the bottom row: at 17.7 units
				// per row, 53 units down gives 3 rows, so scroll_limit_num 14, clamped to
				// 11..max-1. The cursor shifts by the same amount before before_scroll_limit_num
				// is updated.
				Menu_MouseInput.DragScrollBar(this.Obj_ScrollBar, false);
				float rowOffset = this.base_barpos.y - this.Obj_ScrollBar.transform.localPosition.y;
				rowOffset /= this.barShift_num;
				this.scroll_limit_num = (int)rowOffset + 11;
				if (this.scroll_limit_num < 11)
				{
					this.scroll_limit_num = 11;
				}
				if (this.scroll_limit_num > this.max - 1)
				{
					this.scroll_limit_num = this.max - 1;
				}
				this.Active_Cursor = this.UpdateCursorPos(this.Active_Cursor);
				this.before_scroll_limit_num = this.scroll_limit_num;
				return false;
			}
			// Releasing the button ends the drag.
			this.flg_drag_on = false;
			return false;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			// Up with the page key held jumps 10 rows. Landing between -9 and -1 clamps to row 0;
			// only from row 0 (giving -10) does it wrap to the last row with the window at the
			// bottom. Rising above the window top scrolls so the cursor becomes the top row.
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Active_Cursor -= 10;
			if (this.Active_Cursor < 0 && this.Active_Cursor > -10)
			{
				this.Active_Cursor = 0;
				this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
			}
			if (this.Active_Cursor <= -10)
			{
				this.Active_Cursor = this.max - 1;
				this.scroll_limit_num = this.Active_Cursor;
				this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
				return false;
			}
			if (this.Active_Cursor <= this.scroll_limit_num - 12)
			{
				this.scroll_limit_num = this.Active_Cursor + 11;
				this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
			return false;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			// Page down adds 10. Only from the last row (reaching max+9) does it wrap to row 0 and
			// the first window; otherwise it clamps to max-1. The window scrolls only when the
			// cursor passes the bottom row, which the cursor then becomes; inside the window the
			// previous bottom is restored.
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Active_Cursor += 10;
			if (this.Active_Cursor >= this.max + 10 - 1)
			{
				this.Active_Cursor = 0;
				this.scroll_limit_num = 11;
				this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
				return false;
			}
			if (this.Active_Cursor > this.max - 1 && this.Active_Cursor < this.max + 10 - 1)
			{
				this.Active_Cursor = this.max - 1;
			}
			this.scroll_limit_num = this.Active_Cursor;
			if (this.before_scroll_limit_num > this.scroll_limit_num)
			{
				this.scroll_limit_num = this.before_scroll_limit_num;
				return false;
			}
			this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
			this.before_scroll_limit_num = this.scroll_limit_num;
			return false;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			// With a single entry there is nowhere to move, so no sound plays.
			if (this.wrestler_list.Count == 1)
			{
				return false;
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Active_Cursor--;
			// Stepping one row above the window top scrolls up one row.
			if (this.Active_Cursor == this.scroll_limit_num - 12)
			{
				this.scroll_limit_num--;
				this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
			// Moving up from row 0 wraps to the last row and scrolls to the bottom.
			if (this.Active_Cursor < 0)
			{
				this.Active_Cursor = this.max - 1;
				this.scroll_limit_num = this.Active_Cursor;
				this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
			return false;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			if (this.wrestler_list.Count == 1)
			{
				return false;
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Active_Cursor++;
			// Moving past the last row wraps to row 0 and the first window.
			if (this.Active_Cursor > this.max - 1)
			{
				this.Active_Cursor = 0;
				this.scroll_limit_num = 11;
				this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
				return false;
			}
			// As with page down, the window scrolls only when the cursor goes below its bottom
			// row.
			this.scroll_limit_num = this.Active_Cursor;
			if (this.before_scroll_limit_num > this.scroll_limit_num)
			{
				this.scroll_limit_num = this.before_scroll_limit_num;
				return false;
			}
			this.mouse_pos = this.UpdateCursorPos(this.mouse_pos);
			this.before_scroll_limit_num = this.scroll_limit_num;
			return false;
		}
		else
		{
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				// With no entries, confirm yields -1.
				this.result = ((this.max > 0) ? this.wrestler_list[this.Active_Cursor] : -1);
				return true;
			}
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				this.result = -1;
				return true;
			}
			return this.Mouse_Input();
		}
	}

	/// <summary>
	/// With flg_keep_cursor set the cursor stays put; otherwise it moves by the window's shift,
	/// keeping its screen row: before 11, now 14, cursor 5 becomes 8.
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
		// The wheel is ignored when every row fits.
		if (this.max <= 12)
		{
			return;
		}
		this.scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(this.scroll_limit_num);
		// Scrolling past either end wraps: above the top goes to the bottom window, past the
		// bottom goes to the first.
		if (this.scroll_limit_num < 11)
		{
			this.scroll_limit_num = this.max - 1;
		}
		if (this.scroll_limit_num > this.max - 1)
		{
			this.scroll_limit_num = 11;
		}
		this.before_scroll_limit_num = this.scroll_limit_num;
	}

	private bool Mouse_Input()
	{
		int unhoveredRows = 0;
		// Right click cancels.
		if (Input.GetMouseButtonDown(1))
		{
			this.result = -1;
			return true;
		}
		for (int i = 0; i < this.max; i++)
		{
			if (this.Obj_Button[i].GetComponent<ButtonFilter>().IsHitMouseCursor())
			{
				if (Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					// A click on the cursor's row keeps it; otherwise the clicked row becomes the
					// cursor first.
					if (this.Active_Cursor != i)
					{
						this.mouse_pos = i;
						this.Active_Cursor = this.mouse_pos;
						this.ChangeState();
					}
					this.result = this.wrestler_list[this.Active_Cursor];
					return true;
				}
				// The wheel is read only while the mouse is over a row.
				this.ScrollWheel();
				// Hovering the same row again does nothing; moving to a new row makes it the
				// cursor and loads its data.
				if (i == this.mouse_pos)
				{
					continue;
				}
				if (this.Active_Cursor == i)
				{
					this.mouse_pos = this.Active_Cursor;
				}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				this.mouse_pos = i;
				this.Active_Cursor = this.mouse_pos;
				this.edit_window.WrestlerData(this.wrestler_list[this.Active_Cursor]);
				this.ChangeState();
			}
			else
			{
				unhoveredRows++;
				// Once every row has missed the mouse this frame, mouse_pos resets to -1.
				if (unhoveredRows >= this.max)
				{
					this.mouse_pos = -1;
				}
			}
		}
		// Holding the left button over the knob starts a drag, which UserInput's first branch
		// handles on later frames.
		if (this.Obj_ScrollBar == Menu_MouseInput.GetHiTObject())
		{
			if (Input.GetMouseButton(0))
			{
				this.flg_drag_on = true;
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// saveIndex is an index into SaveData.editWrestlerData, not a row index; callers map through
	/// wrestler_list.
	/// </summary>
	private void WretelerActive(int saveIndex = 0, bool flg = false)
	{
		// An empty list has nothing to preview.
		if (this.max == 0)
		{
			return;
		}
		this.script_WrestlerDraw_Dialog.Draw(flg);
		EditWrestlerData editWrestlerData = SaveData.inst.editWrestlerData[saveIndex];
		// Preview slot 0 shows the entry's wrestler, facing right, at a fixed offset.
		this.script_WrestlerDraw_Dialog.Set(0, editWrestlerData.editWrestlerID, WrestlerDraw_Dialog.POS_TYPE.DIALOG2, 0, PlDirEnum.Right);
		this.script_WrestlerDraw_Dialog.SetPosition(0, -1.5f, -0.25f);
	}

	private void ScrollBar_Shift()
	{
		Vector3 vector = this.base_barpos;
		// The knob moves down barShift_num for each row scrolled past the first window.
		int scrolledRows = this.scroll_limit_num - 11;
		if (scrolledRows <= 0)
		{
			scrolledRows = 0;
		}
		vector.y -= this.barShift_num * (float)scrolledRows;
		this.Obj_ScrollBar.transform.localPosition = vector;
	}

	private void Scroll_Shift()
	{
		Vector3 vector = this.base_scrollpos;
		int scrolledRows = this.scroll_limit_num - 11;
		if (scrolledRows <= 0)
		{
			scrolledRows = 0;
		}
		// Content moves up 45 units per scrolled row, matching the row spacing, so row
		// scroll_limit_num-11 sits at the top: limit 14 shifts it 135.
		vector.y += 45f * (float)scrolledRows;
		this.Obj_Scroll.transform.localPosition = vector;
	}

	private void Start()
	{
		this.Active_Cursor = 0;
		this.before_Cursor = -1;
		this.scroll_limit_num = 11;
		this.before_scroll_limit_num = this.scroll_limit_num;
		this.ChangeState();
		this.Scroll_Shift();
		this.ScrollBar_Shift();
	}

	private void Update()
	{
		// A finished pick stops the list, draws the chosen entry's preview and releases the data
		// window's atlas; the layout refresh below still runs that frame.
		if (this.UserInput())
		{
			this.flg_Active = false;
			if (this.max > 0)
			{
				this.WretelerActive(this.wrestler_list[this.Active_Cursor], false);
			}
			this.edit_window.DeletAtlas();
		}
		this.ChangeState();
		this.Scroll_Shift();
		this.ScrollBar_Shift();
		if (!this.flg_Active)
		{
			return;
		}
		// Counts down the wait set in ChangeState, then draws the pending row's preview once.
		if (this.wrestlerdraw_delay > 0f)
		{
			this.wrestlerdraw_delay -= Time.deltaTime;
			if (this.wrestlerdraw_delay <= 0f)
			{
				this.WretelerActive(this.wrestler_list[this.wrestlerdraw_no], true);
				this.wrestlerdraw_delay = 0f;
				this.wrestlerdraw_no = -1;
			}
		}
	}

	public void Delete()
	{
		// Clears preview slot 0 and destroys the preview layer object found by name.
		this.script_WrestlerDraw_Dialog.Erase(0);
		this.script_WrestlerDraw_Dialog.Draw(true);
		UnityEngine.Object.Destroy(GameObject.Find("WrestlerLayer_Dialog"));
	}

	private void WakeUp_Dialog_OK()
	{
		// Builds an OK dialog whose label is English or not depending on the language setting.
		this.Obj_confirmation = UnityEngine.Object.Instantiate<GameObject>(this.prefab_Dialog_OK);
		this.edit_Dialog_OK = this.Obj_confirmation.GetComponent<Dialog_OK>();
		if (SaveData.inst.optionSettings.language == Language.EN)
		{
			this.edit_Dialog_OK.Set_Label("Insufficient skill points.Attributes will revert to default.");
			return;
		}
		this.edit_Dialog_OK.Set_Label("エディットポイントが不足しているためポイントを使用している項目はリセットされて読み込まれます。");
	}
}
