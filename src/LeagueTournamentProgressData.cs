/*
 * Saves and restores the in-progress tournament and open league state as one binary file beside
 * the game's data folder. Save_ProgressData increments
 * SaveData.inst.leagueTournamentSaveDataIdentifier, writes a header carrying that value, writes
 * the tournament, league, final league, final tournament, match settings and com-skip flags in a
 * fixed order, then saves SaveData itself. Loading reads the header first and rejects the file
 * when its mark, version or identifier does not match, so a progress file paired with a different
 * main save counts as stale; the body is then read by a per-version function from
 * saveDataLoadFuncTbl. Every Write_ helper has a Read_ counterpart that must consume exactly the
 * same fields in the same order. The DLC and edit-wrestler checks inspect the already loaded
 * GlobalParam.TournamentData and LeagueController.OpenLeague_Data, not the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Result of Read_ProgressSaveDataHeader: isValid is true only when the leading mark matched, and
/// ver and the identifier are filled only in that case, so after a mismatch they stay 0.
/// </summary>
public class ProgressSaveDataHeader
{
	public bool isValid;
	public int ver;
	public uint leagueTournamentSaveDataIdentifier;
}

public class LeagueTournamentProgressData
{
	public enum ProgressDataMod
	{
		None = 0,
		Deleted = 1,
		Modified = 2
	}

	/// <summary>
	/// Matches the version literal written by Write_ProgressSaveDataHeader and the upper bound that
	/// ReadProgressData checks.
	/// </summary>
	private const int ProgressSaveDataVer = 1;

	/// <summary>
	/// Same file name that GetFilePath places one folder above Application.dataPath.
	/// </summary>
	public const string Save_Progress_FileName = "fpw_progressdata.dat";

	/// <summary>
	/// Header mark: Write_ProgressSaveDataHeader writes -1 as the first Int32, and
	/// Read_ProgressSaveDataHeader treats any other first value as no valid header.
	/// </summary>
	private const int ValidProgressSaveDataIdentifier = -1;

	/// <summary>
	/// Body reader for one file version; it receives the reader positioned just after the header
	/// and returns true once the body is read.
	/// </summary>
	public delegate bool SaveDataLoadFunc(BinaryReader reader);

	/// <summary>
	/// Indexed by header version: entry 0 reads version 0 bodies and entry 1 reads the current
	/// layout. ReadProgressData range-checks ver before indexing, so a new version needs both a new
	/// entry here and a raised bound there.
	/// </summary>
	public static LeagueTournamentProgressData.SaveDataLoadFunc[] saveDataLoadFuncTbl =
	{
		ReadProgressData_0,
		ReadProgressData_1
	};

	private static byte[] _preload_progressData = null;

	/// <summary>
	/// Header from the last ReadProgressData call; Write_ProgressSaveDataHeader also stamps the
	/// current identifier into it before writing.
	/// </summary>
	public static ProgressSaveDataHeader progressSaveDataHeader = new ProgressSaveDataHeader();

	/// <summary>
	/// Used by Delete_ProgressData to reset tournament state before the replacement file is
	/// written.
	/// </summary>
	private static void Init_ProgressData()
	{
		GlobalParam.Tournament_Init();
	}

	/// <summary>
	/// Deletes the file and at once writes a new one, so after this call a progress file still
	/// exists, holding reset tournament state and a new identifier. File.Delete does not throw when
	/// the file is already missing.
	/// </summary>
	public static void Delete_ProgressData()
	{
		string filePath = GetFilePath();
		File.Delete(filePath);
		Init_ProgressData();
		Save_ProgressData();
	}

	/// <summary>
	/// Returns true when a registered tournament entry holds a wrestler that
	/// IsIncludedInvalidWrestler_RegardingDLC flags, or when the tournament belt is a preset belt
	/// failing DataBase.CheckValidation_DLCBelt. With no valid tournament save or no RegistData it
	/// returns false without looking further.
	/// </summary>
	public static bool IsIncludedInvalidWrestlerInTournamentProgressData()
	{
		SaveData instance = SaveData.inst;
		TOURNAMENT_DATA tournamentData = GlobalParam.TournamentData;
		if (!tournamentData.isValidSaveData_Tournament)
		{
			return false;
		}

		if (tournamentData.RegistData == null)
		{
			return false;
		}

		// Walks all 32 RegistData slots and stops at the first flagged one.
		for (int i = 0; i < 32; i++)
		{
			if (tournamentData.RegistData[i].IsIncludedInvalidWrestler_RegardingDLC())
			{
				return true;
			}
		}

		// Belt_No_Tournament indexes SaveData.inst.titleMatch_Data; a negative or out-of-range
		// value skips the belt check, and belts whose presetBeltID is PresetBeltID.Edit are not
		// checked.
		if (tournamentData.Belt_No_Tournament >= 0 && tournamentData.Belt_No_Tournament < instance.titleMatch_Data.Count)
		{
			TitleMatch_Data titleMatch_Data = instance.titleMatch_Data[tournamentData.Belt_No_Tournament];
			if (titleMatch_Data.presetBeltID != PresetBeltID.Edit && !DataBase.CheckValidation_DLCBelt(titleMatch_Data.presetBeltID))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// League counterpart of the tournament check: scans the first-stage entries of every block,
	/// then the league belt, and returns false the same way for invalid or missing data.
	/// </summary>
	public static bool IsIncludedInvalidWrestlerInLeagueProgressData()
	{
		SaveData instance = SaveData.inst;
		OPENLEAGUE_DATA openLeague_Data = LeagueController.OpenLeague_Data;
		if (!openLeague_Data.isValidSaveData_League)
		{
			return false;
		}

		if (openLeague_Data.entryData == null)
		{
			return false;
		}

		// entryData[0] holds the first-stage league entries; the final league entries in
		// entryData[1] are not scanned here.
		if (openLeague_Data.entryData[0] == null)
		{
			return false;
		}

		// Each block row is scanned up to GetMaxEntryPerBlock entries, the same width Write_League
		// uses; a null block row is skipped, not treated as invalid.
		int maxEntryPerBlock = LeagueController.GetMaxEntryPerBlock();
		for (int i = 0; i < openLeague_Data.Block_Num; i++)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] blockEntries = openLeague_Data.entryData[0][i];
			if (blockEntries == null)
			{
				continue;
			}

			for (int j = 0; j < maxEntryPerBlock; j++)
			{
				if (blockEntries[j].IsIncludedInvalidWrestler_RegardingDLC())
				{
					return true;
				}
			}
		}

		if (openLeague_Data.Belt_No_League >= 0 && openLeague_Data.Belt_No_League < instance.titleMatch_Data.Count)
		{
			TitleMatch_Data titleMatch_Data = instance.titleMatch_Data[openLeague_Data.Belt_No_League];
			if (titleMatch_Data.presetBeltID != PresetBeltID.Edit && !DataBase.CheckValidation_DLCBelt(titleMatch_Data.presetBeltID))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Returns true when any of the 32 tournament entries is flagged by
	/// IsIncludedEditWrestler_NotExists; unlike the DLC check, the belt is not examined.
	/// </summary>
	public static bool IsIncludedEditWrestler_NotExists_InTournamentProgressData()
	{
		TOURNAMENT_DATA tournamentData = GlobalParam.TournamentData;
		if (!tournamentData.isValidSaveData_Tournament)
		{
			return false;
		}

		if (tournamentData.RegistData == null)
		{
			return false;
		}

		for (int i = 0; i < 32; i++)
		{
			if (tournamentData.RegistData[i].IsIncludedEditWrestler_NotExists())
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// League version of the edit-wrestler check over the entryData[0] blocks; null block rows are
	/// skipped and the final league entries in entryData[1] are not examined.
	/// </summary>
	public static bool IsIncludedEditWrestler_NotExists_InLeagueProgressData()
	{
		OPENLEAGUE_DATA openLeague_Data = LeagueController.OpenLeague_Data;
		if (!openLeague_Data.isValidSaveData_League)
		{
			return false;
		}

		if (openLeague_Data.entryData == null)
		{
			return false;
		}

		if (openLeague_Data.entryData[0] == null)
		{
			return false;
		}

		int maxEntryPerBlock = LeagueController.GetMaxEntryPerBlock();
		for (int i = 0; i < openLeague_Data.Block_Num; i++)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] blockEntries = openLeague_Data.entryData[0][i];
			if (blockEntries == null)
			{
				continue;
			}

			for (int j = 0; j < maxEntryPerBlock; j++)
			{
				if (blockEntries[j].IsIncludedEditWrestler_NotExists())
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Writes the whole progress file, replacing any earlier one because FileMode.Create truncates.
	/// Uninitialised tournament or league state is initialised first so the writers have state to
	/// serialise, and the league work area is set up again when entryData[0] is null because
	/// Write_League indexes it directly.
	/// </summary>
	public static void Save_ProgressData()
	{
		string filePath = GetFilePath();
		FileStream fileStream = null;
		if (!GlobalParam.TournamentData.flg_Initalize)
		{
			GlobalParam.Tournament_Init();
		}

		if (!LeagueController.OpenLeague_Data.flg_Initalize)
		{
			LeagueController.OpenLeague_Init();
			LeagueController.OpenLeague_Init_ScoreWork();
		}

		if (LeagueController.OpenLeague_Data.entryData[0] == null)
		{
			LeagueController.OpenLeague_Init_ScoreWork();
		}

		// Incremented before writing: the header carries the new value and SaveData.inst.Save()
		// stores it too, so on the next load both sides match. A progress file left from an older
		// save, or a main save restored without its progress file, leaves the two values apart and
		// loading rejects the file. Example: identifier 41 becomes 42 in both places.
		SaveData.inst.leagueTournamentSaveDataIdentifier++;
		try
		{
			fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);
			BinaryWriter writer = new BinaryWriter(fileStream);
			WriteProgressData(writer);
			// Runs after the progress body is written, so if WriteProgressData throws, this call
			// does not save the main data.
			SaveData.inst.Save();
			fileStream.Close();
		}
		catch (Exception)
		{
			if (fileStream != null)
			{
				fileStream.Close();
			}
		}
	}

	/// <summary>
	/// Reads only the header, which as a side effect loads both validity flags and both belt
	/// numbers into the global data, then reports the flag for the requested mode. A mismatched
	/// identifier clears both flags, so a stale file counts as invalid for tournament and league
	/// alike. The local variable shadows the static progressSaveDataHeader, which this path leaves
	/// untouched.
	/// </summary>
	private static bool _CheckProgress_ProgressData(BinaryReader reader, GlobalParam.TournamentOrLeague mode)
	{
		ProgressSaveDataHeader progressSaveDataHeader = Read_ProgressSaveDataHeader(reader);
		if (!progressSaveDataHeader.isValid)
		{
			return false;
		}

		if (progressSaveDataHeader.leagueTournamentSaveDataIdentifier != SaveData.inst.leagueTournamentSaveDataIdentifier)
		{
			GlobalParam.TournamentData.isValidSaveData_Tournament = false;
			LeagueController.OpenLeague_Data.isValidSaveData_League = false;
			return false;
		}

		if (mode == GlobalParam.TournamentOrLeague.Tournament)
		{
			return GlobalParam.TournamentData.isValidSaveData_Tournament;
		}

		return LeagueController.OpenLeague_Data.isValidSaveData_League;
	}

	/// <summary>
	/// Resets both global belt numbers to -1 before anything else, even when the file is missing.
	/// Returns false for a missing file, an unreadable or short file, a wrong mark or a stale
	/// identifier; the header version is not checked on this path.
	/// </summary>
	public static bool IsProgressSaveDataValid(GlobalParam.TournamentOrLeague mode)
	{
		GlobalParam.g_Tournament_BeltNo = -1;
		GlobalParam.g_OpenLeague_BeltNo = -1;
		string filePath = GetFilePath();
		if (!File.Exists(filePath))
		{
			return false;
		}

		FileStream fileStream = null;
		try
		{
			fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
			BinaryReader reader = new BinaryReader(fileStream);
			bool result = _CheckProgress_ProgressData(reader, mode);
			fileStream.Close();
			return result;
		}
		catch (Exception)
		{
			if (fileStream != null)
			{
				fileStream.Close();
			}

			return false;
		}
	}

	/// <summary>
	/// Resolves to the folder one level above Application.dataPath, outside the data folder itself.
	/// </summary>
	public static string GetFilePath()
	{
		return Application.dataPath + "/../fpw_progressdata.dat";
	}

	/// <summary>
	/// Checks existence only; the contents are validated later by ReadProgressData.
	/// </summary>
	public static bool Check_ProgressData()
	{
		string filePath = GetFilePath();
		if (!File.Exists(filePath))
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Resets tournament and league state with the two Initalize calls before reading, so fields a
	/// rejected or truncated file never reaches keep what those calls set. The boolean from
	/// ReadProgressData is not passed on, and exceptions such as EndOfStreamException are absorbed.
	/// </summary>
	public static void Load_ProgressData()
	{
		if (!Check_ProgressData())
		{
			return;
		}

		GlobalParam.Tournament_Initalize();
		LeagueController.OpenLeague_Initalize();
		FileStream fileStream = null;
		try
		{
			string filePath = GetFilePath();
			fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
			BinaryReader reader = new BinaryReader(fileStream);
			ReadProgressData(reader);
			fileStream.Close();
		}
		catch (Exception)
		{
			if (fileStream != null)
			{
				fileStream.Close();
			}
		}
	}

	/// <summary>
	/// Layout: Int32 mark -1, Int32 version 1, UInt32 identifier, two one-byte booleans and two
	/// Int32 belt numbers, 22 bytes in all. Read_ProgressSaveDataHeader reads the same sequence.
	/// </summary>
	private static void Write_ProgressSaveDataHeader(BinaryWriter writer)
	{
		ProgressSaveDataHeader progressSaveDataHeader = LeagueTournamentProgressData.progressSaveDataHeader;
		progressSaveDataHeader.leagueTournamentSaveDataIdentifier = SaveData.inst.leagueTournamentSaveDataIdentifier;
		// These literals go through the int overload, so each takes four bytes.
		writer.Write(-1);
		writer.Write(1);
		writer.Write(progressSaveDataHeader.leagueTournamentSaveDataIdentifier);
		writer.Write(GlobalParam.TournamentData.isValidSaveData_Tournament);
		writer.Write(LeagueController.OpenLeague_Data.isValidSaveData_League);
		writer.Write(GlobalParam.TournamentData.Belt_No_Tournament);
		writer.Write(LeagueController.OpenLeague_Data.Belt_No_League);
	}

	/// <summary>
	/// Reads the first Int32, and only when it is the -1 mark does it read the remaining header
	/// fields, writing the flags and belt numbers straight into GlobalParam.TournamentData and
	/// LeagueController.OpenLeague_Data. With any other mark it consumes four bytes and isValid
	/// stays false.
	/// </summary>
	private static ProgressSaveDataHeader Read_ProgressSaveDataHeader(BinaryReader Reader)
	{
		ProgressSaveDataHeader progressSaveDataHeader = new ProgressSaveDataHeader();
		int headerMark = Reader.ReadInt32();
		if (headerMark == -1)
		{
			progressSaveDataHeader.isValid = true;
			progressSaveDataHeader.ver = Reader.ReadInt32();
			progressSaveDataHeader.leagueTournamentSaveDataIdentifier = Reader.ReadUInt32();
			GlobalParam.TournamentData.isValidSaveData_Tournament = Reader.ReadBoolean();
			LeagueController.OpenLeague_Data.isValidSaveData_League = Reader.ReadBoolean();
			GlobalParam.TournamentData.Belt_No_Tournament = Reader.ReadInt32();
			LeagueController.OpenLeague_Data.Belt_No_League = Reader.ReadInt32();
		}

		return progressSaveDataHeader;
	}

	/// <summary>
	/// Writes scalar settings and the name as a length-prefixed string, then 32 match cards of four
	/// Int32s and a boolean each (17 bytes per card, 544 in total), then 32 registration records
	/// through their own Write. Read_Tournament must mirror this order exactly.
	/// </summary>
	private static void Write_Tournament(BinaryWriter writer)
	{
		TOURNAMENT_DATA tournamentData = GlobalParam.TournamentData;
		writer.Write(tournamentData.flg_AutoProgress);
		writer.Write((int)tournamentData.GroupType);
		writer.Write(tournamentData.FrameCount);
		writer.Write(tournamentData.Progress);
		writer.Write((int)tournamentData.battle_rule);
		writer.Write(tournamentData.tournament_name);
		for (int i = 0; i < 32; i++)
		{
			writer.Write(tournamentData.Match_Card[i].Slot_Blue);
			writer.Write(tournamentData.Match_Card[i].Slot_Red);
			writer.Write(tournamentData.Match_Card[i].winnerEntryIdx);
			writer.Write(tournamentData.Match_Card[i].flg_Finish);
			writer.Write(tournamentData.Match_Card[i].Entry_Cnt);
		}

		for (int j = 0; j < 32; j++)
		{
			tournamentData.RegistData[j].Write(writer);
		}
	}

	/// <summary>
	/// Writes league scalars, then first-stage entries for Block_Num blocks of GetMaxEntryPerBlock
	/// records each, then four square result grids of that width, then four ranking-group lists.
	/// Block_Num and the width decide how much data follows, so a different value at load time
	/// shifts every later field.
	/// </summary>
	private static void Write_League(BinaryWriter writer)
	{
		OPENLEAGUE_DATA openLeague_Data = LeagueController.OpenLeague_Data;
		int maxEntryPerBlock = LeagueController.GetMaxEntryPerBlock();
		writer.Write(openLeague_Data.flg_FinalTournament);
		writer.Write(openLeague_Data.flg_AutoProgress);
		writer.Write(openLeague_Data.flg_AutoProgress_FT);
		writer.Write(openLeague_Data.flg_FinalLeague);
		writer.Write((int)openLeague_Data.GroupType);
		writer.Write(openLeague_Data.FrameCount);
		writer.Write((int)openLeague_Data.battle_rule);
		writer.Write(openLeague_Data.Block_Num);
		writer.Write(openLeague_Data.FinalMatch_EntryNum);
		writer.Write((int)openLeague_Data.currentBlock);
		writer.Write((int)openLeague_Data.pointMode);
		writer.Write(openLeague_Data.league_name);
		for (int i = 0; i < openLeague_Data.Block_Num; i++)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] blockEntries = openLeague_Data.entryData[0][i];
			for (int j = 0; j < maxEntryPerBlock; j++)
			{
				blockEntries[j].Write(writer);
			}
		}

		// Grids are written row by row as Int32 casts; with a width of 8, for example, each grid
		// is 64 values and the four grids 256, all four written whatever Block_Num is.
		for (int k = 0; k < 4; k++)
		{
			for (int l = 0; l < maxEntryPerBlock; l++)
			{
				for (int m = 0; m < maxEntryPerBlock; m++)
				{
					writer.Write((int)openLeague_Data.matchResult[0][k][l, m]);
				}
			}
		}

		// Each ranking entry is written as a group count, then for each group its member count and
		// members, so Read_League can rebuild lists of any size. Example: groups {3,5} and {1}
		// give 2, 2, 3, 5, 1, 1.
		for (int n = 0; n < 4; n++)
		{
			List<List<int>> groups = openLeague_Data.rankingGroup[n];
			writer.Write(groups.Count);
			foreach (List<int> group in groups)
			{
				writer.Write(group.Count);
				foreach (int member in group)
				{
					writer.Write(member);
				}
			}
		}
	}

	/// <summary>
	/// Same shape as the first-stage part of Write_League but from index 1 of entryData and
	/// matchResult, followed by four start flags and the active block.
	/// </summary>
	private static void Write_FinalLeague(BinaryWriter writer)
	{
		OPENLEAGUE_DATA openLeague_Data = LeagueController.OpenLeague_Data;
		int maxEntryPerBlock = LeagueController.GetMaxEntryPerBlock();
		for (int i = 0; i < openLeague_Data.Block_Num; i++)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] blockEntries = openLeague_Data.entryData[1][i];
			for (int j = 0; j < maxEntryPerBlock; j++)
			{
				blockEntries[j].Write(writer);
			}
		}

		for (int k = 0; k < 4; k++)
		{
			for (int l = 0; l < maxEntryPerBlock; l++)
			{
				for (int m = 0; m < maxEntryPerBlock; m++)
				{
					writer.Write((int)openLeague_Data.matchResult[1][k][l, m]);
				}
			}
		}

		for (int n = 0; n < 4; n++)
		{
			writer.Write(openLeague_Data.FL_flg_Start[n]);
		}

		writer.Write((int)openLeague_Data.FL_ActiveBlock);
	}

	/// <summary>
	/// FT_type is written first because the reader needs it to size the slot, issue and
	/// registration arrays. All 16 match cards are written, while the later arrays use
	/// Calc_OpenLeague_FinalGame_Size(FT_type) entries.
	/// </summary>
	private static void Write_FinalTournament(BinaryWriter writer)
	{
		OPENLEAGUE_DATA openLeague_Data = LeagueController.OpenLeague_Data;
		writer.Write((int)openLeague_Data.FT_type);
		// Read_FinalTournament makes the same call at the same point, after FT_type is known.
		LeagueController.Set_OpenLeague_FinalGame_CreateWorkArea(false);
		for (int i = 0; i < 16; i++)
		{
			writer.Write(openLeague_Data.FT_Match_Card[i].Slot_Blue);
			writer.Write(openLeague_Data.FT_Match_Card[i].Slot_Red);
			writer.Write(openLeague_Data.FT_Match_Card[i].winnerEntryIdx);
			writer.Write(openLeague_Data.FT_Match_Card[i].flg_Finish);
			writer.Write(openLeague_Data.FT_Match_Card[i].Entry_Cnt);
		}

		// Slot and issue values are interleaved per index, and the reader reads them back in
		// pairs.
		for (int j = 0; j < LeagueController.Calc_OpenLeague_FinalGame_Size(openLeague_Data.FT_type); j++)
		{
			writer.Write(openLeague_Data.FT_RegistSlot[j]);
			writer.Write(openLeague_Data.FT_Issue[j]);
		}

		for (int k = 0; k < LeagueController.Calc_OpenLeague_FinalGame_Size(openLeague_Data.FT_type); k++)
		{
			openLeague_Data.FT_RegistData[k].Write(writer);
		}
	}

	/// <summary>
	/// This field order is the version 1 match-setting layout and must match Read_MatchSetting line
	/// for line; enums go out as Int32 and the two-element arrays as index 0, then 1.
	/// </summary>
	private static void Write_MatchSetting(BinaryWriter writer, MatchSetting d)
	{
		writer.Write(d.GameSpeed);
		writer.Write((int)d.VictoryCondition);
		writer.Write(d.RandomSeed);
		writer.Write(d.MatchTime);
		writer.Write((int)d.BattleRoyalKind);
		writer.Write((int)d.arena);
		writer.Write((int)d.ringID);
		writer.Write(d.ComLevel);
		writer.Write((int)d.RefereeID);
		writer.Write((int)d.matchBGM);
		writer.Write(d.ExplosionTime);
		writer.Write((int)d.CriticalRate);
		writer.Write(d.RoundNum);
		writer.Write(d.MatchCnt);
		writer.Write(d.TKOCount);
		writer.Write(d.InitialWeaponNum);
		writer.Write((int)d.leaguePointMode);
		writer.Write(d.missionNo);
		writer.Write((int)d.intrusionRate[0]);
		writer.Write((int)d.intrusionRate[1]);
		writer.Write(d.intrutionCheckHPRate[0]);
		writer.Write(d.intrutionCheckHPRate[1]);
		writer.Write((int)d.intruderWrestlerID[0]);
		writer.Write((int)d.intruderWrestlerID[1]);
		writer.Write(d.intruderCostumeIdx[0]);
		writer.Write(d.intruderCostumeIdx[1]);
		writer.Write(d.isS1Rule);
		writer.Write(d.isFastForwardMatch);
		writer.Write(d.isPlayDemo);
		writer.Write(d.isSkipEntranceScene);
		writer.Write((int)d.entranceSceneMode);
		writer.Write(d.isDisableTimeCount);
		writer.Write(d.isSuppressWinJingle_Blue);
		writer.Write(d.isSuppressWinJingle_Red);
		writer.Write(d.isRopeCheck);
		writer.Write(d.isOutOfRingCount);
		writer.Write(d.isFoulCount);
		writer.Write(d.isCutPlay);
		writer.Write(d.isOverTheTopRopeOn);
		writer.Write(d.isTornadoBattle);
		writer.Write(d.isLumberjack);
		writer.Write(d.isElimination);
		writer.Write(d.is10CountKO);
		writer.Write(d.is3GameMatch);
		writer.Write(d.isReversalOff);
		writer.Write(d.isCarryOverHP);
		writer.Write(d.isPowerCompetitionOff);
		writer.Write(d.isComDelayMode);
		writer.Write(d.comDelayModeTimeOut);
		writer.Write(d.isShowGrappleInputTiming);
		writer.Write(d.storyMatchID);
		writer.Write(d.isExchangeOfStriking);
		writer.Write(d.isShowAtkCol);
		writer.Write(d.isShowLifeGauge);
		writer.Write((int)d.missionDebugOperation);
	}

	/// <summary>
	/// Writes the whole body: header, the two init flags, then each section. This order is the
	/// version 1 layout that ReadProgressData_1 reads; ReadProgressData_0 stops after the final
	/// tournament section.
	/// </summary>
	public static void WriteProgressData(BinaryWriter writer)
	{
		TOURNAMENT_DATA tournamentData = GlobalParam.TournamentData;
		OPENLEAGUE_DATA openLeague_Data = LeagueController.OpenLeague_Data;
		Write_ProgressSaveDataHeader(writer);
		writer.Write(tournamentData.flg_Initalize);
		writer.Write(openLeague_Data.flg_Initalize);
		Write_Tournament(writer);
		Write_League(writer);
		Write_FinalLeague(writer);
		Write_FinalTournament(writer);
		Write_MatchSetting(writer, tournamentData.matchSetting_Tournament);
		Write_MatchSetting(writer, openLeague_Data.matchSetting_League);
		// The com-skip flags come last, and ReadProgressData_1 reads them as the final two bytes.
		writer.Write(tournamentData.isComSkip);
		writer.Write(openLeague_Data.isComSkip);
	}

	/// <summary>
	/// Fills the existing Match_Card and RegistData arrays in place, so they must already exist; in
	/// Load_ProgressData the initialise calls run before this.
	/// </summary>
	private static void Read_Tournament(BinaryReader reader)
	{
		TOURNAMENT_DATA tournamentData = GlobalParam.TournamentData;
		tournamentData.flg_AutoProgress = reader.ReadBoolean();
		tournamentData.GroupType = (TagType)reader.ReadInt32();
		tournamentData.FrameCount = reader.ReadInt32();
		tournamentData.Progress = reader.ReadInt32();
		tournamentData.battle_rule = (MatchType)reader.ReadInt32();
		tournamentData.tournament_name = reader.ReadString();
		for (int i = 0; i < 32; i++)
		{
			tournamentData.Match_Card[i].Slot_Blue = reader.ReadInt32();
			tournamentData.Match_Card[i].Slot_Red = reader.ReadInt32();
			tournamentData.Match_Card[i].winnerEntryIdx = reader.ReadInt32();
			tournamentData.Match_Card[i].flg_Finish = reader.ReadBoolean();
			tournamentData.Match_Card[i].Entry_Cnt = reader.ReadInt32();
		}

		for (int j = 0; j < 32; j++)
		{
			tournamentData.RegistData[j].Read(reader);
		}
	}

	/// <summary>
	/// Besides loading the fields, copies flg_FinalLeague into LeagueController.isFinalLeague.
	/// Block_Num is read before OpenLeague_Init_ScoreWork, the same call Save_ProgressData makes
	/// when entryData[0] is null, and the entry and result loops below then index the work area in
	/// entryData and matchResult.
	/// </summary>
	private static void Read_League(BinaryReader reader)
	{
		OPENLEAGUE_DATA openLeague_Data = LeagueController.OpenLeague_Data;
		openLeague_Data.flg_FinalTournament = reader.ReadBoolean();
		openLeague_Data.flg_AutoProgress = reader.ReadBoolean();
		openLeague_Data.flg_AutoProgress_FT = reader.ReadBoolean();
		openLeague_Data.flg_FinalLeague = reader.ReadBoolean();
		LeagueController.isFinalLeague = openLeague_Data.flg_FinalLeague;
		openLeague_Data.GroupType = (TagType)reader.ReadInt32();
		openLeague_Data.FrameCount = reader.ReadInt32();
		openLeague_Data.battle_rule = (MatchType)reader.ReadInt32();
		openLeague_Data.Block_Num = reader.ReadInt32();
		openLeague_Data.FinalMatch_EntryNum = reader.ReadInt32();
		openLeague_Data.currentBlock = (LeagueBlock)reader.ReadInt32();
		openLeague_Data.pointMode = (LeaguePointMode)reader.ReadInt32();
		openLeague_Data.league_name = reader.ReadString();
		int maxEntryPerBlock = LeagueController.GetMaxEntryPerBlock();
		LeagueController.OpenLeague_Init_ScoreWork();
		for (int i = 0; i < openLeague_Data.Block_Num; i++)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] blockEntries = openLeague_Data.entryData[0][i];
			for (int j = 0; j < maxEntryPerBlock; j++)
			{
				blockEntries[j].Read(reader);
			}
		}

		for (int k = 0; k < 4; k++)
		{
			LeagueController.OPENLEAGUE_RESULT[,] results = openLeague_Data.matchResult[0][k];
			for (int l = 0; l < maxEntryPerBlock; l++)
			{
				for (int m = 0; m < maxEntryPerBlock; m++)
				{
					results[l, m] = (LeagueController.OPENLEAGUE_RESULT)reader.ReadInt32();
				}
			}
		}

		// Each ranking list is cleared before being rebuilt, so nothing from earlier state
		// survives; the post-decrement loops run exactly count times, and a count of 0 or less
		// adds nothing.
		for (int n = 0; n < 4; n++)
		{
			openLeague_Data.rankingGroup[n].Clear();
			for (int groupCount = reader.ReadInt32(); groupCount-- > 0;)
			{
				List<int> group = new List<int>();
				for (int memberCount = reader.ReadInt32(); memberCount-- > 0;)
				{
					group.Add(reader.ReadInt32());
				}

				openLeague_Data.rankingGroup[n].Add(group);
			}
		}
	}

	/// <summary>
	/// Reads the final-league entries and result grids into index 1, then the four start flags and
	/// the active block, mirroring Write_FinalLeague.
	/// </summary>
	private static void Read_FinalLeague(BinaryReader reader)
	{
		OPENLEAGUE_DATA openLeague_Data = LeagueController.OpenLeague_Data;
		int maxEntryPerBlock = LeagueController.GetMaxEntryPerBlock();
		for (int i = 0; i < openLeague_Data.Block_Num; i++)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] blockEntries = openLeague_Data.entryData[1][i];
			for (int j = 0; j < maxEntryPerBlock; j++)
			{
				blockEntries[j].Read(reader);
			}
		}

		for (int k = 0; k < 4; k++)
		{
			for (int l = 0; l < maxEntryPerBlock; l++)
			{
				for (int m = 0; m < maxEntryPerBlock; m++)
				{
					openLeague_Data.matchResult[1][k][l, m] = (LeagueController.OPENLEAGUE_RESULT)reader.ReadInt32();
				}
			}
		}

		for (int n = 0; n < 4; n++)
		{
			openLeague_Data.FL_flg_Start[n] = reader.ReadBoolean();
		}

		openLeague_Data.FL_ActiveBlock = (LeagueBlock)reader.ReadInt32();
	}

	/// <summary>
	/// Reads FT_type first, then the 16 cards; the slot, issue and registration arrays are then
	/// reallocated at the size Calc_OpenLeague_FinalGame_Size gives for that type, replacing the
	/// arrays already there.
	/// </summary>
	private static void Read_FinalTournament(BinaryReader reader)
	{
		OPENLEAGUE_DATA openLeague_Data = LeagueController.OpenLeague_Data;
		openLeague_Data.FT_type = (LeagueController.FINAL_TOURNAMENT_TYPE)reader.ReadInt32();
		LeagueController.Set_OpenLeague_FinalGame_CreateWorkArea(false);
		for (int i = 0; i < 16; i++)
		{
			openLeague_Data.FT_Match_Card[i].Slot_Blue = reader.ReadInt32();
			openLeague_Data.FT_Match_Card[i].Slot_Red = reader.ReadInt32();
			openLeague_Data.FT_Match_Card[i].winnerEntryIdx = reader.ReadInt32();
			openLeague_Data.FT_Match_Card[i].flg_Finish = reader.ReadBoolean();
			openLeague_Data.FT_Match_Card[i].Entry_Cnt = reader.ReadInt32();
		}

		int finalSize = LeagueController.Calc_OpenLeague_FinalGame_Size(openLeague_Data.FT_type);
		openLeague_Data.FT_RegistSlot = new int[finalSize];
		openLeague_Data.FT_Issue = new int[finalSize];
		for (int j = 0; j < finalSize; j++)
		{
			openLeague_Data.FT_RegistSlot[j] = reader.ReadInt32();
			openLeague_Data.FT_Issue[j] = reader.ReadInt32();
		}

		openLeague_Data.FT_RegistData = new GlobalParam.TOURNAMENT_REGIST_DATA[finalSize];
		for (int k = 0; k < LeagueController.Calc_OpenLeague_FinalGame_Size(openLeague_Data.FT_type); k++)
		{
			openLeague_Data.FT_RegistData[k].Read(reader);
		}
	}

	/// <summary>
	/// Builds a fresh MatchSetting in the version 1 field order. Ring and referee IDs of 10000 or
	/// more are looked up as edit data in SaveData.inst, and when none is found they fall back to
	/// RingID.SWA and RefereeID.MrJudgement, so these two fields never keep an edit ID that
	/// SaveData.inst cannot resolve.
	/// </summary>
	private static MatchSetting Read_MatchSetting(BinaryReader reader)
	{
		MatchSetting matchSetting = new MatchSetting();
		matchSetting.GameSpeed = reader.ReadUInt32();
		matchSetting.VictoryCondition = (VictoryConditionEnum)reader.ReadInt32();
		matchSetting.RandomSeed = reader.ReadInt32();
		matchSetting.MatchTime = reader.ReadInt32();
		matchSetting.BattleRoyalKind = (BattleRoyalKindEnum)reader.ReadInt32();
		matchSetting.arena = (VenueEnum)reader.ReadInt32();
		matchSetting.ringID = (RingID)reader.ReadInt32();
		if ((int)matchSetting.ringID >= 10000)
		{
			RingData editRingData = SaveData.inst.GetEditRingData(matchSetting.ringID);
			if (editRingData == null)
			{
				matchSetting.ringID = RingID.SWA;
			}
		}

		matchSetting.ComLevel = reader.ReadInt32();
		matchSetting.RefereeID = (RefereeID)reader.ReadInt32();
		if ((int)matchSetting.RefereeID >= 10000)
		{
			RefereeData editRefereeData = SaveData.inst.GetEditRefereeData(matchSetting.RefereeID);
			if (editRefereeData == null)
			{
				matchSetting.RefereeID = RefereeID.MrJudgement;
			}
		}

		matchSetting.matchBGM = (MatchBGM)reader.ReadInt32();
		matchSetting.ExplosionTime = reader.ReadInt32();
		matchSetting.CriticalRate = (CriticalRateEnum)reader.ReadInt32();
		matchSetting.RoundNum = reader.ReadInt32();
		matchSetting.MatchCnt = reader.ReadInt32();
		matchSetting.TKOCount = reader.ReadInt32();
		matchSetting.InitialWeaponNum = reader.ReadInt32();
		matchSetting.leaguePointMode = (LeaguePointMode)reader.ReadInt32();
		matchSetting.missionNo = reader.ReadInt32();
		// These indexed writes go into the arrays the newly constructed MatchSetting already
		// holds.
		matchSetting.intrusionRate[0] = (IntrusionRate)reader.ReadInt32();
		matchSetting.intrusionRate[1] = (IntrusionRate)reader.ReadInt32();
		matchSetting.intrutionCheckHPRate[0] = reader.ReadInt32();
		matchSetting.intrutionCheckHPRate[1] = reader.ReadInt32();
		matchSetting.intruderWrestlerID[0] = (WrestlerID)reader.ReadInt32();
		matchSetting.intruderWrestlerID[1] = (WrestlerID)reader.ReadInt32();
		matchSetting.intruderCostumeIdx[0] = reader.ReadInt32();
		matchSetting.intruderCostumeIdx[1] = reader.ReadInt32();
		matchSetting.isS1Rule = reader.ReadBoolean();
		matchSetting.isFastForwardMatch = reader.ReadBoolean();
		matchSetting.isPlayDemo = reader.ReadBoolean();
		matchSetting.isSkipEntranceScene = reader.ReadBoolean();
		matchSetting.entranceSceneMode = (EntranceSceneMode)reader.ReadInt32();
		matchSetting.isDisableTimeCount = reader.ReadBoolean();
		matchSetting.isSuppressWinJingle_Blue = reader.ReadBoolean();
		matchSetting.isSuppressWinJingle_Red = reader.ReadBoolean();
		matchSetting.isRopeCheck = reader.ReadBoolean();
		matchSetting.isOutOfRingCount = reader.ReadBoolean();
		matchSetting.isFoulCount = reader.ReadBoolean();
		matchSetting.isCutPlay = reader.ReadBoolean();
		matchSetting.isOverTheTopRopeOn = reader.ReadBoolean();
		matchSetting.isTornadoBattle = reader.ReadBoolean();
		matchSetting.isLumberjack = reader.ReadBoolean();
		matchSetting.isElimination = reader.ReadBoolean();
		matchSetting.is10CountKO = reader.ReadBoolean();
		matchSetting.is3GameMatch = reader.ReadBoolean();
		matchSetting.isReversalOff = reader.ReadBoolean();
		matchSetting.isCarryOverHP = reader.ReadBoolean();
		matchSetting.isPowerCompetitionOff = reader.ReadBoolean();
		matchSetting.isComDelayMode = reader.ReadBoolean();
		matchSetting.comDelayModeTimeOut = reader.ReadInt32();
		matchSetting.isShowGrappleInputTiming = reader.ReadBoolean();
		matchSetting.storyMatchID = reader.ReadInt32();
		matchSetting.isExchangeOfStriking = reader.ReadBoolean();
		matchSetting.isShowAtkCol = reader.ReadBoolean();
		matchSetting.isShowLifeGauge = reader.ReadBoolean();
		matchSetting.missionDebugOperation = (MatchSetting.MissionDebugOperation)reader.ReadInt32();
		return matchSetting;
	}

	/// <summary>
	/// Checks the header in three steps before dispatching: the mark must be -1, the version 0 or
	/// 1, and the identifier equal to SaveData.inst's. Only the identifier failure clears both
	/// validity flags the header read had just set; a bad version returns false and leaves them as
	/// read. On success the matching table entry reads the body, and its result is returned.
	/// </summary>
	public static bool ReadProgressData(BinaryReader reader)
	{
		// Stored in the static field even when the checks below reject it.
		progressSaveDataHeader = Read_ProgressSaveDataHeader(reader);
		if (!progressSaveDataHeader.isValid)
		{
			return false;
		}

		if (progressSaveDataHeader.ver < 0 || progressSaveDataHeader.ver > 1)
		{
			return false;
		}

		if (progressSaveDataHeader.leagueTournamentSaveDataIdentifier != SaveData.inst.leagueTournamentSaveDataIdentifier)
		{
			GlobalParam.TournamentData.isValidSaveData_Tournament = false;
			LeagueController.OpenLeague_Data.isValidSaveData_League = false;
			return false;
		}

		return saveDataLoadFuncTbl[progressSaveDataHeader.ver](reader);
	}

	/// <summary>
	/// Version 0 bodies end after the final tournament section, so match settings are rebuilt from
	/// the current menu settings for each mode's battle rule, and com skip comes from the
	/// CHK_COM_SKIP menu flag, not the file.
	/// </summary>
	public static bool ReadProgressData_0(BinaryReader reader)
	{
		TOURNAMENT_DATA tournamentData = GlobalParam.TournamentData;
		OPENLEAGUE_DATA openLeague_Data = LeagueController.OpenLeague_Data;
		tournamentData.flg_Initalize = reader.ReadBoolean();
		openLeague_Data.flg_Initalize = reader.ReadBoolean();
		Read_Tournament(reader);
		Read_League(reader);
		Read_FinalLeague(reader);
		Read_FinalTournament(reader);
		GlobalParam.MakeMatchSetting_ForNormalMode(tournamentData.matchSetting_Tournament, GlobalParam.BattleMode.Tournament, tournamentData.battle_rule);
		GlobalParam.MakeMatchSetting_ForNormalMode(openLeague_Data.matchSetting_League, GlobalParam.BattleMode.OpenLeague, openLeague_Data.battle_rule);
		tournamentData.isComSkip = GlobalParam.GetMatchSettingFlagFromMenuSetting(
			GlobalParam.BattleMode.Tournament, tournamentData.battle_rule,
			GlobalParam.CFG_VAL.CHK_COM_SKIP);
		openLeague_Data.isComSkip = GlobalParam.GetMatchSettingFlagFromMenuSetting(
			GlobalParam.BattleMode.OpenLeague,
			openLeague_Data.battle_rule, GlobalParam.CFG_VAL.CHK_COM_SKIP);
		// For version 0 data only, blue and red slots are swapped in card 4 for TYPE_2_3 and in
		// cards 8, 9 and 10 for TYPE_4_3; other types, and all version 1 files, keep the cards as
		// read.
		if (openLeague_Data.FT_type == LeagueController.FINAL_TOURNAMENT_TYPE.TYPE_2_3)
		{
			int slot_Blue = openLeague_Data.FT_Match_Card[4].Slot_Blue;
			openLeague_Data.FT_Match_Card[4].Slot_Blue = openLeague_Data.FT_Match_Card[4].Slot_Red;
			openLeague_Data.FT_Match_Card[4].Slot_Red = slot_Blue;
		}
		else if (openLeague_Data.FT_type == LeagueController.FINAL_TOURNAMENT_TYPE.TYPE_4_3)
		{
			int slot_Blue = openLeague_Data.FT_Match_Card[8].Slot_Blue;
			openLeague_Data.FT_Match_Card[8].Slot_Blue = openLeague_Data.FT_Match_Card[8].Slot_Red;
			openLeague_Data.FT_Match_Card[8].Slot_Red = slot_Blue;
			slot_Blue = openLeague_Data.FT_Match_Card[9].Slot_Blue;
			openLeague_Data.FT_Match_Card[9].Slot_Blue = openLeague_Data.FT_Match_Card[9].Slot_Red;
			openLeague_Data.FT_Match_Card[9].Slot_Red = slot_Blue;
			slot_Blue = openLeague_Data.FT_Match_Card[10].Slot_Blue;
			openLeague_Data.FT_Match_Card[10].Slot_Blue = openLeague_Data.FT_Match_Card[10].Slot_Red;
			openLeague_Data.FT_Match_Card[10].Slot_Red = slot_Blue;
		}

		return true;
	}

	/// <summary>
	/// Current layout: the same sections as version 0 followed by both stored match settings and
	/// both com-skip flags. Always returns true; a short file shows up as an exception from the
	/// reader.
	/// </summary>
	public static bool ReadProgressData_1(BinaryReader reader)
	{
		TOURNAMENT_DATA tournamentData = GlobalParam.TournamentData;
		OPENLEAGUE_DATA openLeague_Data = LeagueController.OpenLeague_Data;
		tournamentData.flg_Initalize = reader.ReadBoolean();
		openLeague_Data.flg_Initalize = reader.ReadBoolean();
		Read_Tournament(reader);
		Read_League(reader);
		Read_FinalLeague(reader);
		Read_FinalTournament(reader);
		tournamentData.matchSetting_Tournament = Read_MatchSetting(reader);
		openLeague_Data.matchSetting_League = Read_MatchSetting(reader);
		tournamentData.isComSkip = reader.ReadBoolean();
		openLeague_Data.isComSkip = reader.ReadBoolean();
		return true;
	}
}
