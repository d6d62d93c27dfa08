/*
 * Holds the workshop publish settings for one local item: its kind, its local and server keys, and
 * its title, description, tags, visibility and change notes. Wrestlers and referees are keyed by
 * save-list index, and craft items by sub-item plus file name. Each constructor first resets every
 * field, then copies a matching record from the PublishInfoManager list or fills in default text.
 * LocalSave writes edits back to that list. FileSave and the versioned constructor move records to
 * and from binary, and the tag and visibility helpers turn fields into Steam upload values.
 */
using System.Collections.Generic;
using System.IO;
using Steamworks;

public class Menu_Workshop_PublishInfo
{
    /// <summary>
    /// Stays None until a constructor sets it, and GetSaveData finds no match for None.
    /// </summary>
    private Workshop_Item item = Workshop_Item.None;
    /// <summary>
    /// Kind of craft item, stored as an int. Readers cast it to Workshop_SubItem_RingCraft or
    /// Workshop_SubItem_CharaCraft.
    /// </summary>
    private int sub_item = 0;

    private int item_client_id = -1; // sourceがレスラーorレフェリーの場合はローカルセーブ時のID
    private string item_client_name = string.Empty;    // RingCraft、CharaCraft、TechnicCraftの場合はファイル名を保持しておく
    /// <summary>
    /// Zero until SetServerId stores the published item's ID.
    /// </summary>
    private ulong item_server_id = 0;
    public uint timestamp = 0; // サーバに保存されてるアイテムのタイムスタンプ
    public bool is_initial_publish_success = false;   // 一度アップロードが成功したかどうか（データ登録はされた事を保証する為だけの情報）
    public bool is_auto_edited = false;   // 自動入力されて以来編集されたかどうか（true:自動入力のまま false:編集した）

    public string title = string.Empty;
    public string description = string.Empty;
    /// <summary>
    /// Each tag group uses None for no tag. GetTags skips None, and SetTags resets every group to
    /// None before it parses.
    /// </summary>
    public Workshop_TagStyle style = Workshop_TagStyle.None;
    public Workshop_TagCategory category = Workshop_TagCategory.None;
    public Workshop_TagArea area = Workshop_TagArea.None;
    public Workshop_TagWeight weight = Workshop_TagWeight.None;
    public Workshop_TagGender gender = Workshop_TagGender.None;
    /// <summary>
    /// None is a valid stored value, and GetSteamVisibility sends it as Public.
    /// </summary>
    public Workshop_Visibility visibility = Workshop_Visibility.None;

    public string changeNotes = string.Empty;

    public Menu_Workshop_PublishInfo(Workshop_Item item, int item_id)
    {
        // Resets first, so any field that neither the saved record nor the defaults cover starts
        // from a known value.
        Reset();

        this.item = item;
        this.item_client_id = item_id;

        // A saved record with the same client ID takes priority, and the defaults below apply only
        // when there is none. Item kinds other than wrestler or referee get no defaults here and
        // keep their Reset values.
        if (!LocalLoad())
        {
            if (item == Workshop_Item.Wrestler)
            {
                var data = SaveData.GetInst().editWrestlerData[item_id];
                // The list is indexed directly, so item_id must be a valid wrestler index here.
                // The title defaults to the wrestler's full name.
                if (data != null)
                {
                    title = DataBase.GetWrestlerFullName(data.wrestlerParam);
                    description = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_Wrestler_DefaultDescription);
                    visibility = Workshop_Visibility.Hidden; // 公開範囲は限定公開(プライベート)
                    changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_Wrestler_DefaultFirstChangeNotes);
                    is_auto_edited = true;
                }
            }
            else if (item == Workshop_Item.Referee)
            {
                // Referees are looked up through GetEditRefereeData_Idx, and a null result leaves
                // every Reset value in place.
                var data = SaveData.GetInst().GetEditRefereeData_Idx(item_id);
                if (data != null)
                {
                    title = data.Prm.name;
                    description = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_Referee_DefaultDescription);
                    visibility = Workshop_Visibility.Hidden; // 公開範囲は限定公開(プライベート)
                    changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_Referee_DefaultFirstChangeNotes);
                    is_auto_edited = true;
                }
            }
        }
    }

    public Menu_Workshop_PublishInfo(Workshop_Item item, int sub_item, string item_name)
    {
        Reset();

        this.item = item;
        this.item_client_name = item_name;
        this.sub_item = sub_item;

        // For craft items a saved record must match both sub_item and item_name. For example, the
        // same file name under two sub-items gives two separate records.
        if (!LocalLoad())
        {
            if (item == Workshop_Item.RingCraft)
            {
                // The title is the file name without its extension, so "MyRing.png" becomes
                // "MyRing".
                title = Path.GetFileNameWithoutExtension(item_name);
                visibility = Workshop_Visibility.Hidden; // 公開範囲は限定公開(プライベート)
                // A sub-item not listed here leaves description and change notes empty, while
                // title and visibility are still set.
                switch ((Workshop_SubItem_RingCraft)sub_item)
                {
                    case Workshop_SubItem_RingCraft.RingMat:
                        description = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_RingCraft_RingMat_DefaultDescription);
                        changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_RingCraft_RingMat_DefaultFirstChangeNotes);
                        break;
                    case Workshop_SubItem_RingCraft.Curtain:
                        description = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_RingCraft_Curtain_DefaultDescription);
                        changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_RingCraft_Curtain_DefaultFirstChangeNotes);
                        break;
                    case Workshop_SubItem_RingCraft.Cornermat:
                        description = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_RingCraft_Cornermat_DefaultDescription);
                        changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_RingCraft_Cornermat_DefaultFirstChangeNotes);
                        break;
                    case Workshop_SubItem_RingCraft.Post:
                        description = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_RingCraft_Post_DefaultDescription);
                        changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_RingCraft_Post_DefaultFirstChangeNotes);
                        break;
                }
                is_auto_edited = true;
            }
            else if (item == Workshop_Item.CharaCraft)
            {
                title = Path.GetFileNameWithoutExtension(item_name);
                description = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_CharaCraft_DefaultDescription);
                visibility = Workshop_Visibility.Hidden; // 公開範囲は限定公開(プライベート)
                changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_CharaCraft_DefaultFirstChangeNotes);
                is_auto_edited = true;
            }
            else if (item == Workshop_Item.TechnicCraft)
            {
                title = Path.GetFileNameWithoutExtension(item_name);
                description = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_TechnicCraft_DefaultDescription);
                visibility = Workshop_Visibility.Hidden; // 公開範囲は限定公開(プライベート)
                changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_TechnicCraft_DefaultFirstChangeNotes);
                is_auto_edited = true;
            }
        }
    }

    /// <summary>
    /// ver selects the binary layout, and reader must be positioned at the start of a record.
    /// </summary>
    public Menu_Workshop_PublishInfo(int ver, BinaryReader reader)
    {
        Reset();

        // Version 0 has no sub_item or client name, so those keep their Reset values of 0 and
        // empty. Any other version reads nothing and leaves every field at its Reset value.
        switch (ver)
        {
            case 0:
                FileLoad_0(reader);
                break;
            case 1:
                FileLoad_1(reader);
                break;
        }
    }

    public Menu_Workshop_PublishInfo(Menu_Workshop_PublishInfo source)
    {
        // Copies every field. AddSaveData uses this so that the stored list holds its own instance
        // rather than the caller's.
        Reset();
        CopyFrom(source);
    }

    /// <summary>
    /// Copies every field, including server ID, timestamp and both flags. Any new field must be
    /// added here as well as in Reset, FileSave and the loaders.
    /// </summary>
    private void CopyFrom(Menu_Workshop_PublishInfo source)
    {
        this.item = source.item;
        this.sub_item = source.sub_item;
        this.item_client_id = source.item_client_id;
        this.item_client_name = source.item_client_name;
        this.item_server_id = source.item_server_id;
        this.timestamp = source.timestamp;
        this.is_initial_publish_success = source.is_initial_publish_success;
        this.is_auto_edited = source.is_auto_edited;

        this.title = source.title;
        this.description = source.description;
        this.style = source.style;
        this.category = source.category;
        this.area = source.area;
        this.weight = source.weight;
        this.gender = source.gender;
        this.visibility = source.visibility;

        this.changeNotes = source.changeNotes;
    }

    /// <summary>
    /// Defaults shared by every constructor before it loads or copies anything.
    /// </summary>
    private void Reset()
    {
        item = Workshop_Item.None;
        sub_item = 0;
        item_client_id = -1;
        item_client_name = string.Empty;
        item_server_id = 0;
        timestamp = 0;
        is_initial_publish_success = false;
        is_auto_edited = false;
        title = string.Empty;
        description = string.Empty;
        style = Workshop_TagStyle.None;
        category = Workshop_TagCategory.None;
        area = Workshop_TagArea.None;
        weight = Workshop_TagWeight.None;
        gender = Workshop_TagGender.None;
        visibility = Workshop_Visibility.None;
        changeNotes = string.Empty;
    }

    private void FileLoad_0(BinaryReader reader)
    {
        // Version 0 layout: the same as version 1, minus sub_item after the item and minus the
        // client name after the client ID.
        item = (Workshop_Item)reader.ReadInt32();
        item_client_id = reader.ReadInt32();
        item_server_id = reader.ReadUInt64();
        is_initial_publish_success = reader.ReadBoolean();
        is_auto_edited = reader.ReadBoolean();

        title = reader.ReadString();
        description = reader.ReadString();

        style = (Workshop_TagStyle)reader.ReadInt32();
        category = (Workshop_TagCategory)reader.ReadInt32();
        area = (Workshop_TagArea)reader.ReadInt32();
        weight = (Workshop_TagWeight)reader.ReadInt32();
        gender = (Workshop_TagGender)reader.ReadInt32();

        visibility = (Workshop_Visibility)reader.ReadInt32();

        changeNotes = reader.ReadString();
    }

    private void FileLoad_1(BinaryReader reader)
    {
        // The field order must match FileSave exactly, since the binary data has no field names to
        // go by.
        item = (Workshop_Item)reader.ReadInt32();
        sub_item = reader.ReadInt32();
        item_client_id = reader.ReadInt32();
        item_client_name = reader.ReadString();
        item_server_id = reader.ReadUInt64();
        is_initial_publish_success = reader.ReadBoolean();
        is_auto_edited = reader.ReadBoolean();

        title = reader.ReadString();
        description = reader.ReadString();

        style = (Workshop_TagStyle)reader.ReadInt32();
        category = (Workshop_TagCategory)reader.ReadInt32();
        area = (Workshop_TagArea)reader.ReadInt32();
        weight = (Workshop_TagWeight)reader.ReadInt32();
        gender = (Workshop_TagGender)reader.ReadInt32();

        visibility = (Workshop_Visibility)reader.ReadInt32();

        changeNotes = reader.ReadString();
    }

    public void FileSave(BinaryWriter writer)
    {
        // Writes the version 1 layout that FileLoad_1 reads. The version number is not written
        // here, so the code that later passes ver must supply it. Changing this order needs a
        // matching loader and a new version case.
        writer.Write((int)item);
        writer.Write(sub_item);
        writer.Write(item_client_id);
        // BinaryWriter writes strings with a length prefix, which ReadString on the loading side
        // expects.
        writer.Write(item_client_name);
        writer.Write(item_server_id);
        writer.Write(is_initial_publish_success);
        writer.Write(is_auto_edited);

        writer.Write(title);
        writer.Write(description);

        writer.Write((int)style);
        writer.Write((int)category);
        writer.Write((int)area);
        writer.Write((int)weight);
        writer.Write((int)gender);

        writer.Write((int)visibility);

        writer.Write(changeNotes);
    }

    private bool LocalLoad() // データが有れば読み込み、情報をセットする
    {
        // Looks up a record by this instance's key. On a match every field is overwritten with the
        // saved copy, including title and server ID.
        var save = GetSaveData(this.item, this.sub_item, this.item_client_id, this.item_client_name);
        if (save != null)
        {
            CopyFrom(save);
            return true;
        }

        return false;
    }

    public void LocalSave()
    {
        // 変更情報を保存して、次回この情報を初期値として表示する
        var save = GetSaveData(this.item, this.sub_item, this.item_client_id, this.item_client_name);
        // An existing record is overwritten in place; otherwise a copy is appended. Either way,
        // later edits to this instance reach the list only when LocalSave runs again.
        if (save != null)
        {
            save.CopyFrom(this);
        }
        else
        {
            AddSaveData(this.item);
        }
    }

    private Menu_Workshop_PublishInfo GetSaveData(Workshop_Item item, int sub_item, int item_id, string item_name)
    {
        // No list for this item kind means there is nothing to look up.
        var list = PublishInfoManager.GetSaveDataList(item);
        if (list == null)
        {
            return null;
        }

        switch (item)
        {
            case Workshop_Item.Wrestler:
            case Workshop_Item.Referee:
                // Index-keyed kinds return the first record with the same client ID.
                foreach (var data in list)
                {
                    if (data.item_client_id == item_id)
                    {
                        return data;
                    }
                }
                break;
            case Workshop_Item.CharaCraft:
            case Workshop_Item.RingCraft:
            case Workshop_Item.TechnicCraft:
                // Named kinds return the first record that matches both sub-item and file name.
                foreach (var data in list)
                {
                    if (data.sub_item == sub_item &&
                        data.item_client_name == item_name)
                    {
                        return data;
                    }
                }
                break;
        }

        // Reached for None or any kind without a case, or when nothing matches.
        return null;
    }

    void AddSaveData(Workshop_Item item)
    {
        var list = PublishInfoManager.GetSaveDataList(item);
        if (list == null)
        {
            return;
        }

        list.Add(new Menu_Workshop_PublishInfo(this));
    }

    public Workshop_Item GetItem()
    {
        return this.item;
    }

    public int GetSubItem()
    {
        return this.sub_item;
    }

    public void SetServerId(ulong id)
    {
        this.item_server_id = id;
    }

    public ulong GetServerId()
    {
        return this.item_server_id;
    }

    public int GetClientId()
    {
        return this.item_client_id;
    }

    public string GetClientName()
    {
        return this.item_client_name;
    }

    public void ShiftClientId()
    {
        // Lowers the stored save-list index by one, so 5 becomes 4. Lookups for wrestlers and
        // referees match on this value, so the record then pairs with the new index.
        --this.item_client_id;
    }

    public List<string> GetTags()
    {
        List<string> result = new List<string>();

        // The item-kind tag comes first. Referees get the item name. Ring crafts get the sub-item
        // name only for curtain, corner mat and post, so ring mats get none. Character crafts
        // always get theirs, and wrestlers and technic crafts get none.
        if (this.item == Workshop_Item.Referee)
        {
            result.Add(Menu_Workshop_TextResources.GetItemText(this.item));
        }
        else if (this.item == Workshop_Item.RingCraft)
        {
            if (this.sub_item == (int)Workshop_SubItem_RingCraft.Curtain)
            {
                result.Add(GetSubItemText());
            }
            if (this.sub_item == (int)Workshop_SubItem_RingCraft.Cornermat)
            {
                result.Add(GetSubItemText());
            }
            if (this.sub_item == (int)Workshop_SubItem_RingCraft.Post)
            {
                result.Add(GetSubItemText());
            }
        }
        else if (this.item == Workshop_Item.CharaCraft)
        {
            result.Add(GetSubItemText());
        }

        // Then comes one tag for each group that is not None, in the order style, category, area,
        // weight, gender. For example, a post with only style set yields two tags: post, then
        // style.
        if (this.style != Workshop_TagStyle.None)
        {
            result.Add(GetStyleText());
        }
        if (this.category != Workshop_TagCategory.None)
        {
            result.Add(GetCategoryText());
        }
        if (this.area != Workshop_TagArea.None)
        {
            result.Add(GetAreaText());
        }
        if (this.weight != Workshop_TagWeight.None)
        {
            result.Add(GetWeightText());
        }
        if (this.gender != Workshop_TagGender.None)
        {
            result.Add(GetGenderText());
        }

        return result;
    }

    public void SetTags(string[] tags)
    {
        // Every group is cleared first, so a null or empty array leaves no tags, and any group
        // missing from the array ends up as None.
        style = Workshop_TagStyle.None;
        category = Workshop_TagCategory.None;
        area = Workshop_TagArea.None;
        weight = Workshop_TagWeight.None;
        gender = Workshop_TagGender.None;

        if (tags == null)
        {
            return;
        }

        List<string> style_list = new List<string>();
        // Bounds rely on each enum running contiguously from None + 1 up to Max, so
        // list index + 1 is the enum value.
        for (int i = (int)(Workshop_TagStyle.None + 1); i < (int)Workshop_TagStyle.Max; ++i)
        {
            style_list.Add(Menu_Workshop_TextResources.GetTagStyleText((Workshop_TagStyle)i));
        }
        List<string> category_list = new List<string>();
        for (int i = (int)(Workshop_TagCategory.None + 1); i < (int)Workshop_TagCategory.Max; ++i)
        {
            category_list.Add(Menu_Workshop_TextResources.GetTagCategoryText((Workshop_TagCategory)i));
        }
        List<string> area_list = new List<string>();
        for (int i = (int)(Workshop_TagArea.None + 1); i < (int)Workshop_TagArea.Max; ++i)
        {
            area_list.Add(Menu_Workshop_TextResources.GetTagAreaText((Workshop_TagArea)i));
        }
        List<string> weight_list = new List<string>();
        for (int i = (int)(Workshop_TagWeight.None + 1); i < (int)Workshop_TagWeight.Max; ++i)
        {
            weight_list.Add(Menu_Workshop_TextResources.GetTagWeightText((Workshop_TagWeight)i));
        }
        List<string> gender_list = new List<string>();
        for (int i = (int)(Workshop_TagGender.None + 1); i < (int)Workshop_TagGender.Max; ++i)
        {
            gender_list.Add(Menu_Workshop_TextResources.GetTagGenderText((Workshop_TagGender)i));
        }

        // Each tag goes to the first group whose texts contain it, a later tag in the same group
        // replaces an earlier one, and unknown tags are ignored. For example, the second style
        // text has IndexOf 1, so style becomes enum value 2.
        for (int i = 0; i < tags.Length; ++i)
        {
            if (style_list.Contains(tags[i]))
            {
                style = (Workshop_TagStyle)(style_list.IndexOf(tags[i]) + 1);
            }
            else if (category_list.Contains(tags[i]))
            {
                category = (Workshop_TagCategory)(category_list.IndexOf(tags[i]) + 1);
            }
            else if (area_list.Contains(tags[i]))
            {
                area = (Workshop_TagArea)(area_list.IndexOf(tags[i]) + 1);
            }
            else if (weight_list.Contains(tags[i]))
            {
                weight = (Workshop_TagWeight)(weight_list.IndexOf(tags[i]) + 1);
            }
            else if (gender_list.Contains(tags[i]))
            {
                gender = (Workshop_TagGender)(gender_list.IndexOf(tags[i]) + 1);
            }
        }
    }

    /// <summary>
    /// Maps the local visibility to Steam's values: Hidden becomes Private, and None or any
    /// unlisted value falls back to Public.
    /// </summary>
    public ERemoteStoragePublishedFileVisibility GetSteamVisibility()
    {
        switch (visibility)
        {
            case Workshop_Visibility.Public:
                return ERemoteStoragePublishedFileVisibility.k_ERemoteStoragePublishedFileVisibilityPublic;
            case Workshop_Visibility.Hidden:
                return ERemoteStoragePublishedFileVisibility.k_ERemoteStoragePublishedFileVisibilityPrivate;
            case Workshop_Visibility.Friends_Only:
                return ERemoteStoragePublishedFileVisibility.k_ERemoteStoragePublishedFileVisibilityFriendsOnly;
        }

        return ERemoteStoragePublishedFileVisibility.k_ERemoteStoragePublishedFileVisibilityPublic;
    }

    public string GetStyleText()
    {
        return Menu_Workshop_TextResources.GetTagStyleText(this.style);
    }

    public string GetCategoryText()
    {
        return Menu_Workshop_TextResources.GetTagCategoryText(this.category);
    }

    /// <summary>
    /// Only ring and character crafts have sub-item text; every other kind gets an empty string.
    /// </summary>
    public string GetSubItemText()
    {
        if (this.item == Workshop_Item.RingCraft)
        {
            return Menu_Workshop_TextResources.GetRingCraftTagText((Workshop_SubItem_RingCraft)this.sub_item);
        }
        else if (this.item == Workshop_Item.CharaCraft)
        {
            return Menu_Workshop_TextResources.GetCharaCraftTagText((Workshop_SubItem_CharaCraft)this.sub_item);
        }
        return string.Empty;
    }

    public string GetAreaText()
    {
        return Menu_Workshop_TextResources.GetTagAreaText(this.area);
    }

    public string GetWeightText()
    {
        return Menu_Workshop_TextResources.GetTagWeightText(this.weight);
    }

    public string GetGenderText()
    {
        return Menu_Workshop_TextResources.GetTagGenderText(this.gender);
    }

    public string GetVisibilityText()
    {
        return Menu_Workshop_TextResources.GetVisibilityText(this.visibility);
    }

    /// <summary>
    /// Looks only at the first-upload flag; item_server_id plays no part.
    /// </summary>
    public bool IsOverwrite()
    {
        return this.is_initial_publish_success;
    }

    /// <summary>
    /// True only when the given time is strictly newer. With 100 stored, 101 gives true and 100
    /// gives false. A fresh record stores 0, so any positive time counts as newer.
    /// </summary>
    public bool IsUpdate(uint timestamp)
    {
        return timestamp > this.timestamp;
    }
}
