/*
 * Runs a fade-in panel where the player sets a new organisation's short and long names, match
 * style and home country, plus the names and alignment of two groups, stepping through the eState
 * machine from Update. Open starts the fade-in from the end state. In wait, UserInput moves a
 * button cursor by pad or mouse, and Confirm either spawns a text-input or list dialog as a child
 * (states input and pul) or starts the fade-out. When a dialog deactivates itself, ConfirmInputDlg
 * or ConfirmListDlg copies its result into the fields, destroys it and refreshes the labels. The
 * _input_flg array records which values the player set by hand, so UpdateLabel can recompute every
 * other name, and the organisation style, from the language and country.
 */
using UnityEngine;

public class FP_NewOrgSetting : MonoBehaviour
{
	/// <summary>
	/// Panel phases handled by Update: open fades in, wait takes input, input and pul wait for the
	/// text or list dialog to close, close fades out, and end is idle and hidden.
	/// </summary>
	private enum eState
	{
		open,
		wait,
		input,
		pul,
		close,
		end
	}

	/// <summary>
	/// Indexes into _text_list, so its order must match the label array set in the inspector; num
	/// is the count, 27.
	/// </summary>
	private enum eText
	{
		org_Random,
		org_Short,
		org_Short_Input,
		org_Long,
		org_Long_Input,
		org_Style,
		org_Style_Input,
		org_Country,
		org_Country_Input,
		group0_Random,
		group0_Title,
		group0_Short,
		group0_Short_Input,
		group0_Long,
		group0_Long_Input,
		group0_Style,
		group0_Style_Input,
		group1_Random,
		group1_Short,
		group1_Short_Input,
		group1_Long,
		group1_Long_Input,
		group1_Style,
		group1_Style_Input,
		group1_Title,
		btn_return,
		btn_ok,
		num
	}

	/// <summary>
	/// Indexes into _btn_obj_list and doubles as the cursor value; the three Random entries are
	/// hidden by Init and stepped over by cursor movement, and num, 15, is the cursor range.
	/// </summary>
	private enum eBtn
	{
		org_Random,
		org_Short,
		org_Long,
		org_Style,
		org_Country,
		group0_Random,
		group0_Short,
		group0_Long,
		group0_Style,
		group1_Random,
		group1_Short,
		group1_Long,
		group1_Style,
		btn_Return,
		btn_Ok,
		num
	}

	/// <summary>
	/// Number of selectable buttons, 15; the loops in Update_Button and UserInput index
	/// _btn_obj_list up to this, so that array needs at least this many entries.
	/// </summary>
	private int _max_cursor = (int)eBtn.num;

	[SerializeField]
	private GameObject _title_obj;
	[SerializeField]
	private GameObject _dlg_list_prefab;
	[SerializeField]
	private GameObject _dlg_input_prefab;
	/// <summary>
	/// Labels indexed by eText; InitLabel writes all of them, while UpdateLabel writes only the
	/// value labels.
	/// </summary>
	[SerializeField]
	private UILabel[] _text_list;
	[SerializeField]
	private GameObject[] _btn_obj_list;
	[SerializeField]
	private UITexture base_texture;
	/// <summary>
	/// Size of _input_flg, whose slots are indexed by eInputSetting values.
	/// </summary>
	private const int cINPUT_ITEM_NUM = 7;
	private PadPort padPort = PadPort.Any;

	// 言語
	private int _language;
	// ボタンカーソル
	private int _btn_cursor;
	// タッチ座標
	private int _mouse_pos;
	// α値
	private float _base_alpha;
	// 状態
	private eState _state;
	private float delay;
	private bool fade_end = true;

	// 入力ダイアログ
	private Dialog_InputText _dlg_input;
	// リストダイアログ
	private Dialog_List _dlg_lit;
	// リストダイアログカーソル保存用
	private int _dlg_lit_cursor_pos;

	// 団体名
	private string _org_name_s;
	private string _org_name_l;

	// 団体スタイル
	private FP_MatchStyle _org_style;

	// 団体国
	private FP_Country _org_country;

	// グループ0略称
	private string _group0_name_s;
	// グループ0名称
	private string _group0_name_l;
	// グループ0スタイル
	private WrestlerAlignmentEnum _group0_style;
	// グループ1略称
	private string _group1_name_s;
	// グループ1名称
	private string _group1_name_l;
	// グループ1スタイル
	private WrestlerAlignmentEnum _group1_style;

	// 終了フラグ
	private bool _is_end;
	// 戻るフラグ
	private bool _is_return;

	// 入力済みフラグ
	private bool[] _input_flg;

	private bool fade;

	// 団体デフォルト名設定
	private static readonly string[,] cDEFAULT_NAME_SHORT = new string[2, 4] {
		{ "GPW"	, "BME"	, "BDG"	, "GPW" },
		{ "GPW"	, "BME"	, "BDG"	, "GPW" }
	};
	/// <summary>
	/// Rows are the language index and columns the organisation country index, as read by Init and
	/// UpdateLabel; the group tables below use the same layout.
	/// </summary>
	private static readonly string[,] cDEFAULT_NAME_LONG = new string[2, 4] {
		{ "グレネードプロレス", "バトルマッスル", "バターラ・デ・ゲレーロ", "グレネードプロレス" },
		{ "GPW", "BME", "BDG", "GPW" }
	};

	/// <summary>
	/// Default organisation style per country index, applied while the player has not picked a
	/// style by hand.
	/// </summary>
	private static readonly FP_MatchStyle[] cDEFAULT_STYLE = {
		FP_MatchStyle.Showman,
		FP_MatchStyle.Strong,
		FP_MatchStyle.Lucha,
		FP_MatchStyle.Showman
	};

	// グループ0デフォルト名設定
	private static readonly string[,] cDEFAULT_GROUP0_SHORT = new string[2, 4] {
		{ "Noble"	, "G-A"	, "principe"	, "Noble" },
		{ "Noble"	, "G-A"	, "Principe"	, "Noble" }
	};
	private static readonly string[,] cDEFAULT_GROUP0_LONG = new string[2, 4] {
		{ "Noble", "G-ambitions", "El principe", "Noble" },
		{ "Noble", "G-Ambitions", "El Principe", "Noble" },
	};

	// グループ1デフォルト名設定
	private static readonly string[,] cDEFAULT_GROUP1_SHORT = new string[2, 4] {
		{ "666"	, "B-T"	, "El mal"	, "666" },
		{ "666"	, "B-T"	, "El Mal"	, "666" }
	};
	private static readonly string[,] cDEFAULT_GROUP1_LONG = new string[2, 4] {
		{ "666", "Black tissue", "El mal", "666" },
		{ "666", "Black Tissue", "El Mal", "666" },
	};

	// 団体略称
	public string Org_Name_Short {
		// The properties only return the fields; until the player edits a value it holds the
		// default set by Init or recomputed by UpdateLabel.
		get {
			return _org_name_s;
		}
	}
	// 団体名称
	public string Org_Name_Long {
		get {
			return _org_name_l;
		}
	}

	// 団体スタイル
	public FP_MatchStyle Org_Style {
		get {
			return _org_style;
		}
	}

	// 団体国
	public FP_Country Org_Country {
		get {
			return _org_country;
		}
	}

	// グループ0略称
	public string Group0_Name_Short {
		get {
			return _group0_name_s;
		}
	}
	// グループ0名称
	public string Group0_Name_Long {
		get {
			return _group0_name_l;
		}
	}
	// グループ0スタイル
	public WrestlerAlignmentEnum Group0_Alignmen {
		get {
			return _group0_style;
		}
	}

	// グループ1略称
	public string Group1_Name_Short {
		get {
			return _group1_name_s;
		}
	}

	// グループ1名称
	public string Group1_Name_Long {
		get {
			return _group1_name_l;
		}
	}

	// グループ1スタイル
	public WrestlerAlignmentEnum Group1_Alignmen {
		get {
			return _group1_style;
		}
	}

    /// <summary>
    /// Title image per language index, swapped onto _title_obj by Init.
    /// </summary>
    private static readonly string[] cTITLE_TEXTURE = {
		"FPM_NDTS_taitle_b",
		"FPM_NDTS_taitle_b_E"
	};

	/*
	 * @brief	起動
	 */
	void Awake()
	{
		// The language index drives every table lookup in this class, so it is read before Init
		// uses it.
		_language = (int)SaveData.inst.optionSettings.language;

		// labelInit defaults to true here, so defaults and labels are in place and the panel ends
		// hidden in the end state before any Open.
		Init();
	}

	private void Start()
	{
	}

	/*
	 * @brief	起動
	 * @param	input_init	入力値初期化の有無
	 */
	public void Open(bool input_init = false)
	{
		// Ignored unless the panel is idle in end, so calls during a fade or a dialog do nothing.
		// input_init defaults to false, which keeps the values entered in an earlier session and
		// only resets the cursor, buttons and state.
		if (_state == eState.end) {
			Init(input_init);
			_mouse_pos = -1;
			// Init left the base texture inactive at alpha 0; it is shown here and the open state
			// fades it in.
			base_texture.gameObject.SetActive(true);
			_state = eState.open;
		}
	}

	/*
	 * @brief	終了
	 */
	private void Close()
	{
		// Only leaves wait; any other state is kept.
		if (_state == eState.wait) {
			_state = eState.close;
		}
	} // Close

	private void Update()
	{
		switch (_state) {
			case eState.open:
				// The fade-in raises alpha each frame, and control passes to wait once it reaches
				// 1.
				if (Update_AlphaAnim(false)) {
					_state = eState.wait;
				}
				break;
			case eState.wait:
				if (UserInput()) {
				}
				break;
			case eState.input:
				// The input dialog clears flg_Active itself when it closes; the state goes back to
				// wait before the result is applied, so input is taken again on the next frame.
				if (!_dlg_input.flg_Active) {
					_state = eState.wait;
					ConfirmInputDlg();
				}
				break;
			case eState.pul:
				// The help text follows the list cursor on every frame while the list is open.
				UpdateListScrollText();
				if (!_dlg_lit.flg_Active) {
					_state = eState.wait;
					ConfirmListDlg();
				}
				break;
			case eState.close:
				// The fade-out ends in end, which hides the texture and lets Open run again.
				if (Update_AlphaAnim(true)) {
					_state = eState.end;
					base_texture.gameObject.SetActive(false);
				}
				break;
			default:
				break;
		}
	}

	private void OnDestroy()
	{
	}

	// 初期化
	public void Init(bool labelInit = true)
	{
		// Allocated once and kept across calls, so Init(false) leaves the hand-entered flags as
		// they are.
		if (_input_flg == null) {
			_input_flg = new bool[cINPUT_ITEM_NUM];
		}

		// Only a full init swaps the title, clears the input flags and reloads every default;
		// Init(false) keeps the current values.
		if (labelInit) {
			// 画像入れ替え
			Ngui_Lib.ChangeTexture(_title_obj, cTITLE_TEXTURE[_language]);
			// 入力フラグをクリア
			for (int i = 0; i < _input_flg.Length; i++) {
				_input_flg[i] = false;
			}
			// 言語に応じて団体の国を設定
			if(_language == (int)Language.JP) {
				_org_country = FP_Country.Japan;
			}else {
				_org_country = FP_Country.USA;
			}
			// 団体スタイル、団体名設定
			_org_style = cDEFAULT_STYLE[(int)_org_country];
			_org_name_s = cDEFAULT_NAME_SHORT[_language, (int)_org_country];
			_org_name_l = cDEFAULT_NAME_LONG[_language, (int)_org_country];

			// グループ0のデフォルト値設定
			_group0_style = WrestlerAlignmentEnum.Baby;
			_group0_name_s = cDEFAULT_GROUP0_SHORT[_language, (int)_org_country];
			_group0_name_l = cDEFAULT_GROUP0_LONG[_language, (int)_org_country];

			// グループ1のデフォルト値設定
			_group1_style = WrestlerAlignmentEnum.Heel;
			_group1_name_s = cDEFAULT_GROUP1_SHORT[_language, (int)_org_country];
			_group1_name_l = cDEFAULT_GROUP1_LONG[_language, (int)_org_country];
			// BoxCollider生成
			for (int i = 0; i < _btn_obj_list.Length; i++) {
				Ngui_Lib.AddBoxCollider(_btn_obj_list[i], -10f);
			}
		}
		// 終了フラグ
		_is_end = false;
		// タッチ座標初期化
		_mouse_pos = -1;
		// ボタンカーソル初期化
		_btn_cursor = 1;
		// ボタンエリア更新
		Update_Button();

		// ラベル初期化
		if (labelInit) {
			InitLabel();
		}

		Vector3 pos = new Vector3(0, 0, 0);

		// アクションボタン
		for (int i = 0; i < _btn_obj_list.Length; i++)
		{
			// Random buttons are hidden, and every field button is moved to local x 8 with its y
			// and z kept; Return and Ok fall to default and stay where they were placed.
			switch ((eBtn)i)
			{
				case eBtn.org_Random:
				case eBtn.group0_Random:
				case eBtn.group1_Random:
					{
						_btn_obj_list[i].SetActive(false);
						break;
					}
				case eBtn.org_Short:
				case eBtn.org_Long:
				case eBtn.org_Style:
				case eBtn.org_Country:
				case eBtn.group0_Short:
				case eBtn.group0_Long:
				case eBtn.group0_Style:
				case eBtn.group1_Short:
				case eBtn.group1_Long:
				case eBtn.group1_Style:
					{
						pos = _btn_obj_list[i].transform.localPosition;
						pos.x = 8.0f;
						_btn_obj_list[i].transform.localPosition = pos;
						break;
					}
				default:
					break;
			}
		}

		// Init always leaves the panel idle and invisible, with state end and the texture at alpha
		// 0 and inactive, so Open is needed to show it.
		_state = eState.end;

		Color co;
		co = base_texture.color;
		co.a = 0.0f;
		base_texture.color = co;
		base_texture.gameObject.SetActive(false);
	}

	// ボタンの表示を更新
	private void Update_Button()
	{
		// Every button except the cursor's gets its normal frame, a field frame or a dialog
		// button, and then the cursor's button gets the highlighted version.
		string texture = string.Empty;
		for (int i = 0; i < _max_cursor; i++) {
			if (i != _btn_cursor) {
				switch ((eBtn)i) {
					case eBtn.org_Short:
					case eBtn.org_Long:
					case eBtn.org_Style:
					case eBtn.org_Country:
					case eBtn.group0_Short:
					case eBtn.group0_Long:
					case eBtn.group0_Style:
					case eBtn.group1_Short:
					case eBtn.group1_Long:
					case eBtn.group1_Style: {
							texture = "FPM_NDTS_sn_waku_01";
							break;
						}
					case eBtn.btn_Return:
					case eBtn.btn_Ok: {
							texture = "dialog_button_01";
							break;
						}
					default:
						break;
				}
				Ngui_Lib.ChangeTexture(_btn_obj_list[i], texture);
			}
		}
		switch ((eBtn)_btn_cursor) {
			case eBtn.org_Short:
			case eBtn.org_Long:
			case eBtn.org_Style:
			case eBtn.org_Country:
			case eBtn.group0_Short:
			case eBtn.group0_Long:
			case eBtn.group0_Style:
			case eBtn.group1_Short:
			case eBtn.group1_Long:
			case eBtn.group1_Style: {
					texture = "FPM_NDTS_sn_waku_02";
					break;
				}
			case eBtn.btn_Return:
			case eBtn.btn_Ok: {
					texture = "dialog_button_02";
					break;
				}
			default:
				break;
		}
		Ngui_Lib.ChangeTexture(_btn_obj_list[_btn_cursor], texture);

		// Help text row per cursor. The two groups share rows 5 to 7, and buttons with no case,
		// the Random ones, leave the current help text unchanged.
		int text_id = -1;
		switch ((eBtn)_btn_cursor) {
			// 団体の略称
			case eBtn.org_Short: {
					text_id = 1;
					break;
				}
			// 団体の名称
			case eBtn.org_Long: {
					text_id = 2;
					break;
				}
			// 団体のスタイル
			case eBtn.org_Style: {
					text_id = 3;
					break;
				}
			// 団体の国
			case eBtn.org_Country: {
					text_id = 4;
					break;
				}
			case eBtn.group0_Short:
			case eBtn.group1_Short: {
					text_id = 5;
					break;
				}
			case eBtn.group0_Long:
			case eBtn.group1_Long: {
					text_id = 6;
					break;
				}
			case eBtn.group0_Style:
			case eBtn.group1_Style: {
					text_id = 7;
					break;
				}
			case eBtn.btn_Return: {
					text_id = 8;
					break;
				}
			case eBtn.btn_Ok: {
					text_id = 9;
					break;
				}
			default:
				break;
		}
		// テキスト表示
		if (text_id != -1) {
			ScrollText.inst.SetText(FP_StringData.FP_TopMenu_Brief_NewGame_NewOrg[_language, text_id]);
		}
	}

	// 決定
	private void Confirm()
	{
		// Name buttons open the text dialog, and style and country buttons open the list dialog.
		// Return and Ok start the fade-out with _is_end set at once; _is_return tells which of the
		// two was chosen, and the pressed texture stays on that button during the fade.
		switch ((eBtn)_btn_cursor) {
			case eBtn.org_Short:
			case eBtn.org_Long:
			case eBtn.group0_Short:
			case eBtn.group0_Long:
			case eBtn.group1_Short:
			case eBtn.group1_Long: {
					OpenInputDlg();
					break;
				}
			case eBtn.org_Style:
			case eBtn.org_Country:
			case eBtn.group0_Style:
			case eBtn.group1_Style: {
					OpenListDlg();
					break;
				}
			case eBtn.btn_Return:
			case eBtn.btn_Ok: {
					_state = eState.close;
					_is_return = ((eBtn)_btn_cursor == eBtn.btn_Return);
					_is_end = true;
					Ngui_Lib.ChangeTexture(_btn_obj_list[_btn_cursor], "dialog_button_04");
					break;
				}
			default:
				break;
		}
	}

	/*
	 * @brief	入力ダイアログ 生成
	 */
	private void OpenInputDlg()
	{
		GameObject _dlg_obj;
		string lab = string.Empty;
		string txt = string.Empty;
		_state = eState.input;
		// The dialog becomes a child of this panel and keeps the prefab's local placement. The
		// state has already changed, so Update polls the dialog from the next frame.
		_dlg_obj = Instantiate(_dlg_input_prefab, transform, false);
		_dlg_input = _dlg_obj.GetComponent<Dialog_InputText>();
		// 選択しているボタンによって、入力値を変える
		switch ((eBtn)_btn_cursor) {
			case eBtn.org_Short: {
					txt = _org_name_s;
					lab = FP_StringData.FP_NewOrgInput[_language, 0];
					break;
				}
			case eBtn.org_Long: {
					txt = _org_name_l;
					lab = FP_StringData.FP_NewOrgInput[_language, 1];
					break;
				}
			case eBtn.group0_Short: {
					txt = _group0_name_s;
					lab = FP_StringData.FP_NewOrgInput[_language, 2];
					break;
				}
			case eBtn.group0_Long: {
					txt = _group0_name_l;
					lab = FP_StringData.FP_NewOrgInput[_language, 3];
					break;
				}
			case eBtn.group1_Short: {
					txt = _group1_name_s;
					lab = FP_StringData.FP_NewOrgInput[_language, 4];
					break;
				}
			case eBtn.group1_Long: {
					txt = _group1_name_l;
					lab = FP_StringData.FP_NewOrgInput[_language, 5];
					break;
				}
			default:
				break;
		}
		// The prompt comes from FP_NewOrgInput columns 0 to 5 in the order of the name buttons,
		// and the field's current value prefills the box.
		_dlg_input.Set_Label(lab);
		_dlg_input.Set_ButtonLabel(StringData.Decide[_language], StringData.Cancel[_language]);
		_dlg_input.SetInputText(txt);
	}

	/*
	 * @brief	入力ダイアログ 決定処理
	 */
	private void ConfirmInputDlg()
	{
		// 決定
		if (_dlg_input.flg_InputText) {
			// flg_InputText is read as the decide flag; without it the field and its flag stay
			// unchanged, as on cancel.
			string str = _dlg_input.Get_Text();
			switch ((eBtn)_btn_cursor) {
				// 団体略称
				case eBtn.org_Short: {
						_org_name_s = str;
						// Setting the flag stops UpdateLabel from replacing this name with the
						// country default.
						_input_flg[(int)eInputSetting.org_Name_Short] = true;
						break;
					}
				// 団体名称
				case eBtn.org_Long: {
						_org_name_l = str;
						_input_flg[(int)eInputSetting.org_Name_Long] = true;
						break;
					}
				// グループ0略称
				case eBtn.group0_Short: {
						_group0_name_s = str;
						_input_flg[(int)eInputSetting.group0_Name_Short] = true;
						break;
					}
				// グループ0名称
				case eBtn.group0_Long: {
						_group0_name_l = str;
						_input_flg[(int)eInputSetting.group0_Name_Long] = true;
						break;
					}
				// グループ1略称
				case eBtn.group1_Short: {
						_group1_name_s = str;
						_input_flg[(int)eInputSetting.group1_Name_Short] = true;
						break;
					}
				// グループ1名称
				case eBtn.group1_Long: {
						_group1_name_l = str;
						_input_flg[(int)eInputSetting.group1_Name_Long] = true;
						break;
					}
				default:
					break;
			}
		}
		// ダイアログ削除
		Destroy(_dlg_input.gameObject);
		// The dialog was destroyed on both decide and cancel, and the reference is cleared so that
		// only a new OpenInputDlg sets it again.
		_dlg_input = null;

		// 更新
		UpdateLabel();
	}

	/*
	 * @brief	リストダイアログ 生成
	 */
	private void OpenListDlg()
	{
		GameObject _dlg_obj;

		string[] list = null;
		int cursor = 0;
		int i;

		_state = eState.pul;
		_dlg_obj = Instantiate(_dlg_list_prefab, transform, false);
		_dlg_lit = _dlg_obj.GetComponent<Dialog_List>();

		// 選択しているボタンによって、リストの中身を変える
		switch ((eBtn)_btn_cursor) {
			// 団体スタイル
			case eBtn.org_Style: {
					// Seven styles, FP_Country.Num countries or three alignments are listed. The
					// current enum value is used directly as the starting row.
					list = new string[7];
					for (i = 0; i < list.Length; i++) {
						list[i] = FP_StringData.FP_Style[_language, i];
					}
					cursor = (int)_org_style;
					break;
				}
			// 団体国
			case eBtn.org_Country: {
					list = new string[(int)FP_Country.Num];
					for (i = 0; i < list.Length; i++) {
						list[i] = FP_StringData.Country[_language, i];
					}
					cursor = (int)_org_country;
					break;
				}
			case eBtn.group0_Style: {
					list = new string[3];
					for (i = 0; i < list.Length; i++) {
						list[i] = FP_StringData.RecordsPromotion_Stable_Alignment[_language, i];
					}
					cursor = (int)_group0_style;
					break;
				}
			case eBtn.group1_Style: {
					list = new string[3];
					for (i = 0; i < list.Length; i++) {
						list[i] = FP_StringData.RecordsPromotion_Stable_Alignment[_language, i];
					}
					cursor = (int)_group1_style;
					break;
				}
			default:
				break;
		}

		// 位置調整
		Vector3 pos = new Vector3(0, 0, 0);
		// The list opens to the right of the button: x is the button's local x plus half its width
		// plus half of 200, and y is 40 above. Example: a button at x 8 with width 300 puts the
		// list at x 258; widget.width / 2 is integer division.
		Vector2 adjust = new Vector2(200, 40.0f);
		UIWidget widget = _btn_obj_list[_btn_cursor].GetComponent<UIWidget>();
		pos.x = _btn_obj_list[_btn_cursor].transform.localPosition.x + (widget.width / 2) + (adjust.x / 2);
		pos.y = _btn_obj_list[_btn_cursor].transform.localPosition.y + adjust.y;

		_dlg_lit.Set_List(list, cursor);
		_dlg_lit.Set_Position(pos);
		// -1 matches no cursor, so the first UpdateListScrollText call always shows the help text
		// for the preset row.
		_dlg_lit_cursor_pos = -1;
	}

	/*
	 * @brief	リストダイアログ カーソル移動時スクロールテキスト更新
	 */
	private void UpdateListScrollText()
	{
		// The help text is looked up only when the cursor changes. Styles start at row 10,
		// countries at 17 and alignments at 21, so country row 2 shows help text 19; both groups
		// share the alignment texts.
		int active_cursor = _dlg_lit.GetActiveCursor();
		if (_dlg_lit_cursor_pos != active_cursor) {
			int item_pos = -1;
			switch ((eBtn)_btn_cursor) {
				case eBtn.org_Style: {
						item_pos = 10 + active_cursor;
						break;
					}
				case eBtn.org_Country: {
						item_pos = 17 + active_cursor;
						break;
					}
				case eBtn.group0_Style: {
						item_pos = 21 + active_cursor;
						break;
					}
				case eBtn.group1_Style: {
						item_pos = 21 + active_cursor;
						break;
					}
				default:
					break;
			}
			if (item_pos != -1) {
					ScrollText.inst.SetText(FP_StringData.FP_TopMenu_Brief_NewGame_NewOrg[_language, item_pos]);
			}
			_dlg_lit_cursor_pos = active_cursor;
		}
	}

	/*
	 * @brief	リストダイアログ 決定処理
	 */
	private void ConfirmListDlg()
	{
		// Cancel keeps all values. Only the organisation style sets an input flag; the country
		// does not, so after a country change UpdateLabel recomputes every unflagged name, and an
		// unflagged style, from the new country's column.
		if (!_dlg_lit.flg_Cancel) {
			switch ((eBtn)_btn_cursor) {
				case eBtn.org_Style: {
						_org_style = (FP_MatchStyle)_dlg_lit.result_num;
						_input_flg[(int)eInputSetting.org_Style] = true;
						break;
					}
				case eBtn.org_Country: {
						_org_country = (FP_Country)_dlg_lit.result_num;
						break;
					}
				case eBtn.group0_Style: {
						// Group alignments have no flag and no default recompute, so the chosen
						// value simply stays.
						_group0_style = (WrestlerAlignmentEnum)_dlg_lit.result_num;
						break;
					}
				case eBtn.group1_Style: {
						_group1_style = (WrestlerAlignmentEnum)_dlg_lit.result_num;
						break;
					}
				default:
					break;
			}
		}
		// Destroyed on both outcomes, as in ConfirmInputDlg.
		Destroy(_dlg_lit.gameObject);
		_dlg_lit = null;

		UpdateLabel();
	}

	/*
	 * @brief	キー入力受付 処理
	 */
	private bool UserInput()
	{
		// Becomes true only when a mouse click confirmed a button this frame.
		bool isTouch = false;
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)) {
			if (_max_cursor == 1) {
				return false;
			}
			// Down from Return or Ok wraps to the top, Random rows are stepped over, and reaching
			// Return jumps to Ok, so Down never lands on Return. Example: from org_Country, 4, the
			// cursor goes to 5, a Random row, then to 6, group0_Short; from 12 it goes to 13, then
			// to Ok, 14; from Ok it goes to 0, then 1.
			Menu_SoundManager.Play_SE(
				Menu_SoundManager.SYSTEM_SOUND.CURSOR,
				Menu_SoundManager.PLAY_TYPE.ONCE,
				constants.VOL100);

			// 表示更新
			if (_btn_cursor == (int)eBtn.btn_Ok || _btn_cursor == (int)eBtn.btn_Return) {
				_btn_cursor = 0;
			} else {
				_btn_cursor++;
			}
			if ((eBtn)_btn_cursor == eBtn.org_Random ||
				(eBtn)_btn_cursor == eBtn.group0_Random ||
				(eBtn)_btn_cursor == eBtn.group1_Random) {
				_btn_cursor++;
			}
			if ((eBtn)_btn_cursor == eBtn.btn_Return) {
				_btn_cursor = (int)eBtn.btn_Ok;
			}
			if (_btn_cursor >= _max_cursor) {
				_btn_cursor = 1;
			}
			Update_Button();
		}
		// ボタンカーソル 上
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp)) {
			if (_max_cursor == 1) {
				return false;
			}
			// Up from Return or Ok goes to group1_Style, 12. Otherwise the cursor steps back past
			// Random rows, and going below 0 wraps to Ok. Example: from 1 it goes to 0, then -1,
			// then 14; from 6 it goes to 5, then 4.
			Menu_SoundManager.Play_SE(
				Menu_SoundManager.SYSTEM_SOUND.CURSOR,
				Menu_SoundManager.PLAY_TYPE.ONCE,
				constants.VOL100);

			// 表示更新
			if (_btn_cursor == (int)eBtn.btn_Ok || _btn_cursor == (int)eBtn.btn_Return) {
				_btn_cursor = (int)eBtn.btn_Return - 1;
			} else {
				_btn_cursor--;
			}
			if ((eBtn)_btn_cursor == eBtn.org_Random ||
				(eBtn)_btn_cursor == eBtn.group0_Random ||
				(eBtn)_btn_cursor == eBtn.group1_Random) {
				_btn_cursor--;
			}
			if (_btn_cursor < 0) {
				_btn_cursor = (int)eBtn.btn_Ok;
			}
			Update_Button();
		}
		// ボタンカーソル 右
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight)) {
			// 表示更新
			if (_btn_cursor == (int)eBtn.btn_Ok) {
				_btn_cursor = (int)eBtn.btn_Return;
			} else if (_btn_cursor == (int)eBtn.btn_Return) {
				_btn_cursor = (int)eBtn.btn_Ok;
			}
			// Left and right only toggle between Ok and Return; on other rows the cursor stays,
			// though the highlight and help text are still redrawn.
			Update_Button();
		}
		// ボタンカーソル 左
		if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft)) {
			// 表示更新
			if (_btn_cursor == (int)eBtn.btn_Ok) {
				_btn_cursor = (int)eBtn.btn_Return;
			} else if (_btn_cursor == (int)eBtn.btn_Return) {
				_btn_cursor = (int)eBtn.btn_Ok;
			}
			Update_Button();
		}
		// 決定
		if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm)) {
			Menu_SoundManager.Play_SE(
				Menu_SoundManager.SYSTEM_SOUND.SELECT,
				Menu_SoundManager.PLAY_TYPE.ONCE,
				constants.VOL100);
			// Confirm acts on the cursor's button and may switch the state to input, pul or close
			// within this call.
			Confirm();
		}
		// キャンセル
		if (GamePadMan.IsCancelButtonPushed(padPort)) {
			Menu_SoundManager.Play_SE(
				Menu_SoundManager.SYSTEM_SOUND.CANCEL,
				Menu_SoundManager.PLAY_TYPE.ONCE,
				constants.VOL100);
			// Cancel closes as a return, like the Return button, but without the pressed texture.
			_state = eState.close;
			_is_return = true;
			_is_end = true;
		}

		// タッチ処理
		Menu_MouseInput.Check_HitObject();
		// The hit test runs first, then each button is matched against the hovered object.
		for (int i = 0; i < _max_cursor; i++) {
			if (_btn_obj_list[i] == Menu_MouseInput.GetHiTObject()) {
				// A click selects and confirms the hovered button and ends the loop.
				if (Input.GetMouseButtonDown(0)) {
					Menu_SoundManager.Play_SE(
						Menu_SoundManager.SYSTEM_SOUND.SELECT,
						Menu_SoundManager.PLAY_TYPE.ONCE,
						constants.VOL100);
					_mouse_pos = i;
					_btn_cursor = _mouse_pos;
					isTouch = true;
					Update_Button();
					Confirm();
					break;
				}
				// Hovering the button already recorded in _mouse_pos does nothing, so the sound
				// plays only once per move onto a button.
				if (i == _mouse_pos) {
					break;
				}
				// If the pad already put the cursor on the hovered button, the button is only
				// recorded, without a sound.
				if (_btn_cursor == i) {
					_mouse_pos = _btn_cursor;
					break;
				}
				// Otherwise, hovering a new button moves the cursor there with the cursor sound.
				Menu_SoundManager.Play_SE(
				Menu_SoundManager.SYSTEM_SOUND.CURSOR,
					Menu_SoundManager.PLAY_TYPE.ONCE,
					constants.VOL100);
				_mouse_pos = i;
				_btn_cursor = _mouse_pos;
				Update_Button();
			}
		}
		return isTouch;
	} // UserInput

	/*
	 * @brief	ラベルの初期化
	 */
	private void InitLabel()
	{
		// Writes every label: captions come from FP_StringData for the language, and values come
		// from the current fields, with enum values indexing the string tables directly.
		for (int i = 0; i < (int)eText.num; i++) {
			switch ((eText)i) {
				case eText.org_Random:
				case eText.group0_Random:
				case eText.group1_Random: {
						_text_list[i].text = FP_StringData.FP_Random[_language];
						break;
					}
				case eText.org_Short:
				case eText.group0_Short:
				case eText.group1_Short: {
						_text_list[i].text = FP_StringData.FP_ShortName[_language];
						break;
					}
				case eText.org_Short_Input: {
						_text_list[i].text = _org_name_s;
						break;
					}
				case eText.org_Long:
				case eText.group0_Long:
				case eText.group1_Long: {
						_text_list[i].text = FP_StringData.FP_LongName[_language];
						break;
					}
				case eText.org_Long_Input: {
						_text_list[i].text = _org_name_l;
						break;
					}
				case eText.org_Style: {
						_text_list[i].text = FP_StringData.FP_PromotionStyle[_language];
						break;
					}
				case eText.org_Style_Input: {
						_text_list[i].text = FP_StringData.FP_Style[_language, (int)_org_style];
						break;
					}
				case eText.org_Country: {
						_text_list[i].text = FP_StringData.FP_Home[_language];
						break;
					}
				case eText.org_Country_Input: {
						_text_list[i].text = FP_StringData.Country[_language, (int)_org_country];
						break;
					}
				case eText.group0_Title: {
						// The group titles append a full-width digit to the shared caption to
						// number the two groups.
						_text_list[i].text = FP_StringData.FP_NewGroupSetting[_language] + "  １";
						break;
					}
				case eText.group0_Short_Input: {
						_text_list[i].text = _group0_name_s;
						break;
					}
				case eText.group0_Long_Input: {
						_text_list[i].text = _group0_name_l;
						break;
					}
				case eText.group0_Style:
				case eText.group1_Style: {
						_text_list[i].text = FP_StringData.FP_Alignment[_language];
						break;
					}
				case eText.group0_Style_Input: {
						_text_list[i].text = FP_StringData.RecordsPromotion_Stable_Alignment[_language, (int)_group0_style];
						break;
					}
				case eText.group1_Short_Input: {
						_text_list[i].text = _group1_name_s;
						break;
					}
				case eText.group1_Long_Input: {
						_text_list[i].text = _group1_name_l;
						break;
					}
				case eText.group1_Style_Input: {
						_text_list[i].text = FP_StringData.RecordsPromotion_Stable_Alignment[_language, (int)_group1_style];
						break;
					}
				case eText.group1_Title: {
						_text_list[i].text = FP_StringData.FP_NewGroupSetting[_language] + "  ２";
						break;
					}
				case eText.btn_return: {
						_text_list[i].text = FP_StringData.FP_ReturnButton[_language];
						break;
					}
				case eText.btn_ok: {
						_text_list[i].text = FP_StringData.FP_OK[_language];
						break;
					}
				default:
					break;
			}
		}
	} // InitLabel

	/*
	 * @brief	ラベルの更新処理
	 */
	private void UpdateLabel()
	{
		// Rewrites only the value labels. Each name, and the organisation style, whose input flag
		// is false is first reset to the default for the current language and country, so an
		// untouched field follows country changes while an edited one is kept.
		for (int i = 0; i < (int)eText.num; i++) {
			switch ((eText)i) {
				case eText.org_Short_Input: {
						if (!_input_flg[(int)eInputSetting.org_Name_Short]) {
							_org_name_s = cDEFAULT_NAME_SHORT[_language, (int)_org_country];
						}
						_text_list[i].text = _org_name_s;
						break;
					}
				case eText.org_Long_Input: {
						if (!_input_flg[(int)eInputSetting.org_Name_Long]) {
							_org_name_l = cDEFAULT_NAME_LONG[_language, (int)_org_country];
						}
						_text_list[i].text = _org_name_l;
						break;
					}
				case eText.org_Style_Input: {
						if (!_input_flg[(int)eInputSetting.org_Style]) {
							_org_style = cDEFAULT_STYLE[(int)_org_country];
						}
						_text_list[i].text = FP_StringData.FP_Style[_language, (int)_org_style];
						break;
					}
				case eText.org_Country_Input: {
						// The country has no default here; it keeps the value from Init or the
						// list.
						_text_list[i].text = FP_StringData.Country[_language, (int)_org_country];
						break;
					}
				case eText.group0_Short_Input: {
						if (!_input_flg[(int)eInputSetting.group0_Name_Short]) {
							_group0_name_s = cDEFAULT_GROUP0_SHORT[_language, (int)_org_country];
						}
						_text_list[i].text = _group0_name_s;
						break;
					}
				case eText.group0_Long_Input: {
						if (!_input_flg[(int)eInputSetting.group0_Name_Long]) {
							_group0_name_l = cDEFAULT_GROUP0_LONG[_language, (int)_org_country];
						}
						_text_list[i].text = _group0_name_l;
						break;
					}
				case eText.group0_Style_Input: {
						_text_list[i].text = FP_StringData.RecordsPromotion_Stable_Alignment[_language, (int)_group0_style];
						break;
					}
				case eText.group1_Short_Input: {
						if (!_input_flg[(int)eInputSetting.group1_Name_Short]) {
							_group1_name_s = cDEFAULT_GROUP1_SHORT[_language, (int)_org_country];
						}

						_text_list[i].text = _group1_name_s;
						break;
					}
				case eText.group1_Long_Input: {
						if (!_input_flg[(int)eInputSetting.group1_Name_Long]) {
							_group1_name_l = cDEFAULT_GROUP1_LONG[_language, (int)_org_country];
						}
						_text_list[i].text = _group1_name_l;
						break;
					}
				case eText.group1_Style_Input: {
						_text_list[i].text = FP_StringData.RecordsPromotion_Stable_Alignment[_language, (int)_group1_style];
						break;
					}
				default:
					break;
			}
		}
	} // UpdateLabel

	/*
	 * @brief	終了通知
	 */
	public bool IsEnd()
	{
		// True from the moment Return, Ok or cancel is chosen, while the fade-out may still be
		// running; Init clears it.
		return _is_end;
	}

	/*
	 * @brief	戻り通知
	 */
	public bool IsReturn()
	{
		// Set together with _is_end and not cleared by Init, so it only describes the current
		// session once IsEnd is true.
		return _is_return;
	}

	/*
	* @brief	終了状態通知
	*/
	public bool IsEndState()
	{
		// True only after the fade-out completes, or before Open is called, unlike IsEnd.
		return _state == eState.end;
	}

	/*
	 * @brief	フェード更新処理
	 *
	 * @param	flg 開く:false、 閉じる:true
	 */
	bool Update_AlphaAnim(bool flg)
	{
		bool isFin = false;
		// Opening adds 0.1 per frame and finishes on the frame alpha passes 1, clamping it to 1;
		// from 0 that takes about ten frames.
		if (!flg) {
			_base_alpha += 0.1f;
			if (_base_alpha > 1.0f) {
				isFin = true;
				_base_alpha = 1.0f;
			}
		} else {
			// Closing scales alpha by 0.8 per frame and finishes below 0.02, snapping to 0.
			// Example: from 1.0, 0.8^17 is about 0.0225 and 0.8^18 about 0.018, so the fade-out
			// takes 18 frames.
			_base_alpha *= 0.8f;
			if (_base_alpha < 0.02f) {
				isFin = true;
				_base_alpha = 0.0f;
			}
		}
		// The alpha is written to the base texture on every call, including the frame that
		// finishes.
		Color co;
		co = base_texture.color;
		co.a = _base_alpha;
		base_texture.color = co;

		return isFin;
	}
}
