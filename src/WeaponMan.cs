/*
 * Owns up to eight in-match weapon objects, each in a fixed slot, and the sprites they draw with.
 * Awake publishes the instance for GetInst and loads the whole sprite table into WeaponSprite.
 * After that, callers pick a free slot with GetEmptyWork and fill it with CreateWeapon. They find
 * free weapons by distance, tick them through UpdateWeapon, and release them with DeleteWeapon or
 * DeleteAllWeapons. Static tables map each weapon kind to its texture folder and file names, to
 * weighted spawn rows and to base attack animations. Objects made by CreateWeapon_ForPrdItem are
 * not placed in a slot, so none of the slot methods see them.
 */
using UnityEngine;

/// <summary>
/// [インスペクタで参照が必要] WeaponMan 
/// </summary>
public class WeaponMan : MonoBehaviour {

	/// <summary>
	/// Bounds both WeaponObj and every slot loop, so slot indices run from 0 to 7.
	/// </summary>
	const int WeaponMax = 8;
	/// <summary>
	/// Row count of the texture tables and of WeaponSprite. It matches the twelve entries of
	/// WeaponTexFolderTbl and the twelve rows of WeaponAnmTbl.
	/// </summary>
	const int WeaponKindNum = 12;
	/// <summary>
	/// Column count. Every row of WeaponTexFileNameTbl must have exactly 51 entries, padded with
	/// null, or the rectangular initializer does not compile.
	/// </summary>
	const int WeaponPatNum = 51;

	/// <summary>
	/// Row is the weapon kind and column the pattern. Board-type rows name 42 patterns, rod-type
	/// rows name 6 and the remaining rows name 1; all other entries are null. GetWeaponSprite folds
	/// pattern numbers so they stay within the named entries.
	/// </summary>
	static string[, ] WeaponTexFileNameTbl = new [, ] {
		{ "wp_00_board_ppchair", "wp_01_board_ppchair", "wp_02_board_ppchair", "wp_03_board_ppchair", "wp_04_board_ppchair", "wp_05_board_ppchair", "wp_06_board_ppchair", "wp_07_board_ppchair", "wp_08_board_ppchair", "wp_09_board_ppchair", "wp_10_board_ppchair", "wp_11_board_ppchair", "wp_12_board_ppchair", "wp_13_board_ppchair", "wp_14_board_ppchair", "wp_15_board_ppchair", "wp_16_board_ppchair", "wp_17_board_ppchair", "wp_18_board_ppchair", "wp_19_board_ppchair", "wp_20_board_ppchair", "wp_21_board_ppchair", "wp_22_board_ppchair", "wp_23_board_ppchair", "wp_24_board_ppchair", "wp_25_board_ppchair", "wp_26_board_ppchair", "wp_27_board_ppchair", "wp_28_board_ppchair", "wp_29_board_ppchair", "wp_30_board_ppchair", "wp_31_board_ppchair", "wp_32_board_ppchair", "wp_33_board_ppchair", "wp_34_board_ppchair", "wp_35_board_ppchair", "wp_36_board_ppchair", "wp_37_board_ppchair", "wp_38_board_ppchair", "wp_39_board_ppchair", "wp_40_board_ppchair", "wp_41_board_ppchair",
			null, null, null, null, null, null, null, null, null },
		{ "wp_00_board_bktable", "wp_01_board_bktable", "wp_02_board_bktable", "wp_03_board_bktable", "wp_04_board_bktable", "wp_05_board_bktable", "wp_06_board_bktable", "wp_07_board_bktable", "wp_08_board_bktable", "wp_09_board_bktable", "wp_10_board_bktable", "wp_11_board_bktable", "wp_12_board_bktable", "wp_13_board_bktable", "wp_14_board_bktable", "wp_15_board_bktable", "wp_16_board_bktable", "wp_17_board_bktable", "wp_18_board_bktable", "wp_19_board_bktable", "wp_20_board_bktable", "wp_21_board_bktable", "wp_22_board_bktable", "wp_23_board_bktable", "wp_24_board_bktable", "wp_25_board_bktable", "wp_26_board_bktable", "wp_27_board_bktable", "wp_28_board_bktable", "wp_29_board_bktable", "wp_30_board_bktable", "wp_31_board_bktable", "wp_32_board_bktable", "wp_33_board_bktable", "wp_34_board_bktable", "wp_35_board_bktable", "wp_36_board_bktable", "wp_37_board_bktable", "wp_38_board_bktable", "wp_39_board_bktable", "wp_40_board_bktable", "wp_41_board_bktable",
			null, null, null, null, null, null, null, null, null },
		{ "wp_00_rod_bbsword", "wp_01_rod_bbsword", "wp_02_rod_bbsword", "wp_03_rod_bbsword", "wp_04_rod_bbsword", "wp_05_rod_bbsword",
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, },
		{ "wp_00_rod_hammer", "wp_01_rod_hammer", "wp_02_rod_hammer", "wp_03_rod_hammer", "wp_04_rod_hammer", "wp_05_rod_hammer",
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, },
		{ "wp_00_rod_bat", "wp_01_rod_bat", "wp_02_rod_bat", "wp_03_rod_bat", "wp_04_rod_bat", "wp_05_rod_bat",
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, },
		{ "wp_00_rod_bwbat", "wp_01_rod_bwbat", "wp_02_rod_bwbat", "wp_03_rod_bwbat", "wp_04_rod_bwbat", "wp_05_rod_bwbat",
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, },
		{ "wp_00_rod_fclamp", "wp_01_rod_fclamp", "wp_02_rod_fclamp", "wp_03_rod_fclamp", "wp_04_rod_fclamp", "wp_05_rod_fclamp",
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, },
		{ "wp_47_sp_glove"               , null                       , null                       , null                       , null                       , null                       ,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, },
		{ "wp_48_sp_sickle"              , null                       , null                       , null                       , null                       , null                       ,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, },
		{ "wp_49_sp_fork"                , null                       , null                       , null                       , null                       , null                       ,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, },
		{ "wp_50_sp_mike"                , null                       , null                       , null                       , null                       , null                       ,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, },
		{ "wp_00_board_bknuckle", "wp_01_board_bknuckle", "wp_02_board_bknuckle", "wp_03_board_bknuckle", "wp_04_board_bknuckle", "wp_05_board_bknuckle", "wp_06_board_bknuckle", "wp_07_board_bknuckle", "wp_08_board_bknuckle", "wp_09_board_bknuckle", "wp_10_board_bknuckle", "wp_11_board_bknuckle", "wp_12_board_bknuckle", "wp_13_board_bknuckle", "wp_14_board_bknuckle", "wp_15_board_bknuckle", "wp_16_board_bknuckle", "wp_17_board_bknuckle", "wp_18_board_bknuckle", "wp_19_board_bknuckle", "wp_20_board_bknuckle", "wp_21_board_bknuckle", "wp_22_board_bknuckle", "wp_23_board_bknuckle", "wp_24_board_bknuckle", "wp_25_board_bknuckle", "wp_26_board_bknuckle", "wp_27_board_bknuckle", "wp_28_board_bknuckle", "wp_29_board_bknuckle", "wp_30_board_bknuckle", "wp_31_board_bknuckle", "wp_32_board_bknuckle", "wp_33_board_bknuckle", "wp_34_board_bknuckle", "wp_35_board_bknuckle", "wp_36_board_bknuckle", "wp_37_board_bknuckle", "wp_38_board_bknuckle", "wp_39_board_bknuckle", "wp_40_board_bknuckle", "wp_41_board_bknuckle",
			null, null, null, null, null, null, null, null, null }
	};

	/// <summary>
	/// Subfolder under Weapon/ for each row, in the same row order as WeaponTexFileNameTbl.
	/// </summary>
	static string[] WeaponTexFolderTbl = new [] {
		"ppchair",
		"bktable",
		"bbsword",
		"hammer",
		"bat",
		"bwbat",
		"fclamp",
		"ironfinger",
		"sickle",
		"fork",
		"mike",
		"bknuckle"
	};


	// 入手しやすさ
	public static int[][] WeaponLotTbl = new int[][]{
		new int[]{100,	0,		0,		0,		0,		0,		0},
		new int[]{ 80,	10,		4,		3,		3,		0,		0},
		new int[]{ 30,	50,		5,		4,		5,		5,		1},
		new int[]{ 30,	4,		60,		3,		3,		0,		0},
		new int[]{ 35,	5,		5,		50,		5,		0,		0},
		new int[]{ 30,	10,		5,		5,		50,		0,		0},
		new int[]{ 30,	12,		1,		1,		1,		50,		5},
		new int[]{ 20,	10,		1,		1,		1,		17,		50},
	};


	// 武器アニメ
	public static BasicSkillEnum[,] WeaponAnmTbl = new BasicSkillEnum[,]{
		// 突き系			横振り系						縦振り系
		{ BasicSkillEnum.WeaponAtk_Chair_Thrust_S		,	BasicSkillEnum.WeaponAtk_Chair_SideBlow_S		,	BasicSkillEnum.WeaponAtk_Chair_S			},	//	パイプ椅子
		{ BasicSkillEnum.WeaponAtk_Desk_Thrust_S		,	BasicSkillEnum.WeaponAtk_Desk_SideBlow_S		,	BasicSkillEnum.WeaponAtk_Desk_S				},	//	机
		{ BasicSkillEnum.WeaponAtk_BambooSword_Thrust_S	,	BasicSkillEnum.WeaponAtk_BambooSword_SideBlow_S	,	BasicSkillEnum.WeaponAtk_BambooSword_S		},	//	竹刀
		{ BasicSkillEnum.WeaponAtk_Hammer_Thrust_S		,	BasicSkillEnum.WeaponAtk_Hammer_SideBlow_S		,	BasicSkillEnum.WeaponAtk_Hammer_S			},	//	金槌
		{ BasicSkillEnum.WeaponAtk_Bat_Thrust_S			,	BasicSkillEnum.WeaponAtk_Bat_SideBlow_S			,	BasicSkillEnum.WeaponAtk_Bat_S				},	//	金属バット
		{ BasicSkillEnum.WeaponAtk_SpikedBat_Thrust_S	,	BasicSkillEnum.WeaponAtk_SpikedBat_SideBlow_S	,	BasicSkillEnum.WeaponAtk_SpikedBat_S		},	//	有刺鉄線バット
		{ BasicSkillEnum.WeaponAtk_FluorescentLamp_Thrust_S,BasicSkillEnum.WeaponAtk_FluorescentLamp_SideBlow_S,BasicSkillEnum.WeaponAtk_FluorescentLamp_S		},	//	蛍光灯
		{ BasicSkillEnum.WeaponAtk_Hammer_Thrust_S		,	BasicSkillEnum.WeaponAtk_Hammer_SideBlow_S		,	BasicSkillEnum.WeaponAtk_Hammer_S			},	//	SP:

		{ BasicSkillEnum.WeaponAtk_Hammer_Thrust_S		,	BasicSkillEnum.WeaponAtk_Hammer_SideBlow_S		,	BasicSkillEnum.WeaponAtk_Hammer_S			},	//	SP:
		{ BasicSkillEnum.WeaponAtk_Hammer_Thrust_S		,	BasicSkillEnum.WeaponAtk_Hammer_SideBlow_S		,	BasicSkillEnum.WeaponAtk_Hammer_S			},	//	SP:
		{ BasicSkillEnum.WeaponAtk_Hammer_Thrust_S		,	BasicSkillEnum.WeaponAtk_Hammer_SideBlow_S		,	BasicSkillEnum.WeaponAtk_Hammer_S			},	//	SP:
		{ BasicSkillEnum.WeaponAtk_Desk_Thrust_S		,	BasicSkillEnum.WeaponAtk_Desk_SideBlow_S		,	BasicSkillEnum.WeaponAtk_Desk_S				},	//	金属拳
	};

	// 自分
	public static WeaponMan inst;
	// 武器
	public Weapon[]       WeaponObj = new Weapon[WeaponMax];
	/// <summary>
	/// Filled once by LoadWeaponTex and indexed [kind, pattern]; GetWeaponSprite is the reader.
	/// </summary>
	public Sprite[,]      WeaponSprite = new Sprite[WeaponKindNum, WeaponPatNum];

	public GameObject     prefab_Weapon;                // [インスペクタで参照が必要] 

	/// <summary>
	/// Returns null until some WeaponMan has run Awake. If several exist, the one that woke last is
	/// returned.
	/// </summary>
	public static WeaponMan GetInst() {
		return inst;
	}

	/// <summary>
	/// Loading here rather than in Start means the sprites are already in place when other
	/// components' Start methods run.
	/// </summary>
	void Awake () {
		inst = this;
		LoadWeaponTex();
	}

	void Start() {}



	// ----------------------------
	//	武器テクスチャを読み込む
	void LoadWeaponTex() {
		// Builds 12 × 51 = 612 paths. For example, k = 2 and n = 3 give
		// Weapon/bbsword/wp_03_rod_bbsword.
		for( int k = 0; k < WeaponKindNum; k++ )
		{
			for( int n = 0; n < WeaponPatNum; n++ )
			{
				string fname = "Weapon/" + WeaponTexFolderTbl[k] + "/" + WeaponTexFileNameTbl[k,n];

				WeaponSprite[k,n] = Resources.Load<Sprite> (fname);
			}
		}
	}

	// 武器を作成
	public Weapon CreateWeapon(int idx, WeaponEnum kind) {
		// Rejects indices outside 0..7, so the -1 that GetEmptyWork returns when full yields null
		// here.
		if( idx < 0 || WeaponMax <= idx ) return null;	// この数はもらった数字がおかしいよ
		// An occupied slot is never replaced. Unity's bool conversion also treats a destroyed
		// weapon as empty.
		if( WeaponObj[idx]				) return null;

		var obj = (GameObject)Instantiate( prefab_Weapon );
		// The slot is filled and Idx assigned before Init runs.
		var wpn = WeaponObj[idx] = obj.GetComponent<Weapon>();
		wpn.Idx = idx;
		wpn.Init(kind,true);
		return wpn;
	}

	// アイテム取得時表示用に作成
	// 引数のkindは武器の種類
	public Weapon CreateWeapon_ForPrdItem(WeaponEnum kind) {
		// Not stored in WeaponObj, so UpdateWeapon, FindWeapon and DeleteAllWeapons never touch it
		// and destroying it is left to the caller.
		var obj = (GameObject)Instantiate( prefab_Weapon );
		var wpn = obj.GetComponent<Weapon>();
		wpn.Init(kind, false);
		return wpn;
	}

	// 武器を削除
	public void DeleteWeapon(int idx) {
		// Out-of-range indices and empty slots are ignored, so deleting the same slot twice does
		// nothing the second time.
		if( idx < 0 || WeaponMax <= idx ) return;	// この数はもらった数字がおかしいよ

		var wpn = WeaponObj[idx];
		if( !wpn ) return;
		
		// Destroy takes effect at the end of the frame, but the slot is cleared at once, so
		// GetEmptyWork can hand it out again in the same frame.
		Destroy( wpn.gameObject );
		WeaponObj[idx] = null;
	}

	public void DeleteAllWeapons() {
		// Runs every slot through DeleteWeapon's range and empty checks, lowest index first.
		for( int i=0; i<WeaponMax; ++i ) DeleteWeapon(i);
	}

	public Weapon GetWeaponObj( int idx )
	{
		if( idx < 0 || WeaponMax <= idx ) return null;		// この数はもらった数字がおかしいよ
		return WeaponObj[ idx ];
	}
	// 武器を落下させる
	public void Drop( int idx, Vector3 p, float gy, ZoneEnum zone, PlDirEnum dir ) {
		// Goes through GetWeaponObj, so a bad index or an empty slot turns the drop into a no-op.
		var wpn = GetWeaponObj( idx );
		if( !wpn ) return;

		wpn.Drop( p, gy, zone, dir );
	}


	// 空いているワークを探す
	public int GetEmptyWork() {
		// Returns the lowest free index, or -1 when all eight slots are taken.
		for( int i = 0; i < WeaponMax; i++ ) {
			if( !WeaponObj[i] ) return i;
		}
		return -1;
	}
	
	// 指定した座標から指定距離内にある武器を探す
	public int FindWeapon( float x, float y, float dist ) {
		// Distances are compared squared, which avoids a square root. With dist 2, a weapon at dx
		// 1, dy 1 gives 2 < 4 and is found.
		float min_dist = dist * dist;	// 最小距離（２乗）
		for( int i = 0; i < WeaponMax; i++ ) {
			var weapon = WeaponObj[i];
			if( !weapon            ) continue;
			// Only free weapons can be found; thrown or held weapons are skipped.
			if( weapon.State != WeaponStatus1Enum.Free ) continue;

			float dx = x - weapon.Pos.x;
			float dy = y - weapon.Pos.y;
			float len = dx * dx + dy * dy;
		
			// Returns the first match in slot order, not the nearest. A weapon exactly at dist is
			// excluded by the strict comparison.
			if( len < min_dist ) {
				return i;
			}
		}
		return -1;
	}

	// 指定した座標から一番近い武器を探す
	public int FindWeaponInZone( float x, float y, float dist, ZoneEnum zone ) {

		// min_dist starts at the radius squared and shrinks to the best distance found so far, so
		// the loop ends holding the nearest qualifying slot.
		float min_dist = dist * dist;	// 最小距離（２乗）
		int find_weapon = -1;
		for( int i = 0; i < WeaponMax; i++ ) {
			var weapon = WeaponObj[i];
			if( !weapon                 ) continue;
			if( weapon.State != WeaponStatus1Enum.Free ) continue;
			// Only weapons in the requested zone count, which FindWeapon does not check.
			if( weapon.Zone  != zone )    continue;

			float dx = x - weapon.Pos.x;
			float dy = y - weapon.Pos.y;
			float len = dx * dx + dy * dy;
		
			// On equal distances the earlier slot is kept, because a later one must be strictly
			// closer. For example, with radius 3 and slots at squared distances 4 and 1, the
			// second slot is returned.
			if( len < dist * dist && len < min_dist ) {
				find_weapon = i;
				min_dist = len;
			}
		}
		return find_weapon;
	}




	// 指定した武器の指定したパターンのスプライトを返す
	public Sprite GetWeaponSprite( WeaponEnum kind, int pat ) {

		int real_pat = pat;
		
		// Board-type kinds use the pattern as given. Rod-type kinds wrap it modulo 6, so pattern 8
		// for Bat becomes 2. Single-sprite kinds use pattern 0. Kinds not listed keep pat
		// unchanged.
		switch( kind ) {
		case WeaponEnum.Chair:
		case WeaponEnum.Desk:
		case WeaponEnum.BrassKnuckle:
			real_pat = pat;
			break;

		case WeaponEnum.BambooSword:
		case WeaponEnum.Hammer:
		case WeaponEnum.Bat:
		case WeaponEnum.SpikedBat:
		case WeaponEnum.FluorescentLamp:
			real_pat = pat % 6;
			break;

		case WeaponEnum.IronFinger:
		case WeaponEnum.Sickle:
		case WeaponEnum.Fork:
		case WeaponEnum.Mic:
			real_pat = 0;
			break;
		}
		// The row is (int)kind, so WeaponEnum values must line up with the texture table rows; a
		// pattern of 51 or more throws.
		return WeaponSprite[ (int)kind, real_pat ];
	}

	// 武器リストからランダムに武器を決める
	public WeaponEnum GetGenerateWeaponKind(FavoriteWeapon tbl_idx) {
		// The row is picked by (int)tbl_idx, and the index LotOption returns is cast to
		// WeaponEnum. Each of the eight rows sums to 100, and row 0 weights only its first entry.
		WeaponEnum kind = (WeaponEnum)MatchMisc.LotOption( WeaponLotTbl[(int)tbl_idx] );
		return kind;
	}

	// 装備している武器から武器アニメを決める
	public BasicSkillEnum GetWeaponAnm( WeaponEnum weapon, WeaponAtkEnum atk, PlDirEnum dir ) {
		// Adds a per-direction offset to the base value from WeaponAnmTbl. Each base animation
		// must therefore be followed in BasicSkillEnum by its direction variants at those offsets.
		BasicSkillEnum anm = WeaponAnmTbl[(int)weapon, (int)atk] + MatchData.AnmOfsTbl_3Dir[(int)dir];
		return anm;
	}

	// 武器を更新する
	public void UpdateWeapon() {
		
		// Ticks occupied slots in index order and skips empty ones.
		for( int i = 0; i < WeaponMax; i++ ) {
			var weapon = WeaponObj[i];
			if( !weapon ) continue;
			weapon.UpdateWeapon();
		}
	}

}
