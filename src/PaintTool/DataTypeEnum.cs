/*
 * Numbers work data and game data 0 and 1; Num gives two.
 */
namespace PaintTool
{
	public enum DataTypeEnum
	{
		WorkData = 0,
		GameData,
		Num
	}
}
