/*
 * Drives the screen that publishes local character-craft paint files to the Steam Workshop. Awake
 * creates every dialog prefab under the Canvas and wires their events in SetupEventHandler. Update
 * then runs a phase machine in which ChangePhase only records the next phase, and the following
 * frame's Update applies it through OnPhaseChanged. The player picks files from a list and edits
 * the title, description, tags and change notes of each one; each finalized file gets a thumbnail
 * and joins m_EntryIdList. Confirming starts the UploadItem coroutine, which writes the
 * thumbnails, creates or reuses a Workshop item for each entry and submits each update in turn,
 * while decoded file data is cached in m_CharaCraftDataList.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

using Rewired;
using Ionic.Zlib;
using PaintTool;

using Steamworks;
/// <summary>
/// Needs Menu_Workshop_ThumbnailManager, Menu_Workshop_ItemFileManager and SteamWorkshop_UGC on the
/// same GameObject, because Awake fetches them with GetComponent and later code calls them without
/// null checks.
/// </summary>
public class Menu_Workshop_CharaCraft_PublishMain : Menu_Workshop_MenuBase
{
    //--------------------------------------------------------------------
    private ScrollText script_ScrollText = null;
    /// <summary>
    /// Stays null until Start, so Get_Ngui returns null if it is called during Awake.
    /// </summary>
    private Ngui_Lib ngui = null;

    /// <summary>
    /// Index into m_EditItemNameList of the file whose data is shown in the profile and info
    /// windows. It is -1 until Start picks index 0, and it only moves to a new index once that
    /// file's data loads.
    /// </summary>
    private int m_SelectingId = -1;

    /// <summary>
    /// Set by every ChangePhase call but cleared only in the SELECT_ITEM branch of Update, so it
    /// only affects that phase.
    /// </summary>
    private bool m_PhaseInit = false;
    /// <summary>
    /// Starts as NULL, so the first Update after Start sees it differ from m_NextPhase and runs the
    /// FADE_IN setup.
    /// </summary>
    private ePhase m_Phase = ePhase.NULL;
    private ePhase m_NextPhase = ePhase.NULL;

    /// <summary>
    /// Each dialog reference below is filled in Awake from a prefab instance; the handlers in
    /// SetupEventHandler and the phase code toggle their visibility.
    /// </summary>
    private Menu_Workshop_PublishMenu m_PublishMenu;
    private Menu_Workshop_PublishItemListWindow m_PublishItemList;
    private Menu_Workshop_TextureCraft_Profile m_CraftProfile;
    private Menu_Workshop_PublishInfoWindow m_PublishInfoWindow;

    private Menu_Workshop_InputPublishInfo m_InputPublishInfo;
    private Menu_Workshop_TextureCraft_Preview m_Preview;
    private Menu_Workshop_InputText m_InputTitle;
    private Menu_Workshop_InputProText m_InputDescription;
    private Menu_Workshop_InputProText m_InputChangeNotes;
    private Menu_Workshop_CharaCraft_InputTag m_InputTag;

    private Menu_Workshop_PublishDecide m_PublishDecide;
    private Menu_Workshop_PublishOverwrite m_PublishOverwrite;

    private Menu_Workshop_Publishing m_Publishing;

    private GameObject m_EventSystem;

    private Menu_Workshop_ThumbnailManager m_ThumbnailManager;
    private SteamWorkshop_UGC m_SteamWorkshop;
    private Menu_Workshop_ItemFileManager m_ItemFileManager;

    /// <summary>
    /// Publish settings for the currently selected file. It stays null while no file exists or the
    /// selected file fails to load, which stops onDecide from opening the input dialog.
    /// </summary>
    private Menu_Workshop_PublishInfo m_PublishInfo = null;
    /// <summary>
    /// Indices into m_EditItemNameList of the files queued for upload. An index is added only after
    /// its thumbnail succeeds and removed when the player decides on it again, so each index
    /// appears at most once.
    /// </summary>
    private List<int> m_EntryIdList = null;

    /// <summary>
    /// File names without extension. They serve as keys into m_CharaCraftDataList and are turned
    /// into full paths by GetCharaCraftDataFullPath.
    /// </summary>
    private List<string> m_EditItemNameList = null;
    /// <summary>
    /// Decoded form of one paint file: the file name, the image decoded into a texture, the sub
    /// item from the file's kind, and the raw loaded object, which is kept for building the upload
    /// content.
    /// </summary>
    private class CharaCraftData
    {
        public string name;
        public Texture2D texture;
        public int sub_item;
        public Pnt_UserTexture pnt_user_texture;
    }
    /// <summary>
    /// Cache of files that loaded successfully, keyed by file name. Failed loads are not stored, so
    /// they are attempted again on the next lookup.
    /// </summary>
    private Dictionary<string, CharaCraftData> m_CharaCraftDataList = new Dictionary<string, CharaCraftData>();

    //--------------------------------------------------------------------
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

    //--------------------------------------------------------------------
    private enum SELECT_SCENE
    {
        THIS_SCENE = 0,
        CRAFTMODE_1,
        RETURN,
        TITLE,
    }

    /// <summary>
    /// Screen phases. The ones without a case in OnPhaseChanged only update m_Phase, and the ones
    /// without a case in Update do nothing per frame; their dialogs drive them through events.
    /// </summary>
    private enum ePhase
    {
        NULL = 0,
        FADE_IN,
        SELECT_ITEM,
        PUBLISH_MENU,

        INPUT_PUBLISH_INFO,
        PUBLISH_DECIDE,
        PUBLISH_OVERWRITE,
        PUBLISH,
        PUBLISH_SUCCESS,
        FADE_OUT,
    }

    public Ngui_Lib Get_Ngui()
    {
        return ngui;
    }

    //--------------------------------------------------------------------
    private void Awake()
    {
        GameObject obj = GameObject.Find("Guide");
        if (obj != null)
        {
        }

        // The EventSystem stays disabled until the FADE_IN phase sees the fade finish, so UI input
        // is ignored while the screen fades in.
        m_EventSystem = GameObject.Find("EventSystem");
        m_EventSystem.SetActive(false);

        // Read once here. The list and all entry indices depend on this order, so files added to
        // the folder later are not picked up while the screen is open.
        m_EditItemNameList = GetEditItemNameList_CharaCraft();

        Cursor.visible = true;

        GameObject guide_obj_temp = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label");
        script_ScrollText = guide_obj_temp.GetComponent<ScrollText>();
        script_ScrollText.gameObject.SetActive(false);

        //スキルリストのインスタンス生成
        if (Skill_List.GetInst() == null)
        {
            gameObject.AddComponent<Skill_List>();
        }

        // ----------------------- UI ----------------------- //

        Transform child_trans = GameObject.Find("Canvas").transform;

        // Each prefab is instantiated under the Canvas with its local transform kept
        // (worldPositionStays false), and the script component is taken from the new instance.
        m_PublishMenu    = (GameObject.Instantiate(Resources.Load("Interface/Workshop/Prefabs/PublishMenu"), child_trans, false) as GameObject).GetComponent<Menu_Workshop_PublishMenu>();
        m_PublishItemList =     (GameObject.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishItemListWindow"), child_trans, false) as GameObject).GetComponent<Menu_Workshop_PublishItemListWindow>();
        m_PublishInfoWindow  = (GameObject.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishInfo"), child_trans, false) as GameObject).GetComponent<Menu_Workshop_PublishInfoWindow>();

        m_InputPublishInfo = (GameObject.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_InputPublishInfo"), child_trans, false) as GameObject).GetComponent<Menu_Workshop_InputPublishInfo>();
        m_CraftProfile = (GameObject.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_TextureCraft_Profile"), child_trans, false) as GameObject).GetComponent<Menu_Workshop_TextureCraft_Profile>();
        m_Preview  = (GameObject.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_TextureCraft_Preview"), child_trans, false) as GameObject).GetComponent<Menu_Workshop_TextureCraft_Preview>();

        m_InputTitle = (GameObject.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_InputTitle"), child_trans, false) as GameObject).GetComponent<Menu_Workshop_InputText>();
        m_InputDescription = (GameObject.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_InputProDescription"), child_trans, false) as GameObject).GetComponent<Menu_Workshop_InputProText>();
        m_InputChangeNotes = (GameObject.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_InputProChangeNotes"), child_trans, false) as GameObject).GetComponent<Menu_Workshop_InputProText>();
        m_InputTag         = (GameObject.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_CharaCraft_InputTag"), child_trans, false) as GameObject).GetComponent<Menu_Workshop_CharaCraft_InputTag>();

        m_PublishDecide = (GameObject.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishDecide"), child_trans, false) as GameObject).GetComponent<Menu_Workshop_PublishDecide>();
        m_PublishOverwrite = (GameObject.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishOverwrite"), child_trans, false) as GameObject).GetComponent<Menu_Workshop_PublishOverwrite>();
        m_Publishing       = (GameObject.Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_Publishing"), child_trans, false) as GameObject).GetComponent<Menu_Workshop_Publishing>();

        // Two dialog prefabs share Menu_Workshop_InputProText, so their modes must be set here to
        // tell the description editor from the change-notes editor.
        m_InputTitle.SetInputMode(Menu_Workshop_InputText.Mode.Title);
        m_InputDescription.SetInputMode(Menu_Workshop_InputProText.Mode.Description);
        m_InputChangeNotes.SetInputMode(Menu_Workshop_InputProText.Mode.ChangeNotes);

        m_PublishInfoWindow.SetMode(Workshop_Item.CharaCraft);
        m_PublishDecide.SetMode(Workshop_Item.CharaCraft);
        m_Preview.SetDescription(Workshop_Item.CharaCraft);

        // The add-item button stays unselectable until the first thumbnail succeeds and an entry
        // exists.
        m_PublishMenu.SetSelectableAddItem(false);
        m_PublishMenu.SetActive(true);
        m_PublishItemList.SetActive(true);
        m_PublishInfoWindow.SetActive(true);

        m_InputPublishInfo.SetActive(false);
        m_Preview.SetActive(false);
        m_InputTitle.SetActive(false);
        m_InputDescription.SetActive(false);
        m_InputChangeNotes.SetActive(false);
        m_InputTag.SetActive(false);

        m_PublishDecide.SetActive(false);
        m_PublishOverwrite.SetActive(false);
        m_Publishing.SetActive(false);

        // ----------------------- Class ----------------------- //

        m_ThumbnailManager = gameObject.GetComponent<Menu_Workshop_ThumbnailManager>();
        m_ItemFileManager = gameObject.GetComponent<Menu_Workshop_ItemFileManager>();
        m_SteamWorkshop = gameObject.GetComponent<SteamWorkshop_UGC>();

        // Must run after every dialog above exists, since it subscribes to events on each of them.
        SetupEventHandler();

        m_PublishInfo = null;
        m_EntryIdList = new List<int>();
    }

    //----------------------------------------
    //初期化はここでやるといいと思います。
    //----------------------------------------
    void Start()
    {
        ngui = Menu_ResourceManager.Get_Ngui();

        //ちょっと強引かもしれないけどゲーム中のBGMを再生してみる
        Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);

        GlobalParam.TitleMatch_BeltData = null;

        // ----------------------- UI ----------------------- //
        Wakeup_Dialog_PublishInfo();
        // Fills the list before the first selection is set, so index 0 below matches the first
        // list row.
        m_PublishItemList.Setup(m_EditItemNameList);

        if (m_EditItemNameList.Count > 0)
        {
            m_SelectingId = 0;
            // If the first file fails to load, m_PublishInfo stays null and the profile is not
            // filled, although m_SelectingId is already 0.
            var data = GetCharaCraftData(m_EditItemNameList[m_SelectingId]);
            if (data != null)
            {
                m_PublishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.CharaCraft, data.sub_item, m_EditItemNameList[m_SelectingId]);
                m_PublishInfoWindow.Set(m_PublishInfo);
                m_CraftProfile.Set(Workshop_Item.CharaCraft, data.sub_item, data.name, data.texture);
                m_PublishItemList.UpdateCheckMark(m_EntryIdList);
            }
        }
        else
        {
            m_PublishInfo = null;
            m_CraftProfile.ResetInfo();
        }

        // Applied on the first Update, because m_Phase is still NULL at this point.
        ChangePhase(ePhase.FADE_IN);
    }

    //------------------------------------カーソル設定-------------------------------------
    void UpdateCursor()
    {

    }

    //----------------------------------------
    //更新はここで行います
    //----------------------------------------
    void Update()
    {
        // Phase changes requested anywhere (events, coroutines, earlier cases) take effect here at
        // the start of the next frame, before that phase's per-frame logic runs. A request for the
        // phase already active skips OnPhaseChanged but still sets m_PhaseInit.
        if (m_Phase != m_NextPhase) OnPhaseChanged(m_NextPhase);

        switch (m_Phase)
        {
        // ------------------------------ Phase ------------------------------ //

        case ePhase.FADE_IN:
            if (Fade.GetInst().IsFadeFinish())
            {
                // Turns on the EventSystem that Awake disabled. With no files, the flow goes
                // straight to the publish menu, because the list has nothing to select.
                m_EventSystem.SetActive(true);

                if (m_EditItemNameList.Count != 0)
                {
                    ChangePhase(ePhase.SELECT_ITEM);
                }
                else
                {
                    ChangePhase(ePhase.PUBLISH_MENU);
                }
            }
            break;

        case ePhase.SELECT_ITEM:
            
            // Skips one frame after entering SELECT_ITEM, so the list does not process input on
            // the frame the phase starts.
            if (m_PhaseInit)
            {
                m_PhaseInit = false;
                break;
            }

            // Focus landing on either publish-menu button (index 0 add, index 1 back), for example
            // through mouse or navigation, moves control to the menu phase.
            if (EventSystem.current.currentSelectedGameObject == m_PublishMenu.GetGameObject(0) || EventSystem.current.currentSelectedGameObject == m_PublishMenu.GetGameObject(1))
            {
                ChangePhase(ePhase.PUBLISH_MENU);
            }
            else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight))
            {
                ChangePhase(ePhase.PUBLISH_MENU);
            }
            else
            {
                m_PublishItemList.UpdateInput();
                m_PublishItemList.UpdateCheckMark(m_EntryIdList);

                var current = m_PublishItemList.GetSelectingId();
                if (m_SelectingId != current)
                {
                    // current indexes the same list given to Setup, so it is within range of
                    // m_EditItemNameList.
                    string name = m_EditItemNameList[current];
                    var data = GetCharaCraftData(name);
                    if (data == null)
                    {
                        // Leaves m_SelectingId unchanged when the file fails to load, so the same
                        // selection is tried again on every frame and the previous file's details
                        // stay on screen.
                        break;
                    }

                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

                    m_PublishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.CharaCraft, data.sub_item, name);
                    m_CraftProfile.Set(Workshop_Item.CharaCraft, data.sub_item, data.name, data.texture);
                    m_PublishInfoWindow.Set(m_PublishInfo);

                    m_SelectingId = current;
                }
            }
            break;

        case ePhase.PUBLISH_MENU:
            break;

        case ePhase.INPUT_PUBLISH_INFO:
            break;
        case ePhase.PUBLISH_SUCCESS:

            if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) || Input.GetMouseButtonDown(1))
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

                // Rebuilds m_PublishInfo from the same sub item and client name, so fields set on
                // the old object in memory are not carried over after publishing.
                m_PublishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.CharaCraft, m_PublishInfo.GetSubItem(), m_PublishInfo.GetClientName());

                // Invokes the close-window handler registered in SetupEventHandler, which hides
                // the dialog, re-enables the menu buttons and returns to PUBLISH_MENU.
                m_Publishing.onCloseWindow();
            }
            break;
        }
	}

    private void Wakeup_Dialog_PublishInfo()
    {
        m_PublishInfoWindow.ResetInfo();
        m_PublishInfoWindow.SetActive(true);

        // Fixed local position inside the Canvas, applied each time the window is woken.
        m_PublishInfoWindow.transform.localPosition = new Vector3(462.0f, 10.0f, 0.0f);
    }

    private void ChangePhase(ePhase next)
    {
        // Only records the request; Update applies it on the next frame, so code after a
        // ChangePhase call still runs in the old phase.
        m_NextPhase = next;
        m_PhaseInit = true;
    }

    private void OnPhaseChanged(ePhase phase)
    {
        switch (phase)
        {
        case ePhase.FADE_IN:
            m_PublishItemList.SetActive(true);
            m_PublishItemList.SetSelectableImage(true);

            m_CraftProfile.SetActive(true);
            m_PublishInfoWindow.SetActive(true);
            m_PublishMenu.SetActive(true);
            break;

        case ePhase.SELECT_ITEM:

            m_InputPublishInfo.SetActive(false);
            m_Preview.SetActive(false);

            m_PublishItemList.SetActive(true);
            m_PublishItemList.SetSelectableImage(true);
            m_PublishItemList.SetBlocer(false);

            m_CraftProfile.SetActive(true);
            m_PublishInfoWindow.SetActive(true);
            m_PublishMenu.SetActive(true);

            break;

        case ePhase.PUBLISH_MENU:

            // Clears the list blocker that the add-item handler sets, so returning here from the
            // decide or publishing dialogs unblocks the list.
            m_PublishItemList.SetBlocer(false);
            m_PublishItemList.SetSelectableImage(false);
            // With entries queued, focus goes to the add button (index 0) unless the back button
            // (index 1) is already focused; with none, it goes to back, since add is unselectable.
            if (m_EntryIdList.Count != 0)
            {
                if (EventSystem.current.currentSelectedGameObject != m_PublishMenu.GetGameObject(1)) SetGameObjectSelected(m_PublishMenu.GetGameObject(0));
            }
            else
            {
                SetGameObjectSelected(m_PublishMenu.GetGameObject(1));
            }

            break;

        case ePhase.INPUT_PUBLISH_INFO:

            m_PublishItemList.SetActive(false);
            m_CraftProfile.SetActive(false);
            m_PublishInfoWindow.SetActive(false);
            m_PublishMenu.SetActive(false);
            m_InputPublishInfo.SetActive(true);

            // A file whose settings were finalized since its last upload loads its edited info as
            // it is. Otherwise, a copy gets the default change-notes text so that m_PublishInfo
            // itself stays unchanged.
            if (m_PublishInfo.is_auto_edited)
            {
                m_InputPublishInfo.Set(m_PublishInfo);
            }
            else
            {
                var temp = new Menu_Workshop_PublishInfo(m_PublishInfo);
                temp.changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_CharaCraft_DefaultSecondsChangeNotes);
                m_InputPublishInfo.Set(temp);
            }
            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(0));

            m_Preview.SetActive(true);
            // m_SelectingId always names a loaded file here, because this phase is only entered
            // while m_PublishInfo is non-null, and that object is only built after a successful
            // load.
            var data = GetCharaCraftData(m_EditItemNameList[m_SelectingId]);
            m_Preview.SetTexture(data.texture);
            m_Preview.SetTitle(m_PublishInfo.title);

            break;
        case ePhase.PUBLISH_DECIDE:
            break;
        }

        m_Phase = phase;
    }

    private void SetupEventHandler()
    {
        #region ITEM
        // Acts as a toggle. Deciding on a queued file unqueues it, and deciding on any other file
        // opens the input dialog. The row is taken from GetSelectingId rather than select_no.
        m_PublishItemList.onDecide += (int select_no) =>
        {
            if (m_EntryIdList.Contains(m_PublishItemList.GetSelectingId()))
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

                m_EntryIdList.Remove(m_PublishItemList.GetSelectingId());

                m_PublishItemList.UpdateCheckMark(m_EntryIdList);

                // Removing the last entry makes add-item unselectable again, matching the rule
                // that it is enabled only with entries.
                if (m_EntryIdList.Count == 0)
                {
                    m_PublishMenu.SetSelectableAddItem(false);
                }
            }
            else if (m_PublishInfo != null)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

                ChangePhase(ePhase.INPUT_PUBLISH_INFO);
            }
        };

        // Fires when the list gains focus from another phase, for example a mouse click from the
        // menu, and switches back to item selection.
        m_PublishItemList.onFocus += () =>
        {
            if (m_Phase != ePhase.SELECT_ITEM)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

                ChangePhase(ePhase.SELECT_ITEM);
            }
        };
        #endregion

        #region PUBLISH_MENU
        m_PublishMenu.onAddItem += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

            // ----------- Dialog ----------- //
            m_PublishDecide.SetActive(true);
            m_PublishDecide.ResetItem();

            // ----------- Item ----------- //
            for (var i = 0; i < m_EntryIdList.Count; i++)
            {
                var name = m_EditItemNameList[m_EntryIdList[i]];
                m_PublishDecide.SetItem(new Menu_Workshop_PublishInfo(Workshop_Item.CharaCraft, m_CharaCraftDataList[name].sub_item, name).title);
            }
            SetGameObjectSelected(m_PublishDecide.GetGameObject(1));

            // ----------- Group ----------- //
            m_PublishMenu.SetSelectableButtonAddItem(false);
            m_PublishMenu.SetSelectableButtonBackItem(false);

            m_PublishItemList.SetBlocer(true);

            ChangePhase(ePhase.PUBLISH_DECIDE);
        };

        m_PublishMenu.onBack += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

            // Unity's LoadScene completes on a later frame, so the lines below still run on this
            // screen.
            SceneManager.LoadScene("Scene_Workshop");
            m_EventSystem.SetActive(false);
            ChangePhase(ePhase.FADE_OUT);
        };

        m_PublishMenu.onCursorLeft += () =>
        {
            if (m_EditItemNameList.Count != 0)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

                // Clears focus first. Otherwise the SELECT_ITEM check, which finds a publish-menu
                // button still focused, would switch straight back to PUBLISH_MENU.
                EventSystem.current.SetSelectedGameObject(null);
                ChangePhase(ePhase.SELECT_ITEM);
            }
        };
        #endregion

        #region PUBLISH_DECIDE
        m_PublishDecide.onAddItem += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

            if (m_EntryIdList.Count != 0)
            {
                // ------ イメージだけ上書き確認する ------ //

                var overwrite = GetOverwriteItemId();

                if (overwrite.Count == 0)
                {
                    // ----------- Phase ----------- //
                    ChangePhase(ePhase.PUBLISH);

                    // ----------- Dialog ----------- //
                    m_PublishDecide.SetActive(false);

                    // ----------- Run ----------- //
                    StartCoroutine(UploadItem());
                }
                else
                {
                    // ----------- Dialog ----------- //
                    m_PublishOverwrite.SetActive(true);
                    m_PublishOverwrite.ResetItem();

                    // ----------- Item ----------- //
                    for (int i = 0; i < overwrite.Count; i++)
                    {
                        var name = m_EditItemNameList[overwrite[i]];
                        m_PublishOverwrite.SetItem(new Menu_Workshop_PublishInfo(Workshop_Item.CharaCraft, m_CharaCraftDataList[name].sub_item, name).title);
                    }
                    // Focus starts on element 1 of the overwrite dialog, the same element the
                    // decide dialog uses when first opened.
                    SetGameObjectSelected(m_PublishOverwrite.GetGameObject(1));

                    m_PublishDecide.SetActive(false);

                    // ----------- Phase ----------- //
                    ChangePhase(ePhase.PUBLISH_OVERWRITE);
                }
            }
        };

        m_PublishDecide.onBack += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

            m_PublishDecide.SetActive(false);

            m_PublishMenu.SetSelectableButtonAddItem(true);
            m_PublishMenu.SetSelectableButtonBackItem(true);

            ChangePhase(ePhase.PUBLISH_MENU);
        };

        m_PublishDecide.onAgreement += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

            Network.Wakeup_Browser_WorkshopAgreement();
        };
        #endregion

        #region PUBLISH_OVERWRITE
        m_PublishOverwrite.onAddItem += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

            // ----------- Phase ----------- //
            ChangePhase(ePhase.PUBLISH);

            // ----------- Dialog ----------- //
            m_PublishOverwrite.SetActive(false);

            // ----------- Run ----------- //
            StartCoroutine(UploadItem());
        };

        m_PublishOverwrite.onBack += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

            m_PublishDecide.SetActive(true);
            // Returning from the overwrite dialog focuses element 0 of the decide dialog, not
            // element 1 as when it was first opened.
            SetGameObjectSelected(m_PublishDecide.GetGameObject(0));
            m_PublishOverwrite.SetActive(false);

            ChangePhase(ePhase.PUBLISH_DECIDE);
        };
        #endregion

        #region PUBLISH
        m_Publishing.onThumbnailSuccess += () =>
        {
            // These handlers react to events raised by the publishing dialog itself; UploadItem
            // reports its own results by calling ShowResult directly.
            StartCoroutine(m_Publishing.PublishData());
        };

        m_Publishing.onThumbnailFailed += () =>
        {
            m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Thumbnail_Failed);
        };

        m_Publishing.onPublishSuccess += () =>
        {
            m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Success);
        };

        m_Publishing.onPublishFailed += () =>
        {
            m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.PublishData_Failed);
        };

        m_Publishing.onCloseWindow += () =>
        {
            // m_EntryIdList is not cleared here, so files that were uploaded stay queued and
            // checked after the dialog closes.
            m_Publishing.SetActive(false);

            m_PublishMenu.SetSelectableButtonAddItem(true);
            m_PublishMenu.SetSelectableButtonBackItem(true);

            ChangePhase(ePhase.PUBLISH_MENU);
        };
        #endregion

        #region INPUT PUBLISH INFO
        m_InputPublishInfo.onTitleDecided += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

            m_InputTitle.SetActive(true);
            m_InputTitle.SetInputText(m_InputPublishInfo.GetTitle());
            SetGameObjectSelected(m_InputTitle.GetGameObject(0));
        };

        m_InputPublishInfo.onDescriptionDecided += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

            m_InputDescription.SetActive(true);
            m_InputDescription.SetInputText(m_InputPublishInfo.GetDescription());
            SetGameObjectSelected(m_InputDescription.GetGameObject(0));
        };

        m_InputPublishInfo.onChangeVisibilityDecided += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
        };

        m_InputPublishInfo.onChangeNotesDecided += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

            m_InputChangeNotes.SetActive(true);
            m_InputChangeNotes.SetInputText(m_InputPublishInfo.GetChangeNotes());
            SetGameObjectSelected(m_InputChangeNotes.GetGameObject(0));
        };

        m_InputPublishInfo.onTagDecided += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

            m_InputTag.SetActive(true);
            // The parts tag is fixed by the file's sub item, and only the category and gender come
            // from the info dialog.
            m_InputTag.CheckParts((Workshop_SubItem_CharaCraft)(m_PublishInfo.GetSubItem()));
            m_InputTag.CheckCategory(m_InputPublishInfo.GetTagCategory());
            m_InputTag.CheckGender(m_InputPublishInfo.GetTagGender());
        };

        m_InputPublishInfo.onFinalizeRevisionDecided += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

            // ----------- Info ----------- //
            m_PublishInfo.title = m_InputPublishInfo.GetTitle();
            m_PublishInfo.description = m_InputPublishInfo.GetDescription();
            m_PublishInfo.style = m_InputPublishInfo.GetTagStyle();
            m_PublishInfo.category = m_InputPublishInfo.GetTagCategory();
            m_PublishInfo.area = m_InputPublishInfo.GetTagArea();
            m_PublishInfo.gender = m_InputPublishInfo.GetTagGender();
            m_PublishInfo.weight = m_InputPublishInfo.GetTagWeight();
            m_PublishInfo.visibility = m_InputPublishInfo.GetChangeVisibility();
            m_PublishInfo.changeNotes = m_InputPublishInfo.GetChangeNotes();
            m_PublishInfo.is_auto_edited = true;
            m_PublishInfo.LocalSave();
            SaveData.GetInst().Save();
            m_PublishInfoWindow.Set(m_PublishInfo);

            // ----------- Thumbnail ----------- //
            m_ThumbnailManager.onThumbnailSuccess = () =>
            {
                // The phase remains INPUT_PUBLISH_INFO until one of these callbacks runs. Success
                // is the only path that adds an entry and enables add-item.
                m_EntryIdList.Add(m_SelectingId);
                m_PublishItemList.UpdateCheckMark(m_EntryIdList);

                m_PublishMenu.SetSelectableAddItem(true);
                ChangePhase(ePhase.SELECT_ITEM);
            };

            m_ThumbnailManager.onThumbnailFailed = () =>
            {
                ChangePhase(ePhase.SELECT_ITEM);
            };

            // The texture is looked up by the client name m_PublishInfo was built with, which is
            // the selected file's name, so it is already in the cache.
            StartCoroutine(m_ThumbnailManager.CreateThumbnail(m_PublishInfo.GetItem(), m_PublishInfo.GetSubItem(), m_SelectingId, m_CharaCraftDataList[m_PublishInfo.GetClientName()].texture));
        };

        m_InputPublishInfo.onBackDecided += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

            // Leaves m_PublishInfo untouched, so unsaved edits in the dialog are dropped. The
            // SELECT_ITEM setup hides the dialog and preview.
            ChangePhase(ePhase.SELECT_ITEM);
        };
        #endregion

        #region INPUT TITLE
        m_InputTitle.onInputDecided += (string title) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

            m_InputPublishInfo.SetTitle(title);
            m_Preview.SetTitle(title);

            // Focus goes back to the info dialog element that opened this editor: element 0 for
            // the title, 1 for the description, 4 for change notes and 2 for tags, in the handlers
            // below.
            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(0));

            m_InputTitle.SetActive(false);
        };

        m_InputTitle.onInputCanceled += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(0));
            m_InputTitle.SetActive(false);
        };
        #endregion

        #region INPUT DESCRIPTION
        m_InputDescription.onInputDecided += (string description) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

            m_InputPublishInfo.SetDescription(description);

            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(1));

            m_InputDescription.SetActive(false);
        };

        m_InputDescription.onInputCanceled += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(1));
            m_InputDescription.SetActive(false);
        };
        #endregion

        #region INPUT CHANGENOTES
        m_InputChangeNotes.onInputDecided += (string changeNotes) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

            m_InputPublishInfo.SetChangeNotes(changeNotes);

            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(4));

            m_InputChangeNotes.SetActive(false);
        };

        m_InputChangeNotes.onInputCanceled += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(4));
            m_InputChangeNotes.SetActive(false);
        };
        #endregion

        #region INPUT TAG
        m_InputTag.onClosed += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

            // Only category and gender are copied back. SetTagText then refreshes the tag summary
            // shown in the info dialog.
            m_InputPublishInfo.SetTagCategory(m_InputTag.GetTagCategory());
            m_InputPublishInfo.SetTagGender(m_InputTag.GetTagGender());
            m_InputPublishInfo.SetTagText();

            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(2));

            m_InputTag.SetActive(false);
        };
        #endregion
    }

    /// <summary>
    /// Runs the whole upload in two stages: first it writes and checks every thumbnail, then it
    /// publishes each entry in order. Either stage ends by switching to PUBLISH_SUCCESS, which
    /// waits for the player to dismiss the result.
    /// </summary>
    IEnumerator UploadItem()
    {
        // ----------- Dialog ----------- //
        m_Publishing.SetActive(true);

        // ----------- Thumbnail Animation 開始! ----------- //
        m_Publishing.StartThumbnailAnimation();

        yield return new WaitForSeconds(1.0f);

        // Writes one thumbnail per frame, then the second loop confirms each file exists. A single
        // missing file fails the whole batch before anything is sent.
        for (int i = 0; i < m_EntryIdList.Count; i++)
        {
            int itemId = m_EntryIdList[i];
            m_ThumbnailManager.FileWriteThumbnail(itemId);
            yield return new WaitForEndOfFrame();
        }

        bool ret = true;
        for (int i = 0; i < m_EntryIdList.Count; i++)
        {
            int itemId = m_EntryIdList[i];
            if (!m_ThumbnailManager.IsThumbnailFile(itemId))
            {
                ret = false;
                break;
            } 
        }

        // ----------- Thumbnail Animation 終了! ----------- //
        m_Publishing.StopThumbnailAnimation(ret);

        yield return new WaitForSeconds(0.5f);

        if (ret == false)
        {
            m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Thumbnail_Failed);

            yield return new WaitForSeconds(1.0f);

            // PUBLISH_SUCCESS serves failures too, since it is the phase that waits for a button
            // press and closes the dialog.
            ChangePhase(ePhase.PUBLISH_SUCCESS);
            yield break;
        }

        List<EResult> resultList = new List<EResult>();

        // ----------- Item Animation 開始! ----------- //
        m_Publishing.StartPublishItemAnimation();

        yield return new WaitForSeconds(1.0f);

        for (int i = 0; i < m_EntryIdList.Count; i++)
        {
            // ----------- ENTRY ----------- //
            string itemName = m_EditItemNameList[m_EntryIdList[i]];
            Menu_Workshop_PublishInfo publishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.CharaCraft, m_CharaCraftDataList[itemName].sub_item, itemName);
            // Writes this entry's content file. m_ItemFileManager keeps one path, which
            // SetItemContent reads below, so files are built and uploaded one at a time.
            m_ItemFileManager.CreateFile(publishInfo, m_CharaCraftDataList[itemName].pnt_user_texture);

            // ----------- 新規 or 上書き ----------- //
            if (publishInfo.IsOverwrite() == false)
            {
                // ----------- CREATE ITEM ----------- //
                m_SteamWorkshop.CreateItem();
                // Only files that do not report IsOverwrite get a new Workshop item. A failed
                // create stops the loop, so later entries are not sent.
                yield return m_SteamWorkshop.WaitCallResult();

                CreateItemResult_t resultCreate = m_SteamWorkshop.GetCreateItemResult();

                if (resultCreate.m_bUserNeedsToAcceptWorkshopLegalAgreement)
                {
                }
                
                if(resultCreate.m_eResult != EResult.k_EResultOK)
                {
                    break;
                }

                publishInfo.SetServerId(resultCreate.m_nPublishedFileId.m_PublishedFileId);
            }
            
            // Saves straight after any create, so a newly assigned server id is stored even if the
            // update below fails. Clearing is_auto_edited means the next edit of this file starts
            // from the default change notes.
            publishInfo.is_auto_edited = false;
            publishInfo.LocalSave();
            SaveData.GetInst().Save();

            // ----------- START UPDATE ----------- //
            m_SteamWorkshop.StartItemUpdate(publishInfo.GetServerId());

            // ----------- SETTING ----------- //
            m_SteamWorkshop.SetItemTitle(publishInfo.title);
            m_SteamWorkshop.SetItemDescription(publishInfo.description);
            // The update language follows the game's language option: Japanese when it is JP,
            // English for any other setting.
            if (SaveData.GetInst().optionSettings.language == Language.JP)
            {
                m_SteamWorkshop.SetItemUpdateLanguage("japanese");
            }
            else
            {
                m_SteamWorkshop.SetItemUpdateLanguage("english");
            }
            m_SteamWorkshop.SetItemTags(publishInfo.GetTags());
            m_SteamWorkshop.SetItemVisibility(publishInfo.GetSteamVisibility());
            m_SteamWorkshop.SetItemContent(m_ItemFileManager.GetFilePath());
            m_SteamWorkshop.SetItemPreview(m_ThumbnailManager.GetFilePath(m_EntryIdList[i]));

            // ----------- PUBLISH ----------- //
            m_SteamWorkshop.SubmitItemUpdate(publishInfo.changeNotes);
            yield return m_SteamWorkshop.WaitCallResult();

            SubmitItemUpdateResult_t result = m_SteamWorkshop.GetSumitItemUpdateResult();

            // Both temporary files are deleted before the result is checked, so they are removed
            // whether the submit succeeded or failed.
            m_ThumbnailManager.DeleteFile(m_EntryIdList[i]);
            m_ItemFileManager.DeleteFile();

            if (result.m_eResult == EResult.k_EResultOK)
            {
                publishInfo.is_initial_publish_success = true;
                publishInfo.LocalSave();
                SaveData.GetInst().Save();
            }
            else
            {
                break;
            }

            // Only successful submits are added, so resultList.Count equals the number of entries
            // that published in a row before any failure.
            resultList.Add(result.m_eResult);
        }

        // All entries succeeded only if the counts match. For example, with 3 entries where the
        // second submit fails, resultList holds 1, and since 1 differs from 3 the failure result
        // is shown, although the first entry has already been published.
        if (m_EntryIdList.Count == resultList.Count)
        {
            m_Publishing.StopPublishItemAnimation(true);

            yield return new WaitForSeconds(1.0f);

            m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Success);

            yield return new WaitForSeconds(1.0f);

            ChangePhase(ePhase.PUBLISH_SUCCESS);
        }
        else
        {
            m_Publishing.StopPublishItemAnimation(false);

            yield return new WaitForSeconds(1.0f);

            m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.PublishData_Failed);

            yield return new WaitForSeconds(1.0f);

            ChangePhase(ePhase.PUBLISH_SUCCESS);
        }
    }

    /// <summary>
    /// Returns the subset of m_EntryIdList, in the same order, whose publish info reports
    /// IsOverwrite. An empty result means every queued file is new.
    /// </summary>
    public List<int> GetOverwriteItemId()
    {
        List<int> overwrite = new List<int>();
        for (var i = 0; i < m_EntryIdList.Count; i++)
        {
            var name = m_EditItemNameList[m_EntryIdList[i]];
            var item = new Menu_Workshop_PublishInfo(Workshop_Item.CharaCraft, m_CharaCraftDataList[name].sub_item, name);
            if (item.IsOverwrite() == true)
            {
                overwrite.Add(m_EntryIdList[i]);
            }
        }

        return overwrite;
    }

    /// <summary>
    /// Lists the ".pttex" files in the CharaCraft game-data folder. It returns an empty list when
    /// the folder does not exist, and the timestamps collected alongside the names are not
    /// returned.
    /// </summary>
    public List<string> GetEditItemNameList_CharaCraft()
    {
        List<string>   nameList = new List<string>();
        List<DateTime> timeList = new List<DateTime>();

        //ロードしたファイルの一覧
        nameList.Clear();
        timeList.Clear();

        //読み込みフォルダ
        string path = Pnt_PaintToolGlobal.GetGameDataPath(CraftTypeEnum.CharaCraft);

        //フォルダが存在するなら
        if (Directory.Exists(path))
        {
            Pnt_PaintToolIO.GetFileInfo(path, ".pttex", nameList, timeList);
        }

        return nameList;
    }

    /// <summary>
    /// Builds the path from the folder and a bare file name; for example "abc" becomes the folder
    /// path followed by "/abc.pttex".
    /// </summary>
    private string GetCharaCraftDataFullPath(string filename)
    {
        string fullpath = Pnt_PaintToolGlobal.GetGameDataPath(CraftTypeEnum.CharaCraft);
        fullpath = fullpath + "/" + filename + ".pttex";

        return fullpath;
    }

    /// <summary>
    /// Returns the cached entry when present. Otherwise it loads the file, decompresses its image,
    /// decodes it into a texture and converts the file's kind to a Workshop item and sub item,
    /// caching the result only if every step succeeds.
    /// </summary>
    private CharaCraftData GetCharaCraftData(string filename)
    {
        if (m_CharaCraftDataList.ContainsKey(filename))
        {
            return m_CharaCraftDataList[filename];
        }

        var item = LoadCharaCraftData(GetCharaCraftDataFullPath(filename));
        if (item != null)
        {
            byte[] bytes = ZipLib.Decompress(item.image);
            if (bytes != null)
            {
                // The 1x1 size is only a placeholder; Unity's LoadImage resizes the texture to the
                // decoded image.
                Texture2D texture = new Texture2D(1, 1);
                if (texture.LoadImage(bytes) == false)
                {
                    // Each failure destroys the texture created above before returning null, so
                    // textures from rejected files are not kept.
                    Destroy(texture);
                    return null;
                }

                Workshop_Item outItem;
                int           outSubItem;

                if (SubscribeItemManager.ConvertTexKindToWorkshopItem((EditTexKindEnum)item.kind, out outItem, out outSubItem) == false)
                {
                    Destroy(texture);
                    return null;
                }

                // Files whose kind maps to some Workshop item other than CharaCraft are rejected,
                // so only character-craft files appear with details.
                if (outItem != Workshop_Item.CharaCraft)
                {
                    Destroy(texture);
                    return null;
                }

                var info = new CharaCraftData();
                info.name = filename;
                info.pnt_user_texture = item;
                info.texture = texture;
                info.sub_item = outSubItem;
                m_CharaCraftDataList.Add(filename, info);

                return m_CharaCraftDataList[filename];
            }
        }
        
        return null;
    }

    /// <summary>
    /// Returns the new object whatever LoadAsGameData does with it, so an unreadable file shows up
    /// later, when decompression, LoadImage or the kind conversion fails.
    /// </summary>
    private Pnt_UserTexture LoadCharaCraftData(string fullpath)
    {
        var data = new Pnt_UserTexture();
        Pnt_PaintToolIO.LoadAsGameData(fullpath, data);

        return data;
    }
    //--------------------------------------------------------------------
}
