/*
 * Holds the state of an open league. It keeps entry tables and square head-to-head result grids
 * for each league kind and each block, ranking groups for each block, and arrays for the final
 * stage. The constructor sizes every table from the block count passed in, using LeagueController.
 * The Clear methods either reset result cells to None or call Clear on each entry, for one block
 * or for every block from A up to Tail.
 */
using System.Collections.Generic;

public class OPENLEAGUE_DATA{
    public bool isValidSaveData_League;
    public bool isComSkip;
    public bool flg_Initalize;
    public bool flg_FinalTournament;
    public bool flg_FinalLeague;
    public bool flg_AutoProgress;
    public bool flg_AutoProgress_FT;
    public bool flg_Result_AutoProgress;
    public TagType GroupType;
    public int FrameCount;

    public MatchType battle_rule;
    public string league_name = string.Empty;
    public int Block_Num;
    public int FinalMatch_EntryNum;
    public int Belt_No_League = -1;
    public LeaguePointMode pointMode;
    public LeagueBlock currentBlock;
    public LeagueBlock FL_ActiveBlock;
    /// <summary>
    /// One start flag per LeagueBlock value below Tail.
    /// </summary>
    public bool[] FL_flg_Start = new bool[(int)LeagueBlock.Tail];

    public MatchSetting matchSetting_League = new MatchSetting();

    /// <summary>
    /// Indexed [LeagueKind][LeagueBlock][entry]; the inner arrays are created in the constructor.
    /// </summary>
    public GlobalParam.TOURNAMENT_REGIST_DATA[][][] entryData
        = new GlobalParam.TOURNAMENT_REGIST_DATA[(int)LeagueKind.Tail][][];
    /// <summary>
    /// Indexed [kind][block][row, column]; each block is a max_entry by max_entry grid.
    /// </summary>
    public LeagueController.OPENLEAGUE_RESULT[][][,] matchResult
        = new LeagueController.OPENLEAGUE_RESULT[(int)LeagueKind.Tail][][,];
    public List<List<int>>[] rankingGroup = new List<List<int>>[(int)LeagueBlock.Tail];

    public LeagueController.FINAL_TOURNAMENT_TYPE FT_type = LeagueController.FINAL_TOURNAMENT_TYPE.Invalid;
    public GlobalParam.MATCH_CARD[] FT_Match_Card = new GlobalParam.MATCH_CARD[16];
    public int[] FT_RegistSlot;
    public int[] FT_Issue;
    public GlobalParam.TOURNAMENT_REGIST_DATA[] FT_RegistData;

    public OPENLEAGUE_DATA(int bl_num){
        Block_Num = bl_num;

        // Per-block entry capacity for Block_Num; it sizes both the entry arrays and each side of
        // the result grids.
        int max_entry = LeagueController.GetMaxEntryPerBlock(Block_Num);

        // リーグ戦／決勝リーグ戦の分
        for (var kind = LeagueKind.Normal; kind < LeagueKind.Tail; kind++){

            entryData[(int)kind] = new GlobalParam.TOURNAMENT_REGIST_DATA[(int)LeagueBlock.Tail][];
            matchResult[(int)kind] = new LeagueController.OPENLEAGUE_RESULT[(int)LeagueBlock.Tail][,];

            // ブロックの分
            for (int bi = 0; bi < (int)LeagueBlock.Tail; bi++){
                // ブロック内の選手数
                entryData[(int)kind][bi] = new GlobalParam.TOURNAMENT_REGIST_DATA[max_entry];

                matchResult[(int)kind][bi] = new LeagueController.OPENLEAGUE_RESULT[max_entry, max_entry];
            }
        }

        for (int i = 0; i < (int)LeagueBlock.Tail; i++){
            rankingGroup[i] = new List<List<int>>();
        }

        // FT_type is still Invalid here, because its field initializer runs before this body, so
        // all three final arrays get the size returned for Invalid.
        var final_size = LeagueController.Calc_OpenLeague_FinalGame_Size(FT_type);
        FT_RegistSlot = new int[final_size];
        FT_Issue = new int[final_size];
        FT_RegistData = new GlobalParam.TOURNAMENT_REGIST_DATA[final_size];
    }

    /// <summary>
    /// 対戦結果のデータを初期化する
    /// </summary>
    /// <param name="kind">種別　リーグ戦 or 決勝リーグ戦</param>
    /// <param name="bl">ブロック。指定しない場合は全データを初期化する</param>
    public void ClearMatchResult(LeagueKind kind, LeagueBlock bl){
        // This is the same count the grid was allocated with in the constructor, so every cell of
        // the block is visited.
        int max_entry = LeagueController.GetMaxEntryPerBlock(Block_Num);

        for (int ei = 0; ei < max_entry; ei++){
            for (int ej = 0; ej < max_entry; ej++){
                matchResult[(int)kind][(int)bl][ei, ej] = LeagueController.OPENLEAGUE_RESULT.None;
            }
        }
    }

    /// <summary>
    /// Clears the results of every block from A to the one before Tail.
    /// </summary>
    public void ClearMatchResult(LeagueKind kind){
        for (var bl = LeagueBlock.A; bl < LeagueBlock.Tail; bl++){
            ClearMatchResult(kind, bl);
        }
    }

    public void ClearEntry(LeagueKind kind, LeagueBlock bl, int entry_idx){
        // entry_idx must be below the length set in the constructor.
        entryData[(int)kind][(int)bl][entry_idx].Clear();
    }

    public void ClearEntry(LeagueKind kind, LeagueBlock bl){
        // The capacity comes from GetMaxEntryPerBlock(-1) rather than from Block_Num.
        var max_entry = LeagueController.GetMaxEntryPerBlock( -1);

        for(int j = 0; j < max_entry; ++j){
            ClearEntry(kind, bl, j);
        }
    }

    public void ClearEntry(LeagueKind kind){
        int max_entry = LeagueController.GetMaxEntryPerBlock(-1);

        for (var bl = LeagueBlock.A; bl < LeagueBlock.Tail; bl++){
            for(int i = 0; i < max_entry; ++i){
                ClearEntry(kind, bl, i);
            }
        }
    }
}
