/*
 * Runs the create-stable form, whose four rows (short name, long name, alignment, member
 * selection) are moved through by pad or mouse, and each row opens its own sub-dialog. Update
 * polls in a fixed order each frame: first the closing event dialog, then the wrestler-select
 * dialog, then any open text or list dialog. Only when none of these is pending does it read user
 * input and redraw the row highlight. The names and alignment kept in team_name and alignment are
 * committed only when the wrestler selection is confirmed. That commit builds a new group in the
 * player organization, moves the chosen wrestlers out of its first group and shows an event
 * dialog, whose closing (like a cancel) destroys the form and re-enables the stable menu.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dialog_OrgCreateTeam : MonoBehaviour
{

    public bool flg_Cancel = false;

    private const int CURROSR_MONTH = 4;

    private Ngui_Lib ngui = null;

    /// <summary>
    /// Short name at index 0 and long name at index 1, matching cursor rows 0 and 1 and the type
    /// index given to Check_Name; an entry still empty at commit time is replaced by a generated
    /// name.
    /// </summary>
    private string[] team_name = null;

    GameObject Obj_Base_Plane = null;
    /// <summary>
    /// One button per row, indexed by the cursor value 0..3; Mouse_Input compares hit objects
    /// against these by reference.
    /// </summary>
    GameObject[] Obj_Button = null;
    GameObject[] Obj_Label = null;

    /// <summary>
    /// Selected row, 0..3. It also decides which label and name a closing text or list dialog
    /// writes to.
    /// </summary>
    private int Active_Cursor = 0;

    /// <summary>
    /// Row last hovered by the mouse, or -1 when the pointer is over nothing, so the cursor sound
    /// plays only when the hover moves to a new row.
    /// </summary>
    private int Mouse_Cursor = 0;

    WrestlerAlignmentEnum alignment = WrestlerAlignmentEnum.Neutral;    //  属性
    static readonly string[] nameless_team_name = new string[] { "軍団", "Stable" };
    /// <summary>
    /// Indexed by the alignment enum cast to int, so the order here must follow the enum's values
    /// 0..2, as Set_PullDown also assumes.
    /// </summary>
    static readonly string[] alignment_e = new string[] { "Babyface", "Neutral", "Heel" };
    static readonly string[] alignment_j = new string[] { "ベビーフェイス", "ニュートラル", "ヒール" };

    float Plane_alpha = 0f;

    /// <summary>
    /// Set while a text or list dialog is open so Update only polls those; the wrestler-select
    /// dialog does not set it and is polled separately.
    /// </summary>
    bool flg_dialog = false;
    private GameObject prefab_DialogInput = null;
    private GameObject prefab_DialogList = null;
    private GameObject prefab_WrestlerSelect = null;

    GameObject Obj_Dialog = null;
    Dialog_InputText edit_dialog_inputText = null;
    Dialog_Event dialog_Event = null;
    Dialog_List edit_Dialog_List = null;
    string[] buttonList = null;

    /// <summary>
    /// Last confirm button seen on the wrestler-select dialog, so the scroll text changes only when
    /// the highlighted button changes.
    /// </summary>
    Dialog_WrestlerSelect.ConfirmButton wrestlerSelectActiveButton;

    void Awake()
    {
        ngui = Menu_ResourceManager.Get_Ngui();
        Obj_Base_Plane = transform.Find("BasePlane").gameObject;
        Obj_Base_Plane.SetActive(true);
        Obj_Button = new GameObject[4];
        Obj_Label = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            Obj_Button[i] = transform.Find("BasePlane/Cursor" + i + "/Button").gameObject;
            Ngui_Lib.AddBoxCollider(Obj_Button[i]);
            Obj_Label[i] = transform.Find("BasePlane/Cursor" + i + "/Button/Label").gameObject;
        }

        // Both names start empty and alignment Neutral, and the labels are filled to match.
        team_name = new string[] { string.Empty, string.Empty };
        alignment = WrestlerAlignmentEnum.Neutral;
        string[] txt_left = { "軍団メンバーを選択", "Select Stable Members" };
        Ngui_Lib.setText(Obj_Label[0], team_name[0]);
        Ngui_Lib.setText(Obj_Label[1], team_name[1]);
        Ngui_Lib.setText(Obj_Label[2], Get_GroupTypeName(alignment));
        // The language value cast to int indexes a two-entry array here, as it does for the other
        // two-language tables.
        Ngui_Lib.setText(Obj_Label[3], txt_left[(int)SaveData.inst.optionSettings.language]);

        // Only in Japanese are the category captions of rows 0..2 overwritten; row 3 has none set
        // here.
        if (SaveData.inst.optionSettings.language == Language.JP)
        {
            GameObject[] label = new GameObject[3];
            string[] keyWord = { "ショートネーム", "ロングネーム", "属性" };
            for (int i = 0; i < label.Length; i++)
            {
                label[i] = transform.Find("BasePlane/Cursor" + i + "/Category/Label").gameObject;
                Ngui_Lib.setText(label[i], keyWord[i]);
            }
        }

        // Prefabs are loaded once and instantiated each time a sub-dialog opens.
        prefab_DialogInput = Resources.Load("Interface/Prefab/Dialog_InputText", typeof(GameObject)) as GameObject;
        prefab_DialogList = Resources.Load("Interface/Prefab/Dialog_SelectList", typeof(GameObject)) as GameObject;
        prefab_WrestlerSelect = Resources.Load("Interface/Prefab/Dialog_WrestlerSelect", typeof(GameObject)) as GameObject;
    }

    void Start()
    {
        Active_Cursor = 0;
        flg_dialog = false;
        //      アクティブボタンの画像を差分に
        ChangeState();
        // Keyword 5 is the row-0 value of the 5 + row formula used in User_Input.
        FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Stable, 5);
    }

    // 2018-02-14 アンロード時に元のテキストに戻す
    void OnDestroy()
    {
        // Runs on every teardown path, cancel or after the event dialog, putting the stable menu's
        // scroll text back to keyword 0.
        FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Stable, 0);
    }

    /// <summary>
    /// Moves Plane_alpha toward 1 when flg is false or toward 0 when true, applies it to the base
    /// plane, and returns true once the end value is reached and clamped.
    /// </summary>
    bool Update_AlphaAnim(bool flg)
    {
        bool return_value = false;
        if (flg == false)
        {//  抜ける！
            // Ten alpha units per second, so from 0 it passes 1 after about 0.1 s.
            Plane_alpha += Time.deltaTime * 10f;
            if (Plane_alpha > 1f)
            {
                return_value = true;
                Plane_alpha = 1f;
            }
        }
        else
        {//  抜ける
            // Frame-based decay: from 1, multiplying by 0.8 drops below 0.02 on the 18th call
            // (0.8^18 ≈ 0.018), then snaps to 0.
            Plane_alpha *= 0.8f;
            if (Plane_alpha < 0.02f)
            {
                return_value = true;
                Plane_alpha = 0f;
            }
        }
        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

        return return_value;
    }

    /// <summary>
    /// Called every frame from Update, so whichever way the cursor moved, only the active row shows
    /// the on texture.
    /// </summary>
    void ChangeState()
    {
        //  移動先決定！
        for (int i = 0; i < 4; i++)
        {
            if (i == Active_Cursor)
            {//  アクティブ
                ngui.changeTexture(Obj_Button[i], "None_button_on");
            }
            else
            {//  非アクティブ
                ngui.changeTexture(Obj_Button[i], "tournament_Nameplate");
            }
        }
    }


    void Keybord_Input()
    {
        //  選択マイナス
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor--;
            // Wraps both ways, e.g. Up on row 0 goes to row 3 and Down on row 3 returns to row 0.
            if (Active_Cursor < 0) { Active_Cursor = 3; }
            return;
        }

        //  選択プラス
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor++;
            if (Active_Cursor > 3) { Active_Cursor = 0; }
            return;
        }

        //  決定キー
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            // Input_Confirm plays the select sound itself, which is why no sound is played here.
            Input_Confirm();
            return;
        }

        //  抜ける
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            Input_Cancel();
            return;
        }
    }

    /// <summary>
    /// Rows 0 and 1 open text input, row 3 opens wrestler selection, and any other value (row 2)
    /// opens the alignment list.
    /// </summary>
    void Input_Confirm()
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
        if ((Active_Cursor == 0) || (Active_Cursor == 1))
        {
            Set_Input();
        }
        else if (Active_Cursor == 3)
        {
            Set_OrgWrestlerSelect();
        }
        else
        {
            Set_PullDown(Active_Cursor);
        }
    }

    void Input_Cancel()
    {
        // Hands control back by re-enabling the stable menu component before this form is
        // destroyed.
        FP_MainMenu_Stable.inst.enabled = true;
        Destroy(this.gameObject);

        return;
    }

    /// <summary>
    /// Appends a counter to name and bumps it each time the candidate equals an existing group's
    /// name of the given type, resetting the loop so the list is scanned again. Example: with
    /// groups Stable00 and Stable01, the result is Stable02; from 10 on the zero pad is dropped,
    /// giving Stable10.
    /// </summary>
    string Check_Name(string name, int type)
    {
        FP_ProgressData data = FP_ProgressData.GetCurrent();
        int num = 0;
        string return_value = name + "0" + num.ToString();
        for (int i = 0; i < data.Get_playerOrganization().group.Count; i++)
        {
            if (return_value == data.Get_playerOrganization().group[i].name[type])
            {
                num++;
                return_value = name + "0" + num.ToString();
                if (num > 9)
                {
                    return_value = name + num.ToString();
                }
                i = 0;
            }
        }
        return return_value;
    }

    bool Mouse_Input()
    {
        // Right click or the return input cancels the whole form.
        if (Menu_MouseInput.Input_Return() || Input.GetMouseButtonDown(1))
        {
            Input_Cancel();
            return true;
        }

        if (Menu_MouseInput.Check_HitObject() == false)
        {
            Mouse_Cursor = -1;
            return false;
        }

        // A left click on a row selects and confirms it at once and returns true so keyboard input
        // is skipped that frame.
        for (int i = 0; i < 4; i++)
        {
            if (Obj_Button[i] == Menu_MouseInput.GetHiTObject())
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Mouse_Cursor = i;
                    Active_Cursor = Mouse_Cursor;
                    ChangeState();
                    Input_Confirm();
                    return true;
                }
                // No change when still hovering the same row.
                if (i == Mouse_Cursor) { continue; }
                // Hover reaches the already active row (e.g. after moving there by keyboard):
                // record it silently.
                if (Active_Cursor == i)
                {
                    Mouse_Cursor = Active_Cursor;
                }
                else
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                    Mouse_Cursor = i;
                    Active_Cursor = Mouse_Cursor;
                    break;
                }
            }
        }
        // Hover changes return false so keyboard input is still read in the same frame.
        return false;
    }

    void User_Input()
    {
        int oldCursor = Active_Cursor;
        if (!Mouse_Input()) { Keybord_Input(); }
        if (Active_Cursor != oldCursor) {
            // Rows 0..3 map to scroll keywords 5..8, updated once per cursor change from either
            // mouse or keyboard.
            int keywordID = 5 + Active_Cursor;
            FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Stable, keywordID);
        }
    }

    void Set_Input()
    {
        flg_dialog = true;
        int language = (int)SaveData.inst.optionSettings.language;
        Transform t = ngui.GetTransform_CC();
        Obj_Dialog = Instantiate(prefab_DialogInput);
        Obj_Dialog.transform.parent = t;
        Obj_Dialog.transform.localScale = Vector3.one;
        edit_dialog_inputText = Obj_Dialog.GetComponent<Dialog_InputText>();
        string[,] labelList = new string[,] { { "ショートネーム入力", "Enter Short Name" }, { "ロングネーム入力", "Enter Long Name" } };
        // Active_Cursor is 0 or 1 here, selecting the row of labelList.
        edit_dialog_inputText.Set_Label(labelList[Active_Cursor, language]);
        // Prefills the current name so the player edits rather than retypes it.
        edit_dialog_inputText.SetInputText(team_name[Active_Cursor]);
        edit_dialog_inputText.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
        if (Active_Cursor == 0)
        {
            // The short name allows 8 characters and the long name 12.
            edit_dialog_inputText.Set_TextLimit(8);
        }
        else
        {
            edit_dialog_inputText.Set_TextLimit(12);
        }
    }

    /// <summary>
    /// Returns true once the dialog is inactive, confirmed or not; only a confirmed input
    /// (flg_InputText) writes the text to the label and team_name.
    /// </summary>
    bool Result_InputTextDialog()
    {
        if (edit_dialog_inputText == null)
        {
            return false;
        }

        if (edit_dialog_inputText.flg_Active == true) { return false; }

        if (edit_dialog_inputText.flg_InputText == true)
        {
            string GetText = edit_dialog_inputText.Get_Text();
            Ngui_Lib.setText(Obj_Label[Active_Cursor], GetText);
            team_name[Active_Cursor] = GetText;
        }

        return true;
    }

    void Set_PullDown(int num)
    {
        flg_dialog = true;
        Obj_Dialog = Instantiate(prefab_DialogList);
        Transform t = ngui.GetTransform_CC();
        Obj_Dialog.transform.parent = t;
        Obj_Dialog.transform.localScale = Vector3.one;
        Obj_Dialog.transform.localPosition = Vector3.zero;
        edit_Dialog_List = Obj_Dialog.GetComponent<Dialog_List>();
        buttonList = new string[3];
        for (int i = 0; i < buttonList.Length; i++)
        {
            // Builds the three alignment names in enum order, so list index equals enum value.
            buttonList[i] = Get_GroupTypeName((WrestlerAlignmentEnum)i);
        }
        // Preselects the current alignment.
        edit_Dialog_List.Set_List(buttonList, (int)alignment);

        Vector3 pos = Get_ButtonPosition();
        edit_Dialog_List.Set_Position(pos);
    }

    bool Result_ListDialog()
    {
        if (edit_Dialog_List == null)
        {
            return false;
        }

        if (edit_Dialog_List.flg_Active == true) { return false; }

        // result_num is used as both list index and enum value, relying on the order built in
        // Set_PullDown.
        Ngui_Lib.setText(Obj_Label[Active_Cursor], buttonList[edit_Dialog_List.result_num]);
        alignment = (WrestlerAlignmentEnum)edit_Dialog_List.result_num;

        return true;
    }

    /// <summary>
    /// Places the list to the right of the active button. Example: a 300-wide button gives an x
    /// offset of 102 + 150 = 252 from the button's position within the base plane.
    /// </summary>
    Vector3 Get_ButtonPosition()
    {
        float DISTANCE = 102f;
        UISprite sprite = Obj_Button[Active_Cursor].GetComponent<UISprite>();
        UIWidget widget = sprite.GetComponent<UIWidget>();

        Vector3 pos = Obj_Base_Plane.transform.localPosition;
        pos += Obj_Button[Active_Cursor].transform.localPosition;

        pos.x += DISTANCE + widget.width / 2f;

        return pos;
    }

    /// <summary>
    /// English for EN, Japanese for any other language; the parameter hides the field of the same
    /// name.
    /// </summary>
    string Get_GroupTypeName(WrestlerAlignmentEnum alignment)
    {
        if (SaveData.inst.optionSettings.language == Language.EN)
        {
            return alignment_e[(int)alignment];
        }
        else
        {
            return alignment_j[(int)alignment];
        }
    }

    void Set_OrgWrestlerSelect()
    {
        // flg_dialog stays false; Update reaches Check_OrgWrestlerSelect before it would look at
        // flg_dialog.
        Obj_Dialog = Instantiate(prefab_WrestlerSelect);

        //  「存在しないレスラーID」を渡してしまった状態（リクエトコンバート由来）でレスラー選択に入ると
        //  進行が止まる問題に対応。とりあえずWrestlerID.Invalid扱いにしておく
        Dialog_WrestlerSelect.inst.Init(
            Dialog_WrestlerSelect.MenuMode.FirePromoter,
            PadPort.Any, MenuPadKind.Pad1,
            WrestlerSelectCommon.PromoterListElm.Player,
            Dialog_WrestlerSelect.ExcludedWrestler.None,
            0,
            0,
            WrestlerID.Invalid,
            false, false, true);

        FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Stable, 8);
        // Set to Unknown each time this dialog opens.
        wrestlerSelectActiveButton = Dialog_WrestlerSelect.ConfirmButton.Unknown;
    }

    bool Check_OrgWrestlerSelect()
    {
        FP_ProgressData data = FP_ProgressData.GetCurrent();
        FP_OrgData org = data.Get_playerOrganization();
        // Returning false when no wrestler-select dialog exists lets Update carry on to the other
        // dialogs and input.
        if (Dialog_WrestlerSelect.inst == null)
        {
            return false;
        }
        Dialog_WrestlerSelect.ConfirmButton newButton = Dialog_WrestlerSelect.inst.GetActiveConfirmButton();

        if (wrestlerSelectActiveButton != newButton) {
            int keywordID = -1;
            // OK maps to keyword 10, Cancel to 9, and any other button to 8.
            if (newButton == Dialog_WrestlerSelect.ConfirmButton.OK) {
                keywordID = 10;
            } else if (newButton == Dialog_WrestlerSelect.ConfirmButton.Cancel) {
                keywordID = 9;
            } else {
                keywordID = 8;
            }
            FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Stable, keywordID);
            wrestlerSelectActiveButton = newButton;
        }

        if (Dialog_WrestlerSelect.inst.flg_Active)
        {
            return true;
        }
        else if (Dialog_WrestlerSelect.inst.flg_Cancel)
        {
            // Cancel drops the selection and restores the row's keyword, 5 + 3 = 8 for the member
            // row.
            Destroy(Obj_Dialog);
            FP_MainMenu.inst.Update_ScrollText(FP_MainMenu.MainMenuKind.Stable, 5 + Active_Cursor);
            return true;
        }

        // The new group's order_id is the group count before it is added, i.e. its own index.
        int num = org.group.Count;

        //  軍団データの作成
        FP_GroupData data_group = new FP_GroupData();

        for (int i = 0; i < 2; i++)
        {
            if (team_name[i] != string.Empty)
            {
                data_group.name[i] = team_name[i];
            }
            else
            {
                // A generated name is stored back into team_name too, so the form shows consistent
                // data.
                team_name[i] = Check_Name(nameless_team_name[(int)SaveData.inst.optionSettings.language], i);
                data_group.name[i] = team_name[i];
            }
        }

        data_group.alignment = alignment;

        data_group.order_id = num;
        // Chosen wrestlers are copied into the new group and removed from the organization's first
        // group.
        data_group.wrestler.AddRange(Dialog_WrestlerSelect.inst.selectedWrestlers);
        foreach (WrestlerID id in Dialog_WrestlerSelect.inst.selectedWrestlers)
        {
            org.group[0].wrestler.Remove(id);
        }
        org.group.Add(data_group);

        Destroy(Obj_Dialog);
        // Set_Event reads the group just appended as the last in the list.
        Set_Event();

        return true;


    }

    void Set_Event()
    {
        FP_ProgressData data = FP_ProgressData.GetCurrent();
        FP_OrgData org = data.Get_playerOrganization();
        Obj_Dialog = (GameObject)Instantiate(Resources.Load("Interface/OrganizationManagement/prefab/Dialog_Event", typeof(GameObject)));
        dialog_Event = Obj_Dialog.GetComponent<Dialog_Event>();
        
        
		// Count - 1 is the group added in Check_OrgWrestlerSelect just before this call.
		int groupID = org.group.Count - 1;
		string groupName = org.Get_GroupName(groupID, 0);
        dialog_Event.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.NEW_GROUP, groupName), Dialog_Event.SE.GOOD, FP_EventBG.RAISING_ARMY);
    }

    /// <summary>
    /// Returns false when no event dialog exists. While it is active the rest of Update is blocked;
    /// once it closes, the form is torn down the same way as on cancel.
    /// </summary>
    bool Check_Event()
    {
        if (dialog_Event == null)
        {
            return false;
        }

        if (dialog_Event.flg_Active == true)
        {
            return true;
        }
        dialog_Event = null;
        Destroy(Obj_Dialog);
        FP_MainMenu_Stable.inst.enabled = true;
        Destroy(this.gameObject);
        return true;
    }

    // Update is called once per frame
    void Update()
    {
        // The event dialog is checked first so that, once a group has been created, the
        // wrestler-select path is not reached again.
        if (Check_Event()) { return; }

        if (Check_OrgWrestlerSelect()) { return; }

        if (flg_dialog)
        {
            //  指定された画面を閉じるまで停止
            if (Result_InputTextDialog() || Result_ListDialog())
            {
                flg_dialog = false;
                Destroy(Obj_Dialog);
            }

            return;
        }

        //  ユーザー入力
        User_Input();
        ChangeState();
    }
}
