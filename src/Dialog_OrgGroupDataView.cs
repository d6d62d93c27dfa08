/*
 * Shows a dialog listing every non-bankrupt organization from the current progress data as up to
 * 13 buttons. A scroll offset picks which part of the list those buttons show. Each frame in the
 * Menu state, Update reads drag, mouse and pad input, then UpdateButton redraws the highlight,
 * labels and scrollbar, and reloads the child Dialog_OrgGroupData panel whenever the cursor
 * changes. Confirm or a click hands input to that child panel until its flg_Input clears. The left
 * and right buttons write a select_mode and the cursor into Organization_DataView's statics, and
 * Cancel clears flg_Active.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dialog_OrgGroupDataView : MonoBehaviour
{
    /// <summary>
    /// Menu handles list input each frame; Dialog_Select only waits while the child group-data
    /// panel owns input.
    /// </summary>
    private enum Seq
    {
        Menu,
        Dialog_Select,
    }

    public GameObject[] obj_label;
    public bool flg_Active;
    private GameObject obj_Left;
    private GameObject obj_Right;
    private GameObject obj_Title;
    private GameObject obj_OtherTitle;
    private GameObject obj_ScrollBar;
    private GameObject obj_GroupData;
    /// <summary>
    /// One button per visible row, at most 13; row i displays org_list[i + scroll].
    /// </summary>
    private GameObject[] obj_button;

    /// <summary>
    /// Position in org_list, not in obj_button; the highlighted visible row is Active_Cursor -
    /// scroll.
    /// </summary>
    public int Active_Cursor;
    /// <summary>
    /// Cursor for which group data was last loaded; -1 forces a reload on the next UpdateButton.
    /// </summary>
    private int Before_Curosr;
    /// <summary>
    /// Visible row last handled under the mouse, or -1 when nothing is hit; it stops a row that is
    /// still hovered from pulling the cursor back.
    /// </summary>
    private int Mouse_Cursor;
    /// <summary>
    /// Index in org_list of the first visible row, clamped to 0..Count-13 by the wheel and drag
    /// code.
    /// </summary>
    private int scroll;
    /// <summary>
    /// Local units the scrollbar nob moves per scroll step; it stays 0 when the list fits without
    /// scrolling.
    /// </summary>
    private float barShift_num;
    private bool flg_drag_on;
    /// <summary>
    /// Countdowns in seconds, [0] for the left button and [1] for the right; while positive the
    /// button shows its off texture.
    /// </summary>
    private float[] wait_time;
    /// <summary>
    /// Nob position at scroll 0, the top of the track; dragging and ScrollBar_Shift both measure
    /// from it.
    /// </summary>
    private Vector3 base_barpos;
    /// <summary>
    /// Indices into process_data.orgList of non-bankrupt organizations, in list order.
    /// </summary>
    private List<int> org_list;
    private Ngui_Lib ngui;
    private Dialog_OrgGroupData group_data;
    private Seq seq;

    //======================================================
    //Awake
    //======================================================
    void Awake()
    {
        // Setting Transform.parent keeps the world transform, so the local scale is reset
        // afterwards to match the dialog camera's space.
        this.gameObject.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
        this.gameObject.transform.localScale = Vector3.one;

        flg_Active = true;
        wait_time = new float[2];
        ngui = Menu_ResourceManager.Get_Ngui();

        //----------------------------
        //団体データを生成
        //----------------------------
        obj_GroupData = (GameObject)Instantiate(Resources.Load("Interface/OrganizationManagement/Prefab/Dialog_OrgGroupData", typeof(GameObject)));
        obj_GroupData.transform.parent = this.gameObject.transform;
        obj_GroupData.transform.localScale = Vector3.one;
        group_data = obj_GroupData.GetComponent<Dialog_OrgGroupData>();


        //----------------------------
        //団体リストを生成
        //----------------------------
        org_list = new List<int>();

        //------------------------
        //タイトルの文字生成
        //------------------------
        obj_Title = transform.Find("BasePlane/Plane_Title/Label").gameObject;
        Ngui_Lib.setText(obj_Title, SaveData.inst.optionSettings.language == Language.EN ? "Select Partner Promotion" : "提携団体選択");
        obj_OtherTitle = transform.Find("BasePlane/button/Other").gameObject;
        Ngui_Lib.setText(obj_OtherTitle, SaveData.inst.optionSettings.language == Language.EN ? "Team List" : "他団体");

        //-----------------------------
        //Result Button生成(左)
        //-----------------------------
        string[,] label_name =
            {
                { "前月の興行結果", "Results of Previous Event"},
                { "団体情報", "Promotion Data"},
            };

        obj_Left = transform.Find("BasePlane/Left").gameObject;
        // The column is chosen by casting the language to int; column 0 holds the Japanese text
        // and column 1 the English text.
        Ngui_Lib.setText(obj_Left.transform.Find("label").gameObject, label_name[0, (int)SaveData.inst.optionSettings.language]);
        if(SaveData.inst.optionSettings.language == Language.EN)
        {
            // English labels are longer, so the click collider is moved and widened to cover them.
            Ngui_Lib.ChangeWidgetColliderPosition(obj_Left, new Vector3(125f, 0f, 0f));
            Ngui_Lib.ChangeWidgetColliderSize(obj_Left, new Vector3(300f, 50f, 1f));
        }
        // Stays hidden until UpdateButton finds last-month booking data for the selected
        // organization.
        obj_Left.SetActive(false);

        //-----------------------------
        //Orgdata Button生成(右)
        //-----------------------------
        obj_Right = transform.Find("BasePlane/Right").gameObject;
        Ngui_Lib.setText(obj_Right.transform.Find("label").gameObject, label_name[1, (int)SaveData.inst.optionSettings.language]);
        if(SaveData.inst.optionSettings.language == Language.EN)
        {
            Ngui_Lib.ChangeWidgetColliderPosition(obj_Right, new Vector3(-70f, 0f, 0f));
            Ngui_Lib.ChangeWidgetColliderSize(obj_Right, new Vector3(170f, 50f, 1f));
        }
        obj_Right.SetActive(true);

        //ボタン生成
        InitButton();

        //ラベル変更
        Ngui_Lib.setText(obj_Title, SaveData.inst.optionSettings.language == Language.EN ? "Stable Data" : "軍団情報");
        

        seq = Seq.Menu;
    }

    //ボタン生成
    private void InitButton()
    {
        //プロセスデータ取得
        FP_ProgressData process_data = FP_ProgressData.GetCurrent();

        //対象団体取得
        for (int i = 0; i < process_data.orgList.Count; i++)
        {
            //破綻団体なら
            if (process_data.orgList[i].flg_bankruptcy)
                continue;

            //リストに格納
            org_list.Add(i);
        }


        // With fewer than 13 organizations there is one button per organization and nothing to
        // scroll.
        int size = org_list.Count;
        if (size >= 13) size = 13;

        obj_button = new GameObject[size];

        Vector3 pos;

        // Rows start at (-350, 240) and step 40 units downward.
        pos = new Vector3(-350, 240, 1);

        for (int i = 0; i < obj_button.Length; i++)
        {
            obj_button[i] = (GameObject)Instantiate(Resources.Load("Interface/OrganizationManagement/Prefab/OrgList_button", typeof(GameObject)));
            obj_button[i].transform.parent = transform.Find("BasePlane/button").gameObject.transform;
            obj_button[i].transform.localPosition = pos;
            obj_button[i].transform.localScale = Vector3.one;
            // These labels assume scroll 0; UpdateLabel rewrites them every frame.
            Ngui_Lib.setText(obj_button[i].transform.Find("label").gameObject, process_data.orgList[org_list[i]].name[1]);
            Ngui_Lib.AddBoxCollider(obj_button[i], -30);
            pos.y -= 40;
        }

        //バーの生成
        GameObject obj_bar = transform.Find("BasePlane/ScrollBar").gameObject;
        UISprite nob_sprite = obj_bar.GetComponent<UISprite>();
        UIWidget nob_wigdet = nob_sprite.GetComponent<UIWidget>();
        float bar_length = nob_wigdet.height;

        obj_ScrollBar = obj_bar.transform.Find("ScrollBarNob").gameObject;
        nob_sprite = obj_ScrollBar.GetComponent<UISprite>();
        nob_wigdet = nob_sprite.GetComponent<UIWidget>();

        // The nob height is the track height divided by the ratio of organizations to visible
        // rows, with the ratio at least 1 and a 20-unit minimum; for example a 520-high track with
        // 26 organizations gives ratio 2 and a 260-high nob.
        float cut_num = (org_list.Count) / 13f;
        if (cut_num < 1f) cut_num = 1f;
        float height = bar_length / cut_num;//バーのサイズ
        if (height < 20) height = 20;
        nob_wigdet.height = (int)height;

        pos = obj_ScrollBar.transform.localPosition;
        // Puts the nob's top edge at the top of the track.
        pos.y = ((bar_length / 2) - (nob_wigdet.height / 2f));
        obj_ScrollBar.transform.localPosition = pos;
        base_barpos = pos;

        Ngui_Lib.AddBoxCollider(obj_ScrollBar, -30);

        // The remaining travel is split over Count-13 scroll steps; in the example, (520-260)/13 =
        // 20 units per step. With 13 or fewer organizations the track is hidden instead.
        if (cut_num > 1)
            barShift_num = (bar_length - nob_wigdet.height) / (org_list.Count - 1 - 12);
        else
            obj_bar.SetActive(false);
    }

    private void Update_OrgGroupData(int cursor)
    {
        // Converts the list position into the orgList index before passing it to the child panel.
        group_data.InitButton(org_list[cursor]);
    }
    
    /// <summary>
    /// Per frame it runs the button-texture countdowns, the row highlight, the labels and the
    /// scrollbar; the group data and the left button change only when the cursor has moved.
    /// </summary>
    private void UpdateButton()
    {
        //カーソル更新
        UpdateCursor();

        //プロセスデータ取得
        FP_ProgressData process_data = FP_ProgressData.GetCurrent();

        //スクロール補正
        int work_cursor = Active_Cursor - scroll;

        for (int i = 0; i < obj_button.Length; i++)
        {
            if (i == work_cursor)
                ngui.changeTexture(obj_button[i], "button_01_active");
            else
                ngui.changeTexture(obj_button[i], "button_01_off");
        }

        UpdateLabel();

        //スクロールバーの移動
        ScrollBar_Shift();

        // Without this return the group data would be rebuilt every frame.
        if (Before_Curosr == Active_Cursor) return;

        //カーソル変更
        obj_Left.SetActive(false);
        Update_OrgGroupData(Active_Cursor);
        Before_Curosr = Active_Cursor;

        if (process_data.GetMatchBookingData_LastMonth(org_list[Active_Cursor]) == null) return;
        obj_Left.SetActive(true);
    }


    /// <summary>
    /// An expired timer is clamped to 0 and shows the on texture; a running one counts down by
    /// deltaTime and shows off. Mouse hover resets the timer each frame, so a hovered button stays
    /// off, while a pad press gives a 0.1-second flash.
    /// </summary>
    private void UpdateCursor()
    {
        for(int i = 0; i < wait_time.Length; i++)
        {
            if (wait_time[i] <= 0f)
            {
                if (i == 0)
                    ngui.changeTexture(obj_Left, "button_Left_on");
                else
                    ngui.changeTexture(obj_Right, "button_Right_on");

                wait_time[i] = 0f;
            }
            else
            {
                wait_time[i] -= Time.deltaTime;

                if (i == 0)
                    ngui.changeTexture(obj_Left, "button_Left_off");
                else
                    ngui.changeTexture(obj_Right, "button_Right_off");
            }
        }
    }

    /// <summary>
    /// Each branch returns, so at most one action is handled per frame, in the order shown.
    /// </summary>
    private void Keybord_Input()
    {
        //プロセスデータ取得
        FP_ProgressData pro_data = FP_ProgressData.GetCurrent();

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            group_data.Select_Active();
            Guide.inst.ChangeID(96);
            seq = Seq.Dialog_Select;
            return;
        }

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            flg_Active = false;
            return;
        }

        // Scroll follows when the cursor passes the top row. Wrapping from 0 goes to the last
        // entry and shows the final page; with 20 organizations that is cursor 19 and scroll 7.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor--;
            if (Active_Cursor < scroll)
                scroll--;

            if (Active_Cursor < 0)
            {
                Active_Cursor = org_list.Count - 1;
                scroll = org_list.Count - 13;
                if (scroll < 0) scroll = 0;
            }

            return;
        }

        // Scroll advances when the cursor passes the last visible row; passing the end wraps to 0
        // and resets scroll.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor++;
            if (Active_Cursor > obj_button.Length - 1 + scroll)
                scroll++;

            if (Active_Cursor > org_list.Count - 1)
            {
                Active_Cursor = 0;
                scroll = 0;
            }

            return;
        }

        // Aborts without a sound when the organization has no last-month data; Global_Cursor
        // receives the org_list position, not the orgList index.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.PrevPage))
        {
            //前月データが存在しなかったら読み込みを中止
            if (pro_data.GetMatchBookingData_LastMonth(org_list[Active_Cursor]) == null) return;
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            Organization_DataView.select_mode = 2;
            Organization_DataView.Global_Cursor = Active_Cursor;
            wait_time[0] = 0.1f;
            return;
        }

        // Unlike PrevPage, this branch checks no data before setting select_mode 0.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.NextPage))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            Organization_DataView.select_mode = 0;
            Organization_DataView.Global_Cursor = Active_Cursor;
            wait_time[1] = 0.1f;
            return;
        }

    }

    /// <summary>
    /// Returns true only when a click committed an action, which skips keyboard handling for that
    /// frame.
    /// </summary>
    private bool Mouse_Input()
    {
        if (!Menu_MouseInput.Check_HitObject())
        {
            Mouse_Cursor = -1;
            return false;
        }

        // The wheel is read whenever the pointer is over any hit object, not only over the list.
        ScrollWheel();

        //HitObjectとボタンを比較
        for (int i = 0; i < obj_button.Length; i++)
        {
            if (obj_button[i] == Menu_MouseInput.GetHiTObject())
            {
                //カーソルのヒットと左クリック
                if (Input.GetMouseButtonDown(0))
                {
                    // Clicking an unselected row first moves the cursor and runs UpdateButton, so
                    // the child panel holds that organization before Select_Active.
                    if (Active_Cursor != i + scroll)
                    {
                        Active_Cursor = i + scroll;
                        UpdateButton();
                    }
                    group_data.Select_Active();
                    Guide.inst.ChangeID(96);
                    seq = Seq.Dialog_Select;

                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                    return true;
                }
                
                //選択
                if (Active_Cursor == i + scroll)
                {
                    Mouse_Cursor = Active_Cursor - scroll;
                }
                else
                {
                    if (Mouse_Cursor == i)
                    {
                        continue;
                    }
                    else
                    {
                        //カーソルの更新
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                        Mouse_Cursor = i;
                        Active_Cursor = Mouse_Cursor + scroll;
                        break;
                    }
                }
            }
        }

        //ドラックスクロールバーの有効化
        if (obj_ScrollBar == Menu_MouseInput.GetHiTObject())
        {
            // Starts a drag that Input_DragScroll continues on later frames until the button is
            // released.
            if (Input.GetMouseButton(0))
                flg_drag_on = true;

            return false;
        }

        //前月データボタン押下
        if (obj_Left == Menu_MouseInput.GetHiTObject())
        {
            // Refreshed every hovered frame, which keeps the button in its off texture.
            wait_time[0] = 0.1f;

            if (Input.GetMouseButtonDown(0))
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                Organization_DataView.select_mode = 2;
                Organization_DataView.Global_Cursor = Active_Cursor;
                return true;
            }

            return false;
        }

        //団体データボタン押下
        if (obj_Right == Menu_MouseInput.GetHiTObject())
        {
            wait_time[1] = 0.1f;

            if (Input.GetMouseButtonDown(0))
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                Organization_DataView.select_mode = 0;
                Organization_DataView.Global_Cursor = Active_Cursor;
                return true;
            }

            return false;
        }

        return false;
    }

    //スクロールホイール
    private void ScrollWheel()
    {
        // Scrolling is disabled when every organization already has a button.
        if (org_list.Count <= 13) return;

        int work = scroll;
        scroll = Menu_MouseInput.Input_ScrollWheel(scroll);

        if (scroll < 0)
            scroll = 0;

        if (scroll > org_list.Count - 13)
            scroll = org_list.Count - 13;

        if (scroll == work) return;

        // The cursor shifts by the same amount as scroll, so it stays on the same visible row;
        // scroll 2 with cursor 5 moved to scroll 4 gives cursor 7.
        int work_cursor = Active_Cursor - work;
        Active_Cursor = scroll + work_cursor;
    }

    //スクロールバードラッグ
    private bool Input_DragScroll()
    {
        if (!flg_drag_on) return false;

        if (Input.GetMouseButton(0))
        {
            Menu_MouseInput.DragScrollBar(obj_ScrollBar);

            int work = scroll;

            // Scroll is the distance the nob was dragged below its top position divided by the
            // step size, truncated; 50 units at 20 per step gives 2.5, so scroll 2.
            float data = base_barpos.y - obj_ScrollBar.transform.localPosition.y;
            data /= barShift_num;

            scroll = (int)data;


            if (scroll < 0)
                scroll = 0;

            if (scroll > org_list.Count - 13)
                scroll = org_list.Count - 13;

            if (scroll == work) return true;

            int work_cursor = Active_Cursor - work;
            Active_Cursor = scroll + work_cursor;

            // Returning true while dragging keeps mouse clicks and keys from acting in the same
            // frame.
            return true;

        }
        else
        {
            flg_drag_on = false;
        }

        return false;
    }

    private void User_Input()
    {
        // Input priority is the child panel's own input, then scrollbar drag, then mouse, then
        // keyboard.
        if (group_data.flg_Input) return;

        //ドラックスクロール
        if (Input_DragScroll()) return;

        //マウス入力
        if (Mouse_Input()) return;

        //キーボード入力
        Keybord_Input();
    }

    private void UpdateLabel()
    {
        FP_ProgressData process_data = FP_ProgressData.GetCurrent();

        for (int i = 0; i < obj_button.Length; i++)
        {
            // Needs scroll ≤ Count - obj_button.Length so that i + scroll stays inside org_list.
            Ngui_Lib.setText(obj_button[i].transform.Find("label").gameObject, process_data.orgList[org_list[i + scroll]].name[1]);
        }
    }


    private void ScrollBar_Shift()
    {
        int work = 0;
        Vector3 bar_pos = base_barpos;

        work = scroll;

        if (work <= 0) work = 0;

        // The nob sits barShift_num per step below its top position; scroll 3 at 20 per step puts
        // it 60 units down.
        bar_pos.y -= (barShift_num * work);

        obj_ScrollBar.transform.localPosition = bar_pos;

    }

    // ★	初期化

    void Start()
    {
        //----------------------
        //内部変数の設定
        //----------------------
        Active_Cursor = 0;
        // -1 never matches a cursor, so the first UpdateButton loads group data for entry 0.
        Before_Curosr = -1;

        UpdateButton();
    }

    void Update()
    {
        switch(seq)
        {
            //通常
            case Seq.Menu:
                User_Input();

                UpdateButton();

                break;

            //団体データ詳細閲覧
            case Seq.Dialog_Select:
                // Input returns to the list only after the child panel clears flg_Input, and the
                // guide switches back at the same time.
                if (!group_data.flg_Input)
                {
                    seq = Seq.Menu;
                    Guide.inst.ChangeID(302);
                }
                break;

        }
    }

    /// <summary>
    /// Restores a list position and scrolls so it appears on the bottom row when it is past the
    /// first 13; cursor 20 gives scroll 8, showing entries 8 to 20. Before_Curosr is reset so the
    /// group data reloads.
    /// </summary>
    public void Get_Cursor(int cursor)
    {
        Active_Cursor = cursor;
        Before_Curosr = -1;
        scroll = Active_Cursor - 12;
        if (scroll < 0) scroll = 0;

        UpdateButton();
    }
}
