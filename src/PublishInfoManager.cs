/*
 * Keeps the save data's per-type lists of Menu_Workshop_PublishInfo entries in step with local
 * edit data. GetSaveDataList picks the list for a Workshop_Item from SaveData, and the other
 * methods search, remove or renumber entries in that list. SubscribeItemManager calls
 * DeleteSaveData and ShiftClientIds when a local item is deleted. GetPublishedFileIdList gathers
 * the server ids of wrestler and referee entries as Steam file ids.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class PublishInfoManager
{
	//===================================
	static public List<Menu_Workshop_PublishInfo> GetSaveDataList(Workshop_Item item)
    {
        // Only the four listed types have a list; any other value, such as None, yields null,
        // which callers check before use.
        if (item == Workshop_Item.Wrestler)
        {
            return SaveData.GetInst().publishInfoData_Wrestler;
        }
		if(item == Workshop_Item.Referee)
		{
			return SaveData.GetInst().publishInfoData_Referee;
		}
		else if (item == Workshop_Item.RingCraft)
		{
			return SaveData.GetInst().publishInfoData_RingCraft;
		}
		else if (item == Workshop_Item.CharaCraft)
		{
			return SaveData.GetInst().publishInfoData_CharaCraft;
		}
		return null;
    }
	static public void DeleteSaveData(Workshop_Item item, int item_id)
    {
        List<Menu_Workshop_PublishInfo> saveData_list = GetSaveDataList(item);
        if(saveData_list == null)
        {
            return;
        }
        for(int i = 0; i < saveData_list.Count; i++)
        {
            // Removes only the first entry that matches both type and client id. The loop stops at
            // once, so RemoveAt never shifts an unvisited entry under the index.
            if(saveData_list[i].GetItem() == item && saveData_list[i].GetClientId() == item_id)
            {
                saveData_list.RemoveAt(i);
                break;
            }
        }
    }
	static public void ShiftClientIds(Workshop_Item item, int item_id)
    {
        List<Menu_Workshop_PublishInfo> saveData_list = GetSaveDataList(item);
        if (saveData_list == null)
        {
            return;
        }
        for (int i = 0; i < saveData_list.Count; i++)
        {
            // Entries above the removed id are renumbered so client ids keep pointing at the same
            // local items after a list removal. An entry equal to item_id is left as is.
            if (saveData_list[i].GetItem() == item && saveData_list[i].GetClientId() > item_id)
            {
                saveData_list[i].ShiftClientId();
            }
        }
    }
    static public Steamworks.PublishedFileId_t[] GetPublishedFileIdList()
    {
        List<Steamworks.PublishedFileId_t> publishedFileId_list = new List<Steamworks.PublishedFileId_t>() ;
        //Wrestler
        List<Menu_Workshop_PublishInfo> saveData_list = GetSaveDataList(Workshop_Item.Wrestler);
        foreach(var publishInfo in saveData_list)
        {
            // A server id of zero is skipped, so only entries with a nonzero id reach the returned
            // array.
            if(publishInfo.GetServerId() == 0)
            {
                continue;
            }
            publishedFileId_list.Add((Steamworks.PublishedFileId_t)publishInfo.GetServerId());
        }
		//Referee
		saveData_list = GetSaveDataList(Workshop_Item.Referee);
		foreach (var publishInfo in saveData_list)
		{
			if (publishInfo.GetServerId() == 0)
			{
				continue;
			}
			publishedFileId_list.Add((Steamworks.PublishedFileId_t)publishInfo.GetServerId());
		}
		return publishedFileId_list.ToArray();
    }
	static private Menu_Workshop_PublishInfo GetSaveDataFromServerId(ulong server_id)
    {
        List<Menu_Workshop_PublishInfo> savedataList = GetSaveDataList(Workshop_Item.Wrestler);
        if (savedataList == null)
        {
            return null;
        }
        foreach (var wrestler in savedataList)
        {
            // Wrestler entries are searched before referee entries, and the first match wins; null
            // means neither list holds the id.
            if (wrestler.GetServerId() == server_id)
            {
                return wrestler;
            }
        }

		savedataList = GetSaveDataList(Workshop_Item.Referee);
		if(savedataList == null)
		{
			return null;
		}
		foreach(var referee in savedataList)
		{
			if(referee.GetServerId() == server_id)
			{
				return referee;
			}
		}
		return null;
	}
}
