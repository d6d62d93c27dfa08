using UnityEngine;

namespace PaintTool
{
  /// <summary>
  /// 看板クラフトメニューステート定義
  /// </summary>
  public enum SignboardCraftMenuStateEnum
  {
    /// <summary> メニューを選択 </summary>
    SelectMenu,
    /// <summary> 作品を選択 </summary>
    SelectWorkData,
    /// <summary> 外部の画像を選択 </summary>
    SelectExternalImage,
  }
}
