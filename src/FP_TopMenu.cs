/*
 * Runs the top menu of the organization-play mode. It shows a two-level cursor menu: Load,
 * NewGame, Delete and Exit, where NewGame opens a second column with the NewOrg and SelectOrg
 * entries. It also drives the save-file picker and a chain of dialogs that leads into a new game
 * or back to the title scene. Start loads UI prefabs and precomputes per-organization counts while
 * the component is disabled. Update dispatches on the seq state machine: each Open_* method
 * creates or reactivates a dialog and sets seq, and the matching Result_* or Check_* method polls
 * it every frame. Every scene change here first fades out and waits in the WaitFadeOut state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class FP_TopMenu : MonoBehaviour
{
	/// <summary>
	/// Set to this instance in Awake; public and static so code outside this class can reach the
	/// menu, for example through Restart or GoToFirePromoterMainMenu.
	/// </summary>
	public static FP_TopMenu inst;

	private int language;
	/// <summary>
	/// seq selects what Update does each frame. nextSeq is only read when Wait_SaveDataDelete
	/// finishes, so it tells the menu which picker mode to return to after a deletion.
	/// </summary>
	private Seq seq = Seq.Exec, nextSeq = Seq.Exec;
	/// <summary>
	/// Jagged array indexed [depth][item]. Row 0 is built once by InitMenuButtons. Row 1 is created
	/// by GenerateNextMenuButtons and set back to null by DeleteMenuButtons, so every loop over
	/// rows has to skip null rows.
	/// </summary>
	private ButtonSelect[][] Obj_Button;
	private const int DEPTH_MAX = 2;
	/// <summary>
	/// Selected item index for each depth. With DEPTH_MAX at 2, cursor_depth stays in 0..1, and
	/// each entry remembers its column's choice while the other column is in use.
	/// </summary>
	private int[] active_cursor = new int[ DEPTH_MAX ];
	/// <summary>
	/// The column that currently receives cursor and confirm input: 0 is the top menu, 1 is the
	/// NewGame submenu.
	/// </summary>
	private int cursor_depth;

	/// <summary>
	/// Child names under the "window" object. The label of entry i receives prerequisite text i
	/// from FP_StringData.FP_NewGame_Prerequisites.
	/// </summary>
	private static string[] obj_list = new string[] { "window_top", "window1", "window2", "window3" };
	private Ngui_Lib ngui;
	private GameObject obj_NewGameCondWindow;
	/// <summary>
	/// Starts true and is overwritten when the IsAbleToStartNewGame coroutine finishes. It ends
	/// true only if all three isMeetNewGameCond entries are true.
	/// </summary>
	private bool isNewGameSelectable = true;
	/// <summary>
	/// These three arrays are indexed by NewGameCheck. Entry i belongs to the child "window" + (i +
	/// 1) and to its "select" and "check" objects.
	/// </summary>
	private GameObject[] objCheckWindow = new GameObject[ 3 ];
	private GameObject[] objCheckMarkBase = new GameObject[ 3 ];
	private GameObject[] objCheckMark = new GameObject[ 3 ];
	/// <summary>
	/// Filled by IsAbleToStartNewGame. UpdateNewGameCheckMark reads it every frame in Exec to grey
	/// out failed conditions.
	/// </summary>
	private bool[] isMeetNewGameCond = new bool[ 3 ];

	/// <summary>
	/// Organization index picked in the select-organization dialog, or -1 when that dialog was
	/// cancelled.
	/// </summary>
	public int SelectOrganizationID = -1;

	private GameObject prefab_Dialog_TeamSetting;
	private GameObject prefab_SaveDataInfoWindow;
	private GameObject prefab_SaveFileWindow;
	private GameObject prefap_DialogOK;
	private GameObject prefap_DialogSelect;
	private GameObject prefab_MenuButton;
	private GameObject prefab_NewOrgSetting;

	private GameObject prefab_DialogDifficulty;
	private GameObject prefab_DialogOrgCount;

	private GameObject prefab_OrgSelectInfoWindow;

	private Dialog_OK edit_Dialog_OK;
	private Dialog_Select edit_Dialog_Select;
	private Dialog_TransferWrestler edit_dialog_transfer_wrestler;
	private Dialog_TeamSelect edit_dialog_select_org;
	private FP_NewOrgSetting edit_new_org;
	private FP_Dialog_DifficultySelect edit_dialog_difficulty;
	private Dialog_EntrySelect edit_dialog_org_count;

	private GameObject UI_Root2_obj;

	/// <summary>
	/// Read in the WaitFadeOut state to pick the scene that loads after the fade.
	/// </summary>
	private NextScene nextScene;
	/// <summary>
	/// When set, User_Input drops exactly one frame of input and clears the flag. The onCancel
	/// handler of the save picker sets it.
	/// </summary>
	private bool ignoreInput;
	/// <summary>
	/// Save ID taken from the picker entry the user decided on. Loading, consistency checks and
	/// deletion all use this single value.
	/// </summary>
	private int loadedSaveDataID;
	/// <summary>
	/// Number of entries in the save list. Zero disables Load and Delete: the cursor skips them,
	/// they are drawn disabled, and confirming them does nothing.
	/// </summary>
	private int validSaveDataNum;
	/// <summary>
	/// Remember which dialog is open, so Check_Dialog_OK and Check_Dialog_Select know how to react
	/// once it closes.
	/// </summary>
	private SelectDlgType select_dlg_type;
	private OkDlgType ok_dlg_type;

	/// <summary>
	/// Results of the new-game dialogs, kept public for other code to read. isNewOrgCreated tells
	/// the two new-game paths apart. SelectDifficulty and SelectOrgCount are -1 after the user
	/// backs out.
	/// </summary>
	public bool isNewOrgCreated;
	public string NewOrgNameShort;
	public string NewOrgNameLong;
	public FP_MatchStyle NewOrgMatchStyle;
	public FP_Country NewOrgCountry;
	public string[] NewOrgGroupNameShort;
	public string[] NewOrgGroupNameLong;
	public WrestlerAlignmentEnum[] NewOrgGroupWrestlerAlignment;
	public int SelectDifficulty;
	public int SelectOrgCount;

	// 新規で独立採点モードで選択可能な団体の情報を格納するデータ(複数選択ごとに、選択可能な団体を精査するための処理を減らすために用いる）

	public struct OrgSelectInfoData
	{
		public int wrestlerCount;
		public int groupCount;
	}

	/// <summary>
	/// One entry per index of SaveData.inst.organizationList, filled in Start. The
	/// select-organization dialog reads it to enable buttons, and the info panel reads it to show
	/// counts.
	/// </summary>
	private OrgSelectInfoData[] orgSelectInfoData;
	/// <summary>
	/// Organization index shown in the info panel right now. Setting it to -1 forces the next poll
	/// to redraw the panel.
	/// </summary>
	private int infoOrgID;

	private bool isDeleting;

	/// <summary>
	/// Besides naming top-row buttons, Load (0) and NewGame (1) are compared against depths
	/// throughout the class, so they also stand for depth 0 and depth 1.
	/// </summary>
	public enum MenuItem
    {
		Load,		// ロード
		NewGame,	// 最初から
		Delete,		// データ消去
		Exit,		// 終了
		Num,
		Invalid = -1,
    }

	enum MenuItemNewGame
	{
		NewOrg,
		SelectOrg,

		Num,
		Invalid = -1,
	}

	/// <summary>
	/// Indices into isMeetNewGameCond and the three check windows; Num (3) is the loop bound.
	/// </summary>
	enum NewGameCheck
    {
		OrgNum,						// 団体数
		WrestlerNumBelongingOrg,	// 何らかの団体所属のレスラーの数
		TotalWrestlerNum,			// 総レスラー数
		Num,
    }
	/// <summary>
	/// States of the Update state machine. Each Open_* method sets its own state, and Update moves
	/// on once the matching poller returns true.
	/// </summary>
	enum Seq
    {
		Exec,						// 通常
		SelectSaveFile_Load,		// ロード時にファイル選択中
		SelectSaveFile_AddWrestler,
		SelectSaveFile_Delete,		// データ消去時にファイル選択中
		Wait_SaveDataLoad,			// セーブファイルの読み込み待機
		Wait_SaveDataDelete,        // セーブファイルの削除待機
		AddWrestler,

		NewOrganization,			// 新規で団体を作る設定
		NewOrganizationConfirm,     // 団体作成時の確認
		SelectOrganization,			// 新規で団体を選ぶ設定

		DifficultySelect,

		OrgCountSelect,

		WaitFadeOut,
		End,
    }

	/// <summary>
	/// Set by WakeUp_Dialog_Select. Check_Dialog_Select uses it to choose between deleting a save,
	/// replacing referees and rings, going on to difficulty selection, or reopening the
	/// organization editor.
	/// </summary>
	enum SelectDlgType
    {
		Delete,							/// データロード時にロードを成功させた状態で、破棄するか確認する
		ShortOfEditWrestler,			/// セーブファイルの使用状況が、編集したレスラーの数と異なる
		ShortOfRefereeRing,             /// セーブファイルの使用状況が、編集したレフェリーとリングの数と異なる
		FailedToLoad,                   /// セーブファイルをロードしたが、上手くいかなかった
		NotMatchSaveDataID,             /// ロードしたセーブファイルのIDがおかしい
		NewOrganization,				/// 新規団体で作るボタンを押して、確認する
		num,
	}

	enum OkDlgType
    {
		dlc_error,      /// 所持DLCの不正
		not_data,       /// セーブファイルが一つもない
		num,
	}

	/// <summary>
	/// Destination chosen before a fade-out. Return and any unlisted value both lead to the main
	/// title menu and clear Org_GlobalParam.isPlayOrg.
	/// </summary>
	enum NextScene
	{
		FP_MainMenu,
		FP_Match,
		FP_NewGameMainMenu,
		Return,         // タイトルに戻る
	}

    // Use this for initialization
    void Awake()
	{
		inst = this;

		language = (int)SaveData.GetLanguage();

		// Marks organization play as active for other scenes; the Return path in Update sets it
		// back to false.
		Org_GlobalParam.isPlayOrg = true;
		FP_MainMenu.initialMenuKind = FP_MainMenu.MainMenuKind.Main;

		Menu_SoundManager.Change_BGM_Progress( MenuBGM.MAIN_MENU1 );
		Menu_SoundManager.Play_BGM( Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP );

        // Done in Awake because it only needs this object's children and the language, so the
        // prerequisite labels exist before Start's coroutine yields.
        InitNewGameCondWindow();
	}

	IEnumerator Start()
	{
		var sd = SaveData.inst;

		// Update stays off until every prefab and precomputed count is ready. The last steps of
		// this coroutine enable it again, so a press during loading cannot reach half-built menus.
		this.enabled = false;

		// 予め作っておいたDLC向けファイルのうち、存在するもののリストを作っておく
		FP_SaveFileListManager.inst.SynchronizeSaveDataList();
		// Synchronize first so the count and the picker match the files that exist. The check
		// coroutine then runs alongside the loading below and spreads its work over frames.
		validSaveDataNum = FP_SaveFileListManager.inst.saveDataList.Count;
		StartCoroutine( IsAbleToStartNewGame() );

		FP_NewGameSetting.inst.gameObject.SetActive( false );

		string[] ui_path = new string[] {
			"Interface/Prefab/Dialog_TeamSetting",
			"Interface/Prefab/Dialog_OK",
			"Interface/Prefab/Dialog_Select",
			"Interface/FPM_save/prefab/FPM_save",
			"Interface/OrganizationManagement/prefab/OrgInfo",
			"Interface/Prefab/Button_Select",
			"Interface/FPM_NDTS/prefab/FPM_NDTS_matome",
			"Interface/OrganizationManagement/prefab/Dialog_OrgDifficultySelect",
			"Interface/OrganizationManagement/prefab/Dialog_OrgEntrySelect",
			"Interface/OrganizationManagement/prefab/OrgSelectInfo", 
		};

		// All requests start at once so they load in parallel. They are then awaited in path
		// order, and each field takes the asset at the same index as its path, so reordering
		// ui_path means reordering these assignments too.
		ResourceRequest[] req = new ResourceRequest[ ui_path.Length ];

		for ( int i = 0; i < ui_path.Length; i++ )
		{
			req[ i ] = Resources.LoadAsync( ui_path[ i ], typeof( GameObject ) );
		}

		while ( !req[ 0 ].isDone )
		{
			yield return 0;
		}

		prefab_Dialog_TeamSetting = req[ 0 ].asset as GameObject;

		while ( !req[ 1 ].isDone )
		{
			yield return 0;
		}

		prefap_DialogOK = req[ 1 ].asset as GameObject;

		while ( !req[ 2 ].isDone )
		{
			yield return 0;
		}
		
		prefap_DialogSelect = req[ 2 ].asset as GameObject;

		while ( !req[ 3 ].isDone )
		{
			yield return 0;
		}

		prefab_SaveFileWindow = req[ 3 ].asset as GameObject;

		while ( !req[ 4 ].isDone )
		{
			yield return 0;
		}

		prefab_SaveDataInfoWindow = req[ 4 ].asset as GameObject;

		while ( !req[ 5 ].isDone )
		{
			yield return 0;
		}

		prefab_MenuButton = req[ 5 ].asset as GameObject;

		while ( !req[ 6 ].isDone )
		{
			yield return 0;
		}

		prefab_NewOrgSetting = req[ 6 ].asset as GameObject;

		while ( !req[ 7 ].isDone )
		{
			yield return 0;
		}

		prefab_DialogDifficulty = req[ 7 ].asset as GameObject;

		while ( !req[ 8 ].isDone )
		{
			yield return 0;
		}

		prefab_DialogOrgCount = req[ 8 ].asset as GameObject;

		while ( !req[ 9 ].isDone )
		{
			yield return 0;
		}

		prefab_OrgSelectInfoWindow = req[ 9 ].asset as GameObject;

		var parent_dialog = GameObject.Find( "UI_Root_Dialog/UI_DialogCamera" ).transform;

		// The organization info panel lives under the dialog camera at a fixed offset. It stays
		// hidden until an organization is highlighted in the select dialog.
		var obj = Object.Instantiate( prefab_OrgSelectInfoWindow, parent_dialog, false );
		obj.transform.localPosition = new Vector3( -90, -182, 0 );
		FP_OrgSelectInfo.inst.Show( false );

		ngui = Menu_ResourceManager.Get_Ngui();

		// The ring-select camera root is stored statically for that dialog and hidden until it is
		// needed.
		Dialog_RingSelect.ring_camera = GameObject.Find( "UI_Root_Peculiar" );
		Dialog_RingSelect.ring_camera.SetActive( false );

		UI_Root2_obj = GameObject.Find( "UI_Root2" );

		// 確率データを読み込んでおく
		yield return StartCoroutine( FP_MatchCardMaker.LoadProbabilityData() );

		// Must come after the prefab loads, because it instantiates the save-file window and the
		// save-info window from them.
		InitDataLoadWindow();

		// 新規で作る場合の、団体や所属選択の先読みデータロード
		yield return StartCoroutine( FP_NewGameSetting.inst.LoadResources() );

		// チーム設定プレファブをそれぞれにセット
		FP_NewGameSetting.inst.SetTeamSettingPrefab( prefab_Dialog_TeamSetting );

		// レスラー一覧データを予めInstantiate & load
		yield return StartCoroutine( Dialog_FPM_WrestlerList.inst.LoadResources() );

		// レフェリーQ選択時にセレクトレフェリーのダイアログを呼び出すので、ここで先にプレファブをロードしておく
		FP_NewGameSetting.inst.CreateRefereeSelectDialog();

		// The referee dialog is created just before this by CreateRefereeSelectDialog, so its
		// resources can only be loaded after that call.
		yield return StartCoroutine( FP_Dialog_RefereeSelect.inst.LoadResources() );

		// メニューボタン群を生成

		InitMenuButtons();

		// The menu opens on the top column. The cursor starts on NewGame when no save exists,
		// otherwise on Load.
		cursor_depth = 0;

        // セーブデータがない場合は「最初から」の位置に合わせる
        if (validSaveDataNum == 0)
            SetCurPos(cursor_depth, (int)MenuItem.NewGame);
        else
            SetCurPos(cursor_depth, (int)MenuItem.Load);


        // 以下の処理では、有効なレスラーかどうかのチェックを行います

        bool[] wrestlerEnable = new bool[ sd.wrestlerDispOrder.Count ];
		// Display slot i maps to a wrestler ID. wrestlerGroupID[i] starts as the group in the
		// wrestler's parameters, and wrestlerEnable[i] stays false unless every DLC and
		// selectability check below passes.
		int[] wrestlerGroupID = new int[ sd.wrestlerDispOrder.Count ];

		for ( int i = 0; i < sd.wrestlerDispOrder.Count; i++ )
		{
			var wid = sd.wrestlerDispOrder[ i ];
			var param = DataBase.GetWrestlerParam( wid );

			wrestlerGroupID[ i ] = param.groupID;

			// IDs below 10000 take the preset branch: DLC validation and selectability must pass,
			// and the group is replaced by the one SaveData assigns for the organization. IDs of
			// 10000 and above keep the group from their parameters.
			if ( (int)wid < 10000 )
			{
				if ( !DataBase.CheckValidation_DLCPresetWrestler( wid ) )
					continue;

				if ( !PresetWrestlerDataMan.inst.isSelectableWrestler( wid ) )
					continue;

				// プリセットレスラーは団体所属のとき、団体に応じた所属団体にて処理する
				wrestlerGroupID[ i ] = sd.GetPresetWrestlerGroupID( wid );
            }

			// ※ダミーレスラーのみDLCなしでも読み込みたいため、ここでのみ検査している。

			if ( !DataBase.CheckValidation_DLCMove( wid ) )
				continue;

			// Only wrestlers that passed every check reach this point; the counts below skip all
			// others.
			wrestlerEnable[ i ] = true;
		}

		// 団体の表示順ごとに、所属するグループ数を調べます

		orgSelectInfoData = new OrgSelectInfoData[ sd.organizationList.Count ];

		// Counts the groups in dispOrder_Group whose organizationID equals the organization's list
		// index. For example, if groups 5 and 7 belong to organization 2, its groupCount becomes
		// 2.
		for ( int org = 0; org < sd.organizationList.Count; org++ )
		{
			int orgID = org;
			orgSelectInfoData[ orgID ].groupCount = 0;

			for ( int i = 0; i < sd.dispOrder_Group.Count; i++ )
			{
				int gid = sd.dispOrder_Group[ i ];
				var param = sd.groupList[ gid ];

				if ( param.organizationID == orgID )
				{
					orgSelectInfoData[ orgID ].groupCount++;
				}
			}
		}

		// The inner index is a display slot, not a wrestler ID. For each enabled slot, the search
		// looks for a displayed group that matches both the slot's group and the organization. The
		// break counts each wrestler at most once per organization.
		for ( int org = 0; org < sd.organizationList.Count; org++ )
		{
			int orgID = org;
			orgSelectInfoData[ orgID ].wrestlerCount = 0;

			for ( int wid = 0; wid < sd.wrestlerDispOrder.Count; wid++ )
            {
				if ( !wrestlerEnable[ wid ] )
					continue;

				for ( int i = 0; i < sd.dispOrder_Group.Count; i++ )
				{
					int gid = sd.dispOrder_Group[ i ];
					var param = sd.groupList[ gid ];

					if ( wrestlerGroupID[ wid ] == gid && param.organizationID == orgID )
					{
						orgSelectInfoData[ orgID ].wrestlerCount++;

						break;
					}
				}
			}
		}

		// The same array is handed to the new-game settings object, so both places work from one
		// set of counts.
		FP_NewGameSetting.inst.SetOrgSelectInfoData( orgSelectInfoData );

		// Fade in and enable Update only now; from here on input and the seq state machine are
		// live.
		Fade.inst.FadeIn( 10, 0 );
		this.enabled = true;
		
		yield break;
	}

	/// <summary>
	/// Builds one button per top-level item, stacked 40 units apart at y = 0, -40, -80, -120. Only
	/// NewGame gets the BTN_TYPE_NEXT look, matching it being the one entry that opens a submenu.
	/// </summary>
	void InitMenuButtons()
	{
		Obj_Button = new ButtonSelect[ DEPTH_MAX ][];
		Obj_Button[ 0 ] = new ButtonSelect[ (int)MenuItem.Num ];

		for ( int i = 0; i < (int)MenuItem.Num; i++ )
		{
			GameObject obj = GameObject.Instantiate( prefab_MenuButton, gameObject.transform ) as GameObject;
			Obj_Button[ 0 ][ i ] = obj.GetComponent<ButtonSelect>();
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3( 0, -40 * i );
			Menu_SceneManager.MainMenuBtnType btntype = Menu_SceneManager.MainMenuBtnType.Invalid;

			if ( i == (int)MenuItem.NewGame )
			{
				btntype = Menu_SceneManager.MainMenuBtnType.BTN_TYPE_NEXT;
			}

			Obj_Button[ 0 ][ i ].Set_Label( FP_StringData.FP_TopMenuItem[ language, i ], btntype );
		}
	}

	/// <summary>
	/// Only depth 0 with the cursor on NewGame leads deeper (returns 1). Any other pair returns -1,
	/// which the input code treats as "confirm this item".
	/// </summary>
	int GetMenuNextDepth( int depth, int cursor )
    {
		int ret = -1;

		if ( depth == (int)MenuItem.Load && cursor == (int)MenuItem.NewGame )
        {
			ret = depth + 1;
        }

		return ret;
    }

	/// <summary>
	/// Positions the submenu level with the chosen parent: total_cursor adds up the selected
	/// indices of all shallower columns plus cursor. Example: depth 0, cursor 1 (NewGame) gives
	/// total_cursor 1, so the two buttons sit at x = 300 and y = -40 and -80.
	/// </summary>
	void GenerateNextMenuButtons( int depth, int cursor )
    {
		var total_cursor = 0;
		var next_depth = depth + 1;

		for ( var d = 0; d < depth; d++ )
        {
			total_cursor += active_cursor[ d ];
        }

		total_cursor += cursor;

		if ( depth == (int)MenuItem.Load )
        {
			switch ( (MenuItem)cursor )
			{
				case MenuItem.NewGame:

					// Clears any existing row first, so opening the submenu again replaces its
					// buttons.
					DeleteMenuButtons( next_depth );

					Obj_Button[ next_depth ] = new ButtonSelect[ (int)MenuItemNewGame.Num ];

					for ( int i = 0; i < (int)MenuItemNewGame.Num; i++ )
					{
						GameObject obj = GameObject.Instantiate( prefab_MenuButton, gameObject.transform ) as GameObject;
						Obj_Button[ next_depth ][ i ] = obj.GetComponent<ButtonSelect>();
						obj.transform.localScale = Vector3.one;
						obj.transform.localPosition = new Vector3( 300 * next_depth, -40 * ( total_cursor + i ) );

						Obj_Button[ next_depth ][ i ].Set_Label( FP_StringData.FP_TopMenuItem_NewGame[ language, i ], Menu_SceneManager.MainMenuBtnType.Invalid );
					}

					break;
			}
		}
    }

	/// <summary>
	/// Destroys every button of one column and leaves the row null. A null row is a no-op, so this
	/// can be called when the submenu is already gone.
	/// </summary>
	public void DeleteMenuButtons( int depth )
	{
		if ( Obj_Button[ depth ] == null )
			return;

		for ( int i = 0; i < Obj_Button[ depth ].Length; i++ )
		{
			GameObject.Destroy( Obj_Button[ depth ][ i ].gameObject );
			Obj_Button[ depth ][ i ] = null;
		}
		Obj_Button[ depth ] = null;
	}

	public void Update_ScrollText(MenuItem num)
	{
		ScrollText.inst.SetText(FP_StringData.FP_TopMenu_Brief[ language, (int)num] );
	}

	void Update_ScrollText_NewGame( MenuItemNewGame num )
	{
		ScrollText.inst.SetText( FP_StringData.FP_TopMenu_Brief_NewGame[ language, (int)num ] );
	}

	/// <summary>
	/// Stores the index for that column, redraws the column's buttons, and shows the matching help
	/// text: depth 0 uses the top-menu texts, depth 1 the NewGame submenu texts. Callers must
	/// handle wrapping and skipping before calling this.
	/// </summary>
	public void SetCurPos( int depth, int menu_item )
	{
		active_cursor[ depth ] = menu_item;

		UpdateButtonPic( depth );

		if ( depth == 0 )
        {
			Update_ScrollText( (MenuItem)menu_item );
        }
		else if ( depth == 1 )
        {
			Update_ScrollText_NewGame( (MenuItemNewGame)menu_item );
		}
	}

    /// <summary>
    /// Sets the font size and localized text of the four prerequisite labels, caches the three
    /// check windows with their "select" and "check" children, then hides the whole window.
    /// </summary>
    void InitNewGameCondWindow()
    {
        obj_NewGameCondWindow = transform.Find("window").gameObject;
        for (int i = 0; i < obj_list.Length; i++)
        {
            GameObject obj = obj_NewGameCondWindow.transform.Find(obj_list[i] + "/label").gameObject;
            UILabel label = obj.GetComponent<UILabel>();
            label.fontSize = 16;
            label.text = FP_StringData.FP_NewGame_Prerequisites[language, i];
        }

        // ウィンドウ3つ分のオブジェクトを取得
        for (int i = 0; i < 3; i++)
        {
            objCheckWindow[i] = obj_NewGameCondWindow.transform.Find("window" + (i + 1)).gameObject;
            objCheckMarkBase[i] = objCheckWindow[i].transform.Find("select").gameObject;
            objCheckMark[i] = objCheckMarkBase[i].transform.Find("check").gameObject;
        }

        obj_NewGameCondWindow.SetActive(false);
    }

	/// <summary>
	/// Creates the save picker once and keeps it for the whole scene. OpenLoadWindow and
	/// CloseLoadWindow only show or hide it. The callbacks read seq when they fire, so one picker
	/// serves both loading and deleting.
	/// </summary>
	void InitDataLoadWindow()
    {
		// UI_DialogCamera/FPM_save(Clone)
		var parent_dialog = GameObject.Find( "UI_Root_Dialog/UI_DialogCamera" ).transform;
		Object.Instantiate( prefab_SaveFileWindow, parent_dialog, false );
		FPM_SaveFileManage.inst.SettingData( FPM_SaveFileManage.eMode.load, true );

		// セーブを選んだ場合に読み込むための処理を登録
		FPM_SaveFileManage.inst.onDecide += ( list_idx ) =>
		{
			// Ignores indices outside the save list, so a decide on no valid entry changes
			// nothing.
			if ( ( list_idx >= 0 ) && ( list_idx < FP_SaveFileListManager.inst.saveDataList.Count ) )
			{
				// まずは、ロードを実施して、成功したらデータを呼ぶ

				loadedSaveDataID = FP_SaveFileListManager.inst.saveDataList[ list_idx ].saveDataID;

				// データ破棄の場合は確認ダイアログを表示する
				if ( seq == Seq.SelectSaveFile_Delete )
				{
					// Delete mode does not delete yet; it asks first, and Check_Dialog_Select does
					// the deletion on a positive answer.
					WakeUp_Dialog_Select( SelectDlgType.Delete );
				}
				else if ( seq == Seq.SelectSaveFile_Load )
				{
					// A started load moves to Wait_SaveDataLoad, where CheckLoadedSaveData
					// validates it. If the load cannot start, the user is offered deletion of the
					// file instead.
					if ( ReqLoad( loadedSaveDataID ) )
					{
						seq = Seq.Wait_SaveDataLoad;
					}
					else
					{
						WakeUp_Dialog_Select( SelectDlgType.FailedToLoad );
					}
				}
			}
		};

		// Highlighting a valid entry fills the info panel with that save; anything else clears the
		// panel.
		FPM_SaveFileManage.inst.onSelect += ( list_idx ) =>
		{
			if ( ( list_idx >= 0 ) && ( list_idx < FP_SaveFileListManager.inst.saveDataList.Count ) )
			{
				FP_SaveDataInfo.inst.UpdateInfo( FP_SaveFileListManager.inst.saveDataList[ list_idx ] );
			}
			else
			{
				FP_SaveDataInfo.inst.Clear();
			}
		};

		// Closing the picker returns to the main menu. ignoreInput makes User_Input skip its next
		// frame.
		FPM_SaveFileManage.inst.onCancel += () =>
		{
			CloseLoadWindow();
			ignoreInput = true;
			seq = Seq.Exec;

		};

		var parent_window = GameObject.Find( "UI_Root_Dialog/UI_DialogCamera" ).transform;
		// The info window becomes a child of the picker, so it sits inside the picker's hierarchy.
		Object.Instantiate( prefab_SaveDataInfoWindow, FPM_SaveFileManage.inst.transform, false);
		FP_SaveDataInfo.inst.Show( false );
    }

	public void Show(bool sw)
    {
		gameObject.SetActive( sw );
	}

	/// <summary>
	/// Public re-entry into the new-game flow. With a created organization, the editor reopens
	/// without resetting its fields. Otherwise the select dialog is reactivated if it still exists,
	/// and seq goes back to SelectOrganization in either case.
	/// </summary>
	public void Restart()
    {
		if ( isNewOrgCreated )
		{
			Open_NewOrganization_FP( false );
		}
		else
		{
			seq = Seq.SelectOrganization;
			if ( edit_dialog_select_org != null )
			{
				edit_dialog_select_org.gameObject.SetActive( true );
				edit_dialog_select_org.SetReactive();
				FP_OrgSelectInfo.inst.Show( true );
			}

			ScrollText.inst.SetText( FP_StringData.FP_TopMenu_Brief_NewGame[ language, 2 ] );
		}
	}

	// リリース版では、イラストZ団体を100名レスラーの試合結果が取れなかった理由により、表示しないようにした。
	int GetShowableOrganizationCount()
    {
		var sd = SaveData.inst;
		int n = 0;

		for ( int i = 1; i < sd.organizationList.Count; i++ )
        {
			if ( sd.organizationList[ i ].presetOrgID == PresetOrganizationID.SWA )
				continue;

			n++;
        }

		return n;
    }
	
	/// <summary>
	/// ボタンの表示状態をカーソル状態から更新する
	/// </summary>
	void UpdateButtonPic(int depth)
	{
		if ( Obj_Button[ depth ] == null )
			return;

		for ( int i = 0; i < Obj_Button[ depth ].Length; i++ )
		{
			var btn = Obj_Button[ depth ][ i ];

			// まずは選択状態のみ指定する

			ButtonSelect.State state;
			if ( i == active_cursor[ depth ] )
			{
				state = ButtonSelect.State.On;
			}
			else
			{
				state = ButtonSelect.State.Off;
			}

			// ボタンが押せないかどうかの条件のみ、上書きして指定する

			if ( depth == (int)MenuItem.Load )
			{
				if ( i == (int)MenuItem.Load || i == (int)MenuItem.Delete )
				{
					// Load and Delete turn Disabled while there are no saves.
					if ( validSaveDataNum <= 0 && i != active_cursor[ depth ] )
						state = ButtonSelect.State.Disabled;
				}
				else if ( i == (int)MenuItem.NewGame )
				{
					// NewGame turns Disabled while the new-game prerequisites are not all met.
					if ( !isNewGameSelectable && i != active_cursor[ depth ] )
						state = ButtonSelect.State.Disabled;
				}
			}
			else if ( depth == (int)MenuItem.NewGame )
			{
				// The submenu column only applies its rule when it was opened from NewGame;
				// SelectOrg is disabled when no organization can be shown.
				if ( active_cursor[ (int)MenuItem.Load ] == (int)MenuItem.NewGame )
				{
					if ( i == (int)MenuItemNewGame.SelectOrg )
					{
						if ( GetShowableOrganizationCount() == 0 && i != active_cursor[ depth ] )
							state = ButtonSelect.State.Disabled;
					}
				}
			}


			btn.ActiveCollider( state != ButtonSelect.State.Disabled );
			btn.Set_Active( state );
		}
	}

	/// <summary>
	/// Handles one frame of pad or keyboard input on the menu columns. The wrap bound is 4 in the
	/// top column and 2 in the NewGame submenu. Up and down wrap around and then skip items that
	/// cannot be used, and confirm either opens the submenu or hands off to Input_Confirm.
	/// </summary>
	void Pad_Input()
    {
		int cursor_max = (int)MenuItem.Num;

		if ( cursor_depth == (int)MenuItem.NewGame && active_cursor[ (int)MenuItem.Load ] == (int)MenuItem.NewGame )
        {
			cursor_max = (int)MenuItemNewGame.Num;
		}

		// 次の階層に入る時
		var next_depth = GetMenuNextDepth( cursor_depth, active_cursor[ cursor_depth ] );
		// Confirm always acts. CursorRight only acts when the current item opens a submenu, so it
		// works like confirm for NewGame alone.
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) || ( next_depth != -1 && GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.CursorRight ) ) )
		{
			//現在位置の決定音鳴らします
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f ); //決定

			if ( next_depth != -1 )
			{
				// The buttons are generated from the old depth and cursor, so this call must come
				// before cursor_depth changes.
				GenerateNextMenuButtons( cursor_depth, active_cursor[ cursor_depth ] );

				cursor_depth = next_depth;

				var cursor_initial = 0;

				if ( cursor_depth == (int)MenuItem.NewGame && active_cursor[ (int)MenuItem.Load ] == (int)MenuItem.NewGame )
				{
					// NewOrg is 0, so the submenu always opens on NewOrg. With no showable
					// organization, it is also the only enabled entry.
					if ( GetShowableOrganizationCount() == 0 )
					{
						cursor_initial = (int)MenuItemNewGame.NewOrg;
					}
				}

				SetCurPos( cursor_depth, cursor_initial );
			}
			else
			{
				Input_Confirm();
            }

		}
		else if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) || Input.GetMouseButtonDown( 1 ) || ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.CursorLeft ) && cursor_depth > 0 )  )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f ); //キャンセル

			// At the top column, a first cancel moves the cursor to Exit and a second cancel
			// starts the fade back to the title. In the submenu, cancel (or CursorLeft) closes the
			// column instead.
			if ( cursor_depth == 0 )
			{
				if ( active_cursor[ 0 ] != (int)MenuItem.Exit )
				{
					SetCurPos( cursor_depth, (int)MenuItem.Exit );
				}
				else
				{
					Fade.inst.FadeOut( 10, 0 );
					seq = Seq.WaitFadeOut;
					nextScene = NextScene.Return;
				}
			}
			else
			{
				DeleteMenuButtons( cursor_depth );

				// 再び下の層にカーソルが行くときには、対応する上の層のオプションを0に戻しておく

				active_cursor[ cursor_depth ] = 0;

				cursor_depth--;
			
				//　入ってしまった深度にいたときと同じ状態にする
				SetCurPos( cursor_depth, active_cursor[ cursor_depth ] );
			}

		}
		else if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f ); //カーソル

			active_cursor[ cursor_depth ]--;

			// Moving up from item 0 wraps to the last item, cursor_max - 1.
			if ( active_cursor[ cursor_depth ] < 0 )
			{
				active_cursor[ cursor_depth ] = cursor_max - 1;
			}

			// With no saves, the skip goes in the direction of travel. Up from NewGame (1) lands
			// on Load (0) and jumps to Exit (3). Up from Exit (3) lands on Delete (2) and jumps to
			// NewGame (1).
			if ( cursor_depth == (int)MenuItem.Load )
			{
				if ( active_cursor[ cursor_depth ] == (int)MenuItem.Load )
				{
					if ( validSaveDataNum == 0 )
					{
						active_cursor[ cursor_depth ] = (int)MenuItem.Exit;
					}
				}
				else if ( active_cursor[ cursor_depth ] == (int)MenuItem.Delete )
				{
					if ( validSaveDataNum == 0 )
					{
						active_cursor[ cursor_depth ] = (int)MenuItem.NewGame;
					}
				}
			}
			else if ( cursor_depth == (int)MenuItem.NewGame )
			{
				if ( active_cursor[ (int)MenuItem.Load ] == (int)MenuItem.NewGame )
				{
					if ( active_cursor[ cursor_depth ] == (int)MenuItemNewGame.SelectOrg )
					{
						if ( GetShowableOrganizationCount() == 0 )
						{
							// 最初から▶新規団体の立上げしか選択できないようにする
							active_cursor[ cursor_depth ] = (int)MenuItemNewGame.NewOrg;
						}
					}
				}
			}

			SetCurPos( cursor_depth, active_cursor[ cursor_depth ] );

		}
		else if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f ); //カーソル

			active_cursor[ cursor_depth ]++;

			// Moving down past the last item wraps to 0.
			if ( active_cursor[ cursor_depth ] > cursor_max - 1 )
			{
				active_cursor[ cursor_depth ] = 0;
			}

			// The downward mirror of the skip above, with no saves: Exit (3) wraps to Load (0) and
			// jumps to NewGame (1), and NewGame (1) goes to Delete (2) and jumps to Exit (3).
			if ( cursor_depth == (int)MenuItem.Load )
			{
				if ( active_cursor[ cursor_depth ] == (int)MenuItem.Load )
				{
					if ( validSaveDataNum == 0 )
					{
						active_cursor[ cursor_depth ] = (int)MenuItem.NewGame;
					}
				}
				else if ( active_cursor[ cursor_depth ] == (int)MenuItem.Delete )
				{
					if ( validSaveDataNum == 0 )
					{
						active_cursor[ cursor_depth ] = (int)MenuItem.Exit;
					}
				}
			}
			else if ( cursor_depth == (int)MenuItem.NewGame )
			{
				if ( active_cursor[ (int)MenuItem.Load ] == (int)MenuItem.NewGame )
				{
					if ( active_cursor[ cursor_depth ] == (int)MenuItemNewGame.SelectOrg )
					{
						if ( GetShowableOrganizationCount() == 0 )
						{
							// 最初から▶新規団体の立上げしか選択できないようにする
							active_cursor[ cursor_depth ] = (int)MenuItemNewGame.NewOrg;
						}
					}
				}
			}

			SetCurPos( cursor_depth, active_cursor[ cursor_depth ] );

		}
	}

	/// <summary>
	/// Returns the first top-row button under the mouse pointer, or Invalid when none is hit.
	/// </summary>
	MenuItem GetMouseHitMenuItem()
    {
		for ( var i = MenuItem.Load; i < MenuItem.Num; i++ )
		{
			if ( Obj_Button[ 0 ][ (int)i ].IsHitMousePointer() )
			{
				return i;
			}
		}
		return MenuItem.Invalid;
	}

	/// <summary>
	/// Only checks submenu buttons while the submenu is open; otherwise it returns Invalid.
	/// </summary>
	MenuItemNewGame GetMouseHitMenuItemNewGame()
	{
		if ( cursor_depth >= 1 )
		{
			for ( int i = 0; i < Obj_Button[ 1 ].Length; i++ )
			{
				if ( Obj_Button[ 1 ][ i ].IsHitMousePointer() )
				{
					return (MenuItemNewGame)i;
				}
			}
		}

		return MenuItemNewGame.Invalid;
	}

	/// <summary>
	/// ボタンのActive設定を一括で行う
	/// </summary>
	public void SetBtnActive( bool flg )
	{
		// Shows or hides every existing menu button in both columns and skips rows that do not
		// exist.
		for ( int i = 0; i < Obj_Button.Length; i++ )
		{
			if ( Obj_Button[ i ] == null )
				continue;

			for ( int j = 0; j < Obj_Button[ i ].Length; j++ )
			{
				Obj_Button[ i ][ j ].gameObject.SetActive( flg );
			}
		}
	}



	/// <summary>
	/// While a save picker mode is active, a right click, or a left click on any top-menu button,
	/// closes the picker and returns to Exec without choosing a file.
	/// </summary>
	void MouseInput_SelectSaveData()
	{
		var i = GetMouseHitMenuItem();

		// キャンセル
		if ( Input.GetMouseButtonDown( 1 ) || ( Input.GetMouseButtonDown( 0 ) && i != MenuItem.Invalid ) )
		{
            CloseLoadWindow();		
			seq = Seq.Exec;
		}
	}

	/// <summary>
	/// Returns true only when a left click hit a menu button, so User_Input skips Pad_Input for
	/// that frame. Hovering moves the cursor only when MouseMoveChecker reports movement, so a
	/// pointer left still over a button does not override pad navigation.
	/// </summary>
	bool Mouse_Input()
    {
		var i = GetMouseHitMenuItem();
		var j = GetMouseHitMenuItemNewGame();

		int next_depth = -1;

		if ( Input.GetMouseButtonDown( 0 ) )
        {
			if ( i != MenuItem.Invalid )
            {
				// 文字にカーソルを合わせるとカーソルが動く
				// さらに子供がいるならその配下を生成して設定する

				if ( cursor_depth == (int)MenuItem.Load )
				{
					//現在位置の決定音鳴らします
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f ); //決定

					if ( active_cursor[ cursor_depth ] != (int)i )
					{
						SetCurPos( cursor_depth, (int)i );
					}

					next_depth = GetMenuNextDepth( cursor_depth, active_cursor[ cursor_depth ] );

					if ( next_depth != -1 )
					{
						GenerateNextMenuButtons( cursor_depth, active_cursor[ cursor_depth ] );

						cursor_depth = next_depth;

						var cursor_initial = 0;

						if ( cursor_depth == (int)MenuItem.NewGame && active_cursor[ (int)MenuItem.Load ] == (int)MenuItem.NewGame )
						{
							if ( GetShowableOrganizationCount() == 0 )
							{
								cursor_initial = (int)MenuItemNewGame.NewOrg;
							}
						}

						SetCurPos( cursor_depth, cursor_initial );
					}
					else
					{
						Input_Confirm();
					}

				}
				else
				{
					// 対応する深さまで削除する
					while ( cursor_depth > 0 )
					{
						DeleteMenuButtons( cursor_depth );

						cursor_depth--;
					}

					//　入ってしまった深度にいたときと同じ状態にする
					if ( active_cursor[ cursor_depth ] != (int)i )
					{
						Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f ); //カーソル

						SetCurPos( cursor_depth, (int)i );
					}
				}

				return true;
            }
			else if ( j != MenuItemNewGame.Invalid )
			{
				// A click on a submenu button while focus is in the submenu selects and confirms
				// it. GetMenuNextDepth returns -1 here, so it goes to Input_Confirm.
				if ( cursor_depth == (int)MenuItem.NewGame && active_cursor[ (int)MenuItem.Load ] == (int)MenuItem.NewGame )
				{
					//現在位置の決定音鳴らします
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f ); //決定

					if ( active_cursor[ cursor_depth ] != (int)j )
					{
						SetCurPos( cursor_depth, (int)j );
					}

					next_depth = GetMenuNextDepth( cursor_depth, active_cursor[ cursor_depth ] );

					if ( next_depth != -1 )
					{
						GenerateNextMenuButtons( cursor_depth, active_cursor[ cursor_depth ] );

						cursor_depth = next_depth;

						var cursor_initial = 0;

						SetCurPos( cursor_depth, cursor_initial );
					}
					else
					{
						Input_Confirm();
					}

				}
				else
				{
					// 対応する深さまで削除する
					while ( cursor_depth > 1 )
					{
						DeleteMenuButtons( cursor_depth );

						cursor_depth--;
					}

					//　入ってしまった深度にいたときと同じ状態にする
					if ( active_cursor[ cursor_depth ] != (int)j )
					{
						Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f ); //カーソル

						SetCurPos( cursor_depth, (int)j );
					}
				}

				return true;
			}
		}

		if ( MouseMoveChecker.IsMoved() )
		{
			//文字にカーソルを合わせるとカーソルが動く
			if ( cursor_depth == (int)MenuItem.Load && i != MenuItem.Invalid )
			{
				if ( active_cursor[ cursor_depth ] != (int)i )
				{
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f ); //カーソル

					// 対応する深さまで削除する
					while ( cursor_depth > 0 )
					{
						DeleteMenuButtons( cursor_depth );

						cursor_depth--;
					}

					//　入ってしまった深度にいたときと同じ状態にする

					SetCurPos( cursor_depth, (int)i );
				}
			}
			else if ( cursor_depth == (int)MenuItem.NewGame && j != MenuItemNewGame.Invalid )
			{
				if ( active_cursor[ cursor_depth ] != (int)j )
				{
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f ); //カーソル

					// 対応する深さまで削除する
					while ( cursor_depth > 1 )
					{
						DeleteMenuButtons( cursor_depth );

						cursor_depth--;
					}

					//　入ってしまった深度にいたときと同じ状態にする

					SetCurPos( cursor_depth, (int)j );
				}
			}
		}

		return false;
    }

	/// <summary>
	/// Runs the action of the item selected in the focused column. It is reached only when the item
	/// opens no submenu. Each action either opens a window and sets seq, or starts the fade to the
	/// title.
	/// </summary>
	void Input_Confirm()
	{
		switch ( cursor_depth )
		{
			case (int)MenuItem.Load:

				switch ( (MenuItem)active_cursor[ cursor_depth ] )
                {
					case MenuItem.Load:
						// With no saves, Load and Delete do nothing when confirmed.
						if ( validSaveDataNum > 0 )
						{
							OpenLoadWindow();
							seq = Seq.SelectSaveFile_Load;
						}
	                    break;
					case MenuItem.NewGame:

						if ( isNewGameSelectable )
						{
							FP_NewGameSetting.inst.gameObject.SetActive( true );
							FP_NewGameSetting.inst.InitForOrgSelect();
							FP_NewGameSetting.inst.SetButton();
							Update_ScrollText( MenuItem.Exit );
							Show( false );
						}

						break;
					case MenuItem.Delete:
						if ( validSaveDataNum > 0 )
						{
							OpenLoadWindow();
							seq = Seq.SelectSaveFile_Delete;
						}
						break;
					// Exit starts the fade to the title scene; Update finishes the change once the
					// fade is done.
					case MenuItem.Exit:
						Fade.inst.FadeOut( 10, 0 );
						seq = Seq.WaitFadeOut;
						nextScene = NextScene.Return;
						break;
				}

				break;
			case (int)MenuItem.NewGame:

				if ( active_cursor[ (int)MenuItem.Load ] == (int)MenuItem.NewGame )
                {
					switch ( (MenuItemNewGame)active_cursor[ cursor_depth ] )
					{
						// NewOrg opens the organization editor with its fields reset; SelectOrg
						// opens the organization list. Each sets the state whose poller waits on
						// that window.
						case MenuItemNewGame.NewOrg:

							Open_NewOrganization_FP( true );
							seq = Seq.NewOrganization;

							break;
						case MenuItemNewGame.SelectOrg:
							Open_SelectOrganization_FP();
							seq = Seq.SelectOrganization;
							break;
					}
				}

				break;
		}
	}

	/// <summary>
	/// Keeps the loaded scene from activating until loading reports 0.9, the point where Unity
	/// holds an async load while allowSceneActivation is false. It then lets the scene switch in.
	/// </summary>
	private IEnumerator LoadNextScene( string next_scene )
	{
		var async = SceneManager.LoadSceneAsync( next_scene );
		async.allowSceneActivation = false;

		while ( async.progress < 0.9f )
			yield return 0;

		async.allowSceneActivation = true;
	}

	/// <summary>
	/// Resumes a loaded save: the match title scene if the save was taken during a match, otherwise
	/// the organization main menu. The scene loads after the fade-out.
	/// </summary>
	void GameStart()
    {
		var p = FP_ProgressData.GetCurrent();

		if ( p.savedScene == FP_SavedScene.Match )
		{ 
			nextScene = NextScene.FP_Match;
		}
		else
		{
			nextScene = NextScene.FP_MainMenu;
		}
		Fade.inst.FadeOut( 10, 0 );
		seq = Seq.WaitFadeOut;
	}

	/// <summary>
	/// Evaluates the three new-game prerequisites. Every condition starts as met and is cleared
	/// when its check fails. The loops yield for a frame whenever more than 16 ms have passed since
	/// the last yield, so the checks do not stall a frame.
	/// </summary>
	IEnumerator IsAbleToStartNewGame()
    {
		var time0 = Time.realtimeSinceStartup;

		for ( int i = 0; i < 3; i++ )
        {
			isMeetNewGameCond[ i ] = true;
        }

		SaveData sd = SaveData.inst;

		// 団体数チェック

		if ( sd.organizationList.Count - 1 < 4 )
		{
			// Index 0 of the organization list is not counted. For example, a count of 5 leaves 4
			// organizations and passes, while a count of 4 fails.
			isMeetNewGameCond[ (int)NewGameCheck.OrgNum ] = false;
		}

		// 総レスラー数チェック

		var wrestler_num = 0;

		foreach ( var wid in sd.wrestlerDispOrder )
		{
			// Counting stops at the first 30 valid wrestlers, which is all the check needs. Preset
			// wrestlers (IDs below 10000) must also pass the selectability and DLC checks, and
			// every wrestler must pass the DLC move check.
			if ( wrestler_num >= 30 )
				break;

			// プリセットレスラーの場合はＤＬＣチェック

			if ( (int)wid < 10000 )
			{
				if ( !PresetWrestlerDataMan.inst.isSelectableWrestler( wid ) )
					continue;

				if ( !DataBase.CheckValidation_DLCPresetWrestler( wid ) )
					continue;
			}

			// ※ダミーレスラーもあるので、この処理はここでやられてほしい

			if ( !DataBase.CheckValidation_DLCMove( wid ) )
				continue;

			wrestler_num++;

			if ( Time.realtimeSinceStartup - time0 > 16f / 1000f )
			{
				time0 = Time.realtimeSinceStartup;
				yield return 0;
			}
		}

		if ( wrestler_num < 30 )
		{
			isMeetNewGameCond[ (int)NewGameCheck.TotalWrestlerNum ] = false;
		}

		// 所属条件を満たしているグループ数をカウント

		var org_count = 0;

		// An organization counts once any single group of it, from group index 1 upward, has at
		// least 6 DLC-available wrestlers assigned. At least 4 such organizations are required.
		// The break stops counting once a group reaches 6.
		for ( int i = 1; i < sd.organizationList.Count; i++ )
		{
			var wrestler_count = 0;

			for ( int j = 1; j < sd.groupList.Count; j++ )
			{
				var group = sd.groupList[ j ];
				if ( group.organizationID != i )
					continue;

				foreach ( var wid in sd.wrestlerDispOrder )
				{
					var group_assigned = sd.GetWrestlerGroupID( wid );
					var param = DataBase.GetWrestlerParam( wid );

					if ( group_assigned != j )
						continue;

					// プリセットレスラーは団体所属のとき、団体に応じた所属団体にて処理する
					if ( (int)wid < 10000 )
					{
						if ( !PresetWrestlerDataMan.inst.isSelectableWrestler( wid ) )
							continue;

						param.groupID = SaveData.inst.GetPresetWrestlerGroupID( wid );
					}

					if ( !DataBase.IsAvailableWrestler_RegardingDLC( wid ) )
						continue;

					wrestler_count++;
					if ( wrestler_count >= 6 )
						break;
					
					if ( Time.realtimeSinceStartup - time0 > 16f / 1000f )
					{
						time0 = Time.realtimeSinceStartup;
						yield return 0;
					}

				}

				// 1つでも最少所属条件満たしたら終了する
				if ( wrestler_count >= 6 )
				{
					org_count++;
					break;
				}
			}
		}

		if ( org_count < 4 )
		{
			isMeetNewGameCond[ (int)NewGameCheck.WrestlerNumBelongingOrg ] = false;
		}

		// New game is selectable only if none of the three conditions failed.
		isNewGameSelectable = true;

		for ( int i = 0; i < ( int ) NewGameCheck.Num; i++ )
		{
			if ( !isMeetNewGameCond[ i ] )
			{
				isNewGameSelectable = false;
				break;
			}
		}
	}

	/// <summary>
	/// Runs every frame in Exec because the check coroutine may finish after Start. It only
	/// switches failed conditions to the "rect_off" look with the check mark hidden; met conditions
	/// keep the look the prefab gave them.
	/// </summary>
	void UpdateNewGameCheckMark()
	{
		for ( int i = 0; i < (int)NewGameCheck.Num; i++ )
        {
			if ( !isMeetNewGameCond[ i ] )
			{
				objCheckMark[ i ].SetActive( false );

				ngui.changeTexture( objCheckMarkBase[ i ], "rect_off" );
				ngui.changeTexture( objCheckWindow[ i ], "rect_off" );
			}
		}
	}



	/// <summary>
	/// Starts loading the save with this ID; returns false if FP_ProgressData.Load_Steam reports
	/// failure.
	/// </summary>
	public bool ReqLoad( int save_data_id )
    {
		if ( !FP_ProgressData.Load_Steam( save_data_id ) )
			return false;

		return true;
	}

	/// <summary>
	/// Polled while seq is Wait_SaveDataLoad. A missing progress object or a mismatched save ID
	/// raises the matching dialog. A consistent save starts the game. Each failure sets seq back to
	/// SelectSaveFile_Load so the picker stays open, and the return value tells whether the load
	/// went on.
	/// </summary>
	public bool CheckLoadedSaveData( int save_data_id )
    {
		var fpd = FP_ProgressData.GetCurrent();

		if ( fpd == null )
		{
			WakeUp_Dialog_Select( SelectDlgType.FailedToLoad );
			seq = Seq.SelectSaveFile_Load;
			return false;
		}

		if ( !fpd.IsMatchSaveDataId( save_data_id ) )
        {
			WakeUp_Dialog_Select( SelectDlgType.NotMatchSaveDataID );
			seq = Seq.SelectSaveFile_Load;
			return false;
		}

        var ret = fpd.CheckConsistency_EditData();
        var sw = true;
        switch (ret)
        {
            case FP_ProgressData.DataCheckResuls.OK:

				if ( seq == Seq.SelectSaveFile_AddWrestler )
                {
					Dialog_TransferList.SaveID = save_data_id;
					Open_TransferWrestler_FP();
				}
                else
                {
					GameStart();
				}

				// A consistent save either opens the wrestler transfer dialog (in the add-wrestler
				// mode) or starts the game.
				sw = true;

                break;
			case FP_ProgressData.DataCheckResuls.ShortOnlyRefereeRing:

				// Missing referees or rings get a continue/cancel dialog; continuing swaps in
				// defaults in Check_Dialog_Select.
				WakeUp_Dialog_Select( SelectDlgType.ShortOfRefereeRing );
				seq = Seq.SelectSaveFile_Load;

				sw = false;
                break;
            case FP_ProgressData.DataCheckResuls.ShortEditWrestler:

				WakeUp_Dialog_Select( SelectDlgType.ShortOfEditWrestler );
				seq = Seq.SelectSaveFile_Load;

                sw = false;
				break;
            case FP_ProgressData.DataCheckResuls.ShortOnlyDLC:

				// 所持DLC不足のポップアップ

				WakeUp_Dialog_OK( OkDlgType.dlc_error );
				seq = Seq.SelectSaveFile_Load;

				sw = false;
				break;
			// Any other consistency result just returns to the picker without a dialog.
			default:

				seq = Seq.SelectSaveFile_Load;
				sw = false;

				break;
		}

		return sw;
    }

	/// <summary>
	/// Public entry that fades out toward the year-end scene and sets
	/// FPM_Menu_BeginningMonth._startGame when the fade finishes.
	/// </summary>
	public void GoToFirePromoterMainMenu()
    {
		Fade.inst.FadeOut( 10, 0 );
		seq = Seq.WaitFadeOut;
		nextScene = NextScene.FP_NewGameMainMenu;
	}
   

	/// <summary>
	/// Shows a one-button message under UI_Root2 on the UI2 layer. The picker's buttons are
	/// disabled while it is open, and Check_Dialog_OK enables them again.
	/// </summary>
	void WakeUp_Dialog_OK( OkDlgType type )
    {
		ok_dlg_type = type;

		GameObject dialog = ( GameObject ) Object.Instantiate( prefap_DialogOK, UI_Root2_obj.transform, false );
		dialog.layer = LayerMask.NameToLayer( "UI2" );
		edit_Dialog_OK = dialog.GetComponent< Dialog_OK >();

		switch ( ok_dlg_type )
        {
			case OkDlgType.dlc_error:
				
				// メッセージの設定

				edit_Dialog_OK.Set_Label( FP_StringData.FP_LoadGameWarning_InvalidDLC[ language ] );
				break;
			case OkDlgType.not_data:

				// メッセージの設定

				edit_Dialog_OK.Set_Label( FP_StringData.FP_Not_SaveData[ language ] );

				break;
		}
		
		// 決定ボタンの設定

		edit_Dialog_OK.Set_ButtonLabel( StringData.Decide[ language ] );

		if ( FPM_SaveFileManage.inst != null )
			FPM_SaveFileManage.inst.SetButtonEnable( false );
	}

	/// <summary>
	/// Returns true while the OK dialog is still open, which blocks every other input handler that
	/// frame. Once it closes, a "no saves left" message moves the top cursor to NewGame and closes
	/// the picker. The dialog is then destroyed and the picker's buttons enabled again.
	/// </summary>
	bool Check_Dialog_OK()
	{
		if ( edit_Dialog_OK == null )
			return false;

		if ( edit_Dialog_OK.flg_Active )
			return true;

		switch ( ok_dlg_type )
		{
			case OkDlgType.dlc_error:

				// そのままOK

				break;
			case OkDlgType.not_data:

				// データロード画面の選択肢を新規で作る側にする

				SetCurPos( 0, (int)MenuItem.NewGame );
				UpdateButtonPic( cursor_depth );

				// データロード画面を削除する

				CloseLoadWindow();

				seq = Seq.Exec;
				break;
		}

		Object.Destroy( edit_Dialog_OK.gameObject );
		edit_Dialog_OK = null;

		if ( FPM_SaveFileManage.inst != null )
		{
			FPM_SaveFileManage.inst.SetButtonEnable( true );
		}

		return false;
	}


	/// <summary>
	/// Builds the two-button dialog for the given case. Its texts use the language in
	/// SaveData.inst.optionSettings rather than the cached language field. The picker's buttons are
	/// disabled until Check_Dialog_Select handles the answer.
	/// </summary>
	void WakeUp_Dialog_Select(SelectDlgType type)
    {
		GameObject dialog = (GameObject)Object.Instantiate(prefap_DialogSelect, UI_Root2_obj.transform, false);
		dialog.layer = LayerMask.NameToLayer("UI2");
		edit_Dialog_Select = dialog.GetComponent<Dialog_Select>();

		select_dlg_type = type;
		string ostrMessageMain = string.Empty;

		int lid = (int)SaveData.inst.optionSettings.language;
		switch (select_dlg_type)
		{
			case SelectDlgType.Delete:
				ostrMessageMain = FP_StringData.FP_Delete_SaveData[ lid ] ;
				edit_Dialog_Select.Set_ButtonLabel( StringData.Decide[ lid ], StringData.Cancel[ lid ] );
				break;
			case SelectDlgType.ShortOfEditWrestler:

				ostrMessageMain = FP_StringData.FP_LoadGameWarning_ShortOfEditWrestler[ lid ];
				edit_Dialog_Select.Set_ButtonLabel( StringData.Delete[ lid ], StringData.Cancel[ lid ] );
				break;
			case SelectDlgType.ShortOfRefereeRing:

				ostrMessageMain = FP_StringData.FP_LoadGameWarning_ShortOfEditReferee[ lid ];
				edit_Dialog_Select.Set_ButtonLabel( StringData.Continue[ lid ], StringData.Cancel[ lid ] );
				// The referee and ring warning uses a taller dialog and a smaller font than the
				// other cases.
				edit_Dialog_Select.SetHeight( 400 );
				edit_Dialog_Select.Set_FontSize( 18 );
				break;
			case SelectDlgType.FailedToLoad:
				ostrMessageMain = FP_StringData.FP_LoadGameWarning_FailedToLoad[ lid ];
				edit_Dialog_Select.Set_ButtonLabel( StringData.Delete[ lid ], StringData.Cancel[ lid ] );
				break;
			case SelectDlgType.NotMatchSaveDataID:
				ostrMessageMain = FP_StringData.FP_LoadGameWarning_NotMatchSaveDataID[ lid ];
				edit_Dialog_Select.Set_ButtonLabel( StringData.Delete[ lid ], StringData.Cancel[ lid ] );
				break;
			case SelectDlgType.NewOrganization:

				// The confirmation text starts with the long name just entered in the organization
				// editor.
				ostrMessageMain = NewOrgNameLong + FP_StringData.FP_TopMenu_NewOrganizationConfirm[ lid ];
				edit_Dialog_Select.Set_ButtonLabel( StringData.Decide[ lid ], StringData.ReturnButton[ lid ] );
				break;
			default:
				edit_Dialog_Select.Set_ButtonLabel(StringData.Decide[lid], StringData.Cancel[lid]);
				break;
		}
		edit_Dialog_Select.Set_Label( ostrMessageMain );
		FPM_SaveFileManage.inst.SetButtonEnable(false);
	}

	/// <summary>
	/// Returns true while the dialog is open. After it closes, Check_Dialog_Select acts on the
	/// answer for the stored dialog type, destroys the dialog, and returns false. A positive answer
	/// on the delete, failed-load, ID-mismatch or short-wrestler dialogs deletes the chosen save.
	/// </summary>
	bool Check_Dialog_Select()
    {
		if(edit_Dialog_Select == null)
			return false;

		if ( edit_Dialog_Select.flg_Active )
			return true;

		FPM_SaveFileManage.inst.SetButtonEnable( true );

		// ここで絶対的に使うので、呼んでおく
		var fpd = FP_ProgressData.GetCurrent();

		if ( edit_Dialog_Select.GetResult() )
		{
			switch ( select_dlg_type )
			{
				case SelectDlgType.Delete:
				case SelectDlgType.ShortOfEditWrestler:
				case SelectDlgType.FailedToLoad:
				case SelectDlgType.NotMatchSaveDataID:

					// A negative ID means there is no save to delete, so only a warning is logged
					// and seq is left unchanged.
					if ( loadedSaveDataID >= 0 )
					{
						// ファイル一覧を更新
						var idx = FP_SaveFileListManager.inst.GetSaveDataIdxInList( loadedSaveDataID );
						// The entry is removed from the list and the picker refreshed before the
						// file is deleted. The count is taken again, so Load and Delete disable
						// when the last save goes.
						FP_SaveFileListManager.inst.DeleteInfo( loadedSaveDataID );

						validSaveDataNum = FP_SaveFileListManager.inst.saveDataList.Count;

						if ( FPM_SaveFileManage.inst != null )
							FPM_SaveFileManage.inst.SettingData( FPM_SaveFileManage.eMode.load );

						// このIDのセーブデータを削除します
						FP_ProgressData.DeleteFile_Steam( loadedSaveDataID );

						// The state after the delete depends on the trigger. Example: a Delete
						// dialog returns to SelectSaveFile_Delete, while a FailedToLoad dialog
						// returns to SelectSaveFile_Load.
						seq = Seq.Wait_SaveDataDelete;

						if ( select_dlg_type == SelectDlgType.Delete )
						{
							nextSeq = Seq.SelectSaveFile_Delete;
						}
						else
						{
							nextSeq = Seq.SelectSaveFile_Load;
						}
					}
					else
					{
						Debug.LogWarning( "存在しないセーブデータです。" );
					}

					break;
				case SelectDlgType.ShortOfRefereeRing:

					// Continuing past the referee and ring warning replaces the missing ones with
					// defaults and starts the game.
					fpd.ReplaceShortRefereesToDefault();
					fpd.ReplaceShortRingToDefault();

					GameStart();

					break;

				case SelectDlgType.NewOrganization:

					// A confirmed new organization moves on to difficulty selection.
					Open_DifficultySelect_FP();

					break;
			}

		}
		else
		{
			switch ( select_dlg_type )
			{
				case SelectDlgType.NewOrganization:

					// 戻って選び直せるようにする

					Open_NewOrganization_FP( false );

					break;
			}

		}

		Object.Destroy( edit_Dialog_Select.gameObject );
		edit_Dialog_Select = null;

		return false;
    }



    /// <summary>
    /// Input handlers in priority order: the frame-skip flag, the OK dialog, the select dialog, the
    /// mouse, then the pad. The first one that takes the frame ends it.
    /// </summary>
    void User_Input()
	{
		// キーのロック解除
		if ( ignoreInput )
		{
			ignoreInput = false;
			return;
		}

		if ( Check_Dialog_OK() )
			return;

		if ( Check_Dialog_Select() )
			return;

		if (Mouse_Input())
        {
			return;
        }

		Pad_Input();
		
	}

	/// <summary>
	/// プリセットレスラー非表示化対応にて、対象DLC未所持の非表示レスラーが存在するか確認する
	/// </summary>
	/// <returns></returns>
	bool Check_DataDLC()
	{
		var fpd = FP_ProgressData.GetCurrent();

		foreach ( var wrestlerData in fpd.wrestlerList )
		{
			if ( !DataBase.CheckValidation_DLCPresetWrestler( wrestlerData.wrestlerID ) )
			{
				return true;
			}

			if ( (int)wrestlerData.wrestlerID >= 10000 )
			{
				if ( !DataBase.CheckValidation_DLCMove( wrestlerData.wrestlerID ) )
					return true;
			}
		}

		return false;
	}


    /// <summary>
    /// Creates the organization editor on first use under ngui's CC transform and reuses it
    /// afterwards. param_reset is true when starting from the menu and false when coming back, so
    /// values already entered remain.
    /// </summary>
    void Open_NewOrganization_FP(bool param_reset)
    {
		seq = Seq.NewOrganization;
		if ( edit_new_org	 == null )
		{
			var parent = ngui.GetTransform_CC();

			var obj = Object.Instantiate( prefab_NewOrgSetting, parent );
			obj.transform.localPosition = new Vector3( 0, 0, 0 );
			obj.transform.localScale = Vector3.one;
			edit_new_org = obj.GetComponent< FP_NewOrgSetting >();
		}

		edit_new_org.Open( param_reset );

		ScrollText.inst.SetText( FP_StringData.FP_TopMenu_Brief_NewGame_NewOrg[ language, 1 ] );

		FP_SaveDataInfo.inst.Show( false );
		FP_OrgSelectInfo.inst.Show( false );
	}

	/// <summary>
	/// Returns false until the editor reports IsEnd. When it does, the organization and its two
	/// groups' names, style, country and alignments are copied into the public fields, unless the
	/// user backed out with IsReturn. isNewOrgCreated records which happened.
	/// </summary>
	bool Result_NewOrganization_FP()
    {


		if(edit_new_org == null || !edit_new_org.IsEnd() )
			return false;

		// 新規にする場合にはデータが作られているかどうか
		// 破棄する場合には作られずに終わっているかどうか

		if ( !edit_new_org.IsReturn() )
		{
			isNewOrgCreated = true;
			NewOrgNameShort = edit_new_org.Org_Name_Short;
			NewOrgNameLong = edit_new_org.Org_Name_Long;
			NewOrgMatchStyle = edit_new_org.Org_Style;
			NewOrgCountry = edit_new_org.Org_Country;

			NewOrgGroupNameShort = new string[ 2 ];
			NewOrgGroupNameShort[ 0 ] = edit_new_org.Group0_Name_Short;
			NewOrgGroupNameShort[ 1 ] = edit_new_org.Group1_Name_Short;

			NewOrgGroupNameLong = new string[ 2 ];
			NewOrgGroupNameLong[ 0 ] = edit_new_org.Group0_Name_Long;
			NewOrgGroupNameLong[ 1 ] = edit_new_org.Group1_Name_Long;

			NewOrgGroupWrestlerAlignment = new WrestlerAlignmentEnum[ 2 ];
			NewOrgGroupWrestlerAlignment [ 0] = edit_new_org.Group0_Alignmen;
			NewOrgGroupWrestlerAlignment[ 1 ] = edit_new_org.Group1_Alignmen;
		}
		else
        {
			isNewOrgCreated = false;

		}

		return true;
	}

	/// <summary>
	/// On first use, builds the team-setting prefab with a Dialog_TeamSelect added, showing
	/// organizations only. Each organization's button is enabled only when at least 6 counted
	/// wrestlers belong to it, and SWA organizations are hidden. Later calls just reactivate the
	/// existing dialog.
	/// </summary>
	void Open_SelectOrganization_FP()
    {
		var sd = SaveData.inst;

		seq = Seq.SelectOrganization;
		if ( edit_dialog_select_org == null )
		{
			var parent = GameObject.Find( "UI_Root_Dialog/UI_DialogCamera" ).transform;

			var obj = Object.Instantiate( prefab_Dialog_TeamSetting, parent );
			obj.transform.localPosition = new Vector3( 324, 0, 0 );
			obj.transform.localScale = Vector3.one;
			edit_dialog_select_org  = obj.AddComponent< Dialog_TeamSelect >();
			edit_dialog_select_org.SetOrganizationView( true );
			edit_dialog_select_org.SetOrganizationSelectable( true );
			edit_dialog_select_org.SetGroupView( false );
			edit_dialog_select_org.SetGroupSelectable( false );
			
			edit_dialog_select_org.ConfirmToFadeout = false;
			edit_dialog_select_org.CancelToFadeout = true;

			// 団体ごとに、選択可能かどうかを設定します
			for ( int org = 0; org < sd.organizationList.Count; org++ )
			{
				var orgID = org;

				bool isSelectableOrg = false;

				if ( orgSelectInfoData[ orgID ].wrestlerCount >= 6 )
				{
					isSelectableOrg = true;
				}

				edit_dialog_select_org.SetOrgButtonEnable( orgID, isSelectableOrg );

				if ( sd.organizationList[ orgID].presetOrgID == PresetOrganizationID.SWA )
				{
					edit_dialog_select_org.SetOrgButtonHide( orgID, true );
				}
			}
		}
		else
		{
			edit_dialog_select_org.gameObject.SetActive( true );
			edit_dialog_select_org.SetReactive();
		}
		
		ScrollText.inst.SetText( FP_StringData.FP_TopMenu_Brief_NewGame[ language, 2 ] );

		FP_SaveDataInfo.inst.Show( false );

		// Forces the info panel to redraw on the next poll, even if the same organization is still
		// highlighted.
		infoOrgID = -1;
	}

	/// <summary>
	/// Each frame while the dialog is open, it redraws the info panel when the highlighted
	/// organization changes; the numbers turn red below 6 wrestlers. After the dialog closes, it
	/// stores the selection, or -1 on cancel, and returns true. A cancelled dialog is destroyed; a
	/// confirmed one is kept for reuse.
	/// </summary>
	bool Result_SelectOrganization_FP()
    {
		if(edit_dialog_select_org == null)
			return false;

		// 団体選択時には、その団体の所属レスラーの総数・グループ総数を表示するようにする

		var selectID = edit_dialog_select_org.SelectOrganizationID;
		if ( (selectID != -1 ) && infoOrgID != selectID )
		{
			int wrestlerCount = orgSelectInfoData[ selectID ].wrestlerCount;
			int groupCount = orgSelectInfoData[ selectID ].groupCount;

			// 最低限の所属レスラー数を満たしていない場合には、赤色の表示にする

			Color numberColor = Color.white;
			if ( wrestlerCount < 6 )
			{
				numberColor = Color.red;
			}

			FP_OrgSelectInfo.inst.Show( true );
			FP_OrgSelectInfo.inst.UpdateInfo( wrestlerCount, groupCount, numberColor );
			infoOrgID = selectID;
		}

		if ( edit_dialog_select_org.IsFadeOut() )
		{
			FP_OrgSelectInfo.inst.Show( false );
		}

		if ( edit_dialog_select_org.flg_Active )
		{
			return false;
		}

		SetActiveMenuUi( true );
		SelectOrganizationID = -1;

		if ( !edit_dialog_select_org.flg_Cancel )
		{
			SelectOrganizationID = selectID;
		}
		
		// Clearing isNewOrgCreated marks the existing-organization path, so backing out of
		// difficulty selection returns here rather than to the editor.
		isNewOrgCreated = false;
		
		if ( edit_dialog_select_org.flg_Cancel )
        {
			Object.Destroy( edit_dialog_select_org.gameObject );
			edit_dialog_select_org = null;

			FP_OrgSelectInfo.inst.Show( false );
		}

		return true;
	}

	/// <summary>
	/// Creates the difficulty dialog if needed, activates it and shows its help text.
	/// Result_DifficultySelect_FP polls it from the DifficultySelect state.
	/// </summary>
	void Open_DifficultySelect_FP()
	{
		seq = Seq.DifficultySelect;

		if ( edit_dialog_difficulty == null )
		{
			var parent = ngui.GetTransform_CC();

			var obj = Object.Instantiate( prefab_DialogDifficulty, parent );
			obj.transform.localPosition = new Vector3( 0, 0, 0 );
			obj.transform.localScale = Vector3.one;
			edit_dialog_difficulty = obj.GetComponent< FP_Dialog_DifficultySelect >();
		}

		edit_dialog_difficulty.gameObject.SetActive( true );

		ScrollText.inst.SetText( FP_StringData.FP_TopMenu_Brief_NewGame_NewOrg[ language, 24 ] );

		FP_SaveDataInfo.inst.Show( false );
	}

	/// <summary>
	/// Returns false until the dialog is inactive. Then it stores the chosen cursor index, or -1 if
	/// the user went back, and destroys the dialog so the next open builds a fresh one.
	/// </summary>
	bool Result_DifficultySelect_FP()
	{
		if ( edit_dialog_difficulty == null || edit_dialog_difficulty.IsActive() )
			return false;

		if ( edit_dialog_difficulty.IsNext() )
		{
			SelectDifficulty = edit_dialog_difficulty.GetCursor();
		}
		else
		{ 
			SelectDifficulty = -1;
		}

		Object.Destroy( edit_dialog_difficulty.gameObject );
		edit_dialog_difficulty = null;

		return true;

	}

	void Open_OrgCountSelect_FP()
	{
		seq = Seq.OrgCountSelect;

		if ( edit_dialog_org_count == null )
		{
			var parent = ngui.GetTransform_CC();

			var obj = Object.Instantiate( prefab_DialogOrgCount, parent );
			obj.transform.localPosition = new Vector3( 0, 0, 0 );
			obj.transform.localScale = Vector3.one;
			edit_dialog_org_count = obj.GetComponent<Dialog_EntrySelect>();
		}

		edit_dialog_org_count.gameObject.SetActive( true );

		ScrollText.inst.SetText( FP_StringData.FP_TopMenu_Brief_NewGame_NewOrg[ language, 25 ] );

		FP_SaveDataInfo.inst.Show( false );
	}

	/// <summary>
	/// Maps the chosen entry to an organization count: cursor 0 gives 16, 1 gives 12, 2 gives 8.
	/// Any other cursor leaves SelectOrgCount unchanged. Going back stores -1. The dialog is
	/// destroyed either way.
	/// </summary>
	bool Result_OrgCountSelect_FP()
	{
		if ( edit_dialog_org_count == null || edit_dialog_org_count.IsActive() )
			return false;

		if ( edit_dialog_org_count.IsNext() )
		{
			switch ( edit_dialog_org_count.GetCursor() )
            {
				case 0:
					SelectOrgCount = 16;
					break;
				case 1:
					SelectOrgCount = 12;
					break;
				case 2:
					SelectOrgCount = 8;
					break;
			}
		}
		else
		{
			SelectOrgCount = -1;
		}

		Object.Destroy( edit_dialog_org_count.gameObject );
		edit_dialog_org_count = null;

		return true;

	}


	/// <summary>
	/// Opens the wrestler transfer dialog in FP mode. The dialog camera's orthographic size is set
	/// to 3 while it is open and the menu buttons are hidden; Result_TransferWrestler_FP restores
	/// size 1 and the buttons.
	/// </summary>
	void Open_TransferWrestler_FP()
    {
		seq = Seq.AddWrestler;

		Dialog_WrestlerList.modeFP = true;

		var dialog_ui = GameObject.Find( "UI_Root_Dialog/UI_DialogCamera" );
		dialog_ui.GetComponent<Camera>().orthographicSize = 3.0f;

		var parent = ngui.GetTransform_CC();

		var obj = Object.Instantiate( prefab_Dialog_TeamSetting, parent );
		obj.transform.localScale = Vector3.one;
		edit_dialog_transfer_wrestler = obj.AddComponent<Dialog_TransferWrestler>();

		FP_SaveDataInfo.inst.Show( false );
		FP_OrgSelectInfo.inst.Show( false );
		SetActiveMenuUi( false );
	}

	bool Result_TransferWrestler_FP()
    {
		if ( edit_dialog_transfer_wrestler == null || edit_dialog_transfer_wrestler.flg_Active )
			return false;

		// ボタンを使えるようにする
		SetActiveMenuUi( true );

		var dialog_ui = GameObject.Find( "UI_Root_Dialog/UI_DialogCamera" );
		dialog_ui.GetComponent<Camera>().orthographicSize = 1f;

		Object.Destroy( edit_dialog_transfer_wrestler.gameObject );
		edit_dialog_transfer_wrestler = null;

		return true;
	}

	/// <summary>
	/// 選択プレイヤー周りの所属レスラー数やらの表示集めたUIを、見れないようにする
	/// </summary>
	void SetActiveMenuUi( bool act )
	{
		obj_NewGameCondWindow.SetActive( false );

		for ( int i = 0; i < Obj_Button.Length; i++)
        {
			if ( Obj_Button[ i ] == null )
				continue;

			for( int j = 0; j < Obj_Button[ i ].Length; j++ )
            {
				Obj_Button[ i ][ j ].gameObject.SetActive( act );
            }
        }

	}

	/// <summary>
	/// Shows the save picker and its info panel, and hides the organization info panel so they do
	/// not overlap.
	/// </summary>
	void OpenLoadWindow()
    {
		FPM_SaveFileManage.inst.SetShow( true );
		FP_SaveDataInfo.inst.Show( true );
		FP_OrgSelectInfo.inst.Show( false );
	}

	void CloseLoadWindow()
    {
		FP_SaveDataInfo.inst.Show( false );
		FPM_SaveFileManage.inst.SetShow( false );
	}


    // Update is called once per frame
    void Update()
	{
		// One state is handled per frame. Most dialog states poll their window and change seq only
		// when it has closed, so the menu responds to input only in Exec and the picker states.
		switch ( seq )
        {
			case Seq.Exec:
			
				// 文字の色を切り替え
				UpdateNewGameCheckMark();
				User_Input();

				break;
			case Seq.SelectSaveFile_Load:
			case Seq.SelectSaveFile_AddWrestler:

				// In the load picker, the warning dialogs raised by CheckLoadedSaveData take input
				// before the mouse check that can close the picker.
				if ( seq == Seq.SelectSaveFile_Load )
				{
					if ( Check_Dialog_OK() )
						return;

					if ( Check_Dialog_Select() )
						return;
				}

				MouseInput_SelectSaveData();

				break;
			case Seq.AddWrestler:

				if ( Result_TransferWrestler_FP() )
				{
					seq = Seq.Exec;
				}

				break;
			case Seq.SelectSaveFile_Delete:

				if ( Check_Dialog_OK() )
					return;

				if ( Check_Dialog_Select() )
					return;

				MouseInput_SelectSaveData();
				break;
			case Seq.Wait_SaveDataLoad:

				// Polled every frame; CheckLoadedSaveData itself moves seq on, either to the next
				// scene or back to the picker.
				CheckLoadedSaveData( loadedSaveDataID );

				break;
			case Seq.Wait_SaveDataDelete:

				// Runs for one frame. After saving the list, it raises the no-data dialog if the
				// last save is gone, then returns to the picker mode stored in nextSeq.
				FP_SaveFileListManager.inst.Save_Steam();		// 削除したデータの情報をsteam側に反映させるため（ここではまだsaveデータ消しません）
				
				// セーブデータがなくなった時にもう一度確認する
				if (validSaveDataNum == 0)
                {
					WakeUp_Dialog_OK( OkDlgType.not_data );
				}

				seq = nextSeq;

				break;

			case Seq.NewOrganization:

				if ( Result_NewOrganization_FP() )
				{
					// A created organization asks for confirmation first. Backing out restores the
					// NewOrg help text and returns to the menu.
					if ( isNewOrgCreated )
					{
						WakeUp_Dialog_Select( SelectDlgType.NewOrganization );
						seq = Seq.NewOrganizationConfirm;
					}
					else
					{ 
						Update_ScrollText_NewGame( MenuItemNewGame.NewOrg );
						seq = Seq.Exec;
					}
				}

				break;
			case Seq.NewOrganizationConfirm:

				if ( Check_Dialog_Select() )
					return;

				break;
			case Seq.SelectOrganization:

				if ( Result_SelectOrganization_FP() )
				{
					
					// A cancelled selection returns to the menu; a chosen organization goes on to
					// difficulty selection.
					if ( SelectOrganizationID == -1 )
					{
						// 作るのをやめた場合には説明文を戻す
						Update_ScrollText_NewGame( MenuItemNewGame.SelectOrg );
						seq = Seq.Exec;
					}
					else
                    {
						// 難易度選択
						Open_DifficultySelect_FP();

						seq = Seq.DifficultySelect;
					}
				}

				break;

			case Seq.DifficultySelect:

				if ( Result_DifficultySelect_FP() )
				{
					// 参加チーム数選択
					if ( SelectDifficulty != -1 )
					{
						Open_OrgCountSelect_FP();
						seq = Seq.OrgCountSelect;
					}
					else if (isNewOrgCreated)
                    {
						// 団体情報編集に戻って選び直してもらう
						Open_NewOrganization_FP( false );
						seq = Seq.NewOrganization;
					}
					else
					{ 
						// 難易度選択から既存団体の場合は団体選択に戻る
						Open_SelectOrganization_FP();
						seq = Seq.SelectOrganization;
					}

				}

				break;

			case Seq.OrgCountSelect:

				if ( Result_OrgCountSelect_FP() )
				{

					// With a count chosen, control passes to FP_NewGameSetting: the menu, the
					// organization dialog and the info panel are hidden, and this menu stops in
					// End. Going back reopens difficulty selection.
					if ( SelectOrgCount != -1 )
					{
						FP_NewGameSetting.inst.gameObject.SetActive( true );
						FP_NewGameSetting.inst.InitForOrgSelect();
						FP_NewGameSetting.inst.SetButton();
						Update_ScrollText( MenuItem.Exit );
						Show( false );

						if ( edit_dialog_select_org  != null )
						{
							edit_dialog_select_org.gameObject.SetActive( false );
						}

						FP_OrgSelectInfo.inst.Show( false );
						seq = Seq.End;
					}
					else
					{
						// 難易度選択に戻る
						Open_DifficultySelect_FP();

						seq = Seq.DifficultySelect;
					}

				}

				break;
			case Seq.WaitFadeOut:

				// The scene load starts only once the fade has finished. The match scene loads
				// synchronously, and the others go through LoadNextScene.
				if ( Fade.inst.IsFadeFinish() )
				{
					switch ( nextScene )
					{
						case NextScene.FP_MainMenu:
							StartCoroutine( LoadNextScene( "Scene_FP_MainMenu" ) );
							break;
						case NextScene.FP_NewGameMainMenu:
							FPM_Menu_BeginningMonth._startGame = true;
							StartCoroutine( LoadNextScene( "Scene_FP_YearEnd" ) );
							break;
						case NextScene.FP_Match:
							SceneManager.LoadScene( "Scene_OM_Match_Title" );
							break;
						case NextScene.Return:
						default:

							// Leaving for the title ends organization play, undoing the flag set
							// in Awake.
							Org_GlobalParam.isPlayOrg = false;
							StartCoroutine( LoadNextScene( "Scene_MainMenu" ) );

							break;
					}

					// End handles nothing, so no further input or scene load can start from this
					// menu.
					seq = Seq.End;
				}
				
				break;

		}
    }
}
