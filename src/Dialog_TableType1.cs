/*
 * Edits a table of AI weights held in Dialog_Create.wparam.aiParam. The table has up to eight
 * percentage rows and a total row. Set_Label picks a table by its number, copies the matching
 * values into percent_num and fills the labels; Set_Init then hides unused rows and places the
 * total row. While flg_Active is set, Update steps through a short sequence in which pad and mouse
 * input move the cursor or open a Dialog_Num pad, whose result is copied into the active row every
 * frame. Leaving writes the values back through ResultData, but tables 16 and 17 can only be left
 * with a total of exactly 100; otherwise a Dialog_Select warning opens.
 */
using UnityEngine;

public class Dialog_TableType1 : MonoBehaviour {
    private const int BUTTON_MAX = 9;
    private const int PERCENT_MAX = 100;
    private const int BACK_REVERSE_FIRST = 45;
    /// <summary>
    /// Update does nothing while this is false; step 3 of the sequence clears it once the table has
    /// been left.
    /// </summary>
    public bool flg_Active;
    public bool flg_Return;
    Ngui_Lib ngui;
    GameObject Obj_Base_Plane;
    GameObject[] Obj_BaseButton;
    GameObject[] Obj_Button;
    GameObject[] Obj_ButtonLabel;
    GameObject[] Obj_ArtsLabel;
    GameObject Obj_Warning;
    GameObject Obj_ElementLabel;
    GameObject Obj_TotalLabel;
    GameObject[] Obj_ActionLabel;
    GameObject[] Obj_OpponentActionListLabel;
    GameObject prefab_DialogNum;
    GameObject prefab_Dialog_Select;
    /// <summary>
    /// Row being edited, 0 to 7. Awake sets it to -1 so ChangeState highlights no row, and Start
    /// sets it to 0 before the first Update.
    /// </summary>
    int Active_Cursor;
    int Before_Cursor;
    /// <summary>
    /// Row last hovered by the mouse, or -1 when nothing is hit, so the cursor sound plays only
    /// when the hover moves to a new row.
    /// </summary>
    int mouse_pos;
    /// <summary>
    /// Number of the table on screen, set by Set_Label. It selects the aiParam fields ResultData
    /// writes, and whether cursor movement and the total check apply (only 16 and 17).
    /// </summary>
    int state_num;
    /// <summary>
    /// Entries 0 to 7 hold the row values; entry 8 holds their sum from ResultTotal.
    /// </summary>
    int[] percent_num;
    /// <summary>
    /// Count of visible rows from Set_Init; it also bounds the cursor wrap and names the row whose
    /// position the total row takes.
    /// </summary>
    int data_max;
    /// <summary>
    /// True while a Dialog_Num pad is open, so Check_Dialog_Num takes over each frame.
    /// </summary>
    bool flg_dialog;
    bool flg_changeTable;
    /// <summary>
    /// Together with infoh_tmp, holds the guide ID and text saved before the number pad changes the
    /// guide, restored when the pad closes.
    /// </summary>
    int return_guide;
    Guide GuideScript;
    string infoh_tmp;
    /// <summary>
    /// Step of the Update sequence: 0 short entry delay, 1 interactive, 2 exit delay, 3 clears
    /// flg_Active, 4 and above idle.
    /// </summary>
    int Seq;
    float delay;
    GameObject Obj_Dialog_Num;
    Dialog_Num edit_Dialog_Num;
    Dialog_Select edit_Dialog_Select;

    /// <summary>
    /// Selects the table numbered cursor: it copies the table's stored values into percent_num,
    /// sets the action and header labels in the current language and records the number in
    /// state_num. A number outside the cases leaves str_count empty, so no labels change, but
    /// state_num still takes that number.
    /// </summary>
    public void Set_Label(int cursor) {

        ChangeCommand.InitPad(PadPort.Pad1);

        string[] str_count = new string[0];
        string[] str_percent = new string[] {"-","-"};
        // Arts/置き換える
        for (int i = 0; i < Obj_ArtsLabel.Length; i++) {
            // Every arts label first shows a dash, picked by the language value, so tables that
            // set no skill names show no stale ones.
            Ngui_Lib.setText(Obj_ArtsLabel[i], str_percent[(int)SaveData.inst.optionSettings.language]);
        }
        switch (cursor) {
            case 16:
                if (SaveData.inst.optionSettings.language == Language.EN) {
                    str_count = new string[] { "Back Grapple (SML)", "Back Grapple (MED)", "Normal", "Moveset" };
                } else {
                    str_count = new string[] { "バック返し(小技)", "バック返し(中技)", "常時", "技" };
                } 
                // Table 16 keeps two values; their row labels are not refreshed here, so Set_Init
                // writes them.
                for (int i = 0; i < 2; i++) {
                    percent_num[i] = Dialog_Create.wparam.aiParam.backReversal[i];
                }
                // Arts labels 0 to 7 take the skill names in skill slots 45 to 52.
                SetArtsLabel(BACK_REVERSE_FIRST);
                break;
            case 17:
                if (SaveData.inst.optionSettings.language == Language.EN) {
                    str_count = new string[]{ "Do Nothing", "Leave Ring", "Rope Slingshot\nOutside the Ring", "Running to\nOutside the Ring", "Post (SML)", "Post (MED)", "Post (BIG)", "Post (SML)+(MED)", "Normal", "Moveset" };
                } else {
                    str_count = new string[] { "何もしない", "場外に降りる", "ロープ際場外", "走って場外", "上がって(小技)", "上がって(中技)", "上がって(大技)", "上がって(小技)＋(中技)", "常時", "技" };
                }
                // Row 7 is not stored; it is the remainder of 100 after the seven stored values.
                // For example, stored 10, 20, 0, 0, 30, 0, 10 gives 30.
                percent_num[7] = PERCENT_MAX;
                for (int i = 0; i < 7; i++) {
                    percent_num[i] = Dialog_Create.wparam.aiParam.opponentOutOfRing[i];
                    percent_num[7] -= percent_num[i];
                    Ngui_Lib.setText(Obj_ButtonLabel[i], percent_num[i]+"%");
                }
                Ngui_Lib.setText(Obj_ButtonLabel[7], percent_num[7]+"%");
                // Labels 0 and 1 keep the dash and labels 2 to 7 get slots 17 to 22; the two calls
                // below then put slot 15 on label 2 and slot 14 on label 3.
                SetArtsLabel(15, true);
                Set_OnceArtsLabel(2, 15);
                Set_OnceArtsLabel(3, 14);
                    
                break;
            case 20:
                if (SaveData.inst.optionSettings.language == Language.EN) {
                    str_count = new string[] { "", "Normal", "Moveset" };
                } else {
                    str_count = new string[] { "", "常時", "技" };
                }
                // Tables 20 to 27 use only row 0; their first string is empty and is written to
                // action label 0.
                percent_num[0] = Dialog_Create.wparam.aiParam.personalTraits;
                break;
            case 21:
                if (SaveData.inst.optionSettings.language == Language.EN) {
                    str_count = new string[] { "", "Normal", "Moveset" };
                } else {
                    str_count = new string[] { "", "常時", "技" };
                }
                percent_num[0] = Dialog_Create.wparam.aiParam.discreation;
                break;
            case 22:
                if (SaveData.inst.optionSettings.language == Language.EN) {
                    str_count = new string[] { "", "Normal", "Moveset" };
                } else {
                    str_count = new string[] { "", "常時", "技" };
                }
                percent_num[0] = Dialog_Create.wparam.aiParam.flexibility;
                break;
            case 23:
                if (SaveData.inst.optionSettings.language == Language.EN) {
                    str_count = new string[] { "", "Normal", "Moveset" };
                } else {
                    str_count = new string[] { "", "常時", "技" };
                }
                percent_num[0] = Dialog_Create.wparam.aiParam.cooperation;
                break;
            case 24:
            case 25:
                if (SaveData.inst.optionSettings.language == Language.EN) {
                    str_count = new string[] { "", "Normal", "Moveset" };
                } else {
                    str_count = new string[] { "", "常時", "技" };
                }
                percent_num[0] = Dialog_Create.wparam.aiParam.returnFromOutOfRingCount;
                // Tables 24 and 25 share the labels; 25 overrides the value read for 24.
                if (cursor == 25) {
                    percent_num[0] = Dialog_Create.wparam.aiParam.touchCond;
                }
                break;
            case 26:
                if (SaveData.inst.optionSettings.language == Language.EN) {
                    str_count = new string[] { "", "Normal", "Moveset" };
                } else {
                    str_count = new string[] { "", "常時", "技" };
                }
                percent_num[0] = Dialog_Create.wparam.aiParam.takeWeapon;
                break;
            case 27:
                if (SaveData.inst.optionSettings.language == Language.EN) {
                    str_count = new string[] { "", "Normal", "Moveset" };
                } else {
                    str_count = new string[] { "", "常時", "技" };
                }
                percent_num[0] = Dialog_Create.wparam.aiParam.secondAggressiveness;
                break;
        }
        state_num = cursor;
        // The last two strings go to the two header labels and the rest go to the action labels.
        // Table 17's ten strings fill action labels 0 to 7 and both headers; table 16's four fill
        // action labels 0 and 1.
        for (int i = 0; i < str_count.Length; i++) {
            if (i < str_count.Length - 2) {
                Ngui_Lib.setText(Obj_ActionLabel[i], ChangeCommand.ChangeCommandName(str_count[i]));
            } else {
                Ngui_Lib.setText(Obj_OpponentActionListLabel[i - (str_count.Length - 2)], str_count[i]);
            }
        }
    }

    /// <summary>
    /// Writes the names of consecutive skill slots, starting at start_num, into the eight arts
    /// labels. With flg set, labels 0 and 1 are left as they are, though their slots are still
    /// looked up.
    /// </summary>
    void SetArtsLabel(int start_num, bool flg = false) {
        SkillID NotActiveUnionSkillID = SkillID.Empty;
        string NotActiveUnionSkillName = string.Empty;
        for (int i = 0; i < Obj_ArtsLabel.Length; i++) {
            NotActiveUnionSkillID = Dialog_Create.wparam.skillSlot[start_num + i];
            NotActiveUnionSkillName = DataBase.GetSkillName(NotActiveUnionSkillID);
            if (flg && i < 2) {
                continue;
            }
            Ngui_Lib.setText(Obj_ArtsLabel[i], NotActiveUnionSkillName);
        }
    }

    /// <summary>
    /// Puts the name of one skill slot on one arts label, overriding what SetArtsLabel wrote there.
    /// </summary>
    void Set_OnceArtsLabel(int obj_num, int num) {
        SkillID NotActiveUnionSkillID = SkillID.Empty;
        NotActiveUnionSkillID = Dialog_Create.wparam.skillSlot[num];
        string NotActiveUnionSkillName = DataBase.GetSkillName(NotActiveUnionSkillID);
        Ngui_Lib.setText(Obj_ArtsLabel[obj_num], NotActiveUnionSkillName);
    }

    /// <summary>
    /// Called after Set_Label with the number of rows to show. Every row label is refreshed from
    /// percent_num first. Rows from max on are then zeroed and hidden, so they drop out of the
    /// total. Setting flg_changeTable switches the cursor wrap in UserInput over to data_max.
    /// </summary>
    public void Set_Init(int max) {
        flg_changeTable = true;
        data_max = max;
        for (int i = 0; i < BUTTON_MAX; i++) {
            Ngui_Lib.setText(Obj_ButtonLabel[i], percent_num[i]+"%");
            if (i >= data_max) {
                percent_num[i] = 0;
                Obj_BaseButton[i].SetActive(false);
            } else {}
        }
        ResultTotal();
        // The loop also hides row 8, the total row, whenever max is below 9; tables 16 and 17 show
        // it again.
        if(state_num == 16 || state_num == 17) {
            Obj_BaseButton[8].SetActive(true);
        }
        
        // The total row moves into the slot of the first hidden row; with max 2 it takes row 2's
        // position. Row data_max is read, so max must be 8 or less.
        Obj_BaseButton[8].transform.localPosition = Obj_BaseButton[data_max].transform.localPosition;

    }

    /// <summary>
    /// Finds every row's objects by child path, loads both dialog prefabs and shows table 17 as a
    /// default. Set_Label reads SaveData and Dialog_Create.wparam here, so both must already be
    /// set.
    /// </summary>
    void Awake() {
        ngui = Menu_ResourceManager.Get_Ngui();
        Obj_Base_Plane = this.transform.Find("BasePlane").gameObject;
        Obj_BaseButton = new GameObject[BUTTON_MAX];
        Obj_Button = new GameObject[BUTTON_MAX];
        Obj_ButtonLabel = new GameObject[BUTTON_MAX];
        Obj_ActionLabel = new GameObject[BUTTON_MAX];
        Obj_OpponentActionListLabel = new GameObject[2];
        Obj_ArtsLabel = new GameObject[BUTTON_MAX-1];
        percent_num = new int[BUTTON_MAX];

        // Column 0 is Japanese and column 1 English, picked by the language value cast to int.
        string[,] label = new string[,] {{"操作", "Controls"},{"合計", "Total"}};

        Obj_ElementLabel = this.transform.Find("BasePlane/TableElement/Table_Mark/BasePlane/Label").gameObject;
        Ngui_Lib.setText(Obj_ElementLabel, label[0, (int)SaveData.inst.optionSettings.language]);

        Obj_TotalLabel = this.transform.Find("BasePlane/LogicList8/Action/BasePlane/Label").gameObject;
        Ngui_Lib.setText(Obj_TotalLabel, label[1, (int)SaveData.inst.optionSettings.language]);
        for (int i = 0; i < BUTTON_MAX; i++) {
            // Only two header labels exist.
            if (i <2) {
                Obj_OpponentActionListLabel[i] = this.transform.Find("BasePlane/TableElement/OpponentActionList" + i + "/BasePlane/Label").gameObject;
            }
            Obj_BaseButton[i] = this.transform.Find("BasePlane/LogicList" + i).gameObject;
            Obj_Button[i] = this.transform.Find("BasePlane/LogicList" + i + "/Percent/BasePlane").gameObject;      
            Obj_ButtonLabel[i] = this.transform.Find("BasePlane/LogicList" + i + "/Percent/BasePlane/Label").gameObject;
            Obj_ActionLabel[i] = this.transform.Find("BasePlane/LogicList" + i + "/Action/BasePlane/Label").gameObject;
            // Row 8 is the total row and has no arts label.
            if (i < 8) {
                Obj_ArtsLabel[i] = this.transform.Find("BasePlane/LogicList" + i + "/Arts/BasePlane/Label").gameObject;
            }
            // Row 8 stops here, so it gets no box collider and no reset; its value comes only from
            // ResultTotal.
            if (i == 8) {
                break;
            }
            Ngui_Lib.AddBoxCollider(Obj_Button[i]);
            percent_num[i] = 0;
            Ngui_Lib.setText(Obj_ButtonLabel[i], percent_num[i]+"%");
        }

        Set_Label(17);
        ResultTotal();

        prefab_DialogNum = (GameObject)Resources.Load("Interface/Prefab/Dialog_Num", typeof(GameObject));
        prefab_Dialog_Select = (GameObject)Resources.Load("Interface/Prefab/Dialog_Select", typeof(GameObject));
        flg_Active = false;
        flg_changeTable = false;
        Active_Cursor = -1;
        ChangeState();
        GameObject GuideObj = GameObject.Find("Guide");
        // Without a Guide object, the guide switching around the number pad is skipped.
        if(GuideObj != null) {
            GuideScript = GuideObj.GetComponent<Guide>();
            return_guide = GuideScript.m_ID;
        }
    }

    /// <summary>
    /// Repaints every button. The cursor row gets the highlight texture and the other rows the
    /// plain one. Row 8 always ends with the active texture, whatever the cursor.
    /// </summary>
    void ChangeState() {
        for (int i = 0; i < BUTTON_MAX; i++) {
            if (i == Active_Cursor) {
                ngui.changeTexture(Obj_Button[i], "None_button_on");
            } else {
                ngui.changeTexture(Obj_Button[i], "tournament_Nameplate");
            }
            if (i == 8) {
                ngui.changeTexture(Obj_Button[i], "button_012_rect_active");
            }
        }
    }

    /// <summary>
    /// Hidden rows add 0 because Set_Init zeroes them.
    /// </summary>
    void ResultTotal() {
        percent_num[8] = 0;
        for (int i = 0; i < 8; i ++) {
            percent_num[8] += percent_num[i];
        }
        Ngui_Lib.setText(Obj_ButtonLabel[8], percent_num[8]+"%");
    }

    /// <summary>
    /// Handles one frame of pad input. It returns true only when Cancel passes CheckTotal and the
    /// values have been written back, which moves Update on to the exit delay. Up, down, Y and
    /// Confirm return at once; Cancel falls through to Mouse_Input.
    /// </summary>
    bool UserInput() {
        bool flg = false;
        
        // ----- ボタン入力関連[↓] ------

        // 方向キー/上
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) {
            // The cursor moves only in tables 16 and 17; other tables stay on row 0.
            if (state_num != 16 && state_num != 17 ) {
                return flg;
            }
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
            Active_Cursor --;
            // Going up from row 0 wraps to row 7, or, after Set_Init, to the last visible row;
            // data_max 2 gives row 1.
            if(Active_Cursor < 0) {
                Active_Cursor += BUTTON_MAX-1;
                if (flg_changeTable) {
                    Active_Cursor = data_max-1;
                }
            }
            return flg;
        }
        // 方向キー/下
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
            if (state_num != 16 && state_num != 17 ) {
                return flg;
            }
            // SE.
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
            Active_Cursor ++;
            // After Set_Init, reaching row 2 jumps to 8, which the check below turns into 0. So
            // stepping down from row 1 wraps to row 0.
            if(flg_changeTable && Active_Cursor == 2) {
                Active_Cursor = 8;
            }
            if(Active_Cursor >= BUTTON_MAX-1) {
                Active_Cursor = 0;
            }
            return flg;
        }
        // Y opens the pad in quick-entry mode; any pad already open is destroyed first.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
            Destroy(Obj_Dialog_Num);
            Wakeup_Dialog_Num(true);
            return flg;
        }
        if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
            Destroy(Obj_Dialog_Num);
            Wakeup_Dialog_Num();
            return flg;
        }
        // When the check fails, CheckTotal has already opened the warning dialog and nothing is
        // written.
        if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
            if (CheckTotal()) {
                ResultData();
                flg = true;
            }
        }
        Mouse_Input();

        // ----- ボタン入力関連[↑] ------
        return flg;
    }

    /// <summary>
    /// A right click acts like Cancel, but advances Seq itself instead of returning true. Hovering
    /// a row moves the cursor to it, and a left click also opens the number pad there. Only rows 0
    /// to 7 are tested, so the total row never reacts.
    /// </summary>
    void Mouse_Input() {
        if(Input.GetMouseButtonDown(1) && CheckTotal()) {
            ResultData();
            delay = 0.0f;
            Seq++;
            return;
        }
        if(!Menu_MouseInput.Check_HitObject()) {
            mouse_pos = -1;
            return;
        }
        for(int i=0;i<BUTTON_MAX-1;i++) {
            if(Obj_Button[i] == Menu_MouseInput.GetHiTObject()) {
                if(Input.GetMouseButtonDown(0)) {
                    // A click on the row that is already under the cursor skips the reselect and
                    // only reopens the pad.
                    if(i != Active_Cursor) {
                        mouse_pos = i;
                        Active_Cursor = mouse_pos;
                        ChangeState();
                    }
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
                    Destroy(Obj_Dialog_Num);
                    Wakeup_Dialog_Num();
                    break;
                } else {
                    // Staying on the same row does nothing, so the cursor sound does not repeat
                    // every frame.
                    if(mouse_pos == i) {
                        continue;
                    } 
                    // If the pad keys already put the cursor on the hovered row, the row is only
                    // recorded, with no sound.
                    if(Active_Cursor == i) {
                        mouse_pos = Active_Cursor;
                    } else {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
                        mouse_pos = i;
                        Active_Cursor = mouse_pos;
                    }
                }
            }
        }
    }

    void Change_Collider(bool flg) {
        flg_dialog = flg;
        for (int i = 0; i < BUTTON_MAX-1; i++) {
            Ngui_Lib.ChangeWidgetCollider(Obj_Button[i], !flg);
        }
    }

    void Start() {
        Active_Cursor = 0;
    }
    void Update() {
        if(!flg_Active) {
            return;
        }
        switch(Seq) {
        case 0:
            // Scaled by 10, so the entry delay lasts about a tenth of a second.
            delay += Time.deltaTime * 10.0f;
            if(delay > 1.0f) {
                delay = 0.0f;
                Seq++;
            }
            break;
        case 1:
            // An open warning dialog, and after it an open number pad, claim the frame before
            // normal input does.
            if(Cheak_Dialog_Select()) {
                break;
            }
            if(Check_Dialog_Num()) {
                break;
            }
            ChangeState();
            if(UserInput()) {
                delay = 0.0f;
                Seq++;
            }
            break;
        case 2:
            // Waits a quarter second; step 3 then clears flg_Active, after which Update returns at
            // once.
            delay += Time.deltaTime;
            if(delay > 0.25f) {
                Seq++;
            }
            break;
        case 3:
            flg_Active = false;
            Seq++;
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Copies percent_num back into the aiParam fields of the table in state_num, mirroring the
    /// reads in Set_Label. Table 17 writes only rows 0 to 6; row 7 is derived again on the next
    /// Set_Label.
    /// </summary>
    void ResultData() {
        switch(state_num) {
        case 16:
            for (int i = 0; i< 2; i ++) {
                Dialog_Create.wparam.aiParam.backReversal[i] = percent_num[i];
            }
            break;
        case 17:
            for (int i = 0; i< 7; i ++) {
                Dialog_Create.wparam.aiParam.opponentOutOfRing[i] = percent_num[i];
            }
            break;
        case 20:
            Dialog_Create.wparam.aiParam.personalTraits = percent_num[0];
            break;
        case 21:
            Dialog_Create.wparam.aiParam.discreation    = percent_num[0];
            break;
        case 22:
            Dialog_Create.wparam.aiParam.flexibility    = percent_num[0];
            break;
        case 23:
            Dialog_Create.wparam.aiParam.cooperation    = percent_num[0];
            break;
        case 24:
        case 25:
            if (state_num == 24) {
                Dialog_Create.wparam.aiParam.returnFromOutOfRingCount = percent_num[0];
            } else {
                Dialog_Create.wparam.aiParam.touchCond = percent_num[0];
            }
            break;
        case 26:
            Dialog_Create.wparam.aiParam.takeWeapon    = percent_num[0];
            break;
        case 27:
            Dialog_Create.wparam.aiParam.secondAggressiveness = percent_num[0];
            break;
        }
    }

    /// <summary>
    /// Passes at once for tables other than 16 and 17. For those two, the total must be exactly
    /// 100; otherwise the warning dialog opens as a side effect and false is returned.
    /// </summary>
    bool CheckTotal() {
        if(state_num != 16 && state_num != 17) {
            return true;
        }
        if(percent_num[8] == PERCENT_MAX) {
            return true;
        }
        WakeUp_Dialog_Select();
        return false;
    }

    /// <summary>
    /// Adds the local positions of the base plane, the row and its button, plus an x offset of 23,
    /// to place the number pad at the row.
    /// </summary>
    Vector3 Get_ButtonPosition(int num) {
        Vector3 pos = Obj_Base_Plane.transform.localPosition;
        pos += Obj_BaseButton[num].transform.localPosition;
        pos.x += 23.0f;
        pos += Obj_Button[num].transform.localPosition;
        return pos;
    }

    /// <summary>
    /// Opens a Dialog_Num pad for the cursor row, with an upper limit that keeps the rows from
    /// summing past 100. flg selects quick entry and the Y-button guide text.
    /// </summary>
    void Wakeup_Dialog_Num(bool flg = false) {
        if(GuideScript != null) {
            return_guide = GuideScript.m_ID;
            GuideScript.ChangeID((flg) ? GuideScript.m_cpulogic_YButton : GuideScript.m_cpulogic_Confirm );
            if(GuideScript.m_cpulogic) {
                infoh_tmp = GuideScript.GetText();
                GuideScript.SetInfoh((flg) ? GlobalParam.IFH_VAL.RESULT_MENU_OPPONENT_CURSOR_YBUTTON : GlobalParam.IFH_VAL.RESULT_MENU_OPPONENT_CURSOR);
            }
        }
        Obj_Dialog_Num = (GameObject)Instantiate(prefab_DialogNum);
        edit_Dialog_Num = Obj_Dialog_Num.GetComponent<Dialog_Num>();
        // The limit is 100 minus the other seven rows, so other rows of 30 and 50 give 20. When
        // the others already reach 100, the limit falls back to the row's own value.
        int max = PERCENT_MAX;
        for (int i = 0; i < 8; i ++ ) {
            if (i == Active_Cursor) {
                continue;
            }
            max -= percent_num[i];
        }
        if (max == 0) {
            max = percent_num[Active_Cursor];
        }
        edit_Dialog_Num.Set_Init(0, max, 1);
        edit_Dialog_Num.Set_TextureScaling(90, 40, false);
        // The starting number is parsed from the row label, so the label must hold an integer
        // followed by %.
        UILabel legLabel = Obj_ButtonLabel[Active_Cursor].GetComponent<UILabel>();
        string replaceLabel = legLabel.text.Replace("%", string.Empty);
        int num = int.Parse(replaceLabel);
        edit_Dialog_Num.Set_Label(num);
        edit_Dialog_Num.Set_Position(Get_ButtonPosition(Active_Cursor));
        if (flg) {
            edit_Dialog_Num.flg_quick = true;
            edit_Dialog_Num.SetInputNumber();
        }
        // From here Check_Dialog_Num runs each frame until the pad closes; the row buttons stay
        // registered with Menu_MouseInput until then.
        flg_dialog = true;
        foreach(GameObject obj in Obj_Button) {
            Menu_MouseInput.AddReturnButton(obj, false);
        }
    }

    /// <summary>
    /// While the pad is open, this copies the pad's current result into the cursor row and the
    /// total every frame. When the pad turns inactive, it is destroyed, the buttons are
    /// unregistered and the saved guide ID and text are restored. Returns true in every frame the
    /// pad was open, including the closing one.
    /// </summary>
    bool Check_Dialog_Num() {
        if(!flg_dialog) {
            return false;
        }
        Ngui_Lib.setText(Obj_ButtonLabel[Active_Cursor], edit_Dialog_Num.result_num+"%");
        percent_num[Active_Cursor] = edit_Dialog_Num.result_num;
        if(!edit_Dialog_Num.flg_Active) {
            flg_dialog = false;
            foreach(GameObject obj in Obj_Button) {
                Menu_MouseInput.RemoveReturnButton(obj, false);
            }
            Destroy(Obj_Dialog_Num);
            if(GuideScript != null) {
                GuideScript.ChangeID(return_guide);
                GuideScript.SetText(infoh_tmp);
            }
        }
        ResultTotal();
        return true;
    }

    /// <summary>
    /// Builds the warning dialog under the dialog camera, asking whether to leave and reset the
    /// edits while the total is not 100; Cheak_Dialog_Select polls it.
    /// </summary>
    void WakeUp_Dialog_Select() {
        int language = (int)SaveData.GetLanguage();
        Obj_Warning = (GameObject)Instantiate(prefab_Dialog_Select);
        Obj_Warning.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
        Obj_Warning.transform.localScale = Vector3.one;
        edit_Dialog_Select = Obj_Warning.GetComponent<Dialog_Select>();
        edit_Dialog_Select.Set_SpriteScale(483);
        edit_Dialog_Select.Set_LabelScale(440);
        edit_Dialog_Select.Set_FontSize(20);
        
        // Index 0 is Japanese and index 1 English, chosen by SaveData.GetLanguage.
        string[] label = new string[] { "編集中のロジック合計値が全て" +PERCENT_MAX+"%に\nなっていません。\n入力したものを元に戻して別項目に\n移動しますか。",
            "Total logic values do not equal " + PERCENT_MAX + "%.\nAre you sure you want to return to the\nprevious category?\nThis will reset logic values."};
        edit_Dialog_Select.Set_Label(label[language]);
        edit_Dialog_Select.Set_ButtonLabel(StringData.Decide[language],StringData.Cancel[language]);
    }

    /// <summary>
    /// Returns true while the warning is open, so Update does nothing else. Once it closes, a
    /// confirming result advances Seq to the exit delay without calling ResultData, so the edits
    /// are not written. Either way the dialog is destroyed, and returning false lets the rest of
    /// step 1 run in that frame.
    /// </summary>
    bool Cheak_Dialog_Select() {
        if (edit_Dialog_Select == null) {
            return false;
        }
        if(edit_Dialog_Select.flg_Active) {
            return true;
        }
        if(edit_Dialog_Select.GetResult()) {
            delay = 0.0f;
            Seq++;
        } else {
            Destroy(Obj_Warning);
            edit_Dialog_Select = null;
            return false;
        }
        Destroy(Obj_Warning);
        edit_Dialog_Select = null;
        return false;
    }
}
