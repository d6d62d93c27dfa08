/*
 * Builds every skill record at startup and serves them by animation index or by skill ID. Awake
 * loads the packed "fprwaza" resource, whose header gives a byte offset to each record, and
 * ParseRSFData turns each record into a SkillData. SkillInfoManager supplies per-skill values that
 * are applied on top of the parsed records. Records are grouped per SkillID into skillAnmDataTbl,
 * and separate "fpw_" files are loaded for IDs at or above FPKIT_01. Finally, some part textures
 * are rewritten for a few skills. FormDataMan.inst and SkillInfoManager.inst must be ready before
 * Awake runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Threading;

public class SkillDataMan : MonoBehaviour
{
    /// <summary>
    /// Base animation index that GetSkillData_Standard adds to a BasicSkillEnum value.
    /// </summary>
    public const SkillAnmEnum BasicSkillAnmTop = SkillAnmEnum.BasicAnmTop;

    /// <summary>
    /// Set in Awake; if several instances wake, the last one set wins.
    /// </summary>
    public static SkillDataMan inst;
    /// <summary>
    /// Indexed by SkillAnmEnum value. A slot stays null when the packed header points past the end
    /// of the data.
    /// </summary>
    SkillData[] skillData;
    /// <summary>
    /// Keyed by the int value of a SkillID. Each value holds that skill's records in animation-file
    /// order.
    /// </summary>
    Dictionary<int, SkillData[]> skillAnmDataTbl = new Dictionary<int, SkillData[]>();

    /// <summary>
    /// Both loaders must run before the Modify_ calls. The chair pass reads skillData, and the
    /// brass-knuckle pass reads skillAnmDataTbl.
    /// </summary>
    void Awake()
    {
        inst = this;

        this.skillData = new SkillData[SkillIdxTbl.FpwTermNum];

        this.LoadPackedSkillData();
        this.LoadAdditionalAnimationData();

        Modify_ChairsIllusion(SkillAnmEnum.ChairsIllusion);
        Modify_ChairsIllusion(SkillAnmEnum.Reversal_ChairsIllusion);
        Modify_BrassKnacklePunch();
    }

    /// <summary>
    /// The parsed objects keep values read from the bytes, not the asset itself, so the asset is
    /// unloaded right after parsing.
    /// </summary>
    void LoadPackedSkillData()
    {
        string fn = "fprwaza";

        float start_t = Time.realtimeSinceStartup;

        TextAsset resData = Resources.Load(fn) as TextAsset;
        this._loadPackedSkillData(resData.bytes);
        Resources.UnloadAsset(resData);

        float t = Time.realtimeSinceStartup - start_t;
    }
    /// <summary>
    /// The data starts with a table of 8-byte entries, one per record, and only the first four
    /// bytes of each entry are read. The second loop groups consecutive records per skill for every
    /// valid ID below FPKIT_01 that has an animation bank.
    /// </summary>
    void _loadPackedSkillData(System.Object o)
    {
        byte[] data = o as byte[];
        for (int i = 0; i < SkillIdxTbl.FpwTermNum; ++i)
        {
            // ファイルオフセットテーブルに読み進む
            int offs = i * 8;
            // Little-endian 32-bit offset. For example, bytes 10 02 00 00 give 0x210, which is
            // 528.
            int dataOffs = (int)data[offs]
                | (int)data[offs + 1] << 8
                | (int)data[offs + 2] << 16
                | (int)data[offs + 3] << 24;

            // The first offset past the end stops the loop, so every later slot in skillData stays
            // null.
            if (dataOffs >= data.Length)
                break;

            this.skillData[i] = ParseRSFData(data, dataOffs, i);

            // Only indices below FpwHeaderTermNum are mapped back to a skill ID and get its
            // parameters applied.
            if (i < SkillIdxTbl.FpwHeaderTermNum)
            {
                SkillID skill_id = AnmIDToSkillID((SkillAnmEnum)i);
                if (SkillInfoManager.inst.IsValidSkillID(skill_id))
                    SkillInfoManager.inst.ApplySkillParam(this.skillData[i], skill_id);
            }
        }

        for (int i = 0; i < (int)SkillID.FPKIT_01; ++i)
        {
            if (!SkillInfoManager.inst.IsValidSkillID((SkillID)i))
                continue;
            SkillInfo info = SkillInfoManager.inst.GetSkillInfo((SkillID)i);
            if (info.anmBankType == Wmt_AnimeDataBank.Nothing)
                continue;

            int anm_num = AnmBankData.GetAnmFileNum(info.anmBankType);
            SkillAnmEnum anm_head_idx = SkillIdxTbl.SkillIDToAnmIDTbl[i];
            SkillData[] skill_data = new SkillData[anm_num];
            // The skill's files are taken as consecutive records starting at its head index. For
            // example, a head of 100 with 3 files gives records 100, 101 and 102.
            for (int j = 0; j < anm_num; ++j)
                skill_data[j] = this.skillData[(int)anm_head_idx + j];
            // Dictionary.Add throws on a duplicate key. The keys here stay below FPKIT_01, and
            // LoadAdditionalAnimationData only adds keys at or above it.
            this.skillAnmDataTbl.Add(i, skill_data);
        }
    }
    /// <summary>
    /// Loads one resource per animation file for each skill at or above FPKIT_01. The name gains a
    /// file suffix only when there are two or more files. For example, ID 5000 with two files loads
    /// fpw_5000_0 and fpw_5000_1.
    /// </summary>
    void LoadAdditionalAnimationData()
    {
        foreach (KeyValuePair<SkillID, SkillInfo> item in SkillInfoManager.inst.skillInfoList)
        {
            if ((int)item.Key < (int)SkillID.FPKIT_01)
                continue;

            SkillID skill_id = item.Key;
            SkillInfo info = SkillInfoManager.inst.GetSkillInfo(skill_id);

            int anm_num = AnmBankData.GetAnmFileNum(info.anmBankType);
            SkillData[] skill_data = new SkillData[anm_num];
            for (int i = 0; i < anm_num; ++i)
            {
                string fn = "fpw_" + ((int)item.Key).ToString();
                if (anm_num >= 2)
                    fn += "_" + i.ToString("D1");
                SkillData load_skill_data = this.LoadRSFFile(fn);
                SkillInfoManager.inst.ApplySkillParam(load_skill_data, skill_id);
                skill_data[i] = load_skill_data;
            }
            this.skillAnmDataTbl.Add((int)item.Key, skill_data);
        }
    }

    /// <summary>
    /// Parses a single record from offset 0. A missing asset makes Resources.Load return null, and
    /// that error, like any other exception, is caught and turned into a null result.
    /// </summary>
    SkillData LoadRSFFile(string fn)
    {
        try
        {
            TextAsset resData = Resources.Load("WrestlerAnimation/" + fn) as TextAsset;
            byte[] data = resData.bytes;
            return ParseRSFData(data, 0);
        }
        catch
        {
            return null;
        }
    }
    /// <summary>
    /// A coroutine that polls the load every frame, then parses on a worker thread. It waits until
    /// that thread has finished and only then passes the result to the callback.
    /// </summary>
    IEnumerator LoadASyncRSFFile(string fn, Action<SkillData> callback)
    {
        string assetName = "WrestlerAnimation/" + fn;
        ResourceRequest resReq = Resources.LoadAsync(assetName);
        while (!resReq.isDone)
        {
            yield return new WaitForSeconds(0.0f);
        }

        TextAsset bin_data = resReq.asset as TextAsset;

        ParseRSFDataArg arg = new ParseRSFDataArg();
        arg.d = bin_data.bytes;
        arg.top = 0;
        arg.idx = 0;
        ParameterizedThreadStart param = new ParameterizedThreadStart(this._parseRSFData);
        Thread t = new Thread(param);
        t.Start(arg);
        while (t.IsAlive)
        {
            yield return new WaitForSeconds(0.0f);
        }

        callback(arg.skillData);
        yield break;
    }

    /// <summary>
    /// Carries the input bytes to the worker thread and its result back. skillData is read only
    /// after the thread has ended.
    /// </summary>
    class ParseRSFDataArg
    {
        public byte[] d;
        public int top;
        public int idx;
        public SkillData skillData;
    }
    public void _parseRSFData(System.Object o)
    {
        ParseRSFDataArg arg = o as ParseRSFDataArg;
        arg.skillData = ParseRSFData(arg.d, arg.top, arg.idx);
    }
    /// <summary>
    /// Reads one record sequentially from top. The header is 64 bytes: 10 skipped bytes, the skill
    /// values, then the 16 animation-table bytes. Each animation then has a 12-byte header followed
    /// by 12 bytes per form. For example, 2 animations of 3 and 5 forms take 64 + 24 + 96 = 184
    /// bytes.
    /// </summary>
    public SkillData ParseRSFData(byte[] d, int top, int idx = 0)
    {
        SkillData skillData = new SkillData();

        int ofs = top;

        // ユニークNo
        ofs++;
        ofs++;
        // 予約
        ofs++;
        ofs++;
        ofs++;
        ofs++;
        ofs++;
        ofs++;
        // エディタでのバージョン管理用のもの
        ofs++;
        ofs++;
        // 逆入れ技タイプ
        skillData.reversalSkillType = d[ofs++];
        skillData.reversalRateType = d[ofs++];

        // The angle is stored halved, so a byte of 45 gives 90.0.
        float atk_col_ang = d[ofs++] * 2.0f;

        // 予約
        ofs++;

        // 決め技の表示
        byte flags = d[ofs++];
        // The low nibble is the finisher display and the high nibble is the art point. For
        // example, 0x32 gives 2 and 3.
        skillData.winningTechDispType = (WinningTechDispType)(flags & 0xF);
        skillData.artPoint = (SkillArtPoint)((flags >> 4) & 0xF);

        flags = d[ofs++];
        skillData.cheerLevel = (SkillCheerLevel)(flags & 0xF);
        // Bits 4–6 hold the cheer type, and bit 7 sets the Sexual flag.
        skillData.cheerType = (CheerType)((flags >> 4) & 0x7);
        if ((flags & 0x80) != 0)
            skillData.flags |= SkillData.SkillFlags.Sexual;

        skillData.anmType = (SkillAnmTypeEnum)d[ofs++];

        skillData.comboAnmPosMdf = (SkillData.ComboAnmPosMdfType)d[ofs++];

        // 技のパワー
        skillData.atkPow_HP = d[ofs++];
        skillData.atkPow_SP = d[ofs++];
        skillData.atkPow_Neck = d[ofs++];
        skillData.atkPow_Arm = d[ofs++];
        skillData.atkPow_Waist = d[ofs++];
        skillData.atkPow_Leg = d[ofs++];
        skillData.atkPow_BP = d[ofs++];
        flags = d[ofs++];
        // One byte serves two fields: values under 50 are a bleeding rate, and higher values are a
        // loop count plus 50. For example, 53 gives 3 loops and no bleeding.
        if (flags < 50)
        {
            skillData.bleedingRate = flags;
            skillData.anmLoopTimes = 0;
        }
        else
        {
            skillData.bleedingRate = 0;
            skillData.anmLoopTimes = flags - 50;
        }

        flags = d[ofs++];
        skillData.atkPrmType_Main = (AtkPrmType)((flags & 0xF0) >> 4);
        skillData.atkPrmType_Sub = (AtkPrmType)(flags & 0x0F);

        flags = d[ofs++];
        skillData.defPrmType_Main = (DefPrmType)((flags & 0xF0) >> 4);
        skillData.defPrmType_Sub = (DefPrmType)(flags & 0x0F);

        // Only the low four bits are read, one injury modifier per bit.
        flags = d[ofs++];
        if ((flags & 0x01) != 0)
            skillData.flags |= SkillData.SkillFlags.InjuryAtkMdf_Leg;
        if ((flags & 0x02) != 0)
            skillData.flags |= SkillData.SkillFlags.InjuryAtkMdf_Waist;
        if ((flags & 0x04) != 0)
            skillData.flags |= SkillData.SkillFlags.InjuryAtkMdf_Arm;
        if ((flags & 0x08) != 0)
            skillData.flags |= SkillData.SkillFlags.InjuryAtkMdf_Neck;

        skillData.suicideDamage_HP = d[ofs++];
        skillData.suicideDamage_SP = d[ofs++];
        skillData.suicideDamage_Neck = d[ofs++];
        skillData.suicideDamage_Arm = d[ofs++];
        skillData.suicideDamage_Waist = d[ofs++];
        skillData.suicideDamage_Leg = d[ofs++];

        // This OR comes after the earlier bits were set, so it adds to them instead of replacing
        // them.
        skillData.flags |= (SkillData.SkillFlags)d[ofs++];

        // 当たり矩形左上
        sbyte atk_col_pos_x = (sbyte)d[ofs++];
        sbyte atk_col_pos_y = (sbyte)d[ofs++];
        Vector2 atk_col_pos = new Vector2(atk_col_pos_x, atk_col_pos_y);
        // 当たり矩形サイズ
        byte atk_col_size_x = d[ofs++];
        byte atk_col_size_y = d[ofs++];
        Vector2 atk_col_size = new Vector2(atk_col_size_x, atk_col_size_y);

        skillData.atkStartDist = d[ofs++];
        skillData.flyRangeDist = d[ofs++];
        skillData.flyFrm = d[ofs++];
        skillData.flyV0 = d[ofs++];
        skillData.flyStartY = d[ofs++];
        skillData.flyEndY = d[ofs++];

        skillData.skillType = (SkillTypeEnum)d[ofs++];
        flags = d[ofs++];
        skillData.hitDmgType_Single = flags & 0x0F;
        skillData.hitDmgType_Combo = (flags >> 4) & 0x0F;

        skillData.ropeEscapeDir = SkillData.RopeEscapeDirFlags.UL | SkillData.RopeEscapeDirFlags.UR
            | SkillData.RopeEscapeDirFlags.DL | SkillData.RopeEscapeDirFlags.DR;


        int[] _anmData = new int[SkillData.AnmDataMax];

        // These bytes are used only to count animations. The animation data that follows is read
        // in sequence, not looked up through them.
        for (int i = 0; i < SkillData.AnmDataMax; i++)
        {
            _anmData[i] = d[ofs++];
        }

        skillData.anmNum = SkillDataMan.GetAnmNum(_anmData);
        skillData.anmData = new WrestlerAnmData[skillData.anmNum];

        for (int i = 0; i < skillData.anmNum; i++)
        {
            skillData.anmData[i] = new WrestlerAnmData();
            WrestlerAnmData anmData = skillData.anmData[i];

            anmData.atkColAng = atk_col_ang;
            anmData.atkColPos = atk_col_pos;
            anmData.atkColSize = atk_col_size;

            anmData.formNum = d[ofs++];

            // FF:フォーム数を減らし、ループアニメ表示完了時にこの番号のフォームに戻る
            // FE:フォーム数を減らし、ループアニメ表示完了時リバース可能状態から再度リバース可能になるポイント
            anmData.loopReturnPoint = d[ofs++];

            // ループポイント設定時にループアニメ表示完了時に戻るフォームの番号
            anmData.loopReturnTo = d[ofs++];

            anmData.fallTiming = d[ofs++];

            // リング内で当たり判定したソースにDMを適用する処理に影響
            anmData.terrainColType = (WrestlerAnmData.TerrainColTypeEnum)d[ofs++];

            // 全域当たった時のhitエフェクト用（0xFFが設定されてるとエフェクト無いのかな？）
            anmData.hitSE = d[ofs++];

            anmData.cheerLevel = d[ofs++];

            // 予約
            ofs++;
            // 予約
            ofs++;
            // 予約
            ofs++;

            anmData.anmStartState = (WrestlerAnmData.AnmStartStateEnum)d[ofs++];
            anmData.anmEndState = (WrestlerAnmData.AnmEndStateEnum)d[ofs++];

            // formNum comes from one byte, so an animation holds at most 255 forms.
            anmData.formDispList = new FormDispInfo[anmData.formNum];
            for (int j = 0; j < anmData.formNum; j++)
            {
                anmData.formDispList[j] = new FormDispInfo();

                FormDispInfo formDispInfo = anmData.formDispList[j];

                // centerPos is a signed offset from the previous form, and CalcAbsoluteCenterPos
                // sums these offsets.
                sbyte cx = (sbyte)d[ofs + 0];
                sbyte cy = (sbyte)d[ofs + 1];

                // UXポジション
                formDispInfo.centerPos = new Vector2(cx, cy);

                // フォームDB番号
                formDispInfo.formIdx = (ushort)((d[ofs + 2] << 8) | d[ofs + 3]);
                int _idx = (ushort)((d[ofs + 2] << 8) | d[ofs + 3]);
                ofs += 2 + 2;
                // Needs FormDataMan.inst already loaded. The parts list is sized to that form's
                // partsNum.
                FormData _formData = FormDataMan.inst.GetFormData(_idx);
                formDispInfo.partsNum = _formData.partsNum;
                formDispInfo.formPartsList = new FormPartsData[_formData.partsNum];
                for (int k = 0; k < _formData.partsNum; k++)
                {
                    formDispInfo.formPartsList[k] = _formData.formPartsList[k].Clone();
                }

                // formオフセット
                cx = (sbyte)d[ofs + 0];
                cy = (sbyte)d[ofs + 1];

                // フォームオフセットXポジション
                formDispInfo.formOfsPos = new Vector2(cx * 2, cy * 2);
                ofs += 2;

                // 表示フレーム
                formDispInfo.dispFrm = d[ofs++];

                // 優先度
                byte disp_flags = d[ofs++];
                // The top two bits are formPri and bits 3–5 are ringPri; bits 0–2 are not read.
                formDispInfo.formPri = (disp_flags >> 6) & 0x3;
                formDispInfo.ringPri = (SpecialPriProcessEnum)((disp_flags >> 3) & 0x07);
                // This raw byte fills flag bits 0–7. The display-area bits and Flip_H are ORed in
                // from the next byte.
                formDispInfo.flags = (FormDispInfo.FormDispFlags)d[ofs++];

                // フォーム表示エリア指定
                flags = d[ofs++];
                if ((flags & 0x01) != 0)
                    formDispInfo.flags |= FormDispInfo.FormDispFlags.FormDispMode_InRing;
                if ((flags & 0x02) != 0)
                    formDispInfo.flags |= FormDispInfo.FormDispFlags.FormDispMode_OutOfRing;
                if ((flags & 0x04) != 0)
                    formDispInfo.flags |= FormDispInfo.FormDispFlags.Flip_H;

                // 左右反転
                formDispInfo.dir_LR = 0;
                if ((flags & 0x08) != 0)
                    formDispInfo.dir_LR = 1;

                // 上下反転
                formDispInfo.dir_UD = 0;
                if ((flags & 0x80) != 0)
                    formDispInfo.dir_UD = 1;

                // 高さ指定
                formDispInfo.altitude = (flags >> 4) & 0x7;

                // Bit 5 marks an independent priority group, and bits 3–4 hold the vibration
                // level.
                flags = d[ofs++];
                if ((flags & 0x20) != 0)
                    formDispInfo.flags |= FormDispInfo.FormDispFlags.IndependentPriGroup;

                // 溶け用
                formDispInfo.ringVibration = ((flags >> 3) & 0x3);

                // The low six bits are the SE id and the top two bits are its level. No byte is
                // read for effectID, which is set to -1.
                flags = d[ofs++];
                formDispInfo.seID = (MatchSEEnum)(flags & 0x3F);
                formDispInfo.seLevel = (flags >> 6) & 0x3;
                formDispInfo.effectID = -1;
            }
        }

        return skillData;
    }

    /// <summary>
    /// Walks every part of every form in one record and gives the chair texture to any part whose
    /// texKind is PartsTexEnum.Num.
    /// </summary>
    void Modify_ChairsIllusion(SkillAnmEnum anm_id)
    {
        SkillData skill_data = this.GetSkillData(anm_id);
        for (int i = 0; i < skill_data.anmNum; ++i)
        {
            WrestlerAnmData wrestler_anm_data = skill_data.anmData[i];
            for (int f = 0; f < wrestler_anm_data.formNum; ++f)
            {
                FormDispInfo form_disp_info = wrestler_anm_data.formDispList[f];
                for (int p = 0; p < form_disp_info.partsNum; ++p)
                {
                    FormPartsData form_parts = form_disp_info.formPartsList[p];
                    if (form_parts.texKind == PartsTexEnum.Num)
                        form_parts.texKind = PartsTexEnum.PrdItem_Chair;
                }
            }
        }
    }

    /// <summary>
    /// Performs the same replacement across every record of the skill. The dictionary indexer
    /// throws KeyNotFoundException if the skill was never loaded.
    /// </summary>
    void Modify_BrassKnacklePunch()
    {
        SkillData[] skill_data_list = this.skillAnmDataTbl[(int)SkillID.BrassKnacklePunch];

        for (int k = 0; k < skill_data_list.Length; ++k)
        {
            SkillData skill_data = skill_data_list[k];
            for (int i = 0; i < skill_data.anmNum; ++i)
            {
                WrestlerAnmData wrestler_anm_data = skill_data.anmData[i];
                for (int f = 0; f < wrestler_anm_data.formNum; ++f)
                {
                    FormDispInfo form_disp_info = wrestler_anm_data.formDispList[f];
                    for (int p = 0; p < form_disp_info.partsNum; ++p)
                    {
                        FormPartsData form_parts = form_disp_info.formPartsList[p];
                        if (form_parts.texKind == PartsTexEnum.Num)
                            form_parts.texKind = PartsTexEnum.PrdItem_BrassKnackle;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Out-of-range indices fall back to FPR_0000_RSF. The returned slot can still be null if
    /// loading stopped early.
    /// </summary>
    public SkillData GetSkillData(SkillAnmEnum anm_id)
    {
        if ((int)anm_id < 0 || (int)anm_id >= SkillIdxTbl.FpwTermNum)
            anm_id = SkillAnmEnum.FPR_0000_RSF;
        return this.skillData[(int)anm_id];
    }
    /// <summary>
    /// An unknown ID raises KeyNotFoundException, which is swallowed here, so callers get null.
    /// </summary>
    public SkillData[] GetSkillData(SkillID skill_id)
    {
        SkillData[] ret = null;
        try
        {
            ret = this.skillAnmDataTbl[(int)skill_id];
            return ret;
        }
        catch
        {
        }
        return null;
    }

    public SkillData GetSkillData_Standard(BasicSkillEnum skill_idx)
    {
        return this.GetSkillData((SkillAnmEnum)((int)SkillDataMan.BasicSkillAnmTop + (int)skill_idx));
    }

    /// <summary>
    /// Counts entries until one repeats its predecessor, and a first entry of 0 means no
    /// animations. For example, {5, 9, 14, 14, …} gives 3. The count never exceeds 16.
    /// </summary>
    static public int GetAnmNum(int[] a_ofs)
    {
        int anm_num = 0;
        if (a_ofs[0] == 0)
        {
            return 0;
        }
        else
        {
            anm_num = 1;
            for (int i = 1; i < 16; i++)
            {
                if (a_ofs[i - 1] == a_ofs[i])
                    break;
                anm_num++;
            }
        }
        return anm_num;

    }

    /// <summary>
    /// True only for the Striking, Shooting and RoughStriking skill types.
    /// </summary>
    static public bool IsS1Waza(SkillData w)
    {
        if (w.skillType == SkillTypeEnum.Striking || w.skillType == SkillTypeEnum.Shooting
            || w.skillType == SkillTypeEnum.RoughStriking)
            return true;
        return false;
    }

    /// <summary>
    /// Adds the frames of the first animation of the skill's first record to that record's flyFrm.
    /// For example, forms of 4, 4 and 6 frames with a flyFrm of 10 give 24. An unknown skill makes
    /// the lookup return null, and the indexing then throws.
    /// </summary>
    public int GetRunUpAndFlyAttackAnmFrm(SkillID skill_id)
    {
        SkillData[] skill_data_list = this.GetSkillData(skill_id);
        WrestlerAnmData anm_data = skill_data_list[0].anmData[0];

        int run_up_anm_frm = 0;
        for (int i = 0; i < anm_data.formNum; ++i)
            run_up_anm_frm += anm_data.formDispList[i].dispFrm;

        run_up_anm_frm += skill_data_list[0].flyFrm;

        return run_up_anm_frm;
    }

    /// <summary>
    /// Indices at or above 3875 map in order onto IDs from FPKIT_01, and indices from
    /// FpwHeaderTermNum up to that point return Empty. Otherwise the method finds the first head
    /// index above anm_id and returns the entry before it, which needs an ascending table. For
    /// example, heads 0, 3, 7 with an anm_id of 5 give skill 1.
    /// </summary>
    static public SkillID AnmIDToSkillID(SkillAnmEnum anm_id)
    {
        if ((int)anm_id >= 3875)
        {
            return (SkillID)((int)SkillID.FPKIT_01 + (int)anm_id - 3875);
        }

        if ((int)anm_id >= SkillIdxTbl.FpwHeaderTermNum)
            return SkillID.Empty;

        for (int i = 1; i < SkillIdxTbl.SkillIDToAnmIDTbl.Length; ++i)
        {
            if ((int)anm_id < (int)SkillIdxTbl.SkillIDToAnmIDTbl[i])
            {
                return (SkillID)(i - 1);
            }
        }
        return SkillID.Empty;
    }
}
