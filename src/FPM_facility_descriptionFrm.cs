/*
 * Fills the description panel beside the facility list. Start sets the fixed headings and the
 * title sprite for English or Japanese. SetFacility shows the description, effect and expansion
 * condition for the facility under the cursor. SetFacilityBonus shows or clears the sponsor
 * discount line. The list screen calls SetFacilityBonus once and calls SetFacility every frame
 * with its cursor position.
 */
using UnityEngine;

public class FPM_facility_descriptionFrm : MonoBehaviour
{
    // Inspector以外は初期化
    [SerializeField]
    UISprite _spr_title;
    [SerializeField]
    UILabel _label_description;
    [SerializeField]
    UILabel _label_effect_tit;
    [SerializeField]
    UILabel _label_effect;
    [SerializeField]
    UILabel _label_condition_tit;
    [SerializeField]
    UILabel _label_condition;
    [SerializeField]
    UILabel _label_bonus_tit;
    [SerializeField]
    UILabel _label_bonus;

    void Start()
    {
        if (SaveData.GetLanguage() == Language.EN)
        {
            _spr_title.spriteName = "FPM_SBK_Swaku_title_e";
            _label_effect_tit.text = "Facility effect";
            _label_condition_tit.text = "Extended conditions";
            _label_bonus_tit.text = "Sponsor benefits";
        }
        else
        {
            _spr_title.spriteName = "FPM_SBK_Swaku_title";
            _label_effect_tit.text = "設備効果";
            _label_condition_tit.text = "拡張条件";
            _label_bonus_tit.text = "スポンサー特典";
        }
    }

    public void SetFacility(int cursorPos)
    {
        // Any position outside the facility range returns early, leaving the last facility on
        // screen; this includes the close-button position that the list screen passes.
        if (cursorPos < 0 || cursorPos >= (int)FP_FacilityData.FP_Facility.MAX)
        {
            return;
        }

        int lang = (int)SaveData.GetLanguage();

        _label_description.text = FP_StringData.FP_FacilityDescription[lang, cursorPos];
        _label_effect.text = FP_StringData.FP_FacilityEffect[lang, cursorPos];

        FP_FacilityData data = FP_FacilityData.GetFacilityData(0, (FP_FacilityData.FP_Facility)cursorPos);
        // An uninstalled facility has no data, so it is treated as level 0 when the condition text
        // is built.
        int lv = 0;
        if (data != null)
        {
            lv = data.lv;
        }
        _label_condition.text = FP_FacilityData.GetConditionStr((FP_FacilityData.FP_Facility)cursorPos, lv);
    }

    public void SetFacilityBonus(int bonus)
    {
        // A bonus of zero or less clears the line instead of formatting it.
        if (bonus > 0)
        {
            int lang = (int)SaveData.GetLanguage();
            string str = string.Format(FP_StringData.FP_FacilityBonus[lang], bonus);
            _label_bonus.text = str;
        }
        else
        {
            _label_bonus.text = string.Empty;
        }
    }
}

//==============================================================================
// End of file.
//==============================================================================
