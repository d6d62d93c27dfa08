/*
 * Keeps the game's persistent save state in a single Unity component, reached through the static
 * inst. On Awake it sets defaults and builds the preset organization, group, wrestler-order and
 * belt lists. It then writes a fresh file if none exists, or loads the existing one. Saving writes
 * a header, skips a fixed chunk directory area, runs 21 table-driven chunk writers and writes the
 * chunk list last, then stores the buffer as one password-protected zip entry. Loading reads the
 * header and chunk list, seeks to each chunk's offset and calls the loader picked by chunk kind
 * and version. The remaining members look up, issue IDs for and edit wrestlers, referees, rings,
 * belts, organizations and groups.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class SaveData : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; the static accessors below dereference it, so calling them before Awake
	/// throws.
	/// </summary>
	public static SaveData inst					= null;
	/// <summary>
	/// Init stamps this into the header. A lower loaded version triggers a backup and
	/// CheckUpdateSaveData; a higher one makes the unknown-version checks return true.
	/// </summary>
	public const int SaveDataVer				= 8;
	/// <summary>
	/// Bounds the chunk directory. With ChunkDataSize 16, saving reserves 16 * 100 = 1600 bytes
	/// after the header. It also sizes dlcVersion, which is indexed by DLCEnum.
	/// </summary>
	private const int ChunkDataMax				= 100;
	public const int SaveDataHeaderSize			= 16;
	private const int ChunkDataSize				= 16;
	private const string SaveFileName			= "savedata.dat";
	/// <summary>
	/// Used both when writing and when reading the zip; if it changes, existing files fail to open
	/// and Load_Zip returns false.
	/// </summary>
	private const string ZipPassword			= "SAVEDATA_ZIP_PASSWORD";
	public const int MatchConfig_MAX			= 1000;
	public const int MiscReservedSize			= 256;
	public const int EDIT_WRESTLER_ID_MIN		= (int)WrestlerID.EditWrestlerIDTop;	///< これ以上のIDはエディットレスラー
	public const int EDIT_REFEREE_ID_MIN		= (int)RefereeID.Edit;		///< これ以上のIDはエディットレフリー
	public const int EDIT_RING_ID_MIN			= (int)RingID.Edit;			///< これ以上のIDはエディットリング
	public const int COM_LVMAX					= 10;		///< COMレベル数
	public const int LANGUAGE_NUM				= 2;		///< 日本語と英語
	public const int BIRTHDAY_YEAR_UNKNOWN		= 1899;		///< 生年不明
	public const int COSTUME_DATA_NUM			= 4;		///< レスラー一人のコスチューム数
	public const int MAX_PARTS_TEX_LAYER_NUM	= 16;		///< パーツ一つのテクスチャレイヤー数（Write_CostumeData の 9x16）
	public const char CHAR_CSV_SEPARATOR		= ',';	///< DataBase の表の区切り
	public const int WRESTLER_PHRASE_CSV_OFFSET	= 1;		///< 行見出しの次から値が並ぶ
	/// <summary>
	/// When true after Load in Awake, the file is saved again at once and the flag is cleared.
	/// </summary>
	public static bool isSaveDataIDIssued		= false;

	public string FilePath;
	public int presetWrestlerNum;
	/// <summary>
	/// Rebuilt empty at the start of each save and filled through AddChunkData; on load, the
	/// dispatch loop walks it after Load_ChunkDataList.
	/// </summary>
	public List<SaveDataChunk> chunkDataList;
	public GamePadRemapData[] remapData_GamePad;
	public int[] remapData_Keyboard;

	// サブスク付与情報
	public int subscrib_EditPoint;

	// FPの最新のセーブデータID
	public int lastFPSaveDataIdx;

	// セーブデータ
	public SaveDataHeader saveDataHeader			= new SaveDataHeader();
	public OptionSettings optionSettings			= new OptionSettings();
	public StoryWork smSaveData;
	public uint leagueTournamentSaveDataIdentifier;

	public uint saveDataID;
	public List<EditWrestlerData> editWrestlerData	= new List<EditWrestlerData>();
	/// <summary>
	/// A wrestler's position in this list is its display rank, as GetDispSortOrder returns it.
	/// </summary>
	public List<WrestlerID> wrestlerDispOrder		= new List<WrestlerID>();	// ソート済みのID配列
	public List<OrganizationInfo> organizationList	= new List<OrganizationInfo>();
	/// <summary>
	/// Each entry is an index into organizationList, in display order.
	/// </summary>
	public List<int> dispOrder_Organization			= new List<int>();
	public List<GroupInfo> groupList				= new List<GroupInfo>();
	public List<int> dispOrder_Group				= new List<int>();
	public List<RefereeData> editRefereeData		= new List<RefereeData>();
	/// <summary>
	/// Maps each preset wrestler to an index into groupList; -1 means its preset group was not in
	/// the list.
	/// </summary>
	public List<PresetWrestlerGroupInfo> groupIDOfPresetWrestler = new List<PresetWrestlerGroupInfo>();
	public List<RingData> editRingData				= new List<RingData>();
	/// <summary>
	/// Indexed by mission number; GetEditPoint walks all 56 slots.
	/// </summary>
	public MissionClearRank[] missionClearRank		= new MissionClearRank[56];
	public List<TitleMatch_Data> titleMatch_Data	= new List<TitleMatch_Data>();
	public bool[] achievementUnlocked				= new bool[32];
	public Statistics statistics					= new Statistics();
	public List<ChangeMoveName> changeMove			= new List<ChangeMoveName>();
	public OnLine_RecordData online_RecordData		= new OnLine_RecordData();
	public int[,,] MatchConfig                      = new int[ 4, 7, 33];
	public List<Menu_Workshop_PublishInfo> publishInfoData_Wrestler = new List<Menu_Workshop_PublishInfo>();
	public List<Menu_Workshop_PublishInfo> publishInfoData_Referee = new List<Menu_Workshop_PublishInfo>();
	public List<Menu_Workshop_PublishInfo> publishInfoData_RingCraft = new List<Menu_Workshop_PublishInfo>();
	public List<Menu_Workshop_PublishInfo> publishInfoData_CharaCraft = new List<Menu_Workshop_PublishInfo>();
	public List<SubscribeItemInfo> subscribeItemInfoData = new List<SubscribeItemInfo>();
	public List<SkillID> subscrib_wrestler_move_id  = new List<SkillID>();
	/// <summary>
	/// Next candidate edit wrestler ID; IssueEditWrestlerID raises it to EditWrestlerIDTop when it
	/// is lower.
	/// </summary>
	public WrestlerID unusedEditWrestlerIDCnt;
	public RefereeID unusedEditRefereeIDCnt;
	public RingID unusedEditRingIDCnt;
	/// <summary>
	/// Indexed by DLCEnum; a nonzero entry is one of the two conditions IsDLCInstalled needs.
	/// </summary>
	public int[] dlcVersion							= new int[ChunkDataMax];
	public List<FP_ProgressData> fpSaveData			= new List<FP_ProgressData>();

	public static StoryWork story_work
	{
		get { return inst.smSaveData; }
	}

	public static StoryWork.ScpData story_data
	{
		get { return inst.smSaveData.m_data; }
	}

	/// <summary>
	/// Indexed by SaveDataChunkKind. AddChunkData stamps the entry as the chunk version, and the
	/// loader looks up its function by [kind][ver]. Raising an entry without adding a loader for
	/// that version makes that chunk be skipped on load.
	/// </summary>
	public static int[] ChunkDataVerList =
	{
		3,	// TextDataChunk
		0,	// SaveDataHeader
		1,	// WrestlerParamChunk
		0,	// CostumeDataChunk
		6,	// OptionSettingsChunk 6
		2,	// EditWrestlerChunk
		3,	// WrestlerDispOrderChunk
		1,	// GroupParamChunk, OrganizationParamChunk
		1,	// EditReferee
		1,	// GroupIDOfPresetWrestler
		0,	// MissionResultChunk
		0,	// EditRingParam
		1,	// MissionClearRank
		0,	// TitleMatchData
		0,	// EO_Data
		0,	// Statistics
		1,	// UnlockedArchievement
		0,	// Miscellaneous
		0,	// CBT_CommentPlayTime
		1,	// ChangeMove
		1,	// MatchConfigData
	};

	public static Language GetLanguage()
	{
		return inst.optionSettings.language;
	}

	public static SaveData GetInst()
	{
		return inst;
	}

	/// <summary>
	/// Order matters here: presetWrestlerNum and the load/save tables must exist before Init and
	/// Save/Load use them. Init runs before Load so defaults are in place, and a missing file is
	/// written at once from those defaults.
	/// </summary>
	public void Awake()
	{
		inst				= this;
		FilePath			= Application.persistentDataPath + "/" + SaveFileName;

		// Init sizes its sort arrays with this count, so it must be set first.
		presetWrestlerNum	= PresetWrestlerDataMan.inst.GetPresetWrestlerNum();
		remapData_GamePad	= new GamePadRemapData[8];
		for (int i = 0; i < 8; ++i) {
			remapData_GamePad[i]	= new GamePadRemapData();
		}
		remapData_Keyboard       = new int[15];

		for( int i = 0; i < 8; ++i ){
			GamePadMan.SetDefaultRemapData_GamePad( (PadPort)i );
		}
		GamePadMan.SetDefaultRemapData_Keyboard( remapData_Keyboard );

		smSaveData = new StoryWork();

		// Save and Load index these tables directly, so building them must come first.
		SaveData_LoadFunc.MakeLoadFuncTbl();
		SaveData_SaveFunc.MakeSaveFuncTbl();

		// セーブデータ作成
		Init();

		if (File.Exists(FilePath) == false) {
			Save();
		} else {
			Load();

			if (isSaveDataIDIssued) {
				Save();
				isSaveDataIDIssued = false;
			}
		}
	}

	/// <summary>
	/// Builds a complete default state. Organizations come before groups because GetIdxOfPresetOrg
	/// resolves each group's organization index, and groups come before the preset wrestler
	/// mapping, which calls GetIdxOfPresetGroup.
	/// </summary>
	private void Init()
	{
		saveDataHeader.ver			= SaveData.SaveDataVer;
		saveDataID					= IssueSaveDataID();

		// オプションデフォルト設定
		SetLanguage( Language.JP );
		optionSettings.seVol		= 85;
		optionSettings.voiceVol		= 85;
		optionSettings.cheerVol     = 50;
		optionSettings.bgmVol_Menu	= 85;
		optionSettings.bgmVol_Entrance	= 85;
		optionSettings.bgmVol_Match		= 85;
		optionSettings.vibration			= true;
		optionSettings.isSkipEntranceScene  = false;
		optionSettings.screenMode			= ScreenMode.Windowed;
		optionSettings.V_Sync				= false;
		optionSettings.ScreenSize			= 0;
		optionSettings.useTextureCache		= false;
		// Keeps the engine's vSync in step with the option just set (off here).
		QualitySettings.vSyncCount			= (optionSettings.V_Sync) ? 1 : 0;

		for( int i = 0; i < 8; ++i ){
			GamePadMan.SetDefaultRemapData_GamePad( (PadPort)i );
		}

		GamePadMan.SetDefaultRemapData_Keyboard( remapData_Keyboard );

		InitPresetOrgList();
		InitPresetGroupList();

		// プリセットレスラー表示順序・所属団体情報初期化
		int[] keys			= new int[presetWrestlerNum];
		int[] sorted_values	= new int[presetWrestlerNum];
		int cnt				= 0;
		foreach( PresetWrestlerData d in PresetWrestlerDataMan.inst.presetWrestlerList)
		{
			sorted_values[cnt]	= cnt;
			keys[cnt]			= d.sortingOrder;
			++cnt;
		}
		Misc.QuickSort_Int( keys, sorted_values, 0, 0, presetWrestlerNum - 1 );
		for( int i = 0; i < presetWrestlerNum; ++i )
		{ 
			PresetWrestlerData d	= PresetWrestlerDataMan.inst.GetPresetWrestlerData_FromIdx( sorted_values[i] );
			wrestlerDispOrder.Add( d.id );
		}
		editWrestlerData	= new List<EditWrestlerData>();

		foreach( PresetWrestlerData d in PresetWrestlerDataMan.inst.presetWrestlerList )
		{
			// Gives -1 when the preset group was left out of groupList because its DLC is not
			// installed.
			int groupID	= GetIdxOfPresetGroup( d.presetGroupID );
			groupIDOfPresetWrestler.Add( new PresetWrestlerGroupInfo(d.id, groupID ) );
		}

		// Adds a title entry for every preset belt, because titleMatch_Data is still empty.
		CheckPresetBeltData();

		leagueTournamentSaveDataIdentifier = 0;
	}

	/// <summary>
	/// The high 16 bits are 0..65535 and the low 16 bits are 1..65535, because Random.Range with
	/// ints excludes its maximum. The result is therefore never 0. Example: first 2 and second 5
	/// give 0x00020005 = 131077.
	/// </summary>
	public static uint IssueSaveDataID()
	{
		uint first = (uint)UnityEngine.Random.Range(0, 65536);
		uint second = (uint)UnityEngine.Random.Range(0, 65535) + 1;
		return (first << 16) | second;
	}
	
	/// <summary>
	/// Pushes the language to the preset managers and rewrites names on preset-derived
	/// organizations, groups and belts. Entries created by the user keep their own names.
	/// </summary>
	public void SetLanguage( Language lg )
	{
		optionSettings.language = lg;
		PresetWrestlerDataMan.inst.ApplyLanguageSetting( optionSettings.language );
		RefereeDataManager.inst.ApplyLanguageSetting( optionSettings.language );
		ApplyLanguageSetting_OrganizationInfo( optionSettings.language );
		ApplyLanguageSetting_GroupInfo( optionSettings.language );
		ApplyLanguageSetting_BeltData( optionSettings.language );
	}

	/// <summary>
	/// Entries with the Edit ID are user-made and keep their names; the others take the preset's
	/// name at index (int)lg.
	/// </summary>
	private void ApplyLanguageSetting_OrganizationInfo( Language lg )
	{
		foreach( OrganizationInfo o in organizationList )
		{
			if( o.presetOrgID == PresetOrganizationID.Edit )
				continue;
				
			PresetOrganizationInfo po	= OrganizationDataManager.inst.GetPresetOrganizationInfo( o.presetOrgID );
			o.longName	= po.longName[(int)lg];
			o.shortName	= po.shortName[(int)lg];
		}
	}

	private void ApplyLanguageSetting_GroupInfo( Language lg )
	{
		foreach( GroupInfo o in groupList )
		{
			if( o.presetGroupID == PresetGroupID.Edit )
				continue;
				
			PresetGroupInfo po	= GroupDataManager.inst.GetPresetGroupInfo( o.presetGroupID );
			o.longName	= po.longName[(int)lg];
			o.shortName	= po.shortName[(int)lg];
		}
	}
	
	private void ApplyLanguageSetting_BeltData( Language lg )
	{
		foreach( TitleMatch_Data t in titleMatch_Data )
		{
			if( t.presetBeltID == PresetBeltID.Edit )
				continue;
				
			PresetBeltData po	= PresetBeltDataManager.inst.GetPresetBeltData( t.presetBeltID );
			t.titleName	= po.name[(int)lg];
		}
	}

	/// <summary>
	/// Adds preset organizations, skipping those whose DLC is set but not installed (Invalid marks
	/// base content). It then sorts list indices by each preset's dispOrder to fill
	/// dispOrder_Organization.
	/// </summary>
	private void InitPresetOrgList()
	{
		foreach( PresetOrganizationInfo poi in OrganizationDataManager.inst.GetPresetOrganizationList() ){
			if( poi.dlc != DLCEnum.Invalid &&
				IsDLCInstalled( poi.dlc ) == false ){
				continue;
			}
			organizationList.Add( new OrganizationInfo( poi.orgID, optionSettings.language ) );
		}
		
		List<int> dispOrderList		= new List<int>();
		List<int> dispOrgIDList		= new List<int>();
		int cnt	= 0;
		foreach( OrganizationInfo o in organizationList )
		{
			dispOrgIDList.Add( cnt );
			PresetOrganizationInfo po	= OrganizationDataManager.inst.GetPresetOrganizationInfo( o.presetOrgID );
			dispOrderList.Add( po.dispOrder );
			cnt++;
		}
		// The indices ride along with the dispOrder keys through the sort. Example: dispOrder
		// values [20, 10] turn [0, 1] into the display order [1, 0].
		int[] sorted_org_id_list	= dispOrgIDList.ToArray();
		Misc.QuickSort_Int( dispOrderList.ToArray(), sorted_org_id_list, 0, 0, dispOrgIDList.Count - 1 );
		for( int i = 0; i < organizationList.Count; ++i )
		{
			dispOrder_Organization.Add( sorted_org_id_list[i] );
		}
	}

	/// <summary>
	/// Skips groups whose DLC is not installed and keeps list order as the display order. The
	/// organization index is -1 if the group's organization was skipped.
	/// </summary>
	private void InitPresetGroupList()
	{
		foreach( PresetGroupInfo d in GroupDataManager.inst.GetPresetGroupList() ){
			if( d.dlc != DLCEnum.Invalid &&
				IsDLCInstalled( d.dlc ) == false ){
				continue;
			}
			int orgId	= GetIdxOfPresetOrg(d.presetOrgID);
			groupList.Add( new GroupInfo( d.groupID, orgId, optionSettings.language ) );
		}

		for( int i = 0; i < groupList.Count; ++i )
		{
			dispOrder_Group.Add( i );
		}
	}

	/// <summary>
	/// top is the stream offset where the chunk starts; the loader later seeks there.
	/// </summary>
	public void AddChunkData(SaveDataChunkKind kind, long top)
	{
		SaveDataChunk data			= new SaveDataChunk();
		data.chunkKind				= kind;
		data.ver					= ChunkDataVerList[(int)kind];
		data.top					= top;
		chunkDataList.Add(data);
	}

	/// <summary>
	/// The backup runs first so an older-version file is copied before Save_Zip overwrites it.
	/// </summary>
	public void Save()
	{
		BackupSaveFile();
		Save_Zip();
	}

	/// <summary>
	/// Init sets the header version to SaveDataVer, so a backup happens only when the header holds
	/// an older version, such as after reading an older file. Example: version 7 copies to
	/// savedata_007.bak. An existing backup is replaced, and any IO failure is ignored.
	/// </summary>
	public void BackupSaveFile()
	{
		if( this.saveDataHeader.ver < SaveDataVer ){
			string filename				= "savedata_" + this.saveDataHeader.ver.ToString("D3") + ".bak";
			string backupFilePath		= Application.persistentDataPath + "/" + filename;
			try{
				if (System.IO.File.Exists(backupFilePath)) {
					System.IO.File.Delete(backupFilePath);
				}
				System.IO.File.Copy(FilePath, backupFilePath);
			}catch{}
		}
	}

	/// <summary>
	/// Uncompressed variant that writes the same layout straight to the file; on an exception the
	/// file is closed and the method returns quietly.
	/// </summary>
	public void Save_Normal()
	{
		float elapsed				= Time.realtimeSinceStartup;

		chunkDataList				= new List<SaveDataChunk>();

		FileStream f				= null;
		try {
			f						= new FileStream(FilePath, FileMode.Create, FileAccess.Write );
			BinaryWriter b			= new BinaryWriter(f);
			SaveData_SaveFunc.Save_SaveDataHeader(b);

			// Leaves room for the chunk directory after the header. The chunk writers record their
			// offsets through AddChunkData, and WriteChunkList runs last, once every offset is
			// known.
			b.Seek(ChunkDataSize * ChunkDataMax, SeekOrigin.Current);
			for (int i = 0; i < 21; ++i) {
				SaveData_SaveFunc.saveDataSaveFuncTbl[i](b);
			}
			SaveData_SaveFunc.WriteChunkList(b);

			f.Close();
		} catch (System.Exception) {
			if( f != null ){
				f.Close();
			}
		}

		float elapsedTime			= Time.realtimeSinceStartup - elapsed;
	}

	/// <summary>
	/// Builds the whole layout in memory, then stores it as a single zip entry named savedata at
	/// FilePath. Any exception is swallowed, so the caller gets no sign of failure.
	/// </summary>
	public void Save_Zip()
	{
		float elapsed				= Time.realtimeSinceStartup;

		chunkDataList				= new List<SaveDataChunk>();

		try {
			using (MemoryStream mstream = new MemoryStream())
			{
				using (BinaryWriter writer = new BinaryWriter(mstream))
				{
					SaveData_SaveFunc.Save_SaveDataHeader(writer);
					writer.Seek(ChunkDataSize * ChunkDataMax, SeekOrigin.Current);
					for (int i = 0; i < 21; ++i)
					{
						SaveData_SaveFunc.saveDataSaveFuncTbl[i](writer);
					}
					SaveData_SaveFunc.WriteChunkList(writer);

					using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
					{
						// -1 turns off DotNetZip's parallel deflate.
						zip.ParallelDeflateThreshold	= -1;
						zip.Password					= ZipPassword;
						zip.AddEntry("savedata", mstream.GetBuffer());
						zip.Save(FilePath);
						zip.Dispose();
					}
				}
				mstream.Close();
			}
		} catch (System.Exception) {}

		float elapsedTime			= Time.realtimeSinceStartup - elapsed;
	}

	/// <summary>
	/// Clears the lists first because the chunk loaders append to them. Afterwards CheckSortIdxList
	/// and CheckPresetBeltData add presets the file did not cover. Lists that no chunk refills stay
	/// empty, and the result of Load_Zip is returned unchanged.
	/// </summary>
	public bool Load()
	{
		editWrestlerData.Clear();
		wrestlerDispOrder.Clear();
		organizationList.Clear();
		dispOrder_Organization.Clear();
		groupList.Clear();
		dispOrder_Group.Clear();
		editRefereeData.Clear();
		groupIDOfPresetWrestler.Clear();
		editRingData.Clear();
		titleMatch_Data.Clear();
		changeMove.Clear();
		publishInfoData_Wrestler.Clear();
		publishInfoData_Referee.Clear();
		publishInfoData_RingCraft.Clear();
		publishInfoData_CharaCraft.Clear();
		subscribeItemInfoData.Clear();
		subscrib_wrestler_move_id.Clear();
		fpSaveData.Clear();

		bool isOK					= Load_Zip();
		CheckSortIdxList();
		CheckPresetBeltData();
		return isOK;

	}

	/// <summary>
	/// Reads the uncompressed layout. On success it reapplies language, vSync and screen mode; any
	/// exception closes the file and returns false.
	/// </summary>
	public bool Load_Normal()
	{
		float elapsed				= Time.realtimeSinceStartup;

		FileStream f = null;
		try {
			f						= new FileStream(FilePath, FileMode.Open, FileAccess.Read);
			BinaryReader r			= new BinaryReader(f);
			SaveData_LoadFunc.Load_SaveDataHeader(r);
			SaveData_LoadFunc.Load_ChunkDataList(r);
			foreach (SaveDataChunk chunk in chunkDataList) {
				r.BaseStream.Seek(chunk.top, SeekOrigin.Begin);
				// A chunk version with no loader is skipped, leaving that data as it was.
				if (chunk.ver >= SaveData_LoadFunc.saveDataLoadFuncTbl[(int)chunk.chunkKind].Length) {
					// バージョンが進むと読めない点に注意
					continue;
				}
				SaveData_LoadFunc.saveDataLoadFuncTbl[(int)chunk.chunkKind][chunk.ver](r);
			}
			f.Close();

			float elapsedTime		= Time.realtimeSinceStartup - elapsed;

			SetLanguage(optionSettings.language);

			QualitySettings.vSyncCount = (optionSettings.V_Sync)?1:0;
			GlobalParam.Check_ScreenMode();

			return true;
		} catch (System.Exception) {
			if( f != null ){
				f.Close();
			}
			return false;
		}
	}

	/// <summary>
	/// Extracts the first zip entry into memory and parses it. It then reapplies language, vSync
	/// and screen mode. Any exception, such as a missing file or a wrong password, returns false.
	/// </summary>
	public bool Load_Zip()
	{
		float elapsed			= Time.realtimeSinceStartup;

		try {
			using (MemoryStream mstream = new MemoryStream())
			{
				using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(FilePath))
				{
					zip.ParallelDeflateThreshold = -1;
					zip.Password = ZipPassword;
					zip[0].Extract(mstream);
					_load_memory(mstream);
					zip.Dispose();
				}
				mstream.Close();
				float elapsedTime = Time.realtimeSinceStartup - elapsed;

				SetLanguage(optionSettings.language);

				QualitySettings.vSyncCount = (optionSettings.V_Sync) ? 1 : 0;
				GlobalParam.Check_ScreenMode();

			}
			return true;
		} catch (System.Exception) {
			return false;
		}
	}

	/// <summary>
	/// Chunk offsets are positions inside the extracted buffer. A chunk whose version has no loader
	/// is skipped, and the loop continues with the next chunk.
	/// </summary>
	private void _load_memory(MemoryStream mem_stream)
	{
		using ( BinaryReader reader = new BinaryReader(mem_stream))
		{
			SaveData_LoadFunc.Load_SaveDataHeader(reader);
			SaveData_LoadFunc.Load_ChunkDataList(reader);
			foreach (SaveDataChunk chunk in chunkDataList)
			{
				reader.BaseStream.Seek(chunk.top, SeekOrigin.Begin);
				if (chunk.ver < SaveData_LoadFunc.saveDataLoadFuncTbl[(int)chunk.chunkKind].Length)
				{
					// バージョンが進むと読めない点に注意
					SaveData_LoadFunc.saveDataLoadFuncTbl[(int)chunk.chunkKind][chunk.ver](reader);
				}
			}
		}
	}

	/// <summary>
	/// True when the header read from the file is older than this build's format.
	/// </summary>
	public bool CheckUpdateSaveData()
	{
		if (this.saveDataHeader.ver < SaveData.SaveDataVer) {
			// 旧バージョンのセーブデータ
			return true;
		} else { 
			return false;
		}
	}

	/// <summary>
	/// True when the loaded header is newer than this build knows how to read.
	/// </summary>
	public bool IsUnkownSaveDataVersion()
	{
		if (this.saveDataHeader.ver > SaveData.SaveDataVer) {
			// 現バージョンより新しいセーブデータ
			return true;
		} else { 
			return false;
		}
	}

	/// <summary>
	/// Reads only the header from the file and then checks saveDataHeader.ver, so it relies on
	/// Load_SaveDataHeader updating the instance's header. A missing file or any read failure
	/// returns false.
	/// </summary>
	public bool IsUnkownSaveDataFileVersion()
	{
		if (File.Exists(FilePath) == false) {
			return false;
		}
		float elapsed = Time.realtimeSinceStartup;

		try {
			using (MemoryStream mstream = new MemoryStream())
			{
				using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(FilePath))
				{
					zip.ParallelDeflateThreshold = -1;
					zip.Password = ZipPassword;
					zip[0].Extract(mstream);

					using (BinaryReader reader = new BinaryReader(mstream))
					{
						SaveData_LoadFunc.Load_SaveDataHeader(reader);
					}

					zip.Dispose();
				}
				mstream.Close();
				float elapsedTime = Time.realtimeSinceStartup - elapsed;
			}

			if (this.saveDataHeader.ver > SaveData.SaveDataVer) {
				// 現バージョンより新しいセーブデータ
				return true;
			} else { 
				return false;
			}
		} catch (System.Exception) {
			return false;
		}
	}

	/// <summary>
	/// Appends, at the end, any preset wrestler the loaded order lacks, so every preset keeps a
	/// display position.
	/// </summary>
	public void CheckSortIdxList()
	{
		foreach( PresetWrestlerData data in PresetWrestlerDataMan.inst.presetWrestlerList )
		{
			int index					= wrestlerDispOrder.IndexOf( data.id );
			if( index == -1 )
			{
				wrestlerDispOrder.Add( data.id );
			}
		}
	}

	/// <summary>
	/// Returns -1 for IDs that are not in the display order.
	/// </summary>
	public int GetDispSortOrder( WrestlerID wid )
	{
		int index			= wrestlerDispOrder.IndexOf( wid );
		return index;
	}

	public PresetWrestlerGroupInfo GetPresetWrestlerGroupInfo( WrestlerID wid )
	{
		foreach( PresetWrestlerGroupInfo pwdi in groupIDOfPresetWrestler )
		{
			if( pwdi.wrestlerID == wid )
			{
				return pwdi;
			}
		}
		return null;
	}

	public int GetPresetWrestlerGroupID( WrestlerID wid )
	{
		foreach( PresetWrestlerGroupInfo pwdi in groupIDOfPresetWrestler )
		{
			if( pwdi.wrestlerID == wid )
			{
				return pwdi.groupID;
			}
		}
		return -1;
	}

	/// <summary>
	/// IDs at or above EditWrestlerIDTop read the group from the edit wrestler's parameters, and
	/// lower IDs use the preset mapping. Unknown wrestlers give -1.
	/// </summary>
	public int GetWrestlerGroupID( WrestlerID wid )
	{
		if( (int)wid >= (int)WrestlerID.EditWrestlerIDTop )
		{ 
			EditWrestlerData editWrestler	= GetEditWrestlerData( wid );
			if( editWrestler == null )
			{
				return -1;
			}
			return editWrestler.wrestlerParam.groupID;
		}
		else
		{
			foreach( PresetWrestlerGroupInfo pwdi in groupIDOfPresetWrestler )
			{
				if( pwdi.wrestlerID == wid )
				{
					return pwdi.groupID;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Updates the first matching entry, or adds a new one when the wrestler has none.
	/// </summary>
	public void SetPresetWrestlerGroupID( WrestlerID wid, int gid )
	{
		foreach( PresetWrestlerGroupInfo pwdi in groupIDOfPresetWrestler )
		{
			if( pwdi.wrestlerID == wid )
			{
				pwdi.groupID	= gid;
				return;
			}
		}
		PresetWrestlerGroupInfo newInfo		= new PresetWrestlerGroupInfo(wid, gid );
		groupIDOfPresetWrestler.Add( newInfo );
	}

	/// <summary>
	/// For presets whose lookup gives no non-negative group, appends an entry built from the
	/// preset's default group.
	/// </summary>
	public void RestorePresetWrestlerGroupInfo()
	{
		foreach( PresetWrestlerData d in PresetWrestlerDataMan.inst.presetWrestlerList )
		{
			int groupId	= GetPresetWrestlerGroupID(d.id);
			if( groupId >= 0 ){ continue; }
			
			int gid	= GetIdxOfPresetGroup( d.presetGroupID );
			groupIDOfPresetWrestler.Add( new PresetWrestlerGroupInfo(d.id, gid ) );
		}
	}

	/// <summary>
	/// Relies on a non-negative group ID being a valid groupList index.
	/// </summary>
	public int GetWrestlerOrgID( WrestlerID wid )
	{
		int groupId			= GetWrestlerGroupID( wid );
		if( groupId < 0 )
		{
			return -1;
		}
		return groupList[groupId].organizationID;
	}

	public bool IsValidOrganizationID( int oid )
	{
		if( oid < 0 || oid >= organizationList.Count )
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Out-of-range indices are ignored; RemoveAt shifts later entries down one index.
	/// </summary>
	public void DeleteOrganization( int oid )
	{
		if( IsValidOrganizationID( oid ) == false )
		{
			return;
		}
		organizationList.RemoveAt( oid );
	}

	/// <summary>
	/// Returns the organization's position in dispOrder_Organization, or -1.
	/// </summary>
	public int GetDispOrder_Org(int oid)
	{
		for( int i = 0; i < this.dispOrder_Organization.Count; ++i )
		{
			if( this.dispOrder_Organization[i] == oid )
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Counts only user-made organizations, marked by the Edit preset ID.
	/// </summary>
	public int GetEditOrgNum_ExceptPreset()
	{
		int cnt		= 0;
		foreach( OrganizationInfo o in organizationList )
		{
			if( o.presetOrgID == PresetOrganizationID.Edit )
			{
				++cnt;
			}
		}
		return cnt;
	}

	public bool IsValidGroupID( int gid )
	{
		if( gid < 0 || gid >= groupList.Count )
		{
			return false;
		}
		return true;
	}

	public int GetIdxOfPresetOrg( PresetOrganizationID oid )
	{
		for( int i = 0; i < organizationList.Count; ++i )
		{
			if( organizationList[i].presetOrgID == oid )
			{
				return i;
			}
		}
		return -1;
	}

	public GroupInfo GetGroupInfo( int gid )
	{
		if( IsValidGroupID( gid ) == false )
		{
			return null;
		}
		return groupList[gid];
	}

	public int GetIdxOfPresetGroup( PresetGroupID gid )
	{
		for( int i = 0; i < groupList.Count; ++i )
		{
			if( groupList[i].presetGroupID == gid )
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Walks groups in display order, so the returned IDs come out in display order.
	/// </summary>
	public List<int> GetGroupListOfSpecifiedOrganization( int oid )
	{
		List<int> groupIdList		= new List<int>();

		foreach( int gid in this.dispOrder_Group )
		{
			if( groupList[gid].organizationID == oid )
			{
				groupIdList.Add( gid );
			}
		}
		return groupIdList;
	}

	/// <summary>
	/// Same walk as GetGroupListOfSpecifiedOrganization, but returns only the count.
	/// </summary>
	public int GetGroupBelongingSpecifiedOrganization(int oid)
	{
		int idx = 0;
		foreach (int gid in this.dispOrder_Group)
		{
			if (groupList[gid].organizationID == oid)
			{
				idx++;
			}
		}
		return idx;
	}

	public int GetEditGroupNum_ExceptPreset()
	{
		int cnt		= 0;
		foreach( GroupInfo g in groupList )
		{
			if( g.presetGroupID == PresetGroupID.Edit )
			{
				++cnt;
			}
		}
		return cnt;
	}

	/// <summary>
	/// IDs below RefereeID.Edit are presets and give -1; otherwise it returns the list position of
	/// the matching edit referee.
	/// </summary>
	public int GetEditRefereeIdx( RefereeID id )
	{
		if( (int)id < (int)RefereeID.Edit )
		{
			return -1;
		}

		for( int i = 0; i < this.editRefereeData.Count; ++i )
		{ 
			if( this.editRefereeData[i].editRefereeID == id )
			{
				return i;
			}
		}
		return -1;
	}

	public RefereeData GetEditRefereeData_Idx( int idx )
	{
		if( idx < 0 || idx >= editRefereeData.Count )
		{
			return null;
		}
		return editRefereeData[idx];
	}

	public RefereeData GetEditRefereeData( RefereeID id )
	{
		int idx	= GetEditRefereeIdx( id );
		return GetEditRefereeData_Idx( idx );
	}

	/// <summary>
	/// rid here is a list index, not a RefereeID.
	/// </summary>
	public RefereeParam GetEditRefereePrm(int rid)
	{
		if (rid < 0 || rid >= editRefereeData.Count)
		{
			return null;
		}
		return editRefereeData[rid].Prm;
	}

	public CostumeData GetEditRefereeCostume(int rid)
	{
		if (rid < 0 || rid >= editRefereeData.Count)
		{
			return null;
		}
		// Always reads costume slot 0.
		return editRefereeData[rid].appearanceData.costumeData[0];
	}

	/// <summary>
	/// Replaces the stored reference itself, whereas SetEditRingData calls Set on the existing
	/// entry.
	/// </summary>
	public void dbRefSave(int rid, RefereeData refe)
	{
		if (rid < 0 || rid >= editRefereeData.Count)
		{
			return;
		}
		editRefereeData[rid] = refe;
	}

	public void DeleteEditReferee( int idx )
	{
		if( idx < 0 || idx >= editRefereeData.Count )
		{
			return;
		}
		editRefereeData.RemoveAt(idx);
	}

	public int GetEditRingIdx( RingID id )
	{
		if( (int)id < (int)RingID.Edit )
		{
			return -1;
		}

		for( int i = 0; i < this.editRingData.Count; ++i ){ 
			if( this.editRingData[i].editRingID == id )
			{
				return i;
			}
		}
		return -1;
	}

	public RingData GetEditRingData_Idx( int idx )
	{
		if( idx < 0 || idx >= editRingData.Count )
		{
			return null;
		}
		return editRingData[idx];
	}

	public RingData GetEditRingData( RingID id )
	{
		int idx	= GetEditRingIdx( id );
		return GetEditRingData_Idx( idx );
	}

	public RingData CreateEditRingData()
	{
		RingData ringData	= new RingData();
		ringData.name		= "New Ring";
		return ringData;
	}

	public void SetEditRingData( RingID rid, RingData d )
	{
		int idx	= GetEditRingIdx( rid );
		if( idx < 0 || idx >= editRingData.Count )
		{
			return;
		}
		// Calls Set on the stored object, so callers holding it see the change.
		this.editRingData[idx].Set( d );
	}

	public void DeleteEditRingData( RingID rid )
	{
		int idx	= GetEditRingIdx( rid );
		if( idx < 0 || idx >= editRingData.Count )
		{
			return;
		}
		this.editRingData.RemoveAt( idx );
	}

	public TitleMatch_Data GetEditBeltData( int bid )
	{
		if( bid < 0 || bid >= titleMatch_Data.Count )
		{
			return null;
		}
		return titleMatch_Data[bid];
	}

	/// <summary>
	/// Returns the first non-Edit entry with this preset belt ID, or null.
	/// </summary>
	public TitleMatch_Data GetPresetBeltData( PresetBeltID bid )
	{
		foreach( TitleMatch_Data t in titleMatch_Data )
		{
			if( t.presetBeltID == PresetBeltID.Edit )
			{
				continue;
			}

			if( t.presetBeltID == bid )
			{
				return t;
			}
		}
		return null;
	}

	/// <summary>
	/// The statistic goes up on each add; deleting a belt leaves it unchanged.
	/// </summary>
	public void AddEditBeltData( TitleMatch_Data d )
	{
		statistics.editBeltNum++;
		titleMatch_Data.Add( d );
	}

	public void SetEditBeltData( int bid, TitleMatch_Data d )
	{
		if( bid < 0 || bid >= titleMatch_Data.Count )
		{
			return;
		}
		titleMatch_Data[bid].Set( d );
	}

	public void DeleteEditBeltData( int bid )
	{
		if( bid < 0 || bid >= titleMatch_Data.Count )
		{
			return;
		}
		titleMatch_Data.RemoveAt( bid );
	}

	/// <summary>
	/// Collects the matching belts first, then calls ReturnBelt on each entry.
	/// </summary>
	public void ReturnBelt( WrestlerID wid )
	{
		List<int> returnBeltId_list	= new List<int>();

		for( int i = 0; i < titleMatch_Data.Count; ++i )
		{
			if( titleMatch_Data[i].IsOneOfCurrentChampion( wid ) )
			{
				returnBeltId_list.Add( i );
			}
		}

		foreach( int beltId in returnBeltId_list )
		{
			titleMatch_Data[beltId].ReturnBelt();
		}
	}

	/// <summary>
	/// Adds a default entry, named in the current language, for every preset belt that has none
	/// yet; existing entries are left untouched.
	/// </summary>
	public void CheckPresetBeltData()
	{
		foreach( PresetBeltData d in PresetBeltDataManager.inst.presetBeltList )
		{
			TitleMatch_Data tmd	= GetPresetBeltData( d.beltID );
			if( tmd != null )
			{
				continue;
			}
			else
			{
				TitleMatch_Data t	= new TitleMatch_Data();
				t.titleName			= d.name[(int)this.optionSettings.language];
				t.presetBeltID		= d.beltID;
				t.matchType			= d.matchType;
				t.weightClass		= d.weightClass;
				t.playerNum			= d.tagType;
				titleMatch_Data.Add( t );
			}
		}
	}

	public int GetEditWrestlerIdx( WrestlerID wid )
	{
		if( (int)wid < (int)WrestlerID.EditWrestlerIDTop ){
			return -1;
		}

		for( int i=0; i<editWrestlerData.Count; ++i ){
			if( editWrestlerData[i].editWrestlerID == wid ){
				return i;
			}
		}
		return -1;
	}

	//初期レスラーのサンプル
	private void InitWithSampleEditWrestler(EditWrestlerData se)
	{
		se.wrestlerParam.Set(PresetWrestlerDataMan.inst.GetPresetWrestlerParam(WrestlerID.JohnSmith));
		se.editPoint											= 380;
		se.criticalMoveName										= string.Empty;
		WrestlerAppearanceData wad								= PresetWrestlerDataMan.inst.GetPresetAppearanceData(WrestlerID.JohnSmith);
		se.appearanceData.Set(wad);
		for (int i = 1; i < 4; ++i) {
			se.appearanceData.costumeData[i].Set(wad.costumeData[0]);
			se.appearanceData.costumeData[i].valid = false;
		}
	}

	/// <summary>
	/// gid is only validated, not stored. The default of 1 needs at least two groups, or the method
	/// returns null.
	/// </summary>
	public EditWrestlerData CreateEditWrestler_Sample( int gid = 1 )
	{ // プリセットレスラーのパラメータ、コスチュームは初期値のものをセットする
		if( IsValidGroupID( gid ) == false )
		{
			return null;
		}


		EditWrestlerData newData				= new EditWrestlerData();

		InitWithSampleEditWrestler(newData);

		return newData;
	}

	/// <summary>
	/// All four costume slots get the preset's costume 0, and the parameters and critical move name
	/// come from DataBase.
	/// </summary>
	public EditWrestlerData CreateEditWrestler_Preset(WrestlerID pwid, int gid = 1 )
	{ // プリセットレスラーのパラメータ、コスチュームは初期値のものをセットする
		if( IsValidGroupID( gid ) == false )
		{
			return null;
		}


		EditWrestlerData newData				= new EditWrestlerData();
		WrestlerParam wp						= DataBase.GetWrestlerParam( pwid );
		newData.wrestlerParam.Set( wp );
		newData.editPoint						= 380;
		newData.criticalMoveName				= DataBase.GetCriticalMoveName( pwid );

		CostumeData cd							= PresetWrestlerDataMan.inst.GetPresetCostumeData( pwid, 0 );
		for( int i=0; i < 4; i++ ){
			newData.appearanceData.costumeData[i].Set( cd );
		}

		return newData;
	}

	public EditWrestlerData GetEditWrestlerData( WrestlerID wid )
	{
		int w_idx	= GetEditWrestlerIdx( wid );
		if( w_idx < 0 || w_idx >= editWrestlerData.Count ){
			return null;
		}
		return editWrestlerData[w_idx];
	}

	public bool IsUsedEditWrestlerID( WrestlerID wid )
	{
		for( int i = 0; i < editWrestlerData.Count; ++i ){
			if( editWrestlerData[i].editWrestlerID == wid ){
				return true;
			}
		}
		return false;
	}

	public bool IsUsedEditRefereeID( RefereeID id )
	{
		for( int i = 0; i < editRefereeData.Count; ++i ){
			if( editRefereeData[i].editRefereeID == id ){
				return true;
			}
		}
		return false;
	}

	public bool IsUsedEditRingID( RingID id )
	{
		for( int i = 0; i < editRingData.Count; ++i ){
			if( editRingData[i].editRingID == id ){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Scans upward from the counter until an ID is free, and leaves the counter one past the ID
	/// returned. Example: with the counter at Top and Top and Top+1 in use, it returns Top+2 and
	/// the counter becomes Top+3.
	/// </summary>
	public WrestlerID IssueEditWrestlerID()
	{
		while( true ){
			if( (int)unusedEditWrestlerIDCnt < (int)WrestlerID.EditWrestlerIDTop ){
				unusedEditWrestlerIDCnt	= WrestlerID.EditWrestlerIDTop;
			}

			if( IsUsedEditWrestlerID( unusedEditWrestlerIDCnt ) == false ){
				WrestlerID wid = unusedEditWrestlerIDCnt;
				unusedEditWrestlerIDCnt	= unusedEditWrestlerIDCnt + 1;
				return wid;
			}

			unusedEditWrestlerIDCnt	= unusedEditWrestlerIDCnt + 1;
		}
	}

	public RefereeID IssueEditRefereeID()
	{
		while( true ){
			if( (int)unusedEditRefereeIDCnt < (int)RefereeID.Edit ){
				unusedEditRefereeIDCnt	= RefereeID.Edit;
			}

			if( IsUsedEditRefereeID( unusedEditRefereeIDCnt ) == false ){
				RefereeID rid = unusedEditRefereeIDCnt;
				unusedEditRefereeIDCnt	= unusedEditRefereeIDCnt + 1;
				return rid;
			}

			unusedEditRefereeIDCnt	= unusedEditRefereeIDCnt + 1;
		}
	}

	public RingID IssueEditRingID()
	{
		while( true )
		{
			if( (int)unusedEditRingIDCnt < (int)RingID.Edit ){
				unusedEditRingIDCnt	= RingID.Edit;
			}

			if( IsUsedEditRingID( unusedEditRingIDCnt ) == false ){
				RingID rid = unusedEditRingIDCnt;
				unusedEditRingIDCnt	= unusedEditRingIDCnt + 1;
				return rid;
			}

			unusedEditRingIDCnt	= unusedEditRingIDCnt + 1;
		}
	}

	/// <summary>
	/// With issue_wid false the caller's ID is kept as it is, with no uniqueness check.
	/// </summary>
	public RefereeID AddEditReferee( RefereeData d, bool issue_wid )
	{
		if( issue_wid )
		{
			d.editRefereeID	= IssueEditRefereeID();
		}

		editRefereeData.Add(d);

		return d.editRefereeID;
	}

	public RingID AddEditRing( RingData d, bool issue_id )
	{
		if( issue_id )
		{
			d.editRingID	= IssueEditRingID();
		}

		editRingData.Add(d);

		return d.editRingID;
	}

	public WrestlerID AddEditWrestlerData( EditWrestlerData d, bool issue_wid )
	{
		if( issue_wid )
		{
			d.editWrestlerID	= IssueEditWrestlerID();
		}

		editWrestlerData.Add(d);

		return d.editWrestlerID;
	}

	public void SetEditWrestlerData( WrestlerID wid, EditWrestlerData d )
	{
		int w_idx	= GetEditWrestlerIdx( wid );
		if( w_idx < 0 || w_idx >= editWrestlerData.Count ){
			return;
		}

		editWrestlerData[w_idx].Set(d);
	}

	/// <summary>
	/// Removes the wrestler, clears it from the 8x8 backup slots, and removes it from the display
	/// order. It drops tournament or league progress that references it and returns its belts. The
	/// result is Deleted when any progress data was removed; an unknown ID returns None without
	/// touching anything.
	/// </summary>
	public LeagueTournamentProgressData.ProgressDataMod DeleteEditWrestlerData( WrestlerID wid )
	{
		LeagueTournamentProgressData.ProgressDataMod isDeleted = LeagueTournamentProgressData.ProgressDataMod.None;

		int w_idx																	= GetEditWrestlerIdx( wid );
		if( w_idx < 0 || w_idx >= editWrestlerData.Count ){
			return LeagueTournamentProgressData.ProgressDataMod.None;
		}

		editWrestlerData.RemoveAt( w_idx );
		for( int i = 0; i < 8; ++i )
		{
			for( int j = 0; j < 8; ++j )
			{
				// 開催用バックアップデータチェック
				if( GlobalParam.backup_WrestlerData[i][j].wrestlerID == wid )
				{
					GlobalParam.backup_WrestlerData[i][j].wrestlerID = WrestlerID.Invalid;
					GlobalParam.backup_WrestlerData[i][j].ctrl_no = MenuPadKind.Invalid;
					GlobalParam.flg_backup_WrestlerData[i] = false;

					// Stops only the inner loop, so each backup row clears at most one slot and
					// marks that row's flag false.
					break;
				}
			}
		}
		// The display order entry goes too, so the wrestler gets no display rank.
		this.wrestlerDispOrder.Remove( wid );


		// 進行データのバリデート
		// 進行データに対戦相手として登録されたか
		if ( GlobalParam.Tournament_CheckWrestler( wid ) != string.Empty )
		{
			GlobalParam.DeleteProgressData_Tournament();
			isDeleted = LeagueTournamentProgressData.ProgressDataMod.Deleted;
		}
		if ( LeagueController.League_CheckWrestler( wid ) != string.Empty )
		{
			LeagueController.DeleteProgressData_League();
			isDeleted = LeagueTournamentProgressData.ProgressDataMod.Deleted;
		}
		ReturnBelt( wid );


		return isDeleted;
	}

	/// <summary>
	/// Starts from 180 and adds the reward of each cleared mission. A larger subscription value
	/// wins but is capped, and stored, at 380. Example: rewards 50 + 30 give 260; a subscription
	/// value of 400 becomes 380 and is returned, while 200 returns 260. Without a MissionManager
	/// the result is 0.
	/// </summary>
	public int GetEditPoint()
	{
		if( MissionManager.GetInst() == null )
		{
			return 0;
		}
		int editPoint	= 180;

		for( int i = 0; i < this.missionClearRank.Length; ++i )
		{
			if( this.missionClearRank[i] == MissionClearRank.NotCleared )
			{
				continue;
			}

			MissionData data	= MissionManager.GetInst().GetMissionData( i );
			if( data == null ){ 
				continue;
			}
			editPoint	+= data.rewardEditPoint;
		}

		if( subscrib_EditPoint > editPoint )
		{
			if( subscrib_EditPoint > 380 )
			{
				subscrib_EditPoint = 380;
			}
			return subscrib_EditPoint;
		}

		return editPoint;
	}

	/// <summary>
	/// Returns the first renamed move name for the skill, or null when none is set.
	/// </summary>
	public string GetEditedSkillName( SkillID sid )
	{
		for( int i = 0; i < changeMove.Count; ++i )
		{
			if( changeMove[i].move_no == sid )
			{ 
				return changeMove[i].name;
			}
		}
		return null;
	}

	/// <summary>
	/// Compares each non-referee item ID with the wrestler's list index in editWrestlerData, not
	/// with its WrestlerID.
	/// </summary>
	public bool IsSubscribedWrestler(WrestlerID wid)
	{
		if( (int)wid < (int)WrestlerID.EditWrestlerIDTop ){
			return false;
		}
		int w_idx																	= GetEditWrestlerIdx( wid );
		foreach( SubscribeItemInfo d in subscribeItemInfoData )
		{
			if (d.GetItemType() == Workshop_Item.Referee)
				continue;
			if (d.GetItemId() == w_idx)
			{ 
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Needs both platform ownership and a nonzero recorded DLC version.
	/// </summary>
	public bool IsDLCInstalled( DLCEnum dlc,bool online_check=false )
	{
		if( DLC.DLCChecker.IsOwner( dlc ) == false )
		{
			return false;
		}

		if( this.dlcVersion[(int)dlc] != 0 )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Save runs to completion on the calling thread, and this returns false in every case.
	/// </summary>
	public static bool IsSaving()
	{
		return false;
	}

}
