/*
 * Runs the open-league final-tournament bracket screen: it reads league state from
 * LeagueController, builds one entry plate per bracket slot, and lets the player move focus
 * between the bracket and a side menu by pad or mouse. Awake sets global battle parameters and the
 * banner, Start wires the menu buttons, and Update steps a MenuSeq state machine that builds the
 * bracket over its first two frames, then handles selection, saving and fade-out. Picking an
 * entry, or auto progress, fills both teams into GlobalParam and starts the battle scene. Once the
 * final is decided the menu shrinks to two buttons and the champion is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_OpenLeague_FinalTournament : MonoBehaviour
{
	/// <summary>
	/// Which half of the screen takes pad input; flipped by left, right or the Y button in
	/// Update_Input, and by mouse hover.
	/// </summary>
	public enum MenuFocus
	{
		TournamentTable,
		Menu
	}

	/// <summary>
	/// Update steps through these in order: two init frames, then Selecting until a save or a
	/// fade-out is requested. Seq starts at Init_0, its default value.
	/// </summary>
	private enum MenuSeq
	{
		Init_0,
		Init_1,
		Selecting,
		DispSavingWindow,
		Saving,
		FadeOut,
		WaitFadeOut,
		NextScene
	}

	/// <summary>
	/// Button count for the side menu; Start lowers it to 2 when the final is already decided, and
	/// every menu loop and cursor wrap reads it.
	/// </summary>
	private int SELECT_MAX = 4;

	public MenuFocus flg_ActiveSide = MenuFocus.Menu;

	private bool flg_MatchFinish;

	private bool flg_ReturnLeague;

	private WrestlerDraw script_WrestlerDraw;

	private Ngui_Lib ngui;

	private ScrollText script_ScrollText;

	public Generate_Tournament script_Generate_Tournament;

	private GameObject prefab_EntryPlate;

	private GameObject prefab_DialogOK;

	private GameObject[] Obj_EntryPlate;

	private GameObject[] Obj_SelectMenu;

	private Guide GuideScript;

	private GameObject Obj_SubTitle;

	private GameObject Obj_MarkTop;

	private GameObject Obj_CursorUp;

	private GameObject Obj_CursorDown;

	/// <summary>
	/// Slot indices that still have an unplayed match in the current stage; Update_List and
	/// Set_BattleParam treat membership in this list as "this entry can be played now".
	/// </summary>
	private List<int> remainingMatchList_InCurrentStage;

	private GameObject Obj_Hit;

	/// <summary>
	/// Plate index the mouse last hovered, or -1 when nothing is hit; used to play the cursor sound
	/// only when hover moves to a new plate.
	/// </summary>
	private int mouse_pos;

	/// <summary>
	/// Number of bracket slots, from the final-tournament type; Obj_EntryPlate holds 32, so this
	/// must not exceed 32.
	/// </summary>
	private int Max_Element;

	private int List_Cursor_Pos;

	private int Menu_Cursor_Pos;

	/// <summary>
	/// Per-slot result table handed to Generate_Tournament; Set_Wrestler zeroes it and refills it
	/// from LeagueController before each build.
	/// </summary>
	private int[] IssueTable;

	private GameObject[] Obj_Tournament;

	/// <summary>
	/// Default pairing for the next match, set in Set_Wrestler; Set_BattleParam replaces it when
	/// the cursor sits on another open match.
	/// </summary>
	private int battle_ready_blue;

	private int battle_ready_red;

	private MenuSeq Seq;

	private bool flg_Exit;

	private bool flg_Next;

	private float autoProgressWaitTimer;

	/// <summary>
	/// Seconds left before auto progress may start after being switched on, so enabling it does not
	/// launch a match on the same frame.
	/// </summary>
	private float InputDelay_AutoProgress;

	private Dialog_OK dialogOK;

	private GameObject icon_AutoCancel;

	public bool flg_Dialog_Open;

	/// <summary>
	/// Entry count the list cursor wraps over; Set_TournamentList sets it to Max_Element before any
	/// cursor movement.
	/// </summary>
	private int Regist_Wrestler = 32;

	private GameObject Obj_Dialog_Exit;

	private Dialog_Select script_Dialog_Exit;

	private bool flg_Dialog_Exit;

	private GameObject prefab_Title_Name;

	private GameObject Obj_TitleMatch_Name;

	private Dialog_Title_Name script_title_name;

	/// <summary>
	/// Frames the saving dialog is shown before the save call is made.
	/// </summary>
	private int msgWait;

	private GameObject Obj_Button1;

	/// <summary>
	/// Offset for the bobbing scroll arrows; decays each frame and snaps back to 10.
	/// </summary>
	private float Scroll_Anim;

	private GameObject Obj_Title_Name;

	private PadPort padPort = PadPort.Any;

	private Color col_def = new Color(1f, 1f, 1f, 1f);

	private Color col_unselect = new Color(0.5f, 0.5f, 0.5f, 1f);

	/// <summary>
	/// Story mode takes input from any one pad, other modes from all pads. Also sets the global
	/// battle mode and rule before any other method of this class reads them.
	/// </summary>
	private void Awake()
	{
		if (GlobalParam.IsStoryMode())
		{
			padPort = PadPort.Any;
		}
		else
		{
			padPort = PadPort.All;
		}
		GameObject guide = GameObject.Find("Guide");
		if (guide != null)
		{
			GuideScript = guide.GetComponent<Guide>();
		}
		if (GuideScript != null)
		{
			GuideScript.ChangeID(12);
		}
		Application.targetFrameRate = 60;
		Cursor.visible = true;
		Menu_SoundManager.StopBGM();
		Menu_SoundManager.Change_BGM_Progress(MenuBGM.MATCH_INTERVAL);
		Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
		script_ScrollText = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label").GetComponent<ScrollText>();
		Obj_MarkTop = GameObject.Find("UI_Root/UI_Camera/Scroll_List/Corner_Left_Base/Mark_Top");
		Obj_MarkTop.SetActive(false);
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OpenLeague;
		GlobalParam.m_BattleRule = LeagueController.OpenLeague_Data.battle_rule;
		Max_Element = LeagueController.Calc_OpenLeague_FinalGame_Size(LeagueController.OpenLeague_Data.FT_type);
		// Loads prefab_Title_Name, which Set_TitleMatch_Name later reuses, so this call has to run
		// before Set_TournamentList.
		Set_TounamentName();
		// A Belt_No_League of -1 means no title belt is at stake; otherwise the saved belt data
		// becomes the global title-match belt.
		if (LeagueController.OpenLeague_Data.Belt_No_League != -1)
		{
			TitleMatch_Data titleMatch_Data = SaveData.inst.titleMatch_Data[LeagueController.OpenLeague_Data.Belt_No_League];
			GlobalParam.TitleMatch_BeltData = titleMatch_Data;
			if (titleMatch_Data == null)
			{
				GlobalParam.TournamentData.Belt_No_Tournament = -1;
			}
		}
		GlobalParam.Check_EditRing();
		GlobalParam.Check_EditReferee();
		LeagueController.OpenLeagueFT_Get_NextMatch_ConditionJudgment();
		LeagueController.OpenLeague_Debug_MatchList();
		flg_MatchFinish = false;
		// When the final is already decided, auto progress is forced off so the screen stays on
		// the results.
		if (LeagueController.OpenLeague_Check_FinalMatch())
		{
			flg_MatchFinish = true;
			LeagueController.OpenLeague_Data.flg_AutoProgress_FT = false;
		}
		if (GuideScript != null)
		{
			if (LeagueController.OpenLeague_Check_FinalMatch())
			{
				GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_099_01);
			}
			else
			{
				GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_099_00);
			}
		}
		Fade.GetInst().SetFadeColor(new Color(0f, 0f, 0f, 1f));
		Fade.GetInst().FadeIn();
	}

	/// <summary>
	/// Start runs before the first Update, so the buttons and cursor arrows exist before Init_0
	/// builds the bracket.
	/// </summary>
	private void Start()
	{
		ngui = Menu_ResourceManager.Get_Ngui();
		IssueTable = new int[Max_Element];
		for (int i = 0; i < Max_Element; i++)
		{
			IssueTable[i] = LeagueController.OpenLeague_Data.FT_Issue[i];
		}
		Transform basePlane = GameObject.Find("UI_Root/UI_Camera/Dialog_TournamentPlay/BasePlane").transform;
		icon_AutoCancel = basePlane.Find("CancelAuto").gameObject;
		prefab_EntryPlate = (GameObject)Resources.Load("Interface/Prefab/prefab_EntryPlate", typeof(GameObject));
		prefab_DialogOK = (GameObject)Resources.Load("Interface/Prefab/Dialog_OK", typeof(GameObject));
		Obj_EntryPlate = new GameObject[32];
		Set_Title();
		Obj_SelectMenu = new GameObject[SELECT_MAX];
		// Undecided tournament: four buttons, indexed 0 auto progress, 1 save, 2 league table, 3
		// back; focus starts on the bracket.
		if (!flg_MatchFinish)
		{
			Obj_SelectMenu[0] = basePlane.Find("Button1").gameObject;
			Obj_SelectMenu[1] = basePlane.Find("Button2").gameObject;
			Obj_SelectMenu[2] = basePlane.Find("Button3").gameObject;
			Obj_SelectMenu[3] = basePlane.Find("Button4").gameObject;
			Set_Text(Obj_SelectMenu[1], 1);
			Set_Text(Obj_SelectMenu[2], 2);
			Set_Text(Obj_SelectMenu[3], 3);
			flg_ActiveSide = MenuFocus.TournamentTable;
			UpdateAutoPlayButton();
		}
		else
		{
			Obj_SelectMenu[0] = basePlane.Find("Button2").gameObject;
			Obj_SelectMenu[1] = basePlane.Find("Button3").gameObject;
			basePlane.Find("Button1").gameObject.SetActive(false);
			basePlane.Find("Button4").gameObject.SetActive(false);
			Set_Text_MatchFinish(Obj_SelectMenu[0], 0);
			Set_Text_MatchFinish(Obj_SelectMenu[1], 1);
			GameObject bgPlane = basePlane.Find("BG_Plane").gameObject;
			UISprite sprite = bgPlane.GetComponent<UISprite>();
			UIWidget widget = sprite.GetComponent<UIWidget>();
			widget.width = 430;
			widget.height = 128;
			bgPlane.transform.localPosition = new Vector3(0f, -61.5f);
			flg_ActiveSide = MenuFocus.Menu;
			SELECT_MAX = 2;
			Menu_Cursor_Pos = 0;
			icon_AutoCancel.SetActive(false);
		}
		// The loop skips null slots, since in the two-button layout indices 2 and 3 stay empty.
		for (int j = 0; j < Obj_SelectMenu.Length; j++)
		{
			if (Obj_SelectMenu[j] == null)
			{
				continue;
			}
			Ngui_Lib.AddBoxCollider(Obj_SelectMenu[j]);
		}
		Obj_CursorUp = GameObject.Find("UI_Camera/Obj_CursorUp");
		Obj_CursorDown = GameObject.Find("UI_Camera/Obj_CursorDown");
		Obj_CursorUp.SetActive(false);
		Obj_CursorDown.SetActive(false);
		Update_Menu();
	}

	public void Tournament_Command(Generate_Tournament.COMMAND cmd)
	{
		script_Generate_Tournament.SendCommand(cmd);
	}

	private void Delete_Element()
	{
		for (int i = 0; i < Max_Element; i++)
		{
			UnityEngine.Object.Destroy(Obj_EntryPlate[i]);
			Obj_EntryPlate[i] = null;
		}
		UnityEngine.Object.Destroy(base.gameObject.GetComponent<Generate_Tournament>());
	}

	private void Set_Title()
	{
		int language = (int)SaveData.inst.optionSettings.language;
		string matchTypeName = StringData.MatchType[language, (int)GlobalParam.m_BattleRule];
		Obj_SubTitle = GameObject.Find("Label_SubTitle");
		Ngui_Lib.setText(Obj_SubTitle, matchTypeName);
	}

	public void Set_ScrollText(string str)
	{
		script_ScrollText.SetText(str);
	}

	/// <summary>
	/// Maps each final-tournament type to the pattern index Generate_Tournament expects, 0 through
	/// 5; any other type falls back to 0.
	/// </summary>
	private int FinalGame_Pattern()
	{
		int result = 0;
		switch (LeagueController.OpenLeague_Data.FT_type)
		{
		case LeagueController.FINAL_TOURNAMENT_TYPE.TYPE_2_1:
			result = 0;
			break;
		case LeagueController.FINAL_TOURNAMENT_TYPE.TYPE_2_2:
			result = 1;
			break;
		case LeagueController.FINAL_TOURNAMENT_TYPE.TYPE_2_3:
			result = 2;
			break;
		case LeagueController.FINAL_TOURNAMENT_TYPE.TYPE_4_1:
			result = 3;
			break;
		case LeagueController.FINAL_TOURNAMENT_TYPE.TYPE_4_2:
			result = 4;
			break;
		case LeagueController.FINAL_TOURNAMENT_TYPE.TYPE_4_3:
			result = 5;
			break;
		}
		return result;
	}

	/// <summary>
	/// Rebuilds the bracket objects from current league results and picks the default next pairing:
	/// the stored rematch card when a rematch is pending, otherwise the match sides
	/// LeagueController already holds.
	/// </summary>
	private void Set_Wrestler()
	{
		script_Generate_Tournament.Delete_Object();
		for (int i = 0; i < Max_Element; i++)
		{
			IssueTable[i] = 0;
		}
		LeagueController.OpenLeague_Set_IssueTable(IssueTable);
		script_Generate_Tournament.Create_FinalTournament(Regist_Wrestler, FinalGame_Pattern(), IssueTable);
		remainingMatchList_InCurrentStage = LeagueController.FinalTournament_GetRemainingMatchList_InCurrentStage();
		if (LeagueController.flg_OpenLeagueFT_Rematch)
		{
			int openLeagueFT_Rematch_Group = LeagueController.OpenLeagueFT_Rematch_Group;
			battle_ready_blue = LeagueController.OpenLeague_Data.FT_Match_Card[openLeagueFT_Rematch_Group].Slot_Blue;
			battle_ready_red = LeagueController.OpenLeague_Data.FT_Match_Card[openLeagueFT_Rematch_Group].Slot_Red;
		}
		else
		{
			battle_ready_blue = LeagueController.OpenLeague_MatchSide[0];
			battle_ready_red = LeagueController.OpenLeague_MatchSide[1];
		}
	}

	/// <summary>
	/// Only relabels buttons when language is 0; other languages keep the prefab labels. Index 0 of
	/// the array is never used here, because UpdateAutoPlayButton owns the first button's text.
	/// </summary>
	private void Set_Text(GameObject obj, int index)
	{
		if (SaveData.inst.optionSettings.language != 0)
		{
			return;
		}
		string[] labels = new string[5] { "自動進行", "セーブ", "リーグ表", "戻る", "戻る" };
		GameObject target = obj.transform.Find("Label").gameObject;
		Ngui_Lib.setText(target, labels[index]);
	}

	/// <summary>
	/// The labels array pairs two texts per button: language 0 takes entry index*2+1, any other
	/// language entry index*2. For example, index 1 under language 0 reads entry 3.
	/// </summary>
	private void Set_Text_MatchFinish(GameObject obj, int index)
	{
		string[] labels = new string[4] { "Return List", "リーグ表に戻る", "Quit", "終了" };
		GameObject target = obj.transform.Find("Label").gameObject;
		if (SaveData.inst.optionSettings.language != 0)
		{
			Ngui_Lib.setText(target, labels[index * 2]);
		}
		else
		{
			Ngui_Lib.setText(target, labels[index * 2 + 1]);
		}
	}

	/// <summary>
	/// Lays out Max_Element plates in a column from y = -120, 60 units apart; with 8 slots the last
	/// plate lands at y = -540. It then attaches Generate_Tournament and fills it before any list
	/// update, since Update_List calls into that component.
	/// </summary>
	private void Set_TournamentList()
	{
		Regist_Wrestler = Max_Element;
		GameObject listBase = GameObject.Find("UI_Camera/Scroll_List/Corner_Left_Base");
		Vector3 platePosition = Vector3.zero;
		float plateSpacing = 60f;
		platePosition = new Vector3(0f, -120f);
		for (int i = 0; i < Max_Element; i++)
		{
			Obj_EntryPlate[i] = UnityEngine.Object.Instantiate(prefab_EntryPlate);
			Obj_EntryPlate[i].transform.parent = listBase.transform;
			Obj_EntryPlate[i].name = "Plate" + (i + 1);
			Obj_EntryPlate[i].transform.localPosition = platePosition;
			Obj_EntryPlate[i].transform.localScale = Vector3.one;
			Ngui_Lib.AddBoxCollider(Obj_EntryPlate[i]);
			platePosition.y -= plateSpacing;
		}
		script_Generate_Tournament = base.gameObject.AddComponent<Generate_Tournament>();
		Generate_Tournament.inst.Init_FinalTournament();
		Set_Wrestler();
		// next_match_off keeps the next-match icon hidden during the first build; Set_NextButtle
		// places it on the following frame.
		Update_List(List_Cursor_Pos, next_match_off: true);
		Obj_MarkTop.SetActive(true);
		Obj_MarkTop.transform.localPosition = script_Generate_Tournament.Get_TopPosition();
		Set_TitleMatch_Name();
		Update_ScrollCursor();
		// Frees assets left over from earlier scenes once the plates are in place.
		Resources.UnloadUnusedAssets();
		GC.Collect();
		bool flg = false;
		if (flg_ActiveSide == MenuFocus.Menu)
		{
			flg = true;
		}
		Active_Menu(flg);
	}

	/// <summary>
	/// Runs on the second init frame. Decided tournament: scrolls to the champion and parks the
	/// cursor there. Otherwise it scrolls to the lower-numbered slot of the ready pair; for blue 6
	/// and red 3 it scrolls to slot 3.
	/// </summary>
	private void Set_NextButtle()
	{
		if (flg_MatchFinish)
		{
			int champion = LeagueController.OpenLeagueFT_Get_Champion();
			script_Generate_Tournament.Set_Pickup_Plane(champion);
			script_Generate_Tournament.Update_Plane_Force_Move(champion);
			List_Cursor_Pos = champion;
			return;
		}
		script_Generate_Tournament.UpdateEntryPlate(0);
		if (battle_ready_blue < battle_ready_red)
		{
			script_Generate_Tournament.Update_Plane_Force_Move(battle_ready_blue);
		}
		else
		{
			script_Generate_Tournament.Update_Plane_Force_Move(battle_ready_red);
		}
		if (LeagueController.flg_OpenLeagueFT_Rematch)
		{
			// For a rematch, the rematch group number is passed as the entry index and the blue
			// slot's plate is marked as a rematch.
			Update_List(LeagueController.OpenLeagueFT_Rematch_Group, next_match_off: false);
			script_Generate_Tournament.Set_RematchPlane(battle_ready_blue);
		}
		else
		{
			Update_List(0);
		}
	}

	public void Update_ListElement()
	{
		script_Generate_Tournament.Update_EntryName();
	}

	/// <summary>
	/// Paints every button off, then only the cursor's button active, so exactly one highlight is
	/// shown.
	/// </summary>
	private void Update_Menu()
	{
		for (int i = 0; i < SELECT_MAX; i++)
		{
			ngui.changeTexture(Obj_SelectMenu[i], "button_012_off");
		}
		ngui.changeTexture(Obj_SelectMenu[Menu_Cursor_Pos], "button_012_active");
	}

	/// <summary>
	/// flg true means the menu has focus: buttons in full colour and scroll arrows hidden. False
	/// dims the buttons, hands highlighting to the plates at List_Cursor_Pos, and refreshes the
	/// list and arrows.
	/// </summary>
	private void Active_Menu(bool flg)
	{
		Color color = col_def;
		if (!flg)
		{
			color = col_unselect;
		}
		for (int i = 0; i < SELECT_MAX; i++)
		{
			Ngui_Lib.change_color(Obj_SelectMenu[i], color);
		}
		// Button1 is recolored separately through a scene lookup, so it follows the focus colour
		// even in the two-button layout where it is not in Obj_SelectMenu.
		if (Obj_Button1 == null)
		{
			Obj_Button1 = GameObject.Find("Dialog_TournamentPlay/BasePlane/Button1");
		}
		Ngui_Lib.change_color(Obj_Button1, color);
		script_Generate_Tournament.SetActiveEntryPlates(!flg, List_Cursor_Pos);
		if (!flg)
		{
			Update_List(List_Cursor_Pos);
		}
		if (flg)
		{
			Obj_CursorUp.SetActive(false);
			Obj_CursorDown.SetActive(false);
		}
		else
		{
			Update_ScrollCursor();
		}
	}

	/// <summary>
	/// Puts the arrows at 215 + offset and -275 - offset, then shrinks the offset by 10 percent per
	/// frame. From 10 it drops below 1 after 22 frames and snaps back to 10, so the arrows pulse
	/// outward at a steady rhythm.
	/// </summary>
	private void Update_ScrollCursor_Anim()
	{
		Vector3 localPosition = Obj_CursorUp.transform.localPosition;
		localPosition.y = 215f + Scroll_Anim;
		Obj_CursorUp.transform.localPosition = localPosition;
		localPosition = Obj_CursorDown.transform.localPosition;
		localPosition.y = -275f - Scroll_Anim;
		Obj_CursorDown.transform.localPosition = localPosition;
		Scroll_Anim *= 0.9f;
		if (Scroll_Anim < 1f)
		{
			Scroll_Anim = 10f;
		}
	}

	/// <summary>
	/// With 8 or fewer entries no arrows are shown. Otherwise the up arrow shows unless the view
	/// starts at the top, and the down arrow hides once Scroll_Rect_Top passes Regist_Wrestler - 9.
	/// With 16 entries the down arrow hides at top 8 and above.
	/// </summary>
	private void Update_ScrollCursor()
	{
		if (Max_Element <= 8)
		{
			Obj_CursorUp.SetActive(false);
			Obj_CursorDown.SetActive(false);
			return;
		}
		int scroll_Rect_Top = script_Generate_Tournament.Scroll_Rect_Top;
		if (scroll_Rect_Top == 0)
		{
			Obj_CursorUp.SetActive(false);
		}
		else
		{
			Obj_CursorUp.SetActive(true);
		}
		if (scroll_Rect_Top > Regist_Wrestler - 1 - 8)
		{
			Obj_CursorDown.SetActive(false);
		}
		else
		{
			Obj_CursorDown.SetActive(true);
		}
	}

	/// <summary>
	/// In the two-button layout 0 returns to the league table and 1 quits. In the four-button
	/// layout 0 toggles auto progress, 1 saves, 2 returns to the league table and 3 opens the exit
	/// confirmation.
	/// </summary>
	private void Select_Menu()
	{
		int language = (int)SaveData.inst.optionSettings.language;
		if (flg_MatchFinish)
		{
			switch (Menu_Cursor_Pos)
			{
			case 0:
				flg_Exit = true;
				flg_ReturnLeague = true;
				Seq = MenuSeq.FadeOut;
				break;
			case 1:
				flg_Exit = true;
				Seq = MenuSeq.FadeOut;
				break;
			}
			return;
		}
		switch (Menu_Cursor_Pos)
		{
		// Turning auto progress on sets a 1 second input delay before it can fire; turning it off
		// clears the delay.
		case 0:
			if (LeagueController.OpenLeague_Data.flg_AutoProgress_FT)
			{
				LeagueController.OpenLeague_Data.flg_AutoProgress_FT = false;
				InputDelay_AutoProgress = 0f;
			}
			else
			{
				LeagueController.OpenLeague_Data.flg_AutoProgress_FT = true;
				InputDelay_AutoProgress = 1f;
			}
			UpdateAutoPlayButton();
			if (LeagueController.OpenLeague_Data.flg_AutoProgress_FT)
			{
				WakeupDialog_OK(StringData.LeagueTournament_AutoMatchEnabled_Steam[language]);
			}
			break;
		case 1:
			// sw false disables the OK button, so this dialog can't be dismissed; the Saving state
			// closes it once the save ends.
			WakeupDialog_OK(StringData.League_Saving[language], sw: false);
			msgWait = 7;
			Seq = MenuSeq.DispSavingWindow;
			break;
		case 2:
			flg_Exit = true;
			flg_ReturnLeague = true;
			Seq = MenuSeq.FadeOut;
			break;
		case 3:
			Wakeup_Dialog_Exit();
			break;
		}
	}

	/// <summary>
	/// Mouse input is read first, even while a dialog is open. Pad input is then ignored until the
	/// dialog flag clears.
	/// </summary>
	private void Update_Input()
	{
		Wrestler_List_Mouse_Input();
		if (flg_Dialog_Open)
		{
			return;
		}
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft) || GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight) || GamePadMan.GetButtonDown(padPort, ButtonAct.YButton))
		{
			if (flg_ActiveSide == MenuFocus.Menu)
			{
				flg_ActiveSide = MenuFocus.TournamentTable;
				Active_Menu(flg: false);
			}
			else
			{
				flg_ActiveSide = MenuFocus.Menu;
				Active_Menu(flg: true);
			}
		}
		else if (flg_ActiveSide == MenuFocus.Menu)
		{
			if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
			{
				Select_Menu();
			}
			else if (GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel))
			{
				if (flg_MatchFinish)
				{
					if (Menu_Cursor_Pos == SELECT_MAX - 1)
					{
						flg_Exit = true;
						Seq = MenuSeq.FadeOut;
					}
					else
					{
						Menu_Cursor_Pos = SELECT_MAX - 1;
						Update_Menu();
					}
				}
				else if (Menu_Cursor_Pos == SELECT_MAX - 1)
				{
					Wakeup_Dialog_Exit();
				}
				else
				{
					Menu_Cursor_Pos = SELECT_MAX - 1;
					Update_Menu();
				}
			}
			else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp))
			{
				Menu_Cursor_Pos--;
				if (Menu_Cursor_Pos < 0)
				{
					Menu_Cursor_Pos = SELECT_MAX - 1;
				}
				Update_Menu();
			}
			else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown))
			{
				Menu_Cursor_Pos++;
				if (Menu_Cursor_Pos >= SELECT_MAX)
				{
					Menu_Cursor_Pos = 0;
				}
				Update_Menu();
			}
		}
		else
		{
			// Confirm on the bracket starts the fade toward battle only while the tournament is
			// undecided; Set_BattleParam later reads the cursor to choose the match.
			if (!flg_MatchFinish && GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
				flg_Next = true;
				Seq = MenuSeq.FadeOut;
				return;
			}
			if (GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel))
			{
				flg_ActiveSide = MenuFocus.Menu;
				Active_Menu(flg: true);
				Menu_Cursor_Pos = SELECT_MAX - 1;
				Update_Menu();
				return;
			}
			// Cursor movement wraps over Regist_Wrestler entries. If moving scrolls the view and
			// flg_keep_cursor is off, mouse_pos shifts by the scroll delta so hover stays on the
			// same plate: with mouse_pos 5 and the top moving from 0 to 1, mouse_pos becomes 6.
			if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp))
			{
				List_Cursor_Pos--;
				if (List_Cursor_Pos < 0)
				{
					List_Cursor_Pos = Regist_Wrestler - 1;
				}
				int scroll_Rect_Top = script_Generate_Tournament.Scroll_Rect_Top;
				Update_List(List_Cursor_Pos);
				if (scroll_Rect_Top == script_Generate_Tournament.Scroll_Rect_Top || Menu_MouseInput.flg_keep_cursor)
				{
					return;
				}
				script_Generate_Tournament.flg_change_mouse_pos = true;
				if (mouse_pos != -1)
				{
					mouse_pos = mouse_pos - scroll_Rect_Top + script_Generate_Tournament.Scroll_Rect_Top;
				}
			}
			else
			{
				if (!GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown))
				{
					return;
				}
				List_Cursor_Pos++;
				if (List_Cursor_Pos >= Regist_Wrestler)
				{
					List_Cursor_Pos = 0;
				}
				int scroll_Rect_Top2 = script_Generate_Tournament.Scroll_Rect_Top;
				Update_List(List_Cursor_Pos);
				if (scroll_Rect_Top2 != script_Generate_Tournament.Scroll_Rect_Top && !Menu_MouseInput.flg_keep_cursor)
				{
					script_Generate_Tournament.flg_change_mouse_pos = true;
					if (mouse_pos != -1)
					{
						mouse_pos = mouse_pos - scroll_Rect_Top2 + script_Generate_Tournament.Scroll_Rect_Top;
					}
				}
			}
		}
	}

	/// <summary>
	/// Handles hover and click on the menu buttons. A miss clears the hover record and mouse_pos,
	/// so the next hover counts as new and plays the cursor sound again.
	/// </summary>
	private void Dialog_Mouse_Input()
	{
		if (!Menu_MouseInput.Check_HitObject())
		{
			Obj_Hit = null;
			mouse_pos = -1;
			return;
		}
		for (int i = 0; i < SELECT_MAX; i++)
		{
			if (!(Obj_SelectMenu[i] == Menu_MouseInput.GetHiTObject()))
			{
				continue;
			}
			// A click moves focus and cursor to the button and runs it at once.
			if (Input.GetMouseButtonDown(0))
			{
				flg_ActiveSide = MenuFocus.Menu;
				if (Menu_Cursor_Pos != i)
				{
					Menu_Cursor_Pos = i;
					Update_Menu();
				}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
				Select_Menu();
				break;
			}
			// Obj_Hit holds the button hovered last frame, so resting on the same button neither
			// repeats the sound nor moves the cursor.
			if (Obj_Hit == Menu_MouseInput.GetHiTObject())
			{
				continue;
			}
			if (Menu_Cursor_Pos == i)
			{
				Obj_Hit = Menu_MouseInput.GetHiTObject();
				if (flg_ActiveSide == MenuFocus.Menu)
				{
					continue;
				}
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			flg_ActiveSide = MenuFocus.Menu;
			Obj_Hit = Menu_MouseInput.GetHiTObject();
			Menu_Cursor_Pos = i;
			Update_Menu();
		}
	}

	/// <summary>
	/// Skipped entirely while Generate_Tournament's flg_change_mouse_pos is set after a keyboard
	/// scroll, so hover does not undo that scroll. The focus before mouse handling is saved so
	/// Active_Menu runs only when hover or a click changed it.
	/// </summary>
	private void Wrestler_List_Mouse_Input()
	{
		if (script_Generate_Tournament.flg_change_mouse_pos)
		{
			return;
		}
		MenuFocus menuFocus = flg_ActiveSide;
		Dialog_Mouse_Input();
		if (flg_ActiveSide == MenuFocus.TournamentTable)
		{
			script_Generate_Tournament.ScrollWheel();
		}
		for (int i = 0; i < Max_Element; i++)
		{
			if (!(Obj_EntryPlate[i] == Menu_MouseInput.GetHiTObject()))
			{
				continue;
			}
			// A plate click selects that entry and, while undecided, goes straight to battle, the
			// same as Confirm.
			if (Input.GetMouseButtonDown(0))
			{
				flg_ActiveSide = MenuFocus.TournamentTable;
				if (List_Cursor_Pos != i)
				{
					List_Cursor_Pos = i;
					Update_List(List_Cursor_Pos);
				}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
				if (!flg_MatchFinish)
				{
					flg_Next = true;
					Seq = MenuSeq.FadeOut;
				}
				return;
			}
			if (mouse_pos == i)
			{
				continue;
			}
			// Hovering the plate the cursor is already on just records it; it plays no sound if
			// the bracket already had focus.
			if (List_Cursor_Pos == i)
			{
				mouse_pos = i;
				if (flg_ActiveSide == MenuFocus.TournamentTable)
				{
					continue;
				}
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			flg_ActiveSide = MenuFocus.TournamentTable;
			mouse_pos = i;
			List_Cursor_Pos = i;
			Update_List(List_Cursor_Pos);
		}
		bool flg = false;
		if (flg_ActiveSide == MenuFocus.Menu)
		{
			flg = true;
		}
		if (menuFocus != flg_ActiveSide)
		{
			Active_Menu(flg);
		}
		else if (flg)
		{
			Obj_CursorUp.SetActive(false);
			Obj_CursorDown.SetActive(false);
		}
		else
		{
			Update_ScrollCursor();
		}
	}

	/// <summary>
	/// Redraws plates around entry_idx and places the next-match icon. The icon goes on entry_idx
	/// only when that entry has an open match and FT_type is not its zero value; otherwise it goes
	/// on the first open match. No icon is placed when next_match_off is set or the list is empty.
	/// </summary>
	private void Update_List(int entry_idx, bool next_match_off = false)
	{
		script_Generate_Tournament.UpdateEntryPlate(entry_idx);
		Update_ScrollCursor();
		if (next_match_off || remainingMatchList_InCurrentStage.Count <= 0)
		{
			return;
		}
		int next_match_idx = -1;
		if (remainingMatchList_InCurrentStage.IndexOf(entry_idx) >= 0)
		{
			if (LeagueController.OpenLeague_Data.FT_type != 0)
			{
				next_match_idx = entry_idx;
			}
			else
			{
				next_match_idx = remainingMatchList_InCurrentStage[0];
			}
		}
		else
		{
			next_match_idx = remainingMatchList_InCurrentStage[0];
		}
		script_Generate_Tournament.UpdateNextMatchIcon(next_match_idx);
	}

	/// <summary>
	/// Unity holds an async load at progress 0.9 while allowSceneActivation is false. The loop
	/// waits for that point, runs onLoad with the scene name, then allows activation and yields
	/// until the load completes.
	/// </summary>
	private IEnumerator LoadNext(string _scene_name, Action<string> onLoad = null)
	{
		AsyncOperation loadScene = SceneManager.LoadSceneAsync(_scene_name);
		loadScene.allowSceneActivation = false;
		while (loadScene.progress < 0.9f)
		{
			yield return new WaitForSeconds(0f);
		}
		if (onLoad != null)
		{
			onLoad(_scene_name);
		}
		loadScene.allowSceneActivation = true;
		yield return loadScene;
	}

	/// <summary>
	/// The message array has two entries indexed by SaveData.GetLanguage(), so this relies on that
	/// value being 0 or 1. flg_Dialog_Exit makes Check_Dialog_Exit poll the dialog from the next
	/// frame.
	/// </summary>
	private void Wakeup_Dialog_Exit()
	{
		int language = (int)SaveData.GetLanguage();
		Obj_Dialog_Exit = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Interface/Prefab/Dialog_Select", typeof(GameObject)));
		script_Dialog_Exit = Obj_Dialog_Exit.GetComponent<Dialog_Select>();
		script_Dialog_Exit.SetPadPort(padPort);
		string[] message = new string[2] { "トーナメントが決着していません。\n後で続きをプレイする場合は\nデータをセーブしておいてください。\n終了してよろしいですか？", "The tournament is still underway.\nSave your progress if you wish to continue later.\nExit tournament mode?" };
		script_Dialog_Exit.Set_Label(message[language]);
		script_Dialog_Exit.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
		script_Dialog_Exit.Set_FontSize(19);
		flg_Dialog_Exit = true;
	}

	/// <summary>
	/// Returns true while the exit dialog is still open, which stops Update_Selecting for that
	/// frame. Once it closes, a positive result starts the fade-out and every reference is cleared,
	/// then false lets the frame continue.
	/// </summary>
	private bool Check_Dialog_Exit()
	{
		if (!flg_Dialog_Exit)
		{
			return false;
		}
		if (script_Dialog_Exit.flg_Active)
		{
			return true;
		}
		flg_Exit = false;
		if (script_Dialog_Exit.GetResult())
		{
			flg_Exit = true;
			Seq = MenuSeq.FadeOut;
		}
		UnityEngine.Object.Destroy(Obj_Dialog_Exit);
		Obj_Dialog_Exit = null;
		script_Dialog_Exit = null;
		flg_Dialog_Exit = false;
		return false;
	}

	private void WakeupDialog_OK(string txt, bool sw = true)
	{
		dialogOK = UnityEngine.Object.Instantiate(prefab_DialogOK).GetComponent<Dialog_OK>();
		dialogOK.SetPadPort(padPort);
		dialogOK.Set_Label(txt);
		dialogOK.Set_FontSize(19);
		if (!sw)
		{
			dialogOK.Set_DisableButton(flg: true);
		}
	}

	private void CloseDialog_OK()
	{
		if (dialogOK != null)
		{
			UnityEngine.Object.Destroy(dialogOK.gameObject);
			dialogOK = null;
		}
	}

	/// <summary>
	/// Same pattern as Check_Dialog_Exit for the OK dialog: true blocks input while it is open, and
	/// the first frame it is inactive destroys it.
	/// </summary>
	private bool UpdateDialog_OK()
	{
		if (dialogOK == null)
		{
			return false;
		}
		if (dialogOK.flg_Active)
		{
			return true;
		}
		CloseDialog_OK();
		return false;
	}

	/// <summary>
	/// An Invalid wrestler clears the slot, so an empty team member does not keep a previous
	/// match's data.
	/// </summary>
	private void Regist_TournamentWrestler(int slot_idx, WrestlerID w_idx, MenuPadKind w_ctrl, int w_cos)
	{
		if (w_idx == WrestlerID.Invalid)
		{
			GlobalParam.Set_WrestlerData(slot_idx, MenuPadKind.Invalid, WrestlerID.Invalid, is2: false, 0);
			return;
		}
		GlobalParam.Set_WrestlerData(slot_idx, w_ctrl, w_idx, false, w_cos, 1f);
	}

	/// <summary>
	/// If the cursor sits on an entry with an open match, that entry and its opponent replace the
	/// default pair, ordered so blue holds the lower index: cursor 5 against opponent 4 gives blue
	/// 4, red 5. Otherwise the pair chosen in Set_Wrestler is used.
	/// </summary>
	private void Set_BattleParam()
	{
		int blue_idx = battle_ready_blue;
		int red_idx = battle_ready_red;
		bool inOpenMatch = false;
		foreach (int item in remainingMatchList_InCurrentStage)
		{
			if (List_Cursor_Pos == item)
			{
				inOpenMatch = true;
				break;
			}
		}
		if (inOpenMatch)
		{
			battle_ready_blue = List_Cursor_Pos;
			battle_ready_red = LeagueController.OpenLeague_Get_OpponentWrestler(List_Cursor_Pos);
			if (battle_ready_blue > battle_ready_red)
			{
				int swap = battle_ready_red;
				battle_ready_red = battle_ready_blue;
				battle_ready_blue = swap;
			}
			blue_idx = battle_ready_blue;
			red_idx = battle_ready_red;
		}
		LeagueController.SetMatchCard(battle_ready_blue, battle_ready_red);
		GlobalParam.Set_MatchSetting_Rule();
		LeagueController.OpenLeague_MatchSide[0] = battle_ready_blue;
		LeagueController.OpenLeague_MatchSide[1] = battle_ready_red;
		// A finished card at index MatchCardNum_FinalTournament - 2 flags the coming match as the
		// final.
		if (LeagueController.OpenLeague_Data.FT_Match_Card[LeagueController.MatchCardNum_FinalTournament - 2].flg_Finish)
		{
			LeagueController.flg_OpenLeagueFT_FinalMatch = true;
		}
		// With isComSkip on, the match is fast-forwarded only when neither side includes a
		// pad-controlled wrestler.
		if (LeagueController.OpenLeague_Data.isComSkip && LeagueController.OpenLeague_MatchSide[0] != -1 && LeagueController.OpenLeague_MatchSide[1] != -1 && !LeagueController.OpenLeague_Data.FT_RegistData[LeagueController.OpenLeague_MatchSide[0]].IsIncludedPadControlWrestler() && !LeagueController.OpenLeague_Data.FT_RegistData[LeagueController.OpenLeague_MatchSide[1]].IsIncludedPadControlWrestler())
		{
			MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
			matchSetting.isFastForwardMatch = true;
		}
		// Battle slots 0-3 take the blue entry's four members and 4-7 the red entry's. The match
		// setting is written after all eight are registered.
		GlobalParam.TOURNAMENT_REGIST_DATA fT_RegistData = LeagueController.OpenLeague_Data.FT_RegistData[blue_idx];
		Regist_TournamentWrestler(0, fT_RegistData.wrestler_idx0, fT_RegistData.ctrl_idx0, fT_RegistData.costume_idx0);
		Regist_TournamentWrestler(1, fT_RegistData.wrestler_idx1, fT_RegistData.ctrl_idx1, fT_RegistData.costume_idx1);
		Regist_TournamentWrestler(2, fT_RegistData.wrestler_idx2, fT_RegistData.ctrl_idx2, fT_RegistData.costume_idx2);
		Regist_TournamentWrestler(3, fT_RegistData.wrestler_idx3, fT_RegistData.ctrl_idx3, fT_RegistData.costume_idx3);
		fT_RegistData = LeagueController.OpenLeague_Data.FT_RegistData[red_idx];
		Regist_TournamentWrestler(4, fT_RegistData.wrestler_idx0, fT_RegistData.ctrl_idx0, fT_RegistData.costume_idx0);
		Regist_TournamentWrestler(5, fT_RegistData.wrestler_idx1, fT_RegistData.ctrl_idx1, fT_RegistData.costume_idx1);
		Regist_TournamentWrestler(6, fT_RegistData.wrestler_idx2, fT_RegistData.ctrl_idx2, fT_RegistData.costume_idx2);
		Regist_TournamentWrestler(7, fT_RegistData.wrestler_idx3, fT_RegistData.ctrl_idx3, fT_RegistData.costume_idx3);
		GlobalParam.Set_MatchSetting_Wrestler(is_set: false);
	}

	/// <summary>
	/// Adds a second banner, for the title belt, only when Awake found belt data; it reuses
	/// prefab_Title_Name loaded by Set_TounamentName.
	/// </summary>
	private void Set_TitleMatch_Name()
	{
		if (!(GlobalParam.TitleMatch_BeltData == null))
		{
			Obj_TitleMatch_Name = UnityEngine.Object.Instantiate(prefab_Title_Name);
			Obj_TitleMatch_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
			Obj_TitleMatch_Name.transform.localPosition = Vector3.zero;
			Obj_TitleMatch_Name.transform.localScale = Vector3.one;
			script_title_name = Obj_TitleMatch_Name.GetComponent<Dialog_Title_Name>();
			string name = GlobalParam.TitleMatch_BeltData.titleName;
			script_title_name.Set_TitleMatch_Name(name);
			script_title_name.Set_TitleMatch_NamePosition(new Vector3(419f, 257f, 0f));
			script_title_name.Set_TitleMatch_FrameSize(420, 65);
		}
	}

	private void Set_TounamentName()
	{
		prefab_Title_Name = (GameObject)Resources.Load("Interface/Prefab/prefab_Title_Name", typeof(GameObject));
		Obj_Title_Name = UnityEngine.Object.Instantiate(prefab_Title_Name);
		Obj_Title_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
		Obj_Title_Name.transform.localPosition = Vector3.zero;
		Obj_Title_Name.transform.localScale = Vector3.one;
		script_title_name = Obj_Title_Name.GetComponent<Dialog_Title_Name>();
		string openleague_Name = LeagueController.OpenLeague_Data.league_name;
		script_title_name.Set_TitleMatch_Name(openleague_Name);
		script_title_name.Set_TitleMatch_NamePosition(new Vector3(-106f, 240f, 0f));
		script_title_name.Set_TitleMatch_NameChange(league: true);
	}

	/// <summary>
	/// Fills battle slots 0-3 with the champion team and shows its models. For an open league, a
	/// single block takes the top of the first ranking group; otherwise a champion exists only once
	/// the final is decided, and nothing is drawn before that.
	/// </summary>
	private void Check_Champion()
	{
		GameObject sceneManager = GameObject.Find("Scene_Manager");
		script_WrestlerDraw = sceneManager.GetComponent<WrestlerDraw>();
		bool championSet = false;
		switch (GlobalParam.m_BattleMode)
		{
		case GlobalParam.BattleMode.Tournament:
		{
			int champion_idx = GlobalParam.Tournament_GetChampionEntryIdx();
			GlobalParam.TOURNAMENT_REGIST_DATA champion = GlobalParam.TournamentData.RegistData[champion_idx];
			GlobalParam.Set_WrestlerData(0, champion.ctrl_idx0, champion.wrestler_idx0, is2: false, champion.costume_idx0);
			GlobalParam.Set_WrestlerData(1, champion.ctrl_idx1, champion.wrestler_idx1, is2: false, champion.costume_idx1);
			GlobalParam.Set_WrestlerData(2, champion.ctrl_idx2, champion.wrestler_idx2, is2: false, champion.costume_idx2);
			GlobalParam.Set_WrestlerData(3, champion.ctrl_idx3, champion.wrestler_idx3, is2: false, champion.costume_idx3);
			championSet = true;
			break;
		}
		case GlobalParam.BattleMode.OpenLeague:
			if (LeagueController.OpenLeague_Data.Block_Num == 1)
			{
				int top_idx = LeagueController.OpenLeague_Data.rankingGroup[0][0][0];
				GlobalParam.TOURNAMENT_REGIST_DATA champion = LeagueController.OpenLeague_Data.entryData[0][0][top_idx];
				GlobalParam.Set_WrestlerData(0, champion.ctrl_idx0, champion.wrestler_idx0, is2: false, champion.costume_idx0);
				GlobalParam.Set_WrestlerData(1, champion.ctrl_idx1, champion.wrestler_idx1, is2: false, champion.costume_idx1);
				GlobalParam.Set_WrestlerData(2, champion.ctrl_idx2, champion.wrestler_idx2, is2: false, champion.costume_idx2);
				GlobalParam.Set_WrestlerData(3, champion.ctrl_idx3, champion.wrestler_idx3, is2: false, champion.costume_idx3);
				championSet = true;
			}
			else if (LeagueController.OpenLeague_Check_FinalMatch())
			{
				int champion_idx = LeagueController.OpenLeagueFT_Get_Champion();
				GlobalParam.TOURNAMENT_REGIST_DATA champion = LeagueController.OpenLeague_Data.FT_RegistData[champion_idx];
				GlobalParam.Set_WrestlerData(0, champion.ctrl_idx0, champion.wrestler_idx0, is2: false, champion.costume_idx0);
				GlobalParam.Set_WrestlerData(1, champion.ctrl_idx1, champion.wrestler_idx1, is2: false, champion.costume_idx1);
				GlobalParam.Set_WrestlerData(2, champion.ctrl_idx2, champion.wrestler_idx2, is2: false, champion.costume_idx2);
				GlobalParam.Set_WrestlerData(3, champion.ctrl_idx3, champion.wrestler_idx3, is2: false, champion.costume_idx3);
				championSet = true;
			}
			break;
		}
		if (championSet)
		{
			Update_WrestlerModel();
		}
	}

	/// <summary>
	/// Counts the valid non-second members in slots 0-3 and chooses a layout for that count: 2
	/// members stand at FRONT1 and FRONT3. Positions are read by slot number, so the layout fits
	/// members packed into the lowest slots.
	/// </summary>
	private void Update_WrestlerModel()
	{
		if (script_WrestlerDraw == null)
		{
			GameObject sceneManager = GameObject.Find("Scene_Manager");
			script_WrestlerDraw = sceneManager.GetComponent<WrestlerDraw>();
		}
		int memberCount = 0;
		int secondCount = 0;
		WrestlerDraw.POS_TYPE[] positions = new WrestlerDraw.POS_TYPE[8];
		for (int i = 0; i < 4; i++)
		{
			GlobalParam.WRESTLER_DATA selectedWrestlerData = GlobalParam.GetSelectedWrestlerData(i);
			if (selectedWrestlerData.ctrl_no == MenuPadKind.Invalid)
			{
				continue;
			}
			if (selectedWrestlerData.wrestlerID == WrestlerID.Invalid)
			{
				continue;
			}
			if (selectedWrestlerData.isSecond)
			{
				secondCount++;
			}
			else
			{
				memberCount++;
			}
		}
		if (memberCount == 1)
		{
			positions[0] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT2;
		}
		if (memberCount == 2)
		{
			positions[0] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT1;
			positions[1] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT3;
		}
		if (memberCount == 3)
		{
			positions[0] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT1;
			positions[1] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT2;
			positions[2] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_BACK1;
		}
		if (memberCount == 4)
		{
			positions[0] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT1;
			positions[1] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT2;
			positions[2] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_BACK1;
			positions[3] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_BACK2;
		}
		for (int j = 0; j < 4; j++)
		{
			GlobalParam.WRESTLER_DATA selectedWrestlerData = GlobalParam.GetSelectedWrestlerData(j);
			if (selectedWrestlerData.ctrl_no == MenuPadKind.Invalid)
			{
				continue;
			}
			if (selectedWrestlerData.wrestlerID == WrestlerID.Invalid)
			{
				continue;
			}
			script_WrestlerDraw.Set(j, selectedWrestlerData.wrestlerID, positions[j], selectedWrestlerData.costume_no);
		}
	}

	/// <summary>
	/// Shows the cancel-auto icon and label index 1 while auto progress is on, index 0 otherwise; a
	/// decided tournament always shows it as off.
	/// </summary>
	private void UpdateAutoPlayButton()
	{
		int language = (int)SaveData.inst.optionSettings.language;
		GameObject target = Obj_SelectMenu[0].transform.Find("Label").gameObject;
		bool flg_AutoProgress_FT = LeagueController.OpenLeague_Data.flg_AutoProgress_FT;
		if (flg_MatchFinish)
		{
			flg_AutoProgress_FT = false;
		}
		int labelIndex = 0;
		if (flg_AutoProgress_FT)
		{
			icon_AutoCancel.SetActive(true);
			labelIndex = 1;
		}
		else
		{
			icon_AutoCancel.SetActive(false);
			labelIndex = 0;
		}
		Ngui_Lib.setText(target, StringData.LeagueTournament_AutoMatchButtonLabel[labelIndex, language]);
	}

	/// <summary>
	/// One Selecting frame: open dialogs come first, then auto-progress cancel by click on the
	/// first button or by Cancel, then the auto-progress countdown, then normal input and guide
	/// text.
	/// </summary>
	private void Update_Selecting()
	{
		if (Check_Dialog_Exit() || UpdateDialog_OK())
		{
			return;
		}
		Update_ScrollCursor_Anim();
		if (LeagueController.OpenLeague_Data.flg_AutoProgress_FT)
		{
			Menu_MouseInput.Check_HitObject();
			if (Obj_SelectMenu[0] == Menu_MouseInput.GetHiTObject() && Input.GetMouseButtonDown(0))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				LeagueController.OpenLeague_Data.flg_AutoProgress_FT = false;
				LeagueController.OpenLeague_Data.flg_Result_AutoProgress = false;
				UpdateAutoPlayButton();
				autoProgressWaitTimer = 0f;
				return;
			}
			if (GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				LeagueController.OpenLeague_Data.flg_AutoProgress_FT = false;
				LeagueController.OpenLeague_Data.flg_Result_AutoProgress = false;
				UpdateAutoPlayButton();
				autoProgressWaitTimer = 0f;
				return;
			}
		}
		// Auto progress waits 2 seconds of accumulated frame time before it fades to battle.
		// During that wait normal input is skipped, so only the cancel checks above can interrupt
		// it.
		if (InputDelay_AutoProgress == 0f && LeagueController.OpenLeague_Data.flg_AutoProgress_FT && LeagueController.OpenLeagueFT_Check_AutoProgress(battle_ready_blue, battle_ready_red))
		{
			if (autoProgressWaitTimer < 2f)
			{
				autoProgressWaitTimer += Time.deltaTime;
				return;
			}
			flg_Next = true;
			Seq = MenuSeq.FadeOut;
			return;
		}
		if (InputDelay_AutoProgress > 0f)
		{
			InputDelay_AutoProgress -= Time.deltaTime;
			if (InputDelay_AutoProgress < 0f)
			{
				InputDelay_AutoProgress = 0f;
			}
		}
		Update_Input();
		if (flg_ActiveSide == MenuFocus.Menu)
		{
			// The guide arrays hold 2 or 4 entries, matching SELECT_MAX in the two layouts, so
			// Menu_Cursor_Pos indexes them directly.
			if (LeagueController.OpenLeague_Check_FinalMatch())
			{
				GlobalParam.IFH_VAL[] guides = new GlobalParam.IFH_VAL[2]
				{
					GlobalParam.IFH_VAL.infoh_019_08,
					GlobalParam.IFH_VAL.infoh_019_04
				};
				GuideScript.SetInfoh(guides[Menu_Cursor_Pos]);
			}
			else
			{
				GlobalParam.IFH_VAL[] guides = new GlobalParam.IFH_VAL[4]
				{
					GlobalParam.IFH_VAL.infoh_019_01,
					GlobalParam.IFH_VAL.infoh_019_02,
					GlobalParam.IFH_VAL.infoh_019_08,
					GlobalParam.IFH_VAL.infoh_019_04
				};
				GuideScript.SetInfoh(guides[Menu_Cursor_Pos]);
			}
		}
		else
		{
			GuideScript.SetInfoh((!LeagueController.OpenLeague_Check_FinalMatch()) ? GlobalParam.IFH_VAL.infoh_204 : GlobalParam.IFH_VAL.infoh_205);
		}
	}

	private void Update()
	{
		switch (Seq)
		{
		case MenuSeq.Init_0:
			List_Cursor_Pos = 0;
			Set_TournamentList();
			Seq = MenuSeq.Init_1;
			break;
		case MenuSeq.Init_1:
			Set_NextButtle();
			Check_Champion();
			autoProgressWaitTimer = 0f;
			Seq = MenuSeq.Selecting;
			break;
		case MenuSeq.Selecting:
			Update_Selecting();
			break;
		// Counts msgWait frames before calling the save, so the saving dialog is drawn first;
		// Saving then waits for SaveData to finish.
		case MenuSeq.DispSavingWindow:
			if (--msgWait <= 0)
			{
				LeagueTournamentProgressData.Save_ProgressData();
				Seq = MenuSeq.Saving;
			}
			break;
		case MenuSeq.Saving:
			if (!SaveData.IsSaving())
			{
				CloseDialog_OK();
				Seq = MenuSeq.Selecting;
			}
			break;
		case MenuSeq.FadeOut:
			Fade.inst.FadeOut();
			Seq = MenuSeq.WaitFadeOut;
			break;
		case MenuSeq.WaitFadeOut:
			if (Fade.inst.IsFadeFinish())
			{
				Seq = MenuSeq.NextScene;
			}
			break;
		// Releases the wrestler models before leaving. flg_Next wins over flg_Exit. Quitting a
		// decided tournament clears the league data before loading the main menu, while returning
		// to the league table leaves it in place.
		case MenuSeq.NextScene:
			script_WrestlerDraw.ReleaseWrestler();
			if (flg_Next)
			{
				Set_BattleParam();
				GlobalParam.Call_BattleScene();
			}
			else if (flg_Exit)
			{
				if (flg_ReturnLeague)
				{
					GlobalParam.Continue_Openleague = false;
					SceneManager.LoadScene("Scene_OpenLeaguePlay");
				}
				else
				{
					if (flg_MatchFinish)
					{
						LeagueController.OpenLeague_Clear();
					}
					SceneManager.LoadScene("Scene_MainMenu");
				}
			}
			break;
		}
	}
}
