/*
 * Drives the tournament settings panel: eleven menu buttons that complete the entry, change
 * entries, and pick title, ring, venue, referee and battle rules, followed by the fade into the
 * next scene. Awake collects the buttons and lists and resets the title setting. Start
 * coroutine-loads three dialog prefabs, locks options the current rule forbids, then enables
 * Update. Update first polls each child dialog it may have opened, each blocking the menu while
 * active, then runs a four-step sequence: fade in, take input, wait for fade-out and save, load
 * the next scene. Choices go into GlobalParam battle-config values, and dialog state is mirrored
 * in Menu_Tournament.flg_Dialog_Open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

/***************************************/
/*　大会設定ダイアログ　　　　　　　　　　　　*/
/***************************************/
public class Dialog_TournamentSetting : MonoBehaviour
{
	/// <summary>
	/// Gamepad port used for cursor, confirm and child dialogs; cancel is read from any port
	/// regardless.
	/// </summary>
	private PadPort padPort = PadPort.Any;
    public static Dialog_TournamentSetting inst;
    private int			language;
    
    /// <summary>
    /// Button count; Active_Cursor ranges 0..10 and indexes Obj_Button and Obj_Label in the order
    /// set up in Awake.
    /// </summary>
    private const int REGIST_BUTTON_MAX = 11;	// ボタン数
 
    private Ngui_Lib		ngui;
    
    private GameObject		Obj_Base_Plane;
    
    private GameObject[]	Obj_Button = null;		// ボタンリスト
    private GameObject[]	Obj_Label  = null;		// ボタンリスト用ラベル
    
    private GameObject		prefab_DialogList;
    private GameObject		prefab_BattleConfig;
    private GameObject		prefab_BeltSelect;
    
	private GameObject		Obj_BgPlane;				// 背景プレーン
	/// <summary>
	/// Set by Set_Active; only drives the background plane's alpha and depth.
	/// </summary>
	public  bool			flg_ThisActive = false;

    /// <summary>
    /// True while any child dialog opened here is up; keyboard and pad cursor input is ignored
    /// while set.
    /// </summary>
    public bool				flg_OpenDialog;			// ダイアログ表示中フラグ

    private float			Plane_alpha = 0.0f;
    
    /// <summary>
    /// Index into Obj_Button; 10 is the back button and the target of the cancel key.
    /// </summary>
    public  int				Active_Cursor = 0;		// カーソル位置
	/// <summary>
	/// Set true in Awake and false once the closing fade has finished and config is saved.
	/// </summary>
	public  bool			flg_Active = false;		// 処理終了フラグ
	public  bool			flg_Cancel = false;		// キャンセルボタンフラグ
	public  bool			flg_Exit = false;
	/// <summary>
	/// Chooses the destination in Update step 3: true returns to Scene_MainMenu, false starts
	/// Scene_TournamentPlay.
	/// </summary>
	public	bool			flg_Return = false;		// 戻る動作フラグ

    GameObject				Obj_Hit = null;			// ヒットオブジェクト
    List<RingID>			ringList;
    private string[]		m_SelectList_Venue;
    List<RefereeID>			SelectList_Referee;
    
    private Guide			GuideScript;		// ガイドスクリプト

    private Menu_Tournament	script_Menu_Tournament;

    /// <summary>
    /// Update step: 0 fade in, 1 user input, 2 wait for fade-out and save, 3 load scene.
    /// </summary>
    int						Seq;
    
    /// <summary>
    /// When set by another script, the next UserInput call consumes it and ignores all input for
    /// that frame.
    /// </summary>
    public	bool			skipInput = false;

    void Awake()
    {
	    // Static handle so other scripts can reach this dialog, for example to set skipInput or
	    // SetRegistMax.
	    inst = this;
 	    
 	    // The language value is used as a column index into two-entry string tables, so 0 picks
 	    // the first entry and 1 the second.
 	    language = (int)SaveData.GetLanguage();

		// 冠試合の初期値を設定
		GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE,0);
		// The title setting starts at 0 on each open, which Update_Element shows as a non-title
		// match.
		GlobalParam.flg_TitleMatch_Ready = false;

		flg_Active = true;
		
	    // Kept hidden until Start has loaded its prefabs and set the button states.
	    Obj_Base_Plane = transform.Find("BasePlane").gameObject;
    	Obj_Base_Plane.SetActive(false);

		// Child object names in cursor order; for example cursor 0 is Button1, cursors 1..4 are
		// Button8..Button11, and cursor 10 is Button7.
		string[] Tornament_Regist_Button = {
			"Button1","Button8","Button9","Button10","Button11",
			"Button2","Button3_1","Button4_1","Button5_1","Button6","Button7"}; 

		// Label texts in the same order as the button names; written only when language is not 1.
		string[] RegistMenuLavel = {
			"エントリー完了",
			"未決定枠ランダムエントリー",
			"エントリー枠入れ替え",
			"エントリー全解除",
			"エントリー解除",
			"タイトル選択","リング","会場","レフェリー","ルールと環境設定","戻る"}; 

	    Obj_Button = new GameObject[REGIST_BUTTON_MAX];
	    Obj_Label  = new GameObject[REGIST_BUTTON_MAX];

		// Each button gets a box collider so the mouse hit test in Mouse_Input can find it.
		for( int i = 0; i < REGIST_BUTTON_MAX; i++ ){        	
		    Obj_Button[i] = transform.Find("BasePlane/" + Tornament_Regist_Button[i]).gameObject;
		    Ngui_Lib.AddBoxCollider(Obj_Button[i],0);
		    Obj_Label[i] = transform.Find("BasePlane/" + Tornament_Regist_Button[i] + "/Label").gameObject;
			// With language 1 the labels keep the text already in the prefab.
			if(language == 1)continue;
		    Ngui_Lib.setText(Obj_Label[i],RegistMenuLavel[i]);
		}
		// With language 0 the Button3..Button5 labels also get the ring, venue and referee texts
		// (entries 6..8).
		if(language == 0){
			GameObject[] Obj_Label_Setting = new GameObject[3];
			for( int i = 0; i < 3; i++ ){        	
				// Maps i = 0..2 to object names Button3, Button4 and Button5.
				int trans = i + 3; // Button3~5
			    Obj_Label_Setting[i] = transform.Find("BasePlane/Button" + trans + "/Label").gameObject;
			    Ngui_Lib.setText(Obj_Label_Setting[i],RegistMenuLavel[6+i]);
			}
		}

		// The scene manager's Menu_Tournament is the partner that owns the tournament table,
		// shared dialog flag and focus side.
		GameObject SceneManager = GameObject.Find("Scene_Manager");
		script_Menu_Tournament = SceneManager.GetComponent< Menu_Tournament >();
        
        // 背景プレーン
        Obj_BgPlane    = transform.Find("BasePlane/BG_Plane").gameObject;
		
	    // 会場データを取得
	    m_SelectList_Venue = GlobalParam.GetSelectableVenueList();
	    // The two Check_Edit calls run before the referee and ring lists are read.
	    GlobalParam.Check_EditRing();
	    GlobalParam.Check_EditReferee();
	    // レフェリーのリストを取得
	    SelectList_Referee = DataBase.GetRefereeList();
	    
	    // ringList and SelectList_Referee are what the scroll dialogs display, and their indices
	    // are what Check_Dialog_Scroll_Select turns back into IDs.
	    ringList = DataBase.GetRingList();
	    
        GameObject GuideManager = GameObject.Find("Guide");
        GuideScript = GuideManager.GetComponent< Guide > ();
        
        flg_Active = true;
    }
    
    // Use this for initialization
    IEnumerator Start ()
    {
    	// Disabled so Update cannot run before the prefabs it instantiates have been loaded below.
    	this.enabled = false;
    	
    	ngui = Menu_ResourceManager.Get_Ngui();

		Active_Cursor = 0;
		
		// Each load is awaited in turn, so all three prefab fields are set before Check_SelectRule
		// runs.
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_BattleSetting", (object asset) => {
			prefab_BattleConfig = asset as GameObject;
		}));

		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_SelectList", (object asset) => {
			prefab_DialogList = asset as GameObject;
		}));
		
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/prefab_BeltList", (object asset) => {
			prefab_BeltSelect = asset as GameObject;
		}));

		// Sets the four lock flags from the battle mode and rule before the adjustments below.
		Check_SelectRule();
		
		// The gruesome rule also locks the ring; Check_SelectRule already does this in the three
		// modes it handles.
		if( GlobalParam.m_BattleRule == MatchType.Gruesome ) m_flg_NotChange_Ring = true;	// グロ戦なら
	
		// Every rule except Normal, SWA and S1 locks the venue and forces it back to index 0,
		// whatever was saved before.
		if( GlobalParam.m_BattleRule != MatchType.Normal &&	// 通常戦以外 かつ
			GlobalParam.m_BattleRule != MatchType.SWA &&	// 新日補完以外 かつ
			GlobalParam.m_BattleRule != MatchType.S1 ){		// S１以外なら
			m_flg_NotChange_Venue = true;	// 会場を固定
			// Update_Element reads this value right after, so the locked venue shows as entry 0 of
			// m_SelectList_Venue.
			GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.VENUE,0);
		}
		
		// Locked options get the not-selectable colour on labels 5..8 (title, ring, venue,
		// referee).
		if( m_flg_NotChange_Title ) Change_FontColor(Obj_Label[5]);	
		if( m_flg_NotChange_Ring ) Change_FontColor(Obj_Label[6]);	
		if( m_flg_NotChange_Venue ) Change_FontColor(Obj_Label[7]);	
		if( m_flg_NotChange_Referee ) Change_FontColor(Obj_Label[8]);	

        // Sets button textures and colliders for the initial cursor 0 before the plane becomes
        // visible.
        ChangeState();
        
        Update_Element();
        
        Obj_Base_Plane.SetActive(true);
        
        // Update starts at step 0, which continues the fade-in begun by the call below.
        this.enabled = true;
        
		// First fade-in step: Plane_alpha goes from 0 to 0.1.
		Update_AlphaAnim(false);
    }
    
	/// <summary>
	/// Lock flags for the title, ring, venue and referee buttons, read in Start, Wakeup_ListMenu
	/// and Update_Element; the title and referee flags are cleared in Check_SelectRule and no line
	/// here sets them true.
	/// </summary>
	private bool m_flg_NotChange_Title;
	private bool m_flg_NotChange_Ring;
	private bool m_flg_NotChange_Venue;
	private bool m_flg_NotChange_Referee;
	/// <summary>
	/// Clears all locks and sets them again from the current mode and rule: in single-match,
	/// tournament and league modes, Cage, BarbedWire and Landmine lock the venue and Gruesome locks
	/// both venue and ring; battle royal rules lock nothing.
	/// </summary>
	private void Check_SelectRule()
	{
		m_flg_NotChange_Title = false;
		m_flg_NotChange_Ring = false;
		m_flg_NotChange_Venue = false;
		m_flg_NotChange_Referee = false;

		switch( GlobalParam.m_BattleMode )
		{
		case GlobalParam.BattleMode.OneNightMatch:
			switch( GlobalParam.m_BattleRule )
			{
				case MatchType.Normal:	break;
				case MatchType.Cage:	m_flg_NotChange_Venue = true; break;
				case MatchType.BarbedWire:	m_flg_NotChange_Venue = true; break;
				case MatchType.Landmine:	m_flg_NotChange_Venue = true; break;
				case MatchType.SWA:	break;
				case MatchType.Gruesome:	m_flg_NotChange_Venue = true; m_flg_NotChange_Ring = true; break;
				case MatchType.S1:	break;
			}
		break;
			
		case GlobalParam.BattleMode.Tournament:
			switch( GlobalParam.m_BattleRule )
			{
				case MatchType.Normal:	break;
				case MatchType.Cage:	m_flg_NotChange_Venue = true; break;
				case MatchType.BarbedWire:	m_flg_NotChange_Venue = true; break;
				case MatchType.Landmine:	m_flg_NotChange_Venue = true; break;
				case MatchType.SWA:	break;
				case MatchType.Gruesome:	m_flg_NotChange_Venue = true; m_flg_NotChange_Ring = true; break;
				case MatchType.S1:	break;
			}
		break;
			
		case GlobalParam.BattleMode.OpenLeague:
			switch( GlobalParam.m_BattleRule )
			{
				case MatchType.Normal:	break;
				case MatchType.Cage:	m_flg_NotChange_Venue = true; break;
				case MatchType.BarbedWire:	m_flg_NotChange_Venue = true; break;
				case MatchType.Landmine:	m_flg_NotChange_Venue = true; break;
				case MatchType.SWA:	break;
				case MatchType.Gruesome:	m_flg_NotChange_Venue = true; m_flg_NotChange_Ring = true; break;
				case MatchType.S1:	break;
			}
		break;
			
		case GlobalParam.BattleMode.BattleRoyal:
			// In battle royal the rule value is read as a BattleRule_BR; none of its cases sets a
			// lock.
			switch( (GlobalParam.BattleRule_BR)GlobalParam.m_BattleRule )
			{
				case GlobalParam.BattleRule_BR.Normal:	break;
				case GlobalParam.BattleRule_BR.ReadyToWin:	break;
				case GlobalParam.BattleRule_BR.Endless:	break;
				case GlobalParam.BattleRule_BR.OverTheRope:	break;
				case GlobalParam.BattleRule_BR.TimeLag:	break;
			}
		break;
		}
	}
	
    public void SetPadPort( PadPort pad )
    {
        padPort = pad;
    }

    /// <summary>
    /// Only recolours the label; whether the option opens is decided in Wakeup_ListMenu.
    /// </summary>
    private void Change_FontColor(GameObject obj)
    {
        UILabel Label = obj.GetComponent< UILabel >();
        Label.color = GlobalParam.System_NotSelectable;
	}

    /// <summary>
    /// Inactive dims the background to 0.75 alpha and moves it to depth 6; active restores alpha 1
    /// at depth 1.
    /// </summary>
    public void Set_Active(bool flg)
    {
    	flg_ThisActive = flg;
    	
		UISprite plane = (UISprite)Obj_BgPlane.GetComponent("UISprite");	
    	if( !flg ){
			Ngui_Lib.change_color_alpha( Obj_BgPlane,0.75f );
			plane.depth = 6;
    	}
    	else{
			Ngui_Lib.change_color_alpha( Obj_BgPlane,1.0f );
			plane.depth = 1;
    	}
    }

	
	
    // スクロールメッセージウィンドウへのメッセージ送信用
    private void Set_ScrollText(string str)
    {
    	script_Menu_Tournament.Set_ScrollText(str);
    }
	
	/// <summary>
	/// Maps cursor 1, 2 and 3 to the random entry, erase all and change frame commands; any other
	/// cursor sends nothing.
	/// </summary>
	private void SendMessage_TournamentList()
	{
    	switch( Active_Cursor )
    	{
    	case 1:	script_Menu_Tournament.Tournament_Command(Generate_Tournament.COMMAND.SET_RANDOM);
				break;
    	case 2:	script_Menu_Tournament.Tournament_Command(Generate_Tournament.COMMAND.ERASE_ALL);
				break;
    	case 3:	script_Menu_Tournament.Tournament_Command(Generate_Tournament.COMMAND.CHANGE_FRAME);
				break;
    	}
	}

    /// <summary>
    /// Polls a Resources.LoadAsync request once per frame and passes the loaded asset, possibly
    /// null, to the callback when done.
    /// </summary>
    IEnumerator LoadAsyncAsset( string path ,System.Action<object> callback)
    {
        ResourceRequest resReq = Resources.LoadAsync(path);

        while (!resReq.isDone) {
            yield return 0;
        }

        if(callback != null){
            callback(resReq.asset);
        }
    }
	
	/// <summary>
	/// Steps the whole panel's alpha once per call and returns true when the fade ends: false fades
	/// in by +0.1 per call, clamped at 1.0; true fades out by ×0.8 per call, so from 1.0 it drops
	/// below 0.02 after 18 calls (0.8^18 ≈ 0.018) and snaps to 0.
	/// </summary>
	private bool Update_AlphaAnim(bool flg)
	{
		bool flg_AnimationEnd = false;

		if(!flg){
			Plane_alpha += 0.1f;
			
			if( Plane_alpha > 1.0f ){
				flg_AnimationEnd = true;
				Plane_alpha = 1.0f;
			}
    	}
    	else{
			Plane_alpha *= 0.8f;

			if( Plane_alpha < 0.02f ){
				flg_AnimationEnd = true;
				Plane_alpha = 0.0f;
			}
		}

        Ngui_Lib.change_color_alpha(Obj_Base_Plane,Plane_alpha);
    
    	return flg_AnimationEnd;
    }
    
	/// <summary>
	/// Maximum number of registrations; when the registered count equals it, random entry (button
	/// 1) is disabled.
	/// </summary>
	private int registMax;
	public void SetRegistMax( int max )
	{
		registMax = max;
	}

    /// <summary>
    /// Refreshes the help text for the current cursor, then sets each button's texture from cursor
    /// and selectability and passes the selectability to ChangeWidgetCollider; call it after any
    /// change to the cursor or to the entry counts.
    /// </summary>
    public void ChangeState(){
    	
        // ヘルプを表示
		if( GuideScript != null ) GuideScript.SetInfoh(GlobalParam.IFH_VAL.REGIST_ENTRY_LIST_BTN0 + Active_Cursor);
			
    	for( int i = 0; i < REGIST_BUTTON_MAX; i++ ){
    		bool flg_BtnSelectable = IsBtnSelectable(i);
	    	if( i == Active_Cursor ){
			    // ボタンのテクスチャー変更
			    if( flg_BtnSelectable ){
	    			ngui.changeTexture(Obj_Button[i],"button_01_active");
	    		}else{
		    		ngui.changeTexture(Obj_Button[i],"button_01_none_lightoff");
	    		}
			}
			else{
			    // ボタンのテクスチャー変更
			    if( flg_BtnSelectable ){
	    			ngui.changeTexture(Obj_Button[i],"button_01_off");
	    		}else{
		    		ngui.changeTexture(Obj_Button[i],"button_01_none_lightoff");
	    		}
			}
			
			// Unselectable buttons get false here, which also governs mouse clicks since
			// Mouse_Input does not check selectability itself.
			Ngui_Lib.ChangeWidgetCollider(Obj_Button[i],flg_BtnSelectable);
		}
	}
	
    /// <summary>
    /// Out-of-range indices are unselectable; button 1 is off when the entry list is full, buttons
    /// 2..4 are off when nothing is registered, button 5 is off for mixed group types, and all
    /// others, including 0 and 10, are always selectable.
    /// </summary>
    private bool IsBtnSelectable(int btnIdx)
    {
		bool IsSelectable = true;

		if(btnIdx < 0 || btnIdx >= REGIST_BUTTON_MAX)return false;

    	switch(btnIdx){
    	case 1:
    		if( GlobalParam.Tournament_Get_RegistNum() == registMax)IsSelectable = false;
    		break;    		
    	case 2:
    	case 3:
    	case 4:
    		if( GlobalParam.Tournament_Get_RegistNum() == 0)IsSelectable = false;
    		break;    		
    	case 5:
    		if( GlobalParam.TournamentData.GroupType == TagType.Mixed )IsSelectable = false;
    		break;    		
    	}
    	
    	return IsSelectable;
    }
    
	/// <summary>
	/// Opens the ring, venue or referee list for cursors 6, 7 and 8 unless that option is locked,
	/// in which case nothing happens.
	/// </summary>
	private void Wakeup_ListMenu()
	{
		bool flg = false;
		switch( Active_Cursor )
		{
			case 6:
				if( m_flg_NotChange_Ring ) flg = true;
			break;
			case 7:
				if( m_flg_NotChange_Venue ) flg = true;
			break;
			case 8:
				if( m_flg_NotChange_Referee ) flg = true;
			break;
		}
		if( flg ) return;
		
		switch( Active_Cursor )
		{
		case 6:	Wakeup_Dialog_Scroll_Select_Ring(ringList);	break;
		case 7:	Wakeup_Dialog_List(m_SelectList_Venue);	break;
		case 8:	Wakeup_Dialog_Scroll_Select_Referee(SelectList_Referee);	break;
		}
		
		// Runs only when a list was opened, not for a locked option.
		Menu_MouseInput.RegistCancelButton(Obj_Button,false);
	}


	/// <summary>
	/// Row index into warning_message: 0 when a slot has a wrestler but is not entered, 1 when
	/// fewer than three slots are entered.
	/// </summary>
	int warning_num;	// 1人でもエントリーしなかった場合用
	
	// エントリーが３人以上いるかをチェック
	static string[,] warning_message = {
		{	"規定の人数になっていません。\nレスラーをエントリーしてください。",
			"Not enough participants."},
		{	"トーナメントの開催には\n３枠以上の参加が必要です。",
			"At least three teams required\nfor a tournament."}};

	/// <summary>
	/// Scans all 32 slots; a slot that is not entered but holds any wrestler index fails at once
	/// with warning 0. Otherwise it needs at least three entered slots, e.g. slots 0 and 1 entered
	/// and the rest empty gives entryNum 2 and warning 1.
	/// </summary>
	private bool Check_EntryNum()
	{
		int entryNum = 0;
		warning_num = 0;
		
		for( int i = 0; i < 32; i++ ){
			if( GlobalParam.TournamentData.RegistData[i].isEntried ){
				entryNum++;
			}else{
				if( GlobalParam.TournamentData.RegistData[i].wrestler_idx0 != WrestlerID.Invalid ) return false;
				if( GlobalParam.TournamentData.RegistData[i].wrestler_idx1 != WrestlerID.Invalid ) return false;
				if( GlobalParam.TournamentData.RegistData[i].wrestler_idx2 != WrestlerID.Invalid ) return false;
				if( GlobalParam.TournamentData.RegistData[i].wrestler_idx3 != WrestlerID.Invalid ) return false;
			}
		}
		if( entryNum >= 3 ){
			return true;
		}
		warning_num = 1;
		return false;
	}
	
	private void Check_Elmination()
	{
		if( GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_ELIMINAION) == 0 ) return;

		if( GlobalParam.TournamentData.GroupType == TagType.Single )
			GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_ELIMINAION,0);
	}
	
    /// <summary>
    /// Per-frame input in step 1; returns true only when the dialog should close (confirm with a
    /// valid entry, or back).
    /// </summary>
    private bool UserInput()
    {
		// Nothing is read while any dialog of the tournament menu is open.
		if( script_Menu_Tournament.flg_Dialog_Open )return false;

		if( skipInput ){
			skipInput = false;
			return false;
		}

		// The mouse is checked before the focus test below so a click on a button can pull the
		// focus back to this menu.
		if( Mouse_Input() ) return true;

		if( flg_OpenDialog ) return false;

		// Pad input belongs to the tournament table while it has focus.
		if( script_Menu_Tournament.flg_ActiveSide == Menu_Tournament.MenuFocus.TournamentTable ) return false;

        // Moves up with wraparound from 0 to 10, skipping unselectable buttons; the loop ends
        // because buttons 0 and 10 are always selectable.
        if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
            Active_Cursor -= 1;
            if( Active_Cursor < 0 ) Active_Cursor = 10;
            while( !IsBtnSelectable(Active_Cursor) ){
            	 Active_Cursor -= 1;
            	 if( Active_Cursor < 0 ) Active_Cursor = 10;
            }
	       	ChangeState();
	       	return false;
        }
        
        // Same as moving up but downward, wrapping from 10 to 0.
        if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
            Active_Cursor += 1;
            if( Active_Cursor >= REGIST_BUTTON_MAX ) Active_Cursor = 0;
            while( !IsBtnSelectable(Active_Cursor) ){
            	 Active_Cursor += 1;
            	 if( Active_Cursor >= REGIST_BUTTON_MAX ) Active_Cursor = 0;
            }
            ChangeState();
	       	return false;
        }
        
		// First cancel jumps the cursor to the back button; cancelling again while on it sets
		// flg_Return and closes the dialog.
		if(GamePadMan.IsCancelButtonPushed(PadPort.Any)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
        	if( Active_Cursor == 10 ){
				flg_Return = true;
        		return true;
        	}
			Active_Cursor = 10;
        	ChangeState();
        	return false;
        }
        
		// Confirm is ignored on a disabled button.
		if( GamePadMan.GetButtonDown( padPort,ButtonAct.Confirm ) && IsBtnSelectable(Active_Cursor)){	
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
			return Input_Confirm();
		}
		
		return false;
    }
    
    /// <summary>
    /// Acts on the current button; returns true only for a successful entry (0) or for back (10),
    /// which lets Update start the closing fade.
    /// </summary>
    private bool Input_Confirm()
    {
		bool flg_Ret = false;
			
    	switch(Active_Cursor)
    	{
    	case 0:	// 決定ボタン
    		// A failed entry check opens an OK dialog with the message chosen by warning_num and
    		// language.
    		if( !Check_EntryNum() ){
    			Wakeup_DialogOk(warning_message[warning_num,language]);
               	break;
			}
			// flg_Return false sends Update step 3 to the tournament play scene.
			flg_Ret = true;
			flg_Return = false;
			break;
    	case 1:	// ランダム登録
    		SendMessage_TournamentList();
			ChangeState();
    		break;
    	case 2:	// エントリー枠入れ替え
			// Control passes to Menu_Tournament's swap arrow; the button list is passed to
			// RegistCancelButton with false.
			script_Menu_Tournament.Wakeup_SwapArrow();
			Menu_MouseInput.RegistCancelButton(Obj_Button,false);
			break;
    	case 3:	// エントリー全解除
    		Wakeup_Dialog_EraseAll();
    		break;
    	case 4:	// 枠ごとのエントリー解除
    		// Starts removing a single entry in Menu_Tournament, then refreshes the buttons at
    		// once.
    		script_Menu_Tournament.Wakeup_DeleteEntry_OnlyOne();
    		ChangeState();
    		Menu_MouseInput.RegistCancelButton(Obj_Button,false);
			break;
    	case 5:	// タイトル選択
    		Wakeup_Dialog_Select_TitleMatch();
    		break;
    	case 6:	// リング
    		Wakeup_ListMenu();
			break;
    	case 7:	// 会場
    		Wakeup_ListMenu();
			break;
    	case 8:	// レフェリー
    		Wakeup_ListMenu();
			break;
    	case 9:	// ルールと環境設定
	    	Wakeup_BattleConfig();
			break;
    	case 10:
    		flg_Ret = true;
			flg_Return = true;
    		break;
    	}
    	
    	return flg_Ret;
    }

    /// <summary>
    /// Hovering a new button moves the cursor with a cursor sound; clicking a button gives the
    /// focus to this menu, moves the cursor and confirms it at once.
    /// </summary>
    private bool Mouse_Input()
    {
		// No mouse handling while Menu_Tournament is removing an element.
		if( script_Menu_Tournament.flg_DeleteElement )return false;
		
		// Clearing Obj_Hit when nothing is hit lets a later hover on the same button count as new.
		if( !Menu_MouseInput.Check_HitObject() ){
			Obj_Hit = null;
			return false;
		}
		
		for( int i = 0; i < REGIST_BUTTON_MAX; i++ ){
			if( Obj_Button[i] == Menu_MouseInput.GetHiTObject() ){
				// A click confirms on the same frame, so one click both moves the cursor and runs
				// the button's action.
				if( Input.GetMouseButtonDown(0) ){
					script_Menu_Tournament.flg_ActiveSide = Menu_Tournament.MenuFocus.Menu;
					script_Menu_Tournament.Update_SelectSide();

					if( Active_Cursor != i ){
						Active_Cursor = i;
						ChangeState();
					}
					
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
					return Input_Confirm();
				}else{
					// Hover effects run only when the hit object changes, so holding the pointer
					// over a button plays the sound once.
					if( Obj_Hit != Menu_MouseInput.GetHiTObject() ){
					script_Menu_Tournament.flg_ActiveSide = Menu_Tournament.MenuFocus.Menu;
					script_Menu_Tournament.Update_SelectSide();
						if( Active_Cursor != i ){
							Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
							Obj_Hit = Menu_MouseInput.GetHiTObject();
							Active_Cursor = i;
							ChangeState();
						}else{
							Obj_Hit = Menu_MouseInput.GetHiTObject();
						}
					}
				}
			}
		}

		return false;
    }
	
	// ボタンのコリジョン切り替え - flg: false = inactive, true = active
    private void Active_Collider( bool flg )
    {
		for(int i = 0; i < REGIST_BUTTON_MAX; i++){
		    Ngui_Lib.ChangeWidgetCollider(Obj_Button[i],flg);
		}
    }
	
    /// <summary>
    /// The scene load started by LoadNextExclusion; Update step 3 waits while it is set so the load
    /// is started only once.
    /// </summary>
    private AsyncOperation asyncEx;
    private bool sceneLoadEndFlag = false;
    /// <summary>
    /// Fades out, waits until the async load reaches 0.9 (where Unity holds a load while activation
    /// is off), then lets the scene activate.
    /// </summary>
    IEnumerator LoadNextExclusion(string _scene_name)
    {
        // StartCoroutine runs this code before the first yield, so asyncEx is already set by the
        // time Update runs again.
        if( null == asyncEx ){
            asyncEx = SceneManager.LoadSceneAsync(_scene_name);
        }
 
        asyncEx.allowSceneActivation = false;

		Fade.GetInst().FadeOut(10,-1);

        while(!Fade.GetInst().IsFadeFinish()){
            yield return new WaitForSeconds( 0.0f );
        }

        while(asyncEx.progress < 0.9f){
            yield return new WaitForSeconds( 0.0f );
        }
      
        asyncEx.allowSceneActivation = true;

        // On a second run with the flag set, the request is dropped and the flag cleared instead
        // of yielding on it.
        if (sceneLoadEndFlag){
            asyncEx = null;
            sceneLoadEndFlag = false;
            yield break;
        }

        sceneLoadEndFlag = true;
        yield return asyncEx;
    }
        
    
	// INPUT
	
	GameObject		Dialog_InputDialog = null;
	/// <summary>
	/// Text entry dialog state; while flg_DialogInput is false Update_InputDialog returns false at
	/// once.
	/// </summary>
	private bool	flg_DialogInput = false;
    Dialog_InputText	script_InputDialog;

	private void Generate_InputDialog()
	{
		flg_DialogInput = true;
		Dialog_InputDialog = (GameObject)Object.Instantiate(Resources.Load("Interface/Prefab/Dialog_InputText"));
		
        script_InputDialog = Dialog_InputDialog.GetComponent< Dialog_InputText >();
        script_InputDialog.Set_Label("Tournament Name Entry");
        script_InputDialog.Set_ButtonLabel(StringData.Decide[language],StringData.Cancel[language]);
        script_InputDialog.Set_Text(Record_Text);

        flg_OpenDialog = true;
	    script_Menu_Tournament.flg_Dialog_Open = true;
	}

	
	private string Record_Text = string.Empty;	// 記録文字列
	/// <summary>
	/// Returns true while the text dialog is open; once it closes, stores its text, destroys it,
	/// clears the shared dialog flags and writes the text into label 4.
	/// </summary>
	private bool Update_InputDialog()
	{
		if( !flg_DialogInput ) return false;
		
		if( script_InputDialog.flg_Active )return true;

		Record_Text = script_InputDialog.Get_Text();
		script_InputDialog.DeleteElement();
		Object.Destroy(Dialog_InputDialog);
		Dialog_InputDialog = null;
		script_InputDialog = null;
		flg_DialogInput = false;
        flg_OpenDialog = false;
	    script_Menu_Tournament.flg_Dialog_Open = false;
	    
	    UILabel Label = Obj_Label[4].GetComponent< UILabel >();
	    Label.text  = Record_Text;
	    
		return false;
	}


	// バトルコンフィング表示	
	
	private void Wakeup_BattleConfig()
	{
		// Dialog_BattleConfig sets its own static inst, which Init and Update_BattleConfig use.
		Object.Instantiate(prefab_BattleConfig);
		Dialog_BattleConfig.inst.Init();
		Dialog_BattleConfig.inst.SetPadPort(padPort);
		flg_OpenDialog = true;
		script_Menu_Tournament.flg_Dialog_Open = true;
		// Guide ID 10 while battle config is open; Update_BattleConfig sets 8 when it closes.
		GuideScript.ChangeID(10);
	}
	
	/// <summary>
	/// Returns true while battle config is open. After it closes, for the Normal rule with the
	/// tornado option on, each slot's second to fourth controllers that match the first are set to
	/// COM, stopping at the first mismatch.
	/// </summary>
	private bool Update_BattleConfig()
	{
		if( Dialog_BattleConfig.inst == null ) return false;
		
		if( Dialog_BattleConfig.inst.flg_Active ) return true;
		
		Object.Destroy(Dialog_BattleConfig.inst.gameObject);

		flg_OpenDialog = false;
	    script_Menu_Tournament.flg_Dialog_Open = false;

		GuideScript.ChangeID(8);

		// Every rule other than Normal skips the controller change.
		if( GlobalParam.m_BattleRule != MatchType.Normal ){
			return false;
		}					
		
		int i;	
		int state;
		state = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_TORNADO);

		if( state == 1){
			//トルネードマッチ
		    for( i = 0; i < GlobalParam.TournamentData.FrameCount; i++ ){
		    	MenuPadKind val = GlobalParam.TournamentData.RegistData[i].ctrl_idx0;
		    	if( val == MenuPadKind.Invalid )continue;

		    	// Example: controllers P1, P1, P2, P1 give P1, COM, P2, P1, since the third does
		    	// not match and the loop moves on.
		    	if( val != GlobalParam.TournamentData.RegistData[i].ctrl_idx1 )continue;
		    	GlobalParam.TournamentData.RegistData[i].ctrl_idx1 = MenuPadKind.COM;

		    	if( val != GlobalParam.TournamentData.RegistData[i].ctrl_idx2 )continue;
		    	GlobalParam.TournamentData.RegistData[i].ctrl_idx2 = MenuPadKind.COM;

		    	if( val != GlobalParam.TournamentData.RegistData[i].ctrl_idx3 )continue;
		    	GlobalParam.TournamentData.RegistData[i].ctrl_idx3 = MenuPadKind.COM;

		    }
					
			script_Menu_Tournament.Update_ListElement();
		}
		
		return false;
	}

	// 選択リスト
	GameObject Obj_Dialog_List = null;
	/// <summary>
	/// Venue list dialog state, polled by Check_Dialog_List.
	/// </summary>
	Dialog_List	script_Dialog_List;
	private bool flg_Dialog_List = false;

	/// <summary>
	/// Used only for the venue list; the current VENUE value is the preselected row.
	/// </summary>
	private void Wakeup_Dialog_List( string[] list_str )
	{
	    Obj_Dialog_List = (GameObject)Object.Instantiate(prefab_DialogList);

		script_Dialog_List = Obj_Dialog_List.GetComponent< Dialog_List >();
		script_Dialog_List.SetPadPort(padPort);	
		
			int before_list_num = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.VENUE);
			script_Dialog_List.Set_List(list_str,before_list_num);
			script_Dialog_List.Change_Size(230);
			Vector3 vec = Vector3.zero; 
			vec.x = 250.0f;	
			vec.y = 82.0f;	
			script_Dialog_List.Set_Position(vec);	
		
		flg_OpenDialog = true;
		flg_Dialog_List = true;
	    script_Menu_Tournament.flg_Dialog_Open = true;
	}
	
	
	// 各種要素を更新
	private void Update_Element()
	{			
		// 冠戦
		int belt = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE);

	    // All four values come from the battle config, so this reflects what the dialogs and Start
	    // have stored.
	    RingID ring_id = (RingID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.RING);
	    int venue = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.VENUE);
	    RefereeID referee_id = (RefereeID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.REFEREE);

		// Title 0 shows the non-title text in the current language; title n shows entry n-1 of
		// BeltData_List, looked up in the save's title match data.
		UILabel	Label = Obj_Label[5].GetComponent< UILabel >();
		if(belt == 0){
			string[] TitleMatch = { "ノンタイトルマッチ" ,"Non-Title Match"};
	    	Label.text = TitleMatch[language];
		}else{
	    	Label.text = SaveData.inst.titleMatch_Data[GlobalParam.BeltData_List[belt - 1]].titleName;
		}
		Label.color = Color.white;

	    Label = Obj_Label[6].GetComponent< UILabel >();
	    // A locked ring shows a fixed name in the greyed colour instead of the stored ring.
	    if( m_flg_NotChange_Ring ){
	    	Label.text = "Dodecagon";
			Label.color = GlobalParam.System_NotSelectable;
	    }else{
	    	Label.text = DataBase.GetRingName(ring_id);
			Label.color = Color.white;
		}

	    Label = Obj_Label[7].GetComponent< UILabel >();
	    // The venue value is an index into the venue list loaded in Awake.
	    Label.text = m_SelectList_Venue[venue];
	    if( m_flg_NotChange_Venue ){
			Label.color = GlobalParam.System_NotSelectable;
	    }else{
			Label.color = Color.white;
		}
	    
	    Label = Obj_Label[8].GetComponent< UILabel >();
	    RefereeParam param = DataBase.GetRefereeParam(referee_id);
	    // If no referee parameters are found the label keeps its previous text.
	    if( param != null ) Label.text = param.name;
		Label.color = Color.white;	
	    
	}	
	
	/// <summary>
	/// Returns true while the venue list is open; after it closes, result_num becomes the VENUE
	/// value, the labels refresh and the dialog is destroyed.
	/// </summary>
	private bool Check_Dialog_List()
	{
		if(!flg_Dialog_List)return false;
		
		if( script_Dialog_List.flg_Active )return true;
			
		int result_num = script_Dialog_List.result_num;

			GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.VENUE,result_num);
			
			Update_Element();

		Object.Destroy(Obj_Dialog_List);
		Obj_Dialog_List = null;
		script_Dialog_List = null;
		flg_Dialog_List = false;
	   	flg_OpenDialog = false;
	   	script_Menu_Tournament.flg_Dialog_Open = false;
		return false;
	}

	// 全消去確認
	GameObject 		Obj_Dialog_EraseAll = null;
	/// <summary>
	/// Erase-all confirmation dialog state, polled by Check_Dialog_EraseAll.
	/// </summary>
	Dialog_Select	script_Dialog_EraseAll;
	private bool flg_Dialog_EraseAll = false;

	private void Wakeup_Dialog_EraseAll()
	{
	    Obj_Dialog_EraseAll = (GameObject)Object.Instantiate(Resources.Load("Interface/Prefab/Dialog_Select", typeof(GameObject)));		
		script_Dialog_EraseAll = Obj_Dialog_EraseAll.GetComponent< Dialog_Select >();
		script_Dialog_EraseAll.SetPadPort(padPort);	
		
		string[] str = { "現在のエントリーを全て消去します。\nよろしいですか？" ,"Delete all entries?"};
		script_Dialog_EraseAll.Set_Label(str[language]);
		script_Dialog_EraseAll.Set_ButtonLabel(StringData.Decide[language],StringData.Cancel[language]);
		flg_Dialog_EraseAll = true;
		
	    flg_OpenDialog = true;
	    script_Menu_Tournament.flg_Dialog_Open = true;
	}
	
	/// <summary>
	/// Returns true while the confirmation is open; a yes answer erases all 32 groups and refreshes
	/// the entry names, and either answer closes the dialog.
	/// </summary>
	private bool Check_Dialog_EraseAll()
	{
		if( !flg_Dialog_EraseAll )return false;

		if( script_Dialog_EraseAll.flg_Active )return true;
		
		flg_Exit = false;
		
		// 消去
		if( script_Dialog_EraseAll.GetResult() ){
			// Same full clear as for a new title in Check_Dialog_Select_TitleMatch.
			for( int i = 0; i < 32; i++ )
				GlobalParam.Tournament_EraseGroup(i);
			
			script_Menu_Tournament.script_Generate_Tournament.Update_EntryName(TagType.Unknown);
		}

		Object.Destroy(Obj_Dialog_EraseAll);
		Obj_Dialog_EraseAll = null;
		script_Dialog_EraseAll = null;
		flg_Dialog_EraseAll = false;
	   	flg_OpenDialog = false;
	   	script_Menu_Tournament.flg_Dialog_Open = false;
	   	// Needed because clearing entries changes which of buttons 1..4 are selectable.
	   	ChangeState();
		return false;
	}

	// ダイアログOK窓表示	
	GameObject		Obj_DialogOk = null;
	/// <summary>
	/// OK message dialog, used for the entry warnings and the settings-changed notice.
	/// </summary>
	Dialog_OK		script_DialogOK;

	private bool flg_Dialog_Ok = false;
	
	/// <summary>
	/// Adds a scroll selector to the scene manager filled with the ring names, starting on the
	/// current ring.
	/// </summary>
	private void Wakeup_Dialog_Scroll_Select_Ring( List<RingID> ring_list )
	{
        GameObject SceneManager = GameObject.Find("Scene_Manager");
        SceneManager.AddComponent< Dialog_ScrollSelect >();
		scroll_select = SceneManager.GetComponent< Dialog_ScrollSelect >();
		scroll_select.SetPadPort(padPort);

		RingID ring_id = (RingID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.RING);
		int initCur = ring_list.IndexOf(ring_id);
		
		// A stored ring not in the list (IndexOf gives -1) starts the cursor on row 0.
		if( initCur < 0 ){
			initCur = 0;
		}
		
		scroll_select.Set_CurosrPos(initCur);

		Vector3 vec = new Vector3(300.0f,-36.0f,0);
		scroll_select.SetPosition(vec);

		// Names are built in list order so the returned row index also indexes ringList.
		string[] ring_name = new string[ring_list.Count];

	    for (int i = 0; i < ring_list.Count; i++){
			ring_name[i] = DataBase.GetRingName(ring_list[i]);
		}
		
    	scroll_select.CreateButton(ring_name,270);

        flg_OpenDialog = true;
        flg_Dialog_scroll_select = true;
	    script_Menu_Tournament.flg_Dialog_Open = true;
	}
	
	/// <summary>
	/// Same as the ring selector, using referee names; a referee without parameters shows an empty
	/// row.
	/// </summary>
	private void Wakeup_Dialog_Scroll_Select_Referee( List<RefereeID> refe_list)
	{
        GameObject SceneManager = GameObject.Find("Scene_Manager");
        SceneManager.AddComponent< Dialog_ScrollSelect >();
		scroll_select = SceneManager.GetComponent< Dialog_ScrollSelect >();
		scroll_select.SetPadPort(padPort);

		RefereeID referee_id = (RefereeID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.REFEREE);
		int initCur = refe_list.IndexOf(referee_id);
		
		if( initCur < 0 ){
			initCur = 0;
		}
		
		scroll_select.Set_CurosrPos(initCur);

		Vector3 vec = new Vector3(300.0f,-116.0f,0);
		scroll_select.SetPosition(vec);

		string[] referee_name = new string[refe_list.Count];

	    for (int i = 0; i < refe_list.Count; i++){
	    	RefereeParam param = DataBase.GetRefereeParam(refe_list[i]);
	    	string str = string.Empty;
	    	if( param != null ) str = param.name;
			referee_name[i] = str;
		}
		
    	scroll_select.CreateButton(referee_name,270);

        flg_OpenDialog = true;
        flg_Dialog_scroll_select = true;
	    script_Menu_Tournament.flg_Dialog_Open = true;
	}
	
	/// <summary>
	/// One scroll selector serves both ring and referee; Check_Dialog_Scroll_Select tells them
	/// apart by Active_Cursor.
	/// </summary>
	Dialog_ScrollSelect	scroll_select;
	private bool flg_Dialog_scroll_select = false;
	private bool Check_Dialog_Scroll_Select()
	{
		if(!flg_Dialog_scroll_select)return false;
		
		if( scroll_select.flg_Active )return true;
			
		// On cancel the settings stay as they were and only the selector is removed.
		if( !scroll_select.flg_Cancel ){
			int result = scroll_select.result;
			
			// The cursor cannot move while the selector is open, because UserInput returns early
			// while the shared dialog flag is set, so 6 still means ring here.
			if(Active_Cursor == 6){
				GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.RING,(int)ringList[result]);
			}else{
				GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.REFEREE,(int)SelectList_Referee[result]);
			}
			
			Update_Element();
		}
		
        // The selector was added as a component on the scene manager, so that component is
        // destroyed, not a GameObject.
        GameObject SceneManager = GameObject.Find("Scene_Manager");
        Object.Destroy(SceneManager.GetComponent< Dialog_ScrollSelect >());
		Obj_Dialog_List = null;
		scroll_select = null;

	   	flg_OpenDialog = false;
	   	flg_Dialog_scroll_select = false;
	   	script_Menu_Tournament.flg_Dialog_Open = false;
		return false;
	}
	
	/// <summary>
	/// Creates the OK dialog and sets both dialog flags, which stop the menu until Check_DialogOk
	/// sees it closed.
	/// </summary>
	private void Wakeup_DialogOk(string text)
	{
	    Obj_DialogOk = (GameObject)Object.Instantiate(Resources.Load("Interface/Prefab/Dialog_Ok", typeof(GameObject)));		
		script_DialogOK = Obj_DialogOk.GetComponent< Dialog_OK >();
		script_DialogOK.SetPadPort(padPort);	
		script_DialogOK.Set_Label(text);
		flg_Dialog_Ok = true;
	   	script_Menu_Tournament.flg_Dialog_Open = true;
		flg_OpenDialog = true;
	}
	
	/// <summary>
	/// Returns true while the OK dialog is open, then destroys it and clears both dialog flags.
	/// </summary>
	private bool Check_DialogOk()
	{
		if(!flg_Dialog_Ok)return false;

		if( script_DialogOK.flg_Active ) return true;
		
		Object.Destroy(Obj_DialogOk);
		Obj_DialogOk = null;
		script_DialogOK = null;
		flg_Dialog_Ok = false;
	   	script_Menu_Tournament.flg_Dialog_Open = false;
		flg_OpenDialog = false;
		return false;
	}

	/// <summary>
	/// Creates the belt list under the dialog camera and opens it with the belt list refreshed by
	/// Get_BeltData_List, preselecting the current title.
	/// </summary>
	private void Wakeup_Dialog_Select_TitleMatch()
	{
        var root = GameObject.Find ("UI_DialogCamera").transform;
        GameObject obj = Instantiate(prefab_BeltSelect, root) as GameObject;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;

		int Belt = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE);

		GlobalParam.Get_BeltData_List();
		Dialog_Select_TitleMatch.inst.Init(Dialog_Select_TitleMatch.MenuType.Normal,
											GlobalParam.BeltData_List,
											null,
											Belt,true,false,true);
		Dialog_Select_TitleMatch.inst.SetPadPort(padPort);
		flg_OpenDialog = true;
	    script_Menu_Tournament.flg_Dialog_Open = true;
        GuideScript.ChangeID(9);
	}
	
	/// <summary>
	/// Polls the title dialog: -2 means still open, -1 means cancelled, and 0 or more is the chosen
	/// title, where 0 is non-title and n is BeltData_List[n-1].
	/// </summary>
	private bool Check_Dialog_Select_TitleMatch()
	{
		SaveData save = SaveData.inst;
		if( Dialog_Select_TitleMatch.inst == null ) return false;
		int result = Dialog_Select_TitleMatch.inst.GetResult();

    	switch( result )
    	{
    		case -2:	return true;
			// A cancel leaves the title unchanged and just clears the dialog flags.
			case -1:
		    	flg_OpenDialog = false;
		    	script_Menu_Tournament.flg_Dialog_Open = false; 
				break;
    		default:
    			int before = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE);
				GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE,result);
					
				// The chosen belt is stored for the match, and its position in the save's title
				// list is stored as the tournament's belt number.
				if( result == 0 ) GlobalParam.TitleMatch_BeltData = null;
				else GlobalParam.TitleMatch_BeltData = save.titleMatch_Data[GlobalParam.BeltData_List[result - 1]];

					GlobalParam.TournamentData.Belt_No_Tournament = save.titleMatch_Data.IndexOf(GlobalParam.TitleMatch_BeltData);

				// Choosing any title clears all 32 groups and their shown names.
				if(result != 0){
					for( int i = 0; i < 32; i++ )
						GlobalParam.Tournament_EraseGroup(i);
					script_Menu_Tournament.script_Generate_Tournament.Update_EntryName(TagType.Unknown);
				}
				
				// Ring, referee and tag type are checked again after a title change before the
				// labels refresh.
				GlobalParam.Check_EditRing();
				GlobalParam.Check_EditReferee();
				GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TagType,(int)GlobalParam.TournamentData.GroupType);
				Update_Element();
			    
			    script_Menu_Tournament.Set_TitleMatch_Name();

				// 冠戦変更時設定変更メッセージ
				if(before != result){
					Wakeup_DialogOk( StringData.MatchEntry_ChangeSettings[language] );
				} else {
			    	flg_OpenDialog = false;
			    	script_Menu_Tournament.flg_Dialog_Open = false;
				}
    		break;
    	}
		

		// Runs for cancel and for a selection, never for -2.
		Object.Destroy(Dialog_Select_TitleMatch.inst.gameObject);
        GuideScript.ChangeID(8);
		
		return false;

	}
		
    // Update is called once per frame
    void Update ()
    {
		// Child dialogs are polled in a fixed order; any that reports true ends the frame so the
		// sequence and input below pause.
		if(Update_InputDialog())return;

		if(Update_BattleConfig())return;

		if(Check_Dialog_List())return;

		if(Check_Dialog_EraseAll())return;
		
		if(Check_DialogOk())return;

		if(Check_Dialog_Scroll_Select())return;

		if(Check_Dialog_Select_TitleMatch())return;

		switch(Seq)
		{ 
		// Fades in by one step per frame; as Start already made one step, about nine to ten more
		// frames reach full opacity.
		case 0:
			if( Update_AlphaAnim(false) ){
		    	Seq ++;
			}
	        break;
	        
		// A true return from UserInput starts the screen fade; flg_Return decides the destination
		// later.
		case 1:
	   		if( UserInput() ){
		   		Fade.inst.FadeOut(10,-1);
		   		Seq ++;
	        }
	        break;
		// Saves config and clears flg_Active only when the screen fade has finished.
		case 2:
	       	if( Fade.inst.IsFadeFinish() ){
			   	GlobalParam.Save_ConfigData(true);
			    flg_Active = false;
	            Seq ++;
	        }
			break;
		case 3:
	        // Prevents a second load once LoadNextExclusion has set asyncEx.
	        if( asyncEx != null){
	            break;
	        }
	        // On entry complete the tournament is initialised before loading the play scene; on
	        // back the title belt is cleared.
	        if(!flg_Return){
                GlobalParam.InitTournament();
	        	StartCoroutine("LoadNextExclusion", "Scene_TournamentPlay");
	        }else{
				StartCoroutine("LoadNextExclusion", "Scene_MainMenu");
				GlobalParam.TitleMatch_BeltData = null;
	        }    	
	        break;
		}

        
    }
}
