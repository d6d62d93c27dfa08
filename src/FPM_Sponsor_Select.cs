/*
 * Shows a scrollable list of sponsor boards for either the main or the sub group and lets the
 * player toggle which sponsors are chosen, with an OK button that closes the screen. Set must run
 * before anything else. It reads the registered sponsor IDs from the current progress data, seeds
 * both selection lists with them, merges them into the candidate lists, sorts, and builds one
 * board per entry through CreateObj. SetView then picks the visible group, sizes the scroll area
 * and refreshes the labels. While in the wait state, UserInput moves a shared cursor (_btn_cursor)
 * between the button column and the list by pad or mouse, and Select toggles the entry under it.
 */
using UnityEngine;
using System.Collections.Generic;

public class FPM_Sponsor_Select : FPM_Sponsor_Base
{
	/// <summary>
	/// Indexes into _text_list. The four sponsor slots are indices 0 to 3, which
	/// UpdateSelectSponsor fills by loop index, followed by the count and limit labels.
	/// </summary>
	enum eText
	{
		sponsor1 = 0,
		sponsor2,
		sponsor3,
		sponsor4,
		select_num,
		select_max,

		num
	};

	enum eBtn
	{
		btn_ok =0,

		num
	};

	/// <summary>
	/// main means the cursor is on the button column and list means it is on the sponsor boards;
	/// _cursorType_mouse records which region the mouse last hovered.
	/// </summary>
	enum eCursorType
	{
		main,
		list,

		num
	};


	// スポンサー種別
	public enum eSponsorType
	{
		main = 0,
		sub,

		num
	}


	// スポンサー　タイトル
	[SerializeField]
	private UISprite _title_select;


	// メインスポンサー
	protected List<FP_SponsorData> _main_sponsor_list = null;
	// サブスポンサー
	protected List<FP_SponsorData> _sub_sponsor_list = null;

	// 選択中メインスポンサー
	protected List<FP_SponsorData> _select_main_sponsor = null;
	// 選択中サブスポンサー
	protected List<FP_SponsorData> _select_sub_sponsor = null;

	// 契約中スポンサー
	private int[] _regist_list;

	// メインスポンサーボード
	private FPM_Sponsor_Board[] _main_spo_board;
	// サブスポンサーボード
	private FPM_Sponsor_Board[] _sub_spo_board;

	// メインスポンサーの高さテーブル
	private float[] _main_hight_list;
	// サブスポンサーの高さテーブル
	private float[] _sub_hight_list;


	private eSponsorType _sponsorType;
	private eCursorType _cursorType;
	private eCursorType _cursorType_mouse;

	private Vector3 _mouse_prev_pos;

	private const float cSETTING_BASE_POS_X = -102f;

	private const float cSETTING_BASE_POS_Y = 193f;

	/// <summary>
	/// Each board sits this far below the previous one and is also recorded as its row height, so
	/// board i lands at y = 193 - 142*i; for example, i = 2 gives -91.
	/// </summary>
	private const float cSETTING_OFFSET_Y = 142f;

	/// <summary>
	/// Extra padding added to the total height and the last row only when the list is taller than
	/// the view.
	/// </summary>
	private const float cSETTING_LAXT_OFFSET_Y = 20f;

	/// <summary>
	/// Selection caps per group. Registered sponsors are seeded into the selections by Set, so they
	/// count toward these caps.
	/// </summary>
	private const int cMAX_MAIN_SELECT = 1;

	private const int cMAX_SUB_SELECT = 4;


	private int _language = 0;


	protected override void Init()
	{
		base.Init();

		// The language is cached once here for the title and the OK label, while
		// UpdateSelectSponsor reads it again on every call.
		_language = (int)SaveData.inst.optionSettings.language;

		if(_language != (int)Language.EN) {
			_title_select.spriteName = "FPM_sponsor_title_kazu";
		} else {
			_title_select.spriteName = "FPM_sponsor_title_kazu_e";
		}
	}

	// セッティング処理
	protected override void Setting()
	{
		base.Setting();

		for(int i = 0;i < _btn_obj.Length; i++) {
			if(i == (int)eBtn.btn_ok) {
				Ngui_Lib.setText(_btn_obj[i].gameObject.transform.GetChild(0).gameObject, FP_StringData.FP_OK[_language]);
			}
		}

		// BtnUpdate reads both board arrays, so Set (which builds them) is expected to have run by
		// this point.
		BtnUpdate();
	}

	// ボードの生成処理
	private void CreateObj()
	{
		GameObject obj;
		Vector3 pos;

		// メインスポンサーの配置
		_main_spo_board = new FPM_Sponsor_Board[_main_sponsor_list.Count];

		_main_hight_list = new float[_main_sponsor_list.Count];

		// Board i of the main group matches _main_sponsor_list[i]. Select and SetView rely on this
		// index alignment, so the list must not be reordered after this.
		for(int i = 0;i < _main_sponsor_list.Count; i++) {
			obj = GameObject.Instantiate(_board_prefab, _board_parent, false);
			_main_spo_board[i] = obj.GetComponent<FPM_Sponsor_Board>();

			pos = _main_spo_board[i].gameObject.transform.localPosition;
			pos.x = cSETTING_BASE_POS_X;
			pos.y = cSETTING_BASE_POS_Y - (cSETTING_OFFSET_Y * i);
			_main_spo_board[i].gameObject.transform.localPosition = pos;

			_main_spo_board[i].SetSponsor(_main_sponsor_list[i]);

			_main_spo_board[i].gameObject.GetComponent<UIPanel>().ParentHasChanged();

			// Every row starts at the same height; SetView may enlarge the last entry.
			_main_hight_list[i] = cSETTING_OFFSET_Y;
		}


		// サブスポンサーの配置
		_sub_spo_board = new FPM_Sponsor_Board[_sub_sponsor_list.Count];

		_sub_hight_list = new float[_sub_sponsor_list.Count];

		// Sub boards reuse the same positions as main boards because SetView keeps only one group
		// active at a time.
		for(int i = 0;i < _sub_sponsor_list.Count; i++) {
			obj = GameObject.Instantiate(_board_prefab, _board_parent, false);
			_sub_spo_board[i] = obj.GetComponent<FPM_Sponsor_Board>();

			pos = _sub_spo_board[i].gameObject.transform.localPosition;
			pos.x = cSETTING_BASE_POS_X;
			pos.y = cSETTING_BASE_POS_Y - (cSETTING_OFFSET_Y * i);
			_sub_spo_board[i].gameObject.transform.localPosition = pos;

			_sub_spo_board[i].SetSponsor(_sub_sponsor_list[i]);
			_sub_spo_board[i].gameObject.GetComponent<UIPanel>().ParentHasChanged();

			_sub_hight_list[i] = cSETTING_OFFSET_Y;
		}
	}

	// 更新処理
	protected override void Calc()
	{
		base.Calc();

		// Input is processed only in the wait state.
		switch(_state)
		{
		case eState.wait:

			UserInput();
			break;
		}
	}

	// ユーザー入力処理
	private bool UserInput()
	{
		// Runs before the mouse loops below, which compare boards and buttons against
		// Menu_MouseInput.GetHiTObject().
		Menu_MouseInput.Check_HitObject();

		ScrollCalc();

		// Left moves into the list at index 0 and scrolls to it, and right returns to the first
		// button. Both return at once, so no other input is handled that frame.
		if(GamePadMan.GetButtonDown(padPort, ButtonAct.CursorLeft)) {
			if(_cursorType != eCursorType.list) {
				_cursorType = eCursorType.list;
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

				_btn_cursor = 0;

				BtnUpdate();

				ListMove(_btn_cursor);
			}
			return false;
		}
		else if(GamePadMan.GetButtonDown(padPort, ButtonAct.CursorRight)) {
			if(_cursorType != eCursorType.main) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				_cursorType = eCursorType.main;
				_btn_cursor = 0;

				BtnUpdate();
			}
			return false;
		}

		// Up wraps around: on the button column from 0 to the last button, and in the list to the
		// last board of the visible group. For example, with 5 boards, cursor 0 becomes 4 and
		// ListMove scrolls to it.
		if(GamePadMan.GetButtonDown(padPort, ButtonAct.CursorUp)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			_btn_cursor--;

			if(_cursorType != eCursorType.list) {
				if(_btn_cursor < 0) {
					_btn_cursor = _btn_obj.Length - 1;
				}
			} else {
				if(_btn_cursor < 0) {
					if(_sponsorType == eSponsorType.main) {
						_btn_cursor = _main_spo_board.Length - 1;
					} else {
						_btn_cursor = _sub_spo_board.Length - 1;
					}
				}

				ListMove(_btn_cursor);
			}

			BtnUpdate();
			return false;
		}

		// Down wraps back to 0 past the last button or the last board of the visible group.
		if(GamePadMan.GetButtonDown(padPort, ButtonAct.CursorDown)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			_btn_cursor++;

			if(_cursorType != eCursorType.list) {
				if(_btn_cursor >= _btn_obj.Length) {
					_btn_cursor = 0;
				}
			} else {
				if(_sponsorType == eSponsorType.main) {
					if(_btn_cursor >= _main_spo_board.Length) {
						_btn_cursor = 0;
					}
				} else {
					if(_btn_cursor >= _sub_spo_board.Length) {
						_btn_cursor = 0;
					}
				}

				ListMove(_btn_cursor);
			}

			BtnUpdate();
			return false;
		}

		// Confirm closes from the button column and Select toggles in the list; there is no
		// return, so the mouse checks below still run this frame.
		if(GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

			if(_cursorType != eCursorType.list) {
				Confirm();

			} else {
				Select();

			}

		}

		if(!GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel)) {

			if(Input.GetMouseButtonDown(1)) {

			}
		} else {

		}

		// Hovering over a button takes the cursor only if the mouse has moved since it last did.
		// That way a still pointer does not pull the cursor back after pad movement, and
		// re-hovering the remembered index does nothing.
		for(int i = 0;i < _btn_obj.Length; i++) {

			if(_btn_obj[i] == Menu_MouseInput.GetHiTObject()) {

				// PC　ボタン押下最
				if(Input.GetMouseButtonDown(0)) {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					_mouse_pos = i;
					_btn_cursor = _mouse_pos;
					_cursorType = eCursorType.main;

					Confirm();
					break;
				}

				// If the mouse was last on the buttons and the pad cursor already sits on this
				// one, only the remembered mouse index is synced, with no sound or redraw.
				if((_cursorType_mouse == eCursorType.main)){
					if(i == _mouse_pos) {
						break;
					} else {
						if(_btn_cursor == i) {
							_mouse_pos = _btn_cursor;
							break;
						}
					}
				} 
					
				if(_mouse_prev_pos == Input.mousePosition) {
					
					break;
				}

				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

				_mouse_pos = i;
				_btn_cursor = _mouse_pos;
				_cursorType = eCursorType.main;

				_cursorType_mouse = _cursorType;

				_mouse_prev_pos = Input.mousePosition;

				BtnUpdate();
			}
		}

		// リストに対する入力
		if(_sponsorType == eSponsorType.main) {

			for(int i = 0;i < _main_spo_board.Length; i++) {

				if(_main_spo_board[i].GetColliderObject() == Menu_MouseInput.GetHiTObject()) {

					// PC　ボタン押下
					if(Input.GetMouseButtonDown(0)) {
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
						_mouse_pos = i;
						_btn_cursor = _mouse_pos;
						_cursorType = eCursorType.list;

						Select();
						break;
					}

					if(_cursorType_mouse == eCursorType.list){
						if(i == _mouse_pos) {
							break;
						} else {
							if(_btn_cursor == i) {
								_mouse_pos = _btn_cursor;
								break;
							}
						}
					} 

					if(_mouse_prev_pos == Input.mousePosition) {
						
						break;
					}

					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					_mouse_pos = i;
					_btn_cursor = _mouse_pos;
					_cursorType = eCursorType.list;
					_cursorType_mouse = _cursorType;
					_mouse_prev_pos = Input.mousePosition;

					BtnUpdate();
				}
			}

		} else {

			for(int i = 0;i < _sub_spo_board.Length; i++) {

				if(_sub_spo_board[i].GetColliderObject() == Menu_MouseInput.GetHiTObject()) {

					// PC　ボタン押下
					if(Input.GetMouseButtonDown(0)) {
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
						_mouse_pos = i;
						_btn_cursor = _mouse_pos;
						_cursorType = eCursorType.list;

						Select();
						break;
					}

					if(_cursorType_mouse == eCursorType.list){
						if(i == _mouse_pos) {
							break;
						} else {
							if(_btn_cursor == i) {
								_mouse_pos = _btn_cursor;
								break;
							}
						}
					} 

					if(_mouse_prev_pos == Input.mousePosition) {
						
						break;
					}

					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

					_mouse_pos = i;
					_btn_cursor = _mouse_pos;
					_cursorType = eCursorType.list;
					_cursorType_mouse = _cursorType;
					_mouse_prev_pos = Input.mousePosition;

					BtnUpdate();
				}
			}

		}
		return false;
	}

	/// <summary>
	/// 決定ボタン処理
	/// </summary>
	private void Confirm()
	{
		// The pressed texture is applied only when the cursor is on the button column; Close runs
		// in either case.
		if(_cursorType == eCursorType.main) {
			Ngui_Lib.ChangeTexture(_btn_obj[(int)_btn_cursor], "dialog_button_04");
		}

		Close();
	}

	/// <summary>
	/// スポンサー選択処理
	/// </summary>
	private void Select()
	{
		// Tracks the position of the current sponsor within the selection of its group; it stays
		// at -1 when that sponsor is not selected.
		int index = -1;

		if (_sponsorType == eSponsorType.main) {

			// A registered sponsor cannot be toggled here: the revocation dialog opens and the
			// labels are not refreshed. Because Set seeded it into the selection, it always keeps
			// its cap slot; for example, one registered main sponsor fills the cap of 1, so
			// picking another main opens over_select.
			for(int i = 0;i < _regist_list.Length; i++) {
				if(_main_sponsor_list[_btn_cursor].SponsorID == _regist_list[i]) {
					OpenOkDlg(FPM_Menu_Sponsor.OkDlgType.revocation);
					return;
				}
			}

			for(int i = 0;i < _select_main_sponsor.Count; i++) {
				if(_select_main_sponsor[i].SponsorID == _main_sponsor_list[_btn_cursor].SponsorID) {
					index = i;
				}
			}

			// An unselected sponsor is added if the group is under its cap, or the over_select
			// dialog opens; a selected sponsor is removed. The board is updated to match in either
			// case.
			if(index == -1) {
				if(_select_main_sponsor.Count < cMAX_MAIN_SELECT) {
					_select_main_sponsor.Add(_main_sponsor_list[_btn_cursor]);
					_main_spo_board[_btn_cursor].SetContract(true, true);
				} else {
					OpenOkDlg(FPM_Menu_Sponsor.OkDlgType.over_select);
				}
			} else {
				_select_main_sponsor.RemoveAt(index);
				_main_spo_board[_btn_cursor].SetContract(false, true);
			}

		} else {

			for(int i = 0;i < _regist_list.Length; i++) {
				if(_sub_sponsor_list[_btn_cursor].SponsorID == _regist_list[i]) {
					OpenOkDlg(FPM_Menu_Sponsor.OkDlgType.revocation);
					return;
				}
			}

			for(int i = 0;i < _select_sub_sponsor.Count; i++) {
				if(_select_sub_sponsor[i].SponsorID == _sub_sponsor_list[_btn_cursor].SponsorID) {
					index = i;
				}
			}

			if(index == -1) {
				if(_select_sub_sponsor.Count < cMAX_SUB_SELECT) {
					_select_sub_sponsor.Add(_sub_sponsor_list[_btn_cursor]);
					_sub_spo_board[_btn_cursor].SetContract(true, true);
				} else {
					OpenOkDlg(FPM_Menu_Sponsor.OkDlgType.over_select);
				}

			} else {
				_select_sub_sponsor.RemoveAt(index);
				_sub_spo_board[_btn_cursor].SetContract(false, true);
			}
		}

		// Runs after an add, a removal or a refused add, but not after the revocation return
		// above.
		UpdateSelectNum();
		UpdateSelectSponsor();
	}


	/// <summary>
	/// ボタン更新処理
	/// </summary>
	private void BtnUpdate()
	{
		// In list mode no button is highlighted; otherwise only the button at _btn_cursor gets the
		// highlight texture.
		if(_cursorType == eCursorType.list) {
			for(int i = 0;i < _btn_obj.Length; i++) {
				Ngui_Lib.ChangeTexture(_btn_obj[i], "dialog_button_01");
			}
		} else {
			for(int i = 0;i < _btn_obj.Length; i++) {
				if(_btn_cursor != i) {
					Ngui_Lib.ChangeTexture(_btn_obj[i], "dialog_button_01");
				} else {
					Ngui_Lib.ChangeTexture(_btn_obj[i], "dialog_button_02");
				}
			}
		}

		// Boards are highlighted only in list mode, at _btn_cursor, and only within the visible
		// group.
		if((int)_sponsorType == (int)eSponsorType.main) {

			for(int i = 0;i < _main_spo_board.Length; i++) {

				if(_cursorType != eCursorType.main) {
					_main_spo_board[i].SetSelect(i == _btn_cursor);
				} else {
					_main_spo_board[i].SetSelect(false);
				}
			}

		} else {

			for(int i = 0;i < _sub_spo_board.Length; i++) {

				if(_cursorType != eCursorType.main) {
					_sub_spo_board[i].SetSelect(i == _btn_cursor);
				} else {
					_sub_spo_board[i].SetSelect(false);
				}
			}
		}
	}


	// スポンサー一覧を表示
	public void SetView(eSponsorType type)
	{
		// Shows only the boards of the chosen group and marks registered sponsors as contracted on
		// both groups.
		_sponsorType = type;

		for(int i = 0;i < _main_spo_board.Length; i++) {
			_main_spo_board[i].gameObject.SetActive((type == eSponsorType.main));

			for(int j = 0;j < _regist_list.Length; j++) {
				if(_main_sponsor_list[i].SponsorID == _regist_list[j]) {
					_main_spo_board[i].SetContract(true, false);
					break;
				}
			}
		}

		for(int i = 0;i < _sub_spo_board.Length; i++) {
			_sub_spo_board[i].gameObject.SetActive((type == eSponsorType.sub));

			for(int j = 0;j < _regist_list.Length; j++) {
				if(_sub_sponsor_list[i].SponsorID == _regist_list[j]) {
					_sub_spo_board[i].SetContract(true, false);
					break;
				}
			}
		}

		switch(type) {
		case eSponsorType.main:
			// The height table of the group itself is bound here, so the padding step below
			// modifies that array directly.
			_hight_tabel = _main_hight_list;
			_text_list[(int)eText.select_max].text = cMAX_MAIN_SELECT.ToString(); 
			// 高さを固定にすることもあるため、手動で設定している
			_scroll_all_hight = cSETTING_OFFSET_Y * _main_spo_board.Length;
			// Scroll bar Init returns whether scrolling is needed, and its result sets the arrow
			// visibility.
			_arrow.gameObject.SetActive(_scroll_bar.Init(null, _scroll_view_hight, _scroll_all_hight, 0.0f));

			break;

		case eSponsorType.sub:
			_hight_tabel = _sub_hight_list;
			_text_list[(int)eText.select_max].text = cMAX_SUB_SELECT.ToString(); 
			// 高さを固定にすることもあるため、手動で設定している
			_scroll_all_hight = cSETTING_OFFSET_Y  * _sub_spo_board.Length;
			_arrow.gameObject.SetActive(_scroll_bar.Init(null, _scroll_view_hight, _scroll_all_hight, 0.0f));
			break;
		}

		// ちょっとずらす
		if(_hight_tabel != null && _hight_tabel.Length > 0) {
			if(_scroll_view_hight < _scroll_all_hight) {
				_scroll_all_hight += cSETTING_LAXT_OFFSET_Y;
				_hight_tabel[_hight_tabel.Length - 1] += cSETTING_LAXT_OFFSET_Y;
			}
		}

		ResetScrollPos();

		// After a view change, the cursor returns to the first button with no board highlighted.
		_cursorType = eCursorType.main;
		_btn_cursor = 0;

		UpdateSelectNum();

		BtnUpdate();

		UpdateSelectSponsor();

		// UIの更新
		if(_arrow != null) {
			// The arrow state is chosen from the scroll rate: exactly 0 turns the first flag off,
			// exactly 1 turns the second off, and anything between turns both on.
			float rate = _scroll_bar.GetScrollRate();

			if(rate == 0.0f) {
				_arrow.SetArrow(false, true);
			} else if(rate == 1.0f) {
				_arrow.SetArrow(true, false);
			} else {
				_arrow.SetArrow(true, true);
			}
		}
	}

	/// <summary>
	/// 選択数更新処理
	/// </summary>
	private void UpdateSelectNum()
	{
		// Shows the size of the selection of the visible group, paired with the limit set in
		// SetView.
		switch(_sponsorType) {
		case eSponsorType.main:
			_text_list[(int)eText.select_num].text = _select_main_sponsor.Count.ToString();
			break;
		case eSponsorType.sub:
			_text_list[(int)eText.select_num].text = _select_sub_sponsor.Count.ToString();
			break;
		}
	}

	/// <summary>
	/// 現在選択中のスポンサー表示
	/// </summary>
	private void UpdateSelectSponsor()
	{
		int lang = (int)SaveData.inst.optionSettings.language;
		string name = string.Empty;

		// Always fills four name slots, even for the main group. Slots past the selection count
		// are cleared to empty, so with a main cap of 1, slots 1 to 3 stay blank.
		for(int i = 0;i < cMAX_SUB_SELECT; i++) {
			name = string.Empty;

			switch(_sponsorType) {
			case eSponsorType.main:

				if(_select_main_sponsor.Count > i) {
					name = FP_CompanyDataTable.GetCompanyData(_select_main_sponsor[i].CompanyID).Name[lang];
				} else {

				}

				_text_list[i].text = name;

				break;
			case eSponsorType.sub:

				if(_select_sub_sponsor.Count > i) {
					name = FP_CompanyDataTable.GetCompanyData(_select_sub_sponsor[i].CompanyID).Name[lang];
				} else {
				}

				_text_list[i].text = name;
				break;
			}
		}
	}

	/// <summary>
	/// メインスポンサーリストを設定
	/// </summary>
	/// <param name="list">List.</param>
	public void SetMainSponsorList(List<FP_SponsorData> list)
	{
		// Stores the reference itself, so the additions and the sort in Set change the caller's
		// list object.
		_main_sponsor_list = list;
	}

	/// <summary>
	/// スポンサーリストを設定
	/// </summary>
	/// <param name="list">List.</param>
	public void SetSubSponsorList(List<FP_SponsorData> list)
	{
		_sub_sponsor_list = list;
	}

	/// <summary>
	/// データを設定する
	/// </summary>
	public void Set()
	{
		FP_SponsorData data;

		// There are five registered slots, read by index from regist_sponsor; a null entry leaves
		// its slot at 0.
		_regist_list = new int[5];

		// 契約中のスポンサーを取得
		FP_ProgressData now_data = FP_ProgressData.GetCurrent();

		for(int i = 0;i < _regist_list.Length; i++) {
			if(now_data.regist_sponsor[i] != null) {
				_regist_list[i] = now_data.regist_sponsor[i].SponsorID;
			}
 		}

		// データがない場合はリストを作る
		if(_main_sponsor_list == null) {
			_main_sponsor_list = new List<FP_SponsorData>();
		}
			
		if(_sub_sponsor_list == null) {
			_sub_sponsor_list = new List<FP_SponsorData>();

		}

		_select_main_sponsor = new List<FP_SponsorData>();

		_select_sub_sponsor = new List<FP_SponsorData>();


		// 契約中のスポンサーをいれておく
		for(int i = 0;i < _regist_list.Length; i++) {
			
			// Every slot is looked up, including zero slots; lookups that return null are skipped.
			data = FP_SponsorDataTable.GetSponsorData(_regist_list[i]);

			// データがない場合はスルー
			if(data == null) {
				continue;
			}

			// Any type other than Sub goes to the main group. Registered sponsors are added to the
			// selection and to the candidate list only if their ID is not already there, so
			// duplicate slots add nothing.
			if(data.Type != FP_SponsorData.eType.Sub) {
				int index;

				index = _select_main_sponsor.FindIndex(s => s.SponsorID == data.SponsorID);

				if(index == -1) {
					_select_main_sponsor.Add(data);
				}

				index = _main_sponsor_list.FindIndex(s => s.SponsorID == data.SponsorID);

				if(index == -1) {
					_main_sponsor_list.Add(data);
				}

			} else {

				int index;

				index = _select_sub_sponsor.FindIndex(s => s.SponsorID == data.SponsorID);

				if(index == -1) {
					_select_sub_sponsor.Add(data);
				}

				index = _sub_sponsor_list.FindIndex(s => s.SponsorID == data.SponsorID);

				if(index == -1) {
					_sub_sponsor_list.Add(data);
				}
			}

		}

		// sortを行う
		_main_sponsor_list.Sort((FP_SponsorData a, FP_SponsorData b) => {
			return SortCompare(a, b);
		});

		_sub_sponsor_list.Sort((FP_SponsorData a, FP_SponsorData b) => {
			return SortCompare(a, b);
		});

		CreateObj();
	}

	/// <summary>
	/// 選択中のリストを取得
	/// </summary>
	/// <returns>The select sponsor list.</returns>
	public List<FP_SponsorData> GetSelectSponsorList() 
	{
		// Returns a new list, main selections first and then sub selections, so the caller can
		// change it without affecting this screen.
		List<FP_SponsorData> list = new List<FP_SponsorData>();

		for(int i = 0;i < _select_main_sponsor.Count; i++) {
			list.Add(_select_main_sponsor[i]);
		}

		for(int i = 0;i < _select_sub_sponsor.Count; i++) {
			list.Add(_select_sub_sponsor[i]);
		}

		return list;
	}
		
	/// <summary>
	/// サブスポンサーリストを設定
	/// </summary>
	/// <param name="list">List.</param>
	public void getSubSponsorList(List<FP_SponsorData> list)
	{
		// Assigns the sub list by reference, just as SetSubSponsorList does.
		_sub_sponsor_list = list;
	}

	public override void Open()
	{
		base.Open();

		// Moves focus back to the button column but leaves _btn_cursor unchanged.
		_cursorType = eCursorType.main;
	}

	public override void Close()
	{
		base.Close();
	}

	/// <summary>
	/// Orders registered sponsors first, then Main before Sub, then by ascending SponsorID, reading
	/// _regist_list as filled by Set. For example, a registered sub with ID 30 comes before an
	/// unregistered main with ID 5, and for two unregistered mains 12 and 7, 12 - 7 = 5 puts 7
	/// first.
	/// </summary>
	public int SortCompare(FP_SponsorData a, FP_SponsorData b)
	{
		int index = 0;

		int i;
		bool aFlg = false;
		bool bFlg = false;

		// 契約中かどうか
		for(i = 0;i < _regist_list.Length; i++) {
			if(a.SponsorID == _regist_list[i]) {
				aFlg = true;
			}

			if(b.SponsorID == _regist_list[i]) {
				bFlg = true;
			}
		}

		if((aFlg == true) && (bFlg == false)) {
			index = -1;
		} else if((aFlg == false) && (bFlg == true)) {
			index = 1;
		}

		if(index != 0) {
			return index;
		}

		// メインスポンサーか
		if((a.Type == FP_SponsorData.eType.Main) && (b.Type == FP_SponsorData.eType.Sub)) {
			index = -1;
		} else if((a.Type == FP_SponsorData.eType.Sub) && (b.Type == FP_SponsorData.eType.Main)) {
			index = 1;
		}

		if(index != 0) {
			return index;
		}


		// スポンサーＩＤの小さい順番
		index = a.SponsorID - b.SponsorID;

		return index;
	}
}
