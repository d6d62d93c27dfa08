/// <summary>
/// Repairs wrestler data in place, either by replacing suspect parts with values from a fixed
/// preset wrestler or defaults, or by remapping an older array layout. The bool-returning methods
/// report whether anything changed, while the others rewrite their argument unconditionally. Preset
/// data is read from PresetWrestlerDataMan.inst, so that manager must be set up before the repair
/// methods run.
/// </summary>
public static class DataCorrector
{
    /// <summary>
    /// A costume counts as valid only when the first column of layerTex is non-empty for all of
    /// rows 0 through 8. The first null or empty entry returns false, so layerTex needs at least 9
    /// rows.
    /// </summary>
    private static bool IsValidCostumeData(CostumeData cos_data)
    {
        for (int i = 0; i < 9; i++)
        {
            if (string.IsNullOrEmpty(cos_data.layerTex[i, 0])) return false;
        }
        return true;
    }

    public static bool ModifyEmptyWrestlerCostume(CostumeData[] cos_data)
    {
        bool modified = false;

        WrestlerAppearanceData prst_app = PresetWrestlerDataMan.inst.GetPresetAppearanceData(WrestlerID.JohnSmith);

        // Only costume slots 1 to 3 are checked and slot 0 is never touched, so cos_data needs at
        // least 4 entries.
        for (int i = 1; i < 4; i++)
        {
            CostumeData cd = cos_data[i];
            if (IsValidCostumeData(cd)) continue;

            // A broken slot is overwritten through Set with the preset's costume 0, and the same
            // object stays in the array.
            cd.Set(prst_app.costumeData[0]);
            modified = true;
        }

        // Once any slot was repaired, all of slots 1 to 3 get valid = false, including ones that
        // passed the check. When none needed repair, valid is left as it was.
        if (modified)
        {
            for (int i = 1; i < 4; i++)
            {
                CostumeData cd = cos_data[i];
                cd.valid = false;
            }
        }

        return modified;
    }

    public static bool ModifyWrestlerParameter(WrestlerParam wp)
    {
        // A sum of 380 or less leaves wp alone and returns false; a sum of 381 or more resets it
        // and returns true.
        if (EditPointTbl.CalcEditPointSum(wp) <= 380)
        {
            return false;
        }

        WrestlerParam prst_wp = PresetWrestlerDataMan.inst.GetPresetWrestlerParam(WrestlerID.JohnSmith);

        // Only critical type, special skill, recovery, defence, movement and the 12 attack and 12
        // defence entries come from the preset. Names, appearance-related fields, skills, voices
        // and AI settings of wp keep their values.
        wp.criticalType = prst_wp.criticalType;
        wp.specialSkill = prst_wp.specialSkill;
        wp.hpRecovery = prst_wp.hpRecovery;
        wp.hpRecovery_Bleeding = prst_wp.hpRecovery_Bleeding;
        wp.bpRecovery = prst_wp.bpRecovery;
        wp.bpRecovery_Bleeding = prst_wp.bpRecovery_Bleeding;
        wp.spRecovery = prst_wp.spRecovery;
        wp.spRecovery_Bleeding = prst_wp.spRecovery_Bleeding;
        wp.defNeck = prst_wp.defNeck;
        wp.defArm = prst_wp.defArm;
        wp.defWaist = prst_wp.defWaist;
        wp.defLeg = prst_wp.defLeg;
        wp.walkSpeed = prst_wp.walkSpeed;
        wp.cornerPostActType = prst_wp.cornerPostActType;
        wp.upDownSpeed = prst_wp.upDownSpeed;
        for (int i = 0; i < 12; i++)
        {
            wp.atkParam[i] = prst_wp.atkParam[i];
        }
        for (int i = 0; i < 12; i++)
        {
            wp.defParam[i] = prst_wp.defParam[i];
        }

        return true;
    }

    public static void ModifyAIParam_PriorityAct(AIParam prm)
    {
        // A fresh 12-entry array replaces priorityAct, while priorityAct_LDmg and priorityAct_HDmg
        // are reused and must already hold at least 12 entries each.
        prm.priorityAct = new AIPriorityAct[12];
        for (int i = 0; i < 12; i++)
        {
            prm.priorityAct_LDmg[i] = 0;
            prm.priorityAct_HDmg[i] = 0;
            prm.priorityAct[i] = new AIPriorityAct(SkillSlotEnum.Stand_X, AIPriorityActEnum.Raise);
        }
    }

    public static void ModifyCostumeData_PartsScale5To9(CostumeData cd)
    {
        // The five old scales are read first because slots 2 to 4 are overwritten before their old
        // values are placed. Old 1 goes to slots 1 and 2, old 2 to 3 and 4, old 3 to 7, and old 4
        // to 5, 6 and 8, so partsScale needs at least 9 entries.
        float scale_part0 = cd.partsScale[0];
        float scale_part1 = cd.partsScale[1];
        float scale_part2 = cd.partsScale[2];
        float scale_part3 = cd.partsScale[3];
        float scale_part4 = cd.partsScale[4];
        cd.partsScale[0] = scale_part0;
        cd.partsScale[1] = scale_part1;
        cd.partsScale[2] = scale_part1;
        cd.partsScale[3] = scale_part2;
        cd.partsScale[4] = scale_part2;
        cd.partsScale[5] = scale_part4;
        cd.partsScale[6] = scale_part4;
        cd.partsScale[7] = scale_part3;
        cd.partsScale[8] = scale_part4;
    }

    public static void ModifyWrestlerParam_VoiceSet2To10(WrestlerParam wp)
    {
    }

    public static void ModifyWrestlerParam_CustomThemeMusicID(WrestlerParam wp)
    {
    }
}
