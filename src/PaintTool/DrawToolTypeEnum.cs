/*
 * Numbers four drawing tools, pen, line, circle and rectangle, from 0.
 */
namespace PaintTool
{
	public enum DrawToolTypeEnum
	{
		Pen = 0,
		Line,
		Circle,
		Rectangle,
	}
}
