/*
 * Builds the shared static lists that wrestler selection screens read: organization IDs, group IDs
 * within an organization, and wrestler entries. The normal mode reads SaveData and the
 * free-promoter (FP) mode reads FP_ProgressData. MakeWrestlerList_Org fills
 * organization_wrestlerlist, which MakeWrestlerList_Group later refilters, so a group call only
 * sees wrestlers from the last org call. Each builder clears or replaces the same static lists, so
 * callers must read the results before the next build overwrites them. Sort reorders wrestlerlist
 * in place.
 */
using System.Collections.Generic;

public class WrestlerSelectCommon {

    /// <summary>
    /// The list a screen displays; every wrestler builder refills it and Sort reorders it.
    /// </summary>
    public static List<WrestlerSelectItem> wrestlerlist = new List<WrestlerSelectItem>();
    /// <summary>
    /// Entries that may actually be picked; in normal mode it drops wrestlers rejected by
    /// IsAvailableWrestler_RegardingDLC, while the FP builders add every displayed entry.
    /// </summary>
    public static List<WrestlerSelectItem> selectableWrestlerList = new List<WrestlerSelectItem>();
    /// <summary>
    /// Only MakeWrestlerList_Org clears and fills this, so MakeWrestlerList_Group can refilter by
    /// group without repeating the org-level checks.
    /// </summary>
    public static List<WrestlerSelectItem> organization_wrestlerlist = new List<WrestlerSelectItem>();
    public static List<int> selectableOrgList = new List<int>();
    /// <summary>
    /// The first entry is always -1, standing for the whole organization, followed by real group
    /// IDs.
    /// </summary>
    public static List<int> selectableGroupList = new List<int>();


    /// <summary>
    /// Copies the organization display order starting at index 1, so the ID at index 0 is never
    /// offered; an order of {3,0,2} gives {0,2}.
    /// </summary>
    public static void MakeOrgList()
    {
        SaveData save_data = SaveData.inst;

        selectableOrgList.Clear();

        for (int i = 1; i < save_data.dispOrder_Organization.Count; i++)
        {
            selectableOrgList.Add(save_data.dispOrder_Organization[i]);
        }
    }

    /// <summary>
    /// Adds -1 first, then, in display order, each group whose organizationID equals org_id; an
    /// organization with no groups yields just {-1}.
    /// </summary>
    public static void MakeGroupList(int org_id)
    {
        SaveData save_data = SaveData.inst;

        selectableGroupList.Clear();
        selectableGroupList.Add(-1);

        for (int i = 0; i < save_data.dispOrder_Group.Count; i++)
        {
            int id = save_data.dispOrder_Group[i];
            if (save_data.groupList[id].organizationID == org_id)
            {
                selectableGroupList.Add(id);
            }
        }
    }

    /// <summary>
    /// Walks wrestlers in display order and keeps those that pass the usage limits, sit in a valid
    /// group of organization org_no and, for a junior title match, are juniors. pt caps the edit
    /// points of created wrestlers, flg_edit skips that cap and the title-match weight check, and
    /// flg_Second lifts the junior requirement.
    /// </summary>
    public static void MakeWrestlerList_Org(int org_no, int pt = 1000, bool flg_Second = false, bool flg_edit = false)
    {
        SaveData save_data = SaveData.inst;
        TitleMatch_Data tm_data = GlobalParam.TitleMatch_BeltData;

        wrestlerlist.Clear();
        organization_wrestlerlist.Clear();
        selectableWrestlerList.Clear();

        // Counts only kept wrestlers, so sort_no values are 0,1,2… in kept order and Sort mode 0
        // restores that order.
        int sort_no = 0;
        foreach ( var targetId in save_data.wrestlerDispOrder)
        {
            // 起用制限の判定
            WrestlerParam param = DataBase.GetWrestlerParam(targetId);
            // IDs below EditWrestlerIDTop are preset wrestlers; the rest are created ones looked up in
            // save data.
            if (targetId < WrestlerID.EditWrestlerIDTop)
            {
                // 既存レスラーの場合
                if (!PresetWrestlerDataMan.inst.isSelectableWrestler(targetId))
                {
                    continue;
                }
                // 起用制限値に満たない場合、リストに載せない。
                if (flg_edit)
                {
                    // Preset wrestlers failing CheckValidation_DLCPresetWrestler are dropped
                    // whichever value flg_edit has.
                    if (!DataBase.CheckValidation_DLCPresetWrestler(targetId))
                    {
                        continue;
                    }
                }
                else
                {
                    if (!DataBase.CheckValidation_DLCPresetWrestler(targetId))
                    {
                        continue;
                    }
                }
            }
            else
            {
                // エディットレスラーの場合
                if (!flg_edit)
                {
                    // Outside edit mode, a created wrestler is kept only if editPoint is at most
                    // pt; with pt 1000, 1000 passes and 1001 is skipped.
                    EditWrestlerData wrestler_data = save_data.GetEditWrestlerData(targetId);
                    if (wrestler_data.editPoint > pt)
                    {
                        continue;
                    }
                }
            }
            int g = SaveData.inst.GetWrestlerGroupID(targetId);
            // Group IDs outside groupList's range, negatives included, drop the wrestler before
            // groupList is indexed on the next line.
            if (g >= save_data.groupList.Count || g < 0)
            {
                continue;
            }
            if (org_no != save_data.groupList[g].organizationID)
            {
                continue;
            }
            // The weight rule needs a title match set, no edit mode, a Junior belt and flg_Second
            // false; only then are non-junior wrestlers skipped.
            if (!flg_edit && tm_data != null)
            {
                if (tm_data.weightClass == WeightClassEnum.Junior)
                {
                    if (!flg_Second)
                    {
                        if (param.weightClass != tm_data.weightClass)
                        {
                            continue;
                        }
                    }
                }
            }

            WrestlerSelectItem wrestler_select_item = new WrestlerSelectItem();
            {
                wrestler_select_item.id = targetId;
                wrestler_select_item.sort_no = sort_no;
                wrestler_select_item.name = DataBase.GetWrestlerFullName(targetId);
            }
            wrestlerlist.Add(wrestler_select_item);
            organization_wrestlerlist.Add(wrestler_select_item);  // Groupでソートし直した時に、元に戻す時用

            // 選べる相手リストを更新
            if (DataBase.IsAvailableWrestler_RegardingDLC(targetId, flg_edit))
            {
                selectableWrestlerList.Add(wrestler_select_item);
            }
            sort_no++;
        }
    }

    /// <summary>
    /// Filters organization_wrestlerlist rather than save data, so it relies on a prior
    /// MakeWrestlerList_Org call and keeps that call's sort_no values; group_no must equal
    /// GetWrestlerGroupID exactly.
    /// </summary>
    public static void MakeWrestlerList_Group(int group_no, bool flg_edit = false)
    {
        wrestlerlist.Clear();
        selectableWrestlerList.Clear();

        foreach (WrestlerSelectItem wrestler_select_item in organization_wrestlerlist)
        {
            int g = SaveData.inst.GetWrestlerGroupID(wrestler_select_item.id);
            if (group_no != g)
            {
                continue;
            }

            // Wrestlerリストに表示
            wrestlerlist.Add(wrestler_select_item);

            // 選べる相手リストを更新
            if (DataBase.IsAvailableWrestler_RegardingDLC(wrestler_select_item.id, flg_edit))
            {
                selectableWrestlerList.Add(wrestler_select_item);
            }
        }
    }

    //フリープロ-----------------------
    public enum PromoterListElm
    {
        /// <summary>
        /// Bit flags combined by MakeOrgList_FP; All sets Player, Others and Free but not
        /// Others_RentalWrestlerBelonging.
        /// </summary>
        Player = (1 << 0),
        Others = (1 << 1),
        Free = (1 << 2),
        Others_RentalWrestlerBelonging = (1 << 3),
        All = (Player | Others | Free )
    }

    /// <summary>
    /// Fills selectableOrgList in a fixed order: the player organization 0, then other
    /// organizations or the renting variant, then the four free pseudo-IDs. When both Others and
    /// Others_RentalWrestlerBelonging are set, only the Others branch runs.
    /// </summary>
    public static void MakeOrgList_FP(PromoterListElm list_elm)
    {
        FP_ProgressData fp_data = FP_ProgressData.GetCurrent();
        List<int> org_list = selectableOrgList;
        org_list.Clear();

        
        if ((list_elm & PromoterListElm.Player) != 0) { 
            org_list.Add(0);//自団体(ID=0)
        }
        if ((list_elm & PromoterListElm.Others) != 0) { 
            // Organization IDs here are positions in fp_data.orgList.
            for (int i = 1; i < fp_data.orgList.Count; i++)
            {
                //自団体(ID=0),フリーランス(ID=1)は無視
                if (fp_data.orgList[i].flg_bankruptcy)
                {
                    continue;//倒産したプロモーターは無視
                }
                org_list.Add(i);
            }
        }
        else if ((list_elm & PromoterListElm.Others_RentalWrestlerBelonging) != 0)
        {
            //ほかの団体で所属している(→レンタル選手ではない)人がいる団体
            for (int org_id = 1; org_id < fp_data.orgList.Count; org_id++)
            {
                // Each organization is added at most once: the first Renting wrestler with
                // rental_id 0 sets flg, which also breaks out of the group loop.
                foreach (FP_GroupData fp_group_data in fp_data.orgList[org_id].group)
                {
                    bool flg = false;
                    foreach (WrestlerID wrestler_id in fp_group_data.wrestler)
                    {
                        FP_WrestlerData fp_wrestler_data = fp_data.GetFPWrestlerData(wrestler_id);
                        if (fp_wrestler_data.state == FP_WrestlerState.Renting && fp_wrestler_data.rental_id == 0)
                        {
                            org_list.Add(org_id);
                            flg = true;
                            break;
                        }
                    }
                    if (flg)
                    {
                        break;
                    }
                }
            }
            //ほかの団体で所属している(→レンタル選手ではない)人がいる、現在フリー枠である団体
            for (int i = 0; i < (int)FP_AnomalyOrgID.FreeTypeMAX; i++)
            {
                foreach (WrestlerID wrestler_id in fp_data.freeWrestlerList[i])
                {
                    FP_WrestlerData fp_wrestler_data = fp_data.GetFPWrestlerData(wrestler_id);
                    if (fp_wrestler_data == null) continue;
                    if (!fp_wrestler_data.isFoundFreeWrestler) continue;
                    if (fp_wrestler_data.state != FP_WrestlerState.Renting) continue;
                    if (fp_wrestler_data.rental_id != 0) continue;

                    org_list.Add((int)FP_AnomalyOrgID.FreeAll - i);
                    break;
                }
            }
        }

        if ((list_elm & PromoterListElm.Free) != 0) { 
            // These four pseudo-IDs are added whether or not their slots hold any wrestlers.
            org_list.Add((int)FP_AnomalyOrgID.FreeAll);
            org_list.Add((int)FP_AnomalyOrgID.FreeMale);
            org_list.Add((int)FP_AnomalyOrgID.FreeFemale);
            org_list.Add((int)FP_AnomalyOrgID.FreeJunior);
        }
    }
    /// <summary>
    /// Lists -1 then group indices 0 to Count-1, so an organization with 3 groups gives {-1,0,1,2};
    /// a negative org_id, as used for free pseudo-organizations, gives just {-1}.
    /// </summary>
    public static void MakeGroupList_FP(int org_id)
    {
        FP_ProgressData fp_data = FP_ProgressData.GetCurrent();

        List<int> group_list = selectableGroupList;

        group_list.Clear();
        group_list.Add(-1); // 全体

        if (org_id >= 0)
        {
            FP_OrgData fp_org_data = fp_data.orgList[org_id];
            for (int i = 0; i < fp_org_data.group.Count; i++)
            {
                group_list.Add(i);
            }
        }
    }

    //フリープロモードで出てくるレスラーリストを作成
    // only_belonging_player_org：trueでレスラーリストに自団体に所属している選手・貸出選手を出す(錯乱など用)
    public static void MakeWrestlerList_FP(int org_id, int group, bool only_belonging_player_org, bool only_junior)
    {
        // A negative org_id is a free pseudo-organization and is handed off; otherwise group >= 0
        // lists that group, and -1 lists every group of the organization in order. sort_no is the
        // current wrestlerlist.Count, so Sort mode 0 restores insertion order.
        FP_ProgressData fp_data = FP_ProgressData.GetCurrent();

        wrestlerlist.Clear();
        selectableWrestlerList.Clear();

        if (org_id < 0) //フリー所属選手
        {
            MakeFreeWrestlerList_ForFP((FP_AnomalyOrgID)org_id, only_belonging_player_org, only_junior); //フリーレスラーリスト化
            return;
        }

        if (group >= 0)
        {
            FP_GroupData fp_group_data = fp_data.orgList[org_id].group[group];

            for (int i = 0; i < fp_group_data.wrestler.Count; i++)
            {
                WrestlerID wrestler_id = fp_group_data.wrestler[i];

                //自団体(or貸出)に所属していない選手の場合リストに出さない
                if (only_belonging_player_org)
                {
                    FP_WrestlerData fp_wrestler_data = fp_data.GetFPWrestlerData(wrestler_id);
                    // For the player organization no wrestler is filtered here; other
                    // organizations keep only wrestlers in Renting state with rental_id 0.
                    if (org_id != FP_CmnConst.PlayerOrgIdx)
                    {
                        //自団体以外は貸出選手Noかつ貸出中の人のみ可能
                        if (fp_wrestler_data.state != FP_WrestlerState.Renting || fp_wrestler_data.rental_id != 0)
                        {
                            continue;
                        }
                    }
                }

                //ジュニアのみ
                if (only_junior)
                {
                    WrestlerParam param = DataBase.GetWrestlerParam(wrestler_id);
                    if (param.weightClass != WeightClassEnum.Junior)
                    {
						
                        continue;
                    }
                }

                //追加
                WrestlerSelectItem wrestler_select_item = new WrestlerSelectItem(wrestler_id, wrestlerlist.Count, fp_data.GetWrestlerName(wrestler_id));
                wrestlerlist.Add(wrestler_select_item);

                selectableWrestlerList.Add(wrestler_select_item);
            }
        }
        else
        {
            //自団体の全人員カテゴリ
            for (int i = 0; i < fp_data.orgList[org_id].group.Count; i++)
            {
                // Same filters as the single-group branch, applied group after group so sort_no
                // keeps running across groups.
                FP_GroupData fp_group_data = fp_data.orgList[org_id].group[i];
                for (int j = 0; j < fp_group_data.wrestler.Count; j++)
                {
                    WrestlerID wrestler_id = fp_group_data.wrestler[j];

                    //自団体(or貸出)に所属していない選手の場合リストに出さない
                    if (only_belonging_player_org)
                    {
                        FP_WrestlerData fp_wrestler_data = fp_data.GetFPWrestlerData(wrestler_id);
                        if (org_id != FP_CmnConst.PlayerOrgIdx)
                        {
                            //自団体以外は貸出選手Noかつ貸出中の人のみ可能
                            if (fp_wrestler_data.state != FP_WrestlerState.Renting || fp_wrestler_data.rental_id != 0)
                            {
                                continue;
                            }
                        }
                    }

                    //ジュニアのみ
                    if (only_junior)
                    {
                        WrestlerParam param = DataBase.GetWrestlerParam(wrestler_id);
                        if (param.weightClass != WeightClassEnum.Junior)
                        {
                            continue;
                        }
                    }

                    //追加
                    WrestlerSelectItem wrestler_select_item = new WrestlerSelectItem(wrestler_id, wrestlerlist.Count, fp_data.GetWrestlerName(wrestler_id));
                    wrestlerlist.Add(wrestler_select_item);

                    selectableWrestlerList.Add(wrestler_select_item);
                }
            }
        }
    }

    /// <summary>
    /// Converts the pseudo-ID to a freeWrestlerList slot with FreeOrgIDToIdx and applies the
    /// renting and junior filters. Unlike organization members, free wrestlers are also subject to
    /// the renting filter without a player-organization exemption.
    /// </summary>
    private static void MakeFreeWrestlerList_ForFP(FP_AnomalyOrgID free_org, bool only_belonging_player_org, bool only_junior)
    {
        FP_ProgressData fp_data = FP_ProgressData.GetCurrent();

        wrestlerlist.Clear();
        selectableWrestlerList.Clear();

        int n = FP_ParamUtil.FreeOrgIDToIdx(free_org);
        foreach(var id in fp_data.freeWrestlerList[n])
        {
            FP_WrestlerData fp_wrestler_data = fp_data.GetFPWrestlerData(id);

            //自団体(or貸出)に所属していない選手の場合リストに出さない
            if (only_belonging_player_org)
            {
                if (fp_wrestler_data.state != FP_WrestlerState.Renting || fp_wrestler_data.rental_id != 0)
                {
                    continue;
                }
            }
            //ジュニアのみ
            if (only_junior)
            {
                WrestlerParam param = DataBase.GetWrestlerParam(id);
                if (param.weightClass != WeightClassEnum.Junior)
                {
                    continue;
                }
            }
            //まだ見つかってない人はリストに表示しない
            if (!fp_wrestler_data.isFoundFreeWrestler) continue;
            // Only wrestlers already found reach this point, so sort_no counts shown entries only.
            WrestlerSelectItem wrestler_select_item = new WrestlerSelectItem(id, wrestlerlist.Count, fp_data.GetWrestlerName(id));
            wrestlerlist.Add(wrestler_select_item);

            selectableWrestlerList.Add(wrestler_select_item);
        }
    }

    //フリープロモード　系列選手管理画面で収録する、「所属団体なし」に所属する選手のリストを作成
    public static void MakeWrestlerList_BelongingNoneStable()
    {
        // Builds only wrestlerlist, from the player organization's group at
        // BelongingNoneStableGroupID, skipping IDs with no FP data; selectableWrestlerList keeps
        // whatever the previous builder left.
        FP_ProgressData fp_data = FP_ProgressData.GetCurrent();
        FP_OrgData fp_org_data = fp_data.Get_playerOrganization();

        // Assigns a new list rather than clearing, so any reference held to the previous
        // wrestlerlist keeps its old entries.
        wrestlerlist = new List<WrestlerSelectItem>();
        
        FP_GroupData fp_group_data = fp_org_data.group[fp_data.BelongingNoneStableGroupID];
        foreach (WrestlerID wrestler_id in fp_group_data.wrestler)
        {
            FP_WrestlerData fp_wrestler_data = fp_data.GetFPWrestlerData(wrestler_id);
            if (fp_wrestler_data == null) continue;

            wrestlerlist.Add(new WrestlerSelectItem(fp_wrestler_data.wrestlerID, wrestlerlist.Count, fp_data.GetWrestlerName(fp_wrestler_data.wrestlerID)));
        }
    }


    /// <summary>
    /// Mode 0 sorts by ascending sort_no, mode 1 by name ascending, and any other value by name
    /// descending via culture-sensitive string.Compare. Only wrestlerlist is reordered, and
    /// List.Sort is not stable, so equal keys may swap.
    /// </summary>
    public static void Sort(int mode)
    {
        if (mode == 0)
        {
            wrestlerlist.Sort((WrestlerSelectItem mca1, WrestlerSelectItem mca2) => { if (mca1.sort_no > mca2.sort_no) { return 1; } if (mca1.sort_no == mca2.sort_no) { return 0; } return -1; });
        }
        else if (mode == 1)
        {
            wrestlerlist.Sort((WrestlerSelectItem mca1, WrestlerSelectItem mca2) => { if (string.Compare(mca1.name, mca2.name) > 0) { return 1; } if (string.Compare(mca1.name, mca2.name) == 0) { return 0; } return -1; });
        }
        else
        {
            wrestlerlist.Sort((WrestlerSelectItem mca1, WrestlerSelectItem mca2) => { if (string.Compare(mca2.name, mca1.name) > 0) { return 1; } if (string.Compare(mca2.name, mca1.name) == 0) { return 0; } return -1; });
        }
    }
}
