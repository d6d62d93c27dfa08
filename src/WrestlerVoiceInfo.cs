/*
 * Loads the wrestler voice table from a tab-separated text resource when the component wakes, then
 * answers lookups by voice type. Awake publishes the instance through the static inst, sets up the
 * fallback attribute and calls Parse, which builds one WrestlerVoiceInfo per record along with its
 * attribute list. GetWrestlerVoiceInfo searches that list in order and returns the first match or
 * null. GetWrestlerVoiceAttr turns a missing type or a too-large index into the shared Unknown
 * attribute.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WrestlerVoiceAttr
{
    public string[] description = new string[2];     // [JPN_ID]
    public CheerVoiceEnum cheerVoice = CheerVoiceEnum.Invalid;
}

public class WrestlerVoiceInfo
{
    public WrestlerVoiceTypeEnum type;
    public string parentFolder = string.Empty;
    public string fileNamePrefix = string.Empty;
	public DLCEnum dlc;
    public int sortOrder;
    public string[] name = new string[2];     // [JPN_ID]
    public List<WrestlerVoiceAttr> attr = new List<WrestlerVoiceAttr>();
}

public class WrestlerVoiceInfoManager : MonoBehaviour
{
    private const char Delimiter = '\t';
    private const string CSVPath = "DataBase/";

    public static WrestlerVoiceInfoManager inst;
    public List<WrestlerVoiceInfo> wrestlerVoiceInfo = new List<WrestlerVoiceInfo>();
    /// <summary>
    /// One shared object is returned for every failed lookup, so changing it changes what all later
    /// failed lookups see.
    /// </summary>
    private WrestlerVoiceAttr unknounVoiceAttr = new WrestlerVoiceAttr();

    private void Awake()
    {
        inst = this;
        unknounVoiceAttr.description[0] = "Unknown";
        unknounVoiceAttr.description[1] = "Unknown";
        unknounVoiceAttr.cheerVoice = CheerVoiceEnum.Invalid;
        Parse();
    }

    public WrestlerVoiceInfo GetWrestlerVoiceInfo(WrestlerVoiceTypeEnum type)
    {
        foreach (WrestlerVoiceInfo info in wrestlerVoiceInfo)
        {
            if (info.type == type)
            {
                return info;
            }
        }

        return null;
    }

    public WrestlerVoiceAttr GetWrestlerVoiceAttr(WrestlerVoiceTypeEnum type, int idx)
    {
        WrestlerVoiceInfo info = GetWrestlerVoiceInfo(type);

        if (info == null)
        {
            return unknounVoiceAttr;
        }

        // Only the upper bound is checked, so idx must not be negative.
        if (idx >= info.attr.Count)
        {
            return unknounVoiceAttr;
        }

        return info.attr[idx];
    }

    /// <summary>
    /// Returns 0 for an empty string and -1 when it starts with N. Otherwise it returns 0 unless
    /// the character at dgt is a space, and else the first dgt characters as a number, with 0 if
    /// that parse fails. With dgt 2, "12 x" gives 12 and "12x" gives 0.
    /// </summary>
    private static int ParsePrm_Int(string s, int dgt, WrestlerVoiceTypeEnum type, string err_msg)
    {
        if (string.IsNullOrEmpty(s))
        {
            return 0;
        }

        if (s.Substring(0, 1).Equals("N"))  //! Just return if it's N/A
        {
            return -1;
        }

        if (!s.Substring(dgt, 1).Equals(" "))  //! Return 0 unless a space follows the digits
        {
            return 0;
        }

        int val = 0;
        try
        {
            val = int.Parse(s.Substring(0, dgt));
            return val;
        }
        catch
        {
            return 0;
        }
    }

    private void Parse()
    {
        float time1 = Time.realtimeSinceStartup;

        // Every line is split on tabs up front, so the loops below can index csvDatas[row][column]
        // freely.
        TextAsset csvAsset = Resources.Load("DataBase/WrestlerVoiceList") as TextAsset;
        System.IO.StringReader reader = new System.IO.StringReader(csvAsset.text);
        List<string[]> csvDatas = new List<string[]>();

        while (true)
        {
            string line = reader.ReadLine();
            if (line == null)
            {
                break;
            }
            csvDatas.Add(line.Split(Delimiter));
        }

        // Records sit side by side, each taking four columns, with labels in column rec_idx and
        // values from rec_idx + 1. The second record therefore starts at column 4.
        int rec_idx = 0;

        while (true)
        {
            int line_idx = 0;

            // Each record starts again at row 0, and the word end in a record's first value cell
            // stops parsing.
            if (string.Equals(csvDatas[line_idx][rec_idx + 1], "end"))
            {
                break;
            }

            WrestlerVoiceInfo info = new WrestlerVoiceInfo();
            // Rows 0 to 5 hold, in order, the type, DLC (one digit), parent folder, file name
            // prefix, sort order, and the two names in value columns 1 and 2.
            info.type = (WrestlerVoiceTypeEnum)(int.Parse(csvDatas[line_idx][rec_idx + 1]));
            line_idx++;
            info.dlc = DLCEnum.Invalid;
            if (!string.IsNullOrEmpty(csvDatas[line_idx][rec_idx + 1]))
            {
                info.dlc = (DLCEnum)ParsePrm_Int(csvDatas[line_idx][rec_idx + 1], 1, info.type, "************************* Invalid DLC number is specified.");
            }
            line_idx++;
            info.parentFolder = csvDatas[line_idx][rec_idx + 1];
            line_idx++;
            info.fileNamePrefix = csvDatas[line_idx][rec_idx + 1];
            line_idx++;
            info.sortOrder = int.Parse(csvDatas[line_idx][rec_idx + 1]);
            line_idx++;
            info.name[0] = csvDatas[line_idx][rec_idx + 1];
            info.name[1] = csvDatas[line_idx][rec_idx + 2];
            line_idx++;

            // From row 6 on, each row is an attribute until one has end in the label column. An
            // attribute holds two descriptions and then an optional two-digit cheer voice.
            while (true)
            {
                if (string.Equals(csvDatas[line_idx][rec_idx], "end"))
                {
                    break;
                }

                WrestlerVoiceAttr attr = new WrestlerVoiceAttr();
                attr.description[0] = csvDatas[line_idx][rec_idx + 1];
                attr.description[1] = csvDatas[line_idx][rec_idx + 2];
                attr.cheerVoice = CheerVoiceEnum.Invalid;
                if (!string.IsNullOrEmpty(csvDatas[line_idx][rec_idx + 3]))
                {
                    attr.cheerVoice = (CheerVoiceEnum)ParsePrm_Int(csvDatas[line_idx][rec_idx + 3], 2, info.type, "************************* Invalid cheer voice is specified.");
                }

                info.attr.Add(attr);
                line_idx++;
            }

            wrestlerVoiceInfo.Add(info);

            rec_idx += 4;
        }

        float time2 = Time.realtimeSinceStartup - time1;
        // The asset is released once its text has been split and parsed into wrestlerVoiceInfo.
        Resources.UnloadAsset(csvAsset);
    }
}
