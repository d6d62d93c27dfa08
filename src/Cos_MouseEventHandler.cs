/*
 * Relays pointer events that the Unity EventSystem delivers to this UI object to C# events that
 * other scripts subscribe to. Down, up and click are split by mouse button into separate left,
 * right and middle events; enter, exit and scroll have one event each. Each handler fires an event
 * only when it has at least one subscriber, so an unsubscribed event is silently ignored. The
 * PointerEventData is passed on as received.
 */
using UnityEngine.EventSystems;

/// <summary>
/// Deriving from UIBehaviour and implementing these interfaces is what makes the EventSystem call
/// the handler methods below on this component.
/// </summary>
public class Cos_MouseEventHandler : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IScrollHandler
{
    #region Events

    /// <summary>
    /// Each button and phase has its own delegate type, although all of them share the same
    /// signature.
    /// </summary>
    public delegate void OnLeftPointerDownHandler(PointerEventData eventData);
    public delegate void OnRightPointerDownHandler(PointerEventData eventData);
    public delegate void OnMiddlePointerDownHandler(PointerEventData eventData);
    public event OnLeftPointerDownHandler onLeftPointerDown;
    public event OnRightPointerDownHandler onRightPointerDown;
    public event OnMiddlePointerDownHandler onMiddlePointerDown;

    public delegate void OnLeftPointerUpHandler(PointerEventData eventData);
    public delegate void OnRightPointerUpHandler(PointerEventData eventData);
    public delegate void OnMiddlePointerUpHandler(PointerEventData eventData);
    public event OnLeftPointerUpHandler onLeftPointerUp;
    public event OnRightPointerUpHandler onRightPointerUp;
    public event OnMiddlePointerUpHandler onMiddlePointerUp;

    public delegate void OnLeftPointerClickHandler(PointerEventData eventData);
    public delegate void OnRightPointerClickHandler(PointerEventData eventData);
    public delegate void OnMiddlePointerClickHandler(PointerEventData eventData);
    public event OnLeftPointerClickHandler onLeftPointerClick;
    public event OnRightPointerClickHandler onRightPointerClick;
    public event OnMiddlePointerClickHandler onMiddlePointerClick;

    public delegate void OnPointerEnterHandler(PointerEventData eventData);
    public event OnPointerEnterHandler onPointerEnter;

    public delegate void OnPointerExitHandler(PointerEventData eventData);
    public event OnPointerExitHandler onPointerExit;

    public delegate void OnScrollHandler(PointerEventData eventData);
    public event OnScrollHandler onScroll;

    /// <summary>
    /// Dispatches on eventData.button. PointerEventData.InputButton has only Left, Right and
    /// Middle, so each press reaches exactly one case.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        switch (eventData.button)
        {
            case PointerEventData.InputButton.Left:
                if (onLeftPointerDown != null)
                {
                    this.onLeftPointerDown(eventData);
                }
                break;
            case PointerEventData.InputButton.Right:
                if (onRightPointerDown != null)
                {
                    this.onRightPointerDown(eventData);
                }
                break;
            case PointerEventData.InputButton.Middle:
                if (onMiddlePointerDown != null)
                {
                    this.onMiddlePointerDown(eventData);
                }
                break;
        }
    }

    /// <summary>
    /// Fires the up event that matches the button that was released.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        switch (eventData.button)
        {
            case PointerEventData.InputButton.Left:
                if (onLeftPointerUp != null)
                {
                    this.onLeftPointerUp(eventData);
                }
                break;
            case PointerEventData.InputButton.Right:
                if (onRightPointerUp != null)
                {
                    this.onRightPointerUp(eventData);
                }
                break;
            case PointerEventData.InputButton.Middle:
                if (onMiddlePointerUp != null)
                {
                    this.onMiddlePointerUp(eventData);
                }
                break;
        }
    }

    /// <summary>
    /// The EventSystem calls this when press and release land on the same object, after
    /// OnPointerUp.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        switch (eventData.button)
        {
            case PointerEventData.InputButton.Left:
                if (onLeftPointerClick != null)
                {
                    this.onLeftPointerClick(eventData);
                }
                break;
            case PointerEventData.InputButton.Right:
                if (onRightPointerClick != null)
                {
                    this.onRightPointerClick(eventData);
                }
                break;
            case PointerEventData.InputButton.Middle:
                if (onMiddlePointerClick != null)
                {
                    this.onMiddlePointerClick(eventData);
                }
                break;
        }
    }

    /// <summary>
    /// Fires whatever the button state is; this event is not split by button.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onPointerEnter != null)
        {
            this.onPointerEnter(eventData);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (onPointerExit != null)
        {
            this.onPointerExit(eventData);
        }
    }

    /// <summary>
    /// Scroll input arrives as PointerEventData; subscribers read the wheel movement from its
    /// scrollDelta.
    /// </summary>
    public void OnScroll(PointerEventData eventData)
    {
        if (onScroll != null)
        {
            this.onScroll(eventData);
        }
    }
    #endregion
}
