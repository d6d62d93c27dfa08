using System;
using System.Collections.Generic;
using System.IO;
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
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
		Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
	}

	// What the entry scenes hold for the entry dialog (Dialog_WrestlerSelect_Multi): the root its
	// list box opens under, and the players, ring and layering its portraits draw with.
	static void PlaceDialogRoots()
	{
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
		List<string> played = new List<string>();
		while (SceneManager.GetActiveScene().name == "Scene_TournamentPlay" && played.Count < 3)
		{
			CompetitionScreens.Open<Menu_Tournament_Play>(CompetitionScreens.PlayMenu);
			FrameLoop.Run(30);
			CompetitionScreens.Press(KeyCode.Z);
			CompetitionScreens.RunTo("Match");
			played.Add(CompetitionScreens.EndMatch());
			CompetitionScreens.Result<Menu_Result>(CompetitionScreens.ResultPlates());
		}
		Assert.Equal(new[] { slots[0].wrestler_idx0 + "v" + slots[1].wrestler_idx0, slots[1].wrestler_idx0 + "v" + slots[2].wrestler_idx0 }, played.ToArray());
		Assert.Equal("Scene_Victory", SceneManager.GetActiveScene().name);
	}
}
