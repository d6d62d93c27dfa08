using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// UIのデリゲート
/// コールバック先：Menu_Workshop_UIEventManager
/// </summary>
public class Menu_Workshop_UIEventHandler : UIBehaviour, IMoveHandler, IScrollHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler,
    IPointerExitHandler, ISelectHandler, IDeselectHandler, IPointerClickHandler, ISubmitHandler, ICancelHandler {

    /// <summary>IMoveHandler</summary>
    public delegate void OnMoveHandler(AxisEventData eventData);

    /// <summary>IScrollHandler</summary>
    public delegate void OnScrollHandler(PointerEventData eventData);

    /// <summary>IPointerDownHandler</summary>
    public delegate void OnPointerDownHandler(PointerEventData eventData);

    /// <summary>IPointerUpHandler</summary>
    public delegate void OnPointerUpHandler(PointerEventData eventData);

    /// <summary>IPointerEnterHandler</summary>
    public delegate void OnPointerEnterHandler(PointerEventData eventData);

    /// <summary>IPointerExitHandler</summary>
    public delegate void OnPointerExitHandler(PointerEventData eventData);

    /// <summary>ISelectHandler</summary>
    public delegate void OnSelectHandler(BaseEventData eventData);

    /// <summary>IDeselectHandler</summary>
    public delegate void OnDeselectHandler(BaseEventData eventData);

    /// <summary>IPointerClickHandler</summary>
    public delegate void OnPointerClickHandler(PointerEventData eventData);

    /// <summary>ISubmitHandler</summary>
    public delegate void OnSubmitHandler(BaseEventData eventData);

    /// <summary>ICancelHandler</summary>
    public delegate void OnCancelHandler(BaseEventData eventData);

    /// <summary>IMoveHandler</summary>
    public OnMoveHandler onMove { get; set; }

    /// <summary>IScrollHandler</summary>
    public OnScrollHandler onScroll { get; set; }

    /// <summary>IPointerDownHandler</summary>
    public OnPointerDownHandler onPointerDown { get; set; }

    /// <summary>IPointerUpHandler</summary>
    public OnPointerUpHandler onPointerUp { get; set; }

    /// <summary>IPointerEnterHandler</summary>
    public OnPointerEnterHandler onPointerEnter { get; set; }

    /// <summary>IPointerExitHandler</summary>
    public OnPointerExitHandler onPointerExit { get; set; }

    /// <summary>ISelectHandler</summary>
    public OnSelectHandler onSelect { get; set; }

    /// <summary>IDeselectHandler</summary>
    public OnDeselectHandler onDeselect { get; set; }

    /// <summary>IPointerClickHandler</summary>
    public OnPointerClickHandler onPointerClick { get; set; }

    /// <summary>ISubmitHandler</summary>
    public OnSubmitHandler onSubmit { get; set; }

    /// <summary>ICancelHandler</summary>
    public OnCancelHandler onCancel { get; set; }

    /// <summary>IMoveHandler</summary>
    public virtual void OnMove(AxisEventData eventData) { if(onMove != null) onMove(eventData); }

    /// <summary>IScrollHandler</summary>
    public virtual void OnScroll(PointerEventData eventData) { if(onScroll != null) onScroll(eventData); }

    /// <summary>IPointerDownHandler</summary>
    public virtual void OnPointerDown(PointerEventData eventData) { if(onPointerDown != null) onPointerDown(eventData); }

    /// <summary>IPointerUpHandler</summary>
    public virtual void OnPointerUp(PointerEventData eventData) { if(onPointerUp != null) onPointerUp(eventData); }

    /// <summary>IPointerEnterHandler</summary>
    public virtual void OnPointerEnter(PointerEventData eventData) { if(onPointerEnter != null) onPointerEnter(eventData); }

    /// <summary>IPointerExitHandler</summary>
    public virtual void OnPointerExit(PointerEventData eventData) { if(onPointerExit != null) onPointerExit(eventData); }

    /// <summary>ISelectHandler</summary>
    public virtual void OnSelect(BaseEventData eventData) { if(onSelect != null) onSelect(eventData); }

    /// <summary>IDeselectHandler</summary>
    public virtual void OnDeselect(BaseEventData eventData) { if(onDeselect != null) onDeselect(eventData); }

    /// <summary>IPointerClickHandler</summary>
    public virtual void OnPointerClick(PointerEventData eventData) { if(onPointerClick != null) onPointerClick(eventData); }

    /// <summary>ISubmitHandler</summary>
    public virtual void OnSubmit(BaseEventData eventData) { if(onSubmit != null) onSubmit(eventData); }

    /// <summary>ICancelHandler</summary>
    public virtual void OnCancel(BaseEventData eventData) { if(onCancel != null) onCancel(eventData); }
}
