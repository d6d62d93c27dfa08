/*
 * Base class for workshop menu panels. It finds a child object by path and lets a subclass map an
 * index to a child; the base version returns null. It makes a given or pointed-at object the
 * EventSystem selection when an EventSystem exists, and it shows or hides the panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Menu_Workshop_MenuBase : MonoBehaviour
{
    public GameObject GetGameObject(string name)
    {
        var obj = transform.Find(name);
        return obj == null ? null : obj.gameObject;
    }

    public virtual GameObject GetGameObject(int value)
    {
        return null;
    }

    protected void SetGameObjectSelected(PointerEventData eventData)
    {
        if (EventSystem.current != null)
        {
            EventSystem.current.SetSelectedGameObject(eventData.pointerCurrentRaycast.gameObject);
        }
    }

    protected void SetGameObjectSelected(GameObject go)
    {
        if (EventSystem.current != null)
        {
            EventSystem.current.SetSelectedGameObject(go);
        }
    }

    public virtual void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }
}
