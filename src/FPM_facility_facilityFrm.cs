/*
 * Drives one row of the facility list. SetFacility reads a facility's level, state and durability,
 * fills the row's labels and caches its name, level, repair cost and expansion cost. It also
 * decides whether the left (repair) button and the right (install or expand) button can be
 * confirmed. The list screen reads those cached values through IsEnableConfirm, GetConfirmStr,
 * GetEventType and GetEventCost, so they describe the facility as of the last SetFacility call and
 * must be refreshed after the facility changes. SetBtnState and IsHitObj handle the keyboard
 * highlight and mouse hits for the two buttons.
 */
using UnityEngine;

public class FPM_facility_facilityFrm : MonoBehaviour
{
    // Inspector以外は初期化
    [SerializeField]
    UISprite _spr_left;
    [SerializeField]
    UISprite _spr_right;
    [SerializeField]
    UILabel _labelLv;
    [SerializeField]
    UILabel _labelName;
    [SerializeField]
    UILabel _labelState;
    [SerializeField]
    UILabel _labelRepair;
    [SerializeField]
    UILabel _labelExpansion;

    /// <summary>
    /// 設備の名前（決定ボタンのテキストに使用する）
    /// </summary>
    string _facility_name;
    /// <summary>
    /// 設備のレベル（拡張ボタン押下時に確認ダイアログで使用する）
    /// </summary>
    int _facility_nowLv;
    /// <summary>
    /// 設備の修理代（修理ボタン押下時に使用する）
    /// </summary>
    int _facility_repair;
    /// <summary>
    /// 設備の拡張代（拡張ボタン押下時に使用する）
    /// </summary>
    int _facility_exp;
    /// <summary>
    /// Whether the left and right buttons may open a confirmation; SetFacility resets both to true
    /// and then clears them per facility.
    /// </summary>
    bool _enableLeft = true;
    bool _enableRight = true;

    void Start()
    {
        // Adds box colliders to both button sprites; IsHitObj compares the mouse hit object
        // against these same sprites.
        Ngui_Lib.AddBoxCollider(_spr_left.gameObject);
        Ngui_Lib.AddBoxCollider(_spr_right.gameObject);
    }

    /// <summary>
    /// ボタン押下判定チェック
    /// </summary>
    /// <param name="left_repair">左（修理）か右（拡張）か</param>
    /// <returns></returns>
    public bool IsHitObj(bool left_repair)
    {
        if (Menu_MouseInput.Check_HitObject())
        {
            GameObject _hit = Menu_MouseInput.GetHiTObject();
            if (left_repair)
            {
                if (_hit == _spr_left.gameObject)
                {
                    return true;
                }
            }
            else
            {
                if (_hit == _spr_right.gameObject)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool IsEnableConfirm(bool left_repair)
    {
        return (left_repair) ? _enableLeft : _enableRight;
    }

    public string GetConfirmStr(bool left_repair)
    {
        int lang = (int)SaveData.GetLanguage();
        string textMessage = null;

        if (left_repair)
        {
            textMessage = string.Format(FP_StringData.FP_Facility_repairStr[lang], _facility_name, FP_StringData.GetMoneyString(_facility_repair));
        }
        else
        {
            // Level 0 means not installed, so the right button reads as a new installation rather
            // than an expansion.
            if (_facility_nowLv == 0)
            {
                textMessage = string.Format(FP_StringData.FP_Facility_setStr[lang], _facility_name, FP_StringData.GetMoneyString(_facility_exp));
            }
            else
            {
                textMessage = string.Format(FP_StringData.FP_Facility_expStr[lang], _facility_name, FP_StringData.GetMoneyString(_facility_exp));
            }
        }
        return textMessage;
    }

    public ORG_MENU GetEventType(bool left_repair)
    {
        // This makes the same choice as GetConfirmStr: left is always repair, and right is install
        // at level 0 and expansion otherwise. GetEventCost maps these back to the cached costs,
        // and any other menu value costs 0.
        if (left_repair)
        {
            return ORG_MENU.FASILITY_REPAIR;
        }
        if (_facility_nowLv == 0)
        {
            return ORG_MENU.FASILITY_GOOD;
        }
        return ORG_MENU.FASILITY_EXP;
    }

    public int GetNowLv()
    {
        return _facility_nowLv;
    }

    public int GetEventCost(ORG_MENU menu)
    {
        int Cost = 0;
        switch (menu)
        {
            case ORG_MENU.FASILITY_GOOD:
            case ORG_MENU.FASILITY_EXP:
                Cost = _facility_exp;
                break;
            case ORG_MENU.FASILITY_REPAIR:
                Cost = _facility_repair;
                break;
        }

        return Cost;
    }

    public void SetFacility(FP_FacilityData.FP_Facility facility, int sponsorBonus)
    {
        // -1 marks a cost as not applicable. The later blocks only write a money string for costs
        // of 0 or more, so the "----" or "MAX" text stays in place.
        _facility_repair = -1;
        _facility_exp = -1;
        _enableLeft = true;
        _enableRight = true;
        int lang = (int)SaveData.GetLanguage();
        _facility_name = FP_StringData.FP_FacilityName[lang, (int)facility];
        _labelName.text = _facility_name;
        FP_FacilityData data = FP_FacilityData.GetFacilityData(0, facility);
        if (data == null)
        {
            // 未設置
            _labelLv.text = (lang == (int)Language.JP) ? "未設置" : "Not";
            _facility_nowLv = 0;
            _labelLv.color = Color.red;
            _labelState.text = "----";
            _labelState.color = Color.gray;
            _labelRepair.text = "----";
            _labelRepair.color = Color.gray;
            _enableLeft = false;

            // 新規設置
            _facility_exp = FP_FacilityData.GetFacilityParam(facility).expansionCost[0];
        }
        else if (data != null)
        {
            _facility_nowLv = data.lv;
            _labelLv.text = _facility_nowLv.ToString();
            _labelLv.color = Color.white;

            // 設備状態
            FP_FacilityData.FP_Facility_State state = FP_FacilityData.GetFacilityState(0, facility);
            _labelState.text = FP_StringData.FP_Facility_stateStr[lang, (int)state];
            switch (state)
            {
                case FP_FacilityData.FP_Facility_State.good:
                    _labelState.color = GlobalParam.System_NotSelectable;
                    _labelName.color = GlobalParam.System_NotSelectable;
                    break;
                case FP_FacilityData.FP_Facility_State.normal:
                    _labelState.color = Color.white;
                    _labelName.color = Color.white;
                    break;
                case FP_FacilityData.FP_Facility_State.aging:
                    _labelState.color = Color.yellow;
                    _labelName.color = Color.yellow;
                    break;
                case FP_FacilityData.FP_Facility_State.breaking:
                    _labelState.color = Color.red;
                    _labelName.color = Color.red;
                    break;
            }

            // 拡張
            if (FP_FacilityData.IsMaxLv(facility, _facility_nowLv))
            {
                _labelExpansion.text = (lang == (int)Language.JP) ? "MAX" : "MAX";
                _labelExpansion.color = Color.gray;
                _enableRight = false;
            }
            else
            {
                // The table is indexed by the current level, so a level 2 facility pays
                // expansionCost[2] to reach level 3.
                _facility_exp = FP_FacilityData.GetFacilityParam(facility).expansionCost[_facility_nowLv];
            }

            // 修理
            if (data.durableVal >= FP_FacilityData.cDurableMax)
            {
                _labelRepair.text = (lang == (int)Language.JP) ? "不要" : "No need";
                _labelRepair.color = Color.gray;
                _enableLeft = false;
            }
            else
            {
                // 修理代
                int maxCost = FP_FacilityData.GetFacilityParam(facility).repairCost[_facility_nowLv - 1];
                int percent = (int)( (float)data.durableVal / (float)FP_FacilityData.cDurableMax * 100f );// MAXの100パーセント換算
                _facility_repair = (int)( maxCost / 100f * ( 100 - percent ) );
            }
        }
        if (_facility_repair >= 0)
        {
            if (sponsorBonus > 0)
            {
                // A sponsor bonus is a percentage discount: 600 with a bonus of 20 becomes 600 /
                // 100 * 80 = 480, and the label switches to GlobalParam.System_NotSelectable.
                _facility_repair = (int)( _facility_repair / 100f * ( 100 - sponsorBonus ) );
                _labelRepair.color = GlobalParam.System_NotSelectable;
            }
            _labelRepair.text = FP_StringData.GetMoneyString(_facility_repair);
        }
        if (_facility_exp >= 0)
        {
            _labelExpansion.color = Color.white;
            if (sponsorBonus > 0)
            {
                _facility_exp = (int)( _facility_exp / 100f * ( 100 - sponsorBonus ) );
                _labelExpansion.color = GlobalParam.System_NotSelectable;
            }
            _labelExpansion.text = FP_StringData.GetMoneyString(_facility_exp);
        }

        // キャパチェック
        if (_enableRight)
        {
            // Even below max level, the right button is disabled when the next level fails
            // IsEnableLvUp; the price stays shown but turns red.
            _enableRight = FP_FacilityData.IsEnableLvUp(0, facility, _facility_nowLv + 1);
            if (!_enableRight)
            {
                _labelExpansion.color = Color.red;
            }
        }
    }

    public void SetBtnState(int curPos)
    {
        bool left = false;
        bool right = false;
        // Position 0 lights the left button and 1 lights the right; any other value (the list
        // passes -1) clears both sprites.
        switch (curPos)
        {
            case 0: left = true; break;
            case 1: right = true; break;
        }
        _spr_left.spriteName = ( left ) ? "FPM_SBK_oowaku_H_on" : null;
        _spr_right.spriteName = ( right ) ? "FPM_SBK_oowaku_H_on" : null;
    }
}

//==============================================================================
// End of file.
//==============================================================================
