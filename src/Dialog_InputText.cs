/*
 * Runs a modal text-entry dialog whose input field, OK button and Cancel button are child objects
 * under "BasePlane". Update steps a Seq counter through fade-in, input handling, a 0.25-second
 * pause, fade-out and teardown, and flg_Active turns false once the child objects are destroyed.
 * During input, pad buttons, mouse hits and the input field's submit callback all move a shared
 * Active_Cursor and repaint through ChangeState. The entered string is carried in text,
 * record_text and ui_input.value. Callers set labels, limits or numeric mode on the live
 * component, then poll flg_Active and flg_Cancel and read Get_Text.
 */
using System;
using UnityEngine;

public class Dialog_InputText : MonoBehaviour {
	/// <summary>
	/// The integer values matter: INPUT is 0, CANCEL is 1 and OK is 2, and left/right stepping in
	/// UserInput does arithmetic on them against button_max.
	/// </summary>
	private enum MenuItem {
		INPUT,
		CANCEL,
		OK
	}

	private Ngui_Lib ngui;

	private UIInput ui_input;

	private GameObject Obj_Base_Plane;

	private GameObject Obj_Button_Ok;

	private GameObject Obj_Button_Cancel;

	private GameObject Obj_Label;

	private GameObject Obj_Label_Ok;

	private GameObject Obj_Label_Cancel;

	private GameObject Obj_Input;

	private GameObject Obj_Input_Texture;

	/// <summary>
	/// Working copy of the entry; record_text, not this field, is what Get_Text returns.
	/// </summary>
	private string text = string.Empty;

	/// <summary>
	/// True from Awake until teardown in Update; callers poll it to learn the dialog has finished.
	/// </summary>
	public bool flg_Active;

	/// <summary>
	/// True when the field holds usable text; it enables clicking OK and raises button_max to 2 so
	/// the cursor can reach OK.
	/// </summary>
	public bool flg_InputText;

	/// <summary>
	/// When set, a non-empty submit confirms at once by advancing Seq past the input phase.
	/// </summary>
	public bool flg_quick;

	/// <summary>
	/// When set and the field is empty, the field is refilled from record_text every frame.
	/// </summary>
	public bool flg_NoText;

	private float Plane_alpha;

	private Dialog_InputText.MenuItem Active_Cursor;
	/// <summary>
	/// Last item the mouse hovered, so the cursor sound plays once per change instead of every
	/// frame.
	/// </summary>
	private Dialog_InputText.MenuItem mouse_pos;

	/// <summary>
	/// Highest MenuItem value reachable by left/right: 1 allows only CANCEL, 2 allows CANCEL and
	/// OK. Update recomputes it each frame from flg_InputText.
	/// </summary>
	private int button_max;

	public bool flg_Cancel;

	private bool flg_Input_num;

	private int max;

	private int min;

	/// <summary>
	/// Set by OnSubmit; the next Confirm on INPUT that opens no soft keyboard is swallowed once and
	/// clears it.
	/// </summary>
	private bool ignoreConfirm;

	/// <summary>
	/// Makes the preset text copy into the field only once per visit to INPUT; cleared when the
	/// cursor leaves INPUT.
	/// </summary>
	private bool flg_record_init;

	private bool flg_record_text;

	private string record_text = string.Empty;

	private string label_text = string.Empty;

	private PadPort padPort = PadPort.Any;

	private Soft_Keyboard script_Soft_Keyboard;

	private bool flg_Soft_Keyboard_active;

	/// <summary>
	/// Phase index for Update: 0 fade-in, 1 input, 2 delay, 3 fade-out, 4 teardown, 5 idle.
	/// </summary>
	private int Seq;

	private float delay;
	
	private void Awake()
	{
		this.ngui = Menu_ResourceManager.Get_Ngui();
		// Children are found by fixed paths, so a renamed or missing child throws here.
		this.Obj_Base_Plane = base.transform.Find("BasePlane").gameObject;
		this.Obj_Button_Ok = base.transform.Find("BasePlane/Button_OK").gameObject;
		Ngui_Lib.AddBoxCollider(this.Obj_Button_Ok, -30f);
		this.Obj_Button_Cancel = base.transform.Find("BasePlane/Button_Cancel").gameObject;
		Ngui_Lib.AddBoxCollider(this.Obj_Button_Cancel, -30f);
		this.Obj_Input = base.transform.Find("BasePlane/Input").gameObject;
		this.ui_input = this.Obj_Input.GetComponent<UIInput>();
		// OnSubmit is bound by method name, so renaming it breaks the submit callback without a
		// compile error.
		EventDelegate item = new EventDelegate(this, "OnSubmit");
		this.ui_input.onSubmit.Add(item);
		this.ui_input.selectAllTextOnFocus = false;
		this.Obj_Label = base.transform.Find("BasePlane/Label").gameObject;
		this.Obj_Label_Ok = base.transform.Find("BasePlane/Button_OK/Label_OK").gameObject;
		this.Obj_Label_Cancel = base.transform.Find("BasePlane/Button_Cancel/Label_Cancel").gameObject;
		this.Obj_Input_Texture = base.transform.Find("BasePlane/Input/Background").gameObject;
		Ngui_Lib.AddBoxCollider(this.Obj_Input_Texture, -30f);
		this.flg_Active = true;
		this.flg_InputText = false;
		// Starts at 1 because the field is empty, so only CANCEL is reachable sideways.
		this.button_max = 1;
	}
	
	private void Start()
	{
		// Takes one fade-in step, so alpha is already 0.1 when Seq 0 continues the fade.
		this.Update_AlphaAnim(false);
		this.Active_Cursor = Dialog_InputText.MenuItem.INPUT;
		this.ChangeState();
	}

	public void SetPadPort(PadPort pad)
	{
		this.padPort = pad;
	}

	public void Set_Label(string text)
	{
		UILabel label = this.Obj_Label.GetComponent<UILabel>();
		label.text = text;
		this.label_text = text;
	}

	public void Set_ButtonLabel(string okText, string cancelText)
	{
		UILabel label = this.Obj_Label_Ok.GetComponent<UILabel>();
		label.text = okText;
		label = this.Obj_Label_Cancel.GetComponent<UILabel>();
		label.text = cancelText;
	}

	public void Chnage_NumberInput(int max, int min)
	{
		this.flg_Input_num = true;
		// These boundary values are shifted by one before being stored. The character limit is
		// taken from the adjusted max: 241 becomes 240, giving a limit of 3.
		if (max == 241 || max == 251)
		{
			max--;
		}
		this.max = max;
		if (min == 1899)
		{
			min++;
		}
		this.min = min;
		this.ui_input.validation = UIInput.Validation.Integer;
		this.Set_TextLimit(max.ToString().Length);
	}

	public void Chnage_NumberInput_English(int max, int min)
	{
		// Sets only validation and length, not flg_Input_num, so Check_Number does no stripping or
		// clamping in this mode. A max of 1000 or more gives 4 characters, otherwise 3.
		this.ui_input.validation = UIInput.Validation.Float;
		if (max >= 1000)
		{
			this.Set_TextLimit(4);
		}
		else
		{
			this.Set_TextLimit(3);
		}
	}

	/// <summary>
	/// Acts only in numeric mode when text is present. It strips non-digits, mirrors the result
	/// into text and record_text, then clamps. With min 10 and max 99, "5" becomes "10" and "1a23"
	/// becomes "123", then "99". An empty result clears flg_InputText.
	/// </summary>
	private void Check_Number()
	{
		if (!this.flg_InputText)
		{
			return;
		}
		if (!this.flg_Input_num)
		{
			return;
		}
		this.ui_input.value = this.Check_Text(this.ui_input.value);
		this.text = this.ui_input.value;
		this.record_text = this.text;
		if (this.ui_input.value == string.Empty)
		{
			this.flg_InputText = false;
			return;
		}
		if (int.Parse(this.ui_input.value) < this.min)
		{
			this.ui_input.value = this.min.ToString();
			this.text = this.ui_input.value;
			this.record_text = this.text;
		}
		if (int.Parse(this.ui_input.value) > this.max)
		{
			this.ui_input.value = this.max.ToString();
			this.text = this.ui_input.value;
			this.record_text = this.text;
		}
	}
	
	public void Set_TextLimit(int limit)
	{
		this.ui_input.characterLimit = limit;
	}

	/// <summary>
	/// record_text changes only on confirm, submit, soft keyboard result, Set_Text or Check_Number,
	/// not on each typed character.
	/// </summary>
	public string Get_Text()
	{
		return this.record_text;
	}

	public void Set_Text(string str)
	{
		this.record_text = str;
	}
	
	/// <summary>
	/// Writes the field directly and leaves text and record_text untouched.
	/// </summary>
	public void SetInputText(string str)
	{
		ui_input.value = str;
	}

	/// <summary>
	/// Obj_Input_Texture is not listed; it is a child of Input and goes with it.
	/// </summary>
	public void DeleteElement()
	{
		UnityEngine.Object.Destroy(this.Obj_Base_Plane);
		UnityEngine.Object.Destroy(this.Obj_Button_Ok);
		UnityEngine.Object.Destroy(this.Obj_Button_Cancel);
		UnityEngine.Object.Destroy(this.Obj_Label);
		UnityEngine.Object.Destroy(this.Obj_Label_Ok);
		UnityEngine.Object.Destroy(this.Obj_Label_Cancel);
		UnityEngine.Object.Destroy(this.Obj_Input);
	}

	/// <summary>
	/// With this flag set, the first frame the cursor sits on INPUT copies record_text (from
	/// Set_Text) into the field.
	/// </summary>
	public void Set_PresetText()
	{
		this.flg_record_text = true;
	}

	/// <summary>
	/// Removes every character that is not an ASCII digit, so "12-3" becomes "123"; text without
	/// such characters is returned as it is.
	/// </summary>
	private string Check_Text(string s)
	{
		if (!System.Text.RegularExpressions.Regex.IsMatch(s, "[^0-9]"))
		{
			return s;
		}
		System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9]");
		return regex.Replace(s, string.Empty);
	}

	/// <summary>
	/// The highlighted button gets "dialog_button_02", the other "dialog_button_01", and the input
	/// background is active only for INPUT. Callers that paint "dialog_button_04" do so after this
	/// call so it is not overwritten.
	/// </summary>
	private void ChangeState()
	{
		switch (this.Active_Cursor)
		{
		case Dialog_InputText.MenuItem.INPUT:
			this.ngui.changeTexture(this.Obj_Button_Ok, "dialog_button_01");
			this.ngui.changeTexture(this.Obj_Button_Cancel, "dialog_button_01");
			this.ngui.changeTexture(this.Obj_Input_Texture, "button_012_rect_active");
			break;
		case Dialog_InputText.MenuItem.CANCEL:
			this.ngui.changeTexture(this.Obj_Button_Ok, "dialog_button_01");
			this.ngui.changeTexture(this.Obj_Button_Cancel, "dialog_button_02");
			this.ngui.changeTexture(this.Obj_Input_Texture, "button_012_rect_off");
			break;
		case Dialog_InputText.MenuItem.OK:
			this.ngui.changeTexture(this.Obj_Button_Ok, "dialog_button_02");
			this.ngui.changeTexture(this.Obj_Button_Cancel, "dialog_button_01");
			this.ngui.changeTexture(this.Obj_Input_Texture, "button_012_rect_off");
			break;
		}
	}

	/// <summary>
	/// Fading in adds 0.1 per call and reports true on the call where alpha passes 1. Fading out
	/// multiplies by 0.8 until below 0.02: from 1 that takes 18 calls, since 0.8^17≈0.0225 and
	/// 0.8^18≈0.018.
	/// </summary>
	private bool Update_AlphaAnim(bool flg)
	{
		bool finished = false;
		if (!flg)
		{
			this.Plane_alpha += 0.1f;
			if (this.Plane_alpha > 1f)
			{
				finished = true;
				this.Plane_alpha = 1f;
			}
		}
		else
		{
			this.Plane_alpha *= 0.8f;
			if (this.Plane_alpha < 0.02f)
			{
				finished = true;
				this.Plane_alpha = 0f;
			}
		}
		Ngui_Lib.change_color_alpha(this.Obj_Base_Plane, this.Plane_alpha);
		return finished;
	}

	/// <summary>
	/// Strips ASCII spaces and ideographic spaces (U+3000). If nothing remains, it clears
	/// flg_InputText and returns the empty string; otherwise it returns the text with its spaces
	/// kept.
	/// </summary>
	private string Check_Text()
	{
		string trimmed = this.text.Replace(" ", string.Empty);
		trimmed = trimmed.Replace("\u3000", string.Empty);
		if (trimmed == string.Empty)
		{
			this.flg_InputText = false;
			return trimmed;
		}
		return this.text;
	}

	/// <summary>
	/// Attaches a Soft_Keyboard and asks it to open with the label, current value and character
	/// limit. The component is kept only when PadInput returns true; otherwise it is destroyed at
	/// once.
	/// </summary>
	private void Check_Soft_Keyboard()
	{
		this.script_Soft_Keyboard = base.gameObject.AddComponent<Soft_Keyboard>();
		if (this.script_Soft_Keyboard.PadInput(this.label_text, this.ui_input.value, this.ui_input.characterLimit))
		{
			this.flg_Soft_Keyboard_active = true;
		}
		else
		{
			UnityEngine.Object.Destroy(this.script_Soft_Keyboard);
			this.script_Soft_Keyboard = null;
		}
	}

	/// <summary>
	/// UIInput submit callback, ignored while a soft keyboard is open. Non-empty input moves the
	/// cursor to OK, and with flg_quick it records the text and steps Seq from 1 to 2 directly.
	/// Empty input moves the cursor to CANCEL.
	/// </summary>
	private void OnSubmit()
	{
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
		if (!this.flg_Soft_Keyboard_active)
		{
			this.Check_Number();
			if (this.ui_input.value != string.Empty)
			{
				this.Active_Cursor = Dialog_InputText.MenuItem.OK;
				this.ChangeState();
				if (this.flg_quick)
				{
					this.ngui.changeTexture(this.Obj_Button_Ok, "dialog_button_04");
					this.flg_record_text = true;
					this.record_text = this.text;
					this.delay = 0f;
					this.Seq++;
				}
			}
			else
			{
				this.Active_Cursor = Dialog_InputText.MenuItem.CANCEL;
				this.ChangeState();
			}
			this.ignoreConfirm = true;
		}
	}

	/// <summary>
	/// Returns true when the dialog should close, which makes Update start the delay. The order is:
	/// pad Confirm/Cancel/Up/Down (without soft keyboard), left/right off INPUT, syncing the field
	/// on INPUT, then mouse.
	/// </summary>
	private bool UserInput()
	{
		bool result = false;
		if (!this.flg_Soft_Keyboard_active)
		{
			if (GamePadMan.GetButtonDown(this.padPort, ButtonAct.Confirm))
			{
				switch (this.Active_Cursor)
				{
				case Dialog_InputText.MenuItem.INPUT:
					this.Check_Soft_Keyboard();
					// Swallows one Confirm after a submit when no keyboard opened.
					if (!this.flg_Soft_Keyboard_active && this.ignoreConfirm)
					{
						this.ignoreConfirm = false;
						return false;
					}
					break;
				case Dialog_InputText.MenuItem.CANCEL:
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					this.ngui.changeTexture(this.Obj_Button_Cancel, "dialog_button_04");
					result = true;
					this.flg_InputText = false;
					this.flg_Cancel = true;
					break;
				case Dialog_InputText.MenuItem.OK:
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					this.Check_Number();
					this.ngui.changeTexture(this.Obj_Button_Ok, "dialog_button_04");
					this.flg_record_text = true;
					result = true;
					this.record_text = this.text;
					this.ui_input.value = this.record_text;
					break;
				}
			}
			// Checked again because Check_Soft_Keyboard may have opened a keyboard this frame.
			if (!this.flg_Soft_Keyboard_active)
			{
				if (GamePadMan.GetButtonDown(this.padPort, ButtonAct.Cancel))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					// The first Cancel press only moves the cursor to CANCEL; a second press
					// closes the dialog.
					if (this.Active_Cursor != Dialog_InputText.MenuItem.CANCEL)
					{
						this.Active_Cursor = Dialog_InputText.MenuItem.CANCEL;
						this.ChangeState();
						return false;
					}
					this.flg_InputText = false;
					this.flg_Cancel = true;
					return true;
				}
				if (GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorUp))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					// Up and Down both toggle between INPUT and CANCEL; from OK the check below
					// sends the cursor to INPUT.
					switch (this.Active_Cursor)
					{
					case Dialog_InputText.MenuItem.INPUT:
						this.Active_Cursor = Dialog_InputText.MenuItem.CANCEL;
						break;
					case Dialog_InputText.MenuItem.CANCEL:
						this.Active_Cursor = Dialog_InputText.MenuItem.INPUT;
						break;
					}
					if (this.Active_Cursor == Dialog_InputText.MenuItem.OK)
					{
						this.Active_Cursor = Dialog_InputText.MenuItem.INPUT;
					}
					this.ChangeState();
					return false;
				}
				if (GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorDown))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					switch (this.Active_Cursor)
					{
					case Dialog_InputText.MenuItem.INPUT:
						this.Active_Cursor = Dialog_InputText.MenuItem.CANCEL;
						break;
					case Dialog_InputText.MenuItem.CANCEL:
						this.Active_Cursor = Dialog_InputText.MenuItem.INPUT;
						break;
					}
					if (this.Active_Cursor == Dialog_InputText.MenuItem.OK)
					{
						this.Active_Cursor = Dialog_InputText.MenuItem.INPUT;
					}
					this.ChangeState();
					return false;
				}
			}
		}
		if (this.Active_Cursor != Dialog_InputText.MenuItem.INPUT)
		{
			if (GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorLeft))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				// Wraps within CANCEL..button_max. With button_max 2, left from CANCEL gives 0,
				// which is below 1, so the cursor goes to OK. With button_max 1 both directions
				// stay on CANCEL, but the sound still plays.
				this.Active_Cursor--;
				if (this.Active_Cursor < Dialog_InputText.MenuItem.CANCEL)
				{
					this.Active_Cursor = (Dialog_InputText.MenuItem)this.button_max;
				}
				this.ChangeState();
				return result;
			}
			if (GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorRight))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				this.Active_Cursor++;
				if (this.Active_Cursor > (Dialog_InputText.MenuItem)this.button_max)
				{
					this.Active_Cursor = Dialog_InputText.MenuItem.CANCEL;
				}
				this.ChangeState();
				return result;
			}
		}
		if (this.Active_Cursor == Dialog_InputText.MenuItem.INPUT)
		{
			if (this.flg_Soft_Keyboard_active)
			{
				// Once the keyboard closes, its result goes into all three text holders and the
				// component is removed. The cursor then moves to OK or CANCEL as in OnSubmit,
				// including the flg_quick early close.
				if (!this.script_Soft_Keyboard.PadInput_IsActive())
				{
					this.record_text = this.script_Soft_Keyboard.PadInput_Result();
					this.text = this.record_text;
					this.ui_input.value = this.text;
					UnityEngine.Object.Destroy(this.script_Soft_Keyboard);
					this.script_Soft_Keyboard = null;
					this.flg_Soft_Keyboard_active = false;
					this.flg_InputText = this.ui_input.value != string.Empty;
					this.Check_Number();
					this.Check_Number();
					if (this.ui_input.value != string.Empty)
					{
						this.Active_Cursor = Dialog_InputText.MenuItem.OK;
						this.ChangeState();
						if (this.flg_quick)
						{
							this.ngui.changeTexture(this.Obj_Button_Ok, "dialog_button_04");
							this.flg_record_text = true;
							this.record_text = this.text;
							this.delay = 0f;
							this.Seq++;
						}
					}
					else
					{
						this.Active_Cursor = Dialog_InputText.MenuItem.CANCEL;
						this.ChangeState();
					}
				}
				return false;
			}
			if (!this.flg_record_init && this.flg_record_text)
			{
				this.text = this.record_text;
				this.ui_input.value = this.text;
				this.flg_record_init = true;
			}
			// Keeps keyboard focus in the field while the cursor is on INPUT.
			UICamera.currentScheme = UICamera.ControlScheme.Mouse;
			this.ui_input.isSelected = true;
			// Recomputed from the field every frame, which in turn drives button_max.
			this.flg_InputText = false;
			if (this.ui_input.value != string.Empty)
			{
				this.text = this.ui_input.value;
				this.flg_InputText = true;
			}
			if (this.text == string.Empty)
			{
				this.ui_input.value = this.text;
			}
			if (this.flg_NoText && this.ui_input.value == string.Empty)
			{
				this.flg_InputText = true;
				this.text = this.record_text;
				this.ui_input.value = this.text;
			}
		}
		else
		{
			// Leaving INPUT deselects the field and lets the preset copy run again on return.
			UICamera.selectedObject = null;
			this.flg_record_init = false;
		}

		if (this.Mouse_Input())
		{
			result = true;
		}
		// Keeps text in step with the field while OK is highlighted.
		if (this.ui_input.value != string.Empty && this.Active_Cursor == Dialog_InputText.MenuItem.OK)
		{
			this.text = this.ui_input.value;
			this.flg_InputText = true;
		}
		return result;
	}

	/// <summary>
	/// Hovering moves the cursor, with one sound per change tracked by mouse_pos. A left click on
	/// Cancel closes with flg_Cancel set, and a click on OK closes only when flg_InputText is true;
	/// otherwise hovering OK does nothing. Returns true when a click should close the dialog.
	/// </summary>
	private bool Mouse_Input()
	{
		bool result = false;
		if (!Menu_MouseInput.Check_HitObject())
		{
			return result;
		}
		if (this.Obj_Input_Texture == Menu_MouseInput.GetHiTObject())
		{
			if (this.mouse_pos != Dialog_InputText.MenuItem.INPUT)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				this.mouse_pos = (this.Active_Cursor = Dialog_InputText.MenuItem.INPUT);
				this.ChangeState();
			}
		}
		else if (this.Obj_Button_Ok == Menu_MouseInput.GetHiTObject())
		{
			if (this.flg_InputText)
			{
				if (UnityEngine.Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					this.mouse_pos = Dialog_InputText.MenuItem.OK;
					this.Check_Number();
					this.Active_Cursor = this.mouse_pos;
					this.ChangeState();
					// Painted after ChangeState so the pressed texture is the one that stays.
					this.ngui.changeTexture(Menu_MouseInput.GetHiTObject(), "dialog_button_04");
					this.record_text = this.text;
					this.ui_input.value = this.record_text;
					result = true;
				}
				else if (this.mouse_pos != Dialog_InputText.MenuItem.OK)
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					this.mouse_pos = Dialog_InputText.MenuItem.OK;
					this.Check_Number();
					this.Active_Cursor = this.mouse_pos;
					this.ChangeState();
				}
			}
		}
		else if (this.Obj_Button_Cancel == Menu_MouseInput.GetHiTObject())
		{
			if (UnityEngine.Input.GetMouseButtonDown(0))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				this.mouse_pos = Dialog_InputText.MenuItem.CANCEL;
				this.Active_Cursor = this.mouse_pos;
				this.ChangeState();
				this.ngui.changeTexture(Menu_MouseInput.GetHiTObject(), "dialog_button_04");
				this.flg_InputText = false;
				this.flg_Cancel = true;
				result = true;
			}
			else if (this.mouse_pos != Dialog_InputText.MenuItem.CANCEL)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				this.mouse_pos = Dialog_InputText.MenuItem.CANCEL;
				this.Active_Cursor = this.mouse_pos;
				this.ChangeState();
			}
		}
		return result;
	}

	private void Update()
	{
		// Set before the phase switch so this frame's navigation uses the current limit.
		if (this.flg_InputText)
		{
			this.button_max = 2;
		}
		else
		{
			this.button_max = 1;
		}
		switch (this.Seq)
		{
		case 0:
			if (this.Update_AlphaAnim(false))
			{
				this.Seq++;
			}
			break;
		case 1:
			if (this.UserInput())
			{
				this.delay = 0f;
				this.Seq++;
			}
			break;
		case 2:
			this.delay += Time.deltaTime;
			// Holds for just over 0.25 seconds of frame time before the fade-out starts.
			if (this.delay > 0.25f)
			{
				this.Seq++;
			}
			break;
		case 3:
			if (this.Update_AlphaAnim(true))
			{
				this.Seq++;
			}
			break;
		case 4:
			this.DeleteElement();
			this.flg_Active = false;
			this.Seq++;
			break;
		case 5:
			// Terminal phase; the component stays attached but does nothing more.
			break;
		}
	}
}
