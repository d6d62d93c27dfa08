/// <summary>
/// Critical type of a wrestler: the row of MatchData.mCriticalTypeTbl1/2 and of MatchMisc.Critical_CheckTbl.
/// </summary>
public enum CriticalTypeEnum
{
	CRT_NONE,
	Striking,
	Suplex,
	Submission,
	Power,
	Technique,
	Num,
	None = CRT_NONE,
}
