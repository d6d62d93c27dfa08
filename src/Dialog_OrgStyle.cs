/*
 * Edits a group's style mix as seven percentages, with Cancel and OK buttons. Open copies the
 * group's styleRatio into percent_num and the labels; picking a style not on the exclusion list
 * spawns a number dialog capped at the percentage still unassigned. Update is a small state
 * machine: Exec takes this dialog's input, SelectNumber and Dialog_OK wait on a child dialog, End
 * stops everything until Open runs again. OK writes the values back only when they sum to exactly
 * 100, otherwise a warning dialog appears. Callers poll GetResult.
 */
using UnityEngine;
using System.Collections.Generic;

#pragma warning disable 0219
#pragma warning disable 0168

/// <summary>
/// 団体スタイル編集ダイアログ
/// </summary>
public class Dialog_OrgStyle : MonoBehaviour {

	//==============================//
	// 定数
	//==============================//
	private const int PERCENT_MAX = 100;

	// 選択項目
	private enum MenuItem {
		/// <summary>
		/// The first seven values double as indices into percent_num and styleRatio and are cast to
		/// FP_MatchStyle, so their order must line up; Cancel and OK follow, and Num is the button
		/// count.
		/// </summary>
		Strong,
		KingsRoad,
		Showman,
		Stoic,
		Lucha,
		Hardcore,
		Free,
		Cancel,
		OK,
		Num,
		Invalid = -1
	}

	// シーケンス
	private enum Seq {
		Exec,
		SelectNumber,
		Dialog_OK,
		End,
	}

	// 結果
	public enum Result {
		/// <summary>
		/// Stays Selecting until Cancel is chosen or OK is accepted with a total of 100.
		/// </summary>
		Selecting,
		Cancelled,
		Decided,
	}

	//==============================//
	// メンバ変数
	//==============================//

	public static Dialog_OrgStyle inst;

	private Seq seq;
	private Result result;

	// プレハブ
	private GameObject prefab_DialogNum = null;
	private GameObject prefab_DialogOK = null;

	// 編集する団体のデータ。（必ずOpenして
	public FP_OrgData editOrgData;


	// カーソル位置
	private MenuItem Active_Cursor = MenuItem.Strong;
	/// <summary>
	/// Starts Invalid so the first Update_ScrollText call always sets the scroll text.
	/// </summary>
	private MenuItem Pre_Active_Cursor = MenuItem.Invalid;
	private MenuItem Mouse_Cursor = MenuItem.Invalid;

	// 各スタイルのパーセンテージを記録
	private int[] percent_num;
	// 除外スタイルを記録
	private List<FP_MatchStyle> exclusion_list;

	// 自分自身の制御系
	private GameObject[] obj_button;
	private GameObject objTotal;
	private Ngui_Lib ngui;

	//Dialog_OK
	private Dialog_OK dialogOK;

	// Dialog_NUM
	private Dialog_Num edit_Dialog_Num;

	//////////////////////////////////////////////////////////////
	// Monobehaviourのオーバーライド
	//////////////////////////////////////////////////////////////

	// Use this for initialization
	void Awake () {
		// Static handle to the most recently awakened instance.
		inst = this;

		int lang = (int)SaveData.GetLanguage();
		seq = Seq.Exec;
		result = Result.Selecting;

		// Seven slots, one per style from Strong to Free.
		percent_num = new int[(int)MenuItem.Free + 1];
		exclusion_list = new List<FP_MatchStyle>();

		ngui = Menu_ResourceManager.Get_Ngui();
		prefab_DialogNum = (GameObject)Resources.Load("Interface/Prefab/Dialog_Num", typeof(GameObject));
		prefab_DialogOK = (GameObject)Resources.Load("Interface/Prefab/Dialog_OK", typeof(GameObject));

		// Nine slots: the seven Percent widgets, then Cancel and OK at their enum positions.
		obj_button = new GameObject[(int)MenuItem.Num];
		for(int i = 0; i <= (int)MenuItem.Free; ++i) {
			obj_button[i] = transform.Find("BasePlane/StyleList" + i + "/Percent").gameObject;
		}

		obj_button[(int)MenuItem.Cancel] = transform.Find("BasePlane/Button_Cancel").gameObject;
		obj_button[(int)MenuItem.OK] = transform.Find("BasePlane/Button_OK").gameObject;

		Vector3 local_position = new Vector3(0, 0, -10f);
		for(int it = 0; it < (int)MenuItem.Num; it ++) {
			Ngui_Lib.AddBoxCollider(obj_button[it]);
			Ngui_Lib.ChangeWidgetColliderPosition(obj_button[it], local_position);
		}

		// ラベル設定
		FP_Misc.SetLabel(obj_button[(int)MenuItem.Cancel], FP_StringData.FP_Style_Button[lang, 0]);
		FP_Misc.SetLabel(obj_button[(int)MenuItem.OK], FP_StringData.FP_Style_Button[lang, 1]);


		// トータルの入力項目の参照
		objTotal = transform.Find("BasePlane/StyleList7/Percent").gameObject;

		GameObject tmp_Label;

		tmp_Label = transform.Find("BasePlane/TableElement/Style").gameObject;
		FP_Misc.SetLabel(tmp_Label, FP_StringData.FP_Style_Title[lang, 0]);

		tmp_Label = transform.Find("BasePlane/TableElement/Percent").gameObject;
		FP_Misc.SetLabel(tmp_Label, FP_StringData.FP_Style_Title[lang, 1]);

		tmp_Label = transform.Find("BasePlane/StyleList7/Style").gameObject;
		FP_Misc.SetLabel(tmp_Label, FP_StringData.FP_Style_Title[lang, 2]);

		for(int it = 0; it <= (int)MenuItem.Free; it ++) {
			tmp_Label = transform.Find("BasePlane/StyleList" + it + "/Style").gameObject;
			FP_Misc.SetLabel(tmp_Label, FP_StringData.FP_Style[lang, it]);
		}
	}


	void Start() {
	}

	/////////////////////////////////////////
	// 自分の役割
	//////////////////////////////////////
	/// <summary>
	/// 開いて初期化する
	/// </summary>
	/// <param name="org_id"></param>
	/// <param name="od"></param>
	public void Open(int org_id, FP_OrgData od) {
		// Resetting seq and result here is what lets a dialog that ended earlier be reused.
		gameObject.SetActive (true);
		seq = Seq.Exec;
		result = Result.Selecting;
		Active_Cursor = MenuItem.Strong;
		editOrgData = od;

		// 除外スタイルを入れてくる
		exclusion_list.AddRange (StyleData.Get_ExclusionStyleList (org_id, od.GetMainStyle ()));

		// ラベルの文字情報も本物を入れてくる
		for(int it = 0; it <= (int)MenuItem.Free; it ++) {
			percent_num[it] = editOrgData.styleRatio[it];
			FP_Misc.SetLabel(obj_button[it], percent_num[it] + "%");
		}


		// Total and highlight are refreshed right away, so they are correct before the first
		// Update.
		Total_Score();
		UpdateState();
	}

	/// <summary>
	/// 自殺
	/// </summary>
	public void Close() {
		gameObject.SetActive (false);
	}


	/// <summary>
	/// リザルトを設定し終了する
	/// </summary>
	/// <param name="res"></param>
	private void SetResult(Result res) {
		result = res;
		seq = Seq.End;
	}

	/// <summary>
	/// 結果取得
	/// </summary>
	/// <returns></returns>
	public Result GetResult() {
		return result;
	}


	//////////////////////////////////////////////
	// メニュー選択
	//////////////////////////////////////////////

	/// <summary>
	/// メニュー選択
	/// </summary>
	/// <param name="menu"></param>
	private void MenuSelected(MenuItem menu) {
		switch (menu) {
		case MenuItem.Cancel:
			SetResult (Result.Cancelled);
			break;
		case MenuItem.OK:
			// 決定時にダメだった時、警告を出して続ける
			if (!Check_Total ()) {
				Set_Style ();
				SetResult (Result.Decided);
			} else {
				WakeUp_Dialog_OK ();
			}
			break;
		default:
			// Compared by integer value, which is why MenuItem's style order must match
			// FP_MatchStyle.
			if (!exclusion_list.Contains ((FP_MatchStyle)menu)) {
				Wakeup_Dialog_Num (false);
			}
			break;
		}
	}

	//##############################
	//#キーボードの入力
	//##############################
	//

	/// <summary>
	/// キーボード操作
	/// </summary>
	private void Keybord_Input() {
		// 決定・キャンセルボタンを押したら
		if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Confirm)) {
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			MenuSelected (Active_Cursor);
		} else if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Cancel)) {
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// The first cancel only moves the cursor to Cancel; a second cancel there ends the
			// dialog.
			if (Active_Cursor == MenuItem.Cancel) {
				SetResult (Result.Cancelled);
			} else {
				Active_Cursor = MenuItem.Cancel;
			}
		} else if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorUp)) {
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

			// Up from OK jumps to Free, up from Cancel also lands on Free, and up from Strong
			// wraps to OK.
			if(Active_Cursor == MenuItem.OK)
				Active_Cursor = MenuItem.Free;
			else
				Active_Cursor --;

			if(Active_Cursor < 0)
				Active_Cursor = MenuItem.OK;
		} else if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorDown)) {
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

			// Down from Free jumps to OK; down from OK reaches Num and wraps to Strong; down from
			// Cancel lands on OK.
			if(Active_Cursor == MenuItem.Free)
				Active_Cursor = MenuItem.OK;
			else
				Active_Cursor ++;
			
			if(Active_Cursor >= MenuItem.Num)
				Active_Cursor = MenuItem.Strong;
		} else if (GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorLeft) || GamePadMan.GetButtonRepeating (PadPort.Any, ButtonAct.CursorRight)) {
			// Left and right only swap between Cancel and OK; on a style row they do nothing.
			if(Active_Cursor == MenuItem.Cancel) {
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				Active_Cursor = MenuItem.OK;
			}
			else if(Active_Cursor == MenuItem.OK) {
				Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				Active_Cursor = MenuItem.Cancel;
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
		//--------------- 右クリックでキャンセル ---------------//
		if (Input.GetMouseButtonDown (1)) {
			// Right click mirrors the cancel button: move to Cancel first, end on a second press;
			// returning true skips the keyboard.
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			if (Active_Cursor == MenuItem.Cancel) {
				SetResult (Result.Cancelled);
			} else {
				Active_Cursor = MenuItem.Cancel;
			}
			return true;
		}
		//--------------- 続行か決定ボタンを押したら ---------------//
		if (!Menu_MouseInput.Check_HitObject ()) {
			Mouse_Cursor = MenuItem.Invalid;
			return false;
		}

		// Unlike a right click, a left click still returns false here, so Keybord_Input also runs
		// this frame.
		for(var it = MenuItem.Strong; it < MenuItem.Num; it ++) {
			if(obj_button[(int)it] == Menu_MouseInput.GetHiTObject ()) {
				if (Input.GetMouseButtonDown (0)) {
					Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					Mouse_Cursor = it;
					Active_Cursor = Mouse_Cursor;
					MenuSelected (Active_Cursor);
					break;
				} else if (Active_Cursor == it) {
					Mouse_Cursor = Active_Cursor;
				} else if (Mouse_Cursor != it) {
					Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					Mouse_Cursor = it;
					Active_Cursor = Mouse_Cursor;
				}
			}
		}
	
		return false;
	}

	/// <summary>
	/// ユーザー入力
	/// </summary>
	private void User_Input() {
		if (Mouse_Input ()) {
			return;
		}

		Keybord_Input ();
	}


	/// <summary>
	/// パーセンテージの合計を計算する
	/// </summary>
	private void Total_Score() {
		int total_num = 0;
		// Sums the seven styles only, e.g. 40+30+30 with the rest at zero shows 100%.
		for(int i = 0; i <= (int)MenuItem.Free; ++ i) {
			total_num += percent_num[i];
		}

		FP_Misc.SetLabel(objTotal, total_num + "%");
	}
	private bool Check_Total() {
		int total_num = 0;
		foreach(var it in percent_num) {
			total_num += it;
		}
		if (total_num != PERCENT_MAX) {
			return true;
		}

		return false;
	}

	private void Set_Style() {
		// 一番割合が多いやつを探す
		int main_style_num = 0;
		for(int i = 0; i < percent_num.Length; ++ i) {
			if (percent_num [main_style_num] < percent_num [i]) {
				main_style_num = i;
			}
		}

		// 団体に代入する
		for (int i = 0; i <= (int)MenuItem.Free; i++) {
			// Copies all seven percentages into the edited group data.
			editOrgData.styleRatio[i] = percent_num[i];
		}
	}


	/// <summary>
	/// 状態の更新
	/// </summary>
	private void UpdateState() {
		for (var i = MenuItem.Strong; i <= MenuItem.Free; i++) {
			if (Active_Cursor == i) {
				ngui.changeTexture(obj_button[(int)i], "None_button_on");
			} else {
				ngui.changeTexture(obj_button[(int)i], "tournament_Nameplate");
			}
		}

		if (Active_Cursor == MenuItem.Cancel) {
			ngui.changeTexture(obj_button[(int)MenuItem.Cancel], "button_012_rect_active");
		} else {
			ngui.changeTexture(obj_button[(int)MenuItem.Cancel], "button_012_rect_off");
		}

		if (Active_Cursor == MenuItem.OK) {
			ngui.changeTexture(obj_button[(int)MenuItem.OK], "button_012_rect_active");
		} else {
			ngui.changeTexture(obj_button[(int)MenuItem.OK], "button_012_rect_off");
		}
	}

	/// <summary>
	/// 
	/// </summary>
	private void Update_ScrollText() {
		// Text changes only when the cursor moved; each item, Cancel and OK included, reads
		// FP_Style_Brief at the cursor's index.
		if (Active_Cursor != Pre_Active_Cursor) {
			string ScrollStr = null;
			int lang = (int)SaveData.GetLanguage();
			switch(Active_Cursor) {
			case MenuItem.Strong:
			case MenuItem.KingsRoad:
			case MenuItem.Showman:
			case MenuItem.Stoic:
			case MenuItem.Lucha:
			case MenuItem.Hardcore:
			case MenuItem.Free:

			case MenuItem.Cancel:
			case MenuItem.OK:
				ScrollStr = FP_StringData.FP_Style_Brief[lang, (int)Active_Cursor];
				break;
			}
			ScrollText.inst.SetText(ScrollStr);
		}

		Pre_Active_Cursor = Active_Cursor;
	}



	/// <summary>
	/// 数入力ダイアログの起動
	/// </summary>
	/// <param name="flg"></param>
	private void Wakeup_Dialog_Num(bool flg = false) {
		Transform ui = GameObject.Find ("UI_Root_Dialog/UI_DialogCamera").transform;
		GameObject obj = Instantiate (prefab_DialogNum, ui) as GameObject;
		edit_Dialog_Num = obj.GetComponent<Dialog_Num>();
		obj.transform.localScale = Vector3.one;

		// Cap is 100 minus every other style, e.g. others summing to 70 allow up to 30 for this
		// one.
		int end_num = PERCENT_MAX;
		for (int i = 0; i <= (int)MenuItem.Free; i++) {
			if (i != (int)Active_Cursor) {
				end_num -= percent_num[i];
			}
		}
		// When the others already total 100, the cap falls back to this style's current value.
		if (end_num == 0) {
			end_num = percent_num [(int)Active_Cursor];
		}
		edit_Dialog_Num.Set_Init (0, end_num, 1);

		// ここだけマジックナンバーを使っている。描かれている文字が何％を基とするかのためのもの
		edit_Dialog_Num.Set_TextureScaling (PERCENT_MAX, 50, false);
		edit_Dialog_Num.Set_Label (percent_num [(int)Active_Cursor]);

		Vector3 local = obj_button[(int)Active_Cursor].transform.parent.localPosition;
		// ここもマジックナンバー
		local.x = 74f;
		edit_Dialog_Num.Set_Position (local);

		// Only callers passing true get quick entry; MenuSelected always passes false.
		if (flg) {
			edit_Dialog_Num.flg_quick = true;
			edit_Dialog_Num.SetInputNumber ();
		}
		// Each button of this dialog is registered with Menu_MouseInput while the number dialog is
		// open; Update removes them when it closes.
		foreach (var it in obj_button) {
			Menu_MouseInput.AddReturnButton (it, false);
		}

		// Update leaves Exec until the number dialog reports it is no longer active.
		seq = Seq.SelectNumber;
	}

	private void WakeUp_Dialog_OK() {
		int lang = (int)SaveData.GetLanguage();

		Transform ui = GameObject.Find ("UI_Root_Dialog/UI_DialogCamera").transform;
		GameObject obj = Instantiate (prefab_DialogOK, ui) as GameObject;
		obj.transform.localScale = Vector3.one;

		dialogOK = obj.GetComponent<Dialog_OK>();
		dialogOK.Set_Label (FP_StringData.FP_Style_Warning[lang]);

		// Update waits in this state until the warning is dismissed, then returns to Exec with
		// values unchanged.
		seq = Seq.Dialog_OK;
	}

	void Update () {
		switch(seq) {
		case Seq.Exec:
			User_Input();
			Update_ScrollText();
			UpdateState();
			break;
		case Seq.SelectNumber:
			// 数入力ダイアログの結果でパーセンテージを書き込んでいく
			percent_num[(int)Active_Cursor] = edit_Dialog_Num.result_num;

			Total_Score();
			// 終わったら
			if(!edit_Dialog_Num.flg_Active) {
				FP_Misc.SetLabel(obj_button[(int)Active_Cursor], edit_Dialog_Num.result_num + "%");

				foreach (var it in obj_button) {
					Menu_MouseInput.RemoveReturnButton (it, false);
				}
				Destroy(edit_Dialog_Num.gameObject);
				seq = Seq.Exec;
			}
			break;
		case Seq.Dialog_OK:
			// 終わったら
			if (!dialogOK.flg_Active) {
				Destroy (dialogOK.gameObject);
				seq = Seq.Exec;
			}
			break;
		case Seq.End:
			break;
		}
	}
}
