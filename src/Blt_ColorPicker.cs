//=========================================================
//HSVカラーピッカー制御スクリプト
//=========================================================
using UnityEngine;
using uCPf;
using UnityEngine.EventSystems;

/// <summary>
/// 
/// HSVカラーピッカー制御スクリプトです。
/// </summary>
public class Blt_ColorPicker : Blt_MenuBase
{
	//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
	//ベルトウインドウ
	private Blt_BeltConfigWindow m_BeltConfigWindow;
	
	
	/// <summary>
	/// While true, the next Confirm or Cancel press only clears this flag. Awake sets it, so the
	/// first such press after waking does not close the picker.
	/// </summary>
	public bool flg_closeColorPicker;

	//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
	public delegate void On0Decided(Color col);
	public delegate void On0Canceled(Color col);
	
	public On0Decided on0Decided{get;set;}
	public On0Canceled on0Canceled{get;set;}
	
	public Belt_type belt_type;
	//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
	
	public void Get_BeltConfigWindow(Blt_BeltConfigWindow m)
	{
		// Must be set before the first LateUpdate, which writes the colour into this window every
		// frame.
		m_BeltConfigWindow = m;
	}
	
	public Color color 
	{
		get { return colorPicker.color; }
		set { colorPicker.color = value;  m_UpdateRequired = true; }
	}
	HSV hsv 
	{
		get { return colorPicker.hsv; }
		set { colorPicker.hsv = value; m_UpdateRequired = true; }
	}
	
	ColorPicker   colorPicker;
	
	/// <summary>
	/// Set by the color and hsv setters. Input is applied after this frame's check, so the UI
	/// refresh happens in the next LateUpdate.
	/// </summary>
	bool    m_UpdateRequired;


	void Awake()
	{
		colorPicker = GetComponentInChildren<ColorPicker>();

		flg_closeColorPicker = true;
		Blt_UIEventHandler wk = transform.Find("PresetColorPicker/Close").GetComponent<Blt_UIEventHandler>();
		
		wk.onPointerClick += new Blt_UIEventHandler.OnPointerClickHandler(Canceled);
	}
	
	void Start()
	{
		
	}
	
	
	/// <summary>
	/// Runs after every Update: it refreshes the UI if flagged, applies pad input, then pushes the
	/// current colour into the belt or plate of the config window according to belt_type, so the
	/// window follows the picker live.
	/// </summary>
	void LateUpdate()
	{
		if (m_UpdateRequired) 
		{
			colorPicker.UpdateUI();
			m_UpdateRequired = false;
		}

		ControlColorPicker();

		if(belt_type == Belt_type.Belt)
		{
			m_BeltConfigWindow.SetBeltColor( color );
		}
		else
		{
			m_BeltConfigWindow.SetPlateColor( color );
		}
	}
	
	/// <summary>
	/// Handler for the Close button, registered in Awake. Pointer clicks other than left are
	/// ignored; event data that is not pointer data passes through.
	/// </summary>
	private void Canceled(BaseEventData eventData)
	{
		//左クリック以外はスルー
		if (eventData is PointerEventData) 
		{
			if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) 
			{
				return;
			}
		}
		
		on0Canceled(this.color);
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
	}
	
	private void ControlColorPicker()
	{
		// The ChangeColor_H axis drives saturation and ChangeColor_V drives value, each at 0.01
		// per frame at full deflection; ChangeHUE moves hue at the same rate.
		float vertical 		= GamePadMan.GetAxis( PadPort.Any, ButtonAct.ChangeColor_H );
		float horizontal 	= GamePadMan.GetAxis( PadPort.Any, ButtonAct.ChangeColor_V );
		
		float tempAxis		= GamePadMan.GetAxis( PadPort.Any, ButtonAct.ChangeHUE );
		
		
		float h;
		float s;
		float v;
		GetHSV( out h, out s, out v );
		
		bool changeFlg = false;
		
		if(tempAxis != 0.0f)
		{
			h += tempAxis * 0.01f;
			changeFlg = true;
		}
		
		//十字キーの左右上下で色調整
		if( vertical != 0 || horizontal != 0 )
		{
			s += vertical * 0.01f;
			v += horizontal * 0.01f;
			changeFlg = true;
		}
		else
		{
			// Runs only when there is no analog input. The first of Left, Right, Up or Down that
			// repeats steps its axis by 0.02, and a held perpendicular button adds a second step;
			// for example, Right with Up held gives s + 0.02 and v + 0.02.
			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorLeft ) ) 
			{
				s -= 0.02f;
				changeFlg = true;
				
				if( GamePadMan.GetButton( PadPort.Any, ButtonAct.CursorUp ) ) 
				{
					v += 0.02f;
				}
				else if( GamePadMan.GetButton( PadPort.Any, ButtonAct.CursorDown ) )
				{
					v -= 0.02f;
				}
			}
			else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorRight ) ) 
			{
				s += 0.02f;
				changeFlg = true;
				
				if( GamePadMan.GetButton( PadPort.Any, ButtonAct.CursorUp ) ) 
				{
					v += 0.02f;
				}
				else if( GamePadMan.GetButton( PadPort.Any, ButtonAct.CursorDown ) )
				{
					v -= 0.02f;
				}
			}
			else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) ) 
			{
				v += 0.02f;
				changeFlg = true;
				
				if( GamePadMan.GetButton( PadPort.Any, ButtonAct.CursorLeft ) ) 
				{
					s -= 0.02f;
				}
				else if( GamePadMan.GetButton( PadPort.Any, ButtonAct.CursorRight ) )
				{
					s += 0.02f;
				}
			}
			else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown )  ) 
			{
				v -= 0.02f;
				changeFlg = true;
				
				if( GamePadMan.GetButton( PadPort.Any, ButtonAct.CursorLeft ) ) 
				{
					s -= 0.02f;
				}
				else if( GamePadMan.GetButton( PadPort.Any, ButtonAct.CursorRight ) )
				{
					s += 0.02f;
				}
			}
		}
		
		if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) || 
			GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm )  
		  ) 
		{
			// The return also skips the SetHSV below, so any change read in this frame is dropped.
			if( flg_closeColorPicker )
			{
				flg_closeColorPicker = false;
				return;
			}
			else
			{
				// Confirm and Cancel both end in on0Canceled with the SELECT sound, whereas the
				// Close click plays CANCEL.
				on0Canceled(this.color);
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			}
		}
		// A right click closes the picker at once, whatever the flag holds, and clears the flag.
		if(Input.GetMouseButtonDown(1))
		{
			flg_closeColorPicker = false;
			on0Canceled(this.color);
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
		}
		
		if( changeFlg )
		{
			// Clamping stops hue at the ends instead of wrapping: 0.995 + 0.01 becomes 1.
			SetHSV(Mathf.Clamp01(h),Mathf.Clamp01(s),Mathf.Clamp01(v));
		}
	}

	//以下任意に使用できる関数--------------------------------------------
	
	/// <summary>
	/// HSVの値を返します
	/// </summary>
	public void GetHSV(out float h,out float s,out float v)
	{
		HSV hsv = this.hsv;
		h = hsv.h;
		s = hsv.s;
		v = hsv.v;
	}
	
	/// <summary>
	/// 色相値を0～1範囲で渡してください
	/// </summary>
	public void SetHSV(float hue,float saturation,float value)
	{
		// The value is written back through the hsv property, so its setter flags the UI for
		// refresh.
		HSV wk = this.hsv;
		wk.h = hue;
		wk.s = saturation;
		wk.v = value;
		this.hsv = wk;
	}
}
