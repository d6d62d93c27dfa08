/*
 * Relays the EventSystem callbacks received by a UI object (move, pointer down, up, enter, exit
 * and click, select, deselect, submit, cancel) to delegate properties that other scripts subscribe
 * to. The receiving object needs no script of its own for each event. Each interface method calls
 * its delegate only when one is set, so events with no subscriber are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Blt_UIEventHandler : UIBehaviour, IMoveHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler, IPointerClickHandler, ISubmitHandler, ICancelHandler {

    public delegate void OnMoveHandler(AxisEventData eventData);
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
    /// Subscribers usually use +=, which reads the property, combines the delegates and writes the
    /// result back; plain = replaces every earlier subscriber.
    /// </summary>
    public OnMoveHandler onMove { get; set; }
    public OnPointerDownHandler onPointerDown { get; set; }
    public OnPointerUpHandler onPointerUp { get; set; }
    public OnPointerEnterHandler onPointerEnter { get; set; }
    public OnPointerExitHandler onPointerExit { get; set; }
    public OnSelectHandler onSelect { get; set; }
    public OnDeselectHandler onDeselect { get; set; }
    public OnPointerClickHandler onPointerClick { get; set; }
    public OnSubmitHandler onSubmit { get; set; }
    public OnCancelHandler onCancel { get; set; }

    /// <summary>
    /// The null check makes this a no-op when nothing is subscribed; the same check guards every
    /// method below.
    /// </summary>
    public void OnMove(AxisEventData eventData)
    {
        if (onMove != null)
        {
            onMove(eventData);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onPointerDown != null)
        {
            onPointerDown(eventData);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onPointerUp != null)
        {
            onPointerUp(eventData);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onPointerEnter != null)
        {
            onPointerEnter(eventData);
        }
    }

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

    /// <summary>
    /// Passes clicks from every mouse button; filtering by button is left to the subscriber.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (onPointerClick != null)
        {
            onPointerClick(eventData);
        }
    }

    /// <summary>
    /// Submit and cancel come from the EventSystem's input module, which is how keyboard or pad
    /// confirm and back reach subscribers.
    /// </summary>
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
