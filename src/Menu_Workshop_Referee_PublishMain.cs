/*
 * Lets the player pick saved edit referees, fill in publish details for each one, and upload the
 * chosen ones to Steam Workshop. Awake builds every dialog from prefabs and SetupEventHandler
 * wires their events. Start fills the item list and loads the first referee. Update runs a phase
 * machine: ChangePhase only records the next phase, and the next Update applies it through
 * OnPhaseChanged before running that phase's per-frame code. m_EditItemIdList maps list rows to
 * referee save indices, and m_EntryIdList holds the rows ready to publish; UploadItem walks those
 * rows to write thumbnails and submit each item, and LoadNext fades out and switches scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Menu_Workshop_Referee_PublishMain : Menu_Workshop_MenuBase
{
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

    // 遷移先シーンを列挙体で宣言
    //==================================================
    private enum SELECT_SCENE
    {
        THIS_SCENE,
        CRAFTMODE_1,
        RETURN,
        TITLE,
    };
    //==================================================

    public int data_num;
    //----階層の最大値
    const int DEPTH_MAX = (4);

    ScrollText script_ScrollText;
    Ngui_Lib ngui;

    int Menu_Depth_Index;
    int Menu_SelectHeight;
    GameObject Obj_Title;
    /// <summary>
    /// Jagged array of buttons per menu depth; Update_Button reads row Menu_Depth_Index and
    /// ButtonActive reads rows 0 and 1.
    /// </summary>
    private GameObject[][] Obj_Button_List;
    private int active_cursor;
    private int active_count_max;

    /// <summary>
    /// Set by every ChangePhase call and cleared only by the SELECT_ITEM branch of Update, which
    /// uses it to set the guide text once on entry.
    /// </summary>
    bool m_PhaseInit = false;
    /// <summary>
    /// Position handed to the referee profile and the preview whenever they show a referee.
    /// </summary>
    Vector2 m_RefereePos = new Vector2(-1f, -0.23f);
    /// <summary>
    /// Row of the item list currently shown in the profile and info window, or -1 before any is
    /// loaded; Update compares it with the list's selection to detect a change, and the thumbnail
    /// success handler adds it to m_EntryIdList.
    /// </summary>
    int m_SelectingId = -1;

    /// <summary>
    /// Phases of the scene, requested through ChangePhase by Update, the event handlers and
    /// UploadItem; PUBLISH_SUCCESS is entered after every upload, failed ones included.
    /// </summary>
    enum ePhase
    {
        NULL,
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
    /// <summary>
    /// m_Phase is the phase whose per-frame code runs; m_NextPhase is written by ChangePhase and
    /// copied into m_Phase by OnPhaseChanged at the start of the next Update, so a change requested
    /// mid-frame takes effect only then.
    /// </summary>
    ePhase m_Phase = ePhase.NULL;
    ePhase m_NextPhase = ePhase.NULL;

    Menu_Workshop_PublishMenu m_PublishMenu;
    Menu_Workshop_PublishItemListWindow m_PublishItemList;
    Menu_Workshop_Referee_Profile m_RefereeProfile;
    Menu_Workshop_PublishInfoWindow m_PublishInfoWindow;
    Menu_Workshop_InputPublishInfo m_InputPublishInfo;
    Menu_Workshop_Referee_Preview m_Preview;
    Menu_Workshop_InputText m_InputTitle;
    Menu_Workshop_InputProText m_InputDescription;
    Menu_Workshop_InputProText m_InputChangeNotes;
    Menu_Workshop_Referee_InputTag m_InputTag;
    Menu_Workshop_PublishDecide m_PublishDecide;
    Menu_Workshop_PublishOverwrite m_PublishOverwrite;
    Menu_Workshop_Publishing m_Publishing;
    GameObject m_EventSystem;
    Menu_Workshop_ThumbnailManager m_ThumbnailManager;
    SteamWorkshop_UGC m_SteamWorkshop;
    Menu_Workshop_ItemFileManager m_ItemFileManager;
    Menu_Workshop_PublishInfo m_PublishInfo;
    /// <summary>
    /// Rows of the item list (positions in m_EditItemIdList, not save indices) whose publish info
    /// was finalized with a thumbnail; every user maps them through m_EditItemIdList[row], so with
    /// m_EditItemIdList = [0, 2, 5] an entry of 2 means save index 5.
    /// </summary>
    List<int> m_EntryIdList;
    /// <summary>
    /// Save indices of the referees offered for publishing, in list order, built once in Awake by
    /// GetEditItemIdList_Referee.
    /// </summary>
    List<int> m_EditItemIdList;
    /// <summary>
    /// Handle of the coroutine loading a referee into the profile; each new load stops the previous
    /// one first so two loads never run at once.
    /// </summary>
    Coroutine m_UpdateRefereeCoroutine;
    Guide GuideScript;

    /// <summary>
    /// Returns null until Start has run, since ngui is assigned there.
    /// </summary>
    public Ngui_Lib Get_Ngui()
    {
        return ngui;
    }

    /// <summary>
    /// LoadNext fades out and loads Scene_Workshop while the EventSystem is disabled so no further
    /// UI input arrives; FADE_OUT has no branch in Update, so the phase machine idles until the
    /// scene switches.
    /// </summary>
    private void ReturnMenu()
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        StartCoroutine("LoadNext", "Scene_Workshop");
        m_EventSystem.SetActive(false);
        ChangePhase(ePhase.FADE_OUT);
    }

    /// <summary>
    /// The EventSystem found here is disabled and only re-enabled when the fade-in finishes, so no
    /// UI input is handled during it.
    /// </summary>
    void Awake()
    {
        //ラベルの設定
        GameObject LabelObj = GameObject.Find("Canvas/Label");
        if (LabelObj != null)
        {
            UnityEngine.UI.RawImage LabelTex = LabelObj.GetComponent<UnityEngine.UI.RawImage>();
            if (LabelTex != null)
            {
                LabelTex.texture = Resources.Load<Texture>("Interface/Workshop/WORK_SHOP_Steam");
            }
        }

        GameObject GuideObj = GameObject.Find("Guide");
        if (GuideObj != null)
        {
            GuideScript = GuideObj.GetComponent<Guide>();
        }

        m_EventSystem = GameObject.Find("EventSystem");
        m_EventSystem.SetActive(false);

        Application.targetFrameRate = 60;
        // Built here rather than in Start because Start reads it to fill the list and pick the
        // first row.
        m_EditItemIdList = GetEditItemIdList_Referee();

        Cursor.visible = true;
        GameObject ScrollTextObj = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label");
        script_ScrollText = ScrollTextObj.GetComponent<ScrollText>();
        script_ScrollText.gameObject.SetActive(false);

        Menu_Depth_Index = 0;

        // Adds a Skill_List component to this object only when GetInst reports none.
        if (Skill_List.GetInst() == null)
        {
            this.gameObject.AddComponent<Skill_List>();
        }

        Transform CanvasParentObj = GameObject.Find("Canvas").transform;
        Transform CanvasParentObj_3D = GameObject.Find("Canvas3D").transform;

        // Every dialog goes under the 2D Canvas except the preview (and, in Start, the profile),
        // which go under Canvas3D; passing false keeps each prefab's local layout relative to its
        // new parent.
        m_PublishMenu = GameObject.Instantiate(Resources.Load<GameObject>("Interface/Workshop/Prefabs/PublishMenu"), CanvasParentObj, false).GetComponent<Menu_Workshop_PublishMenu>();
        m_PublishItemList = GameObject.Instantiate(Resources.Load<GameObject>("Interface/Workshop/Prefabs/Dialog_PublishItemListWindow"), CanvasParentObj, false).GetComponent<Menu_Workshop_PublishItemListWindow>();
        m_PublishInfoWindow = GameObject.Instantiate(Resources.Load<GameObject>("Interface/Workshop/Prefabs/Dialog_PublishInfo"), CanvasParentObj, false).GetComponent<Menu_Workshop_PublishInfoWindow>();
        m_InputPublishInfo = GameObject.Instantiate(Resources.Load<GameObject>("Interface/Workshop/Prefabs/Dialog_InputPublishInfo"), CanvasParentObj, false).GetComponent<Menu_Workshop_InputPublishInfo>();
        m_Preview = GameObject.Instantiate(Resources.Load<GameObject>("Interface/Workshop/Prefabs/Dialog_Referee_Preview"), CanvasParentObj_3D, false).GetComponent<Menu_Workshop_Referee_Preview>();
        m_InputTitle = GameObject.Instantiate(Resources.Load<GameObject>("Interface/Workshop/Prefabs/Dialog_InputTitle"), CanvasParentObj, false).GetComponent<Menu_Workshop_InputText>(); m_InputTitle.SetInputMode(Menu_Workshop_InputText.Mode.Title);
        m_InputDescription = GameObject.Instantiate(Resources.Load<GameObject>("Interface/Workshop/Prefabs/Dialog_InputProDescription"), CanvasParentObj, false).GetComponent<Menu_Workshop_InputProText>(); m_InputDescription.SetInputMode(Menu_Workshop_InputProText.Mode.Description);
        m_InputChangeNotes = GameObject.Instantiate(Resources.Load<GameObject>("Interface/Workshop/Prefabs/Dialog_InputProChangeNotes"), CanvasParentObj, false).GetComponent<Menu_Workshop_InputProText>(); m_InputChangeNotes.SetInputMode(Menu_Workshop_InputProText.Mode.ChangeNotes);
        m_InputTag = GameObject.Instantiate(Resources.Load<GameObject>("Interface/Workshop/Prefabs/Dialog_Referee_InputTag"), CanvasParentObj, false).GetComponent<Menu_Workshop_Referee_InputTag>();
        m_PublishDecide = GameObject.Instantiate(Resources.Load<GameObject>("Interface/Workshop/Prefabs/Dialog_PublishDecide"), CanvasParentObj, false).GetComponent<Menu_Workshop_PublishDecide>();
        m_PublishOverwrite = GameObject.Instantiate(Resources.Load<GameObject>("Interface/Workshop/Prefabs/Dialog_PublishOverwrite"), CanvasParentObj, false).GetComponent<Menu_Workshop_PublishOverwrite>();
        m_Publishing = GameObject.Instantiate(Resources.Load<GameObject>("Interface/Workshop/Prefabs/Dialog_Publishing"), CanvasParentObj, false).GetComponent<Menu_Workshop_Publishing>();

        m_PublishDecide.SetMode(Workshop_Item.Referee);

        // The add button starts unselectable because m_EntryIdList is empty; it is enabled again
        // only when a thumbnail succeeds and an entry is added.
        m_PublishMenu.SetSelectableAddItem(false);
        m_PublishMenu.SetActive(true);
        m_PublishItemList.SetActive(true);
        m_PublishInfoWindow.SetActive(true);

        // Only the menu, item list and info window start visible; the edit, preview, decide,
        // overwrite and publishing dialogs are opened later by phase changes and event handlers.
        m_InputPublishInfo.SetActive(false);
        m_Preview.SetActive(false);
        m_InputTitle.SetActive(false);
        m_InputDescription.SetActive(false);
        m_InputChangeNotes.SetActive(false);
        m_InputTag.SetActive(false);
        m_PublishDecide.SetActive(false);
        m_PublishOverwrite.SetActive(false);
        m_Publishing.SetActive(false);


        // These three components must already sit on this GameObject; they are fetched, not added.
        m_ThumbnailManager	= this.gameObject.GetComponent<Menu_Workshop_ThumbnailManager>();
        m_ItemFileManager	= this.gameObject.GetComponent<Menu_Workshop_ItemFileManager>();
		m_SteamWorkshop = this.gameObject.GetComponent<SteamWorkshop_UGC>();

        // Must run after every dialog above is instantiated, since it subscribes to their events.
        SetupEventHandler();

        m_PublishInfo = null;
        m_EntryIdList = new List<int>();
    }

    //----初期化
    void Start()
    {
        // Start runs after Awake, so the dialogs and m_EditItemIdList already exist here.
        ngui = Menu_ResourceManager.Get_Ngui();
        // Only the outer array of DEPTH_MAX rows is created here.
        Obj_Button_List = new GameObject[DEPTH_MAX][];

        // タイトルマッチのベルトデータのリセット
        GlobalParam.TitleMatch_BeltData = null;

		// The profile must exist before the first-row load below starts its coroutine on it.
		Wakeup_Dialog_RefereeProfile();
		Wakeup_Dialog_PublishInfo();

		m_PublishItemList.Setup(GetItemNameList(m_EditItemIdList));
		// With at least one editable referee, row 0 is preselected and loaded into the profile and
		// info window; with none, the profile is cleared and hidden, m_PublishInfo stays null, and
		// FADE_IN later skips straight to PUBLISH_MENU.
		if (0 < m_EditItemIdList.Count)
		{
			m_SelectingId = 0;
			data_num = m_EditItemIdList[0];
			m_PublishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.Referee, m_EditItemIdList[0]);
			m_PublishInfoWindow.Set(m_PublishInfo);
			if (m_UpdateRefereeCoroutine != null)
			{
				StopCoroutine(m_UpdateRefereeCoroutine);
				m_UpdateRefereeCoroutine = null;
			}
			m_UpdateRefereeCoroutine = StartCoroutine(m_RefereeProfile.Set(m_EditItemIdList[0], m_RefereePos));
			m_PublishItemList.UpdateCheckMark(m_EntryIdList);
		}
		else
		{
			m_PublishInfo = null;
			m_RefereeProfile.ResetInfo();
			m_RefereeProfile.SetRefereeActive(false);
		}

		// FADE_IN is entered on the first Update, since ChangePhase only records it.
		ChangePhase(ePhase.FADE_IN);
	}

    /// <summary>
    /// Highlights the button at active_cursor in row Menu_Depth_Index, turns the other first
    /// active_count_max buttons off, and clears the scroll text for the highlighted one.
    /// </summary>
    void Update_Button()
    {
        for (int i = 0; i < active_count_max; i++)
        {
            ButtonSelect self = Obj_Button_List[Menu_Depth_Index][i].GetComponent<ButtonSelect>();
            if (i == active_cursor)
            {
                self.Set_Active(ButtonSelect.State.On);
                script_ScrollText.SetText("");
            }
            else
            {
                self.Set_Active(ButtonSelect.State.Off);
            }
        }
    }

    void UpdateCursor()
    {
    }

    /// <summary>
    /// First applies any pending phase change, then runs the current phase's per-frame logic;
    /// phases without a branch, and INPUT_PUBLISH_INFO whose branch is empty, advance only through
    /// dialog events and UploadItem.
    /// </summary>
    void Update()
    {
        // 状態遷移
        if (m_Phase != m_NextPhase)
        {
            OnPhaseChanged(m_NextPhase);
        }

        switch (m_Phase)
        {
        case ePhase.FADE_IN:
            // Once the fade finishes, input is enabled and the first interactive phase is chosen:
            // SELECT_ITEM when there are editable referees, otherwise PUBLISH_MENU.
            if (Fade.GetInst().IsFadeFinish())
            {
                m_EventSystem.SetActive(true);
                if (m_EditItemIdList.Count != 0)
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
            // m_PhaseInit is true on the first frame after ChangePhase, so the guide text is set
            // once and input is skipped for that frame.
            if (m_PhaseInit)
            {
                GuideScript.SetText(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.RefereeRegistration_List));
                m_PhaseInit = false;
            }
            else
            {
                // メニュー側のボタンが選択されていたらメニューへ移行する
                if (EventSystem.current.currentSelectedGameObject == m_PublishMenu.GetGameObject(0) || EventSystem.current.currentSelectedGameObject == m_PublishMenu.GetGameObject(1))
                {
                    ChangePhase(ePhase.PUBLISH_MENU);
                }
                // 項目側にいるときに、カーソルを右に動かされたら移行する
                else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight))
                {
                    ChangePhase(ePhase.PUBLISH_MENU);
                }
                else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
                {
                    // Cancel in the list only moves focus to menu button 1; the first branch sees
                    // that selection on a later frame and switches to PUBLISH_MENU.
                    SetGameObjectSelected(m_PublishMenu.GetGameObject(1));
                }
                else
                {
					// The list handles its own input, and check marks are redrawn each frame so
					// they follow m_EntryIdList.
					m_PublishItemList.UpdateInput();
					m_PublishItemList.UpdateCheckMark(m_EntryIdList);

					// フォーカスリストの内容が変化したら新しい状態を表示する
					int listSel = m_PublishItemList.GetSelectingId();
					// Example: m_SelectingId is 0 and the user moves to row 2; m_EditItemIdList[2]
					// becomes data_num, the referee is reloaded and m_SelectingId becomes 2. If
					// the save has no referee at that index, break leaves the switch without
					// updating m_SelectingId, so the same check runs again next frame.
					if (m_SelectingId != listSel)
					{
						int selectingId = m_EditItemIdList[listSel];
						data_num = selectingId;
						RefereeData refereeData = SaveData.GetInst().GetEditRefereeData_Idx(selectingId);
						if (refereeData == null)
						{
							break;
						}

						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
						m_PublishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.Referee, selectingId);
						if (m_UpdateRefereeCoroutine != null)
						{
							StopCoroutine(m_UpdateRefereeCoroutine);
							m_UpdateRefereeCoroutine = null;
						}
						m_UpdateRefereeCoroutine = StartCoroutine(m_RefereeProfile.Set(selectingId, m_RefereePos));
						m_PublishInfoWindow.Set(m_PublishInfo);
						m_SelectingId = listSel;
					}
				}
            }
            break;
        case ePhase.PUBLISH_MENU:
            {
                // Picks the guide text by which menu button has focus, the registration text for
                // button 0 and the return text otherwise; SetText is called only when the text
                // differs, so it is not reset every frame.
                string str = "";
                if (EventSystem.current.currentSelectedGameObject == m_PublishMenu.GetGameObject(0))
                {
                    str = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.RefereeRegistration_Registration);
                    if (GuideScript.GetText() != str)
                    {
                        GuideScript.SetText(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.RefereeRegistration_Registration));
                    }
                }
                else
                {
                    str = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Return);
                    if (GuideScript.GetText() != str)
                    {
                        GuideScript.SetText(Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Return));
                    }
                }
                // Cancel anywhere in the menu leaves the scene, the same as the back button.
                if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
                {
                    ReturnMenu();
                }
            }
            break;
        case ePhase.INPUT_PUBLISH_INFO:
            break;
        case ePhase.PUBLISH_SUCCESS:
            {
                // Reached after UploadItem ends, whether it succeeded or not; confirm, cancel or
                // the right mouse button closes the result. m_PublishInfo is rebuilt from its
                // client id instead of reusing the object held before the upload, and invoking
                // onCloseWindow runs the handler from SetupEventHandler that hides the window and
                // returns to PUBLISH_MENU.
                if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) ||
                    GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) || Input.GetMouseButtonDown(1))
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                    m_PublishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.Referee, m_PublishInfo.GetClientId());
                    m_Publishing.onCloseWindow();
                }
            }
            break;
        }
    }

    /// <summary>
    /// Shows or hides the buttons in rows 0 and 1 (DEPTH_MAX - 2 rows): three buttons in row 0,
    /// then count drops to two for row 1.
    /// </summary>
    void ButtonActive(bool flg)
    {
        int count = 3;

        for (int j = 0; j < DEPTH_MAX - 2; j++)
        {
            for (int i = 0; i < count; i++)
            {
                Obj_Button_List[j][i].SetActive(flg);
            }

            count = 2;
        }
    }

    /// <summary>
    /// Instantiates the referee profile under Canvas3D, clears it and places it at a fixed local
    /// position; it also switches the info window to referee mode, so it relies on
    /// m_PublishInfoWindow from Awake.
    /// </summary>
    void Wakeup_Dialog_RefereeProfile()
    {
        Transform CanvasParentObj_3D = GameObject.Find("Canvas3D").transform;

        m_RefereeProfile = GameObject.Instantiate(Resources.Load<GameObject>("Interface/Workshop/Prefabs/Dialog_Referee_Profile"), CanvasParentObj_3D, false).GetComponent<Menu_Workshop_Referee_Profile>();
        m_RefereeProfile.ResetInfo();
        m_PublishInfoWindow.SetMode(Workshop_Item.Referee);
        m_RefereeProfile.transform.localPosition = new Vector3(20.0f, 10.0f, 0.0f);
    }

    void Wakeup_Dialog_PublishInfo()
    {
        m_PublishInfoWindow.ResetInfo();
        m_PublishInfoWindow.SetActive(true);
        m_PublishInfoWindow.transform.localPosition = new Vector3(462.0f, 10.0f, 0.0f);
    }

    /// <summary>
    /// Only records the request, and later calls in the same frame overwrite earlier ones.
    /// Requesting the current phase again sets m_PhaseInit but does not rerun OnPhaseChanged,
    /// because Update only calls it when m_Phase and m_NextPhase differ.
    /// </summary>
    void ChangePhase(ePhase next)
    {
        m_NextPhase = next;
        m_PhaseInit = true;
    }

    /// <summary>
    /// Does the entry work for a phase and then commits it to m_Phase; phases without a case, and
    /// PUBLISH_DECIDE with its empty one, are committed with no entry work.
    /// </summary>
    void OnPhaseChanged(ePhase phase)
    {
        switch(phase)
        {
        case ePhase.FADE_IN:
            m_PublishItemList.SetActive(true);
            m_PublishItemList.SetSelectableImage(true);
            m_RefereeProfile.SetActive(true);
            m_PublishInfoWindow.SetActive(true);
            m_PublishMenu.SetActive(true);
            break;

        // Coming back from editing closes the edit dialog and preview, unblocks the list and makes
        // the profile visible again.
        case ePhase.SELECT_ITEM:
            m_InputPublishInfo.SetActive(false);
            m_Preview.SetActive(false);
            if (GuideScript != null)
            {
                GuideScript.ChangeID(88);
            }
            m_PublishItemList.SetActive(true);
            m_PublishItemList.SetSelectableImage(true);
            m_PublishItemList.SetBlocer(false);
            m_RefereeProfile.SetActive(true);
            m_RefereeProfile.SetVisible(true);
            m_PublishInfoWindow.SetActive(true);
            m_PublishMenu.SetActive(true);
            break;

        case ePhase.PUBLISH_MENU:
            m_PublishItemList.SetBlocer(false);
            m_PublishItemList.SetSelectableImage(false);
            // With entries, focus goes to menu button 0 unless button 1 already has it; with none,
            // focus is forced to button 1, matching the add button being unselectable while the
            // list is empty.
            if (m_EntryIdList.Count != 0)
            {
                if (EventSystem.current.currentSelectedGameObject != m_PublishMenu.GetGameObject(1))
                {
                    SetGameObjectSelected(m_PublishMenu.GetGameObject(0));
                }
            }
            else
            {
                SetGameObjectSelected(m_PublishMenu.GetGameObject(1));
            }
            break;

        // Hides the list, profile, info window and menu, and opens the edit dialog together with
        // the preview.
        case ePhase.INPUT_PUBLISH_INFO:
            m_PublishItemList.SetActive(false);
            m_RefereeProfile.SetVisible(false);
            m_PublishInfoWindow.SetActive(false);
            m_PublishMenu.SetActive(false);
            m_InputPublishInfo.SetActive(true);
            // is_auto_edited is set on finalize and cleared after each upload. When it is set, the
            // saved values are shown as they are; otherwise a copy gets the default change notes,
            // so m_PublishInfo keeps its own text until finalize copies the dialog's values back.
            if (m_PublishInfo.is_auto_edited)
            {
                m_InputPublishInfo.Set(m_PublishInfo);
            }
            else
            {
                Menu_Workshop_PublishInfo info = new Menu_Workshop_PublishInfo(m_PublishInfo);
                info.changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_Referee_DefaultSecondsChangeNotes);
                m_InputPublishInfo.Set(info);
            }
            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(0));
            m_Preview.SetActive(true);
            if (GuideScript != null)
            {
                GuideScript.ChangeID(89);
            }

            // Any referee load still running is stopped before the preview is handed the profile's
            // displayed referee for data_num.
            if (m_UpdateRefereeCoroutine != null)
            {
                StopCoroutine(m_UpdateRefereeCoroutine);
                m_UpdateRefereeCoroutine = null;
            }

            m_Preview.SetReferee(data_num, m_RefereeProfile.GetRefereeDisp(), m_RefereePos);
            m_Preview.SetTitle(m_PublishInfo.title);
            break;

        case ePhase.PUBLISH_DECIDE:
            break;
        }

        m_Phase = phase;
    }

    /// <summary>
    /// Subscribes to every dialog's events; most of the flow between phases happens in these
    /// handlers, which move focus, open and close dialogs and request phase changes.
    /// </summary>
    void SetupEventHandler()
    {
		/// 公開項目リストで項目が決定されたときの処理
		m_PublishItemList.onDecide += delegate (int select_no) {
            // Deciding a row toggles it: a row already in m_EntryIdList is removed, and the add
            // button is disabled when the list becomes empty; any other row opens the edit dialog,
            // and it joins the list only after finalize and a successful thumbnail.
            if (m_EntryIdList.Contains(m_PublishItemList.GetSelectingId()))
            {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

                m_EntryIdList.Remove(m_PublishItemList.GetSelectingId());
                m_PublishItemList.UpdateCheckMark(m_EntryIdList);
                if (m_EntryIdList.Count == 0)
                {
                    m_PublishMenu.SetSelectableAddItem(false);
                }
            }
            else
            {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				ChangePhase(ePhase.INPUT_PUBLISH_INFO);
            }
		};

		/// 公開項目リストを操作してフォーカスが渡ったときの処理
		m_PublishItemList.onFocus += delegate ()
		{
            // Focus arriving at the list from elsewhere switches to SELECT_ITEM; within
            // SELECT_ITEM it is ignored, so no extra sound plays.
            if (m_Phase != ePhase.SELECT_ITEM)
            {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				ChangePhase(ePhase.SELECT_ITEM);
            }
        };

        // 追加ボタンと戻るボタンの処理
        m_PublishMenu.onAddItem += delegate ()
        {
            // Opens the confirmation dialog listing each entry's title, read from its stored
            // publish info, and blocks the menu buttons and the list until the dialog is answered.
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            m_PublishDecide.SetActive(true);
            m_PublishDecide.ResetItem();
            for (int i = 0; i < m_EntryIdList.Count; i++)
            {
                int itemId = m_EditItemIdList[m_EntryIdList[i]];
                m_PublishDecide.SetItem(new Menu_Workshop_PublishInfo(Workshop_Item.Referee, itemId).title);
            }
            SetGameObjectSelected(m_PublishDecide.GetGameObject(1));
            m_PublishMenu.SetSelectableButtonAddItem(false);
            m_PublishMenu.SetSelectableButtonBackItem(false);
            m_PublishItemList.SetBlocer(true);
            ChangePhase(ePhase.PUBLISH_DECIDE);
        };
        m_PublishMenu.onBack += delegate ()
        {
            ReturnMenu();
        };
        // 左へボタンの処理
        m_PublishMenu.onCursorLeft += delegate ()
        {
            // Moving left only reaches the list when it has rows; the selection is cleared so the
            // menu-button check in SELECT_ITEM does not send focus straight back to the menu.
            if (m_EditItemIdList.Count != 0)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                EventSystem.current.SetSelectedGameObject(null);
                ChangePhase(ePhase.SELECT_ITEM);
            }
        };

        // 選択決定ウィンドウのボタンの処理
        m_PublishDecide.onAddItem += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // Confirming with entries starts the upload directly when no entry reports overwrite,
            // and otherwise first shows the overwrite dialog listing those that do; with no
            // entries nothing happens apart from the sound.
            if (m_EntryIdList.Count != 0)
            {
                List<int> overwriteItemIdList = GetOverwriteItemId();
                if (overwriteItemIdList.Count == 0)
                {
                    ChangePhase(ePhase.PUBLISH);
                    m_PublishDecide.SetActive(false);
                    StartCoroutine(UploadItem());
                }
                else
                {
                    m_PublishOverwrite.SetActive(true);
                    m_PublishOverwrite.ResetItem();
                    for (int i = 0; i < overwriteItemIdList.Count; i++)
                    {
                        m_PublishOverwrite.SetItem(new Menu_Workshop_PublishInfo(Workshop_Item.Referee, overwriteItemIdList[i]).title);
                    }
                    SetGameObjectSelected(m_PublishOverwrite.GetGameObject(1));
                    m_PublishDecide.SetActive(false);
                    ChangePhase(ePhase.PUBLISH_OVERWRITE);
                }
            }
        };
        // Backing out restores the menu buttons that onAddItem made unselectable.
        m_PublishDecide.onBack += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            m_PublishDecide.SetActive(false);
            m_PublishMenu.SetSelectableButtonAddItem(true);
            m_PublishMenu.SetSelectableButtonBackItem(true);
            ChangePhase(ePhase.PUBLISH_MENU);
        };
        m_PublishDecide.onAgreement += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // Only opens the agreement page in a browser; the phase stays PUBLISH_DECIDE.
            Network.Wakeup_Browser_WorkshopAgreement();
        };

        // Overwriteウィンドウのボタンの処理
        m_PublishOverwrite.onAddItem += delegate ()
        {
            // Accepting the overwrite starts the same upload as the direct path.
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            ChangePhase(ePhase.PUBLISH);
            m_PublishOverwrite.SetActive(false);
            StartCoroutine(UploadItem());
        };
        // Declining goes back to the decide dialog and its PUBLISH_DECIDE phase.
        m_PublishOverwrite.onBack += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            m_PublishDecide.SetActive(true);
            SetGameObjectSelected(m_PublishDecide.GetGameObject(0));
            m_PublishOverwrite.SetActive(false);
            ChangePhase(ePhase.PUBLISH_DECIDE);
        };
        // 公開ウィンドウのハンドラ設定
        m_Publishing.onThumbnailSuccess += delegate ()
        {
            // These handlers chain the publishing dialog's own steps: a thumbnail success starts
            // PublishData, and each outcome shows its matching result.
            StartCoroutine(m_Publishing.PublishData());
        };
        m_Publishing.onThumbnailFailed += delegate ()
        {
            m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Thumbnail_Failed);
        };
        m_Publishing.onPublishSuccess += delegate ()
        {
            m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Success);
        };
        m_Publishing.onPublishFailed += delegate ()
        {
            m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.PublishData_Failed);
        };
        m_Publishing.onCloseWindow += delegate ()
        {
            // Restores the menu buttons that onAddItem disabled and returns to PUBLISH_MENU;
            // Update's PUBLISH_SUCCESS branch invokes this directly.
            m_Publishing.SetActive(false);
            m_PublishMenu.SetSelectableButtonAddItem(true);
            m_PublishMenu.SetSelectableButtonBackItem(true);
            ChangePhase(ePhase.PUBLISH_MENU);
        };

        // 公開時情報編集コマンドが選択されたら次のウィンドウを開く
        m_InputPublishInfo.onTitleDecided += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // Each text field opens its own input dialog, prefilled with the edit dialog's current
            // value and given focus; the tag dialog instead gets the current area and gender
            // checked.
            m_InputTitle.SetActive(true);
            m_InputTitle.SetInputText(m_InputPublishInfo.GetTitle());
            SetGameObjectSelected(m_InputTitle.GetGameObject(0));
        };
        m_InputPublishInfo.onDescriptionDecided += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            m_InputDescription.SetActive(true);
            m_InputDescription.SetInputText(m_InputPublishInfo.GetDescription());
            SetGameObjectSelected(m_InputDescription.GetGameObject(0));
        };
        m_InputPublishInfo.onChangeVisibilityDecided += delegate ()
        {
            // Only a sound; the visibility value is read from the edit dialog at finalize.
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
        };
        m_InputPublishInfo.onChangeNotesDecided += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            m_InputChangeNotes.SetActive(true);
            m_InputChangeNotes.SetInputText(m_InputPublishInfo.GetChangeNotes());
            SetGameObjectSelected(m_InputChangeNotes.GetGameObject(0));
        };
        m_InputPublishInfo.onTagDecided += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            m_InputTag.SetActive(true);
            m_InputTag.CheckArea(m_InputPublishInfo.GetTagArea());
            m_InputTag.CheckGender(m_InputPublishInfo.GetTagGender());
        };
        m_InputPublishInfo.onFinalizeRevisionDecided += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // Copies every field from the edit dialog into m_PublishInfo, marks it as edited and
            // saves both the publish info and the save data before the thumbnail is made.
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

            // Assigned with =, so each finalize replaces the previous pair and only the latest one
            // fires. The row in m_SelectingId joins the entries and enables the add button only
            // when the thumbnail is created; on failure the list is shown again with no entry
            // added, though the edited info stays saved.
            m_ThumbnailManager.onThumbnailSuccess = delegate {
                // サムネイルが作成できたらエントリーリストに記載する
                m_EntryIdList.Add(m_SelectingId);
                m_PublishItemList.UpdateCheckMark(m_EntryIdList);
                m_PublishMenu.SetSelectableAddItem(true);

                // 次へフェーズへ移行
                ChangePhase(ePhase.SELECT_ITEM);
            };
            m_ThumbnailManager.onThumbnailFailed = delegate {
                // 次へフェーズへ移行
                ChangePhase(ePhase.SELECT_ITEM);
            };

            // サムネイルを作成する
            Vector2 refereePos = Camera.main.WorldToScreenPoint(m_Preview.transform.position);
            // The preview's world position is converted to screen pixels and truncated to ints to
            // tell CreateThumbnail where the referee is.
            StartCoroutine(m_ThumbnailManager.CreateThumbnail(m_PublishInfo.GetItem(), m_PublishInfo.GetClientId(), (int)refereePos.x, (int)refereePos.y));

            // The edit dialog closes at once while the thumbnail coroutine runs; the phase changes
            // only when one of the handlers above fires.
            m_InputPublishInfo.SetActive(false);
            // 編集を戻る"EntryButton"には"SelectableImage"がぶら下がっていて、それのNavigation設定がスクリプトから取れず、正しく遷移をくみ上げられないためここでは呼ばない
        };
        m_InputPublishInfo.onBackDecided += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // Backing out keeps nothing from the dialog, since no values are copied into
            // m_PublishInfo.
            ChangePhase(ePhase.SELECT_ITEM);
        };

        // タイトルの編集ウィンドウのハンドラ設定
        m_InputTitle.onInputDecided += delegate (string title)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // A decided title also updates the preview. Each input dialog returns focus to its own
            // button in the edit dialog: 0 for the title, 1 for the description, 4 for the change
            // notes, 2 for the tags.
            m_InputPublishInfo.SetTitle(title);
            m_Preview.SetTitle(title);
            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(0));
            m_InputTitle.SetActive(false);
        };
        m_InputTitle.onInputCanceled += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(0));
            m_InputTitle.SetActive(false);
        };
        m_InputDescription.onInputDecided += delegate (string description)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            m_InputPublishInfo.SetDescription(description);
            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(1));
            m_InputDescription.SetActive(false);
        };
        m_InputDescription.onInputCanceled += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(1));
            m_InputDescription.SetActive(false);
        };
        m_InputChangeNotes.onInputDecided += delegate (string changeNotes)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            m_InputPublishInfo.SetChangeNotes(changeNotes);
            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(4));
            m_InputChangeNotes.SetActive(false);
        };
        m_InputChangeNotes.onInputCanceled += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(4));
            m_InputChangeNotes.SetActive(false);
        };

        // タグの編集ウィンドウのハンドラ設定（これ決定したら帰ってこないので決定と戻るを区別する必要はない）
        m_InputTag.onClosed += delegate ()
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // Closing the tag dialog always copies its area and gender back and refreshes the tag
            // text, so there is no separate cancel path.
            m_InputPublishInfo.SetTagArea(m_InputTag.GetTagArea());
            m_InputPublishInfo.SetTagGender(m_InputTag.GetTagGender());
            m_InputPublishInfo.SetTagText();
            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(2));
            m_InputTag.SetActive(false);
        };
    }

    /// <summary>
    /// Publishes every entry in stages, with short waits for the dialog's animations: writes all
    /// thumbnails, checks that they exist, then creates and updates each Steam item in turn. Every
    /// exit ends in PUBLISH_SUCCESS, which shows the result until the player closes it.
    /// </summary>
    IEnumerator UploadItem()
    {
        m_Publishing.SetActive(true);
        m_Publishing.StartThumbnailAnimation();
        yield return new WaitForSeconds(1.0f);

        // One thumbnail file is written per frame, each for the save index behind an entry row.
        for (int i = 0; i < m_EntryIdList.Count; i++)
        {
            int itemId = m_EditItemIdList[m_EntryIdList[i]];
            // サムネーイル作成
            m_ThumbnailManager.FileWriteThumbnail(itemId);
            yield return new WaitForEndOfFrame();
        }

        bool isSuccess = true;
        // If any entry lacks a thumbnail file, the whole upload fails before anything is sent.
        for (int i = 0; i < m_EntryIdList.Count; i++)
        {
            int itemId = m_EditItemIdList[m_EntryIdList[i]];
            if (!m_ThumbnailManager.IsThumbnailFile(itemId))
            {
                isSuccess = false;
                break;
            }
        }
        m_Publishing.StopThumbnailAnimation(isSuccess);
        yield return new WaitForSeconds(0.5f);

        if (!isSuccess)
        {
            m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Thumbnail_Failed);
            yield return new WaitForSeconds(1.0f);
            ChangePhase(ePhase.PUBLISH_SUCCESS);
            yield break;
        }
        else
        {
            List<Steamworks.EResult> resultList = new List<Steamworks.EResult>();

            m_Publishing.StartPublishItemAnimation();
            yield return new WaitForSeconds(1.0f);

            // Items are sent one after another; each waits for Steam's call result before the next
            // one starts.
            for (int i = 0; i < m_EntryIdList.Count; i++)
            {
                int itemId = m_EditItemIdList[m_EntryIdList[i]];

                Menu_Workshop_PublishInfo publishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.Referee, itemId);

                // Writes the item's content file; m_ItemFileManager exposes a single path, and the
                // file is deleted after each submit before the next one is written.
                m_ItemFileManager.CreateFile(publishInfo);

                // 初めて公開するアイテムは作成する
                if (!publishInfo.IsOverwrite())
                {
                    // An item that does not report overwrite gets a new Workshop item, whose id is
                    // stored as its server id; if creation fails, the loop stops.
                    m_SteamWorkshop.CreateItem();
                    yield return m_SteamWorkshop.WaitCallResult();
                    Steamworks.CreateItemResult_t result = m_SteamWorkshop.GetCreateItemResult();
                    if (result.m_eResult != Steamworks.EResult.k_EResultOK)
                    {
                        // アイテム作成するのにエラー
                        break;
                    }

                    publishInfo.SetServerId(result.m_nPublishedFileId.m_PublishedFileId);
                }

                // Saved before the update is sent, so the new server id persists even if the
                // submit fails; clearing is_auto_edited makes the next edit start from the default
                // change notes again.
                publishInfo.is_auto_edited = false;
                publishInfo.LocalSave();
                SaveData.GetInst().Save();

                m_SteamWorkshop.StartItemUpdate(publishInfo.GetServerId());
                m_SteamWorkshop.SetItemTitle(publishInfo.title);
                m_SteamWorkshop.SetItemDescription(publishInfo.description);
                // The title and description are tagged with the game's language option: Japanese,
                // otherwise English.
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
                m_SteamWorkshop.SetItemPreview(m_ThumbnailManager.GetFilePath(publishInfo.GetClientId()));
                m_SteamWorkshop.SubmitItemUpdate(publishInfo.changeNotes);
                yield return m_SteamWorkshop.WaitCallResult();
                Steamworks.SubmitItemUpdateResult_t submitResult = m_SteamWorkshop.GetSumitItemUpdateResult();

                // Temporary thumbnail and content files are removed whether or not the submit
                // succeeded.
                m_ThumbnailManager.DeleteFile(publishInfo.GetClientId());
                m_ItemFileManager.DeleteFile();

                // A failed submit stops the loop; items submitted before it stay published and
                // saved.
                if (submitResult.m_eResult != Steamworks.EResult.k_EResultOK)
                {
                    break;
                }

                // 最初の公開が成功していたら情報を保存しておく
                // 今は最初の公開じゃなくても成功したら保存しておく
                publishInfo.is_initial_publish_success = true;
                publishInfo.LocalSave();
                SaveData.GetInst().Save();

                // Only successful submits are counted here.
                resultList.Add(submitResult.m_eResult);
            }

            // Success needs every entry counted. Example: with three entries where the second
            // submit fails, one result is counted, so 3 != 1 and the failure result is shown
            // although the first item was published.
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
    }

    /// <summary>
    /// Returns the save indices of entries whose stored publish info reports overwrite; an empty
    /// list lets the decide dialog start the upload without the overwrite prompt.
    /// </summary>
    public List<int> GetOverwriteItemId()
    {
        List<int> itemIdList = new List<int>();
        for (int i = 0; i < m_EntryIdList.Count; i++)
        {
            int itemId = m_EditItemIdList[m_EntryIdList[i]];
            Menu_Workshop_PublishInfo info = new Menu_Workshop_PublishInfo(Workshop_Item.Referee, itemId);

            if (info.IsOverwrite()) { itemIdList.Add(itemId); }
        }
        return itemIdList;
    }

    /// <summary>
    /// 指定したIDリストのデータ名を返す
    /// </summary>
    private List<string> GetItemNameList(List<int> itemIdList)
    {
        // Each id indexes editRefereeData directly, so ids must be valid save indices such as
        // those from GetEditItemIdList_Referee.
        SaveData saveData = SaveData.GetInst();

        List<string> ret = new List<string>();
        foreach (int data in itemIdList)
        {
            string name = saveData.editRefereeData[data].Prm.name;
            ret.Add(name);
        }

        return ret;
    }

    /// <summary>
    /// Collects each editRefereeData index whose referee passes the DLC check, then drops any value
    /// equal to the item id of a subscribed referee Workshop item. Example: four saved referees
    /// with index 2 failing the check give [0, 1, 3]; a subscribed item with id 3 leaves [0, 1].
    /// </summary>
    public List<int> GetEditItemIdList_Referee()
    {
        SaveData saveData = SaveData.GetInst();

        List<int> retList = new List<int>();
        for (int i = 0; i < saveData.editRefereeData.Count; ++i)
        {
            if (DataBase.IsAvailableReferee_RegardingDLC(saveData.editRefereeData[i].editRefereeID))
            {
                retList.Add(i);
            }
        }

        List<SubscribeItemInfo> subscribeItemList = SubscribeItemManager.GetInst().GetSubscribeItemInfoList(Workshop_Item.Referee);
        foreach (SubscribeItemInfo item in subscribeItemList)
        {
            // 表示リストから登録済みのレフェリーたちを除外する
            if (retList.Contains(item.GetItemId()))
            {
                retList.Remove(item.GetItemId());
            }
        }

        return retList;
    }

    // レフェリーの座標
    void LateUpdate()
	{
        // レフェリーの座標を画面上の座標に変換して格納
        Referee refereeObj = RefereeMan.GetInst().GetRefereeObj();
        // Runs after every Update; with no referee object present it does nothing.
        if (refereeObj == null)
        {
            return;
        }

        // Maps PlPos x to local x and PlPos z to local y, with local z fixed at 0, so the referee
        // follows its position on the canvas each frame.
        Vector3 pos = new Vector3(refereeObj.PlPos.x, refereeObj.PlPos.z, 0.0f);
        refereeObj.transform.localPosition = pos;
    }

    // 演出終了後遷移処理待機
    IEnumerator LoadNext(string _scene_name)
    {
        // 演出終了まで処理を止める
        Fade.GetInst().FadeOut(10, -1);
        // Waits one frame at a time until the fade-out started above completes.
        while (!Fade.GetInst().IsFadeFinish())
        {
            yield return new WaitForSeconds(0.0f);
        }

        // 非同期読み込み開始
        var async = SceneManager.LoadSceneAsync(_scene_name);
        // シーン遷移を完了させない
        async.allowSceneActivation = false;

        // 画面遷移の完了前に待機する
        while (async.progress < 0.9f)
        {
            // While activation is held back, Unity stops progress at 0.9 once loading is done, so
            // this loop exits when the scene is ready but not yet shown.
            yield return new WaitForSeconds(0.0f);
        }

        // シーン遷移許可
        async.allowSceneActivation = true;
        // Yielding the operation waits until the activated scene has finished switching.
        yield return async;
    }
}
