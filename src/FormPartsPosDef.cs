/// <summary>
/// Index into FormPartsData.pos and scale as the form files name it.
/// </summary>
public enum FormPartsPosDef
{
	CENTER = 0,
	RIGHT_TOP,
	RIGHT_BOTTOM,
	LEFT_BOTTOM,
	LEFT_TOP,
	MAX_POSNUM,
}
