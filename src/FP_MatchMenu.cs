/*
 * Builds and drives a vertical NGUI menu of match-booking or match-running commands, turning mouse
 * and pad input into a Result that the owning screen reads once through GetResult. Awake reads the
 * global match settings and assembles the referee choices. Start then loads the button and dialog
 * prefabs asynchronously and builds the rows, after which the owner calls UpdateMenu each frame.
 * UpdateMenu runs a small state machine: in Menu it handles input, and confirming a venue, size,
 * ticket, advertising, ring or referee row opens a list or scroll dialog. It waits for that dialog
 * to close, then writes the choice into the MatchBookingData given through SetMatchBookingData.
 * SetAlreadyEnd locks the menu so that only the Return row can be confirmed.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class FP_MatchMenu : MonoBehaviour {

	/// <summary>
	/// Outcomes reported to the owner. The menu stores one with SetResult, and GetResult hands it
	/// out once and resets it to Selecting.
	/// </summary>
	public enum Result {
		Selecting	= 0,
		Finish,
		SelectBelt,
		DeleteEntry,
		Clear,
		RandomEntry,
		Swap,
		Style,
		Ticket,
		RuleSetting,
		ChangeFocus_Left,
		ChangeFocus_Right,
		Exit,
		StartMatch,
		SkipMatch,
		Save,
		Quit,

        AllMatchFinished,

		Bye,
	}
	
	/// <summary>
	/// Input state. Menu handles cursor input, ListBox waits on a Dialog_List, and ScrollListBox
	/// waits on a Dialog_ScrollSelect attached to the Scene_Manager object.
	/// </summary>
	enum Seq {
		Menu			= 0,
		ListBox,
		ScrollListBox,
	}

    /// <summary>
    /// The integer value of each entry indexes the second dimension of the FP_StringData label,
    /// title and guide-text tables, so the order of entries must match those tables.
    /// </summary>
    public enum MenuItem {

		Finish = 0,
		RandomEntry,
		SwapEntry,
		ClearAllEntry,
		DeleteEntry,

		TitleMatch,

		Style,
		StyleConfirm,

		Ring,
		Venue,
		VenueSize,

		Ticket,
		Advertize,
		Referee,

		Rule,
		Return,

		Auto,

		StartMatch,
		SkipMatch,
		Save,
		Quit,

        AllMatchFinished, 

		Unknown = -1,
	}	
	
	/// <summary>
	/// Chooses which button prefab a row is built from.
	/// </summary>
	enum ButtonType {
		Simple = 0,		// タイトル無しパターン
		HasTitle,		// タイトル付きパターン
	}

	/// <summary>
	/// Indexed by the row's position in menuItemList, not by its MenuItem value. With the booking
	/// list, rows 6 to 10 (Venue, VenueSize, Ticket, Advertize, Referee) get the titled prefab and
	/// every other row is plain.
	/// </summary>
	static ButtonType[] ButtonTypeTbl = {
		ButtonType.Simple,
		ButtonType.Simple,
		ButtonType.Simple,
		ButtonType.Simple,
		ButtonType.Simple,
		ButtonType.Simple,
		ButtonType.HasTitle,
		ButtonType.HasTitle,
		ButtonType.HasTitle,
		ButtonType.HasTitle,
		ButtonType.HasTitle,
		ButtonType.Simple,
		ButtonType.Simple,
		ButtonType.Simple,
		ButtonType.Simple,
		ButtonType.Simple,
		ButtonType.Simple,
        ButtonType.Simple,
        ButtonType.Simple,
	};

	/// <summary>
	/// Rows used when menuType is Booking, top to bottom.
	/// </summary>
	static MenuItem[] MenuItemList_BookMatch = {	
		MenuItem.Finish,
		MenuItem.RandomEntry,
		MenuItem.SwapEntry,
		MenuItem.DeleteEntry,

		MenuItem.TitleMatch,
		MenuItem.Style,

		MenuItem.Venue,
		MenuItem.VenueSize,
		MenuItem.Ticket,
		MenuItem.Advertize,
		MenuItem.Referee,

		MenuItem.Return,
  	};

	/// <summary>
	/// Rows used outside booking while matches remain unplayed.
	/// </summary>
	static MenuItem[] MenuItemList_Match = {
		MenuItem.StartMatch,
		MenuItem.SkipMatch,
		MenuItem.Auto,
		MenuItem.StyleConfirm,
		MenuItem.Save,
		MenuItem.Quit,
	};

    /// <summary>
    /// Single row used outside booking once IsAllMatchesFinished reports true.
    /// </summary>
    static MenuItem[] MenuItemList_Match_Finished = {
        MenuItem.AllMatchFinished,
    };

    /// <summary>
    /// Candidates for the cancel-target row, tried in order by SetCursorPos_Return. Each of the
    /// three lists above contains exactly one of them.
    /// </summary>
    static readonly MenuItem[] ReturnButtons = {
        MenuItem.Return,
        MenuItem.Quit,
        MenuItem.AllMatchFinished,
    };

	/// <summary>
	/// One menu row: the item it triggers, the clickable NGUI object that mouse hits are compared
	/// against, and the label whose text and colour are updated.
	/// </summary>
	class MenuButton {
		public MenuItem menuItem;
		public GameObject Obj_Button;
		public UILabel label;

		public MenuButton( MenuItem menu ) {
			menuItem = menu;
		}
	}
 
	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened menu.
	/// </summary>
	public static FP_MatchMenu inst;

	// ===============================================================
	[SerializeField] FP_MatchMenuType menuType;
	/// <summary>
	/// Copied from Org_GlobalParam in Awake; Gruesome locks the ring choice.
	/// </summary>
	MatchType	matchType;
	Seq			seq;
	Ngui_Lib	ngui;
	int			language;
	/// <summary>
	/// Backing field of Active_Cursor, an index into menuItemList.
	/// </summary>
	int			_cursor;
	/// <summary>
	/// Row under the mouse on the previous MouseControl call, or -1. It is compared with mouse_pos
	/// so that hovering only moves the cursor when the pointer enters a new row.
	/// </summary>
	int			preMouse_pos;
	int			mouse_pos;
	Result		result;
	MatchBookingData		matchBookingData;
	List<string>			ringNameList;
	List<MenuButton>		menuItemList = new List<MenuButton>();
	GameObject	prefab_DialogList;
	GameObject	prefab_MenuButton_Simple;
	GameObject	prefab_MenuButton_HasTitle;
	GameObject	Obj_Base_Plane;
	UISprite	sprOverlay;
	
	/// <summary>
	/// When set, the matching row is drawn in the not-selectable colour and Wakeup_ListMenu ignores
	/// it.
	/// </summary>
	bool		m_flg_NotChange_Title;
	bool		m_flg_NotChange_Ring;
	bool		m_flg_NotChange_Referee;
	/// <summary>
	/// Alpha of the whole base plane, driven by Update_AlphaAnim.
	/// </summary>
	float		Plane_alpha;
	/// <summary>
	/// Set by SetAlreadyEnd. While true, the cursor snaps to Return and only Return is accepted.
	/// </summary>
	bool		_alreadyEnd;
	Dialog_List			script_Dialog_List;
	Dialog_ScrollSelect	scroll_select;			// リング選択時のアレ

	public bool isInitialized = false;

	public bool skipInput = false;

	// 周りを暗くして動かないようにする
	bool	isIdling;

	// ================================
	List<RefereeID> selectableRefereeList;
	/// <summary>
	/// Referee IDs offered in the referee scroll dialog, in display order. A chosen index maps back
	/// through this list.
	/// </summary>
	List<RefereeID> dispRefereeList;

    // =========================================================================
    public int Active_Cursor {
        get {
            return _cursor;
        }
        set {
            // While the menu is locked, any assignment is replaced by the Return row's index, so
            // pad up/down cannot move the cursor. If there is no Return row, the cursor stays
            // where it was.
            if( menuItemList != null && _alreadyEnd ) {
                int idx = GetMenuItemIdx(MenuItem.Return);
                if( 0 <= idx ) {
                    _cursor = idx;
                }
            } else {
                _cursor = value;
            }
        }
    }

	private void Awake () {
		// Run in Awake so the singleton exists before any Start runs.
		inst = this;
		ngui = Menu_ResourceManager.Get_Ngui();
		language = (int)SaveData.GetLanguage();
		matchType = Org_GlobalParam.matchType;
		//
		Check_SelectRule();
		ringNameList = DataBase.GetRingNameList();
		Obj_Base_Plane = transform.Find("BasePlane").gameObject;
		sprOverlay = Obj_Base_Plane.transform.Find("BG_Plane").gameObject.GetComponent<UISprite>();
       
        // 特別な条件下
		if( matchType == MatchType.Gruesome ) {
			m_flg_NotChange_Ring = true;
		}
		// referee list
	
			//======== ランダムに，エディット審判を候補に追加 =====================================================
			//		ただし，枠に満たない場合は全員表示
			int dispCnt = 0;
			// Number of edit referees offered; IDs at or above 10000 are edit referees, as
			// UpdateMenuInfo also assumes.
			int DISP_RAND_REFEREE_MAX = 3;	// ランダム枠
			selectableRefereeList = DataBase.GetRefereeList(); 

			//・エディット審判を数える
			for(int i=0; i<selectableRefereeList.Count; i++){
				if ( 10000 <= (int)selectableRefereeList[i] ){
					dispCnt += 1;
				}
			}
			
			dispRefereeList = new List<RefereeID>();
			
			// The default preset referee is always the first entry, so the fallback index 0 in
			// Wakeup_ListMenu selects it.
			dispRefereeList.Add(RefereeID.MrJudgement);			// リストの先頭には「デフォルト」固定
			
			// エディット審判の数がリスト枠に満たない場合
			if (dispCnt < DISP_RAND_REFEREE_MAX){
				for(int i=0; i<selectableRefereeList.Count; i++){
					if ( 10000 <= (int)selectableRefereeList[i] ){
						dispRefereeList.Add(selectableRefereeList[i]);
					}
				}
			
			// .. 枠より多い
			} else {
				int hasCnt = 0;
				// 設定値をまず必ずいれる
				FP_ProgressData current = FP_ProgressData.GetCurrent();
				// When the current progress has a nonzero ticket and its referee is an edit
				// referee present in the list, that referee is added first and counts toward the
				// three slots.
				if( current.ticket != 0 ) {
					int idx = selectableRefereeList.IndexOf(current.RefereeID);
					if( (0 <= idx) && (10000 <= (int)current.RefereeID) ) {
						dispRefereeList.Add(selectableRefereeList[idx]);
						hasCnt++;
					}
				//
				}
		
				// Each pass draws rand from the referees still unchosen. It walks the edit
				// referees, counting with kari_idx, and stops counting once rand is reached, so an
				// already-listed match falls through to the next unlisted one. Example: five edit
				// referees with one preset gives rand in 0..3. If the rand-th one is already
				// listed, the one after it is taken. If none remain after it, the pass adds
				// nothing and the loop draws again.
				while( hasCnt < DISP_RAND_REFEREE_MAX ) {
					int kari_idx = 0;
					int rand = Random.Range(0, dispCnt-hasCnt );
					for( int j = 0; j < selectableRefereeList.Count; j++ ) {
						if ( 10000 <= (int)selectableRefereeList[j] ){
						
							if( rand == kari_idx ) {
							
								if( !dispRefereeList.Contains(selectableRefereeList[j]) ){
									dispRefereeList.Add(selectableRefereeList[j]);
									hasCnt++;
									break;
								}
							} else {
								kari_idx++;
							}
						}
					}
				}
			}
			//========================================================================
		
		dispRefereeList.Add(RefereeID.NoReferee);
		dispRefereeList.Add(RefereeID.PD_Landols);
		dispRefereeList.Add(RefereeID.PD_CrazyLacky);
		dispRefereeList.Add(RefereeID.TAG_CritialOnly);
		dispRefereeList.Add(RefereeID.SUMO_FusaFujimoto);
		dispRefereeList.Add(RefereeID.SDH_Referee05);

		// The cursor is set before the rows exist. The setter only stores the value unless the
		// menu is locked.
		Active_Cursor = 0;
		result = Result.Selecting;
		seq = Seq.Menu;
	}
	
	/// <summary>
	/// Runs as a coroutine. The component stays disabled until all three prefabs have loaded and
	/// the rows are built, and isInitialized turns true only at that point.
	/// </summary>
	private IEnumerator Start() {
		enabled = false;
		//
		ResourceRequest req;
		req = Resources.LoadAsync( "Interface/Prefab/Dialog_SelectList", typeof( GameObject ) );
		while( !req.isDone ) yield return 0;
		prefab_DialogList = (GameObject)req.asset;
		//
		req = Resources.LoadAsync( "Interface/OrganizationManagement/Prefab/FP_MatchMenuButton", typeof( GameObject ) );
		while( !req.isDone ) yield return 0;
		prefab_MenuButton_Simple = (GameObject)req.asset;
		//
		req = Resources.LoadAsync( "Interface/OrganizationManagement/Prefab/FP_MatchMenuButton_Title", typeof( GameObject ) );
		while( !req.isDone ) yield return 0;
		prefab_MenuButton_HasTitle = (GameObject)req.asset;
		// Needs all three prefabs, so it must come after the loads.
		MakeMenu();
		// Advances the fade-in by one frame step from the initial alpha of zero.
		Update_AlphaAnim(false);
		SetCursorPos( 0 );
		//
		isInitialized = true;
		enabled = true;
	}

	/// <summary>
	/// Chooses the row list from menuType and the booking progress, instantiates one button per row
	/// 40 units apart going down, labels it, greys locked rows, and sizes the backing overlay.
	/// </summary>
	private void MakeMenu() {
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		MenuItem[] array;
		if( menuType == FP_MatchMenuType.Booking ) {
			array = MenuItemList_BookMatch;
		} else {
            if (current.myMatchBookingData.IsAllMatchesFinished())
            {
                array = MenuItemList_Match_Finished;
            }
            else
            {
                array = MenuItemList_Match;
            }
		}

		foreach( MenuItem menuItem in array ) {
			menuItemList.Add( new MenuButton(menuItem) );
		}

		//
		for( int i = 0; i < menuItemList.Count; i++ ) {
			MenuButton button = menuItemList[i];
			// ButtonTypeTbl has 19 entries, which covers the longest list here.
			if( ButtonTypeTbl[i] == ButtonType.Simple ) {
				GameObject kari = button.Obj_Button = (GameObject)Instantiate( prefab_MenuButton_Simple, Obj_Base_Plane.transform );
				Ngui_Lib.AddBoxCollider( kari, 0f );
				kari.transform.localPosition = new Vector3( 0f, -40f*i, 0f );
				button.label = kari.transform.Find("Label").gameObject.GetComponent<UILabel>();
				button.label.text = FP_StringData.BookMatch_MenuItem[language,(int)button.menuItem];
			} else {
				GameObject top = (GameObject)Instantiate( prefab_MenuButton_HasTitle, Obj_Base_Plane.transform );
				// For titled buttons, the child named Button is the hit target, so mouse hits
				// compare against it rather than the prefab root.
				GameObject ngObj = button.Obj_Button = top.transform.Find("Button").gameObject;
				Ngui_Lib.AddBoxCollider( ngObj, 0f );
				top.transform.localPosition = new Vector3( 0f, -40f*i, 0f );
				
				button.label = ngObj.transform.Find("Label").gameObject.GetComponent<UILabel>();
				button.label.text = FP_StringData.BookMatch_MenuItem[language,(int)button.menuItem];

				GameObject t_obj = top.transform.Find("Label/Label").gameObject;
				Ngui_Lib.setText( t_obj, FP_StringData.BookMatch_MenuTitle[language,(int)button.menuItem] );
			}
		}

		// Locked rows are greyed only if they exist in the chosen list; GetMenuItemIdx returns -1
		// otherwise.
		if( m_flg_NotChange_Title ) {
			int idx = GetMenuItemIdx( MenuItem.TitleMatch );
			if( 0 <= idx ) {
				Change_FontColor( menuItemList[idx].label, false );
			}
		}
		if( m_flg_NotChange_Ring ) {
			int idx = GetMenuItemIdx( MenuItem.Ring );
			if( 0 <= idx ) {
				Change_FontColor( menuItemList[idx].label, false );
			}
		}
		if( m_flg_NotChange_Referee ) {
			int idx = GetMenuItemIdx( MenuItem.Referee );
			if( 0 <= idx ) {
				Change_FontColor( menuItemList[idx].label, false );
			}
		}
		// Sets the Auto row's label and the cancel icon from the current auto-progress flag.
		UpdateByeButton();

		// Rows sit at y = 0, -40, ... so their centre is -20 × (count - 1). For the 12 booking
		// rows the overlay is placed at -220 with height 660, a 180-unit margin around the 480
		// units of rows.
		sprOverlay.transform.localPosition = new Vector3( 0f, -40f*menuItemList.Count*0.5f + 20f, 0f );
		UIWidget widget = sprOverlay.GetComponent<UIWidget>();
		widget.height = 40*menuItemList.Count + 180;

		// The auto-match cancel icon is hidden when there is no Auto row to toggle it.
		if( (menuType == FP_MatchMenuType.Booking) || current.myMatchBookingData.IsAllMatchesFinished() ) {
			AutoMatchCancelIcon.inst.gameObject.SetActive(false);
		}
	}
    /// <summary>
    /// Locks or unlocks the menu. On lock it recolours every label and re-assigns the cursor so the
    /// setter snaps it to Return, then redraws the button textures.
    /// </summary>
    public void SetAlreadyEnd(bool already)
    {
        _alreadyEnd = already;
        if (_alreadyEnd)
        {
            for (int i = 0; i < menuItemList.Count; i++)
            {
                // _alreadyEnd is already true here, so Change_FontColor paints each label white
                // regardless of the false argument.
                Change_FontColor(menuItemList[i].label, false);
            }
            Active_Cursor = Active_Cursor;
            UpdateButtonTexture(Active_Cursor);
        }
    }
    /// <summary>
    /// Linear search over the rows, returning the first row whose item matches or -1. Callers test
    /// for a non-negative index before using it.
    /// </summary>
    private int GetMenuItemIdx(MenuItem menu_item)
    {
        for (int i = 0; i < menuItemList.Count; i++)
        {
            if (menuItemList[i].menuItem == menu_item)
            {
                return i;
            }
        }
        return -1;
    }

 	//===============================================================	

	public void SetIdling( bool sw ) {
		// While idling, UpdateMenu dims the overlay and skips all input and dialog handling.
		isIdling = sw;
	}

	/// <summary>
	/// Must be called before UpdateMenuInfo or any dialog opens, since those read this data and the
	/// first match's settings.
	/// </summary>
	public void SetMatchBookingData( MatchBookingData d ) {
		matchBookingData = d;
		UpdateMenuInfo();
	}



	/// <summary>
	/// Resets the lock flags. Only the ring is locked, and only for Gruesome matches.
	/// </summary>
	private void Check_SelectRule() {
		m_flg_NotChange_Title = false;			// default
		m_flg_NotChange_Ring = false;			// default
		//
		if( matchType == MatchType.Gruesome ) {
			m_flg_NotChange_Ring = true;
		}
	}

	

	//#################################################################
	private void Change_FontColor( UILabel label, bool flg ) {
		// While locked, labels are always white; otherwise flg chooses between white and the
		// system not-selectable colour.
		if( flg || _alreadyEnd ) {
			label.color = Color.white;
		} else {
			label.color = GlobalParam.System_NotSelectable;
		}
	}

	
	
	/// <summary>
	/// With flg false, alpha rises by 10 per second and reaches 1 after 0.1 s. With flg true, it
	/// halves every call: from 1 it falls below 0.02 on the sixth call and is then snapped to 0.
	/// Returns true once the end value is reached.
	/// </summary>
	private bool Update_AlphaAnim( bool flg ) {
		bool alphaEndFlg = false;
		//
		if( !flg ) {
			Plane_alpha += Time.deltaTime * 10.0f;
			if( 1.0f < Plane_alpha ) {
				alphaEndFlg = true;
				Plane_alpha = 1.0f;
			}
		} else {
			Plane_alpha *= 0.5f;
			if( Plane_alpha < 0.02f ) {
				alphaEndFlg = true;
				Plane_alpha = 0.0f;
			}
		}
		Ngui_Lib.change_color_alpha( Obj_Base_Plane, Plane_alpha );
		
		return alphaEndFlg;
	}

	/// <summary>
	/// Used by UpdateMenu: depth 6 at half alpha while idling, depth 1 at full alpha otherwise.
	/// </summary>
	public void SetOverlayAlpha( float a, int depth ) {
		Ngui_Lib.change_color_alpha( sprOverlay.gameObject, a );
		sprOverlay.depth = depth;
	}

	

	
	

	//#################################################################

	private void UpdateButtonTexture( int cur ) {
		// The cursor row gets the active texture. While locked, the Return row keeps the normal
		// off texture and every other row uses the lit-off texture so it looks disabled.
		int return_idx = GetMenuItemIdx(MenuItem.Return);
		for(int i=0; i<menuItemList.Count; i++) {
			if( i == cur ) {
				ngui.changeTexture( menuItemList[i].Obj_Button, "button_01_active" );
			} else {
				if( _alreadyEnd ) {
					if( i == return_idx ) {
						ngui.changeTexture( menuItemList[i].Obj_Button, "button_012_off" );
					} else {
						ngui.changeTexture( menuItemList[i].Obj_Button, "button_01_none_lightoff" );
					}
				} else {
					ngui.changeTexture( menuItemList[i].Obj_Button, "button_012_off" );
				}
			}
		}
	}

	/// <summary>
	/// Refreshes the value labels of the setting rows from matchBookingData and the first match's
	/// settings. Rows not in the current list are skipped through the -1 index.
	/// </summary>
	public void UpdateMenuInfo() {
		int idx;
		UILabel label;
		Color		color = Color.white;

		FP_CustomMatchSetting settings = matchBookingData.matchList[0].matchSetting;

		//
		idx = GetMenuItemIdx( MenuItem.Ring );
		if( 0 <= idx ) {
			label = menuItemList[idx].label;
			if( m_flg_NotChange_Ring ) {
				// A locked ring shows a fixed name instead of the stored ring.
				label.text = "Dodecagon";
				label.color = GlobalParam.System_NotSelectable;
			} else {
				// Ring IDs are converted to a serial index because ringNameList is ordered by
				// serial index.
				int Serial_RingIdx = DataBase.IDToSerialIdx_Ring(settings.ringID);
				    label.text = ringNameList[Serial_RingIdx];
				    label.color = color;
			}
		}

		//
		idx = GetMenuItemIdx( MenuItem.Venue );
		if( 0 <= idx ) {
			label = menuItemList[idx].label;
			    label.text = FP_StringData.VenueName[ language, (int)matchBookingData.venue ];
			    label.color = color;
		}

		//
		idx = GetMenuItemIdx( MenuItem.VenueSize );
		if( 0 <= idx ) {
			label = menuItemList[idx].label;
			    label.text = FP_StringData.VenueScale[ language, (int)matchBookingData.venueScale ];
			    label.color = color;
		}

		//
		idx = GetMenuItemIdx( MenuItem.Advertize );
		if( 0 <= idx ) {
			label = menuItemList[idx].label;
			    label.text = FP_StringData.BookMatch_Advertise[ language, (int)matchBookingData.advertise ];
			    label.color = color;
		}

		//
		idx = GetMenuItemIdx( MenuItem.Ticket );
		if( 0 <= idx ) {
			label = menuItemList[idx].label;
			    label.text = FP_StringData.GetMoneyString( matchBookingData.ticket, true );
			    label.color = color;
		}

		//
		idx = GetMenuItemIdx( MenuItem.Referee );
		if( 0 <= idx ) {
			label = menuItemList[idx].label;
			    label.text = string.Empty;
			// IDs below 10000 are preset referees taken from RefereeDataManager. Others are edit
			// referees read from the save data, and when the save data has no entry the default
			// referee's name is shown instead.
			if( (int)settings.RefereeID < 10000 ) {		// PresetReferee
				RefereeParam prm = RefereeDataManager.inst.GetPresetRefereeParam( settings.RefereeID );
				label.text = prm.name;
			} else {													// EditReferee
				RefereeData data = SaveData.inst.GetEditRefereeData( settings.RefereeID );
				if( data != null ) {
					label.text = data.Prm.name;
				} else {
					// なかった場合には，デフォルト参照に表示変更
					RefereeParam prm = RefereeDataManager.inst.GetPresetRefereeParam( RefereeID.MrJudgement );
					label.text = prm.name;
				}
			}
			if( _alreadyEnd ) {
				label.color = color;
			} else {
			    label.color = color;
			}
		}
	}

	//#################################################################
	private void Wakeup_Dialog_List_EventPlace( MenuItem menu_item ) {
		// Opens a Dialog_List for venue, venue size, advertising or ticket, preselects the current
		// value, places it beside the menu, and switches seq to ListBox. Check_Dialog_List later
		// reads the choice.
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		GameObject obj = (GameObject)Instantiate( prefab_DialogList );
		script_Dialog_List = obj.GetComponent<Dialog_List>();
		
		List<string> values = new List<string>();
		int num = 0;
		Vector3 pos = Vector3.zero;
		switch( menu_item ) {
		case MenuItem.Venue:
			// Lists venue enum values from AMERICA_CITY up to index 7, so a list index converts
			// directly back to FP_Venue.
			for( FP_Venue i = FP_Venue.AMERICA_CITY; (int)i < 8; i++ ) {
				values.Add( FP_StringData.VenueName[ language, (int)i ] );
			}
			num = (int)matchBookingData.venue;
			pos.x = 250.0f;
			pos.y = -15.0f;
			script_Dialog_List.Set_List( values.ToArray(), num );
			break;
		case MenuItem.VenueSize:
			FP_VenueParam[] venueParams = FP_VenueDataMan.GetVenueParamList( matchBookingData.venue );
			foreach( FP_VenueParam venueParam in venueParams ) {
				values.Add( FP_StringData.VenueScale[ language, (int)venueParam.venueScale ] );
			}
			// The preselected row is the index of the current scale within this venue's parameter
			// list, not the scale's enum value.
			num = FP_VenueDataMan.GetVenueParamIdx( matchBookingData.venue, matchBookingData.venueScale );
			pos.x = 250.8f;
			pos.y = -71.0f;
			script_Dialog_List.Set_List( values.ToArray(), num );
			// Without the dome progress flag, the dome entry is shown but disabled, if this venue
			// has one.
			if( !current.CheckFlag( FP_ProgressFlag.AvailableDome ) ) {
				int idx = FP_VenueDataMan.GetVenueParamIdx( matchBookingData.venue, FP_VenueScale.DOME );
				if( 0 <= idx ) {
					script_Dialog_List.Set_DisableElement( idx );
				}
			}
			break;
		case MenuItem.Advertize:
			// Advertising entries 0 to 4, so the chosen index casts directly back to ADVERTISE.
			for( ADVERTISE i = ADVERTISE.NOTHING; (int)i < 5; i++ ) {
				values.Add( FP_StringData.BookMatch_Advertise[ language, (int)i ] );
			}
			num = (int)matchBookingData.advertise;
			pos.x = 250.8f;
			pos.y = -70.0f;
			script_Dialog_List.Set_List( values.ToArray(), num );
			break;
		case MenuItem.Ticket:
           int prevTicket = matchBookingData.ticket;
			int lang = (int)SaveData.GetLanguage();
			MatchConfigMenu_ListItemData[] items = Dialog_BattleConfig_Param.GetButtonList( MatchConfigOptionKind.TICKET );
			int defIdx = Dialog_BattleConfig_Param.GetButtonListIdx( MatchConfigOptionKind.TICKET, prevTicket );
			string[] dispStr = new string[ items.Length ];
			for( int i = 0; i < items.Length; i++ ) {
				dispStr[i] = items[i].label[ lang ];
			}
			script_Dialog_List.Set_List( dispStr, defIdx );
			pos = new Vector3(235.0f, -70.0f, 0f);
			break;
		}
		script_Dialog_List.Change_Size(250);
		script_Dialog_List.Set_Position( pos );
		seq = Seq.ListBox;
	}

	/// <summary>
	/// Returns true while the dialog is still open. After it closes, unless it was cancelled, it
	/// writes the chosen index into matchBookingData according to the row under the cursor; it then
	/// refreshes the labels, destroys the dialog and returns false so UpdateMenu goes back to Menu.
	/// </summary>
	private bool Check_Dialog_List() {
		if( script_Dialog_List.flg_Active ) {							// dialog が表示中
			return true;
		}
		//
		if( !script_Dialog_List.flg_Cancel ) {
			int idx = script_Dialog_List.result_num;
			switch( menuItemList[Active_Cursor].menuItem ) {
			case MenuItem.Venue:
				matchBookingData.venue = (FP_Venue)idx;
				FP_VenueParam[] venueParams = FP_VenueDataMan.GetVenueParamList( matchBookingData.venue );
				// Changing the venue resets the size to the first entry of the new venue's list,
				// so a size from the old venue is never kept.
				matchBookingData.venueScale = venueParams[0].venueScale;			// 会場選択を変えたら会場サイズは一番狭いやつに．
				break;
			case MenuItem.VenueSize:
				FP_VenueParam[] venueParams2 = FP_VenueDataMan.GetVenueParamList( matchBookingData.venue );
				matchBookingData.venueScale = venueParams2[idx].venueScale;
				break;
			case MenuItem.Advertize:
				matchBookingData.advertise = (ADVERTISE)idx;
				break;
			case MenuItem.Ticket:
				// The ticket index is turned into a price through FP_TicketData's list.
				matchBookingData.ticket = (int)FP_TicketData.GetTicketList()[idx].price;
				break;
			}
		}
		UpdateMenuInfo();
		GameObject.Destroy(script_Dialog_List.gameObject);
		script_Dialog_List = null;
		return false;
	}

	//#################################################################
	private void Wakeup_ListMenu( MenuItem menu_item ) {
		// Reads the first match's settings for the current ring and referee; changes are later
		// written to every match.
		FP_CustomMatchSetting setting = matchBookingData.matchList[0].matchSetting;
		bool flg = false;
		//
		switch( menu_item ) {
		case MenuItem.TitleMatch:
			if( m_flg_NotChange_Title ) {
				flg = true;
			}
			break;
		case MenuItem.Ring:
			if( m_flg_NotChange_Ring ) {
				flg = true;
			}
			break;
		case MenuItem.Referee:
			if( m_flg_NotChange_Referee ) {
				flg = true;
			}
			break;
		
		default:
			break;
		}
		// Locked rows are ignored silently: no dialog opens and no result is set.
		if( flg ) {
			return;
		}
		//
		switch( menu_item ) {
		case MenuItem.TitleMatch:
			SetResult( Result.SelectBelt );
			break;
		case MenuItem.Ring:										// 下部からScroll_Select
			Vector3 pos = new Vector3(300.0f,-116.0f,0f);
			int Serial_RingIdx = DataBase.IDToSerialIdx_Ring(setting.ringID);
			    Wakeup_Dialog_Scroll_Select( ringNameList, pos, Serial_RingIdx );
			break;
		case MenuItem.Referee:									// 同上
			List<string> values = new List<string>();
			// Names come from the database. A missing parameter gives an empty entry, so list
			// indices stay aligned with dispRefereeList.
			for( int i = 0; i < dispRefereeList.Count; i++ ) {
				RefereeParam prm = DataBase.GetRefereeParam( dispRefereeList[i] );
				string name = string.Empty;
				if( prm != null ) {
					name = prm.name;
				}
				values.Add( name );
			}
			// A referee not in the displayed list falls back to index 0, the default referee.
			int select = dispRefereeList.IndexOf( setting.RefereeID );
			if( select == (-1) ) {
				select = 0;
			}
			Vector3 refereePos = new Vector3(205.0f,-190.0f,0f);
			    Wakeup_Dialog_Scroll_Select( values, refereePos, select );
			break;
		case MenuItem.Venue:
		case MenuItem.VenueSize:
		case MenuItem.Ticket:
		case MenuItem.Advertize:
			Wakeup_Dialog_List_EventPlace( menu_item );
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Adds a Dialog_ScrollSelect component to the Scene_Manager object; Check_Dialog_Scroll_Select
	/// finds and removes it again from there.
	/// </summary>
	private void Wakeup_Dialog_Scroll_Select( List<string> list_str, Vector3 pos, int init_idx ) {
		var obj = GameObject.Find("Scene_Manager");
		scroll_select = obj.AddComponent<Dialog_ScrollSelect>();
		scroll_select.Set_CurosrPos(init_idx);
		scroll_select.SetPosition(pos);
		scroll_select.CreateButton( list_str.ToArray(), 270 );
		seq = Seq.ScrollListBox;
	}

	/// <summary>
	/// Works like Check_Dialog_List, but a confirmed ring or referee is written into every match of
	/// the booking rather than into matchBookingData itself.
	/// </summary>
	private bool Check_Dialog_Scroll_Select() {
		if( scroll_select.flg_Active ) {	
			return true;
		}
		//
		if( !scroll_select.flg_Cancel ) {						// 決定したら，this に反映．
			int idx = scroll_select.result;
			switch( menuItemList[Active_Cursor].menuItem ) {
			case MenuItem.Ring:
				// The scroll list was built from ringNameList in serial order, so the index
				// converts back to a ring ID.
				RingID ringID = DataBase.SerialIdxToID_Ring(idx);
				foreach( FP_MatchData matchData in matchBookingData.matchList ) {
					matchData.matchSetting.ringID = ringID;
				}
				break;
			case MenuItem.Referee:
				RefereeID refereeID = dispRefereeList[idx];
				foreach( FP_MatchData matchData in matchBookingData.matchList ) {
					matchData.matchSetting.RefereeID = refereeID;
				}
				break;
			}
			UpdateMenuInfo();										// 即時反映
		}
		//
		var obj = GameObject.Find("Scene_Manager");
		Destroy( obj.GetComponent<Dialog_ScrollSelect>() );
		scroll_select = null;
		return false;
	}




	//###############################################################

	// カーソル移動
	public void SetCursorPos( int cur ) {
		Active_Cursor = cur;
		UpdateButtonTexture( Active_Cursor );
		//
		MenuItem menuItem = menuItemList[Active_Cursor].menuItem;
        // A locked booking menu always shows the same guide text, whatever row the cursor is on.
        if (_alreadyEnd && (menuType == FP_MatchMenuType.Booking)) {
            ScrollText.inst.SetText(FP_StringData.MatchMenu_GuideText_AlreadyEnd[language, 0]);
        } else {
            ScrollText.inst.SetText( FP_StringData.MatchMenu_GuideText[language,(int)menuItem] );
        }
	}

	/// <summary>
	/// Same as the index overload, but does nothing when the item is not in the current list. The
	/// guide text is looked up by the requested item.
	/// </summary>
	public void SetCursorPos( MenuItem menu_item ) {
		int idx = GetMenuItemIdx( menu_item );
		if( idx < 0 ) {
			return;
		}
		Active_Cursor = idx;
		UpdateButtonTexture( Active_Cursor );
		//
		if( _alreadyEnd && (menuType == FP_MatchMenuType.Booking) ) {
			ScrollText.inst.SetText(FP_StringData.MatchMenu_GuideText_AlreadyEnd[language,0]);
		} else {
			ScrollText.inst.SetText( FP_StringData.MatchMenu_GuideText[language,(int)menu_item] );
		}
	}
	/// <summary>
	/// Puts the cursor on the first row found among ReturnButtons; with none present it does
	/// nothing.
	/// </summary>
	public void SetCursorPos_Return() {
		for( int i = 0; i < ReturnButtons.Length; i++ ) {
			int idx = GetMenuItemIdx( ReturnButtons[i] );
			if( 0 <= idx ) {
				SetCursorPos(idx);
				return;
			}
		}
	}
	public void SetCursorPos_Match( bool skip ) {
		int idx;
		if( skip ) {
			idx = GetMenuItemIdx( MenuItem.SkipMatch );
		} else {
			idx = GetMenuItemIdx( MenuItem.StartMatch );
		}
		if( 0 <= idx ) {
			SetCursorPos(idx);
		}
	}


	// ========================================================= 
	public void UpdateByeButton() {
		// Index 1 of the label table is used while auto progress is on. That table is indexed
		// [label, language], unlike the [language, item] tables used elsewhere.
		bool isBye = Org_GlobalParam.flg_OM_AutoProgress;
		int idx = GetMenuItemIdx( MenuItem.Auto );
		if( idx < 0 ) {
			return;
		}
		//
		int whichIdx;
		if( isBye ) {
			whichIdx = 1;
		} else {
			whichIdx = 0;
		}
		menuItemList[idx].label.text = StringData.LeagueTournament_AutoMatchButtonLabel[ whichIdx, language ];
		
		// The cancel icon is visible exactly while auto progress is on.
		AutoMatchCancelIcon.inst.gameObject.SetActive( isBye );
	}


	// ==========================================
	private bool Input_Confirm( bool mouse = false ) {
		bool result = false;

		MenuItem menuItem = menuItemList[Active_Cursor].menuItem;
		if( !Fade.inst.IsFadeFinish() ) {
			return false;
		}
		
		// While locked, only Return is accepted. A mouse click also has to be on the Return button
		// itself, because the locked cursor can sit on Return while the pointer is over another
		// row.
		if( _alreadyEnd ) {
			if( menuItem == MenuItem.Return ) {
				if( mouse ) {									// マウスで押した時要る．
					int idx = GetMenuItemIdx( MenuItem.Return );
					if( 0 <= idx ) {
						if( menuItemList[idx].Obj_Button != Menu_MouseInput.GetHiTObject() ) {
							return false;
						}
					}
				}
			} else {
				return false;
			}
		}
		switch( menuItem ) {
		case MenuItem.Finish:
			SetResult( Result.Finish );
			break;
		case MenuItem.RandomEntry:
			SetResult( Result.RandomEntry );
			break;
		case MenuItem.SwapEntry:
			SetResult( Result.Swap );
			break;
		case MenuItem.ClearAllEntry:
			SetResult( Result.Clear );
			break;
		case MenuItem.DeleteEntry:
			SetResult( Result.DeleteEntry );
			break;
		case MenuItem.TitleMatch:	//
			SetResult( Result.SelectBelt );
			break;
		case MenuItem.Style:
		case MenuItem.StyleConfirm:
			SetResult( Result.Style );
			break;
		case MenuItem.Ring:
		case MenuItem.Venue:
		case MenuItem.VenueSize:
		case MenuItem.Ticket:
		case MenuItem.Advertize:
		case MenuItem.Referee:
			Wakeup_ListMenu( menuItem );
			break;
		case MenuItem.Rule:
			SetResult( Result.RuleSetting );
			break;
		case MenuItem.Return:
			SetResult( Result.Exit );
			break;
		case MenuItem.Auto:
			SetResult( Result.Bye );
			break;
		case MenuItem.StartMatch:
			SetResult( Result.StartMatch );
			break;
		case MenuItem.SkipMatch:
			SetResult( Result.SkipMatch );
			break;
		case MenuItem.Save:
			SetResult( Result.Save );
			break;
		case MenuItem.Quit:
			SetResult( Result.Quit );
			break;
        case MenuItem.AllMatchFinished:
            SetResult(Result.AllMatchFinished);
            break;
		default:
			break;
		}
		return result;
	}

	
	//#################################################################	
	public bool IsHitMouse() {
		int num = GetMenu_MouseHits();
		return ( preMouse_pos != num && 0 <= num );
	}
	public bool IsPushMouseAtMenu() {
		bool flg = false;
		if( Input.GetMouseButtonDown(0) ) {
			if( 0 <= GetMenu_MouseHits() )	flg = true;
		}
		return flg;
	}

	/// <summary>
	/// Returns the index of the row whose button the pointer hits, or -1. When nothing is hit at
	/// all, both stored positions are reset to -1 so the next hover counts as entering a row.
	/// </summary>
	private int GetMenu_MouseHits() {
		if( Menu_MouseInput.Check_HitObject() == false ) {
			mouse_pos = -1;
			preMouse_pos = -1;
			return -1;
		}
		GameObject hit = Menu_MouseInput.GetHiTObject();
		//
		for( int i=0; i<menuItemList.Count; i++ ) {
			if( menuItemList[i].Obj_Button == hit ) {
				return i;
			}
		}
		return -1;
	}


	/// <summary>
	/// Hover moves the cursor and plays the cursor sound only when entering a row other than the
	/// current one. A left click on a row moves there if needed, plays the select sound and
	/// confirms. Nothing happens when the pointer is off every row.
	/// </summary>
	public bool MouseControl() {
		preMouse_pos = mouse_pos;
		mouse_pos = GetMenu_MouseHits();
		
		if( mouse_pos < 0 ) {
			return false;
		}
		//
		if( (Active_Cursor != mouse_pos) && (mouse_pos != preMouse_pos) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			SetCursorPos(mouse_pos);
		}
		//
		if( Input.GetMouseButtonDown(0) ) {
			if( Active_Cursor != mouse_pos )	SetCursorPos(mouse_pos);
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
			return Input_Confirm(true);										// mouse
		}
		return false;
	}

	/// <summary>
	/// Handles at most one pad action per call, in this order: cancel, up, down, left, right,
	/// confirm.
	/// </summary>
	private bool PadControl() {				
		//  ================================================================
		if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonDown(1) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			// Cancel first turns off auto progress if it is on. Otherwise, on a return-type row it
			// exits, and on any other row it only jumps the cursor to the return row.
			if( Org_GlobalParam.flg_OM_AutoProgress ) {
				Org_GlobalParam.flg_OM_AutoProgress 
				= false;
				UpdateByeButton();
			} else if( (menuItemList[Active_Cursor].menuItem == MenuItem.Return) || (menuItemList[Active_Cursor].menuItem == MenuItem.Quit) || (menuItemList[Active_Cursor].menuItem == MenuItem.AllMatchFinished) ) {
				SetResult( Result.Exit );
			} else {
				SetCursorPos_Return();
			}
			return false;
		}
		
		//	
		if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
			Active_Cursor--;
			// Up wraps from the first row to the last and down wraps from the last row to the
			// first. Example: with 6 rows, up from 0 goes to 5.
			if( Active_Cursor < 0 ) Active_Cursor = menuItemList.Count - 1;
			SetCursorPos( Active_Cursor );
			
			return false;
		}
		
		
		//	
		if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
			Active_Cursor++;
			if( menuItemList.Count <= Active_Cursor ) Active_Cursor = 0;
			SetCursorPos( Active_Cursor );
			
			return false;
		}
		
		
		//
		if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorLeft ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
			
			// Left and right only report a focus change for the owner to act on; the cursor does
			// not move.
			SetResult( Result.ChangeFocus_Left );
			
			return false;
		}
		
		
		
		
		//
		if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorRight ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
			
			SetResult( Result.ChangeFocus_Right );
			
			return false;
		}
		
		//  ==============================================================   
		if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
			return Input_Confirm(false);										// pad
		}
		
		//
		return false;
	}

	private void SetResult( Result res ) {
		result = res;
	}
	/// <summary>
	/// Read-and-clear, so each result is seen by exactly one call and later calls get Selecting
	/// until new input arrives.
	/// </summary>
	public Result GetResult() {
		Result ret = result;
		result = Result.Selecting;
		return ret;
	}

	/// <summary>
	/// Lets the owner know a dialog owns input at the moment.
	/// </summary>
	public bool IsOpenListBox() {
		return ( seq == Seq.ListBox || seq == Seq.ScrollListBox );
	}

	/// <summary>
	/// Per-frame entry point called by the owner. It advances the fade-in, then either dims and
	/// waits while idling or runs the current seq. skipInput swallows input for exactly one call,
	/// and a closed dialog returns seq to Menu.
	/// </summary>
	public void UpdateMenu() {
		Update_AlphaAnim(false);
		//
		if( isIdling ) {	// 周りを暗くして動かないようにする
			SetOverlayAlpha(0.5f, 6);
			return;
		} else {
			SetOverlayAlpha(1f, 1);
		}
		
		switch( seq ) {
		case Seq.Menu:
			if( skipInput ) {
				skipInput = false;
			} else {
				if( !MouseControl() ) {
					PadControl();
				}
			}
			break;
		case Seq.ListBox:
			if( !Check_Dialog_List() ) {
				seq = Seq.Menu;
			}
			break;
		case Seq.ScrollListBox:
			if( !Check_Dialog_Scroll_Select() ) {
				seq = Seq.Menu;
			}
			break;
		}
	}
}
