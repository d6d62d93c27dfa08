using UnityEngine.EventSystems;

/// <summary>
/// Text input of the ring craft name window.
/// </summary>
public class Rng_InputField : Blt_InputField
{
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
