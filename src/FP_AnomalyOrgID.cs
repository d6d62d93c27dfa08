/// <summary>
/// Negative promotion ids. ERROR (-1) means "not found". The free-agent pools count down from
/// FreeAll, so FreeAll - i is the pool of FP_Country i (WrestlerSelectCommon).
/// </summary>
public enum FP_AnomalyOrgID
{
	ERROR				= -1,
	FreeAll				= -2,
	FreeMale			= -3,
	FreeFemale			= -4,
	FreeJunior			= -5,
	Free_USA			= -2,
	Free_Japan			= -3,
	Free_LatinAmerica	= -4,
	Free_Europe			= -5,
	FreeTypeMAX			= 4
}
