/*
 * Runs a modal filename prompt with a text field, an OK button and a Cancel button, driven both by
 * pointer events and by gamepad cursor input. Awake finds the three child widgets and attaches
 * EventTriggers for clicks and hover. UpdateInput, which an owner calls to feed input, moves the
 * selection through SelectionTbl and reads the confirm and cancel buttons. Both paths share
 * m_Selection and the three sprite states, and both keep OK disabled while the text is empty.
 * Results leave through onDecide, which carries the typed text, or through onCancel, and
 * SetActive(true) resets the text and selection each time the window opens.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

namespace PaintTool.Paint {
	public class Pnt_InputFilenameWindow : MonoBehaviour {
		public delegate void OnCancel();
		public delegate void OnDecide( string filename );

		/// <summary>
		/// Num equals the number of selectable items and sizes the rows of SelectionTbl; Unknown
		/// comes after it and is used as a table value meaning no move in that direction.
		/// </summary>
		private enum Selection {
			InputField = 0,
			OK,
			Cancel,
			Num,
			Unknown,
		}

		private Pnt_InputField m_InputField = null;
		private RectTransform m_InputFieldRect = null;
		private Pnt_SpriteSwap m_InputFieldSprite = null;
		private RectTransform m_OKRect = null;
		private Pnt_SpriteSwap m_OKSprite = null;
		private RectTransform m_CancelRect = null;
		private Pnt_SpriteSwap m_CancelSprite = null;

		/// <summary>
		/// Row index into SelectionTbl; UpdateInput reads it to find the next item, and the confirm
		/// key reads it to choose between decide and cancel.
		/// </summary>
		private Selection m_Selection = Selection.InputField;

		// 行: 現在の選択項目
		// 列: 0: 上キー時の移動先, 1: 下キー時の移動先, 2: 左キー時の移動先, 3: 右キー時の移動先
		private readonly Selection[,] SelectionTbl = new Selection[(int)Selection.Num, 4] {
			// 列 0					列 1					列 2					列 3
			{ Selection.Cancel,		Selection.Cancel,		Selection.Unknown,		Selection.Unknown },	// 行 0: InputField
			{ Selection.InputField,	Selection.InputField,	Selection.Cancel,		Selection.Cancel },		// 行 1: OK
			{ Selection.InputField,	Selection.InputField,	Selection.OK,			Selection.OK },			// 行 2: Cancel
		};

		/// <summary>
		/// Raised with the current text when OK is clicked or confirm is pressed with a non-empty
		/// field; onCancel covers Cancel clicks, the cancel key, and confirm on an empty field.
		/// </summary>
		public event OnDecide onDecide;
		public event OnCancel onCancel;

		public Pnt_InputFilenameWindow() {
		}

		/// <summary>
		/// Needs children at Window/InputField, Window/OK and Window/Cancel, and each Find result
		/// is used directly. The EventTrigger components are added here at runtime, so all pointer
		/// behavior for the three widgets is defined in this method.
		/// </summary>
		private void Awake() {
			m_InputField = transform.Find( "Window/InputField" ).GetComponent<Pnt_InputField>();
			// Keeps OK's enabled state in step with typing; see InputFieldValueChanged.
			m_InputField.onValueChanged.AddListener( InputFieldValueChanged );
			m_InputFieldRect = m_InputField.GetComponent<RectTransform>();
			m_InputFieldSprite = transform.Find( "Window/InputField" ).GetComponent<Pnt_SpriteSwap>();

			m_OKRect = transform.Find( "Window/OK" ).GetComponent<RectTransform>();
			m_OKSprite = transform.Find( "Window/OK" ).GetComponent<Pnt_SpriteSwap>();

			m_CancelRect = transform.Find( "Window/Cancel" ).GetComponent<RectTransform>();
			m_CancelSprite = transform.Find( "Window/Cancel" ).GetComponent<Pnt_SpriteSwap>();

			EventTrigger trigger = m_InputFieldRect.gameObject.AddComponent<EventTrigger>();
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerClick;
			// Only left clicks count; IsLeftButton rejects other buttons and non-pointer events.
			entry.callback.AddListener( ( eventData ) => {
				if( IsLeftButton( eventData ) == true ) {
					// 入力欄がクリックされたら強制的にフォーカス
					m_InputField.ActivateInputField();

					m_Selection = Selection.InputField;
					SetSpriteHighlighted( m_Selection );
				}
			} );
			trigger.triggers.Add( entry );

			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			// Hovering the field selects it even without a click, so a later confirm key press
			// acts on the field.
			entry.callback.AddListener( ( _ ) => {
				m_Selection = Selection.InputField;
				SetSpriteHighlighted( m_Selection );
			} );
			trigger.triggers.Add( entry );

			trigger = m_OKRect.gameObject.AddComponent<EventTrigger>();
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerClick;
			entry.callback.AddListener( ( eventData ) => {
				if( IsLeftButton( eventData ) == true ) {
					// A disabled OK sprite means the text is empty, so the click is ignored and no
					// empty filename is sent.
					if( m_OKSprite.state != Pnt_SpriteSwap.State.Disabled ) {
						onDecide( m_InputField.text );
					}
				}
			} );
			trigger.triggers.Add( entry );

			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener( ( _ ) => {
				// Hovering a disabled OK does nothing, so the selection cannot land on OK while
				// the text is empty.
				if( m_OKSprite.state != Pnt_SpriteSwap.State.Disabled ) {
					// ポインタが入力欄に入っているかどうかのフラグを使っているので Highlighted はしない
					if( m_InputField.isFocused == false ) {
						m_InputFieldSprite.state = Pnt_SpriteSwap.State.Normal;
						m_Selection = Selection.Cancel;
					}
					// After this block m_Selection is always OK, so pressing confirm while
					// hovering decides.
					m_CancelSprite.state = Pnt_SpriteSwap.State.Normal;
					m_OKSprite.state = Pnt_SpriteSwap.State.Highlighted;
					m_Selection = Selection.OK;
				}
			} );
			trigger.triggers.Add( entry );

			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerExit;
			entry.callback.AddListener( ( _ ) => {
				// While the field has focus the hover highlight is dropped on exit; without focus
				// OK stays highlighted because it is still the selected item.
				if(( m_InputField.isFocused == true ) && ( m_OKSprite.state != Pnt_SpriteSwap.State.Disabled )) {
					m_OKSprite.state = Pnt_SpriteSwap.State.Normal;
				}
			} );
			trigger.triggers.Add( entry );

			trigger = m_CancelRect.gameObject.AddComponent<EventTrigger>();
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerClick;
			entry.callback.AddListener( ( eventData ) => {
				if( IsLeftButton( eventData ) == true ) {
					// Cancel has no disabled state, so any left click cancels.
					onCancel();
				}
			} );
			trigger.triggers.Add( entry );

			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener( ( _ ) => {
				// ポインタが入力欄に入っているかどうかのフラグを使っているので Highlighted はしない
				if( m_InputField.isFocused == false ) {
					m_InputFieldSprite.state = Pnt_SpriteSwap.State.Normal;
					m_Selection = Selection.Cancel;
				}
				// If the field is focused, m_Selection stays InputField, so this highlight is only
				// visual and the confirm key still acts on the field.
				m_CancelSprite.state = Pnt_SpriteSwap.State.Highlighted;
				// OK's state is recomputed from the text because an earlier hover may have left it
				// Highlighted.
				m_OKSprite.state = ( string.IsNullOrEmpty( m_InputField.text ) == false ) ? Pnt_SpriteSwap.State.Normal : Pnt_SpriteSwap.State.Disabled;
			} );
			trigger.triggers.Add( entry );

			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerExit;
			entry.callback.AddListener( ( _ ) => {
				// Mirrors the OK exit handler: the hover highlight is cleared only while the field
				// keeps focus.
				if( m_InputField.isFocused == true ) {
					m_CancelSprite.state = Pnt_SpriteSwap.State.Normal;
				}
			} );
			trigger.triggers.Add( entry );
		}

		private void Start() {
		}

		private void Update() {
		}

		/// <summary>
		/// Every edit resets OK to Normal or Disabled, dropping any Highlighted state; for example,
		/// deleting the last character disables OK at once.
		/// </summary>
		private void InputFieldValueChanged( string text ) {
			if( string.IsNullOrEmpty( text ) == true ) {
				m_OKSprite.state = Pnt_SpriteSwap.State.Disabled;
			} else {
				m_OKSprite.state = Pnt_SpriteSwap.State.Normal;
			}
		}

		/// <summary>
		/// Handles at most one direction per call, checked in the order up, down, left, right, and
		/// then handles confirm or cancel using the possibly updated selection. Example: on
		/// InputField, down reads SelectionTbl[0,1] = Cancel, drops focus from the field and
		/// highlights Cancel; right from Cancel reads [2,3] = OK, which is refused while the text
		/// is empty; left on InputField reads Unknown and nothing moves.
		/// </summary>
		public void UpdateInput() {
			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) == true ) {
				// 上キーが入力されたら指定された移動先を選択に移す
				// 移動先の選択項目が Unknown なら動かさない
				Selection nextSelection = SelectionTbl[(int)m_Selection,0];
				if( nextSelection == Selection.Unknown ) {
					// 選択項目も Disabled なら動かさない
				} else if(( nextSelection == Selection.OK ) && ( string.IsNullOrEmpty( m_InputField.text ) == true )) {
				} else {
					// 移動
					if( nextSelection == Selection.InputField ) {
						// InputField がフォーカスされていたらカーソルは移動しない点に注意
						m_InputField.ActivateInputField();
					} else {
						// InputField からフォーカスを外さないと OK や Cancel にカーソルが移動しない
						m_InputField.DeactivateInputField();
					}
					SetSpriteHighlighted( nextSelection );
					m_Selection = nextSelection;
				}
			} else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) == true ) {
				// 下キーが入力されたら指定された移動先を選択に移す
				// 移動先の選択項目が Unknown なら動かさない
				Selection nextSelection = SelectionTbl[(int)m_Selection,1];
				if( nextSelection == Selection.Unknown ) {
					// 選択項目も Disabled なら動かさない
				} else if(( nextSelection == Selection.OK ) && ( string.IsNullOrEmpty( m_InputField.text ) == true )) {
				} else {
					// 移動
					if( nextSelection == Selection.InputField ) {
						m_InputField.ActivateInputField();
					} else {
						m_InputField.DeactivateInputField();
					}
					SetSpriteHighlighted( nextSelection );
					m_Selection = nextSelection;
				}
			} else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorLeft ) == true ) {
				// 左キーが入力されたら指定された移動先を選択に移す
				// 移動先の選択項目が Unknown なら動かさない
				Selection nextSelection = SelectionTbl[(int)m_Selection,2];
				// Same handling as up and down, using column 2 of the table.
				if( nextSelection == Selection.Unknown ) {
					// 選択項目も Disabled なら動かさない
				} else if(( nextSelection == Selection.OK ) && ( string.IsNullOrEmpty( m_InputField.text ) == true )) {
				} else {
					// 移動
					if( nextSelection == Selection.InputField ) {
						m_InputField.ActivateInputField();
					} else {
						m_InputField.DeactivateInputField();
					}
					SetSpriteHighlighted( nextSelection );
					m_Selection = nextSelection;
				}
			} else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorRight ) == true ) {
				// 右キーが入力されたら指定された移動先を選択に移す
				// 移動先の選択項目が Unknown なら動かさない
				Selection nextSelection = SelectionTbl[(int)m_Selection,3];
				if( nextSelection == Selection.Unknown ) {
					// 選択項目も Disabled なら動かさない
				} else if(( nextSelection == Selection.OK ) && ( string.IsNullOrEmpty( m_InputField.text ) == true )) {
				} else {
					// 移動
					if( nextSelection == Selection.InputField ) {
						m_InputField.ActivateInputField();
					} else {
						m_InputField.DeactivateInputField();
					}
					SetSpriteHighlighted( nextSelection );
					m_Selection = nextSelection;
				}
			}

			// 決定キー入力
			if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) == true ) {
				// InputField and OK both decide, so pressing confirm while typing submits the text
				// directly.
				switch( m_Selection ) {
				case Selection.InputField:
				case Selection.OK:
					if( string.IsNullOrEmpty( m_InputField.text ) == true ) {
						// 文字数 0 は OK 選択できないようにしてあるため、ここに来るのは異常
						// Cancel としてふるまう
						onCancel();
					} else {
						onDecide( m_InputField.text );
					}
					break;
				case Selection.Cancel:
					onCancel();
					break;
				}
			} else if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) == true ) {
				// キャンセルキー入力
				onCancel();
			}
		}

		/// <summary>
		/// Sets all three sprites so that only the target is Highlighted; OK shows Disabled instead
		/// of Normal when the text is empty, unless OK itself is the target.
		/// </summary>
		private void SetSpriteHighlighted( Selection selection ) {
			switch( selection ) {
			case Selection.InputField:
				m_InputFieldSprite.state = Pnt_SpriteSwap.State.Highlighted;
				m_OKSprite.state = ( string.IsNullOrEmpty( m_InputField.text ) == false ) ? Pnt_SpriteSwap.State.Normal : Pnt_SpriteSwap.State.Disabled;
				m_CancelSprite.state = Pnt_SpriteSwap.State.Normal;
				break;
			case Selection.OK:
				m_InputFieldSprite.state = Pnt_SpriteSwap.State.Normal;
				m_OKSprite.state = Pnt_SpriteSwap.State.Highlighted;
				m_CancelSprite.state = Pnt_SpriteSwap.State.Normal;
				break;
			case Selection.Cancel:
				m_InputFieldSprite.state = Pnt_SpriteSwap.State.Normal;
				m_OKSprite.state = ( string.IsNullOrEmpty( m_InputField.text ) == false ) ? Pnt_SpriteSwap.State.Normal : Pnt_SpriteSwap.State.Disabled;
				m_CancelSprite.state = Pnt_SpriteSwap.State.Highlighted;
				break;
			}
		}

		/// <summary>
		/// Uses activeInHierarchy, so this is false while any parent is inactive, even if this
		/// object's own flag is set.
		/// </summary>
		public bool GetActive() {
			return gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Opening always starts from a blank field with focus and the field selected, so OK starts
		/// Disabled. Closing does no reset, because the next open does it.
		/// </summary>
		public void SetActive( bool isActive ) {
			gameObject.SetActive( isActive );

			if( isActive == true ) {
				m_InputField.text = string.Empty;
				m_InputField.ActivateInputField();
				m_Selection = Selection.InputField;
				SetSpriteHighlighted( m_Selection );
			} else {
			}
		}

		/// <summary>
		/// Returns true only for a PointerEventData whose button is Left; any other event type or
		/// button gives false.
		/// </summary>
		private bool IsLeftButton( BaseEventData eventData ) {
			bool ret = true;

			PointerEventData pointerEventData = eventData as PointerEventData;
			if( pointerEventData == null ) {
				ret = false;
			} else {
				if( pointerEventData.button != PointerEventData.InputButton.Left ) {
					ret = false;
				}
			}

			return ret;
		}
	}
}
