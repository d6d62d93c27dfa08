/// <summary>
/// Add-on content. The first three values index SaveData.dlcVersion (DLCUninstall.UnInstall)
/// and map to Steam app IDs in DLC.DLCID.GetDLCID.
/// </summary>
public enum DLCEnum
{
	TakayamaAssets,
	FirePromoter,
	StoryMode_NJPW1_Assets,
	PiledrivingOnly,
	Invalid = -1,
}
