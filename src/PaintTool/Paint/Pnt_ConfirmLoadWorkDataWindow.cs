/*
 * Presents a Yes/No confirmation window that raises onDecide for Yes and onCancel for No or
 * Cancel. Mouse hover and clicks come through EventTrigger entries that Awake attaches to the
 * Window/Yes and Window/No children. Gamepad input arrives only when the owner calls UpdateInput.
 * Both input paths move the single focus value m_ConfirmType, which SetSpriteHighlighted mirrors
 * on the two buttons. Opening the window with SetActive(true) puts the focus back on No.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using Rewired;

namespace PaintTool.Paint {
	public class Pnt_ConfirmLoadWorkDataWindow : MonoBehaviour {
		void Awake() {
			//------------------
			//------------------
			// Yesと押した時
			m_YesRect = transform.Find("Window/Yes").GetComponent<RectTransform>();
			m_YesSprite = m_YesRect.GetComponent<Pnt_SpriteSwap>();
			// Adding the trigger in code means the scene object carries none of its own; the hover
			// and click entries below share it.
			EventTrigger tr_mainButtonYes = m_YesRect.gameObject.AddComponent<EventTrigger>();
			EventTrigger.Entry et_mainButtonYes = new EventTrigger.Entry();
			et_mainButtonYes.eventID = EventTriggerType.PointerEnter;
			// Hover moves the shared focus to Yes so a later pad Confirm acts on it; nothing
			// happens until the fade finishes.
			et_mainButtonYes.callback.AddListener(delegate {
				if (Fade.GetInst().IsFadeFinish()) {
					m_ConfirmType = ConfirmTypeEnum.Yes;
					SetSpriteHighlighted(m_ConfirmType);
				}
			});
			tr_mainButtonYes.triggers.Add(et_mainButtonYes);
			et_mainButtonYes = new EventTrigger.Entry();
			et_mainButtonYes.eventID = EventTriggerType.PointerClick;//左クリックが押された時.
			// Accepts only left clicks made after the fade has finished, and raises onDecide
			// without consulting the focused choice.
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
			// Moves the shared focus to No on hover, under the same fade condition as Yes.
			et_mainButtonNo.callback.AddListener(delegate {
				if (Fade.GetInst().IsFadeFinish()) {
					m_ConfirmType = ConfirmTypeEnum.No;
					SetSpriteHighlighted(m_ConfirmType);
				}
			});
			tr_mainButtonNo.triggers.Add(et_mainButtonNo);
			et_mainButtonNo = new EventTrigger.Entry();
			et_mainButtonNo.eventID = EventTriggerType.PointerClick;//左クリックが押された時.
			// A left click on No is treated like the pad's Cancel button.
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
		/// Raised without a null check, so it throws if no handler is attached when the user
		/// answers.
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
		/// Defaults to No and is reset to No on every SetActive(true).
		/// </summary>
		private ConfirmTypeEnum m_ConfirmType = ConfirmTypeEnum.No;

		/// <summary>
		/// Has no active or fade guard of its own; the caller decides when to poll. Within one
		/// call, left wins over right and Confirm wins over Cancel.
		/// </summary>
		public void UpdateInput() {
			//------------------
			// ←
			if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)) {
				// Going below zero wraps to No, and reaching 2 wraps to Yes, which keeps the
				// choice within 0 and 1.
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
				// The pad's Confirm follows the focus, so Confirm on No raises onCancel.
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
			// Sets one sprite to Highlighted and the other to Normal; any other value changes
			// neither sprite.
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
		/// Activates the object before resetting the focus; deactivating does not touch the choice.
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
			// A cast failure (non-pointer data) or any button other than left yields false.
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
