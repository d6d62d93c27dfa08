/// <summary>
/// A yes / no item of the debug menus; Num is the item's value count.
/// </summary>
public enum YNEnum
{
	No,
	Yes,
	Num,
}
