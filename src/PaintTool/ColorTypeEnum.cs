/*
 * Separates Transparent at 0 from Color at 1 as two color types.
 */
namespace PaintTool
{
	public enum ColorTypeEnum
	{
		Transparent = 0,
		Color,
	}
}
