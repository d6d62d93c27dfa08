/*
 * Shared base for the online menus. It finds child items by name, offers a virtual index lookup
 * that returns null unless a subclass overrides it, and provides helpers that change the
 * EventSystem selection and do nothing when the scene has no current EventSystem.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Menu_Online_MenuBase : MonoBehaviour
{
	// 指定した名前のゲームオブジェクトを検索して返す
	public GameObject GetGameObject(string name)
	{
		Transform transform = this.transform.Find(name);
		return (transform == null) ? null : transform.gameObject;
	}

	// 数値を各項目のゲームオブジェクトに変換して返す
	public virtual GameObject GetGameObject(int value)
	{
		return null;
	}

	// 好きなゲームオブジェクトを選択状態にする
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

	public void SetActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}
}
