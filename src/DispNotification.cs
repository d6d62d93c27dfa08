/*
 * Shows a notification for a set number of frames. Show sets the text and the count, and Update
 * counts it down once per frame and hides the panel when it reaches zero. IsFinished lets callers
 * poll for the end.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 通知
/// </summary>
public class DispNotification : MonoBehaviour
{
    public static DispNotification inst;

    private StateEnum State;

    // -------
    private Text text_Message;
    private int duration;

    // -------

    private enum StateEnum
    {
        Sleep,
        Exec,
    }

    void Awake()
    {
        inst = this;
        text_Message = gameObject.transform.Find("Text_Notification").GetComponent<Text>();
        text_Message.alignment = TextAnchor.MiddleCenter;
        Hide();
    }

    /// <summary>
    /// frm is counted in Update calls. With the default 180 the panel hides on the 180th frame, and
    /// with 0 it hides on the next frame.
    /// </summary>
    public void Show(string text, int frm = 180)
    {
        gameObject.SetActive(true);
        text_Message.text = text;
        duration = frm;
        State = StateEnum.Exec;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        State = StateEnum.Sleep;
    }

    public bool IsFinished()
    {
        if (State == StateEnum.Sleep)
        {
            return true;
        }

        return false;
    }

    private void Update()
    {
        // A negative count fails this test, so such a notification stays up until Hide is called.
        if (State == StateEnum.Exec && duration >= 0)
        {
            duration--;
            if (duration <= 0)
            {
                duration = 0;
                Hide();
            }
        }
    }
}
