/// <summary>
/// Column order of FP_StringData.Ranking_ItemName; also the index of lastRanking and pointHistory.
/// </summary>
public enum Ranking
{
	Total,
	POPULARITY,
	WRESTLER,
	FACILITY,
	MP,
	BELT
}
