using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Driver of scene Scene_Online_Room: the room a player is in after creating or joining it from
/// Scene_Online_Menu. It shows the lobby's settings (RoomSettings), hands input to the panel in
/// focus, applies the room messages that Network reads from the lobby chat (chat, room
/// information, rules, the line-up, wrestlers' data, wrestlers leaving), and starts the match:
/// the host's start and every member's connection to the host's game server, then scene "Match".
/// When the room breaks up it shows the disconnect message and goes back to Scene_Online_Menu.
/// </summary>
public class Menu_OnlineRoom : MonoBehaviour
{
	/// <summary>The room screen's parts that take the focus.</summary>
	public enum Selection
	{
		RoomName,
		RoomLock,
		Matching,
		Rule,
		Wrestler,
		Player,
		Chat,
		Start,
		Exit,
		Num,
	}

	/// <summary>A room member by entry slot (Network.Wrestler_Combination); Empty: nobody.</summary>
	public enum ePlayer
	{
		Player1,
		Player2,
		Player3,
		Player4,
		Empty,
	}

	private enum State
	{
		Room,
		Connecting,
		Disconnect,
	}

	private const float CONNECT_TIMEOUT = 90.0f;
	private const float DISCONNECT_MESSAGE_TIME = 3.0f;
	private const string STATE_READY = "3";
	private const string MATCH_START = "START";

	/// <summary>The lobby's settings, indexed by Menu_OnlineRoom_RoomSetting.SettingType.</summary>
	public static int[] RoomSettings = new int[(int)Menu_OnlineRoom_RoomSetting.SettingType.Num];

	/// <summary>While true the room has broken up: its buttons take no input.</summary>
	public static bool flg_DisconnectMessage = false;

	private Menu_OnlineRoom_Selectable[] m_Selectables = new Menu_OnlineRoom_Selectable[(int)Selection.Num];
	private Menu_OnlineRoom_SettingItem[] m_SettingItems;
	private Menu_OnlineRoom_Matching m_Matching;
	private Menu_OnlineRoom_Chat m_Chat;
	private Menu_OnlineRoom_RulePanel m_RulePanel;

	private Selection m_Focus = Selection.Matching;
	private bool m_WindowOpen = false;
	private State m_State = State.Room;
	private float m_Timer = 0f;

	void Awake()
	{
		flg_DisconnectMessage = false;

		m_Matching = FindObjectOfType<Menu_OnlineRoom_Matching>();
		m_Chat = FindObjectOfType<Menu_OnlineRoom_Chat>();
		m_RulePanel = FindObjectOfType<Menu_OnlineRoom_RulePanel>();
		m_Selectables[(int)Selection.RoomName] = FindObjectOfType<Menu_OnlineRoom_RoomNamePanel>();
		m_Selectables[(int)Selection.Matching] = m_Matching;
		m_Selectables[(int)Selection.Rule] = m_RulePanel;
		m_Selectables[(int)Selection.Wrestler] = FindObjectOfType<Menu_OnlineRoom_WrestlerPanel>();
		m_Selectables[(int)Selection.Player] = FindObjectOfType<Menu_OnlineRoom_PlayerPanel>();
		m_Selectables[(int)Selection.Chat] = m_Chat;
		m_Selectables[(int)Selection.Start] = FindObjectOfType<Menu_OnlineRoom_StartPanel>();
		m_Selectables[(int)Selection.Exit] = FindObjectOfType<Menu_OnlineRoom_ExitPanel>();
		// The settings rows stand in SettingType order under one parent.
		m_SettingItems = FindObjectsOfType<Menu_OnlineRoom_SettingItem>();
		System.Array.Sort(m_SettingItems, (a, b) => a.transform.GetSiblingIndex().CompareTo(b.transform.GetSiblingIndex()));

		Lobby lobby = MonoSingleton<Network>.instance.GetLobbyData();
		if (lobby != null)
		{
			SetRoomSettings(lobby);
		}
		// The matching plates are built in its Start from the room's size.
		if (m_Matching != null)
		{
			m_Matching.Initialize(lobby != null ? lobby.num_player : 2);
			m_Matching.Set_MatchMode(RoomSettings[(int)Menu_OnlineRoom_RoomSetting.SettingType.PlayMode]);
		}
	}

	void Start()
	{
		// The online menu faded out; the pads take no input while the fade stands.
		if (!Fade.inst.IsFadeIn())
		{
			Fade.GetInst().FadeIn(10, 0);
		}
		Network network = MonoSingleton<Network>.instance;
		Lobby lobby = network.GetLobbyData();
		if (lobby == null)
		{
			StartDisconnect();
			return;
		}

		SetupSettingItems();
		SetupEvents();

		network.Start_UpdateRoomInfomation();
		network.Send_RoomTextData_NetworkResonse();
		network.Send_RoomTextData_MatchRecord();
		if (network.IsHost())
		{
			network.Send_RoomInfomationData();
		}
		else
		{
			network.Send_RoomTextData_RequestMatchRules();
		}
		Focus(Selection.Matching);
	}

	void Update()
	{
		Network network = MonoSingleton<Network>.instance;
		switch (m_State)
		{
			case State.Room:
				UpdateRoomMessages(network);
				if (m_State != State.Room)
				{
					break;
				}
				if (m_Matching != null)
				{
					m_Matching.Update_Method();
				}
				if (m_Selectables[(int)m_Focus] != null)
				{
					// The matching panel and open windows read the pad themselves (a closed window
					// takes none); a plain panel is decided here.
					if (m_WindowOpen || m_Focus == Selection.Matching)
					{
						m_Selectables[(int)m_Focus].UpdateInput();
					}
					else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
					{
						m_Selectables[(int)m_Focus].Decide();
					}
				}
				// A rule the host changed goes to every member.
				if (network.IsHost() && m_RulePanel != null && m_RulePanel.Is_Update())
				{
					network.Send_RoomTextData_UpdateMatchRules(m_RulePanel.Get_RuleList());
				}
				// A member starts when the host's start flag reaches it.
				if (!network.IsHost() && network.Get_MatchStart())
				{
					network.Get_MatchStart_JustBefor();
					BeginMatch(network);
				}
				break;

			case State.Connecting:
				m_Timer += Time.deltaTime;
				network.Connect_P2PSession();
				if (network.IsConnected())
				{
					GlobalParam.flg_Online_Start = true;
					GlobalParam.Call_BattleScene("Match");
				}
				else if (m_Timer > CONNECT_TIMEOUT || network.Get_DisSolution())
				{
					StartDisconnect();
				}
				break;

			case State.Disconnect:
				m_Timer += Time.deltaTime;
				if (m_Timer > DISCONNECT_MESSAGE_TIME)
				{
					Leave();
				}
				break;
		}
	}

	// Copies the lobby's settings into RoomSettings and the match rule they imply.
	public static void SetRoomSettings(Lobby lobby)
	{
		RoomSettings[(int)Menu_OnlineRoom_RoomSetting.SettingType.RoomLock] = lobby.key ? (int)Menu_OnlineRoom_RoomSetting.RoomLock.On : (int)Menu_OnlineRoom_RoomSetting.RoomLock.Off;
		RoomSettings[(int)Menu_OnlineRoom_RoomSetting.SettingType.OperationType] = (int)lobby.vs;
		RoomSettings[(int)Menu_OnlineRoom_RoomSetting.SettingType.PlayStyle] = (int)lobby.style;
		RoomSettings[(int)Menu_OnlineRoom_RoomSetting.SettingType.PlayMode] = (int)lobby.mode;
		RoomSettings[(int)Menu_OnlineRoom_RoomSetting.SettingType.PlayerSkill] = (int)lobby.skill;
		RoomSettings[(int)Menu_OnlineRoom_RoomSetting.SettingType.EditPoint] = (int)lobby.point;
		RoomSettings[(int)Menu_OnlineRoom_RoomSetting.SettingType.LineCondition] = (int)lobby.lanQuality;

		GlobalParam.m_BattleRule = (lobby.mode == LOBBYINFO_PlayMode.Royal) ? (MatchType)lobby.match_royal : (MatchType)lobby.match_single;
	}

	// The settings list: a row a setting, showing the room's value; only the host may lock or open the room.
	private void SetupSettingItems()
	{
		if (m_SettingItems == null)
		{
			return;
		}
		for (int i = 0; i < m_SettingItems.Length && i < RoomSettings.Length; i++)
		{
			Menu_OnlineRoom_RoomSetting.SettingType type = (Menu_OnlineRoom_RoomSetting.SettingType)i;
			Menu_OnlineRoom_SettingItem item = m_SettingItems[i];
			item.caption = type.ToName();
			item.dropdown.ClearItems();
			item.dropdown.AddItems(type.List());
			item.dropdown.value = RoomSettings[i];
			item.dropdown.ClearOnChangeEvents();
			if (type == Menu_OnlineRoom_RoomSetting.SettingType.RoomLock && MonoSingleton<Network>.instance.IsHost())
			{
				m_Selectables[(int)Selection.RoomLock] = item.dropdown;
				item.dropdown.onChange += OnRoomLockChange;
			}
			else
			{
				item.state = Menu_OnlineRoom_SpriteSwap.State.Disabled;
			}
		}
	}

	private void SetupEvents()
	{
		Network network = MonoSingleton<Network>.instance;

		for (int i = 0; i < m_Selectables.Length; i++)
		{
			if (m_Selectables[i] == null)
			{
				continue;
			}
			Selection selection = (Selection)i;
			m_Selectables[i].onSelect += () => { if (!m_WindowOpen) Focus(selection); };
		}

		if (m_Matching != null)
		{
			m_Matching.onDeselect += Focus;
		}

		Menu_OnlineRoom_RoomNamePanel roomName = m_Selectables[(int)Selection.RoomName] as Menu_OnlineRoom_RoomNamePanel;
		if (roomName != null)
		{
			roomName.onWindowFocus += () => m_WindowOpen = true;
			roomName.onWindowLostFocus += () => m_WindowOpen = false;
			if (network.IsHost())
			{
				roomName.onDecide += roomName.ShowInputWindow;
				roomName.onChange += OnRoomNameChange;
			}
		}

		if (m_RulePanel != null)
		{
			m_RulePanel.onDecide += m_RulePanel.ShowWindow;
			m_RulePanel.onWindowFocus += () => m_WindowOpen = true;
			m_RulePanel.onWindowLostFocus += () => m_WindowOpen = false;
		}

		Menu_OnlineRoom_WrestlerPanel wrestler = m_Selectables[(int)Selection.Wrestler] as Menu_OnlineRoom_WrestlerPanel;
		if (wrestler != null)
		{
			wrestler.onDecide += wrestler.ShowWrestlerSelectWindow;
			wrestler.onWindowFocus += () => m_WindowOpen = true;
			wrestler.onWindowLostFocus += () => m_WindowOpen = false;
			wrestler.onWrestlerSelect += OnWrestlerSelect;
		}

		Menu_OnlineRoom_PlayerPanel player = m_Selectables[(int)Selection.Player] as Menu_OnlineRoom_PlayerPanel;
		if (player != null)
		{
			player.onDecide += player.ShowUserInfo;
		}

		if (m_Chat != null)
		{
			m_Chat.username = network.MySteamName();
			m_Chat.onDecide += m_Chat.Focus;
			m_Chat.onFocus += () => m_WindowOpen = true;
			m_Chat.onLostFocus += () => m_WindowOpen = false;
			m_Chat.onSubmit += (string username, string text) => MonoSingleton<Network>.instance.Send_RoomChatData(text);
		}

		Menu_OnlineRoom_StartPanel start = m_Selectables[(int)Selection.Start] as Menu_OnlineRoom_StartPanel;
		if (start != null)
		{
			start.onDecide += OnStart;
		}

		Menu_OnlineRoom_ExitPanel exit = m_Selectables[(int)Selection.Exit] as Menu_OnlineRoom_ExitPanel;
		if (exit != null)
		{
			exit.onDecide += exit.ShowWindow;
			exit.onWindowFocus += () => m_WindowOpen = true;
			exit.onWindowLostFocus += () => m_WindowOpen = false;
			exit.onExit += Leave;
		}
	}

	private void Focus(Selection selection)
	{
		if (m_Selectables[(int)selection] == null)
		{
			return;
		}
		if (m_Selectables[(int)m_Focus] != null && m_Focus != selection)
		{
			m_Selectables[(int)m_Focus].state = Menu_OnlineRoom_SpriteSwap.State.Normal;
		}
		m_Focus = selection;
		m_Selectables[(int)m_Focus].state = Menu_OnlineRoom_SpriteSwap.State.Highlighted;
	}

	// Applies the room message that Network took from the lobby chat this frame.
	private void UpdateRoomMessages(Network network)
	{
		ROOM_MANAGER room = network.Get_RoomManager();
		if (room != null && room.flg_set)
		{
			room.flg_set = false;
			if (m_Chat != null)
			{
				m_Chat.AddRoomLog(string.Empty, Color.white, room.message, Color.white);
			}
			if (m_Matching != null)
			{
				m_Matching.Update_WrestlerCombination();
			}
		}

		Lobby lobby = network.GetLobbyData();
		if (lobby == null || network.Get_DisSolution())
		{
			StartDisconnect();
			return;
		}

		switch (network.Get_UpdateRoomInfomation())
		{
			case CHAT_MESSAGE_TYPE.CHAT_TEXT:
				if (m_Chat != null)
				{
					m_Chat.AddRoomLog(network.ChatData.user_name, Color.yellow, network.ChatData.message, Color.white);
				}
				break;

			case CHAT_MESSAGE_TYPE.INFOMATION:
				SetRoomSettings(lobby);
				SetupSettingItems();
				if (m_Matching != null)
				{
					m_Matching.Update_WrestlerCombination();
				}
				break;

			case CHAT_MESSAGE_TYPE.UPDATE_RULES:
				if (m_RulePanel != null && !network.IsHost())
				{
					m_RulePanel.Set_RuleList(network.UpdateRoomInfomation_Value().rule_list);
				}
				break;

			// Network has just taken the host's line-up from this message: the panel shows it.
			case CHAT_MESSAGE_TYPE.UPDATE_WRESTLER_COMB:
				if (m_Matching != null)
				{
					m_Matching.SetWrestlerModel();
				}
				break;

			case CHAT_MESSAGE_TYPE.ERASE_WRESTLER_DATA:
				{
					int slot = network.UpdateRoomInfomation_Value().i_value;
					if (slot >= 0 && m_Matching != null)
					{
						m_Matching.DisplayOffWrestler((ePlayer)slot);
					}
				}
				break;
		}

		// A player's wrestler data is in whole (its last part may be read as no message): his plate
		// shows it. Only his plate is drawn, as SetWrestlerModel draws one: outside a line-up message
		// Network.Wrestler_Combination may still be its start value, not the panel's line-up.
		for (int i = 0; i < 4; i++)
		{
			if (m_Matching != null && Online_WrestlerData.flg_Init_Online_EditWrestler_Request[i] && Online_WrestlerData.Check_OL_GetWrestlerData_Ready(i))
			{
				Online_WrestlerData.flg_Init_Online_EditWrestler_Request[i] = false;
				m_Matching.DisplayWrestler((ePlayer)i, i, 0);
			}
		}
	}

	private void OnRoomNameChange(string roomname)
	{
		Network network = MonoSingleton<Network>.instance;
		Lobby lobby = network.GetLobbyData();
		if (lobby == null)
		{
			return;
		}
		lobby.name = roomname;
		network.SetLobbyData(Lobby.LOBBY_DATA_KEY_NAME, roomname);
		network.Send_RoomInfomationData();
	}

	private void OnRoomLockChange(int value)
	{
		Network network = MonoSingleton<Network>.instance;
		Lobby lobby = network.GetLobbyData();
		if (lobby == null)
		{
			return;
		}
		RoomSettings[(int)Menu_OnlineRoom_RoomSetting.SettingType.RoomLock] = value;
		lobby.key = (value == (int)Menu_OnlineRoom_RoomSetting.RoomLock.On);
		network.SetLobbyData(Lobby.LOBBY_DATA_KEY_FLG_KEYLOCK, lobby.key ? "1" : "0");
		network.Send_RoomInfomationData();
	}

	private void OnWrestlerSelect(WrestlerID wrestlerNo, int cos_slot_no)
	{
		Network network = MonoSingleton<Network>.instance;
		network.Send_RoomTextData_WrestlerData(wrestlerNo, cos_slot_no);
		network.SetLobbyMemberData(LobbyMember.LOBBY_MEMBER_KEY_WRESTLER_NO, ((int)wrestlerNo).ToString());
		network.SetLobbyMemberData(LobbyMember.LOBBY_MEMBER_KEY_WRESTLER_SLOT, cos_slot_no.ToString());
		if (m_Matching != null)
		{
			m_Matching.SetWrestlerNo((ePlayer)network.Get_Lobby_MyNumber(), (int)wrestlerNo, cos_slot_no);
		}
	}

	// The host starts once every member is ready; a member marks itself ready.
	private void OnStart()
	{
		Network network = MonoSingleton<Network>.instance;
		network.SetLobbyMemberData(LobbyMember.LOBBY_MEMBER_KEY_STATE, STATE_READY);
		if (!network.IsHost())
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			return;
		}
		Lobby lobby = network.GetLobbyData();
		if (lobby == null || !lobby.Get_LobbyMember_State_MatchReady())
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			return;
		}
		if (m_Matching != null)
		{
			int[] list = { -1, -1, -1, -1 };
			int[] list_wrestler = new int[4];
			m_Matching.Get_WrestlerCombination(list);
			// The host's match takes the line-up now; the members read it from the message sent here.
			list.CopyTo(network.Wrestler_Combination, 0);
			for (int i = 0; i < 4; i++)
			{
				list_wrestler[i] = (i < lobby.LobbyMembers.Length && lobby.LobbyMembers[i] != null) ? lobby.LobbyMembers[i].Wrestler_No : -1;
			}
			network.Send_RoomTextData_WrestlerCombination(list, list_wrestler);
		}
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		BeginMatch(network);
		// After BeginMatch: its Init_MatchStart clears the start flag.
		network.SetLobbyMemberData(LobbyMember.LOBBY_MEMBER_KEY_MATCH_START, MATCH_START);
	}

	// Both sides: the match takes the room's settings; the host opens its game server to the
	// members (the lobby tells them its SteamID), and everyone waits for a player id from it.
	private void BeginMatch(Network network)
	{
		Lobby lobby = network.GetLobbyData();
		GlobalParam.OnlineMatch_Init();
		GlobalParam.Lobby_Vs = lobby.vs;
		GlobalParam.Lobby_PlayStyle = lobby.style;
		GlobalParam.Lobby_MemberMax = lobby.num_player;
		GlobalParam.Lobby_PlayerNo = network.Get_Lobby_MyNumber();
		SetMatchSetting(network, lobby);
		network.Init_MatchStart();
		if (network.IsHost())
		{
			network.CreateGameServer();
			network.ConnectGameServer();
		}
		m_State = State.Connecting;
		m_Timer = 0f;
	}

	// The match takes the room's rules, and in each entry slot the member placed there with the
	// wrestler he chose; a member's pad is his player id on the game server (his lobby slot).
	private void SetMatchSetting(Network network, Lobby lobby)
	{
		if (lobby.mode == LOBBYINFO_PlayMode.Royal)
		{
			GlobalParam.m_BattleMode = GlobalParam.BattleMode.BattleRoyal;
		}
		int[] rules = (m_RulePanel != null) ? m_RulePanel.Get_RuleList() : lobby.Rule;
		for (int i = 0; i < rules.Length; i++)
		{
			GlobalParam.Set_BattleConfig_Value((GlobalParam.CFG_VAL)i, rules[i]);
		}
		GlobalParam.Set_MatchSetting_Rule();

		int[] slots = new int[GlobalDefine.PLAYER_NUM_MAX];
		network.Online_Wrestler_CostumeSlot(slots);
		for (int i = 0; i < slots.Length; i++)
		{
			int member = slots[i];
			if (member < 0 || member >= lobby.LobbyMembers.Length || lobby.LobbyMembers[member] == null)
			{
				continue;
			}
			MenuPadKind ctrl = network.MatchMode_Logic() ? MenuPadKind.COM : (MenuPadKind)((int)MenuPadKind.Pad1 + member);
			GlobalParam.Set_WrestlerData(i, ctrl, (WrestlerID)lobby.LobbyMembers[member].Wrestler_No, false);
		}
		GlobalParam.Set_MatchSetting_Wrestler(false);
	}

	private void StartDisconnect()
	{
		if (m_State == State.Disconnect)
		{
			return;
		}
		flg_DisconnectMessage = true;
		if (m_Chat != null)
		{
			m_Chat.AddRoomLog(string.Empty, Color.white, Menu_OnlineRoom_TextResources.Get(OnlineRoomText.LostConnection), Color.red);
		}
		m_State = State.Disconnect;
		m_Timer = 0f;
	}

	private void Leave()
	{
		Network network = MonoSingleton<Network>.instance;
		network.Send_RoomTextData_Erase_WrestlerData();
		network.LeaveLobby();
		flg_DisconnectMessage = false;
		GlobalParam.flg_IsOnline = false;
		SceneManager.LoadScene("Scene_Online_Menu");
	}
}
