/// <summary>
/// Dropdown of the belt craft and online menus.
/// </summary>
public class Blt_Dropdown : Cos_Dropdown
{
	/// <summary>
	/// True while the list is open.
	/// </summary>
	public bool IsActiveItem()
	{
		return GetDropDownItemCount() > 0;
	}
}
