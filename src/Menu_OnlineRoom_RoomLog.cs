/*
 * Holds one entry of the room log, offering write-only setters for the username and message text
 * and their colours.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_OnlineRoom_RoomLog : MonoBehaviour
{
    public delegate void OnRoomLogAdd();
    public event OnRoomLogAdd onRoomLogAdd;

    private Text m_Username;
    private Text m_Text;

    public string username
    {
        set
        {
            m_Username.text = value;
        }
    }

    public Color usernameColor
    {
        set
        {
            m_Username.color = value;
        }
    }

    public string text
    {
        set
        {
            m_Text.text = value;
        }
    }

    public Color textColor
    {
        set
        {
            m_Text.color = value;
        }
    }

    /// <summary>
    /// The setters write straight to these Text references, so they throw NullReferenceException if
    /// used before Awake has found the Username and Log children.
    /// </summary>
    private void Awake()
    {
        m_Username = transform.Find("Username").GetComponent<Text>();
        m_Text = transform.Find("Log").GetComponent<Text>();
    }
}
