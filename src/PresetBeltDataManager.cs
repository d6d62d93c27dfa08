/*
 * Loads preset belt definitions from the BeltData CSV into presetBeltList on Awake and looks them
 * up by belt ID. Awake sets inst before parsing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class PresetBeltData{
	public PresetBeltID		beltID;		// DB上の管理ID
	public DLCEnum			dlc;
	public WeightClassEnum	weightClass;
	public TagType			tagType;
	public MatchType		matchType;
	public string[]			name = new string[2];
}

public class PresetBeltDataManager : MonoBehaviour {
	private const string CSVPath = "DataBase/";
	public static	PresetBeltDataManager	inst;
	public	List<PresetBeltData>			presetBeltList = new List<PresetBeltData>();

	private void	Awake(){
		inst = this;
		ParsePresetBeltList();
	}

	public PresetBeltData GetPresetBeltData( PresetBeltID belt_id ){
		// Searches rather than indexes, so IDs need not match row positions; returns the first
		// match, or null.
		foreach( PresetBeltData bdata in presetBeltList ){
			if( bdata.beltID == belt_id ){
				return bdata;
			}
		}
		return null;
	}

	/// <summary>
	/// A cell starting with "N" gives -1. When a space follows the first dgt characters, their
	/// number is returned. An empty or malformed cell gives 0.
	/// </summary>
	static int ParsePrm_Int( string s, int dgt, PresetBeltID belt_id, string err_msg ){
		if( string.IsNullOrEmpty( s )){
			return 0;
		}
		if( s.Substring(0,1).Equals("N") ){
			return -1;
		}
		if( !s.Substring(dgt,1).Equals(" ") ){
			return 0;
		}
		int prm = 0;
		try{
			prm = int.Parse( s.Substring(0,dgt) );
		}catch{
			return 0;
		}
		return prm;
	}

	private void	ParsePresetBeltList(){

		float oldtime = Time.realtimeSinceStartup ;

		TextAsset textAsset = Resources.Load("DataBase/BeltData") as TextAsset;
		StringReader sreader = new StringReader(textAsset.text);

		sreader.ReadLine();					// ヘッダ行の読み飛ばし
		// The file must end with a row whose first cell is "end", since the loop has no
		// end-of-text check.
		while (true) {
			string textline = sreader.ReadLine();
			string[] textCell = textline.Split(new char[] { ',' });
			int idx = 0;
			if( string.Equals( textCell[idx], "end" ) ){
				break;
			}
			PresetBeltData	bdata = new PresetBeltData();
			bdata.beltID		= (PresetBeltID)int.Parse( textCell[idx] );idx++;
			// This default keeps an empty DLC cell as DLCEnum.Invalid, where ParsePrm_Int alone
			// would return 0 for it.
			bdata.dlc			= DLCEnum.Invalid;
			if( !string.IsNullOrEmpty( textCell[idx] ) ){
				bdata.dlc			= (DLCEnum)ParsePrm_Int( textCell[idx], 1, bdata.beltID, "************************* Invalid DLC number is specified." );
			}
			idx++;
			bdata.name[0]		= textCell[idx];idx++;
			bdata.name[1]		= textCell[idx];idx++;
			// Tag type, weight class and match type are each one digit followed by a space; a cell
			// starting with "N" stores -1 cast to the enum.
			bdata.tagType		= (TagType)ParsePrm_Int( textCell[idx], 1, bdata.beltID, "************************* Invalid tag type is specified." );idx++;
			bdata.weightClass	= (WeightClassEnum)ParsePrm_Int( textCell[idx], 1, bdata.beltID, "************************* Invalid weight class is specified." );idx++;
			bdata.matchType		= (MatchType)ParsePrm_Int( textCell[idx], 1, bdata.beltID, "************************* Invalid match type is specified." );idx++;

			presetBeltList.Add( bdata );
		}

		float delta = Time.realtimeSinceStartup - oldtime;

		Resources.UnloadAsset(textAsset);
	}
}
