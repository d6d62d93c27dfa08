/*
 * Plays a queue of organization events as a paged, typewriter-driven dialog and applies each
 * event's outcome to the current progress data. Callers fill event_list through RegistEvent or
 * SetEventAll after Awake has created it and before Start, which shows the entry at index 0.
 * Update_Event splits an entry's text on '▼' into pages. For selection entries it opens a
 * Dialog_EventSelect and stops; Update waits for that dialog to close, then Check routes to a
 * handler that reads the choice, changes wrestler, money or broadcast state, and shows a result
 * page through Set_Text. Once message_count passes the last entry, a confirm clears flg_Active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Dialog_Event : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the most recently woken instance.
	/// </summary>
	public static Dialog_Event inst;

	/// <summary>
	/// True while the dialog is running; Update does nothing once a confirm after the last entry
	/// sets it false.
	/// </summary>
	public bool flg_Active = false;

	UITexture objBG;

	Texture bgTex;

	[SerializeField]
	public GameObject obj_text;

	[SerializeField]
	public GameObject obj_cursor;

	[SerializeField]
	public GameObject [] _prefabTable;

	/// <summary>
	/// Sound picked by Get_SE when an entry starts; NONE plays nothing.
	/// </summary>
	public enum SE {
		BAD = 0,
		NORMAL,
		GOOD,
		NONE,
	}

	public enum Type {
		NORMAL = 0,
		SELECT,
	}

	/// <summary>
	/// Index into _prefabTable.
	/// </summary>
	enum ePrefab {
		Broadcast=0,
	}

	TypewriterEffect typewriter;

	List<EventData> event_list;

	/// <summary>
	/// Index into event_list of the entry being shown; Init_TypeWriter, Set_Text and the
	/// consultation stages move it forward.
	/// </summary>
	int message_count = 0;
	/// <summary>
	/// Index of the page of str to show next.
	/// </summary>
	int text_count = 0;
	/// <summary>
	/// Stage of the consultation exchange, reset to 0 whenever a selection entry opens.
	/// </summary>
	int select_count = 0;

	/// <summary>
	/// Pages of the current entry's text, split on '▼'; result handlers read fixed indexes such as
	/// str[1] and str[2].
	/// </summary>
	string [] str;

	bool flg_Input = true;

	/// <summary>
	/// True while the current entry still has pages left, so Update_Event skips its one-time setup.
	/// </summary>
	bool flg_SetText;

	GameObject obj_base;

	GameObject obj_Dialog;
	
	Dialog_EventSelect dialog_event_select;

	/// <summary>
	/// Set by ResultSetting; it sends images to _bgEvent and hides the base sprite of selection
	/// dialogs.
	/// </summary>
	bool _resultSetting = false;

	FP_BG_Event _bgEvent = null;


	/// <summary>
	/// Broadcast title object made by CreatePrefab, destroyed at the start of the next Update_Event
	/// so at most one exists.
	/// </summary>
	GameObject _create_obj;



	
	void Awake(){
		inst = this;
		flg_Active = true;

		// Parents the dialog under the dialog camera and resets scale so it renders at that
		// camera's size.
		this.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
		this.transform.localScale = Vector3.one;

		obj_base = this.transform.Find("BasePlane").gameObject;
		
		typewriter = obj_text.GetComponent<TypewriterEffect>();
		typewriter.charsPerSecond = 120;
		
		event_list = new List<EventData>(); 

		objBG = this.gameObject.transform.Find("BasePlane/BG").GetComponent<UITexture>();
	}


	void Start() {
		message_count = 0;
		// Shows the first entry at once, so event_list must already hold at least one entry here.
		Update_Event();


	}

	/// <summary>
	/// Switches to the result-screen layout: a separate event background object receives images,
	/// the base sprite is hidden and the menu background is turned off. It changes what later
	/// Set_Bg and Set_EventSelect calls do.
	/// </summary>
	public void ResultSetting() {
		_resultSetting = true;

		var load = (GameObject)Resources.Load("Interface/Bg/fpm_event", typeof(GameObject));
		GameObject obj = GameObject.Instantiate( load ) as GameObject;
		_bgEvent = obj.GetComponent<FP_BG_Event>();
		
		
		// Eventの下のパネルを非表示に
		UISprite sprite = this.obj_base.GetComponent<UISprite>();
		sprite.enabled = false;


		if( Menu_CtrlBG.GetObject() != null ) {
			Menu_CtrlBG.GetObject().SetActive( false );
		}
	}

	//入力を有効にするかどうか
	public void SetInputEnable( bool active ) {
		flg_Input = active;
	}

	//オブジェクトの表示非表示
	public void SetObjActive( bool active ) {

		// _bgEvent exists only after ResultSetting.
		if( _bgEvent != null ) {
			_bgEvent.gameObject.SetActive( active );
		}

		// This dialog and the event background both follow the argument.
		this.gameObject.SetActive( active );
	}
	
	/// <summary>
	/// イベントの登録
	/// </summary>
	public void RegistEvent( string str, Dialog_Event.SE type, FP_EventBG bg = FP_EventBG.None, bool flg = false ) {
		// Entries added here always carry mp 0 and default values in every other field, so they
		// are plain text entries.
		event_list.Add( new EventData( str, type, bg, 0 ) );
		
		//BG表示フラグ変更
		if( flg ){	
			// Set_Bg shows objBG again when a later entry names a background.
			objBG.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 新しいEvent文の登録
	/// </summary>
	public void SetEventAll( List<EventData> data ) {
		event_list.AddRange( data );
	}
	
	/// <summary>
	/// タイプライターの初期化
	/// </summary>
	private void Init_TypeWriter() {
		// Each call consumes one page. Example: with two pages, the first call sets text_count to
		// 1; the second sets it to 2, equal to the length, so the entry is finished and the next
		// confirm starts the following entry.
		typewriter.ResetToBeginning();
		text_count++;
		if ( text_count == str.Length ) {
			message_count++;
			flg_SetText = false;
			return;
		}
	}

	/// <summary>
	/// SE取得
	/// </summary>
	private void Get_SE() {
		if ( event_list[message_count].se == SE.NONE ) {
			return;
		}
		switch ( event_list[message_count].se ) {
		case SE.BAD:
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.MOR_BAD_2, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			break;
		case SE.NORMAL:
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.MOR_NORMAL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			break;
		case SE.GOOD:
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.MOR_GOOD_1, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			break;
		}
	}

	/// <summary>
	/// Eventの更新
	/// </summary>
	private void Update_Event() {
		FP_ProgressData	progress	= FP_ProgressData.GetCurrent();	
		FP_OrgData		org		= progress.Get_playerOrganization();

		// Removes the previous entry's broadcast title before anything new is built.
		if ( _create_obj != null ) {
			Destroy( _create_obj );
			_create_obj = null;
		}

		// Setup runs only once per entry, on its first page.
		if( !flg_SetText ) {
			Set();

			// Money of text entries is applied as soon as they appear; selection entries apply
			// theirs in their handlers.
			if (event_list[message_count].type != Type.SELECT) {
				progress.AddMpEvent(0, event_list[message_count].mp, progress.date.month);
			}

			Get_SE();
			CreatePrefab(); 

			Set_Bg( event_list[message_count].bg );

			// Selection entries and text entries switch the guide to different IDs.
			if ( Guide.inst != null ) {
				if (event_list[message_count].type == Type.SELECT) {
					Guide.inst.ChangeID(1);
				}
				else {
					Guide.inst.ChangeID(215);
				}
			}

			// Selection entries stop here: the question is shown in Dialog_EventSelect instead of
			// the typewriter, and Update waits for it.
			if (event_list[message_count].type == Type.SELECT) {
				Set_EventSelect (event_list[message_count].flg_tri);
				select_count = 0;
				return;
			}
		}
		// Shows the current page, then Init_TypeWriter advances text_count.
		Ngui_Lib.setText( obj_text, str[text_count] );
		Init_TypeWriter();
	}

	/// <summary>
	/// 基礎参照
	/// </summary>
	private void Set() {
		// Starts a new entry: splits its text into pages and rewinds to the first.
		str = null;
		str = event_list[message_count].text.Split( '▼' );
		flg_SetText = true;
		text_count = 0;
	}

	/// <summary>
	/// カーソルの更新
	/// </summary>
	private void UpdateCursor() {
		// The cursor appears only once the current page has finished typing.
		if ( typewriter.isActive ) {
			obj_cursor.SetActive(false);
		} else {
			obj_cursor.SetActive(true);
		}
	}

	/// <summary>
	/// ビジュアルイベント設定
	/// </summary>
	private void Set_Bg( FP_EventBG bg ) {
		// Unloads the previous event image before loading another, so only one is held.
		if ( bgTex != null ) {
			Resources.UnloadAsset( bgTex );
			bgTex = null;
		}
		
		//BG指定無しの場合
		if ( bg == FP_EventBG.None ) {
			objBG.gameObject.SetActive(false);

			// In result mode, an entry without a background hides the event background and brings
			// the menu background back.
			if ( _resultSetting ) {
				if( _bgEvent != null ) {	
					_bgEvent.gameObject.SetActive( false );
				}

				if( Menu_CtrlBG.GetObject() != null ) {
					Menu_CtrlBG.GetObject().SetActive( true );
				}
			}
			return;
		}

		//画像取得
		bgTex = FP_EventBGLoader.LoadEventImage( bg );

		//BG取得
		if ( _resultSetting ) {
			if( _bgEvent != null ) {	
				_bgEvent.SetTexture( bgTex );
			}
		} else {
			objBG.mainTexture = bgTex;
		}
		
		objBG.gameObject.SetActive(true);
	}	

	/// <summary>
	/// Eventの選択肢の設定
	/// </summary>
	/// <param name="flg_tri">If set to <c>true</c> flg_tri.</param>
	private void Set_EventSelect( bool flg_tri ) {
		// Hides the text panel while the selection dialog is up; Set_Text shows it again.
		obj_base.SetActive (false);
		
		obj_Dialog = Instantiate( Resources.Load("Interface/OrganizationManagement/Prefab/Dialog_EventSelect", typeof(GameObject)) ) as GameObject;
		dialog_event_select = obj_Dialog.GetComponent<Dialog_EventSelect>();
		if ( _resultSetting ) {
			dialog_event_select.SetEnableBasePlaneSprite( false );
		}
		dialog_event_select.DetailsButton_Invisible();
		
		// text_count is still 0 after Set, so the question is the entry's first page.
		dialog_event_select.Set_Text(str[text_count]);
		dialog_event_select.Set_Bg( event_list[message_count].bg, _bgEvent );
		
		// Only three-way entries get their choice labels from Get_Choices.
		if( !flg_tri ) {
			return;
		}
		
		dialog_event_select.Set_TriSelect( Get_Choices() );
		if (Guide.inst != null) {
			Guide.inst.ChangeID(1);
		}
	}

	/// <summary>
	/// 選択肢の文言
	/// </summary>
	private string[] Get_Choices() {
		var ch = new string[]{ 
			"Promise better treatment.", 
			"Offer bonus.", 
			"Give a passionate speech." 
		};
		var ch_j = new string[]{ 
			"待遇の改善", 
			"ボーナス", 
			"熱く語る" 
		};
		
		// Any language other than EN gets the Japanese labels.
		return SaveData.inst.optionSettings.language == Language.EN ? ch : ch_j;
	}

	/// <summary>
	/// Eventのチェック
	/// </summary>
	private void Check() {
		// Routes a closed selection to the handler for the entry's event number; each handler
		// destroys the dialog and shows a result page, so Update stops calling Check.
		switch ( (ORG_EVENT)event_list[message_count].event_no) {
		case ORG_EVENT.BOMOPERATION:
			Update_BomOpretion();
			break;
			
		case ORG_EVENT.CONSULTATION_SELECT1:
			Update_Consultation();
			break;
			
		case ORG_EVENT.PARTICIPATION_REQUEST:
		case ORG_EVENT.PARTICIPATION_DEMAND:
			Update_Participation();
			break;
			
		case ORG_EVENT.MATCH_DEMAND:
			Update_OfferedCrossPromotion();
			break;
			
		case ORG_EVENT.OTHER_PARTY2:
			Update_OtherParty();
			break;
			
		case ORG_EVENT.MINE_PARTY2:
			Update_MineParty();
			break;
			
		case ORG_EVENT.BONUS2:
			Update_Bonus();
			break;
			
		case ORG_EVENT.VACATION2:
		case ORG_EVENT.VACATION3:
			Update_Vacation();
			break;
			
		case ORG_EVENT.BROADCAST_OFFER2:	// 今月のデビュー分
			Update_Broadcast(false);
			break;
			
		case ORG_EVENT.BROADCAST_OFFER_NEXT2:	// 来月のデビュー分
			Update_Broadcast(true);
			break;
		}
	}
	
	/// <summary>
	/// 相談を受ける
	/// </summary>
	private void Update_Consultation() {
		FP_ProgressData	progress	= FP_ProgressData.GetCurrent();	
		FP_OrgData		org		= progress.Get_playerOrganization();

		// Runs in up to three stages counted by select_count, each a separate selection entry. In
		// stage 0, yes moves to the next entry and opens its selection, while no costs trust and
		// shows str[1].
		bool flg_choice = false;
		if ( select_count == 0 ) {
			flg_choice = dialog_event_select.flg_result;
			Destroy( obj_Dialog );
			dialog_event_select = null;
			if ( flg_choice ) {
				select_count++;
				message_count++; 
				Set();
				Set_EventSelect( event_list[message_count].flg_tri );
			} else {
				Set_wrestler_Trust(8, false);
				Set_Text( str[1] );
			}
		}else if ( select_count == 1 ) { //二択選択
			// result_num picks a persuasion option: 1 moves to the next entry's three-way
			// selection, and any other value goes to Check_Talk.
			int num = dialog_event_select.result_num;
			Destroy( obj_Dialog );
			dialog_event_select = null;

			if ( num != 1 ) {
				Check_Talk( num );
			} else {
				select_count++;
				message_count++;
				Set();
				Set_EventSelect( event_list[message_count].flg_tri );		
			}
		}else { //３択
			// Final stage: accepting charges salary times (organization rank + 1), so salary
			// 200000 at rank 2 costs 600000; Check_Bonus then picks the str[1] or str[2] outcome.
			flg_choice = dialog_event_select.flg_result;
			if ( flg_choice ) { //相談にのる
				int salary  = progress.GetFPWrestlerData(event_list[message_count].wrestler_id).Get_Saraly();
				int org_pop = (int)progress.Get_playerOrganization().GetAveragePopularityRank_Org() + 1;
				salary *= org_pop;
				progress.AddMpEvent(26 , -salary, progress.date.month );
				if ( Check_Bonus() ) {
					Set_wrestler_Trust(8, true);
					Set_Text( str[1] );
				}else {
					Set_wrestler_Trust(10, false);
					Set_Text( str[2] );
				}
			} else {
				Set_wrestler_Trust(10, false);
				Set_Text( str[2] );
			}
			Destroy( obj_Dialog );
			dialog_event_select = null;
		}
	}
	
	/// <summary>
	/// 説得する
	/// </summary>
	private void Check_Talk( int select ) {
		FP_ProgressData	progress	= FP_ProgressData.GetCurrent();	
		var		wrestler_id	= event_list[message_count].wrestler_id;
		FP_WrestlerData	wrestler	= progress.GetFPWrestlerData(wrestler_id);	
		var average_pop = wrestler.GetAveragePopularityRank();
		// Persuasion succeeds when ambition is below charisma. Example: ambition 5 + rank 3 = 8
		// against charisma 4 + trust 20/5 + a roll of 0 to 2, giving 8 to 10; it succeeds on a
		// roll of 1 or 2.
		int ambition	= FP_ParamUtil.GetAmbition(wrestler_id) + (int)average_pop;
		
		int charisma	= FP_ParamUtil.GetCharisma(wrestler_id) + (int)(wrestler.trust/5) + UnityEngine.Random.Range(0,3);
		
		if ( ambition < charisma ) {
			Set_wrestler_Trust(5, true);
			// Option 0 uses pages 1 and 2 and any other option pages 3 and 4, so the entry needs
			// at least five pages.
			if ( select == 0) {
				Set_Text( str[1] );
			} else {
				Set_Text( str[3] );
			}
		}
		else {
			Set_wrestler_Trust(10, false);
			if ( select == 0 ) {
				Set_Text( str[2] );
			} else {
				Set_Text( str[4] );
			}		
		}
	}
	
	/// <summary>
	/// 追加報酬
	/// </summary>
	private bool Check_Bonus() {
		FP_ProgressData	progress	= FP_ProgressData.GetCurrent();	
		var		wrestler_id	= event_list[message_count].wrestler_id;
		FP_WrestlerData	wrestler	= progress.GetFPWrestlerData(wrestler_id);	
		FP_OrgData		org		= progress.Get_playerOrganization();
		var org_pop = org.GetAveragePopularityRank_Org();
		var average_pop = wrestler.GetAveragePopularityRank();
		// Same test as Check_Talk, but the organization rank raises ambition and the random part
		// of charisma ranges from 0 to 7.
		int ambition	= FP_ParamUtil.GetAmbition(wrestler_id) + (int)org_pop + (int)average_pop;
		
		int charisma	= FP_ParamUtil.GetCharisma(wrestler_id) + (int)(wrestler.trust/5) + UnityEngine.Random.Range(0,8);
		
		if ( ambition < charisma )	return true;
		return false;
	}
	
	/// <summary>
	/// ボンモペレ
	/// </summary>
	private void Update_BomOpretion() {
		FP_ProgressData	progress	= FP_ProgressData.GetCurrent();	
		bool flg_choice = false;
		
		flg_choice = dialog_event_select.flg_result;
		
		Destroy(obj_Dialog);
		dialog_event_select = null;

		FP_WrestlerData wrestler = progress.GetFPWrestlerData(event_list[message_count].wrestler_id);
		// Accepting sends the wrestler to hospital for three months and clears every flg_parts_bom
		// flag; declining lowers trust.
		if ( flg_choice ) {
			wrestler.state = FP_WrestlerState.InHospital;
			wrestler.comebackCnt_Month = 3;
			for (int k = 0; k < wrestler.flg_parts_bom.Length; k++) {
				wrestler.flg_parts_bom[k] = false;
			}
			Set_Text( str[1] );
		} else {
			wrestler.AddTrust(-FacilityData.RefreshRoom_Effect(0, 10), true);
			Set_Text( str[2] );
		}
	}
	
	/// <summary>
	/// 参加型ビジュアルイベント
	/// </summary>
	private void Update_Participation() {
		FP_ProgressData	progress	= FP_ProgressData.GetCurrent();	
		
		bool flg_choice = false;
		
		flg_choice = dialog_event_select.flg_result;
		
		Destroy(obj_Dialog);
		dialog_event_select = null;
		
		if ( flg_choice ) {
			// A demand calls Set_WrestlerRental with org 0 and updates rental friendship. A
			// request rents to the asking organization, adds 4 friendship, credits mp through
			// AddMpEvent and subtracts the same amount from that organization.
			if( event_list[message_count].event_no == (int)ORG_EVENT.PARTICIPATION_DEMAND ) {
				progress.Set_WrestlerRental( event_list[ message_count ].wrestler_id, 0 );
				progress.AddOrgFriendship_Rental( 0, event_list[ message_count ].org_id, event_list[ message_count ].wrestler_id );
			} else {
				progress.Set_WrestlerRental( event_list[ message_count ].wrestler_id, event_list[ message_count ].org_id );
				progress.AddOrgFriendship( 0, event_list[ message_count ].org_id, 4 );
				
				progress.AddMpEvent( 27, event_list[ message_count ].mp, progress.date.month );
				progress.orgList[event_list[ message_count ].org_id].AddMP( -event_list[ message_count ].mp );
			}
			Set_Text( str[1] );
		} else {
			Set_Text( str[2] );
		}
	}
	
	/// <summary>
	/// ★クロスプロモーション申し入れ
	/// </summary>
	private void Update_OfferedCrossPromotion() {
		FP_ProgressData	progress		= FP_ProgressData.GetCurrent();	
		bool flg_choice = false;
		
		flg_choice = dialog_event_select.flg_result;
		
		Destroy(obj_Dialog);
		dialog_event_select = null;
		
		if ( flg_choice ) {
			// Accepting records the asking organization as opponent with the player not hosting,
			// then calls SetCPUCrossPromotionWrestlers for the red corner.
			progress.SetFlag( FP_ProgressFlag.OrgCompetitionSelected, true );
			progress.crossPromotionOpponentOrg = event_list[ message_count ].org_id;
			progress.isHostOfCrossPromotion	= false;
			
			progress.SetCPUCrossPromotionWrestlers( CornerSide.Red );
			
			Set_Text( str[1] );
		} else {
			progress.ResetCrossPromotion();
			Set_Text( str[2] );
		}
	}

	/// <summary>
	/// 他団体と友好関係を結ぶ
	/// </summary>
	private void Update_OtherParty() {
		FP_ProgressData	progress		= FP_ProgressData.GetCurrent();
		bool flg_choice = false;
		
		flg_choice = dialog_event_select.flg_result;
		
		Destroy(obj_Dialog);
		dialog_event_select = null;
		
		if ( flg_choice ) { //参加する
			FP_OrgData org		= progress.Get_playerOrganization();			
			// Cost grows with rank: rank 2 gives -100000 × 3 = -300000.
			int salary = -100000 * ( 1 + (int)progress.Get_playerOrganization().GetAveragePopularityRank_Org() );
			progress.AddMpEvent( 24, salary, progress.date.month );
			progress.AddOrgFriendship( 0, event_list[ message_count ].org_id, 15 );
			Set_Text( str[1] );
		} else {
			Set_Text( str[2] );
		}
	}
	
	/// <summary>
	/// ヘルプ要請
	/// </summary>
	private void Update_MineParty() {
		FP_ProgressData	progress	= FP_ProgressData.GetCurrent();	
		bool flg_choice = false;
		
		flg_choice = dialog_event_select.flg_result;
		
		Destroy(obj_Dialog);
		dialog_event_select = null;
		
		if ( flg_choice ) { //参加する
			FP_OrgData org = progress.Get_playerOrganization();
			// Ten times the other-party cost; every wrestler in every group of the player's
			// organization then gains 15 trust.
			int salary = -1000000 * ( 1 + (int)progress.Get_playerOrganization().GetAveragePopularityRank_Org() );
			progress.AddMpEvent( 24, salary, progress.date.month );
			foreach( var gd in org.group ){
				foreach ( var wid in gd.wrestler ){
					var wd = progress.GetFPWrestlerData(wid);
					wd.AddTrust( 15, true );
				}
			}
			Set_Text( str[1] );
		} else {
			Set_Text( str[2] );
		}
	}	
	
	/// <summary>
	/// ボーナスの支給
	/// </summary>
	private void Update_Bonus() {
		FP_ProgressData	progress		= FP_ProgressData.GetCurrent();	
		FP_OrgData org		= progress.Get_playerOrganization();
		bool flg_choice = false;
		
		flg_choice = dialog_event_select.flg_result;
		
		Destroy(obj_Dialog);
		dialog_event_select = null;
		
		if ( flg_choice ) {
			int org_pop = (int)org.GetAveragePopularityRank_Org();
			int country_pop = (int)FP_ProgressData.Get_Rank( org.popularity[(int)org.country] );
			// Integer average of organization and home-country ranks, e.g. (3 + 2) / 2 = 2. The
			// salary total is widened to long before the multiply, so the product is computed in
			// long.
			int ave_pop = ( org_pop + country_pop ) / 2;
			long salary = (long)org.Get_WrestlerAllSalary() * ave_pop;
			progress.AddMpEvent( 26 , -salary , progress.date.month );
			foreach( var gd in org.group ){
				foreach ( var wid in gd.wrestler ){
					var wd = progress.GetFPWrestlerData(wid);
					int ambition = FP_ParamUtil.GetAmbition(wid);
					// Ambition 4 gives +7 trust when paid; declining takes -(4 + 3) × 3 = -21.
					wd.AddTrust( ambition + 3, true );
				}
			}
			Set_Text( str[1] );
		} else {
			foreach( var gd in org.group ){
				foreach ( var wid in gd.wrestler ){
					var wd = progress.GetFPWrestlerData(wid);
					int ambition = FP_ParamUtil.GetAmbition(wid);
					wd.AddTrust( -(ambition + 3)*3, true );
				}
			}
			Set_Text( str[2] );
		}
	}
	
	/// <summary>
	/// ★コンディションアップ要請
	/// </summary>
	private void Update_Vacation() {
		FP_ProgressData	progress		= FP_ProgressData.GetCurrent();	
		bool flg_choice = false;
		
		flg_choice = dialog_event_select.flg_result;
		
		Destroy(obj_Dialog);
		dialog_event_select = null;

		if ( flg_choice ) {
			FP_OrgData org = progress.Get_playerOrganization();
			
			// Walks backwards from the end so RemoveAt never shifts an index not yet visited, and
			// stops above message_count so the current entry stays. Later participation and
			// match-demand entries are dropped; a dropped match demand also resets the cross
			// promotion.
			for ( int i = ( event_list.Count - 1 ); i > message_count; i-- ) {
				if ( event_list[i].event_no == (int)ORG_EVENT.PARTICIPATION_REQUEST ) {
					event_list.RemoveAt(i);
				} else if ( event_list[i].event_no == (int)ORG_EVENT.PARTICIPATION_DEMAND ) {
					event_list.RemoveAt(i);
				} else if ( event_list[i].event_no == (int)ORG_EVENT.MATCH_DEMAND ) {
					event_list.RemoveAt(i);
					progress.ResetCrossPromotion();
				}
			}

			// The entry's vacation type, cost and random_point drive the charge and
			// Set_VacationParam.
			progress.vacation = event_list[ message_count ].vacation;

			int cost = event_list[ message_count ].cost;			//年間費用
			int ramdom = event_list[ message_count ].random_point;	//強さランダム時の補正値

			progress.AddMpEvent( 10 , -cost, progress.date.month );

			Set_VacationParam( progress.vacation, ramdom );
			Set_Text( str[1] );
		} else {
			Set_Text( str[2] );
		}
	}
	
	
	/// <summary>
	/// vacationの予算によるレスラーのパラメータ変更
	/// </summary>
	private void Set_VacationParam( FP_VacationType type, int point ) {
		FP_ProgressData	progress	= FP_ProgressData.GetCurrent();
		FP_OrgData		org			= progress.Get_playerOrganization();

		foreach ( var gd in org.group ){			
			foreach ( var wid in gd.wrestler ){
				var wd = progress.GetFPWrestlerData(wid);
				// Bad budgets lower hp and ep by 10 × point, floored at 0, and cut trust; others
				// raise them, capped at 100, and add 2 × point trust. Example: point 3 with hp 80
				// gives 50 or 100.
				if ( type == FP_VacationType.BAD_BUDGET ) {
					wd.hp -= 10 * point;
					if ( wd.hp < 0 ) wd.hp = 0;
					wd.ep -= 10 * point;
					if ( wd.ep < 0 ) wd.ep = 0;
					int trust = -FacilityData.RefreshRoom_Effect(0, 2 * point );
					wd.AddTrust( trust, true ); //悪い場合
				} else {
					wd.hp += 10 * point;
					if ( wd.hp > 100 ) wd.hp = 100;
					wd.ep += 10 * point;
					if ( wd.ep > 100 ) wd.ep = 100;
					wd.AddTrust( 2 * point, true ); //良い場合
				}
			}
		}
	}
	
	/// <summary>
	/// ★デビュープラン
	/// </summary>
	private void Update_Broadcast( bool next ) {
		FP_ProgressData	progress		= FP_ProgressData.GetCurrent();	
		bool flg_choice = false;
		
		flg_choice = dialog_event_select.flg_result;
		
		Destroy(obj_Dialog);
		dialog_event_select = null;
	
		// Slot 0 holds this month's broadcast, slot 1 next month's.
		int id = 0;
		if ( next ) id = 1;

		if ( flg_choice ) {
			Set_Text( str[1] );
		} else {
			// Declining clears the slot and sets that area's interval to a random value from 1 to
			// 6.
			var brd_data = FP_BroadcastDataTable.GetBroadcastData( progress.regist_broadcast[id].BroadcastID );
			progress.broadcast_interval[(int)brd_data.Area] = UnityEngine.Random.Range( 1, 7 );
			progress.regist_broadcast[id].BroadcastID = FP_BroadcastEvent.None;
			progress.regist_broadcast[id].Contract_Month = 0;
			Set_Text( str[2] );
		}
	}
	
	/// <summary>
	/// Shows a result page, then skips the run of following entries with the same group_no, so the
	/// other branches of a choice are never shown. Example: groups 5, 5, 6 at indexes 0 to 2 with
	/// message_count 0 leave it at 2. Clearing flg_SetText makes the next Update_Event start that
	/// entry fresh.
	/// </summary>
	private void Set_Text( string text ) {
		obj_base.SetActive (true);
		
		Ngui_Lib.setText (obj_text, text );
		typewriter.ResetToBeginning();
		
		int group = event_list[message_count].group_no;
		message_count++; //つぎへ
		while ( message_count < event_list.Count ) {
			if ( group != event_list[message_count].group_no )
			{
				break;
			}
			message_count++;
		}
		flg_SetText = false;
	}
	
	/// <summary>
	/// Wrestlerの信頼値を変化させる trust = 変化値( マイナスの値も 可 ), flg = 変化値に強さの補正をかけるかどうか( true:かける, false:かけない )
	/// </summary>
	private void Set_wrestler_Trust(int trust, bool flg) {
		FP_ProgressData progress = FP_ProgressData.GetCurrent();
		FP_WrestlerData wrestler = progress.GetFPWrestlerData(event_list[message_count].wrestler_id);
		
		// true adds the value as given; false subtracts what FacilityData.RefreshRoom_Effect
		// returns for it.
		if ( flg ) {
			wrestler.AddTrust(trust, true);
		}else {
			int res_ef = -FacilityData.RefreshRoom_Effect(0,trust);
			wrestler.AddTrust(res_ef, true);
		}
	}
	
	/// <summary>
	/// Wrestlerのストレス値を変化
	/// </summary>
	private void Add_WrestlerSalaryStress(int add) {
		FP_ProgressData progress = FP_ProgressData.GetCurrent();
		FP_WrestlerData wrestler = progress.GetFPWrestlerData(event_list[message_count].wrestler_id);
		wrestler.Add_SalaryStress(add);
	}
	
	/// <summary>
	/// True while a selection dialog object is held.
	/// </summary>
	public bool IsSelectActive() {
		return dialog_event_select != null;
	}


	void Update() {
		if ( !flg_Active ) return;

		// While a selection dialog exists, input goes to it; once its flg_Active drops, Check
		// applies the result. Destroy takes effect at the end of the frame, after which Unity's ==
		// reports obj_Dialog as null.
		if( obj_Dialog != null ) {

			if ( dialog_event_select.flg_Active ) {
				return;
			}

			if ( Guide.inst != null ) {
				Guide.inst.ChangeID(215);
			}
			Check();
			return;
		}
		
		UpdateCursor();
		
		if ( typewriter.isActive ) {
			// && binds tighter than ||, so flg_Input gates only the confirm button; cancel and
			// right click finish the page either way.
			if ( flg_Input && GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) || 
				GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) || 
				Input.GetMouseButtonDown(1)) {
				typewriter.Finish();
			}
			else if( flg_Input && Input.GetMouseButton(0))
			{
				typewriter.Finish();
			}
			return;
		} else {
			// After a finished page, confirm or left click advances, or ends the dialog when no
			// entries remain.
			if ( flg_Input && GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) ) {
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
				if ( message_count >= event_list.Count ) {
					flg_Active = false;
				}
				else {
					Update_Event();
				}
			}else if( flg_Input && Input.GetMouseButtonDown(0))
			{
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
				if ( message_count >= event_list.Count ) {
					flg_Active = false;
				}
				else {
					Update_Event();
				}
			}
		}
	}
	/// <summary>
	/// Broadcast offer events add a title board from _prefabTable: this month's offer views index
	/// 0, while next month's and kept offers view index 1. Other events add nothing.
	/// </summary>
	void CreatePrefab()
	{
		FP_ProgressData	progress	= FP_ProgressData.GetCurrent();	
		Vector3 pos = new Vector3(0,0,0);

		switch ((ORG_EVENT)event_list[message_count].event_no) {
			
		case ORG_EVENT.BROADCAST_OFFER2:	// 今月のデビュー分
			var data = FP_BroadcastDataTable.GetBroadcastData( progress.regist_broadcast[0].BroadcastID );
			_create_obj = GameObject.Instantiate( _prefabTable[(int)ePrefab.Broadcast], this.transform, false );
			
			var broad_title_obj = _create_obj.GetComponent<FPM_Broadcast_title>();
			broad_title_obj.SetTitle((int)SaveData.inst.optionSettings.language, false);
			broad_title_obj.GetBoardObj().SetViewIndex( 0 );
			broad_title_obj.GetBoardObj().UpdateView();
			break;
		case ORG_EVENT.BROADCAST_OFFER_NEXT2:	// 来月のデビュー分
			var data_next = FP_BroadcastDataTable.GetBroadcastData( progress.regist_broadcast[1].BroadcastID );
			_create_obj = GameObject.Instantiate( _prefabTable[(int)ePrefab.Broadcast], this.transform, false );
			
			var broad_title_obj_next = _create_obj.GetComponent<FPM_Broadcast_title>();
			broad_title_obj_next.SetTitle((int)SaveData.inst.optionSettings.language, false);
			broad_title_obj_next.GetBoardObj().SetViewIndex( 1 );
			broad_title_obj_next.GetBoardObj().UpdateView();
			break;
		case ORG_EVENT.BROADCAST_OFFER_KEEP:
		case ORG_EVENT.BROADCAST_OFFER_KEEP_NEXT:
		case ORG_EVENT.BROADCAST_OFFER_KEEP_FIRST:
		case ORG_EVENT.BROADCAST_OFFER_KEEP_REGULAR:
			var data_keep = FP_BroadcastDataTable.GetBroadcastData( FP_BroadcastEvent.KeepId );
			_create_obj = GameObject.Instantiate( _prefabTable[(int)ePrefab.Broadcast], this.transform, false );
			
			var broad_title_obj_keep = _create_obj.GetComponent<FPM_Broadcast_title>();
			
			broad_title_obj_keep.SetTitle((int)SaveData.inst.optionSettings.language, false);
			broad_title_obj_keep.GetBoardObj().SetViewIndex( 1 );
			broad_title_obj_keep.GetBoardObj().UpdateView();
			break;
		}
	}
}
