using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using Steamworks;

/// <summary>
/// The room host's game server for an online match (SteamGameClient.CreateGameServer adds it to
/// the host's Network object). It signs on to Steam as a game server, whose SteamID the lobby
/// hands to the members; each member's client sends it a connect request and gets its player id
/// (its slot in the lobby) back. It starts the match once every player is ready, relays each
/// player's pad input to the others, keeps the grapple inputs for the host's grapple judge and
/// sends the judge's results to every client.
/// </summary>
public class SteamGameServerFPW : MonoBehaviour
{
	private const int PACKET_SIZE_MAX = 1400;
	private const int GRAPPLE_INPUT_NUM = 8;
	// Network reads an opponent index of 8 or more as "no opponent".
	private const int NO_OPPONENT = 8;

	private class Client
	{
		public CSteamID	steamID;
		public int		playerId;
		public bool		ready;
	}

	public bool m_flg_P2PSessionConnect_Failed = false;

	private Lobby m_Lobby;
	private bool m_LogOnTried = false;
	private bool m_MatchStarted = false;
	private List<Client> m_Clients = new List<Client>();
	private SyncGame_GrappleInput[] m_GrappleInput = new SyncGame_GrappleInput[GRAPPLE_INPUT_NUM];

	void Awake()
	{
		ClearGrappleInput();
		SteamGameServer.LogOnAnonymous();
		m_LogOnTried = true;
	}

	void OnDestroy()
	{
		for (int i = 0; i < m_Clients.Count; i++)
		{
			SteamGameServerNetworking.CloseP2PSessionWithUser(m_Clients[i].steamID);
		}
		m_Clients.Clear();
		SteamGameServer.LogOff();
	}

	void Update()
	{
		DispatchReceiveNetworkData();
	}

	// The lobby whose members may connect; a member's player id is its slot in it.
	public void SetMemberData(Lobby lobby)
	{
		m_Lobby = lobby;
	}

	public bool IsConnectedToSteam()
	{
		return SteamGameServer.BLoggedOn();
	}

	public CSteamID GetSteamID()
	{
		return SteamGameServer.GetSteamID();
	}

	// Waiting while signing on; the result is whether it signed on.
	public bool IsWaiting()
	{
		return !m_LogOnTried;
	}

	public bool IsResult()
	{
		return IsConnectedToSteam();
	}

	public SyncGame_GrappleInput GetGrappleInput(int pl_idx)
	{
		if (pl_idx < 0 || pl_idx >= GRAPPLE_INPUT_NUM)
		{
			return EmptyGrappleInput(pl_idx);
		}
		return m_GrappleInput[pl_idx];
	}

	// The next match needs every player ready again.
	public void Reset_MatchStart()
	{
		m_MatchStarted = false;
		for (int i = 0; i < m_Clients.Count; i++)
		{
			m_Clients[i].ready = false;
		}
		ClearGrappleInput();
	}

	public void SendGrappleResultToClient(SyncGame_GrappleResultPacket grResDataPacket)
	{
		SendToClients(ePacketId.SyncGame_GrappleResult, grResDataPacket.GetData(), EP2PSend.k_EP2PSendReliable, CSteamID.Nil);
	}

	public void DispatchReceiveNetworkData()
	{
		uint packetSize;
		while (SteamGameServerNetworking.IsP2PPacketAvailable(out packetSize, 0))
		{
			byte[] data = new byte[packetSize];
			uint size;
			CSteamID sender;
			if (!SteamGameServerNetworking.ReadP2PPacket(data, packetSize, out size, out sender, 0))
			{
				return;
			}
			Receive(sender, data);
		}
	}

	private void Receive(CSteamID sender, byte[] data)
	{
		PacketHeader header = new PacketHeader();
		HeaderSerializer hSerializer = new HeaderSerializer();
		hSerializer.SetDeserializedData(data);
		if (!hSerializer.Deserialize(ref header))
		{
			return;
		}

		int hsize = Marshal.SizeOf(typeof(PacketHeader));
		if (data.Length < hsize)
		{
			return;
		}
		byte[] pdata = new byte[data.Length - hsize];
		Buffer.BlockCopy(data, hsize, pdata, 0, pdata.Length);

		switch (header.PacketId)
		{
			case ePacketId.GameServerConnectRequest:
				Connect(sender);
				break;

			case ePacketId.SyncGameStart:
				{
					Client client = FindClient(sender);
					if (client == null)
					{
						break;
					}
					client.ready = new SyncGameStartPacket(pdata).GetPacket().IsReady;
					CheckMatchStart();
				}
				break;

			case ePacketId.SyncGameInput:
				// Every other player gets the input as it came.
				SendToClients(ePacketId.SyncGameInput, pdata, EP2PSend.k_EP2PSendUnreliable, sender);
				break;

			case ePacketId.SyncGame_GrappleInput:
				{
					SyncGame_GrappleInput input = new SyncGame_GrappleInputPacket(pdata).GetPacket();
					if (input.PlIdx >= 0 && input.PlIdx < GRAPPLE_INPUT_NUM)
					{
						m_GrappleInput[input.PlIdx] = input;
					}
				}
				break;
		}
	}

	// Gives the sender its player id; a member asking again gets the same answer.
	private void Connect(CSteamID sender)
	{
		GameServerConnectResponse res = new GameServerConnectResponse();
		res.IsConnect = (m_Lobby != null && m_Lobby.LobbyMembers != null && IsLobbyMember(sender));
		res.PlayerId = -1;
		res.MaxPlayerNum = (m_Lobby != null) ? m_Lobby.Get_Lobby_MemberNum() : 0;
		if (res.IsConnect)
		{
			Client client = FindClient(sender);
			if (client == null)
			{
				client = new Client();
				client.steamID = sender;
				client.playerId = m_Lobby.Get_LobbyNumber(sender);
				m_Clients.Add(client);
			}
			res.PlayerId = client.playerId;
		}

		GameServerConnectResponsePacket packet = new GameServerConnectResponsePacket(res);
		if (!Send(sender, ePacketId.GameServerConnectResponse, packet.GetData(), EP2PSend.k_EP2PSendReliable))
		{
			m_flg_P2PSessionConnect_Failed = true;
		}
	}

	private bool IsLobbyMember(CSteamID steamID)
	{
		for (int i = 0; i < m_Lobby.LobbyMembers.Length; i++)
		{
			if (m_Lobby.LobbyMembers[i] != null && m_Lobby.LobbyMembers[i].SteamIDUser == steamID)
			{
				return true;
			}
		}
		return false;
	}

	// Once all the lobby's players are connected and ready, every client is told to start.
	private void CheckMatchStart()
	{
		if (m_MatchStarted || m_Lobby == null || m_Clients.Count < m_Lobby.Get_Lobby_MemberNum())
		{
			return;
		}
		for (int i = 0; i < m_Clients.Count; i++)
		{
			if (!m_Clients[i].ready)
			{
				return;
			}
		}
		m_MatchStarted = true;
		for (int i = 0; i < m_Clients.Count; i++)
		{
			SyncGameStart start = new SyncGameStart();
			start.PlayerId = m_Clients[i].playerId;
			start.IsReady = true;
			start.IsStart = true;
			Send(m_Clients[i].steamID, ePacketId.SyncGameStart, new SyncGameStartPacket(start).GetData(), EP2PSend.k_EP2PSendReliable);
		}
	}

	private Client FindClient(CSteamID steamID)
	{
		for (int i = 0; i < m_Clients.Count; i++)
		{
			if (m_Clients[i].steamID == steamID)
			{
				return m_Clients[i];
			}
		}
		return null;
	}

	private void SendToClients(ePacketId id, byte[] payload, EP2PSend sendType, CSteamID except)
	{
		for (int i = 0; i < m_Clients.Count; i++)
		{
			if (m_Clients[i].steamID != except)
			{
				Send(m_Clients[i].steamID, id, payload, sendType);
			}
		}
	}

	private bool Send(CSteamID steamID, ePacketId id, byte[] payload, EP2PSend sendType)
	{
		Header header = new Header(id);
		byte[] hdata = header.GetData();
		int hsize = header.GetSize();
		byte[] data = new byte[hsize + payload.Length];
		Buffer.BlockCopy(hdata, 0, data, 0, hsize);
		Buffer.BlockCopy(payload, 0, data, hsize, payload.Length);
		if (data.Length > PACKET_SIZE_MAX)
		{
			return false;
		}
		return SteamGameServerNetworking.SendP2PPacket(steamID, data, (uint)data.Length, sendType);
	}

	private void ClearGrappleInput()
	{
		for (int i = 0; i < GRAPPLE_INPUT_NUM; i++)
		{
			m_GrappleInput[i] = EmptyGrappleInput(i);
		}
	}

	private static SyncGame_GrappleInput EmptyGrappleInput(int pl_idx)
	{
		SyncGame_GrappleInput input = new SyncGame_GrappleInput();
		input.PlIdx = pl_idx;
		input.opponentPlIdx = NO_OPPONENT;
		input.opponentPlIdx_3P = NO_OPPONENT;
		input.opponentPlIdx_4P = NO_OPPONENT;
		return input;
	}
}
