/// <summary>
/// Names the limit MAX_PARTSNUM, 20; cast it to int for use as a count.
/// </summary>
public enum FormPartsNumDef
{
	MAX_PARTSNUM = 20,
}
