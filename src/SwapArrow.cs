/*
 * Lets the player pick two plates in a vertical list, by gamepad or mouse, and shows the pair with
 * rectangles and a connecting arrow. SelectCursor moves over PLATE_MAX plates whose positions and
 * hit objects are copied in through SetPlatePosition or SetPlatePosition_BattleRoyal. The first
 * confirm stores SelectPlate1, and the second stores SelectPlate2 and sets flg_Exit. Update then
 * clears flg_Active so the owner can read the two indices and flg_Cancel. Draw_Cursor rebuilds the
 * visuals from SelectCursor and the two picks, and Update_List tells the owning menu which entry
 * the cursor is on. ResetMode starts a new selection.
 */
using UnityEngine;
using Rewired;


public class SwapArrow : MonoBehaviour
{
//-- メンバ域--------------//
	public bool flg_Active;
	public bool flg_Cancel;
	/// <summary>
	/// This defaults to Any; SetPadPort limits input to one pad.
	/// </summary>
	PadPort				padPort = PadPort.Any;

	GameObject Obj_ArrowTop;
	GameObject Obj_ArrowCenter;
	GameObject Obj_ArrowBottom;
	GameObject Obj_RectTop;
	GameObject Obj_RectBottom;
	Vector3[] Plate_Position;
	GameObject[] Obj_Hit;

	public int SelectCursor;
	private int mouse_pos;
	/// <summary>
	/// A value of -1 means no plate is picked. Draw_Cursor chooses its layout from which of the two
	/// picks are -1.
	/// </summary>
	public int SelectPlate1 = -1;
	public int SelectPlate2 = -1;
	/// <summary>
	/// The cursor always wraps within 0 to PLATE_MAX-1.
	/// </summary>
	int PLATE_MAX = 64;
	bool flg_SelectRect;
	Menu_Tournament	script_Menu_Tournament;
	Menu_OpenLeague_Setting	script_Menu_OpenLeague_Setting;
	Generate_Tournament	script_Generate_Tournament;
	Dialog_BR_Setting	script_Dialog_BR_Setting;
	Menu_BattleRoyalSetting	script_Menu_BattleRoyalSetting;
	public bool flg_Menu_BattleRoyal;
	bool flg_Exit;
//-- メンバ関数------------//
	//　初期化系
	void Awake()
	{
		//　フラグ系リセット
		flg_Active = true;
		
		//　相対ゲームオブジェクト取得
		Obj_ArrowTop = this.transform.Find ("Arrow_Top").gameObject;
		Obj_ArrowCenter	 = this.transform.Find ("Arrow_Center").gameObject;
		Obj_ArrowBottom = this.transform.Find ("Arrow_Bottom").gameObject;
		
		Obj_RectTop = this.transform.Find ("Rect_Top").gameObject;
		Obj_RectBottom = this.transform.Find ("Rect_Bottom").gameObject;

		//　初期化
		SelectPlate1 = -1;
		SelectPlate2 = -1;
		
		PLATE_MAX = 64;
		// A block count of 1, 2 or 4 gives 64, 32 or 16 plates, and any other count keeps 64.
		// SetPlatePosition later overwrites this value.
		switch(LeagueController.OpenLeague_Data.Block_Num)
		{
		case 1:
			PLATE_MAX	= 64;
			break;
		case 2:
			PLATE_MAX	= 32;
			break;
		case 4:
			PLATE_MAX	= 16;
			break;
		}


		// The array is sized for 64, the largest count Awake sets.
		Plate_Position = new Vector3[64];
	}

	//　開始時に取得
	void Start () {
		GameObject scene_manager;
		scene_manager = GameObject.Find("Scene_Manager");
		// No owner script is looked up in this mode, because Update_List goes to
		// Generate_Tournament.inst instead.
		if(Org_GlobalParam.isPlayOrg)
		{
			
		}
		else if(flg_Menu_BattleRoyal)
		{
			scene_manager = GameObject.Find("Dialog_BR_Setting");
			script_Dialog_BR_Setting	= scene_manager.GetComponent<Dialog_BR_Setting>();
			// Arrows get depth 12 and rectangles depth 11, so in NGUI the arrows draw above the
			// rectangles.
			Change_Depth(Obj_ArrowTop,12);
			Change_Depth(Obj_ArrowCenter,12);
			Change_Depth(Obj_ArrowBottom,12);
			Change_Depth(Obj_RectTop,11);
			Change_Depth(Obj_RectBottom,11);
			Draw_Cursor ();
			// Battle royal starts with the plate under the cursor already picked, so the next
			// confirm or click completes the pair.
			SelectPlate1 = SelectCursor;
			SelectPlate2 = -1;
		}
		else
		{
			script_Menu_Tournament	= scene_manager.GetComponent<Menu_Tournament>();
			// The scene manager holds either Menu_Tournament or Menu_OpenLeague_Setting; either
			// way, Update_List uses its script_Generate_Tournament.
			if(script_Menu_Tournament==null)
			{
				script_Menu_OpenLeague_Setting	= scene_manager.GetComponent<Menu_OpenLeague_Setting>();
				script_Generate_Tournament	= script_Menu_OpenLeague_Setting.script_Generate_Tournament;
			}
			else
			{
				script_Generate_Tournament	= script_Menu_Tournament.script_Generate_Tournament;
			}
		}
		Draw_Cursor ();
	}
	
	public void SetPadPort(PadPort pad) {
		padPort = pad;
	}
	
	/// <summary>
	/// This clears both picks and the exit and cancel flags and reactivates input, so the same
	/// object can run another selection.
	/// </summary>
	public void ResetMode() {
		flg_Cancel = false;
		flg_Exit = false;
		
		SelectPlate1 = -1;
		SelectPlate2 = -1;
		
		flg_Active = true;
		
		Draw_Cursor();
	}
	
	//　矩形選択モードオン
	public void Set_SelectRectMode(bool flg)
	{
		// When this is on, the first pick alone sets flg_Exit and no second pick is taken.
		flg_SelectRect = flg;
	}
	
	//　外部から座標取得
	public void SetPlatePosition(int max, GameObject[] obj_plate_list)
	{
		PLATE_MAX = max;
		// Obj_Hit has exactly max entries, and obj_plate_list must hold at least that many.
		Obj_Hit = new GameObject[PLATE_MAX];
		for(int i=0; i<PLATE_MAX; i++)
		{
			Plate_Position[i] = obj_plate_list[i].transform.localPosition;
			Obj_Hit[i] = obj_plate_list[i];
		}

	}

	//　外部から座標取得
	public void SetPlatePosition_BattleRoyal(int max, GameObject[] obj_plate_list)
	{
		PLATE_MAX = max;
		Obj_Hit = new GameObject[PLATE_MAX];
		for(int i=0; i<PLATE_MAX; i++)
		{
			Plate_Position[i] = obj_plate_list[i].transform.localPosition;
			// In battle royal the mouse must hit the plate's WrestlerName child rather than the
			// plate itself.
			Obj_Hit[i] = obj_plate_list[i].transform.Find("WrestlerName").gameObject;
		}
		
	}
	
	//　全部消したいらしい
	public void Delete_Element() {
		// Only the five visual children are destroyed; this component and its GameObject remain.
		Destroy (Obj_ArrowTop);
		Destroy (Obj_ArrowCenter);
		Destroy (Obj_ArrowBottom);
		Destroy (Obj_RectTop);
		Destroy (Obj_RectBottom);
	}
	
	//　レイヤを变更
	void Change_Depth(GameObject obj, int depth)
	{
		UISprite sprite;
		sprite = (UISprite)obj.GetComponent("UISprite");
		sprite.depth = depth;
	}
	
	//　カーソル描画
	public void Draw_Cursor(){
		Vector3 pos1, pos2;

		// Arrows are placed 230 units to the right of the rectangles. Rectangles sit at x 0, or at
		// x 54 in battle royal.
		float interval = 230f;
		float offset_x=0f;
		if(flg_Menu_BattleRoyal)
		{
			interval = 230f;
			offset_x = 54f;
		}
		//　どちらも選択されてなかったら
		if (SelectPlate1 == -1 && SelectPlate2 == -1) {
						// 矢印はおさよなら
						Obj_ArrowTop.SetActive (false);
						Obj_ArrowCenter.SetActive (false);
						Obj_ArrowBottom.SetActive (false);

						// 四角形はカーソル位置表示
						Obj_RectTop.SetActive (true);
						Obj_RectBottom.SetActive (false);

						// 座標指定
						Vector3 vec;
						// With nothing picked, only the top rectangle shows, on the cursor's row
						// with x forced to offset_x.
						vec = Plate_Position [SelectCursor];
						vec.x = offset_x;
						Obj_RectTop.transform.localPosition = vec;
				} 
		//　一つだけ選択されてたら矢印表示
		else if (SelectPlate1 != -1 && SelectPlate2 == -1) 
		{
			// When the cursor is on the first pick, the top rectangle is left where it was last
			// drawn, which is the first pick's row.
			if(SelectPlate1 == SelectCursor)
			{
				Obj_RectTop.SetActive (true);
				Obj_RectBottom.SetActive (false);
				Obj_ArrowTop.SetActive (false);
				Obj_ArrowCenter.SetActive (false);
				Obj_ArrowBottom.SetActive (false);
				return;
			}
			else
			{
				// 矢印おっけー
				Obj_ArrowTop.SetActive (true);
				Obj_ArrowCenter.SetActive (true);
				Obj_ArrowBottom.SetActive (true);

				// 四角形
				Obj_RectTop.SetActive (true);
				Obj_RectBottom.SetActive (true);

				// どっちが上でしょう☆
				Vector3 vec;
				// The bottom rectangle follows the cursor, while the top one keeps the first
				// pick's position from earlier draws.
				vec = Plate_Position [SelectCursor];
				vec.x = offset_x;
				Obj_RectBottom.transform.localPosition = vec;

				// If the first pick's index is smaller, the top arrow end goes at the first pick
				// and the bottom end at the cursor; otherwise the two ends swap.
				if (SelectPlate1 < SelectCursor)
				{
					// 上は選択座標
					pos1 = Obj_RectTop.transform.localPosition;
					pos1.x += interval;
					Obj_ArrowTop.transform.localPosition = pos1;

					pos2 = Obj_RectBottom.transform.localPosition;
					pos2.x += interval;
					Obj_ArrowBottom.transform.localPosition = pos2;
				} else {
					pos1 = Obj_RectTop.transform.localPosition;
					pos1.x += interval;						
					Obj_ArrowBottom.transform.localPosition = pos1;

					pos2 = Obj_RectBottom.transform.localPosition;
					pos2.x += interval;						
					Obj_ArrowTop.transform.localPosition = pos2;
				}

				// The center arrow sits midway and stretches over the vertical gap. For example,
				// ends at y 100 and y -60 give a center at y 20 with height 160.
				Obj_ArrowCenter.transform.localPosition = (pos1 + pos2)*0.5f;
				UISprite tex 		= Obj_ArrowCenter.GetComponent<UISprite>();
				UIWidget widget 	= tex.GetComponent<UIWidget>();
				widget.height 		= (int)Mathf.Abs(pos1.y - pos2.y);

			}
		} 
		else 
		{
						// With both picks made, the arrows are hidden and only the bottom
						// rectangle is moved to the cursor.
						Obj_ArrowTop.SetActive (false);
						Obj_ArrowCenter.SetActive (false);
						Obj_ArrowBottom.SetActive (false);
						Vector3 vec;
						vec = Plate_Position [SelectCursor];
						vec.x = offset_x;
						Obj_RectBottom.transform.localPosition = vec;

				}
	}// func
	
	void Update_List()
	{
		if(Org_GlobalParam.isPlayOrg)
		{
			Generate_Tournament.inst.UpdateEntryPlate (SelectCursor);
		}
		else if(flg_Menu_BattleRoyal)
		{
			script_Dialog_BR_Setting.Update_Plane(SelectCursor);
		}
		else
		{
			script_Generate_Tournament.UpdateEntryPlate (SelectCursor);
		}
	}

	//　インプットに反応させるために
	void Update_Input() {
		// Only one action is handled per frame, tested in the order confirm, cancel, up, down; the
		// mouse is read only if none of these fired.
		if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			
			if (SelectPlate1 == -1) {
				SelectPlate1 = SelectCursor;
				
				if(flg_SelectRect)
				{
					flg_Exit = true;
					return;
				}
				// After the first pick, the cursor steps off it to the next plate, or back one
				// from the last plate. For example, with PLATE_MAX 16 and the cursor at 15, it
				// moves to 14.
				if(SelectCursor >= (PLATE_MAX-1)) 
				{
					SelectCursor = PLATE_MAX-2;
				}
				else 
				{
					SelectCursor++;
				}
				
				if(SelectCursor<0) SelectCursor = 0;
				if(SelectCursor>(PLATE_MAX-1)) SelectCursor = PLATE_MAX-1;
				
			} else {
				SelectPlate2 = SelectCursor;
				flg_Exit = true;
			}
			
			
			Draw_Cursor();
		} else if (GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// In battle royal one cancel clears both picks and exits. Otherwise a cancel with a
			// pick only clears it, and a cancel with no pick exits with flg_Cancel set.
			if(flg_Menu_BattleRoyal)
			{
				flg_Cancel = true;
				flg_Exit = true;
				SelectPlate1 = -1;
				SelectPlate2 = -1;
				Draw_Cursor();

			}
			else
			{
				if (SelectPlate1 == -1) {
					flg_Cancel = true;
					flg_Exit = true;
				} else {
					SelectPlate1 = -1;
					SelectPlate2 = -1;
				}				
				Draw_Cursor();
			}
		} else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			SelectCursor--;
			if (SelectPlate1 >= 0) {
				// The cursor skips the first pick before wrapping. For example, with the pick at 0
				// and the cursor at 1, up goes to 0, then -1, then wraps to PLATE_MAX-1.
				if(SelectCursor == SelectPlate1) SelectCursor--;
			}
			if(SelectCursor < 0) SelectCursor = PLATE_MAX-1; 
			Update_List();
			Draw_Cursor();
		} else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			SelectCursor++;
			if (SelectPlate1 >= 0) {
				// With the pick at PLATE_MAX-1 and the cursor at PLATE_MAX-2, down skips to
				// PLATE_MAX and then wraps to 0.
				if(SelectCursor == SelectPlate1) SelectCursor++;
			}			
			if(SelectCursor >= PLATE_MAX) SelectCursor = 0;
			Update_List();
			Draw_Cursor();
		} else {
			Mouse_Input();
		}
		
	}// func

	void Mouse_Input()
	{
		// A right click acts like the cancel button, with the same battle royal difference.
		if(Input.GetMouseButtonDown(1)) 
		{
			if(flg_Menu_BattleRoyal)
			{
				flg_Cancel = true;
				flg_Exit = true;
				SelectPlate1 = -1;
				SelectPlate2 = -1;
				Draw_Cursor();
				return;
			}
			
			if (SelectPlate1 == -1) {
				flg_Cancel = true;
				flg_Exit = true;
			} else {
				SelectPlate1 = -1;
				SelectPlate2 = -1;
			}
			
			Draw_Cursor();
			return;
		}
		
		
		// クリック判定
		if(!Menu_MouseInput.Check_HitObject())
		{
			// Setting -1 here makes the next hover over any plate count as a move.
			mouse_pos = -1;
			return;
		}
		for(int i=0; i<PLATE_MAX; i++)
		{
			if(Obj_Hit[i] != Menu_MouseInput.GetHiTObject()) continue;
			
			if(Input.GetMouseButtonDown(0)) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				// A click moves the cursor to plate i when the cursor differs from the last
				// hovered index. That plate then becomes the first or second pick, and it is not
				// skipped as it is on the pad.
				if(SelectCursor != mouse_pos){
					mouse_pos = i;
					SelectCursor = mouse_pos;
					Update_List();
					Draw_Cursor();
				}
				
				if(SelectPlate1 == -1) {
					SelectPlate1 = SelectCursor;
					if(flg_SelectRect)
					{
						flg_Exit = true;
						return;
					}
				} else {
					SelectPlate2 = SelectCursor;
					flg_Exit = true;
				}
				
				break;
			}
			
			// Hovering onto a new plate moves the cursor there with a cursor sound, unless the
			// cursor is already there; then only mouse_pos records it.
			if(mouse_pos != i) {
				if(SelectCursor == i) {
					mouse_pos = SelectCursor;
				} else {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					mouse_pos = i;
					SelectCursor = mouse_pos;
					Update_List();
					Draw_Cursor();
				}
			}
		}// for
	}
	
	void Update()
	{
		// Once flg_Exit is set, input stops and flg_Active drops to false until ResetMode runs.
		if(flg_Exit)
		{
			flg_Active = false;
		}
		else Update_Input();
	}// func
}
