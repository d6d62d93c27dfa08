/*
 * Holds one preset wrestler: fields from the CSV lists, the loaded stats and appearance, and names
 * in two languages.
 */
using UnityEngine;

public class PresetWrestlerData {
	public WrestlerID id;	//データベース格納ID
	public bool isSelectable; //プリセットレスラーの中で選択できるか
	public DLCEnum dlc; // DLCで追加されたレスラーならここにどのDLCか記録
	public PresetGroupID presetGroupID;	//所属団体
	public int sortingOrder;//同じ団体内でのソート順
	public int mp; // MP
	public int assign; // 所属
	public WrestlerParam param = new WrestlerParam();
	public WrestlerAppearanceData appearance = new WrestlerAppearanceData();
	/// <summary>
	/// Two entries, indexed by casting Language to int in ApplyLanguageSetting. The constructor
	/// fills both, so neither is null.
	/// </summary>
	public PreserWrestlerName[] name = new PreserWrestlerName[ 2 ];
	public string[] criticalMoveName = new string[ 2 ];

	public PresetWrestlerData(){
		for( int i = 0; i < 2; i++ ){
			name[ i ] = new PreserWrestlerName();
			criticalMoveName[ i ] = string.Empty;
		}
	}
}

public class PreserWrestlerName {
	public bool isReverseNameDispOrder; //ロングネームの日本/海外式表示切替フラグ
	public string name1;		//名前の先端
	public string name2;		//苗字
	public string nickName;		//リングネーム
	public string nameDelimiter;	//名前の区切り文字
}
