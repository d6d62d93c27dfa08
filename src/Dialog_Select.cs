/*
 * Provides two NGUI-based menu dialogs driven frame by frame from Update: Dialog_ScrollSelect, a
 * vertical list that shows at most five rows at once and scrolls through longer lists, and
 * Dialog_Select, a two-choice Yes/No box. Both step an integer Seq through fade-in, input, a short
 * hold, fade-out, teardown and an idle state. Each clears flg_Active at teardown, which marks its
 * outcome as final. Input comes from GamePadMan for the configured PadPort and from the mouse
 * through Menu_MouseInput and Unity's Input, and each accepted action plays a system sound through
 * Menu_SoundManager. For the list, SetPosition must come before CreateButton, which lays out every
 * object from Base_pos once.
 */
using UnityEngine;


//--------------------------
//  システム用Yes/Noダイアログ
//--------------------------/

public class Dialog_ScrollSelect : MonoBehaviour {

	/// <summary>
	/// Number of rows built and shown at once. Longer lists scroll through these rows, and the
	/// page-jump wrap checks use twice this value, 10.
	/// </summary>
	private const int	 REGISTER_MAX = 5;
	public bool			flg_Active;				// ダイアログを使用しているかのフラグ
	public bool			flg_Cancel;				// キャンセルボタンが押されたかのフラグ
	/// <summary>
	/// One object per visible row, at most REGISTER_MAX. Row i shows button_list[i + scroll_num],
	/// so the objects are reused while only their labels change.
	/// </summary>
	private GameObject[]		Obj_Button;			// 下地プレーン
	private GameObject	Obj_Frame;				// フレーム画像
	private GameObject	Obj_Curosr_up;			// ▲
	private GameObject	Obj_Curosr_down;		// ▼
	private int			button_max;				// まとめて登録ボタン数
	/// <summary>
	/// Index into button_list of the highlighted item, not a row index; the highlighted row is
	/// Active_Cursor - scroll_num.
	/// </summary>
	private int			Active_Cursor;			// 外部から初期設定させるためのカーソル
	/// <summary>
	/// Row under the mouse in the last frame, or -1 when none is, so hovering plays the cursor
	/// sound once per row entered.
	/// </summary>
	private int			mouse_pos;				// マウスカーソルの位置
	/// <summary>
	/// Index of the item on the top row, moved so that the highlighted item stays among the visible
	/// rows.
	/// </summary>
	private int			scroll_num;				// 上に表示される分のボタン数
	/// <summary>
	/// Offset of the bobbing arrows, grown by ScrollCursor_Shift and wrapped back to 0 after
	/// passing 4.
	/// </summary>
	private float		move_time;				// アイコン移動速度
	private string[]	button_list;			// 受け取ったボタンの名称リスト
	private Vector3		Base_pos;				// 基準となる座標
	private Vector3		Curosr_up_pos;			// ▲の初期座標
	private Vector3		Curosr_down_pos;		// ▼の初期座標
	/// <summary>
	/// Cursor passed to Set_CurosrPos; every cancel path writes it back to result.
	/// </summary>
	private int			regist;					// キャンセル時記憶の引き出し
	/// <summary>
	/// On confirm this is set to Active_Cursor, the zero-based index into the names passed to
	/// CreateButton; on cancel it is set to regist.
	/// </summary>
	public  int			result;					// 1から始まる番号
	private PadPort		padPort = PadPort.Any;

	GameObject			prefab;					// 列単位のプレハブ
	GameObject			frame_prefab;			// 枠のプレハブ
	Button_ScrollSelect	button_scrollselect;	// プレハブ用

	void Awake(){
		// Loaded in Awake so both prefabs are ready before CreateButton instantiates them.
		prefab			= (GameObject)Resources.Load("Interface/Prefab/Button_ScrollSelect", typeof(GameObject));
		frame_prefab	= (GameObject)Resources.Load("Interface/Prefab/List_Frame", typeof(GameObject));
	}

	// Use this for initialization
	void Start () {
		// Start runs before the first Update, so result reads 0 until a confirm or cancel sets it.
		result		= 0;
		move_time	= 0.0f;
		flg_Active	= true;
	}

//--------------
//  UI別対応
//--------------/
	public void SetPadPort(PadPort pad)
	{ padPort = pad;}

//--------------
//  初期化処理
//--------------/
	public void CreateButton(string[] str, int wight = 200)
	{
		// The names are copied, so later changes to str do not affect the labels. button_max
		// starts as the item count and is capped to REGISTER_MAX below when the list must scroll.
		button_max = str.Length;
		button_list = new string[str.Length];
		str.CopyTo(button_list, 0);

		Vector3	_pos = Base_pos;
		GameObject UI_Root = null;

		// 1ページに収まる座標確保
		if(button_max > REGISTER_MAX)
		{
			// Lists longer than REGISTER_MAX get arrows and a frame, parented under the object
			// named UI_Root_Dialog. Shorter lists get neither, and the frame step is skipped
			// because UI_Root stays null.
			Ngui_Lib	ngui = Menu_ResourceManager.Get_Ngui();

			// ルートを取得
			UI_Root = GameObject.Find("UI_Root_Dialog");

			Obj_Curosr_up	= new GameObject();
			Obj_Curosr_down	= new GameObject();

			// The up arrow sits four steps of 49 above Base_pos, above the top row at +160: with
			// Base_pos.y = 0 it lands at 196, and the down arrow at -34, below the bottom row at
			// 0. Any width other than 200 shifts both 35 to the right.
			_pos.y	+= 4 * 49.0f;
			if(wight != 200)
			{
				_pos.x += 35.0f;
			}
			Curosr_up_pos = _pos;

			ngui.create_sprite(Obj_Curosr_up,
								"Obj_Curosr_up",
								"cursor_up",
								Curosr_up_pos,
								15,
								Ngui_Lib.POS.CC_DIALOG);
			Obj_Curosr_up.transform.parent = UI_Root.transform;
			Obj_Curosr_up.transform.localScale	= Vector3.one;
	
			_pos = Base_pos;
			_pos.y	-= 34.0f;
			if(wight != 200)
			{
				_pos.x += 35.0f;
			}
			Curosr_down_pos = _pos;

			ngui.create_sprite(Obj_Curosr_down,
								"Obj_Curosr_down",
								"cursor_down",
								Curosr_down_pos,
								15,
								Ngui_Lib.POS.CC_DIALOG);
			Obj_Curosr_down.transform.parent = UI_Root.transform;
			Obj_Curosr_down.transform.localScale	= Vector3.one;

			// From here on button_max is the visible row count; button_list.Length keeps the full
			// count.
			button_max = REGISTER_MAX;

			// Reset so the row loop starts from Base_pos rather than from the arrow position.
			_pos = Base_pos;
		}

		// 所属するオブジェクトを作成
		Obj_Button = new GameObject[button_max];

		// ボタン作成
		for(int i = 0; i < button_max; i++)
		{
			Obj_Button[i] = Instantiate(prefab);

			button_scrollselect = Obj_Button[i].GetComponent<Button_ScrollSelect>();
			// The first label comes from str[i]; the ChangeState call at the end relabels from
			// button_list with scroll_num applied.
			button_scrollselect.SetLabel(str[i]);
			button_scrollselect.SetWidthSize(wight);

			if(wight == 270) _pos.x = Base_pos.x + 35;

			// Rows are laid out bottom-up in steps of 40: with five rows, row 0 is at Base_pos.y +
			// 160 and row 4 at Base_pos.y. Only a width of exactly 270 shifts the rows right by
			// 35.
			_pos.y = Base_pos.y + (40 * ((button_max - 1) - i));

			button_scrollselect.SetPosition(_pos);
		}

		// 枠を入力
		if(UI_Root != null)
		{
			Obj_Frame = Instantiate(	frame_prefab,
										UI_Root.transform,
										false);

			Vector3 frame_pos = new Vector3(0,0,0);
			UIWidget wd = Obj_Frame.GetComponent<UIWidget>();
			wd.width	= wight + 16;
			// The frame is 16 wider and taller than the rows, e.g. 216 by 216 for five rows of
			// width 200. Its y is the midpoint of the row span, Base_pos.y + 80 for five rows.
			wd.height	= (button_max * 40) + 16;
			wd.depth	= 13;

			frame_pos = Base_pos;
			frame_pos.y = Base_pos.y + ((button_max - 1) * 20);
			if(wight == 270)
				frame_pos.x = Base_pos.x + 35;
			Obj_Frame.transform.localPosition = frame_pos;
		}

		// Applies the highlight and labels for the current Active_Cursor and scroll_num, so an
		// earlier Set_CurosrPos call shows up here.
		ChangeState();
	}


	//--------------
	//  幅長の変更
	//--------------/
	public void Set_WidthSize(int w)
	{
		// Only widths change; the positions keep the offsets chosen from the width given to
		// CreateButton.
		for(int i = 0; i < button_max; i++)
		{
			button_scrollselect = Obj_Button[i].GetComponent<Button_ScrollSelect>();
			button_scrollselect.SetWidthSize(w);
		}

		if(Obj_Frame != null)
		{
			UIWidget wd = Obj_Frame.GetComponent<UIWidget>();
			wd.width = w + 16;
		}
	}

	// ウィンドウの座標変更用
	public void SetPosition(Vector3 pos) {
		Base_pos = pos;
	}

	// カーソル初期位置変更用
	public void Set_CurosrPos(int cursor) {
		// Places the cursor on the bottom row when it lies past the first page. Cursor 7 gives
		// scroll_num 3, showing items 3 to 7 with row 4 lit; cursor 2 gives scroll_num 0 and row 2
		// lit.
		Active_Cursor = cursor;
		regist = Active_Cursor;

		// 絶対値（スクロールに流れる数）を減算
		scroll_num	= Active_Cursor - REGISTER_MAX + 1;
		if(scroll_num < 0) scroll_num = 0;

		// カーソルが出力している位置のテクスチャを変更
		ChangeState();
	}

	//--------------
	//  ボタンの状態変更
	//--------------/
	private void ChangeState()
	{
		// Converts the item index to a row. Only that row is switched on, and ChangeLabel then
		// refreshes every label.
		int set_cursor = Active_Cursor - scroll_num;

		for(int i = 0; i < button_max; i++)
		{
			if(Obj_Button[i] == null) continue;

			button_scrollselect = Obj_Button[i].GetComponent<Button_ScrollSelect>();

			if(i == set_cursor)
			{
				button_scrollselect.ChangeState(true);
			}
			else
			{
				button_scrollselect.ChangeState(false);
			}
		}

		ChangeLabel();
	}

	//-------------------------
	//  選択したボタンに処理をまわす
	//-------------------------
	private void UpdateButton()
	{
		// Presses the highlighted row through OnButton, then records the item index, not the row
		// index, in result.
		int cursor = Active_Cursor - scroll_num;

		if(Obj_Button[cursor] == null) return;

		button_scrollselect = Obj_Button[cursor].GetComponent<Button_ScrollSelect>();

		button_scrollselect.OnButton();

		result = Active_Cursor;
	}

	//----------------------
	//  ボタンの名称を変更する
	//----------------------
	private void ChangeLabel()
	{
		for(int i = 0; i < button_max; i++)
		{
			// A missing row stops relabelling for it and every row after it, whereas ChangeState
			// skips only that row.
			if(Obj_Button[i] == null) return;

			button_scrollselect = Obj_Button[i].GetComponent<Button_ScrollSelect>();
			// Row i shows item i + scroll_num; with scroll_num 3 the five rows show items 3 to 7.
			button_scrollselect.SetLabel(button_list[i + scroll_num]);
		}
	}
//------------------------
//  ユーザーインプット
//-------------------------/
	private bool UserInput()
	{
		// 10個スクロール
		if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp )
		&& GamePadMan.GetButton		   (padPort, ButtonAct.NextPage))
		{
			// SE
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			// Holding NextPage with up moves ten items back. A landing at -1 to -9 clamps to 0,
			// and only a jump from item 0 itself, landing at -10, wraps to the last item.
			// scroll_num then puts the cursor on the bottom row, or is 0 on the first page.
			Active_Cursor -= 10;

			if(Active_Cursor < 0 && 
			   Active_Cursor > -(REGISTER_MAX * 2)) Active_Cursor = 0;

			if(Active_Cursor < -(REGISTER_MAX * 2 - 1)) Active_Cursor = button_list.Length-1;

			scroll_num	= Active_Cursor - REGISTER_MAX + 1;

			if(scroll_num < 0) scroll_num = 0;

			ChangeState();

			// Movement returns false so Update stays in the input state; only confirm, cancel and
			// mouse results return true.
			return false;
		}
		else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)
			 && GamePadMan.GetButton		 (padPort, ButtonAct.NextPage))
		{
			// SE
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			// Mirror of the backward jump: with 12 items, 5 + 10 = 15 clamps to 11, and only a
			// jump from the last item, 11 + 10 = 21, reaches the bound of 21 and wraps to 0.
			Active_Cursor += 10;

			if(Active_Cursor > button_list.Length-1 &&
			   Active_Cursor < button_list.Length + (REGISTER_MAX * 2) - 1) Active_Cursor = button_list.Length-1;

			if(Active_Cursor >= button_list.Length + (REGISTER_MAX * 2) - 1) Active_Cursor = 0;

			scroll_num	= Active_Cursor - REGISTER_MAX + 1;

			if(scroll_num < 0) scroll_num = 0;

			ChangeState();

			return false;
		}
		// カーソルを上に移動させる処理
		else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp ))
		{
			// 条件外の文字数なら即終了
			if(button_max == 1) return false;

			// SE
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			// The view scrolls only when the cursor moves above the top row. Going above item 0
			// wraps to the last item with the last page shown, e.g. cursor 7 and scroll_num 3 for
			// 8 items. A one-item list ignores the key.
			Active_Cursor--;

			// 絶対値（スクロールに流れる数）を減算
			if(Active_Cursor < scroll_num)	scroll_num--;

			//カーソル補正・最終行の計算
			if(Active_Cursor < 0)
			{
				Active_Cursor = (button_list.Length-1);
				scroll_num	  = (button_list.Length-1) - REGISTER_MAX + 1;
				if(scroll_num < 0) scroll_num = 0;
			}

			// カーソルが出力している位置のテクスチャを変更
			ChangeState();

			return false;
		}
		// カーソルを下に移動させる処理
		else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown))
		{
			// 条件外の文字数なら即終了
			if(button_max == 1) return false;

			// SE
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			// The view scrolls when the cursor passes below row 4 + scroll_num; past the last item
			// it wraps to item 0 and the first page.
			Active_Cursor++;

			// 絶対値（スクロールに流れる数）を増加
			if(Active_Cursor > (REGISTER_MAX-1) + scroll_num)	scroll_num++;

			//カーソル補正・先頭行の計算
			if(Active_Cursor > (button_list.Length-1))
			{
				Active_Cursor		= 0;
				scroll_num	= 0;
			}

			// カーソルが出力している位置のテクスチャを変更
			ChangeState();

			return false;
		}
		else if(GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
		{
			// SE
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

			// カーソルが出力している位置のテクスチャを変更
			UpdateButton();

			return true;
		}
		else if(GamePadMan.IsCancelButtonPushed(padPort))
		{
			// SE
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

			// result returns to the starting cursor, and flg_Cancel makes Update skip the hold and
			// fade out at once.
			flg_Cancel = true;
			result = regist;

			return true;
		}
		// マウス操作
		else if(Mouse_Input())
		{
			// Reached only when no pad action fired this frame; true means a mouse confirm or
			// cancel.
			return true;
		}
		
		return false;
	}
	
	//--------------
	//  スクロールカーソル移動
	//--------------/
	private void ScrollCursor_Shift()
	{
		// The arrows stay still during fade-in and move only for lists that got arrows in
		// CreateButton.
		if(Seq == 0) return;
		if(Obj_Curosr_up   == null &&
		   Obj_Curosr_down == null) return;

		// At 8 units per second move_time reaches 4 in half a second and resets, so the up arrow
		// drifts up and the down arrow drifts down by up to 4, then snap back.
		move_time += (Time.deltaTime * 8.0f);

		Vector3 pos = Curosr_up_pos;
		pos.y		+= move_time;
		Obj_Curosr_up.transform.localPosition = pos;

		pos			 = Curosr_down_pos;
		pos.y		-= move_time;
		Obj_Curosr_down.transform.localPosition = pos;

		Obj_Curosr_up.SetActive(true);
		Obj_Curosr_down.SetActive(true);

		// Each arrow hides at its end of the list: up on the first page, down when scroll_num
		// equals button_list.Length - REGISTER_MAX, e.g. 3 for 8 items.
		if(scroll_num == 0)
			Obj_Curosr_up.SetActive(false);

		if(scroll_num == button_list.Length-REGISTER_MAX)
			Obj_Curosr_down.SetActive(false);

		if(move_time > 4.0f)
			move_time = 0.0f;
	}

	//-------------------
	//  スクロールホイール
	//-------------------/
	private void ScrollWheel()
	{
		// Called only while the mouse is over a row, and ignored for lists under five items. A new
		// scroll_num below 0 wraps to the last page; one beyond it wraps to 0.
		if(button_max < REGISTER_MAX) return;

		int bf_num = scroll_num;
		
		// マウスホイールでスクロール
		scroll_num = Menu_MouseInput.Input_ScrollWheel(scroll_num);
		
		if(scroll_num == bf_num) return;

		if(scroll_num < 0)
			scroll_num = button_list.Length-REGISTER_MAX;

		if(scroll_num > button_list.Length-REGISTER_MAX)
			scroll_num = 0;

		// Shifts the cursor by the same amount as the view so the highlight keeps its row. With 8
		// items, scroll_num 3 and cursor 6 on row 3, a wrap to scroll_num 0 gives cursor 3.
		Active_Cursor = Active_Cursor - bf_num;
		Active_Cursor = Active_Cursor + scroll_num;
		ChangeState();
	}

	//--------------
	//  マウス処理
	//--------------/
	private bool Mouse_Input()
	{
		// 何かしらのオブジェクトが当たっているか？
		if(Menu_MouseInput.Input_Return() || Input.GetMouseButtonDown(1))	// 右クリック
		{
			// A right click, or Menu_MouseInput.Input_Return, cancels exactly like the pad cancel
			// button.
			flg_Cancel = true;
			result	   = regist;

			return true;
		}

		// Counts rows not under the pointer. When it reaches button_max no row is hovered,
		// mouse_pos becomes -1, and entering a row plays the cursor sound again.
		int no_challenge_cnt = 0;

		for(int i = 0; i < button_max; i++)
		{
			button_scrollselect = Obj_Button[i].GetComponent<Button_ScrollSelect>();

			if(button_scrollselect.InputMouse())
			{
				ScrollWheel();

				if(Input.GetMouseButtonDown(0))
				{
					// SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

					// A click first moves the highlight to the clicked row if needed, then
					// confirms it.
					if(Active_Cursor != i + scroll_num)
					{
						mouse_pos		= i;
						Active_Cursor	= mouse_pos + scroll_num;
						ChangeState();
					}

					UpdateButton();
					return true;
				}
				else if(mouse_pos != i)
				{
					// Entering the row that already holds the highlight only records it. Entering
					// another row moves the highlight and plays the sound once, since mouse_pos
					// now equals i.
					if(Active_Cursor == i + scroll_num)
					{
						mouse_pos		= Active_Cursor - scroll_num;
					}
					else
					{
						// SE
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
	
						mouse_pos		= i;
						Active_Cursor	= mouse_pos + scroll_num;
						
						ChangeState();
					}
				}
			}
			else
			{
				no_challenge_cnt++;
			}
		}

		// 範囲外
		if(no_challenge_cnt >= button_max)
		{
			mouse_pos = -1;
		}


		// Clicks on rows returned above, so a left click reaching this point fell outside every
		// row and cancels.
		if(Input.GetMouseButtonDown(0))
		{
			flg_Cancel = true;
			result	   = regist;
			return true;
		}

		return false;
	}
	
	//--------------
	//  処理の振り分け
	//--------------/
	private int Seq;
	/// <summary>
	/// delay is the fade alpha in Seq 0 and 3 and a countdown in Seq 2.
	/// </summary>
	private float	delay;

	void Update () {

		ScrollCursor_Shift();

		switch(Seq)
		{
			// フェードイン
			case 0: 	
						// Fades the rows and frame in at 10 per second, about 0.1 s, then clamps
						// alpha at 1 and accepts input.
						delay += Time.deltaTime * 10;

						for(int i = 0; i < button_max; i++)
						{
							button_scrollselect = Obj_Button[i].GetComponent<Button_ScrollSelect>();
							button_scrollselect.Update_AlphaAnim(delay);
						}

						Update_AlphaAnim(delay);
						if(delay > 1.0f)
						{
							delay		= 1.0f;
							Seq++;
						}
						break;

			// ユーザー入力受け付け処理
			case 1:	
						if(UserInput() == true) 
						{
							Seq++;
						}
						break;

			// その他の処理
			case 2:
						// After a confirm, delay counts down from 1 at 2.5 per second, a hold of
						// about 0.4 s, then resets to 1 to start the fade-out. A cancel skips the
						// hold with delay already at 1.
						if(flg_Cancel == true){
							Seq++;
						}else{
							delay -= Time.deltaTime * 2.5f;
							if(delay < 0.0f)
							{
								delay = 1.0f;
								Seq ++;
							}
						}
						break;

			// フェードアウト
			case 3: 	
						// The fade-out also runs at 10 per second; once alpha drops below 0 the
						// objects are destroyed on the next frame.
						delay -= Time.deltaTime * 10;

						for(int i = 0; i < button_max; i++)
						{
							button_scrollselect = Obj_Button[i].GetComponent<Button_ScrollSelect>();
							button_scrollselect.Update_AlphaAnim(delay);
						}

						Update_AlphaAnim(delay);
						if(delay < 0.0f)
						{
							delay		= 0.0f;
							Seq++;
						}
						break;
						
			case 4:		for(int i = 0; i < button_max; i++)
						{
							// Teardown destroys every row, arrow and frame this object created.
							// flg_Active false then marks result and flg_Cancel as final, and Seq
							// 5 idles.
							Destroy(Obj_Button[i]);
						}

						Destroy(Obj_Curosr_up);
						Destroy(Obj_Curosr_down);
						Destroy(Obj_Frame);

						flg_Active = false;
						Seq ++;
						break;
						
			case 5:		break;
		}
	}

	private void Update_AlphaAnim(float alpha)
	{
		// Short lists have no frame, so only their rows fade.
		if(Obj_Frame != null)
			Ngui_Lib.change_color_alpha(Obj_Frame,	alpha);
	}
}

// ダイアログクラス
public class Dialog_Select : MonoBehaviour {

	/// <summary>
	/// Outcome for _GetResult; Selecting is returned until the dialog finishes.
	/// </summary>
	public enum Result{
		Selecting		= 0,	// 選択中
		No,						// YesではなくNO
		Yes,					// YES
	};

	/// <summary>
	/// Highlighted button: No maps to Obj_Button_Cancel and Yes to Obj_Button_OK.
	/// </summary>
	public enum MenuItem {
		No = 0,
		Yes = 1,
	};

	/// <summary>
	/// Set in Awake to the most recently woken instance, so a second dialog replaces the first
	/// here.
	/// </summary>
	public static Dialog_Select inst;

	public bool				flg_Active;				// ダイアログを使用しているかのフラグ

	//--------------
	//  現在の選択肢
	//--------------/
	private MenuItem	curPos;
	/// <summary>
	/// When true, Seq 4 keeps the child objects so Init can run the dialog again.
	/// </summary>
	public bool			flg_NotDestroy;

	private Ngui_Lib	ngui;
	private GameObject	Obj_Base_Plane;		// 下地プレーン
	private GameObject	Obj_Button_Ok;		// フレームオブジェクト
	private GameObject	Obj_Button_Cancel;	// フレームオブジェクト
	private GameObject	Obj_Label;			// ポヨーンオブジェクト
	private GameObject	Obj_Label_Ok;		// ポヨーンオブジェクト
	private GameObject	Obj_Label_Cancel;	// ポヨーンオブジェクト
	private GameObject	objBG				// フレームオブジェクト
	;
	private float		Plane_alpha = 0;
	/// <summary>
	/// True while the mouse last hovered OK, so the cursor sound plays once per move between the
	/// buttons.
	/// </summary>
	private bool		flg_mouse_result;

	private PadPort		padPort = PadPort.Any;				// For GamePadMan

	void Awake(){
		// Children are found by name under BasePlane. The buttons get box colliders so
		// Menu_MouseInput can report them as hit objects. The cursor starts on No, and the height
		// starts at 254.
		inst = this;

		ngui = Menu_ResourceManager.Get_Ngui();

		Obj_Base_Plane		= transform.Find("BasePlane").gameObject;

		Obj_Button_Ok		= Obj_Base_Plane.transform.Find("Button_OK").gameObject;
		Ngui_Lib.AddBoxCollider(Obj_Button_Ok, -30);
		Obj_Label_Ok	= Obj_Button_Ok.transform.Find("Label_OK").gameObject;

		Obj_Button_Cancel	= Obj_Base_Plane.transform.Find("Button_Cancel").gameObject;
		Ngui_Lib.AddBoxCollider(Obj_Button_Cancel, -30);
		Obj_Label_Cancel	= Obj_Button_Cancel.transform.Find("Label_Cancel").gameObject;

		Obj_Label		= Obj_Base_Plane.transform.Find("Label").gameObject;
		objBG			= Obj_Base_Plane.transform.Find("Dlg_Bg").gameObject;

		flg_Active  = true;

		SetCurPos(MenuItem.No);
		SetHeight(0x00fe);
	}

	//-------------
	//  初期化処理
	//-------------/
	void Start()
	{
		// The plane starts at alpha 0; Seq 0 in Update fades it in.
		Ngui_Lib.change_color_alpha(Obj_Base_Plane,	Plane_alpha);
	}
	
	//-------------
	//  初期化処理
	//-------------/
	public void Init()
	{
		// Restarts the state machine from the fade-in for a dialog kept alive by flg_NotDestroy,
		// with the cursor back on No.
		Seq			= 0;
		flg_Active  = true;
		SetCurPos(MenuItem.No);

		Plane_alpha = 0;
		Ngui_Lib.change_color_alpha(Obj_Base_Plane,	Plane_alpha);
	}

	public void SetHeight(int h = 254)
	{
		UIWidget size = Obj_Base_Plane.GetComponent<UIWidget>();
		size.height = h;
		const float plus = 30;
		// n rises linearly from 0 at h = 254 to 30 at h = 512, so posY is -127 + 57 + 0 = -70 at
		// 254 and -256 + 57 + 30 = -169 at 512. -h / 2 is integer division, so odd heights round
		// toward zero.
		float n = plus * (1f - ((512 - h) / (512f-254)));
		float posY = -h / 2 + 57 + n;
		Obj_Button_Cancel.transform.localPosition = new Vector3(Obj_Button_Cancel.transform.localPosition.x, posY);
		Obj_Button_Ok.transform.localPosition = new Vector3(Obj_Button_Ok.transform.localPosition.x, posY);

		size = Obj_Label.GetComponent<UIWidget>();
		// The text area is 104 shorter than the plane. The background scales from 420 at h = 254,
		// giving 846 at h = 512 after truncation.
		size.height = h - 104;

		size = objBG.GetComponent<UIWidget>();
		size.height = (int)(420 * ((float)h / (float)254));
	} 

//--------------
//  結果 TRUE   ... YES
//      FALSE	... NO
//--------------/
	public bool GetResult()	{ return curPos == MenuItem.Yes;}

//-----------------------
//  新型ダイアログでの結果
//-----------------------/
	public Result _GetResult()
	{
		// While flg_Active is true the choice is not final; after teardown the highlighted item
		// decides Yes or No.
		if(flg_Active == true) return Result.Selecting;

		if(curPos == MenuItem.Yes)
			return Result.Yes;
		else
			return Result.No;
	}

//--------------
//  UI別対応
//--------------/
	public void SetPadPort(PadPort pad)
	{ padPort = pad;}

//--------------
//  表示文言変更
//--------------/
	public void Set_Label(string text)
	{
		UILabel label = Obj_Label.GetComponent<UILabel>();
		label.text = text;
	}

	//--------------
	//  フォントサイズ変更
	//--------------/
	public void Set_FontSize(int size = 20)
	{
		UILabel label = Obj_Label.GetComponent<UILabel>();
		label.fontSize = size;
	}
	//--------------
	//  スプライトスケール変更
	//--------------/
	public void Set_SpriteScale(int num = 483)
	{
	}
	//--------------
	//  ラベルスケール変更
	//--------------/
	public void Set_LabelScale(int width = 440)
	{
		// The width is set through UILabel's UIWidget base type.
		UIWidget widget = Obj_Label.GetComponent<UILabel>();
		widget.width  = width;
	}

	//--------------
	//  ボタン表記変更
	//--------------/
	public void Set_ButtonLabel(string okText, string cancelText)
	{
		UILabel label = Obj_Label_Ok.GetComponent<UILabel>();
		label.text = okText;

		label = Obj_Label_Cancel.GetComponent<UILabel>();
		label.text = cancelText;
	}

	//--------------
	//  要素削除
	//--------------/
	public void DeleteElement()
	{
		// Destroys the children but not this component, so flg_Active and the result stay readable
		// afterwards.
		Destroy(Obj_Base_Plane);
		Destroy(Obj_Button_Ok);
		Destroy(Obj_Button_Cancel);
		Destroy(Obj_Label);

		Destroy(Obj_Label_Ok);
		Destroy(Obj_Label_Cancel);
	}

	//--------------
	//  ボタンの状態変更
	//--------------/
	private void ChangeState()
	{
		// The highlighted button gets dialog_button_02 and the other gets dialog_button_01;
		// UserInput switches the pressed one to dialog_button_04.
		if(curPos == MenuItem.No)
		{
			ngui.changeTexture(Obj_Button_Ok		,"dialog_button_01");
			ngui.changeTexture(Obj_Button_Cancel	,"dialog_button_02");
		}
		else
		{
			ngui.changeTexture(Obj_Button_Ok,"dialog_button_02");
			ngui.changeTexture(Obj_Button_Cancel,"dialog_button_01");
		}
	}

	//--------------
	//  アルファ値処理
	//--------------/
	private bool Update_AlphaAnim(bool flg)
	{
		// The fade-in adds 0.1 per frame and ends after about ten frames. The fade-out multiplies
		// by 0.8 per frame and ends on frame 18, when 0.8^18 ≈ 0.018 drops below 0.02, then snaps
		// to 0. Both fades count frames, not Time.deltaTime.
		bool End_flg = false;

		if(flg == false)
		{
			Plane_alpha += 0.1f;
			if(Plane_alpha > 1.0f)
			{
				End_flg = true;
				Plane_alpha = 1.0f;
			}
		}
		else
		{
			Plane_alpha *= 0.8f;
			if(Plane_alpha < 0.02f)
			{
				End_flg = true;
				Plane_alpha = 0.0f;
			}
		}

		Ngui_Lib.change_color_alpha(Obj_Base_Plane,	Plane_alpha);

		return End_flg;
	}

//-----------------------------
//  現在のカーソル位置を変更する
//-----------------------------
	private void SetCurPos(MenuItem cur_pos)
	{
		// Every cursor change goes through here, so the textures always match curPos.
		curPos = cur_pos;
		ChangeState();
	}

//------------------------
//  ユーザーインプット
//-------------------------/
	private bool UserInput()
	{
		if(GamePadMan.GetButtonDown(padPort, ButtonAct.CursorLeft ) ||
		   GamePadMan.GetButtonDown(padPort, ButtonAct.CursorRight)	)
		{
			// SE
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			// Left and right both toggle between the two choices.
			if(curPos == MenuItem.Yes)	SetCurPos(MenuItem.No);
			else				   		SetCurPos(MenuItem.Yes);

			return false;
		}
		else if(GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
		{
			// SE
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

			// Confirm keeps the current choice and shows the pressed texture; Update then holds
			// 0.25 s before fading.
			if(curPos == MenuItem.No)	ngui.changeTexture(Obj_Button_Cancel,	"dialog_button_04");
			else				   		ngui.changeTexture(Obj_Button_Ok,		"dialog_button_04");

			return true;
		}
		else if(GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel) ||
				Input.GetMouseButtonDown(1))
		{
			// SE
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

			// Cancel on Yes only moves the cursor to No. A cancel on No closes the dialog with No.
			if(curPos == MenuItem.Yes){
				SetCurPos(MenuItem.No);
				return false;
			}

			ngui.changeTexture(Obj_Button_Cancel,	"dialog_button_04");

			return true;
		}

		// The mouse is checked only when no pad or right-click action fired. Hovering moves the
		// highlight, and a left click selects the hovered button and closes the dialog.
		if (Menu_MouseInput.Check_HitObject())
		{
			if(Obj_Button_Ok == Menu_MouseInput.GetHiTObject()) 
			{
				if(Input.GetMouseButtonDown(0))
				{
					// SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

					SetCurPos(MenuItem.Yes);
					ngui.changeTexture(Obj_Button_Ok, "dialog_button_04");
					return true;
				}
				else if(!flg_mouse_result)
				{
					// SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

					flg_mouse_result = true;
					SetCurPos(MenuItem.Yes);
				}
			}

			if(Obj_Button_Cancel == Menu_MouseInput.GetHiTObject())
			{
				if(Input.GetMouseButtonDown(0))
				{
					// SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

					SetCurPos(MenuItem.No);
					ngui.changeTexture(Obj_Button_Cancel, "dialog_button_04");
					return true;
				}
				else if(flg_mouse_result)
				{
					// SE
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

					flg_mouse_result = false;
					SetCurPos(MenuItem.No);
				}
			}
		}

		return false;
	}
	
	//--------------
	//  処理の振り分け
	//--------------/
	private int Seq=0;
	private float	delay = 0;

	void Update () {

		switch(Seq)
		{
			// フェードイン
			case 0: 	if(Update_AlphaAnim(false))
						{
							Seq++;
						}
						break;
			// ユーザー入力受け付け処理
			case 1:	
						if(UserInput() == true) 
						{
							delay = 0;
							Seq++;
						}
						break;
			// その他の処理
			case 2:
						// Holds 0.25 s after a choice so the pressed texture shows before the
						// fade-out.
						delay += Time.deltaTime;
						if(delay > 0.25f)
						{
							Seq ++;
						}
						break;
			// フェードアウト
			case 3: 	if(Update_AlphaAnim(true))
						{
							Seq++;
						}
						break;
			// flg_Active false is what _GetResult waits for; Seq 5 idles until Init resets Seq.
			case 4:		if(!flg_NotDestroy)
							DeleteElement();
						flg_Active = false;
						Seq ++;
						break;
			case 5:		break;
		}
	}
}
