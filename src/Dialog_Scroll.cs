/*
 * Shows a popup list of text choices five buttons at a time, with arrow indicators and wrap-around
 * scrolling. The caller supplies the labels through SetLabel, sets the starting selection,
 * position and optional default text, and sets wait_time to delay input. Update then steps through
 * fading in, reading input until a confirm or cancel, pausing briefly, fading out and clearing
 * flg_Active. Active_Cursor is an absolute index into button_label, and label_num is the index of
 * the first visible label. The highlighted button is their difference, which every handler keeps
 * between 0 and 4.
 */
using System.Collections.Generic;
using UnityEngine;


public class Dialog_Scroll : MonoBehaviour
{
    /// <summary>
    /// Number of buttons on screen; the code also hard-codes 5 in several loops and bounds.
    /// </summary>
    const int REGISTER_BUTTON_MAX = 5;

    private Ngui_Lib ngui;        
    private GameObject Obj_Base_Plane;
    private GameObject[] Obj_Cursor;
    private GameObject[] Obj_Button;
    private GameObject[] Obj_Label;

    public bool flg_Active;
    /// <summary>
    /// Never changed within this dialog, so it keeps whatever value the caller gives it.
    /// </summary>
    public bool flg_Return;

    private int Active_Cursor;
    /// <summary>
    /// Visible button index last under the mouse, or -1 when the pointer is over nothing; it stops
    /// the hover sound from repeating.
    /// </summary>
    private int mouse_pos;

    private int label_num;
    private string result_text;
    private float Plane_alpha;

    private float move_time;
    /// <summary>
    /// Seconds during which input is ignored; labels and arrows keep updating while it counts down.
    /// </summary>
    public float wait_time;

    private Vector3[] base_curosrpos;

    private List<string> button_label;
    private int Seq;

    /// <summary>
    /// Set on a gamepad cancel, a right-click, or a left-click outside any hit object; result_text
    /// then keeps its earlier value.
    /// </summary>
    public bool flg_Cancel;

    private float delay;
  
    public string Get_Result()
    {
        return this.result_text;
    }
    public int Get_ResultCurosrNum()
    {
        return this.Active_Cursor;
    }

    /// <summary>
    /// Sets the result returned if the dialog is cancelled, because a cancel leaves result_text
    /// untouched.
    /// </summary>
    public void Set_Former(string str)
    {
        this.result_text = str;

    }
    /// <summary>
    /// Sets the initial selection; if it lies beyond the first page, the window scrolls so it is on
    /// the bottom row. For example, cursor 7 gives label_num 3, so labels 3 to 7 show with the
    /// cursor on button 4.
    /// </summary>
    public void Get_Cursor(int cursor)
    {
        this.Active_Cursor = cursor;
        if (this.Active_Cursor > REGISTER_BUTTON_MAX - 1)
        {
            this.label_num = this.Active_Cursor - 4;
        }
    }
    /// <summary>
    /// Places the list relative to the given point, using a different offset when flg is true.
    /// </summary>
    public void Set_Position( Vector3 pos  ,bool flg = false)
    {
       
        if(flg)
        {
            pos.y = pos.y - 133.5f; 
            this.Obj_Base_Plane.transform.localPosition = pos;
            return;
        }
        pos.x = pos.x - 27;
        pos.y = pos.y - (77); 
        this.Obj_Base_Plane.transform.localPosition = pos;

      
    }
    public void SetLabel(List<string> str)
    {
        this.button_label = str;
    }

    // Use this for initialization
    void Awake()
    {
        // The two arrow positions are saved so that CursorAnime can animate them as offsets from
        // their rest positions.
        this.Obj_Base_Plane = this.transform.Find("BasePlane").gameObject;

        this.Obj_Cursor = new GameObject[2];
        this.base_curosrpos = new Vector3[2];
        this.Obj_Cursor[0] = this.transform.Find("BasePlane/CursorUp").gameObject;
        this.Obj_Cursor[1] = this.transform.Find("BasePlane/CursorDown").gameObject;
        this.base_curosrpos[0] = this.Obj_Cursor[0].transform.localPosition;
        this.base_curosrpos[1] = this.Obj_Cursor[1].transform.localPosition;

        this.Obj_Button = new GameObject[REGISTER_BUTTON_MAX];
        this.Obj_Label = new GameObject[REGISTER_BUTTON_MAX];
       
        this.button_label = new List<string>();

        for (int i = 0; i < REGISTER_BUTTON_MAX; ++i)
        {
            this.Obj_Button[i] = this.transform.Find("BasePlane/Button" + (1+i)).gameObject;
            // Each button gets a collider so that mouse hit tests can find it.
            Ngui_Lib.AddBoxCollider(this.Obj_Button[i], -30.0f); 
            this.Obj_Label[i] = this.transform.Find("BasePlane/Button" + (1 + i) + "/Label").gameObject;
            
        }
       
        this.flg_Active = true;
        return;
    }


    /// <summary>
    /// Lights only the button at the cursor's visible index and turns the rest off.
    /// </summary>
    void ChangeState()
    {
        int bef_cursor_pos = this.Active_Cursor - this.label_num;
        for ( int i =0; i<5; ++i)
        {
            if( i == bef_cursor_pos)
            {
                this.ngui.changeTexture(this.Obj_Button[i], "button_032_on" );
                
            }
            else
            {
                this.ngui.changeTexture(this.Obj_Button[i], "button_032_off");
            }
        }
        
        return;
    }
   
    /// <summary>
    /// Fades the base plane in or out and returns true when the fade is done. Fading in adds 10
    /// alpha per second, so it takes about a tenth of a second. Fading out multiplies by 0.8 each
    /// frame, so it depends on frame rate: from 1.0 it ends after 18 frames, when alpha drops below
    /// 0.02.
    /// </summary>
    bool Update_AlphaAnim(bool flg)
    {
        bool ret = false;
        if (flg == false)
        {
            Plane_alpha += Time.deltaTime * 10;
            if (Plane_alpha > 1.0f)
            {
                ret = true;
                Plane_alpha = 1.0f;
            }
        }
        else
        {
            Plane_alpha *= 0.8f;
            if (Plane_alpha < 0.02f)
            {
                ret = true;
                Plane_alpha = 0.0f;
            }
        }

        Ngui_Lib.change_color_alpha(this.Obj_Base_Plane, Plane_alpha);
        return ret;
    }

    /// <summary>
    /// Writes labels label_num to label_num + 4 into the buttons, so button_label must hold at
    /// least label_num + 5 strings.
    /// </summary>
    void ChangeLabel()
    {
        for( int i =0; i < 5; ++i)
        {

            Ngui_Lib.setText(this.Obj_Label[i ], this.button_label[i+ this.label_num] );
        }

    }
    /// <summary>
    /// Moves the up arrow upward and the down arrow downward by move_time, which grows at 8 units
    /// per second and restarts after passing 4, giving a loop of about half a second. An arrow is
    /// hidden when there is nothing more to scroll toward in its direction.
    /// </summary>
    void CursorAnime()
    {
        this.move_time += Time.deltaTime*8;
        Vector3 pos;
        for (int i = 0; i < 2; ++i)
        {
            this.Obj_Cursor[i].SetActive(true);
            pos = this.base_curosrpos[i];
            if( i == 0 )
            {
                pos.y = pos.y + this.move_time;
            }
            else
            {
                pos.y = pos.y - this.move_time;
            }
            this.Obj_Cursor[i].transform.localPosition = pos;
        }

        if (this.label_num ==0)
        {
            this.Obj_Cursor[0].SetActive(false);
        }
        if( this.label_num == this.button_label.Count - 5)
        {
            this.Obj_Cursor[1].SetActive(false);
        }
        if( this.move_time > 4.0f)
        {
            this.move_time = 0;
        }


    }
    bool UserInput()
    {

        bool ret = false;

        // Labels and arrows are refreshed every frame before the wait check, so scroll changes
        // show even while input is blocked.
        this.ChangeLabel();
        this.CursorAnime();

       
      if(this.wait_time > 0.0f)
        {
            this.wait_time -= Time.deltaTime;
            return false;
        }
       
        // Holding NextPage while pressing up jumps back 10 entries. A result from -9 to -1 clamps
        // to 0, and only a jump from 0 itself wraps to the last entry. For example, with 30
        // labels, cursor 5 goes to 0 and cursor 0 goes to 29.
        if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
            this.Active_Cursor -= 10;

            if (this.Active_Cursor < 0 && this.Active_Cursor > -10)
            {
                this.Active_Cursor = 0;
            }
            if( this.Active_Cursor < -9)
            {
                this.Active_Cursor = this.button_label.Count-1;
            

            }
            // After a jump, the window is placed so that the cursor is on the bottom row, or at
            // the top of the list if it is near the start.
            this.label_num = this.Active_Cursor - 4;
            if (this.label_num < 0) { this.label_num = 0; }
            this.ChangeState();
            return false;
        }
        // Holding NextPage while pressing down jumps ahead 10. Overshooting the end by up to 9
        // clamps to the last entry, and only a jump from the last entry wraps to 0. For example,
        // with 30 labels, cursor 25 goes to 29 and cursor 29 goes to 0.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage) )
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
            this.Active_Cursor += 10;

            if (this.Active_Cursor > this.button_label.Count-1 && this.Active_Cursor < this.button_label.Count +10-1)
            {
                this.Active_Cursor = this.button_label.Count - 1;
            }
            if (this.Active_Cursor >= this.button_label.Count + 10 - 1)
            {
                this.Active_Cursor = 0;
            }
            this.label_num = this.Active_Cursor - 4;
            if (this.label_num <0) { this.label_num = 0; }
            this.ChangeState();
            return false;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
            this.Active_Cursor--;
            // The window scrolls only when the cursor moves above its top row, so the cursor moves
            // freely within the visible five.
            if (this.Active_Cursor < this.label_num)
            {
                this.label_num--;
            }

            // Moving up from the first entry wraps to the last one and shows the final page.
            if (this.Active_Cursor < 0)
            {
                this.Active_Cursor = this.button_label.Count - 1;
                this.label_num = this.button_label.Count - 5;
                if (this.label_num < 0) { this.label_num = 0; }
            }

            this.ChangeState();
            return ret;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);

            this.Active_Cursor++;
            // The window scrolls down only when the cursor passes the bottom visible row; moving
            // past the last entry resets both the cursor and the window to the top.
            if (this.Active_Cursor > REGISTER_BUTTON_MAX - 1 + this.label_num)
            {
                this.label_num++;
            }

            if (this.Active_Cursor > this.button_label.Count - 1)
            {
                this.Active_Cursor = 0;
                this.label_num = 0;
            }

            this.ChangeState();

            return ret;
        }
        // Confirm and cancel are both checked without returning, and mouse input is still read
        // afterward, so any of the three can end input in this frame.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
            this.ngui.changeTexture(this.Obj_Button[this.Active_Cursor - label_num], "button_032_active");
            this.result_text = this.button_label[Active_Cursor];
            ret = true;
        }
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
            this.flg_Cancel = true;
            ret = true;
        }


        if (this.Mouse_Input())
        {
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// Applies the wheel to the window, wrapping between the first page and the last page, which
    /// starts at Count - 5. It then shifts the cursor by the same amount so that it stays on the
    /// same visible button. For example, with label_num 3 and cursor 5, a step to 4 moves the
    /// cursor to 6.
    /// </summary>
    void ScrollWheel()
    {
        int bef = this.label_num;
        this.label_num = Menu_MouseInput.Input_ScrollWheel(this.label_num);
        if(this.label_num == bef)
        {
            return;
        }

            if (this.label_num < 0)
            {
                this.label_num = this.button_label.Count - 5;
               
            }
            if( this.label_num > this.button_label.Count-5)
            {
                this.label_num = 0;
            }
            this.Active_Cursor = this.Active_Cursor - bef;
            this.Active_Cursor = this.Active_Cursor + this.label_num;
      


    }
    bool Mouse_Input()
    {
       
        
        // A right-click cancels, and so does a left-click that hits no object.
        if (Input.GetMouseButtonDown(1))
        {

            this.flg_Cancel = true;
            return true;
        }

        if (!Menu_MouseInput.Check_HitObject())
        {
            if ( Input.GetMouseButtonDown(0) )
            {
                this.flg_Cancel = true;
                return true;
            }
            this.mouse_pos = -1;
            return false;
        }

        for (int i = 0; i < this.Obj_Button.Length; ++i)
        {

            // Clicking a button selects the label under it and finishes the dialog; ChangeState
            // runs first if the click moved the cursor.
            if (this.Obj_Button[i] == Menu_MouseInput.GetHiTObject())
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if(this.Active_Cursor != i + this.label_num)
                    {
                        this.mouse_pos = i;
                        this.Active_Cursor = this.mouse_pos + this.label_num;
                        this.ChangeState();
                    }
                    
                    this.ngui.changeTexture(this.Obj_Button[this.mouse_pos], "button_032_active");
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
                    this.result_text = this.button_label[Active_Cursor];

                    return true;
                }
                else
                {
                    // The wheel is read only while the pointer is over one of the buttons.
                    this.ScrollWheel();
                   
                    // When the hovered button changes, the cursor follows it with a sound. If the
                    // hovered button is already the cursor, only mouse_pos is synced, with no
                    // sound.
                    if (this.mouse_pos != i)
                    {
                       
                        if ( Active_Cursor == i + this.label_num)
                        {
                            this.mouse_pos = Active_Cursor - this.label_num;
                            
                        }
                        else
                        {
                            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);

                            this.mouse_pos = i;
                            this.Active_Cursor = this.mouse_pos + this.label_num;
                            this.ChangeState();
                        }
                        
                    }
                }

            }
        }


        return false;
    }
    /// <summary>
    /// Ngui is fetched here rather than in Awake, and the first frame's alpha, highlight, arrows
    /// and labels are set at once, so the caller must call SetLabel before Start runs.
    /// </summary>
    void Start()
    {
        this.ngui = Menu_ResourceManager.Get_Ngui();

        this.Update_AlphaAnim(false);
        this.move_time = 0;
        this.ChangeState();
        this.CursorAnime();
       
        this.ChangeLabel();

    }
    void Update()
    {
        // Steps: 0 fades in, 1 reads input, 2 holds for 0.25 seconds so the pressed highlight is
        // visible, 3 fades out, and 4 clears flg_Active once. After that, Seq is 5 and Update does
        // nothing.
        switch( this.Seq)
        {
            case 0:
                if( this.Update_AlphaAnim(false))
                {
                    ++Seq;
                }
                break;
            case 1:
                if(this.UserInput())
                {
                    delay = 0;
                    ++Seq;
                }
                break;
            case 2:
                this.delay += Time.deltaTime;
                if( this.delay > 0.25f)
                {
                    ++Seq;
                }
                break;
            case 3:
               
                if(this.Update_AlphaAnim(true))
                {
                    ++Seq;
                }
                break;
            case 4:
                this.flg_Active = false;
                ++Seq;
                break;
        }
        
    }

}
