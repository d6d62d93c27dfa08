/*
 * Runs a menu that lists 28 CPU-logic categories, plus a return button, and opens an editing
 * sub-dialog for the chosen category. Start builds the buttons and scroll bar. Update then fades
 * the panel in, polls input, and fades it out again. Keyboard, pad, wheel and scroll-bar drag all
 * move the shared Active_Cursor and scroll_limit_num. ChangeState turns those two values into
 * which buttons are visible and highlighted, and CreateTable turns the cursor into one table
 * prefab. While a sub-dialog is open (flg_dialog), Update only waits for it to clear its own
 * flg_Active, then rebuilds the table.
 */
using System.Collections;
using UnityEngine;

public class Dialog_CpuLogic : MonoBehaviour
{
	private Ngui_Lib ngui;

	/// <summary>
	/// Labels indexed as [language, category], with the language taken from SaveData. Row 0 is
	/// Japanese and row 1 is English, and the category index doubles as the cursor value for each
	/// list button.
	/// </summary>
	private string[,] logic_list = new string[2, 28]
	{
		{
			"離れて", "組んで", "バックを取って", "ロープに振って", "相手がコーナーもたれ", "相手がコーナー付近でダウン", "相手が中央付近でダウン", "相手が仰向けダウン", "相手がうつ伏せダウン", "相手がコーナー付近でフラフラ",
			"相手が中央付近でフラフラ", "相手がフラフラ状態", "ガードポジションを取って", "がぶって", "バックマウントを取って", "受け身", "バックを取られて", "相手が場外", "パフォーマンス", "優先動作",
			"こだわり度", "慎重性", "柔軟性", "協調性", "場外復帰カウント", "タッチワーク", "凶器", "セコンド時積極性"
		},
		{
			"Stand Back (Stall)", "Initiate Grapple", "Circle Opponent", "Irish Whip", "Opp.Against Corner", "Opp.Down Near Corner", "Opp.Down Near Center", "Opp.Down - Face Up", "Opp.Down - Face Down", "Opp.Dazed Near Corner",
			"Opp.Dazed Near Center", "Opp.Dazed", "Guard Position", "Mount Position", "Back Mount  Position", "Ukemi", "Opp.at Back", "Opp.Outside of Ring", "Performance", "Priority Attack",
			"Showmanship", "Discretion", "Flexibility", "Cooperation", "Outside Return Count", "Touchwork", "Weapons", "Second Interference"
		}
	};

	/// <summary>
	/// Stays true from Awake until Update's final step clears it once the fade-out has finished.
	/// </summary>
	public bool flg_Active;

	public bool flg_Return;

	private const int BUTTON_FILTER_MAX = 28;

	private const int MAX_LIST_BUTTON = 10;

	private const int CHECK_MAX = 3;

	private GameObject Obj_Base_Plane;

	private GameObject Obj_Scroll;

	private GameObject Obj_ScrollBar;

	private GameObject Obj_ButtonReturn;

	private GameObject Obj_ButtonReturnLabel;

	private GameObject Obj_Table;

	private GameObject[] Obj_Button;

	private GameObject prefab_button_filter;

	private GameObject prefab_table;

	/// <summary>
	/// 0..27 selects a list button and 28 selects the return button.
	/// </summary>
	private int Active_Cursor;

	/// <summary>
	/// Last cursor that ChangeState built a table for. ChangeState compares against it so the table
	/// is rebuilt only when the selection really changes.
	/// </summary>
	private int Before_Cursor;

	/// <summary>
	/// Index under the mouse: 0..27 for a list button, 28 for the return button, -1 when nothing is
	/// hovered.
	/// </summary>
	private int mouse_pos;

	/// <summary>
	/// Index of the bottom visible list button, kept in 9..27. Ten buttons are shown, so the window
	/// is scroll_limit_num-9 .. scroll_limit_num.
	/// </summary>
	private int scroll_limit_num;

	private float Plane_alpha;

	/// <summary>
	/// Scroll-bar travel per scroll step: (470 - knob height) spread over the 18 steps from 9 to
	/// 27.
	/// </summary>
	private float barShift_num;

	private bool flg_dialog;

	private bool flg_drag_on;

	private Vector3 base_scrollpos;

	private Vector3 base_barpos;

	private ButtonFilter edit_button_filter;

	private Dialog_PerformanceTable edit_dialog_PerformanceTable;

	private Dialog_PreferentialOperationTable edit_dialog_PreferentialOperationTable;

	private Dialog_TableType1 edit_dialog_TableType1;

	private Dialog_TableType2 edit_dialog_TableType2;

	private Dialog_TableType3 edit_dialog_TableType3;

	private Guide GuideScript;

	private string infoh_tmp;

	private int[] select_type_num;

	/// <summary>
	/// 1..3 for the generic table types, 0 for the Performance and Priority tables, which are
	/// recognised by cursor 18 and 19 instead.
	/// </summary>
	private int table_type;

	private int before_scroll_limit_num;

	private int Seq;

	private float delay;

	private void GuideConfirm()
	{
		GuideScript.ChangeID(51);
	}

	/// <summary>
	/// Hides the panel until Start has built it, and saves the guide text so the last Update step
	/// can restore it on close.
	/// </summary>
	private void Awake()
	{
		Obj_Base_Plane = base.transform.Find("BasePlane").gameObject;
		Obj_Base_Plane.SetActive(false);
		Obj_Scroll = base.transform.Find("BasePlane/LogicList/ScrollView/BasePlane").gameObject;
		base_scrollpos = Obj_Scroll.transform.localPosition;
		Obj_Button = new GameObject[28];
		flg_Active = true;
		GameObject guideObject = GameObject.Find("Guide");
		GuideScript = guideObject.GetComponent<Guide>();
		GuideScript.ChangeID(51);
		infoh_tmp = GuideScript.GetText();
		GuideScript.m_cpulogic = true;
	}

	/// <summary>
	/// The component is disabled while the button prefab loads, so Update cannot run against
	/// buttons that do not exist yet.
	/// </summary>
	private IEnumerator Start()
	{
		base.enabled = false;
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Button_Filter", delegate(object asset)
		{
			prefab_button_filter = asset as GameObject;
		}));
		// Buttons stack downward from y=217 in 45-unit steps, so button 27 sits at 217-27*45 =
		// -998 inside the scroll content.
		Vector3 pos = new Vector3(-219f, 217f, 1f);
		for (int i = 0; i < 28; i++)
		{
			Obj_Button[i] = Object.Instantiate(prefab_button_filter);
			edit_button_filter = Obj_Button[i].GetComponent<ButtonFilter>();
			edit_button_filter.Set_Label(logic_list[(int)SaveData.inst.optionSettings.language, i]);
			edit_button_filter.Set_Collider_Pos(160f);
			Obj_Button[i].transform.parent = Obj_Scroll.transform;
			Obj_Button[i].transform.localPosition = pos;
			Obj_Button[i].transform.localScale = Vector3.one;
			pos.y -= 45f;
		}
		Obj_ScrollBar = base.transform.Find("BasePlane/LogicList/ScrollBar/ScrollBarNob").gameObject;
		UISprite sprite = Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget spriteWidget = sprite.GetComponent<UIWidget>();
		int scale = 2;
		// The knob is half the 470-unit track, 235 tall. Its centre is placed at 235-117.5 =
		// 117.5, so its top lines up with the top of the track.
		spriteWidget.height = 470 / scale;
		pos = Obj_ScrollBar.transform.localPosition;
		pos.y = 235f - (float)spriteWidget.height / 2f;
		base_barpos = pos;
		Obj_ScrollBar.transform.localPosition = pos;
		Ngui_Lib.AddBoxCollider(Obj_ScrollBar);
		// (470-235)/18 ≈ 13.06 units of knob movement per step of scroll_limit_num.
		barShift_num = (float)(470 - spriteWidget.height) / 18f;
		Obj_ButtonReturn = base.transform.Find("BasePlane/Button_Return/BasePlane").gameObject;
		Obj_ButtonReturnLabel = base.transform.Find("BasePlane/Button_Return/BasePlane/Label").gameObject;
		Ngui_Lib.AddBoxCollider(Obj_ButtonReturn);
		string[] returnText = new string[2] { "戻る", "Return" };
		Ngui_Lib.setText(Obj_ButtonReturnLabel, returnText[(int)SaveData.inst.optionSettings.language]);
		CreateTable();
		ngui = Menu_ResourceManager.Get_Ngui();
		Active_Cursor = 0;
		Before_Cursor = -1;
		scroll_limit_num = 9;
		before_scroll_limit_num = scroll_limit_num;
		flg_dialog = false;
		ChangeState();
		Obj_Base_Plane.SetActive(true);
		base.enabled = true;
		Update_AlphaAnim(false);
	}

	/// <summary>
	/// Polls the async load once per frame and hands the loaded asset, which may be null, to the
	/// callback.
	/// </summary>
	private IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
	{
		ResourceRequest resReq = Resources.LoadAsync(path);
		while (!resReq.isDone)
		{
			yield return 0;
		}
		if (callback != null)
		{
			callback(resReq.asset);
		}
	}

	/// <summary>
	/// Applies cursor and scroll state to the view, and rebuilds the sub-table when the highlighted
	/// list entry changes.
	/// </summary>
	private void ChangeState()
	{
		// The return button owns no table, so the current one is destroyed. Before_Cursor is set
		// to 28 so a later move back into the list counts as a change.
		if (Active_Cursor == 28)
		{
			ngui.changeTexture(Obj_ButtonReturn, "None_button_on");
			Before_Cursor = 28;
			Object.Destroy(Obj_Table);
		}
		else
		{
			ngui.changeTexture(Obj_ButtonReturn, "tournament_Nameplate");
		}
		int firstVisible = 0;
		int lastVisible = 10;
		// Example: scroll_limit_num 15 shows buttons 6..15. Values below 10 always show 0..9.
		if (scroll_limit_num >= 10)
		{
			firstVisible = scroll_limit_num - 9;
			lastVisible = scroll_limit_num + 1;
		}
		for (int i = 0; i < 28; i++)
		{
			if (firstVisible <= i && lastVisible > i)
			{
				Obj_Button[i].SetActive(true);
			}
			else
			{
				Obj_Button[i].SetActive(false);
			}
		}
		for (int j = 0; j < 28; j++)
		{
			edit_button_filter = Obj_Button[j].GetComponent<ButtonFilter>();
			if (j == Active_Cursor)
			{
				if (Before_Cursor != Active_Cursor)
				{
					edit_button_filter.Set_Active(true);
					Before_Cursor = Active_Cursor;
					CreateTable();
				}
			}
			else
			{
				edit_button_filter.Set_Active(false);
			}
		}
	}

	/// <summary>
	/// Picks and instantiates the table prefab for Active_Cursor. Cursor 18 and 19 each have their
	/// own prefab; otherwise the three index lists are tried in turn and the first match gives
	/// TableType1, 2 or 3. Example: cursor 5 misses the first list, matches the second on pass i=1,
	/// and gives "Dialog_TableType2" with table_type 2, then Set_Init(6) below.
	/// </summary>
	private void CreateTable()
	{
		table_type = 0;
		Object.Destroy(Obj_Table);
		string tableName = string.Empty;
		int selected = Active_Cursor;
		select_type_num = new int[10] { 16, 17, 20, 21, 22, 23, 24, 25, 26, 27 };
		for (int i = 0; i < 3; i++)
		{
			if (selected == 18)
			{
				tableName = "Dialog_PerformanceTable";
				break;
			}
			if (selected == 19)
			{
				tableName = "Dialog_PreferentialOperationTable";
				break;
			}
			for (int j = 0; j < select_type_num.Length; j++)
			{
				if (select_type_num[j] == selected)
				{
					tableName = "Dialog_TableType" + (i + 1);
					table_type = i + 1;
					break;
				}
			}
			if (tableName != string.Empty)
			{
				break;
			}
			// Swaps in the next candidate list, which the next pass of the loop checks.
			if (i == 0)
			{
				select_type_num = new int[11]
				{
					0, 2, 3, 4, 5, 6, 9, 10, 12, 13,
					14
				};
			}
			else
			{
				select_type_num = new int[5] { 1, 7, 8, 11, 15 };
			}
		}
		prefab_table = (GameObject)Resources.Load("Interface/Prefab/" + tableName, typeof(GameObject));
		Obj_Table = Object.Instantiate(prefab_table);
		Obj_Table.transform.parent = Obj_Base_Plane.transform;
		Obj_Table.transform.localScale = Vector3.one;
		int tableCursor = Active_Cursor;
		for (int k = 0; k < select_type_num.Length; k++)
		{
			switch (tableCursor)
			{
			case 2:
			case 3:
			case 9:
				edit_dialog_TableType2 = Obj_Table.GetComponent<Dialog_TableType2>();
				edit_dialog_TableType2.Set_Label(selected);
				edit_dialog_TableType2.Set_Init(7);
				break;
			case 4:
			case 10:
				edit_dialog_TableType2 = Obj_Table.GetComponent<Dialog_TableType2>();
				edit_dialog_TableType2.Set_Label(selected);
				edit_dialog_TableType2.Set_Init(4);
				break;
			case 5:
				edit_dialog_TableType2 = Obj_Table.GetComponent<Dialog_TableType2>();
				edit_dialog_TableType2.Set_Label(selected);
				edit_dialog_TableType2.Set_Init(6);
				break;
			case 6:
			case 12:
			case 13:
			case 14:
				edit_dialog_TableType2 = Obj_Table.GetComponent<Dialog_TableType2>();
				edit_dialog_TableType2.Set_Label(selected);
				edit_dialog_TableType2.Set_Init(3);
				break;
			case 7:
			case 8:
				edit_dialog_TableType3 = Obj_Table.GetComponent<Dialog_TableType3>();
				edit_dialog_TableType3.Set_Label(selected);
				edit_dialog_TableType3.Set_Init(8);
				break;
			case 11:
				edit_dialog_TableType3 = Obj_Table.GetComponent<Dialog_TableType3>();
				edit_dialog_TableType3.Set_Label(selected);
				edit_dialog_TableType3.Set_Init(5);
				break;
			case 15:
				edit_dialog_TableType3 = Obj_Table.GetComponent<Dialog_TableType3>();
				edit_dialog_TableType3.Set_Label(selected);
				edit_dialog_TableType3.Set_Init(1);
				break;
			}
		}
		// Cursors 16 and 20..27 belong to TableType1. Cursor 16 initialises it with 2 and the
		// others with 1.
		if (tableCursor > 19 || tableCursor == 16)
		{
			edit_dialog_TableType1 = Obj_Table.GetComponent<Dialog_TableType1>();
			edit_dialog_TableType1.Set_Label(selected);
			if (tableCursor == 16)
			{
				edit_dialog_TableType1.Set_Init(2);
			}
			else
			{
				edit_dialog_TableType1.Set_Init(1);
			}
		}
	}

	/// <summary>
	/// false fades in, adding 10 per second so it reaches full in about 0.1 s. true fades out by
	/// multiplying by 0.8 each frame and snapping to 0 below 0.02. Returns true only on the frame
	/// the fade finishes.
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
	/// Returns true when the menu should close. Input is ignored until delay passes 0.1 s, and
	/// up/down reset delay, which throttles held-direction repeats. Drag, state refresh and scroll
	/// positioning run first so this frame's cursor is already on screen before buttons are read.
	/// </summary>
	private bool UserInput()
	{
		bool result = false;
		if (delay <= 0.1f)
		{
			return result;
		}
		Mouse_Drag_Input();
		ChangeState();
		Scroll_Shift();
		ScrollBar_Shift();
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) || GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			// On the return button, Confirm closes the menu while Right does nothing. Elsewhere
			// both open the current sub-table.
			if (Active_Cursor == 28 && GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
			{
				return true;
			}
			if (Active_Cursor == 28 && GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
			{
				return false;
			}
			GuideConfirm();
			switch (table_type)
			{
			case 1:
				edit_dialog_TableType1 = Obj_Table.GetComponent<Dialog_TableType1>();
				edit_dialog_TableType1.flg_Active = true;
				break;
			case 2:
				edit_dialog_TableType2 = Obj_Table.GetComponent<Dialog_TableType2>();
				edit_dialog_TableType2.flg_Active = true;
				break;
			case 3:
				edit_dialog_TableType3 = Obj_Table.GetComponent<Dialog_TableType3>();
				edit_dialog_TableType3.flg_Active = true;
				break;
			}
			if (Active_Cursor == 18)
			{
				edit_dialog_PerformanceTable = Obj_Table.GetComponent<Dialog_PerformanceTable>();
				edit_dialog_PerformanceTable.flg_Active = true;
			}
			if (Active_Cursor == 19)
			{
				edit_dialog_PreferentialOperationTable = Obj_Table.GetComponent<Dialog_PreferentialOperationTable>();
				edit_dialog_PreferentialOperationTable.flg_Active = true;
			}
			// From here Update hands control to the opened sub-table until it deactivates itself.
			flg_dialog = true;
			return result;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
			// The first Cancel jumps to the return button and scrolls to the bottom, and a second
			// Cancel closes the menu.
			if (Active_Cursor != 28)
			{
				Active_Cursor = 28;
				scroll_limit_num = 27;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				ChangeState();
				return result;
			}
			return true;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			delay = 0f;
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Active_Cursor--;
			// Moving above the top of the window scrolls up one step. Example: limit 15 shows
			// 6..15, and the cursor going 6→5 hits 15-10, so the limit becomes 14.
			if (Active_Cursor == scroll_limit_num - 10)
			{
				scroll_limit_num--;
				if (mouse_pos != 28)
				{
					mouse_pos = UpdateCursorPos(mouse_pos);
				}
				before_scroll_limit_num = scroll_limit_num;
			}
			// Arriving at 27 from the return button scrolls the list fully to the bottom.
			if (Active_Cursor == 27)
			{
				scroll_limit_num = Active_Cursor;
				before_scroll_limit_num = scroll_limit_num;
			}
			if (Active_Cursor < 0)
			{
				Active_Cursor = 28;
				scroll_limit_num = Active_Cursor - 1;
				if (mouse_pos != 28)
				{
					mouse_pos = UpdateCursorPos(mouse_pos);
				}
				before_scroll_limit_num = scroll_limit_num;
			}
			return result;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			delay = 0f;
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Active_Cursor++;
			if (Active_Cursor > 28)
			{
				Active_Cursor = 0;
				scroll_limit_num = 9;
				if (mouse_pos != 28)
				{
					mouse_pos = UpdateCursorPos(mouse_pos);
				}
				before_scroll_limit_num = scroll_limit_num;
				return result;
			}
			// Scrolling follows the cursor only past the bottom of the window. Example: limit 15
			// with the cursor moving 8→9 gives 9, which is below 15, so 15 is restored and nothing
			// scrolls.
			scroll_limit_num = Active_Cursor;
			if (Active_Cursor > 27)
			{
				scroll_limit_num = 27;
			}
			if (before_scroll_limit_num > scroll_limit_num)
			{
				scroll_limit_num = before_scroll_limit_num;
				return result;
			}
			if (mouse_pos != 28)
			{
				mouse_pos = UpdateCursorPos(mouse_pos);
			}
			before_scroll_limit_num = scroll_limit_num;
			return result;
		}
		if (Mouse_Input())
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Shifts a cursor index by however far the scroll moved, so it stays on the same screen row.
	/// Example: before 15, now 14, cursor 10 gives 15-10=5, then 14-5=9. It must run before
	/// before_scroll_limit_num is updated.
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
		scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);
		if (scroll_limit_num != before_scroll_limit_num)
		{
			// Wheeling past either end wraps the list to the other end.
			if (scroll_limit_num < 9)
			{
				scroll_limit_num = 27;
			}
			if (scroll_limit_num > 27)
			{
				scroll_limit_num = 9;
			}
			before_scroll_limit_num = scroll_limit_num;
		}
	}

	/// <summary>
	/// Returns true only when the return button is clicked. Hovering a list button moves the cursor
	/// to it, and clicking one opens its table.
	/// </summary>
	private bool Mouse_Input()
	{
		int hitState = 0;
		if (flg_drag_on)
		{
			return false;
		}
		hitState = Hit_Return();
		if (hitState == 2)
		{
			return true;
		}
		for (int i = 0; i < 28; i++)
		{
			ButtonFilter buttonFilter = Obj_Button[i].GetComponent<ButtonFilter>();
			if (buttonFilter.IsHitMouseCursor())
			{
				if (Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
					if (i != Active_Cursor)
					{
						mouse_pos = i;
						Active_Cursor = mouse_pos;
						ChangeState();
					}
					GuideConfirm();
					switch (table_type)
					{
					case 1:
						edit_dialog_TableType1 = Obj_Table.GetComponent<Dialog_TableType1>();
						edit_dialog_TableType1.flg_Active = true;
						break;
					case 2:
						edit_dialog_TableType2 = Obj_Table.GetComponent<Dialog_TableType2>();
						edit_dialog_TableType2.flg_Active = true;
						break;
					case 3:
						edit_dialog_TableType3 = Obj_Table.GetComponent<Dialog_TableType3>();
						edit_dialog_TableType3.flg_Active = true;
						break;
					}
					if (Active_Cursor == 18)
					{
						edit_dialog_PerformanceTable = Obj_Table.GetComponent<Dialog_PerformanceTable>();
						edit_dialog_PerformanceTable.flg_Active = true;
					}
					if (Active_Cursor == 19)
					{
						edit_dialog_PreferentialOperationTable = Obj_Table.GetComponent<Dialog_PreferentialOperationTable>();
						edit_dialog_PreferentialOperationTable.flg_Active = true;
					}
					flg_dialog = true;
					Menu_MouseInput.RegistCancelButton(Obj_Button, true);
					Menu_MouseInput.AddReturnButton(Obj_ButtonReturn);
					return false;
				}
				ScrollWheel();
				if (i != mouse_pos)
				{
					if (Active_Cursor == i)
					{
						mouse_pos = Active_Cursor;
						continue;
					}
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
					mouse_pos = i;
					Active_Cursor = mouse_pos;
					ChangeState();
				}
			}
			else if (++hitState >= 28 + 1)
			{
				mouse_pos = -1;
			}
		}
		// Pressing on the knob starts a drag, which Mouse_Drag_Input handles from the next
		// UserInput call on, and this method ignores other mouse input until it ends.
		if (Obj_ScrollBar == Menu_MouseInput.GetHiTObject())
		{
			if (Input.GetMouseButton(0))
			{
				flg_drag_on = true;
			}
			return false;
		}
		return false;
	}

	private void Mouse_Drag_Input()
	{
		if (!flg_drag_on)
		{
			return;
		}
		if (Input.GetMouseButton(0))
		{
			Menu_MouseInput.DragScrollBar(Obj_ScrollBar);
			// Converts the knob's distance below its top position into scroll steps. Example: 40
			// units down gives 40/13.06 ≈ 3, so the limit becomes 12, clamped to 9..27.
			float barOffset = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;
			barOffset /= barShift_num;
			scroll_limit_num = (int)barOffset + 9;
			if (scroll_limit_num < 9)
			{
				scroll_limit_num = 9;
			}
			if (scroll_limit_num > 27)
			{
				scroll_limit_num = 27;
			}
			if (Active_Cursor != 28)
			{
				Active_Cursor = UpdateCursorPos(Active_Cursor);
			}
			before_scroll_limit_num = scroll_limit_num;
		}
		else
		{
			flg_drag_on = false;
		}
	}

	/// <summary>
	/// Returns 1 when the return button is not hovered and 2 when it is clicked. Otherwise it
	/// returns 0 and moves the cursor onto it on the first hovered frame. A click counts only once
	/// mouse_pos is already 28, so the first frame of hovering just moves the cursor.
	/// </summary>
	private int Hit_Return()
	{
		if (!Menu_MouseInput.Check_HitObject())
		{
			return 1;
		}
		if (Obj_ButtonReturn != Menu_MouseInput.GetHiTObject())
		{
			return 1;
		}
		if (Input.GetMouseButtonDown(0) && mouse_pos == 28)
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			Active_Cursor = mouse_pos;
			ChangeState();
			return 2;
		}
		if (mouse_pos == 28)
		{
			return 0;
		}
		if (Active_Cursor == 28)
		{
			mouse_pos = Active_Cursor;
			return 0;
		}
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
		mouse_pos = 28;
		Active_Cursor = mouse_pos;
		ChangeState();
		return 0;
	}

	/// <summary>
	/// This and the four methods below report true once their sub-table has cleared its flg_Active,
	/// restoring the guide as they do. A table type that has never been bound returns false.
	/// </summary>
	private bool DeletePerformanceTable()
	{
		if (edit_dialog_PerformanceTable == null)
		{
			return false;
		}
		if (!edit_dialog_PerformanceTable.flg_Active)
		{
			GuideScript.ChangeID(51);
			return true;
		}
		return false;
	}

	private bool DeletePreferentialOperationTable()
	{
		if (edit_dialog_PreferentialOperationTable == null)
		{
			return false;
		}
		if (!edit_dialog_PreferentialOperationTable.flg_Active)
		{
			GuideScript.ChangeID(51);
			return true;
		}
		return false;
	}

	private bool DeleteTableType1()
	{
		if (edit_dialog_TableType1 == null)
		{
			return false;
		}
		if (!edit_dialog_TableType1.flg_Active)
		{
			GuideScript.ChangeID(51);
			return true;
		}
		return false;
	}

	private bool DeleteTableType2()
	{
		if (edit_dialog_TableType2 == null)
		{
			return false;
		}
		if (!edit_dialog_TableType2.flg_Active)
		{
			GuideScript.ChangeID(51);
			return true;
		}
		return false;
	}

	private bool DeleteTableType3()
	{
		if (edit_dialog_TableType3 == null)
		{
			return false;
		}
		if (!edit_dialog_TableType3.flg_Active)
		{
			GuideScript.ChangeID(51);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Moves the knob down barShift_num per step past 9, so limit 27 puts it 18 steps, or 235
	/// units, below its top.
	/// </summary>
	private void ScrollBar_Shift()
	{
		int shiftCount = 0;
		Vector3 localPosition = base_barpos;
		shiftCount = scroll_limit_num - 9;
		if (shiftCount <= 0)
		{
			shiftCount = 0;
		}
		localPosition.y -= barShift_num * (float)shiftCount;
		Obj_ScrollBar.transform.localPosition = localPosition;
	}

	private void Scroll_Shift()
	{
		int shiftCount = 0;
		Vector3 localPosition = base_scrollpos;
		shiftCount = scroll_limit_num - 9;
		if (shiftCount <= 0)
		{
			shiftCount = 0;
		}
		// Moves the content up one 45-unit button height per scroll step past 9, capped at 1350.
		localPosition.y += 45f * (float)shiftCount;
		if (localPosition.y > 1350f)
		{
			localPosition.y = 1350f;
		}
		Obj_Scroll.transform.localPosition = localPosition;
	}

	private void Update()
	{
		if (flg_dialog)
		{
			// The || stops at the first table that reports closed. The table is then destroyed and
			// recreated, so the same entry can be opened again.
			if (DeletePerformanceTable() || DeletePreferentialOperationTable() || DeleteTableType1() || DeleteTableType2() || DeleteTableType3())
			{
				Object.Destroy(Obj_Table);
				CreateTable();
				flg_dialog = false;
			}
			return;
		}
		// Steps in order: fade in, take input, wait 0.25 s, fade out, restore guide text and clear
		// flg_Active. After the last step Seq is 5 and nothing more runs.
		switch (Seq)
		{
		case 0:
			if (Update_AlphaAnim(false))
			{
				Seq++;
			}
			break;
		case 1:
			delay += Time.deltaTime;
			if (UserInput())
			{
				delay = 0f;
				Seq++;
			}
			else
			{
				// The guide info ID is offset by the cursor, so each of the 29 entries, the return
				// button included, gets its own help text.
				GuideScript.SetInfoh((GlobalParam.IFH_VAL)(538 + Active_Cursor));
			}
			break;
		case 2:
			delay += Time.deltaTime;
			if (delay > 0.25f)
			{
				Seq++;
			}
			break;
		case 3:
			if (Update_AlphaAnim(true))
			{
				Seq++;
			}
			break;
		case 4:
			GuideScript.SetText(infoh_tmp);
			flg_Active = false;
			Seq++;
			break;
		}
	}
}
