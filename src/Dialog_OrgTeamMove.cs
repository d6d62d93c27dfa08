/*
 * Runs a modal list dialog for reordering the player organization's groups. It shows one button
 * per group with a nonzero order_id, and 14 rows are visible at a time. Update drives Seq through
 * fade-in, input, a short wait, fade-out and deactivation. In browse mode, keys, the wheel,
 * hovering and dragging the scroll bar move Active_Cursor and the visible window. Confirming a row
 * through CheckTeam enters move mode, where each cursor step calls SortChange to rewrite order_id
 * values, re-sort the group list and relabel the rows. scroll_limit_num, before_scroll_limit_num
 * and group_id_list are shared by the input, sort and layout methods and have to be kept in step.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dialog_OrgTeamMove : MonoBehaviour {

	/// <summary>
	/// Number of rows visible at once; the window ends at row scroll_limit_num.
	/// </summary>
	private const int MAX_LIST_BUTTON = 14;

	public int Active_Cursor;
	/// <summary>
	/// Dialog phase used by Update: 0 fade in, 1 input, 2 wait, 3 fade out, 4 clear flg_Active,
	/// then idle.
	/// </summary>
	private int Seq;
	float delay;
	/// <summary>
	/// Set true in Awake and cleared only when Seq reaches 4, after the fade-out has finished.
	/// </summary>
	public bool flg_Active;
	public bool flg_Cancel;

	GameObject Obj_Base_Plane = null;
	GameObject Obj_Scroll = null;
	GameObject Obj_ScrollBar = null;
	GameObject[] Obj_Button = null;
	private GameObject prefab_button_team = null;

	/// <summary>
	/// Number of group rows, taken from group_id_list in Awake; it equals Obj_Button.Length from
	/// then on.
	/// </summary>
	int button_max = 1;

	private int Before_Cursor;
	/// <summary>
	/// Local order value of the group being moved; it stays -1 until CheckTeam first sets it, so
	/// Set_ButtonLabel matches no row before that.
	/// </summary>
	public int Memory_Cursor;
	/// <summary>
	/// Row where the moved group currently sits; Set_ButtonLabel updates it after each sort, and
	/// Active_Cursor is restored from it when move mode ends.
	/// </summary>
	private int Now_Curosr;
	/// <summary>
	/// Row under the mouse pointer, or -1 when the pointer is over no button.
	/// </summary>
	private int Mouse_Cursor;
	/// <summary>
	/// Value of scroll_limit_num last applied by ChangeScroll, so the show/hide pass reruns only
	/// when the window has moved.
	/// </summary>
	private int scroll_num;
	/// <summary>
	/// Index of the bottom visible row. While it is below 14 the window is rows 0 to 13; at 20 the
	/// window is rows 7 to 20.
	/// </summary>
	public int scroll_limit_num;
	float Plane_alpha;
	/// <summary>
	/// Pixels the scroll-bar knob moves per row scrolled; it stays 0 when the list fits in one
	/// window.
	/// </summary>
	float barShift_num;
	/// <summary>
	/// True while in move mode, from CheckTeam until UserCursorInput or a right click ends it.
	/// </summary>
	bool flg_cursor_move;
	/// <summary>
	/// Set by CheckTeam; the wrap handling in the upward moves of move mode runs only while it is
	/// true.
	/// </summary>
	bool flg_select_group;
	/// <summary>
	/// True while the scroll-bar knob is being dragged; all key input is ignored during that time.
	/// </summary>
	bool flg_drag_on;
	bool flg_store_group;

	Vector3 base_scrollpos;
	Vector3 base_barpos;

	Button_TeamList edit_button_team;
	// 仕切り線用リスト
	List<int> group_id_list;

	// ソートが完了するまでは移動が出来ないのでスクロールを固定する
	int before_scroll_limit_num;

	/// <summary>
	/// Keeps only the groups with a nonzero order_id, then overwrites each entry with its own
	/// index, so local order values start as 0,1,2,... Example: order_ids 0,3,5,7 give [0,1,2] and
	/// three buttons. The button array, the scroll bar and the window limits are all sized from
	/// this count.
	/// </summary>
	void Awake() {
		FP_ProgressData Prog = FP_ProgressData.GetCurrent();

		button_max = 1;
		Obj_Base_Plane = transform.Find("BasePlane").gameObject;
		Obj_Scroll = transform.Find("BasePlane/ScrollView/BasePlane").gameObject;

		// チーム編成メニューからの表示位置修正
		Obj_Base_Plane.transform.localPosition = new Vector3(10f,0f,0f);

		prefab_button_team = (GameObject)Resources.Load("Interface/Prefab/Button_TeamList", typeof(GameObject));

		group_id_list = new List<int>();
		// グループの情報取得＋補正
		List<FP_GroupData> group_list = Prog.Get_playerOrganization().group;
		for(int i=0 ; i<group_list.Count ; i++){
			if(group_list[i].order_id != 0){
				group_id_list.Add(group_list[i].order_id);
			}
		}
		for(int i=0 ; i<group_id_list.Count ; i++){
			group_id_list[i] = i;
		}

		button_max = group_id_list.Count;
		Obj_Button = new GameObject[button_max];
		// Scroll_Shift offsets the content from this starting position.
		base_scrollpos = Obj_Scroll.transform.localPosition;
		ButtonInit();

		flg_Active = true;
		Active_Cursor = 0;
		Memory_Cursor = -1;

		flg_cursor_move = false;

		// カーソル位置移動スクロールバーを使えるかチェック
		Init_ScrollBar();
	}

	// Use this for initialization
	void Start () {
		// A bottom row of 13 puts the window at rows 0 to 13. before_scroll_limit_num is synced so
		// that the first comparison in the input code starts from the same value.
		scroll_limit_num = 13;
		before_scroll_limit_num = scroll_limit_num;
		// Starts the fade-in; Seq 0 in Update continues it until it completes.
		Update_AlphaAnim(false);
	}

	/// <summary>
	/// Sizes the knob to the visible share of the list: 560 pixels divided by rows/14, with a
	/// minimum of 20 pixels. With 28 rows the height is 280, the start y is 140 and barShift_num is
	/// 280/14 = 20, so 14 scroll steps move the knob across the 280 free pixels. With 14 rows or
	/// fewer the bar object is not activated.
	/// </summary>
	void Init_ScrollBar(){
		Vector3 barpos = Vector3.zero;
		Obj_ScrollBar = transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;
		UISprite ui = Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget widget = ui.GetComponent<UIWidget>();
		float num = ((float)button_max) / MAX_LIST_BUTTON;

		if(num < 1f){
			num = 1f;
		}
		float x = 560f / num;						// オブジェクトのサイズを求める
		if(x < 20f) x = 20f;						// オブジェクトの最小サイズ
		widget.height = (int)x;
		barpos = Obj_ScrollBar.transform.localPosition;					// オブジェクトの座標を求める
		// Places the knob's top edge at y 280.
		barpos.y = 280f - widget.height/2f;					//	オブジェクトの初期位置を設定する
		base_barpos = barpos;
		// Gives the knob a collider; Mouse_Input compares the mouse hit object against the knob to
		// start dragging.
		Ngui_Lib.AddBoxCollider(Obj_ScrollBar, 0f);

		// スクロールさせるかどうかをチェック
		if(num > 1f){
			barShift_num = (float)(560 - widget.height)/(button_max-1-13);
			GameObject basePlane = transform.Find("BasePlane/ScrollBar").gameObject;
			basePlane.SetActive (true);
		}
	}

	/// <summary>
	/// Creates the rows hidden, 40 pixels apart starting at y 256; the 40-pixel spacing is the step
	/// Scroll_Shift uses. Labels are requested by 1-based position i+1.
	/// </summary>
	void ButtonInit(){
		FP_ProgressData Prog = FP_ProgressData.GetCurrent();
		FP_OrgData playerOrg = Prog.Get_playerOrganization();

		Vector3 pos = new Vector3(0f, 256f, 0f);

		for (int i = 0; i < button_max; i++) {
			Obj_Button[i] = (GameObject)Instantiate(prefab_button_team);
			Obj_Button[i].SetActive(false);

			edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();
			edit_button_team.Set_Active(false, TEAM.GROUP);						// Team / group 名の背景スプライト表示設定
			edit_button_team.Set_Label(playerOrg.Get_GroupName(i+1,1));
			Obj_Button[i].transform.parent = Obj_Scroll.transform;
			Obj_Button[i].transform.localPosition = pos;
			Obj_Button[i].transform.localScale = Vector3.one;
			pos.y -= 40.0f;
		}
	}

	// ソートしたボタンの名前表示に表示を合わせる
	void Set_ButtonLabel(){
		FP_ProgressData Prog = FP_ProgressData.GetCurrent();
		FP_OrgData playerOrg = Prog.Get_playerOrganization();

		// Relabels every row by position after the group list has been re-sorted, so the names
		// follow the new order while the button objects stay in place.
		for (int i = 0; i < button_max; i++) {
			Obj_Button[i].SetActive(false);

			edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();
			edit_button_team.Set_Active(false, TEAM.GROUP);						// Team / group 名の背景スプライト表示を作成するか
			edit_button_team.CursorActive(CURSOR.NONE, 0);
			edit_button_team.Set_Label(playerOrg.Get_GroupName(i+1,1));			// 名前表示する

			// Memory_cursorの位置が動いたら、状態を更新
			if(Memory_Cursor == group_id_list[i]){
				edit_button_team.Set_Active(true, TEAM.GROUP);
				Now_Curosr = i;

				// カーソルの形状表示
				if(i == Obj_Button.Length -1){
					edit_button_team.CursorActive(CURSOR.UP, 0);
				}else if(i == 0){
					edit_button_team.CursorActive(CURSOR.DOWN, 0);
				}else{
					edit_button_team.CursorActive(CURSOR.BOTH, 0);
				}
			}
		}
		// Every row was hidden above; this shows the visible window again.
		CursorChangeState();
	}

	//画面の色を変更
	bool Update_AlphaAnim( bool flg) {
		bool flg_return = false;
		if (flg == false) {
			Plane_alpha += Time.deltaTime * 10f;
			if (Plane_alpha > 1f) {
				flg_return = true;
				Plane_alpha = 1f;
			}
		} else {
			Plane_alpha *= 0.8f;
			if (Plane_alpha < 0.02f) {
				flg_return = true;
				Plane_alpha = 0f;
			}
		}
		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
		return flg_return;
	}
	/// <summary>
	/// Shows the rows in [top, bottom) and hides the rest. The call does nothing when the window
	/// has not moved; because scroll_num starts at 0 and scroll_limit_num at 13, the first call
	/// always runs.
	/// </summary>
	void ChangeScroll(int top, int bottom) {
 		if(scroll_num == scroll_limit_num) return;
		int i;
		for (i = 0; i < button_max; i++) {
			if (top <= i && bottom > i) {
				Obj_Button[i].SetActive(true);
			} else {
				Obj_Button[i].SetActive(false);
			}
		}
		scroll_num = scroll_limit_num;
	}

	// リストの表示位置
	void ChangeState(){
		int top = 0;
		int bottom = MAX_LIST_BUTTON;

		if(bottom > button_max){
			bottom = button_max;
		}

		if(scroll_limit_num >= MAX_LIST_BUTTON){
			top = (scroll_limit_num - (MAX_LIST_BUTTON-1));		// -13は最下部の要素なので
			bottom = (scroll_limit_num)+1+0;					// 最後に+1を足して14要素表示する
		}
		ChangeScroll(top, bottom);							// リスト位置を修正する
		for (int i = top; i < bottom; i++) {

			if (i >= Obj_Button.Length) {
				continue;
			}

			edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();
			edit_button_team.CursorActive(CURSOR.NONE, 0);

			if(i == Active_Cursor){						// カーくき押した位置で状態変更
				edit_button_team.Set_Active(true, TEAM.GROUP);
				continue;
			}
			edit_button_team.Set_Active(false, TEAM.GROUP);
		}
	}

	/// <summary>
	/// Uses the same window as ChangeState but only turns rows on. Rows outside the window are not
	/// hidden here, so Set_ButtonLabel hides all rows first.
	/// </summary>
	public void CursorChangeState(){
		int top = 0;
		int bottom = MAX_LIST_BUTTON;

		if(bottom > button_max){
			bottom = button_max;
		}

		if(scroll_limit_num > (MAX_LIST_BUTTON-1)){				// チームを選択した位置
			top = (scroll_limit_num - (MAX_LIST_BUTTON-1));		// -13は最下部の表示位置
			if(top < 0) top = 0;							// 一応1以下になったら補正
			bottom = (scroll_limit_num)+1+0;				// 最後に+1を足して14要素表示する
		}
		for(int i = top; i < bottom; i++){
			if(i > button_max-1){								// ボタン数を超えたら処理を飛ばす
				break;
			}
			Obj_Button[i].SetActive(true);
		}
	}

	// カーソルのところにチームを確定した時
	public void CheckTeam(int cursor){
		flg_cursor_move = true;
		Memory_Cursor = cursor;
		Now_Curosr = Memory_Cursor;
		edit_button_team = Obj_Button[Memory_Cursor].GetComponent<Button_TeamList>();

		for(int i=0 ; i<group_id_list.Count ; i++){
			if(Memory_Cursor == group_id_list[i]){
				// カーソルの形状を変更
				if(i == 0){									// 一番下の要素選択
					edit_button_team.CursorActive(CURSOR.DOWN, 0);
				}else if(i == group_id_list.Count-1){				// 一番上の要素
					edit_button_team.CursorActive(CURSOR.UP, 0);
				}else{
					edit_button_team.CursorActive(CURSOR.BOTH, 0);
				}
				// 位置の移動を開始する
				flg_select_group = true;
				return;
			}
		}
	}

	// カーソル選択時の確定ボタンを押した時を担当
	bool UserInput(){
		bool flg = false;
		if (Mouse_Drag_Input() == true) return false;					// マウスのドラッグ中は他のキー入力を受け付けない

		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			CheckTeam(Active_Cursor);				// カーソルの下にあるチームを配置換えする
			return flg;
		}

		// 開始直後のキャンセルコマンド
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			flg = true;
			flg_Cancel = true;
			Input_Cancel();
			return flg;
		}

		// マスターブックに合わせる
		// 大項目スクロール
		if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			// Example with 30 rows: the window ends at 28 (rows 15 to 28) and the cursor is on 17.
			// The cursor becomes 7, and 7 <= 28-14, so the limit becomes 20 and row 7 is now the
			// top row. From row 0 the jump reaches -10 and wraps to the last row.
			Active_Cursor -= (10);
			if (Active_Cursor < 0 && Active_Cursor > -10) {
				Active_Cursor = 0;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
			}
			if (Active_Cursor <= -10) {
				Active_Cursor = button_max-1;			// 一番下の説明ボタンに設定する
				scroll_limit_num = Active_Cursor;				// カーソルの表記を最下部に据える
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}
			if (Active_Cursor <= scroll_limit_num - MAX_LIST_BUTTON) {
				scroll_limit_num = Active_Cursor + (MAX_LIST_BUTTON-1);		// ✕1:表示する個数14 ✕2:14個を表示した時の最下部の次  -1は後ろの要素分
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				
				before_scroll_limit_num = scroll_limit_num;
			}
		}
		// マスターブックに合わせる
		// 大項目スクロール
		else if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			// The cursor wraps to row 0 only from the last row, since only then does it reach
			// button_max+9; otherwise it is clamped to the last row. The limit then becomes the
			// cursor row but never drops below its previous value. Example: limit 20 and a jump
			// from 3 to 13 gives 13, so 20 is restored.
			Active_Cursor += (10);
			if (Active_Cursor >= button_max+10-1) {
				Active_Cursor = 0;
				scroll_limit_num = 13;					// 一番上の位置に据える+-ボタンで補正
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}
			if (Active_Cursor > button_max-1 && Active_Cursor < button_max+10-1) {
				Active_Cursor = button_max-1;
			}

			scroll_limit_num = Active_Cursor;				// チーム配置する時のスクロール補正
			if(before_scroll_limit_num > scroll_limit_num){
				scroll_limit_num = before_scroll_limit_num;							// ソート中はスクロール不可
				return false;
			}
			Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);				// オフセットを図る

			before_scroll_limit_num = scroll_limit_num;
		}
		// 中項目スクロール
		else if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) )
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			// With the cursor on the top visible row, the window scrolls up by one row before the
			// cursor moves.
			if(Active_Cursor == scroll_limit_num - (MAX_LIST_BUTTON-1)) {
				scroll_limit_num--;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);

				before_scroll_limit_num = scroll_limit_num;
			}
			Active_Cursor--;
			if (Active_Cursor >= MAX_LIST_BUTTON) {
				return flg;
			}
			else if (Active_Cursor < 0)
			{
				Active_Cursor = button_max-1;
				// With fewer than 14 rows everything is already visible, so wrapping to the bottom
				// needs no scroll.
				if (button_max < MAX_LIST_BUTTON) {
					return flg;
				}
				scroll_limit_num = button_max-1;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);

				before_scroll_limit_num = scroll_limit_num;
			}
		}
		// 中項目スクロール
		else if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			// 要素が1+13個以上の時
			if (Active_Cursor == button_max-1 && button_max >= MAX_LIST_BUTTON) {
				Active_Cursor = 0;
				scroll_limit_num = 13;					// 一番上の位置に据える
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);

				before_scroll_limit_num = scroll_limit_num;
				return flg;
			}

			Active_Cursor++;
			// Makes the cursor row the bottom of the window, again without ever moving the window
			// upward.
			if (Active_Cursor >= MAX_LIST_BUTTON) {
				scroll_limit_num = Active_Cursor;

				if(before_scroll_limit_num > scroll_limit_num){
					scroll_limit_num = before_scroll_limit_num;							// ソート中はスクロール不可
					return flg;
				}
				
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);

				before_scroll_limit_num = scroll_limit_num;
				return flg;
			}

			// Reached only with fewer than 14 rows; the step past the last row wraps to row 0.
			if (Active_Cursor > button_max -1) {
				Active_Cursor = 0;
			}
		}
		else
		{
			Mouse_Input();
		}
		return flg;
	}

	/// <summary>
	/// Re-enables the main menu component and destroys this dialog. Unity destroys the object after
	/// the current frame's updates, so the rest of this Update still runs.
	/// </summary>
	void Input_Cancel(){
		FP_MainMenu_Stable.inst.enabled = true;		// アクティブ化する
		Destroy(this.gameObject);
	}

	// カーソルキーを押した時に組み込み始める
	void SortChangeGroup(){
		FP_ProgressData Prog = FP_ProgressData.GetCurrent();
		if(Active_Cursor == 0 && Before_Cursor == Obj_Button.Length-1){
			for(int i=0 ; i<group_id_list.Count ; i++){
				if(i != Before_Cursor) group_id_list[i]++;
			}
			group_id_list[Before_Cursor] = 0;
			UpdatePublicGroup();
			Prog.Set_GroupOrder(0);
			Memory_Cursor = 0;
			return;
		}
		if(Active_Cursor == Obj_Button.Length-1 && Before_Cursor == 0){
			group_id_list[Before_Cursor] = group_id_list.Count;
			UpdatePublicGroup();
			Prog.Set_GroupOrder(0);
			Memory_Cursor = group_id_list.Count-1;
			return;
		}

		int memory = group_id_list[Before_Cursor];					// 一時避難
		group_id_list[Before_Cursor] = group_id_list[Active_Cursor];
		group_id_list[Active_Cursor] = memory;
		// After swapping [0,1,2,3] with Before 1 and Active 2, the list is [0,2,1,3] and this
		// reads 2, the moved group's new value.
		Memory_Cursor = group_id_list[Before_Cursor];
		UpdatePublicGroup();
		Prog.Set_GroupOrder(0);										// グループを飛ばす
	}

	/// <summary>
	/// The order of steps matters. New values are written to order_id, the organization list is
	/// sorted ascending (List.Sort is not stable for equal ids), the sorted values are read back
	/// and the rows are relabeled. Example: [0,2,1,3] is written as 1,3,2,4 and read back as
	/// [0,1,2,3], with the moved group on row 2, which matches Memory_Cursor.
	/// </summary>
	void SortChange(){											// ソートを行う
		FP_ProgressData Prog = FP_ProgressData.GetCurrent();
		SortChangeGroup();
		Prog.Get_playerOrganization().group.Sort((FP_GroupData a, FP_GroupData b) => {
			return a.order_id - b.order_id;
		});
		UpdateLocalGroup();									// 補正させた配列リスト（グループ数）に補正
		Set_ButtonLabel();									// 名前表示ボタンの位置を置き換えする
	}

	// カーソル選択時のキー操作
	bool UserCursorInput(){
		bool flg = false;

		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			flg = true;
			return flg;
		}

		// 開始直後のキャンセルコマンド
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)){			
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			flg = true;
			return flg;
		}

		// マスターブックに合わせる
		// 大項目スクロール
		if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			Before_Cursor = Active_Cursor;
			// This local hides the scroll_num field, so ChangeScroll's cached value is not touched
			// here.
			int scroll_num = 0;

			scroll_num = MAX_LIST_BUTTON-1;
			{
				Active_Cursor -= (10);
				if( flg_select_group){
					if (Active_Cursor < 0 && Active_Cursor > -10) {
						Active_Cursor = 0;
						scroll_limit_num = MAX_LIST_BUTTON-1;
						before_scroll_limit_num = scroll_limit_num;
						SortChange();
						return flg;
					}
					if (Active_Cursor <= -10) {
						Active_Cursor = Obj_Button.Length-1;			// 一番下の説明ボタンに設定する
						if(button_max < MAX_LIST_BUTTON){
							SortChange();
							return flg;
						}
						scroll_limit_num = Active_Cursor;				// カーソルの表記を最下部に据える
						before_scroll_limit_num = scroll_limit_num;
						SortChange();
						return flg;
					}
					if (Active_Cursor <= scroll_limit_num - scroll_num) {
						scroll_limit_num = Active_Cursor + (MAX_LIST_BUTTON-1);		// ✕1:表示する個数14 ✕2:14個を表示した時の最下部
						before_scroll_limit_num = scroll_limit_num;
					}
				}
			}
			SortChange();
			return false;
		}
		// マスターブックに合わせる
		// 大項目スクロール
		else if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			Before_Cursor = Active_Cursor;
			Active_Cursor += (10);
			if (Active_Cursor > Obj_Button.Length-1 && Active_Cursor < Obj_Button.Length+10-1) {
				Active_Cursor = Obj_Button.Length-1;					// 一番下の説明ボタンに設定する
			}
			if (Active_Cursor >= Obj_Button.Length+10-1) {
				Active_Cursor = 0;
				scroll_limit_num = MAX_LIST_BUTTON-1;					// 一番上の位置に据える+-ボタンで補正
				before_scroll_limit_num = scroll_limit_num;
			}

			if(Active_Cursor >= MAX_LIST_BUTTON){
				scroll_limit_num = Active_Cursor;				// チーム配置する時のスクロール補正
				if(before_scroll_limit_num > scroll_limit_num){
					scroll_limit_num = before_scroll_limit_num;							// ソート中はスクロール不可
					SortChange();
					return flg;
				}
				before_scroll_limit_num = scroll_limit_num;
			}
			SortChange();
			
			return false;
		}

		// 中項目スクロール
		else if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) ){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			Before_Cursor = Active_Cursor;
			int scroll_num = 0;

			scroll_num = MAX_LIST_BUTTON-1;
			if(Active_Cursor == scroll_limit_num - scroll_num) {
				scroll_limit_num--;
				before_scroll_limit_num = scroll_limit_num;
			}
			Active_Cursor--;
			if (Active_Cursor >= MAX_LIST_BUTTON) {
				SortChange();
				return flg;
			}
			else if(flg_select_group){
				if (Active_Cursor < 0)
				{
					Active_Cursor = Obj_Button.Length-1;
					if(button_max < MAX_LIST_BUTTON){
						SortChange();
						return flg;
					}
					scroll_limit_num = Active_Cursor;
					before_scroll_limit_num = scroll_limit_num;
					SortChange();
					return flg;
				}
			}
			SortChange();
		}
		// 中項目スクロール
		else if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			Before_Cursor = Active_Cursor;
			Active_Cursor++;

			if (Active_Cursor > Obj_Button.Length - 1) {
				Active_Cursor = 0;
				scroll_limit_num = (MAX_LIST_BUTTON-1);					// 一番上の位置に据える
				before_scroll_limit_num = scroll_limit_num;
			}

			if (Active_Cursor >= MAX_LIST_BUTTON) {
				scroll_limit_num = Active_Cursor;

				if(before_scroll_limit_num > scroll_limit_num){
					scroll_limit_num = before_scroll_limit_num;							// ソート中はスクロール不可
					SortChange();
					return flg;
				}
				
				before_scroll_limit_num = scroll_limit_num;
				SortChange();
				return flg;
			}
			SortChange();
		}
		else
		{
			// Mouse input is read only when no cursor key is pressed; a click returns true to end
			// move mode.
			if(Cursor_ScrollWheel()){
				return true;
			}
		}
		return flg;
	}

	/// <summary>
	/// Example: 28 rows, barShift_num 20 and limit 27 give 14 rows scrolled, so the knob's y goes
	/// from 140 to -140 and its bottom reaches -280.
	/// </summary>
	void ScrollBar_Shift(){
		int num = 0;

		Vector3 pos = base_barpos;

		num = scroll_limit_num - (MAX_LIST_BUTTON - 1);					// MAX13で数字いじる
		if(num <= 0) num = 0;
		pos.y -= barShift_num*num;
		Obj_ScrollBar.transform.localPosition = pos;
	}

	// オブジェクトをスクロールさせること
	void Scroll_Shift(){
		int num = 0;
		Vector3 bs_scroll = base_scrollpos;
		num = scroll_limit_num - (MAX_LIST_BUTTON - 1);			// MAX13で数字いじる
		if(num <= 0) num = 0;
		bs_scroll.y += 40*num;

		Obj_Scroll.transform.localPosition = bs_scroll;
	}

	// スクロール可能になったポイントに合わせるようにする
	int UpdateCursorPos(int cursor){
		// マウスは画面から出たときの処理
		if(Menu_MouseInput.flg_keep_cursor){
			return cursor;
		}
		cursor = before_scroll_limit_num - cursor;			// カーソルオフセットを計算する
		return scroll_limit_num - cursor;
	}

	// 並び順が存在しない場合はスクロールしない
	void ScrollWheel(){
		if(MAX_LIST_BUTTON >= button_max) return;							// 個数が足りない
		scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);

		if(scroll_limit_num < MAX_LIST_BUTTON-1){							// スクロールで一番上に行った
			scroll_limit_num = button_max-1;
		}
		if(scroll_limit_num > button_max-1){								// 一番下の個数に行った時
			scroll_limit_num = MAX_LIST_BUTTON-1;
		}
		before_scroll_limit_num = scroll_limit_num;
	}

	// カーソルを持ってきた時処理
	bool Cursor_ScrollWheel(){
		for(int i = 0; i < button_max; i++){
			edit_button_team =  Obj_Button[i].GetComponent<Button_TeamList>();
			if( edit_button_team.InputMouse() && Input.GetMouseButtonDown(0) )
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
				return true;
			}
		}

		if(Input.GetMouseButtonDown(1) )
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

			flg_cursor_move = false;
			Active_Cursor = Now_Curosr;
			return true;
		}

		float scroll = Input.GetAxis("Mouse ScrollWheel");

		if(scroll == 0) return false;										// スクロールしていない

		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

		if(scroll > 0)														// スクロールダウンした時
		{
			Before_Cursor = Active_Cursor;
			int scroll_num = 0;

			scroll_num = MAX_LIST_BUTTON-1;
			if(Active_Cursor == scroll_limit_num - scroll_num) {
				scroll_limit_num--;
				before_scroll_limit_num = scroll_limit_num;
			}
			Active_Cursor--;
			if (Active_Cursor >= MAX_LIST_BUTTON) {
				SortChange();
				return false;
			}
			else if(flg_select_group){
				if (Active_Cursor < 0)
				{
					Active_Cursor = Obj_Button.Length-1;
					if(button_max < MAX_LIST_BUTTON){
						SortChange();
						return false;
					}
					scroll_limit_num = Active_Cursor;
					before_scroll_limit_num = scroll_limit_num;
					SortChange();
					return false;
				}
			}
			SortChange();
		}
		else															// スクロールアップした時
		{
			Before_Cursor = Active_Cursor;
			Active_Cursor++;
			if (Active_Cursor > Obj_Button.Length - 1) {
				Active_Cursor = 0;
				scroll_limit_num = 0;
				before_scroll_limit_num = scroll_limit_num;
			}

			if (Active_Cursor >= MAX_LIST_BUTTON) {
				scroll_limit_num = Active_Cursor;

				if(before_scroll_limit_num > scroll_limit_num){
					scroll_limit_num = before_scroll_limit_num;							// ソート中はスクロール不可
					SortChange();
					return false;
				}
				before_scroll_limit_num = scroll_limit_num;
		}
			SortChange();
		}
		return false;
	}

	// マウス入力アイテム側オブジェクト
	void Mouse_Input(){
		int outside_of_button = 0;

		// マウスドラッグ中は入力しない
		if(flg_drag_on){
			return;
		}

		// マウスカーソルが画面に無い時は処理しない
		if(Menu_MouseInput.Input_Return() || Input.GetMouseButtonDown(1)){
			Input_Cancel();
			flg_Cancel = true;
			delay = 0.0f;
			Seq++;
			return;
		}

		for(int i = 0; i < button_max; i++){
			edit_button_team =  Obj_Button[i].GetComponent<Button_TeamList>();
			if( edit_button_team.InputMouse())
			{
				if(Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

					// マウス用カーソル更新
					if(Active_Cursor != i){
						Mouse_Cursor = i;
						Active_Cursor = Mouse_Cursor;
						// Highlights the clicked row first; CheckTeam then sets its arrow.
						ChangeState();
					}
					CheckTeam(Active_Cursor);
					break;
				}

				// マウススクロールの計算処理
				ScrollWheel();


				// マウス用カーソル更新
				if(i == Mouse_Cursor) continue;

				if(Active_Cursor == i){						// カーソル位置と同じ場合はマウスカーソルだけ更新
					Mouse_Cursor = Active_Cursor;
				}else{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
					Mouse_Cursor = i;
					Active_Cursor = Mouse_Cursor;
				}
			}else{
				outside_of_button++;
				// -1 records that the pointer is over no row, so the next hover is handled as a
				// change.
				if(outside_of_button >= button_max) Mouse_Cursor = -1;
			}
		}

		// スクロールバーをドラッグしてスクロールできるようにする
		if(Obj_ScrollBar == Menu_MouseInput.GetHiTObject()){
			if(Input.GetMouseButton(0))
			{
				flg_drag_on = true;
			}
		}
	}

	// マウスバーをドラッグすると
	bool Mouse_Drag_Input(){
		if(flg_drag_on == false) return false;

		if(Input.GetMouseButton(0))
		{
			Menu_MouseInput.DragScrollBar(Obj_ScrollBar);
			float num = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;
			num /= barShift_num;
			scroll_limit_num = (int)num + (MAX_LIST_BUTTON-1);
			if(scroll_limit_num < (MAX_LIST_BUTTON-1)){
				scroll_limit_num = MAX_LIST_BUTTON-1;
			}
			if(scroll_limit_num > button_max-1){
				scroll_limit_num = button_max-1;
			}

			// マウスカーソル補正
			Active_Cursor = UpdateCursorPos(Active_Cursor);

			before_scroll_limit_num = scroll_limit_num;
			return true;
		}
		flg_drag_on = false;
		return false;
	}

	// Update is called once per frame
	void Update () {

// 同じグループを配置しないためにカーソル移動は上のシーケンスで出来るようにする
		if(flg_cursor_move && Seq == 1){
			// チーム名登録可能状態
			if(UserCursorInput()){
				// 設定の位置を確定する
				flg_select_group = false;
				// Ending move mode puts the cursor on the row that now holds the moved group and
				// redraws the highlight; ChangeState also clears the arrows.
				flg_cursor_move = false;
				Active_Cursor = Now_Curosr;
				ChangeState();
			}
			// Move mode skips the Seq switch below, but the content and knob still follow
			// scroll_limit_num every frame.
			Scroll_Shift();
			ScrollBar_Shift();
			return;
		}

		switch (Seq) {
			case 0:
				// Advances to input once the fade-in completes.
				if (Update_AlphaAnim(false) == true) { Seq++; };
				break;
			case 1:
				if(UserInput()){
					delay = 0.0f;
					Seq++;
				}
				// Skipped on the frame CheckTeam starts move mode, so ChangeState does not clear
				// the arrow it has just set.
				if(flg_cursor_move) break;
				// スクロール位置修正計算
				Scroll_Shift();
				ScrollBar_Shift();
				ChangeState();
				break;
			case 2:
				delay += Time.deltaTime;
				// A pause of a quarter of a second before the fade-out.
				if (delay > 0.25000f) {
					Seq++;
				}
				break;
			case 3:
				if (Update_AlphaAnim(true) == true) Seq++;
				break;
			case 4:
				// Clears flg_Active after the fade-out; Seq 5 falls to the default case and does
				// nothing.
				flg_Active = false;
				Seq++;
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Adds 1 to every local value, because local values start at 0 while order_id 0 marks a group
	/// left out of the list. It then writes them, in list order, into the groups with a nonzero
	/// order_id: [0,2,1,3] becomes 1,3,2,4. The incremented values stay in group_id_list until
	/// UpdateLocalGroup overwrites them.
	/// </summary>
	private void UpdatePublicGroup(){					// 自分で作成したリストに合わせて書き換え
		FP_ProgressData Prog = FP_ProgressData.GetCurrent();
		FP_OrgData playerOrg = Prog.Get_playerOrganization();
		List<FP_GroupData> group_list = Prog.Get_playerOrganization().group;

		int count = 0;
		// カウントのズレ合わせ
		for(int i=0 ; i<group_id_list.Count ; i++){
			group_id_list[i]++;
		}

		for(int i=0 ; i<playerOrg.group.Count ; i++){
			if(playerOrg.group[i].order_id != 0){
				group_list[i].order_id = group_id_list[count];
				count++;
			}
		}
	}

	/// <summary>
	/// Reads back order_id - 1 for each nonzero group in the sorted order. When the order_ids are
	/// consecutive from 1, this yields 0,1,2,..., so each value once again equals its row.
	/// </summary>
	private void UpdateLocalGroup(){					// 文字のソートに合わせたポジションを作る
		FP_ProgressData Prog = FP_ProgressData.GetCurrent();
		List<FP_GroupData> group_list = Prog.Get_playerOrganization().group;
		int cnt = 0;

		for(int i=0 ; i<group_list.Count ; i++){
			if(group_list[i].order_id != 0){
				group_id_list[cnt] = group_list[i].order_id - 1;
				cnt++;
			}
		}
	}

}
