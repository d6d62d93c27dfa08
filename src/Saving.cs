/*
 * Holds four Saving strings with growing dots and a white, size-40 GUI style, and advances a
 * counter through the four steps every half second of frame time.
 */
using UnityEngine;

public class Saving : MonoBehaviour {
    private GUIStyle m_guiStyle;
    private GUIStyleState m_styleState;
    private int ProgressMessage_Counter;
    private float ProgressMessage_Timer;
    private string[] ProgressMessage = new string[4];
    // Use this for initialization

    void Awake () {

        //プログレスメッセージの表示初期化
        m_guiStyle = new GUIStyle();
        m_guiStyle.fontSize = 40;
        m_styleState = new GUIStyleState();
        m_styleState.textColor = Color.white;
        m_guiStyle.normal = m_styleState;

        ProgressMessage[0] = "Saving.   ";
        ProgressMessage[1] = "Saving..  ";
        ProgressMessage[2] = "Saving... ";
        ProgressMessage[3] = "Saving....";
    }
	
	// Update is called once per frame
	void Update () {

        //プログレスメッセージの更新
        ProgressMessage_Timer += Time.deltaTime;

        // The counter runs from 0 to 3 and wraps; the timer restarts at zero, dropping any excess
        // over 0.5 s.
        if (ProgressMessage_Timer > 0.5f)
        {
            ProgressMessage_Timer = 0.0f;
            ProgressMessage_Counter++;
            if (ProgressMessage_Counter >= 4)
            {
                ProgressMessage_Counter = 0;
            }
        }
        
	}
}
