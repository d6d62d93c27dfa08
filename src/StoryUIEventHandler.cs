/*
 * Bridges Unity's EventSystem to C# events. Implementing the handler interfaces makes the
 * component receive pointer, selection, move, scroll, submit and cancel events for its GameObject,
 * and each callback re-raises its event on the matching event field. Other code subscribes to
 * these events instead of writing its own handler component. Event data passes through unchanged,
 * and with no subscriber an event is simply dropped.
 */
using UnityEngine.EventSystems;

public class StoryUIEventHandler : UIBehaviour, IMoveHandler, IScrollHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler, IPointerClickHandler, ISubmitHandler, ICancelHandler, IEventSystemHandler
{
	/// <summary>
	/// One event per interface callback; each is raised only from the callback of the same name.
	/// </summary>
	public event StoryUIEventHandler.OnMoveHandler onMove;

	public event StoryUIEventHandler.OnScrollHandler onScroll;

	public event StoryUIEventHandler.OnPointerDownHandler onPointerDown;

	public event StoryUIEventHandler.OnPointerUpHandler onPointerUp;

	public event StoryUIEventHandler.OnPointerEnterHandler onPointerEnter;

	public event StoryUIEventHandler.OnPointerExitHandler onPointerExit;

	public event StoryUIEventHandler.OnSelectHandler onSelect;

	public event StoryUIEventHandler.OnDeselectHandler onDeselect;

	public event StoryUIEventHandler.OnPointerClickHandler onPointerClick;

	public event StoryUIEventHandler.OnSubmitHandler onSubmit;

	public event StoryUIEventHandler.OnCancelHandler onCancel;

	/// <summary>
	/// Called by the EventSystem. The null check skips the call when there are no subscribers,
	/// because invoking a null delegate would throw; every callback below follows the same pattern.
	/// </summary>
	public void OnMove(AxisEventData eventData)
	{
		if (this.onMove != null)
		{
			this.onMove(eventData);
		}
	}

	public void OnScroll(PointerEventData eventData)
	{
		if (this.onScroll != null)
		{
			this.onScroll(eventData);
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (this.onPointerDown != null)
		{
			this.onPointerDown(eventData);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (this.onPointerUp != null)
		{
			this.onPointerUp(eventData);
		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		if (this.onPointerEnter != null)
		{
			this.onPointerEnter(eventData);
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		if (this.onPointerExit != null)
		{
			this.onPointerExit(eventData);
		}
	}

	public void OnSelect(BaseEventData eventData)
	{
		if (this.onSelect != null)
		{
			this.onSelect(eventData);
		}
	}

	public void OnDeselect(BaseEventData eventData)
	{
		if (this.onDeselect != null)
		{
			this.onDeselect(eventData);
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (this.onPointerClick != null)
		{
			this.onPointerClick(eventData);
		}
	}

	public void OnSubmit(BaseEventData eventData)
	{
		if (this.onSubmit != null)
		{
			this.onSubmit(eventData);
		}
	}

	public void OnCancel(BaseEventData eventData)
	{
		if (this.onCancel != null)
		{
			this.onCancel(eventData);
		}
	}

	/// <summary>
	/// Each delegate type mirrors its interface method's parameter: move gets AxisEventData,
	/// pointer and scroll events get PointerEventData, and select, deselect, submit and cancel get
	/// BaseEventData.
	/// </summary>
	public delegate void OnMoveHandler(AxisEventData eventData);

	public delegate void OnScrollHandler(PointerEventData eventData);

	public delegate void OnPointerDownHandler(PointerEventData eventData);

	public delegate void OnPointerUpHandler(PointerEventData eventData);

	public delegate void OnPointerEnterHandler(PointerEventData eventData);

	public delegate void OnPointerExitHandler(PointerEventData eventData);

	public delegate void OnSelectHandler(BaseEventData eventData);

	public delegate void OnDeselectHandler(BaseEventData eventData);

	public delegate void OnPointerClickHandler(PointerEventData eventData);

	public delegate void OnSubmitHandler(BaseEventData eventData);

	public delegate void OnCancelHandler(BaseEventData eventData);
}
