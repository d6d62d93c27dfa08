/// <summary>
/// League scoring; the value is the row of LeagueController.LeaguePointTbl (a win is worth 2 or
/// 5 points).
/// </summary>
public enum LeaguePointMode
{
	_2Points,
	_5Points,
}
