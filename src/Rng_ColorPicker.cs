/*
 * Edits one color of a ring part through an HSV color picker and writes it into the ring as it
 * changes. Callers first pass the preview panel with Get_PanelObj, then the ring, part type and
 * item index with Get_RingColor. Each LateUpdate then refreshes the picker UI if needed, applies
 * pad, key and mouse input, copies the color into the ring's array, refreshes the ring and tints
 * the panel's Image. Closing by button, Cancel, Confirm or right click reports the current color
 * through on0Canceled.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uCPf;

public class Rng_ColorPicker : Rng_MenuBase {

	public delegate void On0Decided (Color col);
	public On0Decided on0Decided {
		get;
		set;
	}

	public delegate void On0Canceled (Color col);
	public On0Canceled on0Canceled {
		get;
		set;
	}

	/// <summary>
	/// This is true right after opening, so the press that opened the picker does not also close
	/// it. The first Cancel or Confirm press, or holding the left mouse button, clears it.
	/// </summary>
	public bool flg_closeColorPicker;

	Ring_type ring_type;

	int item_id; //ring,curtainが複数個あるときの対応

	GameObject Obj_panel;

	Rng_Ring ring;

	Color[] ring_colors;


	public void Get_PanelObj(GameObject obj)
  {
		Obj_panel = obj;
  }

  public Color color
  {
    get { return mColorPicker.color; }
    set
    {
      mColorPicker.color = value;
      // Setting marks the UI stale, and LateUpdate calls UpdateUI once, so several sets in one
      // frame cost a single refresh.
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

  private ColorPicker mColorPicker;
  private bool mUpdateRequired = false;

  protected override void Awake()
  {
		base.Awake();

    mColorPicker = GetComponentInChildren<ColorPicker>();

		flg_closeColorPicker = true;

		Rng_UIEventHandler closeButton = transform.Find("PresetColorPicker/Close").GetComponent<Rng_UIEventHandler>();

		closeButton.onPointerClick += Canceled;

	}

	void Start() {
	}



  void LateUpdate ()
  {
    if (mUpdateRequired)
    {
      mColorPicker.UpdateUI();
      mUpdateRequired = false;
    }

		ControlColorPicker ();

		Update_RingColor ();


		Obj_panel.transform.Find ("Image").GetComponentInChildren<Image>().color = color;
  }


	void Canceled (BaseEventData eventData) {
		if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
			return;
		}

		on0Canceled (color);
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
	}

	void ControlColorPicker ()
	{


		//スティック

		float h0 = 0f, v0 = 0f;

		h0 = GamePadMan.GetAxis (PadPort.Any, ButtonAct.ChangeColor_H);
		v0 = GamePadMan.GetAxis (PadPort.Any, ButtonAct.ChangeColor_V);

		float hue_change_value = GamePadMan.GetAxis (PadPort.Any, ButtonAct.ChangeHUE);


		float h, s, v;
		GetHSV (out h, out s, out v);
		bool set = false;


		//色相変更レバー [L1][R1]ボタン
		if (hue_change_value != 0f) {
			// Hue moves by up to 0.01 per frame and is clamped rather than wrapped, so 0.995 plus
			// 0.01 ends at 1.
			h += hue_change_value * 0.01f;
			set = true;
		}



		//同時押しによる彩度,明度の変更

		//彩度
		if (h0 != 0f || v0 != 0f) {
			// Stick input gives smooth steps of up to 0.01 per frame and, when present, takes
			// priority over the d-pad branches below.
			s += h0 * 0.01f;
			v += v0 * 0.01f;
			set = true;
		} else if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorLeft)) {
			// A repeating d-pad step is 0.02, and holding the perpendicular direction adds a
			// diagonal step. For example, s 0.50 and v 0.40 with Left repeating and Up held become
			// 0.48 and 0.42.
			s -= 0.02f;
			set = true;


			if (GamePadMan.GetButton (PadPort.Any, ButtonAct.CursorUp)) {
				v += 0.02f;
			} else if (GamePadMan.GetButton (PadPort.Any, ButtonAct.CursorDown)) {
				v -= 0.02f;
			}


		} else if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorRight)) {
			s += 0.02f;
			set = true;
		

			if (GamePadMan.GetButton (PadPort.Any, ButtonAct.CursorUp)) {
				v += 0.02f;
			} else if (GamePadMan.GetButton (PadPort.Any, ButtonAct.CursorDown)) {
				v -= 0.02f;
			}


		
		} else if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorUp)) {
			v += 0.02f;
			set = true;

			if (GamePadMan.GetButton (PadPort.Any, ButtonAct.CursorLeft)) {
				s -= 0.02f;
			} else if (GamePadMan.GetButton (PadPort.Any, ButtonAct.CursorRight)) {
				s += 0.02f;
			}

		} else if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorDown)) {
			v -= 0.02f;
			set = true;


			if (GamePadMan.GetButton (PadPort.Any, ButtonAct.CursorLeft)) {
				s -= 0.02f;
			} else if (GamePadMan.GetButton (PadPort.Any, ButtonAct.CursorRight)) {
				s += 0.02f;
			}
		}


		//color palette を閉じる
		if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Cancel) || GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Confirm)) {

			//開いたときのみ
			if (flg_closeColorPicker) {
				// The swallowed press returns early, so any HSV change read this frame is dropped.
				flg_closeColorPicker = false;
				return;
			}
			else {
				on0Canceled (color);
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			}
		}

		if (flg_closeColorPicker) {
			if (Input.GetMouseButton (0)) { flg_closeColorPicker = false; }
		}

		if (Input.GetMouseButtonDown (1)) {
			on0Canceled (color);
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		}

		if (set) {
			// Each component is clamped to 0..1 before writing, so repeated steps cannot push the
			// HSV out of range.
			SetHSV (Mathf.Clamp01 (h), Mathf.Clamp01 (s), Mathf.Clamp01 (v));
		}

	}

  public void GetHSV(out float h, out float s, out float v)
  {
    HSV data = hsv;
    h = data.h;
    s = data.s;
    v = data.v;
  }

  public void SetHSV(float hue, float saturation, float value)
  {
    HSV data = hsv;
    data.h = hue;
    data.s = saturation;
    data.v = value;
    hsv = data;
  }



	//リングの色を取ってくる
	public void Get_RingColor(Rng_Ring r,Ring_type type,int id) {
		ring = r;
		item_id = id;
		ring_type = type;
		switch (type) {
		case Ring_type.Corner:
			ring_colors = ring.cornerColor;
			break;
		case Ring_type.Pole:
			ring_colors = ring.poleColor;
			break;
		case Ring_type.Rope:
			ring_colors = ring.ropeColor;
			break;
		case Ring_type.Mat:
			ring_colors = ring.matColor;
			break;
		case Ring_type.Curtain:
			ring_colors = ring.curtainColor;
			break;
		}
	}


	void Update_RingColor() {

		Color[] temp = ring_colors;
		// temp is the same array as ring_colors, so this write also lands in the array taken from
		// the ring. Assigning it back and calling Refresh makes the ring show the change.
		temp [item_id] = color;

		switch (ring_type) {
		case Ring_type.Corner:
			ring.cornerColor = temp;
			break;
		case Ring_type.Pole:
			ring.poleColor = temp;
			break;
		case Ring_type.Rope:
			ring.ropeColor = temp;
			break;
		case Ring_type.Mat:
			ring.matColor = temp;
			break;
		case Ring_type.Curtain:
			ring.curtainColor = temp;
			break;
		}

		ring.Refresh ();

	}
}
