/// <summary>
/// Preset title belts. Edit marks a belt made in the belt editor.
/// </summary>
public enum PresetBeltID
{
	IWGP_Intercontinental,
	IWGP_Tag,
	NEVER_OpenWeight,
	NEVER_OpenWetght_6ManTag,
	Edit = 10000,
	Invalid = -1,
}
