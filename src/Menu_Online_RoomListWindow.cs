/*
 * Drives an online room list window: a header of ten sortable columns above a list that shows at
 * most eleven rooms at a time, scrolled over a longer room list. Awake finds the header buttons,
 * wires their select, move, click and cancel events and sets their labels; Start hides the parts,
 * loads the row prefab from Resources, then shows them again and re-enables the component. The
 * owner hands over rooms with InitRoomInfo and then builds the rows with CreateRoomItems;
 * DestroyAllRoomObj removes them. The rows are reused: sorting, scrolling and cursor moves change
 * m_RoomList, m_StartIndex and m_ListIndex, and SetRoomInfoText then rewrites the visible rows.
 * Choosing a row stores that room and fires onRoomDicided, and cancelling fires onCancel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System.Collections;

public class Menu_Online_RoomListWindow : Menu_Online_MenuBase
{
    #region Valiable...

    /// <summary>
    /// Called by Cancel, which the cancel event of any header or row reaches. It is invoked without
    /// a null check, so the owner must set it before the window takes input.
    /// </summary>
    public delegate void OnCancel();
    public OnCancel onCancel { get; set; }

    /// <summary>
    /// Called by RoomDecided with the room behind the chosen row, after m_SelectRoom has been set
    /// to it. Like onCancel, it is invoked without a null check.
    /// </summary>
    public delegate void OnRoomDicided(Menu_Online_Room room);
    public OnRoomDicided onRoomDicided { get; set; }

    /// <summary>
    /// Shown in the key column when the room's key flag is true; m_UnLockSprite is shown when it is
    /// false.
    /// </summary>
    [SerializeField]
    private Sprite m_LockSprite;

    [SerializeField]
    private Sprite m_UnLockSprite;


    /// <summary>
    /// m_Line0 to m_Line5 are picked by the room's lan value 0 to 5 in SetData. Any other value
    /// also falls back to m_Line0.
    /// </summary>
    [SerializeField]
    private Sprite m_Line0;
    [SerializeField]
    private Sprite m_Line1;
    [SerializeField]
    private Sprite m_Line2;
    [SerializeField]
    private Sprite m_Line3;
    [SerializeField]
    private Sprite m_Line4;
    [SerializeField]
    private Sprite m_Line5;

    /// <summary>
    /// Component on the row prefab loaded in Start. It stays null until that load finishes, so
    /// CreateRoomItems must not run before then.
    /// </summary>
    private Menu_Online_RoomListItem m_ListItemBase;
    /// <summary>
    /// The "List" child. Rows are instantiated under it, and GetChildIndex takes a row's position
    /// among its children as the cursor row.
    /// </summary>
    private Transform m_ListParentObj;

    /// <summary>
    /// Unsorted copy of the rooms from InitRoomInfo. SortData rebuilds m_RoomList from it on every
    /// header press, so sorts never stack on one another.
    /// </summary>
    private List<Menu_Online_Room> m_BaseRoomList = new List<Menu_Online_Room>();
    /// <summary>
    /// The order currently shown. Rows display m_RoomList[m_StartIndex + i], and a row's
    /// roomLocalID indexes into this list.
    /// </summary>
    private List<Menu_Online_Room> m_RoomList = new List<Menu_Online_Room>();
    /// <summary>
    /// Placeholder returned by GetSelectedRoom until a row has been chosen.
    /// </summary>
    private Menu_Online_Room m_SelectRoom = new Menu_Online_Room(0, false, string.Empty, string.Empty, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 4);

    /// <summary>
    /// Row objects, at most RowMax of them. They are created once by CreateRoomItems and rewritten
    /// in place when the list scrolls or is sorted.
    /// </summary>
    private List<Menu_Online_RoomListItem> m_RoomObjList = new List<Menu_Online_RoomListItem>();

    #region Hader valiabale...

    /// <summary>
    /// The order must match HeaderItemName, because (int)HeaderItem indexes that array as well as
    /// m_Sort, m_HeaderBG and m_HeaderCursor.
    /// </summary>
    public enum HeaderItem
    {
        Key,
        Name,
        Num,
        Vs,
        Style,
        Mode,
        Match,
        Skill,
        Connect,
        Line

    }

    /// <summary>
    /// Three background sprites for one header width: normal when unsorted, sort1 after an
    /// ascending sort, and sort2 after a descending one.
    /// </summary>
    [Serializable]
    private struct HeaderSprite{
        public Sprite normal;
        public Sprite sort1;
        public Sprite sort2;
    }
    [SerializeField]
    private HeaderSprite[] m_HeaderSprite = new HeaderSprite[7];

    /// <summary>
    /// Background images of the ten headers, found in Awake. Their sprite shows each column's sort
    /// state.
    /// </summary>
    private Image[] m_HeaderBG = new Image[10];

    /// <summary>
    /// Each header button's own image. Awake makes it transparent, and it is made opaque only while
    /// that header is selected.
    /// </summary>
    private Image[] m_HeaderCursor = new Image[10];

    /// <summary>
    /// Each header's index into m_HeaderSprite, chosen by column width. The values must stay below
    /// the length of m_HeaderSprite, which defaults to 7.
    /// </summary>
    private readonly int[] HeaderSprWidth = { 5, 1, 2, 6, 3, 3, 3, 4, 3, 0 };

    /// <summary>
    /// Most rows ever created, so with 30 rooms only 11 rows exist and scrolling shifts the data
    /// shown in them.
    /// </summary>
    private readonly int RowMax = 11;

    /// <summary>
    /// Paths from this window to each header button, in HeaderItem order. The button's BackGround
    /// sibling and its Text child are found from these paths.
    /// </summary>
    private string[] HeaderItemName = { "Header/Key/Button",
                                        "Header/Name/Button",
                                        "Header/Num/Button",
                                        "Header/Vs/Button",
                                        "Header/Style/Button",
                                        "Header/Mode/Button",
                                        "Header/Match/Button",
                                        "Header/Skill_Point/Button",
                                        "Header/Connect/Button",
                                        "Header/Line/Button" };

    /// <summary>
    /// The last header that received select. HeaderDecided sorts by this column, and MoveCursor
    /// returns the selection to it when Up leaves the top of the list.
    /// </summary>
    private HeaderItem m_SelectHeader = HeaderItem.Name;

    private enum Sort
    {
        Asc,
        Desc,
        None
    }
    /// <summary>
    /// Sort state of each header. At most one entry is ever something other than None after
    /// SortData, because SortData resets all the others.
    /// </summary>
    private Sort[] m_Sort = new Sort[10];

    /// <summary>
    /// Index in m_RoomList of the room shown in the first row. It is kept between 0 and
    /// m_RoomList.Count minus the row count.
    /// </summary>
    private int m_StartIndex = 0;
    /// <summary>
    /// Row of the cursor within the visible rows, 0 to row count minus 1. It is not an index into
    /// m_RoomList.
    /// </summary>
    private int m_ListIndex = 0;

    #endregion

    #endregion

    #region Unity function...

    private void Awake()
    {
        /*Init*/
        for (int i = 0; i < HeaderItemName.Length; i++)
        {
            // All headers start unsorted, and each one's cursor image starts fully transparent.
            m_Sort[i]       = Sort.None;
            // The path climbs from the button to its parent and takes the BackGround object found
            // there.
            m_HeaderBG[i]   = transform.Find(HeaderItemName[i] + "/../BackGround").GetComponent<Image>();
            m_HeaderCursor[i] = transform.Find(HeaderItemName[i]).GetComponent<Image>();
            m_HeaderCursor[i].color = new Color(0, 0, 0, 0);

            // HeaderSprWidth maps header i to the sprite set that fits its width, for example Name
            // (1) uses m_HeaderSprite[1].
            m_HeaderBG[i].sprite = m_HeaderSprite[HeaderSprWidth[i]].normal;
        }
        
        for (int i = 0; i < HeaderItemName.Length; i++)
        {
            // A copy of i for the lambda below. A for loop shares one variable, so without the
            // copy every lambda would read i after the loop ended (10) and index past
            // HeaderItemName.
            int index = i;
            // Click and submit both lead to HeaderDecided. Pointer enter selects the header first,
            // so a click sorts the column it lands on.
            transform.Find(HeaderItemName[i]).GetComponent<Menu_Online_UIEventHandler>().onPointerClick += HeaderDecided;
            transform.Find(HeaderItemName[i]).GetComponent<Menu_Online_UIEventHandler>().onPointerEnter += OnPointerEnter;
            // Sends the Button a pointer exit right after it has been entered, so its hover state
            // is dropped at once and hovering works only through the selection made by
            // OnPointerEnter.
            transform.Find(HeaderItemName[i]).GetComponent<Menu_Online_UIEventHandler>().onPointerEnter += (PointerEventData eventData) => {
                Button button = transform.Find(HeaderItemName[index]).GetComponent<Button>();
                button.OnPointerExit(eventData);
            };
            transform.Find(HeaderItemName[i]).GetComponent<Menu_Online_UIEventHandler>().onSubmit += HeaderDecided;
            transform.Find(HeaderItemName[i]).GetComponent<Menu_Online_UIEventHandler>().onCancel += _ =>
            {
                Cancel();
            };
        }

        /*Key*/
        Menu_Online_UIEventHandler keyHandler = transform.Find(HeaderItemName[0]).GetComponent<Menu_Online_UIEventHandler>();
        // Each header block below follows the same pattern: select records the column in
        // m_SelectHeader and shows its cursor image, deselect hides it again, and Down moves to
        // the first row through MoveListFromHeader.
        keyHandler.onSelect += _ => {
            m_SelectHeader = HeaderItem.Key;
        }; 
        keyHandler.onSelect += _ => {
            m_HeaderCursor[0].color = new Color(1, 1, 1, 1);
        };
        keyHandler.onDeselect += _ => {
            m_HeaderCursor[0].color = new Color(1, 1, 1, 0);
        };
        keyHandler.onMove += MoveListFromHeader;
        // The cursor sound plays only for Down or Right on Key, the leftmost column. No header
        // plays it for Up.
        keyHandler.onMove += (eventData) =>
        {
            if (eventData.moveDir == MoveDirection.Down || eventData.moveDir == MoveDirection.Right)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            }
        };
 

        /*Name*/
        Menu_Online_UIEventHandler nameHandler = transform.Find(HeaderItemName[1]).GetComponent<Menu_Online_UIEventHandler>();
        nameHandler.onSelect += _ => {
            m_SelectHeader = HeaderItem.Name;
        };
        nameHandler.onSelect += _ => {
            m_HeaderCursor[1].color = new Color(1, 1, 1, 1);
        };
        nameHandler.onDeselect += _ => {
            m_HeaderCursor[1].color = new Color(1, 1, 1, 0);
        };
        nameHandler.onMove += MoveListFromHeader;
        nameHandler.onMove += (eventData) =>
        {
            // Middle columns play the sound for Left, Down and Right.
            if (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Down || eventData.moveDir == MoveDirection.Right)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            }
        };

        /*Num*/
        Menu_Online_UIEventHandler numHandler = transform.Find(HeaderItemName[2]).GetComponent<Menu_Online_UIEventHandler>();
        numHandler.onSelect += _ => {
            m_SelectHeader = HeaderItem.Num;
        };
        numHandler.onSelect += _ => {
            m_HeaderCursor[2].color = new Color(1, 1, 1, 1);
        };
        numHandler.onDeselect += _ => {
            m_HeaderCursor[2].color = new Color(1, 1, 1, 0);
        };
        numHandler.onMove += MoveListFromHeader;
        numHandler.onMove += (eventData) =>
        {
            if (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Down || eventData.moveDir == MoveDirection.Right)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            }
        };

        /*Vs*/
        Menu_Online_UIEventHandler vsHandler = transform.Find(HeaderItemName[3]).GetComponent<Menu_Online_UIEventHandler>();
        vsHandler.onSelect += _ => {
            m_SelectHeader = HeaderItem.Vs;
        };
        vsHandler.onSelect += _ => {
            m_HeaderCursor[3].color = new Color(1, 1, 1, 1);
        };
        vsHandler.onDeselect += _ => {
            m_HeaderCursor[3].color = new Color(1, 1, 1, 0);
        };
        vsHandler.onMove += MoveListFromHeader;
        vsHandler.onMove += (eventData) =>
        {
            if (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Down || eventData.moveDir == MoveDirection.Right)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            }
        };

        /*Style*/
        Menu_Online_UIEventHandler styleHandler = transform.Find(HeaderItemName[4]).GetComponent<Menu_Online_UIEventHandler>();
        styleHandler.onSelect += _ => {
            m_SelectHeader = HeaderItem.Style;
        };
        styleHandler.onSelect += _ => {
            m_HeaderCursor[4].color = new Color(1, 1, 1, 1);
        };
        styleHandler.onDeselect += _ => {
            m_HeaderCursor[4].color = new Color(1, 1, 1, 0);
        };
        styleHandler.onMove += MoveListFromHeader;
        styleHandler.onMove += (eventData) =>
        {
            if (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Down || eventData.moveDir == MoveDirection.Right)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            }
        };

        /*Mode*/
        Menu_Online_UIEventHandler modeHandler = transform.Find(HeaderItemName[5]).GetComponent<Menu_Online_UIEventHandler>();
        modeHandler.onSelect += _ => {
            m_SelectHeader = HeaderItem.Mode;

        };
        modeHandler.onSelect += _ => {
            m_HeaderCursor[5].color = new Color(1, 1, 1, 1);
        };
        modeHandler.onDeselect += _ => {
            m_HeaderCursor[5].color = new Color(1, 1, 1, 0);
        };
        modeHandler.onMove += MoveListFromHeader;
        modeHandler.onMove += (eventData) =>
        {
            if (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Down || eventData.moveDir == MoveDirection.Right)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            }
        };

        /*Match*/
        Menu_Online_UIEventHandler matchHandler = transform.Find(HeaderItemName[6]).GetComponent<Menu_Online_UIEventHandler>();
        matchHandler.onSelect += _ => {
            m_SelectHeader = HeaderItem.Match;
        };
        matchHandler.onSelect += _ => {
            m_HeaderCursor[6].color = new Color(1, 1, 1, 1);
        };
        matchHandler.onDeselect += _ => {
            m_HeaderCursor[6].color = new Color(1, 1, 1, 0);
        };
        matchHandler.onMove += MoveListFromHeader;
        matchHandler.onMove += (eventData) =>
        {
            if (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Down || eventData.moveDir == MoveDirection.Right)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            }
        };

        /*Skill*/
        Menu_Online_UIEventHandler skillHandler = transform.Find(HeaderItemName[7]).GetComponent<Menu_Online_UIEventHandler>();
        skillHandler.onSelect += _ => {
            m_SelectHeader = HeaderItem.Skill;
        };
        skillHandler.onSelect += _ => {
            m_HeaderCursor[7].color = new Color(1, 1, 1, 1);
        };
        skillHandler.onDeselect += _ => {
            m_HeaderCursor[7].color = new Color(1, 1, 1, 0);
        };
        skillHandler.onMove += MoveListFromHeader;
        skillHandler.onMove += (eventData) =>
        {
            if (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Down || eventData.moveDir == MoveDirection.Right)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            }
        };

        /*Connect*/
        Menu_Online_UIEventHandler connectHandler = transform.Find(HeaderItemName[8]).GetComponent<Menu_Online_UIEventHandler>();
        connectHandler.onSelect += _ => {
            m_SelectHeader = HeaderItem.Connect;
        };
        connectHandler.onSelect += _ => {
            m_HeaderCursor[8].color = new Color(1, 1, 1, 1);
        };
        connectHandler.onDeselect += _ => {
            m_HeaderCursor[8].color = new Color(1, 1, 1, 0);
        };
        connectHandler.onMove += MoveListFromHeader;
        connectHandler.onMove += (eventData) =>
        {
            if (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Down || eventData.moveDir == MoveDirection.Right)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            }
        };

        /*Line*/
        Menu_Online_UIEventHandler lineHandler = transform.Find(HeaderItemName[9]).GetComponent<Menu_Online_UIEventHandler>();
        lineHandler.onSelect += _ => {
            m_SelectHeader = HeaderItem.Line;
        };
        lineHandler.onSelect += _ => {
            m_HeaderCursor[9].color = new Color(1, 1, 1, 1);
        };
        lineHandler.onDeselect += _ => {
            m_HeaderCursor[9].color = new Color(1, 1, 1, 0);
        };
        lineHandler.onMove += MoveListFromHeader;
        lineHandler.onMove += (eventData) =>
        {
            // Line is the rightmost column, so only Left and Down play the sound.
            if (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Down)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            }
        };

        // Every header except Match gets its label text here, from the first Text under its
        // button.
        Text tKeyText = this.transform.Find(HeaderItemName.GetValue((int)HeaderItem.Key).ToString()).GetComponentInChildren<Text>();
        tKeyText.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_List_Key);
        Text tNameText = this.transform.Find(HeaderItemName.GetValue((int)HeaderItem.Name).ToString()).GetComponentInChildren<Text>();
        tNameText.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_List_Name);
        Text tNumText = this.transform.Find(HeaderItemName.GetValue((int)HeaderItem.Num).ToString()).GetComponentInChildren<Text>();
        tNumText.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Num);
        Text tVsText = this.transform.Find(HeaderItemName.GetValue((int)HeaderItem.Vs).ToString()).GetComponentInChildren<Text>();
        tVsText.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Vs);
        Text tStyleText = this.transform.Find(HeaderItemName.GetValue((int)HeaderItem.Style).ToString()).GetComponentInChildren<Text>();
        tStyleText.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Style);
        Text tModeText = this.transform.Find(HeaderItemName.GetValue((int)HeaderItem.Mode).ToString()).GetComponentInChildren<Text>();
        tModeText.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Mode);
        Text tSkillPointText = this.transform.Find(HeaderItemName.GetValue((int)HeaderItem.Skill).ToString()).GetComponentInChildren<Text>();
        tSkillPointText.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_List_Skill_Point);
        Text tConnectText = this.transform.Find(HeaderItemName.GetValue((int)HeaderItem.Connect).ToString()).GetComponentInChildren<Text>();
        tConnectText.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Connect);
        Text tLineText = this.transform.Find(HeaderItemName.GetValue((int)HeaderItem.Line).ToString()).GetComponentInChildren<Text>();
        tLineText.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_List_Line);

    }
    #endregion
    #region FirstUpdate

    // Use this for initialization
    IEnumerator Start () {

        // The component stays disabled while the row prefab loads. The Blocker, Header and List
        // children stay hidden until the load is over.
        this.enabled = false;

        GameObject objBlocker = this.transform.Find("Blocker").gameObject;
        GameObject objHeader = this.transform.Find("Header").gameObject;
        m_ListParentObj = this.transform.Find("List").gameObject.transform;
        objBlocker.SetActive(false);
        objHeader.SetActive(false);
        m_ListParentObj.gameObject.SetActive(false);

        // Waits for LoadAsyncAsset to finish before going on, so m_ListItemBase has been set by
        // the time the parts are shown again.
        yield return StartCoroutine(LoadAsyncAsset("Interface/OnlineMenu/Prefabs/RoomListItem", (asset) =>
        {
            m_ListItemBase = (asset as GameObject).GetComponent<Menu_Online_RoomListItem>();
        }));

        SetActive(false);

        objBlocker.SetActive(true);
        objHeader.SetActive(true);
        m_ListParentObj.gameObject.SetActive(true);

        this.enabled = true;

    }

    #endregion

    #region MonoBehaviour...

    // Update is called once per frame
    void Update () {

    }

    #endregion

    #region Public...

    /// <summary>
    /// Copies the rooms out of the caller's list, so the caller's List object is not kept. Visible
    /// rows are not refreshed here; CreateRoomItems or a later refresh has to follow.
    /// </summary>
    public void InitRoomInfo(List<Menu_Online_Room> list)
    {
        m_RoomList.Clear();
        m_BaseRoomList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            m_BaseRoomList.Add(list[i]);
        }
        // A separate list from m_BaseRoomList, so sorting the view never reorders the base order.
        m_RoomList = new List<Menu_Online_Room>(m_BaseRoomList);
    }


    /// <summary>
    /// Builds one row for each room up to RowMax, so 5 rooms give 5 rows and 30 rooms give 11. Each
    /// row is named by its index and filled from m_RoomList[i]. The cursor and scroll are reset to
    /// the top, then navigation is linked and all sort states are cleared. It indexes m_RoomObjList
    /// by i right after Add, so the list must be empty, meaning DestroyAllRoomObj must run before a
    /// rebuild.
    /// </summary>
    public void CreateRoomItems()
    {
        for (int i = 0; i < RowMax; i++)
        {
            if (i >= m_RoomList.Count)
            {
                break;
            }

            m_RoomObjList.Add(Instantiate(m_ListItemBase, m_ListParentObj, false));
            m_RoomObjList[i].SetActive(true);
            m_RoomObjList[i].name = i.ToString();

            SetData(m_RoomObjList[i], m_RoomList[i], i);
            SetEventHandler(m_RoomObjList[i].GetComponent<Menu_Online_UIEventHandler>());
        }

        m_StartIndex = 0;
        m_ListIndex = 0;

        SetNavigation();

        InitSortState();
    }

    /// <summary>
    /// Destroys every row object and empties m_RoomObjList, so a later CreateRoomItems starts from
    /// index 0.
    /// </summary>
    public void DestroyAllRoomObj()
    {
        for (int i = 0; i < RowMax; i++)
        {
            if (i >= m_RoomObjList.Count)
            {
                break;
            }

            Destroy(m_RoomObjList[i].gameObject);
        }

        m_RoomObjList.Clear();
    }

    /// <summary>
    /// Links each row's Up and Down to its neighbours. The top row has no Up target, because
    /// MoveCursor handles Up there by scrolling or jumping to the header, and the bottom row has no
    /// Down target.
    /// </summary>
    private void SetNavigation()
    {
        for (int i = 0; i < RowMax; i++)
        {
            if (i >= m_RoomObjList.Count)
            {
                break;
            }

            if (i == 0)
            {
                m_RoomObjList[i].selectOnUp = null;
            }
            else
            {
                m_RoomObjList[i].selectOnUp = m_RoomObjList[i - 1].selectable;
            }

            if (i == m_RoomObjList.Count - 1)
            {
                m_RoomObjList[i].selectOnDown = null;
            }
            else
            {
                m_RoomObjList[i].selectOnDown = m_RoomObjList[i + 1].selectable;
            }

        }
    }

    /// <summary>
    /// Turns one room into display values for a row. Enum fields become localized text through
    /// Menu_Online_TextResources, except single and tag match names, which come from
    /// StringData.MatchType. localID is the room's index in m_RoomList.
    /// </summary>
    private void SetData(Menu_Online_RoomListItem item, Menu_Online_Room list, int localID)
    {
        // Row index into StringData.MatchType, taken from the saved language option. It is used
        // only by the match column.
        int language = (int)(SaveData.inst.optionSettings.language);

        item.keySprite = list.key ? m_LockSprite : m_UnLockSprite;

        item.roomName = list.name;

        string maxPlayerMess = string.Empty;
        switch (list.allPlayer)
        {
            case Menu_Online_Room.MaxPlayer.Two:
                maxPlayerMess = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Max_Player2);
                break;
            case Menu_Online_Room.MaxPlayer.Three:
                maxPlayerMess = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Max_Player3);
                break;
            case Menu_Online_Room.MaxPlayer.Four:
                maxPlayerMess = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Max_Player4);
                break;
        }
        // A player count outside 1 to 4 is shown as "-". For example, player 2 in a four-player
        // room gives "2/" followed by the Max_Player4 text.
        string numMess = (list.player >= 1 && list.player <= 4 ? list.player.ToString() : "-");
        item.playerNum = numMess + "/" + maxPlayerMess;

        /*Skill or Point*/
        switch (list.vs)
        {
            // CPU rooms label the column as points and show the point limit. Human rooms label it
            // as skill and show the skill rank.
            case Menu_Online_Room.VS.CPU:
            {
                item.vs = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Vs_CPU);
                item.skillorEdit = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Point);
                switch (list.point)
                {
                    case Menu_Online_Room.Point.Unlimited:
                    {
                        item.levelorPoint = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Point_Unlimited);
                        break;
                    }
                    case Menu_Online_Room.Point.TwoEightZero:
                    {
                        item.levelorPoint = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Point_280);
                        break;
                    }
                    case Menu_Online_Room.Point.OneEightZero:
                    {
                        item.levelorPoint = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Point_180);
                        break;
                    }
                    default:
                    {
                        item.levelorPoint = string.Empty;
                        break;
                    }
                }
                break;
            }
            case Menu_Online_Room.VS.Human:
            {
                item.vs = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Vs_Human);
                item.skillorEdit = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Skill);
                switch (list.skill)
                {
                    case Menu_Online_Room.Skill.Rookie:
                    {
                        item.levelorPoint = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Rookie);
                        break;
                    }
                    case Menu_Online_Room.Skill.Experienced:
                    {
                        item.levelorPoint = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Experienced);
                        break;
                    }
                    case Menu_Online_Room.Skill.Veteran:
                    {
                        item.levelorPoint = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Veteran);
                        break;
                    }
                    case Menu_Online_Room.Skill.HallofFamer:
                    {
                        item.levelorPoint = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_HallofFamer);
                        break;
                    }
                    case Menu_Online_Room.Skill.Unlimited:
                    {
                        item.levelorPoint = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Unlimited);
                        break;
                    }
                    default:
                    {
                        item.levelorPoint = string.Empty;
                        break;
                    }
                }
                break;
            }
            default:
            {
                item.vs = string.Empty;
                item.skillorEdit = string.Empty;
                break;
            }
        }

        /*Style*/
        switch (list.style)
        {
            case Menu_Online_Room.PlayStyle.ProWres:
            {
                item.playStyle = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Style_Pro);
                break;
            }
            case Menu_Online_Room.PlayStyle.Cement:
            {
                item.playStyle = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Style_Cem);
                break;
            }
            default:
            {
                item.playStyle = string.Empty;
                break;
            }
        }

        /*Mode*/
        switch(list.mode)
        {
            case Menu_Online_Room.PlayMode.Single:
            {
                item.playMode = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Single);
                break;
            }
            case Menu_Online_Room.PlayMode.Tag:
            {
                item.playMode = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Tag);
                break;
            }
            case Menu_Online_Room.PlayMode.Royal:
            {
                item.playMode = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Royal);
                break;
            }
            default:
            {
                item.playMode = string.Empty;
                break;
            }
        }

        /*Match*/
        switch (list.mode)
        {
            case Menu_Online_Room.PlayMode.Single:
            case Menu_Online_Room.PlayMode.Tag:
            { 
                switch (list.match1)
                {
                    case Menu_Online_Room.MatchSingle.Normal:
                    {
                        item.match = StringData.MatchType[language, 0];
                        break;
                    }
                    case Menu_Online_Room.MatchSingle.Cage:
                    {
                        item.match = StringData.MatchType[language, 1];
                        break;
                    }
                    case Menu_Online_Room.MatchSingle.Barbed:
                    {
                        item.match = StringData.MatchType[language, 2];
                        break;
                    }
                    case Menu_Online_Room.MatchSingle.Land:
                    {
                        item.match = StringData.MatchType[language, 3];
                        break;
                    }
                    case Menu_Online_Room.MatchSingle.SWA:
                    {
                        item.match = StringData.MatchType[language, 4];
                        break;
                    }
                    case Menu_Online_Room.MatchSingle.Gruesome:
                    {
                        item.match = StringData.MatchType[language, 5];
                        break;
                    }
                    case Menu_Online_Room.MatchSingle.Rule_S1:
                    {
                        item.match = StringData.MatchType[language, 6];
                        break;
                    }
                }
                break;
            }
            case Menu_Online_Room.PlayMode.Royal:
            {
                switch (list.match2)
                {
                    case Menu_Online_Room.MatchRoyal.Normal:
                    {
                        item.match = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_Normal);
                        break;
                    }
                    case Menu_Online_Room.MatchRoyal.FirsWin:
                    {
                        item.match = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_FirstWin);
                        break;
                    }
                    case Menu_Online_Room.MatchRoyal.Endless:
                    {
                        item.match = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_Endless);
                        break;
                    }
                    case Menu_Online_Room.MatchRoyal.OverRope:
                    {
                        item.match = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_OverRope);
                        break;
                    }
                    case Menu_Online_Room.MatchRoyal.Time:
                    {
                        item.match = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_Time);
                        break;
                    }
                }
                break;
            }
        }
        
        /*Connection*/
        switch (list.lanQuality)
        {
            case Menu_Online_Room.LanQuality.Unlimited:
                item.connection = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Connect_Unlimited);
                break;
            case Menu_Online_Room.LanQuality.Two:
                item.connection = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Connect_2);
                break;
            case Menu_Online_Room.LanQuality.Three:
                item.connection = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Connect_3);
                break;
            case Menu_Online_Room.LanQuality.Four:
                item.connection = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Connect_4);
                break;
            default:
                item.connection = string.Empty;
                break;
        }

        /*Line*/
        switch(list.lan)
        {
            case 0:
                item.line = m_Line0;
                break;
            case 1:
                item.line = m_Line1;
                break;
            case 2:
                item.line = m_Line2;
                break;
            case 3:
                item.line = m_Line3;
                break;
            case 4:
                item.line = m_Line4;
                break;
            case 5:
                item.line = m_Line5;
                break;
            default:
                item.line = m_Line0;
                break;
        }

        // roomLocalID is the room's position in m_RoomList, m_StartIndex + i when called from
        // SetRoomInfoText. RoomDecided reads it back to find the room.
        item.roomID = list.id;
        item.roomLocalID = localID;

    }

    /// <summary>
    /// Maps a header index, such as (int)m_SelectHeader, to that header button's object through the
    /// path-based GetGameObject.
    /// </summary>
    public override GameObject GetGameObject(int value)
    {
        return GetGameObject(HeaderItemName[value]);
    }

    /// <summary>
    /// Marks every column unsorted and puts back its normal background sprite. It does not reorder
    /// m_RoomList.
    /// </summary>
    private void InitSortState()
    {
        for(int i= 0; i < HeaderItemName.Length; i++)
        {
            m_Sort[i] = Sort.None;
            m_HeaderBG[i].sprite = m_HeaderSprite[HeaderSprWidth[i]].normal;
        }
    }

    /// <summary>
    /// The first row's object, or null when there are no rows. MoveListFromHeader moves the
    /// selection here.
    /// </summary>
    public GameObject GetListTopObject()
    {
        GameObject ret = null;
        if(m_RoomObjList.Count > 0)
        {
            ret = m_RoomObjList[0].gameObject;
        }
        return ret;
    }

    public Menu_Online_Room GetSelectedRoom()
    {
        return m_SelectRoom;
    }



    #endregion

    #region Private...

    //Update
    private void SetRoomInfoText()
    {
        // Refills each visible row from m_StartIndex onward. With 15 rooms, 11 rows and
        // m_StartIndex 4, row 10 shows room 14. m_StartIndex must stay within the range kept by
        // ScrollCursor and MoveCursor.
        for(int i = 0; i < RowMax;i++)
        {
            if(i >= m_RoomList.Count)
            {
                break;
            }
            SetData(m_RoomObjList[i], m_RoomList[m_StartIndex + i], m_StartIndex + i);
        }
    }

    //HeaderDecided
    private void SortData(HeaderItem header)
    {
        // Reorders m_RoomList by one column and switches that column's direction, then resets the
        // other columns and the scroll position. The visible rows are not rewritten here;
        // HeaderDecided calls SetRoomInfoText afterwards.
        int idx = (int)header;

        // The view is rebuilt from the unsorted base each time, so the result depends only on this
        // column and its direction.
        m_RoomList.Clear();
        m_RoomList = new List<Menu_Online_Room>(m_BaseRoomList);

        switch (header)
        {
            case HeaderItem.Key:
            {
                // Direction toggles on each press: None or Desc sorts ascending, and Asc sorts
                // descending. So the first press on a column is always ascending.
                if(m_Sort[idx] == Sort.None || m_Sort[idx] == Sort.Desc)
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareKeyAsc);
                }
                else
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareKeyDesc);
                }
                break;
            }
            case HeaderItem.Name:
            {
                if (m_Sort[idx] == Sort.None || m_Sort[idx] == Sort.Desc)
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareNameAsc);
                }
                else
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareNameDesc);
                }
                break;
            }
            case HeaderItem.Num:
            {
                if (m_Sort[idx] == Sort.None || m_Sort[idx] == Sort.Desc)
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareNumAsc);
                }
                else
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareNumDesc);
                }
                break;
            }
            case HeaderItem.Vs:
            {
                if (m_Sort[idx] == Sort.None || m_Sort[idx] == Sort.Desc)
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareVsAsc);
                }
                else
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareVsDesc);
                }
                break;
            }
            case HeaderItem.Style:
            {
                if (m_Sort[idx] == Sort.None || m_Sort[idx] == Sort.Desc)
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareStyleAsc);
                }
                else
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareStyleDesc);
                }
                break;
            }
            case HeaderItem.Mode:
            {
                if (m_Sort[idx] == Sort.None || m_Sort[idx] == Sort.Desc)
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareModeAsc);
                }
                else
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareModeDesc);
                }
                break;
            }
            case HeaderItem.Match:
            {
                if (m_Sort[idx] == Sort.None || m_Sort[idx] == Sort.Desc)
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareMatchAsc);
                }
                else
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareMatchDesc);
                }
                break;
            }
            case HeaderItem.Skill:
            {
                if(m_Sort[idx] == Sort.None || m_Sort[idx] == Sort.Desc)
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareSkillPointAsc);
                }
                else
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareSkillPointDesc);
                }
                break;
            }
            case HeaderItem.Connect:
            {
                if (m_Sort[idx] == Sort.None || m_Sort[idx] == Sort.Desc)
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareConnectAsc);
                }
                else
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareConnectDesc);
                }
                break;
            }

            case HeaderItem.Line:
            {
                if (m_Sort[idx] == Sort.None || m_Sort[idx] == Sort.Desc)
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareLineAsc);
                }
                else
                {
                    m_RoomList.Sort(Menu_Online_Room.CompareLineDesc);
                }
                break;
            }
        }

        // Records the direction just applied and shows it on the header: sort1 for ascending,
        // sort2 for descending.
        if (m_Sort[idx] == Sort.None || m_Sort[idx] == Sort.Desc)
        {
            m_Sort[idx] = Sort.Asc;
            m_HeaderBG[idx].sprite = m_HeaderSprite[HeaderSprWidth[idx]].sort1;
        }
        else
        {
            m_Sort[idx] = Sort.Desc;
            m_HeaderBG[idx].sprite = m_HeaderSprite[HeaderSprWidth[idx]].sort2;
        }
        // Clears every other column, so moving to a new column always starts ascending there.
        for (int i = 0; i < HeaderItemName.Length; i++)
        {
            if (i == idx)
                continue;
            m_Sort[i] = Sort.None;
            m_HeaderBG[i].sprite = m_HeaderSprite[HeaderSprWidth[i]].normal;
        }

        // Jumps back to the top of the list, because the previous offset no longer points at the
        // same rooms.
        m_StartIndex = 0;
        m_ListIndex = 0;
    }


    /// <summary>
    /// Down from any header moves the selection to the first row. Other directions are left to the
    /// header's own navigation.
    /// </summary>
    private void MoveListFromHeader(AxisEventData eventData)
    {
        if (eventData.moveDir == MoveDirection.Down)
        {
            SetGameObjectSelected(GetListTopObject());
        }
    }

    /// <summary>
    /// Only left clicks count for pointer events, while submit events always pass. The column
    /// sorted is m_SelectHeader, the last header that was selected, not the object that carried the
    /// event.
    /// </summary>
    private void HeaderDecided(BaseEventData eventData)
    {
        if (eventData is PointerEventData)
        {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)
            {
                return;
            }
        }

        SortData(m_SelectHeader);

        SetRoomInfoText();

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

    }

    /// <summary>
    /// Shared by the cancel event of every header and row. It invokes onCancel first, then plays
    /// the cancel sound.
    /// </summary>
    private void Cancel()
    {
        onCancel();
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
    }

    //SetData
    private void SetEventHandler(Menu_Online_UIEventHandler handler)
    {
        // Called once for each row as it is created. Click and submit choose the room, the wheel
        // scrolls, and moves shift the cursor or scroll.
        handler.onPointerClick += RoomDecided;
        handler.onPointerEnter += OnPointerEnter;
        handler.onPointerEnter += (PointerEventData eventDate) => {
            SetGameObjectSelected(eventDate);

            // Hovering makes this row the cursor row, so the next Up or Down in MoveCursor counts
            // from it.
            m_ListIndex = GetChildIndex(handler.transform.parent, handler.transform);

            // As with the headers, the Button is told the pointer has left right after entering,
            // so its hover state is cleared and the selection alone marks the row.
            Button button = handler.transform.transform.GetComponent<Button>();
            button.OnPointerExit(eventDate);
        };
        handler.onScroll += ScrollCursor;
        handler.onSubmit += RoomDecided;
        handler.onCancel += _ =>
        {
            Cancel();
        };
        handler.onMove += MoveCursor;
    }

    /// <summary>
    /// Selects the hovered object and plays the cursor sound, but only when it is not already the
    /// selected object. This stops the sound repeating while the pointer moves over the current
    /// selection.
    /// </summary>
    private void OnPointerEnter(PointerEventData eventData)
    {
        if (EventSystem.current != null)
        {
            if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
            {
                SetGameObjectSelected(eventData);
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            }
        }
    }

    /// <summary>
    /// Returns the position of child among parent's direct children. It returns 0 both for the
    /// first child and when child is not found, so a failed lookup reads as the top row.
    /// </summary>
    private int GetChildIndex(Transform parent, Transform child)
    {
        int ret = 0;
        if(!child.IsChildOf(parent))
        {
            return ret;
        }

        for (int i = 0; i < parent.childCount; i++)
        {
            if(parent.GetChild(i).Equals(child))
            {
                ret = i;
                break;
            }
        }

        return ret;
    }


    /// <summary>
    /// Only left clicks count for pointer events. The room is found through the selected row's
    /// roomLocalID, which already includes the scroll offset.
    /// </summary>
    private void RoomDecided(BaseEventData eventData)
    {
        if (eventData is PointerEventData)
        {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)
            {
                return;
            }
        }

        // Reads the event system's selected object rather than the object clicked. Hovering
        // selects the row under the pointer first, so the two match for mouse input.
        GameObject selectobj = eventData.selectedObject;
        Menu_Online_RoomListItem item = selectobj.GetComponent<Menu_Online_RoomListItem>();
        Menu_Online_Room select = m_RoomList[item.roomLocalID];
        m_SelectRoom = select;

        onRoomDicided(select);

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
    }

    /// <summary>
    /// The wheel's y delta is negated and truncated, so scrolling up by 1 lowers m_StartIndex by 1,
    /// and a delta of 0.5 moves nothing. With 20 rooms and 11 rows the offset is clamped to 0 to 9,
    /// and with fewer rooms than RowMax the upper bound is 0.
    /// </summary>
    private void ScrollCursor(PointerEventData eventData)
    {
        m_StartIndex += (int)-eventData.scrollDelta.y;
        m_StartIndex = Mathf.Clamp(m_StartIndex, 0, m_RoomList.Count - m_RoomObjList.Count);
        SetRoomInfoText();
    }

    /// <summary>
    /// Up and Down move the cursor row until it reaches an edge, then scroll the data under a fixed
    /// row instead. For example, with 15 rooms and 11 rows, Down on row 10 at offset 0 moves the
    /// offset to 1, and the rows then show rooms 1 to 11.
    /// </summary>
    private void MoveCursor(AxisEventData eventData)
    {
        int prev_Start = m_StartIndex;
        int prev_List = m_ListIndex;

        if (eventData.moveDir == MoveDirection.Up)
        {
            if (m_ListIndex == 0)
            {
                if (m_StartIndex != 0)
                {
                    m_StartIndex--;
                }
                else
                {
                    // Up on the top row with nothing above it leaves the list for the current
                    // header. Its sound is played here, because the index check below sees no
                    // change.
                    SetGameObjectSelected(GetGameObject((int)m_SelectHeader));
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                }
            }
            else
            {
                m_ListIndex--;
            }

        }
        else if (eventData.moveDir == MoveDirection.Down)
        {
            // Down on the last row scrolls only while rooms remain below the view. Otherwise
            // nothing changes and no sound plays.
            if (m_ListIndex == m_RoomObjList.Count - 1)
            {
                if (m_StartIndex < m_RoomList.Count - m_RoomObjList.Count)
                {
                    m_StartIndex++;
                }
            }
            else
            {
                m_ListIndex++;
            }
        }

        // Rewrites the rows even when nothing moved. The cursor sound plays only when the offset
        // or the cursor row changed.
        SetRoomInfoText();

        if (prev_Start != m_StartIndex || prev_List != m_ListIndex)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        }

    }

    //FirstUpdate
    private IEnumerator LoadAsyncAsset(string path, Action<object> callback)
    {
        // Polls the Resources request once a frame until it is done, then passes the loaded asset
        // to the callback if one was given. Resources.LoadAsync yields a null asset when nothing
        // exists at the path.
        ResourceRequest resReq = Resources.LoadAsync(path);
        while (!resReq.isDone)
        {
            yield return 0;
        }
        if (callback != null)
        {
            callback(resReq.asset);
        }
    }

    #endregion
}
