/*
 * Receives Unity EventSystem callbacks and re-raises each one as a C# event, so other scripts can
 * subscribe with += instead of implementing the interfaces themselves. Each handler checks its
 * event for null first, so a callback with no subscribers does nothing. Each delegate takes the
 * same event-data type as the interface method it mirrors.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OMS_UIEventHandler : UIBehaviour, IMoveHandler, IScrollHandler, IPointerDownHandler, IPointerUpHandler,
																IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler,
																IPointerClickHandler, ISubmitHandler, ICancelHandler
{
	/// <summary>
	/// Move takes AxisEventData. Scroll, pointer and click take PointerEventData. Select, deselect,
	/// submit and cancel take BaseEventData.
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

    /// <summary>
    /// Pointer, scroll and move events, raised only while this object receives them from the
    /// EventSystem.
    /// </summary>
    public event OnMoveHandler onMove;
    public event OnScrollHandler onScroll;
    public event OnPointerDownHandler onPointerDown;
    public event OnPointerUpHandler onPointerUp;
    public event OnPointerEnterHandler onPointerEnter;
    public event OnPointerExitHandler onPointerExit;

    /// <summary>
    /// Selection and click events; select and deselect follow the EventSystem's current selection.
    /// </summary>
    public event OnSelectHandler onSelect;
    public event OnDeselectHandler onDeselect;
    public event OnPointerClickHandler onPointerClick;

    /// <summary>
    /// Submit and cancel come from navigation input while this object is selected.
    /// </summary>
    public event OnSubmitHandler onSubmit;
    public event OnCancelHandler onCancel;

    /// <summary>
    /// Called for directional navigation while this object is selected.
    /// </summary>
    public void OnMove(AxisEventData eventData)
    {
        if (onMove != null)
        {
            onMove(eventData);
        }
    }

    public void OnScroll(PointerEventData eventData)
    {
        if (onScroll != null)
        {
            onScroll(eventData);
        }
    }

    // Trigger all registered callbacks.
    public void OnPointerDown(PointerEventData eventData)
    {
        if (onPointerDown != null)
        {
            onPointerDown(eventData);
        }
    }

    // Trigger all registered callbacks.
    public void OnPointerUp(PointerEventData eventData)
    {
        if (onPointerUp != null)
        {
            onPointerUp(eventData);
        }
    }

    // Trigger all registered callbacks.
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onPointerEnter != null)
        {
            onPointerEnter(eventData);
        }
    }

    // Trigger all registered callbacks.
    public void OnPointerExit(PointerEventData eventData)
    {
        if (onPointerExit != null)
        {
            onPointerExit(eventData);
        }
    }

    public void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null)
        {
            onSelect(eventData);
        }
    }

    public void OnDeselect(BaseEventData eventData)
    {
        if (onDeselect != null)
        {
            onDeselect(eventData);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onPointerClick != null)
        {
            onPointerClick(eventData);
        }
    }

    public void OnSubmit(BaseEventData eventData)
    {
        if (onSubmit != null)
        {
            onSubmit(eventData);
        }
    }

    public void OnCancel(BaseEventData eventData)
    {
        if (onCancel != null)
        {
            onCancel(eventData);
        }
    }
}
