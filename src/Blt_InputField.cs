using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Text input of the edit menus: Unity's InputField, driven by the menus' pad handling through
/// ProcessEvent and UpdateLabel. onBeginEdit fires when the field is selected for editing, before
/// it takes the focus, so a menu can open the console keyboard for it.
/// </summary>
public class Blt_InputField : InputField
{
	public UnityEvent onBeginEdit = new UnityEvent();

	public override void OnSelect(BaseEventData eventData)
	{
		base.OnSelect(eventData);
		onBeginEdit.Invoke();
	}

	/// <summary>
	/// Turns the event system's pad/keyboard navigation on or off.
	/// </summary>
	public void SendNavigationEvents(bool send)
	{
		if (EventSystem.current != null)
		{
			EventSystem.current.sendNavigationEvents = send;
		}
	}
}
