/*
 * Runs a goods-production dialog with seven item rows, each with an ON/OFF switch, plus Cancel
 * (7), OK (8) and a total-cost panel (9) in obj_button. Awake fills the labels and shows goods the
 * player's organization already owns in yellow. Start creates select_list, and each Update reads
 * mouse then keyboard input, redraws the buttons and recomputes the total. The label color of each
 * row's Switch is that row's selection state: toggling a white row turns it red and adds its Goods
 * value to select_list. OK marks the chosen goods as owned, adds their cost and opens a
 * Dialog_Event; when that event ends, or on cancel, the parent management menu is re-enabled and
 * this dialog destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dialog_OrgGoods : MonoBehaviour
{

    /// <summary>
    /// flg_Active stays true while the dialog is open, and clearing it makes the next Update close
    /// the dialog. flg_NotSelect is set when the organization has at most one group; it makes row 4
    /// unreachable by keyboard and mouse and draws it with the off texture.
    /// </summary>
    private bool flg_Active, flg_NotSelect;
    /// <summary>
    /// Active_Cursor indexes obj_button: 0-6 are item rows whose index equals the Goods value, 7 is
    /// Cancel and 8 is OK. Mouse_Cursor remembers the button last hovered, or -1 when the mouse
    /// hits nothing, so hovering does not replay the cursor sound every frame.
    /// </summary>
    private int Active_Cursor, Mouse_Cursor;
    private GameObject obj_Dialog, obj_Base;
    public GameObject[] obj_button;
    /// <summary>
    /// Bounds the buttons the cursor loops visit, 0 to 8. The total-cost panel at index 9 lies
    /// outside this range and is written only by Total_Manufacturing.
    /// </summary>
    const int BUTTON_MAX = 9;
    /// <summary>
    /// Goods toggled on in this dialog, in the order they were chosen; Input_Confirm keeps this
    /// order when it builds the event text. It is created in Start, so nothing that reads it may
    /// run before Start.
    /// </summary>
    private List<Goods> select_list;
    private LABEL_COLOR[] label_color;

    private Ngui_Lib ngui;
    private Dialog_Event dialog_Event;

    /// <summary>
    /// The order must match colorList in UpdateButtonColor, which indexes by this value: WHITE is
    /// not chosen, RED is chosen now and YELLOW is already owned.
    /// </summary>
    enum LABEL_COLOR
    {
        WHITE,
        RED,
        YELLOW
    }

    /// <summary>
    /// Attaches the dialog under the UI camera and fills its static text. The language setting is
    /// cast to an int and used as the row index of each string table, so index 0 picks the Japanese
    /// entry and 1 the English one.
    /// </summary>
    void Awake()
    {
        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        flg_Active = true;
        ngui = Menu_ResourceManager.Get_Ngui();
        gameObject.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
        gameObject.transform.localScale = Vector3.one;
        obj_Base = transform.Find("BasePlane").gameObject;
        GameObject obj = transform.Find("BasePlane/TableElement").gameObject;
        string[] filepath = {"Goods", "InstallationPoint"};
        string[,] log = {
            {   "種類",     "必要ＭＰ"},
            {   "Category", "MP Cost"}
        };
        for (int i = 0; i < filepath.Length; i++)
            SetLabel(obj.transform.Find(filepath[i]).gameObject, log[(int)SaveData.inst.optionSettings.language, i]);

        // Owned goods start yellow with ON. Input_Confirm returns early on yellow rows, so they
        // can never be chosen again. Other rows start white with whatever text the prefab's Switch
        // label already holds.
        for (int i = 0; i < 7; i++)
        {
            GameObject switch_obj = obj_button[i].transform.Find("Switch").gameObject;
            ngui.changeTexture(switch_obj, "tournament_Nameplate");
            if (progress.Get_playerOrganization().goods[i])
            {
                UpdateButtonColor(i, LABEL_COLOR.YELLOW);
                SetLabel(switch_obj, "ON");
            }
            else
            {
                UpdateButtonColor(i, LABEL_COLOR.WHITE);
            }
        }

        // Row captions come from GoodsData, with the row index cast to Goods; Input_Confirm and
        // Total_Manufacturing use the same mapping.
        for (Goods i = Goods.T_SHIRT; (int)i < 7; i++)
        {
            GoodsParam good = GoodsData.GetGoodsParam(i);
            Set_BroadcasterButtonLabel(obj_button[(int)i], good.label[(int)SaveData.inst.optionSettings.language],
                good.Installation_Point.ToString());
        }

        string[] cancel = { "キャンセル", "Cancel" };
        string[] okbutton = { "決定", "OK" };
        string[] total = {"新規製作費用", "Total Production Cost"};
        SetLabel(obj_button[7], cancel[(int)SaveData.inst.optionSettings.language]);
        SetLabel(obj_button[8], okbutton[(int)SaveData.inst.optionSettings.language]);
        SetLabel(obj_button[9].transform.Find("Goods").gameObject, total[(int)SaveData.inst.optionSettings.language]);

        // With at most one group, row 4 stays locked for the whole life of the dialog.
        if (progress.Get_playerOrganization().group.Count <= 1)
            flg_NotSelect = true;
    }

    /// <summary>
    /// Every labelled part of the prefab keeps its UILabel on a child named label, so a missing
    /// child makes this lookup throw.
    /// </summary>
    private void SetLabel(GameObject obj,string text)
    {
        UILabel label = obj.transform.Find("label").GetComponent<UILabel>();
        label.text = text;
    }

    /// <summary>
    /// Reads back the color set by UpdateButtonColor; Input_Confirm and Total_Manufacturing learn
    /// each row's state this way.
    /// </summary>
    private Color Get_LabelColor(GameObject obj)
    {
        UILabel label = obj.transform.Find("label").GetComponent<UILabel>();
        return label.color;
    }

    /// <summary>
    /// Redraws every button each frame. The button under Active_Cursor gets the on texture, and
    /// item rows otherwise get the nameplate. Row 4 is blanked when locked, and OK is drawn off
    /// while select_list is empty, which matches the input code skipping it then. Ends by
    /// refreshing the total.
    /// </summary>
    private void UpdateButton()
    {
        for (int i = 0; i < BUTTON_MAX; i++)
        {
            if (i == Active_Cursor)
            {
                if (i < 7)
                    Update_BroadcasterButton(obj_button[i], true);
                else
                    ngui.changeTexture(obj_button[i], "None_button_on");
            }
            else {
                if (i < 7)
                {
                    Update_BroadcasterButton(obj_button[i], false);
                    // Only row 4 can be locked, so every other item row is finished once its
                    // nameplate is applied.
                    if (i != 4)
                        continue;
                    if (!flg_NotSelect)
                        continue;
                    Update_BroadcasterButton(obj_button[i], false, false);
                }
                else
                {
                    if(select_list.Count == 0 && i == 8){
                        ngui.changeTexture(obj_button[i],"None_button_off");
                        continue;
                    }
                    ngui.changeTexture(obj_button[i], "tournament_Nameplate");
                }
            }
        }
        Total_Manufacturing();
    }

    private void Set_BroadcasterButtonLabel(GameObject obj,string itemName,string installationPoint)
    {
        SetLabel(obj.transform.Find("Goods").gameObject, itemName);
        SetLabel(obj.transform.Find("InstallationPoint").gameObject, installationPoint);
    }

    /// <summary>
    /// Sets the texture of both panels of an item row. flg_view false wins and shows the off
    /// texture; otherwise flg picks the on texture for the cursor or the nameplate.
    /// </summary>
    private void Update_BroadcasterButton(GameObject obj,bool flg,bool flg_view = true)
    {
        string[] filepath = { "Goods", "InstallationPoint" };
        for (int i = 0; i < 2; i++)
        {
            if (!flg_view)
            {
                ngui.changeTexture(obj.transform.Find(filepath[i]).gameObject, "None_button_off");
                continue;
            }
            if (flg)
            {
                ngui.changeTexture(obj.transform.Find(filepath[i]).gameObject, "None_button_on");
                continue;
            }
            ngui.changeTexture(obj.transform.Find(filepath[i]).gameObject, "tournament_Nameplate");
        }
    }

    /// <summary>
    /// Colors the Switch, Goods and InstallationPoint labels of one row alike.
    /// </summary>
    private void UpdateButtonColor(int cursor, LABEL_COLOR color)
    {
        string[] filepath = { "Switch/label", "Goods/label", "InstallationPoint/label" };
        Color[] colorList = {
            Color.white,
            Color.red,
            Color.yellow
        };
        for (int i = 0; i < 3; i++)
        {
            GameObject obj = obj_button[cursor].transform.Find(filepath[i]).gameObject;
            Ngui_Lib.Change_FontColor(obj, colorList[(int)color]);
        }
    }

    /// <summary>
    /// Handles at most one action per frame, checked in the order confirm, cancel, up, down, left,
    /// right. Up and down cycle through 0-7 and skip 4 when it is locked: from 0, up gives -1 and
    /// wraps to 7; from 7, down gives 8 and wraps to 0.
    /// </summary>
    private void Keybord_Input()
    {
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            Input_Confirm();
            return;
        }

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            flg_Active = false;
            return;
        }

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor--;
            if (Active_Cursor == 4 && flg_NotSelect)
                Active_Cursor--;
            if (Active_Cursor < 0)
                Active_Cursor = 7;
            return;
        }

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor++;
            if (Active_Cursor == 4 && flg_NotSelect)
                Active_Cursor++;
            if (Active_Cursor > 7)
                Active_Cursor = 0;
            return;
        }

        // Left and right only move between Cancel and OK, and do nothing while nothing is chosen.
        // From any item row, left lands on 8 and right on 7. From 7, right gives 8; from 8, right
        // gives 9, which wraps to 7.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
        {
            if (select_list.Count == 0)
                return;
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor--;
            if (Active_Cursor < 7)
                Active_Cursor = 8;
            return;
        }

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
        {
            if (select_list.Count == 0)
                return;
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor++;
            if (Active_Cursor < 7)
                Active_Cursor = 7;
            if (Active_Cursor > 8)
                Active_Cursor = 7;
            return;
        }
    }

    /// <summary>
    /// Returns true only on a right click, which closes the dialog and skips keyboard input for
    /// that frame; with no hit object the keyboard keeps control. A left click on a button moves
    /// the cursor there and confirms it. Plain hovering moves the cursor only when the hovered
    /// button changes, so a still mouse does not undo keyboard moves.
    /// </summary>
    private bool Mouse_Input()
    {
        if (Input.GetMouseButtonDown(1))
        {
            flg_Active = false;
            return true;
        }

        if (!Menu_MouseInput.Check_HitObject())
        {
            Mouse_Cursor = -1;
            return false;
        }

        for (int i = 0; i < BUTTON_MAX; i++)
        {
            // Skips the same buttons that keyboard navigation cannot reach.
            if (select_list.Count == 0 && i == 8)
                continue;
            if (i == 4 && flg_NotSelect)
                continue;
            if (obj_button[i] == Menu_MouseInput.GetHiTObject())
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Mouse_Cursor = i;
                    Active_Cursor = Mouse_Cursor;
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                    Input_Confirm();
                    break;
                }
                if (Active_Cursor == i)
                {
                    Mouse_Cursor = Active_Cursor;
                    continue;
                }
                if (Mouse_Cursor == i)
                    continue;
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                Mouse_Cursor = i;
                Active_Cursor = Mouse_Cursor;
            }
        }

        return false;
    }

    /// <summary>
    /// On an item row it toggles the row: yellow rows are ignored, white becomes red with ON and is
    /// added to select_list, and red goes back to white with OFF and is removed. On Cancel it
    /// closes the dialog. Otherwise the cursor is on OK and it commits every chosen good.
    /// </summary>
    private void Input_Confirm()
    {
        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        if (Active_Cursor < 7)
        {
            GameObject obj = obj_button[Active_Cursor].transform.Find("Switch").gameObject;
            if (Get_LabelColor(obj) == Color.yellow)
                return;
            if (Get_LabelColor(obj) == Color.white)
            {
                SetLabel(obj_button[Active_Cursor].transform.Find("Switch").gameObject, "ON");
                UpdateButtonColor(Active_Cursor, LABEL_COLOR.RED);

                select_list.Add((Goods)Active_Cursor);
            }
            else
            {
                SetLabel(obj_button[Active_Cursor].transform.Find("Switch").gameObject, "OFF");
                UpdateButtonColor(Active_Cursor, LABEL_COLOR.WHITE);
                select_list.Remove((Goods)Active_Cursor);
            }
            return;
        }
        if (Active_Cursor == 7)
        {
            flg_Active = false;
            return;
        }

        string[] grammer = { "、", ", " };
        string good_list = string.Empty;
        // Opening the event dialog sets dialog_Event, which makes Update wait for that dialog
        // instead of reading input here.
        Set_Event();
        // Each chosen good is charged to the goods entry of costList and marked owned. Names are
        // joined with the language's separator, and the event is registered once, after the last
        // name: for two English choices A then B, the text receives "A, B".
        for (int i = 0; i < select_list.Count; i++)
        {
            GoodsParam good = GoodsData.GetGoodsParam(select_list[i]);
            good_list += good.label[(int)SaveData.inst.optionSettings.language];
            progress.costList[(int)CostKind.Goods] += good.Installation_Point;
            progress.Get_playerOrganization().goods[(int)select_list[i]] = true;
            if (i == select_list.Count - 1)
            {
                dialog_Event.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.GOODS, good_list)
                    ,Dialog_Event.SE.GOOD, FP_EventBG.GOODS, false);
                break;
            }
            good_list += grammer[(int)SaveData.inst.optionSettings.language];
        }
    }

    /// <summary>
    /// Sums Installation_Point over red rows only, so owned goods are not counted; two red rows
    /// costing 3 and 5 show 8. The result goes to the InstallationPoint label of obj_button[9].
    /// </summary>
    private void Total_Manufacturing()
    {
        int cost = 0;
        for (int i = 0; i < 7; i++)
        {
            GameObject obj = obj_button[i].transform.Find("Switch").gameObject;
            if (Get_LabelColor(obj) != Color.red)
                continue;
            GoodsParam good = GoodsData.GetGoodsParam((Goods)i);
            cost += good.Installation_Point;
        }
        SetLabel(obj_button[9].transform.Find("InstallationPoint").gameObject, cost.ToString());
    }

    /// <summary>
    /// Makes the base plane fully transparent and creates the event dialog from its prefab.
    /// obj_Dialog is kept so Update can destroy it later.
    /// </summary>
    private void Set_Event()
    {
        Ngui_Lib.change_color_alpha(obj_Base, 0.0f);
        obj_Dialog = (GameObject)Instantiate(Resources.Load("Interface/OrganizationManagement/prefab/Dialog_Event", typeof(GameObject)));
        dialog_Event = obj_Dialog.GetComponent<Dialog_Event>();
    }

    /// <summary>
    /// Mouse input runs first, and keyboard input is skipped only when the mouse handler returns
    /// true.
    /// </summary>
    private void User_Input()
    {
        if (Mouse_Input())
            return;
        Keybord_Input();
    }

    /// <summary>
    /// Starts with the cursor on row 0 and an empty selection. UpdateButton runs here once so the
    /// first frame is drawn before any input.
    /// </summary>
    void Start()
    {
        Active_Cursor = 0;
        select_list = new List<Goods>();
        UpdateButton();
    }

    // Update is called once per frame
    void Update()
    {
        // While an event dialog exists, this dialog only waits. Once the event clears its
        // flg_Active, both dialogs are destroyed and the parent menu gets control back.
        if (dialog_Event != null)
        {
            if (dialog_Event.flg_Active == true)
                return;
            dialog_Event = null;
            Destroy(obj_Dialog);

            //親メニューに戻る
            GameObject.Find("UI_Root/UI_Camera/Management_Menu").GetComponent<FP_MainMenu_Manage>().enabled = true;
            Destroy(this.gameObject);

            return;
        }

        // Input runs before the redraw so the buttons and the total reflect this frame's changes.
        User_Input();

        //ボタンアップデート
        UpdateButton();

        // flg_Active is cleared by the cancel button, a right click or confirming Cancel.
        if (flg_Active == true)
            return;

        //親メニューに戻る
        GameObject.Find("UI_Root/UI_Camera/Management_Menu").GetComponent<FP_MainMenu_Manage>().enabled = true;
        Destroy(this.gameObject);
    }
}
