/*
 * Keeps the save data in step with Steam for each listed DLC. Content that is owned and downloaded
 * but not yet marked installed gets installed. Content that is missing either condition but still
 * marked installed gets uninstalled.
 */
namespace DLC
{
    public static class DLCManager
    {
        // どのDLCもインストールレベルの機能
        private static readonly DLCEnum[] DLCNums = new DLCEnum[]
        {
            DLCEnum.TakayamaAssets,
            DLCEnum.StoryMode_NJPW1_Assets,
            DLCEnum.FirePromoter,
        };

        public static void Update()
        {
            foreach (DLCEnum dlcNum in DLCNums)
            {
                // Entries without a Steam app ID are skipped before any Steam query is made.
                if (!DLCChecker.IsValidDLCID(dlcNum))
                    continue;

                if (DLCChecker.IsOwner(dlcNum) && DLCChecker.IsDownloaded(dlcNum))
                {
                    if (!DLCChecker.IsInstalled(dlcNum))
                    {
                        DLCInstall.Install(dlcNum);
                    }
                }
                else if (DLCChecker.IsInstalled(dlcNum))
                {
                    DLCUninstall.UnInstall(dlcNum);
                }
            }
        }
    }
}
