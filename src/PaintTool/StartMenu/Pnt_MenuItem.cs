/*
 * A start-menu item component that takes Unity pointer enter, exit and click callbacks and passes
 * each to its matching public event, so a parent window can react without subclassing. The
 * OnUpdate, OnSelect, OnDeselect and OnDecide hooks are called by the owning window and do nothing
 * here unless overridden.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace PaintTool.StartMenu
{
    public class Pnt_MenuItem : MonoBehaviour, Pnt_IStartMenuItemEvent, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
    {
        //-----------------------------------------
        // イベントデリゲート.
        public delegate void OnPointerEnterHandler(PointerEventData eventData);
        public delegate void OnPointerExitHandler(PointerEventData eventData);
        public delegate void OnPointerClickHandler(PointerEventData eventData);
        public event OnPointerEnterHandler onPointerEnter;
        public event OnPointerExitHandler onPointerExit;
        public event OnPointerClickHandler onPointerClick;

        //-----------------------------------------
        // おそらく継承先でオーバーライドされるメソッド.
        public virtual void OnUpdate()
        {
        }

        //-----------------------------------------
        // おそらく継承先でオーバーライドされるメソッド.
        public virtual void OnSelect()
        {
        }
        public virtual void OnDeselect()
        {
        }
        public virtual void OnDecide()
        {
        }

        //-----------------------------------------
        // [EventTrigger]
        public virtual void OnPointerEnter(PointerEventData eventData)
        {
            // The null check skips raising when nothing is subscribed; the signboard menu window
            // adds two enter handlers per item, and they run in the order they were added.
            if (onPointerEnter != null) onPointerEnter(eventData);
        }
        // [EventTrigger]
        public virtual void OnPointerExit(PointerEventData eventData)
        {
            if (onPointerExit != null) onPointerExit(eventData);
        }
        // [EventTrigger]
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (onPointerClick != null) onPointerClick(eventData);
        }
    }
}
