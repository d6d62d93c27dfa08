/*
 * A text-entry dialog with a TextMeshPro input field and Cancel and OK buttons, used for a title,
 * a description or change notes. Awake finds the children and wires their UI events to focusing,
 * length limiting and the onInputDecided and onInputCanceled callbacks, so SetInputMode may only
 * be called after Awake. Each frame Update keeps something selected, lets OK take pointer hits
 * only while there is text, and turns pad directions, Confirm and Cancel into synthetic key events
 * for the field, with a ten-frame wait after each. A Down press that leaves the caret where it was
 * moves the selection out of the field to OK, or to Cancel when the field is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class Menu_Workshop_InputProText : Menu_Online_MenuBase {

	private TMP_InputField m_InputText;
	private TMP_Text m_Placeholder;
	private Scrollbar m_Scrollbar;
	/// <summary>
	/// These child paths are indexed by Item values, so the order of the array must match the enum.
	/// </summary>
	private string[] ItemName = { "Input/TextMeshPro - InputField", "Input/Cancel", "Input/Ok" };
	private Mode m_Mode;
	private Text m_WindowLabel;
	/// <summary>
	/// A single Event is reused for every synthetic key press; only its keyCode changes between
	/// uses.
	/// </summary>
	private Event m_Event;
	/// <summary>
	/// This is the caret position recorded on frames without a Down input. It is compared after a
	/// Down press to detect that the caret could not move further.
	/// </summary>
	private int m_LastCaretPosition;
	private bool m_IsKeyDownArrow;

	public enum Mode{
		Title,
		Description,
		ChangeNotes
	}

	public enum Item{
		Input,
		Cancel,
		Ok
	}

	/// <summary>
	/// Titles get a character limit of 128, and descriptions and change notes get 8000.
	/// </summary>
	public void SetInputMode(Mode mode){
		m_Mode = mode;
		switch (mode) {
		case Mode.Title:
			m_InputText.characterLimit = 128;
			m_WindowLabel.text = Menu_Workshop_TextResources.GetUIText (Menu_Workshop_TextResources.UIText.InputPublishInfo_Title);
			break;
		case Mode.Description:
			m_InputText.characterLimit = 8000;
			m_WindowLabel.text = Menu_Workshop_TextResources.GetUIText (Menu_Workshop_TextResources.UIText.InputPublishInfo_Description);
			break;
		case Mode.ChangeNotes:
			m_InputText.characterLimit = 8000;
			m_WindowLabel.text = Menu_Workshop_TextResources.GetUIText (Menu_Workshop_TextResources.UIText.InputPublishInfo_ChangeNotes);
			break;
		}
	}

	/// <summary>
	/// Runs on each value change: the text passes through the current mode's limiting rule, the
	/// result is written back into the field, and the scrollbar visibility is refreshed.
	/// </summary>
	private void LimitTextLength(string text){
		switch (m_Mode) {
		case Mode.Title:
			text = Menu_Workshop_TextResources.GetLimitInputText ( Menu_Workshop_TextResources.InputTextType.Title, text);
			break;
		case Mode.Description:
			text = Menu_Workshop_TextResources.GetLimitInputText( Menu_Workshop_TextResources.InputTextType.Description, text);
			break;
		case Mode.ChangeNotes:
			text = Menu_Workshop_TextResources.GetLimitInputText( Menu_Workshop_TextResources.InputTextType.ChangeNotes ,text );
			break;
		}
		m_InputText.text = text;
		SetVisibleScrollbar ();
	}

	private void SetVisibleScrollbar(){
		
		// A size of 1 means the handle fills the whole track, so all the text fits and the bar is
		// hidden.
		if (m_Scrollbar.size == 1) {
			m_Scrollbar.gameObject.SetActive (false);
		} else {
			m_Scrollbar.gameObject.SetActive (true);
		}
	}

	public delegate void OnInputDecided(string pass);
	/// <summary>
	/// These callbacks must be assigned before the dialog takes input, because they are invoked
	/// directly.
	/// </summary>
	public OnInputDecided onInputDecided{get;set;}

	public delegate void OnInputCanceled();
	public OnInputCanceled onInputCanceled{get;set;}

	private Button m_Ok;
	private Image m_OkImage;
	private Button m_Cancel;
	/// <summary>
	/// Number of frames for which Update skips pad handling after a synthetic key. It is set to 10.
	/// </summary>
	private int m_WaitCount;

	private void Awake(){
		m_Event = new Event ();
		//ぼたんひろってきたり
		m_InputText = GetComponentInChildren<TMP_InputField> ();
		m_Placeholder = m_InputText.transform.Find ("Text Area/Placeholder").GetComponent<TMP_Text> ();
		m_Scrollbar = m_InputText.transform.Find ("Scrollbar").GetComponent<Scrollbar>();
		m_InputText.contentType = TMP_InputField.ContentType.Standard;
		m_WindowLabel = transform.Find ("Input/Label").GetComponent<Text> ();
		m_WindowLabel.text = Menu_Workshop_TextResources.GetUIText (Menu_Workshop_TextResources.UIText.InputPublishInfo_Title);


		//Inputfieldボタン
		Menu_Workshop_UIEventHandler inputEvent = transform.Find (ItemName [(int)Item.Input]).GetComponent<Menu_Workshop_UIEventHandler> ();
		// Clicking activates the field. Submit moves the selection to OK, or to Cancel when the
		// field is empty.
		inputEvent.onPointerClick += new Menu_Workshop_UIEventHandler.OnPointerClickHandler ((PointerEventData _) => {
			Focus ();
		});
		inputEvent.onSubmit += new Menu_Workshop_UIEventHandler.OnSubmitHandler ((BaseEventData _) => {
			if(string.IsNullOrEmpty(m_InputText.text)){
				FocusCancel();
			}else {
				FocusOK();
			}
		});
		inputEvent.onCancel += InputCancel;
		inputEvent.onSelect += MenuSelect;
		// Resetting the flag keeps a Down press from before the selection from pulling the caret
		// out of the field.
		inputEvent.onSelect += new Menu_Workshop_UIEventHandler.OnSelectHandler ((BaseEventData _) => {
			m_Placeholder.text = string.Empty;
			m_IsKeyDownArrow = false;
		});
		inputEvent.onDeselect += new Menu_Workshop_UIEventHandler.OnDeselectHandler ((BaseEventData _) => {
			m_Placeholder.text = "Please write here.";
		});
		m_InputText.onValueChanged.AddListener(LimitTextLength);
		//決定ボタン
		Menu_Workshop_UIEventHandler okEvent = transform.Find (ItemName [(int)Item.Ok]).GetComponent<Menu_Workshop_UIEventHandler> ();
		okEvent.onPointerClick += InputDecide;
		okEvent.onSubmit += InputDecide;
		okEvent.onCancel += InputCancel;
		okEvent.onPointerEnter += SetGameObjectSelected;
		okEvent.onSelect += MenuSelect;
		//キャンセルボタン
		Menu_Workshop_UIEventHandler cencelEvent = transform.Find (ItemName [(int)Item.Cancel]).GetComponent<Menu_Workshop_UIEventHandler> ();
		cencelEvent.onPointerClick += InputCancel;
		cencelEvent.onSubmit += InputCancel;
		cencelEvent.onCancel += InputCancel;
		cencelEvent.onPointerEnter += SetGameObjectSelected;
		cencelEvent.onSelect += MenuSelect;

		//キャンセルとOKボタン

		m_Ok = transform.Find(ItemName[(int)Item.Ok]).GetComponent<Button>();
		// Toggling raycastTarget on this image controls whether OK reacts to the pointer.
		m_OkImage = m_Ok.gameObject.GetComponent<Image>();
		m_Cancel = transform.Find(ItemName[(int)Item.Cancel]).GetComponent<Button>();
	}

	void Start ()
	{
	}
	private GameObject m_SelectedObject;
	void Update ()
	{
		if (!gameObject.activeInHierarchy)
			return;

		// When nothing is selected, the previously selected object is restored, so pad navigation
		// has a starting point.
		if (EventSystem.current.currentSelectedGameObject == null) {
			EventSystem.current.SetSelectedGameObject (m_SelectedObject);
		}
		m_SelectedObject = EventSystem.current.currentSelectedGameObject;
		if (!string.IsNullOrEmpty (m_InputText.text)) {
			//OKボタンが選択可能に
			m_OkImage.raycastTarget = true;
			// Cancel's navigation is rebuilt every frame, so its links follow whether the field
			// currently has text.
			SetCancelNavigation ();
		} else {
			m_OkImage.raycastTarget = false;
			SetCancelNavigation ();
		}
		//待つ
		if(m_WaitCount-- > 0) return;
		//キャンセル
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)){
			// Escape is fed to the field before the cancel callback runs, and the wait blocks pad
			// input for the next frames.
			m_Event.keyCode = KeyCode.Escape;
			m_InputText.ProcessEvent (m_Event);
			m_InputText.ForceLabelUpdate();
			m_WaitCount = 10;
			onInputCanceled.Invoke();

		}
		// The arrow keys and Confirm are forwarded only while the field has focus.
		if(!m_InputText.isFocused)
			return;
		//下矢印最終行まで行っていたらOKへみたいなロジック
		if(m_IsKeyDownArrow){
			m_IsKeyDownArrow = false;
			// If the caret did not move after Down, it was already on the last line, so the
			// selection leaves the field.
			if(m_InputText.caretPosition == m_LastCaretPosition){
				if (string.IsNullOrEmpty (m_InputText.text)) {
					EventSystem.current.SetSelectedGameObject(GetGameObject((int)Item.Cancel));
				}else{
					EventSystem.current.SetSelectedGameObject(GetGameObject((int)Item.Ok));
				}
				return;
			}
		}
		//左矢印
		if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorLeft)
			&& !Input.GetKey(KeyCode.LeftArrow)) {
			m_Event.keyCode = KeyCode.LeftArrow;
			//cari profitをLeft
			m_InputText.ProcessEvent (m_Event);
			m_InputText.ForceLabelUpdate();
			m_WaitCount = 10;
		}
		//右矢印
		if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorRight)
			&& !Input.GetKey(KeyCode.RightArrow)) {
			m_Event.keyCode = KeyCode.RightArrow;
			//cari profitをRIGHT
			m_InputText.ProcessEvent (m_Event);
			m_InputText.ForceLabelUpdate();
			m_WaitCount = 10;

		}
		//上矢印
		if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorUp)
			&& !Input.GetKey(KeyCode.UpArrow)) {
			m_Event.keyCode = KeyCode.UpArrow;
			//cari profitをUP
			m_InputText.ProcessEvent (m_Event);
			m_InputText.ForceLabelUpdate();
			SetCancelNavigation ();
			m_WaitCount = 10;

		}
		//下矢印
		if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorDown)
			&& !Input.GetKey(KeyCode.DownArrow)) {
			m_Event.keyCode = KeyCode.DownArrow;
			//cari profitをDOWN
			m_InputText.ProcessEvent (m_Event);
			m_InputText.ForceLabelUpdate();
			SetCancelNavigation ();
			m_IsKeyDownArrow = true;
			m_WaitCount = 10;

			//長押し中
		} else if (Input.GetKey(KeyCode.DownArrow)) {
			m_IsKeyDownArrow = true;
			m_WaitCount = 10;
		} else {
			m_LastCaretPosition = m_InputText.caretPosition;
		}
		if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Confirm)) {
			// Confirm reaches the field as a Return key press.
			m_Event.keyCode = KeyCode.Return;
			m_InputText.ProcessEvent (m_Event);
			m_InputText.ForceLabelUpdate();
			m_WaitCount = 10;
		}
	}

	public override GameObject GetGameObject(int value){
		// Maps an Item value to its child path and looks it up through the string overload.
		return GetGameObject (ItemName [value]);
	}

	public void SetInputText(string str){
		m_InputText.text = str;
		SetVisibleScrollbar();
	}

	private void InputDecide(BaseEventData eventData){
		// Pointer events from buttons other than the left one are ignored. Submit and cancel
		// events are not PointerEventData, so they pass.
		if ( (eventData as PointerEventData) != null && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
			return;
		onInputDecided ( m_InputText.text);
	}

	private void InputCancel(BaseEventData eventData){
		if ( (eventData as PointerEventData) != null && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
			return;
		onInputCanceled ();
	}
	private void FocusOK(){
		SetGameObjectSelected (m_Ok.gameObject);
	}

	private void FocusCancel(){
		SetGameObjectSelected (m_Cancel.gameObject);
	}

	private void Focus(){
		if (!m_InputText.isFocused) {
			m_InputText.ActivateInputField ();
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
		}

	}

	void SetCancelNavigation(){
		Selectable selectable = m_Cancel.GetComponent<Selectable> ();
		Navigation n = Navigation.defaultNavigation;
		// With text, Cancel's left and right links lead to OK. Without text, Cancel links only up
		// and down to the field, so OK cannot be reached from it.
		if (!string.IsNullOrEmpty (m_InputText.text)) {
			n.mode = Navigation.Mode.Explicit;
			n.selectOnUp = m_InputText;
			n.selectOnDown = m_InputText;
			n.selectOnRight = m_Ok;
			n.selectOnLeft = m_Ok;
			selectable.navigation = n;
		} else {
			n.mode = Navigation.Mode.Explicit;
			n.selectOnUp = m_InputText;
			n.selectOnDown = m_InputText;
			selectable.navigation = n;
		}
	}

	//のぞく
	void MenuSelect(BaseEventData eventData){
		GameObject obj = eventData.selectedObject;
		// The cursor sound plays only when the selection moves to an object other than
		// m_SelectedObject, which Update refreshes every frame.
		if (obj == null || obj == m_SelectedObject)
			return;
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
			Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
	}
}
