/*
 * Shows a message and, on a confirm or cancel pad press or a left or right mouse click, plays the
 * select sound and raises onDecide. Awake sets placeholder text, which SetMessage replaces.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryMessageWindow : MonoBehaviour
{
    /// <summary>
    /// "決定/中止"ボタン押下時に呼ばれるイベント
    /// </summary>
    public delegate void OnDecide();
    public event OnDecide onDecide;

    private Text m_Text;

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        // Looks up the child named Text once, so SetMessage can write to it later.
        m_Text = this.transform.Find("Text").gameObject.GetComponent<Text>();

        m_Text.text = "テキスト未設定";
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Raises onDecide with no null check, so a handler must already be subscribed while the
        // window is active. Returning after the pad press stops a click in the same frame from
        // raising it twice.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) || (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            onDecide(); 
            return;
        }

        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            onDecide();
            return;
        }
    }



    public void SetActive(bool IsActive)
    {
        this.gameObject.SetActive(IsActive);
    }

    public void SetMessage(string Message)
    {
        m_Text.text = Message;
    }
}
