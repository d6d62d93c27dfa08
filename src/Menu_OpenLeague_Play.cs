/*
 * Drives the league-table screen of an open league, covering the normal league, the final league
 * and story-mode leagues. Awake picks the next match card from LeagueController and starts the
 * music, Start builds the menu buttons, and the first Update builds the table and puts the cursor
 * on that card. After that, Update runs the Seq state machine: menuFocus routes pad input to the
 * menu, the table or the block switcher, open dialogs block input, and each choice ends in a fade
 * and a scene load. Shared state lives in the static LeagueController.OpenLeague_Data and
 * matchCard, and SetStoryModeData rebuilds both from story save data.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_OpenLeague_Play : MonoBehaviour {
	
	// 1ページに表示する要素数
	int PLATE_MAX = 64;
	/// <summary>
	/// DISP_PLATE_MAX is reloaded from the registered entry count of the shown block and is the
	/// wrap limit for table cursor moves. PLATE_MAX above is reset in Awake from Block_Num and
	/// bounds entry indexes.
	/// </summary>
	int DISP_PLATE_MAX = 64;

	/// <summary>
	/// State of the Update state machine. Its first value, Init, is the default, so the first
	/// Update builds the table.
	/// </summary>
	SeqEnum			Seq;
	int				language;

	public enum MenuFocus {
		LeagueTable = 0,
		Menu,
		ChangeBlock
	};

	/// <summary>
	/// Selects which of Update_Input_Menu, Update_Input_LeagueTable or Update_Input_BlockChange
	/// handles pad input each frame. ChangeFocus sets it and greys the menu buttons unless it is
	/// Menu.
	/// </summary>
	public MenuFocus menuFocus = MenuFocus.Menu;
	/// <summary>
	/// Seconds added up while auto progress may advance. Reaching 2.0 starts the next match, and
	/// cancelling auto progress with the Cancel button resets it to 0.
	/// </summary>
	float autoProgressWaitTimer;
	/// <summary>
	/// Update_MenuSelecting counts this down by frame time and clamps it at 0. The auto-advance
	/// timer only runs when it is exactly 0.0.
	/// </summary>
	float InputDelay_AutoProgress;			// 自動進行ボタン押下後、キーボード操作できない様にするためのディレイ

	public Font m_font;
	/// <summary>
	/// Set when no next match card exists or the final tournament flag is on. It makes Start use
	/// the finished menu layout (Final tournament, Ranking, Quit), and a confirmed advance then
	/// goes to the final tournament scene instead of a match.
	/// </summary>
	bool isAllMatchFinished;
	/// <summary>
	/// Entry indexes of the two sides of the next match, copied from matchCard in Awake. When the
	/// player picks a cell, Set_BattleParam replaces them with the cursor pair and sorts them so
	/// the first is the smaller.
	/// </summary>
	int battle_ready_no1;
	int battle_ready_no2;
	/// <summary>
	/// Destination chosen before the fade-out: flg_Next leads to a match or the final tournament
	/// scene, flg_Exit to the main menu. TransitToNextScene checks flg_Next first.
	/// </summary>
	bool flg_Exit;
	bool flg_Next;

	/// <summary>
	/// Block whose table is shown. Block switches move it, and Set_BattleParam copies it to
	/// currentBlock when a match starts.
	/// </summary>
	LeagueBlock League_PageNo;
	LeagueBlock StoryPlayer_PageNo;			// ストーリー主人公のいるブロック
	/// <summary>
	/// Slots in the story block of the first and second wrestlers of the next story match. On the
	/// story player's block in story mode, these two slots replace the cursor pair on the name
	/// plates.
	/// </summary>
	int StoryPlayer_Idx;
	int StoryPlayer_Idx2;					// 主人公の戦うリスト上の選手の添え字

	WrestlerDraw		script_WrestlerDraw;

	/// <summary>
	/// True while the table cursor sits on an unplayed pairing. Set_BattleParam then uses the
	/// cursor pair instead of battle_ready_no1/2, unless auto progress is on.
	/// </summary>
	bool flg_NextMatch_Correct;
	GameObject Obj_WrestlerName_Left;
	GameObject Obj_WrestlerName_Right;
	GameObject Obj_Blue_Name;
	GameObject Obj_Red_Name;
	GameObject Obj_BlockBasePlate;

	Guide				GuideScript;
	GameObject 			mouseHitObj;
	/// <summary>
	/// Index into Obj_SelectMenu, kept within 0..SELECT_MAX-1 by the input handlers.
	/// List_Cursor_Pos_X and _Y are the column and row entry indexes in the shown block's table.
	/// </summary>
	int 				Menu_Cursor_Pos;
	int 				List_Cursor_Pos_X;
	int					List_Cursor_Pos_Y;

	/// <summary>
	/// Frames Update_MenuSelecting waits before it starts the fade-in. fadeInAfterFlag records that
	/// the fade-in has started; input handling begins once the fade has finished.
	/// </summary>
	int					fadeInAfterWait;
	bool				fadeInAfterFlag;

	Ngui_Lib			ngui;

	ScpMsg		m_msg;
	ScrollText			script_ScrollText;
	public Dialog_OpenLeague_EntryList script_Dialog_OpenLeague_EntryList;
	GameObject			preafab_EntryPlate ;

	GameObject[] Obj_SelectMenu;
	GameObject Obj_BlockName;
	GameObject Obj_BlockButton_Left;
	GameObject Obj_BlockButton_Right;

	/// <summary>
	/// Number of live menu buttons. Start lowers it to 2 in story mode and to 3 once all matches
	/// are finished, which leaves the later Obj_SelectMenu slots null, so every loop over the menu
	/// stops at SELECT_MAX.
	/// </summary>
	int SELECT_MAX = 4;
	bool flg_ChangePage;
	GameObject Obj_Title;
	GameObject Obj_SubTitle;

	/// <summary>
	/// When true, Update_Input still handles mouse hits and stops list scrolling, but it ignores
	/// all pad commands.
	/// </summary>
	public bool flg_Dialog_Open = false;

	GameObject 			Obj_Dialog_Exit;
	Dialog_Select		script_Dialog_Exit;
	bool flg_Dialog_Exit;

	Dialog_OK			dialogOK;

	// オートプレイ ON OFFアイコン
	GameObject icon_AutoCancel;

	bool flg_ChangeBlock;

	/// <summary>
	/// Frames left before saving starts. Select_Menu sets it to 7 and DispSavingWindow takes one
	/// off each frame, so Save_ProgressData runs on the seventh frame after the saving dialog
	/// appears.
	/// </summary>
	int msgWait;

	GameObject prefab_Title_Name;
	GameObject Obj_TitleMatch_Name;
	Dialog_Title_Name script_title_name;
	/// <summary>
	/// Seconds left before a block arrow returns from its pressed texture. Update_ChangeButton
	/// counts them down.
	/// </summary>
	float Timer_button_Left = 0f;
	float Timer_button_Right = 0f;

	Generate_OpenLeagueList script_Generate_OpenLeagueList;
	private int[] IssueTable;

	GameObject[] Obj_Tournament;
	GameObject Obj_Title_Name;

	/// <summary>
	/// Pending scene load. While it is non-null, Select_Menu and TransitToNextScene skip new load
	/// requests, and LoadNextExclusion reuses it instead of starting another load.
	/// </summary>
	private AsyncOperation asyncEx;
	/// <summary>
	/// Toggled by LoadNextExclusion. The first run to reach activation sets it and waits on the
	/// load; a later run that finds it set clears both it and asyncEx.
	/// </summary>
	private bool sceneLoadEndFlag = false;

	GameObject 			Obj_Dialog_Ranking;
	Dialog_Ranking		script_Dialog_Ranking;
	bool flg_Dailog;

    /// <summary>
    /// Port passed to GamePadMan for every button read and to each dialog spawned here.
    /// </summary>
    private PadPort padPort = PadPort.Any;

	/******************************************************************************
 	*	初期化
	*******************************************************************************/
	public enum ArrowAnm {
		Left,
		Right
	}


	/// <summary>
	/// Runs before Start and fixes the match state. It loads story league data when needed, chooses
	/// the next match card, or marks the league stage finished, and it sets PLATE_MAX from the
	/// block count. Start and the first Update depend on these results.
	/// </summary>
	void Awake()
	{
		// Story mode reads PadPort.Any; the other modes read PadPort.All.
		if (GlobalParam.IsStoryMode())
			padPort = PadPort.Any;
		else
			padPort = PadPort.All;

		// Cast to int and used directly as the index into each two-language string table here. 0
		// picks the Japanese text.
		language = (int)SaveData.GetLanguage();

		// マウスカーソルの表示を復帰
		UnityEngine.Cursor.visible = true;
		
		// BGMの停止
		Menu_SoundManager.StopBGM();
		// オープンリーグのBGM
		if (GlobalParam.IsStoryMode() == true) {
			// Story mode loops a fixed story track; the other modes loop the match-interval
			// progress track.
			Menu_SoundManager.Change_BGM_Story( "BGIN_001", false, false );
			Menu_SoundManager.Play_BGM( Menu_SoundManager.SYSTEM_SOUND.BGM_STORY, Menu_SoundManager.PLAY_TYPE.LOOP );
		} else {
			Menu_SoundManager.Change_BGM_Progress( MenuBGM.MATCH_INTERVAL, false, false );
			Menu_SoundManager.Play_BGM( Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP );
		}
		
		// スクロールテキストの取得
		GameObject guideObj = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label");
		script_ScrollText = guideObj.GetComponent<ScrollText>();
		
		
		Obj_BlockName = GameObject.Find("Obj_BlockName");
		Obj_BlockButton_Left = GameObject.Find("Obj_BlockButtonLeft");
		// Colliders let mouse hit tests return the block arrows, which Block_Select_Mouse_Input
		// compares by reference.
		Ngui_Lib.AddBoxCollider(Obj_BlockButton_Left, -30);
		Obj_BlockButton_Right = GameObject.Find("Obj_BlockButtonRight");
		Ngui_Lib.AddBoxCollider(Obj_BlockButton_Right, -30);

		// リストビューの呼び出し
		GameObject Scene_Manager = GameObject.Find("Scene_Manager");
		// Script GetComponent
		
		Obj_BlockBasePlate = GameObject.Find("Obj_BlockName/Obj_BlockBasePlane");
		Ngui_Lib.AddBoxCollider(Obj_BlockBasePlate, 0);

		Vector3 pos = new Vector3( 0, 0, -10 );
		// The base plate's collider is moved to z -10. It gets offset 0, while the arrows and menu
		// buttons get -30.
		Ngui_Lib.ChangeWidgetColliderPosition( Obj_BlockBasePlate, pos );

		script_WrestlerDraw = Scene_Manager.GetComponent<WrestlerDraw>();

		// Invalid means no story block was found. Outside story mode it stays Invalid.
		StoryPlayer_PageNo = LeagueBlock.Invalid;
		if( GlobalParam.IsStoryMode() == true ) {
			// fight_no 0 rebuilds the results only from the saved route bytes, without applying
			// the current fight.
			SetStoryModeData(SaveData.story_work.m_leag_id, 0);

			// ストーリー主人公のリーグ表での位置を調べ、StoryPlayer_PageNo, StoryPlayer_Idx, StoryPlayer_Idx2 をセットします。

			StoryTournamentLeagueSetting leagueSetting =
				StoryMatchSettingManager.inst.GetStoryTournamentLeagueSetting( SaveData.story_work.m_leag_id );

			int num_entry_in_block = leagueSetting.leagueEntryNumInOneBlock;

			OPENLEAGUE_DATA data = LeagueController.OpenLeague_Data;

			// Scans the blocks in order and stops at the first block that holds the story player.
			// Only the first leagueEntryNumInOneBlock slots of each block are checked.
			for (int i = 0, i_Max = data.Block_Num; i < i_Max; i++) {
				GlobalParam.TOURNAMENT_REGIST_DATA[] blockEntry = LeagueController.OpenLeague_Data.entryData[0][i];
				for (int j = 0; j < num_entry_in_block; j++) {
					if (GlobalParam.CheckStoryPlayer (blockEntry [j])) {
						StoryPlayer_PageNo = (LeagueBlock)i;
						break;
					}
				}
				if (StoryPlayer_PageNo != LeagueBlock.Invalid) {
					break;
				}
			}

			StoryMatchSetting nextMatchSetting =
				StoryMatchSettingManager.inst.GetStoryMatchSetting( SaveData.story_work.m_leag_next_fight_no );
			GlobalParam.TOURNAMENT_REGIST_DATA[] storyBlock = data.entryData[0][(int)StoryPlayer_PageNo];
			bool foundStoryPlayer = false;
			StoryPlayer_Idx = 0;
			StoryPlayer_Idx2 = 0;

			// For each valid wrestler of the next story match, finds its slot in the story block.
			// The first hit becomes StoryPlayer_Idx and a later hit in a different slot becomes
			// StoryPlayer_Idx2. For example, hits at slot 3 and then slot 5 give 3 and 5; a tag
			// partner found again at slot 3 does not change Idx2.
			for (int i = 0, i_Max = nextMatchSetting.matchWrestlerInfo.Length; i < i_Max; i++) {
				WrestlerID wid = nextMatchSetting.matchWrestlerInfo[i].wrestlerID;
				if (wid == WrestlerID.Invalid) continue;
				for (int j = 0, j_Max = storyBlock.Length; j < j_Max; j++) {
					if (GlobalParam.CheckWrestlerID(storyBlock[j], wid)) {
						if (foundStoryPlayer == false) {
							StoryPlayer_Idx = j;
							foundStoryPlayer = true;
							break;
						} else {
							if (StoryPlayer_Idx != j) {
								StoryPlayer_Idx2 = j;
								break;
							}
						}
					}
				}
			}
		}


		//コンフィグレーションデータの読み込み
		if (GlobalParam.Continue_Openleague)
		{
			// Cleared first, so the saved configuration loads only on the first entry after a
			// continue.
			GlobalParam.Continue_Openleague = false;
			GlobalParam.Load_ConfigData();
		}

		//対戦するレスラーをデータへ代入
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OpenLeague;
		// Every match started from this screen uses the open-league mode and the league's stored
		// rule.
		GlobalParam.m_BattleRule = LeagueController.OpenLeague_Data.battle_rule;
		
		// A final tournament in progress means the league stage is over. Clearing isFinalLeague
		// makes the name and result lookups below read the normal-league tables.
		if(LeagueController.OpenLeague_Data.flg_FinalTournament){
			isAllMatchFinished = true;
			LeagueController.isFinalLeague = false;
		}else if (LeagueController.isFinalLeague)
		{
			// A single-block final league asks block A for its next card directly, and a null card
			// ends the stage. With more blocks, OpenLeagueFL_Set_Maching_Opponent first moves to a
			// valid block.
			if(LeagueController.OpenLeague_Data.Block_Num==1){
				//決勝リーグ１ブロック専用
				LeagueController.matchCard = LeagueController.GetNextMatchCard(LeagueKind.Final, LeagueBlock.A);
				
				if(LeagueController.matchCard==null){
					isAllMatchFinished = true;
					LeagueController.isFinalLeague = false;
				}else{
					OpenLeagueFL_Set_Maching_Opponent();
				}
				
			}else{
				OpenLeagueFL_Set_Maching_Opponent();
			}
			
		}
		else
		{
			// A single-block normal league asks block A for its next card. With more blocks,
			// Set_OpenLeague_Maching_Opponent asks currentBlock and can roll over into final
			// tournament setup.
			if(LeagueController.OpenLeague_Data.Block_Num==1){
				//通常リーグ１ブロック専用
				LeagueController.matchCard = LeagueController.GetNextMatchCard(LeagueKind.Normal, LeagueBlock.A);
				
				if(LeagueController.matchCard==null)
					isAllMatchFinished = true;
				else
					Set_OpenLeague_Maching_Opponent();
				
			}else{
				Set_OpenLeague_Maching_Opponent();
			}
			
		}
		//全試合終了時の表示
		if (isAllMatchFinished)
		{
			// Auto progress has nothing left to run once every match is finished.
			LeagueController.OpenLeague_Data.flg_AutoProgress = false;
		}

		// リーグ（トーナメント）名を設定
		Set_LeagueName();
		
		//タイトルマッチ情報の設定
		if (LeagueController.OpenLeague_Data.Belt_No_League != -1 )
		{
			//設定した情報で行われてない場合は、解除を行う
			TitleMatch_Data beltData = SaveData.inst.titleMatch_Data[LeagueController.OpenLeague_Data.Belt_No_League];
			// Set_TitleMatch_Name reads this stored belt data. A missing entry resets the league's
			// belt index to -1.
			GlobalParam.TitleMatch_BeltData = beltData;		//タイトルマッチフラグを入れるため、ここに書いてあります。
			if(beltData==null)
				LeagueController.OpenLeague_Data.Belt_No_League = -1;
		}

		GlobalParam.Check_EditRing();
		GlobalParam.Check_EditReferee();
		Obj_Blue_Name = GameObject.Find("Obj_Corner_Blue/WrestlerName").gameObject;
		Obj_Red_Name = GameObject.Find("Obj_Corner_Red/WrestlerName").gameObject;
		
		if (isAllMatchFinished)
		{
			Obj_Blue_Name.SetActive(false);
			Obj_Red_Name.SetActive(false);
		}
		
		// matchCard is null when no match is left, so the ready indexes keep their default 0.
		if (LeagueController.matchCard != null)
		{
			battle_ready_no1 = LeagueController.matchCard[0];
			battle_ready_no2 = LeagueController.matchCard[1];			
		}

		// Plates per block: 1 block gives 64, 2 give 32 and 4 give 16. Any other Block_Num keeps
		// 64, which Start treats as a single table and hides the block switcher outside story
		// mode.
		PLATE_MAX = 64;
		switch( LeagueController.OpenLeague_Data.Block_Num ) {
			case  1:
				PLATE_MAX = 64;
				break;
			case  2:
				PLATE_MAX = 32;
				break;
			case  4:
				PLATE_MAX = 16;
				break;
		}
		
		// Script GetComponent
		GameObject gObjUI = GameObject.Find("Guide");
		GuideScript = gObjUI.GetComponent<Guide>();

		// m_msg is created only by the tie message sequence in Update.
		m_msg = null;
	}
	
	/// <summary>
	/// Runs after Awake, so the finished flag and match card are already known. Start builds the
	/// title, picks one of three menu layouts (story, finished league, league in progress), adds
	/// colliders to the buttons, hides the block switcher for a single table and draws the menu
	/// once.
	/// </summary>
	void Start()
	{	
		// ngui must be set before Set_Title and Update_Menu, which draw through it.
		ngui = Menu_ResourceManager.Get_Ngui();
		
		IssueTable = new int[PLATE_MAX];
		for (int i = 0; i < PLATE_MAX; i++)
		{
			IssueTable[i] = 0;
		}
		
		// In the final league, Awake has already set League_PageNo through
		// OpenLeagueFL_Set_Maching_Opponent.
		if(!LeagueController.isFinalLeague)
			League_PageNo = LeagueController.OpenLeague_Data.currentBlock;

		bool isStoryMode = GlobalParam.IsStoryMode();

		Set_Title();
		
		Obj_SelectMenu = new GameObject[SELECT_MAX];
		Transform Obj_Menu = GameObject.Find("UI_Root/UI_Camera/Dialog_OpenleaguePlay/BasePlane").transform;
		
		icon_AutoCancel = Obj_Menu.Find("CancelAuto").gameObject;

		// Story mode hides the first and last buttons. Slot 0 becomes Ranking and slot 1 becomes
		// Proceed, or Continue after a tied league, which matches the story cases of Select_Menu.
		if (isStoryMode)
		{
			GameObject.Find("Button1").gameObject.SetActive(false);
			GameObject.Find("Button4").gameObject.SetActive(false);

			Obj_SelectMenu[0] = GameObject.Find("Button2").gameObject;
			Obj_SelectMenu[1] = GameObject.Find("Button3").gameObject;
			
			Set_Text_MatchFinish(Obj_SelectMenu[0], 1);
			
			if (SaveData.story_work.m_leag_tie == false) {
				Set_Text_MatchFinish(Obj_SelectMenu[1], 3);
			} else {
				Set_Text_MatchFinish(Obj_SelectMenu[1], 4);
			}

			SELECT_MAX = 2;
				
			ChangeFocus (MenuFocus.Menu);

			GameObject crearLabel = GameObject.Find("BG_Plane").gameObject;
			UISprite data = crearLabel.GetComponent<UISprite>();
			UIWidget widget1 = data.GetComponent<UIWidget>();
			// The background panel is resized to 406x192 and moved down to fit the shorter menu.
			widget1.width = 406;
			widget1.height = 192;

			crearLabel.transform.localPosition = new Vector3(0, -81, 0);
			
			// With one block, the cursor starts on slot 1 and slot 0 is drawn with the fixed
			// texture.
			if(LeagueController.OpenLeague_Data.Block_Num==1){
				Menu_Cursor_Pos = 1;
				ngui.changeTexture(Obj_SelectMenu[0], "button_012_rect_fixed");
			}

			icon_AutoCancel.SetActive(false);
			
			ChangeFocus (MenuFocus.Menu);
		}
		else
		{
			// While matches remain, all four buttons are used. Set_Text writes only Japanese
			// labels, so other languages keep the prefab text, and UpdateAutoPlayButton sets the
			// label of slot 0.
			if (!isAllMatchFinished)
			{
				Obj_SelectMenu[0] = Obj_Menu.Find("Button1").gameObject;
				Obj_SelectMenu[1] = Obj_Menu.Find("Button2").gameObject;
				Obj_SelectMenu[2] = Obj_Menu.Find("Button3").gameObject;
				Obj_SelectMenu[3] = Obj_Menu.Find("Button4").gameObject;

				// Obj_SelectMenu[0]はオートプレイON/OFFだが、
				// メニューがOpenLeague_Play, Openleague_FT共通なのでここでは処理しない。
				Set_Text(Obj_SelectMenu[1], 1);
				Set_Text(Obj_SelectMenu[2], 2);
				Set_Text(Obj_SelectMenu[3], 3);

				UpdateAutoPlayButton();
				
				ChangeFocus (MenuFocus.LeagueTable);
			}
			else
			{
				// Finished layout: the first button is hidden and the other three become Final
				// tournament, Ranking and Quit, the order that the finished branch of Select_Menu
				// expects.
				Obj_Menu.Find("Button1").gameObject.SetActive(false);
				
				Obj_SelectMenu[0] = Obj_Menu.Find("Button2").gameObject;
				Obj_SelectMenu[1] = Obj_Menu.Find("Button3").gameObject;
				Obj_SelectMenu[2] = Obj_Menu.Find("Button4").gameObject;
				
				Set_Text_MatchFinish(Obj_SelectMenu[0], 0);
				Set_Text_MatchFinish(Obj_SelectMenu[1], 1);
				Set_Text_MatchFinish(Obj_SelectMenu[2], 2);
				
				SELECT_MAX = 3;
				
				ChangeFocus (MenuFocus.Menu);

				GameObject crearLabel = Obj_Menu.Find("BG_Plane").gameObject;
				UISprite data = crearLabel.GetComponent<UISprite>();

				UIWidget widget1 = data.GetComponent<UIWidget>();
				widget1.width = 406;
				widget1.height = 192;
				
				crearLabel.transform.localPosition = new Vector3(0, -81, 0);
				
				// In a finished single-block league, slot 0 is greyed, its collider is disabled
				// below and the pad cursor is kept off it, so the cursor starts on Ranking.
				if(LeagueController.OpenLeague_Data.Block_Num==1){
					Menu_Cursor_Pos = 1;
					ngui.changeTexture(Obj_SelectMenu[0], "button_012_rect_fixed");
					
					GameObject obj = Obj_SelectMenu[0].transform.Find("Label").gameObject;
				
					Ngui_Lib.Change_FontColor(obj, new Color(0.45f, 0.45f, 0.45f), 1.0f);
				}
					
				icon_AutoCancel.SetActive(false);
				
				ChangeFocus (MenuFocus.Menu);
			}
		}

		// コライダー追加
		foreach (GameObject  objMenu in Obj_SelectMenu) {
			if (objMenu == null) {
				continue;
			}
			Ngui_Lib.AddBoxCollider (objMenu, -30);
		}

		if (isAllMatchFinished){
			if(LeagueController.OpenLeague_Data.Block_Num==1)//１ブロック専用
				Ngui_Lib.ChangeWidgetCollider( Obj_SelectMenu[0], false );
		}
		flg_ChangePage = true;
		// Outside story mode, 64 plates means a single table. The block name, arrows and base
		// plate are hidden, and flg_ChangePage stops Update_ListElement from animating the arrows.
		if( !isStoryMode && PLATE_MAX == 64 ) {
			Obj_BlockName.SetActive(false);
			Obj_BlockButton_Left.SetActive(false);
			Obj_BlockButton_Right.SetActive(false);
			Obj_BlockBasePlate.SetActive(false);
			flg_ChangePage = false;
		}

		Init_WrestlerName();
		
		Update_Menu();
	}

	/// <summary>
	/// Chooses the footer guide each frame from focus, cursor and league state. While matches
	/// remain, menu slot n shows infoh_019_01 plus n and table focus shows infoh_019_05. Once
	/// finished, menu slots 0..2 map to the three listed IDs, and table focus shows infoh_019_07 at
	/// the final match and infoh_019_10 otherwise. SetStoryGuide supplies the story-mode menu text.
	/// </summary>
	void UpdateGuideText() {
		
		if (!isAllMatchFinished) {
			if (menuFocus == MenuFocus.Menu) {
				if( GuideScript != null ) {
					if( GlobalParam.IsStoryMode() == false ) {
						GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_019_01 + Menu_Cursor_Pos);
					} else {
						this.SetStoryGuide();
					}
				}
			} else {
				if( GuideScript != null && GlobalParam.IsStoryMode() == false ) {
					GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_019_05);
				}
			}
		} else {
			if (menuFocus == MenuFocus.Menu) {
				if( GuideScript != null ) {
					if( GlobalParam.IsStoryMode() == false ) {
						GlobalParam.IFH_VAL[] items = {	GlobalParam.IFH_VAL.infoh_019_09,
														GlobalParam.IFH_VAL.infoh_019_03,
														GlobalParam.IFH_VAL.infoh_019_04 };							
						GuideScript.SetInfoh( items[Menu_Cursor_Pos] );
					} else {
						this.SetStoryGuide();
					}
				}
			} else {
				if( GuideScript != null ) {
					GuideScript.SetInfoh(LeagueController.OpenLeague_Check_FinalMatch() ? GlobalParam.IFH_VAL.infoh_019_07 : GlobalParam.IFH_VAL.infoh_019_10);
				}
			}
		}
	}
	
	//フォーカスを変える
	void ChangeFocus(MenuFocus focus) {

		// Only Menu focus draws the buttons white. LeagueTable and ChangeBlock both grey them
		// through Active_Menu.
		menuFocus = focus;

		if (menuFocus == MenuFocus.Menu) {
			Active_Menu(true);
		} else {
			Active_Menu(false);
		}
	}

	//現在のカーソルが指しているmatchCardのインデックスを取得する
	void GetEntryIdx_AtCurrentCursor( out int entry_blue, out int entry_red ) {
		// Orders the cursor pair so blue gets the smaller entry index: X 5 and Y 2 give blue 2 and
		// red 5. On the diagonal, where an entry would face itself, both stay -1.
		entry_blue = -1;
		entry_red  = -1;
		if( List_Cursor_Pos_X != List_Cursor_Pos_Y ) {
			if( List_Cursor_Pos_X < List_Cursor_Pos_Y ) {
				entry_blue = List_Cursor_Pos_X;
				entry_red  = List_Cursor_Pos_Y;
			} else {
				entry_blue = List_Cursor_Pos_Y;
				entry_red  = List_Cursor_Pos_X;
			}
		}
	}

	//対戦者青選手の選手名マスク取得
	void Init_WrestlerName() {
		// Labels that show the full names of the two entries picked by the cursor.
		Obj_WrestlerName_Left = GameObject.Find("Obj_WrestlerName_Left");
		Obj_WrestlerName_Right = GameObject.Find("Obj_WrestlerName_Right");
	}

	/// <summary>
	/// Builds a multi-line name for one entry by joining each valid member's full name with line
	/// breaks. It reads the final table (entryData[1]) in the final league and the normal table
	/// otherwise. An index at or past PLATE_MAX returns an empty string.
	/// </summary>
	string Make_WrestlerName( LeagueBlock block_no, int index ) {
		if( index >= PLATE_MAX ) return string.Empty;
		
		WrestlerID wid;
		string name = string.Empty;

		GlobalParam.TOURNAMENT_REGIST_DATA tourData;
		if (LeagueController.isFinalLeague) {
			tourData = LeagueController.OpenLeague_Data.entryData [1] [(int)block_no] [index];
		} else {
			tourData = LeagueController.OpenLeague_Data.entryData [0] [(int)block_no] [index];
		}
		if (tourData.wrestler_idx0 != WrestlerID.Invalid) {
			wid = tourData.wrestler_idx0;
			name += GlobalParam.CheckFullName_Newline (wid);
		}
		if (tourData.wrestler_idx1 != WrestlerID.Invalid) {
			wid = tourData.wrestler_idx1;
			name += "\n" + GlobalParam.CheckFullName_Newline(wid);
	    }
		if (tourData.wrestler_idx2 != WrestlerID.Invalid) {
			wid = tourData.wrestler_idx2;
			name += "\n" + GlobalParam.CheckFullName_Newline(wid);
	    }
		if (tourData.wrestler_idx3 != WrestlerID.Invalid) {
			wid = tourData.wrestler_idx3;
			name += "\n" + GlobalParam.CheckFullName_Newline(wid);
	    }
		return name;
	}

	/// <summary>
	/// Refreshes the two name labels and the corner labels for the current cursor. In story mode on
	/// the story player's block, the name labels show the story pairing whatever the cursor points
	/// at. Elsewhere a diagonal cell clears every label. The corner labels are cleared at the final
	/// match or when all matches are finished; otherwise they show the cursor pair through the
	/// entry list.
	/// </summary>
	void Set_WrestlerName() {
		
		// Rows at or past PLATE_MAX have no entry to name.
		if( List_Cursor_Pos_Y >= PLATE_MAX ) return;
		LeagueBlock block_no = League_PageNo;
		
		string name;
		
		bool isStoryMode = GlobalParam.IsStoryMode();
		bool isInvalidBattle = false;
		
		// On the story player's own block the diagonal check below is skipped, so the story
		// pairing stays visible.
		if( isStoryMode == true && League_PageNo == StoryPlayer_PageNo ) {
			isInvalidBattle = true;
		}
		
		int entry_blue = -1;
		int entry_red  = -1;
		if( isInvalidBattle == false && List_Cursor_Pos_Y == List_Cursor_Pos_X ) {
			//選手名マスクを行う対象ならマスク用UITextをクリア
			if( Obj_WrestlerName_Left != null ) {
				Ngui_Lib.setText( Obj_WrestlerName_Left, string.Empty );
			}
			if( Obj_WrestlerName_Right != null ) {
				Ngui_Lib.setText( Obj_WrestlerName_Right, string.Empty );
			}

			if( isAllMatchFinished == false ) {
				Ngui_Lib.setText( Obj_Blue_Name, string.Empty );
				Ngui_Lib.setText( Obj_Red_Name, string.Empty );
			}
			return ;	
		}
		
		this.GetEntryIdx_AtCurrentCursor( out entry_blue, out entry_red );
		
		if( isStoryMode == false ) {
			name = Make_WrestlerName( block_no, entry_blue );
			Ngui_Lib.setText( Obj_WrestlerName_Left, name );
			
			name = Make_WrestlerName( block_no, entry_red );
			Ngui_Lib.setText( Obj_WrestlerName_Right, name );
		} else {
			if( League_PageNo != StoryPlayer_PageNo ) {
				Ngui_Lib.setText( Obj_WrestlerName_Left, Make_WrestlerName( block_no, entry_blue ) );
				Ngui_Lib.setText( Obj_WrestlerName_Right, Make_WrestlerName( block_no, entry_red ) );
			} else {
				Ngui_Lib.setText( Obj_WrestlerName_Left, Make_WrestlerName( block_no, StoryPlayer_Idx ) );
				Ngui_Lib.setText( Obj_WrestlerName_Right, Make_WrestlerName( block_no, StoryPlayer_Idx2 ) );
			}
		}
		
		if (LeagueController.OpenLeague_Check_FinalMatch() ||isAllMatchFinished ) {
			Ngui_Lib.setText( Obj_Blue_Name, string.Empty );
			Ngui_Lib.setText( Obj_Red_Name, string.Empty );
			return;
		}
		
		// Reached with a diagonal cursor only on the story player's block, because the earlier
		// check filtered the diagonal everywhere else. Only the corner labels are cleared.
		if (isStoryMode == true && List_Cursor_Pos_X == List_Cursor_Pos_Y) {
			//選手名マスクを行う対象ならマスク用UITextをクリア
			if( isAllMatchFinished == false ) {
				Ngui_Lib.setText( Obj_Blue_Name, string.Empty );
				Ngui_Lib.setText( Obj_Red_Name, string.Empty );
			}
			return;	
		}
		
		Ngui_Lib.setText( Obj_Blue_Name, script_Dialog_OpenLeague_EntryList.SetRegisterWrestlerName( block_no, entry_blue, false ) );
		Ngui_Lib.setText( Obj_Red_Name,  script_Dialog_OpenLeague_EntryList.SetRegisterWrestlerName( block_no, entry_red, false ) );
	}
	
	/// <summary>
	/// Fetches the next normal-league card for currentBlock and clears the match-start flag. A null
	/// card marks the stage finished. Only when currentBlock's value is at least Block_Num (with
	/// two blocks, a value of 2 or more) does it wrap currentBlock to A, set the card to (0,1),
	/// prepare the final tournament and stop auto progress.
	/// </summary>
	void Set_OpenLeague_Maching_Opponent(){
			
		//次の対戦カードを設定
		LeagueBlock 	block_no = LeagueController.OpenLeague_Data.currentBlock;
		
		if(LeagueController.flg_OpenLeague_StartMatch)
			LeagueController.flg_OpenLeague_StartMatch = false;
		
		
		LeagueController.matchCard = LeagueController.GetNextMatchCard(LeagueKind.Normal, block_no);
		
		isAllMatchFinished = false;
		if (LeagueController.matchCard == null)
		{
			//全試合終了
			isAllMatchFinished = true;		
			
			//ブロック終了だったら次のブロックへ
			if((int)LeagueController.OpenLeague_Data.currentBlock>=LeagueController.OpenLeague_Data.Block_Num){
				LeagueController.OpenLeague_Data.currentBlock = LeagueBlock.A;
				LeagueController.SetMatchCard(0, 1);
				
				//決勝戦最終戦を終了、決勝トーナメントにいく
				LeagueController.InitFinalTournament();
				
				//オートプレイ解除
				LeagueController.OpenLeague_Data.flg_AutoProgress = false;
			}
		}
	}	
	/// <summary>
	/// Final-league counterpart of Set_OpenLeague_Maching_Opponent. League_PageNo follows the
	/// chosen block, which is A for a single block. A null card finishes the stage, and when
	/// FL_ActiveBlock is also at or past Block_Num it additionally sets flg_FinalTournament.
	/// </summary>
	void OpenLeagueFL_Set_Maching_Opponent(){
		
		//次の対戦カードを設定
		LeagueBlock 	block_no = LeagueController.OpenLeague_Data.FL_ActiveBlock;
		
		if(LeagueController.OpenLeague_Data.Block_Num!=1){
			
			// Checks at most four blocks, advancing FL_ActiveBlock and wrapping after the fourth
			// until IsValidBlock accepts one. For example, starting at C with C and D invalid and
			// A valid, it stops at A.
			for(int i=0; i<4; i++){
				if(LeagueController.IsValidBlock(LeagueKind.Final, LeagueController.OpenLeague_Data.FL_ActiveBlock))
					break;
				
				LeagueController.OpenLeague_Data.FL_ActiveBlock++;
				if((int)LeagueController.OpenLeague_Data.FL_ActiveBlock>=4){
					LeagueController.OpenLeague_Data.FL_ActiveBlock = LeagueBlock.A;
				}
			}
			
			League_PageNo = LeagueController.OpenLeague_Data.FL_ActiveBlock;
			block_no = League_PageNo;
			
		}else{
			//決勝リーグ１ブロック専用
			League_PageNo = LeagueBlock.A;
			block_no = League_PageNo;
			
		}
		
		LeagueController.matchCard = LeagueController.GetNextMatchCard(LeagueKind.Final, block_no);
		
		isAllMatchFinished = false;
		if (LeagueController.matchCard == null)
		{
			//全試合終了
			isAllMatchFinished = true;		
			
			//ブロック終了だったら次のブロックへ
			if((int)LeagueController.OpenLeague_Data.FL_ActiveBlock>=LeagueController.OpenLeague_Data.Block_Num){
				
				
				LeagueController.OpenLeague_Data.FL_ActiveBlock = LeagueBlock.A;
				LeagueController.SetMatchCard(0, 1);
				
				//決勝戦最終戦終了、優勝戦へ
				LeagueController.InitFinalTournament();
				LeagueController.OpenLeague_Data.flg_FinalTournament = true;
				
				//オートプレイ解除
				LeagueController.OpenLeague_Data.flg_AutoProgress = false;
			}
		}
	}


	/// <summary>
	/// Removes a Generate_Tournament component from this object.
	/// </summary>
	void Delete_Element() {
		Destroy( this.gameObject.GetComponent<Generate_Tournament>());
	}
	
	/// <summary>
	/// Creates the title sprite at (-230, 310). It sets the subtitle from StringData.MatchType,
	/// indexed by language and by the battle rule stored in Awake, so it must run after Awake.
	/// </summary>
	void Set_Title() {
		Vector3 pos = Vector3.zero;
		Ngui_Lib.POS align = Ngui_Lib.POS.CC;
		
		pos.x = -230;
		pos.y = 310;
		
		Obj_Title = new GameObject();
		ngui.create_sprite(Obj_Title, "Obj_Title", "title_13", pos, 1, align);
		
		//MatchType
		string matchType = StringData.MatchType [language, (int)GlobalParam.m_BattleRule];
		Obj_SubTitle = GameObject.Find ("Label_SubTitle");
		Ngui_Lib.setText (Obj_SubTitle, matchType);

	}

	/// <summary>
	/// Passes the text to the footer scroll label found in Awake.
	/// </summary>
	public void Set_ScrollText( string str ) {
		script_ScrollText.SetText( str );
	}

	/// <summary>
	/// Rebuilds LeagueController.OpenLeague_Data for a story league from its setting and the saved
	/// route bytes. In order, it resets the league, fills the entries, restores the results, can
	/// overlay the results of story fight fight_no and write them back to the save, stores the
	/// story player's point total, and rebuilds every block's ranking. It is static and uses no
	/// fields of this component.
	/// </summary>
	public static void SetStoryModeData( int leag_id, int fight_no ) {
		
		StoryTournamentLeagueSetting leagueSetting = StoryMatchSettingManager.inst.GetStoryTournamentLeagueSetting( leag_id );
		
		LeagueController.OpenLeague_Init();
		
		LeagueController.OpenLeague_Data.GroupType = TagType.Single;
		// The block count, finalist count and point mode all come from the story setting; only the
		// single-wrestler group type is fixed.
		LeagueController.OpenLeague_Data.Block_Num = leagueSetting.leagueBlocks;
		LeagueController.OpenLeague_Data.FinalMatch_EntryNum = leagueSetting.leagueFinalists;
		// この辺は決勝トーナメントの出場制限（jan.txtから読み込み）。
		// ストーリーモードの決勝トーナメントの出場制限は大阪決戦のquarter-finalとsemi-finalが1人、それ以外が2人です。

		LeagueController.OpenLeague_Init_ScoreWork();

		LeagueController.OpenLeague_Data.pointMode = leagueSetting.leaguePointMode;

		OPENLEAGUE_DATA Data = LeagueController.OpenLeague_Data;
		
		int num_entry_in_block = leagueSetting.leagueEntryNumInOneBlock;
		
		// The setting's entry table runs flat across blocks: block b, slot j reads row
		// b*num_entry_in_block+j, so with 8 entries per block, block 1 slot 2 reads row 10. Only
		// the first two members are set; the story player goes on Pad1 and everyone else on COM.
		for (int blockNo = 0, maxBlock = Data.Block_Num; blockNo < maxBlock; blockNo++) {
			int entryTopIdx = blockNo * num_entry_in_block;
			GlobalParam.TOURNAMENT_REGIST_DATA[] blockEntry = LeagueController.OpenLeague_Data.entryData[0][blockNo];
			
			for (int j = 0; j < num_entry_in_block; j++) {
				int entryIdx = entryTopIdx + j; 
				blockEntry[j].isEntried = true;
				blockEntry[j].orgEntryIdx_League = j;
				
				WrestlerID wid = leagueSetting.entry[entryIdx, 0];
				if (wid != WrestlerID.Invalid) {
					blockEntry[j].wrestler_idx0 = wid;
					blockEntry[j].ctrl_idx0 = (wid == WrestlerID.StoryPlayer ? MenuPadKind.Pad1 : MenuPadKind.COM);
				}
				
				wid = leagueSetting.entry[entryIdx, 1];
				if (wid != WrestlerID.Invalid) {
					blockEntry[j].wrestler_idx1 = wid;
					blockEntry[j].ctrl_idx1 = (wid == WrestlerID.StoryPlayer ? MenuPadKind.Pad1 : MenuPadKind.COM);
				}
				
				// とりあえずタッグの2人目のキャラクターデータまでセットしています。
				
			}
		}
		// リーグの結果を上書き(SaveData.story_data.m_leag_routeからの参照なのでセーブデータ上も上書きされてます)。
		
		int routeDataCnt = 0;	// m_leag_routeのどこを参照しているかを示すカウンタ
		// The route bytes hold every cell of each result table row by row, with the tables back to
		// back, each stored one higher than its result value. Byte b becomes result b-1, and
		// routeDataCnt carries on from one table into the next.
		for (int type = 0, max = Data.matchResult.Length; type < max; type++) {
			LeagueController.OPENLEAGUE_RESULT[,] leagueResult = Data.matchResult[0][type];
			int length0 = leagueResult.GetLength(0);
			int length1 = leagueResult.GetLength(1);
			for (int i = 0; i < length0; i++) {
				for (int j = 0; j < length1; j++) {
					int v = SaveData.story_data.m_leag_route[routeDataCnt++];
					v--;	// セーブデータではm_leag_routeの初期値のゼロは「参照していない」の意味で使っている
					leagueResult[i, j] = (LeagueController.OPENLEAGUE_RESULT)(v);
				}
			}
		}
		// 現在の消化分をリーグの結果に反映させる
		if (fight_no != 0) {
			// A non-zero fight_no applies the results listed for that story fight before the
			// tables are saved again.
			StoryMatchSetting matchSetting = StoryMatchSettingManager.inst.GetStoryMatchSetting (fight_no);
			for (int i = 0, max = matchSetting.matchCardResult_League.Length; i < max; i++) {
				StoryLeagueMatchResult leagueMatchResult = matchSetting.matchCardResult_League [i];
				int wid0 = leagueMatchResult.entrySlot [0];
				int wid1 = leagueMatchResult.entrySlot [1];
				// Slots are flat indexes. When both are at least num_entry_in_block, the card
				// belongs to the second table and both slots are rebased: with 8 per block, slots
				// 9 and 12 write cells [1,4] and [4,1] of table 1.
				int typeIdx = ((wid0 >= num_entry_in_block) && (wid1 >= num_entry_in_block)) ? 1 : 0;
				int win = -1;
				int lose = -1;
				// win is the result for slot 0 and lose the result for slot 1. NoMatch leaves both
				// at -1, so nothing is written.
				switch( leagueMatchResult.result ) {
					case StoryLeagueMatchResult.Result.Win0:
						win = (int)LeagueController.OPENLEAGUE_RESULT.WIN;
						lose = (int)LeagueController.OPENLEAGUE_RESULT.LOSE;
						break;
					case StoryLeagueMatchResult.Result.Win1:
						win = (int)LeagueController.OPENLEAGUE_RESULT.LOSE;
						lose = (int)LeagueController.OPENLEAGUE_RESULT.WIN;
						break;
					case StoryLeagueMatchResult.Result.Draw:
						win = (int)LeagueController.OPENLEAGUE_RESULT.DRAW;
						lose = (int)LeagueController.OPENLEAGUE_RESULT.DRAW;
						break;
					case StoryLeagueMatchResult.Result.NoMatch:
						break;
						
					// When the story player is a member of slot 0's entry, the story fight's
					// outcome is recorded from slot 0's side. Otherwise it is recorded inverted,
					// so a story WIN makes slot 1 the winner. Both draw results count as a draw,
					// and every other result counts as a loss for the story side.
					case StoryLeagueMatchResult.Result.DependOnMatch:
						//主人公が試合者にいるか？
						if (leagueSetting.entry [wid0, 0] == WrestlerID.StoryPlayer ||
						    leagueSetting.entry [wid0, 1] == WrestlerID.StoryPlayer) {
							switch (SaveData.story_work.m_fight_result) {
								case StoryWork.FIGHT_RESULT.WIN:
									win = (int)LeagueController.OPENLEAGUE_RESULT.WIN;
									lose = (int)LeagueController.OPENLEAGUE_RESULT.LOSE;
									break;
								case StoryWork.FIGHT_RESULT.DRAW_OK:
								case StoryWork.FIGHT_RESULT.DRAW_NG:
									win = (int)LeagueController.OPENLEAGUE_RESULT.DRAW;
									lose = (int)LeagueController.OPENLEAGUE_RESULT.DRAW;
									break;
								default:
									win = (int)LeagueController.OPENLEAGUE_RESULT.LOSE;
									lose = (int)LeagueController.OPENLEAGUE_RESULT.WIN;
									break;
							}
		
						//主人公が試合者にいない
						} else {
							switch (SaveData.story_work.m_fight_result) {
								case StoryWork.FIGHT_RESULT.WIN:
									win = (int)LeagueController.OPENLEAGUE_RESULT.LOSE;
									lose = (int)LeagueController.OPENLEAGUE_RESULT.WIN;
									break;
								case StoryWork.FIGHT_RESULT.DRAW_OK:
								case StoryWork.FIGHT_RESULT.DRAW_NG:
									win = (int)LeagueController.OPENLEAGUE_RESULT.DRAW;
									lose = (int)LeagueController.OPENLEAGUE_RESULT.DRAW;
									break;
								default:
									win = (int)LeagueController.OPENLEAGUE_RESULT.WIN;
									lose = (int)LeagueController.OPENLEAGUE_RESULT.LOSE;
									break;
							}
						}
						break;
				}
				
				// Both mirror cells are written, so [a,b] WIN always comes with [b,a] LOSE.
				if (win != -1 && lose != -1) {
					if (typeIdx == 0) {
						// UNIT1リーグの場合
						Data.matchResult [0][typeIdx] [wid0, wid1] = (LeagueController.OPENLEAGUE_RESULT)win;
						Data.matchResult [0][typeIdx] [wid1, wid0] = (LeagueController.OPENLEAGUE_RESULT)lose;
					} else {
						// UNIT2リーグの場合
						wid0 -= num_entry_in_block;
						wid1 -= num_entry_in_block;
						Data.matchResult [0][typeIdx] [wid0, wid1] = (LeagueController.OPENLEAGUE_RESULT)win;
						Data.matchResult [0][typeIdx] [wid1, wid0] = (LeagueController.OPENLEAGUE_RESULT)lose;
					}
				}
			}
			
			// 上書き後の設定をm_leag_routeに反映
			int routeDataCnt2 = 0;	// m_leag_routeのどこを参照しているかを示すカウンタ
			// Writes the updated tables back in the same order and with the same +1 offset as the
			// read above, so the next rebuild restores them.
			for (int type = 0, max = Data.matchResult.Length; type < max; type++) {
				LeagueController.OPENLEAGUE_RESULT[,] leagueResult = Data.matchResult[0][type];
				int length0 = leagueResult.GetLength(0);
				int length1 = leagueResult.GetLength(1);
				for (int i = 0; i < length0; i++) {
					for (int j = 0; j < length1; j++) {
						int v = (int)leagueResult[i, j];
						v++;	// セーブデータではm_leag_routeの初期値のゼロは「参照していない」の意味で使っている
						SaveData.story_data.m_leag_route[routeDataCnt2++] = (byte)v;
					}
				}
			}
		}
		// SetStoryModeData終了時に勝ち点を計算してm_leag_pointにセット（リザルトでの上がり下がりのみなら本当はリザルト画面でセットすれば良い訳だけど、ストーリー途中でプレイ人数変更を可能とする場合、計算方法が変わるので再計算が必要となります）
		bool blockfound = false;
		// Only the first block that holds the story player is scored. Its point total under the
		// story point mode is saved as a byte in m_leag_point.
		for (int blockNo = 0, maxBlock = Data.Block_Num; blockNo < maxBlock; blockNo++) {
			GlobalParam.TOURNAMENT_REGIST_DATA[] blockEntry = LeagueController.OpenLeague_Data.entryData[0][blockNo];
			for (int j = 0; j < num_entry_in_block; j++) {
				if (GlobalParam.CheckStoryPlayer (blockEntry [j])) {
					SaveData.story_data.m_leag_point = (byte)LeagueController.FigureUpTotalPoint (LeagueKind.Normal, leagueSetting.leaguePointMode, (LeagueBlock)blockNo, j);
					blockfound = true;
					break;
				}
			}
			if (blockfound) {
				break;
			}
		}
		
		//順位の入れ替え
		LeagueController.OpenLeague_Data = Data;
		// Rankings are rebuilt for each block from the restored results, so they match the
		// overwritten tables.
		for (LeagueBlock i = LeagueBlock.A; i < (LeagueBlock)Data.Block_Num; i++)
		{
			List<LeagueController.RankingData> list = LeagueController.MakeRanking(LeagueKind.Normal, LeagueController.OpenLeague_Data.pointMode, i);
			LeagueController.OpenLeague_Data.rankingGroup[(int)i] = LeagueController.MakeRankingGroup(i, list);
		}
	}

	/// <summary>
	/// Draws up to four champion members at the champion positions and skips slots whose controller
	/// or wrestler is invalid. Nothing is drawn when there is no champion entry.
	/// </summary>
	void Update_WrestlerModel_Champion() {
		
		WrestlerDraw.POS_TYPE[] wrestler_pos = {	WrestlerDraw.POS_TYPE.LEAGUE_CHAMP_FRONT1,
													WrestlerDraw.POS_TYPE.LEAGUE_CHAMP_FRONT2,
												WrestlerDraw.POS_TYPE.LEAGUE_CHAMP_BACK1,
													WrestlerDraw.POS_TYPE.LEAGUE_CHAMP_BACK2
												};
		
		if( LeagueController.OpenLeague_ChampionWrestler.isEntried == false ) return;
		
		GlobalParam.TOURNAMENT_REGIST_DATA rd = LeagueController.OpenLeague_ChampionWrestler;

		WrestlerID[] wid = {	rd.wrestler_idx0,
								rd.wrestler_idx1,
								rd.wrestler_idx2,
								rd.wrestler_idx3	};
		
		MenuPadKind[] wctrl = {	rd.ctrl_idx0,
								rd.ctrl_idx1,
								rd.ctrl_idx2,
								rd.ctrl_idx3	   };

		int[] wcos = {	rd.costume_idx0,
						rd.costume_idx1,
						rd.costume_idx2,
						rd.costume_idx3	   };

		//最終打ち出し
		for( int i=0; i<4; i++ ) {
			
			WrestlerID 	id   = wid[i];
			MenuPadKind ctrl = wctrl[i];
			
			if( ctrl == MenuPadKind.Invalid ) continue;
			if( id == WrestlerID.Invalid ) continue;
			
			script_WrestlerDraw.Set( i, id, wrestler_pos[i], wcos[i] );	
		}
	}

	//モデル表示
	void Update_WrestlerModel() {
		
		// Fills eight draw slots from the current match card on the shown block: slots 0-3 get the
		// members of matchCard[0] on the left, slots 4-7 those of matchCard[1] on the right, all
		// from the normal table. matchCard must not be null.
		WrestlerDraw.POS_TYPE[] wrestler_pos = {	WrestlerDraw.POS_TYPE.LEAGUE_LEFT_FRONT1,
													WrestlerDraw.POS_TYPE.LEAGUE_LEFT_FRONT2,
													WrestlerDraw.POS_TYPE.LEAGUE_LEFT_BACK1,
													WrestlerDraw.POS_TYPE.LEAGUE_LEFT_BACK2,
													WrestlerDraw.POS_TYPE.LEAGUE_RIGHT_FRONT1,
													WrestlerDraw.POS_TYPE.LEAGUE_RIGHT_FRONT2,
													WrestlerDraw.POS_TYPE.LEAGUE_RIGHT_BACK1,
													WrestlerDraw.POS_TYPE.LEAGUE_RIGHT_BACK2	};
		
		WrestlerID[] wid = new WrestlerID[8];
		
		MenuPadKind[] wctrl = new MenuPadKind[8];

		int[] wcos = new int[8];
		
		GlobalParam.TOURNAMENT_REGIST_DATA rd;
		
		LeagueBlock block_no = League_PageNo;
		
		int battle_no = LeagueController.matchCard[0];

		rd = LeagueController.OpenLeague_Data.entryData[0][(int)block_no][battle_no];
		
		wid[0] = rd.wrestler_idx0;
		wctrl[0] = rd.ctrl_idx0;
		wcos[0] = rd.costume_idx0;

		wid[1] = rd.wrestler_idx1;
		wctrl[1] = rd.ctrl_idx1;
		wcos[1] = rd.costume_idx1;

		wid[2] = rd.wrestler_idx2;
		wctrl[2] = rd.ctrl_idx2;
		wcos[2] = rd.costume_idx2;
		
		wid[3] = rd.wrestler_idx3;
		wctrl[3] = rd.ctrl_idx3;
		wcos[3] = rd.costume_idx3;
		
		//=============================================================
		
		battle_no = LeagueController.matchCard[1];
		
		rd = LeagueController.OpenLeague_Data.entryData[0][(int)block_no][battle_no];
		
		wid[4] = rd.wrestler_idx0;
		wctrl[4] = rd.ctrl_idx0;
		wcos[4] = rd.costume_idx0;

		wid[5] = rd.wrestler_idx1;
		wctrl[5] = rd.ctrl_idx1;
		wcos[5] = rd.costume_idx1;
		
		wid[6] = rd.wrestler_idx2;
		wctrl[6] = rd.ctrl_idx2;
		wcos[6] = rd.costume_idx2;
		
		wid[7] = rd.wrestler_idx3;
		wctrl[7] = rd.ctrl_idx3;
		wcos[7] = rd.costume_idx3;



		
		//最終打ち出し
		for( int i=0; i<8; i++ ) {
			
			WrestlerID 	id   = wid[i];
			MenuPadKind ctrl = wctrl[i];
			
			if( ctrl == MenuPadKind.Invalid ) continue;
			if( id == WrestlerID.Invalid ) continue;
			
			script_WrestlerDraw.Set( i, id, wrestler_pos[i], wcos[i] );	
		}
	}
	
	/// <summary>
	/// Same eight-slot layout as Update_WrestlerModel, but it reads the final-league table
	/// entryData[1].
	/// </summary>
	void OpenLeagueFL_Update_WrestlerModel() {
		
		WrestlerDraw.POS_TYPE[] wrestler_pos = {	WrestlerDraw.POS_TYPE.LEAGUE_LEFT_FRONT1,
													WrestlerDraw.POS_TYPE.LEAGUE_LEFT_FRONT2,
													WrestlerDraw.POS_TYPE.LEAGUE_LEFT_BACK1,
													WrestlerDraw.POS_TYPE.LEAGUE_LEFT_BACK2,
													WrestlerDraw.POS_TYPE.LEAGUE_RIGHT_FRONT1,
													WrestlerDraw.POS_TYPE.LEAGUE_RIGHT_FRONT2,
													WrestlerDraw.POS_TYPE.LEAGUE_RIGHT_BACK1,
													WrestlerDraw.POS_TYPE.LEAGUE_RIGHT_BACK2	};
		
		WrestlerID[] wid = new WrestlerID[8];
		MenuPadKind[] wctrl = new MenuPadKind[8];
		int[] wcos = new int[8];
		
		GlobalParam.TOURNAMENT_REGIST_DATA rd;
		
		LeagueBlock block_no = League_PageNo;
		
		int battle_no = LeagueController.matchCard[0];
		
		rd = LeagueController.OpenLeague_Data.entryData[1][(int)block_no][battle_no];
		
		wid[0] = rd.wrestler_idx0;
		wctrl[0] = rd.ctrl_idx0;
		wcos[0] = rd.costume_idx0;
		
		wid[1] = rd.wrestler_idx1;
		wctrl[1] = rd.ctrl_idx1;
		wcos[1] = rd.costume_idx1;
		
		wid[2] = rd.wrestler_idx2;
		wctrl[2] = rd.ctrl_idx2;
		wcos[2] = rd.costume_idx2;
		
		wid[3] = rd.wrestler_idx3;
		wctrl[3] = rd.ctrl_idx3;
		wcos[3] = rd.costume_idx3;
		
		//=============================================================
		
		battle_no = LeagueController.matchCard[1];
		
		rd = LeagueController.OpenLeague_Data.entryData[1][(int)block_no][battle_no];
		
		wid[4] = rd.wrestler_idx0;
		wctrl[4] = rd.ctrl_idx0;
		wcos[4] = rd.costume_idx0;
		
		wid[5] = rd.wrestler_idx1;
		wctrl[5] = rd.ctrl_idx1;
		wcos[5] = rd.costume_idx1;
		
		wid[6] = rd.wrestler_idx2;
		wctrl[6] = rd.ctrl_idx2;
		wcos[6] = rd.costume_idx2;
		
		wid[7] = rd.wrestler_idx3;
		wctrl[7] = rd.ctrl_idx3;
		wcos[7] = rd.costume_idx3;
		
		
		
		
		//最終打ち出し
		for( int i=0; i<8; i++ ) {
			
			WrestlerID 	id   = wid[i];
			MenuPadKind ctrl = wctrl[i];
			
			if( ctrl == MenuPadKind.Invalid ) continue;
			if( id == WrestlerID.Invalid ) continue;
			
			script_WrestlerDraw.Set( i, id, wrestler_pos[i], wcos[i] );	
		}
	}
		
		
	/// <summary>
	/// Builds the entry list with PLATE_MAX plates. When all matches are done and the final match
	/// has been reached, the guide switches to ID 12 and the corner names and VS animation are
	/// hidden.
	/// </summary>
	void Set_Wrestler() { 		
		//リーグ表示
		script_Dialog_OpenLeague_EntryList.Create( PLATE_MAX , null, true);
		
		if (isAllMatchFinished)
		{
			if(LeagueController.OpenLeague_Check_FinalMatch()){
				//決勝戦
				if( GuideScript != null ) {
					GuideScript.ChangeID(12);
				}

				Obj_Blue_Name.SetActive(false);
				Obj_Red_Name.SetActive(false);

				GameObject vsSnim = GameObject.Find("VS_anim");
				vsSnim.SetActive (false);

				return;
			}

		}
	}

	/// <summary>
	/// Only language 0 gets these labels; other languages keep the prefab text. Start uses indexes
	/// 1 to 3.
	/// </summary>
	void Set_Text( GameObject obj, int index ) {
		if( language != 0 ) return;

		string[] text = { "自動進行", "セーブ", "ランキング表", "戻る", "戻る" };
		GameObject label = obj.transform.Find("Label").gameObject;
		Ngui_Lib.setText( label, text[index] );
	}

	/// <summary>
	/// The table pairs each label as Japanese then English, so index n reads entry 2n or 2n+1;
	/// index 3 reads entry 6 or entry 7.
	/// </summary>
	void Set_Text_MatchFinish( GameObject obj, int index ) {
		string[] text = {	"決勝トーナメント", "FinalTournament",
							"ランキング", "Ranking",
							"終了", "Quit",
							"試合に進む", "ProceedToTheGame",
							"先に進む", "Continue"	};
		GameObject label = obj.transform.Find("Label").gameObject;
		if( language != 0 ) {
			Ngui_Lib.setText( label, text[index * 2 + 1] );
		} else {
			Ngui_Lib.setText( label, text[index * 2] );
		}
	}
	
	/// <summary>
	/// Builds the whole table view once from Init. It makes sure the entry list component exists,
	/// fills the corner names for the ready pair, finds the list generator, then sets the labels,
	/// the visible entry count and the plates before naming the cursor pair. Set_NextMatch_Cursor
	/// must run after it because it needs script_Generate_OpenLeagueList.
	/// </summary>
	void Set_TournamentList()
	{
		//**************************************************************************************
		//    更新系のものは必ず最後の方に記載してください。
		//   (具体的には、トーナメントナンバー、キャラ像。ブランクキャラ像)
		//**************************************************************************************
		//   そうしないと、更新の順番の関係上予期せぬバグを引き起こす可能性があります。

		if (script_Dialog_OpenLeague_EntryList == null)
		{
			script_Dialog_OpenLeague_EntryList = gameObject.AddComponent<Dialog_OpenLeague_EntryList>();
		}
		script_Dialog_OpenLeague_EntryList.pointMode = LeagueController.OpenLeague_Data.pointMode;
		// The corner names use currentBlock, which can differ from the shown League_PageNo.
		LeagueBlock 	block_no = LeagueController.OpenLeague_Data.currentBlock;

		if (!isAllMatchFinished)
		{
			Ngui_Lib.setText( Obj_Blue_Name, script_Dialog_OpenLeague_EntryList.SetRegisterWrestlerName( block_no, battle_ready_no1, false ) );
			Ngui_Lib.setText( Obj_Red_Name, script_Dialog_OpenLeague_EntryList.SetRegisterWrestlerName( block_no, battle_ready_no2, false) );
		}
		
		if (script_Generate_OpenLeagueList == null) {
			GameObject ScrollFrame = GameObject.Find ("UI_Camera/OpenLeague_List");
			script_Generate_OpenLeagueList = ScrollFrame.GetComponent<Generate_OpenLeagueList>();
		}

		Set_Wrestler();
		
		// Uses prefab_Title_Name, so Set_LeagueName must already have run in Awake.
		Set_TitleMatch_Name();

		UILabel labelBlockName = Obj_BlockName.GetComponent<UILabel>();
		string[] text_bloc        = {	"ブロック", "Bracket"  };
		// Only blocks A-D get a label; any other value leaves the text unchanged.
		switch( League_PageNo ) {
			case LeagueBlock.A:
				labelBlockName.text = "A " + text_bloc[language];
				break;
			case LeagueBlock.B:
				labelBlockName.text = "B " + text_bloc[language];
				break;
			case LeagueBlock.C:
				labelBlockName.text = "C " + text_bloc[language];
				break;
			case LeagueBlock.D:
				labelBlockName.text = "D " + text_bloc[language];
				break;
		}

		if (LeagueController.isFinalLeague) {
			LeagueController.OpenLeague_Disp_ElementNum = LeagueController.OpenLeague_Get_RegistNum (LeagueKind.Final, League_PageNo);
		} else {
			LeagueController.OpenLeague_Disp_ElementNum = LeagueController.OpenLeague_Get_RegistNum (LeagueKind.Normal, League_PageNo);
		}
		// The registered count of the shown block becomes the wrap limit for cursor moves.
		DISP_PLATE_MAX = LeagueController.OpenLeague_Disp_ElementNum;
	
		script_Dialog_OpenLeague_EntryList.Update_PlateElement( League_PageNo );
		script_Generate_OpenLeagueList.Update_PlateElement( League_PageNo );
		Set_WrestlerName();
	}

	/// <summary>
	/// Applies the cursor to the table views after each move. In ChangeBlock focus it only lights
	/// the base plate and raises flg_ChangeBlock, which blocks the next-match check and stops
	/// Update_ListElement from resetting the cursor. Otherwise it consumes the list's scroll flags,
	/// updates both plate views, keeps the mouse cursor in line with any scroll, and refreshes the
	/// names and the next-match marker. flg_force is passed to both Update_Plane calls.
	/// </summary>
	void UpdateLeagueTable( bool flg_force=false ) {
		flg_ChangeBlock = false;
		if( menuFocus == MenuFocus.ChangeBlock ) {
			flg_NextMatch_Correct = false;
			flg_ChangeBlock = true;
			ngui.changeTexture( Obj_BlockBasePlate, "tournament_Nameplate_on" );
			return ;
		}

		ngui.changeTexture( Obj_BlockBasePlate, "tournament_Nameplate" );
		
		//スクロールの方向性が変わっていた場合は調整
		if( script_Generate_OpenLeagueList.m_IsUpScroll == true ) {
			// A scroll requested by the list moves the cursor one cell past the visible edge and
			// wraps at the ends. Scroll_Rect_Top 5 puts Y at 4, and top 0 puts Y on the last row;
			// a down scroll uses Scroll_Rect_Bottom+1, or 0 at the end. Each flag is cleared after
			// use.
			if( script_Generate_OpenLeagueList.Scroll_Rect_Top == 0 ) {
				List_Cursor_Pos_Y = script_Generate_OpenLeagueList.DISP_PLATE_MAX-1;
			} else {
				List_Cursor_Pos_Y = script_Generate_OpenLeagueList.Scroll_Rect_Top-1;
			}
			script_Generate_OpenLeagueList.m_IsUpScroll = false;
		}
		if( script_Generate_OpenLeagueList.m_IsDowmScroll == true ) {
			if( script_Generate_OpenLeagueList.Scroll_Rect_Bottom == script_Generate_OpenLeagueList.DISP_PLATE_MAX ) {
				List_Cursor_Pos_Y = 0;
			} else {
				List_Cursor_Pos_Y = script_Generate_OpenLeagueList.Scroll_Rect_Bottom+1;
			}
			script_Generate_OpenLeagueList.m_IsDowmScroll = false;
		}
		// The same rule applies to columns, using Scroll_Rect_Left and Scroll_Rect_Right.
		if( script_Generate_OpenLeagueList.m_IsLeftScroll == true ) {
			if( script_Generate_OpenLeagueList.Scroll_Rect_Left == 0 ) {
				List_Cursor_Pos_X = script_Generate_OpenLeagueList.DISP_PLATE_MAX-1;
			} else {
				List_Cursor_Pos_X = script_Generate_OpenLeagueList.Scroll_Rect_Left-1;
			}
			script_Generate_OpenLeagueList.m_IsLeftScroll = false;
		}
		if( script_Generate_OpenLeagueList.m_IsRightScroll == true ) {
			if( script_Generate_OpenLeagueList.Scroll_Rect_Right == script_Generate_OpenLeagueList.DISP_PLATE_MAX ) {
				List_Cursor_Pos_X = 0;
			} else {
				List_Cursor_Pos_X = script_Generate_OpenLeagueList.Scroll_Rect_Right+1;
			}
			script_Generate_OpenLeagueList.m_IsRightScroll = false;
		}

		script_Dialog_OpenLeague_EntryList.Update_Plane( List_Cursor_Pos_Y, flg_force );
		// left keeps the top row and right keeps the left column from before Update_Plane, so a
		// scroll that Update_Plane causes can be detected.
		int left = script_Generate_OpenLeagueList.Scroll_Rect_Top;
		int right = script_Generate_OpenLeagueList.Scroll_Rect_Left;
		script_Generate_OpenLeagueList.Update_Plane(List_Cursor_Pos_X, List_Cursor_Pos_Y, flg_force);

		// If the view scrolled while the mouse was over a cell, that cell index moves by the same
		// amount: a top row change from 3 to 5 moves mouse Y from 7 to 9. While the raised flag
		// stays set, Wrestler_List_Mouse_Input returns at once.
		if( left != script_Generate_OpenLeagueList.Scroll_Rect_Top && 
		   script_Generate_OpenLeagueList.mouse_ActiveCursor_Y != -1 ) {
			script_Generate_OpenLeagueList.mouse_ActiveCursor_Y += script_Generate_OpenLeagueList.Scroll_Rect_Top - left;
			script_Generate_OpenLeagueList.flg_change_mouse_pos = true;
		}
		if( right != script_Generate_OpenLeagueList.Scroll_Rect_Left && 
		   script_Generate_OpenLeagueList.mouse_ActiveCursor_X != -1 ) {
			script_Generate_OpenLeagueList.mouse_ActiveCursor_X += script_Generate_OpenLeagueList.Scroll_Rect_Left - right;
			script_Generate_OpenLeagueList.flg_change_mouse_pos_x = true;
		}

		Set_WrestlerName();

		flg_NextMatch_Correct = false;
		// The marker shows only on a playable, unplayed pairing.
		if( Check_NextMatch_Correct() == true ) {
			script_Generate_OpenLeagueList.Set_NextMatch_Cursor(true);
			flg_NextMatch_Correct = true;
		} else {
			script_Generate_OpenLeagueList.Set_NextMatch_Cursor(false);
		}
	}

	/// <summary>
	/// Tells whether the cursor cell can start a match. It is never allowed in story mode, during a
	/// block change, on the diagonal or past PLATE_MAX. Otherwise it reads result cell [Y, X] of
	/// the shown block from the final or normal table, and only a None result counts.
	/// </summary>
	bool Check_NextMatch_Correct() {
		if( List_Cursor_Pos_Y >= PLATE_MAX ) return false;
		
		if( GlobalParam.IsStoryMode() == true ) return false;
		if( flg_ChangeBlock == true ) return false;
		if( List_Cursor_Pos_X == List_Cursor_Pos_Y ) return false;
		
		LeagueController.OPENLEAGUE_RESULT result = LeagueController.OPENLEAGUE_RESULT.LOSE;
		if (LeagueController.isFinalLeague){
			result = LeagueController.OpenLeague_Data.matchResult[1][(int)(League_PageNo)][ 
			                                                                                List_Cursor_Pos_Y, 
			                                                                                List_Cursor_Pos_X ];
		}else{
			result = LeagueController.OpenLeague_Data.matchResult[0][(int)(League_PageNo)][ 
			                                                                                List_Cursor_Pos_Y, 
			                                                                                List_Cursor_Pos_X ];
		}
		
		if (result != LeagueController.OPENLEAGUE_RESULT.None) return false;
		
		return true;
	}
	
	//要素を更新 (矢印押下にて使用)
	public void Update_ListElement( ArrowAnm arrow_anm ) {
		
		// Called after the shown block changes. It reloads the visible entry count and plates for
		// League_PageNo, resets the cursor to (0,0) unless a block change is under way, and
		// relabels the block. It animates the arrow when the switcher is visible, and on the story
		// player's block it restores the story pairing's names.
		if (LeagueController.isFinalLeague) {
			LeagueController.OpenLeague_Disp_ElementNum = LeagueController.OpenLeague_Get_RegistNum (LeagueKind.Final, League_PageNo);
		} else {
			LeagueController.OpenLeague_Disp_ElementNum = LeagueController.OpenLeague_Get_RegistNum (LeagueKind.Normal, League_PageNo);
		}
		DISP_PLATE_MAX = LeagueController.OpenLeague_Disp_ElementNum;
		
		script_Dialog_OpenLeague_EntryList.Update_PlateElement( League_PageNo );
		script_Generate_OpenLeagueList.Update_PlateElement( League_PageNo );

		// flg_ChangeBlock is set by the last UpdateLeagueTable call made in ChangeBlock focus;
		// while it is set, the cursor keeps its cell.
		if( flg_ChangeBlock == false ) {
			List_Cursor_Pos_X = 0;
			List_Cursor_Pos_Y = 0;
			UpdateLeagueTable();
		}

		UILabel label = Obj_BlockName.GetComponent<UILabel>();
		string[] text_bloc        = {	"ブロック", "Bracket"  };
		switch( League_PageNo ) {
		case LeagueBlock.A:
			label.text = "A " + text_bloc[language];
			break;
		case LeagueBlock.B:
			label.text = "B " + text_bloc[language];
			break;
		case LeagueBlock.C:
			label.text = "C " + text_bloc[language];
			break;
		case LeagueBlock.D:
			label.text = "D " + text_bloc[language];
			break;
		}

		// Without a visible block switcher, the arrow animation and the story-name refresh are
		// skipped.
		if( flg_ChangePage == false ) return ;

		if( arrow_anm == ArrowAnm.Left ) {
			ngui.changeTexture( Obj_BlockButton_Left, "button_Left_off" );
			// Update_ChangeButton restores the normal texture 0.15 seconds later.
			Timer_button_Left = 0.15f;
		} else {
			ngui.changeTexture( Obj_BlockButton_Right, "button_Right_off" );
			Timer_button_Right = 0.15f;
		}

		//表示ページがストーリー主人公のものだった場合は試合カードを復帰する。
		if( GlobalParam.IsStoryMode() == true && League_PageNo == StoryPlayer_PageNo ) {
			Set_WrestlerName();
		}
	}

	/// <summary>
	/// Counts each arrow timer down by frame time and restores the arrow's normal texture on the
	/// frame the timer drops below zero. The timer then stays negative and is skipped until it is
	/// set again. While an arrow is hovered, Block_Select_Mouse_Input resets it every frame, so the
	/// pressed look lasts until 0.15 seconds after the pointer leaves.
	/// </summary>
	void Update_ChangeButton() {
		if( Timer_button_Left > 0 ) {
			Timer_button_Left -= Time.deltaTime;
			if( Timer_button_Left < 0 ) {
				ngui.changeTexture( Obj_BlockButton_Left, "button_Left_on" );
			}
		}
		if( Timer_button_Right > 0 ) {
			Timer_button_Right -= Time.deltaTime;
			if( Timer_button_Right < 0 ) {
				ngui.changeTexture( Obj_BlockButton_Right, "button_Right_on" );
			}
		}
	}

	/*****************************************************
	 * MenuCommand
	 *****************************************************/
	void Update_Menu()
	{
		// Redraws every live button as off, then draws the fixed texture on slot 0 in a finished
		// single-block league, then the active texture on the cursor slot, but only while focus is
		// Menu.
		for (int i = 0; i < SELECT_MAX; i++) {
			ngui.changeTexture (Obj_SelectMenu [i], "button_012_off");
		}

		if(isAllMatchFinished&&LeagueController.OpenLeague_Data.Block_Num==1){
			ngui.changeTexture (Obj_SelectMenu [0], "button_012_rect_fixed");//１ブロック専用
		}

		if (menuFocus == MenuFocus.Menu) {
			ngui.changeTexture (Obj_SelectMenu [Menu_Cursor_Pos], "button_012_active");
		}
	}

	/// <summary>
	/// Tints only the first SELECT_MAX buttons, which skips the null slots of the shorter layouts.
	/// </summary>
	void Active_Menu(bool flg)
	{
		Color col = Color.white;
		if (!flg) {
			col = Color.gray;
		}

		for (int i = 0; i < SELECT_MAX; i++) {
			Ngui_Lib.change_color (Obj_SelectMenu [i], col);
		}
	}

	/// <summary>
	/// Runs the menu item under Menu_Cursor_Pos. What each slot does depends on the layout chosen
	/// in Start: story mode, finished league or league in progress.
	/// </summary>
	void Select_Menu()
	{
		if (GlobalParam.IsStoryMode()) {
			switch (Menu_Cursor_Pos) {
				case 0:		// ランキング表
					Wakeup_Dialog_Ranking();
					break;
					
				case 1:		// 記録をセーブして、試合に進む
					// While a load is pending, the proceed choice does nothing. After a tied
					// league, Update runs the tie message sequence instead of loading the next
					// story scene.
					if( asyncEx != null ){//■排他制御
					}else{
						if (SaveData.story_work.m_leag_tie == false) {
							StartCoroutine(LoadNextExclusion( Scene_StoryMain.GetNext(), null));
						} else {
							Seq = SeqEnum.Process_LeagueTie_0;	// UpdateによるLEAGUE_TIE演出処理へ
						}
						break;
					}
					break;
			}
		} else if(isAllMatchFinished){
			//決勝トーナメント進出
			switch(Menu_Cursor_Pos){
			case 0:
				// Final tournament: fades out with flg_Next set, and because isAllMatchFinished is
				// set, TransitToNextScene then loads Scene_OpenLeague_FT.
				flg_Next = true;
				Seq = SeqEnum.FadeOut;
				break;
			case 1:
				//ランキング
				Wakeup_Dialog_Ranking();
				break;
			// Quit skips the confirm dialog when there is one block or the final match has been
			// reached.
			case 2:
				//終了
				if(LeagueController.OpenLeague_Data.Block_Num==1){
					//決勝戦だったら問題なし
					flg_Exit = true;
					Seq = SeqEnum.FadeOut;
				}else{
					if(LeagueController.OpenLeague_Check_FinalMatch()){
						//決勝戦だったら問題なし
						flg_Exit = true;
						Seq = SeqEnum.FadeOut;
					}else
						Wakeup_Dialog_Exit();
				}
				break;
				
			}
		}else{
			//リーグ戦中
			switch(Menu_Cursor_Pos){
			case 0:
				//自動進行
				//メッセージでON/OFFを確認する
				if (LeagueController.OpenLeague_Data.flg_AutoProgress) {
					// Turning auto progress off also zeroes the input delay. Turning it on moves
					// the view to the active block and registers the ready pair as the match card
					// again.
					LeagueController.OpenLeague_Data.flg_AutoProgress = false;

					InputDelay_AutoProgress = 0.0f;
				}else{
					LeagueController.OpenLeague_Data.flg_AutoProgress = true;
					
					//自動進行を初めた時用
					if(LeagueController.isFinalLeague)
						League_PageNo = LeagueController.OpenLeague_Data.FL_ActiveBlock;
					else
						League_PageNo = LeagueController.OpenLeague_Data.currentBlock;
					
					//次の試合者を再設定（座っている箇所でスタートするのを防ぐ）
					LeagueController.SetMatchCard(battle_ready_no1, battle_ready_no2);

					//すぐに自動進行となるよう1.0f（２回試合するのを防ぐ
					InputDelay_AutoProgress = 1.0f;
				}
				//ボタン上に記載標記変更
				UpdateAutoPlayButton();
				
				//「自動進行が開始されました」という旨のDialog
				if (LeagueController.OpenLeague_Data.flg_AutoProgress) {
					// The confirmation appears only when auto progress is turned on.
					WakeupDialog_OK( StringData.LeagueTournament_AutoMatchEnabled_Steam[language] );
				}
				
				break;
			case 1:
				//保存
				//保存完了ダイアログ
				WakeupDialog_OK( StringData.League_Saving[language], false );

				// The saving dialog above has no button. The Saving state in Update closes it once
				// SaveData has finished saving.
				msgWait = 0+7;
				Seq = SeqEnum.DispSavingWindow;
				break;
			case 2:
				//ランキング表
				Wakeup_Dialog_Ranking();
				break;
				
			case 3:
				//戻る
				Wakeup_Dialog_Exit();
				break;
			}
		}
	}

	/// <summary>
	/// Pad handling while the menu has focus. In a finished single-block league slot 0 cannot be
	/// reached, so Up stops at slot 1. Moving above the top slot enters the table on its last row.
	/// Moving past the bottom slot enters the table's top row, or the block switcher when there are
	/// several blocks and slot 0 is enabled.
	/// </summary>
	void Update_Input_Menu()
	{
		bool isEnabledSingleBlock = true;
		if(isAllMatchFinished && LeagueController.OpenLeague_Data.Block_Num == 1 ) {
			isEnabledSingleBlock = false;	// リーグが終了してて1ブロックの時は0の入力を受けないようにする。
		}
		
		
		// 0にフォーカスが当っている場合はリーグ表へ移行。
		// リーグ表の下が1ブロック時はそのままリーグ表に移行。
		// リーグ表の下の操作は、それ以外の場合はブロック切り替えボタンに移行。
		
		//セレクト画面での選択待ち時
		if (GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel)) {
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// The first Cancel jumps to the last slot (Back or Quit); a second Cancel there exits,
			// without the dialog at the final match.
			if (Menu_Cursor_Pos == SELECT_MAX - 1) {

				//戻るボタンを押して決勝トーナメントへいくとセーブデータを初期化してしまう。
				if (LeagueController.OpenLeague_Check_FinalMatch()) {
					flg_Exit = true;
					Seq = SeqEnum.FadeOut;
				}else
					Wakeup_Dialog_Exit();
			} else {
				Menu_Cursor_Pos = SELECT_MAX - 1;
			}

			Update_Menu ();
			return;
		}
		if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm)) {

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			Select_Menu ();
			return;
		}
		if (GamePadMan.GetButtonDown(padPort, ButtonAct.YButton)) {

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			ChangeFocus(MenuFocus.LeagueTable);
			Update_Menu ();
			return;
		}		
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp)) {

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			Menu_Cursor_Pos--;
			if( isEnabledSingleBlock == false ) {
				if (Menu_Cursor_Pos < 1) {
					ChangeFocus(MenuFocus.LeagueTable);
					Menu_Cursor_Pos = 1;
					List_Cursor_Pos_Y = DISP_PLATE_MAX-1;
					UpdateLeagueTable();
				}
			} else {
				if (Menu_Cursor_Pos < 0) {
					ChangeFocus(MenuFocus.LeagueTable);
					Menu_Cursor_Pos = 0;
					List_Cursor_Pos_Y = DISP_PLATE_MAX-1;
					UpdateLeagueTable();
				}
				
			}
			Update_Menu ();
			return;
		}
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)) {

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			Menu_Cursor_Pos++;
			if( isEnabledSingleBlock == false ) {
				if (Menu_Cursor_Pos >= SELECT_MAX) {
					ChangeFocus(MenuFocus.LeagueTable);
					Menu_Cursor_Pos = SELECT_MAX - 1;
					List_Cursor_Pos_Y = 0;
					UpdateLeagueTable();
				}
			} else {
				if (Menu_Cursor_Pos >= SELECT_MAX) {
					Menu_Cursor_Pos = SELECT_MAX - 1;
					if(LeagueController.OpenLeague_Data.Block_Num==1){
						List_Cursor_Pos_Y = 0;
						ChangeFocus(MenuFocus.LeagueTable);
					}else
						ChangeFocus(MenuFocus.ChangeBlock);
					Update_Menu ();
					UpdateLeagueTable();
				}
			}
			Update_Menu ();

			return;
		}
	}
	/// <summary>
	/// Pad handling while the table has focus. Confirm starts the fade to a match only on an
	/// unplayed pairing. Left and Right wrap within DISP_PLATE_MAX columns. Up from row 0 goes to
	/// the menu's last slot with one block, or to the block switcher otherwise. Down past the last
	/// row returns to the menu at slot 0, or slot 1 when slot 0 is disabled, and keeps the row on
	/// the last entry.
	/// </summary>
	void Update_Input_LeagueTable()
	{
		bool isEnabledSingleBlock = true;
		if(isAllMatchFinished && LeagueController.OpenLeague_Data.Block_Num == 1 ) {
			isEnabledSingleBlock = false;	// リーグが終了してて1ブロックの時は0の入力を受けないようにする。
		}

		// 試合未終了の要素なら次の試合へ

		if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm)) {
			if (isAllMatchFinished && LeagueController.OpenLeague_Data.Block_Num == 1) {
				return; // 影メニューを選べなように
			}
			if( Check_NextMatch_Correct() == true ) {
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				flg_Next = true;
				Seq = SeqEnum.FadeOut;
			} else {

				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			}
			return;
		}

		// Cancel returns to the menu's last slot, while the Y button returns to the menu and keeps
		// its slot.
		if (GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel)) {

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			ChangeFocus(MenuFocus.Menu);
			Menu_Cursor_Pos = SELECT_MAX - 1;
			Update_Menu();
			return;
		}
		
		if (GamePadMan.GetButtonDown(padPort, ButtonAct.YButton)) {

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			ChangeFocus(MenuFocus.Menu);
			Update_Menu();
			return;
		}

		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft)) {

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			List_Cursor_Pos_X--;
			if (List_Cursor_Pos_X < 0) {
				List_Cursor_Pos_X = DISP_PLATE_MAX-1;
			}
			UpdateLeagueTable();
			return;
		}
		
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight)) {

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			List_Cursor_Pos_X++;
			if (List_Cursor_Pos_X >= DISP_PLATE_MAX) {
				List_Cursor_Pos_X = 0;
			}
			UpdateLeagueTable();
			return;
		}
		
		
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp)) {

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			if(LeagueController.OpenLeague_Data.Block_Num==1){
				List_Cursor_Pos_Y--;
				if (List_Cursor_Pos_Y < 0) {
					ChangeFocus(MenuFocus.Menu);
					Menu_Cursor_Pos = SELECT_MAX - 1;
					Update_Menu();
					
					List_Cursor_Pos_Y = 0;
				}		
			}else{
				List_Cursor_Pos_Y--;
				if (List_Cursor_Pos_Y < 0) {
					List_Cursor_Pos_Y = 0;
					ChangeFocus(MenuFocus.ChangeBlock);
				}
			}
			UpdateLeagueTable();
			
			return;
		}
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)) {

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			List_Cursor_Pos_Y++;
			if (List_Cursor_Pos_Y >= DISP_PLATE_MAX) {
				ChangeFocus(MenuFocus.Menu);
				
				if (isEnabledSingleBlock) {
					Menu_Cursor_Pos = 0;
				} else {
					Menu_Cursor_Pos = 1;
				}
				
				List_Cursor_Pos_Y = DISP_PLATE_MAX-1;
				
				Update_Menu();
			}
			UpdateLeagueTable();
			return;
		}
		
	}

	/// <summary>
	/// Pad handling while the block switcher has focus: Left and Right cycle through the blocks, Up
	/// returns to the menu's last slot and Down enters the table's top row.
	/// </summary>
	void Update_Input_BlockChange() {

		if (GamePadMan.GetButtonDown(padPort, ButtonAct.CursorLeft)) {

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// Block_Max follows Block_Num for 1, 2 or 4 blocks; any other count keeps 64. With
			// four blocks, Left from A goes to D.
			int Block_Max = 64;
			switch( LeagueController.OpenLeague_Data.Block_Num ) {
			case  1:
				Block_Max = 1;
				break;
			case  2:
				Block_Max = 2;
				break;
			case  4:
				Block_Max = 4;
				break;
			}
			
			League_PageNo--;
			if ((int)League_PageNo < 0)
			{
				League_PageNo = (LeagueBlock)(Block_Max - 1);
			}
			
			Update_ListElement(ArrowAnm.Left);
			
			return ;
		}
		
		if (GamePadMan.GetButtonDown(padPort, ButtonAct.CursorRight)) {
			
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			int Block_Max = 64;
			switch( LeagueController.OpenLeague_Data.Block_Num ) {
			case  1:
				Block_Max = 1;
				break;
			case  2:
				Block_Max = 2;
				break;
			case  4:
				Block_Max = 4;
				break;
			}
			
			League_PageNo++;
			if ((int)League_PageNo >= Block_Max)
			{
				League_PageNo = LeagueBlock.A;
			}
			
			Update_ListElement(ArrowAnm.Right);
			
			return ;
		}

		
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp)) {
		
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			ChangeFocus(MenuFocus.Menu);
			Menu_Cursor_Pos = SELECT_MAX - 1;
			Update_Menu();
			UpdateLeagueTable();
			return;
		}
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)) {

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			ChangeFocus(MenuFocus.LeagueTable);
			List_Cursor_Pos_Y = 0;
			UpdateLeagueTable();
			return;
		}
	}

	/// <summary>
	/// Runs once per frame after the dialogs are checked. Mouse input comes first, and any cursor
	/// press stops the list's own scrolling. With a dialog flagged open, pad input stops there.
	/// Otherwise Cancel during auto progress switches it off, the page buttons switch blocks, and
	/// any other input goes to the handler for menuFocus.
	/// </summary>
	void Update_Input()
	{
		Wrestler_List_Mouse_Input();

		if( GamePadMan.GetButtonDown( padPort, ButtonAct.CursorUp ) ) {
			script_Generate_OpenLeagueList.SetDisableScroll();
		}
		if( GamePadMan.GetButtonDown( padPort, ButtonAct.CursorDown ) ) {
			script_Generate_OpenLeagueList.SetDisableScroll();
		}
		if( GamePadMan.GetButtonDown( padPort, ButtonAct.CursorLeft ) ) {
			script_Generate_OpenLeagueList.SetDisableScroll();
		}
		if( GamePadMan.GetButtonDown( padPort, ButtonAct.CursorRight ) ) {
			script_Generate_OpenLeagueList.SetDisableScroll();
		}

		if (flg_Dialog_Open) return;

		// 自動進行停止
		if (LeagueController.OpenLeague_Data.flg_AutoProgress && 
		    GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel)) {
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			LeagueController.OpenLeague_Data.flg_AutoProgress = false;
			LeagueController.OpenLeague_Data.flg_Result_AutoProgress = false;
			UpdateAutoPlayButton();
			
			autoProgressWaitTimer = 0;

			return;
		}
		
		// Inside the final league, the page buttons land only on blocks whose final league has
		// started, through OpenLeagueFL_CheckActiveBlock. Everywhere else they wrap through
		// Block_Max.
		if(!LeagueController.OpenLeague_Data.flg_FinalTournament&&LeagueController.isFinalLeague){
			if (GamePadMan.GetButtonDown(padPort, ButtonAct.PrevPage)) {
				if (LeagueController.OpenLeague_Data.Block_Num == 1) return;
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				League_PageNo = OpenLeagueFL_CheckActiveBlock(League_PageNo, false);
				
				Update_ListElement(ArrowAnm.Left);
				return ;
			}
			
			if (GamePadMan.GetButtonDown(padPort, ButtonAct.NextPage)) {
				if (LeagueController.OpenLeague_Data.Block_Num == 1) return;
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				League_PageNo = OpenLeagueFL_CheckActiveBlock(League_PageNo, true);

				Update_ListElement(ArrowAnm.Right);
				return ;
			}
			
			
		}else{
			if (GamePadMan.GetButtonDown(padPort, ButtonAct.PrevPage)) {
				if (LeagueController.OpenLeague_Data.Block_Num == 1) return;
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				int Block_Max = 64;
				switch( LeagueController.OpenLeague_Data.Block_Num ) {
					case  1:
						Block_Max = 1;
						break;
					case  2:
						Block_Max = 2;
						break;
					case  4:
						Block_Max = 4;
						break;
				}

				League_PageNo--;
				if ((int)League_PageNo < 0)
				{
					League_PageNo = (LeagueBlock)(Block_Max - 1);
				}
				
				Update_ListElement(ArrowAnm.Left);
				
				return ;
			}
			
			if (GamePadMan.GetButtonDown(padPort, ButtonAct.NextPage)) {
				if (LeagueController.OpenLeague_Data.Block_Num == 1) return;
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				int Block_Max = 64;
				switch( LeagueController.OpenLeague_Data.Block_Num ) {
					case  1:
						Block_Max = 1;
						break;
					case  2:
						Block_Max = 2;
						break;
					case  4:
						Block_Max = 4;
						break;
				}
				
				League_PageNo++;
				if ((int)League_PageNo >= Block_Max)
				{
					League_PageNo = LeagueBlock.A;
				}
				
				Update_ListElement(ArrowAnm.Right);
				
				return ;
			}
		}
		
		if(menuFocus==MenuFocus.Menu){
			Update_Input_Menu();
		}else if(menuFocus==MenuFocus.LeagueTable){
			Update_Input_LeagueTable();
		}else if(menuFocus==MenuFocus.ChangeBlock){
			Update_Input_BlockChange();	
		}
	
	}
	
	// 通常のメニュー
	bool Dialog_Mouse_Input() {
		// Mouse handling for the menu buttons; it returns true only when a click ran a menu
		// command. It does nothing while an OK dialog is open, and it clears mouseHitObj when
		// nothing is under the pointer. Hovering a new button moves focus and cursor there only
		// once, because mouseHitObj remembers the last object hit.
		if( dialogOK != null ) {
			return false;
		}
		
		if (!Menu_MouseInput.Check_HitObject()) {
			mouseHitObj = null; 
			return false;
		}
		
		GameObject hitObj = Menu_MouseInput.GetHiTObject();
		
		for (int i = 0; i < SELECT_MAX; i++) {
			if (Obj_SelectMenu[i] != hitObj) {
				continue;
			}
			if (Input.GetMouseButtonDown(0)) {
				
				if (Menu_Cursor_Pos != i) {
					Menu_Cursor_Pos = i;
					Update_Menu();
				}

				UpdateLeagueTable();

				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				Select_Menu ();

				// After a click made from table focus, focus moves to the menu; Select_Menu may
				// also have changed Seq by then.
				if (menuFocus == MenuFocus.LeagueTable) {
					ChangeFocus (MenuFocus.Menu);
					flg_ChangeBlock = false;
				}
				
				return true;
			} else {
				if (mouseHitObj != hitObj) {
					//メニューにカーソルが入っていない時の制御
					if (Menu_Cursor_Pos != i || !(menuFocus == MenuFocus.Menu)) {
						Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

						ChangeFocus (MenuFocus.Menu);
						flg_ChangeBlock = false;
						mouseHitObj = hitObj;
						
						Menu_Cursor_Pos = i;
						
						Update_Menu ();
						UpdateLeagueTable();
					} else {
						mouseHitObj = hitObj;
					}
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// Mouse dispatch order: nothing happens while the list is realigning the mouse cursor after a
	/// scroll; otherwise menu buttons come first, then the block arrows, then the table. A table
	/// click moves the cursor to the hovered cell and then acts like Confirm; a hover only moves
	/// focus and cursor.
	/// </summary>
	void Wrestler_List_Mouse_Input() {

		if( script_Generate_OpenLeagueList.flg_change_mouse_pos == true ) { return; }
		if( script_Generate_OpenLeagueList.flg_change_mouse_pos_x == true ) { return; }

		if( Dialog_Mouse_Input() == true ) { return ; }

		if( Block_Select_Mouse_Input() == true ) { return ; }

		if( script_Generate_OpenLeagueList.flg_mouse_hit == true && Input.GetMouseButtonDown(0) ) {
			List_Cursor_Pos_Y = script_Generate_OpenLeagueList.mouse_ActiveCursor_Y;
			List_Cursor_Pos_X = script_Generate_OpenLeagueList.mouse_ActiveCursor_X;
			
			UpdateLeagueTable();
			if( isAllMatchFinished && LeagueController.OpenLeague_Data.Block_Num == 1 ) {
				return ;	// 影メニューを選べなように
			}
			if( Check_NextMatch_Correct() == true ) {
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				flg_Next = true;
				Seq = SeqEnum.FadeOut;
			} else {

				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			}
			return ;
			
		} else if( script_Generate_OpenLeagueList.Mouse_Input() == true ) {
			ChangeFocus(MenuFocus.LeagueTable);
	
			List_Cursor_Pos_Y = script_Generate_OpenLeagueList.mouse_ActiveCursor_Y;
			List_Cursor_Pos_X = script_Generate_OpenLeagueList.mouse_ActiveCursor_X;
	
			UpdateLeagueTable();
		}
	}

	/// <summary>
	/// Mouse handling for the block arrows and the base plate. A click steps to another block and
	/// returns true; in the final league it steps only through started blocks. Hovering an arrow
	/// keeps its pressed texture and moves focus to the block switcher once per newly hovered
	/// object, and hovering the base plate does the same.
	/// </summary>
	bool Block_Select_Mouse_Input() {

		// A single block keeps this at 1, so both wraps land on block A.
		int League_StockNum = LeagueController.OpenLeague_Data.Block_Num;

		GameObject hitObj = Menu_MouseInput.GetHiTObject();

		if( Obj_BlockButton_Left == hitObj ) {
			if( Input.GetMouseButtonDown(0) ) {

				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				//リーグから切り替えがおかしなったので
				if( LeagueController.OpenLeague_Data.flg_FinalTournament == false && 
				   LeagueController.isFinalLeague == true ) {
					League_PageNo = OpenLeagueFL_CheckActiveBlock( League_PageNo, false );
				} else {
					League_PageNo--;
					if ((int)League_PageNo < 0)
					{
						League_PageNo = (LeagueBlock)(League_StockNum - 1);
					}					
				}

			
				
				ChangeFocus(MenuFocus.ChangeBlock);
				Update_Menu();
				
				
				Update_ListElement(ArrowAnm.Left);
				
				return true;
			} else {
				Timer_button_Left = 0.15f;
				ngui.changeTexture( Obj_BlockButton_Left, "button_Left_off" );
				
				if (mouseHitObj == hitObj) {
					return false;
				}

				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				ChangeFocus(MenuFocus.ChangeBlock);
				mouseHitObj = hitObj;
				
				Update_Menu();
				UpdateLeagueTable();
			}
			return false;
		} else if( Obj_BlockButton_Right == hitObj ) {

			if( Input.GetMouseButtonDown(0) ) {

				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				//リーグから切り替えがおかしなったので
				if( LeagueController.OpenLeague_Data.flg_FinalTournament == false && 
				   LeagueController.isFinalLeague == true ) {
					League_PageNo = OpenLeagueFL_CheckActiveBlock( League_PageNo, true );
				} else {
					League_PageNo = League_PageNo + 1;
					if ((int)League_PageNo >= League_StockNum) {
						League_PageNo = LeagueBlock.A;
					}
				}
				
				ChangeFocus(MenuFocus.ChangeBlock);
				Update_Menu();
				
				Update_ListElement(ArrowAnm.Right);
				
				return true;
			} else {
				Timer_button_Right = 0.15f;

				ngui.changeTexture( Obj_BlockButton_Right, "button_Right_off" );
				
				if (mouseHitObj == hitObj) {
					return false;
				}

				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				ChangeFocus(MenuFocus.ChangeBlock);
				mouseHitObj = hitObj;
				
				Update_Menu();
				UpdateLeagueTable();
			}
			return false;
		} else if( Obj_BlockBasePlate == hitObj ) {
			if( menuFocus == MenuFocus.ChangeBlock ) {
				mouseHitObj = hitObj;
				return false;
			}

			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			ChangeFocus(MenuFocus.ChangeBlock);
			mouseHitObj = hitObj;
			
			Update_Menu();
			UpdateLeagueTable();
			return false;
		}
		
		return false;
	}

	/// <summary>
	/// Steps one block forward or back and returns the target block for the final league. With one
	/// block it returns A. With two it wraps, but stays on the starting block if the target has not
	/// started. With four it wraps and keeps stepping, at most four more times, until it reaches a
	/// started block: forward from A, with B and C not started and D started, it returns D. Other
	/// block counts return the stepped value without checks.
	/// </summary>
	LeagueBlock OpenLeagueFL_CheckActiveBlock( LeagueBlock block, bool flg_dir ) {

		LeagueBlock page = block;
		if( flg_dir == false ) {
			page--;
		} else {
			page++;
		}

		switch( LeagueController.OpenLeague_Data.Block_Num ) {
			case  1:
				page = LeagueBlock.A;	// 1ブロックの時は何があってもこれにしてしまう
				break;
			case  2:
				if( page < 0 ) page = LeagueBlock.B;
				if( (int)page > 1 ) page = LeagueBlock.A;
				
				if( LeagueController.OpenLeague_Data.FL_flg_Start[(int)page] == false ) {
					page = block;
				}
				break;
			case  4:
				if( page < 0 ) page = LeagueBlock.D;
				if( (int)page >= 4 ) page = LeagueBlock.A;
				
				for( int i=0; i<4; i++ ) {
					if( LeagueController.OpenLeague_Data.FL_flg_Start[(int)page] == true ) {
						break;
					}
					
					if( flg_dir == false ) {
						page--;
					} else {
						page++;
					}
					if( page < 0 ) page = LeagueBlock.D;
					if( (int)page >= 4 ) page = LeagueBlock.A;
				}
				break;
		}
		
		return page;
	}

	/// <summary>
	/// Moves the cursor to the next card: the active block is shown, X takes matchCard[0] and Y
	/// takes matchCard[1], or both are 0 when no card is left, and the table is redrawn with force.
	/// </summary>
	void Set_NextMatch_Cursor() {
		if (script_Dialog_OpenLeague_EntryList == null) {
			script_Dialog_OpenLeague_EntryList = gameObject.AddComponent<Dialog_OpenLeague_EntryList>();
		}
		if (LeagueController.isFinalLeague){
			League_PageNo = LeagueController.OpenLeague_Data.FL_ActiveBlock;
		}else{
			League_PageNo = LeagueController.OpenLeague_Data.currentBlock;
		}
		if( LeagueController.matchCard != null ) {
			List_Cursor_Pos_X = LeagueController.matchCard[0];
			List_Cursor_Pos_Y = LeagueController.matchCard[1];
		} else {
			List_Cursor_Pos_X = 0;
			List_Cursor_Pos_Y = 0;
		}
		
		UpdateLeagueTable(true);
	}

	/// <summary>
	/// Footer text for story mode. Without a tie, slot 0 shows infoh_019_03 and slot 1 the ID two
	/// after it. After a tie, slot 1 shows a fixed text for the current language, set only when the
	/// guide's text differs, because this runs every frame.
	/// </summary>
	void SetStoryGuide() {

		if( SaveData.story_work.m_leag_tie == false ) {
			GuideScript.SetInfoh( GlobalParam.IFH_VAL.infoh_019_03 + ( Menu_Cursor_Pos == 0 ? 0 : 2 ) );
		} else {
			if( Menu_Cursor_Pos == 0 ) {
				GuideScript.SetInfoh( GlobalParam.IFH_VAL.infoh_019_03 );
			} else {
				string[]	GUIDE_TEXT = {
					"「サンプル団体・激動の2017年 ヘビー級編」の続きをプレイします。",
					"Continue story from where you left off.",
				};
				if( GUIDE_TEXT[language] != GuideScript.GetText() ) {
					GuideScript.SetText( GUIDE_TEXT[language] );
				}
			}
		}
	}
	
	/*********************************************************
	 * 外部連携
	 *********************************************************/
	private IEnumerator LoadNextExclusion( string _scene_name, Action<string> onLoad = null)
	{
		// 次に呼ぶシーン
		
		string sceneName = _scene_name;
		
		// StartCoroutine runs the coroutine up to its first yield at once, so asyncEx is set
		// before the caller checks it again, and a run that starts while a load is pending reuses
		// that load. Scene activation is held back next, so the optional fade (only for the main
		// menu and the story-mode BattleSetting and StoryScp scenes) and the onLoad callback
		// finish before the scene switches.
		if( asyncEx == null ) {
			asyncEx = SceneManager.LoadSceneAsync(sceneName);
		}
		
		//自動で遷移するのを停止
		asyncEx.allowSceneActivation = false;
		
		//ロードがベースキャンプ、開始前インターバルの時
		if(sceneName=="Scene_MainMenu" || (GlobalParam.IsStoryMode() && (sceneName == "Scene_BattleSetting" || sceneName == "Scene_StoryScp")))
		{
			
			// フェードアウト
			Fade.GetInst().FadeOut( 10, -1 );
			// フェードアウトを待つ
			while (!Fade.GetInst().IsFadeFinish()) {
				yield return new WaitForSeconds(0);
			}	
		}
		
		// ロード終了待ち
		while(asyncEx.progress < 0.9f)
		{
			// Unity stops progress at 0.9 while activation is held back, so this loop waits until
			// loading is complete.
			yield return new WaitForSeconds(0);
		}
		
		// The match load passes a callback that hands the scene name to
		// GlobalParam.Call_BattleSceneAsync before activation.
		if( onLoad != null ) {
			onLoad(sceneName);
		}
		
		//自動で遷移・・・・するのを再開
		asyncEx.allowSceneActivation = true;
		
		// A run that finds sceneLoadEndFlag already set clears the pending load and the flag, then
		// stops. Otherwise the flag is set and the coroutine waits on the load.
		if (sceneLoadEndFlag)
		{
			asyncEx = null;
			
			sceneLoadEndFlag = false;
			
			yield break;
		}
		
		sceneLoadEndFlag = true;
		
		yield return asyncEx;
	}
	
	//終了確認ダイアログ
	void Wakeup_Dialog_Exit() {
		// Spawns the exit confirmation dialog and sets flg_Dialog_Exit, so Check_Dialog_Exit polls
		// it each frame.
		Obj_Dialog_Exit = (GameObject)Instantiate( Resources.Load("Interface/Prefab/Dialog_Select", typeof(GameObject)) );
		script_Dialog_Exit = Obj_Dialog_Exit.GetComponent<Dialog_Select>();
		script_Dialog_Exit.SetPadPort(padPort);

		if( language == 0 ) {
			script_Dialog_Exit.Set_Label( "リーグ戦が決着していません。\n後で続きをプレイする場合は\nデータをセーブしておいてください。\n終了してよろしいですか？" );
		} else {
			script_Dialog_Exit.Set_Label( "The league is still underway.\nSave your progress if you wish to continue later.\nExit tournament mode?" );
		}
		script_Dialog_Exit.Set_ButtonLabel( StringData.Decide[language], StringData.Cancel[language] );
		script_Dialog_Exit.Set_FontSize( 19 );
		
		flg_Dialog_Exit = true;
	}
	
	/// <summary>
	/// Returns true while the exit dialog is open, which blocks input in Update_MenuSelecting. When
	/// it closes, a confirm sets flg_Exit and starts the fade-out; in either case the dialog is
	/// destroyed and the flag cleared.
	/// </summary>
	bool Check_Dialog_Exit() {
		if (!flg_Dialog_Exit) return false;
		
		if (script_Dialog_Exit.flg_Active) return true;
		
		flg_Exit = false;
		if (script_Dialog_Exit.GetResult()) {
			flg_Exit = true;
			Seq = SeqEnum.FadeOut;
		}
		
		
		Destroy(Obj_Dialog_Exit);
		Obj_Dialog_Exit = null;
		script_Dialog_Exit = null;
		flg_Dialog_Exit = false;
		
		return false;
	}
	
	/******************************************************************************
	 *	DialogのOKを出す
	 *****************************************************************************/
	void WakeupDialog_OK( string text, bool sw=true ) {
		// Spawns an OK dialog that UpdateDialog_OK polls. With sw false its button is disabled, so
		// only CloseDialog_OK removes it, which the saving flow relies on.
		GameObject obj_Window = (GameObject)Instantiate( Resources.Load("Interface/Prefab/Dialog_OK", typeof(GameObject)) );
		dialogOK = obj_Window.GetComponent<Dialog_OK>();
		dialogOK.SetPadPort(padPort);
		dialogOK.Set_Label( text );
		dialogOK.Set_FontSize( 19 );

		if( sw == false ) {
			dialogOK.Set_DisableButton( true );
		}
	}
	
	void CloseDialog_OK() {
		if( dialogOK != null ) {
			Destroy( dialogOK.gameObject );
			dialogOK = null;
		}
	}
	
	//チェック演出、　確認用処理
	bool UpdateDialog_OK() {
		// True while the OK dialog is open. Once the dialog reports inactive, it is destroyed and
		// false is returned.
		if (dialogOK == null) return false;
		
		if (dialogOK.flg_Active) return true;
		
		CloseDialog_OK();
		
		return false;
	}

	/// <summary>
	/// Registers all four members of an entry: Blue uses match slots 0-3 and Red uses 4-7.
	/// </summary>
	void RegistWrestler( CornerSide side, GlobalParam.TOURNAMENT_REGIST_DATA rd ) {

		int slot_idx = 0;
		if( side == CornerSide.Red ) {
			slot_idx = 4;
		}

		RegistWrestler( slot_idx+0, rd.wrestler_idx0, rd.ctrl_idx0, rd.costume_idx0 );
		RegistWrestler( slot_idx+1, rd.wrestler_idx1, rd.ctrl_idx1, rd.costume_idx1 );
		RegistWrestler( slot_idx+2, rd.wrestler_idx2, rd.ctrl_idx2, rd.costume_idx2 );
		RegistWrestler( slot_idx+3, rd.wrestler_idx3, rd.ctrl_idx3, rd.costume_idx3 );
	}

	void RegistWrestler( int slot_idx, WrestlerID w_idx, MenuPadKind w_ctrl, int w_cos ) {
		// An empty member slot is registered with an Invalid controller and costume 0. The
		// remaining arguments are the same in both branches.
		if( w_idx == WrestlerID.Invalid ) {
			GlobalParam.Set_WrestlerData( slot_idx, MenuPadKind.Invalid, WrestlerID.Invalid, false, 0,
								65535, 65535,
								65535, 65535,
								65535, 65535 );
		} else {
			GlobalParam.Set_WrestlerData( slot_idx, w_ctrl, w_idx, false, w_cos,
								65535, 65535,
								65535, 65535,
								65535, 65535 );
		}
	}

	/// <summary>
	/// Prepares the global match setting just before the match scene loads. The shown block becomes
	/// currentBlock, after auto progress has forced it to the active block. A manual pick of an
	/// unplayed cell replaces the ready pair, which is then ordered smaller-first, so cursor X 6
	/// and Y 2 become 2 and 6. Both entries are registered by corner from the table for
	/// league_kind.
	/// </summary>
	void Set_BattleParam( LeagueKind league_kind ) {
		
		//BlockNoをセット（試合終了後処理で使用）
		if (league_kind == LeagueKind.Final) {
			if( LeagueController.OpenLeague_Data.flg_AutoProgress ) League_PageNo = LeagueController.OpenLeague_Data.FL_ActiveBlock;
			LeagueController.OpenLeague_Data.currentBlock = League_PageNo;
		} else {
			if( LeagueController.OpenLeague_Data.flg_AutoProgress ) League_PageNo = LeagueController.OpenLeague_Data.currentBlock;
			LeagueController.OpenLeague_Data.currentBlock = League_PageNo;
		}

		GlobalParam.Set_MatchSetting_Rule();

		if( LeagueController.OpenLeague_Data.flg_AutoProgress == false && flg_NextMatch_Correct == true ) {
			battle_ready_no1 = List_Cursor_Pos_X;
			battle_ready_no2 = List_Cursor_Pos_Y;
		}
		
		if (battle_ready_no1 > battle_ready_no2) {
			int temp = battle_ready_no2;
			battle_ready_no2 = battle_ready_no1;
			battle_ready_no1 = temp;
		}
		LeagueController.SetMatchCard(battle_ready_no1, battle_ready_no2);

		// OpenLeague_Check_ComSkip decides whether this match is fast-forwarded.
		if (LeagueController.OpenLeague_Check_ComSkip(league_kind)) { 
			MatchSetting ms = GlobalWork.inst.MatchSetting;
			ms.isFastForwardMatch = true;	// 早送りさせています。
		}
		
		GlobalParam.TOURNAMENT_REGIST_DATA[] rds = LeagueController.OpenLeague_Data.entryData[(int)league_kind][(int)League_PageNo];
		
		RegistWrestler( CornerSide.Blue, rds[battle_ready_no1] );
		RegistWrestler( CornerSide.Red,  rds[battle_ready_no2] );
		
		LeagueController.SetMatchCard(battle_ready_no1, battle_ready_no2);

		GlobalParam.Set_MatchSetting_Wrestler(false);
	}

	/// <summary>
	/// Spawns the title-match banner at (430, 257) from the prefab loaded in Set_LeagueName.
	/// Without belt data it does nothing.
	/// </summary>
	void Set_TitleMatch_Name() {
		//表示するタイトル名がないと処理しない
		if( GlobalParam.TitleMatch_BeltData == null ) return;
		
		Obj_TitleMatch_Name = (GameObject)Instantiate( prefab_Title_Name );
		Obj_TitleMatch_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
		Obj_TitleMatch_Name.transform.localPosition = Vector3.zero;
		Obj_TitleMatch_Name.transform.localScale = Vector3.one;
		
		script_title_name = Obj_TitleMatch_Name.GetComponent<Dialog_Title_Name>();
		
		//文字列の設定
		string title_name = GlobalParam.TitleMatch_BeltData.titleName;
		script_title_name.Set_TitleMatch_Name(title_name);

		Vector3 pos = new Vector3( 430, 257, 0 );
		script_title_name.Set_TitleMatch_NamePosition( pos );

		script_title_name.Set_TitleMatch_FrameSize( 420, 65 );
	}

	/// <summary>
	/// Loads the shared title prefab and shows the league name at (-170, 240): the league's own
	/// name normally, or the story setting's name in the current language.
	/// </summary>
	void Set_LeagueName() {
		
		prefab_Title_Name = (GameObject)Resources.Load("Interface/Prefab/prefab_Title_Name", typeof(GameObject));
		
		Obj_Title_Name = (GameObject)Instantiate( prefab_Title_Name );
		Obj_Title_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
		Obj_Title_Name.transform.localPosition = Vector3.zero;
		Obj_Title_Name.transform.localScale = Vector3.one;
		
		script_title_name = Obj_Title_Name.GetComponent<Dialog_Title_Name>();
		
		string name;
		if( GlobalParam.IsStoryMode() == false ) {
			name = LeagueController.OpenLeague_Data.league_name;
		} else {
			StoryTournamentLeagueSetting setting = StoryMatchSettingManager.inst.GetStoryTournamentLeagueSetting( SaveData.story_work.m_leag_id );
			name = setting.name[language];
		}
		script_title_name.Set_TitleMatch_Name( name );
		
		Vector3 pos = new Vector3( -170, 240, 0 );
		script_title_name.Set_TitleMatch_NamePosition( pos );
		
		script_title_name.Set_TitleMatch_NameChange( true );
	}

	/// <summary>
	/// Spawns the ranking dialog under the dialog camera. The guide switches to ID 20 while it is
	/// open, and Check_Dialog_Ranking switches it back to 19.
	/// </summary>
	void Wakeup_Dialog_Ranking() {
		Obj_Dialog_Ranking = (GameObject)Instantiate( Resources.Load("Interface/Prefab/Dialog_Ranking", typeof(GameObject)) );
		GameObject prefab_camera = GameObject.Find("UI_DialogCamera");
		Obj_Dialog_Ranking.transform.parent = prefab_camera.transform;
		Obj_Dialog_Ranking.transform.localPosition = Vector3.zero;
		Obj_Dialog_Ranking.transform.localScale = Vector3.one;
		
		script_Dialog_Ranking = Obj_Dialog_Ranking.GetComponent<Dialog_Ranking>();
		script_Dialog_Ranking.SetPadPort(padPort);
		
		flg_Dailog = true;

		GuideScript.ChangeID( 20 );
		GuideScript.SetInfoh( GlobalParam.IFH_VAL.infoh_020_00 );
	}
	
	/// <summary>
	/// True while the ranking dialog is open. When it closes, the dialog is destroyed and the guide
	/// ID restored.
	/// </summary>
	bool Check_Dialog_Ranking() {
		if (!flg_Dailog) return false;
		

		if (script_Dialog_Ranking.flg_Active){
			return true;
		}
		
		flg_Dailog = false;
		
		Destroy(Obj_Dialog_Ranking);
		script_Dialog_Ranking = null;

		GuideScript.ChangeID( 19 );

		return false;
	}
	
	//ボタン表記切替
	void UpdateAutoPlayButton() {
		
		// Relabels menu slot 0 from row 1 of StringData.LeagueTournament_AutoMatchButtonLabel, and
		// shows the cancel icon, while auto progress is on; otherwise it uses row 0. Story mode
		// and a finished league always get row 0.
		GameObject obj_label = Obj_SelectMenu[0].transform.Find("Label").gameObject;
		
		//オートプレイ成立条件
		bool autoFlag = LeagueController.OpenLeague_Data.flg_AutoProgress;
		if (GlobalParam.IsStoryMode()) {
			autoFlag = false;
		}
		if (isAllMatchFinished) {
			autoFlag = false;
		}
		
		//ボタン上の記載切替
		int text_no = 0;
		if (autoFlag) {
			icon_AutoCancel.SetActive( true );
			text_no = 1;
		} else {
			icon_AutoCancel.SetActive( false );
			text_no = 0;
		}
		Ngui_Lib.setText( obj_label, StringData.LeagueTournament_AutoMatchButtonLabel[text_no, language] );
	}
	
	/******************************************************************************
	*	Update系
	******************************************************************************/
	void Update_MenuSelecting() 
	{
		// Per-frame body of the Selecting state. It first waits fadeInAfterWait frames and starts
		// the fade-in, then does nothing until the fade has finished. After that it runs auto
		// progress, polls the open dialogs, counts down the input delay, handles input and
		// refreshes the guide text.
		if (!fadeInAfterFlag) {
			if (fadeInAfterWait > 0) {
				fadeInAfterWait--;
				return;
			}
			Fade.GetInst().FadeIn(10, 0);
			fadeInAfterFlag = true;
		} else if (Fade.GetInst().IsFadeFinish()) {

			LeagueKind league_kind = LeagueKind.Normal;
			if( LeagueController.isFinalLeague == true ) {
				league_kind = LeagueKind.Final;
			}
			// These locals hide the fields of the same name, so the fields are left unchanged.
			// Both are -1 when no card is left.
			int battle_ready_no1 = -1;
			int battle_ready_no2 = -1;
			if( LeagueController.matchCard != null ) {
				battle_ready_no1 = LeagueController.matchCard[0];
				battle_ready_no2 = LeagueController.matchCard[1];
			}

			// IsAvailableBye decides whether the current card may auto-advance.
			LeagueController.OpenLeague_Data.flg_Result_AutoProgress =
				LeagueController.IsAvailableBye(league_kind, 
			                                 LeagueController.OpenLeague_Data.currentBlock, 
			                                 battle_ready_no1, battle_ready_no2);

			// The match starts once 2.0 seconds have built up in autoProgressWaitTimer, counted
			// only while the input delay is exactly 0.
			if (InputDelay_AutoProgress == 0.0f && 
			    (LeagueController.OpenLeague_Data.flg_AutoProgress && 
			 	LeagueController.OpenLeague_Data.flg_Result_AutoProgress)){

				autoProgressWaitTimer = autoProgressWaitTimer + Time.deltaTime;

				if (autoProgressWaitTimer >= 2.0f){
					flg_Next = true;
					Seq = SeqEnum.FadeOut;
					return;
				}
			}

			
			//終了確認ダイアログ
			if (Check_Dialog_Exit()) return;
			
			// While any dialog is open the frame ends early, so only that dialog takes input; a
			// chosen exit also stops input.
			if (UpdateDialog_OK() == true ) return;
			
			if (Check_Dialog_Ranking()) return;
			
			if (flg_Exit) return;
			

			
			if( InputDelay_AutoProgress > 0.0f ) {
				InputDelay_AutoProgress -= Time.deltaTime;
				
				// Clamped to exactly 0 so the equality test above passes again.
				if( InputDelay_AutoProgress < 0.0f ) InputDelay_AutoProgress = 0.0f;
			}
			
			
			Update_Input();


			// The dialog checks run again because Update_Input may have opened a dialog in this
			// frame.
			if (  Check_Dialog_Exit() == false && 
			    Check_Dialog_Ranking() == false &&
			    !flg_Exit)
			{
				UpdateGuideText();
			}
		}
		
	}
	
	/// <summary>
	/// Runs the screen through Seq each frame, then always updates the arrow button timers.
	/// </summary>
	void Update()
	{
		switch (Seq) {
			case SeqEnum.Init:
				// Init builds the table and moves the cursor to the next card; in story mode it
				// then shows the story player's block.
				List_Cursor_Pos_Y = 0;
				
				Set_TournamentList();
				//初回でブロック移動するために１回必要
				Set_NextMatch_Cursor();
	
				if( GlobalParam.IsStoryMode() == true ) {
					if( StoryPlayer_PageNo != LeagueBlock.Invalid ) {
						League_PageNo = StoryPlayer_PageNo;
					}
					Update_ListElement(ArrowAnm.Left);
					this.fadeInAfterWait = 1;		// nguiの更新をしないと、リーグ表のナナメの枠が表示されないので、ストーリーモードの場合は更新をかけるために１フレフェードインを待つ。
				}
				
				Seq = SeqEnum.Selecting;
				break;
			case SeqEnum.Selecting:
				Update_MenuSelecting();
				break;
			case SeqEnum.DispSavingWindow:
				//メッセージ表示終了待ち
				if ((msgWait-=1) <= 0) {
					// Seven frames after the saving dialog appears, the progress data is written;
					// Saving then waits until SaveData reports that it has finished.
					LeagueTournamentProgressData.Save_ProgressData();
					Seq = SeqEnum.Saving;
				}
				break;
			case SeqEnum.Saving:
				//データ保存終了待ち
				if (!SaveData.IsSaving()) {
					CloseDialog_OK();
					Seq = SeqEnum.Selecting;
				}
				break;
			case SeqEnum.FadeOut:
				// FadeOut starts the fade in one frame; WaitFadeOut waits until it finishes.
				Fade.inst.FadeOut(10, -1);
				Seq = SeqEnum.WaitFadeOut;
				break;
			case SeqEnum.WaitFadeOut:
				if (Fade.inst.IsFadeFinish()){
					Seq = SeqEnum.TransitToNextScene;
				}
				break;
			case SeqEnum.TransitToNextScene:
				// Seq stays in this state after a load starts, so a pending asyncEx makes every
				// later frame do nothing.
				if (asyncEx != null ){
					break;
				}
				if (flg_Next) {
					if (isAllMatchFinished) {
						SceneManager.LoadScene("Scene_OpenLeague_FT");
					} else {
						
						// Set_OpenLeague_Maching_Opponent clears this flag again.
						LeagueController.flg_OpenLeague_StartMatch = true;
						
						if (LeagueController.isFinalLeague) {
							Set_BattleParam(LeagueKind.Final);
						} else {
							Set_BattleParam(LeagueKind.Normal);
						}
						//リーグ戦用の試合開始
						StartCoroutine(LoadNextExclusion("Match", delegate(string _scene) {
							GlobalParam.Call_BattleSceneAsync(_scene);
						}));
					}
				} else if(flg_Exit){
					//戻るボタン選んだ時の処理（排他制御考慮
					if (asyncEx != null) break;
					
					//決勝戦で終了していた場合は、まだ決勝戦に進んでいない
					//状態で終了させる為、決会戦のフラグ解除
					if (LeagueController.OpenLeague_Check_FinalMatch()) {
						//通常の戻るボタンの動きにプラスして
						//自動進行状態フラグ解除
						LeagueController.OpenLeague_Clear();
					}				
					
					// At the final match, the league data has been cleared before the main menu
					// loads.
					StartCoroutine(LoadNextExclusion("Scene_MainMenu"));
					
				}
				break;

			//リーグの順位が並んだ場合
			case SeqEnum.Process_LeagueTie_0: {

				// 画面全体からタイトル以外を非表示にし、メッセージウィンドウのみ表示。
				GameObject UI_Camera = GameObject.Find("UI_Camera");
				// GetComponentsInChildren includes UI_Camera itself, so this loop also deactivates
				// it; the next line turns it back on so the message window created under it can
				// show.
				foreach( Transform child in UI_Camera.GetComponentsInChildren<Transform>() ) {
					if( child.name != "Obj_Title" ) {
						child.gameObject.SetActive( false );
					}
				}
				UI_Camera.SetActive( true );
				// フッターガイドを非表示
				this.GuideScript.gameObject.SetActive( false );

				// リーグの勝ち点が並んだ時の勝者を探してm_leag_route[]から勝者の名前をメッセージに入れる
				StoryTournamentLeagueSetting leagueSetting = 
						StoryMatchSettingManager.inst.GetStoryTournamentLeagueSetting( SaveData.story_work.m_leag_id );

				OPENLEAGUE_DATA Data = LeagueController.OpenLeague_Data;
				int num_entry_in_block = leagueSetting.leagueEntryNumInOneBlock;

				LeagueBlock winBlock = LeagueBlock.Invalid;
				int winWrestlerIdx = 0;
				int point = 0;
				string name = string.Empty;
				int entryCount = 0;
				bool SingleTag = true;
				string teamName = null;

				// Finds the story player's block and slot and takes the display name of its first
				// member as teamName; name2 is used when that wrestler's names are shown in
				// reverse order.
				for (int i = 0, i_max = Data.Block_Num; i < i_max; i++) {
					
					for (int j = 0; j < num_entry_in_block; j++) {
						GlobalParam.TOURNAMENT_REGIST_DATA blockEntry = LeagueController.OpenLeague_Data.entryData[0][i][j];
						if (GlobalParam.CheckStoryPlayer (blockEntry)) {

							winBlock = (LeagueBlock)i;
							winWrestlerIdx = j;

							WrestlerParam param = DataBase.GetWrestlerParam( blockEntry.wrestler_idx0 );
		                    teamName = param.isReverseNameDispOrder ? param.name2 : param.name1;
							
							break;
						}
					}
					if (winBlock != LeagueBlock.Invalid) {
						break;
					}
				}

				// The story player's point total is the tied value; the other entries with the
				// same total are listed.
				point = LeagueController.FigureUpTotalPoint( LeagueKind.Normal, Data.pointMode, winBlock, winWrestlerIdx );

				// タッグリーグに入った時のみ（特殊処理）"組"を使う様に。

				for (int i = 0; i < num_entry_in_block; i++) {
					// If any entry in the block has more than one wrestler, the wording switches
					// to teams.
					GlobalParam.TOURNAMENT_REGIST_DATA blockEntry = Data.entryData[0][(int)winBlock][i];
					if (GlobalParam.GetWrestlerCnt( blockEntry ) > 1) {
						SingleTag = false;
						break;
					}
				}

				// Lists up to four other entries tied on that total, with a line break before the
				// third, and ends with the story player's team name. Any block other than A is
				// named B here.
				if(language == 0){
					name = (winBlock == LeagueBlock.A ? "Ａブロックは" : "Ｂブロックは");
					for (int i = 0; i < num_entry_in_block; i++) {
						if(LeagueController.FigureUpTotalPoint (LeagueKind.Normal, Data.pointMode, winBlock, i) == point)
						{
							GlobalParam.TOURNAMENT_REGIST_DATA blockEntry = Data.entryData[0][(int)winBlock][i];
							if (GlobalParam.CheckStoryPlayer (blockEntry)) {
								continue;
							}
							if (entryCount == 2) name += "\n";

							WrestlerParam param = DataBase.GetWrestlerParam(blockEntry.wrestler_idx0);
    						string name2tmp = param.isReverseNameDispOrder ? param.name2 : param.name1;
							name += name2tmp;

							name += SingleTag ? "、" : "組、";
							
							if( ++entryCount >= 4 ) break;
						}
					}
					if(!SingleTag){
						teamName += "組";
					}
					name += "\nそして" + teamName + "が得点" + point + "で並んだ。";
				}else{
					
					name = (winBlock == LeagueBlock.A ? "A Block ended in a " : "B Block ended in a ");
					name += point + "-point tie between ";
					
					for (int i = 0; i < num_entry_in_block; i++) {
						if(LeagueController.FigureUpTotalPoint (LeagueKind.Normal, Data.pointMode, winBlock, i) == point)
						{
							
							GlobalParam.TOURNAMENT_REGIST_DATA blockEntry = Data.entryData[0][(int)winBlock][i];
							if (GlobalParam.CheckStoryPlayer (blockEntry)) {
								continue;
							}
							if (entryCount == 2) name += "\n";
							
							WrestlerParam param = DataBase.GetWrestlerParam (blockEntry.wrestler_idx0);

							if ( SingleTag == false ) {
								name += "Team ";
							}
							name += param.isReverseNameDispOrder ? param.name2 : param.name1;
							
							name += ", ";
							
							if( ++entryCount >= 4 ) break;
						}
					}
					name += SingleTag ? "\nand " : "\nand Team ";
					name += teamName + ".";
				}
				
				
				// The message window is parented to UI_Camera and uses m_font; Process_LeagueTie_1
				// waits for it to finish.
				this.m_msg = new ScpMsg( UI_Camera.transform, m_font );
				
				this.m_msg.SetMsg( null, name );
				Seq = SeqEnum.Process_LeagueTie_1;
				break;
			}
			case SeqEnum.Process_LeagueTie_1: {
				
				bool isFin = false;
				// When UpdateResult returns false, the sequence moves on to the next message. The
				// text variant depends on whether the first entry of block A has one wrestler or
				// more, and on the language.
				if( m_msg.UpdateResult( ref isFin ) == false ) {

					OPENLEAGUE_DATA Data = LeagueController.OpenLeague_Data;
					GlobalParam.TOURNAMENT_REGIST_DATA rd = Data.entryData[0][0][0];
					string[] nomatch_msg = {
						"決勝に進めるのはたった一人…\n俺は決勝トーナメント進出者決定戦に挑んだ。\nそして…",
						"決勝に進めるのは1組…\n俺たちは決勝トーナメント進出チーム決定戦に挑んだ。\nそして…",
						"Only one of you can proceed to the finals... You head into the ring,\nready to throw it all on the line.",
						"Only one team can proceed to the finals... You head into the ring,\nready to throw it all on the line.",
					};

					int msgIdx = 0;
					if( GlobalParam.GetWrestlerCnt( rd ) <= 1 ) {
						msgIdx = ( language == 0 ? 0 : 2 );
					} else {
						msgIdx = ( language == 0 ? 1 : 3 );
					}

					this.m_msg.SetMsg( null, nomatch_msg[msgIdx] );

					Seq = SeqEnum.Process_LeagueTie_2;
				}
				break;
			}

			case SeqEnum.Process_LeagueTie_2: {
				
				bool isFin2 = false;
				// The closing message picks its variant the same way as the previous step.
				if( m_msg.UpdateResult( ref isFin2 ) == false ) {
					
					OPENLEAGUE_DATA Data = LeagueController.OpenLeague_Data;
					GlobalParam.TOURNAMENT_REGIST_DATA rd = Data.entryData[0][0][0];
					string[] nomatch_msg = {
						"激しい戦いを制し、俺は見事、決勝トーナメント進出を決めた！",
						"激しい戦いを制し、俺たちは見事、決勝トーナメント進出を決めた！",
						"And in the end, you emerge victorious! Congratulations, you're\nheading to the finals!",
						"And in the end, you emerge victorious! Congratulations, you're\nheading to the finals!",
					};

					int msgIdx = 0;
					if( GlobalParam.GetWrestlerCnt( rd ) <= 1 ) {
						msgIdx = ( language == 0 ? 0 : 2 );
					} else {
						msgIdx = ( language == 0 ? 1 : 3 );
					}
					
					this.m_msg.SetMsg( null, nomatch_msg[msgIdx] );
					
					Seq = SeqEnum.Process_LeagueTie_3;
				}
				break;
			}

			case SeqEnum.Process_LeagueTie_3:
				bool isFin3 = false;
				if( m_msg.UpdateResult( ref isFin3 ) == false ) {

					// The message window is removed before the next story scene loads; Finished
					// ignores all later frames.
					this.m_msg.Delete();
					this.m_msg = null;

					SaveData.story_data.m_leag_point = 255;		// リーグ戦で勝ち点が並べば、オープンリーグに統合。

					Seq = SeqEnum.Finished;

					StartCoroutine(LoadNextExclusion( Scene_StoryMain.GetNext() ));	// 次のシーンから戻ると再度LEAGUE_TIEの演出が走る。
				}
				break;
			case SeqEnum.Finished:
				break;
		}
		Update_ChangeButton();
	}
	
	/// <summary>
	/// Init has the value 0, which is the default of Seq.
	/// </summary>
	private enum SeqEnum {
		Init,
		Selecting,
		DispSavingWindow,
		Saving,
		FadeOut,
		WaitFadeOut,
		TransitToNextScene,
		Process_LeagueTie_0,
		Process_LeagueTie_1,
		Process_LeagueTie_2,
		Process_LeagueTie_3,
		Finished,
	}
}
