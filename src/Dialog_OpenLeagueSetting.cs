/*
 * Runs the open-league setup menu, with eleven buttons for managing entries, choosing the title,
 * ring, venue and referee, opening rule settings and going back, worked by gamepad or mouse. Awake
 * caches the button and label objects and resets the title setting. Start loads the dialog prefabs
 * asynchronously before it enables Update. Each frame, Update polls every child dialog in turn and
 * runs the menu's own fade-in, input and exit sequence only when none of them reports itself open.
 * Opening a dialog sets flg_OpenDialog and/or the scene manager's flg_Dialog_Open, which block
 * input until the matching Check or Update method destroys the dialog and clears them. Choices are
 * written into GlobalParam battle config values and league entry data, and confirming or backing
 * out fades out and loads the league play scene or the main menu.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

using UnityEngine.SceneManagement;
using System.Collections.Generic;

// オープンリーグ設定メニューダイアログ
public class Dialog_OpenLeagueSetting: MonoBehaviour {

	/// <summary>
	/// Number of menu buttons. Indices 0 to 10 follow the Obj_Name order in Awake: 0 confirms
	/// entries, 1 to 4 manage entries, 5 to 8 are title, ring, venue and referee, 9 is rule
	/// settings and 10 goes back.
	/// </summary>
	const int REGIST_BUTTON_MAX = 11;

	/// <summary>
	/// Set in Awake so other components can reach the live menu; a later instance overwrites it.
	/// </summary>
	public static Dialog_OpenLeagueSetting inst;

    private Ngui_Lib ngui;

	/// <summary>
	/// Root of the visible menu. It stays hidden until Start has loaded its prefabs, and its alpha
	/// follows Plane_alpha during the fade-in.
	/// </summary>
	GameObject Obj_Base_Plane;
	public bool flg_ThisActive;

	GameObject[] Obj_Button;
	GameObject[] Obj_Label;

	/// <summary>
	/// True while a dialog opened from this menu is up, and UserInput ignores all input while it is
	/// set. The OK dialog does not set it and relies on the scene manager's flg_Dialog_Open
	/// instead.
	/// </summary>
	public bool flg_OpenDialog; 

	/// <summary>
	/// Current alpha of the base plane, stepped by Update_AlphaAnim and clamped to the range 0 to
	/// 1.
	/// </summary>
	float Plane_alpha;

	GameObject prefab_DialogList;
	GameObject prefab_BattleConfig;
	GameObject prefab_BeltSelect;	

	GameObject Obj_BgPlane;

	/// <summary>
	/// Index of the highlighted button, 0 to 10. It also picks the command Input_Confirm runs and
	/// which list a scroll-dialog result is mapped through.
	/// </summary>
	public int Active_Cursor;

	/// <summary>
	/// Venue names, indexed directly by the VENUE config value.
	/// </summary>
	string[] m_SelectList_Venue;

	public bool flg_Active;
	public bool flg_Cancel;
	public bool flg_Exit = false;
	/// <summary>
	/// Chooses the exit scene once the sequence reaches its last step: false loads league play,
	/// true returns to the main menu.
	/// </summary>
	public bool flg_Return = false;

	/// <summary>
	/// Button the mouse last hovered over. Keeping it means the cursor sound and highlight change
	/// happen once when the pointer enters a button, not every frame.
	/// </summary>
	GameObject Obj_Hit;

	List<RingID> ringList;
	List<RefereeID> SelectList_Referee;

	Guide GuideScript;

	/// <summary>
	/// When a flag is set, that item's list cannot be opened and its label is drawn grey. Start
	/// sets the venue and ring flags from the battle rule.
	/// </summary>
	bool m_flg_NotChange_Title;
	bool m_flg_NotChange_Ring;
	bool m_flg_NotChange_Venue;
	bool m_flg_NotChange_Referee;

	/// <summary>
	/// Step of the Update sequence: 0 fades in, 1 waits for input, 2 waits for the fade-out, 3
	/// starts the scene load.
	/// </summary>
	int Seq;
	/// <summary>
	/// Set from outside to swallow exactly one frame of input; UserInput clears it on the frame it
	/// is consumed.
	/// </summary>
	public bool skipInput;

	Menu_OpenLeague_Setting script_Menu_OpenLeague_Setting;

	/// <summary>
	/// Row of warning_message shown when Check_EntryNum fails: 0 for a half-filled slot, 1 for a
	/// block with fewer than four entries.
	/// </summary>
	int warning_num;

	/// <summary>
	/// Gamepad port for cursor and confirm input, also handed to every child dialog. Cancel is read
	/// from any port.
	/// </summary>
	PadPort padPort = PadPort.Any;

	/// <summary>
	/// Rows are chosen by warning_num and columns by the language value, with Japanese first and
	/// English second.
	/// </summary>
	static string[,] warning_message = new string[,] {
		{ "規定の人数になっていません。\nレスラーをエントリーしてください。", "Not enough participants." },
		{ "リーグ戦の開催には\n４枠以上の参加が必要です。", "At least four teams required\nfor a league." }
	};


    void Awake() {
		// インスタンスの保存
	    inst =this;
		
		// Runs before the ring and referee lists are fetched. The cached lists feed the scroll
		// dialogs, and their positions map scroll results back to IDs.
		GlobalParam.Check_EditRing();
		GlobalParam.Check_EditReferee();
		SelectList_Referee = DataBase.GetRefereeList();
		ringList = DataBase.GetRingList();

		// チャンピオンシップフラグを潰す
		GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE, 0);
		// Title 0 is shown as a non-title match by Update_Element, so the menu opens with no belt
		// selected.
		GlobalParam.flg_TitleMatch_Ready = false;

		flg_Active = true;
	
	    // Hidden so that nothing is drawn until Start finishes loading the prefabs.
	    Obj_Base_Plane =  (transform.Find("BasePlane")).gameObject;
		Obj_Base_Plane.SetActive(false);

		Obj_Button = new GameObject[REGIST_BUTTON_MAX];
        Obj_Label = new GameObject[REGIST_BUTTON_MAX];

		// Scene object names in button-index order. Label_Name below uses the same order, so both
		// arrays must stay aligned with REGIST_BUTTON_MAX.
		string[] Obj_Name = {
			"Button1", "Button8", "Button9", "Button10", "Button11",
			"Button2", "Button3_1", "Button4_1", "Button5_1", "Button6", "Button7"
		};

        string[] Label_Name = {
            "エントリー完了", "未決定枠ランダムエントリー", "エントリー枠入れ替え", "エントリー全解除", "エントリー解除",
            "タイトル選択", "リング", "会場", "レフェリー", "ルールと環境設定", "戻る"
        };

		for (int i = 0; i < REGIST_BUTTON_MAX; i++) {
			Obj_Button[i] = (transform.Find("BasePlane/" + Obj_Name[i])).gameObject;
			Ngui_Lib.AddBoxCollider(Obj_Button[i], 0.0f);

			Obj_Label[i] = (transform.Find("BasePlane/" + Obj_Name[i] + "/Label")).gameObject;
            // English keeps the label text already in the prefab; other languages get the Japanese
            // captions from Label_Name.
            if (SaveData.inst.optionSettings.language == Language.EN) continue;
            Ngui_Lib.setText(Obj_Label[i], Label_Name[i]);

		}

        // For Japanese only, the labels under Button3, Button4 and Button5 (select = 3, 4, 5)
        // receive the ring, venue and referee captions Label_Name[6] to [8]. These objects are
        // separate from Button3_1 to Button5_1, which serve as menu buttons.
        if ((int)SaveData.inst.optionSettings.language == (int)Language.JP) {
            GameObject[] Obj_SelectRing = new GameObject[3];
            for (int i = 0; i < 3; i++) {
                int select = i + 3;
                Obj_SelectRing[i] = (transform.Find("BasePlane/" + "Button" + select + "/Label")).gameObject;
                Ngui_Lib.setText(Obj_SelectRing[i], Label_Name[6 + i]);
            }
        }

		// Needs a Scene_Manager object carrying Menu_OpenLeague_Setting. This menu reads and
		// writes that script's dialog flag, focus side and entry commands throughout.
		GameObject Manager = GameObject.Find("Scene_Manager");
		script_Menu_OpenLeague_Setting = Manager.GetComponent<Menu_OpenLeague_Setting>();

		prefab_Title_Name = (GameObject)Resources.Load("Interface/Prefab/prefab_Title_Name", typeof(GameObject));

		Obj_BgPlane = (transform.Find("BasePlane/BG_Plane")).gameObject;

		m_SelectList_Venue = GlobalParam.GetSelectableVenueList();

		flg_Active = true;

		GameObject obj_guide = GameObject.Find("Guide");
		GuideScript = obj_guide.GetComponent<Guide>();
    }

    IEnumerator Start() {

        // Disabling the component keeps Update from running during the yields below, so no input
        // or dialog polling happens before the prefabs exist.
        enabled = false;
		
        // nguiのコンポーネントを初期化
        ngui = Menu_ResourceManager.Get_Ngui();

		Active_Cursor = 0;

        // The three prefab loads run one after another. Each callback stores the loaded asset,
        // which ends up null if it is missing or is not a GameObject.
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_BattleSetting",
            new Action<object>((object asset) => {
                prefab_BattleConfig = asset as GameObject;
            })
        ));

        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_SelectList",
            new Action<object>((object asset) => {
                prefab_DialogList = asset as GameObject;
            })
        ));

        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/prefab_BeltList",
            new Action<object>((object asset) => {
                prefab_BeltSelect = asset as GameObject;
            })
        ));

		// 会場不可ルール
		if (GlobalParam.m_BattleRule != MatchType.Normal && GlobalParam.m_BattleRule != MatchType.SWA && GlobalParam.m_BattleRule != MatchType.S1)
		{
			// Any rule other than Normal, SWA and S1 locks the venue and forces VENUE to 0, so the
			// venue label shows the first list entry.
			m_flg_NotChange_Venue = true;
			GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.VENUE, 0);
		}

		// リング固定ルールですか
		if (GlobalParam.m_BattleRule == MatchType.Gruesome)
		{
			// Gruesome additionally locks the ring, which Update_Element then shows as fixed grey
			// text.
			m_flg_NotChange_Ring = true;
		}

		// Greys the label of each locked item. Update_Element sets these colours again whenever it
		// runs.
		if (m_flg_NotChange_Title)
		{
			Change_FontColor(Obj_Label[5]);
		}

		if (m_flg_NotChange_Ring)
		{
			Change_FontColor(Obj_Label[6]);
		}

		if ( m_flg_NotChange_Venue)
		{
			Change_FontColor(Obj_Label[7]);
		}

		if (m_flg_NotChange_Referee)
		{
			Change_FontColor(Obj_Label[8]);
		}

		// Paints the buttons for cursor 0 and fills the title, ring, venue and referee labels from
		// the current config.
		ChangeState();
		Update_Element();

        // From here Update runs. The single Update_AlphaAnim call moves the fade to alpha 0.1
        // before the first frame of the sequence.
        Obj_Base_Plane.SetActive(true);
        enabled = true;
        
        Obj_Base_Plane.SetActive(true);
		Update_AlphaAnim(false);
    }

	public void SetPadPort(PadPort pad)
	{
		padPort = pad;
	}

    /// <summary>
    /// Polls the request once per frame and passes the loaded asset, possibly null, to the callback
    /// when done.
    /// </summary>
    IEnumerator LoadAsyncAsset(string path, Action<object> callback) {
        var resReq = Resources.LoadAsync(path);
        while (!resReq.isDone) yield return 0;
        if (callback != null) callback(resReq.asset);
    }

	/// <summary>
	/// Rebuilds the four lock flags from battle mode and rule. In one-night, tournament and
	/// open-league modes, Cage, BarbedWire and Landmine lock the venue, and Gruesome locks both
	/// venue and ring. Battle-royal rules and other combinations leave everything unlocked, and
	/// title and referee are unlocked in every case.
	/// </summary>
	void Check_SelectRule()
	{
		m_flg_NotChange_Title = false;
		m_flg_NotChange_Ring = false;
		m_flg_NotChange_Venue = false;
		m_flg_NotChange_Referee = false;



		switch( GlobalParam.m_BattleMode)
		{
			///////////////////
			// 一夜（正規のみ）
			///////////////////
		case GlobalParam.BattleMode.OneNightMatch:
			switch( GlobalParam.m_BattleRule)
			{
			case MatchType.Normal:
				break;

			case MatchType.Cage:
				m_flg_NotChange_Venue = true;
				break;

			case (MatchType.BarbedWire):
				m_flg_NotChange_Venue = true;
				break;

			case MatchType.Landmine:
				m_flg_NotChange_Venue = true;

				break;

			case MatchType.SWA:
				break;

			case MatchType.Gruesome:
				m_flg_NotChange_Venue = true;
				m_flg_NotChange_Ring = true;
				break;

			case MatchType.S1:
				break;
			}
			break;

			///////////////////
			// トーナメント（正規のみ）
			///////////////////
		case GlobalParam.BattleMode.Tournament:
			switch( GlobalParam.m_BattleRule)
			{
			case MatchType.Normal:
				break;

			case MatchType.Cage:
				m_flg_NotChange_Venue = true;
				break;

			case (MatchType.BarbedWire):
				m_flg_NotChange_Venue = true;
				break;

			case MatchType.Landmine:
				m_flg_NotChange_Venue = true;
				
				break;

			case MatchType.SWA:
				break;

			case MatchType.Gruesome:
				m_flg_NotChange_Venue = true;
				m_flg_NotChange_Ring = true;
				break;

			case MatchType.S1:
				break;
			}
			break;

		///////////////////
		// リーグ全般
		///////////////////
		case GlobalParam.BattleMode.OpenLeague:
			switch( GlobalParam.m_BattleRule)
			{
			case MatchType.Normal:
				break;

			case MatchType.Cage:
				m_flg_NotChange_Venue = true;
				break;

			case (MatchType.BarbedWire):
				m_flg_NotChange_Venue = true;
				break;

			case MatchType.Landmine:
				m_flg_NotChange_Venue = true;
				
				break;

			case MatchType.SWA:
				break;

			case MatchType.Gruesome:
				m_flg_NotChange_Venue = true;
				m_flg_NotChange_Ring = true;
				break;

			case MatchType.S1:
				break;
			}
			break;

		///////////////////
		// バトル・ロイヤル系
		///////////////////
		case GlobalParam.BattleMode.BattleRoyal:
			// Battle-royal rules share the rule field but are read as BattleRule_BR values; none
			// of them sets a lock.
			switch( (GlobalParam.BattleRule_BR)GlobalParam.m_BattleRule)
			{
			case (GlobalParam.BattleRule_BR.Normal):
				break;

			case (GlobalParam.BattleRule_BR.ReadyToWin):

				break;

			case (GlobalParam.BattleRule_BR.Endless):

				break;

			case (GlobalParam.BattleRule_BR.OverTheRope):

				break;

			case GlobalParam.BattleRule_BR.TimeLag:

				break;
			}
			break;
		}
	}

	// オブジェクトに文字色をグレーを適用させたいときに使う
	void Change_FontColor(GameObject obj)
	{
		// Marks an item as not changeable by colouring its label with the system's not-selectable
		// colour.
		UILabel label = obj.GetComponent<UILabel>();

		label.color = GlobalParam.System_NotSelectable;

	}

    /// <summary>
    /// When the menu loses focus, dims the background to 0.75 alpha and raises it to depth 6; when
    /// it regains focus, restores full alpha at depth 1.
    /// </summary>
    public void Set_Active(bool flg) {
        flg_ThisActive = flg;

        UISprite BGSprite = (UISprite)Obj_BgPlane.GetComponent("UISprite");
        if (!flg) {
            Ngui_Lib.change_color_alpha(Obj_BgPlane, 0.75f);
            BGSprite.depth = 6;
        } else {
            Ngui_Lib.change_color_alpha(Obj_BgPlane, 1);
            BGSprite.depth = 1;
        }
    }


    void Set_ScrollText(string str) {
        script_Menu_OpenLeague_Setting.Set_ScrollText(str);
    }

    /// <summary>
    /// Maps cursor 1, 2 and 3 to the random-fill, erase-all and frame-swap commands. Input_Confirm
    /// calls it only with the cursor on 1, so from there it issues random fill.
    /// </summary>
    void SendMessage_TournamentList() {
        switch (Active_Cursor) {
            case 1:
            script_Menu_OpenLeague_Setting.Tournament_Command(Generate_Tournament.COMMAND.SET_RANDOM);
            break;

            case 2:
            script_Menu_OpenLeague_Setting.Tournament_Command(Generate_Tournament.COMMAND.ERASE_ALL);
            break;

            case 3:
            script_Menu_OpenLeague_Setting.Tournament_Command(Generate_Tournament.COMMAND.CHANGE_FRAME);
            break;

        }
    }
    #region アルファアニメ
    /// <summary> アルファ値（PLANE）</summary>
    bool Update_AlphaAnim(bool flg) {

        // Passing false fades in by adding 0.1 per call and reports true once alpha passes 1.
        // Passing true fades out by multiplying by 0.8 and reports true below 0.02, which from 1
        // takes 18 calls (0.8^18 ≈ 0.018). Either end is clamped to exactly 1 or 0 before it is
        // applied.
        bool bRetValue = false;

        if (flg == false) {
            Plane_alpha += 0.1f;

            if (Plane_alpha > 1) {
                bRetValue = true;
                Plane_alpha = 1.0f;
            }
        } else {
            Plane_alpha *= 0.8f;
            if (Plane_alpha < 0.02f) {
                bRetValue = true;
                Plane_alpha = 0.0f;
            }
        }

        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

        return bRetValue;
    }
    #endregion

	/// <summary>
	/// Entry capacity of the current block; button 1 (random fill) is disabled once the block's
	/// registered count equals it.
	/// </summary>
	int registMax;
	public void SetRegistMax(int max)
	{
		this.registMax = max;
	}

	#region 選択状態の変化
	/// <summary> 選択状態の変化 </summary>
	public void ChangeState() {
		// Guide info IDs are consecutive per button, so the cursor index is added to a fixed base.
		if (GuideScript != null)
		{
			GuideScript.SetInfoh((GlobalParam.IFH_VAL)(123 + Active_Cursor));
		}

		// A highlighted selectable button gets the active texture, a selectable one elsewhere gets
		// the off texture, and an unselectable one gets the lit-off texture wherever the cursor
		// is. Its collider state follows the same selectable result.
		for (int i = 0; i < REGIST_BUTTON_MAX; ++i) {

			bool bSelectable = IsBtnSelectable(i);

			if (i == Active_Cursor) {	// 選択

				if (bSelectable)
					ngui.changeTexture(Obj_Button[i], "button_01_active");
				else
					ngui.changeTexture(Obj_Button[i], "button_01_none_lightoff");

			} else {	// 非選択

				if (bSelectable)
					ngui.changeTexture(Obj_Button[i], "button_01_off");
				else
					ngui.changeTexture(Obj_Button[i], "button_01_none_lightoff");
			}
			Ngui_Lib.ChangeWidgetCollider(Obj_Button[i], bSelectable);
		}
	}

	/// <summary>
	/// Buttons 1 to 5 depend on league state. Random fill needs a block that is not full, swap,
	/// erase-all and single removal need at least one registered entry, and title selection is
	/// unavailable for Mixed groups. Indices 0 and 6 to 10 always return true, which keeps the
	/// cursor-skip loops in UserInput from spinning forever.
	/// </summary>
	bool IsBtnSelectable(int btnIdx)
	{
		bool result = true;

		if (btnIdx < 0 || btnIdx >= REGIST_BUTTON_MAX)
		{
			return false;
		}

		switch(btnIdx)
		{
		case 1:
			if (LeagueController.OpenLeague_Get_RegistNum(LeagueKind.Normal, script_Menu_OpenLeague_Setting.Block_No) == registMax)
			{
				result = false;
			}
			break;
		case 2:
		case 3:
		case 4:
			if (LeagueController.OpenLeague_Get_RegistNum(LeagueKind.Normal, script_Menu_OpenLeague_Setting.Block_No) == 0)
			{
				result = false;
			}
			break;
		case 5:
			if (LeagueController.OpenLeague_Data.GroupType == TagType.Mixed)
			{
				result = false;
			}
			break;
		}

		return result;		
	}
	#endregion

	/// <summary>
	/// Opens the list dialog for ring (6), venue (7) or referee (8) unless that item is locked.
	/// Cursor 5 is checked against its lock but opens nothing here.
	/// </summary>
	void Wakeup_ListMenu ()
	{
		// リスト無し
		bool flgList = false;

		switch( Active_Cursor)
		{
		// タイトルマッチ
		case 5:
			if ( m_flg_NotChange_Title == true)
			{
				flgList = true;
			}
			break;
		// リング
		case 6:
			if ( m_flg_NotChange_Ring == true)
			{
				flgList = true;
			}
			break;
		// 会場
		case 7:
			if ( m_flg_NotChange_Venue == true)
			{
				flgList = true;
			}
			break;
		// リフェリー
		case 8:
			if ( m_flg_NotChange_Referee == true)
			{
				flgList = true;
			}
			break;
		}

		// リストメニュー無し
		if (flgList == true)
		{
			return;
		}


		switch( Active_Cursor)
		{
		// リング
		case 6:
			Wakeup_Dialog_Scroll_Select_Ring(ringList);
			break;
		// 会場
		case 7:
			Wakeup_Dialog_List(m_SelectList_Venue);
			break;
		// リフェリー
		case 8:
			Wakeup_Dialog_Scroll_Select_Referee(SelectList_Referee);
			break;
		}

		// ボタンは開いたときにその場で拾ってしまうので回避
		Menu_MouseInput.RegistCancelButton(Obj_Button, false);
	}

	/// <summary>
	/// Checks every block of normal-league entries. A slot not marked entried but still holding any
	/// wrestler ID fails at once with warning 0, and a block with fewer than four entried slots
	/// makes the result false with warning 1. Example: a block with three complete entries and
	/// otherwise empty slots ends with count 3, so confirming shows the four-entry warning.
	/// </summary>
	bool Check_EntryNum()
	{

        int count = 0;
		
        int block = LeagueController.OpenLeague_Data.Block_Num;
        int max = LeagueController.GetMaxEntryPerBlock(-1);

		bool result = true;

		for (int i =0; i < block; i++) {
            GlobalParam.TOURNAMENT_REGIST_DATA[] leagueData = LeagueController.OpenLeague_Data.entryData[0][i];
            count = 0;

			for( int j= 0; j < max; j++) {

				if( leagueData[j].isEntried)
				{
					count++;
                } else {
                    warning_num = 0;
                    if( leagueData[j].wrestler_idx0 != global::WrestlerID.Invalid)
                    {
                        return false;
                    }
                    if( leagueData[j].wrestler_idx1 != global::WrestlerID.Invalid)
                    {
                        return false;
                    }
                    if( leagueData[j].wrestler_idx2 != global::WrestlerID.Invalid)
                    {
                        return false;
                    }
                    if( leagueData[j].wrestler_idx3 != global::WrestlerID.Invalid)
                    {
                        return false;
                    }
                }
			}

            // Set after each block's scan so a count failure reports warning 1; a later block can
            // still return early with warning 0.
            warning_num = 1;
            if (count < 4)
            {
                result = false;
            }
		}

		return result;
    }

	//-------------------------------
	// エリミネーションマッチチェック
	//-------------------------------
	void Check_Elmination()
	{
		// Turns the elimination setting off when it is on and the league is for single wrestlers;
		// other group types keep it.
		if( 0 == GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_ELIMINAION))
		{
			return ;
		}

		if( TagType.Single == LeagueController.OpenLeague_Data.GroupType)
		{
			GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_ELIMINAION, 0);
		}
	}

    #region ユーザー入力系
    /// <summary> ユーザーの入力 </summary>
    bool UserInput() {


		// Returns true only when the menu should close, by a valid entry confirm or by going back.
		// The blocking checks come before mouse handling, so an open dialog swallows clicks as
		// well.
		if( script_Menu_OpenLeague_Setting.flg_Dialog_Open == true)
		{
			return false;
		}

		if (skipInput) {
			skipInput = false;
			return false;
		}

		if (flg_OpenDialog == true) {
			return false;
		}

		if (Mouse_Input()) {
			return true;
		}

		// While focus is on the entry table, that side handles the pad and this menu reacts only
		// to the mouse.
		if (script_Menu_OpenLeague_Setting.flg_ActiveSide == Menu_OpenLeague_Setting.MenuFocus.EntryTable) {
			return false;
		}

        // Bトリガーを押したとき
        if (GamePadMan.IsCancelButtonPushed(PadPort.Any)) {
			// 効果音
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			//--------------
			// 閉じる
			//--------------
			if (Active_Cursor == 10)
			{
				flg_Return = true;
				return true;		// ここでダイアログを閉じないと、もう一回入力受け付けるんだよな。
			}

			// The first cancel jumps the cursor to Back; a second cancel while on Back closes the
			// menu with flg_Return set.
			Active_Cursor = 10;
			ChangeState();
			return false;
		}

		// 上キーが押された時
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp)) {

			// 効果音
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// Wraps from 0 to 10 and keeps stepping past unselectable buttons. Example: with an
			// empty block in a Mixed league, going up from 6 skips 5, 4, 3 and 2 and lands on 1,
			// as long as registMax is not 0.
			Active_Cursor--;
			if (Active_Cursor < 0) {
				Active_Cursor = 10;
			}

			while ( IsBtnSelectable(Active_Cursor) == false)
			{
				Active_Cursor--;
				if (Active_Cursor < 0) {
					Active_Cursor = 10;
				}
			}

			ChangeState();
			return false;
		}
		// 下キー
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)) {
			// 効果音
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// Going down wraps from 10 to 0 and skips disabled buttons the same way.
			Active_Cursor++;
			if (Active_Cursor >= REGIST_BUTTON_MAX) {
				Active_Cursor = 0;
			}

			while ( IsBtnSelectable(Active_Cursor) == false)
			{
				Active_Cursor++;
				if (Active_Cursor >= REGIST_BUTTON_MAX) {
					Active_Cursor = 0;
				}
			}


			ChangeState();
			return false;
		}

        if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm)) {
			// Confirming on a disabled button does nothing and plays no sound.
			if (IsBtnSelectable (Active_Cursor)) {
				//効果音
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				return Input_Confirm ();
			}
		}
		return false;

    }

	/// <summary>
	/// Runs the highlighted button's command. It returns true only for a passing entry check
	/// (flg_Return false, leading to league play) or for Back (flg_Return true).
	/// </summary>
	bool Input_Confirm()
	{
		bool ret = false;

		switch (Active_Cursor)
		{
		///////////////
		// a.確定
		///////////////
		case 0:	

			if( Check_EntryNum() == true) {

				ret = true;
				flg_Return = false;

			} else {

				// Check_EntryNum has already set warning_num to pick the row; the language picks
				// the column.
				Wakeup_DialogOk(warning_message[warning_num, (int)SaveData.inst.optionSettings.language]);

			}

			break;
		///////////////
		// 未決定枠ランダムエントリー
		///////////////
		case 1:	
			// メッセージでやる。Generate_Tournamentのやり方が変わるから
			SendMessage_TournamentList();
			// Repaints the buttons because random fill changes the registered count that buttons 1
			// to 4 depend on.
			ChangeState();
			break;
		///////////////
		// エントリー枠入れ替え
		///////////////
		case 2:	
			script_Menu_OpenLeague_Setting.Wakeup_SwapArrow();
			Menu_MouseInput.RegistCancelButton(Obj_Button, false);
			break;

		///////////////
		// エントリー全解除
		///////////////
		case 3:	
			Wakeup_Dialog_EraseAll();
			break;
		///////////////
		// エントリー解除
		///////////////
		case 4:	
			script_Menu_OpenLeague_Setting.Wakeup_DeleteEntry_OnlyOne();
			Menu_MouseInput.RegistCancelButton(Obj_Button, false);
			break;

		///////////////
		// e.タイトル選択
		///////////////
		case 5:	
			
			Wakeup_Dialog_Select_TitleMatch();
		break;

		///////////////
		// e.リング選択
		///////////////
		case 6:
			
			Wakeup_ListMenu();
			break;
		///////////////
		// f.会場
		///////////////
		case 7:

			Wakeup_ListMenu();
			break;
		///////////////
		// g.レフェリー
		///////////////
		case 8:
			Wakeup_ListMenu();

			break;
		///////////////
		// ルールと環境設定
		///////////////
		case 9:
			Wakeup_BattleConfig();
			break;
		///////////////
		// x.戻る
		///////////////
		case 10:
			ret = true;
			flg_Return = true;
			break;
		}

		return ret;
	}


	///////////////////////////////////////////
	// マウスインプット
	///////////////////////////////////////////
	bool Mouse_Input()
	{
		// Hovering a button moves focus to the menu and the cursor to that button. Clicking also
		// runs Input_Confirm and returns its result.
		if (script_Menu_OpenLeague_Setting.flg_DeleteElement) {
			return false;
		}

		// Clearing Obj_Hit when nothing is hit lets the next hover on the same button count as a
		// new entry.
		if (Menu_MouseInput.Check_HitObject() == false) {
			Obj_Hit = null;
			return false;
		}
		
		for (int i = 0; i < REGIST_BUTTON_MAX; i++)
		{
			if (Obj_Button[i] == Menu_MouseInput.GetHiTObject()) {
				if (Input.GetMouseButtonDown(0)) {
					script_Menu_OpenLeague_Setting.flg_ActiveSide = Menu_OpenLeague_Setting.MenuFocus.Menu;
					script_Menu_OpenLeague_Setting.Update_SelectSide();
					if( Active_Cursor != i)
					{
						Active_Cursor = i;
						ChangeState();
					}
					// 効果音
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

					return Input_Confirm();
				}


				// Handled once per entry into a button. Hovering the already highlighted button
				// only records it; any other button moves the cursor and plays the cursor sound.
				if (Obj_Hit != Menu_MouseInput.GetHiTObject()) {

					script_Menu_OpenLeague_Setting.flg_ActiveSide = Menu_OpenLeague_Setting.MenuFocus.Menu;
					script_Menu_OpenLeague_Setting.Update_SelectSide();

					if( Active_Cursor == i)
					{
						Obj_Hit = Menu_MouseInput.GetHiTObject();
						continue;
					}

					// 効果音
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

					Obj_Hit = Menu_MouseInput.GetHiTObject();
					Active_Cursor = i;
					ChangeState();
				}

				break;
			}
		}
		return false;

	}
#endregion

	AsyncOperation asyncEx = null;
    bool sceneLoadEndFlag = false;

	/// <summary>
	/// Starts the scene load once and holds activation until the fade-out ends and progress reaches
	/// 0.9, where Unity pauses a load that is not yet allowed to activate, then lets it activate.
	/// On the first run sceneLoadEndFlag is set and the coroutine waits on the operation; a run
	/// that finds the flag set clears the stored operation and the flag instead.
	/// </summary>
	IEnumerator LoadNextExclusion(string _scene_name)
	{

		// ロード中かどうかを判断するフラグを読み込み開始時に立てておく
		if ( asyncEx == null) {
			asyncEx = SceneManager.LoadSceneAsync(_scene_name);
		}
 
        //ロードが終わっても自動でシーンが切り替わらないようにする
        asyncEx.allowSceneActivation = false;
 
        /* フェードアウト */
        Fade.GetInst().FadeOut(10, -1);
        while (!Fade.GetInst().IsFadeFinish()){
            yield return new WaitForSeconds(0);
        }
 
        //読み込み率が0.9になるまで待つ
        while (asyncEx.progress < 0.9f){
            yield return new WaitForSeconds(0);
        }
 
        //遷移を受け入れる状態になったら、次シーンに遷移させてよい
        asyncEx.allowSceneActivation = true;
        
		if ( sceneLoadEndFlag	== true) {

			asyncEx = null;
			sceneLoadEndFlag = false;
			yield break;
		}

		sceneLoadEndFlag	= true;
        
        //シーンが今と次で重複しないように
        yield return asyncEx;
	}

	/// <summary>
	/// State for the league name input dialog. Record_Text keeps the last entered name, so
	/// reopening the dialog starts from it.
	/// </summary>
	GameObject Dialog_InputDialog; 

	bool flg_DialogInput = false;

	string Record_Text = string.Empty; 

	Dialog_InputText script_InputDialog;

	//////////////////////////////////////
	// リーグ名入力ダイアログ
	//////////////////////////////////////
	void Generate_InputDialog()
	{
		// Opening sets both dialog-open flags, so neither this menu nor the scene manager reads
		// input until Update_InputDialog closes it.
		int Lng = (int)SaveData.inst.optionSettings.language;

		flg_DialogInput = true;
		Dialog_InputDialog = (GameObject)Instantiate( Resources.Load("Interface/Prefab/Dialog_InputText"));
		script_InputDialog = Dialog_InputDialog.GetComponent< Dialog_InputText > ();
		script_InputDialog.Set_Label("League Name Entry");

		script_InputDialog.Set_Text( Record_Text);

		script_InputDialog.Set_ButtonLabel(StringData.Decide[Lng], StringData.Cancel[Lng]);

		flg_OpenDialog = true;
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = true;
	}
 

	/// <summary>
	/// Returns true while the input dialog is up. Once it closes, keeps its text, destroys it,
	/// clears the flags and writes the text into button 4's label.
	/// </summary>
	bool Update_InputDialog()
	{ 
		if (flg_DialogInput == false) {
			return false;
		}

		if (script_InputDialog.flg_Active) {
			return true;
		}

		// 記録
		Record_Text = script_InputDialog.Get_Text();

		

		script_InputDialog.DeleteElement();
		Destroy( Dialog_InputDialog);
		Dialog_InputDialog = null;
		script_InputDialog = null;
		flg_DialogInput = false;
		
		flg_OpenDialog = false;
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = false;

		// ラベルの更新
		UILabel EntryMethodLabel = Obj_Label[4].GetComponent< UILabel>();
		EntryMethodLabel.text = Record_Text;
		
		return false;

	}

	GameObject prefab_Title_Name;
	GameObject Obj_TitleMatch_Name;
	Dialog_Title_Name script_title_name;
	
	/// <summary>
	/// Opens the rule and environment dialog; Update_BattleConfig then polls it through its static
	/// inst.
	/// </summary>
	void Wakeup_BattleConfig()
	{
		Instantiate(prefab_BattleConfig);
		Dialog_BattleConfig.inst.Init();
		Dialog_BattleConfig.inst.SetPadPort( padPort);
		flg_OpenDialog = true;
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = true;
		GuideScript.ChangeID( 17);
	}

	// ダイアログ待ち
 	bool Update_BattleConfig()
	{
		// Returns true while the dialog is active. After it closes, destroys it and clears the
		// flags, and only for the Normal rule with the tornado flag at 1 does it rewrite
		// controller assignments.
		if (Dialog_BattleConfig.inst == null) {
			return false;
		}

		if (Dialog_BattleConfig.inst.flg_Active == true) {
			return true;
		}

		Destroy( Dialog_BattleConfig.inst.gameObject);

		flg_OpenDialog = false;
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = false;

		GuideScript.ChangeID( 15);

		// 通常ルール以外はトルネード禁止
		if ( GlobalParam.m_BattleRule != MatchType.Normal)
		{
			return false;
		}

		// 観衆から後付けでトルネード受けたか？
		int Tornadoflg = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_TORNADO);

		if( 1 == Tornadoflg)
		{
				// Slots per block are 64 divided by the block count, so 4 blocks give 16. In each
				// slot, partners 1 to 3 on the same controller as partner 0 become COM, stopping
				// at the first partner on a different controller; slots with no controller for
				// partner 0 are skipped.
				int Block_max = LeagueController.OpenLeague_Data.Block_Num;
				int tournament = 64 / Block_max;

				for( int i = 0; i < Block_max; i++) {

					GlobalParam.TOURNAMENT_REGIST_DATA[] leagueData = LeagueController.OpenLeague_Data.entryData[0][i];

					for (int j =0; j < tournament; j++) {

						// 参加しているかどうか
						MenuPadKind ctrlIdx0 = leagueData[j].ctrl_idx0;

						if (ctrlIdx0 == MenuPadKind.Invalid) {
							continue;
						}

						if (ctrlIdx0 != leagueData[j].ctrl_idx1) {
							continue;
						}
						leagueData[j].ctrl_idx1 = MenuPadKind.COM;

						if (ctrlIdx0 != leagueData[j].ctrl_idx2) {
							continue;
						}
						leagueData[j].ctrl_idx2 = MenuPadKind.COM;

						if (ctrlIdx0 != leagueData[j].ctrl_idx3) {
							continue;
						}
						leagueData[j].ctrl_idx3 = MenuPadKind.COM;
					}
				}

				// Redraws the entry list so the COM changes are visible.
				script_Menu_OpenLeague_Setting.Update_ListElement();
				return false;
		}

		return false;
	}

	GameObject Obj_Dialog_List;
	Dialog_List script_Dialog_List;
	bool flg_Dialog_List = false;
	/// <summary>
	/// Opens the plain list dialog, used for venues, with the current VENUE value preselected;
	/// Check_Dialog_List writes the chosen index back.
	/// </summary>
	void Wakeup_Dialog_List(string[] list_str)
	{
		Obj_Dialog_List = (GameObject)Instantiate( prefab_DialogList);

		script_Dialog_List = Obj_Dialog_List.GetComponent< Dialog_List > ();
		script_Dialog_List.SetPadPort( padPort);

		int num = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.VENUE);

		script_Dialog_List.Set_List( list_str, num);

		script_Dialog_List.Change_Size(230);

		Vector3 pos = new Vector3(250, 82);
		script_Dialog_List.Set_Position(pos);

		flg_OpenDialog = true;
		flg_Dialog_List = true;
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = true;
	}

	/// <summary>
	/// Refreshes the title, ring, venue and referee labels from the battle config. Title numbers
	/// are 1-based into BeltData_List, so TITLE 2 shows titleMatch_Data[BeltData_List[1]], and 0
	/// shows the non-title text. A locked ring shows fixed grey text instead of the configured ring
	/// name.
	/// </summary>
	void Update_Element()
	{
		int TitleNo = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE);
		RingID RingNo = (RingID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.RING);
		int VenueNo = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.VENUE);
		RefereeID RefereeNo = (RefereeID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.REFEREE);
		
		// タイトル選択
		UILabel label;
		label = Obj_Label[5].GetComponent< UILabel>();

		if (TitleNo == 0) {
			string[] strTmp = {
				"ノンタイトルマッチ",
				"Non-Title Match"
			};
			label.text = strTmp[(int)SaveData.inst.optionSettings.language];
		} else {
			label.text = SaveData.inst.titleMatch_Data[GlobalParam.BeltData_List[TitleNo-1]].titleName;
		}
		label.color = Color.white;

		// リング選択
		label = Obj_Label[6].GetComponent< UILabel>();
		if (m_flg_NotChange_Ring) {
			label.text = "Dodecagon";
			label.color = GlobalParam.System_NotSelectable;
		} else {
			label.text = DataBase.GetRingName(RingNo);

			label.color = Color.white;
		}

		// 会場選択
		label = Obj_Label[7].GetComponent< UILabel>();
		// VENUE is used directly as an index into the selectable venue list.
		label.text = m_SelectList_Venue[VenueNo];
		if (m_flg_NotChange_Venue) {
			label.color = GlobalParam.System_NotSelectable;
		} else {
			label.color = Color.white;
		}

		// レフェリー選択
		label = Obj_Label[8].GetComponent< UILabel>();
		RefereeParam refereeParam = DataBase.GetRefereeParam(RefereeNo);
		// A referee with no parameters leaves the previous label text in place.
		if (refereeParam != null) {
			label.text = refereeParam.name;
		}
		label.color = Color.white;

	}

	/// <summary>
	/// Returns true while the list is open. On close, a non-cancelled choice becomes the new VENUE
	/// and the labels refresh; then the dialog is destroyed and both open flags are cleared.
	/// </summary>
	bool Check_Dialog_List()
	{
		if (flg_Dialog_List == false) {
			return false;
		}

		if (script_Dialog_List.flg_Active) {
			return true;
		}
 
		if (script_Dialog_List.flg_Cancel == false) {
			int ResultNum = script_Dialog_List.result_num;

			GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.VENUE, ResultNum);
			
			Update_Element();
		}


	 
		Destroy(Obj_Dialog_List);
		Obj_Dialog_List	= null;
		script_Dialog_List	= null;
		flg_Dialog_List = false;
		flg_OpenDialog = false;
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = false;
		return false;
	}

	GameObject Obj_Dialog_EraseAll;
	Dialog_Select script_Dialog_EraseAll;
	bool flg_Dialog_EraseAll = false;
	/// <summary>
	/// Asks for confirmation before clearing entries; Check_Dialog_EraseAll acts on the answer.
	/// </summary>
	void Wakeup_Dialog_EraseAll()
	{
		int Lng = (int)SaveData.GetLanguage();
		Obj_Dialog_EraseAll = (GameObject)Instantiate(Resources.Load("Interface/Prefab/Dialog_Select", typeof(GameObject)));

		script_Dialog_EraseAll = Obj_Dialog_EraseAll.GetComponent< Dialog_Select > ();
		script_Dialog_EraseAll.SetPadPort( padPort);

		// ラベル作成
		string[] Label_Str = { 
            "現在のエントリーを全て消去します。\nよろしいですか？",
			"Delete all entries?"
		};
		
		script_Dialog_EraseAll.Set_Label(Label_Str[Lng]);

		script_Dialog_EraseAll.Set_ButtonLabel(StringData.Decide[Lng], StringData.Cancel[Lng]);

		flg_Dialog_EraseAll = true;
		flg_OpenDialog = true;
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = true;
	}

	/// <summary>
	/// On a yes answer, clears every slot of every block in the normal league and refreshes the
	/// entry names. On either answer, destroys the dialog and calls ChangeState, because buttons 1
	/// to 4 depend on the entry count.
	/// </summary>
	bool Check_Dialog_EraseAll()
	{
		if (flg_Dialog_EraseAll == false) {
			return false;
		}

		if (script_Dialog_EraseAll.flg_Active) {
			return true;
		}

		flg_Exit = false;
		
		if (script_Dialog_EraseAll.GetResult()) {

			int Block_max = LeagueController.OpenLeague_Data.Block_Num;
			int tournament = LeagueController.GetMaxEntryPerBlock(-1);


			for( int i = 0; i < Block_max; i++) {

				for (int j =0; j < tournament; j++) {
					LeagueController.OpenLeague_Data.ClearEntry( LeagueKind.Normal, (LeagueBlock)i, j);
				}

			}

			
			script_Menu_OpenLeague_Setting.script_Generate_Tournament.Update_EntryName(TagType.Unknown);
			

		}

		Destroy(Obj_Dialog_EraseAll);
		Obj_Dialog_EraseAll	= null;
		script_Dialog_EraseAll	= null;
		flg_Dialog_EraseAll = false;
		flg_OpenDialog = false;
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = false;

		ChangeState();

		return false;
	}

	GameObject Obj_Dialog_Scroll_Select;
	Dialog_ScrollSelect scroll_select;
	bool flg_Dialog_scroll_select = false;

	/// <summary>
	/// Adds a scroll-select component to the scene manager object and fills it with ring names. The
	/// cursor starts on the configured ring, or on the first entry when that ring is not in the
	/// list (IndexOf gives -1).
	/// </summary>
	void Wakeup_Dialog_Scroll_Select_Ring(List<RingID> ring_list)
	{
		GameObject Manager = GameObject.Find("Scene_Manager");

		Manager.AddComponent< Dialog_ScrollSelect >();
		scroll_select = Manager.GetComponent< Dialog_ScrollSelect >();
		scroll_select.SetPadPort( padPort);

		RingID idx = (RingID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.RING);
		int CursorPos = ring_list.IndexOf(idx);
		if (CursorPos < 0)
		{
			CursorPos = 0;
		}

		scroll_select.Set_CurosrPos(CursorPos);

		Vector3 pos = new Vector3(300, -36, 0);
		scroll_select.SetPosition(pos);

		string[] str = new string[ring_list.Count];
		for (int i = 0; i < ring_list.Count; i++)
		{
			str[i] = DataBase.GetRingName(ring_list[i]);
		}
		scroll_select.CreateButton(str, 270);

		flg_OpenDialog = true;
		flg_Dialog_scroll_select = true;
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = true;
	}

	/// <summary>
	/// Works like the ring version but for referees, placed lower. A referee with no parameters
	/// shows as an empty entry, so list positions still match SelectList_Referee.
	/// </summary>
	void Wakeup_Dialog_Scroll_Select_Referee(List<RefereeID> refe_list)
	{
		GameObject Manager = GameObject.Find("Scene_Manager");

		Manager.AddComponent< Dialog_ScrollSelect >();		// コンポーネント追加
		scroll_select = Manager.GetComponent< Dialog_ScrollSelect >();
		scroll_select.SetPadPort( padPort);
		
		RefereeID idx = (RefereeID)GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.REFEREE);
		int CursorPos = refe_list.IndexOf(idx);
		if (CursorPos < 0)
		{
			CursorPos = 0;
		}

		scroll_select.Set_CurosrPos(CursorPos);

		Vector3 pos = new Vector3(300, -116, 0);
		scroll_select.SetPosition(pos);


		string[] str = new string[refe_list.Count];
		for (int i = 0; i < refe_list.Count; i++)
		{
			RefereeParam referee = DataBase.GetRefereeParam(refe_list[i]);
			string nameStr = string.Empty;
			if (referee != null) {
				nameStr = referee.name;
			}
			str[i] = nameStr;
		}
		scroll_select.CreateButton(str, 270);

		flg_OpenDialog = true;
		flg_Dialog_scroll_select = true;
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = true;
	}

	/// <summary>
	/// On close, the chosen position maps through ringList when the cursor is on 6 and through
	/// SelectList_Referee otherwise, so Active_Cursor must not change while the dialog is open;
	/// input stays blocked by flg_OpenDialog meanwhile. The component is then removed from the
	/// scene manager.
	/// </summary>
	bool Check_Dialog_Scroll_Select()
	{
		if (flg_Dialog_scroll_select == false) {
			return false;
		}

		if (scroll_select.flg_Active) {
			return true;
		}

		if (scroll_select.flg_Cancel == false) {

			int idx = scroll_select.result;

			if (Active_Cursor == 6)
			{
				GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.RING, (int)ringList[idx]);
			}
			else
			{
				GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.REFEREE, (int)SelectList_Referee[idx]);
			}

			Update_Element();
		}

		GameObject Manager = GameObject.Find("Scene_Manager");

		Destroy(Manager.GetComponent< Dialog_ScrollSelect>());
		Obj_Dialog_List	= null;
		scroll_select	= null;
		flg_OpenDialog = false;
		flg_Dialog_scroll_select = false;
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = false;
		return false;
	}

	GameObject Obj_DialogOk;
	Dialog_OK script_DialogOK;
	bool flg_Dialog_Ok = false;
	//-----------------------------
	// 解説ダイアログ
	//-----------------------------
	void Wakeup_DialogOk(string text)
	{
		// Shows a message with a single OK button. Unlike the other dialogs it sets only the scene
		// manager's flag, which still blocks UserInput.
		Obj_DialogOk = (GameObject)Instantiate(Resources.Load("Interface/Prefab/Dialog_Ok", typeof(GameObject)));
		script_DialogOK = Obj_DialogOk.GetComponent< Dialog_OK > ();

		script_DialogOK.SetPadPort( padPort);
		script_DialogOK.Set_Label(text);
		flg_Dialog_Ok = true;
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = true;
	}

	/// <summary>
	/// Returns true while the OK dialog is up, then destroys it and clears the scene manager's
	/// flag.
	/// </summary>
	bool Check_DialogOk()
	{
		if (flg_Dialog_Ok == false) {
			return false;
		}

		if (script_DialogOK.flg_Active) {
			return true;
		}
		

		Destroy(Obj_DialogOk);
		Obj_DialogOk	= null;
		script_DialogOK	= null;
		flg_Dialog_Ok = false;
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = false;

		return false;
	}



	/// <summary>
	/// Does nothing for Mixed groups. Otherwise, instantiates the belt list under the dialog
	/// camera, refreshes BeltData_List and opens the list on the current title.
	/// </summary>
	void Wakeup_Dialog_Select_TitleMatch()
	{
		// ベルト選択画面に移る

		if (LeagueController.OpenLeague_Data.GroupType == TagType.Mixed)
		{
			return;
		}


        Transform parent = GameObject.Find("UI_DialogCamera").transform;
        GameObject Manager = Instantiate(prefab_BeltSelect, parent);
        Manager.transform.localPosition = Vector3.zero;
        Manager.transform.localScale = Vector3.one;

		int titleNo = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE);

		GlobalParam.Get_BeltData_List();

		Dialog_Select_TitleMatch.inst.Init(Dialog_Select_TitleMatch.MenuType.Normal, GlobalParam.BeltData_List, null, titleNo, true, false, true);
		Dialog_Select_TitleMatch.inst.SetPadPort( padPort);
		script_Menu_OpenLeague_Setting.flg_Dialog_Open = true;
		GuideScript.ChangeID( 16);
	}

	/// <summary>
	/// Polls the belt dialog result: -2 means still open, -1 means cancelled, and any other value
	/// is the new title number.
	/// </summary>
	bool Check_Dialog_Select_TitleMatch()
	{
		if (Dialog_Select_TitleMatch.inst == null) {
			return false;
		}

		int TitleNo = Dialog_Select_TitleMatch.inst.GetResult();
		switch (TitleNo) {
		case -2:
			return true;
		case -1:
			script_Menu_OpenLeague_Setting.flg_Dialog_Open = false;
			break;
		default:
			// タイトル戦か通常戦かで変わるけどね
			// 全く別なタイトル戦試合に移った時も変わる
			int befTitle = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE);
			// befTitle is kept to tell whether the title actually changed.
			GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TITLE, TitleNo);

			if (TitleNo == 0) 
			{
				GlobalParam.TitleMatch_BeltData = null;
			}
			else
			{
				GlobalParam.TitleMatch_BeltData = SaveData.inst.titleMatch_Data[ GlobalParam.BeltData_List[ TitleNo-1]];
			}

			// The league stores the belt's position in the saved title list, not the 1-based title
			// number.
			LeagueController.OpenLeague_Data.Belt_No_League = (int)SaveData.inst.titleMatch_Data.IndexOf(GlobalParam.TitleMatch_BeltData);


			// タイトル戦を選んだ場合は、エントリーをリセットする
			if (TitleNo != 0)
			{
				// Picking any non-zero title, even the same one again, clears all entries of every
				// block.
				int Block_max = LeagueController.OpenLeague_Data.Block_Num;
				int tournament = LeagueController.GetMaxEntryPerBlock(-1);

				for( int i = 0; i < Block_max; i++) {

					for (int j =0; j < tournament; j++) {
						LeagueController.OpenLeague_Data.ClearEntry( LeagueKind.Normal, (LeagueBlock)i, j);
					}

				}

				script_Menu_OpenLeague_Setting.script_Generate_Tournament.Update_EntryName(TagType.Unknown);
			}


			// 強制タッグ混乱の項目を入れるのは面倒なので、設定を元に戻しておく
			GlobalParam.Check_EditRing();
			GlobalParam.Check_EditReferee();
			GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TagType, (int)LeagueController.OpenLeague_Data.GroupType);


			int pointvalue = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.POINT_TYPE);
			if( pointvalue < 0)
			{
				GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.POINT_TYPE, 1);
			}

			Update_Element();
			Set_TitleMatch_Name();
			// When the title changed, the OK dialog takes over and keeps flg_Dialog_Open set;
			// otherwise the flag is cleared here.
			if (befTitle != TitleNo) {
				Wakeup_DialogOk(StringData.MatchEntry_ChangeSettings[(int)SaveData.inst.optionSettings.language]);
			}
			else {
				script_Menu_OpenLeague_Setting.flg_Dialog_Open = false;
			}

            break;
		}

        // Reached on cancel and on a choice, so the belt dialog is destroyed in both cases.
        Destroy(Dialog_Select_TitleMatch.inst.gameObject);
		GuideScript.ChangeID( 15);

		return false;
	}

	/// <summary>
	/// Replaces the on-screen title name panel. Any previous panel is destroyed first, and a new
	/// one is created under the UI camera only when a belt is selected.
	/// </summary>
	void Set_TitleMatch_Name()
	{
		

		if ( Obj_TitleMatch_Name != null)
		{
			Destroy( Obj_TitleMatch_Name);
			script_title_name = null;
		}

		if ( GlobalParam.TitleMatch_BeltData == null)
		{
			return;
		}

		Obj_TitleMatch_Name = GameObject.Instantiate(prefab_Title_Name);
		Obj_TitleMatch_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
		Obj_TitleMatch_Name.transform.localPosition = Vector3.zero;
		Obj_TitleMatch_Name.transform.localScale = Vector3.one;
		script_title_name = Obj_TitleMatch_Name.GetComponent<Dialog_Title_Name>();

		string titleData = GlobalParam.TitleMatch_BeltData.titleName;

		script_title_name.Set_TitleMatch_Name(titleData);
		script_title_name.Set_TitleMatch_NamePosition( new Vector3(292, 183, 0));
		script_title_name.Set_TitleMatch_FrameSize(420, 65);
	}

	/// <summary>
	/// Each Check or Update call returns true while its dialog is still open, which ends the frame
	/// before the menu sequence runs.
	/// </summary>
	void Update()
	{
		if (Update_InputDialog()) {
			return;
		}

		if (Update_BattleConfig()) {
			return;
		}

		if (Check_Dialog_List()) {
			return;
		}

		if (Check_Dialog_EraseAll()) {
			return;
		}

		if (Check_DialogOk()) {
			return;
		}

		if (Check_Dialog_Scroll_Select()) {
			return;
		}

		if (Check_Dialog_Select_TitleMatch()) {
			return;
		}



		switch (Seq) {
		///////////////////////
		// 開始待ち
		///////////////////////
		case 0:

			// The fade-in runs every frame until Update_AlphaAnim reports that alpha reached 1.
			if (Update_AlphaAnim(false)) {
				Seq++;
			}

			break;

		///////////////////////
		// ユーザーの操作待ち
		///////////////////////
		case 1:

			if (UserInput()) {
				// Both exit paths fade the screen out before the scene load.
				Fade.inst.FadeOut(10, -1);
				Seq++;
			}

			break;

		///////////////////////
		// 終了待ち
		///////////////////////
		case 2:

			// Once the fade finishes, the config choices are saved. flg_Active is cleared only
			// when continuing to league play.
			if (Fade.inst.IsFadeFinish()) {

				// 前回の選択肢を記憶させる
				GlobalParam.Save_ConfigData(true);

				//キャンセル系なので復帰先を変える
				if (flg_Return == false)
				{
					flg_Active = false;
				}
				Seq++;
			}
			break;
		case 3:
			// Once a load has started, asyncEx stays set, so this step does nothing on later
			// frames.
			if (asyncEx != null) { break; }
				
			if (flg_Return == false) {

				// League state is initialised before the play scene loads; going back clears the
				// selected belt instead.
				LeagueController.InitLeague();
				StartCoroutine("LoadNextExclusion", "Scene_OpenLeaguePlay");

			} else {
				StartCoroutine("LoadNextExclusion", "Scene_MainMenu");
				GlobalParam.TitleMatch_BeltData = null;
			}

			break;

		}

	}
}
