using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Dialog選手選択ウィンドウ
/// </summary>
public class Dialog_WrestlerSelect_Multi : MonoBehaviour {

	/// <summary>
	/// Number of name plates in the visible wrestler list; Awake builds that many plates, and all
	/// scroll math treats scrollPos_Top as ranging from 0 to Select_Max minus this value.
	/// </summary>
	const            int DISP_SELECT_BUTTON         = 11;

	/// <summary>
	/// Set in Awake and cleared in Delete, so other scripts reach the open dialog through it and
	/// must treat null as "no dialog".
	/// </summary>
	public           static  Dialog_WrestlerSelect_Multi inst;             //インスタンス
	/// <summary>
	/// Set true in Awake and false only when Update reaches sequence 5 after the fade-out, so a
	/// caller polling this learns the dialog is done.
	/// </summary>
	public           bool    flg_Active;                              //ウィンドウが表示中じゃなく、Updateを行ってるかどうか
	public           bool    flg_Result;                              //1つでも選択するかどうか。最終決定ではない
	/// <summary>
	/// Update copies CurPos_WrestlerSel here when UserInput reports that the entry screen is
	/// finished.
	/// </summary>
	public           int     result_num;                              //選択された番号が入ってる
	public           int     result_costume_num;                      //選択されたコスチューム
	/// <summary>
	/// Set true when the entry screen is left with the cancel button or a right click; while true,
	/// Start_CostumeSelect skips the costume dialog.
	/// </summary>
	public           bool    flg_Cancel;                              //キャンセルしたかどうか
	Ngui_Lib         ngui;                                            //Nguiのクラス
	/// <summary>
	/// Fixed by Init (Normal) or InitFP (FirePromoter); decides which info window, wrestler list
	/// builder and pad list builder every later step uses.
	/// </summary>
	MenuMode         menuMode = MenuMode.Normal;                      //メニューのモード
	/// <summary>
	/// Refreshed from WrestlerSelectCommon.wrestlerlist.Count in UserInput and
	/// UpdateWrestlerSelectCursor; the scrollbar and scroll clamps compare it with
	/// DISP_SELECT_BUTTON.
	/// </summary>
	int              Select_Max = 32;                                 //選択できる選手の数
	/// <summary>
	/// Number of entry rects in use; Select_Rect always wraps inside 0 to Slot_Max - 1 and only
	/// that many plates receive colliders or count toward completion in FP mode.
	/// </summary>
	int              Slot_Max = 1;                                    //エントリーできる選手の数
	/// <summary>
	/// Position used when the centre preview model is drawn; Init uses DIALOG2 and InitFP uses
	/// DIALOG_ORG_CENTER.
	/// </summary>
	WrestlerDraw_Dialog.POS_TYPE centerWrestlerPos = WrestlerDraw_Dialog.POS_TYPE.DIALOG2; //選手のモデルをセンターに表示する場合の座標ポジション
	/// <summary>
	/// Alpha of the whole base plane, kept between 0 and 1 by Update_AlphaAnim.
	/// </summary>
	float            Plane_alpha;                                     //背景のアルファ値
	/// <summary>
	/// Short input lockout after a focus move or an arrow click; Select_Common and
	/// Select_WrestlerList count it down and ignore cursor input while it is positive.
	/// </summary>
	float			 wait_time;    
	GameObject       prefab_ListBox;                                  //リストボックスのプレハブ
	GameObject       prefab_CostumeDialog;                            //コスチュームダイアログのプレハブ
	GameObject       Obj_Base_Plane;                                  //背景のプレーン
	GameObject       Obj_Select_Plane;                                //選択対象になる選手のプレーンのまとめ
	GameObject       objWrestlerInfoWindow;                           //選手情報ウィンドウ
	GameObject       objWrestlerInfoWindow_FP;                        //Fire Promoteの選手情報ウィンドウ
	GameObject       Obj_ScrollBar_Base;                              //スクロールバーのベース
	GameObject       Obj_ScrollBar_Cursor;                            //スクロールバーのカーソル
	GameObject       Obj_OrganizationName;                            //選手の団体名のラベル
	GameObject       Obj_GroupName;                                   //選手のグループ名のラベル
	GameObject       Obj_Cursor_Organization;                         //団体名の矢印ボタン
	GameObject       Obj_Cursor_Organization_Left;                    //団体名の左向きの矢印
	GameObject       Obj_Cursor_Organization_Right;                   //団体名の右向きの矢印
	GameObject       Obj_Cursor_Group;                                //グループ名の矢印ボタン
	GameObject       Obj_Cursor_Group_Left;                           //グループ名の左向きの矢印
	GameObject       Obj_Cursor_Group_Right;                          //グループ名の右向きの矢印
	/// <summary>
	/// One plate per visible list row; row i shows wrestlerlist[scrollPos_Top + i].
	/// </summary>
	GameObject[]     Obj_SelectWrestler;                              //選手の名前のまとめ
	GameObject[]     Obj_SelectWrestler_Label;                        //選手の名前ラベルのまとめ
	/// <summary>
	/// Plate currently drawn with the active texture, or null when the cursor is outside the
	/// visible rows or focus is elsewhere.
	/// </summary>
	GameObject       Obj_ActiveCursor;                                //選択された選手の名前プレーンのオブジェクト
	/// <summary>
	/// Last object the mouse hovered, kept so hovering the same plate again does not replay the
	/// cursor sound each frame.
	/// </summary>
	GameObject       Obj_Hit;                                         //カーソルがボタンに当たってるかどうか
	/// <summary>
	/// Visible row under the mouse, or -1 after the mouse leaves all hit objects or focus is moved
	/// by Hit_Button.
	/// </summary>
	int              mouse_pos;                                       //マウスが示している位置は何番めなのか
	/// <summary>
	/// Cursor offset inside the visible window, captured when a scrollbar drag starts, so after
	/// dragging the cursor stays on the same visible row at select_object_num + scrollPos_Top.
	/// </summary>
	int              select_object_num;											//選択した場所
	bool             flg_drag_on;												//スクロールバーを動かしているかどうか
	/// <summary>
	/// Supplied only by the FP Prepare methods; IsWrestlerSelected treats every ID in it as already
	/// taken, and null means no outside list.
	/// </summary>
	WrestlerID[]     selected_wrestler_list;                          //他のタグトーナメントスロットや他ブロックのリーグスロットにエントリー済みの選手は選べない
	int              selectedOrg;                                     //現在選択されている団体の selectableOrgList のインデックス
	int              currentGroupIdx;                                 //現在選択されているグループの selectableGroupList のインデックス
	/// <summary>
	/// Which of the organization row, group row or wrestler list takes cursor input; Select_Common
	/// relies on the enum order Org, Group, Wrestler when stepping it.
	/// </summary>
	MenuFocus        menuFocus;                                       //メニューの組織、グループ、選手のうちどれに操作が用意されているか
	WrestlerDraw_Dialog script_WrestlerDraw_Dialog;                   //Dialogのための選手表示クラス
	/// <summary>
	/// Built by Wakeup_Dialog_SelectControl in the same order as the list box labels, so
	/// Update_Dialog_SelectControl can index it with the list box result.
	/// </summary>
	List<MenuPadKind>   selectablePads;                               //使用可能なコントローラのリスト

	// [START] FOR FIRE PROMOTER
	MatchType matchType;                                              // {試合の種類}
	/// <summary>
	/// Recorded by the FP Prepare methods as Normal or Tournament.
	/// </summary>
	FP_MatchKind fpMatchKind;                                         // 試合の種類（FP）
	MatchBookingData matchBookingData;                                // 全試合の情報
	/// <summary>
	/// Match index in the booking data, used with Side_No to find pads held by the opposite corner.
	/// </summary>
	public int Match_No;                                              // 試合No
	public CornerSide Side_No;                                        // 赤コーナー、青コーナー
	/// <summary>
	/// Copied from the booked match's tornado setting; when true the FP pad list comes from the
	/// battle-royal enumeration instead of the fixed COM/Pad1 pair.
	/// </summary>
	bool isTornade = false;                                           // トルネードチェック
	// [ END ] FOR FIRE PROMOTER

    public RECT_SELECT_WRESTLER[] Rect_SelectWrestler;                //エントリー枠

    /// <summary>
    /// Static so the caller can read the four chosen entries after the dialog closes; Awake
    /// replaces the array, so a new dialog starts from fresh objects.
    /// </summary>
    public static FP_WrestlerEntryData[] entryResult;                 //この試合の選手が入っている

    /// <summary>
    /// Mirror of entryResult used for rect labels, pad icons and MakeEntryInfo;
    /// CheckPadDisconnection rewrites only these controls.
    /// </summary>
    FP_WrestlerEntryData[] tmpEntryData;                              //一時用エントリーデータ

    Guide GuideScript;                                                //ガイド

    /// <summary>
    /// Update's outer state: 0 fade in, 1 first draw, 2 input, 3 wait for entry models, 4 fade out,
    /// 5 clear flg_Active, 6 idle.
    /// </summary>
    int Seq;                                                          //内部シーケンス
    /// <summary>
    /// Grows in sequence 3 only on frames when no entry model is still loading; above 0.25 s the
    /// models are erased and the fade-out begins.
    /// </summary>
    float delay;                                                      //サブ戻る時の演出用ウェイト
    SelSeq selSeq;                                                    //内部選択シーケンス
    /// <summary>
    /// Entry rect being edited; the rects form a two-column grid, so vertical input moves it by
    /// two.
    /// </summary>
    int Select_Rect;                                                  //4人いるボタンの内、どれが選択してるのか
	/// <summary>
	/// The delay fields below follow one pattern: a positive time counts down in Update, and at
	/// zero the pending wrestler and costume are drawn, or the model is removed when the pending ID
	/// is Invalid.
	/// </summary>
	float WrestlerDraw_SelectDelay_Time;							  //選手モデル表示ディレイ時間
	int WrestlerDraw_SelectDelay_Costume;							  //選手モデル表示ディレイのコスチューム
	int	WrestlerDraw_SelectDelay_WrestlerSlotNo;					  //選手モデルをひっつける箇所
	WrestlerID WrestlerDraw_SelectDelay_WresetlerId					  //選手モデルディレイ表示する選手のID
		= WrestlerID.Invalid;
	SelSeq backup_Select_Mode = SelSeq.Invalid;                       //選択シーケンスのバックアップ（演出に使用）
	float WrestlerDraw_SelectDelay_DecisionTime;					  //選手モデル確定表示ディレイ時間
	int WrestlerDraw_SelectDelay_DecisionCostume;					  //選手モデル確定表示ディレイのコスチューム
	WrestlerID WrestlerDraw_SelectDelay_DecisionWrestlerId			  //選手モデル確定表示ディレイ表示する選手のID
		= WrestlerID.Invalid;
	/// <summary>
	/// Index 0 is the centre preview and index i + 1 is entry rect i; Update compares against these
	/// to avoid reloading a model that is already shown.
	/// </summary>
	WrestlerID[] DrawWrestlerId;									  //表示している選手のIDリスト
	int[] DrawWrestlerCostume;										  //表示している選手のコスチュームリスト
	/// <summary>
	/// Phase of the slot blink, kept between 0.6 and 1.4 by Update_SelectRect_Blink.
	/// </summary>
	float time_SelectRect_Blink;                                      //選択されているボタンが点滅している時間

	/// <summary>
	/// Pad list box alive only during the controller step; null at all other times.
	/// </summary>
	Dialog_List dialog_list;                                          //リストボックス

	// [START] FOR TOURNAMENT
	GlobalParam.TournamentOrLeague              tournamentOrLeague;              // 試合は[ 0: トーナメント ] [ 1: リーグ ]
	// [ END ] FOR TOURNAMENT

	// [START] FOR LEAGUE
	LeagueBlock         leagueBlock;                              //リーグブロック
	// [ END ] FOR LEAGUE

    int                 tournament_rect_index;                    //トーナメント／リーグで選択中のエントリー番号

	/// <summary>
	/// Sort mode passed to WrestlerSelectCommon.Sort, cycling 0, 1, 2 and reset to 0 whenever the
	/// organization or group changes.
	/// </summary>
	int sort_count = 0;
	/// <summary>
	/// Scroll top seen at the last drag refresh; Update_DragCursor refreshes wrestler info only
	/// when the scroll top differs from it.
	/// </summary>
	int before_top = -1;

	/// <summary>
	/// Index in wrestlerlist shown on the first plate.
	/// </summary>
	int scrollPos_Top;														//リスト表示の先頭位置
	/// <summary>
	/// Cursor index into WrestlerSelectCommon.wrestlerlist, not into the visible plates.
	/// </summary>
	int CurPos_WrestlerSel;													//現在いる選手のカーソルがいる位置
	/// <summary>
	/// Becomes true once Select_Max + 1 reaches the plate count and is not reset within this class;
	/// ResetScrollPos_WrestlerList does nothing while it is false.
	/// </summary>
	bool m_Element_InsideArea;                                              //スクロールバーのエリアに収めるかどうか
	
	/// <summary>
	/// Set to -1 when the costume dialog opens so the first Update_CostumeSelect call always
	/// schedules a preview.
	/// </summary>
	int selectedCostumeIdx;													// 現在選択中のコスチュームNo
	/// <summary>
	/// Costume restored on costume-dialog cancel: the slot's stored costume when the same wrestler
	/// is picked again, otherwise 0.
	/// </summary>
	int before_num;															// 選択する前に選んでいたコスチュームNo
	/// <summary>
	/// Wrestler confirmed in the list, used by the costume dialog preview and costume info.
	/// </summary>
	WrestlerID selectedWrestlerID;											// 現在選択中のレスラーのWrestlerID
    /// <summary>
    /// Index 0 is shown in WrestlerSelect and index 1 in every other step, as chosen through
    /// GuideSprTbl.
    /// </summary>
    Sprite[] guideSprite = new Sprite[2];                                   //ガイドスプライト

    /// <summary>
    /// Set by SetInitialPage; -1 for the organization means no explicit page was requested.
    /// </summary>
    int initialPage_Org = -1;
    int initialPage_Group = -1;
    WrestlerID initialWrestlerID = WrestlerID.Invalid;
    int initialCostumeIdx;                // 初期表示時のコスチューム（「団体＆グループ」モードの為に1人分しか保持できない）

    /// <summary>
    /// Static, so the last page survives closing and reopening the dialog; filled by GetCurrentPage
    /// when a wrestler is committed and cleared by DiscardPreviousPageInfo.
    /// </summary>
    static int lastPage_Org = -1;
    static int lastPage_Group = -1;
    static WrestlerID lastPage_WrestlerID = WrestlerID.Invalid;

    /// <summary>
    /// Remaining time of the pressed-arrow look; ChangeCurosr_State restores normal arrows when it
    /// runs out.
    /// </summary>
    float change_time;
	/// <summary>
	/// When false, Calc_ScrollBar leaves the scrollbar untouched.
	/// </summary>
	bool flg_Disp_ScrollBar = true;                                         //スクロールバーを表示するかどうか

	/// <summary>
	/// True while the costume dialog is open; UserInput_SelectWrestler then routes input to
	/// Update_CostumeSelect only.
	/// </summary>
	bool flg_select_costume;												// コスチュームを選択しているかどうか
	GameObject Obj_SelectCostume;											// コスチューム選択ダイアログ
	Dialog_SelectCostume script_dialog_SelectCostume;						// コスチューム選択ダイアログのスクリプト
	
	/// <summary>
	/// Set when a wrestler is confirmed without a costume dialog; UserInput_SelectWrestler waits
	/// until the centre model is no longer loading and then calls DecidedWresler.
	/// </summary>
	bool flg_decide_wrestler;												// レスラーを決定したかどうか
	/// <summary>
	/// Set by the cancel button, a right click or a click on an entry rect; handled through
	/// Input_Cancel once the centre model is no longer loading.
	/// </summary>
	bool flg_cancel_wrestler;												//選手決定をキャンセルしているかどうか。
	/// <summary>
	/// Set by InitFP and passed to every FP wrestler list build.
	/// </summary>
	bool isOnlyJunior;														// FP用

	// レスラーモデルの座標情報
	static readonly WrestlerDraw_Dialog.POS_TYPE[] EntryRectWrestlerPosTbl = {
		WrestlerDraw_Dialog.POS_TYPE.DIALOG_MULTI_LT,
		WrestlerDraw_Dialog.POS_TYPE.DIALOG_MULTI_RT,
		WrestlerDraw_Dialog.POS_TYPE.DIALOG_MULTI_LD,
		WrestlerDraw_Dialog.POS_TYPE.DIALOG_MULTI_RD
	};
	
	/// <summary>
	/// Indexed by (int)selSeq, so ChangeSelSeq must never receive SelSeq.Invalid, whose value -1
	/// would fall outside the table.
	/// </summary>
	static readonly int[] GuideSprTbl = {
		1,//EntrySelect
		1,//Start_ControllerSelect
		1,//ControllerSelect
		0,//WrestlerSelect
	};
	
	/// <summary>
	/// Indexed by (int)MenuPadKind; UpdatePadIcon maps any value outside 0 to 8 to COM so the index
	/// stays inside these nine names.
	/// </summary>
	static string[] SprName_PadIcon = {
		"Player00s",
		"Player01s",
		"Player02s",
		"Player03s",
		"Player04s",
		"Player05s",
		"Player06s",
		"Player07s",
		"Player08s",
	};
	
	/// <summary>
	/// Select_Common increments and decrements this enum, so Org must stay 0 and Wrestler must stay
	/// last for its wrap checks to work.
	/// </summary>
	private enum MenuFocus {
		Org   = 0,
		Group = 1,
		Wrestler = 2,
	}
	
	/// <summary>
	/// Normal covers tournament and league entry; FirePromoter covers FP bookings.
	/// </summary>
	private enum MenuMode{
		Normal        = 0,
		FirePromoter  = 1,
	}


    /// <summary>
    /// Obj_Plate is the hit target and highlight, Obj_Back the frame texture, Obj_Label the name
    /// and Obj_Ctrl the pad icon of one entry rect.
    /// </summary>
    public struct RECT_SELECT_WRESTLER
    {
        public GameObject Obj_Plate;
        public GameObject Obj_Back;
        public GameObject Obj_Label;
        public GameObject Obj_Ctrl;
    };

    /// <summary>
    /// The numeric values also index GuideSprTbl and the second dimension of
    /// StringData.WrestlerSelect_Description.
    /// </summary>
    enum SelSeq
    {
        Invalid = -1,
		EntrySelect = 0,					// エントリーボタンシーケンス
		Start_ControllerSelect = 1,			// コントローラ選択準備シーケンス
		ControllerSelect = 2,				// コントローラ選択シーケンス
        WrestlerSelect,						// 選手選択シーケンス
    };

	/// <summary>
	/// Pad whose buttons are read; Init resets it to Any and SetPadPort narrows it, and it is
	/// handed on to the list box and the costume dialog.
	/// </summary>
	PadPort padPort = PadPort.Any;				// 入力を受け付けるパッド

    /// <summary>
    /// Looks up every child object once, adds colliders, allocates the entry arrays and loads both
    /// prefabs; the later methods assume all of these lookups succeeded.
    /// </summary>
    void Awake()
    {
        // Published before anything else so other scripts can reach the dialog as soon as it
        // exists.
        inst = this;

		int lang = (int)SaveData.GetLanguage ();

		//NguiのLibraryを取ります
		ngui = Menu_ResourceManager.Get_Ngui();


		//ガイドの検索
		GameObject guide = GameObject.Find ("Guide");
		if (guide != null) {
			GuideScript = guide.GetComponent<Guide>();
		}

		//テンポラリ用エントリーデータ
        tmpEntryData = new FP_WrestlerEntryData[4];
		for (int i = 0; i < 4; i++)
			tmpEntryData[i] = new FP_WrestlerEntryData();

		//エントリー結果
		entryResult = new FP_WrestlerEntryData[4];
		for (int i = 0; i < 4; i++)
			entryResult[i] = new FP_WrestlerEntryData();

		// Five draw slots: index 0 for the centre preview and 1 to 4 for the entry rects.
		DrawWrestlerId = new WrestlerID[5];
		DrawWrestlerCostume = new int[5];
		for (int i = 0; i < 5; i++) {
			DrawWrestlerId[i] = WrestlerID.Invalid;
			DrawWrestlerCostume[i] = 0;
		}

		flg_Active = true;
		flg_Result = false;

		// Prefabs are loaded once here and instantiated each time the pad list or costume dialog
		// opens.
		prefab_ListBox = (GameObject)Resources.Load("Interface/Prefab/Dialog_SelectList", typeof(GameObject));
		prefab_CostumeDialog = (GameObject)Resources.Load("Interface/Prefab/Dialog_SelectCostume", typeof(GameObject));

		//ウィンドウを初期化します
		Obj_Base_Plane              = transform.Find("BasePlane").gameObject;
		Obj_Select_Plane            = Obj_Base_Plane.transform.Find("Select_Plane").gameObject;
		objWrestlerInfoWindow       = Obj_Base_Plane.transform.Find("Dialog_WrestlerInfo").gameObject;
		objWrestlerInfoWindow_FP    = Obj_Base_Plane.transform.Find("Dialog_OrgWrestlerInfo").gameObject;

		//選択対象になる選手一覧のボタンを1つ1つ用意してあげます
		Obj_SelectWrestler = new GameObject[DISP_SELECT_BUTTON];
        Obj_SelectWrestler_Label = new GameObject[DISP_SELECT_BUTTON];
        for (int i = 0; i < DISP_SELECT_BUTTON; i++) {
			// Plates are named Plane_NameList0 up to Plane_NameList10 and each gets a collider so
			// the mouse can hover and click names.
			GameObject namePlate =Obj_SelectWrestler[i] = Obj_Select_Plane.transform.Find ("PlaneList/Plane_NameList"+i).gameObject;
			Ngui_Lib.AddBoxCollider(namePlate, -30f);
            Obj_SelectWrestler_Label[i] = namePlate.transform.Find("Label").gameObject;
        }

		//スクロールバー(背景・カーソル)の当たり判定を準備してあげます。
		Obj_ScrollBar_Base = Obj_Select_Plane.transform.Find ("PlaneList/ScrollBar_h").gameObject;
		Obj_ScrollBar_Cursor = Obj_Select_Plane.transform.Find ("PlaneList/ScrollBar_cursor").gameObject;
		// Sliced sprites allow Calc_ScrollBar to change the cursor height without stretching its
		// border art.
		Obj_ScrollBar_Base.GetComponent<UISprite>().type = UISprite.Type.Sliced;
		Obj_ScrollBar_Cursor.GetComponent<UISprite>().type = UISprite.Type.Sliced;
		Ngui_Lib.AddBoxCollider (Obj_ScrollBar_Cursor, -30f);
		

		//団体名・グループ名に関するオブジェクトの取得と当たり判定をします。
		Obj_OrganizationName             = Obj_Select_Plane.transform.Find("Select_Organization/Plane_NameListTitle/Label").gameObject;
		Obj_GroupName                    = Obj_Select_Plane.transform.Find("Select_Group/Plane_NameListTitle/Label").gameObject;
		Obj_Cursor_Organization          = Obj_Select_Plane.transform.Find("Select_Organization/Button").gameObject;
		Obj_Cursor_Organization_Left     = Obj_Cursor_Organization.transform.Find("Button_LB").gameObject;
		Obj_Cursor_Organization_Right    = Obj_Cursor_Organization.transform.Find("Button_RB").gameObject;
		Obj_Cursor_Group                 = Obj_Select_Plane.transform.Find("Select_Group/Button").gameObject;
		Obj_Cursor_Group_Left            = Obj_Cursor_Group.transform.Find("Button_LB").gameObject;
		Obj_Cursor_Group_Right           = Obj_Cursor_Group.transform.Find("Button_RB").gameObject;
		Ngui_Lib.AddBoxCollider(Obj_Cursor_Organization_Left, -30f);
		Ngui_Lib.AddBoxCollider(Obj_Cursor_Organization_Right, -30f);
		Ngui_Lib.AddBoxCollider(Obj_Cursor_Group_Left, -30f);
		Ngui_Lib.AddBoxCollider(Obj_Cursor_Group_Right, -30f);

		//4人いるエントリーの箇所のオブジェクトを取ります。
		Rect_SelectWrestler = new RECT_SELECT_WRESTLER[4];
		for (int i = 0; i < 4; i++) {
			Rect_SelectWrestler[i].Obj_Plate = Obj_Base_Plane.transform.Find("Select_Player/Rect" + (i + 1)).gameObject;
			Rect_SelectWrestler[i].Obj_Back = Obj_Base_Plane.transform.Find("Select_Player/Back" + (i + 1)).gameObject;
			Rect_SelectWrestler[i].Obj_Label = Rect_SelectWrestler[i].Obj_Back.transform.Find("Label").gameObject;
            Rect_SelectWrestler[i].Obj_Ctrl = Rect_SelectWrestler[i].Obj_Back.transform.Find("Obj_Ctrl").gameObject;
		}

		//Dialog用にモデルビューワーの処理も書いちゃいます
		script_WrestlerDraw_Dialog = base.gameObject.GetComponent<WrestlerDraw_Dialog>();
        script_WrestlerDraw_Dialog.InitLoadIcon(5);

		GameObject obj_title = Obj_Base_Plane.transform.Find ("Plane_Title/Label").gameObject;
		Ngui_Lib.setText (obj_title, StringData.WrestlerSel_Title [lang]);

		// Both arrow groups stay hidden until Change_Label shows them for the focused row.
		Obj_Cursor_Organization.SetActive (false);
		Obj_Cursor_Group.SetActive (false);

		//選手を表示するディレイ時間を短くします
        WrestlerDraw_SelectDelay_Time = 0f;
        WrestlerDraw_SelectDelay_DecisionTime = 0f;
	}

    /// <summary>
    /// Runs after Awake, so the load icons created by InitLoadIcon exist and can be placed: icon 0
    /// at the centre and icons 1 to 4 in the LT, RT, LD, RD rect layout.
    /// </summary>
    void Start()
    {
		//表示しないレクトは[unused]にします
		for (int i = 0; i < 4; i++) {
            ngui.changeTexture(Rect_SelectWrestler[i].Obj_Back, "select_rect_unused");
        }

		//ロードアイコンの位置を設定します
		GameObject[] wl = script_WrestlerDraw_Dialog.WrestlerLoadIcon;
        wl[0].transform.localPosition = new Vector3(-55f, 54f, 0f);
        wl[1].transform.localPosition = new Vector3(-520f, 158f, 0f);
        wl[2].transform.localPosition = new Vector3(-320f, 158f, 0f);
        wl[3].transform.localPosition = new Vector3(-520f, -158f, 0f);
        wl[4].transform.localPosition = new Vector3(-320f, -158f, 0f);

		// Fire Promotion Modeの場合、選手情報ウィンドウの親を変えます
		GameObject dlg2Obj = GameObject.Find("UI_Root_Dlg2");
		if (dlg2Obj != null) {

            // Checking the parent first keeps a second Start from reparenting again.
            if (objWrestlerInfoWindow_FP.transform.parent != dlg2Obj.transform)
            {
                objWrestlerInfoWindow_FP.layer = UnityEngine.LayerMask.NameToLayer("UI_Dialog2");
                objWrestlerInfoWindow_FP.transform.SetParent(dlg2Obj.transform, false);
            }
			
			wl[0].layer = UnityEngine.LayerMask.NameToLayer("UI2");
			wl[0].transform.SetParent(objWrestlerInfoWindow_FP.transform, false);
			wl[0].transform.localPosition = new Vector3(-196f, 54f, 0f); 
		}
		
	}

	/// <summary>
	/// The FP info window may have been moved out of this hierarchy by Start, so it is destroyed on
	/// its own before the dialog object and inst are cleared.
	/// </summary>
	public void Delete(){
        if (objWrestlerInfoWindow_FP != null) {
			Destroy(objWrestlerInfoWindow_FP);
			objWrestlerInfoWindow_FP = null;
		}
		if (inst != null) {
			Destroy(inst.gameObject);
			inst = null;
		}
	}
	

	/// <summary>
	/// Sets up Normal mode for one tag type: pad port, slot count, colliders, guide sprites, the
	/// first organization with wrestlers and its group list, then starts in EntrySelect with focus
	/// on the wrestler list.
	/// </summary>
	public void Init(TagType tag_type)
    {
		padPort = PadPort.Any;
		menuMode = MenuMode.Normal;
        isOnlyJunior = false;

        objWrestlerInfoWindow_FP.SetActive (false);
        if (Dialog_WrestlerInfo.inst != null)
        {
            Dialog_WrestlerInfo.inst.Clear();
        }

		centerWrestlerPos = WrestlerDraw_Dialog.POS_TYPE.DIALOG2;
		// Only the first Slot_Max plates receive colliders, so the mouse cannot pick an unused
		// rect.
		Slot_Max = TitleMatch_Data.GetTagEntryNum (tag_type);
        for (int i = 0; i < Slot_Max; i++)
        {
            Ngui_Lib.AddBoxCollider(Rect_SelectWrestler[i].Obj_Plate, -30f);
        }

        // ガイド設定を初期化
        this.guideSprite[0] = this.GuideScript.SpriteLoad(18);
        this.guideSprite[1] = this.GuideScript.SpriteLoad(98);

		//エントリーボタンシーケンスから始めます
		ChangeSelSeq (SelSeq.EntrySelect);
        
        //現在いる選手のカーソルがいる位置
		CurPos_WrestlerSel = 0;
        //団体リストを作る
		WrestlerSelectCommon.MakeOrgList ();
		selectedOrg = 0;
        // 選べる選手がいる団体を探す
        for (int i = 0; i < WrestlerSelectCommon.selectableOrgList.Count; i++) {
            WrestlerSelectCommon.MakeWrestlerList_Org(WrestlerSelectCommon.selectableOrgList[i], 1000);
            if (WrestlerSelectCommon.wrestlerlist.Count != 0) {
                selectedOrg = i;
                break;
            }

            // 誰も取得できない場合は最初の団体に戻す
            if(i >= WrestlerSelectCommon.selectableOrgList.Count - 1){
                selectedOrg = 0;
                WrestlerSelectCommon.MakeWrestlerList_Org(WrestlerSelectCommon.selectableOrgList[selectedOrg], 1000);
            }
        }
        // Indexing here assumes at least one selectable organization.
        int org_id = WrestlerSelectCommon.selectableOrgList[selectedOrg];

        UpdateOrgName(org_id);

		//指定の位置_パラメーターを表示
        Update_WrestlerInfo(0, 0);
		// One fade step; Update keeps fading until the plane reaches full alpha.
		Update_AlphaAnim (false);

        if (WrestlerSelectCommon.wrestlerlist.Count == 0) {
            CurPos_WrestlerSel = 0;
        }
        Set_ScrollBar();
		

        // グループカーソル初期化
        currentGroupIdx = 0;

		// Group list is built for the chosen organization so the group arrows and R2/L2 have
		// something to step through.
		WrestlerSelectCommon.MakeGroupList(org_id);
		menuFocus = MenuFocus.Wrestler;
    }

	/// <summary>
	/// Sets up FirePromoter mode for one booking: keeps the booking data for the Prepare*_FP
	/// methods, hides the list and info windows until a wrestler step shows them, enables colliders
	/// on the first slot_max rects and builds the FP organization, wrestler and group lists.
	/// </summary>
	public void InitFP( MatchBookingData bd
		, MatchType match_type
		, bool cross_promotion
		, bool only_junior
		, int slot_max 
		)
	{
		int lang = (int)SaveData.GetLanguage();

		menuMode = MenuMode.FirePromoter;
        isOnlyJunior = only_junior;

        // Kept hidden while picking a slot; Update_SelectRect_Blink shows the FP info window again
        // when the wrestler step begins.
        Obj_Select_Plane.SetActive(false);
        objWrestlerInfoWindow.SetActive(false);
        objWrestlerInfoWindow_FP.SetActive(false);

		//セッティング保存
		centerWrestlerPos = WrestlerDraw_Dialog.POS_TYPE.DIALOG_ORG_CENTER;

		//試合予定読み取り
		matchType = match_type;
		matchBookingData = bd;
		
		// 枠数
		Slot_Max = slot_max;
		// 枠の判定
		Vector3 pos = new Vector3(0f, 0f, -25f);
		for (int i = 0; i < Rect_SelectWrestler.Length; i++)
		{
			GameObject plate = Rect_SelectWrestler[i].Obj_Plate;
            Ngui_Lib.AddBoxCollider(plate, 0f);
            Ngui_Lib.ChangeWidgetColliderPosition(plate, pos);
            Ngui_Lib.ChangeWidgetCollider(plate, i < Slot_Max);
        }

		// ガイド設定を初期化
		this.guideSprite[0] = this.GuideScript.SpriteLoad( 5);
		this.guideSprite[1] = this.GuideScript.SpriteLoad( 1);

        // 団体リスト作成
        selectedOrg = 0;
        
        // -1 marks that no group is chosen yet; the group label is set to the "all" text below.
        currentGroupIdx = -1;
 
		WrestlerSelectCommon.MakeOrgList_FP (
			WrestlerSelectCommon.PromoterListElm.All
		);

        UpdateOrgName(WrestlerSelectCommon.selectableOrgList[selectedOrg]);
		// Group id -1 asks for the whole organization; isOnlyJunior narrows the list when the
		// booking requires it.
		WrestlerSelectCommon.MakeWrestlerList_FP ( WrestlerSelectCommon.selectableOrgList[selectedOrg], -1, true, isOnlyJunior);            
        Ngui_Lib.setText(Obj_GroupName, StringData.SelectAll[lang]);
 
		//指定の位置_パラメーターを表示
        Update_WrestlerInfo(0, 0);
		Update_AlphaAnim(false);

        if (WrestlerSelectCommon.wrestlerlist.Count == 0)
        {
            CurPos_WrestlerSel = 0;
        }
        Set_ScrollBar();

        // フォーカス
		menuFocus = MenuFocus.Wrestler;

        // 団体カーソル初期化
		Obj_Cursor_Organization.SetActive(false);

		// 各コーナーの選手カードの表示を初期化
		Set_Rect_SelectWrestler();
		Update_SelectRect();
        
        // グループリスト作成
		WrestlerSelectCommon.MakeGroupList_FP ( WrestlerSelectCommon.selectableOrgList[selectedOrg]);

        // 選手表示ディレイ
        WrestlerDraw_SelectDelay_Time = 0.0f;
        WrestlerDraw_SelectDelay_DecisionTime = 0.0f;
	}


	// トーナメントのエントリー枠を指定して選択画面を準備します。
	public void PrepareWrestlerSelect_Tournament(int entry_idx)	{

        tournamentOrLeague = GlobalParam.TournamentOrLeague.Tournament;
        tournament_rect_index = entry_idx;
		
		TOURNAMENT_DATA tournament_data = GlobalParam.TournamentData;
		
		// Copies wrestler, control and costume of all four slots from the registration.
		SetEntryDataToEntryResult (tournament_data.RegistData [entry_idx]);

		for (int i = 0; i < 4; i++)
			tmpEntryData[i].Set(entryResult[i]);
		
		Set_Rect_SelectWrestler ();
		Update_SelectRect ();
		
		WrestlerDraw_SelectDelay_Time = 0.0f;
        WrestlerDraw_SelectDelay_DecisionTime = 0.0f;
	}
	
	// リーグのエントリー枠を指定して選択画面を準備します。
	public void PrepareWrestlerSelect_League(LeagueBlock bl, int index)	{

        tournamentOrLeague = GlobalParam.TournamentOrLeague.League;

        leagueBlock = bl;
        tournament_rect_index = index;

        // The first index is fixed at 0, matching every other league access in this class.
        GlobalParam.TOURNAMENT_REGIST_DATA [] td = LeagueController.OpenLeague_Data.entryData[0][(int)leagueBlock];
        SetEntryDataToEntryResult (td[index]);

        for (int i = 0; i < 4; i++)
            tmpEntryData[i].Set(entryResult[i]);

		Set_Rect_SelectWrestler ();
		Update_SelectRect ();
		
		WrestlerDraw_SelectDelay_Time = 0.0f;
        WrestlerDraw_SelectDelay_DecisionTime = 0.0f;
	}

	// ファイヤープロモーターの通常試合の選択画面を準備します。
	public void PrepareWrestlerSelect_Normal_FP(FP_WrestlerEntryData[] wlist, WrestlerID[] sel_wlist, int match_no, CornerSide side)	{
		
		Match_No = match_no;
		Side_No = side;

		fpMatchKind = FP_MatchKind.Normal;
		// Tornado setting of this match decides which pad list MakeSelectablePadList_FP builds.
		isTornade = matchBookingData.matchList [match_no].matchSetting.isTornadoBattle;
		selected_wrestler_list = sel_wlist;
		
		for (int i = 0; i < 4; i++)
			entryResult [i].Set (wlist [i]);
		
		//試合データから、タイトルマッチ情報を元に、エントリー表示を制限する
		if( matchType == MatchType.Gruesome
		 || matchType == MatchType.SWA
		 || matchType == MatchType.S1)
		{
			for (int i = 1; i < 4; i++)
				entryResult[i].Clear ();
		}

        // Reads the match from FP_MatchMenuScene_Normal.inst rather than from the booking stored
        // by InitFP.
        FP_MatchData md = FP_MatchMenuScene_Normal.inst.matchBookingData.matchList[match_no];
        // A negative title_id means no title is at stake and Slot_Max stays as InitFP set it.
        if (md.title_id >= 0)
        {
            //タイトルの情報からエントリー数を決める
            TitleMatch_Data tmd = FP_ProgressData.GetCurrent().org_belt[md.title_id].data;
            if (tmd != null)
            {
                // For a title match, the belt's player count fixes the number of slots and rect
                // colliders are switched to match.
                Slot_Max = TitleMatch_Data.GetTagEntryNum(tmd.playerNum);
                for (int i = 0; i < Rect_SelectWrestler.Length; i++)
                {
                    Ngui_Lib.ChangeWidgetCollider(Rect_SelectWrestler[i].Obj_Plate, i < Slot_Max);
                }
            }
        }
        
		for (int i = 0; i < 4; i++)
			tmpEntryData[i].Set (entryResult [i]);
		
        //rectselectwrestler の初期化
        Set_Rect_SelectWrestler();

        //選択しているレクトの更新
        Update_SelectRect();

		WrestlerDraw_SelectDelay_Time = 0.0f;
        WrestlerDraw_SelectDelay_DecisionTime = 0.0f;
	}

	// ファイヤープロモーターのトーナメントの選択画面を準備します。
	public void PrepareWrestlerSelect_Tournament_FP(FP_WrestlerEntryData[] wlist, WrestlerID[] sel_wlist, int match_no, CornerSide side) {

		Match_No = match_no;
		Side_No = side;
		// 0(CornerSide.Red) または 1(CornerSide.Blue) と合致するようにします
		tournament_rect_index = match_no * 2 + ((int)side % 2);
		
		fpMatchKind = FP_MatchKind.Tournament;
		// Tournament bookings read the tornado setting from the first match only.
		isTornade = matchBookingData.matchList [0].matchSetting.isTornadoBattle;
		selected_wrestler_list = sel_wlist;

		//エントリーデータの初期化
		for (int i = 0; i < 4; i++)
			entryResult [i].Set (wlist [i]);

		//試合データから、タイトルマッチ情報を元に、エントリー表示を制限する
		if( matchType == MatchType.Gruesome
		 || matchType == MatchType.SWA
		 || matchType == MatchType.S1)
		{
			for (int i = 1; i < 4; i++)
				entryResult[i].Clear ();
		}

		for (int i = 0; i < 4; i++)
			tmpEntryData[i].Set (entryResult [i]);

        //Rectselectwrestler の初期化
        Set_Rect_SelectWrestler();

        //選択しているレクトの更新
        Update_SelectRect();

        //エントリーのウェイト
		WrestlerDraw_SelectDelay_Time = 0.0f;
        WrestlerDraw_SelectDelay_DecisionTime = 0.0f;
	}

	/// <summary>
	/// Restricts input to one pad; the list box and costume dialog opened later inherit it.
	/// </summary>
	public void SetPadPort(PadPort pad) {
		padPort = pad;
	}

	/// <summary>
	/// Opens the list on a given organization, group and wrestler, falling back to the first
	/// selectable organization or group when an id is not selectable; with a negative org_id it
	/// instead opens the first organization that has wrestlers.
	/// </summary>
	public void SetInitialPage(int org_id, int group_id, WrestlerID wid, int cos_no=0) {

        initialPage_Org      = org_id;
        initialPage_Group    = group_id;
        initialWrestlerID    = wid;
        initialCostumeIdx    = cos_no;

        // assigned by ID
        if (initialPage_Org >= 0) {

            // 団体部分初期設定 （グループはChangePage_Org内でセットされる）

            selectedOrg = WrestlerSelectCommon.selectableOrgList.IndexOf(initialPage_Org);

            // The organization is not selectable: index 0 is used, and its real id becomes the
            // page to open, or id 0 when there are no selectable organizations.
            if (selectedOrg < 0) {

                this.selectedOrg = 0;

                if (WrestlerSelectCommon.selectableOrgList.Count > 0) {

				    this.initialPage_Org = WrestlerSelectCommon.selectableOrgList[0];
                }
                else {

                    this.initialPage_Org = 0;
                }
            }

            // ChangePage_Org rebuilds the wrestler and group lists and selects the group when it
            // is in the new group list.
            ChangePage_Org(this.initialPage_Org, this.initialPage_Group);

            // グループ部分初期設定
            currentGroupIdx = WrestlerSelectCommon.selectableGroupList.IndexOf(this.initialPage_Group);

            // A group id missing from the list, such as -1, leaves index 0 selected.
            if (currentGroupIdx < 0) {

                currentGroupIdx = 0;

                if (WrestlerSelectCommon.selectableGroupList.Count > 0) {

				    this.initialPage_Group = WrestlerSelectCommon.selectableGroupList[0];
                }
                else {

				    this.initialPage_Group = -1;
                }
            }

            // 選手リスト部分初期設定
	        
            CurPos_WrestlerSel = 0;

            // Moves the cursor onto the requested wrestler when present in the rebuilt list;
            // otherwise the cursor stays on row 0.
            for (int p=0; p<WrestlerSelectCommon.wrestlerlist.Count; p++) {

                if (WrestlerSelectCommon.wrestlerlist[p].id == this.initialWrestlerID) {

                    CurPos_WrestlerSel = p;

                    ResetScrollPos_WrestlerList();
                    UpdateWrestlerSelectCursor();

                    break;
                }
            }

            // An empty list leaves nothing to point at, so focus moves to the organization row.
            if (WrestlerSelectCommon.wrestlerlist.Count <= 0) {

                menuFocus = MenuFocus.Org;
                mouse_pos = -1;
            }
        }

        // default initialization (index/order ascending)
        else {
		
		    // 選択可能団体の最初の団体を選ぶ

		    for (int i = 0; i < WrestlerSelectCommon.selectableOrgList.Count; i++) {

                // Each candidate list is built with the builder of the current mode, so the
                // emptiness test matches what the page will show.
                if (this.menuMode == MenuMode.Normal) {

			        WrestlerSelectCommon.MakeWrestlerList_Org(WrestlerSelectCommon.selectableOrgList[i], 1000);
                }
                else {

                    WrestlerSelectCommon.MakeWrestlerList_FP ( WrestlerSelectCommon.selectableOrgList[i], -1, true, isOnlyJunior);
                }
			
			    if (WrestlerSelectCommon.wrestlerlist.Count > 0) {

				    this.selectedOrg = i;
				    break;
			    }
		    }

            if (selectedOrg < 0) {

                this.selectedOrg = 0;
                menuFocus = MenuFocus.Org;
                mouse_pos = -1;
            }
		
            // The list built inside the loop is rebuilt by ChangePage_Org together with the group
            // list and labels.
            int sel_org_id = WrestlerSelectCommon.selectableOrgList[selectedOrg];
		    ChangePage_Org(sel_org_id, -1);
        }
	}

	/// <summary>
	/// 現在のページを取得。リターン時などには、このページを選択しておきますので記録しておく。
	/// </summary>
	/// <param name="org_id"></param>
	/// <param name="group_id"></param>
	/// <param name="wid"></param>
    void GetCurrentPage(out int org_id, out int group_id, out WrestlerID wid) {

        org_id    = WrestlerSelectCommon.selectableOrgList [selectedOrg];
        group_id  = WrestlerSelectCommon.selectableGroupList [currentGroupIdx];
        wid       = WrestlerSelectCommon.wrestlerlist [CurPos_WrestlerSel].id;
    }

    /// <summary>
    /// SetInitialPage()/GetCurrentPage()で保持しているページ情報を破棄する
    /// </summary>
    public static void DiscardPreviousPageInfo() {

        lastPage_Org = -1;
        lastPage_Group = -1;
        lastPage_WrestlerID = WrestlerID.Invalid;
    }

	//***ラベルのテキストのセットに使います
	static void Set_Label(GameObject obj, string text)
    {
		UILabel label = obj.GetComponent<UILabel>();
		label.text = text;
	}

	//***選手の削除処理
	void Delete_Wrestler() {

        for (int i = 0; i < 5; i++)
        {
		    script_WrestlerDraw_Dialog.Erase(i);
        }
	}


	
	/// <summary>
	/// 選手情報の更新
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="cos_no">Cos no.</param>
	void Update_WrestlerInfo(int index, int cos_no) {
		if (WrestlerSelectCommon.wrestlerlist.Count <= index || menuFocus != MenuFocus.Wrestler) {
			// Clearing path: the centre model is hidden and, through a 0.1 s delay with an Invalid
			// ID, removed in Update, while the current slot's committed wrestler is staged as its
			// entry model.
			if (WrestlerSelectCommon.wrestlerlist.Count == 0 || selSeq != SelSeq.WrestlerSelect) {

	            script_WrestlerDraw_Dialog.Draw_Wrestler(0);
	            WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;
	            WrestlerDraw_SelectDelay_Costume = 0;
	            WrestlerDraw_SelectDelay_DecisionWrestlerId = entryResult[Select_Rect].wrestlerID;
	            WrestlerDraw_SelectDelay_DecisionCostume = entryResult[Select_Rect].costumeIdx;
	            WrestlerDraw_SelectDelay_WrestlerSlotNo = Select_Rect;
	            WrestlerDraw_SelectDelay_Time = 0.1f;
	            DrawWrestlerId[0] = WrestlerID.Invalid;
	            DrawWrestlerCostume[0] = 0;
	            if (menuMode == MenuMode.Normal)
	            {
					Dialog_WrestlerInfo.inst.Show_ControlPad(false);
					if (selSeq == SelSeq.WrestlerSelect)
					{
						Dialog_WrestlerInfo.inst.Clear();
					}
	            } else {
	                Dialog_OrgWrestlerInfo.inst.Show_ControlPad(false);
	                if (selSeq == SelSeq.WrestlerSelect) {
	                    Dialog_OrgWrestlerInfo.inst.Update_WrestlerInfo(WrestlerID.Invalid, true, 0, false);
	                }
	            }
	            return;
			}
			// Example: a list of 5, index 7, focus on the list and the wrestler step active, shows
			// wrestler 0.
			index = 0;
		}
		WrestlerID wid = WrestlerSelectCommon.wrestlerlist[index].id;
        if (menuMode == MenuMode.Normal)
        {
            Dialog_WrestlerInfo.inst.Update_WrestlerInfo(wid, cos_no, MenuPadKind.Invalid, false);
        }
		else
		{
			// FP info also shows whether this wrestler is already taken in this match or by the
			// outside list.
			bool isSelected = IsWrestlerSelected(wid);
            Dialog_OrgWrestlerInfo.inst.Update_WrestlerInfo(wid, false, cos_no, isSelected);
		}
        WrestlerDraw_SelectDelay_Time = GlobalParam.WRESTLER_DRAW_WAIT;
        WrestlerDraw_SelectDelay_WresetlerId = wid;
        WrestlerDraw_SelectDelay_Costume = cos_no;
    }

    //***ボタンに選手を表示		
	private void Set_Rect_SelectWrestler() {

        WrestlerID wid = WrestlerID.BlanFleming;
		for (int i = 0; i < 4; i++)	{
			wid = tmpEntryData[i].wrestlerID;

			//エントリー選手がいない場合、名前を非表示にする。
			if (wid == WrestlerID.Invalid) {
                script_WrestlerDraw_Dialog.Draw_Wrestler(i + 1);
				Rect_SelectWrestler[i].Obj_Label.SetActive(false);
                Rect_SelectWrestler[i].Obj_Ctrl.SetActive(false);
			} else {
				Rect_SelectWrestler[i].Obj_Label.SetActive(true);
                Rect_SelectWrestler[i].Obj_Ctrl.SetActive(true);
                UpdatePadIcon(i);
				//名前を表示
				int costume_idx = entryResult[i].costumeIdx;
				Set_Label(Rect_SelectWrestler[i].Obj_Label, GlobalParam.CheckFullName_Newline(wid));
				script_WrestlerDraw_Dialog.Set_Async(i + 1, wid, EntryRectWrestlerPosTbl [i], costume_idx);
				DrawWrestlerId[i + 1] = wid;
				DrawWrestlerCostume[i + 1] = costume_idx;

                // Slot 0 is also staged as the pending entry model so the decision delay fields
                // never start empty.
                if (i == 0) {
                    WrestlerDraw_SelectDelay_WrestlerSlotNo = 0;
                    WrestlerDraw_SelectDelay_DecisionWrestlerId = wid;
                    WrestlerDraw_SelectDelay_DecisionCostume = costume_idx;
                }
			}			
		}
	}
	
	/// <summary>
	/// 4人いるエントリーのうちの選手を表示してあげます。
	/// 中央でリスト表示されている選手を表示したい場合は、Update_WrestlerModelへ。
	/// </summary>
	/// <param name="entry_idx">エントリー枠の番号</param>
	/// <param name="wrestler_idx">リスト選択されている選手の位置</param>
	/// <param name="flg">フラグ</param>
	/// <param name="costume_idx">コスチュームインデックス</param>
    void UpdateEntryRect_Selecting(int entry_idx, int wrestler_idx, bool flg = false, int costume_idx = 0) {
		//ケース１：リストボックス内の選手一覧が空の場合、名前を消して終了
		if (!flg && WrestlerSelectCommon.wrestlerlist.Count <= 0 || (wrestler_idx < 0 || selSeq != SelSeq.WrestlerSelect && entryResult[entry_idx].wrestlerID == WrestlerID.Invalid)) {
			// Cleared when the filtered list is empty (unless flg), when wrestler_idx is negative,
			// or when outside the wrestler step the slot holds no wrestler.
			script_WrestlerDraw_Dialog.Draw_Wrestler(entry_idx + 1);
			Rect_SelectWrestler[entry_idx].Obj_Label.SetActive(false);
            Rect_SelectWrestler[entry_idx].Obj_Ctrl.SetActive(false);
			DrawWrestlerId[entry_idx + 1] = WrestlerID.Invalid;
			DrawWrestlerCostume[entry_idx + 1] = 0;
		} else {//ケース２：選手の名前を表示して、選手を表示
			Rect_SelectWrestler[entry_idx].Obj_Label.SetActive(true);
            Rect_SelectWrestler[entry_idx].Obj_Ctrl.SetActive(true);
            UpdatePadIcon(entry_idx);
            // A positive costume_idx wins; otherwise flg takes the slot's stored costume and the
            // default is 0.
            int costume = 0;
			if (costume_idx>0) costume = costume_idx;
			else if (flg) costume = entryResult[entry_idx].costumeIdx;

			WrestlerID wid;
			
			if (flg) wid = SaveData.GetInst().wrestlerDispOrder[wrestler_idx];
			else wid = WrestlerSelectCommon.wrestlerlist[wrestler_idx].id;
			
			Set_Label(Rect_SelectWrestler[entry_idx].Obj_Label, GlobalParam.CheckFullName_Newline(wid));

            WrestlerDraw_SelectDelay_WrestlerSlotNo = entry_idx;
            WrestlerDraw_SelectDelay_DecisionWrestlerId = wid;
            WrestlerDraw_SelectDelay_DecisionCostume = costume;
		}
	}
	
	/// <summary>
	/// 登録データをエントリー結果にコピーします
	/// </summary>
    /// <param name="ed"></param>
    public void SetEntryDataToEntryResult(GlobalParam.TOURNAMENT_REGIST_DATA ed) {
		entryResult [0].wrestlerID = ed.wrestler_idx0;
		entryResult [1].wrestlerID = ed.wrestler_idx1;
		entryResult [2].wrestlerID = ed.wrestler_idx2;
		entryResult [3].wrestlerID = ed.wrestler_idx3;
		entryResult [0].control = ed.ctrl_idx0;
		entryResult [1].control = ed.ctrl_idx1;
		entryResult [2].control = ed.ctrl_idx2;
		entryResult [3].control = ed.ctrl_idx3;
		entryResult [0].costumeIdx = ed.costume_idx0;
		entryResult [1].costumeIdx = ed.costume_idx1;
		entryResult [2].costumeIdx = ed.costume_idx2;
		entryResult [3].costumeIdx = ed.costume_idx3;
	}

	/// <summary>
	/// 指定された選手を左にスライドさせます
	/// </summary>
	/// <param name="swapIdx">スワップしたいエントリー</param>
	/// <param name="league">true:リーグ、false:トーナメント</param>
	/// <param name="blockIdx">リーグブロック</param>
	public static void SwapWrestlerRegistData(int swapIdx, bool league, int blockIdx = 0) {
		GlobalParam.TOURNAMENT_REGIST_DATA rd;
		if (league) {
			rd = LeagueController.OpenLeague_Data.entryData [0] [blockIdx] [swapIdx];	
		} else {
			rd = GlobalParam.TournamentData.RegistData [swapIdx];	
		}
		
		//エントリーデータの整理
		int[,] sw = new int[4, 3];
		sw [0, 0] = (int)rd.wrestler_idx0;
		sw [0, 1] = (int)rd.ctrl_idx0;
		sw [0, 2] = rd.costume_idx0;
		sw [1, 0] = (int)rd.wrestler_idx1;
		sw [1, 1] = (int)rd.ctrl_idx1;
		sw [1, 2] = rd.costume_idx1;
		sw [2, 0] = (int)rd.wrestler_idx2;
		sw [2, 1] = (int)rd.ctrl_idx2;
		sw [2, 2] = rd.costume_idx2;
		sw [3, 0] = (int)rd.wrestler_idx3;
		sw [3, 1] = (int)rd.ctrl_idx3;
		sw [3, 2] = rd.costume_idx3;
		
		//エントリーデータを左に寄せる作業
		for (int i = 0; i < 4; i++) {
			// A slot counts as empty when either the wrestler or the control field is -1; it swaps
			// with the next filled slot to its right. Example: A, empty, B, C becomes A, B, empty,
			// C and then A, B, C, empty.
			if (sw [i, 0] == -1 || sw [i, 1] == -1) {
				for (int j = i + 1; j < 4; j++) {
					if (sw [j, 0] != -1 && sw [j, 1] != -1) {
						int tmp = sw [j, 0];
						sw [j, 0] = sw [i, 0];
						sw [i, 0] = tmp;
						tmp = sw [j, 1];
						sw [j, 1] = sw [i, 1];
						sw [i, 1] = tmp;
						tmp = sw [j, 2];
						sw [j, 2] = sw [i, 2];
						sw [i, 2] = tmp;
						break;
					}
				}
			}
		}
		
		//並び替えた結果を戻す
		rd.wrestler_idx0 = (WrestlerID)sw [0, 0];
		rd.ctrl_idx0 = (MenuPadKind)sw [0, 1];
		rd.costume_idx0 = sw [0, 2];
		rd.wrestler_idx1 = (WrestlerID)sw [1, 0];
		rd.ctrl_idx1 = (MenuPadKind)sw [1, 1];
		rd.costume_idx1 = sw [1, 2];
		rd.wrestler_idx2 = (WrestlerID)sw [2, 0];
		rd.ctrl_idx2 = (MenuPadKind)sw [2, 1];
		rd.costume_idx2 = sw [2, 2];
		rd.wrestler_idx3 = (WrestlerID)sw [3, 0];
		rd.ctrl_idx3 = (MenuPadKind)sw [3, 1];
		rd.costume_idx3 = sw [3, 2];
		// Slots left without a wrestler also lose their controller.
		if (rd.wrestler_idx0 == WrestlerID.Invalid) rd.ctrl_idx0 = MenuPadKind.Invalid;
		if (rd.wrestler_idx1 == WrestlerID.Invalid) rd.ctrl_idx1 = MenuPadKind.Invalid;
		if (rd.wrestler_idx2 == WrestlerID.Invalid) rd.ctrl_idx2 = MenuPadKind.Invalid;
		if (rd.wrestler_idx3 == WrestlerID.Invalid) rd.ctrl_idx3 = MenuPadKind.Invalid;
		
		if (league) {
			LeagueController.OpenLeague_Data.entryData [0] [blockIdx] [swapIdx] = rd;
		} else {
			GlobalParam.TournamentData.RegistData [swapIdx] = rd;
		}
	}

	/// <summary>
	/// 指定された選手を左にスライドさせます（FP専用ver）
	/// </summary>
	/// <param name="md">試合データ</param>
	public static void SwapWrestlerRegistData_FP(FP_MatchData md) {

        int[,] sw = new int[4,3];
        float[] reservedHP = new float[4];

	    // エントリーデータを左に寄せる作業
        for (int s=0; s<2; s++) {

            for (int i=0; i<4; i++) {
		        sw[i,0] = (int)md.corner[s,i].wrestlerID;
		        sw[i,1] = (int)md.corner[s,i].control;
		        sw[i,2] = md.corner[s,i].costumeIdx;
                reservedHP[i] = md.corner[s,i].reservedHP;
            }

		    for (int i=0; i<4; i++) {

			    if(sw[i,0] == -1 || sw[i,1] == -1) {

				    for(int j=i+1; j<4; j++) {

					    if(sw[j,0] != -1 && sw[j,1] != -1) {


						    int         tmp;
                            float        fTmp;

						    tmp     = sw[j,0];
						    sw[j,0] = sw[i,0];
						    sw[i,0] = tmp;

						    tmp     = sw[j,1];
						    sw[j,1] = sw[i,1];
						    sw[i,1] = tmp;

						    tmp     = sw[j,2];
						    sw[j,2] = sw[i,2];
						    sw[i,2] = tmp;

						    fTmp    = reservedHP[j];
						    reservedHP[j] = reservedHP[i];
						    reservedHP[i] = fTmp;
						
						    break;
					    }
			        }
                }
		    }

		    // 並び替えた結果を戻す
		    for (int i=0; i<4; i++) {

                md.corner[s,i].wrestlerID = (WrestlerID)sw[i,0];
                md.corner[s,i].control = (MenuPadKind)sw[i,1];
                md.corner[s,i].costumeIdx = sw[i,2];
                md.corner[s,i].reservedHP = reservedHP[i];

                // Empty slots after packing also lose their controller.
                if(md.corner[s,i].wrestlerID == WrestlerID.Invalid) {

                    md.corner[s,i].control = MenuPadKind.Invalid;
                }
            }
        }
	}

	/// <summary>
	/// 選択された選手を適用する処理もろもろ
	/// </summary>
	void ApplySelectedWrestler_Tournament() {
		int entry_idx = tournament_rect_index;
		
		GlobalParam.TOURNAMENT_REGIST_DATA [] td = GlobalParam.TournamentData.RegistData;
		
		td[entry_idx].wrestler_idx0 = entryResult[0].wrestlerID;
		td[entry_idx].wrestler_idx1 = entryResult[1].wrestlerID;
		td[entry_idx].wrestler_idx2 = entryResult[2].wrestlerID;
		td[entry_idx].wrestler_idx3 = entryResult[3].wrestlerID;
		td[entry_idx].ctrl_idx0 = entryResult[0].control;
		td[entry_idx].ctrl_idx1 = entryResult[1].control;
		td[entry_idx].ctrl_idx2 = entryResult[2].control;
		td[entry_idx].ctrl_idx3 = entryResult[3].control;
		td[entry_idx].costume_idx0 = entryResult[0].costumeIdx;
		td[entry_idx].costume_idx1 = entryResult[1].costumeIdx;
		td[entry_idx].costume_idx2 = entryResult[2].costumeIdx;
		td[entry_idx].costume_idx3 = entryResult[3].costumeIdx;
		td[entry_idx].isEntried = td[entry_idx].CheckEntryNum(GlobalParam.TournamentData.GroupType);
	}
	
	// 選択された選手を適用する処理もろもろ
	void ApplySelectedWrestler_League() {
		
		int entry_idx = tournament_rect_index;
		
		GlobalParam.TOURNAMENT_REGIST_DATA [] td = LeagueController.OpenLeague_Data.entryData [0] [(int)leagueBlock];
		
		td[entry_idx].wrestler_idx0 = entryResult[0].wrestlerID;
		td[entry_idx].wrestler_idx1 = entryResult[1].wrestlerID;
		td[entry_idx].wrestler_idx2 = entryResult[2].wrestlerID;
		td[entry_idx].wrestler_idx3 = entryResult[3].wrestlerID;
		td[entry_idx].ctrl_idx0 = entryResult[0].control;
		td[entry_idx].ctrl_idx1 = entryResult[1].control;
		td[entry_idx].ctrl_idx2 = entryResult[2].control;
		td[entry_idx].ctrl_idx3 = entryResult[3].control;
		td[entry_idx].costume_idx0 = entryResult[0].costumeIdx;
		td[entry_idx].costume_idx1 = entryResult[1].costumeIdx;
		td[entry_idx].costume_idx2 = entryResult[2].costumeIdx;
		td[entry_idx].costume_idx3 = entryResult[3].costumeIdx;
		td[entry_idx].isEntried = td[entry_idx].CheckEntryNum(LeagueController.OpenLeague_Data.GroupType);
	}
	
	// 選択された選手を適用する処理もろもろ
	void ApplySelectedWrestler()
    {
		if (menuMode == MenuMode.Normal)
        {
			if (tournamentOrLeague == GlobalParam.TournamentOrLeague.Tournament) {
				ApplySelectedWrestler_Tournament();
			} else {
				ApplySelectedWrestler_League();
			}
		}
		
		for (int i = 0 ; i < 4 ; i++)
		{
			tmpEntryData[i].wrestlerID = entryResult[i].wrestlerID;
			tmpEntryData[i].costumeIdx = entryResult[i].costumeIdx;
			tmpEntryData[i].control    = entryResult[i].control;
		}
	}

	/// <summary>
	/// 中央に表示されている選手を更新したい場合に使います。
	/// </summary>
	void Update_WrestlerModel() {
		if (WrestlerSelectCommon.wrestlerlist.Count == 0) {
			CurPos_WrestlerSel = 0;
			return;
		}
		if (selSeq != SelSeq.WrestlerSelect) {
			script_WrestlerDraw_Dialog.Draw_Wrestler(0);
			DrawWrestlerId[0] = WrestlerID.Invalid;
			DrawWrestlerCostume[0] = 0;
			return;
		}
		WrestlerID wid = WrestlerSelectCommon.wrestlerlist[0].id;

		// Skips the reload when that wrestler is already drawn in the centre.
		if (DrawWrestlerId[0] != wid) {
			// 中央座標
			script_WrestlerDraw_Dialog.Set_Async(0, wid, centerWrestlerPos);
			DrawWrestlerId[0] = wid;
		}
	}
	
	//***スクロールの位置を設定
	void ResetScrollPos_WrestlerList() {
		if (!m_Element_InsideArea)
			return;
		
		//0の場合は、スクロール開始地点は0です
		if (CurPos_WrestlerSel == 0)
			scrollPos_Top = 0;
		else if(Select_Max < DISP_SELECT_BUTTON)
			scrollPos_Top = 0;
        // 1以上の場合は、カーソルの位置から表示数を引いてスタート地点を決定
		else	{
			// Example: cursor 20 gives top 9, so the cursor is one row past the window until the
			// next UpdateWrestlerSelectCursor moves the top to 10.
			scrollPos_Top = CurPos_WrestlerSel - DISP_SELECT_BUTTON;
            if (scrollPos_Top < 0)
            {
                scrollPos_Top = 0;
            }
        }
	}
	
	//***スクロールバー設定
	void Set_ScrollBar() {
		UpdateWrestlerSelectCursor();
		Calc_ScrollBar();
	}
	
	//***スクロールバー再計算
	void Calc_ScrollBar() {
        // スクロールバーを表示しない場合は後続処理を行わない
        if (!flg_Disp_ScrollBar) {
            return;
        }

		int height = Obj_ScrollBar_Base.GetComponent<UISprite>().height; // スクロールバー全体長
		
		// カーソルの高さは全体長に対しこの比率で限定する
		// [スクロールバー全体長]   [カーソル長目標]
		// -------------------- = --------------------
		// [リスト全長]           [止まって見える範囲]
		
		if (Select_Max >= DISP_SELECT_BUTTON) {     // 表示数に比べてリストの総数が多いか判断
            // Example: bar height 400 and 44 wrestlers give a cursor of 400 * 11 / 44 = 100; the
            // clamp below keeps it at least 20 tall.
            Obj_ScrollBar_Cursor.GetComponent<UISprite>().height = (int)(height * (11f / (float)Select_Max));
			if (Obj_ScrollBar_Cursor.GetComponent<UISprite>().height < 20)          // バーが短くなり過ぎて見えなくならないようクランプ
				Obj_ScrollBar_Cursor.GetComponent<UISprite>().height = 20;
			Obj_ScrollBar_Base.SetActive(true);
			Obj_ScrollBar_Cursor.SetActive(true);
		} else { // 選手が少ない場合はスクロールバー非表示
			Obj_ScrollBar_Cursor.GetComponent<UISprite>().height = height;
			Obj_ScrollBar_Base.SetActive(false);
			Obj_ScrollBar_Cursor.SetActive(false);
		}

		Vector3 vec = Vector3.zero;
		vec.x = Obj_ScrollBar_Cursor.GetComponent<UISprite>().width;
		vec.y = Obj_ScrollBar_Cursor.GetComponent<UISprite>().height;
		// カーソルの当たり判定サイズ
		Ngui_Lib.ChangeWidgetColliderSize(Obj_ScrollBar_Cursor, vec);
		
		Vector3 tmp = Obj_ScrollBar_Base.transform.localPosition;
		// バーから、カーソル分を引いた長さ
		int range = height - Obj_ScrollBar_Cursor.GetComponent<UISprite>().height;
		// Example: bar 400, cursor 100, range 300, top 11 of a maximum 33 moves the cursor down by
		// 100 from its top position at base y + 150, giving base y + 50.
		if (Select_Max - DISP_SELECT_BUTTON > 0)
			tmp.y -= range * ((float)scrollPos_Top / (float)(Select_Max - DISP_SELECT_BUTTON));
		tmp.y += height / 2f - Obj_ScrollBar_Cursor.GetComponent<UISprite>().height / 2f;
		Obj_ScrollBar_Cursor.transform.localPosition = tmp;
	}
	
	/// <summary>
	/// リスト「選手」内の選択を更新する
	/// </summary>
	void UpdateWrestlerSelectCursor() {

        //選手の総数を格納
        Select_Max = WrestlerSelectCommon.wrestlerlist.Count;
		// Same threshold as in UserInput; once reached, ResetScrollPos_WrestlerList starts acting.
		if (Select_Max + 1 >= Obj_SelectWrestler.Length)
			m_Element_InsideArea = true;
		
		// カーソルが表示範囲外ならスクロール位置を1つずらす
		int tmp = scrollPos_Top + DISP_SELECT_BUTTON;
		// Only one row per call: for example top 0 and cursor 11 gives top 1, so callers that jump
		// further set scrollPos_Top close beforehand.
		if (scrollPos_Top > CurPos_WrestlerSel || tmp <= CurPos_WrestlerSel) {
			if (scrollPos_Top < CurPos_WrestlerSel){
				scrollPos_Top++;
				// Clamped to the last full window; with a list shorter than the plates this goes
				// negative and base_num below floors it at 0.
				if (scrollPos_Top > Select_Max - DISP_SELECT_BUTTON)
					scrollPos_Top = Select_Max - DISP_SELECT_BUTTON;
			}else
				scrollPos_Top--;
		}
		int base_num = scrollPos_Top;
		if (base_num < 0) base_num = 0;
		int select_num = CurPos_WrestlerSel - base_num;

        // 一覧設定
        for (int i = 0; i < Obj_SelectWrestler.Length; i++) {
			// Rows beyond the end of the list are hidden.
			if (base_num + i >= Select_Max) {
				Obj_SelectWrestler[i].SetActive(false);
			} else {
				Obj_SelectWrestler[i].SetActive(true);
				ngui.changeTexture(Obj_SelectWrestler[i], "Nameplate");
				Obj_SelectWrestler[i].transform.localScale = Vector3.one;
				WrestlerID wid = WrestlerSelectCommon.wrestlerlist[base_num + i].id;
				string name = GlobalParam.CheckFullName_Newline(wid);
				Set_Label(Obj_SelectWrestler_Label[i], name);
				Change_DL_WrestlerButton(wid, Obj_SelectWrestler[i]);
			}
		}
		
        // 選手情報
        int costume_idx = 0;
        // When the cursor is on the slot's own wrestler, the preview uses the slot's stored
        // costume; otherwise costume 0.
        if (CurPos_WrestlerSel < WrestlerSelectCommon.wrestlerlist.Count && WrestlerSelectCommon.wrestlerlist[CurPos_WrestlerSel].id == entryResult[Select_Rect].wrestlerID) {
            costume_idx = entryResult[Select_Rect].costumeIdx;
        }
        Update_WrestlerInfo(CurPos_WrestlerSel, costume_idx);

		// エントリー選手
		Update_SelectRect();

		// 選手選択シーケンス以外ならば色処理不要
		if (selSeq != SelSeq.WrestlerSelect)
			return;
		
		// 他の注目場所に移動していれば、色処理不要
		if (menuFocus != MenuFocus.Wrestler && selSeq == SelSeq.WrestlerSelect)
			return;
		
		// カーソルの色
		Obj_ActiveCursor = null;
		// The highlight is applied only when the cursor row is inside the visible plates.
		if (select_num < DISP_SELECT_BUTTON) {
			Obj_ActiveCursor = Obj_SelectWrestler[select_num];
			ngui.changeTexture(Obj_ActiveCursor, "Nameplate_active");
		}

		Calc_ScrollBar();
	}

	//***選択しているエントリーレクトを更新
	void Update_SelectRect() {
		//4人あるエントリーを走査する
        for (int i = 0; i < 4; i++) {
			if (i < Slot_Max) {
				if (entryResult[i].wrestlerID != WrestlerID.Invalid) {
					ngui.changeTexture(Rect_SelectWrestler[i].Obj_Back, "select_rect_select");
					ngui.changeTexture(Rect_SelectWrestler[i].Obj_Plate, string.Empty);
				} else {
					ngui.changeTexture(Rect_SelectWrestler[i].Obj_Back, "select_rect");
					ngui.changeTexture(Rect_SelectWrestler[i].Obj_Plate, string.Empty);
				}
			} else {
				ngui.changeTexture(Rect_SelectWrestler[i].Obj_Back, "select_rect_unused");
				ngui.changeTexture(Rect_SelectWrestler[i].Obj_Plate, string.Empty);
			}
		}
		
		if (entryResult[Select_Rect].wrestlerID != WrestlerID.Invalid)
			ngui.changeTexture(Rect_SelectWrestler[Select_Rect].Obj_Back, "select_rect_select");
		else
			ngui.changeTexture(Rect_SelectWrestler[Select_Rect].Obj_Back, "select_rect");
        ngui.changeTexture(Rect_SelectWrestler[Select_Rect].Obj_Plate, "select_rect_on");
	}

	//***選択しているエントリーレクトを点滅させます。
	void Update_SelectRect_Blink() {
		time_SelectRect_Blink += Time.deltaTime * 0.65f;
		
		//色彩を点滅させます
		float pic_a = 0;
		// The phase runs from 0.6 to 1.4 at 0.65 per second and the alpha mirrors above 1.0, so
		// the plate fades 0.6 to 1.0 and back every 0.8 / 0.65, about 1.23 s.
		if (time_SelectRect_Blink < 0.6f) time_SelectRect_Blink = 0.6f;
		if (time_SelectRect_Blink > 1.4f) time_SelectRect_Blink -= 0.8f;
		pic_a = time_SelectRect_Blink;
		if (time_SelectRect_Blink > 1.0f) pic_a = 2f - time_SelectRect_Blink;
		
        if (selSeq == SelSeq.EntrySelect)
			Ngui_Lib.change_color_alpha(Rect_SelectWrestler[Select_Rect].Obj_Plate, pic_a);
		else
        {
			Ngui_Lib.change_color_alpha(Rect_SelectWrestler[Select_Rect].Obj_Plate, 1f);
			time_SelectRect_Blink = 1f;
		}

        // 選択状態が変化している場合はガイド更新
		if (backup_Select_Mode != selSeq) {
			backup_Select_Mode = selSeq;
			string guide_text = string.Empty;
			if (selSeq != SelSeq.Invalid) {
				guide_text = StringData.WrestlerSelect_Description[(int)SaveData.inst.optionSettings.language, (int)selSeq];
			}
			if (GuideScript != null)
				GuideScript.SetText (guide_text);
			
			UIPanel pan = Obj_Select_Plane.GetComponent<UIPanel>();
			if (selSeq == SelSeq.WrestlerSelect) {
				pan.alpha = 1.0f;
                Ngui_Lib.change_color_alpha(objWrestlerInfoWindow.transform.GetChild(0).gameObject, 1.0f);
                if (menuMode == MenuMode.FirePromoter)
                {
                    objWrestlerInfoWindow_FP.SetActive(true);
                }
            }else {
				// Outside the wrestler step the list panel and info window are dimmed to 0.3.
				pan.alpha = 0.3f;
                Ngui_Lib.change_color_alpha(objWrestlerInfoWindow.transform.GetChild(0).gameObject, 0.3f);
                // Leaving for slot picking removes the centre preview after 0.01 s; the controller
                // steps keep it.
                if (selSeq != SelSeq.Start_ControllerSelect && selSeq != SelSeq.ControllerSelect)
                {
                    WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;
                    WrestlerDraw_SelectDelay_Time = 0.01f;
                }
                if (menuMode == MenuMode.FirePromoter)
                {
                    objWrestlerInfoWindow_FP.SetActive(false);
                }
            }
		}
	}

    /// <summary>
    /// 次のエントリーへの移行
    /// </summary>
    void NextEntry()
    {
        Select_Rect++;
        if (Select_Rect >= Slot_Max)
        {
            Select_Rect = 0;
        }
        Update_SelectRect();
    }

    /// <summary>
    /// 次のエントリーへ移行してもらいます。
    /// </summary>
    /// <returns>エントリーが完了した場合は true</returns>
    bool ProceedToNextEntry()
    {
        if (menuMode == MenuMode.FirePromoter)
        {
            //FP選手判定時のプロセス判定
            if (GetEntriedWrestlerNum() >= Slot_Max)
            {
                Update_SelectRect();
                return true;
            }
            else
            {
                NextEntry();
                return false;
            }
        }
        else
        {
            // エントリーボタンシーケンス移行判定
            TagType tagType;
            if (tournamentOrLeague == GlobalParam.TournamentOrLeague.Tournament)
            {
                tagType = GlobalParam.TournamentData.GroupType;
            } else
            {
                tagType = LeagueController.OpenLeague_Data.GroupType;
            }
            
            // Mixed tag entries always move on to the next slot, so completion is left to the
            // player.
            if (tagType == TagType.Mixed) {

                // マルチタッグなら毎回遷移
                NextEntry();
                return false;
            }
            else {

                // シングル／タッグならば最後の人数を迎えるまでは遷移しない
                if (tournamentOrLeague == GlobalParam.TournamentOrLeague.Tournament)
                {
                    if (GlobalParam.TournamentData.RegistData[tournament_rect_index].isEntried) {
                        Update_SelectRect();
                        return true;
                    }
                }
                else
                {
                    if (LeagueController.OpenLeague_Data.entryData[0][(int)leagueBlock][tournament_rect_index].isEntried) { // ブロック0開始固定
                        Update_SelectRect();
                        return true;
                    }
                }
                
                NextEntry();
                return false;
            }
        }
    }

	/// <summary>
	/// 入力処理
	/// エントリーボタンシーケンス
	/// </summary>
    bool UserInput_SelectEntry()
    {   
		// エントリーレクトのマウス入力
		Rect_SelectWrestler_Mouse_Input();
		
		// 中央表示モデルを非表示（エントリー画面と重なるため）
		script_WrestlerDraw_Dialog.Draw_Wrestler(0);
		DrawWrestlerId[0] = WrestlerID.Invalid;
		DrawWrestlerCostume[0] = 0;
		
		// シーケンス移行判定
		if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm)) {

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); // 決定

			ChangeSelSeq( SelSeq.Start_ControllerSelect);
			return false;
		}
		
		if (GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel)) {

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); // キャンセル

			ChangeSelSeq(SelSeq.EntrySelect);
			flg_Cancel = true;
			return true;
		}
		

        if (UnityEngine.Input.GetMouseButtonDown(1))
        {
            //マウスの右クリックでも下がります
            ChangeSelSeq(SelSeq.EntrySelect);
            flg_Cancel = true;
            return true;
        }
		
		// 機能「削除」ボタン
		if (GamePadMan.GetButtonDown(padPort, ButtonAct.XButton)) {

			// DeleteEntry clears data and frames; the model, label and pad icon of the slot are
			// removed right after.
			DeleteEntry( Select_Rect);
			script_WrestlerDraw_Dialog.Draw_Wrestler(Select_Rect + 1); // 対応する選手モデルを消す
			Rect_SelectWrestler[Select_Rect].Obj_Label.SetActive(false); // 該当する名前プレートを非表示
			Rect_SelectWrestler[Select_Rect].Obj_Ctrl.SetActive(false);

			return false;
		}
		
		// 機能「一括削除」ボタン
		if (GamePadMan.GetButtonDown(padPort, ButtonAct.YButton)) {

			DeleteAllEntries();
			Set_Rect_SelectWrestler(); // 選手モデル／名前プレートの表示を更新

			return false;
		}
		
		// 枠選択
		if (Slot_Max != 1) {

            //左右入力で枠の切り替え
			if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft)) {

				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); 

			    // Horizontal moves step by one and wrap by Slot_Max.
			    Select_Rect--;
				if (Select_Rect < 0) {
					Select_Rect = Select_Rect + Slot_Max;
				}
				
				Update_SelectRect();
				return false;
			}
			
			if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight)) {

				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); 

			    Select_Rect++;
				if (Select_Rect >= Slot_Max) {
					Select_Rect = Select_Rect - Slot_Max;
				}
				
				Update_SelectRect();
				return false;
			}
			
            //上下入力で上下の切り替え
			if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp)) {

				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); 

				// Vertical moves step by two across the two-column grid and wrap by Slot_Max: with
				// four slots, up from 1 gives 3; with three slots, down from 2 gives 1.
				Select_Rect = Select_Rect - 2;
				if (Select_Rect < 0) {
					Select_Rect = Select_Rect + Slot_Max;
				}
				
				Update_SelectRect();
				return false;
			}
			
			if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)) {

				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); 

			    Select_Rect = Select_Rect + 2;
				if (Select_Rect >= Slot_Max) { 
					Select_Rect = Select_Rect - Slot_Max;
				}
				
				Update_SelectRect();
				return false;
			}
			
		} // end of if (Slot_Max != 1)

        return false;
	} // end of void UserInput_SelectEntry()

	/// <summary>
	/// 入力処理
	/// 選手選択シーケンス
	/// </summary>
	bool UserInput_SelectWrestler() {
		// 選手決定演出
		if (flg_decide_wrestler) {
            if (!script_WrestlerDraw_Dialog.IsLoadingWrestler(0))
            {
                return DecidedWresler();
            }
			return false;
		}
		
		// キャンセル演出
		if (flg_cancel_wrestler) {
			if (!script_WrestlerDraw_Dialog.IsLoadingWrestler(0))
            {
				Input_Cancel();
            }
			return false;
		}
		
		// カーソル常時の色処理
		ChangeCurosr_State (0);
		
		// コスチューム選択
		if (flg_select_costume) {
			if (Update_CostumeSelect()) {
				return false;
			}
			
            // コスチューム選択終了時の決定判定は、選択シーケンスへ遷移する前に行う
            script_WrestlerDraw_Dialog.Cancel_WrestlerData(0); // モデル再表示
            if (menuMode == MenuMode.FirePromoter)
            {
                objWrestlerInfoWindow_FP.SetActive(false);
                Obj_Select_Plane.SetActive(false);
            }
            script_WrestlerDraw_Dialog.Erase(0);
			// The costume was already written to the slot, so committing the wrestler now
			// completes the slot.
			SetSelectedWrestler(Select_Rect, CurPos_WrestlerSel);
			ChangeSelSeq(SelSeq.EntrySelect);
			if (ProceedToNextEntry()) {
				return true;
			}
			
            if (Dialog_WrestlerInfo.inst != null)
            {
				Dialog_WrestlerInfo.inst.Clear();
            }
		} else {
			// マウス処理
			if (Mouse_Input()) {
				return true;
			}
			
			// 入力判定「決定」
			if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm) && menuFocus == MenuFocus.Wrestler) {

				// The cursor can be past the end when the list is empty.
				if (CurPos_WrestlerSel >= WrestlerSelectCommon.wrestlerlist.Count) {
					return false;
				}
				// 選択不可判定
				if (!DataBase.IsAvailableWrestler_RegardingDLC(WrestlerSelectCommon.wrestlerlist[CurPos_WrestlerSel].id, false)) {
					return false;
				}
				
				// FP picks must also pass IsSelectableWrestler_FP; a refusal plays the error sound
				// and leaves the cursor in place.
				if (menuMode == MenuMode.FirePromoter) {
					WrestlerID wid = WrestlerSelectCommon.wrestlerlist[CurPos_WrestlerSel].id;

					if (IsSelectableWrestler_FP(wid) == false) {
				        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.MOR_BAD_2, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); // 選択できない場合のSE

						return false; // 選択対象から除外
					}
				}
				
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); // 決定

				selectedWrestlerID = WrestlerID.Invalid;
				if (CurPos_WrestlerSel > -1){
					selectedWrestlerID = WrestlerSelectCommon.wrestlerlist[CurPos_WrestlerSel].id;
				}
				
				// コスチュームが選べない場合はそのまま決定
				if (!Start_CostumeSelect(selectedWrestlerID)) {
					flg_decide_wrestler = true;
				}
				
				return false;
			}    
			
			// 入力判定「キャンセル」
			if (GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel)) {

				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); // キャンセル

				flg_cancel_wrestler = true;
			}
			
			
			// All three handlers run every frame; each checks menuFocus or its own buttons.
			Select_OrganizationList(); // 団体チェック
			Select_GroupList();        // グループチェック
			Select_WrestlerList();     // 選手欄チェック
		}
		return false;
	}

	/// <summary>
	/// Also swaps the guide sprite for the new step through GuideSprTbl.
	/// </summary>
	void ChangeSelSeq(SelSeq seq) {
		selSeq = seq;
		GuideScript.SetSprite (guideSprite[GuideSprTbl[(int)selSeq]]);
	}

	/// <summary>
	/// Refreshes the list size and runs the handler of the current step; true means the dialog
	/// should close.
	/// </summary>
	bool UserInput() {
		Select_Max = WrestlerSelectCommon.wrestlerlist.Count;
		if (Select_Max + 1 >= Obj_SelectWrestler.Length)
        {
			m_Element_InsideArea = true;
        }

        // 入力判定
        switch (selSeq) {
		case SelSeq.EntrySelect:						//エントリーを選択しているシーケンス
			return UserInput_SelectEntry();

		//コントローラー選択準備シーケンス
		case SelSeq.Start_ControllerSelect:				
			Wakeup_Dialog_SelectControl();
			ChangeSelSeq( SelSeq.ControllerSelect);
			break;

		//コントローラー選択シーケンス
		case SelSeq.ControllerSelect:
			{
				// This local flg_Cancel shadows the field of the same name inside this case.
				bool flg_Cancel;
				bool nonHitCancel;
				// Update_Dialog_SelectControl returns false once the list box has closed.
				if (!Update_Dialog_SelectControl(out flg_Cancel, out nonHitCancel)) {
					// A pad was chosen, or the list closed through a return button such as an
					// entry plate; either way the FP windows return.
					if (!flg_Cancel || nonHitCancel)
					{
						if (menuMode == MenuMode.FirePromoter)
						{
							objWrestlerInfoWindow_FP.SetActive(true);
							Obj_Select_Plane.SetActive(true);
						}
					}
					
					// A plain cancel has already set selSeq back to EntrySelect.
					if (flg_Cancel == true && nonHitCancel == false )
					{
						return false; // コントローラー選択でキャンセル処理
					}
					
					//選手選択シーケンスに移る
					ChangeSelSeq( SelSeq.WrestlerSelect);
					
					WrestlerID wid = tmpEntryData[Select_Rect].wrestlerID;
					int costume = tmpEntryData[Select_Rect].costumeIdx;
					// A slot that already holds a wrestler reopens on that wrestler's
					// organization, and on their group only when the last page used a specific
					// group.
					if (wid != WrestlerID.Invalid) { // 選択済みの選手がいる場合、その選手の団体／グループを表示する
						if (menuMode == MenuMode.Normal) {
							int group_id = DataBase.GerWrestlerGroupID(wid);
                            if (group_id >= 0)
                            {
                                int org_id = SaveData.inst.groupList[group_id].organizationID;

                                if (lastPage_Group == -1)
                                {
                                    SetInitialPage(org_id, -1, wid, costume);
                                }
                                else
                                {
                                    SetInitialPage(org_id, group_id, wid, costume);
                                }
                            }
                        } else {
							// FP looks up the organization and group from the progress data; a
							// negative org id leaves the page unchanged.
							FP_ProgressData fpD = FP_ProgressData.GetCurrent();
							int group_id;
							int org_id = fpD.GetWrestlerOrgID(wid, out group_id);
                            if (org_id >= 0)
                            {
                                if (lastPage_Group == -1)
                                {
                                    SetInitialPage(org_id, -1, wid, costume);
                                }
                                else
                                {
                                    SetInitialPage(org_id, group_id, wid, costume);
                                }
                            }
						}
                    }
                    else {

                        // 前回のページに戻す

                        SetInitialPage(lastPage_Org, lastPage_Group, lastPage_WrestlerID);
                    }
                    UpdateWrestlerSelectCursor();
					
					// フォーカス (選手リストが空ならば団体リストに移動)
					if (CurPos_WrestlerSel >= WrestlerSelectCommon.wrestlerlist.Count) {
						menuFocus = MenuFocus.Org;
					}
					//フォーカスの状態を変更する
					Change_Label(false);
				}
			} break;
		
		case SelSeq.WrestlerSelect:						//選手を決定するシーケンス
			return UserInput_SelectWrestler();
		}
        return false;
	}

	//***選手を決定してエントリーに反映
	void SetSelectedWrestler(int entry_idx, int cur_pos) {
		WrestlerID wid = WrestlerSelectCommon.wrestlerlist[cur_pos].id ;

        // Called before the entry changes, while the cursor still points at a valid wrestler.
        this.GetCurrentPage(out lastPage_Org, out lastPage_Group, out lastPage_WrestlerID);

		entryResult[entry_idx].wrestlerID = wid;
		
		ApplySelectedWrestler();
		
		// 名前を表示
		Rect_SelectWrestler[entry_idx].Obj_Label.SetActive(true);
        Rect_SelectWrestler[entry_idx].Obj_Ctrl.SetActive(true);
		Set_Label(Rect_SelectWrestler[entry_idx].Obj_Label, GlobalParam.CheckFullName_Newline(wid));
		int costume_idx = entryResult[entry_idx].costumeIdx;

        WrestlerDraw_SelectDelay_WrestlerSlotNo = entry_idx;
        WrestlerDraw_SelectDelay_DecisionWrestlerId = wid;
        WrestlerDraw_SelectDelay_DecisionCostume = costume_idx;
        WrestlerDraw_SelectDelay_DecisionTime = 0.01f;
	}

	//選択している選手なのかを判定
	bool IsWrestlerSelected(WrestlerID wid) {
		// 外部から与えられた選択済みリスト
		if (selected_wrestler_list != null) {
			for (int i = 0; i < selected_wrestler_list.Length; i++) {
				if (wid == selected_wrestler_list[i]) {
					return true;
				}
			}
		}
		
		// 現在のエントリーリストをチェック
		for (int i = 0; i < 4; i++) {
			if (entryResult[i].wrestlerID == wid) {
				return true;
			}
		}

		return false;
	}
	
	//エントリー数を判定する
	int GetEntriedWrestlerNum() {
		int count = 0;
		for (int i = 0; i < 4; i++) {
			if (entryResult[i].wrestlerID != WrestlerID.Invalid)
				count++;
		}
		return count;
	}

	/// <summary>
	/// 指定された選手が選択済みかどうかチェック
	/// 指定された選手が現在の枠で既に指定済みの選手と同じ場合は false を返す。
	/// 現在の枠に入っていないが他の枠にエントリーしている場合は true を返す。
	/// </summary>
	/// <param name="wid">Wid.</param>
	bool Check_SelectedWrestler(WrestlerID wid) {
		if (IsWrestlerSelected(wid)) {
			if (entryResult[Select_Rect].wrestlerID == wid) {
				return false;
			}
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Refuses wrestlers already in another slot or in the outside list; outside organization id 0
	/// every other wrestler passes, and within id 0 the progress data must report state OK.
	/// </summary>
	bool IsSelectableWrestler_FP(WrestlerID wid)
	{
		FP_ProgressData fpData = FP_ProgressData.GetCurrent();
		
		// 同試合への複数エントリーはできない
		if (Check_SelectedWrestler(wid)) {
			return false;
		}
		
		if (WrestlerSelectCommon.selectableOrgList [selectedOrg] != 0) {
			return true;
		}
		
		FP_WrestlerData wrestlerData = fpData.GetFPWrestlerData(wid);
		if (wrestlerData.state == FP_WrestlerState.OK) {
			return true;
		} else {	
			return false;
		}
	}

	//***エントリーを全て削除
	void DeleteAllEntries() {

		for (int i = 0; i < 4; i++) {
			DeleteEntry( i);
		}
	}

	//***エントリーを削除
	void DeleteEntry(int entry_idx) {

		entryResult[entry_idx].wrestlerID = WrestlerID.Invalid;
		tmpEntryData[entry_idx].wrestlerID = WrestlerID.Invalid;

		entryResult[entry_idx].control = MenuPadKind.Invalid;
		tmpEntryData[entry_idx].control = MenuPadKind.Invalid;

        WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;
        WrestlerDraw_SelectDelay_DecisionWrestlerId = WrestlerID.Invalid;
        WrestlerDraw_SelectDelay_DecisionCostume = 0;
        WrestlerDraw_SelectDelay_WrestlerSlotNo = entry_idx;

        ApplySelectedWrestler();
		
		Update_SelectRect();
	}

    /// <summary>
    /// 選手の決定演出
    /// </summary>
    /// <returns>エントリーが完了した場合は true</returns>
	bool DecidedWresler() {
        script_WrestlerDraw_Dialog.Erase(0);
        WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;
        SetSelectedWrestler(Select_Rect, CurPos_WrestlerSel);
        ChangeSelSeq(SelSeq.EntrySelect);
        if (menuMode == MenuMode.FirePromoter)
        {
            objWrestlerInfoWindow_FP.SetActive(false);
            Obj_Select_Plane.SetActive(false);
        }

        flg_decide_wrestler = false;
        if (ProceedToNextEntry())
        {
            return true;
        }
        if (Dialog_WrestlerInfo.inst != null)
        {
            Dialog_WrestlerInfo.inst.Clear();
        }
        return false;
    }

    //***キャンセル入力
    void Input_Cancel()
    {
        SaveData saveData = SaveData.inst;
        if (menuMode == MenuMode.FirePromoter)
        {
            objWrestlerInfoWindow_FP.SetActive(false);
            Obj_Select_Plane.SetActive(false);
        }
        flg_cancel_wrestler = false; //キャンセル

        script_WrestlerDraw_Dialog.Cancel_WrestlerData(0); //戻る
        ChangeSelSeq(SelSeq.EntrySelect);
        menuFocus = MenuFocus.Wrestler;
        WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;
        if (CurPos_WrestlerSel < WrestlerSelectCommon.wrestlerlist.Count)
        {
            WrestlerDraw_SelectDelay_WresetlerId = WrestlerSelectCommon.wrestlerlist[CurPos_WrestlerSel].id;
        }

        // The pad icon is shown only when the slot still holds a wrestler.
        if (entryResult[Select_Rect].wrestlerID == WrestlerID.Invalid)
        {
            Rect_SelectWrestler[Select_Rect].Obj_Ctrl.SetActive(false);
        }
        else
        {
            Rect_SelectWrestler[Select_Rect].Obj_Ctrl.SetActive(true);
            UpdatePadIcon(Select_Rect);
        }

        Update_SelectRect();
        ApplySelectedWrestler();

        //ラベルを更新
        Change_Label(true);
        UpdateWrestlerSelectCursor();
        if (Dialog_WrestlerInfo.inst != null) Dialog_WrestlerInfo.inst.Clear();

        WrestlerDraw_SelectDelay_Time = GlobalParam.WRESTLER_DRAW_WAIT;
    }

	//***エントリーレクトのマウス入力処理
    void Rect_SelectWrestler_Mouse_Input()
    {
		// オブジェクトの当たり判定チェック
		if (!Menu_MouseInput.Check_HitObject())
        {
			return;
        }
		
		// 当たっているオブジェクトを取得して照合
        GameObject hit_obj = Menu_MouseInput.GetHiTObject();

        for (int i = 0; i < Slot_Max; i++)
        {
            // マウスがエントリーレクトに当たっている場合は選択状態を更新
            if (hit_obj == Rect_SelectWrestler[i].Obj_Plate)
            {
                // 左クリックを押した場合は
                if (Input.GetMouseButtonDown(0))
                {
                    // 選択中のレクトではない場合は切り替えて決定する
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                    if (Select_Rect != i)
                    {
                        Select_Rect = i;
                        Update_SelectRect();
                    }
                    ChangeSelSeq(SelSeq.Start_ControllerSelect);
                    break;
                }

                // ヒットの切り替え
                if (Obj_Hit == hit_obj)
                    continue;

                if (Select_Rect == i)
                {
                    Obj_Hit = hit_obj;
                    continue;
                }else
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                    Obj_Hit = hit_obj;
                    Select_Rect = i;
                    Update_SelectRect();
                }
            }

        }
    }

	//***フェードアニメーション
    bool Update_AlphaAnim(bool flg)
    {
		bool pic_mirage = false;
		if (flg == false)
        {
			Plane_alpha += Time.deltaTime * 10f;
			if (Plane_alpha > 1.0f)
            {
				pic_mirage = true;
				Plane_alpha = 1.0f;
			}
		} else
        {
			Plane_alpha = Plane_alpha * 0.8f;
            if (Plane_alpha < 0.02f)
            {
				pic_mirage = true;
				Plane_alpha = 0f;
			}
		}
		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
        return pic_mirage;
	}

	/// <summary>
	/// トーナメント専用の、選択可能デバイスリスト作成
	/// </summary>
	/// <returns></returns>
	List<MenuPadKind> MakeSelectablePadList_Tournament()
	{
		List<MenuPadKind> SelectablePads;

		// トルネードバトル設定の場合
		if (GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_TORNADO) == 1)
		{
			PadSettingCoordinator.EntryInfo[] entryInfo = MakeEntryInfo();
			SelectablePads = PadSettingCoordinator.EnumerateAvailablePads_BattleRoyal(Select_Rect, entryInfo);
		}
		else
		{
			SelectablePads = PadSettingCoordinator.EnumerateConnectedPads();
		}
		
		// 他のエントリーにて指定されたコントローラーを選択肢から除外
		List<MenuPadKind> assignedPads = PadSettingCoordinator.GetAssignedPadList_Tournament(tournament_rect_index);
		for (int i = 0; i < assignedPads.Count; i++) {
			SelectablePads.Remove(assignedPads[i]);
		}

		return SelectablePads;
	}

	/// <summary>
	/// リーグ専用の、選択可能デバイスリスト作成
	/// </summary>
	/// <returns></returns>
	List<MenuPadKind> MakeSelectablePadList_League()
	{
		List<MenuPadKind> SelectablePads;

		// トルネードバトル設定の場合
		if (GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_TORNADO) == 1)
		{
			PadSettingCoordinator.EntryInfo[] entryInfo = MakeEntryInfo();
			SelectablePads = PadSettingCoordinator.EnumerateAvailablePads_BattleRoyal(Select_Rect, entryInfo);
		}
		else
		{
			SelectablePads = PadSettingCoordinator.EnumerateConnectedPads();
		}

		// 他のエントリーにて指定されたコントローラーを選択肢から除外
		List<MenuPadKind> assignedPads = PadSettingCoordinator.GetAssignedPadList_League(leagueBlock, tournament_rect_index);
		for (int i = 0; i < assignedPads.Count; i++) {
			SelectablePads.Remove(assignedPads[i]);
		}

		return SelectablePads;
	}

	// ===============================================================
	// Fire Promotion Mode専用の、選択可能デバイスリスト作成
	// ===============================================================
	List<MenuPadKind> MakeSelectablePadList_FP()
	{
		List<MenuPadKind> SelectablePads;
		
		if (isTornade)
		{
			PadSettingCoordinator.EntryInfo[] entryInfo = MakeEntryInfo();
			SelectablePads = PadSettingCoordinator.EnumerateAvailablePads_BattleRoyal_FP(Select_Rect, entryInfo);
		}
		else
		{
			SelectablePads = new List<MenuPadKind>();
			SelectablePads.Add(MenuPadKind.COM);
			SelectablePads.Add(MenuPadKind.Pad1);
		}
		
		// 相手コーナーで指定されたコントローラーを選択肢から除外
		CornerSide cs = CmnConst.GetOppositeCornerSide(Side_No);
		List<MenuPadKind> assignedPads = PadSettingCoordinator.GetAssignedPadList_FP(
			matchBookingData, Match_No, cs );
		
		for (int i = 0; i < assignedPads.Count; i++)
		{
			SelectablePads.Remove(assignedPads[i]);
		}
		
		return SelectablePads;
	}

	// ウィンドウ起動
	void Wakeup_Dialog_SelectControl()
	{	
		Transform parentTransform = GameObject.Find ("UI_Root_OverDialog").transform;
		GameObject listBox = Instantiate (prefab_ListBox, parentTransform);
		dialog_list = listBox.GetComponent<Dialog_List>();

        dialog_list.SetPadPort(this.padPort);

		listBox.transform.localScale = Vector3.one;
		listBox.transform.localPosition = Vector3.zero;

        // 選択可能なコントローラーのリスト作成
        if (this.menuMode == MenuMode.Normal)
        {
            if (tournamentOrLeague == GlobalParam.TournamentOrLeague.Tournament)
            {
	            selectablePads = MakeSelectablePadList_Tournament();
            }
            else
            {
                selectablePads = MakeSelectablePadList_League();
            }
        }
        else
        {
			selectablePads = MakeSelectablePadList_FP();
        }

		// 選択肢の文字列
		string[]	tmp = new string[selectablePads.Count];
		for(int i=0; i<selectablePads.Count; i++)
		{
			// Labels follow selectablePads order so a list index maps back to the same pad.
			tmp[i] = StringData.PadName[(int)selectablePads[i]];
		}
	
		MenuPadKind currentPad = MenuPadKind.COM;
		// A pad that is no longer connected is reset to COM in both arrays before it is looked up.
		if (!PadSettingCoordinator.IsPadConnected(entryResult[Select_Rect].control))
		{
			entryResult[Select_Rect].control = MenuPadKind.COM;
			tmpEntryData[Select_Rect].control = MenuPadKind.COM;
		}
		currentPad = entryResult[Select_Rect].control;
		if ((int)currentPad < 0)
			currentPad = MenuPadKind.COM;

		int initialPosition = 0;
		// The preselected row is the current pad's position, or row 0 when that pad was filtered
		// out.
		for(int i=0; i<tmp.Length; i++)
		{
			if(currentPad == selectablePads[i])
            {
				initialPosition = i;
                break;
            }
		}

		Vector3 linePosition = new Vector3 (-60, 135, 0);
		linePosition += Rect_SelectWrestler [Select_Rect].Obj_Plate.transform.localPosition;
		dialog_list.Set_Position (linePosition);
		dialog_list.Set_List (tmp, initialPosition);
		dialog_list.Change_Size (90);

        Menu_MouseInput.Init_ReturnButton();

        for (int i = 0; i < Slot_Max; i++)
        {
            Menu_MouseInput.AddReturnButton(Rect_SelectWrestler[i].Obj_Plate, false);
        }
	}

	// ウィンドウの動作設定
	bool Update_Dialog_SelectControl(out bool cancelFlg, out bool nonHitCancelFlg) {

		cancelFlg = false;
		nonHitCancelFlg = false;

		// With no box open there is nothing to wait for.
		if (dialog_list == null) 
		    return false;

		if (dialog_list.flg_Active) 
			return true;

		MenuPadKind pad = selectablePads[dialog_list.result_num];
		cancelFlg = dialog_list.flg_Cancel;

        nonHitCancelFlg = dialog_list.flg_returnCancel;
        if (!dialog_list.flg_Cancel || nonHitCancelFlg)
        {
            // Closing through a return button uses the highlighted row as the chosen pad.
            if (nonHitCancelFlg)
            {
                pad = selectablePads[dialog_list.returnCancel_cursorNum];
            }

			// この時点で変更を反映する必要がある為
			PadSettingCoordinator.EntryInfo[] entryInfo = MakeEntryInfo();
			entryInfo[Select_Rect].assignedPad = pad;
			PadSettingCoordinator.CheckConsistency(Select_Rect, entryInfo); // たすきがけの可能性のペアを整理

			for (int i = 0 ; i < 4 ; i++){
				entryResult[i].control = entryInfo[i].assignedPad;
			}

            ApplySelectedWrestler();

			// Normal mode also refreshes the tournament or league list behind the dialog so the
			// new pads show there.
			if (menuMode == MenuMode.Normal){
				GameObject Scene_Manager = GameObject.Find ("Scene_Manager");

				if(tournamentOrLeague == GlobalParam.TournamentOrLeague.Tournament){
					Menu_Tournament MenuTournament = Scene_Manager.GetComponent<Menu_Tournament> ();
					MenuTournament.Update_ListElement ();
				} else {
					Menu_OpenLeague_Setting MenuLeagueSetting = Scene_Manager.GetComponent<Menu_OpenLeague_Setting>();
					MenuLeagueSetting.Update_ListElement();
				}
			}
        }
        else {
			ChangeSelSeq(SelSeq.EntrySelect);
            ApplySelectedWrestler();
        }

        Destroy(dialog_list.gameObject);
        dialog_list = null;

		return false;
	}

	/// <summary>
	/// コスチュームモード選択
	/// </summary>
	/// <returns>成功すればウィンドウ表示</returns>
	bool Start_CostumeSelect(WrestlerID wid) {

		if (flg_Cancel)
			return false;

		WrestlerAppearanceData wad = DataBase.GetAppearanceData(wid);
		int costume_num = wad.GetCostumeNum();
		if (costume_num <= 1) {
			entryResult[Select_Rect].costumeIdx = 0;
			return false;
		}

		Obj_SelectCostume = (GameObject)Instantiate (prefab_CostumeDialog);
		script_dialog_SelectCostume = Obj_SelectCostume.GetComponent<Dialog_SelectCostume>();

        script_dialog_SelectCostume.SetPadPort(this.padPort);

		script_dialog_SelectCostume.SetCostumeNum(costume_num);
		script_dialog_SelectCostume.Position (new Vector3 (-72f,65f,1f));

		// Picking the same wrestler again starts on the slot's current costume; a new wrestler
		// starts on costume 0.
		if (entryResult[Select_Rect].wrestlerID == wid) { // 同じレスラーならば前回選択を維持
			script_dialog_SelectCostume.SetSelectCostume(entryResult[Select_Rect].costumeIdx);
		} else {
			script_dialog_SelectCostume.result_num = 0;
		}

        GameObject dlg2Obj = GameObject.Find("UI_Root_Dlg2");
        if (dlg2Obj != null)
        {
            // Under the second dialog root the costume dialog moves to the UI_Dialog2 layer at a
            // new position, and its arrow sprites get depth 20.
            if (Obj_SelectCostume.transform.parent != dlg2Obj.transform)
            {
                Obj_SelectCostume.layer = UnityEngine.LayerMask.NameToLayer("UI_Dialog2");
                Obj_SelectCostume.transform.SetParent(dlg2Obj.transform, false);
                script_dialog_SelectCostume.Position(new Vector3(-238f, 65f, 1f));

                Transform subTransform_Left  = Obj_SelectCostume.transform.Find("BasePlane/Left");
                Transform subTransform_Right = Obj_SelectCostume.transform.Find("BasePlane/Right");

                UISprite sp;

                if (subTransform_Left != null)
                {
                    sp = subTransform_Left.GetComponent<UISprite>();

                    if (sp != null)
                    {
                        //spの深度を20にする
                        sp.depth = 20;
                    }
                }

                if (subTransform_Right != null)
                {
                    sp = subTransform_Right.GetComponent<UISprite>();

                    if (sp != null)
                    {
                        sp.depth = 20;
                    }
                }
            }
        }

		selectedCostumeIdx = -1;

		int before_num = 0;
		if (entryResult[Select_Rect].wrestlerID == wid) {
			before_num = entryResult[Select_Rect].costumeIdx;
		}
		this.before_num = before_num;
		
		flg_select_costume = true;
		
		return true;
	}

	/// <summary>
	/// コスチューム選択の更新
	/// </summary>
	/// <returns>コスチューム選択を続ける場合は true</returns>
	bool Update_CostumeSelect() {
		// Any change of highlighted costume schedules a preview 0.01 s later.
		if (selectedCostumeIdx != script_dialog_SelectCostume.result_num) {
			selectedCostumeIdx = script_dialog_SelectCostume.result_num;
            WrestlerDraw_SelectDelay_Time = 0.01f;
            WrestlerDraw_SelectDelay_WresetlerId = selectedWrestlerID;
            WrestlerDraw_SelectDelay_Costume = selectedCostumeIdx;
		}
		if (script_dialog_SelectCostume.flg_Active) {
			if(menuMode == MenuMode.Normal){
				Dialog_WrestlerInfo.inst.Update_CostumeInfo(selectedWrestlerID, script_dialog_SelectCostume.result_num, true);
			}else{
				Dialog_OrgWrestlerInfo.inst.Update_CostumeInfo(selectedWrestlerID, script_dialog_SelectCostume.result_num, true);
			}
			return true;
		}
		
		// Cancel restores the previous costume in the preview and info window and returns true, so
		// the caller commits nothing this frame and list input resumes next frame.
		if (script_dialog_SelectCostume.flg_Cancel) {
            WrestlerDraw_SelectDelay_Time = 0.01f;
            WrestlerDraw_SelectDelay_WresetlerId = selectedWrestlerID;
            WrestlerDraw_SelectDelay_Costume = before_num;

			script_dialog_SelectCostume = null;
			Destroy(Obj_SelectCostume);
			
			if (menuMode == MenuMode.Normal){
				Dialog_WrestlerInfo.inst.Update_CostumeInfo(selectedWrestlerID, before_num, false);
			}else{
				Dialog_OrgWrestlerInfo.inst.Update_CostumeInfo(selectedWrestlerID, before_num, false);
			}
			flg_select_costume = false;
			return true;
		}

		if (menuMode == MenuMode.Normal){
			Dialog_WrestlerInfo.inst.Update_CostumeInfo (WrestlerID.Invalid, script_dialog_SelectCostume.result_num, false);
		}else{
			Dialog_OrgWrestlerInfo.inst.Update_CostumeInfo (WrestlerID.Invalid, script_dialog_SelectCostume.result_num, false);
		}

        // Update sets the pending ID back to Invalid once it has drawn the preview, so this waits
        // until the model shown matches the chosen costume.
        if (script_WrestlerDraw_Dialog.IsLoadingWrestler(0) || WrestlerDraw_SelectDelay_WresetlerId != WrestlerID.Invalid)
        {
            return true;
        }

        entryResult[Select_Rect].costumeIdx = script_dialog_SelectCostume.result_num;

        script_dialog_SelectCostume = null;
        Destroy(Obj_SelectCostume);
        flg_select_costume = false;
        return false;
	}

	
	//***フォーカスに合わせてラベルとカーソルの表示を切り替える
	void Change_Label(bool flg_cancel = false) {
		switch (menuFocus) {
		case MenuFocus.Org:
			Ngui_Lib.Change_FontColor(Obj_OrganizationName, Color.red,1f);
			Ngui_Lib.Change_FontColor(Obj_GroupName, Color.white,1f);
			if(WrestlerSelectCommon.selectableOrgList.Count >= 2){
				Obj_Cursor_Organization.SetActive(true);
			}else{
				Obj_Cursor_Organization.SetActive(false);
			}
			Obj_Cursor_Group.SetActive(false);
			break;
		case MenuFocus.Group:
			Ngui_Lib.Change_FontColor(Obj_OrganizationName, Color.white,1f);
			Ngui_Lib.Change_FontColor(Obj_GroupName, Color.red,1f);
			Obj_Cursor_Organization.SetActive(false);
			Obj_Cursor_Group.SetActive(true);
			break;
		case MenuFocus.Wrestler:
			Ngui_Lib.Change_FontColor(Obj_OrganizationName, Color.white,1f);
			Ngui_Lib.Change_FontColor(Obj_GroupName, Color.white,1f);
			Obj_Cursor_Organization.SetActive(false);
			Obj_Cursor_Group.SetActive(false);
			if (!flg_cancel) {
				Rect_SelectWrestler[Select_Rect].Obj_Ctrl.SetActive(true);
                UpdatePadIcon(Select_Rect);
			}

			break;
		}
	}

	/// <summary>
	/// Moves focus between organization row, group row and wrestler list with Up, Down or Confirm,
	/// then locks input for 0.1 s; during the lockout only the release check runs.
	/// </summary>
	void Select_Common() {
		if (wait_time >0) {
			wait_time -= Time.deltaTime;
            Select_Common_FixedCheck();
			return;
		}
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp)) {

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); 

			menuFocus--;
			wait_time = 0.1f;
			// Up from the organization row wraps to the last wrestler, or to the group row when
			// the list is empty.
			if (menuFocus < 0) {
				if (WrestlerSelectCommon.wrestlerlist.Count == 0) {
                    menuFocus = MenuFocus.Group;
                }else{
                    menuFocus = MenuFocus.Wrestler;
                    CurPos_WrestlerSel = Select_Max - 1;
                    int tmp = scrollPos_Top + DISP_SELECT_BUTTON;

                    // Example: 30 wrestlers and top 0 put the cursor on 29 and the top on 18;
                    // UpdateWrestlerSelectCursor then moves it to 19 so rows 19 to 29 are visible.
                    int base_num = CurPos_WrestlerSel - tmp;

                    scrollPos_Top += base_num;
                    if (scrollPos_Top < 0)
                        scrollPos_Top = 0;

                    UpdateWrestlerSelectCursor();
                }
			}
			Change_Label();
			return;
		}
        // 下入力・決定で次の項目へ
		if (GamePadMan.GetButtonRepeating(padPort,ButtonAct.CursorDown) || GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm)) {

			if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			}
			else 
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			}

			menuFocus++;
			wait_time = 0.1f;
			// Entering an empty wrestler list wraps focus back to the organization row.
			if (menuFocus == MenuFocus.Wrestler) {
				if (WrestlerSelectCommon.wrestlerlist.Count == 0) {
					menuFocus = MenuFocus.Org;
				} else {
                    CurPos_WrestlerSel = 0;
                    UpdateWrestlerSelectCursor();
				}
			}
		
			Change_Label ();
			return;
		}
        // ボタンを離した時の判断
        Select_Common_FixedCheck();
    }

	/// <summary>
	/// 選手を表示するまで早送りする
	/// </summary>
	void Select_Common_FixedCheck()	{
		if (GamePadMan.GetButtonUp(padPort, ButtonAct.CursorUp) || GamePadMan.GetButtonUp(padPort, ButtonAct.CursorDown) || GamePadMan.GetButtonUp(padPort, ButtonAct.CursorLeft) || GamePadMan.GetButtonUp(padPort, ButtonAct.CursorRight)) {
			// 選手モデルディレイ演出中なら短縮モードに
            if (WrestlerDraw_SelectDelay_Time > 0 && WrestlerDraw_SelectDelay_WresetlerId != WrestlerID.Invalid) {
				WrestlerDraw_SelectDelay_Time = 0.01f;
			}
			// 選手を確定するモデルディレイ演出中なら短縮モードに
            if (WrestlerDraw_SelectDelay_DecisionTime > 0 && WrestlerDraw_SelectDelay_DecisionWrestlerId != WrestlerID.Invalid){
				WrestlerDraw_SelectDelay_DecisionTime = 0.01f;
			}
		}
	}

    /// <summary>
    /// 団体一覧にて各ボタンを操作しカーソルメニュー推移を行う
    /// </summary>
    void Select_OrganizationList() {

	    //前ページ
        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.PrevPage)) {

		    // With one organization or none, paging is ignored.
		    if (WrestlerSelectCommon.selectableOrgList.Count <= 1) {return;} // 選ぶ団体がない場合は後続処理を行わない

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

		    ChangeCurosr_State(1);
			
		    menuFocus = MenuFocus.Org;

            selectedOrg--;
            if (selectedOrg < 0) {
				selectedOrg = WrestlerSelectCommon.selectableOrgList.Count - 1;
            }
			
            int org_id = WrestlerSelectCommon.selectableOrgList[selectedOrg];
			ChangePage_Org(org_id, -1);

		    return;
	    }

	    // 次ページ
	    if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.NextPage)) {

		    if (WrestlerSelectCommon.selectableOrgList.Count <= 1) {
                return;
            } // 選ぶ団体がない場合は後続処理を行わない

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

		    ChangeCurosr_State(2);
			
		    menuFocus = MenuFocus.Org;

            selectedOrg++;
            if (selectedOrg > WrestlerSelectCommon.selectableOrgList.Count - 1) {
				selectedOrg = 0;
            }
			
            int org_id = WrestlerSelectCommon.selectableOrgList[selectedOrg];
			ChangePage_Org(org_id, -1);

		    return;
	    }

		//次のグループ
        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.RShoulder2)) {

		    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			ChangeCurosr_State(2);
		    currentGroupIdx++;
		    // Group paging wraps; with a single group it lands on the same group and reloads it.
		    if (currentGroupIdx > WrestlerSelectCommon.selectableGroupList.Count - 1) { 
				currentGroupIdx = 0;    
			}
			menuFocus = MenuFocus.Group;
			int group_id = WrestlerSelectCommon.selectableGroupList[currentGroupIdx];
			ChangePage_Group(group_id);
			return;
        }
		//前のグループ
        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.LShoulder2)) {

		    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			ChangeCurosr_State(1);
		    currentGroupIdx--;
		    if (currentGroupIdx < 0) {
				currentGroupIdx = WrestlerSelectCommon.selectableGroupList.Count - 1;
			}

			menuFocus = MenuFocus.Group;
			int group_id = WrestlerSelectCommon.selectableGroupList[currentGroupIdx];
			ChangePage_Group(group_id);
			return;
        }
		
		// 十字ボタンで団体切り替え
		if (menuFocus == MenuFocus.Org) {

			// Up, Down and Confirm are handled first, so the focus can leave this row before left
			// and right are checked.
			Select_Common();

		    if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft)) {

			    if (WrestlerSelectCommon.selectableOrgList.Count <= 1) {return;} // 選ぶ団体がない場合は後続処理を行わない

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				selectedOrg--;
			    ChangeCurosr_State(1);
			    if (selectedOrg < 0) {
				    selectedOrg =  WrestlerSelectCommon.selectableOrgList.Count - 1;
			    }
                int org_id = WrestlerSelectCommon.selectableOrgList[selectedOrg];

                ChangePage_Org(org_id, -1);
                return;
		    }

		    if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight)) {

			    if (WrestlerSelectCommon.selectableOrgList.Count <= 1) {return;} // 選ぶ団体がない場合は後続処理を行わない

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

                selectedOrg++;
			    ChangeCurosr_State(2);
			    if (selectedOrg > WrestlerSelectCommon.selectableOrgList.Count - 1) {
				    selectedOrg = 0;
			    }
                int org_id = WrestlerSelectCommon.selectableOrgList[selectedOrg];

				ChangePage_Org(org_id, -1);
                return;
            }
        } // end of if (menuFocus == MenuFocus.Org)
    } // end of void Select_OrganizationList()

	/// <summary>
	/// グループ一覧にフォーカスがある時の入力処理
	/// </summary>
    void Select_GroupList() {
	    if (menuFocus != MenuFocus.Group) {
            return;
        }
	    Select_Common();

	    if (WrestlerSelectCommon.selectableGroupList.Count == 1) {return;}

	    //***右入力
        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight)) {

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

		    ChangeCurosr_State(2);
		    currentGroupIdx++;
		    if (currentGroupIdx > WrestlerSelectCommon.selectableGroupList.Count - 1) {
				currentGroupIdx = 0;
            }
			int group_id = WrestlerSelectCommon.selectableGroupList[currentGroupIdx];
			ChangePage_Group(group_id);
            return;
        }
	    //***左入力
        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft)) {

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

            ChangeCurosr_State(1);
		    currentGroupIdx--;
		    if (currentGroupIdx < 0) {
				currentGroupIdx = WrestlerSelectCommon.selectableGroupList.Count - 1;
            }
			int group_id = WrestlerSelectCommon.selectableGroupList[currentGroupIdx];
			ChangePage_Group(group_id);
			return;
        }
    }

    //***選手一覧にフォーカスがある時の入力処理
    void Select_WrestlerList()
    {
        if (menuFocus != MenuFocus.Wrestler)
        {
            return;
        }
        if (wait_time > 0)
        {
            wait_time -= Time.deltaTime;
            Select_WrestlerList_FixedCheck();
            return;
        }

        if (GamePadMan.GetButtonDown(padPort, ButtonAct.XButton))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); // ソート切り替え

            // Sort modes cycle 0, 1, 2 and back to 0.
            sort_count++;
            if (sort_count > 2)
            {
                sort_count = 0;
            }
            WrestlerSelectCommon.Sort(sort_count);
            UpdateWrestlerSelectCursor();
            Calc_ScrollBar();
            return;
        }

        if (GamePadMan.GetButtonDown(padPort, ButtonAct.Start))
        {
            if (WrestlerSelectCommon.selectableWrestlerList.Count == 0)
            {//選手がいないなら終了
                return;
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); // ランダム選択

            // The random row is drawn from the count of selectableWrestlerList.
            CurPos_WrestlerSel = Random.Range(0, WrestlerSelectCommon.selectableWrestlerList.Count);

            int tmp = 0;
            if (CurPos_WrestlerSel < scrollPos_Top)
            {
                tmp = CurPos_WrestlerSel - scrollPos_Top;
            }

            int tmp2 = scrollPos_Top + DISP_SELECT_BUTTON;
            if (CurPos_WrestlerSel > tmp2) {
                tmp = CurPos_WrestlerSel - tmp2;
            }

            scrollPos_Top += tmp;
            if (scrollPos_Top < 0)
                scrollPos_Top = 0;

            UpdateWrestlerSelectCursor();

            return;
        }

        //ページ送りボタン＋カーソル移動で10件移動
        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp) && GamePadMan.GetButton(padPort, ButtonAct.NextPage))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

            // Jumping up from rows 1 to 9 stops at row 0; jumping from row 0 gives -10 or less and
            // moves focus to the group row.
            CurPos_WrestlerSel -= 10;
            if (CurPos_WrestlerSel < 0 && CurPos_WrestlerSel > -10)
            {
                CurPos_WrestlerSel = 0;
            }

            if (CurPos_WrestlerSel <= -10)
            {
                CurPos_WrestlerSel = 0;
                menuFocus = MenuFocus.Group;

                Change_Label();
                ResetScrollPos_WrestlerList();
                Calc_ScrollBar();
                UpdateWrestlerSelectCursor();

                return;
            }

            // Scrolling up follows the cursor so it becomes the top row.
            if (CurPos_WrestlerSel < scrollPos_Top)
            {
                int tmp = CurPos_WrestlerSel - scrollPos_Top;
                scrollPos_Top += tmp;
            }

            UpdateWrestlerSelectCursor();

            return;
        }
        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown) && GamePadMan.GetButton(padPort, ButtonAct.NextPage))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

            // Example with 30 wrestlers: row 25 jumps to 35 and stops at 29; row 29 jumps to 39,
            // which reaches 30 + 10 - 1, so focus wraps to the organization row.
            CurPos_WrestlerSel += 10;
            if (CurPos_WrestlerSel > Select_Max - 1 && CurPos_WrestlerSel < Select_Max + 10 - 1)
            {
                CurPos_WrestlerSel = Select_Max - 1;
            }

            if (CurPos_WrestlerSel >= Select_Max + 10 - 1)
            {
                CurPos_WrestlerSel = 0;
                menuFocus = MenuFocus.Org;
                Change_Label();
                ResetScrollPos_WrestlerList();
                Calc_ScrollBar();
                UpdateWrestlerSelectCursor();
                return;
            }

            // Example: row 5 jumping to 15 sets the top to 4, and UpdateWrestlerSelectCursor then
            // moves it to 5 so rows 5 to 15 are visible.
            int tmp2 = scrollPos_Top + DISP_SELECT_BUTTON;
            if (CurPos_WrestlerSel > tmp2)
            {
                int tmp = CurPos_WrestlerSel - tmp2;
                tmp2 += tmp;

                scrollPos_Top = tmp2 - DISP_SELECT_BUTTON;
            }

            UpdateWrestlerSelectCursor();
            return;
        }

        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);


            // 以下は上入力による通常の選択
            CurPos_WrestlerSel--;
            // Up past row 0 hands focus to the group row.
            if (CurPos_WrestlerSel < 0)
            {
                CurPos_WrestlerSel = 0;
                menuFocus = MenuFocus.Group;

                Change_Label();
                ResetScrollPos_WrestlerList();
                Calc_ScrollBar();
            }

            int tmp = 0;
            if (WrestlerSelectCommon.wrestlerlist.Count > 0 && entryResult[Select_Rect].wrestlerID != WrestlerID.Invalid && entryResult[Select_Rect].wrestlerID == WrestlerSelectCommon.wrestlerlist[CurPos_WrestlerSel].id)
            {
                tmp = entryResult[Select_Rect].costumeIdx;
            }

            UpdateWrestlerSelectCursor();
            return;
        }

        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

            // 以下は下入力による通常の選択
            CurPos_WrestlerSel++;
            // Down past the last row returns to row 0 with focus on the organization row.
            if (CurPos_WrestlerSel > Select_Max - 1)
            {
                //カーソル位置を一覧の先頭に戻す
                CurPos_WrestlerSel = 0;
                //フォーカスを団体に移す
                menuFocus = MenuFocus.Org;
                //ラベルを変更
                Change_Label();
                //スクロール位置をリセット
                ResetScrollPos_WrestlerList();
                //スクロールバーの再計算
                Calc_ScrollBar();
            }

            int tmp = 0;
            if (WrestlerSelectCommon.wrestlerlist.Count > 0 && entryResult[Select_Rect].wrestlerID != WrestlerID.Invalid && entryResult[Select_Rect].wrestlerID == WrestlerSelectCommon.wrestlerlist[CurPos_WrestlerSel].id)
            {
                tmp = entryResult[Select_Rect].costumeIdx;
            }

            UpdateWrestlerSelectCursor();
            return;
        }
		
		// ボタンを離した時の処理
		Select_WrestlerList_FixedCheck();
	}
	
	/// <summary>
	/// 選手を表示するまでの過程を飛ばす。
	/// </summary>
    void Select_WrestlerList_FixedCheck()
    {
		if (GamePadMan.GetButtonUp(padPort, ButtonAct.CursorUp) || GamePadMan.GetButtonUp(padPort, ButtonAct.CursorDown) || GamePadMan.GetButtonUp(padPort, ButtonAct.Start) || GamePadMan.GetButtonUp(padPort, ButtonAct.XButton)) {
			// 選手モデルディレイ演出中なら短縮モードに
			if (WrestlerDraw_SelectDelay_Time > 0 && WrestlerDraw_SelectDelay_WresetlerId != WrestlerID.Invalid){
					WrestlerDraw_SelectDelay_Time = 0.01f;
			}
			// 選手を確定するモデルディレイ演出中なら短縮モードに
			if (WrestlerDraw_SelectDelay_DecisionTime > 0 && WrestlerDraw_SelectDelay_DecisionWrestlerId != WrestlerID.Invalid){
					WrestlerDraw_SelectDelay_DecisionTime = 0.01f;
			}
		}
	}

	/// <summary>
	/// 団体名を表示
	/// </summary>
	void UpdateOrgName( int org_id ){
		string name = string.Empty;
		if (menuMode == MenuMode.Normal)
		{	
			SaveData sd = SaveData.inst;
			if (org_id >= 0 && org_id < sd.organizationList.Count) {
				name = sd.organizationList[org_id].longName;
			}
		}else{
			
			FP_ProgressData fpD = FP_ProgressData.GetCurrent();
			name = fpD.Get_OrgName(org_id);
		}
		Ngui_Lib.setText(Obj_OrganizationName, name);
	}

    /// <summary>
    /// グループ名を表記する処理
    /// </summary>
    void UpdateGroupName( int org_id, int group_id ){
		int lang = (int)SaveData.GetLanguage();
		string name = string.Empty;
		if (group_id < 0) {
			name = StringData.SelectAll [lang];
		} else {
			if (menuMode == MenuMode.Normal){	
				SaveData sd = SaveData.inst;
				if (group_id < sd.groupList.Count) {
					name = sd.groupList[group_id].longName;
				}
			} else {	
				FP_ProgressData fpD = FP_ProgressData.GetCurrent();
				// 名前準備
				name = fpD.orgList[org_id].Get_GroupName(group_id, 1);
			}
		}
		// 画面出力
		Ngui_Lib.setText(Obj_GroupName, name);
	}
	
	/// <summary>
	/// 団体切替を行う付属処理
	/// </summary>
    /// <param name="org_id"></param>
    /// <param name="group_id"></param>
	void ChangePage_Org(int org_id, int group_id) {

		UpdateOrgName (org_id);

        // 選手リスト作成
		if (menuMode == MenuMode.Normal)
        {
			WrestlerSelectCommon.MakeWrestlerList_Org(org_id, 1000);
        }
		else
		{
			WrestlerSelectCommon.MakeWrestlerList_FP(org_id, -1, true, isOnlyJunior);
		}
		// The cursor and scroll reset before the redraw so the new list starts at the top.
		CurPos_WrestlerSel = 0;
		scrollPos_Top = CurPos_WrestlerSel;
		
		Change_Label();
		
		UpdateWrestlerSelectCursor ();
		Calc_ScrollBar();
		ResetScrollPos_WrestlerList();
		
		// グループリスト作成
		if (menuMode == MenuMode.Normal)
        {
			WrestlerSelectCommon.MakeGroupList(org_id);
		} else {
			WrestlerSelectCommon.MakeGroupList_FP(org_id);
		}
        
        // 団体変更時はソートをリセット
		sort_count = 0;
		currentGroupIdx = 0;
		// グループ同時変更
		if (group_id >= 0) {
			int tmp_val = WrestlerSelectCommon.selectableGroupList.IndexOf(group_id);
			if (tmp_val >= 0) {
				currentGroupIdx = tmp_val;
				ChangePage_Group(group_id);
			}
		}
		
		// The group label reads the selected group entry, so the group list must not be empty
		// here.
		UpdateGroupName (org_id, WrestlerSelectCommon.selectableGroupList [currentGroupIdx]);
	}

	/// <summary>
	/// グループを切り替える時の処理
	/// </summary>
	/// <param name="group_id">Group_ID.</param>
	void ChangePage_Group(int group_id) {
		int org_id = WrestlerSelectCommon.selectableOrgList[selectedOrg];
		UpdateGroupName (org_id, group_id);

		CurPos_WrestlerSel = 0;
		scrollPos_Top = CurPos_WrestlerSel;
		Change_Label();

		if (group_id < 0) {
            // 団体全体の選手リスト
			if (menuMode == MenuMode.Normal){	
				WrestlerSelectCommon.MakeWrestlerList_Org(org_id, 1000);
			} else {
				WrestlerSelectCommon.MakeWrestlerList_FP(org_id, -1, true, isOnlyJunior);
			}
			UpdateWrestlerSelectCursor();
			Calc_ScrollBar ();
		} else {
            if (menuMode == MenuMode.Normal){	
				WrestlerSelectCommon.MakeWrestlerList_Group(group_id);
			} else {
				WrestlerSelectCommon.MakeWrestlerList_FP(org_id, group_id, true, isOnlyJunior);
			}
			sort_count = 0;
			UpdateWrestlerSelectCursor();
			Calc_ScrollBar();
		}
	}
	
	/// <summary>
	/// 団体・グループ部分のマウス入力処理
	/// </summary>
	private void Mouse_Input_Team()	{
		// 団体名に当たっている場合は選択状態を更新
		if (MouseMoveChecker.IsMoved() && Obj_OrganizationName == Menu_MouseInput.GetHiTObject()) {
			Hit_Button(MenuFocus.Org);
		}

		// 団体の左矢印
		if (Obj_Cursor_Organization_Left == Menu_MouseInput.GetHiTObject()) {
			// クリックした瞬間だけ
			if (Input.GetMouseButtonDown(0)) {
                // The 0.1 s lockout keeps the same click from also being read as cursor input.
                wait_time += 0.1f;
                
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				ChangeCurosr_State(1);
				
				selectedOrg--;
				if (selectedOrg < 0) { 
					selectedOrg = WrestlerSelectCommon.selectableOrgList.Count - 1;
				}
				
				int org_id = WrestlerSelectCommon.selectableOrgList[selectedOrg];
				ChangePage_Org(org_id, -1);
				return;
			}
			
			// 押されてない時の処理
			if (MouseMoveChecker.IsMoved()) {
				ChangeCurosr_State(1);
				Hit_Button(MenuFocus.Org);
			}
		}
		
		// 団体の右矢印
		if (Obj_Cursor_Organization_Right == Menu_MouseInput.GetHiTObject()) {
			// クリックした瞬間だけ
			if (Input.GetMouseButtonDown(0)) {
                wait_time += 0.1f;
                
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				ChangeCurosr_State(2);
				
				selectedOrg++;
				if (selectedOrg > WrestlerSelectCommon.selectableOrgList.Count - 1) { 
					selectedOrg = 0;
				}
				int org_id = WrestlerSelectCommon.selectableOrgList[selectedOrg];

				ChangePage_Org(org_id, -1);
				return;
			}
			// 押されてない時の処理
			if (MouseMoveChecker.IsMoved()) {
				ChangeCurosr_State(2);
				Hit_Button(MenuFocus.Org);
			}
		}
		
		// グループ名に当たっている場合は選択状態を更新
		if (MouseMoveChecker.IsMoved() && Obj_GroupName == Menu_MouseInput.GetHiTObject()) {
			Hit_Button(MenuFocus.Group);
		}
		
		// グループの左矢印
		if (Obj_Cursor_Group_Left == Menu_MouseInput.GetHiTObject()) {
			// クリックした瞬間だけ
			if (Input.GetMouseButtonDown(0)) {
                wait_time += 0.1f;
                
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				ChangeCurosr_State(1);
				
				currentGroupIdx--;
				if (currentGroupIdx < 0) {
					currentGroupIdx = WrestlerSelectCommon.selectableGroupList.Count - 1;
				}
				
				int group_id = WrestlerSelectCommon.selectableGroupList[currentGroupIdx];
				ChangePage_Group(group_id);
				return;
			}
			
			// 押されてない時の処理
			if (MouseMoveChecker.IsMoved()) {
				ChangeCurosr_State(1);
				Hit_Button(MenuFocus.Group);
			}
		}
		
		// グループの右矢印
		if (Obj_Cursor_Group_Right == Menu_MouseInput.GetHiTObject()) {
			// クリックした瞬間だけ
			if (Input.GetMouseButtonDown(0)) {
                wait_time += 0.1f;
                
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				ChangeCurosr_State(2);
				
				currentGroupIdx++;
				if (currentGroupIdx > WrestlerSelectCommon.selectableGroupList.Count - 1) { 
					currentGroupIdx = 0;
				}
				
				int group_id = WrestlerSelectCommon.selectableGroupList[currentGroupIdx];
				ChangePage_Group(group_id);
				return;
			}
			
			// 押されてない時の処理
			if (MouseMoveChecker.IsMoved()) {
				ChangeCurosr_State(2);
				Hit_Button(MenuFocus.Group);
			}
		}
    }

	/// <summary>
	/// マウスが当たった項目にフォーカスを移す
	/// </summary>
	/// <param name="mode">フォーカスを移す項目</param>
	void Hit_Button(MenuFocus mode) {
		
		if (menuFocus == mode) 
			return; // 既にフォーカスがある場合は処理なし
		
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
		
		// 選択状態を未選択に戻して、フォーカス
		menuFocus = mode;
		CurPos_WrestlerSel = 0;
		mouse_pos = -1;
		scrollPos_Top = CurPos_WrestlerSel;
		
		Change_Label ();
		
		UpdateWrestlerSelectCursor ();
		Calc_ScrollBar ();
		
		Obj_Hit = Menu_MouseInput.GetHiTObject();
	}

	/// <summary>
	/// マウスホイールでのスクロール
	/// </summary>
	/// <param name="select_num">カーソルが当たっている表示位置</param>
	void ScrollWheel(int select_num) {
		// Lists that fit in the plates do not scroll.
		if (Select_Max <= DISP_SELECT_BUTTON) {
			return;
		}
		int before_pos = scrollPos_Top;
		scrollPos_Top = Menu_MouseInput.Input_ScrollWheel(scrollPos_Top);
		if (before_pos == scrollPos_Top) {
			return;
		}
		if (scrollPos_Top < 0) {
			scrollPos_Top = Select_Max - DISP_SELECT_BUTTON;
		}
		if (scrollPos_Top > Select_Max - DISP_SELECT_BUTTON) {
			CurPos_WrestlerSel = CurPos_WrestlerSel - scrollPos_Top;
			scrollPos_Top = 0;
		}
		CurPos_WrestlerSel = select_num + scrollPos_Top;
		UpdateWrestlerSelectCursor();
	}

	//***マウス入力の処理
	bool Mouse_Input() {
		
		// 右クリックでキャンセル
		if (Input.GetMouseButtonDown(1)) {
			flg_cancel_wrestler = true;
			return false;
		}
		
		// ドラッグ時はその処理へ移動
		if (Mouse_Drag_Input()) 
		{
			return false;
		}
		
		// Nothing under the mouse: clears hover memory so the next hover plays the cursor sound
		// again.
		if (!Menu_MouseInput.Check_HitObject()) { // 何も当たっていないので、ヒット記録をリセットして終了
            mouse_pos = -1;
            Obj_Hit = null;
            return false;
        }
		Mouse_Input_Team(); // 団体・グループ部分の処理
		
		GameObject hit_obj = Menu_MouseInput.GetHiTObject();
		
		for (int i = 0; i < Slot_Max; i++) {
			if(hit_obj == Rect_SelectWrestler[i].Obj_Plate)	{
				if (Input.GetMouseButtonDown(0)) {
                    // マウスでエントリーレクトを操作する場合はキャンセルする
					flg_cancel_wrestler = true;
					break;
				}
			}
		}
		
		//***スクロールバー用の記述
		if (hit_obj == Obj_ScrollBar_Cursor) {
			if (Input.GetMouseButton(0)) {
				// The cursor's visible row is saved so it stays on that row while the list scrolls
				// under it.
				flg_drag_on = true;
				select_object_num = CurPos_WrestlerSel - scrollPos_Top;
			}
			return false;
		}
		
		//
		// スクロールバー以外に当たっている場合は選手選択の処理
		//
		
		for (int i = 0; i < DISP_SELECT_BUTTON; i++) {
			if (hit_obj != Obj_SelectWrestler[i]) {
				continue; // そうでない場合は次のオブジェクトをチェック
			}
			// 左クリックでその選手を決定
			if (Input.GetMouseButtonDown(0)) {
				
				// その選手が選択している選手かどうか				
				if (CurPos_WrestlerSel != mouse_pos + scrollPos_Top) {

					mouse_pos = i;
					CurPos_WrestlerSel = mouse_pos + scrollPos_Top;
					Change_Label();
					UpdateWrestlerSelectCursor ();
				}
				
				// 選手が存在しない
				if (CurPos_WrestlerSel >= WrestlerSelectCommon.wrestlerlist.Count) {
					return false;
				}
				
				// 選択不可判定
				if(!DataBase.IsAvailableWrestler_RegardingDLC(WrestlerSelectCommon.wrestlerlist[CurPos_WrestlerSel].id, false)){
					return false;
				}
				
				// ここから FP の特殊処理
				if (menuMode == MenuMode.FirePromoter) {
					WrestlerID wid = WrestlerSelectCommon.wrestlerlist [CurPos_WrestlerSel].id;
					
					if (IsSelectableWrestler_FP(wid) == false) {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.MOR_BAD_2, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); // 選択できない場合のSE
						
						return false; // 選択対象から除外

                    }
				}// ここまで FP の特殊処理
				
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f); // 決定

				selectedWrestlerID = WrestlerID.Invalid;
				if (CurPos_WrestlerSel > -1){
					selectedWrestlerID = WrestlerSelectCommon.wrestlerlist[CurPos_WrestlerSel].id;
				}
				
				// コスチュームが選べない場合はそのまま決定
				if (!Start_CostumeSelect(selectedWrestlerID)) {
					flg_decide_wrestler = true;
				}

				return false;
			}
			
			ScrollWheel (i);
			
			if (mouse_pos == i) {
				continue; // 同じ場合は処理を飛ばす
			}
			
			// Hovering the highlighted row only records it, unless focus was elsewhere, in which
			// case focus comes back to the list.
			if (i == CurPos_WrestlerSel - scrollPos_Top) {

				mouse_pos = CurPos_WrestlerSel - scrollPos_Top;
				if (menuFocus == MenuFocus.Wrestler) {
					continue; // 同じ場合は処理を飛ばす
				}
			}
			
			menuFocus = MenuFocus.Wrestler;

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			mouse_pos = i;
			CurPos_WrestlerSel = mouse_pos + scrollPos_Top;
			Change_Label();
			UpdateWrestlerSelectCursor ();
		}
		
		return false;
	} // end of bool Mouse_Input()
	
	/// <summary>
	/// 団体、グループの左右矢印の表示を切り替える
	/// </summary>
	/// <param name="type">0:通常 1:左を押した 2:右を押した</param>
	void ChangeCurosr_State(int type = 0) {
		if (type == 0) {
			// 押した表示から戻す
			if (change_time > 0) {
				change_time -= Time.deltaTime;
				
				if (change_time < 0) {
					change_time = 0;
					ngui.changeTexture (Obj_Cursor_Organization_Left, "button_Left_on");
					ngui.changeTexture (Obj_Cursor_Group_Left, "button_Left_on");
					ngui.changeTexture (Obj_Cursor_Organization_Right, "button_Right_on");
					ngui.changeTexture (Obj_Cursor_Group_Right, "button_Right_on");
				}
            }
		} else if (type == 1) {
			// 左ボタンを押したときの描画
			change_time = 0.15f;
			ngui.changeTexture (Obj_Cursor_Organization_Left, "button_Left_off");
			ngui.changeTexture (Obj_Cursor_Group_Left, "button_Left_off");
			ngui.changeTexture (Obj_Cursor_Organization_Right, "button_Right_on");
			ngui.changeTexture (Obj_Cursor_Group_Right, "button_Right_on");
		} else {
			// 右ボタンを押したときの描画
			change_time = 0.15f;
			ngui.changeTexture (Obj_Cursor_Organization_Left, "button_Left_on");
			ngui.changeTexture (Obj_Cursor_Group_Left, "button_Left_on");
			ngui.changeTexture (Obj_Cursor_Organization_Right, "button_Right_off");
			ngui.changeTexture (Obj_Cursor_Group_Right, "button_Right_off");
		}

	}

    //***スクロールバーをドラッグする処理
	bool Mouse_Drag_Input() {
		
		if (flg_drag_on) {
			
			if (Input.GetMouseButton(0)) {
				Menu_MouseInput.DragScrollBar(Obj_ScrollBar_Cursor, false);
				
				Vector3 nowpos = Obj_ScrollBar_Cursor.transform.localPosition;
				
				int base_height = Obj_ScrollBar_Base.GetComponent<UISprite>().height;
				int height = base_height - Obj_ScrollBar_Cursor.GetComponent<UISprite>().height;
				
				// Example matching Calc_ScrollBar: bar 400, cursor 100 at base y + 50, 44
				// wrestlers: (50 - 150) / -300 * 33 = 11.
				float tmp = nowpos.y;
				tmp -= base_height / 2f - Obj_ScrollBar_Cursor.GetComponent<UISprite>().height / 2f;
				tmp -= Obj_ScrollBar_Base.transform.localPosition.y;
				tmp /= -height;
				tmp *= Select_Max - DISP_SELECT_BUTTON;
				scrollPos_Top = (int)tmp;
				
				if (scrollPos_Top < 0) {
					scrollPos_Top = 0;
				}
				
				if (scrollPos_Top > Select_Max - DISP_SELECT_BUTTON) {
					scrollPos_Top = Select_Max - DISP_SELECT_BUTTON;
				}

				Update_DragCursor();
				Calc_ScrollBar();
				return true;
			} else {
				// Releasing puts the cursor on the saved visible row of the final window.
				CurPos_WrestlerSel = select_object_num + scrollPos_Top;
				ngui.changeTexture (Obj_SelectWrestler[CurPos_WrestlerSel - scrollPos_Top], "Nameplate_active");
				Obj_ActiveCursor = Obj_SelectWrestler[CurPos_WrestlerSel - scrollPos_Top];
				int costume_idx = 0;
				if (WrestlerSelectCommon.wrestlerlist[CurPos_WrestlerSel].id == entryResult[Select_Rect].wrestlerID) {
					costume_idx = entryResult[Select_Rect].costumeIdx;
				}
				UpdateEntryRect_Selecting (Select_Rect, CurPos_WrestlerSel, false, costume_idx);
				Update_WrestlerInfo(CurPos_WrestlerSel, costume_idx);
				Update_SelectRect();
				flg_drag_on = false;
				return false;
			}
		}
		return false;
	}

    //***ドラッグ中の選手一覧の更新
    void Update_DragCursor() {
        for (int i = 0; i < Obj_SelectWrestler.Length; i++)
        {
            if (scrollPos_Top + i >= Select_Max)
            {
                Obj_SelectWrestler[i].SetActive(false);
            }
            else
            {
                Obj_SelectWrestler[i].SetActive(true);
                ngui.changeTexture(Obj_SelectWrestler[i], "Nameplate");
                Obj_SelectWrestler[i].transform.localScale = Vector3.one;
                WrestlerID wrestler_id = WrestlerSelectCommon.wrestlerlist[scrollPos_Top + i].id;

                //名前を表示
                string name = GlobalParam.CheckFullName_Newline(wrestler_id);
                Set_Label(Obj_SelectWrestler_Label[i], name);
                Change_DL_WrestlerButton(wrestler_id, Obj_SelectWrestler[i]);
            }
        }
        CurPos_WrestlerSel = select_object_num + scrollPos_Top;

        ngui.changeTexture(Obj_SelectWrestler[CurPos_WrestlerSel - scrollPos_Top], "Nameplate_active");
        Obj_ActiveCursor = Obj_SelectWrestler[CurPos_WrestlerSel - scrollPos_Top];

        //スクロール位置が変わった場合は選手情報を更新
        if (before_top != scrollPos_Top)
        {
            int entry_num = 0;
            if (WrestlerSelectCommon.wrestlerlist[CurPos_WrestlerSel].id == entryResult[Select_Rect].wrestlerID)
            {
                entry_num = entryResult[Select_Rect].costumeIdx;
            }

            UpdateEntryRect_Selecting(Select_Rect, CurPos_WrestlerSel, false, entry_num);
            Update_WrestlerInfo(CurPos_WrestlerSel, entry_num);
            Update_SelectRect();
            before_top = scrollPos_Top;

        }
    }

    /// <summary>
    /// Greys out a plate and its label when the wrestler is not available under DLC rules or, in FP
    /// mode, fails IsSelectableWrestler_FP; otherwise draws it white.
    /// </summary>
    void Change_DL_WrestlerButton(WrestlerID wid, GameObject obj_cursor)
    {
        //選択不可の選手はボタンをグレーにする
        bool flg = false;
        if (!DataBase.IsAvailableWrestler_RegardingDLC(wid, false))
        {
            flg = true;
        }

        if (menuMode == MenuMode.FirePromoter)
        {
            if (IsSelectableWrestler_FP(wid) == false)
            {
                flg = true;
            }
        }

        Color col;
        if (flg)
        {
            col = Color.gray;
        }else
        {
            col = Color.white;
        }

        Ngui_Lib.change_color(obj_cursor, col);
        Ngui_Lib.Change_FontColor(obj_cursor.transform.Find("Label").gameObject, col);
    }

    /// <summary>
    /// Builds a pad-check snapshot of all four slots from tmpEntryData: index, whether the slot
    /// holds a wrestler, and its assigned pad.
    /// </summary>
    public PadSettingCoordinator.EntryInfo[] MakeEntryInfo()
	{
		PadSettingCoordinator.EntryInfo[] entryInfo = new PadSettingCoordinator.EntryInfo[4];
		for (int i = 0 ; i < 4 ; i++){
			bool is_entried = false;
			if (tmpEntryData[i].wrestlerID != WrestlerID.Invalid){
				is_entried = true;
			}
			entryInfo[i] = new PadSettingCoordinator.EntryInfo(i, is_entried, tmpEntryData[i].control);
		}
		return entryInfo;
	}

    /// <summary>
    /// パッド状態から、表示枠を更新する
    /// </summary>
    /// <param name="entry_idx"></param>
    void UpdatePadIcon(int entry_idx)
    {
        MenuPadKind pad = tmpEntryData[entry_idx].control;
        if ((int)pad < 0 || (int)pad >= 9)
        {
            pad = MenuPadKind.COM;
        }

        ngui.changeTexture(Rect_SelectWrestler[entry_idx].Obj_Ctrl, SprName_PadIcon[(int)pad]);
    }

    /// <summary>
    /// 全ての選手の枠アイコンを更新する
    /// </summary>
    void UpdateAllPadIcon()
    {
        for (int i = 0; i < 4; i++)
        {
            UpdatePadIcon(i);
        }
    }

    /// <summary>
    /// 使用状況をチェックして、未接続になったパッドはCOMに戻す
    /// </summary>
    void CheckPadDisconnection()
    {
        bool is_update = false;
        for (MenuPadKind i = MenuPadKind.Pad1; i <= MenuPadKind.Pad8; i++)
        {
            // 未接続のパッドのみ
            if (!PadSettingCoordinator.IsPadConnected(i))
            {
				for (int j = 0; j < 4; j++) {
					// そのパッドが割り当てられているエントリーをCOMに戻す
					if (tmpEntryData [j].control == i) {
						tmpEntryData [j].control = MenuPadKind.COM;
						is_update = true;
					}
				}
            }
        }

        if (is_update)
        {
            UpdateAllPadIcon();
        }
    }

    /// <summary>
    /// Checks pad connections, advances the outer sequence and, during input and the decision wait,
    /// fires the deferred model draws.
    /// </summary>
    void Update()
    {
		// パッドの切断チェック
        CheckPadDisconnection();

        switch (Seq)
        {
        //***フェードイン中
		case 0:
			// Sequence 0 fades in; when full alpha is reached the next frame does the first full
			// draw.
			if(Update_AlphaAnim(false)) {
				Seq = 1;
			}
			Update_SelectRect_Blink();
			break;
        //***フェードイン終了
		case 1:
			Update_WrestlerModel();
			Update_SelectRect_Blink();
			Update_SelectRect();
			Seq = 2;
			break;
        //***入力処理
		case 2:
            Update_SelectRect_Blink();
			// True means the entry screen has finished, either by completion or by cancel.
			if(UserInput()) {
				result_num = CurPos_WrestlerSel;
				delay = 0.0f;
				Seq = 3;
			}
			break;
        //***決定演出（モデルのロードが終わるまで待つ）
		case 3:
			bool flg = false;
            // Sequence 3 waits until no used entry rect is still loading, then holds 0.25 s before
            // removing every model.
            for (int i = 0; i < Slot_Max; i++)
            {
                if (script_WrestlerDraw_Dialog.IsLoadingWrestler(i + 1))
                {
                    flg = true;
                    break;
                }
            }

            if (!flg)
            {
                delay += Time.deltaTime;
            }
			
			if(delay > 0.25f){
				Delete_Wrestler();
				Seq=4;
			}
			break;

        //***フェードアウト
		case 4:
			// The FP info window fades out with the dialog when it is visible.
			if (objWrestlerInfoWindow_FP.activeSelf){
				Dialog_OrgWrestlerInfo.inst.Update_AlphaAnim (true);
			}
			if (Update_AlphaAnim (true)) {
				Seq = 5;
			}
			break;

		case 5:
			//最終的にここに遷移します
			flg_Active = false;
			Seq = 6;
			break;
		case 6:
			break;
		}

        // Deferred draws run only in the input and decision-wait sequences.
        if (Seq != 2 && Seq != 3)
        {
            return;
        }

        // 選手が選択された時点で呼ばれる
        if (WrestlerDraw_SelectDelay_Time > 0)
        {
            WrestlerDraw_SelectDelay_Time -= Time.deltaTime;

            if (WrestlerDraw_SelectDelay_Time <= 0)
            {
                if (WrestlerDraw_SelectDelay_WresetlerId == WrestlerID.Invalid)
                {
                    script_WrestlerDraw_Dialog.Draw_Wrestler(0);
                    DrawWrestlerId[0] = WrestlerID.Invalid;
                    DrawWrestlerCostume[0] = 0;
                    WrestlerDraw_SelectDelay_Time = 0;
                    WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;
                }
                else if (script_WrestlerDraw_Dialog.IsLoadingWrestler(0))
                { // 選手モデルデータロード中
                    WrestlerDraw_SelectDelay_Time = 0.01f; // ロード完了までディレイを延長
                }
                else
                {
                    if (DrawWrestlerId[0] != WrestlerDraw_SelectDelay_WresetlerId || DrawWrestlerCostume[0] != WrestlerDraw_SelectDelay_Costume)
                    {
                        script_WrestlerDraw_Dialog.Draw(true);
                        script_WrestlerDraw_Dialog.Set_Async(0, WrestlerDraw_SelectDelay_WresetlerId, centerWrestlerPos, WrestlerDraw_SelectDelay_Costume);
                        GameObject dlgObj = GameObject.Find("UI_Root_Dlg2");
                        // Under the second dialog root the centre model is moved to the UI_Dialog2
                        // layer.
                        if (dlgObj != null)
                        {
                            script_WrestlerDraw_Dialog.SetLayer(0, "UI_Dialog2");
                        }
                        DrawWrestlerId[0] = WrestlerDraw_SelectDelay_WresetlerId;      // 異なる状態を継続して表示し続けるのを避ける
                        DrawWrestlerCostume[0] = WrestlerDraw_SelectDelay_Costume;
                    }
                    WrestlerDraw_SelectDelay_Time = 0;
                    WrestlerDraw_SelectDelay_WresetlerId = WrestlerID.Invalid;
                }
            }
        }

        // 選手が決定した時点で呼ばれる
        if (WrestlerDraw_SelectDelay_DecisionTime > 0)
        {
            WrestlerDraw_SelectDelay_DecisionTime -= Time.deltaTime;

            if (WrestlerDraw_SelectDelay_DecisionTime <= 0)
            {
                if (WrestlerDraw_SelectDelay_DecisionWrestlerId == WrestlerID.Invalid)
                {
                    script_WrestlerDraw_Dialog.Draw_Wrestler(WrestlerDraw_SelectDelay_WrestlerSlotNo + 1);
                    WrestlerDraw_SelectDelay_DecisionTime = 0;
                    WrestlerDraw_SelectDelay_DecisionWrestlerId = WrestlerID.Invalid;
                    DrawWrestlerId[WrestlerDraw_SelectDelay_WrestlerSlotNo + 1] = WrestlerID.Invalid;
                    DrawWrestlerCostume[WrestlerDraw_SelectDelay_WrestlerSlotNo + 1] = 0;
                }
                else if (script_WrestlerDraw_Dialog.IsLoadingWrestler(WrestlerDraw_SelectDelay_WrestlerSlotNo + 1))
                { // 選手モデルデータロード中
                    WrestlerDraw_SelectDelay_Time = 0.01f; // ロード完了までディレイを延長
                }
                else
                {
                    if (DrawWrestlerId[WrestlerDraw_SelectDelay_WrestlerSlotNo + 1] != WrestlerDraw_SelectDelay_DecisionWrestlerId || DrawWrestlerCostume[WrestlerDraw_SelectDelay_WrestlerSlotNo + 1] != WrestlerDraw_SelectDelay_DecisionCostume)
                    {
                        script_WrestlerDraw_Dialog.Set_Async(WrestlerDraw_SelectDelay_WrestlerSlotNo + 1, WrestlerDraw_SelectDelay_DecisionWrestlerId, EntryRectWrestlerPosTbl[WrestlerDraw_SelectDelay_WrestlerSlotNo], WrestlerDraw_SelectDelay_DecisionCostume);
                        DrawWrestlerId[WrestlerDraw_SelectDelay_WrestlerSlotNo + 1] = WrestlerDraw_SelectDelay_DecisionWrestlerId;      // 異なる状態を継続して表示し続けるのを避ける
                        DrawWrestlerCostume[WrestlerDraw_SelectDelay_WrestlerSlotNo + 1] = WrestlerDraw_SelectDelay_DecisionCostume;
                    }
                    WrestlerDraw_SelectDelay_DecisionTime = 0;
                    WrestlerDraw_SelectDelay_DecisionWrestlerId = WrestlerID.Invalid;
                }
            }
        }
    }
};
