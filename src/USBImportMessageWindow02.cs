/*
 * A two-button dialog polled every frame. Update paints both buttons off, then paints the one at
 * m_Cursor (0 Cancel, 1 OK) active, then handles pad input and, if the pad did nothing, the mouse.
 * Any confirm, cancel or right click clears m_IsActive, and IsActive and GetCursor expose that the
 * dialog closed and which button was chosen. SetText fills the message from a text ID and the
 * entry after it.
 */
using UnityEngine;

public class USBImportMessageWindow02 : MonoBehaviour {

	private Ngui_Lib m_NGUI;

	private GameObject m_ObjectText;
	private GameObject m_ObjectCancel;
	private GameObject m_ObjectOK;
	private GameObject m_ObjectCancelText;
	private GameObject m_ObjectOKText;

	private int m_Cursor;
	private int m_MouseCursor;
	private bool m_IsActive;
	// Use this for initialization
	void Awake(){
		m_NGUI = Menu_ResourceManager.Get_Ngui();

		m_ObjectText	= transform.Find("Window/Text").gameObject;
		m_ObjectCancel	= transform.Find("Window/Cancel").gameObject;
		m_ObjectOK		= transform.Find("Window/OK").gameObject;
		m_ObjectCancelText	= transform.Find("Window/Cancel/Text").gameObject;
		m_ObjectOKText		= transform.Find("Window/OK/Text").gameObject;

		// The dialog starts on Cancel.
		m_Cursor = 0;
		m_MouseCursor = 0;
		m_IsActive = true;
	}
	void Start(){

	}
	
	// Update is called once per frame
	void Update () {
		m_NGUI.changeTexture(m_ObjectCancel,"button_012_off");
		m_NGUI.changeTexture(m_ObjectOK,"button_012_off");
		if(m_Cursor==0)m_NGUI.changeTexture(m_ObjectCancel,"button_012_active");
		if(m_Cursor==1)m_NGUI.changeTexture(m_ObjectOK,"button_012_active");

		// The mouse is read only when the pad did not handle the frame. A pad Cancel returns
		// false, so the mouse is still checked in that frame.
		if(InputKey())return;
		if(UpdateMouse())return;
	}

	private bool InputKey(){
		// Left and right register only when they would change the button, so holding a direction
		// at the end plays no repeated sound.
		if(GamePadMan.GetButtonRepeating(PadPort.Any,ButtonAct.CursorLeft) && m_Cursor!=0){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			m_Cursor=0;
			return true;
		}
		if(GamePadMan.GetButtonRepeating(PadPort.Any,ButtonAct.CursorRight) && m_Cursor!=1){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			m_Cursor=1;
			return true;
		}

		if(GamePadMan.GetButtonDown(PadPort.Any,ButtonAct.Confirm)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			Confirm();
			return true;
		}
		if(GamePadMan.GetButtonDown(PadPort.Any,ButtonAct.Cancel)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL,Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			// Cancelling resets the cursor to 0 so GetCursor reports Cancel.
			m_Cursor=0;
			m_IsActive = false;
			return false;
		}

		return false;
	}

	private bool UpdateMouse(){
		// A right click acts as cancel, with the same result as the pad button.
		if(Input.GetMouseButtonDown(1)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL,Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			m_Cursor=0;
			m_IsActive = false;
			return true;
		}

		if(!Menu_MouseInput.Check_HitObject()){
			// -1 marks that no button is hovered, so moving back onto either button plays the
			// cursor sound again.
			m_MouseCursor=-1;
			return false;
		}
		if(Menu_MouseInput.GetHiTObject()==m_ObjectCancel){
			// The sound plays only when the pointer enters the button, not on every frame it stays
			// there.
			if(m_MouseCursor!=0){
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
				m_Cursor=0;
				m_MouseCursor=0;
			}

			if(Input.GetMouseButtonDown(0)){
				Confirm();
				return true;
			}
		}
		if(Menu_MouseInput.GetHiTObject()==m_ObjectOK){
			if(m_MouseCursor!=1){
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
				m_Cursor=1;
				m_MouseCursor=1;
			}

			if(Input.GetMouseButtonDown(0)){
				Confirm();
				return true;
			}
		}

		return false;
	}


	private void Confirm(){
		// Both buttons close the dialog; the choice stays in m_Cursor for GetCursor.
		if(m_Cursor==0){
			m_IsActive = false;
		}
		if(m_Cursor==1){
			m_IsActive = false;
		}
	}

	public void SetText(USBImportText TextID){
		string tText = USBImportTextResource.GetText(TextID);
		// The body is this ID's text and the next ID's text, separated by a blank line, so TextID
		// must not be the last entry.
		string tSubText =  USBImportTextResource.GetText(TextID + 1);
		Ngui_Lib.setText(m_ObjectText, tText + "\n\n" + tSubText);

		Ngui_Lib.setText(m_ObjectCancelText,USBImportTextResource.GetText(USBImportText.DialogButtonCancel));
		Ngui_Lib.setText(m_ObjectOKText,USBImportTextResource.GetText(USBImportText.DialogButtonOK));
	}

	public int GetCursor(){
		return m_Cursor;
	}

	public bool IsActive(){
		return m_IsActive;
	}
}
