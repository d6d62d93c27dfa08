using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Entering wrestlers by hand (Dialog_WrestlerSelect_Multi from the tournament and league entry
// screens), the mission screen reopened after a result, and the controller settings, on the booted
// game (GameStart.Boot) with each screen's named objects built and driven by keys.
[Collection("SaveData")]
public class MenuEntryTests : IDisposable
{
	readonly string m_Dir = Path.Combine(Path.GetTempPath(), "MenuEntryTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> m_Exceptions = new List<string>();

	public MenuEntryTests()
	{
		Application.logMessageReceived += OnLog;
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception || type == LogType.Error) m_Exceptions.Add(condition + stackTrace);
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		FrameLoop.Reset();
		// The mission screen leaves the battle mode and the mission's start set, as the game does.
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OneNightMatch;
		GlobalParam.flg_Mission_Start = false;
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
		Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
	}

	// What the entry scenes hold for the entry dialog (Dialog_WrestlerSelect_Multi): the root its
	// list box opens under, and the players, ring and layering its portraits draw with.
	// The main menu clears the dialog's last page as it opens (Menu_SceneManager), before each mode.
	static void PlaceDialogRoots()
	{
		Dialog_WrestlerSelect_Multi.DiscardPreviousPageInfo();
		CompetitionScreens.Place("UI_Root_OverDialog", ": Camera");
		new GameObject("PriorityManager").AddComponent<PriorityManager>();
		new GameObject("Ring").AddComponent<Ring>();
		new GameObject("PlayerMan").AddComponent<PlayerMan>().Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
	}

	[Fact]
	public void TwoWrestlersAreEnteredByHandIntoATournamentAndPlay()
	{
		CompetitionScreens.Boot(m_Dir);
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.Tournament;
		GlobalParam.m_BattleRule = MatchType.Normal;
		SceneManager.LoadScene("Scene_TournamentEntry");
		FrameLoop.Step();
		CompetitionScreens.Open<Menu_Tournament>();
		FrameLoop.Run(30);
		PlaceDialogRoots();
		// Four slots, OK.
		CompetitionScreens.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);
		FrameLoop.Run(60);
		Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
		Assert.Equal(4, GlobalParam.TournamentData.FrameCount);

		// Over to the bracket: the first slot opens the entry dialog, whose one rect opens the pad list
		// (COM), then the wrestler list's first row is entered; the second slot takes the next row.
		CompetitionScreens.Press(KeyCode.RightArrow, KeyCode.Z);
		Assert.NotNull(Dialog_WrestlerSelect_Multi.inst);
		CompetitionScreens.Press(KeyCode.Z, KeyCode.Z, KeyCode.Z);
		FrameLoop.Run(60);
		Assert.Null(Dialog_WrestlerSelect_Multi.inst);
		CompetitionScreens.Press(KeyCode.DownArrow, KeyCode.Z, KeyCode.Z, KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);
		FrameLoop.Run(60);
		GlobalParam.TOURNAMENT_REGIST_DATA[] slots = GlobalParam.TournamentData.RegistData;
		Assert.Equal(2, GlobalParam.Tournament_Get_RegistNum());
		Assert.Equal((WrestlerID)0, slots[0].wrestler_idx0);
		Assert.Equal((WrestlerID)1, slots[1].wrestler_idx0);
		Assert.Equal(MenuPadKind.COM, slots[1].ctrl_idx0);

		// Back to the menu: the open slots filled at random (a bracket needs three; the booted game's
		// third wrestler), the entry is closed; the blue corner loses each match.
		CompetitionScreens.Press(KeyCode.LeftArrow, KeyCode.DownArrow, KeyCode.Z);
		Assert.Equal(3, GlobalParam.Tournament_Get_RegistNum());
		Assert.Equal((WrestlerID)0, slots[0].wrestler_idx0);
		Assert.Equal((WrestlerID)1, slots[1].wrestler_idx0);
		CompetitionScreens.Press(KeyCode.UpArrow, KeyCode.Z);
		CompetitionScreens.RunTo("Scene_TournamentPlay");
		List<string> played = CompetitionScreens.PlayMatches<Menu_Tournament_Play>("Scene_TournamentPlay", 3, CompetitionScreens.PlayMenu);
		Assert.Equal(new[] { slots[0].wrestler_idx0 + "v" + slots[1].wrestler_idx0, slots[1].wrestler_idx0 + "v" + slots[2].wrestler_idx0 }, played.ToArray());
		Assert.Equal("Scene_Victory", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TwoWrestlersAreEnteredByHandIntoALeagueAndPlay()
	{
		CompetitionScreens.Boot(m_Dir);
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.Tournament;
		GlobalParam.m_BattleRule = MatchType.Normal;
		SceneManager.LoadScene("Scene_OpenLeagueEntry");
		FrameLoop.Step();
		CompetitionScreens.Open<Menu_OpenLeague_Setting>("UI_Camera/Sprite_Title_Block: UISprite", "UI_Camera/Sprite_Title_Block/Title: UILabel",
			"UI_Camera/Sprite_Title_Block/Mark_Left: UISprite", "UI_Camera/Sprite_Title_Block/Mark_Right: UISprite");
		PlaceDialogRoots();
		FrameLoop.Run(30);
		// The league's first dialog: OK (singles, one block).
		CompetitionScreens.Press(KeyCode.UpArrow, KeyCode.Z);
		FrameLoop.Run(60);

		// Over to block A's table: its first two slots entered by hand (COM, the list's first and
		// second rows).
		CompetitionScreens.Press(KeyCode.RightArrow, KeyCode.Z);
		Assert.NotNull(Dialog_WrestlerSelect_Multi.inst);
		CompetitionScreens.Press(KeyCode.Z, KeyCode.Z, KeyCode.Z);
		FrameLoop.Run(60);
		Assert.Null(Dialog_WrestlerSelect_Multi.inst);
		CompetitionScreens.Press(KeyCode.DownArrow, KeyCode.Z, KeyCode.Z, KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);
		FrameLoop.Run(60);
		GlobalParam.TOURNAMENT_REGIST_DATA[] slots = LeagueController.OpenLeague_Data.entryData[0][0];
		Assert.Equal(2, LeagueController.OpenLeague_Get_RegistNum(LeagueKind.Normal, LeagueBlock.A));
		Assert.Equal((WrestlerID)0, slots[0].wrestler_idx0);
		Assert.Equal((WrestlerID)1, slots[1].wrestler_idx0);

		// Back to the menu: the rest filled at random, the erase mode clears all but the first four
		// (a block's least) from the bottom up, and the entry is closed.
		CompetitionScreens.Press(KeyCode.UpArrow, KeyCode.LeftArrow, KeyCode.DownArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);
		for (int i = 0; i < 60; i++)
			CompetitionScreens.Tap(KeyCode.UpArrow, KeyCode.Z);
		CompetitionScreens.Press(KeyCode.X, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.Z);
		Assert.Equal(4, LeagueController.OpenLeague_Get_RegistNum(LeagueKind.Normal, LeagueBlock.A));
		Assert.Equal((WrestlerID)0, slots[0].wrestler_idx0);
		Assert.Equal((WrestlerID)1, slots[1].wrestler_idx0);
		CompetitionScreens.RunTo("Scene_OpenLeaguePlay");

		// The six cards are played; the hand-entered pair meet in one of them.
		List<string> played = CompetitionScreens.PlayMatches<Menu_OpenLeague_Play>("Scene_OpenLeaguePlay", 7, LeagueScreenTests.PlayScene);
		Assert.Equal(6, played.Count);
		Assert.Contains(slots[0].wrestler_idx0 + "v" + slots[1].wrestler_idx0, played);
		Assert.Equal("Scene_Victory", SceneManager.GetActiveScene().name);
	}

	// The mission screen (Scene_Mission) as JobsTests builds it (private there): its named objects,
	// the mission plate, the start dialog and the others, the drawing parts.
	static Menu_Mission MissionScreen()
	{
		SceneManager.LoadScene("Scene_Mission");
		FrameLoop.Step();
		string[] ui = { "UI_Camera: Camera", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer", "Guide/TextObj/Sprite: SpriteRenderer",
			"Guide/TextObj/ScrollView/Label: UILabel, ScrollText", "Obj_MatchFormat/Label: UILabel", "Obj_MatchOpponent/Label: UILabel", "Obj_MatchAdvice/Label: UILabel",
			"Obj_Return: UISprite", "Obj_Return/Label: UILabel", "UI_Camera/Panel_Parent: UIPanel", "UI_Camera/Obj_QuestInfomation: UIPanel", "UI_Camera/Obj_CursorUp",
			"UI_Camera/Obj_CursorDown", "UI_Camera/WrestlerLayer_Dialog", "UI_Camera/Back", "UI_Camera/Panel_Dialog: UIPanel",
			"UI_Camera/Panel_Dialog/Dialog_MissionStart: UIPanel, Dialog_MissionStart", "UI_Camera/Panel_Dialog/Dialog_MissionStart/Dialog_Base/Title_Label: UILabel",
			"UI_Camera/Panel_Dialog/Dialog_NewWrestler", "UI_Camera/Panel_Dialog/Dialog_Reward", "UI_Camera/Panel_Dialog/Dialog_MissionOpen" };
		ui = ui.Concat(Enumerable.Range(1, 4).SelectMany(i => new[] { "UI_Camera/Panel_Dialog/Dialog_MissionStart/Dialog_Base/Obj_Select" + i + ": UISprite",
				"UI_Camera/Panel_Dialog/Dialog_MissionStart/Dialog_Base/Obj_Select" + i + "/Label: UILabel" }))
			.Concat(new[] { "Label_No: UILabel", "Label_String: UILabel", "Rank_Mark: UISprite", "UnderLine: UISprite", "Rank_Mark_Failed: UISprite", "Line_Failed: UISprite" }
				.Select(c => "UI_Camera/Panel_Dialog/Dialog_Success/" + c)).ToArray();
		CompetitionScreens.Place("UI_Root", ui);
		CompetitionScreens.Place("UI_Root_Dialog", "UI_DialogCamera: Camera");
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		GameObject go = new GameObject("Scene_Manager");
		go.SetActive(false);
		go.AddComponent<Menu_ResourceManager>();
		go.AddComponent<PlayerMan>().Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		go.AddComponent<PriorityManager>();
		go.AddComponent<Ring>();
		Menu_Mission m = go.AddComponent<Menu_Mission>();
		m.prefab_QuestPlate = PrefabPlaceholder.Create("QuestPlate", ": UISprite", "Label_No: UILabel", "Label_String: UILabel", "Mark: UISprite");
		foreach (string d in new[] { "Dialog_Success", "Dialog_NewWrestler", "Dialog_Reward", "Dialog_MissionOpen", "Back" })
			typeof(Menu_Mission).GetField(d).SetValue(m, GameObject.Find(d));
		m.Obj_Dialog_MissionStart = GameObject.Find("Dialog_MissionStart");
		go.SetActive(true);
		FrameLoop.Run(30);
		return m;
	}

	// A mission is started from the mission screen by keys (the plate, then Challenge), its match
	// is won and the result screen goes back to the mission screen; the mission started again from
	// there reaches its match with nothing logged.
	[Fact]
	public void MissionReopenedAfterAResultStartsWithNoError()
	{
		CompetitionScreens.Boot(m_Dir);
		SaveData.inst.SetLanguage(Language.EN);
		MissionScreen();
		CompetitionScreens.Press(KeyCode.Z, KeyCode.Z);
		CompetitionScreens.RunTo("Match");
		Assert.Equal(0, GlobalWork.inst.MatchSetting.missionNo);
		Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));

		MatchEvaluation.inst.Init(MatchEvaluationType.Showman_Main);
		MatchEvaluation.inst.ResultType = MatchResultEnum.Fall;
		MatchEvaluation.inst.PlResult[0].resultPosition = ResultPosition.Winner;
		MatchEvaluation.inst.PlResult[4].resultPosition = ResultPosition.Loser;
		Assert.Equal("Scene_Result", GlobalParam.LoadSceneAsync("DebugMissionResult"));
		JobsTests.ResultScreen("Scene_Mission");

		// The reopened screen shows the clear and what it opened, each left by a key after its
		// wait; then the mission is started again by keys.
		MissionScreen();
		for (int i = 0; i < 4 && GameObject.Find("Back") != null; i++)
		{
			FrameLoop.Run(90);
			CompetitionScreens.Press(KeyCode.Z);
		}
		Assert.Null(GameObject.Find("Back"));
		Assert.NotEqual(MissionClearRank.NotCleared, SaveData.inst.missionClearRank[0]);
		CompetitionScreens.Press(KeyCode.Z, KeyCode.Z);
		CompetitionScreens.RunTo("Match");
		Assert.Equal(0, GlobalWork.inst.MatchSetting.missionNo);
	}

	// The main menu (Scene_MainMenu) on its scene's named objects, run until it reads keys.
	static void MainMenu()
	{
		SceneManager.LoadScene("Scene_MainMenu");
		FrameLoop.Step();
		CompetitionScreens.Place("UI_Root", "UI_Camera: Camera", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer", "Guide/TextObj/Sprite: SpriteRenderer",
			"Guide/TextObj/ScrollView/Label: UILabel, ScrollText", "UI_Camera/Panel_Parent/Obj_AchievementLabel");
		CompetitionScreens.Place("UI_Root_Dialog", "UI_DialogCamera: Camera");
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		GameObject go = new GameObject("Scene_Manager");
		go.SetActive(false);
		go.AddComponent<Menu_ResourceManager>();
		go.AddComponent<Menu_SceneManager>();
		go.SetActive(true);
		FrameLoop.Run(60);
	}

	// Options > Controller Settings on the main menu, opened by keys.
	static void ControllerSettings()
	{
		CompetitionScreens.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);
	}

	static string ButtonLabel(int row)
	{
		return GameObject.Find("Dialog_KeyConfig(Clone)/BasePlane/ButtonName" + row + "/Label").GetComponent<UILabel>().text;
	}

	// Controller settings: with no pad the game's own check says so and the notice closes the
	// screen; with a pad connected (its A button opens the screen again) the first action takes the next button of its list (the second
	// gets the first's by the swap) and the second then the button after that; the screen is left
	// by its return row, which saves, and the next boot reads both back.
	[Fact]
	public void PadButtonsRemappedInControllerSettingsAreReadBackAfterANewBoot()
	{
		CompetitionScreens.Boot(m_Dir);
		SaveData.inst.SetLanguage(Language.EN);
		MainMenu();
		ControllerSettings();
		Assert.Equal("Pad is not connected", GameObject.Find("Dialog_Ok(Clone)/BasePlane/Label").GetComponent<UILabel>().text);
		CompetitionScreens.Press(KeyCode.Z);
		FrameLoop.Run(30);
		Assert.Null(GameObject.Find("Dialog_KeyConfig(Clone)"));

		Input.SetJoystickNames("Gamepad");
		CompetitionScreens.Press(KeyCode.Joystick1Button0);
		Assert.NotNull(GameObject.Find("Dialog_KeyConfig(Clone)"));
		string[] before = { ButtonLabel(0), ButtonLabel(1) };
		CompetitionScreens.Press(KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);
		FrameLoop.Run(60);
		CompetitionScreens.Press(KeyCode.DownArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);
		FrameLoop.Run(60);
		string[] after = { ButtonLabel(0), ButtonLabel(1) };
		Assert.NotEqual(before[0], after[0]);
		Assert.NotEqual(before[1], after[1]);
		CompetitionScreens.Press(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.Z);
		Assert.Null(GameObject.Find("Dialog_KeyConfig(Clone)"));
		int[] saved = (int[])SaveData.inst.remapData_GamePad[0].remapData.Clone();

		CompetitionScreens.Boot(m_Dir);
		Input.SetJoystickNames("Gamepad");
		Assert.Equal(saved, SaveData.inst.remapData_GamePad[0].remapData);
		MainMenu();
		ControllerSettings();
		Assert.Equal(after, new[] { ButtonLabel(0), ButtonLabel(1) });
	}
}
