/*
 * Splits Unity EventSystem pointer callbacks into separate C# events per mouse button, so a UI
 * element can subscribe to, say, only right clicks. Down, up and click are switched on
 * eventData.button to the Left, Right or Middle event, while enter, exit and scroll are forwarded
 * whatever the button. Every raise checks for subscribers first, because invoking an event that
 * has none throws NullReferenceException.
 */
using UnityEngine.EventSystems;

public class Menu_OnlineRoom_MouseEventHandler : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IScrollHandler
{
	/// <summary>
	/// Each event has its own delegate type, all taking the raw PointerEventData so subscribers can
	/// read position, button and deltas themselves.
	/// </summary>
	public delegate void OnLeftPointerDownHandler(PointerEventData eventData);

	public event OnLeftPointerDownHandler onLeftPointerDown;

	public delegate void OnRightPointerDownHandler(PointerEventData eventData);

	public event OnRightPointerDownHandler onRightPointerDown;

	public delegate void OnMiddlePointerDownHandler(PointerEventData eventData);

	public event OnMiddlePointerDownHandler onMiddlePointerDown;

	public delegate void OnLeftPointerUpHandler(PointerEventData eventData);

	public event OnLeftPointerUpHandler onLeftPointerUp;

	public delegate void OnRightPointerUpHandler(PointerEventData eventData);

	public event OnRightPointerUpHandler onRightPointerUp;

	public delegate void OnMiddlePointerUpHandler(PointerEventData eventData);

	public event OnMiddlePointerUpHandler onMiddlePointerUp;

	public delegate void OnLeftPointerClickHandler(PointerEventData eventData);

	public event OnLeftPointerClickHandler onLeftPointerClick;

	public delegate void OnRightPointerClickHandler(PointerEventData eventData);

	public event OnRightPointerClickHandler onRightPointerClick;

	public delegate void OnMiddlePointerClickHandler(PointerEventData eventData);

	public event OnMiddlePointerClickHandler onMiddlePointerClick;

	public delegate void OnPointerEnterHandler(PointerEventData eventData);

	public event OnPointerEnterHandler onPointerEnter;

	public delegate void OnPointerExitHandler(PointerEventData eventData);

	public event OnPointerExitHandler onPointerExit;

	public delegate void OnScrollHandler(PointerEventData eventData);

	public event OnScrollHandler onScroll;

	/// <summary>
	/// Called by the EventSystem when a press lands on this object's raycast target; implementing
	/// the down handler is also what lets the object receive the matching up callback.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
		switch (eventData.button)
		{
		case PointerEventData.InputButton.Left:
			if (onLeftPointerDown != null)
			{
				this.onLeftPointerDown.Invoke(eventData);
			}
			break;
		case PointerEventData.InputButton.Right:
			if (onRightPointerDown != null)
			{
				this.onRightPointerDown.Invoke(eventData);
			}
			break;
		case PointerEventData.InputButton.Middle:
			if (onMiddlePointerDown != null)
			{
				this.onMiddlePointerDown.Invoke(eventData);
			}
			break;
		}
	}

	/// <summary>
	/// The EventSystem sends the release to the object that took the press, even if the pointer has
	/// moved off it since, so these events pair with the down events above.
	/// </summary>
	public void OnPointerUp(PointerEventData eventData)
	{
		switch (eventData.button)
		{
		case PointerEventData.InputButton.Left:
			if (onLeftPointerUp != null)
			{
				this.onLeftPointerUp.Invoke(eventData);
			}
			break;
		case PointerEventData.InputButton.Right:
			if (onRightPointerUp != null)
			{
				this.onRightPointerUp.Invoke(eventData);
			}
			break;
		case PointerEventData.InputButton.Middle:
			if (onMiddlePointerUp != null)
			{
				this.onMiddlePointerUp.Invoke(eventData);
			}
			break;
		}
	}

	/// <summary>
	/// A click is raised only when press and release happen on the same object, and it arrives
	/// after OnPointerUp for that button.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData)
	{
		switch (eventData.button)
		{
		case PointerEventData.InputButton.Left:
			if (onLeftPointerClick != null)
			{
				this.onLeftPointerClick.Invoke(eventData);
			}
			break;
		case PointerEventData.InputButton.Right:
			if (onRightPointerClick != null)
			{
				this.onRightPointerClick.Invoke(eventData);
			}
			break;
		case PointerEventData.InputButton.Middle:
			if (onMiddlePointerClick != null)
			{
				this.onMiddlePointerClick.Invoke(eventData);
			}
			break;
		}
	}

	/// <summary>
	/// Enter and exit carry no button distinction, so one event each covers hovering regardless of
	/// which button is held.
	/// </summary>
	public void OnPointerEnter(PointerEventData eventData)
	{
		if (onPointerEnter != null)
		{
			this.onPointerEnter.Invoke(eventData);
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		if (onPointerExit != null)
		{
			this.onPointerExit.Invoke(eventData);
		}
	}

	/// <summary>
	/// The wheel movement is in eventData.scrollDelta, which subscribers read from the forwarded
	/// data.
	/// </summary>
	public void OnScroll(PointerEventData eventData)
	{
		if (onScroll != null)
		{
			this.onScroll.Invoke(eventData);
		}
	}
}
