/*
 * Edits a grid of percentage weights for one CPU logic situation, where each action row has a
 * small-damage column and a large-damage column. Set_Label copies the chosen situation's LDmg/HDmg
 * arrays from Dialog_Create.wparam.aiParam into percent_num and fills the row, header and move
 * labels. Set_Init trims the grid to the situation's row count. While flg_Active is set, Update
 * runs a short delay and then per-frame pad and mouse input, which opens a Dialog_Num over the
 * selected cell and feeds its value back into percent_num and the column totals. Leaving saves
 * through ResultData only when both column totals are exactly 100; otherwise a Dialog_Select
 * warning offers to leave without saving.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class Dialog_TableType2 : MonoBehaviour
{
    #region 値
    /// <summary>
    /// 16 editable cells (8 rows × 2 columns, index row*2+column) plus the two column-total cells
    /// at 16 and 17.
    /// </summary>
    private const int BUTTON_MAX = 18;
    /// <summary>
    /// Each column must total exactly this before the table can be left with saving; it is also the
    /// starting cap for a single cell's entry.
    /// </summary>
    private const int PERCENT_MAX = 100;
    /// <summary>
    /// First skillSlot index shown for situation 14; situation 12 shows the 8 slots just before it
    /// (75-8 = 67).
    /// </summary>
    private const int BACK_MOUNT_FIRST = 75;
    /// <summary>
    /// First skillSlot index shown for situation 13.
    /// </summary>
    private const int SPRAWLING_FIRST = 71;
    /// <summary>
    /// First skillSlot index shown for situation 3.
    /// </summary>
    private const int RUN_ATTACK_FIRST = 5;

    /// <summary>
    /// Update does nothing while this is false; Update clears it in Seq 3 when the table is left.
    /// </summary>
    public bool flg_Active = false;
    public bool flg_Return = false;

    private Ngui_Lib ngui;
    private GameObject Obj_Base_Plane;
    /// <summary>
    /// Row roots LogicList0..LogicList8; index 8 is the totals row, which Set_Init moves up when
    /// rows are hidden.
    /// </summary>
    private GameObject[] Obj_BaseButton;

    /// <summary>
    /// The clickable BasePlane of each cell, used for textures, colliders and mouse hits; indexed
    /// row*2+column, with 16 and 17 as the totals.
    /// </summary>
    private GameObject[] Obj_Button;
    /// <summary>
    /// Parent "PercentN" node of each cell, read only to build the number dialog's screen position.
    /// </summary>
    private GameObject[] Obj_ButtonPosition;
    private GameObject[] Obj_ButtonLabel;
    private GameObject[] Obj_ArtsLabel;
    private GameObject Obj_Warning;
    private GameObject Obj_ElementLabel;
    private GameObject Obj_TotalLabel;
    /// <summary>
    /// One action name per row (8); Obj_OpponentActionListLabel holds the 3 column headers.
    /// </summary>
    private GameObject[] Obj_ActionLabel;
    private GameObject[] Obj_OpponentActionListLabel;
    private GameObject prefab_DialogNum;
    private GameObject prefab_Dialog_Select;
    /// <summary>
    /// Selected cell, kept in 0..15 by the input code; Awake sets -1 so no cell is highlighted
    /// until Start sets 0.
    /// </summary>
    private int Active_Cursor;
    private int Before_Cursor;
    /// <summary>
    /// Last cell under the pointer, or -1 when the pointer hits nothing, so the hover sound plays
    /// once per newly entered cell rather than every frame.
    /// </summary>
    private int mouse_pos;

    /// <summary>
    /// Situation index last passed to Set_Label; ResultData picks the aiParam arrays to write by
    /// this value.
    /// </summary>
    private int state_num;
    /// <summary>
    /// Used only as Awake's row counter while it walks the 18 cells.
    /// </summary>
    private int row_num;

    /// <summary>
    /// Number of rows in use, set by Set_Init; navigation wraps at data_max*2 cells once
    /// flg_changeTable is set.
    /// </summary>
    private int data_max;

    /// <summary>
    /// Cell values: even index = LDmg column, odd index = HDmg column, 16 and 17 = the two column
    /// totals.
    /// </summary>
    private int[] percent_num;
    /// <summary>
    /// True while a Dialog_Num is open; Update then routes each frame to Check_Dialog_Num instead
    /// of table input.
    /// </summary>
    private bool flg_dialog;

    /// <summary>
    /// Set by Set_Init; switches cursor wrapping from the full 16 cells to the data_max*2 cells in
    /// use.
    /// </summary>
    private bool flg_changeTable = false;

    /// <summary>
    /// Guide ID and guide text saved before the number dialog changes them, restored when it
    /// closes.
    /// </summary>
    private int return_guide;
    private Guide GuideScript;

    private string infoh_tmp;

    /// <summary>
    /// Update phase: 0 entry delay, 1 editing, 2 exit delay, 3 deactivate, 4 idle.
    /// </summary>
    private int Seq = 0;
    /// <summary>
    /// Timer shared by the entry delay (phase 0) and the exit delay (phase 2); reset to 0 before
    /// each.
    /// </summary>
    private float delay;

    private GameObject Obj_Dialog_Num;
    private Dialog_Num edit_Dialog_Num;

    private Dialog_Select edit_Dialog_Select;
    #endregion

    #region テーブル
    /// <summary>
    /// Loads situation cursor into the table: picks localized row names, copies the situation's
    /// aiParam arrays into percent_num and fills the 8 move labels. Cursor values without a case
    /// (for example 1, 7, 8, 11) leave percent_num and the row and header labels as they were and
    /// blank every move label.
    /// </summary>
    public void Set_Label(int cursor)
    {
        ChangeCommand.InitPad(PadPort.Pad1);
        // Stays empty when cursor matches no case, so the label loop at the end writes nothing.
        string[] action_label = { };

        // Odd cells read HDmg[i - control_num] and control_num rises after each read, giving
        // HDmg[(i-1)/2]: i=1 reads HDmg[0], i=3 reads HDmg[1], i=5 reads HDmg[2].
        int control_num = 1;//偶数番目がLDMG
        SkillID skill_num = SkillID.Empty;
        string[] arts_empty = { "-", "-" };
        string arts_label = string.Empty;
        // Every move label is reset to "-" first, so rows a case does not fill keep showing "-".
        for (int i = 0; i < Obj_ArtsLabel.Length; i++)
        {
            Ngui_Lib.setText(Obj_ArtsLabel[i], arts_empty[(int)SaveData.inst.optionSettings.language]);
        }
        switch (cursor)
        {
            case 0:
                if (SaveData.inst.optionSettings.language == Language.EN)
                {
                    action_label = new string[]
                    {
                        "Initiate Grapple",
                        "Stand Back (Stall)",
                        "Circle Opponent",
                        "Stand (SML)",
                        "Stand (MED)",
                        "Stand (BIG)+↑↓←→",
                        "Stand (BIG)",
                        "Stand (SML)+(MED)","Sml Dmg","Lrg Dmg","Moveset"
                    };
                }
                else
                {
                    action_label = new string[]
                    {
                        "組みに行く",
                        "間合いを取る",
                        "回り込む",
                        "立ち(小技)",
                        "立ち(中技)",
                        "立ち(大技)＋方向",
                        "立ち(大技)",
                        "立ち(小技)＋(中技)",
                        "相手の\nダメージ小",
                        "相手の\nダメージ大",
                        "技"
                    };
                }
                // Situation 0 has 8 rows (16 cells); it is the only case that also rewrites the
                // cell labels here, the other cases leave the grid text to Set_Init.
                for (int i = 0; i < 16; i++)
                {
                    if (i % 2 == 0)
                        percent_num[i] = Dialog_Create.wparam.aiParam.far_LDmg[i / 2];
                    else
                    {
                        percent_num[i] = Dialog_Create.wparam.aiParam.far_HDmg[i - control_num];
                        control_num++;
                    }
                    Ngui_Lib.setText(Obj_ButtonLabel[i], percent_num[i] + "%");
                }
                // Skill slots 0..4 go to move rows 3..7; rows 0..2 keep "-".
                for (int i = 0; i < 5; i++)
                {
                    skill_num = Dialog_Create.wparam.skillSlot[i];
                    arts_label = DataBase.GetSkillName(skill_num);
                    Ngui_Lib.setText(Obj_ArtsLabel[i + 3], arts_label);
                }
                break;
            case 2:
                if (SaveData.inst.optionSettings.language == Language.EN)
                {
                    action_label = new string[]
                    {
                        "Back Grapple (SML)",
                        "Back Grapple (MED)",
                        "Back Grapple (BIG)",
                        "Back Grapple (BIG)+↑↓",
                        "Back Grapple (BIG)+←→",
                        "Back Grapple (SML)+(MED)",
                        "Back Grapple (RUN)",
                        "Sml Dmg",
                        "Lrg Dmg",
                        "Moveset"
                    };
                }
                else
                {
                    action_label = new string[]
                    {
                        "バック(小技)",
                        "バック(中技)",
                        "バック(大技)",
                        "バック(大技)↑↓",
                        "バック(大技)←→",
                        "バック(小技)＋(中技)",
                        "バック(走り)",
                        "相手の\nダメージ小",
                        "相手の\nダメージ大",
                        "技"
                    };
                }
                // 7 rows, so cells 0..13 are loaded; cells 14 and 15 keep their previous values.
                for (int i = 0; i < 14; i++)
                {
                    if (i % 2 == 0)
                        percent_num[i] = Dialog_Create.wparam.aiParam.holdBack_LDmg[i / 2];
                    else {
                        percent_num[i] = Dialog_Create.wparam.aiParam.holdBack_HDmg[i - control_num];
                        control_num++;
                    }
                }
                // Slots 39..46 fill all 8 move rows; SetSpecialMove then overwrites row 6.
                SetArtsLabel(39);
                SetSpecialMove(cursor);
                break;
            case 3:
                if (SaveData.inst.optionSettings.language == Language.EN)
                {
                    action_label = new string[]
                    {
                        "Running (SML)",
                        "Running (MED)",
                        "Running (BIG)",
                        "Counter (SML)",
                        "Counter (MED)",
                        "Counter (BIG)",
                        "Counter (BRH)",
                        "Sml Dmg",
                        "Lrg Dmg",
                        "Moveset"
                    };
                }
                else
                {
                    action_label = new string[]
                    {
                        "走り(小技)",
                        "走り(中技)",
                        "走り(大技)",
                        "カウンター(小技)",
                        "カウンター(中技)",
                        "カウンター(大技)",
                        "カウンター(呼吸)",
                        "相手の\nダメージ小",
                        "相手の\nダメージ大",
                        "技"
                    };
                }
                for (int i = 0; i < 14; i++)
                {
                    if (i % 2 == 0)
                        percent_num[i] = Dialog_Create.wparam.aiParam.throwToRope_LDmg[i / 2];
                    else {
                        percent_num[i] = Dialog_Create.wparam.aiParam.throwToRope_HDmg[i - control_num];
                        control_num++;
                    }
                }
                // Slots 5..12 fill all 8 move rows; SetSpecialMove then overwrites row 6 with a
                // fight-style move.
                SetArtsLabel(RUN_ATTACK_FIRST);
                SetSpecialMove(cursor);
                break;
            case 4:
                if (SaveData.inst.optionSettings.language == Language.EN)
                {
                    action_label = new string[]
                    {
                        "Running",
                        "Grapple (BIG)+↑",
                        "Grapple (BIG)+←→",
                        "Grapple (BIG)+↓",
                        "Sml Dmg",
                        "Lrg Dmg",
                        "Moveset"
                    };
                }
                else
                {
                    action_label = new string[]
                    {
                        "走り",
                        "組み(大技)↑",
                        "組み(大技)←→",
                        "組み(大技)↓",
                        "相手の\nダメージ小",
                        "相手の\nダメージ大",
                        "技"
                    };
                }

                for (int i = 0; i < 8; i++)
                {
                    if (i % 2 == 0)
                        percent_num[i] = Dialog_Create.wparam.aiParam.leanOnCorner_LDmg[i / 2];
                    else {
                        percent_num[i] = Dialog_Create.wparam.aiParam.leanOnCorner_HDmg[i - control_num];
                        control_num++;
                    }
                }
                // Only rows 0..3 get a move, from slots 11, 60, 61 and 62; rows 4..7 stay "-".
                Set_OnceArtsLabel(0, 11);
                Set_OnceArtsLabel(1, 60);
                Set_OnceArtsLabel(2, 61);
                Set_OnceArtsLabel(3, 62);

                break;
            case 5:
                if (SaveData.inst.optionSettings.language == Language.EN)
                {
                    action_label = new string[]
                    {
                        "Do Not Ascend",
                        "Post (SML)",
                        "Post (MED)",
                        "Post (BIG)",
                        "Post (SML)+(MED)",
                        "Run Up Turnbuckle (MED)",
                        "Lrg Dmg",
                        "Opp.\nCondition\nCritical",
                        "Moveset"
                    };
                }
                else
                {
                    action_label = new string[]
                    {
                        "上がらない",
                        "上がって(小技)",
                        "上がって(中技)",
                        "上がって(大技)",
                        "上がって(小技)+(中技)",
                        "駆け上り飛び(中技)",
                        "相手の\nダメージ大",
                        "相手が\n瀕死の時",
                        "技"
                    };
                }
                for (int i = 0; i < 12; i++)
                {
                    if (i % 2 == 0)
                        percent_num[i] = Dialog_Create.wparam.aiParam.downNearCorner_LDmg[i / 2];
                    else {
                        percent_num[i] = Dialog_Create.wparam.aiParam.downNearCorner_HDmg[i - control_num];
                        control_num++;
                    }
                }
                // Slots 18..25 fill rows 0..7 with row 0 forced to "-"; row 5 is then replaced by
                // slot 18, the same slot row 0 would have shown.
                SetArtsLabel(18, true);
                Set_OnceArtsLabel(5, 18);
                break;
            case 6:
                if (SaveData.inst.optionSettings.language == Language.EN)
                {
                    action_label = new string[]
                    {
                        "Don't Run",
                        "Running at\nDowned Opponent",
                        "Corner-to-Center\nAttack",
                        "Lrg Dmg",
                        "Opp.\nCondition\nCritical",
                        "Moveset"
                    };
                }
                else
                {
                    action_label = new string[]
                    {
                        "走らない",
                        "走りダウン",
                        "対角線中央",
                        "相手の\nダメージ大",
                        "相手が\n瀕死の時",
                        "技"
                    };
                }
                for (int i = 0; i < 6; i++)
                {
                    if (i % 2 == 0)
                        percent_num[i] = Dialog_Create.wparam.aiParam.downCenter_LDmg[i / 2];
                    else {
                        percent_num[i] = Dialog_Create.wparam.aiParam.downCenter_HDmg[i - control_num];
                        control_num++;
                    }
                }
                // Rows 1 and 2 show slots 47 and 13; every other row stays "-".
                Set_OnceArtsLabel(1, 47);
                Set_OnceArtsLabel(2, 13);
                break;
            case 9:
                if (SaveData.inst.optionSettings.language == Language.EN)
                {
                    action_label = new string[]
                    {
                        "Do Not Ascend",
                        "Post (SML)",
                        "Post (MED)",
                        "Post (BIG)",
                        "Post (SML)+(MED)",
                        "Run Up Turnbuckle (SML)",
                        "Rope Slingshot from\nApron to Inside of Ring",
                        "Lrg Dmg",
                        "Opp.\nCondition\nCritical",
                        "Moveset"
                    };
                }
                else
                {
                    action_label = new string[]
                    {
                        "上がらない",
                        "上がって(小技)",
                        "上がって(中技)",
                        "上がって(大技)",
                        "上がって(小技)+(中技)",
                        "駆け上り飛び(小技)",
                        "エプロンから内",
                        "相手の\nダメージ大",
                        "相手が\n瀕死の時",
                        "技"
                    };
                }
                for (int i = 0; i < 14; i++)
                {
                    if (i % 2 == 0)
                        percent_num[i] = Dialog_Create.wparam.aiParam.stunNearCorner_LDmg[i / 2];
                    else {
                        percent_num[i] = Dialog_Create.wparam.aiParam.stunNearCorner_HDmg[i - control_num];
                        control_num++;
                    }
                }
                // Slots 18..25 with row 0 forced to "-", then rows 5 and 6 are replaced by slots
                // 17 and 16.
                SetArtsLabel(18, true);
                Set_OnceArtsLabel(5, 17);
                Set_OnceArtsLabel(6, 16);
                break;
            case 10:
                if (SaveData.inst.optionSettings.language == Language.EN)
                {
                    action_label = new string[]
                    {
                        "Don't Run",
                        "Running (SML)",
                        "Running (MED)",
                        "Running (BIG)",
                        "Lrg Dmg",
                        "Opp.\nCondition\nCritical",
                        "Moveset"
                    };
                }
                else
                {
                    action_label = new string[]
                    {
                        "走らない",
                        "走り(小技)",
                        "走り(中技)",
                        "走り(大技)",
                        "相手の\nダメージ大",
                        "相手が\n瀕死の時",
                        "技"
                    };
                }
                for (int i = 0; i < 8; i++)
                {
                    if (i % 2 == 0)
                        percent_num[i] = Dialog_Create.wparam.aiParam.stunCenter_LDmg[i / 2];
                    else {
                        percent_num[i] = Dialog_Create.wparam.aiParam.stunCenter_HDmg[i - control_num];
                        control_num++;
                    }
                }
                // Slots 4..11 fill rows 0..7, with row 0 forced to "-".
                SetArtsLabel(4, true);
                break;
            case 12:
                if (SaveData.inst.optionSettings.language == Language.EN)
                {
                    action_label = new string[]
                    {
                        "Guard Position (SML)",
                        "Guard Position (MED)",
                        "Guard Position (BIG)",
                        "Sml Dmg",
                        "Lrg Dmg",
                        "Moveset"
                    };
                }
                else
                {
                    action_label = new string[]
                    {
                        "ガードポジション(小技)",
                        "ガードポジション(中技)",
                        "ガードポジション(大技)",
                        "相手の\nダメージ小",
                        "相手の\nダメージ大",
                        "技"
                    };
                }
                for (int i = 0; i < 6; i++)
                {
                    if (i % 2 == 0)
                        percent_num[i] = Dialog_Create.wparam.aiParam.guardPosision_LDmg[i / 2];
                    else {
                        percent_num[i] = Dialog_Create.wparam.aiParam.guardPosision_HDmg[i - control_num];
                        control_num++;
                    }
                }
                // Reads slots 67..74, the eight just before the back mount block.
                SetArtsLabel(BACK_MOUNT_FIRST - 8);
                break;
            case 13:
                if (SaveData.inst.optionSettings.language == Language.EN)
                {
                    action_label = new string[]
                    {
                        "Mount Position(MMA)\n(SML)",
                        "Mount Position(MMA)\n(MED)",
                        "Mount Position(MMA)\n(BIG)",
                        "Sml Dmg",
                        "Lrg Dmg",
                        "Moveset"
                    };
                }
                else
                {
                    action_label = new string[]
                    {
                        "がぶり(小技)",
                        "がぶり(中技)",
                        "がぶり(大技)",
                        "相手の\nダメージ小",
                        "相手の\nダメージ大",
                        "技"
                    };
                }
                for (int i = 0; i < 6; i++)
                {
                    if (i % 2 == 0)
                        percent_num[i] = Dialog_Create.wparam.aiParam.faceLock_LDmg[i / 2];
                    else {
                        percent_num[i] = Dialog_Create.wparam.aiParam.faceLock_HDmg[i - control_num];
                        control_num++;
                    }
                }
                SetArtsLabel(SPRAWLING_FIRST);
                break;
            case 14:
                if (SaveData.inst.optionSettings.language == Language.EN)
                {
                    action_label = new string[]
                    {
                        "Back Mount Position (SML)",
                        "Back Mount Position (MED)",
                        "Back Mount Position (BIG)",
                        "Sml Dmg",
                        "Lrg Dmg",
                        "Moveset"
                    };
                }
                else
                {
                    action_label = new string[]
                    {
                        "バックマウント(小技)",
                        "バックマウント(中技)",
                        "バックマウント(大技)",
                        "相手の\nダメージ小",
                        "相手の\nダメージ大",
                        "技"
                    };
                }
                for (int i = 0; i < 6; i++)
                {
                    if (i % 2 == 0)
                        percent_num[i] = Dialog_Create.wparam.aiParam.backMount_LDmg[i / 2];
                    else {
                        percent_num[i] = Dialog_Create.wparam.aiParam.backMount_HDmg[i - control_num];
                        control_num++;
                    }
                }
                SetArtsLabel(BACK_MOUNT_FIRST);
                break;
        }
        // Set even when no case matched, so a later ResultData for such a cursor writes nothing.
        state_num = cursor;
        // The last three entries are column headers and the rest are rows. Situation 0 has 11
        // entries: entries 0..7 go to rows 0..7 and entries 8..10 to headers 0..2. Row names pass
        // through ChangeCommand.ChangeCommandName; headers are written as is.
        for (int i = 0; i < action_label.Length; i++)
        {
            if (i < action_label.Length - 3)
                Ngui_Lib.setText(Obj_ActionLabel[i], ChangeCommand.ChangeCommandName(action_label[i]));
            else
                Ngui_Lib.setText(Obj_OpponentActionListLabel[i - (action_label.Length - 3)], action_label[i]);
        }
    }
    /// <summary>
    /// Fills move row 6 for situations 2 and 3. Situation 2 always gets a fixed name; any other
    /// value picks from a [language, fightStyle] table, so fightStyle must be 0..15 and the
    /// language index 0 or 1.
    /// </summary>
    void SetSpecialMove(int select)
    {
        if (select == 2)
        {
            // Entry 0 is Japanese and entry 1 English, matching the language index used for every
            // localized array in this class.
            string[] hammer_label = { "ハンマースルー", "Hammer Throw" };
            Ngui_Lib.setText(Obj_ArtsLabel[6], hammer_label[(int)SaveData.inst.optionSettings.language]);
            return;
        }
        int num = (int)Dialog_Create.wparam.fightStyle;
        string[,] label = {
            {"伏せかわし","リープフロッグ","使わない" ,"使わない","伏せかわし","伏せかわし","スライディング","リープフロッグ" ,"使わない","伏せかわし","使わない","使わない","使わない","リープフロッグ" ,"使わない","伏せかわし" },
            {"Duck 'n Dodge","Leap Frog","Not Used" ,"Not Used","Duck 'n Dodge","Duck 'n Dodge","Sliding","Leap Frog" ,"Not Used","Duck 'n Dodge","Not Used","Not Used","Not Used","Leap Frog" ,"Not Used","Duck 'n Dodge" }

        };
        Ngui_Lib.setText(Obj_ArtsLabel[6], label[(int)SaveData.inst.optionSettings.language, num]);
    }
    /// <summary>
    /// Copies the 8 consecutive skill slots start_num..start_num+7 into move rows 0..7, so
    /// skillSlot must reach start_num+7. With flg set, row 0 ends up "-"; the reset runs inside the
    /// loop but leaves the same result as running once.
    /// </summary>
    void SetArtsLabel(int start_num, bool flg = false)
    {
        SkillID skill_num = SkillID.Empty;
        string arts_label = string.Empty;
        for (int i = 0; i < Obj_ArtsLabel.Length; i++)
        {
            skill_num = Dialog_Create.wparam.skillSlot[start_num + i];
            arts_label = DataBase.GetSkillName(skill_num);
            Ngui_Lib.setText(Obj_ArtsLabel[i], arts_label);
            if (flg)
            {
                string[] arts_empty = { "-", "-" };
                Ngui_Lib.setText(Obj_ArtsLabel[0], arts_empty[(int)SaveData.inst.optionSettings.language]);
            }
        }
    }
    /// <summary>
    /// Shows one skill slot in one move row. Skill id 0 shows "Not Used" in English; in Japanese it
    /// shows whatever DataBase.GetSkillName returns for id 0.
    /// </summary>
    void Set_OnceArtsLabel(int obj_num,int num)
    {
        SkillID skill_num = SkillID.Empty;
        skill_num = Dialog_Create.wparam.skillSlot[num];
        string arts_label = DataBase.GetSkillName(skill_num);
        if ((int)skill_num == 0 && SaveData.inst.optionSettings.language == Language.EN)
        {
            Ngui_Lib.setText(Obj_ArtsLabel[obj_num], "Not Used");
        }
        else
        {
            Ngui_Lib.setText(Obj_ArtsLabel[obj_num], arts_label);
        }
    }
    /// <summary>
    /// Shrinks the grid to max rows. Cells from max*2 upward are zeroed, rows max..7 are hidden and
    /// the totals row moves into row max's place. max indexes the 9-entry Obj_BaseButton, so it
    /// must stay within 0..8.
    /// </summary>
    public void Set_Init(int max)
    {
        flg_changeTable = true;
        data_max = max;
        for (int i = 0; i < BUTTON_MAX; i++)
        {
            // For max ≤ 8 this also zeroes the totals cells 16 and 17; ResultTotal below
            // recomputes them from the remaining cells.
            if (i >= data_max*2)
                percent_num[i] = 0;
            Ngui_Lib.setText(Obj_ButtonLabel[i], percent_num[i] + "%");
            // i < 8 keeps the totals row (index 8) visible while hiding unused data rows.
            if(i>=data_max&&i<8)
            Obj_BaseButton[i].SetActive(false);
        }
        ResultTotal();
        // Example: max = 6 hides rows 6 and 7 and moves the totals row to row 6's position, so the
        // totals sit directly under the last used row.
        Obj_BaseButton[8].transform.localPosition = Obj_BaseButton[data_max].transform.localPosition;
    }
    #endregion

    #region unity
    /// <summary>
    /// Looks up every cell, row, label and prefab under this object, zeroes the grid, loads
    /// situation 0 and captures the optional Guide.
    /// </summary>
    private void Awake()
    {
        ngui = Menu_ResourceManager.Get_Ngui();
        Obj_Base_Plane = transform.Find("BasePlane").gameObject;

        // 8 data rows plus the totals row.
        Obj_BaseButton = new GameObject[9];
        Obj_Button = new GameObject[BUTTON_MAX];
        Obj_ButtonPosition = new GameObject[BUTTON_MAX];
        Obj_ButtonLabel = new GameObject[BUTTON_MAX];
        percent_num = new int[BUTTON_MAX];
        Obj_ActionLabel = new GameObject[8];
        Obj_ArtsLabel = new GameObject[8];
        Obj_OpponentActionListLabel = new GameObject[3];
        // row_num rises after each odd i, so cells 0,1 fall in LogicList0 and cells 14,15 in
        // LogicList7, and cells 16,17 land in LogicList8 as Percent0 and Percent1.
        for (int i = 0; i < BUTTON_MAX; i++)
        {
            if (i < 9)
                Obj_BaseButton[i] = transform.Find("BasePlane/LogicList" + i).gameObject;

            int Percent = i - 2 * row_num;
            Obj_Button[i] = transform.Find("BasePlane/LogicList" + row_num + "/Percent" + Percent + "/BasePlane").gameObject;
            // Only data rows get a collider, so the totals cells cannot be clicked.
            if (row_num < 8)
                Ngui_Lib.AddBoxCollider(Obj_Button[i]);

            Obj_ButtonPosition[i] = transform.Find("BasePlane/LogicList" + row_num + "/Percent" + Percent).gameObject;
            Obj_ButtonLabel[i] = transform.Find("BasePlane/LogicList" + row_num + "/Percent" + Percent + "/BasePlane/Label").gameObject;

            // The last cell exits here before zeroing, labeling and the row step; percent_num[17]
            // keeps the array default 0 and ResultTotal writes its label.
            if (i == BUTTON_MAX - 1)
                break;
            percent_num[i] = 0;

            Ngui_Lib.setText(Obj_ButtonLabel[i], percent_num[i] + "%");

            if (i == 2 * row_num + 1)
                row_num++;

        }
        // Indexed [text, language]: row 0 is the table-corner label, row 1 the totals-row label.
        string[,] label = { { "操作", "Controls" }, { "合計" ,"Total"} };
        Obj_ElementLabel = transform.Find("BasePlane/TableElement/Table_Mark/BasePlane/Label").gameObject;
        Ngui_Lib.setText(Obj_ElementLabel, label[0, (int)SaveData.inst.optionSettings.language]);
        Obj_TotalLabel = transform.Find("BasePlane/LogicList8/Action/BasePlane/Label").gameObject;
        Ngui_Lib.setText(Obj_TotalLabel, label[1, (int)SaveData.inst.optionSettings.language]);
        // Runs 8 times for the 8 rows; only the first 3 passes also fetch a header label.
        for (int i = 0; i < Obj_ActionLabel.Length; i++)
        {
            if (i < Obj_OpponentActionListLabel.Length)
            {
                Obj_OpponentActionListLabel[i] = transform.Find("BasePlane/TableElement/OpponentActionList" + i + "/BasePlane/Label").gameObject;
            }
            Obj_ArtsLabel[i] = transform.Find("BasePlane/LogicList" + i + "/Arts/BasePlane/Label").gameObject;
            Obj_ActionLabel[i] = transform.Find("BasePlane/LogicList" + i + "/Action/BasePlane/Label").gameObject;
        }
        // Situation 0 is loaded by default; the later ResultTotal fills the two totals from it.
        Set_Label(0);
        ResultTotal();
        prefab_DialogNum = (GameObject)Resources.Load("Interface/Prefab/Dialog_Num", typeof(GameObject));
        prefab_Dialog_Select = (GameObject)Resources.Load("Interface/Prefab/Dialog_Select", typeof(GameObject));
        flg_Active = false;
        flg_changeTable = false;
        // -1 makes the ChangeState call below highlight no cell.
        Active_Cursor = -1;
        ChangeState();
        // The Guide object is optional; every later use of GuideScript checks it for null first.
        GameObject guidetmp = GameObject.Find("Guide");

        if (guidetmp != null)
        {
            GuideScript = guidetmp.GetComponent<Guide>();
            return_guide = GuideScript.m_ID;
        }
    }

    /// <summary>
    /// Repaints every cell: the selected cell gets the "on" texture and the rest the normal one.
    /// Cells 16 and 17 are then always given their own texture, so the totals never look selected.
    /// </summary>
    private void ChangeState()
    {
        for (int i = 0; i < BUTTON_MAX; i++)
        {
            if (i == Active_Cursor)
            {
                ngui.changeTexture(Obj_Button[i], "None_button_on");
            }
            else
            {
                ngui.changeTexture(Obj_Button[i], "tournament_Nameplate");
            }
            if (i >= 16)
            {
                ngui.changeTexture(Obj_Button[i], "button_012_rect_active");
            }
        }
    }
    /// <summary>
    /// Recomputes both column totals: total j sums cells j, j+2, …, j+14 over all 8 rows. Rows
    /// hidden by Set_Init add nothing because their cells were zeroed.
    /// </summary>
    void ResultTotal()
    {
        for (int j = 0; j < 2; j++)
        {
            percent_num[16 + j] = 0;
            for (int i = 0; i < 8; i++)
            {
                percent_num[16 + j] += percent_num[j + 2 * i];
            }
            Ngui_Lib.setText(Obj_ButtonLabel[16 + j], percent_num[16 + j] + "%");
        }

    }
    /// <summary>
    /// Handles one pad action per frame; each navigation or dialog branch returns at once. Returns
    /// true only when Cancel is pressed with both totals at 100 (CheckTotal has then saved), which
    /// tells Update to start leaving.
    /// </summary>
    bool UserInput()
    {
        bool flg = false;
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            Active_Cursor--;
            // Wrapping left from cell 0: with a trimmed table, data_max = 6 gives 11, the last
            // used cell; otherwise -1 + 16 gives 15.
            if (Active_Cursor < 0)
            {
                if (flg_changeTable)
                    Active_Cursor = data_max * 2 - 1;
                else
                    Active_Cursor += BUTTON_MAX - 2;
            }
            return flg;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            Active_Cursor++;
            // On a trimmed table, stepping past the last used cell returns to 0; the 16-cell check
            // below covers the full table.
            if (flg_changeTable)
                if (Active_Cursor == data_max * 2)
                {
                    Active_Cursor = 0;
                }
            if (Active_Cursor >= BUTTON_MAX-2)
            {
                Active_Cursor = 0;
            }
            return flg;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            Active_Cursor -= 2;
            // Moving up from row 0 lands in the same column of the last used row: with data_max =
            // 6, cell 1 becomes -1 and then 11. Without trimming, adding 16 below does the same
            // for the full table.
            if (flg_changeTable)
                for (int i = 0; i < 2; i++)
                {
                    if (Active_Cursor == -2 + i)
                    {
                        Active_Cursor = data_max * 2 - 2 + i;
                    }
                }
            if (Active_Cursor < 0)
            {
                Active_Cursor += 16;
            }
            return flg;
        }
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            Active_Cursor += 2;
            // Moving down past the last used row returns to row 0 in the same column: with
            // data_max = 6, cell 10 becomes 12 and then 0.
            if (flg_changeTable)
                for (int i = 0; i < 2; i++)
                {
                    if (Active_Cursor == data_max * 2 + i)
                    {
                        Active_Cursor = 0 + i;
                    }
                }
            // Full-table wrap: cell 15 becomes 17 and then 1.
            if (Active_Cursor >= BUTTON_MAX-2)
            {
                Active_Cursor -= 16;
            }
            return flg;
        }

        // Y opens the number dialog in quick mode; any open dialog is destroyed first so only one
        // exists.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            Destroy(Obj_Dialog_Num);
            Wakeup_Dialog_Num(true);
            return flg;
        }
        // Confirm opens the number dialog normally over the selected cell.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            Destroy(Obj_Dialog_Num);
            Wakeup_Dialog_Num();
            return flg;
        }
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // A failing CheckTotal opens the warning dialog instead of setting flg.
            if (CheckTotal())
                flg = true;
        }
        // Reached after Cancel and when no pad button was pressed, so mouse input can still act in
        // those frames.
        Mouse_Input();
        return flg;
    }
    /// <summary>
    /// Mouse handling. A right-click tries to leave (CheckTotal saves and returns true, or opens
    /// the warning). A left-click on a cell selects it and opens the number dialog. Hovering moves
    /// the selection.
    /// </summary>
    void Mouse_Input()
    {
        // A successful right-click jumps Seq straight to the exit delay; UserInput still returns
        // false, so Update does not advance Seq a second time.
        if (Input.GetMouseButtonDown(1) && CheckTotal())
        {
            ResultData();
            delay = 0;
            Seq++;
            return;
        }
        // Pointer over nothing: forget the hovered cell so re-entering it plays the hover sound
        // again.
        if (!Menu_MouseInput.Check_HitObject())
        {
            mouse_pos = -1;
            return;
        }
        // Only the 16 data cells are matched; the totals cells have no collider.
        for (int i = 0; i < BUTTON_MAX-2; i++)
        {
            if (Obj_Button[i] == Menu_MouseInput.GetHiTObject())
            {
                // Clicking a different cell selects and repaints it before the dialog opens, so
                // the dialog reads the clicked cell's value and position.
                if (Input.GetMouseButtonDown(0))
                {
                    if (i != Active_Cursor)
                    {
                        mouse_pos = i;
                        Active_Cursor = mouse_pos;
                        ChangeState();
                    }
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                    Destroy(Obj_Dialog_Num);
                    Wakeup_Dialog_Num();
                    break;
                }
                // Hover on a newly entered cell: if it is already selected, it is only recorded;
                // otherwise the cursor sound plays and the selection follows the pointer.
                if (mouse_pos != i)
                {
                    if (Active_Cursor == i)
                    {
                        mouse_pos = Active_Cursor;
                    }
                    else
                    {
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                        mouse_pos = i;
                        Active_Cursor = mouse_pos;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Sets flg_dialog and turns the 16 data cell colliders off while flg is true and on while it
    /// is false.
    /// </summary>
    void Change_Collider(bool flg)
    {
        flg_dialog = flg;
        for (int i = 0; i < BUTTON_MAX-2; i++)
        {
            Ngui_Lib.ChangeWidgetCollider(Obj_Button[i], !flg);
        }
    }
    /// <summary>
    /// Runs after Awake, so the table opens with cell 0 selected.
    /// </summary>
    void Start()
    {
        Active_Cursor = 0;
    }

    /// <summary>
    /// Phase machine driven by flg_Active.
    /// </summary>
    void Update()
    {
        if (!flg_Active)
            return;
        switch (Seq)
        {
            case 0:
                // Time is scaled by 10, so the entry delay lasts about 0.1 s.
                delay += Time.deltaTime*10;
                if(delay>1)
                {
                    delay = 0;
                    Seq++;
                }
                break;
            case 1:
                // An open warning dialog blocks all table input; an open number dialog takes the
                // frame too.
                if (Cheak_Dialog_Select())
                    break;
                if (Check_Dialog_Num())
                    break;
                ChangeState();
                // Repaints before reading input, so the highlight shows the previous frame's
                // cursor move.
                if (UserInput())
                {
                    delay = 0;
                    Seq++;
                }
                break;
            case 2:
                // About 0.25 s pass before the table deactivates.
                delay += Time.deltaTime;
                if (delay > 0.25f)
                {
                    Seq++;
                }
                break;
            case 3:
                // Outside code can watch flg_Active going false to know the table is done; phase 4
                // then idles.
                flg_Active = false;
                Seq++;
                break;
            case 4:
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// Writes percent_num back into the aiParam arrays chosen by state_num, mirroring Set_Label's
    /// read: even cells to LDmg[i/2], odd cells to HDmg[(i-1)/2]. Situations without a case write
    /// nothing.
    /// </summary>
    void ResultData()
    {
        int control_num = 1;
        switch (state_num)
        {
            case 0:
                for (int i = 0; i < 16; i++)
                {
                    if (i % 2 == 0)
                        Dialog_Create.wparam.aiParam.far_LDmg[i / 2] = percent_num[i];
                    else
                    {
                        Dialog_Create.wparam.aiParam.far_HDmg[i - control_num] = percent_num[i];
                        control_num++;
                    }
                }
                break;
            case 2:
                for (int i = 0; i < 14; i++)
                {
                    if (i % 2 == 0)
                        Dialog_Create.wparam.aiParam.holdBack_LDmg[i / 2] = percent_num[i];
                    else {
                        Dialog_Create.wparam.aiParam.holdBack_HDmg[i - control_num] = percent_num[i];
                        control_num++;
                    }
                }
                break;
            case 3:
                for (int i = 0; i < 14; i++)
                {
                    if (i % 2 == 0)
                        Dialog_Create.wparam.aiParam.throwToRope_LDmg[i / 2] = percent_num[i];
                    else {
                        Dialog_Create.wparam.aiParam.throwToRope_HDmg[i - control_num] = percent_num[i];
                        control_num++;
                    }
                }
                break;
            case 4:
                for (int i = 0; i < 8; i++)
                {
                    if (i % 2 == 0)
                        Dialog_Create.wparam.aiParam.leanOnCorner_LDmg[i / 2] = percent_num[i];
                    else {
                        Dialog_Create.wparam.aiParam.leanOnCorner_HDmg[i - control_num] = percent_num[i];
                        control_num++;
                    }
                }
                break;
            case 5:
                for (int i = 0; i < 12; i++)
                {
                    if (i % 2 == 0)
                        Dialog_Create.wparam.aiParam.downNearCorner_LDmg[i / 2] = percent_num[i];
                    else {
                        Dialog_Create.wparam.aiParam.downNearCorner_HDmg[i - control_num] = percent_num[i];
                        control_num++;
                    }
                }
                break;
            case 6:
                for (int i = 0; i < 6; i++)
                {
                    if (i % 2 == 0)
                        Dialog_Create.wparam.aiParam.downCenter_LDmg[i / 2] = percent_num[i];
                    else {
                        Dialog_Create.wparam.aiParam.downCenter_HDmg[i - control_num] = percent_num[i];
                        control_num++;
                    }
                }
                break;
            case 9:
                for (int i = 0; i < 14; i++)
                {
                    if (i % 2 == 0)
                        Dialog_Create.wparam.aiParam.stunNearCorner_LDmg[i / 2] = percent_num[i];
                    else {
                        Dialog_Create.wparam.aiParam.stunNearCorner_HDmg[i - control_num] = percent_num[i];
                        control_num++;
                    }
                }
                break;
            case 10:
                for (int i = 0; i < 8; i++)
                {
                    if (i % 2 == 0)
                        Dialog_Create.wparam.aiParam.stunCenter_LDmg[i / 2] = percent_num[i];
                    else {
                        Dialog_Create.wparam.aiParam.stunCenter_HDmg[i - control_num] = percent_num[i];
                        control_num++;
                    }
                }
                break;
            case 12:
                for (int i = 0; i < 6; i++)
                {
                    if (i % 2 == 0)
                        Dialog_Create.wparam.aiParam.guardPosision_LDmg[i / 2] = percent_num[i];
                    else {
                        Dialog_Create.wparam.aiParam.guardPosision_HDmg[i - control_num] = percent_num[i];
                        control_num++;
                    }
                }
                break;
            case 13:
                for (int i = 0; i < 6; i++)
                {
                    if (i % 2 == 0)
                        Dialog_Create.wparam.aiParam.faceLock_LDmg[i / 2] = percent_num[i];
                    else {
                        Dialog_Create.wparam.aiParam.faceLock_HDmg[i - control_num] = percent_num[i];
                        control_num++;
                    }
                }
                break;
            case 14:
                for (int i = 0; i < 6; i++)
                {
                    if (i % 2 == 0)
                        Dialog_Create.wparam.aiParam.backMount_LDmg[i / 2] = percent_num[i];
                    else {
                        Dialog_Create.wparam.aiParam.backMount_HDmg[i - control_num] = percent_num[i];
                        control_num++;
                    }
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Both column totals must equal exactly 100. If either differs, the warning dialog opens and
    /// false is returned; otherwise the grid is saved to aiParam and true is returned. It relies on
    /// ResultTotal having run since the last edit, which Check_Dialog_Num does every frame.
    /// </summary>
    bool CheckTotal()
    {
        for (int i = 0; i < 2; i++)
        {
            if (percent_num[16 + i] != PERCENT_MAX)
            {
                WakeUp_Dialog_Select();
                return false;
            }
        }
        ResultData();
        return true;
    }
    /// <summary>
    /// Builds the number dialog's position by adding the local positions of the plane, the cell's
    /// row, the cell node and its BasePlane. The row is num/2 rounded down: cells 4 and 5 both use
    /// row 2.
    /// </summary>
    Vector3 Get_ButtonPosition(int num)
    {
        Vector3 pos;
        int setting = num;
        if (setting % 2 == 0)
            setting = setting / 2;
        else
        {
            setting--;
            setting = setting / 2;
        }
        pos = Obj_Base_Plane.transform.localPosition;
        pos += Obj_BaseButton[setting].transform.localPosition;
        pos += Obj_ButtonPosition[num].transform.localPosition;
        pos += Obj_Button[num].transform.localPosition;
        return pos;
    }
    /// <summary>
    /// Opens a Dialog_Num over the selected cell, with flg choosing quick input (Y button) over
    /// normal selection (Confirm). It switches the guide to the matching help text first and saves
    /// what it replaces for Check_Dialog_Num to restore.
    /// </summary>
    private void Wakeup_Dialog_Num(bool flg = false)
    {
        if (GuideScript != null)
        {
            return_guide = GuideScript.m_ID;
            GuideScript.ChangeID(flg == false ? GuideScript.m_cpulogic_Confirm : GuideScript.m_cpulogic_YButton);
            if (GuideScript.m_cpulogic)
            {
                infoh_tmp = GuideScript.GetText();
                GuideScript.SetInfoh(flg == false ? GlobalParam.IFH_VAL.PRS_CPULOGIC_SELECT : GlobalParam.IFH_VAL.PRS_CPULOGIC_INPUT);
            }
        }
        Obj_Dialog_Num = UnityEngine.Object.Instantiate(prefab_DialogNum) as GameObject;
        edit_Dialog_Num = Obj_Dialog_Num.GetComponent<Dialog_Num>();
        // The entry cap is 100 minus the other cells in the same column. Example: the other even
        // cells sum to 70, so max is 30 for an even cell.
        int max = PERCENT_MAX;
        int buttonPos = 0;
        for (int i = 0; i < 8; i++)
        {
            if (Active_Cursor % 2 == 0)
                buttonPos = i * 2;
            else
                buttonPos = 2 * i + 1;
            if (buttonPos == Active_Cursor)
                continue;
            max -= percent_num[buttonPos];
        }
        // If the rest of the column already reaches 100, the cap becomes the cell's current value
        // so the dialog still allows that value rather than only 0.
        if (max == 0)
            max = percent_num[Active_Cursor];
        edit_Dialog_Num.Set_Init(0, max, 1);
        edit_Dialog_Num.Set_TextureScaling(90, 40);
        // The starting value is read back from the cell label; this class always writes it as a
        // number followed by "%", so stripping "%" leaves an integer.
        UILabel label = Obj_ButtonLabel[Active_Cursor].GetComponent<UILabel>();
        string data_tmp = label.text.Replace("%", string.Empty);
        int change = int.Parse(data_tmp);
        edit_Dialog_Num.Set_Label(change);
        edit_Dialog_Num.Set_Position(Get_ButtonPosition(Active_Cursor));
        if (flg)
        {
            edit_Dialog_Num.flg_quick = true;
            edit_Dialog_Num.SetInputNumber();
        }
        flg_dialog = true;
        // All 18 cells are registered with Menu_MouseInput while the dialog is open;
        // Check_Dialog_Num removes them again when it closes.
        foreach(GameObject obj in Obj_Button)
        {
            Menu_MouseInput.AddReturnButton(obj, false);
        }
    }
    /// <summary>
    /// While a number dialog is open, copies its current value into the selected cell every frame,
    /// so the cell and totals update as the user types. When the dialog reports inactive, it is
    /// destroyed, the cell registrations are removed and the guide is restored. Returns true
    /// whenever a dialog was open, so Update skips table input that frame.
    /// </summary>
    bool Check_Dialog_Num()
    {
        if (!flg_dialog)
            return false;
        Ngui_Lib.setText(Obj_ButtonLabel[Active_Cursor], edit_Dialog_Num.result_num + "%");
        percent_num[Active_Cursor] = edit_Dialog_Num.result_num;
        // The last value was copied above, so the cell keeps the dialog's final number.
        if (!edit_Dialog_Num.flg_Active)
        {
            flg_dialog = false;
            Destroy(Obj_Dialog_Num);
            foreach (GameObject obj in Obj_Button)
            {
                Menu_MouseInput.RemoveReturnButton(obj, false);
            }
            if (GuideScript != null)
            {
                GuideScript.ChangeID(return_guide);
                GuideScript.SetText(infoh_tmp);
            }
        }
        // Totals are refreshed every frame the dialog is open, keeping CheckTotal's input current.
        ResultTotal();
        return true;
    }
    /// <summary>
    /// Opens the totals-not-100 warning, asking whether to revert the input and move to another
    /// item, with confirm and cancel buttons in the saved language.
    /// </summary>
    private void WakeUp_Dialog_Select()
    {
        int language = (int)SaveData.GetLanguage();

        Obj_Warning = UnityEngine.Object.Instantiate(prefab_Dialog_Select) as GameObject;
        // Scale is set to one after parenting under the dialog camera so the prefab shows at its
        // authored size there.
        Obj_Warning.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
        Obj_Warning.transform.localScale = Vector3.one;
        edit_Dialog_Select = Obj_Warning.GetComponent<Dialog_Select>();
        edit_Dialog_Select.Set_SpriteScale(483);
        edit_Dialog_Select.Set_LabelScale(440);
        edit_Dialog_Select.Set_FontSize(20);
        string[] Text =
        {
            "編集中のロジック合計値が全て100%に\nなっていません。\n入力したものを元に戻して別項目に\n移動しますか。",
            "Total logic values do not equal 100%.\nAre you sure you want to return to the\nprevious category?\nThis will reset logic values."
        };
        edit_Dialog_Select.Set_Label(Text[language]);
        edit_Dialog_Select.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
    }
    /// <summary>
    /// Polls the warning dialog. Returns true while it is still open, so Update blocks input; once
    /// it closes it is destroyed and cleared, and false is returned.
    /// </summary>
    private bool Cheak_Dialog_Select()
    {
        if (edit_Dialog_Select == null)
            return false;
        if (edit_Dialog_Select.flg_Active)
        {
            return true;
        }
        // Declined: editing continues with the current, unsaved values.
        if (!edit_Dialog_Select.GetResult())
        {
            Destroy(Obj_Warning);
            edit_Dialog_Select = null;
            return false;
        }
        // Confirmed: the table starts the exit delay without running ResultData, so aiParam keeps
        // the values from before editing.
        delay = 0;
        Seq++;
        Destroy(Obj_Warning);
        edit_Dialog_Select = null;
        return false;
    }
    #endregion
}
