/*
 * Dialog for editing a referee's settings across ten rows: name, seven graded settings, voice, and
 * Return. Awake caches the row objects, localizes the labels and fills them from
 * Menu_RefereeCreate.referee_data. Start loads the child-dialog prefabs with Update disabled.
 * Update then steps a sequence: fade in, take input, short wait, fade out, write edit_referee_data
 * back. Choosing a row opens a child dialog and sets flg_dialog; Update polls the Result_* methods
 * until one reports the child closed, then destroys Obj_Dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//レフェリーのスキルのダイアログ
public class Dialog_RefereeSkil : MonoBehaviour {

	//カーソルチェック用
	private const int CURROSR_MONTH = 10;

	//監視用
	public bool flg_Active = false;
	public bool flg_Return =false;
	private bool flg_dialog =false;

	private Ngui_Lib ngui;

	//のベースプレーン
	private GameObject Obj_Base_Plane =null;
	private GameObject[] Obj_Button = null;
	private GameObject[] Obj_Label = null;

	//参照のプレハブ
	GameObject prefab_DialogInput =null;
	GameObject prefab_DialogList=null;
	GameObject prefab_DialogScroll =null;
	GameObject prefab_Dialog_OK =null;

	//カーソルの記憶
	private int Active_Cursor=0;
	//マウスインプットのカーソル
	int mouse_pos = 0;

	/// <summary>
	/// Rows are indexed by language (0 is Japanese, 1 English) and columns by the stored value 0–4.
	/// For example, downTime 2 in English shows "Normal".
	/// </summary>
	private string[,] time = new string[,]
	{
		{ "長い" , "やや長い" ,"普通" , "やや短い" , "短い"  }	,
		{ "Long" ,"Slightly Long", "Normal" , "Slightly Short" , "Short" } 
	};

	/// <summary>
	/// Same layout as time, used for fallCount, foulCount, outCount and walkSpeed.
	/// </summary>
	private string[,] speed = new string[,]{
		{ "遅い" , "やや遅い" ,"普通" , "やや速い" , "速い"  }	,
		{ "Slow","Medium Slow", "Normal" , "Medium Fast" , "Fast"   } 
	};

	//配置のアルファ用
	float Plane_alpha=0.0f;

	// かけ声の名前リスト
	private	List<string> voice_name_list;

	//編集エディットが終わった時に渡してあげる構造体
	RefereeData edit_referee_data;

	//ガイド参照
	Guide GuideScript = null;
	/// <summary>
	/// Keeps the guide text that was showing when the dialog opened, so Seq 4 can restore it.
	/// </summary>
	string infoh_tmp="";

	//初期化に使用
	private void Awake()
	{
		ngui = Menu_ResourceManager.Get_Ngui ();

		//スキルの評価スクリプトが泣ければ足しとく
		if (Skill_List.GetInst () == null) {
			// Adds a Skill_List instance to this object only when none is registered yet.
			this.gameObject.AddComponent<Skill_List>();
		}

		//ガイド
		GameObject guide = GameObject.Find ("Guide");
        if( guide != null ) {
            GuideScript = guide.GetComponent<Guide>();
			infoh_tmp = GuideScript.GetText();
		}


		//背景プレーン取得
		Obj_Base_Plane = transform.Find ("BasePlane").gameObject;
		Obj_Base_Plane.SetActive (false);

		// Both arrays hold ten entries, matching children Cursor0 through Cursor9; the button and
		// label for a row share its index.
		Obj_Button = new GameObject[CURROSR_MONTH];
		Obj_Label = new GameObject[CURROSR_MONTH];

		GameObject[] Obj_Category =new GameObject[CURROSR_MONTH];
		//オブジェクト取得
		for (int i = 0; i < CURROSR_MONTH; i++) {
			Obj_Button[ i ] = transform.Find ("BasePlane/Cursor"+i+"/Button").gameObject;
			Ngui_Lib.AddBoxCollider (Obj_Button[i],0.0f);

			Obj_Label[ i ] = transform.Find ("BasePlane/Cursor"+i+"/Button/Label").gameObject;
			Obj_Category[ i ] = transform.Find ("BasePlane/Cursor"+i+"/Category/Label").gameObject;
		}

		// 言語選択
		// 日本語
		if ((int)SaveData.inst.optionSettings.language== 0) {
			// Only Japanese rewrites the category labels. Nine names cover rows 0–8, and every
			// other language keeps the prefab's text.
			string[] name = new string[]{
				"名前"	,"ダウン時間","フォールカウント","反則カウント","場外カウント"
					,"移動速度","乱入時間チェック","干渉時間","かけ声" 
			};

			for(int i=0;i<name.Length;i++){
				Ngui_Lib.setText (Obj_Category[i],name[i]);
			}
		}

		string[,] voice_name={
			{ "アメリカ人男1","アメリカ人男2" ,"アメリカ人男3" , "アメリカ人男4" , "アメリカ人男5" , "アメリカ人男6" , 	"アメリカ人女1","アメリカ人女2"
				,	"日本人男1","日本人男2" ,"日本人男3" , "日本人男4" , "日本人男5" , "日本人男6"  ,"日本人男7" 	,"日本人女1","日本人女2","日本人女3"	,"日本人女4","日本人女5"
			}	,
			{ "American Male 1","American Male 2","American Male 3","American Male 4","American Male 5","American Male 6","American Female 1","American Female 2"
				,	"Japanese Male 1","Japanese Male 2" ,"Japanese Male 3" , "Japanese Male 4" , "Japanese Male 5" , "Japanese Male 6"  ,"Japanese Male 7" 	,"Japanese Female 1","Japanese Female 2","Japanese Female 3"	,"Japanese Female 4","Japanese Female 5"
			} 
		};

		voice_name_list =new List<string>();
		// voice_name.Length counts both rows (40 entries), so halving it gives 20 names for the
		// current language.
		for(int i=0;i<voice_name.Length/2;i++){
			voice_name_list.Add ( voice_name[ (int)SaveData.inst.optionSettings.language, i ] );
		}

		// エディットデータを受け取る（参照の場合はここでもらって、帰ってくる時に渡そう）
		edit_referee_data = Menu_RefereeCreate.referee_data;

		Ngui_Lib.setText (Obj_Label[0],edit_referee_data.Prm.name);
		// Each stored value indexes the column directly, so it must stay within 0–4.
		Ngui_Lib.setText (Obj_Label[1], time[ (int)SaveData.inst.optionSettings.language , edit_referee_data.Prm.downTime ] );
		Ngui_Lib.setText (Obj_Label[2],speed[ (int)SaveData.inst.optionSettings.language, edit_referee_data.Prm.fallCount ] );
		Ngui_Lib.setText (Obj_Label[3],speed[ (int)SaveData.inst.optionSettings.language,edit_referee_data.Prm.foulCount ]);
		Ngui_Lib.setText (Obj_Label[4],speed[ (int)SaveData.inst.optionSettings.language ,edit_referee_data.Prm.outCount ]);
		Ngui_Lib.setText (Obj_Label[5],speed[ (int)SaveData.inst.optionSettings.language,  edit_referee_data.Prm.walkSpeed ]);
		Ngui_Lib.setText (Obj_Label[6],time[ (int)SaveData.inst.optionSettings.language, edit_referee_data.Prm.rumbleTime ]);
		Ngui_Lib.setText (Obj_Label[7],time[ (int)SaveData.inst.optionSettings.language, edit_referee_data.Prm.interfereTime ]);

		RefereeVoiceTypeEnum voice_num = edit_referee_data.Prm.voiceType;

		// The voice label uses the index where voiceTypeList_Referee matches the stored type, so
		// that list must align with voice_name_list. If nothing matches, the prefab text stays.
		for (int i = 0; i < Skill_List.voiceTypeList_Referee.Length; i++) {
			if( voice_num == Skill_List.voiceTypeList_Referee [i] ){
				Ngui_Lib.setText (Obj_Label[8], voice_name_list[i] );
			}
		}

		string[] Return ={
			"戻る"	, "Return"
		};
		Ngui_Lib.setText(Obj_Label[9],Return[ (int)SaveData.inst.optionSettings.language ]);

		// Tells the opener the dialog is live; it is cleared in Seq 4.
		flg_Active = true;
	}

	//アルファアニメーションの更新のs
	private bool Update_AlphaAnim(bool flg){

		//フラグ初期化
		bool anim_end=false;

		//トグルのはいふらぐているtrueなら薄くしていく
		if(flg==false){
			//正の方向にアルファ足す
			Plane_alpha += Time.deltaTime * 10.0f;
			// Fade-in is linear at 10 per second, about 0.1 s from 0 to 1, and it clamps at 1.
			if(Plane_alpha > 1.0f ){
				Plane_alpha = 1.0f;
				anim_end=true;
			}
		}else{

			//負の方向に足す
			Plane_alpha*= 0.8f;//ちょっとちょっとラーカーTの方が見た目良かった

			// Fade-out multiplies by 0.8 each frame. From 1.0 it reaches 0.018 after 18 frames,
			// then snaps to 0 and reports done.
			if(Plane_alpha < 0.02f ){//終りの方の誤差あると可視化してしまう
				Plane_alpha = 0.0f;
				anim_end=true;
			}
		}
		Ngui_Lib.change_color_alpha (Obj_Base_Plane,Plane_alpha);


		//アニメ結果を戻り値として返してやる
		return anim_end;
	}

	//状態の更新
	private void ChangeState(){
		// Exactly one button, the one at Active_Cursor, gets the "on" texture.
		for (int i = 0; i < CURROSR_MONTH; i++) {
			if (i == Active_Cursor) {
				ngui.changeTexture ( Obj_Button[i], "None_button_on" );
			} else {
				ngui.changeTexture ( Obj_Button[i], "tournament_Nameplate" );
			}
		}
	}

	//入力の受付
	private bool UserInput(){
		//選択肢のリターン
		bool ret=false;

		// Up and Down wrap around: 0 going up becomes 9, and 9 going down becomes 0. Only one
		// action is handled per frame, in the order of this chain.
		if( GamePadMan.GetButtonRepeating ( PadPort.Any , ButtonAct.CursorUp ) ){
			Menu_SoundManager.Play_SE ( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
			Active_Cursor--;
			if (Active_Cursor < 0) {
				Active_Cursor = 9;
			}
			ChangeState ();


		}else if( GamePadMan.GetButtonRepeating ( PadPort.Any , ButtonAct.CursorDown ) ){
			Menu_SoundManager.Play_SE ( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
			Active_Cursor ++;
			if(Active_Cursor >= CURROSR_MONTH ){
				Active_Cursor = 0;
			}
			ChangeState();

		}else if( GamePadMan.GetButtonDown ( PadPort.Any , ButtonAct.Confirm ) ){
			Menu_SoundManager.Play_SE ( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE );

			//EnterもなMouseにもReturnしていないことで分岐
			switch(Active_Cursor){
			// Row 0 opens text entry, row 8 the voice scroll, and row 9 finishes. Rows 1–7 open a
			// pull-down list.
			case 0:
				Set_Input ();
				break;
			case 8:
				Set_DialogScroll ();
				break;
			case 9:
				ret =true;//もどるでmenuに戻ることから
				break;
			default:
				Set_PullDown (Active_Cursor);
				break;
			}

		}else if( GamePadMan.GetButtonDown ( PadPort.Any , ButtonAct.Cancel ) ){
			Menu_SoundManager.Play_SE ( Menu_SoundManager.SYSTEM_SOUND.CANCEL , Menu_SoundManager.PLAY_TYPE.ONCE );
			// The first Cancel jumps to Return; a second Cancel while on Return exits.
			if (Active_Cursor == 9) {
				ret = true;
			}
			else {
				Active_Cursor = 9;
				ChangeState ();
			}


		}else if( Mouse_Input() == true ){
			ret =true;
		}

		return ret;
	}

	/// <summary>
	/// mouse_pos remembers the last hovered row and is -1 when nothing is hit. It returns true only
	/// when row 9 is clicked; other clicks open that row's dialog.
	/// </summary>
	private bool Mouse_Input(){

		//マウスの処理
		if (Menu_MouseInput.Check_HitObject () == false) {
			mouse_pos = -1;
			return false;
		}

		for (int i = 0; i < Obj_Button.Length; i++) {
			//ヒットオブジェクトが当たり判定と一致していたら
			if (Obj_Button [i] == Menu_MouseInput.GetHiTObject ()) {
				// A click moves the cursor if needed, then acts like Confirm on that row.
				if(Input.GetMouseButtonDown(0)){
					Menu_SoundManager.Play_SE ( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE );

					if(Active_Cursor!=i){
						mouse_pos = i;
						Active_Cursor=mouse_pos;
						ChangeState();
					}


					//完了ボタンにヒットしていたら返り値にtrue
					if (Active_Cursor == 0 || Active_Cursor == 8 || Active_Cursor == 9  ) {
						if (Active_Cursor == 0) {
							Set_Input ();
						} else if (Active_Cursor == 8) {
							Set_DialogScroll ();
						}else{
							return true;
						}
					//リストボタンならダイアログ展開
					} else {
						Set_PullDown (Active_Cursor);
					}
				//前回ポジションと違っていたらカーソルを動かす
				} else {
					// Plain hover moves the cursor, with sound, only when the pointer enters a
					// different row.
					if (mouse_pos != i) {
						if (Active_Cursor == i) {
							mouse_pos = Active_Cursor;
						} else {
							Menu_SoundManager.Play_SE ( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE );
							mouse_pos = i;
							Active_Cursor = mouse_pos;
							ChangeState();
						}
					}
				}
			}
		}

		return false;
	}



	//いろいろ初期化
	IEnumerator Start(){
		// Update stays off until all four prefabs have loaded, so no child dialog is instantiated
		// from a null prefab.
		this.enabled = false;	// 準備が整うまでUpdateを回さない

		//名前入力のダイアログのプレハブロード
		yield return StartCoroutine ( LoadAsyncAsset ( "Interface/Prefab/Dialog_InputText" , asset => {
			this.prefab_DialogInput = asset as GameObject;
		}));

		//リストのダイアログのプレハブロード
		yield return StartCoroutine ( LoadAsyncAsset ( "Interface/Prefab/Dialog_SelectList" , asset => {
			this.prefab_DialogList = asset as GameObject;
		}));

		//かけ声スクロールのダイアログのプレハブロード
		yield return StartCoroutine ( LoadAsyncAsset ( "Interface/Prefab/Dialog_Scroll" , asset => {
			this.prefab_DialogScroll = asset as GameObject;
		}));

		yield return StartCoroutine ( LoadAsyncAsset ( "Interface/Prefab/Dialog_OK" , asset => {
			this.prefab_Dialog_OK = asset as GameObject;
		}));

		Active_Cursor = 0;

		flg_dialog = false;
		ChangeState();
		Obj_Base_Plane.SetActive (true);
		this.enabled=true;	// Update()を回す
		Update_AlphaAnim (false);
	}

	//使いまわすよ、非同期ロード()
	private IEnumerator LoadAsyncAsset( string path , System.Action<object> callback ) {
		// Polls once per frame until the load is done, then passes the asset to the callback.
		ResourceRequest resReq = Resources.LoadAsync( path );
		while( !resReq.isDone ) {
			yield return 0;
		}
		if(!(callback == null)) {
			callback( resReq.asset );
		}
	}


	//毎フレームの更新
	int Seq = 0;
	/// <summary>
	/// Seq runs 0 to 5 and never goes back; Seq 5 is idle, so the dialog does nothing more after
	/// writing back.
	/// </summary>
	float delay = 0.0f;



	private void Update()
	{
		// While an OK dialog is active, nothing else runs, including child-dialog polling.
		if (UpdateOkDialog() == true) {
			return;
		}
			
		//OKダイアログが消えてから裏の処理したい
		if(flg_dialog){
			//ダイアログからの帰ってきた時の処理 (bool ReturnValue = Result_InputTextDialog () ||  Result_ListDialog() ) で論理||演算で一つでも帰ってきてればtrueが入る
			if( Result_InputTextDialog () ||  Result_DialogScroll () || Result_ListDialog() )
			{
				// The Result_* calls short-circuit on ||, and each returns false when its
				// component is null. In Unity this includes a component whose object was already
				// destroyed, so only the live child is checked.
				flg_dialog =false;
				//destory
				Destroy(Obj_Dialog);
			}
			return;
		}

		//Seqにより処理を分けています
		switch (Seq) {

		case 0:
			if (Update_AlphaAnim (false) == true)
				Seq++;
			break;

		// While no choice is made, the guide text follows the cursor: ID 597 plus the row, so row
		// 3 gives 600.
		case 1:
			if (UserInput () == true) {
				delay = 0.0f;
				Seq++;
			}
			// 充当テキスト
			else if (GuideScript != null)
					GuideScript.SetInfoh((GlobalParam.IFH_VAL)(597+Active_Cursor));
			break;

		// Holds for more than 0.25 s before the fade-out starts.
		case 2:
			delay+=Time.deltaTime;
			if(delay > 0.25f)
				Seq++;				
			break;

		case 3:
			if (Update_AlphaAnim (true) == true)
				Seq++;
			break;

		// Writes the edited data back for the opener and stops match sound effects, then restores
		// the guide text and moves to the idle state.
		case 4:
			//ダイアログスクリプトに問いかけて、falseなら呼び出し元に帰る処理

				flg_Active = false;

			// Refereeデータコピー
			Menu_RefereeCreate.referee_data = edit_referee_data;
			// 鳴ってる音を止めるよ
			Menu_SoundManager.Destroy_Match_SeData ( true );
			Seq++;

			// ガイドテキスト
			if(GuideScript != null)
			    GuideScript.SetText(infoh_tmp);

			break;	
		case 5:
			break;
		}
	}


	//--------------------------------------------------------- 以下切り分け

	//★★用語　配置、プレーン、複合体、完全体、複合オブジェクト順に大きいものとして扱います


	//文字入力ダイアログを子の"BasePlane/Dialog_InputText（"Prefab/Dialog_InputText"）"何故かサイズが大きいよ。
	GameObject Obj_Dialog=null;
	/// <summary>
	/// These references stay set after a child closes; the null checks in Result_* depend on Unity
	/// treating destroyed components as null.
	/// </summary>
	Dialog_InputText edit_dialog_inputText=null;
	Dialog_List edit_Dialog_List=null;
	string[] buttonList;
	Dialog_Scroll edit_Dialog_Scroll=null;

	/// <summary>
	/// Sets flg_dialog first, so Update stops taking row input from the next frame on.
	/// </summary>
	private void Set_Input()
	{
		int lang = (int)SaveData.inst.optionSettings.language;
		flg_dialog = true;
		Transform Canvas_Object = ngui.GetTransform_CC ();
		//インスタンス化した後処理をするのでゲームオブジェクトを用意します
		Obj_Dialog = GameObject.Instantiate (prefab_DialogInput);
		//インスタンスのことで。
		Obj_Dialog.transform.parent = Canvas_Object;
		Obj_Dialog.transform.localScale = Vector3.one;

		edit_dialog_inputText = Obj_Dialog.GetComponent <Dialog_InputText>();
		// The name is limited to 20 characters and prefilled with the current name.
		edit_dialog_inputText.Set_TextLimit ( 20 );

		string[] label ={
			"レフェリーネーム入力" , "Name Entry"
		};
		edit_dialog_inputText.Set_Label(label[lang]);
		edit_dialog_inputText.Set_ButtonLabel (StringData.Decide[lang],StringData.Cancel[lang]);
		edit_dialog_inputText.SetInputText(edit_referee_data.Prm.name);
	}


	/// <summary>
	/// Reports false while the child is open. Once closed it always returns true, but the name
	/// changes only when flg_InputText shows the text was confirmed.
	/// </summary>
	private bool Result_InputTextDialog(){
		//ダイアログがtrueになっていないらここの処理はいらねぇ、
		if (edit_dialog_inputText == null)
			return false;


		//返り値でこれが失敗入力なら通さない
		if (edit_dialog_inputText.flg_Active ==true)
			return false;

		if (edit_dialog_inputText.flg_InputText) {
			//画面レイアウトを変えたらえらい目に合う関数だから、完全体が引数にあるといいね（今後のためにメモっとく）
			string ResultText = edit_dialog_inputText.Get_Text();
			Ngui_Lib.setText(Obj_Label[Active_Cursor],ResultText);
			//返ってきたらセットやで！
			edit_referee_data.Prm.name=ResultText;
		}

		return true;
	}

	//リストを作る@
	private void Set_Label_List(string[,] str){
		List<string> name_list = new List<string> ();
		// Copies the current language's row of a 2×5 table, so buttonList always has five entries.
		for (int i = 0; i < str.Length / 2; i++) {
			name_list.Add ( str[ (int)SaveData.inst.optionSettings.language, i ] );
		}

		buttonList = new string[ str.Length/2 ];
		for (int i = 0; i < str.Length / 2; i++) {
			buttonList [i] = name_list[i];
		}
	}

	//リスニューすダイアログを子の"BasePlane/Dialog_List（"Prefab/Dialog_List"）
	private void Set_PullDown(int row)
	{
		flg_dialog = true;

		Obj_Dialog = GameObject.Instantiate (prefab_DialogList);
		Transform Canvas_Object = ngui.GetTransform_CC ();
		//インスタンスのことで。
		Obj_Dialog.transform.parent = Canvas_Object;
		Obj_Dialog.transform.localScale = Vector3.one;
		Obj_Dialog.transform.localPosition = Vector3.zero;

		edit_Dialog_List = Obj_Dialog.GetComponent < Dialog_List>();

		Menu_MouseInput.RegistCancelButton (Obj_Button,false);



		// now is the stored value, so the list opens with the current choice selected; regist_num
		// also receives it.
		int now = 0;
		// Rows 1, 6 and 7 are durations and use the time labels; rows 2–5 use the speed labels.
		if (row == 1 || row == 6 || row == 7) {

			Set_Label_List (this.time);

			switch (row) {
			case 1:
					now = edit_referee_data.Prm.downTime;
				break;

			case 6:
				now = edit_referee_data.Prm.rumbleTime;
				break;

			case 7:
				now = edit_referee_data.Prm.interfereTime;
				break;
			}

			edit_Dialog_List.Set_List(buttonList, now );
			edit_Dialog_List.regist_num = now;
			edit_Dialog_List.Set_Position(Get_ButtonPosition());

		} else {

			Set_Label_List (this.speed);

			switch (row) {
			case 2:
				now = edit_referee_data.Prm.fallCount;
				break;

			case 3:
				now = edit_referee_data.Prm.foulCount;
				break;

			case 4:
				now = edit_referee_data.Prm.outCount;
				break;

			case 5:
				now = edit_referee_data.Prm.walkSpeed;
				break;
			}

			edit_Dialog_List.Set_List(buttonList, now);
			edit_Dialog_List.regist_num = now;
			edit_Dialog_List.Set_Position (Get_ButtonPosition());

		}

	}

	/// <summary>
	/// result_num indexes the buttonList built when the list opened, and the switch maps
	/// Active_Cursor back to the same field Set_PullDown read.
	/// </summary>
	private bool Result_ListDialog()
	{
		//ダイアログがtrueになっていないらここの処理はいらねぇ、
		if (edit_Dialog_List == null)
			return false;
		
		if (edit_Dialog_List.flg_Active == true)
			return false;

		Ngui_Lib.setText (Obj_Label [Active_Cursor], buttonList [edit_Dialog_List.result_num]);

		//返ってきたらセットやで！

		switch (Active_Cursor) {
			case 1://次（i=[1]のSetPullDown実行時）
				edit_referee_data.Prm.downTime = edit_Dialog_List.result_num;
				break;

			case 2:
				edit_referee_data.Prm.fallCount = edit_Dialog_List.result_num;
				break;

			case 3:
				edit_referee_data.Prm.foulCount = edit_Dialog_List.result_num;
				break;

			case 4:
				edit_referee_data.Prm.outCount = edit_Dialog_List.result_num;
				break;

			case 5:
				edit_referee_data.Prm.walkSpeed = edit_Dialog_List.result_num;
				break;

			case 6:
				edit_referee_data.Prm.rumbleTime= edit_Dialog_List.result_num;

			break;

			case 7:
				edit_referee_data.Prm.interfereTime= edit_Dialog_List.result_num;
				break;

		}

		//自分的に　完全体、複合、プレーン、配置　の順に小さくなるイメージ
		return true;
	}

	int before_num =-1;
	/// <summary>
	/// before_num holds the last previewed voice index and is -1 when nothing has been previewed.
	/// </summary>
	private void Set_DialogScroll()
	{
		flg_dialog = true;
		//ダイアログインスタンス化
		Obj_Dialog = GameObject.Instantiate (prefab_DialogScroll);
		//呼び出しキャンバスの取得
		Transform Canvas_Object = ngui.GetTransform_CC();
		Obj_Dialog.transform.parent = Canvas_Object;
		Obj_Dialog.transform.localScale = Vector3.one;
		Obj_Dialog.transform.localPosition = Vector3.zero;

		edit_Dialog_Scroll = Obj_Dialog.GetComponent < Dialog_Scroll>();

		UILabel Obj_Name = Obj_Label [Active_Cursor].GetComponent<UILabel> ();
		// The starting cursor comes from matching the row's displayed text against
		// voice_name_list, not from the stored voice type.
		for(int i=0;i<voice_name_list.Count;i++){
			if (Obj_Name.text == voice_name_list [i]) {
				edit_Dialog_Scroll.Get_Cursor (i);
				break;
			}
		}
			
		edit_Dialog_Scroll.Set_Former(Obj_Name.text);

		edit_Dialog_Scroll.SetLabel (voice_name_list);

		edit_Dialog_Scroll.Set_Position (Get_ButtonPosition (), false);

			Menu_MouseInput.RegistCancelButton (Obj_Button,false);


	}
	private bool Result_DialogScroll()
	{
		//ダイアログがtrueになっていないらここの処理はいらねぇ、
		if (edit_Dialog_Scroll == null)
			return false;

		//分岐なし処理

			int voice_num = edit_Dialog_Scroll.Get_ResultCurosrNum ();

			// Each time the highlighted voice changes, the current sound stops and that voice
			// type's "Fight" line plays. wait_time grows by 0.5 per change.
			if (before_num != voice_num) {
				Menu_SoundManager.Destroy_Match_SeData ( false );
				Menu_SoundManager.Load_RefereeVoice ( Skill_List.voiceTypeList_Referee [voice_num] );
				Menu_SoundManager.Play_RefereeVoice ( RefeVoiceEnum.Fight , 1.0f );
				before_num = voice_num;
				edit_Dialog_Scroll.wait_time += 0.5f;
			} 


		//返り値でこれが失敗入力なら通さない
			if (edit_Dialog_Scroll.flg_Active == true)
				return false;

			// Resetting to -1 makes the next opening preview its first highlighted voice again.
			Menu_SoundManager.Destroy_Match_SeData ( false );
			before_num = -1;

		//キャンセルが入っていた時の処理
			if( edit_Dialog_Scroll.flg_Cancel == true)
				return true;



				//返ってきたらセットやで！
				string ResultText = edit_Dialog_Scroll.Get_Result ();

				// Newlines in the result are turned into spaces so the row label stays on one
				// line.
				ResultText = ResultText.Replace ("\n", " ");

				Ngui_Lib.setText (Obj_Label [Active_Cursor], ResultText);
				//画面レイアウトを変えたらえらい目に合う関数だから、完全体が引数にあるといいね（今後のためにメモっとく）
				edit_referee_data.Prm.voiceType = Skill_List.voiceTypeList_Referee [edit_Dialog_Scroll.Get_ResultCurosrNum ()];

		return true;
	}


	//ボタンの表示位置を返す
	private Vector3 Get_ButtonPosition(){


		//プレビューのデータと配置のデータはUIの大きさの異なるので

		//用語　UI（「UI_Root_Dialog」などの意味で使用)

		float UI_px_Size = 102.0f;


		//細かいデータの取得
		UISprite ObjSprite =Obj_Button[Active_Cursor].GetComponent<UISprite>();
		// The button's widget width is used to offset the child dialog from the button.
		UIWidget ObjWidget = ObjSprite.GetComponent<UIWidget>();


		//フィルムメモリを取得したボタンのワールドポジションに書き込み
		Vector3 ButtonWorldPosition= Obj_Base_Plane.transform.localPosition;
		// Sum of the base plane's and the button's local positions. It is read as canvas-space
		// because child dialogs are parented to the canvas.
		ButtonWorldPosition += Obj_Button[Active_Cursor].transform.localPosition;

		//Dialogのサイズ分UI_pxサイズを足す（真ん中にあるから2で割る）と右端に張り付く
		ButtonWorldPosition.x += UI_px_Size+ (ObjWidget.width/2f);


		//この関数は、○ボタンを押してから呼ばれるやでー


		//リストノ座標調整
		if (Active_Cursor == 8  )
		{
			//リストの場合は下に出す
			ButtonWorldPosition.x += 33;
			// Row 8 gets an extra offset of (33, 40). For example, a 200-wide button then shifts x
			// by 102 + 100 + 33.
			ButtonWorldPosition.y += 40;
		}


		return ButtonWorldPosition;
	}

	GameObject Obj_DialogOk=null;
	Dialog_OK edit_Dialog_OK=null;

	//ダイアログ生成
	void WakeUp_Dialog_OK(string msg){
		// The OK dialog is parented to the dialog camera directly, not to the canvas used by the
		// other child dialogs.
		GameObject dialog =  Obj_DialogOk = GameObject.Instantiate (prefab_Dialog_OK);
		dialog.transform.parent =  GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
		dialog.transform.localScale = Vector3.one;


		edit_Dialog_OK = dialog.GetComponent<Dialog_OK>();
		edit_Dialog_OK.Set_Label(msg);
	}

	//アップデートのリターン
	bool UpdateOkDialog(){
		//falseでreturnして終了！、trueでスクリプトからゲームオブジェクトを削除して終了！
		if (edit_Dialog_OK == null)
			return false;
		else {
			// Returns true while the OK dialog is open. Once it closes, the OK dialog is destroyed
			// and this returns false every frame, since edit_Dialog_OK stays set.
			if (edit_Dialog_OK.flg_Active == true)
				return true;
			else {
				//更新の最中Dialogを消す
				GameObject.Destroy (Obj_DialogOk);
				return false;
			}

		}
	}

}
