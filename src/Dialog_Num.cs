/*
 * Shows a numeric spinner that edits result_num between min_num and max_num. Pad, wheel and mouse
 * step it by m_AdditionValue, and it either clamps or wraps at the limits. Update walks Seq: fade
 * in, handle input until confirm or cancel, then destroy the elements and clear flg_Active, which
 * the owner polls before reading result_num and flg_Cancel. Set_Init and Set_Label are meant to
 * run first; Set_Label stores regist_num, the value that cancel restores. SetInputNumber opens a
 * text-entry dialog that pauses the spinner and, once closed, also ends it.
 */
using UnityEngine;

public class Dialog_Num : MonoBehaviour {

	/// <summary>
	/// UpPlus makes Up add the step and UpMinus makes it subtract; Down always does the opposite.
	/// </summary>
	public enum ChangeValType
	{
		UpPlus,
		UpMinus,
	};

	public bool flg_Active;
	public bool flg_Cancel;
	public ChangeValType	changeValType;
	public bool isValueLoops;	//通常、UI操作によるmin,maxの折り返しは起きませんが、trueにすると、最大値を越えた時に最小値に戻るようになります。
	public bool flg_quick;
	/// <summary>
	/// When set, SetInputNumber does nothing.
	/// </summary>
	public bool flg_Not_Input;

	/// <summary>
	/// Restored into result_num on cancel; result_num is the value being edited.
	/// </summary>
	public int regist_num;
	public int result_num;

	GameObject	Obj_Base_Plane;	
	GameObject	Obj_Label;
	GameObject	Obj_Button_CursorUp;
	GameObject	Obj_Button_CursorDown;

	Vector3	Pos_CursorUp;
	Vector3	Pos_CursorDown;

	/// <summary>
	/// Pixel offset given to an arrow after a step; halved every frame.
	/// </summary>
	float	CursorUp_height;
	float	CursorDown_height;
	float	Plane_alpha;

	private int m_AdditionValue = 1;		//値の足し引きを行う数			Plusの場合、Upがプラス

	int	max_num;
	int	min_num;

	/// <summary>
	/// 0 fade-in, 1 input, 2 jumps to 4, 4 cleanup, 5 idle.
	/// </summary>
	int		Seq;

	GameObject Dialog_InputDialog;
	bool flg_DialogInput;
	Dialog_InputText script_InputDialog;

	void Awake() {
		Obj_Base_Plane	= transform.Find("BasePlane").gameObject;
		Ngui_Lib.AddBoxCollider(Obj_Base_Plane, -30f);
		Obj_Label		= transform.Find("BasePlane/Label").gameObject;
		Obj_Button_CursorUp		= transform.Find("BasePlane/Cursor_Up").gameObject;
		Obj_Button_CursorDown	= transform.Find("BasePlane/Cursor_Down").gameObject;
		Pos_CursorUp	= Obj_Button_CursorUp.transform.localPosition;
		Pos_CursorDown	= Obj_Button_CursorDown.transform.localPosition;
		// The range is 0 to 100 until Set_Init replaces it.
		min_num			= 0;
		max_num			= 100;
		flg_Active = true;
	}

	void Start() {
		Update_AlphaAnim(false);
	}

	// Boxの長さを設定する
	public void Set_TextureScaling(int wighth, int height, bool flg = false)
    {
        UISprite sprite = Obj_Base_Plane.GetComponent<UISprite>();
        UIWidget widget = sprite.GetComponent<UIWidget>();
        widget.width = wighth;
        widget.height = height;

        Vector3 size = new Vector3(wighth, height, 0);
        Ngui_Lib.ChangeWidgetColliderSize(Obj_Base_Plane, size);
        
        if ( flg )
        {
            Obj_Label.SetActive(false);
            Obj_Base_Plane.GetComponent<UISprite>().enabled = false;
            sprite.depth = 0;
        }
    }

	/// <summary>
	/// プレーン座標を設定する
	/// </summary>
	/// <param name="pos"></param>
	public void Set_Position(Vector3 pos) {
		Obj_Base_Plane.transform.localPosition = pos;
	}

	// パラメータを設定する
	public void Set_Init(int min, int max, int AdditionValue=1) {
		min_num			= min;
		max_num			= max;
        m_AdditionValue = AdditionValue;
	}
	/// <summary>
	/// ラベルに数値を入力する
	/// </summary>
	/// <param name="num"></param>
	public void Set_Label(int num) {
		regist_num		= num;
		result_num		= num;
		Update_Label();
	}

	// 数値を反映して変更する
	public void Update_Label() {
		UILabel label	= Obj_Label.GetComponent<UILabel>();
        // Shows Unknown when result_num equals max_num and max_num is 241 or 251, or when
        // result_num is 1899.
        if ((result_num == max_num && (max_num == 241 || max_num == 251)) || 
            result_num == 1899)
        {
            label.text = "Unknown"; 
        }
        else
            label.text = "" + result_num;

		Ngui_Lib.change_color(Obj_Button_CursorUp, Color.white);
		Ngui_Lib.change_color(Obj_Button_CursorDown, Color.white);

		// When wrapping, both arrows stay white because no limit blocks a step.
		if(isValueLoops) {
			return;
		}
		// At a limit, the arrow that would move past it turns gray. Under UpMinus, Down increases
		// the value, so at max Down is grayed and at min Up is grayed.
		if ( result_num == max_num )
		{
			if ( changeValType == ChangeValType.UpMinus )
			{
				Ngui_Lib.change_color(Obj_Button_CursorDown, Color.gray);
			}
			else
			{
				Ngui_Lib.change_color( Obj_Button_CursorUp, Color.gray );
			}
		}

		if ( result_num == min_num )
		{
			if ( changeValType == ChangeValType.UpMinus )
			{
				Ngui_Lib.change_color( Obj_Button_CursorUp, Color.gray );
			}
			else
			{
				Ngui_Lib.change_color( Obj_Button_CursorDown, Color.gray );
			}
		}
	}


	// 要素を削除する
	void DeleteElement() {
		Destroy(Obj_Base_Plane);
		Destroy(Obj_Label);
		Destroy(Obj_Button_CursorUp);
		Destroy(Obj_Button_CursorDown);
	}

	/// <summary>
	/// Fade-in adds deltaTime*10 per frame, reaching 1 in about a tenth of a second. Fade-out
	/// scales by 0.8 until alpha is below 0.02. Returns true when done.
	/// </summary>
	bool Update_AlphaAnim(bool flg) {
		bool ret = false;

		if(flg == false) {
			Plane_alpha += Time.deltaTime*10f;
			if(Plane_alpha > 1f) {
				ret			= true;
				Plane_alpha	= 1f;
			}
		}
		else {
			Plane_alpha *= 0.8f;
			if(Plane_alpha < 0.02f) {
				ret			= true;
				Plane_alpha	= 0f;
			}
		}

		Ngui_Lib.change_color_alpha(Obj_Base_Plane,	Plane_alpha);
		return ret;
	}

	// ユーザの入力を処理する
	bool UserInput() {
		bool ret = false;

        // The NextPage cases must come before the plain ones, or a held NextPage would never give
        // the tenfold step. With step 1, UpPlus, at 50: Up with NextPage gives 60.
        if ( GamePadMan.GetButtonRepeating(PadPort.Any,ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any,ButtonAct.NextPage) )
        {
			Ring_SE( false );
			if ( changeValType == ChangeValType.UpMinus )
			{
				AddValue(m_AdditionValue * 10);
			}
			else
			{
				AddValue(-m_AdditionValue*10 );
			}
			CursorDown_height = 5f;
			return(false);
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
        {
			Ring_SE( true );
			if ( changeValType == ChangeValType.UpMinus )
			{
				AddValue(-m_AdditionValue * 10);
			}
			else
			{
				AddValue(m_AdditionValue*10 );
			}
			CursorUp_height		= 5f;
			return(false);
		}
		else if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) )
        {
			Ring_SE( false );
			if ( changeValType == ChangeValType.UpMinus )
			{
				AddValue(m_AdditionValue);
			}
			else
			{
				AddValue(-m_AdditionValue );
			}
			CursorDown_height = 5f;
			return(false);
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
			Ring_SE( true );
			if ( changeValType == ChangeValType.UpMinus )
			{
				AddValue(-m_AdditionValue );
			}
			else
			{
				AddValue(m_AdditionValue );
			}
			CursorUp_height		= 5f;
			return(false);
		}
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
        {
			Ring_SE( false );
			result_num = min_num;
			Update_Label();

			CursorDown_height = 5f;
			return( false );
        }
        else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
        {
			Ring_SE( true );
			result_num = max_num;
			Update_Label();

			CursorUp_height		= 5f;
			return(false);
        }
        else if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			return(true);
        }
        else if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) )
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			// Cancel restores regist_num but does not return, so wheel and mouse handling below
			// still run this frame.
			result_num	= regist_num;

			ret = true;
			flg_Cancel = true;
        }

		Input_Wheel();
		if ( Mouse_Input() ) ret = true;

        return ret;
	}


	// 数値の入力ダイアログを表示する
	public void SetInputNumber()
	{
		if ( flg_Not_Input ) return;
		Generate_InputDialog();
	}

	// マウスの入力を処理する
	bool Mouse_Input()
	{
		// 右クリックによる終了
        if (Input.GetMouseButtonDown(1))
        {
			result_num = regist_num;
			flg_Cancel	= true;
			return true;
        }

		if ( Menu_MouseInput.Check_HitObject() == false )
		{
			return false;
		}

        if (Input.GetMouseButtonDown(1))
        {
			result_num = regist_num;
			flg_Cancel	= true;
			return true;
        }

        if (Input.GetMouseButtonDown(0) == true)
        {
			// Clicking the base plane confirms the current value; clicking an arrow steps the
			// value as the pad does.
			if ( Obj_Base_Plane == Menu_MouseInput.GetHiTObject() )
			{
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
				return(true);
            }
			else if ( Obj_Button_CursorUp == Menu_MouseInput.GetHiTObject() )
			{
				Ring_SE( true);
				if ( changeValType == ChangeValType.UpMinus )
				{
					AddValue(-m_AdditionValue );
				}
				else
				{
					AddValue(m_AdditionValue );
				}

				CursorUp_height		= 5f;
				return( false );
			}
			else if ( Obj_Button_CursorDown == Menu_MouseInput.GetHiTObject() )
			{
				Ring_SE( false );
				if ( changeValType == ChangeValType.UpMinus )
				{
					AddValue(m_AdditionValue );
				}
				else
				{
					AddValue(-m_AdditionValue );
				}

				CursorDown_height = 5f;
				return( false );
            }

        }

		// ホイール入力による終了
		if ( Menu_MouseInput.Input_Return() ) {
			result_num	= regist_num;
			flg_Cancel	= true;
			return(true);
		}

		return(false);
	}

	// ホイールによる入力
	void Input_Wheel() {
		float val		= Input.GetAxis("Mouse ScrollWheel");
		if(val == 0f) {
			return;
		}

		if(val > 0f) {
			Ring_SE( true );
			if ( changeValType == ChangeValType.UpMinus )
			{
				AddValue(-m_AdditionValue );
			}
			else
			{
				AddValue(m_AdditionValue );
			}
			CursorUp_height		= 5f;
		}
		else {
			Ring_SE( false );
			if ( changeValType == ChangeValType.UpMinus )
			{
				AddValue(m_AdditionValue );
			}
			else
			{
				AddValue(-m_AdditionValue );
			}

			CursorDown_height	= 5f;
		}
	}

	// 値を足し引きする
	void AddValue(int add_num) {
		// Clamping with range 0 to 100: 95 plus 10 gives 105, stored as 100. With isValueLoops the
		// value jumps to the opposite limit without carrying the remainder, so 105 becomes 0 and
		// -5 becomes 100.
		result_num += add_num;
		if(isValueLoops == false) {
			if(result_num <= min_num) {
				result_num = min_num;
			}
			if ( result_num >= max_num )
			{
				result_num = max_num;
			}

            Update_Label();
		}
        else
        {
			if ( result_num < min_num )
			{
				result_num = max_num;
			}
			if ( result_num > max_num )
			{
				result_num = min_num;
			}
            
			Update_Label();
        }
	}

    // リングSEの再生
	void Ring_SE( bool flg ) {
		// SE再生
		if(flg == true) {
            // No sound plays when the matching arrow is hidden.
            if (Obj_Button_CursorUp.activeSelf == false) return;
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		}
		else {
            if (Obj_Button_CursorDown.activeSelf == false) return;
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		}
	}

	// ダイアログのアニメーションの更新
	void Update_CursorAnimation() {
		// カーソルアニメーション
		Vector3 pos				= Pos_CursorUp;
		// The offset goes 5, 2.5, 1.25 and so on, so each arrow eases back to its stored position.
		pos.y					+= CursorUp_height;
		Obj_Button_CursorUp.transform.localPosition	= pos;

		pos						= Pos_CursorDown;
		pos.y					-= CursorDown_height;
		Obj_Button_CursorDown.transform.localPosition	= pos;

		CursorUp_height			*= 0.5f;
		CursorDown_height		*= 0.5f;
	}

	void Update() {
		switch (Seq) {
			case 0:
				if (Update_AlphaAnim(false))
                {
					Seq++;
				}
				break;
			case 1:
				// While the text-entry dialog is open, the spinner neither animates nor reads
				// input.
				if (Update_InputDialog())
                {
					break;
				}
				
				Update_CursorAnimation();
				if (UserInput())
                {
					Seq++;
				}
				break;
			case 2:
				// Skips state 3 and goes straight to cleanup.
				Seq++;
				Seq++;
				break;
			case 3:
				Seq++;
				break;

			case 4:
				DeleteElement();
				// Cleared after the elements are destroyed; the owner takes this as the signal to
				// read the result.
				flg_Active		= false;
				Seq++;
				break;

			case 5:
				break;
		}
	}


	// 数値の入力ダイアログを作成する
	void Generate_InputDialog() {
		int lang		= (int)SaveData.inst.optionSettings.language;
		flg_DialogInput	= true;
		Dialog_InputDialog	= (GameObject)Instantiate(Resources.Load("Interface/Prefab/Dialog_InputText"));

		// Parented under the peculiar camera only when that object exists.
		if ( GameObject.Find("UI_Root_Peculiar/UI_PeculiarCamera") != null ) {
			Dialog_InputDialog.transform.parent = GameObject.Find("UI_Root_Peculiar/UI_PeculiarCamera").transform;
			Dialog_InputDialog.transform.localScale = Vector3.one;
		}

		script_InputDialog	= Dialog_InputDialog.GetComponent<Dialog_InputText>();

        string[] str = { "数値入力", "Number Entry" };
		script_InputDialog.Set_Label(str[lang]);
		script_InputDialog.Set_ButtonLabel(StringData.Decide[lang], StringData.Cancel[lang]);
		// Limits the text entry to the spinner's own max and min.
		script_InputDialog.Chnage_NumberInput(max_num, min_num);

		// When min_num and result_num are both 1899, the field is prefilled with 1900 and
		// flg_quick is not passed on.
		if ( min_num == 1899 && result_num == min_num )
		{
			script_InputDialog.SetInputText( (min_num+1).ToString() );
		}
		else
		{
			script_InputDialog.SetInputText(result_num.ToString());
			if(flg_quick == true) {
				script_InputDialog.flg_quick	= true;
			}
		}
	}

	// 数値の入力ダイアログを更新する
	bool Update_InputDialog() {
		if ( flg_DialogInput == false ) return false;

		// Returning true makes Update skip spinner animation and input.
		if ( script_InputDialog.flg_Active )
		{
			return(true);
		}

		// Only a confirmed entry is parsed into result_num; a cancelled one keeps the spinner's
		// value.
		if ( script_InputDialog.flg_Cancel == false )
		{
            string str = script_InputDialog.Get_Text();
            result_num = int.Parse(str);

			Update_Label();
		}

		script_InputDialog.DeleteElement();
		Destroy( Dialog_InputDialog );
		Dialog_InputDialog	= null;
		script_InputDialog	= null;
		flg_DialogInput		= false;
		// Moving Seq from 1 to 2 ends the spinner after either outcome, so a cancelled text entry
		// still closes it with flg_Cancel unset.
		Seq++;
		return(false);
	}
}
