/*
 * Shared constants for the file-bank code: the bank count, two four-entry integer tables, two save
 * result messages, and a craft-data path fragment.
 */
using UnityEngine;

public static class Wmt_FileBankDefine
{

    public static readonly int FileBankMax = 10;

    public static readonly int[] MaxFPRFileName = { 2, 0, 4, 7 };
    public static readonly int[] MaxKIRFileName = { 1, 1, 6, 3 };

    public static readonly string SaveEndMes = "セーブが完了しました。";
    public static readonly string SaveErrorMes = "ハードディスクの容量が足りなくなりました。\n容量を確保してからセーブを行ってください。";

    public static readonly string SaveCraftPath = "/../Tools/waza_make/craft_data";
}
