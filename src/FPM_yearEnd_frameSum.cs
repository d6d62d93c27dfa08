/*
 * A ranking summary panel with a scrollable list of rank rows, an optional confirm/detail button
 * pair and a scroll bar. InitSetDispInfo must run before Start. It creates the rows under the
 * clipped _orgNull panel, sets the titles and computes the scroll range. SetOrgInfoSum then fills
 * the rows, and the row marked mine sets the starting scroll position. Start creates the buttons
 * when not in detail mode and applies that position. Update clears _pushBtn first, so GetPushBtn
 * reports a press only until the next Update.
 */
using UnityEngine;

public class FPM_yearEnd_frameSum : MonoBehaviour {

	public enum MenuItem
	{
		Yes,
		Detail,
		/// <summary>
		/// Serves as the no-press value of _pushBtn.
		/// </summary>
		Non = -1, // Init用
	}
	// 初期処理
	const float cOrgHeight = 48;
	const int cInitScrollY = 0;

	Ngui_Lib ngui;

	// ダイアログ基本座標用
	[SerializeField]
	Transform _detailNull;
	[SerializeField]
	Transform _confirmNull;

	[SerializeField]
	protected Transform _orgNull;
	
	[SerializeField]
	GameObject _buttonPrefab;
	[SerializeField]
	protected FPM_yearEnd_frameOrg _orgPrefab;

	// スクロールバー
	[SerializeField]
	GameObject _scrBar;

	[SerializeField]
	UISprite _sumTitle;
	[SerializeField]
	UISprite _subTitle;
	[SerializeField]
	UILabel[] _detailTitle;

	protected FPM_yearEnd_frameOrg[] _orgArray;

	private GameObject _buttonDetail;
	private GameObject _buttonConfirm;
	
	private MenuItem _cursorPos;
	MenuItem _pushBtn = MenuItem.Non;
	
	/// <summary>
	/// Records which button the pointer last hovered, with true meaning confirm. The hover sound
	/// and cursor move then fire once per change.
	/// </summary>
	bool flg_mouse_result = false;
	bool _disableBtn = false;

	/// <summary>
	/// While false, Update skips all input, including scrolling.
	/// </summary>
	public bool _enableInput = true;

	// スクロールバー
	[SerializeField]
	UISprite _scroll;
	[SerializeField]
	UISprite _scrollBG;
	bool _enableScrBar;
	int _dispNum;
	int _maxNum;
	ScrollBarController _scrCnt;
	UIPanel _scrPanel;
	float _initScrPosY;
	float _initScrOffsetY;
	/// <summary>
	/// Index of the top visible row.
	/// </summary>
	int _scrollPos;
	float _scrHeight;
	/// <summary>
	/// Top row to start on, computed from the mine row in SetOrgInfoSum.
	/// </summary>
	int _initDispPos;

	/// <summary>
	/// Eased scroll state. _goalPos is the target offset in units and _offset is the distance still
	/// to cover, so nowPos equals _goalPos minus _offset.
	/// </summary>
	float _nowPos;
	float _goalPos;
	float _offset;
	int _knobHeight;
	// 画像で四角くなるように調整すること
	int _backHeight;
	// 上下左右で半分づつなので
	int _moveHeight;
	int _moveHalfHeight;

	bool _detail;

	/// <summary>
	/// Setting the value moves the list immediately through UpdateScrollPos.
	/// </summary>
	float nowPos
	{
		set{
			_nowPos = value;
			UpdateScrollPos();
		}
		get{
			return _nowPos;
		}
	}

	void Awake()
	{
		ngui = Menu_ResourceManager.Get_Ngui();

		_scrCnt = _scrollBG.GetComponent<ScrollBarController>();
		// _orgNull must carry a UIPanel. Its starting position and clip offset are saved as the
		// baseline for scrolling.
		_scrPanel = _orgNull.GetComponent<UIPanel>();
		_initScrPosY = _orgNull.localPosition.y;
		_initScrOffsetY = _scrPanel.clipOffset.y;
		_initScrPosY = _orgNull.localPosition.y;
	}

	/// <summary>
	///ランキング情報の表示初期設定
	/// </summary>
	/// <param name="dispNum">表示数</param>
	/// <param name="dispType">ランキングの項目</param>
	/// <param name="camera">カメラ</param>
	/// <param name="maxNum">最大最</param>
	public void InitSetDispInfo(int dispNum, Ranking dispType, Camera camera, int maxNum, bool detail)
	{
		// 順位情報分の確保
		if (_orgArray == null || _orgArray.Length != maxNum) {
			_orgArray = new FPM_yearEnd_frameOrg[maxNum];
			int i;
			for (i = 0; i < maxNum; i++) {
				_orgArray[i] = Instantiate (_orgPrefab, _orgNull);
				Vector3 pos = _orgArray [i].transform.localPosition;
				pos.y -= cOrgHeight * i;
				_orgArray [i].transform.localPosition = pos;
			}
		}

		string lan = string.Empty;
		string title = string.Empty;
		// The _e suffix applies only to English non-detail panels.
		if (SaveData.GetLanguage() == Language.EN && !detail) {
			lan = "_e";
		}

		// Only a non-detail Total panel gets the sogo title; the other listed cases use sy. A
		// Ranking not listed leaves title empty.
		switch(dispType){
		case Ranking.Total:
			if(detail){
				title = "FPM_RANK_sy_title";
			}else{
				title = "FPM_RANK_sogo_title";
			}
			break;
		case Ranking.WRESTLER:
			title = "FPM_RANK_sy_title";
			break;
		case Ranking.POPULARITY:
			title = "FPM_RANK_sy_title";
			break;
		case Ranking.MP:
			title = "FPM_RANK_sy_title";
			break;
		case Ranking.FACILITY:
			title = "FPM_RANK_sy_title";
			break;
		case Ranking.BELT:
			title = "FPM_RANK_sy_title";
			break;
		}
		_sumTitle.spriteName = title + lan;
		_subTitle.spriteName = "FPM_RANK_sub_title_01" + lan;

		string itemName = null;
		// Detail panels show the item name, while non-detail panels assign null to these labels.
		if(detail){
			int _language = (int)SaveData.GetLanguage();
			itemName = FP_StringData.Ranking_ItemName[_language, (int)dispType];
		}
		for(int i = 0; i < _detailTitle.Length; i++){
			_detailTitle[i].text = itemName;
		}
		_detail = detail;

		// The return value decides whether the scroll bar is shown and whether any scroll input is
		// read.
		_enableScrBar = _scrCnt.Init(camera, maxNum, dispNum, -20.0f);

		_dispNum = dispNum;
		_maxNum = maxNum;
		// Gives the scroll distance; for example, maxNum 20 and dispNum 6 give 48*20 - 48*6 = 672.
		_scrHeight = cOrgHeight * maxNum - cOrgHeight * dispNum;

		_knobHeight = _scroll.GetComponent<UIWidget>().height;
		_backHeight = _scrollBG.GetComponent<UIWidget>().height;
		// The knob travels over the background minus its own height. For example, a 200 background
		// and a 40 knob give 160, with a half of 80.
		_moveHeight = _backHeight - _knobHeight;
		_moveHalfHeight = _moveHeight / 2;
	}

	public void SetOrgInfoSum(int idx, int rank, string orgName, int point, FPM_Menu_YearEnd.eRankChange change, bool mine)
	{
		if (_orgArray == null)
			return;
		//情報を設定
		if(idx < 0 || idx >= _orgArray.Length){
			return;
		}
		_orgArray[idx].SetOrgInfo(rank, orgName, point, change, mine);

		if(mine){
			// Centres the player's row and clamps it to 0..maxNum-dispNum. For example, idx 10
			// with dispNum 6 gives 7, while idx 1 gives -2, which clamps to 0. This needs _dispNum
			// and _maxNum from InitSetDispInfo.
			_initDispPos = idx - _dispNum / 2;
			if(_initDispPos < 0){
				_initDispPos = 0;
			}else if(_initDispPos > _maxNum - _dispNum){
				_initDispPos = _maxNum - _dispNum;
			}
		}
	}

	public MenuItem GetPushBtn()
	{
		return _pushBtn;
	}
	public void ResetPush()
	{
		_pushBtn = MenuItem.Non;
		// ChangeState restores the normal textures over the pressed texture.
		ChangeState();
	}

	void SetButtonInfo(GameObject obj, string str, string sprName)
	{
	}
	// カーソル位置操作処理
	void SetCurPos(MenuItem cur_pos, bool push = false)
	{
		_cursorPos = cur_pos;
		ChangeState();

		if(push){
			_pushBtn = cur_pos;
		}
	}

	/// <summary>
	/// Returns early before Start has created the buttons, and in detail mode. The button under the
	/// cursor gets dialog_button_02 and the other gets 01.
	/// </summary>
	public virtual void ChangeState()
	{
		if(_buttonConfirm == null){
			return;
		}
		if(_cursorPos == MenuItem.Detail){
			ngui.changeTexture(_buttonConfirm, "dialog_button_01");
			ngui.changeTexture(_buttonDetail, "dialog_button_02");
		}else{
			ngui.changeTexture(_buttonConfirm, "dialog_button_02");
			ngui.changeTexture(_buttonDetail, "dialog_button_01");
		}
	}

	void SetScrollPos(int scrPos, bool drag)
	{
		// Snaps nowPos to the previous goal, then moves the goal by rows*48. For example, going
		// from row 2 to row 5 adds 144, which Update_ScrollAnim eases in. With drag, the list
		// jumps straight to the goal.
		_offset = (scrPos - _scrollPos) * cOrgHeight;
		nowPos = _goalPos;
		_goalPos += _offset;

		if(drag){
			nowPos = _goalPos;
			_offset = 0;
		}

		_scrollPos = scrPos;
	}
	public float GetScrollPosRate()
	{
		float rate = 0;

		// スクロールバーが表示されてたらで変えしてください
		if(!_enableScrBar){
			return 0.0f;
		}

		// This local nowPos is the knob position shifted into 0.._moveHeight, not the property.
		float nowPos = _scroll.transform.localPosition.y + _moveHalfHeight;

		if(nowPos != 0){
			rate = nowPos / _moveHeight;
		}

		// Returns 0 with the knob at the top and 1 at the bottom. For example, y=0 with a half of
		// 80 gives 1 - 80/160 = 0.5.
		return 1.0f - rate;
	}

	// スクロールバーの滑らかなやつを動かす
	public void Update_ScrollAnim()
	{
		// Each frame places nowPos at _goalPos minus _offset, then shrinks _offset to 65%, so 144
		// becomes 93.6 and then 60.8. It stops below 0.1 and clamps at 0 and _scrHeight.
		if(Mathf.Abs(_offset) < 0.1f){
			_offset = 0;
			return;
		}
		nowPos = _goalPos - _offset;

		if(nowPos < 0){
			nowPos = 0.0f;
			_goalPos = 0.0f;
			_offset = 0.0f;
		}else if(nowPos > _scrHeight){
			nowPos = _scrHeight;
			_goalPos = _scrHeight;
			_offset = 0.0f;
		}

		_offset *= 0.65f;
	}

	void UpdateScrollPos()
	{
		// Moves the panel up by nowPos while shifting the clip down by the same amount, so the
		// visible window stays put and the rows scroll through it.
		Vector3 pos = _orgNull.transform.localPosition;
		pos.y = nowPos + _initScrPosY;
		_orgNull.transform.localPosition = pos;
		_scrPanel.clipOffset = new Vector2(0, _initScrOffsetY - nowPos);
	}

	public bool IsHitKnob()
	{
		GameObject hit_go = Menu_MouseInput.GetHiTObject();
		return _scrCnt.IsHit(hit_go);
	}


	public void Open()
	{
		gameObject.SetActive(true);
		int i;
		// Requires _orgArray from InitSetDispInfo.
		for(i = 0; i < _orgArray.Length; i++){
			_orgArray[i].Open();
		}
		ChangeState();
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	void Start ()
	{
		if(!_detail){
			// ボタンをセットして、コリジョンを半分にする
			_buttonConfirm = Instantiate(_buttonPrefab, _confirmNull, false);
			Ngui_Lib.AddBoxCollider(_buttonConfirm, -30.0f);

			_buttonDetail = Instantiate(_buttonPrefab, _detailNull, false);
			Ngui_Lib.AddBoxCollider(_buttonDetail, -30.0f);

			// 横に並べるためにセンター起点
			Vector3 pos = _buttonConfirm.transform.localPosition;
			// Confirm sits 20 units right of its anchor, and detail 20 units left of its own.
			pos.x = 20.0f;
			_buttonConfirm.transform.localPosition = pos;

			pos = _buttonDetail.transform.localPosition;
			pos.x = -20.0f;
			_buttonDetail.transform.localPosition = pos;

			// 文字情報セット
			if (SaveData.GetLanguage() == Language.EN) 
			{
				Ngui_Lib.setText(_buttonDetail.transform.GetChild(0).gameObject, "Details");
				Ngui_Lib.setText(_buttonConfirm.transform.GetChild(0).gameObject, "Confirm");
			} 
			else 
			{
				Ngui_Lib.setText(_buttonDetail.transform.GetChild(0).gameObject, "詳細");
				Ngui_Lib.setText(_buttonConfirm.transform.GetChild(0).gameObject, "確認");
			}
			ChangeState();
		}

		UpdateStartSetting();
	}

	public void UpdateStartSetting()
	{
		_scrBar.gameObject.SetActive(_enableScrBar);

		// Jumps to the start row without easing and places the knob to match. This method is
		// public, so it can re-apply the position after new data arrives.
		SetScrollPos(_initDispPos, true);
		_scrCnt.UpdateKnobPos(_scrollPos, true);
	}

	// Update is called once per frame
	void Update ()
	{
		_pushBtn = MenuItem.Non;
		if(!_enableInput){
			return;
		}

		if(!_detail){
			if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft)
				|| GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight) )
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				if(_cursorPos == MenuItem.Yes)
					SetCurPos(MenuItem.Detail, false);
				else
					SetCurPos(MenuItem.Yes, false);
				return;
			}else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				// Records the press and shows the pressed texture 04 until ResetPush calls
				// ChangeState.
				SetCurPos(_cursorPos, true);
				if(_cursorPos == MenuItem.Detail){
					ngui.changeTexture(_buttonDetail, "dialog_button_04");
				}else{
					ngui.changeTexture(_buttonConfirm, "dialog_button_04");
				}
				return;
			}else if (Menu_MouseInput.Check_HitObject())
			{
				if(_buttonConfirm == Menu_MouseInput.GetHiTObject()){
					if(Input.GetMouseButtonDown(0))
					{
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
						SetCurPos(MenuItem.Yes, true);
						ngui.changeTexture(_buttonConfirm, "dialog_button_04");
						return;
					}
					if (flg_mouse_result)
					{
						return;
					}
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					flg_mouse_result = true;
					SetCurPos(MenuItem.Yes, false);
				}
				if(_buttonDetail == Menu_MouseInput.GetHiTObject()){
					if(Input.GetMouseButtonDown(0)){
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
						SetCurPos(MenuItem.Detail, true);
						ngui.changeTexture(_buttonDetail, "dialog_button_04");
						return;
					}
					if (!flg_mouse_result)
					{
						return;
					}
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					flg_mouse_result = false;
					SetCurPos(MenuItem.Detail, false);
				}
			}
		}

		// スクロールバー
		if(_enableScrBar)
		{
			Menu_MouseInput.Check_HitObject();
			GameObject hit_go = Menu_MouseInput.GetHiTObject();
			if(IsHitKnob() && Input.GetMouseButtonDown(0)){
				_scrCnt.StartDrag();
			}

			if(_scrCnt.IsDragging()){
				int before = _scrCnt.Drag(true);

				// クリックが離されたかどうか
				if(!Input.GetMouseButton(0)){
					_scrCnt.EndDrag();
				}

				Vector3 pos = _scroll.transform.localPosition;
				// If the dragged knob lies outside -half..half, it is re-placed at the row that
				// Drag returned. Either way, the list jumps to that row without easing.
				if(pos.y < -_moveHalfHeight || pos.y >= _moveHalfHeight){
					_scrCnt.UpdateKnobPos(before, true);
					SetScrollPos(before, true);
				}else{
					SetScrollPos(before, true);
				}
			}else{
				int oldPos = _scrollPos;

				// The wheel is read first, and pad up/down applies only if the wheel left the
				// position unchanged.
				int tempPos = Menu_MouseInput.Input_ScrollWheel(_scrollPos);
				if(oldPos == tempPos){
					if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){
						tempPos--;
					}
					if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)){
						tempPos++;
					}
				}
				// 念のため
				if(tempPos < 0){
					tempPos = 0;
				}else if(tempPos >= _maxNum - _dispNum){
					tempPos = _maxNum - _dispNum;
				}

				if(oldPos != tempPos){
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					_scrCnt.UpdateKnobPos(tempPos, true);
					// Passing false lets Update_ScrollAnim ease the list toward the new row.
					SetScrollPos(tempPos, false);
				}
			}

			// ちょっと滑らかに動いて見えるのでアニメさせる
			Update_ScrollAnim();
		}
	}
}
