/*
 * Builds a vertical list of selectable buttons from a string array and drives the selection with
 * gamepad and mouse input until a choice or a cancel ends it. When there are more items than
 * visible rows, the same buttons stay in place and ChangeLabel relabels them from itemList, offset
 * by scroll_num, while Active_Cursor indexes the whole item list. Update walks Seq through fade
 * in, input, a short pause, fade out and teardown. CreateButton sets up the buttons that every
 * later step reads; the chosen index ends in result, and flg_Active turns false once the list has
 * finished.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ScrollListBox : MonoBehaviour {
    /// <summary>
    /// FRAME_OFFSET_FRAME is the margin added on each side of the frame; FRAME_OFFSET_Y is the row
    /// pitch, matching the 40-unit button spacing used in CreateButton.
    /// </summary>
    private const int FRAME_OFFSET_FRAME = 8;
    private const int FRAME_OFFSET_Y = 40;

    [SerializeField] private UISprite _frame_obj;

    /// <summary>
    /// Gamepad port read by UserInput; it stays at any port unless SetPadPort is called.
    /// </summary>
    private PadPort padPort = PadPort.Any;

    public GameObject prefabButton;

    public bool flg_Active = false;
    public bool flg_Cancel = false;

    /// <summary>
    /// Holds only the visible buttons, so its length is the smaller of the item count and
    /// buttonEntityNum.
    /// </summary>
    private Button_ScrollSelect[] Obj_Button;

    private GameObject Obj_Curosr_up;
    private GameObject Obj_Curosr_down;

    /// <summary>
    /// buttonEntityNum is the number of rows asked for, while button_max is the number of buttons
    /// actually created, capped at buttonEntityNum.
    /// </summary>
    private int buttonEntityNum = 0;
    private int button_max = 0;
    /// <summary>
    /// Active_Cursor indexes itemList, not Obj_Button; the highlighted button is Active_Cursor -
    /// scroll_num. mouse_pos is the row last under the pointer.
    /// </summary>
    private int Active_Cursor = 0;
    private int mouse_pos = 0;

    /// <summary>
    /// Index of the item shown on the top button; scrolling keeps it between 0 and itemList.Length
    /// - buttonEntityNum.
    /// </summary>
    private int scroll_num = 0;

    /// <summary>
    /// Offset for the arrow bobbing, growing 8 units per second and reset once it passes 4.
    /// </summary>
    private float move_time = 0;

    public string[] itemList;
    private Vector3 Curosr_up_pos;
    private Vector3 Curosr_down_pos;

    /// <summary>
    /// Cursor given to Set_CurosrPos; cancelling copies it back into result, so a cancel reports
    /// the starting selection.
    /// </summary>
    private int regist = 0;

    public int result = 0;

    /// <summary>
    /// Seq stages: 0 fade in, 1 input, 2 pause, 3 fade out, 4 teardown, 5 idle. delay is the shared
    /// alpha and timer, rising to 1 and falling back to 0.
    /// </summary>
    private int Seq = 0;
    private float delay = 0;


    void Awake()
    {

    }

    /// <summary>
    /// Start runs before the first Update, so result begins at 0 even if it was set earlier.
    /// </summary>
    void Start()
    {
        result = 0;
        move_time = 0.0f;
        flg_Active = true;
    }

    public void SetPadPort(PadPort pad)
    {
        padPort = pad;
    }

    /// <summary>
    /// Items are copied into itemList, so later changes to the caller's array don't change labels.
    /// Example: 8 items with button_num 5 gives an up arrow at y 40, five buttons at y 0 to -160, a
    /// down arrow at y -200 and a frame 216 high, centred at y -80.
    /// </summary>
    public void CreateButton(string[] items, int button_num = 5,int width = 200)
    {
        Ngui_Lib ngui = Menu_ResourceManager.Get_Ngui();

        buttonEntityNum = button_num;

        button_max = items.Length;

        itemList = new string[items.Length];

        items.CopyTo( itemList, 0 );

        // Arrows exist only when the list overflows; they shift 35 to the right for any width
        // other than 200.
        if (button_max > buttonEntityNum) {
            float offset = 0;

            if(width != 200)
            {
                offset = 35;
            }

            Obj_Curosr_up = new GameObject();
            Curosr_up_pos = new Vector3(offset , 40);
            ngui.create_sprite(Obj_Curosr_up, "Obj_Curosr_up", "cursor_up", Curosr_up_pos, 15, Ngui_Lib.POS.CC_DIALOG);
            Obj_Curosr_up.transform.parent = this.gameObject.transform;
            Obj_Curosr_up.transform.localScale = Vector3.one;

            Obj_Curosr_down = new GameObject();
            Curosr_down_pos = new Vector3(offset, -40 * buttonEntityNum);
            ngui.create_sprite(Obj_Curosr_down, "Obj_Curosr_down", "cursor_down", Curosr_down_pos, 15, Ngui_Lib.POS.CC_DIALOG);
            Obj_Curosr_down.transform.parent = this.gameObject.transform;
            Obj_Curosr_down.transform.localScale = Vector3.one;

            button_max = buttonEntityNum;
        }

        Vector3 pos = Vector3.zero;

        Obj_Button = new Button_ScrollSelect[button_max];

        for(int i = 0; i < button_max; i++)
        {
            GameObject obj = (GameObject)Instantiate(prefabButton, this.gameObject.transform);

            Obj_Button[i] = obj.GetComponent<Button_ScrollSelect>();

            Obj_Button[i].SetLabel(items[i]);
            Obj_Button[i].SetWidthSize(width);

            // A width of 270 moves the buttons 35 to the right, in line with the arrows.
            if(width == 270)
            {
                pos.x = 35;
            }

            pos.y = -40 * i;
            Obj_Button[i].SetPosition(pos);
        }

        if (_frame_obj != null)
        {
            Vector3 fpos = new Vector3(0, 0, 0);
            if (Obj_Button != null && Obj_Button.Length > 0)
            {
                UIWidget w = Obj_Button[0].GetComponent<UIWidget>();
                _frame_obj.height = button_max * FRAME_OFFSET_Y + FRAME_OFFSET_FRAME * 2;
                _frame_obj.width = width + FRAME_OFFSET_FRAME * 2;
                fpos = _frame_obj.transform.localPosition;
                // (button_max - 1) * -FRAME_OFFSET_Y is integer math before the float division;
                // with 4 buttons, 3 * -40 = -120, and halved it gives -60, the middle of the rows.
                fpos.y = (button_max - 1) * -FRAME_OFFSET_Y / 2.0f;
                _frame_obj.transform.localPosition = fpos;
            }
        }

        // Highlights the cursor row and relabels every button from itemList with the current
        // scroll.
        ChangeState();
    }

    public void Set_WidthSize(int w)
    {
        for (int i = 0; i < button_max; i++) {
            Obj_Button[i].SetWidthSize(w);
        }
        if (_frame_obj != null) {
            _frame_obj.width = w + FRAME_OFFSET_FRAME * 2;
        }
    }

    /// <summary>
    /// Scrolls so that a cursor past the first page sits on the bottom row: cursor 7 with 5 rows
    /// gives scroll 3, showing items 3 to 7; cursor 2 gives -2, clamped to 0.
    /// </summary>
    public void Set_CurosrPos(int cursor)
    {
        Active_Cursor = cursor;
        regist = Active_Cursor;

        scroll_num = Active_Cursor - (buttonEntityNum - 1);
        if (scroll_num < 0) { scroll_num = 0; }

        ChangeState();
    }

    private void ChangeState()
    {
        // Exactly one row, the cursor's position within the visible window, is switched on.
        int cursor_num = Active_Cursor - scroll_num;

        for (int c = 0; c < button_max; c++) {

            if( Obj_Button[c] == null ){ continue; }

            if (c == cursor_num) { Obj_Button[c].ChangeState(true); }
            else { Obj_Button[c].ChangeState(false); }
        }

        ChangeLabel();
    }

    private void UpdateButton()
    {
        // Presses the highlighted button and records its full-list index, not its row.
        int cursor_num = Active_Cursor - scroll_num;

        if( Obj_Button[cursor_num] == null){ return; }

        Obj_Button[cursor_num].OnButton();

        //ディアログ選択
        result = Active_Cursor;

    }

    private void ChangeLabel() {
        // Button i shows itemList[i + scroll_num], so scroll_num + button_max must not exceed
        // itemList.Length.
        for ( int i = 0; i < button_max; i++) {

            if(Obj_Button[i] == null){ return; }

            Obj_Button[i].SetLabel(itemList[i+scroll_num]);
        }
    }

    /// <summary>
    /// ユーザーの入力系統
    /// </summary>
    private bool UserInput()
    {
        // Checked in order and the first match wins: page up or down with NextPage held, then
        // single steps, confirm, cancel and finally the mouse. Returns true only when a choice or
        // cancel ends input.
        if (GamePadMan.GetButtonRepeating( padPort, ButtonAct.CursorUp) && GamePadMan.GetButton( padPort, ButtonAct.NextPage))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor -= 10;
            // The cursor was at least 0, so it lands at -10 or above: from 3 it reaches -7 and
            // clamps to 0, and only from 0 does it reach -10 and wrap to the last item.
            if (Active_Cursor < 0 && Active_Cursor > -10) { Active_Cursor = 0; }
            if (Active_Cursor < -9) { Active_Cursor = itemList.Length - 1; }

            // After a jump, the cursor goes to the bottom row, or the view stays at the top near
            // the start.
            scroll_num = Active_Cursor - (buttonEntityNum - 1);
            if (scroll_num < 0) { scroll_num = 0; }

            ChangeState();

            return false;
        }
        else if (GamePadMan.GetButtonRepeating( padPort, ButtonAct.CursorDown) && GamePadMan.GetButton( padPort,ButtonAct.NextPage))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor += 10;

            // With 20 items, jumping from 15 reaches 25 and clamps to 19; only from 19 does it
            // reach 29 and wrap to 0.
            if (Active_Cursor > itemList.Length - 1 && Active_Cursor < (itemList.Length + 10)-1 ) { Active_Cursor = itemList.Length - 1; }
            if (Active_Cursor >= (itemList.Length + 10) -1 ){ Active_Cursor = 0; }

            scroll_num = Active_Cursor - (buttonEntityNum - 1);
            if(scroll_num < 0){ scroll_num = 0; }

            ChangeState();

            return false;
        }
        else if (GamePadMan.GetButtonRepeating( padPort, ButtonAct.CursorUp))
        {
            // With a single button created, single steps are ignored; page jumps still move.
            if(button_max == 1) { return false; }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor--;

            // Scrolls when the cursor leaves the top row; wrapping shows the last page, so with 8
            // items and 5 rows, stepping up from 0 gives cursor 7 and scroll 3.
            if(Active_Cursor < scroll_num)
            {
                scroll_num--;
            }

            if (Active_Cursor < 0) {
                Active_Cursor = itemList.Length - 1;
                scroll_num = itemList.Length - buttonEntityNum;
                if( scroll_num < 0){ scroll_num = 0; }
            }

            ChangeState();

            return false;
        }
        else if (GamePadMan.GetButtonRepeating( padPort, ButtonAct.CursorDown))
        {
            if(button_max == 1) { return false; }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor++;

            // Scrolls when the cursor passes the bottom row; wrapping goes back to the first item
            // and the top.
            if (Active_Cursor > (buttonEntityNum - 1) + scroll_num)
            {
                scroll_num++;
            }

            if (Active_Cursor > itemList.Length - 1) {
                Active_Cursor = 0;
                scroll_num = 0;
            }

            ChangeState();

            return false;
        }
        else if (GamePadMan.GetButtonDown( padPort, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            UpdateButton();

            return true;
        }
        else if (GamePadMan.IsCancelButtonPushed( padPort))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            flg_Cancel = true;
            result = regist;
            return true;
        }

        if (Mouse_Input()) { return true; }
        return false;
    }

    /// <summary>
    /// Outside the fade-in stage, the arrows drift away from the list by up to 4 units and jump
    /// back. The up arrow hides at the top and the down arrow hides on the last page.
    /// </summary>
    private void ScrollCursor_Shift()
    {
        if (Seq == 0) { return; }

        if (Obj_Curosr_up == null && Obj_Curosr_down == null) { return; }

        move_time += Time.deltaTime * 8;

        Vector3 pos = Curosr_up_pos;

        pos.y += move_time;
        Obj_Curosr_up.transform.localPosition = pos;

        pos = Curosr_down_pos;

        pos.y -= move_time;
        Obj_Curosr_down.transform.localPosition = pos;

        Obj_Curosr_up.SetActive(true);
        Obj_Curosr_down.SetActive(true);

        if (scroll_num == 0) { Obj_Curosr_up.SetActive(false); }
        if (scroll_num == (itemList.Length - buttonEntityNum)) { Obj_Curosr_down.SetActive(false); }

        if (move_time > 4) {
            move_time = 0;
        }
    }

    /// <summary>
    /// Keeps the highlighted row fixed while scrolling: Active_Cursor moves by the same amount as
    /// the clamped scroll_num, so scroll 2 to 3 takes cursor 4 to 5. Lists shorter than the rows
    /// requested don't scroll.
    /// </summary>
    private void ScrollWheel() {

        if (button_max < buttonEntityNum)
        {
            return;
        }

        int save = scroll_num;
        scroll_num = Menu_MouseInput.Input_ScrollWheel(scroll_num);

        if (save == scroll_num) { return; }

        if(scroll_num < 0){ scroll_num = 0; }
        if(scroll_num > itemList.Length - buttonEntityNum ) { scroll_num = itemList.Length - buttonEntityNum; }

        Active_Cursor = Active_Cursor - save;
        Active_Cursor = Active_Cursor + scroll_num;

        ChangeState();
    }

    /// <summary>
    /// The return input or a right click cancels. A row under the pointer takes the wheel, is
    /// selected and confirmed by a left click, and gets the highlight on hover. mouse_pos makes the
    /// hover sound play once per row entered.
    /// </summary>
    private bool Mouse_Input() {

        int deselect = 0;

        if (Menu_MouseInput.Input_Return() || Input.GetMouseButtonDown(1))
        {
            flg_Cancel = true;
            result = regist;
            return true;
        }

        for (int i = 0; i < button_max; i++) {
            if (Obj_Button[i].InputMouse()) {
                ScrollWheel();
                if (Input.GetMouseButtonDown(0)) {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

                    // i + scroll_num is compared using the button under the pointer at this
                    // click. mouse_pos becomes -1 when the pointer is over no button.
                    if ( Active_Cursor != (i + scroll_num) )
                    {
                        mouse_pos = i;
                        Active_Cursor = mouse_pos + scroll_num;
                        ChangeState();
                    }

                    UpdateButton();

                    return true;
                }
                else if (mouse_pos != i) {
                    // Entering a row that is already highlighted, for example by gamepad, records
                    // it without a sound.
                    if (Active_Cursor == (i + scroll_num))
                    {
                        mouse_pos = Active_Cursor - scroll_num;
                    }
                    else{
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                        mouse_pos = i;
                        Active_Cursor = mouse_pos + scroll_num;
                        ChangeState();
                    }
                }
            }
            else {
                deselect++;
            }
        }
        if (deselect == button_max) { mouse_pos = -1; }

        // Reaching here with a left click means the click hit no button, so it counts as a cancel.
        if (Input.GetMouseButtonDown(0)) {
            flg_Cancel = true;
            result = regist;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    private void Update()
    {
        // The arrows animate every frame, whatever the stage.
        ScrollCursor_Shift();

        switch (Seq)
        {
            case 0:
                // delay grows 10 per second, so the fade in takes about 0.1 seconds.
                delay += Time.deltaTime * 10;

                for (int i = 0; i < button_max; i++) {
                    Obj_Button[i].Update_AlphaAnim(delay);
                }

                if (delay > 1.0f)
                {
                    delay = 1.0f;
                    Seq++;
                }
                break;

            case 1:
                if (UserInput()){
                    Seq++;
                }
                break;

            case 2:
                // After a confirm, delay counts down from 1 for about 0.1 seconds before the fade
                // out; a cancel skips this, and delay is still 1 from stage 0 either way.
                if (flg_Cancel)
                {
                    Seq++;
                }
                else
                {
                    delay -= Time.deltaTime * 10;

                    if (delay < 0)
                    {
                        delay = 1.0f;
                        Seq++;
                    }
                }
                break;

            case 3:
                // Fades out at the same speed as the fade in.
                delay -= Time.deltaTime * 10;

                for (int i = 0; i < button_max; i++) {
                    Obj_Button[i].Update_AlphaAnim(delay);
                }

                if (delay < 0.0f)
                {
                    delay = 0.0f;
                    Seq++;
                }
                break;

             // Tears down the buttons and arrows and clears flg_Active, which callers can poll;
             // stage 5 then idles.
             case 4:
                 for (int i = 0; i < button_max; i++) {
                     Destroy(Obj_Button[i]);
                 }

                 Destroy(Obj_Curosr_up);
                 Destroy(Obj_Curosr_down);

                 flg_Active = false;
                 Seq++;
                break;

            case 5:
                break;
        }
    }
}
