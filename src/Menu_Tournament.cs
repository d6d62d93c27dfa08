/*
 * Runs the tournament entry screen as a state machine that Update advances one step per frame
 * according to Seq. Outside story mode the flow starts with an initial settings dialog (rule,
 * group type, frame count). When that dialog returns OK, the flow builds the entry plate list and
 * the Generate_Tournament component and then polls the settings, wrestler-select and swap dialogs.
 * Returning from the settings dialog tears the list down and opens a name-input dialog, which
 * either loops back to the settings dialog or leaves for the main menu. In story mode, Start fills
 * GlobalParam.TournamentData from the story setting and jumps straight to the list, and a confirm
 * press or click moves to the next story scene. The cursor, focus side and open-dialog flags are
 * shared between the pad and mouse handlers.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_Tournament : MonoBehaviour
{
	/// <summary>
	/// Decides which side receives pad input: the plate list of the bracket, or the settings dialog
	/// menu.
	/// </summary>
	public enum MenuFocus
	{
		TournamentTable,
		Menu
	}

	/// <summary>
	/// States of Update's machine. The default value is the first member, so free play begins with
	/// the initial settings dialog, while story mode's Start sets EntryDialog_Init directly.
	/// </summary>
	private enum SeqEnum
	{
		TournamentSettingDialog_Init,
		TournamentSettingDialog_Wait,
		MatchTitleDidalog_Init,
		MatchTitleDidalog_Wait,
		EntryDialog_Init,
		EntryDialog_Wait,
		TransitToNextScene
	}

	public MenuFocus flg_ActiveSide = MenuFocus.Menu;

	private SeqEnum Seq;

	/// <summary>
	/// Count of plates in use. Set_TournamentList overwrites it with TournamentData.FrameCount, and
	/// it bounds cursor wrapping, while the plate arrays are always sized 32.
	/// </summary>
	private int Regist_Wrestler = 32;

	/// <summary>
	/// Copied from the name-input dialog's cancel flag when that dialog closes. It chooses between
	/// leaving the scene and reopening the settings dialog.
	/// </summary>
	private bool flg_Exit;

	/// <summary>
	/// Frame countdown for the story fade-in. With a value of 2, the first EntryDialog_Wait frame
	/// drops it to 1 and the second drops it to 0 and calls FadeIn, and input waits until that fade
	/// finishes.
	/// </summary>
	private int fadeInAfterFlag;

	private Ngui_Lib ngui;

	private ScrollText script_ScrollText;

	public Generate_Tournament script_Generate_Tournament;

	/// <summary>
	/// Any in story mode and All otherwise, as set in Awake. Each dialog created here receives it.
	/// </summary>
	private PadPort padPort = PadPort.Any;

	private GameObject preafab_EntryPlate;

	private GameObject prefab_Dialog_WrestlerSelect;

	/// <summary>
	/// Thirty-two plate instances created by Set_TournamentList. An index here is the same as a
	/// list position and a RegistData index, and the mouse hit test and the swap arrow rely on
	/// that.
	/// </summary>
	private GameObject[] Obj_EntryPlate;

	private GameObject Obj_ParentPlate;

	private GameObject Obj_Title;

	private GameObject Obj_SubTitle;

	private GameObject Obj_MarkTop;

	private GameObject Obj_CursorUp;

	private GameObject Obj_CursorDown;

	private Guide GuideScript;

	private string m_guide_tmp;

	private int[] IssueTable;

	private GameObject[] Obj_Tournament;

	/// <summary>
	/// Index of the plate the pointer last hovered, or -1 when the pointer is over nothing.
	/// Hovering moves the cursor only once per plate entered.
	/// </summary>
	private int mouse_pos;

	/// <summary>
	/// Outward offset for the bobbing scroll arrows. It starts at 0, and the first call finds it
	/// below 1 and sets it to 10. It then decays 10, 9, 8.1 and so on, and jumps back to 10 once it
	/// drops under 1.
	/// </summary>
	private float Scroll_Anim;

	/// <summary>
	/// Selected plate index, kept in 0..Regist_Wrestler-1. It is also the RegistData index used by
	/// select, delete and swap.
	/// </summary>
	private int List_Cursor_Pos;

	/// <summary>
	/// Load started by LoadNextExclusion. While it is non-null, the TransitToNextScene state starts
	/// no further loads.
	/// </summary>
	private AsyncOperation asyncEx;

	private bool sceneLoadEndFlag;

	/// <summary>
	/// While true, Update_Input returns at once. The wrestler-select dialog and the swap arrow set
	/// it and clear it when they close.
	/// </summary>
	public bool flg_Dialog_Open;

	/// <summary>
	/// Set by Check_Dialog_TournamentSetting when the settings dialog closes with its return flag.
	/// It drives the teardown at the end of EntryDialog_Wait.
	/// </summary>
	private bool flg_Dialog_Cancel;

	private GameObject Dialog_InputDialog;

	private bool flg_DialogInput;

	private Dialog_InputText script_InputDialog;

	/// <summary>
	/// Tournament name. It can be replaced by the story setting's name, by the initial dialog's out
	/// value or by the input dialog's text. Set_TounamentName copies it into
	/// TournamentData.tournament_name.
	/// </summary>
	private string Record_Text = "Tournament Match";

	private GameObject Obj_Dialog_TournamentSetting;

	private Dialog_TournamentSetting script_Dialog_TournamentSetting;

	private bool flg_Dialog_TournamentSetting;

	/// <summary>
	/// Delete mode. While it is set, the delete-mode branch of Update_Input takes pad input before
	/// the normal table and menu handling.
	/// </summary>
	public bool flg_DeleteElement;

	/// <summary>
	/// Seconds still to wait before delete-mode input is accepted. It counts down by
	/// Time.deltaTime.
	/// </summary>
	private float Delay_DeleteElement;

	private GameObject Obj_SwapArrow;

	private SwapArrow script_SwapArrow;

	private bool flg_SwapArrow;

	private GameObject prefab_Title_Name;

	private GameObject Obj_TitleMatch_Name;

	private Dialog_Title_Name script_title_name;

	private GameObject Obj_Title_Name;

	public Ngui_Lib Get_Ngui()
	{
		return ngui;
	}

	/// <summary>
	/// Runs before Start, so ngui is ready when Set_Title uses it. It resets the global tournament
	/// state: battle mode, belt number -1, Tournament_Init and no title-match belt.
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
		ngui = Menu_ResourceManager.Get_Ngui();
		Application.targetFrameRate = 60;
		Cursor.visible = true;
		Menu_SoundManager.StopBGM();
		if (GlobalParam.IsStoryMode())
		{
			Menu_SoundManager.Change_BGM_Story("BGIN_001", false, false);
			Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_STORY, Menu_SoundManager.PLAY_TYPE.LOOP);
		}
		else
		{
			Menu_SoundManager.Change_BGM_Progress(MenuBGM.MAIN_MENU2);
			Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
		}
		script_ScrollText = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label").GetComponent<ScrollText>();
		Obj_MarkTop = GameObject.Find("UI_Root/UI_Camera/Scroll_List/Corner_Left_Base/Mark_Top");
		Obj_MarkTop.SetActive(false);
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.Tournament;
		GlobalParam.TournamentData.Belt_No_Tournament = -1;
		GlobalParam.Tournament_Init();
		GlobalParam.TitleMatch_BeltData = null;
		GuideScript = GameObject.Find("Guide").GetComponent<Guide>();
		// Saved so Check_WrestlerSelect_Dialog can restore the guide text after the select dialog
		// changes it.
		m_guide_tmp = GuideScript.GetText();
	}

	/// <summary>
	/// Outside story mode this only loads prefabs and builds the title, then returns with Seq still
	/// at its default. Story mode also registers the entrants from the story setting.
	/// </summary>
	private void Start()
	{
		IssueTable = new int[32];
		for (int i = 0; i < 32; i++)
		{
			IssueTable[i] = 0;
		}
		preafab_EntryPlate = (GameObject)Resources.Load("Interface/Prefab/prefab_EntryPlate", typeof(GameObject));
		Obj_EntryPlate = new GameObject[32];
		Set_Title();
		prefab_Dialog_WrestlerSelect = (GameObject)Resources.Load("Interface/Prefab/Dialog_WrestlerSelect_Multi", typeof(GameObject));
		prefab_Title_Name = (GameObject)Resources.Load("Interface/Prefab/prefab_Title_Name", typeof(GameObject));
		Obj_CursorUp = GameObject.Find("UI_Camera/Obj_CursorUp");
		Obj_CursorDown = GameObject.Find("UI_Camera/Obj_CursorDown");
		Obj_CursorUp.SetActive(false);
		Obj_CursorDown.SetActive(false);
		if (!GlobalParam.IsStoryMode())
		{
			return;
		}
		int m_tment_id = SaveData.story_work.m_tment_id;
		StoryTournamentLeagueSetting storyTournamentLeagueSetting = StoryMatchSettingManager.inst.GetStoryTournamentLeagueSetting(m_tment_id);
		int entryCount = 0;
		int partnerBits = 0;
		TOURNAMENT_DATA tournamentData = GlobalParam.TournamentData;
		// The first column of the story entry table lists one slot per row, up to 20. The first
		// Invalid ends the list, so entryCount is the count of filled slots.
		for (int i = 0; i < 20; i++)
		{
			WrestlerID wrestlerID = storyTournamentLeagueSetting.entry[i, 0];
			if (wrestlerID == WrestlerID.Invalid)
			{
				break;
			}
			entryCount++;
		}
		for (int j = 0; j < entryCount; j++)
		{
			// The edits below are stored back into RegistData[j] by the assignment after the
			// partner loop.
			GlobalParam.TOURNAMENT_REGIST_DATA registData = tournamentData.RegistData[j];
			registData.isEntried = true;
			registData.wrestler_idx0 = storyTournamentLeagueSetting.entry[j, 0];
			// Only the story player's slot is tied to pad 1. Other slots keep their existing ctrl
			// value.
			if (registData.wrestler_idx0 == WrestlerID.StoryPlayer)
			{
				registData.ctrl_idx0 = MenuPadKind.Pad1;
			}
			// Only partner column 1 is read, so the 6-man and 8-man cases below never run. partnerBits
			// gathers a bit for each partner column used, and that picks the TagType.
			for (int k = 1; k < 2; k++)
			{
				WrestlerID partnerID = storyTournamentLeagueSetting.entry[j, k];
				if (partnerID == WrestlerID.Invalid)
				{
					continue;
				}
				switch (k)
				{
				case 1:
					registData.wrestler_idx1 = partnerID;
					partnerBits |= 1;
					if (partnerID == WrestlerID.StoryPlayer)
					{
						registData.ctrl_idx1 = MenuPadKind.Pad1;
					}
					break;
				case 2:
					registData.wrestler_idx2 = partnerID;
					partnerBits |= 2;
					if (partnerID == WrestlerID.StoryPlayer)
					{
						registData.ctrl_idx2 = MenuPadKind.Pad1;
					}
					break;
				case 3:
					registData.wrestler_idx3 = partnerID;
					partnerBits |= 4;
					if (partnerID == WrestlerID.StoryPlayer)
					{
						registData.ctrl_idx3 = MenuPadKind.Pad1;
					}
					break;
				}
			}
			tournamentData.RegistData[j] = registData;
		}
		// The strongest partner bit picks the type. Because the bits gather across every entry,
		// one team with a column-1 partner makes partnerBits 1, and the whole tournament becomes
		// Tag.
		TagType tagType = TagType.Single;
		if ((partnerBits & 4) != 0)
		{
			tagType = TagType.EightManTag;
		}
		else if ((partnerBits & 2) != 0)
		{
			tagType = TagType.SixManTag;
		}
		else if ((partnerBits & 1) != 0)
		{
			tagType = TagType.Tag;
		}
		GlobalParam.Tournament_SetParam(tagType, entryCount);
		// The setting holds one name per language, indexed by the saved language.
		Record_Text = storyTournamentLeagueSetting.name[(int)SaveData.GetLanguage()];
		// Story mode skips the settings dialogs and gives the list input focus at once.
		flg_ActiveSide = MenuFocus.TournamentTable;
		Seq = SeqEnum.EntryDialog_Init;
	}

	/// <summary>
	/// Forwards to the generator component. script_Generate_Tournament is assigned by
	/// Set_TournamentList.
	/// </summary>
	public void Tournament_Command(Generate_Tournament.COMMAND cmd)
	{
		script_Generate_Tournament.SendCommand(cmd);
	}

	/// <summary>
	/// Destroys all 32 plates and removes the generator component so Set_TournamentList can rebuild
	/// both on the next entry pass.
	/// </summary>
	private void Delete_Element()
	{
		for (int i = 0; i < 32; i++)
		{
			UnityEngine.Object.Destroy(Obj_EntryPlate[i]);
			Obj_EntryPlate[i] = null;
		}
		UnityEngine.Object.Destroy(base.gameObject.GetComponent<Generate_Tournament>());
	}

	/// <summary>
	/// Places the title sprite at fixed coordinates. The subtitle is the match-type name taken from
	/// StringData.MatchType by [language, battle rule].
	/// </summary>
	private void Set_Title()
	{
		Vector3 v = Vector3.zero;
		Ngui_Lib.POS pos = Ngui_Lib.POS.CC;
		v.x = -230f;
		v.y = 310f;
		Obj_Title = new GameObject();
		ngui.create_sprite(Obj_Title, "Obj_Title", "title_12", v, 1, pos);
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
	/// Clears the generator's objects and picks one of three ways to build the bracket. A plain
	/// tournament, or a story tournament before its first fight, is built with no results. A later
	/// story fight is rebuilt from per-slot round counts. Any other scene builds a league final
	/// tournament.
	/// </summary>
	private void Set_Wrestler()
	{
		script_Generate_Tournament.Delete_Object();
		for (int i = 0; i < Regist_Wrestler; i++)
		{
			IssueTable[i] = 0;
		}
		string name = SceneManager.GetActiveScene().name;
		if (name == "Scene_TournamentEntry")
		{
			if (!GlobalParam.IsStoryMode())
			{
				script_Generate_Tournament.Create(Regist_Wrestler, null, true);
			}
			else if (SaveData.story_work.m_tment_fight_no == 0)
			{
				script_Generate_Tournament.Create(Regist_Wrestler, null, true);
			}
			else
			{
				// Rounds each slot has advanced, seeded from the saved route. Only as many entries
				// as both arrays hold are copied.
				int[] roundCounts = new int[Regist_Wrestler];
				byte[] m_tment_route = SaveData.story_data.m_tment_route;
				for (int i = 0; i < roundCounts.Length; i++)
				{
					if (i >= m_tment_route.Length)
					{
						break;
					}
					roundCounts[i] = m_tment_route[i];
				}
				StoryWork story_work = SaveData.story_work;
				StoryMatchSetting storyMatchSetting = StoryMatchSettingManager.inst.GetStoryMatchSetting(story_work.m_tment_fight_no);
				for (int j = 0; j < roundCounts.Length; j++)
				{
					if (j >= storyMatchSetting.matchCardResult_Tournament.Length)
					{
						break;
					}
					// The current fight's setting gives a result per slot. Win always advances
					// that slot, DependOnMatch advances it according to the fight result, and
					// other values leave it unchanged.
					switch (storyMatchSetting.matchCardResult_Tournament[j])
					{
					case WinLose.DependOnMatch:
					{
						StoryTournamentLeagueSetting storyTournamentLeagueSetting = StoryMatchSettingManager.inst.GetStoryTournamentLeagueSetting(story_work.m_tment_id);
						// For a DependOnMatch slot, the story player's slot advances when
						// m_fight_result is 0 and any other slot advances when it is non-zero.
						// With the player in slot 0 and slot 1 as the opponent, a result of 0
						// raises only roundCounts[0].
						if (storyTournamentLeagueSetting.entry[j, 0] == WrestlerID.StoryPlayer)
						{
							if (story_work.m_fight_result == 0)
							{
								roundCounts[j]++;
							}
						}
						else if (story_work.m_fight_result != 0)
						{
							roundCounts[j]++;
						}
						break;
					}
					case WinLose.Win:
						roundCounts[j]++;
						break;
					}
				}
				// Saves the advanced counts, cast to byte, so the next story fight starts from
				// them.
				for (int k = 0; k < SaveData.story_data.m_tment_route.Length; k++)
				{
					if (k >= roundCounts.Length)
					{
						break;
					}
					SaveData.story_data.m_tment_route[k] = (byte)roundCounts[k];
				}
				script_Generate_Tournament.Create(Regist_Wrestler, roundCounts, true);
			}
		}
		else
		{
			// Maps the league's final type to a layout index and an entrant count, for example
			// TYPE_4_2 to layout 3 with 8 entrants. A type not listed leaves both values at 0.
			int fT_type = 0;
			int regist_Wrestler = 0;
			switch (LeagueController.OpenLeague_Data.FT_type)
			{
			case LeagueController.FINAL_TOURNAMENT_TYPE.TYPE_2_2:
				fT_type = 0;
				regist_Wrestler = 4;
				break;
			case LeagueController.FINAL_TOURNAMENT_TYPE.TYPE_2_3:
				fT_type = 1;
				regist_Wrestler = 6;
				break;
			case LeagueController.FINAL_TOURNAMENT_TYPE.TYPE_4_1:
				fT_type = 2;
				regist_Wrestler = 4;
				break;
			case LeagueController.FINAL_TOURNAMENT_TYPE.TYPE_4_2:
				fT_type = 3;
				regist_Wrestler = 8;
				break;
			case LeagueController.FINAL_TOURNAMENT_TYPE.TYPE_4_3:
				fT_type = 4;
				regist_Wrestler = 12;
				break;
			}
			script_Generate_Tournament.Create_FinalTournament(regist_Wrestler, fT_type, null);
		}
	}

	/// <summary>
	/// Builds the list, and the order matters. All 32 plates are created first, then the generator
	/// is added and initialised before Set_Wrestler and Update_List call into it.
	/// </summary>
	private void Set_TournamentList()
	{
		Regist_Wrestler = GlobalParam.TournamentData.FrameCount;
		GameObject listBase = GameObject.Find("UI_Camera/Scroll_List/Corner_Left_Base");
		Vector3 platePosition = Vector3.zero;
		platePosition.x = 0f;
		platePosition.y = -120f;
		platePosition.z = 0f;
		float plateSpacing = 60f;
		// Plates are spaced 60 units downward from y = -120, so plate 1 sits at -120, plate 2 at
		// -180 and plate 32 at -1980. Each plate gets a box collider for the mouse hit test.
		for (int i = 0; i < 32; i++)
		{
			GameObject plate = (Obj_EntryPlate[i] = UnityEngine.Object.Instantiate(preafab_EntryPlate, listBase.transform));
			plate.name = "Plate" + (i + 1);
			plate.transform.localPosition = platePosition;
			plate.transform.localScale = Vector3.one;
			Ngui_Lib.AddBoxCollider(plate, 0f);
			platePosition.y -= plateSpacing;
		}
		script_Generate_Tournament = base.gameObject.AddComponent<Generate_Tournament>();
		// Init_Tournament is reached through the static inst rather than through the reference
		// just added.
		Generate_Tournament.inst.Init_Tournament();
		Set_Wrestler();
		Update_List();
		Obj_ParentPlate = listBase;
		Obj_MarkTop.SetActive(true);
		Obj_MarkTop.transform.localPosition = script_Generate_Tournament.Get_TopPosition();
	}

	/// <summary>
	/// Arrows matter only with more than 8 frames. With 16 frames, the up arrow shows once the top
	/// is above 0, and the down arrow shows while the top is at most 7 (16 - 1 - 8) and hides at 8.
	/// </summary>
	private void Update_ScrollCursor()
	{
		if (GlobalParam.TournamentData.FrameCount <= 8)
		{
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
	/// Pushes the arrows outward from their fixed y positions, 215 and -275, by the decaying
	/// Scroll_Anim.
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
	/// Redraws the plates around the cursor first, because that can move Scroll_Rect_Top, which the
	/// arrow update then reads.
	/// </summary>
	private void Update_List()
	{
		script_Generate_Tournament.UpdateEntryPlate(List_Cursor_Pos);
		Update_ScrollCursor();
	}

	public void Update_ListElement()
	{
		script_Generate_Tournament.Update_EntryName(TagType.Unknown);
	}

	/// <summary>
	/// Applies flg_ActiveSide to the settings dialog (when not in story mode) and to the plates.
	/// The menu side hides both scroll arrows.
	/// </summary>
	public void Update_SelectSide()
	{
		bool menuActive = false;
		if (flg_ActiveSide == MenuFocus.Menu)
		{
			menuActive = true;
		}
		if (!GlobalParam.IsStoryMode())
		{
			script_Dialog_TournamentSetting.Set_Active(menuActive);
		}
		script_Generate_Tournament.SetActiveEntryPlates(!menuActive, List_Cursor_Pos);
		if (flg_ActiveSide == MenuFocus.Menu)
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
	/// Handles the pad in priority order: an open dialog blocks everything; then mouse; then delete
	/// mode; then X to erase; then the story confirm; then the focus toggle and cancel; then list
	/// navigation.
	/// </summary>
	private void Update_Input()
	{
		if (flg_Dialog_Open)
		{
			return;
		}
		bool isStoryMode = GlobalParam.IsStoryMode();
		Mouse_Input();
		if (flg_DeleteElement)
		{
			if (Delay_DeleteElement > 0f)
			{
				Delay_DeleteElement -= Time.deltaTime;
			}
			else if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				Check_DeleteEntry_OnlyOne(true);
			}
			else if (GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				Check_DeleteEntry_OnlyOne(false);
				Update_SelectSide();
			}
			else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				// Wraps the cursor: moving up from 0 goes to Regist_Wrestler - 1, and moving down
				// from the last slot goes to 0.
				List_Cursor_Pos--;
				if (List_Cursor_Pos < 0)
				{
					List_Cursor_Pos = Regist_Wrestler - 1;
				}
				Update_List();
			}
			else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				List_Cursor_Pos++;
				if (List_Cursor_Pos >= Regist_Wrestler)
				{
					List_Cursor_Pos = 0;
				}
				Update_List();
			}
			return;
		}
		// X on the table erases the cursor's group at once, without entering delete mode.
		if (!isStoryMode && flg_ActiveSide == MenuFocus.TournamentTable && GamePadMan.GetButtonDown(padPort, ButtonAct.XButton))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Check_DeleteEntry_OnlyOne(true);
		}
		else
		{
			if (isStoryMode && GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
			{
				StartCoroutine("LoadNext", Scene_StoryMain.GetNext());
				return;
			}
			if (!isStoryMode)
			{
				// Left, right or Y toggles focus between the menu and the table, and the settings
				// dialog is told through ChangeState.
				if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft) || GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight) || GamePadMan.GetButtonDown(padPort, ButtonAct.YButton))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					if (flg_ActiveSide == MenuFocus.Menu)
					{
						flg_ActiveSide = MenuFocus.TournamentTable;
					}
					else
					{
						flg_ActiveSide = MenuFocus.Menu;
					}
					Update_SelectSide();
					if (!isStoryMode)
					{
						script_Dialog_TournamentSetting.ChangeState();
					}
					return;
				}
				// Cancel always ends on the menu side. The dialog fields set here are set the same
				// way by the mouse right-click path.
				if (GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel))
				{
					if (flg_ActiveSide == MenuFocus.TournamentTable)
					{
						flg_ActiveSide = MenuFocus.Menu;
						Dialog_TournamentSetting.inst.Active_Cursor = 10;
						Dialog_TournamentSetting.inst.skipInput = true;
					}
					Update_SelectSide();
					script_Dialog_TournamentSetting.ChangeState();
					return;
				}
			}
			if (!isStoryMode)
			{
				bool set_Active = false;
				if (flg_ActiveSide == MenuFocus.Menu)
				{
					set_Active = true;
				}
				script_Dialog_TournamentSetting.Set_Active(set_Active);
			}
			if (flg_ActiveSide == MenuFocus.TournamentTable)
			{
				if (!isStoryMode && GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					Wakeup_WrestlerSelect_Dialog();
				}
				else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					List_Cursor_Pos--;
					if (List_Cursor_Pos < 0)
					{
						List_Cursor_Pos = Regist_Wrestler - 1;
					}
					// The scroll top is kept from before the redraw. If the window moved and the
					// mouse cursor isn't held, mouse_pos shifts by the same amount: a top going
					// from 3 to 4 turns mouse_pos 5 into 6. flg_change_mouse_pos makes Mouse_Input
					// return at once while it is set.
					int scroll_Rect_Top = script_Generate_Tournament.Scroll_Rect_Top;
					Update_List();
					if (scroll_Rect_Top != script_Generate_Tournament.Scroll_Rect_Top && !Menu_MouseInput.flg_keep_cursor)
					{
						script_Generate_Tournament.flg_change_mouse_pos = true;
						if (mouse_pos != -1)
						{
							mouse_pos = mouse_pos - scroll_Rect_Top + script_Generate_Tournament.Scroll_Rect_Top;
						}
					}
				}
				else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					List_Cursor_Pos++;
					if (List_Cursor_Pos >= Regist_Wrestler)
					{
						List_Cursor_Pos = 0;
					}
					int scroll_Rect_Top = script_Generate_Tournament.Scroll_Rect_Top;
					Update_List();
					if (scroll_Rect_Top != script_Generate_Tournament.Scroll_Rect_Top && !Menu_MouseInput.flg_keep_cursor)
					{
						script_Generate_Tournament.flg_change_mouse_pos = true;
						if (mouse_pos != -1)
						{
							mouse_pos = mouse_pos - scroll_Rect_Top + script_Generate_Tournament.Scroll_Rect_Top;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// In story mode, the battle setting scene fades out first. The load holds activation until
	/// progress reaches 0.9, which is where Unity parks a load while allowSceneActivation is false,
	/// and then activates it.
	/// </summary>
	private IEnumerator LoadNext(string _scene_name)
	{
		if (GlobalParam.IsStoryMode())
		{
			if (_scene_name == "Scene_BattleSetting")
			{
				Fade.GetInst().FadeOut(10);
				while (!Fade.GetInst().IsFadeFinish())
				{
					yield return new WaitForSeconds(0f);
				}
			}
		}
		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
		async.allowSceneActivation = false;
		while (async.progress < 0.9f)
		{
			yield return new WaitForSeconds(0f);
		}
		async.allowSceneActivation = true;
		yield return async;
	}

	/// <summary>
	/// In story mode, a left click anywhere moves to the next scene. Otherwise the pointer either
	/// hits nothing, where a right click returns to the menu and leaves delete mode, or hits an
	/// object, where plate clicks, right clicks and hovering are handled below.
	/// </summary>
	private void Mouse_Input()
	{
		if (script_Generate_Tournament.flg_change_mouse_pos)
		{
			return;
		}
		bool isStoryMode = GlobalParam.IsStoryMode();
		if (isStoryMode && Input.GetMouseButtonDown(0))
		{
			StartCoroutine("LoadNext", Scene_StoryMain.GetNext());
		}
		else if (!Menu_MouseInput.Check_HitObject())
		{
			// The pointer is over nothing, so the next plate it enters counts as new.
			mouse_pos = -1;
			if (!isStoryMode && Input.GetMouseButtonDown(1))
			{
				if (flg_ActiveSide == MenuFocus.TournamentTable)
				{
					flg_ActiveSide = MenuFocus.Menu;
					flg_DeleteElement = false;
					Dialog_TournamentSetting.inst.skipInput = true;
				}
				Update_SelectSide();
				script_Dialog_TournamentSetting.ChangeState();
			}
			if (flg_ActiveSide == MenuFocus.TournamentTable)
			{
				script_Generate_Tournament.ScrollWheel();
			}
		}
		else
		{
			if (flg_ActiveSide == MenuFocus.TournamentTable)
			{
				script_Generate_Tournament.ScrollWheel();
			}
			// A right click in delete mode leaves delete mode and returns focus to the menu.
			if (flg_DeleteElement && Input.GetMouseButtonDown(1))
			{
				Check_DeleteEntry_OnlyOne(false);
				Update_SelectSide();
				if (script_Dialog_TournamentSetting != null)
				{
					script_Dialog_TournamentSetting.ChangeState();
				}
				return;
			}
			for (int i = 0; i < 32; i++)
			{
				if (!(Obj_EntryPlate[i] == Menu_MouseInput.GetHiTObject()))
				{
					continue;
				}
				// A left click focuses the table and moves the cursor to the plate. It then erases
				// the group in delete mode, or else opens the wrestler-select dialog for it.
				if (!isStoryMode && Input.GetMouseButtonDown(0))
				{
					flg_ActiveSide = MenuFocus.TournamentTable;
					Update_SelectSide();
					if (List_Cursor_Pos != i)
					{
						List_Cursor_Pos = i;
						Update_List();
					}
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					if (flg_DeleteElement)
					{
						Check_DeleteEntry_OnlyOne(true);
						if (script_Dialog_TournamentSetting != null)
						{
							script_Dialog_TournamentSetting.ChangeState();
						}
					}
					else
					{
						Wakeup_WrestlerSelect_Dialog();
					}
					return;
				}
				else if (flg_ActiveSide == MenuFocus.TournamentTable && !isStoryMode && Input.GetMouseButtonDown(1))
				{
					// A right click on a filled plate erases its group. On an empty plate it sends
					// focus back to the menu.
					if (GlobalParam.TournamentData.RegistData[i].isEntried)
					{
						flg_ActiveSide = MenuFocus.TournamentTable;
						Update_SelectSide();
						if (List_Cursor_Pos != i)
						{
							List_Cursor_Pos = i;
							Update_List();
						}
						Check_DeleteEntry_OnlyOne(true);
						if (script_Dialog_TournamentSetting != null)
						{
							script_Dialog_TournamentSetting.ChangeState();
						}
						return;
					}
					if (flg_ActiveSide == MenuFocus.TournamentTable)
					{
						flg_ActiveSide = MenuFocus.Menu;
						Dialog_TournamentSetting.inst.Active_Cursor = 10;
						Dialog_TournamentSetting.inst.skipInput = true;
					}
					Update_SelectSide();
					script_Dialog_TournamentSetting.ChangeState();
					return;
				}
				else if (mouse_pos != i)
				{
					flg_ActiveSide = MenuFocus.TournamentTable;
					Update_SelectSide();
					// Hovering the plate already under the cursor only records it and keeps
					// scanning, with no sound or redraw.
					if (List_Cursor_Pos == i)
					{
						mouse_pos = i;
						continue;
					}
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					mouse_pos = i;
					List_Cursor_Pos = i;
					Update_List();
					return;
				}
			}
		}
	}

	/// <summary>
	/// Starts a load only if none exists, fades out, then waits for 0.9 progress before activating.
	/// asyncEx is assigned before the first yield, so Update's null check stops a second start. A
	/// run that finds sceneLoadEndFlag already set clears both fields and ends without yielding the
	/// operation.
	/// </summary>
	private IEnumerator LoadNextExclusion(string _scene_name)
	{
		if (asyncEx == null)
		{
			asyncEx = SceneManager.LoadSceneAsync(_scene_name);
		}
		asyncEx.allowSceneActivation = false;
		Fade.GetInst().FadeOut(10);
		while (!Fade.GetInst().IsFadeFinish())
		{
			yield return new WaitForSeconds(0f);
		}
		while (asyncEx.progress < 0.9f)
		{
			yield return new WaitForSeconds(0f);
		}
		asyncEx.allowSceneActivation = true;
		if (sceneLoadEndFlag)
		{
			asyncEx = null;
			sceneLoadEndFlag = false;
			yield break;
		}
		sceneLoadEndFlag = true;
		yield return asyncEx;
	}

	/// <summary>
	/// The label array holds two entries picked by the language index. The field is primed with the
	/// current Record_Text and given a limit of 18.
	/// </summary>
	private void Generate_InputDialog()
	{
		int language = (int)SaveData.inst.optionSettings.language;
		flg_DialogInput = true;
		Dialog_InputDialog = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Interface/Prefab/Dialog_InputText"));
		script_InputDialog = Dialog_InputDialog.GetComponent<Dialog_InputText>();
		string[] str = new string[2] { "トーナメント名入力", "Tournament Name Entry" };
		script_InputDialog.Set_Label(str[language]);
		script_InputDialog.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
		script_InputDialog.SetInputText(Record_Text);
		script_InputDialog.Set_TextLimit(18);
		flg_DialogInput = true;
	}

	/// <summary>
	/// Returns true while the dialog is open. When it closes, the cancel flag and text are copied
	/// (the text even on cancel) and the dialog is destroyed. It also returns false when no dialog
	/// exists.
	/// </summary>
	private bool Update_InputDialog()
	{
		if (!flg_DialogInput)
		{
			return false;
		}
		if (script_InputDialog.flg_Active)
		{
			return true;
		}
		flg_Exit = script_InputDialog.flg_Cancel;
		Record_Text = script_InputDialog.Get_Text();
		script_InputDialog.DeleteElement();
		UnityEngine.Object.Destroy(Dialog_InputDialog);
		Dialog_InputDialog = null;
		script_InputDialog = null;
		flg_DialogInput = false;
		return false;
	}

	/// <summary>
	/// Resets the tournament data, then opens the initial dialog prefilled with the current rule,
	/// group type and frame count.
	/// </summary>
	private void Wakeup_Dialog_TournamentInit()
	{
		GlobalParam.Tournament_Init();
		GameObject original = (GameObject)Resources.Load("Interface/Prefab/Dialog_TournamentInital", typeof(GameObject));
		Transform parent = GameObject.Find("UI_Root").transform;
		GameObject dialog = UnityEngine.Object.Instantiate(original, parent);
		dialog.transform.localScale = Vector3.one;
		Dialog_TournamentInitalize.inst.Init(GlobalParam.m_BattleRule, GlobalParam.TournamentData.GroupType, GlobalParam.TournamentData.FrameCount, false);
	}

	private void Check_Dialog_TournamentInit()
	{
		// GetResult fills its out parameters on every call, so Record_Text is overwritten each
		// frame this is polled. Results other than OK and Cancelled keep the state on Wait.
		switch (Dialog_TournamentInitalize.GetResult(out Record_Text, out TagType type, out int count))
		{
		case Dialog_TournamentInitalize.Result.OK:
			GlobalParam.Tournament_SetParam(type, count);
			GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TagType, (int)type);
			GlobalParam.Save_ConfigData();
			Seq = SeqEnum.EntryDialog_Init;
			break;
		case Dialog_TournamentInitalize.Result.Cancelled:
			Seq = SeqEnum.TransitToNextScene;
			break;
		}
	}

	/// <summary>
	/// Called after Set_TournamentList, so SetRegistMax receives the FrameCount-based plate count.
	/// </summary>
	private void Wakeup_Dialog_TournamentSetting()
	{
		GuideScript.ChangeID(8);
		Obj_Dialog_TournamentSetting = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Interface/Prefab/Dialog_BattleTournament", typeof(GameObject)));
		script_Dialog_TournamentSetting = Obj_Dialog_TournamentSetting.GetComponent<Dialog_TournamentSetting>();
		script_Dialog_TournamentSetting.SetPadPort(padPort);
		script_Dialog_TournamentSetting.SetRegistMax(Regist_Wrestler);
		flg_Dialog_TournamentSetting = true;
	}

	/// <summary>
	/// Returns true while the settings dialog is open. On close, it records whether the return flag
	/// was set and clears its own flag, so the close is handled once. In story mode it always
	/// returns false.
	/// </summary>
	private bool Check_Dialog_TournamentSetting()
	{
		if (GlobalParam.IsStoryMode())
		{
			return false;
		}
		if (!flg_Dialog_TournamentSetting)
		{
			return false;
		}
		if (script_Dialog_TournamentSetting.flg_Active)
		{
			return true;
		}
		flg_Dialog_Cancel = false;
		if (script_Dialog_TournamentSetting.flg_Return)
		{
			flg_Dialog_Cancel = true;
		}
		flg_Dialog_TournamentSetting = false;
		return false;
	}

	/// <summary>
	/// Configures the select dialog through its static inst for the plate at the cursor.
	/// flg_Dialog_Open then blocks pad input here.
	/// </summary>
	private void Wakeup_WrestlerSelect_Dialog()
	{
		GuideScript.ChangeID(11);
		UnityEngine.Object.Instantiate(prefab_Dialog_WrestlerSelect);
		Dialog_WrestlerSelect_Multi.inst.Init(GlobalParam.TournamentData.GroupType);
		Dialog_WrestlerSelect_Multi.inst.SetPadPort(padPort);
		Dialog_WrestlerSelect_Multi.inst.PrepareWrestlerSelect_Tournament(List_Cursor_Pos);
		flg_Dialog_Open = true;
	}

	/// <summary>
	/// Returns true while the dialog is open. On close, it applies the selection to the cursor's
	/// slot, deletes the dialog, restores the guide text, refreshes names and syncs the settings
	/// dialog.
	/// </summary>
	private bool Check_WrestlerSelect_Dialog()
	{
		if (Dialog_WrestlerSelect_Multi.inst == null)
		{
			return false;
		}
		if (Dialog_WrestlerSelect_Multi.inst.flg_Active)
		{
			return true;
		}
		Dialog_WrestlerSelect_Multi.SwapWrestlerRegistData(List_Cursor_Pos, false, 0);
		Dialog_WrestlerSelect_Multi.inst.Delete();
		flg_Dialog_Open = false;
		if (GuideScript != null)
		{
			GuideScript.SetText(m_guide_tmp);
		}
		Update_ListElement();
		if (!GlobalParam.IsStoryMode())
		{
			script_Dialog_TournamentSetting.ChangeState();
		}
		GuideScript.ChangeID(8);
		return false;
	}

	/// <summary>
	/// Entry point into delete mode, with no input delay. Focus moves to the table and the settings
	/// dialog is deactivated.
	/// </summary>
	public void Wakeup_DeleteEntry_OnlyOne()
	{
		flg_ActiveSide = MenuFocus.TournamentTable;
		script_Dialog_TournamentSetting.Set_Active(false);
		flg_DeleteElement = true;
		Delay_DeleteElement = 0f;
		script_Generate_Tournament.SetActiveEntryPlates(true, List_Cursor_Pos);
		Update_SelectSide();
	}

	/// <summary>
	/// true erases the group at the cursor and redraws, staying in delete mode. false leaves delete
	/// mode and gives focus back to the menu.
	/// </summary>
	private void Check_DeleteEntry_OnlyOne(bool flg)
	{
		if (flg)
		{
			GlobalParam.Tournament_EraseGroup(List_Cursor_Pos);
			script_Generate_Tournament.Update_EntryName(TagType.Unknown);
			script_Generate_Tournament.UpdateEntryPlate(List_Cursor_Pos);
			return;
		}
		flg_DeleteElement = false;
		flg_ActiveSide = MenuFocus.Menu;
		if (!GlobalParam.IsStoryMode())
		{
			script_Dialog_TournamentSetting.Set_Active(true);
		}
		script_Generate_Tournament.SetActiveEntryPlates(false, List_Cursor_Pos);
		Dialog_TournamentSetting.inst.skipInput = true;
		if (!GlobalParam.IsStoryMode())
		{
			script_Dialog_TournamentSetting.ChangeState();
		}
	}

	/// <summary>
	/// Parents the arrow to the plate list and hands it the plate count and plates. Normal input is
	/// blocked until Check_SwapArrow sees the arrow close.
	/// </summary>
	public void Wakeup_SwapArrow()
	{
		Obj_SwapArrow = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Interface/Prefab/prefab_SwapArrow", typeof(GameObject)));
		Obj_SwapArrow.transform.parent = Obj_ParentPlate.transform;
		Obj_SwapArrow.transform.localPosition = Vector3.zero;
		Obj_SwapArrow.transform.localScale = Vector3.one;
		script_SwapArrow = Obj_SwapArrow.GetComponent<SwapArrow>();
		script_SwapArrow.SetPadPort(padPort);
		flg_SwapArrow = true;
		flg_Dialog_Open = true;
		script_SwapArrow.SetPlatePosition(Regist_Wrestler, Obj_EntryPlate);
		flg_ActiveSide = MenuFocus.TournamentTable;
		if (!GlobalParam.IsStoryMode())
		{
			script_Dialog_TournamentSetting.Set_Active(false);
			script_Generate_Tournament.SetActiveEntryPlates(true, 0);
		}
	}

	/// <summary>
	/// Returns true while the arrow is active. On close, it swaps the two plates unless cancelled,
	/// moves the cursor to the arrow's SelectCursor either way, redraws, destroys the arrow and
	/// returns focus to the menu.
	/// </summary>
	private bool Check_SwapArrow()
	{
		if (!flg_SwapArrow)
		{
			return false;
		}
		if (script_SwapArrow.flg_Active)
		{
			return true;
		}
		if (!script_SwapArrow.flg_Cancel)
		{
			GlobalParam.Tournament_SwapGroup(script_SwapArrow.SelectPlate1, script_SwapArrow.SelectPlate2);
		}
		List_Cursor_Pos = script_SwapArrow.SelectCursor;
		script_Generate_Tournament.Update_EntryName(TagType.Unknown);
		script_Generate_Tournament.UpdateEntryPlate(List_Cursor_Pos);
		UnityEngine.Object.Destroy(Obj_SwapArrow);
		Obj_SwapArrow = null;
		script_SwapArrow = null;
		flg_SwapArrow = false;
		flg_Dialog_Open = false;
		flg_ActiveSide = MenuFocus.Menu;
		if (!GlobalParam.IsStoryMode())
		{
			script_Dialog_TournamentSetting.Set_Active(true);
			script_Generate_Tournament.SetActiveEntryPlates(false, 0);
		}
		return false;
	}

	/// <summary>
	/// Replaces any earlier title-match label. Nothing is shown when no belt is set. Each child
	/// widget's NGUI depth is raised by one.
	/// </summary>
	public void Set_TitleMatch_Name()
	{
		if (Obj_TitleMatch_Name != null)
		{
			UnityEngine.Object.Destroy(Obj_TitleMatch_Name);
			script_title_name = null;
		}
		if (GlobalParam.TitleMatch_BeltData == null)
		{
			return;
		}
		Obj_TitleMatch_Name = UnityEngine.Object.Instantiate(prefab_Title_Name);
		Obj_TitleMatch_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
		Obj_TitleMatch_Name.transform.localPosition = Vector3.zero;
		Obj_TitleMatch_Name.transform.localScale = Vector3.one;
		script_title_name = Obj_TitleMatch_Name.GetComponent<Dialog_Title_Name>();
		string titleMatch_Name = GlobalParam.TitleMatch_BeltData.titleName;
		script_title_name.Set_TitleMatch_Name(titleMatch_Name);
		Vector3 titleMatch_NamePosition = new Vector3(419f, 257f, 0f);
		script_title_name.Set_TitleMatch_NamePosition(titleMatch_NamePosition);
		script_title_name.Set_TitleMatch_FrameSize(420, 65);
		if (Obj_TitleMatch_Name != null)
		{
			UIWidget[] componentsInChildren = Obj_TitleMatch_Name.GetComponentsInChildren<UIWidget>();
			if (componentsInChildren != null)
			{
				for (int i = 0; i < componentsInChildren.Length; i++)
				{
					componentsInChildren[i].depth++;
				}
			}
		}
	}

	/// <summary>
	/// Creates the tournament name label from Record_Text and stores the same text in
	/// TournamentData. It shares script_title_name with Set_TitleMatch_Name, so whichever ran last
	/// owns that field.
	/// </summary>
	private void Set_TounamentName()
	{
		Obj_Title_Name = UnityEngine.Object.Instantiate(prefab_Title_Name);
		Obj_Title_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
		Obj_Title_Name.transform.localPosition = Vector3.zero;
		Obj_Title_Name.transform.localScale = Vector3.one;
		script_title_name = Obj_Title_Name.GetComponent<Dialog_Title_Name>();
		string titleMatch_Name = Record_Text;
		GlobalParam.TournamentData.tournament_name = Record_Text;
		script_title_name.Set_TitleMatch_Name(titleMatch_Name);
		Vector3 titleMatch_NamePosition = new Vector3(-170f, 240f, 0f);
		script_title_name.Set_TitleMatch_NamePosition(titleMatch_NamePosition);
		script_title_name.Set_TitleMatch_NameChange(false);
	}

	/// <summary>
	/// Each frame performs only the current state's work. Init states run once and switch to their
	/// Wait state.
	/// </summary>
	private void Update()
	{
		switch (Seq)
		{
		case SeqEnum.TournamentSettingDialog_Init:
			Obj_CursorUp.SetActive(false);
			Obj_CursorDown.SetActive(false);
			flg_Dialog_Cancel = false;
			Wakeup_Dialog_TournamentInit();
			Seq = SeqEnum.TournamentSettingDialog_Wait;
			break;
		case SeqEnum.TournamentSettingDialog_Wait:
			Check_Dialog_TournamentInit();
			break;
		case SeqEnum.MatchTitleDidalog_Init:
			Obj_CursorUp.SetActive(false);
			Obj_CursorDown.SetActive(false);
			Generate_InputDialog();
			Seq = SeqEnum.MatchTitleDidalog_Wait;
			break;
		case SeqEnum.MatchTitleDidalog_Wait:
			// Waits for the name dialog to close. Cancel leaves the scene; otherwise the initial
			// settings dialog reopens with the name kept.
			if (!Update_InputDialog())
			{
				if (flg_Exit)
				{
					Seq = SeqEnum.TransitToNextScene;
				}
				else
				{
					Seq = SeqEnum.TournamentSettingDialog_Init;
				}
			}
			break;
		case SeqEnum.EntryDialog_Init:
		{
			// The cursor is reset before the plates are built, because Set_TournamentList's redraw
			// reads it.
			List_Cursor_Pos = 0;
			Set_TournamentList();
			bool isStoryMode = GlobalParam.IsStoryMode();
			if (!isStoryMode)
			{
				Wakeup_Dialog_TournamentSetting();
			}
			else if (Fade.GetInst().IsFadeOut())
			{
				fadeInAfterFlag = 2;
			}
			Update_SelectSide();
			Set_TounamentName();
			Seq = SeqEnum.EntryDialog_Wait;
			break;
		}
		case SeqEnum.EntryDialog_Wait:
		{
			bool isStoryMode = GlobalParam.IsStoryMode();
			if (!isStoryMode)
			{
				// While the settings dialog reports its return flag, the arrows stay hidden and
				// the rest of this state is skipped.
				if (script_Dialog_TournamentSetting.flg_Return)
				{
					Obj_CursorUp.SetActive(false);
					Obj_CursorDown.SetActive(false);
					break;
				}
			}
			else
			{
				if (fadeInAfterFlag > 0)
				{
					fadeInAfterFlag--;
					if (fadeInAfterFlag <= 0)
					{
						fadeInAfterFlag = 0;
						Fade.GetInst().FadeIn(10, 0);
					}
					break;
				}
				if (!Fade.GetInst().IsFadeFinish())
				{
					break;
				}
			}
			// Open dialogs are polled before input so a closing dialog is handled before the next
			// press.
			Update_ScrollCursor_Anim();
			if (Check_WrestlerSelect_Dialog())
			{
				break;
			}
			if (Check_SwapArrow())
			{
				break;
			}
			// Keeps the cursor inside the visible window after a scroll: with a window of 4..11, a
			// cursor at 2 moves to 4.
			int scroll_Rect_Top = script_Generate_Tournament.Scroll_Rect_Top;
			int scroll_Rect_Bottom = script_Generate_Tournament.Scroll_Rect_Bottom;
			if (List_Cursor_Pos < scroll_Rect_Top)
			{
				List_Cursor_Pos = scroll_Rect_Top;
				Update_SelectSide();
			}
			if (scroll_Rect_Bottom < List_Cursor_Pos)
			{
				List_Cursor_Pos = scroll_Rect_Bottom;
				Update_SelectSide();
			}
			Update_Input();
			if (flg_ActiveSide == MenuFocus.TournamentTable && GuideScript != null)
			{
				if (!isStoryMode)
				{
					GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_008_12);
				}
				else
				{
					GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_012_04);
				}
			}
			// Tears down the list for the name dialog. Object.Destroy takes effect at the end of
			// the frame, so the generator reference still works for Delete_ObjectAll.
			if (!Check_Dialog_TournamentSetting() && flg_Dialog_Cancel)
			{
				Obj_MarkTop.SetActive(false);
				Delete_Element();
				script_Generate_Tournament.Delete_ObjectAll();
				Seq = SeqEnum.MatchTitleDidalog_Init;
			}
			break;
		}
		case SeqEnum.TransitToNextScene:
			// Starts the main menu load only when no load is pending.
			if (!(asyncEx != null))
			{
				StartCoroutine("LoadNextExclusion", "Scene_MainMenu");
			}
			break;
		}
	}
}
