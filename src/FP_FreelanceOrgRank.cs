/// <summary>
/// Style rank reported for a wrestler without a promotion.
/// </summary>
public enum FP_FreelanceOrgRank
{
	All = 0
}
