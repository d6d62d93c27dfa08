/*
 * Runs a small modal dialog for entering a room name: a text field limited to 20 characters plus
 * OK and Cancel buttons, driven by both the mouse and a gamepad. Mouse handlers wired in Awake and
 * the per-frame UpdateInput share m_Selection and the three sprite states, so whichever input
 * acted last decides the highlight. When editing begins, a Soft_Keyboard component is tried first.
 * While it is open, UpdateInput only polls it for a result; otherwise gamepad directions are
 * replayed as arrow keys into the field. The owner must call UpdateInput each frame and handle
 * onDecide and onCancel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_OnlineRoom_RoomNameInputWindow : Menu_OnlineRoom_FadableUI
{
    /////////////////////////////////////////////////////////////////
    // delegates
    /////////////////////////////////////////////////////////////////

    public delegate void OnDecide(string roomname);	// 決定した
    public delegate void OnCancel(); // キャンセルした

    /////////////////////////////////////////////////////////////////
    // events
    /////////////////////////////////////////////////////////////////

    public event OnDecide       onDecide;
    /// <summary>
    /// Both events are raised from clicks and from the Confirm or Cancel buttons and are invoked
    /// directly, so the owner subscribes to each before the window receives any input.
    /// </summary>
    public event OnCancel       onCancel;
    




    /// <summary>
    /// Items the gamepad cursor can rest on. The first three values double as row indexes into
    /// SelectionTbl, whose rows are the items and whose columns are up, down, left and right.
    /// Unknown marks a direction with no move, and m_Selection is only ever assigned one of the
    /// first three values.
    /// </summary>
    private enum Selection
    {
        InputField = 0x00,
        OK = 0x01,
        Cancel = 0x02,

        Num = 0x03,
        Unknown = 0x04,
    }

    // 列: 上, 下, 左, 右
    private readonly Selection[,] SelectionTbl = {
        { Selection.Cancel, Selection.Cancel, Selection.Unknown, Selection.Unknown },
        { Selection.InputField, Selection.InputField, Selection.Cancel, Selection.Cancel },
        { Selection.InputField, Selection.InputField, Selection.OK, Selection.OK },
    };

    /////////////////////////////////////////////////////////////////
    // Variables
    /////////////////////////////////////////////////////////////////

    private Menu_OnlineRoom_InputField      m_InputField;
    /// <summary>
    /// Also used as the prompt handed to the soft keyboard.
    /// </summary>
    private Text                            m_Title;

    /// <summary>
    /// Non-null only while a soft keyboard session is open; UpdateInput uses this to poll the
    /// keyboard and to suspend item navigation and the Cancel button.
    /// </summary>
    private Soft_Keyboard                   m_SoftKeyboard;


    /// <summary>
    /// The OK sprite's Disabled state stands for an empty name and is what the OK mouse handlers
    /// test before reacting.
    /// </summary>
    private Menu_OnlineRoom_SpriteSwap      m_InputFieldSprite;
    private Menu_OnlineRoom_SpriteSwap      m_OKSprite;
    private Menu_OnlineRoom_SpriteSwap      m_CancelSprite;


    /// <summary>
    /// Starts as InputField (enum value 0) and is reset there whenever the window is shown.
    /// </summary>
    private Selection                       m_Selection;



    // キー入力情報
    private Event m_Event = new Event();


    


    /// <summary>
    /// Write-only; the panel uses it to preload the current room name before showing the window.
    /// </summary>
    public string text {
        set
        {
            m_InputField.text = value;
        }
    }


    protected override void Awake()
    {
        base.Awake();

        // inputfield
        m_InputField = transform.Find("Window/InputField").GetComponent<Menu_OnlineRoom_InputField>();
        // The same limit is passed to the soft keyboard in AddSoftKeyboard.
        m_InputField.characterLimit = 20;
        m_InputField.onValueChanged.AddListener( (text) => InputFieldValueChanged(text) );
        // A keyboard is opened only when none is open, so repeated begin-edit events in one
        // session do not stack components. A null result from AddSoftKeyboard leaves ordinary
        // typing in place.
        m_InputField.onBeginEdit.AddListener(() =>
        {
            if(m_SoftKeyboard == null)
            {
                m_SoftKeyboard = AddSoftKeyboard();
            }
        });

        // コンポーネント
        m_InputFieldSprite  = transform.Find("Window/InputField").GetComponent<Menu_OnlineRoom_SpriteSwap>();
        m_OKSprite          = transform.Find("Window/OK").GetComponent<Menu_OnlineRoom_SpriteSwap>();
        m_CancelSprite      = transform.Find("Window/Cancel").GetComponent<Menu_OnlineRoom_SpriteSwap>();
        
        // InputField
        Menu_OnlineRoom_MouseEventHandler inputField_EventHandler = m_InputFieldSprite.GetComponent<Menu_OnlineRoom_MouseEventHandler>();
        // Hovering the field moves the selection there without changing its focus.
        inputField_EventHandler.onPointerEnter += (e) =>
        {
            m_Selection = Selection.InputField;

            SetSpriteHighlighted(m_Selection);
        };
       
        // ok
        Menu_OnlineRoom_MouseEventHandler ok_EventHandler = m_OKSprite.GetComponent<Menu_OnlineRoom_MouseEventHandler>();
        ok_EventHandler.onPointerEnter += (e) =>
        {
            // Hovering a disabled OK, which marks empty text, does nothing, so the cursor stays
            // where it was.
            if(m_OKSprite.state == Menu_OnlineRoom_SpriteSwap.State.Disabled)
            {
                return;
            }


            // When the field is not being edited its highlight is cleared; m_Selection ends as OK
            // in either case, so mouse and gamepad agree on the current item.
            if(m_InputField.isFocused == false)
            {
                m_InputFieldSprite.state = Menu_OnlineRoom_SpriteSwap.State.Normal;

                m_Selection = Selection.Cancel;
            }
            m_CancelSprite.state = Menu_OnlineRoom_SpriteSwap.State.Normal;
            m_OKSprite.state = Menu_OnlineRoom_SpriteSwap.State.Highlighted;


            m_Selection = Selection.OK;

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
        };
        // OK is reset on exit only while the field is focused; otherwise the highlight stays, so a
        // gamepad cursor resting on OK still shows.
        ok_EventHandler.onPointerExit += (e) =>
        {
            if(m_InputField.isFocused && m_OKSprite.state != Menu_OnlineRoom_SpriteSwap.State.Disabled)
            {
                m_OKSprite.state = Menu_OnlineRoom_SpriteSwap.State.Normal;
            }
        };
        // Clicks on a disabled OK are ignored, so the mouse cannot decide while the sprite marks
        // the name as empty.
        ok_EventHandler.onLeftPointerClick += (e) =>
        {
            if (m_OKSprite.state == Menu_OnlineRoom_SpriteSwap.State.Disabled)
            {
                return;
            }
            
            onDecide(m_InputField.text);
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
        };
        
        // cancel
        Menu_OnlineRoom_MouseEventHandler cancel_EventHandler = m_CancelSprite.GetComponent<Menu_OnlineRoom_MouseEventHandler>();
        // Cancel can always be entered. OK is recomputed from the text so that moving off it
        // restores Disabled when the name is empty. While the field is focused, m_Selection is
        // left unchanged and only the sprites change.
        cancel_EventHandler.onPointerEnter += (e) =>
        {
            if(m_InputField.isFocused == false)
            {
                m_InputFieldSprite.state = Menu_OnlineRoom_SpriteSwap.State.Normal;
                m_Selection = Selection.Cancel;
            }
            m_CancelSprite.state = Menu_OnlineRoom_SpriteSwap.State.Highlighted;
            m_OKSprite.state = (string.IsNullOrEmpty(m_InputField.text) == false) ?
                Menu_OnlineRoom_SpriteSwap.State.Normal : Menu_OnlineRoom_SpriteSwap.State.Disabled;


            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
        };
        // Mirrors OK's exit handler: the highlight is dropped only while the field is focused.
        cancel_EventHandler.onPointerExit += (e) =>
        {
            if(m_InputField.isFocused)
            {
                m_CancelSprite.state = Menu_OnlineRoom_SpriteSwap.State.Normal;
            }
        };
        // Cancel has no disabled state, so every click raises onCancel.
        cancel_EventHandler.onLeftPointerClick += (e) =>
        {
            onCancel();
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
        };

        // タイトル
        m_Title = transform.Find("Window/Text").GetComponent<Text>();
        m_Title.text = Menu_OnlineRoom_TextResources.Get(OnlineRoomText.RoomNameInput);
    }

    

    /// <summary>
    /// Polls input in three stages: editing while the field is focused, cursor movement between
    /// items when no soft keyboard is open, then the Confirm or Cancel button. Nothing here runs
    /// unless the owner calls it each frame.
    /// </summary>
    public void UpdateInput()
    {
        if(m_InputField.isFocused)
        {
            if (m_SoftKeyboard != null)
            {
                // Waits for the keyboard to close, then copies its result into the field, removes
                // it and drops focus. The cursor lands on OK for a non-empty result; an empty
                // result lands on Cancel with OK shown disabled.
                if(m_SoftKeyboard.PadInput_IsActive() == false)
                {
                    m_InputField.text = m_SoftKeyboard.PadInput_Result();
                    DestroySoftKeyboard();

                    m_InputField.DeactivateInputField();
                    if (string.IsNullOrEmpty(m_InputField.text))
                    {
                        m_Selection = Selection.Cancel;
                    }
                    else
                    {
                        m_Selection = Selection.OK;
                    }
                    SetSpriteHighlighted(m_Selection);
                }
            }
            else
            {
                // Without a soft keyboard, gamepad directions become arrow-key events fed to the
                // field to move the caret. The check on the real arrow key skips frames in which
                // the keyboard already sends that key, avoiding a double step. m_Event is reused
                // and only its keyCode changes.
                if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft) && Input.GetKey(KeyCode.LeftArrow) == false)
                {
                    // カーソルを左に移動
                    m_Event.keyCode = KeyCode.LeftArrow;
                    m_InputField.ProcessEvent(m_Event);
                    m_InputField.UpdateLabel();
                }
                if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight) && Input.GetKey(KeyCode.RightArrow) == false)
                {
                    // カーソルを右に移動
                    m_Event.keyCode = KeyCode.RightArrow;
                    m_InputField.ProcessEvent(m_Event);
                    m_InputField.UpdateLabel();
                }
                if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && Input.GetKey(KeyCode.UpArrow) == false)
                {
                    // カーソルを上に移動
                    m_Event.keyCode = KeyCode.UpArrow;
                    m_InputField.ProcessEvent(m_Event);
                    m_InputField.UpdateLabel();
                }
                if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && Input.GetKey(KeyCode.DownArrow) == false)
                {
                    // カーソルを下に移動
                    m_Event.keyCode = KeyCode.DownArrow;
                    m_InputField.ProcessEvent(m_Event);
                    m_InputField.UpdateLabel();
                }
            }
        }
        // Item navigation runs only without a soft keyboard and takes at most one direction per
        // frame, in the priority up, down, left, right. It also runs while the field is focused,
        // so up or down leave the field. Left and right, which map to Unknown from InputField,
        // only move the caret.
        if(m_SoftKeyboard == null)
        {
            if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
            {
                // From InputField, up and down reach Cancel. From OK or Cancel, up and down reach
                // InputField, and left or right swap between the two buttons.
                Selection next = SelectionTbl[(int)m_Selection, 0];
                // A move onto OK is refused while the text is empty. For example, on Cancel with
                // text "abc", Right gives SelectionTbl[2,3] = OK: the field is deactivated, OK is
                // highlighted and a cursor sound plays. With empty text, nothing changes and no
                // sound plays.
                if (next != Selection.Unknown && (next != Selection.OK || string.IsNullOrEmpty(m_InputField.text) == false))
                {
                    if(next == Selection.InputField)
                    {
                        // Landing on the field focuses it for editing, and moving to a button
                        // drops focus, which ends the caret handling above.
                        m_InputField.ActivateInputField();
                    }
                    else
                    {
                        m_InputField.DeactivateInputField();
                    }
                    SetSpriteHighlighted(next);
                    m_Selection = next;



                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                }
            }
            else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
            {
                // Same steps as the up case, using the down column.
                Selection next = SelectionTbl[(int)m_Selection, 1];
                if (next != Selection.Unknown && (next != Selection.OK || string.IsNullOrEmpty(m_InputField.text) == false))
                {
                    if (next == Selection.InputField)
                    {
                        m_InputField.ActivateInputField();
                    }
                    else
                    {
                        m_InputField.DeactivateInputField();
                    }
                    SetSpriteHighlighted(next);
                    m_Selection = next;



                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                }
            }
            else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
            {
                // Same steps, using the left column.
                Selection next = SelectionTbl[(int)m_Selection, 2];
                if (next != Selection.Unknown && (next != Selection.OK || string.IsNullOrEmpty(m_InputField.text) == false))
                {
                    if (next == Selection.InputField)
                    {
                        m_InputField.ActivateInputField();
                    }
                    else
                    {
                        m_InputField.DeactivateInputField();
                    }
                    SetSpriteHighlighted(next);
                    m_Selection = next;



                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                }
            }
            else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
            {
                // Same steps, using the right column.
                Selection next = SelectionTbl[(int)m_Selection, 3];
                if (next != Selection.Unknown && (next != Selection.OK || string.IsNullOrEmpty(m_InputField.text) == false))
                {
                    if (next == Selection.InputField)
                    {
                        m_InputField.ActivateInputField();
                    }
                    else
                    {
                        m_InputField.DeactivateInputField();
                    }
                    SetSpriteHighlighted(next);
                    m_Selection = next;



                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                }
            }
        }

        // Confirm is ignored while Space is held. On the field, it ends editing and jumps to OK or
        // Cancel depending on whether text exists. On OK, it decides, but raises onCancel instead
        // for empty text. On Cancel, it cancels.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) && Input.GetKey(KeyCode.Space) == false)
        {
            switch (m_Selection)
            {
                case Selection.InputField:
                    m_InputField.DeactivateInputField();
                    if (string.IsNullOrEmpty(m_InputField.text))
                    {
                        m_Selection = Selection.Cancel;
                    }
                    else
                    {
                        m_Selection = Selection.OK;
                    }
                    SetSpriteHighlighted(m_Selection);

                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                    break;

                case Selection.OK:
                    if (string.IsNullOrEmpty(m_InputField.text))
                    {
                        onCancel();
                    }
                    else
                    {
                        onDecide(m_InputField.text);
                    }
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                    break;
                case Selection.Cancel:
                    onCancel();
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                    break;
            }
        }
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            // The Cancel button does nothing while a soft keyboard is open.
            if(m_SoftKeyboard == null)
            {
                onCancel();
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            }
        }
    }

    /// <summary>
    /// Runs on every text change: OK becomes Disabled for empty text and Normal otherwise, which
    /// also clears any highlight OK had.
    /// </summary>
    private void InputFieldValueChanged(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            m_OKSprite.state = Menu_OnlineRoom_SpriteSwap.State.Disabled;
        }
        else
        {
            m_OKSprite.state = Menu_OnlineRoom_SpriteSwap.State.Normal;
        }
    }

    /// <summary>
    /// Repaints all three sprites for one chosen item so that no stale highlight remains. A
    /// non-selected OK shows Disabled whenever the text is empty. Values other than the three items
    /// leave every sprite untouched.
    /// </summary>
    private void SetSpriteHighlighted(Selection selection)
    {
        switch (selection)
        {
            case Selection.InputField:
                {
                    m_InputFieldSprite.state = Menu_OnlineRoom_SpriteSwap.State.Highlighted;
                    m_OKSprite.state = (string.IsNullOrEmpty(m_InputField.text) == false) ?
                        Menu_OnlineRoom_SpriteSwap.State.Normal : Menu_OnlineRoom_SpriteSwap.State.Disabled;
                    m_CancelSprite.state = Menu_OnlineRoom_SpriteSwap.State.Normal;
                    break;
                }
            case Selection.OK:
                {
                    m_InputFieldSprite.state = Menu_OnlineRoom_SpriteSwap.State.Normal;
                    m_OKSprite.state = Menu_OnlineRoom_SpriteSwap.State.Highlighted;
                    m_CancelSprite.state = Menu_OnlineRoom_SpriteSwap.State.Normal;
                    break;
                }
            case Selection.Cancel:
                {
                    m_InputFieldSprite.state = Menu_OnlineRoom_SpriteSwap.State.Normal;
                    m_OKSprite.state = (string.IsNullOrEmpty(m_InputField.text) == false) ?
                        Menu_OnlineRoom_SpriteSwap.State.Normal : Menu_OnlineRoom_SpriteSwap.State.Disabled;
                    m_CancelSprite.state = Menu_OnlineRoom_SpriteSwap.State.Highlighted;
                    break;
                }
        }
    }


    

    /////////////////////////////////////////////////////////////////
    // ソフトウェアキーボード関連処理
    /////////////////////////////////////////////////////////////////
    
    // ソフトウェアキーボード付与
    private Soft_Keyboard AddSoftKeyboard()
    {
        // The keyboard is attached to this object and started with the title as prompt, the
        // current text and the character limit; on success, the cursor is placed on the field. If
        // PadInput returns false or throws, the component is destroyed and null is returned, so
        // the caller falls back to ordinary typing.
        Soft_Keyboard ret = gameObject.AddComponent<Soft_Keyboard>();
        try
        {
            if (ret.PadInput(m_Title.text, m_InputField.text, m_InputField.characterLimit))
            {
                m_Selection = Selection.InputField;
                SetSpriteHighlighted(m_Selection);
            }
            else
            {
                Destroy(ret);
                ret = null;
            }
        }
        catch
        {
            Destroy(ret);
            ret = null;
        }
        return ret;
    }

    // ソフトウェアキーボード解放
    private void DestroySoftKeyboard()
    {
        // Clearing the reference is what lets UpdateInput resume navigation and lets the next
        // begin-edit open a fresh keyboard.
        Destroy(m_SoftKeyboard);
        m_SoftKeyboard = null;
    }






    /// <summary>
    /// Showing the window focuses the field and puts the cursor on it. Hiding only deactivates the
    /// object and leaves selection and text as they were.
    /// </summary>
    public override void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
        if (isActive)
        {
            m_InputField.ActivateInputField();

            m_Selection = Selection.InputField;
            SetSpriteHighlighted(m_Selection);
        }
    }
}
