/*
 * Lets the player step through costume numbers with left and right arrows, by pad or mouse, and
 * then confirm or cancel. The caller calls SetCostumeNum before SetSelectCostume, which clamps to
 * that count, and then polls flg_Active. Once flg_Active is false, result_num holds the choice and
 * flg_Cancel tells whether the player cancelled. Every frame the arrows drift outward in a loop,
 * and after a move one arrow briefly shows a pressed texture.
 */
using UnityEngine;

public class Dialog_SelectCostume : MonoBehaviour {
	private Ngui_Lib ngui;					// [NGUI]
	/// <summary>
	/// Pad input is read only from this port; mouse input isn't limited by it.
	/// </summary>
	PadPort			padPort = PadPort.Any;
	public bool		flg_Active = false;			// アクティブフラグ
	public bool		flg_Cancel = false;			// キャンセルフラグ
	public int		result_num = 0;
	// 内部変数
	private GameObject	Obj_Base;
	private GameObject[]	Obj_Cursor;			// カーソルオブジェクト
	private Vector3[]	base_pos;			// カーソル基準座標
	private float		move_time;			// カーソル移動時間
	private int		select_num;	// 選択中のコスチュームNo
	private int		valid_max;
	
	/// <summary>
	/// Time left on the pressed-arrow texture, 0.15 seconds after each move.
	/// </summary>
	private float		change_time;
	
	// ========================================
	// [初期化関数]
	// ========================================
	private void Awake () {
		Obj_Base = transform.Find("BasePlane").gameObject;
		string[] CursorName ={ "Left", "Right" };
		Obj_Cursor = new GameObject[CursorName.Length];
		base_pos = new Vector3[CursorName.Length];
		for ( int k = 0; k < Obj_Cursor.Length; ++k ) {
			Obj_Cursor[k] = transform.Find("BasePlane/" + CursorName[k]).gameObject;
			// The collider lets the mouse hit test find the arrows.
			Ngui_Lib.AddBoxCollider( Obj_Cursor[k], -30.0f );
			base_pos[k] = Obj_Cursor[k].transform.localPosition;
		}
		flg_Active = true;
		
		ngui = Menu_ResourceManager.Get_Ngui();
	}
	/// <summary>
	/// Pad設定
	/// </summary>
	public void SetPadPort( PadPort pad ) {
		padPort = pad;
	}
	
	/// <summary>
	/// Position設定
	/// </summary>
	public void Position( Vector3 pos ) {
		Obj_Base.transform.localPosition = pos;
	}
	public void SetCostumeNum( int cos_num ) {
		valid_max = cos_num;
	}
	public void SetSelectCostume( int cos_no ) {
		select_num = cos_no;
		// Example: valid_max 3 and cos_no 5 clamp to 2; with valid_max 0 the first clamp gives -1
		// and the second raises it to 0.
		if ( select_num >= valid_max ) select_num = valid_max-1;
		if ( select_num < 0 ) select_num = 0;
		
		ChangeCurosr_State( 2 );
		
		result_num = select_num;
		
		CurosrActive();
	}
	// =========================================
	// 矢印を表示／非表示を切り替える
	// =========================================
	private void CurosrActive() {
		// With a single costume, result_num is both 0 and the last index; the second test runs
		// later and wins, leaving only the left arrow shown.
		Obj_Cursor[0].SetActive(true);
		Obj_Cursor[1].SetActive(true);
		if ( result_num==0 ) {
			Obj_Cursor[0].SetActive(false);
			Obj_Cursor[1].SetActive(true);
		}
		if ( result_num==valid_max-1 ) {
			Obj_Cursor[0].SetActive(true);
			Obj_Cursor[1].SetActive(false);
		}
	}
	
	/// <summary>
	/// カーソルアニメーション設定
	/// </summary>
	void CurosrMove() {
		// move_time rises by 8 per second and resets once past 4, so each arrow slides up to 4
		// units outward and jumps back about every half second.
		move_time += (Time.deltaTime*8);
		ChangeCurosr_State(0);
		for ( int k = 0; k < 2; ++k ) {
			Vector3 Move_Pos = base_pos[k];
			if ( k == 0 ) {
				Move_Pos.x -= move_time;
			} else {
				Move_Pos.x += move_time;
			}
			Obj_Cursor[k].transform.localPosition = Move_Pos;
		}
		if ( move_time > 4.0f ) move_time = 0;
	}
	
	/// <summary>
	/// カーソル左に移動処理
	/// </summary>
	void Input_Left() {
		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
		--select_num;
		// Stops at 0; there is no wrap to the last costume.
		if ( select_num < 0 ) select_num = 0;
		ChangeCurosr_State(1);
		
		result_num = select_num;
		
		CurosrActive();
	}
	
	/// <summary>
	/// カーソル右に移動処理
	/// </summary>
	void Input_Right() {
		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
		++select_num;
		if ( select_num == valid_max ) select_num = valid_max-1;
		ChangeCurosr_State(2);
		
		result_num = select_num;
		CurosrActive();
	}
	
	/// <summary>
	/// 入力判定
	/// </summary>
	void UserInput() {
		// Pad input takes priority; the mouse is read only on a frame with no pad action.
		if ( GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft) ) {
			Input_Left();
			return ;
		} else if ( GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight) ) {
			Input_Right();
			return ;
		} else if ( GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			flg_Active = false;
			return ;
		}else if ( GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			flg_Active = false;
			flg_Cancel = true;
			return ;
		}
		
		Mouse_INput();
	}
	
	
	void Mouse_INput() {
		// A right click cancels wherever the pointer is.
		if ( Input.GetMouseButtonDown(1) ) {
			flg_Active = false;
			flg_Cancel = true;
			return ;
		}
		
		Menu_MouseInput.Check_HitObject();
		for ( int k = 0; k < Obj_Cursor.Length; ++k ) {
			// Hovering re-applies the pressed texture every frame, holding it while the pointer
			// stays on an arrow.
			if ( Obj_Cursor[k] == Menu_MouseInput.GetHiTObject() ) {
				if ( k == 0 ) {
					ChangeCurosr_State(1);
				} else {
					ChangeCurosr_State(2);
				}
				if ( Input.GetMouseButtonDown(0) ) {
					if ( k == 0 ) {
						Input_Left();
						return;
					} else {
						Input_Right();
						return ;
					}
				}
				
			}
		}
		
		// A left click anywhere off the arrows confirms the current costume.
		if ( Input.GetMouseButtonDown(0) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			flg_Active = false;
			return ;
		}
		
	}
	
	/// <summary>
	/// Type 1 or 2 swaps the left or right arrow to its off texture for 0.15 seconds. Type 0 is
	/// called each frame; it counts down and then restores both on textures.
	/// </summary>
	void ChangeCurosr_State( int type = 0 ) {
		if ( type == 0 ) {
			if ( change_time > 0.0f ) {
				change_time -= Time.deltaTime;
				if ( change_time < 0.0f ) {
					change_time = 0.0f;
					ngui.changeTexture( Obj_Cursor[0], "button_Left_on" );
					ngui.changeTexture( Obj_Cursor[1], "button_Right_on" );
				}
			}
		} else {
			change_time = 0.15f;
			
			if ( type == 1 ) {
				ngui.changeTexture( Obj_Cursor[0], "button_Left_off" );
			} else {
				ngui.changeTexture( Obj_Cursor[1], "button_Right_off" );
			}
		}
	}
	
	
	// ========================================
	// [開始関数]
	// ========================================
	private void Start () {
		move_time = 0.0f;
		CurosrActive();
	}
	
	// ========================================
	// [更新関数]
	// ========================================
	private void Update() {
		// The arrows keep animating after the dialog becomes inactive, but input stops.
		CurosrMove();
		if ( flg_Active ) UserInput();
	}
}
