/*
 * Loads and saves form tables, each a list of forms whose parts carry texture, cellIdx, flags,
 * brightness, priority, angle, five named positions and scales, and hands them to the Wmt_Data
 * component on the same object through SetFormData. At Start the RETURNS work area is filled from
 * FormDataMan. The user can then replace that table from a packed .rff file or a .hff file, or
 * save it as .hff. Any work area picked by the menu's workNo can also be saved and loaded. The
 * .hff writers and both .hff readers share one little-endian layout: three int32 header fields,
 * then for each form an int32 part count followed by fixed-size part records.
 */
using System.IO;
using System.Windows.Forms;
using UnityEngine;

/// <summary>
/// フォームデータ読み込みクラス
/// </summary>
public class Wmt_ToolFormFileHeader
{
    /// <summary>バージョン.</summary>
    public int ver;
    /// <summary>フォームデータ格納数.</summary>
    public int formNum;
    /// <summary>開始フォームデータ配列番号.</summary>
    public int startFormIdx;
    /// <summary>データ格納用リスト.</summary>
    public FormData[] formList;
}

/// <summary>
/// フォームデータ読み込みクラス
/// </summary>
public class Wmt_FromDataLoad : MonoBehaviour
{
    /// <summary>FPRのエントリー数.</summary>
    private const int FPRFormEntryNum = 37999;
    /// <summary>フォームのエントリー数.</summary>
    private const int FormEntryNum = 40000;
    /// <summary>データ模型.</summary>
    private Wmt_Data mData;
    /// <summary>selfインスタンス.</summary>
    public static Wmt_FromDataLoad inst;

    /// <summary>
    /// 初期化.
    /// </summary>
    private void Start()
    {
        // inst holds the most recently started instance; if several of these components start, the
        // last one wins.
        inst = this;
        // Wmt_Data must sit on the same GameObject, because every load and save below goes through
        // mData, and FormConvert on the next line already needs it.
        mData = GetComponent<Wmt_Data>();
        // Builds the default table into the RETURNS work area, so FormDataMan.inst must already be
        // set when this Start runs.
        FormConvert();
    }

    /// <summary>
    /// フォームデータ読み込み.
    /// </summary>
    public void OpenAllFormData()
    {
        // A dialog is created for each call and disposed right after the choice; only the chosen
        // path is kept.
        OpenFileDialog newFileDigValues = new OpenFileDialog();
        newFileDigValues.Filter = Wmt_FileConst.FormDataFilter;

        // Stays null when the dialog is cancelled or closed, which the check below turns into a
        // silent return.
        string filepath = null;
        if (newFileDigValues.ShowDialog() == DialogResult.OK)
        {
            filepath = newFileDigValues.FileName;
        }
        newFileDigValues.Dispose();

        if (filepath == null)
        {
            return;
        }

        // The extension is compared with ==, so the match is case-sensitive: "a.RFF" or any other
        // extension falls through both branches and nothing is loaded.
        string extension = Path.GetExtension(filepath);
        if (extension == ".rff")
        {
            LoadRFF(filepath);
        }
        else if (extension == ".hff")
        {
            ReadHFF(filepath);
        }
    }

    /// <summary>
    /// RFFフォーマットからフォームデータに変換.
    /// </summary>
    private void FormConvert()
    {
        // The table is built in two passes. First, all FormEntryNum (40000) slots get a FormData
        // with MAX_PARTSNUM empty parts. Then the first FPRFormEntryNum - 1 slots are replaced
        // with copies taken from FormDataMan.
        Wmt_ToolFormFileHeader header = new Wmt_ToolFormFileHeader();
        header.formList = new FormData[FormEntryNum];
        for (int entryIdx = 0; entryIdx < FormEntryNum; entryIdx++)
        {
            header.formList[entryIdx] = new FormData();
            FormData nowEntry = header.formList[entryIdx];
            nowEntry.formPartsList = new FormPartsData[(int)FormPartsNumDef.MAX_PARTSNUM];
            for (int f = 0; f < (int)FormPartsNumDef.MAX_PARTSNUM; f++)
            {
                nowEntry.formPartsList[f] = new FormPartsData();
            }
        }

        // バージョンを代入する。
        header.ver = 0;

        // フォーム数を代入する。
        header.formNum = FPRFormEntryNum - 1;

        // 開始フォームデータ配列番号を代入する。
        header.startFormIdx = 0;

        // Copies indices 0 to 37997; slots 37998 to 39999 keep the empty parts from the first
        // pass, and because formNum is 37998 the writers never emit them.
        for (int idx = 0; idx < FPRFormEntryNum - 1; idx++)
        {
            // Replaces the prefilled entry, so the MAX_PARTSNUM parts made above for this index
            // are dropped and the part array is sized to the source's partsNum.
            header.formList[idx] = new FormData();
            FormData nowentry = header.formList[idx];

            FormData formData = new FormData();
            // Reads the source form by the same index; its formPartsList must hold at least
            // partsNum entries or the copy loop throws.
            formData = FormDataMan.inst.GetFormData(idx);
            nowentry.partsNum = formData.partsNum;
            nowentry.formPartsList = new FormPartsData[nowentry.partsNum];

            for (int p = 0; p < nowentry.partsNum; p++)
            {
                // Each part is a new object with its fields copied one by one, so assigning a
                // field here leaves FormDataMan's part unchanged. pos is an array, though, and is
                // shared by reference rather than cloned.
                nowentry.formPartsList[p] = new FormPartsData();
                FormPartsData nparts = nowentry.formPartsList[p];
                FormPartsData oparts = formData.formPartsList[p];
                nparts.texKind = oparts.texKind;
                nparts.cellIdx = oparts.cellIdx;
                nparts.flags = oparts.flags;
                nparts.brightness = oparts.brightness;
                nparts.pri = oparts.pri;
                nparts.ang = oparts.ang;
                nparts.pos = oparts.pos;
                nparts.scale = oparts.scale;
            }
        }

        // The default table lands in the RETURNS work area, the same slot that .rff and .hff loads
        // replace and SaveForm writes.
        mData.SetFormData(header, Wmt_Data.WORKAREA.RETURNS);
    }

    /// <summary>
    /// HFF形式のフォームデータを読み込む.
    /// </summary>
    /// <param name="path">ファイルパス.</param>
    private void ReadHFF(string path)
    {
        // FileMode.Open needs an existing file; the reads below must match ToolFormDataWrite and
        // SaveForm field for field, all little-endian as BinaryReader reads them.
        FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
        BinaryReader br = new BinaryReader(fs);

        float start = Time.realtimeSinceStartup;

        //=========.hff　読み込み　========

        Wmt_ToolFormFileHeader header;
        // The header is 12 bytes: ver, formNum and startFormIdx as int32. Object initializers run
        // in textual order, so the three reads happen in exactly that order.
        header = new Wmt_ToolFormFileHeader()
        {
            ver = br.ReadInt32(),
            formNum = br.ReadInt32(),
            startFormIdx = br.ReadInt32()
        };
        // formNum comes straight from the file: zero gives an empty table, and a negative value
        // makes this allocation throw OverflowException.
        header.formList = new FormData[header.formNum];

        for (int form_index = 0; form_index < header.formNum; ++form_index)
        {
            header.formList[form_index] = new FormData();
            FormData form = header.formList[form_index];

            form.partsNum = br.ReadInt32();
            form.formPartsList = new FormPartsData[form.partsNum];

            for (int partsIdx = 0; partsIdx < form.partsNum; ++partsIdx)
            {
                form.formPartsList[partsIdx] = new FormPartsData();
                FormPartsData parts = form.formPartsList[partsIdx];
                // Each part record has six 4-byte fields (texKind, cellIdx, flags as uint32,
                // brightness, pri, ang as float). Then come ten floats for x/y of RIGHT_TOP,
                // RIGHT_BOTTOM, LEFT_BOTTOM, LEFT_TOP and CENTER in that file order, then
                // MAX_POSNUM scale floats.
                parts.texKind = (PartsTexEnum)br.ReadInt32();
                parts.cellIdx = br.ReadInt32();
                parts.flags = (FormPartsData.FormPartsFlags)br.ReadUInt32();
                parts.brightness = br.ReadInt32();
                parts.pri = br.ReadInt32();
                parts.ang = br.ReadSingle();
                parts.pos = new Vector2[(int)FormPartsPosDef.MAX_POSNUM];
                parts.pos[(int)FormPartsPosDef.RIGHT_TOP].x = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.RIGHT_TOP].y = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.RIGHT_BOTTOM].x = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.RIGHT_BOTTOM].y = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.LEFT_BOTTOM].x = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.LEFT_BOTTOM].y = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.LEFT_TOP].x = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.LEFT_TOP].y = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.CENTER].x = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.CENTER].y = br.ReadSingle();
                // The scale count is tied to MAX_POSNUM, the same bound the writers use, so one
                // scale is read per position slot.
                for (int i = 0; i < (int)FormPartsPosDef.MAX_POSNUM; ++i)
                {
                    parts.scale[i] = br.ReadSingle();
                }
            }
        }

        // =======   ここまで   ========

        br.Close();
        fs.Close();

        float tag = Time.realtimeSinceStartup - start;

        // Replaces the RETURNS work area with the file's table whatever its startFormIdx; unlike
        // LoadWorkAreaForm, no index check is made.
        mData.SetFormData(header, Wmt_Data.WORKAREA.RETURNS);
    }

    /// <summary>
    /// RFF形式のフォームデータを読み込む.
    /// </summary>
    /// <param name="path">ファイルパス.</param>
    private void LoadRFF(string path)
    {
        // The whole file is read into one byte array and then decoded in place, with cur_ptr as
        // the read position.
        FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
        byte[] data = new byte[fs.Length];
        fs.Read(data, 0, (int)fs.Length);

        fs.Close();

        Wmt_ToolFormFileHeader header;
        // The packed format has no header, so ver and startFormIdx are fixed at 0 and the table
        // always has FormEntryNum (40000) forms of MAX_PARTSNUM parts each.
        header = new Wmt_ToolFormFileHeader()
        {
            ver = 0,
            formNum = FormEntryNum,
            startFormIdx = 0
        };
        header.formList = new FormData[header.formNum];

        float start = Time.realtimeSinceStartup;
        // cur_ptr advances 16 bytes per part: 3 for flags, texture and angle, 7 for the packed
        // positions and 6 that are skipped. The file must therefore hold at least 40000 *
        // MAX_PARTSNUM * 16 bytes, or indexing data throws IndexOutOfRangeException.
        int cur_ptr = 0;

        for (int f = 0; f < FormEntryNum; ++f)
        {
            header.formList[f] = new FormData();
            var formData = header.formList[f];
            formData.partsNum = (int)FormPartsNumDef.MAX_PARTSNUM;
            formData.formPartsList = new FormPartsData[formData.partsNum];

            for (int p = 0; p < (int)FormPartsNumDef.MAX_PARTSNUM; ++p)
            {
                formData.formPartsList[p] = new FormPartsData();
                var partsData = formData.formPartsList[p];

                // The first byte packs five fields: bits 0-1 are the high bits of the texture
                // number, bits 2-3 are pri (0-3), bits 4-5 are brightness (0-3), bit 6 sets flag
                // value 1 and bit 7 sets flag value 2. Example: 0x47 followed by 0x05 gives pri 1,
                // brightness 0, flag 1 and texture number 0x305 = 773.
                byte d0 = data[cur_ptr++];
                partsData.pri = (d0 & 0x0C) >> 2;
                partsData.brightness = (d0 & 0x30) >> 4;
                partsData.flags |= (FormPartsData.FormPartsFlags)((d0 & 0x40) >> 6);
                partsData.flags |= (FormPartsData.FormPartsFlags)((d0 & 0x80) >> 6);
                // This 10-bit texture number (0-1023) is split into texKind and cellIdx by
                // FormDataMan.GetTexCellIdx.
                int tex_no = ((d0 & 0x03) << 8) | data[cur_ptr++];
                FormDataMan.GetTexCellIdx(tex_no, out partsData.texKind, out partsData.cellIdx);
                // The angle byte is doubled, giving 0 to 510 in steps of 2.
                partsData.ang = data[cur_ptr++];
                partsData.ang *= 2;

                // 座標を作成する
                partsData.pos = new Vector2[(int)FormPartsPosDef.MAX_POSNUM];
                // RIGHT_TOP x and y are 9-bit two's-complement values spread across bytes. x is
                // the whole current byte shifted left plus the top bit of the next byte, and a set
                // top bit means negative, so 512 is subtracted. Example: 0xFF then 0x80 gives 511,
                // which becomes -1; the range is -256 to 255.
                float ftmp = 0;

                // Xの座標を求める
                ftmp = ((data[cur_ptr] & 0xFF) << 1) | ((data[cur_ptr + 1] & 0x80) >> 7);
                if (((data[cur_ptr] & 0x80) >> 7) == 1)
                {
                    partsData.pos[(int)FormPartsPosDef.RIGHT_TOP].x = ftmp - 512;
                }
                else
                {
                    partsData.pos[(int)FormPartsPosDef.RIGHT_TOP].x = ftmp;
                }
                ++cur_ptr;

                // Yの座標を求める
                ftmp = ((data[cur_ptr] & 0x7F) << 2) | ((data[cur_ptr + 1] & 0xC0) >> 6);
                // y takes the low 7 bits of the byte whose top bit ended x, plus the next byte's
                // top 2 bits. Bit 6 of the current byte is the value's bit 8, the sign, so the
                // range is again -256 to 255.
                if (((data[cur_ptr] & 0x40) >> 6) == 1)
                {
                    partsData.pos[(int)FormPartsPosDef.RIGHT_TOP].y = ftmp - 512;
                }
                else
                {
                    partsData.pos[(int)FormPartsPosDef.RIGHT_TOP].y = ftmp;
                }
                ++cur_ptr;

                // 右下
                // Xの座標を求める
                ftmp = (data[cur_ptr] & 0x3E) >> 1;
                // The remaining positions are 5-bit two's-complement values (-16 to 15), where 32
                // is subtracted when the value's bit 4 is set. Here x is bits 1-5 of the byte,
                // with bit 5 as its sign; for example 0x3E gives 31, which becomes -1.
                if (((data[cur_ptr] & 0x20) >> 5) == 1)
                {
                    partsData.pos[(int)FormPartsPosDef.RIGHT_BOTTOM].x = ftmp - 32;
                }
                else
                {
                    partsData.pos[(int)FormPartsPosDef.RIGHT_BOTTOM].x = ftmp;
                }

                // Yの座標を求める
                ftmp = ((data[cur_ptr] & 0x1) << 4) | ((data[cur_ptr + 1] & 0xF0) >> 4);
                // y takes bit 0 of this byte as its top bit and the next byte's high nibble as the
                // rest, so bit 0 is also its sign.
                if (((data[cur_ptr] & 0x1) >> 0) == 1)
                {
                    partsData.pos[(int)FormPartsPosDef.RIGHT_BOTTOM].y = ftmp - 32;
                }
                else
                {
                    partsData.pos[(int)FormPartsPosDef.RIGHT_BOTTOM].y = ftmp;
                }

                ++cur_ptr;

                // 左下
                // Xの座標を求める
                ftmp = ((data[cur_ptr] & 0x0F) << 1) | ((data[cur_ptr + 1] & 0x80) >> 7);
                // LEFT_BOTTOM x is the low nibble of this byte followed by the next byte's top
                // bit; bit 3 of the byte is the value's bit 4.
                if (((data[cur_ptr] & 0x8) >> 3) == 1)
                {
                    partsData.pos[(int)FormPartsPosDef.LEFT_BOTTOM].x = ftmp - 32;
                }
                else
                {
                    partsData.pos[(int)FormPartsPosDef.LEFT_BOTTOM].x = ftmp;
                }
                ++cur_ptr;

                // Yの座標を求める
                ftmp = ((data[cur_ptr] & 0x7C) >> 2);
                if (((data[cur_ptr] & 0x70) >> 6) == 1)
                {
                    partsData.pos[(int)FormPartsPosDef.LEFT_BOTTOM].y = ftmp - 32;
                }
                else
                {
                    partsData.pos[(int)FormPartsPosDef.LEFT_BOTTOM].y = ftmp;
                }

                // 左上
                // Xの座標を求める
                ftmp = ((data[cur_ptr] & 0x3) << 3) | ((data[cur_ptr + 1] & 0xE0) >> 5);
                // LEFT_TOP x reuses the byte LEFT_BOTTOM y was read from: its low 2 bits plus the
                // next byte's top 3 bits, with bit 1 as the sign.
                if (((data[cur_ptr] & 0x2) >> 1) == 1)
                {
                    partsData.pos[(int)FormPartsPosDef.LEFT_TOP].x = ftmp - 32;
                }
                else
                {
                    partsData.pos[(int)FormPartsPosDef.LEFT_TOP].x = ftmp;
                }
                ++cur_ptr;

                // Yの座標を求める
                ftmp = ((data[cur_ptr] & 0x1F) >> 0);
                // LEFT_TOP y is the low 5 bits of a byte on its own, with bit 4 as the sign.
                if (((data[cur_ptr] & 0x10) >> 4) == 1)
                {
                    partsData.pos[(int)FormPartsPosDef.LEFT_TOP].y = ftmp - 32;
                }
                else
                {
                    partsData.pos[(int)FormPartsPosDef.LEFT_TOP].y = ftmp;
                }
                ++cur_ptr;

                // 使用していない領域
                ftmp = ((data[cur_ptr] & 0x1F) >> 0);
                if (((data[cur_ptr] & 0x80) >> 7) == 1)
                {
                    partsData.pos[(int)FormPartsPosDef.CENTER].x = ftmp - 32;
                }
                else
                {
                    partsData.pos[(int)FormPartsPosDef.CENTER].x = ftmp;
                }

                // Yの座標を求める
                ftmp = ((data[cur_ptr] & 0x07) << 2) | ((data[cur_ptr + 1] & 0xC0) >> 6);
                // CENTER y is the low 3 bits of this byte plus the next byte's top 2 bits, with
                // bit 2 as the sign.
                if (((data[cur_ptr] & 0x04) >> 2) == 1)
                {
                    partsData.pos[(int)FormPartsPosDef.CENTER].y = ftmp - 32;
                }
                else
                {
                    partsData.pos[(int)FormPartsPosDef.CENTER].y = ftmp;
                }
                ++cur_ptr;

                // 使用していない領域
                ++cur_ptr;

                // These five increments and the one just above skip the last six bytes of each
                // 16-byte record without reading them.
                ++cur_ptr;
                ++cur_ptr;
                ++cur_ptr;
                ++cur_ptr;
                ++cur_ptr;
            }
        }

        float tag = Time.realtimeSinceStartup - start;

        // The decoded table replaces the RETURNS work area, as ReadHFF does.
        mData.SetFormData(header, Wmt_Data.WORKAREA.RETURNS);
    }

    /// <summary>
    /// フォームデータ を HFF形式で保存
    /// </summary>
    public void SaveForm()
    {
        // データを取得する
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;
        // Takes the RETURNS table before the dialog. It is written in the same layout as
        // ToolFormDataWrite, so ReadHFF or ToolFormDataRead can read the file back.
        var header = mData.GetFormData(Wmt_Data.WORKAREA.RETURNS);

        //保存ダイアログ
        SaveFileDialog newFileDialog = new SaveFileDialog();
        newFileDialog.Filter = Wmt_FileConst.FormSaveFilter;

        // An empty string marks cancellation; IsNullOrEmpty below also covers an empty FileName.
        string filepath = string.Empty;
        if (newFileDialog.ShowDialog() == DialogResult.OK)
        {
            filepath = newFileDialog.FileName;
        }

        newFileDialog.Dispose();

        //キャンセル時は中止
        if (string.IsNullOrEmpty(filepath))
        {
            return;
        }

        // ファイルセーブ処理
        FileStream fs = new FileStream(filepath, FileMode.Create, FileAccess.Write);
        // FileMode.Create truncates an existing file at the chosen path.
        BinaryWriter bw = new BinaryWriter(fs);

        bw.Write(header.ver);
        // formNum drives the loop, so formList must have at least formNum entries and each form at
        // least partsNum parts, or indexing throws.
        bw.Write(header.formNum);
        bw.Write(header.startFormIdx);

        // フォーム数分繰り返し
        for (int f = 0; f < header.formNum; ++f)
        {
            FormData formData = new FormData();
            formData = header.formList[f];

            bw.Write((int)formData.partsNum);

            // パーツ数分繰り返し
            for (int p = 0; p < formData.partsNum; ++p)
            {
                FormPartsData partsData = new FormPartsData();
                partsData = formData.formPartsList[p];

                bw.Write((int)partsData.texKind);
                bw.Write((int)partsData.cellIdx);
                bw.Write((uint)partsData.flags);
                bw.Write(partsData.brightness);
                bw.Write((int)partsData.pri);
                bw.Write((float)partsData.ang);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.RIGHT_TOP].x);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.RIGHT_TOP].y);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.RIGHT_BOTTOM].x);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.RIGHT_BOTTOM].y);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.LEFT_BOTTOM].x);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.LEFT_BOTTOM].y);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.LEFT_TOP].x);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.LEFT_TOP].y);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.CENTER].x);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.CENTER].y);
                for (int i = 0; i < (int)FormPartsPosDef.MAX_POSNUM; ++i)
                {
                    bw.Write((float)partsData.scale[i]);
                }
            }
        }

        // BinaryWriter.Close also flushes and closes fs, so the following fs.Close does nothing
        // more.
        bw.Close();
        fs.Close();
    }

    /// <summary>
    /// ワークエリアのデータをセーブする
    /// </summary>
    public void SaveWorkAreaForm()
    {
        //保存ダイアログ
        SaveFileDialog newFileDialog = new SaveFileDialog();
        // Same dialog flow as SaveForm but with the work-area filter; the table comes from the
        // menu's current workNo instead of RETURNS.
        newFileDialog.Filter = Wmt_FileConst.WorkAreaFormFilter;

        string filepath = string.Empty;
        if (newFileDialog.ShowDialog() == DialogResult.OK)
        {
            filepath = newFileDialog.FileName;
        }

        newFileDialog.Dispose();

        if (string.IsNullOrEmpty(filepath))
        {
            return;
        }

        // データを取得する
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;
        // workNo is cast to WORKAREA by value, so the same number selects the area here and in
        // LoadWorkAreaForm.
        int workNo = context.menu.workNo;
        Wmt_ToolFormFileHeader header = mData.GetFormData((Wmt_Data.WORKAREA)workNo);

        // ファイルセーブ処理
        FileStream fs = new FileStream(filepath, FileMode.Create, FileAccess.Write);
        BinaryWriter bw = new BinaryWriter(fs);

        // The header keeps its startFormIdx, which LoadWorkAreaForm later checks against the work
        // area it is loaded into.
        ToolFormDataWrite(bw, header);

        bw.Close();
        fs.Dispose();
        fs.Close();
    }

    /// <summary>
    /// ワークエリアのデータをロードする
    /// </summary>
    public void LoadWorkAreaForm()
    {
        //開くダイアログ
        OpenFileDialog newFileDigValues = new OpenFileDialog();
        newFileDigValues.Filter = Wmt_FileConst.WorkAreaFormFilter;

        string filepath = string.Empty;
        if (newFileDigValues.ShowDialog() == DialogResult.OK)
        {
            filepath = newFileDigValues.FileName;
        }

        newFileDigValues.Dispose();

        if (string.IsNullOrEmpty(filepath))
        {
            return;
        }

        // The whole file is parsed before the work-area check, so a mismatched file is read
        // completely and then dropped.
        FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read);
        BinaryReader br = new BinaryReader(fs);

        Wmt_ToolFormFileHeader header = ToolFormDataRead(br);

        br.Close();
        fs.Dispose();
        fs.Close();

        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;
        int workNo = context.menu.workNo;

        // startFormIdx must equal workNo * 100000; for example, work area 2 accepts only files
        // whose header says 200000.
        bool idxCheck = CheakFormIdx(header.startFormIdx, workNo);
        if (!idxCheck)
        {
            // On a mismatch a warning is shown and the method returns, leaving the work area's
            // existing data untouched.
            string text = "フォーム番号とワークエリアが合いません。\n 読み込みを中止します。";
            Wmt_WarningSetting.Instance.SetSelfWarning(text, "警告！", "OK");
            Wmt_WarningSetting.Instance.DrawWarning();
            return;
        }

        // The loaded header replaces the data of the work area selected in the menu.
        mData.SetFormData(header, (Wmt_Data.WORKAREA)workNo);
    }

    /// <summary>
    /// フォームエントリーデータがワークエリアに対応する開始番号が正しいか
    /// </summary>
    /// <returns>正しくなければ、false.</returns>
    private bool CheakFormIdx( int idx, int area )
    {
        // Each area number maps to one start index 100000 apart (area 0 → 0, area 3 → 300000); any
        // other value, including one inside that span, fails.
        int correctIdx = area * 100000;
        if(idx == correctIdx )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// ツールフォーマートデータ書き込み.
    /// </summary>
    /// <param name="bw">バイナリライター.</param>
    /// <param name="header">ヘッダ情報.</param>
    public void ToolFormDataWrite( 
        BinaryWriter bw,  Wmt_ToolFormFileHeader header)
    {
        // Writes the shared layout: three int32 header fields, then for each of the first formNum
        // forms an int32 part count and its part records in ReadHFF's order. bw is left open for
        // the caller.
        bw.Write(header.ver);
        bw.Write(header.formNum);
        bw.Write(header.startFormIdx);

        // フォーム数分繰り返し
        for (int f = 0; f < header.formNum; ++f)
        {
            FormData formData = header.formList[f];

            bw.Write((int)formData.partsNum);

            // パーツ数分繰り返し
            for (int p = 0; p < formData.partsNum; ++p)
            {
                FormPartsData partsData = formData.formPartsList[p];

                bw.Write((int)partsData.texKind);
                bw.Write((int)partsData.cellIdx);
                bw.Write((uint)partsData.flags);
                bw.Write(partsData.brightness);
                bw.Write((int)partsData.pri);
                bw.Write((float)partsData.ang);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.RIGHT_TOP].x);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.RIGHT_TOP].y);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.RIGHT_BOTTOM].x);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.RIGHT_BOTTOM].y);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.LEFT_BOTTOM].x);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.LEFT_BOTTOM].y);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.LEFT_TOP].x);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.LEFT_TOP].y);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.CENTER].x);
                bw.Write((float)partsData.pos[(int)FormPartsPosDef.CENTER].y);
                for (int i = 0; i < (int)FormPartsPosDef.MAX_POSNUM; ++i)
                {
                    bw.Write((float)partsData.scale[i]);
                }
            }
        }
    }

    /// <summary>
    /// ツールフォーマートデータ 読み込み.
    /// </summary>
    /// <param name="br">バイナリリーダー.</param>
    /// <returns>ツールフォーマートデータ.</returns>
    public Wmt_ToolFormFileHeader ToolFormDataRead( BinaryReader br )
    {
        // Mirror of ToolFormDataWrite. Reading stops after formNum forms, so trailing bytes are
        // ignored, while a short stream throws EndOfStreamException.
        Wmt_ToolFormFileHeader header;
        header = new Wmt_ToolFormFileHeader()
        {
            ver = br.ReadInt32(),
            formNum = br.ReadInt32(),
            startFormIdx = br.ReadInt32()
        };
        header.formList = new FormData[header.formNum];

        for (int form_index = 0; form_index < header.formNum; ++form_index)
        {
            header.formList[form_index] = new FormData();
            FormData form = header.formList[form_index];

            form.partsNum = br.ReadInt32();
            form.formPartsList = new FormPartsData[form.partsNum];

            for (int partsIdx = 0; partsIdx < form.partsNum; ++partsIdx)
            {
                form.formPartsList[partsIdx] = new FormPartsData();
                FormPartsData parts = form.formPartsList[partsIdx];
                parts.texKind = PartsTexEnum.Unknown;
                parts.texKind = (PartsTexEnum)br.ReadInt32();
                parts.cellIdx = br.ReadInt32();
                parts.flags = (FormPartsData.FormPartsFlags)br.ReadUInt32();
                parts.brightness = br.ReadInt32();
                parts.pri = br.ReadInt32();
                parts.ang = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.RIGHT_TOP].x = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.RIGHT_TOP].y = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.RIGHT_BOTTOM].x = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.RIGHT_BOTTOM].y = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.LEFT_BOTTOM].x = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.LEFT_BOTTOM].y = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.LEFT_TOP].x = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.LEFT_TOP].y = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.CENTER].x = br.ReadSingle();
                parts.pos[(int)FormPartsPosDef.CENTER].y = br.ReadSingle();
                for (int i = 0; i < (int)FormPartsPosDef.MAX_POSNUM; ++i)
                {
                    parts.scale[i] = br.ReadSingle();
                }
            }
        }

        // The caller owns the reader and the stream; nothing is closed here.
        return header;
    }
}
