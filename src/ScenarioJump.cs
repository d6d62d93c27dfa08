/*
 * Shows one skip button whose texture follows the mouse hover and which ends on confirm or cancel.
 * The result is read through IsEnd, then IsSkip.
 */
using UnityEngine;

public class ScenarioJump : MonoBehaviour {

	private Ngui_Lib  Ngui;
	private GameObject m_ObjectButton;
	private GameObject m_ObjectText;

	private bool m_IsSkip;
	private bool m_IsEnd;


	void Awake () 
	{
		Ngui=Menu_ResourceManager.Get_Ngui();
		m_ObjectButton		= transform.Find("Button").gameObject;
		m_ObjectText		= transform.Find("Button/Text").gameObject;
		Ngui_Lib.setText(m_ObjectText,StoryTextResource.GetText(StoryText.ScenarioJump));

		m_IsSkip=false;
		m_IsEnd=false;

	}
	void Update () 
	{
		Menu_MouseInput.Check_HitObject();
		if(Menu_MouseInput.GetHiTObject()==m_ObjectButton){
			Ngui.changeTexture(m_ObjectButton,"button_012_active");
		}else{
			Ngui.changeTexture(m_ObjectButton,"button_012_off");
		}
		// Pad confirm works without hovering the button, while a left click must land on it; both
		// hide the button and mark a skip.
		if( ((Input.GetMouseButtonDown(0)==true) && (Menu_MouseInput.GetHiTObject()==m_ObjectButton)) || (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) == true) ){
			m_ObjectButton.SetActive(false);
			m_IsSkip=true;
			m_IsEnd=true;
		}
		// Checked after confirm, so if both arrive in the same frame the result is no skip.
		if(Input.GetMouseButtonDown(1) || (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) == true) ){
			m_ObjectButton.SetActive(false);
			m_IsSkip=false;
			m_IsEnd=true;
		}
	}
	public bool IsHit()
	{
		if(Menu_MouseInput.GetHiTObject()==m_ObjectButton){
			return true;
		}else{
			return false;
		}
	}
	public bool IsSkip()
	{
		return m_IsSkip;
	}
	public bool IsEnd()
	{
		return m_IsEnd;
	}

}
