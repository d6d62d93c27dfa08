using System.Collections.Generic;
using System.IO;
using UnityEngine;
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
		GameObject boot = new GameObject("ResidentObj");
		boot.SetActive(false);
		SaveData.inst = boot.AddComponent<SaveData>();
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
