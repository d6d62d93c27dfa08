/*
 * A single-button dialog that fades its base plane in, waits for a pad confirm or cancel press or
 * a left click on the OK button, pauses briefly, fades out, then destroys its child objects.
 * Update steps a counter Seq through 0 to 5, and Update_AlphaAnim serves both fades through the
 * shared Plane_alpha value. Callers poll flg_Select to learn that input arrived and flg_Active to
 * learn that the dialog has torn itself down. Awake caches the child objects and the widget
 * widths, and Start fetches the ngui helper that the input handlers need to swap the button
 * texture.
 */
using UnityEngine;

public class Dialog_OK : MonoBehaviour
{
	[SerializeField]
	UILabel btn_text = null;
	[SerializeField]
	UIWidget[] _ui_obj_list = null;

	public bool flg_Select;			//	選択が行われたら true

	public bool flg_Active;			//	ダイアログが解放されたら true
	Ngui_Lib ngui;

	GameObject Obj_Base_Plane;
	GameObject Obj_Button_Ok;

	float Plane_alpha = 0;

	bool flg_DisableButton = false;		//	ボタンを無効状態にフラグ
	/// <summary>
	/// Widths of _ui_obj_list captured in Awake, so repeated ChangeWidth calls always scale from
	/// the original sizes rather than compounding.
	/// </summary>
	int[] _base_width;

	PadPort padPort = PadPort.Any;

	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	void Awake()
	{
		// Both lookups assume the prefab has these children; Find returns null otherwise and
		// .gameObject then throws.
		Obj_Base_Plane	= this.transform.Find( "BasePlane" ).gameObject;
		Obj_Button_Ok	= this.transform.Find( "BasePlane/Button_OK" ).gameObject;

		if( btn_text == null ){
		}
		
		// Gives the OK button a collider so the mouse hit test in Mouse_Input can find it.
		Ngui_Lib.AddBoxCollider( Obj_Button_Ok , -30 );
		
		//	ダイアログは画面内にいる状態にする
		flg_Active               = true;

		//　位置調整用のサイズ指定があった場合、サイズの記録を取っておく
		if(_ui_obj_list != null) {
			_base_width	= new int[_ui_obj_list.Length];
			for(int i=0; i<_ui_obj_list.Length; i++) {
				_base_width[i] = _ui_obj_list[i].width;
			}
		}
	}


	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	void Start( )
	{
		// Must be set before Seq reaches 1, because both input handlers call ngui.changeTexture.
		ngui = Menu_ResourceManager.Get_Ngui();

		//	透過はオフの状態にする
		Update_AlphaAnim( false );

		//	ボタンのテクスチャは白枠無しに
		ngui.changeTexture( Obj_Button_Ok , "dialog_button_02" );
	}


	/// <summary>
	/// 操作に使うパッドポート変更
	/// </summary>
	/// <param name="pad">Pad.</param>
	public void SetPadPort(PadPort pad)
	{
		// Defaults to PadPort.Any; UserInput reads this on every frame it polls the pad.
		padPort = pad;
	}


	//--------------------------------------------------------------------
	//	文字サイズ変更
	//--------------------------------------------------------------------
	public void Set_FontSize( int size )
	{
		GameObject obj	= this.transform.Find( "BasePlane/Label" ).gameObject;

		UILabel uilabel	= obj.GetComponent< UILabel >();
		uilabel.fontSize = size;
	}


	//--------------------------------------------------------------------
	//	ラベルのサイズ変更
	//--------------------------------------------------------------------
	public void Set_LabelScale( int width , int height )
	{
		GameObject obj	= this.transform.Find( "BasePlane/Label" ).gameObject;

		// Only the widget's width and height are set, so any UILabel works through the UIWidget
		// base type.
		UIWidget uilabel	= obj.GetComponent< UILabel >();
		
		uilabel.width		= width;
		uilabel.height		= height;
	}

	//--------------------------------------------------------------------
	//	日本語と英語でサイズが違う部分調整のための処理
	//--------------------------------------------------------------------
	public void ChangeWidth (int width)
	{
		if(_ui_obj_list != null && _ui_obj_list.Length > 0) {
			// Scale factor comes from the first widget alone; with recorded widths 200 and 100 and
			// width 300, fs is 1.5 and the widgets become 300 and 150.
			float fs = width / (float)_base_width[0];
			for(int i=0; i<_ui_obj_list.Length; i++) {
				// The cast truncates, so 101 × 1.5 = 151.5 becomes 151.
				_ui_obj_list[i].width = (int)(_base_width[i] * fs);
			}
		}
	}
	//--------------------------------------------------------------------
	//	ボタンの無効化
	//--------------------------------------------------------------------
	public void Set_DisableButton(bool flg)
	{
		flg_DisableButton = flg;
		
		if(flg_DisableButton) {
			// Besides hiding the button, the flag makes UserInput ignore all input, so the dialog
			// stays in Seq 1 until this is called with false.
			Obj_Button_Ok.gameObject.SetActive(false);
		} else {
			Obj_Button_Ok.gameObject.SetActive(true);
		}
	}
	
	//--------------------------------------------------------------------
	//	ラベル文字をセットする
	//--------------------------------------------------------------------
	public void Set_Label( string text )
	{
		GameObject obj	= this.transform.Find( "BasePlane/Label" ).gameObject;

		UILabel uilabel	= obj.GetComponent< UILabel >();
		uilabel.text	= text;
	}


	//--------------------------------------------------------------------
	//	ボタンのラベル文字をセットする
	//--------------------------------------------------------------------
	public void Set_ButtonLabel( string text )
	{
		if( btn_text != null ){
			btn_text.text = text;
		}
	}


	//--------------------------------------------------------------------
	//	自身が管理しているエレメントの削除
	//--------------------------------------------------------------------
	public void DeleteElement( )
	{
		//--------------------------------------------------------------------
		//	ラベル削除
		//--------------------------------------------------------------------
		GameObject obj_label	= this.transform.Find( "BasePlane/Label" ).gameObject;
		// Destroy takes effect at the end of the frame, so the label is still present for the rest
		// of this frame.
		Destroy( obj_label );

		//	plane削除
		Destroy( Obj_Base_Plane );

		//	ボタン削除
		Destroy( Obj_Button_Ok );
	}


	//--------------------------------------------------------------------
	//	Planeの透過アニメ
	//--------------------------------------------------------------------
	bool Update_AlphaAnim( bool flg )
	{
		bool ret = false;

		if( flg == false ){
			//	透過しないよ gradually
			Plane_alpha += (Time.deltaTime * 10);
			// Fade-in adds ten times the frame time, so at 60 fps each step adds about 0.167 and
			// the plane is opaque after about six frames.
			if( Plane_alpha > 1 ){
				ret = true;
				Plane_alpha = 1;
			}
		} else {
			//	透過する gradually
			Plane_alpha *= 0.8f;
			// Fade-out multiplies by 0.8 per frame with no time term: starting from 1, the value
			// is about 0.0225 after 17 frames and 0.018 after 18, so it snaps to 0 on the 18th
			// frame whatever the frame rate.
			if( Plane_alpha < 0 + 0.02f ){	//	キロッた時に浮動小数点の誤差が出回っていたのでアバウトに修正
				ret = true;
				Plane_alpha = 0;
			}
		}
		//	透過反映
		Ngui_Lib.change_color_alpha( Obj_Base_Plane , Plane_alpha );

		// True only on the frame the target alpha is reached, which is what advances Seq.
		return ret;
	}


	//--------------------------------------------------------------------
	//	ユーザの入力処理
	//--------------------------------------------------------------------
	bool UserInput( )
	{
		if( flg_DisableButton == true ){
			//	ボタンが押せない状態なので
			return false;
		}
		
		bool flg_ret = false;
		
		// Only confirm switches the button to the pressed texture; cancel ends the dialog the same
		// way but leaves the texture unchanged.
		if( GamePadMan.GetButtonDown( padPort , ButtonAct.Confirm ) == true ){
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );
			ngui.changeTexture( Obj_Button_Ok , "dialog_button_04" );
			flg_ret	= true;
		}
		if( GamePadMan.GetButtonDown( padPort , ButtonAct.Cancel ) == true ){
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );
			flg_ret	= true;
		}
		//--------------------------------------------------------------------
		//	mouse
		//--------------------------------------------------------------------
		if( Mouse_Input() == true ){
			flg_ret	= true;
		}
		return flg_ret;
	}


	//--------------------------------------------------------------------
	//	メニュー項目接触判定
	//--------------------------------------------------------------------
	bool Mouse_Input( )
	{
		if( Menu_MouseInput.Check_HitObject() == false ){
			return false;
		}
		// A click counts only when the object under the cursor is the OK button itself and the
		// left button went down this frame.
		if( Obj_Button_Ok == Menu_MouseInput.GetHiTObject() ){
			if( Input.GetMouseButtonDown (0) == true ){
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE , 1.0f );
				ngui.changeTexture( Obj_Button_Ok , "dialog_button_04" );
				return true;
			}
		}
		return false;
	}


	#region seq
	//--------------------------------------------------------------------
	//	Seq
	//--------------------------------------------------------------------
	int Seq = 0;
	float delay;
	void Update()
	{
		switch( Seq ){
		// Runs until fully opaque; flg_Select is forced false on each of these frames.
		case 0:
			//--------------------------------------------------------------------
			//	glistというかAlphaInする
			//--------------------------------------------------------------------
			if( Update_AlphaAnim( false ) == true ){
				Seq ++;
			}
			//	flgはfalseで
			flg_Select = false;
			break;

		case 1:
			//--------------------------------------------------------------------
			//	次へもしくははいが押されたかを待つ
			//--------------------------------------------------------------------
			//--------------------------------------------------------------------
			//	ユーザ入力判定処理
			//--------------------------------------------------------------------
			if( UserInput( ) == true ){
				//	ボタンが押されました
				flg_Select	= true;
				// Reset here so the pause in case 2 always starts from zero.
				delay = 0;
				Seq ++;
			}
			break;

		case 2:
			delay += Time.deltaTime;
			// Holds the dialog for just over 0.25 seconds before the fade-out begins.
			if(delay > 0.25f){
				Seq ++;
			}
			break;

		case 3:
			//--------------------------------------------------------------------
			//	いいえもしくは次へを選択されたら消えていく
			//--------------------------------------------------------------------
			if( Update_AlphaAnim( true ) == true ){
				Seq ++;
			}
			break;

		case 4:
			//--------------------------------------------------------------------
			//	ぜんぶ消す
			//--------------------------------------------------------------------
			DeleteElement();
			// Set only after the child objects are destroyed, so a caller seeing false knows
			// teardown has been requested.
			flg_Active	= false;
			Seq ++;
			break ;

		// Terminal state: the component stays alive but does nothing more.
		case 5:
			//--------------------------------------------------------------------
			//	待機なう
			break;
		}
	}
	#endregion

}
