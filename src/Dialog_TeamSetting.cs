/*
 * Shows a scrollable list of organization rows, each followed by the groups that belong to it, and
 * lets the pad or mouse move a highlight cursor over it. Confirming or clicking a row opens a
 * team-information dialog. Start loads the prefabs and builds the rows with InitButton, then
 * Update runs a fixed sequence: fade in, handle input, wait, fade out, clear flg_Active. Input
 * handlers change scroll_limit_num, the index of the bottom visible row, and Scroll_Shift,
 * ScrollBar_Shift and ChangeState apply it every frame. While the dialog is open Update only polls
 * it, and when the dialog closes the rows are rebuilt from save data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dialog_TeamSetting : MonoBehaviour {
	/// <summary>
	/// Number of rows visible at once; the scroll arithmetic treats index MAX_LIST_BUTTON - 1 (13)
	/// as the bottom row of the first page.
	/// </summary>
	private const int MAX_LIST_BUTTON = 14;

	public bool flg_Active;
	public bool flg_Cancel;

	GameObject Obj_Base_Plane;
	GameObject Obj_Scroll;
	GameObject Obj_ScrollBar;

	GameObject[] Obj_Button;
	GameObject prefab_button_team;

	GameObject prefab_Dialog_TeamInformation;
	public int Active_Cursor;
	int Before_Cursor;
	/// <summary>
	/// Index of the row under the mouse, or -1 when the mouse is over no row.
	/// </summary>
	int mouse_pos;
	int button_max = 1;
	/// <summary>
	/// Holds the scroll_limit_num that ChangeScroll last applied, so row visibility is only
	/// recomputed when the scroll value has changed.
	/// </summary>
	int scroll_num;
	public int scroll_limit_num;
	float Plane_alpha;

	/// <summary>
	/// Distance the scrollbar knob moves per row scrolled; InitButton computes it, and
	/// Mouse_Drag_Input divides by it.
	/// </summary>
	float barShift_num;

	bool flg_dialog;
	bool flg_drag_on;
	Vector3 base_scrollpos;
	Vector3 base_barpos;
	Button_TeamList edit_button_team;

	/// <summary>
	/// Button indices of organization rows, kept parallel to organization_IDlist, which holds the
	/// matching list indices in save data; the group lists follow the same pattern.
	/// </summary>
	List<int> organization_numlist;
	List<int> organization_IDlist;

	List<int> group_numlist;
	List<int> group_IDlist;

	/// <summary>
	/// Scroll value before the latest change, which UpdateCursorPos needs to shift a cursor by the
	/// scroll delta. It must be updated only after UpdateCursorPos has run.
	/// </summary>
	int before_scroll_limit_num;

	/// <summary>
	/// Step of the Update state machine: 0 fade in, 1 input, 2 delay, 3 fade out, 4 clear
	/// flg_Active, 5 idle.
	/// </summary>
	int Seq;
	float delay;

	void Awake() {
		button_max = 1;
		Obj_Base_Plane = transform.Find("BasePlane").gameObject;
		Obj_Base_Plane.SetActive(false);
		Obj_Scroll = transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
		base_scrollpos = Obj_Scroll.transform.localPosition;

		Obj_Base_Plane.transform.localPosition = new Vector3(10, 0, 0);

		flg_Active = true;
	}

	/// <summary>
	/// Creates one button per organization in display order, each followed by one button per group
	/// whose organizationID matches it, and stacks them 40 units apart from y = 256. It then sizes
	/// the scrollbar knob and hides the bar when everything fits on one page.
	/// </summary>
	public void InitButton() {
		SaveData Save = SaveData.GetInst();
		// Index 0 of both save lists is skipped, hence the two - 1 terms. For example, 4
		// organizations and 10 groups give 3 + 9 = 12 rows.
		button_max = Save.groupList.Count - 1 + Save.organizationList.Count - 1;

		organization_numlist = new List<int>();
		organization_IDlist = new List<int>();

		group_numlist = new List<int>();
		group_IDlist = new List<int>();

		Obj_Button = new GameObject[button_max];

		Vector3 pos = new Vector3(0, 256, 0);

		int organization_count = 0;
		for (int organization_cnt = 1; organization_cnt < Save.organizationList.Count; organization_cnt++)
		{
			// Slot index = organizations placed so far plus groups placed so far. For example, if
			// org 1 has two groups, org 2 lands at 1 + 2 = 3.
			GameObject insObject = Obj_Button[organization_cnt - 1 + organization_count] = Instantiate(prefab_button_team);
			edit_button_team = insObject.GetComponent<Button_TeamList>();
			edit_button_team.Set_Active(false, TEAM.GROUP);
			
			var visibleIndex = Save.dispOrder_Organization[organization_cnt];
			edit_button_team.Set_Label(Save.organizationList[visibleIndex].longName);

			insObject.transform.parent = Obj_Scroll.transform;
			insObject.transform.localPosition = pos;
			insObject.transform.localScale = Vector3.one;

			organization_numlist.Add(organization_cnt - 1 + organization_count);
			organization_IDlist.Add(visibleIndex);

			pos.y -= 40;

			// First slot after this organization's header, where its groups start.
			int loop_count = organization_cnt - 1 + organization_count + 1;

			for (int group_cnt = 1; group_cnt < Save.groupList.Count; ++group_cnt)
			{
				var visibleGroupIndex = Save.dispOrder_Group[group_cnt];
				GroupInfo ginfo = Save.groupList[visibleGroupIndex];
				if (ginfo.organizationID != visibleIndex)
				{
					continue;
				}

				Obj_Button[loop_count] = Instantiate(prefab_button_team);
				edit_button_team = Obj_Button[loop_count].GetComponent<Button_TeamList>();
				edit_button_team.Set_Active(false, TEAM.GROUP);
				edit_button_team.Set_Label(Save.groupList[visibleGroupIndex].longName);
				edit_button_team.Set_GroupButton(300);

				Obj_Button[loop_count].transform.parent = Obj_Scroll.transform;
				Obj_Button[loop_count].transform.localPosition = pos;
				Obj_Button[loop_count].transform.localScale = Vector3.one;

				group_numlist.Add(loop_count);
				group_IDlist.Add(visibleGroupIndex);

				pos.y -= 40;
				organization_count++;
				loop_count++;
			}
		}

		Obj_ScrollBar = transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;

		UISprite Sptite = Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget Widget = Sptite.GetComponent<UIWidget>();

		// Number of pages. For example, 28 rows gives 2, so the knob is 560 / 2 = 280 tall. The
		// value is clamped to 1 so a short list gets a full-height knob.
		float Disp_Num = button_max / (float)MAX_LIST_BUTTON;
		if (Disp_Num < 1f) {
			Disp_Num = 1f;
		}

		float BarSize = 560 / Disp_Num;
		if (BarSize < 20f) {
			BarSize = 20f;
		}

		Widget.height = (int)BarSize;
		pos = Obj_ScrollBar.transform.localPosition;
		// Knob top sits at the track top (280), so its centre is 280 - height/2. With a 280 knob
		// that is 140.
		pos.y = 280f - (Widget.height / 2f);
		base_barpos = pos;

		Ngui_Lib.AddBoxCollider(Obj_ScrollBar, 0f);

		GameObject Obj_Bar = transform.Find("BasePlane/ScrollBar").gameObject;
		if (Disp_Num > 1f) {
			// Spreads the free track over the rows beyond the first page. For example, 28 rows:
			// (560 - 280) / (28 - 1 - 13) = 20 per row.
			barShift_num = (560 - Widget.height) / (float)(button_max - 1 - (MAX_LIST_BUTTON - 1));
			Obj_Bar.SetActive(true);
		} else {
			Obj_Bar.SetActive(false);
		}
	}

	/// <summary>
	/// Pass false to fade in by 0.1 per call and true to fade out by a factor of 0.8 per call. The
	/// method returns true once the alpha reaches its end value of 1 or 0.
	/// </summary>
	bool Update_AlphaAnim(bool flg) {
		bool result = false;

		if (flg == false) {
			Plane_alpha += 0.1f;
			if (Plane_alpha > 1.0f) {
				result = true;
				Plane_alpha = 1.0f;
			}
		} else {
			Plane_alpha *= 0.8f;
			if (Plane_alpha < 0.02f) {
				result = true;
				Plane_alpha = 0.0f;
			}
		}

		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

		return result;
	}

	/// <summary>
	/// Shows only buttons in [top, bottom) and hides the rest. It returns early when the scroll
	/// value has not changed, so Result_TeamInformation resets scroll_num to force a refresh.
	/// </summary>
	void ChangeScroll(int top, int bottom) {
		if (scroll_num == scroll_limit_num) {
			return;
		}

		for (int cnt = 0; cnt < button_max; ++cnt) {
			if (top <= cnt && bottom > cnt) {
				Obj_Button[cnt].SetActive(true);
			} else {
				Obj_Button[cnt].SetActive(false);
			}
		}

		scroll_num = scroll_limit_num;
	}

	/// <summary>
	/// Derives the visible window from scroll_limit_num, then highlights the cursor row and clears
	/// the others. For example, scroll_limit_num 20 shows rows 7..20.
	/// </summary>
	void ChangeState() {
		int Top = 0;
		int Bottom = MAX_LIST_BUTTON;

		if (scroll_limit_num >= MAX_LIST_BUTTON) {
			Top = (scroll_limit_num - (MAX_LIST_BUTTON - 1));
			Bottom = scroll_limit_num + 1;
		}
		ChangeScroll(Top, Bottom);

		for (int cnt = Top; cnt < Bottom; ++cnt) {
			if (cnt >= Obj_Button.Length) {
				continue;
			}

			edit_button_team = Obj_Button[cnt].GetComponent<Button_TeamList>();

			// Before_Cursor stops the highlight from being reapplied every frame. Organization
			// rows get an extra ORGANIZATION-style Set_Active on top of the GROUP one.
			if (cnt == Active_Cursor) {
				if (Before_Cursor == Active_Cursor) {
					continue;
				}

				Before_Cursor = Active_Cursor;
				edit_button_team.Set_Active(true, TEAM.GROUP);

				foreach (int num in organization_numlist) {
					if (Active_Cursor == num) {
						edit_button_team.Set_Active(true, TEAM.ORGANIZATION);
						break;
					}
				}
			} else {
				edit_button_team.Set_Active(false, TEAM.GROUP);

				foreach (int num in organization_numlist) {
					if (cnt == num) {
						edit_button_team.Set_Active(false, TEAM.ORGANIZATION);
						break;
					}
				}
			}
		}
	}

	// ユーザー入力
	bool UserInput() {
		// Returns true only when cancel is pressed, which moves Update on to the closing delay.
		bool result = false;

		// While the scrollbar is being dragged, all other pad and mouse input is ignored.
		if (Mouse_Drag_Input() == true) {
			return false;
		}

		// []確定ボタン
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Set_TeamInformation();
			return result;
		}

		// []戻るボタン
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			result = true;
			flg_Cancel = true;
			return result;
		}

		// 十字アップ
		if (
			GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) &&
			GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)
		) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

			// Page up by 10. A result between -9 and -1 clamps to row 0, and a result of -10 or
			// lower (cursor was on row 0) wraps to the last row with the list scrolled to the
			// bottom.
			Active_Cursor -= 10;
			if (Active_Cursor < 0 && Active_Cursor > -10) {
				Active_Cursor = 0;
				mouse_pos = UpdateCursorPos(mouse_pos);
			}

			if (Active_Cursor <= -10) {
				Active_Cursor = button_max - 1;
				scroll_limit_num = Active_Cursor;

				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}

			// If the cursor is now above the visible window, the window moves so the cursor
			// becomes its top row. For example, scroll 30 with the cursor moving from 20 to 10
			// gives 10 <= 16, so scroll becomes 23 and rows 10..23 show.
			if (Active_Cursor <= (scroll_limit_num - MAX_LIST_BUTTON)) {
				scroll_limit_num = Active_Cursor + (MAX_LIST_BUTTON - 1);
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}
			return false;
		}

		// 十字ダウン
		if (
			GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) &&
			GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)
		)
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

			Active_Cursor += 10;
			// Reaching button_max + 9 means the cursor was already on the last row, so it wraps to
			// row 0 and the top page. Anything else past the end clamps to the last row.
			if (Active_Cursor >= (button_max + 10) - 1) {
				Active_Cursor = 0;
				scroll_limit_num = MAX_LIST_BUTTON - 1;

				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}

			if (Active_Cursor > button_max - 1 && Active_Cursor < (button_max + 10) - 1) {
				Active_Cursor = button_max - 1;
			}

			scroll_limit_num = Active_Cursor;

			// Page down never scrolls the list upward. If the cursor is still inside or above the
			// current window, the previous scroll value is kept.
			if (before_scroll_limit_num > scroll_limit_num) {
				scroll_limit_num = before_scroll_limit_num;
				return false;
			}
			mouse_pos = UpdateCursorPos(mouse_pos);
			before_scroll_limit_num = scroll_limit_num;
			return false;
		}

		// 十字キー↑
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

			// Moving up from the top visible row scrolls the window up by one before the cursor
			// moves.
			if (Active_Cursor == scroll_limit_num - (MAX_LIST_BUTTON - 1)) {
				scroll_limit_num--;

				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}

			Active_Cursor--;
			if (Active_Cursor >= MAX_LIST_BUTTON) {
				return result;
			}

			// Wrapping from row 0 to the last row scrolls to the bottom only when the list is
			// longer than one page.
			if (Active_Cursor < 0) {
				Active_Cursor = button_max - 1;

				if (button_max < MAX_LIST_BUTTON) {
					return result;
				}
				scroll_limit_num = button_max - 1;

				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}
			return result;
		}

		// 十字キー↓
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// スクロールバーの下限判定
			if (Active_Cursor == button_max - 1 && button_max >= MAX_LIST_BUTTON) {
				Active_Cursor = 0;
				scroll_limit_num = MAX_LIST_BUTTON - 1;

				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return result;
			}

			Active_Cursor++;

			// スクロールバーの上限判定
			if (Active_Cursor >= MAX_LIST_BUTTON) {
				scroll_limit_num = Active_Cursor;

				if (before_scroll_limit_num > scroll_limit_num) {
					scroll_limit_num = before_scroll_limit_num;
					return result;;
				}
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return result;
			}

			// Only a short list can get here past the end, and it wraps to row 0 without
			// scrolling.
			if (Active_Cursor > button_max - 1) {
				Active_Cursor = 0;
			}

			return result;
		}

		// マウス入力
		Mouse_Input();

		return result;
	}

	/// <summary>
	/// カーソル位置の計算
	/// </summary>
	int UpdateCursorPos(int cursor) {
		// When Menu_MouseInput.flg_keep_cursor is set the position is returned unchanged.
		// Otherwise it moves by the scroll delta. For example, cursor 5 with scroll going from 13
		// to 16 gives 8.
		if (Menu_MouseInput.flg_keep_cursor == true) {
			return cursor;
		}

		cursor = (before_scroll_limit_num - cursor);
		return (scroll_limit_num - cursor);
	}

	/// <summary>
	/// スクロールバーの動き
	/// </summary>
	void ScrollBar_Shift() {
		int scroll = 0;

		Vector3 pos = base_barpos;
		// Rows scrolled past the first page, never negative. Scroll_Shift uses the same count.
		scroll = (scroll_limit_num - (MAX_LIST_BUTTON - 1));

		if (scroll <= 0) {
			scroll = 0;
		}

		pos.y -= barShift_num * scroll;

		Obj_ScrollBar.transform.localPosition = pos;
	}

	/// <summary>
	/// スクロールの動き
	/// </summary>
	void Scroll_Shift() {
		int scroll = 0;
		Vector3 pos = base_scrollpos;

		scroll = (scroll_limit_num - (MAX_LIST_BUTTON - 1));

		if (scroll <= 0) {
			scroll = 0;
		}

		// Moves the content up by one 40-unit row spacing per scrolled row, matching the spacing
		// used in InitButton.
		pos.y += 40 * scroll;
		Obj_Scroll.transform.localPosition = pos;
	}

	/// <summary>
	/// Scrolling past the top wraps to the bottom page and scrolling past the bottom wraps to the
	/// top. The wheel does nothing when the whole list fits.
	/// </summary>
	void ScrollWheel() {
		if (button_max <= MAX_LIST_BUTTON) {
			return;
		}

		scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);

		if (scroll_limit_num < (MAX_LIST_BUTTON - 1)) {
			scroll_limit_num = (button_max - 1);
		}

		if (scroll_limit_num > (button_max - 1)) {
			scroll_limit_num = (MAX_LIST_BUTTON - 1);
		}

		before_scroll_limit_num = scroll_limit_num;
	}

	/// <summary>
	/// マウス入力
	/// </summary>
	void Mouse_Input() {
		// Counts rows that are not under the mouse, so mouse_pos is cleared only when all of them
		// miss.
		int cntNotON = 0;
		if (flg_drag_on == true) {
			return;
		}

		// []戻るボタン
		if (Input.GetMouseButtonDown(1)) {
			// Right-click cancels directly by advancing Seq from 1 to 2, without going through
			// UserInput's return value.
			flg_Cancel = true;

			delay = 0f;
			Seq++;
			return;
		}

		for (int cnt = 0; cnt < button_max; ++cnt) {							// 個数ループ
			edit_button_team = Obj_Button[cnt].GetComponent<Button_TeamList>();

			// A left click selects the row and opens the dialog. Plain hovering lets the wheel
			// scroll and moves the cursor to the hovered row, playing the cursor sound when the
			// cursor row changes.
			if (edit_button_team.InputMouse() == true) {					// マウスオーバー/オン判定
				if (Input.GetMouseButtonDown(0)) {							// ボタンが押されたら
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					mouse_pos = cnt;
					Active_Cursor = mouse_pos;
					Set_TeamInformation();
					break;
				} else {													// ボタンが押されていなかったら
					ScrollWheel();
				}

				// ボタン上にカーソルが来た場合, 次の処理へ
				if (cnt == mouse_pos) {
					continue;
				}

				// 十字キーで選択したボタンの場合の処理
				if (Active_Cursor == cnt) {
					mouse_pos = Active_Cursor;
				} else {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					mouse_pos = cnt;
					Active_Cursor = mouse_pos;
				}
			} else {
				cntNotON++;
				// マウスがボタンにオーバーしていない場合
				if (cntNotON >= button_max) {
					mouse_pos = -1;
				}
			}
		}

		// Holding the left button on the scrollbar knob starts a drag, which Mouse_Drag_Input
		// handles from the next frame.
		if (Obj_ScrollBar == Menu_MouseInput.GetHiTObject()) {
			if (Input.GetMouseButton(0)) {
				flg_drag_on = true;
			}
			return;
		}
	}

	/// <summary>
	/// スクロールバーのドラッグ処理
	/// </summary>
	bool Mouse_Drag_Input() {
		// Returns true while a drag is in progress so UserInput skips other input. Releasing the
		// button ends the drag.
		if (flg_drag_on == false) {
			return false;
		}

		if (Input.GetMouseButton(0)) {
			Menu_MouseInput.DragScrollBar(Obj_ScrollBar, false);

			// Converts the knob's offset from its top position into whole rows. For example, a
			// 50-unit offset with a 20-unit shift gives 2.5, truncated to 2, so scroll becomes 15,
			// clamped to [13, button_max - 1].
			float NowPos = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;
			NowPos /= barShift_num;
			scroll_limit_num = (int)NowPos + (MAX_LIST_BUTTON - 1);

			if (scroll_limit_num < (MAX_LIST_BUTTON - 1)) {
				scroll_limit_num = (MAX_LIST_BUTTON - 1);
			}

			if (scroll_limit_num > (button_max - 1)) {
				scroll_limit_num = (button_max - 1);
			}

			Active_Cursor = UpdateCursorPos(Active_Cursor);
			before_scroll_limit_num = scroll_limit_num;
			return true;
		} else {
			flg_drag_on = false;
		}

		return false;
	}

	// Use this for initialization
	IEnumerator Start () {
		// Update stays off until the prefabs are loaded, because InitButton instantiates
		// prefab_button_team.
		this.enabled = false;

		yield return StartCoroutine(LoadAsyncAsset(
			"Interface/Prefab/Button_TeamList", (asset) => {
				prefab_button_team = asset as GameObject;
			}
		));

		yield return StartCoroutine(LoadAsyncAsset(
			"Interface/Prefab/Dialog_TeamInformation", (asset) => {
				prefab_Dialog_TeamInformation = asset as GameObject;
			}
		));

		InitButton();

		Active_Cursor = 0;
		scroll_num = 0;
		Before_Cursor = -1;
		scroll_limit_num = (MAX_LIST_BUTTON - 1);
		before_scroll_limit_num = scroll_limit_num;
		flg_dialog = false;
		Scroll_Shift();
		ScrollBar_Shift();
		ChangeState();
		Obj_Base_Plane.SetActive(true);
		this.enabled = true;
		Update_AlphaAnim(false);
	}

	/// <summary>
	/// Polls the request once per frame and passes the loaded asset to the callback when a callback
	/// is given.
	/// </summary>
	private IEnumerator LoadAsyncAsset(string path, System.Action<object> callback) {
		ResourceRequest resReq = Resources.LoadAsync(path);
		while (!resReq.isDone) {
			yield return 0;
		}
		if (callback != null) {
			callback (resReq.asset);
		}
	}

	// Update is called once per frame
	void Update () {
		// While the dialog is open, only the dialog result is polled. When it returns, the
		// ORGANIZATION-style highlight is restored if the cursor is on an organization row.
		if (flg_dialog == true) {
			if (Result_TeamInformation() == true) {
				flg_dialog = false;

				foreach (int num in organization_numlist) {
					if (Active_Cursor == num) {
						edit_button_team.Set_Active(true, TEAM.ORGANIZATION);
						break;
					}
				}
			}
			return;
		}

		switch (Seq) {
			case 0:
				if (Update_AlphaAnim(false)) {
					Seq++;
				}
				break;
			case 1:
				if (UserInput()) {
					delay = 0f;
					Seq++;
				}
				Scroll_Shift();
				ScrollBar_Shift();
				ChangeState();
				break;
			case 2:
				// Waits a little over 0.25 seconds after cancel before fading out.
				delay += Time.deltaTime;
				if (delay > 0.25f) {
					Seq++;
				}
				break;
			case 3:
				if (Update_AlphaAnim(true)) {
					Seq++;
				}
				break;
			// flg_Active turning false marks the dialog as finished for whoever watches it.
			case 4:
				flg_Active = false;
				Seq++;
				break;
			case 5:
				break;
		}
	}

	/// <summary>
	/// チームの種類判別
	/// </summary>
	TEAM CheckTeam(int cursor) {
		// As a side effect, sets the dialog's team_no to the save-list index of the row under the
		// cursor. Any row that is not an organization row is reported as GROUP.
		for (int key = 0; key < organization_numlist.Count; ++key) {
			if (cursor == organization_numlist[key]) {
				edit_dialog_teamInformation.team_no = organization_IDlist[key];
				return TEAM.ORGANIZATION;
			}
		}

		for (int key = 0; key < group_numlist.Count; ++key) {
			if (cursor == group_numlist[key]) {
				edit_dialog_teamInformation.team_no = group_IDlist[key];
			}
		}

		return TEAM.GROUP;
	}

	GameObject Obj_Dialog;
	Dialog_TeamInformation edit_dialog_teamInformation;
	int Before_button_max;

	/// <summary>
	/// Hides the list and opens the information dialog for the cursor row. It records the current
	/// row count so a change can be detected once the dialog closes.
	/// </summary>
	void Set_TeamInformation() {
		flg_dialog = true;
		Obj_Dialog = Instantiate(prefab_Dialog_TeamInformation);
		Obj_Dialog.transform.localScale = Vector3.one;
		edit_dialog_teamInformation = Obj_Dialog.GetComponent<Dialog_TeamInformation>();
		TEAM team = CheckTeam(Active_Cursor);
		edit_dialog_teamInformation.ButtonInit(team);

		Obj_Base_Plane.SetActive(false);
		Before_button_max = Obj_Button.Length;
	}

	/// <summary>
	/// 詳細情報ダイアログから結果を受け取る
	/// </summary>
	bool Result_TeamInformation() {
		// Returns false until the dialog has finished, then rebuilds every row from save data,
		// which the dialog may have changed.
		if (edit_dialog_teamInformation == null) {
			return false;
		}

		if (edit_dialog_teamInformation.flg_Active == true) {
			return false;
		}

		for (int cnt = 0; cnt < Obj_Button.Length; ++cnt) {
			Destroy(Obj_Button[cnt]);
		}
		scroll_num = 0;

		InitButton();
		Obj_Base_Plane.SetActive(true);
		Scroll_Shift();
		ScrollBar_Shift();
		ChangeState();

		// ChangeState skips the cursor row when Before_Cursor already equals Active_Cursor, so the
		// freshly built button under the cursor is highlighted here instead.
		if (edit_dialog_teamInformation.flg_Cancel == true) {
			edit_button_team = Obj_Button[Active_Cursor].GetComponent<Button_TeamList>();
			edit_button_team.Set_Active(true, TEAM.GROUP);

			edit_dialog_teamInformation = null;
			Destroy(Obj_Dialog);
			return true;
		}

		// If rows were removed and the cursor is now past the end, the cursor moves back by the
		// number removed. For example, 20 rows becoming 18 with the cursor on 19 gives 17, clamped
		// to 0. The scroll value is corrected the same way.
		int difference = (Before_button_max - Obj_Button.Length);
		if (Active_Cursor >= Obj_Button.Length) {
			Active_Cursor -= difference;

			if (Active_Cursor < 0) {
				Active_Cursor = 0;
			}
		}

		if (scroll_limit_num >= Obj_Button.Length) {
			scroll_limit_num -= (Before_button_max - Obj_Button.Length);
			before_scroll_limit_num = scroll_limit_num;
		}

		edit_button_team = Obj_Button[Active_Cursor].GetComponent<Button_TeamList>();
		edit_button_team.Set_Active(true, TEAM.GROUP);

		edit_dialog_teamInformation = null;
		Destroy(Obj_Dialog);
		return true;
	}
}
