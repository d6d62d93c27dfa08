/// <summary>
/// Fighting style of a wrestler: the row of MatchData.FightStyleParam and the column of mCriticalTypeTbl2 (16 styles).
/// </summary>
public enum FightStyleEnum
{
	Fighter,
	Grappler,
	Shooter,
	Heel,
	Style_4,
	Style_5,
	Style_6,
	Style_7,
	Style_8,
	Style_9,
	Style_10,
	Style_11,
	Style_12,
	Style_13,
	Style_14,
	Style_15,
	Num,
}
