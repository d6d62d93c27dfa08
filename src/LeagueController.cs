/*
 * Runs an open league mode through static shared state. Entries play round-robin blocks whose
 * results sit in per-block grids, and point totals become groups of tied entries. A block whose
 * qualifying places are tied plays a tie-break "final league", and a seeded knockout bracket then
 * runs across blocks. OpenLeague_Data holds the persistent state, while matchCard, isFinalLeague,
 * rankingData and the bracket index fields carry the current match between calls. The usual order
 * is OpenLeague_Init or OpenLeague_SetParam, OpenLeague_Init_ScoreWork, registration, InitLeague,
 * then repeated GetNextMatchCard, SetMatchCard and PostProcessLeagueMatch until
 * InitFinalTournament builds the bracket.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// リーグ戦のスコア表処理を行います。リーグ戦はGlobalParamのTOURNAMENTの各データを使います（独自処理はほとんどありません）
/// ※使わないことがあるかもしれませんが、WrestlerIDやRingIDやRefereeIDなどは外部定義へスクリプト移動してあります
/// </summary>
public class LeagueController
{
	
	/// <summary>
	/// One row of a block ranking, as MakeRanking fills it: entryIdx is the entry's
	/// orgEntryIdx_League and point is its total. It is a class, so CloneRankingData copies
	/// references, and a write made through one list shows in the other.
	/// </summary>
	public class RankingData
	{
		public int entryIdx;
		public int point;
		
		public RankingData(int idx, int pt)
		{
			entryIdx = idx;
			point = pt;
		}
	}
	
	/// <summary>
	/// The numeric values double as array indices: they pick the column of LeaguePointTbl and the
	/// slot of ConverseResult, so reordering them changes scoring. None (-1) marks an unplayed pair
	/// and must be filtered out before either lookup.
	/// </summary>
	public enum OPENLEAGUE_RESULT
	{
		DRAW = 2,
		WIN_RINGOUT = 3,
		WIN = 4,
		
		LOSE_RINGOUT = 1,
		LOSE = 0,
		
		None = -1
	}
	
	/// <summary>
	/// TYPE_b_n means b blocks with n qualifiers each; Calc_OpenLeague_FinalGame_Size returns b ×
	/// n, so TYPE_4_2 gives 8 bracket slots.
	/// </summary>
	public enum FINAL_TOURNAMENT_TYPE
	{
		TYPE_2_1 = 0,
		TYPE_2_2 = 1,
		TYPE_2_3 = 2,
		
		TYPE_4_1 = 3,
		TYPE_4_2 = 4,
		TYPE_4_3 = 5,
		
		Invalid = -1
	}
	
	/// <summary>
	/// Total entry slots across all blocks; GetMaxEntryPerBlock divides it by the block count,
	/// giving 64, 32 or 16 slots per block.
	/// </summary>
	public const int OPENLEAGUE_MAX = 64;
	public const int FinalTournamentEntyrMax_PerBlock = 3;	//2 or 3
	/// <summary>
	/// Last ranking built by CheckFinalist or GetChampionInBlock;
	/// OpenLeagueFL_CalcRanking_SetTournament writes entryIdx values into it, so it must already be
	/// built before that call.
	/// </summary>
	public static List<RankingData> rankingData;
	public static GlobalParam.TOURNAMENT_REGIST_DATA OpenLeague_ChampionWrestler;
	/// <summary>
	/// Current pairing: [0] is the blue corner and [1] the red corner. In the round-robin these are
	/// block slot indices; in the bracket they are FT_RegistData slot numbers that are compared
	/// with card slots. It stays null until SetMatchCard runs, which OpenLeague_Check_ComSkip
	/// checks for.
	/// </summary>
	public static int[] matchCard;
	/// <summary>
	/// The row is the LeaguePointMode value cast to int and the column is the OPENLEAGUE_RESULT
	/// value (LOSE, LOSE_RINGOUT, DRAW, WIN_RINGOUT, WIN). In the second row a ring-out win scores
	/// 4 and a clean win 5, while the first row scores both as 2.
	/// </summary>
	private static int[,] LeaguePointTbl = { {0,0, 1, 2, 2}, {0,0, 2, 4, 5} };
	/// <summary>
	/// Indexed by a result value, it gives the same match seen from the opponent: LOSE→WIN,
	/// LOSE_RINGOUT→WIN_RINGOUT, DRAW→DRAW, WIN_RINGOUT→LOSE_RINGOUT, WIN→LOSE.
	/// </summary>
	private static OPENLEAGUE_RESULT[] ConverseResult = new OPENLEAGUE_RESULT[] {
		OPENLEAGUE_RESULT.WIN, OPENLEAGUE_RESULT.WIN_RINGOUT, OPENLEAGUE_RESULT.DRAW, OPENLEAGUE_RESULT.LOSE_RINGOUT, OPENLEAGUE_RESULT.LOSE
	};
	
	/// <summary>
	/// Holds entries, result grids, rankings and bracket data; OpenLeague_Init replaces it with a
	/// fresh instance, which discards all of them.
	/// </summary>
	public static OPENLEAGUE_DATA OpenLeague_Data = new OPENLEAGUE_DATA(1);
	public static bool flg_OpenLeague_StartMatch = false;		//リーグ戦のスコア表を表示してる最中に試合したらtrueにしておく
	public static int OpenLeague_Disp_ElementNum = 0;
	public static bool flg_OpenLeagueFT_FinalMatch = false;
	public static bool flg_OpenLeagueFT_Rematch = false;
	public static int OpenLeagueFT_Rematch_Group = 0;			//空試合が入った場合にどのグループかを知るための変数
	public static bool flg_OpenLeague_Result_AutoProgress = false;
	
	/// <summary>
	/// True while tie-break final league matches are being played. While it is set,
	/// PostProcessLeagueMatch routes results to the Final kind and GetChampionInBlock reads the
	/// final-league ranking.
	/// </summary>
	public static bool isFinalLeague = false;
	/// <summary>
	/// Card count for the current bracket type, recomputed by several methods.
	/// OpenLeague_Check_FinalMatch and OpenLeagueFT_Get_Champion index at this count minus 2, so it
	/// must have been set for the current FT_type before they run.
	/// </summary>
	public static int MatchCardNum_FinalTournament = 0;
	/// <summary>
	/// Index into FT_Match_Card of the card that is being played or shown next. It is set by
	/// OpenLeague_Get_NextMatch, OpenLeagueFT_Get_NextMatch_ConditionJudgment and
	/// OpenLeague_Get_MatchNo.
	/// </summary>
	private static int OpenLeague_Match_Index = 0;
	/// <summary>
	/// Blue and red slot numbers of the next unfinished bracket card.
	/// </summary>
	public static int[] OpenLeague_MatchSide = new int[2];
	
	/// <summary>
	/// Indexed by FinalMatch_EntryNum, so the number of qualifiers per block must be 1 to 3; index
	/// 0 maps to Invalid.
	/// </summary>
	private static FINAL_TOURNAMENT_TYPE[] FinalTournamentTypeTbl_Block2 = new FINAL_TOURNAMENT_TYPE[] {
		FINAL_TOURNAMENT_TYPE.Invalid, FINAL_TOURNAMENT_TYPE.TYPE_2_1, FINAL_TOURNAMENT_TYPE.TYPE_2_2, FINAL_TOURNAMENT_TYPE.TYPE_2_3
	};
	private static FINAL_TOURNAMENT_TYPE[] FinalTournamentTypeTbl_Block4 = new FINAL_TOURNAMENT_TYPE[] {
		FINAL_TOURNAMENT_TYPE.Invalid, FINAL_TOURNAMENT_TYPE.TYPE_4_1, FINAL_TOURNAMENT_TYPE.TYPE_4_2, FINAL_TOURNAMENT_TYPE.TYPE_4_3
	};
	
	public static bool flg_OpenLeague_Tornament_Finish = false;		//リーグ戦が終わりきったかどうか
	
	/// <summary>
	/// リーグ戦のデータを初期化する（OPENLEAGUE_DATAなどの設定）
	/// </summary>
	public static void OpenLeague_Initalize()
	{
		// Unlike OpenLeague_Init, this keeps existing league data once flg_Initalize is set, so
		// repeated calls leave registrations untouched.
		if(!OpenLeague_Data.flg_Initalize)
		{
			OpenLeague_Init();
		}
	}
	
	/// <summary>
	/// リーグ戦のデータを初期化する（OPENLEAGUE_DATAなどの設定）
	/// </summary>
	public static void OpenLeague_Init()
	{
		// The new instance replaces every entry, result grid and bracket array held before; the
		// lines below then set the defaults of a single-block singles league.
		OpenLeague_Data = new OPENLEAGUE_DATA(1);
		OpenLeague_Data.flg_Initalize = true;
		OpenLeague_Data.flg_FinalTournament = false;
		
		OpenLeague_Data.flg_AutoProgress = false;
		OpenLeague_Data.flg_AutoProgress_FT = false;
		OpenLeague_Data.flg_Result_AutoProgress = false;	//試合終了後に自動進行していたらtrue
		
		flg_OpenLeague_Tornament_Finish = false;
		isFinalLeague = false;
		
		OpenLeague_Data.GroupType = TagType.Single;
		OpenLeague_Data.FrameCount = OPENLEAGUE_MAX;
		
		OpenLeague_Data.battle_rule = MatchType.Normal;
		
		OpenLeague_Data.Block_Num = 1;
		OpenLeague_Data.FinalMatch_EntryNum = 1;
		
		OpenLeague_Data.Belt_No_League = -1;
		
		// This is only a default; InitLeague picks the point mode again from the POINT_TYPE config
		// when the league starts.
		OpenLeague_Data.pointMode = LeaguePointMode._2Points;
		OpenLeague_Data.league_name = string.Empty;
		
		OpenLeague_Data.FL_ActiveBlock = LeagueBlock.A;
	}
	
	/// <summary>
	/// スコア表で使うデータの初期化
	/// </summary>
	public static void OpenLeague_Init_ScoreWork()
	{
		// The per-block size comes from the current Block_Num, so OpenLeague_SetParam must run
		// first, and all four block arrays get this size whatever the block count. Example:
		// Block_Num 2 gives 32 entry slots and a 32×32 result grid per block. Changing Block_Num
		// later without calling this again leaves the arrays sized for the old count.
		int entryMax = GetMaxEntryPerBlock();
		// scan every kind of league
		for(LeagueKind kind = 0; kind < LeagueKind.Num; kind ++)
		{
			for(int blocks = 0; blocks < 4; blocks ++)
			{
				OpenLeague_Data.entryData[(int)kind][blocks] = new GlobalParam.TOURNAMENT_REGIST_DATA[entryMax];
				OpenLeague_Data.matchResult[(int)kind][blocks] = new OPENLEAGUE_RESULT[entryMax, entryMax];
			}
			
			// Clearing runs after the arrays are replaced, so it acts on the new arrays of this
			// kind.
			OpenLeague_Data.ClearMatchResult(kind);
			OpenLeague_Data.ClearEntry(kind);
		}
		
		for(int i = 0; i < 4; i ++)
		{
			// FL_flg_Start marks a block that has a tie-break final league in progress; a fresh
			// score work starts with none.
			OpenLeague_Data.FL_flg_Start[i] = false;
		}
		
		OpenLeague_Data.FL_ActiveBlock = LeagueBlock.A;
	}
	
	/// <summary>
	/// リーグ戦に登録されたレスラー人数取得
	/// </summary>
	public static int OpenLeague_Get_RegistNum(LeagueKind kind, LeagueBlock block_no)
	{
		// Counts slots with isEntried set, scanning as many slots as the current Block_Num allows.
		int max = LeagueController.GetMaxEntryPerBlock();
		int cnt = 0;
		for(int i = 0 ; i < max ; i++)
		{
			if (OpenLeague_Data.entryData[(int)kind][(int)block_no][i].isEntried)
			{
				cnt++;
			}
		}
		return cnt;
	}
	
	/// <summary>
	/// リーグ戦のデータクリア
	/// </summary>
	public static void OpenLeague_Clear()
	{
		// Acts only when the data was never initialized; an initialized league is left as it is.
		if(!OpenLeague_Data.flg_Initalize)
		{
			OpenLeague_Init();
			return;
		}
	}
	
	/// <summary>
	/// リーグ戦のシングル・タッグなどを入れる
	/// </summary>
	public static void OpenLeague_SetParam(TagType type, int block_num, int entry_num)
	{
		if(!OpenLeague_Data.flg_Initalize)
		{
			OpenLeague_Init();
		}
		
		OpenLeague_Data.GroupType = type;
		OpenLeague_Data.Block_Num = block_num;
		OpenLeague_Data.FinalMatch_EntryNum = entry_num;
		
		// The rule is captured from GlobalParam at this moment; InitLeague reads it again when the
		// league starts.
		OpenLeague_Data.battle_rule = GlobalParam.m_BattleRule;
		
		GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TagType, (int)type);
	}
	
	/// <summary>
	/// Swaps (between entry 1 and entry 2) the entry during the registration of a tournament.
	/// You need to pass only the entry index on tournament's view, not the wrestler's location.
	/// </summary>
	public static void SwapEntry(LeagueKind kind, LeagueBlock bl, int idx1, int idx2)
	{
		// Exchanges the entry flag, four wrestler IDs, control kinds and costumes field by field;
		// orgEntryIdx_League and point stay with the slot. Passing the same index twice leaves the
		// slot unchanged.
		if(!OpenLeague_Data.flg_Initalize)
		{
			OpenLeague_Init();
		}
		
		// idx1's fields are saved in locals first, because idx1 is overwritten before idx2
		// receives its old values.
		GlobalParam.TOURNAMENT_REGIST_DATA[] arr = OpenLeague_Data.entryData[(int)kind][(int)bl];
		
		// term 1
		bool flg_1 = arr[idx1].isEntried;
		WrestlerID wid1_0 = arr[idx1].wrestler_idx0;
		WrestlerID wid1_1 = arr[idx1].wrestler_idx1;
		WrestlerID wid1_2 = arr[idx1].wrestler_idx2;
		WrestlerID wid1_3 = arr[idx1].wrestler_idx3;
		MenuPadKind ctrl1_0 = arr[idx1].ctrl_idx0;
		MenuPadKind ctrl1_1 = arr[idx1].ctrl_idx1;
		MenuPadKind ctrl1_2 = arr[idx1].ctrl_idx2;
		MenuPadKind ctrl1_3 = arr[idx1].ctrl_idx3;
		var cos1_0 = arr[idx1].costume_idx0;
		var cos1_1 = arr[idx1].costume_idx1;
		var cos1_2 = arr[idx1].costume_idx2;
		var cos1_3 = arr[idx1].costume_idx3;
		
		// term 2 -> term 1
		arr[idx1].isEntried = arr[idx2].isEntried;
		arr[idx1].wrestler_idx0 = arr[idx2].wrestler_idx0;
		arr[idx1].wrestler_idx1 = arr[idx2].wrestler_idx1;
		arr[idx1].wrestler_idx2 = arr[idx2].wrestler_idx2;
		arr[idx1].wrestler_idx3 = arr[idx2].wrestler_idx3;
		arr[idx1].ctrl_idx0 = arr[idx2].ctrl_idx0;
		arr[idx1].ctrl_idx1 = arr[idx2].ctrl_idx1;
		arr[idx1].ctrl_idx2 = arr[idx2].ctrl_idx2;
		arr[idx1].ctrl_idx3 = arr[idx2].ctrl_idx3;
		arr[idx1].costume_idx0 = arr[idx2].costume_idx0;
		arr[idx1].costume_idx1 = arr[idx2].costume_idx1;
		arr[idx1].costume_idx2 = arr[idx2].costume_idx2;
		arr[idx1].costume_idx3 = arr[idx2].costume_idx3;
		
		// term 1 -> term 2
		arr[idx2].isEntried = flg_1;
		arr[idx2].wrestler_idx0 = wid1_0;
		arr[idx2].wrestler_idx1 = wid1_1;
		arr[idx2].wrestler_idx2 = wid1_2;
		arr[idx2].wrestler_idx3 = wid1_3;
		arr[idx2].ctrl_idx0 = ctrl1_0;
		arr[idx2].ctrl_idx1 = ctrl1_1;
		arr[idx2].ctrl_idx2 = ctrl1_2;
		arr[idx2].ctrl_idx3 = ctrl1_3;
		arr[idx2].costume_idx0 = cos1_0;
		arr[idx2].costume_idx1 = cos1_1;
		arr[idx2].costume_idx2 = cos1_2;
		arr[idx2].costume_idx3 = cos1_3;
	}
	
	/// <summary>
	/// リーグ戦のユニットをランダムに設定する
	/// </summary>
	public static void OpenLeague_SetRandomGroup()
	{
		// Fills empty Normal registration slots with random wrestlers. Wrestlers already
		// registered are first taken out of the candidate pool, then a list of picks is drawn, and
		// the picks are placed into the empty member positions of each slot in block order.
		if(!OpenLeague_Data.flg_Initalize)
		{
			OpenLeague_Init();
		}

		bool tmpFlg;
		
		// 256 equals 64 slots times four members, the most picks a full league can use.
		int idx = 256;
		WrestlerID[] addWrestlerID = new WrestlerID[idx];
		
		// Enumerate wrestlers who can join this league
		List<WrestlerID> candidateList = new List<WrestlerID>();
		candidateList.AddRange(GlobalParam.Set_RandomWrestlerList());
		
		// Get number of candidate wrestlers
		int candidateNum = candidateList.Count;
		
		// Get maximum members per group
		int max_tag = (int)OpenLeague_Data.GroupType + 1;
		// The number of members per entry is the TagType value plus one, capped at 4; it feeds the
		// n2 threshold below.
		if(max_tag > 4)
		{
			max_tag = 4;
		}
		
		// Firstly, enumerate the wrestlers who have data in the league,
		// so that they can't league twice.
		int blocks = OpenLeague_Data.Block_Num;
		
		// n1 is the slot count per block (64 divided by 1, 2 or 4). n2 is the total slot count
		// times members per entry, for example 64 for singles.
		int n1 = OPENLEAGUE_MAX / blocks;
		int n2 = OPENLEAGUE_MAX * max_tag;
		
		for(int blCount = 0 ; blCount < OpenLeague_Data.Block_Num ; blCount++)
		{
			// Stops the duplicate scan as soon as no candidates remain.
			if(candidateList.Count == 0)
			{
				break;
			}
			
			GlobalParam.TOURNAMENT_REGIST_DATA[] arr = OpenLeague_Data.entryData[0][blCount];
			
			for(int i = 0 ; i < n1 ; i++)
			{
				// The Remove inside this foreach is followed at once by a break, which ends the
				// enumeration before the changed list is read again; any change here must keep
				// that break.
				foreach(var curWrestler in candidateList)
				{
					if (arr[i].wrestler_idx0 == curWrestler)
					{
						candidateList.Remove(curWrestler);
						break;
					}
					
					if (arr[i].wrestler_idx1 == curWrestler)
					{
						candidateList.Remove(curWrestler);
						break;
					}
					
					if (arr[i].wrestler_idx2 == curWrestler)
					{
						candidateList.Remove(curWrestler);
						break;
					}
					
					if (arr[i].wrestler_idx3 == curWrestler)
					{
						candidateList.Remove(curWrestler);
						break;
					}
				}
			}
		}
		
		// With nothing left to pick from, the slots stay as they are.
		if(candidateList.Count == 0)
		{
			//候補なかったらランダム化終了
			return;
		}
		
		// Picks are drawn without replacement only when the original pool had at least n2
		// wrestlers, enough to fill every member position; otherwise the same wrestler may be
		// drawn more than once. Example: singles with 40 candidates is below n2 = 64, so repeats
		// can happen.
		for(int i = 0 ; i < addWrestlerID.Length ; i++)
		{
			int val_rand = UnityEngine.Random.Range(0, candidateList.Count);
			addWrestlerID[i] = candidateList[val_rand];
			
			if(candidateNum >= n2)
			{
				candidateList.RemoveAt(val_rand);
				if(candidateList.Count == 0)
				{
					// Stops when the pool runs dry; the remaining picks keep their default value.
					break;
				}
			}
		}
		
		
		int tag_or_single = 0;
		int add_cnt = 0;
		
		// Sets how many members each slot gets; Mixed is marked -1, so each slot draws its own
		// size below.
		switch(OpenLeague_Data.GroupType)
		{
		case TagType.Single:
			tag_or_single = 1;
			break;
		case TagType.Tag:
			tag_or_single = 2;
			break;
		case TagType.SixManTag:
			tag_or_single = 3;
			break;
		case TagType.EightManTag:
			tag_or_single = 4;
			break;
		case TagType.Mixed:
			tag_or_single = -1;
			break;
		}
		
		int m = GetMaxEntryPerBlock();
		
		for(int blCount = 0 ; blCount < OpenLeague_Data.Block_Num ; blCount++)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] arr = OpenLeague_Data.entryData[0][blCount];
			
			for(int i = 0 ; i < m ; i++)
			{
				// Slots the player already registered are skipped, so only empty slots receive
				// random entries.
				if(arr[i].isEntried)
				{
					continue;
				}
				arr[i].isEntried = true;
				// The slot's own index is recorded as its league index, which rankings and bracket
				// seeding use.
				arr[i].orgEntryIdx_League = i;
				
				int max = tag_or_single;
				if(max == -1)
				{
					// Random.Range with int bounds excludes the maximum, so a Mixed slot gets 1 to
					// 4 members.
					max = UnityEngine.Random.Range(1, 5);
				}
				
				// Only empty member positions are filled, and add_cnt advances only when a pick is
				// used, so picks are consumed in order across the slots.
				if (arr[i].wrestler_idx0 == WrestlerID.Invalid)
				{
					arr[i].wrestler_idx0 = addWrestlerID[add_cnt];
					add_cnt++;
					// The first two members are set to COM directly; members three and four go
					// through LeagueControler_Check, which may give them a player's pad instead.
					arr[i].ctrl_idx0 = MenuPadKind.COM;
					arr[i].costume_idx0 = 0;
				}
				if(max == 1)
				{
					continue;
				}
				
				if (arr[i].wrestler_idx1 == WrestlerID.Invalid)
				{
					arr[i].wrestler_idx1 = addWrestlerID[add_cnt];
					add_cnt++;
					arr[i].ctrl_idx1 = MenuPadKind.COM;
					arr[i].costume_idx1 = 0;
				}
				if(max == 2)
				{
					continue;
				}
				
				if (arr[i].wrestler_idx2 == WrestlerID.Invalid)
				{
					arr[i].wrestler_idx2 = addWrestlerID[add_cnt];
					add_cnt++;
					
					tmpFlg = LeagueControler_Check(3, blCount, i);
					if (tmpFlg)
					{
						arr[i].ctrl_idx2 = MenuPadKind.COM;
					}
					
					arr[i].costume_idx2 = 0;
				}
				if(max == 3)
				{
					continue;
				}
				
				if (arr[i].wrestler_idx3 == WrestlerID.Invalid)
				{
					arr[i].wrestler_idx3 = addWrestlerID[add_cnt];
					add_cnt++;
					
					// max is 4 at this point, because the max 3 case continued above.
					tmpFlg = LeagueControler_Check(max, blCount, i);
					if (tmpFlg)
					{
						arr[i].ctrl_idx3 = MenuPadKind.COM;
					}
					
					arr[i].costume_idx3 = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Decides whether a newly added third or fourth member should be COM. With the CHK_TORNADO
	/// config at 1 it returns true at once. Otherwise, when the earlier members share one non-COM
	/// controller, the new member gets that controller and false is returned, so the caller leaves
	/// it alone. Example: members 0 and 1 on the same pad make member 2 use that pad too. Only the
	/// Normal kind is read.
	/// </summary>
	private static bool LeagueControler_Check(int max, int block_no, int select)
	{
		bool ans = true;
		GlobalParam.TOURNAMENT_REGIST_DATA[] arr = OpenLeague_Data.entryData[(int)LeagueKind.Normal][block_no];

		if(GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_TORNADO) == 1)
		{
			//タッグガチャ有効→プレイヤー混じりの判定はとらない
			return ans;
		}

		if(max == 3)
		{
			if(arr[select].ctrl_idx0 == arr[select].ctrl_idx1)
			{
				if(arr[select].ctrl_idx0 != MenuPadKind.COM)
				{
					arr[select].ctrl_idx2 = arr[select].ctrl_idx0;
					ans = false;
				}
			}
		}
		else
		{
			if ((arr[select].ctrl_idx0 == arr[select].ctrl_idx1) && (arr[select].ctrl_idx0 == arr[select].ctrl_idx2))
			{
				if(arr[select].ctrl_idx0 != MenuPadKind.COM)
				{
					arr[select].ctrl_idx3 = arr[select].ctrl_idx0;
					ans = false;
				}
			}
		}
		return ans;
	}
	
	/// <summary>
	/// 指定レスラーがリーグに登録されていればリーグ名を返す
	/// </summary>
	public static string League_CheckWrestler(WrestlerID id)
	{
		// Returns the league name when the ID appears in any member position of a Normal slot in
		// the active blocks; otherwise it returns an empty string. Slots are scanned whether or
		// not isEntried is set, and nothing is checked while the save data is marked invalid.
		if(!OpenLeague_Data.isValidSaveData_League)
		{
			return string.Empty;
		}
		bool ans = false;
		int blocks = OpenLeague_Data.Block_Num;
		int entriesPerBlock = GetMaxEntryPerBlock();	
		
		if(OpenLeague_Data.entryData == null)
		{
			return string.Empty;
		}
		
		for(int i = 0 ; i < blocks ; i++)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] arr = OpenLeague_Data.entryData[(int)LeagueKind.Normal][i];
			if(arr == null)
			{
				continue;
			}
			
			for(int j = 0 ; j < entriesPerBlock ; j++)
			{
				if(id == arr[j].wrestler_idx0)
				{
					ans = true;
				}
				if(id == arr[j].wrestler_idx1)
				{
					ans = true;
				}
				if(id == arr[j].wrestler_idx2)
				{
					ans = true;
				}
				if(id == arr[j].wrestler_idx3)
				{
					ans = true;
				}
			}
			if(ans)
			{
				return OpenLeague_Data.league_name;
			}
		}
		
		return string.Empty;
	}

	/// <summary>
	/// 編集でセットした審判が含まれるかどうか
	/// </summary>
	public static string League_CheckReferee(RefereeID refe_id)
	{
		// Returns the league name when the league's match setting uses this referee, and an empty
		// string otherwise.
		OPENLEAGUE_DATA data = OpenLeague_Data;
		
		if(!data.isValidSaveData_League)
		{
			return string.Empty;
		}
		
		if(data.matchSetting_League.RefereeID == refe_id)
		{
			return data.league_name;
		}
		return string.Empty;
	}
	//-------------------------------------------------------------以下ロジック
	
	// 次のブロックに移る
	private static void NextBlock(LeagueKind kind)
	{
		// Advances the Normal block cursor (currentBlock) or the final-league cursor
		// (FL_ActiveBlock), wrapping to A after the last block in use. Example: with Block_Num 4,
		// D moves to A; with one block the cursor stays on A.
		if(kind == LeagueKind.Normal)
		{
			OpenLeague_Data.currentBlock++;
			if((int)OpenLeague_Data.currentBlock >= OpenLeague_Data.Block_Num)
			{
				OpenLeague_Data.currentBlock = LeagueBlock.A;
			}
		}
		else
		{
			OpenLeague_Data.FL_ActiveBlock++;
			if((int)OpenLeague_Data.FL_ActiveBlock >= OpenLeague_Data.Block_Num)
			{
				OpenLeague_Data.FL_ActiveBlock = LeagueBlock.A;
			}
		}
	}
	
	/// <summary>
	/// Prepares a registered league for play. It copies the match settings and the COM-skip flag
	/// from the menu, resets flags and cursors, picks the point mode and clears the results of both
	/// kinds. It then normalises entries in three passes and builds the first rankings. It must run
	/// after registration, because it packs slots and renumbers them.
	/// </summary>
	public static void InitLeague()
	{
		GlobalParam.MakeMatchSetting_ForNormalMode(
			OpenLeague_Data.matchSetting_League, GlobalParam.m_BattleMode, GlobalParam.m_BattleRule);
		OpenLeague_Data.isComSkip = GlobalParam.GetMatchSettingFlagFromMenuSetting(
			GlobalParam.m_BattleMode, GlobalParam.m_BattleRule, GlobalParam.CFG_VAL.CHK_COM_SKIP);
		OpenLeague_Data.battle_rule = GlobalParam.m_BattleRule;
		
		flg_OpenLeagueFT_FinalMatch = false;
		flg_OpenLeagueFT_Rematch = false;
		OpenLeagueFT_Rematch_Group = 0;
		
		isFinalLeague = false;
		flg_OpenLeague_Result_AutoProgress = false;
		
		OpenLeague_Data.isValidSaveData_League = true;
		OpenLeague_Data.currentBlock = LeagueBlock.A;
		OpenLeague_Data.FL_ActiveBlock = LeagueBlock.A;
		
		// POINT_TYPE 0 selects the two-point table row; any other value selects the five-point
		// row.
		if(GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.POINT_TYPE) == 0)
		{
			OpenLeague_Data.pointMode = LeaguePointMode._2Points;
		}
		else
		{
			OpenLeague_Data.pointMode = LeaguePointMode._5Points;
		}
		
		int entryMax = GetMaxEntryPerBlock();
		for(int kind = 0 ; kind < (int)LeagueKind.Num ; kind ++)
		{
			OpenLeague_Data.ClearMatchResult((LeagueKind)kind);
		}
		
		for(int i = 0 ; i < 4 ; i++)
		{
			OpenLeague_Data.FL_flg_Start[i] = false;
		}
		
		//登録キャラがisEntriedなのかを再度設定
		for(int blCount = 0 ; blCount < OpenLeague_Data.Block_Num ; blCount++)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] tmpData = OpenLeague_Data.entryData[(int)LeagueKind.Normal][blCount];
			for(int i = 0 ; i < entryMax ; i++)
			{
				if(tmpData[i].isEntried)
				{
					continue;
				}
				// A slot that holds any wrestler ID but lacks the flag is marked as entered, so
				// partly edited slots take part.
				if(tmpData[i].wrestler_idx0 != WrestlerID.Invalid
				  || tmpData[i].wrestler_idx1 != WrestlerID.Invalid
				  || tmpData[i].wrestler_idx2 != WrestlerID.Invalid
				  || tmpData[i].wrestler_idx3 != WrestlerID.Invalid)
				{
					tmpData[i].isEntried = true;
				}
			}
		}
		//表示スペースを詰める
		for(int blCount = 0 ; blCount < OpenLeague_Data.Block_Num ; blCount++)
		{
			// Packs entered slots toward slot 0: each entered slot i moves into the first empty
			// slot j below it. Example: [E, _, E] becomes [E, E, _] when i = 2 moves into j = 1.
			// Packing matters because MakeRanking looks up points by list position and by slot
			// index as if the two were the same.
			GlobalParam.TOURNAMENT_REGIST_DATA[] tmpData = OpenLeague_Data.entryData[(int)LeagueKind.Normal][blCount];
			
			for(int i = 0 ; i < entryMax ; i++)
			{
				if(!tmpData[i].isEntried)
				{
					continue;
				}
				
				for(int j = 0 ; j < entryMax ; j++)
				{
					// Only slots below i are candidates for the move.
					if(i == j)
					{
						break;
					}
					if(!tmpData[j].isEntried)
					{
						{
							SwapEntry(LeagueKind.Normal, (LeagueBlock)blCount, i, j);

							// SwapEntry already exchanges the flags; these lines state again that
							// slot i is now empty and slot j filled.
							tmpData[i].isEntried = false;
							tmpData[j].isEntried = true;
							break;
						}
					}
				}
			}
		}
		// After packing, each entered slot's league index becomes its packed position; rankings,
		// final-league entries and bracket seeding all refer to entries by this number.
		for(int blCount = 0 ; blCount < OpenLeague_Data.Block_Num ; blCount++)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] tmpData = OpenLeague_Data.entryData[(int)LeagueKind.Normal][blCount];
			
			for(int i = 0 ; i < entryMax ; i++)
			{
				if(!tmpData[i].isEntried)
				{
					continue;
				}
				
				tmpData[i].orgEntryIdx_League = i;
			}
		}
		
		// With no results yet every entry has 0 points, so each block starts with a single tie
		// group holding all of its entries.
		for(LeagueBlock bl = LeagueBlock.A ; bl < (LeagueBlock)OpenLeague_Data.Block_Num ; bl++)
		{
			List<RankingData> rank = MakeRanking(LeagueKind.Normal, OpenLeague_Data.pointMode, bl);
			OpenLeague_Data.rankingGroup[(int)bl] = MakeRankingGroup(bl, rank);
		}

		flg_OpenLeague_StartMatch = false;
	}
	
	/// <summary>
	/// Looks up the array by the result value, so None (-1) must not be passed.
	/// </summary>
	private static OPENLEAGUE_RESULT GetConverseResult(OPENLEAGUE_RESULT res)
	{
		return ConverseResult[(int)res];
	}

	/// <summary>
	/// Slots per block for the given block count, or for the current Block_Num when -1 is passed: 1
	/// gives 64, 2 gives 32 and 4 gives 16. Any other count returns 0, and loops bounded by it then
	/// do nothing.
	/// </summary>
	public static int GetMaxEntryPerBlock(int bl_num = -1)
	{
		if (bl_num == -1)
		{
			bl_num = OpenLeague_Data.Block_Num;
		}

		switch(bl_num)
		{
		case 1:
			return OPENLEAGUE_MAX;
		case 2:
			return (int)(OPENLEAGUE_MAX / 2);
		case 4:
			return (int)(OPENLEAGUE_MAX / 4);
		default:
			break;
		}
		return 0;
	}
	
	public static void SetMatchCard(int corner_blue, int corner_red)
	{
		// A new array is made on each call, so callers holding the old one keep the old pairing.
		matchCard = new int[2];
		matchCard[0] = corner_blue;
		matchCard[1] = corner_red;
	}
	
	/// <summary>
	/// True when every ordered pair of distinct entered slots has a result other than None; a block
	/// with fewer than two entries counts as complete.
	/// </summary>
	public static bool IsAllMatchCompleted(LeagueKind kind, LeagueBlock bl)
	{
		GlobalParam.TOURNAMENT_REGIST_DATA[] entry = OpenLeague_Data.entryData[(int)kind][(int)bl];
		OPENLEAGUE_RESULT[,] result = OpenLeague_Data.matchResult[(int)kind][(int)bl];
		int entryMax = LeagueController.GetMaxEntryPerBlock();
		
		for(int i1 = 0 ; i1 < entryMax ; i1 ++)
		{
			if(!entry[i1].isEntried)
			{
				continue;
			}
			for(int i2 = 0 ; i2 < entryMax ; i2 ++)
			{
				if(i1 == i2)
				{
					continue;
				}
				if(!entry[i2].isEntried)
				{
					continue;
				}

				if(result[i1, i2] == OPENLEAGUE_RESULT.None)
				{
					return false;
				}
			}
		}
		return true;
	}
	
	/// <summary>
	/// For the Final kind, blocks without a started final league are skipped, so with none started
	/// this returns true.
	/// </summary>
	public static bool IsAllMatchCompleted_AllBlocks(LeagueKind kind)
	{
		for(int blCount = 0 ; blCount < OpenLeague_Data.Block_Num ; blCount++)
		{
			if(kind == LeagueKind.Final && !OpenLeague_Data.FL_flg_Start[blCount])
			{
				continue;
			}
			if(!IsAllMatchCompleted(kind, (LeagueBlock)blCount))
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Picks the next round-robin pair, favouring entries that have played least. Each entered slot
	/// gets the key matches played × 10000 + slot index, so slot 3 with 2 results gives 20003.
	/// Misc.QuickSort_Int reorders index together with the keys. The pair loop then returns, in
	/// that order, the first two entries whose grid cell is still None. Returns null when there are
	/// no entries or no unplayed pair.
	/// </summary>
	public static int[] GetNextMatchCard(LeagueKind kind, LeagueBlock bl)
	{
		GlobalParam.TOURNAMENT_REGIST_DATA[] entry = OpenLeague_Data.entryData[(int)kind][(int)bl];
		OPENLEAGUE_RESULT[,] result = OpenLeague_Data.matchResult[(int)kind][(int)bl];
		
		int[] match_count = new int[LeagueController.OPENLEAGUE_MAX]; //array will contain the number of matches played by the entries
		int[] index = new int[LeagueController.OPENLEAGUE_MAX];
		
		int num = 0;
		
		int entryMax = LeagueController.GetMaxEntryPerBlock();

		for(int i1 = 0 ; i1 < entryMax ; i1 ++)
		{
			if(!entry[i1].isEntried)
			{
				continue;
			}
			for(int i2 = 0 ; i2 < entryMax ; i2 ++)
			{
				if(result[i1, i2] != OPENLEAGUE_RESULT.None)
				{
					// The row count covers the entry's own recorded results against other slots.
					++ match_count[num];
				}
			}
			
			index[num] = i1;
			num ++;
		}

		if(num == 0)
		{
			return null;
		}
		
		for (int i = 0 ; i < num ; i++)
		{
			match_count[i] *= 10000;
			match_count[i] += index[i];
		}
		Misc.QuickSort_Int(match_count, index, 0, 0, num - 1);
		
		for(int i = 0 ; i < num ; i ++)
		{
			int so1 = index[i];
			for(int j = i + 1 ; j < num ; j ++)
			{
				int so2 = index[j];
				if(result[so1, so2] == OPENLEAGUE_RESULT.None)
				{
					return new int[] { so1, so2 };
				}
			}
		}
		return null;
	}
	
	// if returns true, the next battle should be auto-processed
	public static bool OpenLeague_Check_ComSkip(LeagueKind kind)
	{
		// True only when COM skip is on, a pairing is set with both sides valid, and neither entry
		// has a pad-controlled member. Entries are read from currentBlock of the given kind.
		if(!OpenLeague_Data.isComSkip)
		{
			return false;
		}
		
		if(matchCard == null)
		{
			return false;
		}
		
		int so1 = matchCard[0];
		int so2 = matchCard[1];
		
		if(so1 == -1 || so2 == -1)
		{
			return false;
		}
		
		GlobalParam.TOURNAMENT_REGIST_DATA[] entry = OpenLeague_Data.entryData[(int)kind][(int)OpenLeague_Data.currentBlock];
		if(entry[so1].IsIncludedPadControlWrestler() || entry[so2].IsIncludedPadControlWrestler())
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Applies the same pad-control test as OpenLeague_Check_ComSkip to explicit slots, without the
	/// COM-skip setting; -1 on either side returns false.
	/// </summary>
	public static bool IsAvailableBye(LeagueKind kind, LeagueBlock bl, int entry0, int entry1)
	{
		//対戦相手が共にプレイヤーでない場合
		if(entry0 == -1 || entry1 == -1)
		{
			return false;
		}

		GlobalParam.TOURNAMENT_REGIST_DATA[] entry = OpenLeague_Data.entryData[(int)kind][(int)bl];
		if(entry[entry0].IsIncludedPadControlWrestler() || entry[entry1].IsIncludedPadControlWrestler())
		{
			return false;
		}
		
		return true;
	}

	// gets the result of the last match
	private static OPENLEAGUE_RESULT GetMatchResult(out int winner, out int loser)
	{
		// Reads the finished match from MatchEvaluation.inst. The winner defaults to matchCard[0],
		// and a draw returns DRAW with that default. The first loser found decides the rest: a
		// loser among PlResult 0–3 makes matchCard[1] the winner, and one among 4–7 makes
		// matchCard[0] the winner. The result is from the winner's side: WIN_RINGOUT for a
		// ring-out, WIN otherwise.
		MatchEvaluation eva = MatchEvaluation.inst;
		
		winner = matchCard[0];
		loser = matchCard[1];
		
		if (eva.ResultType == MatchResultEnum.TimeOutDraw || eva.ResultType == MatchResultEnum.RingOutDraw || eva.ResultType == MatchResultEnum.KODraw)
		{
			return OPENLEAGUE_RESULT.DRAW;
		}
		for(int i_iter = 0 ; i_iter < 8 ;i_iter++)
		{
			if(eva.PlResult[i_iter].resultPosition == ResultPosition.Loser)
			{
				if(i_iter < 4)
				{
					winner = matchCard[1];
					loser = matchCard[0];
				}
				else
				{
					winner = matchCard[0];
					loser = matchCard[1];
				}
				break;
			}
		}
		if (eva.ResultType == MatchResultEnum.RingOut)
		{
			return OPENLEAGUE_RESULT.WIN_RINGOUT;
		}
		return OPENLEAGUE_RESULT.WIN;
	}	
	
	/// <summary>
	/// Records the last match in the grid of the active kind and then runs that kind's follow-up;
	/// isFinalLeague decides which kind. The winner's row receives the result and the loser's row
	/// its converse.
	/// </summary>
	public static void PostProcessLeagueMatch()
	{
		int res_1, res_2;
		OPENLEAGUE_RESULT result = GetMatchResult(out res_1, out res_2);
		
		if(isFinalLeague)
		{
			SetLeagueMatchResult(LeagueKind.Final, res_1, res_2, result);
			PostProcessLeagueMatch_Final();
		}
		else
		{
			SetLeagueMatchResult(LeagueKind.Normal, res_1, res_2, result);
			PostProcessLeagueMatch_Normal();
		}
	}
	
	// リーグ戦試合後の計算.
	public static void PostProcessLeagueMatch_Normal()
	{
		// ブロック内の全選手の試合が終わっているかどうか
		bool flg = IsAllMatchCompleted_AllBlocks(LeagueKind.Normal);
		// Runs after a round-robin result. While matches remain, it re-ranks the current block and
		// moves to a block with matches left. Once every block is done, it chooses between a
		// tie-break final league, the bracket, or a one-block victory.
		if(!flg)
		{
			// 現在のブロックのランキングを計算する
			List<RankingData> r_data = MakeRanking(LeagueKind.Normal, OpenLeague_Data.pointMode, OpenLeague_Data.currentBlock);
			OpenLeague_Data.rankingGroup[(int)OpenLeague_Data.currentBlock] = MakeRankingGroup(OpenLeague_Data.currentBlock, r_data);
			
			if(OpenLeague_Data.Block_Num > 1)
			{
				// 試合が残っている次のブロックに移る
				for(int i = 0 ; i < OpenLeague_Data.Block_Num ; i++)
				{
					// Steps at most Block_Num times and stops on the first block with matches
					// left. Example: with two blocks, A current and B unfinished, the cursor moves
					// to B; if B is finished it wraps back to A.
					NextBlock(LeagueKind.Normal);
					if(!IsAllMatchCompleted(LeagueKind.Normal, OpenLeague_Data.currentBlock))
					{
						break;
					}
				}
			}
		}
		else
		{
			// 全試合終了
			if(OpenLeague_Data.Block_Num == 1)
			{
				// 決勝ブロック
				if(CheckFinalist(LeagueBlock.A))
				{
					OpenLeague_Data.flg_AutoProgress = false;
					isFinalLeague = true;
					OpenLeague_Data.flg_FinalLeague = true;
				}
				else
				{
					// 優勝戦が空いているので優勝の表示をする
					GlobalParam.flg_Disp_Victory = true;
					isFinalLeague = false;
				}
			}
			else
			{
				// 決勝ブロック戦が必要なブロックがあるかを調べる
				bool filled = true;
				// The loop continues after a true result, because CheckFinalist also rebuilds each
				// block's ranking and, for a tied block, fills its final-league entries and start
				// flag.
				for(LeagueBlock bl = LeagueBlock.A ; bl < (LeagueBlock)OpenLeague_Data.Block_Num; bl ++)
				{
					if(CheckFinalist(bl))
					{
						filled = false;
					}
				}
				
				if(filled)
				{
					// 全ブロックで順位が確定したので決勝トーナメントに進める
					OpenLeague_Data.flg_FinalTournament = true;
					// Every block has its qualifying places settled, so the bracket is seeded from
					// the ranking groups.
					InitFinalTournament();
					isFinalLeague = false;
				}
				else
				{
					// 順位が確定していないブロックがあるので決勝ブロック戦を行なう
					isFinalLeague = true;
					OpenLeague_Data.flg_FinalLeague = true;
					
					OpenLeague_Data.flg_AutoProgress = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Runs after a tie-break result. Once the active final block is complete, its groups are
	/// merged into that block's Normal groups, each tied set replaced by its final-league order.
	/// Example: Normal groups [[3,5,7],[2]], with 5 alone first in the final league and 3 and 7
	/// still level, give [[5],[3,7],[2]]. It then moves to another started, unfinished final block,
	/// or checks again for ties once all are done.
	/// </summary>
	public static void PostProcessLeagueMatch_Final()
	{
		// 個別トーナメントランキング情報取得
		// ※複数ある場合は現在のブロックのみ
		if(IsAllMatchCompleted(LeagueKind.Final, OpenLeague_Data.FL_ActiveBlock))
		{
			// The Final kind's entryIdx values are Normal slot numbers, set by
			// MakeFinalLeagueEntry, so they match the Normal ranking groups.
			var RankData = MakeRanking(LeagueKind.Final, OpenLeague_Data.pointMode, OpenLeague_Data.FL_ActiveBlock);
			List<List<int> > rankingGroup = MakeRankingGroup(OpenLeague_Data.FL_ActiveBlock, RankData);
			foreach(var curRank in rankingGroup)
			{
				MakeIndependentRankingGroup(OpenLeague_Data.rankingGroup[(int)OpenLeague_Data.FL_ActiveBlock], curRank);
			}
		}

		bool flg = IsAllMatchCompleted_AllBlocks(LeagueKind.Final);
		if(!flg)
		{
			// 全試合が終わっていなければブロックを進める
			if(OpenLeague_Data.Block_Num > 1)
			{
				for(int i = 0 ; i < OpenLeague_Data.Block_Num ; i++)
				{
					// 試合が残っている決勝ブロックを探す
					NextBlock(LeagueKind.Final);
					// Blocks without a started final league are passed over.
					if(!OpenLeague_Data.FL_flg_Start[(int)OpenLeague_Data.FL_ActiveBlock])
					{
						continue;
					}
					
					if(!IsAllMatchCompleted(LeagueKind.Final, OpenLeague_Data.FL_ActiveBlock))
					{
						break;
					}
				}
			}
		}
		else
		{	// 全試合終了
			
			// With one block, isFinalLeague stays true in both branches: a remaining tie starts
			// another round, and otherwise the victory display flag is set.
			if(OpenLeague_Data.Block_Num == 1)
			{
				// 決勝ブロック
				if(CheckFinalist_FinalLeague(LeagueBlock.A))
				{
					isFinalLeague = true;
				}
				else
				{
					// 優勝戦が空いているので優勝の表示をする
					GlobalParam.flg_Disp_Victory = true;
					isFinalLeague = true;
				}
			}
			else
			{
				// 複数ブロックがある場合
				// 決勝に残った人数を数える
				bool filled = true;
				for(LeagueBlock bl = LeagueBlock.A ; bl < (LeagueBlock)OpenLeague_Data.Block_Num ; bl ++)
				{
					if(!OpenLeague_Data.FL_flg_Start[(int)bl])
					{
						continue;
					}
					
					// As in the Normal pass, every started block is checked without stopping
					// early, because CheckFinalist_FinalLeague rebuilds or clears that block's
					// final league.
					if(CheckFinalist_FinalLeague(bl))
					{
						filled = false;
					}
				}
				
				if(filled)
				{
					// 人数がブロック数のとおりにある場合
					OpenLeague_Data.flg_FinalTournament = true;
					
					InitFinalTournament();
					
					isFinalLeague = false;
				}
				else
				{
					// 決勝なし　再度決勝トーナメントが行われる パターン
					isFinalLeague = true;
					OpenLeague_Data.flg_FinalLeague = true;
					
					OpenLeague_Data.flg_AutoProgress = false;
				}
			}
		}
	}
	
	/// <summary>
	/// ブロック1つ戦が終わったかどうか
	/// </summary>
	public static bool Check_OpenLeague_OneBlock_Finish()
	{
		// Only single-block leagues report completion here, through the victory display flag,
		// which is set when no tie-break is needed.
		if(OpenLeague_Data.Block_Num != 1)
		{
			return false;
		}
		
		return GlobalParam.flg_Disp_Victory;
	}

	//対戦グリッドのデータをセット
	private static void SetLeagueMatchResult(LeagueKind kind, int entry1, int entry2, OPENLEAGUE_RESULT res_1)
	{
		// The block is OpenLeague_Data.currentBlock whichever kind is passed.
		OPENLEAGUE_RESULT[,] res = OpenLeague_Data.matchResult[(int)kind][(int)OpenLeague_Data.currentBlock];
		res[entry1, entry2] = res_1;
		// Writing both cells keeps the grid mirrored: a WIN at [a,b] pairs with a LOSE at [b,a].
		res[entry2, entry1] = GetConverseResult(res_1);
	}
	
	//指定したポイント制の戦績を返す（結果引数が変わってくるよ）
	public static int GetLeaguePoint(LeaguePointMode mode, OPENLEAGUE_RESULT res)
	{
		// Unplayed cells score 0; otherwise the table gives the score for the mode row and the
		// result column, so row 1 with WIN_RINGOUT gives 4.
		if(res == OPENLEAGUE_RESULT.None)
		{
			return 0;
		}
		return LeaguePointTbl[(int)mode, (int)res];
	}
	
	//スコア表をのデータを参照して戦績を見る
	public static int FigureUpTotalPoint(LeagueKind kind, LeaguePointMode mode, LeagueBlock block_no, int entry_no)
	{
		// Sums the entry's row of the grid. Example in the two-point row: two wins, one draw and
		// one loss give 2 + 2 + 1 + 0 = 5.
		OPENLEAGUE_RESULT[,] res = OpenLeague_Data.matchResult[(int)kind][(int)block_no];
		
		int sum = 0;
		int entryMax = GetMaxEntryPerBlock();
		
		for(int i = 0 ; i < entryMax ; i ++)
		{
			OPENLEAGUE_RESULT result = res[entry_no, i];
			sum += GetLeaguePoint(mode, result);
		}
		
		return sum;
	}
	
	/// <summary>
	/// True when the block of that kind has at least one entered slot.
	/// </summary>
	public static bool IsValidBlock(LeagueKind kind, LeagueBlock bl)
	{
		int entryMax = GetMaxEntryPerBlock();
		for(int i = 0 ; i < entryMax ; i ++)
		{
			if(OpenLeague_Data.entryData[(int)kind][(int)bl][i].isEntried)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Ranks the entered slots of a block by total points. The sort key is points × 10000 +
	/// entryMax − slot, so more points give a larger key and, at equal points, the lower slot does.
	/// Example with 32 slots: slots 2 and 7 on 5 points give 50030 and 50025. Callers treat the
	/// first item of the list as first place.
	/// </summary>
	public static List<RankingData> MakeRanking(LeagueKind kind, LeaguePointMode pm, LeagueBlock bl)
	{
		int entryMax = GetMaxEntryPerBlock();
		List<int> tmpRank = new List<int>();
		List<int> orderRank = new List<int>();
		List<int> tmpPt = new List<int>();
		GlobalParam.TOURNAMENT_REGIST_DATA[] entries = OpenLeague_Data.entryData[(int)kind][(int)bl];
		
		for(int i = 0 ; i < entryMax ; i++)
		{
			if(!OpenLeague_Data.entryData[(int)kind][(int)bl][i].isEntried)
			{
				continue;
			}
			tmpRank.Add(i);
			int pt = FigureUpTotalPoint(kind, pm, bl, i);
			// tmpPt is filled in list order but read below with slot numbers from tmp_arr, so the
			// two agree only when entered slots are packed from slot 0, as InitLeague and
			// MakeFinalLeagueEntry arrange.
			tmpPt.Add(pt);
			orderRank.Add(pt * 10000 + entryMax - i);
		}
		int[] tmp_arr = tmpRank.ToArray();
		int[] order_arr = orderRank.ToArray();
		int num = tmpRank.Count;
		Misc.QuickSort_Int(order_arr, tmp_arr, 1, 0, num - 1);
		
		List<RankingData> rank = new List<RankingData>();
		for(int i = 0 ; i < num ; i++)
		{
			// entryIdx stores orgEntryIdx_League rather than the slot; after InitLeague the two
			// are equal in Normal blocks.
			rank.Add(new RankingData(entries[tmp_arr[i]].orgEntryIdx_League, tmpPt[tmp_arr[i]]));
		}
		
		return rank;
	}
	
	/// <summary>
	/// 指定ブロックの1位を返す
	/// </summary>
	public static int GetChampionInBlock(LeagueBlock bl)
	{
		// In final-league mode this rebuilds rankingData from the block's Final results and
		// returns its first entry. Otherwise it returns the first entry of the block's top ranking
		// group.
		if(isFinalLeague)
		{
			rankingData = MakeRanking(LeagueKind.Final, OpenLeague_Data.pointMode, bl);
			if(IsValidBlock(LeagueKind.Final, bl))
			{
				OpenLeagueFL_CalcRanking_SetTournament(bl);
			}
			return rankingData[0].entryIdx;
		}
		else
		{
			return OpenLeague_Data.rankingGroup[(int)bl][0][0];
		}
	}
	
	/// <summary>
	/// RankingData型のクローンを作る
	/// </summary>
	public static List<RankingData> CloneRankingData(List<RankingData> org)
	{
		// Makes a shallow copy: a new list that holds the same RankingData objects, so
		// MakeRankingGroup can remove items without altering the caller's list.
		List<RankingData> ret = new List<RankingData>();
		
		foreach(var cur in org)
		{
			ret.Add(cur);
		}
		
		return ret;
	}
	
	/// <summary>
	/// 1位の数を調べる
	/// </summary>
	public static int Get1stRankNum(List<RankingData> ranking)
	{
		// Returns the length of the leading run that shares the first entry's points. Example:
		// points [6, 6, 4] give 2, and an empty list gives 0.
		if(ranking.Count <= 0)
		{
			return 0;
		}
		if(ranking.Count == 1)
		{
			return 1;
		}
		
		int firstPt = ranking[0].point;
		
		for(int i = 1 ; i < ranking.Count ; i++)
		{
			if(ranking[i].point != firstPt)
			{
				return i;
			}
		}
		
		return ranking.Count;
	}
	
	/// <summary>
	/// Splits a ranking, in order, into groups of equal points. Example: entries [1, 4, 0, 2, 3]
	/// with points [6, 6, 4, 4, 0] give [[1, 4], [0, 2], [3]]. An empty ranking gives an empty
	/// list.
	/// </summary>
	public static List<List<int>> MakeRankingGroup(LeagueBlock bl, List<RankingData> ranking)
	{
		List<List<int>> userData = new List<List<int>>();
		if(ranking.Count <= 0)
		{
			return userData;
		}
		
		List<RankingData> r_data = CloneRankingData(ranking);
		while(r_data.Count > 0)
		{
			int num = Get1stRankNum(r_data);
			
			List<int> group = new List<int>();
			for(int i = 0 ; i < num ; i++)
			{
				group.Add(r_data[i].entryIdx);
			}
			
			userData.Add(group);
			r_data.RemoveRange(0, num);
		}
		return userData;
	}
	
	
	/// <summary>
	/// Returns the index of the first group holding two or more entries, which equals the number of
	/// leading places already settled; with no tie it returns the group count. Example: [[5], [3,
	/// 7], [2]] gives 1.
	/// </summary>
	public static int GetEntryNum_HasDefiniteRank(List<List<int>> list)
	{
		for(int i = 0 ; i < list.Count ; i++)
		{
			if(list[i].Count >= 2)
			{
				return i;
			}
		}
		return list.Count;
	}
	
	/// <summary>
	/// Returns the first tied group in rank order, or null when every group holds a single entry.
	/// </summary>
	public static List<int> GetRankingGroup_NeedsFinalLeague(LeagueBlock bl)
	{
		foreach(var curRankingGroup in OpenLeague_Data.rankingGroup[(int)bl])
		{
			if(curRankingGroup.Count >= 2)
			{
				return curRankingGroup;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Rebuilds the block's final league from its first tied group. It clears the Final slots and
	/// results, then copies each tied Normal entry into Final slots from 0 with zero points,
	/// keeping its Normal slot as orgEntryIdx_League. It returns false when there is no tie. Group
	/// values index normEntry directly, because InitLeague set orgEntryIdx_League to the packed
	/// slot.
	/// </summary>
	private static bool MakeFinalLeagueEntry(LeagueBlock bl)
	{
		OpenLeague_Data.ClearMatchResult(LeagueKind.Final, bl);
		OpenLeague_Data.ClearEntry(LeagueKind.Final, bl);
		
		List<int> rGroup = GetRankingGroup_NeedsFinalLeague(bl);
		if(rGroup == null)
		{
			return false;
		}
		
		GlobalParam.TOURNAMENT_REGIST_DATA[] fEntry = OpenLeague_Data.entryData[(int)LeagueKind.Final][(int)bl];
		GlobalParam.TOURNAMENT_REGIST_DATA[] normEntry = OpenLeague_Data.entryData[(int)LeagueKind.Normal][(int)bl];
		
		for(int i = 0 ; i < rGroup.Count ; i++)
		{
			int idx = rGroup[i];
			fEntry[i].Set(normEntry[idx]);
			fEntry[i].isEntried = true;
			fEntry[i].orgEntryIdx_League = idx;
			fEntry[i].point = 0;
		}
		return true;
	}
	
	/// <summary>
	/// 着順リストのindex内を着順1位とするリストのindexを返す
	/// </summary>
	private static int GetRankingGroupIdx_EntryBelongs(List<List<int>> r_group, int entry_idx)
	{
		// Returns the index of the group containing the entry, or -1 when the entry is absent.
		for(int i = 0 ; i < r_group.Count ; i++)
		{
			if(r_group[i].IndexOf(entry_idx) >= 0)
			{
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// 着順リストの指定indexを削除する
	/// </summary>
	private static void RemoveEntryFromRankingGroup(List<List<int>> r_group, List<int> entry_idx)
	{
		// List.Remove drops the first occurrence in each group; groups emptied this way remain
		// until the caller removes them.
		foreach(var curEntry in entry_idx)
		{
			foreach(var curRankList in r_group)
			{
				if(curRankList.IndexOf(curEntry) >= 0)
				{
					// curRankList の中に curEntry が見つかった場合
					curRankList.Remove(curEntry);
				}
			}
		}
	}
	
	/// <summary>
	/// 独自の着順リストを作る
	/// </summary>
	private static void MakeIndependentRankingGroup(List<List<int> > r_group, List<int> entry_list)
	{
		// Moves the entries of entry_list into one group placed where the group of its first entry
		// stood, then drops emptied groups. Example: [[3,5,7],[2]] with [5] becomes
		// [[5],[3,7],[2]]. entry_list[0] must be present in r_group, since Insert at -1 is out of
		// range.
		if(entry_list.Count <= 0)
		{
			return;
		}
		
		//entry_list内の最初のindexを探しr_groupの着順から着順一位となるリストの
		//indexを変数に入れる
		int bef_pos = GetRankingGroupIdx_EntryBelongs(r_group, entry_list[0]);
		
		RemoveEntryFromRankingGroup(r_group, entry_list);
		
		r_group.Insert(bef_pos, entry_list);	//insert(指定indexの位置に挿入, 挿入する値)
		
		for(int i = r_group.Count - 1 ; i >= 0 ; i--)
		{
			if(r_group[i].Count <= 0)
			{
				r_group.RemoveAt(i);	//RemoveAt(指定indexを削除)
			}
		}
	}
	
	// 決勝トーナメントに残った人数
	public static bool IsSufficientFinalists(LeagueBlock bl)
	{
		// Places needed are 1 with a single block and FinalMatch_EntryNum otherwise. The result is
		// true when at least that many leading places are held by single entries. Example: needing
		// 2 with [[1], [4, 6], [2]] gives 1 settled place, so a tie-break between 4 and 6 is
		// required.
		int need;
		// 通常ブロックでn位まで残す場合
		if(OpenLeague_Data.Block_Num == 1)
		{
			// 1ブロックならfinalは1人
			need = 1;
		}
		else
		{
			need = OpenLeague_Data.FinalMatch_EntryNum;
		}
		
		int cur_rank_num = GetEntryNum_HasDefiniteRank(OpenLeague_Data.rankingGroup[(int)bl]);
		
		if(cur_rank_num >= need)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// リーグ戦のブロックが終わったら、ランキングがn位まで行ったら決勝をする
	/// </summary>
	public static bool CheckFinalist(LeagueBlock bl)
	{
		// Rebuilds the block's ranking from Normal results and returns false when the needed
		// places are settled. Otherwise it fills the Final entries from the first tied group,
		// marks the block's final league as started and returns true. Because the rebuild
		// overwrites any merged tie-break order, this belongs to the Normal phase.
		rankingData = MakeRanking(LeagueKind.Normal, OpenLeague_Data.pointMode, bl);
		OpenLeague_Data.rankingGroup[(int)bl] = MakeRankingGroup(bl, rankingData);
		
		if(IsSufficientFinalists(bl))
		{
			return false;
		}

		// 決勝ブロックにエントリーを追加
		if(!MakeFinalLeagueEntry(bl))
		{
			return false;
		}
		
		OpenLeague_Data.FL_flg_Start[(int)bl] = true;
		return true;
	}
	
	/// <summary>
	/// 決勝リーグの場合も未決着であるならば決勝を行う
	/// </summary>
	public static bool CheckFinalist_FinalLeague(LeagueBlock bl)
	{
		// Uses the ranking groups already merged from the last tie-break round. When the needed
		// places are settled, the block's final league is stopped and cleared; otherwise the group
		// still tied is entered for another round. Example: [[5], [3, 7], [2]] with 2 places
		// needed sends 3 and 7 back into a final league.
		if(IsSufficientFinalists(bl))
		{
			OpenLeague_Data.FL_flg_Start[(int)bl] = false;
			OpenLeague_Data.ClearEntry(LeagueKind.Final, bl);
			OpenLeague_Data.ClearMatchResult(LeagueKind.Final, bl);
			
			return false;
		}

		// 決勝ブロックにエントリーを追加
		if(!MakeFinalLeagueEntry(bl))
		{
			return false;
		}
		
		OpenLeague_Data.FL_flg_Start[(int)bl] = true;
		return true;
	}
	
	/// <summary>
	/// 決勝リーグの強制修正
	/// </summary>
	public static void OpenLeagueFL_CalcRanking_SetTournament(LeagueBlock bl)
	{
		// Copies entryIdx values from a fresh Final ranking into rankingData, one for each entered
		// Final slot; rankingData must already hold at least that many items.
		int entryMax = GetMaxEntryPerBlock();
		// リーグ戦のランキングを求める
		List<RankingData> r_data = MakeRanking(LeagueKind.Final, OpenLeague_Data.pointMode, bl);
		
		// 存在するエントリーを走査.
		int num = 0;
		
		for(int i = 0 ; i < entryMax ; i ++)
		{
			if(OpenLeague_Data.entryData[(int)LeagueKind.Final][(int)bl][i].isEntried)
			{
				num ++;
			}
		}
		
		// 最終リーグの着順に直す
		for(int i = 0 ; i < num ; i ++)
		{
			rankingData[i].entryIdx = r_data[i].entryIdx;
		}
	}
	
	/// <summary>
	/// Exchanges orgEntryIdx_League, wrestler IDs, controls and costumes between two entries
	/// through a temporary; isEntried and point are not exchanged.
	/// </summary>
	public static void Swap_TournamentData(GlobalParam.TOURNAMENT_REGIST_DATA src, GlobalParam.TOURNAMENT_REGIST_DATA dst)
	{
		// 退避
		GlobalParam.TOURNAMENT_REGIST_DATA flg_21off = new GlobalParam.TOURNAMENT_REGIST_DATA();
		flg_21off.orgEntryIdx_League = src.orgEntryIdx_League;
		flg_21off.wrestler_idx0 = src.wrestler_idx0;
		flg_21off.wrestler_idx1 = src.wrestler_idx1;
		flg_21off.wrestler_idx2 = src.wrestler_idx2;
		flg_21off.wrestler_idx3 = src.wrestler_idx3;
		flg_21off.ctrl_idx0 = src.ctrl_idx0;
		flg_21off.ctrl_idx1 = src.ctrl_idx1;
		flg_21off.ctrl_idx2 = src.ctrl_idx2;
		flg_21off.ctrl_idx3 = src.ctrl_idx3;
		flg_21off.costume_idx0 = src.costume_idx0;
		flg_21off.costume_idx1 = src.costume_idx1;
		flg_21off.costume_idx2 = src.costume_idx2;
		flg_21off.costume_idx3 = src.costume_idx3;
		
		// src->dst
		src.orgEntryIdx_League = dst.orgEntryIdx_League;
		src.wrestler_idx0 = dst.wrestler_idx0;
		src.wrestler_idx1 = dst.wrestler_idx1;
		src.wrestler_idx2 = dst.wrestler_idx2;
		src.wrestler_idx3 = dst.wrestler_idx3;
		src.ctrl_idx0 = dst.ctrl_idx0;
		src.ctrl_idx1 = dst.ctrl_idx1;
		src.ctrl_idx2 = dst.ctrl_idx2;
		src.ctrl_idx3 = dst.ctrl_idx3;
		src.costume_idx0 = dst.costume_idx0;
		src.costume_idx1 = dst.costume_idx1;
		src.costume_idx2 = dst.costume_idx2;
		src.costume_idx3 = dst.costume_idx3;
		
		// dst->src
		dst.orgEntryIdx_League = flg_21off.orgEntryIdx_League;
		dst.wrestler_idx0 = flg_21off.wrestler_idx0;
		dst.wrestler_idx1 = flg_21off.wrestler_idx1;
		dst.wrestler_idx2 = flg_21off.wrestler_idx2;
		dst.wrestler_idx3 = flg_21off.wrestler_idx3;
		dst.ctrl_idx0 = flg_21off.ctrl_idx0;
		dst.ctrl_idx1 = flg_21off.ctrl_idx1;
		dst.ctrl_idx2 = flg_21off.ctrl_idx2;
		dst.ctrl_idx3 = flg_21off.ctrl_idx3;
		dst.costume_idx0 = flg_21off.costume_idx0;
		dst.costume_idx1 = flg_21off.costume_idx1;
		dst.costume_idx2 = flg_21off.costume_idx2;
		dst.costume_idx3 = flg_21off.costume_idx3;
	}
	
	// プレイヤー人数をもとに決勝トーナメント戦の数を出す
	public static int Calc_OpenLeague_FinalGame_Size(FINAL_TOURNAMENT_TYPE type)
	{
		// The slot count of the bracket type, also used as its card count, is blocks × qualifiers.
		// Invalid and unlisted types give 0.
		int num = 0;
		switch(type)
		{
		case FINAL_TOURNAMENT_TYPE.TYPE_2_1:
			num = 2;
			break;
			
		case FINAL_TOURNAMENT_TYPE.TYPE_2_2:
			num = 4;
			break;
			
		case FINAL_TOURNAMENT_TYPE.TYPE_2_3:
			num = 6;
			break;

		case FINAL_TOURNAMENT_TYPE.TYPE_4_1:
			num = 4;
			break;

		case FINAL_TOURNAMENT_TYPE.TYPE_4_2:
			num = 8;
			break;

		case FINAL_TOURNAMENT_TYPE.TYPE_4_3:
			num = 12;
			break;
		}
		
		return num;
	}
	
	/// <summary>
	/// 決勝リーグワークエリア作成処理
	/// </summary>
	public static void Set_OpenLeague_FinalGame_CreateWorkArea(bool flg_force = false)
	{
		// Allocates the bracket slot, issue and entry arrays at the type's size when forced or
		// still null; when any of them is allocated, the match cards are reset too. Example:
		// TYPE_4_3 gives arrays of 12.
		int workSize = Calc_OpenLeague_FinalGame_Size(OpenLeague_Data.FT_type);
		
		bool flg_init = false;
		if(flg_force || OpenLeague_Data.FT_RegistSlot == null)
		{
			OpenLeague_Data.FT_RegistSlot = new int[workSize];
			flg_init = true;
		}
		
		if(flg_force || OpenLeague_Data.FT_Issue == null)
		{
			OpenLeague_Data.FT_Issue = new int[workSize];
			flg_init = true;
		}
		
		if(flg_force || OpenLeague_Data.FT_RegistData == null)
		{
			OpenLeague_Data.FT_RegistData = new GlobalParam.TOURNAMENT_REGIST_DATA[workSize];
			flg_init = true;
		}
		
		if (flg_init)
		{
			OpenLeague_Init_Match();
		}
	}
	
	/// <summary>
	/// Copies a Normal block entry into bracket slot entry_idx, keeping its Normal slot as
	/// orgEntryIdx_League.
	/// </summary>
	public static void SetEntry_FinalTournament(int entry_idx, LeagueBlock block, int index)
	{
		OpenLeague_Data.FT_RegistData[entry_idx].isEntried = true;
		OpenLeague_Data.FT_RegistData[entry_idx].orgEntryIdx_League = index;
		GlobalParam.TOURNAMENT_REGIST_DATA[] tmpData = OpenLeague_Data.entryData[(int)LeagueKind.Normal][(int)block];
		OpenLeague_Data.FT_RegistData[entry_idx].wrestler_idx0 = tmpData[index].wrestler_idx0;
		OpenLeague_Data.FT_RegistData[entry_idx].wrestler_idx1 = tmpData[index].wrestler_idx1;
		OpenLeague_Data.FT_RegistData[entry_idx].wrestler_idx2 = tmpData[index].wrestler_idx2;
		OpenLeague_Data.FT_RegistData[entry_idx].wrestler_idx3 = tmpData[index].wrestler_idx3;
		OpenLeague_Data.FT_RegistData[entry_idx].ctrl_idx0 = tmpData[index].ctrl_idx0;
		OpenLeague_Data.FT_RegistData[entry_idx].ctrl_idx1 = tmpData[index].ctrl_idx1;
		OpenLeague_Data.FT_RegistData[entry_idx].ctrl_idx2 = tmpData[index].ctrl_idx2;
		OpenLeague_Data.FT_RegistData[entry_idx].ctrl_idx3 = tmpData[index].ctrl_idx3;
		OpenLeague_Data.FT_RegistData[entry_idx].costume_idx0 = tmpData[index].costume_idx0;
		OpenLeague_Data.FT_RegistData[entry_idx].costume_idx1 = tmpData[index].costume_idx1;
		OpenLeague_Data.FT_RegistData[entry_idx].costume_idx2 = tmpData[index].costume_idx2;
		OpenLeague_Data.FT_RegistData[entry_idx].costume_idx3 = tmpData[index].costume_idx3;
	}
	
	/// <summary>
	/// 決勝トーナメント初期化
	/// </summary>
	public static void InitFinalTournament()
	{
		// 決勝リーグに進出した人員を設定
		int[,] final_regist = new int[4,3];
		
		
		// Seeds the bracket. final_regist[block, place] takes the first entry of each of the first
		// FinalMatch_EntryNum ranking groups, which names a single entry only once
		// IsSufficientFinalists holds. Its 4×3 size bounds the league at four blocks and three
		// qualifiers. The type then fixes the slot order: TYPE_2_2 puts A1, B2, B1 and A2 in slots
		// 0 to 3, giving cards A1 vs B2 and B1 vs A2.
		for(int block = 0 ; block < OpenLeague_Data.Block_Num ; block++)
		{
			for(int fme = 0 ; fme < OpenLeague_Data.FinalMatch_EntryNum ; fme ++)
			{
				final_regist[block, fme] = OpenLeague_Data.rankingGroup[block][fme][0];
			}
		}
		
		// エントリーテーブル作成
		if(OpenLeague_Data.Block_Num == 1)
		{
			// A single block has no bracket; this type gives size 0.
			OpenLeague_Data.FT_type = FINAL_TOURNAMENT_TYPE.Invalid;
		}
		else if(OpenLeague_Data.Block_Num == 2)
		{
			OpenLeague_Data.FT_type = FinalTournamentTypeTbl_Block2[OpenLeague_Data.FinalMatch_EntryNum];
		}
		else
		{
			OpenLeague_Data.FT_type = FinalTournamentTypeTbl_Block4[OpenLeague_Data.FinalMatch_EntryNum];
		}
		// The call is forced so that arrays left from an earlier bracket of another size are
		// replaced and the cards reset.
		Set_OpenLeague_FinalGame_CreateWorkArea(true);

		switch(OpenLeague_Data.FT_type)
		{
		case FINAL_TOURNAMENT_TYPE.TYPE_2_1:
			// A×B
			SetEntry_FinalTournament(0, LeagueBlock.A, final_regist[0, 0]);
			SetEntry_FinalTournament(1, LeagueBlock.B, final_regist[1, 0]);
			break;
			
		case FINAL_TOURNAMENT_TYPE.TYPE_2_2:
			// A1×B2
			// B1×A2
			SetEntry_FinalTournament(0, LeagueBlock.A, final_regist[0,0]);
			SetEntry_FinalTournament(1, LeagueBlock.B, final_regist[1,1]);
			SetEntry_FinalTournament(2, LeagueBlock.B, final_regist[1,0]);
			SetEntry_FinalTournament(3, LeagueBlock.A, final_regist[0,1]);
			break;
			
		// Slots are 0 = A1, 1 = B2, 2 = A3, 3 = A2, 4 = B3 and 5 = B1. OpenLeague_Init_Match pairs
		// slot 1 with 2 and slot 3 with 4, leaving A1 and B1 to meet those winners.
		case FINAL_TOURNAMENT_TYPE.TYPE_2_3:
			SetEntry_FinalTournament(0, LeagueBlock.A, final_regist[0,0]);
			SetEntry_FinalTournament(1, LeagueBlock.B, final_regist[1,1]);
			SetEntry_FinalTournament(2, LeagueBlock.A, final_regist[0,2]);
			SetEntry_FinalTournament(3, LeagueBlock.A, final_regist[0,1]);
			SetEntry_FinalTournament(4, LeagueBlock.B, final_regist[1,2]);
			SetEntry_FinalTournament(5, LeagueBlock.B, final_regist[1,0]);
			break;
			
		case FINAL_TOURNAMENT_TYPE.TYPE_4_1:
			// A×B×C×D
			SetEntry_FinalTournament(0, LeagueBlock.A, final_regist[0,0]);
			SetEntry_FinalTournament(1, LeagueBlock.B, final_regist[1,0]);
			SetEntry_FinalTournament(2, LeagueBlock.C, final_regist[2,0]);
			SetEntry_FinalTournament(3, LeagueBlock.D, final_regist[3,0]);
			break;
			
		case FINAL_TOURNAMENT_TYPE.TYPE_4_2:
			// A1×C2
			// B1×D2
			// C1×A2
			// D1×B2
			SetEntry_FinalTournament(0, LeagueBlock.A, final_regist[0,0]);
			SetEntry_FinalTournament(1, LeagueBlock.C, final_regist[2,1]);
			SetEntry_FinalTournament(2, LeagueBlock.B, final_regist[1,0]);
			SetEntry_FinalTournament(3, LeagueBlock.D, final_regist[3,1]);
			SetEntry_FinalTournament(4, LeagueBlock.C, final_regist[2,0]);
			SetEntry_FinalTournament(5, LeagueBlock.A, final_regist[0,1]);
			SetEntry_FinalTournament(6, LeagueBlock.D, final_regist[3,0]);
			SetEntry_FinalTournament(7, LeagueBlock.B, final_regist[1,1]);
			break;
		// Slots 0 = A1, 5 = B1, 6 = C1 and 11 = D1 wait for first-round winners; the other eight
		// slots play cards 0 to 3 as set in OpenLeague_Init_Match.
		case FINAL_TOURNAMENT_TYPE.TYPE_4_3:
			SetEntry_FinalTournament(0, LeagueBlock.A, final_regist[0,0]);
			SetEntry_FinalTournament(1, LeagueBlock.C, final_regist[2,1]);
			SetEntry_FinalTournament(2, LeagueBlock.B, final_regist[1,2]);
			SetEntry_FinalTournament(3, LeagueBlock.C, final_regist[2,2]);
			SetEntry_FinalTournament(4, LeagueBlock.D, final_regist[3,1]);
			SetEntry_FinalTournament(5, LeagueBlock.B, final_regist[1,0]);
			SetEntry_FinalTournament(6, LeagueBlock.C, final_regist[2,0]);
			SetEntry_FinalTournament(7, LeagueBlock.A, final_regist[0,1]);
			SetEntry_FinalTournament(8, LeagueBlock.D, final_regist[3,2]);
			SetEntry_FinalTournament(9, LeagueBlock.A, final_regist[0,2]);
			SetEntry_FinalTournament(10, LeagueBlock.B, final_regist[1,1]);
			SetEntry_FinalTournament(11, LeagueBlock.D, final_regist[3,0]);
			break;
			
		default:
			// 通常ありえない（開発上のエラーチェック）
			SetEntry_FinalTournament(0, LeagueBlock.A, final_regist[0,0]);
			SetEntry_FinalTournament(1, LeagueBlock.A, final_regist[0,1]);
			break;
		}
	}

	
	//決勝トーナメントを初期化  タイプごとの決勝状況（一度のマッチを終えた状況を初期化）
	private static void OpenLeague_Init_Match()
	{
		// Resets the first cards up to the type's size to unfinished with no winner; card i pairs
		// slots 2i and 2i+1, with Entry_Cnt ending at 2. Cards beyond the seeded slots get real
		// slot numbers only when OpenLeague_Set_NextMatch writes winners into them. For TYPE_2_3
		// and TYPE_4_3 the first cards are replaced below, so some seeds wait with -1 as the open
		// side.
		MatchCardNum_FinalTournament = Calc_OpenLeague_FinalGame_Size(OpenLeague_Data.FT_type);
		
		for(int i = 0 ; i < MatchCardNum_FinalTournament ; i ++)
		{
			OpenLeague_Data.FT_Match_Card[i].winnerEntryIdx = -1;
			OpenLeague_Data.FT_Match_Card[i].flg_Finish = false;
			OpenLeague_Data.FT_Match_Card[i].Entry_Cnt = 0;
			OpenLeague_Data.FT_Match_Card[i].Slot_Blue = i * 2;
			OpenLeague_Data.FT_Match_Card[i].Slot_Red = i * 2 + 1;
			OpenLeague_Data.FT_Match_Card[i].Entry_Cnt = 2;
		}
		
		// 個別処理が必要なファイトタイプは特殊設定
		switch(OpenLeague_Data.FT_type)
		{
		case FINAL_TOURNAMENT_TYPE.TYPE_2_3:
			OpenLeague_Data.FT_Match_Card[0].Slot_Blue = 1;
			OpenLeague_Data.FT_Match_Card[0].Slot_Red = 2;
			
			OpenLeague_Data.FT_Match_Card[1].Slot_Blue = 3;
			OpenLeague_Data.FT_Match_Card[1].Slot_Red = 4;
			
			// A1 waits on the blue side of card 2 for card 0's winner, and B1 waits on the red
			// side of card 3 for card 1's winner.
			OpenLeague_Data.FT_Match_Card[2].Slot_Blue = 0;
			OpenLeague_Data.FT_Match_Card[2].Slot_Red = -1;
			
			OpenLeague_Data.FT_Match_Card[3].Slot_Blue = -1;
			OpenLeague_Data.FT_Match_Card[3].Slot_Red = 5;
			break;
			
		case FINAL_TOURNAMENT_TYPE.TYPE_4_3:
			OpenLeague_Data.FT_Match_Card[0].Slot_Blue = 1;
			OpenLeague_Data.FT_Match_Card[0].Slot_Red = 2;
			
			OpenLeague_Data.FT_Match_Card[1].Slot_Blue = 3;
			OpenLeague_Data.FT_Match_Card[1].Slot_Red = 4;
			
			OpenLeague_Data.FT_Match_Card[2].Slot_Blue = 7;
			OpenLeague_Data.FT_Match_Card[2].Slot_Red = 8;
			
			OpenLeague_Data.FT_Match_Card[3].Slot_Blue = 9;
			OpenLeague_Data.FT_Match_Card[3].Slot_Red = 10;
			
			// Cards 4 to 7 set A1, B1, C1 and D1 against the winners of cards 0, 1, 2 and 3, whose
			// open sides are filled by OpenLeague_Set_NextMatch.
			OpenLeague_Data.FT_Match_Card[4].Slot_Blue = 0;
			OpenLeague_Data.FT_Match_Card[4].Slot_Red = -1;
			
			OpenLeague_Data.FT_Match_Card[5].Slot_Blue = -1;
			OpenLeague_Data.FT_Match_Card[5].Slot_Red = 5;
			
			OpenLeague_Data.FT_Match_Card[6].Slot_Blue = 6;
			OpenLeague_Data.FT_Match_Card[6].Slot_Red = -1;
			
			OpenLeague_Data.FT_Match_Card[7].Slot_Blue = -1;
			OpenLeague_Data.FT_Match_Card[7].Slot_Red = 11;
			break;
		}
	}
	
	private static void OpenLeague_Get_MatchNo()
	{
		// Finds the card whose two slots equal matchCard in either corner order; if none matches,
		// OpenLeague_Match_Index keeps its previous value.
		MatchCardNum_FinalTournament = Calc_OpenLeague_FinalGame_Size(OpenLeague_Data.FT_type);
		
		for (int i = 0; i < MatchCardNum_FinalTournament; i++)
		{
			if(OpenLeague_Data.FT_Match_Card[i].Slot_Blue == matchCard[1] &&
			  OpenLeague_Data.FT_Match_Card[i].Slot_Red == matchCard[0])
			{
				OpenLeague_Match_Index = i;
				break;
			}
			if(OpenLeague_Data.FT_Match_Card[i].Slot_Blue == matchCard[0] &&
			  OpenLeague_Data.FT_Match_Card[i].Slot_Red == matchCard[1])
			{
				OpenLeague_Match_Index = i;
				break;
			}
			
		}
	}
	
	/// <summary>
	/// 決勝リーグの試合終了時処理
	/// </summary>
	public static void GetMatchResult_FinalTournament()
	{
		// Derives the winning corner from the first loser in PlResult: 0–3 means red won and 4–7
		// blue. It then locates the card for matchCard, marks it finished and forwards the winner
		// slot. With no loser found the corner stays Unknown, the card is left unfinished, and the
		// rematch flag and group are set instead.
		CornerSide pos = CornerSide.Unknown;
		for(int i = 0 ; i < 8 ; i ++)
		{
			if(MatchEvaluation.GetInst().PlResult[i].resultPosition == ResultPosition.Loser)
			{
				if(i < 4)
				{
					pos = CornerSide.Red;
				}
				else
				{
					pos = CornerSide.Blue;
				}
				break;
			}
		}
		
		OpenLeague_Get_MatchNo();
		
		flg_OpenLeagueFT_Rematch = false;
		int idx = -1;
		switch (pos)
		{
		case CornerSide.Blue:
			idx = OpenLeague_Data.FT_Match_Card[OpenLeague_Match_Index].Slot_Blue;
			OpenLeague_Data.FT_Match_Card[OpenLeague_Match_Index].flg_Finish = true;
			break;
		case CornerSide.Red:
			idx = OpenLeague_Data.FT_Match_Card[OpenLeague_Match_Index].Slot_Red;
			OpenLeague_Data.FT_Match_Card[OpenLeague_Match_Index].flg_Finish = true;
			break;
		}
		
		// The winner is written even when idx is -1, so the card then shows no winner.
		OpenLeague_Data.FT_Match_Card[OpenLeague_Match_Index].winnerEntryIdx = idx;
		
		if (idx == -1)
		{
			flg_OpenLeagueFT_Rematch = true;
			OpenLeagueFT_Rematch_Group = OpenLeague_Match_Index;
		}
		else
		{
			OpenLeague_Set_NextMatch(OpenLeague_Match_Index, idx);
		}
	}
	
	/// <summary>
	/// 次の対戦カードを探す
	/// </summary>
	public static void OpenLeague_Debug_MatchList()
	{
		// Only refreshes the next-match fields through OpenLeague_Get_NextMatch.
		OpenLeague_Get_NextMatch();
	}
	
	/// <summary>
	/// 試合終了後に次の試合のエントリーをセットするだけ
	/// </summary>
	private static void OpenLeague_Set_NextMatch(int match_card_idx, int result_index)
	{
		// Writes a winner slot into the next-round card at index + slot_offset and counts it in
		// that card's Entry_Cnt. For TYPE_2_3 and TYPE_4_3 the side comes from the table; for
		// other types it comes from the finished card's parity. Example for TYPE_2_2: card 0's
		// winner goes to the blue side of card 2, and card 1's winner to its red side.
		int index = 0;
		int slot_offset = 0;
		CornerSide side = CornerSide.Blue;
		int match_idx = match_card_idx;
		
		switch(OpenLeague_Data.FT_type)
		{
		case FINAL_TOURNAMENT_TYPE.TYPE_2_2:
			// A1×B2
			// B1×A2
			index = 2;
			slot_offset = match_idx / 2;
			break;
			
		// Card 0's winner fills the red side of card 2 against A1, and card 1's winner the blue
		// side of card 3 against B1; the winners of cards 2 and 3 meet in card 4.
		case FINAL_TOURNAMENT_TYPE.TYPE_2_3:
			index = 0;
			switch (match_card_idx)
			{
			case 0:
				slot_offset = 2;
				side = CornerSide.Red;
				break;
				
			case 1:
				slot_offset = 3;
				side = CornerSide.Blue;
				break;
				
			case 2:
				slot_offset = 4;
				side = CornerSide.Blue;
				break;
				
			case 3:
				slot_offset = 4;
				side = CornerSide.Red;
				break;
			}
			break;
			
		// Cards 0 and 1 send their winners to card 2, the even card to blue and the odd card to
		// red.
		case FINAL_TOURNAMENT_TYPE.TYPE_4_1:
			// A×B
			// C×D
			// 0, 1 → 2
			// 2, 3 → 3
			index = 0;
			slot_offset = 2;
			break;
			
		case FINAL_TOURNAMENT_TYPE.TYPE_4_2:
			// 0,1 仮決勝S1
			// 2,3 仮決勝S2
			// 4,5 仮決勝S3
			// 6,7 仮決勝S4
			// 8,9 決勝
			{
				// The switch below replaces this value for cards 0 to 9. Cards 0–1, 2–3, 4–5 and
				// 6–7 feed cards 4, 5, 6 and 7, the even card filling blue and the odd card red.
				slot_offset = match_card_idx / 2;
				
				switch (match_card_idx)
				{
				case 0:
				case 1:
					slot_offset = 4;
					break;
				case 2:
				case 3:
					slot_offset = 5;
					break;
				case 4:
				case 5:
					slot_offset = 6;
					break;
				case 6:
				case 7:
					slot_offset = 7;
					break;
				case 8:
				case 9:
					slot_offset = 8;
					break;
				}
			}
			break;

		// Fixed routes: cards 0–3 feed the open sides of cards 4–7, cards 4 and 5 meet in card 8,
		// cards 6 and 7 in card 9, and cards 8 and 9 in card 10.
		case FINAL_TOURNAMENT_TYPE.TYPE_4_3:
			index = 0;
			switch (match_card_idx)
			{
			case 0:
				// index 4 番目にセット
				slot_offset = 4;
				side = CornerSide.Red;
				break;
				
			case 1:
				// index 5 番目にセット
				slot_offset = 5;
				side = CornerSide.Blue;
				break;
				
			case 2:
				slot_offset = 6;
				side = CornerSide.Red;
				break;
				
			case 3:
				slot_offset = 7;
				side = CornerSide.Blue;
				break;
				
			case 4:
				slot_offset = 8;
				side = CornerSide.Blue;
				break;
				
			case 5:
				slot_offset = 8;
				side = CornerSide.Red;
				break;
				
			case 6:
				slot_offset = 9;
				side = CornerSide.Blue;
				break;

			case 7:
				slot_offset = 9;
				side = CornerSide.Red;
				break;

			case 8:
				slot_offset = 10;
				side = CornerSide.Blue;
				break;

			case 9:
				slot_offset = 10;
				side = CornerSide.Red;
				break;
			}
			break;
		}
		switch(OpenLeague_Data.FT_type)
		{
		case FINAL_TOURNAMENT_TYPE.TYPE_2_3:
		case FINAL_TOURNAMENT_TYPE.TYPE_4_3:
			if(side == CornerSide.Red)
			{
				OpenLeague_Data.FT_Match_Card[index + slot_offset].Slot_Red = result_index;
			}
			else
			{
				OpenLeague_Data.FT_Match_Card[index + slot_offset].Slot_Blue = result_index;
			}
			break;

		default:
			// 汎用的処理
			if(match_card_idx%2 != 0)
			{
				OpenLeague_Data.FT_Match_Card[index + slot_offset].Slot_Red = result_index;
			}
			else
			{
				OpenLeague_Data.FT_Match_Card[index + slot_offset].Slot_Blue = result_index;
			}
			break;
		}
		
		OpenLeague_Data.FT_Match_Card[index + slot_offset].Entry_Cnt ++;
	}
	
	/// <summary>
	/// Clears flg_OpenLeagueFT_FinalMatch, then records the slots and index of the first unfinished
	/// card in OpenLeague_MatchSide and OpenLeague_Match_Index. With flg_21off and flg both true,
	/// the loop stops at that first card without taking the branches that close a card and advance
	/// one side.
	/// </summary>
	public static void OpenLeagueFT_Get_NextMatch_ConditionJudgment()
	{
		MatchCardNum_FinalTournament = Calc_OpenLeague_FinalGame_Size(OpenLeague_Data.FT_type);
		flg_OpenLeagueFT_FinalMatch = false;
		
		bool flg_21off;
		
		for(int i = 0 ; i < MatchCardNum_FinalTournament ; i++)
		{
			if(!OpenLeague_Data.FT_Match_Card[i].flg_Finish)
			{
				OpenLeague_MatchSide[0] = OpenLeague_Data.FT_Match_Card[i].Slot_Blue;
				OpenLeague_MatchSide[1] = OpenLeague_Data.FT_Match_Card[i].Slot_Red;

				OpenLeague_Match_Index = i;
				
				flg_21off = true;
				
				bool flg = true;
				if (!flg_21off && !flg)
				{
					OpenLeague_Data.FT_Match_Card[i].winnerEntryIdx = -1;
					OpenLeague_Data.FT_Match_Card[i].flg_Finish = true;
					OpenLeague_Set_NextMatch(i, -1);
				}
				else
				{
					if (!flg_21off)
					{
						OpenLeague_Data.FT_Match_Card[i].winnerEntryIdx = OpenLeague_Data.FT_Match_Card[i].Slot_Red;
						OpenLeague_Data.FT_Match_Card[i].flg_Finish = true;
						OpenLeague_Set_NextMatch(i, OpenLeague_Data.FT_Match_Card[i].Slot_Red);
					}
					else
					{
						if (!flg)
						{
							OpenLeague_Data.FT_Match_Card[i].winnerEntryIdx = OpenLeague_Data.FT_Match_Card[i].Slot_Blue;
							OpenLeague_Data.FT_Match_Card[i].flg_Finish = true;
							OpenLeague_Set_NextMatch(i, OpenLeague_Data.FT_Match_Card[i].Slot_Blue);
						}
						else
						{
							OpenLeague_MatchSide[0] = OpenLeague_Data.FT_Match_Card[i].Slot_Blue;
							OpenLeague_MatchSide[1] = OpenLeague_Data.FT_Match_Card[i].Slot_Red;
							OpenLeague_Match_Index = i;
							break;
						}
					}
				}
			}
		}
		
		GlobalParam.Debug_MatchList();
	}
	
	/// <summary>
	/// Fills table, indexed by bracket slot, with how far each slot has progressed: one step per
	/// card it has won. In TYPE_2_3 and TYPE_4_3 the seeds waiting for a first-round winner also
	/// gain a step when that card finishes, for example slot 0 when card 0 ends. The table is added
	/// to rather than cleared, so it must be passed in zeroed for these counts to hold.
	/// </summary>
	public static void OpenLeague_Set_IssueTable(int[] table)
	{
		OpenLeagueFT_Get_NextMatch_ConditionJudgment();
		
		MatchCardNum_FinalTournament = Calc_OpenLeague_FinalGame_Size(OpenLeague_Data.FT_type);
		int OpenLeague_CompetitionArrangementNumber = MatchCardNum_FinalTournament;
		
		switch(OpenLeague_Data.FT_type)
		{
		case FINAL_TOURNAMENT_TYPE.TYPE_2_3:
			if(OpenLeague_Data.FT_Match_Card[0].flg_Finish)
			{
				table[0] += 1;
			}
			if(OpenLeague_Data.FT_Match_Card[1].flg_Finish)
			{
				table[5] += 1;
			}
			break;
			
		case FINAL_TOURNAMENT_TYPE.TYPE_4_3:
			if(OpenLeague_Data.FT_Match_Card[0].flg_Finish)
			{
				table[0] += 1;
			}
			if(OpenLeague_Data.FT_Match_Card[1].flg_Finish)
			{
				table[5] += 1;
			}
			if(OpenLeague_Data.FT_Match_Card[2].flg_Finish)
			{
				table[6] ++;
			}
			if(OpenLeague_Data.FT_Match_Card[3].flg_Finish)
			{
				table[11] ++;
			}
			break;
		}
		
		for(int i = 0 ; i < OpenLeague_CompetitionArrangementNumber ; i++)
		{
			int w_idx = OpenLeague_Data.FT_Match_Card[i].winnerEntryIdx;
			if(w_idx == -1)
			{
				continue;
			}
			table[w_idx] += 1;
		}
	}
	
	/// <summary>
	/// 次の対戦カードを探す処理　一致したら終了
	/// </summary>
	public static void OpenLeague_Get_NextMatch()
	{
		// The first unfinished card in order becomes the next match; if none is left, the fields
		// keep their previous values.
		MatchCardNum_FinalTournament = Calc_OpenLeague_FinalGame_Size(OpenLeague_Data.FT_type);
		
		for(int i = 0 ; i < MatchCardNum_FinalTournament ; i++)
		{
			if(!OpenLeague_Data.FT_Match_Card[i].flg_Finish)
			{
				OpenLeague_MatchSide[0] = OpenLeague_Data.FT_Match_Card[i].Slot_Blue;
				OpenLeague_MatchSide[1] = OpenLeague_Data.FT_Match_Card[i].Slot_Red;
				OpenLeague_Match_Index = i;
				break;
			}
		}
	}
	
	/// <summary>
	/// 次の試合が決勝ならtrue
	/// </summary>
	public static bool OpenLeague_Check_FinalMatch()
	{
		// Returns false outside the bracket phase. Otherwise it reports whether the card at
		// MatchCardNum_FinalTournament − 2 is finished, which is the card
		// OpenLeagueFT_Get_Champion reads.
		if (!OpenLeague_Data.flg_FinalTournament)
		{
			return false;
		}
		
		return OpenLeague_Data.FT_Match_Card[MatchCardNum_FinalTournament - 2].flg_Finish;
	}
	
	/// <summary>
	/// 現在のステージで終わっていない対戦の一覧を返す
	/// </summary>
	public static List<int> FinalTournament_GetRemainingMatchList_InCurrentStage()
	{
		// Lists the unfinished, playable cards of the bracket round holding the next match, as
		// pairs of slot numbers with the lower one first. The round is a fixed card range for each
		// type; with TYPE_4_3 and next card 5, it covers cards 4 to 7. Cards with an open side
		// (-1) or an unentered slot are left out, and while flg_OpenLeagueFT_FinalMatch is set the
		// list is empty.
		List<int> match = new List<int>();
		
		//次の試合はどれかを探して見る
		OpenLeague_Get_NextMatch();
		
		// 空き試合を除去して返す
		int start=0, end=0;
		switch(OpenLeague_Data.FT_type)
		{
		case FINAL_TOURNAMENT_TYPE.TYPE_2_1:
			start = 0;
			end = 1;
			break;
		case FINAL_TOURNAMENT_TYPE.TYPE_2_2:
			// num 2
			start = 0;
			end = 2;
			break;
		case FINAL_TOURNAMENT_TYPE.TYPE_2_3:
			// 0 1 | 2 3
			// 0 1 2 3 4 5
			start = 0;
			end = 4;
			if(OpenLeague_Match_Index < 2)
			{
				start = 0;
				end = 2;
			}
			else if(OpenLeague_Match_Index < 4)
			{
				start = 2;
				end = 4;
			}
			else
			{
				start = 4;
				end = 5;
			}
			break;
			
		case FINAL_TOURNAMENT_TYPE.TYPE_4_1:
			start = 0;
			end = 2;
			if(OpenLeague_Match_Index < 2)
			{
				start = 0;
				end = 2;
			}
			else if(OpenLeague_Match_Index < 4)
			{
				start = 2;
				end = 3;
			}
			else
			{
				start = 0;
				end = 0;
			}
			break;


		case FINAL_TOURNAMENT_TYPE.TYPE_4_2:
			start = 0;
			end = 4;
			if(OpenLeague_Match_Index < 4)
			{
				start = 0;
				end = 4;
			}
			else if(OpenLeague_Match_Index < 6)
			{
				start = 4;
				end = 6;
			}
			else if(OpenLeague_Match_Index < 7)
			{
				start = 6;
				end = 7;
			}
			else
			{
				start = 0;
				end = 0;
			}
			break;
			
		case FINAL_TOURNAMENT_TYPE.TYPE_4_3:
			if(OpenLeague_Match_Index < 4)
			{
				start = 0;
				end = 4;
			}
			else if(OpenLeague_Match_Index < 8)
			{
				start = 4;
				end = 8;
			}
			else if(OpenLeague_Match_Index < 10)
			{
				start = 8;
				end = 10;
			}
			else if(OpenLeague_Match_Index < 11)
			{
				start = 10;
				end = 11;
			}
			else
			{
				start = 0;
				end = 0;
			}
			break;
		}
		//-----------------
		
		if(flg_OpenLeagueFT_FinalMatch)
		{
			return match;
		}
		
		// end is exclusive, so start 4 and end 6 cover cards 4 and 5.
		for(int i = start ; i < end ; i++)
		{
			if(OpenLeague_Data.FT_Match_Card[i].flg_Finish)
			{
				continue;
			}
			
			int blue = OpenLeague_Data.FT_Match_Card[i].Slot_Blue;
			int red = OpenLeague_Data.FT_Match_Card[i].Slot_Red;
			
			bool flg;
			if (blue == -1)
			{
				flg = false;
			}
			else
			{
				flg = OpenLeague_Data.FT_RegistData[blue].isEntried;
			}
			
			if (!flg)
			{
				continue;
			}
			
			if (red == -1)
			{
				flg = false;
			}
			else
			{
				flg = OpenLeague_Data.FT_RegistData[red].isEntried;
			}
			
			if (!flg)
			{
				continue;
			}
			
			if(blue <= red)
			{
				match.Add(blue);
				match.Add(red);
			}
			else
			{
				match.Add(red);
				match.Add(blue);
			}
		}
		
		return match;
	}

	
	/// <summary>
	/// Returns the other slot of the first unfinished card holding select_no, and 0 when no such
	/// card exists.
	/// </summary>
	public static int OpenLeague_Get_OpponentWrestler(int select_no)
	{
		int opp = 0;
		
		MatchCardNum_FinalTournament = Calc_OpenLeague_FinalGame_Size(OpenLeague_Data.FT_type);
		
		for(int i = 0 ; i < MatchCardNum_FinalTournament ; i++)
		{
			if(!OpenLeague_Data.FT_Match_Card[i].flg_Finish)
			{
				if(OpenLeague_Data.FT_Match_Card[i].Slot_Blue == select_no)
				{
					opp = OpenLeague_Data.FT_Match_Card[i].Slot_Red;
					break;
				}
				
				if(OpenLeague_Data.FT_Match_Card[i].Slot_Red == select_no)
				{
					opp = OpenLeague_Data.FT_Match_Card[i].Slot_Blue;
					break;
				}
			}
		}
		
		return opp;
	}
	
	/// <summary>
	/// 決勝トーナメントの優勝者を返して終了
	/// </summary>
	public static int OpenLeagueFT_Get_Champion()
	{
		// Reads the winner of the card at MatchCardNum_FinalTournament − 2. This is the card
		// OpenLeague_Set_NextMatch feeds from the previous round in TYPE_2_2, TYPE_2_3, TYPE_4_1,
		// TYPE_4_2 and TYPE_4_3.
		return OpenLeague_Data.FT_Match_Card[MatchCardNum_FinalTournament - 2].winnerEntryIdx;
	}
	
	/// <summary>
	/// 自動進行できるかのチェック処理
	/// </summary>
	public static bool OpenLeagueFT_Check_AutoProgress(int side_blue, int side_red)
	{
		// Returns false when either side is -1, or when any present member on either side has a
		// MenuPadKind value above zero. The outcome is also stored in flg_Result_AutoProgress.
		if(side_blue == -1 || side_red == -1)
		{
			return false;
		}
		
		bool flg = true;
		
		GlobalParam.TOURNAMENT_REGIST_DATA tmpData;

		tmpData = OpenLeague_Data.FT_RegistData[side_blue];
		if(tmpData.wrestler_idx0 != WrestlerID.Invalid)
		{
			if((int)tmpData.ctrl_idx0 > 0)
			{
				flg = false;
			}
		}
		if(tmpData.wrestler_idx1 != WrestlerID.Invalid)
		{
			if((int)tmpData.ctrl_idx1 > 0)
			{
				flg = false;
			}
		}
		if(tmpData.wrestler_idx2 != WrestlerID.Invalid)
		{
			if((int)tmpData.ctrl_idx2 > 0)
			{
				flg = false;
			}
		}
		if(tmpData.wrestler_idx3 != WrestlerID.Invalid)
		{
			if((int)tmpData.ctrl_idx3 > 0)
			{
				flg = false;
			}
		}
		
		tmpData = OpenLeague_Data.FT_RegistData[side_red];
		if(tmpData.wrestler_idx0 != WrestlerID.Invalid)
		{
			if((int)tmpData.ctrl_idx0 > 0)
			{
				flg = false;
			}
		}
		if(tmpData.wrestler_idx1 != WrestlerID.Invalid)
		{
			if((int)tmpData.ctrl_idx1 > 0)
			{
				flg = false;
			}
		}
		if(tmpData.wrestler_idx2 != WrestlerID.Invalid)
		{
			if((int)tmpData.ctrl_idx2 > 0)
			{
				flg = false;
			}
		}
		if(tmpData.wrestler_idx3 != WrestlerID.Invalid)
		{
			if((int)tmpData.ctrl_idx3 > 0)
			{
				flg = false;
			}
		}
		
		OpenLeague_Data.flg_Result_AutoProgress = flg;
		return flg;
	}
	
	/// <summary>
	/// リーグ戦のセーブデータを消す
	/// </summary>
	public static void DeleteProgressData_League()
	{
		// Marks the league uninitialized and its save data invalid, and blanks the wrestler IDs of
		// Normal slots in the current blocks. Other fields stay until OpenLeague_Init replaces the
		// data on the next call that initializes.
		int group_num = OpenLeague_Data.Block_Num;
		int entrymax = GetMaxEntryPerBlock();

		OpenLeague_Data.flg_Initalize = false;
		OpenLeague_Data.isValidSaveData_League = false;
		OpenLeague_Data.Belt_No_League = -1;
		
		for(int blCount = 0 ; blCount < group_num ; blCount++)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] arr = OpenLeague_Data.entryData[(int)LeagueKind.Normal][blCount];
			for(int j_iter = 0 ; j_iter < entrymax ; j_iter++)
			{
				arr[j_iter].wrestler_idx0 = WrestlerID.Invalid;
				arr[j_iter].wrestler_idx1 = WrestlerID.Invalid;
				arr[j_iter].wrestler_idx2 = WrestlerID.Invalid;
				arr[j_iter].wrestler_idx3 = WrestlerID.Invalid;
			}
		}
	}
	
	/// <summary>
	/// リーグレスラーデータの並び変え
	/// </summary>
	public static bool OpenLeague_SortWrestler(WrestlerID wid)
	{
		// Adjusts stored IDs after wrestler wid leaves the roster. Every ID above it drops by one
		// in Normal slots, in started Final blocks and, during the bracket phase, in bracket
		// slots. Example with wid 10: 12 becomes 11, while 10 and 9 stay. Returns true when any ID
		// changed.
		if(!OpenLeague_Data.isValidSaveData_League)
		{
			return false;
		}
		
		bool ans = false;
		int blocks = OpenLeague_Data.Block_Num;
		int entriesPerBlock = GetMaxEntryPerBlock();
		
		for(int blCount = 0 ; blCount < blocks ; blCount++)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] arr = OpenLeague_Data.entryData[(int)LeagueKind.Normal][blCount];
			
			for(int j = 0 ; j < entriesPerBlock ; j++)
			{
				if((int)arr[j].wrestler_idx0 > ((int)wid))
				{
					arr[j].wrestler_idx0 = (WrestlerID)((int)arr[j].wrestler_idx0 - 1);
					ans = true;
				}
				if((int)arr[j].wrestler_idx1 > ((int)wid))
				{
					arr[j].wrestler_idx1 = (WrestlerID)((int)arr[j].wrestler_idx1 - 1);
					ans = true;
				}
				if((int)arr[j].wrestler_idx2 > ((int)wid))
				{
					arr[j].wrestler_idx2 = (WrestlerID)((int)arr[j].wrestler_idx2 - 1);
					ans = true;
				}
				if((int)arr[j].wrestler_idx3 > ((int)wid))
				{
					arr[j].wrestler_idx3 = (WrestlerID)((int)arr[j].wrestler_idx3 - 1);
					ans = true;
				}
			}
		}
		
		for(int blCount = 0 ; blCount < blocks ; blCount++)
		{
			if(!OpenLeague_Data.FL_flg_Start[blCount])
			{
				continue;
			}

			GlobalParam.TOURNAMENT_REGIST_DATA[] arr = OpenLeague_Data.entryData[(int)LeagueKind.Final][blCount];
			
			for(int j = 0 ; j < entriesPerBlock ; j++)
			{
				if((int)arr[j].wrestler_idx0 > ((int)wid))
				{
					arr[j].wrestler_idx0 = (WrestlerID)((int)arr[j].wrestler_idx0 - 1);
					ans = true;
				}
				if((int)arr[j].wrestler_idx1 > ((int)wid))
				{
					arr[j].wrestler_idx1 = (WrestlerID)((int)arr[j].wrestler_idx1 - 1);
					ans = true;
				}
				if((int)arr[j].wrestler_idx2 > ((int)wid))
				{
					arr[j].wrestler_idx2 = (WrestlerID)((int)arr[j].wrestler_idx2 - 1);
					ans = true;
				}
				if((int)arr[j].wrestler_idx3 > ((int)wid))
				{
					arr[j].wrestler_idx3 = (WrestlerID)((int)arr[j].wrestler_idx3 - 1);
					ans = true;
				}
			}
		}
		
		if(OpenLeague_Data.flg_FinalTournament)
		{
			for(int i = 0 ; i < Calc_OpenLeague_FinalGame_Size(OpenLeague_Data.FT_type) ; i ++)
			{
				if((int)OpenLeague_Data.FT_RegistData[i].wrestler_idx0 > ((int)wid))
				{
					OpenLeague_Data.FT_RegistData[i].wrestler_idx0 = (WrestlerID)((int)OpenLeague_Data.FT_RegistData[i].wrestler_idx0 - 1);
					ans = true;
				}
				if((int)OpenLeague_Data.FT_RegistData[i].wrestler_idx1 > ((int)wid))
				{
					OpenLeague_Data.FT_RegistData[i].wrestler_idx1 = (WrestlerID)((int)OpenLeague_Data.FT_RegistData[i].wrestler_idx1 - 1);
					ans = true;
				}
				if((int)OpenLeague_Data.FT_RegistData[i].wrestler_idx2 > ((int)wid))
				{
					OpenLeague_Data.FT_RegistData[i].wrestler_idx2 = (WrestlerID)((int)OpenLeague_Data.FT_RegistData[i].wrestler_idx2 - 1);
					ans = true;
				}
				if((int)OpenLeague_Data.FT_RegistData[i].wrestler_idx3 > ((int)wid))
				{
					OpenLeague_Data.FT_RegistData[i].wrestler_idx3 = (WrestlerID)((int)OpenLeague_Data.FT_RegistData[i].wrestler_idx3 - 1);
					ans = true;
				}
			}
		}
		
		return ans;
	}

	// 編集で使う「審判」を編集項目に合わせて書き換える
	public static bool League_ModifyEditRefereeID(RefereeID rid)
	{
		// When the league's referee equals rid, it is replaced by RefereeID.MrJudgement and true
		// is returned; invalid save data returns false.
		MatchSetting setting = OpenLeague_Data.matchSetting_League;

		if(!OpenLeague_Data.isValidSaveData_League)
		{
			return false;
		}
		
		if(setting.RefereeID == rid)
		{
			setting.RefereeID = RefereeID.MrJudgement;
			return true;
		}
		
		return false;
	}
	
	// 編集で使うリングを編集項目に合わせて書き換える
	public static bool League_ModifyEditRingID(RingID rid)
	{
		// Works like the referee case: a matching ring becomes RingID.SWA and true is returned,
		// and invalid save data returns false.
		MatchSetting setting = OpenLeague_Data.matchSetting_League;
		
		if(!OpenLeague_Data.isValidSaveData_League)
		{
			return false;
		}
		
		if(setting.ringID == rid)
		{
			setting.ringID = RingID.SWA;
			return true;
		}
		
		return false;
	}
}
