/*
 * Shows a scrolling list of the wrestlers in one group of the player's organization, lets rows be
 * checked, and on confirm opens a team-setting dialog holding the checked wrestlers.
 * ButtonGroupInit must run first: it fills wrestler_list and param_list, and Init_Button builds
 * one button per entry and sizes the scroll bar. Each frame, once Active_Cursor is non-negative
 * and wait_time has run out, Update either polls the opened dialog or reads pad and mouse input.
 * It then re-applies content offset, knob position and highlight from scroll_limit_num, the index
 * of the lowest visible row. WrestlerData fills the info panel and arms disp_delay, after which
 * Update draws the wrestler model.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dialog_OrgGroupWrestlerList : MonoBehaviour {
	/// <summary>
	/// Rows visible at once; the literal 13 used throughout is this value minus one.
	/// </summary>
	private const int MAX_LIST_BUTTON = 14;
	private GameObject	Obj_Base_Plane;
	private GameObject	Obj_Scroll;
	private GameObject	Obj_Title;
	private GameObject	Obj_Wrestler_Info;
	private GameObject	Obj_Curosr;
	/// <summary>
	/// One button per wrestler, index-aligned with wrestler_list and param_list.
	/// </summary>
	private	GameObject[]	Obj_Button;
	private	GameObject[]	Obj_WrestlerData;
	private	GameObject[]	Obj_Buffa;
	private GameObject	Obj_ScrollBar;

	private GameObject	prefab_button_team;
	private GameObject	prefab_Dialog_TeamSetting;

	/// <summary>
	/// Zero until ButtonGroupInit runs; a non-zero value there means old buttons must be destroyed
	/// first.
	/// </summary>
	public	int				button_max;
	/// <summary>
	/// Index of the selected row; -1 leaves Update idle until the field is set again.
	/// </summary>
	public	int				Active_Cursor;
	/// <summary>
	/// Row the mouse last hovered, or -1 when the pointer is over no row.
	/// </summary>
	private int				Mouse_Cursor;

	/// <summary>
	/// While positive, Update only counts this down and skips all input.
	/// </summary>
	public	float			wait_time;
	public	bool			flg_Cancel;

	private int				group_id;
	/// <summary>
	/// Window last applied by ChangeScroll; -1 forces the next call to refresh visibility.
	/// </summary>
	private int				scroll_num;
	/// <summary>
	/// Bottom visible row; the input code keeps it between 13 and button_max - 1 for long lists.
	/// </summary>
	private int				scroll_limit_num;

	// 移動量
	private	float			barShift_num;
	/// <summary>
	/// Seconds left before the wrestler model is drawn for the current selection.
	/// </summary>
	private float			disp_delay;
	/// <summary>
	/// True while the team-setting dialog is open; Update then polls it instead of reading input.
	/// </summary>
	private bool			flg_transfer;
	/// <summary>
	/// True while the left button stays held after pressing on the scroll bar knob.
	/// </summary>
	private bool			flg_drag_on;

	private	Vector3			base_scrollpos;
	private Vector3			base_barpos;

	private	string[]					wrestler_data;
	private List<WrestlerID>			wrestler_list;
	private List<WrestlerParam>			param_list;
	/// <summary>
	/// Indexes into wrestler_list of the checked rows, in the order they were checked.
	/// </summary>
	private List< int >					transfer_wrestler;

	private	Button_TeamList					edit_button_team;
	private	WrestlerDraw_Dialog				script_WrestlerDraw_Dialog;
	private Ngui_Lib						ngui;
	private int								before_scroll_limit_num;		// MouseWheel反映前の値
	private	GameObject						Obj_Transfer_list;
	private	Dialog_OrgTransferList			dialog_transfer_list;

//  -----------------------------------------
//  初期化
//  -----------------------------------------
	// Use this for initialization
	void Awake () {
		// Zero here lets the first ButtonGroupInit skip destroying buttons.
		button_max				= 0;
		transfer_wrestler		= new List< int >();

		Obj_Base_Plane			= transform.Find ("BasePlane").gameObject;
		Obj_Scroll				= transform.Find ("BasePlane/ScrollView/BasePlane").gameObject;
		Obj_Title				= transform.Find ("BasePlane/Title").gameObject;
		Obj_Wrestler_Info		= transform.Find ("BasePlane/Plane_CharacterInfo").gameObject;
		Obj_Curosr				= transform.Find ("BasePlane/Curosr").gameObject;

		Obj_Base_Plane.transform.localPosition = new Vector3(0.0f, -6.0f, 0.0f);

		string[] name_str = new string[] {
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
		// The order of name_str fixes the wrestler_data slots that WrestlerData writes: 0 full
		// name, 1 nickname, 2 birthplace, 3 birthday, 4 height/weight, 5 critical move, 6 to 9
		// special moves.
		Obj_WrestlerData = new GameObject[ name_str.Length ];
		for( int i=0; i < Obj_WrestlerData.Length; i++ ) {
			Obj_WrestlerData[ i ] = transform.Find ("BasePlane/Plane_CharacterInfo/" + name_str[ i ]).gameObject;
		}
		wrestler_data = new string[ name_str.Length ];

		

		// 座標保持
		base_scrollpos			= Obj_Scroll.transform.localPosition;

		Obj_Title.SetActive( false );
		if ( SaveData.inst.optionSettings.language == Language.JP ) {
			GameObject title_obj	= transform.Find ("BasePlane/Title/Label").gameObject;
			Ngui_Lib.setText( title_obj, "レスラー名" );
		}

		Obj_Curosr.SetActive ( false );
		Obj_Wrestler_Info.SetActive( false );

		prefab_button_team			= Resources.Load( "Interface/Prefab/Button_TeamList" ) as GameObject;
		prefab_Dialog_TeamSetting	= Resources.Load( "Interface/Prefab/Dialog_TeamSetting" ) as GameObject;
		script_WrestlerDraw_Dialog	= gameObject.GetComponent<WrestlerDraw_Dialog>();

		// The info panel texture is swapped for every language except English.
		if ( SaveData.inst.optionSettings.language != Language.EN ) {
			ngui = Menu_ResourceManager.Get_Ngui();
			GameObject obj = transform.Find ("BasePlane/Plane_CharacterInfo").gameObject;
			ngui.changeTexture( obj, "c_window_j" );
		}
	}

	public void ButtonGroupInit( int group_idx ) {
		FP_ProgressData progressData	= FP_ProgressData.GetCurrent();
		FP_OrgData playerOrganization	= progressData.Get_playerOrganization();

		group_id				= group_idx;

		// Buttons and lists from a previous group are discarded before rebuilding.
		if ( button_max != 0 ) {
			for( int i=0; i < button_max; i++ ) {
				Destroy( Obj_Button[ i ] );
			}
			param_list.Clear();
			wrestler_list.Clear();
		}

		// Window starts at the top (bottom row 13); scroll_num -1 makes the first ChangeScroll
		// apply visibility.
		scroll_limit_num		= MAX_LIST_BUTTON - 1;
		scroll_num				= -1;
		button_max				= 0;
		Active_Cursor			= -1;

		wrestler_list		= new List< WrestlerID >();
		param_list			= new List< WrestlerParam >();

		FP_GroupData group		= playerOrganization.group[ group_idx ];
		// Wrestlers without progress data are skipped, so a list index can differ from the
		// position in group.wrestler.
		foreach( var w_id in group.wrestler ) {
			FP_WrestlerData wrestlerData      = progressData.GetFPWrestlerData( w_id );
			if ( wrestlerData == null ) {
				continue;
			}
			wrestler_list.Add( w_id );

			WrestlerParam test	= DataBase.GetWrestlerParam ( w_id );
			param_list.Add( test );
			button_max++;
		}

		Init_Button();
	}

	// ボタン初期化
	void Init_Button() {
		// First row sits at y 256 and each following row 40 lower.
		Vector3 pos				= new Vector3(-10.0f, 256.0f, 0.0f);

		Obj_Title.SetActive ( false );

		//ボタン作成
		Obj_Button = new GameObject[ button_max ];
		for ( int i=0; i < button_max; i++ ) {
			// The title appears only when at least one button exists.
			Obj_Title.SetActive ( true );

			Obj_Button[i] = GameObject.Instantiate( prefab_button_team ) as GameObject;
			edit_button_team				= Obj_Button[i].GetComponent<Button_TeamList>();
			edit_button_team.Set_GroupButton( 200 );
			edit_button_team.ChecKBoxActive( false );
			edit_button_team.Set_Label( param_list[ i ].name1 );

			Obj_Button[i].transform.parent			= Obj_Scroll.transform;
			Obj_Button[i].transform.localScale		= Vector3.one;
			Obj_Button[i].transform.localPosition	= pos;

			pos.y									-= 40.0f;
		}

		Scroll_Shift();
        ScrollBar_Shift();
		ChangeState();

		// スクロールバー初期化
		Obj_ScrollBar  = transform.Find ("BasePlane/ScrollBar/ScrollBarNob").gameObject;
		UISprite uiSprite = Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget uiWidget = uiSprite.GetComponent<UIWidget>();
		// Knob height is 560 divided by (rows / 14), at least 20: 28 wrestlers give 280, while 7
		// clamp bar_size to 1 and fill the 560 track.
		float bar_size	= button_max / 14.0f; 
		if ( bar_size < 1.0f ) {
			bar_size	= 1.0f;
		}
		float calc		= 560.0f / bar_size;
		if ( calc < 20.0f ) {
			calc	= 20.0f;
		}
		uiWidget.height = (int)calc;

		pos				= Obj_ScrollBar.transform.localPosition;
		// Places the knob's top at the track's top edge, y 280.
		pos.y			= 280.0f - ( uiWidget.height / 2.0f );
		base_barpos		= pos;

		Ngui_Lib.AddBoxCollider( Obj_ScrollBar, 0.0f );
		base_barpos		= pos;

		GameObject scrollBar = transform.Find ("BasePlane/ScrollBar").gameObject;
		// The bar is shown only when there are more than 14 rows.
		if ( bar_size > 1 ) {
			// Pixels the knob moves per row scrolled: for 28 wrestlers and a 280 knob, (560 - 280)
			// / 14 = 20.
			barShift_num			= ( 560 - uiWidget.height ) / (float)( button_max - 1 - 13 );
			scrollBar.SetActive( true );
			ScrollBar_Shift();
		}else {
			scrollBar.SetActive( false );
		}
	}

	// ボタン位置、不可視対象変更
	void ChangeScroll( int top, int bottom ) {
		// Skips work when the window has not moved since the last call.
		if ( scroll_num == scroll_limit_num ) {
			return;
		}

		// Rows in [top, bottom) are active, all others hidden.
		for( int i=0; i < button_max; i++ ) {
			if ( top <= i  && bottom > i ) {
				Obj_Button[ i ].SetActive( true );
			}else {
				Obj_Button[ i ].SetActive( false );
			}
		}

		scroll_num	= scroll_limit_num;
	}

	// 状態変更
	void ChangeState() {
		int top		= 0;
		int bottom	= MAX_LIST_BUTTON;

		// スクロールした場合はこちら
		if ( scroll_limit_num >= MAX_LIST_BUTTON ) {
			top		= scroll_limit_num - MAX_LIST_BUTTON + 1;
			bottom	= scroll_limit_num + 1;
		}

		// 未使用状態を変更
		ChangeScroll( top, bottom );

		// Rows past the end are skipped when the list is shorter than 14; only Active_Cursor is
		// highlighted.
		for( int i=top; i < bottom; i++ ) {
			if ( i >= Obj_Button.Length ) {
				continue;
			}
			edit_button_team						= Obj_Button[i].GetComponent<Button_TeamList>();

			edit_button_team.CursorActive( CURSOR.NONE, 0 );
			if ( i == Active_Cursor ) {
				edit_button_team.Set_Active( true, TEAM.GROUP );
			}else {
				edit_button_team.Set_Active( false, TEAM.GROUP );
			}
		}
	}

	// カーソルを表示有無
	void CusrsorActive() {
		Vector3 pos			= Obj_Curosr.transform.localPosition;
		// Adds the content offset so the cursor sits on the row as currently scrolled.
		pos.y				= Obj_Button[Active_Cursor].transform.localPosition.y;
		pos.y				+= Obj_Scroll.transform.localPosition.y;
		Obj_Curosr.transform.localPosition	= pos;

		Obj_Curosr.SetActive( true );

		//TUTORIAL時はMouseInputを一切使わない
		if( Dialog_Create.flg_NewWrestler == true )	return;

		// Registers every button with Menu_MouseInput; Update unregisters them when the dialog is
		// cancelled.
		foreach( GameObject child in Obj_Button ) {
			Menu_MouseInput.AddReturnButton( child, true );
		}
	}

//  -----------------------------------------
//  入力制御
//  ----------------------------------------
	// ユーザー入力
	void UserInput() {

		// While dragging, only the drag is handled this frame.
		if ( flg_drag_on ) {
			// ドラッグ中
			if( Input.GetMouseButton( 0 ) ) {
				Menu_MouseInput.DragScrollBar( Obj_ScrollBar, false );


				// Knob distance below its base over per-row shift gives rows scrolled: 100 px at
				// 20 per row yields 5, so scroll_limit_num 18.
				float calc				= base_barpos.y - Obj_ScrollBar.transform.localPosition.y;
				calc					/= barShift_num;
				scroll_limit_num		= (int)calc + 13;

				if ( scroll_limit_num < 13 ) {
					scroll_limit_num	= 13;
				}
				if ( scroll_limit_num > button_max - 1 ) {
					scroll_limit_num	= button_max - 1 ;
				}

				// 前回との違いがない場合は処理は行わない
				if ( before_scroll_limit_num == scroll_limit_num ) {
					return;
				}

				// Shifts the selection by the same number of rows as the window, keeping its
				// screen row.
				Active_Cursor				= UpdateCursorPos( Active_Cursor );

				WrestlerData();
				before_scroll_limit_num		= scroll_limit_num;
			}else {
				// Releasing the button ends the drag.
				flg_drag_on					= false;
			}
			return;
		}


		// 決定
		if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) ) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			script_WrestlerDraw_Dialog.Draw( false );
			script_WrestlerDraw_Dialog.Erase( 0 );
			disp_delay			= 0.0f;

			Set_TransferList();
			CusrsorActive();

			Obj_Wrestler_Info.SetActive( false );

		// 編成選択用レスラー登録
		}else if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.XButton) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			// X toggles the check on the selected row.
			RegisterWrestler( Active_Cursor );
		// キャンセル
		}else if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) ) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			Input_Cancel();
		}else if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage) ) {
			// ScrollUp
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			// Page up moves 10 rows: 3 becomes -7 and clamps to 0, while 0 becomes -10 and wraps
			// to the last row with the window at the end.
			Active_Cursor			-= 10;
			if ( Active_Cursor < 0  && Active_Cursor > -10 ) {
				Active_Cursor 		= 0;
				Mouse_Cursor		= UpdateCursorPos( Mouse_Cursor );
			}

			// 上限に飛ぶように調整
			if ( Active_Cursor <= -10 ) {
				Active_Cursor		= button_max - 1;
				scroll_limit_num	= Active_Cursor;

				Mouse_Cursor		= UpdateCursorPos( Mouse_Cursor );
				before_scroll_limit_num	= scroll_limit_num;
					
				WrestlerData();
			}else {
				// If the cursor rose above the window's top, the window moves so the cursor
				// becomes its top row.
				if ( Active_Cursor <= scroll_limit_num - MAX_LIST_BUTTON ) {
					scroll_limit_num	= Active_Cursor + MAX_LIST_BUTTON - 1;
					Mouse_Cursor		= UpdateCursorPos( Mouse_Cursor );
					before_scroll_limit_num	= scroll_limit_num;
				}
					
				WrestlerData();
			}
		}else if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage) ) {
			// ScrollDown
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			// Page down with 30 rows: 25 becomes 35 and clamps to 29; 29 becomes 39 and wraps to 0
			// with the window at the top.
			Active_Cursor			+= 10;

			// 上限に飛ぶように調整
			if ( Active_Cursor >= button_max + 10 - 1 ) {
				Active_Cursor		= 0;
				scroll_limit_num	= MAX_LIST_BUTTON - 1;

				Mouse_Cursor		= UpdateCursorPos( Mouse_Cursor );
				before_scroll_limit_num	= scroll_limit_num;
					
				WrestlerData();
				return;
			}else {
				if ( Active_Cursor > button_max - 1 && Active_Cursor < button_max + 10 - 1 ) {
					Active_Cursor	= button_max - 1;
				}

				// The window's bottom follows the cursor, unless the cursor is still above the
				// last applied bottom row.
				scroll_limit_num		= Active_Cursor;

				if ( before_scroll_limit_num >  scroll_limit_num ) {
					scroll_limit_num = before_scroll_limit_num;
					WrestlerData();
					return;
				}
			}

			Mouse_Cursor		= UpdateCursorPos( Mouse_Cursor );
			before_scroll_limit_num	= scroll_limit_num;
				
			WrestlerData();
		}else if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

			// 最後までスクロールした場合
			if ( Active_Cursor == scroll_limit_num - MAX_LIST_BUTTON + 1 ) {
				scroll_limit_num--;
				Mouse_Cursor		= UpdateCursorPos( Mouse_Cursor );
				before_scroll_limit_num	= scroll_limit_num;
			}

			// マウス側の判定情報更新
			Active_Cursor--;

			if ( Active_Cursor >= MAX_LIST_BUTTON ) {
				WrestlerData();
			}else {
				// Moving above row 0 wraps to the last row; for 14 rows or fewer the window stays,
				// otherwise it jumps to the end.
				if ( Active_Cursor < 0 ) {
					Active_Cursor = button_max - 1;
					if ( button_max < MAX_LIST_BUTTON ) {
						WrestlerData();
						return;
					}
					scroll_limit_num		= button_max - 1;
					before_scroll_limit_num	= scroll_limit_num;
				}
				WrestlerData();
			}

		}else if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			// Moving past the last row wraps to row 0 with the window back at the top.
			Active_Cursor++;
			if ( Active_Cursor > button_max - 1 ) {
				Active_Cursor						= 0;
				scroll_limit_num					= MAX_LIST_BUTTON - 1;
				before_scroll_limit_num				= scroll_limit_num;
				WrestlerData();
				return;
			}

			WrestlerData();
			
			// Beyond row 13 the window's bottom follows the cursor, unless the cursor is still
			// inside the previously applied window.
			if ( Active_Cursor >= MAX_LIST_BUTTON ) {
				scroll_limit_num					= Active_Cursor;
				// MAX_LIST_BUTTON以下のとき、Scrollできる状態に持っていく。
				if ( before_scroll_limit_num >  scroll_limit_num ) {
					scroll_limit_num				= before_scroll_limit_num;
					return;
				}

				Mouse_Cursor						= UpdateCursorPos( Mouse_Cursor );
				before_scroll_limit_num				= scroll_limit_num;
			}

		}else {
			// マウス入力
			Mouse_Input();
		}
	}

	// 編成データ用リストに登録する
	private	void RegisterWrestler( int select ) {
		// Toggles a row: if present it is removed and unchecked, otherwise appended and checked.
		bool	flg_iscontain	= false;

		// 登録済み確認
		edit_button_team = Obj_Button[ select ].GetComponent<Button_TeamList>();
		foreach( int child in transfer_wrestler ) {
			// 登録済みであれば配列から削除
			if ( child == select ) {
				flg_iscontain	= true;
				transfer_wrestler.Remove( select );
				edit_button_team.ChecKBoxActive( false );

				// Leaving right after Remove stops enumerating the list it just modified.
				break;
			}
		}

		// 登録過程正常終了
		if ( flg_iscontain == false ) {
			transfer_wrestler.Add( select );
			edit_button_team.ChecKBoxActive( true );
		}
	}

	// 要素削除
	public	void DeleteElement () {
		// Clears the drawn model, closes its parent window and destroys the scene object found by
		// that name.
		script_WrestlerDraw_Dialog.Erase( 0 );
		script_WrestlerDraw_Dialog.Close_ParentWindow();

		GameObject wrestlerLayer		= GameObject.Find( "WrestlerLayer_Dialog" );
		Destroy( wrestlerLayer );
	}

	// 表示描画
	public	void WrestlerData() {
		int select						= Active_Cursor;
		Obj_Wrestler_Info.SetActive( true );

		// Slots left unfilled show empty, e.g. fewer than four special moves leave the last labels
		// blank.
		for ( int i=0; i < wrestler_data.Length; i++ ) {
			wrestler_data[ i ]			= string.Empty;
		}

		WrestlerParam param				= DataBase.GetWrestlerParam( wrestler_list[ select ] );
		WRS_PROF prof						= DataBase.GetWrestlerProfile( wrestler_list[ select ] );

		wrestler_data[ 0 ]			= DataBase.GetWrestlerFullName( wrestler_list[ select ] );
		wrestler_data[ 1 ]			= param.nickName;
		if ( SaveData.inst.optionSettings.language == Language.EN ) {
			// English shows month/day/year; other languages year/month/day.
			wrestler_data[ 3 ]			= prof.month + "/" + prof.day + "/" + prof.year;
		}else {
			wrestler_data[ 3 ]			= prof.year + "/" + prof.month + "/" + prof.day;
		}
		wrestler_data[ 2 ]			= prof.country;

		string heightweight			= GlobalParam.BodySize( prof.height, prof.weight );

		if ( param.weightClass == WeightClassEnum.Heavy ) {
			heightweight			+= " (H)";
		}
		if ( param.weightClass == WeightClassEnum.Junior ) {
			heightweight			+= " (J)";
		}
		wrestler_data[ 4 ]			= heightweight;

		int special					= 0;
		// Scans 91 skill slots: the first four special moves fill slots 6 to 9 and later ones are
		// dropped; any other non-empty slot writes the critical move name into slot 5.
		for ( int s_no=0; s_no < 91; s_no++ ) {
			if ( param.skillAttr[ s_no ] == SkillSlotAttr.None ) {
				continue;
			}

			string name				= DataBase.GetSkillName( param.skillSlot[ s_no ] );

			if ( param.skillAttr[ s_no ] == SkillSlotAttr.SpecialMove ) {
				if ( special == 4 ) {
					continue;
				}
				wrestler_data[ 6 + special ]	= name;
				special++;
			}else {
				wrestler_data[ 5 ]				= DataBase.GetCriticalMoveName( wrestler_list[ Active_Cursor ] );
			}
		}

		for ( int i=0; i < Obj_WrestlerData.Length; i++ ) {
			Ngui_Lib.setText( Obj_WrestlerData[ i ], wrestler_data[ i ] );
		}

		// Restarts the model delay; Update draws when it reaches zero.
		disp_delay			= GlobalParam.WRESTLER_DRAW_WAIT;
	}

	// スクロールバー移動(ゲームパッド入力用)
	void ScrollBar_Shift() {
		int min		= 0; 
		Vector3 pos	= base_barpos;

		// Rows scrolled past the first window, floored at 0; e.g. scroll_limit_num 18 moves the
		// knob 5 steps, 100 px at 20 per row.
		min			= scroll_limit_num - 13;
		if ( min <= 0 ) {
			// 下限値は0
			min		= 0;
		}

		pos.y		-= barShift_num * min;

		// The knob is unset until Init_Button finds it, so only the position is computed then.
		if ( Obj_ScrollBar == null ) {
			return;
		}

		Obj_ScrollBar.transform.localPosition	= pos;
	}

	// スクロール移動(ゲームパッド入力用)
	void Scroll_Shift() {
		int min		= 0; 
		Vector3 pos	= base_scrollpos;

		min			= scroll_limit_num - 13;
		if ( min <= 0 ) {
			// 下限値は0
			min		= 0;
		}

		// Content moves up 40 per row, matching the row spacing in Init_Button.
		pos.y		+= 40.0f * min;

		Obj_Scroll.transform.localPosition	= pos;
	}
//  -----------------------------------------
//  マウス関連入力
//  -----------------------------------------
	// マウスカーソルの位置更新
	int UpdateCursorPos( int cursor ) {

		// マウス移動が認められている場合はそのまま上位処理に返す
		if ( Menu_MouseInput.flg_keep_cursor ) {
			// When Menu_MouseInput keeps its cursor, the value comes back unchanged.
			return cursor;
		}

		// リストに対して現座標を相対座標(スクロールの場合は現在つくってるリストの一番下が直前選択座標、書き換える値(cursor)はマイナス値で送られてくる)
		cursor			= before_scroll_limit_num - cursor;

		// MouseWheel适用
		return scroll_limit_num - cursor;
	}

	// ホイールスクロール入力
	void ScrollWheel() {
		//リスト数がスクロールリストでなければ入力情報を受け取らない
		if ( button_max <= MAX_LIST_BUTTON ){
			return;
		}
			
		scroll_limit_num = Menu_MouseInput.Input_ScrollWheel( scroll_limit_num );

		//　最大値と最小値をリセット
		if ( scroll_limit_num < MAX_LIST_BUTTON - 1 ) {
			scroll_limit_num	= button_max - 1;
		}
		if ( scroll_limit_num > button_max - 1 ) {
			scroll_limit_num	= MAX_LIST_BUTTON - 1;
		}

		before_scroll_limit_num	= scroll_limit_num;
	}

	// ユーザー入力キャンセル
	void Input_Cancel() {
		// Resets to idle: selection -1, checks list cleared, window and knob at their starts, info
		// hidden.
		flg_Cancel							= true;
		Active_Cursor						= -1;
		transfer_wrestler.Clear();
		scroll_limit_num					= MAX_LIST_BUTTON - 1;
		before_scroll_limit_num				= scroll_limit_num;
		Obj_Scroll.transform.localPosition	= Vector3.zero;
		Obj_ScrollBar.transform.localPosition = base_barpos;
		script_WrestlerDraw_Dialog.Erase( 0 );
		Obj_Wrestler_Info.SetActive( false );
	}

	// マウス入力確認
	void Mouse_Input() {
		// Counts rows the pointer touches no part of; when every row misses, Mouse_Cursor becomes
		// -1.
		int end									= 0;	// カーソル範囲外であれば-1にする

		// キャンセル入力
		if ( Menu_MouseInput.Input_Return() ) {
			Input_Cancel();
			return;
		}

		if ( Input.GetMouseButtonDown( 1 ) ) {
			Input_Cancel();
			return;
		}

		// リスト総当たり判定
		for( int i=0; i < button_max; i++ ) {
			edit_button_team				= Obj_Button[i].GetComponent<Button_TeamList>();
			// A click on a row's check box toggles that row.
			if ( edit_button_team.InputMouse_CheckBox() ) {
				if ( Input.GetMouseButtonDown ( 0 ) ) {
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
					RegisterWrestler( i );
				}
			}else if ( edit_button_team.InputMouse() ) {
				// 決定
				if ( Input.GetMouseButtonDown ( 0 ) ) {
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
					if ( Active_Cursor != i ) {
						Mouse_Cursor				= i;
						Active_Cursor				= Mouse_Cursor;
						ChangeState();
					}

					script_WrestlerDraw_Dialog.Draw( false );
					script_WrestlerDraw_Dialog.Erase( 0 );
					disp_delay						= 0.0f;

					Set_TransferList();
					CusrsorActive();
					Obj_Wrestler_Info.SetActive( false );
					break;
				}else {
					// マウスホイール入下
					ScrollWheel();

					// 入力情報反映処理
					if ( i == Mouse_Cursor ) {
						continue;
					}

					// 選択が重複する場合はスルー、マウスホールスクロール移動中は
					if ( Active_Cursor == i ) {
						Mouse_Cursor = Active_Cursor;
						continue;
					}

					// ボタンように一部のみ編集
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
					Mouse_Cursor				= i;
					Active_Cursor				= Mouse_Cursor;
					WrestlerData();
				}
			}else {
				// MAX SIZE-1
				end++;
				if ( end >= button_max ) {
					Mouse_Cursor				= -1;
				}
			}
		}

		// Pressing on the knob starts a drag that UserInput handles from the next frame.
		if ( Obj_ScrollBar == Menu_MouseInput.GetHiTObject() ) {
			// ドラッグ開始
			if ( Input.GetMouseButton( 0 ) ) {
				flg_drag_on	= true;
			}
		}
	}
//  -----------------------------------------
//  状態呼出(description)
//  -----------------------------------------
	// 初期化(Start)
	void Start () {
		if ( ngui == null ) {
			ngui = Menu_ResourceManager.Get_Ngui();
		}

		// A window already set by ButtonGroupInit (13) is kept; otherwise the default window is
		// applied.
		if ( scroll_limit_num > 0 ) {
			return;
		}

		scroll_limit_num	= MAX_LIST_BUTTON - 1;
		Scroll_Shift();
		ScrollBar_Shift();
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing runs until a row is selected.
		if ( Active_Cursor  < 0 ) {
			return;
		}

		// カーソルアクティブ遅延処理
		if ( wait_time > 0.0f ) {
			wait_time					-= Time.deltaTime;
			return;
		}

		// While the dialog reports itself active, this component waits.
		if ( flg_transfer ) {
			// 編成リスト有効化確認
			if ( dialog_transfer_list.flg_Active == true ) {
				return;
			}

			flg_transfer			= false;
			// Outside the tutorial a cancelled dialog sets flg_Cancel, cleared again if the
			// pointer is on any row or the dialog did not close by mouse click; only then is the
			// whole list reset.
			if ( dialog_transfer_list.flg_Cancel && Dialog_Create.flg_NewWrestler == false ) {
				flg_Cancel		= true;
				// キャンセル処理であるか要素確認。
				foreach( GameObject child in Obj_Button ) {
					Menu_MouseInput.RemoveReturnButton( child, true );
					GameObject TouchObject = child.transform.Find ("BasePlane").gameObject;
					if ( Menu_MouseInput.GetHiTObject() == TouchObject ) {
						flg_Cancel	= false;
					}
				}

				if( ! dialog_transfer_list.flg_mouse_click) {
					flg_Cancel	= false;
                }
					
				Obj_Curosr.SetActive( false );
				WrestlerData();

				if ( flg_Cancel ) {
					Input_Cancel();
				}

				dialog_transfer_list				= null;
				Destroy( Obj_Transfer_list );
				if( Guide.inst != null ) {
					Guide.inst.ChangeID( 305 );
				}
				return;
			}else {
				// Otherwise the list returns to idle with all checks cleared and flg_Cancel set.
				Active_Cursor						= -1;
				scroll_limit_num					= MAX_LIST_BUTTON - 1;
				before_scroll_limit_num				= scroll_limit_num;
				Obj_Scroll.transform.localPosition	= Vector3.zero;

				ChangeState();
				script_WrestlerDraw_Dialog.Erase( 0 );
				Obj_Wrestler_Info.SetActive( false );
				Obj_Curosr.SetActive( false );
				dialog_transfer_list				= null;
				Destroy( Obj_Transfer_list );
				flg_Cancel								= true;
				transfer_wrestler.Clear();
			}
			return;
		}

		// 画面操作
		UserInput();

		// スクロール移動
		Scroll_Shift();
		ScrollBar_Shift();
		ChangeState();

		if ( disp_delay > 0.0f ) {
			disp_delay -= Time.deltaTime;

			// When the delay expires, the selected wrestler's model is drawn and placed.
			if ( disp_delay <= 0.0f) {
				script_WrestlerDraw_Dialog.Draw( true );
				script_WrestlerDraw_Dialog.Set(0, wrestler_list[ Active_Cursor ],WrestlerDraw_Dialog.POS_TYPE.DIALOG2 , 0, PlDirEnum.Right );
				script_WrestlerDraw_Dialog.SetPosition(0, 2.0f, -0.3f );
				disp_delay			= 0.0f;
			}
		}
	}

	// 編成選択リスト、レスラー編集画面呼出
	void Set_TransferList() {
		Transform ngui_root				= ngui.GetTransform_CC();

		// The dialog is placed under the NGUI root transform at unit scale.
		Obj_Transfer_list					= GameObject.Instantiate( prefab_Dialog_TeamSetting ) as GameObject;
		Obj_Transfer_list.transform.parent	= ngui_root;
		Obj_Transfer_list.transform.localScale	= Vector3.one;

		dialog_transfer_list				= Obj_Transfer_list.AddComponent<Dialog_OrgTransferList>();
		dialog_transfer_list.group_id		= group_id;

		if ( dialog_transfer_list.wrestler_no == null ) {
			dialog_transfer_list.wrestler_no	= new List<WrestlerID>();
		}

		// With nothing checked, the selected row is checked so the dialog gets at least that
		// wrestler.
		if ( transfer_wrestler.Count == 0 ) {
			RegisterWrestler( Active_Cursor );
		}

		// IDs are passed in check order.
		foreach( int child in transfer_wrestler ) {
			dialog_transfer_list.wrestler_no.Add( wrestler_list[ child ] );
		}

		// Update now polls the dialog until it closes.
		flg_transfer = true;

		//TUTORIAL時のガイドメッセージを編成指示に切り替え
		if( Guide.inst != null ) {
			Guide.inst.ChangeID( 1 );
		}
	}
}
