/// <summary>
/// Add-on content. The first three values index SaveData.dlcVersion (DLCUninstall.UnInstall)
/// and map to Steam app IDs in DLC.DLCID.GetDLCID. PiledrivingOnly is the last of a part's six DLC
/// flags (CostumePartsInfo.dlc), after the five DLC columns.
/// </summary>
public enum DLCEnum
{
	TakayamaAssets,
	FirePromoter,
	StoryMode_NJPW1_Assets,
	PiledrivingOnly = 5,
	Invalid = -1,
}
