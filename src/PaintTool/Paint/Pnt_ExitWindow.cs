/*
 * A single exit-confirmation window that other code reaches through GetInst. Awake registers the
 * instance and wires pointer hover and click handlers on the Window/Yes and Window/No children.
 * Start then subscribes the window's own reactions and hides it: Yes starts a fade-out and puts
 * Pnt_PaintMain into its FadeOut state, while No hides the window. UpdateInput handles pad input
 * only while the window is open and no fade is running, and it tells the caller when a choice was
 * made. Mouse and pad share one focused choice, which opens on No.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using Rewired;

namespace PaintTool.Paint {
	public class Pnt_ExitWindow : MonoBehaviour {
        //--------
        private static Pnt_ExitWindow s_Inst;

        /// <summary>
        /// Returns the instance whose Awake ran last, or null if none has run yet.
        /// </summary>
        public static Pnt_ExitWindow GetInst() {
            return s_Inst;
        }

        private void Awake() {
            //------------------
            s_Inst = this;
            //------------------
            //------------------
            // Yesと押した時
            m_YesRect = transform.Find("Window/Yes").GetComponent<RectTransform>();
			m_YesSprite = m_YesRect.GetComponent<Pnt_SpriteSwap>();
			// The EventTrigger is created at runtime; the hover and click entries for Yes are both
			// added to it.
			EventTrigger tr_mainButtonYes = m_YesRect.gameObject.AddComponent<EventTrigger>();
			EventTrigger.Entry et_mainButtonYes = new EventTrigger.Entry();
			et_mainButtonYes.eventID = EventTriggerType.PointerEnter;
			// Hover moves the shared focus to Yes, but only once the fade has finished.
			et_mainButtonYes.callback.AddListener(delegate {
				if (Fade.GetInst().IsFadeFinish()) {
					m_ConfirmType = ConfirmTypeEnum.Yes;
					SetSpriteHighlighted(m_ConfirmType);
				}
			});
			tr_mainButtonYes.triggers.Add(et_mainButtonYes);
			et_mainButtonYes = new EventTrigger.Entry();
			et_mainButtonYes.eventID = EventTriggerType.PointerClick;//左クリックが押された時.
			// Requires a left click and a finished fade; Yes is reported directly, regardless of
			// the focused choice.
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
			// Hover focuses No under the same fade condition.
			et_mainButtonNo.callback.AddListener(delegate {
				if (Fade.GetInst().IsFadeFinish()) {
					m_ConfirmType = ConfirmTypeEnum.No;
					SetSpriteHighlighted(m_ConfirmType);
				}
			});
			tr_mainButtonNo.triggers.Add(et_mainButtonNo);
			et_mainButtonNo = new EventTrigger.Entry();
			et_mainButtonNo.eventID = EventTriggerType.PointerClick;//左クリックが押された時.
			// A left click on No raises onCancel, which the handler from Start turns into hiding
			// the window.
			et_mainButtonNo.callback.AddListener(delegate (BaseEventData eventData) {
				if (IsLeftButton(eventData) && Fade.GetInst().IsFadeFinish()) {
					onCancel();
				}
			});
			tr_mainButtonNo.triggers.Add(et_mainButtonNo);
		}

		// Use this for initialization
		void Start() {
            // Choosing Yes starts a fade-out and switches the paint main state to FadeOut; the
            // window is not hidden here.
            onDecide += delegate () {
                Fade.GetInst().FadeOut(30, -1);
                Paint.Pnt_PaintMain.GetInst().state = Paint.Pnt_PaintMain.StateEnum.FadeOut;
            };
            // No, and the pad's Cancel button, just close the window.
            onCancel += delegate () {
                SetActive(false);
            };
            // The window is hidden only after the handlers are subscribed, so it starts closed.
            // The object must be active when the scene loads for Awake and Start to run at all.
            SetActive(false);
        }

        // Update is called once per frame
        void Update() {
		}


		//------------------
		// デリゲート
		public delegate void OnDecide();
		/// <summary>
		/// Invoked without a null check; subscribers exist only after Start has run.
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
		/// The focus shared by hover and pad cursor; SetActive(true) resets it to No.
		/// </summary>
		private ConfirmTypeEnum m_ConfirmType = ConfirmTypeEnum.No;

		/// <summary>
		/// Returns true only on a call where a choice fired onDecide or onCancel; cursor moves
		/// alone return false. While the window is hidden or a fade runs, nothing is read.
		/// </summary>
		public bool UpdateInput() {
            bool isEnd = false;
            if(GetActive() == false || Fade.GetInst().IsFadeFinish() == false) {
                return isEnd;
            }
            //------------------
            // ←
            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)) {
				// Stepping below zero wraps to No, and reaching 2 wraps to Yes, so the focus stays
				// at 0 or 1.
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
				// Confirm follows the focus, so Confirm on No cancels just as the Cancel button
				// does.
				switch (m_ConfirmType) {
					case ConfirmTypeEnum.Yes: {
							onDecide();
                            isEnd = true;
                        }	break;
					case ConfirmTypeEnum.No: {
                            onCancel();
                            isEnd = true;
                        }   break;
				}
			}//------------------
 			 //------------------
 			 // cancel
			else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
				onCancel();
                isEnd = true;
            }   //------------------
            return isEnd;
        }

		/*-----------------------
		 * ボタンのスプライトを設定する。
		 */
		private void SetSpriteHighlighted(ConfirmTypeEnum type) {
			// Highlights one button and resets the other to Normal; values other than Yes or No
			// leave both unchanged.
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
		/// Focus is reset to No and redrawn before the object is activated, so the window appears
		/// with No highlighted; hiding leaves the focus as it was.
		/// </summary>
		public void SetActive(bool isActive) {
            if (isActive) {
				m_ConfirmType = ConfirmTypeEnum.No;
				SetSpriteHighlighted(m_ConfirmType);
                gameObject.SetActive(true);
            } else {
                gameObject.SetActive(false);
            }
        }

		// 左ボタンが押されているか
		bool IsLeftButton(BaseEventData eventData) {
			// Non-pointer events fail the cast and any button other than left is rejected, so only
			// left clicks return true.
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
