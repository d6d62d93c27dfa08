/*
 * Static helpers that shorten file paths for display and test whether a file exists.
 */
using UnityEngine;
using System.IO;

public class Misc_String
{
    //ディレクトリ名をトリミングする関数
    public static string TrimFileName(string fname, int length = 14)
    {
        string outstring = fname;
        int index = outstring.LastIndexOf("\\");
        if (index != -1)
        {
            outstring = outstring.Substring(index + 1);
        }

        // Cuts at the first dot, so my.song.wav becomes my; names longer than length keep length
        // characters plus "...".
        index = outstring.IndexOf(".");
        if (index != -1)
        {
            outstring = outstring.Substring(0, index);
        }

        if (outstring.Length > length)
        {
            outstring = outstring.Substring(0, length);
            outstring += "...";
        }
        return outstring;
    }

    public static string CutFileName(string fname)
    {
        string outstring = fname;
        // Splits on forward slashes only, so a path using backslashes comes back whole.
        int index = outstring.LastIndexOf("/");
        if (index != -1)
        {
            outstring = outstring.Substring(index + 1);
        }

        return outstring;
    }

    public static bool Check_File(string fname)
    {
        if (File.Exists(fname))
            return true;
        return false;
    }
}
