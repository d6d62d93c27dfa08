/*
 * Keeps one wrestler slot of the online room's matching view in step with who holds it. Setting
 * player picks the sprites and switches the slot between Disabled and Normal. Setting state shows
 * or hides the cursor. wrestlerNo shows the question icon while it is -1. Awake must run first,
 * because every setter writes to images it looks up; LoadCostume fills the wrestler renderer from
 * online wrestler data, and Display keeps the optional label tied to the renderer's visibility.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_OnlineRoom_MatchingWrestler : MonoBehaviour
{
    public enum State
    {
        Normal,
        Highlighted,
        Selected,
        Disabled
    }

    private State m_State;

    /// <summary>
    /// Only Highlighted and Selected show the cursor. The plate colour is recomputed on every set,
    /// so an empty slot's plate is transparent whatever state is chosen.
    /// </summary>
    public State state
    {
        get { return m_State; }
        set
        {
            m_State = value;
            switch (m_State)
            {
                case State.Normal:
                    m_Cursor.enabled = false;
                    break;

                case State.Highlighted:
                    m_Cursor.enabled = true;
                    break;

                case State.Selected:
                    m_Cursor.enabled = true;
                    break;

                case State.Disabled:
                    m_Cursor.enabled = false;
                    break;
            }
            m_PlayerPlate.color = (player == Menu_OnlineRoom.ePlayer.Empty) ? Color.clear : Color.white;
        }
    }
    private Menu_OnlineRoom.ePlayer m_Player;
    public Menu_OnlineRoom.ePlayer player
    {
        get { return m_Player; }
        set
        {
            // Stored before state is assigned because the state setter reads player to colour the
            // plate; in the other order the plate would take the previous player's colour.
            m_Player = value;
            if (value == Menu_OnlineRoom.ePlayer.Empty)
            {
                state = State.Disabled;
                m_PlayerPlate.sprite = null;
                m_Background.enabled = false;
                m_Question.enabled = false;

                m_WrestlerRenderer.Display(false);
            }
            else
            {
                state = State.Normal;
                // The enum's integer value indexes both sprite arrays, so each array needs an
                // entry at every non-Empty player's index or this throws IndexOutOfRangeException.
                m_PlayerPlate.sprite = m_PlayerPlateSprites[(int)value];
                m_Background.sprite = m_BackgroundSprites[(int)value];
                m_Background.enabled = true;
                // Uses the current wrestlerNo, so a player entering a slot with no wrestler yet
                // (-1) sees the question icon.
                m_Question.enabled = (wrestlerNo == -1);

                m_WrestlerRenderer.Display(true);
            }
        }
    }

    private Text m_Text;
    private Image m_Cursor;
    private Image m_PlayerPlate;

    [SerializeField] private Sprite[] m_PlayerPlateSprites;

    public bool second { get; set; }

    private Image m_Background;
    [SerializeField]
    private Sprite[] m_BackgroundSprites;

    private Image m_Question;

    private Menu_OnlineRoom_WrestlerRenderer m_WrestlerRenderer;

    private int m_WrestlerNo = -1;

    public int wrestlerNo
    {
        get
        {
            return m_WrestlerNo;
        }
        set
        {
            m_WrestlerNo = value;

            // For an empty slot the icon stays hidden as the player setter left it; the number is
            // still stored and takes effect once a player arrives.
            if (player != Menu_OnlineRoom.ePlayer.Empty)
            {
                m_Question.enabled = (m_WrestlerNo == -1);
            }
        }
    }

    public WrestlerAppearanceData appearanceData
    {
        get { return m_WrestlerRenderer.appearanceData; }
    }

    public int costumeSlot { get { return m_WrestlerRenderer.costumeSlot; } }

    public bool isDisplay { get { return m_WrestlerRenderer.isDisplay; } }

    public void Set_Direction(PlDirEnum dir)
    {
        m_WrestlerRenderer.SetDir(dir);
    }
    private void Awake()
    {
        // The label is optional and exists only when the parent has Background/Text; the other
        // lookups throw NullReferenceException if the child or component is absent.
        var t = transform.parent.Find("Background/Text");
        if (t != null)
        {
            m_Text = t.GetComponent<Text>();
            m_Text.text = Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Second);
            m_Text.enabled = false;
        }

        m_Cursor = transform.Find("Cursor").GetComponent<Image>();

        m_PlayerPlate = transform.Find("Plate").GetComponent<Image>();

        m_WrestlerRenderer = transform.Find("Wrestler").GetComponent<Menu_OnlineRoom_WrestlerRenderer>();

        m_Background = transform.parent.Find("Background").GetComponent<Image>();
        m_Question = transform.parent.Find("Background/Question").GetComponent<Image>();

        wrestlerNo = -1;
    }

    public void SetWrestlerIndex(int index)
    {
        m_WrestlerRenderer.playerIndex = index;
    }

    public void LoadCostume(int wrestlerNo, int costumeSlot, int slot)
    {
        // Stored before the readiness checks, so the question icon updates even when the costume
        // can't load yet; the renderer then keeps whatever it showed before.
        this.wrestlerNo = wrestlerNo;

        if (!Online_WrestlerData.Check_OL_GetWrestlerData_Ready(slot))
        {
            return;
        }

        EditWrestlerData wrestlerData = Online_WrestlerData.OL_GetWrestlerData(slot);
        if (wrestlerData == null)
        {
            return;
        }

        m_WrestlerRenderer.Load(wrestlerData.appearanceData, costumeSlot);
        m_WrestlerRenderer.ReqMenuStandAnm();
    }

    /// <summary>
    /// Looks up wrestler data by the local player's lobby number from Network, then faces the model
    /// left before the stand animation.
    /// </summary>
    public void LoadCostume(WrestlerAppearanceData ad, int costumeSlot)
    {
        int number = MonoSingleton<Network>.instance.Get_Lobby_MyNumber();

        EditWrestlerData wrestlerData = Online_WrestlerData.OL_GetWrestlerData(number);
        if (wrestlerData == null)
        {
            return;
        }

        m_WrestlerRenderer.Load(wrestlerData.appearanceData, costumeSlot);
        m_WrestlerRenderer.SetDir(PlDirEnum.Left);
        m_WrestlerRenderer.ReqMenuStandAnm();
    }

    public void SetWrestlerPosition(float x, float y, float z)
    {
        m_WrestlerRenderer.SetPosition(x, y, z);
    }

    public void Display(bool isDisplay)
    {
        m_WrestlerRenderer.Display(isDisplay);
        RefreshSecondText();
    }

    /// <summary>
    /// With second set, the label shows only while the slot has a player and the renderer is
    /// displayed; in every other case it is hidden.
    /// </summary>
    public void RefreshSecondText()
    {
        if (second)
        {
            if (player == Menu_OnlineRoom.ePlayer.Empty)
            {
                m_Text.enabled = false;
            }
            else
            {
                m_Text.enabled = isDisplay;
            }
        }
        else
        {
            if (m_Text != null)
            {
                m_Text.enabled = false;
            }
        }
    }

    private void UpdateInput()
	{
    }
}
