/*
 * Declares the file menu's entries, counted by Num as five, and the states the file menu moves
 * through.
 */
namespace PaintTool
{
	public enum FileMenuEnum
	{
		LoadWorkData = 0,
		SaveWorkData,
		SaveWorkDataAs,
		SaveAsGameData,
		Delete,
		Num
	}

	public enum FileMenuStateEnum
	{
		Unknown = -1,
		SelectMenu = 0,
		SelectWorkData,
		ConfirmLoadWorkData,
		InputWorkDataFilename,
		InputGameDataFilename,
		SelectDeleteDataType,
		SelectDeleteWorkData,
		SelectDeleteGameData,
		ConfirmDeleteWorkData,
		ConfirmDeleteGameData,
		/// <summary>
		/// States run from SelectMenu at 0 to ErrorDeleteGameData at 10, with Unknown at -1 outside
		/// that range.
		/// </summary>
		ErrorDeleteGameData,
	}
}
