/*
 * Loads skill definitions from four text assets under a Resources DataBase folder at startup and
 * serves them by skill id. Awake runs the parsers in a fixed order. SkillParam (tab-separated)
 * creates a SkillInfo for every row marked ○ and records its id in skillInfoList and skillIDList.
 * SkillInfo and StorySkillUnlock (comma-separated) only add fields to entries that already exist,
 * skipping ids they do not know. SkillParam_Reversal fills a separate list read by
 * ReversalSkillEnum position. Other code reaches the data through the static inst, for example
 * copying a skill's values into a SkillData with ApplySkillParam.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// スキル情報をロードする
/// </summary>
public class SkillInfoManager : MonoBehaviour
{
    // アンロック情報が始まる列
    private const int UnlockedInfoColumn = 4;

    /// <summary>
    /// Shared access point set in Awake; it refers to whichever instance woke last, and the tables
    /// behind it are only filled once that Awake has finished.
    /// </summary>
    public static SkillInfoManager inst;
    /// <summary>
    /// Holds only skills whose SkillParam row is marked ○; an id missing here counts as unknown to
    /// every lookup and to the later parsers.
    /// </summary>
    public Dictionary<SkillID, SkillInfo> skillInfoList;
    /// <summary>
    /// Ids in SkillParam row order, added together with the dictionary entries; ArrangeSortingOrder
    /// walks this list and indexes skillInfoList with each id, so the two must stay in step.
    /// </summary>
    public List<SkillID> skillIDList;   // 登録されているスキルのキーリスト

    // リバーサル用のテーブル
    private List<SkillInfo> skillInfoList_Reversal;

    private void Awake()
    {
        inst = this;
        skillInfoList = new Dictionary<SkillID, SkillInfo>();
        skillInfoList_Reversal = new List<SkillInfo>();
        skillIDList = new List<SkillID>();

        // パラメータが入ったスキルデータをリストに乗る
        ParseSkillParamList();
        // ParseSkillParamList must run first: this parser and ParseSkillUnlockInfo only update
        // entries already in skillInfoList and skip rows for ids not yet registered, so swapping
        // the order would leave every sorting order and unlock flag unset.
        ParseSkillInfoList();

        // ストーリーモードでのアンロック情報の読み込み
        ParseSkillUnlockInfo();

        // リバーサルはリストが別になる
        ParseSkillParamList_Reversal();
    }

    /***********************************************************
     * スキル情報をロードする
     * スキル情報はリソースフォルダから読み込む
     */
    void ParseSkillInfoList()
    {
        // 先ずは文字情報の取得
        string file_name = "DataBase/SkillInfo";
        float t0 = Time.realtimeSinceStartup;
        // The path is relative to a Resources folder and has no extension; the asset is released
        // with UnloadAsset once its text has been parsed.
        Object o = Resources.Load(file_name);
        TextAsset ta = o as TextAsset;
        StringReader r = new StringReader(ta.text);
        _parseSkillInfoList(r);
        Resources.UnloadAsset(o);
        float t1 = Time.realtimeSinceStartup - t0;
    }

    void _parseSkillInfoList(object o)
    {
        StringReader sr = o as StringReader;
        if (o == null) { return; }

        // 最初の行はスキップ（ボタンの情報）
        sr.ReadLine();

        // ２行目はスキップ（各フェーズのニックネーム）
        sr.ReadLine();

        int line = 2;
        int col = 0;

        // Peek returns -1 once the text is used up, so a table without an "end" row still stops
        // after its last line.
        while (sr.Peek() > -1)
        {
            // データ列を分解する
            string lineStr = sr.ReadLine();
            line++;

            // SkillInfo rows are comma-separated, unlike the tab-separated SkillParam table.
            string[] val = lineStr.Split(',');

            col = 0;
            // A first cell of "end" ends the table; any rows after it are ignored.
            if (val[col].Equals("end")) { break; }

            // 先頭はスキルID
            SkillID skill_id = (SkillID)int.Parse(val[col]);
            col++;

            // 有効IDかどうかチェック
            if (!skillInfoList.ContainsKey(skill_id)) { continue; }
            // Rows for ids not registered by SkillParam were dropped by the continue above, so
            // this lookup always finds an entry.
            SkillInfo info = skillInfoList[skill_id];

            // アクセスバンク
            col++;
            // The column after the id is skipped, so anmBankType comes from column 2; columns 3
            // and 4 are then skipped, leaving col at 5, where one sorting-order cell per
            // SkillSlotEnum slot begins.
            info.anmBankType = (AnmBankType)int.Parse(val[col]);
            col++;

            // コメント
            col++;

            // 備考
            col++;

            // リバーサルの項目は使わないので捨てる

            if ((int)skill_id == 0)
            {
                // 空技は数値ではなく、ONOFFで入ってる
                for (int i = 0; i < (int)SkillSlotEnum.Num; i++)
                {
                    // For skill id 0 the cells hold ON/OFF text, stored as 1 or 0;
                    // ArrangeSortingOrder treats a stored 1 as membership in that slot.
                    info.sortingOrder[i] = ParseOnOffStr(val[col]);
                    col++;
                }
            }
            else
            {
                for (int i = 0; i < (int)SkillSlotEnum.Num; i++)
                {
                    // An empty cell leaves the value SkillInfo already holds; a non-empty cell
                    // must be an integer, or int.Parse throws a FormatException out of Awake.
                    if (!string.IsNullOrEmpty(val[col]))
                    {
                        info.sortingOrder[i] = int.Parse(val[col]);
                    }
                    col++;
                }
            }
        }

        // ソート順に番号を詰める
        for (int i = 0; i < (int)SkillSlotEnum.Num; i++)
        {
            // Raw cell values are arbitrary rank keys; this renumbers each slot to consecutive
            // positions, e.g. keys 10, 20, 30 in one slot end as 1, 2, 3 in their sorted order.
            ArrangeSortingOrder((SkillSlotEnum)i);
        }
    }

    /***********************************************************
     * スキルパラメータ情報をロードする
     * スキルパラメータ情報はリソースフォルダから読み込む
     */
    void ParseSkillParamList()
    {
        // 先ずは文字情報の取得
        string file_name = "DataBase/SkillParam";
        float t0 = Time.realtimeSinceStartup;
        Object o = Resources.Load(file_name);
        TextAsset ta = o as TextAsset;
        StringReader r = new StringReader(ta.text);
        _parseSkillParamList(r);
        Resources.UnloadAsset(o);
        float t1 = Time.realtimeSinceStartup - t0;
    }

    void _parseSkillParamList(object o)
    {
        StringReader sr = o as StringReader;

        // 最初の行はスキップ（ボタンの情報）
        sr.ReadLine();

        // ２行目はスキップ（項目名の列）
        sr.ReadLine();

        while (sr.Peek() > -1)
        {
            // データ列を分解する
            string lineStr = sr.ReadLine();
            // SkillParam is split on tabs, while the reversal table uses commas, so
            // ParseSkillParam's single column layout is fed from two delimiters.
            string[] val = lineStr.Split('\t');

            // 先頭は技のID

            if (val[0].Equals("end")) { break; }

            // DLC出力対象が未実装はスキップ
            if (!val[1].Equals("○"))
            {
                // Only rows whose second cell is exactly ○ are registered; any other value,
                // including blank, drops the skill entirely, so it is invisible to every lookup
                // and to the later tables.
                continue;
            }

            // The first cell must parse as an integer, otherwise int.Parse throws a
            // FormatException.
            SkillID skill_id = (SkillID)int.Parse(val[0]);
            SkillInfo info = new SkillInfo();

            ParseSkillParam(info, val);

            // 登録する
            skillInfoList.Add(skill_id, info);
            // Dictionary.Add throws on a duplicate key, so each id may appear only once among the
            // ○ rows; the id list gets the same id so both stay aligned.
            skillIDList.Add(skill_id);
        }
    }

    /***********************************************************
     * スキルのストーリーモードでのアンロック情報をロードする
     * リソースフォルダから読み込む
     */
    private void ParseSkillUnlockInfo()
    {
        // 先ずは文字情報の取得
        string file_name = "DataBase/StorySkillUnlock";
        float t0 = Time.realtimeSinceStartup;
        Object o = Resources.Load(file_name);
        TextAsset ta = o as TextAsset;
        StringReader r = new StringReader(ta.text);
        _parseSkillUnlockInfo(r);
        Resources.UnloadAsset(o);
        float t1 = Time.realtimeSinceStartup - t0;
    }

    void _parseSkillUnlockInfo(object o)
    {
        StringReader sr = o as StringReader;

        // 項目行は1行なので読み捨て
        sr.ReadLine();

        // フェーズ数をカウントする
        int phase_num = 0;
        // The second line is used only to count phases and is never parsed as a skill row.
        string lineStr = sr.ReadLine();
        string[] val = lineStr.Split(',');
        // Counts consecutive non-empty cells from column 4 onward; e.g. cells 4, 5 and 6 filled
        // with column 7 empty give phase_num = 3, so this row needs an empty cell after its last
        // phase column.
        for (int phase = 4; val[phase] != string.Empty; phase++)
        {
            phase_num++;
        }

        // 以降はスキルデータ
        while (sr.Peek() > -1)
        {
            lineStr = sr.ReadLine();
            val = lineStr.Split(',');

            if (val[0].Equals("end")) { break; }

            SkillID skill_id = (SkillID)int.Parse(val[0]);

            // 有効IDかどうかチェック
            if (!skillInfoList.ContainsKey(skill_id)) { continue; }
            SkillInfo info = skillInfoList[skill_id];

            // Each registered skill found in this table gets a fresh array sized by phase_num;
            // skills absent from the table keep whatever unlockedInStoryMode SkillInfo gives them.
            info.unlockedInStoryMode = new bool[phase_num];

            // Phase p is read from column 4 + p, matching the counting loop above; only the exact
            // text ○ unlocks a phase, and blank or any other mark gives false.
            for (int phase = 0; phase < phase_num; phase++)
            {
                // 4列目以降の位置から丸を読む
                if (val[4 + phase] == "○")
                {
                    info.unlockedInStoryMode[phase] = true;
                }
                else
                {
                    info.unlockedInStoryMode[phase] = false;
                }
            }
        }
    }

    /***********************************************************
     * リバーサルスキルパラメータ情報をロードする
     * スキルパラメータ情報はリソースフォルダから読み込む
     */
    void ParseSkillParamList_Reversal()
    {
        // 先ずは文字情報の取得
        string file_name = "DataBase/SkillParam_Reversal";
        float t0 = Time.realtimeSinceStartup;
        Object o = Resources.Load(file_name);
        TextAsset ta = o as TextAsset;
        StringReader r = new StringReader(ta.text);
        _parseSkillParamList_Reversal(r);
        Resources.UnloadAsset(o);
        float t1 = Time.realtimeSinceStartup - t0;
    }

    void _parseSkillParamList_Reversal(object o)
    {
        StringReader sr = o as StringReader;

        // 最初の行はスキップ（ボタンの情報）
        sr.ReadLine();

        // ２行目はスキップ（項目名の列）
        sr.ReadLine();

        while (sr.Peek() > -1)
        {
            // データ列を分解する
            string lineStr = sr.ReadLine();
            // Reversal rows are split on commas and have no ○ filter, so every row before "end" is
            // kept.
            string[] val = lineStr.Split(',');

            // 先頭は技のID
            if (val[0].Equals("end")) { break; }

            SkillInfo info = new SkillInfo();
            // A row's position in the list is the ReversalSkillEnum value GetReversalSkillInfo
            // uses to fetch it, so rows must stay in enum order and there must be at least
            // ReversalSkillEnum.MAX of them for every index to resolve.
            ParseSkillParam(info, val);

            // 登録する
            skillInfoList_Reversal.Add(info);
        }
    }


    // 個々の技のパラメータ情報を格納する
    void ParseSkillParam(SkillInfo d, string[] val)
    {
        // Columns are consumed strictly left to right through col, so adding or removing a table
        // column shifts every later field; the layout is 0 idxStr, 2 dlcNum, 3 basicSkillID, 4
        // skillType, 5 filteringType, 7 strength, 8 to 9 names, 11 winning type, 12 to 15 attack
        // and defence types, 16 to 22 attack power, 23 to 28 self damage, 29 to 38 flags, 40
        // bleeding, 41 to 42 flags, 43 to 44 reversal, 45 cheer, 46 art, 47 sexual, 48 to 51
        // escape directions.
        int col = 0;

        // The id cell is also kept as text; for reversal rows this is the only id stored on the
        // SkillInfo.
        d.idxStr = val[col];
        col++;

        // ２列目は情報だけなので、捨てる
        col++;

        if (string.IsNullOrEmpty(val[col]))
        {
            // A blank DLC cell maps to DLCEnum.Invalid; otherwise the number is cast directly with
            // no range check, and non-integer text throws.
            d.dlcNum = DLCEnum.Invalid;
        }
        else
        {
            d.dlcNum = (DLCEnum)int.Parse(val[col]);
        }
        col++;

        // Blank or non-integer text becomes 0 through Parse_Num before the cast to BasicSkillEnum.
        d.basicSkillID = (BasicSkillEnum)Parse_Num(val[col], "***************** invalid basikSkillID is specified.");
        col++;

        d.skillType = Parse_SkillType(val[col]);
        col++;

        d.filteringType = Parse_FilteringType(val[col]);
        col++;

        // 強弱は捨てる
        col++;

        // 必殺技威力
        d.primarySkillStrength = Parse_PrimarySkillStrength(val[col]);
        col++;

        // 日本語名称
        d.skillName[0] = val[col];
        // Index 0 holds the Japanese name and index 1 the English one; ApplySkillParam copies both
        // in that order.
        col++;

        // 英語名称
        d.skillName[1] = val[col];
        col++;

        // アニメーションパターン
        col++;

        d.winningTechDispType = Parse_WinningTechDispType(val[col]);
        col++;

        d.atkPrmType_Main = Parse_AtkPrmType(val[col]);
        col++;
        d.atkPrmType_Sub = Parse_AtkPrmType(val[col]);
        col++;
        d.defPrmType_Main = Parse_DefPrmType(val[col]);
        col++;
        d.defPrmType_Sub = Parse_DefPrmType(val[col]);
        col++;

        // 攻撃力ここから
        d.atkPow_HP = Parse_Num(val[col], "***************** invalid HP dmg is specified.");
        col++;
        d.atkPow_SP = Parse_Num(val[col], "***************** invalid SP dmg is specified.");
        col++;
        d.atkPow_BP = Parse_Num(val[col], "***************** invalid BP dmg is specified.");
        col++;
        d.atkPow_Neck = Parse_Num(val[col], "***************** invalid neck dmg is specified.");
        col++;
        d.atkPow_Arm = Parse_Num(val[col], "***************** invalid arm dmg is specified.");
        col++;
        d.atkPow_Waist = Parse_Num(val[col], "***************** invalid waist dmg is specified.");
        col++;
        d.atkPow_Leg = Parse_Num(val[col], "***************** invalid leg dmg is specified.");
        col++;

        // 自滅ダメージここから
        d.suicideDamage_HP = Parse_Num(val[col], "***************** invalid suicide HP dmg is specified.");
        col++;
        d.suicideDamage_SP = Parse_Num(val[col], "***************** invalid suicide SP dmg is specified.");
        col++;
        d.suicideDamage_Neck = Parse_Num(val[col], "***************** invalid suicide neck dmg is specified.");
        col++;
        d.suicideDamage_Arm = Parse_Num(val[col], "***************** invalid suicide arm dmg is specified.");
        col++;
        d.suicideDamage_Waist = Parse_Num(val[col], "***************** invalid suicide waist dmg is specified.");
        col++;
        d.suicideDamage_Leg = Parse_Num(val[col], "***************** invalid suicide leg dmg is specified.");
        col++;

        // Each flag column sets its bit only when the cell is exactly "0" (see Parse_Flag); bits
        // accumulate on the flags value of the newly created SkillInfo.
        if (Parse_Flag(val[col], "***************** invalid flag setting : 攻撃力低下フラグ・首 ")) { d.flags |= SkillData.SkillFlags.InjuryAtkMdf_Neck; }
        col++;

        if (Parse_Flag(val[col], "***************** invalid flag setting : 攻撃力低下フラグ・ 腕 ")) { d.flags |= SkillData.SkillFlags.InjuryAtkMdf_Arm; }
        col++;

        if (Parse_Flag(val[col], "***************** invalid flag setting : 攻撃力低下フラグ・腰 ")) { d.flags |= SkillData.SkillFlags.InjuryAtkMdf_Waist; }
        col++;

        if (Parse_Flag(val[col], "***************** invalid flag setting : 攻撃力低下フラグ・脚 ")) { d.flags |= SkillData.SkillFlags.InjuryAtkMdf_Leg; }
        col++;

        if (Parse_Flag(val[col], "***************** invalid flag setting : クリティカル・必殺技 ")) { d.flags |= SkillData.SkillFlags.Critical_CriticalMove; }
        col++;

        if (Parse_Flag(val[col], "***************** invalid flag setting : クリティカル・打撃技 ")) { d.flags |= SkillData.SkillFlags.Critical_Striking; }
        col++;

        if (Parse_Flag(val[col], "***************** invalid flag setting : クリティカル・スープレックス技 ")) { d.flags |= SkillData.SkillFlags.Critical_Suplex; }
        col++;

        if (Parse_Flag(val[col], "***************** invalid flag setting : クリティカル・サブミッション技 ")) { d.flags |= SkillData.SkillFlags.Critical_Submission; }
        col++;

        if (Parse_Flag(val[col], "***************** invalid flag setting : クリティカル・パワー技 ")) { d.flags |= SkillData.SkillFlags.Critical_Power; }
        col++;

        if (Parse_Flag(val[col], "***************** invalid flag setting : クリティカル・テクニック技 ")) { d.flags |= SkillData.SkillFlags.Critical_Technique; }
        col++;


        // 出血率設定
        col++;
        // Column 39 is skipped by the col++ above, so the bleeding rate comes from column 40.
        d.bleedingRate = Parse_Num(val[col], "***************** invalid bleeding rate is specified.");
        col++;

        // ギブアップ設定
        if (Parse_Flag(val[col], "***************** invalid flag setting : ギブアップ")) { d.flags |= SkillData.SkillFlags.GiveUp; }
        col++;

        // 反則技設定
        if (Parse_Flag(val[col], "***************** invalid flag setting : 反則技")) { d.flags |= SkillData.SkillFlags.FoulTech; }
        col++;

        // リバーサル設定
        d.reversalSkillType = Parse_Num(val[col], "***************** invalid reversal skill type is specified.");
        col++;

        // Both reversal fields are plain integers; blank or malformed cells give 0.
        d.reversalRateType = Parse_Num(val[col], "***************** invalid reversal rate is specified.");
        col++;

        d.cheerLevel = Parse_SkillCheerLevel(val[col]);
        col++;

        d.artPoint = Parse_SkillArtPoint(val[col]);
        col++;

        // セクシャル設定
        if (Parse_Flag(val[col], "***************** invalid flag setting : セクシャル")) { d.flags |= SkillData.SkillFlags.Sexual; }
        col++;

        // エスケイプ可能方向設定
        if (Parse_Flag(val[col], "***************** invalid flag setting : エスケイプ方向・左上")) { d.ropeEscapeDir |= SkillData.RopeEscapeDirFlags.UL; }
        // The four escape-direction columns, in UL, DL, UR, DR order, each OR their bit into
        // ropeEscapeDir, so any combination of directions can be allowed.
        col++;

        if (Parse_Flag(val[col], "***************** invalid flag setting : エスケイプ方向・左下")) { d.ropeEscapeDir |= SkillData.RopeEscapeDirFlags.DL; }
        col++;

        if (Parse_Flag(val[col], "***************** invalid flag setting : エスケイプ方向・右上")) { d.ropeEscapeDir |= SkillData.RopeEscapeDirFlags.UR; }
        col++;

        if (Parse_Flag(val[col], "***************** invalid flag setting : エスケイプ方向・右下")) { d.ropeEscapeDir |= SkillData.RopeEscapeDirFlags.DR; }
        col++;
    }

    // ONOFFの文字列をパースしてint化する
    static int ParseOnOffStr(string s)
    {
        // Only the exact uppercase ON maps to 1; blank, "0", "OFF", lowercase "on" or any other
        // text give 0.
        if (string.IsNullOrEmpty(s)) { return 0; }
        if (s.Equals("0")) { return 0; }
        else if (s.Equals("ON")) { return 1; }
        else if (s.Equals("OFF")) { return 0; }
        else
        {
            return 0;
        }
    }

    // 文字列をパースしてint化する
    static int Parse_Num(string s, string err)
    {
        // Blank or non-integer text, e.g. "12a" or "1.5", gives 0, so a bad numeric cell becomes
        // zero instead of stopping the load.
        if (string.IsNullOrEmpty(s)) { return 0; }
        try
        {
            return int.Parse(s);
        }
        catch
        {
            return 0;
        }
    }

    // フラグをパースする
    static bool Parse_Flag(string s, string err)
    {
        // 空列ならfalse
        if (string.IsNullOrEmpty(s)) { return false; }
        // 0ならtrue
        if (s.Equals("0")) { return true; }
        // True only for the exact text "0"; blank, "1", "○" or any other value mean the flag is
        // off.
        return false;
    }

    // スキルタイプをパースする
    static SkillTypeEnum Parse_SkillType(string s)
    {
        // ""はSTRIKING
        if (string.IsNullOrEmpty(s)) { return SkillTypeEnum.Striking; }

        // 2文字以下はSTRIKING
        if (!s.Substring(2, 1).Equals(" ")) { return SkillTypeEnum.Striking; }

        // Expects a two-digit number, a space, then a label, e.g. "17 Suplex" gives
        // (SkillTypeEnum)17 with no range check; a non-space third character or a non-numeric
        // prefix gives Striking.
        int num;
        try
        {
            num = int.Parse(s.Substring(0, 2));
            return (SkillTypeEnum)num;
        }
        catch
        {
            return SkillTypeEnum.Striking;
        }
    }

    // フィルタリンングタイプをパースする
    static SkillFilteringType Parse_FilteringType(string s)
    {
        // ""はOTHERS
        if (string.IsNullOrEmpty(s)) { return SkillFilteringType.Others; }

        // 2文字以下はOTHERS
        if (!s.Substring(2, 1).Equals(" ")) { return SkillFilteringType.Others; }

        // Same "NN label" format as Parse_SkillType: "05 Kick" gives filtering type 5, which
        // GetSkillFilterName uses as a column index into SkillFilterName.
        int num;
        try
        {
            num = int.Parse(s.Substring(0, 2));
            return (SkillFilteringType)num;
        }
        catch
        {
            return SkillFilteringType.Others;
        }
    }

    // 必殺技威力をパースする
    static PrimarySkillStrength Parse_PrimarySkillStrength(string s)
    {
        // ""はLO
        if (string.IsNullOrEmpty(s)) { return PrimarySkillStrength.L; }

        // Cell letters do not match the enum names: S gives L, M gives M and L gives H; blank or
        // unknown text also gives L.
        if (s.Equals("S")) { return PrimarySkillStrength.L; }
        if (s.Equals("M")) { return PrimarySkillStrength.M; }
        if (s.Equals("L")) { return PrimarySkillStrength.H; }

        return PrimarySkillStrength.L;
    }

    // 決め技タイプパース
    static WinningTechDispType Parse_WinningTechDispType(string s)
    {
        // ""ならデフォルト値
        if (string.IsNullOrEmpty(s)) { return WinningTechDispType.FinishMove; }

        // 先頭以降が空でない場合はエラー
        if (!s.Substring(1, 1).Equals(" ")) { return WinningTechDispType.FinishMove; }

        // Expects one digit followed by a space, e.g. "2 label" gives (WinningTechDispType)2; a
        // non-space second character or a non-digit gives FinishMove.
        int num;
        try
        {
            num = int.Parse(s.Substring(0, 1));
            return (WinningTechDispType)num;
        }
        catch
        {
            return WinningTechDispType.FinishMove;
        }
    }

    // AKTタイプをパースする
    static AtkPrmType Parse_AtkPrmType(string s)
    {
        // ""はTHRUST
        if (string.IsNullOrEmpty(s)) { return AtkPrmType.Thrust; }

        // 2文字以下はTHRUST
        if (!s.Substring(2, 1).Equals(" ")) { return AtkPrmType.Thrust; }

        // Same "NN label" format as Parse_SkillType, falling back to Thrust.
        int num;
        try
        {
            num = int.Parse(s.Substring(0, 2));
            return (AtkPrmType)num;
        }
        catch
        {
            return AtkPrmType.Thrust;
        }
    }

    // DEFタイプをパースする
    static DefPrmType Parse_DefPrmType(string s)
    {
        // ""ならShoot
        if (string.IsNullOrEmpty(s)) { return DefPrmType.Shoot; }

        // 2文字以下はSHOOT
        if (!s.Substring(2, 1).Equals(" ")) { return DefPrmType.Shoot; }

        // Same "NN label" format, falling back to Shoot.
        int num;
        try
        {
            num = int.Parse(s.Substring(0, 2));
            return (DefPrmType)num;
        }
        catch
        {
            return DefPrmType.Shoot;
        }
    }

    // チアーレベルをパースする
    static SkillCheerLevel Parse_SkillCheerLevel(string s)
    {
        // ""ならNONEを返す
        if (string.IsNullOrEmpty(s)) { return SkillCheerLevel.None; }

        // Matching is exact and case-sensitive, so "e" or "SS" gives None.
        if (s.Equals("E")) { return SkillCheerLevel.E; }
        if (s.Equals("D")) { return SkillCheerLevel.D; }
        if (s.Equals("C")) { return SkillCheerLevel.C; }
        if (s.Equals("B")) { return SkillCheerLevel.B; }
        if (s.Equals("A")) { return SkillCheerLevel.A; }
        if (s.Equals("S")) { return SkillCheerLevel.S; }

        return SkillCheerLevel.None;
    }

    // アートポイントレベルをパースする
    static SkillArtPoint Parse_SkillArtPoint(string s)
    {
        // ""ならNONEを返す
        if (string.IsNullOrEmpty(s)) { return SkillArtPoint.None; }

        // As with the cheer level, only the single uppercase letters E, D, C, B, A and S are
        // recognised; anything else is None.
        if (s.Equals("E")) { return SkillArtPoint.E; }
        if (s.Equals("D")) { return SkillArtPoint.D; }
        if (s.Equals("C")) { return SkillArtPoint.C; }
        if (s.Equals("B")) { return SkillArtPoint.B; }
        if (s.Equals("A")) { return SkillArtPoint.A; }
        if (s.Equals("S")) { return SkillArtPoint.S; }

        return SkillArtPoint.None;
    }

    /*
	 * 登録されている技の数を取得する
	 */
    public int GetSkillNum()
    {
        // Counts only skills registered from ○ rows of SkillParam; reversal entries are not
        // included.
        return skillInfoList.Count;
    }

    /*
	 * 正当なスキルIDかどうかを返す
	 */
    public bool IsValidSkillID(SkillID skill_id)
    {
        // Gives the same answer as checking GetSkillInfo for a non-null result.
        if (skillInfoList.ContainsKey(skill_id))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /*
	 * スキルIDからスキル情報に引く
	 */
    public SkillInfo GetSkillInfo(SkillID skill_id)
    {
        // Unknown ids return null instead of throwing, so callers must check the result.
        if (!skillInfoList.ContainsKey(skill_id))
        {
            return null;
        }
        return skillInfoList[skill_id];
    }

    /*
	 * リバーサルスキル用のスキルインフォを取得する
	 */
    public SkillInfo GetReversalSkillInfo(ReversalSkillEnum skill_id)
    {
        // Indices outside 0 to ReversalSkillEnum.MAX - 1 return null; inside that range the lookup
        // needs the reversal table to have a row at that position.
        if ((int)skill_id < 0) { return null; }
        if ((int)skill_id >= (int)ReversalSkillEnum.MAX) { return null; }
        return skillInfoList_Reversal[(int)skill_id];
    }

    // スキルエディタからもらってきた設定すべき変数群の値を
    // スキルデータにセットする
    // 実際にスキュルがアタッチされたタイミングで使用
    public void ApplySkillParam(SkillData sd, SkillID skill_id)
    {
        // An unknown skill id leaves sd unchanged, with no error.
        SkillInfo info = GetSkillInfo(skill_id);

        if (info == null) { return; }

        for (int i = 0; i < 2; i++)
        {
            // Names are copied element by element into sd's own array for the two language
            // indices, so sd.skillName must already have at least two slots.
            sd.skillName[i] = info.skillName[i];
        }
        sd.skillType = info.skillType;
        sd.filteringType = info.filteringType;
        sd.winningTechDispType = info.winningTechDispType;
        sd.atkPrmType_Main = info.atkPrmType_Main;
        sd.atkPrmType_Sub = info.atkPrmType_Sub;
        sd.defPrmType_Main = info.defPrmType_Main;
        sd.defPrmType_Sub = info.defPrmType_Sub;

        // 攻撃力ここから
        sd.atkPow_HP = info.atkPow_HP;
        sd.atkPow_SP = info.atkPow_SP;
        sd.atkPow_BP = info.atkPow_BP;
        sd.atkPow_Neck = info.atkPow_Neck;
        sd.atkPow_Arm = info.atkPow_Arm;
        sd.atkPow_Waist = info.atkPow_Waist;
        sd.atkPow_Leg = info.atkPow_Leg;

        // 自滅ダメージここから
        sd.suicideDamage_HP = info.suicideDamage_HP;
        sd.suicideDamage_SP = info.suicideDamage_SP;
        sd.suicideDamage_Neck = info.suicideDamage_Neck;
        sd.suicideDamage_Arm = info.suicideDamage_Arm;
        sd.suicideDamage_Waist = info.suicideDamage_Waist;
        sd.suicideDamage_Leg = info.suicideDamage_Leg;

        sd.bleedingRate = info.bleedingRate;
        sd.ropeEscapeDir = info.ropeEscapeDir;

        // flags is assigned, not ORed, so any flag bits sd held before are replaced.
        sd.flags = info.flags;

        sd.artPoint = info.artPoint;
        sd.cheerLevel = info.cheerLevel;
        sd.reversalSkillType = info.reversalSkillType;
        sd.reversalRateType = info.reversalRateType;
        // dlcNum, basicSkillID, idxStr, anmBankType, sortingOrder and unlockedInStoryMode are not
        // copied and stay only on the SkillInfo.
        sd.primarySkillStrength = info.primarySkillStrength;
    }

    /*
	 * 指定スロットのスキル順番を表現する値を評価して、
	 * ソートし終わった時点で昇順に番号を詰める
	 */
    public void ArrangeSortingOrder(SkillSlotEnum skill_slot)
    {
        // The two lists run in parallel: skill_id_list[i] is the skill whose rank key is
        // order_list[i].
        List<int> skill_id_list = new List<int>();
        List<int> order_list = new List<int>();

        // 指定スロットで使用なら、ソートリストに追加
        foreach (var skill_id in skillIDList)
        {
            var info = skillInfoList[skill_id];
            int order = info.sortingOrder[(int)skill_slot];
            // 1以上はスロットに入ったスキル、空技はボタン監視のために特殊な値が入っていて、
            // それが1なら対象に含める
            if ((int)skill_id == 0)
            {
                // Skill 0 joins only when its stored value is exactly 1, and it always uses key 0,
                // below every other member's positive key.
                if (order == 1)
                {
                    skill_id_list.Add(0);
                    order_list.Add(0);
                }
            }
            else
            {
                // Other skills join when their value is positive; zero or negative values mean the
                // skill is not in this slot and are left as they are.
                if (order > 0)
                {
                    skill_id_list.Add((int)skill_id);
                    order_list.Add(order);
                }
            }
        }

        // With no member skills nothing is renumbered.
        if (skill_id_list.Count == 0) { return; }

        // リストが1個しかなかったら、ソートは不要
        if (skill_id_list.Count == 1)
        {
            // A single member gets rank 1 directly.
            SkillInfo info = skillInfoList[(SkillID)skill_id_list[0]];
            info.sortingOrder[(int)skill_slot] = 1;
            return;
        }

        // ソート対象のリストを作る
        int[] skill_id_arr = skill_id_list.ToArray();
        // Both arrays are handed to Misc.QuickSort_Int over indices 0 to Count - 1; the
        // renumbering below reads only skill_id_arr, so its order after that call decides the
        // final ranks.
        int[] order_arr = order_list.ToArray();

        // クイックソートする
        Misc.QuickSort_Int(order_arr, skill_id_arr, 0, 0, skill_id_list.Count - 1);

        // ソート終了後、値を1からの差分に変更する
        for (int i = 0; i < skill_id_list.Count; i++)
        {
            // Ranks are rewritten as position + 1, so three members whose ids come back as 12, 5,
            // 7 get 1, 2, 3 however far apart their original keys were.
            SkillInfo info = skillInfoList[(SkillID)skill_id_arr[i]];
            int order = i + 1;
            info.sortingOrder[(int)skill_slot] = order;
        }

        return;
    }


    public static string GetSkillFilterName(SkillFilteringType ftype)
    {
        SaveData sd = SaveData.inst;
        // The language setting picks the row (0 Japanese labels, 1 English) and the filter type
        // picks the column, so language must be 0 or 1 and ftype 0 to 40, each row listing its 41
        // labels in SkillFilteringType order.
        int lan = (int)sd.optionSettings.language;
        return SkillFilterName[lan, (int)ftype];
    }

    /// <summary>
    /// 　スキルがストーリーモードでアンロック済みかどうかを返す
    /// </summary>
    /// <param name="skill_id"></param>
    /// <param name="phase"></param>
    /// <returns></returns>
    public bool IsUnlockedInStoryMode(SkillID skill_id, int phase)
    {
        // BTBでは不要なのでいつでもOKを返しておく
        return true;
    }

    // 技フィルタのラベルを日英で切り分ける
    static string[,] SkillFilterName = new string[,]
    { 
        {
            "パンチ",       // SkillFilteringType.Punch                 = 0,
            "チョップ",     // SkillFilteringType.Chop                  = 1,
            "エルボー",     // SkillFilteringType.Elbow                 = 2,
            "ラリアット",   // SkillFilteringType.Lariat                = 3,
            "張り手",       // SkillFilteringType.Palm                  = 4,
	        "キック",       // SkillFilteringType.Kick                  = 5,
	        "ヘッドバット", // SkillFilteringType.Headbutt              = 6,
	        "タックル",     // SkillFilteringType.Tackle                = 7,
	        "ブレーンバスター", // SkillFilteringType.Brainbuster           = 8,
	        "後頭部叩きつけ",   // SkillFilteringType.RearBlowToHead        = 9,
	        "フェイスバスター", // SkillFilteringType.Facebuster            = 10,
	        "カッター", // SkillFilteringType.Cutter                = 11,
	        "チョークスラム",   // SkillFilteringType.Chokeslam	            = 12,
	        "ネックブリーカー", // SkillFilteringType.Neckbreaker           = 13,
	        "スパインバスター", // SkillFilteringType.Spinebuster           = 14,
	        "胴体叩きつけ", // SkillFilteringType.PoundingBody          = 15,
	        "ＤＤＴ",       // SkillFilteringType.DDT                   = 16,
	        "スープレックス",   // SkillFilteringType.Suplex                = 17,
	        "パイルドライバー", // SkillFilteringType.Piledriver            = 18,
            "パワーボム",   // SkillFilteringType.Powerbomb             = 19,
            "首関節技",     // SkillFilteringType.NeckLock              = 20,
	        "腕関節技",     // SkillFilteringType.Armlock               = 21,
	        "足関節技",     // SkillFilteringType.Leglock               = 22,
	        "複合関節技",   // SkillFilteringType.MultipleJointLock     = 23,
	        "首絞め技",     // SkillFilteringType.Chokehold             = 24,
	        "クロー",       // SkillFilteringType.Claw                  = 25,
	        "バックブリーカー", // SkillFilteringType.Backbreaker           = 26,
	        "ストレッチ",   // SkillFilteringType.Stretch               = 27,
	        "丸め込み技",   // SkillFilteringType.Pin                   = 28,
	        "セントーン",   // SkillFilteringType.Senton                = 29,
            "ボディプレス", // SkillFilteringType.BodyPress             = 30,
            "ボディアタック",   // SkillFilteringType.BodyBlow              = 31,
	        "ホイップ",     // SkillFilteringType.Clothesline           = 32,
            "反則技",       // SkillFilteringType.Illegal               = 33,
            "ラフ攻撃",     // SkillFilteringType.Rough                 = 34,
	        "フォール",     // SkillFilteringType.Fall                  = 35,
	        "エンターテイメント",   // SkillFilteringType.Entertainment         = 36,
	        "ポジションチェンジ",   // SkillFilteringType.PositionChange        = 37,
	        "その他",       // SkillFilteringType.Others                = 38,
	        "パフォーマンス",   // SkillFilteringType.Performance           = 39,
	        "クラフト"      // SkillFilteringType.Craft                 = 40,
        },
        {
            "Punch",
            "Chop",
            "Elbow",
            "Lariat",
            "Palm",
            "Kick",
            "Headbutt",
            "Tackle",
            "Brainbuster",
            "Rear Blow to Head",
            "Facebuster",
            "Cutter",
            "Chokeslam",
            "Neckbreaker",
            "Spinebuster",
            "Pounding Body",
            "DDT",
            "Suplex",
            "Piledriver",
            "Powerbomb",
            "Neck Lock",
            "Armlock",
            "Leglock",
            "Multiple Joint Lock",
            "Chokehold",
            "Claw",
            "Backbreaker",
            "Stretch",
            "Pin",
            "Senton",
            "Body Press",
            "Body Blow",
            "Clothesline",
            "Illegal",
            "Rough",
            "Fall",
            "Entertainment",
            "Position Change",
            "Other",
            "Performance",
            "Craft"
        }
    };
}
