/*
 * Runs the group selection dialog of new-game member setup. It builds one list button for the
 * selected organization itself, plus one for each matching preset group and each saved group, and
 * shows them through an 11-row scrolling window. When the highlighted row changes, it refills the
 * linked wrestler list dialog. Update drives a state machine in m_proc: fade in, take pad, wheel,
 * click and scrollbar-drag input, then either stop at state 10 after a confirm or fade out and
 * deactivate after a cancel. A controller starts it with SetState(0), polls GetState and releases
 * a confirmed dialog with SetState(1).
 */
using UnityEngine;
using System.Collections.Generic;

public class FP_Dialog_NewGameTeamSelect : MonoBehaviour {

	// チーム選択リスト
	const int MAX_LIST_BUTTON = 11;

	/// <summary>
	/// flg_Active is cleared in state 4 when the dialog hides. flg_Cancel is set by pad cancel or
	/// right-click, read by GetState and cleared only by SetState(0).
	/// </summary>
	public bool flg_Active, flg_Cancel; 

	GameObject Obj_Base_Plane;
	GameObject Obj_Scroll;
	GameObject Obj_ScrollBar;
	public GameObject Obj_Dialog_Confirm;
	public GameObject Obj_Dialog_Select;
	/// <summary>
	/// Rebuilt by InitGroupButton; its indices match group_numlist, Active_Cursor and mouse_pos.
	/// </summary>
	GameObject[] Obj_Button;
	public GameObject Obj_WrestlerList;
	Dialog_FPM_WrestlerList dialog_wrestlerlist;
	
	/// <summary>
	/// Count returned by the wrestler list init for the highlighted row; confirm and click are
	/// ignored while it is 0.
	/// </summary>
	int m_wrestler_btn_num;

	GameObject prefab_button_team;

	public int Active_Cursor;
	/// <summary>
	/// Row for which the wrestler list was last filled; -1 forces a refill on the next ChangeState.
	/// </summary>
	int Before_Cursor;
	/// <summary>
	/// Index of the button under the mouse, or -1 when the pointer is over none.
	/// </summary>
	int mouse_pos;
	
	/// <summary>
	/// The scroll_limit_num value last applied by ChangeScroll; -1 forces the next call to redraw.
	/// </summary>
	int scroll_num;
	/// <summary>
	/// Index of the last row in the visible window; it starts at 10, so lists shorter than 11 rows
	/// use window 0–10.
	/// </summary>
	public int scroll_limit_num;

	/// <summary>
	/// Button count; 0 until the first InitGroupButton, so the first build destroys nothing.
	/// </summary>
	int button_max;
    float Plane_alpha;
	public float SCROLL_SIZE_V = 440.0f;
	/// <summary>
	/// Knob travel per row of scroll, computed in InitGroupButton.
	/// </summary>
	float barShift_num;

	/// <summary>
	/// Set when the left button is held on the knob and cleared on release; while set,
	/// Mouse_Drag_Input consumes all input.
	/// </summary>
	bool flg_drag_on;

	/// <summary>
	/// Content and knob positions for the unscrolled window; the shift methods offset from these.
	/// </summary>
	Vector3 base_scrollpos, base_barpos;

	Button_TeamList edit_button_team;

	List<int> group_numlist; // 所属している団体のグループデータの添え字リスト
	/// <summary>
	/// Window end before the latest move; UpdateCursorPos uses the difference, so it is reassigned
	/// only after that call.
	/// </summary>
	int before_scroll_limit_num;

	Dialog_OK script_Dialog_Confirm;
	Dialog_Select script_Dialog_Select;

	/// <summary>
	/// 0 fade in, 1 input, 2 delay, 3 fade out, 4 reset, 5 idle, 10 confirmed and waiting for
	/// SetState(1), 11 waits on the confirm dialog.
	/// </summary>
	int m_proc = 5; // 現在の実行プロセス
	float delay;

	/// <summary>
	/// Builds one button for the organization-level entry, then one per matching preset group, then
	/// one per matching saved group, stacked 40 units apart. The same filters run twice: first to
	/// size the arrays, then to create the buttons.
	/// </summary>
	public void InitGroupButton() {
		int LangID = (int) SaveData.GetLanguage();

		SaveData save_data = SaveData.inst;
		List<PresetGroupInfo> list = GroupDataManager.inst.GetPresetGroupList_FP();
		int PREFIX_PRESET_ORG_ID = 1000; // プリセットのIDプレフィックス
		int preset_org_base = save_data.organizationList.Count + PREFIX_PRESET_ORG_ID;
		int count_group = 0;

		// Previous buttons are destroyed before the array is replaced.
		if (button_max != 0) {
			for(int i=0; i<button_max; i++) {
				Destroy(Obj_Button[i]);
			}

			group_numlist.Clear();
		}

		// プリセットグループデータにあるデータのボタンの数を矯正
		for(int i=0; i<list.Count; i++) {
			// With 5 saved organizations, preset_org_base is 1005, so a selection of 1007 gives 2
			// and matches presets whose presetOrgID is 1002.
			if(FP_NewGameMemberSettingMenu.m_SelectOrganization - preset_org_base == (int) list[i].presetOrgID - PREFIX_PRESET_ORG_ID) { // 同じ団体ID以降であれば
				count_group++;
			}
		}

		// セーブデータ内にある、選択した団体IDのデータをボタンの数に矯正
		for(int i=1; i<save_data.groupList.Count; i++) {
			// Saved groups are walked from display slot 1 through dispOrder_Group, so the button
			// order follows the display order.
			int dispOrder = save_data.dispOrder_Group[i];
			if(FP_NewGameMemberSettingMenu.m_SelectOrganization == save_data.groupList[dispOrder].organizationID) {
				count_group++;
			}
		}

        // 「団体直下」のボタンを追加
        button_max = count_group + 1;

        group_numlist = new List<int>();

		Obj_Button = new GameObject[button_max];

        // First row sits at y 200; each later row is 40 lower, matching the 40-unit step in
        // Scroll_Shift.
        Vector3 pos = new Vector3(0.0f, 200.0f, 0.0f);

		count_group = 0;
 		// Row 0 is the organization-level entry; its group_numlist value is 0, and ChangeState
 		// treats cursor 0 specially.
 		Obj_Button[count_group] = Instantiate(prefab_button_team) as GameObject;
		edit_button_team = Obj_Button[count_group].GetComponent<Button_TeamList>();
		edit_button_team.Set_Active(false, TEAM.GROUP);
		edit_button_team.Set_Label(FP_StringData.FP_WrestlerSettingWindow[LangID, 1]);
		edit_button_team.Set_GroupButton(250);
		Obj_Button[count_group].transform.parent = Obj_Scroll.transform;
		Obj_Button[count_group].transform.localPosition = pos;
		Obj_Button[count_group].transform.localScale = Vector3.one;
		group_numlist.Add(0);
		pos.y += -40.0f;
		count_group++;


		// プリセットグループを追加
		for(int i=0; i<list.Count; i++) {
			if(FP_NewGameMemberSettingMenu.m_SelectOrganization - preset_org_base == (int) list[i].presetOrgID - PREFIX_PRESET_ORG_ID) { // 同じ団体ID以降であれば
				// The label is read from the selected organization data at the same index as the
				// button being made.
				string group_name = FP_NewGameMemberSettingMenu.m_SelectOrgData.group[count_group].name[1];

				Obj_Button[count_group] = Instantiate(prefab_button_team) as GameObject;
				edit_button_team = Obj_Button[count_group].GetComponent<Button_TeamList>();
				edit_button_team.Set_Active(false, TEAM.GROUP);
				edit_button_team.Set_Label(group_name);
				edit_button_team.Set_GroupButton(250);
				Obj_Button[count_group].transform.parent = Obj_Scroll.transform;
				Obj_Button[count_group].transform.localPosition = pos;
				Obj_Button[count_group].transform.localScale = Vector3.one;
				// Presets are recorded as 1000 plus their index in the preset list.
				group_numlist.Add(PREFIX_PRESET_ORG_ID + i);
				pos.y += -40.0f;
				
				count_group++;
			}
		}

		// 既存グループを追加
		for(int i=1; i<save_data.groupList.Count; i++) {
			int dispOrder = save_data.dispOrder_Group[i];
			
			if(FP_NewGameMemberSettingMenu.m_SelectOrganization == save_data.groupList[dispOrder].organizationID) {
				Obj_Button[count_group] = Instantiate(prefab_button_team) as GameObject;
				edit_button_team = Obj_Button[count_group].GetComponent<Button_TeamList>();
				edit_button_team.Set_Active(false, TEAM.GROUP);
				edit_button_team.Set_Label(save_data.groupList[dispOrder].longName);
				edit_button_team.Set_GroupButton(250);
				Obj_Button[count_group].transform.parent = Obj_Scroll.transform;
				Obj_Button[count_group].transform.localPosition = pos;
				Obj_Button[count_group].transform.localScale = Vector3.one;
				// Saved groups are recorded by their groupList index.
				group_numlist.Add(dispOrder);
				pos.y += -40.0f;

				count_group++;
			}
		}

		// スクロールバー
        UISprite panel_sp = Obj_ScrollBar.GetComponent<UISprite>();
        UIWidget widget = panel_sp.GetComponent<UIWidget>();
        // This local shadows the field. For example, 22 buttons give 2, so the knob is 440 / 2 =
        // 220 tall; any list of 11 or fewer rows keeps the full 440.
        float scroll_num = (float)button_max / MAX_LIST_BUTTON;
        if (scroll_num < 1.0f) {
            scroll_num = 1.0f;
        }

        float barheight = SCROLL_SIZE_V / scroll_num;
        if (barheight < 20.0f) {
            barheight = 20.0f;
        }

		widget.height = (int)barheight;

        pos = Obj_ScrollBar.transform.localPosition;
        // Places the knob at the top of the track: 220 - 110 = 110 for a 220 knob.
        pos.y = (SCROLL_SIZE_V / 2) - (widget.height / 2.0f);
        base_barpos = pos;

        Ngui_Lib.AddBoxCollider(Obj_ScrollBar, 0.0f);
        
		GameObject _obj = transform.Find("BasePlane/ScrollBar").gameObject;

        // 22 buttons give (440 - 220) / (22 - 11) = 20 per row, so the 11 scroll steps move the
        // knob exactly down the free track.
        if (scroll_num > 1.0f) {
            barShift_num = (float)(SCROLL_SIZE_V - widget.height) / (button_max - 1 - 10); // 一度に変動するバーのスクロール量
            _obj.SetActive (true);
			
		} else {
            // The whole scrollbar is hidden when every row fits in the window.
            _obj.SetActive (false);
        }
	}

    /// <summary>
    /// Fade out shrinks alpha by 20% per frame until below 0.02. Fade in adds ten times the frame
    /// time, about 0.1 s to full. Either way it returns true once the end value is clamped.
    /// </summary>
    bool Update_AlphaAnim(bool flg)
    {
        bool ret = false;

        if(flg)
        {
            Plane_alpha *= 0.8f;
            if (Plane_alpha < 0.02f)
            {
                ret = true;
                Plane_alpha = 0.0f;
            }
        }
        else
        {
            Plane_alpha += Time.deltaTime * 10.0f;
            if (Plane_alpha > 1.0f)
            {
                ret = true;
                Plane_alpha = 1.0f;
            }
        }

        // 決定したボタンの色、透明度を変更
        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

        return ret;
    }

	/// <summary>
	/// Shows only rows in [top, bottom) and hides the rest; it is skipped until scroll_limit_num
	/// changes, or after SetState(0) sets scroll_num to -1.
	/// </summary>
	void ChangeScroll(int top, int bottom) {
		if(scroll_num == scroll_limit_num) { return; } // 前回と動かしてなかったら処理しない

		for(int i=0; i<button_max; i++) {
			if(top <= i && bottom > i) {
				Obj_Button[i].SetActive(true);
			} else {
				Obj_Button[i].SetActive(false);
			}
		}

		scroll_num = scroll_limit_num;
	}

	// ボタンの色の状態を変更
	void ChangeState(){
		int state = 0; // 表示するスクロール領域を設定
		int max = MAX_LIST_BUTTON; // 表示するスクロール領域を設定

		// For scroll_limit_num 13 the window is rows 3 to 13; below 11 it stays 0 to 10.
		if(scroll_limit_num >= MAX_LIST_BUTTON) {
			state = scroll_limit_num - MAX_LIST_BUTTON + 1;
			max = scroll_limit_num + 1;
		}

		ChangeScroll(state, max);

		for( int i=state; i<max; i++ ) {
			// Skips window slots past the end when the list has fewer than 11 rows.
			if(i >= Obj_Button.Length) { continue; }

			edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();

			// カーソルがボタンのところで乗ったら、選択状態に
			if(i == Active_Cursor) {
				// The wrestler list is rebuilt only when the cursor lands on a new row, not every
				// frame.
				if(Before_Cursor == Active_Cursor) { continue; } // 前回と動かしてなかったら処理しない

				Before_Cursor = Active_Cursor;
				edit_button_team.Set_Active(true, TEAM.GROUP);

				if(Active_Cursor == 0) { // 団体直下の項目だったら
					m_wrestler_btn_num = dialog_wrestlerlist.ButtonOrganizationInit(FP_NewGameMemberSettingMenu.m_SelectOrganization);
				} else {
					// The group_numlist entry tells the wrestler list whether this row is a preset
					// (1000 and up) or a saved group index.
					m_wrestler_btn_num = dialog_wrestlerlist.ButtonGroupInit(group_numlist[Active_Cursor], FP_NewGameMemberSettingMenu.m_SelectOrganization);
				}
			} else {
				edit_button_team.Set_Active(false, TEAM.GROUP);
			}
		}
	}

    // ユーザーからの入力操作
    bool UserInput()
    {
        bool end_flg = false;

		// While the knob is being dragged, no other input is read this frame.
		if(Mouse_Drag_Input()) { return false; }

		// パッドの決定ボタンが押されたら
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			
			// A confirm with an empty wrestler list plays the sound but does nothing else.
			if(m_wrestler_btn_num == 0) {
				return end_flg;
			}

			Menu_MouseInput.RegistCancelButton(Obj_Button, true);
			// State 10 stops input until the controller calls SetState(1); no fade-out runs on
			// this path.
			m_proc = 10; // 決定したらこの画面終了
		
		} else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			
			// パッドでトップに戻る
			end_flg = true;
			// Returning true with flg_Cancel makes Update start the delay and fade-out.
			flg_Cancel = true;
			return end_flg;

		} else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)) { // プッシュでカーソル、リピートでスクロール
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			
			// Page up: from row 0 the result is -10 or less and wraps to the last row; from rows 1
			// to 9 it clamps to row 0.
			Active_Cursor -= 10; // ページ送り

			// 始点を越えたら始点に合わせる
			if(Active_Cursor < 0 && Active_Cursor > -10) {
				Active_Cursor = 0;
				mouse_pos = UpdateCursorPos(mouse_pos);
			}

			if(Active_Cursor <= -10) { 
				// カーソルを一番下にする
				Active_Cursor = button_max - 1;
				scroll_limit_num = Active_Cursor;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return false;

			} else if(Active_Cursor <= scroll_limit_num - MAX_LIST_BUTTON) {
				scroll_limit_num = Active_Cursor + 10;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}
			
		} else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)) { // プッシュでカーソル、リピートでスクロール
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

			// Page down: from the last row the sum reaches button_max + 9 and wraps to the top;
			// otherwise it clamps to the last row.
			Active_Cursor += 10; // ページ送り

			if(Active_Cursor >= (button_max + 10 - 1)) { // 始点に戻る
				Active_Cursor = 0;
				scroll_limit_num = MAX_LIST_BUTTON - 1;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return false;

			} else if(Active_Cursor > button_max - 1 && Active_Cursor < (button_max + 10 - 1)){
				Active_Cursor = button_max - 1;
			}

			scroll_limit_num = Active_Cursor;

			// If the cursor is still inside the current window, the window stays and the cursor
			// moves alone.
			if(before_scroll_limit_num > scroll_limit_num){
				scroll_limit_num = before_scroll_limit_num;
				return false;
			}

			mouse_pos = UpdateCursorPos(mouse_pos);
			before_scroll_limit_num = scroll_limit_num;

		} else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) { // プッシュでカーソル、リピートでスクロール
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			
			// 表示領域の先頭より上に行くならスクロール
			if(Active_Cursor == (scroll_limit_num - (MAX_LIST_BUTTON - 1))) {
				// When the cursor is on the window's top row, the window scrolls up one row before
				// the cursor moves.
				scroll_limit_num--;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}

			Active_Cursor--;

			// Rows 11 and above only move inside a scrolled window, so no wrap check is needed.
			if (Active_Cursor >= MAX_LIST_BUTTON) { // リストより上にいったら（リドロ防止)
				return end_flg;

			} else if (Active_Cursor < 0) {			// 始点に行ったら一番下に戻る

				Active_Cursor = button_max - 1;

				// スクロール領域を最後に持ってくる
				if(button_max < MAX_LIST_BUTTON) { return end_flg; }

				// Wrapping to the last row puts the window at the list's end.
				scroll_limit_num = button_max - 1;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}
			
		} else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) { // プッシュでカーソル、リピートでスクロール
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			
			// MEMO: 終点が画面外に行ったので上に戻った
			if(Active_Cursor == (button_max - 1) && button_max >= MAX_LIST_BUTTON) {
				// On lists of 11 or more rows, stepping down from the last row resets both cursor
				// and window to the top.
				Active_Cursor = 0;
				scroll_limit_num = MAX_LIST_BUTTON - 1;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return end_flg;
			}

			Active_Cursor++;

			if (Active_Cursor >= MAX_LIST_BUTTON) { // リストより下にいったら（リドロ防止)
				// Past row 10, the window end follows the cursor, unless the window already
				// extends past it.
				scroll_limit_num = Active_Cursor;
				if(before_scroll_limit_num > scroll_limit_num){
					scroll_limit_num = before_scroll_limit_num;
					return end_flg;
				}
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return end_flg;

			} else if (Active_Cursor > (button_max - 1)) { // 終点に行ったら始点に戻る
				// Short lists wrap to row 0 without scrolling.
				Active_Cursor = 0;
			}

		} else if (Mouse_Input()) { // マウスの処理
        	// Mouse_Input returns true only for a right-click cancel; the row at the cursor is
        	// still written to m_SelectGroup here.
        	end_flg = true;

			FP_NewGameMemberSettingMenu.m_SelectGroup = group_numlist[Active_Cursor];

		}

        return end_flg;
    }

	/// <summary>
	/// Moves a row index by as much as the window just moved: before 10, now 13 and cursor 5 give
	/// 8. It is left unchanged while Menu_MouseInput keeps the cursor.
	/// </summary>
	int UpdateCursorPos(int cursor) {
		if(Menu_MouseInput.flg_keep_cursor) { return cursor; }

		cursor = before_scroll_limit_num - cursor;

		return scroll_limit_num - cursor;
	}

	void ScrollBar_Shift(){
		int scroll_num = 0;
		Vector3 _pos = base_barpos;

        // Rows scrolled past the first window; 0 when unscrolled.
        scroll_num = scroll_limit_num - MAX_LIST_BUTTON + 1;
		if(scroll_num <= 0) {
			scroll_num = 0;
		}
		// The knob moves down barShift_num per scrolled row.
		_pos.y -= barShift_num * scroll_num;

		Obj_ScrollBar.transform.localPosition = _pos;
	}

	void Scroll_Shift(){
		int scroll_num = 0;
		Vector3 _pos = base_scrollpos;

        scroll_num = scroll_limit_num - MAX_LIST_BUTTON + 1;
        if(scroll_num <= 0) {
			scroll_num = 0;
		}
        // Content moves up one 40-unit row height per scrolled row, so the window's first row
        // lands at the top.
        _pos.y += 40.0f * scroll_num;
		
		Obj_Scroll.transform.localPosition = _pos;
	}

	// スクロールホイールの動き
	void ScrollWheel() {
		// Lists that fit in 11 rows ignore the wheel.
		if(button_max <= MAX_LIST_BUTTON){ return; } // スクロールしない場合は無効
		
		scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);
		
		// The wheel wraps: scrolling above the first window jumps to the end.
		if (scroll_limit_num < MAX_LIST_BUTTON - 1) {
			scroll_limit_num = button_max - 1;
		}

		// Scrolling past the end jumps back to the first window.
		if(scroll_limit_num > button_max - 1) {
			scroll_limit_num = MAX_LIST_BUTTON - 1;
		}

		before_scroll_limit_num = scroll_limit_num;
	}

	// マウスの入力
	bool Mouse_Input() {
		bool end_flg = false;
		int non_input = 0;

		// Buttons ignore the mouse while the knob is dragged.
		if(flg_drag_on) { return false; }

        // マウスのキャンセルボタンと画面上のキャンセルボタンが押されたら
        if (Input.GetMouseButtonDown (1)) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			
			// マウスの右クリックでトップに戻る
			flg_Cancel = true;
            // Right-click cancels from anywhere on the screen.
            return true;
        }

		for(int i=0; i<button_max; i++) {
			edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();

			// Each button reports on its own whether the pointer is over it; the wheel is read
			// only while the pointer is over a button.
			if(edit_button_team.InputMouse()) {
				// マウスが押された瞬間だったら
				if (Input.GetMouseButtonDown (0)) {
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

					// A click selects only when the highlighted row has wrestlers; it then ends
					// the dialog like the pad confirm.
					if(m_wrestler_btn_num > 0) {
						mouse_pos = i;
						Active_Cursor = mouse_pos;

						Menu_MouseInput.RegistCancelButton(Obj_Button, true);
						m_proc = 10; // 決定したらこの画面終了
						break;
					}
				}


				// スクロールホイールの動き
				ScrollWheel();


				// マウスのポインタがボタン上を動いたら
				if(i != mouse_pos) {
					// マウスのポインタの調整
					if(Active_Cursor == i) {
						// The pointer is over the already-highlighted row, so the cursor is only
						// synced without a sound.
						mouse_pos = Active_Cursor;
					} else {
						Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

						mouse_pos = i;
						Active_Cursor = mouse_pos;
					}
				}
			} else {
				non_input++;

				// When no button reports the pointer, mouse_pos becomes -1, so re-entering any row
				// counts as a move.
				if(non_input >= button_max) {
					mouse_pos = -1;
				}
			}
		}
		
		// A left press on the knob starts a drag that Mouse_Drag_Input handles from the next
		// frame.
		if(Obj_ScrollBar == Menu_MouseInput.GetHiTObject()) {
			if(Input.GetMouseButton(0)){
				flg_drag_on = true;
			}
			return false;
		}

		return end_flg;
	}

	// マウスのドラッグ処理
	bool Mouse_Drag_Input(){
		if(!flg_drag_on) { return false; }

		// While the left button is held, the knob offset from its top position is turned back into
		// a window end.
		if(Input.GetMouseButton(0)) {
			Menu_MouseInput.DragScrollBar(Obj_ScrollBar, false);

			float _y = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;

			_y /= barShift_num;
			// With 20 units per row, a knob 60 units down gives 3 + 10 = 13.
			scroll_limit_num = (int)_y + MAX_LIST_BUTTON - 1;

			if(scroll_limit_num < MAX_LIST_BUTTON - 1) {
				scroll_limit_num = MAX_LIST_BUTTON - 1;
			}
			if(scroll_limit_num > (button_max - 1)) {
				scroll_limit_num = button_max - 1;
			}

			// マウスのポインタの更新
			Active_Cursor = UpdateCursorPos(Active_Cursor);
			// The cursor has already been moved with the window, so the new window end becomes the
			// reference.
			before_scroll_limit_num = scroll_limit_num;
			return true;
		} 

		// Releasing the button ends the drag.
		flg_drag_on = false;
		return false;
	}

	void Awake(){
		Obj_Base_Plane = transform.Find("BasePlane").gameObject;

		Obj_Scroll    = transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
	    Obj_ScrollBar = transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;

		// Recorded before any scroll, as the unscrolled content position.
		base_scrollpos = Obj_Scroll.transform.localPosition;

		// NGUIのUIの原点が微妙に違うので
		Obj_Base_Plane.transform.localPosition = new Vector3(10.0f, 0.0f, 0.0f);

        // 自分で読みこむプレハブ
        prefab_button_team = Resources.Load("Interface/Prefab/Button_TeamList", typeof(GameObject)) as GameObject;
		
		// Obj_WrestlerList must be assigned before Awake, or this lookup fails.
		dialog_wrestlerlist = Obj_WrestlerList.GetComponent<Dialog_FPM_WrestlerList>();

		flg_Active = true;
	}

	/// <summary>
	/// Resets the window and pushes the unscrolled positions. Plane_alpha starts at 0, so the plane
	/// is transparent, and the object hides until SetState(0).
	/// </summary>
	void Start () {
		Active_Cursor = 0;
		scroll_num = 0;
		Before_Cursor = -1;
		scroll_limit_num = MAX_LIST_BUTTON - 1;
		before_scroll_limit_num = scroll_limit_num;
		Scroll_Shift();
		ScrollBar_Shift();

		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
		gameObject.SetActive(false);
	}
	
	void Init_Dialog_Confirm() {
		int LangID = (int)SaveData.GetLanguage();

		// The confirm dialog is created as a new copy under the dialog camera and destroyed again
		// by Delete_Dialog_Confirm.
		GameObject _temp = GameObject.Find("UI_Root_Dialog/UI_DialogCamera") as GameObject;

		GameObject _obj = Instantiate(Obj_Dialog_Confirm, _temp.transform) as GameObject;
		script_Dialog_Confirm = _obj.GetComponent<Dialog_OK>();
		script_Dialog_Confirm.Set_Label(FP_StringData.FP_WrestlerSettingWindow[LangID, 2]);
        script_Dialog_Confirm.Set_ButtonLabel(StringData.ReturnButton[LangID]);
        _obj.transform.position = Vector3.zero;
	}

	bool IsEnd_Dialog_Confirm() {
		return !script_Dialog_Confirm.flg_Active;
	}

	void Delete_Dialog_Confirm() {
		Destroy(script_Dialog_Confirm.gameObject);
		script_Dialog_Confirm = null;
	}
	
	/// <summary>
	/// The select dialog is an existing object: it is re-initialized and moved to y 0 to show.
	/// Check_Dialog_Select parks it at y -600 and returns its result.
	/// </summary>
	void Init_Dialog_Select() {
		int LangID = (int)SaveData.GetLanguage();

		script_Dialog_Select = Obj_Dialog_Select.GetComponent<Dialog_Select>();
		script_Dialog_Select.Init();
		script_Dialog_Select.Set_Label(FP_StringData.FP_WrestlerSettingWindow[LangID, 0]);
        script_Dialog_Select.Set_ButtonLabel(StringData.Decide[LangID], StringData.Cancel[LangID]);

		// RenderTextureの逆光対策
		Vector3 _pos = Obj_Dialog_Select.transform.position;
		Obj_Dialog_Select.transform.position = new Vector3(_pos.x, 0.0f, _pos.z);
    }

	bool IsEnd_Dialog_Select() {
		return !script_Dialog_Select.flg_Active;
	}

	bool Check_Dialog_Select() {
		// RenderTextureの逆光対策
		Vector3 _pos = Obj_Dialog_Select.transform.position;
		Obj_Dialog_Select.transform.position = new Vector3(_pos.x, -600.0f, _pos.z);
		return script_Dialog_Select.GetResult();
	}

	/// <summary>
	/// Input and scrolling run only in state 1. States 10 and 5 wait for the controller.
	/// </summary>
	void Update () {
		switch(m_proc) {
			case 0:
				if(Update_AlphaAnim(false)) {
					m_proc++;
				}
				break;

			case 1:
				if(UserInput()) {
					// Only a cancel leads to the fade-out; other true results leave the state
					// unchanged.
					if(flg_Cancel) {
						delay = 0.0f;
						m_proc++;
					}
				}
				// Applying position, scrollbar and highlight every frame keeps them in step with
				// changes from pad, wheel or drag.
				Scroll_Shift();
				ScrollBar_Shift();
				ChangeState();
				break;

			case 10:
				// 制御主に渡します
				break;

			case 11:
				if(IsEnd_Dialog_Confirm()) {
					Delete_Dialog_Confirm();
					m_proc = 1;
				}
				break;
            // Holds about 0.25 s before the fade-out starts.
            case 2:
                delay += Time.deltaTime;
                if (delay > 0.25f) {
                    m_proc++;
                }
                break;
            case 3:
			    if(Update_AlphaAnim(true)) {
				    m_proc++;
			    }
			    break;

		    case 4:
			    // 初期化
			    Before_Cursor = -1;
			    Active_Cursor = 0;
				scroll_limit_num = MAX_LIST_BUTTON - 1;
				before_scroll_limit_num = scroll_limit_num;
				// Cursor and window return to the top, and the wrestler list is reset to the
				// organization-level entry for the next opening.
				m_wrestler_btn_num = dialog_wrestlerlist.ButtonOrganizationInit(FP_NewGameMemberSettingMenu.m_SelectOrganization);
			    // Update stops once the object is inactive, so state 5 holds until SetState(0).
			    gameObject.SetActive(false);
			    flg_Active = false;

			    m_proc++;
			    break;

		    case 5:
			    // バグよけ
			    break;
        }		

	}

	// 制御への返答
	public bool SetState(int state) {
	
		// State 0 (re)opens the dialog; state 1 is accepted only while waiting in state 10 after a
		// confirm.
		switch(state) { 
			case 0: // 起動
				m_proc = 0;
				InitGroupButton();
				scroll_num = -1; // 新しいボタンの表示状態を必ず更新する
				gameObject.SetActive(true);
				flg_Active = true;
				flg_Cancel = false;
				return true;
	
			case 1: // 終了 
				if(m_proc == 10) {
					foreach(GameObject _obj in Obj_Button) {
						Menu_MouseInput.RemoveReturnButton(_obj, true);
					}
					// Unregisters the buttons registered at confirm and resumes input without
					// hiding the dialog.
					m_proc = 1; // 待機状態に戻す
					return true;
				}
				break;
		}
		
		return false;
	}

	// 制御からのアクセス
	public int GetState() {
		// -1 is reported only after a cancel has fully faded out and hidden the dialog.
		if(m_proc == 5) {
			if(flg_Cancel) {
				return -1; // トップに戻る
			}
		}
		else if(m_proc == 10) {
			// 1 means a row was confirmed and the dialog waits for SetState(1).
			return 1; // 画面終了
		}
		// 0 while the dialog is busy, idle without a cancel, or waiting on the confirm dialog.
		return 0;
	}
}
