/*
 * Shows six ranking summary panels in a 2-by-3 grid, one for each Ranking value 0 to 5, and lets
 * the player pick one with the pad or the mouse to open a full ranking list dialog. Awake builds
 * the panels and fixes the widget depths, and Start places them. Update then alternates between
 * reading input (Selecting) and waiting for the dialog's static instance to go away
 * (RankingTable). Active_Cursor is the shared selection index: it drives the highlighted frame,
 * the scroll text and the index passed to the dialog. SetGuide must be called before any confirm,
 * since the confirm and return paths call _guide.
 */
using UnityEngine;

public class FPM_yearEnd_detailAll : MonoBehaviour
{
	enum Seq{
		Selecting,
		RankingTable,
	}
	Seq seq;
	Ngui_Lib ngui;
	int language;
	int Active_Cursor;
	int Mouse_Cursor;

	/// <summary>
	/// The first cancel only clears this flag. A second cancel destroys this object.
	/// </summary>
	public bool flg_Active;

	// サマリー
	[SerializeField]
	FPM_yearEnd_detailSum _sumPrefab;
	FPM_yearEnd_detailSum[] _sumArray;
	// サマリー内ラベル
	[SerializeField]
	UILabel[] _yearLabel;
	UIWidget[] _widget;

	// ガイド
	Guide _guide;

	// ランキング表
	GameObject prefab_RankingList;

	void Awake()
	{
		flg_Active = true;

		ngui = Menu_ResourceManager.Get_Ngui();
		prefab_RankingList = (GameObject)Resources.Load("Interface/FPM_RANK/Prefab/Dialog_OrgRankingList_new", typeof(GameObject));

		language = (int)SaveData.GetLanguage();

		// Each of the six panels gets six rows, and its Ranking is cast from its index. SetSumInfo
		// relies on the array index equalling the Ranking value.
		_sumArray = new FPM_yearEnd_detailSum[6];
		int i;
		for(i = 0; i < 6; i++){
			// Summaryの表示情報初期設定
			_sumArray[i] = Instantiate(_sumPrefab, transform, false);
			_sumArray[i].InitSetDispInfo(6, (Ranking)i);
		}

		// ラベルずれてるかも知れないのでW間違ってるみたいだし直す
		GameObject wk_Obj = GameObject.Find("Data");
		// GameObject.Find searches the whole scene by name. Every child looked up below must
		// exist, or GetComponent is called on a null result and throws.
		if(wk_Obj != null){
			_widget = new UIWidget[7];
			_widget[0] = wk_Obj.GetComponent<UIWidget>();
			_widget[1] = wk_Obj.transform.Find("Year").GetComponent<UIWidget>();
			_widget[2] = wk_Obj.transform.Find("Month").GetComponent<UIWidget>();
			_widget[3] = wk_Obj.transform.Find("Label").GetComponent<UIWidget>();
			_widget[4] = wk_Obj.transform.Find("MP").GetComponent<UIWidget>();
			_widget[5] = wk_Obj.transform.Find("Expenses_MP").GetComponent<UIWidget>();
			_widget[6] = wk_Obj.transform.Find("Expenses").GetComponent<UIWidget>();
			SetDepth(2);
		}
	}

	/// <summary>
	/// Places the Data container at depth and its six children one level above it. Awake passes 2,
	/// and the final cancel passes 30 just before destroying the object.
	/// </summary>
	void SetDepth(int depth)
	{
		if(_widget != null){
			int widgetDepth = depth;
			for(int i = 0; i < _widget.Length; i++){
				if(i == 0){
					widgetDepth = depth;
				}else{
					widgetDepth = depth + 1;
				}
				_widget[i].depth = widgetDepth;
			}
		}
	}

	public void SetYear(int year)
	{
		// データを取得
		int _language = (int)SaveData.GetLanguage();
		// The per-language format string gets year as argument {0}. The same text goes to every
		// year label.
		string _text = string.Format(FP_StringData.RankingMenu_YearEnd[_language], year);
		for (int cnt = 0; cnt < _yearLabel.Length; ++cnt)
			_yearLabel[cnt].text = _text;
	}
	/// <summary>
	/// ランキング情報を設定
	/// </summary>
	public void SetSumInfo(Ranking type, int idx, int rank, string orgName, FPM_Menu_YearEnd.eRankChange change, bool mine)
	{
		// Passing -1 as point selects the summary frame style in FPM_yearEnd_frameOrg.SetOrgInfo.
		// SetOrgInfoSum ignores an idx outside the panel's row array.
		_sumArray[(int)type].SetOrgInfoSum(idx, rank, orgName, -1, change, mine);
	}

	public void SetGuide(Guide guide)
	{
		_guide = guide;
		// 215 is the ID used while selecting. Input_Confirm switches it to 313, and Update
		// restores 215 once the dialog is gone.
		_guide.ChangeID(215);
	}

	void Start()
	{
		// 縦、横に配置
		int cnt = 0;
		// Fills the grid row by row. Indices 0 to 2 sit at y=110 and 3 to 5 at y=-155, with x of
		// -410, 0 and 410 for k=0, 1 and 2. The cursor index is therefore row*3 + column, which
		// the key handling depends on.
		for(int i = 0; i < 2; i++){
			for(int k = 0; k < 3; k++){
				Vector3 pos = Vector3.zero;
				pos.x = (k - 1) * 410;
				pos.y = 110 - i * 265;
				_sumArray[cnt].transform.localPosition = pos;
				cnt++;
			}
		}

		SetCurPos(0);
	}

	void UpdateButton()
	{
		// Every panel gets the plain frame except the one at Active_Cursor.
		for(int i = 0; i < 6; i++){
			if(i == Active_Cursor)
				ngui.changeTexture(_sumArray[i].gameObject, "FPM_RANK_sy_waku02");
			else
				ngui.changeTexture(_sumArray[i].gameObject, "FPM_RANK_sy_waku01");
		}
	}

	// カーソル位置操作処理
	void SetCurPos(int cur)
	{
		Active_Cursor = cur;
		UpdateButton();
	}


	// 選択中のボタンの説明をスクロールテキストに流す
	void UpdateScrollText()
	{
		// The guide table is indexed by language and cursor, so it needs six entries per language.
		ScrollText.inst.SetText(FP_StringData.RankingMenu_Guide[language, Active_Cursor]);
	}

	void Keybord_Input()
	{
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Input_Confirm();
		}else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Input_Cancel();
		}else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)
			|| GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) )
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			// With only two rows, up and down both swap rows. For example, 1 becomes 4 and 4
			// becomes 1.
			if(Active_Cursor < 3){
				Active_Cursor += 3;
			}else{
				Active_Cursor -= 3;
			}

			SetCurPos(Active_Cursor);
			UpdateScrollText();
		}else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// Left wraps within the row: 0 goes to 2 and 3 goes to 5. Any other index moves one
			// left, for example 4 to 3.
			if(Active_Cursor == 0 || Active_Cursor == 3){
				Active_Cursor += 2;
			}else{
				Active_Cursor -= 1;
			}

			SetCurPos(Active_Cursor);
			UpdateScrollText();
		}else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// Right wraps within the row: 2 goes to 0 and 5 goes to 3. Any other index moves one
			// right.
			if(Active_Cursor == 2 || Active_Cursor == 5){
				Active_Cursor -= 2;
			}else{
				Active_Cursor += 1;
			}

			SetCurPos(Active_Cursor);
			UpdateScrollText();
		}
	}

	/// <summary>
	/// Returns true only when the mouse consumed the frame, through a right-click cancel or a
	/// left-click confirm. In that case User_Input skips the pad. Hovering alone returns false.
	/// </summary>
	bool Mouse_Input()
	{
		// 右クリックでキャンセル
		if (Input.GetMouseButtonDown(1))
		{
			Input_Cancel();
			return true;
		}

		// マウスがボタンの上に乗っているかチェック
		if (!Menu_MouseInput.Check_HitObject())
		{
			// Resetting to -1 makes re-entering any panel count as a new hover.
			Mouse_Cursor = -1;
			return false;
		}

		GameObject hit_go = Menu_MouseInput.GetHiTObject();
		int i;
		// Mouse_Cursor remembers the last hovered panel. The cursor sound and the selection move
		// then happen once per new hover rather than every frame.
		for(i = 0; i < 6; i++){
			if(_sumArray[i].gameObject != hit_go){
				continue;
			}

			// 左クリックでボタンの実行判定
			if (Input.GetMouseButtonDown(0))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				// Selecting the clicked panel first makes Input_Confirm open the dialog for that
				// panel.
				if(Active_Cursor != i){
					SetCurPos(i);
					UpdateScrollText();
				}
				Input_Confirm();
				return true;
			}else if (Active_Cursor == i)
				Mouse_Cursor = Active_Cursor;
			else
			{
				if (Mouse_Cursor != i)
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					Mouse_Cursor = i;
					SetCurPos(Mouse_Cursor);
					UpdateScrollText();
				}
				break;
			}
		}
		return false;
	}

	void Input_Confirm()
	{
		// Set_Init is called through the static inst right after Instantiate, so this relies on
		// inst being assigned by then.
		Instantiate(prefab_RankingList);
		Dialog_OrgRankingList.inst.Set_Init(Active_Cursor);
		_guide.ChangeID(313);
		seq = Seq.RankingTable;
	}

	void Input_Cancel()
	{
		if(flg_Active){
			flg_Active = false;
		}else{
			SetDepth(30);
			Destroy(gameObject);
		}
	}

	void User_Input()
	{
		// Mouse input takes priority over the pad within the same frame.
		if(Mouse_Input()){
			return;
		}
		Keybord_Input();
	}

	// Update is called once per frame
	void Update ()
	{
		switch(seq){
		case Seq.Selecting:
			User_Input();
			break;
		case Seq.RankingTable:
			// Unity's == null is also true for a destroyed object, so this detects the dialog
			// closing. The scroll text and the guide ID then return to the selecting state.
			if(Dialog_OrgRankingList.inst == null){
				UpdateScrollText();
				_guide.ChangeID(215);
				seq = Seq.Selecting;
			}
			break;
		}
	}
}
