using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Text input of the online room name window and chat; onDeselect fires when the field loses the
/// selection.
/// </summary>
public class Menu_OnlineRoom_InputField : Blt_InputField
{
	public UnityEvent onDeselect = new UnityEvent();

	public override void OnDeselect(BaseEventData eventData)
	{
		base.OnDeselect(eventData);
		onDeselect.Invoke();
	}
}
