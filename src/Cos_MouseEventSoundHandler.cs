using UnityEngine.EventSystems;

/// <summary>
/// This class allows to define a custom mouse enter event that can make sound
/// </summary>
public class Cos_MouseEventSoundHandler : UIBehaviour, IPointerEnterHandler
{
    public delegate void OnPointerEnterHandler(PointerEventData eventData);
    public event OnPointerEnterHandler onPointerEnter;

    /// <summary>
    /// Cos_Main subscribes a cursor sound to every instance at Start. Instances created later have
    /// no sound unless someone subscribes.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onPointerEnter != null)
        {
            onPointerEnter(eventData);
        }
    }
}
