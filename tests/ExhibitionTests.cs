using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The exhibition's own settings on the booted game: the battle setting's match dialog
// (Dialog_BattleLocation) opens the rules (Dialog_BattleConfig) and the title list, and the battle
// royal's setting opens its entry settings (Dialog_BR_Setting); each is driven by keys and the match
// it starts follows what was set.
[Collection("SaveData")]
public class ExhibitionTests : IDisposable
{
	readonly string m_Dir = Path.Combine(Path.GetTempPath(), "ExhibitionTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> m_Exceptions = new List<string>();

	public ExhibitionTests()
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
		GlobalParam.TitleMatch_BeltData = null;
		GlobalParam.flg_TitleMatch_Ready = false;
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OneNightMatch;
		GlobalParam.keep_scene = string.Empty;
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
		Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
	}

	void Boot()
	{
		CompetitionScreens.Boot(m_Dir);
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.OneNightMatch;
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OneNightMatch;
		GlobalParam.is3GamesMatch = false;
		GlobalParam.keep_scene = string.Empty;
		Menu_SoundManager.Destroy_Match_SeData(false);
	}

	static void Press(params KeyCode[] keys)
	{
		CompetitionScreens.Press(keys);
	}

	// A menu scene as the screens find it: UI_Root with its camera, the guide and the given
	// objects, the dialog camera, the sound manager and Scene_Manager holding the menus' resources,
	// the wrestlers' drawing and the driver T, woken.
	static T Scene<T>(string scene, IEnumerable<string> ui) where T : MonoBehaviour
	{
		SceneManager.LoadScene(scene);
		FrameLoop.Step();
		CompetitionScreens.Place("UI_Root", new[] { "UI_Camera: Camera", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer", "Guide/TextObj/Sprite: SpriteRenderer",
			"Guide/TextObj/ScrollView/Label: UILabel, ScrollText" }.Concat(ui).ToArray());
		CompetitionScreens.Place("UI_Root_Dialog", "UI_DialogCamera: Camera");
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		GameObject go = new GameObject("Scene_Manager");
		go.SetActive(false);
		go.AddComponent<Menu_ResourceManager>();
		go.AddComponent<PlayerMan>().Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		go.AddComponent<WrestlerDraw>();
		T driver = go.AddComponent<T>();
		go.SetActive(true);
		return driver;
	}

	// The corners' plates both setting screens find.
	static IEnumerable<string> Corners()
	{
		foreach (string side in new[] { "Left", "Right" })
		{
			yield return "UI_Camera/Corner_" + side + "_Base: UISprite";
			for (int i = 1; i <= 4; i++)
				foreach (string p in new[] { "", "/Mark: UISprite", "/Mark_Second: UISprite", "/Name: UILabel" })
					yield return "UI_Camera/Corner_" + side + "_Base/Plate" + i + (p.Length == 0 ? ": UISprite" : p);
		}
		yield return "UI_Camera/Label_SubTitle: UILabel";
	}

	// Battle royal, staggered entries: the setting's random button fills the entries, its entry
	// settings (Dialog_BR_Setting) change the interval between entrants and swap the first two,
	// and the match started from the setting brings each entrant in at the minute the dialog showed.
	[Fact]
	public void BattleRoyalEntrySettingsReachTheMatch()
	{
		Boot();
		SaveData.inst.SetLanguage(Language.EN);
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.BattleRoyal;
		GlobalParam.m_BattleRule = (MatchType)GlobalParam.BattleRule_BR.TimeLag;
		GlobalParam.Reset_BattleConfig_Value();
		GlobalParam.BattleRoyal_Initalize();
		List<string> dialog = new List<string> { ": Dialog_BattleRoyalSettnig", "BasePlane: UISprite", "BasePlane/BG_Plane: UISprite" };
		foreach (string b in new[] { "Button1", "Button2", "Button3", "Button3_1", "Button4", "Button4_1", "Button5", "Button5_1", "Button6", "Button7", "Button8", "Button9" })
			dialog.AddRange(new[] { "BasePlane/" + b + ": UISprite", "BasePlane/" + b + "/Label: UILabel" });
		Scene<Menu_BattleRoyalSetting>("Scene_BattleRoyalEntry", Corners());
		CompetitionScreens.Place("Dialog_BattleRoyal", dialog.ToArray());
		FrameLoop.Run(60);

		Press(KeyCode.DownArrow, KeyCode.Z);		// random entry
		int[] order = GlobalParam.BattleRoyal_EntryList.Where(s => s >= 0).ToArray();
		Assert.True(order.Length >= 3);
		Press(KeyCode.DownArrow, KeyCode.Z);		// the entry settings
		Dialog_BR_Setting br = UnityEngine.Object.FindObjectOfType<Dialog_BR_Setting>();
		Assert.NotNull(br);
		Press(KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);	// the interval: from 2 minutes to 3
		Assert.Equal(2, GlobalParam.BattleRoyal_AppearTime);
		Press(KeyCode.DownArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);	// the first entrant swapped with the second
		Assert.Equal(new[] { order[1], order[0] }, GlobalParam.BattleRoyal_EntryList.Take(2).ToArray());
		string[] shown = Enumerable.Range(1, 3).Select(i => br.transform.Find("BasePlane/BREntryPlate" + i + "/Time/Label").GetComponent<UILabel>().text).ToArray();
		Assert.Equal(new[] { "0min", "0min", "3min" }, shown);
		Press(KeyCode.X);	// closed
		FrameLoop.Run(60);
		Assert.Null(UnityEngine.Object.FindObjectOfType<Dialog_BR_Setting>());

		Press(KeyCode.Escape);
		CompetitionScreens.RunTo("Match");
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		Assert.Equal(BattleRoyalKindEnum.RoyalRumble, ms.BattleRoyalKind);
		Assert.Equal(new[] { 0, 0, 3 }, new[] { order[1], order[0], order[2] }.Select(s => ms.matchWrestlerInfo[s].royalRambleAppearTime).ToArray());
	}

	// The main menu (Scene_MainMenu) woken on its scene's named objects, then the keys given; the
	// menu loads the screen they choose.
	static void FromMainMenu(string next, params KeyCode[] keys)
	{
		Scene<Menu_SceneManager>("Scene_MainMenu", new[] { "UI_Camera/Panel_Parent/Obj_AchievementLabel" });
		FrameLoop.Run(60);
		Press(keys);
		CompetitionScreens.RunTo(next);
	}

	// Scene_BattleSetting's objects that Menu_BattleSetting, its guide, portraits and the match
	// dialog find by name; the screen then wakes and starts.
	static Menu_BattleSetting BattleSetting()
	{
		Menu_BattleSetting screen = Scene<Menu_BattleSetting>("Scene_BattleSetting", Corners());
		new GameObject("Dialog_BattleLocation").AddComponent<Dialog_BattleLocation>();
		new GameObject("PriorityManager").AddComponent<PriorityManager>();
		new GameObject("Ring").AddComponent<Ring>();
		FrameLoop.Run(120);
		return screen;
	}

	// Exhibition, cage match: the main menu's cage row opens the battle setting; its match dialog's
	// rules row opens the rules dialog, where the settle rule is set from escape to a 3 count and
	// the time limit from 3 to 5 minutes by keys; the match started then has those rules and ends
	// by a fall.
	[Fact]
	public void CageMatchRulesChangedInTheRulesDialogDecideTheMatch()
	{
		Boot();
		SaveData.inst.SetLanguage(Language.EN);
		FromMainMenu("Scene_BattleSetting", KeyCode.Z, KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);
		Assert.Equal(MatchType.Cage, GlobalParam.m_BattleRule);
		GlobalParam.Init_WrestlerData();
		GlobalParam.Set_WrestlerData(0, MenuPadKind.COM, (WrestlerID)0, false);
		GlobalParam.Set_WrestlerData(4, MenuPadKind.COM, (WrestlerID)1, false);
		BattleSetting();

		Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);		// the match dialog's rules row
		Assert.NotNull(Dialog_BattleConfig.inst);
		Press(KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);				// settle: escape to 3 count
		Press(KeyCode.DownArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);	// time: 3 to 5 minutes
		Assert.Equal("3 Count", Dialog_BattleConfig.inst.transform.Find("BasePlane").GetChild(0).Find("Button_Element/Label").GetComponent<UILabel>().text);
		Press(KeyCode.X, KeyCode.X);								// to its return row, closed
		FrameLoop.Run(30);
		Assert.True(Dialog_BattleConfig.inst == null);

		Press(KeyCode.Escape);
		CompetitionScreens.RunTo("Match");
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		Assert.Equal(VictoryConditionEnum.Count3, ms.VictoryCondition);
		Assert.Equal(5, ms.MatchTime);
		MatchMain mm = MatchJobsTests.MatchScene<MatchMain>();
		for (int f = 0; f < 30000 && !mm.isMatchEnd; f++) FrameLoop.Step();
		Assert.Equal(MatchResultEnum.Fall, RefereeMan.inst.GetRefereeObj().matchResult);
	}

	// Title match: on the battle setting of a normal match the match dialog's title row (reached
	// upwards, past Return and Rules) opens the belt list, where the save's vacant belt is chosen by
	// keys; the match started then is for that belt, its winner (the red corner, by a fall) is
	// crowned on the result screen, and the title viewer lists him as the holder.
	[Fact]
	public void TitleChosenOnTheBattleSettingCrownsItsWinner()
	{
		Boot();
		SaveData.inst.SetLanguage(Language.EN);
		TitleMatch_Data belt = SaveData.inst.titleMatch_Data[0];
		Assert.True(belt.IsVacant());
		FromMainMenu("Scene_BattleSetting", KeyCode.Z, KeyCode.Z, KeyCode.Z);
		GlobalParam.Init_WrestlerData();
		GlobalParam.Set_WrestlerData(0, MenuPadKind.COM, (WrestlerID)0, false);
		GlobalParam.Set_WrestlerData(4, MenuPadKind.COM, (WrestlerID)1, false);
		BattleSetting();

		Press(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.Z);	// up from Match: Return, Rules, the title row
		Assert.NotNull(Dialog_Select_TitleMatch.inst);
		Press(KeyCode.DownArrow, KeyCode.Z);		// the first belt
		FrameLoop.Run(30);
		Assert.Same(belt, GlobalParam.TitleMatch_BeltData);

		Press(KeyCode.Escape);
		CompetitionScreens.RunTo("Match");
		// The match's end as the referee leaves it: the red corner wins by a fall.
		MatchEvaluation.inst.Init(MatchEvaluationType.Showman_Main);
		MatchEvaluation.inst.ResultType = MatchResultEnum.Fall;
		MatchEvaluation.inst.PlResult[0].resultPosition = ResultPosition.Loser;
		MatchEvaluation.inst.PlResult[4].resultPosition = ResultPosition.Winner;
		Assert.Equal("Scene_Result", GlobalParam.LoadSceneAsync("DebugMenu", false));
		JobsTests.ResultScreen("Scene_BattleSetting", KeyCode.X, KeyCode.X);
		Assert.Equal((WrestlerID)1, belt.wrestlerID[0]);

		Scene<Menu_Match_Title>("Scene_MatchTitle", new string[0]);
		FrameLoop.Run(60);
		BeltListItem row = GameObject.Find("BeltRoot").GetComponentsInChildren<BeltListItem>()[0];
		Assert.Equal(belt.GetCurrentTitleHolderName_WithOrdinalNumber(), row.transform.Find("Obj_WrestlerName/Label").GetComponent<UILabel>().text);
		Assert.Contains(DataBase.GetWrestlerFullName((WrestlerID)1), row.transform.Find("Obj_WrestlerName/Label").GetComponent<UILabel>().text);
	}

	// A held belt chosen on the title row puts its champion in the red corner, which then stays
	// his: the red corner's plate takes no other wrestler, and a reset of the entries keeps him.
	[Fact]
	public void HeldBeltPutsItsChampionInTheRedCorner()
	{
		Boot();
		SaveData.inst.SetLanguage(Language.EN);
		TitleMatch_Data belt = SaveData.inst.titleMatch_Data[0];
		GlobalParam.Init_WrestlerData();
		GlobalParam.Set_WrestlerData(4, MenuPadKind.COM, (WrestlerID)20, false);
		belt.UpdateChampion(CornerSide.Red, GlobalParam.Select_WrestlerData, "");
		GlobalParam.Set_WrestlerData(4, MenuPadKind.COM, (WrestlerID)1, false);
		GlobalParam.m_BattleRule = MatchType.Normal;
		BattleSetting();

		Press(KeyCode.DownArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);	// the title row, the held belt
		FrameLoop.Run(30);
		Assert.Equal((WrestlerID)20, GlobalParam.Select_WrestlerData[4].wrestlerID);
		Press(KeyCode.RightArrow, KeyCode.Z);		// the red corner's first plate
		Assert.True(Dialog_WrestlerSelect.inst == null);
		Press(KeyCode.Y);							// every entry reset
		Assert.Equal((WrestlerID)20, GlobalParam.Select_WrestlerData[4].wrestlerID);
	}
}
