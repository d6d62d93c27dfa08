/*
 * Drives the scene where the player unsubscribes Steam Workshop items of four kinds: wrestlers,
 * referees, ring textures and character textures. Awake builds every dialog from Resources, wires
 * their events in SetupEventHandler and switches the EventSystem off. Start fills the four list
 * windows, prepares a preview for row 0 of each and begins the fade-in. A move between screens
 * goes through ChangePhase, which only records the target; Update applies it through
 * OnPhaseChanged on its next run, before it polls input for the current phase. Choosing an item
 * leads through one or two confirm dialogs to the UninstallItem coroutine, whose result phase
 * re-reads the list and returns to browsing.
 */
using System.Collections;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Shared per-screen state lives in the fields below and is read and written by Update, the event
/// lambdas and the coroutines alike. inst points at the most recently awoken instance.
/// </summary>
public class Menu_Workshop_UninstallMain : Menu_Workshop_MenuBase {
    /// <summary>
    /// Plain value holder for a button's label, two integer type codes and a commentary string. The
    /// constructor copies each argument into the field of the same name.
    /// </summary>
    public struct BUTTON_DATA
    {
        public string label_name;
        public int select_type;
        public int button_type;
        public string Commentary;

        public BUTTON_DATA(string label_name, int select_type, int button_type, string Commentary)
        {
            this.label_name = label_name;
            this.select_type = select_type;
            this.button_type = button_type;
            this.Commentary = Commentary;
        }
    }

    /// <summary>
    /// Category the cursor is on. The first four values double as indexes of the matching buttons
    /// in m_UninstallMenu, GetGameObject(0) to GetGameObject(3). MAX, value 4, is the index of the
    /// return button. Casting a value therefore gives the button to compare against or to select.
    /// </summary>
    private enum eMenu
    {
        WRESTLER,
        REFEREE,
        RINGCRAFT,
        CHARACRAFT,
        MAX,
    }

    /// <summary>
    /// Screen states. Each READY_SELECT_ITEM_* value only chains into its SELECT_ITEM_* phase one
    /// Update later. Update reacts to FADE_IN, SELECT_ITEM_TYPE, the four SELECT_ITEM_* phases and
    /// the two result phases. The remaining values are only stored in m_Phase while dialogs and
    /// coroutines drive progress.
    /// </summary>
    private enum ePhase
    {
        NULL,
        FADE_IN,
        SELECT_ITEM_TYPE,
        READY_SELECT_ITEM_WRESTLER,
        SELECT_ITEM_WRESTLER,
        READY_SELECT_ITEM_REFEREE,
        SELECT_ITEM_REFEREE,
        READY_SELECT_ITEM_RINGCRAFT,
        SELECT_ITEM_RINGCRAFT,
        READY_SELECT_ITEM_CHARACRAFT,
        SELECT_ITEM_CHARACRAFT,
        PUBLISH_MENU,
        INPUT_PUBLISH_INFO,
        UNINSTALL_DECIDE,
        UNINSTALL_REDECIDE,
        UNINSTALL,
        UNINSTALL_SUCCESS,
        UNINSTALL_FAIL,
        FADE_OUT,
    }

    /// <summary>
    /// Holds the value returned by Clone on the selected wrestler's saved edit data, which is
    /// handed to the wrestler profile for drawing. data_num holds that entry's editWrestlerID as an
    /// int.
    /// </summary>
    private EditWrestlerData edit_data;
    private int data_num;

    public static Menu_Workshop_UninstallMain inst;

    private ScrollText script_ScrollText;
    private Ngui_Lib ngui;

    private int Menu_Depth_Index;
    private int Menu_SelectHeight;
    /// <summary>
    /// Row index into the current category's list, not a Workshop or save id. It starts at -1 so no
    /// row matches before Start sets it to 0. Each frame it is compared with the list window's
    /// cursor, and a difference is how a cursor move is detected.
    /// </summary>
    private int m_SelectingId = -1;
    /// <summary>
    /// Position handed to the wrestler profile coroutine. m_RefereePos below carries the same value
    /// for the referee profile.
    /// </summary>
    private Vector2 m_WrestlerPos = new Vector2(2.1f, -.85f);
    private Vector2 m_RefereePos = new Vector2(2.1f, -.85f);
    /// <summary>
    /// Ring textures keyed by full file path, filled on first view in
    /// UpdateRingCraftProfile_SelectingItem. Moving back over a ring reuses the stored texture.
    /// Character textures are not cached.
    /// </summary>
    private Dictionary<string, Texture2D> m_RingTextureCaches = new Dictionary<string, Texture2D>();

    private GameObject prefab_Dialog_WrestlerProfile;
    private GameObject Obj_Title;

    /// <summary>
    /// Category the player is on. Event handlers check it before acting, and the result phases use
    /// it to pick which list to refresh. MAX stands for the return button.
    /// </summary>
    private eMenu m_Menu;
    /// <summary>
    /// m_Phase is the state Update acts on, and m_NextPhase is the one last requested by
    /// ChangePhase. The two differ only until the next Update, which calls OnPhaseChanged to run
    /// the setup and copy the value over.
    /// </summary>
    private ePhase m_Phase;
    private ePhase m_NextPhase;

    /// <summary>
    /// Dialog components, each instantiated from a prefab under Interface/Workshop/Prefabs. Most
    /// are created in Awake; the referee profile is created in Start. The four item list windows
    /// share one prefab, and the two texture profiles share another.
    /// </summary>
    private Menu_Workshop_UninstallMenu m_UninstallMenu;
    private Menu_Workshop_UninstallItemListWindow m_WrestlerItemList;
    private Menu_Workshop_UninstallItemListWindow m_RefereeItemList;
    private Menu_Workshop_Referee_Profile m_RefereeProfile;
    private Menu_Workshop_UninstallItemListWindow m_RingCraftItemList;
    private Menu_Workshop_TextureCraft_Profile m_RingCraftProfile;
    private Menu_Workshop_UninstallItemListWindow m_CharaCraftItemList;
    private Menu_Workshop_TextureCraft_Profile m_CharaCraftProfile;
    private Menu_Workshop_ModeStatus m_ModeStatus;
    private Menu_Workshop_UninstallDecide m_UninstallDecide;
    private Menu_Workshop_UninstallRedecide m_UninstallRedecide;
    private Menu_Workshop_Uninstalling m_Uninstalling;

    /// <summary>
    /// Scene EventSystem object. Awake switches it off and it stays off until the fade-in ends;
    /// ReturnMenu switches it off again. While it is inactive no UI selection or click is
    /// processed.
    /// </summary>
    private GameObject m_EventSystem;
    /// <summary>
    /// Last selection remembered by SetAlwaysSelected.
    /// </summary>
    private GameObject m_SelectedObject;
    /// <summary>
    /// Steam UGC wrapper taken from this same GameObject. UninstallItem uses it for the unsubscribe
    /// call and to read its result.
    /// </summary>
    private SteamWorkshop_UGC m_SteamWorkshop;

    /// <summary>
    /// Item ids read by GetOverwriteItemId; the list is created empty in Awake.
    /// </summary>
    private List<int> m_EntryItemIdList;
    /// <summary>
    /// Item that the decide, redecide and uninstall steps act on. It is set by Start, by the
    /// Update*Profile_SelectingItem methods, by the category onMenuSelect handler and by the
    /// success phase. It is null when the current category's list is empty.
    /// </summary>
    private SubscribeItemInfo m_SelectingSubscribeItem;

    /// <summary>
    /// Subscribed items per category, read in Awake and re-read after each successful uninstall.
    /// Each list window is set up from GetItemNameList of its list, so row i of a window shows
    /// element i here. That is why m_SelectingId indexes both the window and the list.
    /// </summary>
    private List<SubscribeItemInfo> m_SubscribeItemInfo_Wrestler;
    private List<SubscribeItemInfo> m_SubscribeItemInfo_Referee;
    private List<SubscribeItemInfo> m_SubscribeItemInfo_RingCraft;
    private List<SubscribeItemInfo> m_SubscribeItemInfo_CharaCraft;

    /// <summary>
    /// Preview loads that are currently running. Each one is stopped before a new one starts, so
    /// only the most recently started load per profile keeps running.
    /// </summary>
    private Coroutine m_UpdateWrestlerCoroutine;
    private Coroutine m_UpdateRefereeCoroutine;

    private Guide GuideScript; // ガイドのスクリプトです。文字の設定を行います。

    private GameObject Obj_WrestlerProfile;
    private Menu_Workshop_Wrestler_Profile script_wrestlerProfile;

    /// <summary>
    /// Returns the Ngui_Lib fetched in Start; it is still null if called before Start has run.
    /// </summary>
    public Ngui_Lib Get_Ngui()
    {
        return ngui;
    }

    /// <summary>
    /// Leaves for Scene_Workshop. LoadNext is started by name, so it must remain a method of this
    /// class with that exact name and a single string parameter. The EventSystem is turned off at
    /// once so no further selection arrives during the fade. FADE_OUT has no case in Update, so the
    /// scene simply waits while the coroutine fades out and loads.
    /// </summary>
    private void ReturnMenu()
    {
        Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE , 1f );

        script_wrestlerProfile.DeleteElement();
        StartCoroutine("LoadNext", "Scene_Workshop");

        m_EventSystem.SetActive(false);
        ChangePhase(ePhase.FADE_OUT);
    }

    /// <summary>
    /// Builds everything that does not need Ngui_Lib. The subscription lists are read first,
    /// because Start builds the list windows from them. SetupEventHandler runs only after the
    /// dialog fields it subscribes to have been assigned.
    /// </summary>
    private void Awake()
    {
        inst = this;

        // Looks up the shared guide object so its text can follow the current category and phase.
        GameObject findGuide = GameObject.Find("Guide");

        if (findGuide != null)
        {
            GuideScript = findGuide.GetComponent<Guide>();
        }

        // The first guide text is the wrestler one, because m_Menu starts at WRESTLER, the first
        // enum value.
        GuideScript.SetText(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Uninstall_Wrestler));
        
        Application.targetFrameRate = 60;

        GlobalParam.Load_progress_data();

        // The wrestler and referee lists are filtered against save data before any window is built
        // from them; the texture lists are taken as they are.
        m_SubscribeItemInfo_Wrestler = GetSubscribeItemInfo_Wrestler();
        m_SubscribeItemInfo_Referee = GetSubscribeItemInfo_Referee();
        m_SubscribeItemInfo_RingCraft = GetSubscribeItemInfo_RingCraft();
        m_SubscribeItemInfo_CharaCraft = GetSubscribeItemInfo_CharaCraft();

        ////////////////////////////////////////////////
        ///■フォント系のスクリプトを、セットします。
        script_ScrollText = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label").GetComponent<ScrollText>();
        // Hides the guide's scroll label while this scene is shown.
        script_ScrollText.gameObject.SetActive(false);

        ///プロフィールを、表示させるとき。
        prefab_Dialog_WrestlerProfile = (GameObject)Resources.Load("Interface/Workshop/Prefabs/Dialog_WrestlerProfile");


        //////////////////////////////////////////////////////////////////////
        /// Aタクティクスデータを取得します。
        /// ここか、Scene_Workshopでの初アクセスの、どちらかになります。
        if (Skill_List.GetInst() == null)
        {
            gameObject.AddComponent<Skill_List>();
        }

        // Every dialog created here goes under the 2D Canvas. The referee profile is created in
        // Start under Canvas3D instead.
        Transform parent = GameObject.Find("Canvas").transform;
        m_UninstallMenu = (Object.Instantiate(Resources.Load("Interface/Workshop/Prefabs/UninstallMenu"), parent, false) as GameObject).GetComponent<Menu_Workshop_UninstallMenu>();
        m_WrestlerItemList = (Object.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_UninstallItemListWindow"), parent, false) as GameObject).GetComponent<Menu_Workshop_UninstallItemListWindow>();
        m_RefereeItemList = (Object.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_UninstallItemListWindow"), parent, false) as GameObject).GetComponent<Menu_Workshop_UninstallItemListWindow>();
        m_RingCraftItemList = (Object.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_UninstallItemListWindow"), parent, false) as GameObject).GetComponent<Menu_Workshop_UninstallItemListWindow>();
        m_RingCraftProfile = (Object.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_TextureCraft_Profile"), parent, false) as GameObject).GetComponent<Menu_Workshop_TextureCraft_Profile>();
        m_CharaCraftItemList = (Object.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_UninstallItemListWindow"), parent, false) as GameObject).GetComponent<Menu_Workshop_UninstallItemListWindow>();
        m_CharaCraftProfile = (Object.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_TextureCraft_Profile"), parent, false) as GameObject).GetComponent<Menu_Workshop_TextureCraft_Profile>();
        m_ModeStatus = (Object.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_ModeStatus"), parent, false) as GameObject).GetComponent<Menu_Workshop_ModeStatus>();
        m_UninstallDecide = (Object.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_UninstallDecide"), parent, false) as GameObject).GetComponent<Menu_Workshop_UninstallDecide>();
        m_UninstallRedecide = (Object.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_UninstallRedecide"), parent, false) as GameObject).GetComponent<Menu_Workshop_UninstallRedecide>();
        m_Uninstalling = (Object.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_Uninstalling"), parent, false) as GameObject).GetComponent<Menu_Workshop_Uninstalling>();

        // Initial visibility matches the wrestler category: the menu, the wrestler list and the
        // mode status are shown, and every other window is hidden.
        m_UninstallMenu.SetActive(true);
        m_WrestlerItemList.SetActive(true);
        m_RefereeItemList.SetActive(false);
        m_RingCraftItemList.SetActive(false);
        m_RingCraftProfile.SetActive(false);
        m_CharaCraftItemList.SetActive(false);
        m_CharaCraftProfile.SetActive(false);
        m_ModeStatus.SetActive(true);
        m_UninstallDecide.SetActive(false);
        m_UninstallRedecide.SetActive(false);
        m_Uninstalling.SetActive(false);

        // The list windows share one spot and the texture profiles share another. They overlap on
        // screen, and visibility decides which one shows.
        m_WrestlerItemList.transform.localPosition = new Vector3(-240, 275);
        m_RefereeItemList.transform.localPosition = new Vector3(-240, 275);
        m_RingCraftItemList.transform.localPosition = new Vector3(-240, 275);
        m_RingCraftProfile.transform.localPosition = new Vector3(362, -68);
        m_CharaCraftItemList.transform.localPosition = new Vector3(-240, 275);
        m_CharaCraftProfile.transform.localPosition = new Vector3(362, -68);

        m_SteamWorkshop = gameObject.GetComponent<SteamWorkshop_UGC>();

        SetupEventHandler();

        // Preselects button 0, the wrestler button, to match the default m_Menu.
        SetGameObjectSelected(m_UninstallMenu.GetGameObject(0));

        // The object must be looked up while it is still active, because GameObject.Find skips
        // inactive objects. It is then disabled until Update sees FADE_IN finish.
        m_EventSystem = GameObject.Find("EventSystem");
        m_EventSystem.SetActive(false);

        m_EntryItemIdList = new List<int>();
    }

    /// <summary>
    /// Runs after Awake, once Ngui_Lib is available. It creates the wrestler profile under
    /// Ngui_Lib's transform, fills the four list windows and starts or resets each category's
    /// preview for row 0. Last, it starts the fade-in and requests FADE_IN.
    /// </summary>
    private void Start()
    {
        ngui = Menu_ResourceManager.Get_Ngui();

        Wakeup_Dialog_WrestlerProfile();

        // The wrestler list starts without its row highlight and unblocked. The highlight is
        // turned on when SELECT_ITEM_WRESTLER is entered.
        m_WrestlerItemList.Setup(GetItemNameList(m_SubscribeItemInfo_Wrestler));
        m_WrestlerItemList.SetSelectableImage(false);
        m_WrestlerItemList.SetBlocer(false);

        Transform parent = GameObject.Find("Canvas3D").transform;
        m_RefereeItemList.Setup(GetItemNameList(m_SubscribeItemInfo_Referee));
        // The referee profile is placed on Canvas3D, at an offset near the texture profiles' spot.
        m_RefereeProfile = (Object.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_Referee_Profile"), parent, false) as GameObject).GetComponent<Menu_Workshop_Referee_Profile>();
        m_RefereeProfile.transform.localPosition = new Vector3(363, -67);
        m_RefereeProfile.SetActive(false);
        // The referee model is scaled and hidden; it is shown only when the referee category is
        // chosen and has items.
        m_RefereeProfile.SetRefereeScale(new Vector3(390, 390, 390));
        m_RefereeProfile.SetRefereeActive(false);

        // Same stop-then-start pattern as every other preview load.
        if( m_UpdateRefereeCoroutine != null )
        {
            StopCoroutine( m_UpdateRefereeCoroutine );
            m_UpdateRefereeCoroutine = null;
        }

        // With an empty referee list the profile coroutine is still started, with -1 passed in
        // place of an item id.
        if (m_SubscribeItemInfo_Referee.Count > 0)
        {
            m_UpdateRefereeCoroutine = StartCoroutine(m_RefereeProfile.Set(m_SubscribeItemInfo_Referee[0].GetItemId(), m_RefereePos));
        }
        else
        {
            m_UpdateRefereeCoroutine = StartCoroutine(m_RefereeProfile.Set(-1, m_RefereePos));
        }

        m_RingCraftItemList.Setup(GetItemNameList(m_SubscribeItemInfo_RingCraft));

        // The ring and character previews are filled for row 0 when items exist and cleared
        // otherwise. Their update methods also set m_SelectingSubscribeItem and m_SelectingId,
        // which the wrestler block below then overwrites.
        if (m_SubscribeItemInfo_RingCraft.Count > 0)
        {
            UpdateRingCraftProfile_SelectingItem(0);
        }
        else
        {
            m_RingCraftProfile.ResetInfo();
        }

        m_CharaCraftItemList.Setup(GetItemNameList(m_SubscribeItemInfo_CharaCraft));

        if (m_SubscribeItemInfo_CharaCraft.Count > 0)
        {
            UpdateCharaCraftProfile_SelectingItem(0);
        }
        else
        {
            m_CharaCraftProfile.ResetInfo();
        }

        // Wrestler is the category shown first, so its row 0 becomes the current item and the mode
        // status shows it. With no wrestlers, m_SelectingId is still 0, but the item is null and
        // both the profile and the mode status are reset.
        if (m_SubscribeItemInfo_Wrestler.Count > 0)
        {
            m_SelectingId = 0;
            m_SelectingSubscribeItem = m_SubscribeItemInfo_Wrestler[0];
            m_ModeStatus.SetModeStatus(m_SelectingSubscribeItem);

            if( m_UpdateWrestlerCoroutine != null )
            {
                StopCoroutine( m_UpdateWrestlerCoroutine );
                m_UpdateWrestlerCoroutine = null;
            }

            m_UpdateWrestlerCoroutine = StartCoroutine( script_wrestlerProfile.Update_EditWrestlerProfile( m_SelectingSubscribeItem.GetItemId(), m_WrestlerPos ) );
        }
        else
        {
            m_SelectingId = 0;
            m_SelectingSubscribeItem = null;
            m_ModeStatus.ResetItem();
            script_wrestlerProfile.Reset_WreslerInfo();
        }

        // FadeIn and the FADE_IN phase go together: Update polls IsFadeFinish in that phase before
        // it turns input on.
        Fade.GetInst().FadeIn(10, 0);
        ChangePhase(ePhase.FADE_IN);
    }

    private void UpdateCursor()
    {
    }

    /// <summary>
    /// Applies any pending phase first, so a ChangePhase made by a handler or an earlier frame
    /// takes effect before this frame's input is read. The switch then polls input for the current
    /// phase. Category choices and the confirm dialogs arrive through the handlers from
    /// SetupEventHandler instead.
    /// </summary>
    private void Update()
    {
        if (m_Phase != m_NextPhase)
        {
            OnPhaseChanged(m_NextPhase);
        }

        switch (m_Phase)
        {
            case ePhase.FADE_IN:
                // Input stays off until the fade completes; then the category menu takes over.
                if (Fade.GetInst().IsFadeFinish())
                {
                    m_EventSystem.SetActive(true);
                    ChangePhase(ePhase.SELECT_ITEM_TYPE);
                }
                break;
            case ePhase.SELECT_ITEM_TYPE:
                // Cancel on the category menu moves focus to the return button, index 4, instead
                // of leaving the scene directly.
                if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
                {
                    SetGameObjectSelected( m_UninstallMenu.GetGameObject(4) );
                }
                break;
            case ePhase.SELECT_ITEM_WRESTLER:
                // A list is left in three ways. Focus can move back onto this category's own
                // button. Focus can move to the return button, which also sets m_Menu to MAX so
                // SELECT_ITEM_TYPE focuses that button. Or CursorLeft is pressed. Otherwise the
                // list window reads input itself, and a changed cursor row refreshes the preview.
                if (EventSystem.current.currentSelectedGameObject == m_UninstallMenu.GetGameObject((int)eMenu.WRESTLER))
                {
                    ChangePhase(ePhase.SELECT_ITEM_TYPE);
                }
                else if (EventSystem.current.currentSelectedGameObject == m_UninstallMenu.GetGameObject((int)eMenu.MAX))
                {
                    m_Menu = eMenu.MAX;
                    ChangePhase(ePhase.SELECT_ITEM_TYPE);
                }
                else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft))
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                    ChangePhase(ePhase.SELECT_ITEM_TYPE);
                }
                else
                {
                    // Example: the cursor moves from row 2 to row 3. GetSelectingId returns 3,
                    // which differs from m_SelectingId 2, so the sound plays and the preview loads
                    // row 3; that call also stores 3 in m_SelectingId.
                    m_WrestlerItemList.UpdateInput();
                    int selectingId = m_WrestlerItemList.GetSelectingId();

                    if (m_SelectingId != selectingId)
                    {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                        UpdateWrestlerProfile_SelectingItem(selectingId);
                    }
                }
                break;
            case ePhase.SELECT_ITEM_REFEREE:
                // Same exit rules as the wrestler list, checked against the referee button and
                // list.
                if (EventSystem.current.currentSelectedGameObject == m_UninstallMenu.GetGameObject((int)eMenu.REFEREE))
                {
                    ChangePhase(ePhase.SELECT_ITEM_TYPE);
                }
                else if (EventSystem.current.currentSelectedGameObject == m_UninstallMenu.GetGameObject((int)eMenu.MAX))
                {
                    m_Menu = eMenu.MAX;
                    ChangePhase(ePhase.SELECT_ITEM_TYPE);
                }
                else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft))
                {
                    ChangePhase(ePhase.SELECT_ITEM_TYPE);
                }
                else
                {
                    m_RefereeItemList.UpdateInput();
                    int selectingId = m_RefereeItemList.GetSelectingId();

                    if (m_SelectingId != selectingId)
                    {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                        UpdateRefereeProfile_SelectingItem(selectingId);
                    }
                }
                break;
            case ePhase.SELECT_ITEM_RINGCRAFT:
                // Same exit rules as the wrestler list, checked against the ring button and list.
                if (EventSystem.current.currentSelectedGameObject == m_UninstallMenu.GetGameObject((int)eMenu.RINGCRAFT))
                {
                    ChangePhase(ePhase.SELECT_ITEM_TYPE);
                }
                else if (EventSystem.current.currentSelectedGameObject == m_UninstallMenu.GetGameObject((int)eMenu.MAX))
                {
                    m_Menu = eMenu.MAX;
                    ChangePhase(ePhase.SELECT_ITEM_TYPE);
                }
                else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft))
                {
                    ChangePhase(ePhase.SELECT_ITEM_TYPE);
                }
                else
                {
                    m_RingCraftItemList.UpdateInput();
                    int selectingId = m_RingCraftItemList.GetSelectingId();

                    if (m_SelectingId != selectingId)
                    {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                        UpdateRingCraftProfile_SelectingItem(selectingId);
                    }
                }
                break;
            case ePhase.SELECT_ITEM_CHARACRAFT:
                // Same exit rules as the wrestler list, checked against the character texture
                // button and list.
                if (EventSystem.current.currentSelectedGameObject == m_UninstallMenu.GetGameObject((int)eMenu.CHARACRAFT))
                {
                    ChangePhase(ePhase.SELECT_ITEM_TYPE);
                }
                else if (EventSystem.current.currentSelectedGameObject == m_UninstallMenu.GetGameObject((int)eMenu.MAX))
                {
                    m_Menu = eMenu.MAX;
                    ChangePhase(ePhase.SELECT_ITEM_TYPE);
                }
                else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft))
                {
                    ChangePhase(ePhase.SELECT_ITEM_TYPE);
                }
                else
                {
                    m_CharaCraftItemList.UpdateInput();
                    int selectingId = m_CharaCraftItemList.GetSelectingId();

                    if (m_SelectingId != selectingId)
                    {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                        UpdateCharaCraftProfile_SelectingItem(selectingId);
                    }
                }
                break;
            case ePhase.UNINSTALL_SUCCESS:
                // The result screen can only be dismissed once SaveData reports that no save is in
                // progress.
                if (SaveData.IsSaving() == false)
                {
                    // Cancel, Confirm or the right mouse button closes the result.
                    if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) || Input.GetMouseButtonDown(1))
                    {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

                        m_Uninstalling.SetActive(false);

                        // The list is re-read from SubscribeItemManager, the row is removed from
                        // the window, and the window's new cursor row is used as the index into
                        // the fresh list. Example: with three wrestlers, row 2 is removed; if the
                        // window then reports cursor 1, element 1 of the two-item list is
                        // previewed. With no items left, the preview and mode status are cleared
                        // and control returns to the category menu.
                        if (m_Menu == eMenu.WRESTLER)
                        {
                            m_SubscribeItemInfo_Wrestler = GetSubscribeItemInfo_Wrestler();
                            m_WrestlerItemList.DeleteItem();
                            m_SelectingId = m_WrestlerItemList.GetSelectingId();

                            if (m_SubscribeItemInfo_Wrestler.Count > 0)
                            {
                                // Relies on the window's cursor after DeleteItem being a valid
                                // index into the re-read list.
                                m_SelectingSubscribeItem = m_SubscribeItemInfo_Wrestler[m_SelectingId];

                                if( m_UpdateWrestlerCoroutine != null )
                                {
                                    StopCoroutine( m_UpdateWrestlerCoroutine );
                                    m_UpdateWrestlerCoroutine = null;
                                }

                                m_UpdateWrestlerCoroutine = StartCoroutine( script_wrestlerProfile.Update_EditWrestlerProfile( m_SelectingSubscribeItem.GetItemId(), m_WrestlerPos ) );

                                m_ModeStatus.SetModeStatus(m_SelectingSubscribeItem);
                                ChangePhase(ePhase.SELECT_ITEM_WRESTLER);
                            }
                            else
                            {
                                m_SelectingSubscribeItem = null;
                                script_wrestlerProfile.Reset_WreslerInfo();
                                m_ModeStatus.ResetItem();
                                ChangePhase(ePhase.SELECT_ITEM_TYPE);
                            }
                        }
                        else if (m_Menu == eMenu.REFEREE)
                        {
                            m_SubscribeItemInfo_Referee = GetSubscribeItemInfo_Referee();
                            m_RefereeItemList.DeleteItem();
                            m_SelectingId = m_RefereeItemList.GetSelectingId();

                            if (m_SubscribeItemInfo_Referee.Count > 0)
                            {
                                m_SelectingSubscribeItem = m_SubscribeItemInfo_Referee[m_SelectingId];

                                if( m_UpdateRefereeCoroutine != null )
                                {
                                    StopCoroutine( m_UpdateRefereeCoroutine );
                                    m_UpdateRefereeCoroutine = null;
                                }

                                m_UpdateRefereeCoroutine = StartCoroutine(m_RefereeProfile.Set(m_SelectingSubscribeItem.GetItemId(), m_RefereePos));

                                m_ModeStatus.SetModeStatus(m_SelectingSubscribeItem);
                                ChangePhase(ePhase.SELECT_ITEM_REFEREE);
                            }
                            else
                            {
                                m_SelectingSubscribeItem = null;
                                // With no referees left, both the profile info and the 3D referee
                                // model are cleared.
                                m_RefereeProfile.ResetInfo();
                                m_RefereeProfile.SetRefereeActive(false);
                                m_ModeStatus.ResetItem();
                                ChangePhase(ePhase.SELECT_ITEM_TYPE);
                            }
                        }
                        else if (m_Menu == eMenu.RINGCRAFT)
                        {
                            // Ring and character lists refresh through their shared update
                            // methods, which set m_SelectingSubscribeItem and m_SelectingId
                            // themselves.
                            m_SubscribeItemInfo_RingCraft = GetSubscribeItemInfo_RingCraft();
                            m_RingCraftItemList.DeleteItem();
                            m_SelectingId = m_RingCraftItemList.GetSelectingId();

                            if (m_SubscribeItemInfo_RingCraft.Count > 0)
                            {
                                UpdateRingCraftProfile_SelectingItem(m_SelectingId);
                                ChangePhase(ePhase.SELECT_ITEM_RINGCRAFT);
                            }
                            else
                            {
                                m_SelectingSubscribeItem = null;
                                m_RingCraftProfile.ResetInfo();
                                m_ModeStatus.ResetItem();
                                ChangePhase(ePhase.SELECT_ITEM_TYPE);
                            }
                        }
                        else if (m_Menu == eMenu.CHARACRAFT)
                        {
                            m_SubscribeItemInfo_CharaCraft = GetSubscribeItemInfo_CharaCraft();
                            m_CharaCraftItemList.DeleteItem();
                            m_SelectingId = m_CharaCraftItemList.GetSelectingId();

                            if (m_SubscribeItemInfo_CharaCraft.Count > 0)
                            {
                                UpdateCharaCraftProfile_SelectingItem(m_SelectingId);
                                ChangePhase(ePhase.SELECT_ITEM_CHARACRAFT);
                            }
                            else
                            {
                                m_SelectingSubscribeItem = null;
                                m_CharaCraftProfile.ResetInfo();
                                m_ModeStatus.ResetItem();
                                ChangePhase(ePhase.SELECT_ITEM_TYPE);
                            }
                        }
                    }
                }
                break;
            case ePhase.UNINSTALL_FAIL:
                // After a failed unsubscribe nothing is re-read: the list and selection stay
                // unchanged and control returns to the list that was active.
                if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) || Input.GetMouseButtonDown(1))
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                    m_Uninstalling.SetActive(false);

                    if (m_Menu == eMenu.WRESTLER)
                    {
                        ChangePhase(ePhase.SELECT_ITEM_WRESTLER);
                    }
                    else if (m_Menu == eMenu.REFEREE)
                    {
                        ChangePhase(ePhase.SELECT_ITEM_REFEREE);
                    }
                    else if (m_Menu == eMenu.RINGCRAFT)
                    {
                        ChangePhase(ePhase.SELECT_ITEM_RINGCRAFT);
                    }
                    else if (m_Menu == eMenu.CHARACRAFT)
                    {
                        ChangePhase(ePhase.SELECT_ITEM_CHARACRAFT);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Instantiates the wrestler profile under Ngui_Lib's CC transform, so it must run after ngui
    /// is set in Start. The parent is assigned through transform.parent, which keeps world
    /// placement, so scale and position are then set explicitly in local space.
    /// </summary>
    private void Wakeup_Dialog_WrestlerProfile()
    {
        Transform parent = ngui.GetTransform_CC();

        Obj_WrestlerProfile = Instantiate(prefab_Dialog_WrestlerProfile) as GameObject;
        Obj_WrestlerProfile.transform.parent = parent;
        Obj_WrestlerProfile.transform.localScale = Vector3.one;
        script_wrestlerProfile = Obj_WrestlerProfile.GetComponent<Menu_Workshop_Wrestler_Profile>();
        script_wrestlerProfile.Reset_WreslerInfo();

        Obj_WrestlerProfile.transform.localPosition = new Vector3(70, -70, 0);
    }

    /// <summary>
    /// Records the phase for the next Update and, at request time, sets the guide text for three of
    /// the list phases. All other setup waits for OnPhaseChanged. Calling it twice before Update
    /// runs leaves only the last request.
    /// </summary>
    private void ChangePhase(ePhase next)
    {
        m_NextPhase = next;

        switch (m_NextPhase)
        {
            case ePhase.SELECT_ITEM_WRESTLER:
                GuideScript.SetText(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Uninstall_SubscribeWrestlerList));
                break;
            case ePhase.SELECT_ITEM_REFEREE:
                GuideScript.SetText(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Uninstall_SubscribeRefereeList));
                break;
            case ePhase.SELECT_ITEM_RINGCRAFT:
                GuideScript.SetText(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Uninstall_SubscribeRingList));
                break;
        }
    }

    /// <summary>
    /// Runs the one-time UI setup for entering a phase and stores the phase in m_Phase at the end.
    /// A READY_* phase calls ChangePhase for its SELECT_* phase here. As a result m_Phase holds
    /// READY_* for one frame, and the SELECT_* setup runs on the following Update. Update has no
    /// case for READY_*, so no list input is read during that frame.
    /// </summary>
    private void OnPhaseChanged(ePhase phase)
    {
        switch (phase)
        {
            case ePhase.FADE_IN:
                {
                    script_wrestlerProfile.gameObject.SetActive(true);
                    m_UninstallMenu.SetActive(true);
                }
                break;

            case ePhase.SELECT_ITEM_TYPE:
                // Back on the category menu: the menu is unblocked, focus goes to the button for
                // m_Menu, and that category's list loses its row highlight and is unblocked.
                m_UninstallMenu.SetBlocker(false);

                if (m_Menu == eMenu.WRESTLER)
                {
                    SetGameObjectSelected(m_UninstallMenu.GetGameObject(0));
                    m_WrestlerItemList.SetSelectableImage(false);
                    m_WrestlerItemList.SetBlocer(false);
                }
                else if (m_Menu == eMenu.REFEREE)
                {
                    SetGameObjectSelected(m_UninstallMenu.GetGameObject(1));
                    m_RefereeItemList.SetSelectableImage(false);
                    m_RefereeItemList.SetBlocer(false);
                }
                else if (m_Menu == eMenu.RINGCRAFT)
                {
                    SetGameObjectSelected(m_UninstallMenu.GetGameObject(2));
                    m_RingCraftItemList.SetSelectableImage(false);
                    m_RingCraftItemList.SetBlocer(false);
                }
                else if (m_Menu == eMenu.CHARACRAFT)
                {
                    SetGameObjectSelected(m_UninstallMenu.GetGameObject(3));
                    m_CharaCraftItemList.SetSelectableImage(false);
                    m_CharaCraftItemList.SetBlocer(false);
                }
                else
                {
                    SetGameObjectSelected(m_UninstallMenu.GetGameObject(4));
                }
                break;

            case ePhase.READY_SELECT_ITEM_WRESTLER:
                ChangePhase(ePhase.SELECT_ITEM_WRESTLER);
                break;

            case ePhase.SELECT_ITEM_WRESTLER:
                // Entering a list shows it and its preview, turns the row highlight on, and
                // unblocks both the list and the menu. This also undoes the blocks set by a row's
                // onDecide handler.
                m_WrestlerItemList.SetActive(true);
                m_WrestlerItemList.SetSelectableImage(true);
                script_wrestlerProfile.gameObject.SetActive(true);
                m_UninstallMenu.SetActive(true);
                m_WrestlerItemList.SetBlocer(false);
                m_UninstallMenu.SetBlocker(false);
                break;

            case ePhase.READY_SELECT_ITEM_REFEREE:
                ChangePhase(ePhase.SELECT_ITEM_REFEREE);
                break;

            case ePhase.SELECT_ITEM_REFEREE:
                m_RefereeItemList.SetActive(true);
                m_RefereeProfile.SetActive(true);
                m_UninstallMenu.SetActive(true);
                m_RefereeItemList.SetBlocer(false);
                m_UninstallMenu.SetBlocker(false);
                break;

            case ePhase.READY_SELECT_ITEM_RINGCRAFT:
                ChangePhase(ePhase.SELECT_ITEM_RINGCRAFT);
                break;

            case ePhase.SELECT_ITEM_RINGCRAFT:
                m_RingCraftItemList.SetActive(true);
                m_RingCraftProfile.SetActive(true);
                m_UninstallMenu.SetActive(true);
                m_RingCraftItemList.SetBlocer(false);
                m_UninstallMenu.SetBlocker(false);
                break;

            case ePhase.READY_SELECT_ITEM_CHARACRAFT:
                ChangePhase(ePhase.SELECT_ITEM_CHARACRAFT);
                break;

            case ePhase.SELECT_ITEM_CHARACRAFT:
                m_CharaCraftItemList.SetActive(true);
                m_CharaCraftProfile.SetActive(true);
                m_UninstallMenu.SetActive(true);
                m_CharaCraftItemList.SetBlocer(false);
                m_UninstallMenu.SetBlocker(false);
                break;

            case ePhase.UNINSTALL_DECIDE:
                // Fills the confirm dialog from the current row's label and the item's type, then
                // clears focus before moving it to the dialog's button 1. m_SelectingSubscribeItem
                // must be non-null here.
                m_WrestlerItemList.SetSelectableImage(false);
                m_UninstallDecide.SetItem(GetSelectingItemShortName(m_Menu, m_SelectingId));
                m_UninstallDecide.SetMenuMode(m_SelectingSubscribeItem.GetItemType());
                m_UninstallDecide.SetActive(true);
                SetGameObjectNonSelected();
                SetGameObjectSelected(m_UninstallDecide.GetGameObject(1));
                break;
        }

        m_Phase = phase;
    }

    /// <summary>
    /// Subscribes lambdas to every dialog event. It is called once from Awake; calling it again
    /// would add each handler a second time.
    /// </summary>
    private void SetupEventHandler()
    {
        // Confirm on a category button acts only when m_Menu already names that category, which
        // the menu's onMenuSelect handler sets when the button gains focus. With an empty list it
        // only unblocks the menu and stays put. Otherwise it goes through
        // READY_SELECT_ITEM_WRESTLER and clears the UI selection.
        m_UninstallMenu.onWrestlerDecided += () =>
        {
            if (m_Menu != eMenu.WRESTLER)
            {
                return;
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            if (m_SubscribeItemInfo_Wrestler.Count == 0)
            {
                m_UninstallMenu.SetBlocker(false);
                return;
            }

            ChangePhase(ePhase.READY_SELECT_ITEM_WRESTLER);
            SetGameObjectNonSelected();
        };

        // Same rule as the wrestler button, for referees.
        m_UninstallMenu.onRefereeDecided += () =>
        {
            if (m_Menu != eMenu.REFEREE)
            {
                return;
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            if (m_SubscribeItemInfo_Referee.Count == 0)
            {
                m_UninstallMenu.SetBlocker(false);
                return;
            }

            ChangePhase(ePhase.READY_SELECT_ITEM_REFEREE);
            SetGameObjectNonSelected();
        };

        // Same rule as the wrestler button, for ring textures.
        m_UninstallMenu.onRingCraftDecided += () =>
        {
            if (m_Menu != eMenu.RINGCRAFT)
            {
                return;
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            if (m_SubscribeItemInfo_RingCraft.Count == 0)
            {
                m_UninstallMenu.SetBlocker(false);
                return;
            }

            ChangePhase(ePhase.READY_SELECT_ITEM_RINGCRAFT);
            SetGameObjectNonSelected();
        };

        // Same rule as the wrestler button, for character textures.
        m_UninstallMenu.onCharaCraftDecided += () =>
        {
            if (m_Menu != eMenu.CHARACRAFT)
            {
                return;
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            if (m_SubscribeItemInfo_CharaCraft.Count == 0)
            {
                m_UninstallMenu.SetBlocker(false);
                return;
            }

            ChangePhase(ePhase.READY_SELECT_ITEM_CHARACRAFT);
            SetGameObjectNonSelected();
        };

        m_UninstallMenu.onReturnDecided += () =>
        {
            ReturnMenu();
        };

        // Runs when focus lands on a category button. It forces SELECT_ITEM_TYPE if a list was
        // active, shows only that category's list and preview, hides the rest, and picks the row
        // under that list's cursor as the current item. The last branch handles the return button:
        // it sets MAX and hides every list, every profile and the mode status.
        m_UninstallMenu.onMenuSelect += (Menu_Workshop_UninstallMenu.Item item) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            if (m_Phase != ePhase.SELECT_ITEM_TYPE)
            {
                ChangePhase(ePhase.SELECT_ITEM_TYPE);
            }

            if (item == Menu_Workshop_UninstallMenu.Item.Wrestler)
            {
                m_Menu = eMenu.WRESTLER;

                GuideScript.SetText(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Uninstall_Wrestler));
                m_WrestlerItemList.SetActive(true);
                m_WrestlerItemList.SetSelectableImage(false);
                script_wrestlerProfile.gameObject.SetActive(true);
                // Draw_Wrestler on the profile's WrestlerDraw_Dialog receives true only in this
                // branch, where wrestlers become visible. The other branches pass false.
                script_wrestlerProfile.gameObject.GetComponent<WrestlerDraw_Dialog>().Draw_Wrestler(0, true);
                m_RefereeItemList.SetActive(false);
                m_RefereeProfile.SetActive(false);
                m_RefereeProfile.SetRefereeActive(false);
                m_RingCraftItemList.SetActive(false);
                m_RingCraftProfile.SetActive(false);
                m_CharaCraftItemList.SetActive(false);
                m_CharaCraftProfile.SetActive(false);
                m_SelectingId = m_WrestlerItemList.GetSelectingId();
                m_SelectingSubscribeItem = null;

                // Bounds check. Example: with an empty list and cursor 0, the test 0 < 0 fails and
                // the item stays null.
                if (m_SelectingId < m_SubscribeItemInfo_Wrestler.Count)
                {
                    m_SelectingSubscribeItem = m_SubscribeItemInfo_Wrestler[m_SelectingId];
                    m_ModeStatus.SetModeStatus(m_SelectingSubscribeItem);
                }

                m_ModeStatus.SetActive(true);
            }
            else if (item == Menu_Workshop_UninstallMenu.Item.Referee)
            {
                m_Menu = eMenu.REFEREE;

                GuideScript.SetText(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Uninstall_Referee));
                m_RefereeItemList.SetActive(true);
                m_RefereeItemList.SetSelectableImage(false);
                m_RefereeProfile.SetActive(true);
                if (m_SubscribeItemInfo_Referee.Count != 0)
                {
                    m_RefereeProfile.SetRefereeActive(true);
                }
                else
                {
                    m_RefereeProfile.SetRefereeActive(false);
                }
                m_WrestlerItemList.SetActive(false);
                script_wrestlerProfile.gameObject.SetActive(false);
                script_wrestlerProfile.gameObject.GetComponent<WrestlerDraw_Dialog>().Draw_Wrestler(0, false);
                m_RingCraftItemList.SetActive(false);
                m_RingCraftProfile.SetActive(false);
                m_CharaCraftItemList.SetActive(false);
                m_CharaCraftProfile.SetActive(false);
                m_SelectingId = m_RefereeItemList.GetSelectingId();
                m_SelectingSubscribeItem = null;

                if (m_SelectingId < m_SubscribeItemInfo_Referee.Count)
                {
                    m_SelectingSubscribeItem = m_SubscribeItemInfo_Referee[m_SelectingId];
                }

                m_ModeStatus.SetModeStatus(m_SelectingSubscribeItem);
                m_ModeStatus.SetActive(true);
            }
            else if (item == Menu_Workshop_UninstallMenu.Item.RingCraft)
            {
                m_Menu = eMenu.RINGCRAFT;

                GuideScript.SetText(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Uninstall_Ring));
                m_RingCraftItemList.SetActive(true);
                m_RingCraftItemList.SetSelectableImage(false);
                m_RingCraftProfile.SetActive(true);
                m_WrestlerItemList.SetActive(false);
                script_wrestlerProfile.gameObject.SetActive(false);
                script_wrestlerProfile.gameObject.GetComponent<WrestlerDraw_Dialog>().Draw_Wrestler(0, false);
                m_RefereeItemList.SetActive(false);
                m_RefereeProfile.SetActive(false);
                m_RefereeProfile.SetRefereeActive(false);
                m_CharaCraftItemList.SetActive(false);
                m_CharaCraftProfile.SetActive(false);
                m_SelectingId = m_RingCraftItemList.GetSelectingId();
                m_SelectingSubscribeItem = null;

                if (m_SelectingId < m_SubscribeItemInfo_RingCraft.Count)
                {
                    m_SelectingSubscribeItem = m_SubscribeItemInfo_RingCraft[m_SelectingId];
                }

                m_ModeStatus.SetModeStatus(m_SelectingSubscribeItem);
                m_ModeStatus.SetActive(true);
            }
            else if (item == Menu_Workshop_UninstallMenu.Item.CharaCraft)
            {
                m_Menu = eMenu.CHARACRAFT;

                m_CharaCraftItemList.SetActive(true);
                m_CharaCraftItemList.SetSelectableImage(false);
                m_CharaCraftProfile.SetActive(true);
                m_WrestlerItemList.SetActive(false);
                script_wrestlerProfile.gameObject.SetActive(false);
                script_wrestlerProfile.gameObject.GetComponent<WrestlerDraw_Dialog>().Draw_Wrestler(0, false);
                m_RefereeItemList.SetActive(false);
                m_RefereeProfile.SetActive(false);
                m_RefereeProfile.SetRefereeActive(false);
                m_RingCraftItemList.SetActive(false);
                m_RingCraftProfile.SetActive(false);
                m_SelectingId = m_CharaCraftItemList.GetSelectingId();
                m_SelectingSubscribeItem = null;

                if (m_SelectingId < m_SubscribeItemInfo_CharaCraft.Count)
                {
                    m_SelectingSubscribeItem = m_SubscribeItemInfo_CharaCraft[m_SelectingId];
                }

                m_ModeStatus.SetModeStatus(m_SelectingSubscribeItem);
                m_ModeStatus.SetActive(true);
            }
            else
            {
                m_Menu = eMenu.MAX;
                GuideScript.SetText(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Return));
                m_WrestlerItemList.SetSelectableImage(false);
                m_RefereeItemList.SetSelectableImage(false);
                m_RingCraftItemList.SetSelectableImage(false);
                m_WrestlerItemList.SetActive(false);
                script_wrestlerProfile.gameObject.SetActive(false);
                script_wrestlerProfile.gameObject.GetComponent<WrestlerDraw_Dialog>().Draw_Wrestler(0, false);
                m_RefereeItemList.SetActive(false);
                m_RefereeProfile.SetActive(false);
                m_RefereeProfile.SetRefereeActive(false);
                m_RingCraftItemList.SetActive(false);
                m_RingCraftProfile.SetActive(false);
                m_CharaCraftItemList.SetActive(false);
                m_CharaCraftProfile.SetActive(false);
                m_ModeStatus.SetActive(false);
            }
        };

        // Confirm on a row blocks both the list and the menu while the decide dialog is open, then
        // requests UNINSTALL_DECIDE. The dialog takes its row from m_SelectingId rather than from
        // list_no.
        m_WrestlerItemList.onDecide += (int list_no) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            m_WrestlerItemList.SetBlocer(true);
            m_UninstallMenu.SetBlocker(true);

            ChangePhase(ePhase.UNINSTALL_DECIDE);
        };

        // Cancel in a list only plays a sound; leaving the list is handled by Update's checks.
        m_WrestlerItemList.onCancel += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
        };

        // Runs when a row gains focus, for example under the pointer. It switches m_Menu to
        // wrestlers and enters the list phase only when coming from the category menu. It then
        // highlights and selects the row and refreshes the preview when the row differs from
        // m_SelectingId.
        m_WrestlerItemList.onMenuSelect += (int list_no) =>
        {
            if (m_Menu != eMenu.WRESTLER)
            {
                m_Menu = eMenu.WRESTLER;
            }

            if (m_Phase == ePhase.SELECT_ITEM_TYPE)
            {
                ChangePhase(ePhase.SELECT_ITEM_WRESTLER);
            }

            m_WrestlerItemList.SetSelectableImage(true);
            SetGameObjectSelected(m_WrestlerItemList.GetItemObject(list_no));

            int selectingId = m_WrestlerItemList.GetSelectingId();
            if (m_SelectingId != selectingId)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                UpdateWrestlerProfile_SelectingItem(selectingId);
            }
        };

        // Same as the wrestler row decide, for referees.
        m_RefereeItemList.onDecide += (int list_no) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            m_RefereeItemList.SetBlocer(true);
            m_UninstallMenu.SetBlocker(true);

            ChangePhase(ePhase.UNINSTALL_DECIDE);
        };

        m_RefereeItemList.onCancel += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
        };

        // Same as the wrestler row focus handler, for referees.
        m_RefereeItemList.onMenuSelect += (int list_no) =>
        {
            if (m_Menu != eMenu.REFEREE)
            {
                m_Menu = eMenu.REFEREE;
            }

            if (m_Phase == ePhase.SELECT_ITEM_TYPE)
            {
                ChangePhase(ePhase.SELECT_ITEM_REFEREE);
            }

            m_RefereeItemList.SetSelectableImage(true);
            SetGameObjectSelected(m_RefereeItemList.GetItemObject(list_no));

            int selectingId = m_RefereeItemList.GetSelectingId();
            if (m_SelectingId != selectingId)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                UpdateRefereeProfile_SelectingItem(selectingId);
            }
        };

        // Same as the wrestler row decide, for ring textures.
        m_RingCraftItemList.onDecide += (int list_no) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            m_RingCraftItemList.SetBlocer(true);
            m_UninstallMenu.SetBlocker(true);

            ChangePhase(ePhase.UNINSTALL_DECIDE);
        };

        m_RingCraftItemList.onCancel += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
        };

        // Same as the wrestler row focus handler, for ring textures.
        m_RingCraftItemList.onMenuSelect += (int list_no) =>
        {
            if (m_Menu != eMenu.RINGCRAFT)
            {
                m_Menu = eMenu.RINGCRAFT;
            }

            if (m_Phase == ePhase.SELECT_ITEM_TYPE)
            {
                ChangePhase(ePhase.SELECT_ITEM_RINGCRAFT);
            }

            m_RingCraftItemList.SetSelectableImage(true);
            SetGameObjectSelected(m_RingCraftItemList.GetItemObject(list_no));

            int selectingId = m_RingCraftItemList.GetSelectingId();
            if (m_SelectingId != selectingId)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                UpdateRingCraftProfile_SelectingItem(selectingId);
            }
        };

        // Same as the wrestler row decide, for character textures.
        m_CharaCraftItemList.onDecide += (int list_no) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            m_CharaCraftItemList.SetBlocer(true);
            m_UninstallMenu.SetBlocker(true);

            ChangePhase(ePhase.UNINSTALL_DECIDE);
        };

        m_CharaCraftItemList.onCancel += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
        };

        // Same as the wrestler row focus handler, for character textures.
        m_CharaCraftItemList.onMenuSelect += (int list_no) =>
        {
            if (m_Menu != eMenu.CHARACRAFT)
            {
                m_Menu = eMenu.CHARACRAFT;
            }

            if (m_Phase == ePhase.SELECT_ITEM_TYPE)
            {
                ChangePhase(ePhase.SELECT_ITEM_CHARACRAFT);
            }

            m_CharaCraftItemList.SetSelectableImage(true);
            SetGameObjectSelected(m_CharaCraftItemList.GetItemObject(list_no));

            int selectingId = m_CharaCraftItemList.GetSelectingId();
            if (m_SelectingId != selectingId)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                UpdateCharaCraftProfile_SelectingItem(selectingId);
            }
        };

        // If m_ModeStatus reports the item as entered in a mode, a second confirm dialog opens and
        // shows that status before anything is removed. Otherwise the phase becomes UNINSTALL and
        // the coroutine starts at once.
        m_UninstallDecide.onUninstall += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            bool isModeEntry = m_ModeStatus.IsModeEntry();

            if (isModeEntry == false)
            {
                ChangePhase(ePhase.UNINSTALL);
                m_UninstallDecide.SetActive(false);
                StartCoroutine( UninstallItem() );
            }
            else
            {
                m_UninstallRedecide.SetActive(true);
                m_UninstallRedecide.SetMenuMode(m_SelectingSubscribeItem.GetItemType());
                m_UninstallRedecide.SetItemLabel(GetSelectingItemShortName(m_Menu, m_SelectingId));
                m_UninstallRedecide.SetModeStatus(m_SelectingSubscribeItem);
                // Focus goes to button 1 of the redecide dialog, the same index used for the first
                // confirm.
                SetGameObjectSelected(m_UninstallRedecide.GetGameObject(1));
                m_UninstallDecide.SetActive(false);
                ChangePhase(ePhase.UNINSTALL_REDECIDE);
            }
        };

        // Closing the confirm returns through the category's READY_* phase. Its SELECT_* setup
        // shows the list again and unblocks it and the menu.
        m_UninstallDecide.onBack += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            m_UninstallDecide.SetActive(false);

            if (m_Menu == eMenu.WRESTLER)
            {
                ChangePhase(ePhase.READY_SELECT_ITEM_WRESTLER);
            }
            else if (m_Menu == eMenu.REFEREE)
            {
                ChangePhase(ePhase.READY_SELECT_ITEM_REFEREE);
            }
            else if (m_Menu == eMenu.RINGCRAFT)
            {
                ChangePhase(ePhase.READY_SELECT_ITEM_RINGCRAFT);
            }
            else if (m_Menu == eMenu.CHARACRAFT)
            {
                ChangePhase(ePhase.READY_SELECT_ITEM_CHARACRAFT);
            }
        };

        // The second confirm starts the same coroutine as the first when no mode entry exists.
        m_UninstallRedecide.onUninstall += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            ChangePhase(ePhase.UNINSTALL);
            m_UninstallRedecide.SetActive(false);
            StartCoroutine(UninstallItem());
        };

        // Backing out of the second confirm reopens the first confirm rather than the list.
        m_UninstallRedecide.onBack += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            m_UninstallRedecide.SetActive(false);
            m_UninstallDecide.SetActive(true);
            SetGameObjectSelected(m_UninstallDecide.GetGameObject(1));
            ChangePhase(ePhase.UNINSTALL_DECIDE);
        };

        // These two handlers only show the result screen. The phase change after an uninstall is
        // made by UninstallItem itself.
        m_Uninstalling.onUninstallSuccess += () =>
        {
            m_Uninstalling.ShowResult(Menu_Workshop_Uninstalling.eResult.Success);
        };

        m_Uninstalling.onUninstallFail += () =>
        {
            m_Uninstalling.ShowResult(Menu_Workshop_Uninstalling.eResult.Failed);
        };
    }

    /// <summary>
    /// Runs the unsubscribe with one-second pauses around each visible step. It shows the
    /// animation, waits, asks Steam to unsubscribe, waits for the call result, then stops the
    /// animation as success or failure. On success the item is removed through SubscribeItemManager
    /// and one of two saves is written, depending on the returned ProgressDataMod. The phase
    /// changes to UNINSTALL_SUCCESS or UNINSTALL_FAIL only at the end, and Update handles what
    /// follows.
    /// </summary>
    private IEnumerator UninstallItem()
    {
        m_Uninstalling.SetActive(true);
        m_Uninstalling.SetItem(GetSelectingItemShortName(m_Menu, m_SelectingId));
        m_Uninstalling.StartUninstallItemAnimation();

        yield return new WaitForSeconds(1.0f);

        // The item is identified here by its published file id, not by the local item id used for
        // save data.
        m_SteamWorkshop.UnsubscribeItem(m_SelectingSubscribeItem.GetPublishFileId());

        // Yielding the object returned by WaitCallResult suspends this coroutine until that object
        // completes.
        yield return m_SteamWorkshop.WaitCallResult();

        RemoteStorageUnsubscribePublishedFileResult_t result = m_SteamWorkshop.GetUnsubscribeItemResult();

        // A file-not-found result counts as success, so an item Steam no longer has is still
        // removed locally.
        if (result.m_eResult == EResult.k_EResultOK || result.m_eResult == EResult.k_EResultFileNotFound)
        {
            m_Uninstalling.StopUninstallItemAnimation(true);
            yield return new WaitForSeconds(1.0f);
            m_Uninstalling.ShowResult(Menu_Workshop_Uninstalling.eResult.Success);

            // こちらに保存する。
            LeagueTournamentProgressData.ProgressDataMod progress_mod = SubscribeItemManager.GetInst().UninstallItem(m_SelectingSubscribeItem);

            // 特殊データがある場合
            if (progress_mod != LeagueTournamentProgressData.ProgressDataMod.None)
            {
                // When SubscribeItemManager reports special progress data, only the league and
                // tournament progress data is saved. Otherwise the general SaveData save runs.
                LeagueTournamentProgressData.Save_ProgressData();
            }
            else
            {
                SaveData.GetInst().Save();
            }

            // The final pause keeps the result visible before Update starts accepting the dismiss
            // key in UNINSTALL_SUCCESS.
            yield return new WaitForSeconds(1.0f);
            ChangePhase(ePhase.UNINSTALL_SUCCESS);
        }
        else
        {
            // On failure nothing local changes; only the animation and the failure result are
            // shown before UNINSTALL_FAIL.
            m_Uninstalling.StopUninstallItemAnimation(false);
            yield return new WaitForSeconds(1.0f);
            m_Uninstalling.ShowResult(Menu_Workshop_Uninstalling.eResult.Failed);
            yield return new WaitForSeconds(1.0f);
            ChangePhase(ePhase.UNINSTALL_FAIL);
        }
    }

    /// <summary>
    /// Returns, in list order, the ids from m_EntryItemIdList whose wrestler publish info reports
    /// IsOverwrite. The result is empty when the source list is empty.
    /// </summary>
    public List<int> GetOverwriteItemId()
    {
        List<int> entryIdList = new List<int>();

        for (int i = 0; i < m_EntryItemIdList.Count; i++)
        {
            Menu_Workshop_PublishInfo publishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.Wrestler, m_EntryItemIdList[i]);

            if (publishInfo.IsOverwrite())
            {
                entryIdList.Add(m_EntryItemIdList[i]);
            }
        }

        return entryIdList;
    }

    /// <summary>
    /// Clears the current EventSystem's selection. It is used before focus is handed to a list or a
    /// dialog.
    /// </summary>
    private void SetGameObjectNonSelected()
    {
        EventSystem.current.SetSelectedGameObject(null);
    }

    /// <summary>
    /// Filters the manager's wrestler list down to items whose id indexes a non-null slot in
    /// editWrestlerData. Walking backwards keeps RemoveAt from shifting rows not yet checked.
    /// Example: ids 4, 120 and 9 with 100 slots. Row 2 (id 9) stays, row 1 (id 120) is removed, and
    /// row 0 stays, leaving ids 4 and 9.
    /// </summary>
    public List<SubscribeItemInfo> GetSubscribeItemInfo_Wrestler()
    {
        SaveData saveData = SaveData.GetInst();
        List<SubscribeItemInfo> infoList_Wrestler = SubscribeItemManager.GetInst().GetSubscribeItemInfoList(Workshop_Item.Wrestler);

        for (int listNo = infoList_Wrestler.Count - 1; listNo >= 0; listNo--)
        {
            int id = infoList_Wrestler[listNo].GetItemId();
            if (id < 0 || id >= saveData.editWrestlerData.Count || saveData.editWrestlerData[id] == null)
            {
                infoList_Wrestler.RemoveAt(listNo);
                continue;
            }
        }

        return infoList_Wrestler;
    }

    /// <summary>
    /// Same backward filter as the wrestler list, checked against editRefereeData.
    /// </summary>
    public List<SubscribeItemInfo> GetSubscribeItemInfo_Referee()
    {
        SaveData saveData = SaveData.GetInst();
        List<SubscribeItemInfo> infoList_Referee = SubscribeItemManager.GetInst().GetSubscribeItemInfoList(Workshop_Item.Referee);

        for (int listNo = infoList_Referee.Count - 1; listNo >= 0; listNo--)
        {
            int id = infoList_Referee[listNo].GetItemId();
            if (id < 0 || id >= saveData.editRefereeData.Count || saveData.editRefereeData[id] == null)
            {
                infoList_Referee.RemoveAt(listNo);
                continue;
            }
        }

        return infoList_Referee;
    }

    /// <summary>
    /// Ring texture items are returned unfiltered.
    /// </summary>
    public List<SubscribeItemInfo> GetSubscribeItemInfo_RingCraft()
    {
        List<SubscribeItemInfo> infoList = SubscribeItemManager.GetInst().GetSubscribeItemInfoList(Workshop_Item.RingCraft);

        return infoList;
    }

    /// <summary>
    /// Character texture items are returned unfiltered.
    /// </summary>
    public List<SubscribeItemInfo> GetSubscribeItemInfo_CharaCraft()
    {
        List<SubscribeItemInfo> infoList = SubscribeItemManager.GetInst().GetSubscribeItemInfoList(Workshop_Item.CharaCraft);
        return infoList;
    }

    /// <summary>
    /// Restores the remembered selection when nothing is selected, then remembers whatever is
    /// selected now. Called every frame, this keeps focus from being lost to a click on empty
    /// space.
    /// </summary>
    private void SetAlwaysSelected()
    {
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            EventSystem.current.SetSelectedGameObject(m_SelectedObject);
        }

        m_SelectedObject = EventSystem.current.currentSelectedGameObject;
    }

    /// <summary>
    /// Returns titles in the same order as the info list, so window row i and list element i
    /// describe the same item.
    /// </summary>
    private List<string> GetItemNameList(List<SubscribeItemInfo> infoList)
    {
        List<string> itemNameList = new List<string>();

        foreach (SubscribeItemInfo info in infoList)
        {
            itemNameList.Add(info.GetItemTitle());
        }

        return itemNameList;
    }

    /// <summary>
    /// Moves the wrestler preview to row selectingId, which must be a valid row. If the save slot
    /// for the row's item id is null, the method returns without changing anything, m_SelectingId
    /// included. Otherwise it starts a fresh profile coroutine, updates the mode status and stores
    /// the row.
    /// </summary>
    private void UpdateWrestlerProfile_SelectingItem(int selectingId)
    {
        int id = m_SubscribeItemInfo_Wrestler[selectingId].GetItemId();

        EditWrestlerData ewdata = SaveData.GetInst().editWrestlerData[id];
        if (ewdata == null)
        {
            return;
        }

        /////////////////////
        /// ★ここからプロフィール画像を、表示
        edit_data = ewdata.Clone();

        // Reads the same slot again, through SaveData.inst, for its editWrestlerID.
        EditWrestlerData tar = SaveData.inst.editWrestlerData[id];
        data_num = (int)tar.editWrestlerID;

        m_SelectingSubscribeItem = m_SubscribeItemInfo_Wrestler[selectingId];

        if( m_UpdateWrestlerCoroutine != null )
        {
            StopCoroutine( m_UpdateWrestlerCoroutine );
            m_UpdateWrestlerCoroutine = null;
        }

        // The cast binds before the addition. Example: editWrestlerID 5 gives data_num 5, and the
        // profile receives the WrestlerID whose value is 6.
        m_UpdateWrestlerCoroutine = StartCoroutine( script_wrestlerProfile.Update_WrestlerInfo( (WrestlerID)data_num + 1, edit_data, m_WrestlerPos ) );

        m_ModeStatus.SetModeStatus(m_SelectingSubscribeItem);

        m_SelectingId = selectingId;
    }

    /// <summary>
    /// Same shape as the wrestler update. The null check goes through GetEditRefereeData_Idx, and
    /// the profile is given the item id directly.
    /// </summary>
    private void UpdateRefereeProfile_SelectingItem(int selectingId)
    {
        int id = m_SubscribeItemInfo_Referee[selectingId].GetItemId();

        RefereeData rdata = SaveData.GetInst().GetEditRefereeData_Idx(id);
        if (rdata == null)
        {
            return;
        }

        m_SelectingSubscribeItem = m_SubscribeItemInfo_Referee[selectingId];

        if( m_UpdateRefereeCoroutine != null )
        {
            StopCoroutine( m_UpdateRefereeCoroutine );
            m_UpdateRefereeCoroutine = null;
        }

        m_UpdateRefereeCoroutine = StartCoroutine(m_RefereeProfile.Set(m_SelectingSubscribeItem.GetItemId(), m_RefereePos));

        m_ModeStatus.SetModeStatus(m_SelectingSubscribeItem);

        m_SelectingId = selectingId;
    }

    /// <summary>
    /// Builds the texture path from the ring game data directory for the item's sub type plus the
    /// item name. It loads the texture into the cache once and passes it to the profile.
    /// selectingId must be a valid row.
    /// </summary>
    private void UpdateRingCraftProfile_SelectingItem(int selectingId)
    {
        m_SelectingSubscribeItem = m_SubscribeItemInfo_RingCraft[selectingId];

        string texture_file = SubscribeItemManager.GetTexCraftGameDataDirectoryPath(Workshop_Item.RingCraft, m_SelectingSubscribeItem.GetSubItemType()) + m_SelectingSubscribeItem.GetItemName();

        if (!m_RingTextureCaches.ContainsKey(texture_file))
        {
            // Whatever LoadImageData returns for a path is stored, so a later view of the same
            // path reuses it without reloading.
            m_RingTextureCaches.Add(texture_file, PaintTool.Pnt_PaintToolIO.LoadImageData(texture_file));
        }

        Texture2D texture = m_RingTextureCaches[texture_file];

        m_RingCraftProfile.Set(Workshop_Item.RingCraft, m_SelectingSubscribeItem.GetSubItemType(), m_SelectingSubscribeItem.GetItemName(), texture);

        m_ModeStatus.SetModeStatus(m_SelectingSubscribeItem);

        m_SelectingId = selectingId;
    }

    /// <summary>
    /// Same as the ring update, except that the texture is loaded from disk on every call instead
    /// of being cached.
    /// </summary>
    private void UpdateCharaCraftProfile_SelectingItem(int selectingId)
    {
        m_SelectingSubscribeItem = m_SubscribeItemInfo_CharaCraft[selectingId];

        string texture_file = SubscribeItemManager.GetTexCraftGameDataDirectoryPath(Workshop_Item.CharaCraft, m_SelectingSubscribeItem.GetSubItemType()) + m_SelectingSubscribeItem.GetItemName();

        Texture2D texture = PaintTool.Pnt_PaintToolIO.LoadImageData(texture_file);

        m_CharaCraftProfile.Set(Workshop_Item.CharaCraft, m_SelectingSubscribeItem.GetSubItemType(), m_SelectingSubscribeItem.GetItemName(), texture);

        m_ModeStatus.SetModeStatus(m_SelectingSubscribeItem);

        m_SelectingId = selectingId;
    }

    /// <summary>
    /// Returns the label from the matching list window's row. MAX, or any value outside the four
    /// categories, gives an empty string.
    /// </summary>
    private string GetSelectingItemShortName(eMenu menu, int selectingId)
    {
        switch (menu)
        {
            case eMenu.WRESTLER:
                return m_WrestlerItemList.GetText(selectingId);
            case eMenu.REFEREE:
                return m_RefereeItemList.GetText(selectingId);
            case eMenu.RINGCRAFT:
                return m_RingCraftItemList.GetText(selectingId);
            case eMenu.CHARACRAFT:
                return m_CharaCraftItemList.GetText(selectingId);
        }

        return string.Empty;
    }

    /// <summary>
    /// Fades out, then loads the scene asynchronously with activation held back. Unity stops
    /// reporting progress at 0.9 while allowSceneActivation is false, so the loop waits for that
    /// value. It then allows activation and yields the operation until the switch completes.
    /// WaitForSeconds(0f) waits about one frame between checks.
    /// </summary>
    private IEnumerator LoadNext(string _scene_name)
    {
        Fade.GetInst().FadeOut(10, -1);

        while( !Fade.GetInst().IsFadeFinish() )
        {
            yield return new WaitForSeconds(0f);
        }

        AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
        async.allowSceneActivation = false;

        while (async.progress < 0.9f)
        {
            yield return new WaitForSeconds(0f);
        }

        async.allowSceneActivation = true;
        yield return async;
    }

    /// <summary>
    /// Unity calls OnEnable after Awake for an object active at load, so GuideScript has already
    /// been looked up. The guide label is switched on whenever this component is enabled.
    /// </summary>
    void OnEnable()
    {
        GuideScript.LabelActive(true);
    }
}
