/*
 * Runs a two-button Yes/No dialog. Awake finds the Yes and No children by name, labels them from
 * the text resources and wires their events. Yes by left click or submit raises onDecide, while
 * No, or cancel on either button, raises onCancel, each with a sound. SetText and SetFilename fill
 * the message and file name labels.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Rng_ConfirmWindow : Rng_MenuBase {

	public enum Item { Yes, No };
	public delegate void OnDecide();
	public delegate void OnCancel();
	public event OnDecide onDecide;
	public event OnCancel onCancel;

	/// <summary>
	/// Indexed by the Item enum values, so the entries must stay in the same order as Yes and No.
	/// </summary>
	private string[] ItemName = new string[] { "Yes", "No" };

	protected override void Awake() {
		base.Awake();
		{
			Rng_UIEventHandler bind = transform.Find (ItemName[(int)Item.Yes]).GetComponent<Rng_UIEventHandler>();
			bind.onPointerClick += (PointerEventData eventData) => {
				// Only a left click decides, but the select sound below plays for any pointer
				// button.
				if (eventData.button == PointerEventData.InputButton.Left) {
					onDecide();
				}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			};
			bind.onSubmit += (BaseEventData _) => { onDecide(); Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE); };
			bind.onPointerEnter += (PointerEventData eventData) => {
				// Hover selects the button and plays the sound only when it is not already
				// selected, so the sound does not repeat while the pointer stays on one button.
				if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject) {
					SetGameObjectSelected (eventData);
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
				}
			};
			bind.onMove += (AxisEventData eventData) => {
				// Only horizontal moves play the cursor sound; vertical moves are silent.
				if (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Right) {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
				}
			};
			// Cancel on the Yes button still raises onCancel, the same as on the No button.
			bind.onCancel += _ => { onCancel(); Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE); };
			bind.GetComponentInChildren<Text> ().text = Rng_TextResources.GetText (Rng_Text.TIT_Yes);
		}

		{
			Rng_UIEventHandler bind = transform.Find (ItemName[(int)Item.No]).GetComponent<Rng_UIEventHandler>();
			bind.onPointerClick += (PointerEventData eventData) => {
				if (eventData.button == PointerEventData.InputButton.Left) {
					onCancel();
				}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			};
			bind.onSubmit += (BaseEventData _) => { onCancel(); Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE); };
			bind.onPointerEnter += (PointerEventData eventData) => {
				if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject) {
					SetGameObjectSelected (eventData);
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
				}
			};
			bind.onMove += (AxisEventData eventData) => {
				if (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Right) {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
				}
			};
			bind.onCancel += _ => { onCancel(); Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE); };
			bind.GetComponentInChildren<Text> ().text = Rng_TextResources.GetText (Rng_Text.TIT_No);
		}
	}

	void Start() {
	}

	void Update() {
	}

	public override GameObject GetGameObject(int value) {
		return GetGameObject(ItemName[value]);
	}

	public void SetFilename(string filename) {
		transform.Find("Filename").GetComponent<Text>().text = filename;
	}

	public void SetText(string text, bool flg = false) {
		transform.Find ("Text").GetComponent<Text> ().text = text;
		if (flg) {
			// With flg true the message moves to local position (0, 44, 0) within its parent. With
			// flg false its position is left unchanged.
			transform.Find ("Text").GetComponent<Text> ().rectTransform.localPosition = new Vector3 (0.0f, 44f, 0.0f);
		}
	}
}
