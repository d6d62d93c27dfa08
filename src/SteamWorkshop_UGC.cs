/*
 * Wraps Steam Workshop (SteamUGC) work for a Unity component: creating an item, staging and
 * submitting an update, unsubscribing, querying item details and downloading subscribed items.
 * Each single request arms a CallResult whose handler stores the result struct and clears one
 * shared waiting flag, so callers poll IsWaitCallResult or yield on WaitCallResult before reading
 * the matching Get...Result. Updates need StartItemUpdate first, then the Set* calls on its
 * handle, then SubmitItemUpdate. Longer work runs as coroutines that report progress, install data
 * and details through public delegate fields, with queries handled by the nested
 * Query_RequestItemDetails.
 */
using System.Collections;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;


public class SteamWorkshop_UGC : MonoBehaviour
{
    /// <summary>
    /// CallResultの結果を受け取るコールバックを登録するための変数
    /// </summary>
    private CallResult<SteamUGCQueryCompleted_t> OnSteamUGCQueryCompletedCallResult;
    /// <summary>
    /// Each CallResult is created once in OnEnable and re-armed with Set for every request; its
    /// handler clears the waiting flag and stores the result struct.
    /// </summary>
    private CallResult<CreateItemResult_t> OnCreateItemResultCallResult;
    private CallResult<SubmitItemUpdateResult_t> OnSubmitItemUpdateResultCallResult;
    private CallResult<RemoteStorageUnsubscribePublishedFileResult_t> OnRemoteStorageUnsubscribePublishedFileResultCallResult;

    /// <summary>
    /// Callbackの結果を受け取るコールバックを登録するための変数
    /// </summary>
    private Callback<ItemInstalled_t> m_ItemInstalled;
    /// <summary>
    /// Unlike CallResults, these are not tied to one request handle, so the handlers receive events
    /// for any item; this is why the per-download handler below filters by published file ID.
    /// </summary>
    private Callback<DownloadItemResult_t> m_DownloadItemResult;

    private delegate void ItemInstalled(ItemInstalled_t result);
    private delegate void DownloadItemResult(DownloadItemResult_t result);

    /// <summary>
    /// Reported for each subscribed item that reaches the install step, with the folder from
    /// GetItemInstallInfo, whether the item state has the legacy flag, the install timestamp and
    /// the title from the detail query.
    /// </summary>
    public delegate void InstallItem(ulong id, string path, bool isLegacy, uint timestamp, string title);

    public InstallItem onInstallItem = null;

    /// <summary>
    /// Called with (done, total) counts: first (0, total), then once for each later item index,
    /// then (total, total) at the end.
    /// </summary>
    public delegate void InstallItemProgress(uint progress, uint max);

    public InstallItemProgress onInstallItemProgress = null;

    /// <summary>
    /// Receives only the details whose published file ID matches the ID requested at the same
    /// position.
    /// </summary>
    public delegate void SteamUGCQueryCompleted(List<SteamUGCDetails_t> itemDetails);

    public SteamUGCQueryCompleted onRequestItemDetail = null;

    /// <summary>
    /// The Callback handlers do nothing while these are null; DownloadSubscribedItems assigns the
    /// download handler per item.
    /// </summary>
    private ItemInstalled onItemInstalled = null;
    private DownloadItemResult onDownloadItemResult = null;

    /// <summary>
    /// Result structs are reset to default values before each request, so reading one before its
    /// call result arrives gives a default struct, not an earlier request's result.
    /// </summary>
    private CreateItemResult_t m_CreateItemResult = new CreateItemResult_t();
    /// <summary>
    /// Handle from StartItemUpdate, shared by every Set* method and by SubmitItemUpdate.
    /// </summary>
    private UGCUpdateHandle_t m_UGCUpdateHandle = new UGCUpdateHandle_t();
    private SubmitItemUpdateResult_t m_SubmitItemUpdateResult = new SubmitItemUpdateResult_t();
    private RemoteStorageUnsubscribePublishedFileResult_t m_UnsubscribeItemResult = new RemoteStorageUnsubscribePublishedFileResult_t();

    /// <summary>
    /// Set when a request or coroutine starts and cleared by the matching CallResult handler or
    /// when the coroutine ends; there is one flag for all operations, so it shows the most recent
    /// clear rather than each request separately.
    /// </summary>
    private bool m_SteamCallResultWaiting = false;
    /// <summary>
    /// Guards registration so the callbacks are created only once, even if the component is enabled
    /// again.
    /// </summary>
    private bool m_Init = false;

    //===========================================================================
    private void OnEnable()
    {
        // If Steam isn't initialized yet, nothing is registered and m_Init stays false, so a later
        // enable tries again; until then the CallResult fields are null.
        if (!SteamManager.Initialized)
        {
            return;
        }

        if (m_Init)
        {
            return;
        }
        m_Init = true;

        m_ItemInstalled = Callback<ItemInstalled_t>.Create(OnItemInstalled);
        m_DownloadItemResult = Callback<DownloadItemResult_t>.Create(OnDownloadItemResult);

        OnCreateItemResultCallResult = CallResult<CreateItemResult_t>.Create(OnCreateItemResult);
        OnSubmitItemUpdateResultCallResult = CallResult<SubmitItemUpdateResult_t>.Create(OnSubmitItemUpdateResult);
        OnRemoteStorageUnsubscribePublishedFileResultCallResult = CallResult<RemoteStorageUnsubscribePublishedFileResult_t>.Create(OnRemoteStorageUnsubscribePublishedFileResult);
    }

    //===========================================================================
    private void OnDisable()
    {
    }

    //===========================================================================
    //
    // Callbackのイベント
    //
    //===========================================================================
    private void OnItemInstalled(ItemInstalled_t pCallback)
    {
        // Forwards the Steam event only when a listener is assigned; otherwise the event is
        // dropped.
        if (onItemInstalled != null)
        {
            onItemInstalled(pCallback);
        }
    }

    //===========================================================================
    private void OnDownloadItemResult(DownloadItemResult_t pCallback)
    {
        // During DownloadSubscribedItems this reaches the per-item handler, which writes the
        // coroutine's local result and download flag.
        if (onDownloadItemResult != null)
        {
            onDownloadItemResult(pCallback);
        }
    }

    //===========================================================================
    //
    // CallResultのイベント
    //
    //===========================================================================
    private void OnCreateItemResult(CreateItemResult_t pCallback, bool bIOFailure)
    {
        // 通信待ち状態を解除
        m_SteamCallResultWaiting = false;
        // GetCreateItemResult returns this struct, which holds the new item's file ID once the
        // waiting flag has been cleared.
        m_CreateItemResult = pCallback;
    }

    //===========================================================================
    private void OnSubmitItemUpdateResult(SubmitItemUpdateResult_t pCallback, bool bIOFailure)
    {
        // 通信待ち状態を解除
        m_SteamCallResultWaiting = false;
        m_SubmitItemUpdateResult = pCallback;
    }

    //===========================================================================
    private void OnRemoteStorageUnsubscribePublishedFileResult(RemoteStorageUnsubscribePublishedFileResult_t pCallback, bool bIOFailure)
    {
        // 通信待ち状態を解除
        m_SteamCallResultWaiting = false;
        m_UnsubscribeItemResult = pCallback;
    }


    //===========================================================================
    //
    // 通信結果待ち
    //
    //===========================================================================

    //===========================================================================
    // 通信結果待ちルーチン
    public IEnumerator WaitCallResult()
    {
        // Yields one frame at a time, so a caller can yield on this coroutine to resume only after
        // the flag is cleared; with nothing pending it ends at once.
        while (m_SteamCallResultWaiting)
        {
            yield return null;
        }
    }

    //===========================================================================
    // 通信結果待ちかの問い合わせ
    public bool IsWaitCallResult()
    {
        return m_SteamCallResultWaiting;
    }


    //===========================================================================
    //
    // アイテムの新規登録
    //
    //===========================================================================

    //===========================================================================
    public void CreateItem()
    {
        // 通信待ち状態にする
        m_SteamCallResultWaiting = true;

        // Cleared first so GetCreateItemResult cannot return an earlier creation's result while
        // this one is pending.
        m_CreateItemResult = new CreateItemResult_t();

        // The item is created as a community Workshop file under the running app's ID; the result
        // arrives later through the CallResult.
        SteamAPICall_t hAPICall = SteamUGC.CreateItem(SteamUtils.GetAppID(), EWorkshopFileType.k_EWorkshopFileTypeCommunity);
        // Arming the CallResult routes completion to OnCreateItemResult, which clears the waiting
        // flag.
        OnCreateItemResultCallResult.Set(hAPICall);
    }

    //===========================================================================
    public CreateItemResult_t GetCreateItemResult()
    {
        return m_CreateItemResult;
    }

    //===========================================================================
    //
    // アイテムの更新
    //
    //===========================================================================

    //===========================================================================
    public void StartItemUpdate(ulong publishFileId)
    {
        m_UGCUpdateHandle = UGCUpdateHandle_t.Invalid;
        // Must come before the Set* methods and SubmitItemUpdate, which all use the handle stored
        // here; each call starts a new update and replaces the handle.
        m_UGCUpdateHandle = SteamUGC.StartItemUpdate(SteamUtils.GetAppID(), new PublishedFileId_t(publishFileId));
    }

    //===========================================================================
    public bool SetItemTitle(string title)
    {
        // Each Set* only stages a change on the update handle and returns whether Steam accepted
        // it; nothing is sent until SubmitItemUpdate.
        bool bSucceed = SteamUGC.SetItemTitle(m_UGCUpdateHandle, title);
        return bSucceed;
    }

    //===========================================================================
    public bool SetItemDescription(string description)
    {
        bool bSucceed = SteamUGC.SetItemDescription(m_UGCUpdateHandle, description);
        return bSucceed;
    }

    //===========================================================================
    public bool SetItemUpdateLanguage(string language)
    {
        bool bSucceed = SteamUGC.SetItemUpdateLanguage(m_UGCUpdateHandle, language);
        return bSucceed;
    }

    //===========================================================================
    public bool SetItemMetadata(string metadata)
    {
        bool bSucceed = SteamUGC.SetItemMetadata(m_UGCUpdateHandle, metadata);
        return bSucceed;
    }

    //===========================================================================
    public bool SetItemVisibility(ERemoteStoragePublishedFileVisibility visibility)
    {
        bool bSucceed = SteamUGC.SetItemVisibility(m_UGCUpdateHandle, visibility);
        return bSucceed;
    }

    //===========================================================================
    public bool SetItemTags(List<string> tags)
    {
        bool bSucceed = SteamUGC.SetItemTags(m_UGCUpdateHandle, tags);
        return bSucceed;
    }

    //===========================================================================
    public bool SetItemContent(string folderPath)
    {
        // Takes a folder whose contents become the item's content, while SetItemPreview takes the
        // full path of a single file.
        bool bSucceed = SteamUGC.SetItemContent(m_UGCUpdateHandle, folderPath);
        return bSucceed;
    }

    //===========================================================================
    public bool SetItemPreview(string fullPath)
    {
        bool bSucceed = SteamUGC.SetItemPreview(m_UGCUpdateHandle, fullPath);
        return bSucceed;
    }

    //===========================================================================
    public void SubmitItemUpdate(string changeNote)
    {
        // 通信待ち状態にする
        m_SteamCallResultWaiting = true;

        // Reset so GetSumitItemUpdateResult reflects only this submission.
        m_SubmitItemUpdateResult = new SubmitItemUpdateResult_t();

        // Submits every change staged on the current handle together with the change note;
        // completion arrives in OnSubmitItemUpdateResult.
        SteamAPICall_t hAPICall = SteamUGC.SubmitItemUpdate(m_UGCUpdateHandle, changeNote);
        OnSubmitItemUpdateResultCallResult.Set(hAPICall);
    }

    //===========================================================================
    public SubmitItemUpdateResult_t GetSumitItemUpdateResult()
    {
        return m_SubmitItemUpdateResult;
    }

    //===========================================================================
    //
    // 購読中のアイテムをダウンロード
    //
    //===========================================================================

    //===========================================================================
    // 購読中のアイテム数を取得
    public static uint GetNumSubscribedItems()
    {
        uint num = SteamUGC.GetNumSubscribedItems();
        return num;
    }

    //===========================================================================
    public static uint GetSubscribedItems(PublishedFileId_t[] prevPublishedFileID, uint cMaxEntries)
    {
        // Fills the array with up to cMaxEntries subscribed IDs and returns how many were written.
        uint num = SteamUGC.GetSubscribedItems(prevPublishedFileID, cMaxEntries);
        return num;
    }

    //===========================================================================
    public IEnumerator DownloadSubscribedItems(bool isInstall)
    {
        // 通信待ち状態にする
        m_SteamCallResultWaiting = true;

        // 購読中のアイテム数を取得する
        uint itemNum = GetNumSubscribedItems();
        // With no subscriptions the flag is cleared and the coroutine ends without any progress or
        // install callbacks.
        if (itemNum == 0)
        {
            // 通信待ち状態を解除する
            m_SteamCallResultWaiting = false;

            yield break;
        }

        // 進捗
        if (onInstallItemProgress != null)
        {
            // Initial progress report; the loop skips index 0 so (0, total) is not sent twice.
            onInstallItemProgress(0, itemNum);
        }

        // 購読中のアイテム数分のメモリを確保する
        PublishedFileId_t[] pvecPublishedFileID = new PublishedFileId_t[itemNum];

        // 購読中のアイテムの内容を取得する
        GetSubscribedItems(pvecPublishedFileID, itemNum);
        // All subscribed IDs are queried in one details request before any download, since the
        // titles and per-item results are needed for the install callbacks.
        Query_RequestItemDetails requestItemDetails = new Query_RequestItemDetails();
        requestItemDetails.RequestStart(pvecPublishedFileID);

        // Polled once per frame; if RequestStart got an invalid call handle, IsWait is already
        // false and IsResult false, so the run ends below.
        while (requestItemDetails.IsWait())
        {
            yield return null;
        }

        // A failed query ends the whole run with the flag cleared and no final progress call, even
        // for items already installed.
        if (requestItemDetails.IsResult() == false)
        {
            // 通信待ち状態を解除する
            m_SteamCallResultWaiting = false;

            yield break;
        }

        // 各アイテムごとに
        for (int nLoopNo = 0; nLoopNo < itemNum; ++nLoopNo)
        {
            // ダウンロード進捗の通知
            if (onInstallItemProgress != null
            &&  nLoopNo > 0)
            {
                // With 3 items: (0,3) was sent before the loop, this sends (1,3) and (2,3), and
                // (3,3) follows after the loop; skipped items still advance the count.
                onInstallItemProgress((uint)nLoopNo, itemNum);
            }

            // Spreads the per-item work over frames, one item per frame at least.
            yield return null;

            // 購読中のアイテム状態を参照
            EItemState itemState = (EItemState)SteamUGC.GetItemState(pvecPublishedFileID[nLoopNo]);

            // インストール済みかつ再ダウンロードが必要なわけでは無い場合はダウンロードしない
            bool isInstalledLatest = (itemState & EItemState.k_EItemStateInstalled) != 0
                                  && (itemState & EItemState.k_EItemStateNeedsUpdate) == 0;
            // An item is downloaded when it is not installed or when Steam flags it as needing an
            // update; installed, current items go straight to the install step.
            if (!isInstalledLatest)
            {
                // ダウンロード応答コールバック関数を設定
                DownloadItemResult_t downloadItemResult = new DownloadItemResult_t();
                bool isDownload = true;
                // Only one download is in flight at a time; this handler is replaced for each
                // item, and results for any other item are ignored.
                PublishedFileId_t downloadId = pvecPublishedFileID[nLoopNo];
                // The closure captures the local result and flag, so the completion event writes
                // straight into this coroutine's state; the handler stays assigned after the loop
                // ends.
                onDownloadItemResult = delegate(DownloadItemResult_t result)
                {
                    if (result.m_nPublishedFileId != downloadId)
                    {
                        return;
                    }
                    downloadItemResult = result;
                    isDownload = false;
                };

                // アイテムのダウンロード開始
                isDownload = SteamUGC.DownloadItem(pvecPublishedFileID[nLoopNo], true);

                // ダウンロード完了待ち
                while (isDownload)
                {
                    // Waits frame by frame until the handler clears the flag; if DownloadItem
                    // returned false, the flag is already false and this loop never runs.
                    yield return null;
                }

                // ダウンロード結果の確認
                // - 成功した && アプリIDが同じ && パブリッシュIDが同じ場合のみ続行
                if (!(downloadItemResult.m_eResult == EResult.k_EResultOK
                &&    downloadItemResult.m_unAppID == SteamUtils.GetAppID()
                &&    downloadItemResult.m_nPublishedFileId == pvecPublishedFileID[nLoopNo]))
                {
                    // Also reached when DownloadItem returned false, since the default-constructed
                    // result does not carry k_EResultOK; such items get no install callback but
                    // still count toward progress.
                    continue;
                }
            }

            // インストール情報を要求する
            if (isInstall)
            {
                SteamUGCDetails_t details = new SteamUGCDetails_t();
                // Index nLoopNo is used because the query was built from the same ID array, so
                // result positions are expected to line up; the ID check below rejects a mismatch.
                bool isDetails = requestItemDetails.GetItemDetail((uint)nLoopNo, out details);
                if (!isDetails)
                {
                    continue;
                }

                if (!(details.m_nPublishedFileId == pvecPublishedFileID[nLoopNo]))
                {
                    continue;
                }

                if (!(details.m_eResult == EResult.k_EResultOK))
                {
                    continue;
                }

                // インストール情報を取得
                ulong pnBytesOnDisk = 0;
                string pchFolder = null;
                // Buffer size handed to Steam for the folder path; pchFolder receives the path as
                // a string.
                uint pchFolderSize = 1024;
                uint punTimeStamp = 0;
                // Reads the item's install folder and timestamp from Steam for the callback below.
                bool isInstalled = SteamUGC.GetItemInstallInfo(pvecPublishedFileID[nLoopNo], out pnBytesOnDisk, out pchFolder, pchFolderSize, out punTimeStamp);

                // Uses the item state read before any download, not a fresh one.
                bool isLegacy = (itemState & EItemState.k_EItemStateLegacyItem) != 0 ? true:false;

                // アイテム情報
                if (onInstallItem != null)
                {
                    // The title comes from the detail query made before the loop, not from the
                    // installed content.
                    onInstallItem((ulong)pvecPublishedFileID[nLoopNo], pchFolder, isLegacy, punTimeStamp, details.m_rgchTitle);
                }
            }
        }

        if (onInstallItemProgress != null)
        {
            // Final (total, total) report, sent even when every item was skipped.
            onInstallItemProgress(itemNum, itemNum);
        }

        // Cleared only here or at the two early exits, so stopping the coroutine midway leaves the
        // flag set.
        m_SteamCallResultWaiting = false;

        // 終了
        yield break;
    }

    //===========================================================================
    //
    // アイテムの購読解除
    //
    //===========================================================================

    //===========================================================================
    public void UnsubscribeItem(ulong publishFileId)
    {
        // 通信待ち状態にする
        m_SteamCallResultWaiting = true;

        // Reset so GetUnsubscribeItemResult reflects only this request; the CallResult handler
        // fills it and clears the waiting flag.
        m_UnsubscribeItemResult = new RemoteStorageUnsubscribePublishedFileResult_t();

        SteamAPICall_t hAPICall = SteamUGC.UnsubscribeItem(new PublishedFileId_t(publishFileId));
        OnRemoteStorageUnsubscribePublishedFileResultCallResult.Set(hAPICall);
    }

    //===========================================================================
    public RemoteStorageUnsubscribePublishedFileResult_t GetUnsubscribeItemResult()
    {
        return m_UnsubscribeItemResult;
    }

    //===========================================================================
    //
    // IDからアイテムの内容を取得
    //
    //===========================================================================

    //===========================================================================
    // 指定したアイテムIDのアイテム詳細リクエスト
    public IEnumerator RequestItemDetails(PublishedFileId_t[] publishedFileIDs)
    {
        // An empty array returns at once without setting the flag or calling onRequestItemDetail.
        if (publishedFileIDs.Length == 0)
        {
            yield break;
        }

        m_SteamCallResultWaiting = true;

        Query_RequestItemDetails requestItemDetails = new Query_RequestItemDetails();
        requestItemDetails.RequestStart(publishedFileIDs);

        while (requestItemDetails.IsWait())
        {
            yield return null;
        }

        // Called after the wait whether or not the query succeeded; GetItemDetails drops any entry
        // Steam cannot return.
        if (onRequestItemDetail != null)
        {
            onRequestItemDetail(requestItemDetails.GetItemDetails());
        }

        m_SteamCallResultWaiting = false;

        yield break;
    }

    //===========================================================================
    public class Query_RequestItemDetails
    {
        /// <summary>
        /// Each query owns its CallResult, so several queries can be pending at once without
        /// sharing state with the outer component.
        /// </summary>
        private CallResult<SteamUGCQueryCompleted_t> OnSteamUGCQueryCompletedCallResult;

        private UGCQueryHandle_t m_UGCQueryHandle = new UGCQueryHandle_t();
        private SteamUGCQueryCompleted_t m_UGCQueryCompleted = new SteamUGCQueryCompleted_t();
        private SteamUGCDetails_t m_UGCQueryDetails = new SteamUGCDetails_t();

        /// <summary>
        /// Kept so GetItemDetails can match each result index to the ID requested at that position.
        /// </summary>
        private PublishedFileId_t[] m_PublishedFileIDs;

        private bool m_IsResult = false;
        /// <summary>
        /// m_IsWait is true only between a successful send and the completion handler; m_IsResult
        /// records whether that completion reported k_EResultOK.
        /// </summary>
        private bool m_IsWait = false;

        //===========================================================================
        public Query_RequestItemDetails()
        {
            OnSteamUGCQueryCompletedCallResult = CallResult<SteamUGCQueryCompleted_t>.Create(OnSteamUGCQueryCompleted);
        }

        //===========================================================================
        private void OnSteamUGCQueryCompleted(SteamUGCQueryCompleted_t pCallback, bool bIOFailure)
        {
            // Waiting ends on any completion; only an OK result marks the query as usable.
            m_IsWait = false;
            if (pCallback.m_eResult != EResult.k_EResultOK)
            {
                m_IsResult = false;
                return;
            }

            m_IsResult = true;
        }

        //===========================================================================
        public void RequestStart(PublishedFileId_t[] publishedFileIds)
        {
            // One details request covers every ID; the array reference is stored, so later changes
            // to it affect GetItemDetails.
            m_PublishedFileIDs = publishedFileIds;

            // ハンドルを取得
            var handle = SteamUGC.CreateQueryUGCDetailsRequest(publishedFileIds, (uint)publishedFileIds.Length);

            m_UGCQueryHandle = handle;

            // リクエストを送信
            SteamAPICall_t hAPICall = SteamUGC.SendQueryUGCRequest(m_UGCQueryHandle);
            OnSteamUGCQueryCompletedCallResult.Set(hAPICall);

            // An invalid call handle means the request wasn't sent, so the query reports neither
            // waiting nor a result and callers stop polling at once.
            if (hAPICall != SteamAPICall_t.Invalid)
            {
                m_IsResult = false;
                m_IsWait = true;
            }
            else
            {
                m_IsResult = false;
                m_IsWait = false;
            }
        }

        //===========================================================================
        public bool GetItemDetail(uint index, out SteamUGCDetails_t details)
        {
            // Reads result number index from the query handle and returns false when Steam has no
            // result at that index.
            bool isSucceed = SteamUGC.GetQueryUGCResult(m_UGCQueryHandle, index, out details);
            return isSucceed;
        }

        //===========================================================================
        public List<SteamUGCDetails_t> GetItemDetails()
        {
            List<SteamUGCDetails_t> stdItemDetails = new List<SteamUGCDetails_t>();
            // For IDs [A, B] where index 1 returns some other ID, only A's details are returned;
            // order follows the requested IDs.
            for (int nLoopNo = 0; nLoopNo < m_PublishedFileIDs.Length; ++nLoopNo)
            {
                SteamUGCDetails_t details;
                details = new SteamUGCDetails_t();

                bool result = GetItemDetail((uint)nLoopNo, out details);
                if (result)
                {
                    if (m_PublishedFileIDs[nLoopNo] == details.m_nPublishedFileId)
                    {
                        stdItemDetails.Add(details);
                    }
                }
            }

            return stdItemDetails;
        }

        //===========================================================================
        public bool IsWait()
        {
            return m_IsWait;
        }

        //===========================================================================
        public bool IsResult()
        {
            return m_IsResult;
        }
    };
}
