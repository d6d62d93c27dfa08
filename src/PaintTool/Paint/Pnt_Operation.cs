/*
 * Base for the paint toolbar items. Every hook is an empty virtual for subclasses to fill in.
 * Pointer input becomes calls on the shared Pnt_PaintOperation instance: hovering passes this item
 * to NotifySelect, and a left click passes it to NotifyDecide.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace PaintTool.Paint
{
  public class Pnt_Operation : MonoBehaviour, Pnt_IOperationEvent,
    IPointerEnterHandler,
    IPointerExitHandler,
    IPointerClickHandler
  {
    public virtual void OnUpdate()
    {

    }

    public virtual void OnSelect()
    {

    }

    public virtual void OnDeselect()
    {

    }

    public virtual void OnDecide()
    {

    }

    public virtual void OnDecideOther(OperationTypeEnum type)
    {

    }

    public virtual void OnColorChange(Color color)
    {

    }

    public virtual void OnPointerEnter(PointerEventData eventData)
    {
      Pnt_PaintOperation.GetInst().NotifySelect(this);
    }

    public virtual void OnPointerExit(PointerEventData eventData)
    {

    }

    public virtual void OnPointerClick(PointerEventData eventData)
    {
      // Right and middle clicks are ignored.
      if (eventData.button != PointerEventData.InputButton.Left)
      {
        return;
      }

      Pnt_PaintOperation.GetInst().NotifyDecide(this);
    }
  }
}
