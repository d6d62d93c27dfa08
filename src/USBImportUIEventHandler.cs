/*
 * Relays Unity EventSystem callbacks received by this UI object to C# events, so other scripts can
 * react by subscribing instead of implementing the interfaces themselves. Each of the eleven
 * interface methods passes its event data on unchanged to the matching event, and does nothing
 * when that event has no subscribers.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// +cond RICORD_EXCLUDE

/// <summary>
/// USBImport UI event handler
/// </summary>
public class USBImportUIEventHandler : UIBehaviour,
    IMoveHandler,
    IScrollHandler,
    IPointerDownHandler, IPointerUpHandler,
    IPointerEnterHandler, IPointerExitHandler,
    ISelectHandler, IDeselectHandler,
    IPointerClickHandler,
    ISubmitHandler,
    ICancelHandler
{

    //_________________________________________________

    public delegate void OnMoveHandler(AxisEventData eventData);

    /// <summary>
    /// Raised from OnMove with the navigation axis data of pad or arrow key moves while this object
    /// is selected.
    /// </summary>
    public event OnMoveHandler onMove;

    public delegate void OnScrollHandler(PointerEventData eventData);

    /// <summary>
    /// Raised from OnScroll, with the scroll delta in the pointer data.
    /// </summary>
    public event OnScrollHandler onScroll;

    public delegate void OnPointerDownHandler(PointerEventData eventData);

    public event OnPointerDownHandler onPointerDown;

    public delegate void OnPointerUpHandler(PointerEventData eventData);

    public event OnPointerUpHandler onPointerUp;

    public delegate void OnPointerEnterHandler(PointerEventData eventData);

    /// <summary>
    /// Raised when a pointer enters this object; menus can use it to move selection to whatever the
    /// mouse hovers.
    /// </summary>
    public event OnPointerEnterHandler onPointerEnter;

    public delegate void OnPointerExitHandler(PointerEventData eventData);

    public event OnPointerExitHandler onPointerExit;

    public delegate void OnSelectHandler(BaseEventData eventData);

    /// <summary>
    /// Select and deselect come from EventSystem selection changes, so pad navigation and code
    /// calls both raise them, not only the mouse.
    /// </summary>
    public event OnSelectHandler onSelect;

    public delegate void OnDeselectHandler(BaseEventData eventData);

    public event OnDeselectHandler onDeselect;

    public delegate void OnPointerClickHandler(PointerEventData eventData);

    public event OnPointerClickHandler onPointerClick;

    /// <summary>
    /// Submit and cancel come from the input module's submit and cancel buttons while this object
    /// is selected.
    /// </summary>
    public delegate void OnSubmitHandler(BaseEventData eventData);

    public event OnSubmitHandler onSubmit;

    public delegate void OnCancelHandler(BaseEventData eventData);

    public event OnCancelHandler onCancel;


    //_________________________________________________

    #region IMoveHandler implementation

    public void OnMove(AxisEventData eventData)
    {
        // The null check turns a callback with no subscribers into a no-op instead of an
        // exception; the other handlers follow the same pattern.
        if (onMove != null) { 
            onMove(eventData);
        }
    }

    #endregion

    #region IScrollHandler implementation

    public void OnScroll(PointerEventData eventData)
    {
        if (onScroll != null) { 
            onScroll(eventData);
        }
    }

    #endregion

    #region IPointerDownHandler implementation

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onPointerDown != null) { 
            onPointerDown(eventData);
        }
    }

    #endregion

    #region IPointerUpHandler implementation

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onPointerUp != null) { 
            onPointerUp(eventData);
        }
    }

    #endregion

    #region IPointerEnterHandler implementation

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Handlers are called in subscription order, and each gets the same event data object.
        if (onPointerEnter != null){
            onPointerEnter(eventData);
        }
    }

    #endregion

    #region IPointerExitHandler implementation

    public void OnPointerExit(PointerEventData eventData)
    {
        if (onPointerExit != null){
            onPointerExit(eventData);
        }
    }

    #endregion

    #region ISelectHandler implementation

    public void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null){
            onSelect(eventData);
        }
    }

    #endregion

    #region IDeselectHandler implementation

    public void OnDeselect(BaseEventData eventData)
    {
        if (onDeselect != null){
            onDeselect(eventData);
        }
    }

    #endregion

    #region IPointerClickHandler implementation

    /// <summary>
    /// Click is raised after a down and up on this same object, separately from OnPointerDown and
    /// OnPointerUp.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (onPointerClick != null){
            onPointerClick(eventData);
        }
    }

    #endregion

    #region ISubmitHandler implementation

    public void OnSubmit(BaseEventData eventData)
    {
        if (onSubmit != null){
            onSubmit(eventData);
        }
    }

    #endregion

    #region ICancelHandler implementation

    /// <summary>
    /// Last relay; like the others, it does not mark the event data as used, so other handlers
    /// still see it.
    /// </summary>
    public void OnCancel(BaseEventData eventData)
    {
        if (onCancel != null){
            onCancel(eventData);
        }
    }

    #endregion
}

/// -endcond
