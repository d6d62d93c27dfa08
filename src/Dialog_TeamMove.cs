/*
 * Shows the save data's organizations, each followed by the groups assigned to it, as a scrolling
 * list of buttons, and lets the player move one row to reorder organizations or reassign and
 * reorder groups. Awake sizes the button array from the save lists, Start loads the button prefab
 * asynchronously and builds the rows through ButtonInit, and Update steps through Seq: fade in,
 * handle input, wait, fade out, then clear flg_Active. Input runs in two modes: SelectOrg picks a
 * row by pad, keys or mouse, and SelectDest moves it one step at a time. Each step calls
 * SortChange, which rewrites dispOrder_Organization, dispOrder_Group or a group's organizationID
 * in SaveData, destroys every button and rebuilds the list. Cursor, scroll bar, content offset and
 * row visibility all read the shared scroll_limit_num, the index of the last visible row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class Dialog_TeamMove : MonoBehaviour
{
	/// <summary>
	/// SelectOrg chooses which row to move; ButtonSelected switches to SelectDest, where each
	/// cursor step moves that row until confirm or cancel.
	/// </summary>
	enum SelectMode
	{
		SelectOrg = 0,
		SelectDest,
	}

	/// <summary>
	/// Rows visible at once. The literal 13 used throughout is this minus one, so scroll_limit_num
	/// 13 shows rows 0 to 13.
	/// </summary>
	const int MAX_LIST_BUTTON = 14;


	/// <summary>
	/// Becomes true in Start only after the prefab has loaded and the buttons exist.
	/// </summary>
	public bool	startEndFlag = false;

	/// <summary>
	/// Highlighted row index into Obj_Button and btnInfo. While an organization is being moved it
	/// counts organization rows only, as returned by GetButtonPos_Org.
	/// </summary>
	public int Active_Cursor;
	public bool flg_Active			= false;				// メニュー実行中かフラグ
	/// <summary>
	/// Set by right-click or the cancel key; while creating a team it also marks that the new entry
	/// was removed.
	/// </summary>
	public bool flg_Cancel = false;
	/// <summary>
	/// When true, cancelling in SelectDest removes the last entry of organizationList or groupList
	/// and advances Seq to close.
	/// </summary>
	public bool flg_CreateTeam = false;						// チーム新規作成時はtrue

	GameObject	Obj_Base_Plane;
	GameObject Obj_Scroll;
	ScrollBarController Obj_ScrollBar;
	GameObject[] Obj_Button;

	GameObject prefab_button_team;

	/// <summary>
	/// Groups plus organizations, each minus one because entry 0 of each list gets no button; only
	/// organizations minus one while groups are collapsed. Example: 5 groups and 4 organizations
	/// give 7 buttons.
	/// </summary>
	int button_max = 1;										// ボタン最大数

	/// <summary>
	/// In SelectDest, the row the cursor held before the latest step; SortChange and
	/// SortChangeGroup treat it as the source position.
	/// </summary>
	int Before_Cursor;										// 最後にスクロールしたカーソル座標
	/// <summary>
	/// After ButtonSelected this holds the organization or group ID being moved, not a row index;
	/// ButtonInit matches it to re-highlight the moved row.
	/// </summary>
	public int Memory_Cursor;								// 現在選択してるカーソル（UI上の座標ではない）
	/// <summary>
	/// Row of the moved item, refreshed by each rebuild; Active_Cursor returns to it when
	/// SelectDest ends.
	/// </summary>
	int Now_Curosr;											// 現在カーソル位置
	/// <summary>
	/// -1 when the pointer is over no button.
	/// </summary>
	int mouse_pos;											// マウスで選択しているカーソル位置
	/// <summary>
	/// Last scroll_limit_num that ChangeScroll applied; starts at 0, so the first call always sets
	/// visibility.
	/// </summary>
	int scroll_num;											// 現在スクロールしている座標

	/// <summary>
	/// Index of the last visible row. Keys, the wheel and the scroll-bar drag all write it, and
	/// Scroll_Shift, ScrollBar_Shift and ChangeState read it every frame.
	/// </summary>
	public int scroll_limit_num = 0;						// 最大表示できるボタン数

	/// <summary>
	/// Starts at 0 and is pushed to the base plane's color by Update_AlphaAnim.
	/// </summary>
	float Plane_alpha;

	SelectMode selMode = SelectMode.SelectOrg;				// 現在の操作モード
	bool flg_select_organization;							// 団体入れ替え
	bool flg_select_group;									// 集団入れ替え
	bool flg_store_group;									// 集団ボタン_格納
	/// <summary>
	/// Content position with no scrolling; Scroll_Shift offsets from it.
	/// </summary>
	Vector3 base_scrollpos;

	/// <summary>
	/// One entry per row, indexed with the same row index as Obj_Button.
	/// </summary>
	List<Dialog_TransferWrestler.ButtonInfo> btnInfo;
	int btnNum_Org;		// 画面上に見えている団体数
	int btnNum_Group;	// 画面上に見えている集団数
	/// <summary>
	/// Previous scroll_limit_num. Downward moves compare against it so the view never jumps back
	/// up, and UpdateCursorPos uses the difference to shift the cursor.
	/// </summary>
	int before_scroll_limit_num;


	Guide			GuideScript;
	// ステート
	int Seq = 0;
	/// <summary>
	/// Seconds spent in Seq 2; reset to 0 whenever Seq is advanced into that stage.
	/// </summary>
	float delay = 0.0f;


	/// <summary>
	/// Runs before Start, so the array and scroll bar are sized here while the buttons themselves
	/// are created in ButtonInit once the prefab loads.
	/// </summary>
	void Awake()
	{
		GameObject g = GameObject.Find( "Guide" );
		if ( g != null ) {
			GuideScript			= (Guide)g.GetComponent("Guide");
		}

		if( GuideScript != null ) {
			GuideScript.SetInfoh( GlobalParam.IFH_VAL.infoh_067_00 );
		}
		button_max = 1;
		Obj_Base_Plane = transform.Find("BasePlane").gameObject;
		// Stays hidden until ScrollBar_Shift activates it from Update_Exec.
		Obj_Base_Plane.SetActive(false);
		Obj_Scroll = transform.Find("BasePlane/ScrollView/BasePlane").gameObject;

		Obj_Base_Plane.transform.localPosition = new Vector3(10, 0, 0);

		// Both lists skip index 0, matching ButtonInit's loops that start at 1.
		button_max = SaveData.GetInst().groupList.Count - 1 + (SaveData.GetInst().organizationList.Count - 1);	// 選択できる数

		Obj_Button = new GameObject[button_max];

		base_scrollpos = Obj_Scroll.transform.localPosition;

		flg_Active = true;

		Active_Cursor = 0;
		Memory_Cursor = -1;
		selMode = SelectMode.SelectOrg;

		Init_ScrollBar();
	}

	IEnumerator Start()
	{
		// Keeps Update from touching Obj_Button entries that are still null while the prefab
		// loads.
		enabled = false;
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Button_TeamList", delegate(object asset){
			prefab_button_team = asset as GameObject;
		}));

		// Starts the view at the top page, rows 0 to 13.
		scroll_limit_num = 13;
		before_scroll_limit_num = scroll_limit_num;
		enabled = true;

		startEndFlag = true;
		ButtonInit();
		// First fade-in step; Update's Seq 0 continues it.
		Update_AlphaAnim(false);
	}


	/// <summary>
	/// Called again after a collapse because button_max changes the scroll bar's range.
	/// </summary>
	void Init_ScrollBar() {
		Camera camera = GameObject.Find("UI_Root/UI_Camera").GetComponent<Camera>();
		Obj_ScrollBar = transform.Find("BasePlane/ScrollBar").gameObject.GetComponent<ScrollBarController>();
		Obj_ScrollBar.Init(camera, button_max, MAX_LIST_BUTTON, 0.0f);
	}


	//==============================================================================================
	// ボタンの初期化
	//==============================================================================================
	void ButtonInit() {
		// Walks organizations in display order from index 1. Each gets a button, followed, unless
		// groups are collapsed, by a button for every group whose organizationID matches, in
		// dispOrder_Group order. Rows start at y 256 and step down 40. New buttons start inactive;
		// ChangeState or CursorChangeState shows the visible ones.
		SaveData save = SaveData.inst;
	
		// ボタンの情報を作る
		btnInfo = Dialog_TransferWrestler.MakeButtonList(false);

		// 画面上に見えている団体・集団の数を調べる
		btnNum_Org = 0;
		btnNum_Group = 0;
		for (int i = 0; i < btnInfo.Count; i++) {
			if (btnInfo[i].btnKind == Dialog_TransferWrestler.BtnKind.Organization) {
				btnNum_Org++;
			} else if (btnInfo[i].btnKind == Dialog_TransferWrestler.BtnKind.Group) {
				btnNum_Group++;
			}
		}

		// ボタンの初期化
		Vector3 pos = new Vector3(0, 256, 0);
		// Counts group rows placed so far, so an organization's row is its own index plus the
		// groups above it.
		int offset = 0;

		List<int> order = new List<int>();	// 新しい集団の並び順
		// Entry 0 has no button but is kept first in the rebuilt order.
		order.Add(save.dispOrder_Group[0]);

		for (int i = 1; i < save.organizationList.Count; i++) {
			// Example: the first organization is row 0; if it has two groups, offset becomes 2 and
			// the second organization lands on row 1 + 2 = 3.
			int	button_no = (i - 1) + offset;
			int	group_no = 0;

			int orgNo = save.dispOrder_Organization[i];

			Obj_Button[button_no] = GameObject.Instantiate(prefab_button_team) as GameObject;
			GameObject	Obj	= Obj_Button[button_no];
			Obj.SetActive(false);
			Button_TeamList	Script	= (Button_TeamList)Obj.GetComponent("Button_TeamList");
			Script.Set_Active(false, TEAM.ORGANIZATION);
			Script.Set_Label(save.organizationList[orgNo].longName);

			// Parenting to the scroll content lets Scroll_Shift move every row together.
			Obj.transform.parent	= Obj_Scroll.transform;
			Obj.transform.localPosition	= pos;
			Obj.transform.localScale	= Vector3.one;

			if (flg_select_organization) {
				if (Memory_Cursor == orgNo) {
					Script.Set_Active(true, TEAM.ORGANIZATION);
					Now_Curosr = button_no;
					// Keeps the moved organization on screen: below the view it becomes the last
					// visible row, above it becomes the first.
					if (Now_Curosr > scroll_limit_num) {
						scroll_limit_num = Now_Curosr;
						before_scroll_limit_num = scroll_limit_num;
					}
					if (Now_Curosr < (scroll_limit_num - 13)) {
						scroll_limit_num = Now_Curosr + 13;
						before_scroll_limit_num = scroll_limit_num;
					}

					// 集団を格納しているかどうかを判定
					int count = 0;
					foreach (GroupInfo group in save.groupList) {
						if (orgNo == group.organizationID) {
							count++;
						}
					}
					if (flg_store_group) {
						count = 0;
					}

					// The first organization row shows only a down arrow, the last only an up
					// arrow.
					if (i == 1) {
						Script.CursorActive(CURSOR.DOWN, count);
					} else if (i == (save.organizationList.Count - 1)) {
						Script.CursorActive(CURSOR.UP, count);
					} else {
						Script.CursorActive(CURSOR.BOTH, count);
					}
				}
			}

			pos.y	-= 40;

			if (flg_store_group) {continue;}

			// Group rows follow their organization directly.
			group_no = button_no + 1;
			for (int j = 1; j < save.groupList.Count; j++) {

				int groupNo = save.dispOrder_Group[j];

				if (orgNo == save.groupList[groupNo].organizationID) {	// 団体に所属しているなら書く

					Obj_Button[group_no] = GameObject.Instantiate(prefab_button_team) as GameObject;
					Obj	= Obj_Button[group_no];
					Obj.SetActive(false);
					Script	= (Button_TeamList)Obj.GetComponent("Button_TeamList");
					Script.Set_Active(false, TEAM.GROUP);

					order.Add(groupNo);

					Script.Set_Label(save.groupList[groupNo].longName);
					Script.Set_GroupButton(300);

					Obj.transform.parent	= Obj_Scroll.transform;
					Obj.transform.localPosition	= pos;
					Obj.transform.localScale	= Vector3.one;

					if (flg_select_group)  {
						if (Memory_Cursor == groupNo) {
							Script.Set_Active(true, TEAM.GROUP);
							Now_Curosr = group_no;

							if ((i + offset) == (Obj_Button.Length - 1)) {
								Script.CursorActive(CURSOR.UP, 0);
							} else if ((i + offset) == 1) {
								Script.CursorActive(CURSOR.DOWN, 0);
							} else {
								Script.CursorActive(CURSOR.BOTH, 0);
							}
						}
					}

					pos.y	-= 40;
					offset++;
					group_no++;
				}
			}
		}

		// While collapsed, order holds only its first entry, so writing it back would drop every
		// group.
		if (!flg_store_group) {
			save.dispOrder_Group = order;
		}

		// During a move the SelectDest branch of Update_Exec does not call ChangeState, so the
		// rebuilt buttons are shown here.
		if (selMode == SelectMode.SelectDest) {
			CursorChangeState();
		}
	}



	//==============================================================================================
	// 操作１：（移動元選択モード）
	//==============================================================================================
	bool UserInput_SelectOrg()
	{
		// While the scroll bar is dragged, all other input is ignored for the frame. The method
		// returns true only on cancel, which makes Update_Exec advance Seq.
		if ( Mouse_Drag_Input() ) {
			return false;
		}

		//----------------------- キー入力処理 -----------------------

		// 決定キー入力（カーソル座標を移動する）
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			ButtonSelected( Active_Cursor );
			if( GuideScript != null ) {
				GuideScript.SetInfoh( GlobalParam.IFH_VAL.infoh_067_01 );
			}
			return false;
		}
		// キャンセルキー
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			flg_Cancel = true;
			return true;
		}
		// カーソル上移動キー入力（ページネーション）
		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) && GamePadMan.GetButton( PadPort.Any, ButtonAct.NextPage )) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// Landing between -9 and -1 clamps to row 0; -10 or less means the cursor was already
			// at row 0, so it wraps to the last row.
			Active_Cursor -= 10;
			if (( Active_Cursor < 0 ) && (Active_Cursor > -10)) {
				Active_Cursor = 0;
				mouse_pos = UpdateCursorPos(mouse_pos);
			}

			if ( Active_Cursor <= -10 ) {
				Active_Cursor = button_max - 1;
				scroll_limit_num = Active_Cursor;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}
			// If the cursor rose above the first visible row, scroll so it becomes the first
			// visible row.
			if (Active_Cursor <= scroll_limit_num - MAX_LIST_BUTTON) {
				scroll_limit_num = Active_Cursor + 13;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}
			return false;

		}
		// カーソル下移動キー入力（ページネーション）
		if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) && GamePadMan.GetButton( PadPort.Any, ButtonAct.NextPage )) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			Active_Cursor += 10;
			// A result of button_max + 9 or more means the cursor was already on the last row, so
			// it wraps to the top. Example: 30 rows, row 25 becomes 35 and clamps to 29; row 29
			// becomes 39 and wraps to 0.
			if (Active_Cursor >= button_max + 10 - 1 ) {
				Active_Cursor = 0;
				scroll_limit_num = 13;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}
			if ((Active_Cursor > button_max - 1) && (Active_Cursor < button_max + 10 - 1)) {
				Active_Cursor = button_max - 1;
			}
			// Makes the cursor the last visible row, but the view is never moved back up if it
			// already reaches further.
			scroll_limit_num = Active_Cursor;
			if (before_scroll_limit_num > scroll_limit_num) {
				scroll_limit_num = before_scroll_limit_num;
				return false;
			}
			mouse_pos = UpdateCursorPos(mouse_pos);
			before_scroll_limit_num = scroll_limit_num;
			return false;
		}
		// カーソル上移動キー入力
		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) ) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// On the first visible row, scroll up one before moving.
			if(Active_Cursor == scroll_limit_num - 13){
				scroll_limit_num--;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}
			Active_Cursor--;
			if ( Active_Cursor >= MAX_LIST_BUTTON ) return false;

			// Wraps to the last row; the view changes only when the list is longer than one page.
			if ( Active_Cursor < 0 ) {
				Active_Cursor = button_max - 1;
				if ( button_max < MAX_LIST_BUTTON ) return false;
				scroll_limit_num = button_max - 1;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}
			return false;
		}
		// カーソル下移動キー入力
		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) ) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			// Wrapping with a scroll reset only applies when the list fills a page; shorter lists
			// wrap through the check below.
			if (Active_Cursor == (button_max - 1) && (button_max >= MAX_LIST_BUTTON)) {
				Active_Cursor = 0;
				scroll_limit_num = 13;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}

			Active_Cursor++;
			// Past the first page the cursor becomes the last visible row, unless the view already
			// reaches further.
			if ( Active_Cursor >= MAX_LIST_BUTTON ) {
				scroll_limit_num = Active_Cursor;
				if (before_scroll_limit_num > scroll_limit_num) {
					scroll_limit_num = before_scroll_limit_num;
					return false;
				}
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}

			if ( Active_Cursor > (button_max - 1) ) {
				Active_Cursor = 0;
			}
			return false;
		}

		// Mouse input is polled only in frames where no key was handled.
		Mouse_Input();

		return false;
	}


	//==============================================================================================
	// 操作２：（移動先選択モード）
	//==============================================================================================
	bool UserInput_SelectDest()
	{
		//----------------------- キー入力処理 -----------------------

		// 決定キー入力
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) ) {
			// Returning true makes Update_Exec end the move and go back to SelectOrg.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			return true;
		}
		// キャンセルキー入力
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			// Removes the just-appended last entry of the list being edited and the value Count -
			// 1 from the matching display-order list.
			if (flg_CreateTeam) {
				flg_Cancel = true;
				if (flg_select_organization) {
					SaveData.GetInst().organizationList.RemoveAt(SaveData.GetInst().organizationList.Count - 1);
					SaveData.GetInst().dispOrder_Organization.Remove(SaveData.GetInst().dispOrder_Organization.Count - 1);
				} else {
					SaveData.GetInst().groupList.RemoveAt(SaveData.GetInst().groupList.Count-1);
					SaveData.GetInst().dispOrder_Group.Remove(SaveData.GetInst().dispOrder_Group.Count-1);
				}
			}
			return true;
		}
		// 集団ボタン格納に
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.XButton ) ) {
			// X toggles group collapse only while an organization is being moved.
			if (flg_select_group) {
				return false;
			}
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			CollapseGroupButtons();
			return false;
		}
		// カーソル上移動キー入力（ページネーション）
		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) && GamePadMan.GetButton( PadPort.Any, ButtonAct.NextPage )) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// Every step below ends in SortChange, which moves the item from Before_Cursor to the
			// new Active_Cursor in the save data and rebuilds the buttons.
			Before_Cursor = Active_Cursor;
			int num = 0;
			// The scroll-up threshold offset is 15 when moving an organization and 13 when moving
			// a group.
			if (flg_select_organization) {
				num = 15;
			} else {
				num = 13;
			}

			Active_Cursor -= 10;

			if (flg_select_organization) {
				// Landing between -9 and 0 goes to the top; a result of -10 or lower means the
				// cursor started at 0 and wraps to the last organization.
				if ((Active_Cursor <= 0) && (Active_Cursor > -10)) {
					Active_Cursor = 0;
					scroll_limit_num = 13;
					before_scroll_limit_num = scroll_limit_num;
					SortChange();
					return false;
				}

				if (Active_Cursor <= (0 - 10 + 1)) {
					Active_Cursor = btnNum_Org - 1;
					if (button_max < MAX_LIST_BUTTON) {
						SortChange();
						return false;
					}
					scroll_limit_num = button_max - 1;
					before_scroll_limit_num = scroll_limit_num;
					SortChange();
					return false;
				}
			}

			if (flg_select_group) {
				// Row 0 is always an organization, so a group stops at row 1; starting from row 1
				// gives -9 and wraps to the last row.
				if ((Active_Cursor < 1) && (Active_Cursor > (0 - 10 + 1))) {
					Active_Cursor = 1;
					scroll_limit_num = 13;
					before_scroll_limit_num = scroll_limit_num;
					SortChange();
					return false;
				}
				if (Active_Cursor <= (0 - 10 + 1)) {
					Active_Cursor = Obj_Button.Length - 1;
					if (button_max < MAX_LIST_BUTTON) {
						SortChange();
						return false;
					}
					scroll_limit_num = Active_Cursor;
					before_scroll_limit_num = scroll_limit_num;
					SortChange();
					return false;
				}
				if (Active_Cursor <= scroll_limit_num - num) {
					scroll_limit_num = Active_Cursor + 13;
					before_scroll_limit_num = scroll_limit_num;
				}
			}
			SortChange();
			return false;
		}
		// カーソル下移動キー入力（ページネーション）
		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) && GamePadMan.GetButton( PadPort.Any, ButtonAct.NextPage )) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			
			Before_Cursor = Active_Cursor;

			Active_Cursor += 10;

			if (flg_select_organization) {
				// Clamps to the last organization, or wraps to the top when the cursor was already
				// there.
				if ((Active_Cursor > (btnNum_Org - 1)) && (Active_Cursor < (btnNum_Org + 10 - 1))) {
					Active_Cursor = btnNum_Org - 1;
				}
				if (Active_Cursor >= ((btnNum_Org + 10 - 1))) {
					Active_Cursor = 0;
					scroll_limit_num = 13;
					before_scroll_limit_num = scroll_limit_num;
				}
			} else {
				if ((Active_Cursor > Obj_Button.Length - 1) && (Active_Cursor < (Obj_Button.Length + 10 - 1))) {
					Active_Cursor = Obj_Button.Length - 1;
				} if (Active_Cursor >= (Obj_Button.Length + 10 - 1)) {
					Active_Cursor = 0;
					scroll_limit_num = 13;
					before_scroll_limit_num = scroll_limit_num;
				}
			}
			// Scrolls down so the cursor is the last visible row, never scrolling back up.
			if ( Active_Cursor >= MAX_LIST_BUTTON ) {
				scroll_limit_num = Active_Cursor;
				if (before_scroll_limit_num > scroll_limit_num) {
					scroll_limit_num = before_scroll_limit_num;
					SortChange();
					return false;
				}
				before_scroll_limit_num = scroll_limit_num;
			}
			SortChange();
			return false;
		}
		// カーソル上移動キー入力
		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) ) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			Before_Cursor = Active_Cursor;
			int num = 0;
			if (flg_select_organization) {
				num = 15;
			} else {
				num = 13;
			}
			// At the threshold row, scroll up one before moving.
			if (Active_Cursor == scroll_limit_num - num) {
				scroll_limit_num--;
				before_scroll_limit_num = scroll_limit_num;
			}
			Active_Cursor--;
			if ( Active_Cursor >= MAX_LIST_BUTTON ) {
				SortChange();
				return false;
			}

			if (flg_select_organization) {
				// Reaching the first organization resets the view to the top page.
				if ((Active_Cursor == 0)) {
					scroll_limit_num = 13;
					before_scroll_limit_num = scroll_limit_num;
					SortChange();
					return false;
				}

				if ( Active_Cursor < 0 ) {
					Active_Cursor = btnNum_Org - 1;
					if ( button_max < MAX_LIST_BUTTON ) {
						SortChange();
						return false;
					}
					scroll_limit_num = button_max - 1;
					before_scroll_limit_num = scroll_limit_num;
					SortChange();
					return false;
				}
			}

			if (flg_select_group) {
				// A group passing row 1 wraps to the last row.
				if (Active_Cursor < 1) {
					Active_Cursor = Obj_Button.Length - 1;
					if (button_max < MAX_LIST_BUTTON) {
						SortChange();
						return false;
					}
					scroll_limit_num = Active_Cursor;
					before_scroll_limit_num = scroll_limit_num;
					SortChange();
					return false;
				}
			}
			SortChange();
			return false;
		}
		// カーソル下移動キー入力
		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) ) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			Before_Cursor = Active_Cursor;
			Active_Cursor++;

			if (flg_select_organization) {
				// Organizations wrap after the last organization row, groups after the last row of
				// all.
				if ( Active_Cursor > (btnNum_Org - 1) ) {
					Active_Cursor = 0;
					scroll_limit_num = 13;
					before_scroll_limit_num = scroll_limit_num;
				}
			} else {
				if ( Active_Cursor > (Obj_Button.Length - 1) ) {
					Active_Cursor = 0;
					scroll_limit_num = 13;
					before_scroll_limit_num = scroll_limit_num;
				}
			}

			if ( Active_Cursor >= MAX_LIST_BUTTON ) {
				scroll_limit_num = Active_Cursor;
				if (before_scroll_limit_num > scroll_limit_num) {
					scroll_limit_num = before_scroll_limit_num;
					SortChange();
					return false;
				}
				before_scroll_limit_num = scroll_limit_num;
			}
			SortChange();
			return false;
		}

		// Mouse input: a click on any button confirms, right-click cancels, and the wheel moves
		// the item.
		if (Cursor_ScrollWheel()) {return true;}
		return false;
	}

	//マウス入力
	private void Mouse_Input(){
		int count = 0;
		if (Obj_ScrollBar.IsDragging() ) {
			return;
		}

		// Right-click advances Seq directly into the closing wait instead of returning a value.
		if( Input.GetMouseButtonDown(1) )
		{//右クリックしたらキャンセル
			flg_Cancel = true;
			delay = 0.0f;
			Seq++;
			return;
		}

		// A click moves the cursor to the clicked row and selects it, entering SelectDest.
		// Hovering moves the cursor, with a sound only when the row differs from mouse_pos.
		for(int i = 0; i < button_max; i++)
		{
			Button_TeamList	Script;
			Script	= (Button_TeamList)Obj_Button[i].GetComponent("Button_TeamList");

			if(Script.InputMouse())
			{
				if (Input.GetMouseButtonDown(0)) {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					if (Active_Cursor != i) {
						mouse_pos = i;
						Active_Cursor = mouse_pos;
						ChangeState();
					}
					ButtonSelected(Active_Cursor);

					if (GuideScript != null) {
						GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_067_01);
					}

					break;
				} else {
					// The wheel scrolls only while the pointer is over a button.
					ScrollWheel();
					if ( i == mouse_pos ) {
						continue;
					} else if (Active_Cursor == i) {
						mouse_pos = Active_Cursor;
					} else {
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
						mouse_pos = i;
						Active_Cursor = mouse_pos;
					}
				}
			} else {
				// Reaches button_max only when no button is under the pointer.
				count++;
				if (count >= button_max) {
					mouse_pos = -1;
				}
			}
		}

		// Pressing on the scroll bar starts a drag, which Mouse_Drag_Input continues in later
		// frames.
		if (Obj_ScrollBar.IsHit(Menu_MouseInput.GetHiTObject())) {
			if (Input.GetMouseButton(0)) {
				Obj_ScrollBar.StartDrag();
			}
			return;
		}
	}

	bool Mouse_Drag_Input() {
		if (Obj_ScrollBar.IsDragging() ) {
			if (Input.GetMouseButton(0)) {
				// The bar sets the new last visible row; the cursor shifts by the same amount so
				// it stays on its screen row.
				scroll_limit_num = Obj_ScrollBar.Drag(false);
				Active_Cursor = UpdateCursorPos(Active_Cursor);
				before_scroll_limit_num = scroll_limit_num;
				return true;
			} else {
				Obj_ScrollBar.EndDrag();
			}
		}

		return false;
	}

	IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
	{
		// Polled once per frame until done; the callback then receives the loaded asset.
		ResourceRequest resReq = Resources.LoadAsync(path);
		while (!resReq.isDone) {
			yield return 0;
		}
		
		if (callback != null){
			callback(resReq.asset);
		}
	}

	// アルファアニメーション（メニューのフェードイン・フェードアウト）
	bool Update_AlphaAnim(bool flg)
	{
		bool	ret;

		ret	= false;

		// Fade in adds 0.1 per call and reports done on the call that passes 1.0. Fade out
		// multiplies by 0.8 until below 0.02: from 1.0 that takes 18 calls (0.8^17 is about
		// 0.0225, 0.8^18 about 0.018).
		if ( flg == false ) {
			Plane_alpha	+= 0.1f;
			if ( Plane_alpha > 1.0f ) {
				ret	= true;
				Plane_alpha	= 1.0f;
			}
		} else {
			Plane_alpha	*= 0.8f;
			if ( Plane_alpha < 0.02f ) {
				ret	= true;
				Plane_alpha	= 0.0f;
			}
		}

		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

		return	ret;
	}


	//座標のスクロール
	void	ChangeScroll( int top_no, int last_no )
	{
		// Visibility is only recomputed after scroll_limit_num changes. The range is top_no
		// inclusive to last_no exclusive.
		if( scroll_num == scroll_limit_num)
		{//スクロールしてなかったら何もしない
			return;
		}

		int i = 0;
		foreach(GameObject button in Obj_Button)
		{
			if(top_no <= i && last_no > i){
				button.SetActive(true);
			} else {
				button.SetActive(false);
			}
			i++;
		}
		scroll_num = scroll_limit_num;
	}

	//カーソルの変更
	void ChangeState()
	{
		// Example: scroll_limit_num 20 shows rows 7 to 20, so top_no is 7 and last_no is 21.
		int top_no	= 0;													// 先頭に描画しているボタン番号
		int last_no	= MAX_LIST_BUTTON;										// 最後に描画しているボタン番号

		if ( last_no > button_max ) {											// 描画上限が選択肢の最大数を超えていたら
			last_no	= button_max;											// 表示する上限を変更する
		}

		if (scroll_limit_num >= MAX_LIST_BUTTON) {
			top_no	= scroll_limit_num - 13;
			last_no	= scroll_limit_num + 1;
		}

		ChangeScroll( top_no, last_no );

		for ( int i = top_no; i < last_no; i++ ) {
			if (i >= Obj_Button.Length) { continue;}

			Button_TeamList	Script	= (Button_TeamList)Obj_Button[i].GetComponent("Button_TeamList");
			
			// Clears arrows on every visible row and highlights only the cursor row; organization
			// rows also get the organization highlight.
			Script.CursorActive(CURSOR.NONE, 0);

			Dialog_TransferWrestler.ButtonInfo bi = btnInfo[i];
			if ( i == Active_Cursor ) {
				Script.Set_Active(true, TEAM.GROUP);
				if (bi.btnKind == Dialog_TransferWrestler.BtnKind.Organization) {
					Script.Set_Active(true, TEAM.ORGANIZATION);
				}
			} else {
				Script.Set_Active(false, TEAM.GROUP);
				if (bi.btnKind == Dialog_TransferWrestler.BtnKind.Organization) {
					Script.Set_Active(false, TEAM.ORGANIZATION);
				}
			}
		}
	}

	/// <summary>
	/// Only activates the buttons in the visible window, with the same window rule as ChangeState;
	/// it neither hides other rows nor changes highlights.
	/// </summary>
	public void CursorChangeState() {
		int top_no	= 0;													// 先頭に描画しているボタン番号
		int last_no	= MAX_LIST_BUTTON;										// 最後に描画しているボタン番号
		
		if ( last_no > button_max ) {											// 描画上限が選択肢の最大数を超えていたら
			last_no	= button_max;											// 表示する上限を変更する
		}
		
		if (scroll_limit_num > 13) {
			top_no = scroll_limit_num - 13;
			if (top_no < 0) { top_no = 0; }
			last_no = scroll_limit_num + 1;
		}

		for ( int i = top_no; i < last_no; i++ ) {

			if (i > (button_max - 1)) { break; }

			Obj_Button[i].SetActive(true);
		}
	}

	// btnInfoから団体ボタンの位置を求める
	public int GetButtonPos_Org(int org_id) {
		// Counts organization rows only. Example: rows [org A, group, group, org B] give org B
		// position 1; an unknown ID gives -1.
		int i = 0;

		for (int j = 0; j < btnInfo.Count; j++) {
			Dialog_TransferWrestler.ButtonInfo bi = btnInfo[j];
			if (bi.btnKind == Dialog_TransferWrestler.BtnKind.Organization) {
				if (bi.id == org_id) {
					return i;
				}
				i++;
			}
		}

		return -1;
	}

	// btnInfoから集団ボタンの位置を求める(集団ボタンのみのリストから)
	public int GetLocalButtonPos_Group(int gid) {
		// Counts group rows only, so the first group is 0 no matter how many organizations precede
		// it; -1 when not found.
		int i = 0;

		for (int j = 0; j < btnInfo.Count; j++) {
			Dialog_TransferWrestler.ButtonInfo bi = btnInfo[j];
			if (bi.btnKind == Dialog_TransferWrestler.BtnKind.Group) {
				if (bi.id == gid) {
					return i;
				}
				i++;
			}
		}

		return -1;
	}

	public int GetTotalButtonPos_Group(int gid) {
		// Counts every row. Example: rows [org, group 5, org, group 7] give group 7 position 3.
		int i = 0;
		for (int j = 0; j < btnInfo.Count; j++) {
			Dialog_TransferWrestler.ButtonInfo bi = btnInfo[j];
			if (bi.btnKind == Dialog_TransferWrestler.BtnKind.Group) {
				if (bi.id == gid) {
					return i;
				}
			}
			i++;
		}

		return -1;
	}

	// btnInfoからbtnIndexの団体ボタンの団体IDを求める
	public int GetButtonOrg(int btn_idx) {
		// Walks upward to the nearest organization row at or above btn_idx and returns its ID; -1
		// if none.
		for (int i = btn_idx; i >= 0; i--) {
			if (btnInfo[i].btnKind == Dialog_TransferWrestler.BtnKind.Organization) {
				return btnInfo[i].id;
			}
		}

		return -1;
	}
	
	public void ButtonSelected(int cursor)
	{
		SaveData save = SaveData.inst;

		// Memory_Cursor briefly holds the row index to find the button, then is replaced by the
		// item's ID below.
		selMode = SelectMode.SelectDest;
		Memory_Cursor = cursor;

		Now_Curosr = cursor;

		Button_TeamList	Script;
		Script	= (Button_TeamList)Obj_Button[Memory_Cursor].GetComponent("Button_TeamList");


		Dialog_TransferWrestler.ButtonInfo bi = btnInfo[Memory_Cursor];
		if (bi.btnKind == Dialog_TransferWrestler.BtnKind.Organization) {
			Script.Set_Active(true, TEAM.ORGANIZATION);

			// 移動数を確認
			int move_count = save.GetGroupBelongingSpecifiedOrganization( bi.id ); //指定した団体に所属している集団の数を取得
			// Organization moves work in organization-only positions, which map to
			// dispOrder_Organization index + 1 in SortChange.
			Active_Cursor = GetButtonPos_Org(bi.id);
			if (Active_Cursor == 0) {
				Script.CursorActive(CURSOR.DOWN, move_count);
			} else if (Active_Cursor == (btnNum_Org - 1)) {
				Script.CursorActive(CURSOR.UP, 0);
			} else {
				Script.CursorActive(CURSOR.BOTH, move_count);
			}
			flg_select_organization = true;
			Memory_Cursor = bi.id;					// 団体IDを記録しておく

		} else {
			Script.Set_Active(true, TEAM.GROUP);
			int gb_btn_pos = GetLocalButtonPos_Group(bi.id);
			if (gb_btn_pos == 0) {
				Script.CursorActive(CURSOR.DOWN, 0);
			} else if (gb_btn_pos == (btnNum_Group - 1)) {
				Script.CursorActive(CURSOR.UP, 0);
			} else {
				Script.CursorActive(CURSOR.BOTH, 0);
			}
			flg_select_group = true;
			Memory_Cursor = bi.id;				// 集団IDを記録しておく
		}

	}

	// 並び順変更で集団を見てもらうとわかるように
	void SortChangeGroup() {
		// Runs before the rebuild, so btnInfo still describes the old layout: Before_Cursor is the
		// old row, Active_Cursor the new row, and Memory_Cursor the moved group's ID.
		SaveData save = SaveData.inst;
		int order;

		// Row 0 is reached only by wrapping down; the group joins the first displayed organization
		// and the last display-order entry moves to position 1.
		if (Active_Cursor == 0) {
			save.groupList[Memory_Cursor].organizationID = save.dispOrder_Organization[1];

			order = save.dispOrder_Group[save.dispOrder_Group.Count - 1];
			save.dispOrder_Group.RemoveAt(save.dispOrder_Group.Count - 1);
			save.dispOrder_Group.Insert(1, order);

			return;
		}

		// Wrapping up from the first group puts it under the last organization and moves
		// display-order entry 1 to the end.
		if (Active_Cursor == (Obj_Button.Length - 1)) {
			int pos = GetLocalButtonPos_Group(btnInfo[Before_Cursor].id);
			if (pos == 0) {
				int ord = save.dispOrder_Organization.Count - 1;
				save.groupList[Memory_Cursor].organizationID = save.dispOrder_Organization[ord];

				order = save.dispOrder_Group[1];
				save.dispOrder_Group.RemoveAt(1);
				save.dispOrder_Group.Add(order);
				return;
			}
		}

		Dialog_TransferWrestler.ButtonInfo bi = btnInfo[Active_Cursor];
		// Landing on an organization row: moving down joins that organization; moving up takes the
		// organization of the row above, or of that row's group.
		if (bi.btnKind == Dialog_TransferWrestler.BtnKind.Organization) {
			if (Active_Cursor > Before_Cursor) {
				// 本来の位置から下に移動したときは、下の行の団体IDを採用
				save.groupList[Memory_Cursor].organizationID = bi.id;
			}
			else {
				// 上に移動したときは、上の行の団体IDを採用
				Dialog_TransferWrestler.ButtonInfo biu = btnInfo[Active_Cursor - 1];
				if (biu.btnKind == Dialog_TransferWrestler.BtnKind.Organization) {
					save.groupList[Memory_Cursor].organizationID = biu.id;
				} else {
					save.groupList[Memory_Cursor].organizationID = save.groupList[biu.id].organizationID;
				}
			}
		} else {
			// Landing on a group row: the moved group is reinserted just before the target when
			// moving up, or just after it when moving down, and takes the target row's
			// organization.
			int tpid_1 = btnInfo[Before_Cursor].id;
			int tpid_2 = btnInfo[Active_Cursor].id;

			save.dispOrder_Group.Remove(tpid_1);
			if (Before_Cursor > Active_Cursor) {
				int dix = save.dispOrder_Group.IndexOf(tpid_2);
				save.dispOrder_Group.Insert(dix, tpid_1);
			} else {
				int dix = save.dispOrder_Group.IndexOf(tpid_2) + 1;
				save.dispOrder_Group.Insert(dix, tpid_1);
			}

			int pos1 = GetTotalButtonPos_Group(tpid_2);
			save.groupList[tpid_1].organizationID = GetButtonOrg(pos1);
		}
	}

	void	SortChange() {
		SaveData save = SaveData.inst;
		if (flg_select_organization) {
			// Index is row + 1 because entry 0 has no button. Example: row 2 to row 3 takes index
			// 3 out and reinserts it at index 4, swapping the two organizations.
			int ord = save.dispOrder_Organization[Before_Cursor + 1];
			save.dispOrder_Organization.RemoveAt(Before_Cursor + 1);
			save.dispOrder_Organization.Insert(Active_Cursor + 1, ord);

		} else {
			SortChangeGroup();

			// Row 0 is an organization, so a group cursor is kept at row 1 or below.
			if (Active_Cursor == 0) {
				Active_Cursor = 1;
			}
		}
		
		// Every button is destroyed and ButtonInit rebuilds from the updated save data, which also
		// refreshes btnInfo and Now_Curosr.
		for(int i = 0; i < Obj_Button.Length; i++){
			Destroy(Obj_Button[i]);
		}

		ButtonInit();
	}

	//集団ボタン格納切り替え
	void CollapseGroupButtons() {
		// Groups can only be collapsed while an organization is moved. The array is resized to the
		// new row count before the rebuild, and the scroll is clamped so the view does not run
		// past the shorter list.
		flg_store_group = !flg_store_group;

		for (int i = 0; i < Obj_Button.Length; i++) {
			Destroy(Obj_Button[i]);
		}

		if (flg_store_group) {
			button_max = SaveData.GetInst().organizationList.Count - 1;
		} else {
			button_max = SaveData.GetInst().groupList.Count - 1 + (SaveData.GetInst().organizationList.Count - 1);
		}

		Obj_Button = new GameObject[button_max];

		ButtonInit();
		Init_ScrollBar();

		if (scroll_limit_num > button_max - 1) {
			scroll_limit_num = button_max - 1;
			before_scroll_limit_num = scroll_limit_num;
		}

		CursorChangeState();
	}

	void ScrollBar_Shift() {
		// Also reactivates the base plane each frame; Awake hid it.
		Obj_ScrollBar.UpdateKnobPos(scroll_limit_num, false);
		Obj_Base_Plane.SetActive(true);
	}

	//スクロール時のオブジェクトの位置調整
	void Scroll_Shift()
	{
		// Moves the content up 40 units, one row spacing, per row scrolled past the first page.
		// Example: scroll_limit_num 20 gives 7 rows, an offset of 280.
		int num = 0;
		Vector3 pos = base_scrollpos;

		num = scroll_limit_num - 13;

		if ( num <= 0 ) {
			num	= 0;
		}
		pos.y += 40*num;
		Obj_Scroll.transform.localPosition = pos;
	}

	// カーソル座標の更新
	int UpdateCursorPos(int cursor) {
		// Shifts the cursor by the change in scroll so it keeps its screen row. Example: before
		// 13, now 16, cursor 5 becomes 8.
		if (Menu_MouseInput.flg_keep_cursor) {
			return cursor;
		}
		cursor = before_scroll_limit_num - cursor;
		return scroll_limit_num - cursor;
	}

	//マウスホイール入力
	void ScrollWheel(){
		// Lists that fit on one page never scroll; the result is clamped to 13 through button_max
		// - 1.
		if(button_max <= MAX_LIST_BUTTON){
			return;
		}

		scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);

		if (scroll_limit_num < 13) { scroll_limit_num = 13; }
		if (scroll_limit_num > button_max - 1) { scroll_limit_num = button_max - 1; }
		before_scroll_limit_num = scroll_limit_num;
	}

	// マウスホイール入力
	bool Cursor_ScrollWheel() {
		// Used in SelectDest: a left click on any button confirms the move by returning true.
		for (int i = 0; i < button_max; i++) {
			Button_TeamList Script = (Button_TeamList)Obj_Button[i].GetComponent("Button_TeamList");

			// 決定
			if (Script.InputMouse()) {
				if (Input.GetMouseButtonDown(0)) {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					return true;
				}
			}
		}

		if (Obj_ScrollBar.IsHit(Menu_MouseInput.GetHiTObject())) {
			if (Input.GetMouseButton(0)) {
				Obj_ScrollBar.StartDrag();
			}
			return false;
		}

		// キャンセル
		if (Input.GetMouseButtonDown(1)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			// Right-click returns to SelectOrg on the moved row. While creating a team it also
			// removes the new entry and advances Seq, and returning true runs Update_Exec's exit
			// path as well.
			selMode = SelectMode.SelectOrg;

			Active_Cursor = Now_Curosr;

			if (flg_CreateTeam) {
				Seq++;
				flg_Cancel = true;
				if (flg_select_organization) {
					SaveData.GetInst().organizationList.RemoveAt(SaveData.GetInst().organizationList.Count - 1);
					SaveData.GetInst().dispOrder_Organization.Remove(SaveData.GetInst().dispOrder_Organization.Count - 1);
				} else {
					SaveData.GetInst().groupList.RemoveAt(SaveData.GetInst().groupList.Count-1);
					SaveData.GetInst().dispOrder_Group.Remove(SaveData.GetInst().dispOrder_Group.Count-1);
				}
			}
			return true;
		}



		float val = Input.GetAxis("Mouse ScrollWheel");

		if (val == 0) {
			return false;
		}

		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
		// Wheel up mirrors the cursor-up key and wheel down the cursor-down key, each step moving
		// the item through SortChange.
		if (val > 0) {
			Before_Cursor = Active_Cursor;
			int num;
			if (flg_select_organization) {
				num = 15;
			} else {
				num = 13;
			}
			if (Active_Cursor == scroll_limit_num - num) {
				scroll_limit_num--;
				before_scroll_limit_num = scroll_limit_num;
			}
			Active_Cursor--;

			if (Active_Cursor >= MAX_LIST_BUTTON) {
				SortChange();
				return false;
			}

			if (flg_select_organization) {
				if (Active_Cursor == 0) {
					scroll_limit_num = 13;
					before_scroll_limit_num = scroll_limit_num;
					SortChange();
					return false;
				}
				if (Active_Cursor < 0) {
					Active_Cursor = btnNum_Org - 1;
					if (button_max < MAX_LIST_BUTTON) {
						SortChange();
						return false;
					}
					scroll_limit_num = button_max - 1;
					before_scroll_limit_num = scroll_limit_num;
					SortChange();
					return false;
				}
			}

			if (flg_select_group) {
				if (Active_Cursor < 1) {
					Active_Cursor = Obj_Button.Length - 1;
					if (button_max < MAX_LIST_BUTTON) {
						SortChange();
						return false;
					}
					scroll_limit_num = Active_Cursor;
					before_scroll_limit_num = scroll_limit_num;
					SortChange();
					return false;
				}
			}
			SortChange();
		} else if (val < 0) {
			Before_Cursor = Active_Cursor;
			Active_Cursor++;

			if (flg_select_organization) {
				if (Active_Cursor > (btnNum_Org - 1)) {
					// Wrapping down to the top sets scroll_limit_num to 0 here.
					Active_Cursor = 0;
					scroll_limit_num = 0;
					before_scroll_limit_num = scroll_limit_num;
				}
			} else {
				if (Active_Cursor > (Obj_Button.Length - 1)) {
					Active_Cursor = 0;
					scroll_limit_num = 0;
					before_scroll_limit_num = scroll_limit_num;
				}
			}

			if (Active_Cursor >= MAX_LIST_BUTTON) {
				scroll_limit_num = Active_Cursor;
				if (before_scroll_limit_num > scroll_limit_num) {
					scroll_limit_num = before_scroll_limit_num;
					SortChange();
					return false;
				}
				before_scroll_limit_num = scroll_limit_num;
			}
			SortChange();
		}
		return false;
	}
	
	void Update_Exec()
	{
		// SelectOrg refreshes content offset, knob and row highlights every frame after input.
		// SelectDest refreshes only offset and knob, since each move already rebuilds the rows.
		switch( selMode ) {
			case SelectMode.SelectOrg:
				if( UserInput_SelectOrg() ) {
					delay	= 0.0f;
					Seq++;
				}
				Scroll_Shift();
				ScrollBar_Shift();
				ChangeState();
				break;

			case SelectMode.SelectDest:
				if( UserInput_SelectDest() ) {
					// Toggles collapse back so groups are shown again after an organization move.
					if (flg_store_group) {
						CollapseGroupButtons();
						Scroll_Shift();
						ScrollBar_Shift();
					}
					flg_select_organization = false;
					flg_select_group = false;
					selMode = SelectMode.SelectOrg;
					// Now_Curosr was refreshed by the last rebuild, so the cursor lands on the
					// moved item's new row.
					Active_Cursor = Now_Curosr;
					ChangeState();
					if( flg_CreateTeam ) {
						Seq++;
						// A cancelled creation leaves flg_CreateTeam set and continues closing.
						if (flg_Cancel) { break; }
						flg_CreateTeam = false;
					}

					if( GuideScript != null ) {
						GuideScript.SetInfoh( GlobalParam.IFH_VAL.infoh_067_00 );
					}
					
				}
				Scroll_Shift();
				ScrollBar_Shift();
				break;
		}
	}


	// Update is called once per frame.
	void Update()
	{
		// Seq 0 fades in, 1 handles input, 2 waits over 0.25 seconds, 3 fades out, 4 clears
		// flg_Active once, and 5 idles. Input code moves Seq from 1 to 2 on cancel or when a new
		// team is finished.
		switch( Seq )
		{
			case 0:
				if( Update_AlphaAnim( false ) )
				{
					Seq	++;
				}
				break;

			case 1:
				Update_Exec();
				break;

			case 2:
				delay	+= Time.deltaTime;
				if ( delay > 0.25f) {
					Seq	++;
				}
				break;

			case 3:
				if( Update_AlphaAnim( true ) )
				{
					Seq	++;
				}
				break;

			case 4:
				flg_Active	= false;
				Seq	++;
				break;

			case 5:
				break;
		}
	}
}
