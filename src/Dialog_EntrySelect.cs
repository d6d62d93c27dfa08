/*
 * Runs a three-button entry selection dialog drawn with NGUI as a fixed sequence: fade in, wait
 * for input, pause briefly, fade out, then mark itself inactive. Key, pad and mouse input all move
 * the shared m_Cursor and repaint the buttons through ChangeState. A caller polls IsActive until
 * it becomes false, then reads GetCursor for the chosen index and IsNext, which is false after a
 * cancel.
 */
using UnityEngine;
using System.Linq;

public class Dialog_EntrySelect : MonoBehaviour
{
    private const int MAX_BUTTON = 3;

    private Ngui_Lib Ngui;
    private GameObject m_ObjectBasePlane;
    private GameObject m_ObjectBaseText;
    private GameObject[] m_ObjectButton;
    private GameObject[] m_ObjectLabel;
    /// <summary>
    /// Child object names under BasePlane, one per button in cursor order. The button labels come
    /// from FP_DialogEntry columns 1 to 3, while column 0 holds the heading.
    /// </summary>
    private string[] ButtonName = { "org_16", "org_12", "org_8" };
    private float m_Alpha;
    private int m_Cursor;
    /// <summary>
    /// Index of the button under the pointer, or -1 for none; it makes the hover sound play only
    /// when the pointer moves to a different button.
    /// </summary>
    private int m_Mouse = -1;
    private bool m_IsActive;
    private bool m_IsNext;
    private int Seq;
    private float delay;

    void Awake()
    {
        int langageID = (int)SaveData.GetLanguage();

        Ngui = Menu_ResourceManager.Get_Ngui();

        m_ObjectBasePlane = transform.Find("BasePlane").gameObject;
        m_ObjectBaseText = transform.Find("BasePlane/Text").gameObject;
        m_ObjectButton = new GameObject[MAX_BUTTON];
        m_ObjectLabel = new GameObject[MAX_BUTTON];

        Ngui_Lib.setText(m_ObjectBaseText, FP_StringData.FP_DialogEntry[langageID, 0]);

        for (int i = 0; i < MAX_BUTTON; i++)
        {
            m_ObjectButton[i] = transform.Find("BasePlane/" + ButtonName[i]).gameObject;
            m_ObjectLabel[i] = transform.Find("BasePlane/" + ButtonName[i] + "/Label").gameObject;
            Ngui_Lib.AddBoxCollider(m_ObjectButton[i], 0.0f);
            Ngui_Lib.setText(m_ObjectLabel[i], FP_StringData.FP_DialogEntry[langageID, (1 + i)]);

            // Start's ChangeState replaces this texture with the selected or normal one before the
            // first frame.
            Ngui.changeTexture(m_ObjectButton[i], "button_01_none_lightoff");
        }

        m_IsActive = true;
        // Stays true unless the user cancels by key or right click, which are the only paths that
        // set it false.
        m_IsNext = true;
    }

    void Start()
    {
        // Runs one fade-in step up front, so the plane starts at the first alpha increment.
        Update_AlphaAnim(true);
        m_Cursor = 0;
        ChangeState();
    }

    void Update()
    {
        switch (Seq)
        {
        // フェードイン
        case 0:
            if (Update_AlphaAnim(true))
            {
                Seq++;
            }
            break;
        // 入力待ち
        case 1:
            if (UserInput())
            {
                delay = 0.0f;
                Seq++;
            }
            break;
        // 入力後少し待つ
        case 2:
            delay += Time.deltaTime;
            // Holds for just over 0.25 seconds so the pressed-button texture stays visible before
            // the fade begins.
            if (0.25f < delay)
            {
                Seq++;
            }
            break;
        // フェードアウト
        case 3:
            if (Update_AlphaAnim(false))
            {
                Seq++;
            }
            break;
        // 終了
        case 4:
            // IsActive becomes false here, one frame after the fade-out ends; step 5 then idles
            // for good.
            m_IsActive = false;
            Seq++;
            break;
        // なにもしない
        case 5:
            break;
        }
    }

    /// <summary>
    /// Only the button at m_Cursor gets the highlighted texture, and every other button gets the
    /// normal one.
    /// </summary>
    private void ChangeState()
    {
        for (int i = 0; i < MAX_BUTTON; i++)
        {
            if (m_Cursor == i)
            {
                Ngui.changeTexture(m_ObjectButton[i], "dialog_button_02");
            }
            else
            {
                Ngui.changeTexture(m_ObjectButton[i], "dialog_button_01");
            }
        }
    }

    private bool Update_AlphaAnim(bool IsFadeIn)
    {
        bool is_Complete = false;

        if (IsFadeIn == true)
        {
            // Fade-in adds 10 per second, so going from 0 to 1 takes about 0.1 seconds. Fade-out
            // multiplies by 0.8 each frame: 1.0 falls below 0.02 after 18 frames (0.8^18 ≈ 0.018),
            // and then snaps to 0.
            m_Alpha += Time.deltaTime * 10.0f;
            if (1.0f < m_Alpha)
            {
                is_Complete = true;
                m_Alpha = 1.0f;
            }
        }
        else
        {
            m_Alpha *= 0.8f;
            if (m_Alpha < 0.02f)
            {
                is_Complete = true;
                m_Alpha = 0.0f;
            }
        }

        Ngui_Lib.change_color_alpha(m_ObjectBasePlane, m_Alpha);

        return is_Complete;
    }

    private bool UserInput()
    {
        // Keys are checked first, so a key confirm or cancel in the same frame wins over the
        // mouse.
        if (InputKey())
        {
            return true;
        }
        if (InputMouse())
        {
            return true;
        }
        return false;
    }

    private bool InputKey()
    {
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            // Up wraps from 0 to 2, and down wraps from 2 back to 0.
            m_Cursor--;
            if (m_Cursor < 0)
            {
                m_Cursor = 2;
            }
            ChangeState();
            return false;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            m_Cursor++;
            if (MAX_BUTTON <= m_Cursor)
            {
                m_Cursor = 0;
            }
            ChangeState();
            return false;
        }
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
            // Shows the pressed texture on the current button before reporting the dialog as
            // proceeding.
            InputConfirm();
            m_IsNext = true;
            return true;
        }
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
            m_IsNext = false;
            return true;
        }
        return false;
    }

    private bool InputMouse()
    {
        // Right click cancels from anywhere, even when no button is under the pointer.
        if (Input.GetMouseButtonDown(1))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
            m_IsNext = false;
            return true;
        }
        // Clearing the hover index means that coming back onto the same button plays the cursor
        // sound again.
        if (Menu_MouseInput.Check_HitObject() == false)
        {
            m_Mouse = -1;
            return false;
        }
        for (int i = 0; i < MAX_BUTTON; i++)
        {
            if (m_ObjectButton[i] == Menu_MouseInput.GetHiTObject())
            {
                if(m_Mouse != i)
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                    m_Mouse = i;
                    m_Cursor = m_Mouse;
                    ChangeState();
                }

                // A left click confirms the hovered button, which is already the cursor because of
                // the hover check above.
                if (Input.GetMouseButtonDown(0))
                {
                    m_Cursor = i;
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
                    InputConfirm();
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Paints the pressed texture on the chosen button; Update's delay step keeps it on screen for
    /// a moment.
    /// </summary>
    private bool InputConfirm()
    {
        Ngui.changeTexture(m_ObjectButton[m_Cursor], "dialog_button_04");
        return true;
    }

    public int GetCursor()
    {
        return m_Cursor;
    }

    public bool IsActive()
    {
        return m_IsActive;
    }

    /// <summary>
    /// Only meaningful once IsActive has become false.
    /// </summary>
    public bool IsNext()
    {
        return m_IsNext;
    }
}
