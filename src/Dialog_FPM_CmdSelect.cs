/*
 * Runs a member-setting command menu whose buttons are built at runtime, driven by a Seq state
 * machine in Update. Open or Resume starts a fade-in. Exec handles pad and mouse input and
 * refreshes the highlights and the scroll help text. ManualSelect goes through a short wait and a
 * fade-out, while Exit or any cancel jumps straight to End. The other commands park the menu in
 * ProcessDialog, where GetState reports that item; the caller handles it and then calls Resume.
 * Once End is reached, GetState returns Exit or ManualSelect, and it returns Invalid while the
 * menu is still running.
 */
using UnityEngine;

public class Dialog_FPM_CmdSelect : MonoBehaviour
{
    private bool						flg_Cancel;
	private GameObject					Obj_Base_Plane;
	private GameObject					Obj_Scroll;
	private ButtonSelect[]				Obj_Button;
	private GameObject					prefab_button_team;
	private MenuItem					Active_Cursor;
	/// <summary>
	/// Both this and preSeq start at values no real state matches, so the first Update_ScrollText
	/// call always writes help text.
	/// </summary>
	private MenuItem					Pre_Active_Cursor = MenuItem.Invalid;
	/// <summary>
	/// The cursor last painted On; ChangeState repaints the active button only when this differs.
	/// </summary>
	private MenuItem					Before_Cursor;

	/// <summary>
	/// The order of these items sets the button order and the row index into FP_MenberSettingMenu
	/// and FP_MenberSettingMenu_Brief. Num is the button count, six.
	/// </summary>
	public enum MenuItem
	{
		ManualSelect	= 0,
		RandomEntry,
		RandomEntry_Free,
		ResetEntry,
		ResetEntry_Free,
		Exit,
		Num,
		Invalid = -1,
	}

	/// <summary>
	/// The button last hovered, or Invalid when the pointer is over none; it stops the hover sound
	/// from repeating.
	/// </summary>
	MenuItem				mouse_pos;
	float					Plane_alpha;
	Seq						seq;
	private int preSeq = -1;

	private enum Seq
	{
		WaitFadeIn = 0, // フェードイン待機
		Exec, // 選択実行中
		ProcessDialog, // 子ダイアログ表示中
		Wait, // 選択後ウェイト
		FadeOut, // 終了フェードアウト
		End, // 終了
	}

	private void Awake()
	{
		Obj_Base_Plane  = transform.Find("BasePlane").gameObject;
        Obj_Base_Plane.transform.localPosition = new Vector3(10, 0, 0);

		Obj_Scroll		= transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
		prefab_button_team = (GameObject)Resources.Load("Interface/Prefab/Button_Select", typeof(GameObject));
		InitButton();
	}

	void Start()
	{
		// Plane_alpha is still 0 here, so the plane starts fully transparent and stays hidden
		// until Open is called.
		SetAlpha(Plane_alpha);
		gameObject.SetActive(false);

		Active_Cursor	= MenuItem.ManualSelect;
		Before_Cursor	= MenuItem.Invalid;
		ChangeState();
	}

	public void Open()
	{
		// Restarts from fade-in and clears flg_Cancel so an earlier Exit does not carry over.
		// Active_Cursor keeps its previous value.
		seq				= Seq.WaitFadeIn;
		gameObject.SetActive(true);
		flg_Cancel		= false;
	}

	public void Resume()
	{
		// Returning from a child dialog goes straight back to input with no fade, since the plane
		// never faded out.
		if(seq == Seq.ProcessDialog)
		{
			seq = Seq.Exec;
		}
		// Resuming from End shows the dialog again and fades the plane back in before returning
		// to Exec.
		if(seq == Seq.End)
		{
			flg_Cancel	= false;
			gameObject.SetActive(true);
			seq			= Seq.WaitFadeIn;
		}
	}

	public void InitButton()
	{
		int langageID = (int)SaveData.GetLanguage();
		Obj_Button = new ButtonSelect[(int)MenuItem.Num];
		// Buttons stack downward from y 150 in steps of 40; for example, Exit at index 5 sits at y
		// -50.
		Vector3 pos = new Vector3(-11, 150, 0);
		for(int i = 0; i < (int)MenuItem.Num; i++)
		{
			GameObject go = GameObject.Instantiate(prefab_button_team,Obj_Scroll.transform);
			Obj_Button[i] = go.GetComponent<ButtonSelect>();
			Obj_Button[i].Set_Label (FP_StringData.FP_MenberSettingMenu[langageID, i], Menu_SceneManager.MainMenuBtnType.Invalid);
			Obj_Button[i].ActiveCollider(true);
			go.transform.localPosition = pos; 
			go.transform.localScale = Vector3.one;
			pos.y -= 40.0f;
		}
	}

	private void SetAlpha(float alpha)
	{
		Ngui_Lib.change_color_alpha(Obj_Base_Plane, alpha);
	}

	/// <summary>
	/// アルファアニメーション
	/// </summary>
	private bool Update_AlphaAnim(bool flg)
	{
		bool fadeok = false;

		// A false flag fades in at 10 per second. A true flag fades out by multiplying by 0.8 each
		// frame, and snaps to 0 below 0.02.
		if(!flg)
		{
			Plane_alpha += Time.deltaTime * 10;
			if(Plane_alpha > 1.0f)
			{
				fadeok = true;
				Plane_alpha = 1.0f;
			}
		}
		else
		{
			Plane_alpha *= 0.8f;
			if(Plane_alpha < 0.02f)
			{
				fadeok = true;
				Plane_alpha = 0.0f;
			}
		}
		SetAlpha(Plane_alpha);

		return fadeok;
	}

	//ステータスの変更
	private void ChangeState()
	{
		for(int i = 0; i < (int)MenuItem.Num; i++)
		{

			if(i == (int)Active_Cursor)
			{
				// The active button is set On only when the cursor has moved, while every other
				// button is set Off on every call.
				if(Before_Cursor != Active_Cursor)
				{
					Before_Cursor = Active_Cursor;
					Obj_Button[i].Set_Active (ButtonSelect.State.On);
				}
			}
			else
			{
				Obj_Button[i].Set_Active(ButtonSelect.State.Off);
			}
		}
	}
	//スクロールテキストの変更
	private void Update_ScrollText()
	{
		MenuItem cursor = Active_Cursor;

		// The help text is rewritten only when the state or the cursor has changed since the last
		// call.
		if(((int)seq != preSeq) || (Pre_Active_Cursor != cursor))
		{
			string data= null;
			int langageID = (int)SaveData.GetLanguage();

			switch(cursor)
			{
				case MenuItem.Invalid:
					break;
				case MenuItem.ManualSelect:
				case MenuItem.RandomEntry:
				case MenuItem.RandomEntry_Free:
				case MenuItem.ResetEntry:
				case MenuItem.ResetEntry_Free:
				case MenuItem.Exit:
						data = FP_StringData.FP_MenberSettingMenu_Brief[langageID, (int)cursor];
					break;
			}
			ScrollText.inst.SetText(data);
		}

		Pre_Active_Cursor = cursor;
		preSeq = (int)seq;
	}

	// メニュー項目選択時の動作
	private bool MenuSelected()
	{
		bool is_submit;
		switch(Active_Cursor)
		{
			case MenuItem.ManualSelect:
				is_submit = true;
				break;
			case MenuItem.Exit:
				flg_Cancel = true;
				is_submit = true;
				break;
			// Random and reset commands do not end the menu; they wait in ProcessDialog until the
			// caller calls Resume.
			default:
				seq = Seq.ProcessDialog;
				is_submit = false;
				break;
		}
		return is_submit;
	}

	// 選択入力処理
	private bool UserInput()
	{
		if(GamePadMan.GetButtonDown(PadPort.Any,ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			return MenuSelected();
		}

		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
			// The first cancel moves the cursor to Exit, and a second cancel while on Exit closes
			// the menu.
			if(Active_Cursor == MenuItem.Exit)
			{
				flg_Cancel = true;
				return true;
			}
			Active_Cursor = MenuItem.Exit;
			return false;
		}

		if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Active_Cursor--;
			// Decrementing ManualSelect gives -1, which is caught here and wraps to Exit.
			if(Active_Cursor < 0)
			{
				Active_Cursor = MenuItem.Exit;
			}
			return false;
		}

		if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Active_Cursor++;
			if(Active_Cursor >= MenuItem.Num)
			{
				Active_Cursor = MenuItem.ManualSelect;
			}
			return false;
		}

		if(Mouse_Input())
		{
			return true;
		}
		return false;
	}

	//マウス入力
	private bool Mouse_Input()
	{
		bool is_submit = false;
		int miss_pointer = 0;

		if(Input.GetMouseButtonDown(1))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
			flg_Cancel = true;
			return true;
		}

		for(MenuItem i = MenuItem.ManualSelect; i < MenuItem.Num; i ++)
		{
			if(Obj_Button[(int)i].IsHitMousePointer())
			{
				if(Input.GetMouseButtonDown(0) == true)
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
					mouse_pos = i;
					Active_Cursor = mouse_pos;
					is_submit = MenuSelected();
					return is_submit;
				}
				// When the pointer reaches the button the cursor already sits on, for example
				// after a key move, it is recorded silently. Otherwise the cursor follows the
				// pointer and a sound plays.
				if (i != mouse_pos)
				{
					if(Active_Cursor == i)
					{
						mouse_pos = Active_Cursor;
					}
					else
					{
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
						mouse_pos = i;
						Active_Cursor = mouse_pos;
					}
				}
			}
			else
			{
				// Hover is cleared only when all six buttons miss the pointer in the same pass.
				miss_pointer++;
				if(miss_pointer >= (int)MenuItem.Num)
				{
					mouse_pos = MenuItem.Invalid;
				}
			}
		}
		return is_submit;
	}

	//ゲット
	public MenuItem GetState()
	{
		// At End, ManualSelect means a completed selection and Exit means any cancel.
		if(seq == Seq.End)
		{
			if(flg_Cancel)
			{
				return MenuItem.Exit;
			}
			return MenuItem.ManualSelect;
		}
		else if(seq == Seq.ProcessDialog)
		{
			return Active_Cursor;
		}
		return MenuItem.Invalid;
	}

	/// <summary>
	/// Seconds spent in Wait; reset when input ends the Exec step.
	/// </summary>
	private	float	delay;

	void Update () 
	{
		switch(seq)
		{
			case Seq.WaitFadeIn:
				if(Update_AlphaAnim(false))
				{
					seq = Seq.Exec;
				}
				break;
			case Seq.Exec:
				if(UserInput())
				{
					delay = 0.0f;
					if(flg_Cancel)
					{
						seq = Seq.End;
					}
					else
					{
						seq = Seq.Wait;
					}
				}
				// Runs after input so that the highlight and help text show this frame's cursor
				// move.
				ChangeState();
			    Update_ScrollText(); 
				break;
			case Seq.ProcessDialog:
				break;
			case Seq.Wait:
				delay += Time.deltaTime;
				if(delay > 0.25f)
				{
					seq = Seq.FadeOut;
				}
				break;
			case Seq.FadeOut:
				if(Update_AlphaAnim(true))
				{
					// Only the wait-and-fade path deactivates the object. Cancel paths reach End
					// with it still active, and Resume from End reactivates it either way.
					gameObject.SetActive(false);
					seq = Seq.End;
				}
				break;
			case Seq.End:
				break;
		}
	}
}
