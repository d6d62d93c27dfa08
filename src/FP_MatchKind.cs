/// <summary>
/// Kind of a card; Tournament shortens the default time limit.
/// </summary>
public enum FP_MatchKind
{
	Normal,
	Tournament,
	Exhibition,
	TitleMatch,
	Normal_GoodCondition,
	Unknown
}
