/*
 * Runs a three-button difficulty dialog as a per-frame sequence: fade in, wait for input, pause
 * briefly, fade out, then mark itself inactive. Awake finds the child buttons and labels by name
 * and fills their texts, and Start and Update then drive the fade through the shared m_Alpha. Pad
 * input and mouse input both move the shared m_Cursor and redraw the buttons through ChangeState.
 * A caller polls IsActive until it turns false, then reads IsNext to learn whether a choice was
 * confirmed and GetCursor to learn which one.
 */
using UnityEngine;

public class DialogDifficultySelect : MonoBehaviour
{
    /// <summary>
    /// Number of difficulty buttons. It sizes both object arrays and bounds every cursor wrap, so
    /// it must match the length of ButtonName.
    /// </summary>
    private const int MAX_BUTTON = 3;

    /// <summary>
    /// NGUI定義ライブラリ
    /// </summary>
    private Ngui_Lib Ngui;

    /// <summary>
    /// BasePlaneオブジェクト
    /// </summary>
    private GameObject m_ObjectBasePlane;

    /// <summary>
    /// BaseTextオブジェクト
    /// </summary>
    private GameObject m_ObjectBaseText;

    #region オブジェクト
    /// <summary>
    /// 各ボタン
    /// </summary>
    private GameObject[] m_ObjectButton;

    /// <summary>
    /// ラベル
    /// </summary>
    private GameObject[] m_ObjectLabel;
    #endregion

    /// <summary>
    /// 不透明度設定
    /// </summary>
    float m_Alpha;

    /// <summary>
    /// どのボタンが選択されているか
    /// </summary>
    private int m_Cursor;

    /// <summary>
    /// ボタンがアクティブか
    /// </summary>
    private bool m_IsActive;

    /// <summary>
    /// 次へ行くか
    /// </summary>
    private bool m_IsNext;

    /// <summary>
    /// Order matters: index i finds the child object by this name and also takes its label from
    /// StoryText.DialogDiffEasy + i, so entries must stay in the same order as the text enum.
    /// </summary>
    string[] ButtonName = {
        "Easy",
        "Normal",
        "Hard"
    };

    /// <summary>
    /// Index of the button last hovered by the mouse, or -1 when the pointer hits nothing. The
    /// cursor sound plays only when this value changes, so it plays once per button entered.
    /// </summary>
    int m_Mouse = -1;

    /// <summary>
    /// Step of the sequence in Update: 0 fade in, 1 input, 2 delay, 3 fade out, 4 deactivate. At 5
    /// no case matches, so the dialog then sits idle.
    /// </summary>
    int Seq = 0;
    /// <summary>
    /// Seconds spent in step 2. It is reset to 0 when input ends the input step.
    /// </summary>
    float delay;

    private void Awake()
    {
        Ngui = Menu_ResourceManager.Get_Ngui();
        m_ObjectBasePlane = transform.Find("BasePlane").gameObject;
        m_ObjectBaseText = transform.Find("BasePlane/Text").gameObject;
        m_ObjectButton = new GameObject[MAX_BUTTON];
        m_ObjectLabel = new GameObject[MAX_BUTTON];

        Ngui_Lib.setText(m_ObjectBaseText, StoryTextResource.GetText(StoryText.DialogDiffText));

        for (int i = 0; i < MAX_BUTTON; i++)
        {
            m_ObjectButton[i] = transform.Find("BasePlane/" + ButtonName[i]).gameObject;
            m_ObjectLabel[i] = transform.Find("BasePlane/" + ButtonName[i] + "/Label").gameObject;

            // The collider lets Menu_MouseInput report this button as the hit object, which
            // InputMouse compares against.
            Ngui_Lib.AddBoxCollider(m_ObjectButton[i]);

            Ngui_Lib.setText(m_ObjectLabel[i], StoryTextResource.GetText(StoryText.DialogDiffEasy + i));
            // This texture is replaced at once by ChangeState in Start.
            Ngui.changeTexture(m_ObjectButton[i], "button_01_none_lightoff");
        }

        m_IsActive = true;
        // m_IsNext starts true. Only the two cancel paths set it to false.
        m_IsNext = true;
    }

    // Use this for initialization
    void Start()
    {
        // フェードイン開始
        Update_AlphaAnim(true);

        // The cursor starts on the first button, Easy.
        m_Cursor = 0;

        ChangeState();
    }

    // Update is called once per frame
    void Update()
    {
        switch (Seq)
        {
            case 0:// フェードイン
                // Start already ran one fade-in step, so this continues from that alpha.
                if (Update_AlphaAnim(true) == true)
                {
                    Seq++;
                }
                break;

            case 1:// 入力
                if (UserInput() == true)
                {
                    // The delay restarts at zero for every input that ends the input step, whether
                    // it was a confirm or a cancel.
                    delay = 0;
                    Seq++;
                }
                break;

            case 2:// ディレイ
                delay += Time.deltaTime;
                // At 60 frames per second this is about 16 frames, which keeps the
                // confirmed-button texture visible before the fade out starts.
                if (delay > 0.25f)
                {
                    Seq++;
                }
                break;

            case 3:// フェードアウト
                if (Update_AlphaAnim(false) == true)
                {
                    Seq++;
                }
                break;

            case 4:
                // Setting this false is the signal a caller waits for through IsActive.
                m_IsActive = false;
                Seq++;
                break;
        }
    }

    private void ChangeState()
    {
        // Exactly one button, the one at m_Cursor, gets the highlighted texture and the rest get
        // the plain one.
        for (int i = 0; i < MAX_BUTTON; i++)
        {
            if (m_Cursor == i)
            {
                Ngui.changeTexture(m_ObjectButton[i], "dialog_button_02");
            }
            else
                Ngui.changeTexture(m_ObjectButton[i], "dialog_button_01");
            
        }
    }

    /// <summary>
    /// Alphaアニメーションの更新
    /// </summary>
    /// <param name="IsFadeIn"></param>
    /// <returns></returns>
    private bool Update_AlphaAnim(bool IsFadeIn)
    {
        bool m_Result = false;

        // The fade in is linear at ten per second. From 0 it passes 1 after about 0.1 s (6 frames
        // at 60 fps) and is clamped to 1.
        if (IsFadeIn == true)
        {
            // フェードイン
            m_Alpha += Time.deltaTime * 10.0f;

            if (m_Alpha > 1.0f)
            {
                m_Result = true;
                m_Alpha = 1.0f;
            }
        }
        else
        {
            // フェードアウト
            m_Alpha = m_Alpha * 0.8f;

            // The fade out shrinks alpha by a fifth per frame, whatever the frame time. From 1 it
            // drops below 0.02 on the 18th frame (0.8^18 ≈ 0.018), then snaps to 0.
            if (m_Alpha < 0.02f)
            {
                m_Result = true;
                m_Alpha = 0.0f;
            }
        }

        // The alpha is applied to the whole BasePlane, including the clamped final value.
        Ngui_Lib.change_color_alpha(m_ObjectBasePlane, m_Alpha);

        return m_Result;
    }

    /// <summary>
    /// 入力
    /// </summary>
    /// <returns></returns>
    private bool UserInput()
    {
        // Keys are checked first. If they end input, the mouse is not read that frame.
        if (InputKey() == true)// キー入力
        {
            return true;
        }

        if (InputMouse() == true)// マウス入力
        {
            return true;
        }

        // 入力無し
        return false;
    }

    /// <summary>
    /// 入力：キー
    /// </summary>
    /// <returns></returns>
    private bool InputKey()
    {
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) == true)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);

            // Up wraps around: from 0 the cursor goes to -1 and is set to 2 (Hard).
            m_Cursor--;

            if (m_Cursor < 0)
            {
                m_Cursor = (MAX_BUTTON - 1);
            }

            ChangeState();
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) == true)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);

            // Down wraps around: from 2 the cursor goes to 3 and is reset to 0 (Easy).
            m_Cursor++;

            if (m_Cursor >= MAX_BUTTON)
            {
                m_Cursor = 0;
            }

            ChangeState();
        }
        // 決定
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) == true)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1);

            // 確認処理
            InputConfirm();

            // A confirm always reports a choice, so IsNext returns true and GetCursor gives the
            // chosen button.
            m_IsNext = true;
            return true;
        }
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) == true)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            // Cancel also returns true, so the dialog still fades out. Callers tell the two
            // outcomes apart only through IsNext.
            m_IsNext = false;
            
            return true;
        }

        return false;
    }

    /// <summary>
    /// 入力：マウス
    /// </summary>
    /// <returns></returns>
    private bool InputMouse()
    {
        // A right click cancels wherever the pointer is, before any hit test.
        if (Input.GetMouseButtonDown(1))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            // 終了へ
            m_IsNext = false;
            
            return true;
        }

        // 何もヒットしていないなら
        if (Menu_MouseInput.Check_HitObject() == false)
        {
            // 初期化
            m_Mouse = -1;
            return false;
        }

        // 対象ボタンの配列数だけ
        for (int i = 0; i < MAX_BUTTON; i++)
        {

            // Only a hit on one of the three button objects counts. A hit on any other object does
            // nothing.
            if (m_ObjectButton[i] == Menu_MouseInput.GetHiTObject())
            {
                // Hovering moves the keyboard cursor too, so pad and mouse share one selection.
                if (m_Mouse != i)
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                    m_Mouse = i;
                    m_Cursor = m_Mouse;
                    ChangeState();
                }

                // A left click confirms the button under the pointer. m_Cursor is set to it here,
                // so GetCursor() returns the clicked button.
                if (Input.GetMouseButtonDown(0))
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                    m_Cursor = i;
                    ChangeState();
                    // m_IsNext is left unchanged here. It still holds true, because any cancel
                    // would already have ended the input step.
                    InputConfirm();

                    return true;
                }
            }
        }

        return false;
    }

    #region 確認時の処理
    /// <summary>
    /// 確認時の処理
    /// </summary>
    /// <returns></returns>
    private bool InputConfirm()
    {
        // This texture overrides the highlight on the chosen button. No ChangeState follows, so it
        // stays through the fade out.
        Ngui.changeTexture(m_ObjectButton[m_Cursor], "dialog_button_04");
        return true;
    }
    #endregion

    #region サブ関数
    /// <summary>
    /// This is meaningful once IsActive is false and IsNext is true. After a cancel it holds the
    /// last highlighted button.
    /// </summary>
    public int GetCursor()
    {
        return m_Cursor;
    }

    /// <summary>
    /// Stays true from Awake until Update reaches step 4, after the fade out.
    /// </summary>
    public bool IsActive()
    {
        return m_IsActive;
    }

    /// <summary>
    /// False only after a right click or the Cancel button.
    /// </summary>
    public bool IsNext()
    {
        return m_IsNext;
    }
    #endregion
}
