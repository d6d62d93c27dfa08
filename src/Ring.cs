/*
 * Builds a wrestling-arena scene in Unity and answers the 2D position queries that keep players
 * inside the ring, apron, runways, stage and cage. A single instance is published in `inst`.
 * InitArena chooses the venue settings, fetches the collision shapes and derives the apron shapes
 * from them. The SetupArena coroutines then load and instantiate the arena, audience, ring,
 * optional extras, ropes, materials and entrance effect, in an order where later steps read
 * objects and materials found by earlier ones. The collision methods classify a point into regions
 * of an octagon or rhombus and then test or project it against that region's edge. UpdateRing is
 * the per-frame driver for the rope, quake, cage-shake and mat animations.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**********************************************************************************/

// リング生成/制御
public class Ring : MonoBehaviour
{
	/// <summary>
	/// Set by Awake, so it stays null until some instance has woken; if several instances exist,
	/// the one that woke last wins.
	/// </summary>
	public static Ring inst;

	//	リング外さん
	public const float APRON_RING = 0.99999994f;

	/// <summary>
	/// Read only by CreateApronCollision_Octagon, which uses it to move each apron octagon vertex
	/// away from the rhombus it is built from.
	/// </summary>
	private const float APRON_POST = 0.41666663f;

	public const float ROUT_LIMIT = 0.16666666f;
	public const float RIN_LIMIT  = 1.333312f;
	public const float RIN_LIMIT2 = 0.3333333f;

	public const float MoveForbiddenSize_OutOfRingToApron = 0.83332f;

	public const float KYOKI_LIMIT = 0.62499994f;

	public const float	StrikeToCornerPos_Left_X    = -3.12f;	// 振り分け用コーナーポスト座標
	public const float	StrikeToCornerPos_Right_X   = 3.12f;
	public const float	StrikeToCornerPos_Y         = (0.0f);
	public const float	StrikeToCornerRange         = 2.5f;			// 振り分け用コーナーポスト判定範囲

	public const float	NETZTOP     = 3.8541665f;		// ネットの天井の高さ
	/// <summary>
	/// TestCollision_Cage clamps height between a floor and NETZTOP; this floor is used in mode 0
	/// and NETZBOTTOM2 in mode 1.
	/// </summary>
	public const float	NETZBOTTOM  = 2.1666665f;		// ネットの底の高さ(普通)
	public const float	NETZBOTTOM2 = 1.1666666f;		// ネットの底の高さ(変形用？)

	public const float	Height_RingFloor       = 1.0f;
	public const float	Height_OutOfRingFloor  = 0.0f;
	public const float	Height_CornerPost      = 2.33f;
	public const float	Height_AfterMoveNetMdf = 1.19f;
	public const float	Height_TopOfNet        = 5.0f;
	public const float	Height_Stage           = 1.5f;

	public const float	INSCHPOSY = -1.875f;
	public const float	SCHHP     = 3.53f;
	public const float	SCHHP_A   = 2.0f;

	private const float	ColTolerance = 0.05f;

	public const float	MCH_3DSCALE = 2.0833333f;

	/// <summary>
	/// Instantiated four times by InitRope, one RopeBundle per side; the prefab must carry a
	/// RopeBundle component or ropeObj gets nulls.
	/// </summary>
	public GameObject	prefab_RopeBundle;

	/// <summary>
	/// Filled only for edit-ring ids in InitArena and null for presets. ApplyCustomTexture and
	/// SetupObjects read cornerMatType from this field, so those paths depend on an edit ring being
	/// active.
	/// </summary>
	public RingData		ringData;

	/// <summary>
	/// Found by name in Awake, and the parent for the arena, audience, ring, cage, landmine and
	/// booth instances, so a scene object named "Stage" must exist before SetupArena runs.
	/// </summary>
	public GameObject rootObj;

	/// <summary>
	/// Assigned only when the venue's ring kind is Cage; while it is null, Update_ShakeCageAnm does
	/// nothing.
	/// </summary>
	private GameObject	cageObj;			// カゴモデル[Rawデータ]
	public GameObject	ringObj;			// リングモデル[Rawデータ]
	/// <summary>
	/// The ring's "Mat" child, found in InitRingModel and handed to RingMat.inst.Init; it stays
	/// null for octagon rings, which is why that Init is skipped for them.
	/// </summary>
	public GameObject	matObj;

	/// <summary>
	/// Parallel to adTexName: slot i holds the sponsor texture loaded for adTexName[i], or null
	/// when no sponsor is assigned or the load found nothing. ReleaseRingModel unloads these.
	/// </summary>
	private Texture[]	adTex;

	private ArenaAnime_Beta[]	audience_anime;

	public	GameObject	ropeRoot;
	private	GameObject 	cornerPostRootObj;

	private GameObject	entranceEffectObj;

	/// <summary>
	/// The three corner-cushion variants A, B and C under "TurnBuckle_ALL". An edit ring shows only
	/// the one indexed by ringData.cornerMatType.
	/// </summary>
	private GameObject[]	cornerPostObj = new GameObject[3];

	/// <summary>
	/// Indexed 0 West, 1 East, 2 North, 3 South, per the assignments in InitLandmineModel; the two
	/// lamp arrays below use the same side order in their first index.
	/// </summary>
	private GameObject[]	PlateBarbedWireObj = new GameObject[4];

	/// <summary>
	/// Second index is the lamp slot 0..2 on that side; ApplyFluorescentLampStatus shows either
	/// this intact object or the matching broken one for each slot.
	/// </summary>
	private GameObject[,]	PlateFluorescentLampObj = new GameObject[4, 3];
	private GameObject[,]	PlateBrokenFluorescentLampObj = new GameObject[4, 3];
	private GameObject[]	PlateFluorescentLampTapeObj = new GameObject[4];

	/// <summary>
	/// First index is the booth, second is the state: ReqBroadcastBoothAnm hides state 0 and shows
	/// state 1, and UpdateBroadcastBoothAnm swaps back when state 1's animation ends. SetupArena
	/// fills only state 0 of each booth.
	/// </summary>
	private GameObject[,]	 broadcastBoothAnime = new GameObject[2, 2];
	private ArenaAnime_Beta[,]	 broadcast_anime     = new ArenaAnime_Beta[2, 2];

	// カゴ揺れアニメ
	private static readonly float[]	ShakeCageAnmTbl = new float[] {
										0.8f,  0.8f,  0.8f, 0.8f, 0.9f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f,
										0.2f,  0.2f,  0.2f, 0.2f, 0.1f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
										0.8f,  0.8f,  0.8f, 0.8f, 0.9f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f,
										0.2f,  0.2f,  0.2f, 0.2f, 0.1f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
										0.8f,  0.8f,  0.8f, 0.8f, 0.9f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f
									};
	/// <summary>
	/// -1 means idle. ShakeCage sets it to 0 and Update_ShakeCageAnm increments it before indexing
	/// ShakeCageAnmTbl, so frames read entries 1..49. Reaching 50 returns it to -1 with the cage
	/// back at the origin.
	/// </summary>
	private int		ShakeCageAnmCnt = -1;

	// ターンバックルマテリアル名
	private static readonly string[] CornerMat_ObjName =	{
															"TurnBuckle_West_",
															"TurnBuckle_North_",
															"TurnBuckle_East_",
															"TurnBuckle_South_"
															};
	/// <summary>
	/// Appended to a CornerMat_ObjName entry to form a child name, e.g. side 0 of variant 1 is
	/// "TurnBuckle_West_B". The index here is the variant (cp) and the index there is the side
	/// (sp).
	/// </summary>
	private static readonly string[] CornerMat_ObjName_PostFix =	{
																"A",
																"B",
																"C"
																};
	/// <summary>
	/// Includes the " (Instance)" suffix because the names are compared against Renderer.materials,
	/// which returns per-renderer material copies whose names carry that suffix.
	/// </summary>
	private static readonly string[] CornerMat_MaterialName =	{
																"TurnBuckle_West (Instance)",
																"TurnBuckle_North (Instance)",
																"TurnBuckle_East (Instance)",
																"TurnBuckle_South (Instance)"
																};
	// ターンバックル
	private static readonly string[,] tb_ObjectName =	{
														{
															"TurnBuckle_A/TurnBuckle_East_A",
															"TurnBuckle_A/TurnBuckle_North_A",
															"TurnBuckle_A/TurnBuckle_South_A",
															"TurnBuckle_A/TurnBuckle_West_A"
														},
														{
															"TurnBuckle_B/TurnBuckle_East_B",
															"TurnBuckle_B/TurnBuckle_North_B",
															"TurnBuckle_B/TurnBuckle_South_B",
															"TurnBuckle_B/TurnBuckle_West_B"
														},
														{
															"TurnBuckle_C/TurnBuckle_East_C",
															"TurnBuckle_C/TurnBuckle_North_C",
															"TurnBuckle_C/TurnBuckle_South_C",
															"TurnBuckle_C/TurnBuckle_West_C"
														}
														};
	/// <summary>
	/// Column order East, North, South, West matches the columns of tb_ObjectName, which differs
	/// from the West, North, East, South order of the CornerMat arrays.
	/// </summary>
	private static readonly string[] tb_MatName =	{
													"TurnBuckle_East (Instance)",
													"TurnBuckle_North (Instance)",
													"TurnBuckle_South (Instance)",
													"TurnBuckle_West (Instance)"
													};

	/// <summary>
	/// Slot map as filled by InitRingModel: 0 and 1 inner mat West/East, 2 and 3 the two "Down"
	/// mats, 4..7 posts West, North, East, South, 8 and 9 outer mat West/East.
	/// </summary>
	private	Material[]		ringMaterials = new Material[14];
	/// <summary>
	/// Indexed [variant cp 0..2, side sp 0..3]. A slot stays null when that variant has no child
	/// for that side.
	/// </summary>
	private Material[,]		ringMaterials_CornerCushion = new Material[3, 4];

	/// <summary>
	/// Base resource paths for sponsor ads. InitRingModel appends "_" and the sponsor's CompanyID
	/// as three digits, so company 7 on entry 0 loads the first path plus "_007".
	/// </summary>
	private static readonly string[] adTexName = {
		"Stage/Ring/textures/DRARIREN/Mat/BRARALIX_Mat",
		"Stage/Ring/textures/DRARIREN/Apron/BRARALIX_Apron_Left",
		"Stage/Ring/textures/DRARIREN/Apron/BRARALIX_Apron_Right",
		"Stage/Ring/textures/DRARIREN/Cornermat/BRARALIX_Corner_Triangle1",
		"Stage/Ring/textures/DRARIREN/Post/BRARALIX_Post"
	};

	/// <summary>
	/// Group i lists the material names that receive adTex[i]. Matching also accepts each name with
	/// " (Instance)" appended, and the first group that matches a material wins.
	/// </summary>
	private static readonly string[][] adTexMat = {
		new string[] {
			"Mat_East_In",	// adTexName[0]の差し替え
			"Mat_East_Out",	// adTexName[0]の差し替え
			"Mat_West_In",	// adTexName[0]の差し替え
			"Mat_West_Out"	// adTexName[0]の差し替え 
		},
		new string[] {"Mat_West_Down"},	// adTexName[1]の差し替え
		new string[] {"Mat_East_Down"},	// adTexName[2]の差し替え
		new string[] {"TurnBuckle_North","TurnBuckle_South","TurnBuckle_East","TurnBuckle_West"},// adTexName[3]の差し替え
		new string[] {"Post_North","Post_South","Post_East","Post_West"}// adTexName[4]の差し替え
	};// 広告用マテリアル名

	/// <summary>
	/// Indexed by RingCustomTex. LoadCustomTextures refills every slot from PNG files on each call,
	/// leaving null where no file applies, and ReleaseRingModel destroys the textures.
	/// </summary>
	private Texture2D[]		customTex = new Texture2D[5];

	/**********************************************************************/

	// カゴ|座標データ
	private static Vector2[,,] CageColData =
	{
		{	// 標準
			{					// 左ネットの左上
				new Vector2(-4.96f,  0.56f),	// 左側
				new Vector2(-0.56f,  4.96f) 	// 上側
			},
			{					// 右ネットの右上
				new Vector2( 0.56f,  4.96f),	// 右側
				new Vector2( 4.96f,  0.56f) 	 // 下側
			},
			{					// 左ネットの左下
				new Vector2(-4.96f, -0.56f),	// 上側
				new Vector2(-0.56f, -4.96f) 	// 左側
			},
			{					// 右ネットの右下
				new Vector2( 0.56f, -4.96f),	// 右側
				new Vector2( 4.96f, -0.56f)	// 下側
			}
		},
		{	// 余裕値
			{					// 左ネットの左上
				new Vector2(-5.21f,  0.81f),	// 左側
				new Vector2(-0.81f,  5.21f) 	// 上側
			},
			{					// 右ネットの右上
				new Vector2( 0.81f,  5.21f),	// 右側
				new Vector2( 5.21f,  0.81f) 	 // 下側
			},
			{					// 左ネットの左下
				new Vector2(-5.21f, -0.81f),	// 上側
				new Vector2(-0.81f, -5.21f) 	// 左側
			},
			{					// 右ネットの右下
				new Vector2( 0.81f, -5.21f),	// 右側
				new Vector2( 5.21f, -0.81f)	// 下側
			}
		}
	};

	// カゴ|パーツごとのフラグデータ
	private static Player.CageHitFlags[,] OnFlgTbl =
	{
		{Player.CageHitFlags.HitCorner_L, Player.CageHitFlags.HitCorner_U},		// 左ネットの左上
		{Player.CageHitFlags.HitCorner_U, Player.CageHitFlags.HitCorner_R},		// 右ネットの右上
		{Player.CageHitFlags.HitCorner_L, Player.CageHitFlags.HitCorner_D},		// 左ネットの左下
		{Player.CageHitFlags.HitCorner_D, Player.CageHitFlags.HitCorner_R}		// 右ネットの右下
	};


	/// <summary>
	/// Replaced in InitArena by CreateApronCollision_Rhombus applied to colData_AroundRing. The
	/// initial empty instance only covers use before that call.
	/// </summary>
	public ColVert_Rhombus	ApronCol_Rhombus = new ColVert_Rhombus();
	/// <summary>
	/// Derived in InitArena from ApronCol_Rhombus, so it must be rebuilt after that rhombus.
	/// TestCollision_InApron and the horizontal runway tests read its upper-right edge.
	/// </summary>
	public ColVert_Octagon	ApronCol_Octagon = new ColVert_Octagon();

	// コーナーポスト判定
	public int[]	PostUse = new int[4];
	/// <summary>
	/// -1 means no player holds that corner; Awake and InitRound reset both this and PostUse to -1.
	/// </summary>
	public int[]	CageCornerUse = new int[4];
	/// <summary>
	/// Intact lamp count per side, 0..3. Awake sets it to 3, BreakFluorescentLamp lowers it, and
	/// InitRound does not restore it.
	/// </summary>
	public int[]	FluorescentLampNum = new int[4];

	/// <summary>
	/// Filled by InitRope; it stays null for barbed-wire and octagon rings, so every user
	/// null-checks entries.
	/// </summary>
	private RopeBundle[]	ropeObj = new RopeBundle[4];
	public ColVert_Octagon	colData_InsideRing;		// キャンバス部当たり判定
	public ColVert_Rhombus	colData_AroundRing;		// リング外(外周)当たり判定
	public ColVert_Octagon	colData_OutOfRing;		// リング外当たり判定
	/// <summary>
	/// Consulted only when venueSetting.runwayKind is Horizontal; every runway test returns early
	/// otherwise.
	/// </summary>
	public ColData_HorizontalRunway colData_HorizontalRunway;
	public ColData_SlopeRunway	  colData_SlopeRunway;
	public ColData_Stage colData_Stage;

	/// <summary>
	/// Awake sets 0, and ShakeRing and ShakeMat act only while it is 0.
	/// </summary>
	private int							BootMode = 0;		// バトルモード

	/// <summary>
	/// A quake lasts 12 UpdateRing calls from its start. QuakeLevel is the strength it started with
	/// and decides whether a new ShakeRing may restart it.
	/// </summary>
	private	bool	QuakeFlg = false;
	private int		QuakeCnt = 0;
	private float	QuakeLevel = 0;
	/// <summary>
	/// Set by mRingShake and counted down once per UpdateRing, stopping at 0.
	/// </summary>
	private int		ShakeCnt = 0;

	private int		RingFrameCnt = 0;

	/// <summary>
	/// SetPause forwards to the animations only when this value actually changes, so repeated calls
	/// with the same value do nothing.
	/// </summary>
	private bool	Pause = false;

	private VenueEnum venueID;
	private RingID ringID;
	public VenueSetting venueSetting;
	
	
	/**********************************************************************/

	public static Ring GetInst()
	{
		// Returns null until an instance's Awake has run.
		return inst;
	}


	// 開始時に実行
	void Awake() 
	{
		// Publishing the instance first lets InitArena and the later setup coroutines be reached
		// through GetInst.
		inst = this;
		BootMode = 0;

		// Loads a default venue's collision data so queries have shapes before any SetupArena call
		// replaces them.
		InitArena(VenueEnum.BigGardenArena, RingID.SWA);
		
		for(int p = 0; p < 4; p++)
		{
			PostUse[p] = -1;
			CageCornerUse[p] = -1;
			// Each side starts with three intact lamps, matching the three lamp objects per side.
			FluorescentLampNum[p] = 3;
		}

		rootObj = GameObject.Find("Stage");
	}
	public void InitArena(VenueEnum venue, RingID ring_id)
	{
		venueID = venue;
		ringID = ring_id;
		venueSetting = VenueData.GetVenueSetting(venue);

		colData_InsideRing = VenueData.GetRingCollisionData_InsideRing(venueSetting.colData_InsideRing);
		colData_AroundRing = VenueData.GetRingCollisionData_AroundRing(venueSetting.colData_AroundRing);
		colData_OutOfRing = VenueData.GetRingCollisionData_OutOfRing(venueSetting.colData_OutOfRing);
		ApronCol_Rhombus = CreateApronCollision_Rhombus(colData_AroundRing);
		ApronCol_Octagon = CreateApronCollision_Octagon(ApronCol_Rhombus);
		colData_HorizontalRunway = VenueData.GetCollisionData_HorizontalRunway(venueSetting.colData_HorizontalRunway);
		colData_SlopeRunway = VenueData.GetCollisionData_SlopeRunway(venueSetting.colData_SlopeRunway);
		colData_Stage = VenueData.GetCollisionData_Stage(venueSetting.colData_Stage);

		// RingID values from Edit upward are edit slots, and those below are presets;
		// InitRingModel and SetupObjects use the same comparison.
		if (ring_id >= RingID.Edit) {
			ringData = SaveData.inst.GetEditRingData(ring_id);
		} else {
			ringData = null;
		}
	}
	/// <summary>
	/// Frees all corner-post and cage-corner claims between rounds; lamp counts are left as they
	/// are.
	/// </summary>
	public void InitRound()
	{
		for(int p = 0; p < 4; p++)
		{
			PostUse[p] = -1;
			CageCornerUse[p] = -1;
		}
	}


	/// <summary>
	/// Linear scan returning the first material whose name matches exactly, or null. Names from
	/// Renderer.materials carry " (Instance)", so callers pass names with that suffix.
	/// </summary>
	public static Material FindMaterial(Material[] mlist, string name)
	{
		for(int i = 0; i < mlist.Length; i++)
		{
			if(mlist[i].name.Equals(name))
			{
				return mlist[i];
			}
		}
		return null;
	}


	// 指定カラーをリングへ反映
	public void ApplyEditRingColor(RingData d, bool flg = false)
	{
		// Chooses which colors go to the inner mats (0, 1) and outer mats (8, 9). MonoTone uses
		// color[0] for all four, Edge uses color[0] inside and color[1] outside, and TwoTone uses
		// color[0] for West and color[1] for East. Any other pattern leaves them unchanged.
		switch(d.matColorPattern)
		{
		case MatColorPattern.MonoTone:
			ringMaterials[ 0].color = d.color[0];	// 描画カラー(左　)
			ringMaterials[ 1].color = d.color[0];	// 描画カラー(右　)
			ringMaterials[ 8].color = d.color[0];	// 描画カラー(左外)
			ringMaterials[ 9].color = d.color[0];	// 描画カラー(右外)
			break;
		case MatColorPattern.Edge:
			ringMaterials[ 0].color = d.color[0];	// 描画カラー(左　)
			ringMaterials[ 1].color = d.color[0];	// 描画カラー(右　)
			ringMaterials[ 8].color = d.color[1];	// 描画カラー(左外)
			ringMaterials[ 9].color = d.color[1];	// 描画カラー(右外)
			break;
		case MatColorPattern.TwoTone:
			ringMaterials[ 0].color = d.color[0];	// 描画カラー(左　)
			ringMaterials[ 1].color = d.color[1];	// 描画カラー(右　)
			ringMaterials[ 8].color = d.color[0];	// 描画カラー(左外)
			ringMaterials[ 9].color = d.color[1];	// 描画カラー(右外)
			break;
		default:
			break;
		}

		// 床(床面)
		ringMaterials[ 2].color = d.color[2];	// 描画カラー
		// 床(床面リング)
		ringMaterials[ 3].color = d.color[3];	// 描画カラー
		// ロープ
		for(int r=0; r<4; r++)
		{
			// Ropes are absent on barbed-wire and octagon rings, so each bundle is checked. Every
			// rope receives the same three colors, 4, 5 and 6.
			if(ropeObj[r])
			{
				ropeObj[r].SetColor( d.color[4], d.color[5], d.color[6] );
			}
		}

		// ポスト
		ringMaterials[ 4].color = d.color[ 8];	// ポスト(西)
		ringMaterials[ 5].color = d.color[10];	// ポスト(北)
		ringMaterials[ 6].color = d.color[12];	// ポスト(東)
		ringMaterials[ 7].color = d.color[14];	// ポスト(南)

		// コーナークッション
		for(int i=0; i<3; i++)
		{
			// Cushion colors use the odd indices 7, 9, 11 and 13, interleaved with the even post
			// indices 8..14. All three cushion variants get the same colors, so switching variants
			// later keeps them.
			ringMaterials_CornerCushion[i,0].color = d.color[ 7];	// 描画カラー(A)
			ringMaterials_CornerCushion[i,1].color = d.color[ 9];	// 描画カラー(B)
			ringMaterials_CornerCushion[i,2].color = d.color[11];	// 描画カラー(C)
			ringMaterials_CornerCushion[i,3].color = d.color[13];	// 描画カラー(D)
		}


		// カスタムテクスチャをロード
		LoadCustomTextures(d);
		// カスタムテクスチャを反映
		ApplyCustomTexture(d, customTex, flg);
	}
	/// <summary>
	/// For each texture slot, a null entry is skipped unless apply_def_tex is set. In that case the
	/// empty 0x0 texture is bound instead, overwriting a decal set earlier. Slot 0 goes to the four
	/// mat surfaces, 1 and 2 to materials 2 and 3, 4 to all posts, and 3 to the turnbuckles of the
	/// active variant.
	/// </summary>
	public void ApplyCustomTexture(RingData rd, Texture2D[] tex_list, bool apply_def_tex)
	{
		// Created on every call. It is the texture bound to any slot that has no texture when
		// apply_def_tex is requested.
		Texture2D texNull = new Texture2D(0, 0);
		Texture2D tex;

		tex = tex_list[(int)RingCustomTex.Mat];
		if(tex == null  &&  apply_def_tex)
		{
			tex = texNull;
		}
		if(tex != null)
		{
			ringMaterials[0].SetTexture("_DecalTex", tex);
			ringMaterials[1].SetTexture("_DecalTex", tex);
			ringMaterials[8].SetTexture("_DecalTex", tex);
			ringMaterials[9].SetTexture("_DecalTex", tex);
		}
		tex = tex_list[1];
		if(tex == null  &&  apply_def_tex)
		{
			tex = texNull;
		}
		if(tex != null)
		{
			ringMaterials[2].SetTexture("_DecalTex", tex);
		}
		tex = tex_list[2];
		if(tex == null  &&  apply_def_tex)
		{
			tex = texNull;
		}
		if(tex != null)
		{
			ringMaterials[3].SetTexture("_DecalTex", tex);
		}

		tex = tex_list[4];
		if(tex == null  &&  apply_def_tex)
		{
			tex = texNull;
		}
		if(tex != null)
		{
			ringMaterials[4].SetTexture("_DecalTex", tex);
			ringMaterials[5].SetTexture("_DecalTex", tex);
			ringMaterials[6].SetTexture("_DecalTex", tex);
			ringMaterials[7].SetTexture("_DecalTex", tex);
		}

		tex = tex_list[3];
		if(tex == null  &&  apply_def_tex)
		{
			tex = texNull;
		}
		if(tex != null)
		{
			for(int p=0; p<4; p++)
			{
				// Uses the tb_ObjectName row for ringData.cornerMatType, so only the visible
				// variant's four turnbuckles get the texture; the rd parameter does not choose the
				// row.
				GameObject parts_obj = cornerPostRootObj.transform.Find(tb_ObjectName[(int)ringData.cornerMatType,p]).gameObject;
				MeshRenderer m = parts_obj.GetComponent<MeshRenderer>();
				Material mat = Rng_Ring.FindMaterial(m.materials, tb_MatName[p]);
				mat.SetTexture("_DecalTex", tex);
			}
		}
	}
	public void LoadCustomTextures(RingData ring_data)
	{
		RingCustomTex kind;
		string fname;
		// Steps the enum from Mat up to the array length, so all five slots are rewritten. A slot
		// with no usable file becomes null instead of keeping its previous texture.
		for (kind = RingCustomTex.Mat; (int)kind < customTex.Length; kind++) {
			fname = ring_data.GetCustomTextureFilePath(kind);
			customTex[(int)kind] = Load_RingTexture(fname);
		}
	}
	// リングカスタマイズ用テクスチャの読み込み
	private Texture2D Load_RingTexture(string fn)
	{
		// An empty path or a file that CheckFile rejects yields null, which ApplyCustomTexture
		// treats as "no custom texture" for that slot.
		if (string.IsNullOrEmpty(fn))
		{
			return null;
		}
		if (!CReadPngFile.CheckFile(fn))
		{
			return null;
		}

		return CReadPngFile.ReadPng(fn);
	}

	/// <summary>
	/// Coroutine that builds the venue. It starts the arena, audience and entrance loads together
	/// and waits on each in turn. It then builds the ring and the kind-specific extras and booth,
	/// runs SetupObjects, applies materials, and finally places the entrance effect. rootObj must
	/// already be set.
	/// </summary>
	public IEnumerator SetupArena(VenueEnum arena, RingID ring_id, float attendance = 1.0f)
	{
		InitArena(arena, ring_id);

		// Every model is rotated 135 degrees about world up, so model space lines up with the
		// diagonal layout the collision code assumes.
		Quaternion rot = Quaternion.AngleAxis(135.0f, Vector3.up);

		// アリーナをロード
		string path = "Stage/Arena/" + VenueData.FileName_ArenaModel[(int)venueSetting.arenaModel];
		ResourceRequest arenaResReq = Resources.LoadAsync(path);

		// 観客をロード
		path = "Stage/Audience/" + VenueData.FileName_AudienceModel[(int)venueSetting.audienceModel];
		// Picks the audience variant by attendance: exactly 0 gives "_01", below 0.25 "_02", below
		// 0.5 "_03", below 0.75 "_04", and 0.75 or more the base name. For example, 0.6 loads
		// "_04". A negative value falls into "_02".
		if (attendance == 0.0f) {
			path += "_01";
		} else if (attendance < 0.25f) {
			path += "_02";
		} else if (attendance < 0.50f) {
			path += "_03";
		} else if (attendance < 0.75f) {
			path += "_04";
		}
		ResourceRequest audienceResReq = Resources.LoadAsync(path);

		// 入場シーンをロード
		ResourceRequest entranceEffectResReq = null;
		// The entrance effect is optional, and a kind with no file name (null entry) loads
		// nothing.
		if(venueSetting.entranceSceneKind != EntranceSceneKind.None)
		{
			path = VenueData.FileName_EntranceEffect[(int)venueSetting.entranceSceneKind];
			if(path != null) {
				entranceEffectResReq = Resources.LoadAsync("Stage/Entrance/"+path);
			}
		}
		

		// Waiting for zero seconds suspends the coroutine until a later frame, so this polls the
		// request once per frame without blocking.
		while(arenaResReq.isDone == false)
		{
			yield return new WaitForSeconds(0.0f);
		}
		GameObject arena_model = (arenaResReq.asset as GameObject);
		// Parented under rootObj, so removing that hierarchy removes the arena too.
		Instantiate(arena_model, Vector3.zero, rot,rootObj.transform);


		while(audienceResReq.isDone == false)
		{
			yield return new WaitForSeconds(0.0f);
		}
		GameObject audience_model = (audienceResReq.asset as GameObject);
		GameObject audience_instance;
		audience_instance = Instantiate(audience_model, Vector3.zero, rot,rootObj.transform);
		audience_anime = audience_instance.GetComponentsInChildren<ArenaAnime_Beta>();	// 観客アニメ


		// リングモデル生成
		yield return InitRingModel(ring_id);


		// カゴモデル
		if(venueSetting.ringKind == RingKind.Cage)
		{
			// Loaded synchronously, unlike the arena and audience, so this step can stall a frame.
			GameObject cage_model = (GameObject)Resources.Load("Stage/Ring/Cage");
			cageObj = (GameObject)Instantiate(cage_model, Vector3.zero, rot, rootObj.transform);
		}

		// 有刺鉄線モデル
		if(venueSetting.ringKind == RingKind.BarbedWire)
		{
			GameObject barbed_wire_model = (GameObject)Resources.Load("Stage/Ring/BarbedWire");
			Instantiate(barbed_wire_model, Vector3.zero, rot, rootObj.transform);
		}

		// 地雷モデル
		if(venueSetting.ringKind == RingKind.Landmine)
		{
			// Must finish before SetupObjects, which toggles the wire and lamp objects this step
			// looks up.
			yield return InitLandmineModel();
		}


		// 中継ブース
		if(venueSetting.broadcastBoothAnmKind == BroadcastBoothAnmEnum.USNationalPark)
		{
			// 通常
			GameObject broadcast_booth_model;
			// Only state 0 of each booth is created here; broadcast_anime keeps the animators so
			// SetPause can reach them.
			broadcast_booth_model = Resources.Load("Stage/Audience/Audience_00_US_CM0_Loop") as GameObject;
			broadcastBoothAnime[0,0] = Instantiate(broadcast_booth_model, Vector3.zero, rot, rootObj.transform);
			broadcast_anime[0,0] = broadcastBoothAnime[0,0].GetComponentInChildren<ArenaAnime_Beta>();

			broadcast_booth_model = Resources.Load("Stage/Audience/Audience_00_US_CM1_Loop") as GameObject;
			broadcastBoothAnime[1,0] = Instantiate(broadcast_booth_model, Vector3.zero, rot, rootObj.transform);
			broadcast_anime[1,0] = broadcastBoothAnime[1,0].GetComponentInChildren<ArenaAnime_Beta>();
		}


		// Runs after the ring and landmine models exist, because it shows or hides
		// cornerPostRootObj, cornerPostObj and the lamp objects found while loading them.
		SetupObjects();

		// リング用カスタムマテリアル設定
		if(venueSetting.ringKind != RingKind.Octagon)
		{
			// Octagon rings never set matObj (InitRingModel returns before finding "Mat"), so the
			// mat and edit colors are skipped for them.
			RingMat.inst.Init(matObj);

			// エディットリングで構成設定変更があるならセットしておく
			if(ring_id >= RingID.Edit)
			{
				// Requires the ringMaterials slots that InitRingModel filled; ApplyEditRingColor
				// uses the default flag, so empty texture slots keep their current decals.
				ApplyEditRingColor(ringData);
			}
		}


		// エントランス演出
		if(entranceEffectResReq != null)
		{
			// Waited for last, so this load overlaps everything above.
			while(!entranceEffectResReq.isDone)
			{
				yield return new WaitForSeconds(0.0f);
			}
			GameObject entrance_model = (entranceEffectResReq.asset as GameObject);
			Quaternion entrance_rot = Quaternion.Euler(-90.0f, 135.0f, 0.0f);
			// Not parented under rootObj and uses its own rotation (-90 about X as well as 135
			// about Y).
			entranceEffectObj = (GameObject)Instantiate(entrance_model, Vector3.zero, entrance_rot);
			EntranceScene.inst.InitEffect(entranceEffectObj);
		}
	}
	// キャラ選択用 会場セットアップ関数
	public IEnumerator SetupArena_ForCP(VenueEnum arena, RingID ring_id)
	{
		// Sets only settings and collision shapes; nothing is loaded, so queries work without any
		// scene objects.
		InitArena(arena, ring_id);
		yield break;
	}
	// 技編集用 会場セットアップ関数
	public IEnumerator SetupArena_ForMoveEdit()
	{
		// 本来はいらないけど、とりあえずダミーセット
		VenueEnum arena = VenueEnum.Dojo;
		// Fixed venue and preset ring; the rest mirrors SetupArena.
		RingID ring_id = RingID.SWA;

		InitArena(arena, ring_id);

		Quaternion rot = Quaternion.AngleAxis(135.0f, Vector3.up);

		// アリーナをロード
		string path = "Stage/Arena/" + VenueData.FileName_ArenaModel[(int)venueSetting.arenaModel];
		ResourceRequest arenaResReq = Resources.LoadAsync(path);

		// 観客をロード
		path = "Stage/Audience/" + VenueData.FileName_AudienceModel[(int)venueSetting.audienceModel];
		// No attendance suffix here, so the base audience model is loaded.
		ResourceRequest audienceResReq = Resources.LoadAsync(path);


		// 入場シーンをロード
		ResourceRequest entranceEffectResReq = null;
		if(venueSetting.entranceSceneKind != EntranceSceneKind.None)
		{
			path = VenueData.FileName_EntranceEffect[(int)venueSetting.entranceSceneKind];
			if(path != null) {
				entranceEffectResReq = Resources.LoadAsync("Stage/Entrance/"+path);
			}
		}
		
		
		while(arenaResReq.isDone == false)
		{
			yield return new WaitForSeconds(0.0f);
		}
		GameObject arena_model = (arenaResReq.asset as GameObject);
		// From here on the steps and their order match SetupArena, with the same dependencies:
		// ring model before extras, SetupObjects before materials, entrance last.
		Instantiate(arena_model, Vector3.zero, rot,rootObj.transform);


		while(audienceResReq.isDone == false)
		{
			yield return new WaitForSeconds(0.0f);
		}
		GameObject audience_model = (audienceResReq.asset as GameObject);
		GameObject audience_instance;
		audience_instance = Instantiate(audience_model, Vector3.zero, rot,rootObj.transform);
		audience_anime = audience_instance.GetComponentsInChildren<ArenaAnime_Beta>();	// 観客アニメ


		// リングモデル生成
		yield return InitRingModel(ring_id);


		// カゴモデル
		if(venueSetting.ringKind == RingKind.Cage)
		{
			GameObject cage_model = (GameObject)Resources.Load("Stage/Ring/Cage");
			cageObj = (GameObject)Instantiate(cage_model, Vector3.zero, rot, rootObj.transform);
		}

		// 有刺鉄線モデル
		if(venueSetting.ringKind == RingKind.BarbedWire)
		{
			GameObject barbed_wire_model = (GameObject)Resources.Load("Stage/Ring/BarbedWire");
			Instantiate(barbed_wire_model, Vector3.zero, rot, rootObj.transform);
		}

		// 地雷モデル
		if(venueSetting.ringKind == RingKind.Landmine)
		{
			yield return InitLandmineModel();
		}


		// 中継ブース
		if(venueSetting.broadcastBoothAnmKind == BroadcastBoothAnmEnum.USNationalPark)
		{
			// 通常
			GameObject broadcast_booth_model;
			broadcast_booth_model = Resources.Load("Stage/Audience/Audience_00_US_CM0_Loop") as GameObject;
			broadcastBoothAnime[0,0] = Instantiate(broadcast_booth_model, Vector3.zero, rot, rootObj.transform);
			broadcast_anime[0,0] = broadcastBoothAnime[0,0].GetComponentInChildren<ArenaAnime_Beta>();

			broadcast_booth_model = Resources.Load("Stage/Audience/Audience_00_US_CM1_Loop") as GameObject;
			broadcastBoothAnime[1,0] = Instantiate(broadcast_booth_model, Vector3.zero, rot, rootObj.transform);
			broadcast_anime[1,0] = broadcastBoothAnime[1,0].GetComponentInChildren<ArenaAnime_Beta>();
		}


		SetupObjects();

		// リング用カスタムマテリアル設定
		if(venueSetting.ringKind != RingKind.Octagon)
		{
			RingMat.inst.Init(matObj);

			// エディットリングで構成設定変更があるならセットしておく
			if(ring_id >= RingID.Edit)
			{
				ApplyEditRingColor(ringData);
			}
		}


		// エントランス演出
		if(entranceEffectResReq != null)
		{
			while(!entranceEffectResReq.isDone)
			{
				yield return new WaitForSeconds(0.0f);
			}
			GameObject entrance_model = (entranceEffectResReq.asset as GameObject);
			Quaternion entrance_rot = Quaternion.Euler(-90.0f, 135.0f, 0.0f);
			entranceEffectObj = (GameObject)Instantiate(entrance_model, Vector3.zero, entrance_rot);
			EntranceScene.inst.InitEffect(entranceEffectObj);
		}
	}


	/**********************************************************************/

	// リングモデルロード
	public IEnumerator InitRingModel(RingID ring_id)
	{
		// Loads the ring model and, when sponsors apply, the ad textures, and puts those textures
		// onto matching materials. For non-octagon rings it also locates the turnbuckle variants,
		// the mat and the posts, and caches their material instances in ringMaterials for later
		// coloring.
		string	path = "Stage/Ring/";
		// Octagon venues always use the "Octagon" model, edit rings the generic "Ring" model, and
		// presets the file named in their preset data.
		if(venueSetting.ringKind == RingKind.Octagon)
		{
			path += "Octagon";
		}
		else if(ring_id >= RingID.Edit)
		{
			path += "Ring";
		}
		else
		{
			PresetRingData preset = PresetRingDataManager.inst.GetPresetRingData(ring_id);
			path += preset.fileName;
		}

		ResourceRequest resReq = Resources.LoadAsync(path);

		// 広告用テクスチャ番号
		int[] ad_file_index = new int[adTexName.Length];
		ResourceRequest[] adResReq = new ResourceRequest[adTexName.Length];
		// Sponsor ads apply only in that play mode and never on octagon rings; otherwise every
		// adResReq stays null and adTex ends up all null.
		if(Org_GlobalParam.isPlayOrg  &&  venueSetting.ringKind != RingKind.Octagon)
		{
			FP_ProgressData fp_data = FP_ProgressData.GetCurrent( );
			// スポンサー登録
			List<FP_SponsorData>	sponsor_list = GetSponsorList();

			for(int i=0; i<ad_file_index.Length; i++)
			{
				// The i-th sorted sponsor supplies ad slot i, and only a positive CompanyID
				// counts. Missing sponsors give -1, and no load is started for them.
				if(i < sponsor_list.Count  &&  sponsor_list[i] != null  &&  0 < sponsor_list[i].CompanyID)
				{
					ad_file_index[i] = sponsor_list[i].CompanyID;
				}
				else
				{
					ad_file_index[i] = -1;
				}
			}
			// アセットロード
			for(int i=0; i<adTexName.Length; i++)
			{
				if(0 <= ad_file_index[i])
				{
					string	adTexPath = string.Format("{0}_{1:D3}", adTexName[i], ad_file_index[i]);
					adResReq[i] = Resources.LoadAsync<Texture>(adTexPath);
				}
			}
		}


		while(!resReq.isDone)
		{
			yield return new WaitForSeconds(0.0f);
		}

		GameObject ring_model = (resReq.asset as GameObject);
		Quaternion rot = Quaternion.AngleAxis(135.0f, Vector3.up);
		ringObj = (GameObject)Instantiate(ring_model, Vector3.zero, rot,rootObj.transform);

		// 広告テクスチャのロード待機
		adTex = new Texture[adTexName.Length];
		for(int i=0; i<adTexName.Length; i++)
		{
			if(adResReq[i] != null)
			{
				while(!adResReq[i].isDone)
				{
					yield return new WaitForSeconds(0.0f);
				}
				// A request that found no asset leaves the slot null, and materials for that slot
				// keep their own decal.
				if( adResReq[i].asset != null )
				{
					adTex[i] = (adResReq[i].asset as Texture);
				}
			}
		}
		// 読んだリングの中から広告差し替え
		{
			// Reading .materials gives each renderer its own copies, so the decal changes below
			// affect only this ring instance.
			MeshRenderer[] ringMesh = ringObj.GetComponentsInChildren<MeshRenderer>();
			for(int mesh_idx=0; mesh_idx<ringMesh.Length; mesh_idx++)
			{
				for(int m=0; m<ringMesh[mesh_idx].materials.Length; m++)
				{
					Material mat = ringMesh[mesh_idx].materials[m];
					// 広告差し替えマテリアルチェック
					int ring_ad_idx = -1;
					// Searches groups in order and stops at the first name match; ring_ad_idx
					// stays -1 for materials that are not ad surfaces.
					for(int adtex_idx=0; adtex_idx<adTexMat.Length; adtex_idx++)
					{
						for(int mat_idx=0; mat_idx<adTexMat[adtex_idx].Length; mat_idx++)
						{
							if(mat.name == adTexMat[adtex_idx][mat_idx]  ||
							   mat.name == (adTexMat[adtex_idx][mat_idx] + " (Instance)") )
							{
								ring_ad_idx = adtex_idx;
								break;
							}
						}
						if(0 <= ring_ad_idx)
						{
							break;
						}
					}
					// 広告マテリアル差し替え
					if(0 <= ring_ad_idx  &&  adTex[ring_ad_idx] != null)
					{
						mat.SetTexture("_DecalTex", adTex[ring_ad_idx]);
					}
				}
			}
		}

		// ここから先はオクタゴン以外
		if(venueSetting.ringKind == RingKind.Octagon)
		{
			// Octagon rings stop here, leaving cornerPostRootObj, matObj and ringMaterials unset;
			// SetupObjects and the material steps check for that.
			yield break;
		}

		// Requires these exact child names in the ring model; a missing child leaves Find
		// returning null before .gameObject is read.
		cornerPostRootObj = ringObj.transform.Find("TurnBuckle_ALL").gameObject;
		cornerPostObj[0] = cornerPostRootObj.transform.Find("TurnBuckle_A").gameObject;
		cornerPostObj[1] = cornerPostRootObj.transform.Find("TurnBuckle_B").gameObject;
		cornerPostObj[2] = cornerPostRootObj.transform.Find("TurnBuckle_C").gameObject;

		matObj = ringObj.transform.Find("Mat").gameObject;

		MeshRenderer ren;

		// マット材質
		ren = matObj.GetComponent<MeshRenderer>();
		// The names carry " (Instance)" because ren.materials returns instanced copies; a name
		// that does not match leaves its slot null.
		ringMaterials[0]  = FindMaterial(ren.materials, "Mat_West_In (Instance)");				// 描画カラー(左　)
		ringMaterials[1]  = FindMaterial(ren.materials, "Mat_East_In (Instance)");				// 描画カラー(右　)
		ringMaterials[2]  = FindMaterial(ren.materials, "Mat_West_Down (Instance)");			// 描画カラー(床面)
		ringMaterials[3]  = FindMaterial(ren.materials, "Mat_East_Down (Instance)");			// 描画カラー(床面リング部)
		ringMaterials[8]  = FindMaterial(ren.materials, "Mat_West_Out (Instance)");				// 描画カラー(左外)
		ringMaterials[9]  = FindMaterial(ren.materials, "Mat_East_Out (Instance)");				// 描画カラー(右外)
		// ポスト
		{
			GameObject rope_parts_obj = ringObj.transform.Find("Post_West").gameObject;
			ren = rope_parts_obj.GetComponent<MeshRenderer>();
			// ren.material returns this renderer's own instance, so coloring a post does not
			// change the shared asset.
			ringMaterials[4] = ren.material;
		}
		{
			GameObject rope_parts_obj = ringObj.transform.Find("Post_North").gameObject;
			ren = rope_parts_obj.GetComponent<MeshRenderer>();
			ringMaterials[5] = ren.material;
		}
		{
			GameObject rope_parts_obj = ringObj.transform.Find("Post_East").gameObject;
			ren = rope_parts_obj.GetComponent<MeshRenderer>();
			ringMaterials[6] = ren.material;
		}
		{
			GameObject rope_parts_obj = ringObj.transform.Find("Post_South").gameObject;
			ren = rope_parts_obj.GetComponent<MeshRenderer>();
			ringMaterials[7] = ren.material;
		}

		// コーナークッション材質取得
		for(int cp=0; cp<3; cp++)
		{
			for(int sp=0; sp<4; sp++)
			{
				// Builds names such as "TurnBuckle_West_A". A variant without a child for a side
				// leaves that cushion slot null.
				Transform child = cornerPostObj[cp].transform.Find(CornerMat_ObjName[sp] + CornerMat_ObjName_PostFix[cp]);
				if(child)
				{
					GameObject mat_obj = child.gameObject;
					ren = mat_obj.GetComponent<MeshRenderer>();
					ringMaterials_CornerCushion[cp,sp] = FindMaterial(ren.materials, CornerMat_MaterialName[sp]);
				}
			}
		}
	}

	/// <summary>
	/// Tears down what InitRingModel and InitRope created: ropes, cached object and material
	/// references, unloaded ad textures, the ring instance, and runtime PNG textures. The arena,
	/// audience, cage and booth instances are not touched.
	/// </summary>
	public void ReleaseRingModel()
	{
		ReleaseRope();

		cornerPostRootObj = null;
		for(int p=0; p<3; p++) { cornerPostObj[p] = null; }

		matObj = null;

		// マテリアルの参照を全て削る
		for(int i=0; i<ringMaterials.Length; i++)
		{
			// Clearing these stops later coloring calls from touching materials of a destroyed
			// ring.
			ringMaterials[i] = null;
		}

		for(int i=0; i<3; i++)
		{
			for(int j=0; j<4; j++)
			{
				ringMaterials_CornerCushion[i,j] = null;
			}
		}

		// 広告アセット除去
		if(adTex != null)
		{
			for(int i=0; i<adTex.Length; i++)
			{
				if(adTex[i] != null)
				{
					// Ad textures came from Resources, so they are unloaded rather than destroyed.
					Resources.UnloadAsset(adTex[i]);
					adTex[i] = null;
				}
			}
		}

		if(ringObj)
		{
			Destroy(ringObj);
			ringObj = null;
		}

		for(int i=0; i<customTex.Length; i++)
		{
			if(customTex[i])
			{
				// Custom textures were created at runtime from PNG files, so they are destroyed
				// rather than unloaded.
				Destroy(customTex[i]);
				customTex[i] = null;
			}
		}
	}


	// 地雷モデルロード
	public IEnumerator InitLandmineModel()
	{
		// アセットロード
		string	path = "Stage/Ring/Landmine";
		// The landmine model is loaded asynchronously and polled once per frame like the other
		// models.
		ResourceRequest resReq = Resources.LoadAsync(path);


		while(!resReq.isDone)
		{
			yield return new WaitForSeconds(0.0f);
		}


		GameObject model = (resReq.asset as GameObject);
		Quaternion rot = Quaternion.AngleAxis(135.0f, Vector3.up);
		Instantiate(model, Vector3.zero, rot, rootObj.transform);
		
		// 有刺鉄線--制御オブジェクト取得
		PlateBarbedWireObj[2] = GameObject.Find("Wire_North");
		PlateBarbedWireObj[3] = GameObject.Find("Wire_South");
		PlateBarbedWireObj[0] = GameObject.Find("Wire_West");
		PlateBarbedWireObj[1] = GameObject.Find("Wire_East");

		// 蛍光板--制御オブジェクト取得(点灯)
		PlateFluorescentLampObj[2,0] = GameObject.Find("FCLamp_North_1");
		PlateFluorescentLampObj[2,1] = GameObject.Find("FCLamp_North_2");
		PlateFluorescentLampObj[2,2] = GameObject.Find("FCLamp_North_3");
		PlateFluorescentLampObj[3,0] = GameObject.Find("FCLamp_South_1");
		PlateFluorescentLampObj[3,1] = GameObject.Find("FCLamp_South_2");
		PlateFluorescentLampObj[3,2] = GameObject.Find("FCLamp_South_3");
		PlateFluorescentLampObj[0,0] = GameObject.Find("FCLamp_West_1");
		PlateFluorescentLampObj[0,1] = GameObject.Find("FCLamp_West_2");
		PlateFluorescentLampObj[0,2] = GameObject.Find("FCLamp_West_3");
		PlateFluorescentLampObj[1,0] = GameObject.Find("FCLamp_East_1");
		PlateFluorescentLampObj[1,1] = GameObject.Find("FCLamp_East_2");
		PlateFluorescentLampObj[1,2] = GameObject.Find("FCLamp_East_3");

		// 蛍光板--制御オブジェクト取得(破損)
		PlateBrokenFluorescentLampObj[2,0] = GameObject.Find("FCLampCrack_North_1");
		PlateBrokenFluorescentLampObj[2,1] = GameObject.Find("FCLampCrack_North_2");
		PlateBrokenFluorescentLampObj[2,2] = GameObject.Find("FCLampCrack_North_3");
		PlateBrokenFluorescentLampObj[3,0] = GameObject.Find("FCLampCrack_South_1");
		PlateBrokenFluorescentLampObj[3,1] = GameObject.Find("FCLampCrack_South_2");
		PlateBrokenFluorescentLampObj[3,2] = GameObject.Find("FCLampCrack_South_3");
		PlateBrokenFluorescentLampObj[0,0] = GameObject.Find("FCLampCrack_West_1");
		PlateBrokenFluorescentLampObj[0,1] = GameObject.Find("FCLampCrack_West_2");
		PlateBrokenFluorescentLampObj[0,2] = GameObject.Find("FCLampCrack_West_3");
		PlateBrokenFluorescentLampObj[1,0] = GameObject.Find("FCLampCrack_East_1");
		PlateBrokenFluorescentLampObj[1,1] = GameObject.Find("FCLampCrack_East_2");
		PlateBrokenFluorescentLampObj[1,2] = GameObject.Find("FCLampCrack_East_3");

		// 蛍光板--制御オブジェクト取得(テープ貼り)
		PlateFluorescentLampTapeObj[2] = GameObject.Find("FCLampTape_North");
		PlateFluorescentLampTapeObj[3] = GameObject.Find("FCLampTape_South");
		PlateFluorescentLampTapeObj[0] = GameObject.Find("FCLampTape_West");
		PlateFluorescentLampTapeObj[1] = GameObject.Find("FCLampTape_East");
	}

	// アリーナ関連--各オブジェクトセットアップ
	public void SetupObjects( )
	{
		// ロープ出現(一部の会場ではロープを出現させない)
		if( venueSetting.ringKind != RingKind.BarbedWire  &&
			venueSetting.ringKind != RingKind.Octagon  )
		{
			// Barbed-wire and octagon rings get no ropes, so ropeObj stays null for them.
			InitRope();
		}

		// コーナーポスト
		if(venueSetting.ringKind == RingKind.BarbedWire)
		{
			// コーナーポスト非表示
			if(cornerPostRootObj)
			{
				// Barbed-wire rings hide the corner posts entirely.
				cornerPostRootObj.SetActive(false);
			}
		}
		else
		{
			// コーナーポスト初期化
			if(cornerPostRootObj)
			{
				cornerPostRootObj.SetActive(true);
				// エディットリングならコーナーポストを変更する
				if(ringID >= RingID.Edit)
				{
					for(int i=0; i<3; i++)
					{
						// For an edit ring, all three variants are hidden and then the selected
						// one is shown, so exactly one stays active.
						cornerPostObj[i].SetActive(false);
					}
					cornerPostObj[(int)ringData.cornerMatType].SetActive(true);
				}
			}
		}

		// 地雷
		if(venueSetting.ringKind == RingKind.Landmine)
		{
			// Lamp-board landmine rings hide the wires and show lamps by count; other landmine
			// rings hide every lamp, broken lamp and tape object and keep the wires.
			if(venueSetting.obstructionKind == RingObstructionKind.FluorescentLampBoard)
			{
				// 有刺鉄線非表示
				for(int i=0; i<4; i++)
				{
					PlateBarbedWireObj[i].SetActive(false);
				}

				ApplyFluorescentLampStatus();
			}
			else
			{
				// 蛍光板
				for(int pl_zone=0; pl_zone<4; pl_zone++)
				{
					for(int i=0; i<3; i++)
					{
						PlateFluorescentLampObj[pl_zone,i].SetActive(false);		// 蛍光板非表示
						PlateBrokenFluorescentLampObj[pl_zone,i].SetActive(false);
					}
					PlateFluorescentLampTapeObj[pl_zone].SetActive(false);		// 蛍光板テープ非表示
				}
			}
		}
	}

	/**********************************************************************/

	// ロープ出現
	private void InitRope() 
	{
	
		// ロープ作成
		ropeRoot = new GameObject("RopeRoot");
		// Creates four bundles under a new "RopeRoot". Each needs the RopeBundle component before
		// Init is called on it.
		for(int r=0; r<4; r++)
		{
			var rope_bundle = Instantiate(prefab_RopeBundle) as GameObject;
			rope_bundle.transform.parent = ropeRoot.transform;
			ropeObj[r] = rope_bundle.GetComponent<RopeBundle>();
			ropeObj[r].Init();
		}

		Vector3 y_vec = new Vector3(0.0f, 1.0f, 0.0f);
		// Rotations of 135, -135, 45 and -45 degrees about Y pair with the positions below so each
		// bundle faces one side of the ring.
		ropeObj[0].gameObject.transform.rotation = Quaternion.AngleAxis( 135.0f, y_vec );
		ropeObj[1].gameObject.transform.rotation = Quaternion.AngleAxis(-135.0f, y_vec );
		ropeObj[2].gameObject.transform.rotation = Quaternion.AngleAxis(  45.0f, y_vec );
		ropeObj[3].gameObject.transform.rotation = Quaternion.AngleAxis( -45.0f, y_vec );

		// Each bundle is placed at (±xy, 0, ±xy): 0 at (-2.37, 0, 2.37), 1 at (2.37, 0, 2.37), 2
		// at (-2.37, 0, -2.37), 3 at (2.37, 0, -2.37).
		float xy = 2.37f;
		
		float height = 0.0f;
		ropeObj[0].gameObject.transform.position = new Vector3(-xy, height, xy);
		ropeObj[1].gameObject.transform.position = new Vector3( xy, height, xy);
		ropeObj[2].gameObject.transform.position = new Vector3(-xy, height, -xy);
		ropeObj[3].gameObject.transform.position = new Vector3( xy, height, -xy);

		// Bundles 0 and 1, at positive Z, go on the "BackRope" layer; bundles 2 and 3, at negative
		// Z, go on "FrontRope".
		ropeObj[0].SetLayer("BackRope");
		ropeObj[1].SetLayer("BackRope");
		ropeObj[2].SetLayer("FrontRope");
		ropeObj[3].SetLayer("FrontRope");
	}


	private void ReleaseRope() 
	{
		for(int r=0; r<4; r++)
		{
			if(ropeObj[r] != null)
			{
				Destroy(ropeObj[r]);
				ropeObj[r] = null;
			}
		}
		if(ropeRoot != null)
		{
			Destroy(ropeRoot);
			ropeRoot = null;
		}
	}


	/**********************************************************************/
	
	// スポンサー取得
	private List<FP_SponsorData> GetSponsorList()
	{
		// Five sponsor slots; a slot left at 0 is later looked up as ID 0, and a null result is
		// skipped.
		int				[]regist = new int[]{0,0,0,0,0};
		FP_ProgressData	fp_data = FP_ProgressData.GetCurrent( );
		if( fp_data.regist_sponsor != null )
		{
			for( int i=0; i<regist.Length; i++ )
			{
				if( fp_data.regist_sponsor[i] != null )
				{
					regist[i] = fp_data.regist_sponsor[i].SponsorID;
				}
			}
		}

		List<FP_SponsorData>	sponsor_list = new List<FP_SponsorData>( );
		for( int i=0; i<regist.Length; i++ )
		{
			// IDs with no table entry, including unregistered slots, are skipped.
			FP_SponsorData	sponsor_data = FP_SponsorDataTable.GetSponsorData( regist[i] );
			if( sponsor_data == null )
			{
				continue;
			}
			// Duplicate sponsor IDs across slots are kept once, as their first occurrence.
			int	chk = sponsor_list.FindIndex( (s)=>{ return (s.SponsorID == sponsor_data.SponsorID); } );
			if( chk == -1 )
			{
				sponsor_list.Add( sponsor_data );
			}
		}
		// After sorting, Main sponsors come before Sub sponsors, and ties are ordered by ascending
		// SponsorID; ad slot i in InitRingModel takes entry i.
		sponsor_list.Sort((a, b) => SponsorSortCompare(a, b));
		return sponsor_list;
	}
	/// <summary>
	/// Orders Main before Sub. Pairs of the same type, or types other than these two, fall through
	/// to SponsorID order; for example, IDs 5 and 3 give 2, so 3 sorts first.
	/// </summary>
	private int SponsorSortCompare(FP_SponsorData a, FP_SponsorData b)
	{
		int result = 0;

		if(a.Type == FP_SponsorData.eType.Main  &&  b.Type == FP_SponsorData.eType.Sub)
		{
			result = -1;
		}
		else if(a.Type == FP_SponsorData.eType.Sub &&  b.Type == FP_SponsorData.eType.Main)
		{
			result = 1;
		}
		if(result != 0)
		{
			return result;
		}

		result = a.SponsorID - b.SponsorID;
		return result;
	}



	/**********************************************************************/

	// プレイヤーがいるコーナーポスト番号を取得
	public CornerPostEnum GetCorner_PlayerOn(int pl_idx)
	{
		// Walks corner indices from 0 and returns the first post whose claim equals pl_idx;
		// Unknown means the player holds no post.
		for(CornerPostEnum cp=0; (int)cp<PostUse.Length; cp++)
		{
			if(PostUse[(int)cp] == pl_idx)
			{
				return cp;
			}
		}
		return CornerPostEnum.Unknown;
	}



	/**********************************************************************/
	/**********************************************************************/

	// リング外さんエリア
	public static ColVert_Rhombus CreateApronCollision_Rhombus(ColVert_Rhombus cd)
	{
		// Moves the left and right vertices (x1, x3) and the top and bottom vertices (y1, y3)
		// inward by APRON_RING and keeps the middle ones. With cd.x1 = -5, rp.x1 is about -4.0.
		ColVert_Rhombus	rp = new ColVert_Rhombus();
		rp.x1 = cd.x1 + APRON_RING;
		rp.x2 = cd.x2;
		rp.x3 = cd.x3 - APRON_RING;
		rp.y1 = cd.y1 - APRON_RING;
		rp.y2 = cd.y2;
		rp.y3 = cd.y3 + APRON_RING;
		return rp;
	}
	// ※リング外右(左)側判定の内側境界線と
	// リング外下(上)側判定の内側境界線が同一になるようマージンを修正したものになります。
	public static ColVert_Octagon CreateApronCollision_Octagon(ColVert_Rhombus cd)
	{
		// x2 and x3 (and y2 and y3) are formed by splitting the rhombus middle vertex by
		// ±APRON_POST. The outer edges move inward by APRON_POST less 1/48. Because x5 = x1 and x6
		// = x4, GetColAreaInOctagon never reports Side for this shape.
		ColVert_Octagon rp = new ColVert_Octagon();
		rp.x1 = cd.x1 + APRON_POST - 1.0f / 48.0f;
		rp.x2 = cd.x2 - APRON_POST;
		rp.x3 = cd.x2 + APRON_POST;
		rp.x4 = cd.x3 - APRON_POST + 1.0f / 48.0f;
		rp.y1 = cd.y1 - APRON_POST + 1.0f / 48.0f;
		rp.y2 = cd.y2 + APRON_POST;
		rp.y3 = cd.y2 - APRON_POST;
		rp.y4 = cd.y3 + APRON_POST - 1.0f / 48.0f;
		rp.x5 = rp.x1;
		rp.x6 = rp.x4;
		return rp;
	}

	/**********************************************************************/
	
	// ロープバイブ
	public void VibrateRope(RopeBundle.RopeVibType type, int rope_idx, float pos, int lv)
	{
		// Indices outside 0..3 and missing bundles (ropeless rings) are ignored silently.
		if(rope_idx < 0  ||  rope_idx > 3)
		{
			return;
		}

		RopeBundle rope_bundle = ropeObj[rope_idx];
		if(!rope_bundle)
		{
			return;
		}
		rope_bundle.VibrateRope(type, pos, lv);
	}



	/**********************************************************************/

	// リング揺れ開始
	public void ShakeRing(float vib_lv, bool vib_rope, Vector3 center)
	{
		// Zero or negative strength does nothing at all, not even the mat or camera effect.
		if(vib_lv <= 0)
		{
			return;
		}

		if(BootMode != 0)
		{
			return;
		}
		
		// A new quake restarts only when none is running or the new level is at least one above
		// the current one. With level 2 running, 3 restarts it and 2.5 does not, but the mat and
		// camera calls below still run.
		if(QuakeFlg == false  ||  (QuakeFlg == true && QuakeLevel <= (float)(vib_lv-1.0f)))
		{
			QuakeFlg   = true;
			QuakeCnt   = 0;
			QuakeLevel = vib_lv;

			if(vib_rope)
			{
				// Ropes get the strength minus one, truncated to an int, so a strength of 3.7
				// vibrates each rope at level 2.
				float lv = vib_lv - 1.0f;
				VibrateRope(RopeBundle.RopeVibType.RingVib, 0, 0, (int)lv);
				VibrateRope(RopeBundle.RopeVibType.RingVib, 1, 0, (int)lv);
				VibrateRope(RopeBundle.RopeVibType.RingVib, 2, 0, (int)lv);
				VibrateRope(RopeBundle.RopeVibType.RingVib, 3, 0, (int)lv);
			}
		}

		if(RingMat.inst)
		{
			// The mat amplitude is vib_lv times -0.03, so strength 2 passes -0.06 at the impact
			// center.
			RingMat.inst.InitMatShakeAnm(center, (vib_lv*-0.03f));
		}

		if(MatchCamera.GetInst())
		{
			MatchCamera.GetInst().ReqVivration(vib_lv);
		}
	}

	// マット揺れのみ
	public void ShakeMat(float vib_lv, Vector3 center)
	{
		// Unlike ShakeRing there is no strength check, so zero or negative values still reach the
		// mat.
		if(BootMode != 0)
		{
			return;
		}
		
		if(RingMat.inst)
		{
			RingMat.inst.InitMatShakeAnm(center, (vib_lv*-0.03f));
		}
	}


	// リング揺れ
	public void mRingShake(int time)
	{
		// UpdateRing counts this value down once per call until it reaches 0.
		ShakeCnt=time;
	}


	public void mRingActionReset()
	{
		// ロープバイブ停止
		for(int r=0; r<4; r++)
		{
			if(ropeObj[r])
			{
				// A status of 0 is written as the rope's "no vibration" status.
				ropeObj[r].Status=0;	// ロープバイブステータスを無に
			}
		}

		// マット停止
		if(RingMat.inst)
		{
			RingMat.inst.ResetMatShakeAnm();
		}

		// ケージ揺れアニメ停止
		if(0 < ShakeCageAnmCnt)
		{
			ShakeCageAnmCnt = 0;
		}
	}

	/**********************************************************************/

	// 当たった場所をコードで取得
	public static AreaEnum GetColAreaInOctagon(ColVert_Octagon rp, Vector2 p)
	{
		// 特殊--横判定
		if(rp.x5 < rp.x1  &&  p.x < rp.x1)
		{
			// Side is reported only for an octagon whose x5/x6 lie outside x1/x4, i.e. one with
			// extra side strips. The apron octagon, with x5 = x1, skips both tests.
			return AreaEnum.Side;
		}
		if(rp.x6 > rp.x4  &&  p.x > rp.x4)
		{
			return AreaEnum.Side;
		}


		// 上下中央
		if(p.y <= rp.y2  &&  p.y >= rp.y3)
		{
			// Vertex order, as IsInsideOctagon uses it: y1 top, y2 and y3 upper and lower middle,
			// y4 bottom, with x1..x4 from left to right. HCenter is tested before VCenter, so the
			// center cross goes to HCenter.
			return AreaEnum.HCenter;
		}

		// 左右中央
		if(p.x >= rp.x2  &&  p.x <= rp.x3)
		{
			return AreaEnum.VCenter;
		}


		
		// 上
		if(p.y >= rp.y2)
		{
			// Corner regions use inclusive bounds. Points already in the middle bands were
			// returned above, so corners only see points outside both bands.
			if(p.x <= rp.x2)
			{
				return AreaEnum.LU;
			}
			else if(p.x >= rp.x3)
			{
				return AreaEnum.RU;
			}
		}
		// 下
		if(p.y <= rp.y3)
		{
			if(p.x <= rp.x2)
			{
				return AreaEnum.LD;
			}
			else if(p.x >= rp.x3)
			{
				return AreaEnum.RD;
			}
		}

		return AreaEnum.Unknown;
	}
	/// <summary>
	/// Classifies against the canvas octagon.
	/// </summary>
	public AreaEnum GetColAreaInOctagon_InRing(Vector2 p)
	{
		return GetColAreaInOctagon(colData_InsideRing, p);
	}
	/// <summary>
	/// Classifies against the outside-the-ring octagon; the horizontal runway tests rely on its RU
	/// region.
	/// </summary>
	public AreaEnum GetColAreaInOctagon_OutOfRing(Vector2 p)
	{
		return GetColAreaInOctagon(colData_OutOfRing, p);
	}


	// 当たった場所をコードで取得
	public static AreaEnum GetColAreaInRhombus(ColVert_Rhombus rp, float x, float y)
	{
		// Quadrant split through the middle vertex (x2, y2) alone, so one of the four corners is
		// always returned. Points on the split lines go up and to the left.
		if(y >= rp.y2)
		{
			if(x <= rp.x2)
			{
				return AreaEnum.LU;
			}
			else
			{
				return AreaEnum.RU;
			}
		}
		else
		{
			if(x <= rp.x2)
			{
				return AreaEnum.LD;
			}
			else
			{
				return AreaEnum.RD;
			}
		}
	}

	/// <summary>
	/// Quadrant of a point relative to the around-ring rhombus.
	/// </summary>
	public AreaEnum GetColAreaInRhombus_AroundRing(Vector2 p)
	{
		return GetColAreaInRhombus(colData_AroundRing, p.x, p.y);
	}
	public AreaEnum GetColAreaInRhombus_AroundRing(float x, float y)
	{
		return GetColAreaInRhombus(colData_AroundRing, x, y);
	}
	public AreaEnum GetColAreaInRhombus_Apron(float x, float y)
	{
		return GetColAreaInRhombus(ApronCol_Rhombus, x, y);
	}


	// mode 0:左右 1:上下
	public static int mGetRingPosition3n(int mode, ColVert_Octagon rp, int pl_idx)
	{
		// Returns -1 for a missing player; any mode other than 0 uses the Y axis.
		Player pl = PlayerMan.GetInst().GetPlObj(pl_idx);
		if(!pl) return -1;
		float pos;
		float min;
		float max;
		if(mode == 0)
		{
			pos = pl.PlPos.x;
			min = rp.x1;
			max = rp.x4;
		}
		else
		{
			pos = pl.PlPos.y;
			min = rp.y1;
			max = rp.y4;
		}
		// The quarter width is truncated to an integer. For min -4.5 and max 4.5, adj =
		// (ushort)2.25 = 2, so the splits fall at -2.5, -0.5 and 1.5, and pos 0 falls in band 2.
		ushort adj = (ushort)( (max - min) / 4.0f );
		if( pos < (min + adj) )
		{
			return 0;
		}
		else if( pos < (min + adj + adj) )
		{
			return 1;
		}
		else if( pos < (min + adj + adj + adj) )
		{
			return 2;
		}
		else
		{
			return 3;
		}
	}


	// リングの端から押し出す(引数:リング矩形エリア、リング矩形エリアからの範囲指定、当たりチェック地点)
	private bool TestCollision_OctagonEdge(ColVert_Octagon rp, float range, Vector2 p)
	{
		// Classifies the point first and then tests only the edges that bound that region, with
		// the distance widened by range. A region outside the cases handled, such as Unknown,
		// gives false.
		switch(GetColAreaInOctagon(rp, p))
		{
		case AreaEnum.HCenter:
			// In the middle horizontal band, the left and right walls count only when the shape
			// has no side strips (x5 == x1, x6 == x4); otherwise the Side case handles them.
			if(rp.x5 == rp.x1  &&  p.x <= (rp.x1 + range))
				return true;
			if(rp.x6 == rp.x4  &&  p.x >= (rp.x4 - range))
				return true;
			break;
		case AreaEnum.VCenter:
			if(p.y >= (rp.y1 - range))
				return true;
			if(p.y <= (rp.y4 + range))
				return true;
			break;
		case AreaEnum.LU:
			float buf = (rp.y1 - rp.y2) / (rp.x2 - rp.x1);
			if(p.y > (buf * p.x + rp.y1 - rp.x2 - range))
				return true;
			break;
		case AreaEnum.RU:
			float buf2 = (rp.y2 - rp.y1) / (rp.x4 - rp.x3);
			if(p.y > (buf2 * p.x + rp.y1 + rp.x3 - range))
				return true;
			break;
		case AreaEnum.LD:
			float buf3 = (rp.y4 - rp.y3) / (rp.x2 - rp.x1);
			if(p.y < (buf3 * p.x + rp.y4 + rp.x2 + range))
				return true;
			break;
		case AreaEnum.RD:
			float buf4 = (rp.y3 - rp.y4) / (rp.x4 - rp.x3);
			if(p.y < (buf4 * p.x + rp.y4 - rp.x3 + range))
				return true;
			break;
		case AreaEnum.Side:
			if(p.x <= (rp.x5 + range))
				return true;
			if(p.x >= (rp.x6 - range))
				return true;
			if(p.y >= (rp.y2 - range))
				return true;
			if(p.y <= (rp.y3 + range))
				return true;
			break;
		}
		return false;
	}
	public bool TestCollision_OctagonEdge_InRing(float range, Vector2 p)
	{
		return TestCollision_OctagonEdge(colData_InsideRing, range, p);
	}
	public bool TestCollision_OctagonEdge_OutOfRing(float range, Vector2 p)
	{
		return TestCollision_OctagonEdge(colData_OutOfRing, range, p);
	}

	
	/**********************************************************************/

	// リングの指定した辺から押し出す(引数:リング矩形エリア、辺の指定、リング矩形エリアからの範囲指定、当たりチェック地点)
	public static bool TestCollision_OneEdgeOfOctagon(ColVert_Octagon rp, int edge_idx, float range, Vector2 p)
	{
		// Tests a single edge chosen by index, numbered clockwise from 0 at the top to 7 at the
		// upper left. Any other index returns false.
		switch(edge_idx)
		{
		case 0:		// 上
			if(p.y >= (rp.y1 - range))
				return true;
			break;
		case 1:		// 右上
			float buf3 = (rp.y2 - rp.y1) / (rp.x4 - rp.x3);
			if(p.y > (buf3 * p.x + rp.y1 + rp.x3 - range))
				return true;
			break;
		case 2:		// 右
			if(p.x >= (rp.x4 - range))
				return true;
			break;
		case 3:		// 右下
			float buf2 = (rp.y3 - rp.y4) / (rp.x4 - rp.x3);
			if(p.y < (buf2 * p.x + rp.y4 - rp.x3 + range))
				return true;
			break;
		case 4:		// 下
			if(p.y <= (rp.y4 + range))
				return true;
			break;
		case 5:		// 左下
			float buf = (rp.y4 - rp.y3) / (rp.x2 - rp.x1);
			if(p.y < (buf * p.x + rp.y4 + rp.x2 + range))
				return true;
			break;
		case 6:		// 左
			if(p.x <= (rp.x1 + range))
				return true;
			break;
		case 7:		// 左上
			float buf4 = (rp.y1 - rp.y2) / (rp.x2 - rp.x1);
			if(p.y > (buf4 * p.x + rp.y1 - rp.x2 - range))
				return true;
			break;
		}
		return false;
	}


	// 範囲チェック
	private static bool IsInsideRhombus(ColVert_Rhombus cd, float range, Vector2 p)
	{
		// Quadrant from GetColAreaInRhombus, then a comparison of the point against that
		// quadrant's edge line; range moves the line outward, so a positive range accepts points
		// slightly outside.
		switch(GetColAreaInRhombus(cd, p.x, p.y))
		{
		case AreaEnum.LU:
			float buf_LU = (cd.y1 - cd.y2) / (cd.x2 - cd.x1);
			if(p.y <= (buf_LU * p.x + cd.y1 + range))
			{
				return true;
			}
			break;
		case AreaEnum.RU:
			float buf_RU = (cd.y2 - cd.y1) / (cd.x3 - cd.x2);
			if(p.y <= (buf_RU * p.x + cd.y1 + range))
			{
				return true;
			}
			break;
		case AreaEnum.LD:
			float buf_LD = (cd.y3 - cd.y2) / (cd.x2 - cd.x1);
			if(p.y >= (buf_LD * p.x + cd.y3 - range))
			{
				return true;
			}
			break;
		case AreaEnum.RD:
			float buf_RD = (cd.y2 - cd.y3) / (cd.x3 - cd.x2);
			if(p.y >= (buf_RD * p.x + cd.y3 - range))
			{
				return true;
			}
			break;
		}
		return false;
	}
	/// <summary>
	/// Argument order differs from IsInsideRhombus: point first, then range.
	/// </summary>
	public bool IsInsideAroundRing(Vector2 p, float range)
	{
		return IsInsideRhombus(colData_AroundRing, range, p);
	}

	
	/**********************************************************************/


	// 特定の点から最も近いロープのベクトル正規化済み値を算出
	public float FindNearestRope_Normalized(Vector2 p, out int rope_idx)
	{
		// The quadrant comes from the around-ring rhombus, and rope_idx is its offset from LU in
		// AreaEnum. The point is then measured against that quadrant's diagonal edge of the canvas
		// octagon.
		AreaEnum area = GetColAreaInRhombus(colData_AroundRing, p.x, p.y);
		rope_idx = (int)area - (int)AreaEnum.LU;
		switch(area)
		{
			case AreaEnum.LU:
				return Misc.NearestPointOnSegment_Normalized
				(
					p.x, p.y,
					colData_InsideRing.x1, colData_InsideRing.y2,
					colData_InsideRing.x2, colData_InsideRing.y1
				);
			case AreaEnum.RU:
				return Misc.NearestPointOnSegment_Normalized
				(
					p.x, p.y,
					colData_InsideRing.x3, colData_InsideRing.y1,
					colData_InsideRing.x4, colData_InsideRing.y2
				);
			case AreaEnum.LD:
				return Misc.NearestPointOnSegment_Normalized
				(
					p.x, p.y,
					colData_InsideRing.x2, colData_InsideRing.y4,
					colData_InsideRing.x1, colData_InsideRing.y3
				);
			case AreaEnum.RD:
				return Misc.NearestPointOnSegment_Normalized
				(
					p.x, p.y,
					colData_InsideRing.x4, colData_InsideRing.y3,
					colData_InsideRing.x3, colData_InsideRing.y4
				);
			default:
				break;
		}
		return 0.500f;
	}


	/// <summary>
	/// Same quadrant choice and segments as FindNearestRope_Normalized, but returns the closest
	/// point on the segment itself.
	/// </summary>
	public Vector2 FindNearestRope(Vector2 p, out int rope_idx)
	{
		AreaEnum area = GetColAreaInRhombus(colData_AroundRing, p.x, p.y);
		rope_idx = (int)area - (int)AreaEnum.LU;
		switch(area)
		{
		case AreaEnum.LU:
			return Misc.NearestPointOnSegment
				(
					p.x, p.y,
					colData_InsideRing.x1, colData_InsideRing.y2,
					colData_InsideRing.x2, colData_InsideRing.y1
				);
		case AreaEnum.RU:
			return Misc.NearestPointOnSegment
				(
					p.x, p.y,
					colData_InsideRing.x3, colData_InsideRing.y1,
					colData_InsideRing.x4, colData_InsideRing.y2
				);
		case AreaEnum.LD:
			return Misc.NearestPointOnSegment
				(
					p.x, p.y,
					colData_InsideRing.x2, colData_InsideRing.y4,
					colData_InsideRing.x1, colData_InsideRing.y3
				);
		case AreaEnum.RD:
			return Misc.NearestPointOnSegment
				(
					p.x, p.y,
					colData_InsideRing.x4, colData_InsideRing.y3,
					colData_InsideRing.x3, colData_InsideRing.y4
				);
		default:
			break;
		}
		return new Vector2(0.0f, 0.0f);
	}

	/**********************************************************************/

	// 場外花道
	public bool TestCollision_OutsideHorizontalRunway(float range, Vector2 p)
	{
		// 横方向アリーナでなければ即時抜け
		if(venueSetting.runwayKind != RunwayKindEnum.Horizontal)
		{
			return false;
		}
		// 判定は右上側
		AreaEnum area = GetColAreaInOctagon_OutOfRing(p);
		// Only points in the RU region of the outside-the-ring octagon can touch the runway.
		if(area != AreaEnum.RU)
		{
			return false;
		}

		// The runway is the band between two lines of slope 1, y = x + LU intercept and y = x + RD
		// intercept. range widens the band on both sides.
		if(p.y < p.x + colData_HorizontalRunway.intercept_Outside_LU + range  &&
		   p.y > p.x + colData_HorizontalRunway.intercept_Outside_RD - range)
		{
			return true;
		}
		return false;
	}


	/**********************************************************************/

	// 花道
	public bool IsInsideHorizontalRunway(float range, Vector2 p)
	{
		// A point counts as inside only if it clears all four boundaries by range. The boundaries
		// are below the upper runway line and above the lower one, below the stage line y = -x +
		// intercept_LD, and above the apron octagon's upper-right edge.
		if(venueSetting.runwayKind != RunwayKindEnum.Horizontal)
		{
			return false;
		}

		float slope;
		float intercept;
		// The line through the apron octagon's (x3, y1) and (x4, y2), its upper-right diagonal
		// edge.
		Misc.CalcLinearFunctinParam
		(
			out slope, out intercept,
			ApronCol_Octagon.x3, ApronCol_Octagon.y1,
			ApronCol_Octagon.x4, ApronCol_Octagon.y2
		);

		if(p.y < p.x + colData_HorizontalRunway.intercept_Inside_LU - range  &&
		   p.y > p.x + colData_HorizontalRunway.intercept_Inside_RD + range  &&
		   p.y < -p.x + colData_Stage.intercept_LD - range  &&
		   p.y > (slope*p.x + intercept) + range)
		{
			return true;
		}
		return false;
	}
	public bool IsInHorizontalRunwayCenterLine(Vector2 p)
	{
		if(venueSetting.runwayKind != RunwayKindEnum.Horizontal)
		{
			return false;
		}

		// Fixed margin shrinking the band to its middle strip; the stage and apron boundaries are
		// not checked here.
		float range = 0.667f;

		if(p.y < p.x + colData_HorizontalRunway.intercept_Inside_LU - range  &&
		   p.y > p.x + colData_HorizontalRunway.intercept_Inside_RD + range)
		{
			return true;
		}
		return false;
	}

	// 花道
	public bool TestCollision_InsideHorizontalRunway(Vector2 p, int edge, float range = 0.0f)
	{
		if(venueSetting.runwayKind != RunwayKindEnum.Horizontal)
		{
			return false;
		}

		// Edge index 0 is the upper runway line, 1 the stage line, 2 the apron diagonal and 3 the
		// lower runway line. Other indices give false.
		switch(edge)
		{
		case 0:
			if(p.y >= (p.x + colData_HorizontalRunway.intercept_Inside_LU - range))		// 左上
			{
				return true;
			}
			break;
		case 1:
			if(p.y >= (-p.x + colData_Stage.intercept_LD - range))		// 右上
			{
				return true;
			}
			break;
		case 2:
			// リング外カドの当たりから引く
			// リング外3,4ポイントの当たり座標で求める
			float slope;
			float intercept;
			Misc.CalcLinearFunctinParam
			(
				out slope, out intercept,
				ApronCol_Octagon.x3, ApronCol_Octagon.y1,
				ApronCol_Octagon.x4, ApronCol_Octagon.y2
			);
			float check_p = (slope*p.x + intercept);
			if(p.y <= (check_p + range))		// 右下
			{
				return true;
			}
			break;
		case 3:
			if(p.y <= (p.x + colData_HorizontalRunway.intercept_Inside_RD + range))		// 左下
			{
				return true;
			}
			break;
		default:
			break;
		}
		return false;
	}


	/**********************************************************************/

	// 花道
	public bool TestCollision_InsideSlopeRunway(Vector2 p, int edge, float range = 0.0f)
	{
		if(venueSetting.runwayKind != RunwayKindEnum.Slope)
		{
			return false;
		}

		switch(edge)
		{
		case 0:
			if(p.y >= (p.x + colData_SlopeRunway.intercept_LU - range))		// 左上
			{
				return true;
			}
			break;
		case 1:
			if(p.y >= (-p.x + colData_Stage.intercept_LD - range))		// 右上
			{
				return true;
			}
			break;
		case 2:
			ColVert_Octagon r = colData_OutOfRing;
			// The line y = -x + (y1 + x3) passes through the outside octagon's vertex (x3, y1),
			// since at x = x3 it gives y = y1.
			float value = r.y1 + r.x3;
			if(p.y <= ( -p.x + value + range))		// 右下
			{
				return true;
			}
			break;
		case 3:
			if(p.y <= (p.x + colData_SlopeRunway.intercept_RD + range))		// 左下
			{
				return true;
			}
			break;
		default:
			break;
		}
		return false;
	}


	/**********************************************************************/

	// スロープステージ
	public bool TestCollision_InsideStage(Vector2 p, int edge, float range = 0.0f)
	{
		// Stage edges exist for both runway kinds; other venues always get false.
		if(venueSetting.runwayKind != RunwayKindEnum.Horizontal  &&
		   venueSetting.runwayKind != RunwayKindEnum.Slope)
		{
			return false;
		}

		switch(edge)
		{
		case 0:
			if(p.y >= (p.x + colData_Stage.intercept_LU - range))		// 左上
			{
				return true;
			}
			break;
		case 1:
			if(p.y >= (-p.x + colData_Stage.intercept_RU - range))		// 右上
			{
				return true;
			}
			break;
		case 2:
			if(p.y <= (-p.x + colData_Stage.intercept_LD + range))		// 左下
			{
				return true;
			}
			break;
		case 3:
			if(p.y <= (p.x + colData_Stage.intercept_RD + range))		// 右下
			{
				return true;
			}
			break;
		default:
			break;
		}
		return false;
	}


	/**********************************************************************/

	// 交点更新
	public static bool mGetOctagonInSideCrossLine(float x, float y, ColVert_Octagon rp, int pb2, out Vector2 isp)
	{
		// isp stays zero when pb2 is not one of the handled cases.
		isp = Vector2.zero;
		Vector2[] a = new Vector2[2];
		Vector2[] b = new Vector2[2];
		// Starting at (x, y), a probe segment is extended 32/3 on each axis along a diagonal
		// chosen by pb2. It is then intersected with one diagonal edge of rp, and isp receives the
		// crossing point when there is one.
		float line = 32.0f/3.0f;
		a[0] = new Vector2(x, y);
		switch(pb2)
		{
		case 2:		// 右
			a[1] = a[0] + new Vector2(-line, line);
			b[0] = new Vector2(rp.x1, rp.y2);
			b[1] = new Vector2(rp.x2, rp.y1);
			break;
		case 3:		// 右下
			a[1] = a[0] + new Vector2(line, line);
			b[0] = new Vector2(rp.x3, rp.y1);
			b[1] = new Vector2(rp.x4, rp.y2);
			break;
		case 4:		// 下
			a[1] = a[0] + new Vector2(-line, -line);
			b[0] = new Vector2(rp.x2, rp.y4);
			b[1] = new Vector2(rp.x1, rp.y3);
			break;
		case 5:		// 左下
			a[1] = a[0] + new Vector2(line, -line);
			b[0] = new Vector2(rp.x4, rp.y3);
			b[1] = new Vector2(rp.x3, rp.y4);
			break;
		default:
			return false;
		}
		return Misc.IsIntersect_Segment(out isp, a[0], a[1], b[0], b[1]);
	}


	/**********************************************************************/

	// 地雷に乗っているかをチェック
	public static bool IsStepOnMine(int pl_idx)
	{
		// Only players in the OutOfRing zone can step on a mine, and a missing player gives false.
		Player pl = PlayerMan.GetInst().GetPlObj(pl_idx);
		if(!pl) return false;

		if(pl.Zone != ZoneEnum.OutOfRing)
		{
			return false;
		}

		Vector3 pos = new Vector3(pl.PlPos.x, pl.PlPos.y, 0.0f);
		// Rotating the position 45 degrees about Z aligns it with the mine strips. Four bands are
		// then tested: |x| < 3.645833 with |y| between 4.583333 and 6.458333, and the same with x
		// and y swapped. For example, rotated (0, 5) is on a mine.
		pos = Quaternion.AngleAxis((float)(45.0f), new Vector3(0.0f, 0.0f, 1.0f)) * pos;	// 座標の補正

		if(pos.x < 3.645833f  &&  pos.x > -3.645833f)		// xの範囲に収まるなら
		{
			if(pos.y > -6.458333f  &&  pos.y < -4.583333f)
			{
				return true;
			}
			if(pos.y >  4.583333f  &&  pos.y <  6.458333f)
			{
				return true;
			}
		}

		if(pos.y < 3.645833f  &&  pos.y > -3.645833f)		// yの範囲に収まるなら
		{
			if(pos.x > -6.458333f  &&  pos.x < -4.583333f)
			{
				return true;
			}
			if(pos.x >  4.583333f  &&  pos.x <  6.458333f)
			{
				return true;
			}
		}

		return false;
	}


	/**********************************************************************/

	// 範囲チェック
	public bool IsInsideOctagon(Vector2 p, ColVert_Octagon rp)
	{
		// Tests the point against the boundary of its region only. A region not listed, such as
		// Unknown, counts as inside.
		switch(GetColAreaInOctagon(rp, p))
		{
		case AreaEnum.HCenter:
			if(p.x < rp.x5)
			{
				return false;
			}
			if(p.x > rp.x6)
			{
				return false;
			}
			break;
		case AreaEnum.VCenter:
			if(p.y > rp.y1)
			{
				return false;
			}
			if(p.y < rp.y4)
			{
				return false;
			}
			break;
		case AreaEnum.LU:
			// For the two upper diagonal edges a positive side result means outside; for the two
			// lower ones (LD, RD) a negative result does.
			if(Misc.CheckPointPlaceAgainstLine(p.x, p.y, rp.x1,rp.y2, rp.x2,rp.y1) > 0)
			{
				return false;
			}
			break;
		case AreaEnum.RU:				
			if(Misc.CheckPointPlaceAgainstLine(p.x, p.y, rp.x3,rp.y1, rp.x4,rp.y2) > 0)
			{
				return false;
			}
			break;
		case AreaEnum.LD:
			if(Misc.CheckPointPlaceAgainstLine(p.x, p.y, rp.x1,rp.y3, rp.x2,rp.y4) < 0)
			{
				return false;
			}
			break;
		case AreaEnum.RD:
			if(Misc.CheckPointPlaceAgainstLine(p.x, p.y, rp.x3,rp.y4, rp.x4,rp.y3) < 0)
			{
				return false;
			}
			break;
		case AreaEnum.Side:
			if(p.x < rp.x5)
			{
				return false;
			}
			if(p.x > rp.x6)
			{
				return false;
			}
			if(p.y > rp.y2)
			{
				return false;
			}
			if(p.y < rp.y3)
			{
				return false;
			}
			break;
		}
		return true;
	}
	public bool IsInsideOctagon_InRing(Vector2 p)
	{
		return IsInsideOctagon(p, colData_InsideRing);
	}

	// 画面端の当たり判定(ベクトルを修正した座標を返す)
	public Vector2 TestCollision_InsideOctagon(Vector2 p, ColVert_Octagon rp)
	{
		// Same region tests as IsInsideOctagon, but a point outside is moved back to the boundary:
		// straight edges clamp one coordinate, and diagonal edges project onto the edge segment.
		switch(GetColAreaInOctagon(rp, p))
		{
		case AreaEnum.HCenter:
			if(p.x < rp.x5)	p.x = rp.x5;
			if(p.x > rp.x6)	p.x = rp.x6;
			break;
		case AreaEnum.VCenter:
			if(p.y > rp.y1)	p.y = rp.y1;
			if(p.y < rp.y4)	p.y = rp.y4;
			break;
		case AreaEnum.LU:
			if(Misc.CheckPointPlaceAgainstLine(p.x, p.y, rp.x1,rp.y2, rp.x2,rp.y1) > 0)
			{
				p = Misc.NearestPointOnSegment(p.x, p.y,   rp.x1,rp.y2, rp.x2,rp.y1 );
			}
			break;
		case AreaEnum.RU:
			if(Misc.CheckPointPlaceAgainstLine(p.x, p.y, rp.x3,rp.y1, rp.x4,rp.y2) > 0)
			{
				p = Misc.NearestPointOnSegment(p.x, p.y,   rp.x3,rp.y1, rp.x4,rp.y2);
			}
			break;
		case AreaEnum.LD:
			if(Misc.CheckPointPlaceAgainstLine(p.x, p.y, rp.x1,rp.y3, rp.x2,rp.y4) < 0)
			{
				p = Misc.NearestPointOnSegment(p.x, p.y,   rp.x1,rp.y3, rp.x2,rp.y4);
			}
			break;
		case AreaEnum.RD:
			if(Misc.CheckPointPlaceAgainstLine(p.x, p.y, rp.x3,rp.y4, rp.x4,rp.y3) < 0)
			{
				p = Misc.NearestPointOnSegment(p.x, p.y,   rp.x3,rp.y4, rp.x4,rp.y3);
			}
			break;
		case AreaEnum.Side:
			if(p.x < rp.x5)	p.x = rp.x5;
			if(p.x > rp.x6)	p.x = rp.x6;
			if(p.y > rp.y2)	p.y = rp.y2;
			if(p.y < rp.y3)	p.y = rp.y3;
			break;
		}

		return p;
	}

	// 場外
	public Vector2 TestCollision_OutsideRhombus(ColVert_Rhombus rp, float x, float y)
	{
		// The reverse of the inside checks: a point that lies inside the rhombus on its quadrant's
		// edge is projected onto that edge, so the result stays on or outside it. Points already
		// outside are returned unchanged.
		AreaEnum area = GetColAreaInRhombus(rp, x, y);

		Vector2	pos = new Vector2(x, y);

		switch(area)
		{
		case AreaEnum.LU:
			if(Misc.CheckPointPlaceAgainstLine(x, y, rp.x1,rp.y2, rp.x2,rp.y1) < 0)
			{
				pos = Misc.NearestPointOnSegment(x, y,   rp.x1,rp.y2, rp.x2,rp.y1);
			}
			break;
		case AreaEnum.RU:
			if(Misc.CheckPointPlaceAgainstLine(x, y, rp.x2,rp.y1, rp.x3,rp.y2) < 0)
			{
				pos = Misc.NearestPointOnSegment(x, y,   rp.x2,rp.y1, rp.x3,rp.y2);
			}
			break;
		case AreaEnum.LD:
			if(Misc.CheckPointPlaceAgainstLine(x, y, rp.x1,rp.y2, rp.x2,rp.y3) > 0)
			{
				pos = Misc.NearestPointOnSegment(x, y,   rp.x1,rp.y2, rp.x2,rp.y3);
			}
			break;
		case AreaEnum.RD:
			if(Misc.CheckPointPlaceAgainstLine(x, y, rp.x2,rp.y3, rp.x3,rp.y2) > 0)
			{
				pos = Misc.NearestPointOnSegment(x, y,   rp.x2,rp.y3, rp.x3,rp.y2);
			}
			break;
		default:
			break;
		}

		return pos;
	}

	// リング外(リング外さん)
	public Vector2 TestCollision_InApron(Vector2 p)
	{
		// Clamps in three steps: into the apron octagon, then into its corner box, then out of the
		// apron rhombus. The result lies in the apron band between the two shapes, and the later
		// steps see the point already moved by the earlier ones.
		p = TestCollision_InsideOctagon(p, ApronCol_Octagon);

		AreaEnum area = GetColAreaInRhombus(ApronCol_Rhombus, p.x, p.y);

		float x = p.x;
		float y = p.y;

		switch(area)
		{
		case AreaEnum.LU:
			// Keeps the corner quadrant's point within the octagon's corner box: x no farther in
			// than x2 or x3, and y no farther in than y2 or y3.
			if(x > ApronCol_Octagon.x2)		x = ApronCol_Octagon.x2;
			if(y < ApronCol_Octagon.y2)		y = ApronCol_Octagon.y2;
			break;
		case AreaEnum.RU:
			if(x < ApronCol_Octagon.x3)		x = ApronCol_Octagon.x3;
			if(y < ApronCol_Octagon.y2)		y = ApronCol_Octagon.y2;
			break;
		case AreaEnum.LD:
			if(x > ApronCol_Octagon.x2)		x = ApronCol_Octagon.x2;
			if(y > ApronCol_Octagon.y3)		y = ApronCol_Octagon.y3;
			break;
		case AreaEnum.RD:
			if(x < ApronCol_Octagon.x3)		x = ApronCol_Octagon.x3;
			if(y > ApronCol_Octagon.y3)		y = ApronCol_Octagon.y3;
			break;
		default:
			break;
		}

		p = TestCollision_OutsideRhombus(ApronCol_Rhombus, x, y);
	
		return p;
	}


	/**********************************************************************/


	// 場外花道
	public Vector2 TestCollision_OutsideHorizontalRunway(Vector2 p)
	{
		// 横方向アリーナでなければ即時抜け
		if(venueSetting.runwayKind != RunwayKindEnum.Horizontal)
		{
			return p;
		}

		// 判定は右上側
		AreaEnum area = GetColAreaInOctagon_OutOfRing(p);
		if(area != AreaEnum.RU)
		{
			return p;
		}

		float value;

		// The side of the line y = x decides which of the two runway lines is the nearer wall to
		// push against.
		if(p.y > p.x)
		{
			value = colData_HorizontalRunway.intercept_Outside_LU;
			if(p.y <= (p.x + value))		// 左上
			{
				// The points (0, c) and (1, 1 + c) define the line y = x + c, and the point is
				// projected onto it.
				p = Misc.NearestPointOnLine
				(
					p.x, p.y,
					0.0f, value,		// y=x+c で考えている
					1.0f, 1.0f+value
				);
			}
		}
		else
		{
			value = colData_HorizontalRunway.intercept_Outside_RD;
			if(p.y >= (p.x + value))		// 右下
			{
				p = Misc.NearestPointOnLine
				(
					p.x, p.y,
					0.0f, value,
					1.0f, 1.0f+value
				);
			}
		}
		return p;
	}

	// 花道
	public Vector2 TestCollision_InsideHorizontalRunway(Vector2 p)
	{
		float value;

		// 上
		value = colData_HorizontalRunway.intercept_Inside_LU;
		// Each boundary is applied once, in the order top, bottom, right, left, with each step
		// working on the output of the one before.
		if(p.y >= (p.x + value))
		{
			p = Misc.NearestPointOnLine
			(
				p.x, p.y,
				0.0f, value,		// y=x+c で考えている
				1.0f, 1.0f+value
			);
		}
		// 下
		value = colData_HorizontalRunway.intercept_Inside_RD;
		if(p.y <= (p.x + value))
		{
			p = Misc.NearestPointOnLine
			(
				p.x, p.y,
				0.0f, value,
				1.0f, 1.0f+value
			);
		}

		// 右
		value = colData_Stage.intercept_LD;
		if(p.y >= (-p.x + value))
		{
			// The points (0, c) and (1, -1 + c) define the line y = -x + c used for the stage
			// edge.
			p = Misc.NearestPointOnLine
			(
				p.x, p.y,
				0.0f, value,
				1.0f, -1.0f+value
			);
		}

		float slope;
		float intercept;
		Misc.CalcLinearFunctinParam
		(
			out slope, out intercept,
			ApronCol_Octagon.x3, ApronCol_Octagon.y1,
			ApronCol_Octagon.x4, ApronCol_Octagon.y2
		);
		// 左
		if(p.y <= (slope*p.x + intercept))
		{
			p = Misc.NearestPointOnLine
			(
				p.x, p.y,
				ApronCol_Octagon.x3, ApronCol_Octagon.y1,
				ApronCol_Octagon.x4, ApronCol_Octagon.y2
			);
		}

		return p;
	}


	/**********************************************************************/


	// 花道
	public Vector2 TestCollision_InsideSlopeRunway(Vector2 p)
	{
		float value;

		float base_x = 0.0f;
		float next_x = 1.0f;

		// 左上
		if(TestCollision_InsideSlopeRunway(p, 0, 0.0f))
		{
			value = colData_SlopeRunway.intercept_LU;
			p = Misc.NearestPointOnLine
			(
				p.x, p.y,
				base_x, base_x + value,		// y=x+c で考えている
				next_x, next_x + value
			);
		}
		// 右上
		if(TestCollision_InsideSlopeRunway(p, 1, 0.0f))
		{
			value = colData_Stage.intercept_LD;
			p = Misc.NearestPointOnLine
			(
				p.x, p.y,
				base_x, -base_x + value,
				next_x, -next_x + value
			);
		}
		// 右下
		if(TestCollision_InsideSlopeRunway(p, 2, 0.0f))
		{
			ColVert_Octagon r = colData_OutOfRing;
			value = r.y1 + r.x3;
			p = Misc.NearestPointOnLine
			(
				p.x, p.y,
				base_x, -base_x + value,
				next_x, -next_x + value
			);
		}
		// 左下
		if(TestCollision_InsideSlopeRunway(p, 3, 0.0f))
		{
			value = colData_SlopeRunway.intercept_RD;
			p = Misc.NearestPointOnLine
			(
				p.x, p.y,
				base_x, base_x + value,
				next_x, next_x + value
			);
		}
		return p;
	}


	/**********************************************************************/


	// スロープステージ
	public Vector2 TestCollision_InsideStage(Vector2 p)
	{
		float value;

		float base_x = 0.0f;
		float next_x = 1.0f;

		// 左上
		if(TestCollision_InsideStage(p, 0, 0.0f))
		{
			// Same pattern for the stage's four edges, each line taken from colData_Stage.
			value = colData_Stage.intercept_LU;
			p = Misc.NearestPointOnLine
			(
				p.x, p.y,
				base_x, base_x + value,		// y=x+c で考えている
				next_x, next_x + value
			);
		}
		// 右上
		if(TestCollision_InsideStage(p, 1, 0.0f))
		{
			value = colData_Stage.intercept_RU;
			p = Misc.NearestPointOnLine
			(
				p.x, p.y,
				base_x, -base_x + value,
				next_x, -next_x + value
			);
		}
		// 左下
		if(TestCollision_InsideStage(p, 2, 0.0f))
		{
			value = colData_Stage.intercept_LD;
			p = Misc.NearestPointOnLine
			(
				p.x, p.y,
				base_x, -base_x + value,
				next_x, -next_x + value
			);
		}
		// 右下
		if(TestCollision_InsideStage(p, 3, 0.0f))
		{
			value = colData_Stage.intercept_RD;
			p = Misc.NearestPointOnLine
			(
				p.x, p.y,
				base_x, base_x + value,
				next_x, next_x + value
			);
		}
		return p;
	}


	/**********************************************************************/


	// カゴ
	public Vector3 TestCollision_Cage(Vector3 p, int mode, out Player.CageHitFlags fl)
	{
		// mode 0 = 通常、1 = 極地
		int from = (int)GetColAreaInRhombus_AroundRing(p) - (int)AreaEnum.LU;
		// Mode 0 reads the standard rows of CageColData and mode 1 the margin rows. The quadrant
		// offset is clamped to 0..3 so it always indexes a valid net section.
		from = Mathf.Clamp(from, 0, 3);
		// 左側
		if(p.x < CageColData[mode, from, 0].x)
		{
			// Crossing either end sets both coordinates to that end vertex. In mode 0 section 0, x
			// = -5.2 becomes the point (-4.96, 0.56).
			p.x = CageColData[mode, from, 0].x;
			p.y = CageColData[mode, from, 0].y;
		}
		// 右側
		if(p.x > CageColData[mode, from, 1].x)
		{
			p.x = CageColData[mode, from, 1].x;
			p.y = CageColData[mode, from, 1].y;
		}

		float height = NETZBOTTOM;
		if(mode==1) height = NETZBOTTOM2;

		// 高さがネットの天井を超えた
		if(p.z > NETZTOP)
		{
			p.z = NETZTOP;
		}
		// 高さがネットの底を切る
		if(p.z < height)
		{
			p.z = height;
		}

		// Flags are recomputed from the clamped position, so a point that was clamped reports the
		// side, top or bottom it hit. Several flags can be set at once.
		fl = 0;
		if(p.x <= CageColData[mode, from, 0].x)	fl |= OnFlgTbl[from, 0];
		if(p.x >= CageColData[mode, from, 1].x)	fl |= OnFlgTbl[from, 1];
		if(p.z >= NETZTOP)						fl |= Player.CageHitFlags.HitTopEdge;
		if(p.z <= height)						fl |= Player.CageHitFlags.HitBottomEdge;

		return p;
	}


	/**********************************************************************/

	// 蛍光灯破壊時の環境変更
	public void BreakFluorescentLamp(CornerPostEnum pos)
	{
		if(venueSetting.obstructionKind != RingObstructionKind.FluorescentLampBoard)
		{
			return;
		}

		// A side with no lamps left ignores further breaks, keeping the count at 0 or above.
		if(FluorescentLampNum[(int)pos] <= 0)
		{
			return;
		}

		FluorescentLampNum[(int)pos]--;

		ApplyFluorescentLampStatus();
	}
	// 蛍光灯破壊時の環境変更 環境反映
	public void ApplyFluorescentLampStatus()
	{
		if(venueSetting.obstructionKind != RingObstructionKind.FluorescentLampBoard)
		{
			return;
		}

		// With n intact lamps on a side, slots 0..n-1 show the intact object and the rest show the
		// broken one. For n = 1, slot 0 is intact and slots 1 and 2 are broken.
		for(int i=0; i<4; i++)
		{
			if(FluorescentLampNum[i] >= 1)
			{
				PlateFluorescentLampObj[i,0].SetActive(true);
				PlateBrokenFluorescentLampObj[i,0].SetActive(false);
			}
			else
			{
				PlateFluorescentLampObj[i,0].SetActive(false);
				PlateBrokenFluorescentLampObj[i,0].SetActive(true);
			}
			if(FluorescentLampNum[i] >= 2)
			{
				PlateFluorescentLampObj[i,1].SetActive(true);
				PlateBrokenFluorescentLampObj[i,1].SetActive(false);
			}
			else
			{
				PlateFluorescentLampObj[i,1].SetActive(false);
				PlateBrokenFluorescentLampObj[i,1].SetActive(true);
			}
			if(FluorescentLampNum[i] >= 3)
			{
				PlateFluorescentLampObj[i,2].SetActive(true);
				PlateBrokenFluorescentLampObj[i,2].SetActive(false);
			}
			else
			{
				PlateFluorescentLampObj[i,2].SetActive(false);
				PlateBrokenFluorescentLampObj[i,2].SetActive(true);
			}
		}
	}

	// 蛍光灯の位置定義
	private static readonly Vector2[] fluorescent_tube_pos_tbl = new Vector2[] {
		new Vector2(-3.958333f,  0.0f),
		new Vector2( 3.9374998f, 0.0f),
		new Vector2( 0.0f,  3.958333f),
		new Vector2( 0.0f, -3.9374998f),
	};
	// 指定点から蛍光灯を拾うことが出来る場合、拾った四隅を返す。なければ-1を返す
	public int FindPickableFluorescentLamp(Vector2 p, float dist)
	{
		// Keeps the nearest side that still has lamps and lies strictly closer than dist to its
		// entry in fluorescent_tube_pos_tbl. A point exactly dist away does not qualify, and -1
		// means none.
		float sqr_dist = (dist * dist);
		int result_idx = -1;
		for(int i=0; i<4; i++)
		{
			if(FluorescentLampNum[i] <= 0)
			{
				continue;
			}
			Vector2 delta = (p - fluorescent_tube_pos_tbl[i]);
			float cur_sqr_dist = delta.sqrMagnitude;
			if(cur_sqr_dist < (dist*dist)  &&  cur_sqr_dist < sqr_dist)
			{
				result_idx = i;
				sqr_dist = cur_sqr_dist;
			}
		}
		return result_idx;
	}



	/**********************************************************************/


	// カゴ揺れ
	public void ShakeCage()
	{
		// Restarts the shake from the beginning even if one is already running.
		ShakeCageAnmCnt = 0;
	}
	public void Update_ShakeCageAnm()
	{
		if(!cageObj)
		{
			return;
		}

		if(ShakeCageAnmCnt < 0)
		{
			return;
		}
		// Incremented before use, so the first shaken frame reads table index 1.
		ShakeCageAnmCnt++;

		float posX = 0.0f;
		float posZ = 0.0f;

		if(ShakeCageAnmCnt < ShakeCageAnmTbl.Length)
		{
			// The offset is 4 times the table entry divided by 48, so an entry of 1.0 moves the
			// cage by about 0.083 on X and the same amount negative on Z.
			posX = 4.0f * ShakeCageAnmTbl[ShakeCageAnmCnt] * (1.0f/48.0f);
			posZ = -posX;
		}
		else
		{
			ShakeCageAnmCnt = -1;
		}

		cageObj.transform.position = new Vector3(posX, 0.0f, posZ);

		// ケージ内にいるプレイヤーも調整
		for(int p=0; p<8; p++)
		{
			Player pl = PlayerMan.GetInst().GetPlObj(p);
			if(!pl) continue;
			if(pl.isSleep)
			{
				continue;
			}
			if(pl.Zone != ZoneEnum.InsideCage  &&
			   pl.Zone != ZoneEnum.OutsideCage  &&
			   pl.Zone != ZoneEnum.OnCageCornerTop)
			{
				continue;
			}
			// With posZ equal to -posX, both the player's X and Y offsets grow by posX, so players
			// in or on the cage follow the cage's offset.
			pl.PlPosOfs.x += posX;
			pl.PlPosOfs.y -= posZ;
		}
	}



	/**********************************************************************/
	/**********************************************************************/


	// 振り分け用コーナーポスト座標
	public static bool IsNearStrikeCornerPoint(SideCornerPostEnum c, Vector2 p, float range)
	{
		// Distance from (±3.12, 0) depending on the side; a distance equal to range counts as
		// near.
		float x;
		float y;
		if(c == SideCornerPostEnum.Left)
		{
			x = p.x - StrikeToCornerPos_Left_X;
			y = p.y - 0.0f;
		}
		else
		{
			x = p.x - StrikeToCornerPos_Right_X;
			y = p.y - 0.0f;
		}
		float length = Mathf.Sqrt(x * x + y * y);
		if(length <= range)
		{
			return true;
		}
		return false;
	}


	// 実況ブースの当たり判定チェック
	public int IsNearBroadcastBooth(Vector2 p, float range)
	{
		// A negative booth index in the venue setting means the venue has no booth.
		if(venueSetting.colData_BroadcastBooth < 0)
		{
			return -1;
		}

		ColData_Line[] col_data = VenueData.GetCollisionData_BroadcastBooth(venueSetting.colData_BroadcastBooth);
		for(int i=0; i<col_data.Length; i++)
		{
			Vector2 pos = Misc.NearestPointOnSegment
						  (
							p.x, p.y,
						  	col_data[i].vert[0].x, col_data[i].vert[0].y,
						  	col_data[i].vert[1].x, col_data[i].vert[1].y
						  );
			if((pos - p).magnitude <= range)
			{
				// Returns the first booth segment within range in table order, not necessarily the
				// closest one.
				return i;
			}
		}
		return -1;
	}

	// 実況ブースアニメ要求
	public void ReqBroadcastBoothAnm(int booth_idx)
	{
		// Switches from state 0 to state 1 only when both objects exist; booth_idx must be 0 or 1
		// to stay inside the array.
		if(!broadcastBoothAnime[booth_idx,0])
		{
			return;
		}
		if(!broadcastBoothAnime[booth_idx,1])
		{
			return;
		}

		broadcastBoothAnime[booth_idx,0].SetActive(false);
		broadcastBoothAnime[booth_idx,1].SetActive(true);
	}

	//def - 一時停止
	public void SetPause(bool pause)
	{
		if(Pause != pause)
		{
			Pause = pause;

			// 観客アニメ
			if(audience_anime != null)
			{
				for(int i=0; i<audience_anime.Length; i++)
				{
					audience_anime[i].SetPause(pause);
				}
			}
			// 実況ブースアニメ
			for(int i=0; i<broadcast_anime.GetLength(0); i++)
			{
				for(int j=0; j<broadcast_anime.GetLength(1); j++)
				{
					if(broadcast_anime[i,j] != null)
					{
						broadcast_anime[i,j].SetPause(pause);
					}
				}
			}
		}
	}

	// 実況ブースアニメ処理
	private void UpdateBroadcastBoothAnm()
	{
		// When state 1's animation (layer 0 of the first child's Animator) reaches normalized time
		// 1, it is hidden and state 0 is shown again.
		for(int i=0; i<2; i++)
		{
			// 非アクティブはとばす
			if(!broadcastBoothAnime[i,1].activeInHierarchy)
			{
				continue;
			}

			Animator anm = broadcastBoothAnime[i,1].transform.GetChild(0).GetComponent<Animator>();

			if(anm.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
			{
				broadcastBoothAnime[i,1].SetActive(false);
				broadcastBoothAnime[i,0].SetActive(true);
			}
		}
	}

	// リング連続処理
	public void UpdateRing()
	{
		// ロープ揺れ処理
		for(int r=0; r<4; r++)
		{
			// Per-frame update of each existing rope bundle; ropeless rings skip all four.
			RopeBundle rope_bundle = ropeObj[r];
			if(!rope_bundle)
			{
				continue;
			}
			rope_bundle.UpdateRope();
		}


		// リング揺れ
		if(QuakeFlg == true)
		{
			QuakeCnt++;
			// ShakeRing resets the count to 0 on each restart, so a quake ends 12 calls after it
			// was last started.
			if(QuakeCnt == 12)
			{
				QuakeFlg = false;
			}
		}

		Update_ShakeCageAnm();	// カゴ揺れアニメ

		// マット処理
		if(ShakeCnt > 0)
		{
			ShakeCnt--;
		}
		// Called every frame with no null check, unlike ShakeRing and ShakeMat, so a RingMat
		// instance must exist whenever UpdateRing runs.
		RingMat.inst.UpdateMat();


		RingFrameCnt++;
	}
}
