// Stand-in for Steamworks.NET's SteamUGC (the Workshop): items are kept in a folder under the data folder,
// <Application.persistentDataPath>/SteamStandIn/Workshop, which plays the Workshop server:
//   items/<id>/item.xml    title, description, language, metadata, visibility, tags, owner, last update time
//   items/<id>/content/    the files of the last submitted content (a folder's files, or the one file given)
//   items/<id>/preview.*   the preview image
//   users/<steamid>/subscribed.txt          the user's subscribed item ids, one a line
//   users/<steamid>/installed/<id>/         the downloaded copy; <id>.time holds its update time
// Create, update, submit, query, subscribe, unsubscribe and download answer through call results and callbacks
// on SteamAPI.RunCallbacks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace Steamworks
{
	public class WorkshopItem
	{
		public ulong Id;
		public uint AppId;
		public ulong Owner;
		public string Title = string.Empty;
		public string Description = string.Empty;
		public string Language = string.Empty;
		public string Metadata = string.Empty;
		public ERemoteStoragePublishedFileVisibility Visibility;
		public List<string> Tags = new List<string>();
		public string ChangeNote = string.Empty;
		public uint Updated;
	}

	public static class SteamUGC
	{
		public class ItemUpdate
		{
			public ulong ItemId;
			public string Title, Description, Language, Metadata, Content, Preview;
			public ERemoteStoragePublishedFileVisibility? Visibility;
			public List<string> Tags;
		}

		public static readonly Dictionary<ulong, ItemUpdate> Updates = new Dictionary<ulong, ItemUpdate>();
		public static readonly Dictionary<ulong, PublishedFileId_t[]> Queries = new Dictionary<ulong, PublishedFileId_t[]>();
		public static readonly Dictionary<ulong, SteamUGCDetails_t[]> QueryResults = new Dictionary<ulong, SteamUGCDetails_t[]>();

		public static string Root
		{
			get { return Path.Combine(Path.Combine(Application.persistentDataPath, "SteamStandIn"), "Workshop"); }
		}

		public static string ItemFolder(ulong id)
		{
			return Path.Combine(Path.Combine(Root, "items"), id.ToString());
		}

		public static string UserFolder
		{
			get { return Path.Combine(Path.Combine(Root, "users"), SteamStandIn.LocalUser.ToString()); }
		}

		public static string InstallFolder(ulong id)
		{
			return Path.Combine(Path.Combine(UserFolder, "installed"), id.ToString());
		}

		public static WorkshopItem LoadItem(ulong id)
		{
			string path = Path.Combine(ItemFolder(id), "item.xml");
			if (id == 0 || !File.Exists(path))
			{
				return null;
			}
			using (FileStream stream = File.OpenRead(path))
			{
				return (WorkshopItem)new XmlSerializer(typeof(WorkshopItem)).Deserialize(stream);
			}
		}

		public static void SaveItem(WorkshopItem item)
		{
			Directory.CreateDirectory(ItemFolder(item.Id));
			using (FileStream stream = File.Create(Path.Combine(ItemFolder(item.Id), "item.xml")))
			{
				new XmlSerializer(typeof(WorkshopItem)).Serialize(stream, item);
			}
		}

		public static List<ulong> LoadSubscribed()
		{
			List<ulong> ids = new List<ulong>();
			string path = Path.Combine(UserFolder, "subscribed.txt");
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					ulong id;
					if (ulong.TryParse(line.Trim(), out id))
					{
						ids.Add(id);
					}
				}
			}
			return ids;
		}

		public static void SaveSubscribed(List<ulong> ids)
		{
			Directory.CreateDirectory(UserFolder);
			File.WriteAllLines(Path.Combine(UserFolder, "subscribed.txt"), ids.ConvertAll(id => id.ToString()).ToArray());
		}

		public static uint Now(uint previous)
		{
			uint now = (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
			return Math.Max(now, previous + 1);
		}

		public static void CopyFolder(string from, string to)
		{
			if (Directory.Exists(to))
			{
				Directory.Delete(to, true);
			}
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
			{
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			}
			foreach (string dir in Directory.GetDirectories(from))
			{
				CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
			}
		}

		// ---- create and update ----

		public static SteamAPICall_t CreateItem(AppId_t nConsumerAppId, EWorkshopFileType eFileType)
		{
			// eFileType is ignored here, though Steam stores it as the new item's type.
			CreateItemResult_t result = new CreateItemResult_t();
			if (!SteamStandIn.Running)
			{
				result.m_eResult = EResult.k_EResultNotLoggedOn;
				return SteamStandIn.PostResult(result);
			}
			// Ids count up from one past the highest numbered item folder, so folders 3 and 7 give
			// 8; Steam hands out its own ids.
			ulong id = 1;
			string items = Path.Combine(Root, "items");
			if (Directory.Exists(items))
			{
				foreach (string dir in Directory.GetDirectories(items))
				{
					ulong used;
					if (ulong.TryParse(Path.GetFileName(dir), out used) && used >= id)
					{
						id = used + 1;
					}
				}
			}
			WorkshopItem item = new WorkshopItem();
			item.Id = id;
			item.AppId = nConsumerAppId.m_AppId;
			item.Owner = SteamStandIn.LocalUser.m_SteamID;
			item.Updated = Now(0);
			SaveItem(item);

			result.m_eResult = EResult.k_EResultOK;
			result.m_nPublishedFileId = new PublishedFileId_t(id);
			return SteamStandIn.PostResult(result);
		}

		public static UGCUpdateHandle_t StartItemUpdate(AppId_t nConsumerAppId, PublishedFileId_t nPublishedFileID)
		{
			// nConsumerAppId is ignored and the item is not looked up here, so any id gets a
			// handle and a missing item fails only at SubmitItemUpdate; Steam ties the update to
			// that app.
			ItemUpdate update = new ItemUpdate();
			update.ItemId = nPublishedFileID.m_PublishedFileId;
			ulong handle = SteamStandIn.NextHandle();
			Updates[handle] = update;
			return new UGCUpdateHandle_t(handle);
		}

		public static ItemUpdate FindUpdate(UGCUpdateHandle_t handle)
		{
			ItemUpdate update;
			return Updates.TryGetValue(handle.m_UGCUpdateHandle, out update) ? update : null;
		}

		public static bool SetItemTitle(UGCUpdateHandle_t handle, string pchTitle)
		{
			ItemUpdate update = FindUpdate(handle);
			if (update == null || pchTitle == null) return false;
			update.Title = pchTitle;
			return true;
		}

		public static bool SetItemDescription(UGCUpdateHandle_t handle, string pchDescription)
		{
			ItemUpdate update = FindUpdate(handle);
			if (update == null || pchDescription == null) return false;
			update.Description = pchDescription;
			return true;
		}

		public static bool SetItemUpdateLanguage(UGCUpdateHandle_t handle, string pchLanguage)
		{
			ItemUpdate update = FindUpdate(handle);
			if (update == null || pchLanguage == null) return false;
			update.Language = pchLanguage;
			return true;
		}

		public static bool SetItemMetadata(UGCUpdateHandle_t handle, string pchMetaData)
		{
			ItemUpdate update = FindUpdate(handle);
			if (update == null || pchMetaData == null) return false;
			update.Metadata = pchMetaData;
			return true;
		}

		public static bool SetItemVisibility(UGCUpdateHandle_t handle, ERemoteStoragePublishedFileVisibility eVisibility)
		{
			ItemUpdate update = FindUpdate(handle);
			if (update == null) return false;
			update.Visibility = eVisibility;
			return true;
		}

		public static bool SetItemTags(UGCUpdateHandle_t updateHandle, IList<string> pTags)
		{
			ItemUpdate update = FindUpdate(updateHandle);
			if (update == null || pTags == null) return false;
			update.Tags = new List<string>(pTags);
			return true;
		}

		public static bool SetItemContent(UGCUpdateHandle_t handle, string pszContentFolder)
		{
			ItemUpdate update = FindUpdate(handle);
			if (update == null || pszContentFolder == null) return false;
			update.Content = pszContentFolder;
			return true;
		}

		public static bool SetItemPreview(UGCUpdateHandle_t handle, string pszPreviewFile)
		{
			ItemUpdate update = FindUpdate(handle);
			if (update == null || pszPreviewFile == null) return false;
			update.Preview = pszPreviewFile;
			return true;
		}

		// Stores what the update set; only the item's owner may update it.
		public static SteamAPICall_t SubmitItemUpdate(UGCUpdateHandle_t handle, string pchChangeNote)
		{
			// The content and preview are copied and the result is posted within this call, so
			// there is no upload progress to poll, unlike Steam, which uploads in the background.
			SubmitItemUpdateResult_t result = new SubmitItemUpdateResult_t();
			ItemUpdate update = FindUpdate(handle);
			Updates.Remove(handle.m_UGCUpdateHandle);
			WorkshopItem item = update == null ? null : LoadItem(update.ItemId);
			result.m_nPublishedFileId = new PublishedFileId_t(update == null ? 0 : update.ItemId);
			if (!SteamStandIn.Running)
				result.m_eResult = EResult.k_EResultNotLoggedOn;
			else if (update == null)
				result.m_eResult = EResult.k_EResultInvalidParam;
			else if (item == null)
				result.m_eResult = EResult.k_EResultFileNotFound;
			else if (item.Owner != SteamStandIn.LocalUser.m_SteamID)
				result.m_eResult = EResult.k_EResultAccessDenied;
			else if ((update.Content != null && !Directory.Exists(update.Content) && !File.Exists(update.Content))
				|| (update.Preview != null && !File.Exists(update.Preview)))
				result.m_eResult = EResult.k_EResultFileNotFound;
			else
			{
				if (update.Content != null)
				{
					string content = Path.Combine(ItemFolder(item.Id), "content");
					if (Directory.Exists(update.Content))
					{
						CopyFolder(update.Content, content);
					}
					else
					{
						if (Directory.Exists(content))
						{
							Directory.Delete(content, true);
						}
						Directory.CreateDirectory(content);
						File.Copy(update.Content, Path.Combine(content, Path.GetFileName(update.Content)));
					}
				}
				if (update.Preview != null)
				{
					foreach (string old in Directory.GetFiles(ItemFolder(item.Id), "preview.*"))
					{
						File.Delete(old);
					}
					File.Copy(update.Preview, Path.Combine(ItemFolder(item.Id), "preview" + Path.GetExtension(update.Preview)));
				}
				if (update.Title != null) item.Title = update.Title;
				if (update.Description != null) item.Description = update.Description;
				if (update.Language != null) item.Language = update.Language;
				if (update.Metadata != null) item.Metadata = update.Metadata;
				if (update.Visibility.HasValue) item.Visibility = update.Visibility.Value;
				if (update.Tags != null) item.Tags = update.Tags;
				item.ChangeNote = pchChangeNote ?? string.Empty;
				item.Updated = Now(item.Updated);
				SaveItem(item);
				result.m_eResult = EResult.k_EResultOK;
			}
			return SteamStandIn.PostResult(result);
		}

		// ---- subscriptions ----

		public static SteamAPICall_t SubscribeItem(PublishedFileId_t nPublishedFileID)
		{
			RemoteStorageSubscribePublishedFileResult_t result = new RemoteStorageSubscribePublishedFileResult_t();
			result.m_nPublishedFileId = nPublishedFileID;
			result.m_eResult = EResult.k_EResultFileNotFound;
			// No download starts here, unlike Steam, which downloads subscribed items by itself;
			// here the item is installed only by DownloadItem.
			if (SteamStandIn.Running && LoadItem(nPublishedFileID.m_PublishedFileId) != null)
			{
				List<ulong> ids = LoadSubscribed();
				if (!ids.Contains(nPublishedFileID.m_PublishedFileId))
				{
					ids.Add(nPublishedFileID.m_PublishedFileId);
					SaveSubscribed(ids);
				}
				result.m_eResult = EResult.k_EResultOK;
			}
			return SteamStandIn.PostResult(result);
		}

		// The downloaded copy stays until removed; the item only leaves the subscription list.
		public static SteamAPICall_t UnsubscribeItem(PublishedFileId_t nPublishedFileID)
		{
			RemoteStorageUnsubscribePublishedFileResult_t result = new RemoteStorageUnsubscribePublishedFileResult_t();
			result.m_nPublishedFileId = nPublishedFileID;
			result.m_eResult = EResult.k_EResultFileNotFound;
			if (SteamStandIn.Running)
			{
				List<ulong> ids = LoadSubscribed();
				if (ids.Remove(nPublishedFileID.m_PublishedFileId))
				{
					SaveSubscribed(ids);
					result.m_eResult = EResult.k_EResultOK;
				}
			}
			return SteamStandIn.PostResult(result);
		}

		public static uint GetNumSubscribedItems()
		{
			return SteamStandIn.Running ? (uint)LoadSubscribed().Count : 0;
		}

		public static uint GetSubscribedItems(PublishedFileId_t[] pvecPublishedFileID, uint cMaxEntries)
		{
			if (!SteamStandIn.Running || pvecPublishedFileID == null)
			{
				return 0;
			}
			List<ulong> ids = LoadSubscribed();
			int count = (int)Math.Min((uint)ids.Count, Math.Min(cMaxEntries, (uint)pvecPublishedFileID.Length));
			for (int i = 0; i < count; i++)
			{
				pvecPublishedFileID[i] = new PublishedFileId_t(ids[i]);
			}
			return (uint)count;
		}

		// ---- download and install ----

		public static uint InstalledTime(ulong id)
		{
			string path = InstallFolder(id) + ".time";
			uint time;
			return (File.Exists(path) && uint.TryParse(File.ReadAllText(path).Trim(), out time)) ? time : 0;
		}

		public static uint GetItemState(PublishedFileId_t nPublishedFileID)
		{
			if (!SteamStandIn.Running)
			{
				return (uint)EItemState.k_EItemStateNone;
			}
			ulong id = nPublishedFileID.m_PublishedFileId;
			// Downloading and DownloadPending are never set here, since DownloadItem finishes
			// within its call.
			EItemState state = EItemState.k_EItemStateNone;
			if (LoadSubscribed().Contains(id))
			{
				state |= EItemState.k_EItemStateSubscribed;
			}
			if (Directory.Exists(InstallFolder(id)))
			{
				state |= EItemState.k_EItemStateInstalled;
				WorkshopItem item = LoadItem(id);
				if (item != null && item.Updated > InstalledTime(id))
				{
					state |= EItemState.k_EItemStateNeedsUpdate;
				}
			}
			return (uint)state;
		}

		// Copies the item's content into the user's install folder; DownloadItemResult_t and ItemInstalled_t follow.
		public static bool DownloadItem(PublishedFileId_t nPublishedFileID, bool bHighPriority)
		{
			// bHighPriority is ignored, and the copy is made before this returns, so the item is
			// installed at once; Steam only starts the download and reports through
			// DownloadItemResult_t later.
			WorkshopItem item = SteamStandIn.Running ? LoadItem(nPublishedFileID.m_PublishedFileId) : null;
			if (item == null)
			{
				return false;
			}
			string content = Path.Combine(ItemFolder(item.Id), "content");
			DownloadItemResult_t result = new DownloadItemResult_t();
			result.m_unAppID = new AppId_t(item.AppId);
			result.m_nPublishedFileId = nPublishedFileID;
			result.m_eResult = EResult.k_EResultFileNotFound;
			if (Directory.Exists(content))
			{
				CopyFolder(content, InstallFolder(item.Id));
				File.WriteAllText(InstallFolder(item.Id) + ".time", item.Updated.ToString());
				result.m_eResult = EResult.k_EResultOK;
			}
			SteamStandIn.Post(result);
			if (result.m_eResult == EResult.k_EResultOK)
			{
				ItemInstalled_t installed = new ItemInstalled_t();
				installed.m_unAppID = result.m_unAppID;
				installed.m_nPublishedFileId = nPublishedFileID;
				SteamStandIn.Post(installed);
			}
			return true;
		}

		// The folder comes back cut to cchFolderSize - 1 characters, as from a C string buffer.
		public static bool GetItemInstallInfo(PublishedFileId_t nPublishedFileID, out ulong punSizeOnDisk, out string pchFolder, uint cchFolderSize, out uint punTimeStamp)
		{
			punSizeOnDisk = 0;
			pchFolder = string.Empty;
			punTimeStamp = 0;
			ulong id = nPublishedFileID.m_PublishedFileId;
			if (!SteamStandIn.Running || !Directory.Exists(InstallFolder(id)))
			{
				return false;
			}
			foreach (string file in Directory.GetFiles(InstallFolder(id), "*", SearchOption.AllDirectories))
			{
				punSizeOnDisk += (ulong)new FileInfo(file).Length;
			}
			pchFolder = InstallFolder(id);
			if (cchFolderSize == 0)
			{
				pchFolder = string.Empty;
			}
			else if (pchFolder.Length > cchFolderSize - 1)
			{
				pchFolder = pchFolder.Substring(0, (int)cchFolderSize - 1);
			}
			punTimeStamp = InstalledTime(id);
			return true;
		}

		// ---- queries ----

		public static UGCQueryHandle_t CreateQueryUGCDetailsRequest(PublishedFileId_t[] pvecPublishedFileID, uint unNumPublishedFileIDs)
		{
			if (pvecPublishedFileID == null)
			{
				return UGCQueryHandle_t.Invalid;
			}
			PublishedFileId_t[] ids = new PublishedFileId_t[Math.Min(unNumPublishedFileIDs, (uint)pvecPublishedFileID.Length)];
			Array.Copy(pvecPublishedFileID, ids, ids.Length);
			ulong handle = SteamStandIn.NextHandle();
			Queries[handle] = ids;
			return new UGCQueryHandle_t(handle);
		}

		public static SteamAPICall_t SendQueryUGCRequest(UGCQueryHandle_t handle)
		{
			PublishedFileId_t[] ids;
			if (!SteamStandIn.Running || !Queries.TryGetValue(handle.m_UGCQueryHandle, out ids))
			{
				return SteamAPICall_t.Invalid;
			}
			SteamUGCDetails_t[] details = new SteamUGCDetails_t[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				WorkshopItem item = LoadItem(ids[i].m_PublishedFileId);
				details[i].m_nPublishedFileId = ids[i];
				details[i].m_eResult = item == null ? EResult.k_EResultFileNotFound : EResult.k_EResultOK;
				// Only id, result and title are filled here; every other field of the details
				// stays at its default, where Steam fills them from the item.
				details[i].m_rgchTitle = item == null ? string.Empty : item.Title;
			}
			QueryResults[handle.m_UGCQueryHandle] = details;

			SteamUGCQueryCompleted_t completed = new SteamUGCQueryCompleted_t();
			completed.m_handle = handle;
			completed.m_eResult = EResult.k_EResultOK;
			completed.m_unNumResultsReturned = (uint)details.Length;
			completed.m_unTotalMatchingResults = (uint)details.Length;
			return SteamStandIn.PostResult(completed);
		}

		public static bool GetQueryUGCResult(UGCQueryHandle_t handle, uint index, out SteamUGCDetails_t pDetails)
		{
			pDetails = new SteamUGCDetails_t();
			SteamUGCDetails_t[] details;
			if (!QueryResults.TryGetValue(handle.m_UGCQueryHandle, out details) || index >= details.Length)
			{
				return false;
			}
			pDetails = details[index];
			return true;
		}
	}
}
