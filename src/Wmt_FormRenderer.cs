/*
 * Builds a multi-part sprite figure under parentObj and repositions it for each animation form.
 * Part textures are loaded from Resources and sliced into fixed-size cell sprites per texture kind
 * and layer (partsSpr, tinted through colorTbl). The weapon sheet is kept as ready-made sprites in
 * the extra row at PartsTexEnum.Num, layer 0. SetForm or SetAtkRangForm destroys the previous
 * objects and creates one child GameObject, with a SpriteRenderer and a BoxCollider, for each
 * listed part and loaded layer, then sets its cell, sorting order, layer, transform and color. The
 * remaining methods act on the objects those calls left in PartsObj, so textures must be loaded
 * first, and AddMarker must run before the marker toggles.
 */
using UnityEngine;

/// <summary>
/// A plain class, not a component: it is created with the parent object and keeps all part objects,
/// renderers and sprites in fixed arrays of 20 rows by LayerMax layers.
/// </summary>
public class Wmt_FormRenderer
{
	/// <summary>
	/// Created part objects, stored by SetForm and SetAtkRangForm at [position in parts_list,
	/// layer], so parts_num must not exceed 20. A null slot means no object, and the tag, layer,
	/// marker and lookup loops skip it.
	/// </summary>
	GameObject[,]		PartsObj	= new GameObject[20,LayerMax];
	/// <summary>
	/// SpriteRenderer of each created object, filled alongside PartsObj with the same indices; the
	/// form passes write sprite, order, flip and color through it.
	/// </summary>
	SpriteRenderer[,]	SprRen		= new SpriteRenderer[20,LayerMax];
	/// <summary>
	/// Tint per texture kind and layer; the row at PartsTexEnum.Num, layer 0, belongs to the
	/// weapon. It is multiplied by the stored brightness whenever a part is shown or recolored.
	/// </summary>
	Color[,]			colorTbl	= new Color[10,LayerMax];
	/// <summary>
	/// Cell sprites per texture kind and layer. A null entry means that kind has no texture on that
	/// layer, and SetForm creates no object there; weapon sprites sit only at [PartsTexEnum.Num,
	/// 0].
	/// </summary>
	Sprite[,][]			partsSpr	= new Sprite[10,LayerMax][];
	/// <summary>
	/// Pixel size of the last texture sliced for each kind; the layer is not part of the index, so
	/// a later layer overwrites an earlier one.
	/// </summary>
	Vector2[]			texSize		= new Vector2[10];
	/// <summary>
	/// Brightness factor last applied to each object, indexed like PartsObj, kept so SetColor can
	/// reapply tint times brightness.
	/// </summary>
	float[,]			brightness	= new float[20,LayerMax];

	// アニメデータの絶対最大値
	private const int AnmDataMax	= 16;
	/// <summary>
	/// Number of layers per part; the layer index j is the last term added to the packed
	/// sortingOrder, where each list position takes a step of 16.
	/// </summary>
	public const int LayerMax		= 16;
	// セルの余白
	private const int CellMergin	= 2;

	/// <summary>
	/// Parent of every created part; it must be set before SetForm, which parents parts to it and
	/// copies its rotation.
	/// </summary>
	public GameObject				parentObj;
	public LayerEnum				playerLayerLocation;
	public LayerEnum				shadowLayerLocation;
	/// <summary>
	/// Selects the row of FormRenderer.SpecialPriTable that ApplySpecialPri uses for each shown
	/// part.
	/// </summary>
	public SpecialPriProcessEnum	ringPri;

	// パラメータのサイズ指定の配列
	private static float[,] TexSizeTbl = new float[,] {
		{ 96, 96 },	// Parts::Face
		{ 96, 96 },	// Parts::Chest
		{ 96, 96 },	// Parts::Body
		{ 96, 96 },	// Parts::UpArm
		{ 96, 96 },	// Parts::ForeArm
		{ 96, 96 },	// Parts::Shin
		{ 96, 96 },	// Parts::Thigh
		{ 64, 64 },	// Parts::Hand
		{ 64, 64 }, // Parts::Foot
		{ 96, 96 }, // Parts::Weapon
	};
	// パーツごとの画像種類
	private static int[] PartsTexTbl = new int[] {
		0,	// FormPartsEnum::Face
		1,	// FormPartsEnum::Chest
		2,	// FormPartsEnum::Body
		3,	// FormPartsEnum::UpperArm_L
		3,	// FormPartsEnum::UpperArm_R
		4,	// FormPartsEnum::ForeArm_L
		4,	// FormPartsEnum::ForeArm_R
		6,	// FormPartsEnum::Thigh_L
		6,	// FormPartsEnum::Thigh_R
		5,	// FormPartsEnum::Shin_L
		5,	// FormPartsEnum::Shin_R
		7,	// FormPartsEnum::Hand_L
		7,	// FormPartsEnum::Hand_R
		8,	// FormPartsEnum::Foot_L
		8,	// FormPartsEnum::Foot_R
		9,	// FormPartsEnum::Weapon
	};

	// 各FORMパーツの名称（デバッグ用）
	static private string[] PartsObjNamePrefix = new string[] {
		"Face_",
		"Chest_",
		"Body_",
		"UpperArm_L_",
		"UpperArm_R_",
		"ForeArm_L_",
		"ForeArm_R_",
		"Shin_L_",
		"Shin_R_",
		"Thigh_L_",
		"Thigh_R_",
		"Hand_L_",
		"Hand_R_",
		"Foot_L_",
		"Foot_R_",
		"Weapon_",
	};

	// 特殊プライオリティ処理用のレイヤー名
	static private string[] LayerNameTbl = new string[] {
		"BackAudienceSeats_Player",		// 0  背後観客 上
		"BackAudienceSeats_Player",		// 1  背後観客 下
		"BackAudienceSeats_Player",		// 2  背後観客　 先頭
		"Ring_Player",					// 3  リング
		"BackRope_Player",				// 4  後ろロープ
		"SideCorner_Player",			// 5  側面コーナー
		"FrontRope_Player",				// 6  前のロープ
		"FrontIronPillar_Player",		// 7  前の鉄柱
		"FrontIronPillar_Player",		// 8  前の鉄柱
	};

	//--------------------------------
	// パーツセットを行うためのテーブル
	//--------------------------------
	// WeaponSpriteInfo[n,0] wpn 画像内のセルの開始位置
	// WeaponSpriteInfo[n,1] wpn 画像のセル数
	private static int[,] WeaponSpriteInfo = new int[,] {
		{ 0, 7 },		// FormWeaponType::Chair
		{ 7, 7 },		// FormWeaponType::Table
		{ 14,7 },		// FormWeaponType::Kendo
		{ 21,7 },		// FormWeaponType::Sasbul
		{ 28,1 },		// FormWeaponType::Sword
		{ 29,1 },		// FormWeaponType::Spanner
		{ 30,1 },		// FormWeaponType::IronCameraStand
		{ 31,1 },		// FormWeaponType::IronPipe
		{ 32,42 },		// FormWeaponType::Ladder
		{ 74,24 },		// FormWeaponType::Tire
		{ 98,1 },		// FormWeaponType::PartChairLeg
		{ 99,1 },		// FormWeaponType::PartGlittering
		{ 100,1 },		// FormWeaponType::PartCamera
	};

	/// <summary>
	/// Static, so shared by all instances. Picks the row of WeaponSpriteInfo (first cell, cell
	/// count) used when a form shows the weapon; for example Ladder maps cellIdx 0..41 to sprites
	/// 32..73.
	/// </summary>
	private static WeaponEnum WeaponType = WeaponEnum.Chair;	// WPN配置用の現在の種類

	// コンストラクタ
	public Wmt_FormRenderer(GameObject po)
	{
		// No part objects exist until SetForm or SetAtkRangForm runs.
		parentObj = po;
		// 色テーブル初期化
		for( int i = 0; i < (int)PartsTexEnum.Num; i++ )
		{
			// Only the body-part rows start white; the weapon row's color keeps its default until
			// InitTexture(Wmt_PartsTexFileNameData) sets it.
			for( int j = 0; j < LayerMax; j++ )
			{
				colorTbl[i,j] = new Color(1.0f,1.0f,1.0f,1.0f);
			}
		}
	}

	// スプライト初期化
	public void InitSprite()
	{

	}

	// テクスチャ読み込み
	public void LoadPartsTex(PartsTexEnum tex_kind,int layer,string fn)
	{
		// fn is a Resources path without extension; a missing or non-texture asset gives null
		// here, and CreatePartsSprite then fails on tex.width.
		Texture2D tex = Resources.Load(fn) as Texture2D;
		// Sprites are created fresh on each call, replacing any earlier array for this kind and
		// layer.
		CreatePartsSprite(tex_kind,layer,tex);
	}

	// 武器テクスチャ読み込み
	public void LoadWeaponTex(string fn)
	{
		// Loads every Sprite sub-asset of the sheet; CreateWeaponSprite reads the first 101 of
		// them in the order returned.
		Object[] tex = Resources.LoadAll(fn,typeof(Sprite));
		CreateWeaponSprite(tex);
	}

	// パーツのスプライトの生成
	public void CreatePartsSprite(PartsTexEnum tex_kind,int layer,Texture2D tex)
	{
		// テクスチャはImageで作成されたのでImageサイズになる
		int tex_w = tex.width;
		int tex_h = tex.height;
		texSize[(int)tex_kind] = new Vector2(tex_w,tex_h);

		// Cell size comes from TexSizeTbl for this kind: 96x96, or 64x64 for the hand and foot
		// rows.
		int cell_w = (int)TexSizeTbl[(int)tex_kind,0];
		int cell_h = (int)TexSizeTbl[(int)tex_kind,1];
		// 余白分を加える
		int cell_w_num = (int)((tex_w) / (cell_w+CellMergin*2)) ;
		// Integer division drops any leftover strip: a 512-pixel-wide sheet of 96-pixel cells
		// gives 512/100 = 5 columns.
		int cell_h_num = (int)((tex_h) / (cell_h+CellMergin*2)) ;

		// スプライト配列確保
		partsSpr[(int)tex_kind,layer] = new Sprite[cell_h_num*cell_w_num];

		// Cells are numbered row by row from the top-left: with 5 columns, index 7 is column 2 of
		// row 1.
		for( int i = 0; i < (cell_h_num*cell_w_num); i++ )
		{
			// セルをくぎる矩形を生成していく
			float cell_pos_x = 0;
			float cell_pos_y = 0;
			int wcnt = (i % cell_w_num);
			int hcnt = (i / cell_w_num);
			cell_pos_x = cell_w * (wcnt);
			// Texture rects start at the bottom-left, so row hcnt's bottom edge is tex_h -
			// cell_h*(hcnt+1); on a 512-high sheet, row 0 starts at 416 before the margin
			// correction.
			cell_pos_y = (tex_h)-cell_h * (hcnt+1);	// テクスチャ画像は上側が1なので逆向きにする
			// Adds the margins of all earlier columns plus a 1-pixel inset: a 96-pixel cell in
			// column 1 starts at x = 96 + 1 + 4 = 101.
			cell_pos_x += CellMergin*0.5f + CellMergin*2*wcnt;		// cell_posを微調整して余白の補正を加える
			// Same correction downward: on a 512-high sheet row 0 starts at y = 415 and row 1 at
			// 320 - 1 - 4 = 315.
			cell_pos_y -= CellMergin*0.5f + CellMergin*2*hcnt;
			// Pivot at the cell center and 200 pixels per unit, so a 96-pixel cell is 0.48 units
			// across, matching the collider size set in SetForm.
			partsSpr[(int)tex_kind,layer][i] = Sprite.Create( tex, new Rect(cell_pos_x,cell_pos_y,cell_w,cell_h), new Vector2(0.5f,0.5f), 200, 0, SpriteMeshType.Tight );
		}

	}

	// 武器用のスプライト配列を生成
	public void CreateWeaponSprite(Object[] spr)
	{
		// 101 is the end of the last WeaponSpriteInfo range (start 100, count 1); spr must hold at
		// least that many entries or the loop throws.
		int max = 101;

		// スプライト配列確保
		partsSpr[(int)PartsTexEnum.Num,0] = new Sprite[max];

		// 渡されるのはスプライト用の動的生成ではなく、Resourceファイルのスプライト配列
		for( int i = 0; i < max; i++ )
		{
			// An entry that is not a Sprite is stored as null.
			Sprite s = spr[i] as Sprite;
			// Stored only at layer 0 of the weapon row, so SetForm creates one weapon object per
			// listed weapon part.
			partsSpr[(int)PartsTexEnum.Num,0][i] = s;
		}
	}

	// テクスチャ初期化
	public void InitTexture(Texture2D[] tex_list)
	{
		// パーツごとにテクスチャスプライトを生成する
		for( int i = 0; i < (int)PartsTexEnum.Num; i++ )
		{
			// tex_list is flat, LayerMax entries per kind: kind 2, layer 3 is index 2*16+3 = 35,
			// so the list needs (int)PartsTexEnum.Num*LayerMax entries.
			for( int j = 0; j < LayerMax; j++ )
			{
				int idx = (i * LayerMax) + j;
				Texture2D tex = tex_list[idx];
				// A null texture leaves that slot's sprites as they were, null unless loaded
				// earlier.
				if( tex == null ) continue;
				CreatePartsSprite((PartsTexEnum)i,j,tex);
			}
		}
	}

	// ファイル名データで指定されたテクスチャを読み込みます。
	public void InitTexture(Wmt_PartsTexFileNameData tex_list)
	{
		for(int i = 0; i < (int)PartsTexEnum.Num; i++)
		{
			// The layer count comes from the data array and must not exceed LayerMax, the width of
			// partsSpr and colorTbl.
			for(int j = 0; j < tex_list.partsTexInfo.GetLength(1); j++)
			{
				if(tex_list.partsTexInfo[i,j] == null) continue;
				// Resources path built from the data's directory and file name; LoadPartsTex
				// slices it into partsSpr[i,j].
				LoadPartsTex((PartsTexEnum)i, j, "Tools\\waza_make\\Texture\\Parts\\" 
					+ tex_list.dir + "\\" + tex_list.partsTexInfo[i,j].fileName);
				// Tint is taken only for slots that were loaded; other slots keep the
				// constructor's white.
				colorTbl[i,j] = tex_list.partsTexInfo[i,j].color;
			}
		}
		// The weapon sheet is loaded for every character, whatever the data lists.
		LoadWeaponTex("Tools\\waza_make\\Texture\\Parts\\Weapon\\godactex_");
		// Color32 converts to Color, so the weapon tint becomes (1,1,1,1) and weapon sprites show
		// untinted apart from brightness.
		colorTbl[(int)PartsTexEnum.Num,0] = new Color32(255,255,255,255);
	}

	// 特殊プライオリティ処理
	private void ApplySpecialPri(FormPartsEnum parts,int layer,SpecialPriProcessEnum ring_pri,int parts_pri)
	{
		// Returns when no object exists in this slot; a destroyed object also tests false.
		if( !PartsObj[(int)parts,layer] ) return;
		// ring_pri picks the table row and the part's own priority the column; a negative entry
		// keeps the default Ring_Player layer set at creation.
		int lv = FormRenderer.SpecialPriTable[(int)ring_pri,parts_pri];
		if( lv < 0 ) return;
		// lv indexes LayerNameTbl, whose nine names cover entries 0..8; the part then renders on
		// the named layer.
		PartsObj[(int)parts,layer].layer = LayerMask.NameToLayer(LayerNameTbl[lv]);
	}

	/// <summary>
	/// Maps a texture kind to a FormPartsEnum slot and counts the use in ck. Paired kinds go to the
	/// left slot on first use and to the right slot after that: for two UpperArm entries the first
	/// returns UpperArm_L and bumps ck[UpperArm_L] to 1, the second returns UpperArm_R; a third
	/// also returns the right slot. ck must be cleared between passes so both passes assign sides
	/// in the same order.
	/// </summary>
	private int TexKind2PartsKind(PartsTexEnum tex_kind, int[] ck)
	{
		// Stays -1 for Unknown or any kind not listed, and callers skip such parts.
		int kind = -1;
		switch(tex_kind)
		{
			case PartsTexEnum.Face:
				kind = (int)FormPartsEnum.Face;
				break;
			case PartsTexEnum.Chest:
				kind = (int)FormPartsEnum.Chest;
				break;
			case PartsTexEnum.Body:
				kind = (int)FormPartsEnum.Body;
				break;
				// 左右
			case PartsTexEnum.UpperArm:
				if(ck[(int)FormPartsEnum.UpperArm_L] <= 0)
				{
					kind = (int)FormPartsEnum.UpperArm_L;
				}else{
					kind = (int)FormPartsEnum.UpperArm_R;
				}
				break;
			case PartsTexEnum.ForeArm:
				if(ck[(int)FormPartsEnum.ForeArm_L] <= 0)
				{
					kind = (int)FormPartsEnum.ForeArm_L;
				}else{
					kind = (int)FormPartsEnum.ForeArm_R;
				}
				break;
			case PartsTexEnum.Shin:
				if(ck[(int)FormPartsEnum.Shin_L] <= 0)
				{
					kind = (int)FormPartsEnum.Shin_L;
				}else{
					kind = (int)FormPartsEnum.Shin_R;
				}
				break;
			case PartsTexEnum.Thigh:
				if(ck[(int)FormPartsEnum.Thigh_L] <= 0)
				{
					kind = (int)FormPartsEnum.Thigh_L;
				}else{
					kind = (int)FormPartsEnum.Thigh_R;
				}
				break;
			case PartsTexEnum.Hand:
				if(ck[(int)FormPartsEnum.Hand_L] <= 0)
				{
					kind = (int)FormPartsEnum.Hand_L;
				}else{
					kind = (int)FormPartsEnum.Hand_R;
				}
				break;
			case PartsTexEnum.Foot:
				if(ck[(int)FormPartsEnum.Foot_L] <= 0)
				{
					kind = (int)FormPartsEnum.Foot_L;
				}else{
					kind = (int)FormPartsEnum.Foot_R;
				}
				break;
			// 武器
			case PartsTexEnum.Num:
				kind = (int)FormPartsEnum.Weapon;
				break;
		}
		// Only valid slots are counted; -1 is returned without touching ck.
		if( kind >= 0 && kind <= (int)FormPartsEnum.Weapon )
		{
			ck[kind]++;
		}
		return kind;
	}

	// 色の設定
	public void SetColor(Color col)
	{
		// Stops before the weapon row, so the weapon keeps its own tint.
		for( int i = 0; i < (int)PartsTexEnum.Num; i++ )
		{
			for( int j = 0; j < LayerMax; j++ )
			{
				SetColor(i,j,col);
			}
		}
	}

	// 色の設定
	public void SetColor(int parts, int layer, Color col)
	{
		// Kinds with no sprites on this layer are ignored entirely, including the stored tint.
		if( partsSpr[parts,layer] == null ) return;

		// Stored even when no object currently shows it, so the next SetForm applies it.
		colorTbl[parts,layer] = col;

		SpriteRenderer sr;
		// 現在表示中のパーツにも色の変更反映
		switch(parts)
		{
			// Each case recolors the live renderers as tint times the brightness saved by SetForm,
			// alpha 1: tint (1, 0.5, 0.5) with brightness 0.75 gives (0.75, 0.375, 0.375, 1).
			case (int)PartsTexEnum.Face:
				sr = SprRen[(int)FormPartsEnum.Face,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.Face,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.Face,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.Face,layer],1.0f);
				break;
			case (int)PartsTexEnum.Chest:
				sr = SprRen[(int)FormPartsEnum.Chest,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.Chest,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.Chest,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.Chest,layer],1.0f);
				break;
			case (int)PartsTexEnum.Body:
				sr = SprRen[(int)FormPartsEnum.Body,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.Body,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.Body,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.Body,layer],1.0f);
				break;
			// Paired kinds share one tint, so both the left and right renderers are updated.
			case (int)PartsTexEnum.UpperArm:
				sr = SprRen[(int)FormPartsEnum.UpperArm_L,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.UpperArm_L,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.UpperArm_L,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.UpperArm_L,layer],1.0f);
				sr = SprRen[(int)FormPartsEnum.UpperArm_R,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.UpperArm_R,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.UpperArm_R,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.UpperArm_R,layer],1.0f);
				break;
			case (int)PartsTexEnum.ForeArm:
				sr = SprRen[(int)FormPartsEnum.ForeArm_L,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.ForeArm_L,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.ForeArm_L,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.ForeArm_L,layer],1.0f);
				sr = SprRen[(int)FormPartsEnum.ForeArm_R,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.ForeArm_R,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.ForeArm_R,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.ForeArm_R,layer],1.0f);
				break;
			case (int)PartsTexEnum.Shin:
				sr = SprRen[(int)FormPartsEnum.Shin_L,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.Shin_L,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.Shin_L,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.Shin_L,layer],1.0f);
				sr = SprRen[(int)FormPartsEnum.Shin_R,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.Shin_R,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.Shin_R,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.Shin_R,layer],1.0f);
				break;
			case (int)PartsTexEnum.Thigh:
				sr = SprRen[(int)FormPartsEnum.Thigh_L,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.Thigh_L,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.Thigh_L,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.Thigh_L,layer],1.0f);
				sr = SprRen[(int)FormPartsEnum.Thigh_R,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.Thigh_R,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.Thigh_R,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.Thigh_R,layer],1.0f);
				break;
			case (int)PartsTexEnum.Hand:
				sr = SprRen[(int)FormPartsEnum.Hand_L,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.Hand_L,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.Hand_L,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.Hand_L,layer],1.0f);
				sr = SprRen[(int)FormPartsEnum.Hand_R,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.Hand_R,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.Hand_R,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.Hand_R,layer],1.0f);
				break;
			case (int)PartsTexEnum.Foot:
				sr = SprRen[(int)FormPartsEnum.Foot_L,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.Foot_L,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.Foot_L,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.Foot_L,layer],1.0f);
				sr = SprRen[(int)FormPartsEnum.Foot_R,layer];
				if( sr ) sr.color = new Color(colorTbl[parts,layer].r*brightness[(int)FormPartsEnum.Foot_R,layer],colorTbl[parts,layer].g*brightness[(int)FormPartsEnum.Foot_R,layer],colorTbl[parts,layer].b*brightness[(int)FormPartsEnum.Foot_R,layer],1.0f);
				break;
		}
	}

	// パーツ単位のスケール変更
	public void SetScale(int parts,float scale)
	{
		// parts is a PartsTexEnum value; each layer that has sprites gets a uniform x/y scale on
		// the matching object, both sides for paired kinds. The matching objects must already
		// exist, so call this after SetForm.
		switch(parts)
		{
			case (int)PartsTexEnum.Face:
				for( int i = 0; i < LayerMax; i++ )
				{
					if( partsSpr[(int)PartsTexEnum.Face,i] != null )
					{
						PartsObj[(int)FormPartsEnum.Face,i].transform.localScale = new Vector3(scale,scale,1.0f);
					}
				}
				break;
			case (int)PartsTexEnum.Chest:
				for( int i = 0; i < LayerMax; i++ )
				{
					if( partsSpr[(int)PartsTexEnum.Chest,i] != null )
					{
						PartsObj[(int)FormPartsEnum.Chest,i].transform.localScale = new Vector3(scale,scale,1.0f);
					}
				}
				break;
			case (int)PartsTexEnum.Body:
				for( int i = 0; i < LayerMax; i++ )
				{
					if( partsSpr[(int)PartsTexEnum.Body,i] != null )
					{
						PartsObj[(int)FormPartsEnum.Body,i].transform.localScale = new Vector3(scale,scale,1.0f);
					}
				}
				break;
			case (int)PartsTexEnum.UpperArm:
				for( int i = 0; i < LayerMax; i++ )
				{
					if( partsSpr[(int)PartsTexEnum.UpperArm,i] != null )
					{
						PartsObj[(int)FormPartsEnum.UpperArm_L,i].transform.localScale = new Vector3(scale,scale,1.0f);
						PartsObj[(int)FormPartsEnum.UpperArm_R,i].transform.localScale = new Vector3(scale,scale,1.0f);
					}
				}
				break;
			case (int)PartsTexEnum.ForeArm:
				for( int i = 0; i < LayerMax; i++ )
				{
					if( partsSpr[(int)PartsTexEnum.ForeArm,i] != null )
					{
						PartsObj[(int)FormPartsEnum.ForeArm_L,i].transform.localScale = new Vector3(scale,scale,1.0f);
						PartsObj[(int)FormPartsEnum.ForeArm_R,i].transform.localScale = new Vector3(scale,scale,1.0f);
					}
				}
				break;
			case (int)PartsTexEnum.Shin:
				for( int i = 0; i < LayerMax; i++ )
				{
					if( partsSpr[(int)PartsTexEnum.Shin,i] != null )
					{
						PartsObj[(int)FormPartsEnum.Shin_L,i].transform.localScale = new Vector3(scale,scale,1.0f);
						PartsObj[(int)FormPartsEnum.Shin_R,i].transform.localScale = new Vector3(scale,scale,1.0f);
					}
				}
				break;
			case (int)PartsTexEnum.Thigh:
				for( int i = 0; i < LayerMax; i++ )
				{
					if( partsSpr[(int)PartsTexEnum.Thigh,i] != null )
					{
						PartsObj[(int)FormPartsEnum.Thigh_L,i].transform.localScale = new Vector3(scale,scale,1.0f);
						PartsObj[(int)FormPartsEnum.Thigh_R,i].transform.localScale = new Vector3(scale,scale,1.0f);
					}
				}
				break;
			case (int)PartsTexEnum.Hand:
				for( int i = 0; i < LayerMax; i++ )
				{
					if( partsSpr[(int)PartsTexEnum.Hand,i] != null )
					{
						PartsObj[(int)FormPartsEnum.Hand_L,i].transform.localScale = new Vector3(scale,scale,1.0f);
						PartsObj[(int)FormPartsEnum.Hand_R,i].transform.localScale = new Vector3(scale,scale,1.0f);
					}
				}
				break;
			case (int)PartsTexEnum.Foot:
				for( int i = 0; i < LayerMax; i++ )
				{
					if( partsSpr[(int)PartsTexEnum.Foot,i] != null )
					{
						PartsObj[(int)FormPartsEnum.Foot_L,i].transform.localScale = new Vector3(scale,scale,1.0f);
						PartsObj[(int)FormPartsEnum.Foot_R,i].transform.localScale = new Vector3(scale,scale,1.0f);
					}
				}
				break;
			// 武器
			case (int)PartsTexEnum.Num:
				// Weapon sprites exist only at layer 0, so only that layer's object is scaled.
				for( int i = 0; i < LayerMax; i++ )
				{
					if( partsSpr[(int)PartsTexEnum.Num,i] != null )
					{
						PartsObj[(int)FormPartsEnum.Weapon,i].transform.localScale = new Vector3(scale,scale,1.0f);
					}
				}
				break;
		}
	}

	// フォーム設定
	public void SetForm(int parts_num,FormPartsData[] parts_list,Vector2 center_pos,Vector2 ofs_pos,int form_pri,int anm_idx,
						FormDispInfo.FormDispFlags flags,FormSizeEnum size)
	{
		//プレイヤーパーツカウンタ：カウンタ(左右ペアパーツのセットでこのカウンタを使用)
		int[] ck = new int[(int)FormPartsEnum.Num];
		//既存パーツの破棄
		DestroyParts();
		//必要な分のパーツを生成
		for( int i = 0; i < parts_num; i++ )
		{
			// 画像が存在しない場合
			for( int j = 0; j < LayerMax; j++ )
			{
				// Unknown parts get no object.
				if( parts_list[i].texKind == PartsTexEnum.Unknown ) continue;
				// Objects are created only for layers whose texture was loaded, so a part gets
				// between zero and LayerMax objects.
				if( partsSpr[(int)parts_list[i].texKind,j] == null ) continue;
				/*********
				 *プレイヤーのパーツの生成
				 ********/
				FormPartsData pd = parts_list[i];
				int kind = TexKind2PartsKind(pd.texKind,ck);
				//デバッグ用にオブジェクト名を与える
				GameObject obj = new GameObject(PartsObjNamePrefix[kind]+j);
				//スプライトレンダーを持たせる
				obj.AddComponent<SpriteRenderer>();
				//BoxColliderを持たせる
				BoxCollider bc = obj.AddComponent<BoxCollider>();
				// Collider size is the cell size at 200 pixels per unit, the same rate
				// Sprite.Create uses: 96 pixels gives 0.48, 64 gives 0.32, with a depth of 0.1.
				bc.size = new Vector3(TexSizeTbl[(int)pd.texKind,0]/200,TexSizeTbl[(int)pd.texKind,1]/200,(float)0.1);
				// Matches the parent's rotation before parenting, so the part starts unrotated
				// relative to the parent.
				obj.transform.rotation = parentObj.transform.rotation;
				//生成するパーツオブジェクトを子要素としてくくりつける
				obj.transform.SetParent(parentObj.transform);

				//指定レイヤーのオブジェクトを配列に保持
				PartsObj[i,j] = obj;
				//そのオブジェクトのスプライトレンダーを取得
				SprRen[i,j] = PartsObj[i,j].GetComponent<SpriteRenderer>();
				// Every part starts on the Ring_Player layer; ApplySpecialPri may move it later.
				PartsObj[i,j].layer = LayerMask.NameToLayer(LayerNameTbl[3]);

			}
		}

		//表示しているパーツの非表示化
		for(int i = 0;i< 20;i++)
		{
			// Hides everything just created; the second pass activates only the objects it fully
			// configures, so any slot it skips stays hidden.
			for(int j = 0;j< PartsObj.GetLength(1);j++)
			{
				if(PartsObj[i,j]==null){continue;}
				PartsObj[i,j].SetActive(false);
			}
		}

		// A fresh counter makes the second pass assign left and right sides in the same order as
		// the first.
		ck = new int[(int)FormPartsEnum.Num]; //カウンタ初期化

		// Second pass: configures the objects created above, reached again through SprRen[i,j] and
		// PartsObj[i,j] with the same i and j.
		for( int i = 0; i < parts_num; i++ )
		{
			FormPartsData pd = parts_list[i];
			bool HFlip = false;
			bool VFlip = false;
			int kind = TexKind2PartsKind(pd.texKind,ck);
			if( kind < 0 ) continue;

			// 画像が存在しない場合
			for( int j = 0; j < LayerMax; j++ )
			{
				// PartsTexTbl turns the part slot back into its texture row: Hand_L and Hand_R
				// both use row 7, and Weapon uses row 9.
				if( partsSpr[PartsTexTbl[kind],j] == null ) continue;

				/***************
				 * パーツの組み立て
				 ***************/
				SpriteRenderer sr = SprRen[i,j];
				// Weapon cells index into one sheet holding every weapon type, offset by the
				// current WeaponType's start.
				if( kind == (int)FormPartsEnum.Weapon )
				{
					// 武器だけ特殊な配列になっているため、ここで差し替える
					int idx = WeaponSpriteInfo[(int)WeaponType,0] + pd.cellIdx;
					// セルの終端チェック
					int max = WeaponSpriteInfo[(int)WeaponType,1];
					// cellIdx must be below the type's cell count: for Ladder (start 32, count
					// 42), cellIdx 5 shows sprite 37, and cellIdx 42 is skipped, leaving the
					// object hidden.
					if( max <= pd.cellIdx ) continue;
					sr.sprite = partsSpr[PartsTexTbl[kind],j][idx];
				}
				else
				{
					// セルの終端チェック
					if( partsSpr[PartsTexTbl[kind],j].Length <= pd.cellIdx ) continue;
					// A cellIdx past the sliced cell count skips this layer, leaving its object
					// hidden.
					sr.sprite = partsSpr[PartsTexTbl[kind],j][pd.cellIdx];
				}
				// パーツの反転指定
				if( (pd.flags & FormPartsData.FormPartsFlags.Flip_H) != 0 ) HFlip = true;
				// Per-part flags flip only the sprite image; whole-form flips are handled by
				// position and rotation below.
				if( (pd.flags & FormPartsData.FormPartsFlags.Flip_V) != 0 ) VFlip = true;

				//フォームのプライオリティ算出
				int fl = 0 * 16 * 20 * 16 *7;
				// Packs the order so form priority outranks animation index, which outranks list
				// position, which outranks layer (fl is zero). Steps are 5120, 320 and 16, and
				// higher orders draw in front, so lower priorities, indices and positions come
				// forward, as does a higher layer. Example: form_pri 0, pri 1, anm_idx 0, i 0, j 2
				// gives 25600 + 4800 + 304 + 2 = 30706, then 30707 after the increment.
				int fo = (6-form_pri-pd.pri) * 16 * 20 * 16;
				int io = (15-anm_idx)        *20*16;
				int po = (19-i) *16;
				//レンダラーのオーダー変更
				sr.sortingOrder = fl + fo + io + po + j;
				// オーダーでは幕の前にパーツを持っていけなかったためここで＋１してしている
				sr.sortingOrder++;
				// 特殊プライオリティ処理
				ApplySpecialPri((FormPartsEnum)kind,j,ringPri,pd.pri);

				/**************************
				 *パーツごとの固有パラメータによるセット
				 *************************/
				Vector3 pos;
				Vector3 rot;
				Vector3 scale;
				Color col = new Color(0,0,0,0);
				float mCS;

				// Position starts from pd.pos[1]; y values from pd.pos and center_pos are negated
				// throughout.
				pos.x = pd.pos[1].x;	// x座標
				pos.y = -pd.pos[1].y;	// y座標
				// When flipped, the center is subtracted because pos.x is negated later: x 10 with
				// center 30 ends at -(10 - 30) = 20, or at 40 unflipped, so the center keeps its
				// side while the part offset mirrors.
				if( (flags&FormDispInfo.FormDispFlags.Flip_H) != 0 )
				{
					pos.x = pos.x - center_pos.x;	// 中心から反転する場合はマイナス
				}else{
					pos.x = pos.x + center_pos.x;	// 中心から反転しない場合はプラス
				}
				//1.0版のトレーナーからの数値に連動させるために反転させています 06/26追記
				pos.y = pos.y + -center_pos.y;
				
				// Non-M sizes add that size's own offset from pd.pos; size G also adds the
				// pd.pos[2] offset first.
				if( size != FormSizeEnum.M )
				{
					if( size == FormSizeEnum.G )
					{
						pos.x = pos.x + pd.pos[2].x;	// 反転はtxt_dataで指定
						pos.y = pos.y + -pd.pos[2].y;	// 反転はtxt_dataで指定
					}
					pos.x = pos.x + pd.pos[(int)size].x;	// 反転はtxt_dataで指定
					pos.y = pos.y + -pd.pos[(int)size].y;	// 反転はtxt_dataで指定
				}
				
				// ofs_pos gets the same sign treatment as the center, so after the mirror below it
				// keeps its direction; its y is subtracted unless Flip_V is set.
				if( (flags&FormDispInfo.FormDispFlags.Flip_H) != 0 )
				{
					pos.x = pos.x - ofs_pos.x;
				}else{
					pos.x = pos.x + ofs_pos.x;
				}
				if( (flags&FormDispInfo.FormDispFlags.Flip_V) != 0 )
				{
					pos.y = pos.y + ofs_pos.y;
				}else{
					pos.y = pos.y - ofs_pos.y;
				}
				// Only height follows the per-size scale; width stays 1.
				scale.x = 1.0f;
				scale.z = 1.0f;
				scale.y = 1.0f*pd.scale[(int)size];
				rot = Vector3.zero;
				// A horizontal flip mirrors the position and turns the part 180 degrees around y
				// so its sprite faces the other way; Flip_V does the same with y and the x axis.
				if( (flags&FormDispInfo.FormDispFlags.Flip_H) != 0 )
				{
					pos.x = pos.x * -1.0f;	// ミラー表示
					rot.y = 180;
				}
				if( (flags&FormDispInfo.FormDispFlags.Flip_V) != 0 )
				{
					pos.y = pos.y * -1.0f;	// ミラー表示
					rot.x = 180;
				}

				//パーツ反転の場合パーツを反転
				sr.flipX = HFlip;
				sr.flipY = VFlip;

				//インスペクタ→ワールドの変換率
				float r = 0.01f;
				// 位置・角度・スケール調整
				PartsObj[i,j].transform.localPosition = new Vector3(pos.x*r,pos.y*r,0.0f);
				// Negated because positive z rotation in Unity is counter-clockwise, so a positive
				// pd.ang turns the part clockwise.
				rot.z = -pd.ang;
				PartsObj[i,j].transform.localEulerAngles = rot;
				PartsObj[i,j].transform.localScale = new Vector3 (scale.x,scale.y,1.0f);

				//明度・カラー設定：カラーテーブルを使用して1.0版のカラーを実現
				col.r = 1.0f;
				col.g = 1.0f;
				col.b = 1.0f;
				col.a = 1.0f;
				// Each brightness step darkens by one eighth: 0 gives 1.0, 2 gives 0.75 and 8
				// gives black; alpha is always 1.
				mCS = 1.0f - 0.125f * pd.brightness;	// 明度は計算で求める
				sr.color = new Color(colorTbl[PartsTexTbl[kind],j].r*mCS,colorTbl[PartsTexTbl[kind],j].g*mCS,colorTbl[PartsTexTbl[kind],j].b*mCS,col.a);
				// SetColor multiplies new tints by this value, so recoloring keeps the darkening.
				brightness[i,j] = mCS;	// 色変更時の決定的設定のため保持しておく
				//オブジェクトの表示化
				PartsObj[i,j].SetActive(true);

			}//end for j
		}//end for i
	}//end SetForm

	// フォーム設定＆当たり判定用の矩形リサイズの統合化
	public void SetAtkRangForm(int parts_num,FormPartsData[] parts_list,Vector2 center_pos,Vector2 ofs_pos,Vector2 atkColPos,int form_pri,int anm_idx,
						FormDispInfo.FormDispFlags flags,FormSizeEnum size)
	{
		//プレイヤーパーツカウンタ：カウンタ(左右ペアパーツのセットでこのカウンタを使用)
		int[] ck = new int[(int)FormPartsEnum.Num];
		//既存パーツの破棄
		DestroyParts();
		//必要な分のパーツを生成
		for( int i = 0; i < parts_num; i++ )
		{
			// 画像が存在しない場合
			for( int j = 0; j < LayerMax; j++ )
			{
				if( parts_list[i].texKind == PartsTexEnum.Unknown ) continue;
				if( partsSpr[(int)parts_list[i].texKind,j] == null ) continue;
				/*********
				 *プレイヤーのパーツの生成
				 ********/
				FormPartsData pd = parts_list[i];
				int kind = TexKind2PartsKind(pd.texKind,ck);
				//デバッグ用にオブジェクト名を与える
				GameObject obj = new GameObject(PartsObjNamePrefix[kind]+j);
				//スプライトレンダーを持たせる
				obj.AddComponent<SpriteRenderer>();
				//BoxColliderを持たせる
				BoxCollider bc = obj.AddComponent<BoxCollider>();
				// Same collider size as SetForm; unlike there, the parent's rotation is not copied
				// before parenting.
				bc.size = new Vector3(TexSizeTbl[(int)pd.texKind,0]/200,TexSizeTbl[(int)pd.texKind,1]/200,(float)0.1);
				//生成するパーツオブジェクトを子要素としてくくりつける
				obj.transform.SetParent(parentObj.transform);

				//指定レイヤーのオブジェクトを配列に保持
				PartsObj[i,j] = obj;
				//そのオブジェクトのスプライトレンダーを取得
				SprRen[i,j] = PartsObj[i,j].GetComponent<SpriteRenderer>();
				PartsObj[i,j].layer = LayerMask.NameToLayer(LayerNameTbl[3]);

			}
		}

		//表示しているパーツの非表示化
		for(int i = 0;i< 20;i++)
		{
			for(int j = 0;j< PartsObj.GetLength(1);j++)
			{
				if(PartsObj[i,j]==null){continue;}
				PartsObj[i,j].SetActive(false);
			}
		}

		ck = new int[(int)FormPartsEnum.Num]; //カウンタ初期化

		for( int i = 0; i < parts_num; i++ )
		{
			FormPartsData pd = parts_list[i];
			bool HFlip = false;
			bool VFlip = false;
			int kind = TexKind2PartsKind(pd.texKind,ck);
			if( kind < 0 ) continue;

			// 画像が存在しない場合
			for( int j = 0; j < LayerMax; j++ )
			{
				if( partsSpr[PartsTexTbl[kind],j] == null ) continue;

				/***************
				 * パーツの組み立て
				 ***************/
				SpriteRenderer sr = SprRen[i,j];
				if( kind == (int)FormPartsEnum.Weapon )
				{
					// 武器だけ特殊な配列になっているため、ここで差し替える
					int idx = WeaponSpriteInfo[(int)WeaponType,0] + pd.cellIdx;
					// セルの終端チェック
					int max = WeaponSpriteInfo[(int)WeaponType,1];
					if( max <= pd.cellIdx ) continue;
					sr.sprite = partsSpr[PartsTexTbl[kind],j][idx];
				}
				else
				{
					// セルの終端チェック
					if( partsSpr[PartsTexTbl[kind],j].Length <= pd.cellIdx ) continue;
					sr.sprite = partsSpr[PartsTexTbl[kind],j][pd.cellIdx];
				}
				// パーツの反転指定
				if( (pd.flags & FormPartsData.FormPartsFlags.Flip_H) != 0 ) HFlip = true;
				if( (pd.flags & FormPartsData.FormPartsFlags.Flip_V) != 0 ) VFlip = true;

				//フォームのプライオリティ算出
				int fl = 0 * 16 * 20 * 16 *7;
				int fo = (6-form_pri-pd.pri) * 16 * 20 * 16;
				int io = (15-anm_idx)        *20*16;
				int po = (19-i) *16;
				//レンダラーのオーダー変更
				sr.sortingOrder = fl + fo + io + po + j;
				// オーダーでは幕の前にパーツを持っていけなかったためここで＋１してしている
				sr.sortingOrder++;
				// 特殊プライオリティ処理
				ApplySpecialPri((FormPartsEnum)kind,j,ringPri,pd.pri);

				/**************************
				 *パーツごとの固有パラメータによるセット
				 *************************/
				Vector3 pos;
				Vector3 rot;
				Vector3 scale;
				Color col = new Color(0,0,0,0);
				float mCS;

				pos.x = pd.pos[1].x;	// x座標
				pos.y = -pd.pos[1].y;	// y座標

				// x中心位置は反転処理する必要ない。また過去処理では反転時に逆方向にずれていたので修正
				pos.x = pos.x + center_pos.x;
				//1.0版のトレーナーからの数値に連動させるために反転させています 06/26追記
				pos.y = pos.y + -center_pos.y;
				
				// Only the size's own offset is added; size G gets no extra pd.pos[2] term here.
				if( size != FormSizeEnum.M )
				{
					pos.x = pos.x + pd.pos[(int)size].x;	// 反転はtxt_dataで指定
					pos.y = pos.y + -pd.pos[(int)size].y;	// 反転はtxt_dataで指定

				}
				
				if( (flags&FormDispInfo.FormDispFlags.Flip_H) != 0 )
				{
					pos.x = pos.x - ofs_pos.x;
				}else{
					pos.x = pos.x + ofs_pos.x;
				}
				if( (flags&FormDispInfo.FormDispFlags.Flip_V) != 0 )
				{
					pos.y = pos.y + ofs_pos.y;
				}else{
					pos.y = pos.y - ofs_pos.y;
				}

				scale.x = 1.0f;
				scale.z = 1.0f;
				scale.y = 1.0f*pd.scale[(int)size];
				// Starts from the object's current world angles rather than from zero.
				rot = PartsObj[i,j].transform.eulerAngles;
				// The mirror is applied when Flip_H is clear, the reverse of SetForm's test.
				if( (flags&FormDispInfo.FormDispFlags.Flip_H) == 0 )
				{
					pos.x = pos.x * -1.0f;	// ミラー表示
					rot.y = 180;
				}
				if( (flags&FormDispInfo.FormDispFlags.Flip_V) != 0 )
				{
					pos.y = pos.y * -1.0f;	// ミラー表示
					rot.x = 180;
				}

				//判定オフセット追加
				float addX = atkColPos.x*0.020833334f;
				float addY = -atkColPos.y*0.020833334f;

				//パーツ反転の場合パーツを反転
				sr.flipX = HFlip;
				sr.flipY = VFlip;

				//インスペクタ→ワールドの変換率
				float r = 0.01f;
				// 位置・角度・スケール調整
				PartsObj[i,j].transform.localPosition = new Vector3(pos.x*r + addX,pos.y*r,addY);
				PartsObj[i,j].transform.localRotation = Quaternion.AngleAxis(pd.ang, new Vector3(0f, 0f, -1f));
				rot.z = -pd.ang;
				// World angles are written, so the parent's rotation is not combined with rot: x
				// and y come from the flips or the current angles, and z is -pd.ang.
				PartsObj[i,j].transform.eulerAngles = rot;
				PartsObj[i,j].transform.localScale = new Vector3 (scale.x,scale.y,1.0f);

				//明度・カラー設定：カラーテーブルを使用して1.0版のカラーを実現
				col.r = 1.0f;
				col.g = 1.0f;
				col.b = 1.0f;
				col.a = 1.0f;
				mCS = 1.0f - 0.125f * pd.brightness;	// 明度は計算で求める
				sr.color = new Color(colorTbl[PartsTexTbl[kind],j].r*mCS,colorTbl[PartsTexTbl[kind],j].g*mCS,colorTbl[PartsTexTbl[kind],j].b*mCS,col.a);
				brightness[i,j] = mCS;	// 色変更時の決定的設定のため保持しておく
				//オブジェクトの表示化
				PartsObj[i,j].SetActive(true);

			}//end for j
		}//end for i
	}//end SetAtkRangForm

	// WPNのタイプを設定
	public void SetWeaponType(WeaponEnum type)
	{
		// Must be set before SetForm for the right weapon's cells to show; the change applies to
		// every instance.
		WeaponType = type;
	}

	// 各パーツにマーカーを追加する
	// パーツの大きさに合わせて64または96のマーカーテクスチャを使う
	public void AddMarker()
	{
		// Both marker textures are loaded and turned into sprites on every call.
		Texture2D tex = Resources.Load("Tools\\waza_make\\Texture\\Parts\\Marker\\Marker64") as Texture2D;
		Texture2D texL = Resources.Load("Tools\\waza_make\\Texture\\Parts\\Marker\\Marker96") as Texture2D;
		Sprite sp = Sprite.Create( tex, new Rect(0.0f, 0.0f, 64,64), new Vector2(0.5f,0.5f), 200, 0, SpriteMeshType.Tight );
		// Full-texture sprites at 200 pixels per unit, the same rate as the part sprites and
		// colliders.
		Sprite spL = Sprite.Create( texL, new Rect(0.0f, 0.0f, 96,96), new Vector2(0.5f,0.5f), 200, 0, SpriteMeshType.Tight );

		for(int i = 0;i< 20;i++)
		{
			// 16 here equals LayerMax.
			for(int j = 0;j< 16;j++)
			{
				if(PartsObj[i,j]==null){continue;}
				
				GameObject metObj = new GameObject ("Marker");
				metObj.transform.SetParent(PartsObj[i,j].transform);
				// The marker takes the part's layer, including any set by ApplySpecialPri, so the
				// same cameras render it.
				metObj.layer = metObj.transform.parent.gameObject.layer;
				
				// GetComponentInParent checks the marker first, which has no collider, and then
				// finds the part's collider.
				BoxCollider bc = metObj.GetComponentInParent<BoxCollider>();

				if(bc)
				{
					// Collider width converted back to pixels, e.g. 0.48 units gives 96.
					float sX = (bc.size.x*200);
					metObj.transform.localScale = new Vector3(1,1,1);
					metObj.transform.localPosition = Vector2.zero;

					// 親パーツの回転をそのまま使う
					metObj.transform.localRotation = Quaternion.identity;

					SpriteRenderer m_sr = metObj.AddComponent<SpriteRenderer>();
					m_sr.sprite = (sX == 32)?(sp):(spL);
					// A fixed order, independent of the part's packed sortingOrder.
					m_sr.sortingOrder = 20000;
				}
			}
		}
	}

	// マーカーの表示切替
	public void SetMarkerActive(bool isActive)
	{
		// Each part's first child is taken to be its marker, so AddMarker must have run:
		// GetChild(0) throws on a part with no children.
		for(int i = 0;i< 20;i++)
		{
			for(int j = 0;j< 16;j++)
			{
				if(PartsObj[i,j]!=null)
				{PartsObj[i,j].transform.GetChild(0).gameObject.SetActive(isActive);}
			}
		}
	}
	//マーカーの個別指定
	public void SetMarkerActive(int idx,bool isActive)
	{
		// idx counts only existing objects, row by row and then layer by layer, the same order
		// GetObjIdx and GetPartsObj use; an idx past the last object changes nothing.
		int cnt = 0;

		for(int i = 0;i< 20;i++)
		{
			for(int j = 0; j< 16; j++)
			{
				if(PartsObj[i,j]==null){continue;}
				
				if(cnt==idx)
				{
					PartsObj[i,j].transform.GetChild(0).gameObject.SetActive(isActive);
					return;
				}
				
				cnt++;
			}
		}
	}
	
	// タグを設定する
	public void SetTag(string tag)
	{
		// The tag must be defined in the project's tag list, or Unity throws when it is assigned.
		for(int i = 0;i< 20;i++)
		{
			for(int j = 0;j< 16;j++)
			{
				if(PartsObj[i,j]!=null)
				{PartsObj[i,j].tag = tag;}
			}
		}
	}
	
	// レイヤーを変更する
	public void SetLayer(int l)
	{
		// l is a layer number, not a name, and replaces any special layer set per part.
		for(int i = 0;i< 20;i++)
		{
			for(int j = 0;j< 16;j++)
			{
				if(PartsObj[i,j]!=null)
				{PartsObj[i,j].layer = l;}
			}
		}
	}

	// パーツの破棄
	public void DestroyParts()
	{
		// Destroy takes effect at the end of the frame, but the slots are cleared now so later
		// loops treat them as empty.
		for(int i = 0;i< 20;i++)
		{
			for(int j = 0;j< 16;j++)
			{
				if(PartsObj[i,j]!=null)
				{
					GameObject.Destroy(PartsObj[i,j]);
					PartsObj[i,j] = null;
				}
			}
		}
	}

        // 有効なパーツの番号を返す
	public int GetObjIdx(GameObject obj)
	{
		// Returns obj's position among existing objects, in the same order GetPartsObj uses, or -1
		// if it is not one of them, including when obj is null.
		int cnt = 0;
		for(int i = 0;i< 20;i++)
		{
			for(int j = 0;j< PartsObj.GetLength(1);j++)
			{
				if(PartsObj[i,j]==null){continue;}
				
				if(PartsObj[i,j]==obj)
				{
					return cnt;
				}

				cnt++;
			}
		}
		
		return -1;
	}

        // index番目のパーツを返す
	public GameObject GetPartsObj(int idx)
	{
		// Inverse of GetObjIdx: GetPartsObj(GetObjIdx(o)) returns o for any live part, and null
		// when idx is out of range.
		int cnt = 0;

		for(int i = 0;i< 20;i++)
		{
			for(int j = 0;j< PartsObj.GetLength(1);j++)
			{
				if(PartsObj[i,j]==null){continue;}
				
				if(cnt==idx)
				{
					return PartsObj[i,j];
				}
				cnt++;
			}
		}
		
		//なければnull
		return null;
	}

	// マジックナンバー排除用の定義
	public enum FormPartsEnum
	{
		/// <summary>
		/// Values 0..15 are the part slots; the form passes size their counter by Num (16), and
		/// PartsTexTbl lists its entries in this order.
		/// </summary>
		Face = 0,
		Chest,
		Body,
		/// <summary>
		/// TexKind2PartsKind counts every use of a paired kind on the left slot and picks the right
		/// slot once that count is above zero.
		/// </summary>
		UpperArm_L,		// +1にUpperArm_R,		// が続く左右ペアパーツ
		UpperArm_R,		// 上記
		ForeArm_L,		// +1にForeArm_R,		// が続く左右ペアパーツ
		ForeArm_R,		// 上記
		Thigh_L,		// +1にThigh_R,		// が続く左右ペアパーツ
		Thigh_R,		// 上記
		Shin_L,		// +1にShin_R,		// が続く左右ペアパーツ
		Shin_R,		// 上記
		Hand_L,		// +1にHand_R,		// が続く左右ペアパーツ
		Hand_R,		// 上記
		Foot_L,		// +1にFoot_R,		// が続く左右ペアパーツ
		Foot_R,		// 上記
		Weapon,		// 武器 この段階では名称がPartsTexEnumと一致しない
		Num,		// カウント用
	};

	// マジックナンバー排除用の定義
	private enum PriGroup
	{
		A = 0,
		B,
		C,
		D,
		Num,
		/// <summary>
		/// All is an alias of Num, value 4.
		/// </summary>
		All = Num,
	}

	
}//end class
