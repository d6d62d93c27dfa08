/*
 * Runs a modal text-entry window for a workshop title, description or change notes, and reports
 * the result through the onInputDecided or onInputCanceled callbacks. Awake wires the input field
 * and the OK and Cancel buttons to UI event handlers, and SetInputMode then picks the character
 * limit and the window label. Each frame, Update keeps the EventSystem selection from going empty
 * and rebuilds the Cancel button's navigation so OK is reachable only while text exists. Once the
 * field has held focus for a few frames, Update also trims the text and forwards gamepad buttons
 * to the field as key events. m_SelectedObject, shared by Update and MenuSelect, holds the last
 * known selection.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

using DG.Tweening;


/// <summary>
/// 入力ウィンドウ
/// </summary>
public class Menu_Workshop_InputText : Menu_Online_MenuBase
{
	/// <summary>
	/// 選択アイテム
	/// </summary>
	public enum Item
	{
		/// <summary>
		/// Each value is used as an index into ItemName (Input 0, Cancel 1, Ok 2), so reordering
		/// either one breaks the path lookups in Awake and GetGameObject.
		/// </summary>
		Input,
		Cancel,
		Ok,
	}

	/// <summary>
	/// 入力種別
	/// </summary>
	public enum Mode
	{
		Title,			// タイトル
		Description,	// 説明
		ChangeNotes,	// 変更ノート
	}

	/// <summary>
	/// ボタンの選択時コールバック
	/// </summary>
	public delegate void OnInputDecided( string pass );
	/// <summary>
	/// Invoked by InputDecide with the field's current text; it is called without a null check, so
	/// an owner must assign it before the OK button can be used.
	/// </summary>
	public OnInputDecided onInputDecided { get; set; }

	/// <summary>
	/// ボタンのキャンセル時コールバック
	/// </summary>
	public delegate void OnInputCanceled();
	/// <summary>
	/// Invoked by InputCancel from the Cancel button or from a cancel event on any item; like
	/// onInputDecided, it must be assigned before use.
	/// </summary>
	public OnInputCanceled onInputCanceled { get; set; }


	private Blt_InputField m_InputText;				// 入力テキストオブジェクト
	private UnityEngine.UI.Text m_Placeholder;		// 入力テキストオブジェクト(Placeholder)

	private string[] ItemName =
	{
		"Input/InputField",
		"Input/Cancel",
		"Input/Ok",
	};

	/// <summary>
	/// Set by SetInputMode and read by LimitTextLength; it defaults to Title until SetInputMode is
	/// called, which matches the label Awake shows.
	/// </summary>
	private Mode m_Mode;
	private UnityEngine.UI.Text m_WindowLabel;			// ウィンドウラベル
	/// <summary>
	/// One Event instance is reused for every key injected in Update; only its keyCode is changed
	/// before each ProcessEvent call.
	/// </summary>
	private UnityEngine.Event m_Event;					// 入力クラス

	private UnityEngine.UI.Button m_Ok;
	private UnityEngine.UI.Image m_OkImage;

	private UnityEngine.UI.Button m_Cancel;

	/// <summary>
	/// Frames still to skip after the input field gains focus; Update resets it to 10 on every
	/// frame the field is unfocused.
	/// </summary>
	private int m_WaitCount = 0;

	/// <summary>
	/// Last selection Update saw; it restores the selection when the EventSystem loses it and lets
	/// MenuSelect tell a real cursor move from a restore.
	/// </summary>
	private	GameObject	m_SelectedObject = null;



	/// <summary>
	/// 初期化
	/// </summary>
	private void Awake()
	{
		m_Event = new Event();
		m_InputText = this.GetComponentInChildren<Blt_InputField>();
		// Placeholder must be a direct child of the input field object, or Find returns null and
		// GetComponent throws.
		m_Placeholder = m_InputText.transform.Find( "Placeholder" ).GetComponent<UnityEngine.UI.Text>();
		m_InputText.contentType = Blt_InputField.ContentType.Standard;

		m_WindowLabel = this.transform.Find( "Input/Label" ).GetComponent<UnityEngine.UI.Text>();
		m_WindowLabel.text = Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.InputPublishInfo_Title );

		//--------------------------------
		// メニュー
		Menu_Workshop_UIEventHandler eventFocusInput = this.transform.Find( ItemName[(int)Item.Input] ).GetComponent<Menu_Workshop_UIEventHandler>();
		eventFocusInput.onPointerClick += ( eventData ) => {
			this.Focus();
		};
		// Submit on the field moves selection to OK when text exists, otherwise to Cancel, because
		// OK cannot be reached with empty text.
		eventFocusInput.onSubmit += ( _ ) => {
			//入力中
			if( string.IsNullOrEmpty( m_InputText.text ) )
			{
				this.FocusCancel();
			}
			else
			{
				this.FocusOK();
			}
		};
		eventFocusInput.onCancel += this.InputCancel;
		eventFocusInput.onSelect += this.MenuSelect;
		// The placeholder text is hidden while the field is selected and set back to the prompt
		// when it loses selection.
		eventFocusInput.onSelect += ( _ ) => m_Placeholder.text = string.Empty ;
		eventFocusInput.onDeselect += ( _ ) => m_Placeholder.text = "Please write here." ;

		// 決定
		Menu_Workshop_UIEventHandler eventInputDecide = this.transform.Find( ItemName[(int)Item.Ok] ).GetComponent<Menu_Workshop_UIEventHandler>();
		eventInputDecide.onPointerClick += this.InputDecide;
		eventInputDecide.onSubmit += this.InputDecide;
		eventInputDecide.onCancel += this.InputCancel;
		// Hovering passes the event to a SetGameObjectSelected overload, the same method name
		// FocusOK and FocusCancel use to move the selection.
		eventInputDecide.onPointerEnter += this.SetGameObjectSelected;
		eventInputDecide.onSelect += this.MenuSelect;

		// キャンセル
		Menu_Workshop_UIEventHandler eventInputCancel = this.transform.Find( ItemName[(int)Item.Cancel] ).GetComponent<Menu_Workshop_UIEventHandler>();
		eventInputCancel.onPointerClick += this.InputCancel;
		eventInputCancel.onSubmit += this.InputCancel;
		eventInputCancel.onCancel += this.InputCancel;
		eventInputCancel.onPointerEnter += this.SetGameObjectSelected;
		eventInputCancel.onSelect += this.MenuSelect;


		// m_OkImage decides whether the OK button receives pointer raycasts; Update toggles it to
		// follow the text state.
		m_Ok = this.transform.Find( ItemName[(int)Item.Ok] ).GetComponent<UnityEngine.UI.Button>();
		m_OkImage = m_Ok.gameObject.GetComponent<UnityEngine.UI.Image>();

		m_Cancel = this.transform.Find( ItemName[(int)Item.Cancel] ).GetComponent<UnityEngine.UI.Button>();
	}

	/// <summary>
	/// 開始時処理
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	/// 毎フレーム毎の更新処理
	/// </summary>
	private void Update()
	{
		if( !this.transform.gameObject.activeInHierarchy )
		{
			//非アクティブ
			return;
		}

		//----------------------------
		// 選択カーソル移動不具合対策
		//----------------------------
		if( EventSystem.current.currentSelectedGameObject == null )
		{
			// If nothing is selected, for example after a click on empty space, the last
			// remembered object is reselected so gamepad navigation keeps a starting point.
			EventSystem.current.SetSelectedGameObject( m_SelectedObject );
		}
		m_SelectedObject = EventSystem.current.currentSelectedGameObject;

		//--------------------------------
		// OKボタンの有効化/非有効化
		if( !string.IsNullOrEmpty( m_InputText.text ) )
		{
			// 選択可能
			m_OkImage.raycastTarget = true;
			// With text present, the OK image receives pointer raycasts; in both branches the
			// Cancel navigation is rebuilt every frame because typing can change the text at any
			// time.
			this.SetCancelNavigation();
		}
		else
		{
			// 選択不可
			m_OkImage.raycastTarget = false;
			this.SetCancelNavigation();
		}

		//----------------------------------------
		//フォーカス後の遅延
		if( !m_InputText.isFocused )
		{
			// While the field is unfocused the delay is rearmed, so each new focus starts a fresh
			// wait.
			m_WaitCount = 10;
			return;
		}
		// Post-decrement: starting from 10, frames see 10 down to 1 and return, so the first ten
		// focused frames are skipped and the eleventh, seeing 0, runs the code below. The counter
		// then keeps falling below zero, and every later frame runs it.
		if( m_WaitCount-- > 0 )
		{
			return;
		}
		else
		{
			//文字数制限
			this.LimitTextLength();

			//InputField操作に失敗している不具合対策
			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorLeft ) && !Input.GetKey( KeyCode.LeftArrow ) )
			{
				// Gamepad left is sent to the field as a LeftArrow key event, skipped while the
				// keyboard arrow itself is held; UpdateLabel is called after each injected key.
				m_Event.keyCode = KeyCode.LeftArrow;
				m_InputText.ProcessEvent( m_Event );
				m_InputText.UpdateLabel();
			}
			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorRight ) && !Input.GetKey( KeyCode.RightArrow ) )
			{
				m_Event.keyCode = KeyCode.RightArrow;
				m_InputText.ProcessEvent( m_Event );
				m_InputText.UpdateLabel();
			}
			// Up and down are injected only while the arrow key is not held, and the cancel button's
			// navigation is rebuilt afterwards.
			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) && !Input.GetKey( KeyCode.UpArrow ) )
			{
				m_Event.keyCode = KeyCode.UpArrow;
				m_InputText.ProcessEvent( m_Event );
				m_InputText.UpdateLabel();
				this.SetCancelNavigation();
			}
			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) && !Input.GetKey( KeyCode.DownArrow ) )
			{
				m_Event.keyCode = KeyCode.DownArrow;
				m_InputText.ProcessEvent( m_Event );
				m_InputText.UpdateLabel();
				this.SetCancelNavigation();
			}
			// Confirm and Cancel use GetButtonDown rather than repeating input, so each press
			// injects exactly one Return or Escape event.
			if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) )
			{
				m_Event.keyCode = KeyCode.Return;
				m_InputText.ProcessEvent( m_Event );
				m_InputText.UpdateLabel();
			}
			if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) )
			{
				m_Event.keyCode = KeyCode.Escape;
				m_InputText.ProcessEvent( m_Event );
				m_InputText.UpdateLabel();
			}
		}
	}

	/// <summary>
	/// Maps an Item value to its child path through ItemName and delegates to the string overload
	/// of GetGameObject.
	/// </summary>
	public override UnityEngine.GameObject GetGameObject( int value ) { return this.GetGameObject( ItemName[value] ); }

	/// <summary>
	/// 入力テキストを設定
	/// </summary>
	public void SetInputText( string str )
	{
		// Replaces the field's text; the OK image and the Cancel navigation follow it on the next
		// Update.
		m_InputText.text = str;
	}

	/// <summary>
	/// 決定
	/// </summary>
	private void InputDecide( BaseEventData eventData )
	{
		// Pointer events other than left clicks are ignored; submit and other non-pointer events
		// always pass through.
		if( eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left )
		{
			//左クリックのみ
			return;
		}

		this.onInputDecided( m_InputText.text );
	}

	/// <summary>
	/// キャンセル
	/// </summary>
	private void InputCancel( BaseEventData eventData )
	{
		// Uses the same left-click filter as InputDecide; keyboard and gamepad cancel events
		// always reach onInputCanceled.
		if( eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left )
		{
			//左クリックのみ
			return;
		}

		this.onInputCanceled();
	}

	/// <summary>
	/// OKボタンへフォーカス
	/// </summary>
	private void FocusOK()
	{
		//決定ボタンへフォーカス
		this.SetGameObjectSelected( m_Ok.gameObject );
	}

	/// <summary>
	/// キャンセルボタンへフォーカス
	/// </summary>
	private void FocusCancel()
	{
		//キャンセルボタンへフォーカス
		this.SetGameObjectSelected( m_Cancel.gameObject );
	}

	/// <summary>
	/// テキスト入力欄へフォーカス
	/// </summary>
	private void Focus()
	{
		// Activation and the select sound happen only when the field is not already focused, so
		// repeated clicks inside it do not replay the sound.
		if( !m_InputText.isFocused )
		{
			//フォーカス
			m_InputText.ActivateInputField();

			//Se.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT );
		}
	}

	/// <summary>
	/// キャンセルボタンのナビゲーション設定
	/// </summary>
	private void SetCancelNavigation()
	{
		Selectable select = m_Cancel.GetComponent<Selectable>();
		// Starting from defaultNavigation on each call clears any OK link left from an earlier
		// call once the text becomes empty.
		UnityEngine.UI.Navigation navigation = UnityEngine.UI.Navigation.defaultNavigation;
		navigation.mode = UnityEngine.UI.Navigation.Mode.Explicit;

		//　決定が可能
		if( !string.IsNullOrEmpty( m_InputText.text ) )
		{
			// Up and down both return to the input field; left and right both go to OK, the only
			// other item.
			navigation.selectOnUp = m_InputText;
			navigation.selectOnDown = m_InputText;
			navigation.selectOnRight = m_Ok;
			navigation.selectOnLeft = m_Ok;
			select.navigation = navigation;
		}
		else
		{
			//決定ボタンへは移動させない
			navigation.selectOnUp = m_InputText;
			navigation.selectOnDown = m_InputText;
			select.navigation = navigation;
		}
	}

	/// <summary>
	/// ボタン選択時のSE
	/// </summary>
	private void MenuSelect( BaseEventData eventData )
	{
		GameObject obj = eventData.selectedObject;
		// When Update restores the remembered selection, it selects m_SelectedObject itself, so
		// this check keeps that restore silent and plays the cursor sound only on a move to a
		// different object.
		if( obj == null || obj == m_SelectedObject ) { return; }

		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR );
	}

	/// <summary>
	/// 入力種別を指定する
	/// </summary>
	public void SetInputMode( Mode mode )
	{
		m_Mode = mode;

		// Title gets a 128-character limit on the field, while Description and ChangeNotes get
		// 8000; the label text comes from Menu_Workshop_TextResources.
		switch( mode )
		{
		case Mode.Title:
			m_InputText.characterLimit = 128;
			m_WindowLabel.text = Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.InputPublishInfo_Title );
			break;
		case Mode.Description:
			m_InputText.characterLimit = 8000;
			m_WindowLabel.text = Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.InputPublishInfo_Description );
			break;
		case Mode.ChangeNotes:
			m_InputText.characterLimit = 8000;
			m_WindowLabel.text = Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.InputPublishInfo_ChangeNotes );
			break;
		}
	}

	/// <summary>
	/// 入力種別に対して文字数制限をかける
	/// </summary>
	private void LimitTextLength()
	{
		string text = m_InputText.text;

		// Each mode passes its matching InputTextType to GetLimitInputText, and the returned
		// string is written back to the field on every focused frame after the delay.
		switch( m_Mode )
		{
		case Mode.Title:
			text = Menu_Workshop_TextResources.GetLimitInputText( Menu_Workshop_TextResources.InputTextType.Title, text );
			break;
		case Mode.Description:
			text = Menu_Workshop_TextResources.GetLimitInputText( Menu_Workshop_TextResources.InputTextType.Description, text );
			break;
		case Mode.ChangeNotes:
			text = Menu_Workshop_TextResources.GetLimitInputText( Menu_Workshop_TextResources.InputTextType.ChangeNotes, text );
			break;
		}

		m_InputText.text = text;
	}

	public void settext()
	{
	}
}
