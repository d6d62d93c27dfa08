/*
 * Shows seven play-period buttons, each labelled with a year count from limit_year, and lets the
 * player pick one by pad, keyboard or mouse. Update handles mouse input first, falls back to keys
 * only when no mouse click confirmed, then redraws the highlight from Active_Cursor. Confirm
 * stores the year count and moves to the main menu, freezing this dialog. Cancel re-enables the
 * new-game settings component and destroys this object.
 */
using UnityEngine;

public class Dialog_OrgSetYear : MonoBehaviour {
	//############################################################
	//############################################################
	public bool flg_Active = false;
	private int Active_Cursor = 0;
	private int Mouse_Cursor = 0;
	private GameObject obj_dialog;
	private const int BUTTON_MAX = 7;
	private GameObject[] obj_button;
	private Ngui_Lib ngui;
	/// <summary>
	/// Year counts for Button0 to Button6 in order; it needs exactly BUTTON_MAX entries because
	/// Awake and Input_Confirm index it by button position.
	/// </summary>
	private static int[] limit_year = new int[] {3, 5, 10, 20, 30, 50, 100};

	/// <summary>
	/// 
	/// </summary>
	void Awake () {
		int lang = (int)SaveData.GetLanguage();

		obj_button = new GameObject[BUTTON_MAX];
		// Turned off while this dialog is up; Input_Cancel turns it back on.
		FP_NewGameSetting.inst.enabled = false;

		for (int i = 0; i < BUTTON_MAX; ++i) {
			GameObject button = obj_button[i] = transform.Find("BasePlane/Button" + i).gameObject;
			Ngui_Lib.AddBoxCollider(button, -30f);
			Ngui_Lib.ChangeWidgetColliderPosition(button, new Vector3(0, 0, -20f));

			// Button i shows limit_year[i] followed by the localized suffix, e.g. button 2 shows
			// 10 plus YearNum for the current language.
			SetLabel(button, limit_year[i] + FP_StringData.YearNum[lang]);
		}

		flg_Active = true;
		// Must be set before the UpdateState call at the end of Awake, which swaps textures
		// through it.
		ngui = Menu_ResourceManager.Get_Ngui();

		GameObject obj_label;
		obj_label =transform.Find("BasePlane/Label").gameObject; 
		Ngui_Lib.setText(obj_label, FP_StringData.PlayPeriod[lang]);


		// アップデート
		UpdateState();
	}

	/// <summary>
	/// 
	/// </summary>
	void Start () {
		Update_ScrollText();
	}


	/// <summary>
	/// ラベルを指定した値に設定する
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="text"></param>
	void SetLabel(GameObject obj, string text) {
		UILabel label = obj.transform.Find("label").GetComponent<UILabel>();
		label.text = text;
	}


	/// <summary>
	/// 
	/// </summary>
	private void Update_ScrollText() {
		ScrollText.inst.SetText(FP_StringData.PlayPeriod_Brief[(int)SaveData.GetLanguage()]);
	}


	/// <summary>
	/// 状態の更新
	/// </summary>
	private void UpdateState() {
		for (int i = 0; i < obj_button.Length; i++) {
			if (Active_Cursor == i) {
				ngui.changeTexture(obj_button[i], "None_button_on");
			} else {
				ngui.changeTexture(obj_button[i], "None_button_off");
			}
		}
	}


	/// <summary>
	/// キーボードの入力
	/// </summary>
	private void Keybord_Input() {
		// Only one action is handled per frame, in the order confirm, cancel (right click
		// included), up, down.
		if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Confirm)) {
			// 決定ボタン
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Input_Confirm();
		} else if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonDown(1)) {
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Input_Cancel();
		} else if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorUp)) {
			// 上に移動
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Active_Cursor--;
			// Cursor wraps: up from 0 goes to 6, down from 6 goes to 0.
			if(Active_Cursor < 0) {
				Active_Cursor = BUTTON_MAX - 1;
			}
		} else if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorDown)) {
			// 下に移動
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Active_Cursor++;
			if(Active_Cursor > BUTTON_MAX - 1) {
				Active_Cursor = 0;
			}
		}
	}
	
	//==========================================================//
	// マウス入力処理 //
	//==========================================================//
	/// <summary>
	/// マウス入力の処理
	/// </summary>
	private bool Mouse_Input () {
		// Clearing the hover memory makes the cursor sound play again when the pointer re-enters
		// any button.
		if (Menu_MouseInput.Check_HitObject () == false) {
			Mouse_Cursor = -1;
			return false;
		}
		for(int i = 0; i < obj_button.Length; i++) {
			if(obj_button[i] == Menu_MouseInput.GetHiTObject()) {
				//---------------ボタンを押したら決定---------------//
				if(Input.GetMouseButtonDown(0)) {
					Mouse_Cursor = i;
					Active_Cursor = Mouse_Cursor;
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					Input_Confirm();
					return true;
				}
				//---------------ボタンにマウスが乗ったら---------------// 
				else if(Active_Cursor == i) {
					Mouse_Cursor = Active_Cursor;
				}
				else if(Mouse_Cursor != i) {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					Mouse_Cursor = Active_Cursor = i;
				}
				break;
			}
		}


		return false;
	}


	/// <summary>
	/// 入力時処理：決定
	/// </summary>
	private void Input_Confirm() {
		FP_NewGameSetting.inst.PrepareForStartNewGame();
		FP_ProgressData progressData = FP_ProgressData.GetCurrent();
		// E.g. Active_Cursor 4 stores a 30-year term.
		progressData.yearTerm = limit_year[Active_Cursor];

		FP_TopMenu.inst.Show(true);
		FP_TopMenu.inst.GoToFirePromoterMainMenu();
		// From here Update returns at once, so this dialog ignores all further input.
		decideNewGame = true;
	}


	/// <summary>
	/// 入力時処理：キャンセル
	/// </summary>
	private void Input_Cancel() {
		// Undoes what Awake changed: control goes back to the settings component, its pending info
		// is cleared, then this object is destroyed.
		flg_Active = false;
		FP_NewGameSetting.inst.enabled = true;
		FP_NewGameSetting.inst.ClearPreInfo();
		Destroy(gameObject);
	}


	//############################################################
	// ユーザー入力 //
	//############################################################
	/// <summary>
	/// ユーザー入力
	/// </summary>
	private void User_Input() {
		if (Mouse_Input () == true) {
			return;
		}

		Keybord_Input ();
	}


	bool decideNewGame = false;

	// Update is called once per frame
	void Update () {

		// 新ゲーム開始の時、入力すべきことが終わるまで何も処理しない
		if(decideNewGame)
			return;

		//--------------------------------------//
		//ユーザー入力
		User_Input();
		// Runs after input so a cursor move shows in the same frame.
		UpdateState();
	}
}
