/*
 * A single text-entry window serves three uses, chosen by SetInputMode: setting a room password,
 * checking a password, or naming a room. Awake wires the input field, Ok and Cancel through
 * Menu_Online_UIEventHandler callbacks, and Ok and Cancel lead to InputDecid and InputCancel,
 * which call the delegate pair for the current mode. Each frame, Update lets Ok take pointer hits
 * only while the field has text. While the field is focused, Update either waits for an on-screen
 * Soft_Keyboard to close or turns gamepad presses into key events on the field. The delegates for
 * the mode in use must be assigned before the window can be confirmed or cancelled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Menu_Online_InputPassword : Menu_Online_MenuBase
{
	
	
	public enum Item
	{
		Input = 0,
		Cancel,
		Ok
	}

	/// <summary>
	/// Paths are indexed by Item values, so their order must match the enum: 0 Input, 1 Cancel, 2
	/// Ok.
	/// </summary>
	private string[] ItemName = {
		"Input/InputField" ,
		"Input/Cancel" ,
		"Input/Ok"
	};

	/// <summary>
	/// Check mode reports through this pair, Setting through onSetPass*, and Name through
	/// onRoomName*.
	/// </summary>
	public delegate void OnInputDecided(string pass);
	public OnInputDecided onInputDecided { get; set; }

	public delegate void OnInputCanceled();
	public OnInputCanceled onInputCanceled { get; set; }

	public delegate void OnSetPassDecided(string pass);
	public OnSetPassDecided onSetPassDecided { get; set; }
	
	public delegate void OnSetPassCanceled();
	public OnSetPassCanceled onSetPassCanceled { get; set; }
	
	public delegate void OnRoomNameDecided(string name);
	public OnRoomNameDecided onRoomNameDecided { get; set; }
	
	public delegate void OnRoomNameCanceled();
	public OnRoomNameCanceled onRoomNameCanceled { get; set; }

	public enum Mode
	{
		Setting,
		Check,
		Name
	}

	private Blt_InputField m_InputPass;
	private Text m_Placeholder;
	/// <summary>
	/// Holds Setting, the first enum value, until SetInputMode is called.
	/// </summary>
	private Mode m_PassInputMode;
	private Text m_WindowLabel;
	/// <summary>
	/// One Event is reused for every synthetic key press, and only its keyCode is changed before
	/// each ProcessEvent.
	/// </summary>
	private Event m_Event;
	/// <summary>
	/// A non-null value means a soft keyboard session is open, and Update branches on it.
	/// </summary>
	public Soft_Keyboard m_SoftKeyboard;
	private Button m_Ok;
	private Image m_OkImage;
	private Button m_Cancel;

	private void Awake()
	{
		m_Event = new Event();

		// 入力欄
		m_InputPass = GetComponentInChildren<Blt_InputField>();
		m_Placeholder = m_InputPass.transform.Find("Placeholder").GetComponent<Text>();
		// Twelve matches the Setting and Check limits until SetInputMode changes it.
		m_InputPass.characterLimit = 12;
		// Cancel's navigation is rebuilt on every edit, so Ok becomes reachable from Cancel as
		// soon as the first character exists.
		m_InputPass.onValueChanged.AddListener(str => SetCancelNavigation());
		m_InputPass.onBeginEdit.AddListener(Focus);

		m_WindowLabel = transform.Find("Input/Label").GetComponent<Text>();
		m_WindowLabel.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Pass_Input);

		Menu_Online_UIEventHandler imageInputHandler = transform.Find(ItemName[(int)Item.Input]).GetComponent<Menu_Online_UIEventHandler>();
		// Submit on the field acts only when the Confirm pad button went down this frame.
		imageInputHandler.onSubmit += delegate {
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
				Submit();
		};
		imageInputHandler.onCancel += delegate(BaseEventData eventData) {
			InputCancel(eventData);
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		imageInputHandler.onSelect += delegate { 
			m_Placeholder.text = string.Empty;
		};
		imageInputHandler.onDeselect += delegate {
			m_Placeholder.text = "Please write here.";
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		};


		// 決定ボタン
		Menu_Online_UIEventHandler decWindowHandler = transform.Find(ItemName[(int)Item.Ok]).GetComponent<Menu_Online_UIEventHandler>();
		decWindowHandler.onPointerClick += delegate(PointerEventData eventData) {
			InputDecid(eventData);
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);   //決定音
		};
		decWindowHandler.onSubmit += delegate(BaseEventData eventData) {
			InputDecid(eventData);
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);   //決定音
		};
		decWindowHandler.onCancel += delegate(BaseEventData eventData) {
			InputCancel(eventData);
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);   //キャンセル音
		};
		decWindowHandler.onPointerEnter += delegate(PointerEventData eventData) {
			// Hovering Ok selects it only while Ok accepts raycasts, meaning the field has text,
			// and only if it is not already selected, so the cursor sound is not repeated.
			if (m_OkImage.raycastTarget
				&& EventSystem.current != null
				&& eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
			{
				SetGameObjectSelected(eventData);
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);   //カーソル音
			}
		};
		decWindowHandler.onMove += delegate {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);   //カーソル音
		};

		// キャンセルボタン
		Menu_Online_UIEventHandler cancelWindowHandler = transform.Find(ItemName[(int)Item.Cancel]).GetComponent<Menu_Online_UIEventHandler>();
		cancelWindowHandler.onPointerClick += delegate(PointerEventData eventData) {
			InputCancel(eventData);
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);   //決定音
		};
		cancelWindowHandler.onSubmit += delegate(BaseEventData eventData) {
			InputCancel(eventData);
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);   //決定音
		};
		cancelWindowHandler.onCancel += delegate(BaseEventData eventData) {
			InputCancel(eventData);
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);   //キャンセル音
		};
		cancelWindowHandler.onPointerEnter += delegate(PointerEventData eventData) {
			if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
			{
				SetGameObjectSelected(eventData);
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);   //カーソル音
			}
		};
		cancelWindowHandler.onMove += delegate(AxisEventData eventData) {
			// Left or Right from Cancel can reach Ok only when text exists, so the cursor sound
			// for those directions plays only while Ok is raycast-enabled.
			if(eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Right ) {
				if(m_OkImage.raycastTarget)
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);   //カーソル音
			}
			else
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);   //カーソル音
		};

		// The handlers above read m_Ok and m_OkImage only when events fire, which is after Awake
		// has assigned them here.
		m_Ok = transform.Find(ItemName[(int)Item.Ok]).GetComponent<Button>();
		m_OkImage = m_Ok.gameObject.GetComponent<Image>();

		m_Cancel = transform.Find(ItemName[(int)Item.Cancel]).GetComponent<Button>();
	}

	// Use this for initialization
	void Start()
	{
	
	}

	// Update is called once per frame
	void Update()
	{
		// prevents position of the mouse cursor changed when hide this menu
		if (!transform.gameObject.activeInHierarchy)
			return;

		// With empty text Ok ignores pointer clicks and hovers, so it cannot confirm a blank entry
		// by mouse.
		if (!string.IsNullOrEmpty(m_InputPass.text))
			m_OkImage.raycastTarget = true;
		else
			m_OkImage.raycastTarget = false;

		if (!m_InputPass.isFocused)
			return;

		if (m_SoftKeyboard != null)
		{
			// When the soft keyboard closes, its result replaces the field text. The keyboard is
			// then removed, navigation comes back, and Submit moves focus on.
			if (!m_SoftKeyboard.PadInput_IsActive())
			{
				m_InputPass.text = m_SoftKeyboard.PadInput_Result();
				DestroySoftKeyboard();
				Submit();
			}
		}
		else
		{
			// Repeating pad directions become arrow key events, but not while the matching
			// physical arrow key is held, so the field does not get the same move twice.
			if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft) && !Input.GetKey(KeyCode.LeftArrow))
			{
				m_Event.keyCode = KeyCode.LeftArrow;
				m_InputPass.ProcessEvent(m_Event);
				m_InputPass.UpdateLabel();
			}

			if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight) && !Input.GetKey(KeyCode.RightArrow))
			{
				m_Event.keyCode = KeyCode.RightArrow;
				m_InputPass.ProcessEvent(m_Event);
				m_InputPass.UpdateLabel();
			}

			if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && !Input.GetKey(KeyCode.UpArrow))
			{
				m_Event.keyCode = KeyCode.UpArrow;
				m_InputPass.ProcessEvent(m_Event);
				m_InputPass.UpdateLabel();
				// Up and Down can change the text or caret through the field, so Cancel's
				// navigation is rebuilt after them.
				SetCancelNavigation();
			}

			if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && !Input.GetKey(KeyCode.DownArrow))
			{
				m_Event.keyCode = KeyCode.DownArrow;
				m_InputPass.ProcessEvent(m_Event);
				m_InputPass.UpdateLabel();
				SetCancelNavigation();
			}

			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
			{
				// Confirm is passed to the field as Return and the pad Cancel button as Escape.
				m_Event.keyCode = KeyCode.Return;
				m_InputPass.ProcessEvent(m_Event);
				m_InputPass.UpdateLabel();
			}

			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
			{
				m_Event.keyCode = KeyCode.Escape;
				m_InputPass.ProcessEvent(m_Event);
				m_InputPass.UpdateLabel();
			}
		}
	}

	private void Submit()
	{
		// An empty field sends focus to Cancel and any text sends it to Ok; for example, "abc"
		// selects Ok.
		if (string.IsNullOrEmpty(m_InputPass.text))
			FocusCancel();
		else
			FocusOK();
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);   //カーソル音
	}

	public override GameObject GetGameObject(int value)
	{
		// The value is an Item index into ItemName.
		return GetGameObject(ItemName[value]);
	}

	public void SetInputText(string str)
	{
		m_InputPass.text = str;
	}

	/// <summary>
	/// Setting and Check differ only in which callbacks fire later. Name allows standard content up
	/// to 20 characters and uses the list-name label.
	/// </summary>
	public void SetInputMode(Mode mode)
	{
		m_PassInputMode = mode;
		switch (mode)
		{
			case Mode.Setting:
				m_InputPass.contentType = Blt_InputField.ContentType.Alphanumeric;
				m_WindowLabel.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Pass_Input);
				m_InputPass.characterLimit = 12;
				break;
			case Mode.Check:
				m_InputPass.contentType = Blt_InputField.ContentType.Alphanumeric;
				m_WindowLabel.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Pass_Input);
				m_InputPass.characterLimit = 12;
				break;
			case Mode.Name:
				m_InputPass.contentType = Blt_InputField.ContentType.Standard;
				m_WindowLabel.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_List_Name);
				m_InputPass.characterLimit = 20;
				break;
		}
	}

	private void InputDecid(BaseEventData eventData)
	{
		// Pointer events from any button but the left are ignored. Submit and cancel events from
		// keyboard or pad are not PointerEventData, so they always pass.
		if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
			return;
		
		switch (m_PassInputMode)
		{
		case Mode.Setting:
			onSetPassDecided(m_InputPass.text);
			break;
		case Mode.Check:
			onInputDecided(m_InputPass.text);
			break;
		case Mode.Name:
			onRoomNameDecided(m_InputPass.text);
			break;
		}
	}

	private void InputCancel(BaseEventData eventData)
	{
		// Uses the same left-button filter as InputDecid, then calls the cancel delegate for the
		// current mode.
		if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
			return;
		
		switch (m_PassInputMode)
		{
		case Mode.Setting:
			onSetPassCanceled();
			break;
		case Mode.Check:
			onInputCanceled();
			break;
		case Mode.Name:
			onRoomNameCanceled();
			break;
		}
	}

	private void FocusOK()
	{
		SetGameObjectSelected(m_Ok.gameObject);
	}

	private void FocusCancel()
	{
		SetGameObjectSelected(m_Cancel.gameObject);
	}

	/// <summary>
	/// Runs when editing begins, and opens a soft keyboard only if the field is not yet focused and
	/// no keyboard is already open.
	/// </summary>
	private void Focus()
	{
		if (!m_InputPass.isFocused)
		{
			if (m_SoftKeyboard == null)
			{
				m_SoftKeyboard = AddSoftKeyboard();
			}
		}
	}

	private Soft_Keyboard AddSoftKeyboard()
	{
		Soft_Keyboard softKeyboard = gameObject.AddComponent<Soft_Keyboard>();
		try
		{
			// PadInput gets the window label, the current text and the character limit. When it
			// returns true, navigation is switched off so pad moves stay inside the keyboard. A
			// false result or any exception destroys the component and returns null, and Update
			// then falls back to translating pad buttons itself.
			if (softKeyboard.PadInput(m_WindowLabel.text, m_InputPass.text, m_InputPass.characterLimit))
			{
				SetNavigationActive(false);
			}
			else
			{
				Destroy(softKeyboard);
				softKeyboard = null;
			}
		}
		catch
		{
			Destroy(softKeyboard);
			softKeyboard = null;
		}
		return softKeyboard;
	}

	private void DestroySoftKeyboard()
	{
		// Undoes AddSoftKeyboard: the component goes, the field is null again, and navigation is
		// re-enabled.
		Destroy(m_SoftKeyboard);
		m_SoftKeyboard = null;
		SetNavigationActive(true);
	}

	private void SetCancelNavigation()
	{
		Selectable cancel = m_Cancel.GetComponent<Selectable>();
		// Cancel always gets explicit navigation with Up and Down leading to the field. Left and
		// Right lead to Ok only when text exists; otherwise they stay unset and the cursor remains
		// on Cancel.
		Navigation nav = Navigation.defaultNavigation;
		nav.mode = Navigation.Mode.Explicit;
		
		if (!string.IsNullOrEmpty(m_InputPass.text))
		{
			nav.selectOnUp = m_InputPass;
			nav.selectOnDown = m_InputPass;
			nav.selectOnRight = m_Ok;
			nav.selectOnLeft = m_Ok;
			cancel.navigation = nav;
		}
		else
		{
			nav.selectOnUp = m_InputPass;
			nav.selectOnDown = m_InputPass;
			cancel.navigation = nav;
		}
	}

	private void SetNavigationActive(bool active)
	{
		// Navigation is a struct, so each copy is changed and assigned back. Mode None blocks
		// moves, and Explicit brings back the targets already stored.
		Navigation nav = m_InputPass.GetComponent<Selectable>().navigation;
		nav.mode = active ? Navigation.Mode.Explicit : Navigation.Mode.None;
		m_InputPass.GetComponent<Selectable>().navigation = nav;
		
		nav = m_Ok.GetComponent<Selectable>().navigation;
		nav.mode = active ? Navigation.Mode.Explicit : Navigation.Mode.None;
		m_Ok.GetComponent<Selectable>().navigation = nav;
		
		nav = m_Cancel.GetComponent<Selectable>().navigation;
		nav.mode = active ? Navigation.Mode.Explicit : Navigation.Mode.None;
		m_Cancel.GetComponent<Selectable>().navigation = nav;
	}
}
