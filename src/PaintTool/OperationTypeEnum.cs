/*
 * Numbers paint tool operations from File at 0 up to QuickColorPicker_11 at 26.
 */
namespace PaintTool
{
	public enum OperationTypeEnum
	{
		File = 0,
		Load,
		Pen,
		Line,
		Circle,
		Rectangle,
		Thickness,
		Transparent,
		Color,
		ColorPicker_HSV,
		ColorPicker_R,
		ColorPicker_G,
		ColorPicker_B,
		Scale,
		Quit,
		/// <summary>
		/// Twelve quick color picker slots take 15 to 26, so slot n is 15 plus n; slot 3 is 18.
		/// </summary>
		QuickColorPicker_0,
		QuickColorPicker_1,
		QuickColorPicker_2,
		QuickColorPicker_3,
		QuickColorPicker_4,
		QuickColorPicker_5,
		QuickColorPicker_6,
		QuickColorPicker_7,
		QuickColorPicker_8,
		QuickColorPicker_9,
		QuickColorPicker_10,
		QuickColorPicker_11,
		/// <summary>
		/// Num is 27, the count of operations; Unknown sits at -1 outside that range.
		/// </summary>
		Num,
		Unknown = -1,
	}
}
