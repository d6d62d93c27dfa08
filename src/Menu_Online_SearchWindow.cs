/*
 * Drives the online room search, join and create window. It runs Steam lobby requests as
 * coroutines, filters the results against menu choices, and reports each outcome through delegate
 * properties that the owning menu assigns. QuickSearch and Search both run GetRoomList first,
 * which fills the shared m_RoomList, and then filter a copy so the raw list stays intact. While a
 * request runs, Update animates trailing dots after the message in the MesWindow/Text label.
 * Failure modes instead hold their message for 1.5 seconds and then fire a callback. Callers set
 * the message with SetMesText, choose a mode with ChangeTextUpdate, and then turn animation on
 * with StartTextUpdate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/**
 * @brief オンラインシーンのルーム検索・入室ウィンドウメニュークラス
 */
public class Menu_Online_SearchWindow : Menu_Online_MenuBase
{
    /// <summary>
    /// Filter choices for the search menus. In each of these enums, 0 means no filter. For any
    /// other value, Search and QuickSearch subtract one and compare the result with the matching
    /// room field. For example, Vs.Human (2) keeps rooms whose vs converts to 1.
    /// </summary>
    public enum Vs
    {
        All,
        CPU,
        Human
    }
    public enum Style
    {
        All,
        Pro,
        Cement
    }
    public enum Player
    {
        All = 0,
        Two, 
        Three,
        Four
    }
    public enum Mode
    {
        All,
        Single,
        Tag,
        Royal
    }
    public enum Skill
    {
        All,
        Rookie,
        Experienced,
        Veteran,
        HallOfFamer,
        Unlimited
    }
    /// <summary>
    /// Search does not subtract one for these values; it maps them through a switch instead.
    /// Unlimited selects room point 2, Point280 selects 1, and Point180 selects 0.
    /// </summary>
    public enum Point
    {
        All,
        Unlimited,
        Point280,
        Point180
    }
    public enum Connect
    {
        All,
        Unlimited,
        Two,
        Three,
        Four
    }
    /// <summary>
    /// Selects what Update does while anime is set. Search and Join animate dots. SearchFailed,
    /// MissPass and FailedCreate wait 1.5 seconds and then fire onCloseWindow, onPasswordMiss or
    /// onCreateMiss. UnDraw and Logout do nothing.
    /// </summary>
    public enum DrawTextMode
    {
        Search,
        Join,
        SearchFailed,
        MissPass,
        UnDraw,
        FailedCreate,
        Logout
    }
    /// <summary>
    /// Label found in Awake; every text method writes to it directly, with no null check.
    /// </summary>
    private UnityEngine.UI.Text m_SearchText;
    /// <summary>
    /// Gate for Update: while it is false, no timing or callback runs. StartTextUpdate and both
    /// search coroutines set it. UnDraw and each 1.5-second failure callback clear it.
    /// </summary>
    private bool anime = false;
    [SerializeField, Header("テキストの更新間隔")]
    float TextUpdateInterval = 0.1f;
    [SerializeField, Header("テキストアニメーションのドットの最大数")]
    int DotMaxNum = 4;
    /// <summary>
    /// Seconds since the last dot step, or since a failure message appeared. All modes share it,
    /// which is why a mode change resets it.
    /// </summary>
    private float m_Time = 0;
    private int m_DotCnt = 0;
    private string m_DotText = string.Empty;
    private string m_MessageText = string.Empty;
    /// <summary>
    /// Unfiltered result of the latest GetRoomList; the searches copy it before removing entries.
    /// </summary>
    private List<Menu_Online_Room> m_RoomList = new List<Menu_Online_Room>();
    private DrawTextMode m_TextMode = DrawTextMode.UnDraw;
    public delegate void OnSearchSuccess(List<Menu_Online_Room> list, bool quicksearch);
    public delegate void OnSearchFailed(bool quicksearch);
    public delegate void OnJoinSuccess();
    public delegate void OnJoinFailed(bool quicksearch);
    public delegate void OnCloseWindow(bool quicksearch);
    public delegate void OnPasswordMiss();
    public delegate void OnCreateFailed();
    public delegate void OnCreateMiss();
    /// <summary>
    /// Callbacks set by the owner. All of them are invoked without a null check, so any callback on
    /// a path that runs must be assigned first.
    /// </summary>
    public OnSearchSuccess onSearchSuccess { get; set; }
    public OnSearchFailed onSearchFailed { get; set; }
    public OnJoinSuccess onJoinSuccess { get; set; }
    public OnJoinFailed onJoinFailed { get; set; }
    public OnCloseWindow onCloseWindow { get; set; }
    public OnPasswordMiss onPasswordMiss { get; set; }
    public OnCreateFailed onCreateFailed { get; set; }
    public OnCreateMiss onCreateMiss { get; set; }
    /// <summary>
    /// Remembers which kind of search ran last. The SearchFailed timeout can then pass it to
    /// onCloseWindow after the search coroutine has already finished.
    /// </summary>
    private bool m_QuickSearch = false;

    private void Awake()
    {
        m_SearchText = transform.Find("MesWindow/Text").GetComponent<UnityEngine.UI.Text>();
        m_SearchText.text = string.Empty;
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (anime)
        {
            switch (m_TextMode)
            {
                case DrawTextMode.Search:
                    SearchTextUpdate();
                    break;
                case DrawTextMode.Join:
                    SearchTextUpdate();
                    break;
                case DrawTextMode.SearchFailed:
                    FailedTextUpdate();
                    break;
                case DrawTextMode.MissPass:
                    PassMissTextUpdate();
                    break;
                case DrawTextMode.UnDraw:
                    break;
                case DrawTextMode.FailedCreate:
                    CreateFailedTextUpdate();
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Adds one dot per interval until DotMaxNum dots show, then shows the bare message and starts
    /// over. With the defaults 0.1 and 4, the label shows one, two, three and four dots and then
    /// none: five steps per cycle.
    /// </summary>
    void SearchTextUpdate()
    {
        m_Time += Time.deltaTime;
        if (m_Time > TextUpdateInterval)
        {
            m_DotCnt++;
            if (m_DotCnt > DotMaxNum)
            {
                m_DotText = string.Empty;
                m_SearchText.text = m_MessageText;
                m_DotCnt = 0;
            }
            else
            {
                m_DotText += ".";
                m_SearchText.text = m_MessageText + m_DotText;
            }
            // Resetting to 0 instead of subtracting the interval drops the overshoot, so each step
            // lasts at least one interval plus part of a frame.
            m_Time = 0;
        }
    }
    /// <summary>
    /// Holds the failure message for 1.5 seconds, then calls onCloseWindow with the last search
    /// kind. Clearing anime afterwards makes the callback fire only once.
    /// </summary>
    void FailedTextUpdate()
    {
        m_Time += Time.deltaTime;
        if (m_Time > 1.5f)
        {
            onCloseWindow(m_QuickSearch);
            m_Time = 0;
            anime = false;
        }
    }
    /// <summary>
    /// Same 1.5-second hold for a failed room creation, ending in a single onCreateMiss call.
    /// </summary>
    void CreateFailedTextUpdate()
    {
        m_Time += Time.deltaTime;
        if (m_Time > 1.5f)
        {
            onCreateMiss();
            m_Time = 0;
            anime = false;
        }
    }
    /// <summary>
    /// Same 1.5-second hold for a wrong password, ending in a single onPasswordMiss call.
    /// </summary>
    void PassMissTextUpdate()
    {
        m_Time += Time.deltaTime;
        if (m_Time > 1.5f)
        {
            onPasswordMiss();
            m_Time = 0;
            anime = false;
        }
    }
    /// <summary>
    /// Sets the base text that dots are appended to and shows it at once. A running animation keeps
    /// its dot count, so the next step adds dots to the new text.
    /// </summary>
    public void SetMesText(string str)
    {
        m_MessageText = str;
        m_SearchText.text = m_MessageText;
    }
    /// <summary>
    /// Resets timing and dots for a new mode. Only UnDraw stops the animation; any other mode stays
    /// idle until StartTextUpdate is called, so call this method first and StartTextUpdate after
    /// it.
    /// </summary>
    public void ChangeTextUpdate(DrawTextMode mode)
    {
        m_TextMode = mode;
        m_Time = 0;
        m_DotCnt = 0;
        m_DotText = string.Empty;
        if (mode == DrawTextMode.UnDraw)
        {
            anime = false;
        }
    }
    /// <summary>
    /// Turns Update on and restarts the timer, but leaves m_DotCnt unchanged; ChangeTextUpdate or
    /// QuickSearch resets it.
    /// </summary>
    public void StartTextUpdate()
    {
        anime = true;
        m_Time = 0;
    }

    /// <summary>
    /// Requests the lobby list, then polls once per frame until the network layer stops waiting.
    /// Each returned Lobby is converted into a Menu_Online_Room. If the request fails or the list
    /// is null or empty, m_RoomList stays empty and the searches report onSearchFailed.
    /// </summary>
    IEnumerator GetRoomList()
    {
        m_RoomList.Clear();
        bool result = false;
        Network.instance.FindLobby();

        while (true)
        {
            if (Network.instance.IsWaiting())
            {
                yield return null;
            }
            else
            {
                result = Network.instance.IsResult();
                if (result)
                {
                    List<Lobby> list = Network.instance.GetListLobbies();
                    if (list != null && list.Count > 0)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            // Enum-typed lobby fields are cast to int for the room constructor,
                            // and key is passed as a bool.
                            m_RoomList.Add(new Menu_Online_Room(
                                list[i].room_id,
                                list[i].key ? true : false,
                                list[i].password,
                                list[i].LobbyName,
                                list[i].num_player,
                                list[i].player,
                                (int)list[i].vs,
                                (int)list[i].style,
                                (int)list[i].mode,
                                (int)list[i].match_single,
                                (int)list[i].match_royal,
                                (int)list[i].skill,
                                (int)list[i].point,
                                (int)list[i].lanQuality,
                                list[i].lan));
                            // Indexing by i works because m_RoomList was cleared at the start and
                            // receives one room per lobby in order, so entry i is the room just
                            // added.
                            m_RoomList[i].Set_SteamID(list[i].SteamIDLobby);
                        }
                    }
                }
                break;
            }
        }
    }
    /// <summary>
    /// Opens a public lobby sized from room.allPlayer and waits for the result. On success it
    /// writes the room settings and this player's parameters to the lobby, starts the game server
    /// and calls onJoinSuccess. On failure it calls onCreateFailed.
    /// </summary>
    public IEnumerator CreateRoom(Menu_Online_Room room)
    {
        bool result = false;
        yield return null;
        LobbyType lobby_type = LobbyType.Public;
        // Stays 2 for any allPlayer value other than Two, Three and Four.
        int max_member = 2;
        switch (room.allPlayer)
        {
            case Menu_Online_Room.MaxPlayer.Two:
                max_member = 2;
                break;
            case Menu_Online_Room.MaxPlayer.Three:
                max_member = 3;
                break;
            case Menu_Online_Room.MaxPlayer.Four:
                max_member = 4;
                break;
            default:
                break;
        }
        Network.instance.CreateLobby(lobby_type, max_member);

        while (true)
        {
            if (Network.instance.IsWaiting())
            {
                yield return null;
            }
            else
            {
                result = Network.instance.IsResult();
                if (result)
                {
                    Network.instance.SetLobbyData(room);
                    Network.instance.SetLobby_MyParam();
                    Network.instance.CreateGameServer();
                    onJoinSuccess();

                }
                else
                {
                    onCreateFailed();
                }
                break;
            }
        }
    }
    /// <summary>
    /// Joins the lobby behind the room. If the room has no lobby id, it fails at once without a
    /// network call. quicksearch is only passed through to onJoinFailed.
    /// </summary>
    public IEnumerator JoinRoom(Menu_Online_Room room, bool quicksearch)
    {
        if (room.SteamIDLobby == Steamworks.CSteamID.Nil)
        {
            onJoinFailed(quicksearch);
            yield break;
        }
        Network.instance.JoinLobby(room.SteamIDLobby);
        while (true)
        {
            if (Network.instance.IsWaiting())
            {
                yield return null;
            }
            else
            {
                if (Network.instance.IsResult())
                {
                    Network.instance.SetLobby_MyParam();
                    onJoinSuccess();
                }
                else
                {
                    onJoinFailed(quicksearch);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Fetches all lobbies, drops locked rooms, filters by vs and style, sorts with
    /// Menu_Online_Room.CompareNumAsc, and reports with quicksearch true. It sets the Search mode
    /// and anime directly rather than through ChangeTextUpdate.
    /// </summary>
    public IEnumerator QuickSearch(int vs = (int)Vs.All, int style = (int)Style.All)
    {
        m_TextMode = DrawTextMode.Search;
        anime = true;

        Coroutine getroomlist = StartCoroutine(GetRoomList());
        // Yielding the Coroutine object suspends this method until GetRoomList finishes, so
        // m_RoomList is complete below.
        yield return getroomlist;


        // Filters run on a copy so that m_RoomList keeps every room.
        List<Menu_Online_Room> roomList = new List<Menu_Online_Room>(m_RoomList);
        for (int i = 0; i < roomList.Count; i++)
        {
            if (roomList[i].key)
            {
                // Stepping i back after RemoveAt re-checks the element that shifted into slot i.
                // Without it, the room right after each removed one would be skipped.
                roomList.RemoveAt(i);
                i--;
            }
        }

        // A one-frame yield follows each filter pass, spreading the work over several frames.
        yield return null;
        if (vs != (int)Vs.All)
        {
            for (int i = 0; i < roomList.Count; i++)
            {
                if ((vs - 1) != (int)roomList[i].vs)
                {
                    roomList.RemoveAt(i);
                    i--;
                }
            }
        }

        yield return null;
        if (style != (int)Style.All)
        {
            for (int i = 0; i < roomList.Count; i++)
            {
                if ((style - 1) != (int)roomList[i].style)
                {
                    roomList.RemoveAt(i);
                    i--;
                }
            }
        }

        yield return null;
        if (roomList.Count > 0)
        {
            m_QuickSearch = true;
            roomList.Sort(Menu_Online_Room.CompareNumAsc);
            onSearchSuccess(roomList, m_QuickSearch);
            // Dot state is reset so the next animated message starts with no dots.
            m_Time = 0;
            m_DotCnt = 0;
        }
        else
        {
            m_QuickSearch = true;
            onSearchFailed(m_QuickSearch);
            m_Time = 0;
            m_DotCnt = 0;
        }
    }

    /// <summary>
    /// Custom search. Unlike QuickSearch, it keeps locked rooms, applies every criterion below,
    /// does not sort, and reports with quicksearch false. For each argument, 0 means no filter.
    /// </summary>
    public IEnumerator Search(int vs = (int)Vs.All, int style = (int)Style.All,
        int player = (int)Player.All, int mode = (int)Mode.All,
        int match = 0, int skill = (int)Skill.All,
        int point = (int)Point.All, int connect = (int)Connect.All)
    {
        m_TextMode = DrawTextMode.Search;
        anime = true;

        Coroutine getroomlist = StartCoroutine(GetRoomList());
        yield return getroomlist;


        List<Menu_Online_Room> roomList = new List<Menu_Online_Room>(m_RoomList);

        if (vs != (int)Vs.All)
        {
            for (int i = 0; i < roomList.Count; i++)
            {
                if ((vs - 1) != (int)roomList[i].vs)
                {
                    roomList.RemoveAt(i);
                    i--;
                }
            }
        }

        yield return null;
        if (style != (int)Style.All)
        {
            for (int i = 0; i < roomList.Count; i++)
            {
                if ((style - 1) != (int)roomList[i].style)
                {
                    roomList.RemoveAt(i);
                    i--;
                }
            }
        }

        yield return null;
        if (player != (int)Player.All)
        {
            for (int i = 0; i < roomList.Count; i++)
            {
                // Player.Two (1) becomes 0 and is compared with the room's allPlayer converted to
                // int.
                if ((player - 1) != (int)roomList[i].allPlayer)
                {
                    roomList.RemoveAt(i);
                    i--;
                }
            }
        }

        yield return null;
        if (mode != (int)Mode.All)
        {
            for (int i = 0; i < roomList.Count; i++)
            {
                if ((mode - 1) != (int)roomList[i].mode)
                {
                    roomList.RemoveAt(i);
                    i--;
                }
            }
        }

        yield return null;
        // match has no enum; 0 means any. Other values, minus one, are compared with match2 for
        // Royal-mode rooms and with match1 for all other modes. The same number therefore selects
        // a different rule depending on the room's mode.
        if (match != 0)
        {
            for (int i = 0; i < roomList.Count; i++)
            {
                if (roomList[i].mode == Menu_Online_Room.PlayMode.Royal)
                {
                    if ((match - 1) != (int)roomList[i].match2)
                    {
                        roomList.RemoveAt(i);
                        i--;
                    }
                }
                else
                {
                    if ((match - 1) != (int)roomList[i].match1)
                    {
                        roomList.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        if (skill != (int)Skill.All)
        {
            for (int i = 0; i < roomList.Count; i++)
            {
                if ((skill - 1) != (int)roomList[i].skill)
                {
                    roomList.RemoveAt(i);
                    i--;
                }
            }
        }
        yield return null;
        if (point != (int)Point.All)
        {
            int size = 0;
            // Example: point = Point.Point280 (2) gives size 1, so only rooms whose point is 1
            // remain. A value outside the enum keeps size 0 and therefore acts like Point180.
            switch (point)
            {
                case (int)Point.Unlimited:
                    size = 2;
                    break;
                case (int)Point.Point280:
                    size = 1;
                    break;
                case (int)Point.Point180:
                    size = 0;
                    break;
                default:
                    break;
            };

            for (int i = 0; i < roomList.Count; i++)
            {
                if (size != (int)roomList[i].point)
                {
                    roomList.RemoveAt(i);
                    i--;
                }
            }
        }

        yield return null;
        if (connect != (int)Connect.All)
        {
            for (int i = 0; i < roomList.Count; i++)
            {
                // Connect.Two (2) keeps rooms whose lanQuality converts to 1.
                if ((connect - 1) != (int)roomList[i].lanQuality)
                {
                    roomList.RemoveAt(i);
                    i--;
                }
            }
        }

        yield return null;
        // Unlike QuickSearch, this path does not reset the dot state.
        if (roomList.Count > 0)
        {
            m_QuickSearch = false;
            onSearchSuccess(roomList, m_QuickSearch);
        }
        else
        {
            m_QuickSearch = false;
            onSearchFailed(m_QuickSearch);
        }
    }
}
