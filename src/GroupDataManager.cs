/*
 * Loads the preset group table and the FP stable table from CSV text assets on Awake, and serves
 * them as lists or by ID. Awake sets the static inst before parsing. Each row becomes a
 * PresetGroupInfo in file order, and the ID lookups rely on that order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class PresetGroupInfo{
	public PresetGroupID groupID;
	public PresetOrganizationID presetOrgID;
	public string[]	longName = new string[2];
	public string[]	shortName = new string[2];
	public WrestlerAlignmentEnum alignment;
	public DLCEnum dlc;
	public TeamLogoID teamLogoID;
}

public class GroupDataManager : MonoBehaviour {
	private const string CSVPath = "DataBase/";
	public static	GroupDataManager	inst;
	private List<PresetGroupInfo>	GroupInfoList		= new List<PresetGroupInfo>();
	private List<PresetGroupInfo>	fpGroupInfoList		= new List<PresetGroupInfo>();

	private void	Awake(){
		inst = this;
		GroupInfoList		= ParseGroupList("DataBase/GroupData");
		fpGroupInfoList		= ParseGroupList("DataBase/FP_StableData");
	}

	/// <summary>
	/// Reads the number in the first dgt characters when a space follows them: with dgt 1, "3 x"
	/// gives 3. A cell starting with "N" gives -1; an empty cell, a non-space at position dgt or an
	/// unparsable prefix gives 0.
	/// </summary>
	static int ParsePrm_Int( string s, int dgt, PresetGroupID gid, string err_msg ){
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

	private List<PresetGroupInfo> ParseGroupList( string fn ){

		float oldtime = Time.realtimeSinceStartup ;

		List<PresetGroupInfo>	gList = new List<PresetGroupInfo>();

		TextAsset textAsset = Resources.Load(fn) as TextAsset;
		StringReader sreader = new StringReader(textAsset.text);

		sreader.ReadLine();					// ヘッダ行の読み飛ばし
		while (sreader.Peek() > -1) {
			string textline = sreader.ReadLine();
			// Cells cannot hold commas, since the line is split at every comma.
			string[] textCell = textline.Split(new char[] { ',' });
			PresetGroupInfo	 gInfo = new PresetGroupInfo();
			int	idx = 0;
			// Reading stops at a row whose first cell is "end", or at the end of the text.
			if( textCell[idx].Equals("end") ){
				break;
			}
			// Columns in order: ID, one-digit DLC, long and short name for index 0, the same pair
			// for index 1, alignment, organization ID and a two-digit team logo.
			gInfo.groupID		= (PresetGroupID)int.Parse(textCell[idx++]);
			gInfo.dlc			= (DLCEnum)ParsePrm_Int( textCell[idx++], 1, gInfo.groupID, "Invalic DLC number is specified." );
			gInfo.longName[0]	= textCell[idx++];
			gInfo.shortName[0]	= textCell[idx++];
			gInfo.longName[1]	= textCell[idx++];
			gInfo.shortName[1]	= textCell[idx++];
			gInfo.alignment		= (WrestlerAlignmentEnum)int.Parse( textCell[idx++] );
			gInfo.presetOrgID	= (PresetOrganizationID)int.Parse( textCell[idx++] );
			gInfo.teamLogoID	= (TeamLogoID)ParsePrm_Int( textCell[idx++], 2, gInfo.groupID, "Invalid team logo is specified." );

			gList.Add(gInfo);
		}

		Resources.UnloadAsset(textAsset);
		return gList;
	}

	public  List<PresetGroupInfo>	GetPresetGroupList(){
		return GroupInfoList;
	}
	public  PresetGroupInfo	GetPresetGroupInfo( PresetGroupID group_id ){
		// Positional lookup, correct only while GroupData lists IDs from 0 upward without gaps.
		return GroupInfoList[ (int)group_id ];
	}
	//============================================================================================
	//
	// FPデータ用
	//
	//============================================================================================
	public  List<PresetGroupInfo>	GetPresetGroupList_FP(){
		return fpGroupInfoList;
	}
	public  PresetGroupInfo	GetPresetGroupInfo_FP( int group_id ){
		// FP stable IDs run on from the first row of FP_StableData, so that ID is subtracted to get
		// the list position.
		return fpGroupInfoList[ group_id - (int)fpGroupInfoList[0].groupID ];
	}
}
