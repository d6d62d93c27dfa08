/*
 * Shows a three-plate dialog (a list plate showing the current entry, OK and Exit) that lets the
 * user pick one entry of a string table by pad or mouse. Awake caches the plates, Start loads a
 * prefab asynchronously and fades the plate in, and Update then steps through fade-in, input, a
 * short wait and fade-out. Choosing the list plate spawns a child Dialog_List; while that list is
 * active Update does nothing else, and when it closes its result becomes select_idx. Callers
 * supply the tables through Set_Table and read flg_Active, flg_Cancel and select_idx; flg_Active
 * goes false only after the fade-out, and flg_Cancel is set when Exit or cancel closed the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Rewired;

public class Dialog_Select_List : MonoBehaviour
{
	/// <summary>
	/// Awake stores each new instance here, so it always refers to the most recently created
	/// dialog.
	/// </summary>
	public	static	Dialog_Select_List	inst	= null;
	public	bool	flg_Active;			// Dialog「生存中」

	/// <summary>
	/// Values double as indices into objButton, validButton and ButtonObjName, so their order must
	/// match ButtonObjName; Num is the plate count used for array sizes and cursor wrap-around, and
	/// Invalid means no plate.
	/// </summary>
	private enum MenuItem
	{
		List = 0,
		OK,
		Exit,
		Num,
		Invalid	= -1,
	};

	public enum Result
	{
		Selecting = 0,
		OK,
		Cancelled,
	}

	private	enum	ListBoxKind {
		EntryNum = 0,
	}

	public bool flg_Cancel;			// Cancel Result Flg
	/// <summary>
	/// Index into both _table and _view_table; it starts at 0 and changes only when a list dialog
	/// closes.
	/// </summary>
	public int select_idx = 0;

	[SerializeField] UILabel _label;
	[SerializeField] UILabel _label2;
	[SerializeField] UILabel _btn_label;
	[SerializeField] UILabel _btn_label2;
	[SerializeField] Dialog_List _dlg_list_prefab;
	Dialog_List _dlg_list;

	static	int		entryNum = 32;
	static	readonly int[]	EntryNumTbl = new int[]{
		4, 8, 16, 32,
	};

	/// <summary>
	/// Sequence step: 0 fades in, 1 reads input, 2 waits, 3 fades out and then becomes 4, which no
	/// case handles, so the dialog stays idle afterwards.
	/// </summary>
	int		Seq;
	int		language;
	float	delay;
	MatchType	matchType;

	Ngui_Lib	ngui;

	static readonly string[]	ButtonObjName = new string[] {
		"Plate_List",
		"Plate_OK",
		"Plate_Exit",
	};
	
	GameObject Obj_Base_Plane;
	GameObject objBG;
	GameObject[] objButton = new GameObject[(int)MenuItem.Num];
	GameObject objMenuTitle;

	/// <summary>
	/// Init sets every entry to true; UpdateButtons hides a plate whose entry is false, and cursor
	/// stepping skips it.
	/// </summary>
	bool[]		validButton			= new bool[(int)MenuItem.Num];
	Vector3 	Pos_CursorUp;			// カーソルの移動開始位置
	Vector3 	Pos_CursorDown;			// カーソルの移動終了位置
	float		Plane_alpha;

	GameObject	prefab_DialogList;

	List<int>	listBoxOptions	= new List<int>();

	bool		flg_Select_Fixed = false;				// 決定確定

	/// <summary>
	/// Remembers the plate under the mouse so the hover sound plays once on entering a plate, not
	/// every frame.
	/// </summary>
	private MenuItem mouse_pos = MenuItem.Invalid;
	private MenuItem cursor_pos = MenuItem.Invalid;

	GameObject	Dialog_InputDialog = null;	// 入力ダイアログ
	bool	flg_DialogInput = false;
	Dialog_InputText	script_InputDialog;

	Dialog_List	script_Dialog_List = null;		// リストダイアログ
	bool		flg_Dialog_List = false;
	private	ListBoxKind	listBoxKind;

	private	bool	unavailableMixed		= false;

	/// <summary>
	/// _table is handed to the list dialog, while _view_table supplies the text on the list plate
	/// for the same select_idx, so the view table must be at least as long as _table.
	/// </summary>
	private	string[]	_table = null;
	private	string[]	_view_table = null;

	void Awake()
	{
		inst = this;

		language = (int)SaveData.GetLanguage();
		ngui = Menu_ResourceManager.Get_Ngui();


		flg_Active	= true;
		flg_Cancel	= false;

		Obj_Base_Plane = transform.Find("BasePlane").gameObject;

		// Kept hidden until Start has finished loading.
		Obj_Base_Plane.SetActive(false);
		objBG			= Obj_Base_Plane.transform.Find("Dlg_Bg").gameObject;

		// ボタンオブジェ保持
		for(int i=0; i<(int)MenuItem.Num; ++i)
		{
			GameObject	obj = objButton[i] = Obj_Base_Plane.transform.Find(ButtonObjName[i]).gameObject;

			// The collider lets the mouse hit test return these plates, which Mouse_Input compares
			// against objButton.
			Ngui_Lib.AddBoxCollider(obj, 0f);
		}

		objMenuTitle = Obj_Base_Plane.transform.Find("Label").gameObject;

		// Only Japanese overrides the OK and Exit labels; other languages keep the labels already
		// on the plates.
		if(language == (int)Language.JP)
		{
			GameObject	obj;

			obj = objMenuTitle;

			// ボタンラベル
			obj = objButton[1].transform.Find("Label").gameObject;
			Ngui_Lib.setText(obj, "決定");
			obj = objButton[2].transform.Find("Label").gameObject;
			Ngui_Lib.setText(obj, "戻る");
		}

		_label.text  = string.Empty;
		_label2.text = string.Empty;
	}

	IEnumerator Start()
	{
		// Update stays off until loading finishes and the plate is shown, so the sequence cannot
		// start on a hidden plate.
		enabled	= false;

		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_SelectList", (asset) => {
				prefab_DialogList = asset as GameObject;
				} ));

		// ウィニドウをON
		Obj_Base_Plane.SetActive(true);

		// プレイトをON
		enabled			= true;
		Update_AlphaAnim(false);

		UpdateButtons();

		// フェードイン開始
		Fade.GetInst().FadeIn(10, 0);
		Init();
	}

	System.Collections.IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
	{
		// Polls once per frame until loading completes; the callback receives the asset as loaded,
		// even if it is null.
		ResourceRequest resReq = Resources.LoadAsync(path);

		while(!resReq.isDone)
		{
			yield return 0;
		}

		if(callback != null)
		{
			callback(resReq.asset);
		}
	}

	public void	Init() {

		for(int i=0; i<(int)MenuItem.Num; ++i)
		{
			validButton[i] = true;
		}

		// With every plate valid, GetNextButton(Exit) wraps from index 3 to 0, so the cursor
		// starts on the list plate.
		MenuItem	next = GetNextButton(MenuItem.Exit);

		SetCurPos(next);
	}

	void	SetCurPos(MenuItem cur)
	{
		cursor_pos	= cur;

		UpdateButtons();
	}

	public	void    Set_Position(Vector3 pos) {
		Obj_Base_Plane.transform.localPosition = pos;
	}

	public	void	Set_Label(GameObject obj, string text)
	{
		GameObject	label = obj.transform.Find("Label").gameObject;

		UILabel		uilabel	= label.GetComponent<UILabel>();

		uilabel.text = text;
	}
	public	void	Set_Label(string text_up, string text_down)
	{
		_label.text  = text_up;
		_label2.text = text_down;
	}
	public	void	Set_Table(string[] table, string[] view)
	{
		_table = table;
		_view_table = view;
	}

	//---------------------------------------------------------------
	//	ダイアログプレイトのアニメーション
	//---------------------------------------------------------------
	bool Update_AlphaAnim(bool flg)
	{
		// Fade-in adds 10 per second, so at 60 fps it passes 1 after 7 frames; fade-out multiplies
		// by 0.8 per frame, so from 1 it drops below 0.02 after 18 frames. Returns true once the
		// target alpha is reached.
		bool	ret = false;

		if (flg == false) {
			Plane_alpha += Time.deltaTime * 10.0f;
			if (Plane_alpha > 1.0f) {
				ret			= true;
				Plane_alpha = 1.0f;
			}
		}
		else {
			Plane_alpha *= 0.8f;
			if (Plane_alpha < 0.02f) {
				ret			= true;
				Plane_alpha = 0.0f;
			}
		}
		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

		return ret;
	}

	// ボタンの描画
	void	UpdateButtons()
	{
		for(int i=0; i<(int)MenuItem.Num; ++i)
		{
			// Every plate is reset to its normal texture first, and only the cursor plate is then
			// switched to its highlighted texture.
			if(i==(int)MenuItem.OK ||
				i==(int)MenuItem.Exit)
			{
				ngui.changeTexture(objButton[i], "dialog_button_01");
			}
			else
			{
				ngui.changeTexture(objButton[i], "button_012_rect_fixed");
			}
			objButton[i].SetActive(validButton[i]);
		}

		// カーソル
		if(cursor_pos != MenuItem.Invalid)
		{
			if(cursor_pos == MenuItem.OK || cursor_pos == MenuItem.Exit)
			{
				ngui.changeTexture(objButton[(int)cursor_pos], "dialog_button_02");
			}
			else
			{
				ngui.changeTexture(objButton[(int)cursor_pos], "button_012_rect_active");
			}
		}

		string table_text;
		// With no table, or with an index past its end, the list plate shows an empty label.
		if(_table != null && select_idx < _table.Length) {
			table_text = _view_table[select_idx];
		}
		else {
			table_text = string.Empty;
		}

		Set_Label(objButton[0], table_text);
	}

	bool	Select_Plate()
	{
		switch(cursor_pos)
		{
		case MenuItem.List:
			Wakeup_Dialog_List(ListBoxKind.EntryNum);
			break;
		case MenuItem.OK:
			// The pressed texture stays visible because returning true moves Update past the input
			// stage, and UpdateButtons is not called again.
			ngui.changeTexture(objButton[(int)cursor_pos], "dialog_button_04");
			return true;
		case MenuItem.Exit:
			ngui.changeTexture(objButton[(int)cursor_pos], "dialog_button_04");
			flg_Cancel = true;
			return true;
		}
		return false;
	}
	/// <summary>
	/// Steps forward with wrap-around: from OK (1), i=1 gives Exit (2), and from Exit, 3 wraps to
	/// List (0). Returns the item unchanged if no other plate is valid.
	/// </summary>
	MenuItem	GetNextButton(MenuItem item)
	{
		for(int i=1; i<(int)MenuItem.Num; ++i)
		{
			MenuItem	n = (MenuItem)(item + i);

			if(n >= MenuItem.Num)
			{
				n = (MenuItem)((int)n - (int)MenuItem.Num);
			}

			if(validButton[(int)n])
			{
				return	n;
			}
		}
		return item;
	}
	/// <summary>
	/// Steps backward with wrap-around: from List (0), i=1 gives -1, which wraps to Exit (2).
	/// </summary>
	MenuItem	GetPrevButton(MenuItem item)
	{
		for(int i=1; i<(int)MenuItem.Num; ++i)
		{
			MenuItem n = (MenuItem)(item - i);

			if(n < 0)
			{
				n = (MenuItem)((int)n + (int)MenuItem.Num);
			}

			if(validButton[(int)n])
			{
				return n;
			}
		}
		return item;
	}

	bool UserInput()
	{
		bool	ret = false;

		// Exit is skipped, so Down alternates between List and OK: from OK the next plate is Exit,
		// which is skipped to List.
		if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
			MenuItem	next = GetNextButton(cursor_pos);
			SetCurPos(next);
			if(cursor_pos == MenuItem.Exit)
			{
				SetCurPos(GetNextButton(cursor_pos));
			}
			return false;
		}
		// Up goes from List to Exit to OK, from OK to List, and from Exit to OK and then on to
		// List, so it also only moves between List and OK.
		if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
			SetCurPos(GetPrevButton(cursor_pos));
			if(cursor_pos == MenuItem.Exit)
			{
				SetCurPos(GetPrevButton(cursor_pos));
			}
			else if(cursor_pos == MenuItem.OK)
			{
				SetCurPos(GetPrevButton(cursor_pos));
			}
			return ret;
		}
		// Left and Right only swap between OK and Exit; on the list plate the press is consumed
		// without moving.
		if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft) ||
			GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
		{
			if(cursor_pos == MenuItem.Exit)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
				SetCurPos(MenuItem.OK);
			}
			else if(cursor_pos == MenuItem.OK)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
				SetCurPos(MenuItem.Exit);
			}
			return false;
		}
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
			ret = Select_Plate();
			return ret;
		}

		// The first cancel only moves the cursor to Exit; a second cancel on Exit closes the
		// dialog as cancelled.
		if(GamePadMan.IsCancelButtonPushed(PadPort.Any))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
			if(cursor_pos == MenuItem.Exit)
			{
				flg_Cancel = true;
				return true;
			}
			else
			{
				SetCurPos(MenuItem.Exit);
				return false;
			}
		}

		// Mouse handling runs only when no pad action was taken this frame.
		if(Mouse_Input() == true)
		{
			ret = true;
		}
		return	ret;
	}
	bool	Mouse_Input()
	{
		if(Menu_MouseInput.Check_HitObject() == false)
		{
			mouse_pos = MenuItem.Invalid;
			return false;
		}

		GameObject	obj = Menu_MouseInput.GetHiTObject();

		// A click first moves the cursor to the clicked plate and then acts on it, just like
		// Confirm.
		if(Input.GetMouseButtonDown(0))
		{
			if(mouse_pos != cursor_pos)
			{
				if(objButton[0] == obj) mouse_pos = MenuItem.List;
				if(objButton[1] == obj) mouse_pos = MenuItem.OK;
				if(objButton[2] == obj) mouse_pos = MenuItem.Exit;

				SetCurPos(mouse_pos);
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
			return	Select_Plate();
		}

		// Hovering moves the cursor with one sound; if the cursor is already on the plate,
		// mouse_pos is synced silently.
		if(objButton[0] == obj) {
			if(mouse_pos == MenuItem.List) {
				return	false;
			}

			if(cursor_pos == MenuItem.List) {
				mouse_pos = cursor_pos;
				return	false;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
			mouse_pos = MenuItem.List;
			SetCurPos(mouse_pos);
			return	false;
		} else if(objButton[1] == obj) {
			if(mouse_pos == MenuItem.OK) {
				return	false;
			}

			if(cursor_pos == MenuItem.OK) {
				mouse_pos = cursor_pos;
				return	false;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
			mouse_pos = MenuItem.OK;
			SetCurPos(mouse_pos);
			return	false;
		} else if(objButton[2] == obj) {
			if(mouse_pos == MenuItem.Exit) {
				return	false;
			}

			if(cursor_pos == MenuItem.Exit) {
				mouse_pos = cursor_pos;
				return	false;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
			mouse_pos = MenuItem.Exit;
			SetCurPos(mouse_pos);
			return	false;
		}
		return	false;
	}

	void	Wakeup_Dialog_List(ListBoxKind kind) {
		listBoxKind		= kind;

		// Created as a child of this dialog, starting on the current select_idx.
		_dlg_list		= Instantiate(_dlg_list_prefab, transform) as Dialog_List;

		// リストの大きさ変更
		_dlg_list.Change_Size(300);
		_dlg_list.Set_List(_table, select_idx);

		_dlg_list.Set_Position(new Vector3(500.0f-203.0f, 90f, 0));

		Vector3	pos	= Vector3.zero;
		listBoxOptions.Clear();

		pos = new Vector3(247f, -76.25f, 0f);

		int		listBoxIndex = listBoxOptions.IndexOf(entryNum);
		if(listBoxIndex < 0) {
			listBoxIndex = 0;
		}

		GameObject[]	obj_cancel	= new GameObject[] {
			objButton[(int)MenuItem.List],
			objButton[(int)MenuItem.OK],
			null,
		};
		Menu_MouseInput.RegistCancelButton(obj_cancel, false);

		flg_Dialog_List = true;
	}

	/// <summary>
	/// Returns true while the list dialog is open, so Update skips everything else. When the list
	/// closes, its result is copied into select_idx, the plate label is refreshed, and the list
	/// object is destroyed.
	/// </summary>
	private bool	Check_Dialog_List() {

		if(flg_Dialog_List == false) {
			return	false;
		}

		if(_dlg_list.flg_Active == true) {
			// リスト実行中
			return	true;
		}
		select_idx = _dlg_list.result_num;
		UpdateButtons();

		Destroy(_dlg_list.gameObject);
		_dlg_list = null;
		flg_Dialog_List = false;

		return	false;
	}

	void Update()
	{
		// リストボックス動作中
		if(Check_Dialog_List() == true) {
			return;
		}

		switch(Seq)
		{
		case 0:		// プレイトのON
			if(Update_AlphaAnim(false) == true) {
				Seq++;
			}
			break;
		case 1:		// メインの処理
			// Also holds the input stage while a list dialog is still active.
			if(_dlg_list != null && _dlg_list.flg_Active == true) {
				break;
			}

			if(UserInput() == true)
			{
				// Resets the timer so that step 2 waits 0.25 seconds before the fade-out starts.
				delay	= 0;
				Seq++;
			}
			break;

		case 2:		// プレイトの移動後待ち
			delay += Time.deltaTime;
			if(delay > 0.25f) {
				Seq++;
			}
			break;
		case 3:		// プレイトのOFF開始
			if(Update_AlphaAnim(true) == true) {
				// Serves as the finish signal for callers; Seq then moves to 4, which no case
				// handles.
				flg_Active = false;	// Dialogのアクティブフラグを更下げる。終了フラグ
				Seq++;
			}
			break;
		case 5:
			break;

		}
		return;
	}

	public	void	Set_ButtonLabel(string text1, string text2) {
		_btn_label.text  = text1;
		_btn_label2.text = text2;
	}

}
