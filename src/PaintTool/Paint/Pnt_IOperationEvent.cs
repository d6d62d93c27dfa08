/*
 * Callbacks a paint operation implements for update, selection, deselection, decision, another
 * operation type's decision and colour changes.
 */
using UnityEngine;

namespace PaintTool.Paint
{
  /// <summary>
  /// 操作インターフェース
  /// </summary>
  public interface Pnt_IOperationEvent
  {
    void OnUpdate();
    void OnSelect();
    void OnDeselect();
    void OnDecide();
    void OnDecideOther(OperationTypeEnum type);
    void OnColorChange(Color color);
  }
}
