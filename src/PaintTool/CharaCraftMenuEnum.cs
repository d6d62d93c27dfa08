/*
 * Defines the character-craft menu's entries and the states its selection passes through.
 */
namespace PaintTool
{
	public enum CharaCraftMenuEnum
	{
		LoadWorkData = 0,
		LoadPreset,
		LoadWrestler,
		LoadExternalImage,
		Blank,
		/// <summary>
		/// Num is 5, the count of entries before it.
		/// </summary>
		Num
	}

	public enum CharaCraftMenuStateEnum
	{
		SelectMenu = 0,
		SelectWorkData,
		SelectPresetPartsType,
		SelectPresetParts,
		SelectWrestler,
		SelectWrestlerPartsType,
		SelectExternalImage,
		SelectExternalImageTexType,
		SelectBlankPartsType,
	}
}
