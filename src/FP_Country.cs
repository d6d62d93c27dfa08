/// <summary>
/// The four territories of promotion mode; the value indexes every per-country table
/// (popularity, free-agent lists, FP_StringData.Country). Num stands for "no country".
/// </summary>
public enum FP_Country
{
	USA,
	Japan,
	LatinAmerica,
	Europe,
	Num
}
