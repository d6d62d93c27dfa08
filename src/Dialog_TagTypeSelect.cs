/*
 * Runs a five-button choice dialog as a state machine stepped by Seq in Update. The machine fades
 * the base plane in, waits for input, pauses 0.25 seconds, fades out, then clears m_IsActive and
 * idles. Keyboard and mouse both move m_Cursor, and a confirm or cancel from either ends the input
 * stage. The owner polls IsActive until it turns false, then reads IsNext (false after a cancel)
 * and GetCursor.
 */
using UnityEngine;

public class Dialog_TagTypeSelect : MonoBehaviour {

    Ngui_Lib Ngui;
    /// <summary>
    /// Awake and every loop assume that both serialized arrays hold at least this many entries.
    /// </summary>
    private const int MAX_BUTTON = 5;

    GameObject m_ObjectBasePlane;
    GameObject m_ObjectBaseText;
    [SerializeField] GameObject[] m_ObjectButton;
    [SerializeField] GameObject[] m_ObjectLabel;
    float m_Alpha;
    int m_Cursor;

    bool m_IsActive;
    bool m_IsNext;

    int Seq;
    float delay;

    void Awake () {

        int language = (int)SaveData.GetLanguage ();

        Ngui = Menu_ResourceManager.Get_Ngui();

        m_ObjectBasePlane = transform.Find ("BasePlane").gameObject;
        m_ObjectBaseText = transform.Find ("BasePlane/Text").gameObject;

        Ngui_Lib.setText(m_ObjectBaseText, FP_StringData.BookMatch_Dialog_TagTypeSelect[language]);

        for (int i = 0; i < MAX_BUTTON; i++) {
            Ngui_Lib.AddBoxCollider(this.m_ObjectButton[i]);
            Ngui_Lib.setText(this.m_ObjectLabel[i], StringData.TagType [language,i]);
            this.Ngui.changeTexture (this.m_ObjectButton[i], "button_01_none_lightoff");
        }

        m_IsActive = true;
        m_IsNext = true;
    }

    /// <summary>
    /// Index of the button last under the pointer, or -1 for none. The cursor sound plays only when
    /// the pointer reaches a different button.
    /// </summary>
    private int m_Mouse = -1;

    // Use this for initialization
    void Start () {
        // Adds one fade-in step before the first Update. ChangeState then replaces the textures
        // set in Awake with the highlight on button 0.
        Update_AlphaAnim (true);
        m_Cursor = 0;
        ChangeState ();
    }

    // Update is called once per frame
    void Update () {
        switch (Seq) {

        case 0:
            if( Update_AlphaAnim(true) ){
                Seq++;
            }
            break;

        case 1:
            if( UserInput() ){
                this.delay = 0.0f;
                Seq++;
            }
            break;

        // Input is ignored during this 0.25 second pause, so the confirm texture stays visible
        // before the fade.
        case 2:
            this.delay += Time.deltaTime;
            if(0.25f < this.delay){
                Seq++;
            }
            break;

        case 3:
            if(Update_AlphaAnim(false)){
                Seq++;
            }
            break;

        // IsActive turns false only after the fade-out finishes; case 5 then idles.
        case 4:
            this.m_IsActive = false;
            Seq++;
            break;

        case 5:
            break;

        }
    }

    void ChangeState () {
        for (int i = 0; i < MAX_BUTTON; i++) {
            if (m_Cursor == i) {
                Ngui.changeTexture (m_ObjectButton[i], "dialog_button_02");
            } else {
                Ngui.changeTexture (m_ObjectButton[i], "dialog_button_01");
            }
        }
    }

    /// <summary>
    /// Fade-in adds ten times the frame time, so at 60 fps alpha passes 1 after six frames.
    /// Fade-out multiplies alpha by 0.8 each frame and drops from 1 below 0.02 after 18 frames, so
    /// its length depends on frame rate. Both ends are clamped to exactly 1 or 0.
    /// </summary>
    bool Update_AlphaAnim (bool IsFadeIn) {
        bool IsEnd = false;

        if (IsFadeIn) {
            m_Alpha += Time.deltaTime*10.0f;
            if (1.0f < m_Alpha) {
                IsEnd = true;
                m_Alpha = 1.0f;
            }

        } else {
            m_Alpha *= 0.8f;
            if (m_Alpha < 0.02f) {
                IsEnd = true;
                m_Alpha = 0.0f;
            }
        }

        Ngui_Lib.change_color_alpha (m_ObjectBasePlane, m_Alpha);
        return IsEnd;
    }

    bool UserInput () {

        // The keyboard is checked before the mouse, so a key event wins when both happen in the
        // same frame.
        if (InputKey()) {
            return true;
        }


        if (InputMouse()) {
            return true;
        }

        return false;

    }

    bool InputKey () {

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) {
            Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            // The cursor wraps: up from 0 goes to 4, and down from 4 goes to 0.
            this.m_Cursor--;
            if (m_Cursor < 0) {
                m_Cursor = MAX_BUTTON-1;
            }
            ChangeState ();
            return false;
        }

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
            Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            this.m_Cursor++;
            if (MAX_BUTTON <= m_Cursor) {
                m_Cursor = 0;
            }
            ChangeState ();
            return false;
        }

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
            Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            InputConfirm();
            // Keyboard confirm sets m_IsNext to true; mouse confirm relies on the true value set
            // in Awake.
            this.m_IsNext = true;
            return true;
        }

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
            Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            this.m_IsNext = false;
            return true;
        }

        return false;
    }

    bool InputMouse () {

        // A right click cancels wherever the pointer is.
        if (Input.GetMouseButtonDown (1)) {
            Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            this.m_IsNext = false;
            return true;
        }

        if (!Menu_MouseInput.Check_HitObject ()) {
            m_Mouse = -1;
            return false;
        }


        for(int i = 0; i < MAX_BUTTON; i++){
            if (m_ObjectButton[i] == Menu_MouseInput.GetHiTObject ()) {
                if (m_Mouse != i) {
                    Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                    this.m_Mouse = i;
                    this.m_Cursor = this.m_Mouse;
                    ChangeState ();
                }

                if (Input.GetMouseButtonDown(0)) {
                    Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                    InputConfirm ();
                    return true;
                }
            }
        }

        return false;

    }

    /// <summary>
    /// Marks the chosen button with the confirm texture; callers ignore the return value.
    /// </summary>
    bool InputConfirm () {
        Ngui.changeTexture (m_ObjectButton[m_Cursor], "dialog_button_04");
        return true;
    }

    public int GetCursor () {
        return m_Cursor;
    }

    public bool IsActive () {
        return m_IsActive;
    }

    public bool IsNext () {
        return m_IsNext;
    }
}
