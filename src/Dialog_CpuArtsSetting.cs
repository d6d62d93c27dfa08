/*
 * Builds a scrolling list of 92 buttons and lets the player pick one with the pad or the mouse.
 * The first button is a "not used" entry, and each of the others shows a skill slot name with the
 * skill equipped in it. Awake creates and places every button under one scroll plane. Update then
 * runs a sequence: fade in, poll input each frame until a choice or cancel, wait 0.25 s, fade out,
 * then clear flg_Active. scroll_limit_num is the bottom row of the ten-row window and drives which
 * buttons are shown, the scroll offset and the arrows. The outcome is left in result.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Dialog_CpuArtsSetting : MonoBehaviour
{
	/// <summary>
	/// Button 0 is the "not used" entry; buttons 1..91 map to skill slots 0..90.
	/// </summary>
	const int REGISTER_BUTTON_MAX = 92;
	/// <summary>
	/// Number of rows visible in the scroll window at once.
	/// </summary>
	const int MAX_LIST_BUTTON = 10;
	/// <summary>
	/// Highest button index (91); cursor movement wraps between 0 and this.
	/// </summary>
	const int max_list_cpuarts_setting = REGISTER_BUTTON_MAX - 1;
	
	// ゲッター/セッター用.
	public bool flg_Active = false;
	public bool flg_Return = false;

	// コンポーネント.
	private GameObject Obj_Base_Plane;
	private GameObject Obj_Scroll;
	private GameObject[] Obj_Button;
	private GameObject[] Obj_Cursor;
	
	GameObject prefab_button_cpuarts;

	// 入力用
	int Active_Cursor = 0;
	/// <summary>
	/// Index of the button the mouse last hovered, or -1 when it is over none.
	/// </summary>
	int mouse_pos = 0;
	/// <summary>
	/// Added to Active_Cursor to pick the button when deciding; nothing in this class changes it
	/// from 0.
	/// </summary>
	int scroll_num = 0;
	/// <summary>
	/// Bottom visible row: once it reaches 10 the window shows scroll_limit_num-9 through
	/// scroll_limit_num, otherwise rows 0..9.
	/// </summary>
	int scroll_limit_num = 0;

	float Plane_alpha = 0;
	float move_time = 0;
	/// <summary>
	/// Button index minus one (so slot number, -1 for "not used"), or -2 when cancelled.
	/// </summary>
	public int result = 0;

	Button_CpuArts edit_button_cpuarts;
	Vector3 base_pos;
	Vector3[] base_curosrpos;

	/// <summary>
	/// Window bottom from the previous move; lets downward moves keep the window still while the
	/// cursor is inside it, and gives UpdateCursorPos the old reference point.
	/// </summary>
	int before_scroll_limit_num = 0;
	/// <summary>
	/// Sequence step for Update: 0 fade in, 1 input, 2 delay, 3 fade out, 4 finish, 5 idle.
	/// </summary>
	int Seq = 0;
	float delay = 0f;

	void Awake()
	{
		// 透明.
		Obj_Base_Plane = transform.Find("BasePlane").gameObject;

		// スクロールプレート.
		Obj_Scroll = transform.Find("BasePlane/ScrollView/BasePlane").gameObject;

		// ボタン.
		Obj_Button = new GameObject[REGISTER_BUTTON_MAX];

		// カーソル
		Obj_Cursor = new GameObject[2];

		base_pos = Obj_Scroll.transform.localPosition;

		prefab_button_cpuarts = (GameObject)Resources.Load ("Interface/Prefab/Button_CpuArts", typeof(GameObject));

		// Button i ends up at y = 380 - 40*i inside the scroll plane.
		Vector3 pos = new Vector3 (37.0f, 380.0f, 0.0f);

		ChangeCommand.InitPad(PadPort.Pad1);

		// 頭悪いので、ボタンをすべて生成してを非アクティブにする.
		for (int i = 0; i < REGISTER_BUTTON_MAX; i++) 
		{
			// Every button is created up front; ChangeState later hides those outside the ten-row
			// window.
			Obj_Button[i] = (GameObject)Instantiate (prefab_button_cpuarts);

			edit_button_cpuarts = Obj_Button[i].GetComponent<Button_CpuArts>();

			string[] none_stri = new string[2] {"設定しない","Not Used"};

			// ボタンにスキルスロットの名前を設定.
			if(i == 0)
			{
				// The language setting indexes the two-entry label array.
				edit_button_cpuarts.SetLabel(string.Empty,none_stri[(int)SaveData.inst.optionSettings.language]);
			}
			else
			{
				SkillID skill_id = Dialog_Create.wparam.skillSlot[i-1]; // スキルIDは配列の先頭からではないので、1引く.
				SkillSlotData skill_slot = SkillSlotDataMan.GetSkillSlotData((SkillSlotEnum)(i-1));

				string nickname = ChangeCommand.ChangeCommandName(skill_slot.name[ (int)SaveData.inst.optionSettings.language ]);

				// スキルを装備していないなら、設定しないと表示.
				string skillname = DataBase.GetSkillName(skill_id);
				// Replaces the database's "Nonuse" text with the English label.
				if (skillname == "Nonuse")
					skillname = "Not Used";

				edit_button_cpuarts.SetLabel(nickname, skillname);
			}

			// Parenting under the scroll plane lets Scroll_Shift move all buttons by moving one
			// transform.
			Obj_Button[i].transform.parent = Obj_Scroll.transform;
			Obj_Button[i].transform.localPosition = pos;
			Obj_Button[i].transform.localScale = Vector3.one;
			pos.y -= 40.0f;
		}

		base_curosrpos = new Vector3[Obj_Cursor.Length];
		string cursor_name = "Up";

		// カーソル.
		for (int i = 0; i < Obj_Cursor.Length; i++) 
		{
			// Index 0 gets the Up arrow and index 1 the Down arrow.
			Obj_Cursor[i] = transform.Find("BasePlane/Cursor/"+cursor_name).gameObject;
			base_curosrpos[i] = Obj_Cursor[i].transform.localPosition;

			cursor_name = "Down";
		}

		flg_Active = true;
	}
	
	/// <summary>
	/// Takes a slot number and adds one to get the button index. For example, num 12 gives cursor
	/// 13, which is past row 9, so the window becomes 4..13 and the plane shifts up 160 units.
	/// </summary>
	public void Get_Cursor(int num)
	{
		num++;
		Active_Cursor = num;
		
		// リストの数が限界値を超えていたら、シフトする.
		if(Active_Cursor > MAX_LIST_BUTTON - 1)
		{
			scroll_limit_num = Active_Cursor;
			
			before_scroll_limit_num = scroll_limit_num;
			ChangeState();
			Scroll_Shift();
			ScrollCursor_Shift();
		}
		else
		{
			scroll_limit_num = MAX_LIST_BUTTON - 1;
			before_scroll_limit_num = scroll_limit_num;
		}
    }

	/// <summary>
	/// Fade in rises by 10 per second (about 0.1 s to full); fade out multiplies by 0.8 each frame
	/// until below 0.02. Either way it returns true only on the frame it finishes.
	/// </summary>
	bool Update_AlphaAnim(bool flg)
	{
		bool result = false;

		// 表示アニメ.
		if (!flg)
		{
			Plane_alpha += Time.deltaTime * 10.0f;

			if (Plane_alpha > 1.0f)
			{
				result = true;
				Plane_alpha = 1.0f;
			}
		}
		else
		{
			// 消去アニメ.
			Plane_alpha *= 0.8f;
			
			if (Plane_alpha < 0.02f)
			{
				result = true;
				Plane_alpha = 0;
			}
		}
		
		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
		
		return result;
	}

	// ボタンの表示と、非表示.
	void ChangeState()
	{
		int min = 0;							// 表示の枠内の上限.初期状態は0
		int max = MAX_LIST_BUTTON;				// 表示の枠外の下限.

		if(scroll_limit_num >= MAX_LIST_BUTTON)
		{
			// With scroll_limit_num 15: min 6, max 16, so buttons 6..15 are active.
			min = scroll_limit_num - (MAX_LIST_BUTTON-1);
			max = scroll_limit_num + 1;
		}

		for (int i = 0; i < REGISTER_BUTTON_MAX; i++) 
		{
			if(min <= i && max > i)
			{
				Obj_Button[i].SetActive(true);
			}

			else
			{
				Obj_Button[i].SetActive(false);
			}
		}

		// Only the button at Active_Cursor gets the highlighted state.
		for (int i = 0; i < REGISTER_BUTTON_MAX; i++) 
		{
			edit_button_cpuarts = Obj_Button[i].GetComponent<Button_CpuArts>();
			
			// カーソル位置を同じに
			if(i == Active_Cursor)
			{
				edit_button_cpuarts.ChangeState(true);
			}
			
			else
			{
				edit_button_cpuarts.ChangeState(false);
			}
		}
	}

	// リストスクロール
	void Scroll_Shift()
	{
		int num = 0;

		Vector3 pos = base_pos;

		// Rows hidden above the window; 40 units each, matching the button spacing.
		num = scroll_limit_num - (MAX_LIST_BUTTON - 1);

		// すくなかったら0にしちゃう.
		if (num <= 0)
			num = 0;

		pos.y += 40.0f * num;

		Obj_Scroll.transform.localPosition = pos;
	}

	void ScrollCursor_Shift()
	{
		// move_time grows 8 per second and resets past 4, so the arrows bob up to 4 units outward
		// about twice a second.
		move_time = move_time + Time.deltaTime * 8.0f;
		int i = 0;

		// カーソルの位置を変更する
		for (i = 0; i < Obj_Cursor.Length; i++) 
		{
			Obj_Cursor[i].SetActive(true);
			Vector3 pos = base_curosrpos[i];
			
			if (i == 0)
			{
				pos.y += move_time;
			}
			else
			{
				pos.y -= move_time;
			}

			// 位置を変更.
			Obj_Cursor[i].transform.localPosition = pos;
		}

		// 矢印を非表示にする.
		if (scroll_limit_num == 0 || scroll_limit_num == (MAX_LIST_BUTTON - 1))
		{
			// Up arrow hidden when the window is at the top.
			Obj_Cursor[0].SetActive(false);
		}

		if (scroll_limit_num == max_list_cpuarts_setting)   // Max
		{
			// Down arrow hidden when the window bottom is the last button.
			Obj_Cursor[1].SetActive(false);
		}
		
		if (move_time > 4.0f)
		{
			move_time = 0.0f;    
		}
	}

    bool UserInput()
	{
		bool result = false;

		// 常に変更したらコマンドとスクロールの状況を変える.
		ChangeState();
		Scroll_Shift();
		ScrollCursor_Shift();

		// 上へスクロール(10個分)
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE);
			
			// 10こ上へスクロール.
			Active_Cursor = Active_Cursor - MAX_LIST_BUTTON;
			
			// リストスクロール.
			if(Active_Cursor < 0 && Active_Cursor > -(MAX_LIST_BUTTON))
			{
				// A page up from within the first page stops at 0, e.g. cursor 5 becomes 0.
				Active_Cursor = 0;
				mouse_pos = UpdateCursorPos(mouse_pos);
			}
			
			// 要素数が足りなかったら一番下に.
			if(Active_Cursor <= - (MAX_LIST_BUTTON))
			{
				// Only from cursor 0 (0-10 = -10): wraps to the last button with the window at the
				// bottom.
				Active_Cursor = max_list_cpuarts_setting;
				scroll_limit_num = Active_Cursor;
				
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}
			
			// 元々の位置より少なかったらそこまで戻す.
			if(Active_Cursor <= scroll_limit_num - MAX_LIST_BUTTON)
			{
				// With window bottom 30 and cursor 25 going to 15: 15 <= 20, so the bottom becomes
				// 24 and the window 15..24.
				scroll_limit_num = Active_Cursor + (MAX_LIST_BUTTON-1);
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}
			
			return false;	// ループ防止
		}
		
		// 下へスクロール(10個分)
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			Active_Cursor = Active_Cursor + MAX_LIST_BUTTON;
			
			// リストスクロール.
			if (Active_Cursor >= max_list_cpuarts_setting+MAX_LIST_BUTTON) 
			{
				// Reached only when the cursor was already 91 (91+10 = 101): wraps to the top.
				Active_Cursor = 0;
				scroll_limit_num = (MAX_LIST_BUTTON -1);
				
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}
			
			// 右端の一列へ
			if(Active_Cursor > max_list_cpuarts_setting && Active_Cursor < max_list_cpuarts_setting+MAX_LIST_BUTTON)
			{
				// A page past the end lands on the last button, e.g. 85 becomes 91.
				Active_Cursor = max_list_cpuarts_setting;
			}
			
			scroll_limit_num = Active_Cursor;
			
			// 元々の位置より多かったらそこまで戻す.
			if(before_scroll_limit_num > scroll_limit_num)
			{
				// The cursor is still inside the current window, so the window stays put and
				// mouse_pos is left unchanged.
				scroll_limit_num = before_scroll_limit_num;
				return false;
			}
			
			mouse_pos = UpdateCursorPos(mouse_pos);
			before_scroll_limit_num = scroll_limit_num;
			return false;	// ループ防止
		}

		// 上へスクロール
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			Active_Cursor--;
			
			// The cursor stepped one row above the window's top, so the window follows it up one
			// row.
			if(Active_Cursor == scroll_limit_num - MAX_LIST_BUTTON)
			{
				scroll_limit_num--;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}
			
			if(Active_Cursor < 0)
			{
				// Stepping up from 0 wraps to the last button with the window at the bottom.
				Active_Cursor = max_list_cpuarts_setting;
				scroll_limit_num = Active_Cursor;

				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}
		}

		// 下へスクロール
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			Active_Cursor++;
			
			if(Active_Cursor > max_list_cpuarts_setting)
			{
				Active_Cursor = 0;
				scroll_limit_num = (MAX_LIST_BUTTON -1);
				
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;

				return result;
			}
			
			// Moving down makes the cursor the candidate window bottom; the check below keeps the
			// old window if it is lower.
			scroll_limit_num = Active_Cursor;
			
			// 元々の位置より多かったらそこまで戻す.
			if(before_scroll_limit_num > scroll_limit_num)
			{
				scroll_limit_num = before_scroll_limit_num;

				return result;
			}
			
			mouse_pos = UpdateCursorPos(mouse_pos);
			before_scroll_limit_num = scroll_limit_num;
		}
		
		// 決定処理.
		else
		{
			// Reached only on frames with no cursor movement.
			edit_button_cpuarts = Obj_Button[Active_Cursor + scroll_num].GetComponent<Button_CpuArts>();
			
			if(edit_button_cpuarts.flg_Active == false)
			{
				result = true;
				// Button index to slot number; button 0 gives -1.
				int num = (Active_Cursor + scroll_num)-1;
				this.result = num;	// スキルスロット値一時保存用
			}

			// キャンセル処理
			if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
			{
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
				this.result = -2;

				result = true;
			}
			
			if(Mouse_Input())
				result = true;
		}
		
		return result;
	}
	
	/// <summary>
	/// Keeps the mouse at the same offset from the window bottom after a scroll. For example, old
	/// bottom 20, mouse 18, new bottom 21 gives offset 2 and returns 19. When
	/// Menu_MouseInput.flg_keep_cursor is set, the position is returned unchanged.
	/// </summary>
	int UpdateCursorPos(int cursor)
	{
		// スクロールしても位置が変わらないとき.
		if(Menu_MouseInput.flg_keep_cursor)
		{
			return cursor;
		}
		// スクロールしたら現在位置は変わるので、それをもとにして、カーソル位置を変更.
		else
		{
			// 一度現在地から相対位置を割り出す.
			cursor = before_scroll_limit_num - cursor;
			
			// 相対位置から実際をの座標を計算する.
			return scroll_limit_num - cursor;
		}
	}

	void ScrollWheel()
	{
		// Wheel movement wraps the window: below row 9 jumps to the bottom, past 91 jumps back to
		// 9.
		scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);

		// 要素の数に合わせて変更.
		if (scroll_limit_num < (MAX_LIST_BUTTON-1))
		{
			scroll_limit_num = max_list_cpuarts_setting;
		}

		if (scroll_limit_num > max_list_cpuarts_setting)
		{
			scroll_limit_num = (MAX_LIST_BUTTON -1);
		}
		
		before_scroll_limit_num = scroll_limit_num;
	}

	bool Mouse_Input()
	{
		// マウスからの入力
		//-----------------------------------------------------
		int num = 0;
		
		if(Menu_MouseInput.Input_Return())
		{
			// The return input counts as a cancel.
			result = -2;
			return true;
		}
		
		for (int i = 0; i < REGISTER_BUTTON_MAX; i++) 
		{
			// ボタンが選択されていたら.
			Button_CpuArts mouse_input = Obj_Button[i].GetComponent<Button_CpuArts> ();

			if (mouse_input.InputMouse())
			{
				// The wheel only scrolls while the mouse is over some button.
				ScrollWheel();
				
				// 左クリック.
				if(Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE);
					// カーソルがアクティブの状態からクリックしても、ゲームがストップしてしまう.
					// ボタンをクリックした時に、マウスポジションを変更
					if(i != Active_Cursor)
					{
						mouse_pos = i;
						Active_Cursor = mouse_pos;
						ChangeState();
					}
					
					// A click picks the clicked button directly; result is its index minus one.
					result = Active_Cursor-1;
					return true;
				}
				
				// マウスカーソルが同じ位置なら何もしない.
				if(i == mouse_pos) 
					continue;
				
				// マウスとカーソルが同じならそのまま.
				if(Active_Cursor == i)
				{
					mouse_pos = Active_Cursor;
				}
				// 違うならマウスポジションに変更.
				else
				{
					Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
	
					mouse_pos = i;
					Active_Cursor = mouse_pos;
					ChangeState();
				}
			}
			
			// ボタン以外にカーソルがあるかどうか.
			else
			{
				num++;
				
				// The count reaches 92 only when no button reported the mouse over it this frame.
				if(num >= REGISTER_BUTTON_MAX)
				{
					// マウスカーソルがボタンの位置のどこにもなかったら、マウスポジションを-1.
					// カーソルの位置とマウスポジションを同じ位置に持って行くと、誤作動を起こす.
					mouse_pos = -1;
				}
			}
		}
		
		// ボタン以外をクリック.
		if(Input.GetMouseButtonDown(0))
		{
			// A click that hit no button counts as a cancel.
			result = -2;
			return true;
		}
		
		return false;
	}
	
	void Start()
	{
		// Runs one frame of fade in and draws the initial window and arrows before Update takes
		// over.
		Update_AlphaAnim(false);
		move_time = 0;
		ChangeState();
		ScrollCursor_Shift();
	}

	void Update()
	{
		switch (Seq) 
		{
		case 0:
			if(Update_AlphaAnim(false))
				Seq++;
			break;
		case 1:
			if (UserInput())
			{
				delay = 0.0f;
				Seq++;
			}
			break;
		case 2:
			// 消えアニメの時間.
			delay += Time.deltaTime;
			
			// Waits 0.25 s after the decision before the fade-out starts.
			if(delay > 0.25f)
				Seq++;
			break;
		case 3:
			if(Update_AlphaAnim(true))
				Seq++;
			break;
		case 4:
			// flg_Active goes false once the fade-out is done; step 5 then does nothing.
			flg_Active = false;
			Seq++;
			break;
		case 5:
			break;
		default:
			break;
		}
	}
}
