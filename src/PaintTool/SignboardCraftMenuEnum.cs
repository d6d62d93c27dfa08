using UnityEngine;

namespace PaintTool
{
  /// <summary>
  /// 看板クラフトメニュー定義
  /// </summary>
  public enum SignboardCraftMenuEnum
  {
    /// <summary> 作品データから読み込み </summary>
    LoadWorkData,
    /// <summary> 外部の画像を読み込む </summary>
    LoadExternalImage,
    /// <summary> 白紙 </summary>
    Blank,
    /// <summary> 最大数 </summary>
    Num,
  }
}
