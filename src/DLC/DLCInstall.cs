/*
 * Sends a DLC enum value to the DLCInitializer routine that adds its content to the save data;
 * values without a case do nothing.
 */
namespace DLC
{
    public static class DLCInstall
    {
        public static void Install(DLCEnum dlcNum)
        {
            switch (dlcNum)
            {
				case DLCEnum.TakayamaAssets:
                    DLCInitializer.InitDLC_TakayamaAssets();
                    break;
                case DLCEnum.FirePromoter:
                    DLCInitializer.InitDLC_OrganizationManagementAssets();
                    break;
                case DLCEnum.StoryMode_NJPW1_Assets:
                    DLCInitializer.InitDLC_StoryMode_NJPW1();
                    break;
            }
        }
    }
}
