/*
 * Holds one installed Steam Workshop subscription record and its binary save format. SubscribeItem
 * is the JSON envelope that pairs an item type with its payload text. SubscribeItemInfo keeps the
 * Steam file id, timestamp, path, title, type, subtype, local item id and file name. The version
 * constructor reads the version 0 or 1 layout, FileSave writes the version 1 layout, and IsUpdate
 * decides whether a download must be installed again.
 */
using Steamworks;
using System.IO;
using UnityEngine;

/// <summary>
/// Serializable with public fields so JsonUtility can write and read it in
/// GetSerializeSubscribeItem and GetDeserializeSubscribeItem.
/// </summary>
[System.Serializable]
public class SubscribeItem
{
	public Workshop_Item ItemType;
	public string ItemJson;
}

public class SubscribeItemInfo
{
    private ulong m_PublishFileId;  // Steam Workshop 上での識別 ID

    private uint m_FileTimeStamp;   // 日付（ファイル保存された時間をチェックする）

    private string m_FilePath;      // フォルダーパス保存

    private string m_ItemTitle;     // アイテム名

    private Workshop_Item m_Item;   // アイテム種類

    private int m_SubItem;          // サブ種別

    private int m_ItemId;           // アイテムのID

    private string m_ItemName;      // アイテム名

    public SubscribeItemInfo(ulong publishFileId, string filePath, uint timestamp, Workshop_Item item, int subItem, int itemId, string itemName, string title)
    {
        m_PublishFileId = publishFileId;
        m_FilePath = filePath;
        m_FileTimeStamp = timestamp;
        m_ItemTitle = title;
        m_ItemId = itemId;
        m_Item = item;
        m_SubItem = subItem;
        m_ItemName = itemName;
    }

    public SubscribeItemInfo(SubscribeItemInfo source)
    {
        CopyFrom(source);
    }

    public SubscribeItemInfo(int version, BinaryReader reader)
    {
        // Any version other than 0 or 1 reads nothing and leaves every field at its default.
        switch (version)
        {
            case 0:
                FileLoad_0(reader);
                break;
            case 1:
                FileLoad_1(reader);
                break;
        }
    }

    public void CopyFrom(SubscribeItemInfo source)
    {
        m_PublishFileId = source.m_PublishFileId;
        m_FileTimeStamp = source.m_FileTimeStamp;
        m_FilePath = source.m_FilePath;
        m_ItemTitle = source.m_ItemTitle;
        m_Item = source.m_Item;
        m_SubItem = source.m_SubItem;
        m_ItemId = source.m_ItemId;
        m_ItemName = source.m_ItemName;
    }

    /// <summary>
    /// The version 0 layout has no subtype and no file name, so these get 0 and an empty string.
    /// The remaining fields are read in the same order as version 1.
    /// </summary>
    public void FileLoad_0(BinaryReader reader)
    {
        m_PublishFileId = reader.ReadUInt64();
        m_FileTimeStamp = reader.ReadUInt32();
        m_FilePath = reader.ReadString();
        m_ItemTitle = reader.ReadString();
        m_Item = (Workshop_Item)reader.ReadInt32();
        m_SubItem = 0;
        m_ItemId = reader.ReadInt32();
        m_ItemName = string.Empty;
    }

    public void FileLoad_1(BinaryReader reader)
    {
        m_PublishFileId = reader.ReadUInt64();
        m_FileTimeStamp = reader.ReadUInt32();
        m_FilePath = reader.ReadString();
        m_ItemTitle = reader.ReadString();
        m_Item = (Workshop_Item)reader.ReadInt32();
        m_SubItem = reader.ReadInt32();
        m_ItemId = reader.ReadInt32();
        m_ItemName = reader.ReadString();
    }

    /// <summary>
    /// Writes the version 1 field order exactly. FileLoad_1 must read in this same order, or every
    /// later field shifts.
    /// </summary>
    public void FileSave(BinaryWriter writer)
    {
        writer.Write(m_PublishFileId);
        writer.Write(m_FileTimeStamp);
        writer.Write(m_FilePath);
        writer.Write(m_ItemTitle);
        writer.Write((int)m_Item);
        writer.Write(m_SubItem);
        writer.Write(m_ItemId);
        writer.Write(m_ItemName);
    }

    public ulong GetPublishFileId()
    {
        return m_PublishFileId;
    }

    public bool IsUpdate(uint timestamp)
    {
        // Craft items are reinstalled when their texture file is gone from the game data folder,
        // even if the timestamp is unchanged.
        if ((m_Item == Workshop_Item.RingCraft || m_Item == Workshop_Item.CharaCraft) && (false == File.Exists(SubscribeItemManager.GetTexCraftGameDataDirectoryPath(m_Item, m_SubItem) + m_ItemName)))
        {
            return true;
        }

        // Otherwise only a strictly newer timestamp counts: a stored 100 with an incoming 100
        // gives false, while an incoming 101 gives true.
        return timestamp > m_FileTimeStamp;
    }

    public string GetFilePath()
    {
        return m_FilePath;
    }

    public void SetTimeStamp(uint timestamp)
    {
        m_FileTimeStamp = timestamp;
    }

    public uint GetTimeStamp()
    {
        return m_FileTimeStamp;
    }

    public void SetItemTitle(string title)
    {
        m_ItemTitle = title;
    }

    public string GetItemTitle()
    {
        return m_ItemTitle;
    }

    public void SetItemType(Workshop_Item item)
    {
        m_Item = item;
    }

    public Workshop_Item GetItemType()
    {
        return m_Item;
    }

    public void SetSubItemType(int subItem)
    {
        m_SubItem = subItem;
    }

    public int GetSubItemType()
    {
        return m_SubItem;
    }

    public int GetItemId()
    {
        return m_ItemId;
    }

    public void SetItemName(string name)
    {
        m_ItemName = name;
    }

    public string GetItemName()
    {
        return m_ItemName;
    }

    /// <summary>
    /// Called after a lower-numbered item of the same type is removed, so ids 3 and 4 become 2 and
    /// 3 once item 2 is deleted.
    /// </summary>
    public void ShiftItemId()
    {
        m_ItemId--;
    }
}
