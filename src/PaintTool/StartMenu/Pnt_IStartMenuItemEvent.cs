/*
 * Callbacks a start menu item implements for update, selection, deselection and decision.
 */
namespace PaintTool.StartMenu
{
  /// <summary>
  /// スタートメニューアイテムのイベントインターフェース
  /// </summary>
  public interface Pnt_IStartMenuItemEvent
  {
    void OnUpdate();
    void OnSelect();
    void OnDeselect();
    void OnDecide();
  }
}
