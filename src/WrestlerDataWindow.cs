/*
 * Shows a summary card for one edited wrestler: names, edit point usage, birthplace, birthday,
 * height and weight, critical move and up to four skills. Awake sets up the Ngui_Lib helper, looks
 * up the ten text labels in a fixed order and swaps two textures when the language is not English.
 * WrestlerData then fills those labels, and DeletAtlas releases the atlas through the same helper.
 */
using UnityEngine;

public class WrestlerDataWindow : MonoBehaviour
{
    /// <summary>
    /// Must match the length of tempKey in Awake, since the lookup loop indexes both up to this
    /// count.
    /// </summary>
    private const int TEXT_MAX = 10;

    private GameObject Obj_Plate;
    private GameObject Obj_EditPoint_Label;
   
    GameObject[] Obj_text;
    private Ngui_Lib ngui;

    void Awake()
    {

        GameObject basePlane = transform.Find("BasePlane").gameObject;
        ngui = basePlane.AddComponent<Ngui_Lib>();
        // The helper is created on BasePlane and initialised with the WrestlerSelect atlas before
        // the texture changes below use it.
        ngui.init("Interface/WrestlerSelect/WrestlerSelect");


        Obj_Plate = transform.Find("BasePlane/Plane_CharacterInfo").gameObject;

        Obj_text = new GameObject[TEXT_MAX];

        // This order sets the Obj_text indices that WrestlerData writes to: 0 full name, 1 ring
        // name, 2 birthplace, 3 birthday, 4 height and weight, 5 critical move, 6 to 9 regular
        // skills.
        string[] tempKey = new string[]
       {
           "Wrestler_Name" , "Wrestler_ShortName" ,  "Label_BirthPlace" , "Label_BirthDay","Label_HeightWeight",
           "SkillSp_Label", "Skill1_Label" ,"Skill2_Label" ,"Skill3_Label" ,"Skill4_Label" 
       };

        for (int i = 0; i < TEXT_MAX; i++)
        {
            Obj_text[i] = transform.Find("BasePlane/Plane_CharacterInfo/" + tempKey[i]).gameObject;
        }


        // English keeps the default textures; every other language swaps the plate and edit point
        // textures.
        if( SaveData.inst.optionSettings.language == Language.EN )
        {
            return;
        }

        ngui.changeTexture(Obj_Plate, "c_window_Wrestler_j");

        GameObject editPoint =  transform.Find("BasePlane/Plane_CharacterInfo/EditPoint").gameObject;
        ngui.changeTexture(editPoint, "edit_point_j");
        return;
    }


    public void WrestlerData(int wrestler_id)
    {
        // All labels are cleared first, so a negative id leaves the card blank and no earlier text
        // lingers.
        foreach (GameObject obj in Obj_text)
        {
            Ngui_Lib.setText(obj, string.Empty);
        }
        if (wrestler_id < 0)
        {
            return;
        }
        
        // wrestler_id is a position in editWrestlerData, not a WrestlerID.
        EditWrestlerData editWrestlerData = SaveData.inst.editWrestlerData[wrestler_id];
        WrestlerParam wrestlerParam = editWrestlerData.wrestlerParam;

        WRS_PROF wprof = DataBase.GetWrestlerProfile(editWrestlerData.editWrestlerID);

        //本名をセット
        string fullName = DataBase.GetWrestlerFullName(editWrestlerData.editWrestlerID);
        Ngui_Lib.setText(Obj_text[0], fullName);
        //リングネームをセット
        string nickName = wrestlerParam.nickName;

        Ngui_Lib.setText(Obj_text[1], nickName);

        int edit = Skill_List.GetInst().ResultEditPoint(wrestlerParam);
        int max = SaveData.GetInst().GetEditPoint();
        GameObject editPointLabel = transform.Find("BasePlane/Plane_CharacterInfo/Label_EditPoint").gameObject;
        // Shown as used points over the save's allowance, e.g. "300 / 380".
        Ngui_Lib.setText(editPointLabel,edit + " / " + max);
        
        //出身地をセット
        string birthPlace = wprof.country;
        Ngui_Lib.setText(Obj_text[2], birthPlace);
        
        //誕生日をセット
        string birthDay = (wprof.month + "/" + wprof.day + "/" + wprof.year);
        // Language value 0 gets year/month/day; any other value gets month/day/year.
        if ((int)SaveData.inst.optionSettings.language == 0) birthDay = (wprof.year + "/" + wprof.month + "/" + wprof.day);

        // A profile year of 1899 replaces the date with the unknown text, picked by language index
        // 0 or 1.
        if( wprof.year == 1899){
            string[] unknownMsg = { "不明" , "Unknown" };
            birthDay = unknownMsg[(int)SaveData.inst.optionSettings.language];
        }
        
        Ngui_Lib.setText(Obj_text[3], birthDay);
        
        //身長・体重
        string bodySize = GlobalParam.BodySize(wprof.height, wprof.weight);
        Ngui_Lib.setText(Obj_text[4], bodySize);
        
        //スキル
        int skillCount = 0;
        // Scans all SkillSlotEnum.Num skill slots and skips empty ones. The critical move fills
        // field 5, and it is not counted in skillCount.
        for (int i = 0; i < (int)SkillSlotEnum.Num; i++)
        {
            //空白はスキップ
            SkillID skill_ID = SkillID.Empty;
            skill_ID =wrestlerParam.skillSlot[i];
            if(wrestlerParam.skillAttr[i] == SkillSlotAttr.None)
            {
                continue;
            }

            if (wrestlerParam.skillAttr[i] == SkillSlotAttr.CriticalMove)
            {
                Ngui_Lib.setText(Obj_text[5], DataBase.GetCriticalMoveName(editWrestlerData.editWrestlerID));
                continue;
            }
            //表示するスキル名
            string SkillName = DataBase.GetSkillName(skill_ID);
                
            // Only the first four regular skills are shown. Later ones still increase skillCount but
            // fall through to default.
            switch (skillCount)
            {
                case 0:
                    Ngui_Lib.setText(Obj_text[6], SkillName);
                    break;
                case 1:
                    Ngui_Lib.setText(Obj_text[7], SkillName);
                    break;
                case 2:
                    Ngui_Lib.setText(Obj_text[8], SkillName);
                    break;
                case 3:
                    Ngui_Lib.setText(Obj_text[9], SkillName);
                    break;
                default:
                    break;                 
            }

            skillCount += 1;
        }
    }

    public void DeletAtlas()
    {
        ngui.delete_AtlasObj();
    }

	// Use this for initialization
	void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
	}
}
