/*
 * Loads the tab-separated ThemeMusicList table from Resources at Awake into a list of
 * ThemeMusicInfo and serves lookups by ID. Each data row gives ID, DLC number, two names and a
 * file name, and parsing stops at a row whose first cell is "end".
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// テーマ曲の情報
/// </summary>
public class ThemeMusicInfo
{
    public ThemeMusicID         id;
    public DLCEnum              dlc;
    public string[]             name        = new string[2];
    public string               fileName;
}

/// <summary>
/// テーマ曲の情報
/// </summary>
public class ThemeMusicInfoManager : MonoBehaviour
{
    private const string CSVPath = "DataBase/";
    public static ThemeMusicInfoManager inst = null;

    /// <summary>
    /// Rows are kept in file order; duplicate IDs stay in the list, but lookups return the first.
    /// </summary>
    public List<ThemeMusicInfo>     themeMusicList = new List<ThemeMusicInfo>();

    void Awake()
    {
        inst = this;

        Parse();
    }

    public ThemeMusicInfo GetThemeMusicInfo(ThemeMusicID theme_id)
    {
        // Linear scan; null when no row has the ID.
        foreach(ThemeMusicInfo mi in themeMusicList) {
            if(mi.id == theme_id) {
                return mi;
            }
        }
        return null;
    }

    /// <summary>
    /// Int型パラメータの取得
    /// </summary>
    private static int  ParsePrm_Int(string s, int dgt, ThemeMusicID theme_id, string err_msg)
    {
        // nullか空白
        if(string.IsNullOrEmpty(s)) {
            // Same fixed-width rule as the story parser: with dgt 1, "3 ..." gives 3, a leading N
            // gives -1 and a missing space gives 0.
            return 0;
        }
        
        // NULL
        if(s.Substring(0, 1).Equals("N")) {
            return -1;
        }
        
        // 区切り文字
        if(!s.Substring(dgt, 1).Equals(" ")) {
            return 0;
        }
        
        // デコード
        int ret = 0;
        try {
            ret = Int32.Parse(s.Substring(0, dgt));
            return ret;
        }
        catch {
            return 0;
        }
    }

    /// <summary>
    /// パース
    /// </summary>
    private void    Parse()
    {
        float   time = Time.realtimeSinceStartup;   // パース時間計測開始
        TextAsset   csv       = Resources.Load(CSVPath + "ThemeMusicList") as TextAsset;
        StringReader    reader  = new StringReader(csv.text);
        string  text;


        // パース開始
        reader.ReadLine();              // 一行目は無視

        while(true)
        {
            text = reader.ReadLine();
            string[] row = text.Split('\t');

            int no = 0;
            if(string.Equals(row[no], "end")) {
                break;
            }

            // パラメータを登録
            ThemeMusicInfo mi = new ThemeMusicInfo();
            
            mi.id                           = (ThemeMusicID)(Int32.Parse(row[no]));
            no++;
            // An empty DLC cell means DLCEnum.Invalid.
            mi.dlc                          =DLCEnum.Invalid;
            if(!string.IsNullOrEmpty(row[no])) {
                mi.dlc                     =(DLCEnum)(ParsePrm_Int(row[no], 1, mi.id, "************************* Invalid DLC number is specified."));
            }
            no++;
            mi.name[0]                      = Misc.ModifyCSVText(row[no]);  no++;
            mi.name[1]                      = Misc.ModifyCSVText(row[no]);  no++;
            // The file name is stored as read, while the two names go through Misc.ModifyCSVText.
            mi.fileName                     = row[no];                      no++;
       
            this.themeMusicList.Add(mi);
        }

        float   parse_time = Time.realtimeSinceStartup - time;
        Resources.UnloadAsset(csv);
    }
}
