using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The league job: the league is set up (Menu_OpenLeague_Setting, Dialog_OpenLeagueInitalize,
// Dialog_OpenLeagueSetting -> LeagueController.InitLeague), each card is picked and fought as
// Menu_OpenLeague_Play does, the match end goes through GlobalParam.LoadSceneAsync (the result into
// LeagueController.PostProcessLeagueMatch, which ranks the block and checks its finalists).
[Collection("SaveData")]
public class LeagueTests
{
	static readonly WrestlerID[] Entrants =
	{
		WrestlerID.BlanFleming, WrestlerID.SamBlocks, WrestlerID.DagBoomer, (WrestlerID)3,
	};

	public LeagueTests()
	{
		if (GlobalWork.inst == null)
			new GameObject("GlobalWork").AddComponent<GlobalWork>();
		if (MatchEvaluation.inst == null)
			new GameObject("MatchEvaluation").AddComponent<MatchEvaluation>();

		// Main menu: open league, normal rules, 2-point scoring (config POINT_TYPE 0).
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.Tournament;
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OpenLeague;
		GlobalParam.m_BattleRule = MatchType.Normal;
		GlobalParam.flg_IsOnline = false;
		GlobalParam.flg_Disp_Victory = false;
		GlobalParam.Reset_BattleConfig_Value();

		// Menu_OpenLeague_Setting.Start, Dialog_OpenLeagueInitalize (singles, one block, one
		// finalist), Menu_OpenLeague_Setting.Set_OpenLeagueList.
		LeagueController.OpenLeague_Data.flg_Initalize = false;
		LeagueController.OpenLeague_Init();
		LeagueController.isFinalLeague = false;
		LeagueController.OpenLeague_SetParam(TagType.Single, 1, 1);
		LeagueController.OpenLeague_Init_ScoreWork();

		// Dialog_WrestlerSelect_Multi: four CPU entrants in block A.
		GlobalParam.TOURNAMENT_REGIST_DATA[] entry = LeagueController.OpenLeague_Data.entryData[(int)LeagueKind.Normal][(int)LeagueBlock.A];
		for (int i = 0; i < Entrants.Length; i++)
		{
			entry[i].wrestler_idx0 = Entrants[i];
			entry[i].ctrl_idx0 = MenuPadKind.COM;
			entry[i].costume_idx0 = 0;
		}

		// Dialog_OpenLeagueSetting, on start.
		LeagueController.InitLeague();
	}

	// Menu_OpenLeague_Play: the next card of the league it shows (normal or final league).
	static int[] NextCard()
	{
		LeagueKind kind = LeagueController.isFinalLeague ? LeagueKind.Final : LeagueKind.Normal;
		return LeagueController.GetNextMatchCard(kind, LeagueBlock.A);
	}

	// Menu_OpenLeague_Play.Set_BattleParam (the lower slot takes the blue corner), then the match
	// (the loser's slots are 0-3 for the blue corner and 4-7 for the red) and its end.
	static void PlayMatch(int blue, int red, int winner)
	{
		if (blue > red)
		{
			int temp = red;
			red = blue;
			blue = temp;
		}
		LeagueController.OpenLeague_Data.currentBlock = LeagueBlock.A;
		GlobalParam.Set_MatchSetting_Rule();
		LeagueController.SetMatchCard(blue, red);
		GlobalParam.Call_BattleSceneAsync("Match");

		MatchEvaluation.inst.Init(MatchEvaluationType.Showman_Main);
		MatchEvaluation.inst.PlResult[winner == blue ? 4 : 0].resultPosition = ResultPosition.Loser;
		Assert.Equal("Scene_Result", GlobalParam.LoadSceneAsync("DebugMenu", false));
	}

	// The entrant (slot in the final league, or in the league) that wins a card: 0 beats 1, 1 beats
	// 2, 2 beats 0 in the league, and everyone beats 3; in the final league the lower slot wins.
	static int Winner(int a, int b)
	{
		if (LeagueController.isFinalLeague)
			return Math.Min(a, b);
		if (a == 3 || b == 3)
			return a == 3 ? b : a;
		int lo = Math.Min(a, b), hi = Math.Max(a, b);
		return (lo == 0 && hi == 2) ? 2 : lo;
	}

	[Fact]
	public void LeagueWithATieAtTheTopIsDecidedByItsFinalLeague()
	{
		List<string> played = new List<string>();
		for (int guard = 0; guard < 12; guard++)
		{
			int[] card = NextCard();
			if (card == null)
				break;
			bool final = LeagueController.isFinalLeague;
			PlayMatch(card[0], card[1], Winner(card[0], card[1]));
			played.Add((final ? "F" : "") + card[0] + "v" + card[1]);
		}

		// Six league cards, each next card for the ones who have played least; the three-way tie
		// on 4 points sends 0, 1 and 2 to a final league of three cards.
		Assert.Equal("0v1 2v3 0v2 1v3 0v3 1v2 F0v1 F2v0 F1v2", string.Join(" ", played));
		Assert.True(LeagueController.OpenLeague_Data.flg_FinalLeague);

		// League points: 2 a win, so the three on top have 4 and entrant 3 has none.
		List<LeagueController.RankingData> ranking = LeagueController.MakeRanking(LeagueKind.Normal, LeaguePointMode._2Points, LeagueBlock.A);
		Assert.Equal(new[] { 4, 4, 4, 0 }, ranking.ConvertAll(r => r.point).ToArray());
		Assert.Equal(3, ranking[3].entryIdx);

		// The final league's order (0 beat both, 1 beat 2) settled the block's places, and the
		// league ended; the victory screen takes the first place (Menu_Victory, one block).
		Assert.True(GlobalParam.flg_Disp_Victory);
		List<List<int>> places = LeagueController.OpenLeague_Data.rankingGroup[(int)LeagueBlock.A];
		Assert.Equal(new[] { "0", "1", "2", "3" }, places.ConvertAll(g => string.Join(",", g)).ToArray());
		Assert.Equal(Entrants[0], LeagueController.OpenLeague_Data.entryData[0][0][places[0][0]].wrestler_idx0);
	}

	[Fact]
	public void LeagueWithOneLeaderNeedsNoFinalLeague()
	{
		// Everyone loses to the lower slot: 0 wins all three.
		for (int guard = 0; guard < 6; guard++)
		{
			int[] card = NextCard();
			PlayMatch(card[0], card[1], Math.Min(card[0], card[1]));
		}
		Assert.Null(NextCard());
		Assert.False(LeagueController.isFinalLeague);
		Assert.True(GlobalParam.flg_Disp_Victory);
		Assert.False(LeagueController.CheckFinalist(LeagueBlock.A));
		Assert.Equal(new[] { 0, 1, 2, 3 }, LeagueController.MakeRanking(LeagueKind.Normal, LeaguePointMode._2Points, LeagueBlock.A).ConvertAll(r => r.entryIdx).ToArray());
		Assert.Equal(0, LeagueController.OpenLeague_Data.rankingGroup[(int)LeagueBlock.A][0][0]);
	}

	[Fact]
	public void EntrantsMovedUpAtTheStartKeepTheirCostumes()
	{
		// Two entrants with gaps before them (slots 1 and 3), each in his own costume; the start
		// packs them into slots 0 and 1.
		LeagueController.OpenLeague_Data.ClearEntry(LeagueKind.Normal, LeagueBlock.A);
		GlobalParam.TOURNAMENT_REGIST_DATA[] entry = LeagueController.OpenLeague_Data.entryData[(int)LeagueKind.Normal][(int)LeagueBlock.A];
		entry[1].wrestler_idx0 = Entrants[0];
		entry[1].ctrl_idx0 = MenuPadKind.COM;
		entry[1].costume_idx0 = 1;
		entry[3].wrestler_idx0 = Entrants[1];
		entry[3].ctrl_idx0 = MenuPadKind.COM;
		entry[3].costume_idx0 = 2;
		LeagueController.InitLeague();

		Assert.Equal(new[] { Entrants[0], Entrants[1] }, new[] { entry[0].wrestler_idx0, entry[1].wrestler_idx0 });
		Assert.Equal(new[] { 1, 2 }, new[] { entry[0].costume_idx0, entry[1].costume_idx0 });
	}
}

// The league's screens on the booted game, each scene holding only the objects its driver finds by
// name: the setting screen (Menu_OpenLeague_Setting with its dialogs) fills one block and starts the
// league, the play screen (Menu_OpenLeague_Play, its entry list and table) sends each card to the
// match on a key, the result screen is left by a key, and after the last card the victory screen
// shows the winner; the finished league's ranking opens on the play screen.
[Collection("SaveData")]
public class LeagueScreenTests : IDisposable
{
	readonly string m_Dir = Path.Combine(Path.GetTempPath(), "LeagueScreenTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> m_Exceptions = new List<string>();

	public LeagueScreenTests()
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

	// The play screen's objects: block name and arrows, the next card's corners, the table
	// (OpenLeague_List with its header), the menu and the dialog camera.
	internal static readonly string[] PlayScene = {
		"UI_Camera/Obj_BlockName: UILabel", "UI_Camera/Obj_BlockName/Obj_BlockBasePlane: UISprite", "UI_Camera/Obj_BlockButtonLeft: UISprite",
		"UI_Camera/Obj_BlockButtonRight: UISprite", "UI_Camera/Obj_Corner_Blue/WrestlerName: UILabel", "UI_Camera/Obj_Corner_Red/WrestlerName: UILabel",
		"UI_Camera/Obj_WrestlerName_Left: UILabel", "UI_Camera/Obj_WrestlerName_Right: UILabel", "UI_Camera/VS_anim",
		"UI_Camera/OpenLeague_List: Generate_OpenLeagueList", "UI_Camera/OpenLeague_List/Corner_Right_Base", "UI_Camera/OpenLeague_List_Header/Corner_Right_Base",
		"UI_Camera/Dialog_OpenleaguePlay/BasePlane/BG_Plane: UISprite", "UI_Camera/Dialog_OpenleaguePlay/BasePlane/CancelAuto",
		"UI_Camera/Dialog_OpenleaguePlay/BasePlane/Button1: UISprite", "UI_Camera/Dialog_OpenleaguePlay/BasePlane/Button1/Label: UILabel",
		"UI_Camera/Dialog_OpenleaguePlay/BasePlane/Button2: UISprite", "UI_Camera/Dialog_OpenleaguePlay/BasePlane/Button2/Label: UILabel",
		"UI_Camera/Dialog_OpenleaguePlay/BasePlane/Button3: UISprite", "UI_Camera/Dialog_OpenleaguePlay/BasePlane/Button3/Label: UILabel",
		"UI_Camera/Dialog_OpenleaguePlay/BasePlane/Button4: UISprite", "UI_Camera/Dialog_OpenleaguePlay/BasePlane/Button4/Label: UILabel",
		"UI_DialogCamera: Camera" };

	[Fact]
	public void LeagueIsPlayedThroughItsScreensToTheVictoryScreen()
	{
		CompetitionScreens.Boot(m_Dir);
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.Tournament;
		GlobalParam.m_BattleRule = MatchType.Normal;
		SceneManager.LoadScene("Scene_OpenLeagueEntry");
		FrameLoop.Step();
		CompetitionScreens.Open<Menu_OpenLeague_Setting>("UI_Camera/Sprite_Title_Block: UISprite", "UI_Camera/Sprite_Title_Block/Title: UILabel",
			"UI_Camera/Sprite_Title_Block/Mark_Left: UISprite", "UI_Camera/Sprite_Title_Block/Mark_Right: UISprite");
		FrameLoop.Run(30);

		// The league's first dialog: up to OK (singles, one block); the entry menu: the block's 64
		// slots filled at random (from the booted game's three wrestlers), the erase mode clears all
		// but the first four (a block's least) from the bottom up, and the entry is closed.
		CompetitionScreens.Press(KeyCode.UpArrow, KeyCode.Z);
		FrameLoop.Run(60);
		CompetitionScreens.Press(KeyCode.DownArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);
		for (int i = 0; i < 60; i++)
			CompetitionScreens.Tap(KeyCode.UpArrow, KeyCode.Z);
		CompetitionScreens.Press(KeyCode.X, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.Z);
		Assert.Equal(4, LeagueController.OpenLeague_Get_RegistNum(LeagueKind.Normal, LeagueBlock.A));
		CompetitionScreens.RunTo("Scene_OpenLeaguePlay");

		// Each card: the play screen opens on the table with the next card picked and a key sends
		// it to the match; the blue corner loses; the result screen is left by a key.
		List<string> played = CompetitionScreens.PlayMatches<Menu_OpenLeague_Play>("Scene_OpenLeaguePlay", 7, PlayScene);
		Assert.Equal(6, played.Count);

		// The victory screen shows the block's winner, then goes back to the play screen.
		Assert.Equal("Scene_Victory", SceneManager.GetActiveScene().name);
		CompetitionScreens.Result<Menu_Victory>("UI_Camera/Obj_WrestlerName/Label: UILabel");
		FrameLoop.Step();
		GlobalParam.TOURNAMENT_REGIST_DATA[] entry = LeagueController.OpenLeague_Data.entryData[0][0];
		Assert.Equal(GlobalParam.CheckFullName_Newline(entry[3].wrestler_idx0), GameObject.Find("Obj_WrestlerName/Label").GetComponent<UILabel>().text);
		CompetitionScreens.RunTo("Scene_OpenLeaguePlay");

		// The finished league: its ranking (the higher slot won each card) opens on a key and closes on
		// another; down to quit leaves for the main menu.
		CompetitionScreens.Open<Menu_OpenLeague_Play>(PlayScene);
		FrameLoop.Run(30);
		CompetitionScreens.Press(KeyCode.Z);
		Assert.Equal("4", GameObject.Find("Dialog_Ranking(Clone)/BasePlane/scroll_list").transform.GetChild(0).Find("No/Label").GetComponent<UILabel>().text);
		CompetitionScreens.Press(KeyCode.X, KeyCode.DownArrow, KeyCode.Z);
		CompetitionScreens.RunTo("Scene_MainMenu");
	}

	// The entry menu's random button (LeagueController.OpenLeague_SetRandomGroup) after one
	// wrestler was entered by hand into a singles league of one block: the booted game's other
	// wrestlers fill the open slots, and the one entered is not drawn again.
	[Fact]
	public void RandomFillLeavesOutTheWrestlerAlreadyEntered()
	{
		CompetitionScreens.Boot(m_Dir);
		GlobalParam.m_BattleRule = MatchType.Normal;
		LeagueController.OpenLeague_Data.flg_Initalize = false;
		LeagueController.OpenLeague_Init();
		LeagueController.OpenLeague_SetParam(TagType.Single, 1, 1);
		LeagueController.OpenLeague_Init_ScoreWork();
		GlobalParam.TOURNAMENT_REGIST_DATA[] entry = LeagueController.OpenLeague_Data.entryData[(int)LeagueKind.Normal][(int)LeagueBlock.A];
		WrestlerID first = GlobalParam.Set_RandomWrestlerList()[0];
		entry[0].isEntried = true;
		entry[0].wrestler_idx0 = first;
		entry[0].ctrl_idx0 = MenuPadKind.COM;

		LeagueController.OpenLeague_SetRandomGroup();
		Assert.Equal(LeagueController.GetMaxEntryPerBlock(), LeagueController.OpenLeague_Get_RegistNum(LeagueKind.Normal, LeagueBlock.A));
		Assert.Single(entry, e => e.wrestler_idx0 == first);
	}
}

// The story job, behind its DLC gate (the story menu opens only when SaveData.IsDLCInstalled says
// so; these tests start past it): Scene_StoryMain.GetNext walks the shipped flowcharts
// (Interface/Story/flowchart_<route>) and names the scene each step opens.
[Collection("SaveData")]
public class StoryTests : IDisposable
{
	readonly string m_Dir;

	// The data folder that ships with the game (data/ beside tests/).
	static string DataFolder()
	{
		DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
		while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "data", "Resources")))
		{
			dir = dir.Parent;
		}
		return Path.Combine(dir.FullName, "data");
	}

	public StoryTests()
	{
		m_Dir = Path.Combine(Path.GetTempPath(), "StoryTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(m_Dir);
		Application.dataPath = DataFolder();
		Application.persistentDataPath = m_Dir;

		// What the boot (ResidentObj, SaveData.Awake) leaves for the story: the story player's preset
		// and the story work in SaveData, and the branch point tables.
		GameObject boot = new GameObject("ResidentObj");
		boot.SetActive(false);
		PresetWrestlerDataMan.inst = boot.AddComponent<PresetWrestlerDataMan>();
		PresetWrestlerData player = new PresetWrestlerData();
		player.id = WrestlerID.StoryPlayer_NJPW_1;
		PresetWrestlerDataMan.inst.presetWrestlerList.Add(player);
		SaveData.inst = boot.AddComponent<SaveData>();
		SaveData.inst.smSaveData = new StoryWork();
		new GameObject("StoryBranchPtsDataManager").AddComponent<StoryBranchPtsDataManager>();
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.StoryMode;
	}

	public void Dispose()
	{
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
	}

	[Fact]
	public void StoryRunsFromJoiningToTheBranchRouteOfTheMostGroupPoints()
	{
		StoryWork.ScpData data = SaveData.story_data;
		Assert.Equal(StoryWork.ROUTE.JOIN, data.m_route);
		// Matches fought in training: rough moves count for the CHAOS group.
		data.m_move_cnt[(int)SkillTypeEnum.Rough] = 100;

		List<string> steps = new List<string>();
		for (int guard = 0; guard < 12 && data.m_route != StoryWork.ROUTE.CHAOS; guard++)
		{
			string next = Scene_StoryMain.GetNext();
			steps.Add(next == "Scene_StoryScp" ? StoryScpWork.m_scp_name : next);
		}

		// JOIN: two scripts; TRAINEE: a script and training; YOUNG_LION: a script, then the
		// popularity branch (0 points: the third label) and the save; TRAINING: a script and
		// training; then the branch route with the most group points opens with its first script.
		Assert.Equal(new[] {
			"1", "2",
			"3", "Scene_StoryTraining",
			"4", "4c", "Scene_StorySave",
			"5", "Scene_StoryTraining",
			"56a",
		}, steps.ToArray());
		Assert.Equal(StoryWork.ROUTE.CHAOS, data.m_route);
		// 100 rough moves: one point per 10 for CHAOS, one per 50 for the others.
		Assert.Equal(new ushort[] { 2, 10, 2, 2 }, data.m_group_point);
		Assert.Equal(56, data.m_scp_num);
		Assert.Equal(1, data.m_main_bg);
		Assert.False(SaveData.story_work.m_is_training_before);
	}
}
