/*
 * A write-only text property finds the child Text on first assignment and caches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_OnlineRoom_RuleText : MonoBehaviour {

    Text m_Text;

    public string text
    {
        set
        {
            if (m_Text == null)
            {
                m_Text = GetComponentInChildren<Text>();
            }

            m_Text.text = value;
        }
    }
}
