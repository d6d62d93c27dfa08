/// <summary>
/// Index into a promotion's per-territory popularity for the save file list.
/// </summary>
public enum FP_Area
{
	US,
	Praia,
	Independent,
	EUN,
	Num
}
