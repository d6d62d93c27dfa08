using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Main script responsible for initializing preset, handling input and sending event to Cos_EventReceiver
/// </summary>
public class Cos_Main : MonoBehaviour
{
    private enum StateEnum
    {
        FadeIn,
        Exec,
        FadeOut,
        Finished
    }

    /// <summary>
    /// Current state
    /// </summary>
    private StateEnum State;

    [SerializeField]
    private Cos_InputHandler inputHandler;
    [SerializeField]
    private Cos_CoseditCanvas canvas;

    /// <summary>
    /// UI canvas when saving and exiting the editor
    /// </summary>
    [SerializeField]
    private GameObject confirm;

    /// <summary>
    /// The currently selected UI object
    /// </summary>
    private GameObject mSelectedGameObject;

    // Preset
    private static Cos_GlobalContext mGlobalContext;

    // [key] code, [value] WrestlerAppearanceData
    static private Dictionary<string, WrestlerAppearanceData> mPresetData;

    /// <summary>
    /// Event receiver instance
    /// </summary>
    private static Cos_EventReceiver mReceiver;

    /// <summary>
    /// Is the editor closing
    /// </summary>
    private bool exitRequest = false;

    /// <summary>
    /// Gets the global context, that stores current values (parts, scales, ...)
    /// </summary>
    public static Cos_GlobalContext Context { get { return mGlobalContext; } }

    /// <summary>
    /// Gets wrestler presets values
    /// </summary>
    public static Dictionary<string, WrestlerAppearanceData> PresetData { get { return mPresetData; } }

    /// <summary>
    /// Gets the event receiver
    /// </summary>
    public static Cos_EventReceiver Receiver { get { return mReceiver; } }

    /// <summary>
    /// The current guide state
    /// </summary>
    Guide GuideScript;

    /// <summary>
    /// The last selected gameobject
    /// </summary>
    GameObject m_PrevInfoh;

    /// <summary>
    /// The delay between each resource unload
    /// </summary>
    private float delay = 120;

    /// <summary>
    /// Last time resources was unloaded
    /// </summary>
    private float timeSinceLastCalled;

    void Start()
    {
        // カーソルを表示する
        Cursor.visible = true;

        // The context object is taken from Dialog_Create, so edits made here are seen by whoever
        // holds g_cos_data.
        mGlobalContext = Dialog_Create.g_cos_data;
        LoadPreset();

        // Find event receiver
        mReceiver = FindObjectOfType<Cos_EventReceiver>();

        // Link event receiver to InputHandler and Canvas
        inputHandler = FindObjectOfType<Cos_InputHandler>();
        inputHandler.Initialize(mReceiver);
        canvas.Initialize();

        // Add event listener
        Cos_EventReceiver.AddListener(inputHandler.gameObject);
        Cos_EventReceiver.AddListener(canvas.gameObject);

        // Add mouse sound event
        Cos_MouseEventSoundHandler[] compList = FindObjectsOfType<Cos_MouseEventSoundHandler>();
        for (int i = 0; i < compList.Length; ++i)
        {
            compList[i].onPointerEnter += (eventData) =>
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            };
        }

        // Get the current UI object
        mSelectedGameObject = EventSystem.current.currentSelectedGameObject;

        // Find the info window script
        GameObject obj = GameObject.Find("Guide");

        if (obj != null)
        {
            GuideScript = obj.GetComponent<Guide>();
        }

        State = StateEnum.FadeIn;

        Fade.GetInst().FadeIn(10, 3);
    }


    private void LoadPreset()
    {
        mPresetData = new Dictionary<string, WrestlerAppearanceData>();
        // The "-" entry maps to null, which the preset setters treat as restoring the previous
        // state.
        mPresetData.Add("-", null);
        List<WrestlerAppearanceData> appDataList = PresetCostumeDataMan.GetInst().sampleAppearanceDataList;
        for (int idx = 0; idx < appDataList.Count; ++idx)
        {
            // Sample presets are keyed "00", "01" and so on by list position. Duplicate keys
            // cannot occur.
            mPresetData.Add(idx.ToString("00"), appDataList[idx]);
        }
    }

    public void OnExitClicked()
    {
        exitRequest = true;

        // Exit cosedit sound
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
    }
    public void SelectConfirm()
    {
        // ぬるぬると座標が変動している最中は、Confirmパネルを表示させない。（取出し表示の領域を確保してある）
        if (!Cos_PartsPreview.inst.partsPreviewSelecting && !Cos_ParameterSetting.inst.scaleChanging)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            EventSystem.current.SetSelectedGameObject(confirm);
        }
    }

    void Update_Exec()
    {

        // Prevent the user from losing his focus
        if (EventSystem.current)
        {
            // Clicking empty space clears the selection. Reselecting the last object keeps
            // keyboard and pad input working.
            if (EventSystem.current.currentSelectedGameObject == null)
            {
                EventSystem.current.SetSelectedGameObject(mSelectedGameObject);
            }
            mSelectedGameObject = EventSystem.current.currentSelectedGameObject;
        }
        inputHandler.UpdateInput();

        // The guide is updated only when the selection changes. Guide is looked up again each
        // time, and the earlier script is kept if none is found.
        if (EventSystem.current.currentSelectedGameObject != m_PrevInfoh)
        {
            m_PrevInfoh = EventSystem.current.currentSelectedGameObject;

            // Find the info window script
            GameObject go = GameObject.Find("Guide");

            if (go != null)
            {
                GuideScript = go.GetComponent<Guide>();
            }

            GuideScript.SetInfoh(m_PrevInfoh);
        }

        // The exit request stays set, but the state changes to FadeOut, so Update_Exec does not
        // run again.
        if (exitRequest)
        {
            Fade.GetInst().FadeOut(10, -1);
            State = StateEnum.FadeOut;
        }

        timeSinceLastCalled += Time.deltaTime;

        // Unused assets are freed about every delay seconds (120) of editor time.
        if (timeSinceLastCalled > delay)
        {
            Resources.UnloadUnusedAssets();
            timeSinceLastCalled = 0.0f;
        }
    }

    void Update()
    {
        switch (State)
        {
            case StateEnum.FadeIn:
                {
                    if (Fade.GetInst().IsFadeFinish())
                    {
                        State = StateEnum.Exec;
                    }
                }
                break;
            case StateEnum.Exec:
                Update_Exec();
                break;
            case StateEnum.FadeOut:
                {
                    if (Fade.GetInst().IsFadeFinish())
                    {
                        // Moves to Finished right away, so the scene load starts only once.
                        StartCoroutine("LoadNext", GlobalParam.LoadSceneAsync("DebugMenu", false));
                        State = StateEnum.Finished;
                    }
                }
                break;
            case StateEnum.Finished:
                {
                }
                break;
        }
    }

    IEnumerator LoadNext(string _scene_name)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);

        // 準備が終わっても、シーンの移行はしない
        async.allowSceneActivation = false;

        // With activation held back, Unity stops reporting progress at 0.9 until activation is
        // allowed, so this loop waits for loading to finish.
        while (async.progress < 0.9f)
        {
            yield return new WaitForSeconds(0f);
        }

        // シーンの移行許可
        async.allowSceneActivation = true;

        if (GlobalParam.IsStoryMode())
            Fade.GetInst().FadeIn(10, 10);

        yield return async;
    }
}
