/*
 * A two-button OK/Cancel window that the player can work with the mouse or a gamepad. It reports
 * the choice through the onDecide and onCancel events. Awake finds both buttons, wires pointer
 * handlers that move the shared m_Selection and swap sprite states, and picks the prompt text by
 * whether this peer hosts the room. The owner must call UpdateInput each frame to read gamepad
 * input. Because both input paths share m_Selection, a mouse hover followed by a Confirm press
 * acts on the hovered button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Menu_OnlineRoom_ExitWindow : Menu_OnlineRoom_FadableUI
{
	public delegate void OnDecide();
	public delegate void OnCancel();

	/// <summary>
	/// Both events are invoked without a null check, so a subscriber must be attached before any
	/// click or Confirm press arrives.
	/// </summary>
	public event OnDecide onDecide;
	public event OnCancel onCancel;

	Menu_OnlineRoom_SpriteSwap m_OKSprite;
	Menu_OnlineRoom_SpriteSwap m_CancelSprite;

	private enum Selection
	{
		OK,
		Cancel,
	};

	/// <summary>
	/// SetActive(true) resets this to Cancel, and SetSpriteHighlighted keeps the two sprites
	/// matching it.
	/// </summary>
	private Selection m_Selection;

	protected override void Awake()
	{
		base.Awake();

		// Children are found by path, so the prefab needs Window/OK and Window/Cancel, each
		// holding a sprite swap and a mouse event handler component.
		m_OKSprite = transform.Find("Window/OK").GetComponent<Menu_OnlineRoom_SpriteSwap>();
		m_CancelSprite = transform.Find("Window/Cancel").GetComponent<Menu_OnlineRoom_SpriteSwap>();

		{
			var eventHanlder = m_OKSprite.GetComponent<Menu_OnlineRoom_MouseEventHandler>();
			eventHanlder.onPointerEnter += (PointerEventData pointerEventData) => {

				// The cursor sound plays only when hovering moves the selection, so re-entering
				// the already selected button is silent.
				if (m_Selection != Selection.OK)
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				}

				m_Selection = Selection.OK;
				SetSpriteHighlighted(m_Selection);
			};

			eventHanlder.onPointerExit += (PointerEventData pointerEventData) =>
			{
				// Leaving while pressed falls back to Highlighted rather than Normal, since the
				// selection still rests on this button.
				if (m_OKSprite.state == Menu_OnlineRoom_SpriteSwap.State.Pressed)
				{
					m_OKSprite.state = Menu_OnlineRoom_SpriteSwap.State.Highlighted;
				}
			};

			eventHanlder.onLeftPointerDown += (PointerEventData pointerEventData) => {
				m_OKSprite.state = Menu_OnlineRoom_SpriteSwap.State.Pressed;
			};

			eventHanlder.onLeftPointerClick += (PointerEventData pointerEventData) => {
				onDecide();
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			};
		}

		{
			var eventHanlder = m_CancelSprite.GetComponent<Menu_OnlineRoom_MouseEventHandler>();
			eventHanlder.onPointerEnter += (PointerEventData pointerEventData) => {

				if (m_Selection != Selection.Cancel)
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
				}

				m_Selection = Selection.Cancel;
				SetSpriteHighlighted(m_Selection);
			};

			eventHanlder.onPointerExit += (PointerEventData pointerEventData) =>
			{
				if (m_CancelSprite.state == Menu_OnlineRoom_SpriteSwap.State.Pressed)
				{
					m_CancelSprite.state = Menu_OnlineRoom_SpriteSwap.State.Highlighted;
				}
			};

			eventHanlder.onLeftPointerDown += (PointerEventData pointerEventData) => {
				m_CancelSprite.state = Menu_OnlineRoom_SpriteSwap.State.Pressed;
			};

			eventHanlder.onLeftPointerClick += (PointerEventData pointerEventData) => {
				onCancel();
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			};
		}

		// The prompt is chosen once in Awake: a host sees the delete-room text, and any other peer
		// sees the leave-room text.
		if (MonoSingleton<Network>.instance.IsHost()) // ホストなら
		{
			transform.Find("Window/Text").GetComponent<Text>().text = Menu_OnlineRoom_TextResources.Get(OnlineRoomText.DeleteRoom);
		}
		else // クライアントなら
		{
			transform.Find("Window/Text").GetComponent<Text>().text = Menu_OnlineRoom_TextResources.Get(OnlineRoomText.LeaveRoom);
		}
	}

	public void UpdateInput()
	{
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)) // 左
		{
			// With only two buttons, left and right both toggle, so either key goes from OK to
			// Cancel and from Cancel back to OK.
			Selection selection = (m_Selection == Selection.OK) ? Selection.Cancel : Selection.OK;
			SetSpriteHighlighted(selection);
			m_Selection = selection;

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight)) // 右
		{
			Selection selection = (m_Selection == Selection.OK) ? Selection.Cancel : Selection.OK;
			SetSpriteHighlighted(selection);
			m_Selection = selection;

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
		}

        // This is checked apart from the cursor keys, so a move and a confirm in the same frame
        // act on the new selection.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) // 決定
		{
			switch (m_Selection)
			{
				case Selection.OK:
					onDecide();
					break;
				case Selection.Cancel:
					onCancel();
					break;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
		}
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) // キャンセル
		{
			// The pad's Cancel button calls onCancel whatever is selected, and it plays the cancel
			// sound instead of the select sound.
			onCancel();
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
        }
	}

	/// <summary>
	/// Exactly one sprite ends up highlighted; the other is forced to Normal, which also clears a
	/// Pressed state left on it.
	/// </summary>
	private void SetSpriteHighlighted(Selection selection)
	{
		switch (selection)
		{
			case Selection.OK:
				m_OKSprite.state = Menu_OnlineRoom_SpriteSwap.State.Highlighted;
				m_CancelSprite.state = Menu_OnlineRoom_SpriteSwap.State.Normal;
				break;
			case Selection.Cancel:
				m_OKSprite.state = Menu_OnlineRoom_SpriteSwap.State.Normal;
				m_CancelSprite.state = Menu_OnlineRoom_SpriteSwap.State.Highlighted;
				break;
		}
	}

	// Menu_OnlineRoom_FadableUI
	public override void SetActive(bool isActive)
	{
		// On show, the selection is reset so the window always opens with Cancel highlighted;
		// hiding leaves the selection unchanged.
		gameObject.SetActive(isActive);

		if (isActive)
		{
			m_Selection = Selection.Cancel;
			SetSpriteHighlighted(m_Selection);
		}
	}
}
