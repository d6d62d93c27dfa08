/*
 * Reverses a DLC install by zeroing its slot in the save's dlcVersion array; for the story mode
 * DLC it first returns title belts that come from that DLC.
 */
namespace DLC
{
    public static class DLCUninstall
    {
        public static void UnInstall(DLCEnum dlcNum)
        {
            SaveData sd = SaveData.GetInst();

            switch (dlcNum)
            {
                case DLCEnum.TakayamaAssets:
                    sd.dlcVersion[0] = 0;
                    break;
                case DLCEnum.FirePromoter:
                    sd.dlcVersion[1] = 0;
                    break;
                case DLCEnum.StoryMode_NJPW1_Assets:
                    DLCInitializer.UninstallDLC_StoryMode_NJPW1();
                    sd.dlcVersion[2] = 0;
                    break;
            }
        }
    }
}
