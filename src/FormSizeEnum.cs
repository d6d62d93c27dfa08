/// <summary>
/// Body size of a form; also the index into FormPartsData.pos.
/// </summary>
public enum FormSizeEnum
{
	S = 0,
	M,
	L,
	G,
	Female,
}
