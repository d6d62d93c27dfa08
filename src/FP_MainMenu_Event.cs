/*
 * Runs the event-hosting submenu as a per-frame state machine: Update switches on seq, handling
 * mouse and keyboard input in Seq.Menu and, in every other state, polling whichever child dialog
 * is open (organization select, wrestler select, confirm, OK or event result). The menu has three
 * columns of buttons held in Obj_Button: top actions, event type and match type. menuLevel says
 * which column is live, Active_Cursor marks the row in it, and Record_Cursor keeps the event-type
 * row while the match-type column is open. After each change of menuLevel, Update_Hierarchy must
 * run to show or hide columns and reset the cursor. Confirming a match type, or a booked or
 * cross-promotion event, writes the choice to Org_GlobalParam, fades out and loads a booking
 * scene. Invite, loan and cross-promotion open dialogs, ask for confirmation, roll the outcome
 * against progress data and report it in an event dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Single-instance MonoBehaviour: Awake publishes it through inst, and Init must run before
/// Show(true), because Show calls Update_Hierarchy, which reads the buttons Init creates.
/// </summary>
public class FP_MainMenu_Event : MonoBehaviour
{
    /// <summary>
    /// Anchor of the first row of the top column in local units; each row sits 40 units lower, so
    /// row i is at Y = 180 - 40*i (row 4 at 20).
    /// </summary>
    private const int MenuTop_Y = 180;
    private const int MenuTop_X = -390 ;

	//************************************************************
	// 定数
	//************************************************************

	//============================================================
	// ■メニューのシーン構造
	//============================================================
	private enum MenuLevel
	{
		/// <summary>
		/// The values double as the outer index of Obj_Button and are stepped with ++ and --, so
		/// their order is the left-to-right column order; Num sizes the array.
		/// </summary>
		Top=0,
		EventType,
		MatchType,

		Num,
	}

	private enum MenuItem
	{
        /// <summary>
        /// Compared directly against Active_Cursor while the top column is live, so the order must
        /// match the five top buttons built from MainMenu_Event1 rows 0 to 4.
        /// </summary>
        BookEvent=0,
        Invite,
        Loan,
        CrossPromotion,
        Return,

		Num,
	}

	//============================================================
	// ■処理シーケンス
	//============================================================
	private enum Seq
	{
		/// <summary>
		/// None keeps Update idle until Init switches to Menu; Menu is the only state that reads
		/// input, and the others wait on a dialog or on the fade and scene load.
		/// </summary>
		None = -1,
		Menu = 0,
		OrgSelect,
		WrestlerSelect,
		Event,
		Confirm_Invite,
		Confirm_CrossPromotion,
		Confirm_CrossPromotionOrg,
		Confirm_Tournament,
		WaitFadeOut,
		End,
	}

	//============================================================
	// ■イベント形態
	//============================================================
	private enum EventType
	{
		Normal = 0,
		Tournament,

		Num,
	};

	//============================================================
	// ■招聘結果
	//============================================================
	private enum InvitationResult
	{
		/// <summary>
		/// Produced by IsInvitationSuccessed. ProcessInvitation shows a separate message for each
		/// failure value, and only Successed rents the wrestler and charges invitationCost.
		/// </summary>
		FailedFriendship = 0,
		FailedAbsolutely,
		FailedPopularity,
		FailedBelt,
		FailedCharisma,
		FailedAmbition,
        FailedStyle,
		Failed,
		Successed,
	}

    //************************************************************
    // static
    //************************************************************
    public static FP_MainMenu_Event		inst;

    //************************************************************
    // public
    //************************************************************
    //============================================================
    // ■データ群
    //============================================================ 
    public class Style_Data
    {
        /// <summary>
        /// Pairs a match style with the organization's ratio for it, so Set_StyleData can sort
        /// styles by ratio and keep the style attached.
        /// </summary>
        public FP_MatchStyle style;
        public int    percent;

        public Style_Data( FP_MatchStyle style, int percent )
        {
            this.style   = style;
            this.percent = percent;
        }
    }

    //************************************************************
    // private
    //************************************************************
	private int					language = 0;
	/// <summary>
	/// Selects what Update does each frame; each dialog opener sets it, and each dialog result
	/// handler sets it back to Menu or moves it on.
	/// </summary>
	private Seq					seq = Seq.None;
	/// <summary>
	/// Jagged array indexed by [(int)MenuLevel][row]; InitMenuButtons sizes the rows 5, 2 and 7.
	/// </summary>
	private GameObject[][]		Obj_Button;					// 左選択肢

	private WrestlerID			wrestler_id;
	/// <summary>
	/// Written by the organization dialog (loan and cross-promotion) or taken from the wrestler's
	/// own organization (invite); a negative value means the invited wrestler belongs to no
	/// organization.
	/// </summary>
	private int					opponentOrgID;				// 招聘元ID
	private int					invitationCost;				// 招聘費用
	private int					participationCost;			// 参加費用

	/// <summary>
	/// Row index inside the column named by menuLevel; IsSelectableMenu, the confirm handlers and
	/// the Update sequences all compare it against MenuItem values.
	/// </summary>
	private int					Active_Cursor;				// 現在のカーソル位置
	/// <summary>
	/// Holds the event-type row while the match-type column is open, so that stepping back left
	/// returns to the same row.
	/// </summary>
	private int					Record_Cursor;				// 戻ってきた時はここに戻る

	private MenuLevel			menuLevel;					// 現在のメニュー階層

	private Ngui_Lib			ngui;

	private FP_MatchKind		matchKind;

	/// <summary>
	/// Index 0 marks the booked event type and index 1 the booked match type; Set_CheckMark
	/// re-parents both onto the matching buttons.
	/// </summary>
	private GameObject[]		Obj_CheckMark;				// イベント形態、試合形態のチェック

	private Dialog_OK			edit_Dialog_OK;

	//************************************************************
	// ■おすすめ試合形式
	// ※２次元配列で設計
	private bool[,]	cRECOMMEND_MAP = new bool[,]
	{
		{ true,  true,  true, true,  false, false, false },
		{ true,  false, false, false, false, false, false },
		{ true,  true,  true, true,  false, false, false },
		{ true,  false, false, false, true,  false, true },
		{ true,  true,  false, false, false, false, false },
		{ true,  true,  true, true,  false, false, false },
		{ false, false, false, false, true,  false, true },
	};

    /// <summary>
    /// Remembered pages, so the wrestler list reopens where the player left it; -1 means nothing
    /// has been picked yet.
    /// </summary>
    private int inviteSelectedOrgID = -1;
    private int inviteSelectedGroupID = -1;
    private int loanSelectedGroupID = -1;

	//************************************************************
	// ■初期処理
	//************************************************************
	private void Awake()
	{
		// Published for other menu code; a later instance would replace this one.
		inst = this;
		// The language value is the first index into every localized string table used here.
		language = (int)SaveData.GetLanguage();

		// NGUI呼び込み
		ngui = Menu_ResourceManager.Get_Ngui();

		// チェックマーク
		Obj_CheckMark = new GameObject[2];
		// The two check-mark sprites are created once here and then only moved between buttons and
		// toggled.
		for( int i=0; i<2; ++i )
		{
			Obj_CheckMark[i] = new GameObject();
			ngui.create_sprite( Obj_CheckMark[i], "button_check", "button_check", Vector3.zero, 3, Ngui_Lib.POS.CC );
			// Kept hidden until Set_CheckMark finds a booked event to mark.
			Obj_CheckMark[i].SetActive( false );
		}

        FP_ParamUtil.CheckWrestlers_MatchEntry();
		// Keeps Update from reading input or touching Obj_Button before Init has created the
		// buttons.
		seq = Seq.None;
	}

	//============================================================
	void Start()
	{

	}

	//============================================================
	public void Init()
	{
		// Every Init starts at the first row of the top column, with no event-type row remembered.
		Active_Cursor = 0;
		menuLevel = MenuLevel.Top;
		Record_Cursor = 0;

        // Builds all three columns; the next two calls hide the event-type and match-type columns,
        // so only the top column shows.
        InitMenuButtons();
		ShowButtons(MenuLevel.EventType, false);
		ShowButtons(MenuLevel.MatchType, false);

		// From here on, Update hands input to User_Input each frame.
		seq = FP_MainMenu_Event.Seq.Menu;
	}

    IEnumerator LoadNextScene(string next_scene)
    {
        // With allowSceneActivation false, Unity loads the scene but holds progress at 0.9 until
        // activation is allowed again.
        AsyncOperation operation = SceneManager.LoadSceneAsync( next_scene );
        operation.allowSceneActivation = false;
        // Waits one frame per pass until the load reaches 0.9, then lets the scene switch in.
        while( operation.progress < 0.9f )
        {
            yield return 0;
        }
        operation.allowSceneActivation = true;
    }

	//============================================================
	public void Show( bool sw )
	{
		// Deactivating the object also stops Update, so a hidden menu takes no input and polls no
		// dialog.
		this.gameObject.SetActive( sw );

		if( sw )
		{
			FP_MainMenu.inst.Set_Title( FP_MainMenu.MenuTitleTex.Event );
			FP_MainMenu.inst.ChangeBG( FP_EventBG.MEETING );
			// Refreshes the title, background and guide text from the cursor's current position,
			// then redraws the columns for the current level.
			Set_ScrollText( Active_Cursor );
			Update_Hierarchy();
		}
	}
	

	//============================================================
    // ボタン初期化
    //============================================================
    void InitMenuButtons()
    {
        var data = FP_ProgressData.GetCurrent();

		// 左ボタン
		Obj_Button = new GameObject[ (int)MenuLevel.Num ][];

		// 階層０
		Obj_Button[0] = new GameObject[ 5 ];
		for( int i=0; i<5; ++i )
		{
			// Buttons are parented to this object, so Show's SetActive hides or shows them
			// together with the menu.
			GameObject obj = Obj_Button[0][i] = GameObject.Instantiate( FP_MainMenu.inst.prefab_MenuButton, this.gameObject.transform ) as GameObject;
			obj.transform.localScale = Vector3.one;
			// Rows step down 40 units from the anchor; for example, i = 2 is placed at (-390,
			// 100).
			obj.transform.localPosition = new Vector3( MenuTop_X, MenuTop_Y  - 40 * i );
			ButtonSelect SButtonTemp = obj.GetComponent<ButtonSelect>();
			SButtonTemp.Set_Label( FP_StringData.MainMenu_Event1[language,i], Menu_SceneManager.MainMenuBtnType.Invalid );
		}
		// When an event is booked and every match has both corners filled, row 0 takes label 5 of
		// MainMenu_Event1; Set_ScrollText pairs this case with guide text 14.
		if( this.IsEndMatchSetting() )
		{
			// 決定
			var button0 = Obj_Button[0][0].GetComponent<ButtonSelect>();
			button0.Set_Label( FP_StringData.MainMenu_Event1[language,5], Menu_SceneManager.MainMenuBtnType.Invalid );
		}

		// 階層１
		Obj_Button[1] = new GameObject[ 2 ];
		for( int i=0; i<2; ++i )
		{
			GameObject obj = Obj_Button[1][i] = GameObject.Instantiate( FP_MainMenu.inst.prefab_MenuButton, this.gameObject.transform ) as GameObject;
			obj.transform.localScale = Vector3.one;
			// The event-type column sits at x = -90, between the top column and the match-type
			// column.
			obj.transform.localPosition = new Vector3( -90, MenuTop_Y  - 40 * i );
			ButtonSelect ButtonTemp = obj.GetComponent<ButtonSelect>();
			ButtonTemp.Set_Label( FP_StringData.MainMenu_Event2[language,i], Menu_SceneManager.MainMenuBtnType.Invalid );
		}

		// 階層２
		Obj_Button[2] = new GameObject[ 7 ];
		for( int i=0; i<7; ++i )
		{
			GameObject obj = Obj_Button[2][i] = GameObject.Instantiate( FP_MainMenu.inst.prefab_MenuButton, this.gameObject.transform ) as GameObject;
			obj.transform.localScale = Vector3.one;
			// Starting position only; Update_Hierarchy moves this column down 40 units when the
			// Tournament row opened it.
			obj.transform.localPosition = new Vector3( 210, MenuTop_Y - 40 * i );
			ButtonSelect SButtonTemp = obj.GetComponent<ButtonSelect>();
			// Row i is labeled with MatchType entry i, and Input_Confirm casts the row straight to
			// MatchType, so the label order has to follow the enum order.
			SButtonTemp.Set_Label( StringData.MatchType[language,i], Menu_SceneManager.MainMenuBtnType.Invalid );
		}
    }

	//============================================================
	// ■チェックマーク表示を行う
	//============================================================
	private void Set_CheckMark()
	{
		FP_ProgressData progress = FP_ProgressData.GetCurrent();

		// 初期化
		Obj_CheckMark[0].SetActive( false );
		// Both marks are hidden first, so a mark from an earlier level or booking does not stay on
		// screen.
		Obj_CheckMark[1].SetActive( false );

		// 未開催時は何もしない
		if( progress.myMatchBookingData.matchKind == FP_MatchKind.Unknown )
		{
			// With no event kind booked there is nothing to mark.
			return;
		}


		// The event-type mark shows from the event-type column onward, and the match-type mark
		// only in the match-type column.
		if( menuLevel == MenuLevel.EventType )
		{
			Obj_CheckMark[0].SetActive( true );
		}

		if( menuLevel == MenuLevel.MatchType )
		{
			Obj_CheckMark[0].SetActive( true );
			Obj_CheckMark[1].SetActive( true );
		}

		// 現在のイベント形態位置
		switch( progress.myMatchBookingData.matchKind )
		{
			case FP_MatchKind.Normal:
				// Re-parenting makes the mark follow the button's position and visibility; if the
				// booked kind is neither case, the parent is left unchanged.
				Obj_CheckMark[0].transform.parent = Obj_Button[1][0].transform;
				break;

			case FP_MatchKind.Tournament:
				Obj_CheckMark[0].transform.parent = Obj_Button[1][1].transform;
				break;
		}
			// 140 units right of the button center, relative to whichever button is now the
			// parent.
			Obj_CheckMark[0].transform.localPosition = new Vector3( 140, 0, 0 );

		// The match-type mark is shown only while browsing the booked event kind; for example, a
		// Tournament booking hides it while the Normal match-type list is open.
		if( progress.myMatchBookingData.matchKind != this.matchKind )
		{
			Obj_CheckMark[1].SetActive( false );
			return;
		}


		// 現在の試合形式位置
		switch( progress.myMatchBookingData.matchType )
		{
			// Each MatchType case maps to the match-type row with the same label order; a match
			// type outside these seven keeps the mark's previous parent.
			case MatchType.Normal:
				Obj_CheckMark[1].transform.parent = Obj_Button[2][0].transform;
				break;

			case MatchType.Cage:
				Obj_CheckMark[1].transform.parent = Obj_Button[2][1].transform;
				break;

			case MatchType.BarbedWire:
				Obj_CheckMark[1].transform.parent = Obj_Button[2][2].transform;
				break;

			case MatchType.Landmine:
				Obj_CheckMark[1].transform.parent = Obj_Button[2][3].transform;
				break;

			case MatchType.SWA:
				Obj_CheckMark[1].transform.parent = Obj_Button[2][4].transform;
				break;

			case MatchType.Gruesome:
				Obj_CheckMark[1].transform.parent = Obj_Button[2][5].transform;
				break;

			case MatchType.S1:
				Obj_CheckMark[1].transform.parent = Obj_Button[2][6].transform;
				break;
		}
			Obj_CheckMark[1].transform.localPosition = new Vector3( 140, 0, 0);
	}

	//============================================================
	// ■おすすめ試合形式の表示を行う
	//============================================================
	private void Set_RecommentMark()
	{
		FP_ProgressData progress = FP_ProgressData.GetCurrent();

		// The player organization's style selects the row of cRECOMMEND_MAP, which is 7 by 7, so
		// the style value has to be in the range 0 to 6.
		int style = (int)progress.Get_playerOrganization().style;

		for( int i=0; i<7; ++i )
		{
			GameObject btnObj = Obj_Button[2][i];
			ButtonSelect btnSelect = btnObj.GetComponent<ButtonSelect>();

			// Column i of the map corresponds to match-type button i; true turns on that button's
			// recommend marker.
			btnSelect.Set_Recommend( cRECOMMEND_MAP[style,i] );
		}
	}

	//============================================================
	// ■ボタンの表示を行う
	//============================================================
    void UpdateButton()
    {
        FP_ProgressData progress = FP_ProgressData.GetCurrent();

		// 左ボタン
		for( int lv=0; lv < Obj_Button[(int)menuLevel].Length; ++lv )
		{
			GameObject obj = Obj_Button[(int)menuLevel][lv];
			ButtonSelect bs = obj.GetComponent<ButtonSelect>();

            // ボタンは選択できない
			if( !IsSelectableMenu( menuLevel, lv ) )
			{
				// Disabled takes precedence, so an unselectable row is never drawn as the cursor
				// row.
				bs.Set_Active( ButtonSelect.State.Disabled );
			}
			// カーソル位置
			else if( lv == this.Active_Cursor )
			{
				bs.Set_Active( ButtonSelect.State.On );
			}
			// それ以外
			else
			{
				bs.Set_Active( ButtonSelect.State.Off );
			}
		}

		// チェックマーク
		Set_CheckMark();
    }
	
	//============================================================
	// ■ボタン表示管理を行う
	//============================================================
    void ShowButtons( MenuLevel lv, bool sw )
    {
		// 左ボタン
		for( int i=0; i < Obj_Button[(int)lv].Length; ++i )
		{
			// Toggles every button of one column; the check marks are children of buttons and are
			// hidden along with them.
			Obj_Button[(int)lv][i].SetActive( sw );
		}
    }
	
	//============================================================
	// ■カーソル位置の設定を行う
	//============================================================
    void SetCursor( int cur )
    {
        // Every cursor move goes through here, so the guide text and the button states stay in
        // step with Active_Cursor.
        Active_Cursor = cur;
        Set_ScrollText( Active_Cursor );
        UpdateButton();
    }
	
	//============================================================
	// ■キーボード入力検知
	//============================================================
    void Keybord_Input()
    {
        var data = FP_ProgressData.GetCurrent();

        // キーが押された
        if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm )  )
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
			Input_Confirm();
            return;
        }
        else if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) )
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE );
			Input_Cancel();
            return;
        }
        else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) )
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );

            // Steps past one unselectable row. For example, with Invite (row 1) disabled and the
            // cursor on row 2, Up moves to row 0.
            Active_Cursor--;

            if( !IsSelectableMenu( menuLevel, Active_Cursor ) )
            {
                Active_Cursor--;
            }

            // Wraps around: Up from row 0 of the top column goes to row 4.
            if( Active_Cursor < 0 )
            {
                Active_Cursor = Obj_Button[(int)this.menuLevel].Length - 1;
            }

            SetCursor( Active_Cursor );
        }
        else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) )
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );

            Active_Cursor++;

            if( !IsSelectableMenu( menuLevel, Active_Cursor ) )
            {
                Active_Cursor++;
            }

            // Wraps around to row 0 after the last row of the live column.
            if( Active_Cursor > Obj_Button[(int)this.menuLevel].Length - 1 )
            {
                Active_Cursor = 0;
            }

            SetCursor( Active_Cursor );
        }
        else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorLeft ) )
        {
            // 左のメニューが開いていなかったら何もしない
            if( menuLevel == MenuLevel.Top )
            {
                return;
            }

            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE );

            menuLevel--;
            
            Update_Hierarchy();
            SetCursor( Active_Cursor );
		}
		// 更に右のメニューはない・・・
		else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorRight ) )
		{
			// Right opens the next column from the event-type column, and from the top column only
			// on BookEvent, only while no event kind is booked and no committed cross-promotion
			// exists.
			if( this.menuLevel == MenuLevel.MatchType )
			{
				return;
			}
            else if( menuLevel == MenuLevel.Top )
            {
                if( Active_Cursor == 0 )
                {
                    // 参戦団体がライバル団体→キャンセル不可
                    if( data.CheckFlag( FP_ProgressFlag.OrgCompetitionSelected )
                        && data.IsCrossPromotion()
                        )
                    {
                        return;
                    }
                    else if( data.myMatchBookingData.matchKind != FP_MatchKind.Unknown )
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );

			// Here the row is cast straight to FP_MatchKind, whereas Input_Confirm maps row 0 to
			// Normal and any other row to Tournament.
			this.menuLevel++;
			if( this.menuLevel == MenuLevel.MatchType )
			{
				this.matchKind= (FP_MatchKind)this.Active_Cursor;
			}
			Update_Hierarchy();
			SetCursor( Active_Cursor );
		}
	}

	//============================================================
	// ■マウス入力検知
	//============================================================
	private bool Mouse_Input()
	{
        var data = FP_ProgressData.GetCurrent();

		// 右クリックの処理がどーしても優先されてしまう
		if( Input.GetMouseButtonDown(1) )
		{
			// Right-click cancels before any hit test and returns true, so keyboard input is
			// skipped for that frame.
			Input_Cancel();
            return true;
		}

		// When the pointer is over nothing, return false so the keyboard handler runs this frame.
		if( !Menu_MouseInput.Check_HitObject() )
		{
			return false;
		}

		// Clicking a button in a column to the left of the live one jumps back to that column with
		// the cursor on the clicked row.
		for( MenuLevel lv = MenuLevel.Top; lv < menuLevel; lv++ )
		{
			for( int i=0; i<Obj_Button[(int)lv].Length; ++i )
			{
				ButtonSelect script = Obj_Button[(int)lv][i].GetComponent<ButtonSelect>();

				if( script.IsHitMousePointer() )
				{
					if( Input.GetMouseButtonDown(0) )
					{
                        // どうもこの処理でも引っかかってしまう
                        if( !IsSelectableMenu( lv, i ) )
                        {
                            // Disabled top-column rows are skipped even when clicked.
                            continue;
                        }

						// Update_Hierarchy resets the cursor for the level; SetCursor(i) then
						// overrides it with the clicked row.
						menuLevel = lv;
						Update_Hierarchy();
						SetCursor( i );

						return true;
					}
				}
			}
		}

		// 今表示している階層からのイベント
		for( int i=0; i<Obj_Button[(int)this.menuLevel].Length; ++i )
		{
			// カーソルが動けないのならチェックをしない
            if( !IsSelectableMenu( this.menuLevel, i ) )
            {
                continue;
            }

            ButtonSelect script = Obj_Button[(int)this.menuLevel][i].GetComponent<ButtonSelect>();

			if( !script.IsHitMousePointer() )
			{
				continue;
			}

			// A left click on the live column moves the cursor there if needed, then confirms in
			// the same frame, as the Confirm button would.
			if( Input.GetMouseButtonDown(0) )
			{
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );

				if( this.Active_Cursor != i )
				{
					this.SetCursor( i );
				}
				this.Input_Confirm();
				return true ;
			}
			// カーソルをメニュー位置に移動する
			else
			{
				// カーソル位置が変わり、マウスが動いたときのみ移動する
				if( this.Active_Cursor != i && MouseMoveChecker.IsMoved() )
				{
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );

					SetCursor( i );
				}
			}
			// Stops at the first hovered selectable button, so overlapping hit areas cannot move
			// the cursor twice in one frame.
			break;
		}

		// false lets User_Input go on to the keyboard handler.
		return false;
	}

    //============================================================
    // ■メニューを選択出来るかどうか
    // lv    : メニューのLV
    // btn_idx : ボタンの番号
    //============================================================
    bool IsSelectableMenu( MenuLevel level, int btn_idx )
    {
        var data = FP_ProgressData.GetCurrent();

        // Rows can be disabled only in the top column; event-type and match-type rows are always
        // selectable.
        if( level != MenuLevel.Top )
        {
            return true;
        }

        switch( (MenuItem)btn_idx )
        {
            case MenuItem.Invite:
                // Invite is locked once an event kind is booked.
                if( data.myMatchBookingData.matchKind != FP_MatchKind.Unknown )
                {
                    return false;
                }
                break;
            case MenuItem.CrossPromotion:
                {
                    // CrossPromotion is locked after a partner has been chosen, when FP_ParamUtil
                    // reports no cross-promotion available, or once an event kind is booked.
                    if( data.CheckFlag( FP_ProgressFlag.OrgCompetitionSelected ) == true )
                    {
                        return false;
                    }

                    // 交流が可能かどうか
                    if( FP_ParamUtil.IsAvailableCrossPromotion( 0, false ) == false )
                    {
                        return false;
                    }

                    if( data.myMatchBookingData.matchKind != FP_MatchKind.Unknown )
                    {
                        return false;
                    }
                }
                break;
            default:
                {
                    // BookEvent, Loan and Return fall through to the default case and stay
                    // selectable.
                    return true;
                }
        }

        return true;
    }


	//============================================================
	// ■Confirmで行う内容
	//============================================================
	void Input_Confirm()
	{
        FP_ProgressData progress = FP_ProgressData.GetCurrent();

        switch( this.menuLevel )
        {
            case MenuLevel.Top:
                // 大会形態 or 試合形式の変更を行う場合、イベント画面に遷移する
                switch( (MenuItem)this.Active_Cursor )
                {
                    case MenuItem.BookEvent://大会を開催
                        // BookEvent has three paths: a committed cross-promotion goes straight to
                        // booking as Normal/Normal, an existing booking reuses its kind and type,
                        // and otherwise the event-type column opens.
                        if( progress.CheckFlag( FP_ProgressFlag.OrgCompetitionSelected ) == true
                            && progress.IsCrossPromotion() == true
                            )
                        {
                            FP_MainMenu.initialMenuKind = FP_MainMenu.MainMenuKind.Event;
                            Org_GlobalParam.matchKind = FP_MatchKind.Normal;
                            this.matchKind = Org_GlobalParam.matchKind;
                            Org_GlobalParam.matchType = MatchType.Normal;
                            // Update waits in WaitFadeOut for this fade to finish before it loads
                            // the booking scene chosen from this.matchKind.
                            Fade.inst.FadeOut( 10 );
                            this.seq = Seq.WaitFadeOut;
                        }
                        else if( progress.myMatchBookingData.matchKind != FP_MatchKind.Unknown )
                        {
                            Org_GlobalParam.matchKind = progress.myMatchBookingData.matchKind;
                            Org_GlobalParam.matchType = progress.myMatchBookingData.matchType;
                            this.matchKind = Org_GlobalParam.matchKind;
                            Fade.inst.FadeOut( 10 );
                            this.seq = Seq.WaitFadeOut;
                        }
                        else
                        {
                            this.menuLevel++;
                            Update_Hierarchy();
                            Set_ScrollText( Active_Cursor );
                        }
                        break;

                    case MenuItem.Invite:
                        ScrollText.inst.SetText( FP_StringData.Invite_Guide_SelectWrestler[language] );
                        // Reopens the wrestler list at the organization and group chosen last
                        // time.
                        Open_OrgWrestlerSelect_Invite( inviteSelectedOrgID, inviteSelectedGroupID );
                        break;

                    case MenuItem.Loan:
                        ScrollText.inst.SetText( FP_StringData.Loan_Guide_SelectOrg[language] );
                        Open_OrgSelect( Dialog_OrgCooperation.MenuType.Loan );
                        break;

                    case MenuItem.CrossPromotion:
                        // 試合が組まれている場合は確認する
                        if( progress.myMatchBookingData.IsPossibleToHoldMatch() )
                        {
                            OpenConfirmDialog( FP_StringData.ConfirmInvite_nReconfigureMatch[language] );
                            this.seq = Seq.Confirm_CrossPromotion;
                        }
                        else
                        {
                            ScrollText.inst.SetText( FP_StringData.CrossPromotion_Guide_SelectOrg[language] );
                            Open_OrgSelect( Dialog_OrgCooperation.MenuType.CrossPromotion );
                        }
                        break;

                    case MenuItem.Return://戻る
                        // Row 4 equals MenuItem.Return, so Input_Cancel closes the submenu.
                        this.Input_Cancel();
                        break;
                }
                break;

            case MenuLevel.EventType:
                // Row 0 selects Normal and row 1 Tournament; the next column then lists the match
                // types for that kind.
                this.menuLevel++;
                if( this.Active_Cursor == 0 )
                {
                    this.matchKind = FP_MatchKind.Normal;
                }
                else
                {
                    this.matchKind = FP_MatchKind.Tournament;
                }

                Update_Hierarchy();
                Set_ScrollText( this.Active_Cursor );
                break;

            case MenuLevel.MatchType:
                // A Tournament needs evaluation_counter of at least 500; below that, an OK dialog
                // shows progress as a percentage and no scene loads.
                if( matchKind == FP_MatchKind.Tournament
                    && FP_ProgressData.GetCurrent().evaluation_counter < 500
                    )
                {
                    // Progress as a percentage of 500; for example, 450 gives 90. It is capped at
                    // 99, so the text never reads 100% while the counter is still short.
                    int evalution = (int)((FP_ProgressData.GetCurrent().evaluation_counter / 500.0f) * 100);
                    if( evalution == 100 )
                    {
                        evalution = 99 ;
                    }
                    this.WakeUp_Dialog_OK( string.Format( FP_StringData.ConfirmInvite_NotEvaluation[this.language], evalution ) );
                    this.seq = Seq.Confirm_Tournament;
                }
                else
                {
                    FP_MainMenu.initialMenuKind = FP_MainMenu.MainMenuKind.Event;
					Org_GlobalParam.matchKind= this.matchKind;
					// The match-type row index is cast straight to MatchType, which relies on the
					// button order from StringData.MatchType.
					Org_GlobalParam.matchType= (MatchType)(this.Active_Cursor);
                    Fade.inst.FadeOut( 10 );
                    this.seq = Seq.WaitFadeOut;
                }
                break;
        }
    }

	//============================================================
	// ■Cancelで行う処理
	//============================================================
	void Input_Cancel()
	{
        if( this.menuLevel == FP_MainMenu_Event.MenuLevel.Top )
        {
            // In the top column, Cancel first jumps to Return and only closes from there, so
            // closing from another row takes two cancels.
            if( this.Active_Cursor == (int)FP_MainMenu_Event.MenuItem.Return )
            {
                this.Show(false);
            
                FP_MainMenu.inst.Show(true);
                FP_MainMenu.inst.Update_ScrollText( FP_MainMenu.MainMenuKind.Main, 1 );
                // Reset so the next Show starts at the first row of the top column.
                this.Active_Cursor = 0;
                this.menuLevel = FP_MainMenu_Event.MenuLevel.Top;
            }
            else
            {
                SetCursor( (int)MenuItem.Return );
            }
        }
        else
        {
            // In the other columns, Cancel steps back one column, just as Left does.
            menuLevel--;
            Update_Hierarchy();
            Set_ScrollText( Active_Cursor);
        }
	}

	//============================================================
	// ■ScrollTextで表示する内容
	// cursor : 階層別のカーソル位置
	//============================================================
	void Set_ScrollText( int cursor)
	{
		FP_ProgressData progress = FP_ProgressData.GetCurrent();

		// イベント形態
		if( this.menuLevel == MenuLevel.EventType )
		{
			// Guide texts are numbered across the levels: top rows 0–4, event types 5–6, match
			// types 7–13, and 14 for the completed-booking label on row 0. For example, match-type
			// row 2 shows text 9.
			cursor += 5;
		}

		// 試合形式
		if( this.menuLevel == MenuLevel.MatchType )
		{
			cursor += 7;
		}

		// 決定
		if( this.menuLevel == MenuLevel.Top && cursor == 0 )
		{
			if( this.IsEndMatchSetting() )
			{
				cursor = 14;
			}
		}

		FP_MainMenu.inst.Update_ScrollText( FP_MainMenu.MainMenuKind.Event, cursor );
	}

	//============================================================
    // 操作判定
	//============================================================
	void User_Input()
	{
		// Mouse input goes first; the keyboard is read only when the mouse did not handle the
		// frame.
		if( Mouse_Input() )
		{
			return;
		}
		Keybord_Input();
	}
	
	//============================================================
	// 階層による必要処理
	//============================================================
    private void Update_Hierarchy()
    {
        switch( menuLevel )
        {
            case MenuLevel.Top:
                // Going back to the top forgets the remembered event-type row.
                Record_Cursor = 0;
                Active_Cursor = 0;
                ShowButtons( MenuLevel.EventType, false );
                ShowButtons( MenuLevel.MatchType, false );
                break;
            case MenuLevel.EventType:
                // Restores the row saved when the match-type column was opened, or 0 after a
                // return to the top.
                Active_Cursor = Record_Cursor;
                ShowButtons( MenuLevel.EventType, true );
                ShowButtons( MenuLevel.MatchType, false );
                break;
            case MenuLevel.MatchType:
                // Saves the event-type row before the cursor is reset to the first match type.
                Record_Cursor = Active_Cursor;
                float X = 210;
                float Y = MenuTop_Y;
                // When opened from the Tournament row, the column starts 40 units lower (Y = 140)
                // so it lines up beside that row.
                if( Record_Cursor==1 )
                {
                    Y -= 40;
                }
                for( int i=0; i<7; ++i )
                {
                    GameObject obj = Obj_Button[2][i];
					obj.transform.localPosition = new Vector3( X, Y - 40 * i );
				}
				ShowButtons( MenuLevel.MatchType, true );
				Set_RecommentMark();
				// The match-type column always opens with the cursor on its first row.
				Active_Cursor = 0;
				break;
		}
		UpdateButton();
    }

	//============================================================
	// Dialog_OrgWrestlerSelect
	//============================================================
	void Open_OrgWrestlerSelect_Invite( int init_page_org = -1, int init_page_group = -1 )
	{
        // Parents the dialog under the UI_DialogCamera object, found by name.
        Transform parent = GameObject.Find("UI_DialogCamera").transform;
		GameObject obj = GameObject.Instantiate( FP_MainMenu.inst.prefab_WrestlerSelect, parent ) as GameObject;

		// Guide 5 is set while the wrestler list is open; CheckDialog_WrestlerSelect sets it back
		// to 1.
		FP_MainMenu.inst.SetGuidID(5);

        // Lists other promotions' wrestlers and excludes those in the failed-to-invite list that
        // ProcessInvitation fills, so a wrestler who refused cannot be asked again.
        Dialog_WrestlerSelect.inst.Init(
            Dialog_WrestlerSelect.MenuMode.FirePromoter,
            PadPort.Any,
            MenuPadKind.COM,
            WrestlerSelectCommon.PromoterListElm.Others,
            Dialog_WrestlerSelect.ExcludedWrestler.FailedToInvite,
            init_page_org,
            init_page_group
        );

		// From here on, Update polls the dialog through CheckDialog_WrestlerSelect.
		seq = Seq.WrestlerSelect;
	}

	//============================================================
	// Dialog_OrgWrestlerSelect
	//============================================================
	void Open_OrgWrestlerSelect_Loan( int init_page_org = -1, int init_page_group = -1 )
	{
        Transform parent = GameObject.Find("UI_DialogCamera").transform;
		GameObject obj = GameObject.Instantiate( FP_MainMenu.inst.prefab_WrestlerSelect, parent ) as GameObject;

		FP_MainMenu.inst.SetGuidID(5);

        // Lists the player's own wrestlers and excludes those in the failed-to-participate list
        // that ProcessLoan fills.
        Dialog_WrestlerSelect.inst.Init(
            Dialog_WrestlerSelect.MenuMode.FirePromoter,
            PadPort.Any,
            MenuPadKind.COM,
            WrestlerSelectCommon.PromoterListElm.Player,
            Dialog_WrestlerSelect.ExcludedWrestler.FailedToParticipate,
            init_page_org,
            init_page_group
         );

		seq = Seq.WrestlerSelect;
	}

	//============================================================
	// ■Dialog_OrgWrestlerSelectの結果チェック
	//============================================================
	bool CheckDialog_WrestlerSelect()
	{
		FP_ProgressData progress = FP_ProgressData.GetCurrent();

		// Returns true while the dialog is still open; each path that reads a result also destroys
		// the dialog.
		if( Dialog_WrestlerSelect.inst == null )
		{
			return false;
		}
		else if( Dialog_WrestlerSelect.inst.flg_Active == true )
		{
			return true;
		}
		else if( Dialog_WrestlerSelect.inst.flg_Cancel == false )
		{
			wrestler_id = Dialog_WrestlerSelect.inst.selectedWrestler;

            // Row 1 (Invite) takes this branch; any other row is handled as a loan.
            if( this.Active_Cursor == 1 )
            {
                // The wrestler's organization becomes the invitation target, and it is also
                // remembered to reopen the list on the same page.
                opponentOrgID = progress.GetWrestlerOrgID( wrestler_id );
                inviteSelectedOrgID = opponentOrgID;
                inviteSelectedGroupID = Dialog_WrestlerSelect.inst.selectedGroupID;
                invitationCost = CalcInvitationCost( wrestler_id );

                string name = DataBase.GetWrestlerParam( wrestler_id ).name1;
                string cost = FP_StringData.GetMoneyString( invitationCost, true );
                string sistuation = string.Empty;
                // A wrestler with no organization always gets situation text 4.
                if( opponentOrgID < 0 )
                {
                    sistuation = FP_StringData.ConfirmInvite_Situation[language, 4];
                }
                else
                {
                    FP_FriendshipRank rank_1 = progress.GetOrgFriendshipRank( 0, opponentOrgID );
                    // Rankings are taken modulo 1000, except in year 1, when the current total
                    // rank is used instead.
                    int ranking_1 = progress.orgList[0].lastRanking[0] % 1000;
                    int ranking_2 = progress.orgList[opponentOrgID].lastRanking[0] % 1000;
                    if( progress.date.year == 1 )
                    {
                        ranking_1 = OrganizationManagement_Ranking.Get_TotalRank( 0 );
                        ranking_2 = OrganizationManagement_Ranking.Get_TotalRank( opponentOrgID );
                    }
                    int org_member_count = progress.orgList[opponentOrgID].GetWrestlerNumByState( FP_WrestlerState.OK );

                    // Checked in order and the first match wins: estranged, indifferent, player
                    // ranking at least 3 above the other's (for example 8 against 5), then a
                    // roster of 3 or fewer fit wrestlers; if none applies, the text stays empty.
                    if( rank_1 == FP_FriendshipRank.Estranged )
                    {
                        sistuation = FP_StringData.ConfirmInvite_Situation[language, 0];
                    }
                    else if( rank_1 == FP_FriendshipRank.Indifferent )
                    {
                        sistuation = FP_StringData.ConfirmInvite_Situation[language, 1];
                    }
                    else if( ranking_1 >= ranking_2 + 3 )
                    {
                        sistuation = FP_StringData.ConfirmInvite_Situation[language, 2];
                    }
                    else if( org_member_count <= 3 )
                    {
                        sistuation = FP_StringData.ConfirmInvite_Situation[language, 3];
                    }
                }

                // The confirmation text combines wrestler name, formatted cost and situation text.
                string text = string.Format( FP_StringData.ConfirmInvite[language], name, cost, sistuation );
                OpenConfirmDialog( text );
                // Invite and loan both wait in Confirm_Invite; Update tells them apart by
                // Active_Cursor.
                seq = Seq.Confirm_Invite;
            }
            else
            {
                this.loanSelectedGroupID = Dialog_WrestlerSelect.inst.selectedGroupID;
                string name = DataBase.GetWrestlerParam( wrestler_id ).name1;
                // For a loan, opponentOrgID still holds the organization chosen in the
                // organization dialog that opened this list.
                string pname = progress.orgList[opponentOrgID].name[0];
                string situation = string.Empty;

                FP_FriendshipRank rank_1 = progress.GetOrgFriendshipRank( 0, opponentOrgID );
                int ranking_1 = progress.orgList[0].lastRanking[0] % 1000;
                int ranking_2 = progress.orgList[opponentOrgID].lastRanking[0] % 1000;
                if( progress.date.year == 1 )
                {
                    ranking_1 = OrganizationManagement_Ranking.Get_TotalRank( 0 );
                    ranking_2 = OrganizationManagement_Ranking.Get_TotalRank( opponentOrgID );
                }

                if( rank_1 == FP_FriendshipRank.Estranged )
                {
                    situation = FP_StringData.ConfirmParticipate_Situation[language, 0];
                }
                else if( rank_1 == FP_FriendshipRank.Indifferent )
                {
                    situation = FP_StringData.ConfirmParticipate_Situation[language, 1];
                }
                else if( ranking_1 >= ranking_2 + 3 )
                {
                    situation = FP_StringData.ConfirmParticipate_Situation[language, 2];
                }
                else
                {
                    FP_WrestlerData fpData = progress.GetFPWrestlerData( wrestler_id );
                    int pop = fpData.GetAveragePopularity();
                    // Reaching this check means friendship and ranking raised no warning; an
                    // average popularity under 50 then adds situation text 3.
                    if( pop < 50 )
                    {
                        situation = FP_StringData.ConfirmParticipate_Situation[language, 3];
                    }
                }

                string text = string.Format( FP_StringData.ConfirmParticipate[language], name, pname, situation );
                OpenConfirmDialog( text );
                seq = Seq.Confirm_Invite;
            }
        }
        else
        {
            // Cancelling an invite returns to the menu; cancelling a loan goes back one step to
            // the organization list.
            if( this.Active_Cursor == 1 )
            {
                Set_ScrollText( Active_Cursor );
                seq = Seq.Menu;
            }
            else
            {
                ScrollText.inst.SetText( FP_StringData.Loan_Guide_SelectOrg[language] );
                Open_OrgSelect( Dialog_OrgCooperation.MenuType.Loan );
            }
        }

        // Reached on every path where the dialog is no longer active; guide 1 is restored.
        Destroy( Dialog_WrestlerSelect.inst.gameObject );
        FP_MainMenu.inst.SetGuidID(1);
        return false;
	}

	//============================================================
	// Dialog_OrgSelect
	//============================================================
	void Open_OrgSelect( Dialog_OrgCooperation.MenuType menu_type )
	{
		GameObject obj = GameObject.Instantiate( FP_MainMenu.inst.prefab_OrgSelect ) as GameObject;
        // Update polls the result through CheckDialog_OrgSelect.
        Dialog_OrgCooperation.inst.Init( menu_type );
        seq = Seq.OrgSelect;
	}

	//============================================================
	// ■Dialog_OrgSelectの結果チェック
	//============================================================
	bool CheckDialog_OrgSelect()
	{
        FP_ProgressData progress = FP_ProgressData.GetCurrent();

		if( Dialog_OrgCooperation.inst == null )
		{
			return false;
		}
		else if( Dialog_OrgCooperation.inst.flg_Active == true )
		{
			return true;
		}
		else if( Dialog_OrgCooperation.inst.selectedOrgID >= 0 )
		{
			opponentOrgID = Dialog_OrgCooperation.inst.selectedOrgID;
			Dialog_OrgCooperation.inst.Close();

            // For a loan (row 2), the player's wrestler list opens on page 0 with the remembered
            // group; otherwise the cross-promotion partner needs confirmation.
            if( Active_Cursor == 2 )
            {
                ScrollText.inst.SetText( FP_StringData.Loan_Guide_SelectWrestler[language] );
                Open_OrgWrestlerSelect_Loan( 0, this.loanSelectedGroupID );
            }
            else
            {
                string name = progress.orgList[opponentOrgID].name[0];
                string text = string.Format( FP_StringData.ConfirmCrossPromotion[language], name );
                OpenConfirmDialog( text );
                this.seq = Seq.Confirm_CrossPromotionOrg;
            }
        }
        else
        {
			 // On cancel, the dialog closes and control returns to the menu with the guide text
			 // restored.
			 Dialog_OrgCooperation.inst.Close();
             Set_ScrollText( Active_Cursor );
             seq = Seq.Menu;
        }

        return false;
	}

	//============================================================
	// ■Dialog_Eventの生成を行う
	//============================================================
	void Create_EventDialog()
	{
		// An existing event dialog is reused, so every message registered during one action goes
		// into the same dialog.
		if( Dialog_Event.inst == null )
		{
			GameObject obj = GameObject.Instantiate( FP_MainMenu.inst.prefab_EventDialog ) as GameObject;
		}

		// Update waits in Seq.Event until the dialog closes, then returns to the menu.
		seq = Seq.Event;
	}
	
	//============================================================
	// ■Dialog_Eventの結果チェック
	//============================================================
	bool Update_EventDialog()
	{
		// Destroys the dialog once it reports inactive; false tells Update to return to the menu.
		if( Dialog_Event.inst.flg_Active == true )
		{
			return true;
		}
		else
		{
			Destroy( Dialog_Event.inst.gameObject );
		}

		return false;
	}

	//============================================================
	// ■団体から参加するレスラーの人数を取得する
	//============================================================
	int Get_ParticipationWrestler( int org_id )
	{
		FP_ProgressData progress = FP_ProgressData.GetCurrent();
		FP_OrgData org = progress.orgList[org_id];
		// Counts only wrestlers in the OK state; Check_OrgCompetitionMatch needs at least 5 on
		// each side.
		List<WrestlerID> wrestlerList = org.GetWrestlerList( FP_WrestlerState.OK );

		return wrestlerList.Count;
	}

	//============================================================
	// ■比率の高い上位3つの試合形式を返す
	//============================================================
	List<Style_Data> Set_StyleData( int org_id )
	{
		FP_ProgressData progress = FP_ProgressData.GetCurrent();
		List<Style_Data> style_data = new List<Style_Data>();

		// 全試合形式を入れる
		for( int i=0; i<7; ++i )
		{
			// One entry per style 0–6, so styleRatio must hold at least 7 values.
			Style_Data data = new Style_Data(
				(FP_MatchStyle)i,
				progress.orgList[org_id].styleRatio[(int)i]
			);

			style_data.Add( data );
		}

		// After sorting highest ratio first, RemoveRange(3, 4) drops entries 3 to 6 and keeps the
		// top three.
		style_data.Sort( CompareAccount );
		style_data.RemoveRange( 3, 4 );

		return style_data;
	}

	//============================================================
	// ■数値で比較を行い、値が小さい結果が返ってくる
	//============================================================
	int CompareAccount( Style_Data style1, Style_Data style2 )
	{
		// 大きい順にしたいので、引数1と引数2を逆にして比較
		if( style2.percent > style1.percent)
		{
			// Sorts in descending order of percent. For example, 40 comes before 25, and equal
			// ratios are ordered by ascending style value.
			return 1;
		}
		else if( style2.percent < style1.percent )
		{
			return -1;
		}
		else
		{
			return ( (int)style1.style - (int)style2.style );
		}
	}

    void OpenConfirmDialog( string text )
    {
        // Found by its full path, whereas the wrestler dialog looks up UI_DialogCamera by name
        // alone.
        Transform parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
        var go = GameObject.Instantiate<GameObject>( FP_MainMenu.inst.prefab_ConfirmDialog, parent ) as GameObject;
        // Configured through Dialog_Select.inst rather than go; Update later reads the answer
        // through the same reference.
        Dialog_Select.inst.gameObject.transform.localScale = Vector3.one;
        Dialog_Select.inst.Set_SpriteScale( 483 );
        Dialog_Select.inst.Set_LabelScale( 440 );
        Dialog_Select.inst.Set_FontSize( 20 );

        Dialog_Select.inst.Set_Label( text );
        Dialog_Select.inst.Set_ButtonLabel( StringData.Decide[language], StringData.Cancel[language] );
    }
    
	//============================================================
	// ■招聘費用の計算を行う
	//============================================================
	private static int CalcInvitationCost( WrestlerID wid )
	{
		FP_ProgressData progress = FP_ProgressData.GetCurrent();

		// Charisma is offset by 3 and then divided by 3, so a charisma of 0 gives factor 1.
		int charisma = FP_ParamUtil.GetCharisma( wid ) + 3;
		FP_WrestlerData fpData = progress.GetFPWrestlerData( wid );
		int salary = fpData.Get_Saraly();
		float[] popularityTable = { 1.0f, 1.2f, 1.4f, 1.7f, 2.0f, };
		Rank bestPop = fpData.GetBestPopularityRank();
		// The best popularity rank indexes a five-step multiplier, so the rank value must be in
		// the range 0 to 4.
		float temp_1 = popularityTable[(int)bestPop];
		float temp_2 = salary * temp_1;
		// Worked example: salary 1000 with rank 2 gives 1400; charisma 2 gives factor 5, so 1400 *
		// 5 / 3 = 2333.3, plus belt points from other belts.
		float temp_3 = ( temp_2 * charisma / 3.0f ) + progress.Get_OtherBeltPoint( wid );
		int opponent_org = progress.GetWrestlerOrgID( wid );
		float[] FriendshipTable = { 2.0f, 1.2f, 1.0f, 0.8f, 0.5f, };
		float ratio_1 = 1.0f;
		// A wrestler with no organization costs 0.8 times the base; otherwise the friendship rank
		// indexes a five-entry table.
		if( opponent_org < 0 )
		{
			//フリー
			ratio_1 = 0.8f;
		}
		else
		{
			int temp_4 = (int)progress.GetOrgFriendshipRank( 0, opponent_org );
			ratio_1 = FriendshipTable[temp_4];
		}
		int result = (int)( temp_3 * ratio_1 );
		// Truncates to a whole 100; for example, 2333 stays 2333 at ratio 1.0 and becomes 2300.
		result = ( result / 100 ) * 100;

		return result;
	}

	//============================================================
	// ■参加費用の計算を行う
	//============================================================
	private static int CalcParticipationCost( WrestlerID wid, int org_id )
	{
		FP_ProgressData progress = FP_ProgressData.GetCurrent();

		int charisma = FP_ParamUtil.GetCharisma( wid ) + 3;
		FP_WrestlerData fpData = progress.GetFPWrestlerData( wid );
		int salary = fpData.Get_Saraly();
		float[] popularityTable = { 1.0f, 1.2f, 1.4f, 1.7f, 2.0f, };
		Rank bestPop = fpData.GetBestPopularityRank();
		float temp_1 = popularityTable[(int)bestPop];
		float temp_2 = salary * temp_1;
		float temp_3 = ( temp_2 * charisma / 3.0f ) + progress.Get_OtherBeltPoint( wid );
		float[] FriendshipTable = { 2.0f, 1.2f, 1.0f, 0.8f, 0.5f, };
		float ratio_1 = 1.0f;
		// Same formula as the invitation cost, but the organization is passed in, and a negative
		// id gets ratio 1.0 instead of 0.8.
		if( org_id < 0 )
		{
			//フリー
			ratio_1 = 1.0f;
		}
		else
		{
			int temp_4 = (int)progress.GetOrgFriendshipRank( 0, org_id );
			ratio_1 = FriendshipTable[temp_4];
		}
		int result = (int)( temp_3 * ratio_1 );
		result = ( result / 100 ) * 100;

		return result;
	}

	//============================================================
	// ■招聘の成否を取る
	//============================================================
	private static InvitationResult IsInvitationSuccessed( WrestlerID wid )
	{
		FP_ProgressData progress = FP_ProgressData.GetCurrent();
		int ratio = 0;

		FP_WrestlerData fpData = progress.GetFPWrestlerData( wid );
		Rank aveRank = fpData.GetAveragePopularityRank();
		int org_id = progress.GetWrestlerOrgID( wid );
		FP_MatchStyle wStyle = fpData.GetStyleByRank( 0 );

		// Wrestlers with no organization use a score instead of probability rolls.
		if( org_id < 0 )
		{
			// フリー
			int spilit = FP_ParamUtil.GetSpilit( wid );
			int ambition = FP_ParamUtil.GetAmbition( wid );
			int style_rank = progress.GetStyleRank( 0, wStyle );
			// Worked example: rank 2 and ambition 4 give 12; style_rank 3 and spilit 2 subtract 2,
			// leaving 10; trust 25 adds 2, giving 12, which succeeds.
			ratio = ( ( (int)aveRank + 1 ) * ambition ) - ( ( ( style_rank - 1 ) * spilit ) / 2 );
			ratio += fpData.trust / 10;

			// The negative organization id is cast to FP_AnomalyOrgID to find the wrestler's
			// country; a match with the player's country adds 2.
			FP_Country country = FP_ParamUtil.AnmalyOrgIDToCountry( (FP_AnomalyOrgID)org_id );
			if( progress.Get_playerOrganization().country == country )
			{
				ratio += 2;
			}

			// A score above 10 succeeds and 0 or less fails outright; otherwise low ambition, then
			// style rank, then the generic failure is reported.
			if( ratio > 10 )
			{
				return InvitationResult.Successed;
			}
			else if( ratio <= 0 )
			{
				return InvitationResult.FailedAbsolutely;
			}
			if( ambition <= 2 )
			{
				return InvitationResult.FailedAmbition;
			}
			if( style_rank >= 1 )
			{
				return InvitationResult.FailedStyle;
			}


			return InvitationResult.Failed;
		}

		//--------------------------------
		FP_OrgData org = progress.orgList[org_id];
		int popularity = 100;
		bool friendship_f = false;
		int friend_pt = progress.GetOrgFriendship( 0, org_id );
		FP_FriendshipRank friendship_rank = progress.GetOrgFriendshipRank( 0, org_id );
		// An estranged relationship forces the chance to zero further down and sets the failure
		// reason.
		if( friendship_rank == FP_FriendshipRank.Estranged )
		{
			friendship_f = true;
		}
		int temp_1 = progress.orgList[0].lastRanking[0] % 1000;
		int temp_2 = progress.orgList[org_id].lastRanking[0] % 1000;
		if( progress.date.year == 1 )
		{
			temp_1 = OrganizationManagement_Ranking.Get_TotalRank( 0 );
			temp_2 = OrganizationManagement_Ranking.Get_TotalRank( org_id );
		}

		bool flag_2 = false;
		// Roster size sets a roll: 0 fit wrestlers gives 0, 1 gives 10, up to 4 giving 90, and 5
		// or more always passes; a failed roll blocks success.
		int temp_4 = progress.orgList[org_id].GetWrestlerNumByState( FP_WrestlerState.OK );
		int[] popularityTable = { 0, 10, 40, 70, 90, };
		popularity = 100;
		if( temp_4 < popularityTable.Length )
		{
			popularity = popularityTable[temp_4];
		}
		if( !FP_ProgressData.CheckProbability( popularity ) )
		{
			flag_2 = true;
		}

		bool flag_3 = false;
		int[] rankTable = { 100, 90, 80, 70, 50, 30, 10, };
		// The player's ranking minus the other's: a negative difference always passes, 0 to 6
		// indexes the table, and 7 or more uses the last entry, 10.
		int temp_5 = temp_1 - temp_2;
		popularity = 100;
		if( temp_5 < 0 )
		{
			popularity = 100;
		}
		else if( temp_5 < rankTable.Length )
		{
			popularity = rankTable[temp_5];
		}
		else
		{
			popularity = rankTable[rankTable.Length - 1];
		}

		if( !FP_ProgressData.CheckProbability( popularity ) )
		{
			flag_3 = true;
		}

		// Worked example: friendship 40 gives 60; rank 2 adds 13, giving 73; charisma 3 subtracts
		// 16, giving 57; with no belt points, the success chance is 57.
		float temp_6 = friend_pt * 1.5f - ( (int)aveRank - 15.0f );
		float temp_8 = FP_ParamUtil.GetCharisma( wid );
		temp_6 = temp_6 - ( temp_8 - 1 ) * 8 - progress.Get_BeltPoint( wid );
		bool flag_5 = false;
		// Recorded before the chance is zeroed, so FailedAbsolutely still reflects the computed
		// value.
		if( (int)temp_6 <= 0 )
		{
			flag_5 = true;
		}
		if( friendship_f || flag_2 || flag_3 )
		{
			temp_6 = 0;
		}
		// The chance is truncated to an int for the roll; after the zeroing above, it can only
		// succeed when none of the three blockers is set.
		if( FP_ProgressData.CheckProbability( (int)temp_6 ) )
		{
			return InvitationResult.Successed;
		}

		WrestlerParam wrestlerParam = DataBase.GetWrestlerParam( wid );

		// The failure reason is the first of these that applies: friendship (estranged or
		// indifferent), chance at or below 0, average rank 3 or higher, 3 or more belts, charisma
		// rank 4 or higher.
		if( friendship_f )
		{
			return InvitationResult.FailedFriendship;
		}
		// すでに友好度が0の場合はこれ
		else if( friendship_rank == FP_FriendshipRank.Indifferent )
		{
			return InvitationResult.FailedFriendship;
		}
		else if( flag_5 )
		{
			return InvitationResult.FailedAbsolutely;
		}
		else if( (int)aveRank >= 3 )
		{
			return InvitationResult.FailedPopularity;
		}
		else if( progress.GetHoldingBeltNum( wid ) >= 3 )
		{
			return InvitationResult.FailedBelt;
		}
		else if( (int)wrestlerParam.charismaRank >= 4 )
		{
			return InvitationResult.FailedCharisma;
		}

		return InvitationResult.Failed;
	}

	//============================================================
	// ■招聘の処理
	// id :WrestlerID
	//============================================================
	void ProcessInvitation( WrestlerID wid )
	{
		FP_ProgressData progress = FP_ProgressData.GetCurrent();
        InvitationResult result = IsInvitationSuccessed( wid );
		// Creates the event dialog before any RegistEvent call and moves seq to Seq.Event.
		Create_EventDialog();

        switch( result )
        {
            case InvitationResult.FailedFriendship:
                // Every failure adds the wrestler to the failed-to-invite list, so the invite list
                // leaves them out from then on.
                progress.wrestlerList_FailedToInvite.Add( wid );
                Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.PARTICIPATION_BAD_FRIENDSHIP), Dialog_Event.SE.BAD, FP_EventBG.None, true );
                break;
            case InvitationResult.FailedAbsolutely:
                progress.wrestlerList_FailedToInvite.Add( wid );
                Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.PARTICIPATION_NOTHNG), Dialog_Event.SE.BAD, FP_EventBG.None, true );
                break;
            case InvitationResult.FailedPopularity:
                progress.wrestlerList_FailedToInvite.Add( wid );
                Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.PARTICIPATION_BAD_POPULARITY), Dialog_Event.SE.BAD, FP_EventBG.None, true );
                break;
            case InvitationResult.FailedBelt:
                progress.wrestlerList_FailedToInvite.Add( wid );
                Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.PARTICIPATION_BAD_BELT), Dialog_Event.SE.BAD, FP_EventBG.None, true );
                break;
            case InvitationResult.FailedCharisma:
                progress.wrestlerList_FailedToInvite.Add( wid );
                Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.PARTICIPATION_BAD_CHARISMA), Dialog_Event.SE.BAD, FP_EventBG.None, true );
                break;
            case InvitationResult.FailedAmbition:
                progress.wrestlerList_FailedToInvite.Add( wid );
                Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.PARTICIPATION_BAD_AMBITION), Dialog_Event.SE.BAD, FP_EventBG.None, true );
                break;
            case InvitationResult.FailedStyle:
                progress.wrestlerList_FailedToInvite.Add( wid );
                Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.PARTICIPATION_BAD_STYLE), Dialog_Event.SE.BAD, FP_EventBG.None, true );
                break;
            case InvitationResult.Failed:
                progress.wrestlerList_FailedToInvite.Add( wid );
                Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.PARTICIPATION_BAD), Dialog_Event.SE.BAD, FP_EventBG.None, true );
                break;
            case InvitationResult.Successed:
                // On success the wrestler is rented to organization 0 and the cost is booked as an
                // expense; when the wrestler came from an organization, that organization gets the
                // money and 4 friendship.
                progress.Set_WrestlerRental( wid, 0 );
                progress.AddMpEvent(  20, -invitationCost, progress.date.month, false );
                progress.costList[1] += invitationCost;
                FP_MainMenu.inst.UpdateExpensesMainMenu();

                if( opponentOrgID >= 0 )
                {
                    progress.orgList[opponentOrgID].AddMP( invitationCost );
                    progress.AddOrgFriendship( 0, opponentOrgID, 4 );
                }
                Dialog_Event.inst.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.PARTICIPATION_GOOD), Dialog_Event.SE.GOOD, FP_EventBG.None, true );
                break;
        }
	}

	//============================================================
	// ■レンタルの処理
	// id :WrestlerID
	//============================================================
	void ProcessLoan( WrestlerID wid )
	{
		FP_ProgressData progress = FP_ProgressData.GetCurrent();

		Create_EventDialog();
		// The roll and the rental use the wrestler_id field, and on failure the wid argument is
		// added to the list; Update passes that same field as wid.
		if( FP_ParamUtil.IsSucccessedToLoan( wrestler_id, 0, opponentOrgID ) )
		{
			Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.OTHER_PARTICIPATION_GOOD), Dialog_Event.SE.GOOD, FP_EventBG.None, true );

			progress.Set_WrestlerRental( wrestler_id, opponentOrgID );
            progress.AddOrgFriendship_Rental( 0, opponentOrgID, wrestler_id );
		}
		else
		{
			// Added to the failed-to-participate list, which Open_OrgWrestlerSelect_Loan excludes
			// from later loan lists.
			progress.wrestlerList_FailedToParticipate.Add( wid );
			Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.OTHER_PARTICIPATION_BAD), Dialog_Event.SE.BAD, FP_EventBG.None, true );
		}
	}

	//============================================================
	// ■参戦団体選択に成功した処理
	//============================================================
	void ProcessCrossPromotion()
	{
		FP_ProgressData progress = FP_ProgressData.GetCurrent();

		// 交流フラグを立てる
		progress.SetFlag( FP_ProgressFlag.OrgCompetitionSelected, true );

		// On failure the check has already created the dialog and its message, so both outcomes
		// end in Seq.Event.
		if( Check_OrgCompetitionMatch( opponentOrgID ) == true )
		{
			Create_EventDialog();

			// テキストを差し替える
			Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.MATCH_SUCCESS), Dialog_Event.SE.GOOD, FP_EventBG.RELATION, false );
			// Records the partner and marks the player as host, then FP_ProgressData picks the
			// other side's wrestlers for the blue corner.
			progress.crossPromotionOpponentOrg = opponentOrgID;
			progress.isHostOfCrossPromotion = true;

			// 交流戦参戦レスラーの決定
			progress.SetCPUCrossPromotionWrestlers( CornerSide.Blue );
		}
	}

	//============================================================
	// ■交流戦が成立するかの判定
	// op_org :団体ID
	//============================================================
	bool Check_OrgCompetitionMatch( int op_org )
	{
		FP_ProgressData progress = FP_ProgressData.GetCurrent();

		//チェック
		if( Get_ParticipationWrestler( 0 ) < 5
		||	Get_ParticipationWrestler( op_org ) < 5 )
		{
			Create_EventDialog();
			Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.MATCH_FAILED_PEOPLE), Dialog_Event.SE.BAD, FP_EventBG.None, false );
			return false;
		}
		FP_FriendshipRank rank = progress.GetOrgFriendshipRank( 0, op_org );
		FP_OrgData org_1 = progress.Get_playerOrganization();
		FP_OrgData org_2 = progress.orgList[op_org];

		// Compares the popularity ranks of both organizations in the player's country and in the
		// opponent's country.
		Rank rank1 = FP_ProgressData.Get_Rank( org_1.popularity[(int)org_1.country] );
		Rank rank2 = FP_ProgressData.Get_Rank( org_2.popularity[(int)org_1.country] );
		Rank rank3 = FP_ProgressData.Get_Rank( org_1.popularity[(int)org_2.country] );
		Rank rank4 = FP_ProgressData.Get_Rank( org_2.popularity[(int)org_2.country] );
		// If rank1 >= rank2 or rank3 >= rank4, a 50% roll decides (100% for a Partner); otherwise
		// the average popularities must differ by less than 20.
		if( rank1 >= rank2
		||	rank3 >= rank4 )
		{
			int ratio = 50;
			if( rank == FP_FriendshipRank.Partner )
			{
				ratio = 100;
			}
			if( !FP_ProgressData.CheckProbability( ratio ) )
			{
				Create_EventDialog();
				Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.MATCH_FAILED_PEOPLE), Dialog_Event.SE.BAD, FP_EventBG.None, false );
				return false;
			}
		}
		else
		{
			int pop1 = org_1.GetAveragePopularity_Org();
			int pop2 = org_2.GetAveragePopularity_Org();
			int sa = Mathf.Abs( pop1 - pop2 );
			if( sa >= 20 )
			{
				Create_EventDialog();
				Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.MATCH_FAILED_POPULARITY), Dialog_Event.SE.BAD, FP_EventBG.None, false );
				return false;
			}
		}

		// Friendship at Indifferent or below rejects the match, even after the earlier checks
		// passed.
		if( rank <= FP_FriendshipRank.Indifferent )
		{
			Create_EventDialog();
			Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.MATCH_FAILED_FRIENDSHIP), Dialog_Event.SE.BAD, FP_EventBG.None, false );
			return false;
		}
        // If the match styles are not similar, only a 10% roll lets the match go ahead.
        if( FP_ParamUtil.IsSimilarMatchStyle( 0, op_org ) == false )
		{
			if( !FP_ProgressData.CheckProbability( 10 ) )
			{
				Create_EventDialog();
				Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.MATCH_FAILED_STYLE), Dialog_Event.SE.BAD, FP_EventBG.None, false );
				return false;
			}
		}

		return true;
	}
	
	//============================================================
	// ■EditOKの設定を行う
	//============================================================
	void WakeUp_Dialog_OK( string text )
	{
		// This local shadows the field and reads the language again from the save data.
		int language = (int)SaveData.GetLanguage();
		GameObject obj = GameObject.Instantiate( FP_MainMenu.inst.prefab_OKDialog ) as GameObject;
		edit_Dialog_OK = obj.GetComponent<Dialog_OK>();
		// Update watches edit_Dialog_OK.flg_Active in Confirm_Tournament and destroys the dialog
		// once it closes.
		edit_Dialog_OK.ChangeWidth( 550 );
		edit_Dialog_OK.Set_Label( text );
		edit_Dialog_OK.Set_ButtonLabel( FP_StringData.FP_Confirm[language] );
	}

    public void ResumeMenuExpansion()
    {
        // Runs only when the event menu was the last one active, for example when coming back from
        // a booking scene.
        if( FP_MainMenu.initialMenuKind != FP_MainMenu.MainMenuKind.Event )
        {
            return;
        }

        FP_ProgressData progress = FP_ProgressData.GetCurrent();

        // With a cross-promotion, only the cursor is placed on BookEvent.
        if( progress.IsCrossPromotion() == true )
        {
            this.SetCursor( (int)MenuItem.BookEvent );
            return;
        }

        // With an event already booked, the top column stays as it is.
        if( progress.myMatchBookingData.matchKind != FP_MatchKind.Unknown )
        {
            // イベント開催の変更不可
            return;
        }

        // イベントタイプを選択
        this.Active_Cursor = 0;
        this.UpdateButton();
        menuLevel++;
        Update_Hierarchy();

        this.matchKind = Org_GlobalParam.matchKind ;
        this.Active_Cursor = (int)this.matchKind ;
        this.UpdateButton();
        menuLevel++;
        Update_Hierarchy();

        // 試合形態を選択
        this.Active_Cursor = (int)Org_GlobalParam.matchType ;
        this.UpdateButton();
        Set_ScrollText( Active_Cursor );
    }

	//============================================================
	// ■イベント表示までに決定した項目があるかどうか
	//============================================================
	bool IsEndMatchSetting()
	{
		bool result = true;

		FP_ProgressData progress = FP_ProgressData.GetCurrent();

		// 未設定の場合はダメ
		if( progress.myMatchBookingData.matchKind == FP_MatchKind.Unknown )
		{
			// Not complete while no event kind is booked.
			result = false;
		}
		else
		{
			for( int i = 0 ; i < progress.myMatchBookingData.matchList.Count ; i++ )
			{
				// Fails when a match has exactly one of the two corners' first slots filled; a
				// match with both slots empty or both filled passes, so an empty match list counts
				// as complete.
				if( progress.myMatchBookingData.matchList[i].corner[0,0].wrestlerID == WrestlerID.Invalid
					&& progress.myMatchBookingData.matchList[i].corner[1,0].wrestlerID != WrestlerID.Invalid )
				{
					result = false;
					break;
				}
				else if( progress.myMatchBookingData.matchList[i].corner[0,0].wrestlerID != WrestlerID.Invalid
					&& progress.myMatchBookingData.matchList[i].corner[1,0].wrestlerID == WrestlerID.Invalid )
				{
					result = false;
					break;
				}
			}
		}

		return result;
	}

	//============================================================
	// ■毎フレーム
	//============================================================
	private void Update()
	{
		// 左右メッセージ表示
		FP_MainMenu.inst.UpdateMpMainMenu();

		// Exactly one sequence runs per frame; states not listed, and End, do nothing.
		switch( seq )
		{
			case Seq.Menu:
				User_Input();
				break;

			case Seq.OrgSelect:
				CheckDialog_OrgSelect();
				break;

			case Seq.WrestlerSelect:
				CheckDialog_WrestlerSelect();
				break;

			case Seq.Event:
				if( !Update_EventDialog() )
				{
					// After a cross-promotion result (row 3), the cursor goes back to BookEvent.
					if( Active_Cursor == 3 )			// 交流戦の後は戻す
					{
						this.SetCursor( 0 );
					}

					Set_ScrollText( this.Active_Cursor );					
					seq = Seq.Menu;
				}
				break;
			case Seq.Confirm_Invite:
				// The result is polled every frame; any value other than Yes or No keeps waiting
				// and leaves the dialog open.
				switch( Dialog_Select.inst._GetResult() )
				{
					case Dialog_Select.Result.Yes:
                        // Row 1 runs the invitation and row 2 the loan; both end in Seq.Event
                        // through Create_EventDialog.
                        if( this.Active_Cursor == 1 )
                        {
                            this.ProcessInvitation( wrestler_id );
                        }
                        else if( this.Active_Cursor == 2 )
                        {
                            ProcessLoan( wrestler_id );
                        }
						GameObject.Destroy( Dialog_Select.inst.gameObject );
						break;

					case Dialog_Select.Result.No:
                        if( this.Active_Cursor == 1 )
                        {
                            // No reopens the wrestler list at the remembered page, so the player
                            // can pick someone else.
                            Open_OrgWrestlerSelect_Invite( inviteSelectedOrgID, inviteSelectedGroupID );
						    ScrollText.inst.SetText( FP_StringData.Invite_Guide_SelectWrestler[ language ] );
                        }
                        else if( this.Active_Cursor == 2 )
                        {
                            Open_OrgWrestlerSelect_Loan( 0, this.loanSelectedGroupID );
						    ScrollText.inst.SetText( FP_StringData.Loan_Guide_SelectWrestler[ language ] );
                        }
                        else
                        {
                            // Any other row returns straight to the menu.
                            Set_ScrollText(this.Active_Cursor);
                            this.seq = Seq.Menu;
                        }

						GameObject.Destroy( Dialog_Select.inst.gameObject );
						break;
				}
				break;
            case Seq.Confirm_CrossPromotion:
				switch( Dialog_Select.inst._GetResult() )
                {
                    case Dialog_Select.Result.Yes:
                        // After confirmation, the organization list opens for cross-promotion,
                        // which sets seq to OrgSelect.
                        ScrollText.inst.SetText( FP_StringData.CrossPromotion_Guide_SelectOrg[language] );
                        Open_OrgSelect( Dialog_OrgCooperation.MenuType.CrossPromotion );
              		    GameObject.Destroy( Dialog_Select.inst.gameObject );
                        break;
                    case Dialog_Select.Result.No:
                        Set_ScrollText(this.Active_Cursor);
                        this.seq = Seq.Menu;
              		    GameObject.Destroy( Dialog_Select.inst.gameObject );
                        break;
                }
                break;

            case Seq.Confirm_CrossPromotionOrg:
				switch( Dialog_Select.inst._GetResult() )
                {
                    case Dialog_Select.Result.Yes:
                        // Yes runs the competition check; in every outcome it leaves an event
                        // dialog open and seq at Seq.Event.
                        ProcessCrossPromotion();
              		    GameObject.Destroy( Dialog_Select.inst.gameObject );
                        break;
                    case Dialog_Select.Result.No:
                        // No returns to the organization list to choose another partner.
                        Open_OrgSelect( Dialog_OrgCooperation.MenuType.CrossPromotion );
              		    GameObject.Destroy( Dialog_Select.inst.gameObject );
                        break;
                }
                break;

			case Seq.Confirm_Tournament:
				// Waits for the OK dialog to close, then returns to the menu and destroys the
				// dialog.
				if( !edit_Dialog_OK.flg_Active )
				{
                    this.Set_ScrollText( Active_Cursor );
                    this.seq = Seq.Menu;
					GameObject.Destroy( edit_Dialog_OK.gameObject );
				}
				break;

			case Seq.WaitFadeOut:
				if( Fade.inst.IsFadeFinish() )
				{
					// Scene choice depends on this.matchKind, which each path that starts the fade
					// sets beforehand.
					if( this.matchKind == FP_MatchKind.Normal )
					{
                        StartCoroutine(LoadNextScene("Scene_FP_BookMatch_Normal"));
					}
					else
					{
                        StartCoroutine(LoadNextScene("Scene_FP_BookMatch_Tournament"));
					}

					// End stops further per-frame work while the coroutine loads and activates the
					// scene.
					seq = Seq.End;
				}
				break;

			case Seq.End:
				break;
		}
	}
}
