using UnityEngine;

/// <summary>
/// コンフィグウィンドウの定義.
/// </summary>
public static class Wmt_ConfigWindowDefine
{
    /// <summary>
    /// リングの表示 
    /// </summary>
	public enum RingDraw
	{
		OFF			= 0,
		WIRE		= 1,
		ALL			= 2,
		/// <summary>
		/// Count of the real values; RingText has one label for each.
		/// </summary>
		MAX,
	}

	/// <summary>
	/// Indexed by the RingDraw value, so the order must match the enum.
	/// </summary>
	public static readonly string[] RingText = { "OFF", "ワイヤーフレーム", "全表示" };
}
