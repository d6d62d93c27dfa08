/*
 * Drives a modal name-entry window with an input field, an OK button and a Cancel button. Awake
 * wires event handlers that route submit, cancel and pointer input to the onInputDecided and
 * onInputCanceled callbacks. Update runs every frame. It disables OK while the field is empty.
 * While the field is focused, it either collects the result of an on-screen keyboard or turns
 * gamepad buttons into synthetic key events for the field. OnEndEdit trims the entered text so
 * that full-width characters count double against the 12-unit limit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Blt_InputNameWindow : Blt_MenuBase
{
    private Blt_InputField m_InputName;
    private Text m_Placeholder;
    private Text m_Title;
    private Event m_Event;

    private Soft_Keyboard m_SoftKeyboard;

    public delegate void OnInputDecided(string beltname);
    /// <summary>
    /// Invoked with no null check, so the owner must assign this and onInputCanceled before the
    /// window receives any OK or Cancel input.
    /// </summary>
    public OnInputDecided onInputDecided { get; set; }
    public delegate void OnInputCanceled(string beforename);
    public OnInputCanceled onInputCanceled { get; set; }

    /// <summary>
    /// The name to hand back on cancel; SetBeforBeltName sets it together with the field text.
    /// </summary>
    public string beforeText { get; set; }

    private Button m_Ok;
    private Image m_OkImage;
    private Button m_Cancel;

    private void Awake()
    {
        // One reused Event object; Update changes only its keyCode before feeding it to the input
        // field.
        m_Event = new Event();

        m_InputName = GetComponentInChildren<Blt_InputField>();
        m_Placeholder = m_InputName.transform.Find("Placeholder").GetComponent<Text>();
        (m_InputName as Blt_InputField).characterLimit = 12;
        (m_InputName as Blt_InputField).onValueChanged.AddListener(SetCancelNavigation);
        (m_InputName as Blt_InputField).onBeginEdit.AddListener(Focus);

        m_Title = transform.Find("InputWindow/Label").GetComponent<Text>();
        transform.Find("InputWindow/InputField").GetComponent<Blt_UIEventHandler>().onSubmit +=
            (d) =>
            {
                // Acts only on the gamepad Confirm button, so other submit sources on the field do
                // not move the selection.
                if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
                    Submit();
            };
        transform.Find("InputWindow/InputField").GetComponent<Blt_UIEventHandler>().onCancel +=
            (d) =>
            {
                InputCancel(d);

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            };
        transform.Find("InputWindow/InputField").GetComponent<Blt_UIEventHandler>().onSelect +=
            (d) =>
            {
                // Selecting the field clears the placeholder; deselecting it restores the hint
                // text and plays the cursor sound.
                m_Placeholder.text = string.Empty;
            };
        transform.Find("InputWindow/InputField").GetComponent<Blt_UIEventHandler>().onDeselect +=
            (d) =>
            {
                m_Placeholder.text = "Please write here.";
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            };
        //OK
        transform.Find("InputWindow/Ok").GetComponent<Blt_UIEventHandler>().onPointerClick +=
            (d) =>
            {
                InputDecid(d);

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            };
        transform.Find("InputWindow/Ok").GetComponent<Blt_UIEventHandler>().onSubmit +=
            (d) =>
            {
                InputDecid(d);

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            };
        transform.Find("InputWindow/Ok").GetComponent<Blt_UIEventHandler>().onCancel +=
            (eventData) =>
            {
                InputCancel(eventData);

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            };
        transform.Find("InputWindow/Ok").GetComponent<Blt_UIEventHandler>().onPointerEnter +=
            (eventData) =>
            {
                // Update turns raycastTarget off while the name is empty, so hovering a disabled
                // OK neither selects it nor plays a sound.
                if (m_OkImage.raycastTarget == true)
                {
                    if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
                    {
                        SetGameObjectSelected(eventData);
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                    }
                }
            };
        transform.Find("InputWindow/Ok").GetComponent<Blt_UIEventHandler>().onMove +=
             (d) =>
             {
                 Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
             };

        //キャンセル
        transform.Find("InputWindow/Cancel").GetComponent<Blt_UIEventHandler>().onPointerClick +=
            (d) =>
            {
                InputCancel(d);

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            };
        transform.Find("InputWindow/Cancel").GetComponent<Blt_UIEventHandler>().onSubmit +=
            (eventData) =>
            {
                InputCancel(eventData);

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            };
        transform.Find("InputWindow/Cancel").GetComponent<Blt_UIEventHandler>().onCancel +=
            (eventData) =>
            {
                InputCancel(eventData);
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            };
        transform.Find("InputWindow/Cancel").GetComponent<Blt_UIEventHandler>().onPointerEnter +=
            (eventData) =>
            {
                if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
                {
                    SetGameObjectSelected(eventData);
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                }
            };
        transform.Find("InputWindow/Cancel").GetComponent<Blt_UIEventHandler>().onMove +=
            (eventData) =>
            {
                // Left/right from Cancel reaches OK only when SetCancelNavigation has linked it,
                // so the sound plays only if OK is enabled (non-empty text).
                if (eventData.moveDir == MoveDirection.Right || eventData.moveDir == MoveDirection.Left)
                {
                    if (m_OkImage.raycastTarget == true)
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                }
                else
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            };

        // The lambdas above read these fields only when events fire, so assigning them after the
        // handlers are wired still works.
        m_Ok = transform.Find("InputWindow/Ok").GetComponent<Button>();
        m_OkImage = m_Ok.gameObject.GetComponent<Image>();
        m_Cancel = transform.Find("InputWindow/Cancel").GetComponent<Button>();

        Text title_test = transform.Find("InputWindow/Label").GetComponent<Text>();
        // m_Title refers to this same Label, so AddSoftKeyboard passes this localized string as
        // the keyboard's heading.
        title_test.text = SaveData.inst.optionSettings.language == Language.EN ? "Name Entry" : "ベルトネーム入力";
    }

    /// <summary>
    /// Moves the selection after text entry. An empty name selects Cancel, because OK is disabled
    /// in that state; otherwise OK is selected.
    /// </summary>
    void Submit()
    {
        if (string.IsNullOrEmpty(m_InputName.text))
        {
            FocusCancel();
        }
        else
        {
            FocusOK();
        }
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    void InputDecid(BaseEventData eventData)
    {
        // Mouse clicks other than the left button are ignored. Non-pointer events such as pad
        // submit pass straight through.
        if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
            return;

        onInputDecided(m_InputName.text);
    }

    void InputCancel(BaseEventData eventData)
    {
        if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
            return;

        // Returns the name stored before editing, not the field's current text.
        onInputCanceled(beforeText);
    }

    void FocusOK()
    {
        SetGameObjectSelected(m_Ok.gameObject);
    }

    void FocusCancel()
    {
        SetGameObjectSelected(m_Cancel.gameObject);
    }

    void Focus()
    {
        // Opens the keyboard only if the field is not yet focused and no keyboard exists, which
        // prevents stacking keyboard components.
        if (m_InputName.isFocused == false && m_SoftKeyboard == null)
        {
                m_SoftKeyboard = AddSoftKeyboard();
        }
    }

    /// <summary>
    /// Adds a Soft_Keyboard and starts it with the title, current text and character limit. If
    /// PadInput returns false or throws, the component is destroyed and null is returned, so the
    /// gamepad fallback in Update is used instead.
    /// </summary>
    Soft_Keyboard AddSoftKeyboard()
    {
        Soft_Keyboard soft_keyboard = gameObject.AddComponent<Soft_Keyboard>();
        try
        {
            if (soft_keyboard.PadInput(m_Title.text, m_InputName.text, m_InputName.characterLimit))
            {

            }
            else
            {
                // エラー回避
                Object.Destroy(soft_keyboard);
                soft_keyboard = null;
            }
        }
        catch
        {
            // エラー回避
            Object.Destroy(soft_keyboard);
            soft_keyboard = null;
        }

        return soft_keyboard;
    }

    void DestroySoftKeyboard()
    {
        Destroy(m_SoftKeyboard);
        m_SoftKeyboard = null;
    }

    /// <summary>
    /// Cancel always navigates up and down to the field. Left and right lead to OK only when
    /// beltname is non-empty; otherwise those directions go nowhere.
    /// </summary>
    void SetCancelNavigation(string beltname)
    {
        Selectable selectable = m_Cancel.GetComponent<Selectable>();
        Navigation navigation = Navigation.defaultNavigation;
        navigation.mode = Navigation.Mode.Explicit;
        if (!string.IsNullOrEmpty(beltname))
        {
            navigation.selectOnUp = m_InputName as Selectable;
            navigation.selectOnDown = m_InputName as Selectable;
            navigation.selectOnRight = m_Ok;
            navigation.selectOnLeft = m_Ok;
            selectable.navigation = navigation;
        }
        else
        {
            navigation.selectOnUp = m_InputName as Selectable;
            navigation.selectOnDown = m_InputName as Selectable;
            selectable.navigation = navigation;
        }
    }

    public void SetBeforBeltName(string name)
    {
        beforeText = name;
        m_InputName.text = name;
    }

    /// <summary>
    /// 入力終了したとき
    /// </summary>
    public void OnEndEdit()
    {
        // The running width of the kept text, where each character matched by IsChar2Byte adds 2
        // and every other character adds 1.
        int limit_count = 0;
        string limit_str = string.Empty;
        string str = m_InputName.text;

        if (string.IsNullOrEmpty(str))
            return;

        // Characters are kept until the width would pass characterLimit. With the limit of 12,
        // seven full-width characters reach 2, 4, … 12 after six; the seventh makes 14, so six
        // remain. Eleven ASCII characters followed by one full-width character reach 11, then 13,
        // so the full-width one is dropped.
        for(int i = 0;i < str.Length; i ++)
        {
            //全角チェック
            if (IsChar2Byte(str[i]))
            {
                limit_count += 1;
            }
            limit_count += 1;
            if (limit_count <= m_InputName.characterLimit)
            {
                limit_str += str[i];
            }
            else
            {
                break;
            }
        }
        m_InputName.text = limit_str;
    }

    private bool IsChar2Byte(char c)
    {
        bool ret = false;
        // Characters in 0x00–0x80, the half-width katakana block 0xFF61–0xFF9F, or 0xF8F0–0xF8F3
        // count as one unit; any other character returns true and counts as two.
        if(c >= 0x0000 && c < 0x0081 || c == 0xf8f0 ||
           c >= 0xff61 && c < 0xffa0 || c >= 0xf8f1 && c < 0xf8f4)
            ret = true;
        return !ret;
    }

    void Update()
    {
        if (transform.gameObject.activeInHierarchy == false)
            return;

        // ベルト名に入力がなければ「OK」ボタンを無効にする
        if (string.IsNullOrEmpty(m_InputName.text))
            m_OkImage.raycastTarget = false;
        else
            m_OkImage.raycastTarget = true;

        // Everything below runs only while the field has keyboard focus, so a finished soft
        // keyboard is read only while the field stays focused.
        if (m_InputName.isFocused == false)
            return;

        if (m_SoftKeyboard != null)
        {
            // When the on-screen keyboard closes, its result replaces the field text, the
            // component is removed, and Submit moves the selection to OK or Cancel.
            if (m_SoftKeyboard.PadInput_IsActive() == false)
            {
                (m_InputName as Blt_InputField).SendNavigationEvents(true);
                m_InputName.text = m_SoftKeyboard.PadInput_Result();
                DestroySoftKeyboard();
                Submit();
            }
        }
        else
        {
            // Turns repeating gamepad cursor input into arrow-key events for the caret. The check
            // on the physical key stops a held keyboard arrow from being applied twice in one
            // frame.
            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft) && !Input.GetKey(KeyCode.LeftArrow))
            {
                m_Event.keyCode = KeyCode.LeftArrow;
                m_InputName.ProcessEvent(m_Event);
                m_InputName.UpdateLabel();
            }
            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight) && !Input.GetKey(KeyCode.RightArrow))
            {
                m_Event.keyCode = KeyCode.RightArrow;
                m_InputName.ProcessEvent(m_Event);
                m_InputName.UpdateLabel();
            }
            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && !Input.GetKey(KeyCode.UpArrow))
            {
                m_Event.keyCode = KeyCode.UpArrow;
                m_InputName.ProcessEvent(m_Event);
                m_InputName.UpdateLabel();
            }
            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && !Input.GetKey(KeyCode.DownArrow))
            {
                m_Event.keyCode = KeyCode.DownArrow;
                m_InputName.ProcessEvent(m_Event);
                m_InputName.UpdateLabel();
            }
            if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
            {
                // Confirm and Cancel on the pad become Return and Escape, which end editing the
                // same way the keyboard keys do.
                m_Event.keyCode = KeyCode.Return;
                m_InputName.ProcessEvent(m_Event);
                m_InputName.UpdateLabel();
            }
            if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
            {
                m_Event.keyCode = KeyCode.Escape;
                m_InputName.ProcessEvent(m_Event);
                m_InputName.UpdateLabel();
            }
        }
    }
}
