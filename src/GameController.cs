using System;
using UnityEngine;

/// <summary>
/// セーブデータヘッダー
/// </summary>
public class SaveDataHeader
{
    /// <summary>
    /// Version number of the save format, stored with the header.
    /// </summary>
    public int ver;                                         // バージョン
    /// <summary>
    /// Number of SaveDataChunk entries that follow this header.
    /// </summary>
    public int chunkDataNum;                                // 子供ブロックの数
    /// <summary>
    /// C# zero-fills a new byte array, so the 8 reserved bytes start as 0.
    /// </summary>
    public byte[] reserved = new byte[8];                   // 8byteの空き 0初期化
}


/// <summary>
/// セーブデータチャンク
/// </summary>
public class SaveDataChunk
{
    // コンストラクタ
    public SaveDataChunk()
    {
    }

    public SaveDataChunkKind chunkKind;                   // 記録するデータの種類
    public int ver;                                         // バージョンの記録
    /// <summary>
    /// Offset of this chunk's data block inside the save data.
    /// </summary>
    public long top;                                        // データブロックの先頭位置
};

/// <summary>
/// オプション設定
/// </summary>
public class OptionSettings
{
    /// <summary>
    /// Volumes are ints. Their range is set by the code that uses them.
    /// </summary>
    public int seVol;							// efective sound volume
    public int voiceVol;						// voice sound volume
    public int cheerVol;						// cheer sound volume
    public int bgmVol_Menu;						// bgm volume at title scene
    public int bgmVol_Entrance;					// bgm volume at entrance scene
    public int bgmVol_Match;					// bgm volume at match scene
    public bool vibration;						// vibration
    public bool isSkipEntranceScene;			// skip entrance scene
    public ScreenMode screenMode;				// screen mode
    public Language language;					// langage
    public bool V_Sync;							// V_Sync setting
    public int ScreenSize;						// resolution
    public bool useTextureCache;				// use image cache
};

/// <summary>
/// 統計情報
/// </summary>
public class Statistics
{
    public int matchNum;			// 試合数
    public int editWrestlerNum;		// 作成輪数
    public int editRefereeNum;		// 作成審判数
    public int editBeltNum;			// 作成ベルト数
    public int editRingNum;			// 作成リング数
};

// プリセット選手の所属情報
public class PresetWrestlerGroupInfo
{
    // コンストラクタ
    public PresetWrestlerGroupInfo(WrestlerID wid, int gid)
    {
        wrestlerID = wid;
        groupID = gid;
    }

    public WrestlerID wrestlerID;
    public int groupID;
};

// 団体情報
public class OrganizationInfo
{
    public int logoID;
    public PresetOrganizationID presetOrgID;
    public string longName = String.Empty;
    public string shortName = String.Empty;

    // コンストラクタ
    public OrganizationInfo()
    {
        // Edit marks a user-made organization, not a preset one.
        presetOrgID = PresetOrganizationID.Edit;
    }

    // コンストラクタ
    public OrganizationInfo(PresetOrganizationID id, Language lang)
    {
        // The lang value indexes the preset's name array, so each Language value needs a matching
        // slot.
        PresetOrganizationInfo info = OrganizationDataManager.inst.GetPresetOrganizationInfo(id);
        longName = info.longName[(int)lang];
        shortName = info.shortName[(int)lang];

        presetOrgID = id;
    }
};

// グループ情報
public class GroupInfo
{
    public int organizationID;
    public WrestlerAlignmentEnum alignment;
    public PresetGroupID presetGroupID;
    public string longName = String.Empty;
    public string shortName = String.Empty;

    // コンストラクタ
    public GroupInfo()
    {
        // Edit marks a user-made group. organizationID and alignment keep their default values.
        presetGroupID = PresetGroupID.Edit;
    }

    // コンストラクタ
    public GroupInfo(PresetGroupID id, int oid, Language lang)
    {
        // The group's organization comes from oid, not from the preset data.
        PresetGroupInfo info = GroupDataManager.inst.GetPresetGroupInfo(id);
        longName = info.longName[(int)lang];
        shortName = info.shortName[(int)lang];
        organizationID = oid;
        alignment = info.alignment;
        presetGroupID = id;
    }
}
