/*
 * Runs the belt edit screen. Start loads each window prefab in turn under the Canvas, hides it and
 * then starts a fade-in, while Update drives a FadeIn, Exec, FadeOut, Finished state machine. On
 * the first enabled frame, SetupEventHandler subscribes lambdas to every window's events. Each
 * lambda shows or hides windows, moves the EventSystem selection, and reads or writes belt data
 * through Blt_Belt and SaveData. The handlers share m_BeltID, which holds the saved belt being
 * edited or -1 for a new one, and m_ReturnObjName for cancel focus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

using uCPf;

public class Blt_Main : MonoBehaviour
{
    enum StateEnum
    {
        FadeIn = 0,
        Exec,
        FadeOut,
        Finished
    }

    /// <summary>
    /// Not-found message, indexed by the integer value of the language setting. Entry 0 is Japanese
    /// and entry 1 is English, so this order must match the Language enum.
    /// </summary>
    static string[] Msg_NoData = {
        "ベルトのデータがありません",
        "No edit belt data available."
    };

    /// <summary>
    /// Static handle to the active screen, assigned in Awake. If a second instance wakes up, it
    /// replaces the first.
    /// </summary>
    public static Blt_Main inst;

    /// <summary>
    /// Last non-null selection seen in the Exec state. It is used to restore focus when the
    /// EventSystem ends up with nothing selected.
    /// </summary>
    GameObject m_SelectedObject;

    Blt_MainMenu m_MainMenu;
    Blt_FileListWindow m_FileListWindow;
    /// <summary>
    /// A second instance of the same file list prefab, used as the save-slot picker, while
    /// m_FileListWindow is used for loading.
    /// </summary>
    Blt_FileListWindow m_SaveListWindow;
    Blt_BeltOptionPreview m_BeltOptionPreview;
    Blt_SubMenu m_SubMenu;
    Blt_BeltConfigWindow m_BeltConfigWindow;
    Blt_PlateSelectPanel m_BeltSelectPanel;
    Blt_PlateSelectPanel m_PlateSelectPanel;
    Blt_SaveWindow m_SaveWindow;
    /// <summary>
    /// The save, delete and return confirmations are three separate instances of one prefab. Each
    /// gets its own message in Start and its own Yes/No handlers.
    /// </summary>
    Blt_SaveWindow m_DeleteWindow;
    Blt_SaveWindow m_ReturnWindow;
    Blt_MessageWindow m_MessageWindow;
    Blt_PlateColPallet m_PlateColPallet;
    /// <summary>
    /// Same palette prefab as m_PlateColPallet, filled with belt colors instead of plate colors in
    /// Start.
    /// </summary>
    Blt_PlateColPallet m_BeltColPallet;
    Blt_InputNameWindow m_InputNameWindow;
    Blt_ColorPicker m_ColorPicker;

    /// <summary>
    /// Set only by WakeUp_Dialog_OK; while non-null, Update polls it and destroys it once it
    /// reports inactive.
    /// </summary>
    public Dialog_OK EditDialog_OK = null;

    GameObject m_EventSystem;

    /// <summary>
    /// Index of the belt being edited in SaveData's title match data, or -1 when the belt is new
    /// and has not been saved yet. The delete and save handlers branch on this value.
    /// </summary>
    int m_BeltID;
    /// <summary>
    /// Name of the button that the cancel key toggles back to; it starts as "Return" so that the
    /// first cancel has a defined target.
    /// </summary>
    string m_ReturnObjName;

    private Guide GuideScript;

    StateEnum State;
    /// <summary>
    /// One-shot flag so SetupEventHandler runs only once; subscribing a second time would make
    /// every handler fire twice.
    /// </summary>
    bool setupEventHandlerFinish;
    /// <summary>
    /// One-shot flag for the save list's deferred setup in Update.
    /// </summary>
    bool AddNewSaveFinish;
    /// <summary>
    /// Button to reselect when the OK message window closes.
    /// </summary>
    GameObject prevButton;

    void Awake()
    {
        inst = this;

        m_ReturnObjName = "Return";

        // The guide is optional; every use of GuideScript below is null-checked, so the screen
        // still works when no "Guide" object exists.
        GameObject guideobj = GameObject.Find("Guide");
        if (guideobj != null)
        {
            GuideScript = guideobj.GetComponent<Guide>();
        }

        // Start with no saved belt selected.
        m_BeltID = -1;
    }

    // Use this for initialization
    IEnumerator Start()
    {
        // Disabling the component stops Update from running while prefabs are still loading.
        // Without this, Update would call SetupEventHandler on windows that do not exist yet; it
        // is re-enabled once all windows are built.
        enabled = false;

        // The language is read once here, so the confirmation messages keep the language that was
        // set when the screen opened.
        Language lang = SaveData.inst.optionSettings.language;

        //初期化ここから

        GameObject Canvas = GameObject.Find("Canvas");
        Transform parent = Canvas.transform;

        // Each load is awaited before the next one starts, so the fields are filled in this order.
        // The color picker callback below depends on that, because it needs m_BeltConfigWindow to
        // be assigned already.
        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/MainMenu", asset =>
        {
            m_MainMenu = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_MainMenu>();
            m_MainMenu.SetActive(false);
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/FileListWindow", asset =>
        {
            m_FileListWindow = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_FileListWindow>();
            // The children are hidden rather than the window itself, and Update re-activates them
            // after the save list reports startEndFlag.
            for (int i = 0; i < m_FileListWindow.transform.childCount; i++) {
                m_FileListWindow.transform.GetChild(i).gameObject.SetActive(false);
            }
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/FileListWindow", asset =>
        {
            m_SaveListWindow = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_FileListWindow>();
            // Renamed so that the two instances of the same prefab can be told apart in the
            // hierarchy.
            m_SaveListWindow.name = "SaveListWindow";
            for (int i = 0; i < m_SaveListWindow.transform.childCount; i++) {
                m_SaveListWindow.transform.GetChild(i).gameObject.SetActive(false);
            }
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/BeltOptionPreview", asset =>
        {
            m_BeltOptionPreview = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_BeltOptionPreview>();
            m_BeltOptionPreview.SetActive(false);
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/SubMenu", asset =>
        {
            m_SubMenu = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_SubMenu>();
            m_SubMenu.SetActive(false);
        }));


        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/BeltConfigWindow", asset =>
        {
            m_BeltConfigWindow = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_BeltConfigWindow>();
            m_BeltConfigWindow.SetActive(false);
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/BeltList", asset =>
        {
            m_BeltSelectPanel = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_PlateSelectPanel>();
            m_BeltSelectPanel.SetActive(false);
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/PlateList", asset =>
        {
            m_PlateSelectPanel = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_PlateSelectPanel>();
            m_PlateSelectPanel.SetActive(false);
        }));


        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/SaveCheckWindow", asset =>
        {
            m_SaveWindow = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_SaveWindow>();
            m_SaveWindow.SetActive(false);
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/SaveCheckWindow", asset =>
        {
            m_DeleteWindow = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_SaveWindow>();
            m_DeleteWindow.SetActive(false);
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/SaveCheckWindow", asset =>
        {
            m_ReturnWindow = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_SaveWindow>();
            m_ReturnWindow.SetActive(false);
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/MessageWindow", asset =>
        {
            m_MessageWindow = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_MessageWindow>();
            m_MessageWindow.SetActive(false);
        }));


        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/PlateColPallet", asset =>
        {
            m_PlateColPallet = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_PlateColPallet>();
            m_PlateColPallet.SetActive(false);
            // The two palettes share a prefab and differ only in which color set is loaded: plate
            // colors here, belt colors below.
            m_PlateColPallet.SetPlateColors();
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/PlateColPallet", asset =>
        {
            m_BeltColPallet = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_PlateColPallet>();
            m_BeltColPallet.SetActive(false);
            m_BeltColPallet.SetBeltColors();
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/InputNameWindow", asset =>
        {
            m_InputNameWindow = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_InputNameWindow>();
            m_InputNameWindow.SetActive(false);
        }));

        yield return StartCoroutine(LoadAsyncAsset("Interface/BELTEDIT/Prefabs/BltColorPicker", asset =>
        {
            m_ColorPicker = Instantiate(asset as GameObject, parent, false).GetComponent<Blt_ColorPicker>();
            // Hands the picker the config window created earlier in this sequence, which is why
            // this load must come last.
            m_ColorPicker.Get_BeltConfigWindow(m_BeltConfigWindow);
            m_ColorPicker.SetActive(false);
        }));

        //ウィンドウメッセージ設定
        m_SaveWindow.SetMessage(lang == Language.EN ? "If you overwrite a belt,\nall past title holder history will be lost.\nOverwrite anyway?" : "データを上書きすると王者履歴が失われます。\nよろしいですか？", false);
        m_DeleteWindow.SetMessage(lang == Language.EN ? "Are you sure you want to delete this belt?" : "このベルトを削除します。\nよろしいですか？", false);
        // The return prompt concerns no particular file, so its file name is cleared.
        m_ReturnWindow.SetFileName(string.Empty);
        m_ReturnWindow.SetMessage(lang == Language.EN ? "Return to previous menu?\n(All unsaved changes will be lost.)" : "前のメニューに戻りますか？\n（セーブしていない変更は失われます。）", true);

        State = StateEnum.FadeIn;

        // ゲームオブジェクト

        m_EventSystem = GameObject.Find("EventSystem");
        // Input stays off during the fade-in; the FadeIn state turns the EventSystem back on once
        // the fade has finished.
        m_EventSystem.SetActive(false);

        // Panel初期化

        m_BeltSelectPanel.SetBeltPanelSprite();
        m_PlateSelectPanel.SetPlatePanelSprite();

        // 各メニュー

        m_MainMenu.SetActive(true);

        // Every window is now assigned, so Update may run and wire the event handlers.
        enabled = true;

        Fade.GetInst().FadeIn(10, 0);
    }

    /// <summary>
    /// Polls Resources.LoadAsync once per frame (yield return 0) until it completes, then passes
    /// the loaded asset to the callback once, if a callback was given.
    /// </summary>
    IEnumerator LoadAsyncAsset(string path, System.Action<object> callback) {
        var resReq = Resources.LoadAsync(path);
        while (!resReq.isDone) {
         yield return 0;
        }
        callback?.Invoke(resReq.asset);
    }

    // ゲームオブジェクトの表示設定
    void Update()
    {
        // This runs on the first frame after Start re-enables the component, so every window field
        // is already set when the handlers are subscribed.
        if(!setupEventHandlerFinish)
        {
            SetupEventHandler();

            setupEventHandlerFinish = true;
        }

        // Waits for the save list window to raise startEndFlag, then does its one-time setup. It
        // shows the children hidden in Start for both list windows, keeps both windows closed, and
        // adds the new-save entry once.
        if(!AddNewSaveFinish && m_SaveListWindow.startEndFlag)
        {

            for (int i = 0; i < m_SaveListWindow.transform.childCount; i++) {
                m_SaveListWindow.transform.GetChild(i).gameObject.SetActive(true);
            }
            for (int i = 0; i < m_FileListWindow.transform.childCount; i++) {
                m_FileListWindow.transform.GetChild(i).gameObject.SetActive(true);
            }

            m_FileListWindow.SetActive(false);
            m_SaveListWindow.SetActive(false);

            m_SaveListWindow.AddNewSave();

            AddNewSaveFinish = true;
        }

        switch (State)
        {
            case StateEnum.FadeIn:
                // The screen leaves FadeIn only when the fade is done. At that point input is
                // enabled and focus goes to the "NewCreate" button.
                if(Fade.GetInst().IsFadeFinish())
                {
                    State = StateEnum.Exec;

                    m_EventSystem.SetActive(true);
                    EventSystem.current.SetSelectedGameObject(m_MainMenu.GetComponent<Blt_MainMenu>().GetGameObject("NewCreate"));
                }
                break;

            case StateEnum.Exec:
                // When the OK dialog turns its flg_Active off, it is destroyed and the field
                // cleared, so this block runs once per dialog; focus then goes back to "DataLoad".
                if (this.EditDialog_OK != null)
                {
                    if (EditDialog_OK.flg_Active == false)
                    {
                        Destroy(this.EditDialog_OK.gameObject);
                        EventSystem.current.SetSelectedGameObject(m_MainMenu.GetComponent<Blt_MainMenu>().GetGameObject("DataLoad"));
                        this.EditDialog_OK = null;
                    }
                }
                // If nothing is selected, the last remembered selection is restored first and then
                // recorded. m_SelectedObject therefore keeps the most recent selection across
                // frames when focus is lost.
                if (EventSystem.current.currentSelectedGameObject == null) {
                    EventSystem.current.SetSelectedGameObject(m_SelectedObject);
                }
                m_SelectedObject = EventSystem.current.currentSelectedGameObject;
                break;

            case StateEnum.FadeOut:
                if(Fade.GetInst().IsFadeFinish())
                {
                    // The value returned by GlobalParam.LoadSceneAsync is passed to LoadNext as
                    // its scene name. Moving to Finished right after ensures the coroutine is
                    // started only once.
                    StartCoroutine("LoadNext", GlobalParam.LoadSceneAsync("DebugMenu", false));

                    State = StateEnum.Finished;
                }
                break;

            // Terminal state: nothing is done while the next scene loads.
            case StateEnum.Finished:
                break;
        }
    }

    /// <summary>
    /// Fades out and waits for the fade to end. It then loads the scene with activation held back:
    /// Unity stops reporting progress at 0.9 while allowSceneActivation is false, so the loop waits
    /// for that value before letting the scene switch.
    /// </summary>
    IEnumerator LoadNext(string _scene_name)
    {
        Fade.GetInst().FadeOut(10, -1);
        while (!Fade.GetInst().IsFadeFinish()) { yield return new WaitForSeconds(0.0f); }
        AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
        async.allowSceneActivation = false;
        while (async.progress < 0.9f) { yield return new WaitForSeconds(0.0f); }
        async.allowSceneActivation = true;
        yield return async;
    }

    // ###########################################################

    void SetupEventHandler()
    {
        // New belt: m_BeltID is reset to -1 so the delete prompt shows no name and skips removal.
        // A fresh edit belt is created before the config window is initialised, and focus goes to
        // the sub menu's Save.
        m_MainMenu.onNewDecided += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(78);
            }

            m_BeltID = -1;

            m_MainMenu.SetActive(false);

            m_FileListWindow.SetActive(false);
            m_FileListWindow.SetPreviewActive(false);

            Blt_Belt.GetInstance.CreateEditBeltData();

            m_BeltConfigWindow.InitBeltData();

            m_SubMenu.SetActive(true);
            m_SubMenu.SetBlockerActive(true);

            m_BeltOptionPreview.SetActive(true);

            m_BeltConfigWindow.SetBlockerActive(false);
            m_BeltConfigWindow.SetActive(true);

            EventSystem.current.SetSelectedGameObject(m_SubMenu.GetGameObject("Save"));
        };

        m_MainMenu.onLoadDecided += () =>
        {
            Language lang = SaveData.GetLanguage();
            // With no edit belts, the list is not opened. A message is shown instead, and when it
            // closes, focus returns to buttonObj[1].
            if (!IsExistSave())
            {
                GameObject objError = Blt_MainMenu.inst.buttonObj[1];
                ShowOKMessage(Msg_NoData[(int)lang], objError);
                return;
            }
            m_FileListWindow.SetActive(true);
            m_FileListWindow.UpdataFileList();
            m_FileListWindow.SetPreviewActive(true);

            // The list may be empty; focus only moves when a top entry exists.
            GameObject nObj = m_FileListWindow.GetListTopObj();
            if(nObj != null)
            {
                EventSystem.current.SetSelectedGameObject(nObj);
            }

            if (GuideScript != null)
            {
                GuideScript.ChangeID(77);
            }
        };

        m_MainMenu.onReturnDecided += () =>
        {
            // Starts the fade-out and disables input. Update sees the FadeOut state and loads the
            // next scene once the fade completes.
            Fade.GetInst().FadeOut(10, -1);
            State = StateEnum.FadeOut;

            m_EventSystem.SetActive(false);
        };

        // Cancel toggles focus between "Return" and the button selected before it. For example,
        // with "DataLoad" selected, cancel stores "DataLoad" and selects Return; pressing cancel
        // again reselects "DataLoad" and stores "Return".
        m_MainMenu.onCancel += () =>
        {
            GameObject objSelected = EventSystem.current.currentSelectedGameObject;

            if(objSelected.name != "Return")
            {
                m_ReturnObjName = objSelected.name;
                EventSystem.current.SetSelectedGameObject(m_MainMenu.GetGameObject("Return"));
            }
            else
            {
                EventSystem.current.SetSelectedGameObject(m_MainMenu.GetGameObject(m_ReturnObjName));
                m_ReturnObjName = objSelected.name;
            }
        };

        // Load の セーブファイルリスト
        m_FileListWindow.onSaveItemDecided += (TitleMatch_Data data, GameObject file, int belt_id) =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(78);
            }

            // Keeps the chosen entry and its belt index. Later handlers use m_BeltID for delete
            // and for progress checks.
            m_FileListWindow.selectFlie = file;
            m_BeltID = belt_id;

            m_FileListWindow.SetActive(false);
            m_FileListWindow.SetPreviewActive(false);

            m_MainMenu.SetActive(false);

            // The saved data is copied into the editor's local belt before the config window reads
            // it back with SetBeltData.
            Blt_Belt.GetInstance.SetLocalBeltData(data);

            m_BeltConfigWindow.SetBeltData();

            m_SubMenu.SetActive(true);
            // The sub menu blocker is turned on and the config blocker off, the same pair as for a
            // new belt. Focus starts on Save.
            m_SubMenu.SetBlockerActive (true);
            m_BeltOptionPreview.SetActive (true);

            m_BeltConfigWindow.SetActive (true);
            m_BeltConfigWindow.SetBlockerActive(false);
            EventSystem.current.SetSelectedGameObject(m_SubMenu.GetGameObject("Save"));
        };

        m_FileListWindow.onSaveItemCancel += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(76);
            }

            m_FileListWindow.SetActive(false);
            m_FileListWindow.SetPreviewActive(false);

            EventSystem.current.SetSelectedGameObject(m_MainMenu.GetComponent<Blt_MainMenu>().GetGameObject("DataLoad"));
        };

        // Leaving the list with no data behaves like a normal cancel: the list and preview close
        // and focus returns to "DataLoad".
        m_FileListWindow.onNoDataCancel += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(76);
            }

            m_FileListWindow.SetActive(false);
            m_FileListWindow.SetPreviewActive(false);

            EventSystem.current.SetSelectedGameObject(m_MainMenu.GetComponent<Blt_MainMenu>().GetGameObject("DataLoad"));
        };

        // Moving over a list entry redraws the preview with that entry's belt and plate type and
        // color.
        m_FileListWindow.onFileItemEnter += (BeltNo, PlateNo,
                                             BeltCol, PlateCol) =>
        {
            m_FileListWindow.m_Preview.SetBeltImage(BeltCol, BeltNo);
            m_FileListWindow.m_Preview.SetPlateImage(PlateCol, PlateNo);
        };

        m_SubMenu.onSaveDecided += () =>
        {
            // Guide text, indexed by the language value like Msg_NoData.
            string[] GuideMsg_081 = {
                "ベルトをセーブする場所を選んでください。「新規作成」以外はすでにあるベルトの上書きになります。上書きされるベルトは、現役王者や過去の履歴が全て消えてしまいます。",
                "Select where to save edit belt. Note: Selecting an existing edit belt will overwrite that data. Overwriting a belt deletes its title history."
            };

            if (GuideScript != null)
            {
                GuideScript.ChangeID(79);
            }

            if (GuideScript != null)
            {
                // The text is set after ChangeID so this message is applied to the guide after the
                // ID switch.
                GuideScript.SetText(GuideMsg_081[(int)(SaveData.inst.optionSettings.language)]);
            }

            // The config window's values are written back into the belt data before the save slots
            // are shown, so the belt that gets saved includes the latest edits.
            m_BeltConfigWindow.UpdateBeltData();


            m_SaveListWindow.SetActive(true);
            m_SaveListWindow.UpdataFileList ();

            m_SaveListWindow.SetNewCreateNavi();

            m_BeltConfigWindow.SetActive (false);
            m_BeltOptionPreview.SetActive (false);

            m_SaveListWindow.SetPreviewActive(true);
            m_SubMenu.SetBlockerActive(false);

            // Focus starts on the "new create" slot inside the save list.
            EventSystem.current.SetSelectedGameObject (m_SaveListWindow.GetGameObject("List/Viewport/Content/newCreate/Button"));
        };

        m_SubMenu.onEditDecided += () =>
        {
            m_BeltConfigWindow.SetActive (true);
            m_BeltOptionPreview.SetActive (true);
            // Swaps the blockers compared with onDecidDecided: the sub menu blocker is off and the
            // config blocker on while the config panel has focus.
            m_SubMenu.SetBlockerActive(false);
            m_BeltConfigWindow.SetBlockerActive(true);
            m_SaveListWindow.SetActive (false);
            m_SaveListWindow.SetPreviewActive(false);

            EventSystem.current.SetSelectedGameObject (m_BeltConfigWindow.GetGameObject("ConfigPanel/Name/Button"));
        };

        m_SubMenu.onDeleteDecided += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(79);
            }

            m_BeltOptionPreview.SetActive(true);

            // The name is cleared first, so a belt that has never been saved (m_BeltID -1) shows
            // an empty name; a saved belt shows its title.
            m_DeleteWindow.SetFileName (string.Empty);
            if (m_BeltID > -1) { 
                TitleMatch_Data data = SaveData.inst.GetEditBeltData(m_BeltID);
                m_DeleteWindow.SetFileName (data.titleName);
            }

            m_DeleteWindow.SetActive (true);
            // Confirmations open with "No" selected.
            EventSystem.current.SetSelectedGameObject(m_DeleteWindow.GetGameObject("Window/No"));
        };

        m_SubMenu.onReturnDecided += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(79);
            }

            m_ReturnWindow.SetActive (true);
            EventSystem.current.SetSelectedGameObject(m_ReturnWindow.GetGameObject("Window/No"));
        };

        m_SubMenu.onCancel += () =>
        {
            GameObject objSelected = EventSystem.current.currentSelectedGameObject;

            // The first cancel moves focus to Return. Pressing cancel while Return is already
            // selected opens the return confirmation, the same as choosing Return.
            if(objSelected.name != "Return")
            {
                m_ReturnObjName = objSelected.name;
                EventSystem.current.SetSelectedGameObject(m_SubMenu.GetGameObject("Return"));
            }
            else
            {
                if (GuideScript != null)
                {
                    GuideScript.ChangeID(79);
                }

                m_ReturnWindow.SetActive (true);
                EventSystem.current.SetSelectedGameObject(m_ReturnWindow.GetGameObject("Window/No"));
            }
        };

        m_BeltConfigWindow.onNameDecided += (string name) =>
        {
            // The current name is passed to the input window; both of that window's handlers later
            // write the name they report back into the config window.
            m_InputNameWindow.SetBeforBeltName(name);
            m_InputNameWindow.SetActive(true);

            EventSystem.current.SetSelectedGameObject(m_InputNameWindow.GetGameObject("InputWindow/InputField"));
        };

        m_BeltConfigWindow.onBeltTypeDecided += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_081_00);
                GuideScript.ChangeID(81);
            }

            m_BeltSelectPanel.SetActive(true);

            // Focus starts on the first entry of the belt type list.
            EventSystem.current.SetSelectedGameObject(m_BeltSelectPanel.GetGameObject("List/0"));
        };

        m_BeltConfigWindow.onPlateTypeDecided += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_082_00);
                GuideScript.ChangeID(82);
            }

            m_PlateSelectPanel.SetActive(true);

            EventSystem.current.SetSelectedGameObject(m_PlateSelectPanel.GetGameObject("List/0"));
        };

        m_BeltConfigWindow.onPlateColDecided += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_083_00);
                GuideScript.ChangeID(83);
            }

            // The color picker's cancel handler is rebound to write to the plate before the picker
            // opens.
            UpdateEventHandler(false);

            m_ColorPicker.SetActive(true);
            m_ColorPicker.belt_type = Belt_type.Plate;

            float h = 0;
            float s = 0;
            float v = 0;

            // Seeds the picker with the current plate color in HSV form. For example, pure red
            // (1,0,0) gives h=0, s=1, v=1.
            Color.RGBToHSV(m_BeltConfigWindow.GetPlateColor(), out h, out s, out v);

            m_ColorPicker.SetHSV(h, s, v);

            EventSystem.current.SetSelectedGameObject(m_PlateColPallet.GetGameObject("Pallet/0/Button"));
        };

        m_BeltConfigWindow.onBeltColDecided += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_083_00);
                GuideScript.ChangeID(83);
            }

            // Same as the plate color flow, except the picker's cancel handler is bound to the
            // belt color.
            UpdateEventHandler(true);

            m_ColorPicker.SetActive(true);
            m_ColorPicker.belt_type = Belt_type.Belt;

            float h = 0;
            float s = 0;
            float v = 0;

            Color.RGBToHSV(m_BeltConfigWindow.GetBeltColor(), out h, out s, out v);

            m_ColorPicker.SetHSV(h, s, v);

            EventSystem.current.SetSelectedGameObject(m_BeltColPallet.GetGameObject("Pallet/0/Button"));
        };

        m_BeltConfigWindow.onDecidDecided += () =>
        {
            // Confirming the config writes its values into the belt data, then returns focus to
            // the sub menu's Edit with the blockers switched back.
            m_BeltConfigWindow.UpdateBeltData();

            m_BeltOptionPreview.SetActive(true);

            m_BeltConfigWindow.SetBlockerActive(false);
            m_SubMenu.SetBlockerActive(true);

            EventSystem.current.SetSelectedGameObject(m_SubMenu.GetGameObject("Edit"));
        };


        // Save の セーブファイルリスト
        m_SaveListWindow.onSaveItemDecided += (TitleMatch_Data data, GameObject file, int belt_id) =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(78);
            }

            // The chosen slot is remembered: "No" refocuses it, and "Yes" reads its parent's name
            // to find the belt index.
            m_SaveListWindow.selectFlie = file;

            m_SaveWindow.SetFileName(data.titleName);
            m_SaveWindow.SetActive(true);

            EventSystem.current.SetSelectedGameObject(m_SaveWindow.GetGameObject("Window/No"));
        };

        m_SaveListWindow.onNewSaveDecided += () =>
        {
            SaveData SD = SaveData.inst;
            int LANG = (int)SaveData.GetLanguage();

            int listCnt = SaveData.inst.titleMatch_Data.Count - PresetBeltDataManager.inst.presetBeltList.Count;

            if (GuideScript != null)
            {
                GuideScript.ChangeID(76);
            }

            // The new belt is appended, so its index is the last one. With 5 entries after the
            // append, m_BeltID becomes 4.
            Blt_Belt.GetInstance.AddEditBeltData();

            m_BeltID = SD.titleMatch_Data.Count - 1;


            // All editing windows close and the main menu returns. The data is written to storage
            // last, after the UI has been reset.
            m_SaveListWindow.SetActive(false);
            m_SaveListWindow.ActiveFalse ();
            m_SaveListWindow.SetPreviewActive (false);

            m_SubMenu.SetActive (false);
            m_ReturnWindow.SetActive (false);
            m_BeltConfigWindow.SetActive (false);
            m_BeltOptionPreview.SetActive (false);

            m_MainMenu.SetActive (true);

            EventSystem.current.SetSelectedGameObject(m_MainMenu.GetGameObject("NewCreate"));

            SD.Save();
        };

        // Leaving the save list restores the editing layout, and focus returns to the sub menu's
        // Save.
        m_SaveListWindow.onSaveItemCancel += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(78);
            }

            m_SubMenu.SetBlockerActive(true);
            m_BeltConfigWindow.SetActive (true);
            m_BeltOptionPreview.SetActive (true);

            m_SaveListWindow.SetActive(false);
            m_SaveListWindow.SetPreviewActive (false);

            EventSystem.current.SetSelectedGameObject (m_SubMenu.GetGameObject("Save"));
        };

        m_SaveListWindow.onNewSaveCancel += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(78);
            }

            m_SubMenu.SetBlockerActive(true);
            m_BeltConfigWindow.SetActive (true);
            m_BeltOptionPreview.SetActive (true);

            m_SaveListWindow.SetActive(false);
            m_SaveListWindow.SetPreviewActive (false);

            EventSystem.current.SetSelectedGameObject (m_SubMenu.GetGameObject("Save"));
        };

        m_SaveListWindow.onFileItemEnter += (BeltNo, PlateNo,
                                             BeltCol, PlateCol) =>
        {
            m_SaveListWindow.m_Preview.SetBeltImage(BeltCol, BeltNo);
            m_SaveListWindow.m_Preview.SetPlateImage(PlateCol, PlateNo);
        };

        m_SaveWindow.onYesDecided += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(76);
            }

            m_SaveWindow.SetActive(false);
            m_SaveListWindow.SetActive(false);
            m_SaveListWindow.SetPreviewActive (false);

            m_SubMenu.SetActive (false);
            m_ReturnWindow.SetActive (false);
            m_BeltConfigWindow.SetActive (false);
            m_BeltOptionPreview.SetActive (false);

            // The slot's parent object must be named with an integer, which indexes beltIDList. A
            // parent named "2" gives beltIDList[2]; a non-numeric name makes int.Parse throw a
            // FormatException.
            int parentTransform = int.Parse(m_SaveListWindow.selectFlie.transform.parent.name);

            m_BeltID = Blt_FileListWindow.inst.beltIDList [parentTransform];

            m_MainMenu.SetActive(true);

            bool progressDeleted = false;
            // Overwriting the belt used by a tournament or league in progress drops that progress,
            // because its title history no longer matches.
            if (m_BeltID == GlobalParam.TournamentData.Belt_No_Tournament) {
                GlobalParam.DeleteProgressData_Tournament ();
                progressDeleted = true;
            }
            if (m_BeltID == LeagueController.OpenLeague_Data.Belt_No_League) {
                LeagueController.DeleteProgressData_League ();
                progressDeleted = true;
            }
            // The edited belt overwrites the data at the index that was just looked up.
            Blt_Belt.GetInstance.SetEditBeltData(m_BeltID);

            EventSystem.current.SetSelectedGameObject(m_MainMenu.GetGameObject("NewCreate"));

            // Only one of the two saves runs: the progress save after progress was dropped,
            // otherwise the normal save data save.
            if (progressDeleted) {
                LeagueTournamentProgressData.Save_ProgressData ();
            } else {
                SaveData.GetInst ().Save ();
            }
        };

        m_SaveWindow.onNoDecided += () =>
        {
            m_SaveWindow.SetActive(false);

            // Focus returns to the slot that opened the prompt.
            EventSystem.current.SetSelectedGameObject(m_SaveListWindow.selectFlie);
        };

        m_DeleteWindow.onYesDecided += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(76);
            }

            bool progressDeleted = false;
            // Only belts that have been saved are removed; for a new belt (-1) the prompt just
            // closes the editor.
            if (m_BeltID > -1)
            {
                // Progress is dropped when either the stored progress data or the current global
                // belt number points at this belt.
                if (m_BeltID == GlobalParam.TournamentData.Belt_No_Tournament ) {
                    GlobalParam.DeleteProgressData_Tournament ();
                    progressDeleted = true;
                }
                if (LeagueTournamentProgressData.IsProgressSaveDataValid (GlobalParam.TournamentOrLeague.Tournament) && m_BeltID == GlobalParam.g_Tournament_BeltNo) {
                    GlobalParam.DeleteProgressData_Tournament ();
                    progressDeleted = true;
                }
                if (m_BeltID == LeagueController.OpenLeague_Data.Belt_No_League) {
                    LeagueController.DeleteProgressData_League ();
                    progressDeleted = true;
                }
                if (LeagueTournamentProgressData.IsProgressSaveDataValid (GlobalParam.TournamentOrLeague.League) && m_BeltID == GlobalParam.g_OpenLeague_BeltNo) {
                    LeagueController.DeleteProgressData_League ();
                    progressDeleted = true;
                }
                // Removing an entry shifts every later index down by one, so stored belt numbers
                // above the deleted index are decremented. Deleting belt 2 while a tournament uses
                // belt 5 leaves it at 4; an equal number was already handled above.
                if (m_BeltID < GlobalParam.TournamentData.Belt_No_Tournament) {
                    GlobalParam.TournamentData.Belt_No_Tournament--;
                    if(LeagueTournamentProgressData.IsProgressSaveDataValid(GlobalParam.TournamentOrLeague.Tournament)){
                        LeagueTournamentProgressData.Save_ProgressData ();
                    }
                }
                if (m_BeltID < LeagueController.OpenLeague_Data.Belt_No_League) {
                    LeagueController.OpenLeague_Data.Belt_No_League--;
                    if(LeagueTournamentProgressData.IsProgressSaveDataValid(GlobalParam.TournamentOrLeague.League)){
                        LeagueTournamentProgressData.Save_ProgressData ();
                    }
                }
                // The belt is removed after the index adjustments, which compare against m_BeltID
                // before the list shrinks.
                Blt_Belt.GetInstance.DeleteEditBeltData(m_BeltID);
            }

            m_DeleteWindow.SetActive(false);


            m_SubMenu.SetActive (false);
            m_BeltConfigWindow.SetActive (false);
            m_BeltOptionPreview.SetActive (false);

            m_MainMenu.SetActive(true);

            EventSystem.current.SetSelectedGameObject(m_MainMenu.GetGameObject("NewCreate"));

            // As with overwriting, only one save path runs, depending on whether progress was
            // dropped.
            if (progressDeleted) {
                LeagueTournamentProgressData.Save_ProgressData ();
            } else {
                SaveData.GetInst ().Save ();
            }
        };

        m_DeleteWindow.onNoDecided += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(78);
            }

            m_DeleteWindow.SetActive(false);

            // Focus returns to the Delete button that opened the prompt.
            EventSystem.current.SetSelectedGameObject(m_SubMenu.GetGameObject("Delete"));
        };

        // Returning closes the editor without saving; unsaved changes remain only in the editor's
        // belt data until the next new or load replaces them.
        m_ReturnWindow.onYesDecided += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(76);
            }

            m_SubMenu.SetActive(false);
            m_ReturnWindow.SetActive(false);
            m_BeltConfigWindow.SetActive (false);
            m_BeltOptionPreview.SetActive (false);

            m_MainMenu.SetActive(true);

            EventSystem.current.SetSelectedGameObject(m_MainMenu.GetGameObject("NewCreate"));
        };

        m_ReturnWindow.onNoDecided += () =>
        {
            if (GuideScript != null)
            {
                GuideScript.ChangeID(78);
            }

            m_ReturnWindow.SetActive(false);

            EventSystem.current.SetSelectedGameObject(m_SubMenu.GetGameObject("Return"));
        };

        // Confirming and cancelling the message both close it and restore the stored focus.
        m_MessageWindow.onYesDecided += () =>
        {
            HideOKMessage();
        };

        m_MessageWindow.onCancelled += () =>
        {
            HideOKMessage();
        };

        m_BeltSelectPanel.onImageDecided += (no) =>
        {
            // The chosen index is applied to the config window, and focus returns to the config
            // row that opened the panel.
            m_BeltConfigWindow.SetBeltType(no);
            m_BeltSelectPanel.SetActive(false);

            EventSystem.current.SetSelectedGameObject(m_BeltConfigWindow.GetGameObject("ConfigPanel/Belt/Belt"));
        };

        m_BeltSelectPanel.onImageCanceled += () =>
        {
            m_BeltSelectPanel.SetActive(false);
            EventSystem.current.SetSelectedGameObject (m_BeltConfigWindow.GetGameObject ("ConfigPanel/Belt/Belt"));

        };

        // Same pattern for the plate type list.
        m_PlateSelectPanel.onImageDecided += (no) =>
        {
            m_BeltConfigWindow.SetPlateType(no);

            m_PlateSelectPanel.SetActive(false);
            EventSystem.current.SetSelectedGameObject(m_BeltConfigWindow.GetGameObject("ConfigPanel/Plate/Plate"));
        };

        m_PlateSelectPanel.onImageCanceled += () =>
        {
            m_PlateSelectPanel.SetActive(false);
            EventSystem.current.SetSelectedGameObject(m_BeltConfigWindow.GetGameObject("ConfigPanel/Plate/Plate"));
        };

        m_PlateColPallet.on0Decided += (col) =>
        {
            // The value passed by the palette is replaced with the color picker's current color,
            // so the picker's value is the one that gets applied.
            col = m_ColorPicker.color;

            m_BeltConfigWindow.SetPlateColor(col);
            m_PlateColPallet.SetActive(false);

            m_ColorPicker.SetActive(false);

            EventSystem.current.SetSelectedGameObject(m_BeltConfigWindow.GetGameObject("ConfigPanel/PlateCol/Button"));
        };

        m_PlateColPallet.on0Canceled += () =>
        {
            m_PlateColPallet.SetActive(false);
            m_ColorPicker.SetActive(false);

            EventSystem.current.SetSelectedGameObject(m_BeltConfigWindow.GetGameObject("ConfigPanel/PlateCol/Button"));
        };

        // Same as the plate palette, but it applies to the belt color.
        m_BeltColPallet.on0Decided += (col) =>
        {
            col = m_ColorPicker.color;

            m_BeltConfigWindow.SetBeltColor(col);
            m_BeltColPallet.SetActive(false);

            m_ColorPicker.SetActive(false);

            EventSystem.current.SetSelectedGameObject(m_BeltConfigWindow.GetGameObject("ConfigPanel/BeltCol/Button"));
        };

        m_BeltColPallet.on0Canceled += () =>
        {
            m_BeltColPallet.SetActive(false);
            m_ColorPicker.SetActive(false);

            EventSystem.current.SetSelectedGameObject(m_BeltConfigWindow.GetGameObject("ConfigPanel/BeltCol/Button"));
        };

        // Both confirming and cancelling write back the name the input window reports, then return
        // focus to the name row.
        m_InputNameWindow.onInputDecided += (name) =>
        {
            m_InputNameWindow.SetActive(false);

            EventSystem.current.SetSelectedGameObject(m_BeltConfigWindow.GetGameObject("ConfigPanel/Name/Button"));
            m_BeltConfigWindow.SetBeltName(name);
        };

        m_InputNameWindow.onInputCanceled += (name) =>
        {
            m_InputNameWindow.SetActive(false);

            EventSystem.current.SetSelectedGameObject(m_BeltConfigWindow.GetGameObject("ConfigPanel/Name/Button"));
            m_BeltConfigWindow.SetBeltName(name);
        };
    }

    void UpdateEventHandler(bool flg)
    {
        // Clears the field before adding a handler so that exactly one target, belt or plate, is
        // bound. Without this, each opening would stack another handler, and one cancel would
        // update both colors.
        m_ColorPicker.on0Canceled = null;

        if (flg)
        {
            m_ColorPicker.on0Canceled += (col) =>
            {
                m_BeltConfigWindow.SetBeltColor(col);

                // Marks the picker as closing before it is deactivated.
                m_ColorPicker.flg_closeColorPicker = true;
                m_ColorPicker.SetActive(false);
                EventSystem.current.SetSelectedGameObject(m_BeltConfigWindow.GetGameObject("ConfigPanel/BeltCol/Button"));
            };
        }
        else
        {
            m_ColorPicker.on0Canceled += (col) =>
            {
                m_BeltConfigWindow.SetPlateColor(col);

                m_ColorPicker.flg_closeColorPicker = true;
                m_ColorPicker.SetActive(false);
                EventSystem.current.SetSelectedGameObject(m_BeltConfigWindow.GetGameObject("ConfigPanel/PlateCol/Button"));
            };
        }
    }

    /// <summary>
    /// Stores the button to refocus, shows the message without the second option, and selects
    /// "Yes".
    /// </summary>
    void ShowOKMessage(string text, GameObject prev_obj)
    {
        prevButton = prev_obj;
        m_MessageWindow.SetMessage(text, false);
        m_MessageWindow.SetActive(true);
        EventSystem.current.SetSelectedGameObject(m_MessageWindow.GetGameObject("Window/Yes"));
    }

    /// <summary>
    /// Restores focus to the button stored by ShowOKMessage.
    /// </summary>
    void HideOKMessage()
    {
        m_MessageWindow.SetActive(false);
        EventSystem.current.SetSelectedGameObject(prevButton);
    }

    private void WakeUp_Dialog_OK()
    {
        // At most one dialog exists at a time; Update destroys it once it reports inactive and
        // clears the field.
        if (this.EditDialog_OK != null)
        {
            return;
        }
        // The dialog is parented under the dialog camera object and its scale is reset to one
        // after reparenting.
        GameObject dummyOk = (GameObject)Instantiate(Resources.Load("Interface/Prefab/Dialog_OK", typeof(GameObject)));
        dummyOk.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
        dummyOk.transform.localScale = Vector3.one;
        EditDialog_OK = dummyOk.GetComponent<Dialog_OK>();

        EditDialog_OK.Set_Label(Msg_NoData[(int)SaveData.inst.optionSettings.language]);
        EventSystem.current.SetSelectedGameObject(dummyOk);
    }

    /// <summary>
    /// Linear scan that returns true at the first entry whose preset ID is Edit. An empty list, or
    /// a list of only preset belts, returns false.
    /// </summary>
    private bool IsExistSave()
    {
        for (int i = 0; i < SaveData.inst.titleMatch_Data.Count; i++)
        {
            TitleMatch_Data data = SaveData.inst.titleMatch_Data[i];

            if (data.presetBeltID == PresetBeltID.Edit)
            {
                return true;
            }
        }
        return false;
    }
}
