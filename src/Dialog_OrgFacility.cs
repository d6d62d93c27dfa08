/*
 * Runs an organization amenity dialog in which the player toggles nine amenities, sees running
 * totals for installation and upkeep MP, and commits the changes. Awake reads the saved ownership
 * flags and builds every label, Start creates the change lists and colours each row, and Update
 * drives input each frame. An unowned row toggles between NONE and NEW directly, while an owned
 * row must pass a confirmation dialog before it becomes CANCEL. OK writes the flags back, adds
 * costs and ranking points, and queues result events, then waits for the event window to close
 * before re-enabling the main menu and destroying itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dialog_OrgFacility : MonoBehaviour {
	private bool flg_Active;

	/// <summary>
	/// Indices 0–8 are amenity rows, 9 is Cancel and 10 is OK; obj_button[11] and obj_button[12]
	/// are the total rows, so obj_button needs at least 13 entries.
	/// </summary>
	private const int BUTTON_MAX = 11;

	/// <summary>
	/// Active_Cursor is the highlighted button shared by keyboard and mouse; Mouse_Cursor is the
	/// last hovered button, or -1 when nothing is hit, so hover sounds play only on a change.
	/// </summary>
	private int Active_Cursor;
	private int Mouse_Cursor;
	/// <summary>
	/// installation_TotalPoint sums installation MP of NEW rows only, while maintenance_TotalPoint
	/// sums upkeep MP of every row whose flg_facility is true.
	/// </summary>
	private int installation_TotalPoint;
	private int maintenance_TotalPoint;

	private GameObject obj_Dialog;

	private GameObject obj_Base;
	public GameObject[] obj_button;

	/// <summary>
	/// select_list holds rows marked NEW and delete_list rows marked CANCEL; while both are empty
	/// the OK button is drawn disabled and neither keys nor mouse can select it.
	/// </summary>
	private List<int> select_list;
	private List<int> delete_list;

	/// <summary>
	/// The values index the colour table in UpdateButtonColor, so their order sets the colours:
	/// NONE white, NEW red, EXISTING yellow, CANCEL cyan.
	/// </summary>
	private enum F_STATE {
		NONE,
		NEW,
		EXISTING,
		CANCEL,
	}
	private F_STATE[] f_state;
	/// <summary>
	/// Working copy of the organization's ownership flags, copied back only by UpdateFacility when
	/// OK is chosen.
	/// </summary>
	private bool[] flg_facility;

	private Ngui_Lib ngui;
	private Dialog_Event dialog_Event;
	private Dialog_Select edit_Dialog_Select;

	/// <summary>
	/// The per-row arrays are filled here because Start calls UpdateButtonColor, which reads
	/// f_state, and Unity runs Awake before Start.
	/// </summary>
	void Awake( ) {
		FP_ProgressData current = FP_ProgressData.GetCurrent();

		flg_Active = true;
		f_state = new F_STATE[9];
		flg_facility = new bool[9];
		ngui = Menu_ResourceManager.Get_Ngui();

		gameObject.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
		gameObject.transform.localScale = Vector3.one;

		//　まずは外観
		obj_Base = transform.Find("BasePlane").gameObject;

		GameObject obj = transform.Find("BasePlane/TableElement").gameObject;
		string[] itemName_list = {
			"Facility",     //設備
			"InstallationPoint",    //設置ＭＰ
			"MaintenancePoint",     //維持ＭＰ
		};
		string[,] label = {
			{ "設備", "設置ＭＰ", "維持ＭＰ"},
			{ "Amenity", "Amenity MP", "Upkeep MP"},
		};
		for (int cnt = 0; cnt < itemName_list.Length; cnt++) {
			// The language value picks the table row: row 0 holds the Japanese labels and row 1
			// the English ones.
			SetLabel( obj.transform.Find(itemName_list[cnt]).gameObject, label[(int)SaveData.inst.optionSettings.language, cnt] );
		}

		//　中味
		for (int cnt = 0; cnt < 9; cnt++) {
			FacilityParam facilityParame = FacilityData.GetFacilityParam((FP_FacilityData.FP_Facility)cnt);

			GameObject obj_switch = obj_button[cnt].transform.Find("Switch").gameObject;
			ngui.changeTexture(obj_switch, "tournament_Nameplate");

			// Owned rows start EXISTING with the switch labelled ON and add their upkeep to the
			// total; unowned rows keep NONE, the default enum value.
			flg_facility[cnt] = current.Get_playerOrganization().facility[cnt];
			if (flg_facility[cnt] == false) {
				continue;
			}

			f_state[cnt] = F_STATE.EXISTING;
			maintenance_TotalPoint += facilityParame.Maintenance_Point;

			//　設置項目なら、スイッチをONに
			SetLabel( obj_switch, "ON" );
		}

		string[]  name_list = {
			"/月", "/month"
		};
		for (int cnt = 0; cnt < 9; cnt++) {
			FacilityParam facilityParame = FacilityData.GetFacilityParam((FP_FacilityData.FP_Facility)cnt);
			// The upkeep column carries a per-month suffix, so upkeep 5 in English reads
			// "5/month".
			Set_FacilityButtonLabel( obj_button[cnt], facilityParame.label[(int)SaveData.inst.optionSettings.language], facilityParame.Installation_Point.ToString(), facilityParame.Maintenance_Point + name_list[(int)SaveData.inst.optionSettings.language]);
		}

		//　キャンセル
		string[] button_name = {
			"キャンセル", "Cancel"
		};
		SetLabel( obj_button[9], button_name[(int)SaveData.inst.optionSettings.language]);

		//　決定
		button_name = new string[]{
			"決定", "OK"
		};
		SetLabel(obj_button[10], button_name[(int)SaveData.inst.optionSettings.language]);

		//　集計
		button_name = new string[]{
			"新規設置費用", "Total MP"
		};
		// Both totals show 0 here; Start's UpdatePoint then writes the real totals.
		SetLabel(obj_button[BUTTON_MAX].transform.Find("Facility").gameObject, button_name[(int)SaveData.inst.optionSettings.language]);
		SetLabel(obj_button[BUTTON_MAX].transform.Find("InstallationPoint").gameObject, 0.ToString());

		button_name = new string[]{
			"維持MP合計", "Total Upkeep MP"
		};
		SetLabel(obj_button[12].transform.Find("Facility").gameObject, button_name[(int)SaveData.inst.optionSettings.language]);
		SetLabel(obj_button[12].transform.Find("MaintenancePoint").gameObject, 0.ToString());
	}

	//ラベルをセット
	private void SetLabel( GameObject obj, string text ) {
		UILabel edit_label = obj.transform.Find("label").GetComponent<UILabel>();

		edit_label.text = text;
	}

	//ボタン状態を更新する
	private void UpdateButton( ) {
		// Only buttons 0–10 are restyled; the two total rows keep their textures.
		for (int cnt = 0; cnt < BUTTON_MAX; cnt++) {
			if (cnt == Active_Cursor) {
				if (cnt < 9) {
					Update_FacilityButton( obj_button[cnt], true );
				} else {
					ngui.changeTexture( obj_button[cnt], "None_button_on" );
				}
				continue;
			}

			//　設備ボタン
			if (cnt < 9) {
				Update_FacilityButton( obj_button[cnt], false );
				continue;
			}

			//　決定ボタン>　選択項目0なら、無効化
			if (select_list.Count == 0 && delete_list.Count == 0 && cnt == BUTTON_MAX - 1) {
				ngui.changeTexture( obj_button[cnt], "None_button_off" );
				continue;
			}
			ngui.changeTexture( obj_button[cnt], "tournament_Nameplate" );
		}
	}
	//施設ボタンのラベルをセット
	private void Set_FacilityButtonLabel( GameObject obj, string itemName, string installationPoint, string maintenancePoint ) {
		SetLabel(obj.transform.Find("Facility").gameObject, itemName);
		SetLabel(obj.transform.Find("InstallationPoint").gameObject, installationPoint);
		SetLabel(obj.transform.Find("MaintenancePoint").gameObject, maintenancePoint);
	}

	//設備ボタンを更新する
	private void Update_FacilityButton( GameObject obj, bool flg ) {
		string[] childName = {
			"Facility", "InstallationPoint", "MaintenancePoint"
		};
		for( int cnt=0; cnt < 3; cnt++ ) {
			GameObject child = obj.transform.Find( childName[cnt] ).gameObject;
			if (flg == true) {
				ngui.changeTexture(child, "None_button_on");
				continue;
			}
			ngui.changeTexture(child, "tournament_Nameplate");
		}
	}
	//設備の状態を更新
	private void UpdateButtonColor( int cursor, bool flg_init=false ) {
		// On a normal click this applies one state transition and flips the ownership flag; with
		// flg_init true it only recolours the row to match f_state.
		Color[] color_state = {
			Color.white, Color.red, Color.yellow, Color.cyan
		};
		
		FacilityParam facilityParam = FacilityData.GetFacilityParam((FP_FacilityData.FP_Facility)cursor);

		//　片側が変更される以外は既存
		if (flg_init == false) {
			// An owned row changes nothing here; it opens the removal confirmation, and
			// CheckDialog applies the result on a later frame.
			if (f_state[cursor] == F_STATE.EXISTING) {
				Set_Dialog();
				return;
			}
			switch( f_state[cursor] ) {
			case F_STATE.NONE:
				f_state[cursor] = F_STATE.NEW;
				select_list.Add( cursor );
				installation_TotalPoint += facilityParam.Installation_Point;
				break;
			case F_STATE.NEW:
				f_state[cursor] = F_STATE.NONE;
				select_list.Remove( cursor );
				installation_TotalPoint -= facilityParam.Installation_Point;
				break;
			// Undoing a removal: the flag flip below sets the row back to owned and re-adds its
			// upkeep.
			case F_STATE.CANCEL:
				f_state[cursor] = F_STATE.EXISTING;
				delete_list.Remove( cursor );
				break;
			}
		}

		string[] childName = {
			"Switch", "Facility", "InstallationPoint", "MaintenancePoint"
		};
		for( int cnt=0; cnt < childName.Length; cnt++ ) {
			GameObject obj_child = obj_button[cursor].transform.Find( childName[cnt] + "/label" ).gameObject;
			Ngui_Lib.Change_FontColor( obj_child, color_state[(int)f_state[cursor]] );
		}

		//　初期化フラグONなら、以下の処理はしない
		if (flg_init == true) {
			return;
		}

		//　フラグ反転
		flg_facility[cursor] = !flg_facility[cursor];
		if (flg_facility[cursor] == true) {
			SetLabel(obj_button[cursor].transform.Find( childName[0] ).gameObject, "ON");
			maintenance_TotalPoint += facilityParam.Maintenance_Point;
			return;
		}
		SetLabel(obj_button[cursor].transform.Find( childName[0] ).gameObject, "OFF");
		maintenance_TotalPoint -= facilityParam.Maintenance_Point;
	}

	//　設置費用を表示
	private void UpdatePoint( ) {
		SetLabel(obj_button[BUTTON_MAX].transform.Find("InstallationPoint").gameObject, installation_TotalPoint.ToString());

		string[] maintenance = {
			"/月", "/month"
		};

		SetLabel(obj_button[BUTTON_MAX+1].transform.Find("MaintenancePoint").gameObject, (maintenance_TotalPoint + maintenance[(int)SaveData.inst.optionSettings.language]));
	}

	//キーボード操作
	private void Keybord_Input( ) {
		// Each branch returns, so at most one key action is handled per frame, with confirm
		// checked first.
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			Input_Confirm();
			return;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			flg_Active = false;
			return;
		}

		//　上へ移動
		if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp )) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor--;
			if (Active_Cursor < 0) {
				Active_Cursor = 9;
			}
			return;
		}
		//　下へ移動
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor++;
			if (Active_Cursor > 9) {
				Active_Cursor = 0;
			}
			return;
		}

		//　左キー>　決定ボタンの操作
		if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorLeft)) {
			if (select_list.Count == 0 && delete_list.Count == 0) {
				return;
			}

			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor--;
			if (Active_Cursor < 9) {
				Active_Cursor = 10;
			}
			return;
		}
		//　右キー>　決定ボタンの操作
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight)) {
			if (select_list.Count == 0 && delete_list.Count == 0) {
				return;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor++;
			if (Active_Cursor > 10) {
				Active_Cursor = 9;
			}
			return;
		}
	}
	
	//マウス操作
	private bool Mouse_Input() {
		// Right-click closes the dialog and returns true so User_Input skips keyboard handling
		// that frame.
		if (Input.GetMouseButtonDown(1)) {
			flg_Active = false;
			return true;
		}

		if (Menu_MouseInput.Check_HitObject() == false) {
			// Resetting to -1 makes the next hover on a non-active button count as a move and play
			// the cursor sound.
			Mouse_Cursor = -1;
			return false;
		}

		for (int cnt = 0; cnt < BUTTON_MAX; cnt++) {
			//　ボタンにヒット？
			if (obj_button[cnt] != Menu_MouseInput.GetHiTObject()) {
				continue;
			}

			//　決定ボタンだが無効化
			if( select_list.Count == 0 && delete_list.Count == 0 && cnt == BUTTON_MAX-1 ) {
				continue;
			}

			//クリック？
			if (Input.GetMouseButtonDown(0)) {
				Mouse_Cursor = cnt;
				Active_Cursor = Mouse_Cursor;
				
				//　サウンド
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
				
				Input_Confirm();
				break;
			}

			//カーソル位置がアクティブならマウスカーソル更新
			if (Active_Cursor == cnt) {
				Mouse_Cursor = Active_Cursor;
				continue;
			}

			//　前回と位置が同じならスルー
			if (Mouse_Cursor == cnt) {
				continue;
			}

			//　サウンド
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			Mouse_Cursor = cnt;
			Active_Cursor = Mouse_Cursor;
		}
		return false;
	}

	//決定処理
	private void Input_Confirm( ) {
		//　設備ボタンなら
		if (Active_Cursor < 9) {
			UpdateButtonColor( Active_Cursor );
			UpdatePoint();
			return;
		}

		//　キャンセル
		if (Active_Cursor == 9) {
			flg_Active = false;
			return;
		}

		//　決定
		Ngui_Lib.change_color_alpha( obj_Base, 0 );
		Set_Event();

		UpdateFacility();
	}
	//　施設情報を更新
	private void UpdateFacility() {
		FP_ProgressData current = FP_ProgressData.GetCurrent();
		FP_OrgData org = current.Get_playerOrganization();

		//　施設情報を利用フラグを確定
		string[] separator = {
			"、", ", "
		};
		for (int i1 = 0; i1 < 9; i1++) {
			org.facility[i1] = flg_facility[i1];
		}

		string text = string.Empty;
		for( int i1=0; i1 < select_list.Count; i1++ ) {
			FacilityParam fp = FacilityData.GetFacilityParam((FP_FacilityData.FP_Facility)select_list[i1]);

			//　文字列
			text += fp.label[(int)SaveData.inst.optionSettings.language];
			org.rankingPoint_Equipment += fp.ranking_point;
			current.costList[0] += fp.Installation_Point;

			// The event is registered after the last name, so separators fall only between names.
			if( i1 == select_list.Count-1 ) {
				dialog_Event.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.FASILITY_GOOD, text), Dialog_Event.SE.GOOD, FP_EventBG.FACILITY );
				break;
			}
			text += separator[(int)SaveData.inst.optionSettings.language];
		}

		text = string.Empty;
		for( int i1=0; i1 < delete_list.Count; i1++ ) {
			FacilityParam fp = FacilityData.GetFacilityParam((FP_FacilityData.FP_Facility)delete_list[i1]);

			//　文字列
			text += fp.label[(int)SaveData.inst.optionSettings.language];

			if( i1 == delete_list.Count-1 ) {
				dialog_Event.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.FASILITY_BAD, text), Dialog_Event.SE.BAD, FP_EventBG.FACILITY );
				break;
			}
			text += separator[(int)SaveData.inst.optionSettings.language];
		}
	}
	
	/// <summary>
	/// Mouse is read first so a right-click close takes priority over keys.
	/// </summary>
	private void User_Input( ) {
		if (Mouse_Input() == true) {
			return;
		}

		Keybord_Input();
	}

	//　ダイアログをセット
	private void Set_Dialog( ) {
		// obj_Dialog holds this confirmation until CheckDialog destroys it.
		obj_Dialog = (GameObject)Instantiate( Resources.Load( "Interface/Prefab/Dialog_Select", typeof(GameObject) ) );
		obj_Dialog.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
		obj_Dialog.transform.localScale = Vector3.one;

		edit_Dialog_Select = obj_Dialog.GetComponent<Dialog_Select>();
		edit_Dialog_Select.Set_SpriteScale( 483 );
		edit_Dialog_Select.Set_LabelScale(440);
		edit_Dialog_Select.Set_FontSize( 20 );

		int language = (int)SaveData.inst.optionSettings.language;
		string[,] text = {
			{ "設備を破棄しますか？\n", "\n[設置ＭＰ ", "]\n[維持ＭＰ "},
			{ "Remove amenities?\n", "\n[Amenity MP ", "]\n[Upkeep MP "},
		};

		FacilityParam facilityParam = FacilityData.GetFacilityParam((FP_FacilityData.FP_Facility)Active_Cursor);
		// Example in English: "Remove amenities?\n" + name + "\n[Amenity MP 30]\n[Upkeep MP 5]"
		// for installation 30 and upkeep 5.
		string label = text[language, 0] + facilityParam.label[(int)SaveData.inst.optionSettings.language] + text[language, 1] + facilityParam.Installation_Point + text[language, 2] + facilityParam.Maintenance_Point + "]";

		edit_Dialog_Select.Set_Label( label );
		edit_Dialog_Select.Set_ButtonLabel( StringData.Decide[language], StringData.Cancel[language] );
	}

	//　ダイアログチェック
	private bool CheckDialog( ) {
		if( edit_Dialog_Select == null ) {
			return false;
		}

		if( edit_Dialog_Select.flg_Active ) {
			return true;
		}

		// A confirmed removal marks the row CANCEL, queues it for deletion, clears its flag,
		// recolours it cyan and subtracts its upkeep; a refusal leaves the row EXISTING.
		if( edit_Dialog_Select.GetResult() == true ) {
			//　状態変更
			f_state[Active_Cursor] = F_STATE.CANCEL;
			delete_list.Add(Active_Cursor);
			flg_facility[Active_Cursor] = !flg_facility[Active_Cursor];

			UpdateButtonColor(Active_Cursor, true);
			SetLabel(obj_button[Active_Cursor].transform.Find("Switch").gameObject, "OFF");
			//　費用計算
			FacilityParam facilityParam = FacilityData.GetFacilityParam((FP_FacilityData.FP_Facility)Active_Cursor);
			maintenance_TotalPoint -= facilityParam.Maintenance_Point;
			UpdatePoint();
		}

		// On either answer the dialog is destroyed and its reference cleared, so later frames
		// return false at the null check.
		edit_Dialog_Select = null;
		Destroy( obj_Dialog );
		return false;
	}

	//　イベント文をセット
	private void Set_Event( ) {
		// Reuses the obj_Dialog field; Update destroys this object once the event window reports
		// it is no longer active.
		obj_Dialog = (GameObject)Instantiate( Resources.Load( "Interface/OrganizationManagement/prefab/Dialog_Event", typeof(GameObject) ) );
		dialog_Event = obj_Dialog.GetComponent<Dialog_Event>();
	}

	/// <summary>
	/// Lists are created here, before any input can reach Input_Confirm, because the first Update
	/// runs after Start.
	/// </summary>
	void Start( ) {

		//　初期設定
		Active_Cursor = 0;
		installation_TotalPoint = 0;
		select_list = new List<int>();
		delete_list = new List<int>();

		//　背景色をセット
		for (int cnt = 0; cnt < 9; cnt++) {
			UpdateButtonColor( cnt, true );
		}
		UpdatePoint();
	}
	
	/// <summary>
	/// Order per frame: the pending confirmation, then the event window, then input and button
	/// styling, then closing if flg_Active was cleared.
	/// </summary>
	void Update( ) {
		//　ダイアログにかかわる処理
		if (CheckDialog() == true) {
			return;
		}

		// After OK, input stays blocked until the event window closes; then both objects are
		// destroyed and the main menu is re-enabled.
		if (dialog_Event != null) {
			if (dialog_Event.flg_Active) {
				return;
			}

			dialog_Event = null;
			Destroy(obj_Dialog);

			//　親メニューを取得
			GameObject obj_parant = GameObject.Find("UI_Root/UI_Camera/Management_Menu");
			FP_MainMenu_Manage mainMenu = obj_parant.GetComponent<FP_MainMenu_Manage>();
			mainMenu.enabled = true;

			Destroy(gameObject);
			return;
		}

		User_Input();
		UpdateButton();
		// Cancel, right-click and the cancel key all clear flg_Active and land here without saving
		// any change.
		if (flg_Active == true) {
			return;
		}

		//　親メニューを取得
		GameObject obj = GameObject.Find("UI_Root/UI_Camera/Management_Menu");
		FP_MainMenu_Manage mainMenu2 = obj.GetComponent<FP_MainMenu_Manage>();
		mainMenu2.enabled = true;

		Destroy(gameObject);
	}
}
