/// <summary>
/// Reversal type of a wrestler: the column of MatchData.mCriticalTypeTbl1 and ReversalSkillData.mRevWazaTbl (14 types).
/// </summary>
public enum ReversalTypeEnum
{
	Type_0,
	Type_1,
	Type_2,
	Type_3,
	Type_4,
	Type_5,
	Type_6,
	Type_7,
	Type_8,
	Type_9,
	Type_10,
	Type_11,
	Type_12,
	Type_13,
	Num,
}
