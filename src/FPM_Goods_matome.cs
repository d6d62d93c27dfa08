/*
 * Runs the all-goods screen. It builds eight rows from the current progress goods, plus a cursor,
 * a return button and a description panel, and Update drives it through a small state machine. In
 * idle, UpdateIdle reads mouse and pad input and moves _cursorPos, where 0–7 are rows and 8 is the
 * return button. It then refreshes the rows and description. On confirm it opens a create dialog
 * for Missing or No_stock goods, or a delete dialog for Sale or Unsold goods. Accepting a dialog
 * writes straight into the progress data and redraws every row. While a dialog is open, row and
 * button colliders are turned off, and they are turned back on when the screen returns to idle.
 * Leaving re-enables the management menu and destroys this object and its backdrop.
 */
using UnityEngine;

//----------------------------------------------
//「全商品一覧」メインスクリプト
//----------------------------------------------
public class FPM_Goods_matome : MonoBehaviour
{
	private const int	cButtonMax = 9;
	/// <summary>
	/// Local y of the first row. Each later row sits cOffset lower, so row 2 is at 105.4 − 70 =
	/// 35.4.
	/// </summary>
	private const float	cInitY = 105.4f;
	private const float	cOffset = 35f;

	//-----------------------------------------------------
	// 初期化
	//-----------------------------------------------------
	//初期化用
	[SerializeField]
	private FPM_Goods_frame 	_goodsFrmPrefab;
	[SerializeField]
	private GameObject			_dlgBtnPrefab;
	[SerializeField]
	private GameObject			_cursorPrefab;
	[SerializeField]
	private Dialog_Select 		_dlg_selectPrefab;
	[SerializeField]
	private Dialog_Select_List 	_dlg_select_listPrefab;
	[SerializeField]
	private Transform 			_goodsFrmParent;
	[SerializeField]
	private Transform 			_btnParent;
	[SerializeField]
	private UILabel[] 			_text_list;

	//クラスインスタンス
	private GameObject			_cursorObj;		//カーソルインスタンス
	
	private GameObject			_dialogBtn;		//戻るボタン

	[SerializeField]
	private FPM_Goods_description	_descriptionFrm;

	private FPM_Goods_frame[]	_goodsFrmArray;

	[SerializeField]
	private GameObject 	_dialogBackPrefab;

	private GameObject 	_dialogBack;

	enum eState
	{
		idle = 0,
		// 製造数選択
		createDlg,
		// 廃止
		deleteDlg,

		eventDlg,
		
		end,
	}

	enum eText
	{
		state = 0,
		name,
		price,
		stock,
		month,
		action,
		num,
	}

	private eState 	_state;

	private int 	_cursorPos;	//	0~7:8つの商品、8：ダイアログボタン
	
	/// <summary>
	/// The position last reached by the mouse. Hovering the same row again does not replay the
	/// cursor sound or reset the cursor.
	/// </summary>
	private int 	_mouseCursorPos;

	private int 	_sideToggle;

	private int 	_mouseCursorToggle;

	// 一回の製造数
	private int[] _create_num_table = new int[]
	{ 1000,3000,5000,10000,20000,50000,100000,};

	/// <summary>
	/// A multiplier on the unit count. For example, index 3 charges for 10000 × 0.85 = 8500 units.
	/// </summary>
	private float[] _discount_table = new float[]
	{ 1.0f,0.95f,0.9f,0.85f,0.75f,0.65f,0.5f};


	private Ngui_Lib ngui;

	//-------------------------------------------------------------
	bool flg_Active = true;

	private GameObject					obj_Dialog;
	private Dialog_Event 				dialog_Event;

	private Dialog_Select				_dialogSelect;	// 破棄ダイアログ汎用
	private Dialog_Select_List			_dlg_select_list;	// 製造する商品のダイアログ

	private Transform _dialogCamera;

	// 製造費用表示用テーブル
	private long[] _total_table;
	/// <summary>
	/// Builds the quantity list and stores each cost in _total_table, which Awake must already have
	/// allocated. Each cost is CreatePrice × truncated(units × discount), then × (100 − bonus) /
	/// 100, truncated again. For example, CreatePrice 100 at index 1 gives 2850 units and 285000; a
	/// bonus of 20 lowers that to 228000. The method then switches to createDlg and turns off the
	/// row colliders.
	/// </summary>
	private void CreateCreateDialog( Transform parent )
	{

		int lang = (int)SaveData.GetLanguage();

		FP_ProgressData prog = FP_ProgressData.GetCurrent();

		_dlg_select_list = Instantiate( _dlg_select_listPrefab , parent , false ) as Dialog_Select_List;

		FP_GoodsData goods = FP_GoodsDataTable.GetGoodsData( prog.goods[_cursorPos].GoodsID );

		string[] str_ary = new string[ _create_num_table.Length ];
		string[] num_ary = new string[ _create_num_table.Length ];

		//ボーナスをチェック
		FP_SponsorBonusData sponsor_bonus;
		
		//	ボーナスパラメータ取得
		int value = 0;
		for ( int i = 0; i < prog.regist_sponsor.Length ; i++ ){
			FP_SponsorData curSponsor = FP_SponsorDataTable.GetSponsorData( prog.regist_sponsor[i].SponsorID );
			
			if ( curSponsor != null ){
				//スポンサーのチェック
				sponsor_bonus = FP_SponsorBonusDataTable.GetSponsorBonusData( curSponsor.BonusID );
				if ( sponsor_bonus.Type == FP_SponsorBonusData.eType.goods ){
					if ( sponsor_bonus.TypeID == goods.ID	//商品持ちスポンサー
						&& sponsor_bonus.Value > value ) {
						value = sponsor_bonus.Value;
					}
				}
			}
		}
		
		// A bonus of 100 would make creation free, and the rate falls as the bonus rises.
		double bonus_rate = (double)(100 - value) / 100.0f;

		for ( int i = 0 ; i < _create_num_table.Length ; ++i )
		{
			long price = goods.CreatePrice * (long)( _create_num_table[i] * _discount_table[i] );
			
			price = (long)((double)price * bonus_rate);

			_total_table[i] = price;

			str_ary[i] = _create_num_table[i].ToString() + "："
					   + FP_StringData.GetMoneyString(price,true);
			
			num_ary[i] = _create_num_table[i].ToString();
		}


		_dlg_select_list.Set_Table( str_ary , num_ary );

		// Uses the dialog's initial selection. Update rewrites this label every frame while the
		// dialog is open.
		_dlg_select_list.Set_Label( FP_StringData.Goods_Create_Dialog[lang,0].Replace("①", goods.Name[lang]),
									FP_StringData.Goods_Create_Dialog[lang,1].Replace("①", FP_StringData.GetMoneyString(_total_table[_dlg_select_list.select_idx],true)));


		_dlg_select_list.Set_ButtonLabel( StringData.Yes[lang] , StringData.No[lang] );

		SetState( eState.createDlg );

		BtnEnable( false );
	}

	private void SetState( eState state )
	{
		_state = state;
	}

	//----------------------------------------------------------
	// idle
	//----------------------------------------------------------
	private void UpdateIdle()
	{
		bool decide = false;
		bool check_hit = false;

		// Kept so the scroll-text update below can tell whether the cursor entered or left the
		// return button.
		int prevPos = _cursorPos;

		// A left click only sets decide. The confirm happens further down, once a row or button is
		// found under the mouse. Pad confirm sets check_hit directly and acts on the current
		// cursor.
		if ( Input.GetMouseButtonDown(0) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
			decide = true;
		}
		else if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
			check_hit = true;
		}
		else if( Input.GetMouseButtonDown(1) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE );
			// The first cancel moves to the return button, and a cancel while already on it leaves
			// the screen.
			if( _cursorPos != 8 )
			{
				_cursorPos = 8;
			}
			else
			{
				flg_Active = false;
			}
		}
		else if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
			_cursorPos--;
			// Up and down wrap through all nine positions: 0 goes to 8, and 8 goes to 0.
			if( 0 > _cursorPos ){ 
				_cursorPos = 8;
			}
		}
		else if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
			_cursorPos++;
			if( 8 < _cursorPos ){ 
				_cursorPos = 0;
			}
		}
		
		//「戻るボタンをマウスでタッチしたときのモーション
		if( Menu_MouseInput.Check_HitObject() )
		{
			if( Menu_MouseInput.GetHiTObject() == _dialogBtn )
			{
				if( ( _mouseCursorPos != 8 ) || decide )
				{
					_mouseCursorPos = 8;
					_cursorPos = 8;
				}
			}
		}
		//フレームをタッチしたときに
		for( int ii = 0; ii < _goodsFrmArray.Length; ++ii )
		{
			if( _goodsFrmArray[ii].IsHitObj() )
			{
				// A click on a row moves the cursor there and sets check_hit, so a single click
				// both selects and confirms in the same frame.
				if( ( _mouseCursorPos != ii ) || decide )
				{
					_mouseCursorPos = ii;
					_cursorPos = ii;
					//クリックならSEは再生せず、check_hitを呼び込む
					if( !decide )
					{		
						Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
					}else{
						check_hit = true;
					}
				}
			}
		}
		
		//「戻る」ボタンをマウスでタッチしたとき（上コードで同じことやってるのですが不具合で２つに別れました）
		if( Menu_MouseInput.Check_HitObject() )
		{
			if( Menu_MouseInput.GetHiTObject() == _dialogBtn )
			{
				if( ( _mouseCursorPos != 8 ) || decide )
				{
					_mouseCursorPos = 8;
					_cursorPos = 8;
					//クリックならSEは再生せず、check_hitを呼び込む
					if( !decide ){		
						Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
					}
					else
					{
						check_hit = true;
					}
				}
			}
		}
		
		//戻る
		if( 8 == _cursorPos )
		{
			ngui.changeTexture(_dialogBtn, "dialog_button_02");
			_cursorObj.SetActive(false);
		}
		else
		{
			ngui.changeTexture(_dialogBtn, "dialog_button_01");
			_cursorObj.SetActive(true);
			// The cursor y base is 2 units below the row base, so it lines up over row _cursorPos.
			_cursorObj.transform.localPosition = new Vector3( 0.0f , 103.4f + ( _cursorPos * -cOffset ) , 0.0f );
		}
		//UI更新
		UpdateBtn();
		//クリックしたときの反応
		if( check_hit )
		{
			if( 8 == _cursorPos ){
				flg_Active = false;
			}else{
				Confirm();
			}
		}


		//説明文表示更新処理（FPMainmenu）
		int msg_idx = -1;

		// Scroll text 9 is shown when the cursor enters the return button and 8 when it leaves it.
		// Moving between rows sends nothing.
		if (_cursorPos == 8)
		{
			if (_cursorPos != prevPos)
			{
				msg_idx = 9;
			}
		}
		else if (prevPos == 8)
		{
			msg_idx = 8;
		}

		if (msg_idx != -1)
		{
			FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Manage, msg_idx);
		}

		//画面遷移
		if( flg_Active ){ return; }
		
		// Restores the parent management menu before this screen is removed.
		UnityEngine.GameObject.Find("UI_Root/UI_Camera/Management_Menu").GetComponent<FP_MainMenu_Manage>().enabled = true;
		UnityEngine.GameObject.Find("UI_Root/UI_Camera/Management_Menu").GetComponent<FP_MainMenu_Manage>().BtnEnable( true );
		
		// Unity defers object destruction to the end of the frame, so the lines below still run.
		Destroy( this.gameObject );


		Destroy( _dialogBack );
		_dialogBack = null;

		FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Manage, 1);

	}
	
	/// <summary>
	/// Reparents under the UI camera with unit scale before any children are created.
	/// </summary>
	void Awake ()
	{
		int lang = (int)SaveData.GetLanguage();

		FP_ProgressData prog = FP_ProgressData.GetCurrent();
		
		ngui = Menu_ResourceManager.Get_Ngui();

		_dialogCamera = GameObject.Find( "UI_DialogCamera" ).transform;
		
		this.gameObject.transform.parent = GameObject.Find( "UI_Root/UI_Camera" ).transform;
		this.gameObject.transform.localScale = UnityEngine.Vector3.one;

		SetState( eState.idle );

		flg_Active = true;

		// Eight rows are read from prog.goods[0..7], so the progress data must hold at least eight
		// goods.
		_goodsFrmArray = new FPM_Goods_frame[8];
		for( int ii = 0; ii < _goodsFrmArray.Length; ii++ )
		{
			_goodsFrmArray[ii] = Instantiate( _goodsFrmPrefab , _goodsFrmParent , false ) as FPM_Goods_frame;
			_goodsFrmArray[ii].transform.localPosition = new Vector3( 1.0f , cInitY + ( ii * -cOffset ) , 0.0f );
			_goodsFrmArray[ii].SetGoodsData( prog.goods[ii] );
		}

		
		_dialogBtn = Instantiate( _dlgBtnPrefab , _btnParent , false ) as GameObject;

		_cursorObj = Instantiate( _cursorPrefab , _goodsFrmParent , false ) as GameObject;
		
		// _cursorPos is still 0 here, so the cursor starts on the first row.
		_cursorObj.transform.localPosition = new Vector3( 0.0f , 103.4f + ( _cursorPos * -cOffset ) , 0.0f );

		UIWidget w = _cursorObj.GetComponent<UIWidget>();
		w.width = 815;w.height = 44;

		for( int ii = 0; ii < _text_list.Length; ++ii )
		{
			_text_list[ii].text = FP_StringData.Goods_Menu_Param[ lang , ii ];
		}
		// The backdrop is a sibling of this screen, so it is destroyed separately when the screen
		// leaves.
		_dialogBack= Instantiate(_dialogBackPrefab , base.transform.parent , false )as GameObject;
		_dialogBack.GetComponent<UIWidget>().depth = 4;

		// Must run before CreateCreateDialog, which fills this table.
		_total_table = new long[_create_num_table.Length];
	}

	void Start ()
	{
		if ( SaveData.GetLanguage() == Language.EN )
		{
			Ngui_Lib.setText( _dialogBtn.transform.GetChild(0).gameObject, "Return" );
		}
		else
		{
			Ngui_Lib.setText( _dialogBtn.transform.GetChild(0).gameObject, "戻る" );
		}

		Ngui_Lib.AddBoxCollider( _dialogBtn , 0.0f );	


		// Awake has already built the rows, so the description can be filled for the initial
		// cursor.
		_descriptionFrm.SetGoods( _cursorPos );

		FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Manage, 8);

	}

	void Update()
	{
		switch( _state )
		{
			//--------------------------------------------------------------------------------------------
			case eState.idle:
			//--------------------------------------------------------------------------------------------
			{
				UpdateIdle();
			}
			break;
			//--------------------------------------------------------------------------------------------
			case eState.createDlg:
			//--------------------------------------------------------------------------------------------
			{
				// 1 means accepted, −1 cancelled and 0 still open. On accept, the progress data
				// was already changed inside GetCreateResult. The screen moves to eventDlg with
				// colliders still off, and they come back when the event dialog closes.
				int result = GetCreateResult();

				if( 0 != result )
				{
					//決定
					if( 1 == result )
					{
						UpdateUserGoods( _cursorPos );
						SetState( eState.eventDlg );
					}
					//キャンセル
					else
					{
						SetState( eState.idle );
						BtnEnable( true );
					}

					Destroy( _dlg_select_list.gameObject );
					_dlg_select_list = null;
				}
				else
				{
					// While the dialog is open, the cost line is refreshed each frame to follow
					// the chosen quantity.
					int lang = (int)SaveData.GetLanguage();

					FP_ProgressData prog = FP_ProgressData.GetCurrent();
					FP_GoodsData goods = FP_GoodsDataTable.GetGoodsData( prog.goods[_cursorPos].GoodsID );

					_dlg_select_list.Set_Label( FP_StringData.Goods_Create_Dialog[lang,0].Replace("①", goods.Name[lang]),
												FP_StringData.Goods_Create_Dialog[lang,1].Replace("①", FP_StringData.GetMoneyString(_total_table[_dlg_select_list.select_idx],true)));
				}
			}
			break;
			//--------------------------------------------------------------------------------------------
			case eState.deleteDlg:
			//--------------------------------------------------------------------------------------------
			{
				int result = GetDeleteResult();

				if( 0 != result )
				{
					//決定
					if( 1 == result )
					{
						// The discard was already applied inside GetDeleteResult, so both outcomes
						// just return to idle.
						SetState( eState.idle );
						BtnEnable( true );
					}
					//キャンセル
					else
					{
						SetState( eState.idle );
						BtnEnable( true );
					}

					Destroy( _dialogSelect.gameObject );
					_dialogSelect = null;
				}
			}
			break;
			//--------------------------------------------------------------------------------------------
			case eState.eventDlg:
			//--------------------------------------------------------------------------------------------
			{
				// Waits until the event dialog clears its flg_Active, then destroys it and returns
				// to idle.
				if(dialog_Event != null)
				{
					if(dialog_Event.flg_Active) return;
					
					dialog_Event = null;
					Destroy(obj_Dialog);
					SetState( eState.idle );
					BtnEnable( true );
				}
			}
			break;
		}
	}

	private void Confirm()
	{
		FP_ProgressData prog = FP_ProgressData.GetCurrent();
		// Missing and No_stock open the create dialog, while Sale and Unsold open the delete
		// dialog. Any other state does nothing.
		if( _cursorPos < prog.goods.Length )
		{
			switch(prog.goods[_cursorPos].State)
			{
				// 未作成
				case FP_UserGoodsData.eState.Missing:
				// 在庫切れ
				case FP_UserGoodsData.eState.No_stock:
				{
					CreateCreateDialog( _dialogCamera );
				}
				break;
				// 販売中
				case FP_UserGoodsData.eState.Sale:
				// 販売終了の商品
				case FP_UserGoodsData.eState.Unsold:
				{
					CreateDeleteDialog( _dialogCamera );
				}
				break;
			}
		}
	}

	/// <summary>
	/// Besides reporting the result, an accept applies the creation. It sets stock to the chosen
	/// quantity, marks the goods on sale at month 0, records the cost, and redraws the rows.
	/// </summary>
	private int GetCreateResult()
	{
		int result = 0;

		if( null != _dlg_select_list && !_dlg_select_list.flg_Active )
		{
			if( !_dlg_select_list.flg_Cancel )
			{
				FP_ProgressData prog = FP_ProgressData.GetCurrent();
				FP_GoodsData goods = FP_GoodsDataTable.GetGoodsData( prog.goods[_cursorPos].GoodsID );

				prog.goods[_cursorPos].Stock = _create_num_table[_dlg_select_list.select_idx];
				prog.goods[_cursorPos].State = FP_UserGoodsData.eState.Sale;
				prog.goods[_cursorPos].Month = 0;
				// CreateNum is the base the description panel divides when judging capacity.
				prog.goods[_cursorPos].CreateNum = prog.goods[_cursorPos].Stock;

				//ボーナスをチェック
				FP_SponsorBonusData sponsor_bonus;
				
				//	ボーナスパラメータ取得
				int value = 0;
				for ( int i = 0; i < prog.regist_sponsor.Length ; i++ ){
					FP_SponsorData curSponsor = FP_SponsorDataTable.GetSponsorData( prog.regist_sponsor[i].SponsorID );
					
					if ( curSponsor != null ){
						//スポンサーのチェック
						sponsor_bonus = FP_SponsorBonusDataTable.GetSponsorBonusData( curSponsor.BonusID );
						if ( sponsor_bonus.Type == FP_SponsorBonusData.eType.goods ){
							if ( sponsor_bonus.TypeID == goods.ID	//商品持ちスポンサー
								&& sponsor_bonus.Value > value ) {
								value = sponsor_bonus.Value;
							}
						}
					}
				}

				// The bonus is recomputed here with the same rule as the dialog, so the charged
				// cost matches the cost shown.
				double bonus_rate = (double)(100 - value) / 100.0f;

				long price = goods.CreatePrice * (long)( _create_num_table[_dlg_select_list.select_idx] * _discount_table[_dlg_select_list.select_idx] );

				price = (long)((double)price * bonus_rate);
				
				// The cost is stored as a negative amount in the event record.
				price = price * -1L;

				// The event ID is offset by 1000 from the goods ID and dated to the current month,
				// after which the main menu expense display is refreshed.
				prog.AddMpEvent( 1000 + goods.ID , (int)price , prog.date.month , false );
				FP_MainMenu.inst.UpdateExpensesMainMenu();

				UpdateGoods();

				result = 1;
			}
			else
			{
				result = -1;
			}
		}

		return result;
	}

	private void CreateDeleteDialog( Transform parent )
	{
		int lang = (int)SaveData.GetLanguage();

		_dialogSelect = Instantiate( _dlg_selectPrefab , parent , false ) as Dialog_Select;

		FP_ProgressData prog = FP_ProgressData.GetCurrent();
		FP_GoodsData goods = FP_GoodsDataTable.GetGoodsData( prog.goods[_cursorPos].GoodsID );

		// 説明文設定
		string msg_str = FP_StringData.Goods_DeleteDialog[lang];
		msg_str = msg_str.Replace( "①" , goods.Name[lang] );
		msg_str = msg_str.Replace("②" , prog.goods[_cursorPos].Stock.ToString() );
				
		_dialogSelect.Set_Label( msg_str );

		// ボタン文字設定
		_dialogSelect.Set_ButtonLabel( StringData.Yes[lang] , StringData.No[lang] );

		SetState( eState.deleteDlg );

		BtnEnable( false );
	}

	/// <summary>
	/// An accept clears stock and returns the goods to Missing at month 0. CreateNum is left as it
	/// was.
	/// </summary>
	private int GetDeleteResult()
	{
		int result = 0;

		if( null != _dialogSelect && !_dialogSelect.flg_Active )
		{
			// 破棄する
			if( _dialogSelect.GetResult() )
			{
				FP_ProgressData prog = FP_ProgressData.GetCurrent();
				FP_GoodsData goods = FP_GoodsDataTable.GetGoodsData( prog.goods[_cursorPos].GoodsID );

				// 在庫消す
				prog.goods[_cursorPos].Stock = 0;

				// 状態変更
				prog.goods[_cursorPos].State = FP_UserGoodsData.eState.Missing;
				prog.goods[_cursorPos].Month = 0;

				UpdateGoods();

				result = 1;
			}
			else
			{
				result = -1;
			}
		}

		return result;
	}



	/// <summary>
	/// Loads the event dialog prefab and registers a goods event naming the goods under the cursor.
	/// Update's eventDlg state then waits for it to close.
	/// </summary>
	private void UpdateUserGoods(int idx)
	{
		obj_Dialog = (GameObject)Instantiate(Resources.Load("Interface/OrganizationManagement/prefab/Dialog_Event", typeof(GameObject)) );
		dialog_Event = obj_Dialog.GetComponent<Dialog_Event>();
		
		FP_ProgressData prog = FP_ProgressData.GetCurrent();
		FP_OrgData org_data = prog.Get_playerOrganization();
		
		string[] HaifuCh = new string[]{"、",", "};
		FP_GoodsData goods = FP_GoodsDataTable.GetGoodsData( prog.goods[_cursorPos].GoodsID );
		dialog_Event.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.GOODS, goods.Name[(int)SaveData.GetLanguage()] ,string.Empty),
		                          Dialog_Event.SE.GOOD,
		                          FP_EventBG.GOODS,
		                          false);
	}







	/// <summary>
	/// Redraws all eight rows from the progress data after a create or discard.
	/// </summary>
	private void UpdateGoods()
	{
		FP_ProgressData prog = FP_ProgressData.GetCurrent();

		for( int ii = 0; ii < _goodsFrmArray.Length; ++ii )
		{
			_goodsFrmArray[ii].SetGoodsData( prog.goods[ii] );
		}
	}

	/// <summary>
	/// Called every idle frame, so the selection sprite and description always follow _cursorPos.
	/// </summary>
	private void UpdateBtn()
	{
		for( int ii = 0; ii < _goodsFrmArray.Length; ii++ )
		{
			_goodsFrmArray[ii].SetSelect( ii == _cursorPos );
		}

		_descriptionFrm.SetGoods( _cursorPos );
	}

	/// <summary>
	/// Turns the colliders of every row and of the return button on or off together while dialogs
	/// open and close.
	/// </summary>
	private void BtnEnable( bool flg )
	{
		for( int ii = 0; ii < _goodsFrmArray.Length; ii++ )
		{
			Ngui_Lib.ChangeWidgetCollider( _goodsFrmArray[ii].gameObject , flg );		
		}

		Ngui_Lib.ChangeWidgetCollider( _dialogBtn , flg );
	}
}
