/*
 * Answers four questions about a DLC. It checks whether the enum value maps to a Steam app ID,
 * whether the account is subscribed to that app, and whether Steam has it installed. It also
 * checks whether the game's save data marks it as set up. DLCID turns the game's DLCEnum into
 * these app IDs and returns Invalid for any value it does not map.
 */
namespace DLC
{
    public class DLCChecker
    {
        public static bool IsValidDLCID(DLCEnum dlcNum)
        {
            return DLCID.GetDLCID(dlcNum) != DLCID.DLCIDEnum.Invalid;
        }

        public static bool IsOwner(DLCEnum dlcNum)
        {
            DLCID.DLCIDEnum id = DLCID.GetDLCID(dlcNum);
            // The enum value is cast to uint to build the Steam app ID; callers check IsValidDLCID
            // first, as DLCManager.Update does.
            var appId = new Steamworks.AppId_t((uint)id);

            try
            {
                return Steamworks.SteamApps.BIsSubscribedApp(appId);
            }
            catch
            {
                // Any exception thrown by the Steam call is treated as not owned.
                return false;
            }
        }

        public static bool IsDownloaded(DLCEnum dlcNum)
        {
            DLCID.DLCIDEnum id = DLCID.GetDLCID(dlcNum);
            return Steamworks.SteamApps.BIsDlcInstalled(new Steamworks.AppId_t((uint)id));
        }

        public static bool IsInstalled(DLCEnum dlcNum)
        {
            // Reads the game's own install record, which is kept apart from Steam's download state
            // checked in IsDownloaded.
            return SaveData.inst.IsDLCInstalled(dlcNum, false);
        }
    }

    public static class DLCID
    {
        public static DLCID.DLCIDEnum GetDLCID(DLCEnum dlcNum)
        {
            switch (dlcNum)
            {
                case DLCEnum.TakayamaAssets:
                    return DLCIDEnum.ID_TakayamaAssets;
                case DLCEnum.FirePromoter:
                    return DLCIDEnum.ID_OrganizationManagementAssets;
                case DLCEnum.StoryMode_NJPW1_Assets:
                    return DLCIDEnum.ID_StoryMode_NJPW1_Assets;
            }

            // Any DLCEnum value without a case here yields Invalid, which IsValidDLCID rejects.
            return DLCIDEnum.Invalid;
        }

        public enum DLCIDEnum
        {
            Invalid = -1,
            ID_TakayamaAssets = 758160,
            ID_OrganizationManagementAssets = 775630,
            ID_StoryMode_NJPW1_Assets = 912460,
        }
    }
}
