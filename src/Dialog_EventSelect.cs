/*
 * Runs a yes/no (or three-way) choice dialog for one wrestler, with an optional profile sub-dialog
 * and an event background. Awake builds the buttons and their language labels, and Start reads the
 * wrestler's name and puts the cursor in the unselected state -1. Callers may then switch to three
 * choices with Set_TriSelect, or set the text and background. Each frame Update waits while a
 * profile sub-dialog is open; otherwise, while flg_Active is set, it takes mouse input before
 * keyboard input, then redraws the button textures. Confirming writes flg_result and result_num
 * and clears flg_Active, which stops input until SetReactive is called.
 */
using UnityEngine;

public class Dialog_EventSelect : MonoBehaviour {

	/// <summary>
	/// -1 means no button is highlighted yet; Confirm is ignored until the cursor leaves this
	/// value.
	/// </summary>
	const int cInitCursorPos = -1;

	public static Dialog_EventSelect inst;
	public bool flg_Active;

	public bool flg_result;		//結果
	public int result_num;		//結果番号

	public WrestlerID wrestler_id;		//レスラー番号

	//アクティブボタン
	int Active_Cursor;				//現在選択しているボタンの番号
	/// <summary>
	/// Index of the button the mouse last hovered, so staying on the same button does not replay
	/// the cursor sound every frame.
	/// </summary>
	int Mouse_Cursor;				//マウスカーソルのお知らせ
	/// <summary>
	/// Number of buttons the keyboard cursor wraps over: 2 by default, 3 after Set_TriSelect.
	/// </summary>
	int button_max;					//レスラーを選択できる数

	bool flg_triSelect;				//３種ボタンフラグ(エンドレスA用)

	//オブジェクト
	GameObject obj_window;			//説明欄
	GameObject obj_info;			//レスラー詳細
	UITexture objBG;
	Texture bgTex;
	public GameObject[] obj_data;	//データ
	public GameObject obj_cursor;	//カーソル(レスラー詳細)
	GameObject[] obj_button;

	//クラス
	Ngui_Lib ngui;
	Dialog_OrgWrestlerInfo wrestler_info;

	void Awake(){
		inst = this;
		flg_Active = true;

		//オブジェクトの取得
		obj_window = transform.Find ("BasePlane/window").gameObject;
		
		//選択ボタンの初期化
		obj_button = new GameObject[3];
		// Rows are button indices and columns are language indices, so button0 is No and button1
		// is Yes; the third row stays blank until Set_TriSelect relabels it.
		string[,] str = new string[,]{
			{"いいえ","No"},
			{"はい","Yes"},
			{"",""}
		};
		for (int i = 0; i < obj_button.Length; i++) {
			obj_button [i] = transform.Find ("BasePlane/button" + i).gameObject;
			SetLabel (obj_button [i], str[i,(int)SaveData.inst.optionSettings.language]);
			Ngui_Lib.AddBoxCollider (obj_button [i], -30);

			//３択以降は表示はしないです;
			if(2 > i) continue;
			obj_button[i].SetActive(false);
		}

		string[] str2 = new string[]{"レスラー詳細","Wrestler Profile"};
		Ngui_Lib.setText (obj_data [0], str2[ (int)SaveData.inst.optionSettings.language]);

		//デフォルト(2択)
		button_max = 2;

		//追加オブジェクト情報
		objBG = transform.Find ("BasePlane/BG").gameObject.GetComponent<UITexture>();
		objBG.gameObject.SetActive(false);
	}
	// Use this for initialization
	void Start () {
		Active_Cursor = cInitCursorPos;
		ngui = Menu_ResourceManager.Get_Ngui ();	 //非同期読み込み用

		//ラベル書き換え
		WrestlerParam param = DataBase.GetWrestlerParam (wrestler_id);
		Ngui_Lib.setText (obj_data [1], param.name1);

		UpdateButton ();
	}

	public void SetEnableBasePlaneSprite(bool enable) {
		UISprite basePlane = transform.Find ("BasePlane").gameObject.GetComponent<UISprite> ();
		if (basePlane != null) {
			basePlane.enabled = enable;
		}
	}

	public void SetReactive() {
		flg_Active = true;
	}

	#region Setting

	//ダイアログ用:レスラー詳細を無効化
	public void DetailsButton_Invisible(){
		transform.Find("BasePlane/WrestlerData").gameObject.SetActive(false);
		transform.Find("BasePlane/WrestlerName").gameObject.SetActive(false);
		obj_cursor.SetActive(false);
	}

	//ダイアログ用:イベントマッチの三択設定
	public void Set_TriSelect(string[] labels){
		// Call this after Awake has built obj_button. labels needs at least 3 entries; fewer throws.
		flg_triSelect = true;
		obj_button [2].SetActive (true);

		// The buttons are laid out 250 apart starting at x = -250 and keep the first button's y
		// and z, so the three sit at -250, 0 and 250.
		Vector3 pos = obj_button [0].transform.localPosition;
		pos.x = -250f;

		for (int i = 0; i < obj_button.Length; i++) {
			obj_button [i].transform.localPosition = pos;
			SetLabel (obj_button [i], labels [i]);
			pos.x += 250;
		}
		button_max = 3;
	}


	//文章
	void SetLabel(GameObject obj,string text){
		UILabel label = obj.transform.Find ("label").GetComponent<UILabel>();
		label.text = text;
	}

	//文章を数値に入力
	int GetLabel(GameObject obj){
		UILabel label = obj.transform.Find ("label").GetComponent<UILabel>();
		return int.Parse(label.text);
	}

	public void Set_Text(string text){
		SetLabel (obj_window, text);
	}

	/// <summary>
	/// Releases the previously loaded texture first, so at most one loaded texture is held at a
	/// time. With bgEvent the texture goes to that 3D background and the flat BG plane is left as
	/// it was; otherwise the plane shows the texture and is switched on.
	/// </summary>
	public void Set_Bg(FP_EventBG bg, FP_BG_Event bgEvent = null) {
		// 以前読み込んでたアセットは解放しとく
		if(bgTex != null) {
			Resources.UnloadAsset(bgTex);
			bgTex = null;
		}

		// なしが渡されてきたら処理終了
		if(bg == FP_EventBG.None) {
			objBG.gameObject.SetActive(false);
			return;
		}

		// アセットバンドルから画像を読み込む
		bgTex = FP_EventBGLoader.LoadEventImage(bg);
		if(bgEvent != null) {
			// 3D背景にテクスチャを貼る
			bgEvent.SetTexture(bgTex);
		}else{
			objBG.mainTexture = bgTex;
			objBG.gameObject.SetActive(true);
		}
	}
	#endregion

	#region 入力処理

	void Keybord_Input(){
		// Confirm needs a highlighted button, and Input_Confirm reads the cursor before flg_Active
		// is cleared.
		if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Confirm) && Active_Cursor != cInitCursorPos) {
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT , 
			                           Menu_SoundManager.PLAY_TYPE.ONCE , 1);
			Input_Confirm ();
			flg_Active = false;

		} else if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonDown(1)) {
			return;
		}
		else if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorLeft)) {
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR , 
			                           Menu_SoundManager.PLAY_TYPE.ONCE , 1);
			// From the unselected state Left picks the first button and Right picks the last;
			// otherwise the cursor wraps, e.g. with 3 buttons Left from 0 goes to 2.
			if (Active_Cursor == cInitCursorPos) {
				Active_Cursor = 0;
			} else {
				Active_Cursor--;
				if( Active_Cursor < 0 ) {
					Active_Cursor = button_max-1;
				}
			}
		}
		else if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorRight)) {
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR , 
			                           Menu_SoundManager.PLAY_TYPE.ONCE , 1);
			if (Active_Cursor == cInitCursorPos) {
				Active_Cursor = button_max - 1;
			} else {
				Active_Cursor++;
				if( Active_Cursor > button_max -1) {
					Active_Cursor = 0;
				}
			}
		}
		else if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorUp)
		         || GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorDown)) {
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR , 
			                           Menu_SoundManager.PLAY_TYPE.ONCE , 1);
			// Up or Down only give an initial highlight: the middle button in three-way mode,
			// otherwise the first. They never move an existing highlight.
			if (Active_Cursor == cInitCursorPos) {
				if( flg_triSelect ) {
					Active_Cursor = 1;
				} else {
					Active_Cursor = 0;
				}
			}
		}
		else if( GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.NextPage ) ) {
			Active_WrestlerInfo();
		}
	}

	//マウスの入力
	bool Mouse_Input(){
		
		//カーソル判定なしは処理を終了
		if (!Menu_MouseInput.Check_HitObject ()) {
			// When nothing is under the pointer the hover memory is cleared, so returning to a
			// button plays the cursor sound again. Mouse_Input returns true only when it handled a
			// click, and User_Input then skips keyboard input for that frame.
			Mouse_Cursor = cInitCursorPos;
			ngui.changeTexture(obj_cursor,"button_Right_on");
			return false;
		} 

		//選手詳細はマウスでは押さない
		if(obj_cursor == Menu_MouseInput.GetHiTObject()){
			// The profile button's texture changes while it is hovered, and clicking it opens the
			// profile instead of choosing a result.
			ngui.changeTexture(obj_cursor,"button_Right_off");
			if (Input.GetMouseButtonDown (0)) {
				Active_WrestlerInfo();
				return true;
			}
			return false;
		}

		//ボタン判定処理
		for (int i = 0; i < obj_button.Length; i++) {
			
			if( obj_button[i] == Menu_MouseInput.GetHiTObject() ){
				
				//クリックしたら終了
				if( Input.GetMouseButtonDown(0) ){
					Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT , 
					                           Menu_SoundManager.PLAY_TYPE.ONCE , 1);
					// A click on a button that is not highlighted first moves the cursor and
					// redraws, so Input_Confirm reads the clicked index.
					if(Active_Cursor != i){
						Active_Cursor = i;
						UpdateButton();
					}

					Input_Confirm();
					flg_Active = false;
					return true;
				}

				// Hovering also moves the keyboard cursor. The cursor sound plays only when the
				// pointer reaches a button other than the one in Mouse_Cursor.
				if(Active_Cursor == i ){
					Mouse_Cursor = Active_Cursor;
				}else{
					if( Mouse_Cursor == i ){
						continue;
					}
					Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR , 
					                           Menu_SoundManager.PLAY_TYPE.ONCE , 1);
					
					Mouse_Cursor = i;
					Active_Cursor = Mouse_Cursor;
					break;
				}
			}
		}
		return false;
	}

	//レスラー詳細
	void Active_WrestlerInfo(){
		// Creates the profile dialog under the dialog camera and sets its flg_Input. Update pauses
		// this dialog until that flag is cleared, then destroys the profile dialog.
		obj_info = GameObject.Instantiate ((GameObject)Resources.Load ("Interface/OrganizationManagement/Prefab/Dialog_OrgWrestlerInfo", typeof(GameObject))) as GameObject;
		obj_info.transform.parent = GameObject.Find ("UI_Root_Dialog/UI_DialogCamera").transform;
		obj_info.transform.localScale = Vector3.one;
		obj_info.transform.localPosition = Vector3.zero;
		wrestler_info = obj_info.GetComponent<Dialog_OrgWrestlerInfo>();
		wrestler_info.flg_Input = true;

		wrestler_info.InitView (wrestler_id , WrestlerDraw_Dialog.POS_TYPE.DIALOG_ORG_CENTER ,0);
		wrestler_info.Update_WrestlerInfo(wrestler_id,false,0,false);
	}

	//選択終了処理
	void Input_Confirm(){
		// In three-way mode result_num carries the chosen index and flg_result is always true. In
		// two-way mode only flg_result is set: true for index 1 (Yes) and false for index 0 (No).
		if (flg_triSelect) {
			result_num = Active_Cursor;
			flg_result = true;
			return;
		}
		flg_result = Active_Cursor == 0 ? false : true;
	}
	#endregion

	#region 更新処理

	void UpdateButton(){
		for (int i = 0; i < obj_button.Length; i++) {
			if( i == Active_Cursor ){
				//よろしければ
				if( !flg_Active && result_num == Active_Cursor ){
					ngui.changeTexture(obj_button[i],"dialog_button_04");
				}else{
					ngui.changeTexture(obj_button[i],"dialog_button_02");
				}
			}else{
				ngui.changeTexture(obj_button[i],"dialog_button_01");
			}
		}
	}

	void User_Input(){

		//先に判定は座標から
		if (Mouse_Input ()) {
			return;
		}

		//キーボード
		Keybord_Input ();
	}

	void Update () {
		// While the profile dialog is open this dialog takes no input and does not redraw. Once
		// flg_Input is cleared, the profile dialog is destroyed and input resumes in the same
		// frame.
		if (wrestler_info != null) {
			if (wrestler_info.flg_Input) {
				return;
			} else {
				wrestler_info = null;
				Destroy(obj_info);
			}
		}

		if (flg_Active) {
			User_Input ();
		}
		// The buttons are redrawn every frame even when flg_Active is false, so the confirmed
		// texture appears after a choice.
		UpdateButton ();
	}
	#endregion
}
