/*
 * Loads two tables from Resources at Awake: tab-separated story match settings and comma-separated
 * tournament or league settings. It turns each row into a StoryMatchSetting or
 * StoryTournamentLeagueSetting, then copies a chosen match setting into the shared GlobalWork
 * match setting. Awake parses the tournament/league table first, because each match row that names
 * a tournament looks that setting up to build its win/loss table. Rows are stored in file order,
 * and every lookup goes by list position. ApplyStoryMatchSetting is the match-time entry point: it
 * fills GlobalWork.inst.MatchSetting and GlobalParam's battle mode, entry list and appearance
 * order, calling SetEntryWrestler for each of the eight slots.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;

// データベース:ストーリーの試合設定
public class StoryMatchSettingManager : MonoBehaviour
{
    /// <summary>
    /// Folder prefix inside a Resources directory; each parser appends its asset name to it before
    /// loading.
    /// </summary>
    private const string CSVPath = "DataBase/";
    /// <summary>
    /// Set to the most recently awakened instance and stays null until an Awake has run.
    /// </summary>
    public static StoryMatchSettingManager inst = null;

    /// <summary>
    /// One entry per data row of StoryMatchSettings in file order; the index passed to the getters
    /// and to ApplyStoryMatchSetting is this list position, not the id read from column 0.
    /// </summary>
    List<StoryMatchSetting> storyMatchSetting              = new List<StoryMatchSetting>();     // ストーリーの試合設定
    /// <summary>
    /// One entry per row of StoryTournamentLeagueSettings; a match row's tournamentLeagueID is used
    /// as a position in this list.
    /// </summary>
    List<StoryTournamentLeagueSetting> storyTournamentLeagueSetting = new List<StoryTournamentLeagueSetting>();     // ストーリーのトーナメント・リーグ戦設定

    void Awake()
    {
        // inst is published before parsing, and both tables are read synchronously, so they are
        // complete once Awake returns.
        inst = this;
        
        // トーナメント・リーグ戦設定をパース
        ParseStoryTournamentLeagueSettings();
        
        // 試合設定をパース
        ParseStoryMatchSettings();
    }

    /// <summary>
    /// idに対応した試合設定を取得
    /// </summary>
    public StoryMatchSetting GetStoryMatchSetting(int idx)
    {
        // Out-of-range indices, including negative ones, give null rather than an exception.
        if(storyMatchSetting != null && idx >= 0 && idx < storyMatchSetting.Count) {
            return storyMatchSetting[idx];
        }
        return null;
    }

    /// <summary>
    /// このストーリーマッチは選手権試合か
    /// </summary>
    public bool IsStoryTitleMatch(int idx)
    {
        if(storyMatchSetting != null && idx >= 0 && idx < storyMatchSetting.Count) {
            StoryMatchSetting ms = storyMatchSetting[idx];
            // Any status other than NotTitleMatch counts as a title match; an out-of-range index
            // falls through to false.
            if(ms.titleMatchStatus != StoryMatchSetting.TitleMatchStatus.NotTitleMatch) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// idに対応したトーナメント・リーグ戦設定を取得
    /// </summary>
    public StoryTournamentLeagueSetting GetStoryTournamentLeagueSetting(int idx)
    {
        // Same bounds rule as GetStoryMatchSetting: null when the index lies outside the list.
        if(storyTournamentLeagueSetting != null && idx >= 0 && idx < storyTournamentLeagueSetting.Count) {
            return storyTournamentLeagueSetting[idx];
        }
        return null;
    }
    
    /// <summary>
    /// Int型パラメータの取得
    /// </summary>
    private static int  ParsePrm_Int(string s, int dgt, int mnum, string err_msg)
    {
        // nullか空白
        if(string.IsNullOrEmpty(s)) {
            // Cells hold a fixed-width number followed by a space; for example, with dgt 2 the
            // cell "05 xxx" parses to 5. An empty cell gives 0 here.
            return 0;
        }
        
        // NULL
        if(s.Substring(0, 1).Equals("N")) {
            // A leading N gives -1, which becomes MatchCardResult.NoMatch when a card result is
            // cast.
            return -1;
        }
        
        // 区切り文字
        if(!s.Substring(dgt, 1).Equals(" ")) {
            // The character at index dgt must be the space separator, otherwise the result is 0; a
            // cell shorter than dgt+1 characters makes Substring throw here, before the try block.
            return 0;
        }
        
        // デコード
        int ret = 0;
        try {
            // Only the first dgt characters are converted; a non-numeric prefix is caught below
            // and gives 0.
            ret = Int32.Parse(s.Substring(0, dgt));
            return ret;
        }
        catch {
            return 0;
        }
    }
    
    /// <summary>
    /// Bool型パラメータの取得
    /// </summary>
    private static bool  ParsePrm_Bool(string s, int mnum, string err_msg)
    {
        // nullか空白
        if(string.IsNullOrEmpty(s)) {
            // Cells are one digit plus a space: "0 ..." gives false and any other digit, such as
            // "1 ...", gives true.
            return false;
        }
        
        // 区切り文字
        if(!s.Substring(1, 1).Equals(" ")) {
            return false;
        }
        
        // デコード
        int ret = 0;
        try {
            ret = Int32.Parse(s.Substring(0, 1));
            if(ret == 0) {
                return false;
            }
            return true;
        }
        catch {
            // A non-digit first character ends up here and reads as false.
            return false;
        }
    }

    /// <summary>
    /// WrestlerID型パラメータの取得
    /// </summary>
    private static WrestlerID  ParsePrm_WrestlerID(string s, int mnum, string err_msg)
    {
        // nullか空白
        if(string.IsNullOrEmpty(s)) {
            // An empty cell means no wrestler.
            return WrestlerID.Invalid;
        }
        
        // プレイヤー選手
        if(s.Substring(0, 1).Equals("P")) {
            // A leading P marks the story's player character, whatever follows it.
            return WrestlerID.StoryPlayer;
        }
        
        // 区切り文字
        if(!s.Substring(4, 1).Equals(" ")) {
            return WrestlerID.BlanFleming;
        }
        
        // デコード
        int ret = 0;
        try {
            // IDs are the four characters before the space; for example, "0012 ..." casts 12 to
            // WrestlerID, while a non-numeric prefix gives Invalid.
            ret = Int32.Parse(s.Substring(0, 4));
            return (WrestlerID)ret;
        }
        catch {
            return WrestlerID.Invalid;
        }
    }
    
    /// <summary>
    /// Maps the one-digit match-time column to the stored matchTime; for example, index 3 gives 10
    /// and index 0 gives 0. The column must therefore hold a digit from 0 to 8.
    /// </summary>
    private static int[]    MatchTimeTbl = {0,3,5,10,15,20,30,45,60};


    //*************************************************************************
    //!
    //! @brief  試合の勝敗トーナメント構造 Table
    //!
    //
    //==========================================================================
    
            enum    MatchCardResult
            {
                /// <summary>
                /// Values match the one-digit result cell of each card in a match row; -1 equals
                /// what ParsePrm_Int returns for an N cell, and an empty cell is also set to
                /// NoMatch.
                /// </summary>
                DependOnPlayer  = 0,    // プレイヤー試合ならプレイヤーの勝ち
                BlueWin         = 1,    // 青コーナーの勝ち
                RedWin          = 2,    // 赤コーナーの勝ち
                Draw            = 3,    // 引き分け
                NoMatch         = -1,   // 未試合
            };
        
    
    //=========================================================================
    /// <summary>
    /// @brief  試合設定ファイルのパース処理
    /// <summary>
    //=========================================================================
    private void    ParseStoryMatchSettings()
    {
        //--------- パース時間計測開始
        float   time = Time.realtimeSinceStartup;
    
        // Scratch buffers for the ten cards of two corners and their results; every element is
        // rewritten for each row before the result-table builders read them.
        WrestlerID[,]   card    = new WrestlerID[10,2];
        MatchCardResult[] res   = new MatchCardResult[10];
    
        // csv.text is read once into a StringReader, and the asset is unloaded after the loop.
        TextAsset   csv       = Resources.Load(CSVPath + "StoryMatchSettings") as TextAsset;
        StringReader    reader  = new StringReader(csv.text);
        
        string  text;
        
        int     match_id = 0;
        //--------- パース開始
        reader.ReadLine();            // 一行目は無視
        
        // The only exit is a row whose first cell is exactly "end", so the file must contain one;
        // without it ReadLine returns null and Split fails.
        while(true)
        {
            text = reader.ReadLine();
            // Cells are tab-separated and read strictly by position through the counter no, so
            // every field below depends on the sheet's column order; columns 1 to 3 are skipped.
            string[] row = text.Split('\t');
            
            int no = 0;

            if(string.Equals(row[no], "end")) {
                break;
            }
        
            StoryMatchSetting ms = new StoryMatchSetting();
            
            // This id only labels the row for the parse helpers; the setting itself is stored by
            // list position.
            match_id = Int32.Parse(row[no]);
            no++;
            no++;
            no++;
            no++;
            // -1 means the match belongs to no tournament or league; an empty cell keeps it, and
            // an N cell also yields -1.
            ms.tournamentLeagueID = -1;
            if(!string.IsNullOrEmpty(row[no])) { 
                ms.tournamentLeagueID      = ParsePrm_Int(row[no], 2, match_id, "*************** 不明な大会IDが指定されています");
            }
            no++;
            ms.venue                    = (VenueEnum)(ParsePrm_Int(row[no], 2, match_id, "不明な会場が指定されています"));
            no++;
            ms.ringID                   = (RingID)(ParsePrm_Int(row[no], 2, match_id, "不明なリングが指定されています"));
            no++;
            // Column 7 holds an index into MatchTimeTbl rather than the time itself.
            int match_time_idx          = ParsePrm_Int(row[no], 1, match_id, "*************** Invalid MatchTime is specified");
            ms.matchTime                = MatchTimeTbl[match_time_idx];
            no++;
            ms.matchType                = (MatchType)(ParsePrm_Int(row[no], 1, match_id, "不明な試合タイプが指定されています"));
            no++;
            ms.battleRoyalKind          = (BattleRoyalKindEnum)(ParsePrm_Int(row[no], 1, match_id, "不明なバトルロイヤルタイプが指定されています"));
            no++;
            ms.victoryCondition         = (VictoryConditionEnum)(ParsePrm_Int(row[no], 1, match_id, "不明な勝利条件が指定されています"));
            no++;
            ms.isLumberjack             = ParsePrm_Bool(row[no], match_id, "不明なランバージャックが指定されています");
            no++;
            // Eight wrestler slots of three columns each (columns 12 to 35): wrestler, costume
            // number and team logo. A slot counts as entered when its wrestler cell parses to
            // anything other than Invalid, which includes the player marker P.
            for(int i = 0; i < 8; i++) {
                MatchWrestlerInfo mw     = ms.matchWrestlerInfo[i];
                mw.wrestlerID           = ParsePrm_WrestlerID(row[no], match_id, "*************** Invalid wrestler is specified");
                if(mw.wrestlerID != WrestlerID.Invalid) {
                    mw.entry = true;
                }
                no++;
                if(!string.IsNullOrEmpty(row[no])) {
                    // Plain numeric cells such as this one use Int32.Parse directly, so a
                    // non-empty, non-numeric value throws and stops the whole parse.
                    mw.costume_no = Int32.Parse(row[no]);
                }
                no++;
                if(!string.IsNullOrEmpty(row[no])) {
                    ms.teamLogo[i]  = (TeamLogoID)(ParsePrm_Int(row[no], 2, match_id, "不明なチームロゴが指定されています"));
                }
                no++;
            }
            // Two intruder blocks of four columns (36 to 43): intrusion rate, HP-rate threshold,
            // intruder wrestler and costume index.
            for(int i = 0; i < 2; i++) {
                ms.intrusionRate[i]         = (IntrusionRate)(ParsePrm_Int(row[no], 1, match_id, "不明な乱入確率が指定されています"));
                no++;
                if(!string.IsNullOrEmpty(row[no])) {
                    ms.intrutionCheckHPRate[i]  = Int32.Parse(row[no]);;
                }
                no++;
                ms.intruderWrestlerID[i]    = ParsePrm_WrestlerID(row[no], match_id, "*************** Invalid wrestler is specified");
                no++;
                if(!string.IsNullOrEmpty(row[no])) {
                    ms.intruderCostumeIdx[i]    = Int32.Parse(row[no]);;
                }
                no++;
            }
            for(int i = 0; i < 3; i++) {    // Easy, Normal, Hardの三種類、コンボボックスに対応して、1を引いて登録する
                if(!string.IsNullOrEmpty(row[no])) {
                    // The stored level is the cell minus one; for example, 1 becomes 0 and 3
                    // becomes 2. An empty cell leaves whatever StoryMatchSetting already holds.
                    ms.comLevel[i] = (Int32.Parse(row[no]) -1);
                }
                no++;
            }
            ms.refereeID                = (RefereeID)(ParsePrm_Int(row[no], 1, match_id, "不明なレフェリーが指定されています"));
            no++;
            ms.matchEvaluationType      = (MatchEvaluationType)(ParsePrm_Int(row[no], 1, match_id, "不明な試合評価タイプが指定されています"));
            
            no++;
            // Mission fields start at column 49; an empty mission-number cell leaves -1.
            ms.missionNo                = -1;
            if(!string.IsNullOrEmpty(row[no])) {
                ms.missionNo                = Int32.Parse(row[no]);
            }
            no++;
            // missionDescription, and later missionHint, each take two texts from adjacent
            // columns.
            ms.missionDescription[0]    = Misc.ModifyCSVText(row[no]);
            no++;
            ms.missionDescription[1]    = Misc.ModifyCSVText(row[no]);
            no++;
            

            // Each mission condition is first set to its none value, so an empty cell leaves that
            // value in place.
            ms.missionCond.cond_MatchEvaluation = 0;
            if(!string.IsNullOrEmpty(row[no])) {
                ms.missionCond.cond_MatchEvaluation = Int32.Parse(row[no]);
            }
            no++;

            ms.missionCond.cond_WinLose = ResultPosition.None;
            if(!string.IsNullOrEmpty(row[no])) {
                ms.missionCond.cond_WinLose = (ResultPosition)(ParsePrm_Int(row[no], 1, match_id, "*************** Invalid win cond is specified"));
            }
            no++;
            ms.missionCond.cond_FinishCond = MatchResultEnum.None;
            if(!string.IsNullOrEmpty(row[no])) {
                ms.missionCond.cond_FinishCond = (MatchResultEnum)(ParsePrm_Int(row[no], 1, match_id, "*************** Invalid finish cond is specified"));
            }
            no++;
            ms.missionCond.cond_FinishMove = MissonCond_FinishMove.None;
            if(!string.IsNullOrEmpty(row[no])) {
                ms.missionCond.cond_FinishMove = (MissonCond_FinishMove)(ParsePrm_Int(row[no], 1, match_id, "*************** Invalid MissonAccomplishmentCond_FinishMove is specified"));
            }
            no++;
            // Two skill-slot conditions with two-digit cells, defaulting to SkillSlotEnum.Invalid.
            for(int i = 0; i < 2; i++) {
                ms.missionCond.cond_HitSkillSlot[i] = SkillSlotEnum.Invalid;
                if(!string.IsNullOrEmpty(row[no])) {
                    ms.missionCond.cond_HitSkillSlot[i] = (SkillSlotEnum)(ParsePrm_Int(row[no], 2, match_id, "*************** Invalid hit skill slot is specified"));
                }
                no++;
            }
            ms.missionCond.remainingHPRate = 0;
            if(!string.IsNullOrEmpty(row[no])) {
                ms.missionCond.remainingHPRate = Int32.Parse(row[no]);
            }
            no++;
            
            // Two other-conditions, each followed by two numeric parameters stored in
            // cond_OtherPrm[i,0] and [i,1] (columns 59 to 64).
            for(int i = 0; i < 2; i++) {
                ms.missionCond.cond_Other[i] = MissonCond_Other.None;
                if(!string.IsNullOrEmpty(row[no])) {
                    ms.missionCond.cond_Other[i] = (MissonCond_Other)(ParsePrm_Int(row[no], 2, match_id, "*************** Invalid MissonCond_Other is specified"));
                }
                no++;
                for(int j = 0; j < 2; j++) {
                    ms.missionCond.cond_OtherPrm[i, j]    = 0;
                    if(!string.IsNullOrEmpty(row[no])) {
                        ms.missionCond.cond_OtherPrm[i, j]    = Int32.Parse(row[no]);
                    }
                    no++;
                }
            }
            ms.missionHint[0]            = Misc.ModifyCSVText(row[no]);
            no++;
            ms.missionHint[1]            = Misc.ModifyCSVText(row[no]);
            no++;

            // Royal-rumble appearance times for the eight slots (columns 67 to 74) are parsed with
            // Int32.Parse even when empty, so these cells must always hold numbers.
            for(int i = 0; i < 8; i++) {
                MatchWrestlerInfo mw     = ms.matchWrestlerInfo[i];
                mw.royalRambleAppearTime = Int32.Parse(row[no]);
                no++;
            }
            ms.matchBGM                 = (MatchBGM)(ParsePrm_Int(row[no], 2, match_id, "*************** Invalid Match BGM is specified"));
            no++;
            ms.beltID = PresetBeltID.Invalid;
            if(!string.IsNullOrEmpty(row[no])) {
                ms.beltID = (PresetBeltID)(ParsePrm_Int(row[no], 2, match_id, "*************** Invalid belt is specified"));
            }
            no++;
            // An empty status cell means not a title match, which IsStoryTitleMatch reports as
            // false.
            ms.titleMatchStatus = StoryMatchSetting.TitleMatchStatus.NotTitleMatch;
            if(!string.IsNullOrEmpty(row[no])) {
                ms.titleMatchStatus = (StoryMatchSetting.TitleMatchStatus)(ParsePrm_Int(row[no], 1, match_id, "*************** Invalid TitleMatchStatus is specified"));
            }
            no++;
            ms.matchCaption = (StoryMatchSetting.MatchCaption)(ParsePrm_Int(row[no], 1, match_id, "*************** Invalid Match Caption is specified"));
            no++;
            ms.rematchType              = (StoryMatchSetting.RematchType)(ParsePrm_Int(row[no], 1, match_id, "*************** Invalid rematch type is specified"));
            no++;
            // ReturnToMenu is kept when the rematch-sequence cell is empty.
            ms.rematchSequence  = StoryMatchSetting.RematchSequence.ReturnToMenu;
            if(!string.IsNullOrEmpty(row[no])) {
                ms.rematchSequence      = (StoryMatchSetting.RematchSequence)(ParsePrm_Int(row[no], 1, match_id, "*************** Invalid rematch sequence is specified"));
            }
            no++;
            // trainingPts and moveUnlockPhase (columns 81 and 82) are required numeric cells.
            ms.trainingPts              = Int32.Parse(row[no]);
            no++;
            ms.moveUnlockPhase          = Int32.Parse(row[no]);
            no++;

            //--- トーナメント・リーグ戦対応
            for(int i = 0; i < 10; i++) {
                // Ten cards of three columns (83 to 112): blue wrestler, red wrestler and result.
                // Empty wrestler cells become Invalid and empty results become NoMatch.
                card[i,0] = WrestlerID.Invalid;
                if(!string.IsNullOrEmpty(row[no])) {
                    card[i,0] = ParsePrm_WrestlerID(row[no], match_id, "***************  Invalid WrestlerID is specified");
                }
                no++;
                card[i,1] = WrestlerID.Invalid;
                if(!string.IsNullOrEmpty(row[no])) {
                    card[i,1] = ParsePrm_WrestlerID(row[no], match_id, "***************  Invalid WrestlerID is specified");
                }
                no++;
                res[i] = MatchCardResult.NoMatch;
                if(!string.IsNullOrEmpty(row[no])) {
                    res[i] = (MatchCardResult)(ParsePrm_Int(row[no], 1, match_id, "*************** Invalid MatchCardResult is specified"));
                }
                no++;
            }
            // Only rows that name a tournament or league get a result table; that setting's mode
            // picks the builder, and the other mode's result array is left as constructed.
            if(ms.tournamentLeagueID >= 0) {
                StoryTournamentLeagueSetting tl = GetStoryTournamentLeagueSetting(ms.tournamentLeagueID);
                if(tl.tournamentOrLeague == StoryTournamentLeagueSetting.TournamentOrLeague.Tournament) {
                    MakeMatchResultTbl_Tournament(ms, tl, card, res, match_id);
                }
                else if(tl.tournamentOrLeague == StoryTournamentLeagueSetting.TournamentOrLeague.League) {
                    MakeMatchResultTbl_League(ms, tl, card, res, match_id);
                }
            }
            
            //--- 構造体に登録
            storyMatchSetting.Add(ms);
        }
        
        //--------- パース時間計測
        float   parse_time = Time.realtimeSinceStartup - time;
        
        // The TextAsset is released once every row has been copied into StoryMatchSetting objects.
        Resources.UnloadAsset(csv);
    }

    //=========================================================================
    /// <summary>
    /// @brief  試合の勝敗テーブルを作成
    /// <summary>
    //=========================================================================
    private void    MakeMatchResultTbl_Tournament(StoryMatchSetting ms, StoryTournamentLeagueSetting tls, WrestlerID[,] card, MatchCardResult[] res, int match_id)
    {
        // Turns the ten cards into one outcome per tournament entry slot; all twenty slots start
        // as Unknown, so an entrant on no card stays Unknown.
        for(int en = 0; en < 20; en++) {
            ms.matchCardResult_Tournament[en] = WinLose.Unknown;
        }
        
        for(int no = 0; no < 10; no++) {
            // Blue is read before red; an Invalid wrestler ends the card, so a card with an empty
            // blue cell is skipped entirely.
            for(CornerSide cr = CornerSide.Blue; cr < CornerSide.Num; cr++) {
                WrestlerID wid = card[no, (int)cr];
                if(wid == WrestlerID.Invalid) {
                    break;
                }
                // プレイヤーの試合番号かチェック
                int entryIdx = tls.GetEntryIdx(wid);
                // A wrestler for which GetEntryIdx returns a negative index is not entered in this
                // tournament and is skipped.
                if(entryIdx < 0) {
                    continue;
                }
                // 勝ち負け判定
                switch(res[no]) {
                // Worked case: blue A at entry 5, red B at entry 9, with result RedWin, gives slot
                // 5 Lose and slot 9 Win. If a later card names the same entrant, its result
                // overwrites the earlier one.
                case MatchCardResult.DependOnPlayer:            // プレイヤー試合だったらプレイヤーの勝
                    ms.matchCardResult_Tournament[entryIdx] = WinLose.DependOnMatch;
                    break;
                case MatchCardResult.BlueWin:                   // 青コーナーの勝
                    if(cr == CornerSide.Blue) {
                        ms.matchCardResult_Tournament[entryIdx] = WinLose.Win;
                    }
                    else {
                        ms.matchCardResult_Tournament[entryIdx] = WinLose.Lose;
                    }
                    break;
                case MatchCardResult.RedWin:                    // 赤コーナーの勝
                    if(cr == CornerSide.Red) {
                        ms.matchCardResult_Tournament[entryIdx] = WinLose.Win;
                    }
                    else {
                        ms.matchCardResult_Tournament[entryIdx] = WinLose.Lose;
                    }
                    break;
                case MatchCardResult.Draw:                      // 引き分け
                    ms.matchCardResult_Tournament[entryIdx] = WinLose.Draw;
                    break;
                case MatchCardResult.NoMatch:                   // 未試合
                default:
                    ms.matchCardResult_Tournament[entryIdx] = WinLose.Unknown;
                    break;
                }
            }
        }
    }

    //=========================================================================
    /// <summary>
    /// @brief  試合の勝敗テーブルを作成
    /// <summary>
    //=========================================================================
    private void    MakeMatchResultTbl_League(StoryMatchSetting ms, StoryTournamentLeagueSetting tls, WrestlerID[,] card, MatchCardResult[] res, int match_id)
    {
        // Every one of the ten league results starts with both entry slots at -1 and NoMatch.
        for(int no = 0; no < 10; no++) {
            StoryLeagueMatchResult mr = ms.matchCardResult_League[no];
            mr.entrySlot[0] = -1;
            mr.entrySlot[1] = -1;
            mr.result       = StoryLeagueMatchResult.Result.NoMatch;
        }

        // Unlike the tournament table, results stay per card: entrySlot holds each corner's entry
        // index, and result says which corner won.
        for(int no = 0; no < 10; no++) {
            StoryLeagueMatchResult mr = ms.matchCardResult_League[no];
            for(CornerSide cr = CornerSide.Blue; cr < CornerSide.Num; cr++) {
                WrestlerID wid = card[no, (int)cr];
                if(wid == WrestlerID.Invalid) {
                    break;
                }
                //--- 試合番号を取得
                int entryIdx = tls.GetEntryIdx(wid);
                // The index is stored even when GetEntryIdx returns a negative value; a red corner
                // that follows an Invalid blue one is never read and keeps -1.
                mr.entrySlot[(int)cr] = entryIdx;
            }
            //--- 勝ち負け判定
            switch(res[no]) {
            case MatchCardResult.DependOnPlayer:            // プレイヤー試合だったらプレイヤーの勝
                mr.result = StoryLeagueMatchResult.Result.DependOnMatch;
                break;
            case MatchCardResult.BlueWin:                   // 青コーナーの勝
                // BlueWin maps to Win0 and RedWin to Win1, the same corner order used to index
                // entrySlot.
                mr.result = StoryLeagueMatchResult.Result.Win0;
                break;
            case MatchCardResult.RedWin:                    // 赤コーナーの勝
                mr.result = StoryLeagueMatchResult.Result.Win1;
                break;
            case MatchCardResult.Draw:                      // 引き分け
                mr.result = StoryLeagueMatchResult.Result.Draw;
                break;
            case MatchCardResult.NoMatch:                   // 未試合
            default:
                mr.result = StoryLeagueMatchResult.Result.NoMatch;
                break;
            }
        }
    }


    //=========================================================================
    /// <summary>
    /// @brief  トーナメント・リーグ戦設定のパース処理
    /// <summary>
    //=========================================================================
    private void    ParseStoryTournamentLeagueSettings()
    {
        //--------- パース時間計測開始
        float   time = Time.realtimeSinceStartup;
    
        // Loaded the same way as the match table, but this sheet is comma-separated.
        TextAsset   csv       = Resources.Load(CSVPath + "StoryTournamentLeagueSettings") as TextAsset;
        StringReader    reader  = new StringReader(csv.text);
        
        string  text;
        
        //--------- パース開始
        reader.ReadLine();            // 一行目は無視
        
        while(true)
        {
            text = reader.ReadLine();
            // Columns: 0 id, 1 skipped, 2 and 3 the two names, 4 tournament-or-league flag, 5
            // skipped, 6 entrants per block, 7 point mode, 8 block count, 9 finalists, then 10 to
            // 49 the entry grid.
            string[] row = text.Split(',');
            
            int no = 0;

            if(string.Equals(row[no], "end")) {
                break;
            }
        
            StoryTournamentLeagueSetting tl = new StoryTournamentLeagueSetting();

            int id = Int32.Parse(row[no]);
            no++;
            no++;
            // Names are stored as read, without Misc.ModifyCSVText.
            tl.name[0]                      = row[no];  no++;
            tl.name[1]                      = row[no];  no++;
            // An empty mode cell defaults to Tournament.
            tl.tournamentOrLeague = StoryTournamentLeagueSetting.TournamentOrLeague.Tournament;
            if(!string.IsNullOrEmpty(row[no])) {
                tl.tournamentOrLeague       = (StoryTournamentLeagueSetting.TournamentOrLeague)ParsePrm_Int(row[no], 1, id, "*************** Invalid Tournament or League is specified");
            }
            no++;
            no++;
            tl.leagueEntryNumInOneBlock = 0;
            if(!string.IsNullOrEmpty(row[no])) {
                tl.leagueEntryNumInOneBlock = Int32.Parse(row[no]);
            }
            no++;
            // Point mode defaults to _2Points when the cell is empty.
            tl.leaguePointMode = LeaguePointMode._2Points;
            if(!string.IsNullOrEmpty(row[no])) {
                tl.leaguePointMode          = (LeaguePointMode)ParsePrm_Int(row[no], 1, id, "*************** Invalid Point Mode is specified");
            }
            no++;
            tl.leagueBlocks = 0;
            if(!string.IsNullOrEmpty(row[no])) {
                tl.leagueBlocks             = Int32.Parse(row[no]);
            }
            no++;
            tl.leagueFinalists = 0;
            if(!string.IsNullOrEmpty(row[no])) {
                tl.leagueFinalists          = Int32.Parse(row[no]);
            }
            no++;
            // Twenty entries by two positions, filled row-major (entry[0,0], entry[0,1],
            // entry[1,0] and so on), for 40 cells in all; empty cells become Invalid.
            for(int en = 0; en < 20; en++) for(int pl = 0; pl < 2; pl++) {
                tl.entry[en, pl]                = WrestlerID.Invalid;
                if(!string.IsNullOrEmpty(row[no])) {
                    tl.entry[en, pl]                = ParsePrm_WrestlerID(row[no], id, "*************** Invalid wrestler is specified");
                }
                no++;
            }
            
            //--- 構造体に登録
            storyTournamentLeagueSetting.Add(tl);
        }
        
        //--------- パース時間計測
        float   parse_time = Time.realtimeSinceStartup - time;
        
        Resources.UnloadAsset(csv);
    }
    
    
    
    /// <summary>
    /// Pairs a royal-rumble appearance time with the wrestler slot it came from, so the slot
    /// survives sorting.
    /// </summary>
    private class EntryListSort
    {
        public int  m_time;
        public int  m_idx;

        public EntryListSort(int time, int idx)
        {
            m_time = time;
            m_idx = idx;
        }
    }

    /// <summary>
    /// Sorts ascending by appearance time, then by slot index; for example, (0,7) comes before
    /// (5,2), which comes before (5,6). Returns 0 only when both time and slot are equal.
    /// </summary>
    private int CompareDateTime(EntryListSort _a, EntryListSort _b)
    {
        //  時間で比較
        int date_a = _a.m_time;
        int date_b = _b.m_time;
        if( date_a > date_b ) return 1;             // aのほうが大きい
        if( date_a < date_b ) return -1;            // bのほうが大きい

        // 同じなら、もっと細かい値で比較
        date_a = _a.m_idx;
        date_b = _b.m_idx;
        if( date_a > date_b ) return 1;
        if( date_a < date_b ) return -1;

        return 0;
    }



    // ストーリーモードから選択するコンビネーションWrestlerIDのエントリー
    public void SetEntryWrestler(int match_id, int story_entry_idx, int match_entry_idx)
    {
        // Copies one story wrestler slot into the global match setting: story_entry_idx selects
        // the source slot and match_entry_idx the target. match_id must be a valid list position
        // here.
        StoryMatchSetting ms = storyMatchSetting[match_id];
        MatchSetting mws = GlobalWork.inst.MatchSetting;

        MatchWrestlerInfo mwsi = ms.matchWrestlerInfo[story_entry_idx];
        MatchWrestlerInfo mwsi2 = mws.matchWrestlerInfo[match_entry_idx];
        mwsi2.entry = mwsi.entry;
        mwsi2.wrestlerID = mwsi.wrestlerID;
        // Only the story player is bound to Pad1; every other wrestler gets PadPort.Num.
        if(mwsi2.wrestlerID == WrestlerID.StoryPlayer) {
            mwsi2.assignedPad = PadPort.Pad1;
        } else {
            mwsi2.assignedPad = PadPort.Num;
        }

        // Stats and flags are reset to fixed values on every call, so nothing carries over from a
        // previous match in this slot.
        mwsi2.HP = 0xffff;
        mwsi2.SP = 0xffff;
        mwsi2.HP_Neck  = 0xffff;
        mwsi2.HP_Arm   = 0xffff;
        mwsi2.HP_Waist = 0xffff;
        mwsi2.HP_Leg   = 0xffff;
        mwsi2.royalRambleAppearTime = mwsi.royalRambleAppearTime;
        mwsi2.isSecond = false;
        mwsi2.group = 0;
        mwsi2.costume_no = mwsi.costume_no;
        mwsi2.editCtiticalMoveName = String.Empty;
        mwsi2.isIntruder = false;
        mwsi2.InitialLifeRate = 1.0f;
    }


    //=========================================================================
    /// <summary>
    /// @brief  試合設定を反映する
    /// <summary>
    //=========================================================================
    public void ApplyStoryMatchSetting(int match_id)
    {
        // An out-of-range id returns without touching GlobalWork, so the previous match setting
        // stays in place.
        if(match_id < 0 || match_id >= storyMatchSetting.Count) {
            return;
        }
        
        StoryMatchSetting ms = storyMatchSetting[match_id];
        
        MatchSetting mws = GlobalWork.inst.MatchSetting;
        // storyMatchID records which story row was applied.
        mws.storyMatchID           = match_id;
        mws.MatchTime               = ms.matchTime;
        mws.BattleRoyalKind         = ms.battleRoyalKind;
        mws.VictoryCondition        = ms.victoryCondition;

        // Normal kind: a one-night match using the row's match type, with a straight copy of the
        // eight slots.
        if(mws.BattleRoyalKind == BattleRoyalKindEnum.Normal) {        //  選ばれていないなら普通の試合
            GlobalParam.m_BattleMode    = GlobalParam.BattleMode.OneNightMatch;
            GlobalParam.m_BattleRule    = ms.matchType;

            // エントリー情報を設定
            for(int i = 0; i < 8; i++) {
                SetEntryWrestler(match_id, i, i);
            }
        }
        else {
            //  普通の試合以外ならバトルロイヤル OR ランバージャック
            GlobalParam.m_BattleMode    = GlobalParam.BattleMode.BattleRoyal;
            // Battle-royal kinds take their rule from battlr_rule_tbl, indexed by the kind's
            // integer value, not from the row's matchType column.
            GlobalParam.m_BattleRule    = (MatchType)battlr_rule_tbl[(int)mws.BattleRoyalKind];
            
            // Battle-royal state is initialised before appearance times and entry lists are
            // written into it.
            GlobalParam.BattleRoyal_Initalize();
            
            if(mws.BattleRoyalKind == BattleRoyalKindEnum.RoyalRumble) {
                // Each slot's appearance time is copied into GlobalParam by slot index before the
                // list is reordered.
                for(int i = 0; i < 8; i++) {
                    SetEntryWrestler(match_id, i, i);
                    GlobalParam.BattleRoyal_EntryWrestler[i].appear_time = ms.matchWrestlerInfo[i].royalRambleAppearTime;
                }

                // Collects only entered slots, then trims the array to num so Sort sees no null
                // elements. Example: slots 0 to 3 entered with times 0, 12, 0 and 5 sort to slots
                // 0, 2, 3, 1.
                EntryListSort[] sortlist = new EntryListSort[8];
                int num = 0;
                for(int i = 0; i < 8; i++ ) {
                    MatchWrestlerInfo mws_entryinfo = ms.matchWrestlerInfo[i];
                    if( mws_entryinfo.entry ) {
                        sortlist[ num++ ] = new EntryListSort(mws_entryinfo.royalRambleAppearTime, i);
                    }
                }

                // 登場時間でソート
                System.Array.Resize( ref sortlist, num );
                System.Array.Sort( sortlist, CompareDateTime );

                //ソートしたリストから登場人物登録
                bool start_freg = false;
                // BattleRoyal_EntryList receives slot indices in appearance order.
                // BattleRoyal_AppearTime is set once, to the first positive time minus one (4 for
                // the example above), and is not assigned here if no time is positive.
                for( int i = 0; i < 8; i++ )
                {
                    if( i >= num ) break;
                    GlobalParam.BattleRoyal_EntryList[i] = sortlist[i].m_idx;

                    //一番初めの登場時間以外は一つ前のキャラの時間を登場時間にする
                    if( start_freg == false && sortlist[i].m_time > 0 )
                    {
                        start_freg = true;
                        GlobalParam.BattleRoyal_AppearTime = sortlist[i].m_time-1;
                    }
                }

            }
            else {//ランバージャックは登場人物初めにいれとく
                // Every battle-royal kind other than royal rumble enters all eight slots at once.
                for(int i = 0; i < 8; i++) {
                    SetEntryWrestler(match_id, i, i);
                }
                //登場人物登録
                int num = 0;
                for( int i = 0; i < 8; i++ ) {
                    // Reads the entry flag from the global copy just written by SetEntryWrestler,
                    // so entered slots are listed in slot order and empty ones are skipped.
                    MatchWrestlerInfo mws_entryinfo = mws.matchWrestlerInfo[i];
                    if( mws_entryinfo.entry ) {
                        GlobalParam.BattleRoyal_EntryList[num++] = i;
                    }
                }
            }
        }
        
        mws.arena                   = ms.venue;
        mws.ringID                  = ms.ringID;
        // The story save's difficulty indexes the three parsed COM levels, so it must be 0, 1 or
        // 2.
        mws.ComLevel                = ms.comLevel[((int)SaveData.story_data.m_difficulty)];     // セーブデータの難易度を登録
        mws.RefereeID               = ms.refereeID;
        mws.matchBGM              = ms.matchBGM;
        
        // 乱入者情報
        for(int i = 0; i < 2; i++) {
            // Both intruder blocks are copied field by field from the row.
            mws.intrusionRate[i]         = ms.intrusionRate[i];
            mws.intrutionCheckHPRate[i]  = ms.intrutionCheckHPRate[i];
            mws.intruderWrestlerID[i]    = ms.intruderWrestlerID[i];
            mws.intruderCostumeIdx[i]    = ms.intruderCostumeIdx[i];
        }

        // ストーリーでは入場演出スキップはオプション設定を見る
        mws.isSkipEntranceScene     = SaveData.inst.optionSettings.isSkipEntranceScene;

        mws.entranceSceneMode       = EntranceSceneMode.EachWrestler;
        mws.isLumberjack            = ms.isLumberjack;
        
        
        // その他
        mws.GameSpeed               = 100;
        mws.RandomSeed              = 0;
        mws.ExplosionTime           = 0;
        mws.CriticalRate            = CriticalRateEnum.Normal;
        mws.RoundNum                = 0;
        mws.MatchCnt                = 1;
        mws.TKOCount                = 0;
        mws.InitialWeaponNum        = 0;
        mws.missionNo               = -1;
        mws.isS1Rule                = false;
        mws.isFastForwardMatch      = false;
        mws.isPlayDemo              = false;
        mws.isDisableTimeCount      = false;
        mws.isSuppressWinJingle_Blue= false;
        mws.isSuppressWinJingle_Red = false;
        mws.isRopeCheck             = true;
        mws.isOutOfRingCount        = true;
        mws.isFoulCount             = true;
        mws.isCutPlay               = true;
        mws.isOverTheTopRopeOn      = false;
        mws.isTornadoBattle         = false;
        mws.isElimination           = false;
        mws.is10CountKO             = false;
        mws.is3GameMatch            = false;
        mws.isReversalOff           = false;
        mws.isCarryOverHP           = false;
        mws.isPowerCompetitionOff   = false;
        mws.isComDelayMode          = false;
        mws.comDelayModeTimeOut     = 60;               // デフォルトの1コマンド入力時間
        mws.isShowGrappleInputTiming= false;
        mws.isExchangeOfStriking    = true;
        mws.isShowAtkCol            = false;
        mws.isShowLifeGauge         = false;
    }

    /// <summary>
    /// Indexed by (int)BattleRoyalKindEnum, so its six entries must follow that enum's order.
    /// </summary>
    static GlobalParam.BattleRule_BR[] battlr_rule_tbl = new GlobalParam.BattleRule_BR[] {
        GlobalParam.BattleRule_BR.Normal,           // バトルロイヤルではない
        GlobalParam.BattleRule_BR.Normal,           // ロイヤルランブル
        GlobalParam.BattleRule_BR.Endless,           // ランバージャック
        GlobalParam.BattleRule_BR.OverTheRope,
        GlobalParam.BattleRule_BR.TimeLag,
        GlobalParam.BattleRule_BR.ReadyToWin
    };

}
