/*
 * Loads the preset organization table and the FP promoter table from CSV text assets on Awake, and
 * serves them as lists or by ID. Both files share the same leading columns; the promoter file adds
 * four more, and the firePromoter flag tells the parser to read them. Awake sets the static inst,
 * so lookups through it work only after that.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class PresetOrganizationInfo{
	public PresetOrganizationID orgID;			// DB上の管理ID
	public string[]				longName = new string[2];
	public string[]				shortName = new string[2];
	public int					dispOrder;
	public DLCEnum				dlc;
	public int					mp;
	public FP_Country			country;
	public FP_MatchStyle		style;
	public int					orgScale;
}

public class OrganizationDataManager : MonoBehaviour {
	private const string CSVPath = "DataBase/";
	public static	OrganizationDataManager	inst;
	private List<PresetOrganizationInfo>	OrganizationInfoList		= new List<PresetOrganizationInfo>();
	private List<PresetOrganizationInfo>	fpOrganizationInfoList		= new List<PresetOrganizationInfo>();

	private void	Awake(){
		inst = this;
		OrganizationInfoList	= ParseOrgList( "DataBase/OrganizationData" , false );
		fpOrganizationInfoList	= ParseOrgList( "DataBase/FP_PromoterData", true );
	}

	/// <summary>
	/// A cell starting with "N" gives -1. When a space follows the first dgt characters, their
	/// number is returned (dgt 1: "2 x" gives 2). An empty or otherwise malformed cell gives 0.
	/// </summary>
	static int ParsePrm_Int( string s, int dgt, PresetOrganizationID oid, string err_msg ){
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

	private List<PresetOrganizationInfo>	ParseOrgList( string fn, bool firePromoter ){

		float oldtime = Time.realtimeSinceStartup ;

		List<PresetOrganizationInfo>	orgList = new List<PresetOrganizationInfo>();

		TextAsset textAsset = Resources.Load(fn) as TextAsset;
		StringReader sreader = new StringReader(textAsset.text);

		sreader.ReadLine();					// ヘッダ行の読み飛ばし
		while (sreader.Peek() > -1) {
			string textline = sreader.ReadLine();
			string[] textCell = textline.Split(new char[] { ',' });
			PresetOrganizationInfo	 orgInfo = new PresetOrganizationInfo();
			int	idx = 0;
			// Rows are read until one starts with "end" or the text runs out.
			if( textCell[idx].Equals("end") ){
				break;
			}
			orgInfo.orgID		= (PresetOrganizationID)int.Parse(textCell[idx++]);
			orgInfo.dlc			= (DLCEnum)ParsePrm_Int( textCell[idx++], 1, orgInfo.orgID, "Invalic DLC number is specified." );
			orgInfo.longName[0]	= textCell[idx++];
			orgInfo.shortName[0]= textCell[idx++];
			orgInfo.longName[1]	= textCell[idx++];
			orgInfo.shortName[1]= textCell[idx++];
			// dispOrder must be a plain integer, since int.Parse throws on anything else.
			orgInfo.dispOrder	= int.Parse(textCell[idx++]);
			// Non-promoter rows keep these defaults: mp and orgScale are 0, and country and style
			// get their Num members.
			orgInfo.mp			= 0;
			orgInfo.country		= FP_Country.Num;
			orgInfo.style		= FP_MatchStyle.Num;
			orgInfo.orgScale	= 0;
			// Promoter rows carry mp, country, style and scale, in that order, after the display
			// order column.
			if( firePromoter ){
				orgInfo.mp			= int.Parse(textCell[idx++]);
				orgInfo.country		= (FP_Country)int.Parse(textCell[idx++]);
				orgInfo.style		= (FP_MatchStyle)int.Parse(textCell[idx++]);
				orgInfo.orgScale	= int.Parse(textCell[idx++]);
			}
			orgList.Add(orgInfo);
		}

		float delta = Time.realtimeSinceStartup - oldtime;

		Resources.UnloadAsset(textAsset);
		return orgList;
	}

	public  List<PresetOrganizationInfo>	GetPresetOrganizationList(){
		return OrganizationInfoList;
	}
	public  PresetOrganizationInfo	GetPresetOrganizationInfo( PresetOrganizationID org_id ){
		// Positional lookup, correct only while OrganizationData lists IDs from 0 upward without
		// gaps.
		return OrganizationInfoList[ (int)org_id ];
	}
	//============================================================================================
	//
	// FPデータ用
	//
	//============================================================================================
	public  List<PresetOrganizationInfo>	GetPresetOrganizationList_FP(){
		return fpOrganizationInfoList;
	}
	public  PresetOrganizationInfo	GetPresetOrganizationInfo_FP( int org_id ){
		// Unlike the FP group lookup, no base ID is subtracted, so org_id is a zero-based row
		// position in FP_PromoterData.
		return fpOrganizationInfoList[ org_id ];
	}

}
