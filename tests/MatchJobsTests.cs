using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The jobs around a match on the booted game (GameStart.Boot): the title hands on to the main menu,
// an exhibition match's setup reaches the match, a CPU-only match and a battle royal reach a result.
// Engine scenes are not in the tree: a test builds the objects its scene's driver looks up by name.
[Collection("SaveData")]
public class MatchJobsTests : IDisposable
{
	readonly string m_Dir = Path.Combine(Path.GetTempPath(), "MatchJobsTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> m_Exceptions = new List<string>();

	public MatchJobsTests()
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

	void Boot()
	{
		FrameLoop.Reset();
		GamePadMan.initialized = false;
		GameStart.Boot(m_Dir);
		FrameLoop.Run(300);
	}

	static GameObject Place(string name, params string[] lines)
	{
		GameObject go = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create(name, lines));
		go.name = name;
		return go;
	}

	// The title's first visit (save checks, the maker's logo movie, the title screen); any key then
	// loads the main menu.
	[Fact]
	public void TitleHandsOnToTheMainMenuOnAnyKey()
	{
		Boot();
		Assert.Equal("Scene_Title", SceneManager.GetActiveScene().name);
		GlobalParam.flg_Disp_MakerLogo = false;

		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		Place("Obj_StartButton", ": UISprite");
		Place("MainCamera", ": Camera");
		GameObject ui = Place("UI_Camera", ": Camera", "Obj_Version: UILabel", "Dialog_Ok: StaticDialog_OK",
			"Dialog_Ok/BasePlane: UISprite", "Dialog_Ok/BasePlane/Button_OK: UISprite", "Dialog_Ok/BasePlane/Label: UILabel");
		GameObject movie = new GameObject("MovieTexture");
		movie.SetActive(false);
		Material mat = new Material((Shader)null);
		mat.mainTexture = new MovieTexture();
		movie.AddComponent<MeshRenderer>().materials = new[] { mat };
		movie.AddComponent<Movie_Texture>();
		movie.transform.SetParent(ui.transform);
		movie.SetActive(true);
		Place("Canvas", "CacheAbortMessage/Text: Text");
		GameObject scene = new GameObject("Scene_Manager");
		scene.SetActive(false);
		scene.AddComponent<Menu_ResourceManager>();
		scene.AddComponent<Menu_Title>();
		scene.SetActive(true);

		FrameLoop.Run(900);
		Assert.Equal("Scene_Title", SceneManager.GetActiveScene().name);
		Input.SetKey(KeyCode.Space, true);
		FrameLoop.Step();
		Input.SetKey(KeyCode.Space, false);
		FrameLoop.Run(120);

		Assert.Equal("Scene_MainMenu", SceneManager.GetActiveScene().name);
		Assert.True(GlobalParam.flg_Disp_MakerLogo);
	}

	// Exhibition: the battle setting screen puts the picked wrestlers in GlobalParam and its match
	// part (Dialog_BattleLocation) starts the match: the "Match" scene gets those wrestlers, their
	// pads and the rule's settings (a cage match with the menu's first settle row, escape).
	[Fact]
	public void ExhibitionSetupHandsItsWrestlersAndRuleToTheMatch()
	{
		Boot();
		SceneManager.LoadScene("Scene_BattleSetting");
		FrameLoop.Step();
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.OneNightMatch;
		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OneNightMatch;
		GlobalParam.m_BattleRule = MatchType.Cage;
		GlobalParam.Reset_BattleConfig_Value();
		GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TIME, 2);
		GlobalParam.Init_WrestlerData();
		GlobalParam.Set_WrestlerData(0, MenuPadKind.Pad1, (WrestlerID)0, false, 0, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue);
		GlobalParam.Set_WrestlerData(4, MenuPadKind.COM, (WrestlerID)1, false, 0, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue);

		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		Dialog_BattleLocation location = new GameObject("Dialog_BattleLocation").AddComponent<Dialog_BattleLocation>();
		location.SelectMatch();
		FrameLoop.Step();

		Assert.Equal("Match", SceneManager.GetActiveScene().name);
		Assert.Equal("Scene_BattleSetting", GlobalParam.keep_scene);
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		Assert.True(ms.matchWrestlerInfo[0].entry);
		Assert.Equal((WrestlerID)0, ms.matchWrestlerInfo[0].wrestlerID);
		Assert.Equal(PadPort.Pad1, ms.matchWrestlerInfo[0].assignedPad);
		Assert.Equal((WrestlerID)1, ms.matchWrestlerInfo[4].wrestlerID);
		Assert.Equal(PadPort.AI, ms.matchWrestlerInfo[4].assignedPad);
		Assert.False(ms.matchWrestlerInfo[1].entry);
		Assert.Equal(VenueEnum.Cage, ms.arena);
		Assert.Equal(VictoryConditionEnum.OnlyEscape, ms.VictoryCondition);
		Assert.Equal(10, ms.MatchTime);
		Assert.Equal(BattleRoyalKindEnum.Off, ms.BattleRoyalKind);
	}
}
