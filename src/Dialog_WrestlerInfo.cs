/*
 * Fills a wrestler profile panel built with NGUI: full name, nickname, birthday, birthplace, body
 * size, skill names, controller icon, costume counter and up to six title belts. Awake caches the
 * panel's child objects by name, and it must run before any update call, because those calls read
 * the cached references. Update_WrestlerInfo first calls Clear. It then gathers the titles whose
 * entry slots include the wrestler and that have a latest match record, sorts them by defence
 * count, and passes them to DispWrestlerProfileBelt for drawing. The static inst field gives other
 * code the last panel that awoke.
 */
using UnityEngine;


public class Dialog_WrestlerInfo : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several instances exist, the one that awoke last is kept.
    /// </summary>
    public static Dialog_WrestlerInfo inst;

    Ngui_Lib ngui;

    GameObject Obj_WrestlerInfo_Control;
    GameObject Obj_WrestlerInfo_ShortName;
    GameObject Obj_WrestlerInfo_Name;

    GameObject Obj_WrestlerInfo_SpSkill;
    GameObject Obj_WrestlerInfo_Skill1;
    GameObject Obj_WrestlerInfo_Skill2;
    GameObject Obj_WrestlerInfo_Skill3;
    GameObject Obj_WrestlerInfo_Skill4;
    GameObject Obj_WrestlerInfo_BirthDay;
    GameObject Obj_WrestlerInfo_BirthPlace;
    GameObject Obj_WrestlerInfo_WeightHeight;

    GameObject Obj_CostumeInfoBase;
    GameObject Obj_CostumeInfoPlate;
    GameObject Obj_CostumeInfoLabel;

    private DispWrestlerProfileBelt dispWrestlerProfileBelt = new DispWrestlerProfileBelt();

    void Awake()
    {
        inst = this;
        SaveData save_data = SaveData.inst;

        ngui = Menu_ResourceManager.Get_Ngui();

        // All lookups are relative to the first child. If a name is missing, Find returns null and
        // the .gameObject access throws, so the prefab hierarchy must match these names exactly.
        Transform t = gameObject.transform.GetChild(0);
        Obj_WrestlerInfo_Control = t.Find("ControlType").gameObject;
        Obj_WrestlerInfo_Name = t.Find("Wrestler_Name").gameObject;
        Obj_WrestlerInfo_ShortName = t.Find("Wrestler_ShortName").gameObject;
        Obj_WrestlerInfo_BirthDay = t.Find("Label_BirthDay").gameObject;
        Obj_WrestlerInfo_BirthPlace = t.Find("Label_BirthPlace").gameObject;
        Obj_WrestlerInfo_WeightHeight = t.Find("Label_HeightWeight").gameObject;

        Obj_WrestlerInfo_SpSkill = t.Find("SkillSp_Label").gameObject;
        Obj_WrestlerInfo_Skill1 = t.Find("Skill1_Label").gameObject;
        Obj_WrestlerInfo_Skill2 = t.Find("Skill2_Label").gameObject;
        Obj_WrestlerInfo_Skill3 = t.Find("Skill3_Label").gameObject;
        Obj_WrestlerInfo_Skill4 = t.Find("Skill4_Label").gameObject;

        //belt
        Transform belt_root = t.Find("Belt");
        // The belt helper finds its own six slots under the "Belt" node and starts with the edited
        // belt objects hidden.
        dispWrestlerProfileBelt.Init(belt_root);

        //costume
        Obj_CostumeInfoBase = t.Find("CostumeInfo").gameObject;
        Obj_CostumeInfoLabel = Obj_CostumeInfoBase.transform.Find("Label").gameObject;
        Obj_CostumeInfoPlate = Obj_CostumeInfoBase.transform.Find("BasePlane").gameObject;
        // The costume counter stays hidden until Update_CostumeInfo finds at least two costumes.
        Obj_CostumeInfoBase.SetActive(false);

        // 日本語化対応
        if ( (int)save_data.optionSettings.language == (int)Language.JP )
        {
            // Swaps the texture on the first child for the Japanese window; other languages keep
            // the prefab's texture.
            ngui.changeTexture( t.gameObject, "c_window_j" );
        }
    }

    private int GetCostumeNum(WrestlerID wid)
    {
        // Invalid yields 0 without querying the database, and Update_CostumeInfo treats 0 as too
        // few costumes and hides the counter.
        if (wid == WrestlerID.Invalid)
        {
            return 0;
        }
        WrestlerAppearanceData wa_data = DataBase.GetAppearanceData(wid);

        return wa_data.GetCostumeNum();
    }

    public void Show_ControlPad(bool sw)
    {
        Obj_WrestlerInfo_Control.SetActive(sw);
    }

    public void Update_CostumeInfo(WrestlerID wid, int select_no, bool flg_active)
    {
        int costume_num = GetCostumeNum(wid);
        // With zero or one costume there is nothing to cycle through, so the counter is hidden.
        if (costume_num < 2)
        {
            Obj_CostumeInfoBase.SetActive(false);
        }
        else
        {
            Obj_CostumeInfoBase.SetActive(true);
            // flg_active picks the highlighted plate; Update_WrestlerInfo always passes false.
            if (flg_active == true)
            {
                ngui.changeTexture(Obj_CostumeInfoPlate, "plate_costume_on");
            }
            else
            {
                ngui.changeTexture(Obj_CostumeInfoPlate, "plate_costume");
            }
            // select_no is zero-based, so select_no 0 with 3 costumes shows "COSTUME 1 / 3".
            Set_Label(Obj_CostumeInfoLabel, "COSTUME " + (select_no + 1) + " / " + costume_num);
        }

    }

    /// <summary>
    /// Resets the panel to blank, hiding belts, the costume counter and the controller icon.
    /// </summary>
    public void Clear()
    {
        Set_Label(Obj_WrestlerInfo_Name, string.Empty);
        Set_Label(Obj_WrestlerInfo_ShortName, string.Empty);
        Set_Label(Obj_WrestlerInfo_BirthDay, string.Empty);
        Set_Label(Obj_WrestlerInfo_BirthPlace, string.Empty);
        Set_Label(Obj_WrestlerInfo_WeightHeight, string.Empty);
        Set_Label(Obj_WrestlerInfo_SpSkill, string.Empty);
        Set_Label(Obj_WrestlerInfo_Skill1, string.Empty);
        Set_Label(Obj_WrestlerInfo_Skill2, string.Empty);
        Set_Label(Obj_WrestlerInfo_Skill3, string.Empty);
        Set_Label(Obj_WrestlerInfo_Skill4, string.Empty);

        dispWrestlerProfileBelt.Hide();

        Obj_CostumeInfoBase.SetActive(false);

        Obj_WrestlerInfo_Control.SetActive(false);
    }

    public void Update_WrestlerInfo(WrestlerID wid, int cos_no, MenuPadKind pad, bool is_edit)
    {
        SaveData saveData = SaveData.inst;

        // Clearing first matters because UpdateBeltImage only touches as many slots as there are
        // titles, and the pad icon below is only ever switched on, never off.
        Clear();

        //重複データを除く
        System.Collections.Generic.List<int> title_index = new System.Collections.Generic.List<int>();
        // title_index ends up holding every title index from 0 to Count-1 in ascending order.
        for (int i = 0; i < saveData.titleMatch_Data.Count; i++)
        {
            for (int j = 0; j < title_index.Count; j++)
            {
                if (i == title_index[j])
                {
                    title_index.RemoveAt(title_index.Count - 1);
                }
            }

            title_index.Add(i);
        }

        //防衛回数記録を取り出す
        System.Collections.Generic.List<TitleMatch_Record_Data> record_list = new System.Collections.Generic.List<TitleMatch_Record_Data>();
        System.Collections.Generic.List<int> record_title_index = new System.Collections.Generic.List<int>();

        for (int i = 0; i < title_index.Count; i++)
        {
            TitleMatch_Data title_check = saveData.titleMatch_Data[title_index[i]];
            // Only the first data_num wrestlerID slots are entries for this title, and that count
            // comes from the title's player number.
            int data_num = TitleMatch_Data.GetTagEntryNum(title_check.playerNum);
            for (int j = 0; j < data_num; j++)
            {
                if (wid != title_check.wrestlerID[j])
                {
                    continue;
                }

                //防衛記録を持っているものを抜き出す。
                TitleMatch_Record_Data last_record = title_check.GetLatestMatchRecord();
                if (last_record != null)
                {
                    record_list.Add(last_record);
                    record_title_index.Add(title_index[i]);
                }
                // Stops after the first matching slot, so each title is added at most once; titles
                // without a latest record are dropped.
                break;
            }
        }

        //防衛回数で並び替え
        for (int i = 0; i < record_list.Count; i++)
        {
            // With fewer than two records there is nothing to reorder.
            if (record_list.Count < 2)
            {
                break;
            }

            // Sorts in descending order of DefenseCount. record_title_index is swapped in step so each
            // index stays paired with its record.
            for (int j = i; j < record_list.Count; j++)
            {
                if (record_list[i].DefenseCount < record_list[j].DefenseCount)
                {
                    TitleMatch_Record_Data temp = record_list[i];
                    record_list[i] = record_list[j];
                    record_list[j] = temp;

                    int temp_index = record_title_index[i];
                    record_title_index[i] = record_title_index[j];
                    record_title_index[j] = temp_index;
                }
            }

        }

        System.Collections.Generic.List<TitleMatch_Data> belt_titles = new System.Collections.Generic.List<TitleMatch_Data>();
        // Maps each sorted title index back to its TitleMatch_Data. Since title_index holds each
        // index once, every record adds exactly one title, and belt_titles keeps the defence-count
        // order.
        for (int i = 0; i < record_list.Count; i++)
        {
            for (int j = 0; j < title_index.Count; j++)
            {
                if (record_title_index[i] == title_index[j])
                {
                    belt_titles.Add(saveData.titleMatch_Data[title_index[j]]);
                }
            }
        }

        // Only the first BeltDispMax titles are drawn.
        dispWrestlerProfileBelt.UpdateBeltImage(belt_titles);

        WrestlerParam wp = DataBase.GetWrestlerParam(wid);
        WRS_PROF prof = DataBase.GetWrestlerProfile(wid);

        string nickname = wp.nickName;
        string player_name = DataBase.GetWrestlerFullName(wid);

        if (!is_edit)
        {
            if (pad != MenuPadKind.Invalid)
            {
                Obj_WrestlerInfo_Control.SetActive(true); //コントローラ表示
                // The pad's integer value indexes PadIconTexName, so it must lie within 0..8.
                ngui.changeTexture(Obj_WrestlerInfo_Control, PadIconTexName[(int)pad]);
            }
        }

        Set_Label(Obj_WrestlerInfo_Name, player_name); //フルネーム表示
        Set_Label(Obj_WrestlerInfo_ShortName, nickname); //短い名前
        string date_str = DataBase.GetBirthDayString(prof.year, prof.month, prof.day);
        Set_Label(Obj_WrestlerInfo_BirthDay, date_str); //誕生日
        Set_Label(Obj_WrestlerInfo_BirthPlace, prof.country); //出身地
        string height_weight = GlobalParam.BodySize(prof.height,prof.weight);
        Set_Label(Obj_WrestlerInfo_WeightHeight, height_weight); //体重と身長

        int skill_index = 0;
        // Walks all 91 slots, so wp.skillSlot and wp.skillAttr must each have at least that many
        // entries.
        for (int i = 0; i < 91; i++)
        {
            SkillID skill_item = SkillID.Empty;
            skill_item = wp.skillSlot [i];

            //--------------------------------------
            //空ならスキップ
            if (wp.skillAttr[i] == SkillSlotAttr.None)
                continue;
            //--------------------------------------

            string param_skill = DataBase.GetSkillName(skill_item);

            // SpecialMove slots fill Skill1 to Skill4 in slot order. A fifth or later one still
            // advances skill_index but matches no case and is not shown.
            if (wp.skillAttr[i] == SkillSlotAttr.SpecialMove)
            {
                switch (skill_index)
                {
                    case 0:
                        Set_Label(Obj_WrestlerInfo_Skill1, param_skill);
                        break;
                    case 1:
                        Set_Label(Obj_WrestlerInfo_Skill2, param_skill);
                        break;
                    case 2:
                        Set_Label(Obj_WrestlerInfo_Skill3, param_skill);
                        break;
                    case 3:
                        Set_Label(Obj_WrestlerInfo_Skill4, param_skill);
                        break;
                }
                skill_index++;
            }
            else
            {
                // Any other non-empty attribute writes the wrestler's critical move name, not this
                // slot's skill, so repeated hits rewrite the same text.
                Set_Label(Obj_WrestlerInfo_SpSkill, DataBase.GetCriticalMoveName(wid));
            }
        }

        if (!is_edit)
        {
            // In edit mode the costume counter stays hidden, as Clear left it.
            Update_CostumeInfo(wid, cos_no, false);
        }
    }

    private static void Set_Label(GameObject obj, string text)
    {
        // The object must carry a UILabel; otherwise GetComponent returns null and the assignment
        // throws.
        UILabel label = obj.GetComponent<UILabel>();
        label.text = text;
    }

    /// <summary>
    /// Indexed by (int)MenuPadKind: entry 0 is the computer-controlled icon, and the other eight
    /// are numbered pad icons.
    /// </summary>
    private static readonly string[] PadIconTexName =
    {
        "L_cp"  ,   //MenuPadKind.CP
        "L_01"  ,
        "L_02"  ,
        "L_03"  ,
        "L_04"  ,
        "L_05"  ,
        "L_06"  ,
        "L_07"  ,
        "L_08"  ,
    };
}

/// <summary>
/// Owns six belt slots. Each slot has a customizable belt made of base and plate with their
/// highlight layers, plus a separate preset belt object.
/// </summary>
public class DispWrestlerProfileBelt
{
    Ngui_Lib ngui;
    public const int BeltDispMax = 6;
    public GameObject[] Obj_BeltBase = new GameObject[BeltDispMax];
    public GameObject[] Obj_BeltBaseHilight = new GameObject[BeltDispMax];
    public GameObject[] Obj_BeltPlate = new GameObject[BeltDispMax];
    public GameObject[] Obj_BeltPlateHilight = new GameObject[BeltDispMax];
    public GameObject[] Obj_PresetBelt = new GameObject[BeltDispMax];

    public void Init(Transform belt_root)
    {
        ngui = Menu_ResourceManager.Get_Ngui();

        for (int i = 0; i < BeltDispMax; ++i)
        {
            Transform preset_t = belt_root.Find("belt" + (i + 1));
            Obj_BeltBase[i] = preset_t.gameObject;
            Obj_BeltBaseHilight[i] = preset_t.Find("belt_Hilight").gameObject;
            Obj_BeltPlate[i] = preset_t.Find("plate").gameObject;
            Obj_BeltPlateHilight[i] = preset_t.Find("plate_Hilight").gameObject;
            // Plate and highlights are children of the belt base, so deactivating the base hides
            // them all. Preset belts keep their authored state until Hide or UpdateBeltImage runs.
            Obj_BeltBase[i].SetActive(false);

            Obj_PresetBelt[i] = belt_root.Find("PresetBelt_" + (i + 1)).gameObject;
        }
    }

    public void Hide()
    {
        for (int i = 0; i < BeltDispMax; ++i)
        {
            Obj_BeltBase[i].SetActive(false);

            Obj_PresetBelt[i].SetActive(false);
        }
    }

    public void UpdateBeltImage(System.Collections.Generic.List<TitleMatch_Data> title_data)
    {
        // Fills slots from index 0 in list order. Slots past title_data.Count are not touched, so
        // callers must hide them first through Hide.
        for (int i = 0; i < title_data.Count; ++i)
        {
            if (i >= BeltDispMax)
                break;

            TitleMatch_Data data = title_data[i];

            if (data.presetBeltID == PresetBeltID.Edit)
            {
                Obj_BeltBase[i].SetActive(true);
                Obj_BeltPlate[i].SetActive(true);
                Obj_BeltBaseHilight[i].SetActive(true);
                Obj_BeltPlateHilight[i].SetActive(true);
                Obj_PresetBelt[i].SetActive(false);

                // Texture names use two-digit zero padding: baseType 3 gives "Belt_03" and
                // "Hi_Belt_03", and plateType 12 gives "BeltPlate_12".
                string belt_gid_str = "Belt_" + string.Format("{0:D2}", data.baseType);
                string plate_gid_str = "BeltPlate_" + string.Format("{0:D2}", data.plateType);

                ngui.changeTexture(Obj_BeltBase[i], belt_gid_str);
                // Only the base and plate are tinted; the highlight layers get no colour change.
                Ngui_Lib.change_color(Obj_BeltBase[i], data.baseColor);
                ngui.changeTexture(Obj_BeltBaseHilight[i], "Hi_" + belt_gid_str);
                ngui.changeTexture(Obj_BeltPlate[i], plate_gid_str);
                Ngui_Lib.change_color(Obj_BeltPlate[i], data.plateColor);
                ngui.changeTexture(Obj_BeltPlateHilight[i], "Hi_" + plate_gid_str);
            }
            else
            {
                Obj_BeltBase[i].SetActive(false);
                Obj_BeltPlate[i].SetActive(false);
                Obj_BeltBaseHilight[i].SetActive(false);
                Obj_BeltPlateHilight[i].SetActive(false);
                Obj_PresetBelt[i].SetActive(true);

                // Preset IDs use three digits, so ID 5 gives "PresetBelt_005". This path calls the
                // static ChangeTexture rather than the cached ngui instance.
                string belt_gid_str = "PresetBelt_" + string.Format("{0:D3}", (int)data.presetBeltID);
                Ngui_Lib.ChangeTexture(Obj_PresetBelt[i], belt_gid_str);
            }

        }
    }
}
