/*
 * Builds and drives a scrollable list of entry plates for one league block, showing each entry's
 * name, 1-based number, total points and controller icons. Awake instantiates one plate per
 * possible entry under a shared parent. Update_PlateElement later refills every plate for a chosen
 * block and sets how many plates are in use. Update_Plane moves the highlighted cursor, shifts a
 * five-row window and sets a scroll target, and Update calls Update_ScrollAnim each frame to ease
 * the parent toward that target. Until Update_PlateElement runs, DISP_PLATE_MAX keeps its initial
 * 64, and cursor and visibility limits use that value.
 */
using UnityEngine;

public class Dialog_OpenLeague_EntryList : MonoBehaviour
{
	/// <summary>
	/// Set once Set_Pickup_Plane has built the two pickup sprites; Update_PlateElement only toggles
	/// them when it is true.
	/// </summary>
	private bool flg_Disp_PickupPlane = false;
	private GameObject obj_parent = null;
	private GameObject prefab_EntryList = null;
	private GameObject[] Obj_EntryList_Plate;
	private GameObject[] Obj_EntryList_Name;
	private GameObject[] Obj_EntryList_No;
	private GameObject[] Obj_EntryList_Score;

	public LeaguePointMode pointMode;
	public Vector3 top_position;

	private Ngui_Lib ngui;
	private GameObject[] Obj_PickupPlate = null;
	public float Scroll_Limit_Bottom;
	public float Scroll_Limit_Top;
	
	/// <summary>
	/// Entry count stored by Create; the methods that count registrations use their own local of
	/// the same name instead.
	/// </summary>
	private int regist_num;
	
	private float EntryBlock_Size = 40.0f;

	/// <summary>
	/// Number of plates built; Awake replaces it with the per-block maximum, and every per-plate
	/// loop runs over this many.
	/// </summary>
	private int PLATE_MAX = 64;
	/// <summary>
	/// Plates in use for the current block; plates at or past it stay hidden and the cursor cannot
	/// reach them.
	/// </summary>
	private int DISP_PLATE_MAX = 64;

	/// <summary>
	/// Gap between Scroll_Rect_Top and Scroll_Rect_Bottom, which are both inclusive, so the window
	/// spans five plates.
	/// </summary>
	private const int Scroll_Rect_Size = 4;

	private int Scroll_Rect_Top = 0;
	/// <summary>
	/// Scroll distance per row, equal to EntryBlock_Size, so one step moves exactly one plate.
	/// </summary>
	private float offset_y = 40.0f;
	/// <summary>
	/// Signed distance left in the current scroll ease; Update_ScrollAnim shrinks it each frame and
	/// stops once it falls under 0.1.
	/// </summary>
	private float Scroll_Offset;
	/// <summary>
	/// Parent y offset from Scroll_Limit_Top for the window, set to Scroll_Rect_Top times offset_y
	/// whenever the window animates.
	/// </summary>
	private float Scroll_Target;
	public LeagueBlock League_PageNo;
	private int Scroll_Rect_Bottom = 4;

	// =============================================
	// 
	//
	// =============================================
	void Awake ()
	{
		// PLATE_MAX must be known before the arrays below are sized.
		PLATE_MAX = LeagueController.GetMaxEntryPerBlock();
		// Set before the loop because Set_PlateLabel and Create_PlayerControl_Icon read the
		// current block.
		League_PageNo = LeagueBlock.A;
		flg_Disp_PickupPlane = false;
		ngui = Menu_ResourceManager.Get_Ngui();

		// The first plate sits at y -120 and each later plate EntryBlock_Size lower, so plate i is
		// at -120 - 40i.
		Vector3 localPosition = new Vector3( 0.0f, -120.0f, 0.0f);

		prefab_EntryList = (GameObject)Resources.Load("Interface/Prefab/prefab_OpenLeague_EntryPlate");

		Obj_EntryList_Plate = new GameObject[PLATE_MAX];
		Obj_EntryList_Name = new GameObject[PLATE_MAX];
		Obj_EntryList_No = new GameObject[PLATE_MAX];
		Obj_EntryList_Score = new GameObject[PLATE_MAX];

		// All plates share this parent, so scrolling moves the whole list by moving only the
		// parent.
		obj_parent = GameObject.Find("Scroll_List/Corner_Left_Base");

		for (int i = 0; i < PLATE_MAX; i++) {

			Obj_EntryList_Plate[i] = GameObject.Instantiate(prefab_EntryList) as GameObject;
			Obj_EntryList_Plate[i].name = "EntryPlate" + i;
			Obj_EntryList_Plate[i].transform.parent = obj_parent.transform;
			Obj_EntryList_Plate[i].transform.localScale = Vector3.one;
			Obj_EntryList_Plate[i].transform.localPosition = Vector3.zero;
			Obj_EntryList_Plate[i].transform.localPosition = localPosition;

			Obj_EntryList_Name[i] = Obj_EntryList_Plate[i].transform.Find("Name").gameObject;
			Obj_EntryList_No[i] = Obj_EntryList_Plate[i].transform.Find("No").gameObject;
			Obj_EntryList_Score[i] = Obj_EntryList_Plate[i].transform.Find("Point").gameObject;

			localPosition.y -= EntryBlock_Size;

			Create_PlayerControl_Icon(Obj_EntryList_Plate[i],i);

			Set_PlateLabel(i);
		}

		// 座標を移動
		obj_parent.transform.localPosition = new Vector3(-361.0f + 0.0f, 43.0f - 0.0f, 0.0f);
	
		// 最上段の値取得
		Vector3 sv = obj_parent.transform.localPosition;
		// Parent y of the top row (43); scroll targets are measured from here.
		Scroll_Limit_Top = sv.y;

		Scroll_Offset = 0.0f;
		Scroll_Target = 0.0f;

		Scroll_Rect_Top = 0;
		Scroll_Rect_Bottom = Scroll_Rect_Size;
	}

	// ラベルの更新
	public void Set_Label(GameObject obj, string text)
	{
		// The given object needs a child named "Label" with a UILabel; if it lacks one, the
		// chained access throws.
		GameObject labelObj = obj.transform.Find("Label").gameObject;
		UILabel label = labelObj.GetComponent<UILabel>();
		label.text = text;
	}

	// 各プレートのラベル設定
	public string SetRegisterWrestlerName(LeagueBlock block_no, int index, bool flg_force = false)
	{
		string name = string.Empty;

		int regist_num = 0;
		WrestlerID leader_id = WrestlerID.BlanFleming;

		// The final-league table is read unless flg_force is set, which forces the normal-league
		// table even during the final.
		if (LeagueController.isFinalLeague && flg_force == false)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] param = LeagueController.OpenLeague_Data.entryData[(int)LeagueKind.Final][(int)block_no];

			leader_id = param[index].wrestler_idx0;

			// Counts filled slots out of four; the format depends only on this count, while the
			// leader is always taken from the first slot.
			if (param[index].wrestler_idx0 != WrestlerID.Invalid) regist_num++;
			if (param[index].wrestler_idx1 != WrestlerID.Invalid) regist_num++;
			if (param[index].wrestler_idx2 != WrestlerID.Invalid) regist_num++;
			if (param[index].wrestler_idx3 != WrestlerID.Invalid) regist_num++;

			switch (regist_num)
			{
				case 0:
					name = "No Entry";
					break;

				case 1:
					name = GlobalParam.CheckFullName_Newline(leader_id);
					break;

				case 2:
				{
					WrestlerID sub_id = param[index].wrestler_idx1;
					name = GetWrestlerShortName(leader_id) + " & " + GetWrestlerShortName(sub_id);
					int mojisuu = GetWrestlerShortName(leader_id).Length;
					// The leader's short-name length is passed along with the joined "leader &
					// partner" string.
					name = GlobalParam.CheckTagName_Newline(name, mojisuu);
				}
					break;
					
				// Three or four members show the leader's short name plus a team suffix in
				// Japanese or English, chosen by the language option.
				default:
					if (SaveData.inst.optionSettings.language == Language.JP)
					{
						name = GetWrestlerShortName(leader_id) +" 組";
					}
					else
					{
						name = GetWrestlerShortName(leader_id) +" TEAM";
					}
					break;
			}
		}
		else
		{
			// Same counting and naming as the final branch, over the normal-league table.
			GlobalParam.TOURNAMENT_REGIST_DATA[] param = LeagueController.OpenLeague_Data.entryData[(int)LeagueKind.Normal][(int)block_no];

			leader_id = param[index].wrestler_idx0;

			if (param[index].wrestler_idx0 != WrestlerID.Invalid) regist_num++;
			if (param[index].wrestler_idx1 != WrestlerID.Invalid) regist_num++;
			if (param[index].wrestler_idx2 != WrestlerID.Invalid) regist_num++;
			if (param[index].wrestler_idx3 != WrestlerID.Invalid) regist_num++;

			switch (regist_num)
			{
				case 0:
					name = "No Entry";
					break;

				case 1:
					name = GlobalParam.CheckFullName_Newline(leader_id);
					break;

				case 2:
				{
					WrestlerID sub_id = param[index].wrestler_idx1;
					name = GetWrestlerShortName(leader_id) + " & " + GetWrestlerShortName(sub_id);
					int mojisuu = GetWrestlerShortName(leader_id).Length;
					name = GlobalParam.CheckTagName_Newline(name, mojisuu);
				}

					break;
					
				default:

					if (SaveData.inst.optionSettings.language == Language.JP)
					{
						name = GetWrestlerShortName(leader_id) +" 組";
					}
					else
					{
						name = GetWrestlerShortName(leader_id) +" TEAM";
					}


					break;
			}

		}

		return name;
	}

	private string GetWrestlerShortName(WrestlerID wID)
	{
		WrestlerParam wParam = DataBase.GetWrestlerParam(wID);
		// The flag picks which name part serves as the short display name.
		if (wParam.isReverseNameDispOrder)
		{
			return wParam.name2;
		}else{
			return wParam.name1;
		}
	}
	
	// 各プレートのラベル設定
	public void Set_PlateLabel(int index)
	{
		string name = SetRegisterWrestlerName(League_PageNo,index);
		Set_Label(Obj_EntryList_Name[index], name);
		
		// The number label is 1-based: plate 0 shows "1".
		name = "" + (index + 1);
		Set_Label(Obj_EntryList_No[index], name);

		int point = 0;

		if (LeagueController.isFinalLeague)
		{
			// Points depend on pointMode, so a change to it shows only after the labels are
			// rebuilt.
			point = LeagueController.FigureUpTotalPoint(LeagueKind.Final, pointMode, League_PageNo, index);
		}
		else
		{
			point = LeagueController.FigureUpTotalPoint(LeagueKind.Normal, pointMode, League_PageNo, index);
		}

		name = "" + point;

		Set_Label(Obj_EntryList_Score[index], name);
	}
		
	// プレートの削除
	public void Delete_Object()
	{
		// Unlike Delete_ObjectAll, the array slots keep their references after Destroy.
		for (int i = 0; i < PLATE_MAX; i++)
		{
			GameObject.Destroy(Obj_EntryList_Plate[i]);
		}
	}

	// プレートの要素を更新
	public void Update_PlateElement(LeagueBlock page)
	{
		// 使用プレート更新
		League_PageNo = page;

		// 表示プレート数更新
		DISP_PLATE_MAX = LeagueController.OpenLeague_Disp_ElementNum;

		// カーソルプレート更新
		if ( flg_Disp_PickupPlane )
		{
			// Pickup sprites are shown only while viewing the block in play: FL_ActiveBlock in the
			// final, currentBlock otherwise.
			if ( Obj_PickupPlate != null )
			{
				if (LeagueController.isFinalLeague)
				{
					if (League_PageNo != LeagueController.OpenLeague_Data.FL_ActiveBlock)
					{
						Obj_PickupPlate[0].SetActive(false);
						Obj_PickupPlate[1].SetActive(false);
					}
					else
					{
						Obj_PickupPlate[0].SetActive(true);
						Obj_PickupPlate[1].SetActive(true);
					}
				}
				else
				{
					if (League_PageNo != LeagueController.OpenLeague_Data.currentBlock)
					{
						Obj_PickupPlate[0].SetActive(false);
						Obj_PickupPlate[1].SetActive(false);
					}
					else
					{
						Obj_PickupPlate[0].SetActive(true);
						Obj_PickupPlate[1].SetActive(true);
					}
				}
			}
		}

		// リストプレートの要素を更新
		
		for (int i = 0; i < PLATE_MAX; i++) {

			// Every built plate is refilled, hidden ones too, so each block's entry table must
			// have at least PLATE_MAX rows.
			Create_PlayerControl_Icon(Obj_EntryList_Plate[i],i);

			Set_PlateLabel(i);
		}

		// Visibility is recomputed for the new DISP_PLATE_MAX using the current window, which a
		// page change does not reset.
		Check_ActiveObject();

	}

	// 最上段の位置を取得
	public Vector3 Get_TopPosition()
	{
		return top_position;
	}

	// nguiオブジェクトの取得
	public Ngui_Lib Get_Ngui()
	{
		return ngui;
	}
	
	// 完全なプレートの削除
	public void Delete_ObjectAll()
	{
		for (int i = 0; i < PLATE_MAX; i++)
		{
			// The null check lets this run more than once without touching destroyed plates.
			if (Obj_EntryList_Plate[i] != null) { GameObject.Destroy(Obj_EntryList_Plate[i]); Obj_EntryList_Plate[i] = null; }
		}
	}

	// 生成
	public void Create(int num, int[] table, bool flg_make_ladder = true)
	{
		regist_num = num;
		
		// Only the first num entries are copied; a num above 32 or above the table's length throws
		// IndexOutOfRangeException.
		int[] use_table_no = new int[32];
		
		if (table != null)
		{
			for (int i = 0; i < regist_num; i++)
			{
				use_table_no[i] = table[i];
			}
		}
	}

	private void Create_PlayerControl_Icon(GameObject obj_parent,int index)
	{
		// 親につけられているiconタグのオブジェクトを消滅
		foreach (Transform child in obj_parent.transform)
		{
			// Destroy takes effect at the end of the frame, so old icons stay in the hierarchy
			// until then while new ones are added.
			if (child.tag == "Icon")
			{
				GameObject.Destroy(child.gameObject);
			}
		}

		Ngui_Lib.POS pos = Ngui_Lib.POS.CC;

		MenuPadKind[] control = new MenuPadKind[4];
		int regist_num = 0;

		if (LeagueController.isFinalLeague)
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] param = LeagueController.OpenLeague_Data.entryData[(int)LeagueKind.Final][(int)League_PageNo];
			control[0] = param[index].ctrl_idx0;
			control[1] = param[index].ctrl_idx1;
			control[2] = param[index].ctrl_idx2;
			control[3] = param[index].ctrl_idx3;
		}
		else
		{
			GlobalParam.TOURNAMENT_REGIST_DATA[] param = LeagueController.OpenLeague_Data.entryData[(int)LeagueKind.Normal][(int)League_PageNo];
			control[0] = param[index].ctrl_idx0;
			control[1] = param[index].ctrl_idx1;
			control[2] = param[index].ctrl_idx2;
			control[3] = param[index].ctrl_idx3;
		}

		// Valid controllers are moved to the front and counted, and the first that many slots are drawn.
		for (int i = 0; i < 4; i++)
		{
			if (control[i] == MenuPadKind.Invalid)
			{
				continue;
			}

			// The write index regist_num never passes i, so no unread slot is overwritten; slots
			// past the count keep old values but are not drawn.
			control[regist_num] = control[i];

			regist_num++; 
		}

		// Sprite names are picked by the controller's enum value, which must lie between 0 and 8;
		// "s" names are used for the 2x2 layout, "l" names for the single row.
		string[] player = { "Player00s", "Player01s", "Player02s", "Player03s", 
							"Player04s", "Player05s", "Player06s", "Player07s", "Player08s" };

		string[] player2 = { "Player00l", "Player01l", "Player02l", "Player03l", 
							"Player04l", "Player05l", "Player06l", "Player07l", "Player08l" };

		Vector3 localPosition = Vector3.zero;

		GameObject obj;

		MenuPadKind data;

		// One or two controllers get large icons in one row at y 0, at x -170 and then -114.
		if (regist_num<3)
		{
			
			localPosition.x = -170.0f;
			localPosition.y = 0.0f; 
			
			for (int i = 0; i < regist_num; i++)
			{
				data = control[i];

				obj = new GameObject();
				
				ngui.create_sprite(obj, "ctrl_" + i, player2[(int)data],  localPosition, 10, pos);
				
				obj.transform.parent = obj_parent.transform;
				obj.transform.localPosition = localPosition;
				obj.tag = "Icon";				
				localPosition.x += 56.0f;
			}
		}
		else
		{
			localPosition.x = -170.0f;
			localPosition.y = 9.7f; 
			
			for (int i = 0; i < regist_num; i++)
			{

				data = control[i];
				
				obj = new GameObject();
				
				ngui.create_sprite(obj, "ctrl_" + i, player[(int)data],  localPosition, 10, pos);
				
				obj.transform.parent = obj_parent.transform;
				obj.transform.localPosition = localPosition;
				obj.tag = "Icon";
				
				// Three or four controllers form a 2x2 grid: (-170, 9.7), (-114, 9.7), then after
				// the jump (-170, -9.7) and (-114, -9.7).
				if (i == 1)
				{
					localPosition.x = -170.0f;
					localPosition.y = -9.7f;
				} else{
					localPosition.x += 56.0f;
				}
			}
		}
	}

	// =================================
	// プラン表示
	// =================================
	public void Set_Pickup_Plane(int plane1, int plane2)
	{
		// 親オブジェこ
		obj_parent = GameObject.Find("Scroll_List/Corner_Left_Base");

		Obj_PickupPlate = new GameObject[2];
		
		Ngui_Lib.POS pos = Ngui_Lib.POS.CC;
		
		Vector3 localPosition = Vector3.zero;
		
		for (int i = 0; i < 2; i++)
		{
			Obj_PickupPlate[i] = new GameObject();
			
			ngui.create_sprite(Obj_PickupPlate[i], "Obj_PickupPlate" + i, "Entry_change_01", localPosition, 12, pos);
			Obj_PickupPlate[i].transform.parent = obj_parent.transform;
		}

		// 座標設定
		Obj_PickupPlate[0].transform.localPosition = Obj_EntryList_Plate[plane1].transform.localPosition;
		Obj_PickupPlate[1].transform.localPosition = Obj_EntryList_Plate[plane2].transform.localPosition;

		flg_Disp_PickupPlane = true;

		// カーソルの矢印更新
		Update_Plane(0, false);

	}
	
	// カーソル地点の黄色部分更新
	private void Cursor_Update(int cursor)
	{
		// PLATE_MAXは配列の数 cursorとPLATE_MAXが一致する項目だけ変更を加える
		for (int i = 0; i < PLATE_MAX; i++)
		{
			// All plates are reset first, then only the cursor plate is lit; cursor must be
			// non-negative, since callers check only the upper bounds.
			ngui.changeTexture(Obj_EntryList_Name[i],"tournament_Nameplate");	
			ngui.changeTexture(Obj_EntryList_No[i],"tournament_Nameplate");
			ngui.changeTexture(Obj_EntryList_Score[i],"tournament_Nameplate");

		}
		
		if (cursor < PLATE_MAX)
		{
			ngui.changeTexture(Obj_EntryList_Name[cursor],"tournament_Nameplate_on");	
			ngui.changeTexture(Obj_EntryList_No[cursor],"tournament_Nameplate_on");
			ngui.changeTexture(Obj_EntryList_Score[cursor],"tournament_Nameplate_on");
		}
		
	}
	
	// 画面の位置によって表示非表示登録
	private void Check_ActiveObject()
	{
		// サイズ調整
		int a,b;
		
		// The active range is wider than the window, e.g. top 0 and bottom 4 activate plates 0 to
		// 7, so rows about to scroll in are already active.
		a = Scroll_Rect_Top - 2;
		b = Scroll_Rect_Bottom + 3 ;
		
		for (int i = 0;i < PLATE_MAX;i++)
		{
			// 使用しないプレートの場合はアクティブ化しない
			if (i >= DISP_PLATE_MAX)
			{
				Obj_EntryList_Plate[i].SetActive(false);
				continue;
			}
			
			// オーバーフローエラー防止
			if ( (i >= a) && (i <= b) )
			{
				Obj_EntryList_Plate[i].SetActive(true);
			}
			else
			{
				Obj_EntryList_Plate[i].SetActive(false);

			}
		}
	}
	
	// カーソルの矢印更新
	public void Update_Plane(int cursor, bool flg_force = false)
	{
		// A cursor past the plates in use is ignored entirely, with no highlight change.
		if (cursor >= PLATE_MAX) return;
		if ( cursor >= DISP_PLATE_MAX ) return;
		

		Cursor_Update(cursor);
		

		if ( cursor < Scroll_Rect_Top )
		{
			if (cursor == 0)
			{
				// Jumping to plate 0 snaps the window to rows 0 to 4 but eases over only 40 units.
				Scroll_Rect_Top = 0;
				Scroll_Rect_Bottom = 4;
				
				Scroll_Target = ((float)Scroll_Rect_Top * offset_y);
				Scroll_Offset = -offset_y;
				
			} else {
				
				// One row up, e.g. top 3 to 2: Target 80 and Offset -40 start the ease at 120, the
				// old window's position.
				Scroll_Rect_Top--;
				Scroll_Rect_Bottom--;
				// A negative top is clamped without setting a new target or ease.
				if (Scroll_Rect_Top < 0)
				{
					Scroll_Rect_Top = 0;
					Scroll_Rect_Bottom = 4;
				} else{
					Scroll_Target = ((float)Scroll_Rect_Top * offset_y);
					Scroll_Offset = -offset_y;
				}
				
			}
		}
		
		if ( cursor > Scroll_Rect_Bottom )
		{
			if (cursor == (DISP_PLATE_MAX - 1) )
			{
				// The last plate pins the window to the end, e.g. DISP_PLATE_MAX 16 gives top 12,
				// bottom 16 and Target 480.
				Scroll_Rect_Top = (DISP_PLATE_MAX - Scroll_Rect_Size);
				Scroll_Rect_Bottom = DISP_PLATE_MAX;
				
				Scroll_Target = ((float)Scroll_Rect_Top * offset_y);
				Scroll_Offset = offset_y;
				
			}else{
				
				// One row down, e.g. top 0 to 1: Target 40 and Offset 40 start the ease at 0, the
				// old window's position.
				Scroll_Rect_Top++;
				Scroll_Rect_Bottom++;
				if (Scroll_Rect_Bottom >= DISP_PLATE_MAX)
				{
					// Running past the end clamps to the final window without setting a new target
					// or ease.
					Scroll_Rect_Top = (DISP_PLATE_MAX - Scroll_Rect_Size);
					Scroll_Rect_Bottom = DISP_PLATE_MAX;
				} else {
					Scroll_Target = ((float)Scroll_Rect_Top * offset_y);
					Scroll_Offset = offset_y;
				}
			}
		}

		if (flg_force == true)
		{
			// An offset of 0.1 passes the threshold for one frame, so the parent jumps to within
			// 0.1 of Scroll_Target and then stops, skipping the ease.
			Scroll_Offset = 0.1f;
 		}

		
		Check_ActiveObject();
		
	}

	// 細かいスクロールアニメ
	public void Update_ScrollAnim()
	{
		// Once the ease is spent the parent is left where it is.
		if (Mathf.Abs(Scroll_Offset) < 0.1f)
		{
			Scroll_Offset = 0.0f;
			return;
		}
		// Parent y = Scroll_Limit_Top + Scroll_Target - Scroll_Offset; with the offset scaled by
		// 0.65 per frame (40, 26, 16.9...), 14 frames pass before it drops under 0.1, leaving the
		// parent within about 0.15 of the target.
		float fix = (Scroll_Target - Scroll_Offset) + Scroll_Limit_Top;
		
		Vector3 pos = obj_parent.transform.localPosition;
		
		pos.y = fix;

		obj_parent.transform.localPosition = pos;
		
		Scroll_Offset *= 0.65f; 
		
	}
	
	// =============================================
	// Use this for initialization
	void Start ()
	{
	}
	
	
	// =============================================
	// Update is called once per frame
	// =============================================
	void Update ()
	{
		// Runs the scroll ease every frame.
		Update_ScrollAnim();
			
	}
}
