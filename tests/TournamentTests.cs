using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tournament job: entries are registered (Menu_Tournament, Dialog_WrestlerSelect_Multi), the
// bracket is built (Dialog_TournamentSetting -> GlobalParam.InitTournament), and each match is
// picked and launched as Menu_Tournament_Play does; the match ends through
// GlobalParam.LoadSceneAsync as MatchMain leaves the match, and the result screen returns with
// GlobalParam.Return_ResultSceneAsync.
[Collection("SaveData")]
public class TournamentTests
{
	static readonly WrestlerID[] Entrants =
	{
		WrestlerID.BlanFleming, WrestlerID.SamBlocks, WrestlerID.DagBoomer,
		(WrestlerID)3, (WrestlerID)4, (WrestlerID)5,
	};

	public TournamentTests()
	{
		if (GlobalWork.inst == null)
			new GameObject("GlobalWork").AddComponent<GlobalWork>();
		if (MatchEvaluation.inst == null)
			new GameObject("MatchEvaluation").AddComponent<MatchEvaluation>();
		// The save the booted game holds (the match setting reads its options).
		GameObject boot = new GameObject("ResidentObj");
		boot.SetActive(false);
		SaveData.inst = boot.AddComponent<SaveData>();

		// Main menu: one-night tournament, normal rules (Menu_SceneManager.Set_SelectScene).
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.Tournament;
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.Tournament;
		GlobalParam.m_BattleRule = MatchType.Normal;
		GlobalParam.flg_IsOnline = false;
		GlobalParam.keep_scene = string.Empty;

		// Menu_Tournament: a fresh 8-slot singles bracket.
		GlobalParam.Tournament_Init();
		GlobalParam.Tournament_SetParam(TagType.Single, 8);
		GlobalParam.TournamentData.tournament_name = "Test Cup";

		// Dialog_WrestlerSelect_Multi: six CPU entrants fill slots 0-5; slots 6 and 7 stay empty.
		GlobalParam.TOURNAMENT_REGIST_DATA[] td = GlobalParam.TournamentData.RegistData;
		for (int i = 0; i < Entrants.Length; i++)
		{
			td[i].wrestler_idx0 = Entrants[i];
			td[i].ctrl_idx0 = MenuPadKind.COM;
			td[i].costume_idx0 = 0;
			td[i].isEntried = td[i].CheckEntryNum(GlobalParam.TournamentData.GroupType);
		}

		// Dialog_TournamentSetting, on confirm.
		GlobalParam.InitTournament();
	}

	// Menu_Tournament_Play.Start/Set_Wrestler: the pair the screen offers next.
	static int[] NextPair()
	{
		GlobalParam.Tournament_Get_NextMatch_ConditionJudgment();
		int[] issue = new int[32];
		GlobalParam.Tournament_Set_IssueTable(issue);
		GlobalParam.Tournament_GetRemainingMatchList_InCurrentStage();
		if (GlobalParam.flg_Tornament_Rematch)
		{
			int no = GlobalParam.Tornament_Rematch_Group;
			return new int[] { GlobalParam.TournamentData.Match_Card[no].Slot_Blue, GlobalParam.TournamentData.Match_Card[no].Slot_Red };
		}
		return new int[] { GlobalParam.Tournament_MatchSide[0], GlobalParam.Tournament_MatchSide[1] };
	}

	// Menu_Tournament_Play.Set_BattleParam, then the match and its end (MatchMain: the loser's
	// slots are 0-3 for the first side and 4-7 for the second; loserSide -1 is a draw), then the
	// result screen. Returns the scene the result screen goes back to.
	static string PlayMatch(int no1, int no2, int loserSide)
	{
		GlobalParam.Set_Tournament_Battle_GroupNo(no1, no2);
		GlobalParam.Set_MatchSetting_Rule();
		GlobalParam.TOURNAMENT_REGIST_DATA a = GlobalParam.TournamentData.RegistData[no1];
		GlobalParam.TOURNAMENT_REGIST_DATA b = GlobalParam.TournamentData.RegistData[no2];
		GlobalParam.Init_WrestlerData();
		GlobalParam.Set_WrestlerData(0, a.ctrl_idx0, a.wrestler_idx0, false, a.costume_idx0, a.life0, a.sp0, a.hp_neck0, a.hp_arm0, a.hp_waist0, a.hp_leg0);
		GlobalParam.Set_WrestlerData(4, b.ctrl_idx0, b.wrestler_idx0, false, b.costume_idx0, b.life0, b.sp0, b.hp_neck0, b.hp_arm0, b.hp_waist0, b.hp_leg0);
		GlobalParam.Set_MatchSetting_Wrestler();
		GlobalParam.Check_Tournament_EndMatch();
		GlobalParam.Call_BattleSceneAsync("Match");

		MatchEvaluation.inst.Init(MatchEvaluationType.Showman_Main);
		if (loserSide >= 0)
			MatchEvaluation.inst.PlResult[loserSide * 4].resultPosition = ResultPosition.Loser;
		Assert.Equal("Scene_Result", GlobalParam.LoadSceneAsync("DebugMenu", false));
		return GlobalParam.Return_ResultSceneAsync();
	}

	[Fact]
	public void TournamentIsPlayedThroughToItsChampion()
	{
		List<string> played = new List<string>();
		for (int guard = 0; guard < 16 && !GlobalParam.Tournament_Check_FinalMatch(); guard++)
		{
			int[] pair = NextPair();
			Assert.True(GlobalParam.Tournament_Check_AutoProgress(pair[0], pair[1]));
			played.Add(pair[0] + "v" + pair[1]);
			// The higher slot always wins: the lower slot's side loses.
			int loserSide = pair[0] < pair[1] ? 0 : 1;
			Assert.Equal("Scene_TournamentPlay", PlayMatch(pair[0], pair[1], loserSide));
			Assert.Equal(GlobalParam.TournamentData.RegistData[pair[0]].wrestler_idx0,
				GlobalWork.GetInst().MatchSetting.matchWrestlerInfo[0].wrestlerID);
		}

		// Round one: 0v1, 2v3, 4v5 (6v7 has nobody); slot 5 then has a bye; 1v3 in round two; the
		// final is 3v5.
		Assert.Equal(new[] { "0v1", "2v3", "4v5", "1v3", "3v5" }, played.ToArray());
		Assert.True(GlobalParam.Tournament_Check_FinalMatch());
		Assert.Equal(5, GlobalParam.Tournament_GetChampionEntryIdx());
		Assert.Equal(Entrants[5], GlobalParam.TournamentData.RegistData[GlobalParam.Tournament_GetChampionEntryIdx()].wrestler_idx0);

		// The bracket lines: the champion took three steps, the runner-up two.
		int[] issue = new int[32];
		GlobalParam.Tournament_Set_IssueTable(issue);
		Assert.Equal(3, issue[5]);
		Assert.Equal(2, issue[3]);
		Assert.Equal(0, issue[6]);
	}

	// Three entrants in eight slots: the byes after the last match are decided as it ends, so the
	// result screen knows the final is over.
	[Fact]
	public void FinalWithAByeIsDecidedByTheLastMatch()
	{
		for (int i = 3; i < Entrants.Length; i++)
			GlobalParam.TournamentData.RegistData[i].isEntried = false;
		GlobalParam.InitTournament();
		PlayMatch(0, 1, 0);
		Assert.Equal(new[] { 1, 2 }, NextPair());
		PlayMatch(1, 2, 0);
		Assert.True(GlobalParam.Tournament_Check_FinalMatch());
		Assert.Equal(2, GlobalParam.Tournament_GetChampionEntryIdx());
	}

	[Fact]
	public void DrawnMatchIsFoughtAgain()
	{
		int[] pair = NextPair();
		Assert.Equal(new[] { 0, 1 }, pair);

		PlayMatch(pair[0], pair[1], -1);
		Assert.True(GlobalParam.flg_Tornament_Rematch);
		Assert.Equal(new[] { 0, 1 }, NextPair());

		PlayMatch(0, 1, 1);
		Assert.False(GlobalParam.flg_Tornament_Rematch);
		Assert.Equal(new[] { 2, 3 }, NextPair());
	}

	// The tournament save (Menu_Tournament_Play's save button -> LeagueTournamentProgressData):
	// a bracket saved after two matches is read back into a fresh GlobalParam and carries on from
	// the third match to the same champion.
	[Fact]
	public void SavedTournamentResumesWhereItStopped()
	{
		LeagueController.OpenLeague_Data.flg_Initalize = false;
		LeagueController.OpenLeague_Init();
		LeagueController.OpenLeague_Init_ScoreWork();

		int[] pair = NextPair();
		PlayMatch(pair[0], pair[1], 0);
		pair = NextPair();
		PlayMatch(pair[0], pair[1], 0);

		MemoryStream file = new MemoryStream();
		LeagueTournamentProgressData.WriteProgressData(new BinaryWriter(file));

		// The game is started again: the tournament is cleared, then the file is read.
		GlobalParam.Tournament_Init();
		file.Position = 0;
		Assert.True(LeagueTournamentProgressData.ReadProgressData(new BinaryReader(file)));

		Assert.True(GlobalParam.TournamentData.isValidSaveData_Tournament);
		Assert.Equal(8, GlobalParam.TournamentData.FrameCount);
		Assert.Equal(Entrants[4], GlobalParam.TournamentData.RegistData[4].wrestler_idx0);
		Assert.False(GlobalParam.TournamentData.RegistData[6].isEntried);
		Assert.Equal("Test Cup", GlobalParam.Tournament_CheckWrestler(Entrants[3]));

		List<string> played = new List<string>();
		while (!GlobalParam.Tournament_Check_FinalMatch() && played.Count < 8)
		{
			pair = NextPair();
			played.Add(pair[0] + "v" + pair[1]);
			PlayMatch(pair[0], pair[1], pair[0] < pair[1] ? 0 : 1);
		}
		Assert.Equal(new[] { "4v5", "1v3", "3v5" }, played.ToArray());
		Assert.Equal(5, GlobalParam.Tournament_GetChampionEntryIdx());
	}
}

// The tournament's screens on the booted game (GameStart.Boot), each scene holding only the objects
// its driver finds by name: the entry screen (Menu_Tournament with its setting dialogs) fills the
// bracket and starts it, the play screen (Menu_Tournament_Play) sends each match off on a key, the
// match's end is handed over as the match leaves it, the result screen (Menu_Result) is left by a
// key, and after the final the victory screen (Menu_Victory) shows the champion.
[Collection("SaveData")]
public class TournamentScreenTests : IDisposable
{
	readonly string m_Dir = Path.Combine(Path.GetTempPath(), "TournamentScreenTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> m_Exceptions = new List<string>();

	public TournamentScreenTests()
	{
		Application.logMessageReceived += OnLog;
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception) m_Exceptions.Add(condition + stackTrace);
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		FrameLoop.Reset();
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
		Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
	}

	[Fact]
	public void TournamentIsPlayedThroughItsScreensToTheVictoryScreen()
	{
		CompetitionScreens.Boot(m_Dir);
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.Tournament;
		GlobalParam.m_BattleRule = MatchType.Normal;
		SceneManager.LoadScene("Scene_TournamentEntry");
		FrameLoop.Step();
		CompetitionScreens.Open<Menu_Tournament>();
		FrameLoop.Run(30);

		// The size and format dialog: four slots picked from the entry count's list, then OK; the
		// entry menu: the open slots filled at random (the booted game's three wrestlers), the first
		// two swapped by the swap arrow, then the entry is closed and the bracket starts.
		CompetitionScreens.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);
		FrameLoop.Run(60);
		Assert.Equal(4, GlobalParam.TournamentData.FrameCount);
		CompetitionScreens.Press(KeyCode.DownArrow, KeyCode.Z);
		Assert.Equal(3, GlobalParam.Tournament_Get_RegistNum());
		WrestlerID first = GlobalParam.TournamentData.RegistData[0].wrestler_idx0;
		CompetitionScreens.Press(KeyCode.DownArrow, KeyCode.Z, KeyCode.Z, KeyCode.Z);
		Assert.Equal(first, GlobalParam.TournamentData.RegistData[1].wrestler_idx0);
		CompetitionScreens.Press(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.Z);
		CompetitionScreens.RunTo("Scene_TournamentPlay");

		// Each match: the play screen opens on the bracket with the next pair picked and a key sends
		// it to the match; the blue corner loses; the result screen is left by a key, after the
		// final for the victory screen.
		List<string> played = CompetitionScreens.PlayMatches<Menu_Tournament_Play>("Scene_TournamentPlay", 3, CompetitionScreens.PlayMenu);
		WrestlerID[] slots = Array.ConvertAll(GlobalParam.TournamentData.RegistData, r => r.wrestler_idx0);
		Assert.Equal(new[] { slots[0] + "v" + slots[1], slots[1] + "v" + slots[2] }, played.ToArray());
		Assert.Equal(2, GlobalParam.Tournament_GetChampionEntryIdx());

		// The victory screen shows the champion, then goes back to the play screen, whose one
		// button leaves for the main menu.
		Assert.Equal("Scene_Victory", SceneManager.GetActiveScene().name);
		CompetitionScreens.Result<Menu_Victory>("UI_Camera/Obj_WrestlerName/Label: UILabel");
		FrameLoop.Step();
		Assert.Equal(GlobalParam.CheckFullName_Newline(slots[2]), GameObject.Find("Obj_WrestlerName/Label").GetComponent<UILabel>().text);
		CompetitionScreens.RunTo("Scene_TournamentPlay");
		CompetitionScreens.Open<Menu_Tournament_Play>(CompetitionScreens.PlayMenu);
		FrameLoop.Run(30);
		CompetitionScreens.Press(KeyCode.Z);
		CompetitionScreens.RunTo("Scene_MainMenu");
	}
}

// Builds the scene around a competition screen's driver (the objects it finds by name) and drives
// it by keys.
static class CompetitionScreens
{
	// The play screen's menu (Menu_Tournament_Play, Menu_OpenLeague_Play...): auto, save, back; the
	// lone return button once the final is decided.
	public static readonly string[] PlayMenu = {
		"UI_Camera/Dialog_TournamentPlay/BasePlane/BG_Plane: UISprite", "UI_Camera/Dialog_TournamentPlay/BasePlane/CancelAuto",
		"UI_Camera/Dialog_TournamentPlay/BasePlane/Button1: UISprite", "UI_Camera/Dialog_TournamentPlay/BasePlane/Button1/Label: UILabel",
		"UI_Camera/Dialog_TournamentPlay/BasePlane/Button2: UISprite", "UI_Camera/Dialog_TournamentPlay/BasePlane/Button2/Label: UILabel",
		"UI_Camera/Dialog_TournamentPlay/BasePlane/Button3: UISprite", "UI_Camera/Dialog_TournamentPlay/BasePlane/Button3/Label: UILabel",
		"UI_Camera/Dialog_TournamentPlay/BasePlane/Button4: UISprite", "UI_Camera/Dialog_TournamentPlay/BasePlane/Button4/Label: UILabel" };

	public static void Boot(string dir)
	{
		FrameLoop.Reset();
		GamePadMan.initialized = false;
		GameStart.Boot(dir);
		FrameLoop.Run(300);
		GlobalParam.flg_IsOnline = false;
		GlobalParam.flg_Disp_Victory = false;
		Org_GlobalParam.isPlayOrg = false;
		GlobalWork.inst.MatchSetting.missionNo = -1;
	}

	public static GameObject Place(string name, params string[] lines)
	{
		GameObject go = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create(name, lines));
		go.name = name;
		return go;
	}

	// Each key pressed on one frame and let go on the next.
	public static void Press(params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
		{
			Input.SetKey(key, true);
			FrameLoop.Step();
			Input.SetKey(key, false);
			FrameLoop.Run(30);
		}
	}

	// Keys pressed quickly, one frame each.
	public static void Tap(params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
		{
			Input.SetKey(key, true);
			FrameLoop.Step();
			Input.SetKey(key, false);
			FrameLoop.Step();
		}
	}

	// The play screen's matches as a player plays them: the screen T opens (with the given objects)
	// on the next match, a key sends it to the match, the blue corner loses and the result screen
	// is left by a key; until the play scene is left or most matches are played. Returns the cards.
	public static List<string> PlayMatches<T>(string scene, int most, params string[] ui) where T : MonoBehaviour
	{
		List<string> played = new List<string>();
		while (SceneManager.GetActiveScene().name == scene && played.Count < most)
		{
			Open<T>(ui);
			FrameLoop.Run(30);
			Press(KeyCode.Z);
			RunTo("Match");
			played.Add(EndMatch());
			Result<Menu_Result>(ResultPlates());
		}
		return played;
	}

	// The match's end as the referee leaves it (the blue corner loses), handed to GlobalParam as
	// the match leaves; returns the card.
	public static string EndMatch()
	{
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		MatchEvaluation.inst.Init(MatchEvaluationType.Showman_Main);
		MatchEvaluation.inst.PlResult[0].resultPosition = ResultPosition.Loser;
		MatchEvaluation.inst.PlResult[4].resultPosition = ResultPosition.Winner;
		Assert.Equal("Scene_Result", GlobalParam.LoadSceneAsync("DebugMenu", false));
		SceneManager.LoadScene("Scene_Result");
		FrameLoop.Step();
		return ms.matchWrestlerInfo[0].wrestlerID + "v" + ms.matchWrestlerInfo[4].wrestlerID;
	}

	// The result screen's plates (Menu_Result).
	public static string[] ResultPlates()
	{
		List<string> ui = new List<string> { "UI_Camera/Telop_Issue_Left: UISprite", "UI_Camera/Telop_Issue_Right: UISprite", "UI_Camera/Finish_SkillName/Label: UILabel" };
		for (int i = 0; i < 3; i++)
			ui.AddRange(new[] { "UI_Camera/MatchMark_L" + i + ": UISprite", "UI_Camera/MatchMark_R" + i + ": UISprite" });
		foreach (string side in new[] { "Left", "Right" })
			for (int i = 1; i <= 4; i++)
				ui.AddRange(new[] { "UI_Camera/Player_" + side + i + "/Label: UILabel", "UI_Camera/Player_" + side + i + "/Mark_Issue: UISprite", "UI_Camera/Player_" + side + i + "/Mark_Ctrl: UISprite" });
		return ui.ToArray();
	}

	// A result scene (Menu_Result, Menu_Victory): its named objects (the plates given, the champion
	// effect, the evaluation, the guide), the wrestlers' drawing and its driver, woken; the result
	// screen is then left by a key.
	public static T Result<T>(params string[] plates) where T : MonoBehaviour
	{
		List<string> ui = new List<string>(plates) { "UI_Camera: Camera", "UI_Camera/Plate_Victory", "UI_Camera/Evaluate/Evaluate_Plate: UISprite", "UI_Camera/Label_SubTitle: UILabel",
			"Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer", "Guide/TextObj/Sprite: SpriteRenderer", "Guide/TextObj/ScrollView/Label: UILabel, ScrollText" };
		foreach (string p in new[] { "Effect_Plane1", "Effect_Plane2: MeshRenderer", "Effect_Plane3", "Effect_Plane4", "Telop_Label: UISprite", "Telop_Flash", "FlashBg: MeshRenderer" })
			ui.Add("UI_Camera/ResultProduct/" + p);
		for (int i = 0; i < 3; i++)
			ui.Add("UI_Camera/Evaluate/Evaluate_Num" + i + ": UISprite");
		foreach (MeshRenderer r in Place("UI_Root", ui.ToArray()).GetComponentsInChildren<MeshRenderer>(true))
			r.material = new Material((Shader)null);
		Place("UI_Root_Dialog", "UI_DialogCamera: Camera");
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		new GameObject("PlayerMan").AddComponent<PlayerMan>().Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		GameObject go = new GameObject("Scene_Manager");
		go.SetActive(false);
		go.AddComponent<Menu_ResourceManager>();
		go.AddComponent<WrestlerDraw>();
		T driver = go.AddComponent<T>();
		go.SetActive(true);
		if (typeof(T) == typeof(Menu_Result))
		{
			string scene = SceneManager.GetActiveScene().name;
			FrameLoop.Run(150);
			Press(KeyCode.Z);
			for (int f = 0; f < 600 && SceneManager.GetActiveScene().name == scene; f++)
				FrameLoop.Step();
		}
		return driver;
	}

	public static void RunTo(string scene)
	{
		for (int f = 0; f < 600 && SceneManager.GetActiveScene().name != scene; f++)
			FrameLoop.Step();
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
	}

	// The menu scene's named objects (UI root and camera, guide, bracket list, scroll cursors,
	// subtitle, sound), then the driver woken on Scene_Manager beside the resource manager.
	public static T Open<T>(params string[] more) where T : MonoBehaviour
	{
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		List<string> lines = new List<string> {
			"UI_Camera: Camera", "UI_Camera/Scroll_List/Corner_Left_Base/Mark_Top", "UI_Camera/Obj_CursorUp",
			"UI_Camera/Obj_CursorDown", "UI_Camera/Label_SubTitle: UILabel", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer",
			"Guide/TextObj/Sprite: SpriteRenderer", "Guide/TextObj/ScrollView/Label: UILabel, ScrollText" };
		lines.AddRange(more);
		Place("UI_Root", lines.ToArray());
		GameObject scene = new GameObject("Scene_Manager");
		scene.SetActive(false);
		scene.AddComponent<Menu_ResourceManager>();
		scene.AddComponent<WrestlerDraw>();
		T screen = scene.AddComponent<T>();
		scene.SetActive(true);
		return screen;
	}
}
