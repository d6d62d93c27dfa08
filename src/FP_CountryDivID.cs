/// <summary>
/// Market division of a wrestler's home country, used to pick the starting popularity table.
/// </summary>
public enum FP_CountryDivID
{
	Unknown,
	Japan,
	USA,
	LatinAmerica,
	Europe,
	Others
}
