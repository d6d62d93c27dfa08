/// <summary>
/// Promotion items a form can show, in the order of FormRenderer.PrdItemObj.
/// </summary>
public enum PrdItemEnum
{
	IronFinger = 0,
	Sickle,
	Fork,
	Mic,
	Chair,
	BrassKnackle,
}
