/// <summary>
/// Preset organizations (promotions). Edit marks one made in team edit.
/// </summary>
public enum PresetOrganizationID
{
	SWA,
	NJPW,
	Free,
	Edit = 10000,
	Invalid = -1,
}
