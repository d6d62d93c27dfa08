/*
 * Forwards Unity EventSystem input events on a UI object to delegate properties. Menu code can
 * then react to move, scroll, pointer, selection, submit and cancel events without deriving its
 * own component. Each interface method calls its delegate only when one is assigned; an unassigned
 * delegate means the event is ignored. Pointer events arrive only if the EventSystem can target
 * this GameObject, for example through a raycast-receiving Graphic.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class Menu_Online_UIEventHandler : UIBehaviour, IMoveHandler,
IScrollHandler , IPointerDownHandler , IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler,
ISelectHandler, IDeselectHandler, IPointerClickHandler, ISubmitHandler , ICancelHandler
{
    /// <summary>
    /// One delegate type per event, each taking the same event data type as the interface method it
    /// serves.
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
    /// Assigning replaces any earlier handler; use += to chain several.
    /// </summary>
    public OnMoveHandler onMove { get; set; }
    public OnScrollHandler onScroll { get; set; }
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
    /// The null check turns an unassigned handler into a no-op instead of a NullReferenceException;
    /// each method below follows the same pattern.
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
    public void OnPointerClick(PointerEventData eventData)
    {
        if (onPointerClick != null)
        {
            onPointerClick(eventData);
        }
    }
    /// <summary>
    /// The input module sends Submit and Cancel to the currently selected object, so these two fire
    /// only while this object is selected.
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
