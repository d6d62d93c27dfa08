using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Steamworks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

// Online rooms run on the Steamworks stand-in, turned on as it documents (STEAM_STANDIN=1 before
// SteamManager starts): lobbies, lobby chat and P2P packets live in this process.
[Collection("SaveData")]
public class OnlineTests : IDisposable
{
	readonly SaveData previous = SaveData.inst;
	readonly List<GameObject> objects = new List<GameObject>();
	readonly string m_Dir = Path.Combine(Path.GetTempPath(), "OnlineTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> m_Exceptions = new List<string>();
	bool m_Booted;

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
		Application.logMessageReceived += OnLog;
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception || type == LogType.Error) m_Exceptions.Add(condition + stackTrace);
	}

	public void Dispose()
	{
		if (m_Booted)
		{
			FrameLoop.Reset();
		}
		Network network = UnityEngine.Object.FindObjectOfType<Network>();
		if (network != null)
		{
			network.LeaveLobby();
			network.Destroy_Network();
			FrameLoop.Step();
		}
		SteamMatchmaking.Lobbies.Clear();
		// The destroyed clients' Steam callbacks go with them.
		GC.Collect();
		foreach (GameObject go in objects)
		{
			UnityEngine.Object.DestroyImmediate(go);
		}
		UnityEngine.Object.DestroyImmediate(SteamManager.Instance.gameObject);
		Environment.SetEnvironmentVariable("STEAM_STANDIN", null);
		SaveData.inst = previous;
		GlobalParam.flg_IsOnline = false;
		GlobalParam.flg_Online_Start = false;
		Application.logMessageReceived -= OnLog;
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
		Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
	}

	// The booted game (GameStart.Boot) with the stand-in's Steam signed in.
	void Boot()
	{
		m_Booted = true;
		FrameLoop.Reset();
		GamePadMan.initialized = false;
		GameStart.Boot(m_Dir);
		Frames(300);
		Assert.True(SteamManager.Initialized);
	}

	static GameObject Place(string name, params string[] lines)
	{
		GameObject go = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create(name, lines));
		go.name = name;
		return go;
	}

	// Scene_Online_Menu's named objects around its driver, Menu_Online_Main.
	Menu_Online_Main OpenOnlineMenu()
	{
		SceneManager.LoadScene("Scene_Online_Menu");
		Frames(1);
		Place("Canvas", ": Canvas");
		Place("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText");
		new GameObject("EventSystem").AddComponent<EventSystem>();
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		Menu_Online_Main main = new GameObject("Menu_Online_Main").AddComponent<Menu_Online_Main>();
		Frames(30);
		return main;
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

	static void Submit(GameObject go)
	{
		ExecuteEvents.Execute<ISubmitHandler>(go, new BaseEventData(EventSystem.current), (h, d) => h.OnSubmit(d));
		Frames(1);
	}

	static void Key(KeyCode key)
	{
		Input.SetKey(key, true);
		Frames(1);
		Input.SetKey(key, false);
		Frames(1);
	}

	// Runs what another user does on his own machine: the stand-in's Steam signed in as him.
	static void As(CSteamID user, Action action)
	{
		CSteamID self = SteamStandIn.LocalUser;
		string name = SteamStandIn.LocalName;
		SteamStandIn.LocalUser = user;
		try { action(); } finally { SteamStandIn.LocalUser = self; SteamStandIn.LocalName = name; }
	}

	static readonly CSteamID Guest = CSteamID.Make(2, 1, CSteamID.AccountTypeIndividual);

	// Another user picks his wrestler on his game: the game's sender, signed in as him, sends the
	// wrestler's data to the room.
	static void Picks(CSteamID user, int wrestler)
	{
		SteamGameClient client = MonoSingleton<Network>.instance.GetComponent<SteamGameClient>();
		CSteamID self = client.m_SteamIDUser;
		client.m_SteamIDUser = user;
		As(user, () => client.Send_RoomTextData_WrestlerData(wrestler));
		client.m_SteamIDUser = self;
	}

	// A plate shows the wrestler whose data came from its player.
	static bool ShowsItsPlayer(Menu_OnlineRoom_MatchingWrestler plate)
	{
		return plate.isDisplay && plate.appearanceData == Online_WrestlerData.Online_EditWrestler[(int)plate.player].appearanceData;
	}

	// A room message from the guest, written as the game writes them.
	static void GuestSays(CSteamID lobby, object message)
	{
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(message));
		As(Guest, () => Assert.True(SteamMatchmaking.SendLobbyChatMsg(lobby, bytes, bytes.Length)));
	}

	// The lobby chat messages of the given type, as the other side reads them.
	static List<string> ChatMessages(CSteamID lobby, string type)
	{
		List<string> found = new List<string>();
		byte[] buffer = new byte[4096];
		for (int i = 0; i < SteamMatchmaking.Lobbies[lobby].Chat.Count; i++)
		{
			CSteamID sender;
			EChatEntryType kind;
			int size = SteamMatchmaking.GetLobbyChatEntry(lobby, i, out sender, buffer, buffer.Length, out kind);
			string text = System.Text.Encoding.UTF8.GetString(buffer, 0, size);
			if (text.StartsWith("{\"type\":\"" + type + "\"")) found.Add(text);
		}
		return found;
	}

	// The guest's way in: the online menu's Search, its search (7), then the first room the list
	// shows, which loads the room scene.
	void JoinTheFirstListedRoom()
	{
		OpenOnlineMenu();
		Submit(GameObject.Find("Search"));
		Submit(UnityEngine.Object.FindObjectOfType<Menu_Online_SearchMenu>().GetGameObject(7));
		Frames(10);
		Submit(UnityEngine.Object.FindObjectOfType<Menu_Online_RoomListWindow>().GetListTopObject());
		Frames(40);
		Assert.Equal("Scene_Online_Room", SceneManager.GetActiveScene().name);
	}

	// Scene_Online_Room's named parts around its driver, Menu_OnlineRoom: the chat, the panels of the
	// room name, rules, start and exit (their windows are the RoomNameInputWindow, RuleWindow and
	// ExitWindow prefabs) and the matching panel (its plates are MatchingWrestler prefabs).
	Menu_OnlineRoom OpenRoom()
	{
		Place("CanvasOverlay", ": Canvas");
		Place("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText");
		Place("Chat", ": Image, Menu_OnlineRoom_MouseEventHandler, Menu_OnlineRoom_SpriteSwap, Menu_OnlineRoom_Chat", "Username: Text",
			"InputField: Menu_OnlineRoom_InputField", "Scroll: ScrollRect", "Scroll/Content", "Scroll/Scrollbar: Scrollbar",
			"Scroll: ScrollRect.m_VerticalScrollbar = Scroll/Scrollbar", "RoomLog: Menu_OnlineRoom_RoomLog",
			"RoomLog/Username: Text", "RoomLog/Log: Text", ": Menu_OnlineRoom_Chat.m_RoomLogParent = Scroll/Content", ": Menu_OnlineRoom_Chat.m_RoomLogPrefab = RoomLog");
		Place("Rule", ": Image, Menu_OnlineRoom_MouseEventHandler, Menu_OnlineRoom_SpriteSwap, Menu_OnlineRoom_RulePanel", "Text: Text");
		Place("Start", ": Image, Menu_OnlineRoom_MouseEventHandler, Menu_OnlineRoom_SpriteSwap, Menu_OnlineRoom_StartPanel", "Text: Text");
		Place("RoomName", ": Image, Menu_OnlineRoom_MouseEventHandler, Menu_OnlineRoom_SpriteSwap, Menu_OnlineRoom_RoomNamePanel", "Text: Text");
		Place("Exit", ": Image, Menu_OnlineRoom_MouseEventHandler, Menu_OnlineRoom_SpriteSwap, Menu_OnlineRoom_ExitPanel", "Text: Text");
		Place("Matching", ": Image, Menu_OnlineRoom_MouseEventHandler, Menu_OnlineRoom_SpriteSwap, Menu_OnlineRoom_Matching", "Blocker",
			"2Player/Blue/Background/Question: Image", "2Player/Blue/Background: Image", "2Player/Red/Background/Question: Image", "2Player/Red/Background: Image",
			"4Player/Blue/Tag: Image", "4Player/Red/Tag: Image", "4Player/Blue/Player/Background/Question: Image", "4Player/Blue/Player/Background: Image",
			"4Player/Blue/Second/Background/Question: Image", "4Player/Blue/Second/Background: Image", "4Player/Red/Player/Background/Question: Image",
			"4Player/Red/Player/Background: Image", "4Player/Red/Second/Background/Question: Image", "4Player/Red/Second/Background: Image");
		EditorTests.BuildWrestlerDisplay();
		Menu_OnlineRoom room = new GameObject("Menu_OnlineRoom").AddComponent<Menu_OnlineRoom>();
		Frames(15);
		return room;
	}

	// On the booted game, the host's room made through the search window, with the guest joined.
	Network HostRoomWithGuest()
	{
		Boot();
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		Menu_Online_SearchWindow window = SearchWindow();
		window.onJoinSuccess = () => { };
		window.StartCoroutine(window.CreateRoom(new Menu_Online_Room(0, lock_: false, string.Empty, string.Empty, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 4)));
		Frames(5);
		Network network = MonoSingleton<Network>.instance;
		CSteamID lobby = network.GetLobbyData().SteamIDLobby;
		As(Guest, () => { SteamStandIn.LocalName = "Guest"; SteamMatchmaking.JoinLobby(lobby); });
		Frames(2);
		return network;
	}

	// The host makes a room from the online menu's Create menu and is taken to the room screen.
	Network CreateRoomFromMenu()
	{
		OpenOnlineMenu();
		Submit(GameObject.Find("Create"));
		Submit(UnityEngine.Object.FindObjectOfType<Menu_Online_CreateRoom>().GetGameObject(9));
		Frames(40);
		Assert.Equal("Scene_Online_Room", SceneManager.GetActiveScene().name);
		return MonoSingleton<Network>.instance;
	}

	// The online menu opens on the booted game; the host makes a room through its Create menu, a
	// second user finds it and joins, and the host sees him; a chat line and a rule change reach
	// the other side; after Start both load the Match scene with each wrestler's data, and the
	// guest's grapple input reaches the host's game server.
	[Fact]
	public void TwoUsersMeetInARoomChatChangeARuleAndStartTheMatch()
	{
		Boot();
		// The host makes a room from the Create menu's defaults and goes to the room screen.
		Network network = CreateRoomFromMenu();
		Assert.True(network.IsHost());
		CSteamID lobby = network.GetLobbyData().SteamIDLobby;
		OpenRoom();

		// The second user finds the room and joins; the host sees him.
		As(Guest, () => {
			SteamMatchmaking.RequestLobbyList();
			Assert.Contains(lobby, SteamMatchmaking.LastLobbyList);
			SteamMatchmaking.JoinLobby(lobby);
			SteamMatchmaking.SetLobbyMemberData(lobby, LobbyMember.LOBBY_MEMBER_KEY_WRESTLER_NO, "1");
		});
		Frames(3);
		Assert.Equal("2", SteamMatchmaking.GetLobbyData(lobby, Lobby.LOBBY_DATA_NOW_PLAYER));
		Assert.Equal(Guest, network.Get_Lobby_GetSlot_SteamID(1));

		// The guest's room screen sends his record, then a chat line: the host's room log shows it.
		GuestSays(lobby, new Send_MatchRecord { type = "MREC", record = "", slot_no = 1 });
		GuestSays(lobby, new Send_ChatData { type = "CHAT", user_name = "Guest", lobby_no = 1, message = "Hello from the guest" });
		Frames(4);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>(), t => t.text == "Hello from the guest");

		// The host changes a rule in the rule window; the change reaches the guest.
		Menu_OnlineRoom_RulePanel rules = Menu_OnlineRoom_RulePanel.inst;
		int[] before = (int[])rules.Get_RuleList().Clone();
		rules.Select();
		Key(KeyCode.Return);
		Menu_OnlineRoom_SettingItem item = Array.Find(GameObject.Find("CanvasOverlay").GetComponentsInChildren<Menu_OnlineRoom_SettingItem>(true), i => i.dropdown.enabled);
		item.dropdown.value = item.dropdown.value == 0 ? 1 : 0;
		Frames(2);
		List<string> sent = ChatMessages(lobby, "RULE");
		int[] received = JsonUtility.FromJson<Send_MatchRules>(sent[sent.Count - 1]).rules;
		Assert.NotEqual(before, received);
		Assert.Equal(rules.Get_RuleList(), received);
		Key(KeyCode.X);
		Key(KeyCode.X);
		Frames(15);

		// Both choose their wrestler and are ready; the host starts.
		network.Send_RoomTextData_WrestlerData((WrestlerID)0, 0);
		network.SetLobbyMemberData(LobbyMember.LOBBY_MEMBER_KEY_WRESTLER_NO, "0");
		As(Guest, () => SteamMatchmaking.SetLobbyMemberData(lobby, LobbyMember.LOBBY_MEMBER_KEY_STATE, "3"));
		Frames(2);
		UnityEngine.Object.FindObjectOfType<Menu_OnlineRoom_StartPanel>().Select();
		Key(KeyCode.Return);
		Frames(5);
		Assert.Equal("Match", SceneManager.GetActiveScene().name);
		// The line-up the matching panel shows: the host blue, the guest red (entry slot 4).
		Assert.Equal((WrestlerID)0, GlobalParam.Select_WrestlerData[0].wrestlerID);
		Assert.Equal((WrestlerID)1, GlobalParam.Select_WrestlerData[4].wrestlerID);
		Assert.Equal(new[] { 0, -1, 1, -1 }, JsonUtility.FromJson<Send_UpdateWrestlerCombination>(ChatMessages(lobby, "WCMB")[0]).slot);

		// The guest sees the start, and the host's game server gives him his player id.
		CSteamID host = SteamMatchmaking.Lobbies[lobby].Owner;
		Assert.Equal("START", SteamMatchmaking.GetLobbyMemberData(lobby, host, LobbyMember.LOBBY_MEMBER_KEY_MATCH_START));
		uint ip = 0;
		ushort port = 0;
		CSteamID server;
		Assert.True(SteamMatchmaking.GetLobbyGameServer(lobby, ref ip, ref port, out server));
		Header request = new Header(ePacketId.GameServerConnectRequest);
		As(Guest, () => Assert.True(SteamNetworking.SendP2PPacket(server, request.GetData(), (uint)request.GetSize(), EP2PSend.k_EP2PSendReliable)));
		Frames(2);
		byte[] response = new byte[1400];
		uint size = 0;
		CSteamID from = CSteamID.Nil;
		As(Guest, () => Assert.True(SteamNetworking.ReadP2PPacket(response, (uint)response.Length, out size, out from)));
		byte[] payload = new byte[size - Marshal.SizeOf(typeof(PacketHeader))];
		Buffer.BlockCopy(response, Marshal.SizeOf(typeof(PacketHeader)), payload, 0, payload.Length);
		Assert.Equal(1, new GameServerConnectResponsePacket(payload).GetPacket().PlayerId);

		// A networked player's grapple input reaches the host's game server.
		GrappleInput grapple = new GrappleInput { opponentPlIdx = 0, time = 12, padPush = PadBtnEnum.Atk_H };
		network.SendGrappleInputInfo(4, grapple);
		Frames(2);
		Assert.Equal(12, network.GetGrappleInput(4).time);
		Assert.Equal(0, network.GetGrappleInput(4).opponentPlIdx);
	}

	// The other side: the game is the guest. It finds the other player's room through the online
	// menu's search and room list and joins it; its matching panel shows each player's wrestler
	// once picked and follows the line-up the host sends; it loads the Match scene once the host
	// starts and his game server gives the guest a player id, and he enters the slot his panel showed.
	[Fact]
	public void TheGuestJoinsFromTheRoomListAndLoadsTheMatchOnTheHostsStart()
	{
		Boot();
		CSteamID host = CSteamID.Make(3, 1, CSteamID.AccountTypeIndividual);
		CSteamID lobby = CSteamID.Nil;
		As(host, () => {
			lobby = OtherPlayersRoom("Host Room");
			SteamMatchmaking.SetLobbyMemberData(lobby, LobbyMember.LOBBY_MEMBER_KEY_WRESTLER_NO, "0");
		});
		JoinTheFirstListedRoom();
		Network network = MonoSingleton<Network>.instance;
		Assert.False(network.IsHost());
		OpenRoom();

		// Both pick their wrestler, each on his game: the guest's panel shows the host blue and the
		// guest red, each with his wrestler; the host moves the guest to the blue corner (his line-up
		// message), and the guest's panel follows.
		network.Send_RoomTextData_WrestlerData((WrestlerID)1, 0);
		network.SetLobbyMemberData(LobbyMember.LOBBY_MEMBER_KEY_WRESTLER_NO, "1");
		Picks(host, 0);
		Frames(10);
		Menu_OnlineRoom_MatchingWrestler[] plates = UnityEngine.Object.FindObjectsOfType<Menu_OnlineRoom_MatchingWrestler>();
		Menu_OnlineRoom_MatchingWrestler blue = Array.Find(plates, p => p.transform.parent.name == "Blue"), red = Array.Find(plates, p => p.transform.parent.name == "Red");
		Action<Menu_OnlineRoom.ePlayer, Menu_OnlineRoom.ePlayer> shows = (bluePlayer, redPlayer) => {
			Assert.Equal(new[] { bluePlayer, redPlayer }, new[] { blue.player, red.player });
			Assert.True(ShowsItsPlayer(blue) && ShowsItsPlayer(red));
		};
		shows(Menu_OnlineRoom.ePlayer.Player1, Menu_OnlineRoom.ePlayer.Player2);
		byte[] lineUp = System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(new Send_UpdateWrestlerCombination { type = "WCMB", slot = new[] { 1, -1, 0, -1 } }));
		As(host, () => SteamMatchmaking.SendLobbyChatMsg(lobby, lineUp, lineUp.Length));
		Frames(2);
		shows(Menu_OnlineRoom.ePlayer.Player2, Menu_OnlineRoom.ePlayer.Player1);

		// The host starts: the line-up his matching panel shows, his start flag, then his game server in the lobby.
		As(host, () => SteamMatchmaking.SendLobbyChatMsg(lobby, lineUp, lineUp.Length));
		As(host, () => SteamMatchmaking.SetLobbyMemberData(lobby, LobbyMember.LOBBY_MEMBER_KEY_MATCH_START, "START"));
		Frames(3);
		SteamGameServerFPW server = new GameObject("HostGameServer").AddComponent<SteamGameServerFPW>();
		objects.Add(server.gameObject);
		server.SetMemberData(new Lobby(lobby));
		As(host, () => SteamMatchmaking.SetLobbyGameServer(lobby, 0, 0, server.GetSteamID()));
		Frames(5);
		Assert.Equal(1, network.GetPlayerNo());
		Assert.Equal("Match", SceneManager.GetActiveScene().name);
		// The guest enters the blue corner, where his panel showed him.
		Assert.Equal((WrestlerID)1, GlobalParam.Select_WrestlerData[0].wrestlerID);
		Assert.Equal((WrestlerID)0, GlobalParam.Select_WrestlerData[4].wrestlerID);
	}

	// A four-player tag room: once each player has picked his wrestler, the host's matching panel
	// shows it on his plate; the host moves members on the panel by keys and by mouse (each move
	// sends the line-up, which comes back to the panel), and his START puts each member in the entry
	// slot his plate shows and sends that line-up to the members.
	[Fact]
	public void AFourPlayerTagRoomStartsWithTheLineUpTheMatchingPanelShows()
	{
		Boot();
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		Menu_Online_SearchWindow window = SearchWindow();
		window.onJoinSuccess = () => { };
		window.StartCoroutine(window.CreateRoom(new Menu_Online_Room(0, lock_: false, string.Empty, string.Empty, 4, 1, 0, 0, (int)LOBBYINFO_PlayMode.Tag, 0, 0, 0, 0, 0, 4)));
		Frames(5);
		Network network = MonoSingleton<Network>.instance;
		CSteamID lobby = network.GetLobbyData().SteamIDLobby;
		OpenRoom();
		int[] wrestlers = { 0, 1, 20, 1 };
		for (uint member = 1; member < 4; member++)
		{
			string wrestler = wrestlers[member].ToString();
			As(CSteamID.Make(10 + member, 1, CSteamID.AccountTypeIndividual), () => {
				SteamMatchmaking.JoinLobby(lobby);
				SteamMatchmaking.SetLobbyMemberData(lobby, LobbyMember.LOBBY_MEMBER_KEY_WRESTLER_NO, wrestler);
				SteamMatchmaking.SetLobbyMemberData(lobby, LobbyMember.LOBBY_MEMBER_KEY_STATE, "3");
				byte[] record = System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(new Send_MatchRecord { type = "MREC", record = "", slot_no = (int)member }));
				SteamMatchmaking.SendLobbyChatMsg(lobby, record, record.Length);
			});
		}
		Frames(3);
		// Each player picks his wrestler: his game sends its data to the room.
		network.Send_RoomTextData_WrestlerData((WrestlerID)wrestlers[0], 0);
		for (uint member = 1; member < 4; member++)
			Picks(CSteamID.Make(10 + member, 1, CSteamID.AccountTypeIndividual), wrestlers[member]);
		Frames(20);

		Menu_OnlineRoom_MatchingWrestler[] plates = new Menu_OnlineRoom_MatchingWrestler[4];
		foreach (Menu_OnlineRoom_MatchingWrestler plate in UnityEngine.Object.FindObjectsOfType<Menu_OnlineRoom_MatchingWrestler>())
			plates[plate.transform.parent.name == "Player" ? (plate.transform.parent.parent.name == "Blue" ? 0 : 2) : (plate.transform.parent.parent.name == "Blue" ? 1 : 3)] = plate;
		// Each plate shows the wrestler its player picked, right after each move and still once the
		// host's line-up message of the move has come back.
		Action picksShown = () => Assert.All(plates, p => Assert.True(ShowsItsPlayer(p)));
		picksShown();
		// The panel has the room's first focus. By keys the host moves the blue second (down from
		// the first plate) to the red player's plate (right from the blue player, where the cursor
		// stands once the source is chosen).
		foreach (KeyCode key in new[] { KeyCode.DownArrow, KeyCode.Return, KeyCode.RightArrow, KeyCode.Return })
			Key(key);
		Assert.Equal(Menu_OnlineRoom.ePlayer.Player3, plates[1].player);
		Frames(2);
		picksShown();
		// A second later, by mouse (pointing at a plate and clicking it): the blue player goes to the
		// red second.
		Frames(70);
		foreach (int i in new[] { 0, 3 })
		{
			GameObject go = plates[i].transform.Find("Plate").gameObject;
			ExecuteEvents.Execute<IPointerEnterHandler>(go, new PointerEventData(EventSystem.current), (h, d) => h.OnPointerEnter((PointerEventData)d));
			ExecuteEvents.Execute<IPointerClickHandler>(go, new PointerEventData(EventSystem.current), (h, d) => h.OnPointerClick((PointerEventData)d));
			picksShown();
			Frames(1);
		}
		Assert.Equal(new[] { 3, 2, 1, 0 }, Array.ConvertAll(plates, p => (int)p.player));
		Frames(2);
		picksShown();

		network.SetLobbyMemberData(LobbyMember.LOBBY_MEMBER_KEY_WRESTLER_NO, "0");
		Frames(2);
		UnityEngine.Object.FindObjectOfType<Menu_OnlineRoom_StartPanel>().Select();
		Key(KeyCode.Return);
		Frames(5);
		Assert.Equal("Match", SceneManager.GetActiveScene().name);
		int[] entrySlot = { 0, 1, 4, 5 };
		List<string> sent = ChatMessages(lobby, "WCMB");
		Assert.Equal(3, sent.Count);
		int[] lineUp = JsonUtility.FromJson<Send_UpdateWrestlerCombination>(sent[sent.Count - 1]).slot;
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal((int)plates[i].player, lineUp[i]);
			Assert.Equal((WrestlerID)wrestlers[(int)plates[i].player], GlobalParam.Select_WrestlerData[entrySlot[i]].wrestlerID);
		}
	}

	// Steam tells the lobby's members of each join and leave: the host counts the guest in and out,
	// and the room log names him each time.
	[Fact]
	public void TheHostSeesTheGuestJoinAndLeave()
	{
		Network network = HostRoomWithGuest();
		CSteamID lobby = network.GetLobbyData().SteamIDLobby;
		Assert.Equal("2", SteamMatchmaking.GetLobbyData(lobby, Lobby.LOBBY_DATA_NOW_PLAYER));
		Assert.Equal(Guest, network.Get_Lobby_GetSlot_SteamID(1));
		Assert.Contains("[Guest]", network.Get_RoomManager().message);

		As(Guest, () => SteamMatchmaking.LeaveLobby(lobby));
		Frames(2);
		Assert.Equal("1", SteamMatchmaking.GetLobbyData(lobby, Lobby.LOBBY_DATA_NOW_PLAYER));
		Assert.Equal(CSteamID.Nil, network.Get_Lobby_GetSlot_SteamID(1));
		Assert.Contains("[Guest]", network.Get_RoomManager().message);
	}

	// A room message is read from the whole chat receive buffer, its text ending at the first NUL.
	[Fact]
	public void ARoomMessageIsReadFromTheChatReceiveBuffer()
	{
		Network network = HostRoomWithGuest();
		GuestSays(network.GetLobbyData().SteamIDLobby, new Send_ChatData { type = "CHAT", user_name = "Guest", lobby_no = 1, message = "Hello" });
		Frames(2);
		Assert.Equal(CHAT_MESSAGE_TYPE.CHAT_TEXT, network.Get_UpdateRoomInfomation());
		Assert.Equal("Hello", network.ChatData.message);
	}

	// The host's start flag is set after the match start reset, so the guests read it.
	[Fact]
	public void TheHostsStartFlagOutlastsTheMatchStartReset()
	{
		Boot();
		Network network = CreateRoomFromMenu();
		CSteamID lobby = network.GetLobbyData().SteamIDLobby;
		OpenRoom();
		As(Guest, () => {
			SteamMatchmaking.JoinLobby(lobby);
			SteamMatchmaking.SetLobbyMemberData(lobby, LobbyMember.LOBBY_MEMBER_KEY_STATE, "3");
		});
		GuestSays(lobby, new Send_MatchRecord { type = "MREC", record = "", slot_no = 1 });
		Frames(3);
		UnityEngine.Object.FindObjectOfType<Menu_OnlineRoom_StartPanel>().Select();
		Key(KeyCode.Return);
		Assert.Equal("START", SteamMatchmaking.GetLobbyMemberData(lobby, SteamStandIn.LocalUser, LobbyMember.LOBBY_MEMBER_KEY_MATCH_START));
	}

	// A wrestler's data shorter than the first segment is sent whole and read back on the other side.
	[Fact]
	public void AWrestlerShorterThanTheFirstSegmentIsSentAndRead()
	{
		Boot();
		Network network = CreateRoomFromMenu();
		network.Send_RoomTextData_WrestlerData((WrestlerID)0, 0);
		Frames(2);
		for (int i = 0; i < 3; i++)
		{
			network.Get_UpdateRoomInfomation();
		}
		Assert.Equal(Online_WrestlerData.OL_Send_WretlerData((WrestlerID)0).wrestlerParam.name1, Online_WrestlerData.Online_EditWrestler[0].wrestlerParam.name1);
	}

	// A networked player's grapple input goes to the host's game server as a SyncGame_GrappleInput.
	[Fact]
	public void AGrappleInputReachesTheHostsGameServer()
	{
		Network network = HostRoomWithGuest();
		network.ConnectGameServer();
		Frames(3);
		network.SendGrappleInputInfo(4, new GrappleInput { opponentPlIdx = 0, time = 12, padPush = PadBtnEnum.Atk_H });
		Frames(2);
		GrappleInput received = network.GetGrappleInput(4);
		Assert.Equal(12, received.time);
		Assert.Equal(0, received.opponentPlIdx);
		Assert.Equal(PadBtnEnum.Atk_H, received.padPush);
	}

	// In a match the host's game server sends each grapple's result to every player: a player of
	// the red corner (entry slot 4) gets his own result, not another slot's.
	[Fact]
	public void TheHostsGrappleResultReachesTheRedCornersPlayer()
	{
		Boot();
		Menu_Online_SearchWindow window = SearchWindow();
		window.onJoinSuccess = () => { };
		window.StartCoroutine(window.CreateRoom(new Menu_Online_Room(0, lock_: false, string.Empty, string.Empty, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 4)));
		Frames(5);
		Network network = MonoSingleton<Network>.instance;
		network.ConnectGameServer();
		Frames(3);
		network.Send_MatchReady();
		Frames(3);
		Assert.True(network.IsReady());
		MatchSetting setting = GlobalWork.GetInst().MatchSetting;
		bool delay = setting.isComDelayMode;
		setting.isComDelayMode = true;
		try
		{
			GrappleResultWork[] results = new GrappleResultWork[8];
			for (int i = 0; i < 8; i++) results[i] = new GrappleResultWork();
			results[0].result = GrappleResultEnum.Lose;
			results[4].result = GrappleResultEnum.Win;
			results[4].padPush = PadBtnEnum.Atk_H;
			network.SendGrappleResult(results);
			Frames(2);
		}
		finally { setting.isComDelayMode = delay; }
		Assert.Equal(GrappleResultEnum.Lose, network.GetGrappleResult(0).result);
		Assert.Equal(GrappleResultEnum.Win, network.GetGrappleResult(4).result);
		Assert.Equal(PadBtnEnum.Atk_H, network.GetGrappleResult(4).padPush);
	}

	// A battle-royale room with the time-lag rule: the host's rule window offers its one match time, Unlimited.
	[Fact]
	public void TheTimeLagRoyalRoomsRuleWindowOffersUnlimitedTime()
	{
		Boot();
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		Menu_Online_SearchWindow window = SearchWindow();
		window.onJoinSuccess = () => { };
		window.StartCoroutine(window.CreateRoom(new Menu_Online_Room(0, lock_: false, string.Empty, string.Empty, 4, 1, 0, 0, (int)LOBBYINFO_PlayMode.Royal, 0, (int)Menu_Online_Room.MatchRoyal.Time, 0, 0, 0, 4)));
		Frames(5);
		OpenRoom();
		Menu_OnlineRoom_RulePanel.inst.Select();
		Key(KeyCode.Return);
		Menu_OnlineRoom_SettingItem time = Array.Find(GameObject.Find("CanvasOverlay").GetComponentsInChildren<Menu_OnlineRoom_SettingItem>(true),
			i => i.transform.Find("Caption").GetComponentInChildren<UnityEngine.UI.Text>().text == Menu_OnlineRoom_Rule.SettingType.MatchTime.ToName());
		Assert.Equal(Menu_OnlineRoom_TextResources.Get(OnlineRoomText.MatchTime_Unlimited), time.dropdown.GetText(0));
	}

	// The guest's rule window takes the rules the host sends, the COM skip setting among them, and
	// holds them as the host set them.
	[Fact]
	public void TheGuestsRuleWindowHoldsTheHostsComSkipSetting()
	{
		Boot();
		CSteamID host = CSteamID.Make(3, 1, CSteamID.AccountTypeIndividual);
		CSteamID lobby = CSteamID.Nil;
		As(host, () => lobby = OtherPlayersRoom("Host Room"));
		JoinTheFirstListedRoom();
		OpenRoom();
		// The guest looks at the rules while the host sets them.
		Menu_OnlineRoom_RulePanel.inst.Select();
		Key(KeyCode.Return);

		// The host's rules: the defaults, with COM skip switched.
		Send_MatchRules rules = new Send_MatchRules { type = "RULE", rules = (int[])Menu_OnlineRoom_RulePanel.inst.Get_RuleList().Clone() };
		int comSkip = (int)GlobalParam.CFG_VAL.CHK_COM_SKIP;
		rules.rules[comSkip] = rules.rules[comSkip] == 0 ? 1 : 0;
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(rules));
		As(host, () => SteamMatchmaking.SendLobbyChatMsg(lobby, bytes, bytes.Length));
		Frames(3);
		Assert.Equal(rules.rules, Menu_OnlineRoom_RulePanel.inst.Get_RuleList());
	}
}
