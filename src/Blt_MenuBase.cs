/*
 * Shared base for the menu panels. It looks up children by name, shows or hides the panel and its
 * optional Blocker child, and moves the EventSystem selection.
 */
using UnityEngine;
using UnityEngine.EventSystems;


// メニュー基本クラス
public class Blt_MenuBase : MonoBehaviour 
{
    // 取得したゲームオブジェクト
    public GameObject GetGameObject(string name)
    {
        return transform.Find(name).gameObject;
    }

    // 選択された対象を設定する
    protected void SetGameObjectSelected(PointerEventData eventData)
    {
        // Selection is skipped when there is no EventSystem or one is already mid-selection, since
        // SetSelectedGameObject may not be reentered. The object under the pointer's raycast
        // becomes the selection.
        if (EventSystem.current != null && !EventSystem.current.alreadySelecting) {
            EventSystem.current.SetSelectedGameObject(eventData.pointerCurrentRaycast.gameObject);
        }
    }

    // 選択された対象を設定する
    protected void SetGameObjectSelected(GameObject go)
    {
        if (EventSystem.current != null && !EventSystem.current.alreadySelecting) {
            EventSystem.current.SetSelectedGameObject(go);
        }
    }

    // 見えるかを設定する
    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    // ブロッカー表示
    public void SetBlockerActive(bool isActive)
    {
        if (transform.Find("Blocker")) {
            transform.Find("Blocker").gameObject.SetActive(isActive);
        }
    }
}
