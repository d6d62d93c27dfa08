/// <summary>
/// Adds DLC content to the save data and records it by setting that DLC's dlcVersion slot, indexed
/// by its enum value, to 1. Each installer returns early when IsDLCInstalled already reports the
/// DLC. Preset organizations and groups are looked up by ID and created only when missing. New
/// entries are appended, and their list index is added to the matching display-order list, so a
/// second run over partly set-up data adds nothing twice. Wrestlers are then linked to a group
/// index through groupIDOfPresetWrestler and appended to wrestlerDispOrder if they are absent. The
/// story mode uninstall only returns that DLC's title belts and leaves organizations, groups and
/// wrestlers in place.
/// </summary>
public static class DLCInitializer
{
    public static void InitDLC_TakayamaAssets()
    {
        DLCEnum           dlcEnum = DLCEnum.TakayamaAssets;
        SaveData               sd = SaveData.inst;

        if (sd.IsDLCInstalled(dlcEnum, false))
            return;

        PresetOrganizationID poID = PresetOrganizationID.Free;
        PresetGroupID        pgID = PresetGroupID.Takayama_Do;

        // フリー
        int orgIdx = sd.GetIdxOfPresetOrg(poID);
        // A negative index means the preset organization is not in the save yet; the new one is
        // appended, and its list index is used for the group below and for the display order.
        if (orgIdx < 0)
        {
            OrganizationInfo newOrg = new OrganizationInfo(poID, sd.optionSettings.language);
            sd.organizationList.Add(newOrg);
            orgIdx = sd.organizationList.Count - 1;
            sd.dispOrder_Organization.Add(orgIdx);
        }

        // （道）
        int groupIdx = sd.GetIdxOfPresetGroup(pgID);
        if (groupIdx < 0)
        {
            GroupInfo group = new GroupInfo(pgID, orgIdx, sd.optionSettings.language);
            sd.groupList.Add(group);
            groupIdx = sd.groupList.Count - 1;
            sd.dispOrder_Group.Add(groupIdx);
        }

        bool isFind = false;
        // If the wrestler already has a mapping, its group is changed; otherwise a mapping is
        // added, so this method never adds a second entry.
        foreach (PresetWrestlerGroupInfo info in sd.groupIDOfPresetWrestler)
        {
            if (info.wrestlerID == WrestlerID.TakayamaYoshihiro)
            {
                info.groupID = groupIdx;
                isFind = true;
                break;
            }
        }
        if (!isFind)
        {
            PresetWrestlerGroupInfo groupInfo = new PresetWrestlerGroupInfo(WrestlerID.TakayamaYoshihiro, groupIdx);
            sd.groupIDOfPresetWrestler.Add(groupInfo);
        }

        isFind = false;
        foreach (WrestlerID id in sd.wrestlerDispOrder)
        {
            if (id == WrestlerID.TakayamaYoshihiro)
            {
                isFind = true;
                break;
            }
        }
        if (!isFind)
            sd.wrestlerDispOrder.Add(WrestlerID.TakayamaYoshihiro);

        sd.dlcVersion[(int)dlcEnum] = 1;
    }

    public static void InitDLC_OrganizationManagementAssets()
    {
        DLCEnum dlcEnum = DLCEnum.FirePromoter;
        SaveData sd = SaveData.inst;

        if (sd.IsDLCInstalled(dlcEnum, false))
            return;

        // This DLC adds no save entries; it only records its version.
        sd.dlcVersion[(int)dlcEnum] = 1;
    }

    public static void InitDLC_StoryMode_NJPW1()
    {
        DLCEnum dlcEnum = DLCEnum.StoryMode_NJPW1_Assets;
        SaveData         sd = SaveData.inst;

        if (sd.IsDLCInstalled(dlcEnum, false))
            return;

        // NJPW
        int orgIdx = sd.GetIdxOfPresetOrg(PresetOrganizationID.NJPW);
        if (orgIdx < 0)
        {
            OrganizationInfo newOrg = new OrganizationInfo(PresetOrganizationID.NJPW, sd.optionSettings.language);
            sd.organizationList.Add(newOrg);
            orgIdx = sd.organizationList.Count - 1;
            sd.dispOrder_Organization.Add(orgIdx);
        }

        // Group
        for(PresetGroupID id = PresetGroupID.MainSquad; id <= PresetGroupID.LocalPromotion_Tohoku; id++)
        {
            int groupIdx = sd.GetIdxOfPresetGroup(id);
            if(groupIdx < 0)
            {
                GroupInfo newGroup = new GroupInfo(id, orgIdx, sd.optionSettings.language);
                sd.groupList.Add(newGroup);
                groupIdx = sd.groupList.Count - 1;
                sd.dispOrder_Group.Add(groupIdx);
            }            
        }

        // Wrestler
        foreach(PresetWrestlerData data in PresetWrestlerDataMan.inst.presetWrestlerList)
        {
            // Only preset wrestlers tagged with this DLC are linked and shown.
            if (data.dlc != dlcEnum)
                continue;

            // group
            int groupIdx = sd.GetIdxOfPresetGroup(data.presetGroupID);
            PresetWrestlerGroupInfo groupInfo = SaveData.inst.GetPresetWrestlerGroupInfo(data.id);
            if (groupInfo == null)
                sd.groupIDOfPresetWrestler.Add(new PresetWrestlerGroupInfo(data.id, groupIdx));
            else
                groupInfo.groupID = groupIdx;

            // 表示順
            int index = sd.wrestlerDispOrder.IndexOf(data.id);
            // IndexOf returns -1 when the wrestler is absent, so each one is appended at most
            // once.
            if(index < 0)
                sd.wrestlerDispOrder.Add(data.id);
        }

        sd.dlcVersion[(int)dlcEnum] = 1;
    }

    public static void UninstallDLC_StoryMode_NJPW1()
    {
        DLCEnum   dlcEnum = DLCEnum.StoryMode_NJPW1_Assets;
        SaveData       sd = SaveData.inst;

        foreach (TitleMatch_Data matchData in sd.titleMatch_Data)
        {
            // Edit belts have no preset belt data to check, so they are skipped.
            if (matchData.presetBeltID == PresetBeltID.Edit)
                continue;

            PresetBeltData presetBelt = PresetBeltDataManager.inst.GetPresetBeltData(matchData.presetBeltID);
            // When a match's preset belt belongs to this DLC, ReturnBelt is called on that title
            // match.
            if (presetBelt.dlc == dlcEnum)
                matchData.ReturnBelt();
        }
    }
}
