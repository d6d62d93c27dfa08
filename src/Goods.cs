/// <summary>
/// Row order of GoodsData's table.
/// </summary>
public enum Goods
{
	T_SHIRT,
	TOWEL,
	DVD,
	FIGURE,
	STABLE_GOODS,
	MASK,
	BENTO,
	Num
}
