/*
 * Drives a Unity/NGUI dialog for picking one wrestler, or several in multi-select mode, from a
 * two-column list that is filtered by organization and group. Init stores the mode and options,
 * builds the organization list through WrestlerSelectCommon and chooses the first page.
 * ChangePage_Org and ChangePage_Group rebuild the shared WrestlerSelectCommon.wrestlerlist, and
 * every cursor, scroll and draw routine here indexes that list. Update steps through fade-in,
 * selection, an optional costume choice, a wait for the portrait load, and fade-out, reading
 * gamepad and mouse input each frame while selecting. Results are left in public fields such as
 * selectedWrestler, selectedWrestlers, result_costume_num and flg_Cancel, and flg_Active becomes
 * false when the dialog is done.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dialog_WrestlerSelect : MonoBehaviour 
{
	/// <summary>
	/// Normal reads organizations, groups and wrestlers from SaveData. FirePromoter reads them from
	/// FP_ProgressData, applies wrestler match-entry and state checks, and shifts the layout and
	/// the portrait position.
	/// </summary>
	public enum MenuMode
	{
		Normal,		// 通常用
		FirePromoter	// 補充選手加入用
	}

	// あらかじめ選択不可にしておく選手
	// flags
	public enum ExcludedWrestler
	{
		/// <summary>
		/// Values are bit flags meant to be combined with |. IsAvailableWrestlerButton tests each
		/// bit against the matching FP_ProgressData list, and FailedToOfferContract also excludes
		/// wrestlers whose organization is the current cross-promotion opponent.
		/// </summary>
		None					= 0,
		FailedToOfferContract	= 1 << 0,	// 契約を持ちかけて断られた選手
		FailedToInvite			= 1 << 1,	// 参戦交渉に失敗した選手
		FailedToParticipate		= 1 << 2	// 参戦交渉をして参戦できなかった選手
	}

	/// <summary>
	/// Cancel and OK double as indices into obj_SelectButton, and Num bounds the loops over those
	/// two buttons. Unknown is only returned by GetActiveConfirmButton, when focus is not on the
	/// buttons.
	/// </summary>
	public enum ConfirmButton
	{
		Cancel,
		OK,
		Num,
		Unknown = -1
	}

	private const int VisibleRaw = 11;	// 一覧の表示行数
	/// <summary>
	/// The list shows two wrestlers per row, so there are 22 button slots. List index i sits on row
	/// i / 2 and column i % 2; for example, index 7 is row 3, right column.
	/// </summary>
	private const int VisibleButtonNum = VisibleRaw * 2;

	int SelectionEditPoint = 1000;	// 	休業状態、欠場状態の選手を含めて 1000から一覧に含める
	/// <summary>
	/// Awake resets SelectionEditPoint to this value. Set_SelectionEditPoint can lower it
	/// afterwards, and MakeWrestlerList_Org receives it in Normal mode.
	/// </summary>
	const int SELECTION_EDITPOINT_MAX = 1000;

	const int FastMoveAmount = 10;	// 一覧画面において、RL押下時に一度に移動するレコード数

	/// <summary>
	/// Awake assigns it, so it refers to the dialog whose Awake ran most recently.
	/// </summary>
	public static Dialog_WrestlerSelect inst;

	/// <summary>
	/// シーケンス制御
	/// </summary>
	Seq seq;

	/// <summary>
	/// Used as the index into every StringData table read here.
	/// </summary>
	int language;	// ユーザーの現在の言語設定

	private MenuMode menuMode;
	
	// Membsers
	public bool flg_Active;
	/// <summary>
	/// Set only in edit mode when a wrestler is confirmed. While it is true, the EndWait phase does
	/// not advance, so the dialog never fades out on its own.
	/// </summary>
	public bool flg_Result;			// 編集モードで一時保存ボタンを押したか否か
	/// <summary>
	/// Written only in single-select mode. Multi-select results are in selectedWrestlers instead.
	/// </summary>
	public WrestlerID selectedWrestler;	// 決定した選手ID
	/// <summary>
	/// Taken from belong_grouplist at the moment of decision, so it is -1 when the "all" group page
	/// was showing.
	/// </summary>
	public int selectedGroupID;			// 決定した選手の所属ID(フルデータの場合はグループ内ID。フリーファイトの場合は団体内ID)
	public int result_costume_num;
	public bool flg_Cancel;
	private MenuPadKind Ctrl_No;	// 操作する人
	/// <summary>
	/// The list, org and group handlers read input from this port, while SelectConfirmButton reads
	/// from any port.
	/// </summary>
	private PadPort padPort = PadPort.Any;		// ボタン入力に使用するポート
	private bool isSecond;	// 2P選択時かどうか
	private bool isEditMode;	// 選手データエディット専用モード
	private bool isMultiSelect;	// 複数選択モードか
	private bool isDecisionDisabled;	// 決定できない（閲覧用）モードか
	private bool isCostumeSelect;	// コスチュームを選択できるかどうか

	/// <summary>
	/// -1 means no initial page. In FirePromoter mode, Init also treats -2 through -5 as a request
	/// for InitPage.
	/// </summary>
	private int initialPage_Org = -1;	// 初期表示する団体ID
	private int initialPage_Group = -1;	// 初期表示する所属ID
	private WrestlerID initialWrestlerID = WrestlerID.Invalid;	// 初期表示する選手ID

	/// <summary>
	/// WrestlerSelected_Multi adds and removes IDs here. The list survives page changes, whereas
	/// the per-page isSelected marks are rebuilt by ChangePage_Org and ChangePage_Group.
	/// </summary>
	public List<WrestlerID> selectedWrestlers = new List<WrestlerID>();	// 選択した選手のIDのリスト

	WrestlerSelectCommon.PromoterListElm promoterListElm;
	ExcludedWrestler excludedWrestler;

	Ngui_Lib ngui;
	/// <summary>
	/// Alpha of the whole base plane, kept between 0 and 1 by Update_AlphaAnim.
	/// </summary>
	float Plane_alpha;
	/// <summary>
	/// Input cooldown in seconds. Mouse arrow clicks and Select_Common raise it, and while it is
	/// positive Select_Common, Select_WrestlerList and SelectConfirmButton only count it down and
	/// ignore direction and decision input.
	/// </summary>
	float wait_time;

	bool flg_select_group;

	GameObject Obj_Base_Plane;
	GameObject obj_wrestlerSelectRoot;
	ScrollBarController scrollBar;	// 選手一覧のスクロールバー

	GameObject Obj_OrganizationName;
	GameObject Obj_GroupName;
	GameObject Obj_select_group;	// 所属選択カーソルを描画するオブジェクト
	/// <summary>
	/// Filled in InitConfirmButtons and indexed by ConfirmButton.
	/// </summary>
	GameObject[] obj_SelectButton = new GameObject[2];	// キャンセル、決定ボタン
	GameObject Obj_select_plane;	// 選手選択カーソルを描画するオブジェクト
	GameObject Obj_Cursor_Organization;
	GameObject Obj_Cursor_Organization_Left;
	GameObject Obj_Cursor_Organization_Right;
	GameObject Obj_Cursor_Group;
	GameObject Obj_Cursor_Group_Left;
	GameObject Obj_Cursor_Group_Right;

	GameObject[] wrestlerButton;   // 選手選択ボタンのボタン
	GameObject[] Obj_SelectWrestler_Label;

	GameObject objWrestlerInfoWindow;
	GameObject objWrestlerInfoWindow_FP;

	/// <summary>
	/// Which of Cancel/OK is highlighted. It only matters while menuFocus is Confirmation.
	/// </summary>
	ConfirmButton curPos_Confirm;

	GameObject obj_SelectedWrestlerNum;

	GameObject Obj_Hit;

	// 団体一覧の参照位置
	int select_organization = -1;

	// 所属一覧の参照位置
	int currentGroupIdx = 0;

	// どこにカーソルが入っているか
	enum MenuFocus
	{
		/// <summary>
		/// Select_Common moves focus with ++ and -- on this enum, so the declaration order Org,
		/// Group, Wrestler is also the vertical order of the panels on screen.
		/// </summary>
		Org = 0,	// 団体を変更するためのカーソル		
		Group,	// 所属を変更するためのカーソル
		Wrestler,	// 選手を選択するためのカーソル
		Confirmation	// キャンセルなり決定 なり
	}
	MenuFocus menuFocus;

	// マウスのカーソルの位置
	int mouse_pos;

	/// <summary>
	/// Built by MakeGroupList. Entry 0 is always -1, meaning all groups of the organization, and
	/// currentGroupIdx indexes this list.
	/// </summary>
	List<int> belong_grouplist;

	WrestlerDraw_Dialog script_WrestlerDraw_Dialog;

	/// <summary>
	/// 選手表示用の遅延
	/// </summary>
	float WrestlerDraw_SelectDelay = 0;
	/// <summary>
	/// 選手表示用の遅延。コスチューム情報
	/// </summary>
	int WrestlerDraw_SelectDelay_Costume = 0;
	/// <summary>
	/// Wrestler waiting for a delayed portrait load; WrestlerID.Invalid means nothing is pending.
	/// </summary>
	WrestlerID WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;

	/// <summary>
	/// Index into WrestlerSelectCommon.wrestlerlist, not into the visible buttons. Its button slot
	/// is Cursor_Pos - scrollTop * 2.
	/// </summary>
	int Cursor_Pos;  // カーソル位置
	/// <summary>
	/// Sort key cycled 0, 1, 2 by the X button and passed to WrestlerSelectCommon.Sort. Page
	/// changes reset it to 0.
	/// </summary>
	int sort_count;
	Dialog_SelectCostume script_dialog_SelectCostume = null;
	/// <summary>
	/// Last costume index seen from the costume dialog, used to detect a change between frames.
	/// </summary>
	int before_num;

	enum CosSelectResult
	{
		Selecting,
		Selected,
		Cancelled,
	}

	/// <summary>
	/// Seconds spent in EndWait while no portrait is loading.
	/// </summary>
	float delay = 0;

	/// <summary>
	/// 一覧シーケンス処理完了したか true:完了
	/// </summary>
	public bool flg_SettingFinish;

	// SettingFinsh+Wrestlerを削除(NULLにして見えないように)
	public bool flg_SettingFinishAndDeleteWrestler = false;

	/// <summary>
	/// Index of the first visible row (pair of wrestlers). Clamps elsewhere keep it between 0 and
	/// rows - VisibleRaw.
	/// </summary>
	public int scrollTop;

	// 螢光ボタンアニメーション用変数
	float change_time;

	// 団体・所属切り替え用ボタン
	enum OrgStableButton
	{
		Left,
		Right,
	}

	/// <summary>
	/// 選択中リストを表示している配列か
	/// </summary>
	bool[] isSelected = null;


	/// <summary>
	/// Runs before Init. It caches the NGUI helper, the language and the child objects, found by
	/// fixed hierarchy paths. A child missing from the prefab makes transform.Find return null, and
	/// the following .gameObject access then throws.
	/// </summary>
	void Awake()
	{
		inst = this;
		ngui = Menu_ResourceManager.Get_Ngui();

		language = (int)SaveData.GetLanguage();

		flg_Active = true;
		flg_Result = false;

		isSecond = false;

		SelectionEditPoint = SELECTION_EDITPOINT_MAX;

		Obj_Base_Plane = transform.Find( "BasePlane" ).gameObject;

		obj_wrestlerSelectRoot = Obj_Base_Plane.transform.Find( "Select_Plane" ).gameObject;
		Obj_select_plane = obj_wrestlerSelectRoot.transform.Find( "PlaneList" ).gameObject;
		Obj_select_group = obj_wrestlerSelectRoot.transform.Find("Select_Group").gameObject;		// 団体名、団体ボタン描画用オブジェクト
		
		GameObject obj_org = obj_wrestlerSelectRoot.transform.Find("Select_Organization").gameObject;

		// 選手一覧
		wrestlerButton = new GameObject[VisibleButtonNum];
		Obj_SelectWrestler_Label = new GameObject[VisibleButtonNum];
		// Slots are named Plane_NameList0 to Plane_NameList21. Each slot gets a box collider so
		// that GetMouseHitWrestlerButton can identify it from the mouse hit object.
		for( int i=0; i<VisibleButtonNum; i++ ){
			wrestlerButton[i]= Obj_select_plane.transform.Find("Plane_NameList" + i).gameObject;
			Ngui_Lib.AddBoxCollider(wrestlerButton[i], -30f);
			Obj_SelectWrestler_Label[i] = wrestlerButton[i].transform.Find("Label").gameObject;
		}
		scrollBar = Obj_select_plane.transform.Find("ScrollBar").gameObject.GetComponent<ScrollBarController>();

		//所属一覧
        Obj_OrganizationName = obj_org.transform.Find("Plane_NameListTitle/Label").gameObject;
        Obj_GroupName = Obj_select_group.transform.Find("Plane_NameListTitle/Label").gameObject;

		// 置き換え対象見つけるためのオブジェクト
        Obj_Cursor_Organization = obj_org.transform.Find("Button").gameObject;
        Obj_Cursor_Organization_Left = Obj_Cursor_Organization.transform.Find("Button_LB").gameObject;
		Ngui_Lib.AddBoxCollider( Obj_Cursor_Organization_Left, 0f );
		Obj_Cursor_Organization_Right = Obj_Cursor_Organization.transform.Find("Button_RB").gameObject;
		Ngui_Lib.AddBoxCollider( Obj_Cursor_Organization_Right, 0f );

        Obj_Cursor_Group = Obj_select_group.transform.Find("Button").gameObject;
        Obj_Cursor_Group_Left = Obj_Cursor_Group.transform.Find("Button_LB").gameObject;
		Ngui_Lib.AddBoxCollider( Obj_Cursor_Group_Left, 0f );
		Obj_Cursor_Group_Right = Obj_Cursor_Group.transform.Find("Button_RB").gameObject;
		Ngui_Lib.AddBoxCollider( Obj_Cursor_Group_Right, 0f );

		// 所属選択キャンセル・決定
		obj_SelectedWrestlerNum = obj_wrestlerSelectRoot.transform.Find("Grop_Label").gameObject;

		objWrestlerInfoWindow = Obj_Base_Plane.transform.Find("Dialog_WrestlerInfo").gameObject;
		objWrestlerInfoWindow_FP = Obj_Base_Plane.transform.Find("Dialog_OrgWrestlerInfo").gameObject;

		// Gives the group panel and the wrestler list the same local position with y = -40. Init
		// later moves the list again in multi-select mode.
		Vector3 pos1 = Obj_select_plane.transform.localPosition;
		pos1.y = -40;
		Obj_select_group.transform.localPosition = pos1;
		Obj_select_plane.transform.localPosition = pos1;
		Obj_select_group.SetActive(true);

		script_WrestlerDraw_Dialog = gameObject.GetComponent<WrestlerDraw_Dialog>();

		// 所属状態でコンストラクタ呼ぶ
		currentGroupIdx = 0; // とりあえず

		// 団体状態で呼ぶ
		select_organization = -1;	// とりあえず
	}

    /// <summary>
    /// 表示メニューの初期化関数
    /// </summary>
	public void Init(MenuMode mode, PadPort menu_pad, MenuPadKind wres_pad, 
        WrestlerSelectCommon.PromoterListElm list_elm, ExcludedWrestler exc_wrestler, 
        int init_page_org, int init_page_stable, WrestlerID init_page_wid = WrestlerID.Invalid,
        bool is_second = false, bool is_edit_mode = false, bool is_multi = false, bool disable_decide = false, bool coutume_sel = false)
    {
		// Requires Awake to have run, because the steps below use objects that Awake found. Edit
		// mode always turns costume selection off, whatever coutume_sel says.
		menuMode = mode;
		padPort = menu_pad;
    	Ctrl_No = wres_pad;
		promoterListElm = list_elm;
		excludedWrestler = exc_wrestler;
		initialPage_Org = init_page_org;
		initialPage_Group = init_page_stable;
        initialWrestlerID = init_page_wid;
        isSecond = is_second;
        isEditMode = is_edit_mode;
		isDecisionDisabled = disable_decide;
		isMultiSelect = is_multi;
		isCostumeSelect = coutume_sel;
		if (isEditMode) {
			isCostumeSelect = false;
		}

		// Must come before the branch below, which shows or hides the two buttons that this call
		// stores in obj_SelectButton.
		InitConfirmButtons();

		// Single-select hides the selected-count label and both confirm buttons. Multi-select
		// instead hides the org and group rows and arrows, and UserInput then skips the page and
		// shoulder keys as well.
		if (!isMultiSelect)
		{
			obj_SelectedWrestlerNum.SetActive(false);
			obj_SelectButton[0].SetActive(false);
			obj_SelectButton[1].SetActive(false);
		}
		else
		{
			ShowOrgStableButton(false);	// 団体・所属ボタンを非表示を表示。左右両方とも

			// ズレてるから調整
			Obj_select_plane.transform.localPosition = new Vector3(0,-7f);

			Update_SelectedWrestlerNum();
		}


		// FirePromoter hides the Normal info window, uses the organization info window, and shifts
		// the whole select root right.
		if (menuMode == MenuMode.Normal) {
			objWrestlerInfoWindow_FP.SetActive(false);
		} else {
			obj_wrestlerSelectRoot.transform.localPosition = new Vector3(35,0);
			objWrestlerInfoWindow.SetActive(false);
		}
		
		menuFocus = MenuFocus.Wrestler;	// 最初選手一覧を見てる状態から
		Obj_Cursor_Organization.SetActive(false);
		Obj_Cursor_Group.SetActive(false);

		Set_Title();

		Update_AlphaAnim( false );
	
		WrestlerDraw_SelectDelay = 0;

		if (menuMode == MenuMode.Normal) {
			WrestlerSelectCommon.MakeOrgList();
		} else {
			WrestlerSelectCommon.MakeOrgList_FP(promoterListElm);
		}

		// どの団体・所属・選手を最初に見るか
        bool flg_page = false;
		// In Normal mode only a non-negative org ID leads to InitPage. In FirePromoter mode -2 to
		// -5 also do. Otherwise InitPageProperly opens the first organization that has any
		// wrestlers.
		if (menuMode == MenuMode.Normal)
		{
			if( initialPage_Org >= 0 ) {
				flg_page = true;
			}
		}
		else
		{
			if( initialPage_Org >= 0 
				|| initialPage_Org == -2
				|| initialPage_Org == -3
				|| initialPage_Org == -4
				|| initialPage_Org == -5
				) 
			{
				flg_page = true;
			}
		}
		if ( flg_page ) {
			InitPage( initialPage_Org, initialPage_Group, initialWrestlerID );
        } else {
			InitPageProperly();
        }

		// Page setup calls SetCursorPos with a forced refresh, and Update_WrestlerInfo then
		// schedules a delayed portrait. Zeroing the delay here drops that request, so the first
		// portrait comes from Update_WrestlerModel once the fade-in ends.
		WrestlerDraw_SelectDelay = 0;
	}

	/// <summary>
	/// Clamps pos into 0..Count-1 and refreshes the info panel only when the index changes or
	/// update_wrestler forces it. For example, with Count 5 a pos of 7 becomes 4. With an empty
	/// list the upper clamp gives -1, so Cursor_Pos becomes -1 and Update_WrestlerInfo blanks the
	/// portrait.
	/// </summary>
	void SetCursorPos(int pos, bool update_wrestler = false) {
		int new_cursor_pos = pos;

		if (new_cursor_pos < 0) {
			new_cursor_pos = 0;
		} else if (new_cursor_pos >= WrestlerSelectCommon.wrestlerlist.Count) {
			new_cursor_pos =  WrestlerSelectCommon.wrestlerlist.Count -1;
		}

		if (Cursor_Pos != new_cursor_pos || update_wrestler) {
			Cursor_Pos = new_cursor_pos;
			Update_WrestlerInfo( Cursor_Pos );
		}
		
	}

	/// <summary>
	/// 選手スクロールバーを初期化する
	/// </summary>
	void InitScrollBar() {
		// Bar length is rounded up to whole rows; 23 wrestlers give (23 + 1) / 2 = 12 rows against
		// 11 visible rows.
		scrollBar.Init( null, (WrestlerSelectCommon.wrestlerlist.Count + 1 ) / 2, VisibleRaw, -30f );
	}

	/// <summary>
	/// [キャンセル/決定]ボタンの表示初期化
	/// </summary>
	void InitConfirmButtons()
	{
		// The chained assignment stores the button in obj_SelectButton and in the local variable
		// at the same time. The label is the button's first child.
		var button = obj_SelectButton[(int)ConfirmButton.Cancel] = obj_wrestlerSelectRoot.transform.Find( "Return" ).gameObject;
		Ngui_Lib.AddBoxCollider( button, -30 );
		SetLabel( button.transform.GetChild(0).gameObject, StringData.Cancel[ language ] );

		button = obj_SelectButton[(int)ConfirmButton.OK] = obj_wrestlerSelectRoot.transform.Find( "Confirm" ).gameObject;
		Ngui_Lib.AddBoxCollider( button, -30 );
		SetLabel( button.transform.GetChild(0).gameObject, StringData.Decide[ language ] );

		UpdateConfirmButtons();
	}

	/// <summary>
	/// [キャンセル/決定]ボタンの表示更新
	/// </summary>
	void UpdateConfirmButtons()
	{
		// A button shows the "on" texture only while focus is on the confirm buttons and it is the
		// current one.
		for (ConfirmButton btn = ConfirmButton.Cancel; btn < ConfirmButton.Num; ++btn)
		{
			var button = obj_SelectButton[(int)btn];
			if (menuFocus == MenuFocus.Confirmation && btn == curPos_Confirm)
			{
				ngui.changeTexture( button, "None_button_on" );
			}
			else
			{
				ngui.changeTexture( button, "tournament_Nameplate" );
			}
		}

		// The OK label is grayed while nothing is selected. Mouse_input and SelectConfirmButton
		// also refuse to move onto OK in that state.
		Color col = Color.white;
		if( selectedWrestlers.Count <= 0 ){
			col = Color.gray;
		}
		Ngui_Lib.Change_FontColor( obj_SelectButton[(int)ConfirmButton.OK].transform.Find("Label").gameObject, col );
	}

	/// <summary>
	/// 団体・所属の表示・非表示
	/// </summary>
	/// <param name="sw"></param>
	void ShowOrgStableButton( bool sw ) {
        Obj_OrganizationName.SetActive(sw);
        Obj_GroupName.SetActive(sw);
        Obj_Cursor_Organization.SetActive(sw);
        Obj_Cursor_Organization_Left.SetActive(sw);
        Obj_Cursor_Organization_Right.SetActive(sw);
        Obj_Cursor_Group.SetActive(sw);
        Obj_Cursor_Group_Left.SetActive(sw);
        Obj_Cursor_Group_Right.SetActive(sw);
	}

	/// <summary>
	/// Only lists built after this call see the new value, through MakeWrestlerList_Org in Normal
	/// mode.
	/// </summary>
	public void Set_SelectionEditPoint( int point ){
		 SelectionEditPoint = point;
	}

    /// <summary>
    /// 初期ページが指定されている場合はそこの団体の一番最初のような並びに強制的に変更します。
    /// </summary>
    public void InitPage( int init_page_org, int init_page_stable, WrestlerID init_page_wid )
    {
		// select_organization is an index into selectableOrgList. An org ID that is not in that
		// list falls back to index 0, while ChangePage_Org below still loads the requested ID.
		select_organization = WrestlerSelectCommon.selectableOrgList.IndexOf ( init_page_org );
       	if (select_organization < 0) {
            select_organization = 0;
		}

        // ChangePage_Org rebuilds belong_grouplist and, if init_page_stable is in it, narrows the
        // list to that group.
        ChangePage_Org( init_page_org, init_page_stable );	

        // Looked up again after ChangePage_Org. An unknown group falls back to index 0, the "all"
        // entry.
        currentGroupIdx = belong_grouplist.IndexOf( init_page_stable );
        if (currentGroupIdx < 0) {
            currentGroupIdx = 0;
        }

        // その選手の所に合わせる
        Cursor_Pos =  -1;
        for (int i = 0; i < WrestlerSelectCommon.wrestlerlist.Count; i++) {
            if( WrestlerSelectCommon.wrestlerlist[i].id == init_page_wid ){
            	SetCursorPos(i);
				ResetScrollPos();
				UpdateWrestlerListUI();
            	break;
            }
        }
		if( Cursor_Pos < 0 ){
			SetCursorPos(0);
		}

		// フリープロで団体選択可能でも選択可能な選手がいないということが起こりえるので、一覧状態に遷移する
		if (WrestlerSelectCommon.wrestlerlist.Count <= 0) {
			menuFocus = MenuFocus.Org;
			mouse_pos = -1;
		}
    }

	/// <summary>
	/// 現在ページが選択可能な団体にいるかどうかをチェックし必要に応じて移動させて初期化する
	/// </summary>
    public void InitPageProperly()
    {
		// Builds each selectable organization's list in order and stops at the first non-empty
		// one. For example, if indices 0 and 1 are empty and 2 has wrestlers, select_organization
		// becomes 2 and that list stays built.
		for (int i = 0; i < WrestlerSelectCommon.selectableOrgList.Count; i++) {
			if (menuMode == MenuMode.Normal) {
				WrestlerSelectCommon.MakeWrestlerList_Org (WrestlerSelectCommon.selectableOrgList [i], SelectionEditPoint, isSecond, isEditMode);
			} else {

				WrestlerSelectCommon.MakeWrestlerList_FP(WrestlerSelectCommon.selectableOrgList[i], -1, false, false);
			}

			InitScrollBar();	// WrestlerSelectCommon.wrestlerlist.Count が変わる可能性があるので初期化

            if (WrestlerSelectCommon.wrestlerlist.Count > 0) {
                select_organization = i;
                break;
            }
        }

        // Still negative only when every organization was empty (or none exist). Index 0 is then
        // used, with focus on the org row.
        if (select_organization < 0) {
            select_organization = 0;
			// フリープロで団体選択可能でも選択可能な選手がいないということが起こりえるので、一覧状態に遷移する
			menuFocus = MenuFocus.Org;
			mouse_pos = -1;
        }

		// 団体・選手一覧を更新する
		

		int org_id = WrestlerSelectCommon.selectableOrgList[select_organization];
		// Rebuilds the chosen organization's page with all groups, which also resets the cursor,
		// the marks and the scroll position.
		ChangePage_Org(org_id,-1);
    }

	/// <summary>
	/// 現在表示している団体、所属、選手の情報を取得する
	/// </summary>
	/// <param name="org_id">Org_id.</param>
	/// <param name="group_id">Group_id.</param>
	/// <param name="wid">Wid.</param>
	public void GetCurrentPage( out int org_id, out int group_id, out WrestlerID wid ) {
		// Requires a non-empty wrestler list, because Cursor_Pos indexes it directly.
		org_id = WrestlerSelectCommon.selectableOrgList[select_organization];
		group_id = belong_grouplist[currentGroupIdx];
		wid = WrestlerSelectCommon.wrestlerlist[ Cursor_Pos ].id;
	}

	/// <summary>
	/// 選手が選択可能か
	/// </summary>
	/// <returns><c>true</c>, if selectable_ wrestler was ised, <c>false</c> otherwise.</returns>
	/// <param name="wid">Wid.</param>
	private bool IsSelectableWrestler_Multi( WrestlerID wid ){
		// Only FirePromoter mode restricts anything here: a wrestler already entered in a match,
		// or whose state is not OK, is rejected. Normal mode accepts every ID.
		if ( menuMode == MenuMode.FirePromoter ) {
			FP_ProgressData data = FP_ProgressData.GetCurrent();
			var wrestler_data = data.GetFPWrestlerData ( wid );
			if (wrestler_data.isMatchEntry) {
				return false;
			}
			if (wrestler_data.state != FP_WrestlerState.OK) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// 複数選択モードで選手が選択された
	/// </summary>
	void WrestlerSelected_Multi(WrestlerID wid) {

		// A rejected pick plays the bad sound and changes nothing. Otherwise the mark at
		// Cursor_Pos toggles and wid is added or removed to match, so callers must move Cursor_Pos
		// onto wid first.
		if( IsSelectableWrestler_Multi( wid ) == false ){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.MOR_BAD_2);
			return;
		}

		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
		if( !isSelected[ Cursor_Pos ] ){
			isSelected[ Cursor_Pos ] = true;
			selectedWrestlers.Add( wid );
		} else {
			isSelected[Cursor_Pos] = false;
			selectedWrestlers.Remove( wid );
		}

		Update_SelectedWrestlerNum();	// 選択済みの選手数を更新
		UpdateWrestlerListUI();
	}

	/// <summary>
	/// 現在の選手の選択数を更新
	/// </summary>
	void Update_SelectedWrestlerNum(){
		// Shows the count followed by the localized suffix, for example 3 plus the suffix text.
		Ngui_Lib.setText( obj_SelectedWrestlerNum, selectedWrestlers.Count + StringData.WrestlerSelect_SelectedNum[ language ] );
	}

	/// <summary>
	/// モード毎のタイトル表示
	/// </summary>
	public void Set_Title()
	{
		// Uses the second-player title when isSecond is set, otherwise the normal wrestler title.
		GameObject obj = transform.Find("BasePlane/Plane_Title/Label").gameObject;
		if(isSecond)
		{
			SetLabel( obj, StringData.WrestlerSelect_Title_Second[ language ] );
		}
		else
		{
			SetLabel( obj, StringData.WrestlerSelect_Title_Wrestler[ language ] );
		}

	}

	/// <summary>
	/// ラベルの色を指定します。
	/// </summary>
	/// <param name="o"></param>
	/// <param name="col"></param>
	private void SetLabelColor( GameObject o, Color col ) {
		// Expects a child named Label under o, unlike SetLabel, which expects the UILabel on obj
		// itself.
		UILabel label = o.transform.Find("Label").GetComponent<UILabel>();
		label.color = col;
	}
	
	// ラベルテキスト変更関数
	public void SetLabel( GameObject obj, string text )
	{
		UILabel label = obj.GetComponent<UILabel>();
		label.text = text;
	}
	
	//---------------------------
	// 他のゲームObject削除関数
	//---------------------------
	public void DeleteElement()
	{
		// 立ち絵削除
		if(script_WrestlerDraw_Dialog)
		{
			// Both calls are guarded by Unity's null check on the component. Slot 0 is the only
			// portrait slot this dialog uses.
			script_WrestlerDraw_Dialog.Erase( 0 );
		}
		if(script_WrestlerDraw_Dialog)
		{
			script_WrestlerDraw_Dialog.Close_ParentWindow();
		}
	}	
	

	/// <summary>
	/// 指定した選手情報表示
	/// </summary>
	/// <param name="index">Index.</param>
	void Update_WrestlerInfo( int index )
	{
		// Clears the info window, then either blanks everything for an empty list or an index past
		// the end, or shows the wrestler's info and schedules a delayed portrait. Update counts
		// WrestlerDraw_SelectDelay down and only then calls Set_Async, so the portrait appears
		// only after the delay passes without another cursor move.
		Dialog_WrestlerInfo.inst.Clear();

		WrestlerID wid;
		if( !isEditMode ){
			if( WrestlerSelectCommon.wrestlerlist.Count == 0 || WrestlerSelectCommon.wrestlerlist.Count <= index ){
				script_WrestlerDraw_Dialog.Draw( false );
				WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;
				WrestlerDraw_SelectDelay_Costume = 0;
				if (menuMode == MenuMode.FirePromoter) {
					Dialog_OrgWrestlerInfo.inst.Update_WrestlerInfo (WrestlerID.Invalid, false, 0, false);
				}
				return;
			}
			wid = WrestlerSelectCommon.wrestlerlist[ index ].id;
		} else {
			if( WrestlerSelectCommon.wrestlerlist.Count == 0 || WrestlerSelectCommon.wrestlerlist.Count <= index ){
				script_WrestlerDraw_Dialog.Draw( false );
				WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;
				WrestlerDraw_SelectDelay_Costume = 0;
				if (menuMode == MenuMode.FirePromoter) {
					Dialog_OrgWrestlerInfo.inst.Update_WrestlerInfo (WrestlerID.Invalid, false, 0, false);
				}
			return;
			}
			wid = WrestlerSelectCommon.wrestlerlist[ index ].id;
		}

		// Normal mode fills Dialog_WrestlerInfo. FirePromoter fills Dialog_OrgWrestlerInfo and
		// flags a wrestler whose organization equals crossPromotionOpponentOrg.
		if (menuMode == MenuMode.Normal) {
			Dialog_WrestlerInfo.inst.Update_WrestlerInfo ( wid, 0, Ctrl_No, isEditMode );
		} else {
			bool isCrossPromoter = false;
			FP_ProgressData fpdata = FP_ProgressData.GetCurrent();
			int org_id = fpdata.GetWrestlerOrgID ( wid );
			if (org_id >= 0 && org_id == fpdata.crossPromotionOpponentOrg) {
				isCrossPromoter = true;
			}
			Dialog_OrgWrestlerInfo.inst.Update_WrestlerInfo (wid, false, 0, isCrossPromoter);
		}
		// Costume 0 is requested; a costume chosen later arrives through
		// check_Dialog_SelectCostume.
		WrestlerDraw_SelectDelay = GlobalParam.WRESTLER_DRAW_WAIT;
		WrestlerDraw_SelectDelay_WresetlerId = wid;
		WrestlerDraw_SelectDelay_Costume = 0;
	}

	/// <summary>
	/// Counts costume entries whose valid flag is set. IDs below 10000 are read from preset data,
	/// and all others from the save's edit wrestler data.
	/// </summary>
	int GetCostumeNum( WrestlerID wrestler_id ) {
		int costume_num = 0;

		WrestlerAppearanceData wres_app = null;
        if ((int)wrestler_id < 10000) {
            // プリセット選手
            wres_app = PresetWrestlerDataMan.inst.GetPresetAppearanceData(wrestler_id);
        } else {
            EditWrestlerData wres_edit = SaveData.GetInst().GetEditWrestlerData(wrestler_id);
            wres_app = wres_edit.appearanceData;
        }

		for(int i = 0; i < wres_app.costumeData.Length; i++ ) {
			if (!wres_app.costumeData[i].valid) {
				continue;
			}
			costume_num++;
		}
		
		return costume_num;
	}

	/// <summary>
	/// カーソル選手のモデル表示
	/// </summary>
	void Update_WrestlerModel()
	{
        System.GC.Collect();

		// Update calls this once, when the fade-in ends. An empty list leaves the portrait
		// untouched.
		if( WrestlerSelectCommon.wrestlerlist.Count == 0 ){
			return;	// 選手居なければ立ち絵は呼ばない
		}
		WrestlerID wrestlerid = WrestlerSelectCommon.wrestlerlist[Cursor_Pos].id;

		// フルデータの場合の立ち絵の呼び出し時の設定
		WrestlerDraw_Dialog.POS_TYPE  set_pos_type;
		// Normal uses DIALOG1 with x = -385.2, and FirePromoter uses DIALOG_ORG_LEFT with x =
		// -494.3 to match its shifted layout. The delayed draw in Update repeats this same setup.
		Vector3 default_pos = script_WrestlerDraw_Dialog.WrestlerLoadIcon[0].transform.localPosition;
		if (menuMode == MenuMode.Normal) {
			set_pos_type = WrestlerDraw_Dialog.POS_TYPE.DIALOG1;
			default_pos.x = (-385.2f);
		} else {
			set_pos_type = WrestlerDraw_Dialog.POS_TYPE.DIALOG_ORG_LEFT;
			default_pos.x = (-494.3f);
		}
		script_WrestlerDraw_Dialog.Set_Async(0, wrestlerid, set_pos_type, 0, PlDirEnum.Right);

		// 立ち絵の表示位置を設定
		script_WrestlerDraw_Dialog.WrestlerLoadIcon[0].transform.localPosition = default_pos;

	}

	/// <summary>
	/// ウインドウフェードイン演出
	/// </summary>
	/// <returns><c>true</c>, if alpha anim was updated, <c>false</c> otherwise.</returns>
	/// <param name="flg">If set to <c>true</c> flg.</param>
	bool Update_AlphaAnim( bool flg ) {

		// Fade-in adds 15 per second, so alpha reaches 1 after about 1/15 s. Fade-out halves alpha
		// each frame, so starting from 1 it drops below 0.02 on the sixth frame (1/64 ≈ 0.0156)
		// and snaps to 0. Returns true on the frame the fade completes.
		bool flg_end = false;
        if (flg == false) {
            Plane_alpha += Time.deltaTime * 15.0f;

			if( Plane_alpha > 1.0f ){
				flg_end = true;
				Plane_alpha = 1.0f;
			}
        }else{
            Plane_alpha *= 0.5f;

			if( Plane_alpha < 0.02f ){
				flg_end = true;
				Plane_alpha = 0.0f;
			}
        }

		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

		return flg_end;
	}

	/// <summary>
	/// カーソルが一覧の外に出た場合にスクロールバーの移動を調整する
	/// </summary>
	void ResetScrollPos() {

		// Moves the window as little as possible so the cursor row becomes visible. For example,
		// with scrollTop 0 and cursor index 25 (row 12), the bottom row is 10, so scrollTop
		// becomes 12 - 11 + 1 = 2.
		if (WrestlerSelectCommon.wrestlerlist.Count <= VisibleButtonNum) {	// 一覧に全部表示できるならスクロールする必要はない
			return;
		}

		// 現在のカーソルの位置が表示されている一覧の位置を超えているか
		int scroll_bottom = scrollTop + VisibleRaw - 1;
		int cursor_pos = Cursor_Pos / 2;
		
		if (cursor_pos < scrollTop) {
			// 下に下げる
			scrollTop = cursor_pos;
		} else if (cursor_pos > scroll_bottom) {
			// 上に上げる
			scrollTop = cursor_pos - VisibleRaw + 1;
		}

	}


	void Calc_ScrollBar() {
		scrollBar.UpdateKnobPos( scrollTop, true);

	}

	/// <summary>
	/// スクロール位置を上下1つずつ移動させる
	/// </summary>
	private void UpdateWrestlerListUI() {

		// When the cursor row is off screen, scrollTop moves only one row per call toward it.
		// Callers that jump farther either set scrollTop themselves or run ResetScrollPos first.
		int cursorLine = Cursor_Pos / 2;
		if (scrollTop > cursorLine || scrollTop + VisibleRaw <= cursorLine ) {

			if (scrollTop < cursorLine) {	// 下に移動？
				scrollTop += 1;

				// The lower clamp uses the row count rounded up; 23 wrestlers give n = 24, so the
				// highest scrollTop is 24 / 2 - 11 = 1.
				int n = WrestlerSelectCommon.wrestlerlist.Count;
				if (n % 2 != 0) {
					n++;
				}
				if (scrollTop > n /2 - VisibleRaw) {
					scrollTop = n /2 - VisibleRaw ;
				}
			}
			 else {	// 上に移動？
				scrollTop -= 1;
			}
		}
		
		// リストのUIを更新
		for( int i = 0; i < VisibleButtonNum; i++ ){

			// Two list entries per row, so slot i on screen shows list index scrollTop * 2 + i.
			int button_index = scrollTop * 2 + i;	// 右・左で区別してるから要２倍

			GameObject btn = wrestlerButton[i];
			// Slots past the end of the list, such as the empty right cell of an odd last row, are
			// hidden.
			if( button_index >= WrestlerSelectCommon.wrestlerlist.Count ){
				btn.SetActive(false);
				continue;
			}

			btn.SetActive(true);
			ngui.changeTexture( btn, "Nameplate" );
			btn.transform.localScale = Vector3.one;

			WrestlerID wres_id = WrestlerSelectCommon.wrestlerlist[button_index].id;
			string wres_name = GlobalParam.CheckFullName_Newline( wres_id );
			SetLabel( Obj_SelectWrestler_Label[i], wres_name );	// 選手名
			UpdateWrestlerButtonColor( btn, button_index );
		}

		// The active nameplate and the bar position are drawn only while focus is on the list. For
		// example, cursor 7 with scrollTop 2 highlights slot 3.
		if (menuFocus == MenuFocus.Wrestler) {

			int cursorListIndex = Cursor_Pos - scrollTop * 2;
			if (cursorListIndex >= 0) {
				ngui.changeTexture (wrestlerButton [cursorListIndex], "Nameplate_active");
			}
			
			Calc_ScrollBar();
		}
	}

	/// <summary>
	/// 決定キャンセルUI(割り込み)や入力キー等の情報からボタン処理(選択や移動)を行う
	/// </summary>
	/// <returns><c>true</c>, if input was ised, <c>false</c> otherwise.</returns>
	bool UserInput()
	{
		// Per-frame input dispatcher for the selection phase. It returns true when the dialog
		// should finish, either with a pick or with flg_Cancel set. The arrow animation timer
		// advances first, so it also runs on frames that end early.
		Update_OrgStableButton();

		// キャンセルボタン
		if( menuFocus != MenuFocus.Confirmation && GamePadMan.GetButtonDown( padPort, ButtonAct.Cancel ) ){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);

			// In multi-select, cancel moves focus to the Cancel button instead of closing, so a
			// second cancel there (SelectConfirmButton) is needed to leave.
			if (isMultiSelect) {
				ChangeMenuFocus(MenuFocus.Confirmation);
				curPos_Confirm = ConfirmButton.Cancel;
				return false;
			}
			else
			{
				flg_Cancel = true;
				return true;
			}
		}

		// Page and shoulder keys change the organization or group from any focus, but only in
		// single-select mode.
		if( !isMultiSelect ){
			// 通常選択時にボタンによる団体・所属の移動をできるようにする
			Select_OrgStableList();
		}

		switch(menuFocus)
		{
		case MenuFocus.Org:
			Select_OrganizationList();
			break;
		case MenuFocus.Group:
			Select_GroupList();
			break;
		case MenuFocus.Confirmation:
			if (SelectConfirmButton()) {
				return true;
			}
		    break;
		case MenuFocus.Wrestler:
			if (Select_WrestlerList()) {
				// 選手決定
				return true;
			}
			break;
		}

		// Mouse input is handled after the pad on every frame and can also finish the dialog.
		if (Mouse_input()) {
			return true;
		}
		
		return false;
	}


	/// <summary>
	/// マウスで団体・所属・[キャンセル][決定]を触られた時の処理
	/// </summary>
	/// <param name="mode"></param>
	void Hit_Button( MenuFocus mode, bool opt = false ) {
		// Does nothing while the pointer stays on the object handled last time, unless opt forces
		// it. Obj_Hit remembers that object.
		if( !opt && Obj_Hit == Menu_MouseInput.GetHiTObject() ){
			return;
		}
		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR );

		menuFocus = mode;
		mouse_pos = -1;
		UpdateWrestlerListUI();
		Change_Label();
		Obj_Hit = Menu_MouseInput.GetHiTObject();
	}

	void Mouse_input_Team() {
		
		// Clicking an arrow changes the organization or group at once and returns. Only hovering
		// plays the arrow's pressed animation and moves focus to that row through Hit_Button.
		// Clicks also add 0.1 s to wait_time, holding back pad input briefly.
		GameObject hit = Menu_MouseInput.GetHiTObject();
		if( Obj_OrganizationName == hit ){
			// Org
			Hit_Button( MenuFocus.Org );
		}
		if( Obj_Cursor_Organization_Left == hit ){
			ReqAnm_OrgStableButton( OrgStableButton.Left );
			if (Input.GetMouseButtonDown(0))
			{   
				wait_time += 0.1f;
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR );
				// Wraps around: from index 0, left goes to the last selectable organization.
				select_organization--;
				if (select_organization < 0)
				{
					select_organization = WrestlerSelectCommon.selectableOrgList.Count - 1;
				}

				int org_id = WrestlerSelectCommon.selectableOrgList[select_organization];
				ChangePage_Org(org_id,-1);
				return;
			}
			Hit_Button( MenuFocus.Org );
		}
		if( Obj_Cursor_Organization_Right == hit ){
			ReqAnm_OrgStableButton( OrgStableButton.Right );
			if (Input.GetMouseButtonDown(0))
			{
				wait_time += 0.1f;
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR );
				select_organization++;
				if (select_organization > WrestlerSelectCommon.selectableOrgList.Count - 1)
				{
					select_organization = 0;
				}
				
				int org_id = WrestlerSelectCommon.selectableOrgList[select_organization];
				ChangePage_Org(org_id,-1);
				return;
			}
			Hit_Button( MenuFocus.Org );
		}
		if( Obj_GroupName == hit ){
			// Group
			Hit_Button( MenuFocus.Group );
		}
		if( Obj_Cursor_Group_Left == hit ){
		    if( Input.GetMouseButtonDown(0))
			{
				wait_time += 0.1f;
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR );
				// Group indices wrap the same way. belong_grouplist always holds at least the -1
				// entry, so the modulo-style wrap never indexes an empty list.
				currentGroupIdx--; 
                if( currentGroupIdx < 0 )
                {
                     currentGroupIdx = belong_grouplist.Count - 1;
				}

				ReqAnm_OrgStableButton( OrgStableButton.Left );
				int group_id = belong_grouplist[currentGroupIdx];
            	ChangePage_Group( group_id );
				return;
			}
			ReqAnm_OrgStableButton( OrgStableButton.Left );
			Hit_Button( MenuFocus.Group );
		} if( Obj_Cursor_Group_Right == hit ){
			if( Input.GetMouseButtonDown(0))
			{   
				wait_time += 0.1f;
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR );
				currentGroupIdx++; 
                if( currentGroupIdx > belong_grouplist.Count - 1 )
                {
                     currentGroupIdx = 0;
				}
                
                ReqAnm_OrgStableButton( OrgStableButton.Right );
                int group_id = belong_grouplist[currentGroupIdx];
            	ChangePage_Group( group_id );
				return;
			}
			ReqAnm_OrgStableButton( OrgStableButton.Right );
			Hit_Button( MenuFocus.Group );
		}
	}

	int before_Area_Top = -1;


	/// <summary>
	/// マウスホイールの処理
	/// </summary>
	/// <param name="select_num"></param>
	void ScrollWheel(int select_num)
	{
		// リストはスクロール出来る長さか
		if ( WrestlerSelectCommon.wrestlerlist.Count <= VisibleButtonNum) {
			return;
		}

		// The wheel is applied only when the list overflows the 22 slots. The result is clamped to
		// 0..rows - VisibleRaw, and then the cursor is put on the hovered slot select_num in the
		// new window so it stays under the pointer. For example, 30 wrestlers give 15 rows and a
		// maximum of 4, and hovered slot 3 at scrollTop 4 gives Cursor_Pos 11.
		before_Area_Top = scrollTop;
		scrollTop = Menu_MouseInput.Input_ScrollWheel( scrollTop );

		if(before_Area_Top == scrollTop){
			return;
		}
		
		int n = (WrestlerSelectCommon.wrestlerlist.Count + 1) / 2;
		if (scrollTop < 0) {
			scrollTop = 0;
		}else if (scrollTop > n - VisibleRaw) {
			scrollTop = n - VisibleRaw;
		}

		// カーソルの実際の位置と判定用の位置のテレコを調整
		SetCursorPos(select_num + scrollTop * 2);
		UpdateWrestlerListUI();
	}

	/// <summary>
	/// マウスで選手一覧ボタンを触ってる場合はその座標(0～VisibleButtonNum-1)を返す。
	/// </summary>
	/// <returns></returns>
	int GetMouseHitWrestlerButton(){
		// Returns the slot index 0 to 21, not a list index; add scrollTop * 2 to get the list
		// index.
		if( !Menu_MouseInput.Check_HitObject() ){
			return -1;
		}
		GameObject hit = Menu_MouseInput.GetHiTObject();
		for (int btn_index = 0; btn_index < VisibleButtonNum; btn_index++) {
			if( wrestlerButton[btn_index] == hit ){
				return btn_index;
			}
		}
		return -1;
	}

	/// <summary>
	/// マウスカーソルによる選手選択画面のボタンの選択
	/// </summary>
	/// <returns><c>true</c>, if input was moused, <c>false</c> otherwise.</returns>
	bool Mouse_input()
	{
		// 右クリックしたらキャンセル扱い
		if( Input.GetMouseButtonDown( 1 ) ){
			// Right click acts as cancel. In multi-select it first moves focus to the buttons,
			// then to Cancel, and only a right click with Cancel already chosen finishes.
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
			if( isMultiSelect ){
                if (menuFocus != MenuFocus.Confirmation) {
                    ChangeMenuFocus(MenuFocus.Confirmation);
				} else {
					if (curPos_Confirm == ConfirmButton.Cancel) {
						flg_Cancel = true;
						return true;
					} else {
						curPos_Confirm = ConfirmButton.Cancel;
					}
				}
			}
			else
			{
				flg_Cancel = true;
				return true;
			}
		}

		#region Control ScrollBar

		// While the scroll bar is being dragged it takes all mouse input for the frame, and the
		// frame does not finish the dialog.
		if(ControlScrollBar()){
			return false;
		}

		#endregion


		// No hit object means the pointer is over nothing, so the hover state is cleared.
		if ( Menu_MouseInput.Check_HitObject() == false ) {	// 何もしてないから抜けよう
			mouse_pos = -1;	// マウスは初期化
			return false;
		}

		Mouse_input_Team();

		#region Control Mouse -> Wrestler buttons

		// カーソルを触ってるならその選手と同期させたい
		GameObject hit_object = Menu_MouseInput.GetHiTObject();
		
		// Pressing on the bar starts a drag, and ControlScrollBar handles it on the following
		// frames.
		if( scrollBar.IsHit( hit_object ) ){	// スクロールバーに触ってるのなら
			if( Input.GetMouseButton(0) ){	// 触ってたら
				scrollBar.StartDrag();	// ドラッグ開始
			}
			// カーソルも変える
			return false;

		}else{
			
			// 今カーソルが触ってる選手が何番でどこにいるのか調べたい
			
			int hit_wres_btn = GetMouseHitWrestlerButton();
			if( hit_wres_btn >= 0 ){
				Obj_Hit = wrestlerButton[hit_wres_btn];

				// When decisions are disabled, clicks fall through to the hover branch, so the
				// mouse can still move the cursor but never picks.
				if( !isDecisionDisabled && Input.GetMouseButtonDown( 0 ) ){// マウスが押したらここで選択する
					// The cursor jumps to the clicked slot before the pick, because
					// WrestlerSelected_Multi and the caller read Cursor_Pos rather than the hit
					// slot.
					if( Cursor_Pos != hit_wres_btn + scrollTop * 2 ){
						mouse_pos = hit_wres_btn;	// マウスの視線があると見なす
						SetCursorPos( mouse_pos + scrollTop * 2 );
						Change_Label();
						UpdateWrestlerListUI();
					}

					WrestlerID wid = Get_WrestlerID();
					if( isMultiSelect ){
						if( IsAvailableWrestlerButton( wid ) == false ){
							return false;
						}
						WrestlerSelected_Multi( wid ); // 選択・選択取消を行う
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
						return false;
					}else{
						// 選択出来ない選手かのチェック
						if( IsAvailableWrestlerButton( wid ) == false ){
							return false;
						}

						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
						return true;	// 決定完了と見なす
					}

				}else{	// 選手一覧のマウスカーソル制御処理

					// The wheel is only read while the pointer is over a wrestler slot.
					ScrollWheel( hit_wres_btn );

					// A newly hovered slot takes focus and the cursor. If it already holds the
					// cursor and focus is on the list, nothing changes and no sound plays.
					if( mouse_pos != hit_wres_btn ){// マウスカーソルが選択してない場合
						if( Cursor_Pos == hit_wres_btn + scrollTop * 2 ){
							// ここで選んだら同じの選んでる。ホバーやめる
							mouse_pos = hit_wres_btn;
							if (menuFocus == MenuFocus.Wrestler) {
								return false; // 何もすることはないんだな
							}
						}

						menuFocus = MenuFocus.Wrestler;
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

						SetCursorPos(hit_wres_btn + scrollTop * 2);
						mouse_pos = Cursor_Pos;	// マウスの視線があると見なす
						Change_Label();
						UpdateWrestlerListUI();
					}

					return false;
				}	
			}
		}

		#endregion

		// [キャンセル][決定]ボタンは単一選択でもマウスでのカーソル移動は可とする
		if (isMultiSelect) {
			for (ConfirmButton btn = ConfirmButton.Cancel; btn < ConfirmButton.Num; ++btn)
			{
				if (selectedWrestlers.Count <= 0 && btn == ConfirmButton.OK) {	// 「決定」ボタンは選択している選手がいる場合のみ触れる
					continue;
				}
				
				if (hit_object != obj_SelectButton[(int)btn]) {
					continue;
				}

				bool is_changed = false;
				if ( MouseMoveChecker.IsMoved() ) {
					if (menuFocus != MenuFocus.Confirmation) {
						is_changed = true;
						ChangeMenuFocus(MenuFocus.Confirmation);
					}
					if (curPos_Confirm != btn) {
						is_changed = true;
						curPos_Confirm = btn;
					}
					if (is_changed) {
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
					}
				}
				
				// A click finishes the dialog, with flg_Cancel set when Cancel is the current
				// button.
				if ( Input.GetMouseButtonDown( 0 ) ) {

					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
					if (curPos_Confirm == ConfirmButton.Cancel) {
						flg_Cancel = true;
					}
					return true;	// 決定完了
				}

			}

		}
		return false;
	}

	/// <summary>
	/// スクロールバーの操作
	/// </summary>
	bool ControlScrollBar() {
		// Returns true on every frame the bar is dragged with the left button held, and ends the
		// drag on the first frame the button is up.
		if( scrollBar.IsDragging() == false ){
			return false;
		}

		int n = WrestlerSelectCommon.wrestlerlist.Count;
		if (n % 2 != 0) {
			n++;
		}

		// scrollTop is clamped to 0..rows - VisibleRaw. The cursor is then pulled into the window
		// while keeping its column. For example, with scrollTop 5 and cursor 3 (row 1, right
		// column), the cursor becomes 5 * 2 + 1 = 11.
		if( Input.GetMouseButton(0) ){
			scrollTop = scrollBar.Drag( true );

			// スクロール位置がオーバーしない様に設定
			if (scrollTop < 0) {
				scrollTop = 0;
			}
			if (scrollTop > n /2 - VisibleRaw) {
				scrollTop = n /2 - VisibleRaw;
			}

			Calc_ScrollBar();
			
			// カーソル位置が見えてない位置にあるならスクロールに合わせる
			// カーソル位置が縦何行目にあるのか
			int cursorLine = Cursor_Pos / 2;
			int scrollBottom = scrollTop + VisibleRaw - 1;

			if (cursorLine < scrollTop) {	// 現在のカーソル位置がスクロール位置よりも上にある
				SetCursorPos(scrollTop * 2 + Cursor_Pos % 2);
			} else if (cursorLine > scrollBottom) {	// 現在のカーソル位置がスクロール位置よりも下にある
				SetCursorPos((scrollTop + VisibleRaw - 1) * 2 + Cursor_Pos % 2);
			}

			UpdateWrestlerListUI();
			return true;

		}else{
			scrollBar.EndDrag();
		}

		return false;
	}

	bool IsNecessaryCostumeSelect( WrestlerID wid ) {
		// The costume dialog opens only when costume selection is enabled, the selection was not
		// cancelled, and DataBase reports at least two costumes for the wrestler.
		if( !isCostumeSelect || flg_Cancel ){
			return false;	// 選手選択でキャンセルしたらコスチューム選択無しで終了
		}

		WrestlerAppearanceData wres_appearance = DataBase.GetAppearanceData(wid);
		if ( wres_appearance.GetCostumeNum() <= 1 ) {	// コスチュームを複数持ってないとならない
			return false;
		}

		return true;
	}

	void OpenCostumeSelector() {
		// The prefab is loaded from Resources and instantiated on every call. The returned
		// component is kept in script_dialog_SelectCostume until check_Dialog_SelectCostume
		// destroys its object. Passing padPort keeps the same controller in charge.
		WrestlerAppearanceData wres_appearance = DataBase.GetAppearanceData( selectedWrestler );

		GameObject prefab_dialog_cos_sel_menu = (GameObject)Resources.Load("Interface/Prefab/Dialog_SelectCostume", typeof(GameObject)) as GameObject;
		GameObject obj_dialog_cos_sel_menu = GameObject.Instantiate( prefab_dialog_cos_sel_menu ) as GameObject;
		script_dialog_SelectCostume = obj_dialog_cos_sel_menu.GetComponent<Dialog_SelectCostume>();
		script_dialog_SelectCostume.SetCostumeNum(wres_appearance.GetCostumeNum());
		script_dialog_SelectCostume.SetPadPort( padPort );
		script_dialog_SelectCostume.result_num = 0;	// 初期値
		before_num = script_dialog_SelectCostume.result_num;
	}

	CosSelectResult check_Dialog_SelectCostume(){
		// Polled each frame during CostumeSelect. A changed costume index reuses the
		// delayed-portrait fields with a 0.01 s delay, so the portrait shows the new costume on
		// the next frame.
		if( before_num != script_dialog_SelectCostume.result_num )
		{
			WrestlerDraw_SelectDelay = 0.01f;
			WrestlerDraw_SelectDelay_WresetlerId = selectedWrestler;
			WrestlerDraw_SelectDelay_Costume = script_dialog_SelectCostume.result_num;
			before_num = script_dialog_SelectCostume.result_num;
		}

		// While the child dialog is open, the info window previews the highlighted costume and the
		// result is Selecting.
		if ( script_dialog_SelectCostume.flg_Active ) {
			Dialog_WrestlerInfo.inst.Update_CostumeInfo( selectedWrestler, script_dialog_SelectCostume.result_num, true);
			return CosSelectResult.Selecting;
		}

		// 結果に応じた情報を記録

		CosSelectResult ret;

		// Cancel reverts the portrait and info to costume 0 and sends the sequence back to the
		// list. OK stores result_costume_num. Both outcomes destroy the child dialog and clear the
		// reference.
		if ( script_dialog_SelectCostume.flg_Cancel) {

			WrestlerDraw_SelectDelay = 0.01f;
			WrestlerDraw_SelectDelay_WresetlerId = selectedWrestler;
			WrestlerDraw_SelectDelay_Costume = 0;

			Dialog_WrestlerInfo.inst.Update_CostumeInfo( selectedWrestler, 0, false );
			ret = CosSelectResult.Cancelled;	// 選手選択から再開

        } else {
			// OKが選ばれたら の処理
			Dialog_WrestlerInfo.inst.Update_CostumeInfo( selectedWrestler, script_dialog_SelectCostume.result_num, false );

			result_costume_num = script_dialog_SelectCostume.result_num;
			ret = CosSelectResult.Selected;

		}

		Destroy(script_dialog_SelectCostume.gameObject);
		script_dialog_SelectCostume = null;
		return ret;
	}

	void UpdateOrgName( int org_id ) {

		string name = string.Empty;

		// Normal mode reads organizationList by ID with a range check and leaves the name empty
		// outside it. FirePromoter asks FP_ProgressData for the name.
		if( menuMode == MenuMode.Normal ){
			var org_list = SaveData.inst.organizationList;
			if (org_id >= 0 && org_id < org_list.Count) {
				name = org_list[org_id].longName;
			}
		} else {
			var progressData = FP_ProgressData.GetCurrent();// FP情報を参照
			name = progressData.Get_OrgName (org_id, 1, false);
		}
		Ngui_Lib.setText(Obj_OrganizationName, name);
	}

	void UpdateGroupName( int group_id ) {
		
		string name = string.Empty;

		// -1, the first entry of every group list, shows the localized "all" text.
		if( group_id < 0 ){
			name = StringData.SelectAll[language];
		} else if( menuMode == MenuMode.Normal ){
			var group_list = SaveData.inst.groupList;
			if (group_id < group_list.Count) {
				name = group_list[group_id].longName;
			}
		} else {
			// FP情報を参照
			var progResData = FP_ProgressData.GetCurrent();
			// FirePromoter resolves the group name through the organization currently at
			// select_organization, so that index must be valid here.
			int org_id = WrestlerSelectCommon.selectableOrgList[select_organization];
			FP_OrgData orgData = progResData.orgList[org_id];
			name = orgData.Get_GroupName (group_id, 1);
		}
		Ngui_Lib.setText(Obj_GroupName, name);
	}

	void Change_Label() {
		// Confirmation focus matches no case, so the labels and arrow cursors keep whatever state
		// they had.
		switch (menuFocus) {
		case MenuFocus.Org:
			Ngui_Lib.Change_FontColor(Obj_OrganizationName, Color.red);
			Ngui_Lib.Change_FontColor(Obj_GroupName, Color.white);
			Obj_Cursor_Organization.SetActive(true);
			Obj_Cursor_Group.SetActive(false);
			break;
		case MenuFocus.Group:
			Ngui_Lib.Change_FontColor(Obj_OrganizationName, Color.white);
			Ngui_Lib.Change_FontColor(Obj_GroupName, Color.red);
			Obj_Cursor_Organization.SetActive(false);
			Obj_Cursor_Group.SetActive(true);
			break;
		case MenuFocus.Wrestler:
			Ngui_Lib.Change_FontColor(Obj_OrganizationName, Color.white);
			Ngui_Lib.Change_FontColor(Obj_GroupName, Color.white);
			Obj_Cursor_Organization.SetActive(false);
			Obj_Cursor_Group.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// 指定した団体の選手一覧に更新
	/// </summary>
	/// <param name="org_id"></param>
	/// <param name="group_id"></param>
	public void ChangePage_Org(int org_id, int group_id) {
		// Builds the organization's full list, resets the marks, the group list and the sort key,
		// and selects the "all" entry. If group_id is in the new group list, the list is narrowed
		// to it through ChangePage_Group. Finally the cursor goes to 0 with a forced info refresh,
		// and the scroll goes to the top.
		UpdateOrgName( org_id );
		if (menuMode == MenuMode.Normal) {
			WrestlerSelectCommon.MakeWrestlerList_Org(org_id, SelectionEditPoint, isSecond, isEditMode);
		} else {
			WrestlerSelectCommon.MakeWrestlerList_FP(org_id, -1, false, false);
		}

		InitScrollBar();	// WrestlerSelectCommon.wrestlerlist.Countが変わる可能性があるので初期化

		// The marks are sized to the new list, so marks from the previous page are dropped.
		// selectedWrestlers keeps the IDs.
		isSelected = new bool[WrestlerSelectCommon.wrestlerlist.Count];

		Change_Label();

		belong_grouplist = MakeGroupList(org_id);

		sort_count = 0;

		currentGroupIdx = 0;
		// Watching非現役が　Singlesにあるときに Mixedに映ったときに問題になることがある
		if (group_id >= 0) {
			int groupindex = belong_grouplist.IndexOf(group_id);
			if (groupindex >= 0) {
				currentGroupIdx = groupindex;
				ChangePage_Group(group_id);
			}
		}

		// 所属一覧を更新
		UpdateGroupName(belong_grouplist[currentGroupIdx]);
		SetCursorPos(0, true);
		scrollTop = 0;
		UpdateWrestlerListUI();
		Calc_ScrollBar();
	}

	/// <summary>
	/// 指定した所属の選手一覧に更新
	/// </summary>
	/// <param name="group_id"></param>
	private void ChangePage_Group(int group_id) {
		UpdateGroupName(group_id);
		Change_Label();

        // -1 reloads the whole organization's list, as ChangePage_Org does. Any other ID filters
        // by group in Normal mode, or by organization and group index in FirePromoter mode.
        if (group_id < 0) {
            int org_id = WrestlerSelectCommon.selectableOrgList[select_organization];
            if (menuMode == MenuMode.Normal) {
                WrestlerSelectCommon.MakeWrestlerList_Org(org_id, SelectionEditPoint, isSecond, isEditMode);
            } else {
                WrestlerSelectCommon.MakeWrestlerList_FP(org_id, -1, false, false);
            }
            scrollBar.Init( null, WrestlerSelectCommon.wrestlerlist.Count / 2 +1, VisibleRaw, -30 );
           	isSelected = new bool[WrestlerSelectCommon.wrestlerlist.Count];
        } else {
			if (menuMode == MenuMode.Normal) {
                WrestlerSelectCommon.MakeWrestlerList_Group(group_id, isEditMode);
			} else {
				int org_id = WrestlerSelectCommon.selectableOrgList[select_organization];
				WrestlerSelectCommon.MakeWrestlerList_FP(org_id, group_id, false, false);
			}

			InitScrollBar();	// WrestlerSelectCommon.wrestlerlist.Countが変わる可能性があるので初期化
			isSelected = new bool[WrestlerSelectCommon.wrestlerlist.Count];
			sort_count = 0;
        }

		// Every group change restarts at the first wrestler with the list scrolled to the top.
		SetCursorPos(0, true);
		scrollTop = 0;
		UpdateWrestlerListUI();

		Calc_ScrollBar();
	}

	//---------------------------
	//カーソルを左か右に移動させる。
	//---------------------------
	private void Select_Common()
	{
		// Vertical navigation while focus is on the org or group row. Up from Org (the enum goes
		// to -1) wraps to the last wrestler, or to Group if the list is empty. Down, or Confirm,
		// from Group lands on wrestler 0, or wraps to Org if the list is empty. SetCursorPos runs
		// before ChangeMenuFocus so that ResetScrollPos sees the new cursor.
		if(wait_time > 0)
		{
			wait_time -= Time.deltaTime;
			Select_Common_FixedCheck();
			return;
		}

		if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			menuFocus--;

			// After a vertical move, 0.1 s must pass before the next move is read.
			wait_time = 0.1f;
            if ((int)menuFocus < 0) {		// 選択対象をのカテゴリをオーバーしたか
                if (WrestlerSelectCommon.wrestlerlist.Count == 0) {
                    menuFocus = MenuFocus.Group;
                } else {
                    SetCursorPos(WrestlerSelectCommon.wrestlerlist.Count - 1);
                    ChangeMenuFocus(MenuFocus.Wrestler);
                }
            }
			Change_Label();
		}
		else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown) || GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
		{
			if( GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm) ){
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			}else{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			}
            menuFocus++;

			wait_time = 0.1f;
			if( menuFocus == MenuFocus.Wrestler){		// 選択対象をのカテゴリをオーバーしたか
                if (WrestlerSelectCommon.wrestlerlist.Count == 0) {
                    menuFocus = MenuFocus.Org;
                } else {
                    SetCursorPos(0);
                    ChangeMenuFocus(MenuFocus.Wrestler);
                }
			}
			Change_Label();
		}

		Select_Common_FixedCheck();
	}

	private void Select_Common_FixedCheck() {
		// When a direction is released while a portrait is pending, the remaining delay is cut to
		// 0.01 s, so the portrait loads as soon as the player stops.
		if (GamePadMan.GetButtonUp(padPort, ButtonAct.CursorUp) ||
			GamePadMan.GetButtonUp(padPort, ButtonAct.CursorDown) ||
            GamePadMan.GetButtonUp(padPort, ButtonAct.CursorLeft) ||
            GamePadMan.GetButtonUp(padPort, ButtonAct.CursorRight))
        {
			if( WrestlerDraw_SelectDelay > 0 && WrestlerDraw_SelectDelay_WresetlerId != WrestlerID.Invalid )
            {
				WrestlerDraw_SelectDelay = 0.01f;
			}
		}
	}

	//---------------------------
	//左右ボタンによる所属・団体の選択
	//---------------------------
	private void Select_OrgStableList()
	{

		// Organization--------------------------------------------------------------
		if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.PrevPage))
		{	
			// With one organization or none there is nothing to switch to. Otherwise the index
			// wraps and focus moves to the org row so the highlight follows the change.
			if (WrestlerSelectCommon.selectableOrgList.Count <= 1) {
				return;
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			ReqAnm_OrgStableButton( OrgStableButton.Left );
			select_organization--;
			if (select_organization < 0) {
				select_organization =  WrestlerSelectCommon.selectableOrgList.Count - 1;
			}

			int org_id = WrestlerSelectCommon.selectableOrgList[select_organization];
			menuFocus = MenuFocus.Org;
			ChangePage_Org(org_id,-1);
		}		
		else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.NextPage))
		{
			if (WrestlerSelectCommon.selectableOrgList.Count <= 1) {
				return;
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			ReqAnm_OrgStableButton( OrgStableButton.Right );
			select_organization++;
			if (select_organization > WrestlerSelectCommon.selectableOrgList.Count - 1) {
				select_organization = 0;
			}
			
			int org_id = WrestlerSelectCommon.selectableOrgList[select_organization];
			menuFocus = MenuFocus.Org;
			ChangePage_Org(org_id,-1);
		}

		// Stable--------------------------------------------------------------
		else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.RShoulder2))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			ReqAnm_OrgStableButton( OrgStableButton.Right );
			// Shoulder buttons cycle the groups with wrap-around. For example, with "all" plus 3
			// groups, index 3 moves right to 0. Focus moves to the group row.
			currentGroupIdx++;	
			if( currentGroupIdx > belong_grouplist.Count - 1 ){
				currentGroupIdx = 0;
			}
			int group_id = belong_grouplist[ currentGroupIdx ];
			menuFocus = MenuFocus.Group;
			ChangePage_Group( group_id );	
		}
		else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.LShoulder2))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			ReqAnm_OrgStableButton( OrgStableButton.Left );
			currentGroupIdx--;		
			if( currentGroupIdx < 0 ){
				currentGroupIdx = belong_grouplist.Count - 1;
			}
			int group_id = belong_grouplist[ currentGroupIdx ];
			menuFocus = MenuFocus.Group;
			ChangePage_Group( group_id );
		}

	}

	/// <summary>
	/// 団体の一覧用ボタン操作
	/// </summary>
	private void Select_OrganizationList()
	{
		FP_ProgressData data = FP_ProgressData.GetCurrent();

		Select_Common();
		// Left/right on the org row do the same as the page keys but leave focus where it is.
		// Select_Common runs first on the same frame.
		if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft))
		{
			if (WrestlerSelectCommon.selectableOrgList.Count <= 1) {
				return;
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			ReqAnm_OrgStableButton( OrgStableButton.Left );
			select_organization--;
			if (select_organization < 0) {
				select_organization =  WrestlerSelectCommon.selectableOrgList.Count - 1;
			}

			int org_id = WrestlerSelectCommon.selectableOrgList[select_organization];
			ChangePage_Org(org_id,-1);
		}
		else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight))
		{
			if (WrestlerSelectCommon.selectableOrgList.Count <= 1) {
				return;
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			ReqAnm_OrgStableButton( OrgStableButton.Right );
			select_organization++;
			if (select_organization > WrestlerSelectCommon.selectableOrgList.Count - 1) {
				select_organization = 0;
			}
	
			int org_id = WrestlerSelectCommon.selectableOrgList[select_organization];
			ChangePage_Org(org_id,-1);

		}
	}

	
	private void Select_GroupList()
	{
		Select_Common();
		// A list holding only the "all" entry has nothing to cycle.
		if (belong_grouplist.Count == 1) {	// 現在リストに何も入ってないのならコントロール出来ない
			return;
		}
		if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			currentGroupIdx++;
			if (currentGroupIdx > belong_grouplist.Count - 1)
				currentGroupIdx = 0;
				
			ReqAnm_OrgStableButton( OrgStableButton.Right );	// ボタンアニメ
			int group_id = belong_grouplist[currentGroupIdx];
			ChangePage_Group(group_id);
		}
		else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			currentGroupIdx--;
			if (currentGroupIdx < 0)
				currentGroupIdx = belong_grouplist.Count - 1;

			ReqAnm_OrgStableButton( OrgStableButton.Left );	// ボタンアニメ
			int group_id = belong_grouplist[currentGroupIdx];
			ChangePage_Group(group_id);
		}
	}

	/// <summary>
	/// カーソルの詰めと表示更新を行う
	/// </summary>
	/// <param name="menu_focus">Menu focus.</param>
	private void ChangeMenuFocus( MenuFocus menu_focus ) {

		// ResetScrollPos runs before the redraw so that the cursor row is inside the window when
		// UpdateWrestlerListUI draws it.
		menuFocus = menu_focus;
		ResetScrollPos();

		Change_Label();
		Calc_ScrollBar();
		UpdateWrestlerListUI();
	}

	/// <summary>
	/// 選手一覧の選択処理
	/// </summary>
	/// <returns><c>true</c>, if wrestler list was selected, <c>false</c> otherwise.</returns>
	private bool Select_WrestlerList()
	{
		// Handles the list: Confirm picks or toggles, X cycles the sort, Start jumps to a random
		// index, and the four directions move the cursor or leave the list at its edges. Returns
		// true only for a single-select pick.
		if(wait_time > 0) {
			wait_time -= Time.deltaTime;
			Select_WrestlerList_FixedCheck();
			return false;
		}

		if(!isDecisionDisabled && GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm)){

			// An empty list or an unavailable (grayed) wrestler ignores Confirm without any sound.
			if ( WrestlerSelectCommon.wrestlerlist.Count == 0 ){
				return false;
			}

			var wid = Get_WrestlerID();

			if( IsAvailableWrestlerButton( wid ) == false ){
				return false;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

			// 複数選択する場合
			if (isMultiSelect) {
				WrestlerSelected_Multi ( wid );
	            return false;
			}

			return true;	// 決定完了と見なす

		} else if(GamePadMan.GetButtonDown(padPort, ButtonAct.XButton)) {

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			sort_count++;
			if(sort_count > 2) {
				sort_count = 0;
			}

			// Sort reorders wrestlerlist, so the marks are saved by ID and reapplied to the new
			// order. The cursor keeps its index, and the forced refresh shows whichever wrestler
			// now sits there.
			List<WrestlerID> marked = new List<WrestlerID>();
			for (int i = 0; i < isSelected.Length; i++) {
				if (isSelected[i]) {
					marked.Add(WrestlerSelectCommon.wrestlerlist[i].id);
				}
			}
            WrestlerSelectCommon.Sort(sort_count);
			for (int i = 0; i < isSelected.Length; i++) {
				isSelected[i] = marked.Contains(WrestlerSelectCommon.wrestlerlist[i].id);
			}
			SetCursorPos(Cursor_Pos, true);
			UpdateWrestlerListUI();
			Calc_ScrollBar();

        } else if(GamePadMan.GetButtonDown(padPort, ButtonAct.Start)) {
			if ( WrestlerSelectCommon.selectableWrestlerList.Count == 0 ){
				return false;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			// Picks an index in 0..selectableWrestlerList.Count - 1 and shifts scrollTop by whole
			// rows toward it. For example, with scrollTop 0, index 25 is beyond slot 22, so diff
			// is 3, rounded to 4, giving 2 rows and a window of rows 2 to 12. With scrollTop 10,
			// index 5 gives diff -15, rounded to -16, giving -8 and a scrollTop of 2.
			Cursor_Pos = UnityEngine.Random.Range(0, WrestlerSelectCommon.selectableWrestlerList.Count);
			
			// スクロールを調整
			int diff = 0;
			if (Cursor_Pos < scrollTop * 2) {
				diff = Cursor_Pos - scrollTop * 2;
				if (diff % 2 != 0) {
					--diff;
				}
				diff = diff / 2;
			}
			if(Cursor_Pos > (scrollTop + VisibleRaw) * 2) {
				diff = Cursor_Pos - (scrollTop+VisibleRaw) * 2;
				if( diff % 2 != 0 ) {
					++diff;
				}
				diff = diff / 2;
			}
			scrollTop = scrollTop + diff;
			if (scrollTop < 0) scrollTop = 0;

			SetCursorPos(Cursor_Pos, true);
			UpdateWrestlerListUI();

        } else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

			// From the first entry, left leaves the list. Multi-select goes to OK when something
			// is selected and to Cancel otherwise; single-select goes to the group row.
			if(Cursor_Pos == 0) {
                if (isMultiSelect) {
                    if( selectedWrestlers.Count > 0 ){
                    	curPos_Confirm = ConfirmButton.OK;
                    }else{
						curPos_Confirm = ConfirmButton.Cancel;
                    }
					ChangeMenuFocus(MenuFocus.Confirmation);
                }else{
					ChangeMenuFocus(MenuFocus.Group);
                }
            } else {
				SetCursorPos(Cursor_Pos - 1);
			}

            UpdateWrestlerListUI();

        } else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			// From the last entry, right goes to Cancel in multi-select and to the org row in
			// single-select.
			if(Cursor_Pos == ( WrestlerSelectCommon.wrestlerlist.Count - 1 ) ) {
                if (isMultiSelect) {
					curPos_Confirm = ConfirmButton.Cancel;
					ChangeMenuFocus(MenuFocus.Confirmation);
                } else {
					ChangeMenuFocus(MenuFocus.Org);
				}
            } else {
				SetCursorPos(Cursor_Pos + 1);
			}

            UpdateWrestlerListUI();

        } else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

			int selectingLine = Cursor_Pos / 2;		// 現在 何行目を触っているのか

			// From the top row, up leaves the list. In multi-select the right column goes to OK
			// when something is selected; everything else goes to Cancel, or to the group row in
			// single-select.
			if (selectingLine == 0) {
				if (isMultiSelect) {
					if (Cursor_Pos % 2 == 1 && selectedWrestlers.Count > 0) {
						curPos_Confirm = ConfirmButton.OK;
					} else {
						curPos_Confirm = ConfirmButton.Cancel;
					}
					ChangeMenuFocus(MenuFocus.Confirmation);
				} else {
					ChangeMenuFocus(MenuFocus.Group);
				}
            } else {
				SetCursorPos(Cursor_Pos - 2);
			}

            UpdateWrestlerListUI();

        } else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

			int selectingLine = Cursor_Pos / 2;		// 現在何行目を触っているのか

			// (Count - 1) / 2 is the last row; with 23 wrestlers that is row 11. Down from there
			// leaves the list like up does from row 0, but single-select goes to the org row.
			if (selectingLine >= (WrestlerSelectCommon.wrestlerlist.Count - 1) / 2) {
				if (isMultiSelect) {
					if (Cursor_Pos % 2 == 1 && selectedWrestlers.Count > 0 ) {
						curPos_Confirm = ConfirmButton.OK;
					} else {
						curPos_Confirm = ConfirmButton.Cancel;
					}
					ChangeMenuFocus(MenuFocus.Confirmation);
				} else {
					ChangeMenuFocus( MenuFocus.Org );
				}
            } else {
				SetCursorPos(Cursor_Pos + 2);
			}

            UpdateWrestlerListUI();

        }

		Select_WrestlerList_FixedCheck();
		return false;
	}

	private void Select_WrestlerList_FixedCheck() {
		// Same shortcut as Select_Common_FixedCheck, and it also fires on releasing Start or X,
		// since both of those move the cursor too.
		if (GamePadMan.GetButtonUp(padPort, ButtonAct.CursorUp) ||
			GamePadMan.GetButtonUp(padPort, ButtonAct.CursorDown) ||
			GamePadMan.GetButtonUp(padPort, ButtonAct.CursorLeft) ||
			GamePadMan.GetButtonUp(padPort, ButtonAct.CursorRight) ||
			GamePadMan.GetButtonUp(padPort, ButtonAct.Start) ||
			GamePadMan.GetButtonUp(padPort, ButtonAct.XButton))
		{
			if( WrestlerDraw_SelectDelay > 0 && WrestlerDraw_SelectDelay_WresetlerId != WrestlerID.Invalid )
            {
				WrestlerDraw_SelectDelay = 0.01f;
			}
		}
	}

	private bool SelectConfirmButton() {
		// Reads input from any pad, not only padPort. Confirm finishes the dialog, with flg_Cancel
		// when Cancel is current. Cancel first moves to the Cancel button and finishes on a second
		// press.
		if (wait_time > 0) {
			wait_time -= Time.deltaTime;
			return false;
		}

		if (GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm )
		) {
			// 決定
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			if (curPos_Confirm == ConfirmButton.Cancel) {
				flg_Cancel = true;
			}
			return true;
		} else if (GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel )) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
			if (curPos_Confirm == ConfirmButton.Cancel) {
				flg_Cancel = true;
				return true;
			} else {
				curPos_Confirm = ConfirmButton.Cancel;
				return false;
			}
		} else if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorLeft ) 
			|| GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorRight )) {

			// Left/right switch between the two buttons only when something is selected, so OK
			// cannot be reached with an empty selection.
			if( selectedWrestlers.Count <= 0 ){
				return false;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			if (curPos_Confirm == ConfirmButton.Cancel) {
				if( selectedWrestlers.Count > 0 ){
					curPos_Confirm = ConfirmButton.OK;
				}
			} else if (curPos_Confirm == ConfirmButton.OK) {
				curPos_Confirm = ConfirmButton.Cancel;
			}
			return false;
		} else if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp )) {
			if ( WrestlerSelectCommon.wrestlerlist.Count == 0 ){
				return false;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

			// Up returns to the last row, keeping the column. From Cancel it goes to the left
			// cell: with 22 wrestlers that is index 20, and with 23 it is index 22, the lone last
			// entry. From OK it goes to the final index.
			if (curPos_Confirm == ConfirmButton.Cancel) {
				if ( WrestlerSelectCommon.wrestlerlist.Count % 2 == 0 ) {
					Cursor_Pos =  WrestlerSelectCommon.wrestlerlist.Count - 2;
				} else {
					Cursor_Pos =  WrestlerSelectCommon.wrestlerlist.Count - 1;
				}
			} else {
				Cursor_Pos =  WrestlerSelectCommon.wrestlerlist.Count - 1;
			}

			ChangeMenuFocus(MenuFocus.Wrestler);
			return false;
		} else if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown )) {
			if ( WrestlerSelectCommon.wrestlerlist.Count == 0 ){
				return false;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

			// Down returns to the top row, index 0 under Cancel and 1 under OK. A one-wrestler
			// list clamps this to 0.
			if (curPos_Confirm == ConfirmButton.Cancel) {
				Cursor_Pos = 0;
			} else {
				Cursor_Pos = 1;
			}
			if (Cursor_Pos >= WrestlerSelectCommon.wrestlerlist.Count) {
				Cursor_Pos = WrestlerSelectCommon.wrestlerlist.Count - 1;
			}

			ChangeMenuFocus(MenuFocus.Wrestler);
			return false;
		}

		return false;
	}

	/// <summary>
	/// 所属一覧を作成する
	/// </summary>
	/// <param name="org_id"></param>
	List<int> MakeGroupList(int org_id) {
		// Entry -1, meaning all groups, always comes first. Normal mode adds the group IDs from
		// dispOrder_Group whose organizationID matches, in display order. FirePromoter adds
		// indices 0..group.Count - 1 of the organization, or nothing when org_id is out of range.
		List<int> group_list =  new List<int>();
		group_list.Add(-1);		// ALLのGroup番号

		if (menuMode == MenuMode.Normal) {
			SaveData leSaveData = SaveData.inst;
			for (int list_index = 0; list_index < leSaveData.dispOrder_Group.Count; list_index++) {
				int group_id = leSaveData.dispOrder_Group[list_index];
				if (leSaveData.groupList[group_id].organizationID == org_id) {
					group_list.Add(group_id);
				}
			}
		} else {
			// FP情報を参照
			FP_ProgressData data = FP_ProgressData.GetCurrent();

			if (org_id >= 0 && org_id <= data.orgList.Count - 1) {
				for (int i = 0; i < data.orgList[org_id].group.Count; i++) {
					group_list.Add(i);
				}
			}
		}

		return group_list;
	}


	/// <summary>
	/// 団体・所属変更可能なボタンのボタンアニメーション
	/// </summary>
	void Update_OrgStableButton()
	{
        // Once the 0.15 s timer set by ReqAnm_OrgStableButton runs out, all four arrows return to
        // the "on" texture.
        if (change_time > 0) {
            change_time -= Time.deltaTime;

            if (change_time < 0) {
                change_time = 0;

                ngui.changeTexture(Obj_Cursor_Organization_Left, "button_Left_on");
                ngui.changeTexture(Obj_Cursor_Group_Left, "button_Left_on");
                ngui.changeTexture(Obj_Cursor_Organization_Right, "button_Right_on");
                ngui.changeTexture(Obj_Cursor_Group_Right, "button_Right_on");
            }
        }
	}

	/// <summary>
	/// 螢光ボタンアニメーションリクエスト
	/// </summary>
	void ReqAnm_OrgStableButton( OrgStableButton btn ) {

		// The pressed side shows "off" and the other side "on" on both the org and the group
		// arrows, whichever row caused it, for 0.15 s.
		switch( btn ) {
		case OrgStableButton.Left:
			change_time = 0.15f;

			ngui.changeTexture(Obj_Cursor_Organization_Left, "button_Left_off");
			ngui.changeTexture(Obj_Cursor_Group_Left, "button_Left_off");
			ngui.changeTexture(Obj_Cursor_Organization_Right, "button_Right_on");
			ngui.changeTexture(Obj_Cursor_Group_Right, "button_Right_on");

			break;
		case OrgStableButton.Right:
			change_time = 0.15f;

			ngui.changeTexture(Obj_Cursor_Organization_Left, "button_Left_on");
			ngui.changeTexture(Obj_Cursor_Group_Left, "button_Left_on");
			ngui.changeTexture(Obj_Cursor_Organization_Right, "button_Right_off");
			ngui.changeTexture(Obj_Cursor_Group_Right, "button_Right_off");
			break;
		}
	}

	/// <summary>
	/// 選択可能な選手ボタンかどうか
	/// </summary>
	/// <returns><c>true</c>, if available wrestler button was ised, <c>false</c> otherwise.</returns>
	/// <param name="wid">Wid.</param>
	bool IsAvailableWrestlerButton( WrestlerID wid ){

		// In viewing mode every wrestler counts as available, so nothing is grayed.
		if (isDecisionDisabled) {
			return true;	// 決定不可の場合はすべて選択可能にする
		}

		// The progress data is read in both modes, because the exclusion flags below are checked
		// against its lists in Normal mode as well.
		var progressData = FP_ProgressData.GetCurrent();

		// Normal mode rejects wrestlers that DataBase reports as unavailable with respect to
		// downloadable content. FirePromoter rejects wrestlers already entered in a match or whose
		// state is not OK.
		if( menuMode == MenuMode.Normal ){
			if( DataBase.IsAvailableWrestler_RegardingDLC ( wid, isEditMode ) == false ){
				return false;
			}
		} else {
			// 試合エントリーされている選手・非現役以外のステータスの選手は選択不可
			FP_WrestlerData data = progressData.GetFPWrestlerData( wid );
			if ( data.isMatchEntry ) {
				return false;
			}

			if ( data.state != FP_WrestlerState.OK ) {
				return false;
			}
		}
		
		// 排他する選手（契約を持ちかけて断られた選手、参戦交渉で失敗した選手、参戦交渉で成功しなかった選手
		//  =試合にエントリーされていない場合）は選択不可
		if ((excludedWrestler & ExcludedWrestler.FailedToInvite)!=0
			&& progressData.wrestlerList_FailedToInvite.IndexOf ( wid ) >= 0) {
			return false;
		}
		if ((excludedWrestler & ExcludedWrestler.FailedToParticipate)!=0
			&& progressData.wrestlerList_FailedToParticipate.IndexOf ( wid ) >= 0) {
			return false;
		}
		if ((excludedWrestler & ExcludedWrestler.FailedToOfferContract)!=0) {
			if( progressData.wrestlerList_FailedToOfferContract.IndexOf ( wid ) >= 0) {
				return false;
			}
			int org_id = progressData.GetWrestlerOrgID ( wid );
			if (org_id >= 0 && org_id == progressData.crossPromotionOpponentOrg) {
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// 選手一覧ボタンの色決定
	/// </summary>
	/// <param name="btn"></param>
	/// <param name="wlist_index"></param>
	void UpdateWrestlerButtonColor( GameObject btn, int wlist_index ) {
		// Unavailable wrestlers get a gray plate and label. Otherwise, in multi-select, a marked
		// entry gets a red label.
		Color col_plane = Color.white;
		Color col_label = Color.white;

		WrestlerID wid = WrestlerSelectCommon.wrestlerlist[wlist_index].id;
		if( IsAvailableWrestlerButton( wid ) == false ){
			col_plane = Color.gray;
			col_label = Color.gray;
		}
		else if (isMultiSelect && wlist_index < WrestlerSelectCommon.wrestlerlist.Count && isSelected[wlist_index]) { // 現在選択している場合は赤文字にする
			col_label = Color.red;
		}
		Ngui_Lib.change_color(btn, col_plane);
       	Ngui_Lib.Change_FontColor(btn.transform.Find("Label").gameObject, col_label);
	}

    private WrestlerID Get_WrestlerID() {
        // Returns WrestlerID.Invalid for an empty list; otherwise the wrestler under the cursor.
        if (WrestlerSelectCommon.wrestlerlist.Count == 0) {
            return WrestlerID.Invalid;
        } else {
            return WrestlerSelectCommon.wrestlerlist[Cursor_Pos].id;
        }
    }

	#region シーケンス処理

	void Update_WrestlerSelecting(){
		// Runs only on a finishing input. Single-select stores the ID and the current group ID,
		// and may divert to costume selection. Multi-select results are already in
		// selectedWrestlers. A cancel skips straight to EndWait.
		if (UserInput() == false) {
			return;
		}

		if (!flg_Cancel) {

			var wid = Get_WrestlerID();

			if (isMultiSelect) {
				// 複数選択の場合
			} else {
				// 単体選択の場合
				selectedWrestler = wid;
				selectedGroupID = belong_grouplist[currentGroupIdx];

				if (IsNecessaryCostumeSelect (selectedWrestler)) {
					OpenCostumeSelector ();
					seq = Seq.CostumeSelect;
					return;
				}
			}
		}

		flg_SettingFinish = true;
		delay = 0;
		seq = Seq.EndWait;
		// In edit mode a confirmed pick sets flg_Result and clears flg_Active at once. EndWait
		// then stays parked, because it refuses to advance while flg_Result is true.
		if (isEditMode && !flg_Cancel) {
			flg_Result = true;
            flg_Active = false;	// 編集ページに戻るので選択は抜ける
		}
	}

    /// <summary>
    /// 現在フォーカスがあるボタンを取得する。どれにもフォーカスがない場合はUnknownを返す。
    /// </summary>
    public Dialog_WrestlerSelect.ConfirmButton GetActiveConfirmButton()
    {
        // Lets other code see whether Cancel or OK is highlighted. Any other focus gives Unknown.
        if (menuFocus == MenuFocus.Confirmation)
        {
            return curPos_Confirm;
        }
        return Dialog_WrestlerSelect.ConfirmButton.Unknown;
    }

	/// <summary>
	/// Phases in the order Update runs them. seq starts at WaitFadeIn as the first value, and
	/// CostumeSelect can return to WrestlerSelect on cancel.
	/// </summary>
	enum Seq{
		WaitFadeIn,
		WrestlerSelect,
		CostumeSelect,
		EndWait,
		DeleteElementWait,
		WaitFadeOut,
		End
	}

	#endregion

	// Update is called once per frame
	void Update () {

		switch (seq) {
		// Also reveals the portrait once, through Update_WrestlerModel, when the fade-in
		// completes.
		case Seq.WaitFadeIn:
			if( Update_AlphaAnim( false ) ){
				// 立ち絵表示
				Update_WrestlerModel();
				seq = Seq.WrestlerSelect;
			}
			break;

		case Seq.WrestlerSelect:

			Update_WrestlerSelecting();
			if (isMultiSelect) {
				// The confirm buttons are redrawn every frame in multi-select so that the
				// highlight and the OK color follow focus and selection changes.
				UpdateConfirmButtons();
			}
			break;

		case Seq.CostumeSelect:

			var select_ret = check_Dialog_SelectCostume();
			if (select_ret == CosSelectResult.Selected) {

				delay = 0;
				seq = Seq.EndWait;
				flg_SettingFinish = true;

			} else if (select_ret == CosSelectResult.Cancelled) {
				seq = Seq.WrestlerSelect;	// 選手選択を継続
			}
			break;

		case Seq.EndWait:
			// 編集モード時にExtra追加された場合はここから先に進まない様にストップする
			if ( flg_Result ) {
				break;
			}

			// ロード中の選手がいたらそれが完了するまでEndPageに出来ない
			// 先に決定押したけどモデルが見えないだとか

			flg_SettingFinish = false;

			// If a portrait is still loading, the next phase is entered at once and waits there.
			// Otherwise EndWait lingers just over 0.1 s.
			if (script_WrestlerDraw_Dialog.IsLoadingWrestler(0)) {
				seq = Seq.DeleteElementWait;
			}
			else{
				delay += Time.deltaTime;
				if( delay > 0.1f ){
					seq = Seq.DeleteElementWait;
				}
			}
			break;

		case Seq.DeleteElementWait:
			// The portrait is erased only after its load has finished.
			// flg_SettingFinishAndDeleteWrestler is true for exactly one frame, because
			// WaitFadeOut clears it on the next frame.
			if (script_WrestlerDraw_Dialog.IsLoadingWrestler(0) == false) {
				DeleteElement();
				seq = Seq.WaitFadeOut;
				flg_SettingFinishAndDeleteWrestler = true;
			}
			break;

		case Seq.WaitFadeOut:

			flg_SettingFinishAndDeleteWrestler = false;
			// 立ち絵消滅ー
			script_WrestlerDraw_Dialog.WrestlerLoadIcon[0].SetActive( false );

			// フェードアウト処理
			if( Update_AlphaAnim( true ) ){
				// flg_Active turning false is the signal that the dialog is done and its result
				// fields can be read.
				flg_Active = false;
				seq = Seq.End;
			}
			break;


		case Seq.End:
			break;

		}



		// WrestlerDraw_SelectDelayの処理
		if( seq == Dialog_WrestlerSelect.Seq.WrestlerSelect || seq == Dialog_WrestlerSelect.Seq.CostumeSelect)
        {
			if( WrestlerDraw_SelectDelay > 0 )
            {
				WrestlerDraw_SelectDelay -= Time.deltaTime;

				if( WrestlerDraw_SelectDelay <= 0 )
                {
					if ( (int)WrestlerDraw_SelectDelay_WresetlerId < 0 )
                    {
						script_WrestlerDraw_Dialog.Draw( false );	// 立ち絵を消す

						WrestlerDraw_SelectDelay = 0;
						WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;
					
					} else if( script_WrestlerDraw_Dialog.IsLoadingWrestler(0) )
                    {
						WrestlerDraw_SelectDelay = 0.01f;	// ロード中は待つ
					
					}else{

						// フルデータの場合の位置調整
						WrestlerDraw_Dialog.POS_TYPE set_pos_type;
						Vector3 default_pos = script_WrestlerDraw_Dialog.WrestlerLoadIcon [0].transform.localPosition;
						if( menuMode == MenuMode.Normal ){
							set_pos_type = WrestlerDraw_Dialog.POS_TYPE.DIALOG1;
							default_pos.x = (-385.2f);
						} else {
							set_pos_type = WrestlerDraw_Dialog.POS_TYPE.DIALOG_ORG_LEFT;
							default_pos.x = (-494.3f);
						}
						
						// 立ち絵を表示する
						script_WrestlerDraw_Dialog.Draw(true);
                        script_WrestlerDraw_Dialog.Set_Async(0, WrestlerDraw_SelectDelay_WresetlerId, set_pos_type, WrestlerDraw_SelectDelay_Costume, PlDirEnum.Right);

						// 立ち絵の表示位置を設定
						script_WrestlerDraw_Dialog.WrestlerLoadIcon[0].transform.localPosition = default_pos;

						WrestlerDraw_SelectDelay = 0;
						WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;
					}

				}
			}
        }

	}
}
