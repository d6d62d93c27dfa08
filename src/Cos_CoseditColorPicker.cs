/*
 * Wraps a uCPf ColorPicker child as a modal colour editor. Awake deactivates the object, so Update
 * runs only between Open and Close. Open shows the picker with a starting colour and saves the
 * current UI selection in the context; Close hides it, restores that selection and switches the
 * Guide text and ID back. While open, Update reads the gamepad each frame and nudges the hue,
 * saturation and value. The color and hsv setters only raise a flag, and LateUpdate redraws the
 * picker once per frame. OnColorPickerChange writes a colour into the selected bank, part kind and
 * layer, then updates the panels.
 */
using UnityEngine;
using uCPf;
using UnityEngine.EventSystems;

public class Cos_CoseditColorPicker : MonoBehaviour
{
	public static Cos_CoseditColorPicker inst;

	private ColorPicker mColorPicker;

	public bool colorSelecting = false;

	private int return_guide = 0;

	private Guide GuideScript;

	public Color color
	{
		get { return mColorPicker.color; }
		set
		{
			mColorPicker.color = value;
			// Redrawing is deferred to LateUpdate, so several changes in one frame lead to a
			// single UpdateUI.
			mUpdateRequired = true;
		}
	}

	private HSV hsv
	{
		get { return mColorPicker.hsv; }
		set
		{
			mColorPicker.hsv = value;
			mUpdateRequired = true;
		}
	}

	private bool mUpdateRequired = false;

	// Use this for initialization
	void Awake()
	{
		inst = this;
		mColorPicker = GetComponentInChildren<ColorPicker>();

		// The picker hides itself at once; the rest of Awake still runs, so the Guide lookup
		// happens while it is inactive.
		gameObject.SetActive(false);

		GameObject guide = GameObject.Find("Guide");
		if (guide != null) {
			GuideScript = guide.GetComponent<Guide>();
			// The Guide's ID at wake time is kept so Close can switch back to it.
			return_guide = GuideScript.m_ID;
		}
	}

	void Start()
	{
	}

	public void Open(Color col)
	{
		Cos_GlobalContext context = Cos_Main.Context;
		gameObject.SetActive(true);
		color = col;
		colorSelecting = true;
		// The selection is saved before the picker takes focus, because Close hands it back to the
		// EventSystem.
		context.oldSelectedGameObject = EventSystem.current.currentSelectedGameObject;
		if (GuideScript != null)
		{
			GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_046_01);
			GuideScript.ChangeID(GuideScript.m_cosedit_color);
		}
	}

	public void Close()
	{
		Cos_GlobalContext context = Cos_Main.Context;
		gameObject.SetActive(false);
		colorSelecting = false;
		EventSystem.current.SetSelectedGameObject(context.oldSelectedGameObject);

		if (GuideScript != null)
		{
			GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_044_19);
			GuideScript.ChangeID(return_guide);
		}
	}

	public void OnClicked_Blocker(BaseEventData ed)
	{
		Menu_SoundManager.Play_SE(
			Menu_SoundManager.SYSTEM_SOUND.CANCEL,
			Menu_SoundManager.PLAY_TYPE.ONCE,
			1f);
		Close();
	}

	public void GetHSV(out float h, out float s, out float v)
	{
		HSV current = hsv;
		h = current.h;
		s = current.s;
		v = current.v;
	}

	// 変更があったらパーツに反映
	public void OnColorPickerChange(Color color)
	{
		Cos_GlobalContext context = Cos_Main.Context;
		int bankNumber = context.bank.number;
		PartsTexEnum selectedPartsKindGeneric = Cos_CmnConst.DropdownPartsKind[context.bui]; // 自コスチューム選択駒
		context.parts[bankNumber].color[(int)selectedPartsKindGeneric, (int)context.selectedPartsLayer] = color;

		// 白（なし）だった場合は1レイヤー目も強制的に同じ色にする
		if (context.skinColor == Cos_SkinColorChangeEnum.ALL && context.selectedPartsLayer == Cos_PartsLayerEnum.Base)
		{
			Color col = context.parts[context.bank.number].color[(int)selectedPartsKindGeneric, 0];
			for (int i = 0; i < 9; ++i)
			{
				context.parts[context.bank.number].color[i, 0] = col;
			}
		}

		Cos_PartsSetting.inst.SetPartsColor(context.selectedPartsLayer, color);
		Cos_PartsPreview.inst.SetPartsColor(context.selectedPartsLayer, color);
		Cos_PosePreview.inst.RefreshColor();
	}

	public void SetHSV(float hue, float saturation, float value)
	{
		HSV current = hsv;
		current.h = hue;
		current.s = saturation;
		current.v = value;
		hsv = current;
	}

	public void ControlColorPicker()
	{
		float x = GamePadMan.GetAxis(PadPort.Any, ButtonAct.ChangeColor_H);
		float y = GamePadMan.GetAxis(PadPort.Any, ButtonAct.ChangeColor_V);
		float huev = GamePadMan.GetAxis(PadPort.Any, ButtonAct.ChangeHUE);

		float hue, saturation, value;
		GetHSV (out hue, out saturation, out value);

		bool update = false;

		// Analog axes add 0.01 per frame, scaled by deflection. The d-pad adds 0.02 per repeat,
		// and a second held direction adds 0.02 to the other axis. Any analog saturation or value
		// input skips the d-pad branches.
		if( huev != 0)
		{
			hue += huev * 0.01f;
			update = true;
		}
		if( x != 0 || y!=0)
		{
			saturation += x * 0.01f;
			value += y * 0.01f;
			update = true;
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
		{
			saturation -= 0.02f;
			update = true;
			if (GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorUp))
			{
				value += 0.02f;
			}
			else if (GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorDown))
			{
				value -= 0.02f;
			}
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
		{
			saturation += 0.02f;
			update = true;
			if (GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorUp))
			{
				value += 0.02f;
			}
			else if (GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorDown))
			{
				value -= 0.02f;
			}
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			value += 0.02f;
			update = true;
			if (GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorLeft))
			{
				saturation -= 0.02f;
			}
			else if (GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorRight))
			{
				saturation += 0.02f;
			}
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			value -= 0.02f;
			update = true;
			if (GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorLeft))
			{
				saturation -= 0.02f;
			}
			else if (GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorRight))
			{
				saturation += 0.02f;
			}
		}

		// Cancel and Confirm or right-click all just close with the same sound; no earlier colour
		// is restored.
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(
				Menu_SoundManager.SYSTEM_SOUND.SELECT,
				Menu_SoundManager.PLAY_TYPE.ONCE,
				1f);
			Close();
		}else if( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) || Input.GetMouseButtonDown( 1))	// A又って右クリック
		{
			Menu_SoundManager.Play_SE(
				Menu_SoundManager.SYSTEM_SOUND.SELECT,
				Menu_SoundManager.PLAY_TYPE.ONCE,
				1f);
			Close();
		}

		if( update )
		{
			// Each component is clamped to 0 to 1, so hue stops at the ends rather than wrapping:
			// 0.995 + 0.01 becomes 1.
			SetHSV( Mathf.Clamp01( hue), Mathf.Clamp01( saturation), Mathf.Clamp01( value));
		}
	}

	// Late Update is called once per frame
	void LateUpdate()
	{
		if (mUpdateRequired)
		{
			mColorPicker.UpdateUI();
			mUpdateRequired = false;
		}
	}

	void Update()
	{
		ControlColorPicker();
	}
}
