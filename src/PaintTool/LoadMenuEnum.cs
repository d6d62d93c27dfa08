/*
 * Declares three load menu entries counted by Num, and load menu states where Unknown is -1 and
 * SelectMenu is 0.
 */
namespace PaintTool
{
	public enum LoadMenuEnum
	{
		LoadPreset = 0,
		LoadWrestler,
		LoadExternalImage,
		Num
	}

	public enum LoadMenuStateEnum
	{
		Unknown = -1,
		SelectMenu = 0,
		SelectPresetPartsType,
		SelectPresetParts,
		SelectWrestler,
		SelectWrestlerPartsType,
		SelectExternalImageCharaCraft,
		SelectExternalImageSignboardCraft,
		SelectExternalImageTexType,
		/// <summary>
		/// Confirm states follow the eight select states, taking 8 up to 11.
		/// </summary>
		ConfirmPresetParts,
		ConfirmWrestler,
		ConfirmExternalImageCharaCraft,
		ConfirmExternalImageSignboardCraft,
	}
}
