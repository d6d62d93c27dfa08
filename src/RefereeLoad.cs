/*
 * Shows a scrollable list of edited referees, which the player picks with pad or mouse, plus a
 * detail window and a referee model for the highlighted row. Start is a coroutine that builds
 * referee_list, loads two prefabs asynchronously, creates one button per entry, sizes the
 * scrollbar, and keeps the component disabled until all of this is done. Each frame Update runs
 * UserInput, then ChangeState, Scroll_Shift and ScrollBar_Shift. Active_Cursor and
 * scroll_limit_num decide which twelve buttons are shown and where the view and bar sit. Confirm
 * or cancel sets result, clears flg_Active and releases the window atlas and the model display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RefereeLoad : MonoBehaviour {
	/// <summary>
	/// Set true in Awake and cleared in Update once UserInput reports a choice or a cancel.
	/// </summary>
	public bool flg_Active;
	/// <summary>
	/// The chosen referee's save index from referee_list, or -1 on cancel.
	/// </summary>
	public int result;
	private GameObject Obj_Scroll;
	private GameObject Obj_ScrollBar;
	private GameObject[] Obj_Button;
	private GameObject prefab_button_filter;
	private GameObject prefab_data_window;
	private ButtonFilter edit_button_filter;
	private RefereeDataWindow edit_window;
	private int before_Cursor;
	/// <summary>
	/// Index of the bottom visible row; the rows shown run from scroll_limit_num - 11 to
	/// scroll_limit_num.
	/// </summary>
	public int scroll_limit_num;
	private int max;
	private int Active_Cursor;
	/// <summary>
	/// Row the mouse last hovered, or -1 when the pointer is over no row.
	/// </summary>
	private int mouse_pos;
	/// <summary>
	/// The last scroll_limit_num applied by ChangeScroll; it starts at 0, so the first call always
	/// sets button visibility.
	/// </summary>
	private int scroll_num;
	private const int REGISTER_LIST_MAX = 500;
	/// <summary>
	/// Pixels the scrollbar knob moves per row scrolled; it stays 0 when the list fits on one page.
	/// </summary>
	private float barShift_num;
	private const int MAX_LIST_BUTTON = 12;
	/// <summary>
	/// Seconds left before the model is drawn; 0 means nothing is pending.
	/// </summary>
	private float disp_delay;
	private bool flg_drag_on;
	private Vector3 base_scrollpos;
	private Vector3 base_barpos;
	private CreateRefereeDisp create_refereedsip;
	private List<int> referee_list;
	/// <summary>
	/// The scroll position before the latest move; UpdateCursorPos reads it, so callers update it
	/// only after calling UpdateCursorPos.
	/// </summary>
	private int before_scroll_limit_num;

	private void Awake()
	{
		this.flg_Active = true;
	}

	private void ChangeScroll(int top, int bottom)
	{
		// Visibility is recomputed only when the scroll position has changed since the last call.
		if (this.scroll_num == this.scroll_limit_num) {
			return;
		}
		for (int i = 0; i < this.max; i++) {
			if (top <= i && bottom > i) {
				this.Obj_Button [i].SetActive (true);
			} 
			else {
				this.Obj_Button [i].SetActive(false);
			}
		}
		scroll_num = scroll_limit_num;
	}

	private void ChangeState()
	{
		int start = 0;
		int end = RefereeLoad.MAX_LIST_BUTTON;
		// Example: with scroll_limit_num at 20, rows 9 to 20 are handled (start 9, end 21).
		if (this.scroll_limit_num >= RefereeLoad.MAX_LIST_BUTTON) {
			start = this.scroll_limit_num - ( RefereeLoad.MAX_LIST_BUTTON - 1 );
			end = this.scroll_limit_num + 1;
		}
		this.ChangeScroll (start, end);
		for (int i = start; i < end; i++)
		{
			// With fewer than twelve entries, end runs past the button array.
			if (i >= this.Obj_Button.Length) {
				continue;
			}

			this.edit_button_filter = this.Obj_Button[i].GetComponent<ButtonFilter> ();

			// 変更あり
			if (i == this.Active_Cursor) {
				// Staying on the same row skips the work, so the window and delay reset only when
				// the cursor changes.
				if (this.before_Cursor == this.Active_Cursor) {
					continue;
				}
				this.edit_button_filter.Set_Active(true);
				this.before_Cursor = this.Active_Cursor;
				// before_Cursor starts at -1, so the first call fills the window for row 0.
				this.edit_window.RefereeData (this.referee_list [this.before_Cursor]);
				// Restarting the delay means the model appears only after the cursor rests.
				this.disp_delay = GlobalParam.WRESTLER_DRAW_WAIT;
			}
			// 変更なし
			else {
				this.edit_button_filter.Set_Active (false);
			}
		}
	}

	private bool UserInput()
	{
		// ドラッグ中なら強制座標計算
		if (this.flg_drag_on)
		{
			// ドラッグ優先
			if (Input.GetMouseButton (0)) {

				// 座標移動
				Menu_MouseInput.DragScrollBar(Obj_ScrollBar , false);
				// Converts the knob's offset into rows scrolled; example: a 35-pixel drag at 10
				// pixels per row gives 3, so scroll_limit_num becomes 14, then it is clamped to 11
				// through max - 1.
				float pos = this.base_barpos.y - this.Obj_ScrollBar.transform.localPosition.y;
				pos /= this.barShift_num;
				this.scroll_limit_num = (int)pos + (RefereeLoad.MAX_LIST_BUTTON - 1);

				// スクロール
				if(this.scroll_limit_num < RefereeLoad.MAX_LIST_BUTTON - 1){
					this.scroll_limit_num = RefereeLoad.MAX_LIST_BUTTON - 1;
				}
				if(this.scroll_limit_num > this.max - 1){
					this.scroll_limit_num = this.max -1;
				}
				// Moves the cursor by the same number of rows the view moved.
				this.Active_Cursor = UpdateCursorPos (this.Active_Cursor);
				this.before_scroll_limit_num = this.scroll_limit_num;
				
				// スクロール中は処理をしない
				return false;

			}
			else {
				this.flg_drag_on = false;
			}
			// Releasing the button ends the drag; no other input is read that frame.
			return false;
		}

		// カーソルをシフトキー同時に押すと上に10つ進む
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) &&
			GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// カーソル移動
			this.Active_Cursor -= 10;
			
			// 0より小さくも移動出来ない場合
			if(this.Active_Cursor < 0 && this.Active_Cursor > -10){
				// 一番上まで移動
				this.Active_Cursor = 0;
				mouse_pos = UpdateCursorPos(mouse_pos);
			}
			
			// 残数下回り
			if (this.Active_Cursor <= -10) {
				this.Active_Cursor = max - 1;
				this.scroll_limit_num = this.Active_Cursor;
				mouse_pos = UpdateCursorPos(mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
				return false;
			}
			
			// SCROLL無し
			if (this.Active_Cursor <= this.scroll_limit_num - RefereeLoad.MAX_LIST_BUTTON) {
				this.scroll_limit_num = this.Active_Cursor + (RefereeLoad.MAX_LIST_BUTTON - 1);
				mouse_pos = UpdateCursorPos(mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
			
			return false;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) &&
			GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			
			// カーソル移動
			this.Active_Cursor += 10;
			
			// 残数下回り
			if (this.Active_Cursor >= this.max + 10 - 1) {
				this.Active_Cursor = 0;
				this.scroll_limit_num = RefereeLoad.MAX_LIST_BUTTON - 1;
				mouse_pos = UpdateCursorPos(mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
				return false;
			}
			
			// keep in max
			if (this.Active_Cursor > this.max - 1 &&
			    this.Active_Cursor < this.max + 10 - 1) {
				this.Active_Cursor = this.max - 1;
			}
			
			// SCROLL無し
			this.scroll_limit_num = this.Active_Cursor;
			if (this.before_scroll_limit_num > this.scroll_limit_num) {
				this.scroll_limit_num = this.before_scroll_limit_num;
				return false;
			}
			mouse_pos = UpdateCursorPos(mouse_pos);
			this.before_scroll_limit_num = this.scroll_limit_num;

			return false;
		}
		
		// カーソルを上に移動
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			// A single-entry list ignores cursor moves and plays no sound.
			if(this.referee_list.Count == 1){
				return false;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// カーソル移動
			this.Active_Cursor--;

			// SCROLL
			if(this.Active_Cursor == this.scroll_limit_num - RefereeLoad.MAX_LIST_BUTTON){
				this.scroll_limit_num--;
				this.mouse_pos = UpdateCursorPos(this.mouse_pos);
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
			
			// LOOP
			if (this.Active_Cursor < 0) {
				this.Active_Cursor = this.max - 1;
				this.scroll_limit_num = this.Active_Cursor;
				this.before_scroll_limit_num = this.scroll_limit_num;
			}
			
			return false;
		}
		// カーソルを下に移動
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			if(this.referee_list.Count == 1){
				return false;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// カーソル移動
			this.Active_Cursor++;

			// LOOP
			if (this.Active_Cursor > this.max - 1) {
				this.Active_Cursor = 0;
				this.scroll_limit_num = RefereeLoad.MAX_LIST_BUTTON - 1;
				this.before_scroll_limit_num = this.scroll_limit_num;
				return false;
			}

			// リスト内移動ならスクロールさせない
			if (this.Active_Cursor < (RefereeLoad.MAX_LIST_BUTTON - 1)) {
				return false;
			}

			// SCROLL
			this.scroll_limit_num = this.Active_Cursor;
			if (this.before_scroll_limit_num > this.scroll_limit_num) {
				this.scroll_limit_num = this.before_scroll_limit_num;
				return false;
			}
			mouse_pos = UpdateCursorPos(mouse_pos);
			this.before_scroll_limit_num = this.scroll_limit_num;
			
			return false;
		}
		
		// Confirm KEY
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// Returns the save-data index behind the row, not the row number.
			this.result = this.referee_list[this.Active_Cursor];
			return true;
		}
		// Cancel KEY
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			
			this.result = -1;
			return true;
		}
		
		// Mouse input is read only when no key action happened this frame.
		return Mouse_Input();
	}

	private int UpdateCursorPos(int cursor)
	{
		// マウスカーソルを固定している場合は座標更新させない
		if (Menu_MouseInput.flg_keep_cursor) {
			return cursor;
		}

		// Returns cursor + (scroll_limit_num - before_scroll_limit_num); example: before 11, now
		// 14, cursor 5 gives 8.
		cursor = this.before_scroll_limit_num - cursor;
		return this.scroll_limit_num - cursor;
	}

	private void ScrollWheel()
	{
		// リストが最大数以下ならなもしない
		if (max <= RefereeLoad.MAX_LIST_BUTTON) {
			return;
		}

		// 下
		this.scroll_limit_num = Menu_MouseInput.Input_ScrollWheel (this.scroll_limit_num);
		// Scrolling past either end wraps to the other end.
		if (this.scroll_limit_num < (RefereeLoad.MAX_LIST_BUTTON - 1)) {
			this.scroll_limit_num = this.max - 1;
		}
		// 上
		if (this.scroll_limit_num > this.max - 1) {
			this.scroll_limit_num = (RefereeLoad.MAX_LIST_BUTTON - 1);
		}
		this.before_scroll_limit_num = this.scroll_limit_num;
	}

	private bool Mouse_Input()
	{
		int count = 0;
		
		// Cancel
		if (UnityEngine.Input.GetMouseButtonDown(1)) {
			this.result = -1;
			return true;
		}
		
		// All Search
		for(int i = 0; i < this.max; ++i)
		{
			ButtonFilter Button = this.Obj_Button[i].GetComponent<ButtonFilter>();
			
			// Check Cursor
			if (Button.IsHitMouseCursor())
			{
				// Confirm
				if (UnityEngine.Input.GetMouseButtonDown(0)) {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					
					// Clicking a different row first selects it and refreshes the state, so the
					// detail window matches before result is returned.
					if(i != this.Active_Cursor){
						this.mouse_pos = i;
						this.Active_Cursor = this.mouse_pos;
						ChangeState();
					}

					this.result = this.referee_list[this.Active_Cursor];
					return true;
				}

				// SCROLL
				ScrollWheel();
				
				// Not Change
				if(i == this.mouse_pos) {
					continue;
				}
				if(this.Active_Cursor == i){
					continue;
				}
				
				// Sound
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				
				// Change Cursor
				this.mouse_pos = i;
				this.Active_Cursor = this.mouse_pos;
				ChangeState();
			}
			// Not Hit
			else {
				// If no row is hit, mouse_pos resets, so hovering the same row again plays the
				// cursor sound again.
				count++;

				// Reset
				if(count >= max) {
					this.mouse_pos = -1;
				}
			}
		}
		
		// HIT TEST
		if (this.Obj_ScrollBar == Menu_MouseInput.GetHiTObject()) {
			// Pressing on the knob starts a drag, which UserInput handles from the next frame.
			if (UnityEngine.Input.GetMouseButton(0)) {
				this.flg_drag_on = true;
			}
			return false;
		}
		
		return false;
	}

	private void RefereeActive(bool flg = false)
	{
		// Nothing is drawn when the list is empty; create_refereedsip is also never created in
		// that case.
		if (this.max == 0) {
			return;
		}
		if (this.create_refereedsip != null)
		{
			this.create_refereedsip.flg_view = true;
			this.create_refereedsip.DestoroySprite();
			this.create_refereedsip.Draw(flg);

			Vector2 shift = new Vector2(-0.56f, -0.25f);
			this.create_refereedsip.InitReferee_EditIdx(this.referee_list[ this.Active_Cursor ], shift);
		}
	}

	private void ScrollBar_Shift()
	{
		int shift = 0;
		Vector3 pos = this.base_barpos;
		// The knob moves down barShift_num pixels per row beyond the first page; example:
		// scroll_limit_num 14 gives a shift of 3.
		shift = this.scroll_limit_num - (RefereeLoad.MAX_LIST_BUTTON - 1);
		if (shift <= 0) {
			shift = 0;
		}
		pos.y -= this.barShift_num * shift;
		this.Obj_ScrollBar.transform.localPosition = pos;
	}
	private void Scroll_Shift()
	{
		int shift = 0;
		Vector3 pos = this.base_scrollpos;
		shift = this.scroll_limit_num - (RefereeLoad.MAX_LIST_BUTTON - 1);
		if (shift <= 0) {
			shift = 0;
		}
		// The list content moves up 45 pixels per row, the same spacing Start uses between
		// buttons.
		pos.y += 45.0f*shift;
		this.Obj_Scroll.transform.localPosition = pos;
	}

	// Use this for initialization
	private IEnumerator Start ()
	{
		// 無効状態
		this.enabled = false;
		
		this.Obj_Scroll = transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
		// 座標
		this.base_scrollpos = this.Obj_Scroll.transform.localPosition;
		// 配置初期値
		Vector3 obj_pos = new Vector3(-208.0f, 235.0f, 1.0f);

		// リスト取得
		this.referee_list = new List<int> ();
		SaveData sd = SaveData.GetInst ();
		for (int i = 0; i < sd.editRefereeData.Count; i++) {
				bool is_sub_wres = false;
				// A save index is left out when it matches the id of a subscribed item whose type
				// is not Wrestler.
				foreach (SubscribeItemInfo item in sd.subscribeItemInfoData) { 
						if (item.GetItemType () == Workshop_Item.Wrestler) {
								continue;
						} 
						if (i == item.GetItemId ()) {
								is_sub_wres = true;
								break;
						}
				}

				if (is_sub_wres) {
						continue;
				}
				this.referee_list.Add (i);
		}
		this.max = this.referee_list.Count;

		// ボタン作成
		this.Obj_Button = new GameObject[this.max];

		// Load Button Filter Asset
		yield return StartCoroutine( LoadAsyncAsset("Interface/Prefab/Button_Filter", delegate(object asset) {
			this.prefab_button_filter = asset as GameObject;
		}));
		yield return StartCoroutine( LoadAsyncAsset("Interface/Prefab/Dialog_RefereeData_Window", delegate(object asset){
			this.prefab_data_window = asset as GameObject;
		}));
		for (int i=0; i<this.max; i++)
		{
			// 複製
			this.Obj_Button[i] = (GameObject)UnityEngine.Object.Instantiate(this.prefab_button_filter);
			
			// 親子付け
			this.edit_button_filter = this.Obj_Button[i].GetComponent<ButtonFilter>();
			this.Obj_Button[i].transform.parent = this.Obj_Scroll.transform;
			
			// 配置
			this.Obj_Button[i].transform.localPosition = obj_pos;
			this.Obj_Button[i].transform.localScale = Vector3.one;
			obj_pos.y -= 45.0f;
			
			// A button's row maps to a save index through referee_list, which is also used for
			// labels and results.
			int index = this.referee_list[i];

			// Label
			string name = SaveData.GetInst ().editRefereeData [index].Prm.name;
			this.edit_button_filter.Set_Label(name , false);
			
			// Collider
			this.edit_button_filter.Set_Collider_Pos(160.0f , 0.0f);
		}
		
		GameObject window = (GameObject)Instantiate (this.prefab_data_window);
		window.transform.parent = transform.Find ("BasePlane").gameObject.transform;
		window.transform.localScale = Vector3.one;
		window.transform.localPosition = new Vector3 (-63.0f, -42.0f, 1.0f);
		this.edit_window = window.GetComponent<RefereeDataWindow> ();

		this.Obj_ScrollBar = transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;

		UISprite sprite = this.Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget sp_widget = sprite.GetComponent<UIWidget>();
		// Knob height is 530 divided by the number of pages, with a minimum of 20; example: 24
		// entries gives 2 pages and a height of 265.
		float scale = (float)(this.max) / (float)(RefereeLoad.MAX_LIST_BUTTON);
		if (scale < 1.0f) {
			scale = 1.0f;
		}
		float size = 530.0f / scale;
		if (size < 20.0f) {
			size = 20.0f;
		}
		sp_widget.height = (int)size;
		
		// スクロールバー座標 
		obj_pos = this.Obj_ScrollBar.transform.localPosition;
		// 配置
		obj_pos.y = 265.0f - (float)sp_widget.height / 2.0f;
		this.Obj_ScrollBar.transform.localPosition = obj_pos;
		this.base_barpos = obj_pos;
		
		// COLLIDER
		Ngui_Lib.AddBoxCollider(this.Obj_ScrollBar, 0.0f);
		
		// 部品が多い時
		if (scale > 1.0f) {
			// 変動値
			this.barShift_num = (530 - sp_widget.height) / (float)(max - 1 - RefereeLoad.MAX_LIST_BUTTON + 1);
		}
		// 表示不要なので非表示
		else {
			GameObject o_barBase = transform.Find("BasePlane/ScrollBar").gameObject;
			o_barBase.SetActive(false);
		}

		// 変数初期化
		this.Active_Cursor = 0;
		// Setting before_Cursor to -1 forces the first ChangeState call to fill the detail window.
		this.before_Cursor = -1;
		this.scroll_limit_num = RefereeLoad.MAX_LIST_BUTTON - 1;
		this.before_scroll_limit_num = this.scroll_limit_num;
		
		// 表示状態反映
		ChangeState();
		Scroll_Shift();
		ScrollBar_Shift();

		// 更新開始
		this.enabled = true;
		if (this.max != 0) {
			this.create_refereedsip = this.gameObject.AddComponent<CreateRefereeDisp> ();
		}
	}

	private IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
	{
		ResourceRequest resReq = Resources.LoadAsync(path);
		// Polls once per frame until loading finishes, then passes the loaded asset to the
		// callback.
		while (!resReq.isDone) {
			yield return 0;
		}
		
		if (callback != null) {
			callback(resReq.asset);
		}
	}

	// Update is called once per frame
	private void Update ()
	{
		// ユーザー入力
		if (UserInput()) {
			// Once a choice is made, the atlas and the model display are released; the null
			// reference makes later RefereeActive calls skip drawing.
			this.flg_Active = false;

			this.RefereeActive ();
			this.edit_window.DeletAtlas ();
			if (this.create_refereedsip != null) {
				this.create_refereedsip.Delete ();
				this.create_refereedsip = null;
			}
		}

        // 状態変更
		ChangeState();

		// スクロールシフト
		Scroll_Shift();
		ScrollBar_Shift();

		// ディレイ処理
		if (this.disp_delay == 0.0f) {
			return;
		}
		// 時間経過
		this.disp_delay -= Time.deltaTime;
		if (this.disp_delay > 0.0f) {
			return;
		}
		this.disp_delay = 0.0f;

		// キャラクター配置
		this.RefereeActive (true);
	}
}
