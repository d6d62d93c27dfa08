/*
 * Runs a scrolling wrestler list dialog with a 3D preview, and hands the selected wrestlers to a
 * team-setting dialog for transfer. ButtonOrganizationInit or ButtonGroupInit fills the parallel
 * lists wrestler_list and param_list, then Init_Button builds one button per entry. Update stays
 * idle while Active_Cursor is negative. Otherwise each frame it runs UserInput, shifts the scroll
 * view, syncs the scroll bar knob and refreshes visible rows. Confirm opens a Dialog_TransferList
 * through Set_TransferList, and Update then waits until that dialog is no longer active before
 * resetting or resuming the list. Nearly all scrolling is driven by scroll_limit_num, the index of
 * the bottom visible row.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dialog_WrestlerList : MonoBehaviour
{
	/// <summary>
	/// Number of rows visible at once; 13, used throughout, is the bottom row index of the first
	/// page.
	/// </summary>
	private const int MAX_LIST_BUTTON = 14;
	/// <summary>
	/// Child object names under Plane_CharacterInfo. Obj_WrestlerData and wrestler_data are built
	/// in this order, so WrestlerData's indices 0 to 9 must keep matching it.
	/// </summary>
	private static string[] data_list = new string[]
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

	private int language;

	private GameObject Obj_Base_Plane;
	private GameObject Obj_Scroll;
	private GameObject Obj_Title;
	private GameObject Obj_Wrestler_Info;
	private GameObject Obj_Curosr;
	private GameObject[] Obj_Button;
	private GameObject[] Obj_WrestlerData;
	private ScrollBarController Obj_ScrollBar;
	private GameObject prefab_button_team;
	private GameObject prefab_Dialog_TeamSetting;
	
	public int button_max;
	public int Active_Cursor;
	/// <summary>
	/// Row under the mouse or last moved by the cursor; -1 when the mouse is over no button.
	/// </summary>
	private int mouse_pos;
	public float wait_time;
	public bool flg_Cancel;
	public bool flg_message;
	/// <summary>
	/// The scroll_limit_num value that row visibility was last applied for; ChangeScroll skips work
	/// while the two are equal.
	/// </summary>
	private int scroll_num;
	/// <summary>
	/// Index of the bottom visible row: 13 on the first page, and at most button_max - 1 once the
	/// list scrolls.
	/// </summary>
	private int scroll_limit_num;
	/// <summary>
	/// Countdown before the 3D preview is drawn; WrestlerData restarts it on every cursor move, so
	/// the model only appears once the cursor has rested for that long.
	/// </summary>
	private float disp_delay;
	private bool flg_transfer;    // 移籍リストが開いているか
	private Vector3 base_scrollpos;
	private string[] wrestler_data;
	private List<WrestlerID> wrestler_list;
	private List<WrestlerParam> param_list;
	/// <summary>
	/// Holds list indices into wrestler_list, not wrestler IDs; Set_TransferList converts them when
	/// it fills the transfer dialog.
	/// </summary>
	private List<int> transfer_wrestler;
	private Button_TeamList edit_button_team;
	private WrestlerDraw_Dialog script_WrestlerDraw_Dialog;
	private Ngui_Lib ngui;

	[System.NonSerialized]	public static bool modeFP = false;
	private FP_ProgressData FpPd;
	private Guide GuideScript;
	/// <summary>
	/// The previous scroll_limit_num; UpdateCursorPos uses it to keep the cursor's offset from the
	/// bottom row, and the down moves use it to avoid scrolling back up.
	/// </summary>
	private int before_scroll_limit_num;
	private GameObject Obj_Transfer_list;
	private Dialog_TransferList edit_dialog_transfer_list;

	private void Awake()
	{
		language = (int)SaveData.GetLanguage();

		button_max = 0;
		transfer_wrestler = new List<int>();

		Obj_Base_Plane = base.transform.Find("BasePlane").gameObject;
		Obj_Scroll = base.transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
		Obj_Title = base.transform.Find("BasePlane/Title").gameObject;
		Obj_Wrestler_Info = base.transform.Find("BasePlane/Plane_CharacterInfo").gameObject;
		Obj_Curosr = base.transform.Find("BasePlane/Curosr").gameObject;
		// Every child lookup below uses a fixed path under this object, so renaming a child in the
		// prefab breaks Awake with a null reference.
		Obj_Base_Plane.transform.localPosition = new Vector3(0f, -6f, 0f);

		// Each label's index matches data_list, which WrestlerData relies on when it pushes
		// wrestler_data into these objects.
		Obj_WrestlerData = new GameObject[data_list.Length];
		for ( int i = 0; i < Obj_WrestlerData.Length; i++ ) {
			Obj_WrestlerData[i] = base.transform.Find("BasePlane/Plane_CharacterInfo/"+data_list[i]).gameObject;
		}

		wrestler_data = new string[data_list.Length];
		base_scrollpos = Obj_Scroll.transform.localPosition;
		
		Obj_Title.SetActive(false);
		if ( SaveData.inst.optionSettings.language == Language.JP ) {
			GameObject tmp_text = base.transform.Find("BasePlane/Title/Label").gameObject;
			string disp_text = FP_StringData.FP_AddWrestler[language, 1];
			Ngui_Lib.setText( tmp_text, disp_text );
		}
		Obj_Curosr.SetActive(false);
		Obj_Wrestler_Info.SetActive(false);

		// Both prefabs are cloned later, one per list row in Init_Button and one per transfer in
		// Set_TransferList.
		prefab_button_team = (GameObject)Resources.Load("Interface/Prefab/Button_TeamList", typeof(GameObject));
		prefab_Dialog_TeamSetting = (GameObject)Resources.Load("Interface/Prefab/Dialog_TeamSetting", typeof(GameObject));
		script_WrestlerDraw_Dialog = base.gameObject.GetComponent<WrestlerDraw_Dialog>();

		ngui = Menu_ResourceManager.Get_Ngui();
		if ( SaveData.inst.optionSettings.language == Language.JP ) {
			GameObject tmp_plane = base.transform.Find("BasePlane/Plane_CharacterInfo").gameObject;
			ngui.changeTexture( tmp_plane, "c_window_j" );
		}

		GameObject guide_obj = GameObject.Find("Guide");
		if ( guide_obj != null ) {
			GuideScript = guide_obj.GetComponent<Guide>();
		}
	}

	private void Start()
	{
		if ( ngui == null ) {
			ngui = Menu_ResourceManager.Get_Ngui();
		}

		//---------------------------------------------------------
		//!<					スクロールバー3
		if (scroll_limit_num > 0) return;
		// Skips the reset when a list init already ran before Start and set scroll_limit_num;
		// otherwise starts on the first page.
		scroll_limit_num = 13;
		Scroll_Shift();
		Obj_ScrollBar.UpdateKnobPos(scroll_limit_num);
		//---
	}

	//! 新規レスラー作成時、リストの末尾にカーソルをセット
	public void SetNewEditWrestlerCursor()
	{
		// Puts the cursor on the newest entry; if it fits on the first page the scroll stays put,
		// else it becomes the bottom visible row.
		Active_Cursor = wrestler_list.Count-1;
		if ( Active_Cursor < MAX_LIST_BUTTON ) return;
		scroll_limit_num = Active_Cursor;
		before_scroll_limit_num = scroll_limit_num;
		Obj_ScrollBar.UpdateKnobPos( scroll_limit_num );
		
		Scroll_Shift();
	}
	
	public void ButtonOrganizationInit(int org_id)
	{
		SaveData mSd = SaveData.inst;

		// Rebuilding discards the old buttons and list contents, so the lists can be filled again
		// from scratch.
		if (button_max != 0) {
			for (int i = 0; i < button_max; i++) {
				Destroy(Obj_Button[i]);
			}
			param_list.Clear();
			wrestler_list.Clear();
		}

		// A fresh list starts on the first page with no cursor, so Update does nothing until
		// Active_Cursor is set again.
		scroll_limit_num = 13;

		button_max = 0;
		Active_Cursor = -1;
		wrestler_list = new List<WrestlerID>();
		param_list = new List<WrestlerParam>();
		for (int i = 0; i < mSd.wrestlerDispOrder.Count; i++) {

			WrestlerID wr_id = mSd.wrestlerDispOrder[i];
			WrestlerParam param = DataBase.GetWrestlerParam(wr_id);
			int group_no = mSd.GetWrestlerGroupID(wr_id);

			//---------------------------------------------------------------
			//!<	プレセットレスラーかのチェック
			if ( wr_id < WrestlerID.EditWrestlerIDTop ) {
				// Preset wrestlers are kept only if they are selectable and pass the DLC check;
				// edit wrestlers skip both checks.
				if ( PresetWrestlerDataMan.inst.isSelectableWrestler(wr_id) == false ) {
					continue;
				}
				if ( DataBase.CheckValidation_DLCPresetWrestler(wr_id) == false ) {
					continue;
				}
			}
			//---

			if (modeFP) {	// 闘龍門
				// In FP mode, wrestlers already in the current progress data's wrestler list are
				// left out of this list.
				FpPd = FP_ProgressData.GetCurrent();
				bool insert = false;
				for (int n = 0; n < FpPd.wrestlerList.Count; n++) {
					if (wr_id == FpPd.wrestlerList[n].wrestlerID) { insert = true; break; }
				}
				if (insert) { continue; }
			}

			// Keeps the wrestler when its group index belongs to a group whose organizationID
			// equals org_id; the break stops a second add.
			for (int j = 0; j < mSd.groupList.Count; j++) {
				if (org_id != mSd.groupList[j].organizationID) { continue; }
				if (j == group_no) {
					button_max++;
		
					wrestler_list.Add(wr_id);
					param_list.Add(param);

					break;
				}
			}
		}

		Init_Button();
	}

	/// <summary>
	/// Same rebuild as ButtonOrganizationInit, but it keeps wrestlers whose group index equals
	/// team_num.
	/// </summary>
	public void ButtonGroupInit(int team_num)
	{
		SaveData mSd = SaveData.inst;
		
		if (button_max != 0) {
			for (int i = 0; i < button_max; i++) {
				Destroy(Obj_Button[i]);
			}
			param_list.Clear();
			wrestler_list.Clear();
		}

		scroll_limit_num = 13;

		button_max = 0;
		Active_Cursor = -1;
		wrestler_list = new List<WrestlerID>();
		param_list = new List<WrestlerParam>();
	
		for (int i = 0; i < mSd.wrestlerDispOrder.Count; i++) {

			WrestlerID wr_id = mSd.wrestlerDispOrder[i];
			WrestlerParam param = DataBase.GetWrestlerParam(wr_id);
			int group_no = mSd.GetWrestlerGroupID(wr_id);

			//---------------------------------------------------------------
			//!<	プレセットレスラーかのチェック
			if ( wr_id < WrestlerID.EditWrestlerIDTop ) {
				if ( PresetWrestlerDataMan.inst.isSelectableWrestler(wr_id) == false ) {
					continue;
				}
				if ( DataBase.CheckValidation_DLCPresetWrestler(wr_id) == false ) {
					continue;
				}
			}
			//---

			if (modeFP) {	// 闘龍門
				FpPd = FP_ProgressData.GetCurrent();
				bool insert = false;
				for (int n = 0; n < FpPd.wrestlerList.Count; n++) {
					if (wr_id == FpPd.wrestlerList[n].wrestlerID) { insert = true; break; }
				}
				if (insert) { continue; }
			}

			if (team_num != group_no){ continue; }
				button_max++;

				wrestler_list.Add(wr_id);
				param_list.Add(param);
		}
		Init_Button();
	}
	
	
	/// <summary>
	/// Rows are stacked 40 units apart from y 256 downwards, the same 40-unit step Scroll_Shift
	/// uses to move the view by one row.
	/// </summary>
	private void Init_Button()
	{
		Vector3 tmp_pos = new Vector3(-10f, 256f, 0f);
		Obj_Title.SetActive(false);
		Obj_Button = new GameObject[button_max];
		
		for ( int i = 0; i < button_max; i ++)
		{
			// The title only becomes visible when at least one button exists.
			Obj_Title.SetActive(true);
			Obj_Button[i] = (GameObject)Instantiate(prefab_button_team);
			edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();
			edit_button_team.Set_GroupButton( 200 );
			edit_button_team.ChecKBoxActive( false );
			edit_button_team.Set_Label( param_list[i].name1 );
			Obj_Button[i].transform.parent = Obj_Scroll.transform;
			Obj_Button[i].transform.localScale = Vector3.one;
			Obj_Button[i].transform.localPosition = tmp_pos;
			tmp_pos.y -= 40f;
		}
		// -1 never equals scroll_limit_num, so it forces ChangeScroll to apply row visibility for
		// the new buttons.
		scroll_num = -1;
		Scroll_Shift();
		ChangeState();

		//---------------------------------------------------------
		//!<					スクロールバー
		Camera parent_camera = GameObject.Find( "UI_Root/UI_Camera" ).GetComponent<Camera>();
		GameObject tmpObj = base.transform.Find("BasePlane/ScrollBar").gameObject;
		Obj_ScrollBar = tmpObj.GetComponent<ScrollBarController>();
		// Obj_ScrollBar is only assigned here, so methods that use it depend on Init_Button having
		// run first.
		Obj_ScrollBar.Init( parent_camera, button_max, MAX_LIST_BUTTON );
		Obj_ScrollBar.UpdateKnobPos( scroll_limit_num );
		//---------------------------------------------------------
	}

	private void ChangeScroll(int top, int bottom)
	{
		// Visibility is only recomputed when the bottom row changed since the last call; top is
		// inclusive and bottom exclusive.
		if (scroll_num == scroll_limit_num) {return;}
		for ( int i = 0; i < button_max; i ++)
		{
			if ( top <= i && bottom > i )	{Obj_Button[i].SetActive(true);}
			else							{Obj_Button[i].SetActive(false);}
		}

		scroll_num = scroll_limit_num;
	}
	
	private void ChangeState()
	{
		int top_num = 0;
		int bottom_num = MAX_LIST_BUTTON;
		
		// Below 14 the first page is shown. Past it the window is the 14 rows ending at
		// scroll_limit_num, e.g. 20 gives rows 7 to 20.
		if ( scroll_limit_num >= MAX_LIST_BUTTON ) {
			top_num = scroll_limit_num - 13;
			bottom_num = scroll_limit_num + 1;
		}
		
		ChangeScroll(top_num, bottom_num);
		for ( int i = top_num; i < bottom_num; i ++)
		{
			// Guards lists shorter than one page, where bottom_num exceeds the button count.
			if (i >= Obj_Button.Length) {continue;}
			edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();
			edit_button_team.CursorActive( CURSOR.NONE, 0 );
			if ( i == Active_Cursor ) {
				edit_button_team.Set_Active(true, TEAM.GROUP);
			}
			else {
				edit_button_team.Set_Active(false, TEAM.GROUP);
			}
		}
	}

	private void CusrsorActive()
	{
		Vector3 cursor_pos = Obj_Curosr.transform.localPosition;
		// Adds the scroll offset to the row's y so the cursor frame lines up with the shifted row
		// on screen.
		cursor_pos.y = Obj_Button[Active_Cursor].transform.localPosition.y;
		cursor_pos.y += Obj_Scroll.transform.localPosition.y;
		Obj_Curosr.transform.localPosition = cursor_pos;
		Obj_Curosr.SetActive(true);

		// Buttons are registered as return buttons only outside the new-wrestler flow; Update
		// removes them again when the transfer list is cancelled.
		if ( Dialog_Create.flg_NewWrestler ) {return;}

		foreach( GameObject btn in Obj_Button ) {
			Menu_MouseInput.AddReturnButton(btn, true);
		}
	}
	
	private void UserInput()
	{
		//---------------------------------------------------------
		//!<					スクロールバー2
		if ( Obj_ScrollBar.IsDragging() ) {

			// While dragging, the knob decides the bottom row; the cursor keeps its offset from it
			// and the info panel refreshes only when the row changed.
			if ( Input.GetMouseButton(0) ) {
				scroll_limit_num = Obj_ScrollBar.Drag( false );

				if ( before_scroll_limit_num != scroll_limit_num ) {		// 変更後
					Active_Cursor = UpdateCursorPos(Active_Cursor);
					WrestlerData();
					before_scroll_limit_num = scroll_limit_num;
				}
			}
			else {
				Obj_ScrollBar.EndDrag();
			}
			return;
		}
		//---

		if ( GamePadMan.GetButtonDown(PadPort.Any,ButtonAct.Confirm) ) {
			// Confirm hides the preview and info panel and opens the transfer dialog for the
			// checked wrestlers, or for the cursor row if none are checked.
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );

			script_WrestlerDraw_Dialog.Draw(false);
			script_WrestlerDraw_Dialog.Erase(0);
			disp_delay = 0f;

			Set_TransferList();
			CusrsorActive();

			Obj_Wrestler_Info.SetActive(false);
		}
		else if ( GamePadMan.GetButtonDown(PadPort.Any,ButtonAct.XButton) ) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
			// X toggles the cursor row's check box without opening the transfer dialog.
			RegisterWrestler(Active_Cursor);
		}
		else if ( GamePadMan.GetButtonDown(PadPort.Any,ButtonAct.Cancel) ) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE );

			Input_Cancel();

		}
			//スクロールページのカーソル移動の修正
		else if (	GamePadMan.GetButtonRepeating(PadPort.Any,ButtonAct.CursorUp) &&
			GamePadMan.GetButton(PadPort.Any,ButtonAct.NextPage) ) {

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
			// Pages up by 10. A result between -9 and -1 clamps to 0, while starting at 0 gives
			// -10 and wraps to the last entry.
			Active_Cursor -= 10;

			//先頭だったらリストの最後に飛ぶ。
			if ( Active_Cursor < 0 && Active_Cursor > -10 ) {
				Active_Cursor = 0;
				mouse_pos = UpdateCursorPos(mouse_pos);
			}
			// Only reachable when the cursor was already on row 0, so wrapping makes the last
			// entry the bottom visible row.
			if( Active_Cursor <= -10 ){
				Active_Cursor = button_max -1;
				scroll_limit_num = Active_Cursor;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				
				WrestlerData();
			}
			else{
				// Scrolls when the cursor falls above the visible window, making it the top row:
				// e.g. cursor 15 with bottom 30 gives bottom 28.
				if(Active_Cursor <= scroll_limit_num - MAX_LIST_BUTTON){
					scroll_limit_num = Active_Cursor + 13;
					mouse_pos = UpdateCursorPos(mouse_pos);
					before_scroll_limit_num = scroll_limit_num;
				}
				WrestlerData();
			}
		}
			//カーソルを移動させて、全体を動かさない(その1)
		else if(	GamePadMan.GetButtonRepeating(PadPort.Any,ButtonAct.CursorDown) &&
			GamePadMan.GetButton(PadPort.Any,ButtonAct.NextPage) ){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
			
			// Pages down by 10. Only a cursor already on the last entry reaches button_max + 9,
			// and it wraps to the first page.
			Active_Cursor += 10;
			if( Active_Cursor >= button_max +10 -1){
				Active_Cursor = 0;
				scroll_limit_num = 13;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				
				WrestlerData();
			}
			else{
				// An overshoot within 10 is clamped onto the last entry rather than wrapping.
				if(Active_Cursor > button_max - 1 && Active_Cursor < button_max +10 -1){
					Active_Cursor = button_max -1;
				}
				scroll_limit_num = Active_Cursor;
				// A cursor still inside the window would give a smaller bottom row, so the old one
				// is kept and the view does not scroll back.
				if(before_scroll_limit_num > scroll_limit_num){
					scroll_limit_num = before_scroll_limit_num;
					WrestlerData();
				}
				else{
					mouse_pos = UpdateCursorPos(mouse_pos);
					before_scroll_limit_num = scroll_limit_num;
					WrestlerData();
				}
			}
		}
			//カーソルを移動させて、全体を動かさない(その2)
		else if(	GamePadMan.GetButtonRepeating(PadPort.Any,ButtonAct.CursorUp) ) {

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
			//先頭だったらリストの下へカーソルを飛ばす。
			if( Active_Cursor == scroll_limit_num - 13){
				scroll_limit_num --;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;

			}
			
			Active_Cursor --;

			if ( Active_Cursor >= MAX_LIST_BUTTON) {

				WrestlerData();
			}
			else if( Active_Cursor < 0 ) {
				// Wrapping from the first entry: short lists keep the first-page scroll, longer
				// ones scroll so the last entry is the bottom row.
				Active_Cursor = button_max - 1;
				if ( button_max < MAX_LIST_BUTTON ) {
					WrestlerData();
				}
				else {
					scroll_limit_num = button_max -1;
					before_scroll_limit_num = scroll_limit_num;
				}
			}
			WrestlerData();
		}
			//カーソルを移動させて、全体を動かさない(その3)
		else if(	GamePadMan.GetButtonRepeating(PadPort.Any,ButtonAct.CursorDown) ){

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
			// Moving past the last entry wraps to the first row and resets the scroll to the first
			// page.
			Active_Cursor ++;
			
			if ( Active_Cursor > (button_max - 1) ) {
				Active_Cursor = 0;
				scroll_limit_num = 13;
				before_scroll_limit_num = scroll_limit_num;
				WrestlerData();
			}
			else {
				WrestlerData();
				// Past the first page the cursor becomes the bottom row, unless it is still inside
				// the window, where the previous bottom row is kept.
				if (Active_Cursor >= MAX_LIST_BUTTON) {
					scroll_limit_num = Active_Cursor;
					if(before_scroll_limit_num > scroll_limit_num){
						scroll_limit_num = before_scroll_limit_num;
					}
					else{
						mouse_pos = UpdateCursorPos(mouse_pos);
						before_scroll_limit_num = scroll_limit_num;
					}
				}
			}
		}
			
		//---------------------------------------------------------
		//!<			マウス処理は、この最後のelseのまえまで
		else {
			Mouse_Input();
		}
	}

	/// <summary>
	/// Toggles list index select in transfer_wrestler and mirrors the state in that button's check
	/// box. Removing it breaks out of the foreach right away, so the changed list is not enumerated
	/// further.
	/// </summary>
	private void RegisterWrestler(int select)
	{
		bool insert = false;
		edit_button_team = Obj_Button[select].GetComponent<Button_TeamList>();
		
		foreach( int team in transfer_wrestler ) {
			if ( team == select ) {
				insert = true;
				transfer_wrestler.Remove(select);
				edit_button_team.ChecKBoxActive( false );
				break;
			}
		}
		if ( insert ) {return;}
		transfer_wrestler.Add(select);
		edit_button_team.ChecKBoxActive( true );
	}

	/// <summary>
	/// Clears preview slot 0, closes the preview's parent window and destroys the object named
	/// WrestlerLayer_Dialog found in the scene.
	/// </summary>
	public void DeleteElement()
	{
		//元となるリストを閉じる
		script_WrestlerDraw_Dialog.Erase(0);
		script_WrestlerDraw_Dialog.Close_ParentWindow();
		GameObject tmp_draw = GameObject.Find("WrestlerLayer_Dialog");
		Destroy(tmp_draw);
	}

	/// <summary>
	/// Fills the info panel for the cursor row. Every slot is cleared first, so fields a wrestler
	/// lacks show empty instead of the previous wrestler's text.
	/// </summary>
	public void WrestlerData()
	{
		int i = Active_Cursor;
		Obj_Wrestler_Info.SetActive(true);
		for ( int j = 0; j < wrestler_data.Length; j ++) {
			wrestler_data[j] = string.Empty;
		}
		WrestlerParam	param = DataBase.GetWrestlerParam(wrestler_list[i]);
		WRS_PROF		prof = DataBase.GetWrestlerProfile( wrestler_list[i] );

		//Wrestler_Name
		wrestler_data[0] = DataBase.GetWrestlerFullName( wrestler_list[i] );
		//Wrestler_Nick
		wrestler_data[1] = param.nickName;
		//Wrestler_Birth
		wrestler_data[3] = DataBase.GetBirthDayString( prof.year, prof.month, prof.day );
		//Wrestler_Birthplace
		wrestler_data[2] = prof.country;
		//Wrestler_Height
		string tmp_size = GlobalParam.BodySize( prof.height, prof.weight );
		wrestler_data[4] = tmp_size;
		
		//Wrestler_Skill
		int num = 0;
		// Walks skill slots 0 to 90; empty slots are skipped.
		for ( int j = 0; j < 91; j ++ ) {									//スペシャルスキル含む
			if (param.skillAttr[j] == SkillSlotAttr.None)	{continue;}
			string tmp_skill_name = DataBase.GetSkillName(param.skillSlot[j]);
			// Any filled slot that is not a special move writes the wrestler's critical move name
			// into slot 5, the same value each time.
			if ( param.skillAttr[j] != SkillSlotAttr.SpecialMove ) {
				wrestler_data[5] = DataBase.GetCriticalMoveName( wrestler_list[i] );
			}
			else {
				// Special moves fill slots 6 to 9 in slot order; from the fifth onwards they are
				// not shown.
				if(num == 4) continue;											//4スキル以上持ってたら弾く
				wrestler_data[6+num] = tmp_skill_name;
				num += 1;
			}
		}
		//データの代入
		for ( int j = 0; j < Obj_WrestlerData.Length; j ++) {
			Ngui_Lib.setText( Obj_WrestlerData[j], wrestler_data[j] );
		}
		// Restarts the preview countdown, which Update checks each frame before drawing the model.
		disp_delay = GlobalParam.WRESTLER_DRAW_WAIT;
	}

	/// <summary>
	/// Moves the scroll content up 40 units per row past the first page: bottom row 20 gives 7
	/// rows, so 280 above base_scrollpos.
	/// </summary>
	private void Scroll_Shift()
	{
		int tmp_count = 0;
		Vector3 tmp_pos = base_scrollpos;

		tmp_count = scroll_limit_num - 13;
		if ( tmp_count <= 0 ) { tmp_count = 0;};
		tmp_pos.y = tmp_pos.y + 40 * tmp_count;
		Obj_Scroll.transform.localPosition = tmp_pos;
	}

	private int UpdateCursorPos( int cursor)
	{
		if(Menu_MouseInput.flg_keep_cursor){return cursor;}
		// Keeps the cursor's distance from the bottom row across a scroll: before 20, cursor 15
		// and new bottom 25 give 25 - 5 = 20. Returns the input unchanged when flg_keep_cursor is
		// set.
		cursor = before_scroll_limit_num - cursor;		
		return scroll_limit_num - cursor;
	}

	private void ScrollWheel()
	{
		// Lists that fit on one page never scroll by wheel.
		if (button_max <= MAX_LIST_BUTTON) {return;}
		
		//ホイールの上下でカーソルを移動させる(スクロールしない)
		scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);

		// Clamps the wheel result to the range from the first page (13) to the last entry.
		if ( scroll_limit_num < 13 )			{ scroll_limit_num = 13; }
		if ( scroll_limit_num > (button_max-1) )	{ scroll_limit_num = button_max -1; }
		
		before_scroll_limit_num = scroll_limit_num;
	}

	/// <summary>
	/// Leaves the list: no cursor so Update idles, clears checked wrestlers, resets the scroll to
	/// the first page and hides the preview and info panel.
	/// </summary>
	private void Input_Cancel()
	{
		flg_Cancel = true;
		Active_Cursor = -1;
		transfer_wrestler.Clear();
		
		scroll_limit_num = 13;
		before_scroll_limit_num = scroll_limit_num;
		Obj_Scroll.transform.localPosition = Vector3.zero;
		Obj_ScrollBar.ResetKnobPos();
	
		script_WrestlerDraw_Dialog.Draw(false);
		script_WrestlerDraw_Dialog.Erase(0);
		disp_delay = 0f;

		Obj_Wrestler_Info.SetActive(false);
	}
	
	/// <summary>
	/// Runs only when no pad input was handled this frame. Right click cancels the list.
	/// </summary>
	private void Mouse_Input()
	{
		int count = 0;

		if ( Input.GetMouseButtonDown(1) ) {		//右クリックでキャンセル
			
			Input_Cancel();
			return;
		}
		for ( int i = 0; i < button_max; i ++)
		{
			
			edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();
			// The check box is tested before the row itself, so clicking it toggles the mark
			// without moving the cursor or opening the transfer dialog.
			if ( edit_button_team.InputMouse_CheckBox() ) {		//チェックボックスが押されたら、リストを動かさない
				if ( Input.GetMouseButtonDown(0) ) {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
					RegisterWrestler(i);
				}
			}
			else if ( edit_button_team.InputMouse() ) {
				if ( Input.GetMouseButtonDown(0) ) {		// カーソル確定
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
					// A click on a row that is not the cursor moves the cursor there first, then
					// opens the transfer dialog as Confirm does.
					if ( Active_Cursor != i ) {
						mouse_pos = i;
						Active_Cursor = mouse_pos;
						ChangeState();
					}
					script_WrestlerDraw_Dialog.Draw(false);
					script_WrestlerDraw_Dialog.Erase(0);
					disp_delay = 0f;

					Set_TransferList();
					CusrsorActive();

					Obj_Wrestler_Info.SetActive(false);
					break;
				}
				else {		// カーソル移動

					// Hovering a row lets the wheel scroll, and moves the cursor onto the hovered
					// row with a sound and an info refresh.
					ScrollWheel();

					if ( i != mouse_pos ) {
						
						if ( Active_Cursor == i ) {
							mouse_pos = Active_Cursor;
						}
						else {
							Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
							mouse_pos = i;
							
							Active_Cursor = mouse_pos;
							WrestlerData();
						}
					}
				}
			}
			else {

				// Counts rows the mouse is not over; when it misses every row, mouse_pos becomes
				// -1.
				count ++;
				if ( count >= button_max ) {
					mouse_pos = -1;
				}
			}
		}
		//---------------------------------------------------------
		//!<					スクロールバー
		if ( Obj_ScrollBar.IsHit( Menu_MouseInput.GetHiTObject() ) ) {
			// Pressing on the scroll bar starts a drag, which UserInput's drag branch handles from
			// the next frame on.
			if ( Input.GetMouseButton(0) ) {
				Obj_ScrollBar.StartDrag();
			}
		}
		//---------------------------------------------------------
	}

	/// <summary>
	/// Opens the transfer dialog straight away, refreshing the NGUI handle first, then syncs the
	/// scroll view, knob, rows and cursor frame to the current scroll state.
	/// </summary>
	public void NewWrestler_TransferList()
	{
		ngui = Menu_ResourceManager.Get_Ngui();
		Set_TransferList();
		
		//---------------------------------------------------------
		//!<					スクロールバー2
		Scroll_Shift();
		Obj_ScrollBar.UpdateKnobPos(scroll_limit_num);
		//---------------------------------------------------------
		
		ChangeState();
		CusrsorActive();
	}

	/// <summary>
	/// Clones the team-setting prefab under the NGUI camera transform and attaches a fresh
	/// Dialog_TransferList to it.
	/// </summary>
	private void Set_TransferList()
	{
		Transform tmp_transform = ngui.GetTransform_CC();
		Obj_Transfer_list = (GameObject)Instantiate(prefab_Dialog_TeamSetting);
		Obj_Transfer_list.transform.parent = tmp_transform;
		Obj_Transfer_list.transform.localScale = Vector3.one;
		
		edit_dialog_transfer_list = Obj_Transfer_list.AddComponent<Dialog_TransferList>();
		// Allocates the ID list when the new component has none yet, so the adds below have a list
		// to append to.
		if ( edit_dialog_transfer_list.wrestler_no == null ) {
			edit_dialog_transfer_list.wrestler_no = new List<WrestlerID>();
		}
		// With nothing checked, the cursor row is marked, so the dialog always gets at least the
		// cursor row's wrestler.
		if ( transfer_wrestler.Count == 0 ) {
			RegisterWrestler(Active_Cursor);
		}

		foreach( int wrestler in transfer_wrestler ) {		//リストに登録されているレスラーを読み込ませる
			edit_dialog_transfer_list.wrestler_no.Add( wrestler_list[wrestler] );
		}
		
		flg_transfer = true;
		if ( Org_GlobalParam.isPlayOrg ) {
			// プレイ団体ならテキスト変更
			GuideScript.SetText( FP_StringData.TransferWrestler_SelectDestTeam[ language ] );
		}else{
			GuideScript.SetText( StringData.TransferWrestler_SelectDestTeam[ language ] );
		}
		if (modeFP) {
			edit_dialog_transfer_list.changeSprite();
		}
	}
	
	private void Update()
	{
		// A negative cursor means no active list, so the whole frame is skipped, timers included.
		if ( Active_Cursor < 0 ) {return;}

		// wait_time is a public delay that blocks all input until it runs out.
		if ( wait_time > 0f ) {
			wait_time -= Time.deltaTime;
			return;
		}
		
		// While the transfer dialog is open, no list input runs here, and the result is only
		// handled once it is no longer active.
		if ( flg_transfer ) {
			
			if ( edit_dialog_transfer_list.flg_Active ) {return;}		// 移籍リストの操作が完了するまでここで待つ
			
			flg_transfer = false;
			GuideScript.SetText( StringData.TransferWrestler_SelectWrestler[ language ] );
			
			// Cancelling the transfer dialog outside the new-wrestler flow returns to this list;
			// the else branch below handles completed transfers and the new-wrestler flow.
			if ( edit_dialog_transfer_list.flg_Cancel && !Dialog_Create.flg_NewWrestler ) {			// 移籍先のリストをキャンセル
				flg_Cancel = true;
				
				// If the closing click landed on a row of this list, the list stays open so that
				// click is not also read as a list cancel.
				foreach( GameObject btn in Obj_Button ) {		// クリックしたリストでそのままクリックしてしまったとき回避する
					Menu_MouseInput.RemoveReturnButton(btn, true);
					GameObject tmpPlane = btn.transform.Find("BasePlane").gameObject;
					if ( Menu_MouseInput.GetHiTObject() == tmpPlane ) {
						flg_Cancel = false;
					}
				}
				// A cancel that did not come from a mouse click also keeps the list open; only a
				// mouse click outside the rows closes it.
				if ( !edit_dialog_transfer_list.flg_mouse_click ) {
					flg_Cancel = false;
				}
				
				Obj_Curosr.SetActive(false);
				WrestlerData();
				if ( flg_Cancel ) {
					Input_Cancel();
				}
				
				// Dialogを削除
				edit_dialog_transfer_list = null;
				Destroy(Obj_Transfer_list);
				
				return;
				
			}
			else {
				
				// After a transfer the list is reset to the first page with no cursor, and
				// flg_Cancel is set while the dialog's flg_message is copied out.
				Active_Cursor = -1;
				flg_message = edit_dialog_transfer_list.flg_message;
				
				scroll_limit_num = 13;
				before_scroll_limit_num = scroll_limit_num;
				Obj_Scroll.transform.localPosition = Vector3.zero;
					
				ChangeState();
				script_WrestlerDraw_Dialog.Erase(0);			// 移籍したTeamはクリアする。
				Obj_Wrestler_Info.SetActive(false);
				Obj_Curosr.SetActive(false);
				
				edit_dialog_transfer_list = null;
				Destroy(Obj_Transfer_list);
				
				flg_Cancel = true;
				transfer_wrestler.Clear();
			}
		}
		else {
			// Input runs first so the scroll shift, knob and visible rows below reflect this
			// frame's changes.
			UserInput();
			
			//---
			//---------------------------------------------------------
			//!<					スクロールバー2
			Scroll_Shift();
			Obj_ScrollBar.UpdateKnobPos(scroll_limit_num);
			//---------------------------------------------------------
			//---
			
			ChangeState();
			
			// When the countdown ends, the cursor row's wrestler is drawn in preview slot 0, then
			// the timer is zeroed so it draws only once.
			if ( disp_delay > 0f ) {
				disp_delay -= Time.deltaTime;
				if ( disp_delay <= 0f ) {
					script_WrestlerDraw_Dialog.Draw(true);
					script_WrestlerDraw_Dialog.Set(0, wrestler_list[Active_Cursor], WrestlerDraw_Dialog.POS_TYPE.DIALOG2, 0, PlDirEnum.Right);
					script_WrestlerDraw_Dialog.SetPosition(0,2f,-0.3f);
					disp_delay = 0f;
				}
			}
		}
		
	}
}
