using UnityEngine;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using System.IO;

using Steamworks;

/// <summary>
/// Reached as a singleton through instance, which methods in this class also use for their own
/// IsHost, Get_DisSolution and Serialize_MatchRecord calls.
/// </summary>
public class Network : MonoSingleton<Network> {
    /// <summary>
    /// Maps a logic-side index 0..3 to an entry slot whose int value indexes Wrestler_Combination;
    /// the costume slot, pad port and combination lookups all go through it.
    /// </summary>
    private static OnlineEntrySlot[] OnlineEntrySlotTbl = new OnlineEntrySlot[] {
        OnlineEntrySlot.Blue1,
        OnlineEntrySlot.Red1,
        OnlineEntrySlot.Blue2,
        OnlineEntrySlot.Red2
    };
    /// <summary>
    /// Converts a network player id, which is also the input buffer index, to a player object
    /// index: 0 to 0, 1 to 4, 2 to 1, 3 to 5, and 4..7 to -1. Grapple results in Receive and
    /// SendGrappleResult use the same 0, 4, 1, 5 layout.
    /// </summary>
    private static int[] KeyBufferIdxToPlIdx = new int[] { 0, 4, 1, 5, -1, -1, -1, -1 };

    /// <summary>
    /// Duration handed to DispNotification.Show for the lost-connection notices in IsSyncInputData.
    /// </summary>
    private const int NOTIFICATION_DISP_TIME = 240;
    /// <summary>
    /// Upper bound passed to the client's Receive for each packet read.
    /// </summary>
    private const int PACKET_SIZE_MAX = 1400;

    private class NodeInfo {
        public int node;
    }

    public enum ConnectionType {
        Reliable = 0,
        Unreliable,
    }

    /// <summary>
    /// Signature for handlers registered per packet id; data is the payload with the PacketHeader
    /// bytes already removed.
    /// </summary>
    public delegate void RecvNotifier(int node, ePacketId id, byte[] data);

    /// <summary>
    /// Node fields hold -1 when unset; Init and Initalize_Client reset every client node to -1.
    /// </summary>
    private int m_serverNode = -1;
    private int[] m_clientNode = new int[4];
    /// <summary>
    /// Keyed by the int value of ePacketId. Dictionary.Add throws on a second registration for the
    /// same id, so UnregisterReceiveNotification or ClearReceiveNotification must come first.
    /// </summary>
    private Dictionary<int, RecvNotifier> m_notifier = new Dictionary<int, RecvNotifier>();
    /// <summary>
    /// Read front first by GetEventState.
    /// </summary>
    private List<NetEventState> m_eventQueue = new List<NetEventState>();
    /// <summary>
    /// Holds -1 until a GameServerConnectResponse arrives. It also indexes m_InputBuffer in
    /// Send_PadData, so that method needs it set.
    /// </summary>
    private int m_PlayerId = -1;
    /// <summary>
    /// Copy of m_PlayerId taken by Reset_MatchAfter just before ClearPlayerId sets the live value
    /// back to -1.
    /// </summary>
    public int preservedPlayerId = -1;

    private List<SyncGameInput> m_InputData_1P = new List<SyncGameInput>();
    private List<SyncGameInput> m_InputData_2P = new List<SyncGameInput>();

    /// <summary>
    /// Eight entries indexed by player object index; SyncGame_GrappleResult packets write entries
    /// 0, 4, 1 and 5, and GetGrappleResult reads them.
    /// </summary>
    private GrappleResultWork[] grappleResultWork = new GrappleResultWork[8];

    /// <summary>
    /// Player count from the connect response. It sizes the input buffers and bounds the per-player
    /// loops over the four-entry timeout arrays.
    /// </summary>
    public int m_MaxPlayerNum = 0;

    /// <summary>
    /// One list per network player, holding pad frames in frame order. It stays null until
    /// SyncGameStart, and IsSyncInputData reports a disconnect while it is null.
    /// </summary>
    private List<PadData>[] m_InputBuffer = null;
    /// <summary>
    /// Last frame number given to local input; it is pre-incremented, so the first frame sent is 1.
    /// </summary>
    private int m_SendFrame = 0;
    /// <summary>
    /// For each player, the highest frame appended so far; an incoming frame is kept only if it is
    /// exactly one more.
    /// </summary>
    private int[] m_RecvFrames = null;
    /// <summary>
    /// Counts Send_PadData calls made while the local buffer is full, so a resend happens once
    /// every 16 such calls.
    /// </summary>
    private int m_NoSyncCount = 0;
    /// <summary>
    /// Set by a SyncGameStart packet with IsStart. Send_PadData and SendGrappleResult do nothing
    /// until then, and ClearPlayerId clears it.
    /// </summary>
    private bool m_Ready = false;

    // DisConnect
    public bool Match_Disconnect = false;
    /// <summary>
    /// Set when this machine itself loses connection; Send_PadData then keeps buffering but stops
    /// sending.
    /// </summary>
    public bool Match_Disconnect_Myself = false;

    /// <summary>
    /// Four display names indexed by network player id, used in the lost-connection notice.
    /// </summary>
    public string[] UserName_List = null;
    /// <summary>
    /// Filled from CHAT_TEXT room messages; lobby_no is the sender's slot as found by
    /// Get_Lobby_Number.
    /// </summary>
    public struct CHAT_DATA {
        public string user_name;
        public string message;

        public int lobby_no;
    }
    public CHAT_DATA ChatData;

    /// <summary>
    /// The one client component. StopServer destroys it and sets this to null, and ADD_Component or
    /// Initalize_Client recreate it. The forwarding methods here use it without a null check, so it
    /// must exist when they are called.
    /// </summary>
    private SteamGameClient m_GameClient;

    //--
    public int[] Wrestler_Combination = new int[4];

    // ルーム作成した時間
    private float time_RoomCreateTime = 0f;

    //--
    public struct  WRESTLER_DATA_BINARY {
        /// <summary>
        /// Reassembly buffer for one slot's two-segment wrestler data: segment 0 goes to data1 and
        /// any other segment to data2.
        /// </summary>
        public byte[] data1;
        public byte[] data2;

        /// <summary>
        /// Each flag is set when its segment arrives; the JSON is rebuilt only once both are set.
        /// </summary>
        public bool flg_data1;
        public bool flg_data2;

        /// <summary>
        /// data_size is the payload length of the second segment; size is the sum of the payload
        /// lengths received for this slot since its last reset.
        /// </summary>
        public int data_size;
        public int size;
    }
    /// <summary>
    /// One reassembly entry per lobby slot; Get_UpdateRoomInfomation rejects slot numbers of 4 or
    /// more.
    /// </summary>
    private WRESTLER_DATA_BINARY[] WrestlerData_Binary = new WRESTLER_DATA_BINARY[4];

    /// <summary>
    /// Carries values out of room messages for callers: i_value from ERASE_WRESTLER_DATA and
    /// rule_list from UPDATE_RULES.
    /// </summary>
    public UPDATE_INFOMATION_VALUE m_UpdateInfomationValue = new UPDATE_INFOMATION_VALUE();

    /// <summary>
    /// Once a NETWORK_RESPONSE message is handled this stays true, so later ones are dropped until
    /// Start_UpdateRoomInfomation clears it.
    /// </summary>
    private bool flg_UpdateRoomInfomation = false;

    //--
    private float[] AsynchronousTime = new float[4];
    /// <summary>
    /// For each network player, the seconds spent with an empty input buffer and whether that
    /// passed 10 seconds; the sync check skips a timed-out player from then on.
    /// </summary>
    private bool[] isAsynchronous_Timeout = new bool[4];

    //---
    private string Ping_Address = "8.8.8.8";
    /// <summary>
    /// Enables the ping loop in Update_Ping; Start_LanQuality sets it and Stop_LanQuality clears
    /// it.
    /// </summary>
    private bool flg_Ping_Start = false;
    /// <summary>
    /// True while a Ping object is outstanding.
    /// </summary>
    private bool flg_Ping_Active = false;
    /// <summary>
    /// Set after 10 seconds with no reply; Update_Ping then stops until Start_LanQuality clears it.
    /// </summary>
    private bool flg_Ping_Timeout = false;
    /// <summary>
    /// Next slot in the three-sample ring, cycling 0, 1, 2.
    /// </summary>
    private int Ping_ResponseTimeIndex = 0;
    private Ping m_Ping;
    /// <summary>
    /// The last three ping times, averaged by Check_LanQuality.
    /// </summary>
    private float[] Ping_ResponseTime = new float[ 3 ];
    /// <summary>
    /// Seconds since the last ping finished, compared against Ping_Check_Interval.
    /// </summary>
    private float Ping_CheckTime = 0;
    /// <summary>
    /// Seconds the current ping has been waiting for a reply.
    /// </summary>
    private float Ping_CheckTimeOut = 0;
    private float Ping_Check_Interval = 3;

    //--
    public string MySteamName()
    {
        // Local persona name, published as user_name member data by SetLobby_MyParam.
        return SteamFriends.GetPersonaName();
    }

    /// <summary>
    /// Resets the node table, keeps this object across scene loads and adds the single client
    /// component. It then fills the grapple work entries, sets entry slot i to wrestler i, and
    /// starts all four user names empty.
    /// </summary>
    public override void Init()
    {
        for ( int i = 0; i < m_clientNode.Length; i++ ) 
        {
            m_clientNode[i] = -1;
        }
        // Lobby and match state live on this object, so it must survive scene changes.
        DontDestroyOnLoad( gameObject );

        // 通信オブジェクト（１個のみ）
        m_GameClient = gameObject.AddComponent<SteamGameClient>();

        //--
        for ( int i = 0; i < 8; i++ )
        {
            // The entries must exist before Receive writes grapple fields into them.
            grappleResultWork[ i ] = new GrappleResultWork();
        }

        // 入場スロット
        Wrestler_Combination[ 0 ] = 0;
        Wrestler_Combination[ 1 ] = 1;
        Wrestler_Combination[ 2 ] = 2;
        Wrestler_Combination[ 3 ] = 3;

        UserName_List = new string[ 4 ];
        UserName_List[ 0 ] = "";
        UserName_List[ 1 ] = "";
        UserName_List[ 2 ] = "";
        UserName_List[ 3 ] = "";

    }

    /// <summary>
    /// Returns the shared lobby seed, or 0 when there is no lobby. The host draws it in
    /// SetLobbyData(room) and clients copy it from INFOMATION messages, so all members read the
    /// same value.
    /// </summary>
    public int GetRandomSeed()
    {
        Lobby lobby = m_GameClient.GetLobbyData();

        if ( lobby == null ) {
            return 0;
        }
        return lobby.random_seed;
    }

    /// <summary>
    /// True only when a lobby exists and its vs setting is Logic.
    /// </summary>
    public bool MatchMode_Logic()
    {
        Lobby lobby = m_GameClient.GetLobbyData();

        if ( lobby == null ) {
            return false;
        }

        if ( lobby.vs == LOBBYINFO_VS.Logic )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Recreates the client if StopServer removed it and clears the node assignments; unlike Init,
    /// it leaves slots and names untouched.
    /// </summary>
    public void Initalize_Client()
    {
        if ( m_GameClient == null )
        {
            m_GameClient = gameObject.AddComponent<SteamGameClient>();
        }

        for (int i = 0; i < m_clientNode.Length; i++) 
        {
            m_clientNode[i] = -1;
        }
    }

    /// <summary>
    /// Drains every queued packet into Receive, but unlike Update it does not call
    /// DispatchRecieveNetworkData first. The loop stops at the first read that returns 0 or less.
    /// </summary>
    public void Invoke_Update_Receive()
    {
        if ( m_GameClient == null )
        {
            return;
        }

        byte []data = null;
        while ( m_GameClient.Receive( ref data, PACKET_SIZE_MAX ) > 0 ) {
            Receive( data );
        }
    }

	/// <summary>
	/// Disabling the object tears down the client, so ADD_Component or Initalize_Client must run
	/// before the forwarding calls are used again.
	/// </summary>
	void OnDisable()
    {
        StopServer();
    }


	/// <summary>
	/// Each frame, does nothing until Steam is initialised and a client exists. It then pumps the
	/// client, drains packets and advances the ping state machine, so the ping loop also pauses
	/// whenever the client is gone.
	/// </summary>
	void Update()
    {

        if ( !SteamManager.Initialized )
        {
            return;
        }

        if ( m_GameClient == null )
        {
            return;
        }
        
        // パケットを受け取る
        m_GameClient.DispatchRecieveNetworkData();
        byte[] data = null;
        while ( m_GameClient.Receive(ref data, PACKET_SIZE_MAX) > 0 ) 
        {
            Receive(data);
        }

        //--
        Update_Ping();
	}

    void OnApplicationQuit()
    {
	    StopServer();
    }

    /// <summary>
    /// The reply arrives as GameServerConnectResponse and sets m_PlayerId and m_MaxPlayerNum.
    /// </summary>
    public void Send_ServerConnect()
    {
        m_GameClient.Send_ServerConnect();    
    }

    public bool StartServer( int port, int connectionMax, ConnectionType type ) 
    {
        return true;
    }

    /// <summary>
    /// Disconnects and destroys the client first, then calls Delete_Instance and destroys this
    /// object.
    /// </summary>
    public void Destroy_Network()
    {
	    StopServer();
        Delete_Instance();
        Destroy(gameObject);
    }

    /// <summary>
    /// Runs on any destruction of the object, not only on the path through Destroy_Network.
    /// </summary>
    public void OnDestroy ()
    {
        Delete_Instance();
    }

    /// <summary>
    /// The null check makes every call after the first do nothing; after this, m_GameClient stays
    /// null until it is recreated.
    /// </summary>
    public void StopServer() 
    {
        if ( m_GameClient != null )
        {
            m_GameClient.DisconnectFromGameServer();
            DestroyImmediate( m_GameClient );
            m_GameClient = null;
        }
    }

    /// <summary>
    /// Uses Unity's object truth test, which is also false for a destroyed component, so a
    /// destroyed client is replaced as well as a null one.
    /// </summary>
    public void ADD_Component()
    {
        if ( !m_GameClient )
        {
            m_GameClient = gameObject.AddComponent<SteamGameClient>();
        }
    }

    /// <summary>
    /// A non-host writes update=LEAVE to its member data while it is still in the lobby, before
    /// leaving; the host leaves without writing it.
    /// </summary>
    public void LeaveLobby()
    {
        if ( IsHost() )
        {
        }
        else
        {
            SetLobbyMemberData("update", "LEAVE");
        }

        if ( m_GameClient )
        {
            m_GameClient.LeaveLobby();
        }
    }

    public void Disconnect(int node) {
    }

    public void Disconnect() {
    }

    public bool Lobby_IsValid()
    {
        // Needs a live client.
        return m_GameClient.Lobby_IsValid();
    }

    public CSteamID Lobby_ValidID()
    {
        return m_GameClient.Lobby_ValidID();
    }

    /// <summary>
    /// Handlers registered here are invoked by Receive(int, byte[]); registering the same id a
    /// second time throws.
    /// </summary>
    public void RegisterReceiveNotification(ePacketId id, RecvNotifier notifier) 
    {
        int idc = (int)id;
        m_notifier.Add(idc, notifier);
    }
    /// <summary>
    /// Also called from Clear_InputData when a match restarts.
    /// </summary>
    public void ClearReceiveNotification() 
    {
        m_notifier.Clear();
    }
    /// <summary>
    /// Does nothing if no handler is registered for the id.
    /// </summary>
    public void UnregisterReceiveNotification(ePacketId id) 
    {
        int idc = (int)id;
        if (m_notifier.ContainsKey(idc)) 
        {
            m_notifier.Remove(idc);
        }
    }

    /// <summary>
    /// Returns and removes the oldest event, or null when the queue is empty.
    /// </summary>
    public NetEventState GetEventState() {
        if (m_eventQueue.Count == 0) {
            return null;
        }
        NetEventState state = m_eventQueue[0];
        m_eventQueue.RemoveAt(0);
        return state;
    }
    /// <summary>
    /// Forgets the player id and ready state and asks the client to destroy its game server;
    /// IsConnected then reports false.
    /// </summary>
    public void ClearPlayerId() {
        m_PlayerId = -1;
        m_Ready = false;
        m_GameClient.Destroy_GameServer();
    }
    public int GetPlayerNo() {
        return m_PlayerId;
    }

    /// <summary>
    /// Connected here only means that the server response has assigned a player id.
    /// </summary>
    public bool IsConnected() 
    {
        return m_PlayerId != -1 ? true : false;
    }

    public bool IsServer() 
    {
        return true;
    }

    /// <summary>
    /// Builds the header bytes followed by the payload bytes and hands them to the client.
    /// SyncGameInput goes unreliably and every other id reliably. Losing input packets is tolerated
    /// because Send_PadData resends the whole unconsumed buffer and the receiver keeps only the
    /// next expected frame, so the lost frames arrive again in a later packet.
    /// </summary>
    public bool Send<T>(ePacketId id, IPacket<T> packet) 
    {
        // 送りたいデータ
        Header header = new Header(id);
        byte[] hdata = header.GetData();
        byte[] pdata = packet.GetData();
        byte[] data = new byte[hdata.Length + pdata.Length];
        int hsize = header.GetSize();
        // The payload is written right after the header's GetSize bytes.
        System.Buffer.BlockCopy(hdata, 0, data, 0, hsize);
        System.Buffer.BlockCopy(pdata, 0, data, hsize, pdata.Length);

        EP2PSend fType = EP2PSend.k_EP2PSendReliable;
        if ( id == ePacketId.SyncGameInput )
        {
            fType = EP2PSend.k_EP2PSendUnreliable;
        }
        else
        {
            fType = EP2PSend.k_EP2PSendReliable;
        }

        // Returns the client's send result.
        return m_GameClient.BSendDataToServer(data, data.Length, fType);
    }

    /// <summary>
    /// Sizes the per-player buffers and frame counters by m_MaxPlayerNum and zeroes them. If
    /// m_MaxPlayerNum is still 0, the arrays are empty and incoming input fails the bounds checks.
    /// </summary>
    private void Create_KeyBuffer_Work()
    {
        m_InputBuffer = new List<PadData>[m_MaxPlayerNum];
        for ( int i = 0; i < m_MaxPlayerNum; i++ )
        {
            m_InputBuffer[ i ] = new List<PadData>();
        }
        m_SendFrame = 0;
        m_RecvFrames = new int[ m_MaxPlayerNum ];
        for ( int i = 0; i < m_MaxPlayerNum; i++ )
        {
            m_RecvFrames[ i ] = 0;
        }
    }

    /// <summary>
    /// Decodes the header, strips Marshal.SizeOf(PacketHeader) bytes and handles the payload by
    /// packet id. Packets whose header does not decode, and ids not listed here, are ignored.
    /// </summary>
    private void Receive(byte[] data) 
    {
        PacketHeader header = new PacketHeader();
        HeaderSerializer hSerializer = new HeaderSerializer();
        hSerializer.SetDeserializedData(data);
        bool ret = hSerializer.Deserialize(ref header);
        if (!ret) {
            return;
        }

        ePacketId id = header.PacketId;

        int hsize = Marshal.SizeOf(typeof(PacketHeader));
        byte[] pdata = new byte[data.Length - hsize];
        System.Buffer.BlockCopy(data, hsize, pdata, 0, pdata.Length);

        switch (id) {
            /// サーバー<=>クライアント
            case ePacketId.GameServerConnectResponse: {
                    // Assigns this machine's player id and the player count, then clears timeout
                    // state. The timeout arrays hold four entries, so the count must not exceed 4.
                    GameServerConnectResponsePacket packet = new GameServerConnectResponsePacket(pdata);
                    GameServerConnectResponse res = packet.GetPacket();
                    m_PlayerId = res.PlayerId;
                    m_MaxPlayerNum = res.MaxPlayerNum;

                    /// サーバー切断
                    for( int i = 0; i < m_MaxPlayerNum; i++ ) {
                        AsynchronousTime[ i ] = 0f;
                        isAsynchronous_Timeout[ i ] = false;
                    }
                }
                break;
            case ePacketId.SyncGameStart: {
                    // A start packet with IsStart marks the match ready and rebuilds the input
                    // buffers, which drops any frames already buffered. It then resets the
                    // client's match start state and the timeouts.
                    SyncGameStartPacket packet = new SyncGameStartPacket(pdata);
                    if (packet.GetPacket().IsStart) {

                        m_Ready = true;
                        Create_KeyBuffer_Work();
                        m_GameClient.Reset_MatchStart();

                        //--
                        for (int i = 0; i < m_MaxPlayerNum; i++)
                        {
                            AsynchronousTime[i] = 0f;
                            isAsynchronous_Timeout[i] = false;
                        }

                    }
                }
                break;

            // サーバー<=>リモートプレイヤー（インゲーム用）
            case ePacketId.SyncGameInput: {
                    // Appends remote frames strictly in sequence. Example: with m_RecvFrames at 3
                    // and frames 2, 3, 4, 5 in the packet, 2 and 3 are skipped, 4 and 5 are
                    // appended, and the counter ends at 5. A frame 5 placed before frame 4 would
                    // be skipped.
                    SyncGameInputPacket packet = new SyncGameInputPacket(pdata);
                    SyncGameInput data0 = packet.GetPacket();

                    int playerId = data0.PlayerId;
                    int count = data0.DCount;

                    // Rejects packets whose player id, count or arrays do not fit the current
                    // buffers, including any that arrive before SyncGameStart.
                    if (m_InputBuffer == null || m_RecvFrames == null || playerId < 0 ||
                        playerId >= m_InputBuffer.Length || playerId >= m_RecvFrames.Length ||
                        data0.PadDatas == null || count < 0 || count > data0.PadDatas.Length) {
                        break;
                    }

                    // 自分の入力は受け取らない
                    if (playerId == m_PlayerId) {
                        // The local player's frames are already in its buffer from Send_PadData.
                        return;
                    }

                    int i_pl = playerId;
                    for (int j = 0; j < count; j++) {
                        int frame = data0.PadDatas[j].Frame;
                        if (m_RecvFrames[i_pl] + 1 == frame) {

                            m_InputBuffer[i_pl].Add(data0.PadDatas[j]);
                            m_RecvFrames[i_pl]++;
                        }
                    }
                }
                break;
            case ePacketId.SyncGameInputServe: {

                    SyncGameInputServePacket packet = new SyncGameInputServePacket(pdata);
                    SyncGameInputServe serve = packet.GetPacket();

                    for( int i = 0; i < serve.DCount; i++ ) 
                    {
                    }
                }
                break;

            // グラップル結果同期
            case ePacketId.SyncGame_GrappleResult: {
                    // The four results go to player object indices 0, 4, 1 and 5, the same order
                    // in which SendGrappleResult reads them on the host.
                    SyncGame_GrappleResultPacket packet = new SyncGame_GrappleResultPacket( pdata );
                    SyncGame_GrappleResult result = packet.GetPacket();

                    grappleResultWork[ 0 ].result    = (GrappleResultEnum)result.result0;
                    grappleResultWork[ 0 ].padPush   = (PadBtnEnum)result.padPush0;
                    grappleResultWork[ 0 ].padOn     = (PadBtnEnum)result.padOn0;
                    grappleResultWork[ 4 ].result    = (GrappleResultEnum)result.result1;
                    grappleResultWork[ 4 ].padPush   = (PadBtnEnum)result.padPush1;
                    grappleResultWork[ 4 ].padOn     = (PadBtnEnum)result.padOn1;
                    grappleResultWork[ 1 ].result    = (GrappleResultEnum)result.result2;
                    grappleResultWork[ 1 ].padPush   = (PadBtnEnum)result.padPush2;
                    grappleResultWork[ 1 ].padOn     = (PadBtnEnum)result.padOn2;
                    grappleResultWork[ 5 ].result    = (GrappleResultEnum)result.result3;
                    grappleResultWork[ 5 ].padPush   = (PadBtnEnum)result.padPush3;
                    grappleResultWork[ 5 ].padOn     = (PadBtnEnum)result.padOn3;
                }
                break;
        }
    }

    /// <summary>
    /// Passes the header-stripped payload to the handler registered for the packet id; nothing
    /// happens if no handler is registered or the handler is null.
    /// </summary>
    private void Receive( int node, byte[] data ) 
    {
        PacketHeader header = new PacketHeader();
        HeaderSerializer hSerializer = new HeaderSerializer();
        hSerializer.SetDeserializedData(data);
        bool ret = hSerializer.Deserialize(ref header);
        if (!ret) {
            return;
        }

        int idc = (int)header.PacketId;
        if (m_notifier.ContainsKey(idc) && m_notifier[idc] != null) {
            int hsize = Marshal.SizeOf(typeof(PacketHeader));
            byte[] pdata = new byte[data.Length - hsize];
            System.Buffer.BlockCopy(data, hsize, pdata, 0, pdata.Length);

            m_notifier[idc](node, header.PacketId, pdata);
        }
    }

    public bool StartGameServer( int playerNum ) 
    {
        return true;
    }

    public void StopGameServer() {
    }

    /// <summary>
    /// Stored as given; -1 means unset.
    /// </summary>
    public void SetServerNode(int node) {
        m_serverNode = node;
    }
    public int GetServerNode() {
        return m_serverNode;
    }

    /// <summary>
    /// gid indexes a four-entry array, so values outside 0..3 throw.
    /// </summary>
    public void SetClientNode(int gid, int node) {
        m_clientNode[gid] = node;
    }
    public int GetClientNode(int gid) {
        return m_clientNode[gid];
    }
    /// <summary>
    /// Returns the first index holding the node, or -1. Unset entries hold -1, so asking for node
    /// -1 returns the first unset index.
    /// </summary>
    public int GetPlayerIdFromNode(int node) {
        for (int i = 0; i < m_clientNode.Length; i++) {
            if (m_clientNode[i] == node) {
                return i;
            }
        }
        return -1;
    }
    public int GetPlayerId() {
        return m_PlayerId;
    }

    /// <summary>
    /// True from a SyncGameStart with IsStart until ClearPlayerId.
    /// </summary>
    public bool IsReady() 
    {
        return m_Ready;
    }

    //--
    public bool IsWaiting()
    {
        return m_GameClient.IsWaiting();
    }

    public bool IsResult()
    {
        return m_GameClient.IsResult();
    }

	public bool IsHost()
	{
		return m_GameClient.IsHost();
	}

	/// <summary>
	/// Maps the game's lobby type to the Steam lobby type. An unlisted type creates no lobby, but
	/// the creation time is still recorded for SetLobbyData(room).
	/// </summary>
	public void CreateLobby( LobbyType lobbyType, int maxMember ) 
	{
		switch( lobbyType )
		{
			case LobbyType.Private:
				m_GameClient.CreateLobby( ELobbyType.k_ELobbyTypePrivate, maxMember);
			break;

			case LobbyType.Invisible:
				m_GameClient.CreateLobby(ELobbyType.k_ELobbyTypeInvisible, maxMember);
			break;

			case LobbyType.FriendsOnly:
				m_GameClient.CreateLobby(ELobbyType.k_ELobbyTypeFriendsOnly, maxMember);
			break;

			case LobbyType.Public:
				m_GameClient.CreateLobby(ELobbyType.k_ELobbyTypePublic, maxMember);
			break;
		}

        // ルーム作成した時間
        time_RoomCreateTime = Time.realtimeSinceStartup;
	}

    public void FindLobby()
    {
		m_GameClient.FindLobby();
    }

    public void JoinLobby(CSteamID steamIDLobby)
    {
		m_GameClient.JoinLobby(steamIDLobby);
    }

    public List<Lobby> GetListLobbies()
    {
		return m_GameClient.GetListLobbies();
    }

    public Lobby GetLobbyData()
    {
        return m_GameClient.GetLobbyData();
    }

    public void SetLobbyData(string key, string value)
    {
		m_GameClient.SetLobbyData(key, value);
    }

    //
    public int Get_Lobby_MemberNum()
    {
        // Uses GetLobbyData() without a null check, so a lobby must exist.
        return GetLobbyData().Get_Lobby_MemberNum();
    }

    //
    public int Get_Lobby_RomVersion()
    {
        return m_GameClient.Get_Lobby_RomVersion();
    }

    /// <summary>
    /// Host-side publish. Grades the time since CreateLobby into room.lan and writes every room
    /// setting as a string lobby key. It then mirrors the settings into the local Lobby, derives
    /// its rule list, draws a new random seed and broadcasts room text.
    /// </summary>
    public void SetLobbyData( Menu_Online_Room room )
    {
        // ルーム回線速度セット＝自分のね
        float lag_time = Time.realtimeSinceStartup - time_RoomCreateTime;
        // Example: a call 0.5 s after CreateLobby gives lag_time 0.5, which fails the 0.2 and 0.4
        // tests and passes 0.6, so room.lan is 3; a lag of 1.5 s or more gives 0.
        if ( lag_time < 0.2f )
        {
            room.lan = 5;
        }
        else if ( lag_time < 0.4f )
        {
            room.lan = 4;
        }
        else if ( lag_time < 0.6f )
        {
            room.lan = 3;
        }
        else if ( lag_time < 1.0f )
        {
            room.lan = 2;
        }
        else if ( lag_time < 1.5f )
        {
            room.lan = 1;
        }
        else
        {
            room.lan = 0;
        }

        // Lobbyデータ更新
        int iNum = 2;
        switch( room.allPlayer )
        {
            case Menu_Online_Room.MaxPlayer.Two:
                iNum = 2;
                break;
            case Menu_Online_Room.MaxPlayer.Three:
                iNum = 3;
                break;
            case Menu_Online_Room.MaxPlayer.Four:
                iNum = 4;
                break;
        }

        string tStr = string.Empty;
        // Enums are published as their int values in decimal text, and KEY_LOCK is "1" or "0".
        m_GameClient.SetLobbyData( "LOBBY_NAME", room.name );
        if ( room.key )
        {
            tStr = "1";
        }
        else
        {
            tStr = "0";
        }
        m_GameClient.SetLobbyData( "KEY_LOCK", tStr );
        m_GameClient.SetLobbyData( "PASSWORD", room.password );
        m_GameClient.SetLobbyData( "NOW_PLAYER", "1" );
        m_GameClient.SetLobbyData( "PLAYER_NUM", iNum.ToString() );
        m_GameClient.SetLobbyData( "VS", ( (int)(room.vs) ).ToString() );
        m_GameClient.SetLobbyData( "STYLE", ( (int)(room.style) ).ToString() );
        m_GameClient.SetLobbyData( "MODE", ( (int)(room.mode) ).ToString() );
        m_GameClient.SetLobbyData( "SKILL", ((int)(room.skill)).ToString() );
        m_GameClient.SetLobbyData("POINT", ((int)(room.point)).ToString());
        m_GameClient.SetLobbyData("LAN_QUALITY", ((int)(room.lanQuality)).ToString());
        m_GameClient.SetLobbyData("LAN", room.lan.ToString() );
        m_GameClient.SetLobbyData("MATCH1", ((int)(room.match1)).ToString());
        m_GameClient.SetLobbyData("MATCH2", ((int)(room.match2)).ToString());
        m_GameClient.SetLobbyData("VERSION", CmnConst.My_OnlineVersion().ToString() );

        Debug.Log( "<color=red>========================================= SetLobbyData </color>" );
        Debug.Log( room.name + " / NUM " + room.allPlayer + " / " + room.vs.ToString() + " / " + room.style.ToString() + " / " + room.mode.ToString() + " / " + room.skill.ToString() + " / " + room.point.ToString() + " / " + room.lanQuality.ToString() + " / " + room.lan.ToString() + " / " + room.match1.ToString() + " / " + room.match2.ToString() );

        // Without a local Lobby object the Steam keys are already written, but the local mirror,
        // rule list, seed and broadcast are skipped.
        Lobby lobby = m_GameClient.GetLobbyData();
        if ( lobby == null ) {
            return;
        }

        lobby.name = room.name;
        lobby.password = room.password;
        lobby.key = room.key;
        lobby.player = 1 ;
        lobby.num_player = iNum;
        lobby.vs = (LOBBYINFO_VS)( room.vs );
        lobby.style = (LOBBYINFO_PlayStyle)( room.style );
        lobby.mode = (LOBBYINFO_PlayMode)( room.mode );
        lobby.skill = (LOBBYINFO_Skill)( room.skill );
        lobby.point = (LOBBYINFO_Point)( room.point );
        lobby.lanQuality = (LOBBYINFO_LanQuality)( room.lanQuality );
        lobby.player = room.player;
        lobby.match_single = (LOBBYINFO_MatchSingle)room.match1;
        lobby.match_royal = (LOBBYINFO_MatchRoyal)room.match2;

        //--
        SeLobby_MatchRule(lobby.Rule, lobby.mode, lobby.match_single, lobby.match_royal);

        
        //--
        lobby.random_seed = UnityEngine.Random.Range(0,65535);
        // Range with int arguments excludes 65535, so the seed is 0..65534. The room text goes out
        // only after the rules and the seed are set on the lobby.
        m_GameClient.Send_RoomTextData_Host();
    }

    //
    private void SeLobby_MatchRule(int[] rule_list, LOBBYINFO_PlayMode mode, LOBBYINFO_MatchSingle match_single, LOBBYINFO_MatchRoyal match_royal)
    {
        // Resets battle config and fills the first 32 rule entries from it, so rule_list needs at
        // least 32 entries. Non-Royal modes read OneNightMatch config for match_single, while
        // Royal reads BattleRoyal config for match_royal; entry 3 is then overwritten.
        GlobalParam.Reset_BattleConfig_Value();

        if ( mode != LOBBYINFO_PlayMode.Royal )
        {
            for ( int i = 0; i < 32; i++ )
            {
                rule_list[i] = GlobalParam.Get_BattleConfig_Value( GlobalParam.BattleMode.OneNightMatch, (MatchType)match_single, (GlobalParam.CFG_VAL)i );
            }

            // 3本先取
            if ( match_single == LOBBYINFO_MatchSingle.Gruesome || match_single == LOBBYINFO_MatchSingle.RuleS1 )
            {
                // Entry 3 becomes 0 for Gruesome or RuleS1, 2 for SWA and 5 for other singles;
                // Royal always gets 5.
                rule_list[ 3 ] = 0;
            }
            else
            {
                if ( match_single == LOBBYINFO_MatchSingle.SWA )
                {
                    rule_list[ 3 ] = 2;
                }
                else
                {
                    rule_list[ 3 ] = 5;
                }
            }
        }
        else
        {
            for ( int i = 0; i < 32; i++ )
            {
                rule_list[i] = GlobalParam.Get_BattleConfig_Value( GlobalParam.BattleMode.BattleRoyal, (MatchType)match_royal, (GlobalParam.CFG_VAL)i );
            }

            rule_list[ 3 ] = 5;
        }
    }

    //
    public void SetLobby_MyParam()
    {
        // Publishes the name, state "1" and the serialized record as this member's data;
        // Init_MatchStart later moves state to "2".
        SetLobbyMemberData("user_name", MySteamName() );
        SetLobbyMemberData("state", "1");
        SetLobbyMemberData("record", MonoSingleton<Network>.instance.Serialize_MatchRecord());
    }

    public bool Get_MatchStart()
    {
        return m_GameClient.Get_MatchStart();
    }

    /// <summary>
    /// Clears the disconnect flags and timeouts before a match and resets the start markers. Only
    /// lobby member 0 has its flg_MatchStart cleared, and the lobby must exist.
    /// </summary>
    public void Get_MatchStart_JustBefor()
    {
        Match_Disconnect = false;
        Match_Disconnect_Myself = false;

        for (int i = 0; i < m_MaxPlayerNum; i++)
        {
            AsynchronousTime[i] = 0f;
            isAsynchronous_Timeout[i] = false;
        }

        m_GameClient.GetLobbyData().LobbyMembers[0].flg_MatchStart = false;
        SetLobbyMemberData("start", "");
    }

    public bool Get_DisSolution()
    {
        return m_GameClient.Get_DisSolution();
    }

    /// <summary>
    /// Only the host initialises match start on the client, but every member writes state "2".
    /// </summary>
    public void Init_MatchStart()
    {
        // Host Only
        if ( Network.instance.IsHost() )
        {
            m_GameClient.Init_MatchStart();
        }

        // All Member
        SetLobbyMemberData("state", "2");
    }

    //
    public CSteamID Get_Lobby_GetSlot_SteamID(int index)
    {
        // index is not range-checked.
        return m_GameClient.SteamID_Slot[index];
    }

    //
    public int Get_Lobby_Number(CSteamID steam_id)
    {
        // Returns the slot whose Steam id matches, or 0 when none does, which cannot be told apart
        // from slot 0.
        for (int i = 0; i < 4; i++)
        {
            if (m_GameClient.SteamID_Slot[i] == steam_id )
            {
                return i;
            }
        }

        return 0;
    }

    public int Get_Lobby_MyNumber()
    {
        // Same search using this user's Steam id; it also returns 0 when nothing matches.
        for (int i = 0; i < 4; i++)
        {
            if (m_GameClient.SteamID_Slot[i] == m_GameClient.m_SteamIDUser )
            {
                return i;
            }
        }

        return 0;
    }

    public void SetLobbyMemberData(string key, string value)
    {
        m_GameClient.SetLobbyMemberData(key, value);
    }

    /// <summary>
    /// Sends the text as UTF-8 bytes over lobby chat.
    /// </summary>
    public void SendChatMsg(string msg)
    {
        byte[] data =
            System.Text.Encoding.UTF8.GetBytes(msg);
        m_GameClient.SendLobbyChatMsg(data, data.Length);
    }

    //---
    public void Send_RoomInfomationData()
    {
        // Only the host broadcasts room text; with no lobby nothing is sent.
        Lobby lobby = m_GameClient.GetLobbyData();
        if ( lobby == null )
        {
            return;
        }

        if ( IsHost() )
        {
            m_GameClient.Send_RoomTextData_Host();
        }
        else
        {
        }
    }

    public ROOM_MANAGER Get_RoomManager()
    {
        return m_GameClient.m_RoomManager;
    }

    //---
    public void Send_RoomChatData( string text )
    {
        m_GameClient.Send_RoomTextData_Chat( text );
    }

    public void Send_RoomTextData_WrestlerData(WrestlerID w_no, int cos_slot )
    {
        // Passes false as the last argument; LobbyJoin_InfomationUpdate passes true for its
        // resends.
        m_GameClient.Send_RoomTextData_WrestlerData( (int)w_no, cos_slot, false );

    }

    public void Send_RoomTextData_NetworkResonse()
    {
        m_GameClient.Send_RoomTextData_NetworkResonse();
    }

    public void Send_RoomTextData_MatchRecord()
    {
        m_GameClient.Send_RoomTextData_MatchRecord(MonoSingleton<Network>.instance.Serialize_MatchRecord());
    }

    public void Send_RoomTextData_WrestlerCombination( int[] list, int[] list_wrestler )
    {
        m_GameClient.Send_RoomTextData_UpdateWrestlerCombination( list, list_wrestler );
    }

    public void Send_RoomTextData_UpdateMatchRules( int[] list  )
    {
        m_GameClient.Send_RoomTextData_UpdateMatchRules( list );
    }

    public void Send_RoomTextData_RequestMatchRules( )
    {
        m_GameClient.Send_RoomTextData_RequestMatchRules( );
    }

    public void Send_RoomTextData_Erase_WrestlerData()
    {
        // Receivers of the erase message compare this slot with their own slot in
        // Get_UpdateRoomInfomation.
        int my = Get_Lobby_MyNumber();
        m_GameClient.Send_RoomTextData_Erase_WrestlerData( my );

    }


    /////////////////////////////////////

    //--
    public void Online_Wrestler_CostumeSlot(int[] list)
    {
        // Writes an eight-entry list in player object layout: combinations 0 and 1 go to indices 0
        // and 1, combinations 2 and 3 go to indices 4 and 5, and -1 goes elsewhere. list must hold
        // at least eight entries.
        list[0] = Wrestler_Combination[0];
        list[1] = Wrestler_Combination[1];
        list[2] = -1;
        list[3] = -1;
        list[4] = Wrestler_Combination[2];
        list[5] = Wrestler_Combination[3];
        list[6] = -1;
        list[7] = -1;
    }
    //-=- ロジック用
    public int Online_Wrestler_CostumeSlot(int index)
    {
        // Looks up the combination for index 0..3 through OnlineEntrySlotTbl; a stored 4 and any
        // index outside 0..3 both give -1.
        int ret = -1;

        if ( index >= 0 && index <= 3 )
        {
            ret = Wrestler_Combination[ (int)OnlineEntrySlotTbl[ index ] ];
            if ( ret == 4 )
            {
                ret = -1;
            }
        }
        return ret;
    }

    //--- シミュレーションはここからスロット番号を取得
    public int Online_Wrestler_PadPort( int index )
    {
        // Same lookup and mapping as Online_Wrestler_CostumeSlot(int).
        int ret = -1;

        if ( index >= 0 && index <= 3 )
        {
            ret = Wrestler_Combination[ (int)OnlineEntrySlotTbl[ index ] ];
            if ( ret == 4 )
            {
                ret = -1;
            }
        }
        return ret;
    }

    //
    public int Get_WrestlerCombination(int index)
    {
        // Has no range check and does not turn 4 into -1, unlike the two lookups above.
        return Wrestler_Combination[(int)OnlineEntrySlotTbl[index]];
    }




    //
    public void Start_UpdateRoomInfomation()
    {
        // Reopens the once-only handling of NETWORK_RESPONSE.
        flg_UpdateRoomInfomation = false;
    }

    //
    public UPDATE_INFOMATION_VALUE UpdateRoomInfomation_Value()
    {
        // Returns the shared object, so callers see later updates made to it.
        return m_UpdateInfomationValue;
    }
    //
    public CHAT_MESSAGE_TYPE Get_UpdateRoomInfomation()
    {
        // Handles only the newest message in m_ChatMessage and removes it, so a caller polls
        // repeatedly to work through a backlog newest first. Binary entries are wrestler data
        // segments and always return NOTHING; the client classifies text entries and this method
        // applies them by type.
        int num = m_GameClient.m_ChatMessage.Count;
        if ( num == 0 )
        {
            return CHAT_MESSAGE_TYPE.NOTHING;
        }

        num--;
        if ( m_GameClient.m_ChatMessage[ num ].bin_data != null )
        {
            // Binary data is kept only if it holds at least eight bytes and the segment header and
            // starts with the three marker bytes tested below; anything else is dropped.
            byte[] binData = m_GameClient.m_ChatMessage[ num ].bin_data;
            //-- 業データだけを認める
            if ( binData.Length >= 8 && binData.Length >= SteamGameClient.WRESTLER_DATA_SEGMENT_HEADER &&
                 binData[ 0 ] == 0x09 && binData[ 1 ] == 0x09 && binData[ 2 ] == 0x00 )
            {
            }
            else
            {
                m_GameClient.m_ChatMessage[ num ].bin_data = null;
                m_GameClient.m_ChatMessage.RemoveAt( num );

                return CHAT_MESSAGE_TYPE.NOTHING;
            }
            //--
            string v;
            //--
            int payload = binData[ 5 ] * 256 + binData[ 4 ] - SteamGameClient.WRESTLER_DATA_SEGMENT_HEADER;
            int slot = binData[ 6 ];
            int segment = binData[ 3 ];
            bool is_host = ( binData[ 7 ] == 0 ? false : true );

            // slot comes from a byte, so only the upper bound needs testing; payload must fit in
            // the bytes after the header.
            if ( slot >= WrestlerData_Binary.Length || payload < 0 ||
                 payload > binData.Length - SteamGameClient.WRESTLER_DATA_SEGMENT_HEADER )
            {
                m_GameClient.m_ChatMessage[ num ].bin_data = null;
                m_GameClient.m_ChatMessage.RemoveAt( num );

                return CHAT_MESSAGE_TYPE.NOTHING;
            }

            // Segment 0 fills data1; any other segment value fills data2.
            if ( binData[ 3 ] == 0 )
            {
                if ( WrestlerData_Binary[ slot ].data1 == null )
                {
                    // The buffer is reused when it is large enough and replaced when it is too
                    // small, so bytes past payload may remain from an earlier message.
                    WrestlerData_Binary[ slot ].data1 = new byte[payload];
                }

                if ( WrestlerData_Binary[ slot ].data1.Length < payload )
                {
                    WrestlerData_Binary[ slot ].data1 = null;
                    WrestlerData_Binary[ slot ].data1 = new byte[payload];
                }
                System.Buffer.BlockCopy( m_GameClient.m_ChatMessage[ num ].bin_data, SteamGameClient.WRESTLER_DATA_SEGMENT_HEADER, WrestlerData_Binary[ slot ].data1, 0, payload );

                v = System.Text.Encoding.UTF8.GetString( WrestlerData_Binary[ slot ].data1 );
                // size grows with every segment received for the slot, repeats included, until the
                // slot is reset.
                WrestlerData_Binary[ slot ].size += payload;

                if ( WrestlerData_Binary[ slot ].flg_data1 == false )
                {
                    WrestlerData_Binary[ slot ].flg_data1 = true;
                }
            }
            else
            {
                if ( WrestlerData_Binary[ slot ].data2 == null )
                {
                    WrestlerData_Binary[ slot ].data2 = new byte[payload];
                }

                if ( WrestlerData_Binary[ slot ].data2.Length < payload )
                {
                    WrestlerData_Binary[ slot ].data2 = null;
                    WrestlerData_Binary[ slot ].data2 = new byte[payload];
                }
                System.Buffer.BlockCopy( m_GameClient.m_ChatMessage[ num ].bin_data, SteamGameClient.WRESTLER_DATA_SEGMENT_HEADER, WrestlerData_Binary[ slot ].data2, 0, payload );

                v = System.Text.Encoding.UTF8.GetString( WrestlerData_Binary[ slot ].data2 );

                // Only the second segment sets data_size, which later limits how much of data2 is
                // used.
                WrestlerData_Binary[ slot ].data_size = payload;
                WrestlerData_Binary[ slot ].size += payload;

                if ( WrestlerData_Binary[ slot ].flg_data2 == false )
                {
                    WrestlerData_Binary[ slot ].flg_data2 = true;
                }
            }

            // Reassembly starts only once both segments have arrived, in either order.
            if ( WrestlerData_Binary[ slot ].flg_data1 && WrestlerData_Binary[ slot ].flg_data2 )
            {
                // Data from a non-host sender is discarded when the slot is already marked ready;
                // data from the host is applied either way.
                if ( is_host == false )
                {
                    // そいつ準備出来たかい
                    if (Online_WrestlerData.Check_OL_GetWrestlerData_Ready(slot) )
                    {
                        // 俺のフラグを壊さないように全Falseにして終わる
                        WrestlerData_Binary[ slot ].flg_data1 = false;			
                        WrestlerData_Binary[ slot ].flg_data2 = false;			
                        WrestlerData_Binary[ slot ].data1 = null;
                        WrestlerData_Binary[ slot ].data2 = null;
                        WrestlerData_Binary[ slot ].size = 0;
                        WrestlerData_Binary[ slot ].data_size = 0;

                        m_GameClient.m_ChatMessage[ num ].bin_data = null;

                        m_GameClient.m_ChatMessage.RemoveAt( num );
                        return CHAT_MESSAGE_TYPE.NOTHING;

                    }
                }

                payload = WrestlerData_Binary[ slot ].data_size;

                // Requires data1 to hold a full first segment, data2 to hold data_size bytes, and
                // size to cover both; otherwise the slot and the message are dropped.
                if ( WrestlerData_Binary[ slot ].data1.Length < SteamGameClient.WRESTLER_DATA_SEGMENT_DATA ||
                     WrestlerData_Binary[ slot ].data2.Length < payload ||
                     WrestlerData_Binary[ slot ].size < SteamGameClient.WRESTLER_DATA_SEGMENT_DATA + payload )
                {
                    WrestlerData_Binary[ slot ].flg_data1 = false;
                    WrestlerData_Binary[ slot ].flg_data2 = false;
                    WrestlerData_Binary[ slot ].data1 = null;
                    WrestlerData_Binary[ slot ].data2 = null;
                    WrestlerData_Binary[ slot ].size = 0;
                    WrestlerData_Binary[ slot ].data_size = 0;

                    m_GameClient.m_ChatMessage[ num ].bin_data = null;

                    m_GameClient.m_ChatMessage.RemoveAt( num );
                    return CHAT_MESSAGE_TYPE.NOTHING;
                }

                // Dataワーク作り直し
                byte[] data = new byte[ WrestlerData_Binary[ slot ].size ];
                // Joins the first WRESTLER_DATA_SEGMENT_DATA bytes of data1 with data_size bytes
                // of data2. Example: with data_size 300 and size equal to the segment length plus
                // 300, the array is filled exactly; a larger size leaves zero bytes at the end.
                System.Buffer.BlockCopy( WrestlerData_Binary[ slot ].data1, 0, data, 0, SteamGameClient.WRESTLER_DATA_SEGMENT_DATA );
                System.Buffer.BlockCopy( WrestlerData_Binary[ slot ].data2, 0, data, SteamGameClient.WRESTLER_DATA_SEGMENT_DATA,
                                            payload );

                v = System.Text.Encoding.UTF8.GetString( data );

                // The joined bytes are decoded as UTF-8 JSON and applied to the slot, and then the
                // slot's costume data is checked.
                Send_WrestlerData send_data = JsonUtility.FromJson<Send_WrestlerData>( v );
                Online_WrestlerData.OL_Update_WrestlerData( slot, send_data.editwresler_data );
                Online_WrestlerData.OL_Check_WrestlerCostumeData( slot );

                // Clears the slot so the next transfer starts empty.
                WrestlerData_Binary[ slot ].flg_data1 = false;			
                WrestlerData_Binary[ slot ].flg_data2 = false;			
                WrestlerData_Binary[ slot ].data1 = null;
                WrestlerData_Binary[ slot ].data2 = null;
                WrestlerData_Binary[ slot ].size = 0;
                WrestlerData_Binary[ slot ].data_size = 0;
            }

            // The binary message is consumed, and NOTHING is returned whether or not reassembly
            // completed.
            m_GameClient.m_ChatMessage[ num ].bin_data = null;

            m_GameClient.m_ChatMessage.RemoveAt(num);
            return CHAT_MESSAGE_TYPE.NOTHING;
        }

        // A text message the client cannot classify empties the whole queue, not just the newest
        // entry.
        CHAT_MESSAGE_TYPE type = m_GameClient.Check_RoomTextData_Type();
        if (type == CHAT_MESSAGE_TYPE.NOTHING)
        {
            m_GameClient.m_ChatMessage.Clear();
            return type;
        }

        string value = string.Empty;
        switch (type)
        {
            case CHAT_MESSAGE_TYPE.CHAT_TEXT:
                {
                    // Records the chat name and text and the sender's slot; a sender id found in
                    // no slot gives 0.
                    Send_ChatData json = JsonUtility.FromJson<Send_ChatData>(m_GameClient.m_ChatMessage[num].message);
                    ChatData.user_name = json.user_name;
                    ChatData.message = json.message;

                    Lobby lobby = GetLobbyData();
                    ChatData.lobby_no = Get_Lobby_Number(m_GameClient.m_ChatMessage[num].steam_id);

                    value = string.Empty;
                    value += ("CHAT_TEXT : ");
                    value += (ChatData.message);
                    value = string.Empty;
                }
                break;
            case CHAT_MESSAGE_TYPE.INFOMATION:
                {
                    // Overwrites the local lobby with the host's room settings, per-member line
                    // quality and wrestler choices, the 32 rules, the seed, the speed and
                    // Wrestler_Combination. A local lobby must exist.
                    Send_RoomInfomation json = JsonUtility.FromJson<Send_RoomInfomation>(m_GameClient.m_ChatMessage[num].message);
                    
                    Lobby lobby = GetLobbyData();
                    lobby.name = json.RoomName;
                    lobby.password = json.Password;
                    lobby.player = json.Player;

                    for (int i = 0; i < 4; i++)
                    {

                        // Members at or beyond the host's player count, and empty member entries,
                        // are left unchanged.
                        if (i >= lobby.player)
                        {
                            continue;
                        }
                        if (lobby.LobbyMembers[i] == null)
                        {
                            continue;
                        }

                        lobby.LobbyMembers[i].Lan_Quality = json.Lan[i];
                        lobby.LobbyMembers[i].Wrestler_No = json.Wrestler_No[i];
                        lobby.LobbyMembers[i].Wrestler_Slot = json.Wrestler_Slot[i];

                    }
                    lobby.key = json.LockRoom;
                    lobby.num_player = json.num_player;
                    lobby.vs = (LOBBYINFO_VS)json.VS;
                    lobby.style = (LOBBYINFO_PlayStyle)json.PlayStyle;
                    lobby.mode = (LOBBYINFO_PlayMode)json.Mode;
                    lobby.skill = (LOBBYINFO_Skill)json.Skill;
                    lobby.point = (LOBBYINFO_Point)json.EditPoint;
                    lobby.lanQuality = (LOBBYINFO_LanQuality)json.Connection;
                    
                    lobby.match_single = (LOBBYINFO_MatchSingle)json.MatchSingle;
                    lobby.match_royal = (LOBBYINFO_MatchRoyal)json.MatchRoyal;

                    for ( int i = 0; i < 32; i++ )
                    {
                        lobby.Rule[i] = json.Rule[i];
                    }
                    lobby.random_seed = json.RandomSeed;
                    lobby.match_speed = json.MatchSpeed;

                    for ( int i = 0; i < 4; i++ )
                    {
                        Wrestler_Combination[ i ] = json.Wrestler_Combination[ i ];
                    }
                }
                break;
            case CHAT_MESSAGE_TYPE.WRESTLER_DATA:
                {
                    Send_WrestlerData json = JsonUtility.FromJson<Send_WrestlerData>(m_GameClient.m_ChatMessage[num].message);

                    // Unless the message is forced, data for a slot already marked ready is
                    // ignored.
                    if ( json.flg_force_update == false )
                    {
                        // もう準備出来たなら終わり
                        if ( Online_WrestlerData.Check_OL_GetWrestlerData_Ready( json.slot_no ) )
                        {
                            break;
                        }
                    }

                    Online_WrestlerData.OL_Update_WrestlerData( json.slot_no, json.editwresler_data );
                }
                break;
            case CHAT_MESSAGE_TYPE.WRESTLER_DATA_F:
                {
                }
                break;
            case CHAT_MESSAGE_TYPE.WRESTLER_DATA_B:
                {
                }
                break;
            case CHAT_MESSAGE_TYPE.WRESTLER_COSTUME:
                {
                    Send_Wrestler_CostumeData json = JsonUtility.FromJson<Send_Wrestler_CostumeData>(m_GameClient.m_ChatMessage[num].message);
                    
                    // Same readiness rule as WRESTLER_DATA.
                    if ( json.flg_force_update == false )
                    {
                        // もう準備出来たなら終わり
                        if ( Online_WrestlerData.Check_OL_GetWrestlerData_Ready( json.slot_no ) )
                        {
                            break;
                        }
                    }

                    Online_WrestlerData.OL_Update_WrestlerCostumeData( json.slot_no, json.scl, json.costume_data );
                }
                break;
            case CHAT_MESSAGE_TYPE.NETWORK_RESPONSE:
                {
                    // 回線状況
                    if (!flg_UpdateRoomInfomation)
                    {
                        flg_UpdateRoomInfomation = true;
                        Send_NetWorkRespose json = JsonUtility.FromJson<Send_NetWorkRespose>(m_GameClient.m_ChatMessage[num].message);

                        // ローカル状況セット
                        if ( json.slot_no == Get_Lobby_MyNumber() )
                        {
                            // The span is measured against this process's realtimeSinceStartup,
                            // and is computed only when the message carries this member's own
                            // slot.
                            int lan_no = Calc_NetworkResponse(json.start_time);
                            m_GameClient.Local_LanQuality = lan_no;
                        }

                        // ホストのみ各人の回線状況更新処理行う
                        if (IsHost())
                        {
                            // パケットからカーゾルナンバー
                            int cr_no = json.slot_no;

                            // パケットからLanQuality
                            Lobby lobby = GetLobbyData();
                            // The host stores the reported quality for that slot and rebroadcasts
                            // room text; slot_no is used as an index without a range check.
                            if (lobby.LobbyMembers[cr_no] != null)
                            {
                                lobby.LobbyMembers[cr_no].Lan_Quality = json.lan_quality;
                            }

                            //--
                            m_GameClient.Send_RoomTextData_Host();
                        }
                    }
                }
                break;
            case CHAT_MESSAGE_TYPE.MATCH_RECORD:
                {
                    // Applies the member's record string to that slot, after which the host
                    // rebroadcasts room text.
                    Send_MatchRecord json = JsonUtility.FromJson<Send_MatchRecord>(m_GameClient.m_ChatMessage[num].message);

                    int slot_no = json.slot_no;
                    Lobby lobby = GetLobbyData();
                    if (lobby.LobbyMembers[slot_no] != null)
                    {
                        lobby.LobbyMembers[slot_no].Deserializer_MatchRecord(json.record);
                    }

                    if ( IsHost() )
                    {
                        m_GameClient.Send_RoomTextData_Host();
                    }
                }
                break;

            case CHAT_MESSAGE_TYPE.UPDATE_WRESTLER_COMB:
                {
                    // Replaces all four entries of Wrestler_Combination.
                    Send_UpdateWrestlerCombination json = JsonUtility.FromJson<Send_UpdateWrestlerCombination>(m_GameClient.m_ChatMessage[num].message);

                    for ( int i = 0; i < 4; i++ )
                    {
                        Wrestler_Combination[ i ] = json.slot[ i ];
                    }
                }
                break;

            case CHAT_MESSAGE_TYPE.ERASE_WRESTLER_DATA:
                {
                    // i_value becomes -1 when the erased slot is this member's own and the slot
                    // number otherwise, for callers of UpdateRoomInfomation_Value.
                    Send_Erase_WrestlerSlotData json = JsonUtility.FromJson<Send_Erase_WrestlerSlotData>(m_GameClient.m_ChatMessage[num].message);

                    // 自分のでないなら抜けたやつを脱出させる
                    if ( json.slot_no == Get_Lobby_MyNumber() )
                    {
                        m_UpdateInfomationValue.i_value = -1;
                    }
                    else
                    {
                        m_UpdateInfomationValue.i_value = json.slot_no;
                        break;
                    }
                }
                break;

            case CHAT_MESSAGE_TYPE.UPDATE_RULES:
                {
                    // The rules go into m_UpdateInfomationValue.rule_list, not lobby.Rule, and the
                    // message must carry at least 32 of them.
                    Send_MatchRules json = JsonUtility.FromJson<Send_MatchRules>(m_GameClient.m_ChatMessage[num].message);

                    for ( int i = 0; i < 32; i++ )
                    {
                        m_UpdateInfomationValue.rule_list[ i ] = json.rules[ i ];
                    }
                }
                break;

            case CHAT_MESSAGE_TYPE.RequestRuleSettings:
                {
                    // Only the host answers, and only while the rule panel exists, by sending its
                    // current rule list to everyone.
                    if ( IsHost() )
                    {
                        // ホストに強制上書き要求
                        if ( Menu_OnlineRoom_RulePanel.inst != null )
                        {
                            Send_RoomTextData_UpdateMatchRules( Menu_OnlineRoom_RulePanel.inst.Get_RuleList() );
                        }
                    }
                }
                break;

            case CHAT_MESSAGE_TYPE.MATCH_READY:
                {
                }
                break;
        }

        // The handled text message is removed and its type returned so the caller can react to it.
        m_GameClient.m_ChatMessage.RemoveAt(num);
        return type;
    }

    //
    private int Calc_NetworkResponse(float value)
    {
        // Grades the time since start_time: under 0.35 s gives 5, the limits 0.4, 0.45, 0.5 and
        // 0.55 s give 4 down to 1, and 0.55 s or more gives 0. Example: a span of 0.42 s fails
        // 0.35 and 0.4 and passes 0.45, so the level is 3.
        float span = Time.realtimeSinceStartup - value;
        int lv = 0;

        if ( span < 0.35f )
        {
            lv = 5;
        }
        else if ( span < 0.4f )
        {
            lv = 4;
        }
        else if ( span < 0.45f )
        {
            lv = 3;
        }
        else if ( span < 0.5f )
        {
            lv = 2;
        }
        else if ( span < 0.55f )
        {
            lv = 1;
        }
        else
        {
            lv = 0;
        }

        return lv;
    }

    /// <summary>
    /// 部屋情報変更のメッセージが来てるかを取得して一度待機メッセージを返す
    /// </summary>
    /// <returns></returns>
    public bool Get_UpdateRoomInfomationMessage()
    {
        // Reports a pending room update once and clears the client's flag, so the next call
        // returns false until the client sets the flag again.
        if ( m_GameClient.m_flg_UpdateRoomMessage == false )
        {
            return false;
        }

        // リザルト冷却用ウェイト
        m_GameClient.m_flg_UpdateRoomMessage = false;

        return true;
    }

    //
    public void LobbyJoin_InfomationUpdate(CSteamID steam_id)
    {
        // Only the host resends; each slot whose data is ready is sent again with true as the last
        // argument.
        if ( IsHost() == false )
        {
            return;
        }

        for ( int i=0;i<4;i++ )
        {
            if ( Online_WrestlerData.Check_OL_GetWrestlerData_Ready(i) == true )
            {
                // 強制送信
                m_GameClient.Send_RoomTextData_WrestlerData( i, 0, true );
            }


        }
    }

    //
    public void Clear_OL_WrestlerData( int slot_no )
    {
        Online_WrestlerData.Clear_OL_GetWrestlerData( slot_no );
    }
    

	public void GetChatMsg(int playerId, string msg) {
	}

	public void CreateGameServer() {
		m_GameClient.CreateGameServer();
	}

	public void ConnectGameServer() {
		m_GameClient.ConnectGameServer();
	}

	public bool Connect_P2PSession() {
		return m_GameClient.Connect_P2PSession();
	}

    /// <summary>
    /// True only when Steam is online, the lobby member count equals m_MaxPlayerNum, no player has
    /// timed out and the client reports no DisSolution.
    /// </summary>
    public bool Is_Result_Disconnect()
    {
        bool ret = true;
        if (!Network_OnlineCheck())
        {
            return false;
        }

        // Reads the lobby member count, so a lobby must exist here.
        if ( m_MaxPlayerNum != Get_Lobby_MemberNum() )
        {
            return false;
        }

        for ( int i = 0; i < m_MaxPlayerNum; i++ )
        {
            if ( isAsynchronous_Timeout[ i ] )
            {
                ret = false;
            }
        }

        if ( Get_DisSolution() )
        {
            ret = false;
        }

        return ret;
    }

    // 全プレイヤー同期
    public bool IsSyncInputData()
    {
        // When Steam is offline or the device has no network, every player is marked timed out and
        // each other player's object is handed to AI. A notice is shown, both disconnect flags are
        // set and false is returned.
        if (!Network_OnlineCheck() || Application.internetReachability == NetworkReachability.NotReachable)
        {
            for (int i = 0; i < m_MaxPlayerNum; i++)
            {
                int j = i;
                AsynchronousTime[j] = 10.0f;
                isAsynchronous_Timeout[j] = true;

                Player pl = PlayerMan.GetInst().GetPlObj(KeyBufferIdxToPlIdx[j] );
                if (!pl)
                {
                    continue;
                }
                // This machine's own player keeps its controller.
                if (i == m_PlayerId)
                {
                    continue;
                }

                pl.SetPlayerController(PlayerControllerKind.AI);
            }
            // The notice text follows the saved language setting.
            if (SaveData.inst.optionSettings.language == Language.JP)
            {
                DispNotification.inst.Show("告知　：　通信が切れました。", NOTIFICATION_DISP_TIME);
            }
            else
            {
                DispNotification.inst.Show("Notification : Connection lost.", NOTIFICATION_DISP_TIME);
            }
            Match_Disconnect_Myself = true;
            Match_Disconnect = true;
            return false;
        }

        // Buffers not yet built by SyncGameStart count as a disconnect.
        if (m_InputBuffer == null)
        {
            Match_Disconnect = true;
            return false;
	    }

		// Synced means every remote player still being waited on has at least one buffered frame.
		// An empty buffer adds deltaTime to that player's timer; at 60 frames per second that is
		// about 600 empty frames before the 10 second limit hands the player to AI.
		bool isSync = true;
		for (int i = 0; i < m_MaxPlayerNum; i++) {
            int j = i;
			if (i == m_PlayerId) {
				continue;
			}

            // 時間切れは飛ばして良い
            if (isAsynchronous_Timeout[j] == true )
            {
                continue;
            }

			if ( m_InputBuffer[i].Count == 0) {
				isSync = false;

                // 最大10秒時間取って、値が来なかったらAIにする
                AsynchronousTime[ j ] += UnityEngine.Time.deltaTime;
                if ( AsynchronousTime[ j ] > 10.0f )
                {
                    isAsynchronous_Timeout[ j ] = true;
                    Player pl = PlayerMan.GetInst().GetPlObj(KeyBufferIdxToPlIdx[j] );
                    // If the player object is missing, the player is marked timed out but no
                    // notice is shown and Match_Disconnect is not set.
                    if (!pl)
                    {
                        continue;
                    }
                    pl.SetPlayerController(PlayerControllerKind.AI);

                    if (SaveData.inst.optionSettings.language == Language.JP)
                    {
                        DispNotification.inst.Show("告知　 :　[" + UserName_List[i] + " ] との通信が切れました。操作をＣＯＭに切り替えます。", NOTIFICATION_DISP_TIME);
                    }
                    else
                    {
                        DispNotification.inst.Show("Notification : [ " + UserName_List[i] + " ] lost connection.Switching to CPU. ", NOTIFICATION_DISP_TIME);
                    }
                    Match_Disconnect = true;

                }
			} else {
                // Any buffered frame resets that player's timer.
                AsynchronousTime[ j ] = 00.0f;
			}

		}
        // All timers are zeroed only when every player is in sync and no disconnect has been
        // flagged.
        if ( Match_Disconnect == false )
        {
            if ( isSync == true )
            {
                for ( int i = 0; i < m_MaxPlayerNum; i++ )
                {
                    AsynchronousTime[ i ] = 0f;
                }
            }
        }
		return isSync;
	}

	/// <summary>
	/// Returns the front frame without removing it, or a default PadData when the buffer is empty;
	/// Clear_KeyBuffer removes the front afterwards. The input buffers must exist.
	/// </summary>
	public PadData GetInputData(int playerId) {

		// keyBufがあるかないか
        int i = playerId;
		if (m_InputBuffer[i].Count == 0) {
			return new PadData();
		}

		PadData a = m_InputBuffer[i][0];

		return a;
	}

	
	// マッチリスタート用 KeyData クリアするのは各プレイヤーのみ
	public void Clear_InputData() {

	    // Restarts frame numbering, empties every buffer and drops all packet handlers, then
	    // announces readiness; the buffers must already exist.
	    m_SendFrame = 0;
        for (int i = 0; i < m_MaxPlayerNum; i++) {
            m_RecvFrames[i] = 0;
		    m_InputBuffer[i].Clear();
	    }

	    ClearReceiveNotification();

	    Send_MatchReady();
	}

	public void Clear_StartData() {
		// サーバーがReadyを送ったタイミングでremote側で動かさないようにするため
		SyncGameStartPacket packet = new SyncGameStartPacket( new SyncGameStart() { PlayerId = m_PlayerId, IsReady = false } );
        // Sends SyncGameStart with IsReady false under this machine's player id, reliably.
        this.Send<SyncGameStart>( ePacketId.SyncGameStart, packet );
	}

    /// <summary>
    /// Clears the disconnect flags, the player id and the timeouts. The host also unlocks the room,
    /// clears its start marker and DisSolution, and rebroadcasts room text.
    /// </summary>
    public void Clear_MatchState()
    {
        Match_Disconnect = false;
        Match_Disconnect_Myself = false;
        ClearPlayerId();

        for ( int i = 0; i < m_MaxPlayerNum; i++ ) 
        {
            AsynchronousTime[ i ] = 0f;
            isAsynchronous_Timeout[ i ] = false;
        }

        //--
        if ( Network.instance.IsHost() )
        {
            m_GameClient.SetLobbyData( "LOCK_ROOM", "" );
            m_GameClient.SetLobbyMemberData( "start", "" );
            m_GameClient.GetLobbyData().m_DisSolution = false;
            m_GameClient.Send_RoomTextData_Host();
        }
    }

	public void Reset_MatchAfter() {
        // Saves the id before ClearPlayerId resets it; the disconnect flags and timeouts are left
        // as they are.
        preservedPlayerId = m_PlayerId;
		ClearPlayerId();

		if (IsHost()) {
            m_GameClient.SetLobbyData( "LOCK_ROOM", "" );
            m_GameClient.SetLobbyMemberData( "start", "" );
            m_GameClient.GetLobbyData().m_DisSolution = false;
            m_GameClient.Send_RoomTextData_Host();
		}
	}

    public bool Check_ConnectionState()
    {
        // Gives the same result as Is_Result_Disconnect.
        return Is_Result_Disconnect();
    }
    public void Reset_ConnectionState()
    {
        // Leaves the game server first; Clear_MatchState then destroys it through ClearPlayerId.
        m_GameClient.DisconnectFromGameServer();
        Clear_MatchState();
    }

    public void LogoffServer()
    {
    }

	public void Send_MatchReady () {
		// 自分の準備が終わったことを全体に知らせる
		int playerId = m_PlayerId;
		// SyncGameStart is not SyncGameInput, so this packet goes reliably.
		SyncGameStartPacket packet = new SyncGameStartPacket(
			new SyncGameStart() { PlayerId = playerId, IsReady = true }
		);
		this.Send<SyncGameStart>(ePacketId.SyncGameStart, packet);

        if ( Network.instance.Get_DisSolution() )
        {
        }
    }

	/// <summary>
	/// Packs the grapple input with this machine's player id; enums travel as ints and the packet
	/// goes reliably.
	/// </summary>
	public void SendGrappleInputInfo(int plIdx, GrappleInput gi) {
        SyncGame_GrappleInput payload = new SyncGame_GrappleInput();
        payload.playerId = m_PlayerId;
        payload.PlIdx = plIdx;
        payload.opponentPlIdx = gi.opponentPlIdx;
        payload.opponentPlIdx_3P = gi.opponentPlIdx_3P;
        payload.opponentPlIdx_4P = gi.opponentPlIdx_4P;
        payload.time = gi.time;
        payload.padPush = (int)gi.padPush;
        payload.padOn = (int)gi.padOn;
        this.Send<SyncGame_GrappleInput>(ePacketId.SyncGame_GrappleInput, new SyncGame_GrappleInputPacket(payload));
	}

    // 同期入力取得
	public GrappleInput GetGrappleInput(int pl_idx) {

        // 返却値はGrappleInput
        SyncGame_GrappleInput entity = m_GameClient.GetGrappleInput(pl_idx);

        // Copies the client's stored input for pl_idx and casts the pad values back to enums.
        // Opponent indices of 8 or more become -1, so 8 gives -1 while 5 is kept.
        GrappleInput ret = new GrappleInput();
        ret.opponentPlIdx = entity.opponentPlIdx;
        ret.opponentPlIdx_3P = entity.opponentPlIdx_3P;
        ret.opponentPlIdx_4P = entity.opponentPlIdx_4P;
        ret.time = entity.time;
        ret.padPush = (PadBtnEnum)entity.padPush;
        ret.padOn = (PadBtnEnum)entity.padOn;

        // 相手プレイヤーが8=>-1 
        if (ret.opponentPlIdx >= 8)
        {
            ret.opponentPlIdx = -1;
        }
        if (ret.opponentPlIdx_3P >= 8)
        {
            ret.opponentPlIdx_3P = -1;
        }
        if (ret.opponentPlIdx_4P >= 8)
        {
            ret.opponentPlIdx_4P = -1;
        }

        return ret;
	}

	/// <summary>
	/// Sends only from the host, only after the match is ready and only in com delay mode.
	/// </summary>
	public void SendGrappleResult( GrappleResultWork[] gr_result ) {

        if (!IsHost())
        {
            return;
        }

        // 準備中はNG
        if (!IsReady())
        {
            return;
        }

        // コム同期モード非対応
        MatchSetting setting = GlobalWork.GetInst().MatchSetting;
        if (setting.isComDelayMode == false)
        {
            return;
        }

	    // 最終的にセットする送信用値として扱う
        SyncGame_GrappleResult payload;
        // The local index table picks gr_result entries 0, 4, 1 and 5 for the four packet fields,
        // which matches where Receive stores them. The table's entries 4..7 are never read, and
        // gr_result needs at least six entries.
        payload = new SyncGame_GrappleResult();

        // ロジックとの橋渡しはここで変換
        int[] ll = new int[ 8 ] { 0, 4, 1, 5, 2, 3, 6, 7 };

        // GrappleResultWork 送信データ
        payload.result0 = (int)gr_result[ ll[ 0 ] ].result;
        payload.padPush0 = (int)gr_result[ ll[ 0 ] ].padPush;
        payload.padOn0 = (int)gr_result[ ll[ 0 ] ].padOn;

        payload.result1 = (int)gr_result[ ll[ 1 ] ].result;
        payload.padPush1 = (int)gr_result[ ll[ 1 ] ].padPush;
        payload.padOn1 = (int)gr_result[ ll[ 1 ] ].padOn;

        payload.result2 = (int)gr_result[ ll[ 2 ] ].result;
        payload.padPush2 = (int)gr_result[ ll[ 2 ] ].padPush;
        payload.padOn2 = (int)gr_result[ ll[ 2 ] ].padOn;

        payload.result3 = (int)gr_result[ ll[ 3 ] ].result;
        payload.padPush3 = (int)gr_result[ ll[ 3 ] ].padPush;
        payload.padOn3 = (int)gr_result[ ll[ 3 ] ].padOn;

        // Sent through the client's host-to-client path rather than through Send.
        SyncGame_GrappleResultPacket data = new SyncGame_GrappleResultPacket( payload );
        
        // クライアントのホストのみ
        m_GameClient.SendGrappleResultToClient( data );
		
	}

    // 同期入力取得
    public GrappleResultWork GetGrappleResult(int pl_idx)
    {
        // pl_idx must be 0..7; the entries change whenever a grapple result packet is received.
        return grappleResultWork[ pl_idx ];
    }

	/// <summary>
	/// Same as IsSyncInputData, including its timer updates and AI switches.
	/// </summary>
	public bool Is_Ready_KeyData() 
    {
		// 全員 0以上?
		if ( IsSyncInputData() ) 
        {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Each call appends one local frame, unless 16 are already waiting, and then sends the whole
	/// buffer unreliably. While the buffer is full nothing is appended and only every 16th call
	/// sends: calls 1 to 15 return early, and the 16th resets the count and resends.
	/// </summary>
	public void Send_PadData() {
		if (!m_Ready) {
			return;
		}

		int bufMax = 16;	// 16frame 後のデータを送り、実際に動作が適用されるのは16フレーム後

		int playerId = m_PlayerId;
		// The local buffer only shrinks in Clear_KeyBuffer, which acts only when everyone is in
		// sync, so a stalled remote lets this buffer fill to 16 and throttles sending.
		if (m_InputBuffer[playerId].Count >= bufMax*1) {
			m_NoSyncCount++;
			if (m_NoSyncCount < bufMax) {
				return;
            }
			m_NoSyncCount = 0;
		} else {
			// worldに追加する
			PadData pd;
			pd = new PadData();
			// Pre-incrementing gives frames 1, 2, 3 and so on, matching receivers whose counters
			// start at 0 and expect one more.
			pd.Frame = ++m_SendFrame;
			// Local input is read from pad 0.
			pd.PadOn = (int)GamePadMan.padOn[0];
			pd.PadPush = (int)GamePadMan.padPush[0];
			m_InputBuffer[playerId].Add(pd);
		}

        // After a self-disconnect, frames are still buffered but no longer sent.
        if ( Match_Disconnect_Myself == true )
        {
            return;
        }

		SyncGameInput data;
		data = new SyncGameInput();
		data.PlayerId = playerId;
		// Every unconsumed frame goes out each time, so receivers recover frames that were lost
		// with an earlier packet.
		data.DCount = m_InputBuffer[playerId].Count;
		data.PadDatas = new PadData[data.DCount];
		for (int i = 0; i < data.DCount; i++) {
			data.PadDatas[i] = m_InputBuffer[playerId][i];
		}

		// クライアント送信
		SyncGameInputPacket packet = new SyncGameInputPacket(data);
		this.Send<SyncGameInput>(ePacketId.SyncGameInput, packet);

	}

	// 実績ロジックバグ回避のためKeyBufferクリアする
	public void Clear_KeyBuffer() {

		// Does nothing while any remote player is still awaited. Otherwise it empties the 1P and
		// 2P lists and drops the front frame of every buffer, including this player's.
		if (!IsSyncInputData()) {
			return;
		}

		// 古いデータをバッファの内容を消す
		m_InputData_1P.Clear();
		m_InputData_2P.Clear();

        // 最新の情報送るので2フレーム以上前のちょっと古いデータはオミットして良い
        // (送信フレーム数が16に達するなどしていない限りは)
        for (int i = 0; i < m_MaxPlayerNum; i++) {
            if (m_InputBuffer[i].Count != 0) {
                m_InputBuffer[i].RemoveAt(0);
            }
        }
	}


    //-----

    public void Start_LanQuality( float chk_time=3.0f )
    {
        // Sets the interval and restarts sampling. The three samples start at 1, so
        // Check_LanQuality reports the top level until replies arrive.
        Ping_Check_Interval = chk_time;
        flg_Ping_Start = true;
        flg_Ping_Timeout = false;
        for (int i = 0; i < 3; i++)
        {
            Ping_ResponseTime[ i ] = 1f;
        }
        Ping_ResponseTimeIndex = 0;
    }

    /// <summary>
    /// Averages the three samples: under 10 gives 4, under 20 gives 3, under 40 gives 2, under 60
    /// gives 1, and anything else 0. Example: samples 12, 18 and 24 average 18, which passes 60, 40
    /// and 20 but not 10, so the result is 3; after a timeout the 9999 samples give 0.
    /// </summary>
    public int Check_LanQuality()
    {
        int lan = 0;
        float avg = Ping_ResponseTime[0] + Ping_ResponseTime[1] + Ping_ResponseTime[2];
        avg /= 3;
        
        // LAN優良
        if ( avg < 60f )
        {
            lan = 1;
        }

        // LAN快適
        if ( avg < 40f )
        {
            lan = 2;
        }

        // LAN快速
        if ( avg < 20f )
        {
            lan = 3;
        }

        // LAN神速
        if ( avg < 10f )
        {
            lan = 4;
        }

        return lan;
    }

    public void Stop_LanQuality()
    {
        // Zeroed samples average 0, so Check_LanQuality returns 4 after this.
        flg_Ping_Start = false;
        flg_Ping_Timeout = false;
        for (int i = 0; i < 3; i++)
        {
            Ping_ResponseTime[ i ] = 0;
        }
    }

    /// <summary>
    /// While idle, counts up to Ping_Check_Interval and then starts a ping. While a ping is active,
    /// a finished ping stores Ping.time in the ring and returns to idle; a ping not done within 10
    /// seconds sets all samples to 9999 and stops the loop until Start_LanQuality.
    /// </summary>
    private void Update_Ping()
    {
        if (flg_Ping_Start == false)
        {
            return;
        }

        // タイムアウトしたら止める
        if ( flg_Ping_Timeout == true )
        {
            return;
        }

        if ( flg_Ping_Active == true )
        {
            if (m_Ping.isDone == true )
            {
                    
                    // Ｐｉｎｇデータ取得
                Ping_ResponseTime[ Ping_ResponseTimeIndex ] = m_Ping.time;
                // The index wraps 0, 1, 2, so the oldest of the three samples is overwritten.
                Ping_ResponseTimeIndex++;
                if (Ping_ResponseTimeIndex >= 3)
                {
                    Ping_ResponseTimeIndex = 0;
                }

                flg_Ping_Active = false;
                Ping_CheckTime = 0;
                m_Ping = null;
            }
            else
            {
                // タイムアウトカウント
                Ping_CheckTimeOut += Time.deltaTime;
                if (Ping_CheckTimeOut > 10f)
                {
                    // Ｐｉｎｇデータ取得
                    for (int i = 0; i < 3; i++)
                    {
                        Ping_ResponseTime[ i ] = 9999f;
                    }

                    flg_Ping_Active = false;
                    Ping_CheckTime = 0;
                    m_Ping = null;
                    flg_Ping_Timeout = true;
                }
                
            }
        }
        else
        {
            // 指定感覚でＰｉｎｇ飛ばす
            Ping_CheckTime += Time.deltaTime;
            if (Ping_CheckTime >= Ping_Check_Interval)
            {
                Ping_CheckTime = 0;
                // Each ping goes to Ping_Address.
                m_Ping = new Ping( Ping_Address );
                flg_Ping_Active = true;
                Ping_CheckTimeOut = 0;

            }
        }

    }

    //
    public string Serialize_MatchRecord()
    {
        // Writes eight values separated by commas in a fixed order: prowrestling manual,
        // prowrestling logic, shoot manual 0..2, then shoot logic 0..2.
        SaveData load_data = SaveData.GetInst();
        return load_data.online_RecordData.Style_Prowrestling_Manual.ToString() + ","
             + load_data.online_RecordData.Style_Prowrestling_Logic.ToString() + ","

             + load_data.online_RecordData.Style_Shoot_Manual[0].ToString() + ","
             + load_data.online_RecordData.Style_Shoot_Manual[1].ToString() + ","
             + load_data.online_RecordData.Style_Shoot_Manual[2].ToString() + ","

             + load_data.online_RecordData.Style_Shoot_Logic[0].ToString() + ","
             + load_data.online_RecordData.Style_Shoot_Logic[1].ToString() + ","
             + load_data.online_RecordData.Style_Shoot_Logic[2].ToString();
    }

    //
    private const int MAX_VALUE = 999999;
    /// <summary>
    /// Prowrestling style keeps the best value, capped at 100; shoot style counts one result per
    /// call, capped at MAX_VALUE. Prowrestling saves to disk only when the best value rises, while
    /// shoot style saves on every call.
    /// </summary>
    public void Save_MatchRecord(int value)
    {
        SaveData load_data = SaveData.GetInst();
        bool flg_save = false;

        if ( (int)GlobalParam.Lobby_PlayStyle == 0 )
        {
            // プロレス
            if ( (int)GlobalParam.Lobby_Vs == 0 )
            {
                // タッグ
                if ( load_data.online_RecordData.Style_Prowrestling_Logic < value )
                {
                    // Example: a stored 40 and a value of 120 store 120 and mark the data for
                    // saving; the cap then lowers it to 100.
                    load_data.online_RecordData.Style_Prowrestling_Logic = value;
                    flg_save = true;
                }

                if ( load_data.online_RecordData.Style_Prowrestling_Logic >= 100 )
                {
                    load_data.online_RecordData.Style_Prowrestling_Logic = 100;
                }
            }
            else
            {
                // シングル
                if ( load_data.online_RecordData.Style_Prowrestling_Manual < value )
                {
                    load_data.online_RecordData.Style_Prowrestling_Manual = value;
                    flg_save = true;
                }

                if ( load_data.online_RecordData.Style_Prowrestling_Manual >= 100 )
                {
                    load_data.online_RecordData.Style_Prowrestling_Manual = 100;

                }
            }
        }
        else
        {
            //シューティング
            flg_save = true;

            // タッグ
            if ( (int)GlobalParam.Lobby_Vs == 0 )
            {
                // A value of 0 counts in entry 2, 1 counts in entry 0 and 2 counts in entry 1;
                // other values count nothing, but the save still happens.
                switch( value )
                {
                    case 0: load_data.online_RecordData.Style_Shoot_Logic[2]++;  break;
                    case 1: load_data.online_RecordData.Style_Shoot_Logic[0]++;  break;
                    case 2: load_data.online_RecordData.Style_Shoot_Logic[1]++;  break;
                }

                if ( load_data.online_RecordData.Style_Shoot_Logic[0] >= MAX_VALUE )
                {
                    load_data.online_RecordData.Style_Shoot_Logic[0] = MAX_VALUE;
                }

                if ( load_data.online_RecordData.Style_Shoot_Logic[1] >= MAX_VALUE )
                {
                    load_data.online_RecordData.Style_Shoot_Logic[1] = MAX_VALUE;
                }

                if ( load_data.online_RecordData.Style_Shoot_Logic[2] >= MAX_VALUE )
                {
                    load_data.online_RecordData.Style_Shoot_Logic[2] = MAX_VALUE;
                }
            }
            else
            {
                switch( value )
                {
                    case 0: load_data.online_RecordData.Style_Shoot_Manual[2]++;  break;
                    case 1: load_data.online_RecordData.Style_Shoot_Manual[0]++;  break;
                    case 2: load_data.online_RecordData.Style_Shoot_Manual[1]++;  break;
                }

                if ( load_data.online_RecordData.Style_Shoot_Manual[0] >= MAX_VALUE )
                {
                    load_data.online_RecordData.Style_Shoot_Manual[0] = MAX_VALUE;
                }

                if ( load_data.online_RecordData.Style_Shoot_Manual[1] >= MAX_VALUE )
                {
                    load_data.online_RecordData.Style_Shoot_Manual[1] = MAX_VALUE;
                }

                if ( load_data.online_RecordData.Style_Shoot_Manual[2] >= MAX_VALUE )
                {
                    load_data.online_RecordData.Style_Shoot_Manual[2] = MAX_VALUE;
                }
            }
        }

        if ( flg_save == true )
        {
            load_data.Save();
        }
    }

    // 実績アンロック
    public void UnlockArchivement( AchievementEnum arch )
    {
        // Skipped in story mode and when no achievement object exists.
        if ( GlobalParam.IsStoryMode() ) 
        {
            return;
        }

        if ( SteamAchievement.GetInst() != null )
        {
            SteamAchievement.GetInst().UnlockArchivement( arch );
        }
    }

    public bool IsValid_UnlockArchivement()
    {
        if ( SteamAchievement.GetInst() == null )
        {
            return false;
        }

        // False when no achievement object exists; otherwise it is the object's stats state.
        return SteamAchievement.GetInst().IsStatsValid();
    }

    //
    public static bool Network_OnlineCheck()
    {
        // Online means Steam is initialised and the user is logged on; the overlay helpers below
        // do nothing otherwise.
        if ( !SteamManager.Initialized ) 
        {
            return false;
        }

        if ( !SteamUser.BLoggedOn() )
        {
            return false;
        }

        return true;
    }

    //
    public static void Wakeup_Browser()
    {
        if ( Network_OnlineCheck() == false )
        {
            return;
        }

	    // Opens the Steam overlay browser at a fixed page.
	    SteamFriends.ActivateGameOverlayToWebPage("http://steamcommunity.com/app/APP_ID/workshop/");
    }

    //
    public static void Wakeup_Browser_WorkshopAgreement()
    {
        if ( Network_OnlineCheck() == false )
        {
            return;
        }

        SteamFriends.ActivateGameOverlayToWebPage("http://store.steampowered.com/subscriber_agreement/");
    }

    //
    public static void Wakeup_Browser_WorkshopItem()
    {
        if ( Network_OnlineCheck() == false )
        {
            return;
        }

        SteamFriends.ActivateGameOverlayToWebPage("http://steamcommunity.com/workshop/browse/?appid=APP_ID&browsesort=trend&section=readytouseitems" );
    }

    //
    public void Wakeup_UserBrowser( int index )
    {
        if ( Network_OnlineCheck() == false )
        {
            return;
        }

        // index must lie within LobbyMembers; with no lobby or an empty member entry, no overlay
        // opens.
        Lobby lobby = m_GameClient.GetLobbyData();
        if ( lobby == null )
        {
            return;
        }

        if ( lobby.LobbyMembers[index] == null )
        {
            return;
        }
        
        CSteamID id = lobby.LobbyMembers[index].SteamIDUser;
	    SteamFriends.ActivateGameOverlayToUser( String.Empty, id );
    }

    public void Request_PlayerID()
    {
        // Asks for an id only when none is assigned yet; the reply comes back as
        // GameServerConnectResponse.
        if (m_PlayerId == -1)
        {
            m_GameClient.Send_ServerConnect();
        }
    }

    /// <summary>
    /// クライアントのIPアドレスをuint型に変換して返す 
    /// </summary>
    /// <returns></returns>
    public uint Get_IpAddress()
    {
        // Turns the local IPv4 address into a uint with the first dotted byte highest, so bytes
        // a.b.c.d become a*16777216 + b*65536 + c*256 + d. The reversed bytes are padded to eight
        // and read as an Int64 on a little-endian machine; an address longer than eight bytes does
        // not fit the buffer.
        string ipadr = UnityEngine.Network.player.ipAddress.ToString();
        IPAddress ip = IPAddress.Parse( ipadr );
        byte[] bytes = ip.GetAddressBytes();

        byte[] reverseBytes = bytes.Reverse().ToList().ToArray();
        byte[] extendedBytes = new byte[ 8 ];

        Array.Copy( reverseBytes, extendedBytes, reverseBytes.Length );
        
        uint returnValue = ( uint )BitConverter.ToInt64( extendedBytes.ToArray(), 0 );
        return returnValue;
    }

    //
    public void DebugLabel(string key, string text)
    {
    }

}
