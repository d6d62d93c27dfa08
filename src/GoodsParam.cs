/// <summary>
/// One kind of goods: its name (Japanese, English) and its market point.
/// </summary>
public class GoodsParam
{
	public string[]	label;
	public int		Installation_Point;

	public GoodsParam(string label_J, string label_E, int point)
	{
		label = new string[2];
		label[0] = label_J;
		label[1] = label_E;
		Installation_Point = point;
	}
}
