/*
 * Lists user-supplied ring images for four decal slots: mat, apron, corner and post. Each slot has
 * its own folder from PaintTool.Pnt_PaintToolConst and its own static list. Get_FileList fills one
 * list with JPEG and PNG files whose size, read from the file header by Get_TexSize, fits that
 * slot's limit. Check_Directory creates any missing folder. Root_DirectotyPath is shared and holds
 * whichever folder was used last.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

//フォルダ内の外部ファイルのリストを取得

public class MyRingTexture
{

    public static string Root_DirectotyPath;

    public static List<MyRing_FileList> FileList_Mat = new List<MyRing_FileList>();
    public static List<MyRing_FileList> FileList_Apron = new List<MyRing_FileList>();
    public static List<MyRing_FileList> FileList_Corner = new List<MyRing_FileList>();
    public static List<MyRing_FileList> FileList_Post = new List<MyRing_FileList>();

    //ディレクトリからファイルリストを取得
    public static void Get_FileList(DECAL_TYPE type)
    {
        //ファイルリストのクリア
        List<MyRing_FileList> FileList_tmp = FileList_Mat;
        // These defaults apply to any type not listed: the Mat list and a 1024 by 1024 limit, with
        // the folder left as whatever Root_DirectotyPath last held.
        int Width = 1024;
        int Height = 1024;
        // Size caps per slot are 1024x1024 for mat, 1024x128 for apron, and 1024x512 for corner
        // and post.
        switch (type)
        {
            case DECAL_TYPE.TEX_MAT:
                Root_DirectotyPath = PaintTool.Pnt_PaintToolConst.GetExternalImagePath_Mat();
                FileList_tmp = FileList_Mat;
                Width = 1024; Height = 1024;
                break;
            case DECAL_TYPE.TEX_APRON:
                Root_DirectotyPath = PaintTool.Pnt_PaintToolConst.GetExternalImagePath_Apron();
                FileList_tmp = FileList_Apron;
                Width = 1024; Height = 128;
                break;
            case DECAL_TYPE.TEX_CORNER:
                Root_DirectotyPath = PaintTool.Pnt_PaintToolConst.GetExternalImagePath_Cornermat();
                FileList_tmp = FileList_Corner;
                Width = 1024; Height = 512;
                break;
            case DECAL_TYPE.TEX_POST:
                Root_DirectotyPath = PaintTool.Pnt_PaintToolConst.GetExternalImagePath_Post();
                FileList_tmp = FileList_Post;
                Width = 1024; Height = 512;
                break;
        }
        FileList_tmp.Clear();

        string[] files = Directory.GetFiles(Root_DirectotyPath);
        foreach (string file in files)
        {
            // The filter is a case-sensitive substring test on the whole path, so .JPG is skipped
            // and a.png.txt passes to the header read.
            if (file.IndexOf(".jpg") < 0 && file.IndexOf(".png") < 0)
            {
                continue;
            }
            TEX_SIZE tmp_rect = Get_TexSize(file);
            // A zero width or height means the header was not recognised, and the file is left
            // out.
            if (tmp_rect.width == 0 || tmp_rect.height == 0)
            {
                continue;
            }
            if (tmp_rect.width > Width ||
                tmp_rect.height > Height)
            {
                continue;
            }

            //ディレクトリ情報の作成
            DirectoryInfo dirInfo = new DirectoryInfo(file);

            //リストに追加
            MyRing_FileList tmp = new MyRing_FileList();
            tmp.name = Misc_String.CutFileName(file);
            tmp.create_time = dirInfo.CreationTime;
            FileList_tmp.Add(tmp);
        }
        //名前順で並び変え
        FileList_tmp.Sort((MyRing_FileList a, MyRing_FileList b) =>
        {
            return a.name.CompareTo(b.name);
        });
        // After sorting, a "-" entry is inserted at index 0, so file entries start at index 1.
        MyRing_FileList tmp2 = new MyRing_FileList();
        tmp2.name = "-";
        FileList_tmp.Insert(0, tmp2);
    }

    //画像のバイナリから横幅と縦幅のサイズを手動で取る。
    //素材を作る人の環境によっては、
    //グレースケールのjpegやprogressiveなjpegはManaged JPEG Decoderで認識できない。
    public static TEX_SIZE Get_TexSize(string path)
    {
        TEX_SIZE tex1;
        tex1.width = 0;
        tex1.height = 0;
        // The whole file is read into memory. Anything that does not start with the JPEG start
        // marker FF D8 is parsed as PNG.
        byte[] datas = ReadbinaryFile(path);
        if (datas[0] == 0xFF && datas[1] == 0xD8)
        { //Jpegバイナリデータ
            // Returns zero size when byte 2 is not FF and byte 3 is neither DB nor E0.
            if (datas[2] != 0xFF && datas[3] != 0xDB && datas[3] != 0xE0)
            {
                return tex1;
            }

            // JPEG segment lengths are big-endian and count their own two length bytes. The first
            // segment's length at bytes 4-5 therefore places the next marker at 4 plus that
            // length; a length of 16 puts it at offset 20.
            int binaryPos = 0;
            int jpegBlockSize = 0;

            //セグメント・サイズ確認
            jpegBlockSize = datas[4] * 256 + datas[5];

            //次のセグメントの開始位置
            binaryPos = 4 + jpegBlockSize;

            // Walks the file marker by marker: a byte other than FF stops the scan, EOI (FF D9)
            // ends it, and an SOF marker (C0-CF except C4, C8 and CC) yields height at bytes 5-6
            // and width at bytes 7-8. Any other segment is skipped by 2 plus its length.
            while (binaryPos < datas.Length)
            {
                //セグメント開始判定
                if (datas[binaryPos] != 0xFF)
                {
                    break;
                }
                //EOIのセグメントなら探索終了
                if (datas[binaryPos + 1] == 0xD9)
                {
                    break;
                }
                //Baselin DCTセグメントに達した場合
                if (datas[binaryPos + 1] >= 0xC0 && datas[binaryPos + 1] <= 0xCF &&
                    datas[binaryPos + 1] != 0xC4 && datas[binaryPos + 1] != 0xC8 && datas[binaryPos + 1] != 0xCC)
                {
                    //[markerheaderlength:2][bitparpixel:1]ときて[height:2][width:2]らしい。。
                    tex1.height = datas[binaryPos + 5] * 256 + datas[binaryPos + 6];
                    // Width is read big-endian like height: bytes 04 00 give 1024, the largest
                    // width any slot accepts.
                    tex1.width = datas[binaryPos + 7] * 256 + datas[binaryPos + 8];
                    break;
                }
                else
                {
                    //探索位置の更新
                    jpegBlockSize = datas[binaryPos + 2] * 256 + datas[binaryPos + 3];
                    binaryPos += 2 + jpegBlockSize;
                }
            }
        }
        else
        {
            //pngバイナリデータ
            int binaryPos = 16;//ヘッダの16バイト後に横幅と縦幅のデータがある
            // PNG stores width, then height, as 4-byte big-endian integers starting at offset 16
            // inside the IHDR chunk; bytes 00 00 04 00 give 1024.
            for (int i = 0; i < 4; i++)
            { //横幅4Byte取得
                tex1.width = tex1.width * 256 + datas[binaryPos++];
            }
            for (int i = 0; i < 4; i++)
            { //縦幅4Byte取得
                tex1.height = tex1.height * 256 + datas[binaryPos++];
            }
        }
        return tex1;
    }

    private static byte[] ReadbinaryFile(string path)
    {
        FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
        BinaryReader br = new BinaryReader(fs);
        // Reads the whole file; closing the reader also closes the stream.
        byte[] datas = br.ReadBytes((int)br.BaseStream.Length);
        br.Close();
        return datas;
    }

    //外部画像ファイルフォルダーチェック・作成
    public static void Check_Directory()
    {
        // Creates each of the four folders that is missing. Afterwards Root_DirectotyPath holds
        // the post folder plus "/", which Get_FileList later overwrites without the slash.
        Root_DirectotyPath = PaintTool.Pnt_PaintToolConst.GetExternalImagePath_Mat();
        //無ければ作る
        if (Directory.Exists(Root_DirectotyPath) == false)
        {
            //フォルダ作成
            Directory.CreateDirectory(Root_DirectotyPath);
        }
        Root_DirectotyPath = PaintTool.Pnt_PaintToolConst.GetExternalImagePath_Apron();
        //無ければ作る
        if (Directory.Exists(Root_DirectotyPath) == false)
        {
            //フォルダ作成
            Directory.CreateDirectory(Root_DirectotyPath);
        }
        Root_DirectotyPath = PaintTool.Pnt_PaintToolConst.GetExternalImagePath_Cornermat();
        //無ければ作る
        if (Directory.Exists(Root_DirectotyPath) == false)
        {
            //フォルダ作成
            Directory.CreateDirectory(Root_DirectotyPath);
        }
        Root_DirectotyPath = PaintTool.Pnt_PaintToolConst.GetExternalImagePath_Post();
        //無ければ作る
        if (Directory.Exists(Root_DirectotyPath) == false)
        {
            //フォルダ作成
            Directory.CreateDirectory(Root_DirectotyPath);
        }
        Root_DirectotyPath += "/";
    }
}
