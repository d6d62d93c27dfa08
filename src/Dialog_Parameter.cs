/*
 * Shows a panel of 24 wrestler parameters, 12 attack values in the left column and 12 defense
 * values in the right, each drawn as a 1–10 bar, and lets the player change them within an
 * edit-point budget. Start builds the rows from the child hierarchy and copies the stored 0-based
 * values into param_num with 1 added. The values come from Dialog_Create.wparam in create mode or
 * from the story player's wrestlerParam in story mode. Update then steps through fade-in, input, a
 * short pause, fade-out and guide restore. Pad and mouse input share one cursor, and confirming a
 * row outside story mode opens a Dialog_Num number picker whose result is copied back every frame.
 * On leaving, every value minus 1 is written back to the source it came from, and flg_Active
 * becomes false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dialog_Parameter : MonoBehaviour
{
    /// <summary>
    /// Which half of the grid the cursor was last in; when the cursor leaves Exit, this decides
    /// whether it returns to the left or the right column.
    /// </summary>
    private enum Column
    {
        Left,
        Right,
    }

    /// <summary>
    /// Display names indexed as [language, row]: the language setting cast to int picks the row of
    /// names, and the second row holds the English text. Entries 0–11 are attack parameters and
    /// 12–23 are defense parameters, matching the order of atkParam and defParam.
    /// </summary>
    private static string[,] parameter_name = new string[,]
    {
        {
            "突き技",
            "蹴り技",
            "投げ技",
            "関節技",
            "絞め技",
            "馬力",
            "瞬発力",
            "腕力",
            "攻撃テクニック",
            "ラフ攻撃",
            "総合系攻撃",
            "エンタメ攻撃",
            "突き技防御",
            "蹴り技防御",
            "投げ技防御",
            "関節技防御",
            "絞め技防御",
            "飛び技防御",
            "叩き付け防御",
            "対ラリアット",
            "防御テクニック",
            "対ラフ攻撃",
            "総合系防御",
            "エンタメ耐性",
        },
        {
            "Punch",
            "Kick",
            "Throw",
            "Joint",
            "Stretch",
            "Power",
            "Agility",
            "Arm",
            "Technical",
            "Rough",
            "MMA Overall",
            "Entertain",
            "Punch",
            "Kick",
            "Throw",
            "Joint",
            "Stretch",
            "Aerial",
            "Impact",
            "Lariat",
            "Technical",
            "Rough",
            "MMA Overall",
            "Entertain",
        },
    };

    public const int PARAMETER_BUTTON_MAX = 24;
    /// <summary>
    /// Three more entries follow the parameter buttons: index 24 is Exit, index 25 carries the
    /// edit-point caption and index 26 is the label showing the edit-point total.
    /// </summary>
    private const int REGISTER_BUTTON_MAX = PARAMETER_BUTTON_MAX + 3;

    /// <summary>
    /// Exit shares index 24 with the first non-parameter entry, so cursor code can treat it as the
    /// position after the last parameter.
    /// </summary>
    public const int MenuItem_Exit = PARAMETER_BUTTON_MAX;
    /// <summary>
    /// Upper bound for one parameter; Get_BarScale divides by this same 10 so a value of 10 gives a
    /// full-width bar.
    /// </summary>
    public const int BAR_MAX = 10;

    public bool flg_Active;
    public bool flg_Return;

    private Ngui_Lib ngui;

    private GameObject Obj_Base_Plane;
    private GameObject prefab_DialogNum;
    private bool flg_dialog;
    private float Plane_alpha;

    /// <summary>
    /// Displayed values, 1-based (1–10), while the stored parameters are 0-based; every load adds 1
    /// and every save subtracts 1.
    /// </summary>
    private int[] param_num;
    /// <summary>
    /// Total points used by the current parameter values, compared in Update and Wakeup_Dialog_Num
    /// against CreateMenu_SceneManager.user_edit_point.
    /// </summary>
    public int edit_point;

    private GameObject[] Obj_Button;
    private GameObject[] Obj_Label;
    private GameObject[] Obj_Label_ParamName;
    private GameObject[] Obj_Label_ParamNum;
    private GameObject[] Obj_Bar;

    /// <summary>
    /// 0–23 selects a parameter row and 24 selects Exit.
    /// </summary>
    private int Active_Cursor;
    private Column column;

    /// <summary>
    /// Index of the button the mouse last hovered, or -1 when nothing is hit; it keeps hover from
    /// replaying the cursor sound every frame.
    /// </summary>
    private int mouse_pos;
    private Guide GuideScript;
    private string infoh_tmp;

    private int Seq;
    private float delay;

    private GameObject Obj_Dialog_Num;
    private Dialog_Num edit_Dialog_Num;

    private void Awake()
    {
        ngui = Menu_ResourceManager.Get_Ngui();
        flg_Active = true;
        flg_dialog = false;
    }

    private IEnumerator Start()
    {
        GameObject GuideObj = GameObject.Find("Guide");
        if (GuideObj != null)
        {
            this.GuideScript = GuideObj.GetComponent<Guide>();
            this.infoh_tmp = this.GuideScript.GetText();
        }
        // Update stays off until the arrays and the loaded prefab are ready, so it never reads
        // unfilled fields.
        base.enabled = false;

        Obj_Base_Plane = transform.Find("BasePlane").gameObject;
        Obj_Base_Plane.SetActive(false);

        Obj_Button = new GameObject[REGISTER_BUTTON_MAX];
        Obj_Label = new GameObject[REGISTER_BUTTON_MAX];

        Obj_Label_ParamName = new GameObject[PARAMETER_BUTTON_MAX];
        Obj_Label_ParamNum = new GameObject[PARAMETER_BUTTON_MAX];
        Obj_Bar = new GameObject[PARAMETER_BUTTON_MAX];

        param_num = new int[PARAMETER_BUTTON_MAX];

        for (int i = 0; i < REGISTER_BUTTON_MAX; i++)
        {
            // For i = 24, 25 and 26 this gives Button0, Button1 and Button2; parameter indices
            // overwrite it with Button_Parameter plus i.
            string obj_name = "Button" + (i - PARAMETER_BUTTON_MAX);
            if (i < PARAMETER_BUTTON_MAX)
            {
                obj_name = "Button_Parameter" + i;

                Obj_Label_ParamName[i] = transform.Find("BasePlane/" + obj_name + "/ButtonName/Label").gameObject;
                Obj_Label_ParamNum[i] = transform.Find("BasePlane/" + obj_name + "/ButtonNum/Label").gameObject;
                Obj_Bar[i] = transform.Find("BasePlane/" + obj_name + "/BarNone/Bar").gameObject;

                Obj_Button[i] = transform.Find("BasePlane/" + obj_name + "/ButtonNum").gameObject;
                Ngui_Lib.AddBoxCollider(Obj_Button[i]);

                if (GlobalParam.IsStoryMode() == false)
                {
                    if (i < (PARAMETER_BUTTON_MAX / 2))
                    {
                        param_num[i] = 1 + Dialog_Create.wparam.atkParam[i];
                    }
                    else
                    {
                        param_num[i] = 1 + Dialog_Create.wparam.defParam[(int)(i - (PARAMETER_BUTTON_MAX / 2))];
                    }
                }
                else
                {
                    if (i < (PARAMETER_BUTTON_MAX / 2))
                    {
                        param_num[i] = 1 + SaveData.story_data.m_pc.wrestlerParam.atkParam[i];
                    }
                    else
                    {
                        param_num[i] = 1 + SaveData.story_data.m_pc.wrestlerParam.defParam[(int)(i - (PARAMETER_BUTTON_MAX / 2))];
                    }
                }
                edit_point += param_num[i];

                Obj_Bar[i].transform.localScale = Get_BarScale(i);

                Ngui_Lib.setText(Obj_Label_ParamName[i], parameter_name[(int)SaveData.inst.optionSettings.language, i]);
            }
            else
            {
                // エディットポイント
                if (GlobalParam.IsStoryMode() == false)
                {
                    // The total shown is taken from ResultEditPoint on the stored parameters,
                    // replacing the running sum built up in the parameter iterations before it.
                    edit_point = Skill_List.GetInst().ResultEditPoint(Dialog_Create.wparam);
                }
                else
                {
                    edit_point = Skill_List.GetInst().ResultEditPoint(SaveData.story_data.m_pc.wrestlerParam);
                }

                Obj_Label[i] = transform.Find("BasePlane/" + obj_name + "/Label").gameObject;
                Obj_Button[i] = transform.Find("BasePlane/" + obj_name).gameObject;
                if (i == MenuItem_Exit)
                {
                    // 戻る
                    Ngui_Lib.AddBoxCollider(Obj_Button[i]);
                    string[] exit_name = { "戻る", "Return to Menu" };
                    Ngui_Lib.setText(Obj_Label[i], exit_name[(int)SaveData.inst.optionSettings.language]);
                }
                else if (i == (MenuItem_Exit + 1))
                {
                    string[] edit_point_name = { "エディットポイント", "EDIT POINT" };
                    Ngui_Lib.setText(Obj_Label[i], edit_point_name[(int)SaveData.inst.optionSettings.language]);
                }
            }
        }

        // Story mode hides the edit-point caption and value, since parameters there are shown but
        // cannot be changed.
        if (GlobalParam.IsStoryMode() == true)
        {
            Obj_Button[MenuItem_Exit + 1].SetActive(false);
            Obj_Button[MenuItem_Exit + 2].SetActive(false);
        }

        Menu_MouseInput.RegistCancelButton(Obj_Button);

        // Start waits here until the Dialog_Num prefab has loaded, so Wakeup_Dialog_Num has a
        // prefab to instantiate once input is enabled.
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_Num", (asset) =>
        {
            prefab_DialogNum = asset as GameObject;
        }));

        ngui = Menu_ResourceManager.Get_Ngui();

        SetCursorPos(0);
        ChangeState();

        for (int i = 0; i < PARAMETER_BUTTON_MAX; i++)
        {
            Ngui_Lib.setText(Obj_Label_ParamNum[i], param_num[i].ToString());
        }

        Obj_Base_Plane.SetActive(true);
        base.enabled = true;

        // Performs the first fade-in step at alpha 0.1; Update's sequence step 0 continues it.
        Update_AlphaAnim(false);
    }

    /// <summary>
    /// Polls the request once per frame until it finishes, then passes the asset to the callback;
    /// Resources.LoadAsync yields a null asset if nothing exists at the path.
    /// </summary>
    private IEnumerator LoadAsyncAsset(string path, Action<System.Object> callback)
    {
        ResourceRequest resReq = Resources.LoadAsync(path);

        while (!resReq.isDone)
        {
            yield return 0;
        }

        if (callback != null)
        {
            callback(resReq.asset);
        }
    }

    /// <summary>
    /// Highlights only the active entry among indices 0–24. It also switches the guide text to
    /// IFH_WRESTLER_PARAM_BEGIN plus the cursor index, so the guide values must follow the same
    /// 0–24 order.
    /// </summary>
    private void ChangeState()
    {
        for (int i = 0; i <= MenuItem_Exit; i++)
        {
            if (i == Active_Cursor)
            {
                ngui.changeTexture(Obj_Button[i], "None_button_on");
            }
            else
            {
                ngui.changeTexture(Obj_Button[i], "tournament_Nameplate");
            }
        }

        // ガイド表示
        if (GuideScript != null)
        {
            GuideScript.SetInfoh((GlobalParam.IFH_VAL)((int)(GlobalParam.IFH_VAL.IFH_WRESTLER_PARAM_BEGIN) + Active_Cursor));
        }
    }

    /// <summary>
    /// With false, alpha rises by 0.1 per call and finishes after about ten to eleven calls once it
    /// passes 1.0. With true, alpha is multiplied by 0.8 and finishes when below 0.02; from 1.0
    /// that takes 18 calls (0.8^18 ≈ 0.018). Returns true on the call that finishes.
    /// </summary>
    private bool Update_AlphaAnim(bool flg)
    {
        bool complete = false;

        if (flg == false)
        {
            Plane_alpha += 0.1f;
            if (Plane_alpha > 1.0f)
            {
                complete = true;
                Plane_alpha = 1.0f;
            }
        }
        else
        {
            Plane_alpha *= 0.8f;
            if (Plane_alpha < 0.02f)
            {
                complete = true;
                Plane_alpha = 0.0f;
            }
        }

        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

        return complete;
    }

    /// <summary>
    /// Positions 0–11 set the left column and 12–23 the right. Any other value, such as Exit at 24,
    /// leaves column unchanged so it still remembers the last side.
    /// </summary>
    private void SetCursorPos(int pos)
    {
        Active_Cursor = pos;
        if (Active_Cursor <= 11)
        {
            column = Column.Left;
        }
        else if (Active_Cursor <= 23)
        {
            column = Column.Right;
        }
    }

    /// <summary>
    /// Returns true when the player chooses to leave the panel, which makes Update save the values.
    /// </summary>
    private bool UserInput()
    {
        // ダイアログ処理
        if (flg_dialog == true)
        {
            edit_point -= param_num[Active_Cursor];

            param_num[Active_Cursor] = edit_Dialog_Num.result_num;

            edit_point += param_num[Active_Cursor];

            Obj_Bar[Active_Cursor].transform.localScale = Get_BarScale(Active_Cursor);

            Ngui_Lib.setText(Obj_Label_ParamNum[Active_Cursor], param_num[Active_Cursor].ToString());

            // ダイアログ終了
            if (edit_Dialog_Num.flg_Active == false)
            {
                flg_dialog = false;
                Destroy(Obj_Dialog_Num);
            }

            return false;
        }

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

            if (Active_Cursor == MenuItem_Exit)
            {
                return true;
            }

            // In story mode, confirming a parameter row does nothing, which keeps the values
            // read-only there.
            if (GlobalParam.IsStoryMode() == false)
            {
                Wakeup_Dialog_Num(Active_Cursor);
                return false;
            }
        }

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);

            // The first cancel jumps to Exit and a second cancel on Exit leaves.
            if (Active_Cursor != MenuItem_Exit)
            {
                SetCursorPos(MenuItem_Exit);
                ChangeState();
                return false;
            }
            else
            {
                return true;
            }
        }

        if (flg_dialog == true)
        {
            return false;
        }

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            // Moving up from the top of either column (0 or 12) wraps to Exit; from Exit, moving
            // up goes to the bottom of the remembered column.
            if ((Active_Cursor == 0) || (Active_Cursor == 12))
            {
                SetCursorPos(MenuItem_Exit);
            }
            else if (Active_Cursor == MenuItem_Exit)
            {
                if (column == Column.Left)
                {
                    SetCursorPos(11);
                }
                else
                {
                    SetCursorPos(23);
                }
            }
            else
            {
                SetCursorPos(Active_Cursor - 1);
            }
            ChangeState();
            return false;
        }

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            // Down from 11 goes to Exit. Down from 23 also reaches Exit through the default +1,
            // because 23 + 1 equals MenuItem_Exit.
            if (Active_Cursor == 11)
            {
                SetCursorPos(MenuItem_Exit);
            }
            else if (Active_Cursor == MenuItem_Exit)
            {
                if (column == Column.Left)
                {
                    SetCursorPos(0);
                }
                else
                {
                    SetCursorPos(12);
                }
            }
            else
            {
                SetCursorPos(Active_Cursor + 1);
            }
            ChangeState();
            return false;
        }

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft) ||
             GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            if (Active_Cursor == MenuItem_Exit)
            {
                if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft) == true)
                {
                    SetCursorPos(11);
                }
                else
                {
                    SetCursorPos(23);
                }
                ChangeState();
                return false;
            }
            else
            {
                // Left and right both jump to the same row in the other column by ±12, for example
                // 3 ↔ 15. From Exit, left picks row 11 and right picks row 23.
                if (Active_Cursor <= 11)
                {
                    SetCursorPos(Active_Cursor + 12);
                }
                else
                {
                    SetCursorPos(Active_Cursor - 12);
                }
                ChangeState();
                return false;
            }
        }

        if (Mouse_Input())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only the button under the pointer is handled. A click first moves the cursor onto it, then
    /// leaves the panel for Exit or opens the picker for a parameter outside story mode. Hovering a
    /// new button moves the cursor with a cursor sound, and mouse_pos stops the sound from
    /// repeating while the pointer stays put.
    /// </summary>
    private bool Mouse_Input()
    {
        if (!Menu_MouseInput.Check_HitObject())
        {
            mouse_pos = -1;
            return false;
        }

        for (int i = 0; i < REGISTER_BUTTON_MAX; i++)
        {
            if (Obj_Button[i] != Menu_MouseInput.GetHiTObject())
            {
                continue;
            }

            if (Input.GetMouseButtonDown(0))
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
                // Compares the clicked index i with the cursor: clicking moves the cursor
                // onto the clicked entry before it is acted on.
                if (i != Active_Cursor)
                {
                    mouse_pos = i;
                    SetCursorPos(mouse_pos);
                    ChangeState();
                }

                if (Active_Cursor == MenuItem_Exit)
                {
                    return true;
                }

                if (GlobalParam.IsStoryMode() == false)
                {
                    Wakeup_Dialog_Num(Active_Cursor);
                }
            }

            if (mouse_pos != i)
            {
                if (Active_Cursor == i)
                {
                    mouse_pos = Active_Cursor;
                }
                else
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                    mouse_pos = i;
                    SetCursorPos(mouse_pos);
                    ChangeState();
                }
            }
        }
        return false;
    }

    private void Change_Collider(bool flg)
    {
        flg_dialog = flg;

        for (int i = 0; i < REGISTER_BUTTON_MAX; i++)
        {
            Ngui_Lib.ChangeWidgetCollider(Obj_Button[i], !flg);
        }
    }

    /// <summary>
    /// Maps value to horizontal scale by dividing by 10, so 5 gives 0.5 and 10 gives 1.0.
    /// </summary>
    private Vector3 Get_BarScale(int curosr)
    {
        Vector3 scale = Vector3.one;

        scale.x = param_num[curosr] / 10.0f;

        return scale;
    }

    /// <summary>
    /// Adds the local positions of the base plane, the parameter row and its number button, so the
    /// picker opens over the selected number.
    /// </summary>
    private Vector3 Get_ButtonPosition()
    {
        GameObject obj = transform.Find("BasePlane/Button_Parameter" + Active_Cursor).gameObject;
        Vector3 pos = Obj_Base_Plane.transform.localPosition;
        pos += obj.transform.localPosition;
        pos += Obj_Button[Active_Cursor].transform.localPosition;

        return pos;
    }

    /// <summary>
    /// The picker's upper limit is whatever budget remains plus the row's current value, capped at
    /// BAR_MAX. For example, a budget of 100 with edit_point 95 and current value 3 gives 100 − 95
    /// + 3 = 8. With edit_point 80 and current value 5 the result is 25, which is capped to 10. The
    /// lower limit is always 1.
    /// </summary>
    private void Wakeup_Dialog_Num(int num, bool flg = false)
    {
        Obj_Dialog_Num = Instantiate(prefab_DialogNum) as GameObject;
        edit_Dialog_Num = Obj_Dialog_Num.GetComponent<Dialog_Num>();

        int max = (CreateMenu_SceneManager.user_edit_point - edit_point);
        max += param_num[Active_Cursor];
        if (max > BAR_MAX)
        {
            max = BAR_MAX;
        }
        edit_Dialog_Num.Set_Init(1, max);
        edit_Dialog_Num.Set_Label(param_num[Active_Cursor]);

        UISprite spr = Obj_Button[Active_Cursor].GetComponent<UISprite>();
        UIWidget wdt = spr.GetComponent<UIWidget>();
        edit_Dialog_Num.Set_TextureScaling(wdt.width, wdt.height);
        edit_Dialog_Num.Set_Position(Get_ButtonPosition());

        if (flg == true)
        {
            edit_Dialog_Num.SetInputNumber();
        }

        // Setting this flag sends UserInput into the picker branch from the next frame on.
        flg_dialog = true;
        this.UIWidget(Obj_Dialog_Num);
    }

    /// <summary>
    /// Raises every NGUI widget in the picker by 21 depth so it draws above this panel's widgets.
    /// </summary>
    private void UIWidget(GameObject obj)
    {
        UIWidget[] widget = obj.GetComponentsInChildren<UIWidget>();
        if (widget != null) foreach (UIWidget wdt in widget)
            {
                wdt.depth += 21;
            }
    }

    private void Update()
    {
        // エディットポイントの表示
        Ngui_Lib.setText(Obj_Label[PARAMETER_BUTTON_MAX + 2], edit_point + " / " + CreateMenu_SceneManager.user_edit_point);

        switch (Seq)
        {
            case 0:
                if (Update_AlphaAnim(false))
                {
                    Seq++;
                }
                break;

            // On exit, values are stored back 0-based into the same create-mode or story-mode
            // arrays they were read from, split at index 12 between attack and defense.
            case 1:
                if (UserInput())
                {
                    for (int i = 0; i < PARAMETER_BUTTON_MAX; i++)
                    {
                        if (GlobalParam.IsStoryMode() == false)
                        {
                            if (i < (PARAMETER_BUTTON_MAX / 2))
                            {
                                Dialog_Create.wparam.atkParam[i] = (param_num[i] - 1);
                            }
                            else
                            {
                                Dialog_Create.wparam.defParam[i - (PARAMETER_BUTTON_MAX / 2)] = (param_num[i] - 1);
                            }
                        }
                        else
                        {
                            if (i < (PARAMETER_BUTTON_MAX / 2))
                            {
                                SaveData.story_data.m_pc.wrestlerParam.atkParam[i] = param_num[i] - 1;
                            }
                            else
                            {
                                SaveData.story_data.m_pc.wrestlerParam.defParam[i - (PARAMETER_BUTTON_MAX / 2)] = param_num[i] - 1;
                            }
                        }
                    }

                    delay = 0f;
                    Seq++;
                }
                break;

            // Holds for a quarter second after the choice before fading out.
            case 2:
                delay += Time.deltaTime;
                if (delay > 0.25f)
                {
                    Seq++;
                }
                break;

            case 3:
                if (Update_AlphaAnim(true))
                {
                    Seq++;
                }
                break;

            // Puts back the guide text saved in Start, marks the panel inactive and moves to a
            // sequence value that does nothing further.
            case 4:
                // ガイドメッセージ復帰
                if (GuideScript != null)
                {
                    GuideScript.SetText(infoh_tmp);
                }
                flg_Active = false;
                Seq++;
                break;

            default:
                break;
        }
    }
}
