using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Pad input of the move tool: repeating pad directions move the focus the way the arrow keys
/// do. The panels read the pad buttons themselves.
/// </summary>
public static class Wmt_PadInputHandle
{
	public static void PadInputUpdate()
	{
		if (EventSystem.current == null)
			return;

		GameObject sel_obj = EventSystem.current.currentSelectedGameObject;
		if (sel_obj == null)
			return;
		Selectable sel = sel_obj.GetComponent<Selectable>();
		if (sel == null)
			return;

		// One direction a frame: left, then right, up, down.
		Selectable next = null;
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
		{
			next = sel.FindSelectableOnLeft();
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
		{
			next = sel.FindSelectableOnRight();
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			next = sel.FindSelectableOnUp();
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			next = sel.FindSelectableOnDown();
		}

		if (next != null && next.IsInteractable())
		{
			EventSystem.current.SetSelectedGameObject(next.gameObject);
		}
	}
}
