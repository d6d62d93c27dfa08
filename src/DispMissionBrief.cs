/*
 * Shows a mission-brief text panel until Hide is called. State follows whether the panel is
 * active, so IsFinished is true exactly while it is hidden. UpdateText rebuilds the shown text
 * from the string stored by SetOrgText, not from the one passed to Show, so callers set both.
 */
using UnityEngine;
using UnityEngine.UI;

public class DispMissionBrief : MonoBehaviour
{
    public static DispMissionBrief inst;

    private StateEnum State;

    // -------
    private Text text_Message;
    private string orgText;
    // -------

    private enum StateEnum
    {
        Sleep,
        Exec,
    }

    void Awake()
    {
        inst = this;
        text_Message = gameObject.transform.Find("Text_MissionBrief").GetComponent<Text>();
        Hide();
    }

    public void Show(string text)
    {
        gameObject.SetActive(true);
        text_Message.text = text;
        State = StateEnum.Exec;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        State = StateEnum.Sleep;
    }

    public void SetOrgText(string text)
    {
        orgText = text;
    }

    public void UpdateText()
    {
        if (State != StateEnum.Exec)
        {
            return;
        }

        // Button keywords in the stored text are re-substituted on every call, so the shown text
        // follows the current pad assignment.
        text_Message.text = ChangeCommand.ReplaceKeyWordsOfButtons(orgText);
    }

    public bool IsFinished()
    {
        if (State == StateEnum.Sleep)
        {
            return true;
        }

        return false;
    }
}
