/*
 * Drives a scrollable column of entry nameplates, with a bracket ("ladder") of sprites drawn
 * beside them, for four menu kinds. Awake must run first: it finds obj_parent, sizes
 * Parts_Position and the sprite pool, and sets up both sprite libraries. One Init_* call then
 * picks menuKind and PLATE_MAX, binds and positions the plates through InitEntryPlate, and fills
 * names and control icons through Update_EntryName, which reads GlobalParam, LeagueController or
 * the booking data depending on menuKind. Create or Create_FinalTournament then draws the bracket
 * from the plate anchor points. Cursor and wheel input move a plate-index window and a scroll
 * target, and Update eases obj_parent toward that target each frame.
 */
using UnityEngine;
using Rewired;

public class Generate_Tournament : MonoBehaviour
{
	/// <summary>
	/// Offset from the window's top row to its bottom row; ActiveCollider treats Top..Top+7
	/// inclusive, so eight plates are live at once.
	/// </summary>
	private const int Scroll_Rect_Size = 7;
	/// <summary>
	/// Assigned in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static Generate_Tournament inst;
	MenuKind menuKind;
	MatchBookingData	matchBookingData;

	/// <summary>
	/// A second sprite library, added to the "Scene_Manager" object in Awake and loaded with the
	/// ladder atlas; bracket sprites come from it, while plates and icons use ngui.
	/// </summary>
	Ngui_Lib ngui_ladder;

	/// <summary>
	/// Set by Set_Pickup_Plane; while it is true, Update_Pickup_Plane resizes the pickup sprite
	/// every frame.
	/// </summary>
	bool flg_Update_PickupPlane;


	public enum LADDER_PATTERN
	{
		DEF = 0,
		NU,
		ND,
		WU,
		WD,
	}

	/// <summary>
	/// Selects the data source that Update_EntryName, SendCommand and Create_PlayerControl_Icon
	/// read from, and which count (PLATE_MAX or regist_num) bounds scrolling.
	/// </summary>
	public enum MenuKind
	{
		League = 0,
		FinalTournament,
		Tournament,
		FirePromoter,
	}

	/// <summary>
	/// One bracket node: pos is the point, already shifted right by offset_x, where the next
	/// level's line starts; pl_idx is the plate index of the entry advancing through it, or -1 if
	/// none.
	/// </summary>
	public struct POINT_DATA
	{
		public Vector3	pos;
		public int		pl_idx;
	}

	/// <summary>
	/// One row per bracket layout, read by Create_FinalTournament from index 0 up to the first -1,
	/// indexed by plate: 0 pairs this plate with the next and skips two, 1 takes this plate alone
	/// and skips one. For example, row 2 gives plate 0 alone, plates 1-2, plates 3-4, then plate 5
	/// alone, which is four first-level nodes; row 4 gives four pairs over plates 0-7.
	/// </summary>
	private static int[][] Generate_Table_Pattern =
	{
		new int[]{	0,0,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-2 },
		new int[]{	0,0,0,0,-1,-1,-1,-1,-1,-1,-1,-1,-2 },
		new int[]{	1,0,0,0,0,1,-1,-1,-1,-1,-1,-2 },
		new int[]{	0,0,0,0,-1,-1,-1,-1,-1,-1,-1,-1,-2 },
		new int[]{	0,0,0,0,0,0,0,0,-1,-1,-1,-1,-1 },
		new int[]{ 1,0,0,0,0,1,1,0,0,0,0,1,-1}
	};

	/// <summary>
	/// Visible window as plate indices; UpdateEntryPlate, ScrollWheel and Update_Plane_Force_Move
	/// keep Bottom at Top + Scroll_Rect_Size.
	/// </summary>
	public int Scroll_Rect_Top = 0;
	public int Scroll_Rect_Bottom = Scroll_Rect_Size;

	/// <summary>
	/// Pulse phase in 0..2; it climbs at 3 per second and wraps to 0.
	/// </summary>
	private float Update_PickupPlane_Scale = 1f;

	/// <summary>
	/// Plate count for the current menu, set by each Init_* and bounding most plate loops.
	/// Create_FinalTournament overwrites it with its entry count.
	/// </summary>
	private int PLATE_MAX = 64;
	/// <summary>
	/// Cleared by Update_ScrollAnim when a running scroll animation settles.
	/// </summary>
	public bool flg_change_mouse_pos = false;

	/// <summary>
	/// Set by ScrollWheel so that the next UpdateEntryPlate call skips its window update once and
	/// keeps the wheel's window.
	/// </summary>
	private bool flg_input_wheel = false;

	/// <summary>
	/// Remaining animated displacement, subtracted from the target y. Update_ScrollAnim multiplies
	/// it by 0.65 per frame until it is under 0.1, so a 60-unit step takes about 15 frames to
	/// settle.
	/// </summary>
	private float Scroll_Offset = 0f;
	/// <summary>
	/// Always Scroll_Rect_Top * offset_y where it is set; Scroll_Limit_Top is added to it to get
	/// obj_parent's y.
	/// </summary>
	private float Scroll_Target = 0f;
	/// <summary>
	/// Row pitch: InitEntryPlate spaces plates by this amount, and scrolling moves this much per
	/// row.
	/// </summary>
	private float offset_y = 60f;

	/// <summary>
	/// Block shown by the League and FinalTournament menus in Update_EntryName;
	/// Create_PlayerControl_Icon reads its block from LeagueController instead.
	/// </summary>
	LeagueBlock			League_PageNo;

	/// <summary>
	/// Set by the Create methods to a point just right of and above the final bracket node.
	/// </summary>
	public Vector3 top_position = Vector3.zero;

	/// <summary>
	/// Suffix for team entries, indexed by the language option cast to int, so only values 0 and 1
	/// are in range.
	/// </summary>
	static string[] TextTeam = { " 組", " TEAM" };



	/// <summary>
	/// The block count sets the plate count: 1 block gives 64, 2 give 32, 4 give 16, and any other
	/// value keeps 64.
	/// </summary>
	public void Init_League()
	{
		menuKind = MenuKind.League;

		PLATE_MAX = 64;
		switch(LeagueController.OpenLeague_Data.Block_Num )
		{
		case 1: PLATE_MAX = 64; break;
		case 2: PLATE_MAX = 32; break;
		case 4: PLATE_MAX = 16; break;
		}

		League_PageNo		= LeagueBlock.A;

		InitEntryPlate();

		// With PLATE_MAX at 64, this is the same base position used for the larger brackets.
		obj_parent.transform.localPosition = new Vector3( -322.0f , 300.49f, 0 );

		Update_EntryName();
	}
	/// <summary>
	/// The plate count comes from the final-tournament type. A 4-entry final sits lower (y 230)
	/// than larger ones (y 300.49).
	/// </summary>
	public void Init_FinalTournament( )
	{
		menuKind = MenuKind.FinalTournament;

		PLATE_MAX = LeagueController.Calc_OpenLeague_FinalGame_Size(LeagueController.OpenLeague_Data.FT_type);

		League_PageNo		= LeagueBlock.A;

		InitEntryPlate();

		if( PLATE_MAX == 4 )
		{
			obj_parent.transform.localPosition = new Vector3(-322, 230f, 0f);
		}
		else
		{
			obj_parent.transform.localPosition = new Vector3( -322 , 300.49f , 0 );
		}
		Update_EntryName();
	}

	/// <summary>
	/// Always binds 32 plates; Update_EntryName then fills only the first FrameCount of them.
	/// </summary>
	public void Init_Tournament()
	{
		menuKind = MenuKind.Tournament;

		PLATE_MAX = 32;

		InitEntryPlate();

		// A 4-frame tournament is placed lower, as in Init_FinalTournament.
		if(GlobalParam.TournamentData.FrameCount == 4)
		{
			obj_parent.transform.localPosition = new Vector3(-408.4f, 230f);
		}
		else
		{
			obj_parent.transform.localPosition = new Vector3(-408.4f, 300.49f);
		}

		Update_EntryName();
	}

	/// <summary>
	/// Eight plates hold four matches with two corners each; corner c of match k goes on plate
	/// k*2+c.
	/// </summary>
	public void Init_Tournament_FP(MatchBookingData bd)
	{
		menuKind = MenuKind.FirePromoter;

		matchBookingData = bd;

		PLATE_MAX = 8;

		InitEntryPlate();

		obj_parent.transform.localPosition = new Vector3(-408.4f, 300.49f);
		// Only this menu kind rebases Scroll_Limit_Top from the Awake value of 300 to the parent's
		// current y.
		Scroll_Limit_Top		= obj_parent.transform.localPosition.y;

		Update_EntryName();
	}

	/// <summary>
	/// Finds child objects "Plate1".."PlateN" under obj_parent; each one must exist, or the
	/// .gameObject access fails. Plate i is placed at y = -120 - 60*i, and Parts_Position[i] is
	/// that point moved 227 to the right, used as the bracket anchor. For example, plate 2 sits at
	/// (0,-240) with its anchor at (227,-240). PLATE_MAX must not exceed Parts_Position's length,
	/// which Awake fixes at 64.
	/// </summary>
	void InitEntryPlate()
	{
		Obj_Plate		= new GameObject[PLATE_MAX];

		Vector3				vec = new Vector3(0, -120, 0);
		for( int i = 0 ; i < PLATE_MAX ; ++i )
		{
			GameObject		plate_base = Obj_Plate[i] = obj_parent.transform.Find("Plate" + (i+1)).gameObject;
			plate_base.transform.localPosition = vec;
			Parts_Position[i] = vec;
			Parts_Position[i].x += 227;
			vec.y -= offset_y;

			GameObject		obj = plate_base.transform.Find("Number").gameObject;
			var label = obj.GetComponent<UILabel>();
			label.text = "Entry No."+(i+1);

			// Gives every plate placeholder control icons before the real data is filled in.
			Create_PlayerControl_Icon( plate_base , i , CornerSide.Blue , TagType.Unknown );
		}

	}

	/// <summary>
	/// With flg false, every plate loses its highlight texture and its name is greyed. With flg
	/// true, the cursor plate is highlighted through UpdateEntryPlate, which may also scroll, and
	/// every name turns white.
	/// </summary>
	public void SetActiveEntryPlates(bool flg, int cursor)
	{
		//	フォーカスさせない
		if(flg == false)
		{
			for(int i=0; i<PLATE_MAX; i++)
			{
				ngui.changeTexture(Obj_Plate[i], "tournament_Nameplate");
				Set_Label_Color(Obj_Plate[i], false);
			}
		}
		else
		{
			UpdateEntryPlate(cursor);
			for(int i=0; i<PLATE_MAX; i++)
			{
				Set_Label_Color(Obj_Plate[i], true);
			}
		}
	}

	public void Set_Label_Color(GameObject obj, bool flg)
	{
		GameObject		obj_name	= obj.transform.Find("Name").gameObject;
		var				label_name	= obj_name.GetComponent<UILabel>();
		if (flg) {
			label_name.color = Color.white;
		}
		else
		{
			// Grey used for names while the list is not focused.
			label_name.color = new Color(0.7f, 0.7f, 0.7f, 1.0f);
		}
	}

	/// <summary>
	/// Callers pass mdf_xpos true for single-wrestler entries, which moves the label to x 45.
	/// Height-resize overflow lets a long name grow downward instead of being cut off.
	/// </summary>
	public void SetName(GameObject obj, string text , bool mdf_xpos = false)
	{
		GameObject		obj_name	= obj.transform.Find("Name").gameObject;
		var				label_name	= obj_name.GetComponent<UILabel>();

		if (mdf_xpos) {
			obj_name.transform.localPosition = new Vector3(45, obj_name.transform.localPosition.y, obj_name.transform.localPosition.z);
		}

		label_name.text = text;
		label_name.overflowMethod = UILabel.Overflow.ResizeHeight;
	}


	string GetWrestlerShortName(WrestlerID wID)
	{
		WrestlerParam param = DataBase.GetWrestlerParam(wID);
		return param.name1;
	}
	/// <summary>
	/// Only wid1 and wid2 are checked, in that order. wid0 invalid gives "No Entry", wid1 invalid
	/// gives the full name, wid2 invalid gives "A &amp; B" from short names, and otherwise the
	/// first wrestler's short name plus the team suffix. For example, a valid wid2 with an invalid
	/// wid1 still reads as a single entry.
	/// </summary>
	string GetEntryName(WrestlerID wid0, WrestlerID wid1, WrestlerID wid2)
	{
		int lang = (int)SaveData.inst.optionSettings.language;

		if (wid0 == WrestlerID.Invalid) {
			return "No Entry";
		}
		else if(wid1 == WrestlerID.Invalid)
		{
			return GlobalParam.Get_WrestlerName(wid0);
		}
		else if(wid2 == WrestlerID.Invalid)
		{
			return GetWrestlerShortName(wid0) + " & " + GetWrestlerShortName(wid1);
		}
		else
		{
			return GetWrestlerShortName(wid0) + TextTeam[lang];
		}
	}
	// プレートの名前表示を更新
	public void Update_EntryName(TagType tag_type = TagType.Unknown)
	{
		switch (menuKind)
		{
		//	トーナメント
		case MenuKind.Tournament:
		{
			// Loops over FrameCount rather than PLATE_MAX, so plates past the frame count keep
			// their old text.
			for( int plate_cnt = 0 ; plate_cnt < GlobalParam.TournamentData.FrameCount ; ++plate_cnt )
			{
				WrestlerID wid0 = GlobalParam.TournamentData.RegistData[plate_cnt].wrestler_idx0;
				WrestlerID wid1 = GlobalParam.TournamentData.RegistData[plate_cnt].wrestler_idx1;
				WrestlerID wid2 = GlobalParam.TournamentData.RegistData[plate_cnt].wrestler_idx2;

				string	entry = GetEntryName(wid0, wid1, wid2);

				bool	mdf = false;
				// The same single-entry test recurs in every case below; it moves the name label
				// to leave room for a lone wrestler's name.
				if (wid1 == WrestlerID.Invalid && wid2 == WrestlerID.Invalid) {
					mdf = true;
				}
				SetName( Obj_Plate[plate_cnt], entry, mdf );
				Create_PlayerControl_Icon( Obj_Plate[plate_cnt] , plate_cnt , CornerSide.Blue , TagType.Unknown );
			}
			break;
		}

		//	予選リーグ
		case MenuKind.League:
		{
			LeagueKind		lkind = LeagueKind.Normal;
			if (LeagueController.isFinalLeague) {
				lkind = LeagueKind.Final;
			}

			for (int plate_cnt = 0; plate_cnt < PLATE_MAX; ++plate_cnt)
			{
				// Entry data is indexed [league kind][block][plate]; the block comes from
				// League_PageNo, which Change_Block sets.
				GlobalParam.TOURNAMENT_REGIST_DATA dat = LeagueController.OpenLeague_Data.entryData[(int)lkind][(int)League_PageNo][plate_cnt];
				//	リングネーム
				WrestlerID wid0 = dat.wrestler_idx0;
				WrestlerID wid1 = dat.wrestler_idx1;
				WrestlerID wid2 = dat.wrestler_idx2;

				string	entry = GetEntryName(wid0, wid1, wid2);

				bool	mdf = false;
				if (wid1 == WrestlerID.Invalid && wid2 == WrestlerID.Invalid) {
					mdf = true;
				}
				SetName(Obj_Plate[plate_cnt], entry, mdf);

				Create_PlayerControl_Icon(Obj_Plate[plate_cnt], plate_cnt, CornerSide.Blue, TagType.Unknown);
			}
			break;
		}

		//	決勝リーグ
		case MenuKind.FinalTournament:
		{
			for (int plate_cnt = 0; plate_cnt < PLATE_MAX; ++plate_cnt)
			{
				// Finals read one flat list, so League_PageNo does not affect this case.
				GlobalParam.TOURNAMENT_REGIST_DATA dat = LeagueController.OpenLeague_Data.FT_RegistData[plate_cnt];
				//	リングネーム
				WrestlerID wid0 = dat.wrestler_idx0;
				WrestlerID wid1 = dat.wrestler_idx1;
				WrestlerID wid2 = dat.wrestler_idx2;

				string	entry = GetEntryName(wid0, wid1, wid2);

				bool	mdf = false;
				if (wid1 == WrestlerID.Invalid && wid2 == WrestlerID.Invalid) {
					mdf = true;
				}
				SetName(Obj_Plate[plate_cnt], entry, mdf);
				Create_PlayerControl_Icon(Obj_Plate[plate_cnt], plate_cnt, CornerSide.Blue, TagType.Unknown);
			}
			break;
		}

		//	ファイアプロモーター
		case MenuKind.FirePromoter:
		{
			// Four matches are filled, one plate per corner, which matches the 8 plates from
			// Init_Tournament_FP.
			for(int k=0; k<4; k++)
			{
				FP_MatchData mData = matchBookingData.matchList[k];
				for(CornerSide c=CornerSide.Blue; c<CornerSide.Max; c++)
				{
					WrestlerID wid0 = mData.corner[(int)c, 0].wrestlerID;
					WrestlerID wid1 = mData.corner[(int)c, 1].wrestlerID;
					WrestlerID wid2 = mData.corner[(int)c, 2].wrestlerID;

					string	entry = GetEntryName(wid0, wid1, wid2);

					bool	mdf = false;
					if (wid1 == WrestlerID.Invalid && wid2 == WrestlerID.Invalid) {
						mdf = true;
					}
					SetName(Obj_Plate[k*2+(int)c], entry, mdf );
					// Passes the match index k, not the plate index, so the icon routine can read
					// matchList[k].corner[c, ...]; tag_type is used as the group type unless the
					// match type overrides it.
					Create_PlayerControl_Icon( Obj_Plate[k*2+(int)c] , k , c , tag_type );
				}
			}
			break;
		}
		}
	}

	public enum COMMAND
	{
		SET_RANDOM,
		ERASE_ALL,
		CHANGE_FRAME
	}

	/// <summary>
	/// Any kind other than Tournament goes through the league branch, including FinalTournament and
	/// FirePromoter. CHANGE_FRAME does nothing in either branch.
	/// </summary>
	public void SendCommand(COMMAND cmd)
	{
		//	トーナメント
		if (menuKind == MenuKind.Tournament)
		{
			switch (cmd)
			{
			case COMMAND.SET_RANDOM:
				{
					GlobalParam.Tournament_SetRandomGroup();
					Update_EntryName();
				}
				break;

			case COMMAND.ERASE_ALL:
				{
					// Erases all 32 groups, regardless of FrameCount.
					for (int plate_cnt = 0; plate_cnt < PLATE_MAX; ++plate_cnt)
					{
						GlobalParam.Tournament_EraseGroup(plate_cnt);
					}
					Update_EntryName();
				}
				break;

			case COMMAND.CHANGE_FRAME: break;
			}
		}
		//	リーグ
		else
		{
			switch (cmd)
			{
			case COMMAND.SET_RANDOM:
				{
					LeagueController.OpenLeague_SetRandomGroup();
					Update_EntryName();
				}
				break;

			case COMMAND.ERASE_ALL:
				{
					// Clears only the normal-league entries; the final-league data is left
					// untouched.
					LeagueController.OpenLeague_Data.ClearEntry(LeagueKind.Normal);
					Update_EntryName();
				}
				break;

			case COMMAND.CHANGE_FRAME: break;
			}
		}
	}

	/// <summary>
	/// Ignored for the Tournament and FirePromoter menus, which have no blocks.
	/// </summary>
	public void Change_Block( LeagueBlock page_no )
	{
		if ((menuKind == MenuKind.League) || (menuKind == MenuKind.FinalTournament))
		{
			League_PageNo = page_no;
			Update_EntryName();
		}
	}


	public Vector3 Get_TopPosition()
	{
		return top_position;
	}

	/** オブジェクトの削除 */
	public void Delete_ObjectAll()
	{
		// Removes the bracket sprites first, then the plates. Obj_Plate holds nulls afterwards, so
		// methods that touch plates will fail until the plates are rebound.
		Delete_Object();
		for( int i = 0 ; i < PLATE_MAX ; ++i )
		{
			Destroy( Obj_Plate[i] );
			Obj_Plate[i] = null;
		}
	}

	/** オブジェクトの削除 */
	public void Delete_Object()
	{
		// Resetting the count lets Create_Object reuse the pool from slot 0.
		for( int i = 0 ; i < obj_tournament_cnt ; ++i )
		{
			Destroy(obj_tournament[i]);
			obj_tournament[i] = null;
		}
		obj_tournament_cnt = 0;
	}

	/** オブジェクト生成処理 */
	void Create_Object( Vector3 pos , int type , int mode = 0 , bool flg_scale = true )
	{
		// Appends to the 512-slot pool from Awake with no bound check, so at most 512 sprites fit
		// between Delete_Object calls.
		int i = obj_tournament_cnt;

		obj_tournament[i] = new GameObject();

		string			tex_name = "tournament01";

		// Types 0-4 name an atlas sprite plus "_" and the mode; for example, type 2 with mode 1
		// becomes "tournament03_1". Type 3 maps to tournament05 and type 4 to tournament04. Types
		// 5 and 6 ignore the mode, and any other type keeps "tournament01" with no suffix.
		switch ( type )
		{
		case 0:				tex_name = "tournament01";				tex_name += "_"+mode;			break;
		case 1:				tex_name = "tournament02";				tex_name += "_"+mode;			break;
		case 2:				tex_name = "tournament03";				tex_name += "_"+mode;			break;
		case 3:				tex_name = "tournament05";				tex_name += "_"+mode;			break;
		case 4:				tex_name = "tournament04";				tex_name += "_"+mode;			break;
		case 5:				tex_name = "tournament05_01";										break;
		case 6:				tex_name = "tournament05_02";										break;
		}

		ngui_ladder.create_sprite(		obj_tournament[i] , "obj_tournament"+i , tex_name ,
											pos , 2, Ngui_Lib.POS.CC );

		if ( ( type == 2 ) && ( flg_scale ) )
		{
			UISprite	sprite = obj_tournament[i].GetComponent<UISprite>();
			sprite.type = UIBasicSprite.Type.Sliced;
			UIWidget	widget = obj_tournament[i].GetComponent<UIWidget>();

			widget.width = 76;
			pos.x += 6;
		}

		// The position is applied again after reparenting, so that pos is read in obj_parent's
		// local space.
		obj_tournament[i].transform.parent = obj_parent.transform;
		obj_tournament[i].transform.localPosition = pos;
		obj_tournament_cnt++;
	}

	/** オブジェクト生成処理 */
	void Create_Object_Scale( Vector3 pos , float size , int mode = 0 )
	{
		int i = obj_tournament_cnt;

		obj_tournament[i] = new GameObject();

		string			tex_name = "tournament04";
		switch( mode )
		{
		case 0:					tex_name += "_0";				break;
		case 1:					tex_name += "_01";				break;
		case 2:					tex_name += "_02";				break;
		case 3:					tex_name += "_1_01";			break;
		case 4:					tex_name += "_1_02";			break;
		}

		ngui_ladder.create_sprite(		obj_tournament[i] , "obj_tournament"+i ,tex_name ,
											pos , 2, Ngui_Lib.POS.CC );

		obj_tournament[i].transform.parent = obj_parent.transform;
		obj_tournament[i].transform.localPosition = pos;

		UISprite	sprite = obj_tournament[i].GetComponent<UISprite>();
		sprite.type = UIBasicSprite.Type.Sliced;
		UIWidget	widget = sprite.GetComponent<UIWidget>();
		widget.height = (int)(size+2);

		obj_tournament_cnt++;
	}

	public void Create_FinalTournament( int num , int pattern_no , int[] table )
	{
		regist_num = num;

		// With PLATE_MAX now equal to num, the loop below visits exactly num plates and activates
		// all of them.
		PLATE_MAX = num;

		// Per-plate count of further levels that entry still advances through; each node that
		// promotes the entry decrements it. A null table leaves all counts at zero, so every node
		// gets pl_idx -1. table must hold at least num entries, and num is at most 32.
		int[]				set_num = new int[32];
		if ( table != null )
		{
			for( int i = 0 ; i < regist_num ; ++i )
			{
				set_num[i] = table[i];
			}
		}

		POINT_DATA[]	point = new POINT_DATA[32];
		int				point_cnt = 0;

		POINT_DATA[]	org_point = new POINT_DATA[32];
		int				org_point_cnt = 0;

		int				mode = 0;

		Vector3			temp_pos;
		Vector3			temp_pos2;

		float			temp_float;

		// Each level's node is placed 36 to the right of the point it was computed from.
		float	offset_x = 36;
		float	offset_y = 0;

		int		level , level_2;

		for( int i = 0 ; i < PLATE_MAX ; ++i )
		{
			if ( i >= regist_num )
			{
				Obj_Plate[i].SetActive(false);
			}
			else
			{
				Obj_Plate[i].SetActive(true);
			}
		}

		int			no = 0;

		// Shadows the offset_y field: the scroll range is (num+1) rows. For example, num 8 gives
		// 540, so Scroll_Limit_Bottom = Scroll_Limit_Top + 540.
		offset_y = ( regist_num + 1 ) * this.offset_y;

		Scroll_Limit_Bottom		= Scroll_Limit_Top + offset_y;

		int[]				pattern = Generate_Table_Pattern[pattern_no];

		//	ドット
		int				pattern_table_cnt = 0;
		int				pattern_cnt = 0;
		while(true)
		{
			if( pattern[pattern_table_cnt] == -1 )
			{
				break;
			}

			no = 0;

			//	パターン２
			if( pattern[pattern_table_cnt]	== 1 )
			{
				if ( set_num[pattern_table_cnt] != 0 )
				{
					no = 1;
					set_num[pattern_table_cnt]--;
				}

				temp_pos = Parts_Position[pattern_table_cnt];
				mode = 2;
				Create_Object(	temp_pos  , mode , no, false );

				point[point_cnt].pos		= Parts_Position[pattern_table_cnt];
				point[point_cnt].pos.x		+= offset_x;
				switch( no )
				{
				case 0:				point[point_cnt].pl_idx = -1;					break;
				case 1:				point[point_cnt].pl_idx = pattern_table_cnt;	break;
				}


				pattern_table_cnt++;
				point_cnt++;
			}
			//	パターン処理
			else
			{
				// Both counts are checked in turn. If both are non-zero, both are decremented and
				// the later plate ends up as no = 2.
				if ( set_num[pattern_table_cnt] != 0 )
				{
					no = 1;
					set_num[pattern_table_cnt] -= 1;
				}

				if ( set_num[pattern_table_cnt+1] != 0 )
				{
					no = 2;
					set_num[pattern_table_cnt+1]--;
				}

				// A pair node sits midway between the two anchors; for example, plates 0 and 1 at
				// y -120 and -180 give a node at y -150.
				temp_pos = ( Parts_Position[pattern_table_cnt] + Parts_Position[pattern_table_cnt+1] ) * 0.5f;
				mode = 0;
				Create_Object(	temp_pos  , mode , no );

				point[point_cnt].pos		= temp_pos;
				point[point_cnt].pos.x		+= offset_x;
				if ( ( pattern_table_cnt % 2 ) == 0 )
				{
					switch( no )
					{
					case 0:				point[point_cnt].pl_idx = -1;							break;
					case 1:				point[point_cnt].pl_idx = pattern_table_cnt;			break;
					case 2:				point[point_cnt].pl_idx = pattern_table_cnt+1;			break;
					}
				}
				else
				{
				switch( no )
				{
				case 0:				point[point_cnt].pl_idx = -1;							break;
				case 1:				point[point_cnt].pl_idx = pattern_table_cnt;			break;
				case 2:				point[point_cnt].pl_idx = pattern_table_cnt+1;			break;
				}
				}


				pattern_table_cnt += 2;
				point_cnt++;
				pattern_cnt		 += 1;
			}
		}

		//			線
		pattern_table_cnt = 0;
		// Number of pairing passes per pattern row. Row 0 has a single node, so the first pass
		// only shifts it and sets top_position.
		int[]		point_level = { 1 , 2 , 3 , 2 , 3 , 4 };
		for( int j = 0 ; j < point_level[pattern_no] ; ++j )
		{
			//	基本座標からコピー
			for( int i = 0 ; i < point_cnt ; ++i )
			{
				org_point[i].pos		= point[i].pos;
				org_point[i].pl_idx		= point[i].pl_idx;
			}
			org_point_cnt		= point_cnt;
			point_cnt = 0;

			if( pattern_no == 0 )
			{
				point[0].pos.x		+= offset_x;
				top_position			= point[0].pos;
				top_position.x		+= 30;
				top_position.y		+= 20;
				break;
			}

			// Each pass joins nodes 2i and 2i+1. A node advancing from either side consumes one
			// count from that entry; the joining sprite uses type 6 if someone advanced and type 5
			// if not.
			for( int i = 0 ; i < org_point_cnt /2 ; ++i )
			{
				level		= org_point[i*2].pl_idx;
				level_2		= org_point[i*2+1].pl_idx;

				no = 0;
				if ( level >= 0 )
				{
					if ( set_num[level] > 0 )
					{
						no = 1;
						set_num[level] -= 1;
					}
				}

				if ( level_2 >= 0 )
				{
					if ( set_num[level_2] > 0 )
					{
						no = 2;
						set_num[level_2] -= 1;
					}
				}

				temp_pos = (org_point[i*2].pos + org_point[i*2+1].pos )*0.5f;

				if ( no == 0 )
				{
					mode = 5;
				}
				else
				{
					mode = 6;
				}
				Create_Object( temp_pos  , mode , no );

				point[point_cnt].pos = temp_pos;
				point[point_cnt].pos.x += offset_x;
				switch( no )
				{
				case 0:				point[point_cnt].pl_idx = -1;					break;
				case 1:				point[point_cnt].pl_idx = level;				break;
				case 2:				point[point_cnt].pl_idx = level_2;				break;
				}


				point_cnt++;

				// Long gaps get a vertical connector halfway along, nudged 4 toward the upper
				// node. For example, nodes at y -150 and -270 meet at -210, so the 60-unit gap
				// draws a connector at y -176 with height 64.
				if ( Mathf.Abs(org_point[i*2].pos.y - temp_pos.y) > 40 )
				{
					temp_pos2 = ( org_point[i*2].pos + temp_pos )*0.5f;

					mode = 4;
					temp_float = Mathf.Abs(org_point[i*2].pos.y - temp_pos.y);
					temp_pos2.y += 4;

					if ( no == 1 )
					{
						Create_Object_Scale( temp_pos2 , (temp_float+2) , 3 );
					}
					else
					{
						Create_Object_Scale( temp_pos2 , (temp_float+2) , 1 );
					}
				}

				if ( Mathf.Abs(org_point[i*2+1].pos.y - temp_pos.y) > 40 )
				{
					temp_pos2 = ( org_point[i*2+1].pos + temp_pos )*0.5f;

					mode = 4;
					temp_float = Mathf.Abs(org_point[i*2+1].pos.y - temp_pos.y);
					temp_pos2.y -= 4;

					if ( no == 2 )
					{
						Create_Object_Scale( temp_pos2 , (temp_float+2) , 4 );
					}
					else
					{
						Create_Object_Scale( temp_pos2 , (temp_float+2) , 2 );
					}
				}
			}

			//	トップまで行ったら終わる
			if ( j == ( point_level[pattern_no]-1 ) )
			{
				if( pattern_no == 5 )
				{
					point[0].pos.x		+= offset_x;
				}
				if( pattern_no == 3 )
				{
					point[0].pos.x		+= offset_x;
				}
				if( pattern_no == 2 )
				{
					point[0].pos.x		+= offset_x;
				}
				if( pattern_no == 1 )
				{
					point[0].pos.x		+= offset_x;
				}
				if( pattern_no == 0 )
				{
					point[0].pos.x		+= offset_x;
				}

				break;
			}


			//	奇数のときに余り座標を入れる
			if ( ( org_point_cnt %2 ) == 1 )
			{
				level		= org_point[org_point_cnt-1].pl_idx;

				no = 0;
				if ( level >= 0 )
				{
					if ( set_num[level] > 0 )
					{
						no = 1;
						set_num[level] -= 1;
					}
				}

				mode = 2;
				Create_Object( 	org_point[org_point_cnt-1].pos , mode , no );

				point[point_cnt].pos = org_point[org_point_cnt-1].pos;
				point[point_cnt].pos.x += offset_x;
				point_cnt++;
			}
		}

		// point[0] still holds the last node written, even on a pass that produced no new pairs.
		top_position	= point[0].pos;

		//	表示位置調整
		top_position.x += 30;
		top_position.y+=20;

		// Layout 4 moves the top marker a further 30 to the right.
		if ( pattern_no == 4 )
		{
			top_position.x += 30;
		}

	}

	//	参加人数、配置テーブル生成
	public void Create( int num , int[] table , bool flg_make_ladder = true )
	{
		regist_num = num;

		int[]				set_num = new int[32];
		if ( table != null )
		{
			for( int i = 0 ; i < regist_num ; ++i )
			{
				set_num[i] = table[i];
			}
		}

		POINT_DATA[]	point = new POINT_DATA[32];
		int				point_cnt = 0;

		POINT_DATA[]	org_point = new POINT_DATA[32];
		int				org_point_cnt = 0;

		int				mode = 0;

		Vector3			temp_pos;
		Vector3			temp_pos2;

		float			temp_float;

		float	offset_x = 36;
		float	offset_y = 0;

		int		level , level_2;

		for( int i = 0 ; i < PLATE_MAX ; ++i )
		{
			if ( i >= regist_num )
			{
				Obj_Plate[i].SetActive(false);
			}
			else
			{
				Obj_Plate[i].SetActive(true);
			}
		}

		//	リーグ
		if ( menuKind == MenuKind.League )
		{
			return;
		}

		//	ダミー
		if ( flg_make_ladder == false )
		{
			return;
		}

		int			no = 0;

		offset_y = ( regist_num + 1 ) * this.offset_y;

		Scroll_Limit_Bottom		= Scroll_Limit_Top + offset_y;

		/** ペア分 */
		for( int i = 0 ; i < regist_num / 2 ; ++i )
		{
			no = 0;
			if ( set_num[i*2] != 0 )
			{
				no = 1;
				set_num[i*2]--;
			}

			if ( set_num[i*2+1] != 0 )
			{
				no = 2;
				set_num[i*2+1]--;
			}

			temp_pos = ( Parts_Position[i*2] + Parts_Position[i*2+1] ) * 0.5f;
			mode = 0;
			Create_Object( 	temp_pos  , mode , no , true );

			point[point_cnt].pos		= temp_pos;
			point[point_cnt].pos.x		+= offset_x;
			switch( no )
			{
			case 0:				point[point_cnt].pl_idx = -1;					break;
			case 1:				point[point_cnt].pl_idx = i*2;					break;
			case 2:				point[point_cnt].pl_idx = i*2+1;				break;
			}



			point_cnt++;
		}

		/** ペアのあまり */
		if ( ( regist_num % 2 ) == 1 )
		{
			no = 0;
			if ( set_num[regist_num-1] != 0 )
			{
				no = 1;
			}

			mode = 2;
			Create_Object( 	Parts_Position[regist_num-1] , mode , no , true );

			point[point_cnt].pos = Parts_Position[regist_num-1];
			point[point_cnt].pos.x += offset_x;
			switch( no )
			{
			case 0:				point[point_cnt].pl_idx = -1;					break;
			case 1:				point[point_cnt].pl_idx = regist_num-1;			break;
			}
			point_cnt++;
		}

		//			線
		int			frame_count = 0;
		// Sets the pass on which the loop stops; any FrameCount other than 4, 8, 16 or 32 leaves
		// 0, so the loop stops after the first pass.
		switch ( GlobalParam.TournamentData.FrameCount )
		{
		case 4:		frame_count = 1;			break;
		case 8:		frame_count = 2;			break;
		case 16:	frame_count = 3;			break;
		case 32:	frame_count = 4;			break;
		}
		// For example, 8 entries give 4 first-level nodes: pass 0 makes 2, pass 1 makes 1, and
		// pass 2 equals frame_count, so it only shifts the final node right.
		for( int j = 0 ; j < 5 ; ++j )
		{
			//	基本座標からコピー
			for( int i = 0 ; i < point_cnt ; ++i )
			{
				org_point[i].pos		= point[i].pos;
				org_point[i].pl_idx		= point[i].pl_idx;
			}
			org_point_cnt		= point_cnt;
			point_cnt = 0;

			for( int i = 0 ; i < org_point_cnt /2 ; ++i )
			{
				level		= org_point[i*2].pl_idx;
				level_2		= org_point[i*2+1].pl_idx;

				no = 0;
				if ( level >= 0 )
				{
					if ( set_num[level] > 0 )
					{
						no = 1;
						set_num[level] -= 1;
					}
				}

				if ( level_2 >= 0 )
				{
					if ( set_num[level_2] > 0 )
					{
						no = 2;
						set_num[level_2] -= 1;
					}
				}

				temp_pos = (org_point[i*2].pos + org_point[i*2+1].pos )*0.5f;

				if ( no == 0 )
				{
					mode = 5;
				}
				else
				{
					mode = 6;
				}
				Create_Object( temp_pos  , mode , no );

				point[point_cnt].pos = temp_pos;
				point[point_cnt].pos.x += offset_x;
				switch( no )
				{
				case 0:				point[point_cnt].pl_idx = -1;					break;
				case 1:				point[point_cnt].pl_idx = level;				break;
				case 2:				point[point_cnt].pl_idx = level_2;				break;
				}


				point_cnt++;

				if ( Mathf.Abs(org_point[i*2].pos.y - temp_pos.y) > 40 )
				{
					temp_pos2 = ( org_point[i*2].pos + temp_pos )*0.5f;

					mode = 4;
					temp_float = Mathf.Abs(org_point[i*2].pos.y - temp_pos.y);
					temp_pos2.y += 4;

					if ( no == 1 )
					{
						Create_Object_Scale( temp_pos2 , (temp_float+2) , 3 );
					}
					else
					{
						Create_Object_Scale( temp_pos2 , (temp_float+2) , 1 );
					}
				}

				if ( Mathf.Abs(org_point[i*2+1].pos.y - temp_pos.y) > 40 )
				{
					temp_pos2 = ( org_point[i*2+1].pos + temp_pos )*0.5f;

					mode = 4;
					temp_float = Mathf.Abs(org_point[i*2+1].pos.y - temp_pos.y);
					temp_pos2.y -= 4;

					if ( no == 2 )
					{
						Create_Object_Scale( temp_pos2 , (temp_float+2) , 4 );
					}
					else
					{
						Create_Object_Scale( temp_pos2 , (temp_float+2) , 2 );
					}
				}
			}

			//	トップまで行ったら終わる
			if ( j == frame_count )
			{
				point[0].pos.x		+= offset_x;
				break;
			}

			//	奇数のときに余り座標を入れる
			if ( ( org_point_cnt %2 ) == 1 )
			{
				level		= org_point[org_point_cnt-1].pl_idx;

				no = 0;
				if ( level >= 0 )
				{
					if ( set_num[level] > 0 )
					{
						no = 1;
						set_num[level] -= 1;
					}
				}

				mode = 2;
				Create_Object( 	org_point[org_point_cnt-1].pos , mode , no );

				point[point_cnt].pos = org_point[org_point_cnt-1].pos;
				point[point_cnt].pos.x += offset_x;
				point_cnt++;
			}
		}

		top_position	= point[0].pos;

		//	表示位置調整
		top_position.x += 30;
		top_position.y+=20;
	}

	//	参戦表示の枠を表示させる
	public void Set_Pickup_Plane( int plane1 )
	{
		Ngui_Lib.POS			pos_type = Ngui_Lib.POS.CC;
		Vector3					vec;
		vec = Vector3.zero;

		//	１個目
		Obj_PickupPlate = new GameObject[1];

		Obj_PickupPlate[0] = new GameObject();
		ngui.create_sprite(	Obj_PickupPlate[0] , "Obj_PickupPlate0" , "Entry_change_01" ,
										vec , 12 , pos_type );

		Obj_PickupPlate[0].transform.parent = obj_parent.transform;

		Obj_PickupPlate[0].transform.localPosition = Obj_Plate[plane1].transform.localPosition;

		UpdateEntryPlate(0);

		flg_Update_PickupPlane		= true;

		Update_PickupPlane_Scale		= 1.0f;

		FP_NextMatchMark.inst.Show(false);
	}

	/// <summary>
	/// The phase rises 0→2 in 2/3 of a second and is folded into a triangle wave peaking at 1,
	/// giving a scale of 1 to 1.04 on a 396x46 base. For example, phase 1.5 folds to 0.5, giving a
	/// scale of 1.02 and a size of 403x46 after truncation.
	/// </summary>
	void Update_Pickup_Plane()
	{
		if ( flg_Update_PickupPlane == false )
		{
			return;
		}


		Update_PickupPlane_Scale += Time.deltaTime*3;
		if ( Update_PickupPlane_Scale > 2.0f )
		{
			Update_PickupPlane_Scale = 0.0f;
		}

		float		plus_scale = Update_PickupPlane_Scale;
		if ( plus_scale > 1.0f )
		{
			plus_scale = 2.0f - plus_scale;
		}
		plus_scale *= 0.04f;
		plus_scale ++;

		Vector3		vec			= new Vector3( 396 , 46 , 0 );
		vec *= plus_scale;

		UIWidget	widget		= Obj_PickupPlate[0].GetComponent<UIWidget>();
		widget.width			= (int)vec.x;
		widget.height			= (int)vec.y;

		// The mark is hidden again every frame while the pulse runs, so it stays hidden.
		FP_NextMatchMark.inst.Show(false);
	}

	//	指定位置にスペシャルフォーカス
	public void Update_Plane_Force_Move( int cursor, bool flg_match_select = false)
	{
		for( int i = 0 ; i < PLATE_MAX ; ++i )
		{
			ngui.changeTexture( Obj_Plate[i] , "tournament_Nameplate" );
		}

		Scroll_Offset		= 0;

		if ( flg_match_select )
		{
			ngui.changeTexture(Obj_Plate[cursor], "tournament_Nameplate_select");
		}

		if ( cursor > Scroll_Rect_Bottom )
		{
			if ( ( menuKind != MenuKind.League ) && ( menuKind != MenuKind.FinalTournament ) )
			{
				//	最後
				if ( cursor == regist_num-1 )
				{
					Scroll_Rect_Top = regist_num-Scroll_Rect_Size;
					Scroll_Rect_Bottom = regist_num;
					Scroll_Target		= Scroll_Rect_Top * offset_y;
					return;
				}

				Scroll_Rect_Top		= cursor-Scroll_Rect_Size;
				Scroll_Rect_Bottom	= cursor;

				// In this clamp branch Scroll_Target is not recomputed, so the previous target is
				// used below.
				if ( Scroll_Rect_Bottom >= regist_num )
				{
					Scroll_Rect_Top = regist_num-Scroll_Rect_Size;
					Scroll_Rect_Bottom = regist_num;
				}
				else
				{
					Scroll_Target		= Scroll_Rect_Top * offset_y;
				}
			}
		}

		float	target = Scroll_Target + Scroll_Limit_Top;
		Vector3	local_pos = obj_parent.transform.localPosition;
		local_pos.y = target;

		obj_parent.transform.localPosition = local_pos;
	}

	/// <summary>
	/// Cursors past the end of the plate array are ignored. The rematch mark sits at x 330, while
	/// SetNextMatchIcon uses 300.
	/// </summary>
	public void Set_RematchPlane( int cursor )
	{
		if( Obj_Plate.Length <= cursor )
		{
			return;
		}
		FP_NextMatchMark.inst.ChangeTexture(FP_NextMatchMark.TexKind.Rematch);
		FP_NextMatchMark.inst.SetMark( Obj_Plate[cursor], new Vector2(330, 0) );
		FP_NextMatchMark.inst.Show(true);
	}

	public void Update_Plane_FocusOff()
	{
		for( int i = 0 ; i < PLATE_MAX ; ++i )
		{
			ngui.changeTexture( Obj_Plate[i] , "tournament_Nameplate" );
		}
	}
	/// <summary>
	/// A negative index hides the mark; otherwise the mark is anchored to that plate.
	/// </summary>
	public void SetNextMatchIcon( int entry_idx )
	{
		if(FP_NextMatchMark.inst == null)	return;

		if( entry_idx < 0 )
		{
			FP_NextMatchMark.inst.Show(false);
		}
		else
		{
			// 次戦選手のアイコンを出す
			GameObject	obj = Obj_Plate[entry_idx];
			FP_NextMatchMark.inst.SetMark(obj, new Vector2(300, 0));
			FP_NextMatchMark.inst.Show(true);
		}
	}

	// 選手プレートの更新
	public void UpdateNextMatchIcon( int entry_idx )
	{
		GameObject	plate = Obj_Plate[entry_idx];
		ngui.changeTexture(plate, "tournament_Nameplate_select");

		switch (menuKind)
		{
		case MenuKind.Tournament:
			if (!GlobalParam.flg_Tornament_Rematch) {
				if (GlobalParam.TournamentData.flg_AutoProgress )
				{
					SetNextMatchIcon(-1);
				}
				else
				{
					SetNextMatchIcon(entry_idx);
				}
			}
			break;

		case MenuKind.FinalTournament:
			if (!LeagueController.flg_OpenLeagueFT_Rematch)
			{
				if ( LeagueController.OpenLeague_Data.flg_AutoProgress_FT)
				{
					SetNextMatchIcon(-1);
				}
				else
				{
					SetNextMatchIcon(entry_idx);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Clears every highlight, then marks cur_pos, which may be out of range (for example -1) to
	/// mean no focus. The window then follows the cursor by at most one row per call, and the move
	/// animates from one row away through Scroll_Offset. The wheel flag is consumed here, skipping
	/// both the scroll update and ActiveCollider.
	/// </summary>
	public void UpdateEntryPlate( int cur_pos )
	{
		//	全部フォーカスはずす
		for( int i = 0 ; i < PLATE_MAX ; ++i )
		{
			ngui.changeTexture( Obj_Plate[i] , "tournament_Nameplate" );
		}

		//	タイトルをカーソル表示
		if (cur_pos >= 0 && cur_pos < PLATE_MAX)
		{
			GameObject	obj = Obj_Plate[cur_pos];
			ngui.changeTexture( obj , "tournament_Nameplate_on" );
		}

        // ホイール入力中

        if ( flg_input_wheel == true )
        {
            flg_input_wheel = false;
            return;
        }

		//	スクロール領域更新
		if (cur_pos >= 0 && cur_pos < PLATE_MAX)
		{
			//	上にスクロール
			if (cur_pos < Scroll_Rect_Top)
			{
				// Jumping to plate 0 always resets the window to the top, wherever it was.
				if(cur_pos == 0)
				{
					Scroll_Rect_Top = 0;
					Scroll_Rect_Bottom = Scroll_Rect_Size;
						Scroll_Target		= Scroll_Rect_Top * offset_y;
						Scroll_Offset		= -offset_y;
				}
				else
				{
					Scroll_Rect_Top--;
					Scroll_Rect_Bottom--;

					if( Scroll_Rect_Top < 0 )
					{
						Scroll_Rect_Top = 0;
						Scroll_Rect_Bottom = Scroll_Rect_Size;
					}
					else
					{
						Scroll_Target		= Scroll_Rect_Top * offset_y;
						Scroll_Offset		= -offset_y;
					}
				}
			}



			//	下にスクロール
			if (cur_pos > Scroll_Rect_Bottom)
			{
				if ((menuKind == MenuKind.League) || (menuKind == MenuKind.FinalTournament))
				{
					//	最後
					if ( cur_pos == PLATE_MAX-1 )
					{
						Scroll_Rect_Top = cur_pos-Scroll_Rect_Size;
						Scroll_Rect_Bottom = cur_pos;
						Scroll_Target		= Scroll_Rect_Top * offset_y;
						Scroll_Offset		= offset_y;
						ActiveCollider();
						return;
					}

					Scroll_Rect_Top++;
					Scroll_Rect_Bottom++;

					// Clamps the window so that Bottom is the last plate; the target is left as it
					// was in this branch.
					if( Scroll_Rect_Bottom >= PLATE_MAX-1 )
					{
						Scroll_Rect_Top = PLATE_MAX-1-Scroll_Rect_Size;
						Scroll_Rect_Bottom = PLATE_MAX-1;
					}
					else
					{
						Scroll_Target		= Scroll_Rect_Top * offset_y;
						Scroll_Offset		= offset_y;
					}
				}
				else
				{
					//	最後
					if ( cur_pos == regist_num-1 )
					{
						Scroll_Rect_Top = cur_pos-Scroll_Rect_Size;
						Scroll_Rect_Bottom = cur_pos;
						Scroll_Target		= Scroll_Rect_Top * offset_y;
						Scroll_Offset		= offset_y;
						ActiveCollider();
						return;
					}

					Scroll_Rect_Top++;
					Scroll_Rect_Bottom++;

					if( Scroll_Rect_Bottom >= regist_num-1 )
					{
						Scroll_Rect_Top = regist_num-1-Scroll_Rect_Size;
						Scroll_Rect_Bottom = regist_num-1;
					}
					else
					{
						Scroll_Target		= Scroll_Rect_Top * offset_y;
						Scroll_Offset		= offset_y;
					}
				}
			}
		}

		ActiveCollider();
	}

	/** マウスホイールの変化をとる */
	public void ScrollWheel()
	{
		//	もし画面からマウスがはみ出したら
		{
			float		mouse_x = Input.mousePosition.x;
			float		mouse_y = Input.mousePosition.y;

			if ( ( mouse_x < 0 ) || ( 1280 < mouse_x ) )
				return;

			if ( ( mouse_y < 0 ) || ( 840 < mouse_y ) )
				return;
		}

		int			plate_max = 0;
		if ( ( menuKind == MenuKind.League ) || ( menuKind == MenuKind.FinalTournament ) )
			plate_max = PLATE_MAX;
		else
			plate_max = regist_num;

		if ( plate_max <= 8 )
			return;

		//	選択中の値から指定値に変更
		int		cur_pos		= Scroll_Rect_Top;
		// Input_ScrollWheel returns the new top index; an unchanged value means no wheel movement.
		Scroll_Rect_Top		= Menu_MouseInput.Input_ScrollWheel( Scroll_Rect_Top );

		//	座標に変化がなかったらreturn
		if ( cur_pos == Scroll_Rect_Top )
			return;

		Scroll_Rect_Bottom	= Scroll_Rect_Top + Scroll_Rect_Size;

		// The window wraps around. With plate_max 16, a top of -1 jumps to Top 8 and Bottom 15,
		// and a top of 9 (bottom 16 > 15) jumps back to Top 0 and Bottom 7.
		if ( Scroll_Rect_Top < 0 )
		{
			Scroll_Rect_Bottom	= plate_max-1;
			Scroll_Rect_Top		= plate_max-1-Scroll_Rect_Size;

		}

		if ( Scroll_Rect_Bottom > ( plate_max -1 ) )
		{
			Scroll_Rect_Top		= 0;
			Scroll_Rect_Bottom	= Scroll_Rect_Size;
		}
		Scroll_Target		= Scroll_Rect_Top * offset_y;

		//	基本座標に加算しているので、位置がずれていたら反対側から動くように処理
		if ( Scroll_Rect_Top > cur_pos )
		{
			Scroll_Offset		= offset_y;
		}
		else
		{
			Scroll_Offset		= -offset_y;
		}


        flg_input_wheel = true;
        ActiveCollider();
	}

	/// <summary>
	/// Enables the widget colliders of plates Top..Top+7 and disables all the others, so pointer
	/// input only reaches plates inside the window.
	/// </summary>
	private void ActiveCollider()
	{
		int			plate_max = 0;
		if ( ( menuKind == MenuKind.League ) || ( menuKind == MenuKind.FinalTournament ) )
			plate_max = PLATE_MAX;
		else
			plate_max = regist_num;

		for ( int p = 0 ; p < plate_max ; ++p )
		{
			if ( ( Scroll_Rect_Top <= p ) &&
					( p <= ( Scroll_Rect_Top + Scroll_Rect_Size ) ) )
			{
				Ngui_Lib.ChangeWidgetCollider(Obj_Plate[p], true);
			}
			else
			{
				Ngui_Lib.ChangeWidgetCollider(Obj_Plate[p], false);
			}
		}
	}

	//	スクロールアニメ
	public void Update_ScrollAnim()
	{
		if ( Mathf.Abs( Scroll_Offset ) < 0.1f )
		{
			if( Scroll_Offset != 0 )
			{
				flg_change_mouse_pos = false;
			}
			Scroll_Offset	= 0;
			return;
		}

		float	target = Scroll_Target - Scroll_Offset + Scroll_Limit_Top;

		Vector3	local_pos = obj_parent.transform.localPosition;
		local_pos.y = target;

		obj_parent.transform.localPosition = local_pos;

		Scroll_Offset	*= 0.65f;
	}


	/** プレイヤーアイコン */
	void Create_PlayerControl_Icon( GameObject obj_parent , int index , CornerSide corner = CornerSide.Blue , TagType tag_type = TagType.Unknown )
	{
		//	前回作成したものを削除
		foreach ( Transform child in obj_parent.transform )
		{
			if ( child.tag == "Icon" )
			{
				Destroy( child.gameObject );
			}
		}

		Ngui_Lib.POS		pos_type = Ngui_Lib.POS.CC;

		MenuPadKind[]		ctrl		= new MenuPadKind[4];
		int					count		= 0;
		MenuPadKind			planeID		= MenuPadKind.COM;

		string[]			small_plane_table =
							{
								"Player00s" , "Player01s" , "Player02s" , "Player03s" ,
								"Player04s" , "Player05s" , "Player06s" , "Player07s" ,
								"Player08s" , 
							};

		string[]			plane_table =
							{
								"Player00l" , "Player01l" , "Player02l" , "Player03l" ,
								"Player04l" , "Player05l" , "Player06l" , "Player07l" ,
								"Player08l" , 
							};
		TagType				group_type;


		if ( menuKind == MenuKind.FirePromoter )
		{
			if( index < 0 || matchBookingData.matchList.Count <= index )
			{
			}
			else
			{
				FP_MatchData	m_data = matchBookingData.matchList[index];
				ctrl[0]	= m_data.corner[(int)corner, 0].control;
				ctrl[1]	= m_data.corner[(int)corner, 1].control;
				ctrl[2]	= m_data.corner[(int)corner, 2].control;
				ctrl[3]	= m_data.corner[(int)corner, 3].control;
			}

			group_type	= tag_type;

			// These match types always use single-entry icons, whatever tag_type was passed.
			switch( matchBookingData.matchType )
			{
			case MatchType.Gruesome:
			case MatchType.SWA:
			case MatchType.S1:
				group_type	= TagType.Single;
				break;
			}
		}
		else
		{
			GlobalParam.TOURNAMENT_REGIST_DATA dat;

			//	トーナメント
			if( menuKind == MenuKind.Tournament )
			{
				dat			= GlobalParam.TournamentData.RegistData[index];
				group_type	= GlobalParam.TournamentData.GroupType;
			}
			else if( menuKind == MenuKind.League )
			{
				LeagueKind		kind = LeagueKind.Normal;
				LeagueBlock		page;
				if ( LeagueController.isFinalLeague )
				{
					kind	= LeagueKind.Final;
					page	= LeagueController.OpenLeague_Data.FL_ActiveBlock;
				}
				else
				{
					page	= LeagueController.OpenLeague_Data.currentBlock;
				}
				dat = LeagueController.OpenLeague_Data.entryData[(int)kind][(int)page][index];
				group_type = LeagueController.OpenLeague_Data.GroupType;
			}
			else
			{
				dat = LeagueController.OpenLeague_Data.FT_RegistData[index];
				group_type = LeagueController.OpenLeague_Data.GroupType;
			}
			ctrl[0]	= dat.ctrl_idx0;
			ctrl[1]	= dat.ctrl_idx1;
			ctrl[2]	= dat.ctrl_idx2;
			ctrl[3]	= dat.ctrl_idx3;
		}

		/* プレイヤー数カウント*/
		for( int l = 0 ; l < 4 ; ++ l )
		{
			if( ctrl[l] == MenuPadKind.Invalid )
			{
				// なし
				continue;
			}
			count++;
		}
		// With no controls set, the icon count comes from the group type: 1 for single or mixed, 2
		// for tag, 3 for six-man, 4 for eight-man.
		if( count == 0 )
		{
			switch( group_type )
			{
			case TagType.Single:
			case TagType.Mixed:
				count = 1;
				break;
			case TagType.Tag:
				count = 2;
				break;
			case TagType.SixManTag:
				count = 3;
				break;
			case TagType.EightManTag:
				count = 4;
				break;
			default:
				count = 1;
				break;
			}
		}

		//	作成
		Vector3				vec		= Vector3.zero;
		GameObject			obj;

		// One or two icons are drawn large in a row from x -166, 55 apart. Three or four are drawn
		// small in a 2x2 grid: (-166, 9.7), (-110, 9.7), (-166, -10), (-110, -10).
		if ( count < 3 )
		{
			vec.x = -166;
			vec.y = 0;
			for( int i = 0 ; i < count ; ++i )
			{
				planeID = ctrl[i];
				if(planeID == MenuPadKind.Invalid)
				{
					planeID = MenuPadKind.COM;
				}

				obj = new GameObject();
				ngui.create_sprite(		obj , "ctrl_"+i , plane_table[(int)planeID] ,
										vec , 10 , pos_type );

				obj.transform.parent = obj_parent.transform;
				obj.transform.localPosition = vec;
				obj.transform.tag = "Icon";

				vec.x += 55;
			}
		}
		else
		{
			vec.x = -166;
			vec.y = 9.7f;
			for( int i = 0 ; i < count ; ++i )
			{
				planeID = ctrl[i];
				if(planeID == MenuPadKind.Invalid)
				{
					planeID = MenuPadKind.COM;
				}

				obj = new GameObject();
				ngui.create_sprite(		obj , "ctrl_"+i , small_plane_table[(int)planeID] ,
										vec , 10 , pos_type );

				obj.transform.parent = obj_parent.transform;
				obj.transform.localPosition = vec;
				obj.transform.tag = "Icon";

				if ( i == 1 )
				{
					vec.x = -166;
					vec.y = -10;
				}
				else
				{
					vec.x += 56;
				}
			}
		}
	}

	/// <summary>
	/// Must run before any Init_* call, because it creates the pool and anchor arrays and finds
	/// obj_parent and "Scene_Manager". Parts_Position is sized from PLATE_MAX's initial value of
	/// 64.
	/// </summary>
	void Awake()
	{
		inst = this;
		ngui					= Menu_ResourceManager.Get_Ngui();

		GameObject			callback = GameObject.Find( "Scene_Manager" );
		ngui_ladder = callback.AddComponent<Ngui_Lib>();

		ngui_ladder.init( "Interface/Ladder/ladder" );

		obj_tournament		= new GameObject[512];
		Parts_Position		= new Vector3[PLATE_MAX];
		Scroll_Offset	= 0;
		Scroll_Target	= 0;

		Scroll_Rect_Top = 0;
		Scroll_Rect_Bottom = Scroll_Rect_Size;

		top_position = Vector3.zero;

		Scroll_Limit_Top		= 300;

		obj_parent = GameObject.Find("Scroll_List/Corner_Left_Base");

		// Only y is reset to Scroll_Limit_Top; x and z keep their scene values until an Init_*
		// call sets them.
		obj_parent.transform.localPosition = new Vector3(obj_parent.transform.localPosition.x, Scroll_Limit_Top
																					, obj_parent.transform.localPosition.z );

		// Instantiates the next-match mark prefab, then hides the mark through its static
		// instance.
		var obj = Instantiate(Resources.Load("Interface/OrganizationManagement/Prefab/NextMatchMark", typeof(GameObject))) as GameObject;
		FP_NextMatchMark.inst.Show(false);
	}

	void Start()
	{
	}

	public int Get_PlateMax()
	{
		return PLATE_MAX;
	}


	/// <summary>
	/// Set by the Create methods to Scroll_Limit_Top plus (entries+1) rows.
	/// </summary>
	public float		Scroll_Limit_Bottom;
	/// <summary>
	/// Base y of obj_parent: 300 from Awake, or the FirePromoter parent's y after
	/// Init_Tournament_FP.
	/// </summary>
	public float		Scroll_Limit_Top;

	/// <summary>
	/// Entry count from the last Create call; it bounds scrolling for the Tournament and
	/// FirePromoter menus.
	/// </summary>
	int					regist_num;

	/// <summary>
	/// Pool of bracket sprites filled from index 0 by Create_Object and Create_Object_Scale, with
	/// obj_tournament_cnt as the next free slot.
	/// </summary>
	GameObject[]		obj_tournament;
	int					obj_tournament_cnt;

	/// <summary>
	/// Bracket anchor per plate, 227 to the right of each plate, filled by InitEntryPlate.
	/// </summary>
	Vector3[]			Parts_Position;


	GameObject[]			Obj_Plate;
	GameObject				obj_parent;
	GameObject[]			Obj_PickupPlate;

	Ngui_Lib				ngui;



	/// <summary>
	/// The scroll animation runs before the pickup pulse each frame; both are idle when their state
	/// says so.
	/// </summary>
	void Update()
	{
		Update_ScrollAnim();
		Update_Pickup_Plane();
	}
}
