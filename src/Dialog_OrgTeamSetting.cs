/*
 * Runs a scrolling list of the player organization's groups, leaving out group 0. It shows 14 rows
 * at a time and opens a team information dialog for the chosen group. Awake builds one button per
 * group. Start and every Update then reapply the content offset, the scrollbar knob position and
 * the highlight from two shared values: Active_Cursor, the highlighted row, and scroll_limit_num,
 * the index of the bottom visible row. Input is tried in order: an open sub-dialog blocks
 * everything, then the mouse, then the gamepad or keyboard. When the sub-dialog closes, the list
 * is rebuilt from current data and the cursor and scroll are pulled back by any rows that
 * disappeared.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dialog_OrgTeamSetting : MonoBehaviour
{
    /// <summary>
    /// Rows visible at once. The literal 13 used throughout is the index of the last visible row on
    /// the first page, MAX_LIST_BUTTON - 1.
    /// </summary>
    private const int MAX_LIST_BUTTON = 14;
    private int button_max = 1;
    private GameObject Obj_Base_Plane;
    private GameObject Obj_Scroll;
    private GameObject Obj_ScrollBar;
    /// <summary>
    /// Button i shows group group_list[i], which is group i + 1.
    /// </summary>
    private GameObject[] Obj_Button;
    private GameObject prefab_button_team;
    private GameObject prefab_Dialog_TeamInformation;

    private int Active_Cursor;
    /// <summary>
    /// Row that ChangeState last highlighted. Start sets it to -1 so the first highlight always
    /// happens.
    /// </summary>
    private int Before_Cursor;
    /// <summary>
    /// Row the pointer last hovered, or -1 when it is over nothing, so the hover sound plays only
    /// on moving to a new row.
    /// </summary>
    private int Mouse_Cursor = 0;
    /// <summary>
    /// Holds the scroll_limit_num value that ChangeScroll last applied, so button visibility is
    /// recomputed only when the scroll changes.
    /// </summary>
    private int scroll_num;
    /// <summary>
    /// Index of the bottom visible row. The window is scroll_limit_num - 13 through
    /// scroll_limit_num, and its lowest value is 13.
    /// </summary>
    private int scroll_limit_num;
    /// <summary>
    /// Pixels the scrollbar knob moves for each row scrolled past the first page.
    /// </summary>
    private float barShift_num;
    private bool flg_drag_on = false;
    private Vector3 base_scrollpos;
    private Vector3 base_barpos;

    private Button_TeamList edit_button_team;

    private List<int> group_list;
    /// <summary>
    /// Scroll value before the latest change. UpdateCursorPos shifts by the difference, and the
    /// downward moves use it to avoid scrolling back up.
    /// </summary>
    private int before_scroll_limit_num;

    /// <summary>
    /// Builds the buttons and sizes the scrollbar from the current group count. It is also called
    /// to rebuild the list after the sub-dialog closes, so the prefab and Obj_Scroll must already
    /// be set.
    /// </summary>
    public void InitButton()
    {
        FP_OrgData playerOrganization = FP_ProgressData.GetCurrent().Get_playerOrganization();
        // One less than the group count because group 0 gets no button.
        button_max = FP_ProgressData.GetCurrent().Get_playerOrganization().group.Count - 1;
        Obj_Button = new GameObject[button_max];
        // The first row sits at y 256 and each next row 40 below it. Scroll_Shift moves the
        // content by the same 40 per row.
        Vector3 localPosition = new Vector3(0f, 256f, 0f);
        group_list = new List<int>();
        for (int i = 1; i < playerOrganization.group.Count; i++)
        {
            group_list.Add(i);
        }

        for (int j = 0; j < button_max; j++)
        {
            this.Obj_Button[j] = (GameObject)Instantiate(prefab_button_team);
            edit_button_team = Obj_Button[j].GetComponent<Button_TeamList>();
            edit_button_team.Set_Active(false, TEAM.GROUP);
            edit_button_team.Set_Label(playerOrganization.Get_GroupName(group_list[j], 1));
            this.Obj_Button[j].transform.parent = this.Obj_Scroll.transform;
            this.Obj_Button[j].transform.localPosition = localPosition;
            this.Obj_Button[j].transform.localScale = Vector3.one;
            localPosition.y = localPosition.y - 40f;
        }
        this.Obj_ScrollBar = base.transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;
        UISprite scrollbar_sprite = Obj_ScrollBar.GetComponent<UISprite>();
        UIWidget component3 = scrollbar_sprite.GetComponent<UIWidget>();
        // With 28 buttons the ratio is 2, so the knob is 280 of the 560-pixel track. With 14 or
        // fewer buttons the ratio stays 1, giving a full-length knob.
        float pageRatio = ((float)button_max) / MAX_LIST_BUTTON;
        if (pageRatio < 1f)
        {
            pageRatio = 1f;
        }
        float knobHeight = 560f / pageRatio;
        if (knobHeight < 20f)
        {
            knobHeight = 20f;
        }
        component3.height = (int)knobHeight;
        localPosition = this.Obj_ScrollBar.transform.localPosition;
        // Places the knob's top edge at the top of a 560-high track centred on 0.
        localPosition.y = 280f - (((float)component3.height) / 2f);
        base_barpos = localPosition;
        Ngui_Lib.AddBoxCollider(this.Obj_ScrollBar, 0f);
        GameObject gameObject = base.transform.Find("BasePlane/ScrollBar").gameObject;
        if (pageRatio > 1f)
        {
            // Spreads the knob's free travel over the rows beyond the first page. For 28 buttons:
            // (560 - 280) / 14 = 20 pixels per row.
            barShift_num = ((float)(560 - component3.height)) / ((float)((button_max - 1) - 13));
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The scroll base position is captured before any shifting, and both prefabs are loaded before
    /// InitButton, which instantiates the button prefab.
    /// </summary>
    private void Awake()
    {
        button_max = 1;
        this.Obj_Base_Plane = base.transform.Find("BasePlane").gameObject;
        this.Obj_Scroll = base.transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
        this.base_scrollpos = this.Obj_Scroll.transform.localPosition;
        this.Obj_Base_Plane.transform.localPosition = new Vector3(10f, 0f, 0f);
        this.prefab_button_team = (GameObject)Resources.Load("Interface/Prefab/Button_TeamList", typeof(GameObject));
        this.prefab_Dialog_TeamInformation = (GameObject)Resources.Load("Interface/Prefab/Dialog_TeamInformation", typeof(GameObject));
        InitButton();
    }

    /// <summary>
    /// Shows only buttons with index in [top, bottom) and hides the rest. It runs only when
    /// scroll_limit_num differs from the value applied last time.
    /// </summary>
    private void ChangeScroll(int top, int bottom)
    {
        if (scroll_num == this.scroll_limit_num)
        {
            return;
        }
        for (int i = 0; i < this.button_max; i++)
        {
            if (top <= i && bottom > i)
            {
                Obj_Button[i].SetActive(true);
            }
            else
            {
                Obj_Button[i].SetActive(false);
            }
        }
        scroll_num = scroll_limit_num;
    }

    /// <summary>
    /// Derives the visible window from scroll_limit_num and moves the highlight to Active_Cursor.
    /// Rows past the array end are skipped when there are fewer than 14 buttons.
    /// </summary>
    private void ChangeState()
    {
        int top = 0;
        int bottom = MAX_LIST_BUTTON;
        if (this.scroll_limit_num >= MAX_LIST_BUTTON)
        {
            top = this.scroll_limit_num - 13;
            bottom = this.scroll_limit_num + 1;
        }
        ChangeScroll(top, bottom);
        for (int i = top; i < bottom; i++)
        {
            if (i >= Obj_Button.Length)
            {
                continue;
            }
            edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();
            if (i == Active_Cursor)
            {
                // Already highlighted, so Set_Active is not called again every frame.
                if (Before_Cursor == Active_Cursor)
                {
                   continue;
                }
                Before_Cursor = Active_Cursor;
                edit_button_team.Set_Active(true, TEAM.GROUP);
            }
            else
            {
                edit_button_team.Set_Active(false, TEAM.GROUP);
            }
        }
    }

    /// <summary>
    /// Checks inputs in priority order: confirm, cancel, page up, page down, then single-step up
    /// and down. Only one action is handled per frame.
    /// </summary>
    private void Keybord_Input()
    {
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            Set_TeamInformation();
            return;
        }
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            Input_Cancel();
            return;
        }
        // CursorUp held together with NextPage moves the cursor 10 rows up.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
        {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Active_Cursor -= 10;
            // Landing between -9 and -1 clamps to 0. It does not return, so the window check below
            // then scrolls to the top; from limit 20 and cursor 8, the cursor goes to 0 and the
            // limit to 13.
            if (Active_Cursor < 0 && Active_Cursor > -10)
            {
                Active_Cursor = 0;
                Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
            }
			// Starting from row 0, the -10 result wraps to the last row and scrolls to the bottom.
			if (Active_Cursor <= -10)
			{
				Active_Cursor = button_max - 1;
				scroll_limit_num = Active_Cursor;
                Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
				return;
			}
			// The cursor is above the window's top row, so scroll until it becomes the top row.
			if (Active_Cursor <= scroll_limit_num - MAX_LIST_BUTTON)
			{
				scroll_limit_num = Active_Cursor + 13;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
				return;
			}
            return;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
        {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Active_Cursor += 10;
			// For 30 buttons, only a move from row 29 reaches 39 and wraps to the top. From row
			// 25, the result 35 is clamped to 29 below.
			if (Active_Cursor >= button_max + 10 - 1)
			{
                Active_Cursor = 0;
				scroll_limit_num = 13;
                Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
				return;
			}
			if (Active_Cursor > button_max - 1 && Active_Cursor < button_max + 10 - 1)
			{
				Active_Cursor = button_max - 1;
			}
			scroll_limit_num = Active_Cursor;
			// The cursor is still inside a window that is already lower, so keep that window
			// rather than scrolling back up.
			if (before_scroll_limit_num > scroll_limit_num)
			{
				scroll_limit_num = before_scroll_limit_num;
				return;
			}
			Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
			before_scroll_limit_num = scroll_limit_num;
			return;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // The cursor is on the top visible row, so scroll up by one before it moves past the
            // window.
            if (Active_Cursor == this.scroll_limit_num - 13)
            {
				scroll_limit_num--;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
            }
            Active_Cursor--;
			if (Active_Cursor >= MAX_LIST_BUTTON)
			{
                // ボタンが表示されるスクロールの場合は判定を行わない
				return;
			}
			// Moving up from row 0 wraps to the last row. Only lists longer than one page scroll
			// to the bottom.
			if (Active_Cursor < 0)
			{
				Active_Cursor = button_max - 1;
                // ボタンが表示されない場合はスクロールしない
				if (button_max < MAX_LIST_BUTTON)
				{
					return;
				}
				scroll_limit_num = button_max - 1;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
				return;
			}
            return;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// On the last row of a multi-page list, wrap to the top and reset the scroll.
			if (Active_Cursor == button_max - 1 && button_max >= MAX_LIST_BUTTON)
			{
				Active_Cursor = 0;
				scroll_limit_num = 13;
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
				return;
			}
			Active_Cursor++;
			// Past the first page, the cursor becomes the bottom row unless the window is already
			// further down.
			if (Active_Cursor >= MAX_LIST_BUTTON)
			{

				scroll_limit_num = Active_Cursor;
				if (before_scroll_limit_num > scroll_limit_num)
				{
					scroll_limit_num = before_scroll_limit_num;
					return;
				}
				Mouse_Cursor = UpdateCursorPos(Mouse_Cursor);
				before_scroll_limit_num = scroll_limit_num;
				return;
			}
			// Only lists shorter than a page reach this point past the end, and they wrap to row
			// 0.
			if (Active_Cursor > button_max - 1)
			{
				Active_Cursor = 0;
			}
			return;
        }
    }

    /// <summary>
    /// カーソルのポジションを取得
    /// </summary>
    /// <param name="cursor">カーソルのポジションを入力</param>
    /// <returns>カーソルのポジションを返す。</returns>
    private int UpdateCursorPos(int cursor)
    {
        // キーボードでの操作はマウスカーソルの座標をキープする
        if (Menu_MouseInput.flg_keep_cursor)
        {
            return cursor;
        }
        // Shifts the index by how far the scroll moved: cursor + (scroll_limit_num -
        // before_scroll_limit_num). For example, 5 + (20 - 13) = 12. Callers must call this before
        // updating before_scroll_limit_num.
        cursor = before_scroll_limit_num - cursor;
        return scroll_limit_num - cursor;
    }

    /// <summary>
    /// スクロールバーの移動
    /// </summary>
    private void ScrollBar_Shift()
    {
        int hiddenRows = 0;
        Vector3 localPosition = base_barpos;
        // Rows scrolled past the first page. At the top this is 0, leaving the knob at
        // base_barpos.
        hiddenRows = scroll_limit_num - 13;
        if (hiddenRows <= 0)
        {
            hiddenRows = 0;
        }
        localPosition.y -= barShift_num * hiddenRows;
        Obj_ScrollBar.transform.localPosition = localPosition;
    }

    /// <summary>
    /// スクロールの移動
    /// </summary>
    private void Scroll_Shift()
    {
        int hiddenRows = 0;
        Vector3 localPosition = base_scrollpos;
        hiddenRows = scroll_limit_num - 13;
        if (hiddenRows <= 0)
        {
            hiddenRows = 0;
        }
        // Raises the content one 40-pixel row per hidden row. At limit 20, seven rows are hidden
        // and the content rises 280.
        localPosition.y += 40f * hiddenRows;
        Obj_Scroll.transform.localPosition = localPosition;
    }

    /// <summary>
    /// スクロールホイールの動作設定
    /// </summary>
    private void ScrollWheel()
    {
        // Only lists longer than one page react to the wheel.
        if (button_max <= MAX_LIST_BUTTON)
        {
            return;
        }
        scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);
        // Scrolling past either end wraps to the other end.
        if (scroll_limit_num < 13)
        {
            scroll_limit_num = button_max - 1;
        }
        if (scroll_limit_num > button_max - 1)
        {
            scroll_limit_num = 13;
        }
        before_scroll_limit_num = scroll_limit_num;
    }

    /// <summary>
    /// マウスが押された際の動作を行う
    /// </summary>
    private bool Mouse_Input()
    {
        // Returns true when the mouse consumed the frame, so keyboard input is skipped. An active
        // scrollbar drag takes precedence, then cancel by return input or right click.
        if (Mouse_Drag_Input())
        {
            return true;
        }
        if (Menu_MouseInput.Input_Return() || Input.GetMouseButtonDown(1))
        {
            Input_Cancel();
            return true;
        }
        // Pointer over nothing: clear the hover row and let the keyboard handle the frame.
        if (!Menu_MouseInput.Check_HitObject())
        {
            Mouse_Cursor = -1;
            return false;
        }
        for (int i = 0; i < button_max; i++)
        {
            edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();
            if (edit_button_team.InputMouse())
            {
                if (Input.GetMouseButtonDown(0))
                {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					Mouse_Cursor = i;
					Active_Cursor = Mouse_Cursor;
					Set_TeamInformation();
                    return true;
                }
                // The wheel is read only while the pointer is over a button.
                ScrollWheel();

                if (i == Mouse_Cursor)
                {
                    continue;
                }

                // カーソルの表示状態が同じだと音が鳴らない
                if (Active_Cursor == i)
                {
					Mouse_Cursor = Active_Cursor;
					continue;
				}

				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                Mouse_Cursor = i;
                Active_Cursor = Mouse_Cursor;
            }
        }
        // スクロールバーを掴む判定
        if (Obj_ScrollBar == Menu_MouseInput.GetHiTObject())
        {
            // Pressing on the knob starts a drag. Mouse_Drag_Input handles it from the next frame
            // until the button is released.
            if (Input.GetMouseButton(0))
            {
                flg_drag_on = true;
            }
            return true;
        }

        return false;
    }

    private bool Mouse_Drag_Input()
    {
        if (!flg_drag_on)
        {
            return false;
        }
        
        if (Input.GetMouseButton(0))
        {
            Menu_MouseInput.DragScrollBar(Obj_ScrollBar, false);
            // Converts the knob offset into rows, truncating. With 20 pixels per row, a knob 150
            // below the top gives 7.5, then 7, so the limit is 20, clamped to 13 through the last
            // index.
            float scrolledRows = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;
            scrolledRows /= barShift_num;
            scroll_limit_num = ((int)scrolledRows) + 13;
            if (scroll_limit_num < 13)
            {
                scroll_limit_num = 13;
            }
            if (scroll_limit_num > button_max - 1)
            {
                scroll_limit_num = button_max - 1;
            }
            // Moves the highlight with the content so it stays on the same screen row, unless the
            // cursor is being kept.
            Active_Cursor = UpdateCursorPos(Active_Cursor);
            before_scroll_limit_num = scroll_limit_num;
            return true;
        }
        else
        {
            flg_drag_on = false;
            return false;
        }
    }

    private void Input_Cancel()
    {
        // Hands control back to the main menu and removes this dialog.
        FP_MainMenu_Stable.inst.enabled = true;
        Destroy(gameObject);
    }

    private void User_Input()
    {
        // While the team information dialog is open, this dialog takes no input.
        if (Result_TeamInformation())
        {
            return;
        }
        if (Mouse_Input())
        {
            return;
        }
        Keybord_Input();
    }

    void Start()
    {
        this.Active_Cursor = 0;
        this.scroll_num = 0;
        this.Before_Cursor = -1;
        this.scroll_limit_num = 13;
        before_scroll_limit_num = scroll_limit_num;
        Scroll_Shift();
        ScrollBar_Shift();
        ChangeState();
    }

    void Update()
    {
        // Applies input first so the scroll, scrollbar and highlight reflect it in the same frame.
        User_Input();
        Scroll_Shift();
        ScrollBar_Shift();
        ChangeState();
    }

    // dialog handling

    private int Before_button_max;
    private GameObject Obj_Dialog;
    private Dialog_OrgTeamInformation dialog_org_teamInformation;

    private void Set_TeamInformation()
    {
        // Reuses the information dialog prefab, swapping its Dialog_TeamInformation component for
        // Dialog_OrgTeamInformation. The new component is set up with the selected group index,
        // which is Active_Cursor + 1.
        Obj_Dialog = (GameObject)Instantiate(prefab_Dialog_TeamInformation);
        Destroy(Obj_Dialog.GetComponent<Dialog_TeamInformation>());
        Obj_Dialog.transform.localScale = Vector3.one;
        dialog_org_teamInformation = Obj_Dialog.AddComponent<Dialog_OrgTeamInformation>();
        dialog_org_teamInformation.ButtonInit(group_list[Active_Cursor]);
        Obj_Base_Plane.SetActive(false);
        // Button count before the sub-dialog, compared after it closes to count removed groups.
        Before_button_max = Obj_Button.Length;
    }

    private bool Result_TeamInformation()
    {
        if (dialog_org_teamInformation == null)
        {
            return false;
        }
        // The sub-dialog is still open, so keep blocking input.
        if (dialog_org_teamInformation.flg_Active)
        {
            return true;
        }
        // The sub-dialog has finished. Rebuild the buttons from the organization's current groups,
        // and reset scroll_num so ChangeScroll reapplies visibility to the new buttons.
        for (int i = 0; i < Obj_Button.Length; i++)
        {
            Destroy(Obj_Button[i]);
        }
        scroll_num = 0;
        InitButton();
        Obj_Base_Plane.SetActive(true);
        Scroll_Shift();
        ScrollBar_Shift();
        ChangeState();
        // InitButton leaves every button unhighlighted, and ChangeState skips the cursor row
        // because Before_Cursor already equals it, so the highlight is set directly.
        if (dialog_org_teamInformation.flg_Cancel)
        {
            edit_button_team = Obj_Button[Active_Cursor].GetComponent<Button_TeamList>();
            edit_button_team.Set_Active(true, TEAM.GROUP);
            dialog_org_teamInformation = null;
            Destroy(Obj_Dialog);
            return true;
        }
        dialog_org_teamInformation = null;
        Destroy(Obj_Dialog);
        // No groups are left to list, so close this dialog as well.
        if (Obj_Button.Length == 0)
        {
            Input_Cancel();
            return true;
        }
        // Number of buttons that disappeared. With 20 buttons, cursor 19 and one group removed,
        // the cursor is now past the end and drops to 18. The scroll limit is pulled back the same
        // way.
        int removedCount = Before_button_max - Obj_Button.Length;
        if (Active_Cursor >= Obj_Button.Length)
        {
            Active_Cursor -= removedCount;
            if (Active_Cursor < 0)
            {
                Active_Cursor = 0;
            }
        }
        if (scroll_limit_num >= Obj_Button.Length)
        {
            scroll_limit_num -= removedCount;
            before_scroll_limit_num = scroll_limit_num;
        }
        edit_button_team = Obj_Button[Active_Cursor].GetComponent<Button_TeamList>();
        edit_button_team.Set_Active(true, TEAM.GROUP);
        return true;
    }
}
