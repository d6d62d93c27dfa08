/*
 * Draws a layered sprite character from fifteen body-part objects, each a stack of up to sixteen
 * texture layers cut from cell sheets. Costume textures are loaded into partsTex synchronously,
 * through coroutines, or from a cache, and are usually merged with their highlight maps by
 * TextureSynthesizer; layerNum records how many layers each texture kind holds. InitSprite must
 * run after a texture load, because it creates one child GameObject and SpriteRenderer for each
 * loaded layer. For each pose, SetForm hides everything, then places, scales, tints and sort-keys
 * each listed part, and ApplySortingOrder later remaps those keys through PriorityManager. The
 * held weapon and six prop items share one sort-key row and use the same placement math.
 */
using System;
using UnityEngine;

public class FormRenderer
{
	/// <summary>
	/// Parent transform for every created part object. The constructor sets it to the player's
	/// GameObject when a player is given, and otherwise to the explicit parent argument.
	/// </summary>
	public GameObject parentObj = null;
	/// <summary>
	/// Owning player, which may be null. When it is null, prop items are not reparented and
	/// SetWeaponObj draws nothing.
	/// </summary>
	private Player		plObj;

	public int linkCnt = 0;
	
    public GrappleState	grappleState;
	/// <summary>
	/// ApplyPartsLayer gives every part object and prop item the layer for playerLayerLocation, and
	/// gives the shadow object the layer for shadowLayerLocation.
	/// </summary>
	public LayerEnum	playerLayerLocation;
	public LayerEnum	shadowLayerLocation;
	public WeaponEnum	weaponKind;

	// settings
	public Material BaseCustomSprite_H = new Material(Shader.Find("FiPro/CustomSprite_HighlightMap"));
	/// <summary>
	/// Shared template materials. InitSprite assigns the highlight-map variant or the plain one to
	/// every renderer, depending on its hl_map argument.
	/// </summary>
	public Material BaseCustomSprite = new Material(Shader.Find("FiPro/CustomSprite"));

	/// <summary>
	/// In SetPartsObj this selects which pd.scale entry stretches a part vertically and which
	/// pd.pos entries are added on top of the M-size position.
	/// </summary>
	public FormSizeEnum	formSize; 		// プレイヤーの体格
	/// <summary>
	/// At zero or below, the face and chest poison layers are not drawn. At or below
	/// PoisonedClearAnmFrm they fade linearly toward zero.
	/// </summary>
	public int 		    PoisonedCnt;	// 毒攻撃を受けてから数えるフレーム数
	public int			dcnt;

	public const int PoisonedDuration					= 3600;	// 毒攻撃の効果持続フレーム数
	/// <summary>
	/// Example: with PoisonedCnt at 900, the poison layer alpha is 900 / 1800 = 0.5.
	/// </summary>
	private const int PoisonedClearAnmFrm				= 1800; // この効果持続が切れそうになると毒効果を弱くする

	/// <summary>
	/// The sort-key packing in CalcSortingOrder reserves FormPrimitiveMax slots for the part's
	/// position in the form list, so that position must stay below 20 for 19 - idx to stay in
	/// 0..19.
	/// </summary>
	public const int FormPrimitiveMax 					= 20;
	/// <summary>
	/// Column count of every per-layer table: at most sixteen texture layers per texture kind or
	/// part object.
	/// </summary>
	private const int AnmDataMax						= 16;
	public const int LayerMax							= 16;

    private const uint GFS_ATTR_HFLIP  					= 0x00000001;       // 水平反転描画
    private const uint GFS_ATTR_VFLIP  					= 0x00000002;       // 垂直反転描画
    private const int DOP_HFLIP 						= 0x00000080;
    private const int DOP_VFLIP 						= 0x00000040;

	private const float zblock 							= 500.0f;
	
	private const int CellMergin                        = 2;

	/// <summary>
	/// PartsObjMax matches the fifteen entries of PartsTexTbl and PartsObjNamePrefix. PartsTexMax
	/// matches the nine entries of TexSizeTbl and CellSizeTbl.
	/// </summary>
	private const int PartsObjMax						= 15;	// 表示パーツオブジェクトの種類数
	private const int PartsTexMax						= 9;	// パーツテクスチャの種類数
	private const int SortKeyMax						= 16;	// ソートキーの種類数(武器を含む)
	
	// 特殊プライオリティ
	public        SpecialPriProcessEnum ringPri;
	public        int          		    xpri       					= 1;
	public        float        		    range      					= 0;
	/// <summary>
	/// Per-form count of how often each part-object row has been claimed. TexKind2PartsKind reads
	/// it to send the first of a pair to _L and the next to _R, and SetForm zeroes it.
	/// </summary>
	private       int[]        		    partsUseCnt 				= new int[15];
	/// <summary>
	/// When false, SetPartsObj skips the face and chest layer at bloodLayerIdx.
	/// </summary>
	public        bool         		    isBleeding					= false;
	/// <summary>
	/// Cleared at the start of SetForm and set by ApplySpecialPri whenever a table entry overrides
	/// a part's Unity layer. It therefore reports whether the last form used any override.
	/// </summary>
	public        bool         		    SpecialPriorityApplied 		= false;

	/// <summary>
	/// All four flags are cleared together by ResetAllPosFlags.
	/// </summary>
	public bool pos_OutOfRope 											= false;
	public bool pos_OutOfRing 											= false;
	public bool pos_FrontHalfOfRing 									= false;
	public bool pos_FrontOfRunway 										= false;

	/// <summary>
	/// Both arrays are indexed [part object, layer]. InitSprite creates the entries and the Destroy
	/// methods clear them, and SprRen[i, j] is always the renderer on PartsObj[i, j].
	/// </summary>
	private SpriteRenderer      [,] SprRen;
	public  GameObject          [,] PartsObj;

	// PartsTexEnumと一対一
	private Color				[,]	   colorTbl = new Color[PartsTexMax, AnmDataMax];
	/// <summary>
	/// Indexed [texture kind, layer]. Left and right part objects read the same row, so both sides
	/// of a pair share one texture set.
	/// </summary>
	public  Texture2D		    [,]	   partsTex = new Texture2D[PartsTexMax, AnmDataMax];
	/// <summary>
	/// Records where each texture came from. Created textures belong to this object and are
	/// destroyed by DestroySprite; Resource textures are only dereferenced.
	/// </summary>
	public  PartsTexSrc			[,]	   partsTexSrc = new PartsTexSrc[PartsTexMax, AnmDataMax];

	/// <summary>
	/// Number of contiguous layers loaded per texture kind, counted from 0. InitSprite creates that
	/// many objects per part, and SetPartsObj iterates over that many layers.
	/// </summary>
	private int[] layerNum = new int[PartsTexMax];

	/// <summary>
	/// Float keys let one table serve both sort modes: integer packed keys from CalcSortingOrder,
	/// or y-based keys from CalcSortingOrder2.
	/// </summary>
	private float[,] sortKey = new float[SortKeyMax, AnmDataMax];         // レイヤーソートに用いるキー
	/// <summary>
	/// Marks which sortKey entries were written during the current form. SetForm clears all of
	/// them, so ApplySortingOrder only touches parts shown in that form.
	/// </summary>
	private bool[,] isSortKeyValid = new bool[SortKeyMax, AnmDataMax];

	//---
	public int[]			linkedPlayer = new int[4];
	/// <summary>
	/// Six prop-item weapons, created by the constructor in prd_item_tbl order and switched on per
	/// form by SetPrdItem.
	/// </summary>
	public Weapon[]			PrdItemObj = new Weapon[6];
	/// <summary>
	/// Horizontal scale per texture kind used in SetPartsObj. Face and Hand also apply it
	/// vertically.
	/// </summary>
	public float[]			partsScale = new float[PartsTexMax];
	/// <summary>
	/// Global multiplier on RGB in SetPartsObj, applied after the per-part brightness term.
	/// </summary>
	public float			brightness = 1;

	public void SetFormSize(FormSizeEnum sz) { formSize = sz; }

	/// <summary>
	/// Layer indices of the blood and poison overlays. While they hold -1, no layer matches them,
	/// so no layer is treated as an overlay until a texture initializer sets them.
	/// </summary>
	private int bloodLayerIdx = -1;
	private int facePoisonLayerIdx = -1;
	private int chestPoisonLayerIdx = -1;

	/// <summary>
	/// Binds to the player, sets every color to opaque white and every part scale to 1, and creates
	/// the six prop-item weapons hidden when a PlayerMan instance exists. Textures and sprites are
	/// created later by the InitTexture methods and InitSprite.
	/// </summary>
	public FormRenderer(Player pl_obj, GameObject parent = null)
	{
        SprRen = new SpriteRenderer[PartsObjMax, AnmDataMax];
        PartsObj = new GameObject[PartsObjMax, AnmDataMax];
        
		plObj = pl_obj;
		if (pl_obj)
		{
			parentObj = pl_obj.gameObject;
		}
		else
		{
			parentObj = parent;
		}

		// initialize color table
		for (int c = 0; c < PartsTexMax; ++c)
		{
            for (int i = 0; i < AnmDataMax; ++i)
            {
                colorTbl[c, i] = new Color(1, 1, 1, 1);
            }

			partsScale[c] = 1;
		}
		
		// 場外武器オブジェクト
		if (PlayerMan.inst)
		{
			// PrdItemObj has six slots and prd_item_tbl has six entries, so slot a holds the
			// weapon created for prd_item_tbl[a].
			for (int a = 0; a < prd_item_tbl.Length; ++a)
			{
				PrdItemObj[a] = PlayerMan.inst.CreateWeapon_ForPrdItem(prd_item_tbl[a]);
				if (plObj)
				{
					PrdItemObj[a].gameObject.transform.SetParent(plObj.gameObject.transform);
				}
				// Hidden until a form lists the item; SetForm hides all of them again on every
				// call.
				PrdItemObj[a].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// For each of the fifteen part rows, adds layerNum[texture kind] children named by the row
	/// prefix plus the layer index, each with a SpriteRenderer showing cell 0 of its layer texture.
	/// It must run after a texture initializer, because with layerNum still zero nothing is
	/// created.
	/// </summary>
	public void InitSprite(bool hl_map = false)
	{
		//前処理
		if (parentObj == null || parentObj.transform == null)
		{
            // Without a parent nothing is created and every PartsObj entry stays null, which later
            // methods treat as the part not being present.
            return;
        }

        for (int i = 0; i < PartsObjMax; ++i)
        {
            // Paired rows such as UpperArm_L and UpperArm_R read the same layerNum entry, so both
            // sides get the same number of layers.
            for (int j = 0; j < layerNum[(int)PartsTexTbl[i]]; ++j)
            {
                GameObject imgObj = new GameObject(PartsObjNamePrefix[i] + j);
                PartsObj[i, j] = imgObj;
                imgObj.transform.SetParent(parentObj.transform);
                imgObj.AddComponent<SpriteRenderer>();
                SprRen[i, j] = PartsObj[i, j].GetComponent<SpriteRenderer>();

                if (hl_map)
                {
	                SprRen[i, j].material = BaseCustomSprite_H;
                }
                else
                {
	                SprRen[i, j].material = BaseCustomSprite;
                }
                // Shader color channels start at 1; the visible tint comes from
                // SpriteRenderer.color, which SetPartsObj sets.
                SprRen[i, j].material.SetFloat("_Color_R", 1f);
                SprRen[i, j].material.SetFloat("_Color_G", 1f);
                SprRen[i, j].material.SetFloat("_Color_B", 1f);
                SprRen[i, j].material.SetFloat("_Color_A", 1f);

                Texture2D tex = partsTex[(int) PartsTexTbl[i], j];
                // Example: Face cell 0 gives Rect(1, 603, 96, 96) on the 532x700 sheet. The shader
                // then shifts the UVs per pose through _UVOfsX and _UVOfsY.
                Rect      rect = CalcPartsRect(PartsTexTbl[i], 0);
                // Pivot is at the cell center with 200 pixels per world unit, so a 96-pixel cell
                // is 0.48 units wide.
                SprRen[i, j].sprite = Sprite.Create(tex, rect, new Vector2(0.5f, 0.5f), 200f, 0, SpriteMeshType.FullRect);
                // Every new part starts on the BackRope layer until ApplyPartsLayer or
                // SetPartsLayer moves it.
                imgObj.layer = LayerMan.GetLayerID(LayerEnum.BackRope);
            }
        }
    }
	/// <summary>
	/// Tears down what InitSprite and the texture initializers built: first textures, then
	/// materials and renderers, then objects. Finally it resets colors to white and layerNum to 0,
	/// so the next texture load starts counting from scratch.
	/// </summary>
	public void DestroySprite() 
	{
		for (int i = 0; i < partsTex.GetLength(0); ++i) {
			for (int j = 0; j < partsTex.GetLength(1); ++j) {
				if (partsTex[i, j] != null) {
					// Only synthesized textures are destroyed. Resource textures are left to the
					// resource system and only have their references cleared.
					if (partsTexSrc[i, j] == PartsTexSrc.Created) {
						GameObject.DestroyImmediate(partsTex[i, j], false);
					}
				}
				partsTex[i, j] = null;
				partsTexSrc[i, j] = PartsTexSrc.Empty;
			}
		}

		for (int i = 0; i < PartsObjMax; ++i) {
			for (int j = 0; j < AnmDataMax; ++j) {
				if (SprRen[i, j] != null) {
                    GameObject.DestroyImmediate(SprRen[i, j].material);
                    SprRen[i, j].material = null;
                    GameObject.DestroyImmediate(SprRen[i, j]);
					SprRen[i, j] = null;
				}
			}
		}
		for (int i = 0; i < PartsObjMax; ++i) {
			for (int j = 0; j < AnmDataMax; ++j) {
				// Unity's overloaded bool test treats destroyed objects as false, so objects
				// already destroyed elsewhere are skipped here.
				if (PartsObj[i, j]) {
					GameObject.DestroyImmediate(PartsObj[i, j]);
					PartsObj[i, j] = null;
				}
			}
		}

		for (int i = 0; i < PartsTexMax; ++i) {
			for (int j = 0; j < AnmDataMax; ++j) {
				colorTbl[i, j] = Color.white;
			}
			// Zeroing layerNum matters because InitTexture(Texture2D[]) adds to it rather than
			// assigning it.
			layerNum[i] = 0;
		}
	}
	
	// Resourcesから読み込んだテクスチャは破棄しない
	public void DestroySprite_LoadedFromResources() 
	{
		// Unlike DestroySprite, every texture reference is dropped without destroying any texture,
		// Created ones included. Renderer and object teardown is the same.
		for (int i = 0; i < partsTex.GetLength(0); ++i) {
			for (int j = 0; j < partsTex.GetLength(1); ++j) {
				partsTex[i, j] = null;
				partsTexSrc[i, j] = PartsTexSrc.Empty;
			}
		}

		for (int i = 0; i < PartsObjMax; ++i) {
			for (int j = 0; j < AnmDataMax; ++j) {
				if (SprRen[i, j] != null) {
					GameObject.DestroyImmediate(SprRen[i, j].material);
					SprRen[i, j].material = null;
					GameObject.DestroyImmediate(SprRen[i, j]);
					SprRen[i, j] = null;
				}
			}
		}
		for (int i = 0; i < PartsObjMax; ++i) {
			for (int j = 0; j < AnmDataMax; ++j) {
				if (PartsObj[i, j]) {
					GameObject.DestroyImmediate(PartsObj[i, j]);
					PartsObj[i, j] = null;
				}
			}
		}

		for (int i = 0; i < PartsTexMax; ++i) {
			for (int j = 0; j < AnmDataMax; ++j) {
				colorTbl[i, j] = Color.white;
			}
			layerNum[i] = 0;
		}
	}

	// パーツテクスチャの画像サイズ
	public static Vector2[] TexSizeTbl = new[] {
		new Vector2(532, 700), 	// Face
		new Vector2(700, 800),	// Chest
		new Vector2(700, 800),	// Body
		new Vector2(700, 800),	// UpperArm
		new Vector2(700, 800),	// ForeArm
		new Vector2(700, 800),	// Shin
		new Vector2(1200, 700),	// Thigh
		new Vector2(544, 884),	// Hand
		new Vector2(816, 748),	// Foot
	};

	// セル一つあたりのサイズ
	private static Vector2[] CellSizeTbl = new[] {
		new Vector2	(96, 96	   ), 	// Face
		new Vector2	(96, 96	   ), 	// Chest
		new Vector2	(96, 96	   ), 	// Body
		new Vector2	(96, 96	   ), 	// UpperArm
		new Vector2	(96, 96	   ), 	// ForeArm
		new Vector2	(96, 96	   ), 	// Shin
		new Vector2	(96, 96	   ), 	// Thigh
		new Vector2	(64, 64	   ), 	// Hand
		new Vector2	(64, 64	   ), 	// Foot
	};

	// FormPartsEnumと一対一
	private static PartsTexEnum[] PartsTexTbl = new[] {
		PartsTexEnum.Face,		// FormPartsEnum.Face
		PartsTexEnum.Chest,		// FormPartsEnum.Chest
		PartsTexEnum.Body,		// FormPartsEnum.Body
		PartsTexEnum.UpperArm,	// FormPartsEnum.UpperArm_L
		PartsTexEnum.UpperArm,	// FormPartsEnum.UpperArm_R
		PartsTexEnum.ForeArm,	// FormPartsEnum.ForeArm_L
		PartsTexEnum.ForeArm,	// FormPartsEnum.ForeArm_R
		PartsTexEnum.Shin,		// FormPartsEnum.Shin_L
		PartsTexEnum.Shin,		// FormPartsEnum.Shin_R
		PartsTexEnum.Thigh,		// FormPartsEnum.Thigh_L
		PartsTexEnum.Thigh,		// FormPartsEnum.Thigh_R
		PartsTexEnum.Hand,		// FormPartsEnum.Hand_L
		PartsTexEnum.Hand,		// FormPartsEnum.Hand_R
		PartsTexEnum.Foot,		// FormPartsEnum.Foot_L
		PartsTexEnum.Foot,		// FormPartsEnum.Foot_R
	};

	// パーツオブジェクト名の接頭辞
	private static string[] PartsObjNamePrefix = new[] {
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
	};

	/// <summary>
	/// Puts a plain resource texture into one slot without highlight synthesis and marks it
	/// Resource, so DestroySprite leaves it alone.
	/// </summary>
	public void LoadPartsTex(PartsTexEnum tex_kind, int layer, string tid) 
	{
		partsTex[(int) tex_kind, layer] = PartsInfoManager.GetInst().LoadPartsTex(tid);
		partsTexSrc[(int) tex_kind, layer] = PartsTexSrc.Resource;  
	}

	/// <summary>
	/// Single-layer path. It loads a texture and its highlight map, has TextureSynthesizer merge
	/// them with the given color and highlight ratio, unloads both sources, and stores the merged
	/// result in the slot as Created.
	/// </summary>
	public void LoadPartsTexWithAhghlight(PartsTexEnum tex_kind, int layer, 
		string tid, Color col, float hl_ratio) 
	{
		// The synthesizer takes parallel arrays, so the single layer is wrapped in one-element
		// arrays and passed with a count of 1.
		Texture2D[] t0 = new Texture2D[1];
		Texture2D[] t1 = new Texture2D[1];
		Color[] c = new Color[1];
		float[] hr = new float[1];
		t0[0] = PartsInfoManager.GetInst().LoadPartsTex(tid);
		t1[0] = PartsInfoManager.GetInst().LoadHighlightPartsTex(tid);
		c[0] = col;
		hr[0] = hl_ratio;
		TextureSynthesizer.GetInst().Synthesize_Highlight(tex_kind, t0, t1, c, hr, 1);
		// Sources are unloaded only after Synthesize_Highlight has returned, because that call
		// reads them.
		Resources.UnloadAsset(t0[0]);
		Resources.UnloadAsset(t1[0]);
		// The merged texture is read from the synthesizer singleton right after the
		// Synthesize_Highlight call that produced it.
		partsTex[(int) tex_kind, layer] = TextureSynthesizer.GetInst().GetSynthesizedTexture();
		partsTexSrc[(int) tex_kind, layer] = PartsTexSrc.Created;  
	}

	/// <summary>
	/// Starts both loads for one layer and returns them as [texture, highlight], the shape
	/// InitPartsTexWithAhghlight_Async expects.
	/// </summary>
	public ResourceRequest[] LoadPartsTexWithAhghlight_Async(
		string tid) 
	{
		ResourceRequest[] resReq = new ResourceRequest[2];
		resReq[0] = PartsInfoManager.GetInst().LoadPartsTex_Async(tid);
		resReq[1] = PartsInfoManager.GetInst().LoadHighlightPartsTex_Async(tid);
		return resReq;
	}

	/// <summary>
	/// Coroutine half of the single-layer path. It waits for each request, then synthesizes and
	/// stores exactly as LoadPartsTexWithAhghlight does. A null request is skipped, and its texture
	/// stays null in the arrays handed to the synthesizer.
	/// </summary>
	public System.Collections.IEnumerator InitPartsTexWithAhghlight_Async(
		PartsTexEnum tex_kind, int layer, 
		Color col, float hl_ratio, ResourceRequest[] resReq) 
	{
		Texture2D[] tex = new Texture2D[1];
		Texture2D[] h_tex = new Texture2D[1];
		Color[] col_list = new Color[1];
		float[] hl_ratio_list = new float[1];
		if (resReq[0] != null) {
			// yield return null resumes on the next frame, so isDone is polled once per frame.
			while (!resReq[0].isDone) {
				yield return null;
			}
			tex[0] = resReq[0].asset as Texture2D;
		}

		if (resReq[1] != null) {
			while (!resReq[1].isDone) {
				yield return null;
			}
			h_tex[0] = resReq[1].asset as Texture2D;
		}

		col_list[0] = col;
		hl_ratio_list[0] = hl_ratio;
		TextureSynthesizer.GetInst().Synthesize_Highlight(tex_kind, tex, h_tex, 
			col_list, hl_ratio_list, 1);
		Resources.UnloadAsset(tex[0]);
		Resources.UnloadAsset(h_tex[0]);

		partsTex[(int) tex_kind, layer] = TextureSynthesizer.GetInst().GetSynthesizedTexture();
		partsTexSrc[(int) tex_kind, layer] = PartsTexSrc.Created;
	}	
	
	/// <summary>
	/// Same cell arithmetic as the instance overload, except the sheet size is passed in rather
	/// than read from TexSizeTbl; the cell size still comes from CellSizeTbl.
	/// </summary>
	public static Rect CalcPartsRect(PartsTexEnum tex_kind, int tex_w, int tex_h, int idx) {
		// png画像は左下を原点にすると右に行くほどｘが増え、下から上に行くほどｙが減る
		// セル一つあたりのサイズ
		int cell_w = (int)CellSizeTbl[(int)tex_kind].x;
		// If tex_w is smaller than one cell plus its 4-pixel gap, row_cells becomes 0 and the
		// integer modulo below throws DivideByZeroException.
		int cell_h = (int)CellSizeTbl[(int)tex_kind].y;

		// パーツテクスチャを横に並べるセルの数
		int row_cells = (int)(tex_w / (cell_w + 4f));

		// 切り出しのとき使う左下を原点にしたインデックスを求める
		int x_idx = idx % row_cells;
		// Each cell takes its width plus a 4-pixel gap, so a 532-pixel Face sheet holds (int)(532
		// / 100) = 5 cells per row. Cells are numbered left to right, starting from the top row
		// and moving down.
		int y_idx = idx / row_cells;

		// 横(左下を原点)の画像持ち位置
		float x_mochi = (cell_w) * x_idx;
		// 縦(左下を原点)の画像持ち位置
		float y_mochi = tex_h - (cell_h) * (y_idx+1);

		// セル間の隙間の分をずらす
		x_mochi += (1) + 4* x_idx;
		// Example, Face cell 7 on 532x700: x_idx is 2 and y_idx is 1, so x = 192 + 1 + 8 = 201 and
		// y = 700 - 192 - 5 = 503. The result is Rect(201, 503, 96, 96) in bottom-left texture
		// coordinates.
		y_mochi -= (1) + 4 * y_idx;

		Rect rect = new Rect(x_mochi, y_mochi, cell_w, cell_h);
		return rect;
	}

	// パーツテクスチャから切り出す矩形
	public Rect CalcPartsRect(PartsTexEnum tex_kind, int idx) {
		// png画像は左下を原点にすると右に行くほどｘが増え、下から上に行くほどｙが減る

		// 画像サイズ
		int tex_w = (int)TexSizeTbl[(int)tex_kind].x;
		// tex_kind must be one of the nine sheet kinds, since TexSizeTbl and CellSizeTbl have nine
		// entries each. InitSprite only calls this with cell 0.
		int tex_h = (int)TexSizeTbl[(int)tex_kind].y;

		// セル一つあたりのサイズ
		int cell_w = (int)CellSizeTbl[(int)tex_kind].x;
		int cell_h = (int)CellSizeTbl[(int)tex_kind].y;

		// パーツテクスチャを横に並べるセルの数
		int row_cells = (int)(tex_w / (cell_w + 4f));

		// 切り出しのとき使う左下を原点にしたインデックスを求める
		int x_idx = idx % row_cells;
		// Hand example: 544 / 68 gives 8 cells per row, so cell 9 has x_idx 1 and y_idx 1.
		int y_idx = idx / row_cells;

		// 横(左下を原点)の画像持ち位置
		float x_mochi = (cell_w) * x_idx;
		// 縦(左下を原点)の画像持ち位置
		float y_mochi = tex_h - (cell_h) * (y_idx+1);

		// セル間の隙間の分をずらす
		x_mochi += (1) + 4* x_idx;
		// Hand cell 9: x = 64 + 1 + 4 = 69 and y = 884 - 128 - 5 = 751, giving Rect(69, 751, 64,
		// 64).
		y_mochi -= (1) + 4 * y_idx;

		Rect rect = new Rect(x_mochi, y_mochi, cell_w, cell_h);
		return rect;
	}

	// パーツテクスチャ上のUVオフセット
	public Vector2 CalcPartsOffset(PartsTexEnum tex_kind, int idx) {
		// png画像は左下を原点にすると右に行くほどｘが増え、下から上に行くほどｙが減る

		// 画像サイズ
		int tex_w = (int)TexSizeTbl[(int)tex_kind].x;
		// Returns how far a cell lies from cell 0, as a fraction of the sheet. SetPartsObj passes
		// this to the shader as _UVOfsX and _UVOfsY, so one sprite built from cell 0 can show any
		// cell.
		int tex_h = (int)TexSizeTbl[(int)tex_kind].y;

		// セル一つあたりのサイズ
		int cell_w = (int)CellSizeTbl[(int)tex_kind].x;
		int cell_h = (int)CellSizeTbl[(int)tex_kind].y;

		// パーツテクスチャを横に並べるセルの数
		int row_cells = (int)(tex_w / (cell_w + 4f));

		// 切り出しのとき使う左下を原点にしたインデックスを求める
		int x_idx = idx % row_cells;
		int y_idx = idx / row_cells;

		// 横(左下を原点)の画像持ち位置
		float x_mochi = (cell_w) * x_idx;
		// 縦(左下を原点)の画像持ち位置
		float y_mochi = tex_h - (cell_h) * (y_idx+1);

		// セル間の隙間の分をずらす
		x_mochi += (1) + 4* x_idx;
		y_mochi -= (1) + 4 * y_idx;

		// 左上を原点に変換
		float y_0_mochi = tex_h - cell_h -1;
		// y_0_mochi is the bottom edge of cell 0, so cell 0 gives a y offset of 0 and an x offset
		// of 1 / tex_w.
		float ofs_x = x_mochi / tex_w;
		float ofs_y = (y_0_mochi - y_mochi) / tex_h;

		// Face cell 7: ofs_x = 201 / 532 ≈ 0.378 and ofs_y = (603 - 503) / 700 ≈ 0.143. The result
		// is (0.378, -0.143), negated because lower rows sit at smaller y.
		Vector2 ofs = new Vector2(ofs_x, -ofs_y);
		return ofs;
	}
	
	/// <summary>
	/// Fills textures from a flat list laid out as texture kind times 16 plus layer, 144 entries in
	/// all; each non-null entry is stored as Resource and increments layerNum. Because layerNum is
	/// incremented rather than assigned, it expects a fresh or destroyed renderer. Non-null entries
	/// must be contiguous from layer 0 per kind, since later loops walk layers 0 to layerNum - 1.
	/// No blood or poison index is set.
	/// </summary>
	public void InitTexture(Texture2D[] tex_list)
	{
		// init parts texture
		for (int p = 0; p < PartsTexMax; ++p) {
			for (int i = 0; i < AnmDataMax; ++i) {
				// Example: Chest layer 2 is read from tex_list[1 * 16 + 2] = tex_list[18].
				int tex_idx = p * AnmDataMax + i;
				Texture2D tmp = tex_list[tex_idx];

				if (tmp) {
					layerNum[p]++;
					partsTex[p, i] = tmp;
					partsTexSrc[p, i] = PartsTexSrc.Resource;
				}
			}
		}
	}

	/// <summary>
	/// Per-layer face setup: slot 0 holds the base, slot 1 the blood overlay, then one synthesized
	/// slot per costume layer up to the first empty id, then the poison overlay, whose index goes
	/// to facePoisonLayerIdx. Example: two costume layers fill slots 2 and 3, poison lands at 4,
	/// and layerNum becomes 5. The costume count plus three must fit in the 16 layer columns.
	/// </summary>
	public void InitTexture_Face(CostumeData cd)
	{
		PartsTexEnum parts_kind = PartsTexEnum.Face;
		int tex_idx = 0;

		// base
		string tid = cd.layerTex[(int)parts_kind, tex_idx];
		LoadPartsTexWithAhghlight(parts_kind, tex_idx, 
			tid, cd.color[(int)parts_kind, tex_idx], 
			cd.highlightIntensity[(int)parts_kind, tex_idx]);

		// blood
		++tex_idx;
		partsTex[(int)parts_kind, tex_idx]    = BloodTexMan.GetInst().GetBloodTex_Face();
		partsTexSrc[(int)parts_kind, tex_idx] = PartsTexSrc.Resource;

		// costume etc
		++tex_idx;
		// Costume ids start at CostumeData layer 1, while storage starts at slot 2 because slot 1
		// is reserved for blood.
		for (int i = 1; i < AnmDataMax; ++i) {
			tid = cd.layerTex[(int)parts_kind, i];
			if (String.IsNullOrEmpty(tid))
				break;

			LoadPartsTexWithAhghlight(parts_kind, tex_idx, 
				tid, cd.color[(int)parts_kind, i], 
				cd.highlightIntensity[(int)parts_kind, i]);
			++tex_idx;
		}

		// poison
		partsTex[(int)parts_kind, tex_idx]    = BloodTexMan.GetInst().GetPoisonedTex_Face();
		partsTexSrc[(int)parts_kind, tex_idx] = PartsTexSrc.Resource;
		facePoisonLayerIdx = tex_idx;
		++tex_idx;

		layerNum[(int)parts_kind] = tex_idx;
	}

	/// <summary>
	/// Merged face setup. It works like InitTexture_Face, but every costume layer is synthesized
	/// into one texture at slot 2. The layout is always base 0, blood 1, costume 2, poison 3 with
	/// layerNum 4, the same layout InitTexture_FromCache assumes.
	/// </summary>
	public void InitTexture_Face2(CostumeData cd)
	{
		PartsTexEnum parts_kind = PartsTexEnum.Face;
		int tex_idx = 0;

		// base
		string tid = cd.layerTex[(int)parts_kind, tex_idx];
		LoadPartsTexWithAhghlight(parts_kind, tex_idx,
			tid, cd.color[(int)parts_kind, tex_idx],
			cd.highlightIntensity[(int)parts_kind, tex_idx]);

		// blood
		++tex_idx;
		partsTex[(int)parts_kind, tex_idx]    = BloodTexMan.GetInst().GetBloodTex_Face();
		partsTexSrc[(int)parts_kind, tex_idx] = PartsTexSrc.Resource;

		// costume etc
		++tex_idx;

		// The source arrays are sized for 16, but only the first tex_num entries are filled and
		// the synthesizer is told to use tex_num of them.
		Texture2D[] tex    = new Texture2D[AnmDataMax];
		Texture2D[] h_tex    = new Texture2D[AnmDataMax];
		int tex_num = 0;
		for (int i = 1; i < AnmDataMax; ++i) {
			tid = cd.layerTex[(int)parts_kind, i];
			if (String.IsNullOrEmpty(tid))
				break;
			tex[tex_num] = PartsInfoManager.GetInst().LoadPartsTex(tid);
			h_tex[tex_num] = PartsInfoManager.GetInst().LoadHighlightPartsTex(tid);
			tex_num++;
		}

		// Colors and highlight ratios are read from CostumeData index 1 + i, so they line up with
		// textures collected starting at layer 1.
		Color[] col_list    = new Color[tex_num];
		float[] hl_ratio_list    = new float[tex_num];
		for (int i = 0; i < tex_num; ++i) {
			col_list[i] = cd.color[(int)parts_kind, 1 + i];
			hl_ratio_list[i] = cd.highlightIntensity[(int)parts_kind, 1 + i];
		}
		TextureSynthesizer.GetInst().Synthesize_Highlight(parts_kind, tex, h_tex, 
			col_list, hl_ratio_list, tex_num);
		for (int i = 0; i < tex_num; ++i) {
			Resources.UnloadAsset(tex[i]);
			Resources.UnloadAsset(h_tex[i]);
		}

		// Slot 2 is assigned even when no costume id was present, so poison still lands at slot 3.
		partsTex[(int) parts_kind, tex_idx] = TextureSynthesizer.GetInst().GetSynthesizedTexture();
		partsTexSrc[(int) parts_kind, tex_idx] = PartsTexSrc.Created;
		++tex_idx;

		// poison
		partsTex[(int)parts_kind, tex_idx]    = BloodTexMan.GetInst().GetPoisonedTex_Face();
		partsTexSrc[(int)parts_kind, tex_idx] = PartsTexSrc.Resource;
		facePoisonLayerIdx = tex_idx;
		++tex_idx;

		layerNum[(int)parts_kind] = tex_idx;
	}

	/// <summary>
	/// First half of the async face load. It starts every request up front and returns them indexed
	/// by CostumeData layer: [0] for the base and [i] for costume layer i, each as [texture,
	/// highlight]. Rows after the first empty id stay null.
	/// </summary>
	public ResourceRequest[][] LoadTexture_Face2_Async(CostumeData cd)
	{
		PartsTexEnum parts_kind = PartsTexEnum.Face;
		int tex_idx = 0;

		ResourceRequest[][] resReq = new ResourceRequest[AnmDataMax][];

		// base
		string tid = cd.layerTex[(int) parts_kind, tex_idx];
		resReq[0] = LoadPartsTexWithAhghlight_Async(
				tid
			);

		// costume etc
		for (int i = 1; i < AnmDataMax; ++i) {
			tid = cd.layerTex[(int) parts_kind, i];
			if (String.IsNullOrEmpty(tid))
				break;
			resReq[i] = new ResourceRequest[2];
			resReq[i][0] = PartsInfoManager.GetInst().LoadPartsTex_Async(tid);
			resReq[i][1] = PartsInfoManager.GetInst().LoadHighlightPartsTex_Async(tid);
		}

		return resReq;
	}

	/// <summary>
	/// Second half of the async face load. It builds the same four-slot layout as InitTexture_Face2
	/// from the requests made by LoadTexture_Face2_Async. It re-reads the ids from cd to decide
	/// where to stop, so cd must be unchanged since those requests were made, or it can reach a row
	/// that was never filled.
	/// </summary>
	public System.Collections.IEnumerator InitTexture_Face2_Async(CostumeData cd, ResourceRequest[][] resReq)
	{
		PartsTexEnum parts_kind = PartsTexEnum.Face;
		int tex_idx = 0;

		// base
		yield return InitPartsTexWithAhghlight_Async( parts_kind, tex_idx, 
				cd.color[(int)parts_kind, tex_idx],
				cd.highlightIntensity[(int)parts_kind, tex_idx],
				resReq[0]
			);

		// blood
		++tex_idx;
		partsTex[(int)parts_kind, tex_idx]    = BloodTexMan.GetInst().GetBloodTex_Face();
		partsTexSrc[(int)parts_kind, tex_idx] = PartsTexSrc.Resource;

		// costume etc
		++tex_idx;
		Texture2D[] tex = new Texture2D[AnmDataMax];
		Texture2D[] h_tex = new Texture2D[AnmDataMax];
		int tex_num = 0;
		for (int i = 1; i < AnmDataMax; ++i) {
			string tid = cd.layerTex[(int) parts_kind, i];
			if (String.IsNullOrEmpty(tid))
				break;

			// Costume requests are not null-checked. Each row exists because the load pass created
			// one for every non-empty id.
			while (!resReq[i][0].isDone) {
				yield return null;
			}
			tex[tex_num] = resReq[i][0].asset as Texture2D;
			
			while (!resReq[i][1].isDone) {
				yield return null;
			}
			h_tex[tex_num] = resReq[i][1].asset as Texture2D;
			tex_num++;
		}

		Color[] col_list = new Color[tex_num];
		float[] hl_ratio_list = new float[tex_num];
		for (int i = 0; i < tex_num; ++i) {
			col_list[i] = cd.color[(int)parts_kind, 1 + i];
			hl_ratio_list[i] = cd.highlightIntensity[(int)parts_kind, 1 + i];
		}
		TextureSynthesizer.GetInst().Synthesize_Highlight(parts_kind, tex, h_tex, 
			col_list, hl_ratio_list, tex_num);
		for (int i = 0; i < tex_num; ++i) {
			Resources.UnloadAsset(tex[i]);
			Resources.UnloadAsset(h_tex[i]);
		}
		
		partsTex[(int) parts_kind, tex_idx] = TextureSynthesizer.GetInst().GetSynthesizedTexture();
		partsTexSrc[(int) parts_kind, tex_idx] = PartsTexSrc.Created;
		++tex_idx;

		// poison
		partsTex[(int)parts_kind, tex_idx]    = BloodTexMan.GetInst().GetPoisonedTex_Face();
		partsTexSrc[(int)parts_kind, tex_idx] = PartsTexSrc.Resource;
		facePoisonLayerIdx = tex_idx;
		++tex_idx;

		layerNum[(int)parts_kind] = tex_idx;
	}

	/// <summary>
	/// Per-layer chest setup that mirrors InitTexture_Face. The difference is that the blood and
	/// poison overlays are chosen by the body base type of the base texture id, with Male_M used
	/// when the type is Unknown.
	/// </summary>
	public void InitTexture_Chest(CostumeData cd)
	{
		PartsTexEnum parts_kind = PartsTexEnum.Chest;
		int tex_idx = 0;

		// base
		string tid = cd.layerTex[(int)parts_kind, tex_idx];
		// Resolved before loading, so both overlays match the body shape of this costume's base.
		PartsBaseTexEnum baseTexKind = PartsInfoManager.inst.GetBaseTexType(tid);
		if (baseTexKind == PartsBaseTexEnum.Unknown) {
			baseTexKind = PartsBaseTexEnum.Male_M;
		}
		LoadPartsTexWithAhghlight(parts_kind, tex_idx, 
			tid, cd.color[(int)parts_kind, tex_idx], 
			cd.highlightIntensity[(int)parts_kind, tex_idx]);

		// blood
		++tex_idx;
		partsTex[(int)parts_kind, tex_idx]    = BloodTexMan.GetInst().GetBloodTex_Chest(baseTexKind);
		partsTexSrc[(int)parts_kind, tex_idx] = PartsTexSrc.Resource;

		// costume etc
		++tex_idx;
		for (int i = 1; i < AnmDataMax; ++i) {
			tid = cd.layerTex[(int)parts_kind, i];
			if (String.IsNullOrEmpty(tid))
				break;

			LoadPartsTexWithAhghlight(parts_kind, tex_idx, 
				tid, cd.color[(int)parts_kind, i], 
				cd.highlightIntensity[(int)parts_kind, i]);
			++tex_idx;
		}

		// poison
		partsTex[(int)parts_kind, tex_idx]    = BloodTexMan.GetInst().GetPoisonedTex_Chest(baseTexKind);
		partsTexSrc[(int)parts_kind, tex_idx] = PartsTexSrc.Resource;
		chestPoisonLayerIdx = tex_idx;
		++tex_idx;

		layerNum[(int)parts_kind] = tex_idx;
	}

	/// <summary>
	/// Merged chest setup: base at 0, blood at 1, all costume layers synthesized into 2, poison at
	/// 3, and layerNum 4. Both overlays are matched to the base body type.
	/// </summary>
	public void InitTexture_Chest2(CostumeData cd)
	{
		PartsTexEnum parts_kind = PartsTexEnum.Chest;
		int tex_idx = 0;

		// base
		string tid = cd.layerTex[(int)parts_kind, tex_idx];
		PartsBaseTexEnum base_tex_kind = PartsInfoManager.inst.GetBaseTexType(tid);
		if (base_tex_kind == PartsBaseTexEnum.Unknown) {
			base_tex_kind = PartsBaseTexEnum.Male_M;
		}
		LoadPartsTexWithAhghlight(parts_kind, tex_idx,
			tid, cd.color[(int)parts_kind, tex_idx],
			cd.highlightIntensity[(int)parts_kind, tex_idx]);

		// blood
		++tex_idx;
		partsTex[(int)parts_kind, tex_idx]    = BloodTexMan.GetInst().GetBloodTex_Chest(base_tex_kind);
		partsTexSrc[(int)parts_kind, tex_idx] = PartsTexSrc.Resource;

		// costume etc
		++tex_idx;

		Texture2D[] tex    = new Texture2D[AnmDataMax];
		Texture2D[] h_tex    = new Texture2D[AnmDataMax];
		int tex_num = 0;
		for (int i = 1; i < AnmDataMax; ++i) {
			tid = cd.layerTex[(int)parts_kind, i];
			if (String.IsNullOrEmpty(tid))
				break;
			tex[tex_num] = PartsInfoManager.GetInst().LoadPartsTex(tid);
			h_tex[tex_num] = PartsInfoManager.GetInst().LoadHighlightPartsTex(tid);
			tex_num++;
		}

		Color[] col_list    = new Color[tex_num];
		float[] hl_ratio_list    = new float[tex_num];
		for (int i = 0; i < tex_num; ++i) {
			col_list[i] = cd.color[(int)parts_kind, 1 + i];
			hl_ratio_list[i] = cd.highlightIntensity[(int)parts_kind, 1 + i];
		}
		TextureSynthesizer.GetInst().Synthesize_Highlight(parts_kind, tex, h_tex, 
			col_list, hl_ratio_list, tex_num);
		for (int i = 0; i < tex_num; ++i) {
			Resources.UnloadAsset(tex[i]);
			Resources.UnloadAsset(h_tex[i]);
		}

		partsTex[(int) parts_kind, tex_idx] = TextureSynthesizer.GetInst().GetSynthesizedTexture();
		partsTexSrc[(int) parts_kind, tex_idx] = PartsTexSrc.Created;
		++tex_idx;

		// poison
		partsTex[(int)parts_kind, tex_idx]    = BloodTexMan.GetInst().GetPoisonedTex_Chest(base_tex_kind);
		partsTexSrc[(int)parts_kind, tex_idx] = PartsTexSrc.Resource;
		chestPoisonLayerIdx = tex_idx;
		++tex_idx;

		layerNum[(int)parts_kind] = tex_idx;
	}

	/// <summary>
	/// Starts all chest requests in the same indexed layout that LoadTexture_Face2_Async uses.
	/// </summary>
	public ResourceRequest[][] LoadTexture_Chest2_Async(CostumeData cd)
	{
		PartsTexEnum parts_kind = PartsTexEnum.Chest;
		int tex_idx = 0;

		ResourceRequest[][] resReq = new ResourceRequest[AnmDataMax][];

		// base
		string tid = cd.layerTex[(int)parts_kind, tex_idx];
		resReq[0] = LoadPartsTexWithAhghlight_Async(
			tid
		);

		// costume etc
		for (int i = 1; i < AnmDataMax; ++i) {
			tid = cd.layerTex[(int) parts_kind, i];
			if (String.IsNullOrEmpty(tid))
				break;
			resReq[i] = new ResourceRequest[2];
			resReq[i][0] = PartsInfoManager.GetInst().LoadPartsTex_Async(tid);
			resReq[i][1] = PartsInfoManager.GetInst().LoadHighlightPartsTex_Async(tid);
		}

		return resReq;
	}

	/// <summary>
	/// Coroutine counterpart of InitTexture_Chest2, consuming the requests made by
	/// LoadTexture_Chest2_Async. Like the face version, it relies on cd being unchanged between the
	/// two calls.
	/// </summary>
	public System.Collections.IEnumerator InitTexture_Chest2_Async(CostumeData cd, ResourceRequest[][] resReq)
	{
		PartsTexEnum parts_kind = PartsTexEnum.Chest;
		int tex_idx = 0;

		// base
		string tid = cd.layerTex[(int)parts_kind, tex_idx];
		// The base type only needs the id, not the loaded texture, so it is resolved before any
		// waiting.
		PartsBaseTexEnum base_tex_kind = PartsInfoManager.inst.GetBaseTexType(tid);
		if (base_tex_kind == PartsBaseTexEnum.Unknown) {
			base_tex_kind = PartsBaseTexEnum.Male_M;
		}
		yield return InitPartsTexWithAhghlight_Async( parts_kind, tex_idx, 
				cd.color[(int)parts_kind, tex_idx],
				cd.highlightIntensity[(int)parts_kind, tex_idx],
				resReq[0]
			);

		// blood
		++tex_idx;
		partsTex[(int)parts_kind, tex_idx]    = BloodTexMan.GetInst().GetBloodTex_Chest(base_tex_kind);
		partsTexSrc[(int)parts_kind, tex_idx] = PartsTexSrc.Resource;

		// costume etc
		++tex_idx;
		Texture2D[] tex    = new Texture2D[AnmDataMax];
		Texture2D[] h_tex    = new Texture2D[AnmDataMax];
		int tex_num    = 0;
		for (int i = 1; i < AnmDataMax; ++i) {
			tid = cd.layerTex[(int) parts_kind, i];
			if (String.IsNullOrEmpty(tid))
				break;

			while (!resReq[i][0].isDone) {
				yield return null;
			}
			tex[tex_num] = resReq[i][0].asset as Texture2D;
			
			while (!resReq[i][1].isDone) {
				yield return null;
			}
			h_tex[tex_num] = resReq[i][1].asset as Texture2D;
			tex_num++;
		}

		Color[] col_list    = new Color[tex_num];
		float[] hl_ratio_list    = new float[tex_num];
		for (int i = 0; i < tex_num; ++i) {
			col_list[i] = cd.color[(int)parts_kind, 1 + i];
			hl_ratio_list[i] = cd.highlightIntensity[(int)parts_kind, 1 + i];
		}
		TextureSynthesizer.GetInst().Synthesize_Highlight(parts_kind, tex, h_tex, 
			col_list, hl_ratio_list, tex_num);
		for (int i = 0; i < tex_num; ++i) {
			Resources.UnloadAsset(tex[i]);
			Resources.UnloadAsset(h_tex[i]);
		}
		
		partsTex[(int) parts_kind, tex_idx] = TextureSynthesizer.GetInst().GetSynthesizedTexture();
		partsTexSrc[(int) parts_kind, tex_idx] = PartsTexSrc.Created;
		++tex_idx;

		// poison
		partsTex[(int)parts_kind, tex_idx]    = BloodTexMan.GetInst().GetPoisonedTex_Chest(base_tex_kind);
		partsTexSrc[(int)parts_kind, tex_idx] = PartsTexSrc.Resource;
		chestPoisonLayerIdx = tex_idx;
		++tex_idx;

		layerNum[(int)parts_kind] = tex_idx;
	}

	/// <summary>
	/// Per-layer setup for parts without overlays. CostumeData layer i goes to slot i until the
	/// first empty id, and layerNum becomes that count, so an empty layer 0 leaves layerNum at 0.
	/// </summary>
	public void InitTexture_Other(CostumeData cd, PartsTexEnum parts_kind)
	{
		int tex_idx = 0;

		// base, costume etc
		for (tex_idx = 0; tex_idx < AnmDataMax; ++tex_idx) {
			string tid = cd.layerTex[(int)parts_kind, tex_idx];
			if (String.IsNullOrEmpty(tid))
				break;

			LoadPartsTexWithAhghlight(parts_kind, tex_idx, 
				tid, cd.color[(int)parts_kind, tex_idx], 
				cd.highlightIntensity[(int)parts_kind, tex_idx]);
		}

		layerNum[(int)parts_kind] = tex_idx;
	}

	/// <summary>
	/// Merged setup for parts without overlays. Every layer up to the first empty id is synthesized
	/// into slot 0, and layerNum is set to 1 even when layer 0 is empty.
	/// </summary>
	public void InitTexture_Other2(CostumeData cd, PartsTexEnum parts_kind)
	{
		int tex_idx = 0;

		Texture2D[] tex    = new Texture2D[AnmDataMax];
		Texture2D[] h_tex    = new Texture2D[AnmDataMax];

		// base, costume etc
		for (tex_idx = 0; tex_idx < AnmDataMax; ++tex_idx) {
			string tid = cd.layerTex[(int)parts_kind, tex_idx];
			if (String.IsNullOrEmpty(tid))
				break;

			// CostumeData layer and array index are the same here, because no slot is reserved for
			// blood.
			tex[tex_idx] = PartsInfoManager.GetInst().LoadPartsTex(tid);
			h_tex[tex_idx] = PartsInfoManager.GetInst().LoadHighlightPartsTex(tid);
		}

		Color[] col_list    = new Color[tex_idx];
		float[] hl_ratio_list    = new float[tex_idx];
		for (int i = 0; i < tex_idx; ++i) {
			col_list[i] = cd.color[(int)parts_kind, i];
			hl_ratio_list[i] = cd.highlightIntensity[(int)parts_kind, i];
		}
		TextureSynthesizer.GetInst().Synthesize_Highlight(parts_kind, tex, h_tex, 
			col_list, hl_ratio_list, tex_idx);
		for (int i = 0; i < tex_idx; ++i) {
			Resources.UnloadAsset(tex[i]);
			Resources.UnloadAsset(h_tex[i]);
		}

		partsTex[(int) parts_kind, 0] = TextureSynthesizer.GetInst().GetSynthesizedTexture();
		partsTexSrc[(int) parts_kind, 0] = PartsTexSrc.Created;
		layerNum[(int)parts_kind] = 1;
	}

	/// <summary>
	/// Starts requests for every non-empty layer of one overlay-free part, indexed by layer as
	/// [texture, highlight].
	/// </summary>
	public ResourceRequest[][] LoadTexture_Other2_Async(CostumeData cd, PartsTexEnum parts_kind)
	{
		int tex_idx = 0;

		ResourceRequest[][] resReq     = new ResourceRequest[AnmDataMax][];

		// base, costume etc
		for (tex_idx = 0; tex_idx < AnmDataMax; ++tex_idx) {
			string tid = cd.layerTex[(int)parts_kind, tex_idx];
			if (String.IsNullOrEmpty(tid))
				break;
			resReq[tex_idx]    = new ResourceRequest[2];
			resReq[tex_idx][0] = PartsInfoManager.GetInst().LoadPartsTex_Async(tid);
			resReq[tex_idx][1] = PartsInfoManager.GetInst().LoadHighlightPartsTex_Async(tid);
		}

		return resReq;
	}

	/// <summary>
	/// Coroutine counterpart of InitTexture_Other2. Individual requests within a row are
	/// null-checked, but the row itself must exist for every non-empty id, which holds when cd is
	/// the same as it was for LoadTexture_Other2_Async.
	/// </summary>
	public System.Collections.IEnumerator InitTexture_Other2_Async(CostumeData cd, PartsTexEnum parts_kind, ResourceRequest[][] resReq)
	{
		int tex_idx = 0;

		Texture2D[] tex = new Texture2D[AnmDataMax];
		Texture2D[] h_tex = new Texture2D[AnmDataMax];

		for (tex_idx = 0; tex_idx < AnmDataMax; ++tex_idx) {
			string tid = cd.layerTex[(int)parts_kind, tex_idx];
			if (String.IsNullOrEmpty(tid))
				break;

			if (resReq[tex_idx][0] != null) {
				while (!resReq[tex_idx][0].isDone) {
					yield return null;
				}
				tex[tex_idx] = resReq[tex_idx][0].asset as Texture2D;
			}

			if (resReq[tex_idx][1] != null) {
				while (!resReq[tex_idx][1].isDone) {
					yield return null;
				}
				h_tex[tex_idx] = resReq[tex_idx][1].asset as Texture2D;
			}
		}

		Color[] col_list      = new Color[tex_idx];
		float[] hl_ratio_list = new float[tex_idx];
		for (int i = 0; i < tex_idx; ++i) {
			col_list[i]      = cd.color[(int) parts_kind, i];
			hl_ratio_list[i] = cd.highlightIntensity[(int) parts_kind, i];
		}

		TextureSynthesizer.GetInst().Synthesize_Highlight(parts_kind, tex, h_tex, col_list, hl_ratio_list, tex_idx);
		for (int i = 0; i < tex_idx; ++i) {
			Resources.UnloadAsset(tex[i]);
			Resources.UnloadAsset(h_tex[i]);
		}

		partsTex[(int) parts_kind, 0] = TextureSynthesizer.GetInst().GetSynthesizedTexture();
		partsTexSrc[(int) parts_kind, 0] = PartsTexSrc.Created;
		layerNum[(int) parts_kind] = 1;
	}

	/// <summary>
	/// Synchronous full load for use before InitSprite. It resets the color table, puts blood at
	/// slot 1, and builds every part with the merged loaders. Face and chest end with four layers
	/// each, poison at 3, and every other texture kind with one layer. Each call writes only its
	/// own texture row.
	/// </summary>
	public void InitTexture(CostumeData cd, MonoBehaviour mono = null)
	{
		bloodLayerIdx = 1;
		float time0 = Time.realtimeSinceStartup;
		for (int p = 0; p < PartsTexMax; ++p) {
			for (int i = 0; i < AnmDataMax; ++i) {
				colorTbl[p,i] = Color.white;
			}
		}

		InitTexture_Face2(cd);
		InitTexture_Chest2(cd);
		InitTexture_Other2(cd, PartsTexEnum.Body);
		InitTexture_Other2(cd, PartsTexEnum.UpperArm);
		InitTexture_Other2(cd, PartsTexEnum.ForeArm);
		InitTexture_Other2(cd, PartsTexEnum.Shin);
		InitTexture_Other2(cd, PartsTexEnum.Thigh);
		InitTexture_Other2(cd, PartsTexEnum.Hand);
		InitTexture_Other2(cd, PartsTexEnum.Foot);
		float elapsedTime = Time.realtimeSinceStartup - time0;
	}

	/// <summary>
	/// Coroutine version of the full load. It issues every request for all nine texture kinds
	/// before waiting on any, then finishes the parts one at a time and invokes callback after the
	/// last. Slots 0 to 8 of resReq are paired with the Init coroutines in the same order.
	/// </summary>
	public System.Collections.IEnumerator InitTexture_Async(CostumeData cd, Action callback = null)
	{
		bloodLayerIdx = 1;
		float time0 = Time.realtimeSinceStartup;
		for (int p = 0; p < PartsTexMax; ++p) {
			for (int i = 0; i < AnmDataMax; ++i) {
				colorTbl[p, i] = Color.white;
			}
		}

		ResourceRequest[][][] resReq = new ResourceRequest[PartsTexMax][][];
		resReq[0] = LoadTexture_Face2_Async(cd);
		resReq[1] = LoadTexture_Chest2_Async(cd);
		resReq[2] = LoadTexture_Other2_Async(cd, PartsTexEnum.Body);
		resReq[3] = LoadTexture_Other2_Async(cd, PartsTexEnum.UpperArm);
		resReq[4] = LoadTexture_Other2_Async(cd, PartsTexEnum.ForeArm);
		resReq[5] = LoadTexture_Other2_Async(cd, PartsTexEnum.Shin);
		resReq[6] = LoadTexture_Other2_Async(cd, PartsTexEnum.Thigh);
		resReq[7] = LoadTexture_Other2_Async(cd, PartsTexEnum.Hand);
		resReq[8] = LoadTexture_Other2_Async(cd, PartsTexEnum.Foot);
		// When run as a Unity coroutine, yielding a nested IEnumerator runs it to completion
		// before continuing, so the parts finish strictly one after another.
		yield return InitTexture_Face2_Async(cd, resReq[0]);
		yield return InitTexture_Chest2_Async(cd, resReq[1]);
		yield return InitTexture_Other2_Async(cd, PartsTexEnum.Body, resReq[2]);
		yield return InitTexture_Other2_Async(cd, PartsTexEnum.UpperArm, resReq[3]);
		yield return InitTexture_Other2_Async(cd, PartsTexEnum.ForeArm, resReq[4]);
		yield return InitTexture_Other2_Async(cd, PartsTexEnum.Shin, resReq[5]);
		yield return InitTexture_Other2_Async(cd, PartsTexEnum.Thigh, resReq[6]);
		yield return InitTexture_Other2_Async(cd, PartsTexEnum.Hand, resReq[7]);
		yield return InitTexture_Other2_Async(cd, PartsTexEnum.Foot, resReq[8]);

		float elapsedTime = Time.realtimeSinceStartup - time0;
		if (callback != null) callback();
	}
	
	/// <summary>
	/// Fills the texture table from WrestlerTexCache instead of loading. It then sets sources,
	/// overlays and layer counts to the layout the merged loaders produce: face and chest with base
	/// 0, blood 1, costume 2, poison 3, and one merged layer for every other kind. Returns false
	/// when the cache load fails, after the color reset and layer indices have already been set.
	/// </summary>
	public bool InitTexture_FromCache(WrestlerID wid, int slot, CostumeData cd)
	{
		// InitTexture_FromCache では基底パーツが 0 番になる
		// 胸と顔は基底の次にブラッドレイヤーが来る
		bloodLayerIdx = 1;
		facePoisonLayerIdx = 3;
		chestPoisonLayerIdx = 3;

		float time0 = Time.realtimeSinceStartup;
		for (int p = 0; p < PartsTexMax; ++p) {
			for (int i = 0; i < AnmDataMax; ++i) {
				colorTbl[p,i] = Color.white;
			}
		}

		if (!WrestlerTexCache.inst.LoadTexFromCache(partsTex, wid, slot)) {
			return false;
		}

		// 顔
		partsTexSrc[0, 0] = PartsTexSrc.Created;
		// Slots 0 and 2 come from the cache and are marked Created, so DestroySprite destroys
		// them. Blood and poison come from BloodTexMan and are marked Resource.
		partsTex[0, 1]    = BloodTexMan.GetInst().GetBloodTex_Face();
		partsTexSrc[0, 1] = PartsTexSrc.Resource;
		partsTexSrc[0, 2] = PartsTexSrc.Created;
		partsTex[0, 3]    = BloodTexMan.GetInst().GetPoisonedTex_Face();
		partsTexSrc[0, 3] = PartsTexSrc.Resource;
		layerNum[0] = 4;

		// 胸
		PartsBaseTexEnum baseTexKind = PartsInfoManager.inst.GetBaseTexType(cd.layerTex[1, 0]);
		// The chest overlays need the base type, read from the costume's base chest id at texture
		// kind 1, layer 0, with Male_M as the fallback.
		if (baseTexKind == PartsBaseTexEnum.Unknown) {
			baseTexKind = PartsBaseTexEnum.Male_M;
		}

		partsTexSrc[1, 0] = PartsTexSrc.Created;
		partsTex[1, 1]    = BloodTexMan.GetInst().GetBloodTex_Chest(baseTexKind);
		partsTexSrc[1, 1] = PartsTexSrc.Resource;
		partsTexSrc[1, 2] = PartsTexSrc.Created;
		partsTex[1, 3]    = BloodTexMan.GetInst().GetPoisonedTex_Chest(baseTexKind);
		partsTexSrc[1, 3] = PartsTexSrc.Resource;
		layerNum[1] = 4;

		// その他パーツ
		partsTexSrc[2, 0] = PartsTexSrc.Created;
		// Rows 2 to 8 follow TexSizeTbl order: Body, UpperArm, ForeArm, Shin, Thigh, Hand and
		// Foot, each a single merged layer.
		layerNum[2] = 1;
		partsTexSrc[3, 0] = PartsTexSrc.Created;
		layerNum[3] = 1;
		partsTexSrc[4, 0] = PartsTexSrc.Created;
		layerNum[4] = 1;
		partsTexSrc[5, 0] = PartsTexSrc.Created;
		layerNum[5] = 1;
		partsTexSrc[6, 0] = PartsTexSrc.Created;
		layerNum[6] = 1;
		partsTexSrc[7, 0] = PartsTexSrc.Created;
		layerNum[7] = 1;
		partsTexSrc[8, 0] = PartsTexSrc.Created;
		layerNum[8] = 1;

		float elapsedTime = Time.realtimeSinceStartup - time0;
		return true;
	}

	/// <summary>
	/// Moves every part object and prop item to the player's layer and the shadow to the shadow
	/// layer. This also replaces any layer set earlier by ApplySpecialPri.
	/// </summary>
	public void ApplyPartsLayer(GameObject shadow_obj)
	{
		for (int i = 0; i < PartsObjMax; ++i)
        {
            for (int j = 0; j < PartsObj.GetLength(1); ++j)
            {
                if (PartsObj[i, j] != null)
                {
                    PartsObj[i, j].layer = LayerMan.GetLayerID(playerLayerLocation);
                }
            }
        }

        if (shadow_obj)
        {
        	shadow_obj.layer = LayerMan.GetLayerID(shadowLayerLocation);
        }
		
		for (int i = 0; i < PrdItemObj.Length; ++i) {
			if (PrdItemObj[i] != null) {
				PrdItemObj[i].gameObject.layer = LayerMan.GetLayerID(playerLayerLocation);
			}
		}
	}

	/// <summary>
	/// Like ApplyPartsLayer, but puts parts, shadow and prop items all on one named layer, resolved
	/// once with LayerMask.NameToLayer.
	/// </summary>
	public void SetPartsLayer(GameObject shadow_obj, string layer_name)
	{
		int layer_id = LayerMask.NameToLayer(layer_name);
		
		for (int i = 0; i < PartsObjMax; ++i)
        {
            for (int j = 0; j < AnmDataMax; ++j)
            {
                if (PartsObj[i, j] != null)
                {
                    PartsObj[i, j].layer = layer_id;
                }
            }
        }

        if (shadow_obj)
        {
        	shadow_obj.layer = layer_id;
        }
		
		for (int i = 0; i < PrdItemObj.Length; ++i) {
			if (PrdItemObj[i] != null) {
				PrdItemObj[i].gameObject.layer = layer_id;
			}
		}
	}

	public void ResetAllPosFlags()
	{
		pos_OutOfRope = false;
		pos_OutOfRing = false;
		pos_FrontHalfOfRing = false;
		pos_FrontOfRunway = false;
	}

	// 特殊プライオリティの適用
	private void ApplySpecialPri(FormPartsEnum parts, int layer, SpecialPriProcessEnum ring_pri, int parts_pri)
	{
		// ring_pri selects a row of SpecialPriTable and parts_pri a column, so parts_pri must be 0
		// to 3. A negative entry leaves the part's Unity layer unchanged.
		if (!PartsObj[(int) parts, layer]) {
			return;
		}

		int pri = SpecialPriTable[(int) ring_pri, parts_pri];
		if (pri < 0) {
			return;
		}

		// Example: row 2, column 0 holds 4, so the part moves to the layer for (LayerEnum)4; row
		// 2, column 3 holds 0.
		PartsObj[(int) parts, layer].layer = LayerMan.GetLayerID((LayerEnum) pri);
		SpecialPriorityApplied = true;
	}

	/// <summary>
	/// Eleven rows by four columns. Rows are indexed by the SpecialPriProcessEnum value and columns
	/// by part priority; entries are LayerEnum values, and -1 means no override.
	/// </summary>
	static public int[,] SpecialPriTable = new int[,]{
		{ -1, -1, -1, -1 },
		{ -1, -1, -1, -1 },
		{  4,  3,  2,  0 },
		{  5,  4,  3,  2 },
		{  6,  5,  4,  3 },
		{ -1, -1, -1, -1 },
		{ -1, -1, -1, -1 },
		{ -1, -1, -1, -1 },
		{  4,  3,  2,  1 },
		{  3, -1, -1, -1 },
		{  3, -1, -1, -1 },
	};

	/// <summary>
	/// Num counts the four groups A to D, and All shares its value.
	/// </summary>
	private enum PriGroup {
		A = 0,
		B,
		C,
		D,
		Num,
		All = Num,
	}
    
	/// <summary>
	/// Order of the prop items. The constructor creates PrdItemObj in this order and SetPrdItem
	/// indexes it by PrdItemEnum, so the two orders must agree.
	/// </summary>
	static private WeaponEnum[] prd_item_tbl = new WeaponEnum[]{
		WeaponEnum.IronFinger,
		WeaponEnum.Sickle,
		WeaponEnum.Fork,
		WeaponEnum.Mic,
		WeaponEnum.Chair,
		WeaponEnum.BrassKnuckle,
	};

	private int TexKind2PartsKind(PartsTexEnum tex_kind)
	{
		// Maps a texture kind to a part-object row. For paired kinds, the first use within a form
		// takes the _L row and every later use takes the _R row, so a form listing UpperArm twice
		// gets left, then right. Kinds without a row, such as prop items, return -1 and leave the
		// counters unchanged.
		int parts_kind = -1;

		switch (tex_kind) {
		case PartsTexEnum.Face:
			parts_kind = (int)FormPartsEnum.Face;
			break;
		case PartsTexEnum.Chest:
			parts_kind = (int)FormPartsEnum.Chest;
			break;
		case PartsTexEnum.Body:
			parts_kind = (int)FormPartsEnum.Body;
			break;
		case PartsTexEnum.UpperArm:
			if (partsUseCnt[(int)FormPartsEnum.UpperArm_L] <= 0) {
				parts_kind = (int)FormPartsEnum.UpperArm_L;
			} else {
				parts_kind = (int)FormPartsEnum.UpperArm_R;
			}
			break;
		case PartsTexEnum.ForeArm:
			if (partsUseCnt[(int)FormPartsEnum.ForeArm_L] <= 0) {
				parts_kind = (int)FormPartsEnum.ForeArm_L;
			} else {
				parts_kind = (int)FormPartsEnum.ForeArm_R;
			}
			break;
		case PartsTexEnum.Shin:
			if (partsUseCnt[(int)FormPartsEnum.Shin_L] <= 0) {
				parts_kind = (int)FormPartsEnum.Shin_L;
			} else {
				parts_kind = (int)FormPartsEnum.Shin_R;
			}
			break;
		case PartsTexEnum.Thigh:
			if (partsUseCnt[(int)FormPartsEnum.Thigh_L] <= 0) {
				parts_kind = (int)FormPartsEnum.Thigh_L;
			} else {
				parts_kind = (int)FormPartsEnum.Thigh_R;
			}
			break;
		case PartsTexEnum.Hand:
			if (partsUseCnt[(int)FormPartsEnum.Hand_L] <= 0) {
				parts_kind = (int)FormPartsEnum.Hand_L;
			} else {
				parts_kind = (int)FormPartsEnum.Hand_R;
			}
			break;
		case PartsTexEnum.Foot:
			if (partsUseCnt[(int)FormPartsEnum.Foot_L] <= 0) {
				parts_kind = (int)FormPartsEnum.Foot_L;
			} else {
				parts_kind = (int)FormPartsEnum.Foot_R;
			}
			break;
		}

		// The count is taken after the choice, so the next lookup of the same kind sees this use.
		if (parts_kind >= 0 && parts_kind <= (int)FormPartsEnum.Foot_R) {
			partsUseCnt[parts_kind]++;
		}
		return parts_kind;
	}

	/// <summary>
	/// Walks existing part objects row by row and layer by layer, and returns the idx-th one, or
	/// null when idx is past the end. GetPartsObjIdx and SetMarkerActive(int, bool) use the same
	/// order.
	/// </summary>
	public GameObject GetPartsObj(int idx) {
		int cnt = 0;
		for (int i = 0; i < PartsObjMax; ++i)
		{
			for (int j = 0; j < PartsObj.GetLength(1); ++j)
			{
				if (PartsObj[i, j] == null) {
					continue;
				}
				if (cnt == idx) {
					return PartsObj[i, j];
				}
				++cnt; 
			}
		}
		return null;
	}

	/// <summary>
	/// Inverse of GetPartsObj: the position of obj in the same enumeration, or -1 when it is not a
	/// part object.
	/// </summary>
	public int GetPartsObjIdx(GameObject obj) {
		int cnt = 0;
		for (int i = 0; i < PartsObjMax; ++i)
		{
			for (int j = 0; j < PartsObj.GetLength(1); ++j)
			{
				if (PartsObj[i, j] == null) {
					continue;
				}
				if (PartsObj[i, j] == obj) {
					return cnt;
				}
				++cnt; 
			}
		}
		return -1;
	}

	/// <summary>
	/// Adds a child named Marker under every part object, on the parent's layer. It gets a sprite
	/// only when a BoxCollider is found on the marker or its parents: the 64-pixel marker when the
	/// collider is 0.16 units wide (32 pixels at 200 per unit), otherwise the 96-pixel one.
	/// </summary>
	public void AddMarker() {
		var MarkerTex64 = Resources.Load("Tools\\waza_make\\Texture\\Parts\\Marker\\Marker64") as Texture2D;
		var MarkerTex96 = Resources.Load("Tools\\waza_make\\Texture\\Parts\\Marker\\Marker96") as Texture2D;

		Sprite marSp64 = Sprite.Create(
			MarkerTex64,
			new Rect(0, 0, 64, 64),
			new Vector2(0.5f, 0.5f),
			200f,
			0,
			SpriteMeshType.Tight
		);
		
		Sprite marSp96 = Sprite.Create(
			MarkerTex96,
			new Rect(0, 0, 96, 96),
			new Vector2(0.5f, 0.5f),
			200f,
			0,
			SpriteMeshType.Tight
		);


		for (int i = 0; i < PartsObjMax; ++i)
		{
			for (int j = 0; j < AnmDataMax; ++j) {
				if (PartsObj[i, j] == null) {
					continue;
				}

				GameObject marObj = new GameObject("Marker");
				marObj.transform.SetParent(PartsObj[i,j].transform);
				marObj.layer = marObj.transform.parent.gameObject.layer;
				
				BoxCollider bc = marObj.GetComponentInParent<BoxCollider>();
				
				if (bc) {
					float mk_sz = bc.size.x * 200;
					marObj.transform.localScale = new Vector3(1, 1, 1);
					marObj.transform.localPosition = Vector2.zero;
					marObj.transform.localRotation = Quaternion.identity;
					SpriteRenderer m_sr = marObj.AddComponent<SpriteRenderer>();
					m_sr.sprite = (mk_sz == 32) ? marSp64 : marSp96;
					// A fixed sorting order, independent of the part's own sort key.
					m_sr.sortingOrder = 20000;
				}
			}
		}
	}

	/// <summary>
	/// Toggles the first child of every part object, which is the Marker when AddMarker added the
	/// first child.
	/// </summary>
	public void SetMarkerActive(bool sw) {
		for (int i = 0; i < PartsObjMax; ++i)
		{
			for (int j = 0; j < AnmDataMax; ++j) {
				if (PartsObj[i, j] == null) {
					continue;
				}
				PartsObj[i, j].transform.GetChild(0).gameObject.SetActive(sw);
			}
		}
	}

	/// <summary>
	/// Same toggle for a single part chosen by the GetPartsObj numbering; an out-of-range idx does
	/// nothing.
	/// </summary>
	public void SetMarkerActive(int idx, bool sw) {
		int cnt = 0;
		for (int i = 0; i < PartsObjMax; ++i)
		{
			for (int j = 0; j < AnmDataMax; ++j) {
				if (PartsObj[i, j] == null) {
					continue;
				}
				if (cnt == idx) {
					PartsObj[i, j].transform.GetChild(0).gameObject.SetActive(sw);
					return;
				}
				++cnt; 
			}
		}
	}

	/// <summary>
	/// Multiplies the alpha of every part, both in SetPartsObj and in ApplyMasterAlphaImmediately.
	/// </summary>
	private float masterAlpha = 1.0f;

	/// <summary>
	/// Scratch values shared by all instances. Each use sets every component first, so they carry
	/// nothing between calls.
	/// </summary>
	private static Color tmpColor = Color.white;
	private static Vector3 tmpVector3 = Vector3.zero;

	/// <summary>
	/// Tints every layer of every texture kind; it takes effect on the next SetForm or
	/// ApplyMasterAlphaImmediately.
	/// </summary>
	public void SetColor(Color col)
	{
		for (int i = 0; i < PartsTexMax; ++i)
		{
			for (int j = 0; j < AnmDataMax; ++j) {
				colorTbl[i,j] = col;
			}
		}
	}

	/// <summary>
	/// layer is a texture layer, so one call affects both the left and right parts of a paired
	/// kind.
	/// </summary>
	public void SetColor(PartsTexEnum parts, int layer, Color col)
	{
		colorTbl[(int)parts, layer] = col;
	}

	public void SetScale(PartsTexEnum parts, float sc)
	{
		partsScale[(int)parts] = sc;
	}
	
	/// <summary>
	/// With apply set, the new alpha is pushed to the renderers at once; otherwise it shows on the
	/// next SetForm.
	/// </summary>
	public void SetMasterAlpha(float a, bool apply)
	{
		masterAlpha = a;
		if (apply)
		{
			ApplyMasterAlphaImmediately();
		}
	}

	/// <summary>
	/// Both accessors require InitSprite to have created the renderer at [parts, layer].
	/// </summary>
	public Material GetMaterial(FormPartsEnum parts, int layer)
	{
		return SprRen[(int) parts, layer].material;
	}

	public void SetMaterial(FormPartsEnum parts, int layer, Material m)
	{
		SprRen[(int) parts, layer].material = m;
	}

	public static PartsTexEnum FormPartsEnum_To_PartsTexEnum(FormPartsEnum parts) {
		return PartsTexTbl[(int)parts];
	}
	
	public void SetTag(string tag)
	{
		for (int i = 0; i < PartsObjMax; ++i)
		{
			for (int j = 0; j < AnmDataMax; ++j) {
				if (PartsObj[i, j] != null) {
					PartsObj[i, j].tag = tag;
				}
			}
		}
	}

	/// <summary>
	/// Packs five fields into one integer key, from most to least significant: pri_y (steps of
	/// 81920), the group 15 - form_pri - 4 * parts_pri (steps of 5120), 15 - anm_idx (steps of
	/// 320), 19 - parts_idx (steps of 16), and layer, plus 1. Order holds only while each field
	/// fits its step: layer 0..15, parts_idx 0..19, anm_idx 0..15, and a group of 0..15, which is
	/// guaranteed when form_pri and parts_pri are both 0..3. Example: 0, 0, 1, 0, 2, 1 gives 56320
	/// + 4800 + 272 + 1 + 1 = 61394.
	/// </summary>
	public static int CalcSortingOrder(int pri_y, int form_pri, int parts_pri, int anm_idx, int parts_idx, int layer)
	{
		// Larger parts_pri, form_pri, anm_idx or list position give smaller keys, while a higher
		// layer gives a larger key.
		int sort_grp = 15 - form_pri - parts_pri * 4;
		int sort_idx = 15 - anm_idx;
		int sort_pri = 19 - parts_idx;
		int index = pri_y * 16 * FormPrimitiveMax * 16 * 16;
		index += sort_grp * 16 * FormPrimitiveMax * 16;
		index += sort_idx * 16 * FormPrimitiveMax;
		index += sort_pri * 16;
		index += layer;
		index += 1;
		return index;
	}

	/// <summary>
	/// Same packing without pri_y, scaled by 0.0005 and subtracted from ypos. The packed fields
	/// therefore shift the result by at most 81920 * 0.0005 = 40.96; the 61394 example above
	/// becomes ypos - 30.697.
	/// </summary>
	public static float CalcSortingOrder2(float ypos, int form_pri, int parts_pri, int anm_idx, int parts_idx, int layer)
	{
		int sort_grp = 15 - form_pri - parts_pri * 4;
		int sort_idx = 15 - anm_idx;
		int sort_pri = 19 - parts_idx;
		int index = 0;
		index += sort_grp * 16 * FormPrimitiveMax * 16;
		index += sort_idx * 16 * FormPrimitiveMax;
		index += sort_pri * 16;
		index += layer;
		index += 1;
		float diff = index * 0.0005f;

		float order = ypos - diff;
		return order;
	}
	
	/// <summary>
	/// Rewrites renderer orders from the float keys gathered during SetForm, mapping each through
	/// PriorityManager.GetSortingOrder and adding 1. Only entries marked valid in the current form
	/// are touched. The weapon row is handled separately: its last valid layer sets both the held
	/// weapon and every prop item, whether shown or not.
	/// </summary>
	public void ApplySortingOrder()
	{
		for (int i = 0; i < PartsObjMax; ++i)
		{
			for (int j = 0; j < AnmDataMax; ++j) {
				if (isSortKeyValid[i, j]) {
					SprRen[i, j].sortingOrder = 1 + PriorityManager.GetInst().GetSortingOrder(sortKey[i, j]);
				}
			}
		}

		if (WeaponMan.GetInst() && plObj) {
			Weapon weapon = WeaponMan.GetInst().GetWeaponObj(plObj.weaponIdx);
			if (weapon) {
				for (int i = 0; i < AnmDataMax; ++i) {
					if (isSortKeyValid[(int) FormPartsEnum.Weapon, i]) {
						weapon.sprRen.sortingOrder = 1 + PriorityManager.GetInst().GetSortingOrder(sortKey[(int) FormPartsEnum.Weapon, i]);
					}
				}
			}
		}
		for (int i = 0; i < AnmDataMax; ++i) {
			if (isSortKeyValid[(int) FormPartsEnum.Weapon, i]) {
				for (int j = 0; j < PrdItemObj.Length; ++j) {
					Weapon prdItem = PrdItemObj[j];
					if (prdItem == null) {
						continue;
					}
					prdItem.sprRen.sortingOrder = 1 + PriorityManager.GetInst().GetSortingOrder(sortKey[(int) FormPartsEnum.Weapon, i]);
				}
			}
		}
	}

	/// <summary>
	/// Sets each renderer's color straight from colorTbl with masterAlpha. It skips the brightness
	/// factors and poison fade that SetPartsObj applies, so those are replaced until the next
	/// SetForm.
	/// </summary>
	public void ApplyMasterAlphaImmediately() {
		for (int i = 0; i < PartsObjMax; ++i) {
			for (int j = 0; j < AnmDataMax; ++j) {
				if (PartsObj[i, j] == null) {
					continue;
				}
				SpriteRenderer sp = SprRen[i, j];
				float defaultBrightness = 1.0f;
				tmpColor.r = colorTbl[(int) PartsTexTbl[i], j].r * defaultBrightness;
				tmpColor.g = colorTbl[(int) PartsTexTbl[i], j].g * defaultBrightness;
				tmpColor.b = colorTbl[(int) PartsTexTbl[i], j].b * defaultBrightness;
				tmpColor.a = 1.0f * masterAlpha;
				sp.color = tmpColor;
			}
		}
	}

	/// <summary>
	/// Shows a form at the origin, with zero sort order, priority and animation index and no flips.
	/// </summary>
	public void SetForm(FormData fd) {
		SetForm(fd.formPartsList, Vector2.zero, 0, 0, 0, 0, 0);
	}

	public void SetForm(int anm_idx, FormDispInfo form, int sort_order, float ypos = 0.0f) {
		SetForm(form.formPartsList, form.formOfsPos, sort_order, ypos, form.formPri, anm_idx, form.flags);
	}

	/// <summary>
	/// Shows one prop item for the current form. It picks the PrdItemObj matching pd.texKind
	/// (Sickle when none matches), sets its cell, activates it under the player, writes the weapon
	/// sort key, and places it from the M-size position plus the form offset. Unlike body parts, it
	/// ignores formSize and pd.scale.
	/// </summary>
	public void SetPrdItem(FormPartsData pd, int idx, Vector2 ofs_pos, int sort_order, 
		float ypos, int form_pri, int anm_idx, FormDispInfo.FormDispFlags flags)
	{
		if (!WeaponMan.GetInst()) {
			return;
		}

		PrdItemEnum prdItemIdx = PrdItemEnum.Sickle;
		if (pd.texKind == PartsTexEnum.PrdItem_IronFinger) {
			prdItemIdx = PrdItemEnum.IronFinger;
		} else if (pd.texKind == PartsTexEnum.PrdItem_Sickle) {
			prdItemIdx = PrdItemEnum.Sickle;
		} else if (pd.texKind == PartsTexEnum.PrdItem_Fork) {
			prdItemIdx = PrdItemEnum.Fork;
		} else if (pd.texKind == PartsTexEnum.PrdItem_Mic) {
			prdItemIdx = PrdItemEnum.Mic;
		} else if (pd.texKind == PartsTexEnum.PrdItem_Chair) {
			prdItemIdx = PrdItemEnum.Chair;
		} else if (pd.texKind == PartsTexEnum.PrdItem_BrassKnackle) {
			prdItemIdx = PrdItemEnum.BrassKnackle;
		}
		// PrdItemObj is indexed by PrdItemEnum value, so that enum's order has to match
		// prd_item_tbl.
		Weapon weapon = PrdItemObj[(int) prdItemIdx];
		if (!weapon) {
			return;
		}
		weapon.SetPattern(pd.cellIdx);
		weapon.gameObject.SetActive(true);
		if (plObj) {
			weapon.gameObject.transform.SetParent(plObj.gameObject.transform);
		}

		// Sorting
		if (PriorityManager.formSortMode == FormSortMode.TripleKeys) {
			// Prop items and the held weapon share sortKey row Weapon, layer 0. When a form lists
			// several of them, the last one written is the key ApplySortingOrder uses.
			sortKey[(int) FormPartsEnum.Weapon, 0] =
				CalcSortingOrder(sort_order, form_pri, pd.pri, anm_idx, idx, 0);
		} else {
			sortKey[(int) FormPartsEnum.Weapon, 0] =
				CalcSortingOrder2(ypos, form_pri, pd.pri, anm_idx, idx, 0);
		}
		isSortKeyValid[(int) FormPartsEnum.Weapon, 0] = true;
		weapon.sprRen.sortingOrder = (int) sortKey[(int) FormPartsEnum.Weapon, 0];
		if (PriorityManager.inst) {
			PriorityManager.inst.AddSortKey(sortKey[(int) FormPartsEnum.Weapon, 0]);
		}

		// Flips
		bool flip_h = false;
		bool flip_v = false;
		if ((pd.flags & FormPartsData.FormPartsFlags.Flip_H) != 0)
		{
			flip_h = true;
		}
		if ((pd.flags & FormPartsData.FormPartsFlags.Flip_V) != 0)
		{
			flip_v = true;
		}

		// Position
		float ofs_x = pd.pos[(int) FormSizeEnum.M].x;
		// Part data measures y downward and Unity measures it upward, hence the negation. The form
		// offset is then added or mirrored according to the form's flip flags.
		float ofs_y = -pd.pos[(int) FormSizeEnum.M].y;

		// formOfsPos は左下を原点と想定
		if ((flags & FormDispInfo.FormDispFlags.Flip_H) != 0) {
			ofs_x -= ofs_pos.x;
		} else {
			ofs_x += ofs_pos.x;
		}
		if ((flags & FormDispInfo.FormDispFlags.Flip_V) != 0) {
			ofs_y += ofs_pos.y;
		} else {
			ofs_y -= ofs_pos.y;
		}

		weapon.sprRen.flipX = flip_h;
		weapon.sprRen.flipY = flip_v;
		
		// Positions are in texture pixels, and 0.01 converts them to local units, so an offset of
		// (120, -80) becomes (1.2, -0.8).
		float scale = 0.01f;
		tmpVector3.Set(ofs_x * scale, ofs_y * scale, 0.0f);
		weapon.gameObject.transform.localPosition = tmpVector3;
		tmpVector3.Set(0, 0, -1);
		weapon.gameObject.transform.localRotation = Quaternion.AngleAxis(pd.ang, tmpVector3);
		
		weapon.gameObject.transform.localScale.Set(1, 1, 1);
	}

	/// <summary>
	/// Shows the held weapon selected by plObj.weaponIdx, with the same sort-key and placement
	/// rules as prop items. It needs both WeaponMan and a player. Unlike SetPrdItem, it does not
	/// reparent the weapon, and it resets the weapon's local scale to 1.
	/// </summary>
	public void SetWeaponObj(FormPartsData pd, int idx, Vector2 ofs_pos, int sort_order, 
		float ypos, int form_pri, int anm_idx, FormDispInfo.FormDispFlags flags)
	{
		if (!WeaponMan.GetInst() || !plObj) {
			return;
		}

		Weapon weapon = WeaponMan.GetInst().GetWeaponObj(plObj.weaponIdx);
		if (!weapon) {
			return;
		}
		weapon.Hide(false);

		// Sorting
		if (PriorityManager.formSortMode == FormSortMode.TripleKeys) {
			sortKey[(int) FormPartsEnum.Weapon, 0] =
				CalcSortingOrder(sort_order, form_pri, pd.pri, anm_idx, idx, 0);
		} else {
			sortKey[(int) FormPartsEnum.Weapon, 0] =
				CalcSortingOrder2(ypos, form_pri, pd.pri, anm_idx, idx, 0);
		}
		isSortKeyValid[(int) FormPartsEnum.Weapon, 0] = true;
		weapon.sprRen.sortingOrder = (int) sortKey[(int) FormPartsEnum.Weapon, 0];
		if (PriorityManager.inst) {
			PriorityManager.inst.AddSortKey(sortKey[(int) FormPartsEnum.Weapon, 0]);
		}

		// Flips
		bool flip_h = false;
		bool flip_v = false;
		if ((pd.flags & FormPartsData.FormPartsFlags.Flip_H) != 0)
		{
			flip_h = true;
		}
		if ((pd.flags & FormPartsData.FormPartsFlags.Flip_V) != 0)
		{
			flip_v = true;
		}

		// Position
		weapon.SetPattern(pd.cellIdx);
		float ofs_x = pd.pos[(int) FormSizeEnum.M].x;
		float ofs_y = -pd.pos[(int) FormSizeEnum.M].y;

		// formOfsPos は左下を原点と想定
		if ((flags & FormDispInfo.FormDispFlags.Flip_H) != 0) {
			ofs_x -= ofs_pos.x;
		} else {
			ofs_x += ofs_pos.x;
		}
		if ((flags & FormDispInfo.FormDispFlags.Flip_V) != 0) {
			ofs_y += ofs_pos.y;
		} else {
			ofs_y -= ofs_pos.y;
		}

		weapon.sprRen.flipX = flip_h;
		weapon.sprRen.flipY = flip_v;
		
		float scale = 0.01f;
		weapon.gameObject.transform.localPosition = new Vector3(ofs_x * scale, ofs_y * scale, 0.0f);
		weapon.gameObject.transform.localRotation = Quaternion.AngleAxis(pd.ang, new Vector3(0, 0, -1));
		
		weapon.gameObject.transform.localScale = new Vector3(1, 1, 1);
	}

	/// <summary>
	/// Draws one body part for the current form on each visible layer of its part object. It picks
	/// the row with TexKind2PartsKind and builds one shader scaling matrix and UV offset shared by
	/// all layers, then computes the position. For each layer it sets shader inputs, sort key,
	/// special priority, flips, transform and color, then reactivates the object. Layers not drawn
	/// stay inactive from SetForm.
	/// </summary>
	public void SetPartsObj(FormPartsData pd, int idx, Vector2 ofs_pos, int sort_order, 
		float ypos, int form_pri, int anm_idx, FormDispInfo.FormDispFlags flags)
	{
		// -1 means the kind has no part-object row, so nothing is drawn.
		int partsKind = TexKind2PartsKind(pd.texKind);
		if (partsKind < 0) {
			return;
		}

		// 表示位置の倍率
		float scale_diff = 0.01f;

		// Flips
		bool flip_h = false;
		if ((pd.flags & FormPartsData.FormPartsFlags.Flip_H) != 0)
		{
			flip_h = true;
		}
		bool flip_v = false;
		if ((pd.flags & FormPartsData.FormPartsFlags.Flip_V) != 0)
		{
			flip_v = true;
		}

		// 拡大縮小率
		float scale = partsScale[(int)pd.texKind];
		// x always gets partsScale; y gets pd.scale for the current body size, and gets partsScale
		// only for Face and Hand.
		float scale_y = 1f;
		scale_y *= pd.scale[(int) formSize];
		if (pd.texKind == PartsTexEnum.Face || pd.texKind == PartsTexEnum.Hand)
		{
			scale_y *= partsScale[(int)pd.texKind];
		}

		// Lets the single cell-0 sprite show cell pd.cellIdx through the shader's UV offset.
		Vector2 mat_ofs = CalcPartsOffset(pd.texKind, pd.cellIdx);

		// 拡大縮小の中心と角度
		Vector2 m_trans;
		float m_angle;
		FormDataMan.GetPartsScalingCenter(pd.texKind, pd.cellIdx, out m_trans, out m_angle);

		// The center is scaled by 0.1 and then 0.01, and y is negated, so a center of (200, 300)
		// becomes (0.2, -0.3).
		m_trans.x *= 0.1f * scale_diff;
		m_trans.y *= -0.1f * scale_diff;
		
		// 左右反転
		if (flip_h) {
			m_trans.x *= -1;
			m_angle *= -1;
		}
		
		// 上下反転
		if (flip_v) {
			m_trans.y *= -1;
			// Mirrors the angle about 90 degrees: 30 becomes 150, and 90 stays 90.
			m_angle = (m_angle - 90f) * -1 + 90f;
		}

		tmpVector3.Set(-m_trans.x, -m_trans.y, 0);
		Matrix4x4 translateMatrix = Matrix4x4.TRS(tmpVector3,   Quaternion.identity, 		   Vector3.one);
			
		Matrix4x4 rotateMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis(-m_angle, Vector3.back),   Vector3.one);

		tmpVector3.Set(scale, scale_y, 1);
		Matrix4x4 scaleMatrix = Matrix4x4.TRS(Vector3.zero,  Quaternion.identity,              tmpVector3);

        // Applied to a point right to left: move the center to the origin, rotate into the scaling
        // axes, scale, rotate back, and move back. The part is thus scaled about its own center
        // along its own tilted axes.
        Matrix4x4 scalingMatrix = translateMatrix.inverse * rotateMatrix.inverse * scaleMatrix * rotateMatrix * translateMatrix;

		// 表示位置の計算
		float ofs_x = pd.pos[(int)FormSizeEnum.M].x;
		float ofs_y = -pd.pos[(int)FormSizeEnum.M].y;

		// 体形の大きさ毎の補正
		if (formSize == FormSizeEnum.M) {
			// Default value.
		} else if (formSize == FormSizeEnum.G) {
			// Size G adds the corrections at entries 2 and 3 together; every other non-M size adds
			// only its own entry.
			ofs_x += pd.pos[2].x;
			ofs_y -= pd.pos[2].y;
			ofs_x += pd.pos[3].x;
			ofs_y -= pd.pos[3].y;
		} else {
			ofs_x += pd.pos[(int)formSize].x;
			ofs_y -= pd.pos[(int)formSize].y;
		}

		// formOfsPos による補正
		if ((flags & FormDispInfo.FormDispFlags.Flip_H) != 0) {
			ofs_x -= ofs_pos.x;
		} else {
			ofs_x += ofs_pos.x;
		}
		if ((flags & FormDispInfo.FormDispFlags.Flip_V) != 0) {
			ofs_y += ofs_pos.y;
		} else {
			ofs_y -= ofs_pos.y;
		}

		// パーツ毎の表示実行処理
		for (int i = 0; i < layerNum[(int)pd.texKind]; ++i)
		{
			if (PartsObj[partsKind, i] == null) {
				continue;
			}

			// The face and chest blood overlay is drawn only while isBleeding is set.
			if (!isBleeding && 
				((pd.texKind == PartsTexEnum.Face ||
				 pd.texKind == PartsTexEnum.Chest) && 
					i == bloodLayerIdx)) {
				continue;
			}

			// Poison overlays are hidden once PoisonedCnt reaches 0.
			if (PoisonedCnt <= 0) {
				if (pd.texKind == PartsTexEnum.Face && 
					i == facePoisonLayerIdx) {
					continue;
				}
				if (pd.texKind == PartsTexEnum.Chest && 
					i == chestPoisonLayerIdx) {
					continue;
				}
			}

			SpriteRenderer sp = SprRen[partsKind, i];
			
			sp.material.SetFloat("_UVOfsX", mat_ofs.x);
			sp.material.SetFloat("_UVOfsY", mat_ofs.y);
			sp.material.SetMatrix("_ScalingMat", scalingMatrix);

			// Sorting
			if (PriorityManager.formSortMode == FormSortMode.TripleKeys) {
				sortKey[partsKind, i] =
					CalcSortingOrder(sort_order, form_pri, pd.pri, anm_idx, idx, i);
			} else {
				sortKey[partsKind, i] =
					CalcSortingOrder2(ypos, form_pri, pd.pri, anm_idx, idx, i);
			}
			// The key goes into sortingOrder immediately and can be remapped later by
			// ApplySortingOrder. AddSortKey registers it with PriorityManager when an instance
			// exists.
			isSortKeyValid[partsKind, i] = true;
			// The key is truncated to int here; the float value stays in sortKey for
			// ApplySortingOrder.
			sp.sortingOrder = (int) sortKey[partsKind, i];
			if (PriorityManager.inst) {
				PriorityManager.inst.AddSortKey(sortKey[partsKind, i]);
			}

			// 特殊プライオリティ
			ApplySpecialPri((FormPartsEnum) partsKind, i, ringPri, pd.pri);
			
			// flip
			sp.flipX = flip_h;
			sp.flipY = flip_v;
			
			// Example at size M with no flips: pos (120, 80) and form offset (10, 5) give (130,
			// -85), placed at (1.3, -0.85).
			tmpVector3.Set(ofs_x * scale_diff, ofs_y * scale_diff, 0.0f);
			PartsObj[partsKind, i].transform.localPosition = tmpVector3;
			
			tmpVector3.Set(0, 0, -1);
			PartsObj[partsKind, i].transform.localRotation = Quaternion.AngleAxis(pd.ang, tmpVector3);

			tmpVector3.Set(1, 1, 1);
			PartsObj[partsKind, i].transform.localScale = tmpVector3;

			// 毒表現
			float alpha = 1.0f;
			// Poison overlays fade as the count drops: opaque at 1800 or more, and at 450 the
			// alpha is 0.25.
			if (PoisonedCnt <= PoisonedClearAnmFrm) {
				if ((pd.texKind == PartsTexEnum.Face && i == facePoisonLayerIdx) || 
					(pd.texKind == PartsTexEnum.Chest && i == chestPoisonLayerIdx)) {
					alpha = PoisonedCnt / (float)PoisonedClearAnmFrm;
				}
			}

			// A part's own brightness darkens it in steps of 1/8: pd.brightness 2 gives 0.75
			// before the global brightness factor.
			float par = (1.0f - 0.125f * pd.brightness);
			par *= brightness;
			tmpColor.r = colorTbl[(int)PartsTexTbl[partsKind], i].r * par;
			tmpColor.g = colorTbl[(int)PartsTexTbl[partsKind], i].g * par;
			tmpColor.b = colorTbl[(int)PartsTexTbl[partsKind], i].b * par;
			tmpColor.a = alpha * masterAlpha;
			sp.color = tmpColor;

			// SetForm deactivated every object, so only layers that reach this point are visible.
			if (PartsObj[partsKind, i].activeSelf == false)
			{
				PartsObj[partsKind, i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Shows one pose. It clears the special-priority flag and per-form use counts, hides every
	/// part object and prop item, and invalidates all sort keys, then dispatches each listed part
	/// by kind. Prop item kinds go to SetPrdItem, PartsTexEnum.Num means the held weapon, and
	/// everything else is a body part. The list position k becomes parts_idx in the sort key, so
	/// earlier entries get larger keys within the same group.
	/// </summary>
	public void SetForm(FormPartsData[] parts_list, Vector2 ofs_pos, int sort_order, 
		float ypos, int form_pri, int anm_idx, FormDispInfo.FormDispFlags flags)
	{
		// 特殊プライオリティ
		SpecialPriorityApplied = false;

		for (int i = 0; i < PartsObjMax; ++i)
		{
			partsUseCnt[i] = 0;
		}
		
		for (int i = 0; i < PartsObjMax; ++i)
		{
			for (int j = 0; j < PartsObj.GetLength(1); ++j)
			{
				if (PartsObj[i,j] != null)
				{
					if (PartsObj[i,j].activeSelf == true)
					{
						PartsObj[i,j].SetActive(false);
					}
				}
			}

			partsUseCnt[i] = 0;
		}
		
		for (int i = 0; i < PrdItemObj.Length; ++i) { 
			Weapon weapon = PrdItemObj[i];

			if (weapon == null)
			{
				continue;
			}

			if (weapon.gameObject.activeSelf == true)
			{
				weapon.gameObject.SetActive(false);
			}
		}
		
		for (int i = 0; i < SortKeyMax; ++i)
		{
			for (int j = 0; j < AnmDataMax; ++j) {
				isSortKeyValid[i, j] = false;
			}
		}

		// List order also decides paired parts, since the first of a pair becomes the left row.
		for (int k = 0; k < parts_list.Length; ++k)
		{
			FormPartsData pd = parts_list[k];

            switch (pd.texKind)
			{
			case PartsTexEnum.PrdItem_IronFinger:
			case PartsTexEnum.PrdItem_Sickle:
			case PartsTexEnum.PrdItem_Fork:
			case PartsTexEnum.PrdItem_Mic:
			case PartsTexEnum.PrdItem_Chair:
			case PartsTexEnum.PrdItem_BrassKnackle:
				SetPrdItem(pd, k, ofs_pos, sort_order, ypos, form_pri, anm_idx, flags);
				break;
			case PartsTexEnum.Num:
				SetWeaponObj(pd, k, ofs_pos, sort_order, ypos, form_pri, anm_idx, flags);
				break;
			default:
				SetPartsObj(pd, k, ofs_pos, sort_order, ypos, form_pri, anm_idx, flags);
				break;
			}
		}
	}
}
