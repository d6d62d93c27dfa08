/*
 * Shows a save-slot list for a newly built wrestler. Row 0 adds a new edit-wrestler entry, and
 * each later row offers to overwrite an existing entry after a Yes/No dialog that warns about
 * tournament, league and title references. Start builds the rows asynchronously and keeps the
 * component disabled until they exist. Update then runs a fixed order each frame: open dialogs
 * first, then pad, key or mouse input, row highlighting, and scroll placement. Scrolling is driven
 * by scroll_limit_num, the index of the lowest visible row, from which the visible rows, the
 * content offset and the scroll bar knob position are all derived. Closing is exposed through the
 * public flags flg_Active, flg_Cancel and flg_CreateNewWrestler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class WrestlerSave : MonoBehaviour
{
	/// <summary>
	/// Number of rows visible at once; the visible window is the 12 rows ending at
	/// scroll_limit_num, and the first window ends at row MAX_LIST_BUTTON-1 = 11.
	/// </summary>
	private const      int       MAX_LIST_BUTTON = 12;
	
	/// <summary>
	/// Cleared when the menu closes: on cancel (key or right click), on confirming row 0, or after
	/// an overwrite is confirmed.
	/// </summary>
	public  bool            flg_Active;
	private Ngui_Lib        ngui;
   	private GameObject      Obj_Base_Plane;
	private GameObject      Obj_Scroll;
	private GameObject      Obj_ScrollBar;
	/// <summary>
	/// One button per row: index 0 is the new-save row and index i stands for wrestler_list[i-1].
	/// </summary>
	private GameObject[]    Obj_Button;
	private GameObject      prefab_button_filter;
	private GameObject      prefab_DialogSelect;
	private GameObject      prefab_DialogOK;
	private ButtonFilter    edit_button_filter;
	/// <summary>
	/// Row last highlighted by ChangeState; starts at -1 so the first ChangeState call always
	/// highlights row 0.
	/// </summary>
	private int             before_Cursor;
	private int             scroll_limit_num; //スクロールで表示されている最下段のリスト番号
	/// <summary>
	/// Row count including the new-save row, i.e. wrestler_list.Count + 1.
	/// </summary>
	private int             max;
	/// <summary>
	/// Selected row index, numbered like Obj_Button.
	/// </summary>
	private int             Active_Cursor;
	/// <summary>
	/// Row currently under the mouse, or -1 when the mouse is over no row, so entering any row
	/// counts as a change.
	/// </summary>
	private int             mouse_pos;
	/// <summary>
	/// Value of scroll_limit_num last applied to row visibility by ChangeScroll; starts at 0.
	/// </summary>
	private int             scroll_num;
	/// <summary>
	/// Knob travel per scrolled row, set in Start only when the list is longer than one window;
	/// otherwise the bar is hidden.
	/// </summary>
	private float           barShift_num;
	private bool            flg_drag_on;
	private bool flg_check_tournament;
	private bool flg_check_league;
	private List<int> belt_num;
	
	private Vector3        base_scrollpos;
	private Vector3        base_barpos;

	private WrestlerDraw_Dialog script_WrestlerDraw_Dialog;
	/// <summary>
	/// Indices into SaveData.editWrestlerData of the listed wrestlers, in save order.
	/// </summary>
	private List<int>   wrestler_list;
	/// <summary>
	/// Index into wrestler_list whose details are drawn once the delay runs out, or -1 for none.
	/// </summary>
	private int         wrestlerdraw_no;
	/// <summary>
	/// Seconds left before the details for wrestlerdraw_no are drawn; zero means nothing is
	/// pending.
	/// </summary>
	private float       wrestlerdraw_delay;
	
	public bool flg_Result;
	public bool flg_Cancel;
	/// <summary>
	/// Set only when row 0 is confirmed and a new edit wrestler has been added to the save.
	/// </summary>
	public bool flg_CreateNewWrestler;

	/***** メッセージウインドウ管理 ****/
	Dialog_Select		edit_dialog_select;	/* ウインドウ */
	Dialog_OK			msgWindow_OK;		/* ウインドウ */
	/// <summary>
	/// True after a confirmed overwrite removed saved tournament or league progress.
	/// </summary>
	public bool isProgressDataDeleted;
	/// <summary>
	/// scroll_limit_num as of the last cursor or scroll step; UpdateCursorPos measures the cursor
	/// from it, and a downward move inside the window restores it.
	/// </summary>
	private int before_scroll_limit_num;

	private void Awake()
	{
		isProgressDataDeleted = false;
		flg_Active = true;
		ngui = Menu_ResourceManager.Get_Ngui();
      	Obj_Base_Plane = transform.Find( "BasePlane").gameObject;
		// Kept hidden until Start has built every row.
		Obj_Base_Plane.SetActive(false);
		Obj_Scroll = transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
		// Rest position of the scroll content; Scroll_Shift offsets from it.
		base_scrollpos = Obj_Scroll.transform.localPosition;
	}
	

	//--------------------------------------
	//  スクロール範囲更新
	//--------------------------------------
	private void ChangeScroll(int top, int bottom)
	{
		// Skips the visibility pass when the window has not moved since the last call, so rows are
		// toggled only on scroll changes.
		if(scroll_num==scroll_limit_num)
			return;

		// Every button exists, so rows outside [top, bottom) are simply hidden.
		for(int i=0; i<max; i++){
			if(top<=i && bottom>i){
				Obj_Button[i].SetActive(true);
			}
			else{
				Obj_Button[i].SetActive(false);
			}
		}
		//更新
		scroll_num = scroll_limit_num;
	}
	
	//--------------------------------------
	//  ボタン状態更新
	//--------------------------------------
	private void ChangeState()
	{
		// Window defaults to rows 0 to 11; once the bottom index reaches 12 or more it becomes the
		// 12 rows ending there, e.g. scroll_limit_num 15 gives rows 4 to 15.
		int top = 0;
		int bottom = MAX_LIST_BUTTON;
		if(scroll_limit_num >= MAX_LIST_BUTTON){
			top    = scroll_limit_num - (MAX_LIST_BUTTON-1);
			bottom = scroll_limit_num + 1;
		}
		ChangeScroll(top, bottom);
		for(int i=top; i<bottom; i++)
		{
			// Lists shorter than 12 rows leave bottom past the last button, so those indices are
			// skipped.
			if(i >= Obj_Button.Length){
				continue;
			}
			edit_button_filter = Obj_Button[i].GetComponent<ButtonFilter>();
			if(i==Active_Cursor)
			{
				// The active row is already highlighted; skipping here keeps the detail delay from
				// restarting every frame.
				if(before_Cursor==Active_Cursor){
					continue;
				}
				edit_button_filter.Set_Active(true);
				before_Cursor = Active_Cursor;
				if(Active_Cursor==0){
					//説明表示クリア
					WretelerActive(0, false);
				}
				else{
					// Row r shows wrestler_list[r-1]; the draw waits WRESTLER_DRAW_WAIT so fast
					// cursor movement does not redraw every row passed.
					wrestlerdraw_no    = before_Cursor - 1;
					wrestlerdraw_delay = GlobalParam.WRESTLER_DRAW_WAIT;
				}
			}
			else
			{
				// Every other visible row is unhighlighted on each call.
				edit_button_filter.Set_Active(false);
			}
		}
	}
	
	//--------------------------------------
	//  ユーザーが入力前に必ずはいる
	//--------------------------------------
	private bool UserInput()
	{
		// Returns true only when the menu should close: cancel, right click, or confirming the
		// new-save row.
		bool lq = false;
		// A drag started by Mouse_Input takes over input until the left button is released.
		if(flg_drag_on){
			if(Input.GetMouseButton (0)){
				Menu_MouseInput.DragScrollBar(Obj_ScrollBar, false);
				// Knob offset from rest divided by travel per row gives rows scrolled; e.g. offset
				// 44.2 at 22.1 per row is 2 rows, so bottom index 13, then clamped to 11..max-1.
				float num = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;
				num /= barShift_num;
				scroll_limit_num = (int)num + (MAX_LIST_BUTTON-1);
				if(scroll_limit_num<(MAX_LIST_BUTTON-1))
					scroll_limit_num = (MAX_LIST_BUTTON-1);
				if(scroll_limit_num>(max-1))
					scroll_limit_num = (max-1);
				// Keeps the cursor on the same screen row as the window moves.
				Active_Cursor = UpdateCursorPos(Active_Cursor);
				if(Active_Cursor == 0){
					//説明表示クリア
					WretelerActive(0, false);
				}
				before_scroll_limit_num = scroll_limit_num;
				return false;
			} else {
				flg_drag_on = false;
				return false;
			}
		}
		
		//プレイヤー切り替え
		if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)
		&& GamePadMan.GetButton(         PadPort.Any, ButtonAct.NextPage)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			// NextPage with Up jumps 10 rows: from rows 1 to 9 it stops at row 0, and only from
			// row 0 (reaching -10) does it wrap to the last row.
			Active_Cursor -= 10;
			if(Active_Cursor<0 && Active_Cursor>-10){
				Active_Cursor = 0;
				mouse_pos = UpdateCursorPos(mouse_pos);
			}

			if(Active_Cursor <= -10) {
				Active_Cursor = (max-1);
				scroll_limit_num = Active_Cursor;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}else if(Active_Cursor <= (scroll_limit_num - MAX_LIST_BUTTON)) {
				// The cursor landed above the window's top row, so the window is moved to make the
				// cursor its top row.
				scroll_limit_num = (Active_Cursor + (MAX_LIST_BUTTON-1));
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}
			
			return false;
		}
		else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)
			 && GamePadMan.GetButton(         PadPort.Any, ButtonAct.NextPage)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Active_Cursor += 10;
			// Only a jump from the last row (max-1+10) wraps back to row 0; an overshoot from
			// elsewhere stops at the last row.
			if(Active_Cursor >= (max+10-1)){
				Active_Cursor = 0;
				scroll_limit_num = (MAX_LIST_BUTTON-1);
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}else if(Active_Cursor > (max-1) && Active_Cursor < (max+10-1))
				Active_Cursor = max-1;
			scroll_limit_num = Active_Cursor;
			
			// If the cursor is still inside the current window, the window stays put; the bottom
			// index follows the cursor only when it passes below it.
			if(before_scroll_limit_num > scroll_limit_num) {
				scroll_limit_num = before_scroll_limit_num;
				return false;
			}
			mouse_pos = UpdateCursorPos(mouse_pos);
			before_scroll_limit_num = scroll_limit_num;
			return false;
		}
		
		else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){
			// With only the new-save row there is nothing to move to.
			if(wrestler_list.Count==0){
				return false;
			}
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Active_Cursor--;
			// Stepping to one row above the window top (bottom-12) scrolls the window up by one.
			if(Active_Cursor == (scroll_limit_num - MAX_LIST_BUTTON)) {
				scroll_limit_num--;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}
			if(Active_Cursor < 0){
				Active_Cursor    = max - 1;
				scroll_limit_num = Active_Cursor;
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
			}
		}
		else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)){
			if(wrestler_list.Count==0){
				return false;
			}
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Active_Cursor++;
            // Wrapping from the last row returns to row 0 with the window at its first position.
            if(Active_Cursor > (max-1)){
                Active_Cursor = 0;
                scroll_limit_num = (MAX_LIST_BUTTON-1);
                mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num = scroll_limit_num;
                return lq;
            }
            // Same rule as the page jump: the window follows only when the cursor goes past its
            // bottom.
            scroll_limit_num = Active_Cursor;

			if(before_scroll_limit_num > scroll_limit_num) {
				scroll_limit_num = before_scroll_limit_num;
				return lq;
			}
			mouse_pos = UpdateCursorPos(mouse_pos);
			before_scroll_limit_num = scroll_limit_num;
		}
		else if( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) ){ //決定キーを押したとき
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			lq = Input_Confirm();
		}
		else if( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) ){ //取り消しキーを押したとき
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			flg_Cancel = true;
			lq = true;
		}
		else {
			// Mouse handling runs only on frames with no pad or key action.
			lq = Mouse_Input();
		}
		return lq;
	}
	
 	//----------------------------------
	//  コンティニューの確認
	//----------------------------------
	bool Input_Confirm()
	{
		SaveData sd = SaveData.inst;

		int language    = (int)sd.optionSettings.language;
		// Row 0 adds a new edit wrestler built from Dialog_Create's parameters and closes the menu
		// by returning true.
		if(Active_Cursor==0){//新規
			Dialog_Create.wparam.sortingOrder = sd.wrestlerDispOrder.Count - 1;
			Dialog_Create.wparam.groupID      = 0;
			
			CreateMenu_SceneManager.edit_data.wrestlerParam = Dialog_Create.wparam;
			CreateMenu_SceneManager.edit_data.criticalMoveName = Dialog_Create.critical_arts_name;
			
			// Story mode counts edit points from the story player wrestler's parameters instead of
			// the ones just built.
			if( !GlobalParam.IsStoryMode( ) )
			{
				CreateMenu_SceneManager.edit_data.editPoint = Skill_List.GetInst().ResultEditPoint(Dialog_Create.wparam);
			}
			else
			{
				CreateMenu_SceneManager.edit_data.editPoint = Skill_List.GetInst().ResultEditPoint(SaveData.story_data.m_pc.wrestlerParam);
			}
			// Edit points are capped at 380.
			if(CreateMenu_SceneManager.edit_data.editPoint>380) CreateMenu_SceneManager.edit_data.editPoint=380;
			// A clone is stored, so later changes to CreateMenu_SceneManager.edit_data do not
			// alter the saved entry.
			EditWrestlerData new_editdata = CreateMenu_SceneManager.edit_data.Clone();

            //テクスチャの再利用は新規作成時に行われる
            new_editdata.texCacheID = WrestlerTexCache.IssueCacheID();

			// The ID returned by the save is appended to the display order and handed to
			// CreateMenu_SceneManager.
			WrestlerID new_editID = sd.AddEditWrestlerData(new_editdata, true);
			
			sd.statistics.editWrestlerNum++;
			sd.wrestlerDispOrder.Add(new_editID);
			CreateMenu_SceneManager.editWrestlerID = new_editID;
			flg_CreateNewWrestler = true;
			
			return true;
		}else{ //上書き
			// Overwrite path: the list and details are hidden while the confirmation dialog is up
			// and restored on No by UpdateMessageWindow_Overwrite.
			Obj_Base_Plane.SetActive(false);
			WretelerActive(0, false);

			//確認ウインドウを出す
			WrestlerID wrestlerId = sd.editWrestlerData[wrestler_list[Active_Cursor-1]].editWrestlerID;

			// The reference flags and belt list are kept in fields because
			// UpdateMessageWindow_Overwrite acts on them after the player answers.
			Dialog_Create.IsReferemcedWrestler_InTournamentLeague(
				wrestlerId,
				out flg_check_tournament, out flg_check_league);
			belt_num = TitleMatch_Data.MakeBeltList_CurrentChampion_List(wrestlerId);
			
			GameObject OB = GameObject.Instantiate(prefab_DialogSelect, ngui.GetTransform_CC()) as GameObject;
			OB.transform.localScale = Vector3.one;
			edit_dialog_select = OB.GetComponent<Dialog_Select>();
			edit_dialog_select.Set_ButtonLabel(StringData.Yes[language], StringData.No[language]);
			// Any tournament, league or title reference switches to the longer warning text and a
			// larger dialog.
			if(flg_check_league || flg_check_tournament || belt_num.Count > 0){
				edit_dialog_select.Set_Label(Dialog_Create.GetMessage_WrestlerDeleteWarning(
					Dialog_Create.WrestlerDataOp.Overwrite,
					false,
					flg_check_tournament, flg_check_league, belt_num));
				edit_dialog_select.Set_SpriteScale(510);
				edit_dialog_select.Set_LabelScale(470);
				edit_dialog_select.Set_FontSize(16);
				edit_dialog_select.SetHeight(520);
			}else{
				string[] dialog = {
					"上書きしますか？",
					
					"Overwrite data?"
				};
				edit_dialog_select.Set_Label(dialog[language]);
			}

			// Returning false keeps the menu open; the answer is read on later frames by
			// UpdateMessageWindow_Overwrite.
			return false;
		}
	}
	
	/// <summary>
	/// Moves the cursor with the window, keeping its distance from the bottom row: previous bottom
	/// 11, cursor 5, new bottom 13 gives 13 - (11 - 5) = 7. Callers must update
	/// before_scroll_limit_num only after this call.
	/// </summary>
	int UpdateCursorPos(int cursor)
	{
		//フラグがあったら移動出来ない
		if(Menu_MouseInput.flg_keep_cursor)
			return cursor;
		
		cursor = before_scroll_limit_num - cursor;
		
		//前回のスクロール範囲から位置を出す
		cursor = scroll_limit_num - cursor;
		
		return cursor;
	}
	
	/// <summary>
	/// Wheel scrolling wraps: scrolling above the first window jumps to the end of the list, and
	/// scrolling past the end jumps back to the first window. The cursor is not moved.
	/// </summary>
	void ScrollWheel()
	{
		//みせる数が足りてないなら、スルー
		if(max<=MAX_LIST_BUTTON)
			return;

		scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);
		if(scroll_limit_num<(MAX_LIST_BUTTON-1))
			scroll_limit_num = max-1;
		if(scroll_limit_num>(max-1))
			scroll_limit_num = (MAX_LIST_BUTTON-1);
		before_scroll_limit_num = scroll_limit_num;
	}
 	
	//--------------------------------------
	//       マウス状態の反応をみる
	//--------------------------------------
	private bool Mouse_Input()
	{
		// Counts rows the mouse is not over; when all max rows miss, mouse_pos is reset to -1.
		int num = 0;
			
         // マウスの右ボタンを押したとき...
        if ( Input.GetMouseButtonDown(1)){
            // メニューを終了する
			flg_Cancel = true;
			return true;
        }

		// Every row is tested, not only the visible ones.
		for(int i=0; i<max; i++)
		{
			ButtonFilter button_filter = Obj_Button[i].GetComponent<ButtonFilter>();
			//あたってたら反転
			if(button_filter.IsHitMouseCursor()){
				if(Input.GetMouseButtonDown(0)){//カーソル決定
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);					
                    // The click is compared with the clicked row i. ChangeState runs before
                    // Input_Confirm so that the highlight follows the clicked row.
                    if(Active_Cursor != i) {
						mouse_pos = i;
    	                Active_Cursor = mouse_pos;
					    ChangeState();
                    }
					// The clicked row is confirmed at once, so clicking row 0 creates a new save
					// and closes the menu.
					if(Input_Confirm()) {
						return true;
					}
					return false;
				}
				else{//カーソルのみ
					// The wheel is read only while the mouse is over a row.
					ScrollWheel();
					if(i!=mouse_pos){
						// The cursor already sits on the hovered row, e.g. after a pad move, so
						// only mouse_pos is synced, without a sound.
						if(Active_Cursor == i){
							mouse_pos = Active_Cursor;
						}
						else {
							Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
							mouse_pos = i;
    	        	        Active_Cursor = mouse_pos;
							ChangeState();
						}
					}
				}
			}
			else{
				num++;
				if(num>=max){
					mouse_pos = -1;
				}
			}
		}
		// Pressing on the scroll bar knob starts a drag, which UserInput handles from the next
		// frame.
		if(Obj_ScrollBar==Menu_MouseInput.GetHiTObject()){
			if(Input.GetMouseButton (0)){
				flg_drag_on = true;
			}
			return false;
		}
		return false;
	}
	
    //----------------------------------------------------
	//説明表示
	//----------------------------------------------------
	private void WretelerActive(int num=0, bool flg =false)
	{
		  // Clears the details when flg is false, also cancelling any pending delayed draw.
		  // Otherwise it shows editWrestlerData[num], so num is a save index (callers pass
		  // wrestler_list entries), not a row number.
		  script_WrestlerDraw_Dialog.Draw(flg);
		
		if(!flg){
			script_WrestlerDraw_Dialog.Erase(0);
			wrestlerdraw_delay = 0.0f;
			return;
		}
		EditWrestlerData editdata = SaveData.inst.editWrestlerData[num];
		script_WrestlerDraw_Dialog.Set(0, editdata.editWrestlerID, WrestlerDraw_Dialog.POS_TYPE.DIALOG2, 0, PlDirEnum.Right);
		script_WrestlerDraw_Dialog.SetPosition(0,  0.65f, -2.1f);
	}

	//----------------------------------------------------
	//スクロールバー移動
	//----------------------------------------------------
	private void ScrollBar_Shift()
	{
		// Knob moves down barShift_num per row scrolled past the first window; at bottom 11 or
		// less it stays at rest.
		int num = 0;
		Vector3 pos = base_barpos;
		
		num = scroll_limit_num - (MAX_LIST_BUTTON-1);
		if(num<=0){
			num = 0;
		}
		pos.y -= barShift_num * num;
		Obj_ScrollBar.transform.localPosition = pos;
	}
	
	//----------------------------------------------------
	//スクロール移動
	//----------------------------------------------------
	private void Scroll_Shift()
	{
		// Content moves up 45 units per scrolled row, matching the 45-unit row spacing set in
		// Start.
		int num = 0;
		Vector3 pos = base_scrollpos;
		num = scroll_limit_num - (MAX_LIST_BUTTON-1);
		if(num<=0){
			num = 0;
		}
		pos.y += 45 * num;
		Obj_Scroll.transform.localPosition = pos;
	}
	
	IEnumerator Start()
    {
		// Disabling the component keeps Update from running on a half-built list; it is re-enabled
		// at the end.
		enabled = false;
		
		Vector3 pos = new Vector3(-208.0f, 235.0f, 1.0f);
		wrestler_list = new List<int>();

		max = 1;
		SaveData sd = SaveData.GetInst();
		// Skips save entries whose index equals the item ID of a subscribed non-referee workshop
		// item, so those wrestlers get no row.
		for(int i=0; i<sd.editWrestlerData.Count; i++){
			bool flg = false;
			foreach(var subscribeItemInfo in sd.subscribeItemInfoData) {
				if(subscribeItemInfo.GetItemType() == Workshop_Item.Referee)
					continue;
				if(i == subscribeItemInfo.GetItemId()) {
					flg = true;
					break;
				}
			}
			if(flg)
				continue;
			wrestler_list.Add(i);
		}
		max += wrestler_list.Count;
		
		Obj_Button = new GameObject[max];

        //アセットのロード
		yield return StartCoroutine(LoadAsyncAsset( "Interface/Prefab/Button_Filter",        (asset) => { prefab_button_filter      = asset as GameObject; } ) );
		// Prefabs load one after another; the button loop below needs prefab_button_filter to be
		// set first.
		yield return StartCoroutine(LoadAsyncAsset( "Interface/Prefab/Dialog_Select",        (asset) => { prefab_DialogSelect       = asset as GameObject; } ) );
		yield return StartCoroutine(LoadAsyncAsset( "Interface/Prefab/Dialog_Ok"    ,        (asset) => { prefab_DialogOK           = asset as GameObject; } ) );
        
		for(int i=0; i<max; i++)
		{
			Obj_Button[i] = GameObject.Instantiate(prefab_button_filter) as GameObject;
			edit_button_filter = Obj_Button[i].GetComponent<ButtonFilter>();
			
			Obj_Button[i].transform.parent = Obj_Scroll.transform;
			Obj_Button[i].transform.localPosition = pos;
			Obj_Button[i].transform.localScale    = Vector3.one;
			
			// Rows are stacked 45 units apart, downward from the top position.
			pos.y -= 45.0f;
			if(i==0){
				edit_button_filter.Set_Label("NEW SAVE", false);
				edit_button_filter.Set_Collider_Pos(160.0f,  0.0f);
			}
			else{
				EditWrestlerData editdata = SaveData.inst.editWrestlerData[wrestler_list[i-1]];
				string label = GlobalParam.Get_WrestlerName(editdata.editWrestlerID);
				edit_button_filter.Set_Label( label, false);
				edit_button_filter.Set_Collider_Pos(160.0f,  0.0f);
			}
		}
		
		script_WrestlerDraw_Dialog = gameObject.AddComponent<WrestlerDraw_Dialog>();
		
		Obj_ScrollBar = transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;
		UISprite    sprite    = Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget    sp_widget = sprite.GetComponent<UIWidget>();
		
		//リストより表示数の方が多いときスクロールバーの長さを数による
		float num = max / (float)MAX_LIST_BUTTON;
		// Knob height is 530 divided by how many windows the list fills, at least 20: 24 rows fill
		// 2 windows, giving a 265-high knob.
		if(num < 1.0f){
			num = 1.0f;
		}
		float size = 530/ num;
		if (size < 20.0f){
			size = 20.0f;
		}
		sp_widget.height = (int)size;
		
		pos = Obj_ScrollBar.transform.localPosition;
		// Puts the knob's top edge at 265, the top of the 530-high track.
		pos.y                            = 265.0f - sp_widget.height/2.0f;
		Obj_ScrollBar.transform.localPosition = pos;
		//ベースを保存
		base_barpos = pos;
		
		Ngui_Lib.AddBoxCollider(Obj_ScrollBar, 0.0f);
		// Spreads the remaining track over the max-12 extra rows: with 24 rows, (530-265)/12 ≈
		// 22.1 per row. Lists of 12 rows or fewer hide the bar instead.
		if(num>1.0f){
			barShift_num = (float)(530-sp_widget.height) / (max - 1 - (MAX_LIST_BUTTON-1));
		}
		else{
			GameObject local_temp = transform.Find("BasePlane/ScrollBar").gameObject;
			local_temp.SetActive(false);
		}
		Active_Cursor  = 0;
		// -1 differs from row 0, so the first ChangeState highlights it.
		before_Cursor  = -1;

		//カーソルが当たっている箇所の経歴描画
		wrestlerdraw_no = before_Cursor;
		WretelerActive();
		
		//スクロール範囲設定
		scroll_limit_num = (MAX_LIST_BUTTON-1);
		before_scroll_limit_num = scroll_limit_num;
		//カーソル設定
		ChangeState();
		Scroll_Shift();
		ScrollBar_Shift();
		
		//準備が終わったら表示
		Obj_Base_Plane.SetActive(true);
		
		enabled = true;
	}
	
//--------------------------------------
//		情報もってくるだけ
//--------------------------------------
	private IEnumerator LoadAsyncAsset(string path, System.Action<object> callback) {
		// Polls once per frame until the load finishes, then passes the loaded asset to the
		// callback.
		ResourceRequest resReq = Resources.LoadAsync(path);
		
		// ここでリソースが読み込まれるまで待機
		while(resReq.isDone == false) {
			yield return 0;
		}
		if (callback != null) {
			callback(resReq.asset);
		}
	}
	
	//領域を開放する
	public void Delete()
	{
		//表示データを破棄
		script_WrestlerDraw_Dialog.Draw(true);
		// Clears detail slot 0, then destroys the scene object named WrestlerLayer_Dialog.
		script_WrestlerDraw_Dialog.Erase(0);
		Destroy(GameObject.Find("WrestlerLayer_Dialog"));
	}

	// アリーナコスチューム　所持数減少によるコスチューム番号修正
	void Check_Costume()
	{
		// Counts valid costume slots after slot 0 for the selected wrestler, then resets to 0 any
		// backup entry of that wrestler whose costume_no exceeds that count; e.g. slots 1 and 3
		// valid give 2, so costume_no 3 becomes 0.
		EditWrestlerData testwk = SaveData.inst.editWrestlerData[wrestler_list[Active_Cursor-1]];
		WrestlerID wcID = testwk.editWrestlerID;
		int MaxCostume = 0;
		EditWrestlerData insdata = SaveData.GetInst().editWrestlerData[wrestler_list[Active_Cursor-1]].Clone();
		for(int i = 1; i < insdata.appearanceData.costumeData.Length; i++)
		{
			if(insdata.appearanceData.costumeData[i].valid)
			{
				MaxCostume++;
			}
		}
		// Walks the 7 by 8 table of GlobalParam.backup_WrestlerData.
		for( int i = 0; i < 7; i++)
		{
			for( int j = 0; j < 8; j++)
			{
				if(GlobalParam.backup_WrestlerData[i][j].wrestlerID == wcID)
				{
					if(GlobalParam.backup_WrestlerData[i][j].costume_no > MaxCostume)
					{
						GlobalParam.backup_WrestlerData[i][j].costume_no = 0;
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns true while a confirmation dialog exists, which makes Update skip input. On the frame
	/// the dialog closes, the answer is applied, the dialog is destroyed, and true is returned once
	/// more.
	/// </summary>
	private bool UpdateMessageWindow_Overwrite()
	{
		SaveData sd = SaveData.inst;

		if(edit_dialog_select == null){
			return false;
		}
		if(edit_dialog_select.flg_Active){
			return true;
		}
		//上書きボタン
		int wrestler_update = wrestler_list[Active_Cursor-1];
		// Active_Cursor cannot change while the dialog is up, because Update returns before input;
		// this is still the row that opened it.
		if(edit_dialog_select.GetResult()){
			//上書き　上書き実行
            EditWrestlerData editData = sd.editWrestlerData[wrestler_update];
			// The overwritten entry keeps its sort order, group, texture cache IDs and wrestler
			// ID; only its content is replaced.
			Dialog_Create.wparam.sortingOrder = editData.wrestlerParam.sortingOrder;
			CreateMenu_SceneManager.edit_data.wrestlerParam = Dialog_Create.wparam;
			CreateMenu_SceneManager.edit_data.criticalMoveName = Dialog_Create.critical_arts_name;
			
			if( !GlobalParam.IsStoryMode( ) )
			{
				CreateMenu_SceneManager.edit_data.editPoint = Skill_List.GetInst().ResultEditPoint(Dialog_Create.wparam);
			}
			else
			{
				CreateMenu_SceneManager.edit_data.editPoint = Skill_List.GetInst().ResultEditPoint(SaveData.story_data.m_pc.wrestlerParam);
			}
			if(CreateMenu_SceneManager.edit_data.editPoint > 380)
        	    CreateMenu_SceneManager.edit_data.editPoint = 380;
				
			EditWrestlerData new_editdata =  CreateMenu_SceneManager.edit_data.Clone();
			new_editdata.wrestlerParam.groupID = editData.wrestlerParam.groupID;
			Array.Copy(editData.texCacheID, new_editdata.texCacheID, editData.texCacheID.Length);
			new_editdata.editWrestlerID = editData.editWrestlerID;
			WrestlerID sampleID = editData.editWrestlerID;
			sd.SetEditWrestlerData(sampleID, new_editdata);
			if(sd.optionSettings.useTextureCache) {
				WrestlerTexCache.MakeTextureCache_EditWrestler(sampleID, true);
			}
			// Belts, plus tournament and league progress tied to the old wrestler, are released
			// before the menu closes.
			sd.ReturnBelt(sampleID);
			isProgressDataDeleted = false;
			if(flg_check_tournament) {
				GlobalParam.DeleteProgressData_Tournament();
				isProgressDataDeleted = true;
			}
			if(flg_check_league) {
				LeagueController.DeleteProgressData_League();
				isProgressDataDeleted = true;
			}
			Check_Costume();
			flg_Active = false;
			Delete();
		}else{
			//やめた
			WretelerActive(wrestler_update, true);
			// No was chosen: the list and the selected wrestler's details come back.
			Obj_Base_Plane.SetActive(true);
		}
		Destroy(edit_dialog_select.gameObject);
		edit_dialog_select = null;
		
		return true;
	}
	
	/****************************** 
	/* ロード失敗時のお知らせ
	 * 
	 * ただのOKボタンのみのウインドウ
	 */
	private bool UpdateMessageWindow_Warning()
	{
		// Same blocking pattern for an OK-only window: returns true while it exists, and destroys
		// it once inactive.
		if(msgWindow_OK == null){
			return false;
		}
		if(!msgWindow_OK.flg_Active){
			Destroy(msgWindow_OK.gameObject);
			msgWindow_OK = null;
		}
		return true;
	}
	
    private void Update()
    {
		// Dialogs are checked first so input never reaches the list while one is open.
		if(UpdateMessageWindow_Overwrite()){
			return;
		}
		if(UpdateMessageWindow_Warning()){
			return;
		}
				
		//入力させずに終了する
		if(UserInput()){
			// After a close, ChangeState and the scroll placement below still run for this frame.
			flg_Active = false;
			Delete();
		}
		ChangeState();
		Scroll_Shift();
		ScrollBar_Shift();
		
		//入力できないとき画面を非表示のみ行う
		if(!flg_Active){
			return;
}
		
		//経歴表示
		if(wrestlerdraw_delay > 0.0f){
			// With wrestlerdraw_no at -1 the delay still counts down, but nothing is drawn.
			wrestlerdraw_delay -= Time.deltaTime;
			//表示は行わせない
			if(wrestlerdraw_no == -1){
				return;
			}
			if(wrestlerdraw_delay<=0.0f){
				// wrestlerdraw_no is a wrestler_list index, turned here into the save index that
				// WretelerActive expects.
				WretelerActive(wrestler_list[wrestlerdraw_no], true);
				wrestlerdraw_delay = 0.0f;
				wrestlerdraw_no    = -1;
			}
		}
	}
}
