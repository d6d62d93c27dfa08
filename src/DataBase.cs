//------------------------------------------------------------------------------
//	File Name		:	ゲーム全体に関わるデータの構造体定義
//------------------------------------------------------------------------------
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain profile record filled by DataBase.GetWrestlerProfile. Here country holds the localized
/// country name, not an ID.
/// </summary>
public class WRS_PROF
{
	public string country;
	public int height;
	public int weight;
	public int year;
	public int month;
	public int day;
	public int groupID;
	public int organizationID;
};


/// <summary>
/// Static helpers that resolve wrestler, referee, ring and skill data by ID. They choose between
/// the story player, the preset managers and the SaveData edit lists by comparing the ID against
/// the EDIT_*_ID_MIN boundaries. They also judge whether each item is usable given which DLC is
/// installed.
/// </summary>
public class DataBase
{
	public const int WN_STGMAX = 30;
	public const int PNN_STGMAX = 12;
	public const int PNS_STGMAX = 8;
	public const int StringMax_WrestlerShortName = 8;
	public const int StringMax_WrestlerLongName = 12;
	public const int StringMax_Nickname = 20;
	public const int WCM_STGMAX	= 20;
	public const int CV_STGMAX	= 18;
	public const int REF_STGMAX = 20;

	public const int RING_STGMAX = 12;	// ギミック、材質（テクスチャ）、設定言語数


	//------------------------------------------------------------------------------
	// 必殺技名の取得
	//------------------------------------------------------------------------------
	public static string GetSkillName( SkillID skill_id )
	{
		// A name edited by the player takes priority. A null return means no edit exists, and the
		// name then falls back to the skill table in the current language.
		string editedString = SaveData.inst.GetEditedSkillName(skill_id);
		if( editedString!=null ) {
			return editedString;
		}

		SkillInfo info = SkillInfoManager.inst.GetSkillInfo(skill_id);
		if ( info==null ) {
			return string.Empty;
		}
		return info.skillName[(int)SaveData.inst.optionSettings.language];
	}

	public static string GetCriticalMoveName( WrestlerID wid )
	{
		SaveData sd = SaveData.inst;
		WrestlerParam wp = GetWrestlerParam(wid);

		// 超必殺スロットに設定された技ID
		SkillID skillID = SkillID.Empty;
		// Slots are scanned in order, and the first slot marked CriticalMove supplies the skill.
		for( int i=0; i<(int)SkillSlotEnum.Num; ++i ) {
			if( wp.skillAttr[i]==SkillSlotAttr.CriticalMove ) {
				skillID = wp.skillSlot[i];
				break;
			}
		}
		// The Empty skill has its own entry in the skill table, including a name, so that name is
		// returned instead of an empty string.
		if( skillID==SkillID.Empty ) {
			SkillInfo skillInfo = SkillInfoManager.inst.GetSkillInfo(SkillID.Empty);
			return skillInfo.skillName[(int)SaveData.inst.optionSettings.language];	// 空の技は名前を持っているので返す
		}


		// IDs below EDIT_WRESTLER_ID_MIN are preset wrestlers, which carry their own localized
		// name for the critical move.
		if( (int)wid<SaveData.EDIT_WRESTLER_ID_MIN ) {

			PresetWrestlerData presetWrestlerData = PresetWrestlerDataMan.inst.GetPresetWrestlerData(wid);

			// プリセットレスラーの場合は、プリセット技専用の名前（元技名）があるのでそれを返す
			string criticalMoveName = presetWrestlerData.criticalMoveName[(int)sd.optionSettings.language];
			// An empty preset name for the current language falls back to the skill's name.
			if( !string.IsNullOrEmpty(criticalMoveName) ) {
				return criticalMoveName;
			}
			else {
				return GetSkillName( skillID );
			}
		}
		else {
			EditWrestlerData editWrestlerData = sd.GetEditWrestlerData(wid);
			// Only an edit name equal to string.Empty falls back to the skill name; any other
			// value is returned as the critical move name.
			if( editWrestlerData.criticalMoveName==string.Empty ) {
				// 必殺技名が設定されていなかったら、技名として返す
				return GetSkillName( skillID );
			}
			else {
				// 必殺技名を返す
				return editWrestlerData.criticalMoveName;
			}
		}
	}

	//------------------------------------------------------------------------------
	// 必殺技名の取得（パラメータを指定する版、超必がないとき空スキルの時の処置）
	//------------------------------------------------------------------------------
	public static string GetCriticalMoveName( WrestlerParam wp )
	{
		// 超必殺スロットに設定された技ID
		SkillID skillID = SkillID.Empty;
		for( int i=0; i<(int)SkillSlotEnum.Num; ++i ) {
			if( wp.skillAttr[i]==SkillSlotAttr.CriticalMove ) {
				skillID = wp.skillSlot[i];
				break;
			}
		}
		if( skillID==SkillID.Empty ) {
			SkillInfo skillInfo = SkillInfoManager.inst.GetSkillInfo(SkillID.Empty);
			return skillInfo.skillName[(int)SaveData.inst.optionSettings.language];	// 空の技は名前を持っているので返す
		}
		return DataBase.GetSkillName( skillID );
	}


	//------------------------------------------------------------------------------
	// 超必殺スロットのスロットを返す
	// 見つからなかったらInvalidを返す
	//------------------------------------------------------------------------------
	public static SkillSlotEnum GetCriticalMoveSlot( WrestlerParam wp )
	{
		// Walks the slots from Stand_X up to Num and returns the first one marked CriticalMove.
		for( SkillSlotEnum slot=SkillSlotEnum.Stand_X; slot<SkillSlotEnum.Num; ++slot ) {
			if( wp.skillAttr[(int)slot]==SkillSlotAttr.CriticalMove ) {
				return slot;
			}
		}
		// ないのは改訂前のデータ
		return SkillSlotEnum.Invalid;
	}

	//------------------------------------------------------------------------------
	// レスラー外見情報の取得
	//------------------------------------------------------------------------------
	public static WrestlerAppearanceData GetAppearanceData(WrestlerID wid)
	{
		WrestlerAppearanceData ad = null;
		SaveData sd = SaveData.GetInst();

		// The story player is tested before the range checks, so it always resolves to
		// SaveData.story_data.m_pc whatever its numeric value.
		if( wid==WrestlerID.StoryPlayer ) {
			EditWrestlerData ewd = SaveData.story_data.m_pc;
			ad = ewd.appearanceData;
		}
		else if( (int)wid<SaveData.EDIT_WRESTLER_ID_MIN ) {
			{
				ad = PresetWrestlerDataMan.inst.GetPresetAppearanceData(wid);
			}
		}
		else {
			EditWrestlerData ewd = sd.GetEditWrestlerData(wid);
			ad = ewd.appearanceData;
		}
		return ad;
	}

	//------------------------------------------------------------------------------
	// コスチューム外見情報の取得
	//------------------------------------------------------------------------------
	public static CostumeData GetCostumeData(WrestlerID wid, int col)
	{
		CostumeData cd = null;
		SaveData sd = SaveData.GetInst();

		if( wid==WrestlerID.StoryPlayer ) {
			EditWrestlerData ewd = SaveData.story_data.m_pc;
			// col indexes the costume array directly and must be below COSTUME_DATA_NUM.
			cd = ewd.appearanceData.costumeData[col];
		}
		else if( (int)wid<SaveData.EDIT_WRESTLER_ID_MIN ) {
			{
				cd =PresetWrestlerDataMan.inst.GetPresetCostumeData(wid, col);
			}
		}
		else {
			EditWrestlerData ewd = sd.GetEditWrestlerData(wid);
			cd = ewd.appearanceData.costumeData[col];
		}
		return cd;
	}



	//------------------------------------------------------------------------------
	// エディットレスラーかのチェック
	//------------------------------------------------------------------------------
	public static bool IsEditWrestler( WrestlerID wid )
	{
		if( (int)wid >= SaveData.EDIT_WRESTLER_ID_MIN ) {
			return true;
		}
		return false;

	}


	//------------------------------------------------------------------------------
	// レスラーのフルネームを取得（略名の「略」を除いたもの）
	//------------------------------------------------------------------------------
	public static string GetWrestlerFullName( WrestlerID wID )
	{
		WrestlerParam wp = GetWrestlerParam(wID);
		if (wp==null) {
			return string.Empty;
		}
		return GetWrestlerFullName(wp);
	}

	// レスラーパラメータを使って名前を取得する
	public static string GetWrestlerFullName( WrestlerParam p )
	{
		// For example, name1 "A", nameDelimiter " " and name2 "B" give "A B", or "B A" when the
		// order is reversed.
		if( p.isReverseNameDispOrder ) {
			return p.name2 + p.nameDelimiter + p.name1;
		}
		return p.name1 + p.nameDelimiter + p.name2;
	}


	//------------------------------------------------------------------------------
	// レスラーの能力値を取得
	//------------------------------------------------------------------------------
	public static WrestlerParam GetWrestlerParam( WrestlerID wid )
	{
		WrestlerParam wp = null;

		// Same three-way dispatch as GetAppearanceData. An edit ID with no saved data returns null
		// here, and GetWrestlerFullName turns that into an empty string.
		if( wid==WrestlerID.StoryPlayer ) {
			EditWrestlerData ewd = SaveData.story_data.m_pc;
			wp = ewd.wrestlerParam;
		}
		else if( (int)wid<SaveData.EDIT_WRESTLER_ID_MIN ) {
			wp = PresetWrestlerDataMan.inst.GetPresetWrestlerParam(wid);
		}
		else {
			EditWrestlerData ewd = SaveData.inst.GetEditWrestlerData(wid);
			if( ewd!=null ) {
				wp = ewd.wrestlerParam;
			}
		}
		return wp;
	}


	// レスラーのプロフィールを取得
	public static WRS_PROF GetWrestlerProfile(WrestlerID wID)
	{
		WRS_PROF prof = new WRS_PROF();

		WrestlerParam wp = DataBase.GetWrestlerParam(wID);
		// GetCountryName gives an empty string when the country is not in the list.
		prof.country = CountryDataManager.inst.GetCountryName(wp.country);
		prof.height = wp.height;
		prof.weight = wp.weight;
		prof.year = wp.birthYear;
		prof.month = wp.birthMonth;
		prof.day = wp.birthDay;
		prof.groupID = wp.groupID;

		// A groupID of 0 or below is treated as having no group; a positive value indexes
		// SaveData.groupList directly.
		if (wp.groupID>0) {
			SaveData metaData = SaveData.GetInst();
			prof.organizationID = metaData.groupList[wp.groupID].organizationID;
		}
		else{
			prof.organizationID = 0;
		}
		
		return prof;
	}


	// 使用しているＤＬＣパーツを判定する
	public static bool CheckEquipDLCAssets_EditWrestler(WrestlerID wid)
	{
		// Preset wrestlers always report false here.
		if( (int)wid < SaveData.EDIT_WRESTLER_ID_MIN ) {
			return false;
		}
		EditWrestlerData edd = SaveData.inst.GetEditWrestlerData(wid);
		WrestlerParam prm = edd.wrestlerParam;
		// Checks skills, then valid costumes, then voice, then theme music, and returns true at
		// the first DLC use it finds.
		for( int slot=0; slot<(int)SkillSlotEnum.Num; ++slot ) {
			SkillID skillID = prm.skillSlot[slot];
			if( skillID==SkillID.Empty ) {
				continue;
			}
			SkillInfo skillInfo = SkillInfoManager.inst.GetSkillInfo(skillID);
			if( skillInfo==null ) {
				continue;
			}

			// DLCEnum.Invalid marks base-game content; any other value ties the skill to a DLC.
			if( skillInfo.dlcNum != DLCEnum.Invalid ) {
				return true;
			}
		}

		for( int col=0; col<SaveData.COSTUME_DATA_NUM; ++col ) {
			CostumeData cd = edd.appearanceData.costumeData[col];
			if( !cd.valid ) {
				continue;
			}
			if (cd.IsEquipDLCParts()) {
				return true;
			}
		}

		if (prm.IsEquipDLCVoice()) {
			return true;
		}

		ThemeMusicInfo themeInfo = ThemeMusicInfoManager.inst.GetThemeMusicInfo(prm.themeMusic);
		// A theme with no info entry counts as non-DLC.
		if (themeInfo != null && themeInfo.dlc != DLCEnum.Invalid) {
			return true;
		}

		return false;		
	}


	// 使用しているＤＬＣパーツを判定する
	public static bool CheckEquipDLCAssets_EditReferee(RefereeID rid)
	{
		// Preset referees report false. For edit referees only costume 0 is inspected.
		if( (int)rid < SaveData.EDIT_REFEREE_ID_MIN ) {
			return false;
		}
		 RefereeData rd =  SaveData.inst.GetEditRefereeData(rid);
		CostumeData cd = rd.appearanceData.costumeData[0];
		if (cd.IsEquipDLCParts()) {
			return true;
		}
		return false;
	}



	public static bool CheckValidation_DLCMove(WrestlerID wid)
	{
		WrestlerParam wp = GetWrestlerParam(wid);
		return CheckValidation_DLCMove(wp);
	}
	
	public static bool CheckValidation_DLCMove(WrestlerParam p)
	{
		// Every equipped skill must pass. Empty slots and skills missing from the table are
		// skipped rather than failing.
		for( int slot=0; slot<(int)SkillSlotEnum.Num; ++slot ) {
			SkillID skillID = p.skillSlot[slot];
			if( skillID==SkillID.Empty ) {
				continue;
			}
			SkillInfo skillInfo = SkillInfoManager.inst.GetSkillInfo(skillID);
			if( skillInfo==null ) {
				continue;
			}

			// 必殺技の持つDLCパーツをチェックする
			if (!CheckValidation_DLCMove(skillID)) {
				return false;
			}
		}
		return true;
	}


	public static bool CheckValidation_DLCMove(SkillID skill_id)
	{
		// Called directly, an unknown skill ID returns false. The WrestlerParam overload never
		// reaches this case, because it skips unknown skills first.
		SkillInfo skillInfo = SkillInfoManager.inst.GetSkillInfo(skill_id);
		if( skillInfo==null ) {
			return false;
		}
	
		if (skillInfo.dlcNum == DLCEnum.Invalid) {
			return true;
		}
		
		if( !SaveData.inst.IsDLCInstalled(skillInfo.dlcNum, true) ) {
			return false;
		}

		return true;
	}



	public static bool CheckEditWrestlerValidation_DLCParts(WrestlerID wid)
	{
		// IDs below 10000 return false before any save data is read.
		if ((int)wid < 10000) {
			return false;
		}
	
		EditWrestlerData edd = SaveData.inst.GetEditWrestlerData(wid);
		// Unused costume slots are skipped, and the first costume with an unusable part fails the
		// whole wrestler.
		for ( int col=0; col<SaveData.COSTUME_DATA_NUM; ++col ) {
			CostumeData cd = edd.appearanceData.costumeData[col];
			if ( !cd.valid ) {
				continue;
			}
			if ( !cd.CheckValidation_DLCParts() ) {
				return false;
			}
		}

		return true;
	}

	// プリセットレスラーのDLCチェック
	public static bool CheckValidation_DLCPresetWrestler(WrestlerID wid)
	{
		// Edit IDs return false here, so callers send only preset IDs, as
		// IsAvailableWrestler_RegardingDLC does.
		if ((int)wid >= SaveData.EDIT_WRESTLER_ID_MIN){
			return false;
		}
		
		DLCEnum dlcNo = PresetWrestlerDataMan.inst.GetDLCKind(wid);
		if( dlcNo == DLCEnum.Invalid ) {
			return true;
		}

		if ( !SaveData.inst.IsDLCInstalled( dlcNo, true) ) {
			return false;
		}

		return true;

	}

	//------------------------------------------------------------------------------
	/**
		@brief	特定のレスラーが選択可能かをDLCの有効性で判定
	*/
	//------------------------------------------------------------------------------
	public static bool IsAvailableWrestler_RegardingDLC( WrestlerID wid, bool is_edit_mode = false )
	{
		// An edit wrestler must pass both the skill check and the costume-part check; a preset
		// needs only its own DLC to be installed.
		if( (int)wid >= SaveData.EDIT_WRESTLER_ID_MIN ) {

			// 制作モードの場合は、DLCが無くても有効とする
			if( is_edit_mode ){
				// In edit mode an edit wrestler counts as available even when its DLC content is
				// missing.
				return true;
			}
			if( !CheckValidation_DLCMove(wid) ) {
				return false;
			}
			if( !CheckEditWrestlerValidation_DLCParts(wid) ) {
				return false;
			}

		}
		else {
			if( !CheckValidation_DLCPresetWrestler(wid) ) {
				return false;
			}
		}

		return true;
	}





	//------------------------------------------------------------------------------
	/**
		@brief	プリセットレフェリーのDLCチェック
	*/
	//------------------------------------------------------------------------------
	public static bool CheckValidation_DLCPresetReferee(RefereeID rid)
	{
		if ((int)rid >= SaveData.EDIT_REFEREE_ID_MIN){
			return false;
		}
		
		// A preset ID with no referee info counts as unavailable.
		PresetRefereeInfo info = RefereeDataManager.inst.GetPresetRefereeInfo(rid);
		if( info == null ) {
			return false;
		}
		
		DLCEnum dlcKind = RefereeDataManager.inst.GetDLCKind(rid);
		if( dlcKind == DLCEnum.Invalid ) {
			return true;
		}

		if ( !SaveData.inst.IsDLCInstalled( dlcKind, true) ) {
			return false;
		}

		return true;

	}


	//------------------------------------------------------------------------------
	/**
		@brief	エディットレフェリーのDLCチェック
	*/
	//------------------------------------------------------------------------------
	public static bool CheckEditRefereeValidation_DLCParts(RefereeID rid)
	{
		if ((int)rid < SaveData.EDIT_REFEREE_ID_MIN) {
			return false;
		}
		
		RefereeData edd = SaveData.inst.GetEditRefereeData(rid);
		if( edd == null ) {
			return false;
		}
		
		// Edit referees use only costume slot 0.
		CostumeData cd = edd.appearanceData.costumeData[0];
		if ( !cd.CheckValidation_DLCParts() ) {
			return false;
		}

		return true;
	}


	//------------------------------------------------------------------------------
	/**
		@brief	特定のレフェリーが選択可能かをDLCの有効性で判定
	*/
	//------------------------------------------------------------------------------
	public static bool IsAvailableReferee_RegardingDLC(RefereeID rid)
	{
		if( (int)rid >= SaveData.EDIT_REFEREE_ID_MIN ) {

			if( !CheckEditRefereeValidation_DLCParts(rid) ) {
				return false;
			}
		}
		else {
			if( !CheckValidation_DLCPresetReferee(rid) ) {
				return false;
			}
		}

		return true;
	}

	//------------------------------------------------------------------------------
	/**
		@brief	レフェリーのパラメータを取得
	*/
	//------------------------------------------------------------------------------
	public static RefereeParam GetRefereeParam( RefereeID rid )
	{
		RefereeParam rp = null;
		// Preset referee parameters come from RefereeDataManager; an edit referee with no saved
		// data returns null.
		if( (int)rid < SaveData.EDIT_REFEREE_ID_MIN ) {
			rp = RefereeDataManager.inst.GetRefereeParam(rid);
		}
		else {
			RefereeData ewd = SaveData.inst.GetEditRefereeData(rid);
			if( ewd==null ) {
				return null;
			}
			rp = ewd.Prm;
		}
		return rp;
	}


	//------------------------------------------------------------------------------
	/**
		@brief	レフェリーのエディットデータを取得
	*/
	//------------------------------------------------------------------------------
	public static RefereeData GetRefereeData( RefereeID rid )
	{
		// Preset referees get a new RefereeData assembled from Clone() of the preset parameters
		// and of the costume named for that referee. Edit referees return whatever SaveData holds.
		if( (int)rid < SaveData.EDIT_REFEREE_ID_MIN ) {
			RefereeData rd = new RefereeData();
			rd.Prm = RefereeDataManager.inst.GetPresetRefereeParam(rid).Clone();
			string fileName = RefereeDataManager.inst.GetCostumeFileName(rid);
			rd.appearanceData = PresetCostumeDataMan.inst.GetPresetRefereeData(fileName).Clone();
			return rd;
		}
		else {
			return SaveData.inst.GetEditRefereeData(rid);
		}
	}

	//------------------------------------------------------------------------------
	/**
		@brief	プリセットと制作、選択可能なレフェリーの一覧を返す
	*/
	//------------------------------------------------------------------------------
	public static List<RefereeID> GetRefereeList()
	{
		// The list holds presets first, in manager order, then edit referees in save order.
		List<RefereeID> rids = new List<RefereeID>();

		// プリセットレフェリー
		foreach( PresetRefereeInfo info in RefereeDataManager.inst.refereeList) {
			if( !CheckValidation_DLCPresetReferee( info.id )) {
				continue;
			}

			// プレイオリジナリティに未対応のデータは除く
			if( !Org_GlobalParam.isPlayOrg && info.isOnlyForFirePromoter ) {
				continue;
			}

			rids.Add(info.id);
		}

		// 制作レフェリー
		for( int subID=0; subID<SaveData.inst.editRefereeData.Count; ++subID ) {
			RefereeID rid = SaveData.inst.editRefereeData[subID].editRefereeID;

			// Edit referees go through the full availability check, which also rejects IDs with no
			// saved data.
			if( !IsAvailableReferee_RegardingDLC( rid) ) {
				continue;
			}

			rids.Add(rid); 
		}

		return rids;
	}


	//------------------------------------------------------------------------------
	/**
		@brief	所属ユニットIDの取得
	*/
	//------------------------------------------------------------------------------
	public static int GerWrestlerGroupID( WrestlerID wid )
	{
		// Edit wrestlers take the group from their parameters, while presets take it from SaveData
		// rather than from preset parameters.
		int groupID;
		if( (int)wid>=SaveData.EDIT_WRESTLER_ID_MIN ) {
			EditWrestlerData data = SaveData.inst.GetEditWrestlerData(wid);
			groupID = data.wrestlerParam.groupID;
		}
		else {
			groupID = SaveData.inst.GetPresetWrestlerGroupID(wid);
		}
		return groupID;
	}


	//------------------------------------------------------------------------------
		/**
		@brief	新スキルかどうかを判定する
	*/
	//------------------------------------------------------------------------------	
	// ストーリーで初めて使えるようになったかを返す
	public static bool IsStoryNewSkill(SkillInfo info, int now)
	{
		// A skill is new at chapter now when it is unlocked at index now but not at now-1. For
		// example, with unlockedInStoryMode {false, false, true}, now = 2 gives true and now = 1
		// gives false. A now of 0 or less, or one at or past the array length, gives false.
		if( now<=0 ) {
			return false;
		}
		int chaptmax = info.unlockedInStoryMode.Length;
		int sub = now - 1;
		if( 0<=now && now<chaptmax && info.unlockedInStoryMode[now] &&
			0<=sub && sub<chaptmax && !info.unlockedInStoryMode[sub] )
		{
			return true;
		}
		return false;
	}


	// プリセットリングのDLCチェック
	public static bool CheckValidation_DLCPresetRing(RingID rid)
	{
		// IDs at or above EDIT_WRESTLER_ID_MIN return false, as does a preset ID with no ring
		// data.
		if ((int)rid >= SaveData.EDIT_WRESTLER_ID_MIN){
			return false;
		}
		
		PresetRingData info = PresetRingDataManager.inst.GetPresetRingData(rid);

		if( info == null ) {
			return false;
		}

		
		DLCEnum dlcKind = info.dlc;
		if( dlcKind == DLCEnum.Invalid ) {
			return true;
		}

		if ( !SaveData.inst.IsDLCInstalled( dlcKind, true) ) {
			return false;
		}

		return true;

	}


	//------------------------------------------------------------------------------
	/**
		@brief	特定のリングが選択可能かをDLCの有効性で判定
	*/
	//------------------------------------------------------------------------------
	public static bool IsAvailableRing_RegardingDLC( RingID rid)
	{
		// Edit rings are always available; only presets are checked against DLC.
		if( (int)rid >= SaveData.EDIT_RING_ID_MIN ) {
			return true;
		}
		else {
			if( !CheckValidation_DLCPresetRing(rid) ) {
				return false;
			}
		}

		return true;
	}

	// PresetRingDataとEditRingDataの要素IDをシリアルな番号に変換する
	public static int IDToSerialIdx_Ring(RingID ring_id)
	{
		// Serial indices put presets first, then edit rings. For example, with 5 presets an edit
		// ring at edit index 2 becomes 7. A preset uses its RingID value as its index, so this
		// relies on preset ring IDs matching their list positions.
		if( (int)ring_id >= SaveData.EDIT_RING_ID_MIN ) {
			int idx = SaveData.inst.GetEditRingIdx(ring_id);
			return PresetRingDataManager.inst.presetRingList.Count + idx;
		}
		else {
			return (int)ring_id;			
		}
	}

	// IDToSerialIdx_Ringの逆変換
	public static RingID SerialIdxToID_Ring(int idx)
	{
		// Inverse of the mapping above: with 5 presets, index 7 becomes edit index 2, and indices
		// below 5 are cast straight to RingID.
		int presetNum =  PresetRingDataManager.inst.presetRingList.Count;
		if( idx < presetNum ) {
			return (RingID)idx;
		}
		else {
			RingData rd = SaveData.inst.GetEditRingData_Idx(idx-presetNum);
			return rd.editRingID;
		}
	}

	public static string GetRingName( RingID rid )
	{
		if( (int)rid >= SaveData.EDIT_RING_ID_MIN ) {
			RingData  red = SaveData.inst.GetEditRingData(rid);
			return red.name;
		}
		else {
			PresetRingData pd = PresetRingDataManager.inst.GetPresetRingData(rid);
			return pd.name[(int)SaveData.inst.optionSettings.language];
		}
	}

	// リストでリングの名前を取得する。設定画面で使用。
	public static List<string> GetRingNameList()
	{
		// Names are listed in serial-index order and include every preset regardless of DLC, so
		// position i here matches IDToSerialIdx_Ring.
		SaveData sd		= SaveData.inst;
		int curLanguage = (int)sd.optionSettings.language;
		
		List<string> retList = new List<string>();
		foreach( PresetRingData prd in PresetRingDataManager.inst.presetRingList ) {
			retList.Add(prd.name[curLanguage]);
		}
		for( int i=0; i<sd.editRingData.Count; ++i ) {
			retList.Add( sd.editRingData[i].name );
		}
		return retList;
	}


	//------------------------------------------------------------------------------
		/**
		@brief	リングのリストを取得（プリセットと制作、選択可能なもの）
	*/
	//------------------------------------------------------------------------------
	public static List<RingID> GetRingList()
	{
		SaveData sd = SaveData.inst;
	
		List<RingID> rids = new List<RingID>();

		// プリセットリング
		foreach( PresetRingData info in PresetRingDataManager.inst.presetRingList) {
			// Presets whose DLC is missing are left out, so positions in this list can differ from
			// serial indices.
			if( !CheckValidation_DLCPresetRing( info.ringID )) {
				continue;
			}

			rids.Add(info.ringID);
		}

		// 制作リング
		for( int subID=0; subID<sd.editRingData.Count; ++subID ) {
			rids.Add(sd.editRingData[subID].editRingID); 
		}
		return rids;
	}

	// 生年月日を取得
	public static string GetBirthDayString(int year, int month, int day)
	{
		Language lang = SaveData.inst.optionSettings.language;
		if (year == SaveData.BIRTHDAY_YEAR_UNKNOWN) {
			// The initializer must have exactly LANGUAGE_NUM elements, so this array compiles only
			// while LANGUAGE_NUM is 2; index 0 holds the Japanese text and index 1 the English.
			string[] ret = new string[SaveData.LANGUAGE_NUM]{"不明","Unknown"};
			return ret[(int)lang];
		}

		// Month 3, day 14, year 1990 gives "3/14/1990" in English and "1990/3/14" otherwise. No
		// zero padding is added.
		if( lang==Language.EN ) {
			return month+"/"+day+"/"+year;
		}
		else {
			return year+"/"+month+"/"+day;
		}
	}


	// ベルトのデータを取得
	public static string GetString_ChampionBelt(int belt_idx)
	{
		// タイトルが未定義の場合は無視する
		SaveData ins = SaveData.inst;
		// An index past the defined titles gives an empty string.
		if( ins.titleMatch_Data.Count <= belt_idx ) {
			return string.Empty;
		}
	
		if( SaveData.GetLanguage() == Language.JP ) {
			return ins.titleMatch_Data[belt_idx].titleName + "タイトル現王者";
		}
		else {
			return "Current " + ins.titleMatch_Data[belt_idx].titleName + " Champion";
		}
	}



	// ＤＬＣパーツを使用しているかを判定する
	public static bool CheckValidation_DLCBelt(PresetBeltID id)
	{
		// A preset belt with no DLC is always usable; otherwise usability depends on whether that
		// DLC is installed.
		PresetBeltData data = PresetBeltDataManager.inst.GetPresetBeltData(id);
		if( data.dlc == DLCEnum.Invalid ) {
			return true;
		}
		return SaveData.inst.IsDLCInstalled( data.dlc, true );

	}



}
