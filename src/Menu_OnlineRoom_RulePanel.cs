/*
 * Loads a rule window prefab under the overlay canvas during Awake, then passes input, rule lists
 * and the update flag through to it. ShowWindow turns off DispContentAuthor, saves the guide text,
 * fades the window in with settings picked by the room's battle rule, and raises onWindowFocus.
 * HideWindow fades out, restores the guide text and turns DispContentAuthor back on.
 * onWindowLostFocus fires only when the window's fade-out ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Menu_OnlineRoom_RulePanel : Menu_OnlineRoom_Selectable
{
    /// <summary>
    /// Set in Awake, so it holds the most recently awakened panel.
    /// </summary>
    public static Menu_OnlineRoom_RulePanel inst;
    public delegate void OnWindowFocus();

    public event OnWindowFocus onWindowFocus;

    public delegate void OnWindowLostFocus();

    public event OnWindowLostFocus onWindowLostFocus;

    // Window
    Menu_OnlineRoom_RuleWindow m_RuleWindow;

    // Guide
    Guide GuideScript;
    /// <summary>
    /// Guide text saved in ShowWindow and written back in HideWindow; it stays null when no Guide
    /// object was found.
    /// </summary>
    string infoh_tmp;

    protected override void Awake()
    {
        inst = this;

        base.Awake();

        Transform trParent = GameObject.Find("CanvasOverlay").transform;

        m_RuleWindow = (Instantiate(Resources.Load("Interface/OnlineRoom/Prefabs/RuleWindow"), trParent, false) as GameObject).GetComponent<Menu_OnlineRoom_RuleWindow>();
        m_RuleWindow.onReturn += () =>
        {

            this.HideWindow();
        };
        // The window is deactivated only after its fade-out finishes, so the fade stays visible
        // before focus-loss listeners run.
        m_RuleWindow.onFadeOutEnd += () =>
        {
            m_RuleWindow.SetActive(false);
            if(this.onWindowLostFocus != null)
            {
                this.onWindowLostFocus();
            }
        };

        m_RuleWindow.SetActive(false);

        // Text
        GetComponentInChildren<Text>().text = Menu_OnlineRoom_TextResources.Get(OnlineRoomText.RuleSetting);

        // Rule save
        m_RuleWindow.Set_DefaultRule();

        // Guide
        GameObject guide = GameObject.Find( "Guide" );

        if( guide != null )
        {
            GuideScript = guide.GetComponent<Guide>();
        }
    }

    public override void UpdateInput()
    {
        base.UpdateInput();

        m_RuleWindow.UpdateInput();
    }

    public void ShowWindow()
    {
        DispContentAuthor.inst.Activate(false);

        if(GuideScript != null)
        {
            infoh_tmp = GuideScript.GetText();
        }

        m_RuleWindow.SetActive(true);
        m_RuleWindow.FadeIn(0.1f);

        // When the room's battle-rule setting equals 2, the global rule is cast to BattleRule_BR
        // and passed to that overload.
        if(Menu_OnlineRoom.RoomSettings[(int)Menu_Select_LobbySettings.BATTLERULE ] == 2)
        {
            m_RuleWindow.SetupSettingItem( (GlobalParam.BattleRule_BR)GlobalParam.m_BattleRule );
        }
        else
        {
            m_RuleWindow.SetupSettingItem( GlobalParam.m_BattleRule );
        }

        if (onWindowFocus != null)
        {
            onWindowFocus();
        }
    }

    public void HideWindow()
    {
        m_RuleWindow.FadeOut(0.1f);

        // infoh_tmp is only assigned when GuideScript exists, so GuideScript is non-null inside
        // this branch.
        if(infoh_tmp != null)
        {
            GuideScript.SetText(infoh_tmp);
        }

        // Uses the Guide looked up in Awake, which may be absent.
        if(GuideScript != null)
        {
            GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_035_07);
        }
        DispContentAuthor.inst.Activate(true);
    }

    public int[] Get_RuleList()
    {
        return m_RuleWindow.Get_RuleList();
    }

    public void Set_RuleList(int[] plist)
    {
        m_RuleWindow.Set_RuleList(plist);
    }

    public bool Is_Update()
    {
        return m_RuleWindow.flg_UpdateElement;
    }
}
