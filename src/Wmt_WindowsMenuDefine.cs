using UnityEngine;

/// <summary>
/// Text colours that show whether a work-area row can be picked.
/// </summary>
public class Wmt_WindowsMenuDefine
{
    /// <summary>
    /// 非選択状態テキストの色
    /// </summary>
    public static readonly Color32 TextHalfColor = new Color32(50, 50, 50, 127);

    /// <summary>
    /// 選択状態テキストの色
    /// </summary>
    public static readonly Color32 TextColor = new Color32(50, 50, 50, 255);
}
