/*
 * Shows a message window with one "Yes" item. Awake wires that item's events: left click or submit
 * raises onDecide, cancel raises onCancel, and hover or vertical moves play the cursor sound.
 * SetText fills the "Text" child.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Rng_MessageWindow : Rng_MenuBase
{

    // メニュー項目
    public enum Item
    {
        Yes = 0,
    }

    // コールバック
    public delegate void OnDecide();
    public event OnDecide onDecide;

    public delegate void OnCancel();
    public event OnCancel onCancel;

    // アイテム名
    string[] ItemName =
    {
        "Yes",
    };

    protected override void Awake()
    {
        base.Awake();

        Rng_UIEventHandler yesItem = transform.Find(ItemName[(int)Item.Yes]).GetComponent<Rng_UIEventHandler>();
        // The select sound plays for any pointer button, but onDecide fires only for the left
        // button.
        yesItem.onPointerClick += delegate(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) { onDecide(); } Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT); };
        yesItem.onSubmit += delegate { onDecide(); Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT); };
        yesItem.onPointerEnter += delegate(PointerEventData eventData) { if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject) { SetGameObjectSelected(eventData); Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } };
        yesItem.onMove += delegate(AxisEventData eventData) { if (eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down) { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } };
        yesItem.onCancel += delegate { onCancel(); Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL); };
        yesItem.GetComponentInChildren<Text>().text = Rng_TextResources.GetText(Rng_Text.TIT_Yes);
    }

	public override GameObject GetGameObject(int value)
	{
		// Only index 0 (Yes) exists; any other value throws IndexOutOfRangeException.
		return GetGameObject(ItemName[value]);
      }

    public void SetText(string text, bool flg = false)
    {
        transform.Find("Text").GetComponent<Text>().text = text;

        // With flg set, the text is moved to local (0, 44, 0). A later call with false leaves it
        // at that position.
        if (flg) 
            transform.Find("Text").GetComponent<Text>().rectTransform.localPosition = new Vector3(0, 44, 0);
    }
}
