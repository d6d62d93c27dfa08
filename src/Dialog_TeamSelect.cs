/*
 * Runs a scrolling pick-list of organizations and their groups as a dialog that fades in, takes
 * input, waits, may fade out, and is stepped once per frame by Update. Start loads the row prefab
 * and InitButton builds one row per shown organization and group in display order. Update then
 * moves through Seq: fade-in, keyboard, pad, mouse and scrollbar-drag input, a short delay, an
 * optional fade-out, and finally clearing flg_Active so the caller can read SelectOrganizationID,
 * SelectGroupID and flg_Cancel. Scroll state is kept in scroll_limit_num, the index of the bottom
 * visible row, and Scroll_Shift, ScrollBar_Shift and ChangeState all derive their output from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//-----------------------------------
//チーム選択ダイアログ処理
//-----------------------------------
public class Dialog_TeamSelect : MonoBehaviour
{
    /// <summary>
    /// Rows visible at once. The visible window is [scroll_limit_num - 13, scroll_limit_num], so
    /// the literal 13 used throughout is this value minus one.
    /// </summary>
    const int MAX_LIST_BUTTON = 14;
   
    /// <summary>
    /// Set in Awake and cleared when Update reaches state 4, so a caller can poll it to know the
    /// dialog has finished.
    /// </summary>
    public bool flg_Active = false;
    /// <summary>
    /// True when the dialog ended by pad cancel or right click, and false after a confirmed choice.
    /// </summary>
    public bool flg_Cancel = false;

    //オブジェクト
    GameObject Obj_Base_Plane;
    GameObject Obj_Scroll;
    GameObject Obj_ScrollBar;
    /// <summary>
    /// Rows in display order, indexed by the same number as Active_Cursor. ButtonEnable holds, per
    /// row, whether confirming that row is allowed.
    /// </summary>
    GameObject[] Obj_Button;
    bool[] ButtonEnable;

    //プレハブ
    GameObject prefab_button_team;

    //アニメーション
    public int  Active_Cursor     = 0;
    /// <summary>
    /// Row that last got the highlighted style in ChangeState. Start sets it to -1 so the first
    /// pass highlights row 0.
    /// </summary>
    int         Before_Cursor;
    /// <summary>
    /// Row under the mouse, or -1 when the pointer is over no row. The cursor sound plays only when
    /// the hovered row differs from this.
    /// </summary>
    int         mouse_pos         = 0;
    /// <summary>
    /// Value of scroll_limit_num when ChangeScroll last toggled row visibility. Row activation is
    /// skipped while the two are equal.
    /// </summary>
    int         scroll_num        = 0;
    /// <summary>
    /// Index of the bottom visible row. 13 means the list is at the top.
    /// </summary>
    public int  scroll_limit_num;
    /// <summary>
    /// Alpha applied to the whole plane, stepped by Update_AlphaAnim between 0 and 1.
    /// </summary>
    float       Plane_alpha       = 0.0f;
    /// <summary>
    /// Knob travel per scrolled row in local units. It stays 0 when the list fits in one page.
    /// </summary>
    float       barShift_num      = 0.0f;

    /// <summary>
    /// The View flags decide whether organization and group rows are built and are read only by
    /// InitButton. The Selectable flags decide whether confirming such a row returns a selection.
    /// </summary>
    bool flg_OrgView = true;
    bool flg_OrgSelectable = true;
    bool flg_GroupView = true;
    bool flg_GroupSelectable = true;
    /// <summary>
    /// Set when a left press lands on the scrollbar knob. While set, UserInput gives each frame to
    /// Mouse_Drag_Input.
    /// </summary>
    bool flg_drag_on = false;

    bool flg_ConfirmToFadeout = true;
    bool flg_CancelToFadeout = true;
    /// <summary>
    /// Starting local positions of the list content and of the knob at its top. Scroll_Shift and
    /// ScrollBar_Shift offset from these.
    /// </summary>
    Vector3 base_scrollpos;
    Vector3 base_barpos;

    /// <summary>
    /// ID of the organization or group under the cursor, or -1. A row index sits in only one of the
    /// two row lists, so at most one of these is not -1.
    /// </summary>
    public int SelectOrganizationID = -1;
    public int SelectGroupID = -1;

    /// <summary>
    /// Per-ID overrides filled by the public setters. An ID absent from a dictionary keeps the
    /// default of enabled and shown.
    /// </summary>
    Dictionary<int, bool> OrgEnable = new Dictionary<int, bool>();
    Dictionary<int, bool> GroupEnable = new Dictionary<int, bool>();
    Dictionary<int, bool> OrgHide = new Dictionary<int, bool>();
    Dictionary<int, bool> GroupHide = new Dictionary<int, bool>();

    private int button_max = 1;
    Button_TeamList edit_button_team;

    /// <summary>
    /// Parallel lists mapping a row index to the organization or group ID it shows. Position k of a
    /// num list pairs with position k of the matching ID list.
    /// </summary>
    List<int> organization_numlist;
    List<int> organization_IDlist;
    List<int> group_numlist;
    List<int> group_IDlist;

    /// <summary>
    /// scroll_limit_num as it stood before the latest scroll. UpdateCursorPos needs it to shift the
    /// cursor by the scroll distance, and the paging code uses it to avoid scrolling back up.
    /// </summary>
    int before_scroll_limit_num;
    //State
    int Seq;
    /// <summary>
    /// Seconds waited in state 2 before leaving the input phase.
    /// </summary>
    float delay;

    /// <summary>
    /// Builds every row and sizes the scrollbar. It first counts rows with the same filters used to
    /// build them, because Obj_Button is allocated from that count and any mismatch would index
    /// past the array.
    /// </summary>
    public void InitButton() {
        SaveData menu = SaveData.GetInst();
        button_max = 0;
        // Loops start at 1, so entry 0 of the organization and group display orders never becomes
        // a row.
        for (int i = 1; i < menu.organizationList.Count; i++) {
            int org = menu.dispOrder_Organization[i];
            if (OrgHide.ContainsKey(org) && OrgHide[org]) {
                continue;
            }
            if (flg_OrgView) {
                ++button_max;
            }
            // Groups follow the organization they belong to, in group display order, even when
            // that organization's own row is not built.
            if (flg_GroupView) {
                for (int j = 1; j < menu.groupList.Count; ++j) {
                    int group = menu.dispOrder_Group[j];
                    GroupInfo info = menu.groupList[group];
                    if (info.organizationID == org) {
                        if (GroupHide.ContainsKey(group) && GroupHide[group]) {
                            continue;
                        }
                        ++button_max;
                    }
                }
            }
        }

        organization_numlist = new List<int>();
        organization_IDlist = new List<int>();
        group_numlist = new List<int>();
        group_IDlist = new List<int>();

        Obj_Button = new GameObject[button_max];
        ButtonEnable = new bool[button_max];

        // Rows go down from y = 256 in 40-unit steps. Scroll_Shift uses the same 40 to move the
        // list one row.
        Vector3 pos = new Vector3(0f, 256.0f, 0f);
        int button_index = 0;

        //ScrollViewの子にボタンを作成
        for (int org = 1; org < menu.organizationList.Count; org++) {
            int organizationID = menu.dispOrder_Organization[org];
            
            if (OrgHide.ContainsKey(organizationID) && OrgHide[organizationID]) {
                continue;
            }

            if (flg_OrgView) {
                GameObject obj = Obj_Button[button_index] = UnityEngine.Object.Instantiate(prefab_button_team);
                edit_button_team = obj.GetComponent<Button_TeamList>();
                edit_button_team.Set_Active(false, TEAM.GROUP);
                edit_button_team.Set_Label(menu.organizationList[organizationID].longName);
                obj.transform.parent = Obj_Scroll.transform;
                obj.transform.localPosition = pos;
                obj.transform.localScale = Vector3.one;

                organization_numlist.Add(button_index);
                organization_IDlist.Add(organizationID);
                // Rows start enabled. The OrgEnable and GroupEnable overrides are applied after
                // all rows exist.
                ButtonEnable[button_index] = true;

                button_index++;
                pos.y -= 40.0f;
            }

            if (flg_GroupView) {
                for (int gr = 1; gr < menu.groupList.Count; gr++) {
                    int groupID = menu.dispOrder_Group[gr];
                    GroupInfo groupInfo = menu.groupList[groupID];
                    if (groupInfo.organizationID == organizationID) {
                        if (GroupHide.ContainsKey(groupID) && GroupHide[groupID]) {
                            continue;
                        }

                        GameObject obj = Obj_Button[button_index] = UnityEngine.Object.Instantiate(prefab_button_team);
                        edit_button_team = obj.GetComponent<Button_TeamList>();
                        edit_button_team.Set_Active(false, TEAM.GROUP);
                        edit_button_team.Set_Label(menu.groupList[groupID].longName);
                        edit_button_team.Set_GroupButton(300);
                        obj.transform.parent = Obj_Scroll.transform;
                        obj.transform.localPosition = pos;
                        obj.transform.localScale = Vector3.one;

                        group_numlist.Add(button_index);
                        group_IDlist.Add(groupID);
                        ButtonEnable[button_index] = true;
                        
                        button_index++;
                        pos.y -= 40.0f;
                    }
                }
            }
        }

        // Only IDs that have a row are looked up. An override for a hidden organization or group
        // has no effect.
        for (int i = 0; i < organization_IDlist.Count; i++) {
            int id = organization_IDlist[i];
            if (OrgEnable.ContainsKey(id)) {
                int index = organization_numlist[i];
                ButtonEnable[index] = OrgEnable[id];
            }
        }

        for (int i = 0; i < group_IDlist.Count; i++) {
            int id = group_IDlist[i];
            if (GroupEnable.ContainsKey(id)) {
                int index = group_numlist[i];
                ButtonEnable[index] = GroupEnable[id];
            }
        }

        Obj_ScrollBar = transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;//ScrollBar取得
        UISprite bar = Obj_ScrollBar.GetComponent<UISprite>();
        UIWidget widget = bar.GetComponent<UIWidget>();
        //ボタン表示数
        float button_num = button_max / (float)MAX_LIST_BUTTON;
        if (button_num < 1) {
            button_num = 1;
        }
        //バー表示数
        float bar_num = 560.0f / button_num;
        if (bar_num < 20) {
            bar_num = 20;
        }
        //バーの大きさ
        widget.height = (int)bar_num;
        //バーの位置
        pos = Obj_ScrollBar.transform.localPosition;
        // Places the knob's center so its top edge sits at y = 280, the top of the track.
        pos.y = 280.0f - (float)(widget.height / 2f);
        base_barpos = pos;
        Ngui_Lib.AddBoxCollider(Obj_ScrollBar, 0f);

        GameObject scroll_bar_plane = transform.Find("BasePlane/ScrollBar").gameObject;
        // The scrollbar appears only when rows exceed one page. Exactly 14 rows gives 1 page and
        // hides it.
        if (button_num > 1) {
            // Spreads the spare track over the button_max - 14 possible scroll steps. With 28 rows
            // that is (560 - 280) / 14 = 20 units per row, so at the bottom the knob has moved 280
            // and its lower edge reaches -280.
            barShift_num = (float)(560 - widget.height) / (float)(button_max - 1 - 13);
            scroll_bar_plane.SetActive(true);
        }
        else {
            scroll_bar_plane.SetActive(false);
        }
    }

    /// <summary>
    /// 組織ボタンの選択状態を変更する
    /// </summary>
    public void SetOrgButtonEnable(int org_id, bool enable) {
        // Only InitButton reads OrgEnable, so calling this after the rows are built changes
        // nothing on screen.
        if (OrgEnable.ContainsKey(org_id)) {
            OrgEnable[org_id] = enable;
        }
        else {
            OrgEnable.Add(org_id, enable);
        }
    }

    /// <summary>
    /// グループボタンの選択状態を変更する
    /// </summary>
    public void SetGroupButtonEnable(int group_id, bool enable) {
        // Like the organization setter, this only affects rows built by a later InitButton.
        if (GroupEnable.ContainsKey(group_id)) {
            GroupEnable[group_id] = enable;
        }
        else {
            GroupEnable.Add(group_id, enable);
        }
    }

    /// <summary>
    /// 組織ボタンの表示状態を変更する
    /// </summary>
    public void SetOrgButtonHide(int org_id, bool hide) {
        // A hidden organization gets no row, but its groups are still listed when group rows are
        // shown.
        if (OrgHide.ContainsKey(org_id)) {
            OrgHide[org_id] = hide;
        }
        else {
            OrgHide.Add(org_id, hide);
        }
    }

    /// <summary>
    /// グループボタンの表示状態を変更する
    /// </summary>
    public void SetGroupButtonHide(int group_id, bool hide) {
        // Read only while InitButton counts and builds rows.
        if (GroupHide.ContainsKey(group_id)) {
            GroupHide[group_id] = hide;
        }
        else {
            GroupHide.Add(group_id, hide);
        }
    }

    /// <summary>
    /// リンクボタンのコライダーのZ位置を調整する
    /// </summary>
    public void ChangeColliderZ(float z) {
        // Moves the colliders of the knob and of each row's BasePlane to depth z. It reads
        // Obj_ScrollBar and Obj_Button, so InitButton must have run first.
        Vector3 pos = new Vector3(0f, 0f, z);
        Ngui_Lib.ChangeWidgetColliderPosition(Obj_ScrollBar, pos);

        for (int i = 0; i < Obj_Button.Length; i++) {
            GameObject basePlane = Obj_Button[i].transform.Find("BasePlane").gameObject;
            Ngui_Lib.ChangeWidgetColliderPosition(basePlane, pos);
        }
    }

    void Awake()
    {
        button_max = 1;

        Obj_Base_Plane  = transform.Find("BasePlane").gameObject;
        // Kept hidden until Start has built the rows and shows the plane again.
        Obj_Base_Plane.SetActive(false);

        Obj_Scroll      = transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
        // Saved as the unscrolled position of the list content.
        base_scrollpos = Obj_Scroll.transform.localPosition;

        Obj_Base_Plane.transform.localPosition = new Vector3(10f, 0f, 0f);

        //アクティブに
        flg_Active = true;
    }

    /// <summary>
    /// Advances the plane alpha by one frame and returns true on the frame it reaches its end.
    /// Fading in (flg false) adds 0.1 per call and stops once past 1.0. Fading out multiplies by
    /// 0.8 and stops below 0.02, which from 1.0 takes 18 calls because 0.8^17 ≈ 0.023 and 0.8^18 ≈
    /// 0.018.
    /// </summary>
    bool Update_AlphaAnim(bool flg)
    {
        bool end_flg = false;
        if( flg == false ) {
            Plane_alpha += 0.1f;
            if( Plane_alpha > 1.0f ) {
                end_flg = true;
                Plane_alpha = 1.0f;
            }
        }
        else {
            Plane_alpha = Plane_alpha * 0.8f;
            if( Plane_alpha < 0.02f ) {
                end_flg = true;
                Plane_alpha = 0.0f;
            }
        }
        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
        return end_flg;
    }

    /// <summary>
    /// リストボタンの処理
    /// </summary>
    void ChangeScroll(int top, int bottom)
    {
        //スクロールの必要がないとき
        if (scroll_num == scroll_limit_num) {
            // When scroll_limit_num has not changed since the last toggle, SetActive is not called
            // on every row again this frame.
            return;
        }
        //ボタンの表示非表示
        int i = 0;
        // Activates rows in [top, bottom) and deactivates all others, so only the current page is
        // active.
        while (i < button_max) {
            if (top <= i && bottom > i) {
                Obj_Button[i].SetActive(true);
            }
            else {
                Obj_Button[i].SetActive(false);
            }
            ++i;
        }
        scroll_num = scroll_limit_num;
    }

    /// <summary>
    /// リストカーソルと状態
    /// </summary>
    void ChangeState()
    {
        // Visible window is [0, 14) at the top, otherwise the 14 rows ending at scroll_limit_num.
        // For example, 20 gives rows 7 to 20.
        int top = 0;
        int bottom = MAX_LIST_BUTTON;

        if (scroll_limit_num >= MAX_LIST_BUTTON) {
            top = scroll_limit_num - 13;
            bottom = scroll_limit_num + 1;
        }

        ChangeScroll(top, bottom);

        bool enable;
        // Non-cursor rows are restyled every frame. The cursor row is restyled only when the
        // cursor has moved, tracked through Before_Cursor.
        for (int i = top; i < bottom; i++) {
            // Covers lists shorter than a page, where bottom (14) exceeds the row count.
            if (i < Obj_Button.Length) {
                edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();
                enable = ButtonEnable[i];
                if (i != Active_Cursor) {
                    edit_button_team.Set_Active(false, TEAM.GROUP);
                    // Organization rows get their own style, or the fixed style when confirming
                    // them is disabled. Group rows keep the plain inactive style in either case.
                    foreach (int cursor in organization_numlist) {
                        if (i == cursor) {
                            if ( enable ) {
                                edit_button_team.Set_Active(false, TEAM.ORGANIZATION);
                            }
                            else {
                                edit_button_team.Set_FixedButton(TEAM.ORGANIZATION);
                            }
                            break;
                        }
                    }
                }
                else {
                    if (Before_Cursor != Active_Cursor) {
                        Before_Cursor = Active_Cursor;
                        edit_button_team.Set_Active(true, TEAM.GROUP);
                        foreach (int cursor in organization_numlist) {
                            if (Active_Cursor == cursor) {
                                edit_button_team.Set_Active(true, TEAM.ORGANIZATION);
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// ユーザー入力
    /// </summary>
    bool UserInput()
    {
        // Returns true when the dialog should leave the input phase after a confirm or cancel.
        // Cursor moves return false.
        bool ret = false;

        // While the knob is being dragged, no pad or mouse input is read.
        if (Mouse_Drag_Input()) {
            return false;
        }

        // 決定キー
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) && ButtonEnable[Active_Cursor]) {
            // Organizations are checked first. A row matches only one list, so if the cursor row
            // is a group or organizations are not selectable, the group check runs next. If
            // neither matches, confirm does nothing and the cancel and cursor checks still run.
            if (flg_OrgSelectable)
            {
                int org_id = GetOrganizationID(Active_Cursor);
                if (org_id != -1)
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
                    SelectOrganizationID = org_id;
                    ret = true;
                    flg_Cancel = false;
                    return ret;
                }
            }

            if (flg_GroupSelectable)
            {
                int group_id = GetGroupID(Active_Cursor);
                if (group_id != -1)
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
                    SelectGroupID = group_id;
                    ret = true;
                    flg_Cancel = false;
                    return ret;
                }
            }
        }

        //中止
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
            ret = true;
            flg_Cancel = true;
            return ret;
        }

        // L
        if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage) ) {
            //カーソル音
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            // Pages up ten rows. Landing between -9 and -1 clamps to row 0. Reaching -10 or lower,
            // which only happens from row 0, wraps to the last row with the window at the bottom.
            Active_Cursor -= 10;
            if( Active_Cursor < 0 && Active_Cursor > -10 ) {
                Active_Cursor = 0;
                mouse_pos = UpdateCursorPos(mouse_pos);
            }
            if( Active_Cursor <= -10 ) {
                Active_Cursor = button_max-1;
                scroll_limit_num = Active_Cursor;
                mouse_pos = UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
                return false;
            }
            // If the cursor is now above the window, scroll so it becomes the top row. With rows
            // 17 to 30 shown, cursor 20 moves to 10 and scroll_limit_num becomes 23, showing rows
            // 10 to 23.
            if( Active_Cursor <= scroll_limit_num - MAX_LIST_BUTTON ) {
                scroll_limit_num = Active_Cursor + 13;
                mouse_pos = UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
                return false;
            }
        }
        // R
        else if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage) ) {
            //カーソル音
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            // Pages down ten rows. Reaching button_max + 9 or more, which only happens from the
            // last row, wraps to row 0 at the top. Landing past the end otherwise clamps to the
            // last row.
            Active_Cursor += 10;
            if( Active_Cursor >= button_max + 10 - 1 ) {
                Active_Cursor = 0;
                scroll_limit_num = 13;
                mouse_pos = UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
                return false;
            }
            else if( Active_Cursor > button_max - 1 && Active_Cursor < button_max + 10 - 1 ) {
                Active_Cursor = button_max-1;
            }
            // The window's bottom follows the cursor, but stays put while the cursor is still
            // inside a window that is further down. With rows 17 to 30 shown, cursor 18 to 28
            // keeps 30.
            scroll_limit_num = Active_Cursor;
            if( before_scroll_limit_num > scroll_limit_num ) {
                scroll_limit_num = before_scroll_limit_num;
                return false;
            }
            mouse_pos = UpdateCursorPos(mouse_pos);
            before_scroll_limit_num = scroll_limit_num;
            return false;
        }
        // 上
        else if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) ) {
            //カーソル音
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            //端にカーソルが移動しているとき特殊処理
            if( Active_Cursor == scroll_limit_num-13 ) {
                // Scrolls the window up one row before the cursor moves, so the cursor stays on
                // screen.
                scroll_limit_num--;
                mouse_pos = UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
            }

            Active_Cursor--;
            // Only the wrap from row 0 needs more work. The cursor goes to the last row, and the
            // window moves to the bottom if the list fills a page.
            if( Active_Cursor >= MAX_LIST_BUTTON ) {
                // do nothing
            }
            else if( Active_Cursor < 0 ) {
                Active_Cursor = button_max-1;
                if( button_max >= MAX_LIST_BUTTON ) {
                    scroll_limit_num = button_max-1;
                    mouse_pos = UpdateCursorPos(mouse_pos);
                    before_scroll_limit_num = scroll_limit_num;
                }
            }
        }
        // 下
        else if ( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) ) {
            //カーソル音
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

            // From the last row of a list that fills a page, wrap to row 0 and reset the window to
            // the top.
            if( Active_Cursor == button_max-1 && button_max >= MAX_LIST_BUTTON ) {
                Active_Cursor = 0;
                scroll_limit_num = 13;
                mouse_pos = UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
                return ret;
            }
            Active_Cursor++;
            // Past the first page, the window's bottom follows the cursor unless the cursor is
            // still inside a window that is further down.
            if( Active_Cursor >= MAX_LIST_BUTTON ) {
                scroll_limit_num = Active_Cursor;
                if( before_scroll_limit_num > scroll_limit_num ) {
                    scroll_limit_num = before_scroll_limit_num;
                    return ret;
                }
                mouse_pos = UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
                return ret;
            }
            else if( Active_Cursor > button_max-1 ) {
                Active_Cursor = 0;
            }
        }
        //マウス入力
        else {
            // The mouse is read only when no cursor key fired this frame.
            ret = Mouse_Input();
        }

        return ret;
    }

    /// <summary>
    /// スクロールしたときのカーソル処理
    /// </summary>
    int UpdateCursorPos(int cursor) {
        // When Menu_MouseInput.flg_keep_cursor is set, the row index is returned unchanged.
        if( Menu_MouseInput.flg_keep_cursor ) {
            return cursor;
        }

        // Shifts a row index by the scroll distance so it keeps its screen slot. For example, with
        // before 20 and now 23, row 15 becomes 23 - (20 - 15) = 18. Callers call this before
        // overwriting before_scroll_limit_num.
        cursor = before_scroll_limit_num - cursor;
        cursor = scroll_limit_num - cursor;
        return cursor;
    }

    /// <summary>
    /// スクロールバーを動かす
    /// </summary>
    void ScrollBar_Shift()
    {
        int page_num = 0;//現在参照しているページ数-1
        Vector3 pos = base_barpos;

        // Moves the knob down barShift_num per row scrolled past the first page. With 28 rows and
        // scroll_limit_num 27 that is 14 * 20 = 280 units.
        page_num = scroll_limit_num - 13;
        if (page_num < 0) {
            page_num = 0;
        }
        pos.y -= (barShift_num * page_num);

        Obj_ScrollBar.transform.localPosition = pos;
    }

    /// <summary>
    /// リストを移動させる
    /// </summary>
    void Scroll_Shift()
    {
        int num = 0;
        Vector3 pos = base_scrollpos;

        num = scroll_limit_num - 13;
        if (num < 0) {
            num = 0;
        }
        // Raises the content 40 units per scrolled row, matching the row spacing, so row
        // scroll_limit_num - 13 sits where row 0 started.
        pos.y += (40.0f * num);
        Obj_Scroll.transform.localPosition = pos;
    }

    /// <summary>
    /// スクロールホイール
    /// </summary>
    void ScrollWheel() {
        //スクロール不要
        if (button_max <= MAX_LIST_BUTTON) {
            // Lists that fit one page ignore the wheel.
            return;
        }

        // Wraps around: going past the last row jumps to the top, and going below 13 jumps to the
        // bottom. The cursor index is not shifted here.
        scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);

        if (scroll_limit_num < 13) {
            scroll_limit_num = button_max - 1;
        }
        if (scroll_limit_num > button_max - 1) {
            scroll_limit_num = 13;
        }
        before_scroll_limit_num = scroll_limit_num;
    }

    /// <summary>
    /// マウス入力
    /// </summary>
    bool Mouse_Input()
    {
        // Counts rows not under the pointer. When it reaches button_max, no row is hovered.
        int not_select_counter = 0;
        // Hover and clicks are ignored while a knob drag is under way.
        if (flg_drag_on) {
            return false;
        }

        //キャンセル
        if (Input.GetMouseButtonDown(1)) {
            flg_Cancel = true;
            delay = 0f;
            return true;
        }

        // Visits every row, not only the visible page.
        for (int i = 0; i < button_max; i++) {
            edit_button_team = Obj_Button[i].GetComponent<Button_TeamList>();

            //ボタン上にいるとき
            if (edit_button_team.InputMouse()) {
                // Confirming reads the clicked row i. Priority is the same as for the keyboard.
                if (Input.GetMouseButtonDown(0) && ButtonEnable[i]) {//左クリック
                    if (flg_OrgSelectable)
                    {
                        int org_id = GetOrganizationID(i);
                        if (org_id != -1)
                        {
                            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
                            mouse_pos = i;
                            Active_Cursor = mouse_pos;
                            SelectOrganizationID = org_id;
                            flg_Cancel = false;
                            return true;
                        }
                    }

                    if (flg_GroupSelectable)
                    {
                        int group_id = GetGroupID(i);
                        if (group_id != -1)
                        {
                            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
                            mouse_pos = i;
                            Active_Cursor = mouse_pos;
                            SelectGroupID = group_id;
                            flg_Cancel = false;
                            return true;
                        }
                    }

                    // An enabled row that matches no selectable list ends the loop without a
                    // selection. A click on a disabled row falls to the hover branch.
                    break;
                }
                else {
                    // The wheel is read only while the pointer is over a row. Entering a different
                    // row moves the cursor there with a sound, unless the cursor is already on it.
                    ScrollWheel();//ホイール入力
                    if (i != mouse_pos) {
                        if (Active_Cursor == i) {
                            mouse_pos = Active_Cursor;
                        }
                        else {
                            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                            mouse_pos = i;
                            Active_Cursor = mouse_pos;
                        }
                    }
                }
            }
            else {//ボタン非選択
                // With no row hovered, mouse_pos becomes -1, so moving back onto any row counts as
                // entering it.
                not_select_counter++;
                if (not_select_counter >= button_max) {
                    mouse_pos = -1;
                }
            }
        }//ボタンループ終了

        //スクロールバー上のカーソルだったらドラッグ判定
        GameObject HitObject = Menu_MouseInput.GetHiTObject();
        // A left press on the knob starts a drag, which Mouse_Drag_Input handles on following
        // frames.
        if (Obj_ScrollBar == HitObject) {
            if (Input.GetMouseButton(0)) {
                flg_drag_on = true;
            }
            return false;
        }

        return false;
    }

    /// <summary>
    /// ドラッグ操作
    /// </summary>
    /// <returns>ドラッグ中か？</returns>
    bool Mouse_Drag_Input()
    {
        if (!flg_drag_on) {
            return false;
        }

        //左クリック中
        if (Input.GetMouseButton(0)) {
            // Converts the knob's offset from its top position into rows. With 20 units per row, a
            // knob 130 units down gives 6.5, truncated to 6, so scroll_limit_num becomes 19, then
            // clamped to [13, button_max - 1].
            Menu_MouseInput.DragScrollBar(Obj_ScrollBar, false);
            float bar_range = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;
            bar_range = bar_range / barShift_num;
            scroll_limit_num = (int)bar_range + 13;
            if (scroll_limit_num < 13) {
                scroll_limit_num = 13;
            }
            if (scroll_limit_num > button_max - 1) {
                scroll_limit_num = button_max - 1;
            }
            // The cursor shifts with the scroll to keep its screen slot. Releasing the button ends
            // the drag.
            Active_Cursor = UpdateCursorPos(Active_Cursor);
            before_scroll_limit_num = scroll_limit_num;
            return true;
        }

        flg_drag_on = false;
        return false;
    }

    // ------------------------------------------------
    // Start
    // ------------------------------------------------
    protected IEnumerator Start()
    {
        // Disabled so Update does not run while the prefab is still loading.
        enabled = false;
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Button_TeamList", asset => {
            prefab_button_team = asset as GameObject;
        }));

        // Rows are built only here, after the prefab exists, so the hide, view and enable setters
        // must be called before this point.
        this.InitButton();

        Active_Cursor   = 0;
        // scroll_num 0 differs from scroll_limit_num 13, so the first ChangeScroll hides rows past
        // the first page. Before_Cursor -1 makes ChangeState highlight row 0.
        scroll_num      = 0;
        Before_Cursor   = -1;
        scroll_limit_num = 13;
        before_scroll_limit_num = scroll_limit_num;
        Scroll_Shift();
        ScrollBar_Shift();
        ChangeState();

        SelectOrganizationID = GetOrganizationID(Active_Cursor);
        SelectGroupID = GetGroupID(Active_Cursor);

        Obj_Base_Plane.SetActive(true);
        // Enabling here lets Update begin state 0, the fade-in.
        enabled = true;

        // フェードイン開始
        Update_AlphaAnim(false);
    }

    IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
    {
        // Polls the request once per frame and hands the loaded object to the callback when done.
        ResourceRequest resReq = Resources.LoadAsync(path);
        while (!resReq.isDone)
        {
            yield return 0;
        }

        if(callback != null)
        {
            callback(resReq.asset);
        }
        yield break;
    }

    void Update()
    {
        switch (Seq) {
            //Fade_Inアニメ
            case 0:
                if (Update_AlphaAnim(false)) {
                    Seq++;
                }
                break;

            //ユーザー入力
            case 1:
                // A confirm or cancel starts the 0.25 s delay of state 2.
                if (UserInput()) {
                    delay = 0;
                    Seq++;
                }
                // リストカーソルと状態
                SelectOrganizationID = GetOrganizationID(Active_Cursor);
                SelectGroupID = GetGroupID(Active_Cursor);
                Scroll_Shift();
                ScrollBar_Shift();
                ChangeState();
                break;

            //決定アニメ前のディレイ
            case 2:
                // After 0.25 s, ConfirmToFadeout or CancelToFadeout chooses between fading out and
                // going straight to state 4.
                delay += Time.deltaTime;
                if (delay > 0.25f) {
                    bool toFadeout = false;
                    if (!flg_Cancel) {//決定
                        toFadeout = ConfirmToFadeout;
                    }
                    else {//キャンセル
                        toFadeout = CancelToFadeout;
                    }

                    if (toFadeout) {
                        Seq++;
                    }
                    else {
                        Seq = 4;
                    }
                }
                break;

            // Fade_Outアニメ
            case 3:
                if (Update_AlphaAnim(true)) {
                    Seq++;
                }
                break;

            //呼び出し側へ制御を戻す
            case 4:
                // Clearing flg_Active tells the caller the dialog is done. State 5 then idles
                // until SetReactive.
                flg_Active = false;

                ++Seq;
                break;

            case 5:
                break;
        }
    }

    /// <summary>
    /// フェードイン中か？
    /// </summary>
    public bool IsFadeIn()
    {
        return (this.Seq == 0);
    }

    /// <summary>
    /// フェードアウト中か？
    /// </summary>
    public bool IsFadeOut()
    {
        return (this.Seq == 3);
    }

    /// <summary>
    /// 再表示する
    /// </summary>
    public void SetReactive()
    {
        //ユーザー入力へ
        Seq = 1;
        // Returns to the input state without a fade-in. The cleared IDs are refilled from the
        // cursor on the next input frame.
        flg_Active = true;

        SelectOrganizationID = -1;
        SelectGroupID = -1;
    }

    private bool IsOrganization(int cursor) {
        for (int i = 0; i < this.organization_numlist.Count; ++i) {
            if (cursor == this.organization_numlist[i]) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Linear search of the parallel lists. Returns -1 when the row is not an organization row.
    /// </summary>
    private int GetOrganizationID(int cursor) {
        int id = -1;
        for (int i = 0; i < this.organization_numlist.Count; ++i) {
            if (cursor == this.organization_numlist[i]) {
                id = this.organization_IDlist[i];
                break;
            }
        }
        return id;
    }

    private int GetGroupID(int cursor) {
        // Returns -1 when the row is not a group row.
        int id = -1;
        for (int i = 0; i < group_numlist.Count; ++i) {
            if (cursor == group_numlist[i]) {
                id = group_IDlist[i];
                break;
            }
        }
        return id;
    }


    /// <summary>
    /// 組織ボタンの表示状態
    /// </summary>
    public void SetOrganizationView(bool view) {
        // Read only by InitButton, so it must be set before Start builds the rows.
        this.flg_OrgView = view;
    }

    /// <summary>
    /// 組織ボタン選択可能状態
    /// </summary>
    public void SetOrganizationSelectable(bool able) {
        // Read at each confirm, so it can change while the dialog is open.
        this.flg_OrgSelectable = able;
    }

    /// <summary>
    /// グループボタンの表示状態
    /// </summary>
    public void SetGroupView(bool view) {
        this.flg_GroupView = view;
    }

    /// <summary>
    /// グループボタン選択可能状態
    /// </summary>
    public void SetGroupSelectable(bool able) {
        this.flg_GroupSelectable = able;
    }

    //! 決定・キャンセル後にフェードアウトするか
    public bool ConfirmToFadeout {
        // Read in state 2 after a confirm.
        set { this.flg_ConfirmToFadeout = value; }
        get { return this.flg_ConfirmToFadeout; }
    }
    /// <summary>
    /// Read in state 2 after a cancel.
    /// </summary>
    public bool CancelToFadeout {
        set { this.flg_CancelToFadeout = value; }
        get { return this.flg_CancelToFadeout; }
    }
}
