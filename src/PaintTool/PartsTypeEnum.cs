/*
 * Lists repaintable body parts from zero; Num counts them, and Unknown is -1.
 */
using UnityEngine;

namespace PaintTool
{
  /// <summary>
  /// 塗りなおすパーツの列挙定義
  /// </summary>
  public enum PartsTypeEnum
  {
    Face = 0,
    Chest,
    Body,
    UpperArm,
    ForeArm,
    Shin,
    Thigh,
    Hand,
    Foot,
    Num,
    Unknown = -1,
  }
}
