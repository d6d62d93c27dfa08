/*
 * Lists organizations, each followed by the groups that belong to it, plus a final retired row,
 * and passes the chosen row's id to a child Dialog_WrestlerList. Awake builds the rows from
 * SaveData and spawns the child list and the scrollbar. Start places the cursor, jumping to the
 * last row when Dialog_Create.flg_NewWrestler is set. Update steps through Seq: fade in, input, a
 * 0.25 s wait, fade out, then teardown. Pad, wheel, mouse and scrollbar input all share
 * Active_Cursor (the selected row) and scroll_limit_num (the bottom row of the 14-row window),
 * which ChangeState and Scroll_Shift turn into visibility and position.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dialog_TransferWrestler : MonoBehaviour {

    //ボタンの最大数
    private const int MAX_LIST_BUTTON = 14;

    private GameObject Obj_Base_Plane;
    private GameObject Obj_Scroll;
    private GameObject Obj_Title;
    /// <summary>
    /// Instance of the Dialog_WrestlerList prefab that shows the wrestlers of the selected row and
    /// takes focus once a row is confirmed.
    /// </summary>
    private GameObject Obj_WrestlerList;
    //リストボタン
    private GameObject[] Obj_Button;
    /// <summary>
    /// Parallel to Obj_Button: btnInfo[i] describes the row shown by Obj_Button[i], and
    /// Active_Cursor indexes both.
    /// </summary>
    private List<ButtonInfo> btnInfo;

    private ScrollBarController Obj_ScrollBar;

    //button
    private GameObject prefab_button_team;
    private GameObject prefab_Dialog_WrestlerList;

    //アクティブフラグ
    public bool flg_Active = false;
    //キャンセルフラグ
    public bool flg_Cancel = false;

    /// <summary>
    /// Row count. Awake allocates Obj_Button with this length, and the scrolling, paging and mouse
    /// loops use it as the number of rows.
    /// </summary>
    private int button_max = 0;

    //選択されているボタンのインデックス番号
    private int Active_Cursor;
    /// <summary>
    /// Row for which the wrestler list was last built. ChangeState compares it with Active_Cursor
    /// so the list is rebuilt only when the cursor moves; Start sets it to -1 so the first call
    /// builds the list.
    /// </summary>
    private int Before_Cursor;

    //現在のスクロールインデックス番号
    private int mouse_pos;
    /// <summary>
    /// Window position at which row visibility was last applied. ChangeScroll skips its work while
    /// this equals scroll_limit_num; it starts at 0, so the first call with 13 applies.
    /// </summary>
    private int scroll_num;
    /// <summary>
    /// Index of the bottom visible row. At 13 or below the window is rows 0..13; at 20 it is rows
    /// 7..20.
    /// </summary>
    private int scroll_limit_num;

    /// <summary>
    /// Starts at 0 and is changed only by Update_AlphaAnim.
    /// </summary>
    private float Plane_alpha;
    /// <summary>
    /// True while the child wrestler list has input focus; Update then only waits for the child's
    /// flg_Cancel.
    /// </summary>
    private bool flg_select_wrestler;
    private Vector3 base_scrollpos;
    private Dialog_WrestlerList dialog_wrestlerlist;

    private Guide GuideScript;

    /// <summary>
    /// Update stage: 0 fade in, 1 input, 2 wait, 3 fade out, 4 teardown, 5 idle. A right click in
    /// Mouse_Input also advances it directly.
    /// </summary>
    private int Seq;
    private float delay;
    /// <summary>
    /// Last committed window position. The page-down and single-down branches keep a window that
    /// the mouse already moved lower, and UpdateCursorPos uses the difference to shift a row index.
    /// </summary>
    private int before_scroll_limit_num;

    private GameObject Obj_Dialog;
    /// <summary>
    /// Non-null while a warning dialog exists; WarnigActive checks it every frame to pause this
    /// dialog.
    /// </summary>
    private Dialog_OK edit_Dialog_OK;


    //初期化処理
    void Awake() {
        SaveData save = SaveData.inst;

        button_max = 1;

        //ベースプレーン
        Obj_Base_Plane = this.transform.Find("BasePlane").gameObject;
        //スクロールプレーン
        Obj_Scroll = this.transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
        //タイトル
        Obj_Title = this.transform.Find("BasePlane/Title").gameObject;
        Obj_Title.SetActive(true);

        // The title label text is replaced only for Japanese; for other languages the prefab's own
        // text stays.
        if(save.optionSettings.language == Language.JP) {
            GameObject GameObj_title = this.transform.Find("BasePlane/Title/Label").gameObject;
            string text = FP_StringData.FP_AddWrestler[(int)save.optionSettings.language, 0];
            Ngui_Lib.setText(GameObj_title, text);
        }
        prefab_button_team = (GameObject)Resources.Load("Interface/Prefab/Button_TeamList", typeof(GameObject));
        prefab_Dialog_WrestlerList = (GameObject)Resources.Load("Interface/Prefab/Dialog_WrestlerList", typeof(GameObject));
        // リストの数を取得する
        button_max = save.groupList.Count - 1 + save.organizationList.Count;
        // ボタンを作成
        Obj_Button = new GameObject[button_max];

        // Captured before any scrolling, because Scroll_Shift always computes the plane position
        // as this base plus an offset.
        base_scrollpos = Obj_Scroll.transform.localPosition;
        Obj_Base_Plane.transform.localPosition = new Vector3(-370f, -6f, 0);

        // The retired row is appended last, which Start relies on when it selects the bottom row.
        // InitButtons needs both btnInfo and Obj_Button set.
        btnInfo = MakeButtonList(true);
        // リストを作る
        InitButtons();

        // Public flag; it is cleared in Seq 4 once the child list has been deleted.
        flg_Active = true;
        //レスラーリストの画像を作る
        Obj_WrestlerList = (GameObject)Instantiate(prefab_Dialog_WrestlerList);
        // Attached under the base plane with its scale reset so that it sits in this dialog's
        // hierarchy.
        Obj_WrestlerList.transform.parent = Obj_Base_Plane.transform;
        Obj_WrestlerList.transform.localScale = Vector3.one;
        dialog_wrestlerlist = Obj_WrestlerList.GetComponent<Dialog_WrestlerList>();

        // スクロールバー作る
        Camera base_cam = GameObject.Find("UI_Root/UI_Camera").GetComponent<Camera>();
        Obj_ScrollBar = this.transform.Find("BasePlane/ScrollBar").gameObject.GetComponent<ScrollBarController>();
        // Set up with the total row count, 14 visible rows and 0f.
        Obj_ScrollBar.Init(base_cam, button_max, MAX_LIST_BUTTON, 0f);

        //ガイド
        GameObject GuideObj = GameObject.Find("Guide");
        // GuideScript stays null when no object named Guide exists.
        if(GuideObj != null) {
            GuideScript = GuideObj.GetComponent<Guide>();
        }

        // Shows the row-selection prompt, because focus starts on this list.
        SetScrollText(false);
    }


    void Start() {
        // First fade-in step, which raises the alpha from 0 to 0.1.
        Update_AlphaAnim(false);

        Active_Cursor = 0;
        Before_Cursor = -1;
        flg_select_wrestler = false;

        // Window starts at rows 0..13.
        scroll_limit_num = MAX_LIST_BUTTON - 1;
        before_scroll_limit_num = scroll_limit_num;

        // Entered straight after creating a wrestler: the last row (the retired row) is selected
        // and focus goes directly to the child list.
        if (Dialog_Create.flg_NewWrestler) {
            // 新規作成直後からの移動
            Active_Cursor = Obj_Button.Length - 1;   // 一番下を選択
            if (Active_Cursor > MAX_LIST_BUTTON - 1) {
                // With 20 rows, Active_Cursor is 19, which is above 13, so the window becomes rows
                // 6..19 and the plane and the knob are moved to match.
                scroll_limit_num = button_max - 1;   // 一番下まで動かす
                before_scroll_limit_num = scroll_limit_num;
                // スクロールとスクロールバーの調整を行う
                Scroll_Shift();
                Obj_ScrollBar.UpdateKnobPos(scroll_limit_num, false);
            }
            // Builds the wrestler list for the last row before the child's cursor calls below,
            // which work on that list.
            ChangeState();
            flg_select_wrestler = true;
            SetScrollText(true);
            // Same call that CreateWrestlerButtonList makes for the retired row.
            dialog_wrestlerlist.ButtonGroupInit(0);  // レスラーを選択した際の初期化（グループリストは引退リストであることを指定）
            dialog_wrestlerlist.SetNewEditWrestlerCursor();
            dialog_wrestlerlist.NewWrestler_TransferList();
        } else {
            //リストの状態を初期化
            ChangeState();
            // スクロールさせる
            Scroll_Shift();
            Obj_ScrollBar.UpdateKnobPos(scroll_limit_num, false);
        }
    }

    /// <summary>
    /// Kind of a list row; it decides which list-building call and which label source is used.
    /// </summary>
    public enum BtnKind { Organization, Group, Retired };
    
    // レスラー移籍可能なグループ/団体のリスト
    public class ButtonInfo {
        public BtnKind btnKind;   // リストの行種別
        public int id;            // 団体/グループのID（引退時は0）

        public ButtonInfo(BtnKind kind, int i) {
            btnKind = kind;
            id = i;
        }
    }

    /// <summary>
    /// Builds the rows in display order. Organizations follow dispOrder_Organization, with id 0
    /// skipped. Each organization is followed by every group in dispOrder_Group whose
    /// organizationID matches it. Example: organization order 2,1, with group 1 in organization 2
    /// and group 3 in organization 1, gives Org2, Grp1, Org1, Grp3 and then Retired.
    /// </summary>
    public static List<ButtonInfo> MakeButtonList(bool add_retired) {
        List<ButtonInfo> ret = new List<ButtonInfo>();

        SaveData save = SaveData.inst;

        Vector3 pos = new Vector3(0f, 256f, 0f);
        // 団体は自由に並び替え出来るのでループは並び替えを行っているかどうかのリストを使う
        for (int i = 0; i < save.organizationList.Count; i++) {
            int orgID = save.dispOrder_Organization[i];
            // Id 0 in either order list is never turned into a row.
            if (orgID == 0) { continue; }
            ret.Add(new ButtonInfo(BtnKind.Organization, orgID));

            for (int j = 0; j < save.groupList.Count; j++) {
                int grpID = save.dispOrder_Group[j];
                if (grpID == 0) { continue; }
                // The group id is used directly as an index into groupList.
                GroupInfo group = save.groupList[grpID];

                if (orgID != group.organizationID) { continue; }
                ret.Add(new ButtonInfo(BtnKind.Group, grpID));

                pos.y -= 40f;
            }
        }

        if (add_retired) {
            // 引退
            ret.Add(new ButtonInfo(BtnKind.Retired, 0));
        }

        return ret;
    }

    /// <summary>
    /// Creates one button per btnInfo entry under the scroll plane, stacked 40 units apart from
    /// y=256, so row 3 sits at y=136. The label comes from the organization's or group's longName,
    /// or from a fixed text for the retired row.
    /// </summary>
    private void InitButtons() {
        // 団体が続いて、その団体のグループが連続している形
        string[] goWRText = {"引退(未登録)","Retire"};

        SaveData save = SaveData.inst;

        Vector3 pos = new Vector3(0f, 256f, 0f);
        for (int i = 0; i < btnInfo.Count; i++) {
            ButtonInfo cur_info = btnInfo[i];

            GameObject obj_button = Obj_Button[i] = (GameObject)Instantiate(prefab_button_team);
            Button_TeamList scrp_button = obj_button.GetComponent<Button_TeamList>();
            // Each row starts unhighlighted; ChangeState highlights the selected one.
            scrp_button.Set_Active(false, TEAM.GROUP);
            // Parenting to the scroll plane lets Scroll_Shift move every row at once.
            obj_button.transform.parent = Obj_Scroll.transform;
            obj_button.transform.localPosition = pos;
            obj_button.transform.localScale = Vector3.one;

            pos.y -= 40f;
            switch (cur_info.btnKind) {
                case BtnKind.Organization:
                    scrp_button.Set_Label(save.organizationList[cur_info.id].longName);
                    break;
                case BtnKind.Group:
                    // 団体のチームを挿入
                    scrp_button.Set_Label(save.groupList[cur_info.id].longName);
                    // Applied only to group rows, which sets them apart from their organization
                    // row.
                    scrp_button.Set_GroupButton(300);
                    break;
                case BtnKind.Retired:
                    // 引退レスラーを挿入
                    scrp_button.Set_Label(goWRText[(int)save.optionSettings.language]);
                    // 色調整
                    Color ColorTemp = new Color(0.0f, 1.0f, 1.0f);
                    GameObject ObjButton = scrp_button.transform.Find("BasePlane").gameObject;
                    Ngui_Lib.change_color(ObjButton, ColorTemp);
                    break;
            }
        }
    }

    //プレーンをフェードイン/アウトさせる処理
    private bool Update_AlphaAnim(bool flg) {

        bool result = false;

        if(flg == false) {
            Plane_alpha += 0.1f;
            if(Plane_alpha > 1.0f) {
                result = true;
                Plane_alpha = 1.0f;
            }
        } else {
            Plane_alpha *= 0.8f;
            if(Plane_alpha < 0.02f) {
                result = true;
                Plane_alpha = 0.0f;
            }
        }
        // Alpha値の設定
        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
        return result;
    }

    //選択しているボタンからレスラー一覧の作成
    private void CreateWrestlerButtonList() {
        ButtonInfo info = btnInfo[Active_Cursor];

        switch (info.btnKind) {
            case BtnKind.Organization:
                dialog_wrestlerlist.ButtonOrganizationInit(info.id);
                break;
            case BtnKind.Group:
                dialog_wrestlerlist.ButtonGroupInit(info.id);
                break;
            case BtnKind.Retired:
                dialog_wrestlerlist.ButtonGroupInit(0);
                break;
        }
    }
    
    //スクロールさせる（表示するボタンの切り替え）
    private void ChangeScroll(int top, int bottom) {
        if (scroll_num == scroll_limit_num) { return; }

        for (int i = 0; i < button_max; i++) {
            if (top <= i && bottom > i) {
                Obj_Button[i].SetActive(true);
            } else {
                Obj_Button[i].SetActive(false);
            }
        }
        scroll_num = scroll_limit_num;
    }

    //リストを選択された状態に切り替える関数
    private void ChangeState() {
        int top = 0;
        int bottom = MAX_LIST_BUTTON;
        // スクロール位置を考慮して指定した範囲のボタンを表示する
        if (scroll_limit_num >= MAX_LIST_BUTTON) {                                  // 表示最大数を超えているので"top"を１から始める
            // scroll_limit_num 20 gives top 7 and bottom 21, i.e. 14 rows.
            top = scroll_limit_num - (MAX_LIST_BUTTON - 1);
            bottom = scroll_limit_num + 1;
        }
        ChangeScroll(top, bottom);

        // 参照テーブルを考慮して表示対象のボタンは選択不能なのでコンポーネントを使って選択不能に
        for (int i = top; i < bottom; i++) { 
            // bottom can pass the row count when there are fewer than 14 rows.
            if (i >= Obj_Button.Length) { continue; }

            Button_TeamList obj_button = Obj_Button[i].GetComponent<Button_TeamList>();
            obj_button.CursorActive(CURSOR.NONE, 0);

            if (i == Active_Cursor) {
                // The highlight and the list build happen once per change of cursor, not every
                // frame.
                if (Before_Cursor == Active_Cursor) continue;

                //プリントする人の一覧を出す
                CreateWrestlerButtonList();

                obj_button.Set_Active(true, TEAM.GROUP);
                // Organization rows get the ORGANIZATION highlight on top of the GROUP one.
                if (btnInfo[Active_Cursor].btnKind == BtnKind.Organization) {
                    obj_button.Set_Active(true, TEAM.ORGANIZATION);
                }

                Before_Cursor = Active_Cursor;
            } else {
                obj_button.Set_Active(false, TEAM.GROUP);
                if (btnInfo[i].btnKind == BtnKind.Organization) {
                    obj_button.Set_Active(false, TEAM.ORGANIZATION);
                }
            }
        }
    }

    /// <summary>
    /// Returns true only on cancel, which makes Update close the dialog. The checks run in priority
    /// order: scrollbar drag, confirm, cancel, paging by 10 with NextPage held, single steps, then
    /// the mouse. Cursor and window changes made here are drawn by Update right after it.
    /// </summary>
    private bool UserInput(){
        bool flg = false;

        // An active scrollbar drag takes the whole frame, including any key presses.
        if (Mouse_Drag_Input()) return false;   // マウスドラッグ中に終了

        //決定ボタン
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // The select sound still plays, but focus stays here when the selected row has no
            // wrestlers.
            if(dialog_wrestlerlist.button_max == 0)
                return flg;

            // Hands focus to the child: its cursor is reset and given a 0.25 s wait, and Update
            // then waits for the child's flg_Cancel.
            flg_select_wrestler = true;
            SetScrollText(true);
            dialog_wrestlerlist.Active_Cursor = 0;
            dialog_wrestlerlist.wait_time = 0.25f;
            dialog_wrestlerlist.WrestlerData();
            Menu_MouseInput.RegistCancelButton(Obj_Button, true);
            return flg;
        } else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // Update sees the true return value and moves from Seq 1 to the wait before fading
            // out.
            flg = true;
            flg_Cancel = true;
            return flg;
        }
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)){
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // From cursor 5 the value becomes -5 and clamps to 0. From cursor 0 it becomes -10, so
            // it wraps to the last row and the window moves to the bottom.
            Active_Cursor -= 10;
            if (Active_Cursor < 0 && Active_Cursor > -10) {
                Active_Cursor = 0;
                mouse_pos = UpdateCursorPos(mouse_pos);            // マウスとキーボードの選択位置を統一
            }
            if (Active_Cursor <= -10) {
                Active_Cursor = button_max - 1;
                scroll_limit_num = Active_Cursor;
                mouse_pos = UpdateCursorPos(mouse_pos);            // マウスとキーボードの選択位置を統一
                before_scroll_limit_num = scroll_limit_num;
                return flg;
            } else if (Active_Cursor <= scroll_limit_num - MAX_LIST_BUTTON) {
                scroll_limit_num = (Active_Cursor + (MAX_LIST_BUTTON-1));
                mouse_pos = UpdateCursorPos(mouse_pos);            // マウスとキーボードの選択位置を統一
                before_scroll_limit_num = scroll_limit_num;
            }
            return flg;
        } 
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage)){
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            Active_Cursor += 10;
            // With 30 rows this threshold is 39, reached only from the last row (29+10), which
            // wraps to row 0 and the top window. Cursor 25 becomes 35 and clamps to 29.
            if(Active_Cursor >= button_max + 10  - 1 ){
                Active_Cursor = 0;
                scroll_limit_num = MAX_LIST_BUTTON-1;
                mouse_pos = UpdateCursorPos(mouse_pos);            // マウスとキーボードの選択位置を統一
                before_scroll_limit_num = scroll_limit_num;
                return flg;
            }
            else if(Active_Cursor > button_max - 1 && Active_Cursor < button_max + 10  - 1){
                Active_Cursor = button_max - 1;
            }
            scroll_limit_num = Active_Cursor;
            // A window the mouse already moved lower than the cursor is kept, and the cursor slot
            // is left unchanged.
            if (before_scroll_limit_num > scroll_limit_num) {
                scroll_limit_num = before_scroll_limit_num;
                return flg; 
            } else {
                mouse_pos = UpdateCursorPos(mouse_pos);            // マウスとキーボードの選択位置を統一
                before_scroll_limit_num = scroll_limit_num;
            }
            return flg;
        } 
        //上下ボタン
        else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // スクロールバーの上限値に達した状態で上方向ボタンを押した場合の処理
            if (Active_Cursor == scroll_limit_num - (MAX_LIST_BUTTON - 1)) {
                scroll_limit_num--;
                mouse_pos = UpdateCursorPos(mouse_pos);            // マウスとキーボードの選択位置を統一
                before_scroll_limit_num = scroll_limit_num;
            }
            Active_Cursor--;
            // While the cursor stays at 14 or above there is no wrap to handle.
            if (Active_Cursor >= MAX_LIST_BUTTON)
                return flg;

            if (Active_Cursor < 0) {
                Active_Cursor = button_max - 1;
                // A list that fits on one page keeps its window; a longer list jumps the window to
                // the bottom row.
                if (button_max < MAX_LIST_BUTTON) {
                    return flg;
                } else {
                    scroll_limit_num = button_max - 1;
                    before_scroll_limit_num = scroll_limit_num;
                }
            }
            return flg;
        } else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            // Wrapping from the last row of a multi-page list also resets the window to the top.
            // Short lists wrap further down, when the cursor passes the last row.
            if (Active_Cursor == button_max - 1 && button_max > MAX_LIST_BUTTON){
                Active_Cursor = 0;
                scroll_limit_num = (MAX_LIST_BUTTON-1);
                before_scroll_limit_num = scroll_limit_num;
                return flg;
            }

            Active_Cursor++;

            if(Active_Cursor >= MAX_LIST_BUTTON) {
                // Past the first page, the window's bottom follows the cursor down.
                scroll_limit_num = Active_Cursor;
                // マウスで２ページ目を表示していた状態な場合の処理
                if (before_scroll_limit_num > scroll_limit_num) {
                    scroll_limit_num = before_scroll_limit_num;
                    return flg;
                }
                // スクロールバーの下限に達した状態で下ボタンを押した場合の処理
                if (Active_Cursor > button_max - 1) {
                    Active_Cursor = 0;
                    scroll_limit_num = (MAX_LIST_BUTTON - 1);
                }
                mouse_pos = UpdateCursorPos(mouse_pos);            // マウスとキーボードの選択位置を統一
                before_scroll_limit_num = scroll_limit_num;
            } else {
                if (Active_Cursor > button_max - 1) {
                    Active_Cursor = 0;
                }
            }
            return flg;
        }
        Mouse_Input();
        return flg;
    }

    /// <summary>
    /// Raises the scroll plane 40 units (one row spacing from InitButtons) for each row hidden
    /// above the window. scroll_limit_num 20 hides 7 rows, so the plane moves up 280.
    /// </summary>
    private void Scroll_Shift(){
        int shift_num = 0;

        Vector3 pos = base_scrollpos;
        //ボタンの描画数以上になってたら
        shift_num = scroll_limit_num - (MAX_LIST_BUTTON-1);
        //使用しているボタンよりスクロールナンバーが小さかったら
        if(shift_num <= 0)
            shift_num = 0;
        
        pos.y += 40f * shift_num;
        Obj_Scroll.transform.localPosition = pos;
    }

    /// <summary>
    /// Moves a row index by as many rows as the window moved since before_scroll_limit_num, so it
    /// keeps its screen slot. With the window moving from 20 to 25, cursor 10 becomes 15. Callers
    /// must run it before updating before_scroll_limit_num. It returns the index unchanged while
    /// flg_keep_cursor is set.
    /// </summary>
    private int UpdateCursorPos(int cursor) {
        if (Menu_MouseInput.flg_keep_cursor) return cursor;

        cursor = before_scroll_limit_num - cursor;
        return scroll_limit_num - cursor;
    }


    //マウスホイール入力
    private void ScrollWheel() {
        // Wheel scrolling is off when all rows fit on one page.
        if (button_max <= MAX_LIST_BUTTON) { return; }   // ボタンが１ページに収まる場合は無効化する
        scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);
        // Clamps the result to the range 13..button_max-1, so the window never runs past either
        // end of the list.
        if (scroll_limit_num < (MAX_LIST_BUTTON - 1)) {
            scroll_limit_num = (MAX_LIST_BUTTON - 1);
        }
        if (scroll_limit_num > button_max - 1) {
            scroll_limit_num = button_max - 1;
        }
        before_scroll_limit_num = scroll_limit_num;
    }

    //マウス入力 
    private void Mouse_Input() {
        int hit_num = 0;
        if (Obj_ScrollBar.IsDragging()) return;       // ドラッグ中は何もしない

        // マウス右クリック入力（キャンセル）
        if (Input.GetMouseButtonDown(1)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            flg_Cancel = true;

            delay = 0;
            Seq++;
            return;
        }
        for (int i = 0; i < button_max; i++) {
            Button_TeamList btn = Obj_Button[i].GetComponent<Button_TeamList>();
            if (btn.InputMouse()) {
                if (Input.GetMouseButtonDown(0)) {
                    // Clicking a different row first builds its wrestler list, so the empty check
                    // below sees that row's list.
                    if (Active_Cursor != i) {
                        mouse_pos = i;
                        Active_Cursor = mouse_pos;
                        ChangeState();
                    }

                    if (dialog_wrestlerlist.button_max == 0)
                        return;

                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

                    flg_select_wrestler = true;
                    SetScrollText(true);
                    dialog_wrestlerlist.Active_Cursor = 0;
                    dialog_wrestlerlist.wait_time = 0.25f;
                    dialog_wrestlerlist.WrestlerData();
                    Menu_MouseInput.RegistCancelButton(Obj_Button, true);
                    break;
                } else {
                    // ホイールが回転していた場合はスクロール位置を変更する
                    ScrollWheel();
                    if (i != mouse_pos) {
                        // Re-entering the row that is already selected updates mouse_pos without
                        // playing the cursor sound.
                        if (Active_Cursor == i) {
                            mouse_pos = Active_Cursor;
                        } else {
                            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                            mouse_pos = i;
                            Active_Cursor = mouse_pos;
                        }
                    }
                }
            } else {
                hit_num++;
                if (hit_num >= button_max) {
                    mouse_pos = -1;
                }
            }
        }
        // スクロールバー上でのドラッグ開始チェック
        if (Obj_ScrollBar.IsHit(Menu_MouseInput.GetHiTObject())) {
            if (Input.GetMouseButton(0)){
                Obj_ScrollBar.StartDrag();
            }
        }
    }

    // マウスドラッグ処理
    private bool Mouse_Drag_Input() {
        if (!Obj_ScrollBar.IsDragging()) return false;   // ドラッグしていない

        if (Input.GetMouseButton(0)) {
            scroll_limit_num = Obj_ScrollBar.Drag(false);
            Active_Cursor = UpdateCursorPos(Active_Cursor);            // マウスとキーボードの選択位置を統一
            before_scroll_limit_num = scroll_limit_num;
        } else {
            Obj_ScrollBar.EndDrag();
        }
        return true;
    }

    //更新
    void Update(){
        // While the child has focus, Update only waits for it to finish. It then rebuilds the list
        // for the current row and shows the warning if the child asked for one. After a
        // new-wrestler entry it closes the dialog instead of returning to row selection.
        if(flg_select_wrestler && Seq == 1) {
            if(dialog_wrestlerlist.flg_Cancel) {
                CreateWrestlerButtonList();
                if (dialog_wrestlerlist.flg_message) {
                    WakeUp_Dialog_OK();
                }
                flg_select_wrestler = false;
                SetScrollText(false);
                dialog_wrestlerlist.flg_Cancel = false;
                if(Dialog_Create.flg_NewWrestler) {
                    delay = 0;
                    Seq++;
                }
            }
            return;
        }

        // A warning dialog on screen pauses every stage below.
        if (WarnigActive()) return;
        
        switch(Seq) {
        case 0:
            if(Update_AlphaAnim(false)) {
                Seq++;
            }
            break;
        case 1:
            if(UserInput()) {
                delay = 0;
                Seq++;
            }
            // Applied every input frame, so changes made by any input path show up on the same
            // frame.
            ChangeState();
            Scroll_Shift();
            Obj_ScrollBar.UpdateKnobPos(scroll_limit_num, false);
            break;
        case 2:
            delay += Time.deltaTime;
            if(delay > 0.25f) {
                Seq++;
            }
            break;
        case 3:
            if(Update_AlphaAnim(true)) {
                //リストのインスタンスを削除
                Seq++;
            }
            break;
        case 4:
            // Only the child list is deleted here; clearing flg_Active tells the owner that the
            // dialog has finished, and Seq 5 leaves Update idle.
            dialog_wrestlerlist.DeleteElement();
            dialog_wrestlerlist = null;
            // フラグを戻す
            flg_Active = false;
            Dialog_Create.flg_NewWrestler = false;

            Seq++;
            break;
        case 5:
            break;
        }
    }

    /// <summary>
    /// Creates a Dialog_OK under the dialog camera with a message picked by language. While it
    /// exists, WarnigActive pauses Update.
    /// </summary>
    void WakeUp_Dialog_OK() {
        Obj_Dialog = (GameObject)Instantiate((GameObject)Resources.Load("Interface/Prefab/Dialog_OK", typeof(GameObject)));
        Obj_Dialog.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
        Obj_Dialog.transform.localScale = Vector3.one;
        edit_Dialog_OK = Obj_Dialog.GetComponent<Dialog_OK>();

        string[] goMessage = {"トーナメント、リーグ、タイトル(ベルト)に\n登録データがあるレスラーは\n移籍出来ませんでした。",
                              "Unable to retire wrestlers participating in a tournament/league or title holders." };

        edit_Dialog_OK.Set_Label(goMessage[(int)SaveData.inst.optionSettings.language]);
    }

    // 警告表示中ならtrue
    bool WarnigActive() {
        // Once the dialog has been destroyed, Unity's overloaded null check makes this true, so
        // the cleanup below runs only until Destroy takes effect.
        if (edit_Dialog_OK == null) return false;

        if (edit_Dialog_OK.flg_Active) {
            return true;
        } else {
            // The warning was closed: the dialog is destroyed and the child's flg_message is
            // cleared so the warning is not shown again.
            Destroy(Obj_Dialog);
            dialog_wrestlerlist.flg_message = false;
            return false;
        }
    }

    /// <summary>
    /// Chooses the guide text for wrestler selection (true) or row selection (false), taken from
    /// FP_StringData or StringData by Org_GlobalParam.isPlayOrg and indexed by language.
    /// </summary>
    private void SetScrollText(bool IsSelect) {
        
        //選択したら
        if(IsSelect) {
            
            //フリー選手権なら
            if(Org_GlobalParam.isPlayOrg)
                GuideScript.SetText(FP_StringData.TransferWrestler_SelectWrestler[(int)SaveData.GetLanguage()]);
            else
                GuideScript.SetText(StringData.TransferWrestler_SelectWrestler[(int)SaveData.GetLanguage()]);
            
            
        //グループを選択
        } else {
            
            //フリー選手権なら
            if(Org_GlobalParam.isPlayOrg)
                GuideScript.SetText(FP_StringData.TransferWrestler_SelectTeam[(int)SaveData.GetLanguage()]);
            else
                GuideScript.SetText(StringData.TransferWrestler_SelectTeam[(int)SaveData.GetLanguage()]);
            
        }
    }

}
