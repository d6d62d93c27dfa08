/*
 * Shows a three-choice difficulty dialog that fades in, waits for one pad or mouse decision,
 * pauses briefly, fades out, then reports itself inactive. Update moves the integer Seq through
 * these stages. GetCursor gives the chosen index and IsNext tells confirm (true) from cancel
 * (false). IsActive turns false only once the fade-out has finished.
 */
using UnityEngine;

public class FP_Dialog_DifficultySelect : MonoBehaviour {
	private const int MAX_BUTTON = 3;
	
	// ---------------------------

	private Ngui_Lib Ngui;

	/// <summary>
	/// The order matters: each index names a child of BasePlane, and the same index offsets the
	/// StoryText label.
	/// </summary>
	string[] ButtonName = {
		"Easy",		// 0
		"Normal",	// 1
		"Hard",		// 2
	};

	private GameObject m_ObjectBasePlane;
	private GameObject m_ObjectBaseText;
	private GameObject[] m_ObjectButton;
	private GameObject[] m_ObjectLabel;

	private float m_Alpha;

	private int m_Cursor;
	/// <summary>
	/// -1 means no button is hovered, so the next hover plays a sound.
	/// </summary>
	private int m_Mouse = -1;

	private bool m_IsActive;
	private bool m_IsNext;

	/// <summary>
	/// Stages: 0 fade-in, 1 input, 2 short delay, 3 fade-out, 4 mark inactive; from 5 on nothing
	/// runs.
	/// </summary>
	private int Seq;

	private float delay;

	//	--------------------------------------

	// Use this for initialization
	void Awake () {
		Ngui = Menu_ResourceManager.Get_Ngui();

		m_ObjectBasePlane	= transform.Find("BasePlane").gameObject;
		m_ObjectBaseText	= transform.Find("BasePlane/Text").gameObject;
		// Fixed at three to match MAX_BUTTON and ButtonName.
		m_ObjectButton	= new GameObject[3];
		m_ObjectLabel	= new GameObject[3];

		Ngui_Lib.setText(m_ObjectBaseText, StoryTextResource.GetText(StoryText.DialogDiffText));

		// 各ボタン作成
		for (int lp = 0; lp < 3; lp++)
		{
			m_ObjectButton[lp] = transform.Find("BasePlane/" + ButtonName[lp]).gameObject;
			m_ObjectLabel[lp] = transform.Find("BasePlane/" + ButtonName[lp] + "/Label").gameObject;

			Ngui_Lib.AddBoxCollider(m_ObjectButton[lp], 0f);

			// Label texts are taken as three consecutive StoryText values starting at DialogDiffEasy.
			Ngui_Lib.setText(m_ObjectLabel[lp], StoryTextResource.GetText(StoryText.DialogDiffEasy + lp));

			Ngui.changeTexture(m_ObjectButton[lp], "button_01_none_lightoff");
		}


		m_IsActive = true;
		m_IsNext = true;
	}

	// Use this for initialization
	void Start () {
		// Applies a first fade-in step so the plane's alpha is set before the first Update.
		Update_AlphaAnim(true);

		m_Cursor = 0;
		ChangeState();
	}

	void Update () {
		switch (Seq)
		{
			case 0:
				if (Update_AlphaAnim(true))
				{
					Seq++;
				}
				break;

			case 1:
				if (UserInput())
				{
					delay = 0f;
					Seq++;
				}
				break;

			case 2:
				delay += Time.deltaTime;
				// Holds for just over 0.25 seconds of summed frame time before fading out.
				if (0.25f < delay)
				{
					Seq++;
				}
				break;

			case 3:
				if (Update_AlphaAnim(false))
				{
					Seq++;
				}
				break;

			case 4:
				m_IsActive = false;
				Seq++;
				break;
		}
	}

	/// Cursor動作に基づいて、表示を変更する

	void ChangeState () {
		for (int lp = 0; lp < 3; lp++)
		{
			if (m_Cursor == lp)
			{
				Ngui.changeTexture(m_ObjectButton[lp], "dialog_button_02");
			}
			else
			{
				Ngui.changeTexture(m_ObjectButton[lp], "dialog_button_01");
			}
		}
	}

	/// Plane 全体のアニメーション処理

	bool Update_AlphaAnim (bool IsFadeIn)
	{
		bool IsOK = false;

		if (IsFadeIn)
		{
			// Linear fade-in that reaches 1 in about 0.1 seconds, then clamps.
			m_Alpha += Time.deltaTime * 10f;
			if (1.0f < m_Alpha)
			{
				IsOK = true;
				m_Alpha = 1.0f;
			}
		}
		else
		{
			// Geometric fade-out: starting from 1.0 it drops below 0.02 on the 18th frame, then
			// snaps to 0.
			m_Alpha *= 0.8f;
			if (m_Alpha < 0.02f)
			{
				IsOK = true;
				m_Alpha = 0f;
			}
		}

		Ngui_Lib.change_color_alpha(m_ObjectBasePlane, m_Alpha);
		return IsOK;
	}

	/// 入力処理

	bool UserInput()
	{
		// Keys are checked before the mouse; any true result ends the input stage.
		if (InputKey())
		{
			return true;
		}
		if (InputMouse())
		{
			return true;
		}

		return false;
	}

	//	キー入力

	bool InputKey()
	{
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
		m_Cursor--;
		// Wraps around, so going up from 0 selects 2.
		if (m_Cursor < 0) m_Cursor = MAX_BUTTON - 1;

		ChangeState();
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
		m_Cursor++;
		if (m_Cursor >= MAX_BUTTON) m_Cursor = 0;
		ChangeState();
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
		InputConfirm();
		m_IsNext = true;
		return true;
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
		// Cancel leaves m_Cursor unchanged; callers tell it apart only through IsNext.
		m_IsNext = false;
		return true;
		}

		return false;
	}

	//	マウス入力

	bool InputMouse()
	{
		// 右クリックは
		if (Input.GetMouseButtonDown(1))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			m_IsNext = false;
			return true;
		}

		if (Menu_MouseInput.Check_HitObject() == false)
		{
			m_Mouse = -1;
			return false;
		}

		for (int lp = 0; lp < 3; lp++)
		{
			if (m_ObjectButton[lp] == Menu_MouseInput.GetHiTObject())
			{// 該当ボタンの場合
				// Hovering also moves the key cursor, with a sound only when the hovered button
				// changes.
				if (m_Mouse != lp)
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					m_Mouse = lp;
					m_Cursor = m_Mouse;
					ChangeState();
				}

				if (Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					InputConfirm();
					return true;
				}
			}
		}
		return false;
	}

	//	選択した（クリック）

	bool InputConfirm()
	{
		// Shows the pressed texture on the chosen button during the delay and fade-out stages.
		Ngui.changeTexture(m_ObjectButton[m_Cursor], "dialog_button_04");

		return true;
	}

	/// 情報取得

	public int GetCursor () {
		return m_Cursor;
	}

	public bool IsActive () {
		return m_IsActive;
	}

	public bool IsNext () {
		return m_IsNext;
	}
}
