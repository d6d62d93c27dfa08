/*
 * Fills a scroll list with one text row for each game mode that is using a workshop item.
 * SetModeStatus clears the list first. For wrestlers and referees it turns the save-list index
 * into the edit ID, then asks the fire promoter, tournament, league and belt checks in that order.
 * For ring crafts it asks the ring check instead. Awake must find the list's content transform
 * before any other method runs, and IsModeEntry then reports whether any row was added.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_Workshop_ModeStatus : Menu_Workshop_MenuBase
{
    [SerializeField]
    private GameObject m_ScrollItemPrefab;

    private Transform m_ViewRoot;

    void Awake()
    {
        // Every row is parented under this transform, and IsModeEntry counts its children.
        m_ViewRoot = transform.Find("Scroll View/Viewport/Content");
    }

    void Start()
    {

    }

    public void ResetItem()
    {
        // Unity's Destroy takes effect at the end of the frame, so the old rows still count in
        // childCount until then.
        foreach (Transform child in m_ViewRoot)
        {
            Destroy(child.gameObject);
        }
    }

    void SetItem(string title)
    {
        // Passing false keeps the prefab's local layout under the content transform. The prefab
        // needs a Text component on its root.
        var obj = Instantiate(m_ScrollItemPrefab, m_ViewRoot, false);
        obj.GetComponent<Text>().text = title;
    }

    public void SetModeStatus(SubscribeItemInfo info)
    {
        // Clearing first means a null or out-of-range item shows an empty list rather than the
        // previous item's rows.
        ResetItem();
        if (info == null)
        {
            return;
        }

        var item = info.GetItemType();
        if (item == Workshop_Item.Wrestler || item == Workshop_Item.Referee)
        {
            var item_id = info.GetItemId();
            if (item == Workshop_Item.Wrestler)
            {
                // The info holds an index into the edit list, and an index past the end adds no
                // rows. The lookup then swaps the index for the stored edit ID, which is what the
                // mode checks take.
                if (item_id >= SaveData.GetInst().editWrestlerData.Count)
                {
                    return;
                }

                var data = SaveData.inst.editWrestlerData[item_id];
                item_id = (int)data.editWrestlerID;
            }
            else if (item == Workshop_Item.Referee)
            {
                if (item_id >= SaveData.GetInst().editRefereeData.Count)
                {
                    return;
                }

                var data = SaveData.inst.GetEditRefereeData_Idx(item_id);
                item_id = (int)data.editRefereeID;
            }

            // Rows appear in this order: fire promoter, tournament, league, then belts.
            // SetBeltText adds nothing for referees.
            SetFirePromoterText(item, item_id);
            SetTournamentText(item, item_id);
            SetLeagueText(item, item_id);
            SetBeltText(item, (WrestlerID)item_id);
        }
        else if (info.GetItemType() == Workshop_Item.RingCraft)
        {
            SetRingText(item, (Workshop_SubItem_RingCraft)info.GetSubItemType(), info.GetItemName());
        }
    }

    void SetFirePromoterText(Workshop_Item item, int item_id)
    {
        var process = false;
        if (item == Workshop_Item.Wrestler)
        {
            if (FP_SaveFileListManager.inst.IsParticipating_Wrestler((WrestlerID)item_id))
            {
                process = true;
            }
        }
        else if (item == Workshop_Item.Referee)
        {
            if (FP_SaveFileListManager.inst.IsParticipating_Referee((RefereeID)item_id))
            {
                process = true;
            }
        }

        if (process)
        {
            // Adds one row, using the string at the current language index.
            SetItem(FP_StringData.ParticipatingFirePromoter[(int)SaveData.GetLanguage()]);
        }
    }

    void SetTournamentText(Workshop_Item item, int item_id)
    {
        var event_no = string.Empty;
        if (item == Workshop_Item.Wrestler)
        {
            event_no = GlobalParam.Tournament_CheckWrestler((WrestlerID)item_id);
        }
        else if (item == Workshop_Item.Referee)
        {
            event_no = GlobalParam.Tournament_CheckReferee((RefereeID)item_id);
        }

        // No row is added unless the check returns some text.
        if (string.IsNullOrEmpty(event_no))
        {
            return;
        }

        SetItem(Menu_Workshop_TextResources.GetModeStatusTournamentFormatText(event_no));
    }

    void SetLeagueText(Workshop_Item item, int item_id)
    {
        var event_no = string.Empty;
        if (item == Workshop_Item.Wrestler)
        {
            event_no = LeagueController.League_CheckWrestler((WrestlerID)item_id);
        }
        else if (item == Workshop_Item.Referee)
        {
            event_no = LeagueController.League_CheckReferee((RefereeID)item_id);
        }

        if (string.IsNullOrEmpty(event_no))
        {
            return;
        }

        SetItem(Menu_Workshop_TextResources.GetModeStatusLeagueFormatText(event_no));
    }

    void SetBeltText(Workshop_Item item, WrestlerID item_id)
    {
        if (item != Workshop_Item.Wrestler)
        {
            return;
        }

        // Two belts give two rows. Three or more give the first belt plus one overflow row.
        var list = GlobalParam.CheckBeltList(item_id);
        if (list.Count < 3)
        {
            for (int i = 0; i < list.Count; i++)
            {
                SetItem(Menu_Workshop_TextResources.GetModeStatusBeltFormatText(list[i]));
            }
        }
        else
        {
            SetItem(Menu_Workshop_TextResources.GetModeStatusBeltFormatText(list[0]));
            SetItem(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.ModeStatus_BeltOver));
        }
    }

    void SetRingText(Workshop_Item item, Workshop_SubItem_RingCraft subItem, string fileName)
    {
        if (item != Workshop_Item.RingCraft)
        {
            return;
        }

        var list = GlobalParam.CheckRingList(subItem, fileName);
        // Shows at most three ring rows, followed by the same overflow text the belts use when
        // there are four or more. Exactly three gives three rows and no overflow row.
        for (int i = 0; i < 3 && i < list.Count; i++)
        {
            SetItem(Menu_Workshop_TextResources.GetModeStatusRingFormatText(list[i]));
        }
        if (list.Count > 3)
        {
            SetItem(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.ModeStatus_BeltOver));
        }
    }

    public bool IsModeEntry()
    {
        // True once at least one row sits under the list.
        return m_ViewRoot.childCount != 0 ? true : false;
    }
}
