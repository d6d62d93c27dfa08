/// <summary>
/// Helpers for exercising DataCorrector. One runs the costume repair over every saved edit wrestler
/// and discards its result, and the other writes fixed values into exactly the fields
/// ModifyWrestlerParameter restores, so the two can be used together.
/// </summary>
public static class DataCorrectorTest
{
    public static void CorrectEmptyCostumeTest()
    {
        foreach (var ed_wrestler_data in SaveData.inst.editWrestlerData)
        {
            DataCorrector.ModifyEmptyWrestlerCostume(ed_wrestler_data.appearanceData.costumeData);
        }
    }

    public static void InventInvalidWrestlerParam(WrestlerParam wp)
    {
        wp.criticalType = CriticalTypeEnum.Technique;
        wp.specialSkill = SpecialSkillEnum.IshinSpirit;
        wp.hpRecovery = 2;
        wp.hpRecovery_Bleeding = 2;
        wp.bpRecovery = 2;
        wp.bpRecovery_Bleeding = 2;
        wp.spRecovery = 2;
        wp.spRecovery_Bleeding = 2;
        wp.defNeck = 2;
        wp.defArm = 2;
        wp.defWaist = 2;
        wp.defLeg = 2;
        wp.walkSpeed = 4;
        wp.cornerPostActType = CornerPostActTypeEnum.PossibleRunUpAndAttack;
        wp.upDownSpeed = 4;
        // With every entry at 9, CalcSumOfAtkAndDefPoint on this data gives 24 × 9 = 216.
        for (int i = 0; i < 12; i++)
        {
            wp.atkParam[i] = 9;
        }
        for (int i = 0; i < 12; i++)
        {
            wp.defParam[i] = 9;
        }
    }
}
