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

	// The sequel (the main menu's NewGame_Sequel, after the unit, popularity and difficulty dialogs)
	// starts on the chosen unit's route with the preset experience turned into levels by the
	// training tables; the route's flowchart plays its script, then its fight step sets the story
	// match up and hands on to the battle setting, whose match part starts the Match scene.
	[Fact]
	public void SequelStartsTrainedAndItsFlowchartSetsUpAStoryMatch()
	{
		SaveData.story_work.SecondStart(StoryWork.ROUTE.MAIN_FORCE);
		for (int i = 0; i < 39; i++)
		{
			int level = StoryTrainingData.GetLevelFromIndex((StoryTrainingData.Param)i);
			Assert.InRange(level, 0, StoryTrainingData.m_ParamMaxLevel[i]);
		}

		Assert.Equal("Scene_StoryScp", Scene_StoryMain.GetNext());
		Assert.Equal("Scene_BattleSetting", Scene_StoryMain.GetNext());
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
		Assert.Equal(WrestlerID.StoryPlayer, ms.matchWrestlerInfo[0].wrestlerID);
		Assert.Empty(exceptions);
	}
}
