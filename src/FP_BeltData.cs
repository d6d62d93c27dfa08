/*
 * Models a championship belt and decides whether it can be defended and how a new one looks.
 * Static tables give each belt kind its tag type, weight class and two-language name, and give ten
 * candidate colors for each of base and plate. An instance wraps a TitleMatch_Data with its
 * creating organization. The availability checks compare the holders in data.wrestlerID against
 * the current progress data. CreateBelt fills a fresh belt from the settings table, picking parts
 * and colors that the given existing belts use least, with ties broken at random.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class FP_BeltData
{
	/// <summary>
	/// Indexed by FP_BeltKind cast to int, so entries must keep that enum's order.
	/// </summary>
	readonly static FP_BeltSetting[] beltSettings = new FP_BeltSetting[]
	{
		new FP_BeltSetting( TagType.Single, WeightClassEnum.Heavy, "ヘビー級", "HEAVYWEIGHT" ),
		new FP_BeltSetting( TagType.Tag, WeightClassEnum.Heavy, "ヘビー級タッグ", "HEAVYWEIGHT TAG TEAM" ),
		new FP_BeltSetting( TagType.Single, WeightClassEnum.Junior, "ジュニアヘビー級", "Jr. HEAVYWEIGHT" ),
		new FP_BeltSetting( TagType.Tag, WeightClassEnum.Junior, "ジュニアタッグ", "Jr. HEAVYWEIGHT TAG TEAM" ),
		new FP_BeltSetting( TagType.SixManTag, WeightClassEnum.Heavy, "６人タッグ", "6-MAN TAG TEAM" )
	};

	public class FP_BeltSetting
	{
		public TagType			tagType;
		public WeightClassEnum	weightClass;
		/// <summary>
		/// Indexed by the language option cast to int in CreateBelt.
		/// </summary>
		public string[]			name = new string[2];//０：ＪＡ、１：ＥＮ

		public FP_BeltSetting( TagType type, WeightClassEnum cl, string nm_ja, string nm_en )
		{
			tagType		= type;
			weightClass	= cl;
			name[0]		= nm_ja;
			name[1]		= nm_en;
		}
	}

	public enum FP_BeltKind : int
	{
		Heavy_Single,			// .... ヘビー・シングル
		Heavy_Tag,				// .... ヘビー・タッグ
		JuniorHeavy_Single,		// .... ジュニア・シングル
		JuniorHeavy_Tag,		// .... ジュニア・タッグ
		SixManTag,				// .... ６人タッグ

		Num		// .... 総数
	}
		
	/// <summary>
	/// Outer index is FP_BeltPartsKind (0 base, 1 plate); each inner array has ten colors.
	/// </summary>
	readonly static Color32[][] beltColorTbl = new Color32[][] {
		new Color32[] {	// ベースカラー候補
			new Color32( 0,   0,   0,   255  ),
			new Color32( 40,  40,  40,  255  ),
			new Color32( 80,  80,  80,  255  ),
			new Color32( 180, 180, 180, 255  ),
			new Color32( 72,  52,  52,  255  ),
			new Color32( 64,  31,  31,  255  ),
			new Color32( 25,  47,  45,  255  ),
			new Color32( 67,  0,   0,   255  ),
			new Color32( 34,  4,   4,   255  ),
			new Color32( 46,  45,  70,  255  ),
		},
		new Color32[] {	// プレートカラー候補
			new Color32( 195, 186, 0,   255  ),
			new Color32( 173, 171, 61,  255  ),
			new Color32( 126, 126, 126, 255  ),
			new Color32( 75,  75,  75,  255  ),
			new Color32( 118, 87,  19,  255  ),
			new Color32( 200, 146, 24,  255  ),
			new Color32( 93,  99,  0,   255  ),
			new Color32( 182, 231, 255, 255  ),
			new Color32( 175, 106, 106, 255  ),
			new Color32( 145, 132, 0,   255  ),
		}
	};

	public enum FP_BeltPartsKind : int
	{
		Base,	// ....ベース
		Plate,	// .... プレート
	}
		
	public bool				flg_change_Holder;
	public int				originalOrgID;
	public TitleMatch_Data 	data; 

	public FP_BeltData()
	{
	}
	public FP_BeltData( int org_id, TitleMatch_Data data )
	{
		originalOrgID = org_id;
		this.data	= data;
	}

	public FP_BeltData Clone()
	{
		FP_BeltData new_data = new FP_BeltData();
		new_data.Set( this );
		return new_data;
	}

	public void Set( FP_BeltData org )
	{
		this.flg_change_Holder 	= org.flg_change_Holder;
		this.originalOrgID		= org.originalOrgID;
		// data is cloned so edits to the copy do not reach the source belt's title data. The flag
		// and id are plain values.
		this.data				= org.data.Clone();
	}

	/// <summary>
	/// Returns true only when every filled holder slot is usable by promoter_org. A renting holder
	/// must be rented to that organization; any other holder must belong to it and have state 0. A
	/// belt with no holders passes.
	/// </summary>
	public bool IsAvailableAllChamipons( int promoter_org )
	{
		FP_ProgressData pdata		= FP_ProgressData.GetCurrent();
		foreach( WrestlerID wid in data.wrestlerID ){
			if( wid == WrestlerID.Invalid ){ continue; }

			FP_WrestlerData wdata		= pdata.GetFPWrestlerData( wid );
			if( wdata.state == FP_WrestlerState.Renting ){
				if( wdata.rental_id != promoter_org ){
					return false;
				}
			}else{
				int org_id				= pdata.GetWrestlerOrgID( wid );
				if( org_id != promoter_org ){ return false; }
				if( (int)wdata.state != 0 ){ return false; }
			}
		}
		return true;
	}

	//所属に応じたベルトなのかのチェック
	public bool IsAvailableAllChamipons( List<WrestlerID> wlist )
	{
		// Every filled holder slot must appear in wlist; empty slots are skipped, so a vacant belt
		// returns true.
		foreach( WrestlerID wid in data.wrestlerID ){
			if( wid == WrestlerID.Invalid ){ continue; }
			if( wlist.IndexOf( wid ) < 0 ){ return false; }
		}
		return true;
	}

	public bool IsTitleMatchAvalilable( int promoter_org )
	{
		// A vacant belt can only be contested by the organization that created it.
		if( data.GetChampionNum() <= 0 ){
			if( this.originalOrgID == promoter_org ){
				return true;
			}
			return false;
		}

		//ベルトが団体所属で保持者全員に当てはまるか
		if( IsAvailableAllChamipons( promoter_org ) ){
			return true;
		}

		return false;
	}

	public bool IsAvailableBelt( FP_MatchKind mkind, MatchType match_type )
	{
		FP_ProgressData pdata	= FP_ProgressData.GetCurrent();

		// 神戸レッスル、異種格闘技戦、ＷＪは使用できない
		if( data.playerNum == TagType.Single ){ return true; }	// ＳＦＴはこの時点では、ＯＫ
		// Single belts return before this check, so these match types block only multi-wrestler
		// belts.
		if(	match_type == MatchType.SWA || 
			match_type == MatchType.Gruesome ||
			match_type == MatchType.S1 ){ return false; }

		// 自団体同士であれば、全ベルトが使用できる
		if( mkind == FP_MatchKind.Normal ){
			if( pdata.IsCrossPromotion() ){ return false; }		// 団交の場合は、自団体同士であるが使用できない
			return true;
		}

		// プロモーター戦
		FP_OrgData orgData	= pdata.Get_playerOrganization();
		// Other match kinds are allowed only when the player organization has six or more
		// wrestlers.
		if( orgData.GetWrestlerNum() >= 6 ){ return true; }

		return false;
	}

	public static FP_BeltData CreateBelt( FP_BeltData.FP_BeltKind kind, int org_id, string org_name, List<FP_BeltData> belt_list )
	{
		FP_BeltData new_belt		= new FP_BeltData();
		new_belt.originalOrgID		= org_id;
		FP_BeltData.FP_BeltSetting bs	= FP_BeltData.beltSettings[(int)kind];
		new_belt.data				= new TitleMatch_Data();
		TitleMatch_Data data			= new_belt.data;
		// The name is the organization name, a space, then the kind's name in the current
		// language.
		data.titleName				= org_name + " " + bs.name[(int)SaveData.inst.optionSettings.language];

		data.playerNum				= bs.tagType;
		data.weightClass			= bs.weightClass;
		//ベルトの部品の選択
		data.baseType				= DecideBeltPartsAtRandom_Base( belt_list );
		data.plateType				= DecideBeltPartsAtRandom_Plate( data.baseType, belt_list );
		
		// ベルトカラーはどの団体も設定が被らないように配慮。足りないならランダム
		data.baseColor				= DecideBeltColor( FP_BeltData.FP_BeltPartsKind.Base,  belt_list );
		data.plateColor				= DecideBeltColor( FP_BeltData.FP_BeltPartsKind.Plate, belt_list );

		data.presetBeltID			= PresetBeltID.Edit;

		return new_belt;
	}

	// 使用頻度の少ない方を選択する（指定プレートでベルト作ったら、バリエーションを持たせたいので）
	static int DecideBeltPartsAtRandom_Base( List<FP_BeltData> belt_list )
	{
		int[] used_num	= new int[10];
		// Counts are indexed by stored part type, so each existing belt's type must lie in 0 to 9.
		foreach( FP_BeltData belt_data in belt_list ){ used_num[belt_data.data.baseType]++; }
		return DecideBeltPartsAtRandom( used_num );
	}

	// 使用頻度の少ない方を選択する（指定プレートでベルト作ったら、バリエーションを持たせたいので）
	static int DecideBeltPartsAtRandom_Plate( int base_type, List<FP_BeltData> belt_list )
	{
		int[] used_num	= new int[10];
		foreach( FP_BeltData belt_data in belt_list ){ used_num[belt_data.data.plateType]++; }
		return DecideBeltPartsAtRandom( used_num );
	}
	
	/// <summary>
	/// Every index sharing the lowest count is a candidate. Example: if existing belts use types 0
	/// and 1 once each, the minimum is 0 and one of types 2 to 9 is chosen at random.
	/// </summary>
	static int DecideBeltPartsAtRandom( int[] used_num )
	{
		int min_num			= used_num.Min();
		List<int> can_set	= new List<int>();
		for( int type=0; type<used_num.Length; ++type ){
			if( used_num[type] == min_num ){ can_set.Add(type); }
		}
		if( can_set.Count <= 0 ){ return 0; }	// なんかフラグミスッてたら最小インデックスを返す
		return can_set[UnityEngine.Random.Range( 0, can_set.Count )];
	}

	static Color DecideBeltColor( FP_BeltPartsKind kind, List<FP_BeltData> belt_list )
	{
		Color32[] colors	= FP_BeltData.beltColorTbl[(int)kind];

		// 使用頻度集計	
		int[] use_count		= new int[ colors.Length ];
		foreach( FP_BeltData belt_data in belt_list ){
			for( int n=0; n<colors.Length; n++ ){
				// Stored colors that match none of the table entries are not counted. The break
				// stops after the first matching entry.
				Color target		= ( kind == FP_BeltPartsKind.Base ) ? belt_data.data.baseColor : belt_data.data.plateColor;
				if( target == (Color)colors[n] ){	// ヒットしました！
					use_count[n]++;
					break;
				}
			}
		}

		// 使用頻度の少ない方を探す
		int min_num			= use_count.Min();
		List<int> can_set	= new List<int>();
		for( int n=0; n<use_count.Length; n++ ){
			if( use_count[n] == min_num ){ can_set.Add(n); }
		}

		// ランダムで設定
		int index			= 0;
		if( can_set.Count > 0 ){ index = can_set[UnityEngine.Random.Range( 0, can_set.Count )]; }

		return colors[index];
	}

	//このベルトをこの団体の代表ベルトとして見ていいかどうか。
	public int GetOrg_SingleBeltBelonging()
	{
		// Returns -1 for belts that are not single. A vacant single belt reports its creating
		// organization; a held one reports its holder's organization.
		FP_ProgressData pdata	= FP_ProgressData.current;

		if( data.playerNum != TagType.Single ){
			return -1;
		}
		WrestlerID target		= data.wrestlerID[0];
		if( target == WrestlerID.Invalid ){
			return originalOrgID;
		}
		return pdata.GetWrestlerOrgID( target );
	}

	public int GetChampionNum_BelongingSpecifiedPromoter( int org_id )//指定した団体に属してる選手の数
	{
		FP_ProgressData pdata	= FP_ProgressData.current;
		
		int org_championNum		= 0;
		// Reads holder slots 0 to 3, so data.wrestlerID needs at least four entries.
		for( int n=0; n<4; n++ ){
			WrestlerID target		= data.wrestlerID[n];
			if( target == WrestlerID.Invalid ){ continue; }
			if( pdata.GetWrestlerOrgID( target ) == org_id ){ org_championNum++; }
		}
		return org_championNum;
	}

	// メッセージテキストにおいて、六人タッグと四人タッグを差別化するためにわざと全角・半角を切り替えていますが、
	// テキスト上で半角にしなければならないので、ベルト名を引用する部分だけ半角にするようにします
	public string GetBeltName_ForMessageText()
	{
		string title_name	= data.titleName;
		// Replace matches only these exact uppercase forms and returns a new string, so names in
		// other text pass through unchanged.
		title_name	= title_name.Replace( "6-MAN", "6-man" );
		title_name	= title_name.Replace( "8-MAN", "8-man" );
		title_name	= title_name.Replace( "MIXED", "mixed" );
		title_name	= title_name.Replace( "TAG TEAM", "tag team" );
		return title_name;

	}

}
