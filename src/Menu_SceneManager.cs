/*
 * Runs the main menu as cascading columns of buttons. Each confirmed BTN_TYPE_NEXT row saves its
 * path in per-depth arrays, raises Menu_Depth_Index and builds a new column from a BUTTON_DATA
 * table; cancel, or a click on an earlier column, removes columns again. Update first runs a
 * one-time start-up sequence that purges saved data referring to missing DLC, then passes each
 * frame to Update_MenuSelecting. That method drives any open dialog, otherwise reads pad, keyboard
 * and mouse input, and once flg_Exit is set maps Select_Scene to a scene that LoadNext fades out
 * to and loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using PaintTool;
using Rewired;
/// <summary>
/// Column d of the menu lives in Obj_Button_List[d], and only the deepest column takes input. The
/// per-depth arrays below let an earlier column's cursor, table and vertical offset be rebuilt when
/// the player steps back to it.
/// </summary>
public class Menu_SceneManager : MonoBehaviour
{
	/// <summary>
	/// Tags stored in BUTTON_DATA.btnKind. Apart from OnlinePlay, whose numeric value doubles as a
	/// row index, these values are compared by identity and are never used as positions.
	/// </summary>
	enum ButtonKind
	{
		OfflinePlay,
		/// <summary>
		/// OnlinePlay has the value 1, and several checks use (int)ButtonKind.OnlinePlay as the row
		/// index into column 0. This only works while OnlinePlay stays second in both this enum and
		/// Button_Root, because the DLC inserts happen at indices 3 and 4, after it.
		/// </summary>
		OnlinePlay,
		EditMode,
		FightingRoad,
		FirePromoter,
		Option,
		ReturnToTitle,
		Quit,

		Exhibition,
		Tournament,
		League,
		BattleRoyal,
		ViewTitle,
		MissionMode,

		WrestlerEdit,
		RefereeEdit,
		TeamEdit,
		RingEdit,
		BeltEdit,
		Workshop,
		ChangeMoveName,

		Sound,
		ControllerVibration,
		RingEntranceSkip,
		SystemSettings,
		ControllerSettings,
		KeybordSettings,
		Credits,
		USBImport,
		Exhibition_NormalMatch,
		Exhibition_CageDeathmatch,
		Exhibition_BarbedWireDeathmatch,
		Exhibition_LandmineDeathmatch,
		Exhibition_SWARulesMatch,
		Exhibition_GruesomeFighting,
		Exhibition_S1RulesMatch,
		Tournament_NormalMatch,
		Tournament_CageDeathmatch,
		Tournament_BarbedWireDeathmatch,
		Tournament_LandmineDeathmatch,
		Tournament_SWARulesMatch,
		Tournament_GruesomeFighting,
		Tournament_S1RulesMatch,
		League_NormalMatch,
		League_CageDeathmatch,
		League_BarbedWireDeathmatch,
		League_LandmineDeathmatch,
		League_SWARulesMatch,
		League_GruesomeFighting,
		League_S1RulesMatch,
		BattleRoyal_Normal,
		BattleRoyal_FirstWin,
		BattleRoyal_Endless,
		BattleRoyal_OverRope,
		BattleRoyal_Time,
		SFXVolume,
		VoiceVolume,
		CrowdVolume,
		BGMVolume_Menu,
		BGMVolume_RingEntrance,
		BGMVolume_Match,
		ScreenMode,
		Language,
		VSync,
		ScreenSize,
		Cache,
		Tournament_Continue,
		Tournament_Start,
		League_Continue,
		League_Start,
	}
	/// <summary>
	/// Number of column slots. It sizes Obj_Button_List, Menu_SelectModeList,
	/// Menu_SelectModeHeightList and selectedButtons, so depths 0 to 3 are valid. The deepest path
	/// is Offline, then Tournament or League, then Start, then a rule.
	/// </summary>
	const int DEPTH_MAX = 4;
	/// <summary>
	/// Row indices inside Button_Option_1, the Options column at depth 1. They must follow that
	/// list's order, because UpdateCursor, Choice_ButtonList and the list dialogs compare
	/// active_cursor against them.
	/// </summary>
	const int opt_sound = 0;
	const int opt_vibration = 1;
	const int opt_entrance_scene = 2;
	const int opt_system = 3;
	const int opt_controller_settings = 4;
	const int opt_keybord_settings = 5;
	const int opt_staffcredit = 6;
	/// <summary>
	/// Row indices inside Option_System, the column at depth 2. They reuse the values 0 to 4 of the
	/// group above, so every use also checks Menu_Depth_Index to tell opt_screen_mode apart from
	/// opt_sound and the others.
	/// </summary>
	const int opt_screen_mode = 0;
	const int opt_language = 1;
	const int opt_vsync = 2;
	const int opt_resolution = 3;
	const int opt_cache = 4;

	/// <summary>
	/// One menu row: the labels and commentary shown in both languages, the type that decides how
	/// UpdateCursor and MouseControl react to it, and the scene it leads to when that type is
	/// BTN_TYPE_CHANGE_SCENE.
	/// </summary>
	private class BUTTON_DATA
	{
		public ButtonKind btnKind;
		/// <summary>
		/// Two-element arrays indexed by (int)optionSettings.language. Slot 0 receives the _j
		/// constructor argument and slot 1 the _e argument.
		/// </summary>
		public string[] label_name;
		public int action_type;
		public MainMenuBtnType button_type;
		public string[] Commentary;
		/// <summary>
		/// Read only for BTN_TYPE_CHANGE_SCENE rows; other types carry SELECT_SCENE.Invalid. The
		/// value goes straight into Select_Scene, except for Edit mode rows, which
		/// EditModeItemSelected maps by row number instead.
		/// </summary>
		public SELECT_SCENE nextScene;

		/// <summary>
		/// Copies the arguments into fresh two-slot arrays, so every table entry owns its own label
		/// and commentary arrays.
		/// </summary>
		public BUTTON_DATA( ButtonKind kind, string label_name_j, string label_name_e, int act_type, MainMenuBtnType btn_type,string Commentary_j, string Commentary_e, SELECT_SCENE next )
		{
			this.btnKind = kind;
			this.label_name = new string[2];
			this.label_name[0] = label_name_j;
			this.label_name[1] = label_name_e;
			this.action_type = act_type;
			this.button_type = btn_type;
			this.Commentary = new string[2];
			this.Commentary[ 0 ] = Commentary_j;
			this.Commentary[ 1 ] = Commentary_e;
			this.nextScene = next;
		}
	}

    /// <summary>
    /// Picks the input handling for the highlighted row. NEXT opens a child column, CHANGE_SCENE
    /// leaves the menu, NUM and LIST open value dialogs, CONFIG opens button remapping, STOP
    /// returns to the title, DLG_QUIT asks before quitting, and DLG and RET only show a message or
    /// step back.
    /// </summary>
    public enum MainMenuBtnType { BTN_TYPE_NEXT, BTN_TYPE_STOP, BTN_TYPE_LIST, BTN_TYPE_NUM, BTN_TYPE_DLG, BTN_TYPE_RET, BTN_TYPE_CONFIG, BTN_TYPE_CHANGE_SCENE, BTN_TYPE_DLG_QUIT, Invalid = -1 };

    /// <summary>
    /// Start-up stages that Update walks through before normal input begins. Each check stage
    /// either moves on at once or raises a message dialog, and the matching Message stage waits
    /// until Check_DialogOk reports that dialog closed.
    /// </summary>
    enum MenuSeq
    {
        CheckUGC,
        UGCMessage,
        CheckDLC,
        DLCMessage,
        CheckSave,
        Saving,
        Selecting,
    }

    /// <summary>
    /// Set in Awake. It never starts at CheckUGC there, so a new menu instance begins at CheckDLC
    /// the first time in the process and at Selecting afterwards.
    /// </summary>
    MenuSeq menuSeq;
    /// <summary>
    /// Static, so it survives scene reloads. The DLC validation and its save run only for the first
    /// menu instance created in the process, not each time the player comes back from another mode.
    /// </summary>
    static bool isUGCDLCChecked = false;

    /// <summary>
    /// Chooses whether the current column's objects are read as ButtonList or ButtonSelect
    /// components in DeleteButton and Update_Button. GenerateButton always builds ButtonSelect
    /// objects, so this must stay false while those columns are on screen.
    /// </summary>
    bool flg_Active_ListView =false;

	Ngui_Lib ngui;

	/// <summary>
	/// Set when a row picks a destination. Update_MenuSelecting then stops cursor input and calls
	/// Transiton_SelectScene, which clears the flag again whenever no scene load is started.
	/// </summary>
	bool flg_Exit;
	/// <summary>
	/// Index of the deepest open column, from 0 (root) to DEPTH_MAX - 1. It selects the
	/// Obj_Button_List slot that gets input, and its value minus one is the depth that
	/// Choice_ButtonList switches on.
	/// </summary>
	int  Menu_Depth_Index;
	/// <summary>
	/// The root row chosen when column 1 was opened. It selects the table for depth 2, the title
	/// image, and the Workshop and Online skipping, long after column 0's cursor has moved on.
	/// </summary>
	ButtonKind Menu_TopSelectMode;
	/// <summary>
	/// Running vertical offset, in rows, of the deepest column. Each NEXT adds the chosen row, so a
	/// child column starts level with its parent row. Example: Options at root row 3 gives 3, then
	/// System at row 3 gives 6.
	/// </summary>
	int Menu_SelectHeight;
	/// <summary>
	/// Row of the CHANGE_SCENE button last confirmed. Set_SelectScene turns it into the rule number
	/// for the four battle scenes.
	/// </summary>
	int Menu_SelectBattleMode;
    /// <summary>
    /// Row confirmed in each column. Entry d is written when NEXT is pressed at depth d and read
    /// back when the player returns to column d, and Choice_ButtonList reads it to find the offline
    /// and option sub-tables.
    /// </summary>
    int[] Menu_SelectModeList;
	/// <summary>
	/// Menu_SelectHeight as it was for each column, saved on NEXT and restored on the way back, so
	/// a returning column keeps its vertical position for Get_ButtonPosition.
	/// </summary>
	int[] Menu_SelectModeHeightList;
	/// <summary>
	/// ButtonKind confirmed at each depth. The array starts zeroed, so every slot reads OfflinePlay
	/// until written; Recover_Environment's battle branches rely on that when they rebuild column 1
	/// without setting slot 0.
	/// </summary>
	ButtonKind[] selectedButtons;



	/// <summary>
	/// Destinations for Transiton_SelectScene. Invalid means nothing is chosen, and that method
	/// returns at once while Select_Scene holds it.
	/// </summary>
	enum SELECT_SCENE
	{
		BATTLE_ONENIGHT_NORMAL,  
		BATTLE_ONENIGHT_TOURNAMENT,
		BATTLE_OPEN_LEAGUE,
		BATTLE_BATTLE_ROYAL,
		WrestlerEdit,  
		RefereeEdit, 
		TeamEdit,
		RingEdit, 
		BeltEdit,
		MoveCraft,
		CharCraft,
		SignboardCraft,
        Workshop, 
        MoveNameEdit,
		BATTLE_ONLINE,
		TITLE,
		MISSION,
		CREDIT,
		USB_IMPORT,
		VIEW_MATCH_TITLE,
		ORG_MODE,
		STORY,
		Invalid = -1
	}

	/// <summary>
	/// Destination picked this frame. It stays set after a load has started, so the
	/// flg_scenen_change guard is what stops a second LoadNext.
	/// </summary>
	SELECT_SCENE Select_Scene = SELECT_SCENE.Invalid;

	GameObject prefab_Button;
	GameObject prefab_DialogOK;
	GameObject prefab_DialogSelect;
	GameObject prefab_DialogNum;
	GameObject prefab_DialogList;

	GameObject Obj_Parent_Plane;
	GameObject Obj_Title;
	/// <summary>
	/// Jagged array with one row of button objects per depth. GenerateButton fills slot
	/// Menu_Depth_Index and DeleteButton destroys its objects; the slot keeps its stale array until
	/// it is refilled.
	/// </summary>
	GameObject[][] Obj_Button_List;


	/// <summary>
	/// Highlighted row in the deepest column, from 0 to active_count_max - 1. Also used as the row
	/// index into pPointingButtonTable for every action.
	/// </summary>
	int active_cursor;
	/// <summary>
	/// Row count of the current table. It bounds cursor wrap-around and the highlight loop in
	/// Update_Button, so it must be reset whenever pPointingButtonTable is swapped.
	/// </summary>
	int active_count_max;
	/// <summary>
	/// Public static rule number written by Set_SelectScene, and cleared in Awake each time the
	/// menu loads.
	/// </summary>
	static public int Select_no = 0;

	/// <summary>
	/// Row the mouse was last seen over in the current column, or -1 once it is over none. Hover
	/// changes are measured against it so that a pointer resting on a row does not keep moving the
	/// cursor.
	/// </summary>
	int mouse_pos;

	/// <summary>
	/// True while the tournament or league column shows the Continue and Start table. It tells
	/// Transiton_SelectScene whether to resume saved progress or open the entry screen, and makes
	/// GenerateButton start at row 0.
	/// </summary>
	bool flg_Play_Continue;
    /// <summary>
    /// Set while a key or button remapping screen is open, so Escape does not open the quit dialog
    /// on top of it.
    /// </summary>
    bool flg_Ignore_QuitDialog = false;

    /// <summary>
    /// Raised when the start-up checks deleted or changed progress data. The CheckSave stage then
    /// writes it out once before menu input starts.
    /// </summary>
    bool reqProgressDataSave = false;

    /// <summary>
    /// Latch that makes Update_Achievement unlock achievements only once per menu instance.
    /// </summary>
    bool flg_Update_Achievement = false;

	Guide GuideScript;

	//ダイアログ終了
	Dialog_Select confirmationDialog;
	Dialog_OK script_DialogOK;
	/// <summary>
	/// The numeric values index ConfirmationMsg, so new kinds must be added in the same order as
	/// that array.
	/// </summary>
	enum ConfirmationKind
	{
		QuitGame = 0,
		EditWrestlerLimit,
		EditRefereeLimit,
		EditRingLimit,
		EditBeltLimit,
	}
	ConfirmationKind confirmationKind;



	GameObject Obj_Dialog_List;
	Dialog_List script_Dialog_List;
	bool flg_Dialog_List;

	/// <summary>
	/// Quit and limit messages, indexed first by ConfirmationKind and then by language code.
	/// </summary>
	static string[][] ConfirmationMsg = new string[][]
	{
		StringData.MainMenu_QuitGame,
		StringData.MainMenu_EditWrestlerLimit,
		StringData.MainMenu_EditRefereeLimit,
		StringData.MainMenu_EditRingLimit,
		StringData.MainMenu_EditBeltLimit,
	};

	/// <summary>
	/// Static entries for the two DLC-gated root rows. Awake inserts them into the per-instance
	/// Button_Root only when the matching DLC is installed.
	/// </summary>
	static BUTTON_DATA Button_FightingRoad = new BUTTON_DATA( ButtonKind.FightingRoad, "ファイティングロード", "Fighting Road", 0, MainMenuBtnType.BTN_TYPE_CHANGE_SCENE, "ストーリーを楽しむモードです。途中の試合結果や試合評価などで、ストーリーが変化します。", "Story-driven mode. Your match results determine how the plot unfolds.", SELECT_SCENE.STORY );

	static BUTTON_DATA Button_FirePromoter = new BUTTON_DATA( ButtonKind.FirePromoter, "ファイヤープロモーター", "Fire Promoter", 0, MainMenuBtnType.BTN_TYPE_CHANGE_SCENE, "プロレス団体を運営するシミュレーションゲームで遊ぶモードです。", "Simulation mode where you manage your own pro wrestling promotion.", SELECT_SCENE.ORG_MODE );

	//マウス形式
	bool skip_mouse;
	/// <summary>
	/// Column 0. It is per-instance because Awake inserts DLC rows into it, which shifts every
	/// later row. That is why code that needs the Option, FirePromoter or FightingRoad row looks it
	/// up with GetButtonIdx.
	/// </summary>
	List<BUTTON_DATA> Button_Root = new List<BUTTON_DATA>
	{
		new BUTTON_DATA( ButtonKind.OfflinePlay,"オフラインプレイ","Offline Play",0,MainMenuBtnType.BTN_TYPE_NEXT,"ネットワークに接続せず、オフラインで遊ぶモードです。","Play offline without connecting to the Internet.", SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.OnlinePlay,"オンラインプレイ","Online Play",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"ネットワークに接続し、世界中のユーザーとオンラインで遊ぶモードです。","Play online with users from across the globe.", SELECT_SCENE.BATTLE_ONLINE),
		new BUTTON_DATA( ButtonKind.EditMode,"クリエイトモード","Edit Mode",0,MainMenuBtnType.BTN_TYPE_NEXT,"ゲーム中の様々なデータを作成するモードです。","Edit custom wrestlers and more.", SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.Option,"オプション","Options",0,MainMenuBtnType.BTN_TYPE_NEXT,"各種環境設定が可能なモードです。","Change gameplay settings.", SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.ReturnToTitle,"タイトルに戻る","Return To Title",0,MainMenuBtnType.BTN_TYPE_STOP,"タイトル画面に戻ります。","Returns to title screen.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.Quit,"終了","Quit",0,MainMenuBtnType.BTN_TYPE_DLG_QUIT,"ゲームを終了します。","Closes application.", SELECT_SCENE.Invalid),
	};

	/// <summary>
	/// Depth-1 offline column. Choice_ButtonList picks the next table by row number (0 to 3), and
	/// Recover_Environment rebuilds these rows with fixed numbers, so reordering them breaks both.
	/// </summary>
	List<BUTTON_DATA> Button_Offline_1 = new List<BUTTON_DATA>
	{
		new BUTTON_DATA( ButtonKind.Exhibition, "ワンナイトマッチ","Exhibition",0,MainMenuBtnType.BTN_TYPE_NEXT,"1試合だけ行います。試合の形式を選び、選手やセコンド、会場などを選びルールを設定しましょう。","Fight in one match. Choose the format of the match, wrestler, duration, venue and rules.", SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.Tournament, "ワンナイトトーナメント","Tournament",0,MainMenuBtnType.BTN_TYPE_NEXT,"トーナメントを作って試合を行い、優勝を決めるモードです。3～32組までエントリーが可能です。","Set up a tournament of 3 to 32 wrestlers to battle for the championship.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.League, "オープンリーグ","League",0,MainMenuBtnType.BTN_TYPE_NEXT,"総当たりのリーグ戦を行うモードです。ブロックごとに最もポイントの高い組を選出した後に、決勝トーナメントを開催し優勝を決定します。","Round robin tournament mode. Earn the most points in your block to proceed to the finals.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.BattleRoyal, "バトルロイヤル","Battle Royal",0,MainMenuBtnType.BTN_TYPE_NEXT,"リング上の他レスラーは全て敵であるバトルロイヤルを行います。バトルロイヤルならではの試合形式で遊べます。","Fight in a battle royal where every other wrestler is a foe. Some rules are battle royal-specific.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.ViewTitle, "タイトル閲覧","View Title",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"現在タイトルマッチを行えるタイトル（ベルト）の一覧です。歴代のタイトルホルダーとその防衛回数を確認できます。","Titles (Belts) that you can fight for. View previous title holders as well as how many successful defenses the champion held.", SELECT_SCENE.VIEW_MATCH_TITLE),
		new BUTTON_DATA( ButtonKind.MissionMode, "ミッションモード","Mission Mode",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"課題をこなしていく形式のモードです。ファイヤープロレスリングに慣れていない場合は、ここから始めましょう。","Learn the ropes by clearing mission objectives. Start here if you are new to Fire Pro Wrestling.",SELECT_SCENE.MISSION),
	};

	/// <summary>
	/// Edit mode column. EditModeItemSelected maps rows 0 to 6 to scenes in this order,
	/// Recover_Environment casts GlobalParam.m_CraftMode to a row, and Workshop must stay at row 5
	/// for the offline disabling and skipping.
	/// </summary>
	List<BUTTON_DATA> Button_CraftMode_1 = new List<BUTTON_DATA>
	{
		new BUTTON_DATA( ButtonKind.WrestlerEdit, "レスラーエディット","Wrestler Edit", 0, MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"ファイヤープロレスリングワールドで使用可能なレスラーを作れます。名前、プロフィール、コーディネート、能力、入場曲、ボイス、装備技、COM操作時のアルゴリズムなど設定できます。","Create a custom wrestler. Set the wrestler's name, profile, appearance, abilities, entrance theme, voice, move set, and CPU logic.", SELECT_SCENE.WrestlerEdit ),
		new BUTTON_DATA( ButtonKind.RefereeEdit, "レフェリーエディット","Referee Edit", 0, MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"ファイヤープロレスリングワールドで使用可能なレフェリーが作れます。名前、プロフィール、コーディネート、レフェリングの傾向、ボイスなど設定できます。","Create a custom referee. Set the referee's name, profile, appearance, referee style, and voice.", SELECT_SCENE.RefereeEdit ),
		new BUTTON_DATA( ButtonKind.TeamEdit, "チームエディット","Team Edit", 0, MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"プロレス団体そのものや団体内にあるチームを作れます。また団体をまたいでレスラーを移籍させられます。","Create a pro wrestling promotion or team within a promotion. You can transfer wrestlers between promotions.", SELECT_SCENE.TeamEdit ),
		new BUTTON_DATA( ButtonKind.RingEdit, "リングエディット","Ring Edit", 0, MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"ファイヤープロレスリングワールドで使用可能なリングが作れます。マット、鉄柱、垂れ幕など、あるていど編集できます。","Create a custom ring. Edit the mat, turnbuckles, and apron.", SELECT_SCENE.RingEdit ),
		new BUTTON_DATA( ButtonKind.BeltEdit, "ベルトエディット","Belt Edit", 0, MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"ファイヤープロレスリングワールドで使用可能なベルトが作れます。作ったベルトをかけてワンナイトマッチなどでタイトルマッチを行えます。","Create a custom title belt. Wrestlers can fight for belts in a title match.", SELECT_SCENE.BeltEdit ),
		new BUTTON_DATA( ButtonKind.Workshop, "ワークショップ","Workshop", 0, MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"Steamワークショップにてアイテムのダウンロードや登録ができます。","Download and upload items to the Steam Workshop.", SELECT_SCENE.Workshop ),
		new BUTTON_DATA( ButtonKind.ChangeMoveName, "技名称変更","Change Move Name", 0, MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"技名を変更できます。１～３０文字の範囲で入力できます。","Change the name of a move. Maximum of 30 letters.", SELECT_SCENE.MoveNameEdit ),
	};

	/// <summary>
	/// Sound column at depth 2. Wakeup_Dialog_Num and Check_Dialog_Num map rows 0 to 5 to seVol,
	/// voiceVol, cheerVol and the three BGM volumes in exactly this order.
	/// </summary>
	List<BUTTON_DATA> Option_Sound = new List<BUTTON_DATA>
	{
		new BUTTON_DATA( ButtonKind.SFXVolume, "ＳＥボリューム","SFX Volume", 0, MainMenuBtnType.BTN_TYPE_NUM,"ＳＥのボリュームを調整します。","Adjust SFX volume.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.VoiceVolume, "ＶＯＩＣＥボリューム","Voice Volume", 0, MainMenuBtnType.BTN_TYPE_NUM, "レスラー／レフェリーのボイスのボリュームを調整します。","Adjust wrestler and referee voice volume.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.CrowdVolume, "歓声ボリューム","Crowd Volume",0,MainMenuBtnType.BTN_TYPE_NUM,"試合中の歓声のボリュームを調整します。","Adjust the crowd's volume.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.BGMVolume_Menu, "進行ＢＧＭボリューム","BGM Volume(Menu)",0,MainMenuBtnType.BTN_TYPE_NUM,"試合以外の画面におけるＢＧＭのボリュームを調整します。","Adjust menu BGM volume.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.BGMVolume_RingEntrance, "入場ＢＧＭボリューム","BGM Volume(Ring Entrance)",0,MainMenuBtnType.BTN_TYPE_NUM,"試合直前にあるレスラー入場時の入場ＢＧＭのボリュームを調整します。","Adjust wrestler entrance theme BGM.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.BGMVolume_Match, "試合ＢＧＭボリューム","BGM Volume(Match)",0,MainMenuBtnType.BTN_TYPE_NUM,"試合中に流れているＢＧＭのボリュームを調整します。","Adjust BGM during matches.", SELECT_SCENE.Invalid),
	};

	/// <summary>
	/// System column at depth 2. Its row order must match opt_screen_mode through opt_cache, which
	/// the list dialogs switch on.
	/// </summary>
	List<BUTTON_DATA> Option_System = new List<BUTTON_DATA>
	{
		new BUTTON_DATA( ButtonKind.ScreenMode, "スクリーンモード","Screen Mode",0,MainMenuBtnType.BTN_TYPE_LIST,"ゲーム画面をウィンドウ／フルスクリーンに切り替えられます。","Toggle between windowed or full-screen mode.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.Language, "言語","Language",0,MainMenuBtnType.BTN_TYPE_LIST,"言語を切り替えられます。英語／日本語が使用できます。","Change language. Select between English and Japanese.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.VSync, "同期信号","V Sync",0,MainMenuBtnType.BTN_TYPE_LIST,"同期信号の設定を行います。画面がチラつく場合は変更してください。ＯＮの場合はオンライン対戦が出来ません。","Configure sync setting. Please adjust these if there are issues with the screen. Can not play online while turned on.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.ScreenSize, "画面解像度","Screen Size",0,MainMenuBtnType.BTN_TYPE_LIST,"スクリーンサイズを設定します。お好みの画面サイズに調整ができます。","Set or adjust the screen size.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.Cache, "キャッシュ設定","Cache",0,MainMenuBtnType.BTN_TYPE_LIST,"レスラーデータのキャッシュデータを作成します。キャッシュをONにすると、レスラーグラフィックの読み込みが早くなります。","Create cache for wrestler data. This will shorten loading times on the wrestler select screen.",SELECT_SCENE.Invalid),
	};

	/// <summary>
	/// Options column at depth 1. Sound at row 0 and System at opt_system (3) open further columns,
	/// rows 4 and 5 are the two remapping entries that BTN_TYPE_CONFIG tells apart by
	/// opt_keybord_settings, and Credits sits at row 6.
	/// </summary>
	List<BUTTON_DATA> Button_Option_1 = new List<BUTTON_DATA>
	{
		new BUTTON_DATA( ButtonKind.Sound, "サウンド","Sound", 0, MainMenuBtnType.BTN_TYPE_NEXT,"音量の調整ができます。調整できるのはＳＥ、ボイス、歓声、入場ＢＧＭ、試合ＢＧＭです。","Adjust the volume of SFX, voices, crowd, entrance themes and match BGM.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.ControllerVibration, "コントローラー振動","Controller Vibration", 0, MainMenuBtnType.BTN_TYPE_LIST,"コントローラーの振動のＯＮ／ＯＦＦを切り替えます。","Toggle controller vibration ON/OFF.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.RingEntranceSkip, "入場シーンスキップ","Ring Entrance Skip",0,MainMenuBtnType.BTN_TYPE_LIST,"試合の冒頭にある入場シーンの有無を設定します。","Toggle wrestler entrances ON/OFF.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.SystemSettings, "システム設定","System",0,MainMenuBtnType.BTN_TYPE_NEXT,"(仮)システムの設定","Tentative.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.ControllerSettings, "コントローラーセッティング","Controller Settings",0,MainMenuBtnType.BTN_TYPE_CONFIG,"試合中に使用するコントローラーのボタン割り当てを変更できます。","Remap gamepad controls.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.KeybordSettings, "キーボードセッティング","Keybord Settings",0,MainMenuBtnType.BTN_TYPE_CONFIG,"試合中に使用するキーボードのボタン割り当てを変更できます。","Remap keyboard controls.",SELECT_SCENE.Invalid),
		new BUTTON_DATA( ButtonKind.Credits, "スタッフクレジット","Credits",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"開発スタッフのクレジットが見られます。","View credits of production staff.",SELECT_SCENE.CREDIT),
	};

	/// <summary>
	/// Each rule row's number becomes the rule value: Set_SelectScene casts Menu_SelectBattleMode
	/// straight to MatchType, and Recover_Environment maps MatchType back to rows 0 to 6. The
	/// tournament and league lists below share this order.
	/// </summary>
	List<BUTTON_DATA> Button_Rule = new List<BUTTON_DATA>
	{
		new BUTTON_DATA( ButtonKind.Exhibition_NormalMatch, "ノーマルマッチ","Normal Match",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"一般的なプロレスのルール、ノーマルなリングで試合を行います。ルールはカスタマイズできます。","Fight with standard pro wrestling rules in a standard ring. Customize the rules of the match.",SELECT_SCENE.BATTLE_ONENIGHT_NORMAL),
		new BUTTON_DATA( ButtonKind.Exhibition_CageDeathmatch, "金網デスマッチ","Cage Deathmatch",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"リングの四方を高い金網が囲んだ中で試合を行います。先にそこから脱出した方が勝利というルールでも遊べます。","Fight enclosed in a metal cage. Escaping the cage can be set as a victory condition.",SELECT_SCENE.BATTLE_ONENIGHT_NORMAL),
		new BUTTON_DATA( ButtonKind.Exhibition_BarbedWireDeathmatch, "バラ線発破デスマッチ","Barbed Wire Deathmatch",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"リングの四方を触れると爆発する有刺鉄線で囲んで試合をします。スリリングでショーマンシップにあふれた試合形式です。","Fight in a ring surrounded by barbed wire that explodes in impact. This high-octane match type tests a wrestler's skill and showmanship.",SELECT_SCENE.BATTLE_ONENIGHT_NORMAL),
		new BUTTON_DATA( ButtonKind.Exhibition_LandmineDeathmatch, "断崖爆弾デスマッチ","Landmine Deathmatch",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"場外に爆弾を設置して試合を行います。当然のことながら、レスラーが場外に落ちると大ダメージを負います。","Fight in a ring with landmines planted on the outside. Throw the opponent out of the ring for massive damage.",SELECT_SCENE.BATTLE_ONENIGHT_NORMAL),
		new BUTTON_DATA( ButtonKind.Exhibition_SWARulesMatch, "ＳＷＡ公式ルールマッチ","SWA Rules Match",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"総合格闘技とプロレスを両立したルールを用いて試合を行います。","Fight with a fusion of pro wrestling and mixed martial arts rules.",SELECT_SCENE.BATTLE_ONENIGHT_NORMAL),
		new BUTTON_DATA( ButtonKind.Exhibition_GruesomeFighting, "グルーサムファイティング","Gruesome Fighting",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"総合格闘技で用いられる１２角形の金網で囲まれた中で試合を行います。試合の決着方法はギブアップのみです。","Fight in a steel dodecagon commonly used in MMA matches. Win via submission or knock out.",SELECT_SCENE.BATTLE_ONENIGHT_NORMAL),
		new BUTTON_DATA( ButtonKind.Exhibition_S1RulesMatch, "Ｓ－１ルールマッチ","S-1 Rules Match",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"攻撃手段は打撃のみという、主に立ち技格闘技で使用されるルールで試合を行います。","Fight in a match that only allows the use of striking attacks, similar to boxing or stand-up fighting.",SELECT_SCENE.BATTLE_ONENIGHT_NORMAL),
	};
	List<BUTTON_DATA> Button_Rule_Tournament = new List<BUTTON_DATA>
	{
		new BUTTON_DATA( ButtonKind.Tournament_NormalMatch, "ノーマルマッチ","Normal Match",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"一般的なプロレスのルール、ノーマルなリングで試合を行います。ルールはカスタマイズできます。","Fight with standard pro wrestling rules in a standard ring. Customize the rules of the match.",SELECT_SCENE.BATTLE_ONENIGHT_TOURNAMENT),
		new BUTTON_DATA( ButtonKind.Tournament_CageDeathmatch, "金網デスマッチ","Cage Deathmatch",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"リングの四方を高い金網が囲んだ中で試合を行います。先にそこから脱出した方が勝利というルールでも遊べます。","Fight enclosed in a metal cage. Escaping the cage can be set as a victory condition.",SELECT_SCENE.BATTLE_ONENIGHT_TOURNAMENT),
		new BUTTON_DATA( ButtonKind.Tournament_BarbedWireDeathmatch, "バラ線発破デスマッチ","Barbed Wire Deathmatch",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"リングの四方を触れると爆発する有刺鉄線で囲んで試合をします。スリリングでショーマンシップにあふれた試合形式です。","Fight in a ring surrounded by barbed wire that explodes in impact. This high-octane match type tests a wrestler's skill and showmanship.",SELECT_SCENE.BATTLE_ONENIGHT_TOURNAMENT),
		new BUTTON_DATA( ButtonKind.Tournament_LandmineDeathmatch, "断崖爆弾デスマッチ","Landmine Deathmatch",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"場外に爆弾を設置して試合を行います。当然のことながら、レスラーが場外に落ちると大ダメージを負います。","Fight in a ring with landmines planted on the outside. Throw the opponent out of the ring for massive damage.",SELECT_SCENE.BATTLE_ONENIGHT_TOURNAMENT),
		new BUTTON_DATA( ButtonKind.Tournament_SWARulesMatch, "ＳＷＡ公式ルールマッチ","SWA Rules Match",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"総合格闘技とプロレスを両立したルールを用いて試合を行います。","Fight with a fusion of pro wrestling and mixed martial arts rules.",SELECT_SCENE.BATTLE_ONENIGHT_TOURNAMENT),
		new BUTTON_DATA( ButtonKind.Tournament_GruesomeFighting, "グルーサムファイティング","Gruesome Fighting",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"総合格闘技で用いられる１２角形の金網で囲まれた中で試合を行います。試合の決着方法はギブアップのみです。","Fight in a steel dodecagon commonly used in MMA matches. Win via submission or knock out.",SELECT_SCENE.BATTLE_ONENIGHT_TOURNAMENT),
		new BUTTON_DATA( ButtonKind.Tournament_S1RulesMatch, "Ｓ－１ルールマッチ","S-1 Rules Match",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"攻撃手段は打撃のみという、主に立ち技格闘技で使用されるルールで試合を行います。","Fight in a match that only allows the use of striking attacks, similar to boxing or stand-up fighting.",SELECT_SCENE.BATTLE_ONENIGHT_TOURNAMENT),
	};
	List<BUTTON_DATA> Button_Rule_League = new List<BUTTON_DATA>
	{
		new BUTTON_DATA( ButtonKind.League_NormalMatch, "ノーマルマッチ","Normal Match",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"一般的なプロレスのルール、ノーマルなリングで試合を行います。ルールはカスタマイズできます。","Fight with standard pro wrestling rules in a standard ring. Customize the rules of the match.",SELECT_SCENE.BATTLE_OPEN_LEAGUE),
		new BUTTON_DATA( ButtonKind.League_CageDeathmatch, "金網デスマッチ","Cage Deathmatch",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"リングの四方を高い金網が囲んだ中で試合を行います。先にそこから脱出した方が勝利というルールでも遊べます。","Fight enclosed in a metal cage. Escaping the cage can be set as a victory condition.",SELECT_SCENE.BATTLE_OPEN_LEAGUE),
		new BUTTON_DATA( ButtonKind.League_BarbedWireDeathmatch, "バラ線発破デスマッチ","Barbed Wire Deathmatch",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"リングの四方を触れると爆発する有刺鉄線で囲んで試合をします。スリリングでショーマンシップにあふれた試合形式です。","Fight in a ring surrounded by barbed wire that explodes in impact. This high-octane match type tests a wrestler's skill and showmanship.",SELECT_SCENE.BATTLE_OPEN_LEAGUE),
		new BUTTON_DATA( ButtonKind.League_LandmineDeathmatch, "断崖爆弾デスマッチ","Landmine Deathmatch",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"場外に爆弾を設置して試合を行います。当然のことながら、レスラーが場外に落ちると大ダメージを負います。","Fight in a ring with landmines planted on the outside. Throw the opponent out of the ring for massive damage.",SELECT_SCENE.BATTLE_OPEN_LEAGUE),
		new BUTTON_DATA( ButtonKind.League_SWARulesMatch, "ＳＷＡ公式ルールマッチ","SWA Rules Match",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"総合格闘技とプロレスを両立したルールを用いて試合を行います。","Fight with a fusion of pro wrestling and mixed martial arts rules.",SELECT_SCENE.BATTLE_OPEN_LEAGUE),
		new BUTTON_DATA( ButtonKind.League_GruesomeFighting, "グルーサムファイティング","Gruesome Fighting",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"総合格闘技で用いられる１２角形の金網で囲まれた中で試合を行います。試合の決着方法はギブアップのみです。","Fight in a steel dodecagon commonly used in MMA matches. Win via submission or knock out.",SELECT_SCENE.BATTLE_OPEN_LEAGUE),
		new BUTTON_DATA( ButtonKind.League_S1RulesMatch, "Ｓ－１ルールマッチ","S-1 Rules Match",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"攻撃手段は打撃のみという、主に立ち技格闘技で使用されるルールで試合を行います。","Fight in a match that only allows the use of striking attacks, similar to boxing or stand-up fighting.",SELECT_SCENE.BATTLE_OPEN_LEAGUE)
	};
	/// <summary>
	/// Rows 0 to 4 pair with GlobalParam.BattleRule_BR Normal, ReadyToWin, Endless, OverTheRope and
	/// TimeLag in Recover_Environment's switch, and the row number is stored as the rule.
	/// </summary>
	List<BUTTON_DATA> Button_BattleRoyal_Rule = new List<BUTTON_DATA>
	{
		new BUTTON_DATA( ButtonKind.BattleRoyal_Normal, "ノーマル","Normal",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"一般的なバトルロイヤルのルールで試合を行います。敗北したレスラーはリングから去り、最後まで生き残ったレスラーが勝者です。","Default battle royal rules. Eliminated wrestlers leave the ring. Last one standing wins.",SELECT_SCENE.BATTLE_BATTLE_ROYAL),
		new BUTTON_DATA( ButtonKind.BattleRoyal_FirstWin, "先勝式","First Win",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"最初に相手レスラーから勝利を上げたレスラーが勝者になるルールで試合を行います。","First wrestler to eliminate an opponent wins.",SELECT_SCENE.BATTLE_BATTLE_ROYAL),
		new BUTTON_DATA( ButtonKind.BattleRoyal_Endless, "エンドレス","Endless",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"敗北しても、勝者が確定するまでリングに残り続け、他のレスラーに対してアプローチができるルールです。","Eliminated wrestlers stay in the ring and can attack other wrestlers.",SELECT_SCENE.BATTLE_BATTLE_ROYAL),
		new BUTTON_DATA( ButtonKind.BattleRoyal_OverRope, "オーバー・ザ・ロープ","Over-Rope",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"設定した試合決着方法の他に、トップロープから場外に落ちても敗北となります。","Additional rule where a wrestler is eliminated if they are knocked out of the ring over the top rope.",SELECT_SCENE.BATTLE_BATTLE_ROYAL),
		new BUTTON_DATA( ButtonKind.BattleRoyal_Time, "時間差式","Time",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"はじめリング上には２人だけですが、時間経過とともに次々とレスラーが入場して来ます。後から入場する方が有利と言われています。","The match will start with two wrestlers. More wrestlers join over time. Wrestlers entering later are at an advantage.",SELECT_SCENE.BATTLE_BATTLE_ROYAL),
	};


	/// <summary>
	/// Shown instead of the rule list when saved tournament progress is valid. Continue (row 0)
	/// leaves the menu straight away, and Start (row 1) opens the rule list at depth 3.
	/// Set_Commentary fills the &lt;data&gt; marker in the commentary.
	/// </summary>
	List<BUTTON_DATA> Play_Continue_Tournament = new List<BUTTON_DATA>
	{
		new BUTTON_DATA( ButtonKind.Tournament_Continue, "続きから始める","Continue",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"保存してある<data>を再開します。","Continue a <data>.",SELECT_SCENE.BATTLE_ONENIGHT_TOURNAMENT),
		new BUTTON_DATA( ButtonKind.Tournament_Start, "新規で始める","Start",0,MainMenuBtnType.BTN_TYPE_NEXT,"新たにエントリーして<data>を開催します。","Organize a <data>.",SELECT_SCENE.Invalid),
	};

	List<BUTTON_DATA> Play_Continue_League = new List<BUTTON_DATA>
	{
		new BUTTON_DATA( ButtonKind.League_Continue, "続きから始める","Continue",0,MainMenuBtnType.BTN_TYPE_CHANGE_SCENE,"保存してある<data>を再開します。","Continue a <data>.",SELECT_SCENE.BATTLE_OPEN_LEAGUE),
		new BUTTON_DATA( ButtonKind.League_Start, "新規で始める","Start",0,MainMenuBtnType.BTN_TYPE_NEXT,"新たにエントリーして<data>を開催します。","Organize a <data>.",SELECT_SCENE.Invalid),
	};


	/// <summary>
	/// Table for the deepest column, chosen by Choice_ButtonList. Every cursor action, label and
	/// commentary reads from it, so it has to be swapped along with Menu_Depth_Index.
	/// </summary>
	List<BUTTON_DATA> pPointingButtonTable;
	List<BUTTON_DATA> pPointingButtonTableBuffer;                  //設定を戻す用に準備

	////コメントビューワー
	ScrollText script_ScrollText;

	////パネルスクロール
	bool flg_scroll;
	/// <summary>
	/// Current leftward shift of Obj_Parent_Plane in pixels, from 0 to 100. It makes room for the
	/// fourth column.
	/// </summary>
	float offset_scroll = 0f;


	//シーン遷移
	bool flg_scenen_change;

	public enum DEBUG_COMMAND
	{
		Achieve_Match999,
		Achieve_AllClear,
		Achieve_MissionComplete,
		Achieve_MissionIncmplete,
		Achieve_MissionClear,
        File_Delete,
		MatchEvo_100,
		MatchEvo_0,
	}

	//数値入力コントローラー

	GameObject Obj_Dialog_Num;
	Dialog_Num script_Dialog_Num;
	bool flg_Dialog_Num;

	//キャッシュ利用確認ダイアログ
	GameObject Obj_Dialog_AlertCache;
	Dialog_AlertCache script_Dialog_AlertCache;
	bool flg_Dialog_AlertCache;
	bool flg_Dialog_AlertCache_ModeCreate;

	//絶対にいらない
	Dialog_ScrollSelect scroll_select;
	bool flg_Dialog_scroll_select;
	///解像度
	static string[] String_Resolution = new string[]
	{
			"854 x 480",
			"1024 x 576",
			"1280 x 720",
			"1360 x 768",
			"1600 x 900",
			"1920 x 1080",
			"2560 x 1440",
			"3840 x 2160"
	};

	//キーボードコンフィグ
	GameObject Obj_Dialog_KeyConfig;
	Dialog_KeyConfig script_Dialog_Key_Config;
	bool flg_Config;

	//キーボードコンフィグ
	Dialog_KeyBordConfig script_Dialog_KeyBordConfig;

	//戦績モード
	static string[] String_DataKind_Tournament = new string[]
	{"ワンナイトトーナメント 途中セーブデータ\n"," Tournament/In-progress Save Data\n"};

	/// <summary>
	/// This and the tournament array above are indexed by language code. CheckValidationDLC appends
	/// them to its dialog text when it deletes that kind of progress.
	/// </summary>
	static string[] String_DataKind_League = new string[]
	{"オープンリーグ 途中セーブデータ\n"," League/In-progress Save Data\n"};


	public Texture2D texture_RingMat;

	/// <summary>
	/// Exposes the UI helper that Start fetches from Menu_ResourceManager. It is null until that
	/// coroutine has passed its asset loads.
	/// </summary>
	public Ngui_Lib Get_Ngui() { return this.ngui; }

	/*---- UnityEvent ----*/
	void Awake()
	{
        // The static flag makes only the first menu of the process validate DLC-dependent saves.
        // Later visits go straight to Selecting.
        if (isUGCDLCChecked == false)
        {
            menuSeq = MenuSeq.CheckDLC;
            isUGCDLCChecked = true;
        }
        else
        {
            menuSeq = MenuSeq.Selecting;
        }
        GameObject obj_Guide = GameObject.Find("Guide");
		if (obj_Guide != null) GuideScript = obj_Guide.GetComponent<Guide>();

		//default to 60fps
		Application.targetFrameRate = 60;

		//カーソル表示
		Cursor.visible = true;

		//リセット
		GlobalParam.flg_IsOnline = false;
		// Clears online and result flags that other scenes may have left set, so returning to the
		// menu always begins offline with no victory screen pending.
		GlobalParam.flg_Online_Start = false;
        GlobalParam.flg_Disp_Victory = false;
        LeagueController.OpenLeague_Data.flg_FinalTournament = false;

        //MenuBGM
        {
            // Switches the progress BGM to the main menu track and starts it looping. The two
            // calls must stay in this order.
            Menu_SoundManager.Change_BGM_Progress(MenuBGM.MAIN_MENU1, false, false);
            Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
        }

		//env
		GlobalParam.Load_ConfigData();

		//戦績を読み込み
		LeagueTournamentProgressData.Load_ProgressData();

		//Text Viewer
		GameObject obj_txt = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label");
		// The scroll text can sit under either of two scene paths. The second lookup has no null
		// check, so one of the two must exist in the scene.
		if( obj_txt )	script_ScrollText = obj_txt.GetComponent<ScrollText>();
		else {
			obj_txt = GameObject.Find("UI_Root/ScrollView/Label");
			script_ScrollText = obj_txt.GetComponent<ScrollText>();
		}


		/////////////////////////////////
		
		//モード
		Menu_Depth_Index = 0;
		// Every menu load restarts at the root with no remembered selections. Recover_Environment
		// rebuilds the deeper columns afterwards when returning from a mode.
		Menu_SelectModeList = new int[DEPTH_MAX] { 0, 0, 0, 0 };
		Menu_SelectModeHeightList = new int[DEPTH_MAX] { 0, 0, 0, 0 };
		selectedButtons = new ButtonKind[DEPTH_MAX];
		flg_Exit = false;

		//ボタン情報
		Obj_Parent_Plane = GameObject.Find("UI_Root/UI_Camera/Panel_Parent");

		//プレイヤー情報リセット
		GlobalParam.Init_WrestlerData();

		//バトルモード情報リセット
		GlobalParam.Tournament_Clear();
		LeagueController.OpenLeague_Clear();
		GlobalParam.BattleRoyal_Initalize();

		//キャッシュ破棄
		Dialog_WrestlerSelect_Multi.DiscardPreviousPageInfo();
		Select_no = 0;

		//フラグ
		reqProgressDataSave = false;

        DispContentAuthor.inst.Activate(false);

        //(第二DLC枠 ボタン追加
        if (SaveData.inst.IsDLCInstalled(DLCEnum.StoryMode_NJPW1_Assets, true))
        {
            // FightingRoad goes in at index 3, ahead of Option, so Option, ReturnToTitle and Quit
            // each move down one row.
            Button_Root.Insert(3, Button_FightingRoad);
        }

        //FirePromoter DLC枠 ボタン追加
        if (SaveData.inst.IsDLCInstalled(DLCEnum.FirePromoter, false))
        {
            // Runs after the previous insert. Example: with both DLCs installed the root becomes
            // Offline, Online, Edit, FightingRoad, FirePromoter, Option, Return, Quit; with only
            // this one, FirePromoter lands after Option at row 4.
            Button_Root.Insert(4, Button_FirePromoter);
        }

		// The returned height is discarded here; the resolution list dialog calls the method again
		// to size itself.
		GlobalParam.GetMaxResolution_Height();
		pPointingButtonTableBuffer = null;
	}

	/// <summary>
	/// Disabling the component stops Update until the prefabs are loaded, while this coroutine
	/// keeps running. Input handling therefore never sees a null prefab, and the component is
	/// enabled again at the end.
	/// </summary>
	private IEnumerator Start()
	{
        //コルーチン中断
        this.enabled = false;

        //オフラインの場合アチーブメントの表示をOFFに・・・
        GameObject Obj_AchievementLabel = GameObject.Find("Panel_Parent/Obj_AchievementLabel");
        // Hidden here and again at the end. The object must exist under Panel_Parent, because the
        // result of Find is not checked.
        Obj_AchievementLabel.SetActive(false) ;

		//Load_Prefab
		yield return StartCoroutine( this.LoadAsyncAsset("Interface/Prefab/Button_Select",(asset) => {
            // Each load is awaited before the next begins, so all five prefab fields are set
            // before GenerateButton or any dialog can use them.
            this.prefab_Button = asset as GameObject;
        }) );

		yield return StartCoroutine( this.LoadAsyncAsset("Interface/Prefab/Dialog_Ok",(asset) => {
            this.prefab_DialogOK = asset as GameObject;
        }) );

		yield return StartCoroutine( this.LoadAsyncAsset("Interface/Prefab/Dialog_Select",(asset) => {
            this.prefab_DialogSelect = asset as GameObject;
        }) );

		yield return StartCoroutine( this.LoadAsyncAsset("Interface/Prefab/Dialog_Num",(asset) => {
            this.prefab_DialogNum = asset as GameObject;
        }) );

		yield return StartCoroutine( LoadAsyncAsset("Interface/Prefab/Dialog_SelectList",(asset) => {
            this.prefab_DialogList = asset as GameObject;
        }) );


		//Create Menu button
		this.ngui = Menu_ResourceManager.Get_Ngui();

		//タイトル画像生成
		var pos = Vector3.zero;
		// The title sprite is placed once; Update_Button later swaps its texture per top-level
		// mode.
		Ngui_Lib.POS ParentPos = Ngui_Lib.POS.CC;
		pos.x = -230f;
		pos.y = 310f;
		this.Obj_Title = new GameObject();
		ngui.create_sprite(this.Obj_Title, "Obj_Title", "title_01", pos, 1, ParentPos);

		///ボタン配置
		this.Obj_Button_List = new GameObject[DEPTH_MAX][];

		//マウスオフ
		skip_mouse = true;

		//ボタン生成
		GenerateButton(0);

		//初回起動フラグ
		if (GlobalParam.flg_ReturnMainMenu)
		{
			//前状態へ遷移
			Recover_Environment();
		}


		//ネットワーク状況（基本的にオフライン）
		if (!Network.Network_OnlineCheck())
		{
			//オンラインプレイ非活性
			var obj = this.Obj_Button_List[0][(int)ButtonKind.OnlinePlay].transform.Find("BasePlane").gameObject;
			// Offline, the Online row is greyed and its collider is turned off, which takes it out
			// of mouse hit-testing. The cursor skipping in UpdateCursor keeps the pad away from
			// it.
			ngui.changeTexture(obj, "button_01_none_lightoff");
			Ngui_Lib.ChangeWidgetCollider(obj, false);
		}

        Obj_AchievementLabel.SetActive(false);

		//BGM etc....
		MyMusic.Init();
		//テクスチャチェック
		MyRingTexture.Check_Directory();

        //コルーチン再開
        this.enabled = true;
        
        // Fades in only if no fade-in is already under way, so the screen appears after the
        // columns are built.
        if (!Fade.inst.IsFadeIn()) Fade.GetInst().FadeIn(10, 0);
    }

    /// <summary>
    /// Polls Resources.LoadAsync once per frame until it completes, then hands the asset to the
    /// callback. Callers cast it with as, so a wrong asset type leaves the prefab field null.
    /// </summary>
    private IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
    {
        var resReq = Resources.LoadAsync(path);
        while (!resReq.isDone) yield return 0;
        if (callback != null) callback(resReq.asset);
    }

    /// <summary>
    /// Returns true after raising a dialog when saved data referred to content that is no longer
    /// installed. Invalid tournament or league progress is deleted, and each affected title is
    /// returned. The caller then asks for a progress save.
    /// </summary>
    bool CheckValidationDLC()
    {
        SaveData save = SaveData.inst;
        int curLanguageCode = (int)SaveData.GetLanguage();
        int invalidSaveDataCnt = 0;
        // The leading blank lines separate the fixed message from the list of affected data
        // appended below.
        string str = "\n\n";

        //トーナメント
        if (LeagueTournamentProgressData.IsIncludedInvalidWrestlerInTournamentProgressData())
        {
            GlobalParam.DeleteProgressData_Tournament();
            str += String_DataKind_Tournament[curLanguageCode];
            invalidSaveDataCnt++;
        }

        //リーグ
        if (LeagueTournamentProgressData.IsIncludedInvalidWrestlerInLeagueProgressData())
        {
            LeagueController.DeleteProgressData_League();
            str += String_DataKind_League[curLanguageCode];
            invalidSaveDataCnt++;
        }

        //タイトル
        for (int titleNo = 0; titleNo < save.titleMatch_Data.Count; titleNo++)
        {
            TitleMatch_Data titleData = save.titleMatch_Data[titleNo];

            if (titleData.IsIncludedInvalidWrestler_RegardingDLC())
            {
                // Titles are listed only while fewer than three items are in the message, but
                // every affected belt is still returned. Example: both progress saves deleted
                // (count 2), so only the first invalid belt is named.
                if (invalidSaveDataCnt < 3) { str += DataBase.GetString_ChampionBelt(titleNo) + "\n"; invalidSaveDataCnt++; }
                titleData.ReturnBelt();
            }
        }

        // Any deletion or belt return produces exactly one dialog, and its text starts with the
        // localized notice.
        if (0 < invalidSaveDataCnt)
        {
            Wakeup_DialogOk(StringData.MainMenu_ProcessNotInstalledDLC[curLanguageCode] + str);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns false, so the CheckUGC stage in Update always advances straight to CheckDLC.
    /// </summary>
    bool CheckUGCRestriction()
    {
        return false;
    }

    /// <summary>
    /// Opens column `depth` as if NEXT had been confirmed there. It records the row and vertical
    /// offset for that depth, generates the column with `cursor` highlighted, and stores the
    /// highlighted row's kind so later Choice_ButtonList calls can find the path.
    /// </summary>
    void GenerateButton_Force(int depth, int cursor, int height)
    {
        Menu_SelectModeList[depth] = cursor;
        Menu_SelectModeHeightList[depth] = height;
        Menu_SelectHeight = height;
        this.Menu_Depth_Index = depth;

        this.GenerateButton(cursor);
        // Reads active_cursor after GenerateButton, because a Continue table forces the cursor
        // back to 0.
        selectedButtons[depth] = pPointingButtonTable[active_cursor].btnKind;
    }

    /// <summary>
    /// Linear search returning the row of the first entry with `kind`, or -1 if that kind is
    /// absent, as happens for the DLC rows when the DLC is not installed.
    /// </summary>
    static int GetButtonIdx(List<BUTTON_DATA> list, ButtonKind kind)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].btnKind == kind)
            {
                return i;
            }
        }
        return -1;
    }


    /// <summary>
    /// Rebuilds the column path the player left from, using GlobalParam.m_SceneMode and the stored
    /// rule, so returning from a mode lands on the same row. Each branch opens columns in ascending
    /// depth, because GenerateButton_Force relies on the earlier depths already being recorded.
    /// </summary>
    void Recover_Environment()																			//ファイヤープロレスリング用
	{
		int ruleRow = 0;
		switch (GlobalParam.m_SceneMode)
		{
			case GlobalParam.SceneMode.OneNightMatch:													//ワンナイトマッチ設定
				// selectedButtons[0] and Menu_TopSelectMode still hold the zeroed default,
				// OfflinePlay, so depth 1 builds Button_Offline_1 with row 0 (Exhibition)
				// highlighted.
				GenerateButton_Force(1, 0, 0);

				//Rule
				switch (GlobalParam.m_BattleRule)
				{
					case MatchType.Normal:
						ruleRow = 0;
						break;

					case MatchType.Cage:
						ruleRow = 1;
						break;

					case MatchType.BarbedWire:
						ruleRow = 2;
						break;

					case MatchType.Landmine:
						ruleRow = 3;
						break;

					case MatchType.SWA:
						ruleRow = 4;
						break;

					case MatchType.Gruesome:
                        ruleRow = 5;
                        break;

                    case MatchType.S1:
                        ruleRow = 6;
                        break;
                }
				// Opens the rule column with the stored rule highlighted at height 0, matching
				// Exhibition's row in the offline column.
				GenerateButton_Force(2, ruleRow, 0);
				break;

			case GlobalParam.SceneMode.Tournament:														//ワンナイトトーナメント
				GenerateButton_Force(1, 1, 0);

				//Rule
				switch (GlobalParam.m_BattleRule)
				{
					case MatchType.Normal:
						ruleRow = 0;
						break;

					case MatchType.Cage:
						ruleRow = 1;
						break;

					case MatchType.BarbedWire:
						ruleRow = 2;
						break;

					case MatchType.Landmine:
						ruleRow = 3;
						break;

					case MatchType.SWA:
						ruleRow = 4;
						break;

					case MatchType.Gruesome:
                        ruleRow = 5;
                        break;

                    case MatchType.S1:
                        ruleRow = 6;
                        break;
                }
				// Height 1 places the rule column level with the Tournament row. If saved progress
				// exists, Choice_ButtonList shows Continue and Start instead, and GenerateButton
				// then highlights row 0.
				GenerateButton_Force(2, ruleRow, 1);
				break;

			case GlobalParam.SceneMode.OpenLeague:													//オープンリーグ戦
				GenerateButton_Force(1, 2, 0);

				//Rule
				switch (GlobalParam.m_BattleRule)
				{
					case MatchType.Normal:
						ruleRow = 0;
						break;

					case MatchType.Cage:
						ruleRow = 1;
						break;

					case MatchType.BarbedWire:
						ruleRow = 2;
						break;

					case MatchType.Landmine:
						ruleRow = 3;
						break;

					case MatchType.SWA:
						ruleRow = 4;
						break;

					case MatchType.Gruesome:
                        ruleRow = 5;
                        break;

                    case MatchType.S1:
                        ruleRow = 6;
                        break;
                }
				GenerateButton_Force(2, ruleRow, 2);
				break;

			case GlobalParam.SceneMode.BattleRoyal:                                                    //BattleRoyal戦
				GenerateButton_Force(1, 3, 0);

				//Rule
				switch ((GlobalParam.BattleRule_BR)GlobalParam.m_BattleRule)
				{
					case GlobalParam.BattleRule_BR.Normal:
						ruleRow = 0;
						break;

					case GlobalParam.BattleRule_BR.ReadyToWin:
						ruleRow = 1;
						break;

					case GlobalParam.BattleRule_BR.Endless:
						ruleRow = 2;
						break;

					case GlobalParam.BattleRule_BR.OverTheRope:
						ruleRow = 3;
						break;

					case GlobalParam.BattleRule_BR.TimeLag:
						ruleRow = 4;
						break;
				}
				GenerateButton_Force(2, ruleRow, 3);
				break;

			///
			case GlobalParam.SceneMode.TitleView:															//タイトル閲覧
				GenerateButton_Force(1, 4, 0);
				break;

			case GlobalParam.SceneMode.Mission:																//ミッションモード
				GenerateButton_Force(1, 5, 0);
				break;

			case GlobalParam.SceneMode.OnLine:																//オンラインプレイ
				// Only the root cursor moves here; GetButtonIdx keeps the row correct however the
				// DLC inserts shifted Button_Root.
				active_cursor = GetButtonIdx(Button_Root, ButtonKind.OnlinePlay);
				this.Update_Button();
				break;

			///// 
			case GlobalParam.SceneMode.CraftMode:															//クリエイトモード
				active_cursor = GetButtonIdx(Button_Root, ButtonKind.EditMode);
				this.Update_Button();
				Menu_TopSelectMode = ButtonKind.EditMode;
				selectedButtons[0] = ButtonKind.EditMode;
				Menu_SelectModeList[0] = active_cursor;
				// selectedButtons[0] and Menu_TopSelectMode are set first so that
				// Choice_ButtonList picks Button_CraftMode_1. The CraftMode value is used as the
				// row, and height 2 matches EditMode's root row.
				GenerateButton_Force(1, (int)GlobalParam.m_CraftMode, 2);
				break;

			/////
			case GlobalParam.SceneMode.Credit:																//オプション
				active_cursor = GetButtonIdx(Button_Root, ButtonKind.Option);
				this.Update_Button();
				Menu_TopSelectMode = ButtonKind.Option;
				selectedButtons[0] = ButtonKind.Option;
				Menu_SelectModeList[0] = active_cursor;
				// Reopens the Options column with row 6 (Credits) highlighted. Option's root
				// index, which is 3, 4 or 5 depending on DLC, serves as the height.
				GenerateButton_Force(1, 6, active_cursor);
				break;
			
			case GlobalParam.SceneMode.Org_Mode:                                                           //FirePromoter
			   active_cursor = GetButtonIdx(Button_Root, ButtonKind.FirePromoter);
			   this.Update_Button();
				break;
			
			case GlobalParam.SceneMode.StoryMode:                                                          //ファイ活
				active_cursor = GetButtonIdx(Button_Root, ButtonKind.FightingRoad);
				this.Update_Button();
				break;
		}

		//ネットワーク状況
		if (!Network.Network_OnlineCheck())
		{
			//オンラインプレイ非活性
			var obj = this.Obj_Button_List[0][(int)ButtonKind.OnlinePlay].transform.Find("BasePlane").gameObject;
			ngui.changeTexture(obj, "button_01_none_lightoff");
			Ngui_Lib.ChangeWidgetCollider(obj, false);
		}
	}

	//戻る
	bool DeleteButton()																					//戻るボタンの深度変更と配列削除
	{
		//選択状態が違ってたら戻す
		if (pPointingButtonTableBuffer != null)
		{
			pPointingButtonTableBuffer = null;
		}

		// Closes the deepest column. It destroys that column's buttons, clears the System table
		// buffer, stops the panel scroll and lowers Menu_Depth_Index. At depth 0 it returns false
		// without changing anything, so callers that then restore the cursor move it back to the
		// root row last opened.
		bool ret = false;

		//タイトルでやる場合
		if (Menu_Depth_Index == 0) return false;

		//リストビュー
		if (this.Menu_Depth_Index != 0)
		{
			// Calls each button's DeleteElement before destroying its object, one per row of the
			// current table. pPointingButtonTable must therefore still describe this column when
			// DeleteButton runs.
			if (flg_Active_ListView == false)
			{
                ButtonSelect obj_BtnSelect;
                for (int i = 0; i < this.pPointingButtonTable.Count; i++)
				{
					obj_BtnSelect = Obj_Button_List[this.Menu_Depth_Index][i].GetComponent<ButtonSelect>();
					obj_BtnSelect.DeleteElement();
					Destroy(this.Obj_Button_List[this.Menu_Depth_Index][i]);
				}
			}
			else
			{
                ButtonList obj_BtnList;
                for (int i = 0; i < this.pPointingButtonTable.Count; i++)
				{
					obj_BtnList = this.Obj_Button_List[this.Menu_Depth_Index][i].GetComponent<ButtonList>();
					obj_BtnList.DeleteElement();
					Destroy(this.Obj_Button_List[this.Menu_Depth_Index][i]);
				}
			}
		}

		//パネルスクロール停止
		Set_PanelScroll(false);

		//前状態へ遷移
		//(1)深度を下げる 0階まで
		this.Menu_Depth_Index -= 1;
		// A negative depth is clamped to 0, and the method then requests the title scene and
		// returns true, which callers treat as nothing to restore.
		if (this.Menu_Depth_Index < 0)
		{
			this.Menu_Depth_Index = 0;
			ret = true;

			flg_Exit = true;
			Select_Scene = SELECT_SCENE.TITLE;
		}

		return ret;
	}

	//　生成するボタンリスト
	void Choice_ButtonList()
	{
		// Depth here is the parent column's index. Example: right after NEXT from the root,
		// Menu_Depth_Index is 1, so depth 0 picks a table from selectedButtons[0].
		int depth = Menu_Depth_Index - 1;
		//Root スクロール状態で渡ない
		if (depth < 0)
		{
			// Column 0 always shows Button_Root.
			pPointingButtonTable = Button_Root;
			return;
		}

		//Depth_1

		if (depth == 0 )
		{
			// Only the three root rows with child columns are handled. Any other kind keeps the
			// previous table, because NEXT cannot be pressed on them.
			switch (this.selectedButtons[depth])
			{
				case ButtonKind.OfflinePlay:
					pPointingButtonTable = Button_Offline_1;
					break;
				case ButtonKind.EditMode:
					pPointingButtonTable = Button_CraftMode_1;
					break;
				case ButtonKind.Option:
					pPointingButtonTable = Button_Option_1;
					break;
			}
		}

		//Depth_2
		if ( depth == 1 )
		{
			//フラグリセット
			flg_Play_Continue = false;

			// The child of an offline row is chosen by that row's number. Going forward,
			// active_cursor still holds the row just confirmed in the offline column, because
			// GenerateButton resets the cursor only after this call.
			if( this.Menu_TopSelectMode == ButtonKind.OfflinePlay )
			{
				//パネルスクロール停止
				this.Set_PanelScroll( false );

				int real_pos = active_cursor;
				// When stepping back into this column from depth 3, active_cursor holds a row of
				// the Continue and Start table rather than an offline row. The saved path, root
				// row 0 then offline row 2, restores League. Start is row 1, which already lands
				// on the Tournament case.
				if (Menu_SelectModeList[0] == 0 && Menu_SelectModeList[1] == 2) { real_pos = 2; }
				//カーソル
				switch (real_pos )
				{
					//　ノーマルマッチ
					case 0:
						pPointingButtonTable = Button_Rule;
						break;

					//　トーナメント＆リーグ戦
					case 1:
						//セーブデータがある場合は　続きから
						if (LeagueTournamentProgressData.IsProgressSaveDataValid(GlobalParam.TournamentOrLeague.Tournament))
						{
							// Valid saved progress shows Continue and Start, and flg_Play_Continue
							// makes a Continue confirm resume the saved data in
							// Transiton_SelectScene.
							pPointingButtonTable = Play_Continue_Tournament;
							flg_Play_Continue = true;
						}
						else
						{                                                               
							pPointingButtonTable = Button_Rule_Tournament;
							flg_Play_Continue = false;
						}
						break;

					//　リーグ戦
					case 2:
						//セーブデータがある場合は　続きから
						if ( LeagueTournamentProgressData.IsProgressSaveDataValid(GlobalParam.TournamentOrLeague.League ) )
						{
							pPointingButtonTable = Play_Continue_League;
							flg_Play_Continue = true;
						}
						else
						{
							pPointingButtonTable = Button_Rule_League;
							flg_Play_Continue = false;
						}
						break;

					//　バトルロイヤル
					case 3:
						pPointingButtonTable = Button_BattleRoyal_Rule;
						break;
				}
			}

			//Option
			if (Menu_TopSelectMode == ButtonKind.Option)
			{
				// Only Sound (row 0) and System (opt_system) open a depth-2 column. Any other
				// Options row leaves the table unchanged.
				if (Menu_SelectModeList[depth] == 0)
				{
					pPointingButtonTable = Option_Sound;
				}
				//入場シーンスキップでシステム設定
				else
				if ( Menu_SelectModeList[depth] == opt_system)
				{
					// Keeps the Options table so that Change_Text can relabel column 1 after a
					// language change, when pPointingButtonTable already points at Option_System.
					pPointingButtonTableBuffer = pPointingButtonTable ;
					pPointingButtonTable = Option_System;
				}
			}
		}


		//Depth_3
		if( depth == 2 )
		{
			//パネルスクロール
			Set_PanelScroll(true);

			// Depth 3 comes only from the Start row, so the offline row saved at
			// Menu_SelectModeList[1] tells them apart: 1 means Tournament, and anything else
			// League. The panel scroll shifts the columns left so the fourth column fits.
			if( Menu_SelectModeList[depth -1 ] == 1 )	pPointingButtonTable = Button_Rule_Tournament;
			else pPointingButtonTable = Button_Rule_League;

			//フラグリセット
			flg_Play_Continue = false;
		}

	}

	//パネルスクロール
	void Set_PanelScroll(bool flg) { this.flg_scroll = flg; }

	/// <summary>
	/// Eases Obj_Parent_Plane toward x = -100 while scrolling is on, and back toward 0 when it is
	/// off. It runs every frame from Update, whatever the menu stage.
	/// </summary>
	void Update_PanelScroll()
	{
		if (this.flg_scroll)
		{
			//パネルを動かしてやります
			if (this.offset_scroll < 100)
			{
				if (this.offset_scroll < 1) this.offset_scroll = 1;

				// Grows geometrically from at least 1: 1, 1.4, 1.96 and so on, clamped at 100. It
				// reaches the clamp on the 14th frame, since 1.4^14 is about 111.
				this.offset_scroll *= 1.4f;
				if (this.offset_scroll > 100) this.offset_scroll = 100;
			}
			else
			{
				this.offset_scroll = 100;
			}
		}
		else
		{
			//パネルを動かしてやります
			if (this.offset_scroll > 0)
			{
				// Loses 10% per frame, for example 100, 90, 81, so the panel slides back smoothly
				// instead of snapping.
				this.offset_scroll *= 0.9f;
			}
			else
			{
				this.offset_scroll = 0;
			}
		}

		var local_pos = Obj_Parent_Plane.transform.localPosition;
		// The negated offset moves the whole column panel left.
		local_pos.x = -offset_scroll;
		Obj_Parent_Plane.transform.localPosition = local_pos;
	}

	//　ボタン生成
	void GenerateButton( int cursor )
	{
		////ボタンの生成位置インデックス
		var select_pos = new Vector3(-390f, 240f);
		// Columns are 300 wide and rows 40 high, starting at (-390, 240). Example: depth 2 with
		// height 6 puts the first button at x = 210, y = 0, and each later row 40 lower.
		select_pos.x += this.Menu_Depth_Index * 300.0f;
		select_pos.y -= this.Menu_SelectHeight * 40f;

		//　軽くButton_Rootと照らす
        Choice_ButtonList();

        //　ButtonList
        Obj_Button_List[this.Menu_Depth_Index] = new GameObject[pPointingButtonTable.Count];
        // Builds one ButtonSelect object per table row under the shared panel. Scale is reset to
        // one after parenting so the buttons do not pick up the parent's scale.
        for (int i = 0; i < pPointingButtonTable.Count; i++)
        {
            //　Objectを生成
            var tmp = this.Obj_Button_List[this.Menu_Depth_Index][i] = Instantiate<GameObject>(prefab_Button);
            tmp.transform.parent = Obj_Parent_Plane.transform;
            tmp.transform.localScale = Vector3.one;
            tmp.transform.localPosition = select_pos;

            //　Y座標
            select_pos.y -= 40;

            //コンポーネント生成
            var BUTTON = this.Obj_Button_List[this.Menu_Depth_Index][i].GetComponent<ButtonSelect>();
            // Sets the label in the current language and passes the row's type to the button.
            BUTTON.Set_Label(pPointingButtonTable[i].label_name[(int)SaveData.inst.optionSettings.language], pPointingButtonTable[i].button_type);
        }

        // Check_ScreenSizeView returns false, so the last button is never hidden here.
        if (Check_ScreenSizeView())
        {
            this.Obj_Button_List[this.Menu_Depth_Index][this.pPointingButtonTable.Count - 1].SetActive(false);
        }

		//カーソル
		active_cursor = cursor;
		// A Continue and Start table always opens on Continue, whatever cursor the caller asked
		// for.
		if (flg_Play_Continue) active_cursor = 0;						//初期化

		// Must be updated before Update_Button, whose highlight loop runs to this bound.
		active_count_max = (int)pPointingButtonTable.Count;             //選択肢

		//レンダー処理
		Update_Button();
	}

	//コメント文章挿入「ダミー置き換え」※モード名をセット
	string Set_Commentary()
	{
		// Fetches the highlighted row's commentary in the current language. Example: "Continue a
		// <data>." becomes "Continue a Tounament." when offline row 1 was chosen.
		string str = pPointingButtonTable[active_cursor].Commentary[(int)SaveData.inst.optionSettings.language];

		// Only the Continue and Start entries carry the six-character "<data>" marker, and the
		// Remove below deletes exactly those six characters.
		int dataPos = str.IndexOf("<data>");

		if (dataPos < 0)
		{
			return str;
		}
		else
		{
			//ダミーを抹殺
			str = str.Remove(dataPos, 6);

			//モード
			string [,] select_str = new string[,]	{{ "トーナメント","Tounament"},{ "リーグ戦","league"}};
			//テンポラリ変数
			string modeName = select_str[ Menu_SelectModeList[1] -1,(int)SaveData.inst.optionSettings.language];
			// Menu_SelectModeList[1] is the offline row, 1 for Tournament or 2 for League, so
			// subtracting one selects row 0 or 1 of the name table.
			str = str.Insert(dataPos, modeName);

			return str;
		}

	}

	//　ボタン更新
	void Update_Button()
	{
        //　見よう見まねでNGUI用に変更
        string commentary = string.Empty;
        // Highlights only active_cursor and pushes that row's commentary to the scroll text, so
        // the description always follows the cursor.
        if (flg_Active_ListView)
        {
            for (int i = 0; i < active_count_max; ++i)
            {
                ButtonList BUTTON = this.Obj_Button_List[Menu_Depth_Index][i].GetComponent<ButtonList>();
                if (i == active_cursor)
                {
                    BUTTON.Set_Active(true);
                    commentary = Set_Commentary();
                   
                    script_ScrollText.SetText(commentary);
                }
                else
                {
                    BUTTON.Set_Active(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < active_count_max; ++i)
            {
                ButtonSelect BUTTON = this.Obj_Button_List[Menu_Depth_Index][i].GetComponent<ButtonSelect>();
                if (i == active_cursor)
                {
                    BUTTON.Set_Active(ButtonSelect.State.On);
                    commentary = Set_Commentary();
                    script_ScrollText.SetText(commentary);
                }
                else
                {
                    BUTTON.Set_Active(ButtonSelect.State.Off);
                }
            }
        }

        //ネットワーク状況
        if (Network.Network_OnlineCheck() == false || SaveData.inst.optionSettings.V_Sync == true)
        {
            //オンラインプレイ非活性
            var obj = this.Obj_Button_List[0][(int)ButtonKind.OnlinePlay].transform.Find("BasePlane").gameObject;
            // Re-greys the Online row on every refresh while offline or while V Sync is on. A V
            // Sync change made in the System column therefore takes effect the next time this
            // method runs.
            ngui.changeTexture(obj, "button_01_none_lightoff");
            Ngui_Lib.ChangeWidgetCollider(obj, false);
        }

		//
		if( !Network.Network_OnlineCheck() && Menu_TopSelectMode == ButtonKind.EditMode && this.Obj_Button_List[ 1 ][ 5 ] != null)
		{
			//ワークショップ非活性
			var obj = this.Obj_Button_List[1][5].transform.Find("BasePlane").gameObject;
			// In the Edit column, row 5 is Workshop; offline it is greyed and its collider turned
			// off. The null check covers a column 1 slot that was never built.
			ngui.changeTexture(obj, "button_01_none_lightoff");
			Ngui_Lib.ChangeWidgetCollider(obj, false);
		}

		//引数は入力した「画像ファイル名」
		string[] String_Mode_Image =  new string[]  { "title_01", "title_02", "title_03", "title_04", "title_05" };
		// The title image follows the top-level mode. The root itself and any other root row show
		// title_01, and the four modes with columns map to images 1 to 4.
		int titleImageIdx = 0;
		if( Menu_Depth_Index != 0 )
		{
			switch( this.Menu_TopSelectMode )
			{
				///////
				case ButtonKind.OfflinePlay:
					titleImageIdx = 1;
					break;

				case ButtonKind.OnlinePlay:
					titleImageIdx = 2;
					break;

				case ButtonKind.EditMode:
					titleImageIdx = 3;
					break;

				case ButtonKind.Option:
					titleImageIdx = 4;
					break;
			}
		}

		// The texture is swapped in place on the sprite built in Start, with its size adjusted.
		ngui.changeTexture_SizeAdjust(Obj_Title, String_Mode_Image[titleImageIdx]);

	}


	/*---- Methods ----*/
	//メニュー関数
	void EditModeItemSelected(int cur_pos)
	{
        // The local variable shadows the SaveData type name inside this method.
        SaveData SaveData = SaveData.inst;

		// Rows follow Button_CraftMode_1. Each case only records the destination and raises
		// flg_Exit; the scene load starts later in the same frame, when Update_MenuSelecting calls
		// Transiton_SelectScene.
		switch (cur_pos)
		{
			case 0:
				//interface
				flg_Exit = true;
				Select_Scene = SELECT_SCENE.WrestlerEdit;
				break;

			case 1:
				//interface
				flg_Exit = true;
				Select_Scene = SELECT_SCENE.RefereeEdit;
				break;

			case 2:
				//interface
				Select_Scene = SELECT_SCENE.TeamEdit;
                flg_Exit = true;
				break;

			case 3:
				//interface
				flg_Exit = true;
				Select_Scene = SELECT_SCENE.RingEdit;
				break;

			case 4:
                int presetBeltCnt = PresetBeltDataManager.inst.presetBeltList.Count;
                int originalBeltCnt = SaveData.titleMatch_Data.Count - presetBeltCnt;
				//interface
				flg_Exit = true;
				Select_Scene = SELECT_SCENE.BeltEdit;
				break;

			case 5:
				//interface
				Select_Scene = SELECT_SCENE.Workshop;
                flg_Exit = true;
                break;

			case 6:
				//interface
				Select_Scene = SELECT_SCENE.MoveNameEdit;
				flg_Exit = true;
				break;
		}
	}

	//　カーソル更新
	void UpdateCursor()
	{
        // Input is ignored during a fade-in, so presses made while the screen appears do not
        // count.
        if (Fade.inst.IsFadeIn())
        {
            return;
        }


		// No table means no column has been built yet, so there is nothing to move or select.
		if (pPointingButtonTable == null)
		{
			//　とりま
			return;
		}

		//(1)にavtive_count以上・・・はじめへ
		//(2)0以下　・・・最後へ
		//カーソル移動

		//KeyControl
		//Down
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			//SE
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

			// Moving down past the last row wraps to 0. Example: with 6 rows, 5 goes to 0.
			active_cursor++;

			//ScreenSizeViewの場合」番号を飛ばす
			if (Check_ScreenSizeView() && active_cursor >= active_count_max - 1)
			{
				active_cursor = 0;
			}
			if (active_cursor >= active_count_max)
			{
				active_cursor = 0;
			}


            // Skips one step over a disabled row: Online at root row 1, or Workshop at Edit row 5.
            // Example offline: the cursor at 0 goes down to 1, then on to 2.
            if (Network.Network_OnlineCheck() == false || SaveData.inst.optionSettings.V_Sync == true)
			{
			    //オプションカーソルの切り替え
				if (Menu_Depth_Index == 0 && active_cursor == (int)ButtonKind.OnlinePlay)
					active_cursor++;

				//ワークショップ囲みカーソルの切り替え
				if(Menu_TopSelectMode == ButtonKind.EditMode && Menu_Depth_Index == 1 && active_cursor == 5)
					active_cursor++;
			}

			Update_Button();
			return;
		}
		//Up
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			//SE
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

			// Moving up past the first row wraps to the last. Example: with 6 rows, 0 goes to 5.
			active_cursor--;

			//ScreenSizeViewの場合」番号を飛ばす
			if (Check_ScreenSizeView() && active_cursor < 0)
			{
				// Check_ScreenSizeView returns false, so only the plain wrap below applies.
				active_cursor = active_count_max - 2;
			}
			if (active_cursor < 0)
			{
				active_cursor = active_count_max - 1;
			}

			// Mirror of the downward skip. The cursor steps past a disabled Online or Workshop row
			// toward the top, and the skip assumes the neighbouring row is enabled.
			if (Network.Network_OnlineCheck() == false || SaveData.inst.optionSettings.V_Sync == true)
			{
				//オプションカーソルの切り替え
				if (Menu_Depth_Index == 0 && active_cursor == (int)ButtonKind.OnlinePlay)
					active_cursor--;

				//ワークショップ囲みカーソルの切り替え
				if (Menu_TopSelectMode == ButtonKind.EditMode && Menu_Depth_Index == 1 && active_cursor == 5)
					active_cursor--;
			}

			Update_Button();
			return;
		}

		//どのボタンが押されたか確認
		switch (pPointingButtonTable[active_cursor].button_type)
		{
			//　数値制御
			case MainMenuBtnType.BTN_TYPE_NUM:
				// The Y button opens the number dialog already in direct entry, while Confirm or
				// Right opens it in its normal mode.
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton))
				{
					//決定
					Wakeup_Dialog_Num(true);
				}
				else
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight))
				{

					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					Wakeup_Dialog_Num();
				}
				else
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
				{//キャンセル

					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					// The same back sequence recurs for every type: close the column, restore the
					// parent's cursor and height, rebuild its table with Choice_ButtonList, reset
					// the row count and redraw. The parent's buttons still exist, so nothing is
					// regenerated.
					if (DeleteButton() == false)
					{
						skip_mouse = true;
						active_cursor = Menu_SelectModeList[Menu_Depth_Index];
						Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
						Choice_ButtonList();
						this.active_count_max = this.pPointingButtonTable.Count;
						this.Update_Button();
					}
				}
				else
				if (Input.GetMouseButtonDown(1))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					// Right-click goes back like Cancel, but leaves skip_mouse unset, because the
					// pointer is already on screen.
					if (DeleteButton() == false)
					{
						active_cursor = Menu_SelectModeList[Menu_Depth_Index];
						Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
						Choice_ButtonList();
						this.active_count_max = this.pPointingButtonTable.Count;
						this.Update_Button();
					}
				}
				break;

			//　トレーニング検討中につきダイアログ
			case MainMenuBtnType.BTN_TYPE_DLG:
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					// Shows a fixed placeholder message that quotes the row's label, and stays in
					// the menu.
					var str = "「" + pPointingButtonTable[active_cursor].label_name[(int)SaveData.inst.optionSettings.language] + "」\nまだ対応できていません";
					Wakeup_DialogOk(str);
				}
				else
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
				{//キャンセル
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					if (DeleteButton() == false)
					{
						skip_mouse = true;
						active_cursor = Menu_SelectModeList[Menu_Depth_Index];
						Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
						Choice_ButtonList();
						this.active_count_max = this.pPointingButtonTable.Count;
						this.Update_Button();
					}
				}
				else
				if (Input.GetMouseButtonDown(1))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					if (DeleteButton() == false)
					{
						active_cursor = Menu_SelectModeList[Menu_Depth_Index];
						Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
						Choice_ButtonList();
						this.active_count_max = this.pPointingButtonTable.Count;
						this.Update_Button();
					}
				}
				break;

			//　未テスト
			case MainMenuBtnType.BTN_TYPE_RET:
				// Confirm, Left and Cancel all go back one column.
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft)
				|| GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)
				|| GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					//戻る

					if (DeleteButton() == false)
					{
						skip_mouse = true;
						active_cursor = Menu_SelectModeList[Menu_Depth_Index];
						Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
						Choice_ButtonList();
						this.active_count_max = this.pPointingButtonTable.Count;
						this.Update_Button();
					}
				}

				if (Input.GetMouseButtonDown(1))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					if (DeleteButton() == false)
					{
						active_cursor = Menu_SelectModeList[Menu_Depth_Index];
						Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
						Choice_ButtonList();
						this.active_count_max = this.pPointingButtonTable.Count;
						this.Update_Button();
					}
				}
				break;

			//　リスト制御 確認
			case MainMenuBtnType.BTN_TYPE_LIST:
				// Confirm or Right opens the choice list for this row; Wakeup_Dialog_List works
				// out the options and the current choice from depth and row.
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					Wakeup_Dialog_List();
				}
				else
				{
					if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
					{
						//SE
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

						if (DeleteButton() == false)
						{
							skip_mouse = true;
							active_cursor = Menu_SelectModeList[Menu_Depth_Index];
							Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
							Choice_ButtonList();
							this.active_count_max = this.pPointingButtonTable.Count;
							this.Update_Button();
						}
					}

					if (Input.GetMouseButtonDown(1))
					{
						//SE
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

						if (DeleteButton() == false)
						{
							active_cursor = Menu_SelectModeList[Menu_Depth_Index];
							Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
							Choice_ButtonList();
							this.active_count_max = this.pPointingButtonTable.Count;
							this.Update_Button();
						}
					}
				}
				break;

			//　ボタン割り当て
			case MainMenuBtnType.BTN_TYPE_CONFIG:
				// Row opt_keybord_settings opens keyboard remapping on Confirm from any port. The
				// gamepad row instead remaps the first port, of 0 to 7, that pressed Confirm this
				// frame.
				if (active_cursor == opt_keybord_settings && GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					Set_KeyBordConfig();
				}
				else
				{
					// PadPort values 0 to 7 are assumed to be individual ports, so the remapping
					// opens for the port that actually pressed the button.
					for (int i = 0; i < 8; ++i)
					{
						if (GamePadMan.GetButtonDown((PadPort)i, ButtonAct.Confirm))
						{
							//SE
							Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
							Set_KeyConfig(i);
							break;
						}
					}

					if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
					{
						//SE
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

						if (DeleteButton() == false)
						{
							skip_mouse = true;
							active_cursor = Menu_SelectModeList[Menu_Depth_Index];
							Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
							Choice_ButtonList();
							this.active_count_max = this.pPointingButtonTable.Count;
							this.Update_Button();
						}

					}

					if (Input.GetMouseButtonDown(1))
					{
						//SE
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

						if (DeleteButton() == false)
						{
							skip_mouse = true;
							active_cursor = Menu_SelectModeList[Menu_Depth_Index];
							Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
							Choice_ButtonList();
							this.active_count_max = this.pPointingButtonTable.Count;
							this.Update_Button();
						}
					}
				}

				break;

			case MainMenuBtnType.BTN_TYPE_DLG_QUIT:
				// Quitting always goes through a confirmation dialog; Application.Quit runs only
				// from Update_ConfirmationDialog.
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
				{
					WakeupDialog_Confirmation(ConfirmationKind.QuitGame);
				}
				break;

			//　シーン呼び出し
			case MainMenuBtnType.BTN_TYPE_CHANGE_SCENE:
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					// Saved before any branch, so Set_SelectScene can turn the row into a rule
					// even when the scene change is decided later this frame.
					Menu_SelectBattleMode = active_cursor;

					//選択シーン決定
					SELECT_SCENE nextScene = pPointingButtonTable[active_cursor].nextScene;

					//Onlineの場合は接続状況をチェック
					if (nextScene == SELECT_SCENE.BATTLE_ONLINE)
					{
						// Online play leaves the menu only when connected with V Sync off.
						// Otherwise the confirm does nothing, and the break also skips the cancel
						// checks below.
						if (Network.Network_OnlineCheck() == true)
						{
							if (SaveData.inst.optionSettings.V_Sync == false)
							{
								Select_Scene = nextScene;
								flg_Exit = true;
							}
						}
						break;
					}

					//ただシーンを変えるのみの場合
					if (nextScene == SELECT_SCENE.ORG_MODE ||
						nextScene == SELECT_SCENE.STORY ||
						nextScene == SELECT_SCENE.MISSION ||
						nextScene == SELECT_SCENE.CREDIT ||
						nextScene == SELECT_SCENE.USB_IMPORT ||
						nextScene == SELECT_SCENE.VIEW_MATCH_TITLE ||
						nextScene == SELECT_SCENE.BATTLE_ONENIGHT_TOURNAMENT ||
						nextScene == SELECT_SCENE.BATTLE_OPEN_LEAGUE ||
						nextScene == SELECT_SCENE.BATTLE_ONENIGHT_NORMAL ||
						nextScene == SELECT_SCENE.BATTLE_BATTLE_ROYAL
						)
					{
						// These destinations need nothing besides the scene switch;
						// Transiton_SelectScene handles per-mode setup.
						Select_Scene = nextScene;
						flg_Exit = true;
						break;
					}

					if ( Menu_TopSelectMode == ButtonKind.EditMode)
					{
						// Edit rows are routed by row number rather than by nextScene.
						EditModeItemSelected(active_cursor);
						break;
					}

				}

				// Reached when Confirm was not pressed, or was pressed on a row that matched no
				// branch above.
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					//戻る
					if (DeleteButton() == false)
					{
						skip_mouse = true;
						active_cursor = Menu_SelectModeList[Menu_Depth_Index];
						Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
						Choice_ButtonList();
						this.active_count_max = this.pPointingButtonTable.Count;
						this.Update_Button();
					}
				}

				if (Input.GetMouseButtonDown(1))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					if (DeleteButton() == false)
					{
						active_cursor = Menu_SelectModeList[Menu_Depth_Index];
						Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
						Choice_ButtonList();
						this.active_count_max = this.pPointingButtonTable.Count;
						this.Update_Button();
					}
				}
				break;

			//　タイトル
			case MainMenuBtnType.BTN_TYPE_STOP:
				// Sends the player back to the title; Transiton_SelectScene loads the title scene
				// without setting flg_ReturnMainMenu.
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					//タイトル
					Select_Scene = SELECT_SCENE.TITLE;
					flg_Exit = true;
				}
				break;

			//　遷移
			case MainMenuBtnType.BTN_TYPE_NEXT:
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					////軽くRootに照らす
					Menu_SelectModeList[Menu_Depth_Index] = active_cursor;
					// Records the path for this depth before going deeper. Choice_ButtonList and
					// the back sequence later read these entries.
					selectedButtons[Menu_Depth_Index] = pPointingButtonTable[active_cursor].btnKind;
					Menu_SelectModeHeightList[Menu_Depth_Index] = Menu_SelectHeight;
					Menu_Depth_Index += 1;
					if (Menu_Depth_Index == 1)
					{
						Menu_TopSelectMode = pPointingButtonTable[active_cursor].btnKind;
					}
					// Example: Options at root row 3 raises the height from 0 to 3, so the new
					// column's first button is level with Options.
					Menu_SelectHeight += active_cursor;

					//generate
					this.GenerateButton(0);
					// Returns so that MouseControl cannot act on the freshly built column in the
					// same frame.
					return;
				}
				else
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					//戻る
					if (DeleteButton() == false)
					{
						skip_mouse = true;
						active_cursor = Menu_SelectModeList[Menu_Depth_Index];
						Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
						Choice_ButtonList();
						this.active_count_max = this.pPointingButtonTable.Count;
						this.Update_Button();
					}
					return;
				}
				else
				if (Input.GetMouseButtonDown(1))
				{
					//SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);


					if (DeleteButton() == false)
					{
						active_cursor = Menu_SelectModeList[Menu_Depth_Index];
						Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
						Choice_ButtonList();
						this.active_count_max = this.pPointingButtonTable.Count;
						this.Update_Button();
					}
					return;
				}
				break;
		}

		// Runs only when no key press was handled above, so a key press wins over the mouse in
		// that frame.
		MouseControl();
	}

	/// <summary>
	/// Hit-tests every visible column. A left click on an earlier column closes columns back to it.
	/// A click on the current column selects and activates the row just as Confirm would, and
	/// hovering moves the cursor with a sound.
	/// </summary>
	void MouseControl()
	{
		// Counts rows in the current column that are not under the pointer. When all of them are
		// counted, mouse_pos becomes -1, so re-entering any row, even the last one, counts as a
		// move.
		int valid_count = 0;
        for (int c = 0; c < Menu_Depth_Index + 1; ++c)
        {
            for (int i = 0; i < Obj_Button_List[c].Length; ++i)
            {
                ButtonSelect BUTTON = this.Obj_Button_List[c][i].GetComponent<ButtonSelect>();

                // Only the first hit in a column is handled; the breaks below end the scan of that
                // column.
                if (BUTTON.IsHitMousePointer())
                {
                    //戻る
                    if (c != Menu_Depth_Index)
                    {
                        if (Input.GetMouseButtonDown(0))
                        {
                            // Closes one column per pass. Example: depth 3 with a click on column
                            // 1 runs DeleteButton twice and restores column 1's cursor and table.
                            var delCount = Menu_Depth_Index - c;
                            while (true)
                            {
                                if (DeleteButton() == false)
                                {
                                    active_cursor = Menu_SelectModeList[Menu_Depth_Index];
                                    mouse_pos = active_cursor;
                                    Menu_SelectHeight = Menu_SelectModeHeightList[Menu_Depth_Index];
                                    Choice_ButtonList();
                                    this.active_count_max = this.pPointingButtonTable.Count;
                                    this.Update_Button();
                                }
                                delCount -= 1;
                                if (delCount <= 0) break;
                            }
                        }
                        break;
                    }
                    //遷移
                    else
                    if (c == Menu_Depth_Index)
                    {
                        if (Input.GetMouseButtonDown(0))
                        {
                            // A click on a row that is not highlighted moves the cursor there
                            // first, so the action below uses the clicked row.
                            if (active_cursor != i)
                            {
                                mouse_pos = i;
                                active_cursor = mouse_pos;
                                Update_Button();
                            }

                            //SE
                            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

                            //マウスクリック
                            SELECT_SCENE nextScene = pPointingButtonTable[active_cursor].nextScene;

                            // Mirrors UpdateCursor's Confirm handling for each button type, using
                            // the clicked row.
                            switch (pPointingButtonTable[active_cursor].button_type)
                            {
                                case MainMenuBtnType.BTN_TYPE_CHANGE_SCENE:
                                    Menu_SelectBattleMode = active_cursor;

                                    //Onlineの場合は接続状況をチェック
                                    if (Menu_Depth_Index == 0 && active_cursor == (int)ButtonKind.OnlinePlay)
                                    {
                                        // Detects Online by comparing root rows with OnlinePlay's
                                        // enum value, where the keyboard path uses nextScene; both
                                        // need connectivity and V Sync off.
                                        if (Network.Network_OnlineCheck() == true)
                                        {
                                            if (SaveData.inst.optionSettings.V_Sync == false)
                                            {
                                                Select_Scene = SELECT_SCENE.BATTLE_ONLINE;
                                                flg_Exit = true;
                                            }
                                        }
                                    }
                                    else
                                    if (nextScene == SELECT_SCENE.ORG_MODE ||
                                        nextScene == SELECT_SCENE.STORY ||
                                        nextScene == SELECT_SCENE.MISSION ||
                                        nextScene == SELECT_SCENE.CREDIT ||
                                        nextScene == SELECT_SCENE.USB_IMPORT ||
                                        nextScene == SELECT_SCENE.VIEW_MATCH_TITLE ||
                                        nextScene == SELECT_SCENE.BATTLE_ONENIGHT_TOURNAMENT ||
                                        nextScene == SELECT_SCENE.BATTLE_OPEN_LEAGUE ||
                                        nextScene == SELECT_SCENE.BATTLE_ONENIGHT_NORMAL ||
                                        nextScene == SELECT_SCENE.BATTLE_BATTLE_ROYAL
                                        )
                                    {
                                        Select_Scene = nextScene;
                                        flg_Exit = true;
                                    }
                                    else
									if ( Menu_TopSelectMode == ButtonKind.EditMode)
									{
										EditModeItemSelected(active_cursor);
									}
									break;

                                //ボタン割り当て
                                case MainMenuBtnType.BTN_TYPE_CONFIG:
									if (active_cursor == opt_keybord_settings)
									{
										Set_KeyBordConfig();
									}
									else
									{
										// The mouse cannot name a pad, so the first port, 0, is
										// remapped.
										Set_KeyConfig(0);	//マウスは眼中にありません
									}
                                    break;

                                //数値制御
                                case MainMenuBtnType.BTN_TYPE_NUM:
                                    Wakeup_Dialog_Num();
                                    break;

                                //リスト制御
                                case MainMenuBtnType.BTN_TYPE_LIST:
                                    Wakeup_Dialog_List();
                                    break;

                                case MainMenuBtnType.BTN_TYPE_DLG_QUIT:
                                    WakeupDialog_Confirmation(ConfirmationKind.QuitGame);
                                    break;

                                //タイトル
                                case MainMenuBtnType.BTN_TYPE_STOP:
                                    //タイトル
                                    Select_Scene = SELECT_SCENE.TITLE;
                                    flg_Exit = true;
                                    break;

                                //遷移
                                case MainMenuBtnType.BTN_TYPE_NEXT:
                                    //軽くRootに照らす
                                    Menu_SelectModeList[Menu_Depth_Index] = active_cursor;
                                    selectedButtons[Menu_Depth_Index] = pPointingButtonTable[active_cursor].btnKind;
                                    Menu_SelectModeHeightList[Menu_Depth_Index] = Menu_SelectHeight;
                                    Menu_Depth_Index += 1;
                                    if (Menu_Depth_Index == 1)
                                    {
                                        Menu_TopSelectMode = pPointingButtonTable[active_cursor].btnKind;
                                    }
                                    Menu_SelectHeight += active_cursor;

                                    //generate
                                    this.GenerateButton(0);
                                    break;
                            }

                        }
                        else
                        //スクロール位置決めを明示的に行う振る舞いが無いため初マウス座標でのすくろ～るを無視する
                        if (skip_mouse)
                        {
                            // The first hover after a key action or a dialog only records the row,
                            // so a resting pointer does not snatch the cursor back.
                            skip_mouse = false;
                            mouse_pos = i;
                        }
                        else
                        if (i != mouse_pos)//マウスカーソル移動
                        {
                            // When the pointer reaches the row the keyboard already highlights,
                            // the hover is recorded silently.
                            if (active_cursor == i)
                            {
                                mouse_pos = active_cursor;
                            }
                            else
                            {
                                //SE
                                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

                                mouse_pos = i;
                                active_cursor = mouse_pos;
                                Update_Button();
                            }
                        }

                        // At most one button can be under the pointer, so the scan of this column
                        // stops.
                        break;	//　MouseOnButtonはひとつなのでここで中断	
					}
                }

                if (c != Menu_Depth_Index) continue;

                valid_count++;
                // The reset fires only when every row of the current column was visited without a
                // hit.
                if (valid_count >= this.active_count_max) mouse_pos = -1;
            }
        }
	}
    //NGUICollider切り替え
    void Change_Collider(bool flg )
	{
		// Switches the colliders of every visible column. The confirmation dialog turns them off
		// so clicks cannot reach the menu behind it.
		int count = (Menu_Depth_Index + 1);
		ButtonSelect BUTTON;
		for (int c = 0; c < count; ++c)
		{
			for (int i = 0; i < this.Obj_Button_List[c].Length; ++i)
			{
				BUTTON = this.Obj_Button_List[c][i].GetComponent<ButtonSelect>();

				BUTTON.ActiveCollider(flg);
			}
		}

	}

    //ミッション全クリア試しに
    void HiddenCommand_AllMissionClear()
	{

		//(1)L3 + R3 + 〇(PS4のコントローラI：Keybord時)A&&D&&7
		bool flg_CommandInput = false;
        // Either a three-button pad combination (the last one freshly pressed) or holding A, D and
        // 7 on the keyboard triggers the command.
        if (GamePadMan.GetButton(PadPort.Any, ButtonAct.YButton)
           && GamePadMan.GetButton(PadPort.Any, ButtonAct.PrevPage)
           && GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.HideTime)) flg_CommandInput = true;
        if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.Alpha7)) flg_CommandInput = true;

        if (flg_CommandInput)
		{
			var flg_changed = false;
			// Raises every entry among the first 56 that is still NotCleared to rank C. Ranks
			// already earned are kept.
			for (int i = 0; i < 56; ++i)
			{
				if (SaveData.GetInst().missionClearRank[i] == MissionClearRank.NotCleared)
				{
					//Cにしといてやる
					SaveData.GetInst().missionClearRank[i] = MissionClearRank.C ;
					flg_changed = true;
				}
			}

			if (flg_changed)
			{
				//SE
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

				// Saves only when at least one rank changed, so repeated triggers do not write the
				// save again.
				SaveData.GetInst().Save();
			}
		}

	}

	//　シーン選択
	void Set_SelectScene()
	{
		{
			{
				// Fills GlobalParam's battle mode and rule for the four battle destinations; all
				// other destinations leave them unchanged.
				switch (Select_Scene)
				{
					///直接シーン移行するもの
					///
					//　ワンナイトマッチ
					case SELECT_SCENE.BATTLE_ONENIGHT_NORMAL:
						GlobalParam.m_BattleMode = GlobalParam.BattleMode.OneNightMatch;
						var ruleRow = Menu_SelectBattleMode;
						// The confirmed row is cast straight to the rule. Example: Cage Deathmatch
						// at row 1 stores (MatchType)1, and Select_no becomes 1.
						GlobalParam.m_BattleRule = (MatchType)ruleRow;
						Select_no = ruleRow;
						break;

					//　トーナメント
					case SELECT_SCENE.BATTLE_ONENIGHT_TOURNAMENT:
						GlobalParam.m_BattleMode = GlobalParam.BattleMode.Tournament;
						ruleRow = Menu_SelectBattleMode;
						GlobalParam.m_BattleRule = (MatchType)ruleRow;
						Select_no = ruleRow;
						break;

					//　リーグ
					case SELECT_SCENE.BATTLE_OPEN_LEAGUE:
						GlobalParam.m_BattleMode = GlobalParam.BattleMode.OpenLeague;
						ruleRow = Menu_SelectBattleMode;
						GlobalParam.m_BattleRule = (MatchType)ruleRow;
						Select_no = ruleRow;
						break;

					//　バトルロイヤル
					case SELECT_SCENE.BATTLE_BATTLE_ROYAL:
						GlobalParam.m_BattleMode = GlobalParam.BattleMode.BattleRoyal;
						ruleRow = Menu_SelectBattleMode;
						GlobalParam.m_BattleRule = (MatchType)ruleRow;
						Select_no = ruleRow;
						break;
				}
			}
		}
	}

	//　シーン遷移
	void Transiton_SelectScene()
	{
		// Nothing was chosen, so the frame ends with flg_Exit still set.
		if (Select_Scene == SELECT_SCENE.Invalid)
		{
			//　とりま
			return;
		}

		//sceneをかえる
		var str = string.Empty;

		bool useLoadingScene = false;
		// Must run before the switch, which reads the same Select_Scene but not
		// Menu_SelectBattleMode.
		Set_SelectScene();
		// Cleared by default so that only the destinations setting it below make the next menu
		// load run Recover_Environment. The title and USB import keep it false.
		GlobalParam.flg_ReturnMainMenu = false;
		bool flg_Edit = false;

		/////
		switch (Select_Scene)
		{
			/////バトルマッチ
			case SELECT_SCENE.BATTLE_ONENIGHT_NORMAL:
				str = "Scene_BattleSetting";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.OneNightMatch;
				GlobalParam.flg_ReturnMainMenu = true;
				break;

			//バトルロイヤル
			case SELECT_SCENE.BATTLE_BATTLE_ROYAL:
				str = "Scene_BattleRoyalEntry";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.BattleRoyal;
				GlobalParam.flg_ReturnMainMenu = true;
				break;

			case SELECT_SCENE.BATTLE_ONENIGHT_TOURNAMENT:
				//セーブがある場合は、続きから始めるに飛ばす
				if (flg_Play_Continue)
				{
					// Continue opens the tournament play screen with the saved progress flag; a
					// new tournament goes to entry.
					str = "Scene_TournamentPlay";					//戦績画面
					GlobalParam.Continue_Tournament = true;			//フラグ
				}
				else
				{
					GlobalParam.Continue_Openleague = false;		//フラグ
					str = "Scene_TournamentEntry";					//エントリー画面
				}

				GlobalParam.m_SceneMode = GlobalParam.SceneMode.Tournament;
				GlobalParam.flg_ReturnMainMenu = true;

				break;

			//リーグ戦
			case SELECT_SCENE.BATTLE_OPEN_LEAGUE:
				if (flg_Play_Continue)
				{
					GlobalParam.Continue_Openleague = true;
					// A saved league that has reached its final tournament resumes in the finals
					// scene, and otherwise in the league play scene.
					if (LeagueController.OpenLeague_Data.flg_FinalTournament)
					{
						str = "Scene_OpenLeague_FT";							//途中から決勝戦
					}
					else
					{ 
						str = "Scene_OpenLeaguePlay";							//リーグ戦進める
					}
				}
				else
				{
					GlobalParam.Continue_Openleague = false;					//フラグ
					str = "Scene_OpenLeagueEntry";                              //エントリー画面
				}
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.OpenLeague;
				GlobalParam.flg_ReturnMainMenu = true;
				break;
			case SELECT_SCENE.VIEW_MATCH_TITLE:
				str = "Scene_MatchTitle";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.TitleView;
				GlobalParam.flg_ReturnMainMenu = true;
				break;

			///
			case SELECT_SCENE.WrestlerEdit:
				str = "Scene_CreateMenu";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.CraftMode;											//メインモードセット
				GlobalParam.m_CraftMode = GlobalParam.CraftMode.Edit_Wrestler;										//該当のサブを
				GlobalParam.flg_ReturnMainMenu = true;
				break;

			case SELECT_SCENE.RefereeEdit:
				str = "Scene_CreateReferee";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.CraftMode;
				GlobalParam.m_CraftMode = GlobalParam.CraftMode.Edit_Referee;
				GlobalParam.flg_ReturnMainMenu = true;
				break;

			case SELECT_SCENE.TeamEdit:
				str = "Scene_TeamEdit";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.CraftMode;
				GlobalParam.m_CraftMode = GlobalParam.CraftMode.Edit_Team;
				GlobalParam.flg_ReturnMainMenu = true;
				break;

			case SELECT_SCENE.RingEdit:
                {
				    // Tool scenes start their own LoadNext here and leave str empty; the callback
				    // runs once loading reaches 90% and sets the GlobalParam modes then. Whichever
				    // branch runs below, flg_Exit ends up cleared and no second load is started.
				    StartCoroutine(LoadNext("RINGEDIT", (_scene_name) => {
                        GlobalParam.Call_ToolSceneAsync(_scene_name);
				        GlobalParam.m_SceneMode = GlobalParam.SceneMode.CraftMode;
				        GlobalParam.m_CraftMode = GlobalParam.CraftMode.Edit_Ring;
				        GlobalParam.flg_ReturnMainMenu = true;
				        flg_Edit = true;
                    }));
                }
				break;

			case SELECT_SCENE.BeltEdit:
                {
                    StartCoroutine(LoadNext("BELTEDIT", (_scene_name) => {
                        GlobalParam.Call_ToolSceneAsync(_scene_name);
                        GlobalParam.m_SceneMode = GlobalParam.SceneMode.CraftMode;
                        GlobalParam.m_CraftMode = GlobalParam.CraftMode.Edit_Belt;
                        GlobalParam.flg_ReturnMainMenu = true;
                        flg_Edit = true;
                    }));
                }
				break;

			case SELECT_SCENE.MoveCraft:
				{
                    StartCoroutine(LoadNext("waza_make", (_scene_name) => {
                        GlobalParam.Call_ToolSceneAsync(_scene_name);
                        GlobalParam.m_SceneMode = GlobalParam.SceneMode.CraftMode;
                        GlobalParam.flg_ReturnMainMenu = true;
                        flg_Edit = true;
                    }));
                }
				break;


			case SELECT_SCENE.CharCraft:
				{
                    StartCoroutine(LoadNext("Pnt_StartMenu", (_scene_name) => {
                        Pnt_PaintToolGlobal.GetInst().craftType = CraftTypeEnum.CharaCraft;
                        GlobalParam.Call_ToolSceneAsync(_scene_name);
                        GlobalParam.m_SceneMode = GlobalParam.SceneMode.CraftMode;
                        GlobalParam.flg_ReturnMainMenu = true;
                        flg_Edit = true;
                    }));
                }
				break;


			case SELECT_SCENE.SignboardCraft:
				{
                    StartCoroutine(LoadNext("Pnt_StartMenu", (_scene_name) => {
                        Pnt_PaintToolGlobal.GetInst().craftType = CraftTypeEnum.SignboardCraft;
                        GlobalParam.Call_ToolSceneAsync(_scene_name);
                        GlobalParam.m_SceneMode = GlobalParam.SceneMode.CraftMode;
                        GlobalParam.flg_ReturnMainMenu = true;
                        flg_Edit = true;
                    }));
                }
                break;

			case SELECT_SCENE.Workshop:
				// Offline the Workshop is not loaded; str stays empty, so flg_Exit is cleared and
				// the player stays in the menu.
				if (Network.Network_OnlineCheck())
				{
					str = "Scene_Workshop";
					GlobalParam.m_SceneMode = GlobalParam.SceneMode.CraftMode;
					GlobalParam.m_CraftMode = GlobalParam.CraftMode.Work_Shop;
					GlobalParam.flg_ReturnMainMenu = true;
				}
				break;

			case SELECT_SCENE.MoveNameEdit:
				str = "Scene_ChangeMoveName";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.CraftMode;
				GlobalParam.m_CraftMode = GlobalParam.CraftMode.Change_MoveName;
				GlobalParam.flg_ReturnMainMenu = true;
				break;

			///
			case SELECT_SCENE.TITLE:
				str = "Scene_Title";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.OneNightMatch;
				break;

			///オンラインプレイ
			case SELECT_SCENE.BATTLE_ONLINE:
				str = "Scene_Online_Menu";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.OnLine;
				GlobalParam.flg_ReturnMainMenu = true;
                break;

			/////
			case SELECT_SCENE.MISSION:
				str = "Scene_Mission";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.Mission;
				GlobalParam.flg_ReturnMainMenu = true;
				break;

			/////
			case SELECT_SCENE.CREDIT:
				str = "Scene_Credit";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.Credit;
				GlobalParam.flg_ReturnMainMenu = true;
				break;

			/////
			case SELECT_SCENE.USB_IMPORT:
				str = "Scene_USBImport";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.USBImport;
				GlobalParam.flg_ReturnMainMenu = false;
                break;

			case SELECT_SCENE.ORG_MODE:
				str = "Scene_FP_TopMenu";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.Org_Mode;
				GlobalParam.flg_ReturnMainMenu = true;
				// Only this destination asks LoadNext to show the loading icon during its
				// fade-out.
				useLoadingScene = true;
				break;

			case SELECT_SCENE.STORY:
				str = "Scene_StoryMainMenu";
				GlobalParam.m_SceneMode = GlobalParam.SceneMode.StoryMode;
				GlobalParam.flg_ReturnMainMenu = true;
				break;
		}

        // Set only inside a tool-scene callback; when set, flg_Exit is cleared without touching
        // the scene-change guard.
        if (flg_Edit)
		{
			flg_Exit = false;
			return;
		}

		// The guard lets only one scene change start from this menu instance; any later request
		// just clears flg_Exit.
		if (str != string.Empty && flg_scenen_change == false)
		{
			flg_scenen_change = true;
            StartCoroutine(LoadNext(str, null, useLoadingScene));
		}
		else
		{
			flg_Exit = false;
		}
	}

    /// <summary>
    /// Fades out, loads the scene in the background, runs onLoad just before activation, then
    /// activates it. For scenes outside the list below it also starts a fade-in.
    /// </summary>
    private IEnumerator LoadNext(string _scene_name, System.Action<string> onLoad = null, bool show_loading_icon = false)
    {
        // -1 is passed to FadeOut without a loading icon, and 0 with one.
        int loading_icon_frm = -1;
        if (show_loading_icon)
        {
            loading_icon_frm = 0;
        }

        Fade.GetInst().FadeOut(10, loading_icon_frm);                                    //フェードアウト

        // The scene load starts only after the fade-out reports finished, so nothing changes on
        // screen mid-fade.
        while (!Fade.GetInst().IsFadeFinish())
        {
            yield return new WaitForSeconds(0);                                          //フェードの完了フラグが立つまで待機
        }

        AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);                 //次のシーンをロード
        // With activation held back, Unity stops AsyncOperation.progress at 0.9 until
        // allowSceneActivation is set, which is why the loop below waits for 0.9 rather than 1.
        async.allowSceneActivation = false;                                              //シーンが読み込まれてもアクティブにしない
        while (async.progress < 0.9f)                                                    //ロード進度が90%になるまで続ける
        {
            yield return new WaitForSeconds(0);
        }
        // The callback runs after loading but before activation, so GlobalParam values set there
        // are in place when the new scene starts.
        if (onLoad != null) onLoad(_scene_name);
        async.allowSceneActivation = true;                                             //シーンをアクティブにする

        // The listed scene names get no fade-in from here; every other name gets FadeIn(10, 3).
        switch (_scene_name)
        {
            case "Scene_BattleSetting":
            case "Scene_BattleRoyalEntry":
            case "Scene_TournamentEntry":
            case "Scene_TournamentPlay":
            case "RINGEDIT":
            case "BELTEDIT":
            case "Scene_ChangeMoveName":
            case "Scene_OpenLeagueEntry":
            case "Scene_MatchTitle":
            case "Scene_CreateMenu":
            case "Scene_CreateReferee":
            case "Scene_TeamEdit":
            case "Scene_Title":
            case "Scene_Mission":
            case "Scene_Online_Lobby_Enter":
            case "Scene_Workshop":
            case "Scene_FP_TopMenu":
            case "Scene_FP_MainMenu":
            case "Scene_FP_BookMatch_Normal":
            case "Scene_FP_BookMatch_Tournament":
            case "Scene_OM_Match_Title":
                break;
            default:
                Fade.GetInst().FadeIn(10, 3);
                break;
        }

        // Yielding the operation keeps the coroutine alive until activation completes.
        yield return async;
    }

    /////////////////////　ダイアログ周り

    //確認ダイアログ
    void Wakeup_DialogOk(string text)
    {
        // Creates a new OK dialog and keeps only its script. Check_DialogOk later destroys it, and
        // while it exists Update_MenuSelecting handles nothing else.
        var obj = Instantiate<GameObject>(this.prefab_DialogOK);

        script_DialogOK = obj.GetComponent<Dialog_OK>();
        script_DialogOK.Set_Label(text);
        script_DialogOK.Set_FontSize(16);
    }

    void Wakeup_DialogUGM_OnlinePlay()
    {
        string msg;
        // Language code 0 takes the first message, and any other code the second.
        if ((int)SaveData.inst.optionSettings.language == 0)
        {
            msg = "あなたのSony Entertainment Networkアカウントには\n" +
                  "ユーザー作成メディアにアクセスする権限が\n与えられていません。\n" +
                  "そのためオンライン対戦を遊ぶことができません。";
        }
        else//海外
        {
            msg = "Your Sony Entertainment Network account does not have the necessary permissions to access user-generated media due to parental control restrictions.\n" +
                  "You cannot use the game's online features.";
        }
        Wakeup_DialogOk(msg);
    }

    void Wakeup_DialogUGM_FPWNET()
    {
        string msg;
        if ((int)SaveData.inst.optionSettings.language == 0)
        {
            msg = "あなたのSony Entertainment Networkアカウントには\n" +
                  "ユーザー作成メディアにアクセスする権限が\n与えられていません。\n" +
                  "そのためFPW NETをご利用になれません。";
        }
        else//海外
        {
            msg = "Your Sony Entertainment Network account does not have the necessary permissions to access user-generated media due to parental control restrictions.\n" +
                  "You cannot use FPW NET.";
        }
        Wakeup_DialogOk(msg);
    }

    /// <summary>
    /// Returns true while the OK dialog is open. Once it closes, the first call destroys it and
    /// returns false, and calls after that return false at once.
    /// </summary>
    bool Check_DialogOk()
    {
        if (script_DialogOK == null)
        {
            return false;
        }

        if (script_DialogOK.flg_Active == true)
        {
            return true;
        }

        // Clearing the reference after the destroy makes the next call return false at its null
        // check.
        Destroy(script_DialogOK.gameObject);
        script_DialogOK = null;

        return false;
    }

    //ユーザーに確認
    void WakeupDialog_Confirmation(ConfirmationKind kind)
    {
        // Remembers which question was asked, because Update_ConfirmationDialog chooses its action
        // from confirmationKind after the dialog closes.
        int language = (int)SaveData.inst.optionSettings.language;

        confirmationKind = kind;

        var obj = Instantiate<GameObject>(this.prefab_DialogSelect);

        confirmationDialog = obj.GetComponent<Dialog_Select>();
        // The message comes from ConfirmationMsg by kind and language; the buttons get the shared
        // decide and cancel labels.
        confirmationDialog.Set_Label(ConfirmationMsg[(int)kind][language]);
        confirmationDialog.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);

        // Menu colliders stay off until the dialog closes, so clicks cannot reach the buttons
        // underneath.
        Change_Collider(false);
    }

    /// <summary>
    /// Returns true while the confirmation dialog is open. After it closes it turns the colliders
    /// back on, acts on a positive answer, destroys the dialog and returns false.
    /// </summary>
    bool Update_ConfirmationDialog()
    {
        if (confirmationDialog == null)
        {
            return false;
        }
        if (confirmationDialog.flg_Active)
        {
            return true;
        }

        // Runs on both confirm and cancel, so the menu always gets its mouse input back.
        Change_Collider(true);

        if (confirmationDialog.GetResult())
        {
            switch (confirmationKind)
            {
                // A confirmed quit calls Application.Quit with no save step here.
                case ConfirmationKind.QuitGame:
                    //決定の場合は終了(Saveは逐一いれてるので処理してないと思われる）
                    Application.Quit();
                    break;

                case ConfirmationKind.EditWrestlerLimit:
                case ConfirmationKind.EditRefereeLimit:
                case ConfirmationKind.EditRingLimit:
                case ConfirmationKind.EditBeltLimit:
                    // The limit confirmations raise flg_Exit, so the scene already in Select_Scene
                    // is loaded.
                    flg_Exit = true;
                    break;
            }
        }
        else
        {
            //キャンセルの場合は処理なし
        }

        Destroy(confirmationDialog.gameObject);
        confirmationDialog = null;

        return false;
    }

    //数値入力コントローラー
    void Wakeup_Dialog_Num(bool flg = false)
    {
        // Creates a number dialog next to the highlighted button, showing the current value of the
        // setting in that row.
        Obj_Dialog_Num = Instantiate<GameObject>(prefab_DialogNum);
        script_Dialog_Num = Obj_Dialog_Num.GetComponent<Dialog_Num>();

        //戻るボタンが押されたのでマウス座標系の処理を切る
        Menu_MouseInput.GetReturnButton(Obj_Button_List);
        // Rows outside depth 2 show 100. At depth 2 the NUM rows come from Option_Sound, and rows
        // 0 to 5 follow its order.
        int volume = 100;

        if( Menu_Depth_Index == 2)
		{
			switch (active_cursor)
			{
				case 0:
					volume = SaveData.GetInst().optionSettings.seVol;
					break;

				case 1:
					volume = SaveData.GetInst().optionSettings.voiceVol;
					break;

				case 2:
					volume = SaveData.GetInst().optionSettings.cheerVol;
					break;

				case 3:
					volume = SaveData.GetInst().optionSettings.bgmVol_Menu;
					break;

				case 4:
					volume = SaveData.GetInst().optionSettings.bgmVol_Entrance;
					break;

				case 5:
					volume = SaveData.GetInst().optionSettings.bgmVol_Match;
					break;
			}
		}

		script_Dialog_Num.Set_Label(volume);
		script_Dialog_Num.Set_Position(Get_ButtonPosition());

        //決定ボタンが押された
        if (flg == true)
        {
            // Opens straight into number entry when the Y button triggered the dialog.
            script_Dialog_Num.SetInputNumber();
        }

        flg_Dialog_Num = true;

        // Switches the guide display while the dialog is open; Check_Dialog_Num switches it back
        // to 1.
        if (GuideScript != null) GuideScript.ChangeID(99);
    }

    /// <summary>
    /// Returns true while the number dialog is open. After it closes it writes result_num into the
    /// setting for the row, refreshes the menu BGM, saves unless cancelled or unchanged, and tears
    /// the dialog down.
    /// </summary>
    bool Check_Dialog_Num()
    {
        if (flg_Dialog_Num == false)
        {
            return false;
        }

        if (script_Dialog_Num.flg_Active)
        {
            return true;
        }

        // The depth-2 block assigns this value to the setting even when the dialog was cancelled;
        // only the save below depends on flg_Cancel.
        int volume = script_Dialog_Num.result_num;

        // After writing the volume, the BGM is force-stopped and restarted so the new level is
        // heard at once, and the menu track is marked to continue.
        if (Menu_Depth_Index == 2)
		{
			switch (active_cursor)
			{
				case 0:
					SaveData.GetInst().optionSettings.seVol = volume;
					break;
				case 1:
					SaveData.GetInst().optionSettings.voiceVol = volume;
					break;
				case 2:
					SaveData.GetInst().optionSettings.cheerVol = volume;
					break;
				case 3:
					SaveData.GetInst().optionSettings.bgmVol_Menu = volume;
					break;
				case 4:
					SaveData.GetInst().optionSettings.bgmVol_Entrance = volume;
					break;
				case 5:
					SaveData.GetInst().optionSettings.bgmVol_Match = volume;
					break;
			}

			//ボリュームに応じたレベルを決める
			Menu_SoundManager.Update_State();

			//止める（強制）
			Menu_SoundManager.StopBGM_Force();

			//BGM
			Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);

			//止める
			Menu_SoundManager.StopBGM_Continue(MenuBGM.MAIN_MENU1);
		}

        //初期値を叩かれていなければセーブデータに反映する
        if (script_Dialog_Num.regist_num == script_Dialog_Num.result_num)
            script_Dialog_Num.flg_Cancel = true;

        //キャンセルの場合
        if (script_Dialog_Num.flg_Cancel == false)
        {
            // A result equal to regist_num counts as a cancel, so the save is skipped. Example: 80
            // in and 80 out writes nothing.
            SaveData.GetInst().Save();
        }

        ///////

        if (GuideScript != null) GuideScript.ChangeID(1);
        // The dialog is destroyed and every handle cleared, so the next Check_Dialog_Num call
        // returns false at the flag test.
        skip_mouse = true;
        Destroy(Obj_Dialog_Num);
        Obj_Dialog_Num = null;
        script_Dialog_Num = null;
        flg_Dialog_Num = false;

        return false;
    }

    //キャッシュ利用確認ダイアログ
    void Wakeup_Dialog_Dialog_AlertCache(bool flg)
    {
        // Loaded synchronously here because this prefab is not among those Start loads. The
        // argument false means caching is being turned on and asks about creating the cache; true
        // asks about erasing it.
        Obj_Dialog_AlertCache = (GameObject)Instantiate(Resources.Load("Interface/Prefab/Dialog_AlertCache", typeof(GameObject)));
        script_Dialog_AlertCache = Obj_Dialog_AlertCache.GetComponent<Dialog_AlertCache>();
        if (!flg)
        {
            script_Dialog_AlertCache.SetMode(Dialog_AlertCache.MODE.SELECT_CREATE);
            // Records the direction so Check_Dialog_AlertCache knows which value to store if the
            // player agrees.
            flg_Dialog_AlertCache_ModeCreate = true;
        }
        else
        {
            script_Dialog_AlertCache.SetMode(Dialog_AlertCache.MODE.SELECT_ERASE);
            flg_Dialog_AlertCache_ModeCreate = false;
        }
        flg_Dialog_AlertCache = true;
    }
    /// <summary>
    /// Returns true while the cache dialog is open. On a positive result it stores the chosen
    /// texture cache setting and saves; either way it then destroys the dialog.
    /// </summary>
    bool Check_Dialog_AlertCache()
    {
        if (flg_Dialog_AlertCache == false)
        {
            return false;
        }

        if (script_Dialog_AlertCache.flg_active)
        {
            return true;
        }

        //成功
        if (script_Dialog_AlertCache.flg_result)
        {
            // True stores useTextureCache = true, and the erase mode stores false.
            if (flg_Dialog_AlertCache_ModeCreate)
            {
                SaveData.inst.optionSettings.useTextureCache = true;
            }
            else
            {
                SaveData.inst.optionSettings.useTextureCache = false;
            }
            SaveData.GetInst().Save();
        }

        Destroy(Obj_Dialog_AlertCache);
        script_Dialog_AlertCache = null;
        flg_Dialog_AlertCache = false;
        return false;
    }
    /////＄＄＄　使われてません　＄＄＄＄＄入場シーン紐付けメニュー
    //スロールセレクター
    void Wakeup_Dialog_Scroll_Select(string[] list_str)
    {
        // Adds a Dialog_ScrollSelect component to the Scene_Manager object at a fixed screen
        // position and width, and builds its buttons from list_str.
        GameObject obj = GameObject.Find("Scene_Manager");
        obj.AddComponent<Dialog_ScrollSelect>();
        scroll_select = obj.GetComponent<Dialog_ScrollSelect>();

        Vector3 v = new Vector3(484, -196, 0);
        scroll_select.SetPosition(v);
        scroll_select.CreateButton(list_str, 200);
        scroll_select.Set_WidthSize(250);

        flg_Dialog_scroll_select = true;
    }
    
	/// <summary>
	/// Returns true while the scroll selector is active. Afterwards it removes the component from
	/// Scene_Manager and clears the flag.
	/// </summary>
	bool Check_Dialog_Scroll_Select()
	{
        if (flg_Dialog_scroll_select == false)
        {
            return false;
        }

        if (scroll_select.flg_Active)
        {
            return true;
        }

		//↓ハードコーディングでボンバイエ
		GameObject obj = GameObject.Find("Scene_Manager");
		// Removes only the component; the Scene_Manager object stays.
		Destroy(obj.GetComponent<Dialog_ScrollSelect>());
		scroll_select = null;
		flg_Dialog_scroll_select = false;

		return false;
	}


    //リスト
    void Wakeup_Dialog_List()
	{
		// Builds the choice strings for the highlighted LIST row, works out which entry the
		// current setting selects, and positions the list next to the button.
		string[] select_str = null;

        Obj_Dialog_List = Instantiate<GameObject>(this.prefab_DialogList);
		script_Dialog_List = Obj_Dialog_List.GetComponent<Dialog_List>();

		//戻るボタンが押されたのでマウス座標系の処理を切る
		Menu_MouseInput.GetReturnButton(Obj_Button_List);


		/////////////////
		if (Menu_Depth_Index == 2)
			switch (active_cursor)
			{
				// System rows at depth 2 get localized options. Screen mode, language and V Sync
				// each have two entries, where index 0 is the windowed, Japanese or off choice.
				case opt_screen_mode:
					////スクリーンモード
					if (SaveData.inst.optionSettings.language == Language.EN)
					{
						select_str = new string[]{ "Windowed", "Full Screen" };
					}
					else
					{
						select_str = new string[] { "ウインドウ画面", "フルスクリーン" };
					}
					break;

				case opt_language:
					////言語
					if (SaveData.inst.optionSettings.language == Language.EN)
					{
						select_str = new string[]{ "Japanese", "English" };
					}
					else
					{
						select_str = new string[] { "日本語", "英語" };
					}
					break;

				case opt_vsync:
					//　垂直同期
					if (SaveData.inst.optionSettings.language == Language.EN)
					{
						select_str = new string[]{ "V Sync Off", "V Sync On" };
					}
					else
					{
						select_str = new string[] { "同期信号オフ", "同期信号オン" };
					}
					break;

				////解像度
				case opt_resolution:
					////解像度の最大解像度とスクリーンサイズ
					int val_Height = GlobalParam.GetMaxResolution_Height();

					//、最大サイズよりも大きいのは切っちゃうので適当にかっぷ切り
					int max_length = 4;

					// Offers only resolutions up to the display's maximum height. Example: 1080
					// gives 6 entries, ending at "1920 x 1080", and anything under 900 gives the
					// first 4.
					if (val_Height >= 2160)
					{
						max_length = 8;
					}
					else
					if (val_Height >= 1440)
					{
						max_length = 7;
					}
					else
					if (val_Height >= 1080)
					{
						max_length = 6;
					}
					else
					if (val_Height >= 900)
					{
						max_length = 5;
					}
					else
					{
						max_length = 4;
					}

					// Takes the first max_length strings, so String_Resolution must stay ordered
					// from smallest to largest.
					select_str = new string[max_length];

					for (int i = 0; i < max_length; ++i)
					{
						select_str[i] = String_Resolution[i];
					}
					break;
				default:
					// Other System rows, such as cache, fall back to OFF and ON.
					select_str = new string[] { "OFF", "ON" };
					break;
			}
		else
		{
			// Depth-1 list rows, vibration and entrance skip, use OFF and ON, with index 1 meaning
			// on.
			select_str = new string[] { "OFF", "ON" };
		}

		////処理
		int sel_pos = 0;
		//キャッシュ　
		bool is_TextureCache = false;

		//コンボボタンはオフにする選択の可能性のあるもの
		if (Menu_Depth_Index == 1)
			switch (active_cursor)
			{
				//コントローラー振動
				case opt_vibration:
					// Index 1 is preselected when the setting is on, so the list opens on the
					// current value.
					if (SaveData.GetInst().optionSettings.vibration == true)
					{
						sel_pos = 1;
					}
					break;

				case opt_entrance_scene:
					if (SaveData.GetInst().optionSettings.isSkipEntranceScene == true)
					{
						sel_pos = 1;
					}
					break;
				default:
					break;
			}

		////SystemSettings
		else if (Menu_Depth_Index == 2)
			switch (active_cursor)
			{
				//スクリーンサイズ
				case opt_screen_mode:

					//(1)スクリーンモード
					if (SaveData.GetInst().optionSettings.screenMode == ScreenMode.FullScreen)
					{
						sel_pos = 1;
					}
					break;

				//言語
				case opt_language:

					//(2)言語
					if (SaveData.inst.optionSettings.language == Language.EN)
					{
						sel_pos = 1;
					}
					break;

				//　垂直同期
				case opt_vsync:
					//(3)垂直同期
					if (SaveData.inst.optionSettings.V_Sync == true)
					{
						sel_pos = 1;
					}
					break;

				//　画面サイズ
				case opt_resolution:

                    //(4)解像度　
                    if (SaveData.inst.optionSettings.ScreenSize >= select_str.Length)
                    {
                        // A saved size beyond this display's list is clamped to the largest
                        // offered entry, and the clamped value is written back to the settings.
                        SaveData.inst.optionSettings.ScreenSize = select_str.Length - 1;
                    }
                    sel_pos = SaveData.inst.optionSettings.ScreenSize;
					break;

				//キャッシュ
				case opt_cache:
					//(5)キャッシュ
					is_TextureCache = true;
					if (SaveData.inst.optionSettings.useTextureCache == true)
					{
						sel_pos = 1;
					}
					break;

				default:
					break;
			}

		//
		script_Dialog_List.Set_List(select_str, sel_pos);
		script_Dialog_List.Set_Position(Get_ButtonPosition());
		// Shows the current choice as the item name; sel_pos is always inside select_str.
		script_Dialog_List.Set_ItemName(select_str[sel_pos]);

		//スクリーンサイズの場合は、包含関係をチェックし、
		if( Menu_Depth_Index == 2 &&  active_cursor == opt_resolution	)
		{
			var listPos = Get_ButtonPosition();
			int lastIdx = select_str.Length - 1;
			// Simplifies to 40 * lastIdx, which moves the list up one row for each entry after the
			// first. Example: 6 entries move it up 200.
			listPos.y += 40 * ( 8 - ( 8-lastIdx)) ;
			script_Dialog_List.Set_Position(listPos);
		}

		//キャッシュ
		if( is_TextureCache == true) {
			var listPos = Get_ButtonPosition();
			// The cache list moves up one row.
			listPos.y += 40 ;
			script_Dialog_List.Set_Position(listPos);
		}



		// Check_Dialog_List now runs every frame until the list closes.
		flg_Dialog_List = true;
	}

    //文字列を整形する
    string TrimFileName(string fname)
    {
        // Reduces a path to a short display name: cut everything up to the last backslash, then
        // everything from the first dot.
        string str = fname;
        int cutPos = str.LastIndexOf("\\");
        if (cutPos != -1)
        {
            //フォルダまでを切り取り
            str = str.Substring(cutPos + 1);
        }

        cutPos = str.IndexOf(".");
        if (cutPos != -1)
        {
            //拡張子までを切り取り
            str = str.Substring(0, cutPos);
        }

        //１２文字以上やったら切っちゃうもんねー
        if (str.Length > 12)
        {
            // Names longer than 12 characters are cut to 12 and marked with "...". Example:
            // "wrestler_theme_long" becomes "wrestler_the...".
            str = str.Substring(0, 12);
            str += "...";
        }

        return str;
    }

    /// <summary>
    /// Returns true while the list is open. After it closes it applies result_num to the setting
    /// for the highlighted row, saves unless cancelled or unchanged, and destroys the list.
    /// </summary>
    bool Check_Dialog_List()
    {
        var data = SaveData.GetInst();

        if (flg_Dialog_List == false)
        {
            return false;
        }

        if (script_Dialog_List.flg_Active)
        {
            return true;
        }

        // Index 0 means off, windowed or Japanese; any other index means the alternative, and for
        // resolution it is the size index itself.
        int selectedIdx = script_Dialog_List.result_num;

        if (Menu_Depth_Index == 1)
            switch (active_cursor)
            {//コントローラー設定
                case opt_vibration:
                    //0をOFF
                    if (selectedIdx != 0)
                    {
                        data.optionSettings.vibration = true;
                        // Turning vibration on gives a short rumble on the first pad, so the
                        // change can be felt.
                        GamePadMan.SetVibration(PadPort.Pad1, 1.0f, 0.5f);
                    }
                    else
                    {
                        data.optionSettings.vibration = false;
                    }
                    break;

                //入場シーンスキップの設定
                case opt_entrance_scene:
                    if (selectedIdx != 0)
                    {
                        data.optionSettings.isSkipEntranceScene = true;
                    }
                    else
                    {
                        data.optionSettings.isSkipEntranceScene = false;
                    }
                    break;
            }
        else
		if (Menu_Depth_Index == 2)
			switch (active_cursor)
			{
				//スクリーンモードは即時反映
				case opt_screen_mode:
					if (selectedIdx != 0)
					{
						data.optionSettings.screenMode = ScreenMode.FullScreen;
					}
					else
					{
						data.optionSettings.screenMode = ScreenMode.Windowed;
					}

					//フルスクリーンかどうか
					if (data.optionSettings.screenMode == ScreenMode.FullScreen)
					{
						// Screen mode is applied straight away through Screen.fullScreen, not only
						// at the next launch.
						Screen.fullScreen = true;
					}
					else
					{
						Screen.fullScreen = false;
					}

					break;

				//解像度
				case opt_resolution:

					// Applies the resolution index and stores it, so Wakeup_Dialog_List preselects
					// it next time.
					GlobalParam.SetScreenSize(selectedIdx);
					data.optionSettings.ScreenSize = selectedIdx;

					break;

			    //言語設定
			    case opt_language:
				    if (selectedIdx != 0)
				    {
					    SaveData.inst.SetLanguage(Language.EN);
				    }
				    else
				    {
					    SaveData.inst.SetLanguage(Language.JP);
				    }

				    // Relabels every open column and then reloads the guide sprites, because their
				    // images depend on the language.
				    Change_Text();

				    //ガイド再読み込み
				    if (GuideScript != null)
				    {
					    GuideScript.SpriteLoad(true);
					    GuideScript.LoadSprite_OperationGuideButton();
				    }
				    break;

				//V Sync
				case opt_vsync:
					//　切り替え
					if (selectedIdx != 0)
					{
						// V Sync on means one sync per frame (vSyncCount 1), and off means 0. The
						// Online row is greyed the next time Update_Button runs.
						SaveData.inst.optionSettings.V_Sync = true;
					}
					else
					{
						SaveData.inst.optionSettings.V_Sync = false;
					}

					//　垂直同期を反映
					QualitySettings.vSyncCount = SaveData.inst.optionSettings.V_Sync ? 1 : 0;

					//　変更
					Change_Text();
					break;

				case opt_cache:
					//　キャッシュ切替の確認
					if (SaveData.inst.optionSettings.useTextureCache == false && selectedIdx != 0)
					{
						// Changing the cache needs a second confirmation. The list only opens the
						// alert dialog, and the setting changes in Check_Dialog_AlertCache if the
						// player agrees; choosing the current value opens nothing.
						Wakeup_Dialog_Dialog_AlertCache(false);
					}
					if (SaveData.inst.optionSettings.useTextureCache == true && selectedIdx == 0)
					{
						Wakeup_Dialog_Dialog_AlertCache(true);
					}
					break;
			}

		//初期値を弾いなければ
		if (script_Dialog_List.regist_num == script_Dialog_List.result_num)
            script_Dialog_List.flg_Cancel = true;

        //キャンセル以外
        if (script_Dialog_List.flg_Cancel == false)
        {
            // Saves once for whatever setting above changed. Cancelled or unchanged lists write
            // nothing.
            data.Save();
        }

        ////戻る
        Destroy(Obj_Dialog_List);
		Obj_Dialog_List = null;
		script_Dialog_List = null;
		flg_Dialog_List = false;

		return false;
	}

	//　言語入れ替え
	void Change_Text()
	{
		//一時ストック
		var tmpButtonTable = pPointingButtonTable;
		// Relabels every open column in the new language. Column 0 uses Button_Root and deeper
		// columns the current table; the parent of a System column uses the saved Options table.
		pPointingButtonTable = Button_Root;

		for (int i = 0; i < Menu_Depth_Index + 1; ++i)
		{
            // Applies only when the previous column is the Options list hidden behind System.
            // Without the buffer, column 1 would be labelled from Option_System's rows.
            if (Menu_Depth_Index - 1 == i && pPointingButtonTableBuffer != null)
				//コントローラーカーソルコンフリクト防止
				pPointingButtonTable = pPointingButtonTableBuffer;

			for (int j = 0; j < pPointingButtonTable.Count; j++)
			{
				var BUTTON = this.Obj_Button_List[i][j].GetComponent<ButtonSelect>();
				// Labels are rewritten in place on the existing buttons, so cursor positions and
				// column layout stay as they are.
				BUTTON.Set_Label(pPointingButtonTable[j].label_name[(int)SaveData.inst.optionSettings.language], pPointingButtonTable[j].button_type);
			}

			//戻す
			pPointingButtonTable = tmpButtonTable;
		}

		//コメント
		script_ScrollText.SetText(Set_Commentary());
	}

	/// <summary>
	/// Screen position of the highlighted button's right side, used to place the number and list
	/// dialogs. It uses the same -390 / 240 origin, 300-pixel columns and 40-pixel rows as
	/// GenerateButton, plus 245 in x.
	/// </summary>
	Vector3 Get_ButtonPosition()
	{
		//行数と・・・Spriteサイズかよ
		int selected_count = active_cursor;

		float panel_size = 300;											//パネルのサイズ
		float button_size = 40;
		//ここキメウチ
		float padding_x = 245;

		Vector3 pos = Vector3.zero;
		//calc 120+245＝365
		pos.x = -390f;		//-245 - 120
		pos.y = 240f;
		pos.z = 0f;

		Vector3 return_pos = pos;
		// Example: depth 2, height 6 and cursor 1 give x = -390 + 600 + 245 = 455 and y = 240 - 7
		// * 40 = -40.
		return_pos.x += Menu_Depth_Index * panel_size;
		return_pos.x += padding_x;

		//起点
		return_pos.y -= Menu_SelectHeight * button_size;


		////開始地点固定
		//ボタンサイズ分ずらす
		return_pos.y -= selected_count * button_size;


		// The cursor row is added to the column's height offset, so the dialog lines up with the
		// highlighted row.
		return return_pos;
    }

    //キーボードコンフィグ
    void Set_KeyConfig(int pad_no)
	{
		// Loads the gamepad remapping prefab synchronously and starts it for the given port; the
		// menu panel is hidden until Check_KeyConfig closes it.
		GameObject obj = (GameObject)Resources.Load("Interface/Prefab/Dialog_KeyConfig", typeof(GameObject));
		Obj_Dialog_KeyConfig = (GameObject)Instantiate(obj);
		script_Dialog_Key_Config = Obj_Dialog_KeyConfig.GetComponent<Dialog_KeyConfig>();
		script_Dialog_Key_Config.ButtonInit((PadPort)pad_no);
		flg_Config = true;

		// Hiding the whole panel also stops the menu buttons from being hit-tested while
		// remapping.
		Obj_Parent_Plane.SetActive(false);
		if (GuideScript != null) GuideScript.ChangeID(94);

		//終了ダイアログを出さない
		flg_Ignore_QuitDialog = true;

	}

	/// <summary>
	/// Returns true while pad remapping is open. Afterwards it destroys the screen, shows the panel
	/// again, resets the guide text, and saves only when the mapping was changed.
	/// </summary>
	bool Check_KeyConfig()
	{

		if (flg_Config == false) return false;
		if (script_Dialog_Key_Config == null) return false;

		// flg_Modify is read before the destroy below, since the component goes away with its
		// object.
		if (script_Dialog_Key_Config.flg_Active == true) return true;

		bool flg_modify = script_Dialog_Key_Config.flg_Modify;

		Destroy(Obj_Dialog_KeyConfig);
		script_Dialog_Key_Config = null;
		flg_Config = false;

		// The panel comes back and skip_mouse is set, so the pointer's current position does not
		// move the cursor.
		Obj_Parent_Plane.SetActive(true);

		//Text
		string[] modeText = new string[]
		{
			"試合中に使用するコントローラーのボタン割り当てを変更できます。",
			"Configure controller settings."
		};

		if (GuideScript != null) GuideScript.ChangeID(1);
		if (GuideScript != null) GuideScript.SetText(modeText[(int)SaveData.inst.optionSettings.language]);
		skip_mouse = true;

		//キーボードコンフィグを変更したフラグが立っていたらセーブしてやる
		if (flg_modify)
		{
			// Saves only when a mapping changed, so leaving without changes writes nothing.
			SaveData.GetInst().Save();
		}

		//終了ダイアログ表示フラグ
		flg_Ignore_QuitDialog = false;

		return false;
	}

	//キーボードコンフィグ
	void Set_KeyBordConfig()
	{
		// Keyboard remapping uses the same object slot and flg_Config as pad remapping. Only one
		// of the two can be open at a time.
		GameObject obj = (GameObject)Resources.Load("Interface/Prefab/Dialog_KeyBordConfig", typeof(GameObject));
		Obj_Dialog_KeyConfig = (GameObject)Instantiate(obj);
		script_Dialog_KeyBordConfig = Obj_Dialog_KeyConfig.GetComponent<Dialog_KeyBordConfig>();

		flg_Config = true;

		Obj_Parent_Plane.SetActive(false);
		if (GuideScript != null) GuideScript.ChangeID(95);

		//終了ダイアログを出さない
		flg_Ignore_QuitDialog = true;
	}

	/// <summary>
	/// Returns true while keyboard remapping is open. Afterwards it cleans up, saves on change, and
	/// lets Escape open the quit dialog again.
	/// </summary>
	bool Check_KeyBordConfig()
	{

		if (flg_Config == false) return false;
		if (script_Dialog_KeyBordConfig == null) return false;

		if (script_Dialog_KeyBordConfig.flg_Active == true) return true;

		bool flg_modify = script_Dialog_KeyBordConfig.flg_Modify;

		Destroy(Obj_Dialog_KeyConfig);
		script_Dialog_Key_Config = null;
		flg_Config = false;

		Obj_Parent_Plane.SetActive(true);

		//Text
		string[] modeText = new string[]
		{
			"試合中に使用するキーボードのボタン割り当てを変更できます。",
			"Configure keyboard settings."
		};

		if (GuideScript != null) GuideScript.ChangeID(1);
		if (GuideScript != null) GuideScript.SetText(modeText[(int)SaveData.inst.optionSettings.language]);
		skip_mouse = true;

		//キーボードコンフィグを変更したフラグが立っていたらセーブしてやる
		if (flg_modify)
		{
			SaveData.GetInst().Save();
		}

		flg_Ignore_QuitDialog = false;

		return false;
	}


	//　achievementを処理する都合でここに
	void Update_Achievement()
	{
		// Runs once per menu instance after the network layer allows unlocking. Until then it
		// keeps retrying every frame.
		if (flg_Update_Achievement) return;

		if( MonoSingleton<Network>.instance.IsValid_UnlockArchivement() == false ) return;

		// Unlocks each earned achievement among the first 32. Achievements that are already
		// unlocked are sent again.
		for (int i = 0; i < 32; i++)
		{
			if (SaveData.GetInst().achievementUnlocked[i] == true)
			{
				MonoSingleton<Network>.instance.UnlockArchivement((AchievementEnum)i);
			}
		}

		flg_Update_Achievement = true;
	}
	
		//ブツ消し
	bool Check_ScreenSizeView()
	{
		// Returns false, so every ScreenSizeView branch in GenerateButton and UpdateCursor is
		// skipped.
		return false;
	}

	//実績メニューを生成
	void CheckClearRecord()
	{
		// Creates 32 number sprites named "clear_no" + i, faded to 0.2 alpha unless the matching
		// achievement is unlocked. UpdateClearRecord finds them again by those names.
		int rec_MaxCount = 32;

		var text = new GameObject[rec_MaxCount];

		Vector3 pos = new Vector3(-290, -250, 1);	// Ngui上は奥に配置とか、意味が分からんので1固定
		Ngui_Lib.POS ParentPos = Ngui_Lib.POS.CC;

		for ( int i =0 ; i < rec_MaxCount; ++i)
		{
			text[i] = new GameObject();

			// Sprite 18 starts a second row 45 pixels lower. Each sprite is 50 further right, so
			// the first row has 18 entries and the second 14, both starting at x = -240.
			if( i == 18) pos = new Vector3(-290, -295, 1);	// Ngui上は奥に配置とか、意味が分からんので1固定

			pos.x += 50f;
			ngui.create_sprite(text[i], "clear_no" + i, "num" + (i + 1), pos, 1, ParentPos);

			float alpha = 0.2f;
			if (SaveData.GetInst().achievementUnlocked[i] == true)
			{
				alpha = 1.0f;
			}
			// Unlocked entries are drawn at full alpha, so earned and unearned numbers can be told
			// apart.
			Ngui_Lib.change_color_alpha(text[i], alpha);

		}
	}

	//実績メニューを更新
	void UpdateClearRecord()
	{
		float alpha = 0.2f;


		for ( int i =0 ; i < 32; ++i)
		{
			// Looks up each sprite by the name CheckClearRecord gave it and reapplies the alpha,
			// so it needs those sprites to exist.
			var text = GameObject.Find("clear_no" + i);
			alpha = 0.2f;

			if( SaveData.GetInst().achievementUnlocked[i] == true )
			{
				alpha = 1.0f;
			}
			Ngui_Lib.change_color_alpha(text,alpha);

		}
	}

	//デバッグ用ステータスメッセージ
	void Set_DebugMssage( DEBUG_COMMAND cmd )
	{
	}

	//使われてませんがな
	void Test_Make_RingTexture()
	{

		//pttexファイルを読み込みまーす,
		var MatMesh = GameObject.Find("UI_Root/Test_RingMat");	//床と天井は同じマテリアルの模様で無ければとてつもない違和感が襲ってきます
		// Stops quietly when the scene has no test mat object.
		if (MatMesh == null)
		{
			return;
		}

		//Byte列
		string path = Application.dataPath;	// Exeの設置の場合は、xxxxData
		path += "/../Tools/PaintTool/Game/SignboardCraft/sb_mat_design01.pttex";

		//Textureに張り付けよう
		FileStream fsLoad = new FileStream(path + "", FileMode.Open);										//セーブデータ読み込み
		BinaryReader br = new BinaryReader(fsLoad);

		//番号
		br.ReadInt32();
		// The file starts with two integers that are skipped and a third giving the length of the
		// compressed block that follows.
		br.ReadInt32();
		// Reads exactly sizeData bytes of compressed image data, then closes the file before
		// decompressing.
		int sizeData = br.ReadInt32();

		//データ読み取り
		byte[] cdata = br.ReadBytes(sizeData);
		br.Close();
		fsLoad.Close();

		//展開する
		byte[] temp2 = ZipLib.Decompress(cdata);

		//貼る
		texture_RingMat = new Texture2D(1024, 1024);
		// LoadImage replaces the 1024x1024 placeholder with the decoded image's own size and
		// format; Apply uploads it to the GPU.
		texture_RingMat.LoadImage(temp2);
		texture_RingMat.Apply();          //GPUに書き込み

		var ringMat = MatMesh.GetComponent<MeshRenderer>();

		////[0]天井、[1]床、[2]柱カバー、[3]鉄柵カバー、[4]場外の柱　ちなみに設計&コード順を間違えて仕込んでしまったのであしからず…
		//SignBoardCraftの面順と対応してる
		Material[] tmpMat_Ring = ringMat.materials;
		// Renderer.materials returns a copy of the array, so the changed array is assigned back to
		// apply the new texture to material slot 0.
		tmpMat_Ring[0].mainTexture = texture_RingMat;
		ringMat.materials = tmpMat_Ring;
	}

    /// <summary>
    /// Per-frame work once start-up checks are finished. Each Check_ method returns true while its
    /// dialog is open, which ends the frame early, so the menu takes no input while any dialog is
    /// open.
    /// </summary>
    void Update_MenuSelecting()
    {
        Update_Achievement();

        // Dialogs are checked in a fixed order. A dialog opened from another, such as the cache
        // alert opened when a list closes, is picked up by its own check later in the same frame.
        if (Check_DialogOk()) return;
        if (Update_ConfirmationDialog()) return;
        if (Check_Dialog_Num()) return;
        if (Check_Dialog_List()) return;
        if (Check_KeyConfig()) return;
        if (Check_KeyBordConfig()) return;
        if (Check_Dialog_Scroll_Select()) return;
        if (Check_Dialog_AlertCache()) return;

        //　終了ダイアログを表示する
        if (!this.flg_Ignore_QuitDialog && Input.GetKeyDown("escape"))
        {
            WakeupDialog_Confirmation(ConfirmationKind.QuitGame);
            return;
        }

        HiddenCommand_AllMissionClear();

        // Cursor input stops once a destination is chosen, so a second selection cannot overwrite
        // Select_Scene.
        if (!flg_Exit)
        {
            this.UpdateCursor();
        }

        //　シーン終了準備予定
        if (flg_Exit)
        {
            // Runs in the same frame as the choice, so the fade and load start right away.
            this.Transiton_SelectScene();
        }
    }

    /// <summary>
    /// Keeps the pointer visible and the panel scrolling every frame, then advances the start-up
    /// stages; menu input runs only in Selecting.
    /// </summary>
    void Update()
    {
        Cursor.visible = true;

        //パネルスクロールアップデート
        Update_PanelScroll();

        // Typical first visit: CheckDLC finds invalid data and shows a dialog, DLCMessage waits
        // for it to close, CheckSave writes progress, Saving waits for the save to finish, and
        // Selecting begins.
        switch (menuSeq)
        {
            case MenuSeq.CheckUGC:
                // Returns false, so this stage always moves on to CheckDLC.
                if (CheckUGCRestriction())
                {
                    //UGCメッセージ表示
                    reqProgressDataSave = true;
                    menuSeq = MenuSeq.UGCMessage;
                }
                else
                {
                    menuSeq = MenuSeq.CheckDLC;
                }
                break;

            case MenuSeq.UGCMessage:
                // Waits until the OK dialog has closed and been destroyed before moving on.
                if (!Check_DialogOk())
                {
                    menuSeq = MenuSeq.CheckDLC;
                }
                break;

            case MenuSeq.CheckDLC:
                // A true result means saved data was changed and a dialog is up; the change is
                // saved after the dialog.
                if (CheckValidationDLC())
                {
                    //DLC未装着警告
                    reqProgressDataSave = true;
                    menuSeq = MenuSeq.DLCMessage;
                }
                else
                {
                    menuSeq = MenuSeq.CheckSave;
                }
                break;

            case MenuSeq.DLCMessage:
                if (!Check_DialogOk())
                {
                    menuSeq = MenuSeq.CheckSave;
                }
                break;

            case MenuSeq.CheckSave:
                // Only saves when a check changed data; otherwise the menu goes straight to
                // Selecting.
                if (reqProgressDataSave)
                {
                    reqProgressDataSave = false;
                    LeagueTournamentProgressData.Save_ProgressData();
                    menuSeq = MenuSeq.Saving;
                }
                else
                {
                    menuSeq = MenuSeq.Selecting;
                }
                break;

            case MenuSeq.Saving:
                // Holds in Saving until SaveData reports the write finished, so menu input cannot
                // start a new save on top of it.
                if (!SaveData.IsSaving())
                {
                    menuSeq = MenuSeq.Selecting;
                }
                break;

            case MenuSeq.Selecting:
                Update_MenuSelecting();
                break;
        }
    }
}
