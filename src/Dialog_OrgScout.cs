/*
 * Runs a scout-assignment dialog for five scout slots, each with a style, country, period in
 * months and a state (0 standby, 1 offer pending, 2 already scouting). Awake loads the slots from
 * the current progress data, and Update then gives control to the first of these that applies: an
 * open pull-down list, the yes/no confirmation, the event dialog, or mouse and pad input. Input
 * moves a cursor over a four-column, five-row grid plus a sixth row of two decision buttons.
 * Confirming a grid cell opens a pull-down whose result CheckDialog writes back. Confirming
 * decision button 1 sums the cost of pending slots, asks for confirmation, and then UpdateScout
 * writes the choices into the progress data and shows an event. When the dialog closes it
 * re-enables the talent menu component, refreshes expenses and destroys its own GameObject.
 */
using UnityEngine;

public class Dialog_OrgScout : MonoBehaviour {
    /// <summary>
    /// Board texts per slot: the row is the slot (line_num) and the column is the language index,
    /// as read by Get_ScoutManDataText.
    /// </summary>
    public static string[,] style_data = new string[,] {
        { "ストイック、フリー　　", "Stoic, Freestyle"},
        { "ストロング、ショーマン", "Strong, Showman"},
        { "ルチャ、ハードコア　　", "Lucha, Hardcore"},
        { "王道、ショーマン　　　", "King's Road, Showman"},
        { "？", "?"}
    };

    public static string[,] area_data = new string[,] {
        {"日本、ヨーロッパ", "Japan, Europe"},
        {"日本、アメリカ　", "Japan, America"},
        {"中南米　　　　　", "Latin America"},
        {"日本、アメリカ　", "Japan, America"},
        {"？", "?"}
    };

    /// <summary>
    /// Default style index for each slot, used by Awake only for slots whose scout_count is 0;
    /// values index style_list, for example slot 0 starts on style 3.
    /// </summary>
    public static int[] style_data_int = new int[]{
        3,
        0,
        4,
        2,
        0
    };

    /// <summary>
    /// Default country index for each slot, used together with style_data_int; values index
    /// area_list's five entries.
    /// </summary>
    public static int[] area_data_int = new int[]{
        1,
        1,
        2,
        0,
        0
    };
    private const int BUTTON_MAX = 22;

    private const int LINE_LIMIT = 4;

    /// <summary>
    /// The row is the language index and the column the state value 0 or 1. State 2 has no entry
    /// here, and UpdateLabel draws its own label for it.
    /// </summary>
    private string[,] state = new string[,] {
        {
            "待機",
            "依頼する"
        },
        {
            "Standby",
            "Make Offer"
        }
    };

    /// <summary>
    /// Cleared to close the dialog; Update then re-enables the talent menu and destroys this
    /// object.
    /// </summary>
    private bool flg_Active;

    /// <summary>
    /// Set by Input_Confirm while a pull-down list is open, and cleared by CheckDialog once the
    /// list has been read.
    /// </summary>
    private bool flg_Dialog;

    private enum LABEL_COLOR {
        WHITE,
        RED,
        YELLOW
    }

    /// <summary>
    /// Selects decision button 0 or 1 while _cursorPosY is 5; left and right wrap between the two.
    /// </summary>
    private int _cursorPosDecide;

    /// <summary>
    /// Grid column 0 to 3, named by GetObjName as Style, Area, Period and State.
    /// </summary>
    private int _cursorPosX;

    /// <summary>
    /// 0 to 4 are slot rows and 5 is the decision row; Cursor_Up and Cursor_Down wrap across these
    /// six.
    /// </summary>
    private int _cursorPosY;

    /// <summary>
    /// The _mousePos fields hold the last hovered cell or button, or -1 after the pointer leaves,
    /// so the cursor sound plays only when the hover changes.
    /// </summary>
    private int _mousePosDecide;

    private int _mousePosX;

    private int _mousePosY;

    /// <summary>
    /// The last slot row the cursor was on; Get_Line leaves it unchanged on row 5, so slot lookups
    /// still index 0 to 4.
    /// </summary>
    private int line_num;

    /// <summary>
    /// Column name for the cursor, or null on the decision row; it picks which list Set_PullDown
    /// shows and which array CheckDialog writes.
    /// </summary>
    private string obj_name;

    private string[] style_list;

    private string[] area_list;

    private string[] state_list;

    private int[] style_num;

    private int[] area_num;

    /// <summary>
    /// Months, kept at 1 or more: Awake clamps stored values and CheckDialog stores the list index
    /// plus one.
    /// </summary>
    private int[] period_num;

    private int[] state_num;

    [SerializeField]
    private Dialog_Select _confirmPrefab;
    private Dialog_Select _dialogConfirm;

    private GameObject obj_Dialog;

    private Ngui_Lib ngui;

    private Dialog_Event dialog_Event;

    private Dialog_List edit_Dialog_List;

    [SerializeField]
    private FPM_scout_Frame _framePrefab;
    private FPM_scout_Frame _frame;

    [SerializeField]
    private FPM_scout_StyleBoard _boardPrefab;
    private FPM_scout_StyleBoard _board;

    [SerializeField]
    private GameObject _backPrefab;
    private GameObject _back;

    private Transform _dialogCamera;


    /// <summary>
    /// The dialog camera found here later parents the confirmation dialog.
    /// </summary>
    private void Awake() {
        this._dialogCamera = GameObject.Find("UI_DialogCamera").transform;

        FP_ProgressData current = FP_ProgressData.GetCurrent();
        Language language = SaveData.inst.optionSettings.language;
        this.flg_Active = true;
        this.ngui = Menu_ResourceManager.Get_Ngui();

        base.gameObject.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
        base.gameObject.transform.localScale = Vector3.one;

        this._frame = GameObject.Instantiate<FPM_scout_Frame>(this._framePrefab,this.transform,false);
        this._board = GameObject.Instantiate<FPM_scout_StyleBoard>(this._boardPrefab,this.transform,false);

        this._back = GameObject.Instantiate<GameObject>(this._backPrefab, this.transform, false);
        this._back.GetComponent<UIWidget>().depth = 4;

		//マスター項目設定
        this.style_list = new string[8];
        // Copies eight style names for the current language; UpdateScout stores the chosen index
        // as an FP_MatchStyle.
        for(int i=0; i<8; i++){
			this.style_list[i] = FP_StringData.FP_Style[(int)language, i];
		}

        this.area_list = new string[5];
        // Names for the first five FP_Country values, so area_num values stay in 0 to 4.
        for(int i=0; i<5; i++){ 
            this.area_list[i] = FP_StringData.GetCountryString((FP_Country)i);
        }

        // Length counts all four elements of the 2x2 array, so halving gives the two states per
        // language.
        this.state_list = new string[state.Length/2];
        for(int i=0; i<this.state_list.Length; i++){
			this.state_list[i] = state[(int)language, i];
		}

        this.style_num = new int[5];
		this.area_num = new int[5];
        this.period_num = new int[5];
		this.state_num = new int[5];
        //スカウト状況初期化
		
        for(int i=0; i<5;i++){
			FP_Scout scout = current.scout[i];
			this.style_num[i] = (int)scout.scout_style;
			this.area_num[i] = (int)scout.country;
			this.period_num[i] = scout.period;
			if (this.period_num[i] < 1) {
				this.period_num[i] = 1;
			}
			// A zero scout_count means no scout is running, so the slot starts on standby with the
			// default style and country. Otherwise it is marked 2 and keeps its stored values.
			// UpdateScout sets scout_count to the period, which makes a started slot load as 2
			// here.
			if(scout.scout_count == 0){
				this.state_num[i] = 0;
				this.style_num[i] = style_data_int[i];
				this.area_num[i] = area_data_int[i];
			}else{
				this.state_num[i] = 2;
			}
		}
		this.UpdateLabel();
	}

	/// <summary>
	/// The dialog is kept in _dialogConfirm, which Update polls through GetConfirmResult each
	/// frame.
	/// </summary>
	void CreateConfirmationDialog( string text, Transform parent )
	{
		this._dialogConfirm = GameObject.Instantiate<Dialog_Select>( this._confirmPrefab, parent, false );
		this._dialogConfirm.Set_Label( text );

		int langIndex = (int)SaveData.GetLanguage();

		this._dialogConfirm.Set_ButtonLabel(
				StringData.Yes[ langIndex ],
				StringData.No[ langIndex ]
				);
	}
	/// <summary>
	/// Returns 0 while there is no dialog or it is still active, and 1 for yes or -1 for no once it
	/// has closed.
	/// </summary>
	int GetConfirmResult()
	{
		int result = 0;
		
		if (this._dialogConfirm != null 
			&& !this._dialogConfirm.flg_Active) {
			if (this._dialogConfirm.GetResult ()) {
				result = 1;
			} else {
				result = -1;
			}
		}

		return result;
	}



	/// <summary>
	/// Called every frame from Update to push the cursor to the frame and board and refresh the
	/// board's area and style text.
	/// </summary>
	void UpdateButton () {
		this._frame.SetCursor( this._cursorPosX, this._cursorPosY );
		this._board.SetCursor(this._cursorPosDecide, this._cursorPosY);
		this._board.SetArea( this.Get_ScoutManDataText(this._cursorPosY,false) );
		this._board.SetStyle ( this.Get_ScoutManDataText(this._cursorPosY,true) );
	}

	/// <summary>
	/// Returns null for row 5 or above; otherwise the text comes from line_num, the last slot row,
	/// not from yy.
	/// </summary>
	private string Get_ScoutManDataText (int yy, bool getStyle) {
		string result = string.Empty;
		Language language = SaveData.inst.optionSettings.language;
		if (yy >= 5) {
			return null;
		}
		if (getStyle) {
			result = style_data[this.line_num, (int)language];
		} else {
			result = area_data[this.line_num, (int)language];
		}
		return result;
	}

    /// <summary>
    /// True when at least one slot is in state 1 (offer pending).
    /// </summary>
    private bool Check_DecisionButton() {
        for (int i = this.state_num.Length - 1; i >= 0; i--) {
            if (this.state_num[i] != 1) {
                continue;
            }
            return true;
        }
        return false;
    }

    private void UpdateButtonColor(int cursor, LABEL_COLOR color) {
    }

	//****************************************************************************
	// キーボード、コントローラー操作
	//****************************************************************************

	private void Keybord_Input () {
		// The previous row decides whether the scroll text needs refreshing after a move.
		int prevCursorY = this._cursorPosY;

		if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) ) {//決定
            Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Input_Confirm ();
			return;
		}
		
		// The first cancel jumps to decision button 0; a cancel while already there closes the
		// dialog. The text is refreshed only when coming from a slot row.
		if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) ) {
			//キャンセル
			if (this._cursorPosY == 5 && this._cursorPosDecide == 0) {
                Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				this.flg_Active = false;
			} else {
				this._cursorPosY = 5;
				this._cursorPosDecide = 0;
				if (prevCursorY < 5) {
					this.Update_ScrollText ();
				}
			}
			return;
		}
		
		// After a vertical move the column is unchanged, so the text is refreshed only when the
		// move crosses between grid and decision row or the two slots' states differ.
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) {
            Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Cursor_Up ();
			this.Get_Line ();
			if (this._cursorPosY >= 5 && prevCursorY < 5) {
				this.Update_ScrollText();
			} else if (this._cursorPosY < 5 && prevCursorY >= 5) {
				this.Update_ScrollText();
			} else if (prevCursorY < 5 && this._cursorPosY < 5 && this.state_num[this._cursorPosY] != this.state_num[prevCursorY]) {
				this.Update_ScrollText();
			}
			this.obj_name = this.GetObjName (this._cursorPosX, this._cursorPosY);
			return;
		}
		
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
            Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Cursor_Down ();
			this.Get_Line ();
			if (this._cursorPosY >= 5 && prevCursorY < 5) {
				this.Update_ScrollText();
			} else if (this._cursorPosY < 5 && prevCursorY >= 5) {
				this.Update_ScrollText();
			} else if (prevCursorY < 5 && this._cursorPosY < 5 && this.state_num[this._cursorPosY] != this.state_num[prevCursorY]) {
				this.Update_ScrollText();
			}
			this.obj_name = this.GetObjName (this._cursorPosX, this._cursorPosY);
			return;
		}
		
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)) {
            Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// On the decision row left toggles between buttons 0 and 1; on the grid it wraps
			// column 0 to 3.
			if (this.IsYDecidePos ()) {
				this._cursorPosDecide -= 1;
				if (this._cursorPosDecide < 0) {
					this._cursorPosDecide = 1;
				}
			} else {
				this._cursorPosX -= 1;
				if (this._cursorPosX < 0) {
					this._cursorPosX = 3;
				}
			}
			this.obj_name = this.GetObjName (this._cursorPosX, this._cursorPosY);
			this.Update_ScrollText ();
		}
		// Right wraps button 1 to 0 or column 3 to 0, mirroring the left branch.
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight)) {
            Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			if (this.IsYDecidePos ()) {
				this._cursorPosDecide += 1;
				if (this._cursorPosDecide >= 2) {
					this._cursorPosDecide = 0;
				}
			} else {
				this._cursorPosX += 1;
				if (this._cursorPosX >= 4) {
					this._cursorPosX = 0;
				}
			}
			this.obj_name = this.GetObjName (this._cursorPosX, this._cursorPosY);
			this.Update_ScrollText ();
			return;
		}

	}
	/// <summary>
	/// Returns null for any row outside 0 to 4, so the decision row has no column name.
	/// </summary>
	private string GetObjName (int cursorX, int cursorY) {
		
		string buff = null;
        if (cursorY >= 0 && cursorY < 5) {
            switch (cursorX) {
            case 1:
                buff = "Area";
                break;
            case 0:
                buff = "Style";
                break;
            case 3:
                buff = "State";
                break;
            case 2:
                buff = "Period";
                break;
            }
        }
		return buff;
	}

	private bool IsYDecidePos(){
		if (this._cursorPosY >= 5) {
			return true;
		}
		return false;
	}
	private void Cursor_Up () {
		this._cursorPosY--;
		if (this._cursorPosY < 0) {
			this._cursorPosY = 5;
		}
	}
	private void Cursor_Down () {
		this._cursorPosY++;
		if (this._cursorPosY >= 6) {
			this._cursorPosY = 0;
		}
	}
	/// <summary>
	/// Updates line_num only for slot rows, keeping the last slot when the cursor is on row 5.
	/// </summary>
	private void Get_Line () {
		if ( !this.IsYDecidePos()) {
			this.line_num = this._cursorPosY;
		}
	}

	//****************************************************************************
	// 説明文
	//****************************************************************************
	private void Update_ScrollText () {
		int comment_num = -1;
		if(this.IsYDecidePos()){

			switch (this._cursorPosDecide) {
				case 0:
					comment_num = 13;
					break;
				case 1:
					comment_num = 14;
					break;
				default:
					break;
			}

		}else{
			switch (this._cursorPosX) {
				case 0:
					comment_num = 8;
					if(this.state_num[this.line_num]==2){
						comment_num = 11;
					}
					break;
				case 1:
					comment_num = 9;
					if(this.state_num[this.line_num]==2){
						comment_num = 11;
					}
					break;
				case 2:
					comment_num = 10;
					if(this.state_num[this.line_num]==2){
						comment_num = 11;
					}
					break;
				case 3:
					comment_num = 12;
					if(this.state_num[this.line_num]==2){
						comment_num = 11;
					}
					break;
				default:
					break;
			}
		}
		
		if (comment_num != -1) {
			FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Talent, comment_num);
		}
	}

	//****************************************************************************
	// マウス操作
	//****************************************************************************
	private bool Mouse_Input () {
		
		// Right-click mirrors the cancel button but does not refresh the scroll text.
		if (Input.GetMouseButtonDown(1)) {
			if (this._cursorPosY == 5 && this._cursorPosDecide == 0) {
               Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				this.flg_Active = false;
			} else {
				this._cursorPosY = 5;
				this._cursorPosDecide = 0;
			}
			return true;
		}
		
		// With no hit, the hover memory resets to -1 and false lets the keyboard handler run this
		// frame.
		if ( !Menu_MouseInput.Check_HitObject() ) {
			
			this._mousePosDecide = -1;
			this._mousePosX = -1;
			this._mousePosY = -1;
			return false;
		}
		
		int	buff_aa = -1;
		int	buff_bb = -1;
		int	buff_cc = -1;
		bool	flg_Click = false;
		int	last_cursorX = this._cursorPosX;
		int last_cursorY = this._cursorPosY;
		
		if ( Input.GetMouseButtonDown(0) ) {
			flg_Click = true;
		}
		
		// Hovering the same grid cell as last time without clicking returns false, so pad input
		// still runs; a new hover plays the cursor sound.
		if (this._frame.GetCursor(ref buff_bb, ref  buff_cc)) {
			
			if (!flg_Click) {
				if (buff_bb == this._mousePosX && buff_cc == this._mousePosY) {
					return false;
				}
                Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			}
			this._cursorPosX = buff_bb;
			this._cursorPosY = buff_cc;
			this._mousePosX = buff_bb;
			this._mousePosY = buff_cc;
		}
		else if (this._board.GetCursor(ref buff_aa)) {
			buff_cc = 5;
			if (!flg_Click) {
				if (buff_aa == this._mousePosDecide && buff_cc == this._mousePosY) {
					return false;
				}
                Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			}
			this._cursorPosDecide = buff_aa;
			this._cursorPosY = buff_cc;
			this._mousePosDecide = buff_aa;
			this._mousePosY = buff_cc;
		}
		
		this.Get_Line ();
		this.obj_name = this.GetObjName (this._cursorPosX, this._cursorPosY);
		// Without a click, the text is refreshed when the column changes, when the row moves
		// between grid and decision row, or when the two slots' states differ.
		if (flg_Click) {
            Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.Input_Confirm ();
			return true;
		}else if (this._cursorPosX != last_cursorX) {
			this.Update_ScrollText();
		}else if (this._cursorPosY >= 5) {
			if (last_cursorY < 5) {
				this.Update_ScrollText();
			}
		}else if (last_cursorY >= 5) {
			this.Update_ScrollText();
		} else if (this.state_num[this._cursorPosY] != this.state_num[last_cursorY]) {
			this.Update_ScrollText();
		}
		
		return true;
	}



	/// <summary>
	/// On the decision row, button 1 goes to confirmation and any other button closes. On the grid,
	/// a slot in state 2 cannot be edited; otherwise a pull-down opens for the current column.
	/// </summary>
	private void Input_Confirm () {
		if(this.IsYDecidePos()){
			switch (this._cursorPosDecide) {
				case 1:
					//スカウトへ行く
					FP_ProgressData current = FP_ProgressData.GetCurrent();
					FP_OrgData plOrg = current.Get_playerOrganization();
					int count = 0;
					int pay = 0;
					for(int i=0; i<5; i++){
						if(this.state_num[i] != 1){
							continue;
						}
						FP_Scout scout = current.scout[i];
						// Costs come from the slot id and its period. For example, two pending
						// slots give count 2 and the sum of their two costs in the text.
						pay += ScoutManData.GetScoutCost( (ScoutID)i, this.period_num[i]);
						count ++;
					}
					if(count >0){
						int langIndex = (int)SaveData.GetLanguage();
						string text = string.Format( FP_StringData.FP_Scout_DialogConfirm[ langIndex ], count, FP_StringData.GetMoneyString(pay, true) );
						this.CreateConfirmationDialog( text, this._dialogCamera );
					}else{
						// With no pending slot, UpdateScout finds nothing to start and closes the
						// dialog.
						this.UpdateScout();
					}
					break;
				default:
                    this.flg_Active = false;
					break;
			}
			
			return;
		}
		
		if ( this.state_num[this.line_num] == 2 ) {
			//スカウト途中なのでそのスカウトはキャンセル出来ない。
			return;
		}
		
		//プルダウン作って変更
		this.flg_Dialog = true;
		this.Set_PullDown ();
	}

    /// <summary>
    /// Writes each pending slot's choices into the progress data and sets scout_count to the
    /// period, which Awake later reads as "scouting". The cost is recorded as a negative money
    /// event and added to the cost list. If no slot was started the dialog just closes.
    /// </summary>
    private void UpdateScout() {
        //マジで行く
        FP_ProgressData current = FP_ProgressData.GetCurrent();
        FP_OrgData plOrg = current.Get_playerOrganization();
        bool flg_Update = false;
        for(int i=0; i<5; i++){
            if(this.state_num[i] != 1){
                continue;
            }
            flg_Update = true;
            FP_Scout scout = current.scout[i];
            scout.scout_style = (FP_MatchStyle)this.style_num[i];
            scout.country = (FP_Country)this.area_num[i];
            scout.period = this.period_num[i];
            scout.scout_count = this.period_num[i];
            int cost = ScoutManData.GetScoutCost( (ScoutID)i, this.period_num[i]);
            current.AddMpEvent(21, -cost, current.date.month);

            current.costList[2] += cost;
        }
        if (flg_Update) {
            Set_Event();
        } else {
            this.flg_Active = false;
        }
    }

	/// <summary>
	/// Slots already scouting show a hyphen instead of a cost; the others show their cost, in red
	/// when pending.
	/// </summary>
	private void Total_ScoutPoint () {
		
		for (int i=0; i<5; i++) {
			if (this.state_num[i] == 2) {
				this._frame.SetHyphen( i, true );
			} else {
				this._frame.SetHyphen ( i, false );
				Color color = Color.white;
				if (this.state_num[i] == 1) {
					color = Color.red;
				}
				int pay = ScoutManData.GetScoutCost( (ScoutID)i, this.period_num[i]);
				string	str = FP_StringData.GetMoneyString(pay, true);
				this._frame.SetStr( i, FPM_scout_ItemAll.eLabel.cost, str, color, false );
			}
		}
	}


	//****************************************************************************
	// 処理
	//****************************************************************************
	// キー、マウス入力
	//****************************************************************************
	private void User_Input() {
		if ( this.Mouse_Input () ) {
			
		}else {
			this.Keybord_Input ();
		}
	}
	
	// --------------------------------------------------------------------------------- Unityビルトイン関数
	
	/// <summary>
	/// Update内で一度だけ実行する初期処理.
	/// </summary>
	private void Start () {
       
        this._mousePosX = -1;
        this._mousePosY = -1;
        this._mousePosDecide = -1;
        this._cursorPosX = 0;
        this._cursorPosY = 0;
        this._cursorPosDecide = 0;
        // The cursor starts on slot 0, column 0 (Style), so obj_name starts as "Style".
        this.obj_name = this.GetObjName (this._cursorPosX, this._cursorPosY);
        this._board.SetMyYIdx(5);
		
		this.UpdateButton ();
		this.Update_ScrollText ();
		return;
	}
	
	/// <summary>
	/// 毎フレーム更新.
	/// </summary>
	private void Update () {
        if ( this.CheckDialog() ){
		} else if (this._dialogConfirm != null) {
			int confirmResult = this.GetConfirmResult();
			if( confirmResult != 0  ){
				if( confirmResult == 1 ){
					this.UpdateScout();
				} else {
                   
				}
				// The confirmation is destroyed for either answer; after No the grid simply takes
				// input again.
				GameObject.Destroy( this._dialogConfirm.gameObject );
				this._dialogConfirm = null;
			}
		} else if ( this.dialog_Event != null ) {
            // While the event dialog is active Update waits; once it finishes, the same closing
            // steps as a normal close run.
            if (this.dialog_Event.flg_Active) {

			} else {
				this.dialog_Event = null;
				GameObject.Destroy( this.obj_Dialog );

                GameObject.Find ("UI_Root/UI_Camera/Personnel_Menu").GetComponent<FP_MainMenu_Talent> ().enabled = true;

                FP_MainMenu.inst.UpdateExpensesMainMenu();
                GameObject.Destroy(this.gameObject);
            }

		} else {
			//キー、マウス入力
			this.User_Input ();
			this.UpdateButton ();
			// Closing restores the talent menu, refreshes expenses and destroys this object.
			if (this.flg_Active) {
				
			} else {
                GameObject.Find ("UI_Root/UI_Camera/Personnel_Menu").GetComponent<FP_MainMenu_Talent> ().enabled = true;

                FP_MainMenu.inst.UpdateExpensesMainMenu();
                GameObject.Destroy(this.gameObject);
            }
		}
	}

	private void OnDisable () {
        // Resets the talent menu's scroll text to id 0 whenever this dialog is disabled, including
        // when it is destroyed.
        FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Talent, 0);
	}

	/// <summary>
	/// Hides the grid and board so only the event shows. Setting dialog_Event makes Update wait on
	/// it from the next frame.
	/// </summary>
	private void Set_Event () {
        this._frame.gameObject.SetActive( false );
        this._board.gameObject.SetActive( false );
        
        this.obj_Dialog = (GameObject)Instantiate(Resources.Load("Interface/OrganizationManagement/prefab/Dialog_Event",typeof(GameObject)));
        this.dialog_Event = this.obj_Dialog.GetComponent<Dialog_Event>();
        this.dialog_Event.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.SCOUT_GO), Dialog_Event.SE.NORMAL,FP_EventBG.None,true);
    }

	/// <summary>
	/// Returns true while the list is still open, which blocks the rest of Update. When the list is
	/// done, its result_num is written to the slot at line_num for the column in obj_name. The flag
	/// is then cleared, labels are redrawn, the list is destroyed and false is returned, so
	/// Update's other branches run in the same frame.
	/// </summary>
	private bool CheckDialog () {
		
		if ( !this.flg_Dialog ) {
			return false;
		}
		
		//Listが表示されている
		if ( this.edit_Dialog_List != null ) {
			//戻ってきた
			if ( this.edit_Dialog_List.flg_Active ) {
				return true;
			}
			if (this.obj_name == "Style") {
				this.style_num[this.line_num] = this.edit_Dialog_List.result_num;
			}
			if (this.obj_name == "Area") {
				this.area_num[this.line_num] = this.edit_Dialog_List.result_num;
			}
			if (this.obj_name == "State") {
				// The state is taken from result_num even if the list was cancelled; only the jump
				// to decision button 1 checks flg_Cancel.
				this.state_num[this.line_num] = this.edit_Dialog_List.result_num;
				if (!this.edit_Dialog_List.flg_Cancel) {
					if (this.state_num[this.line_num] == 1) {
						this._cursorPosDecide = 1;
					}//はい選択時
				}
			}
			if (this.obj_name == "Period") {
				// The list shows months 1 to 12 starting at index 0, so index 0 stores one month.
				this.period_num[this.line_num] = this.edit_Dialog_List.result_num + 1;
			}
			
		}
		this.flg_Dialog = false;
		this.UpdateLabel();
		Destroy(this.obj_Dialog);
		return false;
	}
	//プルダウンリスト作る
    private void Set_PullDown() {
       
        // Runs when flg_Dialog is already set, so CheckDialog reads this list on later frames.
        this.obj_Dialog = (GameObject)Instantiate(Resources.Load("Interface/Prefab/Dialog_SelectList", typeof(GameObject)));
        this.obj_Dialog.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
        this.obj_Dialog.transform.localScale = Vector3.one;
        this.edit_Dialog_List = this.obj_Dialog.GetComponent<Dialog_List>();
        Vector3 vector = Vector3.one;
        // Each row sits 36 units lower; for example row 2 gives 125 - 72 = 53. Period instead uses
        // a fixed height of 160.
        vector.y = 125f + this._cursorPosY * -36f;
		if (this.obj_name == "Style") {
			vector.x = -36f;
            this.edit_Dialog_List.Set_Position(vector);
			this.edit_Dialog_List.Set_List(this.style_list, this.style_num[this.line_num]);
		}else if (this.obj_name == "Area") {
			vector.x = 122f;
			this.edit_Dialog_List.Set_Position (vector);
			this.edit_Dialog_List.Set_List (this.area_list, this.area_num [this.line_num]);
		}else if (this.obj_name == "Period") {
			string[]	buff = new string[12];
			for (int i=0; i<12; i++) {
				buff[i] = FP_StringData.GetString_MonthNum ( i+1);
			}
			vector.x = 280f;
			vector.y = 160f;
			this.edit_Dialog_List.Set_Position (vector);
			// The list is opened with the slot's current value selected; the period maps back to a
			// 0-based month index, never below 0.
			int periodIndex = this.period_num[this.line_num] - 1;
			if (periodIndex < 0) {
				periodIndex = 0;
			}
			this.edit_Dialog_List.Set_List (buff, periodIndex);
		}else if (this.obj_name == "State") {
			vector.x = 438f;
			this.edit_Dialog_List.Set_Position (vector);
			this.edit_Dialog_List.Set_List (this.state_list, this.state_num [this.line_num]);
		}
    }

    /// <summary>
    /// Redraws all five slot rows. Slots in state 2 are yellow and show "scouting" with the
    /// remaining months taken from scout_count. Other slots are red when pending or white on
    /// standby and show their chosen period and state. The cost column is redrawn at the end.
    /// </summary>
    private void UpdateLabel() {
        FP_ProgressData current = FP_ProgressData.GetCurrent();
		Language language = SaveData.inst.optionSettings.language;
		string[] buff = new string[2]{ "人材発掘中","Scouting" };
        for (int i = 0; i < 5; i++) {
            FP_Scout scout = current.scout[i];

            Color color = Color.white;
			if(this.state_num[i] == 2){
                color = Color.yellow;
				int book = scout.scout_count;
				string	remainingText = FP_StringData.GetString_MonthNum (book);
				string	str = string.Empty;
				if (language == Language.JP) {
					str = "残り " + remainingText;
				} else {
					str = "Remaining Time: \n" + remainingText;
				}
				this._frame.SetStr ( i, FPM_scout_ItemAll.eBtn.state,  buff[ (int)SaveData.inst.optionSettings.language ], color, true );
				this._frame.SetStr ( i, FPM_scout_ItemAll.eBtn.period, str, color, true );
			}else{
				if(this.state_num[i] == 1){
					color = Color.red;
				}
				this._frame.SetStr(i, FPM_scout_ItemAll.eBtn.period, FP_StringData.GetString_MonthNum( this.period_num[i] ), color, true );
				this._frame.SetStr(i, FPM_scout_ItemAll.eBtn.state, this.state_list[this.state_num[i]], color, true );
			}
			this._frame.SetStr(i, FPM_scout_ItemAll.eLabel.comName, ScoutManData.GetScoutName( (ScoutID)i ), color, true );
			this._frame.SetStr(i, FPM_scout_ItemAll.eBtn.style, this.style_list[this.style_num[i]], color, true );
			this._frame.SetStr(i, FPM_scout_ItemAll.eBtn.area, this.area_list[this.area_num[i]], color, true );
			
        }
		this.Total_ScoutPoint();
    }
}
