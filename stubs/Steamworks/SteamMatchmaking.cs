// Stand-in for Steamworks.NET's SteamMatchmaking: lobbies kept in memory in this process (create, list, join,
// leave, lobby and member data, members, chat, game server). Results come as callbacks on SteamAPI.RunCallbacks,
// to the local user when it is a member (a list, create or join answer only to the user who asked). There is no lobby server: only this process's lobbies are listed.
using System;
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamMatchmaking
	{
		public class LobbyRecord
		{
			public CSteamID Id;
			public ELobbyType Type;
			public int MemberLimit;
			public CSteamID Owner;
			public List<CSteamID> Members = new List<CSteamID>();
			public Dictionary<string, string> Data = new Dictionary<string, string>();
			public Dictionary<CSteamID, Dictionary<string, string>> MemberData = new Dictionary<CSteamID, Dictionary<string, string>>();
			public List<KeyValuePair<CSteamID, byte[]>> Chat = new List<KeyValuePair<CSteamID, byte[]>>();
			public uint GameServerIP;
			public ushort GameServerPort;
			public CSteamID GameServer = CSteamID.Nil;
		}

		public static readonly Dictionary<CSteamID, LobbyRecord> Lobbies = new Dictionary<CSteamID, LobbyRecord>();
		public static readonly List<CSteamID> LastLobbyList = new List<CSteamID>();
		public static uint LastLobbyAccount;

		public static LobbyRecord Find(CSteamID steamIDLobby)
		{
			LobbyRecord lobby;
			return Lobbies.TryGetValue(steamIDLobby, out lobby) ? lobby : null;
		}

		public static bool IsLocalMember(LobbyRecord lobby)
		{
			return lobby != null && SteamStandIn.Running && lobby.Members.Contains(SteamStandIn.LocalUser);
		}

		public static SteamAPICall_t CreateLobby(ELobbyType eLobbyType, int cMaxMembers)
		{
			LobbyCreated_t created = new LobbyCreated_t();
			// Any member limit from 1 up is accepted here, unlike Steam, which refuses a lobby of
			// more than 250 members.
			if (!SteamStandIn.Running || cMaxMembers < 1)
			{
				created.m_eResult = EResult.k_EResultFail;
				return SteamStandIn.PostResult(created);
			}

			LobbyRecord lobby = new LobbyRecord();
			lobby.Id = CSteamID.Make(++LastLobbyAccount, CSteamID.LobbyInstanceFlag, CSteamID.AccountTypeChat);
			lobby.Type = eLobbyType;
			lobby.MemberLimit = cMaxMembers;
			lobby.Owner = SteamStandIn.LocalUser;
			lobby.Members.Add(SteamStandIn.LocalUser);
			SteamStandIn.Names[SteamStandIn.LocalUser] = SteamStandIn.LocalName;
			Lobbies[lobby.Id] = lobby;

			created.m_eResult = EResult.k_EResultOK;
			created.m_ulSteamIDLobby = lobby.Id.m_SteamID;
			SteamStandIn.PostToCaller(created);
			SteamStandIn.PostToCaller(Entered(lobby.Id, EChatRoomEnterResponse.k_EChatRoomEnterResponseSuccess));
			return SteamStandIn.PostResult(created);
		}

		// Lists the public lobbies that have a free place.
		public static SteamAPICall_t RequestLobbyList()
		{
			LastLobbyList.Clear();
			foreach (LobbyRecord lobby in Lobbies.Values)
			{
				// Only public lobbies are listed here, unlike Steam, whose lobby search also
				// returns invisible lobbies.
				if (lobby.Type == ELobbyType.k_ELobbyTypePublic && lobby.Members.Count < lobby.MemberLimit)
				{
					LastLobbyList.Add(lobby.Id);
				}
			}
			LobbyMatchList_t list = new LobbyMatchList_t();
			list.m_nLobbiesMatching = (uint)LastLobbyList.Count;
			SteamStandIn.PostToCaller(list);
			return SteamStandIn.PostResult(list);
		}

		public static CSteamID GetLobbyByIndex(int iLobby)
		{
			return (iLobby >= 0 && iLobby < LastLobbyList.Count) ? LastLobbyList[iLobby] : CSteamID.Nil;
		}

		public static SteamAPICall_t JoinLobby(CSteamID steamIDLobby)
		{
			LobbyRecord lobby = Find(steamIDLobby);
			EChatRoomEnterResponse response = EChatRoomEnterResponse.k_EChatRoomEnterResponseSuccess;
			if (!SteamStandIn.Running)
			{
				response = EChatRoomEnterResponse.k_EChatRoomEnterResponseError;
			}
			else if (lobby == null)
			{
				response = EChatRoomEnterResponse.k_EChatRoomEnterResponseDoesntExist;
			}
			else if (!lobby.Members.Contains(SteamStandIn.LocalUser))
			{
				if (lobby.Members.Count >= lobby.MemberLimit)
				{
					response = EChatRoomEnterResponse.k_EChatRoomEnterResponseFull;
				}
				else
				{
					lobby.Members.Add(SteamStandIn.LocalUser);
					SteamStandIn.Names[SteamStandIn.LocalUser] = SteamStandIn.LocalName;
					PostChatUpdate(lobby, EChatMemberStateChange.k_EChatMemberStateChangeEntered);
				}
			}
			LobbyEnter_t entered = Entered(steamIDLobby, response);
			SteamStandIn.PostToCaller(entered);
			return SteamStandIn.PostResult(entered);
		}

		public static void LeaveLobby(CSteamID steamIDLobby)
		{
			LobbyRecord lobby = Find(steamIDLobby);
			if (lobby == null || !SteamStandIn.Running || !lobby.Members.Remove(SteamStandIn.LocalUser))
			{
				return;
			}
			lobby.MemberData.Remove(SteamStandIn.LocalUser);
			if (lobby.Members.Count == 0)
			{
				Lobbies.Remove(steamIDLobby);
				return;
			}
			if (lobby.Owner == SteamStandIn.LocalUser)
			{
				lobby.Owner = lobby.Members[0];
			}
			PostChatUpdate(lobby, EChatMemberStateChange.k_EChatMemberStateChangeLeft);
		}

		/// <summary>
		/// Here the data of any lobby in this process can be read, whether or not the user joined
		/// or listed it, unlike Steam, which has data only for lobbies the user joined, got from a
		/// list or requested.
		/// </summary>
		public static string GetLobbyData(CSteamID steamIDLobby, string pchKey)
		{
			LobbyRecord lobby = Find(steamIDLobby);
			string value;
			return (lobby != null && pchKey != null && lobby.Data.TryGetValue(pchKey, out value)) ? value : string.Empty;
		}

		// Only the lobby's owner may set lobby data.
		public static bool SetLobbyData(CSteamID steamIDLobby, string pchKey, string pchValue)
		{
			LobbyRecord lobby = Find(steamIDLobby);
			if (!IsLocalMember(lobby) || lobby.Owner != SteamStandIn.LocalUser || pchKey == null)
			{
				return false;
			}
			lobby.Data[pchKey] = pchValue ?? string.Empty;
			PostDataUpdate(lobby, lobby.Id);
			return true;
		}

		public static string GetLobbyMemberData(CSteamID steamIDLobby, CSteamID steamIDUser, string pchKey)
		{
			LobbyRecord lobby = Find(steamIDLobby);
			Dictionary<string, string> data;
			string value;
			if (lobby == null || pchKey == null || !lobby.MemberData.TryGetValue(steamIDUser, out data) || !data.TryGetValue(pchKey, out value))
			{
				return string.Empty;
			}
			return value;
		}

		// Sets the local user's own member data.
		public static void SetLobbyMemberData(CSteamID steamIDLobby, string pchKey, string pchValue)
		{
			LobbyRecord lobby = Find(steamIDLobby);
			if (!IsLocalMember(lobby) || pchKey == null)
			{
				return;
			}
			Dictionary<string, string> data;
			if (!lobby.MemberData.TryGetValue(SteamStandIn.LocalUser, out data))
			{
				data = new Dictionary<string, string>();
				lobby.MemberData[SteamStandIn.LocalUser] = data;
			}
			data[pchKey] = pchValue ?? string.Empty;
			PostDataUpdate(lobby, SteamStandIn.LocalUser);
		}

		/// <summary>
		/// Here the members of any lobby in this process are counted, and GetLobbyMemberByIndex
		/// below names them in the same way, unlike Steam, which answers only for a lobby the local
		/// user is in.
		/// </summary>
		public static int GetNumLobbyMembers(CSteamID steamIDLobby)
		{
			LobbyRecord lobby = Find(steamIDLobby);
			return lobby == null ? 0 : lobby.Members.Count;
		}

		public static CSteamID GetLobbyMemberByIndex(CSteamID steamIDLobby, int iMember)
		{
			LobbyRecord lobby = Find(steamIDLobby);
			return (lobby != null && iMember >= 0 && iMember < lobby.Members.Count) ? lobby.Members[iMember] : CSteamID.Nil;
		}

		public static int GetLobbyMemberLimit(CSteamID steamIDLobby)
		{
			LobbyRecord lobby = Find(steamIDLobby);
			return lobby == null ? 0 : lobby.MemberLimit;
		}

		/// <summary>
		/// No length cap is kept here, unlike Steam, which refuses a chat message body longer than
		/// 4 KB.
		/// </summary>
		public static bool SendLobbyChatMsg(CSteamID steamIDLobby, byte[] pvMsgBody, int cubMsgBody)
		{
			LobbyRecord lobby = Find(steamIDLobby);
			if (!IsLocalMember(lobby) || pvMsgBody == null || cubMsgBody < 0 || cubMsgBody > pvMsgBody.Length)
			{
				return false;
			}
			byte[] body = new byte[cubMsgBody];
			Buffer.BlockCopy(pvMsgBody, 0, body, 0, cubMsgBody);
			lobby.Chat.Add(new KeyValuePair<CSteamID, byte[]>(SteamStandIn.LocalUser, body));

			LobbyChatMsg_t msg = new LobbyChatMsg_t();
			msg.m_ulSteamIDLobby = lobby.Id.m_SteamID;
			msg.m_ulSteamIDUser = SteamStandIn.LocalUser.m_SteamID;
			msg.m_eChatEntryType = (byte)EChatEntryType.k_EChatEntryTypeChatMsg;
			msg.m_iChatID = (uint)(lobby.Chat.Count - 1);
			SteamStandIn.Post(msg);
			return true;
		}

		// Copies the entry's bytes (at most cubData) and answers how many were copied.
		public static int GetLobbyChatEntry(CSteamID steamIDLobby, int iChatID, out CSteamID pSteamIDUser, byte[] pvData, int cubData, out EChatEntryType peChatEntryType)
		{
			pSteamIDUser = CSteamID.Nil;
			peChatEntryType = EChatEntryType.k_EChatEntryTypeInvalid;
			LobbyRecord lobby = Find(steamIDLobby);
			if (lobby == null || iChatID < 0 || iChatID >= lobby.Chat.Count || pvData == null)
			{
				return 0;
			}
			KeyValuePair<CSteamID, byte[]> entry = lobby.Chat[iChatID];
			int size = Math.Min(entry.Value.Length, Math.Min(cubData, pvData.Length));
			Buffer.BlockCopy(entry.Value, 0, pvData, 0, size);
			pSteamIDUser = entry.Key;
			peChatEntryType = EChatEntryType.k_EChatEntryTypeChatMsg;
			return size;
		}

		// Only the owner sets the game server; the members hear of it through LobbyGameCreated_t.
		public static void SetLobbyGameServer(CSteamID steamIDLobby, uint unGameServerIP, ushort unGameServerPort, CSteamID steamIDGameServer)
		{
			LobbyRecord lobby = Find(steamIDLobby);
			if (!IsLocalMember(lobby) || lobby.Owner != SteamStandIn.LocalUser)
			{
				return;
			}
			lobby.GameServerIP = unGameServerIP;
			lobby.GameServerPort = unGameServerPort;
			lobby.GameServer = steamIDGameServer;

			LobbyGameCreated_t created = new LobbyGameCreated_t();
			created.m_ulSteamIDLobby = lobby.Id.m_SteamID;
			created.m_ulSteamIDGameServer = steamIDGameServer.m_SteamID;
			created.m_unIP = unGameServerIP;
			created.m_usPort = unGameServerPort;
			SteamStandIn.Post(created);
		}

		public static bool GetLobbyGameServer(CSteamID steamIDLobby, ref uint punGameServerIP, ref ushort punGameServerPort, out CSteamID psteamIDGameServer)
		{
			psteamIDGameServer = CSteamID.Nil;
			LobbyRecord lobby = Find(steamIDLobby);
			if (lobby == null || (lobby.GameServerIP == 0 && lobby.GameServerPort == 0 && !lobby.GameServer.IsValid()))
			{
				return false;
			}
			punGameServerIP = lobby.GameServerIP;
			punGameServerPort = lobby.GameServerPort;
			psteamIDGameServer = lobby.GameServer;
			return true;
		}

		public static LobbyEnter_t Entered(CSteamID steamIDLobby, EChatRoomEnterResponse response)
		{
			LobbyEnter_t entered = new LobbyEnter_t();
			entered.m_ulSteamIDLobby = steamIDLobby.m_SteamID;
			entered.m_EChatRoomEnterResponse = (uint)response;
			return entered;
		}

		// The lobby's members hear that the local user entered or left.
		public static void PostChatUpdate(LobbyRecord lobby, EChatMemberStateChange change)
		{
			LobbyChatUpdate_t update = new LobbyChatUpdate_t();
			update.m_ulSteamIDLobby = lobby.Id.m_SteamID;
			update.m_ulSteamIDUserChanged = SteamStandIn.LocalUser.m_SteamID;
			update.m_rgfChatMemberStateChange = (uint)change;
			SteamStandIn.Post(update);
		}

		public static void PostDataUpdate(LobbyRecord lobby, CSteamID member)
		{
			LobbyDataUpdate_t update = new LobbyDataUpdate_t();
			update.m_ulSteamIDLobby = lobby.Id.m_SteamID;
			update.m_ulSteamIDMember = member.m_SteamID;
			update.m_bSuccess = 1;
			SteamStandIn.Post(update);
		}
	}
}
