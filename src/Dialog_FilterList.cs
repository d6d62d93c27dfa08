/*
 * Runs a scrollable two-column list of move-category filter toggles with a "Select All" button,
 * driven by gamepad and mouse, and keeps one flag per category for the move list to read. Start
 * builds the buttons once, then Update handles input, redraws the visible window and moves the
 * scroll view and knob while the menu's focus is on this list. Focus is handed between this list,
 * the equipment list and the move list through static state on Menu_ChangeMoveName and each
 * dialog's GetCursor. Confirming or clicking a toggle calls dialog_MoveList.Init_MoveList so that
 * list is rebuilt from the new flags. Scrolling is kept in scroll_limit_num, the bottom visible
 * row (14 to 20), and now_scroll_limit_num, the value from the previous scroll step.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Dialog_FilterList : MonoBehaviour
{
	/// <summary>
	/// One flag per category; flag i-1 belongs to button i, so Select All (button 0) has no flag.
	/// All start false.
	/// </summary>
	public bool[] flg_SelectFilterList;
	/// <summary>
	/// Button 0 is Select All, buttons 1 to 20 form the left column and 21 to 40 the right column.
	/// </summary>
	public const int BUTTON_MAX = 41;
	/// <summary>
	/// 15 is the window width; the visible rows are the 14 that lie strictly between active_min and
	/// active_min + 15.
	/// </summary>
	const int MAX_LIST_BUTTON = 15;

	Ngui_Lib ngui;
	/// <summary>
	/// Indexed by cursor value: slot 0 is the scene's "All" object, slots 1 to 40 are instantiated
	/// from the prefab.
	/// </summary>
	GameObject[]	Obj_Button;
	GameObject[]	Obj_Label;
	GameObject	Obj_ScrollView;
	GameObject	Obj_ScrollBar;
	GameObject prefab_Button_MoveName;

	ButtonMoveName buttonMoveName;
	Dialog_EquipmentList dialog_EquipmentList;
	Dialog_MoveList dialog_MoveList;

	/// <summary>
	/// -1 means no highlight, used while focus is elsewhere.
	/// </summary>
	int		Active_Cursor;
	int		Before_Cursor;
	int		Return_Cursor;

	/// <summary>
	/// Index of the button under the mouse, or -1 when the pointer hits nothing; when it is -1,
	/// Mouse_Input skips wheel and click handling.
	/// </summary>
	int mouse_pos;

	/// <summary>
	/// Bottom visible row, kept between 14 (top of list) and 20 (scrolled six rows down); the
	/// scroll offset is this minus 14.
	/// </summary>
	int scroll_limit_num;
	/// <summary>
	/// Previous scroll value, compared with scroll_limit_num to find how far a scroll moved, so
	/// UpdateCursorPos must run before it is overwritten.
	/// </summary>
	int now_scroll_limit_num;
	/// <summary>
	/// Set to 1 while unfocused and drained by deltaTime*40, so input is ignored for about 25 ms
	/// after focus arrives.
	/// </summary>
	float delay;
	/// <summary>
	/// Knob travel per scrolled row.
	/// </summary>
	float barShift_num;

	bool flg_all_select;

	Vector3 base_pos;
	Vector3 base_barpos;

	/// <summary>
	/// Column of the cursor; Up, Down and Right branch on it and it decides where Left and Right
	/// hand focus.
	/// </summary>
	Column filter_column;

	/// <summary>
	/// Set true once Start has finished building the list.
	/// </summary>
	public bool startEndFlag;

	void Awake()
	{
		Obj_Button = new GameObject[BUTTON_MAX];
		Obj_Label  = new GameObject[BUTTON_MAX];
		flg_SelectFilterList = new bool[BUTTON_MAX - 1];
	}

	/// <summary>
	/// Disables Update and hides the children until the prefab has loaded and every button exists,
	/// because ChangeState and the input code index all 41 buttons.
	/// </summary>
	IEnumerator Start()
	{
		this.enabled = false;
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}

		GameObject obj = GameObject.Find("UI_Root/MoveChangeName/Equipment");
		dialog_EquipmentList = obj.GetComponent<Dialog_EquipmentList>();

		obj = GameObject.Find("UI_Root/MoveChangeName/MoveList");
		dialog_MoveList = obj.GetComponent<Dialog_MoveList>();

		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Button_MoveName", asset =>
		{
			prefab_Button_MoveName = asset as GameObject;
		}));

		// ボタンセット
		Obj_ScrollView = transform.Find("ScrollView/BasePlane").gameObject;
		// Row-0 position of the scroll view; Scroll_Shift offsets from it.
		base_pos = Obj_ScrollView.transform.localPosition;

		Vector3 pos = new Vector3(-105f, 190.35f, 0f);

		// Row 0 is Japanese, row 1 English, chosen by the language setting; column i-1 labels
		// button i.
		string[,] FilteringTypeList = new string[,]
		{
			{
				"パンチ",
				"チョップ",
				"エルボー",
				"ラリアット",
				"張り手",
				"キック",
				"ヘッドバット",
				"タックル",
				"ブレーンバスター",
				"後頭部叩きつけ",
				"フェイスバスター",
				"カッター",
				"チョークスラム",
				"ネックブリーカー",
				"スパインバスター",
				"胴体叩きつけ",
				"ＤＤＴ",
				"スープレックス",
				"パイルドライバー",
				"パワーボム",
				"首関節技",
				"腕関節技",
				"足関節技",
				"複合関節技",
				"首絞め技",
				"クロー",
				"バックブリーカー",
				"ストレッチ",
				"丸め込み技",
				"セントーン",
				"ボディプレス",
				"ボディアタック",
				"ホイップ",
				"反則技",
				"ラフ攻撃",
				"フォール",
				"エンターテイメント",
				"ポジションチェンジ",
				"その他",
				"パフォーマンス"
			},
			{
				"Punch",
				"Chop",
				"Elbow",
				"Lariat",
				"Palm",
				"Kick",
				"Headbutt",
				"Tackle",
				"Brainbuster",
				"Rear Blow to Head",
				"Facebuster",
				"Cutter",
				"Chokeslam",
				"Neckbreaker",
				"Spinebuster",
				"Pounding Body",
				"DDT",
				"Suplex",
				"Piledriver",
				"Powerbomb",
				"Neck Lock",
				"Armlock",
				"Leglock",
				"Multiple Joint Lock",
				"Chokehold",
				"Claw",
				"Backbreaker",
				"Stretch",
				"Pin",
				"Senton",
				"Body Press",
				"Body Blow",
				"Clothesline",
				"Illegal",
				"Rough",
				"Fall",
				"Entertainment",
				"Position Change",
				"Other",
				"Performance"
			}
		};

		// Places buttons 1 to 20 downward from y 190.35 at x -105 in 40-unit steps (last at
		// -569.65), then 21 to 40 at x 55 from the same top.
		for (int i = 0; i < BUTTON_MAX; i++)
		{
			if(i == 0)
			{
				Obj_Button[i]  = transform.Find("All").gameObject;
				Obj_Label[i]  = transform.Find("All/Label").gameObject;
				string[] text = new string[] { "全選択", "Select All"};
				Ngui_Lib.setText(Obj_Label[i], text[(int)SaveData.inst.optionSettings.language]);
				Ngui_Lib.AddBoxCollider(Obj_Button[i], 0f);
			}
			else
			{
				Obj_Button[i] = Instantiate(prefab_Button_MoveName);
				Obj_Button[i].transform.parent = Obj_ScrollView.transform;
				Obj_Button[i].transform.localScale    = Vector3.one;
                Obj_Button[i].transform.localPosition = pos;
				buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
				buttonMoveName.SetScale(160);
				pos.y -= 40f;
                buttonMoveName.SetLabel(FilteringTypeList[(int)SaveData.inst.optionSettings.language, i - 1]);
				// After the 20th button the position resets so button 21 starts the right column
				// level with button 1.
				if (i == 20)
				{
					pos = new Vector3(55f, 190.35f, 0f);
				}
			}
		}

		Obj_ScrollBar = transform.Find("ScrollBar/ScrollBarNob").gameObject;

		UISprite sprite = Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget sp_widget = sprite.GetComponent<UIWidget>();
		// 560/1.3666667 gives a knob height of 409 after truncation.
		float scale = 1.3666667f;
		float size = 560f / scale;
		sp_widget.height =(int) size;;

		pos = Obj_ScrollBar.transform.localPosition;
		// Puts the knob's top edge at 280: 280 - 409/2 = 75.5.
		pos.y = 280f - sp_widget.height / 2f;
		Obj_ScrollBar.transform.localPosition = pos;
		base_barpos = pos;

		Ngui_Lib.AddBoxCollider(Obj_ScrollBar, 0f);

		// (560-409)/6 ≈ 25.17 per row, so at the maximum offset of 6 the knob moves down 151 to
		// 75.5 - 151 = -75.5, and its bottom edge reaches -280.
		barShift_num = (560 - sp_widget.height) / 6f;

		// Must be set before ChangeState, which uses ngui through Check_All_SelectEquipment.
		ngui = Menu_ResourceManager.Get_Ngui();

		//	カーソル
		Active_Cursor = 0;
		flg_all_select = true;
		ChangeState();

		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(true);
		}

		this.enabled = true;

		startEndFlag = true;
	}

	/// <summary>
	/// Polls the request once per frame, then passes its asset to the callback.
	/// </summary>
	IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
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
	/// Takes the cursor from another dialog. Left caps it at 20; Right adds 20 when it is below 20
	/// and caps it at 40. The scroll is then set so the cursor's row is the bottom visible one, but
	/// never above 14. Example: cursor 18 Left gives scroll 18, showing rows 5 to 18; cursor 5
	/// Right becomes 25, and its row 5 keeps the scroll at 14.
	/// </summary>
	public void GetCursor(int cursor, Column column)
	{
		Active_Cursor = cursor;

		// Top enters at Select All with the list scrolled to the top and the cursor left
		// unadjusted.
		if(column == Column.Top)
		{
			scroll_limit_num = MAX_LIST_BUTTON - 1;
			now_scroll_limit_num = scroll_limit_num;
			return;
		}
		filter_column = column;

		int limit = Active_Cursor;
		if (filter_column == Column.Left)
		{
			if (Active_Cursor > 20)
			{
				Active_Cursor = 20;
			}
			limit = Active_Cursor;
		}
		else
		{
			if(Active_Cursor < 20)
			{
				Active_Cursor += 20;
			}
			if (Active_Cursor > BUTTON_MAX)
			{
				Active_Cursor = BUTTON_MAX - 1;
			}
			limit = Active_Cursor;
			if(limit > 20)
			{
				limit -= 20;
			}
		}
		scroll_limit_num = limit;
		if(scroll_limit_num < MAX_LIST_BUTTON - 1)
		{
			scroll_limit_num = MAX_LIST_BUTTON - 1;
		}
		now_scroll_limit_num = scroll_limit_num;
	}

	/// <summary>
	/// Restores the cursor saved when Cancel left this list.
	/// </summary>
	public void Return_SetCursor()
	{
		Active_Cursor = Return_Cursor;
	}

	/// <summary>
	/// Refreshes Select All, then shows only the rows inside the window in both columns and
	/// highlights the button at Active_Cursor. Example: scroll 17 gives active_min 3 and active_max
	/// 18, so buttons 4 to 17 and 24 to 37 are shown.
	/// </summary>
	void ChangeState()
	{
		Check_All_SelectEquipment();

		int active_min = scroll_limit_num - (MAX_LIST_BUTTON - 1);

		if(active_min < 0)
        {
			active_min = 0;
			scroll_limit_num = MAX_LIST_BUTTON - 1;
        }

		int active_max = active_min + MAX_LIST_BUTTON;

		for (int i = 1; i < BUTTON_MAX; i++)
		{
			Obj_Button[i].SetActive(false);

			if (active_min < i && i < active_max)
			{
				Obj_Button[i].SetActive(true);
			}

			if (active_min + 20 < i && i < active_max + 20)
			{
				Obj_Button[i].SetActive(true);
			}

			buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();

			if (Active_Cursor == i)
			{
				buttonMoveName.ChangeState(flg_SelectFilterList[i-1], true);
			}
			else
			{
				buttonMoveName.ChangeState(flg_SelectFilterList[i-1], false);
			}
		}
	}

	/// <summary>
	/// Shows Select All red with the "on" plate only when every flag is set. Otherwise it uses the
	/// plain plate and clears flg_all_select. The select plate takes priority while the cursor is
	/// on button 0. This method never sets flg_all_select to true.
	/// </summary>
	void Check_All_SelectEquipment()
	{
		UILabel label = Obj_Label[0].GetComponent<UILabel>();
		label.color = Color.white;

		if (Active_Cursor == 0)
		{
			ngui.changeTexture(Obj_Button[0], ("tournament_Nameplate_select"));
		}

		for (int i = 0; i < flg_SelectFilterList.Length; i++)
		{
			if (flg_SelectFilterList[i] == false)
			{
				if (Active_Cursor != 0)
				{
					ngui.changeTexture(Obj_Button[0], ("tournament_Nameplate"));
				}
				flg_all_select = false;
				return;
			}
		}

		label.color = Color.red;
		if (Active_Cursor != 0)
		{
			ngui.changeTexture(Obj_Button[0],("tournament_Nameplate_on"));
		}
	}

	/// <summary>
	/// Toggles flg_all_select and writes the new value to every flag, so the first press after any
	/// flag was cleared sets all of them.
	/// </summary>
	void Change_All_SelectEquipment()
	{
		flg_all_select = !flg_all_select;

		for (int i = 0; i < flg_SelectFilterList.Length; i++)
		{
			flg_SelectFilterList[i] = flg_all_select;
		}
	}

	/// <summary>
	/// skipInput == trueのとき入力スキップを一回行いfalseになる
	/// </summary>
	public static bool skipInput;

	/// <summary>
	/// Handles one action per frame in priority order: skip, Up, Down, Left, Right, Confirm,
	/// Cancel; mouse input is handled only when no key action fired.
	/// </summary>
	void UserInput()
	{
		if (skipInput)
		{
			skipInput = false;
		}

		//	上
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			Before_Cursor = Active_Cursor;
			Active_Cursor--;

			// From the top of the right column (21), Up goes to Select All instead of button 20.
			if(filter_column == Column.Right)
			{
				if (Active_Cursor == 20)
				{
					Active_Cursor = 0;
				}
			}

			int limit = Active_Cursor;
			if (limit >= 20)
			{
				limit -= 20;
			}

			// Scrolls up one row when the cursor moves above the top visible row. Example: scroll
			// 16 shows rows 3 to 16; moving to row 2 makes scroll 15. At scroll 14 the decrement
			// is undone.
			if (limit == scroll_limit_num - (MAX_LIST_BUTTON - 1))
			{
				scroll_limit_num --;

				if (scroll_limit_num < MAX_LIST_BUTTON - 1)
				{
					scroll_limit_num = now_scroll_limit_num;
					return;
				}
				if (mouse_pos != 0)
				{
					mouse_pos = UpdateCursorPos(mouse_pos);
				}

				now_scroll_limit_num = scroll_limit_num;
			}

			// Up from Select All wraps to the bottom of the current column and scrolls to the end.
			if (limit < 0)
			{
				if (filter_column == Column.Right)
				{
					Active_Cursor = BUTTON_MAX - 1;
				}
				else
				{
					Active_Cursor = 20;
				}
				scroll_limit_num = 20;
				if (mouse_pos != 0)
				{
					mouse_pos = UpdateCursorPos(mouse_pos);
				}

				now_scroll_limit_num = scroll_limit_num;
			}
		}
		//	下
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			Before_Cursor = Active_Cursor;

			// From Select All in the right column, Down lands on 21 rather than 1.
			if(filter_column == Column.Right)
			{
				if(Active_Cursor == 0)
				{
					Active_Cursor = 20;
				}
			}

			Active_Cursor++;

			// Down from either column's last button wraps to Select All at the top of the list.
			if (Before_Cursor == 20 || Before_Cursor == BUTTON_MAX - 1)
			{
				Active_Cursor = 0;
				Before_Cursor = Active_Cursor;
				scroll_limit_num = MAX_LIST_BUTTON - 1;
				if (mouse_pos != 0)
				{
					mouse_pos = UpdateCursorPos(mouse_pos);
				}
				now_scroll_limit_num = scroll_limit_num;
				return;
			}

			// The scroll follows the cursor only downward: if its row is past the bottom visible
			// row, that row becomes the bottom. Example: 14 to 15 sets scroll 15.
			int limit = Active_Cursor;
			if (limit > 20)
			{
				limit -= 20;
			}
			scroll_limit_num = limit;

			if (now_scroll_limit_num > scroll_limit_num)
			{
				scroll_limit_num = now_scroll_limit_num;
			}
			else
			{
				if (mouse_pos != 0)
				{
					mouse_pos = UpdateCursorPos(mouse_pos);
				}
				now_scroll_limit_num = scroll_limit_num;
			}
		}
		//	左
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			Before_Cursor = Active_Cursor;
			// A result of 0 or less means the cursor is in the left column or on button 20.
			int limit = Active_Cursor - 20;

			if (Active_Cursor == 0)
			{
				if (Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid)
				{
					Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
				}
				Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterSlot);
				dialog_EquipmentList.GetCursor(Active_Cursor, Column.Top);
			}
			else
			{
				// Leaving the left column passes the current index to the equipment list as a
				// Right entry, then clears this list's highlight at once.
				if (limit <= 0)
				{
					if (Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid)
					{
						Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
					}
					Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterSlot);
					dialog_EquipmentList.GetCursor(Active_Cursor, Column.Right);
					Active_Cursor = -1;
					ChangeState();
				}
				else
				{
					Active_Cursor = limit;
					filter_column = Column.Left;
				}
			}
		}
		//	右
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			if (Active_Cursor == 0)
			{
				if (Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid)
				{
					Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
				}
				// Right from Select All moves focus to the Reset item.
				Menu_ChangeMoveName.flg_CursorListMove = true;
				Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.Reset);
			}
			else
			{
				// From the right column, focus passes to the move list.
				if(filter_column == Column.Right)
				{
					if (Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid)
					{
						Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
					}
					dialog_MoveList.GetCursor(Dialog_MoveList.CurPosInit.None);
				}
				else
				{
					filter_column = Column.Right;
					Before_Cursor = Active_Cursor;
					// Moves to the same row in the right column; a left-column cursor is at most
					// 20, so the result is never above 40.
					int limit = Active_Cursor + 20;
					if (limit < BUTTON_MAX)
					{
						Active_Cursor = limit;
					}
				}
			}
		}
		//	決定
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// Flags change before Init_MoveList is called, so the move list is rebuilt with the
			// new filter.
			if (Active_Cursor == 0)
			{
				Change_All_SelectEquipment();
				dialog_MoveList.Init_MoveList();
			}
			else
			{
				flg_SelectFilterList[Active_Cursor - 1] = !flg_SelectFilterList[Active_Cursor - 1];
				dialog_MoveList.Init_MoveList();
			}
		}
		//	キャンセル
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Menu_ChangeMoveName.return_mode = Menu_ChangeMoveName.select_mode;
			if (Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.Invalid)
			{
				Menu_ChangeMoveName.select_MouseMode = Menu_ChangeMoveName.select_mode;
			}
			// Saved for Return_SetCursor when focus comes back.
			Return_Cursor = Active_Cursor;
			Menu_ChangeMoveName.flg_CursorListMove = true;
			Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.Exit);
		}
		else
		{
			Mouse_Input();
		}
	}

	/// <summary>
	/// Moves the knob down barShift_num per scrolled row from its top position (offset 0 to 6).
	/// </summary>
	void ScrollBar_Shift()
	{
		int scrollnum = 0;
		Vector3 pos = base_barpos;
		scrollnum = scroll_limit_num - (MAX_LIST_BUTTON - 1);
		if(scrollnum <= 0)
		{
			scrollnum = 0;
		}

		pos.y -= barShift_num *( scrollnum );
		Obj_ScrollBar.transform.localPosition = pos;
	}

	/// <summary>
	/// Lifts the scroll view 40 units, one row pitch, per scrolled row; at offset 6 it rises 240,
	/// hiding rows 1 to 6.
	/// </summary>
	void Scroll_Shift()
	{
		int scrollnum = 0;
		Vector3 pos = base_pos;
		scrollnum = scroll_limit_num - (MAX_LIST_BUTTON - 1);

		if(scrollnum <= 0)
		{
			scrollnum = 0;
		}

		pos.y += 40f * scrollnum;
		Obj_ScrollView.transform.localPosition = pos;
	}

	/// <summary>
	/// Shifts a cursor by the same number of rows the scroll just moved, unless the mouse keeps the
	/// cursor in place. Example: cursor 10, scroll 14 to 15, gives 11.
	/// </summary>
	int UpdateCursorPos(int cursor)
	{
		if (Menu_MouseInput.flg_keep_cursor)
			return cursor;

		cursor = now_scroll_limit_num - cursor;
		return scroll_limit_num - cursor;
	}

	/// <summary>
	/// Out-of-range wheel results wrap: below 14 goes to 20, above 20 goes to 14.
	/// </summary>
	void ScrollWheel()
	{
		scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);

		if(scroll_limit_num < MAX_LIST_BUTTON - 1)
		{
			scroll_limit_num = 20;
		}
		if(scroll_limit_num > 20)
		{
			scroll_limit_num = MAX_LIST_BUTTON - 1;
		}

		now_scroll_limit_num = scroll_limit_num;
	}

	/// <summary>
	/// Runs each frame before the focus check, so hovering or clicking can move focus into this
	/// list. It is skipped while the reset dialog, return menu or name setting is active.
	/// </summary>
	void Check_MouseCursor_Hit()
	{
		if (Menu_ChangeMoveName.flg_reset_dialog || Menu_ChangeMoveName.flg_return_menu)
			return;

		if (Dialog_MoveList.flg_set_name)
			return;

		// Converts the dragged knob position into a scroll step. Example: a knob 60 below its top
		// gives 60/25.17 = 2.38, truncated to 2, so scroll 16. The cursor moves with the scroll
		// only when the step changes.
		if (Menu_ChangeMoveName.flg_drag_on)
		{
			if (Menu_ChangeMoveName.select_mode != Menu_ChangeMoveName.MenuItem.FilterCategory)
				return;

			if (Input.GetMouseButton(0))
			{
				Menu_MouseInput.DragScrollBar(Obj_ScrollBar, false);
				float base_pos = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;
				base_pos /= barShift_num;
				scroll_limit_num = (int)base_pos + MAX_LIST_BUTTON - 1;

				if(scroll_limit_num < MAX_LIST_BUTTON - 1)
				{
					scroll_limit_num = MAX_LIST_BUTTON - 1;
				}
				if (scroll_limit_num > 20)
				{
					scroll_limit_num = 20;
				}

				if (now_scroll_limit_num == scroll_limit_num)
					return;

				Active_Cursor = UpdateCursorPos(Active_Cursor);
				now_scroll_limit_num = scroll_limit_num;
				return;
			}
			else
			{
				// Releasing the button ends the drag started in Mouse_Input.
				Menu_ChangeMoveName.flg_drag_on = false;
			}
		}

		if (!Menu_MouseInput.Check_HitObject())
		{
			mouse_pos = -1;
			return;
		}

		// Runs when focus is elsewhere but the last mouse interaction was in this list. A click or
		// a new hover on a button moves the cursor there and takes focus.
		if (Menu_ChangeMoveName.select_mode != Menu_ChangeMoveName.MenuItem.FilterCategory
			&& Menu_ChangeMoveName.select_MouseMode == Menu_ChangeMoveName.MenuItem.FilterCategory)
		{
			if (Obj_Button[0] == Menu_MouseInput.GetHiTObject())
			{
				if (Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					mouse_pos = 0;
					Active_Cursor = mouse_pos;
					Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterCategory);
				}

				if (mouse_pos == 0)
					return;

				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				mouse_pos = 0;
				Active_Cursor = mouse_pos;
				Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterCategory);
			}
			else
			{
				for (int i = 1; i < BUTTON_MAX; i++)
				{
					if (Obj_Button[i] == Menu_MouseInput.Check_HitObject())
					{
						buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
						if (buttonMoveName.InputMouse())
						{
							if (Input.GetMouseButtonDown(0))
							{
								Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
								mouse_pos = i;
								Active_Cursor = mouse_pos;
								Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterCategory);
							}

							if (mouse_pos == i)
								return;

							Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
							mouse_pos = i;
							Active_Cursor = mouse_pos;
							Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterCategory);
							break;
						}
					}
				}
			}
		}
		else
		{
			// Reached when the mouse was last used elsewhere; hovering the knob, Select All or a
			// button only takes focus, with the knob also resetting the cursor to 0.
			if (Menu_ChangeMoveName.select_mode != Menu_ChangeMoveName.MenuItem.FilterCategory)
			{
				if (Obj_ScrollBar == Menu_MouseInput.GetHiTObject())
				{
					Active_Cursor = 0;
					Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterCategory);
				}
				else if (Obj_Button[0] == Menu_MouseInput.GetHiTObject())
				{
					Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterCategory);
				}
				else
				{
					for (int i = 1; i < BUTTON_MAX; i++)
					{
						buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
						if (buttonMoveName.InputMouse())
						{
							Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterCategory);
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Pressing on the knob starts a drag, which Check_MouseCursor_Hit follows on later frames.
	/// </summary>
	void Mouse_Input()
	{
		if (Obj_ScrollBar == Menu_MouseInput.GetHiTObject())
		{
			Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterCategory);

			if (Input.GetMouseButton(0))
				Menu_ChangeMoveName.flg_drag_on = true;
		}
		else
		{
			// A click toggles the button last recorded under the mouse, using the same rule as
			// Confirm.
			if (mouse_pos > -1 && Menu_ChangeMoveName.select_mode == Menu_ChangeMoveName.MenuItem.FilterCategory)
			{
				ScrollWheel();
				if (Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					Active_Cursor = mouse_pos;
					if (Active_Cursor == 0)
					{
						Change_All_SelectEquipment();
					}
					else
					{
						flg_SelectFilterList[Active_Cursor - 1] = !flg_SelectFilterList[Active_Cursor - 1];
					}
					dialog_MoveList.Init_MoveList();
					return;
				}
			}

			if (Obj_Button[0] == Menu_MouseInput.GetHiTObject())
			{
				if (mouse_pos == 0)
					return;

				if(Active_Cursor == 0)
				{
					mouse_pos = 0;
					return;
				}

				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterCategory);
				mouse_pos = 0;
				Active_Cursor = mouse_pos;
			}
			else
			{
				for (int i = 1; i < BUTTON_MAX; i++)
				{
					buttonMoveName = Obj_Button[i].GetComponent<ButtonMoveName>();
					if (buttonMoveName.InputMouse())
					{
						// Plays no sound when the hovered button is already tracked, or when the
						// keyboard cursor is already on it, in which case only mouse_pos is
						// synced.
						if (mouse_pos == i)
							continue;

						if (Active_Cursor  == i)
						{
							mouse_pos = Active_Cursor;
							continue;
						}


						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
						Menu_ChangeMoveName.ChangeFocus(Menu_ChangeMoveName.MenuItem.FilterCategory);
						mouse_pos = i;

						Active_Cursor = mouse_pos;

						// Sets the column from the index so later key presses continue from the
						// right column.
						filter_column = Column.Left;
						if (Active_Cursor > 20)
						{
							filter_column = Column.Right;
						}

						break;
					}
				}
			}

		}
	}

	/// <summary>
	/// While unfocused, it keeps the delay charged and the highlight cleared. After focus arrives,
	/// it waits out the delay, then handles input before redrawing and scrolling so they reflect
	/// this frame's changes.
	/// </summary>
	void Update()
	{
		Check_MouseCursor_Hit();

		if(Menu_ChangeMoveName.select_mode != Menu_ChangeMoveName.MenuItem.FilterCategory)
		{
			delay = 1f;
			Active_Cursor = -1;
			ChangeState();
			return;
		}
		else
		{
			if(delay > 0f)
			{
				delay -= Time.deltaTime * 40f;
				return;
			}
			UserInput();
			ChangeState();
			Scroll_Shift();
			ScrollBar_Shift();
		}
	}
}
