/*
 * Reads, writes and measures the binary skill file format (*.bytes) for the skill data held by the
 * Wmt_Data component found at Start. A file starts with a fixed header holding a version, a
 * 256-byte UTF-8 name field and the skill's scalar values. For each animation an animation record
 * follows, and for each of that animation's forms a placement record and that form's part records,
 * with each list's count stored ahead of its items. The Write*, Read* and GetSize* methods walk
 * this layout in the same field order, so a field added or moved on one side must change on all
 * three. The skill name moves through the shared field mSkillName: header reads set it, writes
 * take it from there, and a load passes it on to the file bank.
 */
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Windows.Forms;
using UnityEngine;
using Application = UnityEngine.Application;

/// <summary>
/// Unity component that exposes itself through the static Instance property once its Start has run.
/// </summary>
public class Wmt_PSkillDataIO : MonoBehaviour
{
    /// <summary>
    /// Supplies the skill that is saved or measured and receives loaded skills; it also resolves a
    /// placement's formIdx to the form whose parts are written and counted.
    /// </summary>
    Wmt_Data mData = null;      //外部データ参照用
    /// <summary>
    /// Receives the path, and in one load overload the name, of a file that has just been loaded.
    /// </summary>
    Wmt_FileBankList mFileBank = null;
    /// <summary>
    /// Name written into every header; each header read (ReadPSkill and ReadPSkillName) overwrites
    /// it, so merely reading a file changes what the next save writes.
    /// </summary>
    string mSkillName;

    /// <summary>
    /// Assigned only in Start, so Instance returns null until this component's Start has run.
    /// </summary>
    static Wmt_PSkillDataIO mInst;

    public static Wmt_PSkillDataIO Instance { 
        get { return( mInst ); }	
    }


    void Start()
    {
        mInst = this;

        // Both references come from GameObject.Find by object name and path; if either object is
        // absent, GetComponent is called on null and Start throws after mInst is already set.
        mData = GameObject.Find("Data").GetComponent<Wmt_Data>();
        mFileBank = GameObject.Find("FileBankList/FileBankList").GetComponent<Wmt_FileBankList>();

        // Default so that a save before any load or SetSkillName still has a non-empty name and
        // writes a file.
        mSkillName = "testName";
    }

    /// <summary>
    /// Lets the user pick a .bytes file in a Windows Forms dialog, parses it, records the path in
    /// the file bank and hands the skill to mData; cancelling leaves filePath empty and nothing
    /// changes.
    /// </summary>
    public void LoadPSkill()
    {
        var dialog = new OpenFileDialog();
        dialog.Filter = "新技ファイル(*.bytes)|*.bytes";
        string filePath = string.Empty;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            filePath = dialog.FileName;
        }
        dialog.Dispose();
        if (string.IsNullOrEmpty(filePath)) return;
        // FileMode.Open throws if the file is gone by now; ReadPSkill consumes the stream from its
        // start and also sets mSkillName as a side effect.
        FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
        BinaryReader br = new BinaryReader(fs);
        SkillData skill = ReadPSkill(br);
        // Unlike the path overload, this one does not store mSkillName in the bank's name entry.
        mFileBank.SetPathBank(filePath);
        mFileBank.SetFileName(filePath);
        mData.SetWazaData(skill);
        br.Close();
        fs.Dispose();
        fs.Close();
    }

    /// <summary>
    /// Loads a known path without a dialog; a path with no file returns silently and changes
    /// nothing.
    /// </summary>
    public void LoadPSkill(string path)
    {
        if (!File.Exists(path)) return;
        FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
        BinaryReader br = new BinaryReader(fs);
        SkillData skill = ReadPSkill(br);
        mData.SetWazaData(skill);
        // Has to follow ReadPSkill, which is what sets mSkillName to the name stored in this file;
        // the name is filed under the bank's current selection.
        mFileBank.SetFileNameBank(mFileBank.GetSelecting(), mSkillName);
        mFileBank.SetPathBank(path);
        br.Close();
        fs.Dispose();
        fs.Close();
    }

    /// <summary>
    /// Saves the skill currently held by mData to a path chosen in a dialog, using whatever
    /// mSkillName holds at that moment.
    /// </summary>
    public void SavePSkill()
    {
        var dialog = new SaveFileDialog();
        dialog.Filter = "新技ファイル(*.bytes)|*.bytes";
        string filePath = string.Empty;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            filePath = dialog.FileName;
        }
        dialog.Dispose();
        if (string.IsNullOrEmpty(filePath)) return;
        // FileMode.Create truncates an existing file; if mSkillName is empty, WritePSkill returns
        // before writing anything, so the file is left zero bytes long.
        FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
        BinaryWriter bw = new BinaryWriter(fs);
        SkillData skill = mData.GetWazaData();
        WritePSkill(bw, skill);
        bw.Close();
        fs.Dispose();
        fs.Close();
    }

    /// <summary>
    /// Saves to a fixed folder tree under Application.dataPath, creating each missing level in
    /// turn, with folderId as the file name; skillName goes into the header and stays in mSkillName
    /// afterwards.
    /// </summary>
    public void SavePSkill(string folderId,string skillName)
    {
        var path = Application.dataPath + Wmt_ToolSettingInfoDefine.path;
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        path += Wmt_ToolSettingInfoDefine.path2;
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        // Example: for folderId "12" the final path is Application.dataPath + path + path2 +
        // "/craft_data/12.bytes".
        path += "/craft_data";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        path = path + "/" + folderId + ".bytes";

        FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
        BinaryWriter bw = new BinaryWriter(fs);
        SkillData skill = mData.GetWazaData();
        // Has to come before WritePSkill, which takes the name from mSkillName rather than from a
        // parameter.
        SetSkillName(skillName);
        WritePSkill(bw, skill);
        bw.Close();
        fs.Dispose();
        fs.Close();
    }

    /// <summary>
    /// Returns the number of bytes the current mData skill adds up to in the write layout, without
    /// touching the disk.
    /// </summary>
    public ulong GetPSkillFileSize()
    {
        ulong size = 0;
        SkillData skill = mData.GetWazaData();
        size = GetSizePSkill(skill);

        return size;
    }

    //技名取得
    public string GetPSkillName(string path)
    {
        // Reads only the version and name field of the file at path; a missing file returns an
        // empty string and leaves mSkillName as it was.
        string name = string.Empty;

        if (!File.Exists(path)) return name;

        FileStream fs = new FileStream(path, FileMode.Open);
        BinaryReader br = new BinaryReader(fs);

        // ReadPSkillName stores the name in mSkillName instead of returning it, so this lookup
        // also replaces the name that the next save will write.
        ReadPSkillName(br);

        br.Close();
        fs.Dispose();
        fs.Close();

        name = mSkillName;
        return name;
    }

    /// <summary>
    /// Writes the header, then walks animations, placements and parts in nesting order; anmNum and
    /// formNum give the loop counts, and each placement's part count comes from the form definition
    /// in mData, not from the placement.
    /// </summary>
    void WritePSkill(BinaryWriter bw,SkillData _tskill)
    {
        // An empty or null name returns before even the version is written, so the stream is left
        // untouched.
        if (string.IsNullOrEmpty(mSkillName)) return;
        WritePSkill(bw, _tskill, mSkillName);
        for (int i = 0; i < _tskill.anmNum; i++)
        {
            WrestlerAnmData anim = _tskill.anmData[i];
            WriteAnimData(bw, anim);        //アニメデータ
            for (int j = 0; j < anim.formNum; j++)
            {
                FormDispInfo disp = anim.formDispList[j];
                FormData form = mData.GetFormData(disp.formIdx);
                // When mData has no form for formIdx, a count of 0 is written and the part loop is
                // skipped, so the reader, which loops by that same count, stays aligned.
                int partsCnt = (form != null) ? form.partsNum : 0;
                WriteFormDispData(bw, disp, partsCnt);  //フォーム配置
                for (int k = 0; k < partsCnt; k++)
                {
                    FormPartsData parts = form.formPartsList[k];
                    WritePartsData(bw, parts);      //パーツ情報
                }
            }
        }
    }

    /// <summary>
    /// Writes the header in the order ReadPSkill reads it; in the reader's terms it spans 416
    /// bytes: a 4-byte version, 256 name bytes and 39 four-byte values.
    /// </summary>
    void WritePSkill(BinaryWriter bw ,SkillData _waza,string name)
    {
        bw.Write(_waza.ver);                   //バージョン
        byte[] bytes = Encoding.UTF8.GetBytes(name);
        // The name field always takes 256 bytes: the UTF-8 bytes go to the front and the rest stay
        // zero. For example, "ABC" gives 3 bytes then 253 zeros. The UTF-8 form must be at most
        // 256 bytes, which is 85 three-byte characters.
        byte[] bytes2 = new byte[256];
        int i = 0;

        for ( i = 0; i < bytes.Length; i++)
        {
            bytes2[i] = bytes[i];
        }

        bw.Write(bytes2);      //技名
       
        // Enums are written as int, and flags as uint, so the reader can cast them back from
        // ReadInt32 and ReadUInt32 at the same 4-byte width.
        bw.Write((int)_waza.skillType);     //技タイプ
        bw.Write((int)_waza.anmType);       //アニメ種別
        bw.Write(_waza.anmNum);            //アニメ数		
        bw.Write((uint)_waza.flags);           //各種フラグ
        bw.Write((int)_waza.comboAnmPosMdf);    //コンボ時アニメ位置調整種別
        bw.Write(_waza.atkStartDist);      //攻撃開始距離
        bw.Write(_waza.hitDmgType_Single);      //被ダメ反応時のアニメ種別(単発カウンター時)
        bw.Write(_waza.hitDmgType_Combo);         //被ダメ反応時のアニメ種別(コンボカウンター時)

        bw.Write(_waza.atkPow_HP);         //攻撃力
        bw.Write(_waza.atkPow_SP);         //攻撃力
        bw.Write(_waza.atkPow_Neck);       //攻撃力
        bw.Write(_waza.atkPow_Arm);        //攻撃力
        bw.Write(_waza.atkPow_Waist);      //攻撃力
        bw.Write(_waza.atkPow_Leg);        //攻撃力
        bw.Write(_waza.atkPow_BP);         //攻撃力

        bw.Write((int)_waza.atkPrmType_Main);   //攻撃時パラメータ上昇タイプ(メイン)
        bw.Write((int)_waza.atkPrmType_Sub);    //攻撃時パラメータ上昇タイプ(副え)
        bw.Write((int)_waza.defPrmType_Main);   //防御時パラメータ上昇タイプ(メイン)
        bw.Write((int)_waza.defPrmType_Sub);    //防御時パラメータ上昇タイプ(副え)

        bw.Write(_waza.suicideDamage_HP);       //自傷ダメージ
        bw.Write(_waza.suicideDamage_SP);       //自傷ダメージ
        bw.Write(_waza.suicideDamage_Neck);     //自傷ダメージ
        bw.Write(_waza.suicideDamage_Arm);      //自傷ダメージ
        bw.Write(_waza.suicideDamage_Waist);    //自傷ダメージ
        bw.Write(_waza.suicideDamage_Leg);      //自傷ダメージ

        bw.Write(_waza.bleedingRate);       //確立で流血

        bw.Write(_waza.anmLoopTimes);     //アニメループ回数

        bw.Write(_waza.flyRangeDist);      //技毎の仕様距離

        bw.Write(_waza.flyFrm);            //滞空フレーム数
        bw.Write(_waza.flyV0);            //滞空　Y方向初速度
        bw.Write(_waza.flyStartY);         //滞空　Y方向開始位置
        bw.Write(_waza.flyEndY);           //滞空　Y方向終了位置
        bw.Write((int)_waza.winningTechDispType); //必勝技を持っているかどうか
        bw.Write((int)_waza.artPoint);          //得点
        bw.Write((int)_waza.cheerLevel);        //歓声レベル
        bw.Write((int)_waza.cheerType);         //観客タイプ
        bw.Write((int)_waza.ropeEscapeDir);       //ロープ脱出時の方向とか
        bw.Write(_waza.reversalSkillType); //返し技の種類
        bw.Write(_waza.reversalRateType);       //返し技の得意不得意
    }

    /// <summary>
    /// Writes one animation record of 14 four-byte values (56 bytes as read); formNum goes first
    /// because the reader uses it as the count of placement records that follow.
    /// </summary>
    void WriteAnimData(BinaryWriter bw, WrestlerAnmData _anm)
    {
        bw.Write(_anm.formNum);            //配置フォームの数
        bw.Write(_anm.loopReturnPoint);    //ループ戻り再生開始フレーム
        bw.Write(_anm.loopReturnTo);       //ループ戻り再生開始フレーム
        bw.Write(_anm.fallTiming);         //落とし判定がおきるフレーム

        bw.Write((int)_anm.terrainColType); //地形別ダメージ種別
        bw.Write(_anm.atkColPos.x);        //攻撃判定位置
        bw.Write(_anm.atkColPos.y);        //攻撃判定位置
        bw.Write(_anm.atkColSize.x);       //攻撃判定サイズ
        bw.Write(_anm.atkColSize.y);       //攻撃判定サイズ
        bw.Write(_anm.atkColAng);          //攻撃判定角度

        bw.Write(_anm.hitSE);          //ヒットSE

        bw.Write(_anm.cheerLevel);          //歓声レベル

        bw.Write((int)_anm.anmStartState);   //アニメ開始時の状態
        bw.Write((int)_anm.anmEndState);     //アニメ終了時の状態
    }

    /// <summary>
    /// Writes one placement record of 16 four-byte values (64 bytes as read); partsNum is the
    /// caller's count rather than a field of _disp, and the reader returns it through a ref
    /// parameter to size its part loop.
    /// </summary>
    void WriteFormDispData(BinaryWriter bw, FormDispInfo _disp, int partsNum)
    {
        bw.Write(_disp.centerPos.x);         //初期値
        bw.Write(_disp.centerPos.y);         //初期値
        bw.Write(_disp.formIdx);             //表示フォーム番号
        bw.Write(partsNum);              //回数
        bw.Write(_disp.formOfsPos.x);        //位置
        bw.Write(_disp.formOfsPos.y);        //位置
        bw.Write(_disp.dispFrm);             //継続フレーム数
        bw.Write(_disp.formPri);             //表示プライオリティ
        bw.Write((int)_disp.ringPri);           //リングプライオリティ処理
        bw.Write(_disp.dir_LR);              //左右反転するかどうか
        bw.Write(_disp.dir_UD);              //上下反転するかどうか
        bw.Write(_disp.altitude);            //表示高度
        bw.Write((int)_disp.seID);              //SE再生ID
        bw.Write(_disp.effectID);            //エフェクト再生ID
        bw.Write(_disp.ringVibration);       //リング振動値
        bw.Write((uint)_disp.flags);              //各種フラグ
    }

    /// <summary>
    /// Writes one part record: six leading values, ten position floats and five scale floats, 84
    /// bytes in all as read.
    /// </summary>
    void WritePartsData(BinaryWriter bw, FormPartsData _parts)
    {
        bw.Write((int)_parts.texKind);          //貼り付ける画像

        bw.Write(_parts.cellIdx);          //貼り付け画像のセル番号

        bw.Write((uint)_parts.flags);              //各種フラグ

        bw.Write(_parts.brightness);        //輝度値
        bw.Write(_parts.pri);               //パーツプライオリティ
        bw.Write(_parts.ang);               //回転角

        ////パーツ位置
        bw.Write(_parts.pos[1].x);
        bw.Write(_parts.pos[1].y);
        bw.Write(_parts.pos[2].x);
        bw.Write(_parts.pos[2].y);
        bw.Write(_parts.pos[3].x);
        bw.Write(_parts.pos[3].y);

        // Points are stored in the order 1, 2, 3, 0, 4; ReadPartsData and GetSizePartsData use the
        // same order, so changing it on one side swaps points when a file is loaded.
        bw.Write(_parts.pos[0].x);
        bw.Write(_parts.pos[0].y);

        bw.Write(_parts.pos[4].x);
        bw.Write(_parts.pos[4].y);


        //パーツ拡大率
        for (int i = 0; i < 5; i++)
        {
            // Scales are written in plain index order 0 to 4, unlike the positions.
            bw.Write(_parts.scale[i]);
        }
    }

    /// <summary>
    /// Rebuilds a SkillData from a stream positioned at the header, then pads the fixed-size arrays
    /// with blank entries. As a result all 16 animation slots, every placement slot and all 20 part
    /// slots per placement are non-null.
    /// </summary>
    SkillData ReadPSkill(BinaryReader br)
    {
        SkillData skill = new SkillData();

        ReadPSkill(br, skill);

        // Sixteen slots whatever anmNum says, so anmNum must be at most 16 for the loop below.
        skill.anmData = new WrestlerAnmData[16];
        int i = 0;
        for (i = 0; i < skill.anmNum; i++)
        {
            skill.anmData[i] = new WrestlerAnmData();
            WrestlerAnmData anim = skill.anmData[i];
            ReadAnimData(br, anim);                 //アニメデータ

            // Loaded animations get ListDataMax + 1 placement slots, while padding animations
            // built by NewAnimData get ListDataMax.
            anim.formDispList = new FormDispInfo[Wmt_AnimListConst.ListDataMax + 1];
            int j = 0;
            for (j = 0; j < anim.formNum; j++)
            {
                anim.formDispList[j] = new FormDispInfo();
                FormDispInfo disp = anim.formDispList[j];
                int  partsCnt = 0;
                // partsCnt comes from the placement record itself, which is the count the writer
                // emitted, so the part loop reads exactly the records that follow.
                ReadFormDispData(br, disp, ref partsCnt);      //フォーム配置
                disp.formPartsList = new FormPartsData[20];
                int k = 0;
                for (k = 0; k < partsCnt; k++)
                {
                    disp.formPartsList[k] = new FormPartsData();
                    ReadPartsData(br, disp.formPartsList[k]);   //パーツ情報
                }
                // k carries on from partsCnt, so only unused slots get blank parts; for example, 3
                // parts read leaves slots 3 to 19 as blanks with texKind Unknown.
                for (;k < 20; k++)
                {
                    disp.formPartsList[k] = NewFormPartsData(disp.formPartsList[k]);
                }
            }
            // Same carry-over for placements: slots from formNum up to ListDataMax are filled with
            // blank placements.
            for (; j < Wmt_AnimListConst.ListDataMax + 1; j++)
            {
               anim.formDispList[j] = NewFormDispData(anim.formDispList[j]);
            }
        }
        // i carries on from anmNum; with anmNum 2, slots 2 to 15 become padding animations.
        for (; i < 16; i++)
        {
            skill.anmData[i] = NewAnimData(skill.anmData[i]);
        }
        return skill;
    }

    /// <summary>
    /// Fills _waza from the header, reading each value at the width the writer used; the name field
    /// is always consumed as exactly 256 bytes, which keeps the values after it aligned.
    /// </summary>
    void ReadPSkill(BinaryReader br, SkillData _waza)
    {
        _waza.ver = br.ReadInt32();                    //バージョン

        byte[] bytes = new byte[256];

        for (int i = 0; i < 256; i++)
        {
            bytes[i] = br.ReadByte();
        }

        // All 256 bytes are decoded, so the zero bytes after the name stay in the string as NUL
        // characters.
        mSkillName = Encoding.UTF8.GetString(bytes);

        _waza.skillType = (SkillTypeEnum)br.ReadInt32();       //技タイプ
        _waza.anmType = (SkillAnmTypeEnum)br.ReadInt32();      //アニメ種別
        _waza.anmNum = br.ReadInt32();             //アニメ数		
        _waza.flags = (SkillData.SkillFlags)br.ReadUInt32();            //各種フラグ
        _waza.comboAnmPosMdf = (SkillData.ComboAnmPosMdfType)br.ReadInt32();       //コンボ時アニメ位置調整種別
        _waza.atkStartDist = br.ReadInt32();       //攻撃開始距離
        _waza.hitDmgType_Single = br.ReadInt32();       //被ダメ反応時のアニメ種別(単発カウンター時)
        _waza.hitDmgType_Combo = br.ReadInt32();          //被ダメ反応時のアニメ種別(コンボカウンター時)

        _waza.atkPow_HP = br.ReadInt32();          //攻撃力
        _waza.atkPow_SP = br.ReadInt32();          //攻撃力
        _waza.atkPow_Neck = br.ReadInt32();        //攻撃力
        _waza.atkPow_Arm = br.ReadInt32();         //攻撃力
        _waza.atkPow_Waist = br.ReadInt32();       //攻撃力
        _waza.atkPow_Leg = br.ReadInt32();         //攻撃力
        _waza.atkPow_BP = br.ReadInt32();         //攻撃力

        _waza.atkPrmType_Main = (AtkPrmType)br.ReadInt32();    //攻撃時パラメータ上昇タイプ(メイン)
        _waza.atkPrmType_Sub = (AtkPrmType)br.ReadInt32();     //攻撃時パラメータ上昇タイプ(副え)
        _waza.defPrmType_Main = (DefPrmType)br.ReadInt32();    //防御時パラメータ上昇タイプ(メイン)
        _waza.defPrmType_Sub = (DefPrmType)br.ReadInt32();     //防御時パラメータ上昇タイプ(副え)

        _waza.suicideDamage_HP = br.ReadInt32();        //自傷ダメージ
        _waza.suicideDamage_SP = br.ReadInt32();        //自傷ダメージ
        _waza.suicideDamage_Neck = br.ReadInt32();      //自傷ダメージ
        _waza.suicideDamage_Arm = br.ReadInt32();       //自傷ダメージ
        _waza.suicideDamage_Waist = br.ReadInt32();     //自傷ダメージ
        _waza.suicideDamage_Leg = br.ReadInt32();       //自傷ダメージ

        _waza.bleedingRate = br.ReadInt32();      //確立で流血

        _waza.anmLoopTimes = br.ReadInt32();     //アニメループ回数

        _waza.flyRangeDist = br.ReadInt32();      //技毎の仕様距離

        _waza.flyFrm = br.ReadInt32();            //滞空フレーム数
        _waza.flyV0 = br.ReadInt32();            //滞空　Y方向初速度
        _waza.flyStartY = br.ReadSingle();         //滞空　Y方向開始位置
        _waza.flyEndY = br.ReadSingle();           //滞空　Y方向終了位置
        _waza.winningTechDispType = (WinningTechDispType)br.ReadInt32(); //必勝技を持っているかどうか
        _waza.artPoint = (SkillArtPoint)br.ReadInt32();           //得点
        _waza.cheerLevel = (SkillCheerLevel)br.ReadInt32();       //歓声レベル
        _waza.cheerType = (CheerType)br.ReadInt32();           //観客タイプ
        _waza.ropeEscapeDir = (SkillData.RopeEscapeDirFlags)br.ReadUInt32();      //ロープ脱出時の方向とか
        _waza.reversalSkillType = br.ReadInt32(); //返し技の種類
        _waza.reversalRateType = br.ReadInt32();       //返し技の得意不得意
    }

    /// <summary>
    /// Reads the animation record in writer order; formNum becomes ReadPSkill's loop count for this
    /// animation's placements.
    /// </summary>
    void ReadAnimData(BinaryReader br, WrestlerAnmData _anm)
    {
        _anm.formNum = br.ReadInt32();            //配置フォームの数
        _anm.loopReturnPoint = br.ReadInt32();    //ループ戻り再生開始フレーム
        _anm.loopReturnTo = br.ReadInt32();       //ループ戻り再生開始フレーム
        _anm.fallTiming = br.ReadInt32();         //落とし判定がおきるフレーム

        _anm.terrainColType = (WrestlerAnmData.TerrainColTypeEnum)br.ReadInt32();  //地形別ダメージ種別
        _anm.atkColPos.x = br.ReadSingle();        //攻撃判定位置
        _anm.atkColPos.y = br.ReadSingle();        //攻撃判定位置
        _anm.atkColSize.x = br.ReadSingle();       //攻撃判定サイズ
        _anm.atkColSize.y = br.ReadSingle();       //攻撃判定サイズ
        _anm.atkColAng = br.ReadSingle();          //攻撃判定角度
        _anm.hitSE = br.ReadInt32();           //ヒットSE
        _anm.cheerLevel = br.ReadInt32();           //歓声レベル
        _anm.anmStartState = (WrestlerAnmData.AnmStartStateEnum)br.ReadInt32();      //アニメ開始時の状態
        _anm.anmEndState = (WrestlerAnmData.AnmEndStateEnum)br.ReadInt32();      //アニメ終了時の状態
    }

    /// <summary>
    /// Reads a placement record; the part count goes back through partsNum and is not kept on
    /// _disp.
    /// </summary>
    void ReadFormDispData(BinaryReader br, FormDispInfo _disp, ref int partsNum)
    {
        _disp.centerPos.x = br.ReadSingle();             //初期値
        _disp.centerPos.y = br.ReadSingle();             //初期値
        _disp.formIdx = br.ReadInt32();                    //表示フォーム番号
        partsNum = br.ReadInt32();                     //回数
        _disp.formOfsPos.x = br.ReadSingle();            //位置
        _disp.formOfsPos.y = br.ReadSingle();            //位置
        _disp.dispFrm = br.ReadInt32();                    //継続フレーム数
        _disp.formPri = br.ReadInt32();                    //表示プライオリティ
        _disp.ringPri = (SpecialPriProcessEnum)br.ReadInt32();                 //リングプライオリティ処理
        _disp.dir_LR = br.ReadInt32();                     //左右反転するかどうか
        _disp.dir_UD = br.ReadInt32();                     //上下反転するかどうか
        _disp.altitude = br.ReadInt32();                   //表示高度
        _disp.seID = (MatchSEEnum)br.ReadInt32();                 //SE再生ID
        _disp.effectID = br.ReadInt32();                   //エフェクト再生ID
        _disp.ringVibration = br.ReadInt32();                  //リング振動値
        _disp.flags = (FormDispInfo.FormDispFlags)br.ReadUInt32();                     //各種フラグ
    }

    /// <summary>
    /// Reads a part record into an existing FormPartsData, assigning only elements of pos and
    /// scale, so both must already hold at least five entries when the object is constructed.
    /// </summary>
    void ReadPartsData(BinaryReader br, FormPartsData _parts)
    {
        _parts.texKind = (PartsTexEnum)br.ReadInt32();         //貼り付ける画像

        _parts.cellIdx = br.ReadInt32();         //貼り付け画像のセル番号

        _parts.flags = (FormPartsData.FormPartsFlags)br.ReadUInt32();             //各種フラグ

        _parts.brightness = br.ReadInt32();      //輝度値
        _parts.pri = br.ReadInt32();             //パーツプライオリティ
        _parts.ang = br.ReadSingle();            //回転角

        ////パーツ位置
        _parts.pos[1].x = br.ReadSingle();
        _parts.pos[1].y = br.ReadSingle();
        _parts.pos[2].x = br.ReadSingle();
        _parts.pos[2].y = br.ReadSingle();
        _parts.pos[3].x = br.ReadSingle();
        _parts.pos[3].y = br.ReadSingle();

        // Point 0 comes after points 1 to 3 here, to match the write order.
        _parts.pos[0].x = br.ReadSingle();
        _parts.pos[0].y = br.ReadSingle();

        _parts.pos[4].x = br.ReadSingle();
        _parts.pos[4].y = br.ReadSingle();

        ////パーツ拡大率
        for (int i = 0; i < 5; i++)
        {
            _parts.scale[i] = br.ReadSingle();
        }
    }

    /// <summary>
    /// Reads only the version and the 256-byte name field, stopping the stream right after the
    /// name; the decoded name is stored in mSkillName.
    /// </summary>
    void ReadPSkillName(BinaryReader br)
    {
        // Read only to move the stream past the 4 version bytes.
        int ver = br.ReadInt32();                    //バージョン

        byte[] bytes = new byte[256];

        for (int i = 0; i < 256; i++)
        {
            bytes[i] = br.ReadByte();
        }

        mSkillName = Encoding.UTF8.GetString(bytes);
    }

    /// <summary>
    /// Mirrors WritePSkill's walk but adds Marshal.SizeOf of each value instead of writing it, with
    /// the same form lookup for part counts. In the reader's layout, one animation with one
    /// placement of 3 parts comes to 416 + 56 + 64 + 3 × 84 = 788 bytes.
    /// </summary>
    ulong GetSizePSkill(SkillData skill)
    {
        ulong size = 0;

        GetSizePSkill(skill, ref size);
     
        for (int i = 0; i < skill.anmNum; i++)
        {
            WrestlerAnmData anim = skill.anmData[i];
            GetSizeAnimData(anim, ref size);        //アニメデータ
            for (int j = 0; j < anim.formNum; j++)
            {
                FormDispInfo disp = anim.formDispList[j];
                FormData form = mData.GetFormData(disp.formIdx);
                int partsCnt = (form != null) ? form.partsNum : 0;
                GetSizeFormDispData(disp, ref size,ref partsCnt);  //フォーム配置
                for (int k = 0; k < partsCnt; k++)
                {
                    FormPartsData parts = form.formPartsList[k];
                    GetSizePartsData(parts, ref size);      //パーツ情報
                }
            }
        }

        return size;
    }

    /// <summary>
    /// Counts the header; the name adds 256 bytes, one per element of the fixed field, whatever the
    /// actual name length.
    /// </summary>
    void GetSizePSkill(SkillData _waza, ref ulong size)
    {
        size += (ulong)Marshal.SizeOf(_waza.ver);                   //バージョン
        byte[] bytes = new byte[256];
        for (int i = 0; i < 256; i++)
        {
            size += (ulong)Marshal.SizeOf(bytes[i]);
        }

        size += (ulong)Marshal.SizeOf((int)_waza.skillType);     //技タイプ
        size += (ulong)Marshal.SizeOf(_waza.anmType);       //アニメ種別
        size += (ulong)Marshal.SizeOf(_waza.anmNum);            //アニメ数		
        size += (ulong)Marshal.SizeOf(_waza.flags);           //各種フラグ
        size += (ulong)Marshal.SizeOf((int)_waza.comboAnmPosMdf);    //コンボ時アニメ位置調整種別
        size += (ulong)Marshal.SizeOf(_waza.atkStartDist);      //攻撃開始距離
        size += (ulong)Marshal.SizeOf(_waza.hitDmgType_Single);      //被ダメ反応時のアニメ種別(単発カウンター時)
        size += (ulong)Marshal.SizeOf(_waza.hitDmgType_Combo);         //被ダメ反応時のアニメ種別(コンボカウンター時)

        size += (ulong)Marshal.SizeOf(_waza.atkPow_HP);         //攻撃力
        size += (ulong)Marshal.SizeOf(_waza.atkPow_SP);         //攻撃力
        size += (ulong)Marshal.SizeOf(_waza.atkPow_Neck);       //攻撃力
        size += (ulong)Marshal.SizeOf(_waza.atkPow_Arm);        //攻撃力
        size += (ulong)Marshal.SizeOf(_waza.atkPow_Waist);      //攻撃力
        size += (ulong)Marshal.SizeOf(_waza.atkPow_Leg);        //攻撃力
        size += (ulong)Marshal.SizeOf(_waza.atkPow_BP);  //攻撃力

        size += (ulong)Marshal.SizeOf(_waza.atkPrmType_Main);   //攻撃時パラメータ上昇タイプ(メイン)
        size += (ulong)Marshal.SizeOf(_waza.atkPrmType_Sub);    //攻撃時パラメータ上昇タイプ(副え)
        size += (ulong)Marshal.SizeOf(_waza.defPrmType_Main);   //防御時パラメータ上昇タイプ(メイン)
        size += (ulong)Marshal.SizeOf(_waza.defPrmType_Sub);    //防御時パラメータ上昇タイプ(副え)

        size += (ulong)Marshal.SizeOf(_waza.suicideDamage_HP);       //自傷ダメージ
        size += (ulong)Marshal.SizeOf(_waza.suicideDamage_SP);       //自傷ダメージ
        size += (ulong)Marshal.SizeOf(_waza.suicideDamage_Neck);     //自傷ダメージ
        size += (ulong)Marshal.SizeOf(_waza.suicideDamage_Arm);      //自傷ダメージ
        size += (ulong)Marshal.SizeOf(_waza.suicideDamage_Waist);    //自傷ダメージ
        size += (ulong)Marshal.SizeOf(_waza.suicideDamage_Leg);      //自傷ダメージ

        size += (ulong)Marshal.SizeOf(_waza.bleedingRate);       //確立で流血

        size += (ulong)Marshal.SizeOf(_waza.anmLoopTimes);     //アニメループ回数

        size += (ulong)Marshal.SizeOf(_waza.flyRangeDist);      //技毎の仕様距離

        size += (ulong)Marshal.SizeOf(_waza.flyFrm);            //滞空フレーム数
        size += (ulong)Marshal.SizeOf(_waza.flyV0);            //滞空　Y方向初速度
        size += (ulong)Marshal.SizeOf(_waza.flyStartY);         //滞空　Y方向開始位置
        size += (ulong)Marshal.SizeOf(_waza.flyEndY);           //滞空　Y方向終了位置
        size += (ulong)Marshal.SizeOf(_waza.winningTechDispType); //必勝技を持っているかどうか
        size += (ulong)Marshal.SizeOf((int)_waza.artPoint);          //得点
        size += (ulong)Marshal.SizeOf((int)_waza.cheerLevel);        //歓声レベル
        size += (ulong)Marshal.SizeOf((int)_waza.cheerType);         //観客タイプ
        size += (ulong)Marshal.SizeOf((uint)_waza.ropeEscapeDir);       //ロープ脱出時の方向とか
        size += (ulong)Marshal.SizeOf(_waza.reversalSkillType); //返し技の種類
        size += (ulong)Marshal.SizeOf(_waza.reversalRateType);       //返し技の得意不得意
    }

    /// <summary>
    /// Adds the animation record's values in the order WriteAnimData writes them.
    /// </summary>
    void GetSizeAnimData(WrestlerAnmData _anm, ref ulong size)
    {
        size += (ulong)Marshal.SizeOf(_anm.formNum);            //配置フォームの数
        size += (ulong)Marshal.SizeOf(_anm.loopReturnPoint);    //ループ戻り再生開始フレーム
        size += (ulong)Marshal.SizeOf(_anm.loopReturnTo);       //ループ戻り再生開始フレーム
        size += (ulong)Marshal.SizeOf(_anm.fallTiming);         //落とし判定がおきるフレーム

        size += (ulong)Marshal.SizeOf(_anm.terrainColType); //地形別ダメージ種別
        size += (ulong)Marshal.SizeOf(_anm.atkColPos.x);        //攻撃判定位置
        size += (ulong)Marshal.SizeOf(_anm.atkColPos.y);        //攻撃判定位置
        size += (ulong)Marshal.SizeOf(_anm.atkColSize.x);       //攻撃判定サイズ
        size += (ulong)Marshal.SizeOf(_anm.atkColSize.y);       //攻撃判定サイズ
        size += (ulong)Marshal.SizeOf(_anm.atkColAng);          //攻撃判定角度

        size += (ulong)Marshal.SizeOf(_anm.hitSE);          //ヒットSE

        size += (ulong)Marshal.SizeOf(_anm.cheerLevel);          //歓声レベル

        size += (ulong)Marshal.SizeOf((int)_anm.anmStartState);   //アニメ開始時の状態
        size += (ulong)Marshal.SizeOf((int)_anm.anmEndState);     //アニメ終了時の状態
    }

    /// <summary>
    /// partsNum is passed by ref but only read here, and it supplies the size of the count field.
    /// </summary>
    void GetSizeFormDispData(FormDispInfo _disp, ref ulong size, ref int partsNum)
    {
        size += (ulong)Marshal.SizeOf(_disp.centerPos.x);         //初期値
        size += (ulong)Marshal.SizeOf(_disp.centerPos.y);         //初期値
        size += (ulong)Marshal.SizeOf(_disp.formIdx);             //表示フォーム番号
        size += (ulong)Marshal.SizeOf(partsNum);              //回数
        size += (ulong)Marshal.SizeOf(_disp.formOfsPos.x);        //位置
        size += (ulong)Marshal.SizeOf(_disp.formOfsPos.y);        //位置
        size += (ulong)Marshal.SizeOf(_disp.dispFrm);             //継続フレーム数
        size += (ulong)Marshal.SizeOf(_disp.formPri);             //表示プライオリティ
        size += (ulong)Marshal.SizeOf(_disp.ringPri);           //リングプライオリティ処理
        size += (ulong)Marshal.SizeOf(_disp.dir_LR);              //左右反転するかどうか
        size += (ulong)Marshal.SizeOf(_disp.dir_UD);              //上下反転するかどうか
        size += (ulong)Marshal.SizeOf(_disp.altitude);            //表示高度
        size += (ulong)Marshal.SizeOf(_disp.seID);              //SE再生ID
        size += (ulong)Marshal.SizeOf(_disp.effectID);            //エフェクト再生ID
        size += (ulong)Marshal.SizeOf(_disp.ringVibration);       //リング振動値
        size += (ulong)Marshal.SizeOf(_disp.flags);              //各種フラグ
    }
    /// <summary>
    /// Adds the part record's values in the same order as WritePartsData, including the 1, 2, 3, 0,
    /// 4 point order.
    /// </summary>
    void GetSizePartsData(FormPartsData _parts, ref ulong size)
    {
        size += (ulong)Marshal.SizeOf((int)_parts.texKind);          //貼り付ける画像
        size += (ulong)Marshal.SizeOf(_parts.cellIdx);          //貼り付け画像のセル番号
        size += (ulong)Marshal.SizeOf(_parts.flags);              //各種フラグ
        size += (ulong)Marshal.SizeOf(_parts.brightness);        //輝度値
        size += (ulong)Marshal.SizeOf(_parts.pri);               //パーツプライオリティ
        size += (ulong)Marshal.SizeOf(_parts.ang);               //回転角

        ////パーツ位置
        size += (ulong)Marshal.SizeOf(_parts.pos[1].x);
        size += (ulong)Marshal.SizeOf(_parts.pos[1].y);
        size += (ulong)Marshal.SizeOf(_parts.pos[2].x);
        size += (ulong)Marshal.SizeOf(_parts.pos[2].y);
        size += (ulong)Marshal.SizeOf(_parts.pos[3].x);
        size += (ulong)Marshal.SizeOf(_parts.pos[3].y);

        size += (ulong)Marshal.SizeOf(_parts.pos[0].x);
        size += (ulong)Marshal.SizeOf(_parts.pos[0].y);

        size += (ulong)Marshal.SizeOf(_parts.pos[4].x);
        size += (ulong)Marshal.SizeOf(_parts.pos[4].y);

        ////パーツ拡大率
        for (int i = 0; i < 5; i++)
        {
            size += (ulong)Marshal.SizeOf(_parts.scale[i]);
        }
    }

    /// <summary>
    /// AnimListの要素数限界を参照しない、単純に作成
    /// </summary>
    WrestlerAnmData NewAnimData(WrestlerAnmData _anm)
    {
        // The argument is only reassigned locally and then ignored; callers have to store the
        // return value.
        WrestlerAnmData anim = new WrestlerAnmData();
        _anm = anim;
        _anm.formDispList = new FormDispInfo[Wmt_AnimListConst.ListDataMax];
        for (int i = 0; i < Wmt_AnimListConst.ListDataMax; i++)
        {
            _anm.formDispList[i] = NewFormDispData(_anm.formDispList[i]);
        }

        return anim;
    }

    FormDispInfo NewFormDispData(FormDispInfo _disp)
    {
        // Builds an empty placement holding 20 blank parts; the incoming argument is replaced and
        // not used.
        FormDispInfo disp = new FormDispInfo();
        _disp = disp;

        _disp.formPartsList = new FormPartsData[20];
        for (int i = 0; i < 20; i++)
        {
            _disp.formPartsList[i] = NewFormPartsData(_disp.formPartsList[i]);
        }

        return disp;
    }

    FormPartsData NewFormPartsData(FormPartsData _parts)
    {
        // Blank part whose texKind is Unknown, the marker set on every padding part slot.
        FormPartsData parts = new FormPartsData();
        _parts = parts;
        _parts.texKind = PartsTexEnum.Unknown;
        return parts;
    }

    /// <summary>
    /// Copies each field of parts onto _tparts in the same order as the part record.
    /// </summary>
    void ConvertPartsDataToTool(FormPartsData parts, FormPartsData _tparts)
    {
        _tparts.texKind = parts.texKind;
        _tparts.cellIdx = parts.cellIdx;
        _tparts.flags = parts.flags;
        _tparts.brightness = parts.brightness;
        _tparts.pri = parts.pri;
        _tparts.ang = parts.ang;
        _tparts.pos = parts.pos;
        _tparts.scale = parts.scale;
    }

    /// <summary>
    /// Sets the name the next write puts into the header; any later header read overwrites it
    /// again.
    /// </summary>
    public void SetSkillName(string name)
    {
        mSkillName = name;
    }
}
