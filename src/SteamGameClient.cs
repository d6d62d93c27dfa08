/*
 * Wraps Steam matchmaking and P2P networking for one player: it creates, finds, joins and leaves
 * lobbies, keeps a four-entry table of member Steam IDs, and exchanges room state as lobby chat
 * messages. CreateLobby, FindLobby and JoinLobby set a waiting flag that the matching Steam
 * callback clears; callers poll IsWaiting and IsResult for the outcome. Room messages are JSON
 * tagged by a four-letter type. Wrestler data goes out as binary segments that start with bytes 9,
 * 9, 0, which is how OnLobbyChatMsg tells them apart, and both kinds are appended to m_ChatMessage
 * for other code to read. The lobby owner can add a SteamGameServerFPW component, and once
 * InitiateServerConnection has run, P2P packets are read into m_RecvQueue and taken out through
 * Receive.
 */
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Steamworks;

/// <summary>
/// As a MonoBehaviour its setup and teardown follow the GameObject's Awake and OnDestroy, and
/// CreateGameServer adds the server component to this same GameObject.
/// </summary>
public class SteamGameClient : MonoBehaviour
{
	/// <summary>
	/// False makes JsonUtility write compact JSON. The same flag also chooses the substring offsets
	/// and case labels in Check_RoomTextData_Type and GetChatMessageType, so sender and receiver
	/// must use the same value or every text message is dropped as NOTHING.
	/// </summary>
	private static bool flg_SHAPING_JSON = false;

	/// <summary>
	/// A binary wrestler segment is a 16-byte header plus JSON payload. A full first segment is 16
	/// + 3000 = 3016 bytes, and its length is written into two header bytes, so any segment must
	/// stay below 65536 bytes.
	/// </summary>
	public static int WRESTLER_DATA_SEGMENT_HEADER = 16;
	public static int WRESTLER_DATA_SEGMENT_DATA   = 3000;
	public static int WRESTLER_DATA_SEGMENT_SIZE   = WRESTLER_DATA_SEGMENT_DATA + WRESTLER_DATA_SEGMENT_HEADER;

	private enum eGameState
	{
		CREATE_LOBBY	,
	}
	/// <summary>
	/// Guards the one-time setup in Awake so the queue, lists and Steam callbacks are created only
	/// once per component.
	/// </summary>
	private bool                    m_Init;
	private SteamGameServerFPW		m_GameServer;
	private Steamworks.CSteamID		m_SteamIDGameServer;
	private PacketQueue				m_RecvQueue;
	public  Steamworks.CSteamID		m_SteamIDUser;
	/// <summary>
	/// Reported to other members in the RESP message built by Send_RoomTextData_NetworkResonse.
	/// </summary>
	public int 						Local_LanQuality;
	/// <summary>
	/// The receive thread started by LaunchTread; Dispatch keeps looping for as long as
	/// m_IsThreadStarted stays true.
	/// </summary>
	private Thread					m_Thread;
	private bool					m_IsThreadStarted;
	/// <summary>
	/// Set to true only by a successful OnLobbyCreated. Each request method sets it back to false,
	/// and IsHost returns it.
	/// </summary>
	private bool					m_LobbyOwner;
	private Steamworks.CSteamID		m_SteamIDLobby;
	private List<Lobby>				m_ListLobbies;
	private bool                    m_Ready;
    public bool                     m_flg_UpdateRoomInfomation = false;
    public bool                     m_flg_UpdateRoomMessage = false;
    public ROOM_MANAGER             m_RoomManager;
    /// <summary>
    /// Four member IDs for the current lobby. Nil marks a free entry; arrivals take the first free
    /// entry and departures clear theirs, so positions can end up with gaps.
    /// </summary>
    public Steamworks.CSteamID[]    SteamID_Slot;

    /// <summary>
    /// Every accepted lobby chat message, text or binary, is appended here by OnLobbyChatMsg and is
    /// not removed in this class.
    /// </summary>
    public List<CHAT_MESSAGE>       m_ChatMessage;

	private int                     m_LobbyMemberNum;
	private bool					m_SteamCallResult = false;  		// 呼び出したAPI評価完了フラグ(TRUE=評価OK)
	private bool					m_SteamCallResultWaiting = false;	// 呼び出したAPI処理中フラグ
	private Callback<LobbyCreated_t>		m_SteamCallResultLobbyCreated;		// ロビー作成要求に対する応答
	private Callback<LobbyMatchList_t>		m_SteamCallResultLobbyMatchList;	// ロビー検索要求に対する応答
	private Callback<LobbyEnter_t>			m_SteamCallResultLobbyEntered;		// ロビーに参加要求に対する応答
	private Callback<LobbyDataUpdate_t>		m_SteamCallResultLobbyDataUpdated;	// ロビー情報が更新された時
	private Callback<LobbyGameCreated_t>	m_SteamCallResultLobbyGameCreated;	// ゲームサーバー接続要求に対する応答
	private Callback<LobbyChatMsg_t>		m_SteamCallResultLobbyChatMsg;      // ロビー情報チャット受信要求に対する応答
	private Callback<LobbyChatUpdate_t> 	m_SteamCallResultLobbyChatUpdate;   // ロビーメンバー情報の変化に対する応
	/// <summary>
	/// Previous member count, saved by Check_LobbyMember_Joining and used as the loop bound by both
	/// Get_LobbyMemberIndex methods.
	/// </summary>
	private	int								Tmp_LobbyMemberNum;
	private int								Member_EnterOrLeave;
	private	CSteamID						Member_EnterOrLeave_SteamID;
	private	string							Member_EnterOrLeave_Name;
    /// <summary>
    /// Stays false until InitiateServerConnection runs; until then DispatchRecieveNetworkData
    /// returns without reading any packets.
    /// </summary>
    private bool                    m_flg_CreateGameServer = false;


	/// <summary>
	/// Refreshed as a side effect of each successful GetLobbyData lookup and cleared by LeaveLobby.
	/// </summary>
	public	Lobby		    m_Joined_Lobby;

    /// <summary>
    /// When SteamManager is not initialized nothing is set up, and OnDestroy also returns early in
    /// that case.
    /// </summary>
    void Awake()
	{
		if (SteamManager.Initialized) {

			if(m_Init == false) {
				m_Init                           = true;
				m_SteamIDGameServer              = CSteamID.Nil;
				m_RecvQueue                      = new PacketQueue();
				m_LobbyOwner                     = false;
				m_SteamIDLobby                   = CSteamID.Nil;
				m_SteamCallResult                = false;
				m_SteamCallResultWaiting         = false;
				m_ListLobbies                    = new List<Lobby>();
				// Kept so OnLobbyChatUpdate can recognize the local player's own departure and the
				// Send_ methods can look up their own lobby number.
				m_SteamIDUser                    = SteamUser.GetSteamID();

                m_ChatMessage                    = new List<CHAT_MESSAGE>();

                Local_LanQuality = 0;

                m_RoomManager = new ROOM_MANAGER();
                SteamID_Slot = new CSteamID[4];
                    SteamID_Slot[0] = CSteamID.Nil;
                    SteamID_Slot[1] = CSteamID.Nil;
                    SteamID_Slot[2] = CSteamID.Nil;
                    SteamID_Slot[3] = CSteamID.Nil;

                // The Callback objects are kept in fields so they stay referenced, and so keep
                // delivering Steam results, for as long as the component lives.
                m_SteamCallResultLobbyCreated = Callback<LobbyCreated_t>.Create(OnLobbyCreated);
				m_SteamCallResultLobbyMatchList = Callback<LobbyMatchList_t>.Create(OnLobbyMatchList);
				m_SteamCallResultLobbyEntered = Callback<LobbyEnter_t>.Create(OnLobbyEntered);
				m_SteamCallResultLobbyDataUpdated = Callback<LobbyDataUpdate_t>.Create(OnLobbyDataUpdated);
				m_SteamCallResultLobbyGameCreated = Callback<LobbyGameCreated_t>.Create(OnLobbyGameCreated);
				m_SteamCallResultLobbyChatMsg = Callback<LobbyChatMsg_t>.Create(OnLobbyChatMsg);
				m_SteamCallResultLobbyChatUpdate = Callback<LobbyChatUpdate_t>.Create(OnLobbyChatUpdate);
			}
		}
	}

	/// <summary>
	/// Teardown order matters. The lobby is left and the P2P session closed before the thread is
	/// stopped, and m_IsThreadStarted is cleared before Join; without that the Dispatch loop would
	/// never exit and Join would block.
	/// </summary>
	void OnDestroy()
	{
		if (!SteamManager.Initialized)
		{
			return;
		}

        // 4人のクライアント情報をクリア
        for ( int i = 0; i < 4; i++)
        {
            SteamID_Slot[i] = CSteamID.Nil;
        }

        if (m_SteamIDLobby.IsLobby()) {
			SteamMatchmaking.LeaveLobby(m_SteamIDLobby);
			m_SteamIDLobby = CSteamID.Nil;
		}
		if (m_SteamIDGameServer.IsValid()) {
			SteamNetworking.CloseP2PSessionWithUser(m_SteamIDGameServer);
			m_SteamIDGameServer = CSteamID.Nil;
		}
		m_IsThreadStarted = false;
		if (m_Thread != null) {
			m_Thread.Join();
			m_Thread = null;
		}

		// Unity's overloaded bool test on a component, so a server that was already destroyed
		// counts as absent.
		if (m_GameServer)
		{
			GameObject.Destroy(m_GameServer);
		}
	}

	/// <summary>
	/// Performs the same teardown as OnDestroy and also drops m_Joined_Lobby. m_ListLobbies and
	/// m_LobbyOwner keep their values until the next CreateLobby, FindLobby or JoinLobby call.
	/// </summary>
	public void LeaveLobby()
	{
        m_Joined_Lobby = null;

        // 4人のクライアント情報をクリア
        for ( int i = 0; i < 4; i++)
        {
            SteamID_Slot[i] = CSteamID.Nil;
        }

        if (m_SteamIDLobby.IsLobby())
		{
			SteamMatchmaking.LeaveLobby(m_SteamIDLobby);
			m_SteamIDLobby = CSteamID.Nil;
		}
		if (m_SteamIDGameServer.IsValid())
		{
			SteamNetworking.CloseP2PSessionWithUser(m_SteamIDGameServer);
			m_SteamIDGameServer = CSteamID.Nil;
		}
		m_IsThreadStarted = false;
		if (m_Thread != null) {
			m_Thread.Join();
			m_Thread = null;
		}

		if (m_GameServer) {
			GameObject.Destroy(m_GameServer);
		}
	}

	/// <summary>
	/// Removes only the game-server side. The lobby membership and the member slot table stay as
	/// they are.
	/// </summary>
	public void Destroy_GameServer()
    {
        if (m_SteamIDGameServer.IsValid())
        {
            SteamNetworking.CloseP2PSessionWithUser(m_SteamIDGameServer);
            m_SteamIDGameServer = CSteamID.Nil;
        }
            
        if (m_GameServer)
        {
            GameObject.Destroy(m_GameServer);
        }
    }

    // サーバー接続解除
    public void DisconnectFromGameServer()
	{
		// Closes the P2P session but leaves m_SteamIDGameServer set. OnLobbyGameCreated therefore
		// keeps ignoring notifications, and BSendDataToServer still targets the same ID.
		if (m_SteamIDGameServer.IsValid())
		{
			SteamNetworking.CloseP2PSessionWithUser(m_SteamIDGameServer);
		}
	}

	/// <summary>
	/// Tests only IsValid, while the leave and send paths use the stricter IsLobby check.
	/// </summary>
	public bool Lobby_IsValid()
	{
		return m_SteamIDLobby.IsValid();
	}
	public CSteamID Lobby_ValidID()
	{
		return m_SteamIDLobby;
	}

	// ロビー作成要求に対する応答
	void OnLobbyCreated(LobbyCreated_t result)
	{
        try
        {
		    // Cleared before the early return below, so a duplicate creation result still ends the
		    // wait. In that case m_SteamCallResult keeps the false value set by CreateLobby.
		    m_SteamCallResultWaiting = false;
		    if (m_SteamIDLobby.IsLobby()) {
			    return;
		    }
		    if (result.m_eResult == EResult.k_EResultOK) {  // Yeah!!
			    m_SteamCallResult = true;
			    m_SteamIDLobby = new CSteamID(result.m_ulSteamIDLobby);
			    m_LobbyOwner = true;
			    // The list is reduced to just the new lobby so that GetLobbyData can find it right
			    // away.
			    m_ListLobbies.Clear();
			
                Lobby Lo = new Lobby(m_SteamIDLobby);

			    m_ListLobbies.Add(Lo);

			    m_LobbyMemberNum = SteamMatchmaking.GetNumLobbyMembers(m_SteamIDLobby);
			    CSteamID steamIDGame;
                // Copies any game-server address set on the lobby into the new Lobby entry; the
                // Steam ID output is discarded.
                SteamMatchmaking.GetLobbyGameServer(m_SteamIDLobby, ref Lo.GameServerIP, ref Lo.GameServerPort, out steamIDGame);

            }
            else { // Ooops
                m_SteamCallResult = false;
            }
        }
        catch ( Exception )
        {
            // Any exception ends the callback silently. The waiting flag has already been cleared,
            // and m_SteamCallResult stays false unless it was set before the exception.
            return;
        }
	}

	// ロビー情報集通知
	void OnLobbyMatchList(LobbyMatchList_t result)
	{
		// The result is marked as true even when zero lobbies match; callers see an empty list
		// instead of a failure.
		m_SteamCallResultWaiting = false;
		m_SteamCallResult = true;
		m_ListLobbies.Clear();
		bool	flg = false;
        string	tmp = string.Empty;
		int		dst_int;
    
		int	version = CmnConst.My_OnlineVersion();
		for (int i = 0; i < result.m_nLobbiesMatching; i++)
		{
			flg = false;
			tmp = string.Empty;
			CSteamID Id = SteamMatchmaking.GetLobbyByIndex(i);
        
			// Rooms marked LOCK are hidden. InitiateServerConnection writes this mark once a game
			// server is connected.
			string	tmp_Lock = SteamMatchmaking.GetLobbyData(Id, "LOCK_ROOM");
			if ( tmp_Lock == "LOCK" )
			{
				continue;
			}


            // A lobby is listed only if its VERSION parses as an int equal to
            // CmnConst.My_OnlineVersion(); a missing or non-numeric value also skips it.
            tmp = SteamMatchmaking.GetLobbyData(Id, "VERSION");
			if (tmp == string.Empty)
			{
				continue;
			}
			if (int.TryParse(tmp, out dst_int))
			{
				if (dst_int != version)
				{
					continue;
				}
			}
			else
			{
				continue;
			}

			// KEY_LOCK and LAN must both be present, so lobbies that never set them do not appear.
			if (SteamMatchmaking.GetLobbyData(Id, "KEY_LOCK") == string.Empty)
			{
				continue;
			}
			if (SteamMatchmaking.GetLobbyData(Id, "LAN") == string.Empty)
			{
				continue;
			}
			Lobby MyLo = new Lobby(Id);
			// Any nonzero KEY_LOCK value marks the room as key-locked, for example "1" gives true
			// and "0" gives false.
			if (SteamMatchmaking.GetLobbyData(Id, "KEY_LOCK") == string.Empty)
			{
				MyLo.key = false;
				flg = true;
			}
			else if (Int32.Parse(SteamMatchmaking.GetLobbyData(Id, "KEY_LOCK")) != 0)
			{
				MyLo.key = true;
			}
			else
			{
				MyLo.key = false;
			}
			MyLo.name     = SteamMatchmaking.GetLobbyData(Id, "LOBBY_NAME");
			MyLo.password = SteamMatchmaking.GetLobbyData(Id, "PASSWORD");
			// If a TryParse fails, the field keeps whatever value the new Lobby started with; the
			// lobby is still added.
			if (int.TryParse(SteamMatchmaking.GetLobbyData(Id, "NOW_PLAYER"), out dst_int))
			{
				MyLo.player = dst_int;
			}
			if (int.TryParse(SteamMatchmaking.GetLobbyData(Id, "PLAYER_NUM"), out dst_int))
			{
				MyLo.num_player = dst_int;
			}
			if (int.TryParse(SteamMatchmaking.GetLobbyData(Id, "VS"), out dst_int))
			{
				MyLo.vs = (LOBBYINFO_VS)dst_int;
			}
			if (int.TryParse(SteamMatchmaking.GetLobbyData(Id, "STYLE"), out dst_int))
			{
				MyLo.style = (LOBBYINFO_PlayStyle)dst_int;
			}
			if (int.TryParse(SteamMatchmaking.GetLobbyData(Id, "MODE"), out dst_int))
			{
				MyLo.mode = (LOBBYINFO_PlayMode)dst_int;
			}
			if (int.TryParse(SteamMatchmaking.GetLobbyData(Id, "SKILL"), out dst_int))
			{
				MyLo.skill = (LOBBYINFO_Skill)dst_int;
			}
			if (int.TryParse(SteamMatchmaking.GetLobbyData(Id, "POINT"), out dst_int))
			{
				MyLo.point = (LOBBYINFO_Point)dst_int;
			}
			if (int.TryParse(SteamMatchmaking.GetLobbyData(Id, "LAN_QUALITY"), out dst_int))
			{
				MyLo.lanQuality = (LOBBYINFO_LanQuality)dst_int;
			}
			if (SteamMatchmaking.GetLobbyData(Id, "LAN") == string.Empty)
			{
				MyLo.lan = 0;
				flg = true;
			}
			else
			{
				MyLo.lan = Int32.Parse(SteamMatchmaking.GetLobbyData(Id, "LAN"));
			}
			if (int.TryParse(SteamMatchmaking.GetLobbyData(Id, "MATCH1"), out dst_int))
			{
				MyLo.match_single = (LOBBYINFO_MatchSingle)dst_int;
			}
			if (int.TryParse(SteamMatchmaking.GetLobbyData(Id, "MATCH2"), out dst_int))
			{
				MyLo.match_royal = (LOBBYINFO_MatchRoyal)dst_int;
			}

			if (flg == true)
			{
				continue;
			}
			CSteamID steamIDGame;
            SteamMatchmaking.GetLobbyGameServer(m_SteamIDLobby, ref MyLo.GameServerIP, ref MyLo.GameServerPort, out steamIDGame);
            m_ListLobbies.Add(MyLo);
		}
	}

	// ロビー参加要求に対する応答
	void OnLobbyEntered(LobbyEnter_t result)
	{
		m_SteamCallResultWaiting = false;
		// 1 is Steam's success response for a chat-room enter. Any other value ends the join with
		// a false result.
		if (result.m_EChatRoomEnterResponse != 1) { // NG
			m_SteamCallResult = false;
			return;
		}
		
		m_SteamCallResult = true;
		m_SteamIDLobby = new CSteamID(result.m_ulSteamIDLobby);
		m_LobbyMemberNum = SteamMatchmaking.GetNumLobbyMembers(m_SteamIDLobby);

        // ロビー参加を検知したので、保存しておく
        for ( int i = 0; i < 4; i++ )
        {
            CSteamID MemberSteamID = SteamMatchmaking.GetLobbyMemberByIndex(m_SteamIDLobby, i);
            bool flg_IdHit = false;
            for ( int j = 0; j <4; j++)
            {
                if ( SteamID_Slot[j] == MemberSteamID )
                {
                    flg_IdHit = true;
                    break;
                }
            }
            if ( flg_IdHit == false)
            {
                for ( int j = 0; j < 4; j++)
                {
                    if (SteamID_Slot[j] == CSteamID.Nil )
                    {
                        SteamID_Slot[j] = MemberSteamID;
                        break;
                    }
                }

            }
        }
	}

	// ロビー情報が更新通知
	void OnLobbyDataUpdated(LobbyDataUpdate_t result)
	{
        try
        {
		    // Only lobbies already in m_ListLobbies are rebuilt; updates for any other lobby are
		    // ignored. The flag is set only after a match is found.
		    if (result.m_bSuccess != 0) { // Yeah!!
			    foreach (Lobby lobby in m_ListLobbies) {
				    if (lobby.SteamIDLobby == new CSteamID(result.m_ulSteamIDLobby)) {
					    lobby.Rebuild(new CSteamID(result.m_ulSteamIDMember));

                    m_flg_UpdateRoomMessage = true;
					return;
				}
			}
		}
        }
        catch (Exception)
        {
        }
    }

	// ゲームサーバーとの接続要求に対する応答
	void OnLobbyGameCreated(LobbyGameCreated_t result)
	{
		// すでにセットされている時は、フリにする
		if (m_SteamIDGameServer.IsValid())
			return;
		// The host's own ConnectGameServer has already set m_SteamIDGameServer, so this path
		// connects only members who learn the server from the lobby.
		if (new CSteamID(result.m_ulSteamIDGameServer).IsValid())
			InitiateServerConnection(new CSteamID(result.m_ulSteamIDGameServer));
	}

    // ロビーのメンバー名を取得
    public string GetFriendName(CSteamID steamID)
    {
        // Returns the persona name Steam holds for that ID; it is used for the join and leave
        // messages.
        return SteamFriends.GetFriendPersonaName(steamID);
    }

    // ロビーメンバーのVersionを取得
    public int Get_Lobby_RomVersion()
    {
        // Returns 0 when the lobby has no VERSION key or its value does not parse as an int.
        var id = SteamMatchmaking.GetLobbyData(m_SteamIDLobby, "VERSION");
        if (id == string.Empty)
        {
            return 0;
        }
        int dst_int = 0;
        if (int.TryParse(id, out dst_int))
        {
            return dst_int;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Finds the first current Steam member that is not among the first Tmp_LobbyMemberNum entries
    /// of the stored lobby members, and records its index, ID and name. Check_LobbyMember_Joining
    /// must run first to set that count. If no new member is found, the Member_EnterOrLeave fields
    /// keep their old values.
    /// </summary>
    void Get_LobbyMemberIndex_Join()
    {
        int LobbyMemberNum = SteamMatchmaking.GetNumLobbyMembers(m_SteamIDLobby);
        CSteamID[] LobbyMemberSteamID = new CSteamID[LobbyMemberNum];
        for ( int i = 0; i < LobbyMemberNum; i++)
        {
            LobbyMemberSteamID[i] = SteamMatchmaking.GetLobbyMemberByIndex(m_SteamIDLobby, i);
        }

        bool flg_IdHit = false;
        for ( int i = 0; i < LobbyMemberNum; i++)
        {
            flg_IdHit = false;
            for (int j = 0; j < Tmp_LobbyMemberNum; j++ )
            {
                if ( (GetLobbyData().LobbyMembers[j].SteamIDUser == LobbyMemberSteamID[i]) )
                {
                    flg_IdHit = true;
                    break;
                }
            }
            if ( flg_IdHit == false)
            {
                Member_EnterOrLeave = i;
                Member_EnterOrLeave_SteamID = LobbyMemberSteamID[i];
                Member_EnterOrLeave_Name = GetFriendName(Member_EnterOrLeave_SteamID);
                break;
            }
        }
    }
    /// <summary>
    /// The reverse search: finds the first stored member, among the first Tmp_LobbyMemberNum, that
    /// Steam no longer lists. It takes the name from the stored data, because Steam has no entry
    /// for that member any more.
    /// </summary>
    void Get_LobbyMemberIndex_Leave()
    {
        int LobbyMemberNum = SteamMatchmaking.GetNumLobbyMembers(m_SteamIDLobby);
        CSteamID[] LobbyMemberSteamID = new CSteamID[LobbyMemberNum];
        for (int i = 0; i < LobbyMemberNum; i++)
        {
            LobbyMemberSteamID[i] = SteamMatchmaking.GetLobbyMemberByIndex(m_SteamIDLobby, i);
        }

        bool flg_IdHit = false;
        for (int i = 0; i < Tmp_LobbyMemberNum; i++)
        {
            flg_IdHit = false;
            for (int j = 0; j < LobbyMemberNum; j++)
            {
                if ( (GetLobbyData().LobbyMembers[i].SteamIDUser == LobbyMemberSteamID[j]) )
                {
                    flg_IdHit = true;
                    break;
                }
            }
            if (flg_IdHit == false)
            {
                Member_EnterOrLeave = i;
                Member_EnterOrLeave_Name = GetLobbyData().LobbyMembers[i].UserName;
                break;
            }
        }
    }

    /// <summary>
    /// Compares the previous count with Steam's current count. Going from 2 to 3 returns true, and
    /// so does an unchanged count; going from 3 to 2 returns false. In every case it saves the old
    /// count to Tmp_LobbyMemberNum and stores the new one.
    /// </summary>
    bool Check_LobbyMember_Joining()
    {
        int LobbyMemberNum = SteamMatchmaking.GetNumLobbyMembers(m_SteamIDLobby);
        bool flg_Joining = false;
        if (m_LobbyMemberNum <= LobbyMemberNum)
        {
            flg_Joining = true;
        }
        Tmp_LobbyMemberNum = m_LobbyMemberNum;
        m_LobbyMemberNum = LobbyMemberNum;
        return flg_Joining;
    }

    // ロビーのメンバー数通知
    void OnLobbyChatUpdate(LobbyChatUpdate_t result)
	{
		if (!m_SteamIDLobby.IsLobby())
		{
			return;
		}

        string SceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

        string message = string.Empty;
        bool flg_Joining = false;
        // Only the owner may write lobby data, so the owner republishes NOW_PLAYER here; this is
        // the count that lobby browsers read in OnLobbyMatchList.
        if (IsHost())
        {
            int lobbyMemberCount = SteamMatchmaking.GetNumLobbyMembers(m_SteamIDLobby);
            SetLobbyData("NOW_PLAYER", lobbyMemberCount.ToString());
        }

        Member_EnterOrLeave_Name = GetFriendName(new CSteamID(result.m_ulSteamIDUserChanged));
        // The lobby number is looked up before the slot table below changes, so a member who is
        // leaving is still found.
        int idx = MonoSingleton<Network>.instance.Get_Lobby_Number(new CSteamID(result.m_ulSteamIDUserChanged));

        // The flags are cast and matched exactly, so only a plain entered, left or disconnected
        // change reaches a case. Any other value leaves flg_Joining false and is then handled
        // below as a departure.
        switch ((EChatMemberStateChange)(result.m_rgfChatMemberStateChange))
        {
            case EChatMemberStateChange.k_EChatMemberStateChangeEntered:
                {
                    bool flg_exist = false;
                    for( int i = 0; i < 4; i++)
                    {
                        // Adds the newcomer to the first free slot unless the ID is already
                        // listed; if all four slots are taken, the ID is not stored.
                        if( SteamID_Slot[i] == new CSteamID(result.m_ulSteamIDUserChanged))
                        {
                            flg_exist = true;
                            break;
                        }
                    }

                    if( flg_exist == false)
                    {
                        for( int i = 0; i < 4; i++)
                        {
                            if ( SteamID_Slot[i] == CSteamID.Nil )
                            {
                                SteamID_Slot[i] = new CSteamID(result.m_ulSteamIDUserChanged);
                                break;
                            }
                        }

                    }

                    flg_Joining = true;
                }
                break;
            case EChatMemberStateChange.k_EChatMemberStateChangeLeft:
                for(int i = 0; i < 4; i++)
                {
                    if ( SteamID_Slot[i] == new CSteamID(result.m_ulSteamIDUserChanged) )
                    {
                        SteamID_Slot[i] = CSteamID.Nil;
                        break;
                    }
                }
                break;
            case EChatMemberStateChange.k_EChatMemberStateChangeDisconnected:
                for (int i = 0; i < 4; i++)
                {
                    if (SteamID_Slot[i] == new CSteamID(result.m_ulSteamIDUserChanged))
                    {
                        SteamID_Slot[i] = CSteamID.Nil;
                        break;
                    }
                }
                break;
        }

        // During a match, any change other than a join is reported as a disconnect, and no room
        // message is built.
        if ( SceneName == "Match" )
        {
            //      マッチング処理

            if ( flg_Joining == false )
            {
                MonoSingleton<Network>.instance.Match_Disconnect = true;
            }
            return;
        }

        string tmp_txt = string.Empty;
        if (flg_Joining == false)
        {
            // On the result screens the host sends a fresh INFO snapshot, while a guest flags the
            // room as dissolved.
            if (SceneName == "Scene_Result" || SceneName == "Scene_Result_BattleRoyal")
            {
                if ( IsHost() == true )
                {
                    Send_RoomTextData_Host();
                }
                else
                {
                    GetLobbyData().m_DisSolution = true;
                }
                return;
            }

            tmp_txt = Member_EnterOrLeave_Name;
            // Language 0 selects the Japanese message; every other language gets the English text.
            if ((int)SaveData.inst.optionSettings.language == 0)
            {
                message = "[" + tmp_txt + "]さんが退室しました。";
            }
            else
            {
                message = "[" + tmp_txt + "] left.";
            }
            {
                m_RoomManager.flg_set   = true;
                m_RoomManager.flg_join  = false;
                m_RoomManager.message   = message;
                // Lobby number 0 leaving dissolves the room: this client also sends an INFO
                // snapshot. When the leaver is the local player, only the dissolved flag is set;
                // for anyone else, that player's wrestler data is cleared.
                if ( idx == 0)
                {
                    Send_RoomTextData_Host();
                    GetLobbyData().m_DisSolution = true;
                }
                else if(m_SteamIDUser == new CSteamID(result.m_ulSteamIDUserChanged) )
                {
                    GetLobbyData().m_DisSolution = true;
                }
                else
                {
                    MonoSingleton<Network>.instance.Clear_OL_WrestlerData( idx );
                }

                var lb = GetLobbyData();
                // Nulls every stored member entry with the leaver's ID, checking only the first
                // lb.player entries.
                for ( int i = 0; i < lb.player; i++ )
                {
                    if (lb.LobbyMembers[i] != null && lb.LobbyMembers[i].SteamIDUser == (new CSteamID(result.m_ulSteamIDUserChanged) ) )
                    {
                        lb.LobbyMembers[i] = null;
                    }
                }
            }
        }
        else
        {
            // On a join, Network refreshes its information for the newcomer before the room
            // message and login sound are queued.
            MonoSingleton<Network>.instance.LobbyJoin_InfomationUpdate( new CSteamID(result.m_ulSteamIDUserChanged) );
			tmp_txt = Member_EnterOrLeave_Name;
			if ((int)SaveData.inst.optionSettings.language == 0)
			{
                message = "[" + tmp_txt + "]さんが入室しました。";
			}
			else
			{
                message = "[" + tmp_txt + "] joined.";
            }
            {
                m_RoomManager.flg_set   = true;
                m_RoomManager.flg_join  = true;
                m_RoomManager.message   = message;

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.ONLINE_LOGIN, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
            }
		}
	}

	void OnLobbyChatMsg(LobbyChatMsg_t result)
	{
		CSteamID senderId;
		// Lobby chat entries are read into a fixed 4096-byte buffer; msgSize holds the number of
		// bytes Steam actually wrote.
		byte[] msg = new byte[4096];
		EChatEntryType chatEntryType;
		int msgSize = SteamMatchmaking.GetLobbyChatEntry(new
			CSteamID(result.m_ulSteamIDLobby), (int)result.m_iChatID, out senderId, msg, msg.Length, out chatEntryType);
 
		// バイナリーデータならば
        if (( msg[0] == 9 )&&( msg[1] == 9 )&&( msg[2] == 0 ))
        {
            CHAT_MESSAGE chat = new CHAT_MESSAGE();
            chat.steam_id = senderId;
            // Byte 3 is the segment index (0 for the first, 1 for the second), and bytes 4 and 5
            // hold the size, low byte first. bin_data keeps the header as well, so for a full
            // first segment it is 11*256 + 200 = 3016 bytes.
            if (msg[3] == 0)
            {
                int tmp_size = msg[5] * 256 + msg[4];
                // A stated size larger than what Steam delivered or than the buffer drops the
                // whole message, and nothing is queued.
                if (tmp_size > msgSize || tmp_size > msg.Length)
                {
                    return;
                }
                chat.bin_data   = new byte[tmp_size];
                Buffer.BlockCopy(msg, 0, chat.bin_data, 0, tmp_size);
            }
            if (msg[3] == 1)
            {
                int tmp_size = msg[5] * 256 + msg[4];
                if (tmp_size > msgSize || tmp_size > msg.Length)
                {
                    return;
                }
                chat.bin_data   = new byte[tmp_size];
                Buffer.BlockCopy(msg, 0, chat.bin_data, 0, tmp_size);
            }

            m_ChatMessage.Add(chat);

        }
        else
        {

            // The whole 4096-byte buffer is decoded, so the message string carries trailing NUL
            // characters after the JSON.
            string tmp = System.Text.Encoding.UTF8.GetString(msg);

            // Text whose type tag is not recognized is discarded.
            if ( Check_RoomTextData_Type(tmp) == true )
            {
                CHAT_MESSAGE chat = new CHAT_MESSAGE();
                chat.steam_id = senderId;
                chat.message = tmp;
                chat.bin_data = null;

                m_ChatMessage.Add(chat);
            }
	    }
	}

	// ゲームサーバー接続
	void InitiateServerConnection(CSteamID steamIDGameServer)
	{
		if (m_SteamIDLobby.IsValid()) {
			// Marks the room LOCK so that other players' OnLobbyMatchList stops listing it once a
			// game server is in use.
			SetLobbyData("LOCK_ROOM", "LOCK");
		}
		m_SteamIDGameServer = steamIDGameServer;
		Header header = new Header(ePacketId.GameServerConnectRequest);
		BSendDataToServer(header.GetData(), header.GetSize(), EP2PSend.k_EP2PSendReliable);
        // Set after the connect request is sent; it enables DispatchRecieveNetworkData from now
        // on.
        m_flg_CreateGameServer = true;
	}
    public void Send_ServerConnect()
    {
        Header header = new Header(ePacketId.GameServerConnectRequest);
        BSendDataToServer(header.GetData(), header.GetSize(), EP2PSend.k_EP2PSendReliable);
    }


    private bool LaunchTread()
	{
		// Returns false only if creating or starting the thread throws. m_IsThreadStarted is set
		// before Start so that Dispatch's first check sees true.
		try
		{
			m_Thread = new Thread(Dispatch);
			m_IsThreadStarted = true;
			m_Thread.Start();
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}

	void Dispatch()
	{
		// Polls the P2P channel about once per millisecond, off Unity's main thread, until
		// m_IsThreadStarted is cleared.
		while (m_IsThreadStarted)
		{
			DispatchRecieveNetworkData();
			Thread.Sleep(1);
		}
	}

	public void DispatchRecieveNetworkData()
	{
		if ( m_flg_CreateGameServer == false )
        {
            return;
        }

        uint packetSize;
		uint size;
		CSteamID senderId;
		int cnt = 0;
		// Drains every packet waiting on channel 0. Each buffer is sized to the reported packet
		// length.
		while (SteamNetworking.IsP2PPacketAvailable(out packetSize, 0))
		{
			byte[] destBuffer = new byte[packetSize];
            if (SteamNetworking.ReadP2PPacket(destBuffer, packetSize, out size, out senderId, 0))
			{
				PacketHeader packetHeader;
				packetHeader = new PacketHeader();
				HeaderSerializer serializer = new HeaderSerializer();
				serializer.SetDeserializedData(destBuffer);
                bool result = serializer.Deserialize(ref packetHeader);
				// A header that fails to deserialize ends the drain for this call; any remaining
				// packets stay with Steam until the next call.
				if ( !result)
				{
					return;
				}

				// The whole packet, header included, is queued with its reported size; Receive
				// later takes it out.
				m_RecvQueue.Enqueue(destBuffer, (int)packetSize);
				cnt++;
			}
		}

	}

    public Lobby Get_Joined_LobbyData()
	{
		return m_Joined_Lobby;
	}

	// 要求
	public void CreateLobby(ELobbyType lobbyType, int maxMember)
	{
		// Flags are reset before each asynchronous request so IsWaiting reports true until the
		// matching callback arrives.
		m_SteamCallResult = false;
		m_SteamCallResultWaiting = true;
		m_LobbyOwner = false;
		SteamMatchmaking.CreateLobby(lobbyType, maxMember);
	}
	public void FindLobby()
	{
		m_SteamCallResult = false;
		m_SteamCallResultWaiting = true;
		m_LobbyOwner = false;
		SteamMatchmaking.RequestLobbyList();
	}
	public void JoinLobby(CSteamID steamIDLobby)
	{
		m_SteamCallResult = false;
		m_SteamCallResultWaiting = true;
		m_LobbyOwner = false;
		SteamMatchmaking.JoinLobby(steamIDLobby);
	}

	public void SendLobbyChatMsg(byte[] msg, int size)
	{
		// Messages are dropped silently when not in a lobby.
		if (!m_SteamIDLobby.IsLobby())
		{
			return;
		}
		SteamMatchmaking.SendLobbyChatMsg(m_SteamIDLobby, msg, size);
	}

	// サーバー/マッチング　応答処理
	public bool BSendDataToServer(byte[] data, int size, EP2PSend sendType = EP2PSend.k_EP2PSendReliable)
	{
		// Sends to the game-server ID recorded by InitiateServerConnection; the return value only
		// mirrors Steam's send result.
		if (!SteamNetworking.SendP2PPacket(m_SteamIDGameServer, data, (uint)size, sendType)) {  // sendできたかな？
			return false;
		}
		return true;
	}
	public bool BSendDataToClient(CSteamID steamID, byte[] data, int size, EP2PSend sendType = EP2PSend.k_EP2PSendReliable)
	{
		if (!SteamNetworking.SendP2PPacket(steamID, data, (uint)size, sendType)) {  // sendできたかな？
			return false;
		}
		return true;
	}
	// サーバー/マッチング　受信処理
	public int Receive(ref byte[] buffer, int size)
	{
		// Passes through whatever PacketQueue.Dequeue returns for the caller's buffer.
		return m_RecvQueue.Dequeue(ref buffer, size);
	}
	// Stateチェック
	public bool IsWaiting() {
		// Once a game server component exists, its state replaces the lobby request flags for
		// IsWaiting and IsResult.
		if (m_GameServer != null) {
			return m_GameServer.IsWaiting();
		}
		return m_SteamCallResultWaiting;
	}
	public bool IsResult() {
		if (m_GameServer != null) {
			return m_GameServer.IsResult();
		}
		return m_SteamCallResult;
	}
	public bool IsHost() {
		return m_LobbyOwner;
	}
	public bool IsReady() {
		return m_Ready;
	}
	public bool Get_MatchStart() {
        // Match start is read only from lobby member 0's flag; it reports false while that entry
        // is empty.
        if (GetLobbyData().LobbyMembers[0] == null) { return false; }
		return GetLobbyData().LobbyMembers[0].flg_MatchStart;
    }
    public bool Get_DisSolution() {
		return GetLobbyData().m_DisSolution;
	}


	public void Init_MatchStart() {
        // Clears the start and dissolved flags locally and empties the local player's "start"
        // member data in Steam.
        GetLobbyData().LobbyMembers[0].flg_MatchStart = false;   
        GetLobbyData().m_DisSolution = false; 
        SetLobbyMemberData("start", string.Empty);
    }
	
	public List<Lobby> GetListLobbies()
	{
		return m_ListLobbies;
	}
	public Lobby GetLobbyData()
	{
		// Looks up the joined lobby in m_ListLobbies by ID and caches it in m_Joined_Lobby. It
		// returns null when there is no lobby or the lobby is not in the list.
		if (m_SteamIDLobby == CSteamID.Nil || m_ListLobbies == null) { return null; }
        for (int i = 0; i < m_ListLobbies.Count; i++ ) {
			if (m_SteamIDLobby == m_ListLobbies[i].SteamIDLobby)
			{
				m_Joined_Lobby = m_ListLobbies[i];
                return m_ListLobbies[i];
			}
		}
		return null;
	}
	public void SetLobbyData(string key, string value)
	{
		if (m_SteamIDLobby == CSteamID.Nil)
		{
			return;
		}
		// Steam accepts lobby data only from the lobby owner; for other members the call has no
		// effect on the lobby.
		SteamMatchmaking.SetLobbyData(m_SteamIDLobby, key, value);
	}
	public void SetLobbyMemberData(string key, string value)
	{
		if (m_SteamIDLobby == CSteamID.Nil)
		{
			return;
		}
		// Member data is per player, so any member can set its own keys.
		SteamMatchmaking.SetLobbyMemberData(m_SteamIDLobby, key, value);
	}

	public void CreateGameServer()
	{
		// Only the owner builds a server, and at most one, because an existing component makes the
		// call return.
		if (!m_LobbyOwner)
		{
			return;
		}

        if (m_GameServer)
        {
            return;
        }

		m_GameServer = gameObject.AddComponent<SteamGameServerFPW>();
		// The server is handed the current lobby data when it is created.
		m_GameServer.SetMemberData(GetLobbyData());
	}

	public void ConnectGameServer() {
		if (m_GameServer && m_GameServer.IsConnectedToSteam()) {
			// The server ID is published with IP 0 and port 0. Steam then reports it to members
			// through LobbyGameCreated, and OnLobbyGameCreated connects them.
			SteamMatchmaking.SetLobbyGameServer(m_SteamIDLobby, 0, 0, m_GameServer.GetSteamID());
        }
		// The host connects directly instead of waiting for its own LobbyGameCreated notification.
		InitiateServerConnection(m_GameServer.GetSteamID());
	}
    public bool Connect_P2PSession()
    {
        // Returns the server's m_flg_P2PSessionConnect_Failed value when the server is connected
        // to Steam, and false otherwise.
        if (m_GameServer && m_GameServer.IsConnectedToSteam())
        {
            return m_GameServer.m_flg_P2PSessionConnect_Failed;
        }
        return false;
    }

    public SyncGame_GrappleInput GetGrappleInput(int pl_idx)
	{
		// Requires a game server component; it is used only on the host after CreateGameServer.
		return m_GameServer.GetGrappleInput(pl_idx);
	}

    public void Reset_MatchStart()
    {
        // Does nothing when no game server exists.
        if (m_GameServer == null) { return; }
        m_GameServer.Reset_MatchStart();
    }

	public void SendGrappleResultToClient(SyncGame_GrappleResultPacket grResDataPacket)
	{
		m_GameServer.SendGrappleResultToClient(grResDataPacket);
	}




    // ロビー内情報更新
    public void Send_RoomTextData_Host()
    {
        // Refreshes the player count from Steam before the snapshot is taken, so lb.player also
        // limits which member slots are filled.
        var lb = GetLobbyData();
        lb.player = SteamMatchmaking.GetNumLobbyMembers(m_SteamIDLobby);

        var send_data = new Send_RoomInfomation();

        send_data.flg_IsHost = true;
        send_data.type       = "INFO";
        send_data.lobby_no = MonoSingleton<Network>.instance.Get_Lobby_MyNumber();
        send_data.flg_IsHost = true;
        send_data.RoomName = lb.name;
        send_data.Password = lb.password;

        for(int i = 0; i < 4; i++)
        {
            send_data.Wrestler_No[i] = -1;
        }
        for ( int i = 0; i < 4; i++ )
        {
            // Indexes at or above the player count, and empty member entries, are sent as -1 with
            // LAN 0, so receivers see the seat as empty.
            if (  ( i >= lb.player ) || (lb.LobbyMembers[i] == null ) )
            {
                send_data.RoomNo[i] = -1;
                send_data.Lan[i] = 0;
                send_data.Wrestler_No[i] = -1;
                send_data.Wrestler_Slot[i] = -1;
            }
            else
            {
                send_data.RoomNo[i] = i;
                send_data.Wrestler_No[i] = lb.LobbyMembers[i].Wrestler_No;
                send_data.Wrestler_Slot[i] = lb.LobbyMembers[i].Wrestler_Slot;
            }
        }

        for (int i = 0; i < 4; i++)
        {
            send_data.Wrestler_Combination[i] = MonoSingleton<Network>.instance.Wrestler_Combination[i];
        }




        send_data.LockRoom = lb.key;
        send_data.player = lb.player;
        send_data.num_player = lb.num_player;
        send_data.VS = (int)lb.vs;
        send_data.PlayStyle = (int)lb.style;
        send_data.Mode = (int)lb.mode;
        send_data.Skill = (int)lb.skill;
        send_data.EditPoint = (int)lb.point;
        send_data.Connection = (int)lb.lanQuality;
        send_data.Player = lb.player;

        send_data.MatchSingle = (int)lb.match_single;
        send_data.MatchRoyal = (int)lb.match_royal;

        // All 32 rule values are copied from the lobby into the snapshot.
        for ( int i = 0; i < 32; i++ )
        {
            send_data.Rule[i] = lb.Rule[i];
        }
        send_data.RandomSeed    = lb.random_seed;
        send_data.MatchSpeed    = lb.match_speed;

        // Serialized and sent as UTF-8 JSON; receivers identify it by its "INFO" type.
        string      json = JsonUtility.ToJson(send_data, flg_SHAPING_JSON);
        byte[]      bytes_data = System.Text.Encoding.UTF8.GetBytes(json);
        SendLobbyChatMsg(bytes_data, bytes_data.Length);

    }

    public void Send_RoomTextData_NetworkResonse()
    {
        var send_data = new Send_NetWorkRespose();
        send_data.type = "RESP";
        // Reports this client's lobby number, its time since startup and its LAN quality as a RESP
        // message.
        send_data.slot_no = MonoSingleton<Network>.instance.Get_Lobby_Number( m_SteamIDUser );
        send_data.start_time = UnityEngine.Time.realtimeSinceStartup;
        send_data.lan_quality = Local_LanQuality;
        send_data.user_name = SteamFriends.GetPersonaName();
        string json = JsonUtility.ToJson(send_data, flg_SHAPING_JSON);
        byte[]      bytes_data = System.Text.Encoding.UTF8.GetBytes(json);
        SendLobbyChatMsg(bytes_data, bytes_data.Length);
    }

    public void Send_RoomTextData_Erase_WrestlerData(int slot_no)
    {
        var send_data = new Send_Erase_WrestlerSlotData();
        // Asks receivers to clear the wrestler data held in the given slot.
        send_data.type = "ERWD";
        send_data.slot_no = slot_no;
        string json = JsonUtility.ToJson(send_data, flg_SHAPING_JSON);
        byte[]      bytes_data = System.Text.Encoding.UTF8.GetBytes(json);
        SendLobbyChatMsg(bytes_data, bytes_data.Length);
    }

    public void Send_RoomTextData_Guest()
    {
        Send_Guest send_data = new Send_Guest();

        // A GEST message carries only its type.
        send_data.type = "GEST";

        string      json      = JsonUtility.ToJson(send_data, flg_SHAPING_JSON);
        byte[]      bytes_data = System.Text.Encoding.UTF8.GetBytes(json);
        SendLobbyChatMsg(bytes_data, bytes_data.Length);
   }

    public void Send_RoomTextData_MatchReady(int player_no, int slot_no)
    {
        Send_MatchReadyData send_data = new Send_MatchReadyData();
        send_data.type = "MRDY";
        send_data.player_no = player_no;
        send_data.slot_no = slot_no;

        string      json      = JsonUtility.ToJson(send_data, flg_SHAPING_JSON);
        byte[]      bytes_data = System.Text.Encoding.UTF8.GetBytes(json);
        SendLobbyChatMsg(bytes_data, bytes_data.Length);
    }

    public void Send_RoomTextData_MatchRecord(string record_txt)
    {
        Send_MatchRecord send_data  = new Send_MatchRecord();
        send_data.type      = "MREC";
        send_data.record    = record_txt;
        send_data.slot_no   = MonoSingleton<Network>.instance.Get_Lobby_Number( m_SteamIDUser );

        string      json      = JsonUtility.ToJson(send_data, flg_SHAPING_JSON);
        byte[]      bytes_data = System.Text.Encoding.UTF8.GetBytes(json);
        SendLobbyChatMsg(bytes_data, bytes_data.Length);
    }

    public void Send_RoomTextData_Chat(string text)
    {
        Send_ChatData   send_data = new Send_ChatData();

        send_data.type = "CHAT";
        send_data.user_name = SteamFriends.GetPersonaName();
        send_data.lobby_no = MonoSingleton<Network>.instance.Get_Lobby_Number( m_SteamIDUser );
        send_data.message = text;

        string      json      = JsonUtility.ToJson(send_data, flg_SHAPING_JSON);
        byte[]      bytes_data = System.Text.Encoding.UTF8.GetBytes(json);
        SendLobbyChatMsg(bytes_data, bytes_data.Length);
    }

    public void Send_RoomTextData_UpdateWrestlerCombination(int[] list, int[] list_wrestler)
    {
        Send_UpdateWrestlerCombination send_data = new Send_UpdateWrestlerCombination();

        // Both arrays need at least four entries; only the first four of each are sent.
        send_data.type = "WCMB";
        send_data.slot[0]       = list[0];
        send_data.slot[1]       = list[1];
        send_data.slot[2]       = list[2];
        send_data.slot[3]       = list[3];
        send_data.wrestler[0]   = list_wrestler[0];
        send_data.wrestler[1]   = list_wrestler[1];
        send_data.wrestler[2]   = list_wrestler[2];
        send_data.wrestler[3]   = list_wrestler[3];

        string      json      = JsonUtility.ToJson(send_data, flg_SHAPING_JSON);
        byte[]      bytes_data = System.Text.Encoding.UTF8.GetBytes(json);
        SendLobbyChatMsg(bytes_data, bytes_data.Length);
    }

    public void Send_RoomTextData_UpdateMatchRules(int[] rule)
    {
        Send_MatchRules send_data = new Send_MatchRules();

        send_data.type = "RULE";

        // The rule array must hold at least 32 values.
        for ( int i = 0; i < 32; i++ )
        {
            send_data.rules[i] = rule[i];
        }

        string      json      = JsonUtility.ToJson(send_data, flg_SHAPING_JSON);
        byte[]      bytes_data = System.Text.Encoding.UTF8.GetBytes(json);
        SendLobbyChatMsg(bytes_data, bytes_data.Length);
    }

    public void Send_RoomTextData_RequestMatchRules()
    {
        Send_MatchRules     send_data = new Send_MatchRules();
        // Reuses the rules message type with the RQRL tag and leaves the rules at their defaults.
        send_data.type = "RQRL";

        string json = JsonUtility.ToJson(send_data, flg_SHAPING_JSON);
        byte[] bytes_data = System.Text.Encoding.UTF8.GetBytes( json );
        SendLobbyChatMsg( bytes_data, bytes_data.Length );
    }



    public void Send_RoomTextData_WrestlerData(int w_no, int costume_no = 0, bool flg_OLData = false)
    {
        // When flg_OLData is true, w_no is an index into Online_EditWrestler and receivers are not
        // forced to update. Otherwise w_no is a WrestlerID, the slot is this client's own lobby
        // number, and the force flag is set.
        var send_data = new Send_WrestlerData();

        send_data.type = "WDAT";
        float[] tmp_sclae = new float[9];
        if (flg_OLData)
        {
            send_data.slot_no = w_no;
            send_data.flg_force_update = false;
        }
        else
        {
            send_data.slot_no = MonoSingleton<Network>.instance.Get_Lobby_Number(m_SteamIDUser);
            send_data.flg_force_update = true;
        }
        if (flg_OLData == true)
        {
            send_data.editwresler_data = Online_WrestlerData.Online_EditWrestler[w_no];
            for (int i = 0; i < 9; i++)
            {
                // Stored wrestler data is sent unchanged; only the selected costume's nine part
                // scales are kept for the COST message.
                tmp_sclae[i] = send_data.editwresler_data.appearanceData.costumeData[costume_no].partsScale[i];
            }
        }
        else
        {
            send_data.editwresler_data = Online_WrestlerData.OL_Send_WretlerData((WrestlerID)w_no);
            send_data.editwresler_data.wrestlerParam.groupID = 0; // Lobby_No
            for (int i = 0; i < 9; i++)
            {
                tmp_sclae[i] = send_data.editwresler_data.appearanceData.costumeData[costume_no].partsScale[i];
            }

            // Truncates every part scale of four costumes to three decimals, for example 1.23456
            // becomes 1234 and then 1.234. tmp_sclae was filled before this step, so it keeps the
            // unrounded values.
            for (int tmp_i = 0; tmp_i < 4; tmp_i++)
            {
                for (int tmp_j = 0; tmp_j < 9; tmp_j++)
                {
                    float tmp_k = send_data.editwresler_data.appearanceData.costumeData[tmp_i].partsScale[tmp_j];
                    int dst = (int)(tmp_k * 1000);
                    send_data.editwresler_data.appearanceData.costumeData[tmp_i].partsScale[tmp_j] = dst;
                    send_data.editwresler_data.appearanceData.costumeData[tmp_i].partsScale[tmp_j] /= 1000.0f;
                }
            }
        }

        {
            string json = JsonUtility.ToJson(send_data, flg_SHAPING_JSON);
            byte[] bytes_data = System.Text.Encoding.UTF8.GetBytes(json);
            // A shorter text fills the first segment up with NULs, where the reader stops.
            Array.Resize(ref bytes_data, Math.Max(bytes_data.Length, WRESTLER_DATA_SEGMENT_DATA));

            // The first segment always carries exactly 3000 payload bytes. Byte 3 is 0, bytes 4
            // and 5 hold 3016 (200 and 11), byte 6 is the slot and byte 7 the force flag; bytes 8
            // to 15 stay zero.
            byte[]  chunk   = new byte[WRESTLER_DATA_SEGMENT_SIZE];
            byte[]  header  = new byte[WRESTLER_DATA_SEGMENT_HEADER];

            header[0] = 0x09;
            header[1] = 0x09;
            header[2] = 0x00;
            header[3] = 0x00;
            header[4] = (byte)(WRESTLER_DATA_SEGMENT_SIZE & 0x00FF);
            header[5] = (byte)((WRESTLER_DATA_SEGMENT_SIZE & 0xFF00) >> 8);
            header[6] = (byte)(send_data.slot_no);
            header[7] = (byte)(send_data.flg_force_update ? 1 : 0);
            Buffer.BlockCopy(header, 0, chunk, 0, WRESTLER_DATA_SEGMENT_HEADER);
            Buffer.BlockCopy(bytes_data, 0, chunk, WRESTLER_DATA_SEGMENT_HEADER, WRESTLER_DATA_SEGMENT_DATA);

      
            SendLobbyChatMsg(chunk, chunk.Length);

            // The second segment carries whatever is past the first 3000 bytes. For 4500 bytes of
            // JSON that is 16 + 1500 = 1516 bytes; for JSON of 3000 bytes or fewer it is a 16-byte
            // header with no payload, and it is still sent.
            int header_size = WRESTLER_DATA_SEGMENT_HEADER + (bytes_data.Length - WRESTLER_DATA_SEGMENT_DATA);
            byte[] chunk2 = new byte[header_size];

            header[0] = 0x09;
            header[1] = 0x09;
            header[2] = 0x00;
            header[3] = 0x01;
            header[4] = (byte)(header_size & 0x00FF);
            header[5] = (byte)((header_size & 0xFF00) >> 8);
            header[6] = (byte)(send_data.slot_no);
            header[7] = (byte)(send_data.flg_force_update ? 1 : 0);

            Buffer.BlockCopy(header, 0, chunk2, 0, WRESTLER_DATA_SEGMENT_HEADER);
            Buffer.BlockCopy(bytes_data, WRESTLER_DATA_SEGMENT_DATA, chunk2, WRESTLER_DATA_SEGMENT_HEADER,header_size - WRESTLER_DATA_SEGMENT_HEADER);

            SendLobbyChatMsg(chunk2, chunk2.Length);
        }

        // A separate COST text message follows the two segments, with the same slot and force
        // flag.
        var send_data2 = new Send_Wrestler_CostumeData();

        send_data2.type = "COST";
        if (flg_OLData)
        {
            send_data2.slot_no = w_no;
            send_data2.flg_force_update = false;
        }
        else
        {
            send_data2.slot_no = MonoSingleton<Network>.instance.Get_Lobby_Number(m_SteamIDUser);
            send_data2.flg_force_update = true;
        }

        // Prepares nine costume elements, each with 16-entry TEX, COL and HL arrays, for
        // Online_WrestlerData to fill.
        for (int i = 0; i < 9; i++)
        {
            send_data2.costume_data[i] = new Wrestler_CostumeData_Element();
            send_data2.costume_data[i].TEX = new string[16];
            send_data2.costume_data[i].COL = new int[16];
            send_data2.costume_data[i].HL = new int[16];
        }
        for (int tmp_j = 0; tmp_j < 9; tmp_j++)
        {
            // Scales are sent as integer hundredths with truncation, for example 1.23456 becomes
            // 123.
            send_data2.scl[tmp_j] = (int)(tmp_sclae[tmp_j] * 100);
        }
        if (flg_OLData == true)
        {
            Online_WrestlerData.OL_Send_Wretler_CostumeData_OLData(w_no, ref send_data2.costume_data);
        }
        else
        {
            Online_WrestlerData.OL_Send_Wretler_CostumeData((WrestlerID)w_no, costume_no, ref send_data2.costume_data);
        }

        {
            string json = JsonUtility.ToJson(send_data2, flg_SHAPING_JSON);
            byte[] bytes_data = System.Text.Encoding.UTF8.GetBytes(json);

            SendLobbyChatMsg(bytes_data, bytes_data.Length);
        }
    }

    /// <summary>
    /// Reads the type tag by position, so it works only when "type" is the first field in the JSON.
    /// With compact JSON, Substring(2, 12) of {"type":"CHAT",... gives type":"CHAT"; removing the
    /// quotes gives type:CHAT. The string must be at least 14 or 20 characters long.
    /// </summary>
    public bool Check_RoomTextData_Type ( string str )
    {
        string tmp;
        if ( flg_SHAPING_JSON == true ) {
            tmp = str.Substring( 6, 14 );
        } else {
            tmp = str.Substring( 2, 12 );
        }

        tmp = tmp.Replace( "\"", string.Empty );
        CHAT_MESSAGE_TYPE   type = GetChatMessageType( tmp, SteamGameClient.flg_SHAPING_JSON );

        if( type != CHAT_MESSAGE_TYPE.NOTHING ) {
            return true;
        }
        return false;
    }

    public CHAT_MESSAGE_TYPE Check_RoomTextData_Type ()
    {
        // Checks the newest entry in m_ChatMessage. The list must not be empty, and that entry
        // must be a text message whose message is set.
        int     idx = m_ChatMessage.Count - 1;
        string  tmp;
        if ( flg_SHAPING_JSON == true ) {
            tmp = m_ChatMessage[idx].message.Substring( 6, 14 );
        }
        else {
            tmp = m_ChatMessage[idx].message.Substring( 2, 12 );
        }
        tmp = tmp.Replace( "\"", string.Empty );
        CHAT_MESSAGE_TYPE type = GetChatMessageType( tmp, SteamGameClient.flg_SHAPING_JSON );

        return type;
    }


    CHAT_MESSAGE_TYPE GetChatMessageType ( string str, bool shaped_json )
    {
        // Maps the de-quoted tag to a message type. The labels with a space match the
        // pretty-printed form, and any unknown tag gives NOTHING.
        CHAT_MESSAGE_TYPE type = CHAT_MESSAGE_TYPE.NOTHING;
        if ( shaped_json ) {
            switch( str ) {
                case "type: CHAT": type = CHAT_MESSAGE_TYPE.CHAT_TEXT;              break;
                case "type: INFO": type = CHAT_MESSAGE_TYPE.INFOMATION;             break;
                case "type: WDAT": type = CHAT_MESSAGE_TYPE.WRESTLER_DATA;          break;
                case "type: COST": type = CHAT_MESSAGE_TYPE.WRESTLER_COSTUME;       break;
                case "type: RESP": type = CHAT_MESSAGE_TYPE.NETWORK_RESPONSE;       break;
                case "type: MREC": type = CHAT_MESSAGE_TYPE.MATCH_RECORD;           break;
                case "type: MRDY": type = CHAT_MESSAGE_TYPE.MATCH_READY;            break;
                case "type: WCMB": type = CHAT_MESSAGE_TYPE.UPDATE_WRESTLER_COMB;   break;
                case "type: ERWD": type = CHAT_MESSAGE_TYPE.ERASE_WRESTLER_DATA;    break;
                case "type: RULE": type = CHAT_MESSAGE_TYPE.UPDATE_RULES;           break;
                case "type: RQRL": type = CHAT_MESSAGE_TYPE.RequestRuleSettings;    break;
                case "type: WDTF": type = CHAT_MESSAGE_TYPE.WRESTLER_DATA_F;        break;
                case "type: WDTB": type = CHAT_MESSAGE_TYPE.WRESTLER_DATA_B;        break;
            }

        }
        else {
            switch (str) {
                case "type:CHAT": type = CHAT_MESSAGE_TYPE.CHAT_TEXT;               break;
                case "type:INFO": type = CHAT_MESSAGE_TYPE.INFOMATION;              break;
                case "type:WDAT": type = CHAT_MESSAGE_TYPE.WRESTLER_DATA;           break;
                case "type:COST": type = CHAT_MESSAGE_TYPE.WRESTLER_COSTUME;        break;
                case "type:RESP": type = CHAT_MESSAGE_TYPE.NETWORK_RESPONSE;        break;
                case "type:MREC": type = CHAT_MESSAGE_TYPE.MATCH_RECORD;            break;
                case "type:MRDY": type = CHAT_MESSAGE_TYPE.MATCH_READY;             break;
                case "type:WCMB": type = CHAT_MESSAGE_TYPE.UPDATE_WRESTLER_COMB;    break;
                case "type:ERWD": type = CHAT_MESSAGE_TYPE.ERASE_WRESTLER_DATA;     break;
                case "type:RULE": type = CHAT_MESSAGE_TYPE.UPDATE_RULES;            break;
                case "type:RQRL": type = CHAT_MESSAGE_TYPE.RequestRuleSettings;     break;
                case "type:WDTF": type = CHAT_MESSAGE_TYPE.WRESTLER_DATA_F;         break;
                case "type:WDTB": type = CHAT_MESSAGE_TYPE.WRESTLER_DATA_B;         break;
            }
        }
        return type;
    }

};
