/*
 * Numbers Yes and No as 0 and 1, so Num counts two.
 */
namespace PaintTool
{
	public enum ConfirmTypeEnum
	{
		Yes = 0,
		No,
		Num
	}
}
