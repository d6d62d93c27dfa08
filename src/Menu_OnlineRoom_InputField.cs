using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Text input of the online room name window; onBeginEdit fires when the field is selected for
/// editing.
/// </summary>
public class Menu_OnlineRoom_InputField : Blt_InputField
{
	public UnityEvent onBeginEdit = new UnityEvent();

	public override void OnSelect(BaseEventData eventData)
	{
		base.OnSelect(eventData);
		onBeginEdit.Invoke();
	}
}
