/// <summary>
/// Entries of the new promotion setting that the player has typed in (FP_NewOrgSetting._input_flg);
/// an entered one is no longer replaced by the country's default.
/// </summary>
public enum eInputSetting
{
	org_Name_Short,
	org_Name_Long,
	org_Style,
	group0_Name_Short,
	group0_Name_Long,
	group1_Name_Short,
	group1_Name_Long,
}
