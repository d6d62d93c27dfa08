/*
 * Runs a ring-name entry dialog: a text field capped at 12 characters with Cancel and OK buttons,
 * answered through the onDecide event with either the typed text or textBeforeEdit.
 * InputFieldValueChanged keeps OK disabled, and out of Cancel's left/right navigation, while the
 * field is empty. While the field is focused, Update either waits for a Soft_Keyboard started by
 * Focus to finish or turns gamepad cursor, cancel and confirm buttons into key events for the
 * field. Both buttons finish through coroutines that show the pressed sprite for the button's fade
 * duration before raising onDecide.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using PrimitiveId = System.Int32;


public class Rng_InputWindow : Rng_MenuBase
{
	/// <summary>
	/// Values index both ButtonPath and m_SourceImage, so their order must match ButtonPath; Num
	/// sizes the sprite array.
	/// </summary>
	private enum ButtonType
	{
		Cancel,
		OK,
		Num,
	}

	public delegate void OnDecide( string ringname );
	public event OnDecide onDecide;


	/// <summary>
	/// A single Event is reused; only its keyCode is changed before each send to the field.
	/// </summary>
	private Event m_Event = new Event();
	private Rng_InputField m_InputField;
	private Text m_Title;
	private Soft_Keyboard m_SoftKeyboard;
	/// <summary>
	/// Set once the pad's cancel button is pressed while editing; from then on pad confirm no
	/// longer sends Return until OnEnable clears it.
	/// </summary>
	private bool cancelFlag;

	private static string[] ButtonPath = { "Cancel" , "OK" };
	private Sprite[] m_SourceImage = new Sprite[ ( PrimitiveId ) ButtonType.Num ];

	public string text
	{
		get
		{
			return m_InputField.text;
		}

		set
		{
			m_InputField.text = value;
		}
	}

	/// <summary>
	/// Returned through onDecide on cancel, so the caller should set it to the name being edited
	/// before showing the window.
	/// </summary>
	public string textBeforeEdit { get; set; }

	

	protected override void Awake()
	{
		base.Awake();

		m_InputField = GetComponentInChildren<Rng_InputField>();
		// The same limit is passed to the soft keyboard in AddSoftKeyboard.
		m_InputField.characterLimit = 12;
		m_InputField.onValueChanged.AddListener( InputFieldValueChanged );
		// Starting an edit calls Focus, which may open a soft keyboard.
		m_InputField.onBeginEdit.AddListener( Focus );
		m_Title = transform.Find( "Text" ).GetComponent<Text>();
		// Only the JP language option replaces the title; other languages keep the text already on
		// the object.
		if( ( int ) SaveData.inst.optionSettings.language == ( int ) Language.JP )
		{
			m_Title.text = "リングネーム入力";
		}

		Rng_UIEventHandler uiEventHandler = m_InputField.GetComponent<Rng_UIEventHandler>();
		uiEventHandler.onSubmit += delegate( BaseEventData eventData )
		{
			// Submit events on the field act only when GamePadMan.GetButtonDown reports Confirm in
			// the same frame.
			if( GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.Confirm ) )
			{
				Submit();
			}
		};
		uiEventHandler.onCancel += delegate( BaseEventData eventData )
		{
			StartCoroutine( Cancel() );

			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE );
		};
		uiEventHandler.onMove += delegate( AxisEventData eventData )
		{
			// Silent while editing, so arrow presses that move the caret make no cursor sound.
			if( !m_InputField.isFocused )
			{
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
			}
		};

		Rng_UIEventHandler cancelUIEventHandler = transform.Find( "Cancel" ).GetComponent<Rng_UIEventHandler>();
		cancelUIEventHandler.onPointerClick += delegate( PointerEventData eventData )
		{
			StartCoroutine( Cancel() );

			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE );
		};
		cancelUIEventHandler.onSubmit += delegate( BaseEventData eventData )
		{
			StartCoroutine( Cancel() );

			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE );
		};
		cancelUIEventHandler.onCancel += delegate( BaseEventData eventData )
		{
			StartCoroutine( Cancel() );

			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE );
		};
		cancelUIEventHandler.onPointerEnter += delegate( PointerEventData eventData )
		{
			PointerEnter( ButtonType.Cancel );
		};
		cancelUIEventHandler.onPointerExit += delegate( PointerEventData eventData )
		{
			SetSpriteNormal( ButtonType.Cancel );
		};
		cancelUIEventHandler.onMove += delegate( AxisEventData eventData )
		{
			// Left/right leads to OK only while OK is interactable, so the sound plays only when
			// the move can happen.
			if( ( eventData.moveDir == MoveDirection.Left ) || ( eventData.moveDir == MoveDirection.Right ) )
			{
				Selectable okButton = transform.Find( ButtonPath[ ( PrimitiveId ) ButtonType.OK ] ).GetComponent<Selectable>();
				if( okButton.interactable )
				{
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
				}
			}
			else
			{
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
			}

		};
		
		cancelUIEventHandler.GetComponentInChildren<Text>().text = Rng_TextResources.GetText( Rng_Text.TIT_Cancel );
		// The normal sprite is captured here so SetSpriteNormal can restore it after highlight
		// changes.
		m_SourceImage[ ( PrimitiveId ) ButtonType.Cancel ] = cancelUIEventHandler.GetComponent<Image>().sprite;


		Rng_UIEventHandler okUIEventHandler = transform.Find( "OK" ).GetComponent<Rng_UIEventHandler>();
		okUIEventHandler.onPointerClick += delegate( PointerEventData eventData )
		{
			OK();
		};
		okUIEventHandler.onSubmit += delegate( BaseEventData eventData )
		{
			OK();
		};
		okUIEventHandler.onCancel += delegate( BaseEventData eventData )
		{
			StartCoroutine( Cancel() );

			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE );
		};
		okUIEventHandler.onPointerEnter += delegate( PointerEventData eventData )
		{
			PointerEnter( ButtonType.OK );
		};
		okUIEventHandler.onPointerExit += delegate( PointerEventData eventData )
		{
			SetSpriteNormal( ButtonType.OK );
		};
		okUIEventHandler.onMove += delegate( AxisEventData eventData )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
		};

		okUIEventHandler.GetComponentInChildren<Text>().text = Rng_TextResources.GetText( Rng_Text.TIT_OK );
		m_SourceImage[ ( PrimitiveId ) ButtonType.OK ] = okUIEventHandler.GetComponent<Image>().sprite;
	}

	void Start()
	{
	}

	void OnEnable()
	{
		// Cleared each time the window is shown.
		cancelFlag = false;
	}

	void Update()
	{
		// Pad handling below applies only while the field has focus.
		if( !m_InputField.isFocused )
		{
			return;
		}

		if( m_SoftKeyboard != null )
		{
			// Waits for the keyboard to close, then copies its result into the field, removes it
			// and runs Submit to move focus to OK or Cancel.
			if( !m_SoftKeyboard.PadInput_IsActive() )
			{
				m_InputField.SendNavigationEvents( true );
				m_InputField.text = m_SoftKeyboard.PadInput_Result();
				DestroySoftKeyboard();
				Submit();
			}
		}
		else
		{
			// A held physical arrow key suppresses the pad's copy, so the same step is not applied
			// twice in one frame.
			if( GamePadMan.GetButtonRepeating( PadPort.Any , ButtonAct.CursorLeft ) && ( !Input.GetKey( KeyCode.LeftArrow ) ) )
			{
				m_Event.keyCode = KeyCode.LeftArrow;
				m_InputField.ProcessEvent( m_Event );
				m_InputField.UpdateLabel();
			}
			if( GamePadMan.GetButtonRepeating( PadPort.Any , ButtonAct.CursorRight ) && ( !Input.GetKey( KeyCode.RightArrow ) ) )
			{
				m_Event.keyCode = KeyCode.RightArrow;
				m_InputField.ProcessEvent( m_Event );
				m_InputField.UpdateLabel();
			}
			if( GamePadMan.GetButtonRepeating( PadPort.Any , ButtonAct.CursorUp ) && ( !Input.GetKey( KeyCode.UpArrow ) ) )
			{
				m_Event.keyCode = KeyCode.UpArrow;
				m_InputField.ProcessEvent( m_Event );
				m_InputField.UpdateLabel();
			}
			if( GamePadMan.GetButtonRepeating( PadPort.Any , ButtonAct.CursorDown ) && ( !Input.GetKey( KeyCode.DownArrow ) ) )
			{
				m_Event.keyCode = KeyCode.DownArrow;
				m_InputField.ProcessEvent( m_Event );
				m_InputField.UpdateLabel();
			}
			// Cancel is checked first, and the else keeps confirm from acting in the same frame.
			if( GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.Cancel ) )
			{
				m_Event.keyCode = KeyCode.Escape;
				m_InputField.ProcessEvent( m_Event );
				m_InputField.UpdateLabel();

				cancelFlag = true;
			}
			else if( GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.Confirm ) )
			{
				if( cancelFlag == false )
				{
					m_Event.keyCode = KeyCode.Return;
					m_InputField.ProcessEvent( m_Event );
					m_InputField.UpdateLabel();
				}
			}
		}
	}

	private void InputFieldValueChanged( string ringname )
	{
		Selectable okSelectable = transform.Find( ButtonPath[ ( PrimitiveId ) ButtonType.OK ] ).GetComponent<Selectable>();
		Selectable cancelSelectable = transform.Find( ButtonPath[ ( PrimitiveId ) ButtonType.Cancel ] ).GetComponent<Selectable>();
		// Navigation is a struct, so this is a copy; it is written back to the button at the end.
		Navigation navigation = cancelSelectable.navigation;
		if( string.IsNullOrEmpty( ringname ) )
		{
			// With no text, Cancel cannot move sideways to OK, and OK loses its highlight and
			// becomes disabled.
			navigation.selectOnRight = navigation.selectOnLeft = null;
			SetSpriteNormal( ButtonType.OK );
			okSelectable.interactable = false;
		}
		else
		{
			navigation.selectOnRight = navigation.selectOnLeft = okSelectable;
			okSelectable.interactable = true;
		}
		cancelSelectable.navigation = navigation;
	}

	private void Submit()
	{
		// An empty name moves focus to Cancel, since OK is disabled then.
		if( string.IsNullOrEmpty( m_InputField.text ) )
		{
			FocusCancel();
		}
		else
		{
			FocusOK();
		}

		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
	}

	private IEnumerator Cancel()
	{
		SetSpriteNormal( ButtonType.Cancel );
		SetSpriteNormal( ButtonType.OK );

		Button cancelButton = transform.Find( ButtonPath[ ( PrimitiveId ) ButtonType.Cancel ] ).GetComponent<Button>();
		// Shows Cancel's pressed sprite through overrideSprite while the coroutine waits.
		transform.Find( ButtonPath[ ( PrimitiveId ) ButtonType.Cancel ] ).GetComponent<Image>().overrideSprite = cancelButton.spriteState.pressedSprite;

		// Waits for the button's color fade duration before answering, so the pressed look stays
		// visible.
		yield return new WaitForSeconds( cancelButton.colors.fadeDuration );
		// Cancelling hands back the name from before the edit, not what was typed.
		onDecide( textBeforeEdit ); ;
	}

	private IEnumerator Decide()
	{
		SetSpriteNormal( ButtonType.Cancel );
		SetSpriteNormal( ButtonType.OK );

		Button okButton = transform.Find( ButtonPath[ ( PrimitiveId ) ButtonType.OK ] ).GetComponent<Button>();
		transform.Find( ButtonPath[ ( PrimitiveId ) ButtonType.OK ] ).GetComponent<Image>().overrideSprite = okButton.spriteState.pressedSprite;

		yield return new WaitForSeconds( okButton.colors.fadeDuration );
		// Reports the field's text at the time the wait ends.
		onDecide( m_InputField.text );
	}

	private void FocusOK()
	{
		SetGameObjectSelected( transform.Find( ButtonPath[ ( PrimitiveId ) ButtonType.OK ] ).gameObject );
	}

	private void FocusCancel()
	{
		SetGameObjectSelected( transform.Find( ButtonPath[ ( PrimitiveId ) ButtonType.Cancel ] ).gameObject );
	}

	private void OK()
	{
		Selectable okSelectable = transform.Find( ButtonPath[ ( PrimitiveId ) ButtonType.OK ] ).GetComponent<Selectable>();
		// Clicks and submits on OK are ignored while the field is empty.
		if( !okSelectable.interactable )
		{
			return;
		}

		StartCoroutine( Decide() );

		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE );
	}

	private void PointerEnter( ButtonType button )
	{
		// Despite its name, this holds whichever button was entered.
		Selectable okSelectable = transform.Find( ButtonPath[ ( PrimitiveId ) button ] ).GetComponent<Selectable>();
		if( !okSelectable.interactable )
		{
			return;
		}

		// While the field is focused, only the sprite changes, so hovering does not take focus
		// away from editing.
		if( m_InputField.isFocused )
		{
			SetSpriteHighlighted( button );
		}
		else
		{
			SetGameObjectSelected( okSelectable.gameObject );
		}

		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
	}

	private void SetSpriteHighlighted( ButtonType button )
	{
		Rng_UIEventHandler uieventHandler = transform.Find( ButtonPath[ ( PrimitiveId ) button ] ).GetComponent<Rng_UIEventHandler>();
		uieventHandler.GetComponent<Image>().sprite = uieventHandler.GetComponent<Selectable>().spriteState.highlightedSprite;
	}

	private void SetSpriteNormal( ButtonType button )
	{
		Rng_UIEventHandler uieventHandler = transform.Find( ButtonPath[ ( PrimitiveId ) button ] ).GetComponent<Rng_UIEventHandler>();
		uieventHandler.GetComponent<Image>().sprite = m_SourceImage[ ( PrimitiveId ) button ];
	}

	public void Focus()
	{
		// Opens a keyboard only when the field is not focused yet and none is open.
		if( ( !m_InputField.isFocused ) && ( m_SoftKeyboard == null ) )
		{
			m_SoftKeyboard = AddSoftKeyboard();
		}
	}

	public override void SetActive( bool isActive )
	{
		base.SetActive( isActive );
		if( isActive )
		{
			// Activating the field when the window is shown lets typing start at once.
			m_InputField.ActivateInputField();
		}
	}

	private Soft_Keyboard AddSoftKeyboard()
	{
		Soft_Keyboard softKeyboard = gameObject.AddComponent<Soft_Keyboard>();

		try
		{
			// PadInput receives the title, the current text and the character limit; when it
			// returns false or throws, the component is destroyed and null is returned, so Update
			// uses the pad-to-key path instead.
			if( softKeyboard.PadInput( m_Title.text , m_InputField.text , m_InputField.characterLimit ) )
			{
			}
			else
			{
				Destroy( softKeyboard );
				softKeyboard = null;
			}
		}
		catch( System.Exception )
		{
			Destroy( softKeyboard );
			softKeyboard = null;
		}
		
		return softKeyboard;
	}

	private void DestroySoftKeyboard()
	{
		// Clearing the field lets Focus open a new keyboard on the next edit.
		Destroy( m_SoftKeyboard );
		m_SoftKeyboard = null;
	}
}
