/*
 * Selects character craft at 0 or signboard craft at 1.
 */
namespace PaintTool
{
	public enum CraftTypeEnum
	{
		CharaCraft = 0,
		SignboardCraft,
	}
}
