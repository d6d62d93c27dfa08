/*
 * Shows animated connecting text on its UI Text component while started, cycling four strings with
 * growing dots every half second. Fade.Mask calls PM_Start and Fade.FadeIn calls PM_End. Update
 * hides the text whenever the flag is off. The single instance persists across scenes and is
 * reached through GetInst.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressMessage : MonoBehaviour {

    private GUIStyle m_guiStyle;
    private GUIStyleState m_styleState;
    private bool flg_ConnectMessage = false;
    private int ConnectMessage_Counter = 0;
    private float ConnectMessage_Timer = 0f;
    private string[] ConnectMessage = new string[4];
    Text textObj;

    private static ProgressMessage Inst = null;

    public static ProgressMessage GetInst()
    {
        return Inst;
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Inst = this;
        Inst.Set_Gui();
        textObj = gameObject.GetComponent<Text>();
    }

    public void PM_Init()
    {
        flg_ConnectMessage = false;
        ConnectMessage_Counter = 0;
        ConnectMessage_Timer = 0f;
    }

    public void PM_Start()
    {
        PM_Init();
        flg_ConnectMessage = true;
    }

    public void PM_End()
    {
        PM_Init();
    }

    public void Set_Gui()
    {
        //日本語
        if ((int)SaveData.inst.optionSettings.language == 0)
        {
            // Language 0 selects Japanese and any other value English; Awake calls this once, so a
            // later language change needs another Set_Gui call.
            ConnectMessage[0] = "接続中.   ";
            ConnectMessage[1] = "接続中..  ";
            ConnectMessage[2] = "接続中... ";
            ConnectMessage[3] = "接続中....";
        }
        else
        {
            ConnectMessage[0] = "Connect.   ";
            ConnectMessage[1] = "Connect..  ";
            ConnectMessage[2] = "Connect... ";
            ConnectMessage[3] = "Connect....";
        }
        PM_Init();
    }
    
    public void ConnectMessage_Update()
    {
        ConnectMessage_Timer += Time.deltaTime;

        // The timer resets to zero instead of subtracting, so any time past 0.5 s is dropped and
        // each step lasts at least half a second.
        if (ConnectMessage_Timer > 0.5f)
        {
            ConnectMessage_Timer = 0.0f;
            ConnectMessage_Counter++;
            if (ConnectMessage_Counter >= 4)
            {
                ConnectMessage_Counter = 0;
            }
        }
        textObj.text = ConnectMessage[ConnectMessage_Counter];
    }

    void Update()
    {
        if (!flg_ConnectMessage)
        {
            textObj.enabled = false;
            return;
        }
        textObj.enabled = true;

        ConnectMessage_Update();
    }
}
