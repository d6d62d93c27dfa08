/*
 * Shows a Yes/No confirmation window and reports the user's answer through the onDecide and
 * onCancel events. Awake finds the Window/Yes and Window/No children and attaches pointer handlers
 * to them. The owner calls UpdateInput each frame to feed the gamepad cursor and the Confirm and
 * Cancel buttons. Mouse and pad share one focused choice, m_ConfirmType, and SetSpriteHighlighted
 * keeps the button sprites in step with it. Each time SetActive(true) opens the window, focus
 * starts on No.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using Rewired;

namespace PaintTool.Paint {
	public class Pnt_ConfirmDeleteWorkDataWindow : MonoBehaviour {
		void Awake() {
			//------------------
			//------------------
			// Yesと押した時
			m_YesRect = transform.Find("Window/Yes").GetComponent<RectTransform>();
			m_YesSprite = m_YesRect.GetComponent<Pnt_SpriteSwap>();
			// The EventTrigger is added at runtime, so the Yes object needs no trigger set up in
			// the scene; both entries below live on this one component.
			EventTrigger tr_mainButtonYes = m_YesRect.gameObject.AddComponent<EventTrigger>();
			EventTrigger.Entry et_mainButtonYes = new EventTrigger.Entry();
			et_mainButtonYes.eventID = EventTriggerType.PointerEnter;
			// Hovering also moves the pad focus to Yes, so mouse and gamepad never disagree about
			// the selection; hovers are ignored while a fade is still running.
			et_mainButtonYes.callback.AddListener(delegate {
				if (Fade.GetInst().IsFadeFinish()) {
					m_ConfirmType = ConfirmTypeEnum.Yes;
					SetSpriteHighlighted(m_ConfirmType);
				}
			});
			tr_mainButtonYes.triggers.Add(et_mainButtonYes);
			et_mainButtonYes = new EventTrigger.Entry();
			et_mainButtonYes.eventID = EventTriggerType.PointerClick;//左クリックが押された時.
			// Only a left click counts, and only after the fade has finished; the click reports
			// Yes directly, whatever m_ConfirmType currently holds.
			et_mainButtonYes.callback.AddListener(delegate (BaseEventData eventData) {
				if (IsLeftButton(eventData) && Fade.GetInst().IsFadeFinish()) {
					onDecide();
				}
			});
			tr_mainButtonYes.triggers.Add(et_mainButtonYes);
			//------------------
			//------------------
			// Noと押した時
			m_NoRect = transform.Find("Window/No").GetComponent<RectTransform>();
			m_NoSprite = m_NoRect.GetComponent<Pnt_SpriteSwap>();
			EventTrigger tr_mainButtonNo = m_NoRect.gameObject.AddComponent<EventTrigger>();
			EventTrigger.Entry et_mainButtonNo = new EventTrigger.Entry();
			et_mainButtonNo.eventID = EventTriggerType.PointerEnter;
			// Mirrors the Yes hover, moving the shared focus to No.
			et_mainButtonNo.callback.AddListener(delegate {
				if (Fade.GetInst().IsFadeFinish()) {
					m_ConfirmType = ConfirmTypeEnum.No;
					SetSpriteHighlighted(m_ConfirmType);
				}
			});
			tr_mainButtonNo.triggers.Add(et_mainButtonNo);
			et_mainButtonNo = new EventTrigger.Entry();
			et_mainButtonNo.eventID = EventTriggerType.PointerClick;//左クリックが押された時.
			// A left click on No raises onCancel, the same event the pad's Cancel button raises.
			et_mainButtonNo.callback.AddListener(delegate (BaseEventData eventData) {
				if (IsLeftButton(eventData) && Fade.GetInst().IsFadeFinish()) {
					onCancel();
				}
			});
			tr_mainButtonNo.triggers.Add(et_mainButtonNo);
		}

		// Use this for initialization
		void Start() {
		}

		// Update is called once per frame
		void Update() {
		}


		//------------------
		// デリゲート
		public delegate void OnDecide();
		/// <summary>
		/// Both events are invoked without a null check, from the click handlers and from
		/// UpdateInput, so a subscriber must be attached before the window takes any input.
		/// </summary>
		public event OnDecide onDecide;
		public delegate void OnCancel();
		public event OnCancel onCancel;
		//------------------


		//------------------
		//------------------
		// ボタン入力
		/*-----------------------
		 * Yes
		 * No
		 */
		private RectTransform m_YesRect;
		private Pnt_SpriteSwap m_YesSprite;
		private RectTransform m_NoRect;
		private Pnt_SpriteSwap m_NoSprite;

		/// <summary>
		/// The focused choice, shared by pointer hover and pad cursor; it starts on No and
		/// SetActive(true) resets it to No.
		/// </summary>
		private ConfirmTypeEnum m_ConfirmType = ConfirmTypeEnum.No;

		/// <summary>
		/// Reads the pad once per call and checks neither GetActive nor the fade, so the caller
		/// must only call it while the window is open. Left is tested before right, and Confirm
		/// before Cancel, so at most one action from each pair is handled per call.
		/// </summary>
		public void UpdateInput() {
			//------------------
			// ←
			if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)) {
				// Wraps at both ends: stepping below zero lands on No, and reaching 2 lands on
				// Yes, so the value stays at 0 or 1.
				m_ConfirmType--;
				if (m_ConfirmType < 0) {
					m_ConfirmType = ConfirmTypeEnum.No;
				}
				SetSpriteHighlighted(m_ConfirmType);
			}	//==========
			// →
			else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight)) {
				m_ConfirmType++;
				if ((int)m_ConfirmType >= 2) {
					m_ConfirmType = ConfirmTypeEnum.Yes;
				}
				SetSpriteHighlighted(m_ConfirmType);
			}	//------------------
				//------------------
			// Confirm
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
				// Confirm acts on the focused choice, so pressing Confirm while No is focused
				// behaves like Cancel.
				switch (m_ConfirmType) {
					case ConfirmTypeEnum.Yes: {
							onDecide();
						}	break;
					case ConfirmTypeEnum.No: {
							onCancel();
						}	break;
				}
			}//------------------
			 //------------------
			 // cancel
			else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
				onCancel();
			}   //------------------
		}

		/*-----------------------
		 * ボタンのスプライトを設定する。
		 */
		private void SetSpriteHighlighted(ConfirmTypeEnum type) {
			// Exactly one sprite ends up highlighted; a value other than Yes or No would leave
			// both sprites unchanged.
			switch (type) {
				case ConfirmTypeEnum.Yes:
					m_YesSprite.state = Pnt_SpriteSwap.State.Highlighted;
					m_NoSprite.state = Pnt_SpriteSwap.State.Normal;
					break;
				case ConfirmTypeEnum.No:
					m_YesSprite.state = Pnt_SpriteSwap.State.Normal;
					m_NoSprite.state = Pnt_SpriteSwap.State.Highlighted;
					break;
			}
		}

		//--------
		// アクティブ化
		public bool GetActive() {
			return gameObject.activeInHierarchy;
		}
		/// <summary>
		/// The window is shown first, then focus is reset to No and redrawn; hiding it leaves
		/// m_ConfirmType as it was.
		/// </summary>
		public void SetActive(bool isActive) {
			gameObject.SetActive(isActive);
			if (isActive) {
				m_ConfirmType = ConfirmTypeEnum.No;
				SetSpriteHighlighted(m_ConfirmType);
			}
		}

		// 左ボタンが押されているか
		bool IsLeftButton(BaseEventData eventData) {
			// Events that are not PointerEventData fail the cast and count as not left, so only
			// real left clicks pass.
			bool isLeft = true;   // ボタンが左だった時だけtrue
			PointerEventData pdata = eventData as PointerEventData;
			if (pdata == null) { isLeft = false; }
			else {
				// ボタンが左以外だった時はfalse
				if (pdata.button != PointerEventData.InputButton.Left) {
					isLeft = false;
				}
			}
			return isLeft;
		}
		//--------

	}
}
