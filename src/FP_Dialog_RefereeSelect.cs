/*
 * Shows a scrollable list of referees from DataBase as up to twelve buttons and lets the player
 * pick one by gamepad, mouse click, hover, wheel or scroll-bar drag. Awake fetches the list and
 * sets up the scroll bar. The LoadResources coroutine must then run to build the data window and
 * buttons before Open is called with the referee to preselect. While state is Selecting, Update
 * reads input and UpdateState redraws labels and the highlight, then shows the referee's portrait
 * once the cursor has rested for 0.3 seconds. Confirm stores the chosen ID in result and sets
 * Selected, and cancel sets Cancelled; either one stops input handling.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;



public class FP_Dialog_RefereeSelect : MonoBehaviour
{
    /// <summary>
    /// Number of visible rows; when the list is longer than this, scroll ranges from 0 to the list
    /// count minus this value.
    /// </summary>
    const int BUTTON_MAX = 12;

    public static FP_Dialog_RefereeSelect inst;

    //状態
    public State state;

    //Prefab
    private GameObject prefab_Button;
    private GameObject prefab_Window;

    //数据
    public RefereeID result;


    //npg
    ScrollBarController obj_ScrollBar;
    GameObject[] obj_button;
    UILabel[] buttonText;
    List<RefereeID> refereeList;
    Ngui_Lib ngui;

    //変数
    int scroll = 0;	//Min:0

    /// <summary>
    /// Index into refereeList of the highlighted referee, so its visible row is Active_Cursor minus
    /// scroll.
    /// </summary>
    int Active_Cursor;
    /// <summary>
    /// Referee index last drawn as highlighted by UpdateState; -1 forces the next UpdateState to
    /// redraw the highlight and data window.
    /// </summary>
    int Before_Cursor;
    /// <summary>
    /// Visible row under the mouse pointer, or -1; remembering it stops a resting pointer from
    /// replaying the cursor sound or taking the cursor back after gamepad moves.
    /// </summary>
    int Mouse_Cursor;
    /// <summary>
    /// Seconds left before the highlighted referee's portrait is drawn; 0 means nothing is pending.
    /// </summary>
    float disp_delay;

    CreateRefereeDisp create_refereedisp;
    RefereeDataWindow edit_window;

    public enum State
    {
        Sleep = 0,
        Selecting,
        Selected,
        Cancelled,
    }

    private void Awake()
    {
        inst = this;
        ngui = Menu_ResourceManager.Get_Ngui();
        refereeList = DataBase.GetRefereeList();

        //create class
        create_refereedisp = gameObject.AddComponent<CreateRefereeDisp>();

        Camera C = GameObject.Find("UI_Root/UI_Camera").GetComponent<Camera>();
        obj_ScrollBar = transform.Find("BasePlane/ScrollBar").gameObject.GetComponent<ScrollBarController>();
        // Gives the scroll bar the total entry count and how many fit on screen so it can place
        // its knob.
        obj_ScrollBar.Init(C, refereeList.Count, BUTTON_MAX);
    }

    /// <summary>
    /// Yields one frame at a time until each async load finishes, so both prefabs exist before
    /// anything is instantiated; it needs refereeList from Awake.
    /// </summary>
    public System.Collections.IEnumerator LoadResources()
    {
        ResourceRequest req = Resources.LoadAsync("Interface/Prefab/Dialog_RefereeData_Window", typeof(GameObject));
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_Window = (GameObject)req.asset;

        req = Resources.LoadAsync("Interface/OrganizationManagement/Prefab/Ringlist_Button", typeof(GameObject));
        while (!req.isDone)
        {
            yield return 0;
        }
        prefab_Button = (GameObject)req.asset;

        //window load
        GameObject baseObj = (GameObject)Instantiate(prefab_Window);
        // Parents the data window under BasePlane and resets its scale and local position.
        baseObj.transform.parent = transform.Find("BasePlane").gameObject.transform;
        baseObj.transform.localScale = Vector3.one;
        baseObj.transform.localPosition = new Vector3(-63f, -42f, 1f);
        edit_window = baseObj.GetComponent<RefereeDataWindow>();


        baseObj = transform.Find("BasePlane/Arts").gameObject;
        UISprite sprite = baseObj.GetComponent<UISprite>();
        UIWidget Widget = sprite.GetComponent<UIWidget>();
        Widget.depth = 13;


        //生成部分
        //--------------------------------
        Vector3 pos = new Vector3(395f, 214f, 0);

        // Creates at most BUTTON_MAX buttons, or one per referee when there are fewer; later loops
        // take their length from obj_button.
        int button_max = refereeList.Count;
        if(button_max >= BUTTON_MAX)
        {
            button_max = BUTTON_MAX;
        }

        obj_button = new GameObject[button_max];
        buttonText = new UILabel[button_max];

        for (int a = 0; a < obj_button.Length; a++)
        {
            obj_button[a] = (GameObject)Instantiate(prefab_Button);
            obj_button[a].transform.parent = transform.Find("BasePlane").transform;
            buttonText[a] = obj_button[a].transform.Find("label").GetComponent<UILabel>();

            RefereeParam refParam = DataBase.GetRefereeParam(refereeList[a]);
            buttonText[a].text = refParam.name;

            // Rows start at y 214 and step down 45 units, so row 11 sits at 214 - 11 * 45 = -281.
            obj_button[a].transform.localPosition = pos;
            obj_button[a].transform.localScale = Vector3.one;

            sprite = obj_button[a].GetComponent<UISprite>();
            Widget = sprite.GetComponent<UIWidget>();
            Widget.width = 350;
            Ngui_Lib.AddBoxCollider(obj_button[a], -30f);


            pos.y -= 45f;
        }

        // Keeps the dialog hidden until Open is called.
        Close();
    }

    public void Open(RefereeID rid)
    {
        // Preselects rid by taking its list index as the cursor; IndexOf returns -1 when rid is
        // not in the list.
        result = rid;

        //初期化
        Active_Cursor = refereeList.IndexOf(result);
        Before_Cursor = -1;
        Mouse_Cursor = -1;

        scroll = 0;

        // Scrolls so that a preselected entry past the first page lands on the bottom row: with
        // index 15, scroll = 15 - 11 = 4 and the rows show entries 4 to 15.
        if(Active_Cursor > (BUTTON_MAX-1))
        {
            scroll = Active_Cursor - (BUTTON_MAX - 1);
        }



        // Runs once with Before_Cursor at -1, so the highlight and data window are drawn before
        // the dialog appears.
        UpdateState();

        gameObject.SetActive(true);
        state = State.Selecting;
    }

    public void Close()
    {
        state = State.Sleep;
        gameObject.SetActive(false);

        // Also hides the portrait drawn by RefereeActive.
        create_refereedisp.Draw(false);
    }

    void UpdateLabel()
    {
        // Row a shows entry a + scroll, so scroll has to stay between 0 and the count minus the
        // button count.
        for(int a=0; a<obj_button.Length; a++)
        {
            
            RefereeParam refParam = DataBase.GetRefereeParam(refereeList[a + scroll]);
            buttonText[a].text = refParam.name;

        }
    }

    void UpdateState()
    {
        UpdateLabel();

        int result_cursor = Active_Cursor - scroll;

        for (int a = 0; a < obj_button.Length; a++)
        {
            if (result_cursor == a)
            {
                // A cursor position that has already been drawn is skipped, so the data window
                // refresh and the 0.3 s delay restart only when the cursor changes.
                if (Before_Cursor == Active_Cursor) continue; //Next

                ngui.changeTexture(obj_button[a], "button_032_on");
                edit_window.Org_RefereeData(refereeList[Active_Cursor]);

                // Each move restarts the delay, so fast scrolling does not build a portrait for
                // every referee passed.
                disp_delay = 0.3f;

                Before_Cursor = Active_Cursor;
                
            }
            else
            {
                ngui.changeTexture(obj_button[a], "button_032_off");
            }
        }

        obj_ScrollBar.UpdateKnobPos(scroll, true);


        // The countdown only advances when UpdateState runs, which Update does every frame while
        // selecting; at 60 fps that is 18 frames before RefereeActive.
        if (disp_delay == 0) return;

        disp_delay -= Time.deltaTime;
        if (disp_delay > 0) return;
        // Resetting to exactly 0 makes the early return above skip further redraws until the
        // cursor moves.
        disp_delay = 0;

        RefereeActive(Active_Cursor);
    }

    private void RefereeActive(int Cursor)
    {

        create_refereedisp.flg_view = true;
        // Clears the previous portrait before drawing the newly highlighted referee at a fixed
        // display position.
        create_refereedisp.DestoroySprite();
        create_refereedisp.Draw(true);

        Vector2 DispTargetPos = new Vector2(-0.56f, -0.25f);
        create_refereedisp.InitReferee_RefereeID(refereeList[Cursor], DispTargetPos);
    }

    void Keybord_Input()
    {
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            if (refereeList.Count == 0) return;
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            // Leaving the top visible row scrolls up by one entry. Stepping past entry 0 wraps to
            // the last entry with the final page shown: 20 referees give cursor 19 and scroll 20 -
            // 12 = 8. The clamp keeps scroll at 0 when everything fits on one page.
            Active_Cursor--;
            if (Active_Cursor < scroll)
            {
                scroll -= 1;
            }
            if (Active_Cursor < 0)
            {
                Active_Cursor = refereeList.Count-1;
                scroll = refereeList.Count - BUTTON_MAX;
                if (scroll < 0)
                {
                    scroll = 0;
                }
            }
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            if (refereeList.Count == 0) return;
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            // Passing the bottom visible row (scroll + 11) scrolls down by one entry, and going
            // past the last entry wraps to the top with scroll reset.
            Active_Cursor += 1;
            if (Active_Cursor > ((BUTTON_MAX - 1) + scroll))
            {
                scroll += 1;

            }
            if (Active_Cursor > refereeList.Count - 1)
            {
                Active_Cursor = 0;
                scroll = 0;
            }
        }
        else if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

            Input_Confirm();
        }
        else if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
            // result keeps the ID given to Open, and Update stops handling input once state leaves
            // Selecting.
            state = State.Cancelled;

        }
        
    }

    /// <summary>
    /// Returns true only when a right click cancels or a left click confirms, which makes
    /// User_Input skip the gamepad for that frame.
    /// </summary>
    bool Mouse_Input()
    {
        if (Input.GetMouseButtonDown(1))
        {
            state = State.Cancelled;
            return true;
        }

        if (!Menu_MouseInput.Check_HitObject())
        {
            Mouse_Cursor = -1;
            return false;
        }

        GameObject obj = Menu_MouseInput.GetHiTObject();
        // Counts the buttons checked without a match; reaching obj_button.Length means the pointer
        // is over none of them.
        int buttonCount = 0;

        //Button
        for (int a = 0; a < obj_button.Length; a++)
        {
            if (obj_button[a] == Menu_MouseInput.GetHiTObject())
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

                    // Clicking a row selects it and confirms it at once, and the list index is the
                    // clicked row plus scroll.
                    if(Active_Cursor - scroll != a)
                    {
                        Active_Cursor = a + scroll;

                    }

                    Input_Confirm();
                    return true;
                }
                else
                {
                    // The wheel scrolls only while the pointer rests on a button.
                    ScrollWheel();

                    //同じならcontinue
                    if (Active_Cursor == a + scroll)
                    {
                        Mouse_Cursor = Active_Cursor - scroll;
                        // continue skips the increment below, so buttonCount stays short of the
                        // length and Mouse_Cursor is kept.
                        continue;
                    }

                    // A pointer still resting on the row it last moved to does not retake the
                    // cursor, so gamepad moves made since then stay in effect.
                    if (Mouse_Cursor == a) continue;

                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

                    Mouse_Cursor = a;
                    Active_Cursor = Mouse_Cursor + scroll;
                }

                break;
            }
            ++buttonCount;
        }

        if (buttonCount >= obj_button.Length)
        {
            Mouse_Cursor = -1;
        }

        //Scroll
        if (obj_ScrollBar.IsHit(obj))
        {
            if (Input.GetMouseButton(0))
            {
                obj_ScrollBar.StartDrag();
            }
            return false;
        }

        return false;
    }

    //普通のスクロール
    void ScrollWheel()
    {

        // No scrolling happens when every referee fits on screen.
        if (refereeList.Count <= BUTTON_MAX) return;

        int buf_scroll = scroll;
        scroll = Menu_MouseInput.Input_ScrollWheel(scroll);
        if (scroll < 0) scroll = 0;
        // Clamps to the last page, then shifts the cursor by the same amount so it stays on its
        // visible row: with scroll 8 and cursor 10 (row 2), scrolling to 5 gives cursor 7.
        if (scroll > refereeList.Count - BUTTON_MAX)
        {
            scroll = refereeList.Count - BUTTON_MAX;
        }

        //移動未同一禁止
        if (scroll == buf_scroll) return;

        //ずらした分カーソルも移動
        int cur = Active_Cursor - buf_scroll;
        Active_Cursor = scroll + cur;
    }

    bool Input_DragScroll()
    {
        // Follows the knob while the left button is held and moves the cursor with the page, like
        // ScrollWheel. Returns true only when the page changed, which skips other input for that
        // frame. Releasing the button ends the drag.
        if (!obj_ScrollBar.IsDragging()) return false;

        if (Input.GetMouseButton(0))
        {
            int buf_scroll = scroll;

            scroll = obj_ScrollBar.Drag(true);

            if (scroll == buf_scroll) return false;

            //ずらした分カーソルも移動
            int cur = Active_Cursor - buf_scroll;
            Active_Cursor = scroll + cur;

            return true;

        }

        obj_ScrollBar.EndDrag();
        return false;
    }


    void Input_Confirm()
    {
        result = refereeList[Active_Cursor];
        state = State.Selected;
    }

    void User_Input()
    {

        // Input priority is an active drag first, then the mouse, then the gamepad.
        if (Input_DragScroll()) return;
        if (Mouse_Input()) return;

        Keybord_Input();
    }

    void Update()
    {
        //Check state
        if (state != State.Selecting) return;


        //カーソルの位置変更
        User_Input();

        //そのカーソルの人の絵をだしたりしたり！
        UpdateState();

    }

}
