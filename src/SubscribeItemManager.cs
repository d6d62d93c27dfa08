/*
 * Installs, updates and removes Steam Workshop subscriptions and keeps the saved SubscribeItemInfo
 * list aligned with local edit data. InstallItem locates the downloaded file and sends
 * extensionless files to the wrestler or referee JSON path and .pttex files to the craft texture
 * path. It then records or refreshes the entry through AddData. UninstallItem and DeleteEditItem
 * delete local data and renumber the item ids held here and in PublishInfoManager so they keep
 * pointing at list positions. Craft textures are written as png files whose names begin with the
 * publish file id and _SSR_, and the regex helpers read that id back so DeleteUnsubscribedItem can
 * delete files for items no longer subscribed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

public class SubscribeItemManager
{
	/// <summary>
	/// Steamアイテム用のプレフィックス.
	/// </summary>
	private const string SUBSCRIBE_ITEM_KEYWORD = "SSR_";

	/// <summary>
	/// Steamアイテム用のプレフィックスフォーマット.
	/// </summary>
	private const string SUBSCRIBE_ITEM_PREFIX_FORMAT = "{0}_SSR_";

	/// <summary>
	/// Steamが管理形式に利用する拡張子なし、SSR_付きプレフィックス抽出用の正規表現式.
	/// </summary>
	private const string REGEX_PATTERN_PREFIX_WITHOUT_NAME_EXTENSION = @"^[0-9]+_SSR_";

	/// <summary>
	/// プレフィックスの公開ファイルIDを取得するための正規表現式.
	/// </summary>
	private const string REGEX_PATTERN_PUBLISH_FILE_ID_WITHOUT_PREFIX = @"^[0-9]+_";

	/// <summary>
	/// Lazily created by GetInst on its first call.
	/// </summary>
	private static SubscribeItemManager s_Inst;

	static SubscribeItemManager()
    {
        List<SubscribeItemInfo> itemdata_list = SaveData.GetInst().subscribeItemInfoData;
    }

    private static void ModifyInvalidEditWrestlerData()
    {
        // Runs the DataCorrector fixes on the costume and parameter data of every saved wrestler,
        // in list order.
        List<EditWrestlerData> wrestlerDataList = SaveData.GetInst().editWrestlerData;
        int wrestlerDataListCount = wrestlerDataList.Count;
        for (int i = 0; i < wrestlerDataListCount; i++)
        {
            var appearanceData = wrestlerDataList[i].appearanceData;
            var costumeData = appearanceData.costumeData;
			DataCorrector.ModifyEmptyWrestlerCostume(costumeData);
            var wrestlerParamData = wrestlerDataList[i].wrestlerParam;
			DataCorrector.ModifyWrestlerParameter(wrestlerParamData);
        }
    }

    /// <summary>
    /// When an entry already exists it is updated in place. Wrestler and referee entries get only
    /// the new title and timestamp and keep their item id, while craft entries also take the type,
    /// subtype and file name found by the install. Only when itemInfo is null is a new entry
    /// appended to the saved list, and that entry stores folderPath rather than the file path
    /// inside it.
    /// </summary>
    private void AddData(SubscribeItemInfo itemInfo, ulong publishFileId, string folderPath, uint timestamp, Workshop_Item item, int subItem, int itemId, string itemName, string title)
    {
        if (itemInfo != null)
        {
            if (item == Workshop_Item.Wrestler || item == Workshop_Item.Referee)
            {
                itemInfo.SetItemTitle(title);
                itemInfo.SetTimeStamp(timestamp);
            }
            else if(item == Workshop_Item.RingCraft || item == Workshop_Item.CharaCraft)
            {
                itemInfo.SetItemTitle(title);
                itemInfo.SetTimeStamp(timestamp);
                itemInfo.SetItemType(item);
                itemInfo.SetSubItemType(subItem);
                itemInfo.SetItemName(itemName);
            }
            return;
        }

		itemInfo = new SubscribeItemInfo(publishFileId, folderPath, timestamp, item, subItem, itemId, itemName, title);
        SaveData.GetInst().subscribeItemInfoData.Add(itemInfo);
    }

    /// <summary>
    /// Linear search by Steam file id. Returns the saved entry itself, not a copy, so InstallItem
    /// and AddData change the stored record directly.
    /// </summary>
    private SubscribeItemInfo GetSubscribeItemInfo(ulong publishFileId)
    {
        List<SubscribeItemInfo> itemInfo_list = SaveData.GetInst().subscribeItemInfoData;
        for (int i = 0; i < itemInfo_list.Count; i++ )
        {
            if(publishFileId == itemInfo_list[i].GetPublishFileId())
            {
                return itemInfo_list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Any exception from Directory.GetFiles, such as a missing folder, is swallowed and yields
    /// null, which InstallItem treats like an empty folder.
    /// </summary>
    private string[] GetDirectoryFiles(string folderPath)
    {
        string[] filenames = null;
        try
        {
            filenames = Directory.GetFiles(folderPath);
        }
        catch (Exception)
        {
        }
        return filenames;
    }

    public void InstallItem(ulong publishFileId, string folderPath, bool isLegacyFile, uint timestamp, string title)
    {
        // An entry that exists and does not need an update ends the install early; a missing entry
        // always proceeds as a new install.
        var itemInfo = GetSubscribeItemInfo(publishFileId);
        if (itemInfo != null)
        {
            if (itemInfo.IsUpdate(timestamp) == false)
            {
                return;
            }
        }

        // フォルダパスから対象のファイルパスを取得する
        string targetPath = string.Empty;
        // A legacy download is the file itself. Otherwise the first file listed in the download
        // folder is used, and an empty or unreadable folder leaves targetPath empty.
        if (isLegacyFile)
        {
            targetPath = folderPath;
        }
        else
        {
            string[] filenames = GetDirectoryFiles(folderPath);
            if (filenames != null
                && filenames.Length > 0)
            {
                targetPath = filenames[0];
            }
        }
        if (targetPath == string.Empty)
        {
            return;
        }
        // ファイルパスから判定する
        string ext = Path.GetExtension(targetPath);
        // Exceptions from either install path are swallowed, so a failed install returns before
        // AddData and no saved entry is added or refreshed.
        try
        {
            bool result = false;
            var data = new InstallItemData();
            // A new install starts with no type, subtype 0, item id -1 and no file name. An update
            // starts from the stored values so the helpers can overwrite the same local slot.
            if (itemInfo == null)
            {
                data.isNew = true;
                data.publishFileId = publishFileId;
                data.filePath = targetPath;
                data.item = Workshop_Item.None;
                data.subItem = 0;
                data.itemId = -1;
                data.itemName = string.Empty;
            }
            else
            {
                data.isNew = false;
                data.publishFileId = publishFileId;
                data.filePath = targetPath;
                data.item = itemInfo.GetItemType();
                data.subItem = itemInfo.GetSubItemType();
                data.itemId = itemInfo.GetItemId();
                data.itemName = itemInfo.GetItemName();
            }
            // An empty extension marks wrestler or referee JSON, and .pttex marks a craft texture.
            // Any other extension leaves result false, so nothing is recorded.
            if(ext == string.Empty)
            {
                result = InstallEditCharaData(ref data);
            }
            else if(ext == ".pttex")
            {
                result = InstallCraftTextureData(ref data);
            }
            if (false == result)
            {
                return;
            }
            // Runs only after a successful install, passing the type, subtype, item id and file
            // name that the helper filled in through the ref struct.
            AddData(itemInfo, publishFileId, folderPath, timestamp, data.item, data.subItem, data.itemId, data.itemName, title);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Reads the downloaded text, unwraps the SubscribeItem envelope and builds a wrestler or
    /// referee from the inner JSON. New items are registered, and existing ones are overwritten at
    /// their stored id. The returned id is written back into itemData for AddData. Returns false
    /// when no builder matches or the type is neither wrestler nor referee.
    /// </summary>
    private bool InstallEditCharaData(ref InstallItemData itemData)
    {
        string jsonString = FileReadItemData(itemData.filePath);
        var item = GetDeserializeSubscribeItem(jsonString);
        if(item.ItemType == Workshop_Item.Wrestler)
        {
            itemData.item = Workshop_Item.Wrestler;
            EditWrestlerData wrestler = null;
            // The more specific markers are tested first because "WRESTLER_DATA" is a substring of
            // both longer markers; testing it first would send every payload to
            // WorkShop_CreateWrestlerData.
            if (item.ItemJson.IndexOf("WRESTLER_DATA_VERSION") != -1)
            {
                wrestler = SubscribeItemData_Wrestler.WorkShop_CreateWrestlerData_Version(item.ItemJson);
            }
            else if (item.ItemJson.IndexOf("WRESTLER_DATA__NEW") != -1)
            {
                wrestler = SubscribeItemData_Wrestler.WorkShop_CreateWrestlerData_New(item.ItemJson);
            }
            else if (item.ItemJson.IndexOf("WRESTLER_DATA") != -1)
            {
                wrestler = SubscribeItemData_Wrestler.WorkShop_CreateWrestlerData(item.ItemJson);
            }
            if (wrestler == null)
            {
                return false;
            }
            if (itemData.isNew)
            {
                itemData.itemId = SubscribeItemData_Wrestler.WorkShop_RegistWrestlerData(wrestler);
            }
            else
            {
                itemData.itemId = SubscribeItemData_Wrestler.WorkShop_OverrideWrestlerData(itemData.itemId, wrestler);
            }
			// Looks up the wrestler at the id just registered or overwritten and deletes the
			// texture cache file for its editWrestlerID.
			var editWrestlerData = SaveData.inst.editWrestlerData[itemData.itemId];
			WrestlerTexCache.DeleteCahceFile(editWrestlerData.editWrestlerID);
		}
        else if(item.ItemType == Workshop_Item.Referee)
        {
            itemData.item = Workshop_Item.Referee;
            RefereeData referee = null;
            // Same ordering as for wrestlers: "REFREE_DATA_VERSION" contains "REFREE_DATA", so the
            // longer marker must be tested first.
            if (item.ItemJson.IndexOf("REFREE_DATA_VERSION") != -1)
            {
                referee = SubscribeItemData_Referee.WorkShop_CreateRefereeData_Version(item.ItemJson);
            }
            else if (item.ItemJson.IndexOf("REFREE_DATA") != -1)
            {
                referee = SubscribeItemData_Referee.WorkShop_CreateRefereeData(item.ItemJson);
            }

            if (referee == null)
            {
                return false;
            }
            if (itemData.isNew)
            {
                itemData.itemId = SubscribeItemData_Referee.WorkShop_RegistRefereeData(referee);
            }
            else
            {
                itemData.itemId = SubscribeItemData_Referee.WorkShop_OverrideRefereeData(itemData.itemId, referee);
            }
        }
        else
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Loads the .pttex file into a user texture, derives the workshop type and subtype from its
    /// kind, and writes the decompressed image as a png into that kind's game data folder. The
    /// written file name is stored in itemData.itemName, which IsUpdate, UninstallItem and
    /// GetTexCraftGameDataFilePath later use to find the file. An unmapped kind returns false
    /// before anything is written.
    /// </summary>
    private bool InstallCraftTextureData(ref InstallItemData itemData)
    {
        PaintTool.Pnt_UserTexture uv_tex = new PaintTool.Pnt_UserTexture();
        PaintTool.Pnt_PaintToolIO.LoadAsGameData(itemData.filePath, uv_tex);
        if (false == ConvertTexKindToWorkshopItem((PaintTool.EditTexKindEnum)uv_tex.kind, out itemData.item, out itemData.subItem))
        {
            return false;
        }
        // For publish id 12345 and a file path ending in logo.pttex, this yields
        // 12345_SSR_logo.png.
        string writeFileName = CreateSubscribeFileName(itemData.publishFileId, itemData.filePath);

        // 保存先ディレクトリの作成
        string targetFolderPath = GetTexCraftGameDataDirectoryPath(itemData.item, itemData.subItem);
        // The folder is created if absent so that WriteAllBytes below does not fail on a missing
        // directory.
        if (Directory.Exists(targetFolderPath) == false)
        {
            Directory.CreateDirectory(targetFolderPath);
        }

		// 上書き保存の場合は以前のファイルを削除
		if (false == itemData.isNew)
        {
            List<string> filePaths = new List<string>();
            List<DateTime> fileTimes = new List<DateTime>();
            PaintTool.Pnt_PaintToolIO.GetFileInfo(targetFolderPath, ".png", filePaths, fileTimes);
            for (int i = 0; i < filePaths.Count; i++)
            {
                // On an update, the first png whose name prefix carries this publish id is deleted
                // before writing, because the name written below comes from the new download's
                // file name.
                if (itemData.publishFileId.ToString() == GetTexCraftGameDataPublishFileIDWithoutNameExtension(filePaths[i]))
                {
                    if (File.Exists(filePaths[i]))
                    {
                        File.Delete(filePaths[i]);
                    }
                    break;
                }
            }
        }
        // The image bytes are decompressed with ZipLib before writing; the folder path and file
        // name are joined by plain concatenation.
        File.WriteAllBytes(targetFolderPath + writeFileName, ZipLib.Decompress(uv_tex.image));
        itemData.itemName = writeFileName;
        return true;
    }

	/// <summary>
	/// Steamの公開ファイルID付きファイル名を作成する.
	/// </summary>
	/// <param name="publishFileId">Steamの公開ファイルID.</param>
	/// <param name="filePath">ゲーム内データのファイルパス.</param>
	/// <returns>拡張子を含んだ作成したファイル名.</returns>
	public string CreateSubscribeFileName(ulong publishFileId, string filePath)
    {
		// Uses only the file name without its extension, so the download folder is dropped and the
		// extension is replaced by .png.
		return string.Format(SUBSCRIBE_ITEM_PREFIX_FORMAT, publishFileId) + Path.GetFileNameWithoutExtension(filePath) + ".png";
    }

    private string FileReadItemData(string filePath)
    {
        // Returns an empty string when the file cannot be opened or read, since the exception is
        // swallowed.
        string result = string.Empty;
        try
        {
            using (StreamReader reader = new StreamReader(filePath))
            {
                result = reader.ReadToEnd();
            }
        }
        catch(Exception)
        {
        }
        return result;
    }

    /// <summary>
    /// Iterates from the end so RemoveAt does not skip the entry that slides into the removed slot.
    /// Wrestler and referee entries whose item id is at or past the end of the matching edit data
    /// list are dropped, and craft entries are kept.
    /// </summary>
    private void RemoveInvalidSubscribeItemInfo()
    {
        List<SubscribeItemInfo> itemInfo_list = SaveData.GetInst().subscribeItemInfoData;
        for(int i = itemInfo_list.Count-1; i >= 0; i--)
        {
            switch(itemInfo_list[i].GetItemType())
            {
                case Workshop_Item.Wrestler:
                    if(itemInfo_list[i].GetItemId() >= SaveData.GetInst().editWrestlerData.Count)
                    {
                        itemInfo_list.RemoveAt(i);
                    }
                    break;
                case Workshop_Item.Referee:
                    if (itemInfo_list[i].GetItemId() >= SaveData.GetInst().editRefereeData.Count)
                    {
                        itemInfo_list.RemoveAt(i);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    public SubscribeItemInfo GetSubscribeItemInfo(Workshop_Item item,int item_id)
    {
        List<SubscribeItemInfo> itemInfo_list = SaveData.GetInst().subscribeItemInfoData;
        for(int i = 0; i < itemInfo_list.Count; i++)
        {
            if(itemInfo_list[i].GetItemType() == item && itemInfo_list[i].GetItemId() == item_id)
            {
                // Returns a copy, so callers can change it without touching the saved record;
                // returns null when no entry has this type and id.
                return new SubscribeItemInfo(itemInfo_list[i]);
            }
        }
        return null;
    }

    /// <summary>
    /// Deletes the local data first, then removes the saved entry. Wrestlers and referees are
    /// matched by type and item id, and every later entry of that type is shifted down by one while
    /// the linked publish info entries are renumbered, so ids still match list positions. Craft
    /// entries are matched by type, subtype and file name and need no renumbering. Returns the
    /// value from the wrestler deletion, or None for other types.
    /// </summary>
    public LeagueTournamentProgressData.ProgressDataMod UninstallItem(SubscribeItemInfo info)
    {
        var sortedDataMod = LeagueTournamentProgressData.ProgressDataMod.None;

        // 始めにデータを削除する
        if (info.GetItemType() == Workshop_Item.Wrestler)
        {
            sortedDataMod = SubscribeItemData_Wrestler.DeleteEditWrestlerData(info.GetItemId());
        }
        else if (info.GetItemType() == Workshop_Item.Referee)
        {
            SubscribeItemData_Referee.DeleteEdiRefereeData(info.GetItemId());
        }
        else if(info.GetItemType() == Workshop_Item.RingCraft)
        {
            PaintTool.EditTexKindEnum textureKind;
            // The texture file lives in the folder for its paint tool kind, joined with the stored
            // file name; a missing file is not an error.
            if (ConvertWorkshopItemToTexKind(info.GetItemType(), info.GetSubItemType(), out textureKind))
            {
                string filePath = PaintTool.Pnt_PaintToolGlobal.GetExternalImagePath(textureKind) + info.GetItemName();
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
        }
        else
        {
            PaintTool.EditTexKindEnum textureKind;
            if (info.GetItemType() == Workshop_Item.CharaCraft && ConvertWorkshopItemToTexKind(info.GetItemType(), info.GetSubItemType(), out textureKind))
            {
                string filePath = PaintTool.Pnt_PaintToolGlobal.GetExternalImagePath(textureKind) + info.GetItemName();
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
        }

        List<SubscribeItemInfo> itemInfo_list = SaveData.GetInst().subscribeItemInfoData;
        if (info.GetItemType() == Workshop_Item.Wrestler || info.GetItemType() == Workshop_Item.Referee)
        {
            // The removal stops at the first match, and the shift pass then starts again from the
            // front over the shortened list.
            for (int i = 0; i < itemInfo_list.Count; i++)
            {
                if (itemInfo_list[i].GetItemType() == info.GetItemType() && itemInfo_list[i].GetItemId() == info.GetItemId())
                {
                    itemInfo_list.RemoveAt(i);
                    break;
                }
            }

            for (int i = 0; i < itemInfo_list.Count; i++)
            {
                if (itemInfo_list[i].GetItemType() == info.GetItemType() && itemInfo_list[i].GetItemId() > info.GetItemId())
                {
                    itemInfo_list[i].ShiftItemId();
                }
            }

            //紐づいているパブリッシュ情報のアイテムIDをシフトする
            PublishInfoManager.ShiftClientIds(info.GetItemType(), info.GetItemId());
        }
        else
        {
            for (int i = 0; i < itemInfo_list.Count; i++)
            {
                if (itemInfo_list[i].GetItemType() == info.GetItemType() && itemInfo_list[i].GetSubItemType() == info.GetSubItemType() && (itemInfo_list[i].GetItemName() == info.GetItemName()))
                {
                    itemInfo_list.RemoveAt(i);
                    break;
                }
            }
        }

        return sortedDataMod;
    }

	public void DeleteEditItem(Workshop_Item item, int item_id)
    {
        // Negative ids are ignored, so nothing is removed or shifted.
        if(item_id < 0)
        {
            return;
        }

        // The publish record is removed before the shift. Shifting first could give a higher entry
        // the deleted id, and DeleteSaveData would then remove whichever of the two comes first in
        // the list.
        PublishInfoManager.DeleteSaveData(item, item_id);
        PublishInfoManager.ShiftClientIds(item, item_id);

        List<SubscribeItemInfo> itemInfo_list = SaveData.GetInst().subscribeItemInfoData;
		// Entries above item_id move down by one, so with item 2 deleted, ids 3 and 4 become 2 and
		// 3.
		for(int i = 0; i < itemInfo_list.Count; i++)
        {
            if (itemInfo_list[i].GetItemType() == item && itemInfo_list[i].GetItemId() > item_id)
            {
                itemInfo_list[i].ShiftItemId();
            }
        }
    }

    /// <summary>
    /// Returns copies of every saved entry of the given type, in saved order, or an empty list when
    /// none match.
    /// </summary>
    public List<SubscribeItemInfo> GetSubscribeItemInfoList(Workshop_Item item)
    {
        List<SubscribeItemInfo> itemInfo_list = SaveData.GetInst().subscribeItemInfoData;
        List<SubscribeItemInfo> retItemInfo_list = new List<SubscribeItemInfo>();
        foreach (var itemInfo in itemInfo_list)
        {
            if (item == itemInfo.GetItemType())
            {
                retItemInfo_list.Add(new SubscribeItemInfo(itemInfo));
            }
        }
        return retItemInfo_list;
    }

    public static SubscribeItemManager GetInst()
    {
        if(s_Inst == null )
        {
            s_Inst = new SubscribeItemManager();
        }
        return s_Inst;
    }

	/// <summary>
	/// Maps a paint tool texture kind to a workshop type and subtype. Parts_Body, Parts_ForeArm,
	/// Parts_Shin and Parts_Foot map to the differently named Parts_Waist, Parts_LowerArm,
	/// Parts_Calf and Parts_Feet. Unmapped kinds return false with None and 0.
	/// </summary>
	public static bool ConvertTexKindToWorkshopItem(PaintTool.EditTexKindEnum etex_kind, out Workshop_Item item, out int sub_item)
    {
        item = Workshop_Item.None;
        sub_item = 0;
        switch(etex_kind)
        {
            case PaintTool.EditTexKindEnum.Parts_Face:
                item = Workshop_Item.CharaCraft;
                sub_item = (int)Workshop_SubItem_CharaCraft.Parts_Face;
                break;
            case PaintTool.EditTexKindEnum.Parts_Chest:
                item = Workshop_Item.CharaCraft;
                sub_item = (int)Workshop_SubItem_CharaCraft.Parts_Chest;
                break;
            case PaintTool.EditTexKindEnum.Parts_Body:
                item = Workshop_Item.CharaCraft;
                sub_item = (int)Workshop_SubItem_CharaCraft.Parts_Waist;
                break;
            case PaintTool.EditTexKindEnum.Parts_UpperArm:
                item = Workshop_Item.CharaCraft;
                sub_item = (int)Workshop_SubItem_CharaCraft.Parts_UpperArm;
                break;
            case PaintTool.EditTexKindEnum.Parts_ForeArm:
                item = Workshop_Item.CharaCraft;
                sub_item = (int)Workshop_SubItem_CharaCraft.Parts_LowerArm;
                break;
            case PaintTool.EditTexKindEnum.Parts_Shin:
                item = Workshop_Item.CharaCraft;
                sub_item = (int)Workshop_SubItem_CharaCraft.Parts_Calf;
                break;
            case PaintTool.EditTexKindEnum.Parts_Thigh:
                item = Workshop_Item.CharaCraft;
                sub_item = (int)Workshop_SubItem_CharaCraft.Parts_Thigh;
                break;
            case PaintTool.EditTexKindEnum.Parts_Hand:
                item = Workshop_Item.CharaCraft;
                sub_item = (int)Workshop_SubItem_CharaCraft.Parts_Hand;
                break;
            case PaintTool.EditTexKindEnum.Parts_Foot:
                item = Workshop_Item.CharaCraft;
                sub_item = (int)Workshop_SubItem_CharaCraft.Parts_Feet;
                break;
            case PaintTool.EditTexKindEnum.Ring_Mat:
                item = Workshop_Item.RingCraft;
                sub_item = (int)Workshop_SubItem_RingCraft.RingMat;
                break;
            case PaintTool.EditTexKindEnum.Ring_Curtain:
                item = Workshop_Item.RingCraft;
                sub_item = (int)Workshop_SubItem_RingCraft.Curtain;
                break;
            case PaintTool.EditTexKindEnum.Ring_Cornermat:
                item = Workshop_Item.RingCraft;
                sub_item = (int)Workshop_SubItem_RingCraft.Cornermat; ;
                break;
            case PaintTool.EditTexKindEnum.Ring_Post:
                item = Workshop_Item.RingCraft;
                sub_item = (int)Workshop_SubItem_RingCraft.Post; ;
                break;
            default:
                return false;
        }
        return true;
    }

	/// <summary>
	/// Inverse of ConvertTexKindToWorkshopItem for ring and chara craft subtypes; an unknown
	/// subtype of either returns false.
	/// </summary>
	public static bool ConvertWorkshopItemToTexKind(Workshop_Item item, int sub_item, out PaintTool.EditTexKindEnum etex_kind)
    {
        etex_kind = PaintTool.EditTexKindEnum.Parts_Face;
        switch (item)
        {
            case Workshop_Item.RingCraft:
                switch((Workshop_SubItem_RingCraft)sub_item)
                {
                    case Workshop_SubItem_RingCraft.RingMat:
                        etex_kind = PaintTool.EditTexKindEnum.Ring_Mat;
                        break;
                    case Workshop_SubItem_RingCraft.Curtain:
                        etex_kind = PaintTool.EditTexKindEnum.Ring_Curtain;
                        break;
                    case Workshop_SubItem_RingCraft.Cornermat:
                        etex_kind = PaintTool.EditTexKindEnum.Ring_Cornermat;
                        break;
                    case Workshop_SubItem_RingCraft.Post:
                        etex_kind = PaintTool.EditTexKindEnum.Ring_Post;
                        break;
                    default:
                        return false;
                }
                break;
            case Workshop_Item.CharaCraft:
                switch ((Workshop_SubItem_CharaCraft)sub_item)
                {
                    case Workshop_SubItem_CharaCraft.Parts_Face:
                        etex_kind = PaintTool.EditTexKindEnum.Parts_Face;
                        break;
                    case Workshop_SubItem_CharaCraft.Parts_Chest:
                        etex_kind = PaintTool.EditTexKindEnum.Parts_Chest;
                        break;
                    case Workshop_SubItem_CharaCraft.Parts_Waist:
                        etex_kind = PaintTool.EditTexKindEnum.Parts_Body;
                        break;
                    case Workshop_SubItem_CharaCraft.Parts_UpperArm:
                        etex_kind = PaintTool.EditTexKindEnum.Parts_UpperArm;
                        break;
                    case Workshop_SubItem_CharaCraft.Parts_LowerArm:
                        etex_kind = PaintTool.EditTexKindEnum.Parts_ForeArm;
                        break;
                    case Workshop_SubItem_CharaCraft.Parts_Hand:
                        etex_kind = PaintTool.EditTexKindEnum.Parts_Hand;
                        break;
                    case Workshop_SubItem_CharaCraft.Parts_Thigh:
                        etex_kind = PaintTool.EditTexKindEnum.Parts_Thigh;
                        break;
                    case Workshop_SubItem_CharaCraft.Parts_Calf:
                        etex_kind = PaintTool.EditTexKindEnum.Parts_Shin;
                        break;
                    case Workshop_SubItem_CharaCraft.Parts_Feet:
                        etex_kind = PaintTool.EditTexKindEnum.Parts_Foot;
                        break;
                    default:
                        return false;
                }
                break;
            default:
                break;
        }
        return true;
    }

	/// <summary>
	/// Each ring subtype has its own folder from Pnt_PaintToolGlobal, while every chara craft
	/// subtype shares the single folder from Pnt_PaintToolConst. Unknown ring subtypes and other
	/// types give an empty string. Callers append a file name to the result directly.
	/// </summary>
	public static string GetTexCraftGameDataDirectoryPath(Workshop_Item item, int sub_item)
    {
        switch (item)
        {
            case Workshop_Item.RingCraft:
                switch ((Workshop_SubItem_RingCraft)sub_item)
                {
                    case Workshop_SubItem_RingCraft.RingMat:
                        return PaintTool.Pnt_PaintToolGlobal.GetExternalImagePath(PaintTool.EditTexKindEnum.Ring_Mat);
                    case Workshop_SubItem_RingCraft.Curtain:
                        return PaintTool.Pnt_PaintToolGlobal.GetExternalImagePath(PaintTool.EditTexKindEnum.Ring_Curtain);
                    case Workshop_SubItem_RingCraft.Cornermat:
                        return PaintTool.Pnt_PaintToolGlobal.GetExternalImagePath(PaintTool.EditTexKindEnum.Ring_Cornermat);
                    case Workshop_SubItem_RingCraft.Post:
                        return PaintTool.Pnt_PaintToolGlobal.GetExternalImagePath(PaintTool.EditTexKindEnum.Ring_Post);
                    default:
                        break;
                }
                break;
            case Workshop_Item.CharaCraft:
                return PaintTool.Pnt_PaintToolConst.GetExternalImagePath();
            default:
                break;
        }
        return string.Empty;
    }

        
	/// <summary>
	/// Wrestler and referee entries have no texture file, so they give an empty path.
	/// </summary>
	public static string GetTexCraftGameDataFilePath(SubscribeItemInfo info)
    {
        if (info.GetItemType() == Workshop_Item.Wrestler || info.GetItemType() == Workshop_Item.Referee)
        {
            return string.Empty;
        }
        return GetTexCraftGameDataDirectoryPath(info.GetItemType(), info.GetSubItemType()) + info.GetItemName();
    }

	/// <summary>
	/// ゲーム内データファイルから拡張子を除いた公開ファイルID追加プレフィックスを取得する.
	/// </summary>
	/// <param name="fileName">ゲーム内データのファイル名.</param>
	/// <returns>.SSR_まで含んだプレフィックス名.取得できなかった場合はstring.Empty.</returns>
	private static string GetTexCraftGameDataPrefixWithoutNameExtension(string fileName)
    {
        // For 12345_SSR_logo the pattern matches 12345_SSR_, and trimming the trailing underscore
        // gives 12345_SSR. A name that does not start with digits followed by _SSR_ gives an empty
        // string.
        var matchResult = Regex.Match(fileName, REGEX_PATTERN_PREFIX_WITHOUT_NAME_EXTENSION);
        if (matchResult.Success)
        {
            return matchResult.Value.TrimEnd('_');
        }
        return string.Empty;
    }

	/// <summary>
	/// 有効なゲーム内データのファイル名から公開ファイルIDを取得する.
	/// </summary>
	/// <param name="fileName">ゲーム内データのファイル名.</param>
	/// <returns>公開ファイルID.取得できない場合はstring.Empty</returns>
	public static string GetTexCraftGameDataPublishFileIDWithoutNameExtension(string fileName)
    {
        string prefix = GetTexCraftGameDataPrefixWithoutNameExtension(fileName);
        if(prefix == string.Empty)
        {
            return string.Empty;
        }
        // Continuing the example, 12345_SSR matches 12345_, which trims to 12345. The id is
        // returned as text, and callers compare it with ulong or PublishedFileId_t ToString
        // output.
        var matchResult = Regex.Match(prefix, REGEX_PATTERN_PUBLISH_FILE_ID_WITHOUT_PREFIX);
        if (matchResult.Success)
        {
            return matchResult.Value.TrimEnd('_');
        }
        return string.Empty;
    }

    /// <summary>
    /// Wrestlers are fetched by list position and serialized through their editWrestlerID, while
    /// referees pass item_no directly. Any other type wraps an empty payload. The result is the
    /// SubscribeItem envelope as JSON, the same shape that InstallEditCharaData unwraps.
    /// </summary>
    public static string GetSerializeSubscribeItem(Workshop_Item itemType, int item_no)
    {
        var itemData = string.Empty;
        if(itemType == Workshop_Item.Wrestler)
        {
            EditWrestlerData EditWrestlerData = SaveData.inst.editWrestlerData[item_no];
            itemData = SubscribeItemData_Wrestler.WorkShop_MakeWrestlerData_Version(EditWrestlerData.editWrestlerID);
        }
        else if(itemType == Workshop_Item.Referee)
        {
            itemData = SubscribeItemData_Referee.WorkShop_MakeRefereeData_Version(item_no);
        }

        var subScribeItem = new SubscribeItem()
		{
			ItemType = itemType,
			ItemJson = itemData
		};

		var jsonString = JsonUtility.ToJson(subScribeItem);

		return jsonString;
    }

	public static SubscribeItem GetDeserializeSubscribeItem(string json)
    {
        return JsonUtility.FromJson<SubscribeItem>(json);
    }

    public static void ModifyInvalidEditItem()
    {
        ModifyInvalidEditWrestlerData();
    }

    /// <summary>
    /// Asks Steam for the current subscriptions and deletes craft png files whose name prefix
    /// carries a publish id not among them. It then drops saved craft entries whose publish id is
    /// no longer subscribed. Only the first retCount ids in the array are compared.
    /// </summary>
    public static void DeleteUnsubscribedItem()
    {
        uint itemCount = SteamWorkshop_UGC.GetNumSubscribedItems();
        var workshopIDs = new Steamworks.PublishedFileId_t[itemCount];
        uint retCount = SteamWorkshop_UGC.GetSubscribedItems(workshopIDs, itemCount);

        {
            //クラフト製作
            for (int i = (int)PaintTool.EditTexKindEnum.Parts_Face; i <= (int)PaintTool.EditTexKindEnum.Ring_Post; i++)
            {
                // The loop visits every texture kind whose integer value lies from Parts_Face to
                // Ring_Post inclusive and scans that kind's folder.
                string folderPath = PaintTool.Pnt_PaintToolGlobal.GetExternalImagePath((PaintTool.EditTexKindEnum)i);
                List<string> filePaths = new List<string>();
                List<DateTime> fileTimes = new List<DateTime>();
                PaintTool.Pnt_PaintToolIO.GetFileInfo(folderPath, ".png", filePaths, fileTimes);

                foreach (string fileNameWithoutExtension in filePaths)
                {
                    bool isExistFileID = false;

					// 公開ファイルIDが取得できない不正な公開ID付きファイル名の場合はスキップ.
                    string publishFileID = GetTexCraftGameDataPublishFileIDWithoutNameExtension(fileNameWithoutExtension);
                    if (publishFileID == string.Empty)
                    {
                        continue;
                    }

                    for (int index = 0; index < retCount; index++)
                    {
                        if (publishFileID == workshopIDs[index].ToString())
                        {
                            isExistFileID = true;
                            break;
                        }

                    }
                    if (isExistFileID == false)
                    {
                        // The delete path is rebuilt from the folder, the listed entry and .png,
                        // and the file is deleted only if that path exists.
                        string deleteFilePath = folderPath + fileNameWithoutExtension + ".png";
                        if (File.Exists(deleteFilePath))
                        {
                            File.Delete(deleteFilePath);
                        }
                    }
                }
            }

			var itemInfo_list = SaveData.GetInst().subscribeItemInfoData;
			// Walks backwards so RemoveAt keeps unvisited indexes valid; wrestler and referee
			// entries are never removed here.
			for (int i = itemInfo_list.Count - 1; i >= 0; i--)
			{
				var itemInfo = itemInfo_list[i];
				if(itemInfo.GetItemType() == Workshop_Item.RingCraft || itemInfo.GetItemType() == Workshop_Item.CharaCraft)
				{
					var isSubscribing = false;
					for (int workshopIndex = 0; workshopIndex < retCount; workshopIndex++)
					{
						if(itemInfo.GetPublishFileId() == (ulong)workshopIDs[workshopIndex])
						{
							isSubscribing = true;
							break;
						}
					}

					if(isSubscribing == false)
					{
						itemInfo_list.RemoveAt(i);
					}
				}
			}
		}
    }

    /// <summary>
    /// Carries install state by ref between InstallItem and the two install helpers, which fill in
    /// the type, subtype, item id and file name that AddData records.
    /// </summary>
    private struct InstallItemData
    {
        public bool isNew;
        public ulong publishFileId;
        public string filePath;
        public Workshop_Item item;
        public int subItem;
        public int itemId;
        public string itemName;
    }
}
