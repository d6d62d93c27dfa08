using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Titles, missions, the result screens, achievements, options and credits, on the booted game
// (GameStart.Boot: the shipped data and the resident managers). A screen is woken in its scene with
// only the objects it finds by name built around it, and driven by keys.
[Collection("SaveData")]
public class JobsTests : IDisposable
{
	readonly string m_Dir = Path.Combine(Path.GetTempPath(), "JobsTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> m_Exceptions = new List<string>();

	public JobsTests()
	{
		Application.logMessageReceived += OnLog;
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception) m_Exceptions.Add(condition + stackTrace);
	}

	// Nothing the game ran along the way threw.
	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		FrameLoop.Reset();
		GlobalParam.TitleMatch_BeltData = null;
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OneNightMatch;
		GlobalParam.flg_ReturnPoseMenu = false;
		Environment.SetEnvironmentVariable("STEAM_STANDIN", null);
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
		Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
	}

	void Boot()
	{
		FrameLoop.Reset();
		GameStart.Boot(m_Dir);
		FrameLoop.Run(300);
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.OneNightMatch;
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OneNightMatch;
		GlobalParam.flg_IsOnline = false;
		GlobalParam.is3GamesMatch = false;
		GlobalParam.flg_Disp_Victory = false;
		GlobalParam.keep_scene = string.Empty;
		Org_GlobalParam.isPlayOrg = false;
		GlobalWork.inst.MatchSetting.missionNo = -1;
	}

	static T Get<T>(object target, string field)
	{
		return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}

	// The match's end as the referee leaves it: the loser's corner (0: slots 0-3, 1: slots 4-7,
	// -1 a draw) and how it ended.
	static void EndMatch(WrestlerID blue, WrestlerID red, int loserSide, MatchResultEnum how)
	{
		GlobalParam.Init_WrestlerData();
		GlobalParam.Set_WrestlerData(0, MenuPadKind.Pad1, blue, false);
		GlobalParam.Set_WrestlerData(4, MenuPadKind.COM, red, false);
		MatchEvaluation.inst.Init(MatchEvaluationType.Showman_Main);
		MatchEvaluation.inst.ResultType = how;
		PlayerMatchResult[] pr = MatchEvaluation.inst.PlResult;
		if (loserSide < 0)
		{
			pr[0].resultPosition = ResultPosition.Draw;
			pr[4].resultPosition = ResultPosition.Draw;
		}
		else
		{
			pr[loserSide == 0 ? 0 : 4].resultPosition = ResultPosition.Loser;
			pr[loserSide == 0 ? 4 : 0].resultPosition = ResultPosition.Winner;
		}
	}

	static GameObject Place(string name, params string[] lines)
	{
		GameObject go = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create(name, lines));
		go.name = name;
		return go;
	}

	static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		FrameLoop.Step();
		Input.SetKey(key, false);
		FrameLoop.Run(10);
	}

	// A menu scene as the screens find it: UI_Root with its camera, the guide and the given objects,
	// the dialog camera, the sound manager and Scene_Manager holding the menus' resources, the
	// given parts and the driver T, woken.
	static T Scene<T>(string scene, string[] ui, Action<T> setup = null, params Type[] parts) where T : MonoBehaviour
	{
		SceneManager.LoadScene(scene);
		FrameLoop.Step();
		foreach (MeshRenderer r in Place("UI_Root", new[] { "UI_Camera: Camera", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer", "Guide/TextObj/Sprite: SpriteRenderer",
				"Guide/TextObj/ScrollView/Label: UILabel, ScrollText" }.Concat(ui).ToArray()).GetComponentsInChildren<MeshRenderer>(true))
			r.material = new Material((Shader)null);
		Place("UI_Root_Dialog", "UI_DialogCamera: Camera");
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		GameObject go = new GameObject("Scene_Manager");
		go.SetActive(false);
		go.AddComponent<Menu_ResourceManager>();
		foreach (Type t in parts)
			go.AddComponent(t);
		T driver = go.AddComponent<T>();
		if (setup != null)
			setup(driver);
		go.SetActive(true);
		return driver;
	}

	static GameObject PlayerPrefab()
	{
		return PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
	}

	// A result scene: the plates and telops given, the evaluation, the champion effect and the
	// wrestler drawing.
	static T ResultScene<T>(string scene, params string[] plates) where T : MonoBehaviour
	{
		List<string> ui = new List<string>(plates) { "UI_Camera/Evaluate/Evaluate_Plate: UISprite", "UI_Camera/Label_SubTitle: UILabel" };
		foreach (string p in new[] { "Effect_Plane1", "Effect_Plane2: MeshRenderer", "Effect_Plane3", "Effect_Plane4", "Telop_Label: UISprite", "Telop_Flash", "FlashBg: MeshRenderer" })
			ui.Add("UI_Camera/ResultProduct/" + p);
		for (int i = 0; i < 3; i++)
			ui.Add("UI_Camera/Evaluate/Evaluate_Num" + i + ": UISprite");
		T driver = Scene<T>(scene, ui.ToArray(), null, typeof(PlayerMan), typeof(WrestlerDraw));
		PlayerMan.inst.Prefab_Player = PlayerPrefab();
		return driver;
	}

	// A result screen reads a key after its wait (then, past the champion's effect, the given keys)
	// and loads the next scene.
	static void LeaveResult(string next, params KeyCode[] keys)
	{
		FrameLoop.Run(150);
		Press(KeyCode.Z);
		FrameLoop.Run(300);
		foreach (KeyCode k in keys)
			Press(k);
		FrameLoop.Run(300);
		Assert.Equal(next, SceneManager.GetActiveScene().name);
	}

	// The result screen (Scene_Result) on the match's end; it is left by keys for `next`.
	internal static Menu_Result ResultScreen(string next = "Scene_BattleSetting", params KeyCode[] keys)
	{
		List<string> ui = new List<string> { "UI_Camera/Telop_Issue_Left: UISprite", "UI_Camera/Telop_Issue_Right: UISprite", "UI_Camera/Plate_Victory",
			"UI_Camera/Finish_SkillName/Label: UILabel" };
		for (int i = 0; i < 3; i++)
			ui.AddRange(new[] { "UI_Camera/MatchMark_L" + i + ": UISprite", "UI_Camera/MatchMark_R" + i + ": UISprite" });
		foreach (string side in new[] { "Left", "Right" })
			for (int i = 1; i <= 4; i++)
				ui.AddRange(new[] { "UI_Camera/Player_" + side + i + "/Label: UILabel", "UI_Camera/Player_" + side + i + "/Mark_Issue: UISprite", "UI_Camera/Player_" + side + i + "/Mark_Ctrl: UISprite" });
		Menu_Result result = ResultScene<Menu_Result>("Scene_Result", ui.ToArray());
		LeaveResult(next, keys);
		return result;
	}

	// Titles: a vacant belt goes to the winner of its title match; the champion, in the red
	// corner, then defends it; after the champion's effect (and the new champion's user name, left
	// as it is), the result screen saves the reign and its defence.
	[Fact]
	public void TitleMatchCrownsTheWinnerThenCountsTheDefence()
	{
		Boot();
		TitleMatch_Data belt = SaveData.inst.titleMatch_Data[0];
		Assert.True(belt.IsVacant());
		GlobalParam.TitleMatch_BeltData = belt;

		EndMatch(WrestlerID.BlanFleming, WrestlerID.KartsRowdy, 1, MatchResultEnum.Fall);
		ResultScreen("Scene_BattleSetting", KeyCode.X, KeyCode.X);
		Assert.Equal(TitleMatch_Data.BeltUpdateType.NewChampion, GlobalParam.beltUpdateType);
		Assert.Equal(WrestlerID.BlanFleming, belt.wrestlerID[0]);
		Assert.True(SaveData.inst.achievementUnlocked[(int)AchievementEnum.FirstChampion]);

		EndMatch(WrestlerID.KartsRowdy, WrestlerID.BlanFleming, 0, MatchResultEnum.GiveUp);
		ResultScreen();
		Assert.Equal(TitleMatch_Data.BeltUpdateType.Defended, GlobalParam.beltUpdateType);
		Assert.Equal(GlobalParam.TitleMatchPrdKind.FailedToTakeOver, GlobalParam.titleMatchPrdKind);

		Boot();
		belt = SaveData.inst.titleMatch_Data[0];
		Assert.Equal(WrestlerID.BlanFleming, belt.wrestlerID[0]);
		Assert.Single(belt.titleMatch_Record_Data);
		Assert.Equal(2, belt.GetLatestMatchRecord().DefenseCount);
		Assert.Equal(DataBase.GetWrestlerFullName(WrestlerID.BlanFleming), belt.GetLatestMatchRecord().Champion);
	}

	// Titles: the title viewer lists the save's belts with their holder; confirming one shows its
	// reigns (the user name under its caption), a cancel closes them, and its return button goes
	// back to the main menu.
	[Fact]
	public void TitleViewerListsABeltAndShowsItsReigns()
	{
		Boot();
		SaveData.inst.SetLanguage(Language.EN);
		TitleMatch_Data belt = SaveData.inst.titleMatch_Data[0];
		EndMatch(WrestlerID.BlanFleming, WrestlerID.KartsRowdy, 1, MatchResultEnum.Fall);
		belt.UpdateChampion(CornerSide.Blue, GlobalParam.Select_WrestlerData, "Taro");
		Scene<Menu_Match_Title>("Scene_MatchTitle", new string[0]);
		FrameLoop.Run(60);

		BeltListItem row = GameObject.Find("BeltRoot").GetComponentsInChildren<BeltListItem>()[0];
		Assert.Equal(belt.titleName, row.transform.Find("Obj_TitleName/Label").GetComponent<UILabel>().text);
		Assert.Equal(belt.GetCurrentTitleHolderName_WithOrdinalNumber(), row.transform.Find("Obj_WrestlerName/Label").GetComponent<UILabel>().text);
		Press(KeyCode.Z);
		Assert.True(Dialog_BeltDetails.inst.isActive);
		Transform reign = GameObject.Find("Obj_DialogScroll").transform.GetChild(0);
		Assert.Equal(DataBase.GetWrestlerFullName(WrestlerID.BlanFleming), reign.Find("Obj_Champion/Label").GetComponent<UILabel>().text);
		Assert.Equal("Player", reign.Find("Obj_LabelUserName/Label").GetComponent<UILabel>().text);
		Assert.Equal("Taro", reign.Find("Obj_UserName/Label").GetComponent<UILabel>().text);
		Press(KeyCode.X);
		Assert.False(Dialog_BeltDetails.inst.isActive);
		Press(KeyCode.X);
		Press(KeyCode.Z);
		FrameLoop.Run(60);
		Assert.Equal("Scene_MainMenu", SceneManager.GetActiveScene().name);
	}

	// Titles: a vacant belt's details have no reigns; the cursor keys leave them as they are.
	[Fact]
	public void VacantBeltDetailsTakeTheCursorKeys()
	{
		Boot();
		Scene<Menu_Match_Title>("Scene_MatchTitle", new string[0]);
		FrameLoop.Run(60);
		Press(KeyCode.Z);
		Assert.True(Dialog_BeltDetails.inst.isActive);
		Press(KeyCode.UpArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.X);
		Assert.False(Dialog_BeltDetails.inst.isActive);
	}

	// The belt rules: a count-out or disqualification win never moves the belt, a draw leaves a
	// vacant belt vacant, a challenger's clean win starts a new reign, and in a tournament the
	// holders are recognised by who they are, in any order.
	[Fact]
	public void BeltMovesOnlyOnACleanWinAndTeamsAreMatchedByWhoTheyAre()
	{
		Boot();
		TitleMatch_Data belt = new TitleMatch_Data();
		GlobalParam.WRESTLER_DATA[] w = GlobalParam.Select_WrestlerData;
		EndMatch(WrestlerID.BlanFleming, WrestlerID.KartsRowdy, 1, MatchResultEnum.Fall);

		Assert.Equal(TitleMatch_Data.BeltUpdateType.None, belt.RecordData_Normal(w, CornerSide.Unknown, MatchResultEnum.TimeOutDraw, ""));
		Assert.True(belt.IsVacant());

		belt.UpdateChampion(CornerSide.Red, w, "");
		Assert.Equal(TitleMatch_Data.BeltUpdateType.Defended, belt.RecordData_Normal(w, CornerSide.Blue, MatchResultEnum.RingOut, ""));
		Assert.Equal(WrestlerID.KartsRowdy, belt.wrestlerID[0]);

		Assert.Equal(TitleMatch_Data.BeltUpdateType.ChampionChanged, belt.RecordData_Normal(w, CornerSide.Blue, MatchResultEnum.KO, ""));
		Assert.Equal(WrestlerID.BlanFleming, belt.wrestlerID[0]);
		Assert.Equal(2, belt.titleMatch_Record_Data.Count);
		Assert.Equal(1, belt.GetLatestMatchRecord().DefenseCount);

		belt.wrestlerID[1] = WrestlerID.SamBlocks;
		Assert.True(belt.IsMatchCurrentChampion(new[] { WrestlerID.SamBlocks, WrestlerID.BlanFleming }));
		Assert.False(belt.IsMatchCurrentChampion(new[] { WrestlerID.SamBlocks, WrestlerID.SamBlocks }));
		Assert.False(belt.IsMatchCurrentChampion(new[] { WrestlerID.BlanFleming }));
	}

	// The mission screen (Scene_Mission): its named objects, the mission plate and its dialogs.
	static void MissionScreen()
	{
		string[] ui = { "Obj_MatchFormat/Label: UILabel", "Obj_MatchOpponent/Label: UILabel", "Obj_MatchAdvice/Label: UILabel", "Obj_Return: UISprite",
			"Obj_Return/Label: UILabel", "UI_Camera/Panel_Parent: UIPanel", "UI_Camera/Obj_QuestInfomation: UIPanel", "UI_Camera/Obj_CursorUp", "UI_Camera/Obj_CursorDown",
			"UI_Camera/WrestlerLayer_Dialog", "UI_Camera/Back", "UI_Camera/Panel_Dialog: UIPanel", "UI_Camera/Panel_Dialog/Dialog_MissionStart: UIPanel, Dialog_MissionStart",
			"UI_Camera/Panel_Dialog/Dialog_MissionStart/Dialog_Base/Title_Label: UILabel", "UI_Camera/Panel_Dialog/Dialog_NewWrestler",
			"UI_Camera/Panel_Dialog/Dialog_Reward", "UI_Camera/Panel_Dialog/Dialog_MissionOpen" };
		ui = ui.Concat(Enumerable.Range(1, 4).SelectMany(i => new[] { "UI_Camera/Panel_Dialog/Dialog_MissionStart/Dialog_Base/Obj_Select" + i + ": UISprite",
				"UI_Camera/Panel_Dialog/Dialog_MissionStart/Dialog_Base/Obj_Select" + i + "/Label: UILabel" }))
			.Concat(new[] { "Label_No: UILabel", "Label_String: UILabel", "Rank_Mark: UISprite", "UnderLine: UISprite", "Rank_Mark_Failed: UISprite", "Line_Failed: UISprite" }
				.Select(c => "UI_Camera/Panel_Dialog/Dialog_Success/" + c)).ToArray();
		Scene<Menu_Mission>("Scene_Mission", ui, m =>
		{
			m.prefab_QuestPlate = PrefabPlaceholder.Create("QuestPlate", ": UISprite", "Label_No: UILabel", "Label_String: UILabel", "Mark: UISprite");
			foreach (string d in new[] { "Dialog_Success", "Dialog_NewWrestler", "Dialog_Reward", "Dialog_MissionOpen", "Back" })
				typeof(Menu_Mission).GetField(d).SetValue(m, GameObject.Find(d));
			m.Obj_Dialog_MissionStart = GameObject.Find("Dialog_MissionStart");
			m.GetComponent<PlayerMan>().Prefab_Player = PlayerPrefab();
		}, typeof(PlayerMan), typeof(PriorityManager), typeof(Ring));
		FrameLoop.Run(30);
	}

	// Missions: the mission screen starts the first mission's match (its wrestlers and pad) by keys;
	// a pinfall win goes through the result screen back to the mission screen, which records the
	// clear in the save. A mission match quit from the pause menu is marked failed for it.
	[Fact]
	public void MissionMatchComesBackThroughTheResultToTheMissionScreen()
	{
		Boot();
		SaveData.inst.SetLanguage(Language.EN);
		MissionScreen();
		Press(KeyCode.Z);
		FrameLoop.Run(30);
		Press(KeyCode.Z);
		FrameLoop.Run(60);
		Assert.Equal("Match", SceneManager.GetActiveScene().name);
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		Assert.Equal(0, ms.missionNo);
		Assert.Equal(PadPort.Pad1, ms.matchWrestlerInfo[0].assignedPad);
		Assert.Equal(WrestlerID.KartsRowdy, ms.matchWrestlerInfo[4].wrestlerID);
		Assert.False(ms.matchWrestlerInfo[1].entry);

		EndMatch(WrestlerID.BlanFleming, WrestlerID.KartsRowdy, 1, MatchResultEnum.Fall);
		Assert.Equal("Scene_Result", GlobalParam.LoadSceneAsync("DebugMissionResult"));
		ResultScreen("Scene_Mission");
		MissionScreen();
		GlobalParam.Call_BattleSceneAsync("Match");
		Assert.Equal("Scene_Mission", GlobalParam.LoadSceneAsync("DebugMissionResult", true));
		Assert.True(GlobalParam.flg_ReturnPoseMenu);

		Boot();
		Assert.NotEqual(MissionClearRank.NotCleared, SaveData.inst.missionClearRank[0]);
	}

	// Each clear condition can fail the mission on its own (losing, the wrong finish, a missing
	// special-move finish), and a cleared mission is ranked by the first threshold its score meets.
	[Fact]
	public void MissionConditionsFailItAloneAndTheScoreRanksAClear()
	{
		Boot();
		MissionManager mm = MissionManager.inst;
		MissionData md = mm.GetMissionData(0);

		EndMatch(WrestlerID.BlanFleming, WrestlerID.KartsRowdy, 0, MatchResultEnum.Fall);
		Assert.Equal(MissionClearRank.NotCleared, mm.GetMissionClearRank(0));
		EndMatch(WrestlerID.BlanFleming, WrestlerID.KartsRowdy, 1, MatchResultEnum.GiveUp);
		Assert.Equal(MissionClearRank.NotCleared, mm.GetMissionClearRank(0));
		EndMatch(WrestlerID.BlanFleming, WrestlerID.KartsRowdy, 1, MatchResultEnum.Fall);
		md.missionCond.cond_FinishMove = MissonCond_FinishMove.SpecialMove;
		Assert.Equal(MissionClearRank.NotCleared, mm.GetMissionClearRank(0));
		md.missionCond.cond_FinishMove = MissonCond_FinishMove.None;

		int score = MatchEvaluation.inst.EvaluateMatch();
		md.clearRank_S_Evaluation = score + 2;
		md.clearRank_A_Evaluation = score;
		md.clearRank_B_Evaluation = score;
		Assert.Equal(MissionClearRank.A, mm.GetMissionClearRank(0));
		md.clearRank_A_Evaluation = score + 1;
		md.clearRank_B_Evaluation = score + 1;
		Assert.Equal(MissionClearRank.C, mm.GetMissionClearRank(0));
	}

	// Result: the loser's corner decides the winner (a blue loser: red wins) and each plate's
	// mark; a draw marks no side. Each finished match is counted, the tenth unlocking its
	// achievement.
	[Fact]
	public void ResultScreenReadsTheWinnerFromTheLosersCornerAndCountsTheMatch()
	{
		Boot();
		GlobalParam.TitleMatch_BeltData = null;
		SaveData.inst.statistics.matchNum = 8;

		EndMatch(WrestlerID.BlanFleming, WrestlerID.KartsRowdy, 0, MatchResultEnum.KO);
		Menu_Result result = ResultScreen();
		Assert.Equal(2, Get<int>(result, "MatchResult"));
		int[] marks = Get<int[]>(result, "MatchResult_Wrestler");
		Assert.Equal(2, marks[0]);
		Assert.Equal(1, marks[4]);
		Assert.False(SaveData.inst.achievementUnlocked[(int)AchievementEnum.Played10Matches]);

		EndMatch(WrestlerID.BlanFleming, WrestlerID.KartsRowdy, -1, MatchResultEnum.TimeOutDraw);
		result = ResultScreen();
		Assert.Equal(0, Get<int>(result, "MatchResult"));
		Assert.Equal(10, SaveData.inst.statistics.matchNum);
		Assert.True(SaveData.inst.achievementUnlocked[(int)AchievementEnum.Played10Matches]);
	}

	// Battle royal: its result screen ranks the winner first, then the others by the time they went
	// out, hides the plates past the entrants, crowns the winner of a vacant belt (the name dialog,
	// the first title's achievement), and a key takes it back to the battle royal entry.
	[Fact]
	public void BattleRoyalResultRanksTheWinnerFirstThenByTime()
	{
		Boot();
		GlobalParam.TitleMatch_BeltData = SaveData.inst.titleMatch_Data[0];
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.BattleRoyal;
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		ms.BattleRoyalKind = BattleRoyalKindEnum.BattleRoyal;
		MatchEvaluation.inst.Init(MatchEvaluationType.Showman_Main);
		PlayerMatchResult[] pr = MatchEvaluation.inst.PlResult;
		GlobalParam.Init_WrestlerData();
		for (int i = 0; i < 8; i++)
		{
			ms.matchWrestlerInfo[i].entry = i < 3;
			ms.matchWrestlerInfo[i].wrestlerID = (WrestlerID)(i < 2 ? i : 20);
			if (i < 3) GlobalParam.Set_WrestlerData(i, MenuPadKind.COM, ms.matchWrestlerInfo[i].wrestlerID, false);
			pr[i].resultPosition = ResultPosition.Loser;
			pr[i].finishTime.min = 3 - i;
		}
		pr[2].resultPosition = ResultPosition.Winner;

		string[] names = { "EntryList_Winner", "EntryList1", "EntryList2", "EntryList3", "EntryList4", "EntryList5", "EntryList6", "EntryList7" };
		List<string> ui = new List<string> { "UI_Camera/ResultList/Telop_Issue_Left: UISprite", "UI_Camera/ResultList/Telop_Issue_Right: UISprite" };
		foreach (string n in names)
			foreach (string part in new[] { "Name", "Time", "SkillName" })
				ui.Add("UI_Camera/ResultList/BasePlane/" + n + "/" + part + "/Label: UILabel");
		ResultScene<Menu_Result_BattleRoyal>("Scene_Result_BattleRoyal", ui.ToArray());
		FrameLoop.Step();
		Func<int, string> name = k => GameObject.Find("BasePlane/" + names[k] + "/Name/Label").GetComponent<UILabel>().text;
		Assert.Equal(new[] { (WrestlerID)20, WrestlerID.KartsRowdy, WrestlerID.BlanFleming }.Select(GlobalParam.Get_WrestlerName), new[] { name(0), name(1), name(2) });
		Assert.False(GameObject.Find("BasePlane/EntryList3").activeSelf);
		LeaveResult("Scene_BattleRoyalEntry", KeyCode.X, KeyCode.X);
		Assert.Equal((WrestlerID)20, SaveData.inst.titleMatch_Data[0].wrestlerID[0]);
		Assert.True(SaveData.inst.achievementUnlocked[(int)AchievementEnum.FirstChampion]);
	}

	// Battle royal setting: with fewer than three entrants, the start key shows the notice that three
	// are needed (an OK dialog that a key closes) and the screen stays.
	[Fact]
	public void BattleRoyalNeedsThreeEntrants()
	{
		Boot();
		SaveData.inst.SetLanguage(Language.EN);
		GlobalParam.m_BattleRule = MatchType.Normal;
		List<string> dialog = new List<string> { ": Dialog_BattleRoyalSettnig", "BasePlane: UISprite", "BasePlane/BG_Plane: UISprite" };
		foreach (string b in new[] { "Button1", "Button2", "Button3", "Button3_1", "Button4", "Button4_1", "Button5", "Button5_1", "Button6", "Button7", "Button8", "Button9" })
			dialog.AddRange(new[] { "BasePlane/" + b + ": UISprite", "BasePlane/" + b + "/Label: UILabel" });
		List<string> ui = new List<string> { "UI_Camera/Label_SubTitle: UILabel", "UI_Camera/Corner_Left_Base: UISprite", "UI_Camera/Corner_Right_Base: UISprite" };
		foreach (string side in new[] { "Left", "Right" })
			for (int i = 1; i <= 4; i++)
				ui.AddRange(new[] { "UI_Camera/Corner_" + side + "_Base/Plate" + i + ": UISprite", "UI_Camera/Corner_" + side + "_Base/Plate" + i + "/Mark: UISprite",
					"UI_Camera/Corner_" + side + "_Base/Plate" + i + "/Mark_Second: UISprite", "UI_Camera/Corner_" + side + "_Base/Plate" + i + "/Name: UILabel" });
		Scene<Menu_BattleRoyalSetting>("Scene_BattleRoyalEntry", ui.ToArray(), m => m.GetComponent<PlayerMan>().Prefab_Player = PlayerPrefab(),
			typeof(PlayerMan), typeof(WrestlerDraw));
		Place("Dialog_BattleRoyal", dialog.ToArray());
		FrameLoop.Run(60);
		Press(KeyCode.Escape);
		Dialog_OK notice = UnityEngine.Object.FindObjectOfType<Dialog_OK>();
		Assert.Equal("At least three participants required.", notice.transform.Find("BasePlane/Label").GetComponent<UILabel>().text);
		Press(KeyCode.Z);
		FrameLoop.Run(30);
		Assert.Null(UnityEngine.Object.FindObjectOfType<Dialog_OK>());
		Assert.Equal("Scene_BattleRoyalEntry", SceneManager.GetActiveScene().name);
	}

	// Achievements: a cage match unlocks its debut achievement in the save, and the main menu hands
	// the unlocked ones to Steam once the stats have come in (the Steam stand-in turned on as it
	// documents).
	[Fact]
	public void AchievementUnlockedInTheSaveReachesSteam()
	{
		Environment.SetEnvironmentVariable("STEAM_STANDIN", "1");
		SteamUserStats.Achieved.Clear();
		Boot();
		Assert.True(SteamManager.Initialized);

		GlobalWork.inst.MatchSetting.arena = VenueEnum.Cage;
		AchievementManager.inst.CheckUnlock(AchievementEnum.CageMatchDebut);
		Assert.True(SaveData.inst.achievementUnlocked[(int)AchievementEnum.CageMatchDebut]);

		MainMenu();
		Assert.True(SteamUserStats.Achieved["ACH_NO_07"]);
		Assert.False(SteamUserStats.Achieved.ContainsKey("ACH_NO_06"));
	}

	// The unlock rules: a win counts only for a wrestler someone plays, a met condition is not
	// taken back, and the last achievement brings the master one with it.
	[Fact]
	public void AchievementsFollowTheirConditions()
	{
		Boot();
		bool[] unlocked = SaveData.inst.achievementUnlocked;
		MatchWrestlerInfo[] mi = GlobalWork.inst.MatchSetting.matchWrestlerInfo;
		for (int i = 0; i < 8; i++)
			mi[i].entry = false;
		mi[0].entry = true;
		mi[4].entry = true;
		mi[0].assignedPad = PadPort.Num;
		mi[4].assignedPad = PadPort.Pad1;
		EndMatch(WrestlerID.BlanFleming, WrestlerID.KartsRowdy, 1, MatchResultEnum.Fall);
		AchievementManager.inst.CheckUnlock(AchievementEnum.FirstWin);
		Assert.False(unlocked[(int)AchievementEnum.FirstWin]);
		mi[0].assignedPad = PadPort.Pad1;
		AchievementManager.inst.CheckUnlock(AchievementEnum.FirstWin);
		Assert.True(unlocked[(int)AchievementEnum.FirstWin]);

		GlobalWork.inst.MatchSetting.arena = VenueEnum.Cage;
		AchievementManager.inst.CheckUnlock(AchievementEnum.CageMatchDebut);
		GlobalWork.inst.MatchSetting.arena = VenueEnum.BigGardenArena;
		AchievementManager.inst.CheckUnlock(AchievementEnum.CageMatchDebut);
		Assert.True(unlocked[(int)AchievementEnum.CageMatchDebut]);

		for (int i = 0; i < (int)AchievementEnum.Num; i++)
			unlocked[i] = i != (int)AchievementEnum.FirstChampion && i != (int)AchievementEnum.FiProMaster;
		AchievementManager.inst.CheckUnlock(AchievementEnum.FirstChampion);
		Assert.True(unlocked[(int)AchievementEnum.FiProMaster]);
	}

	// The main menu (Scene_MainMenu) woken on its scene's named objects; it runs until it reads keys.
	static void MainMenu()
	{
		Scene<Menu_SceneManager>("Scene_MainMenu", new[] { "UI_Camera/Panel_Parent/Obj_AchievementLabel" });
		FrameLoop.Run(60);
	}

	// Options: on the main menu, Options > Ring Entrance Skip's list is set to ON by keys; the
	// setting is saved and the next boot reads it back.
	[Fact]
	public void OptionChangedInTheMenuIsSavedAndReadBack()
	{
		Boot();
		Assert.False(SaveData.inst.optionSettings.isSkipEntranceScene);
		MainMenu();
		foreach (KeyCode k in new[] { KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.Z })
			Press(k);
		FrameLoop.Run(40);
		Assert.True(SaveData.inst.optionSettings.isSkipEntranceScene);

		Boot();
		Assert.True(SaveData.inst.optionSettings.isSkipEntranceScene);
	}

	// Credits: the screen reads DataBase/Credit into its scrolling label; the line after
	// "Recording Studio" names the studio, and the closing line takes the place of the last two.
	[Fact]
	public void CreditsScreenShowsTheShippedCredits()
	{
		Boot();
		GameObject camera = new GameObject("UI_Camera");
		GameObject panel = new GameObject("ScrollPanel");
		panel.transform.SetParent(camera.transform);
		panel.AddComponent<UIPanel>();
		GameObject label = new GameObject("Label");
		label.transform.SetParent(panel.transform);
		label.AddComponent<UILabel>();
		GameObject back = new GameObject("Obj_ScrollBarBack");
		back.transform.SetParent(camera.transform);
		GameObject cursor = new GameObject("Obj_ScrollBarCursor");
		cursor.transform.SetParent(back.transform);
		cursor.AddComponent<UISprite>();

		new GameObject("Menu_Credit").AddComponent<Menu_Credit>();
		FrameLoop.Run(2);

		string text = label.GetComponent<UILabel>().text;
		Assert.StartsWith("Staff Credits", text);
		Assert.Contains("Producer", text);
		Assert.Contains("Sound" + new string(' ', 30) + "Harbor Sound Inc.,", text);
		Assert.Contains("KESTREL GAMES Inc.", text);
		Assert.DoesNotContain("Publisher", text);
		Assert.DoesNotContain("Copyright", text);
	}
}
