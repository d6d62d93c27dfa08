namespace PaintTool
{
  /// <summary>
  /// ペイントツールステート
  /// </summary>
  public enum PaintToolStateEnum
  {
    /// <summary> スタートメニュー </summary>
    StartMenu,
    /// <summary> ペイントメニュー </summary>
    Paint,
 }
}
