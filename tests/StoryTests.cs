using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The story mode's screens and its match, on the booted game. The DLC gate (the main menu shows the
// story only when SaveData.IsDLCInstalled says so) stays in force: these tests start behind it, at
// the mode's own scenes.
[Collection("SaveData")]
public class StoryModeTests : IDisposable
{
	readonly string bootDir = Path.Combine(Path.GetTempPath(), "StoryModeTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> exceptions = new List<string>();
	readonly GlobalParam.SceneMode sceneMode = GlobalParam.m_SceneMode;

	public StoryModeTests()
	{
		FrameLoop.Reset();
		Application.logMessageReceived += OnLog;
		GameStart.Boot(bootDir);
		RunUntil(() => SceneManager.GetActiveScene().name == "Scene_Title");
		GlobalParam.m_SceneMode = GlobalParam.SceneMode.StoryMode;
		// Every story scene holds its sound manager.
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		GlobalParam.m_SceneMode = sceneMode;
		FrameLoop.Reset();
		GamePadMan.initialized = false;
		try { Directory.Delete(bootDir, true); } catch (IOException) { }
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception) exceptions.Add(condition + "\n" + stackTrace);
	}

	void RunUntil(Func<bool> done)
	{
		for (int frame = 0; frame < 600 && !done() && exceptions.Count == 0; frame++)
		{
			FrameLoop.Step();
		}
		Assert.True(done(), string.Join("\n", exceptions));
	}

	// The scene objects a story screen finds by name (the engine scenes are not in the tree).
	static GameObject BuildStoryScene()
	{
		GameObject manager = new GameObject("Scene_Manager");
		manager.AddComponent<Menu_ResourceManager>();
		Spawn("UI_Root", "UI_Camera: Camera");
		Spawn("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText");
		new GameObject("Canvas").AddComponent<Canvas>();
		return manager;
	}

	static GameObject Spawn(string name, params string[] lines)
	{
		GameObject go = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create(name, lines));
		go.name = name;
		return go;
	}

	const System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;

	// A part whose Start turns it off until its loads are done.
	static bool Opened<T>() where T : MonoBehaviour
	{
		T part = UnityEngine.Object.FindObjectOfType<T>();
		return part != null && part.enabled;
	}

	// A story dialog is waiting for input once it has faded in (its step Seq is 1).
	static bool Waiting<T>() where T : MonoBehaviour
	{
		T dialog = UnityEngine.Object.FindObjectOfType<T>();
		return dialog != null && (int)typeof(T).GetField("Seq", Any).GetValue(dialog) == 1;
	}

	void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		FrameLoop.Step();
		Input.SetKey(key, false);
		FrameLoop.Step();
	}

	// The story main menu opens on New Game (no saves yet); New Game asks the difficulty and the
	// player's name, then starts the story at the first step of the joining route, whose script
	// screen runs the first script to its end and hands on to the next step.
	[Fact]
	public void MainMenuStartsANewStoryAndItsFirstScriptRuns()
	{
		Scene_StoryMainMenu menu = BuildStoryScene().AddComponent<Scene_StoryMainMenu>();
		RunUntil(() => menu.enabled && UnityEngine.Object.FindObjectOfType<ScenarioClearRate>() != null && !Fade.GetInst().IsFade());
		Press(KeyCode.Return);
		RunUntil(() => Waiting<DialogDifficultySelect>());
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		RunUntil(() => Waiting<DialogPlayerNameInput>());
		// The name dialog's OK button (Button3): up to the bottom row, then across.
		Press(KeyCode.UpArrow);
		Press(KeyCode.LeftArrow);
		Press(KeyCode.Return);
		RunUntil(() => SceneManager.GetActiveScene().name == "Scene_StoryScp");

		Assert.Equal(StoryWork.ROUTE.JOIN, SaveData.story_data.m_route);
		Assert.Equal((byte)1, SaveData.story_data.m_difficulty);
		Assert.Equal("1", StoryScpWork.m_scp_name);

		// The script screen runs the first script: its message waits for a key, then the script
		// ends and the route's next step (the second script) follows by itself.
		StoryScp scp = BuildScpScene();
		RunUntil(() => SaveData.story_work.m_msg_log.Count == 1);
		FrameLoop.Run(30);
		Assert.Equal("1", StoryScpWork.m_scp_name);
		Press(KeyCode.Return);
		Press(KeyCode.Return);
		RunUntil(() => StoryScpWork.m_scp_name == "2" && scp == null);
		Assert.Equal("Scene_StoryScp", SceneManager.GetActiveScene().name);
		Assert.Empty(exceptions);
	}

	// The script screen's jump: a middle click on a waiting message opens the skip-to-end button,
	// whose confirm skips the rest of the script, and the next step follows.
	[Fact]
	public void ScriptScreenJumpsToItsEnd()
	{
		SaveData.story_work.NewStart();
		Assert.Equal("Scene_StoryScp", Scene_StoryMain.GetNext());
		StoryScp scp = BuildScpScene();
		RunUntil(() => SaveData.story_work.m_msg_log.Count == 1);
		FrameLoop.Run(30);
		Input.SetMouseButton(2, true);
		FrameLoop.Step();
		Input.SetMouseButton(2, false);
		RunUntil(() => scp.m_ScenarioJump != null);
		Press(KeyCode.Return);
		RunUntil(() => StoryScpWork.m_scp_name == "2" && scp == null);
		Assert.Empty(exceptions);
	}

	// The script screen's option screen opens on a waiting message with the story player's plate,
	// is closed by its Close button, and the message goes on.
	[Fact]
	public void ScriptScreenOpensItsOptionScreen()
	{
		SaveData.story_work.NewStart();
		Assert.Equal("Scene_StoryScp", Scene_StoryMain.GetNext());
		StoryScp scp = BuildScpScene();
		Spawn("UI_Root_Dialog", "UI_DialogCamera: Camera");
		new GameObject("PlayerMan").AddComponent<PlayerMan>().Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		RunUntil(() => SaveData.story_work.m_msg_log.Count == 1);
		FrameLoop.Run(30);
		Press(KeyCode.V);
		RunUntil(() => Opened<StoryOption>());
		Assert.Equal(GameObject.Find("Plane_CharacterInfo/Wrestler_ShortName").GetComponent<UILabel>().text, SaveData.story_data.m_pc.wrestlerParam.nickName);
		Press(KeyCode.X);
		Press(KeyCode.X);
		RunUntil(() => scp.m_StoryOption == null);
		Press(KeyCode.Return);
		RunUntil(() => StoryScpWork.m_scp_name == "2" && scp == null);
		Assert.Empty(exceptions);
	}

	// The back log (the scene the script screen adds on its back log key, built here on its own):
	// its sheet lists the logged messages, the last one at the bottom.
	[Fact]
	public void BackLogListsTheLoggedMessages()
	{
		SaveData.story_work.NewStart();
		List<StoryWork.ScpMsgLog> log = new List<StoryWork.ScpMsgLog> {
			new StoryWork.ScpMsgLog("", "First.", new List<int>()),
			new StoryWork.ScpMsgLog("", "Second.", new List<int>()),
		};
		StoryBackLog.SetBackLogText(log);
		SceneManager.LoadScene("Scene_BackLog");
		FrameLoop.Step();
		new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
		new GameObject("Canvas").AddComponent<Canvas>();
		new GameObject("BackLog").AddComponent<StoryBackLog>();
		FrameLoop.Run(5);
		List<string> rows = new List<string>();
		foreach (TextMesh text in GameObject.Find("Canvas").GetComponentsInChildren<TextMesh>())
			if (text.name == "TextMesh" && !string.IsNullOrEmpty(text.text)) rows.Add(text.text);
		Assert.Equal(new[] { "First.", "Second." }, rows.FindAll(r => r.Trim().Length > 0).ToArray());
		Assert.Empty(exceptions);
	}

	// The script screen's scene: its cameras, the guide and the script runner.
	static StoryScp BuildScpScene()
	{
		GameObject manager = BuildStoryScene();
		Spawn("UI_NocapCamera", ": Camera");
		return manager.AddComponent<StoryScp>();
	}

	// The save screen opens on its four buttons: Save opens the save list, whose new-save row
	// (submitted as the event system's input module does) writes the story to a new slot; then
	// Continue hands on to the story's next step.
	[Fact]
	public void SaveScreenSavesAndContinuesTheStory()
	{
		SaveData.story_work.NewStart();
		new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
		Scene_StorySave save = BuildStoryScene().AddComponent<Scene_StorySave>();
		RunUntil(() => save.enabled && UnityEngine.Object.FindObjectOfType<ScenarioClearRate>() != null && !Fade.GetInst().IsFade());
		Assert.Equal(4, UnityEngine.Object.FindObjectsOfType<ButtonSelect>().Length);

		Press(KeyCode.Return);
		RunUntil(() => Opened<StorySaveWindow>());
		StorySaveListItem newSave = UnityEngine.Object.FindObjectOfType<StorySaveListItem>();
		Assert.Equal(-1, newSave.SaveID);
		newSave.GetComponent<StoryUIEventHandler>().OnSubmit(new UnityEngine.EventSystems.BaseEventData(UnityEngine.EventSystems.EventSystem.current));
		Assert.Single(SaveData.story_work.GetScpDataList());
		FrameLoop.Run(5);

		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		RunUntil(() => SceneManager.GetActiveScene().name == "Scene_StoryScp");
		Assert.Equal("1", StoryScpWork.m_scp_name);
		Assert.Empty(exceptions);
	}

	// The sequel (the main menu's button once a route is cleared): its unit, popularity and
	// difficulty dialogs start it on the chosen unit's route with the preset experience turned into
	// levels by the training tables; the route's script runs, then its fight step sets the story
	// match up and hands on to the battle setting, whose match part starts the Match scene with the
	// story match's own rules; the match is played and its result goes back to the flowchart, whose
	// training after the match (its drill paid from the points won, its skill from the sequel's
	// starting experience) ends the route.
	[Fact]
	public void SequelStartsTrainedAndItsStoryMatchIsPlayedThenTrainedFor()
	{
		SaveData.inst.optionSettings.isSkipEntranceScene = true;	// the player's "Ring Entrance Skip"
		SaveData.story_work.ScpRootClear();
		Scene_StoryMainMenu menu = BuildStoryScene().AddComponent<Scene_StoryMainMenu>();
		RunUntil(() => menu.enabled && UnityEngine.Object.FindObjectOfType<ScenarioClearRate>() != null && !Fade.GetInst().IsFade());
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		RunUntil(() => Waiting<DialogUnitSelect>());
		Press(KeyCode.Return);
		RunUntil(() => Waiting<DialogPopularSelect>());
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		RunUntil(() => Waiting<DialogDifficultySelect>());
		Press(KeyCode.Return);
		RunUntil(() => SceneManager.GetActiveScene().name == "Scene_StoryScp");
		Assert.Equal(StoryWork.ROUTE.MAIN_FORCE, SaveData.story_data.m_route);
		Assert.Equal((byte)50, SaveData.story_data.m_pop_point);
		Assert.Equal("32", StoryScpWork.m_scp_name);
		for (int i = 0; i < 39; i++)
		{
			int level = StoryTrainingData.GetLevelFromIndex((StoryTrainingData.Param)i);
			Assert.InRange(level, 0, StoryTrainingData.m_ParamMaxLevel[i]);
		}

		BuildScpScene();
		RunUntil(() => SceneManager.GetActiveScene().name == "Scene_BattleSetting");
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		Assert.Equal(0, ms.storyMatchID);
		Assert.Equal(WrestlerID.StoryPlayer, ms.matchWrestlerInfo[0].wrestlerID);
		Assert.Equal(PadPort.Pad1, ms.matchWrestlerInfo[0].assignedPad);
		Assert.Equal((WrestlerID)1, ms.matchWrestlerInfo[4].wrestlerID);
		Assert.False(ms.matchWrestlerInfo[1].entry);
		Assert.Equal(10, ms.MatchTime);
		Assert.Equal(GlobalParam.BattleMode.OneNightMatch, GlobalParam.m_BattleMode);

		// Menu_BattleSetting.SetStoryModeData: the story's entrants fill the screen's slots.
		SceneManager.LoadScene("Scene_BattleSetting");
		FrameLoop.Step();
		for (int i = 0; i < 8; i++)
		{
			MatchWrestlerInfo info = ms.matchWrestlerInfo[i];
			if (info.entry)
				GlobalParam.Set_WrestlerData(i, (MenuPadKind)((int)info.assignedPad == 0 ? 1 : 0), info.wrestlerID, false, info.costume_no, info.HP, info.SP, info.HP_Neck, info.HP_Arm, info.HP_Waist, info.HP_Leg);
			else
				GlobalParam.Set_WrestlerData(i, MenuPadKind.Invalid, WrestlerID.Invalid, false, 0, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue);
		}
		new GameObject("Dialog_BattleLocation").AddComponent<Dialog_BattleLocation>().SelectMatch();
		FrameLoop.Step();

		Assert.Equal("Match", SceneManager.GetActiveScene().name);
		Assert.Equal(0, ms.storyMatchID);
		Assert.Equal(10, ms.MatchTime);
		Assert.Equal(WrestlerID.StoryPlayer, ms.matchWrestlerInfo[0].wrestlerID);

		// The match is played (the player's pad left alone) to the referee's decision; its result
		// goes to the story, and the result screen (its earned points clicked through) hands on to
		// the flowchart, whose route ends.
		SaveData.story_work.m_fight_result = StoryWork.FIGHT_RESULT.DRAW_NG;
		MatchMain mm = MatchJobsTests.MatchScene<MatchMain>();
		for (int f = 0; f < 30000 && !mm.isMatchEnd && exceptions.Count == 0; f++) FrameLoop.Step();
		Assert.True(mm.isMatchEnd, string.Join("\n", exceptions));
		for (int f = 0; f < 3000 && SceneManager.GetActiveScene().name == "Match"; f++) FrameLoop.Step();
		Assert.Equal("Scene_Result", SceneManager.GetActiveScene().name);
		Assert.NotEqual(StoryWork.FIGHT_RESULT.DRAW_NG, SaveData.story_work.m_fight_result);
		JobsTests.ResultScreen("Scene_StoryTraining", KeyCode.Z, KeyCode.Z, KeyCode.Z);
		Assert.True(SaveData.story_data.m_pop_point > 50);
		Assert.Equal(0, SaveData.story_work.m_prog_fight[0]);

		// The training after the match opens on its eight buttons and the training panel.
		int won = SaveData.story_work.m_data.m_tra_point;
		Assert.True(won > 0);
		GameObject manager = BuildStoryScene();
		GameObject.Find("Guide").transform.parent = GameObject.Find("UI_Root").transform;
		Scene_StoryTraining training = manager.AddComponent<Scene_StoryTraining>();
		RunUntil(() => training.enabled && Opened<StoryTraining>() && !Fade.GetInst().IsFade());
		Assert.Equal(15, UnityEngine.Object.FindObjectsOfType<StoryTrainingItem>().Length);

		// A drill: the first button opens the training panel, whose first menu runs, paid from the
		// points the match won; its result rows are clicked through and the experience lands.
		int exp = SaveData.story_work.m_data.m_exp[0];
		Press(KeyCode.Return);
		Press(KeyCode.Return);
		RunUntil(() => UnityEngine.Object.FindObjectOfType<StoryTrainingExec>() != null);
		for (int i = 0; i < 50 && UnityEngine.Object.FindObjectOfType<StoryTrainingExec>() != null && exceptions.Count == 0; i++)
		{
			Press(KeyCode.Return);
			FrameLoop.Run(10);
		}
		StoryTraining panel = UnityEngine.Object.FindObjectOfType<StoryTraining>();
		RunUntil(() => typeof(StoryTraining).GetField("m_Mode", Any).GetValue(panel).ToString() == "Menu");
		Assert.True(SaveData.story_work.m_data.m_tra_point < won);
		Assert.True(SaveData.story_work.m_data.m_exp[0] > exp);
		exp = SaveData.story_work.m_data.m_exp[0];
		Press(KeyCode.X);

		// A skill: the sixth button opens the skill panel; its criticals list offers the second
		// critical for the experience it costs (the sequel's starting experience pays it), the learn
		// dialog's OK learns it (through the white fade and its picture) and it becomes the
		// player's critical.
		Press(KeyCode.UpArrow);
		Press(KeyCode.UpArrow);
		Press(KeyCode.UpArrow);
		Press(KeyCode.Return);
		RunUntil(() => Opened<StoryTrainingSkill>());
		Press(KeyCode.Return);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		RunUntil(() => UnityEngine.Object.FindObjectOfType<StoryTrainingSkillDialog>() != null);
		Press(KeyCode.RightArrow);
		Press(KeyCode.Return);
		RunUntil(() => UnityEngine.Object.FindObjectOfType<StoryTrainingSkillGet>() != null && !Fade.GetInst().IsFade());
		Press(KeyCode.Return);
		Assert.Equal((CriticalTypeEnum)1, SaveData.story_data.m_pc.wrestlerParam.criticalType);
		Assert.True(SaveData.story_data.m_pc.storyWrestlerGrowthInfo.criticalType[1]);
		Assert.Equal(exp - StoryTrainingData.m_CriticalExp[1], SaveData.story_work.m_data.m_exp[0]);
		// Back to the panel's menu, down past the special skills' list to its Exit.
		Press(KeyCode.X);
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		RunUntil(() => UnityEngine.Object.FindObjectOfType<StoryTrainingSkill>() == null);

		// The last button ends the training, and the route ends with it.
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		RunUntil(() => SceneManager.GetActiveScene().name == "Scene_StoryMainMenu");
		Assert.Empty(exceptions);
	}
}
