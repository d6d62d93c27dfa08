/*
 * Lets the player edit a four-by-five percentage table of AI performance choices held in
 * Dialog_Create.wparam.aiParam. Each column is one situation array (Stun, Down, OutOfRing,
 * CornerPost) and has its own total cell. Awake copies the four arrays into one working array,
 * labels the table in the saved language and shows the skills from the performance slots. Once
 * flg_Active is set, Update runs a short delay, an input phase, a 0.25 second wait and then
 * deactivation. Leaving needs every column to total 100; otherwise a Dialog_Select warning decides
 * whether to leave without writing the edits back.
 */
using System.Linq;
using UnityEngine;
using Rewired;
//================================================================================
//	メニュー：コマンド画面（ダイアログテーブル）
//	Content:戦術レベルのパフォーマンスを確認表示
//--------------------------------------------------------------------------------
//	2014/12/10	初期実装
//================================================================================

public class Dialog_PerformanceTable : MonoBehaviour {
	/// <summary>
	/// Twenty editable cells (indices 0-19, five per column) plus four column totals (indices
	/// 20-23).
	/// </summary>
	private const int BUTTON_MAX = 24;
	private const int PERCENT_MAX = 100;
	/// <summary>
	/// Skill slot of the first performance skill; table rows 1-4 show slots 86 to 89, and row 0 has
	/// no skill.
	/// </summary>
	private const int PERFOMANCE_START = 86;

	/// <summary>
	/// Set from outside to start the Update sequence; Update clears it again at step 3.
	/// </summary>
	public bool flg_Active = false;
	public bool flg_Return = false;

	//NGUIライブラリ
	private Ngui_Lib ngui;

	//触る項目
	private GameObject Obj_Base_Plane;
	private GameObject[] Obj_Button;
	private GameObject[] Obj_ButtonPosition;
	private GameObject[] Obj_ButtonLabel;
	private GameObject Obj_Warning = null;

	//パフォーマンス表名
	private GameObject Obj_ElementLabel;
	private GameObject Obj_TotalLabel;

	//パフォーマンスの項目名
	private GameObject[] Obj_OpponentLabel;
	private GameObject[] Obj_ActionLabel;

	//仮数値入力ダイアログ
	private GameObject prefab_DialogNum;
	private GameObject Obj_Dialog_Num;
	private Dialog_Num edit_Dialog_Num;

	//警告ダイアログ
	private GameObject prefab_Dialog_Select;
	private Dialog_Select edit_Dialog_Select;

	private int Active_Cursor;
	private int Before_Cursor;
	/// <summary>
	/// Cell the mouse last hovered, or -1 when nothing is under the pointer; this stops the cursor
	/// sound from replaying every frame while the pointer rests on one cell.
	/// </summary>
	private int mouse_pos;

	private int row_num;
	/// <summary>
	/// Working copy of the table, indexed like Obj_Button: column*5 + row for cells and 20 + column
	/// for totals. Only ResultData writes it back to aiParam.
	/// </summary>
	private int[] percent_num;

	private float Plane_alpha = 0.0f;

	/// <summary>
	/// True while a Dialog_Num editor is open, so Update sends each frame to Check_Dialog_Num.
	/// </summary>
	private bool flg_dialog = false;

	//ダイアログを開いたときのガイド変更用-----------
	private int return_guide;

	/// <summary>
	/// Set only when a "Guide" object exists at Awake; every guide change below is skipped
	/// otherwise.
	/// </summary>
	private Guide GuideScript;	//ガイドスクリプト
	private string infoh_tmp;	//情報欄の保存バッファ
	//-----------------------------------------------

	//シーケンス用
	private int Seq;

	void Awake(){
		ngui = Menu_ResourceManager.Get_Ngui();
		Obj_Base_Plane = transform.Find("BasePlane").gameObject;

		Obj_Button = new GameObject[BUTTON_MAX];
		Obj_ButtonPosition = new GameObject[BUTTON_MAX];
		Obj_ButtonLabel = new GameObject[BUTTON_MAX];

		Obj_OpponentLabel = new GameObject[5];
		Obj_ActionLabel   = new GameObject[5];
		percent_num       = new int[BUTTON_MAX];

		int i = 0;

		// Walks the 20 cells column by column, with row_num as the column and row_i as the row.
		// Example: i = 7 arrives with row_num 1, so row_i = 2 and the cell is LogicList2/Percent1,
		// loaded from performance_Down[2]. At row_i 4 the column's total cell (index 20 + row_num,
		// in LogicList5) is fetched and row_num advances.
		for ( i = 0; i < 20; i++ ){
			int row_i = i - 5 * row_num;
			Obj_Button[i] = transform.Find("BasePlane/LogicList" + row_i + "/Percent" + row_num + "/BasePlane").gameObject;
			Ngui_Lib.AddBoxCollider(Obj_Button[i], 0);

			Obj_ButtonPosition[i] = transform.Find("BasePlane/LogicList" + row_i + "/Percent" + row_num).gameObject;

			Obj_ButtonLabel[i] = transform.Find("BasePlane/LogicList" + row_i + "/Percent" + row_num + "/BasePlane/Label").gameObject;

			switch(row_num){
				case 0:
					percent_num[i] = Dialog_Create.wparam.aiParam.performance_Stun[row_i];
					break;
				case 1:
					percent_num[i] = Dialog_Create.wparam.aiParam.performance_Down[row_i];
					break;
				case 2:
					percent_num[i] = Dialog_Create.wparam.aiParam.performance_OutOfRing[row_i];
					break;
				case 3:
					percent_num[i] = Dialog_Create.wparam.aiParam.performance_CornerPost[row_i];
					break;
			}

			Ngui_Lib.setText(Obj_ButtonLabel[i], percent_num[i] + "%");

			if(row_i == 4){
				int num = 20 + row_num;

				Obj_Button[num] = transform.Find("BasePlane/LogicList" + 5 + "/Percent" + row_num + "/BasePlane").gameObject;
				Obj_ButtonPosition[num] = transform.Find("BasePlane/LogicList" + 5 + "/Percent" + row_num).gameObject;

				Obj_ButtonLabel[num] = transform.Find("BasePlane/LogicList" + 5 + "/Percent" + row_num + "/BasePlane/Label").gameObject;

				row_num++;
			}
		}

		//"操作","合計"
		string[,] elemantlabel_name = {{"操作","Controls"},{"合計","Total"}};

		Obj_ElementLabel = transform.Find("BasePlane/TableElement/Table_Mark/BasePlane/Label").gameObject;
		// The language setting is used directly as a table index, so it must be 0 or 1 to match
		// these two-entry tables.
		Ngui_Lib.setText(Obj_ElementLabel, elemantlabel_name[0, (int)SaveData.inst.optionSettings.language]);

		Obj_TotalLabel = transform.Find("BasePlane/LogicList5/Action/BasePlane/Label").gameObject;
		Ngui_Lib.setText(Obj_TotalLabel, elemantlabel_name[1, (int)SaveData.inst.optionSettings.language]);

		//"しない","パフォーマンス１","パフォーマンス２","パフォーマンス３","パフォーマンス４"
		//"Do Nothing", "Performance 1", "Performance 2", "Performance 3", "Performance 4"
		string[,] menuname = { { "しない", "パフォーマンス１", "パフォーマンス２", "パフォーマンス３", "パフォーマンス４" },
							   { "Do Nothing", "Performance 1", "Performance 2", "Performance 3", "Performance 4" } };

		//"相手が\nフラフラ","相手が\nダウン中","相手が\n場外","自分が\nポスト上","技"
		//"Opp.\nDazed", "Opp.\nDown", "Opp.\nOutside\n of Ring", "Opp.\non Post", "Moveset"
		string[,] menuname2 = { { "相手が\nフラフラ", "相手が\nダウン中", "相手が\n場外", "自分が\nポスト上", "技" },
								{ "Opp.\nDazed", "Opp.\nDown", "Opp.\nOutside\n of Ring", "Opp.\non Post", "Moveset" } };

		for( i = 0; i < Obj_ActionLabel.Length; i ++ ){
			Obj_ActionLabel[i] = transform.Find("BasePlane/LogicList" + i + "/Action/BasePlane/Label").gameObject;
			Ngui_Lib.setText(Obj_ActionLabel[i], menuname[(int)SaveData.inst.optionSettings.language, i]);

			Obj_OpponentLabel[i] = transform.Find("BasePlane/TableElement/OpponentActionList" + i + "/BasePlane/Label").gameObject;
			Ngui_Lib.setText(Obj_OpponentLabel[i], menuname2[(int)SaveData.inst.optionSettings.language, i]);


			// Obj_ActionLabel is reassigned to the row's Arts label, so after Awake the array
			// holds skill-name labels, not the Action labels set just above.
			Obj_ActionLabel[i] = transform.Find("BasePlane/LogicList" + i + "/Arts/BasePlane/Label").gameObject;

			// Row 0 is the do-nothing choice, so it shows a dash instead of a skill name.
			if(i == 0){
				string[] word = { "-", "-" };
				Ngui_Lib.setText(Obj_ActionLabel[i], word[(int)SaveData.inst.optionSettings.language]);
				continue;
			}
			//ここから下はカスタムスキルのデータ抜き取り
			SkillID skillID = Dialog_Create.wparam.skillSlot[PERFOMANCE_START + (i - 1)];
			string name = DataBase.GetSkillName(skillID);
			Ngui_Lib.setText(Obj_ActionLabel[i], name);
		}

		// Fills the four total cells before the first frame.
		ResultTotal();

		prefab_DialogNum = Resources.Load("Interface/Prefab/Dialog_Num", typeof(GameObject)) as GameObject;
		prefab_Dialog_Select = Resources.Load("Interface/Prefab/Dialog_Select", typeof(GameObject)) as GameObject;

		flg_Active = false;
		// A cursor of -1 makes ChangeState draw every cell unselected; Start then moves the cursor
		// to cell 0.
		Active_Cursor = -1;
		ChangeState();

		GameObject Obj_Guide = GameObject.Find("Guide");

		if(Obj_Guide != null){
			GuideScript = Obj_Guide.GetComponent<Guide>();

			return_guide = GuideScript.m_ID;
		}
	}

	/// <summary>
	/// Gives the cursor cell the "on" texture and the other cells the plain plate. Total cells
	/// 20-23 are then overwritten with the active-rect texture, so they never look selected.
	/// </summary>
	private void ChangeState(){
		for(int i = 0; i < BUTTON_MAX; i ++){
			if(i == Active_Cursor){
				ngui.changeTexture(Obj_Button[i], "None_button_on");
			}
			else{
				ngui.changeTexture(Obj_Button[i], "tournament_Nameplate");
			}

			if(i >= 20){
				ngui.changeTexture(Obj_Button[i], "button_012_rect_active");
			}
		}
	}

	/// <summary>
	/// Recomputes each column total from its five cells. Example: cells 5-9 holding 40, 30, 20, 10
	/// and 0 give percent_num[21] = 100.
	/// </summary>
	private void ResultTotal(){
		for(int i = 0; i < 4; i ++){
			percent_num[20 + i] = 0;

			for(int j = 0; j < 5; j ++){
				percent_num[20 + i] += percent_num[j + (5 * i)];
			}

			Ngui_Lib.setText(Obj_ButtonLabel[20 + i], percent_num[20 + i] + "%");
		}
	}

	/// <summary>
	/// With flg false, alpha rises by ten times deltaTime until it is capped at 1. With flg true,
	/// alpha is multiplied by 0.8 per call and drops to 0 below 0.02, which takes 18 calls from
	/// 1.0. Returns true on the call that reaches either end.
	/// </summary>
	private bool Update_AlphaAnim(bool flg){
		bool ret_value = false;

		if(!flg){
			Plane_alpha += Time.deltaTime * 10.0f;
			if(Plane_alpha > 1.0f){
				ret_value = true;
				Plane_alpha = 1.0f;
			}
		}
		else{
			Plane_alpha *= 0.8f;
			if(Plane_alpha < 0.02f){
				ret_value = true;
				Plane_alpha = 0.0f;
			}
		}

		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

		return ret_value;
	}

	/// <summary>
	/// Returns true only when Cancel is pressed and every column totals 100. Only the first
	/// matching button is handled: movement and editor opening return at once, while Cancel and no
	/// press fall through to Mouse_Input.
	/// </summary>
	private bool UserInput(){
		bool input = false;

		if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){
			//カーソル音
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// Up and down walk all 20 cells in index order and wrap between 0 and 19, so moving
			// past a column's last row enters the next column.
			Active_Cursor--;
			if(Active_Cursor < 0){
				Active_Cursor = 19;
			}
			return input;
		}
		else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)){
			//カーソル音
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			Active_Cursor++;
			if(Active_Cursor == 20){
				Active_Cursor = 0;
			}
			return input;
		}

		else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)){
			//カーソル音
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			// Left and right jump a whole column of 5 cells and wrap modulo 20. Example: cursor 2
			// moved left gives -3, then 17; cursor 17 moved right gives 22, then 2.
			Active_Cursor -= 5;
			if(Active_Cursor < 0){
				Active_Cursor = Active_Cursor + (20);
			}
			return input;
		}
		else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight)){
			//カーソル音
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Active_Cursor += 5;
			if(Active_Cursor >= (20)){
				Active_Cursor = Active_Cursor - (20);
			}
			return input;
		}
		else if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Destroy(Obj_Dialog_Num);
			Wakeup_Dialog_Num(true);
			return input;
		}
		else if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Destroy(Obj_Dialog_Num);
			Wakeup_Dialog_Num(false);
			return input;
		}
		else if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)){
			//カーソル音
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// A failing check has already opened the warning, and Update handles it from the next
			// frame.
			if(CheckTotal()){
				input = true;
			}
		}

		Mouse_Input();

		return input;
	}

	private void Mouse_Input(){
		// A right click exits like Cancel but advances Seq itself, because UserInput still returns
		// false on this path.
		if(Input.GetMouseButtonDown(1) && CheckTotal()) //右クリックで終了
		{
			ResultData();
			delay = 0.0f;
			Seq ++;
			return;
		}

		if (!Menu_MouseInput.Check_HitObject())
		{
			mouse_pos = -1;
			return;
		}

		// Only the 20 editable cells are searched, so total cells cannot be picked.
		for (int loop = 0; loop < 20; ++loop)
		{
			if (Obj_Button[loop] == Menu_MouseInput.GetHiTObject())
			{
				if (Input.GetMouseButtonDown(0))	//左クリックで決定
				{
					if (loop != Active_Cursor)
					{
						mouse_pos = loop;
						Active_Cursor = mouse_pos;
						ChangeState();
					}
					
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					Destroy(Obj_Dialog_Num);
					Wakeup_Dialog_Num();
					break;
				}
				else //左クリック以外
				{
					// Hovering a new cell moves the cursor there and plays a sound. If the cursor
					// is already on that cell, the cell is only recorded.
					if (mouse_pos != loop)
					{
						if (Active_Cursor != loop)	//選択外か
						{
							Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
							mouse_pos = loop;
							Active_Cursor = mouse_pos;
						}
						else
						{
							mouse_pos = Active_Cursor;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets flg_dialog and switches off the colliders of the 20 editable cells while flg is true;
	/// they are switched back on when flg is false.
	/// </summary>
	private void Change_Collider(bool flg){
		flg_dialog = flg;

		for(int i = 0; i < 20; i ++){
			Ngui_Lib.ChangeWidgetCollider(Obj_Button[i], !flg);
		}
	}

	private void Start(){
		Active_Cursor = 0;
	}

	/// <summary>
	/// Timer shared by steps 0 and 2 of Update; it is reset whenever Seq leaves step 1.
	/// </summary>
	float delay;

	/// <summary>
	/// Step 0 waits about 0.1 s, because delay grows ten times faster than time. Step 1 handles
	/// dialogs and input, step 2 waits 0.25 s, and step 3 clears flg_Active and moves Seq to 4,
	/// where nothing more runs.
	/// </summary>
	private void Update () {
		if(!flg_Active) return;

		switch (Seq) {
			case 0:
				delay += Time.deltaTime * 10.0f;

				if(delay > 1.0f){
					delay = 0.0f;
					Seq ++;
				}
			break;

			case 1:
				// An open warning or number editor takes all input for the frame.
				if(Cheak_Dialog_Select()) break;
				if(Check_Dialog_Num()) break;

				ChangeState();

				if(UserInput()){
					delay = 0.0f;
					Seq ++;
				}
			break;

			case 2:
				delay += Time.deltaTime;
				if(delay > 0.25f) Seq ++;
			break;

			case 3:
				flg_Active = false;
				Seq ++;
			break;
		}
	}

	/// <summary>
	/// Copies the 20 cells back into the four aiParam arrays with the same column*5 + row mapping
	/// that Awake used to read them.
	/// </summary>
	private void ResultData(){
		for(int i = 0; i < 4; i ++){
			for(int j = 0; j < 5; j ++){
				int num = j + (5 * i);

				switch(i){
					case 0:
						Dialog_Create.wparam.aiParam.performance_Stun[j] = percent_num[num];
						break;
					case 1:
						Dialog_Create.wparam.aiParam.performance_Down[j] = percent_num[num];
						break;
					case 2:
						Dialog_Create.wparam.aiParam.performance_OutOfRing[j] = percent_num[num];
						break;
					case 3:
						Dialog_Create.wparam.aiParam.performance_CornerPost[j] = percent_num[num];
						break;
				}
			}
		}
	}

	/// <summary>
	/// Every total must equal exactly 100. The check stops at the first failing column and opens
	/// the warning; only when all four pass is the table written back.
	/// </summary>
	private bool CheckTotal(){
		for(int i = 0; i < 4; i ++){
			if(percent_num[20 + i] != PERCENT_MAX){
				WakeUp_Dialog_Select();
				return false;
			}
		}

		ResultData();

		return true;
	}

	/// <summary>
	/// Adds the local positions of the base plane, the cell node and its button plane to place the
	/// editor over the cell.
	/// </summary>
	private Vector3 Get_ButtonPosition(int num){
		Vector3 pos = Obj_Base_Plane.transform.localPosition;
		pos += Obj_ButtonPosition[num].transform.localPosition;
		pos += Obj_Button[num].transform.localPosition;

		return pos;
	}

	private void Wakeup_Dialog_Num(bool flg = false){
		//ガイド表示を変える
		if(GuideScript != null){

			return_guide = GuideScript.m_ID;
			// The current guide ID is saved so Check_Dialog_Num can restore it.
			GuideScript.ChangeID(flg ? GuideScript.m_cpulogic_YButton : GuideScript.m_cpulogic_Confirm);

			//パフォーマンスプロファイルならば通常ガイドではなく
			//専用ガイドを優先して表示する
			if(GuideScript.m_cpulogic){
				infoh_tmp = GuideScript.GetText();

				GuideScript.SetInfoh(flg ? GlobalParam.IFH_VAL.PARAM_LOGIC_PERCENT_M1 : GlobalParam.IFH_VAL.PARAM_LOGIC_PERCENT_P1);
			}
		}

		Obj_Dialog_Num = (GameObject)Instantiate(prefab_DialogNum);
		edit_Dialog_Num = Obj_Dialog_Num.GetComponent<Dialog_Num>();

		// current becomes the cursor's row (Active_Cursor mod 5), and current_key becomes the
		// first cell of its column. Example: cursor 7 gives row 2 and column start 5; with cells
		// 5, 6, 8 and 9 at 30, 20, 10 and 0, Set_Init receives 40. The value is negative if the
		// other cells already exceed 100.
		int current = Active_Cursor;
		int percent = PERCENT_MAX;

		while(true){
			if(current < 5) break;

			current -= 5;
		}

		int current_key = Active_Cursor - current;
		for(int i = 0; i < 5; i ++){
			if((current_key + i) == Active_Cursor) continue;

			percent -= percent_num[current_key + i];
		}

		edit_Dialog_Num.Set_Init(0, percent, 1);
		edit_Dialog_Num.Set_TextureScaling(90, 40, false);

		UILabel label = Obj_ButtonLabel[Active_Cursor].GetComponent<UILabel>();

		// The starting value is parsed from the label text, so the label must hold an integer
		// followed by %; int.Parse throws otherwise.
		string STR = label.text.Replace("%", string.Empty);
		int currentText = int.Parse(STR);

		edit_Dialog_Num.Set_Label(currentText);

		edit_Dialog_Num.Set_Position(Get_ButtonPosition(Active_Cursor));

		if(flg){
			edit_Dialog_Num.flg_quick = true;
			edit_Dialog_Num.SetInputNumber();
		}

		flg_dialog = true;

		// Every button, totals included, is registered with Menu_MouseInput while the editor is
		// open and removed again in Check_Dialog_Num.
		foreach(GameObject obj in Obj_Button){
			Menu_MouseInput.AddReturnButton(obj, false);
		}
	}

	/// <summary>
	/// Copies the editor's current result into the cursor cell every frame, so the totals update
	/// live. When the editor deactivates, its buttons are unregistered, it is destroyed and the
	/// guide is restored. Returns true whenever an editor is open, so Update skips normal input.
	/// </summary>
	private bool Check_Dialog_Num(){
		if(!flg_dialog) return false;

		Ngui_Lib.setText(Obj_ButtonLabel[Active_Cursor], edit_Dialog_Num.result_num + "%");
		percent_num[Active_Cursor] = edit_Dialog_Num.result_num;

		if(!edit_Dialog_Num.flg_Active){
			flg_dialog = false;
			foreach(GameObject obj in Obj_Button){
				Menu_MouseInput.RemoveReturnButton(obj, false);
			}

			Destroy(Obj_Dialog_Num);

			//ガイド表示を元に戻す
			if(GuideScript != null){
				GuideScript.ChangeID(return_guide);
				GuideScript.SetText(infoh_tmp);
			}
		}

		ResultTotal();

		return true;
	}

	private void WakeUp_Dialog_Select(){
		int language = (int)SaveData.GetLanguage();

		// The warning is parented to the dialog camera; Cheak_Dialog_Select polls it from the next
		// Update.
		Obj_Warning = (GameObject)Instantiate(prefab_Dialog_Select);
		Obj_Warning.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
		Obj_Warning.transform.localScale = Vector3.one;

		edit_Dialog_Select = Obj_Warning.GetComponent<Dialog_Select>();
		edit_Dialog_Select.Set_SpriteScale(483);
		edit_Dialog_Select.Set_LabelScale(440);
		edit_Dialog_Select.Set_FontSize(20);

		string[] sentence = { "編集中のロジック合計値が全て100%に\nなっていません。\n入力したものを元に戻して別項目に\n移動しますか。", 
							  "Total logic values do not equal 100%.\nAre you sure you want to return to the\nprevious category?\nThis will reset logic values."};
		edit_Dialog_Select.Set_Label(sentence[language]);
		edit_Dialog_Select.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
	}

	/// <summary>
	/// Returns true while the warning is open. A false result closes it and editing goes on. A true
	/// result advances Seq without ResultData, so aiParam keeps its old values. Both closing paths
	/// return false, so the rest of step 1 still runs that frame.
	/// </summary>
	private bool Cheak_Dialog_Select(){
		if(edit_Dialog_Select == null) return false;

		if(edit_Dialog_Select.flg_Active){
			return true;
		}
		else{
			if(!edit_Dialog_Select.GetResult()){
				Destroy(Obj_Warning);
				edit_Dialog_Select = null;

				return false;
			}
		}

		delay = 0.0f;
		Seq++;
		Destroy(Obj_Warning);
		edit_Dialog_Select = null;

		return false;
	}
}
