using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Steamworks;
using UnityEngine;
using Xunit;

// Online rooms run on the Steamworks stand-in, turned on as it documents (STEAM_STANDIN=1 before
// SteamManager starts): lobbies, lobby chat and P2P packets live in this process.
[Collection("SaveData")]
public class OnlineTests : IDisposable
{
	readonly SaveData previous = SaveData.inst;
	readonly List<GameObject> objects = new List<GameObject>();

	public OnlineTests()
	{
		// Inactive, so SaveData.Awake (which loads the whole save) does not run.
		GameObject holder = new GameObject("SaveData");
		holder.SetActive(false);
		SaveData.inst = holder.AddComponent<SaveData>();
		objects.Add(holder);

		Environment.SetEnvironmentVariable("STEAM_STANDIN", "1");
		if (SteamManager.s_instance != null && !SteamManager.Initialized)
		{
			UnityEngine.Object.DestroyImmediate(SteamManager.s_instance.gameObject);
		}
		Assert.True(SteamManager.Initialized);
	}

	public void Dispose()
	{
		Network network = UnityEngine.Object.FindObjectOfType<Network>();
		if (network != null)
		{
			network.LeaveLobby();
			network.Destroy_Network();
			FrameLoop.Step();
		}
		foreach (GameObject go in objects)
		{
			UnityEngine.Object.DestroyImmediate(go);
		}
		UnityEngine.Object.DestroyImmediate(SteamManager.Instance.gameObject);
		Environment.SetEnvironmentVariable("STEAM_STANDIN", null);
		SaveData.inst = previous;
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			FrameLoop.Step();
		}
	}

	// The search window of the online menu, with the message text its prefab holds.
	Menu_Online_SearchWindow SearchWindow()
	{
		GameObject window = new GameObject("SearchWindow");
		GameObject mes = new GameObject("MesWindow");
		mes.transform.SetParent(window.transform, false);
		GameObject text = new GameObject("Text");
		text.transform.SetParent(mes.transform, false);
		text.AddComponent<UnityEngine.UI.Text>();
		objects.Add(window);
		return window.AddComponent<Menu_Online_SearchWindow>();
	}

	// Another player's room, as that player's game leaves it in the lobby.
	static CSteamID OtherPlayersRoom(string name)
	{
		SteamMatchmaking.CreateLobby(ELobbyType.k_ELobbyTypePublic, 2);
		CSteamID id = CSteamID.Make(SteamMatchmaking.LastLobbyAccount, CSteamID.LobbyInstanceFlag, CSteamID.AccountTypeChat);
		SteamAPI.RunCallbacks();
		string[,] data = {
			{ Lobby.LOBBY_DATA_KEY_NAME, name }, { Lobby.LOBBY_DATA_KEY_FLG_KEYLOCK, "0" }, { Lobby.LOBBY_DATA_KEY_PASSWORD, "" },
			{ Lobby.LOBBY_DATA_NOW_PLAYER, "1" }, { Lobby.LOBBY_DATA_KEY_PLAYER_NUM, "2" }, { Lobby.LOBBY_DATA_KEY_PLAY_VS, "0" },
			{ Lobby.LOBBY_DATA_KEY_PLAY_STYLE, "0" }, { Lobby.LOBBY_DATA_KEY_PLAY_MODE, "0" }, { Lobby.LOBBY_DATA_KEY_SKILL, "0" },
			{ Lobby.LOBBY_DATA_KEY_POINT, "0" }, { Lobby.LOBBY_DATA_KEY_LAN_QUALITY, "0" }, { Lobby.LOBBY_DATA_KEY_LAN, "3" },
			{ Lobby.LOBBY_DATA_MATCH_SINGLE, "0" }, { Lobby.LOBBY_DATA_MATCH_ROYAL, "0" }, { Lobby.LOBBY_VERSION, CmnConst.My_OnlineVersion().ToString() } };
		for (int i = 0; i < data.GetLength(0); i++)
		{
			Assert.True(SteamMatchmaking.SetLobbyData(id, data[i, 0], data[i, 1]));
		}
		return id;
	}

	// The host creates a room from the create window's settings, the room's game server gives the
	// host its player id and starts the match; once the match is over the room is found in the
	// search and ordered as the room list orders its columns.
	[Fact]
	public void HostCreatesRoomStartsItsGameServerAndFindsItInTheRoomList()
	{
		CSteamID other = OtherPlayersRoom("Another Room");

		Menu_Online_SearchWindow window = SearchWindow();
		Menu_Online_Room room = new Menu_Online_Room(0, lock_: false, string.Empty, string.Empty, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 4);
		room.name = "Blue Corner";
		room.allPlayer = Menu_Online_Room.MaxPlayer.Four;
		room.vs = Menu_Online_Room.VS.Human;
		room.mode = Menu_Online_Room.PlayMode.Royal;
		room.match2 = Menu_Online_Room.MatchRoyal.Endless;
		bool joined = false;
		window.onJoinSuccess = () => joined = true;
		window.onCreateFailed = () => Assert.True(false, "room not created");
		window.StartCoroutine(window.CreateRoom(room));
		Frames(5);

		Network network = MonoSingleton<Network>.instance;
		Assert.True(joined);
		Assert.True(network.IsHost());
		Lobby lobby = network.GetLobbyData();
		Assert.Equal("Blue Corner", lobby.name);
		Assert.Equal(4, lobby.num_player);
		Assert.Equal(LOBBYINFO_PlayMode.Royal, lobby.mode);
		Assert.Equal("Blue Corner", SteamMatchmaking.GetLobbyData(lobby.SteamIDLobby, Lobby.LOBBY_DATA_KEY_NAME));

		// The game server answers the connect request with a player id, then starts once all are ready.
		network.ConnectGameServer();
		Frames(3);
		Assert.True(network.IsConnected());
		Assert.Equal(0, network.GetPlayerNo());
		Assert.Equal(1, network.m_MaxPlayerNum);
		Assert.False(network.IsReady());
		network.Send_MatchReady();
		Frames(3);
		Assert.True(network.IsReady());

		// After the match the room is open again and its game server gone: the room list finds it.
		network.Reset_MatchAfter();
		Frames(1);
		List<Menu_Online_Room> found = null;
		window.onSearchSuccess = (List<Menu_Online_Room> list, bool quicksearch) => found = list;
		window.onSearchFailed = (bool quicksearch) => Assert.True(false, "no room found");
		window.StartCoroutine(window.QuickSearch());
		Frames(10);

		Assert.NotNull(found);
		Menu_Online_Room mine = found.Find(r => r.SteamIDLobby == lobby.SteamIDLobby);
		Assert.NotNull(mine);
		Assert.Equal("Blue Corner", mine.name);
		Assert.Equal(Menu_Online_Room.MaxPlayer.Four, mine.allPlayer);
		Assert.Equal(Menu_Online_Room.PlayMode.Royal, mine.mode);
		Assert.Equal(Menu_Online_Room.MatchRoyal.Endless, mine.match2);
		Assert.Contains(found, r => r.SteamIDLobby == other);

		// The room list's Name column, ascending then descending.
		found.Sort(Menu_Online_Room.CompareNameAsc);
		Assert.Equal(new[] { "Another Room", "Blue Corner" }, found.ConvertAll(r => r.name));
		found.Sort(Menu_Online_Room.CompareNameDesc);
		Assert.Equal(new[] { "Blue Corner", "Another Room" }, found.ConvertAll(r => r.name));
	}

	// A pad input packet framed as Network.Send frames it goes through the receive queue and
	// reads back as it was sent.
	[Fact]
	public void SyncInputPacketReadsBackEqualThroughTheReceiveQueue()
	{
		SyncGameInput input = new SyncGameInput();
		input.PlayerId = 2;
		input.DCount = 2;
		input.PadDatas = new PadData[] {
			new PadData { Frame = 7, PadOn = 0x12, PadPush = 0x02 },
			new PadData { Frame = 8, PadOn = -1, PadPush = 0x40000 } };

		Header header = new Header(ePacketId.SyncGameInput);
		byte[] payload = new SyncGameInputPacket(input).GetData();
		byte[] sent = new byte[header.GetSize() + payload.Length];
		Buffer.BlockCopy(header.GetData(), 0, sent, 0, header.GetSize());
		Buffer.BlockCopy(payload, 0, sent, header.GetSize(), payload.Length);

		PacketQueue queue = new PacketQueue();
		queue.Enqueue(sent, sent.Length);
		byte[] received = null;
		Assert.Equal(sent.Length, queue.Dequeue(ref received, 1400));
		Assert.Equal(0, queue.Dequeue(ref received, 1400));

		PacketHeader packetHeader = new PacketHeader();
		HeaderSerializer serializer = new HeaderSerializer();
		serializer.SetDeserializedData(received);
		Assert.True(serializer.Deserialize(ref packetHeader));
		Assert.Equal(ePacketId.SyncGameInput, packetHeader.PacketId);

		int hsize = Marshal.SizeOf(typeof(PacketHeader));
		byte[] pdata = new byte[received.Length - hsize];
		Buffer.BlockCopy(received, hsize, pdata, 0, pdata.Length);
		SyncGameInput read = new SyncGameInputPacket(pdata).GetPacket();
		Assert.Equal(input.PlayerId, read.PlayerId);
		Assert.Equal(input.DCount, read.DCount);
		Assert.Equal(input.PadDatas, read.PadDatas);
	}
}
