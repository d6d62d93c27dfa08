/*
 * Shows a four-option unit dialog that fades in, takes one choice by pad or mouse, then fades out.
 * Awake binds the plane, text and button objects by child path and sets their labels. Update then
 * advances Seq from fade-in through input and a short delay to fade-out, and finally clears
 * m_IsActive. Once IsActive is false, IsNext tells confirm from cancel and GetCursor gives the
 * chosen index.
 */
using UnityEngine;

public class DialogUnitSelect : MonoBehaviour {

	private const int MAX_BUTTON=4;
	private Ngui_Lib  Ngui;
	private GameObject m_ObjectBasePlane;
	private GameObject m_ObjectBaseText;
	private GameObject[] m_ObjectButton;
	private GameObject[] m_ObjectLabel;
	/// <summary>
	/// Child names under BasePlane, one per button; the array index is the cursor value and must
	/// cover MAX_BUTTON entries.
	/// </summary>
	private string[] ButtonName={"Unit00","Unit01","Unit02","Unit03"};
	private float m_Alpha;
	private int m_Cursor;

	private bool m_IsActive;
	private bool m_IsNext;
	private int Seq;
	private float delay;
	private int m_Mouse=-1;

	//====================================================================
	void Awake () 
	{
		Ngui=Menu_ResourceManager.Get_Ngui();

		// オブジェクト取得
		m_ObjectBasePlane	= transform.Find("BasePlane").gameObject;
		m_ObjectBaseText	= transform.Find("BasePlane/Text").gameObject;
		m_ObjectButton=new GameObject[MAX_BUTTON];
		m_ObjectLabel=new GameObject[MAX_BUTTON];


		Ngui_Lib.setText(m_ObjectBaseText,StoryTextResource.GetText(StoryText.DialogUnitText));
		for(int i=0;i<MAX_BUTTON;i++)
		{
			m_ObjectButton[i] =transform.Find("BasePlane/"+ButtonName[i]).gameObject;
			m_ObjectLabel[i] =transform.Find("BasePlane/"+ButtonName[i]+"/Label").gameObject;
			Ngui_Lib.AddBoxCollider(m_ObjectButton[i]);
			// Button i shows the text entry at DialogUnitMain+i, so the four entries must be
			// consecutive.
			Ngui_Lib.setText(m_ObjectLabel[i],StoryTextResource.GetText(StoryText.DialogUnitMain+i));
			Ngui.changeTexture(m_ObjectButton[i],"button_012_rect_fixed");
		}
		m_IsActive	= true;
		m_IsNext	= true;
	}
	
	//---------------------------------
	// 開始
	//---------------------------------
	void Start () 
	{
		// Adds one fade-in step before Update runs, so alpha is already above zero on the first
		// frame.
		Update_AlphaAnim(true);
		m_Cursor=0;
		ChangeState();


	}
	
	//---------------------------------
	// 更新
	//---------------------------------
	void Update () 
	{
		// Only step 1 reads input; steps 2 to 4 run on their own once input returns true, and step
		// 5 keeps the dialog idle.
		switch(Seq){
			case 0:
				if(Update_AlphaAnim(true)==true){Seq++;}
				break;
			case 1:
				if(UserInput()==true){
					delay=0.0f;
					Seq++;
				}
				break;
			case 2:
				delay+=Time.deltaTime;
				if(delay>0.25f){
					Seq++;
				}
				break;
			case 3:
				if(Update_AlphaAnim(false)==true){Seq++;}
				break;
			case 4:
				m_IsActive=false;
				Seq++;
				break;
			case 5:
				break;		
		}
	}


	//--------------------------------------------------------
	// ボタン情報更新１（状態変化)
	//--------------------------------------------------------
	void ChangeState()
	{
		int i;
		for(i=0;i<MAX_BUTTON;i++)
		{
			// Exactly one button, the one at m_Cursor, gets the highlighted texture, and the rest
			// get the plain one.
			if(m_Cursor==i){
				Ngui.changeTexture(m_ObjectButton[i],"None_button_on");
			}else{
				Ngui.changeTexture(m_ObjectButton[i],"tournament_Nameplate");
			}
		}
	}
	//--------------------------------------------------------
	// フェード
	//--------------------------------------------------------
	private bool Update_AlphaAnim(bool IsFadeIn)
	{
		bool end=false;

		if(IsFadeIn==true){
			m_Alpha+=Time.deltaTime*10.0f;
			if(m_Alpha>1.0f){
				end=true;
				m_Alpha=1.0f;
			}
		}else{
			// Alpha shrinks by a fixed 20% each frame, so from 1.0 it drops below 0.02 on the 18th
			// frame whatever the frame rate.
			m_Alpha*=0.8f;
			if(m_Alpha<0.02f){
				end=true;
				m_Alpha=0.0f;
			}
		}

		Ngui_Lib.change_color_alpha(m_ObjectBasePlane,m_Alpha);
		return end;
	}
	//--------------------------------------------------------
	// 入力処理
	//--------------------------------------------------------
	private bool UserInput()
	{
		if (InputKey() == true) {
			return true;
		}
		if (InputMouse() == true) {
			return true;
		}
		return false;
	}
	//--------------------------------------------------------
	// キー入力
	//--------------------------------------------------------
	private bool InputKey()
	{
		//------------------------------
		// カーソル上
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) == true) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			m_Cursor--;
			// Up from 0 wraps to 3, and down from 3 wraps back to 0 below.
			if(m_Cursor<0){m_Cursor=MAX_BUTTON-1;}
			ChangeState();
			return false;

		//------------------------------
		// カーソル下
		} else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) == true) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			m_Cursor++;
			if(m_Cursor>=MAX_BUTTON){m_Cursor=0;}
			ChangeState();
			return false;

		//------------------------------
		// 決定
		} else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) == true) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			InputConfirm();
			m_IsNext=true;
			return true;

		//------------------------------
		//  戻る
		} else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) == true) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			m_IsNext=false;
			return true;
		}
		return false;
	}
	//--------------
	private bool InputMouse()
	{
		// 右クリック
		if (Input.GetMouseButtonDown(1) == true) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);	
			m_IsNext=false;
			return true;	
		}

		if(Menu_MouseInput.Check_HitObject()==false){
			m_Mouse=-1;
			return false;
		}

		for(int i=0;i<MAX_BUTTON;i++)
		{
			// Hovering a button also moves m_Cursor to it, so pad and mouse share one selection.
			if(m_ObjectButton[i]==Menu_MouseInput.GetHiTObject()){
				if(m_Mouse!=i){
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					m_Mouse=i;
					m_Cursor=m_Mouse;
					ChangeState();
				}
				// A left click counts only over a button; it leaves m_IsNext as true from Awake.
				if(Input.GetMouseButtonDown(0)==true){
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					InputConfirm();
					return true;
				}
			}
		}
		return false;
	}

	//--------------
	private bool InputConfirm()
	{
		return true;
	}

	//----
	public int GetCursor()
	{
		// Ranges 0 to 3, and holds the chosen unit once the dialog has ended with IsNext true.
		return m_Cursor;
	}
	//----
	public bool IsActive()
	{
		return m_IsActive;
	}
	//----
	public bool IsNext()
	{
		return m_IsNext;
	}
}
