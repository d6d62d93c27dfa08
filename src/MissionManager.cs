/*
 * Reads mission definitions once at Awake from a tab-separated text resource. In it, each row is
 * one parameter and each column after the first is one mission, and the code builds one
 * MissionData per column in missionList. Coded cells are decoded by Parse_MissionPrm_Int and
 * Parse_MissionPrm_Bool, and some codes are mapped through small lookup tables to minutes or
 * counts. Before a mission match, InitMatchSettingForMission copies the chosen mission's wrestler
 * slots and rules into the shared GlobalWork match setting and fills the remaining fields with
 * fixed values. After the match, IsMissionCleared and GetMissionClearRank judge the mission's
 * clear conditions and rank thresholds against the results held by MatchEvaluation.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;



public class MissionManager : MonoBehaviour
{
    /// <summary>
    /// Folder prefix inside a Resources folder; LoadMissionData appends the asset name to it. Cells
    /// are split on Delimiter, a tab, not on commas.
    /// </summary>
    private const string CSVPath  = "DataBase/";        // csvファイルのパス
    private const char   Delimiter = '\t';                // 区切り文字

    /// <summary>
    /// Static handle assigned in Awake and returned by GetInst; it stays null until some instance
    /// has awakened, and a later instance's Awake overwrites it.
    /// </summary>
    public static MissionManager inst;
    /// <summary>
    /// Mission k sits at index k, matching the k-th data column of the file (column k+1, since
    /// column 0 holds the row label); GetMissionData reads it by that index.
    /// </summary>
    List<MissionData> missionList = new List<MissionData>();

    public MissionManager()
    {

    }

    public static MissionManager GetInst()
    {
        return MissionManager.inst;
    }

    private void Awake()
    {
        // The handle is set before loading, so it is already assigned even if LoadMissionData
        // throws on a malformed file.
        MissionManager.inst = this;
        // Loading runs synchronously here, so the mission list is complete once Awake returns;
        // Unity calls Awake before Start, so scripts that query missions from Start see filled
        // data.
        LoadMissionData();
    }


    /// <summary>
    /// Parses the file strictly row by row: the sequence of ReadLine calls below is the file's
    /// layout, so inserting, removing or reordering a row in the data file shifts every later field
    /// onto the wrong parameter. Section header rows are consumed by bare ReadLine calls. If the
    /// text ends early, ReadLine returns null and the following Split throws, so the file must
    /// contain at least every row read here.
    /// </summary>
    void LoadMissionData()
    {
        float sttim = Time.realtimeSinceStartup;

        TextAsset csvFile;      // CSVファイル
        // Resources.Load returns null when no asset exists at this path, and the as cast gives
        // null when the asset is not a TextAsset; the csvFile.text access on the next line then
        // throws.
        csvFile = Resources.Load(CSVPath + "MissionData") as TextAsset;
        StringReader strread = new StringReader(csvFile.text);

        int cnt = 0;
        {
            // 説明書きを飛ばす
            strread.ReadLine();
            strread.ReadLine();
        }

        string dummystr;
        string[] dummyArray;

        // ミッション番号
        dummystr = strread.ReadLine();
        // Column 0 of every row is a label; mission values start at column 1, which is why all
        // later loops read dummyArray[i + 1].
        dummyArray = dummystr.Split(Delimiter);
        int misnMaxNum = 0;
        // 列数を数える
        cnt = 1;
        // Counts mission columns up to a cell that reads exactly END. Example: the tab-separated
        // row No, M01, M02, END counts M01 and M02 at indexes 1 and 2, then END at index 3 stops
        // the loop with misnMaxNum = 2. A row with no END cell runs past the array end and throws
        // IndexOutOfRangeException.
        for (;;)
        {
            if (dummyArray[cnt++].Equals("END"))
                break;
            misnMaxNum++;
        }

        // 格納所を頑張っていい感じに減らしたかったがやめ。
        for (int i = 0; i < misnMaxNum; i++)
        {
            // All entries are created before any field is filled, so every later loop can index
            // missionList[i] directly. Only the mission-number row decides the count; extra cells
            // in later rows are ignored, and a later row with fewer cells throws
            // IndexOutOfRangeException.
            missionList.Add(new MissionData());
        }

        for (int i = 0; i < misnMaxNum; i++)
        {
            // The mission number text is stored raw, while title, advice and rule texts below go
            // through Misc.ModifyCSVText.
            missionList[i].missionIndexText = dummyArray[i + 1];
        }

        // タイトル
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // Titles, advice and match rule each take two consecutive rows, stored at indexes 0
            // and 1 of the mission's text arrays.
            missionList[i].titleText[0] = Misc.ModifyCSVText(dummyArray[i + 1]);
        }
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].titleText[1] = Misc.ModifyCSVText(dummyArray[i + 1]);
        }

        // アドバイス
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].adviceText[0] = Misc.ModifyCSVText(dummyArray[i + 1]);
        }
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].adviceText[1] = Misc.ModifyCSVText(dummyArray[i + 1]);
        }

        // マッチルール
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchRuleText[0] = Misc.ModifyCSVText(dummyArray[i + 1]);
        }
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchRuleText[1] = Misc.ModifyCSVText(dummyArray[i + 1]);
        }

        // マッチ評価タイプ
        {
            // A section header row precedes the evaluation type row and is discarded.
            strread.ReadLine();
        }
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // Coded cells hold dgt digits followed by a space and a label. With dgt 1, a cell such
            // as 2 plus a space and a label yields 2, and a cell starting with N yields -1 before
            // the enum cast.
            missionList[i].matchEvaluationType = (MatchEvaluationType)Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid MatchEvaluationType is specified");
        }

        // クリア条件
        {
            // クリア判定用フラグ
            strread.ReadLine();
        }
        // クリア条件。マッチ評価
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // This row is read with Int32.Parse, not in the coded format, so each mission cell
            // must hold a bare integer; an empty cell throws FormatException. A value of 0 or less
            // makes CheckMissionCond_MatchEvaluation skip this condition.
            missionList[i].missionCond.cond_MatchEvaluation = Int32.Parse(dummyArray[i + 1]);
        }
        // クリア条件。勝敗
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // A cell starting with N becomes -1, which CheckMissionCond_MatchResult treats as no
            // win/lose condition.
            missionList[i].missionCond.cond_WinLose = (ResultPosition)Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid win cond is specified");
        }
        // クリア条件。決着
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].missionCond.cond_FinishCond = (MatchResultEnum)Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid finish cond is specified");
        }
        // クリア条件。決着時の大技
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].missionCond.cond_FinishMove = (MissonCond_FinishMove)Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid MissonAccomplishmentCond_FinishMove is specified");
        }
        // クリア条件。技ヒットスロット
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // Two hit-skill slot rows follow, each with two-digit codes; CheckMissionCond_HitSkill
            // passes if either filled slot was hit.
            missionList[i].missionCond.cond_HitSkillSlot[0] = (SkillSlotEnum)Parse_MissionPrm_Int(dummyArray[i + 1], 2, i, "*************** Invalid hit skill slot is specified");
        }
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].missionCond.cond_HitSkillSlot[1] = (SkillSlotEnum)Parse_MissionPrm_Int(dummyArray[i + 1], 2, i, "*************** Invalid hit skill slot is specified");
        }
        // クリア条件。その他
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // Only the first of the two other-condition slots is read from the file; slot 1 keeps
            // whatever MissionData gives it, and IsMissionCleared still checks both slots.
            missionList[i].missionCond.cond_Other[0] = (MissonCond_Other)Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid MissonCond_Other is specified");
            // The parameters of slot 0 are set to 0 rather than read, so a parameterised condition
            // compares against 0: for example SpecialMoveNum_GreaterOrEqual becomes specialMoveCnt
            // >= 0, and CriticalMoveNum_Equal requires zero critical moves.
            missionList[i].missionCond.cond_OtherPrm[0, 0] = 0;
            missionList[i].missionCond.cond_OtherPrm[0, 1] = 0;
        }

        // ランク評価基準
        {
            // ランク評価基準用フラグ
            strread.ReadLine();
        }
        // S評価
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // The S, A and B rows are bare integers. GetMissionClearRank tries them from S
            // downward, so a score that meets the S threshold gets S even if the A threshold is
            // set higher.
            missionList[i].clearRank_S_Evaluation = Int32.Parse(dummyArray[i + 1]);
        }
        // A評価
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].clearRank_A_Evaluation = Int32.Parse(dummyArray[i + 1]);
        }
        // B評価
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].clearRank_B_Evaluation = Int32.Parse(dummyArray[i + 1]);
        }

        // ミッション設定
        {
            // ミッション設定用フラグ
            strread.ReadLine();
        }
        // プレイヤーの操作プレイヤー
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // Single-digit slot index of the wrestler the player controls.
            // InitMatchSettingForMission gives only that slot Pad1, and GetMissionClearRank judges
            // the clear conditions for that slot.
            missionList[i].myPlIdx = Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid myPlIdx is specified");
        }

        // プレイヤーデータ系
        for (int j = 0; j < 8; j++)
        {
            // One row per wrestler slot, eight in all, with three-digit wrestler codes; a cell
            // starting with N gives -1, which is caught just below as an empty slot.
            dummystr = strread.ReadLine();
            dummyArray = dummystr.Split(Delimiter);
            for (int i = 0; i < misnMaxNum; i++)
            {
                MatchWrestlerInfo mi = missionList[i].matchSetting.matchWrestlerInfo[j];

                mi.wrestlerID = (WrestlerID)Parse_MissionPrm_Int(dummyArray[i + 1], 3, i, "*************** Invalid wrestler is specified");
                // Only negative codes, in practice -1 from a cell starting with N, leave a slot
                // out of the match; an empty or malformed cell decodes to 0 and enters the
                // wrestler with ID 0.
                if ((int)mi.wrestlerID < 0)
                {
                    mi.entry = false;
                    mi.wrestlerID = WrestlerID.BlanFleming;	// 未設定ではエラーが出るので、予めブランフレミングをセットしておく
                }
                else
                {
                    mi.entry = true;
                }
            }
        }

        // セカンド設定
        {
            strread.ReadLine();
        }
        for (int j = 0; j < 8; j++)
        {
            // Slots 0 and 4 have no row in the file, so this section reads only six rows, for
            // slots 1 to 3 and 5 to 7; the file must match that count.
            if (j == 0 || j == 4)
            {
                // ダミー
                for (int i = 0; i < misnMaxNum; i++)
                {
                    MatchWrestlerInfo mi = missionList[i].matchSetting.matchWrestlerInfo[j];

                    // インデックス0と４は未使用なので、falseで埋めておく
                    mi.isSecond = false;
                }
            }
            else
            {
                dummystr = strread.ReadLine();
                dummyArray = dummystr.Split(Delimiter);
                for (int i = 0; i < misnMaxNum; i++)
                {
                    MatchWrestlerInfo mi = missionList[i].matchSetting.matchWrestlerInfo[j];

                    {
                        var second = Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid second is specified");
                        // Any nonzero code counts as a second, including -1 from a cell starting
                        // with N; only an empty cell, a 0 code or a malformed cell gives false.
                        if (second == 0)
                        {
                            mi.isSecond = false;
                        }
                        else
                        {
                            mi.isSecond = true;
                        }
                    }
                }
            }
        }

        // 実況室出演時間
        {
            strread.ReadLine();
        }
        for (int j = 0; j < 8; j++)
        {
            // Eight rows of bare integers, one per slot. The appearance time is read even for
            // slots marked as not entered, and any empty cell throws FormatException.
            dummystr = strread.ReadLine();
            dummyArray = dummystr.Split(Delimiter);
            for (int i = 0; i < misnMaxNum; i++)
            {
                MatchWrestlerInfo mi = missionList[i].matchSetting.matchWrestlerInfo[j];

                mi.royalRambleAppearTime = Int32.Parse(dummyArray[i + 1]);
            }
        }

        // 勝敗条件(VictoryConditionEnum)
        {
            // Header row for the match-rule block; the rows from victory condition through grapple
            // timing then follow with no further headers.
            strread.ReadLine();
        }
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.VictoryCondition = (VictoryConditionEnum)Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid VictoryCondition is specified");
        }

        // マッチ時間(MatchTimeEnum)
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // The file stores an index into this table rather than minutes: code 4 gives 15 and
            // code 0 gives 0. A code outside 0 to 8, including -1 from a cell starting with N,
            // throws IndexOutOfRangeException.
            int[] matchSettin_MatchTimeList = new int[] { 0, 3, 5, 10, 15, 20, 30, 45, 60 };

            var time = Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid MatchTime is specified");

            missionList[i].matchSetting.MatchTime = matchSettin_MatchTimeList[time];
        }

        // バトルロイヤル種目(BattleRoyalKindEnum)
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.BattleRoyalKind = (BattleRoyalKindEnum)Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid BattleRoyalKind is specified");
        }

        // 会場(VenueEnum)
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // Arena, referee and BGM use two-digit codes; the other single-value rule rows in this
            // block use one digit.
            missionList[i].matchSetting.arena = (VenueEnum)Parse_MissionPrm_Int(dummyArray[i + 1], 2, i, "*************** Invalid arena is specified");
        }

        // COMレベル(プレーヤー中心の表示にするため1引く)
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // A file value of 3 is stored as ComLevel 2, and an empty cell throws FormatException.
            missionList[i].matchSetting.ComLevel = Int32.Parse(dummyArray[i + 1]) - 1;
        }

        // 審判の性格(RefereeID)
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.RefereeID = (RefereeID)Parse_MissionPrm_Int(dummyArray[i + 1], 2, i, "*************** Invalid RefereeID is specified");
        }

        // マッチBGM(MatchBGM)
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.matchBGM = (MatchBGM)Parse_MissionPrm_Int(dummyArray[i + 1], 2, i, "*************** Invalid matchBGM is specified");
        }

        // 試合終了までの爆発カウント(ExplosionTimeEnum)
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // Same index scheme as match time: code 2 gives 5 and code 7 gives 60; valid codes are
            // 0 to 7.
            int[] matchSettin_ExplosionTime = new int[] { 0, 1, 5, 10, 15, 30, 45, 60 };
            var time = Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid ExplosionTime is specified");
            missionList[i].matchSetting.ExplosionTime = matchSettin_ExplosionTime[time];
        }

        // 必殺技発動基準(CriticalRateEnum)
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.CriticalRate = (CriticalRateEnum)Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid CriticalRate is specified");
        }

        // ゲーム数(RoundNumEnum)
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // Code 4 gives 5 games and code 7 gives 15; valid codes are 0 to 7, and -1 throws
            // IndexOutOfRangeException.
            int[] matchSetting_RoundNumList = new int[] { 0, 1, 2, 3, 5, 10, 12, 15 };
            var time = Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid RoundNum is specified");
            missionList[i].matchSetting.RoundNum = matchSetting_RoundNumList[time];
        }

        // TKOの回数
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // TKOCount keeps the decoded code itself, with no table lookup, so a cell starting
            // with N stores -1.
            missionList[i].matchSetting.TKOCount = Parse_MissionPrm_Int(dummyArray[i + 1], 1, i, "*************** Invalid TKOCount is specified");
        }

        // 武器の初期スポーン個数
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // Bare integer count read with Int32.Parse, so an empty cell throws FormatException.
            missionList[i].matchSetting.InitialWeaponNum = Int32.Parse(dummyArray[i + 1]);
        }

        // 時間を計るか
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // Flag cells hold one digit followed by a space and a label; 0 gives false and any
            // other digit true, as decided in Parse_MissionPrm_Bool.
            missionList[i].matchSetting.isDisableTimeCount = Parse_MissionPrm_Bool(dummyArray[i + 1], "*************** Invalid isDisableTimeCount is specified");
        }

        // ロープチェックの有無
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.isRopeCheck = Parse_MissionPrm_Bool(dummyArray[i + 1], "*************** Invalid isRopeCheck is specified");
        }

        // 場外カウント
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.isOutOfRingCount = Parse_MissionPrm_Bool(dummyArray[i + 1], "*************** Invalid isOutOfRingCount is specified");
        }

        // ファウルカウント
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.isFoulCount = Parse_MissionPrm_Bool(dummyArray[i + 1], "*************** Invalid isFoulCount is specified");
        }

        // カットプレイ
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.isCutPlay = Parse_MissionPrm_Bool(dummyArray[i + 1], "*************** Invalid isCutPlay is specified");
        }

        // オーバー・ザ・トップ戦有効
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.isOverTheTopRopeOn = Parse_MissionPrm_Bool(dummyArray[i + 1], "*************** Invalid isOverTheTopRopeOn is specified");
        }

        // 竜巻源五郎
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.isTornadoBattle = Parse_MissionPrm_Bool(dummyArray[i + 1], "*************** Invalid isTornadoBattle is specified");
        }

        // ランバージャック戦
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.isLumberjack = Parse_MissionPrm_Bool(dummyArray[i + 1], "*************** Invalid isLumberjack is specified");
        }

        // イリミネーションマッチ
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.isElimination = Parse_MissionPrm_Bool(dummyArray[i + 1], "*************** Invalid isElimination is specified");
        }

        // 10カウントKO有効
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.is10CountKO = Parse_MissionPrm_Bool(dummyArray[i + 1], "*************** Invalid is10CountKO is specified");
        }

        // 返し技がなくなる
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.isReversalOff = Parse_MissionPrm_Bool(dummyArray[i + 1], "*************** Invalid isReversalOff is specified");
        }

        // 返しタイミングが簡易化
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.isPowerCompetitionOff = Parse_MissionPrm_Bool(dummyArray[i + 1], "*************** Invalid isPowerCompetitionOff is specified");
        }

        // 投げタイミングが簡易化
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            missionList[i].matchSetting.isShowGrappleInputTiming = Parse_MissionPrm_Bool(dummyArray[i + 1], "*************** Invalid isShowGrappleInputTiming is specified");
        }

        // スクリプトID
        {
            strread.ReadLine();
        }
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // An empty cell means no script and is stored as -1; any other content must be a bare
            // integer or Int32.Parse throws.
            if (string.IsNullOrEmpty(dummyArray[i + 1]))
            {
                missionList[i].scriptID = -1;
            }
            else
            {
                missionList[i].scriptID = Int32.Parse(dummyArray[i + 1]);
            }
        }

        // 報償(編集ポイント)
        {
            strread.ReadLine();
        }
        dummystr = strread.ReadLine();
        dummyArray = dummystr.Split(Delimiter);
        for (int i = 0; i < misnMaxNum; i++)
        {
            // Bare integer reward; an empty cell throws FormatException.
            missionList[i].rewardEditPoint = Int32.Parse(dummyArray[i + 1]);
        }

        // 報償(学習技)
        for (int j = 0; j < 5; j++)
        {
            // Five reward-skill rows with four-digit codes, stored at indexes 0 to 4 of
            // rewardSkills; a cell starting with N stores -1 as the SkillID.
            dummystr = strread.ReadLine();
            dummyArray = dummystr.Split(Delimiter);
            for (int i = 0; i < misnMaxNum; i++)
            {
                missionList[i].rewardSkills[j] = (SkillID)Parse_MissionPrm_Int(dummyArray[i + 1], 4, i, "*************** Invalid rewardSkills is specified");
            }
        }


        float endtime = Time.realtimeSinceStartup - sttim;

        {
            // The asset is unloaded only once every row has been read, after parsing has finished.
            UnityEngine.Resources.UnloadAsset(csvFile);
        }
    }

    /// <summary>
    /// Decodes a coded cell whose first dgt characters are digits followed by a space. Order of
    /// checks: null or empty gives 0, a leading N gives -1, a non-space at position dgt gives 0,
    /// otherwise the digits are parsed. Example with dgt 2: 12 plus a space and a label gives 12,
    /// NONE gives -1, and 123 gives 0 because position 2 holds 3. A cell not starting with N and
    /// shorter than dgt + 1 characters makes Substring throw outside the try.
    /// </summary>
    private static int Parse_MissionPrm_Int(string s, int dgt, int mnum, string err_msg)
    {
        if (string.IsNullOrEmpty(s))
        {
            // 空白
            return 0;
        }

        // Any cell beginning with N is read as none, whatever follows. This check comes before the
        // format check, so NONE needs no space at position dgt.
        if (s.Substring(0, 1).Equals("N"))
        {
            // NONE
            return -1;
        }

        if (!s.Substring(dgt, 1).Equals(" "))
        {
            // 空白
            return 0;
        }

        int val = 0;
        try
        {
            // A parse failure, such as letters in the digit positions, falls to the catch and
            // yields 0, the same value an empty cell gives, so callers cannot tell 0 from an
            // unreadable cell.
            val = Int32.Parse(s.Substring(0, dgt));
            return val;
        }
        catch
        {
            return 0;
        }
    }

    /// <summary>
    /// Decodes a flag cell with one digit at position 0 and a space at position 1. Empty gives
    /// false, a non-space at position 1 gives false, and a non-digit first character gives false
    /// through the catch. Digit 0 gives false and any other digit true; for example 1 plus a space
    /// and a label gives true. A one-character cell makes Substring(1, 1) throw outside the try.
    /// </summary>
    private static bool Parse_MissionPrm_Bool(string s, string err_msg)
    {
        if (string.IsNullOrEmpty(s))
        {
            // 空白
            return false;
        }

        if (!s.Substring(1, 1).Equals(" "))
        {
            // 空白
            return false;
        }

        try
        {
            int val = Int32.Parse(s.Substring(0, 1));
            if (val == 0)
            {
                return false;
            }
            return true;
        }
        catch
        {
            return false;
        }
    }



    // ミッションモードからこれだけを呼ぶ
    // 初期化
    public void InitMatchSettingForMission(int mid)
    {
        // An out-of-range mission id ends in NullReferenceException, since GetMissionData returns
        // null and matchSetting is read from it without a check.
        MissionData mdata = GetMissionData(mid);

        MatchSetting misn_ms = mdata.matchSetting;      // ミッション定義
        // The shared match setting is overwritten in place; whatever later reads GlobalWork's
        // MatchSetting sees the mission's values.
        MatchSetting ms = GlobalWork.GetInst().MatchSetting;       // 参照用

        ms.missionNo = mid;     // 記録用

        for (int i = 0; i < 8; i++)
        {
            MatchWrestlerInfo ms_mi = ms.matchWrestlerInfo[i];
            MatchWrestlerInfo misn_mi = misn_ms.matchWrestlerInfo[i];

            // Clear runs before the copies, so the fields assigned below are the ones this mission
            // controls; costume number and life rate are fixed rather than taken from the mission.
            ms_mi.Clear();
            ms_mi.entry = misn_mi.entry;
            ms_mi.wrestlerID = misn_mi.wrestlerID;
            ms_mi.royalRambleAppearTime = misn_mi.royalRambleAppearTime;
            ms_mi.costume_no = 0;

            // とりあえずプレイヤーの操作プレイヤー以外は割り当てPadなし
            if (i == mdata.myPlIdx)
            {
                // Only the slot at myPlIdx gets Pad1. If myPlIdx was decoded as -1 from a cell
                // starting with N, no slot matches and every slot gets PadPort.Num.
                ms_mi.assignedPad = PadPort.Pad1;
            }
            else
            {
                ms_mi.assignedPad = PadPort.Num;
            }
            ms_mi.isSecond = misn_mi.isSecond;
            ms_mi.InitialLifeRate = 1f;
        }

        // Rule fields are copied one by one from the mission definition; a field added to
        // MatchSetting is not carried over unless it is listed here.
        ms.VictoryCondition = misn_ms.VictoryCondition;
        ms.MatchTime = misn_ms.MatchTime;
        ms.BattleRoyalKind = misn_ms.BattleRoyalKind;
        ms.arena = misn_ms.arena;
        ms.ComLevel = misn_ms.ComLevel;
        ms.RefereeID = misn_ms.RefereeID;
        ms.matchBGM = misn_ms.matchBGM;
        ms.ExplosionTime = misn_ms.ExplosionTime;
        ms.CriticalRate = misn_ms.CriticalRate;
        ms.RoundNum = misn_ms.RoundNum;
        ms.TKOCount = misn_ms.TKOCount;
        ms.InitialWeaponNum = misn_ms.InitialWeaponNum;
        ms.isS1Rule = misn_ms.isS1Rule;
        ms.isDisableTimeCount = misn_ms.isDisableTimeCount;
        ms.isRopeCheck = misn_ms.isRopeCheck;
        ms.isOutOfRingCount = misn_ms.isOutOfRingCount;
        ms.isFoulCount = misn_ms.isFoulCount;
        ms.isCutPlay = misn_ms.isCutPlay;
        ms.isOverTheTopRopeOn = misn_ms.isOverTheTopRopeOn;
        ms.isTornadoBattle = misn_ms.isTornadoBattle;
        ms.isLumberjack = misn_ms.isLumberjack;
        ms.isElimination = misn_ms.isElimination;
        ms.is10CountKO = misn_ms.is10CountKO;
        ms.isReversalOff = misn_ms.isReversalOff;
        ms.isPowerCompetitionOff = misn_ms.isPowerCompetitionOff;
        ms.isShowGrappleInputTiming = misn_ms.isShowGrappleInputTiming;
        // From here on the values do not come from the file: one match, seed 0, speed 100 and a
        // fixed ring, with the entrance skip, fast-forward, demo, jingle suppression, three-game
        // and COM delay options switched off.
        ms.MatchCnt = 1;
        ms.RandomSeed = 0;
        ms.GameSpeed = 100;
        ms.ringID = RingID.SWA;
        ms.leaguePointMode = LeaguePointMode._2Points;
        ms.isSkipEntranceScene = false;
        ms.isFastForwardMatch = false;
        ms.isPlayDemo = false;
        ms.isSuppressWinJingle_Blue = false;
        ms.isSuppressWinJingle_Red = false;
        ms.is3GameMatch = false;
        ms.isComDelayMode = false;

        for (int i = 0; i < 2; i++)
        {
            // Both intrusion entries are reset so no intruder appears, whatever a previous match
            // left in the shared setting.
            ms.intrusionRate[i] = IntrusionRate.None;
            ms.intrutionCheckHPRate[i] = 0;
            ms.intruderWrestlerID[i] = WrestlerID.Invalid;
            ms.intruderCostumeIdx[i] = 0;
        }

        ms.isExchangeOfStriking = true;
        ms.isShowAtkCol = false;
        ms.isShowLifeGauge = false;
    }


    // ミッション関連のデータのクリア
    public void ClearMissionWork()
    {

    }


    // ミッションの各クリア条件のチェック
    // マッチ評価のチェック
    public bool CheckMissionCond_MatchEvaluation(MissionCond mc)
    {
        // Each CheckMissionCond method returns true when its condition is unset, so an unset
        // condition never blocks clearing. Here a threshold of 0 or less is unset; otherwise the
        // match evaluation score must reach it. For example, a threshold of 70 passes with a score
        // of 70 or 75 and fails with 69.
        if (mc.cond_MatchEvaluation <= 0)
        {
            // 未設定は対象外
            return true;
        }

        // GetMissionClearRank calls EvaluateMatch again when it picks the rank.
        int rslt = MatchEvaluation.GetInst().EvaluateMatch();
        if (rslt >= mc.cond_MatchEvaluation)
        {
            return true;
        }

        return false;
    }

    // 勝敗のチェック
    public bool CheckMissionCond_MatchResult(MissionCond mc, int pl_idx)
    {
        // Negative values, such as -1 from a cell starting with N, mean no condition; otherwise
        // the player's result position must equal it exactly.
        if ((int)mc.cond_WinLose < 0)
        {
            // 未設定は対象外
            return true;
        }

        PlayerMatchResult mr = MatchEvaluation.GetInst().PlResult[pl_idx];
        if (mr.resultPosition == mc.cond_WinLose)
        {
            return true;
        }

        return false;
    }

    // 決着のチェック
    public bool CheckMissionCond_FinishCond(MissionCond mc)
    {
        if (mc.cond_FinishCond == MatchResultEnum.None)
        {
            // 未設定は対象外
            return true;
        }

        // The required finish type must equal the match's result type exactly.
        if (mc.cond_FinishCond == MatchEvaluation.inst.ResultType)
        {
            return true;
        }

        return false;
    }

    // 決着時の大技タイプのチェック
    public bool CheckMissionCond_FinishMove(MissionCond mc)
    {
        if (mc.cond_FinishMove == MissonCond_FinishMove.None)
        {
            // 未設定は対象外
            return true;
        }

        // Only the two listed finish-move kinds are checked against the finishing move's
        // attribute; any other value that is not None passes.
        switch (mc.cond_FinishMove)
        {
            case MissonCond_FinishMove.SpecialMove:
                return MatchEvaluation.GetInst().CheckFinishMoveAttr(SkillSlotAttr.SpecialMove);
            case MissonCond_FinishMove.CriticalMove:
                return MatchEvaluation.GetInst().CheckFinishMoveAttr(SkillSlotAttr.CriticalMove);
        }

        return true;
    }

    // 技ヒットのチェック
    public bool CheckMissionCond_HitSkill(MissionCond mc, int pl_idx)
    {
        // The first pass only finds out whether either of the two slots is set; with both Invalid
        // the condition is unset and passes.
        bool cont = false;
        for (int i = 0; i < 2; i++)
        {
            if (mc.cond_HitSkillSlot[i] != SkillSlotEnum.Invalid)
            {
                cont = true;
                break;
            }
        }

        if (!cont)
        {
            return true;
        }

        PlayerMatchResult mr = MatchEvaluation.GetInst().PlResult[pl_idx];
        // The slots are alternatives: one set slot whose skill hit count is above 0 is enough.
        // Example: slot 0 Invalid and slot 1 set with a hit count of 0 gives false.
        for (int i = 0; i < 2; i++)
        {
            SkillSlotEnum slot = mc.cond_HitSkillSlot[i];

            if (slot == SkillSlotEnum.Invalid)
            {
                continue;
            }

            if (mr.skillHitCnt[(int)slot] > 0)
            {
                return true;
            }
        }

        return false;
    }

    // HP残量のチェック
    public bool CheckMissionCond_RemainingHP(MissionCond mc, int pl_idx)
    {
        if (mc.remainingHPRate <= 0)
        {
            // HP残量は指定されていない
            return true;
        }

        GlobalWork gw = GlobalWork.inst;
        MatchSetting ms = gw.MatchSetting;

        // HP is read from the shared match setting's wrestler slot, not from MatchEvaluation's
        // per-player results.
        MatchWrestlerInfo mr_w = ms.matchWrestlerInfo[pl_idx];

        // HP is divided by 65535 and compared with the required percentage divided by 100.
        // Example: HP 32768 gives about 0.50001, which meets a required rate of 50 (0.5) but not
        // 51.
        float rate = (float)mr_w.HP / 65535;
        if (rate >= ((float)mc.remainingHPRate / 100))
        {
            // コンディション以上
            return true;
        }

        return false;
    }

    // 技ヒット(個別)のチェック．cond_idx は条件のインデックス
    public bool CheckMissionCond_HitSkill(MissionCond mc, int cond_idx, int pl_idx)
    {
        // Checks one slot by index; LoadMissionData fills only indexes 0 and 1. Unlike the
        // two-argument overload, an unset slot passes here even when the other slot is set.
        if (mc.cond_HitSkillSlot[cond_idx] == SkillSlotEnum.Invalid)
        {
            return true;        // 未設定
        }

        PlayerMatchResult mr = MatchEvaluation.GetInst().PlResult[pl_idx];
        if (mr.skillHitCnt[(int)mc.cond_HitSkillSlot[cond_idx]] > 0)
        {
            // 対象条件を満たした
            return true;
        }

        return false;
    }

    // 各チェック(個別)のチェック．cond_idx は条件のインデックス
    public bool CheckMissionCond_Others(MissionCond mc, int cond_idx, int pl_idx)
    {
        // pr0 and pr1 are the two parameters for this slot; counts are compared against pr0, and
        // only MatchEndTime_Between also uses pr1.
        PlayerMatchResult mr = MatchEvaluation.inst.PlResult[pl_idx];

        int pr0 = mc.cond_OtherPrm[cond_idx, 0];
        int pr1 = mc.cond_OtherPrm[cond_idx, 1];
        // Cases that break out of the switch fall to the final return false, as does any condition
        // value not listed here.
        switch (mc.cond_Other[cond_idx])
        {
            case MissonCond_Other.None:
                return true;
            case MissonCond_Other.ClearTutorial:
                if (MatchEvaluation.inst.isTutorialCleared)
                {
                    return true;
                }
                break;
            case MissonCond_Other.Exploded:
                if (MatchEvaluation.inst.isExploded)
                {
                    return true;
                }
                break;
            case MissonCond_Other.NotExploded:
                if (!MatchEvaluation.inst.isExploded)
                {
                    return true;
                }
                break;
            case MissonCond_Other.OpponentBled:
                return MatchEvaluation.inst.IsOpponentBled();
            case MissonCond_Other.OpponentTouchedBirbedWire:
                return MatchEvaluation.inst.IsOpponentTouchedBarbedWire();
            case MissonCond_Other.OpponentSteppedOnMine:
                return MatchEvaluation.inst.IsOpponentSteppedOnMine();
            case MissonCond_Other.StrikeOpponentWithWeapon:
                if (MatchEvaluation.inst.PlResult[pl_idx].weaponAtkHitCnt > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case MissonCond_Other.EscapedAfterAlly:
                // Passes only when the player escaped and every other entered wrestler in slots 0
                // to 3 escaped no later. Example: a player with order 2 and allies with orders 0
                // and 1 passes; an ally with order 3, or one that never escaped (negative order),
                // fails.
                int r_escapeorder = MatchEvaluation.inst.PlResult[pl_idx].escapedOrder;
                if (r_escapeorder < 0)
                {
                    // 自分は逃げてない
                    return false;
                }
                // Only slots 0 to 3 are looked at as allies; slots 4 to 7 are never checked, and
                // slots whose entry is false are skipped.
                for (int i = 0; i <= 3; i++)
                {
                    if (i == pl_idx)
                    {
                        continue;
                    }

                    if (!GlobalWork.inst.MatchSetting.matchWrestlerInfo[i].entry)
                    {
                        continue;
                    }

                    int a_escapeorder = MatchEvaluation.inst.PlResult[i].escapedOrder;
                    if (a_escapeorder < 0)
                    {
                        // 味方は逃げてない
                        return false;
                    }

                    if (a_escapeorder > r_escapeorder)
                    {
                        // 味方が後に脱出
                        return false;
                    }
                }
                return true;
            case MissonCond_Other.SpecialMoveNum_GreaterOrEqual:
                if (mr.specialMoveCnt >= pr0)
                {
                    return true;
                }
                break;
            case MissonCond_Other.CriticalMoveNum_Equal:
                if (mr.criticalMoveCnt == pr0)
                {
                    return true;
                }
                break;
            case MissonCond_Other.RoughMoveNum_GreaterOrEqual:
                // Index 8 of WazaCategory is the counter compared here and in the combined weapon
                // cases below; index 9 is added in the AllRough cases.
                if (mr.WazaCategory[8] >= pr0)
                {
                    return true;
                }
                break;
            case MissonCond_Other.RoughMoveNum_LessOrEqual:
                if (mr.WazaCategory[8] <= pr0)
                {
                    return true;
                }
                break;
            case MissonCond_Other.RoughStrikingMoveNum_GreaterOrEqual:
                if (mr.WazaCategory[9] >= pr0)
                {
                    return true;
                }
                break;
            case MissonCond_Other.RoughStrikingMoveNum_LessOrEqual:
                if (mr.WazaCategory[9] <= pr0)
                {
                    return true;
                }
                break;
            case MissonCond_Other.MatchEndTime_Between:
                // Both ends are inclusive on the finish minute: with pr0 3 and pr1 5, minutes 3, 4
                // and 5 pass.
                if (mr.finishTime.min >= pr0 && mr.finishTime.min <= pr1)
                {
                    return true;
                }
                break;
            case MissonCond_Other.WeaponAndRoughMoveNum_GreaterOrEqual:
                // Weapon attack count plus the category 8 count. Example: 2 weapon attacks and 1
                // in category 8 give 3, which passes for any pr0 up to 3.
                int r0 = mr.weaponAtkCnt + mr.WazaCategory[8];
                if (r0 >= pr0)
                {
                    return true;
                }
                break;
            case MissonCond_Other.WeaponAndRoughMoveNum_LessOrEqual:
                int r0_1 = mr.weaponAtkCnt + mr.WazaCategory[8];
                if (r0_1 <= pr0)
                {
                    return true;
                }
                break;
            case MissonCond_Other.AllRoughAttackNum_GreaterOrEqual:
                // Adds the category 9 count on top of the weapon and category 8 counts.
                int r1 = mr.weaponAtkCnt + mr.WazaCategory[8] + mr.WazaCategory[9];
                if (r1 >= pr0)
                {
                    return true;
                }
                break;
            case MissonCond_Other.AllRoughAttackNum_LessOrEqual:
                int r1_1 = mr.weaponAtkCnt + mr.WazaCategory[8] + mr.WazaCategory[9];
                if (r1_1 <= pr0)
                {
                    return true;
                }
                break;
        }

        return false;
    }



    // 各チェックを実施してクリア判定
    public bool IsMissionCleared(MissionCond mc, int pl_idx)
    {
        // マッチ評価のチェック
        if (!CheckMissionCond_MatchEvaluation(mc))
        {
            // The checks run in a fixed order and the first failure ends the judgment, so later
            // checks, and their calls into MatchEvaluation, are skipped once one fails.
            return false;
        }

        // 勝敗のチェック
        if (!CheckMissionCond_MatchResult(mc, pl_idx))
        {
            return false;
        }

        // 決着のチェック
        if (!CheckMissionCond_FinishCond(mc))
        {
            return false;
        }

        // 決着時の大技タイプのチェック
        if (!CheckMissionCond_FinishMove(mc))
        {
            return false;
        }

        // 技ヒットのチェック
        if (!CheckMissionCond_HitSkill(mc, pl_idx))
        {
            return false;
        }

        // HP残量チェック
        if (!CheckMissionCond_RemainingHP(mc, pl_idx))
        {
            return false;
        }

        // 各チェック(個別)のチェック
        for (int i = 0; i < 2; i++)
        {
            // Both other-condition slots must pass; a slot set to None passes.
            if (!CheckMissionCond_Others(mc, i, pl_idx))
            {
                return false;
            }
        }

        return true;
    }


    // ミッションクリアランク
    public MissionClearRank GetMissionClearRank(int mid)
    {
        MissionData md = GetMissionData(mid);
        if (md == null)
        {
            // An out-of-range id returns NotCleared instead of throwing.
            return global::MissionClearRank.NotCleared;
        }

        // 現状、クリア判定は 1Player 払い出ししか実装してないから固定でやっとく．
        if (!IsMissionCleared(md.missionCond, md.myPlIdx))
        {
            // A mission that fails any clear condition gets NotCleared, whatever its evaluation
            // score.
            return global::MissionClearRank.NotCleared;
        }

        // Thresholds are tried from S down, so the first one the score reaches decides the rank.
        // Example with S 90, A 70, B 50: score 90 gives S, 75 gives A, 50 gives B and 40 gives C;
        // a cleared mission never returns NotCleared.
        int eval = MatchEvaluation.GetInst().EvaluateMatch();
        if (eval >= md.clearRank_S_Evaluation)
        {
            return global::MissionClearRank.S;
        }
        else if (eval >= md.clearRank_A_Evaluation)
        {
            return global::MissionClearRank.A;
        }
        else if (eval >= md.clearRank_B_Evaluation)
        {
            return global::MissionClearRank.B;
        }

        return global::MissionClearRank.C;
    }

    public MissionData GetMissionData(int mid)
    {
        // Valid ids run from 0 to the number of mission columns minus one; anything else returns
        // null, which GetMissionClearRank checks and InitMatchSettingForMission does not.
        if (mid < 0 || mid >= missionList.Count)
        {
            return null;
        }

        return missionList[mid];
    }
}
