/*
 * Finds user music files in a BGM folder beside the application's data folder and keeps them in
 * the static FileList_Match, sorted by name. Init lists .wav, .mp3 and .ogg files at once. CoInit
 * instead scans every file on a worker thread, keeps only those that PS4_MP3Reader identifies as
 * MP3, adds a display title, and yields each frame until the thread ends. Check_Directory must run
 * first, because both listings read the folder path it sets.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Threading;

//フォルダ内の外部音楽ファイルのリストの探索
public class MyMusic
{
    public static string Root_DirectotyPath;

    public static string Root_Directoty_Match;

    #region 変数

    public static List<MySound_FileList> FileList_Match = new List<MySound_FileList>();

    #endregion


    public static string TrimFileName(string fname, int trimLength = 14)
    {
        string outstring = fname;
        int index = outstring.LastIndexOf("\\");
        if (index != -1)
        {
            outstring = outstring.Substring(index + 1);
        }

        index = outstring.IndexOf(".");
        // A dot at exactly trimLength is not cut here, but the length check still truncates:
        // abcdefghijklmn.mp3 gives abcdefghijklmn..., where Misc_String.TrimFileName gives
        // abcdefghijklmn.
        if (index != -1 && index != trimLength)
        {
            outstring = outstring.Substring(0, index);
        }

        if (outstring.Length > trimLength)
        {
            outstring = outstring.Substring(0, trimLength);
            outstring += "...";
        }
        return outstring;
    }

    public static string CutFileName(string fname)
    {
        string outstring = fname;
        // Splits on backslashes, unlike Misc_String.CutFileName.
        int index = outstring.LastIndexOf("\\");
        if (index != -1)
        {
            outstring = outstring.Substring(index + 1);
        }

        return outstring;
    }

    //外部音声ファイルフォルダーチェック・作成
    public static void Check_Directory()
    {
        //アプリのディレクトリからフォルダを探す(data相対)
        Root_DirectotyPath = Application.dataPath + "/..//BGM";
        // Root_Directoty_Match keeps the path without a trailing slash for directory listing,
        // while Root_DirectotyPath gets one below so that Check_File can append a file name.
        Root_Directoty_Match = Root_DirectotyPath;

        //無ければ作る
        if (Directory.Exists(Root_DirectotyPath) == false)
        {
            //フォルダ作成
            Directory.CreateDirectory(Root_DirectotyPath);
        }
        Root_DirectotyPath += "/";
    }

    //ディレクトリからファイルリストを取得
    public static void Get_FileList()
    {
        //ファイルリストのクリア
        FileList_Match.Clear();
        string[] files = Directory.GetFiles(Root_Directoty_Match);
        foreach (string file in files)
        {
            // The extension test is case-insensitive, so .MP3 also matches.
            string ext = Path.GetExtension(file).ToLower();
            if (ext == ".wav" || ext == ".mp3" || ext == ".ogg")
            {
                //ディレクトリ情報の作成
                DirectoryInfo dirInfo = new DirectoryInfo(file);

                //リストに追加
                MySound_FileList tmp = new MySound_FileList();
                tmp.name = CutFileName(file);
                tmp.create_time = dirInfo.CreationTime;
                FileList_Match.Add(tmp);
            }
        }
        //名前順で並び変え
        FileList_Match.Sort((MySound_FileList a, MySound_FileList b) =>
        {
            // string.CompareTo compares using the current culture.
            return a.name.CompareTo(b.name);
        });

    }

    private static void Get_FileListFunc(object obj = null)
    {
        int trimLength = 14;
        if (obj != null)
        {
            // CoInit passes trimLength boxed as the thread argument; with no argument the default
            // of 14 is used.
            trimLength = System.Convert.ToInt32(obj);
        }

        // Every file is opened and read here, whatever its extension. The list is not cleared
        // here, because CoInit clears it before starting this thread.
        string[] files = Directory.GetFiles(Root_Directoty_Match);
        foreach (string file in files)
        {
            //FilePathを指定してファイルを開く
            FileStream sr = new FileStream(file, FileMode.Open);
            try
            {
                //タグ情報を取得する
                PS4_MP3Reader.FileInfo info = PS4_MP3Reader.CheckImportFile(sr);
                if (info != null && info.fileType == PS4_MP3Reader.eFileType.MP3)
                {
                    //ディレクトリ情報の作成
                    DirectoryInfo dirInfo = new DirectoryInfo(file);

                    //ファイルリストに追加
                    MySound_FileList tmp = new MySound_FileList();
                    tmp.name = CutFileName(file);

                    //タイトル名
                    if (string.IsNullOrEmpty(info.Title))
                    {
                        //ファイル名から切り出した文字
                        tmp.title = TrimFileName(tmp.name, trimLength);
                    }
                    else
                    {
                        tmp.title = info.Title;
                    }
                    tmp.create_time = dirInfo.CreationTime;
                    FileList_Match.Add(tmp);
                }
            }
            finally
            {
                //最後に、FileStreamをclose()してあげます
                if (sr != null)
                {
                    // Disposal sits in finally, so a file whose tag read throws is still closed.
                    sr.Dispose();
                }

            }
        }
        //名前順で並び変え
        FileList_Match.Sort((MySound_FileList a, MySound_FileList b) =>
        {
            return a.name.CompareTo(b.name);
        });
    }

    public static bool Check_File(string fname)
    {
        if (File.Exists(Root_DirectotyPath + fname))
            return true;

        return false;
    }

    public static bool Check_File_PathCut(string fname)
    {
        if (File.Exists(Root_DirectotyPath + fname))
            return true;

        return false;
    }


    //ファイル情報チェック
    public static bool Check_File(int index)
    {
        // Indices from 10000 up address FileList_Match, so 10002 is entry 2. Lower values and
        // values past the end of the list give false, as does an entry whose file is no longer in
        // the folder.
        int file_index = index - 10000;
        if (file_index < 0)
        {
            return false;
        }
        if (FileList_Match.Count == 0 || FileList_Match.Count <= file_index)
        {
            return false;
        }
        if (Check_File(FileList_Match[file_index].name) == false)
        {
            return false;
        }

        return true;
    }

    //初期化
    public static void Init()
    {
        Check_Directory();
        Get_FileList();
    }

    //初期化
    public static IEnumerator CoInit(int trimLength = 14)
    {
        Check_Directory();
        FileList_Match.Clear();

        System.Threading.ParameterizedThreadStart param =
            new System.Threading.ParameterizedThreadStart(Get_FileListFunc);
        Thread thr = new Thread(param);
        // FileList_Match is filled from the worker thread, so callers should read it only after
        // this coroutine finishes.
        thr.Start(trimLength);

        // Polls once per frame; Join then returns at once because the thread has already ended.
        while (thr.IsAlive)
        {
            yield return null;
        }

        thr.Join();
        thr = null;
    }

    //ゲーム内のサウンドテーブルに設定させる
    public static void Set(Menu_SoundManager.SYSTEM_SOUND bgm_mode, string fname)
    {
        // Only the admission and battle BGM slots are stored; any other mode is ignored.
        switch (bgm_mode)
        {
            case Menu_SoundManager.SYSTEM_SOUND.BGM_ADMISSION:
                {
                    Menu_SoundManager.MyMusic_SelectFile_Admission = fname;
                    break;
                }
            case Menu_SoundManager.SYSTEM_SOUND.BGM_BATTLE:
                {
                    Menu_SoundManager.MyMusic_SelectFile_Match = fname;
                    break;
                }
        }
    }
}
