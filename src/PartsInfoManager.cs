/*
 * Builds the costume parts catalog and the parts filter list on Awake. The catalog comes from the
 * PartsInfoList CSV, which is split into #-tagged sections per body part; the filter list comes
 * from PartsFilterList. Catalog entries go into one list per PartsTexEnum value, and each
 * base-variant texture ID is also indexed for direct lookup. Texture ID strings carry meaning by
 * position: the first character marks a base part, characters 2–3 give the body part and character
 * 10 the base type. The helpers read these positions to build Resources paths and load textures.
 * Queries filter the per-part lists by base flag or by which base-type slot is filled.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CostumePartsInfo{
	/// <summary>
	/// Number of filter groups per CSV row; each fills one entry of filter.
	/// </summary>
	public const int FilterNum = 5;
	public bool		isBase;
	public string[]	name = new string[2];
	public int[]	filter = new int[ FilterNum ];
	/// <summary>
	/// One texture ID per base type, indexed by PartsBaseTexEnum value; null where the CSV cell was
	/// empty or "0".
	/// </summary>
	public string[]	eachBaseTexID = new string[7];
	/// <summary>
	/// Up to nine IDs in CSV order; the first null ends the list for GetForceDispTexNum.
	/// </summary>
	public string[]	forcedDispTexID = new string[9];
	public int		previewCellIdx;
	/// <summary>
	/// DLC flags read from the CSV. The checks below look at the PiledrivingOnly slot and at the
	/// range from TakayamaAssets up to PiledrivingOnly.
	/// </summary>
	public bool[]	dlc = new bool[6];

	/// <summary>
	/// Counts the leading non-null forced IDs, stopping at the first null: with entries a, b, null,
	/// c the result is 2, and c is not counted.
	/// </summary>
	public int GetForceDispTexNum(){
		int idx = 0;
		for( ; idx<9; idx++ ){
			if( this.forcedDispTexID[idx] == null ){
				break;
			}
		}
		return idx;
	}
	/// <summary>
	/// A part is usable when it is flagged PiledrivingOnly. Otherwise it is usable only if one of
	/// its flags from TakayamaAssets up to PiledrivingOnly names a DLC that SaveData.inst reports
	/// as installed.
	/// </summary>
	public bool	CheckValidationDLCParts(){
		if( dlc[(int)DLCEnum.PiledrivingOnly] ){
			return true;
		}
		for( DLCEnum enm = DLCEnum.TakayamaAssets; enm<DLCEnum.PiledrivingOnly; enm++ ){
			if( dlc[(int)enm] && SaveData.inst.IsDLCInstalled( enm, true ) ){
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Marks a part as DLC content when it is not PiledrivingOnly and has at least one flag in that
	/// range; a part with no flags at all is not DLC.
	/// </summary>
	public bool	IsDLCParts(){
		if( dlc[(int)DLCEnum.PiledrivingOnly] ){
			return false;
		}
		for( DLCEnum enm = DLCEnum.TakayamaAssets; enm<DLCEnum.PiledrivingOnly; enm++ ){
			if( dlc[(int)enm] ){
				return true;
			}
		}
		return false;
	}
}

public class PartsFilterData{
	/// <summary>
	/// Matched by GetPartsFilterData, which searches the list rather than indexing it, so IDs need
	/// not be consecutive.
	/// </summary>
	public int		filterID;
	public string[]	name = new string[2];
	public int 		categoryGroup;
};

public class PartsInfoManager : MonoBehaviour {
	private const string PartsTexCSVPath = "DataBase/";
	/// <summary>
	/// Folder per body part, indexed by PartsTexEnum value, so its order must follow that enum.
	/// </summary>
	static string[] PartsFileFolderName = new string[]{
		"P0_FACE",
		"P1_CHEST",
		"P2_BODY",
		"P3_UARM",
		"P4_FARM",
		"P5_SHIN",
		"P6_THIGH",
		"P7_HAND",
		"P8_FOOT",
	};
	private const string HighlightTexPostFix = "_h";

	/// <summary>
	/// Keyed by the single character at position 10 of a texture ID; read by GetBaseTexType.
	/// </summary>
	static Dictionary<string,PartsBaseTexEnum> BaseTypeTbl = new Dictionary<string,PartsBaseTexEnum>(){
		{ "s", PartsBaseTexEnum.Male_S },
		{ "m", PartsBaseTexEnum.Male_M },
		{ "l", PartsBaseTexEnum.Male_L },
		{ "d", PartsBaseTexEnum.Male_Fat },
		{ "f", PartsBaseTexEnum.Female },
		{ "b", PartsBaseTexEnum.Muscular },
		{ "k", PartsBaseTexEnum.Bear },
	};
	/// <summary>
	/// Keyed by the two characters at positions 2–3 of a texture ID; read by GetPartsTexKind.
	/// </summary>
	static	Dictionary<string, PartsTexEnum> PartsTexTypeTbl = new Dictionary<string, PartsTexEnum>(){
		{ "fc", PartsTexEnum.Face },
		{ "ch", PartsTexEnum.Chest },
		{ "bo", PartsTexEnum.Body },
		{ "ua", PartsTexEnum.UpperArm },
		{ "fa", PartsTexEnum.ForeArm },
		{ "sh", PartsTexEnum.Shin },
		{ "th", PartsTexEnum.Thigh },
		{ "ha", PartsTexEnum.Hand },
		{ "fo", PartsTexEnum.Foot },
	};

	/// <summary>
	/// One list per PartsTexEnum value, in CSV row order. GetPartsInfoList_HasSpecificBaseType
	/// returns positions in these lists.
	/// </summary>
	private List<CostumePartsInfo>[]			PartsInfoList;

	public	List<PartsFilterData>	filterList = new List<PartsFilterData>();

	public const int ForceTexNum = 9;
	public static	PartsInfoManager	inst;

	/// <summary>
	/// Per body part, maps each base-variant texture ID to its entry. Forced IDs are not indexed,
	/// and a repeated ID keeps its first entry.
	/// </summary>
	private Dictionary<string, CostumePartsInfo>[]	texIDToPartsInfo;


	//--------------------------------------------------------------------
	//
	//	インスタンス取得
	//
	//--------------------------------------------------------------------
	public static PartsInfoManager	GetInst(){
		return inst;
	}
	//--------------------------------------------------------------------
	//
	// 起動初期化
	//
	//--------------------------------------------------------------------
	private void Awake(){
		inst = this;
		// The per-part containers must exist before the loaders run, since LoadPartsInfoList adds
		// into them by index.
		PartsInfoList = new List<CostumePartsInfo>[(int)PartsTexEnum.Num];
		for( int i = 0; i< (int)PartsTexEnum.Num; i++ ){
			PartsInfoList[ i ] = new List<CostumePartsInfo>();
		}
		texIDToPartsInfo = new Dictionary<string, CostumePartsInfo>[(int)PartsTexEnum.Num];
		for( int i = 0; i< (int)PartsTexEnum.Num; i++ ){
			texIDToPartsInfo[ i ] = new Dictionary<string, CostumePartsInfo>();
		}
		LoadPartsInfoList();
		LoadPartsFilterList();
	}

	//--------------------------------------------------------------------
	//
	// 起動初期化
	//
	//--------------------------------------------------------------------
	private void Start() {
	}

	//--------------------------------------------------------------------
	//
	//	タグから部位テクスチャをタイプ取得
	//
	//--------------------------------------------------------------------
	private PartsTexEnum GetPartsTexKindFromTag( string tag ){
		// Listed in PartsTexEnum order, so a match at position i is returned as (PartsTexEnum)i:
		// "#chest" gives (PartsTexEnum)1, and an unlisted tag gives Unknown.
		string[]	tagTable = new string[]{"face", "chest", "body", "uarm", "farm", "shin", "thigh", "hand", "foot"};
		tag = tag.Substring(1);		// 先頭の#を消す
		for( int i = 0; i< (int)PartsTexEnum.Num; i++ ){
			if( tag.Equals( tagTable[i] ) ){
				return (PartsTexEnum)i;
			}
		}
		return PartsTexEnum.Unknown;
	}

	//--------------------------------------------------------------------
	//
	//	パーツテクスチャ指定文字列が有効かどうかチェック
	//
	//--------------------------------------------------------------------
	private bool	IsTexIDSpecified( string t ){
		// An empty cell and the literal "0" both mean no texture. Parse_TexID turns either into
		// null, so later code only tests for null or empty.
		if( string.IsNullOrEmpty( t ) ){
			return false;
		}
		if( t.Equals("0") ){
			return false;
		}
		return true;
	}
	private string	Parse_TexID( string t ){
		if( !IsTexIDSpecified(t) ){
			return null;
		}
		return t;
	}
	private bool	Parse_DLCInfo( string t ){
		// Only the exact text "0" clears a flag; an empty cell or any other text sets it.
		if( t.Equals("0") ){
			return false;
		}
		return true;
	}
	//--------------------------------------------------------------------
	//
	// パーツ情報の読みこみ
	//
	//--------------------------------------------------------------------
	private void LoadPartsInfoList(){
		
		float oldtime = Time.realtimeSinceStartup ;

		TextAsset textAsset = Resources.Load("DataBase/PartsInfoList") as TextAsset;
		StringReader sreader = new StringReader(textAsset.text);

		PartsTexEnum	partstexkind = PartsTexEnum.Unknown;
		// The loop has no end-of-text check, so the file must close with a "#end" line.
		while (true) {
			string textline = sreader.ReadLine();
			string[] textCell = textline.Split(new char[] { ',' });
			if( textCell[0].Substring(0,1).Equals("#") ){					// #タグはセクションの区切りとみなす
				if( string.Equals( textCell[0], "#end" ) ){
					break;
				}
				// A tag that is not a body part leaves the current section unchanged, but the
				// header line after it is still skipped.
				PartsTexEnum	tmpPartsTexEnum = GetPartsTexKindFromTag(textCell[0]);
				if( tmpPartsTexEnum != PartsTexEnum.Unknown ){	// 指定文字列が部位テクスチャのときだけ切り替える
					partstexkind = tmpPartsTexEnum;
				}
				sreader.ReadLine();					// ヘッダ行の読み飛ばし
				continue;
			}
			if( partstexkind == PartsTexEnum.Unknown ){				// 先頭セクションが部位タグじゃなかったら終了
				return;
			}
			CostumePartsInfo info = new CostumePartsInfo();
			int idx = 0;
			// Cell 0 is not read; the names start at cell 1.
			idx++;
			info.name[0]	= textCell[idx++];						// 日本語のパーツ名称
			info.name[1]	= textCell[idx++];						// 英語のパーツ名称
			// Each of the five filter groups takes three cells: a numeric filter value, then two
			// name cells that are skipped. The filters therefore span cells 3–17.
			for( int i = 0; i<CostumePartsInfo.FilterNum; i++ ){
				info.filter[i] = int.Parse( textCell[idx++] );
				idx ++;		// Nameテキストスキップ
				idx ++;		// Nameテキストスキップ
			}
			idx ++;			// Nameテキストスキップ
			// Only a cell holding exactly "*" marks a base part; otherwise isBase stays false.
			if( textCell[idx++].Equals("*") ){						// ベースパーツの場合
				info.isBase = true;
			}
			// テクスチャのバリエーションをタイプ別にセット
			info.eachBaseTexID[0]	= Parse_TexID( textCell[idx++] );
			info.eachBaseTexID[1]	= Parse_TexID( textCell[idx++] );
			info.eachBaseTexID[2]	= Parse_TexID( textCell[idx++] );
			info.eachBaseTexID[3]	= Parse_TexID( textCell[idx++] );
			info.eachBaseTexID[4]	= Parse_TexID( textCell[idx++] );
			info.eachBaseTexID[5]	= Parse_TexID( textCell[idx++] );
			info.eachBaseTexID[6]	= Parse_TexID( textCell[idx++] );

			// 強制指定のテクスチャリストを取得
			for( int i = 0; i<ForceTexNum; i++ ){
				info.forcedDispTexID[i] = Parse_TexID( textCell[idx++] );
			}
			// プレビューで表示するベースセット
			info.previewCellIdx = int.Parse( textCell[idx++] );
			// DLCフラグ
			info.dlc[(int)DLCEnum.PiledrivingOnly] = Parse_DLCInfo( textCell[idx++] );		// パイルドライビングＦセット
			// The five DLC columns that follow fill dlc[0..4], below PiledrivingOnly (dlc[5]).
			for( int i = 0; i<5; i++ ){
				info.dlc[i] = Parse_DLCInfo( textCell[idx++] );				// 各DLCセット
			}
			// DLCはどれか入ってないとケシゴムです
			bool	isEnableDLC = false;
			for( int i = 0; i<=(int)DLCEnum.PiledrivingOnly; i++ ){
				if( info.dlc[ i ] ){
					isEnableDLC = true;
				}
			}
			// A row with no DLC flag is only logged. It is still added below, and
			// CheckValidationDLCParts treats it as not usable.
			if( !isEnableDLC ){
				Debug.LogError("DLCが指定されていません "+info.name[0] );
			}

			PartsInfoList[ (int)partstexkind ].Add(info);

			// テクスチャＩＤから情報を引けるテーブルも作っとく
			for( int i = 0; i<7; i++ ){
				// Only base-type slots are indexed, and ContainsKey keeps the first entry when two
				// rows share an ID, so later duplicates are reachable only through the list.
				if( info.eachBaseTexID[ i ] != null && !texIDToPartsInfo[ (int)partstexkind ].ContainsKey( info.eachBaseTexID[i] ) ){
					texIDToPartsInfo[ (int)partstexkind ].Add( info.eachBaseTexID[i], info );
				}
			}
		}

		// ----------------------------------------------

		float delta = Time.realtimeSinceStartup - oldtime;

		Resources.UnloadAsset(textAsset);
	}

	//--------------------------------------------------------------------
	//
	// パーツフィルター情報の読みこみ
	//
	//--------------------------------------------------------------------
	private void LoadPartsFilterList(){
		
		float oldtime = Time.realtimeSinceStartup ;

		TextAsset textAsset = Resources.Load("DataBase/PartsFilterList") as TextAsset;
		StringReader sreader = new StringReader(textAsset.text);

		// Two header lines come before the data. The list must end with a "#end" row, since there
		// is no end-of-text check.
		sreader.ReadLine();	// ヘッダ行スキップ
		sreader.ReadLine();	// ヘッダ行スキップ
		while (true) {
			string textline = sreader.ReadLine();
			string[] textCell = textline.Split(new char[] { ',' });
			if( string.Equals( textCell[0], "#end" ) ){
				break;
			}

			int idx = 0;
			PartsFilterData	filterData = new PartsFilterData();
			// Columns in order: filter ID, two names, one skipped cell, then the category group.
			filterData.filterID	= int.Parse( textCell[idx++] );
			filterData.name[0]	= textCell[idx];idx++;
			filterData.name[1]	= textCell[idx];idx++;
			idx ++;			// Nameテキストスキップ
			filterData.categoryGroup = int.Parse( textCell[idx++] );
			filterList.Add( filterData );
		}

		// ----------------------------------------------

		float delta = Time.realtimeSinceStartup - oldtime;

		Resources.UnloadAsset(textAsset);
	}

	//--------------------------------------------------------------------
	//
	//	パーツテクスチャID指定文字列から、
	//	その部位テクスチャの種類（顔、胸等）を抽出
	//
	//--------------------------------------------------------------------
	public static PartsTexEnum GetPartsTexKind( string tid ){
		// Characters 2–3 select the body part, so an ID with "ch" there gives Chest. A code
		// missing from PartsTexTypeTbl makes the lookup throw, which is caught and turned into
		// Unknown.
		string ptexp	= tid.Substring(2,2);
		PartsTexEnum kindEnm;
		try{
			kindEnm	= PartsTexTypeTbl[ ptexp ];
		}catch{
			return PartsTexEnum.Unknown;
		}
		return kindEnm;
	}

	//--------------------------------------------------------------------
	//
	//	部位テクスチャID指定文字列からベーステクスチャの種類を抽出
	//
	//--------------------------------------------------------------------
	public PartsBaseTexEnum GetBaseTexType( string tid ){
		if( string.IsNullOrEmpty( tid ) ){
			return PartsBaseTexEnum.Unknown;
		}
		// Character 10 selects the base type through BaseTypeTbl: "f" gives Female, and an
		// unlisted character gives Unknown.
		string btyptxt	= tid.Substring(10,1);
		PartsBaseTexEnum btypeEnm;
		try{
			btypeEnm = BaseTypeTbl[ btyptxt ];
		}catch{
			return PartsBaseTexEnum.Unknown;
		}
		return btypeEnm;
	}

	// ベースパーツかどうか
	public static	bool	IsBase( string tid ){
		// Only a lowercase "b" as the first character counts as a base part ID.
		string bbtxt	= tid.Substring(0,1);
		if( bbtxt.Equals( "b" ) ){
			return true;
		}
		return false;
	}

	// パーツテクスチャファイル名の取得（ResouceFromの相対パスを返す）
	public string GetPartsFileName( string tid ){
		PartsTexEnum	partsKind = GetPartsTexKind( tid );
		if( partsKind == PartsTexEnum.Unknown ){
			return null;
		}
		// For an ID whose body part indexes the "P1_CHEST" entry, the path is "PartsTex/P1_CHEST/"
		// plus the whole ID, with no extension, as Resources.Load expects.
		string fname = "PartsTex/" + PartsFileFolderName[(int)partsKind] + "/" + tid;
		return fname;
	}
	// パーツテクスチャのハイライトファイル名の取得（ResouceFromの相対パスを返す）
	public string GetHighlightPartsFileName( string tid ){
		string fn = GetPartsFileName( tid );
		if( fn == null ){
			return null;
		}
		// The highlight texture sits beside the normal one, with "_h" appended to its name.
		return fn + HighlightTexPostFix;
	}

	// パーツ用テクスチャのロード
	public Texture2D LoadPartsTex( string tid ){
		string fn = GetPartsFileName( tid );
		if( fn == null ){
			return null;
		}
		// Resources.Load gives null when no asset exists at the path or the asset is not a
		// Texture2D, so callers get null for an unknown ID and for a missing file alike.
		Texture2D	tex = Resources.Load( fn ) as Texture2D;
		if( tex == null ){
			return null;
		}
		return tex;
	}
	// パーツ用テクスチャの非同期ロード
	public ResourceRequest LoadPartsTex_Async( string tid ){
		string fn = GetPartsFileName( tid );
		if( fn == null ){
			return null;
		}
		// Returns the request without waiting; its asset holds the texture once isDone is true.
		// Null is returned instead of a request when the ID's body part is unknown.
		return Resources.LoadAsync<Texture2D> (fn );
	}
	// ハイライトテクスチャのロード
	public Texture2D LoadHighlightPartsTex( string tid ){
		string fn = GetHighlightPartsFileName( tid );
		if( fn == null ){
			return null;
		}
		Texture2D	tex = Resources.Load( fn ) as Texture2D;
		if( tex == null ){
			return null;
		}
		return tex;
	}

	// ハイライトテクスチャの非同期ロード
	public ResourceRequest LoadHighlightPartsTex_Async( string tid ){
		string fn = GetHighlightPartsFileName( tid );
		if( fn == null ){
			return null;
		}
		// Same path rule as LoadHighlightPartsTex; null means the body part code was not
		// recognised.
		return Resources.LoadAsync<Texture2D> (fn );
	}

	// テクスチャＩＤからパーツ情報を取得
	public CostumePartsInfo GetCostumePartsInfo( PartsTexEnum parts, string tid ){
		if( tid == null ){
			return null;
		}
		// Only IDs registered from base-type slots are found; any other non-null ID makes the
		// dictionary indexer throw KeyNotFoundException rather than return null.
		return texIDToPartsInfo[ (int)parts ][ tid ];
	}


	// ベースセットだけおくれ
	public List<CostumePartsInfo> GetCostumePartsInfo_Base( PartsTexEnum parts ){
		// Builds a new list on each call and keeps CSV order.
		List<CostumePartsInfo>	baseList = new List<CostumePartsInfo>();
		foreach( CostumePartsInfo info in PartsInfoList[(int)parts] ){
			if( info.isBase ){
				baseList.Add( info );
			}
		}
		return baseList;
	}
	// ベース以外おくれ
	public List<CostumePartsInfo> GetCostumePartsInfo_ExceptBase( PartsTexEnum parts ){
		List<CostumePartsInfo>	exceptBaseList = new List<CostumePartsInfo>();
		foreach( CostumePartsInfo info in PartsInfoList[(int)parts] ){
			if( !info.isBase ){
				exceptBaseList.Add( info );
			}
		}
		return exceptBaseList;
	}
	// ベースセットのテクスチャＩＤのだけおくれ（非同期ロード設定用）
	public List<string> GetTexList_Base( PartsTexEnum parts ){
		// Flattens every filled slot of every base entry, entry by entry and then slot by slot.
		List<string>	baseList = new List<string>();
		foreach( CostumePartsInfo info in PartsInfoList[(int)parts] ){
			if( !info.isBase ){
				continue;
			}
			for( int i = 0;i < 7; i++ ){
				string tid = info.eachBaseTexID[i];
				if( string.IsNullOrEmpty( tid ) ){
					continue;
				}
				baseList.Add( tid );
			}
		}
		return baseList;
	}
	// 指定ベースタイプのテクスチャＩＤだけおくれ（非同期ロード設定用）
	public List<string> GetTexList_OfSpecificBaseType( PartsTexEnum parts, PartsBaseTexEnum type ){
		// Takes one ID per non-base entry, from the slot of the given base type; entries with that
		// slot empty are left out.
		List<string>	baseList = new List<string>();
		foreach( CostumePartsInfo info in PartsInfoList[(int)parts] ){
			if( info.isBase ){						// ベースセットは飛ばす
				continue;
			}
			string tid = info.eachBaseTexID[ (int)type ];
			if( string.IsNullOrEmpty( tid ) ){
				continue;
			}
			baseList.Add( tid );
		}
		return baseList;
	}
	// 指定ベースタイプに対応したリストをおくれ
	public List<int> GetPartsInfoList_HasSpecificBaseType( PartsTexEnum parts, PartsBaseTexEnum type ){
		// Returns positions in the body part's full list, base entries included: if only entries 0
		// and 2 have the slot filled, the result is [0, 2].
		List<int>	baseList = new List<int>();
		int idx = 0;
		foreach( CostumePartsInfo info in PartsInfoList[(int)parts] ){
			if( !string.IsNullOrEmpty( info.eachBaseTexID[ (int)type ] ) ){
				baseList.Add( idx );
			}
			idx++;
		}
		return baseList;
	}
	// ベース部位リストの名前だけくれ
	public List<string> GetBasePartsNameList( PartsTexEnum parts ){
		// Names come out in the language set in SaveData.inst.optionSettings, whose value indexes
		// name.
		List<string>	plist = new List<string>();
		foreach( CostumePartsInfo info in PartsInfoList[(int)parts] ){
			if( info.isBase ){
				plist.Add( info.name[ (int)SaveData.inst.optionSettings.language ] );
			}
		}
		return plist;
	}
	// 指定ベースタイプに対応したパーツリストの名前だけくれ
	public List<string> GetPartsNameList( PartsTexEnum parts, PartsBaseTexEnum type ){
		// Skips the same entries as GetTexList_OfSpecificBaseType, so position i in this list
		// names the ID at position i of that one.
		List<string>	plist = new List<string>();
		foreach( CostumePartsInfo info in PartsInfoList[(int)parts] ){
			if( info.isBase ){
				continue;
			}
			string tid = info.eachBaseTexID[ (int)type ];
			if( !string.IsNullOrEmpty( tid ) ){
				plist.Add( info.name[ (int)SaveData.inst.optionSettings.language ] );
			}
		}
		return plist;

	}
	// 指定ベースタイプと指定の部位に対して、引数区テクスチャＩＤの次の値をおくれ
	public string GetNextTexID( PartsTexEnum parts, PartsBaseTexEnum base_type, string tid ){
		// Searches the entries that have the base_type slot, matching tid against any of their
		// slots, and returns the base_type slot of the next such entry. With positions [0, 2, 5]
		// and tid found in entry 2, entry 5's ID is returned.
		List<int>	list = GetPartsInfoList_HasSpecificBaseType( parts, base_type );
		CostumePartsInfo	info = null;
		int	idx = 0;
		for( idx = 0; idx< list.Count; idx++ ){
			CostumePartsInfo	tmpInfo = PartsInfoList[(int)parts][ list[idx] ];

			for( int b_idx = 0; b_idx<7; b_idx++ ){
				string tmpTexID = tmpInfo.eachBaseTexID[ b_idx ];
				if( string.IsNullOrEmpty( tmpTexID ) ){
					continue;
				}
				if( tmpTexID.Equals( tid ) ){
					info = tmpInfo;
					break;
				}
			}
			if( info != null ){
				break;
			}
		}
		// A tid that is not found, or that belongs to the last entry, gives null; the search does
		// not wrap to the first entry.
		if( info != null ){
			idx ++;
			if( idx< list.Count ){
				CostumePartsInfo	tmpInfo = PartsInfoList[(int)parts][ list[idx] ];
				return tmpInfo.eachBaseTexID[ (int)base_type ];
			}
		}
		return null;
	}

	//--------------------------------------------------------------------
	//
	// フィルターデータを取得くれ
	//
	//--------------------------------------------------------------------
	public PartsFilterData GetPartsFilterData( int fid ){
		// Linear search by filterID; the first match wins, and an unknown ID gives null.
		foreach( PartsFilterData fdata in filterList ){
			if( fdata.filterID == fid ){
				return fdata;
			}
		}
		return null;
	}
	public int GetFilterNum(){
		return filterList.Count;
	}
}
