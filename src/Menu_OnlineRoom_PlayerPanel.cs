/*
 * Shows one player's entry in the online room: a plate sprite chosen by the player slot, a name
 * label exposed through text, and a Steam ID field. Selection handling comes from
 * Menu_OnlineRoom_Selectable, whose Awake and UpdateInput it calls through.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Menu_OnlineRoom_PlayerPanel : Menu_OnlineRoom_Selectable
{
    public delegate void OnWindowFocus();
    public event OnWindowFocus onWindowFocus;

    public delegate void OnWindowLostFocus();
    public event OnWindowLostFocus onWindowLostFocus;

    private Menu_OnlineRoom.ePlayer m_Player;

    public Menu_OnlineRoom.ePlayer player
    {
        get
        {
            return m_Player;
        }
        set
        {
            m_Player = value;
            // Empty clears and hides the plate; any other value indexes m_PlayerPlateSprites by
            // its integer value, so the array needs an entry for each such player.
            if (value == Menu_OnlineRoom.ePlayer.Empty)
            {
                m_PlayerPlate.sprite = null;
                m_PlayerPlate.enabled = false;
            }
            else
            {
                m_PlayerPlate.sprite = m_PlayerPlateSprites[(int)value];
                m_PlayerPlate.enabled = true;
            }
        }
    }

    private Image m_PlayerPlate;
    [SerializeField]
    private Sprite[] m_PlayerPlateSprites;
    public Text m_Text;
  
    public string text
    {
        get
        {
            return m_Text.text;
        }
        set
        {
            m_Text.text = value;
        }
    }

    public CSteamID SteamId;

    protected override void Awake()
    {
        // Keeps the parent's initialisation; both lookups below throw if the Plate or Text child
        // or its component is missing.
        base.Awake();
        m_PlayerPlate = transform.Find("Plate").GetComponent<Image>();
        // GetComponentInChildren checks the Text object itself before its children.
        m_Text = transform.Find("Text").GetComponentInChildren<Text>();
    }

    public override void UpdateInput()
    {
        base.UpdateInput();
    }

    public void ShowUserInfo()
    {
    }

    public void HideUserInfo()
    {
    }
}
