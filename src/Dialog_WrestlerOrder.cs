/*
 * Shows a scrollable 14-row list of wrestlers that the player can reorder, with a profile panel
 * and a delayed portrait for the row under the cursor, and writes the new order back to the save
 * data when the dialog closes. Awake builds the filtered list and one button per entry, Start
 * shows the first page, and Update steps through fade-in, input, a short wait, fade-out and close.
 * Input runs in two modes: browsing moves the cursor, while move mode (flg_move) carries the
 * picked wrestler through the list, with a snapshot list kept so cancel can restore the order. The
 * view window, content offset and scroll-bar knob are all derived from scroll_limit_num, the index
 * of the last visible row.
 */
using Rewired;
using UnityEngine;

public class Dialog_WrestlerOrder:MonoBehaviour
{
	/// <summary>
	/// Number of rows visible at once; the 40-unit row spacing and the 560-unit scroll track are
	/// sized around it.
	/// </summary>
	private const int MAX_LIST_BUTTON=14;
	private GameObject	Obj_Base_Plane;
	private GameObject	Obj_Scroll;
	private GameObject	Obj_Wrestler_Info;
	/// <summary>
	/// One button per wrestler_list entry, in the same index order; when the order changes, the
	/// labels are rewritten and the button objects stay in place.
	/// </summary>
	private GameObject[]	Obj_Button;
	private GameObject[]	Obj_WrestlerData;
	private GameObject 	Obj_ScrollBar;
	private GameObject	prefab_button_team;
		
	/// <summary>
	/// Set true at the end of Awake and false in the close step of Update, so other code can poll
	/// whether the dialog is still open.
	/// </summary>
	public bool							flg_Active=false;
	/// <summary>
	/// Holds the unfiltered preset-plus-edit count only during the first loop in Awake, then the
	/// filtered list length from then on.
	/// </summary>
	private int							button_max=0;
	/// <summary>
	/// Index into wrestler_list of the highlighted row.
	/// </summary>
	private int							Active_Cursor;
	/// <summary>
	/// Index the picked wrestler held before the current move step; ButtonInit reads it.
	/// </summary>
	private int							Before_Curosr;
	/// <summary>
	/// Last scroll_limit_num that ChangeScroll applied, letting it skip the visibility rebuild when
	/// the window has not moved.
	/// </summary>
	private int							scroll_num;
	/// <summary>
	/// Row index last taken from the mouse, or -1 when no row reports mouse input, so staying on
	/// the same row is not treated as a new move.
	/// </summary>
	private int							mouse_pos;
	/// <summary>
	/// Index of the last visible row; once it reaches 13 the window is rows limit-13 to limit,
	/// before that rows 0 to 13.
	/// </summary>
	public  int							scroll_limit_num;
	private float						Plane_alpha;
	/// <summary>
	/// Distance the scroll-bar knob travels per row scrolled, set in Awake.
	/// </summary>
	private float						barShift_num;
	/// <summary>
	/// Countdown in seconds before the portrait is redrawn; WrestlerData restarts it, so the
	/// portrait only updates once the cursor rests.
	/// </summary>
	private float 						disp_delay;
	private bool 						flg_move;
	private bool 						flg_drag_on;
	private Vector3						base_scrollpos;
	/// <summary>
	/// The wrestler picked for moving; ButtonInit finds its new row by this id.
	/// </summary>
	private WrestlerID 					record_Wrestlerid;
	private Vector3 					base_barpos;
	private string[] 					wrestler_data;
	private System.Collections.Generic.List<WrestlerID> wrestler_list;
	/// <summary>
	/// Snapshot of the order taken in Awake and at each committed move, restored on cancel.
	/// </summary>
	private System.Collections.Generic.List<WrestlerID> before_wrestler_list;
	private Button_TeamList				edit_button_team;
	private WrestlerDraw_Dialog 		script_WrestlerDraw_Dialog;
	private Guide		GuideScript=null;
	/// <summary>
	/// scroll_limit_num before the latest change; UpdateCursorPos uses the difference, and downward
	/// movement uses it to keep a window that already shows the cursor.
	/// </summary>
	private int			before_scroll_limit_num;
	
	/// <summary>
	/// Collects scene references, builds the filtered list and its buttons, and sizes the scroll
	/// bar; Start relies on the buttons and script_WrestlerDraw_Dialog found here.
	/// </summary>
	void Awake()
	{
		Obj_Base_Plane		=transform.Find("BasePlane").gameObject;
		Obj_Scroll			=transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
		Obj_Wrestler_Info	=transform.Find("BasePlane/Plane_CharacterInfo").gameObject;
		// Label names in the order the wrestler_data slots fill them: 0 name, 1 nickname, 2
		// birthplace, 3 birthday, 4 height and weight, 5 critical move, 6 to 9 special moves.
		string[]	OBJ_NAME={
			"Wrestler_Name",
			"Wrestler_ShortName",
			"Label_BirthPlace",
			"Label_BirthDay",
			"Label_HeightWeight",
			"SkillSp_Label",
			"Skill1_Label",
			"Skill2_Label",
			"Skill3_Label",
			"Skill4_Label",
		};
		Obj_WrestlerData	=new GameObject[OBJ_NAME.Length];
		for(int i=0; i<Obj_WrestlerData.Length; i=i+1){
			Obj_WrestlerData[i]=transform.Find("BasePlane/Plane_CharacterInfo/"+OBJ_NAME[i]).gameObject;
		}
		prefab_button_team	=(GameObject)Resources.Load("Interface/Prefab/Button_TeamList",typeof(GameObject));
		wrestler_data=new string[OBJ_NAME.Length];
		base_scrollpos=Obj_Scroll.transform.localPosition;
		
		// This many leading entries of wrestlerDispOrder are read, so that list must hold at least
		// one entry per preset and edit wrestler.
		button_max=PresetWrestlerDataMan.inst.GetPresetWrestlerNum()+SaveData.GetInst().editWrestlerData.Count;

		Vector3		all_position=new Vector3(-9.0f,256.0f,0.0f);

		wrestler_list=new System.Collections.Generic.List<WrestlerID>();
		before_wrestler_list=new System.Collections.Generic.List<WrestlerID>();

		for (int index = 0 ; index < button_max ; index++)
		{
			WrestlerID	id=SaveData.GetInst().wrestlerDispOrder[index];

			// 編集キャラ
			if(id>=WrestlerID.EditWrestlerIDTop){
				wrestler_list.Add(id);
				continue;
			}

			// Preset wrestlers that cannot be selected or whose DLC check fails are left out of
			// the list, though they stay in the saved order.
			if(!PresetWrestlerDataMan.inst.isSelectableWrestler(id)){
				continue;
			}

			if(!DataBase.CheckValidation_DLCPresetWrestler(id)){
				continue;
			}

			wrestler_list.Add(id);
		}
		// First snapshot, so cancelling a move before any commit restores the order as loaded.
		Update_BeforeList();

		button_max=wrestler_list.Count;
		Obj_Button=new GameObject[wrestler_list.Count];
		for (int index = 0 ; index < button_max ; index++)
		{
			Obj_Button[index]=Instantiate(prefab_button_team);
			
			edit_button_team=Obj_Button[index].GetComponent<Button_TeamList>();
			edit_button_team.Set_OrderButton();
			
			WrestlerID	id=wrestler_list[index];
			edit_button_team.Set_Label(DataBase.GetWrestlerFullName(id));
			
			Obj_Button[index].transform.parent=Obj_Scroll.transform;
			Obj_Button[index].transform.localScale=Vector3.one;
			// Buttons are stacked 40 units apart from y=256 downward, the same step Scroll_Shift
			// uses per row.
			Obj_Button[index].transform.localPosition=all_position;
			all_position.y=all_position.y-40.0f;
		}

		if(SaveData.inst.optionSettings.language==Language.JP){
			Ngui_Lib			ngui=Menu_ResourceManager.Get_Ngui();
			GameObject			obj_Sprite=transform.Find("BasePlane/Plane_CharacterInfo").gameObject;
			ngui.changeTexture(obj_Sprite,"c_window_j");
		}

		// When scroll_limit_num still equals scroll_num here, ChangeScroll leaves visibility
		// alone; Start sets the first-page limit that rebuilds it.
		ChangeState();
		script_WrestlerDraw_Dialog=gameObject.GetComponent<WrestlerDraw_Dialog>();

		flg_Active=true;

		Obj_ScrollBar		=transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;
		var				sprite=Obj_ScrollBar.GetComponent<UISprite>();
		var				widget=sprite.GetComponent<UIWidget>();

		// Knob height is the 560 track divided by how many pages the list spans; e.g. 28 rows give
		// 2 pages and a 280-high knob, floored at 20 for long lists.
		float				scroll_button=(float)(button_max)/(float)(MAX_LIST_BUTTON);
		if(scroll_button<1.0f){
			scroll_button=1.0f;
		}
		float				height=560.0f/scroll_button;
		if(height<20.0f){
			height=20.0f;
		}

		widget.height=(int)height;

		all_position=Obj_ScrollBar.transform.localPosition;
		// Places the knob so its top edge sits at y=280, the top of the 560-high track.
		all_position.y=280.0f-(float)widget.height/2.0f;
		base_barpos=all_position;
		Ngui_Lib.AddBoxCollider(Obj_ScrollBar,0.0f);
		GameObject	obj_guidescript=GameObject.Find("Guide");
		if(obj_guidescript!=null){
			GuideScript=obj_guidescript.GetComponent<Guide>();
		}
		if(GuideScript!=null)
			GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_069_00);

		// For a list longer than one page, the spare track length is spread over the rows that can
		// scroll off; 28 rows with a 280 knob give (560-280)/14 = 20 per row. With 14 or fewer
		// rows the bar is hidden, so the divisor is never zero.
		if(scroll_button>1.0f){
			barShift_num=(float)(560-widget.height)/(float)(button_max-1-(MAX_LIST_BUTTON-1));
		}else{
			GameObject obj_bar	=transform.Find("BasePlane/ScrollBar").gameObject;
			obj_bar.SetActive(false);
		}
	}
    /// <summary>
    /// Applies one move step: takes the wrestler at Before_Curosr out of wrestler_list and
    /// reinserts it at Active_Cursor, then relabels every button; [A,B,C,D] with Before 1 and
    /// Active 3 becomes [A,C,D,B]. The row holding record_Wrestlerid is highlighted, Active_Cursor
    /// is reset to its index, and its arrows show DOWN on the first row, UP on the last and BOTH
    /// elsewhere.
    /// </summary>
    void ButtonInit() {
        var temp = wrestler_list[this.Before_Curosr];
        this.wrestler_list.RemoveAt(this.Before_Curosr);
        this.wrestler_list.Insert(this.Active_Cursor, temp);
        for (var i = 0; i < this.button_max; ++i) {
            this.edit_button_team = this.Obj_Button[i].GetComponent<Button_TeamList>();
            this.edit_button_team.Set_OrderButton();
            temp = this.wrestler_list[i];
            this.edit_button_team.Set_Label(DataBase.GetWrestlerFullName(temp));
            this.edit_button_team.Set_Active(false, TEAM.GROUP);
            this.edit_button_team.CursorActive(CURSOR.NONE);
            if (temp == this.record_Wrestlerid) {
                this.edit_button_team.Set_Active(true, TEAM.GROUP);
                this.Active_Cursor = i;
                if (this.Active_Cursor == 0) {
                    this.edit_button_team.CursorActive(CURSOR.DOWN);
                } else if (this.Active_Cursor == this.Obj_Button.Length - 1) {
                    this.edit_button_team.CursorActive(CURSOR.UP);
                } else {
                    this.edit_button_team.CursorActive(CURSOR.BOTH);
                }
            }
        }
    }
    /// <summary>
    /// Copies the current order into the snapshot, making it the state cancel returns to.
    /// </summary>
    void Update_BeforeList() {
        this.before_wrestler_list.Clear();
        foreach (var id in wrestler_list) {
            before_wrestler_list.Add(id);
        }
    }
    /// <summary>
    /// Restores wrestler_list from the snapshot and relabels all buttons, highlighting the row
    /// holding record_Wrestlerid; Active_Cursor and the arrows are not changed here.
    /// </summary>
    void Reset_WrestlerOrder() {
        this.wrestler_list.Clear();
        foreach (var id in this.before_wrestler_list) {
            this.wrestler_list.Add(id);
        }
        for (var i = 0; i < this.button_max; ++i) {
            this.edit_button_team = this.Obj_Button[i].GetComponent<Button_TeamList>();
            this.edit_button_team.Set_OrderButton();
            var id = this.wrestler_list[i];
            this.edit_button_team.Set_Label(DataBase.GetWrestlerFullName(id));
            this.edit_button_team.Set_Active(false, TEAM.GROUP);
            if (id == this.record_Wrestlerid) {
                this.edit_button_team.Set_Active(true, TEAM.GROUP);
            }
        }
    }
	/// <summary>
	/// Steps the panel alpha once per call and returns true when done: fading in adds 0.1 until
	/// alpha passes 1, fading out (flg true) multiplies by 0.8 until below 0.02, which from 1.0
	/// takes 18 calls.
	/// </summary>
	private bool Update_AlphaAnim(bool flg)
	{
		bool flg_anim=false;
		if(flg==false){
			Plane_alpha=Plane_alpha+0.1f;
			if(Plane_alpha>1.0f){
				flg_anim=true;
				Plane_alpha=1.0f;
			}
		}else{
			Plane_alpha=Plane_alpha*0.8f;
			if(Plane_alpha<0.02f){
				flg_anim=true;
				Plane_alpha=0.0f;
			}
		}
		Ngui_Lib.change_color_alpha(Obj_Base_Plane,Plane_alpha);
		return flg_anim;
	}
	/// <summary>
	/// Shows buttons with index in [top, bottom) and hides the rest; skipped when scroll_num
	/// already matches scroll_limit_num, so callers must change scroll_limit_num to get visibility
	/// rebuilt.
	/// </summary>
	private void ChangeScroll(int top,int bottom)
	{
		if(scroll_num==scroll_limit_num){
			return;
		}
		for(int i=0; i<button_max; i=i+1){
			if(top<=i && bottom>i){
				Obj_Button[i].SetActive(true);
			}else{
				Obj_Button[i].SetActive(false);
			}
		}
		scroll_num=scroll_limit_num;
	}
	/// <summary>
	/// Works out the visible window from scroll_limit_num, e.g. limit 20 shows rows 7 to 20, then
	/// clears arrows on visible rows and highlights only Active_Cursor. The bound on button_max
	/// covers lists shorter than one page.
	/// </summary>
	private void ChangeState()
	{
		int		top=0;
		int		bottom=MAX_LIST_BUTTON;
		if(scroll_limit_num>=MAX_LIST_BUTTON){
			top=scroll_limit_num-(MAX_LIST_BUTTON-1);
			bottom=scroll_limit_num+1;
		}
		ChangeScroll(top,bottom);
		for (int cnt = top ; cnt < bottom && cnt < button_max ; cnt++)
		{
			edit_button_team	=Obj_Button[cnt].GetComponent<Button_TeamList>();
			edit_button_team.CursorActive(CURSOR.NONE);
			
			if(cnt==Active_Cursor){
				edit_button_team.Set_Active(true,TEAM.GROUP);
			}else{
				edit_button_team.Set_Active(false,TEAM.GROUP);
			}
		}
	}
	/// <summary>
	/// Visibility-only variant used in move mode, keeping the highlight and arrows that ButtonInit
	/// set.
	/// </summary>
	private void CursorChangeState()
	{
		int		top=0;
		int		bottom=MAX_LIST_BUTTON;
		if(scroll_limit_num>=MAX_LIST_BUTTON){
			top=scroll_limit_num-(MAX_LIST_BUTTON-1);
			bottom=scroll_limit_num+1;
		}
		ChangeScroll(top,bottom);
	}
	/// <summary>
	/// Browse-mode input for one frame; returns true only on Cancel, which starts the closing
	/// sequence. Confirm enters move mode, Up and Down move the cursor by one, or by 10 while
	/// NextPage is held, and other frames fall through to Mouse_Input.
	/// </summary>
	private bool UserInput()
	{
		bool flg_end=false;

		// While the scroll-bar knob is being dragged, all other input is ignored.
		if(Mouse_Drag_Input()){
			return false;
		}

		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE);
			flg_move=true;
			if(GuideScript!=null)
				GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_069_01);
			int					cursor=Active_Cursor;
			edit_button_team=Obj_Button[cursor].GetComponent<Button_TeamList>();
			edit_button_team.Set_Active(true,TEAM.GROUP);
			if(cursor==0){
				edit_button_team.CursorActive(CURSOR.DOWN);
			}else if(cursor==Obj_Button.Length-1){
				edit_button_team.CursorActive(CURSOR.UP);
			}else{
				edit_button_team.CursorActive(CURSOR.BOTH);
			}
			// If this row's portrait is still waiting on its countdown, it is drawn at once so the
			// wrestler being moved is shown.
			if(disp_delay>0.0f){
				script_WrestlerDraw_Dialog.Draw(true);
				script_WrestlerDraw_Dialog.Set(0,(WrestlerID)wrestler_list[Active_Cursor],WrestlerDraw_Dialog.POS_TYPE.DIALOG2,0,PlDirEnum.Right);
				script_WrestlerDraw_Dialog.SetPosition(0,2.0f,-0.3f);
				disp_delay=0.0f;
			}
			record_Wrestlerid=wrestler_list[cursor];
		}else if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL,Menu_SoundManager.PLAY_TYPE.ONCE);
			flg_end=true;
		}else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE);

			if(GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)) {
				Active_Cursor-=10;
				// A 10-step jump up from rows 1 to 9 stops at row 0; only a jump from row 0
				// reaches -10 and wraps to the last row.
				if(Active_Cursor < 0 && Active_Cursor > -10) {
					Active_Cursor = 0;
					mouse_pos = UpdateCursorPos(mouse_pos);
				}
				if(Active_Cursor <= -10) {
					Active_Cursor = button_max-1;
					scroll_limit_num = Active_Cursor;
					mouse_pos = UpdateCursorPos(mouse_pos);
					
					before_scroll_limit_num=scroll_limit_num;
					WrestlerData();
					return false;
				}
				// If the cursor landed above the top visible row (limit-13), the window moves so
				// the cursor becomes its top row; limit 30 and cursor 20 to 10 gives limit 23,
				// rows 10 to 23.
				if(Active_Cursor <= scroll_limit_num-MAX_LIST_BUTTON) {
					scroll_limit_num = Active_Cursor+(MAX_LIST_BUTTON-1);
					mouse_pos = UpdateCursorPos(mouse_pos);
					before_scroll_limit_num=scroll_limit_num;
				}
				WrestlerData();
				return false;
			}else{
				// When the cursor is on the top visible row, the window scrolls up one before the
				// cursor moves, keeping it in view.
				if(Active_Cursor == scroll_limit_num - (MAX_LIST_BUTTON-1)){
					scroll_limit_num--;
					// UpdateCursorPos reads the old before_scroll_limit_num, so it must run before
					// that field is updated to shift mouse_pos by the window change.
					mouse_pos = UpdateCursorPos(mouse_pos);
					
					before_scroll_limit_num=scroll_limit_num;
				}
				
				Active_Cursor--;
				if(Active_Cursor<0){
					Active_Cursor=button_max-1; 
					scroll_limit_num=button_max-1;
					mouse_pos = UpdateCursorPos(mouse_pos);
					
					before_scroll_limit_num=scroll_limit_num;
				}
				WrestlerData();
			}
		}else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE);
			
			if(GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)) {
				Active_Cursor+=10;
				// Only a jump from the last row reaches button_max+9, so that case wraps to row 0
				// and the first page; other overshoots stop on the last row.
				if(Active_Cursor >= button_max+10-1) {
					Active_Cursor = 0;
					scroll_limit_num = (MAX_LIST_BUTTON-1);
					mouse_pos = UpdateCursorPos(mouse_pos);
					
					before_scroll_limit_num=scroll_limit_num;
					WrestlerData();
					return false;
				}
				
				if(Active_Cursor > button_max-1 && Active_Cursor < button_max+10-1) {
					Active_Cursor = button_max-1;
				}
				
				// The cursor is first made the last visible row; if the previous limit was already
				// further down, the cursor is still in view and the old window is kept.
				scroll_limit_num = Active_Cursor;
				WrestlerData();

				if(before_scroll_limit_num>scroll_limit_num){
					scroll_limit_num=before_scroll_limit_num;
					return false;
				}
				mouse_pos = UpdateCursorPos(mouse_pos);
				before_scroll_limit_num=scroll_limit_num;
				return false;
			}else{
				if(Active_Cursor==button_max-1){
					Active_Cursor=0;
					scroll_limit_num=(MAX_LIST_BUTTON-1);
					mouse_pos = UpdateCursorPos(mouse_pos);
					
					before_scroll_limit_num=scroll_limit_num;
					WrestlerData();
					return flg_end;
				}
				Active_Cursor++;
				
				// Moving down past the first page makes the cursor the last visible row, unless
				// the window already reaches further down.
				if(Active_Cursor>=MAX_LIST_BUTTON){
					WrestlerData();
					scroll_limit_num=Active_Cursor;
					if(before_scroll_limit_num>scroll_limit_num){
						scroll_limit_num=before_scroll_limit_num;
						return flg_end;
					}
					mouse_pos = UpdateCursorPos(mouse_pos);
					before_scroll_limit_num=scroll_limit_num;
					return flg_end;
				}
				WrestlerData();
			}
		}else{
			Mouse_Input();
		}

		return flg_end;
	}
	/// <summary>
	/// Move-mode input for one frame; returns true when the move ends. Confirm commits the order to
	/// the snapshot, Cancel restores the snapshot and refreshes the panel. Up and Down store the
	/// old index in Before_Curosr, compute the target with the same wrap and 10-step rules as
	/// browsing, and let ButtonInit shift the picked wrestler there before the window is adjusted.
	/// </summary>
	private bool UserCursorInput()
	{
		bool flg_end=false;

		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE);
			Update_BeforeList();
			flg_end=true;
			return flg_end;
		}else if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL,Menu_SoundManager.PLAY_TYPE.ONCE);
			flg_end=true;
			Reset_WrestlerOrder();
			WrestlerData();
			return flg_end;
		}

		// Mouse clicks and the wheel are handled here as well; a click can clear flg_move without
		// this method returning true.
		Cursor_ScrollWheel();

		if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE);
			Before_Curosr=Active_Cursor;

			if(GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)) {
				Active_Cursor-=10;
				if(Active_Cursor < 0 && Active_Cursor > -10) {
					Active_Cursor = 0;
				}
				// From row 0 a 10-step jump gives -10, so the picked wrestler wraps from the top
				// of the list to the bottom.
				if(Active_Cursor < -9) {
					Active_Cursor = button_max-1;
					scroll_limit_num = Active_Cursor;
					before_scroll_limit_num=scroll_limit_num;
				}
				ButtonInit();
				if(Active_Cursor <= scroll_limit_num-MAX_LIST_BUTTON) {
					scroll_limit_num = Active_Cursor+(MAX_LIST_BUTTON-1);
					before_scroll_limit_num=scroll_limit_num;
				}
				return flg_end;
			}else{
				if(Active_Cursor == scroll_limit_num - (MAX_LIST_BUTTON-1)){
					scroll_limit_num--;
					before_scroll_limit_num=scroll_limit_num;
				}
				
				Active_Cursor--;
				if(Active_Cursor<0){
					Active_Cursor=button_max-1; 
					scroll_limit_num=button_max-1;
					before_scroll_limit_num=scroll_limit_num;
				}
				ButtonInit();
				return flg_end;
			}
			
		}else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE);
			Before_Curosr=Active_Cursor;

			if(GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)) {
				Active_Cursor+=10;
				if(Active_Cursor > button_max-1 && Active_Cursor < button_max+10-1) {
					Active_Cursor = button_max-1;
				}
				// A 10-step jump from the last row gives button_max+9, which wraps the picked
				// wrestler to the top and the window to the first page.
				if(Active_Cursor >= button_max+10-1) {
					Active_Cursor = 0;
					scroll_limit_num = (MAX_LIST_BUTTON-1);
					before_scroll_limit_num=scroll_limit_num;
				}
				ButtonInit();
				if(Active_Cursor >= MAX_LIST_BUTTON){
					scroll_limit_num=Active_Cursor;
					before_scroll_limit_num=scroll_limit_num;
				}
				return flg_end;
			}else{
				if(Active_Cursor==button_max-1){
					Active_Cursor=0;
					scroll_limit_num=(MAX_LIST_BUTTON-1);
					before_scroll_limit_num=scroll_limit_num;
					
					ButtonInit();
					return flg_end;
				}
				Active_Cursor++;
				ButtonInit();
				
				if(Active_Cursor>=MAX_LIST_BUTTON){
					scroll_limit_num=Active_Cursor;
					if(before_scroll_limit_num>scroll_limit_num){
						scroll_limit_num=before_scroll_limit_num;
						return flg_end;
					}
					before_scroll_limit_num=scroll_limit_num;
				}
				return flg_end;
			}
		}

		return flg_end;
	}
	/// <summary>
	/// Fills the info panel for the row at Active_Cursor. Every slot is cleared first so fields the
	/// wrestler lacks show empty, then name, nickname, country, birthday and body size fill slots 0
	/// to 4. Ends by restarting disp_delay, so the portrait redraw in Update waits until the cursor
	/// stays put.
	/// </summary>
	public void WrestlerData()
	{
		int			cursor=Active_Cursor;
		Obj_Wrestler_Info.SetActive(true);
		for(int cnt=0; cnt<wrestler_data.Length; cnt=cnt+1){
			wrestler_data[cnt]=string.Empty;
		}
		WrestlerParam		param=DataBase.GetWrestlerParam(wrestler_list[cursor]);
		WRS_PROF profileData = DataBase.GetWrestlerProfile(wrestler_list[cursor]);

		wrestler_data[0]=DataBase.GetWrestlerFullName(wrestler_list[cursor]);
		wrestler_data[1]=param.nickName;
		wrestler_data[3] = DataBase.GetBirthDayString(profileData.year, profileData.month, profileData.day);
		wrestler_data[2]=profileData.country;
		string bodySize = GlobalParam.BodySize(profileData.height, profileData.weight);
		wrestler_data[4] = bodySize;
		int special_cnt=0;
		// SkillSlotEnum.Num is the skillAttr slot count. Special moves fill the four skill labels in
		// order, and any other non-empty slot sets the critical move name.
		for(int cnt=0; cnt<(int)SkillSlotEnum.Num; cnt=cnt+1){
			if(param.skillAttr[cnt]==SkillSlotAttr.None)
				continue;

			string skill_name=DataBase.GetSkillName(param.skillSlot[cnt]);
						
			if(param.skillAttr[cnt]==SkillSlotAttr.SpecialMove){
				wrestler_data[6+special_cnt]=skill_name;
				special_cnt=special_cnt+1;
			}else{
				wrestler_data[5]=DataBase.GetCriticalMoveName(wrestler_list[cursor]);
			}
		}

		for(int cnt=0; cnt<Obj_WrestlerData.Length; cnt=cnt+1){
			Ngui_Lib.setText(Obj_WrestlerData[cnt],wrestler_data[cnt]);
		}
		disp_delay=GlobalParam.WRESTLER_DRAW_WAIT;
	}
	/// <summary>
	/// Opens on the first page with the cursor on row 0; the portrait is drawn at once here,
	/// because disp_delay is zeroed right after WrestlerData set it.
	/// </summary>
	void Start()
	{
		Active_Cursor=0;
		scroll_limit_num=MAX_LIST_BUTTON-1;
		
		WrestlerData();
		ChangeState();
		Scroll_Shift();
		ScrollBar_Shift();
		disp_delay=0.0f;

		script_WrestlerDraw_Dialog.Draw(true);
		script_WrestlerDraw_Dialog.Set(0,(WrestlerID)wrestler_list[Active_Cursor],WrestlerDraw_Dialog.POS_TYPE.DIALOG2,0,PlDirEnum.Right);
		script_WrestlerDraw_Dialog.SetPosition(0,2.0f,-0.3f);
	}

	private int		Seq;
	private float	delay;

	/// <summary>
	/// Per-frame driver. In move mode only move input, visibility and scroll positions run, and the
	/// portrait countdown is skipped. Otherwise Seq steps 0 fade in, 1 browse input, 2 a 0.25
	/// second wait, 3 erase the portrait and fade out, 4 close, destroy the portrait layer and save
	/// the order; Seq then rests at 5, where nothing more happens.
	/// </summary>
	void Update()
	{
		if(flg_move){
			if(UserCursorInput()){
				if(GuideScript!=null)
					GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_069_00);
				flg_move=false;
			}
			CursorChangeState();
			Scroll_Shift();
			ScrollBar_Shift();
			return;
		}else{
			switch(Seq){
				case 0:
					if(Update_AlphaAnim(false)){
						Seq=Seq+1;
					}
				break;
				
				case 1:
					if(UserInput()){
						delay=0.0f;
						Seq=Seq+1;
					}
					
					// Skipped when this frame's input entered move mode, since ChangeState would
					// clear the arrows just set on the picked row.
					if(!flg_move){
						ChangeState();
						Scroll_Shift();
						ScrollBar_Shift();
					}
				break;
				
				case 2:
					delay=delay+Time.deltaTime;
					if(delay>0.25f){
						Seq=Seq+1;
					}
				break;
				
				case 3:
					script_WrestlerDraw_Dialog.Erase(0);

					if(Update_AlphaAnim(true)){
						Seq=Seq+1;
					}
				break;
				
				case 4:
					script_WrestlerDraw_Dialog.Close_ParentWindow();
					GameObject	obj_wrestler=GameObject.Find("WrestlerLayer_Dialog");
					Destroy(obj_wrestler);
					flg_Active=false;
					// The order is written only on this close path, after flg_Active is cleared.
					OrderSave();
					Seq=Seq+1;
				break;
			}
		}
		// When the countdown that WrestlerData restarted runs out, the portrait is redrawn for the
		// current row.
		if(disp_delay>0.0f){
			disp_delay=disp_delay-Time.deltaTime;
			if(disp_delay<=0.0f){
				script_WrestlerDraw_Dialog.Draw(true);
				script_WrestlerDraw_Dialog.Set(0,(WrestlerID)wrestler_list[Active_Cursor],WrestlerDraw_Dialog.POS_TYPE.DIALOG2,0,PlDirEnum.Right);
				script_WrestlerDraw_Dialog.SetPosition(0,2.0f,-0.3f);
				disp_delay=0.0f;
			}
		}
	}
	/// <summary>
	/// Moves the knob down barShift_num per row scrolled past the first page; with 28 rows and
	/// limit 27 that is 14 rows times 20, putting the knob at the bottom of the track.
	/// </summary>
	private void ScrollBar_Shift()
	{
		int		cnt=0;
		var all_position=base_barpos;
		cnt=scroll_limit_num-(MAX_LIST_BUTTON-1);
		if(cnt<=0)
			cnt=0;
		all_position.y-=barShift_num*cnt;
		Obj_ScrollBar.transform.localPosition=all_position;
	}
	/// <summary>
	/// Moves the content up 40 units, one button spacing, per row scrolled past the first page, so
	/// row limit-13 sits where row 0 was.
	/// </summary>
	private void Scroll_Shift()
	{
		int 	cnt=0;
		var all_position=base_scrollpos;
		cnt=scroll_limit_num-(MAX_LIST_BUTTON-1);
		if(cnt<=0)
			cnt=0;
		all_position.y+=40.0f*cnt;
		Obj_Scroll.transform.localPosition=all_position;
	}
	/// <summary>
	/// Rewrites the saved display order so its leading entries match wrestler_list: each wrestler
	/// is pulled out and reinserted at its list index. Entries left out of the list in Awake end up
	/// after them; saved [A,X,B] with list [B,A] becomes [B,A,X].
	/// </summary>
	private void OrderSave()
	{
		for(int index=0; index<wrestler_list.Count; index=index+1){
			foreach(WrestlerID id in SaveData.GetInst().wrestlerDispOrder){
				if(wrestler_list[index]==id){
					WrestlerID	record=wrestler_list[index];

					SaveData.GetInst().wrestlerDispOrder.Remove(record);
					SaveData.GetInst().wrestlerDispOrder.Insert(index,record);

					// Leaves the foreach right after the list was changed, so iteration never
					// continues over the modified collection.
					break;
				}
			}
		}
	}
    /// <summary>
    /// Shifts a row index by the change from before_scroll_limit_num to scroll_limit_num so it
    /// keeps its place in the view; before 13, limit 20 and index 5 give 20-(13-5) = 12. Returns it
    /// unchanged while Menu_MouseInput.flg_keep_cursor is set.
    /// </summary>
    int UpdateCursorPos(int cursor) {
        if (Menu_MouseInput.flg_keep_cursor) {
            return cursor;
        }
        cursor = (this.before_scroll_limit_num - cursor);
        return (this.scroll_limit_num - cursor);
    }
    /// <summary>
    /// Scrolls the browse view by the mouse wheel; 13 is MAX_LIST_BUTTON-1, the first page's limit,
    /// and going past either end wraps to the other.
    /// </summary>
    void ScrollWheel() {
        this.scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(this.scroll_limit_num);
        if (this.scroll_limit_num < 13) {
            this.scroll_limit_num = this.button_max - 1;
        }
        if (this.scroll_limit_num > this.button_max - 1) {
            this.scroll_limit_num = 13;
        }
        before_scroll_limit_num = this.scroll_limit_num;
    }
    /// <summary>
    /// Mouse input in move mode: a left click on a row commits the order, a right click restores
    /// the snapshot, and the wheel moves the picked wrestler one row, up for a positive axis, with
    /// the same window rules as Up and Down.
    /// </summary>
    void Cursor_ScrollWheel() {
        for (int i = 0; i < this.button_max; ++i) {
            this.edit_button_team = this.Obj_Button[i].GetComponent<Button_TeamList>();
            if (this.edit_button_team.InputMouse() && Input.GetMouseButtonDown(0)) {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                this.Update_BeforeList();
                this.flg_move = false;
                return;
            }
        }
        if (Input.GetMouseButtonDown(1)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            Reset_WrestlerOrder();
            WrestlerData();
            flg_move = false;
            return;
        }
        float axis = Input.GetAxis("Mouse ScrollWheel");
        if (axis == 0f) {
            return;
        }
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
        if (axis > 0) {
            this.Before_Curosr = this.Active_Cursor;
            if (this.Active_Cursor == this.scroll_limit_num - 13) {
                this.scroll_limit_num--;
                this.before_scroll_limit_num = this.scroll_limit_num;
            }
            this.Active_Cursor--;
            if (this.Active_Cursor < 0) {
                this.Active_Cursor = this.button_max - 1;
                this.scroll_limit_num = this.button_max - 1;
                this.before_scroll_limit_num = this.scroll_limit_num;
            }
            this.ButtonInit();
            return;
        }
        this.Before_Curosr = this.Active_Cursor;
        if (this.Active_Cursor == this.button_max - 1) {
            this.Active_Cursor = 0;
            // Wrapping from the last row sets the limit to the last row of the first page.
            this.scroll_limit_num = (MAX_LIST_BUTTON - 1);
            this.before_scroll_limit_num = this.scroll_limit_num;
            this.ButtonInit();
            return;
        }
        this.Active_Cursor++;
        this.ButtonInit();
        if (this.Active_Cursor >= MAX_LIST_BUTTON) {
            this.scroll_limit_num = this.Active_Cursor;
            if (this.before_scroll_limit_num > this.scroll_limit_num) {
                this.scroll_limit_num = this.before_scroll_limit_num;
                return;
            }
            this.before_scroll_limit_num = this.scroll_limit_num;
        }
    }
    /// <summary>
    /// Browse-mode mouse input. A right click starts closing by advancing Seq directly, as Cancel
    /// does. A left click on a row selects it and enters move mode like Confirm; a row reporting
    /// InputMouse without a click becomes the cursor row, and the wheel scrolls the view.
    /// </summary>
    void Mouse_Input() {
        if (this.flg_drag_on) {
            return;
        }
        if (Input.GetMouseButtonDown(1)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            this.delay = 0f;
            this.Seq++;
            return;
        }
        int unhoveredRows = 0;
        for (int i = 0; i < this.button_max; ++i) {
            this.edit_button_team = this.Obj_Button[i].GetComponent<Button_TeamList>();
            if (this.edit_button_team.InputMouse()) {
                if (Input.GetMouseButtonDown(0)) {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                    if (this.Active_Cursor != i) {
                        this.mouse_pos = i;
                        this.Active_Cursor = this.mouse_pos;
                        this.ChangeState();
                        this.WrestlerData();
                    }
                    this.flg_move = true;
                    if (this.GuideScript != null) {
                        this.GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_069_01);
                    }
                    int cursor = this.Active_Cursor;
                    this.edit_button_team = this.Obj_Button[cursor].GetComponent<Button_TeamList>();
                    this.edit_button_team.Set_Active(true, TEAM.GROUP);
                    if (cursor == 0) {
                        this.edit_button_team.CursorActive(CURSOR.DOWN);
                    } else if (cursor == this.Obj_Button.Length - 1) {
                        this.edit_button_team.CursorActive(CURSOR.UP);
                    } else {
                        this.edit_button_team.CursorActive(CURSOR.BOTH);
                    }
                    if (this.disp_delay > 0f) {
                        this.script_WrestlerDraw_Dialog.Draw(true);
                        this.script_WrestlerDraw_Dialog.Set(0, (WrestlerID)this.wrestler_list[this.Active_Cursor], WrestlerDraw_Dialog.POS_TYPE.DIALOG2, 0, PlDirEnum.Right);
                        this.script_WrestlerDraw_Dialog.SetPosition(0, 2f, -0.3f);
                        this.disp_delay = 0f;
                    }
                    this.record_Wrestlerid = this.wrestler_list[cursor];
                    break;
                } else {
                    this.ScrollWheel();
                    // A row already held in mouse_pos is skipped, so staying on it does not replay
                    // the cursor sound or refresh the panel each frame.
                    if (i == this.mouse_pos) {
                        continue;
                    }
                    if (this.Active_Cursor == i) {
                        this.mouse_pos = this.Active_Cursor;
                    } else {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                        this.mouse_pos = i;
                        this.Active_Cursor = this.mouse_pos;
                        this.WrestlerData();
                    }
                }
            } else {
                unhoveredRows++;
                // When no row reports mouse input, mouse_pos becomes -1 so returning to the
                // previous row counts as a new move.
                if (unhoveredRows >= this.button_max) {
                    this.mouse_pos = -1;
                }
            }
        }
        // Holding the left button on the knob starts a drag, which Mouse_Drag_Input handles from
        // the next frame.
        if (this.Obj_ScrollBar == Menu_MouseInput.GetHiTObject()) {
            if (Input.GetMouseButton(0)) {
                this.flg_drag_on = true;
            }
            return;
        }
    }
    /// <summary>
    /// Returns true while a knob drag is active, consuming the frame's input. The knob's distance
    /// below base_barpos divided by barShift_num gives rows scrolled; 13 is added and the limit is
    /// clamped between the first page and the last row, so 100 units at 20 per row gives limit 18.
    /// Active_Cursor shifts with the window, and the panel refreshes only when the limit changed.
    /// Releasing the button ends the drag but still consumes that frame.
    /// </summary>
    bool Mouse_Drag_Input() {
        if (!this.flg_drag_on) {
            return false;
        }
        if (Input.GetMouseButton(0)) {
            Menu_MouseInput.DragScrollBar(this.Obj_ScrollBar);
            float rowOffset = this.base_barpos.y - this.Obj_ScrollBar.transform.localPosition.y;
            rowOffset /= this.barShift_num;
            this.scroll_limit_num = (int)rowOffset + 13;
            if (this.scroll_limit_num < 13) {
                this.scroll_limit_num = 13;
            }
            if (this.scroll_limit_num > this.button_max - 1) {
                this.scroll_limit_num = this.button_max - 1;
            }
            this.Active_Cursor = this.UpdateCursorPos(this.Active_Cursor);
            if (this.before_scroll_limit_num != this.scroll_limit_num) {
                this.WrestlerData();
            }
            this.before_scroll_limit_num = this.scroll_limit_num;
            return true;
        } else {
            this.flg_drag_on = false;
            return true;
        }
    }
}
