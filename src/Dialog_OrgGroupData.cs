/*
 * Shows the groups of one organization in a list of at most 13 row buttons with a scroll bar; each
 * row gives the group's two name parts, four ranks, alignment and wrestler count. InitButton must
 * run first, because it builds the rows and sizes the bar for orgList[orgID]; Select_Active then
 * turns input on. Each Update reads input in the order drag, mouse, keyboard, then redraws.
 * Active_Cursor is an index into the group list and scroll is the group in the top row, and rows
 * are relabeled only when scroll changes. Cancel turns input off and clears
 * Organization_DataView.flg_test.
 */
using System.Linq;
using UnityEngine;

public class Dialog_OrgGroupData : MonoBehaviour
{

    /// <summary>
    /// True only between Select_Active and a cancel. While it is false the cursor is held at -1, so
    /// no row is highlighted.
    /// </summary>
    public bool flg_Input;
    private GameObject obj_Left, obj_Right, obj_Title, obj_OtherTitle, obj_ScrollBar;
    public GameObject[] obj_label;
    private GameObject[] obj_button;
    /// <summary>
    /// Active_Cursor counts groups from the start of the list, while Mouse_Cursor counts visible
    /// rows; the two differ by scroll.
    /// </summary>
    private int Active_Cursor, Before_Curosr, Mouse_Cursor;
    /// <summary>
    /// scroll is the index of the group in the top row and runs from 0 to the group count minus 13.
    /// before_scroll is the value the row labels were last written for.
    /// </summary>
    private int scroll, before_scroll;
    /// <summary>
    /// Knob travel per step of scroll, set by InitButton.
    /// </summary>
    private float barShift_num;

    private bool flg_drag_on; //ドラッグ操作フラグ
    /// <summary>
    /// Knob position at scroll 0, the reference for both ScrollBar_Shift and the drag conversion.
    /// </summary>
    private Vector3 base_barpos;
    private int orgID;

    private Ngui_Lib ngui;
    private int lang;

    /// <summary>
    /// Reparents the dialog under the dialog camera and writes the four column headers from the
    /// string table for the saved language.
    /// </summary>
    void Awake()
    {
        lang = (int)SaveData.GetLanguage();

        gameObject.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
        gameObject.transform.localScale = Vector3.one;
        flg_Input = false;

        string[] filepath = { "name", "rank", "type", "wrestler" };
        for (int i = 0; i < filepath.Length; i++)
        {
            GameObject obj = transform.Find("BasePlane/title/" + filepath[i]).gameObject;
            Ngui_Lib.setText(obj, FP_StringData.RecordsPromotion_Stable_Element[lang, i]);
        }

        ngui = Menu_ResourceManager.Get_Ngui();
    }

    /// <summary>
    /// Rebuilds the rows for organization org_id. Old rows are destroyed, the cursor and scroll are
    /// reset, and one row per group, up to 13, is created 40 units apart starting at y = 240. Then
    /// the scroll bar is sized. The rows show groups 0 to 12, which matches scroll 0, so
    /// before_scroll is reset to 0 as well.
    /// </summary>
    public void InitButton(int org_id)
    {
        FP_ProgressData progress = FP_ProgressData.GetCurrent();

        orgID = org_id;

        FP_OrgData organization = progress.orgList[orgID];

        //ボタン初期化
        if (obj_button != null)
            for (int i = 0; i < obj_button.Length; i++)
                Destroy(obj_button[i]);


        //カーソル初期化
        Active_Cursor = 0;
        scroll = 0;
        before_scroll = 0;

        //ボタン作成
        int large_num = organization.group.Count;


        //選手多すぎ防止
        if (large_num >= 13)
            large_num = 13;
        obj_button = new GameObject[large_num];

        Vector3 pos = new Vector3(0.0f, 240.0f, 1.0f);
        int length = obj_button.Length;


        // Rows are placed top to bottom in index order and row j shows group j, so the index
        // order of obj_button is the on-screen order.
        int[] id = new int[length];
        int[] group_num = new int[length];
        for (int i = 0; i < length; i++)
        {
            id[i] = i;
            group_num[i] = organization.group[i].order_id;
        }
        System.Array.Sort(group_num, id);

        for (int i = 0; i < id.Length; i++)
        {
            int j = i;
            obj_button[j] = (GameObject)Instantiate(Resources.Load("Interface/OrganizationManagement/Prefab/GroupData_Button", typeof(GameObject)));
            obj_button[j].transform.parent = transform.Find("BasePlane/button").gameObject.transform;
            obj_button[j].transform.localPosition = pos;
            obj_button[j].transform.localScale = Vector3.one;

            string group_name = organization.Get_GroupName(j, 1) + "/" + organization.Get_GroupName(j, 0);
            Ngui_Lib.setText(obj_button[j].transform.Find("name").gameObject, group_name);
            Ngui_Lib.setText(obj_button[j].transform.Find("rank").gameObject, Get_Rank(organization.group[j]));
            Ngui_Lib.setText(obj_button[j].transform.Find("type").gameObject, Get_Type(organization.group[j]));
            Ngui_Lib.setText(obj_button[j].transform.Find("wrestler").gameObject, organization.group[j].wrestler.Count.ToString());

            //タッチ範囲追加（ドラッグも可能）
            Ngui_Lib.AddBoxCollider(obj_button[j], -30.0f);

            pos.y -= 40.0f;
        }

        GameObject sprite = transform.Find("BasePlane/ScrollBar").gameObject;
        UISprite scrollbar = sprite.GetComponent<UISprite>();
        UIWidget scroll_widget = scrollbar.GetComponent<UIWidget>();
        float base_height = scroll_widget.height;
        //スクロールバーの作成
        obj_ScrollBar = sprite.transform.Find("ScrollBarNob").gameObject;
        scrollbar = obj_ScrollBar.GetComponent<UISprite>();
        scroll_widget = scrollbar.GetComponent<UIWidget>();

        // The knob height is the track height divided by how many screens the list fills, but
        // never below 20. With 26 groups and a 400-high track, 26 / 13 = 2 and the knob is 200
        // high.
        float widget_sliceL = organization.group.Count / 13.0f;
        if (widget_sliceL < 1.0f)
            widget_sliceL = 1.0f;

        float height = base_height / widget_sliceL;

        if (height < 20.0f)
            height = 20.0f;

        scroll_widget.height = (int)height;

        pos = obj_ScrollBar.transform.localPosition;
        // Puts the knob at the top of the track: in the 400 and 200 example, y = 200 - 100 = 100.
        pos.y = base_height / 2 - scroll_widget.height / 2.0f;
        obj_ScrollBar.transform.localPosition = pos;

        base_barpos = pos; //スクロールバーシフト時用

        //当たり判定を付ける
        Ngui_Lib.AddBoxCollider(obj_ScrollBar, -30.0f);

        if (widget_sliceL > 1.0f)
        {
            // count - 1 - 12 equals the largest scroll, so at that scroll the knob reaches the
            // bottom; (400 - 200) / 13 gives about 15.4 per step. With 13 or fewer groups the bar
            // is hidden and barShift_num is not assigned.
            barShift_num = (base_height - scroll_widget.height) / (organization.group.Count - 1 - 12);
            sprite.SetActive(true);
        }
        else
            sprite.SetActive(false);

    }

    private string Get_Type(FP_GroupData group)
    {
        return FP_StringData.RecordsPromotion_Stable_Alignment[lang, (int)group.alignment];
    }

    /// <summary>
    /// Joins four ranks, one for each FP_Country value 0 to 3, taken from the group's popularity. A
    /// slash separates each pair, with none at the end.
    /// </summary>
    private string Get_Rank(FP_GroupData group)
    {
        string str = string.Empty;
        for (int i = 0; i < 4; i++)
        {
            str += FP_ProgressData.Get_Rank(group.Get_Popularity((FP_Country)i));
            if (i == 3)
                continue;
            str += "/";
        }
        return str;
    }

    /// <summary>
    /// Highlights the row holding Active_Cursor, found by subtracting scroll; when the cursor is -1
    /// or out of view, no row matches. Then refreshes the labels and the knob.
    /// </summary>
    private void UpdateButton()
    {
        int cursor = Active_Cursor - scroll;
        for (int i = 0; i < obj_button.Length; i++)
        {
            //カーソル操作
            if (i == cursor)
                ngui.changeTexture(obj_button[i], "button_012_rect_off");
            else
                ngui.changeTexture(obj_button[i], "button_012_rect_fixed");
        }

        //ボタン内テキスト表示
        UpdateLabel();

        //スクロールバーシフト
        ScrollBar_Shift();
    }

    /// <summary>
    /// Cancel gives up input and lets the data view scroll again. Up and down move the cursor, and
    /// shift the window by one when the cursor leaves the 13 visible rows.
    /// </summary>
    private void Keybord_Input()
    {
        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        FP_OrgData organization = progress.orgList[orgID];

        //キャンセル
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            flg_Input = false;

            Organization_DataView.flg_test = false;
            return;
        }

        //上移動
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor--;
            if (Active_Cursor < scroll)
                scroll--;

            // Wrapping from the first group lands on the last with the window at its end: for 20
            // groups the cursor becomes 19 and scroll becomes 7, showing groups 7 to 19.
            if (Active_Cursor < 0)
            {
                Active_Cursor = organization.group.Count - 1;
                scroll = organization.group.Count - 13;
                if (scroll < 0)
                    scroll = 0;
            }
            return;
        }

        //下移動
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor++;
            if (Active_Cursor > obj_button.Length - 1 + scroll)
                scroll++;
            // Moving past the last group wraps to the top of the list.
            if (Active_Cursor > organization.group.Count - 1)
            {
                Active_Cursor = 0;
                scroll = 0;
            }
            return;
        }
    }


    /// <summary>
    /// Returns true only on a right click, which cancels; otherwise keyboard input still runs this
    /// frame. The wheel is read only while the mouse is over a hit object.
    /// </summary>
    private bool Mouse_Input()
    {
        if (Input.GetMouseButtonDown(1))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            flg_Input = false;

            Organization_DataView.flg_test = false;

            return true;
        }

        //ヒットオブジェクトなしなら
        if (!Menu_MouseInput.Check_HitObject())
        {
            Mouse_Cursor = -1;
            return false;
        }

        ScrollWheel();

        for (int i = 0; i < obj_button.Length; i++)
        {
            if (obj_button[i] == Menu_MouseInput.GetHiTObject())
            {
                // Hovering the row that already holds the cursor only syncs Mouse_Cursor. Hovering
                // a new row moves the cursor there and plays a sound.
                if (Active_Cursor == i + scroll)
                {
                    Mouse_Cursor = Active_Cursor - scroll;
                    continue;
                }
                if (Mouse_Cursor == i)
                    continue;

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                Mouse_Cursor = i;
                Active_Cursor = Mouse_Cursor + scroll;
                break;

            }
        }

        // Holding the left button on the knob starts a drag, which Input_DragScroll handles from
        // the next frame on.
        if (obj_ScrollBar == Menu_MouseInput.GetHiTObject())
        {
            if (Input.GetMouseButton(0))
                flg_drag_on = true;
            return false;
        }
        return false;

    }

    //ホイールでスクロール
    private void ScrollWheel()
    {
        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        FP_OrgData organization = progress.orgList[orgID];

        // Wheel scrolling applies only when there are more than 13 groups, and scroll is clamped
        // to the range 0 to count minus 13.
        if (organization.group.Count <= 13)
            return;
        int before_scrr = scroll;
        scroll = Menu_MouseInput.Input_ScrollWheel(scroll);

        if (scroll < 0)
            scroll = 0;
        if (scroll > organization.group.Count - 13)
            scroll = organization.group.Count - 13;

        if (scroll == before_scrr)
            return;

        // The cursor keeps its visible row: cursor 10 at scroll 5 sits in row 5, and scrolling to
        // 6 moves it to 11.
        int sa = Active_Cursor - before_scrr;
        Active_Cursor = scroll + sa;

    }

    /// <summary>
    /// While a drag is active and the left button is held, this moves the knob with the mouse and
    /// turns its distance below base_barpos into a scroll value. It returns true so mouse and
    /// keyboard input are skipped. Releasing the button ends the drag.
    /// </summary>
    private bool Input_DragScroll()
    {
        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        FP_OrgData organization = progress.orgList[orgID];


        //ドラッグ操作不可能な場合
        if (!flg_drag_on)
            return false;

        //ドラッグ操作可能な場合
        if (Input.GetMouseButton(0))
        {
            //バーをドラッグ操作している時
            Menu_MouseInput.DragScrollBar(obj_ScrollBar);

            int before_scrr = scroll;

            // The offset is truncated toward zero: 40 units below the start at 15.4 per step gives
            // 2.6, so scroll becomes 2. Positions above the start clamp to 0.
            float sabun = base_barpos.y - obj_ScrollBar.transform.localPosition.y;
            sabun = sabun / barShift_num;
			scroll = (int)sabun;

            if (scroll < 0)
                scroll = 0;
            if (scroll > organization.group.Count - 13)
                scroll = organization.group.Count - 13;

            if (scroll == before_scrr)
                return true;

            int sa = Active_Cursor - before_scrr;
            Active_Cursor = scroll + sa;

            return true;
        }

        flg_drag_on = false;
        return false;
    }

    /// <summary>
    /// Without input the cursor is parked at -1. Drag handling comes first so a drag is not also
    /// read as hovering, and the mouse handler can then block the keyboard.
    /// </summary>
    private void User_Input()
    {

        if (!flg_Input)
        {
            Active_Cursor = -1;
            return;
        }

        //ドラッグ操作時か
        if (Input_DragScroll())
            return;

        if (Mouse_Input())
            return;

        Keybord_Input();
    }

    /// <summary>
    /// Writes group i + scroll into row i, but only when scroll has changed since the last write,
    /// so unchanged frames skip the text updates.
    /// </summary>
    private void UpdateLabel()
    {
        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        FP_OrgData organization = progress.orgList[orgID];

        if (before_scroll == scroll)
            return;

        for (int i = 0; i < obj_button.Length; i++)
        {
            int j = i + scroll;
            string group_name = organization.Get_GroupName(j, 1) + "/" + organization.Get_GroupName(j, 0);
            Ngui_Lib.setText(obj_button[i].transform.Find("name").gameObject, group_name);
            Ngui_Lib.setText(obj_button[i].transform.Find("rank").gameObject, Get_Rank(organization.group[j]));
            Ngui_Lib.setText(obj_button[i].transform.Find("type").gameObject, Get_Type(organization.group[j]));
            Ngui_Lib.setText(obj_button[i].transform.Find("wrestler").gameObject, organization.group[j].wrestler.Count.ToString());
        }
        before_scroll = scroll;
    }

    /// <summary>
    /// Moves the knob down from base_barpos by barShift_num for each step of scroll.
    /// </summary>
    private void ScrollBar_Shift()
    {
        int num = 0;
        Vector3 pos = base_barpos;
        num = scroll;
        if (num <= 0) //見切れ防止
            num = 0;
        pos.y -= barShift_num * num; //座標
        obj_ScrollBar.transform.localPosition = pos;
    }

    /// <summary>
    /// Gives this list input. It sets flg_test to stop the data view from scrolling, puts the
    /// cursor on group 0 and redraws at once.
    /// </summary>
    public void Select_Active()
    {
        flg_Input = true;

        //陣営画面スクロール抑止
        Organization_DataView.flg_test = true;

        //初期化
        Active_Cursor = 0;

        //ボタンの初期化
        UpdateButton();
    }

    /// <summary>
    /// Runs every frame, so InitButton must have created the rows before the first Update.
    /// </summary>
    void Update()
    {
        User_Input();
        UpdateButton();
    }
}
