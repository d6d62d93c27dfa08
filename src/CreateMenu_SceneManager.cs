using UnityEngine;
using System.Collections;

/// <summary>
/// レスラーエディットメニュー (Scene_CreateMenu).
/// Starts a new edit wrestler from the sample or loads a saved one, hands it to the edit scene
/// (Scene_WrestlerEditMenu, Dialog_Create) through the statics below, and returns to the main menu.
/// </summary>
public class CreateMenu_SceneManager : MonoBehaviour {

	// 外部 static 参照.
	// Data being edited; Dialog_Create and its dialogs read and write it, and the save paths copy it
	// into SaveData.
	public static EditWrestlerData edit_data = null;
	// Save slot of a loaded wrestler; Dialog_Create overwrites it, WrestlerSave sets it for a new one.
	public static WrestlerID editWrestlerID;
	// true when a saved wrestler was loaded, so Dialog_Create offers the overwrite button.
	public static bool flg_Overwrite = false;
	// Set by PresetWrestlerEditMenu for a preset wrestler; this menu always edits user wrestlers.
	public static bool presetEditMode = false;
	public static WrestlerID presetWrestlerID;
	// Edit points the user may spend.
	public static int user_edit_point = 0;

	GameObject Base_Plane;

	// 各パネル.
	GameObject[] Obj_Button;

	// プレハブ.
	GameObject prefab_button_filter;
	GameObject prefab_Dialog_SaveLoad;
	GameObject prefab_Dialog_OK;

	ScrollText script_ScrollText;
	ButtonSelect edit_button_select;

	// NGUI Manager.
	Ngui_Lib ngui;

	// メンバ.
	int Active_Cursor;  //カーソル
	int mouse_pos;      //マウス
	int Before_Curosor;

	int button_max;

	bool flg_Dialog;        // ダイアログ中.
	bool flg_SceneWrestlerEdit;

	Guide GuideScript;
	WrestlerLoad script_load;
	GameObject Obj_Dialog;

	// 警告
	Dialog_OK edit_Dialog_OK;
	GameObject Obj_Warning;

	void Awake () {
		Base_Plane = GameObject.Find("UI_Root/UI_Camera");
		// スクロールテキスト.
		GameObject ScrollLabel = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label");
		script_ScrollText = ScrollLabel.GetComponent<ScrollText> ();
		Obj_Button = new GameObject[3];
	}

	//スクロールテキスト反映
	void ScrollText(){
		string[,] str = {
			{
				"新しくエディットレスラーを作成します。",
				"作成済のエディットレスラーを読み込んで再編集します。",
				"メインメニューに戻ります。"
			}
			, {
				"Create a new edit wrestler.",
				"Load an edit wrestler for further edits.",
				"Return to Main Menu"
			}
		};
		script_ScrollText.SetText( str[(int)SaveData.inst.optionSettings.language, Active_Cursor ] );
	}

	// 左メニューの更新
	void ChangeState() {
		for (int i = 0; i < button_max; i++){
			edit_button_select = Obj_Button[i].GetComponent<ButtonSelect>();
			if (i == Active_Cursor) {
				if (Active_Cursor == Before_Curosor)
					continue;

				edit_button_select.Set_Active(ButtonSelect.State.On);
				Before_Curosor = Active_Cursor;
				continue;
			}
			edit_button_select.Set_Active(ButtonSelect.State.Off);
		}
	}

	/// <summary>
	/// 新規作成: the sample wrestler becomes the edit data; nothing is saved until Dialog_Create's
	/// save dialog adds it.
	/// </summary>
	public static void Init_NewWrestler()
	{
		presetEditMode = false;
		flg_Overwrite = false;
		edit_data = SaveData.GetInst().CreateEditWrestler_Sample();
		user_edit_point = SaveData.GetInst().GetEditPoint();
	}

	/// <summary>
	/// 読み込み: a copy of the saved wrestler at save index idx becomes the edit data, so the saved
	/// entry changes only when it is overwritten.
	/// </summary>
	public static void Init_LoadWrestler( int idx )
	{
		presetEditMode = false;
		flg_Overwrite = true;
		EditWrestlerData saved = SaveData.GetInst().editWrestlerData[idx];
		edit_data = saved.Clone();
		editWrestlerID = saved.editWrestlerID;
		user_edit_point = SaveData.GetInst().GetEditPoint();
	}

	//メニュー内の操作
	void UserInput() {
		if(flg_SceneWrestlerEdit)
			return;

		ChangeState();

		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor = (--Active_Cursor < 0) ? button_max - 1 : Active_Cursor;
			ScrollText();
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor = (++Active_Cursor >= button_max) ? 0 : Active_Cursor;
			ScrollText();
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			Decide(Active_Cursor);
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			// The first Cancel moves the cursor to "Return"; a second one leaves.
			if (Active_Cursor != button_max - 1)
			{
				Active_Cursor = button_max - 1;
				ChangeState();
				ScrollText();
			}
			else{
				StartCoroutine("LoadNext", "Scene_MainMenu");
			}
			return;
		}

		Mouse_Input();
	}

	void Decide(int i)
	{
		switch (i)
		{
			case 0:
				Init_NewWrestler();
				flg_SceneWrestlerEdit = true;
				StartCoroutine("LoadNext", "Scene_WrestlerEditMenu");
				break;
			case 1:
				Wakeup_Dialog_Load();
				break;
			case 2:
				StartCoroutine("LoadNext", "Scene_MainMenu");
				break;
		}
	}

	/// <summary>
	/// マウスカーソルの処理
	/// </summary>
	/// <returns>押したかどうか(true:押した)</returns>
	bool Mouse_Input() {
		int miss_count = 0;
		for (int i = 0; i < button_max; i++) {
			ButtonSelect button = Obj_Button[i].GetComponent<ButtonSelect>();
			if (!button.IsHitMousePointer()) {
				// どのボタンにも乗っていない.
				if (++miss_count >= button_max)
					mouse_pos = -1;
				continue;
			}

			if (Input.GetMouseButtonDown(0)) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
				if (Active_Cursor != i) {
					mouse_pos = i;
					Active_Cursor = mouse_pos;
					ChangeState();
					ScrollText();
				}
				Decide(i);
				return true;
			}

			if (i == mouse_pos)
				continue;

			if (Active_Cursor == i)
				mouse_pos = Active_Cursor;
			else {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
				mouse_pos = i;
				Active_Cursor = mouse_pos;
				ChangeState();
				ScrollText();
			}
		}

		return false;
	}

	// シーン遷移
	IEnumerator LoadNext(string _scene_name) {
		Fade.GetInst().FadeOut(10, -1);
		while (!Fade.GetInst().IsFadeFinish())
			yield return new WaitForSeconds(0.0f);

		var async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(_scene_name);
		async.allowSceneActivation = false;

		// 読み込み終わるまで待つ
		while (async.progress < 0.9f) {
			yield return new WaitForSeconds(0.0f);
		}

		async.allowSceneActivation = true;
		yield return async;
	}

	//初期化
	IEnumerator Start () {

		// 2重起動防止.
		this.enabled = false;

		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Button_Select", (asset) => { prefab_button_filter = asset as GameObject; }));
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_SaveLoad", (asset) => { prefab_Dialog_SaveLoad = asset as GameObject; }));
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_OK", (asset) => { prefab_Dialog_OK = asset as GameObject; }));

		Vector3 pos;
		pos.x = -390f;
		pos.y = 240f;
		pos.z = 0f;

		string[,] button_label = {
			{ "新規でレスラーエディット", "エディットレスラーをロード", "戻る" }
			, { "Create Wrestler", "Load Edit Wrestler", "Return" }
		};

		for (int i = 0; i < Obj_Button.Length; i++){
			Obj_Button[i] = Instantiate(prefab_button_filter);
			edit_button_select = Obj_Button[i].GetComponent<ButtonSelect>();
			edit_button_select.Set_Label(
									button_label[(int)SaveData.inst.optionSettings.language, i]
								   , Menu_SceneManager.MainMenuBtnType.BTN_TYPE_STOP);

			Obj_Button[i].transform.parent = Base_Plane.transform;
			Obj_Button[i].transform.localScale = new Vector3(1f, 1f, 1f);
			Obj_Button[i].transform.localPosition = pos;

			pos.y -= 40f;
		}

		// ガイドオブジェクトを探す.
		GameObject GuideObj = GameObject.Find("Guide");
		if (GuideObj != null) {
			GuideScript = GuideObj.GetComponent<Guide>();
		}

		ngui = Menu_ResourceManager.Get_Ngui();

		button_max = Obj_Button.Length;
		Before_Curosor = -1;
		Active_Cursor = 0;

		// Nothing is being edited while this menu is open.
		edit_data = null;
		presetEditMode = false;

		ScrollText();

		this.enabled = true;
		Fade.GetInst().FadeIn(10, 0);
	}

	IEnumerator LoadAsyncAsset(string path, System.Action<object> callback) {
		ResourceRequest resReq = Resources.LoadAsync(path);
		while (!resReq.isDone)
			yield return 0;

		if (callback != null)
			callback(resReq.asset);
	}

	void Update () {
		// ダイアログ中.
		if (flg_Dialog) {
			if (WarnigActive())
				return;
			if (Result_Load() && !flg_SceneWrestlerEdit) {
				flg_SceneWrestlerEdit = true;
				StartCoroutine("LoadNext", "Scene_WrestlerEditMenu");
			}
			return;
		}

		UserInput();
	}

	void Wakeup_Dialog_Load()
	{
		if (SaveData.GetInst().editWrestlerData.Count <= 0)
		{
			WakeUp_Dialog_OK();
			return;
		}

		// UI ダイアログを起動する.
		Transform ui_root = ngui.GetTransform_CC();
		Obj_Dialog = Instantiate(prefab_Dialog_SaveLoad);
		Obj_Dialog.transform.parent = ui_root;
		Obj_Dialog.transform.localScale = Vector3.one;
		script_load = Obj_Dialog.AddComponent<WrestlerLoad>();

		Menu_MouseInput.RegistCancelButton(Obj_Button, true);

		flg_Dialog = true;
	}

	// ロード結果.
	bool Result_Load()
	{
		if (script_load == null)
			return false;

		if (script_load.flg_Active)
			return false;

		int result = script_load.result;
		script_load.Delete();
		Destroy(Obj_Dialog);
		script_load = null;
		flg_Dialog = false;

		// A negative result means the dialog was closed without choosing a wrestler.
		if(result < 0)
			return false;

		Init_LoadWrestler(result);

		foreach (var data in Obj_Button)
			data.SetActive(false);

		return true;
	}

	// ロード警告.
	bool WarnigActive()
	{
		if (edit_Dialog_OK == null)
			return false;

		if (edit_Dialog_OK.flg_Active)
			return true;

		edit_Dialog_OK = null;
		Destroy(Obj_Warning);
		flg_Dialog = false;

		return false;
	}

	void WakeUp_Dialog_OK()
	{
		Obj_Warning = Instantiate(prefab_Dialog_OK);
		edit_Dialog_OK = Obj_Warning.GetComponent<Dialog_OK>();
		flg_Dialog = true;
		string[] Label = { "レスラーのデータがありません",
							"No wrestler data."};
		edit_Dialog_OK.Set_Label(
		   Label[(int)SaveData.inst.optionSettings.language] );
	}
}
