/*
 * Runs the paint screen's cursor-driven tool panel: it collects 27 child operation components at
 * startup, tracks which one holds the cursor, and moves that cursor from gamepad input each frame.
 * Most cells take their up, down, left and right targets from a 27×4 table, while the color picker
 * cells (HSV, R, G, B) use their own branches that also edit the picker's color values. Each
 * cursor change follows the same order: OnDeselect on the old operation, an update of
 * m_OperationType, then OnSelect on the new one. The Notify methods let operations trigger that
 * sequence, or a decide, themselves. A quick-color mode, entered through
 * quickPickerColorSelectMode, keeps the cursor inside the picker until the property is set back to
 * null. The enum value, the ObjectName index, the m_Operation slot and the table row are used as
 * one index, so all four must stay aligned.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace PaintTool.Paint {

public class Pnt_PaintOperation : MonoBehaviour {
	
	/*----------------------------*/
	/* 変数											*/
	/*----------------------------*/
	Pnt_ColorPicker m_ColorPicker;
	/// <summary>
	/// Non-null while quick-color mode is on; it holds the quick picker operation whose slot the
	/// cursor goes back to when the mode ends.
	/// </summary>
	Pnt_OperationQuickPickerColor m_QuickPickerColorSelectMode = null;
	/// <summary>
	/// Cursor position; its int value indexes m_Operation, ObjectName and the rows of
	/// CursorMoveTbl.
	/// </summary>
	OperationTypeEnum m_OperationType;
	/// <summary>
	/// Found under the child named PartsType in Awake and only written through the partsType
	/// setter.
	/// </summary>
	Pnt_PartsType m_PartsType;
	
	/// <summary>
	/// The row is the current operation's int value, and the columns are up, down, left, right;
	/// Unknown leaves the cursor where it is. Rows 9 to 12, the ColorPicker children, hold only
	/// Unknown, because Update moves the cursor on those cells in separate branches that never read
	/// this table. Example: on row 2, whose object is DrawTool/Pen, left reads column 2 and goes to
	/// QuickColorPicker_2, and right reads column 3 and goes to Line.
	/// </summary>
	readonly OperationTypeEnum[,] CursorMoveTbl = new OperationTypeEnum[,]{
		//Quit（上）					Load（下）						QuickColorPicker_0（左）			QuickColorPicker_0（右）	0:
		{OperationTypeEnum.Quit,		OperationTypeEnum.Load,			OperationTypeEnum.QuickColorPicker_0,	OperationTypeEnum.QuickColorPicker_0},
		//File（上）					Pen（下）						QuickColorPicker_0（左）			QuickColorPicker_0（右）	1:
		{OperationTypeEnum.File,		OperationTypeEnum.Pen,			OperationTypeEnum.QuickColorPicker_0,	OperationTypeEnum.QuickColorPicker_0},
		//Load（上）					Thickness（下）					QuickColorPicker_2（左）			Line（右）						2:
		{OperationTypeEnum.Load,		OperationTypeEnum.Thickness,	OperationTypeEnum.QuickColorPicker_2,	OperationTypeEnum.Line},
		//Load（上）					Thickness（下）					Pen（左）						Circle（右）				3:
		{OperationTypeEnum.Load,		OperationTypeEnum.Thickness,	OperationTypeEnum.Pen,			OperationTypeEnum.Circle},
		//Load（上）					Thickness（下）					Line（左）						Rectangle（右）			4:
		{OperationTypeEnum.Load,		OperationTypeEnum.Thickness,	OperationTypeEnum.Line,			OperationTypeEnum.Rectangle},
		//Load（上）					Thickness（下）					Circle（左）						QuickColorPicker_2（右）	5:
		{OperationTypeEnum.Load,		OperationTypeEnum.Thickness,	OperationTypeEnum.Circle,		OperationTypeEnum.QuickColorPicker_2},
		//Pen（上）					Transparent（下）				Invalid（左）					Invalid（右）						6:
		{OperationTypeEnum.Pen,		OperationTypeEnum.Transparent,	OperationTypeEnum.Unknown,			OperationTypeEnum.Unknown},
		//Thickness（上）				ColorPicker_HSV（下）				QuickColorPicker_3（左）			Color（右）					7:
		{OperationTypeEnum.Thickness,	OperationTypeEnum.ColorPicker_HSV,		OperationTypeEnum.QuickColorPicker_3,	OperationTypeEnum.Color},
		//Thickness（上）				ColorPicker_HSV（下）				Transparent（左）				QuickColorPicker_3（右）	8:
		{OperationTypeEnum.Thickness,	OperationTypeEnum.ColorPicker_HSV,		OperationTypeEnum.Transparent,	OperationTypeEnum.QuickColorPicker_3},
		//Invalid（上）				Invalid（下）						Invalid（左）					Invalid（右）						9:
		{OperationTypeEnum.Unknown,		OperationTypeEnum.Unknown,			OperationTypeEnum.Unknown,			OperationTypeEnum.Unknown},
		//Invalid（上）				Invalid（下）						Invalid（左）					Invalid（右）						10:
		{OperationTypeEnum.Unknown,		OperationTypeEnum.Unknown,			OperationTypeEnum.Unknown,			OperationTypeEnum.Unknown},
		/*-*/
		//Invalid（上）				Invalid（下）						Invalid（左）					Invalid（右）						11:
		{OperationTypeEnum.Unknown,		OperationTypeEnum.Unknown,			OperationTypeEnum.Unknown,			OperationTypeEnum.Unknown},
		//Invalid（上）				Invalid（下）						Invalid（左）					Invalid（右）						12:
		{OperationTypeEnum.Unknown,		OperationTypeEnum.Unknown,			OperationTypeEnum.Unknown,			OperationTypeEnum.Unknown},
		/*-*/
		//ColorPicker_B（上）				Quit（下）						Invalid（左）					Invalid（右）						13:
		{OperationTypeEnum.ColorPicker_B,	OperationTypeEnum.Quit,			OperationTypeEnum.Unknown,			OperationTypeEnum.Unknown},
		//Scale（上）					File（下）						QuickColorPicker_11（左）			QuickColorPicker_11（右）	14:
		{OperationTypeEnum.Scale,		OperationTypeEnum.File,			OperationTypeEnum.QuickColorPicker_11,OperationTypeEnum.QuickColorPicker_11},
		//QuickColorPicker_11（上）			QuickColorPicker_1（下）			Load（左）						Load（右）					15:
		{OperationTypeEnum.QuickColorPicker_11,	OperationTypeEnum.QuickColorPicker_1,	OperationTypeEnum.Load,			OperationTypeEnum.Load},
		//QuickColorPicker_0（上）			QuickColorPicker_2（下）			Rectangle（左）					Pen（右）					16:
		{OperationTypeEnum.QuickColorPicker_0,	OperationTypeEnum.QuickColorPicker_2,	OperationTypeEnum.Rectangle,	OperationTypeEnum.Pen},
		//QuickColorPicker_1（上）			QuickColorPicker_3（下）			Rectangle（左）					Pen（右）					17:
		{OperationTypeEnum.QuickColorPicker_1,	OperationTypeEnum.QuickColorPicker_3,	OperationTypeEnum.Rectangle,	OperationTypeEnum.Pen},
		//QuickColorPicker_2（上）			QuickColorPicker_4（下）			Color（左）						Transparent（右）				18:
		{OperationTypeEnum.QuickColorPicker_2,	OperationTypeEnum.QuickColorPicker_4,	OperationTypeEnum.Color,		OperationTypeEnum.Transparent},
		//QuickColorPicker_3（上）			QuickColorPicker_5（下）			Color（左）						Transparent（右）				19:
		{OperationTypeEnum.QuickColorPicker_3,	OperationTypeEnum.QuickColorPicker_5,	OperationTypeEnum.Color,		OperationTypeEnum.Transparent},
		//QuickColorPicker_4（上）			QuickColorPicker_6（下）			ColorPicker_HSV（左）				ColorPicker_HSV（右）			20:
		{OperationTypeEnum.QuickColorPicker_4,	OperationTypeEnum.QuickColorPicker_6,	OperationTypeEnum.ColorPicker_HSV,	OperationTypeEnum.ColorPicker_HSV},
		//QuickColorPicker_5（上）			QuickColorPicker_7（下）			ColorPicker_HSV（左）				ColorPicker_HSV（右）			21:
		{OperationTypeEnum.QuickColorPicker_5,	OperationTypeEnum.QuickColorPicker_7,	OperationTypeEnum.ColorPicker_HSV,	OperationTypeEnum.ColorPicker_HSV},
		//QuickColorPicker_6（上）			QuickColorPicker_8（下）			ColorPicker_HSV（左）				ColorPicker_HSV（右）			22:
		{OperationTypeEnum.QuickColorPicker_6,	OperationTypeEnum.QuickColorPicker_8,	OperationTypeEnum.ColorPicker_HSV,	OperationTypeEnum.ColorPicker_HSV},
		//QuickColorPicker_7（上）			QuickColorPicker_9（下）			ColorPicker_HSV（左）				ColorPicker_HSV（右）			23:
		{OperationTypeEnum.QuickColorPicker_7,	OperationTypeEnum.QuickColorPicker_9,	OperationTypeEnum.ColorPicker_HSV,	OperationTypeEnum.ColorPicker_HSV},
		//QuickColorPicker_8（上）			QuickColorPicker_10（下）		ColorPicker_HSV（左）				ColorPicker_HSV（右）			24:
		{OperationTypeEnum.QuickColorPicker_8,	OperationTypeEnum.QuickColorPicker_10,	OperationTypeEnum.ColorPicker_HSV,	OperationTypeEnum.ColorPicker_HSV},
		//QuickColorPicker_9（上）			QuickColorPicker_11（下）			Scale（左）						Scale（右）					25:
		{OperationTypeEnum.QuickColorPicker_9,	OperationTypeEnum.QuickColorPicker_11,	OperationTypeEnum.Scale,		OperationTypeEnum.Scale},
		//QuickColorPicker_10（上）			QuickColorPicker_0（下）			Quit（左）						Quit（右）					26:
		{OperationTypeEnum.QuickColorPicker_10,	OperationTypeEnum.QuickColorPicker_0,	OperationTypeEnum.Quit,			OperationTypeEnum.Quit},
	};
	
	/// <summary>
	/// Child paths under this object, resolved with transform.Find in Awake; entry i fills
	/// m_Operation[i], so reordering the entries breaks every cast between the enum and an index. A
	/// missing path makes Find return null, and the following GetComponent call then throws.
	/// </summary>
	readonly string[] ObjectName = new string[]{
		"File" , "Load",																							//0〜1
		"DrawTool/Pen",  "DrawTool/Line", "DrawTool/Circle", "DrawTool/Rectangle",	//2〜5
		"Thickness",	 "ColorType/Transparent", "ColorType/Color",					//6〜8
		"ColorPicker/SV", "ColorPicker/R", "ColorPicker/G", "ColorPicker/B",		//9〜12
		"Scale", "Quit",																//13〜14
		"QuickColorPicker/ColorPicker/0", "QuickColorPicker/ColorPicker/1",		//15〜16
		"QuickColorPicker/ColorPicker/2", "QuickColorPicker/ColorPicker/3",		//17〜18
		"QuickColorPicker/ColorPicker/4", "QuickColorPicker/ColorPicker/5",		//19〜20
		"QuickColorPicker/ColorPicker/6", "QuickColorPicker/ColorPicker/7",		//21〜22
		"QuickColorPicker/ColorPicker/8", "QuickColorPicker/ColorPicker/9",		//23〜24
		"QuickColorPicker/ColorPicker/10", "QuickColorPicker/ColorPicker/11",		//25〜26
	};
	
	/// <summary>
	/// One operation per ObjectName entry; the size 27 is repeated in Awake's loop and has to match
	/// both arrays.
	/// </summary>
	Pnt_Operation[] m_Operation = new Pnt_Operation[27];
	

		
	
	/*----------------------------*/
	/* プロパティ						*/
	/*----------------------------*/	
	public Pnt_ColorPicker colorPicker{
		get{
			return m_ColorPicker;
		}
	}
	
	public Pnt_OperationQuickPickerColor quickPickerColorSelectMode {
		get {
			return m_QuickPickerColorSelectMode;
		}
		// Setting a non-null value jumps the cursor to the HSV picker cell. Setting null ends the
		// mode and restores the cursor from the stored field, which is why the field is only
		// written at the end.
		set{
			if(value != null){
				//カラーを変更
				m_Operation[(int)m_OperationType].OnDeselect();
				m_OperationType = OperationTypeEnum.ColorPicker_HSV;
				m_Operation[(int)m_OperationType].OnSelect();
			}
			else{
				//クイックモードに戻す
				m_Operation[(int)m_OperationType].OnDeselect();
				// IndexOf still sees the previous field value. For example, if QuickColorPicker_4
				// started the mode, its slot 19 becomes the cursor again. That value has to be one
				// of m_Operation's entries, because -1 cannot index the array.
				m_OperationType = (OperationTypeEnum)(this.m_Operation.ToList().IndexOf(m_QuickPickerColorSelectMode));
				m_Operation[(int)m_OperationType].OnSelect();
			}
			//変更
			m_QuickPickerColorSelectMode = value;
		}
	}
	
	public OperationTypeEnum currentType{get{return m_OperationType;}}
	
	public Pnt_Operation currentOperation{get{return m_Operation[(int)m_OperationType];}}
	
	/// <summary>
	/// Passes the value straight to the PartsType component found in Awake, so it cannot be set
	/// before Awake has run.
	/// </summary>
	public PartsTypeEnum partsType{set{m_PartsType.type = value;}}
		
		
	/*----------------------------*/
	/* メソッド						*/
	/*----------------------------*/
	static Pnt_PaintOperation s_Inst;
	/// <summary>
	/// Returns the instance registered by the latest Awake, or null before any Awake has run.
	/// </summary>
	public static Pnt_PaintOperation GetInst(){
		return s_Inst;
	}

	
    /// <summary>
    /// Registers the singleton, then binds the 27 operations by child path. It also subscribes each
    /// operation's OnColorChange to the picker's onColorChanged event, so whatever the picker
    /// raises there reaches every operation. Start relies on m_Operation being filled here.
    /// </summary>
    void Awake(){
		//インスタンス登録
		s_Inst = this;
		
		
		//「ColorPicker」取得
		this.m_ColorPicker = this.GetComponentInChildren<Pnt_ColorPicker>();
		
		
		//オペレーション取得
		for(int i = 0 ; i < 27 ; ++i){
			m_Operation[i] = transform.Find(ObjectName[i]).GetComponent<Pnt_Operation>();
			
			//リスナー登録
			m_ColorPicker.onColorChanged.AddListener(this.m_Operation[i].OnColorChange);
		}
		
		
		//「パーツ表示」取得
		this.m_PartsType = transform.Find("PartsType").GetComponent<Pnt_PartsType>();
    }

	
	// Use this for initialization
	void Start () {
		//初期選択状態
		m_OperationType = OperationTypeEnum.File;
		// The starting cursor is File; no OnDeselect comes first, because nothing has been
		// selected yet.
		m_Operation[(int)m_OperationType].OnSelect();
		
		//手前はDrawTool続き
		DrawToolTypeEnum drawToolType = Pnt_PaintToolGlobal.GetInst().workData.drawToolType;
		// Restores the saved draw tool from the global work data; each of the four tool operations
		// is flagged active only if drawToolType names it.
		transform.Find(ObjectName[2]).GetComponent<Pnt_OperationPen>().active = (drawToolType == DrawToolTypeEnum.Pen);
		transform.Find(ObjectName[3]).GetComponent<Pnt_OperationLine>().active = (drawToolType == DrawToolTypeEnum.Line);
		transform.Find(ObjectName[4]).GetComponent<Pnt_OperationCircle>().active = (drawToolType == DrawToolTypeEnum.Circle);
		transform.Find(ObjectName[5]).GetComponent<Pnt_OperationRectangle>().active = (drawToolType == DrawToolTypeEnum.Rectangle);
		
		//手前はColorType続き
		ColorTypeEnum colorTtype = Pnt_PaintToolGlobal.GetInst().workData.colorType;
		// Same for the color type: Transparent or Color is flagged active according to the saved
		// colorType.
		transform.Find(ObjectName[7]).GetComponent<Pnt_OperationTransparent>().active = (colorTtype == ColorTypeEnum.Transparent);
		transform.Find(ObjectName[8]).GetComponent<Pnt_OperationColor>().active = (colorTtype == ColorTypeEnum.Color);

		
		//手前はColor続き
		m_ColorPicker.color = Pnt_PaintToolGlobal.GetInst().workData.color;
	}

	// Update is called once per frame
	void Update () {
		//フェード処理
		if(!Fade.GetInst().IsFadeFinish()){
			// While the fade is unfinished the whole frame is skipped, including the OnUpdate pass
			// at the end.
			return;
		}
		
		//「ファイルメニュー」といった各モードメニュー処理
		if(Pnt_FileMenu.GetInst().UpdateMenu()) return;
		// The file menu, load menu and exit window are asked in that order; the first one that
		// returns true takes the frame, and cursor handling and OnUpdate are skipped.
		if(Pnt_LoadMenu.GetInst().UpdateMenu()) return;
		if(Pnt_ExitWindow.GetInst().UpdateInput()) return;
		
		
		
		// Push flags of both pad ports combined with OR, so a press on either port counts; only
		// the Dir_R test in the quick-mode HSV branch reads it.
		PadBtnEnum pushBtnFlg = (GamePadMan.padPush[0] | GamePadMan.padPush[1]);
		// Cursor moves and color edits only happen while none of the three menus is shown; a shown
		// menu that did not take the frame still lets the OnUpdate pass below run.
		if(Pnt_FileMenu.GetInst().GetActive() == false && Pnt_LoadMenu.GetInst().GetActive() == false && Pnt_ExitWindow.GetInst().GetActive() == false){
			//クイックカラー選択中の場合
			if(quickPickerColorSelectMode != null){
				//「カラー変更」にカーソルがある場合
				if(this.m_OperationType == OperationTypeEnum.ColorPicker_HSV){
					//マウス処理
					Vector2 vecTmp = Vector2.zero;
					// Only quick mode reads the mouse here: each unit of mouse delta adds 0.1 to S
					// from X and to V from Y, so a delta of 0.5 adds 0.05.
					vecTmp.x = Input.GetAxis("Mouse X");
					vecTmp.y = Input.GetAxis("Mouse Y");
					this.colorPicker.S += (vecTmp.x / 10.0f);
					this.colorPicker.V += (vecTmp.y / 10.0f);
					
					
					//パッド処理
					vecTmp = Vector2.zero;						
					// Pad axes change S and V at a tenth of the mouse rate: a full deflection of
					// 1.0 adds 0.01 per frame, so 100 frames move a value by 1.0.
					vecTmp.x = GamePadMan.GetAxis(PadPort.Any, ButtonAct.ChangeColor_H);
					vecTmp.y = GamePadMan.GetAxis(PadPort.Any, ButtonAct.ChangeColor_V);
					//カーソル処理
					if(vecTmp != Vector2.zero){
						this.colorPicker.S += (vecTmp.x / 100.0f);
						this.colorPicker.V += (vecTmp.y / 100.0f);
					}
					else{
						vecTmp = Vector2.zero;						
						// With no axis input, up or down shifts H by 0.01 on each frame the button
						// query is true; up wins if both are pressed.
						if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorUp)){
							vecTmp.y = 1.0f;
						}else if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorDown)){
							vecTmp.y = -1.0f;
						}
						this.colorPicker.H += (vecTmp.y / 100.0f);
						
						// In quick mode the only way out of the HSV cell is right to R. Up and
						// down are taken by H and left has no handler, so the cursor cannot reach
						// the rest of the panel.
						if((pushBtnFlg & PadBtnEnum.Dir_R) != 0){
							m_Operation[(int)m_OperationType].OnDeselect();
							m_OperationType = OperationTypeEnum.ColorPicker_R;
							m_Operation[(int)m_OperationType].OnSelect();
						}
					}
				}
				else if(this.m_OperationType == OperationTypeEnum.ColorPicker_R){			
					// The R, G and B cells change their own channel by 0.01 per frame with left or
					// right, and use up or down to step between the picker cells.
					Vector2 vecTmp = Vector2.zero;
					if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorLeft)){
						vecTmp.x = -1.0f;
					}else if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorRight)){
						vecTmp.x = 1.0f;
					}
					this.colorPicker.R += (vecTmp.x / 100.0f);
					
					//Ｙ座標処理
					if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){
						m_Operation[(int)m_OperationType].OnDeselect();
						m_OperationType = OperationTypeEnum.ColorPicker_HSV;
						m_Operation[(int)m_OperationType].OnSelect();
					}
					else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)){
						m_Operation[(int)m_OperationType].OnDeselect();
						m_OperationType = OperationTypeEnum.ColorPicker_G;
						m_Operation[(int)m_OperationType].OnSelect();
					}
				}
				
				//*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*
				else if(this.m_OperationType == OperationTypeEnum.ColorPicker_G){
					Vector2 vecTmp = Vector2.zero;
					if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorLeft)){
						vecTmp.x = -1.0f;
					}else if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorRight)){
						vecTmp.x = 1.0f;
					}
					this.colorPicker.G += (vecTmp.x / 100.0f);
					
					//Ｙ座標処理
					if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){
						m_Operation[(int)m_OperationType].OnDeselect();
						m_OperationType = OperationTypeEnum.ColorPicker_R;
						m_Operation[(int)m_OperationType].OnSelect();
					}
					else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)){
						m_Operation[(int)m_OperationType].OnDeselect();
						m_OperationType = OperationTypeEnum.ColorPicker_B;
						m_Operation[(int)m_OperationType].OnSelect();
					}
				}
				
				
				//*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*
				else if(this.m_OperationType == OperationTypeEnum.ColorPicker_B){
					// In quick mode B has no down move, so the cursor stays within HSV, R, G and B
					// until the mode is ended through the setter.
					Vector2 vecTmp = Vector2.zero;
					if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorLeft)){
						vecTmp.x = -1.0f;
					}else if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorRight)){
						vecTmp.x = 1.0f;
					}
					this.colorPicker.B += (vecTmp.x / 100.0f);
					
					//Ｙ座標処理
					if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){
						m_Operation[(int)m_OperationType].OnDeselect();
						m_OperationType = OperationTypeEnum.ColorPicker_G;
						m_Operation[(int)m_OperationType].OnSelect();
					}
				}
			}
			else{
				//「カラーピッカー」にカーソルがある場合
				if(this.m_OperationType == OperationTypeEnum.ColorPicker_HSV){
					// Outside quick mode the mouse is not read; only pad axes or the H buttons
					// edit the color, and left or right leave the cell for Transparent or R.
					Vector2 vecTmp = Vector2.zero;						
					vecTmp.x = GamePadMan.GetAxis(PadPort.Any, ButtonAct.ChangeColor_H);
					vecTmp.y = GamePadMan.GetAxis(PadPort.Any, ButtonAct.ChangeColor_V);
					//カーソル処理
					if(vecTmp != Vector2.zero){
						this.colorPicker.S += (vecTmp.x / 100.0f);
						this.colorPicker.V += (vecTmp.y / 100.0f);
					}
					else{
						vecTmp = Vector2.zero;						
						if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorUp)){
							vecTmp.y = 1.0f;
						}else if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorDown)){
							vecTmp.y = -1.0f;
						}
						this.colorPicker.H += (vecTmp.y / 100.0f);
						
						//X座標処理
						if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)){
							m_Operation[(int)m_OperationType].OnDeselect();
							m_OperationType = OperationTypeEnum.Transparent;
							m_Operation[(int)m_OperationType].OnSelect();
						}
						else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight)){
							m_Operation[(int)m_OperationType].OnDeselect();
							m_OperationType = OperationTypeEnum.ColorPicker_R;
							m_Operation[(int)m_OperationType].OnSelect();
						}
					}
				}else if(this.m_OperationType == OperationTypeEnum.ColorPicker_R){
					Vector2 vecTmp = Vector2.zero;
					if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorLeft)){
						vecTmp.x = -1.0f;
					}else if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorRight)){
						vecTmp.x = 1.0f;
					}
					this.colorPicker.R += (vecTmp.x / 100.0f);
					
					//Ｙ座標処理
					if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){
						m_Operation[(int)m_OperationType].OnDeselect();
						m_OperationType = OperationTypeEnum.ColorPicker_HSV;
						m_Operation[(int)m_OperationType].OnSelect();
					}
					else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)){
						m_Operation[(int)m_OperationType].OnDeselect();
						m_OperationType = OperationTypeEnum.ColorPicker_G;
						m_Operation[(int)m_OperationType].OnSelect();
					}
				}
				
				
				//*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*
				else if(this.m_OperationType == OperationTypeEnum.ColorPicker_G){
					Vector2 vecTmp = Vector2.zero;
					if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorLeft)){
						vecTmp.x = -1.0f;
					}else if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorRight)){
						vecTmp.x = 1.0f;
					}
					this.colorPicker.G += (vecTmp.x / 100.0f);
					
					//Ｙ座標処理
					if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){
						m_Operation[(int)m_OperationType].OnDeselect();
						m_OperationType = OperationTypeEnum.ColorPicker_R;
						m_Operation[(int)m_OperationType].OnSelect();
					}
					else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)){
						m_Operation[(int)m_OperationType].OnDeselect();
						m_OperationType = OperationTypeEnum.ColorPicker_B;
						m_Operation[(int)m_OperationType].OnSelect();
					}
				}
				
				
				//*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*
				else if(this.m_OperationType == OperationTypeEnum.ColorPicker_B){
					Vector2 vecTmp = Vector2.zero;
					if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorLeft)){
						vecTmp.x = -1.0f;
					}else if(GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorRight)){
						vecTmp.x = 1.0f;
					}
					this.colorPicker.B += (vecTmp.x / 100.0f);
					
					//Ｙ座標処理
					if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){
						m_Operation[(int)m_OperationType].OnDeselect();
						m_OperationType = OperationTypeEnum.ColorPicker_G;
						m_Operation[(int)m_OperationType].OnSelect();
					}
					else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)){
						// Outside quick mode B continues down to Scale, which matches row 13 of
						// the table, whose up target is ColorPicker_B.
						m_Operation[(int)m_OperationType].OnDeselect();
						m_OperationType = OperationTypeEnum.Scale;
						m_Operation[(int)m_OperationType].OnSelect();
					}
				}
				
				
				//*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*
				//それ以外にカーソルがある場合
				else{
					// Only one direction is handled per frame, checked in the order up, down,
					// left, right. A target of Unknown skips both the move and the deselect/select
					// calls.
					if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){
						if(this.CursorMoveTbl[(int)m_OperationType, 0] != OperationTypeEnum.Unknown){
							m_Operation[(int)m_OperationType].OnDeselect();
							m_OperationType = this.CursorMoveTbl[(int)m_OperationType, 0];
							m_Operation[(int)m_OperationType].OnSelect();									
						}
					}else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)){
						if(this.CursorMoveTbl[(int)m_OperationType, 1] != OperationTypeEnum.Unknown){
							m_Operation[(int)m_OperationType].OnDeselect();
							m_OperationType = this.CursorMoveTbl[(int)m_OperationType, 1];
							m_Operation[(int)m_OperationType].OnSelect();									
						}
					}else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)){
						if(this.CursorMoveTbl[(int)m_OperationType, 2] != OperationTypeEnum.Unknown){
							m_Operation[(int)m_OperationType].OnDeselect();
							m_OperationType = this.CursorMoveTbl[(int)m_OperationType, 2];
							m_Operation[(int)m_OperationType].OnSelect();									
						}
					}else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight)){
						if(this.CursorMoveTbl[(int)m_OperationType, 3] != OperationTypeEnum.Unknown){
							m_Operation[(int)m_OperationType].OnDeselect();
							m_OperationType = this.CursorMoveTbl[(int)m_OperationType, 3];
							m_Operation[(int)m_OperationType].OnSelect();
						}
					}
					
					
					// Confirm is read after the move, so if both happen in one frame, the newly
					// reached operation is the one decided. Confirm is only checked here, so the
					// picker cells and quick mode never decide from the pad.
					if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)){
						//OnDecide処理
						m_Operation[(int)m_OperationType].OnDecide();

						
						//他のオペレーションに「OnDecideOther通知」
						IEnumerable<Pnt_Operation> elements = from x in m_Operation where x != m_Operation[(int)m_OperationType] select x;
						// The where clause is evaluated lazily inside this loop and reads
						// m_OperationType for each element. The current operation is excluded by
						// reference, and every other slot gets the current type.
						foreach(Pnt_Operation operation in elements){
							operation.OnDecideOther(this.m_OperationType);
						}
					}
				}
			}
		}
		
		//全オペレーションのOnUpdate更新
		foreach(Pnt_Operation operation in m_Operation){
			// Runs for all 27 operations on every frame that gets past the fade and menu checks,
			// whether or not the cursor moved or quick mode is on.
			operation.OnUpdate();
		}
	}
	
	

	
	/// <summary>
	/// Lets an operation move the cursor onto itself; it is ignored in quick mode, so the cursor
	/// stays in the picker. op has to be one of the 27 stored operations, since its index in
	/// m_Operation becomes the new cursor type.
	/// </summary>
	public void NotifySelect(Pnt_Operation op){
		//カラー選択中は何もしない
		if(quickPickerColorSelectMode != null) return;
		
		//現在のモードディアクティブ
		m_Operation[(int)m_OperationType].OnDeselect();
		
		
		m_OperationType = (OperationTypeEnum)(this.m_Operation.ToList().IndexOf(op));
		
		//適用するモードアクティブ
		m_Operation[(int)m_OperationType].OnSelect();
	}
	
	
	/// <summary>
	/// Deselects op's slot without moving the cursor, so m_OperationType can still point at an
	/// operation that has been deselected; this is also ignored in quick mode.
	/// </summary>
	public void NotifyDeselect(Pnt_Operation op){
		//カラー選択中は何もしない
		if(quickPickerColorSelectMode != null) return;
		
		
		OperationTypeEnum type = (OperationTypeEnum)(this.m_Operation.ToList().IndexOf(op));
		m_Operation[(int)type].OnDeselect();
	}
	
	/// <summary>
	/// Decides op and notifies every other operation, without moving the cursor and without the
	/// quick-mode check the select methods have. The others get m_OperationType, the cursor's type,
	/// which equals op's type only when op holds the cursor.
	/// </summary>
	public void NotifyDecide(Pnt_Operation op){
		OperationTypeEnum type = (OperationTypeEnum)(this.m_Operation.ToList().IndexOf(op));
		
		
		//決定の処理を行った対象に「OnDecide通知（ループを終了するため、対象先のNotifyDecide(Pnt_Operation op)は呼び出さない）
		m_Operation[(int)type].OnDecide();

		
		
		//他のオペレーションに「OnDecideOther通知」
		IEnumerable<Pnt_Operation> elements = from x in m_Operation where x != m_Operation[(int)type] select x;
		foreach(Pnt_Operation operation in elements){
			operation.OnDecideOther(this.m_OperationType);
		}
	}
	
	
	/// <summary>
	/// Works like the other overload but takes the enum, and the others are told type itself; the
	/// cursor does not change and there is no quick-mode check.
	/// </summary>
	public void NotifyDecide(OperationTypeEnum type){
		//決定の処理を行った対象に「OnDecide通知（ループを終了するため、対象先のNotifyDecide(Pnt_Operation op)は呼び出さない）
		m_Operation[(int)type].OnDecide();

		
		
		//他のオペレーションに「OnDecideOther通知」
		IEnumerable<Pnt_Operation> elements = from x in m_Operation where x != m_Operation[(int)type] select x;
		foreach(Pnt_Operation operation in elements){
			operation.OnDecideOther(type);
		}
	}
}



} //PaintTool.Paint
