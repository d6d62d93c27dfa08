/// <summary>
/// Match styles in the column order of FP_StringData.FP_Style; Num stands for "no preference".
/// </summary>
public enum FP_MatchStyle
{
	Strong,
	KingsRoad,
	Showman,
	Stoic,
	Lucha,
	Hardcore,
	Free,
	Num
}
