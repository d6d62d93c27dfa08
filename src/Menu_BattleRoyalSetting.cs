/*
 * Runs the battle-royal entry screen. It reads and writes the shared GlobalParam slot table of
 * eight slots, where 0–3 are the blue corner and 4–7 the red corner. For each slot it draws a name
 * plate and a controller icon, and it routes pad and mouse input through a horizontal cursor over
 * five columns. Start loads dialog prefabs and finds scene objects while the component is
 * disabled, then enables Update. Each frame Update runs a fixed chain (fade, slide-in, modal
 * dialogs, the wrestler-select sequence, then input) and returns at the first step that is still
 * busy. Wrestler models load through one coroutine fed by a queue; erase, cancel and register
 * requests are only flags until Update applies them while no asynchronous load is in flight.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Slot indexes 0–3 are the blue (left) corner and 4–7 the red (right) corner everywhere here. The
/// side-local cursors SelectLeftCursor and SelectRightCursor run 0–3, and a red cursor maps to its
/// slot by adding 4, so red cursor 2 is slot 6.
/// </summary>
public class Menu_BattleRoyalSetting : MonoBehaviour
{
    private const int WC_NOENTRY = -1;
    private const int WC_COM = 0;
    private const int WC_PLAYER1 = 1;
    private const int WC_PLAYER2 = 3;
    private const int WC_PLAYER3 = 4;
    private const int WC_PLAYER4 = 5;
    private const int WC_PLAYER5 = 6;
    private const int WC_PLAYER6 = 7;
    private const int WC_PLAYER7 = 8;
    private Ngui_Lib ngui;
    private ScrollText script_ScrollText;
    private GameObject Obj_Title;
    private GameObject Obj_SubTitle;
    /// <summary>
    /// Column cursor across the screen. It starts on MatchSetting, so the match-settings dialog is
    /// the active part when the screen opens.
    /// </summary>
    private Menu_BattleRoyalSetting.CurPos_H curPos_H = Menu_BattleRoyalSetting.CurPos_H.MatchSetting;
    private GameObject prefab_DialogOK;
    private GameObject prefab_Dialog_WrestlerSelect;
    /// <summary>
    /// Holds the column the cursor was on when cancel sent it back to MatchSetting; in this class
    /// it is written only by the cancel branch of ProcessUserInput.
    /// </summary>
    public Menu_BattleRoyalSetting.CurPos_H m_SelectCursor = Menu_BattleRoyalSetting.CurPos_H.MatchSetting;
    /// <summary>
    /// Pad port used for every input query and passed on to the dialogs; Awake sets Any in story
    /// mode and All otherwise.
    /// </summary>
    private PadPort padPort = PadPort.Any;
    /// <summary>
    /// These three hold the page the wrestler-select dialog was showing after the last confirmed
    /// choice, read back through GetCurrentPage in Regist_Wrestler_Model. They stay at -1 / Invalid
    /// until then and are used to reopen the dialog there when the edited slot is empty.
    /// </summary>
    private int lastPage_Org = -1;
    private int lastPage_Group = -1;
    private WrestlerID lastPage_WrestlerID = WrestlerID.Invalid;
    private GameObject Obj_CornerLeft;
    private GameObject Obj_CornerRight;
    private GameObject[] Obj_Wrestler;
    /// <summary>
    /// The "Mark" child of each plate, which shows the controller icon; ChangeCtrl keeps every mark
    /// grey (0.5) except the one under a control-column cursor, which turns white.
    /// </summary>
    private GameObject[] Obj_Mark;
    /// <summary>
    /// Set when a dialog is opened from pad or mouse input. It is cleared when the pad list closes
    /// or when the select sequence reaches its delay step, and while it is true the cancel branch
    /// of ProcessUserInput is skipped.
    /// </summary>
    public bool flg_open_dialog = false;
    private bool flg_Exit;
    private int active_cursor;
    /// <summary>
    /// Slot last targeted on a plate (wrestler) or on a mark (control) by the mouse, or -1 when
    /// none; Mouse_Input compares against these so the cursor sound plays only when the hovered
    /// slot changes.
    /// </summary>
    private int mouse_wrestler_pos;
    private int mouse_control_pos;
    /// <summary>
    /// Object the mouse was last found over, so hover handling in Mouse_Input runs once per new
    /// object rather than every frame.
    /// </summary>
    private GameObject Obj_hit;
    private Dialog_BattleRoyalSettnig script_Dialog_BattleRoyalSettnig;
    private Dialog_List dialog_list;
    private WrestlerDraw script_WrestlerDraw;
    private List<MenuPadKind> selectablePads;
    private Guide GuideScript;
    /// <summary>
    /// Current slot within each corner, 0–3, moved by up/down with wraparound and by mouse hover or
    /// click.
    /// </summary>
    private int SelectLeftCursor;
    private int SelectRightCursor;
    /// <summary>
    /// Per-corner limits from Set_WrestlerSlot: entered wrestlers plus seconds, capped at 3. They
    /// are used only to grey out name labels beyond the limit.
    /// </summary>
    private int SelectLeftCursorMax;
    private int SelectRightCursorMax;
    /// <summary>
    /// Slots whose 3D model must be erased. The Contains checks at every Add keep it free of
    /// duplicates, and Update drains it only while no asynchronous load is running.
    /// </summary>
    private List<int> EraseWrestlerRequest = new List<int>();
    private GameObject Obj_DialogOk;
    private Dialog_OK script_DialogOK;
    private bool flg_Dialog_Ok;
    /// <summary>
    /// Slot 0–7 that the wrestler-select dialog is editing; it is set before Init_WrestlerSelect
    /// and read when the result is stored.
    /// </summary>
    private int Wres_SelectSlot_No;
    /// <summary>
    /// Step of Update_WrestlerSelect: 0 opens the dialog, 1 waits for it to close, 2 waits a short
    /// delay and then Reset_WrestlerSelect puts the step back to 0.
    /// </summary>
    private int Wres_Select_Seq;
    public bool flg_Wres_Select;
    private MenuPadKind Wres_Select_ctrl;
    private WrestlerID Wres_Select_no;
    /// <summary>
    /// Seconds spent in step 2 of the select sequence; once it passes 0.2 the sequence ends.
    /// </summary>
    private float Wres_delay;
    /// <summary>
    /// Request to rebuild the model load queue. Update_WrestlerModel consumes it only when the
    /// loader is idle and the 0.2 s cooldown has run out.
    /// </summary>
    public bool flg_Update_WrestlerModel = false;
    /// <summary>
    /// StopUpdate sets m_update_stop. Update then keeps draining pending model work and sets
    /// Update_Stopped once everything is idle, after which Update returns at once each frame.
    /// </summary>
    private bool m_update_stop;
    public bool Update_Stopped = false;
    /// <summary>
    /// Records which wrestler and costume finished loading in a slot, so later checks can tell
    /// whether the drawn model still matches the selection.
    /// </summary>
    private class WrestlerDrawData
    {
        public int slot_no;
        public WrestlerID wrestlerID;
        public int costumeIdx;

        public WrestlerDrawData(int slot, WrestlerID wid, int cos_no)
        {
            slot_no = slot;
            wrestlerID = wid;
            costumeIdx = cos_no;
        }
    }

    /// <summary>
    /// True only after Update has seen a frame with no load in flight and no cancel, register or
    /// erase pending. Starting a load and honouring a stop request both set it back to false.
    /// Update_WrestlerModel does nothing while it is false.
    /// </summary>
    private bool flg_Stop_Coroutine_Able = false;
    /// <summary>
    /// Asks for coLoadWrestler to be stopped. CoLoadWrestler waits before each load while this is
    /// set, and Update stops the coroutine at the next idle point, then clears the flag.
    /// </summary>
    private bool flg_Stop_Coroutine_Request = false;
    /// <summary>
    /// One record per slot whose model load completed; entries are removed when the slot is erased
    /// or its load is cancelled, and a slot without a record is queued again on the next rebuild.
    /// </summary>
    private List<Menu_BattleRoyalSetting.WrestlerDrawData> LoadedWrestlerData = new List<Menu_BattleRoyalSetting.WrestlerDrawData>();
    /// <summary>
    /// Pending loads as int[4] arrays {slot, wrestler id, position type, costume};
    /// Update_WrestlerModel keeps at most one entry per slot by replacing any earlier one.
    /// </summary>
    private List<int[]> queue_wrestlerDrawSet = new List<int[]>();
    /// <summary>
    /// True from a Set_Async call until its completion callback runs; Update's request handling and
    /// the idle checks wait on it.
    /// </summary>
    private bool flg_Coroutine_Loading = false;
    /// <summary>
    /// Deferred requests that Update carries out only while no load is in flight: cancel the
    /// running load queue, and store the wrestler-select result.
    /// </summary>
    private bool flg_CancelLoadWrestler_Request = false;
    private bool flg_RegistWrestler_Request = false;
    private GameObject Obj_BasePartsPos_Left;
    private GameObject Obj_BasePartsPos_Right;
    /// <summary>
    /// Resting local positions of the two corner panels, recorded before the slide-in moves them.
    /// </summary>
    private Vector3 BasePartsPos_Left;
    private Vector3 BasePartsPos_Right;
    /// <summary>
    /// Horizontal offset for the slide-in, starting at 1024 and halved each frame by
    /// Update_ScrollAnim; ScrollAlpha is the panels' fade-in alpha from 0 to 1.
    /// </summary>
    private float ScrollLength;
    private float ScrollAlpha;
    /// <summary>
    /// Step of Check_Fade: 0 starts the fade, 1 waits for it, 2 means done.
    /// </summary>
    private int fade_seq = 0;
    /// <summary>
    /// Cooldown in seconds between two model-queue rebuilds; a rebuild sets it to 0.2 and the next
    /// request counts it down first.
    /// </summary>
    private float Delay_Update_WrestlerModel = 0;
    private Coroutine coLoadWrestler;

    /// <summary>
    /// Columns from left to right. Left and right move through the values 0–4 with wraparound, Num
    /// is not a position, and several checks compare (int)curPos_H with 0 to mean Control_Blue.
    /// </summary>
    public enum CurPos_H
    {
        Control_Blue,
        Wrestler_Blue,
        MatchSetting,
        Wrestler_Red,
        Control_Red,
        Num
    }

    /// <summary>
    /// Runs before Start. It sets the global battle mode to BattleRoyal, which Update_Button reads
    /// in Start to choose the title texture, and it switches the menu music.
    /// </summary>
    private void Awake()
    {
        if ( GlobalParam.IsStoryMode() )
        {
            padPort = PadPort.Any ;
        }
        else {
            padPort = PadPort.All ;
        }

        UnityEngine.Application.targetFrameRate = 60;
        Cursor.visible = true;
        Menu_SoundManager.StopBGM();
        Menu_SoundManager.Change_BGM_Progress(MenuBGM.MAIN_MENU2, true, true);
        // Scene objects are found by hierarchy path, so renaming them in the scene breaks these
        // lookups.
        GameObject ngui_ui_root = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label");
        script_ScrollText = ngui_ui_root.GetComponent<ScrollText>();
        GameObject scene_manager = GameObject.Find("Scene_Manager");
        script_WrestlerDraw = scene_manager.GetComponent<WrestlerDraw>();
        GlobalParam.m_BattleMode = GlobalParam.BattleMode.BattleRoyal;
        this.flg_Exit = false;
        // Hides both corner panels (alpha 0) and records their positions before the first frame,
        // so the slide-in starts from an invisible state.
        this.Init_ScrollAnim();
        GameObject game_object = GameObject.Find("Guide");
        GuideScript = game_object.GetComponent<Guide>();
    }

    /// <summary>
    /// Coroutine start: the component is disabled first so Update cannot run before the prefabs and
    /// plates exist, and it is enabled again as the last step.
    /// </summary>
    private IEnumerator Start()
    {
        this.enabled = false;
        this.Obj_SubTitle = GameObject.Find("Label_SubTitle");
        this.Obj_SubTitle.SetActive( false );
        this.ngui = Menu_ResourceManager.Get_Ngui();
        Vector3 pos = Vector3.zero;
        Ngui_Lib.POS ParentPos = Ngui_Lib.POS.CC;
        // Both prefabs are loaded one after another before any UI is built; prefab_DialogOK feeds
        // Wakeup_DialogOk and prefab_Dialog_WrestlerSelect feeds Wakeup_WrestlerSelect_Dialog.
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_Ok", delegate (object asset)
        {
            this.prefab_DialogOK = (asset as GameObject);
        }));
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_WrestlerSelect", delegate (object asset)
        {
            this.prefab_Dialog_WrestlerSelect = (asset as GameObject);
        }));
        pos.x = -230f;
        pos.y = 310f;
        this.Obj_Title = new GameObject();
        ngui.create_sprite( this.Obj_Title, "Obj_Title", "title_14", pos, 1, ParentPos);
        pos.x =  14f;
        pos.y = 298f;
        this.Obj_CornerLeft = GameObject.Find("Corner_Left_Base");
        this.Obj_CornerRight = GameObject.Find("Corner_Right_Base");
        // Plate order fixes the slot numbering: left Plate1–4 become slots 0–3 and right Plate1–4
        // become slots 4–7.
        this.Obj_Wrestler = new GameObject[8];
        this.Obj_Wrestler[0] = GameObject.Find("Corner_Left_Base/Plate1");
        this.Obj_Wrestler[1] = GameObject.Find("Corner_Left_Base/Plate2");
        this.Obj_Wrestler[2] = GameObject.Find("Corner_Left_Base/Plate3");
        this.Obj_Wrestler[3] = GameObject.Find("Corner_Left_Base/Plate4");
        this.Obj_Wrestler[4] = GameObject.Find("Corner_Right_Base/Plate1");
        this.Obj_Wrestler[5] = GameObject.Find("Corner_Right_Base/Plate2");
        this.Obj_Wrestler[6] = GameObject.Find("Corner_Right_Base/Plate3");
        this.Obj_Wrestler[7] = GameObject.Find("Corner_Right_Base/Plate4");

        // Colliders let Menu_MouseInput report a plate as the hit object.
        foreach (GameObject obj in this.Obj_Wrestler)
        {
            Ngui_Lib.AddBoxCollider( obj, 0f);
        }

        // Each mark gets its own collider so that clicking the controller icon can be told apart
        // from clicking the plate; all marks start grey.
        this.Obj_Mark = new GameObject[8];
        Color col = new Color(0.5f, 0.5f, 0.5f, 1f);
        for (int i = 0; i < this.Obj_Mark.Length; i++)
        {
            this.Obj_Mark[i] = this.Obj_Wrestler[i].transform.Find("Mark").gameObject;
            Ngui_Lib.change_color( this.Obj_Mark[i], col);
            Ngui_Lib.AddBoxCollider( this.Obj_Mark[i], 0f);
        }

        // Update_Button needs Obj_Title and Obj_SubTitle, which were created and found above.
        Update_Button();

        GameObject dialog_return = GameObject.Find("Dialog_BattleRoyal");
        this.script_Dialog_BattleRoyalSettnig = dialog_return.GetComponent<Dialog_BattleRoyalSettnig>();
        this.script_Dialog_BattleRoyalSettnig.SetPadPort(this.padPort);
        // Update_Contents calls into script_Dialog_BattleRoyalSettnig, so it must come after that
        // reference is assigned.
        this.Update_Contents();
        GlobalParam.TitleMatch_BeltData = null;

        // When a previous selection is restored, a model rebuild is requested; otherwise the entry
        // order is cleared to -1.
        if (GlobalParam.Resume_WrestlerData())
        {
            this.Update_WrestlerModel_Flg();

            // For SWA the loop walks slots in order and writes each occupied slot into the next
            // entry-order position, but only while that position is still -1. Example: slots 0 and
            // 5 occupied with an all -1 list gives list[0]=0, list[1]=5.
            if (GlobalParam.m_BattleRule == MatchType.SWA)
            {
                int index = 0;
                for (int entry_idx = 0; entry_idx < GlobalParam.BattleRoyal_EntryList.Length; entry_idx++)
                {
                    if (GlobalParam.Select_WrestlerData[entry_idx].wrestlerID != WrestlerID.Invalid 
                        && GlobalParam.BattleRoyal_EntryList[index] == -1)
                    {
                        GlobalParam.BattleRoyal_EntryList[index] = entry_idx;
                        index += 1;
                    }
                }
            }
        }
        else
        {
            for (int entry_idx = 0; entry_idx < GlobalParam.BattleRoyal_EntryList.Length; entry_idx++)
            {
                GlobalParam.BattleRoyal_EntryList[entry_idx] = -1;
            }
        }
        // Update_WrestlerModel returns at once here because flg_Stop_Coroutine_Able starts false;
        // the request set above stays pending until Update first finds the loader idle.
        UpdateWrestlerInfo();
        Update_WrestlerModel();
        this.enabled = true;
        this.Obj_SubTitle.SetActive( true );
    }

    /// <summary>
    /// Polls an asynchronous Resources load once per frame and passes the loaded object to the
    /// callback; the callers' "as GameObject" yields null if the asset is of another type.
    /// </summary>
    private IEnumerator LoadAsyncAsset(string path, Action<object> callback)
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

    public void Set_ScrollText(string str)
    {
        this.script_ScrollText.SetText( str );
    }

    /// <summary>
    /// Only moves the column cursor; the caller has to call Update_Contents to redraw the
    /// highlights.
    /// </summary>
    public void Set_SelectCurosr(Menu_BattleRoyalSetting.CurPos_H select_num)
    {
        this.curPos_H = select_num;
    }

    /// <summary>
    /// Recomputes the per-corner entry limits, queues erasure for every empty slot, and repaints
    /// all plates through Set_WrestlerObject.
    /// </summary>
    public void Set_WrestlerSlot()
    {
        // Rules without seconds allow one entry per corner, so both limits become 0 and only the
        // first slot of each side stays white.
        if ( this.Check_EntrySecond() == false )
        {
            SelectLeftCursorMax = 0;
            SelectRightCursorMax = 0;
        }
        else
        {
            // Example: 2 wrestlers plus 2 seconds on blue gives 4, capped to 3, so all four blue
            // labels stay white.
            SelectLeftCursorMax = GlobalParam.GetEntriedWrestlerNum( CornerSide.Blue ) + GlobalParam.GetEntriedSecondNum( CornerSide.Blue );
            if ( SelectLeftCursorMax >= 3 ) SelectLeftCursorMax = 3;
            SelectRightCursorMax = GlobalParam.GetEntriedWrestlerNum( CornerSide.Red ) + GlobalParam.GetEntriedSecondNum( CornerSide.Red );
            if ( SelectRightCursorMax >= 3 ) SelectRightCursorMax = 3;

            for (int slot_no = 0; slot_no < 8; slot_no++)
            {
                if ( GlobalParam.Select_WrestlerData[slot_no].wrestlerID == WrestlerID.Invalid )
                {
                    // The load icon and drawing are hidden at once; the model itself is erased
                    // later by Update.
                    this.script_WrestlerDraw.WrestlerLoadIcon[ slot_no ].SetActive(false);
                    this.script_WrestlerDraw.Draw_Wrestler( slot_no , false );
                    if ( EraseWrestlerRequest.Contains( slot_no ) == false )
                    {
                        EraseWrestlerRequest.Add( slot_no );
                    }
                }
            }
            // In a title match both cursors return to the first slot; when the match is ready, the
            // red limit becomes the number of occupied slots among 5–7 and the empty ones are
            // erased.
            if ( GlobalParam.TitleMatch_BeltData != null )
            {
                SelectLeftCursor = 0;
                SelectRightCursor = 0;

                if ( GlobalParam.flg_TitleMatch_Ready )
                {
                    SelectRightCursorMax = 0;
                    for (int slot_no = 5; slot_no < 8; slot_no++)
                    {
                        if ( GlobalParam.Select_WrestlerData[slot_no].wrestlerID != WrestlerID.Invalid )
                        {
                            SelectRightCursorMax++;
                        }
                        else
                        {
                            this.script_WrestlerDraw.Draw_Wrestler( slot_no , false );
                            if ( EraseWrestlerRequest.Contains( slot_no ) == false )
                            {
                                EraseWrestlerRequest.Add( slot_no );
                            }
                        }
                    }
                }
            }
        }
        Set_WrestlerObject();
    }

    /// <summary>
    /// Repaints name, controller icon and second mark of all eight plates from GlobalParam, then
    /// draws both corners in their inactive textures.
    /// </summary>
    private void Set_WrestlerObject()
    {
        Color white = Color.white;
        Color col = new Color(0.3f, 0.3f, 0.3f, 1f);
        for (int slot_no = 0; slot_no < 8; slot_no++)
        {
            GlobalParam.WRESTLER_DATA data = GlobalParam.GetSelectedWrestlerData( slot_no );
            MenuPadKind ctrl = data.ctrl_no;
            WrestlerID wrestlerId = data.wrestlerID ;
            bool isSecond = data.isSecond;
            GameObject Obj_Mark = this.Obj_Wrestler[slot_no].transform.Find("Mark").gameObject ;
            GameObject Obj_Name = this.Obj_Wrestler[slot_no].transform.Find("Name").gameObject ;
            GameObject Obj_MarkSecond = this.Obj_Wrestler[slot_no].transform.Find("Mark_Second").gameObject;
            UILabel Label_Name = Obj_Name.GetComponent<UILabel>();
            Label_Name.text = "No Entry";
            // A label is white when its side index is at most that side's limit: with a limit of
            // 1, slots 0 and 1 are white and 2 and 3 grey.
            if ( slot_no < 4 )
            {
                if ( slot_no <= this.SelectLeftCursorMax ) Label_Name.color = white;
                else Label_Name.color = col;
            }
            else
            {
                if ( slot_no - 4 <= this.SelectRightCursorMax ) Label_Name.color = white;
                else Label_Name.color = col;
            }

            // Controller 0 or Invalid shows the computer icon; otherwise the texture name ends in
            // the pad number, so pad 2 on the left gives "L2_02".
            if ((int) ctrl == 0 || ctrl == MenuPadKind.Invalid)
            {
                if ( slot_no <= 3 ) ngui.changeTexture( Obj_Mark, "L2_cp");
                else ngui.changeTexture( Obj_Mark, "R2_cp");
            }
            else
            {
                if ( slot_no <= 3 ) ngui.changeTexture( Obj_Mark, "L2_0" + (int) ctrl);
                else ngui.changeTexture( Obj_Mark, "R2_0" + (int) ctrl);
            }

            // Under rules without seconds only slots 0 and 4 are used; the others show a dash in
            // grey and skip the name and second-mark logic.
            if ( this.Check_EntrySecond() == false )
            {
                if ( slot_no != 0 && slot_no != 4 )
                {
                    Obj_MarkSecond.SetActive( false );
                    Label_Name.text = "―";
                    Label_Name.color = col;
                    continue;
                }
            }

            if ( wrestlerId == WrestlerID.Invalid  )
            {
                Obj_MarkSecond.SetActive( false );
                Label_Name.text = "No Entry";
            }
            else
            {
                Label_Name.text = GlobalParam.CheckFullName_Newline( data.wrestlerID );
                Obj_MarkSecond.SetActive( isSecond );
            }
        }
        this.Active_WrestlerSlot( 1, false);
        this.Active_WrestlerSlot( 3, false);
    }

    /// <summary>
    /// Rebuilds every plate from GlobalParam. The second mark is hidden, empty slots are greyed,
    /// hidden and queued for erasure, and occupied slots get their full name in white.
    /// </summary>
    public void UpdateWrestlerInfo()
    {
        Color col = new Color(0.3f, 0.3f, 0.3f, 1f);
        for (int slot_no = 0; slot_no < 8; slot_no++)
        {
            GlobalParam.WRESTLER_DATA info = GlobalParam.GetSelectedWrestlerData( slot_no );
            Transform trs = this.Obj_Wrestler[slot_no].transform;
            GameObject Obj_Mark = trs.Find("Mark").gameObject;
            GameObject Obj_Name = trs.Find("Name").gameObject;
            GameObject Obj_MarkSecond = trs.Find("Mark_Second").gameObject;
            Obj_MarkSecond.SetActive( false );
            UILabel Label_Name = Obj_Name.GetComponent<UILabel>();
            Label_Name.text = "No Entry";
            Obj_Mark.SetActive( true );
            // Same icon rule as Set_WrestlerObject: controller 0 or Invalid shows the computer
            // icon, any other pad its numbered texture.
            if ( (int) info.ctrl_no == 0 || info.ctrl_no == MenuPadKind.Invalid )
            {
                if ( slot_no <= 3 ) ngui.changeTexture( Obj_Mark, "L2_cp");
                else ngui.changeTexture( Obj_Mark, "R2_cp");
            }
            else
            {
                if ( slot_no <= 3 ) ngui.changeTexture( Obj_Mark, "L2_0" + (int) info.ctrl_no);
                else ngui.changeTexture( Obj_Mark, "R2_0" + (int) info.ctrl_no);
            }

            // Any negative wrestler id counts as an empty slot here.
            if ( (int) info.wrestlerID <= -1 )
            {
                Obj_MarkSecond.SetActive( false );
                Label_Name.text = "No Entry";
                Label_Name.color = col;
                this.script_WrestlerDraw.Draw_Wrestler( slot_no , false);
                if ( EraseWrestlerRequest.Contains( slot_no ) == false )
                {
                    EraseWrestlerRequest.Add( slot_no );
                }
            }
            else
            {
                Label_Name.text = GlobalParam.CheckFullName_Newline( info.wrestlerID );
                Label_Name.color = Color.white;
            }
        }
        Active_WrestlerSlot( 0 , false );
        Active_WrestlerSlot( 2 , false );
    }

    /// <summary>
    /// Draws one corner's four plates as active or inactive. Index 1 selects the blue plates 0–3,
    /// and any other value selects the red plates 4–7.
    /// </summary>
    private void Active_WrestlerSlot(int index , bool flg)
    {
        string str = string.Empty;
        GameObject Obj_Name ;
        UILabel Label_Name;
        Color white = Color.white ;
        Color col = new Color( 0.3f , 0.3f , 0.3f , 1f );
        // The texture name is built from parts: active blue with cursor 2 gives
        // "blue_corner_on_active" for slot 2 and "blue_corner_on" for the rest, and inactive gives
        // "blue_corner_off".
        if ( index == 1 )
        {
            for (int i = 0; i < 4; i++)
            {
                str = "blue_corner";
                Obj_Name = this.Obj_Wrestler[i].transform.Find("Name").gameObject ;
                Label_Name = Obj_Name.GetComponent<UILabel>();
                // When a corner turns inactive only empty slots are greyed; occupied names keep
                // their current colour.
                if ( flg == false )
                {
                    str += "_off";
                    if ((int)GlobalParam.Select_WrestlerData[i].wrestlerID <= -1) Label_Name.color = col;
                }
                else
                {
                    Label_Name.color = white;
                    str += "_on";
                    if ( i == this.SelectLeftCursor ) str += "_active";
                }
                ngui.changeTexture( this.Obj_Wrestler[i], str);
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                str = "red_corner";
                Obj_Name = this.Obj_Wrestler[i + 4].transform.Find("Name").gameObject ;
                Label_Name = Obj_Name.GetComponent<UILabel>();
                if ( flg == false )
                {
                    str += "_off";
                    if ((int)GlobalParam.Select_WrestlerData[i + 4].wrestlerID <= -1) Label_Name.color = col;
                }
                else
                {
                    Label_Name.color = white;
                    str += "_on";
                    if ( i == this.SelectRightCursor ) str += "_active";
                }
                ngui.changeTexture( this.Obj_Wrestler[i + 4], str);
            }
        }
    }

    /// <summary>
    /// Chooses the title texture by battle mode, and the subtitle text from a table indexed by the
    /// battle-royal rule and the language setting.
    /// </summary>
    private void Update_Button()
    {
        string name = string.Empty;
        switch (GlobalParam.m_BattleMode)
        {
            case GlobalParam.BattleMode.OneNightMatch:
                name = "title_11";
                break;
            case GlobalParam.BattleMode.Tournament:
                name = "title_12";
                break;
            case GlobalParam.BattleMode.OpenLeague:
                name = "title_13";
                break;
            case GlobalParam.BattleMode.BattleRoyal:
                name = "title_14";
                break;
        }
        ngui.changeTexture_SizeAdjust(this.Obj_Title, name);

        // Rows follow the BattleRule_BR order and columns the language index (Japanese, English),
        // so the rule must map to 0–4 and the language to 0 or 1.
        string[,] Btn_subTitle = new string[,] { { "ノーマル", "Normal" }, { "先勝式", "First Win" }, { "エンドレス", "Endless" }, { "オーバー・ザ・ロープ", "Over-Rope" }, { "時間差式", "Time" } };
        GlobalParam.BattleRule_BR MODE = (GlobalParam.BattleRule_BR)GlobalParam.m_BattleRule;
        int index = (int)MODE;
        name = Btn_subTitle[index, (int)SaveData.inst.optionSettings.language];
        Ngui_Lib.setText( this.Obj_SubTitle , name );
    }
    /// <summary>
    /// Applies curPos_H to the screen. Only the corner under a wrestler column is drawn active, and
    /// the settings dialog is active only on MatchSetting. Control columns fall into the default
    /// case with both corners inactive, and ChangeCtrl highlights their mark.
    /// </summary>
    public void Update_Contents()
    {
        switch (this.curPos_H)
        {
            case CurPos_H.Wrestler_Blue:
                this.Active_WrestlerSlot(1, true);
                this.Active_WrestlerSlot(3, false);
                this.script_Dialog_BattleRoyalSettnig.Set_Active(false);
                this.ChangeCtrl();
                break;
            case CurPos_H.MatchSetting:
                this.Active_WrestlerSlot(1, false);
                this.Active_WrestlerSlot(3, false);
                this.script_Dialog_BattleRoyalSettnig.Set_Active(true);
                this.ChangeCtrl();
                break;
            case CurPos_H.Wrestler_Red:
                this.Active_WrestlerSlot(1, false);
                this.Active_WrestlerSlot(3, true);
                this.script_Dialog_BattleRoyalSettnig.Set_Active(false);
                this.ChangeCtrl();
                break;
            default:
                this.Active_WrestlerSlot(1, false);
                this.Active_WrestlerSlot(3, false);
                this.script_Dialog_BattleRoyalSettnig.Set_Active(false);
                this.ChangeCtrl();
                break;
        }
        // The guide text is chosen by column type: control columns add 0 to infoh_059_00, wrestler
        // columns add 1, and MatchSetting leaves the guide unchanged.
        this.script_Dialog_BattleRoyalSettnig.ChangeState();
        if(GuideScript != null)
        {
            int ID = -1;
            switch (curPos_H)
            {
                case CurPos_H.Control_Blue:
                case CurPos_H.Control_Red:
                    ID = 0;
                    break;
                case CurPos_H.Wrestler_Blue:
                case CurPos_H.Wrestler_Red:
                    ID = 1;
                    break;
            }
            if ( ID >= 0 ) GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_059_00 + ID);
        }
    }

    /// <summary>
    /// Clears all entries and the rumble order, then repaints. When a title-match belt holder is
    /// set, slot 4 is kept and put back as entry order 0, while the other seven slots are cleared
    /// to Invalid with stats at 65535.
    /// </summary>
    public void All_Entry_Reset()
    {
        for (int i = 0; i < this.queue_wrestlerDrawSet.Count; i++)
        {
            this.script_WrestlerDraw.WrestlerLoadIcon[i].SetActive(false);
        }
        Menu_SoundManager.Play_SE(
            snd_no: Menu_SoundManager.SYSTEM_SOUND.SELECT,
            type: Menu_SoundManager.PLAY_TYPE.ONCE,
            volume: 1f);
        if ( GlobalParam.TitleMatch_BeltData != null
            && GlobalParam.TitleMatch_BeltData.wrestlerID[0] != WrestlerID.Invalid )
        {
            for (int entry_idx = 0; entry_idx < 8; entry_idx++)
            {
                if ( entry_idx != 4 /* 0番目のスロット(挑戦者)を除外 */ )
                {
                    GlobalParam.Select_WrestlerData[entry_idx].ctrl_no = MenuPadKind.Invalid;
                    GlobalParam.Select_WrestlerData[entry_idx].wrestlerID = WrestlerID.Invalid;
                    GlobalParam.Select_WrestlerData[entry_idx].costume_no = 0;
                    GlobalParam.Select_WrestlerData[entry_idx].isSecond = false;

                    GlobalParam.Select_WrestlerData[entry_idx].life = 65535f;
                    GlobalParam.Select_WrestlerData[entry_idx].hp_neck = 65535f;
                    GlobalParam.Select_WrestlerData[entry_idx].hp_arm = 65535f;
                    GlobalParam.Select_WrestlerData[entry_idx].hp_waist = 65535f;
                    GlobalParam.Select_WrestlerData[entry_idx].hp_leg = 65535f;
                }
            }
            GlobalParam.DeleteAllRoyalRambleOrder();
            GlobalParam.BattleRoyal_EntryList[0] = 4; // 【重要】 0番目のスロット(挑戦者)をエントリーオーダー0番目として登録する
        }
        else
        {
            // Without a belt holder the whole slot table is reset through Init_WrestlerData.
            GlobalParam.Init_WrestlerData();
            GlobalParam.DeleteAllRoyalRambleOrder();
        }
        this.UpdateWrestlerInfo();
        this.Update_Contents();
        // Empty slots were queued for erasure by UpdateWrestlerInfo; stopping the loader keeps it
        // from drawing models for slots that were just cleared.
        this.flg_Stop_Coroutine_Request = true;
    }

    /// <summary>
    /// Handles at most one pad action per frame, in a fixed priority: Start, X, Y, left/right,
    /// up/down, Confirm, Cancel. Mouse handling runs at the end only when no branch returned, which
    /// includes the plain cancel path.
    /// </summary>
    private void ProcessUserInput()
    {
        // Start jumps straight to the settings column and tells the dialog to begin the match.
        if (GamePadMan.GetButtonDown(padPort, ButtonAct.Start))
        {
            Menu_SoundManager.Play_SE( snd_no: Menu_SoundManager.SYSTEM_SOUND.SELECT,
                type: Menu_SoundManager.PLAY_TYPE.ONCE,
                volume: 1f);
            this.curPos_H = Menu_BattleRoyalSetting.CurPos_H.MatchSetting;
            this.Update_Contents();
            this.script_Dialog_BattleRoyalSettnig.SelectMatch();
            return;
        }
        else if (GamePadMan.GetButtonDown(padPort, ButtonAct.XButton))
        {
            // X removes an entry, and only from a wrestler column.
            if (this.curPos_H != Menu_BattleRoyalSetting.CurPos_H.Wrestler_Blue && this.curPos_H != Menu_BattleRoyalSetting.CurPos_H.Wrestler_Red)
            {
                return;
            }
            Wrestler_Deregistration();
            return;
        }
        else if (GamePadMan.GetButtonDown(padPort, ButtonAct.YButton))
        {
            this.All_Entry_Reset();
            return;
        }
        else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft))
        {
            Menu_SoundManager.Play_SE( snd_no: Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                type: Menu_SoundManager.PLAY_TYPE.ONCE,
                volume: 1f);
            // Left wraps from Control_Blue (0) to Control_Red (4); right wraps from 4 back to 0.
            this.curPos_H = (Menu_BattleRoyalSetting.CurPos_H)((int)this.curPos_H - 1);
            if ((int)this.curPos_H < 0)
            {
                this.curPos_H = Menu_BattleRoyalSetting.CurPos_H.Control_Red;
            }
            this.script_Dialog_BattleRoyalSettnig.ChangeState();
            this.Update_Contents();
            return;
        }
        else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight))
        {
            Menu_SoundManager.Play_SE( snd_no: Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                type: Menu_SoundManager.PLAY_TYPE.ONCE,
                volume: 1f);
            this.curPos_H = (Menu_BattleRoyalSetting.CurPos_H)((int)this.curPos_H + 1);
            if ((int)this.curPos_H >= 5)
            {
                this.curPos_H = Menu_BattleRoyalSetting.CurPos_H.Control_Blue;
            }
            this.script_Dialog_BattleRoyalSettnig.ChangeState();
            this.Update_Contents();
            return;
        }
        else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE( snd_no: Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                type: Menu_SoundManager.PLAY_TYPE.ONCE,
                volume: 1f);
            // Up and down move the side cursor within 0–3 with wraparound: up from 0 goes to 3,
            // down from 3 goes to 0. Wrestler columns redraw their plates, and ChangeCtrl moves
            // the white mark for control columns.
            if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Control_Blue)
            {
                this.SelectLeftCursor--;
                if ( this.SelectLeftCursor < 0 ) this.SelectLeftCursor = 3;
            }
            if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Wrestler_Blue)
            {
                this.SelectLeftCursor--;
                if ( this.SelectLeftCursor < 0 ) this.SelectLeftCursor = 3;
                this.Active_WrestlerSlot( 1 , true );
            }
            if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Wrestler_Red)
            {
                this.SelectRightCursor--;
                if ( this.SelectRightCursor < 0 ) this.SelectRightCursor = 3;
                this.Active_WrestlerSlot( 3 , true );
            }
            if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Control_Red)
            {
                this.SelectRightCursor--;
                if ( this.SelectRightCursor < 0 ) this.SelectRightCursor = 3;
            }
            ChangeCtrl();
            return;
        }
        else if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE( snd_no: Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                type: Menu_SoundManager.PLAY_TYPE.ONCE,
                volume: 1f);
            if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Control_Blue)
            {
                this.SelectLeftCursor++;
                if ( this.SelectLeftCursor > 3 ) this.SelectLeftCursor = 0;
            }
            if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Wrestler_Blue)
            {
                this.SelectLeftCursor++;
                if ( this.SelectLeftCursor > 3 ) this.SelectLeftCursor = 0;
                this.Active_WrestlerSlot( 1 , true );
            }
            if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Wrestler_Red)
            {
                this.SelectRightCursor++;
                if ( this.SelectRightCursor > 3 ) this.SelectRightCursor = 0;
                this.Active_WrestlerSlot( 3 , true );
            }
            if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Control_Red)
            {
                this.SelectRightCursor++;
                if ( this.SelectRightCursor > 3 ) this.SelectRightCursor = 0;
            }
            ChangeCtrl();
            return;
        }
        else if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
        {
            // Confirm on MatchSetting does nothing here. On a control column it opens the pad
            // list. On a wrestler column it records the target slot and starts the select
            // sequence, which Update runs from the next frame.
            if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.MatchSetting)
            {
                return;
            }
            else
            {
                Menu_SoundManager.Play_SE( snd_no: Menu_SoundManager.SYSTEM_SOUND.SELECT,
                    type: Menu_SoundManager.PLAY_TYPE.ONCE,
                    volume: 1f);
                this.flg_open_dialog = true;
                if ((int)this.curPos_H == 0 || this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Control_Red)
                {
                    Wakeup_WrestlerSelect_Control();
                }
                else
                {
                    if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Wrestler_Blue)
                    {
                        Wres_SelectSlot_No = SelectLeftCursor;
                    }
                    else
                    {
                        Wres_SelectSlot_No = SelectRightCursor + 4;
                    }
                    Init_WrestlerSelect();
                }
                return;
            }
        }
        else if (GamePadMan.IsCancelButtonPushed(padPort) && this.flg_open_dialog == false && this.curPos_H != Menu_BattleRoyalSetting.CurPos_H.MatchSetting)
        {
            // Cancel first checks for a right-click on the currently selected, occupied plate;
            // that case goes to Mouse_Input to remove the entry instead of leaving the column.
            int cursor = this.SelectLeftCursor;
            int add = 0;
            if(curPos_H == CurPos_H.Wrestler_Red)
            {
                cursor = SelectRightCursor;
                add = 4;
            }
            if(UnityEngine.Input.GetMouseButtonDown(1) == true
                && Obj_Wrestler[(int)(cursor + add)] == Menu_MouseInput.GetHiTObject()
                && GlobalParam.Select_WrestlerData[cursor + add].wrestlerID != WrestlerID.Invalid)
            {
                Mouse_Input();
                return;
            }

            // A plain cancel remembers the column, returns to MatchSetting, and sets skipInput so
            // the dialog does not also act on the same press.
            Menu_SoundManager.Play_SE( snd_no: Menu_SoundManager.SYSTEM_SOUND.CANCEL,
                type: Menu_SoundManager.PLAY_TYPE.ONCE,
                volume: 1f);
            this.m_SelectCursor = this.curPos_H;
            this.curPos_H = Menu_BattleRoyalSetting.CurPos_H.MatchSetting;
            this.script_Dialog_BattleRoyalSettnig.SelectReturn();
            this.Update_Contents();
            this.script_Dialog_BattleRoyalSettnig.skipInput = true;
        }
        Mouse_Input();
    }

    /// <summary>
    /// Maps mouse hover and clicks to the same actions as the pad. Plates select, open or remove a
    /// wrestler; marks open the pad list; hovering moves the cursor. When something is hit, the
    /// method always ends with Update_Contents.
    /// </summary>
    private void Mouse_Input()
    {
        // Nothing under the pointer clears all hover state, so the next hover is treated as new
        // and plays the cursor sound.
        if ( Menu_MouseInput.Check_HitObject() == false )
        {
            mouse_wrestler_pos = -1;
            mouse_control_pos = -1;
            Obj_hit = null;
            return;
        }

        // While the settings dialog reports itself active, the remembered hover slots are cleared
        // so that the next plate or mark hover counts as a change.
        if ( this.script_Dialog_BattleRoyalSettnig.flg_ThisActive == true )
        {
            this.mouse_wrestler_pos = -1;
            this.mouse_control_pos = -1;
        }

        for (int i = 0; i < 8; i++)
        {
            if ( this.Obj_Wrestler[i] == Menu_MouseInput.GetHiTObject() )
            {
                this.mouse_control_pos = -1;
                // Left-click on a plate: Check_MouseButton moves the cursor to slot i and sets
                // mouse_wrestler_pos to i, which then becomes the slot the select dialog edits.
                if ( UnityEngine.Input.GetMouseButtonDown(0) )
                {
                    Menu_SoundManager.Play_SE( snd_no: Menu_SoundManager.SYSTEM_SOUND.SELECT,
                        type: Menu_SoundManager.PLAY_TYPE.ONCE,
                        volume: 1f);
                    this.Check_MouseButton( i , false );
                    this.flg_open_dialog = true;
                    this.Wres_SelectSlot_No = this.mouse_wrestler_pos;
                    this.Init_WrestlerSelect();
                    break;
                }
                else if ( UnityEngine.Input.GetMouseButtonDown(1) )
                {
                    if ( ( this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Wrestler_Blue
                        && GlobalParam.Select_WrestlerData[SelectLeftCursor].wrestlerID != WrestlerID.Invalid )
                        ||
                        ( this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Wrestler_Red
                        && GlobalParam.Select_WrestlerData[SelectRightCursor + 4].wrestlerID != WrestlerID.Invalid ) )
                    {
                        this.Check_MouseButton( i , false );
                        this.Wrestler_Deregistration();
                    }
                    break;
                }
                else if ( this.Obj_hit != Menu_MouseInput.GetHiTObject() )
                {
                    this.script_Dialog_BattleRoyalSettnig.flg_ThisActive = false;
                    if ( this.mouse_wrestler_pos != i )
                    {
                        this.Obj_hit = Menu_MouseInput.GetHiTObject();
                        if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Wrestler_Blue
                            && this.SelectLeftCursor == i ) {}
                        else if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Wrestler_Red
                            && this.SelectRightCursor == i - 4 ) {}
                        else
                        {
                            Menu_SoundManager.Play_SE( snd_no: Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                                type: Menu_SoundManager.PLAY_TYPE.ONCE,
                                volume: 1f);
                            this.Check_MouseButton( i , false );
                        }
                    }
                }
            }
        }

        // Marks are handled like plates but with control columns: a left-click opens the pad list
        // and hovering moves the control cursor.
        for (int i = 0; i < 8; i++)
        {
            if ( this.Obj_Mark[i] == Menu_MouseInput.GetHiTObject() )
            {
                this.mouse_wrestler_pos = -1;
                if ( UnityEngine.Input.GetMouseButtonDown(0) )
                {
                    Menu_SoundManager.Play_SE( snd_no: Menu_SoundManager.SYSTEM_SOUND.SELECT,
                        type: Menu_SoundManager.PLAY_TYPE.ONCE,
                        volume: 1f);
                    this.Check_MouseButton( i , true);
                    this.flg_open_dialog = true;
                    this.Wakeup_WrestlerSelect_Control();
                    break;
                }
                else if ( this.Obj_hit != Menu_MouseInput.GetHiTObject() )
                {
                    this.script_Dialog_BattleRoyalSettnig.flg_ThisActive = false;
                    if ( this.mouse_control_pos != i )
                    {
                        this.Obj_hit = Menu_MouseInput.GetHiTObject();
                        if ((int)this.curPos_H == 0 && this.SelectLeftCursor == i)
                        {

                        }
                        else if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Control_Red && this.SelectRightCursor == i - 4)
                        {

                        }
                        else
                        {
                            Menu_SoundManager.Play_SE( snd_no: Menu_SoundManager.SYSTEM_SOUND.CURSOR,
                                type: Menu_SoundManager.PLAY_TYPE.ONCE,
                                volume: 1f);
                            this.Check_MouseButton( i , true );
                        }
                    }
                }
            }
        }
        this.Update_Contents();
    }

    /// <summary>
    /// Moves the column and side cursor to a clicked or hovered slot. flg true means the mark
    /// (control column) and false the plate (wrestler column); for example, slot 6 with flg true
    /// gives Control_Red with SelectRightCursor 2.
    /// </summary>
    private void Check_MouseButton(int select_num, bool flg = false)
    {
        if (select_num < 4)
        {
            if ( flg )
            {
                this.mouse_control_pos = select_num;
                this.curPos_H = Menu_BattleRoyalSetting.CurPos_H.Control_Blue;
            }
            else
            {
                this.mouse_wrestler_pos = select_num;
                this.curPos_H = Menu_BattleRoyalSetting.CurPos_H.Wrestler_Blue;
            }
            this.SelectLeftCursor = select_num;
            this.ChangeCtrl();
        }
        else
        {
            if ( flg )
            {
                this.mouse_control_pos = select_num;
                this.curPos_H = Menu_BattleRoyalSetting.CurPos_H.Control_Red;
            }
            else
            {
                this.mouse_wrestler_pos = select_num;
                this.curPos_H = Menu_BattleRoyalSetting.CurPos_H.Wrestler_Red;
            }
            this.SelectRightCursor = select_num - 4;
            this.ChangeCtrl();
        }
    }

    /// <summary>
    /// Removes the entry at the wrestler-column cursor and rebuilds the entry order and the models.
    /// When a title match has a belt holder, the first red slot (slot 4) cannot be removed.
    /// </summary>
    private void Wrestler_Deregistration()
    {
        if ( GlobalParam.TitleMatch_BeltData != null
            && curPos_H == CurPos_H.Wrestler_Red
            && SelectRightCursor == 0
            && GlobalParam.TitleMatch_BeltData.wrestlerID[0] != WrestlerID.Invalid )
        {
            return ;
        }

        int SelectCursor;
        Menu_SoundManager.Play_SE( snd_no: Menu_SoundManager.SYSTEM_SOUND.SELECT,
            type: Menu_SoundManager.PLAY_TYPE.ONCE,
            volume: 1f);
        // Any column other than Wrestler_Blue maps to the red slot.
        SelectCursor = this.SelectLeftCursor;
        if ( curPos_H == CurPos_H.Wrestler_Blue ) SelectCursor = this.SelectLeftCursor;
        else SelectCursor = 4 + SelectRightCursor;

        // An empty slot only loses its pad assignment and gets its icons refreshed; it has no
        // model or entry order to update.
        if ( GlobalParam.Select_WrestlerData[SelectCursor].wrestlerID != WrestlerID.Invalid )
        {
            GlobalParam.Select_WrestlerData[SelectCursor].wrestlerID = WrestlerID.Invalid;
            GlobalParam.Select_WrestlerData[SelectCursor].ctrl_no = MenuPadKind.Invalid;
        }
        else
        {
            GlobalParam.Select_WrestlerData[SelectCursor].ctrl_no = MenuPadKind.Invalid;
            UpdateAllPadIcon();
            return;
        }
        // Drops the slot from the rumble order, cancels loads in flight, and requests a model
        // rebuild. The rebuild may wait for the loader to go idle or for the cooldown, and the
        // order is compacted afterwards.
        GlobalParam.DeleteRoyalRambleOrder(SelectCursor, false);

        flg_CancelLoadWrestler_Request = true;
        Set_WrestlerSlot();
        flg_Update_WrestlerModel = true;
        Update_WrestlerModel();
        GlobalParam.ArrangeddRoyalRambleOrder();

        UpdateWrestlerInfo();
        Update_Contents();
    }

    /// <summary>
    /// Registers the plates as cancel buttons and the marks as return buttons with the mouse
    /// helper; it is called when the pad list opens.
    /// </summary>
    public void Get_Menu_ReturnButton()
    {
        Menu_MouseInput.RegistCancelButton(Obj_Wrestler, false);
        foreach (GameObject obj in Obj_Mark)
        {
            Menu_MouseInput.AddReturnButton( obj, false);
        }
    }

    /// <summary>
    /// Resets every mark to grey, then whitens the mark at the cursor only when the column is
    /// Control_Blue or Control_Red; on other columns all marks stay grey.
    /// </summary>
    private void ChangeCtrl()
    {
        int cursor = 0;
        Color col = new Color(0.5f, 0.5f, 0.5f, 1f);
        for (int i = 0; i < this.Obj_Mark.Length; i++)
        {
            col = new Color(0.5f, 0.5f, 0.5f, 1f);
            Ngui_Lib.change_color( this.Obj_Mark[i], col);
        }

        if (this.curPos_H == CurPos_H.MatchSetting) return ;

        switch (this.curPos_H)
        {
            case CurPos_H.Control_Blue:
                cursor = SelectLeftCursor;
                break;
            case CurPos_H.Control_Red:
                cursor = SelectRightCursor + 4;
                break;
            default:
                return ;
        }

        col = new Color(1f, 1f, 1f, 1f);
        Ngui_Lib.change_color( this.Obj_Mark[cursor], col);
    }

    /// <summary>
    /// Records the corner panels' resting positions and starts the slide-in hidden: offset 1024 and
    /// alpha 0.
    /// </summary>
    private void Init_ScrollAnim()
    {
        this.Obj_BasePartsPos_Left = GameObject.Find("Corner_Left_Base");
        this.Obj_BasePartsPos_Right = GameObject.Find("Corner_Right_Base");
        this.BasePartsPos_Left = this.Obj_BasePartsPos_Left.transform.localPosition;
        this.BasePartsPos_Right = this.Obj_BasePartsPos_Right.transform.localPosition;
        this.ScrollLength = 1024f;
        this.ScrollAlpha = 0f;
        Ngui_Lib.change_color_alpha(this.Obj_BasePartsPos_Left, this.ScrollAlpha);
        Ngui_Lib.change_color_alpha(this.Obj_BasePartsPos_Right, this.ScrollAlpha);
    }

    /// <summary>
    /// Returns true while the corner panels slide in, which makes Update skip everything after it.
    /// The offset halves each frame, so from 1024 it falls below 0.1 after 14 frames (0.0625), and
    /// the next call snaps alpha to 1 and returns false.
    /// </summary>
    private bool Update_ScrollAnim()
    {
        if (this.ScrollLength < 0.1f)
        {
            if (this.ScrollAlpha < 1f)
            {
                this.ScrollAlpha = 1f;
                Ngui_Lib.change_color_alpha(this.Obj_BasePartsPos_Left, this.ScrollAlpha);
                Ngui_Lib.change_color_alpha(this.Obj_BasePartsPos_Right, this.ScrollAlpha);
            }
            return false;
        }
        // The left panel moves left by the offset and the right panel right; because the offset is
        // applied before halving, the last step leaves each panel 0.125 units from its resting
        // position.
        Vector3 pos = this.BasePartsPos_Left;
        pos.x -= this.ScrollLength;
        this.Obj_BasePartsPos_Left.transform.localPosition = pos;
        pos = this.BasePartsPos_Right;
        pos.x += this.ScrollLength;
        this.Obj_BasePartsPos_Right.transform.localPosition = pos;
        this.ScrollLength *= 0.5f;
        // Alpha rises by 2.5 per second, so it reaches 1 after 0.4 s unless the offset finishes
        // first and snaps it.
        this.ScrollAlpha += Time.deltaTime * 2.5f;
        if (this.ScrollAlpha > 1f)
        {
            this.ScrollAlpha = 1f;
        }
        Ngui_Lib.change_color_alpha(this.Obj_BasePartsPos_Left, this.ScrollAlpha);
        Ngui_Lib.change_color_alpha(this.Obj_BasePartsPos_Right, this.ScrollAlpha);
        return true;
    }

    /// <summary>
    /// Begins shutdown: input stops at once, and Update sets Update_Stopped only after all pending
    /// load, erase and register work has drained.
    /// </summary>
    public void StopUpdate()
    {
        Debug.Log("！！！更新終了");
        m_update_stop = true;
        flg_Stop_Coroutine_Request = true;
    }

    /// <summary>
    /// Returns true while the screen fade-in runs, which blocks the rest of Update. Step 0 starts
    /// FadeIn(10, 0), step 1 waits for it to finish, and step 2 returns false from then on; with no
    /// Fade instance it returns false at once.
    /// </summary>
    private bool Check_Fade(bool flg)
    {
        if ( Fade.inst == null ) return false;
        bool ret = true;
        switch ( this.fade_seq )
        {
        case 0:
            Fade.GetInst().FadeIn(10, 0);
            this.fade_seq++;
            break;
        case 1:
            if( Fade.GetInst().IsFadeFinish( ) )
            {
                this.fade_seq++;
            }
            break;
        case 2:
            ret = false;
            break;
        }
        return ret;
    }

    /// <summary>
    /// Any slot bound to a pad from Pad1 up to value 8 that is no longer connected is switched to
    /// COM, and the icons are refreshed once if anything changed.
    /// </summary>
    private void CheckPadDisconnection()
    {
        bool padDisconnection = false;

        for (var pad = MenuPadKind.Pad1; (int)pad <= 8; ++pad)
        {
            if (!PadSettingCoordinator.IsPadConnected(pad))
            {
                for (int slot_no = 0; slot_no < 8; slot_no++)
                {
                    if (GlobalParam.Select_WrestlerData[slot_no].ctrl_no == pad)
                    {
                        GlobalParam.Select_WrestlerData[slot_no].ctrl_no = MenuPadKind.COM;
                        padDisconnection = true;
                    }
                }
            }
        }

        if (padDisconnection)
        {
            this.UpdateAllPadIcon();
        }
    }

    /// <summary>
    /// Per-frame driver. Deferred model work is applied first, then shutdown is checked, then a
    /// chain of blocking steps runs where the first busy step returns. Input is read only when
    /// nothing else is busy.
    /// </summary>
    private void Update()
    {
        if ( Update_Stopped ) return ;

        // Deferred requests are applied only between loads: the cancel first, then the queued
        // erasures, then the stored selection, so records of erased slots are gone before the
        // rebuild that follows registration.
        if ( flg_Coroutine_Loading == false )
        {
            if ( flg_CancelLoadWrestler_Request )
            {
                Cancel_LoadWrestler();
                flg_CancelLoadWrestler_Request = false;
            }
            // Iterating from the end keeps the indexes valid across RemoveAt; each erased slot
            // also loses its loaded record so that the next rebuild queues it again.
            for (int i = EraseWrestlerRequest.Count - 1; i >= 0; i--)
            {
                int slot_no = EraseWrestlerRequest[i];
                this.script_WrestlerDraw.Erase( slot_no , false);
                EraseWrestlerRequest.RemoveAt(i);
                WrestlerDrawData tmp = LoadedWrestlerData.Find(x => x.slot_no == slot_no);
                if ( tmp != null ) LoadedWrestlerData.Remove(tmp);
            }
            if ( flg_RegistWrestler_Request )
            {
                Regist_Wrestler_Model();
                flg_RegistWrestler_Request = false;
            }
        }

        // This sets Able only; nothing here clears it, so it stays true until a stop is honoured
        // or a new load starts.
        if (
            flg_Coroutine_Loading == false
            && flg_CancelLoadWrestler_Request == false
            && flg_RegistWrestler_Request == false
            && EraseWrestlerRequest.Count == 0
            )
        {
            flg_Stop_Coroutine_Able = true;
        }

        // A stop request is carried out only at an idle point, so the coroutine is never stopped
        // while a Set_Async call is still waiting for its callback.
        if ( flg_Stop_Coroutine_Able && flg_Stop_Coroutine_Request )
        {
            if ( coLoadWrestler != null)
            {
                StopCoroutine( coLoadWrestler );
                coLoadWrestler = null;
            }
            flg_Stop_Coroutine_Able = false;
            flg_Stop_Coroutine_Request = false;
        }

        // In shutdown mode, input and the UI chain are skipped, and Update_Stopped turns true on
        // the first frame with no work of any kind pending.
        if ( m_update_stop )
        {
            if (
                flg_Coroutine_Loading == false
                && flg_CancelLoadWrestler_Request == false
                && flg_RegistWrestler_Request == false
                && flg_Stop_Coroutine_Request == false
                && EraseWrestlerRequest.Count == 0
                )
            {
                Update_Stopped = true;
            }

            return;
        }

        CheckPadDisconnection();

        // Each step below returns when busy: the fade, then the slide-in, then the OK dialog, then
        // the pad list. The model rebuild then gets a chance before the select sequence and the
        // settings dialog can block input.
        if ( Check_Fade( false ) ) return ;

        if ( Update_ScrollAnim() )
        {
            return;
        }
        if (this.Check_DialogOk())
        {
            return;
        }
        if (this.Check_WrestlerSelect_Control())
        {
            return;
        }
        // Running this every frame lets a delayed rebuild count down its cooldown and start once
        // the loader is idle.
        this.Update_WrestlerModel();
        if (Update_WrestlerSelect())
        {
            return;
        }
        if ( this.script_Dialog_BattleRoyalSettnig != null )
        {
            if(this.script_Dialog_BattleRoyalSettnig.flg_OpenDialog == true)
            {
                return ;
            }
        }
        if ( this.flg_Exit == false )
        {
            this.ProcessUserInput();
        }
    }

    /// <summary>
    /// Starts the select sequence at step 0; Update runs it from the next frame and blocks input
    /// until it ends.
    /// </summary>
    private void Init_WrestlerSelect()
    {
        this.flg_Wres_Select = true;
        this.Wres_Select_Seq = 0;
    }

    /// <summary>
    /// Ends the select sequence, repaints all plates, and restores the active look of the corner
    /// the cursor is in.
    /// </summary>
    private void Reset_WrestlerSelect()
    {
        this.flg_Wres_Select = false;
        this.Wres_Select_Seq = 0;
        this.UpdateWrestlerInfo();
        if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Wrestler_Blue)
        {
            this.Active_WrestlerSlot(1, true);
        }
        if (this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Wrestler_Red)
        {
            this.Active_WrestlerSlot(3, true);
        }
    }

    /// <summary>
    /// Writes a chosen pad to the slot under the control cursor and refreshes only that slot's
    /// icon. Any column other than Control_Blue maps to the red side.
    /// </summary>
    public void ApplySelectedPad(MenuPadKind sel_pad)
    {
        int slot_no;

        if (CurPos_H.Control_Blue == curPos_H)
        {
            slot_no = SelectLeftCursor;
        }
        else
        {
            slot_no = SelectRightCursor + 4;
        }

        Wres_Select_ctrl = sel_pad;
        GlobalParam.Set_Ctrl( slot_no , Wres_Select_ctrl );

        UpdatePadIcon(slot_no);
    }

    public void UpdateAllPadIcon()
    {
        for (int slot_no = 0; slot_no < 8; slot_no++ )
        {
            UpdatePadIcon( slot_no );
        }
    }

    /// <summary>
    /// Shows one slot's controller icon: Invalid is drawn as COM, and a pad value gives "L2_0n" or
    /// "R2_0n" by corner, where n is the pad's number.
    /// </summary>
    public void UpdatePadIcon(int entry_idx)
    {
        var pad = GlobalParam.Select_WrestlerData[entry_idx].ctrl_no ;
        if ( pad == MenuPadKind.Invalid ) pad = MenuPadKind.COM ;
        GameObject Obj_Mark = this.Obj_Mark[entry_idx] ;

        Obj_Mark.SetActive(true);

        string texture_name;
        if (entry_idx <= 3)
        {
            if ( pad == MenuPadKind.COM) texture_name = "L2_cp" ;
            else texture_name = "L2_0" + (int) pad;
        }
        else
        {
            if ( pad == MenuPadKind.COM) texture_name = "R2_cp";
            else texture_name = "R2_0" + (int) pad;
        }
        ngui.changeTexture(Obj_Mark, texture_name);
    }

    /// <summary>
    /// Runs the wrestler-select sequence and returns true on every frame it is active, which keeps
    /// Update from reading input.
    /// </summary>
    private bool Update_WrestlerSelect()
    {
        if ( flg_Wres_Select == false ) return false;

        switch (Wres_Select_Seq)
        {
            case 0:
                // When a title match is ready, slot 4 cannot be edited: the sequence ends without
                // opening a dialog, and this frame still returns true.
                if(GlobalParam.flg_TitleMatch_Ready)
                {
                    int SelectCursor = 0 ;
                    if ( curPos_H == CurPos_H.Wrestler_Blue ) SelectCursor = SelectLeftCursor ;
                    else SelectCursor = SelectRightCursor + 4 ;
                    if( SelectCursor == 4 )
                    {
                    flg_Wres_Select = false;
                    flg_open_dialog = false;
                        break;
                    }
                }
                Wakeup_WrestlerSelect_Dialog();
                Wres_Select_Seq = 1;
                break;
            case 1:
                if (this.Check_WrestlerSelect_Dialog())
                {
                    break ;
                }
                Wres_Select_Seq = 2;
                Wres_delay = 0f;
                break;
            // A 0.2 s pause after the dialog closes keeps the closing button press from reaching
            // this screen's input on the same frame.
            case 2:
                Wres_delay += Time.deltaTime;
                if (Wres_delay > 0.2f)
                {
                    Wres_Select_Seq = 3;
                    Reset_WrestlerSelect();
                    ChangeCtrl();
                }
                this.flg_open_dialog = false;
                break;
            case 7://エラー用
                break;
        }
        return true;
    }

    /// <summary>
    /// Opens the pad list for the slot under the control cursor: (int)curPos_H == 0 means
    /// Control_Blue, and anything else means the red side.
    /// </summary>
    private void Wakeup_WrestlerSelect_Control()
    {
        /*
         * ダイアログ部品
         */
        int slot_no = 0;
        if ((int)this.curPos_H == 0)
        {
            slot_no = this.SelectLeftCursor;
        }
        else
        {
            slot_no = this.SelectRightCursor + 4;
        }
        // The list prefab is loaded synchronously and instantiated on each call;
        // Check_WrestlerSelect_Control destroys it when it closes.
        GameObject prefab_Dialog_SelectList = UnityEngine.Object.Instantiate( (GameObject)Resources.Load("Interface/Prefab/Dialog_SelectList", typeof(GameObject)) );
        this.dialog_list = prefab_Dialog_SelectList.GetComponent<Dialog_List>();
        this.dialog_list.SetPadPort( this.padPort );
        Vector3 pos = Vector3.zero;
        if ((int)this.curPos_H == 0) pos = new Vector3( -590f , 30f , 0f );
        else pos = new Vector3( 590f , 30f , 0f );
        selectablePads = PadSettingCoordinator.EnumerateAvailablePads_BattleRoyal(slot_no);

        string[] array = new string[selectablePads.Count];
        for (int i = 0; i < array.Length; i++)
        {
            array[i] = StringData.PadName[(int)selectablePads[i]];
        }

        // Placement depends on the number of selectable pads: 3 or fewer sit at the slot's mark, 4
        // to 7 at y -30, and 8 or more at y 30, on the left or right by corner. For example, 5
        // pads for blue go to (-590, -30).
        if (selectablePads.Count <= 7)
        {
            pos.y = -30f;
            this.dialog_list.Set_Position(pos);
        }

        if (selectablePads.Count <= 3)
        {
            this.dialog_list.Set_Position(this.Get_ButtonPosition_Wrestler_Control(slot_no));
        }

        if (selectablePads.Count >= 8)
        {
            this.dialog_list.Set_Position(pos);
        }

        // The initial highlight is the slot's current pad. A negative value counts as COM, a
        // disconnected pad is written back as COM, and a pad not found in the list leaves index 0.
        var pad = GlobalParam.Select_WrestlerData[slot_no].ctrl_no;
        if ((int)pad < 0 ) pad = MenuPadKind.COM ;
        if (!PadSettingCoordinator.IsPadConnected(pad))
        {
            GlobalParam.Select_WrestlerData[slot_no].ctrl_no = MenuPadKind.COM;
            pad = MenuPadKind.COM;
        }

        int idx = 0;
        for (int i = 0; i < selectablePads.Count; ++i)
        {
            if (pad == selectablePads[i])
            {
                idx = i;
                break;
            }
        }

        this.dialog_list.Set_List(array, idx);
        this.dialog_list.Change_Size(90);
        this.Get_Menu_ReturnButton();
        this.script_Dialog_BattleRoyalSettnig.Get_Dialog_ReturnButton();
    }

    /// <summary>
    /// Returns true while the pad list is open. Once closed it reads the chosen pad, writes it to
    /// the slot unless cancelled, destroys the list, and returns false so Update can continue on
    /// the same frame.
    /// </summary>
    private bool Check_WrestlerSelect_Control()
    {
        if ( this.dialog_list == null ) return false;
        if ( this.dialog_list.flg_Active ) return true;
        this.Wres_Select_ctrl = selectablePads[ this.dialog_list.result_num ] ;
        if ( this.dialog_list.flg_Cancel )
        {
            Reset_WrestlerSelect();
        }
        else
        {
            int slot_no = 0;
            if ((int)this.curPos_H == 0)
            {
                slot_no = this.SelectLeftCursor;
            }
            else
            {
                slot_no = this.SelectRightCursor + 4;
            }
            GlobalParam.Select_WrestlerData[slot_no].ctrl_no = this.Wres_Select_ctrl;
            this.UpdateWrestlerInfo();
        }
        UnityEngine.Object.Destroy( this.dialog_list.gameObject );
        this.dialog_list = null;
        this.flg_open_dialog = false ;
        return false;
    }

    /// <summary>
    /// Opens the wrestler-select dialog for Wres_SelectSlot_No, using the slot's pad (COM when
    /// negative). An occupied slot opens on its wrestler's organization and group; an empty slot
    /// opens on the last page remembered.
    /// </summary>
    private void Wakeup_WrestlerSelect_Dialog()
    {
        this.Wres_Select_ctrl = GlobalParam.Select_WrestlerData[ this.Wres_SelectSlot_No ].ctrl_no;
        if ( ( int )this.Wres_Select_ctrl < 0 ) this.Wres_Select_ctrl = MenuPadKind.COM ;

        int org, group;
        /* 世界観 */
        //指定のスロットに世界観が決まっている場合は指定の世界観で再描画
        WrestlerID no = GlobalParam.Select_WrestlerData[Wres_SelectSlot_No].wrestlerID;
        if(no != WrestlerID.Invalid)
        {
            int groupID = DataBase.GerWrestlerGroupID(no);
            if(groupID >= 0)
            {
                org = SaveData.inst.groupList[groupID].organizationID;
                if(lastPage_Group == -1)
                {
                    groupID = lastPage_Group;
                }
            }
            else
            {
                // A wrestler whose group id is negative opens with organization and group both at
                // -1.
                org = -1;
                groupID = -1;
            }
            group = groupID;
        }
        else
        {
            org = lastPage_Org;
            group = lastPage_Group;
            no = lastPage_WrestlerID;
        }

        // The dialog is reached through its static inst, so the prefab must be instantiated before
        // Init is called.
        UnityEngine.Object.Instantiate( this.prefab_Dialog_WrestlerSelect );
        Dialog_WrestlerSelect.inst.Init(
            Dialog_WrestlerSelect.MenuMode.Normal,
            this.padPort,
            this.Wres_Select_ctrl,
            WrestlerSelectCommon.PromoterListElm.All,
            Dialog_WrestlerSelect.ExcludedWrestler.None,
            org,
            group,
            no,
            false,
            false,
            false,
            false,
            true);

        /* 世界観 END*/

        this.GuideScript.ChangeID(26);
        this.GuideScript.SetInfoh((GlobalParam.IFH_VAL.infoh_005_00));
    }

    /// <summary>
    /// Seconds are allowed for every rule except Gruesome and S1.
    /// </summary>
    public bool Check_EntrySecond()
    {
        bool flg = true;
        switch( GlobalParam.m_BattleRule )
        {
            case MatchType.Gruesome:
                flg = false ;
                break;
            case MatchType.S1:
                flg = false ;
                break;
        }
        return flg;
    }

    /// <summary>
    /// Entries per corner: 1 for SWA, Gruesome and S1, and 4 for any other rule.
    /// </summary>
    public int Check_Entry_Num()
    {
        int val = 4 ;
        switch( GlobalParam.m_BattleRule )
        {
            case MatchType.SWA:
                val = 1 ;
                break;
            case MatchType.Gruesome:
                val = 1 ;
                break;
            case MatchType.S1:
                val = 1 ;
                break;
        }
        return val;
    }

    /// <summary>
    /// Returns true when the given corner has no entries, when a wrestler-column cursor sits on the
    /// first slot of its side, or when the rule has no seconds; otherwise it returns false.
    /// </summary>
    public bool Check_Entry(CornerSide side)
    {
        int num = 0;
        int wrestlerNum = GlobalParam.GetEntriedWrestlerNum( side );
        int secondNum = GlobalParam.GetEntriedSecondNum( side );
        num = wrestlerNum + secondNum ;
        if ( num == 0 ) return true;

        if ((this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Wrestler_Blue) && (this.SelectLeftCursor == 0))
        {
            return true;
        }
        if ((this.curPos_H == Menu_BattleRoyalSetting.CurPos_H.Wrestler_Red) && (this.SelectRightCursor == 0))
        {
            return true;
        }
        if( Check_EntrySecond() == false )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Stores the wrestler-select result, then keeps the entry order consistent and requests a
    /// model rebuild. Update calls it between loads once the dialog reports it has finished.
    /// </summary>
    private void Regist_Wrestler_Model()
    {
        bool erase_flg = false ;
        if ( !Dialog_WrestlerSelect.inst.flg_Cancel )
        {
            this.Wres_Select_no = Dialog_WrestlerSelect.inst.selectedWrestler ;
            int tmp = Dialog_WrestlerSelect.inst.result_costume_num ;

            // A negative selection means the entry was removed: the slot becomes Invalid and the
            // entry order is compacted below.
            if ( (int)this.Wres_Select_no < 0 )
            {
                this.Wres_Select_no = WrestlerID.Invalid ;
                erase_flg = true;
            }

            // The dialog's current page is saved so that the next opening for an empty slot starts
            // there.
            Dialog_WrestlerSelect.inst.GetCurrentPage(out lastPage_Org, out lastPage_Group, out lastPage_WrestlerID);

            GlobalParam.Set_WrestlerData( Wres_SelectSlot_No,
                                          Wres_Select_ctrl,
                                          Wres_Select_no,
                                          is2:false,
                                          costume_no: tmp,
                                          life:65535f,
                                          hp_neck:65535f,
                                          hp_arm:65535f,
                                          hp_waist:65535f,
                                          hp_leg:65535f,
                                          sp:65535f);

        }

        // An emptied slot is taken out of the entry order.
        for (int i = 0; i < 8; i++)
        {
            if ( GlobalParam.BattleRoyal_EntryList[i] == Wres_SelectSlot_No
                && (int)GlobalParam.Select_WrestlerData[Wres_SelectSlot_No].wrestlerID < 0 )
            {
                GlobalParam.BattleRoyal_EntryList[i] = -1;
            }
        }

        // Compaction moves later entries forward over gaps: [0,-1,5,-1,…] swaps position 1 with 2
        // and becomes [0,5,-1,-1,…], keeping the relative order.
        if ( erase_flg )
        {
            for ( int i = 0 ; i < 8 ; i++ )
            {
                if ( GlobalParam.BattleRoyal_EntryList[i] == -1 )
                {
                    for ( int j = i ; j < 8 ; j++ )
                    {
                        if ( GlobalParam.BattleRoyal_EntryList[j] != -1 )
                        {
                            int TMP = GlobalParam.BattleRoyal_EntryList[i] ;
                            GlobalParam.BattleRoyal_EntryList[i] = GlobalParam.BattleRoyal_EntryList[j];
                            GlobalParam.BattleRoyal_EntryList[j] = TMP ;
                            break;
                        }
                    }
                }
            }
            UpdateWrestlerInfo ();
        }
        else if(!Dialog_WrestlerSelect.inst.flg_Cancel)   // 選手を選択した場合に対処
        {
            // A new selection is appended at the first free position of the entry order, unless
            // the slot already appears before that position.
            for ( var i = 0 ; i < 8 ; i++ )
            {
                if( GlobalParam.BattleRoyal_EntryList[i] == Wres_SelectSlot_No )
                {
                    break;
                }
                if( GlobalParam.BattleRoyal_EntryList[i] == -1 )
                {
                    GlobalParam.BattleRoyal_EntryList[ i ] = Wres_SelectSlot_No;
                    break;
                }
            }
        }
        // A rebuild is requested even after a cancel, so Update_WrestlerModel re-queues any slot
        // that lost its loaded record.
        flg_Update_WrestlerModel = true;
    }

    /// <summary>
    /// Returns true while the wrestler-select dialog is open. When the dialog signals it has
    /// finished and the choice differs from the drawn model in wrestler or costume, the old model
    /// is hidden and queued for erasure. In either case registration is then requested. After the
    /// dialog closes it is destroyed and the guide is reset.
    /// </summary>
    private bool Check_WrestlerSelect_Dialog()
    {
        if ( Dialog_WrestlerSelect.inst == null ) return false;
        if ( Dialog_WrestlerSelect.inst.flg_Active )
        {
            if(  Dialog_WrestlerSelect.inst.flg_SettingFinishAndDeleteWrestler )
            {
                if ( !Dialog_WrestlerSelect.inst.flg_Cancel )
                {
                    WrestlerDrawData tmp = LoadedWrestlerData.Find(x => x.slot_no == Wres_SelectSlot_No);
                    if ( tmp != null )
                    {
                        WrestlerID wid = Dialog_WrestlerSelect.inst.selectedWrestler ;
                        int cos_no = Dialog_WrestlerSelect.inst.result_costume_num ;
                        if ( tmp.wrestlerID != wid || tmp.costumeIdx != cos_no )
                        {
                            this.script_WrestlerDraw.Draw_Wrestler( Wres_SelectSlot_No, false);
                            if ( EraseWrestlerRequest.Contains( Wres_SelectSlot_No ) == false )
                            {
                                EraseWrestlerRequest.Add( Wres_SelectSlot_No );
                            }
                        }
                    }
                }
                flg_RegistWrestler_Request = true;
            }
            return true;
        }
        UnityEngine.Object.Destroy( Dialog_WrestlerSelect.inst.gameObject );
        this.GuideScript.ChangeID( 22 );
        return false;
    }

    /// <summary>
    /// Hides and queues erasure of all eight models, and asks a running loader to stop.
    /// </summary>
    public void Erase_Wrestler()
    {
        for (int slot_no = 0; slot_no < 8; slot_no++)
        {
            this.script_WrestlerDraw.WrestlerLoadIcon[ slot_no ].SetActive(false);
            this.script_WrestlerDraw.Draw_Wrestler( slot_no , false );
            if ( EraseWrestlerRequest.Contains( slot_no ) == false )
            {
                EraseWrestlerRequest.Add( slot_no );
            }
        }

        if ( coLoadWrestler != null ) flg_Stop_Coroutine_Request = true ;
    }

    /// <summary>
    /// Queues erasure for every slot whose drawn model no longer matches GlobalParam: no loaded
    /// record, an empty slot, or a different wrestler or costume.
    /// </summary>
    public void Erase_Different_DispWrestler()
    {
        for ( int slot_no = 0 ; slot_no < 8 ; slot_no++ )
        {
            WrestlerDrawData tmp = LoadedWrestlerData.Find(x => x.slot_no == slot_no);
            bool flg = false;
            if ( tmp != null )
            {
                if ( GlobalParam.Select_WrestlerData[slot_no].wrestlerID != WrestlerID.Invalid )
                {
                    if ( GlobalParam.Select_WrestlerData[slot_no].wrestlerID != tmp.wrestlerID ||
                        GlobalParam.Select_WrestlerData[slot_no].costume_no != tmp.costumeIdx )
                    {
                        flg = true;
                    }
                }
                else
                {
                    flg = true;
                }
            }
            else
            {
                flg = true;
            }

            if ( flg )
            {
                this.script_WrestlerDraw.Draw_Wrestler( slot_no , false );
                if ( EraseWrestlerRequest.Contains( slot_no ) == false )
                {
                    EraseWrestlerRequest.Add( slot_no );
                }
            }
        }
    }

    /// <summary>
    /// Stops pending model loads when a loader is running. Each slot that WrestlerDraw reports as
    /// cancelled loses its loaded record, and the queue is emptied so the next rebuild starts
    /// fresh.
    /// </summary>
    private void Cancel_LoadWrestler()
    {
        if ( coLoadWrestler != null )
        {
            flg_Stop_Coroutine_Request = true;
            for ( int slot_no = 0 ; slot_no < 8 ; slot_no++ )
            {
                bool flg = this.script_WrestlerDraw.Cancel_WrestlerData( slot_no );
                if ( flg )
                {
                    WrestlerDrawData tmp = LoadedWrestlerData.Find(x => x.slot_no == slot_no);
                    if ( tmp != null ) LoadedWrestlerData.Remove(tmp);
                }
            }
            queue_wrestlerDrawSet.Clear();
        }
    }

    /// <summary>
    /// Only requests a rebuild; Update_WrestlerModel carries it out once the loader is idle and the
    /// cooldown has passed.
    /// </summary>
    public void Update_WrestlerModel_Flg()
    {
        flg_Update_WrestlerModel = true;
    }

    /// <summary>
    /// Rebuilds the load queue from GlobalParam: normalizes slots, assigns each slot a stage
    /// position, queues slots without a loaded model, and starts the loader.
    /// </summary>
    public void Update_WrestlerModel()
    {
        if ( ! flg_Update_WrestlerModel || !flg_Stop_Coroutine_Able ) return ;
        // The cooldown only counts down while a request is pending and the loader is idle, so two
        // rebuilds are always at least 0.2 s of such frames apart.
        if ( Delay_Update_WrestlerModel > 0 )
        {
            Delay_Update_WrestlerModel -= Time.deltaTime;
            if ( Delay_Update_WrestlerModel < 0 )
            {
                Delay_Update_WrestlerModel = 0;
            }
            return ;
        }

        flg_Update_WrestlerModel = false;
        Delay_Update_WrestlerModel = 0.2f;
        int count = 0, second_count = 0 ;
        WrestlerDraw.POS_TYPE pos_type = WrestlerDraw.POS_TYPE.BR_LEFT_FRONT1;
        GlobalParam.WRESTLER_DATA data;
        bool flg_empty = false;

        // When the save's edit-wrestler list is not empty, the loop breaks on its first iteration.
        // Otherwise each slot with an id of 10000 or more is cleared, and the next occupied slot
        // with a controller later in the same corner moves into it with costume 0.
        for (int i = 0; i < 8; i++)
        {
            if (SaveData.GetInst().editWrestlerData.Count != 0) break;

            data = GlobalParam.GetSelectedWrestlerData(i);
            if ((int)data.wrestlerID >= 10000)
            {
                flg_empty = true;
                GlobalParam.Set_WrestlerData(
                    i,
                    MenuPadKind.Invalid,
                    WrestlerID.Invalid,
                    is2: false,
                    costume_no: 0,
                    life: 65535f,
                    hp_neck: 65535f,
                    hp_arm: 65535f,
                    hp_waist: 65535f,
                    hp_leg: 65535f,
                    sp: 65535f);

                // The search stops at slot 4 for blue and 8 for red, so entries never cross
                // corners; for example, if slot 1 is cleared, slot 2 is empty and slot 3 is
                // occupied, slot 3 moves to 1.
                int j = 1;
                if ( i > 3 ) j = 2 ;
                for ( int k = i; k < 4 * j ; k++ )
                {
                    GlobalParam.WRESTLER_DATA data2 = GlobalParam.GetSelectedWrestlerData( k );
                    if ( data2.wrestlerID == WrestlerID.Invalid ) continue;
                    if ( data2.ctrl_no == MenuPadKind.Invalid ) continue;
                    GlobalParam.Set_WrestlerData(
                        i,
                        data2.ctrl_no,
                        data2.wrestlerID,
                        is2: false,
                        costume_no: 0,
                        life: 65535f,
                        hp_neck: 65535f,
                        hp_arm: 65535f,
                        hp_waist: 65535f,
                        hp_leg: 65535f,
                        sp: 65535f);
                    GlobalParam.Set_WrestlerData(
                        k,
                        MenuPadKind.Invalid,
                        WrestlerID.Invalid,
                        is2: false,
                        costume_no: 0,
                        life: 65535f,
                        hp_neck: 65535f,
                        hp_arm: 65535f,
                        hp_waist: 65535f,
                        hp_leg: 65535f,
                        sp: 65535f);
                    break;
                }
            }
        }
        // After any such change both cursors return to the first slot, the referee preset is
        // applied, and the plates are recomputed.
        if ( flg_empty )
        {
            SelectLeftCursor = 0;
            SelectRightCursor = 0;
            this.script_Dialog_BattleRoyalSettnig.Set_PresetReferee();
            this.Set_WrestlerSlot ();
        }
        Cancel_LoadWrestler();

        // Counters restart at slot 4 for the red corner. Seconds take BACK1–4 in order of
        // appearance and others FRONT1–4. Counting happens before the empty-slot skip below, so an
        // empty slot still uses a front position: slot 0 empty and slot 1 occupied gives FRONT2.
        for (int slot_no = 0; slot_no < 8; slot_no++)
        {
            data = GlobalParam.GetSelectedWrestlerData( slot_no );
            if ( slot_no == 4 )
            {
                count = 0;
                second_count = 0;
            }
            if ( data.isSecond )
            {
                if ( slot_no < 4 )
                {
                    switch (second_count)
                    {
                        case 0:
                            pos_type = WrestlerDraw.POS_TYPE.LEFT_BACK1 ;
                            break;
                        case 1:
                            pos_type = WrestlerDraw.POS_TYPE.LEFT_BACK2 ;
                            break;
                        case 2:
                            pos_type = WrestlerDraw.POS_TYPE.LEFT_BACK3 ;
                            break;
                        case 3:
                            pos_type = WrestlerDraw.POS_TYPE.LEFT_BACK4 ;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (second_count)
                    {
                        case 0:
                            pos_type = WrestlerDraw.POS_TYPE.RIGHT_BACK1 ;
                            break;
                        case 1:
                            pos_type = WrestlerDraw.POS_TYPE.RIGHT_BACK2 ;
                            break;
                        case 2:
                            pos_type = WrestlerDraw.POS_TYPE.RIGHT_BACK3 ;
                            break;
                        case 3:
                            pos_type = WrestlerDraw.POS_TYPE.RIGHT_BACK4 ;
                            break;
                        default:
                            break;
                    }
                }
                second_count++;
            }
            else
            {
                if ( slot_no < 4 )
                {
                    switch (count)
                    {
                        case 0:
                            pos_type = WrestlerDraw.POS_TYPE.LEFT_FRONT1 ;
                            break;
                        case 1:
                            pos_type = WrestlerDraw.POS_TYPE.LEFT_FRONT2 ;
                            break;
                        case 2:
                            pos_type = WrestlerDraw.POS_TYPE.LEFT_FRONT3 ;
                            break;
                        case 3:
                            pos_type = WrestlerDraw.POS_TYPE.LEFT_FRONT4 ;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (count)
                    {
                        case 0:
                            pos_type = WrestlerDraw.POS_TYPE.RIGHT_FRONT1 ;
                            break;
                        case 1:
                            pos_type = WrestlerDraw.POS_TYPE.RIGHT_FRONT2 ;
                            break;
                        case 2:
                            pos_type = WrestlerDraw.POS_TYPE.RIGHT_FRONT3 ;
                            break;
                        case 3:
                            pos_type = WrestlerDraw.POS_TYPE.RIGHT_FRONT4 ;
                            break;
                        default:
                            break;
                    }
                }
                count++;
            }

            // Slots without a controller or wrestler get no model.
            if ( data.ctrl_no == MenuPadKind.Invalid ) continue;
            if ( data.wrestlerID == WrestlerID.Invalid ) continue;

            // Only slots without a loaded record are queued, and any earlier queue entry for the
            // same slot is replaced.
            WrestlerDrawData tmp = LoadedWrestlerData.Find(x => x.slot_no == slot_no);
            if ( tmp == null )
            {
                WrestlerID no = data.wrestlerID ;
                int cos_no = data.costume_no;
                int[] tmp2 = queue_wrestlerDrawSet.Find(x => x[0] == slot_no);
                if ( tmp2 != null ) queue_wrestlerDrawSet.Remove(tmp2);
                queue_wrestlerDrawSet.Add( new int[]{ slot_no, (int)no, (int)pos_type , cos_no});
            }
        }

        // Starting the loader clears Able, so no further rebuild or stop happens until Update sees
        // it idle again.
        if ( queue_wrestlerDrawSet.Count > 0 )
        {
            coLoadWrestler = StartCoroutine( CoLoadWrestler() );
            flg_Stop_Coroutine_Able = false;
        }
    }

    private void LoadWrestler()
    {
    }

    /// <summary>
    /// Loads each queued model one at a time. Slots whose player object is already cached load
    /// first (last argument false), and the rest load afterwards (true). Each load waits out a stop
    /// request, waits for its callback, then records the slot.
    /// </summary>
    private IEnumerator CoLoadWrestler()
    {
        // Switches on the loading icons for the queued slots before any load begins.
        this.script_WrestlerDraw.WrestlerLoadIconActiveUpdate( queue_wrestlerDrawSet , 0 ,0, 0, 0 );
        List<int[]> noCacheQueue_wrestlerDrawSet = new List<int[]>() ;
        // A slot with no player object, or one not in PlayerCache, is deferred to the second pass.
        foreach ( int[] data in queue_wrestlerDrawSet )
        {
            if ( this.script_WrestlerDraw.Pl_Wrestler[ data[0] ] != null )
            {
                if ( PlayerCache.CheckCache( this.script_WrestlerDraw.Pl_Wrestler[ data[0] ] ) )
                {
                    while ( flg_Stop_Coroutine_Request ) yield return null ;
                    flg_Coroutine_Loading = true;
                    this.script_WrestlerDraw.Set_Async( data[ 0 ] , ( WrestlerID )data[ 1 ] ,( WrestlerDraw.POS_TYPE )data[ 2 ] , data[ 3 ] , delegate() { flg_Coroutine_Loading = false; } , false );
                    while ( flg_Coroutine_Loading ) yield return( new WaitForSeconds( 0 ) );
					WrestlerDrawData wd = new WrestlerDrawData( data[0] , ( WrestlerID )data[1], data[3]);
                    LoadedWrestlerData.Add( wd );
                }
                else
                {
                    noCacheQueue_wrestlerDrawSet.Add( data ) ;
                    continue ;
                }
            }
            else
            {
                noCacheQueue_wrestlerDrawSet.Add( data ) ;
                continue ;
            }
        }

        foreach( int[] data in noCacheQueue_wrestlerDrawSet )
        {
            while ( flg_Stop_Coroutine_Request ) yield return null ;
            flg_Coroutine_Loading = true;
            this.script_WrestlerDraw.Set_Async( data[ 0 ] , ( WrestlerID )data[ 1 ] ,( WrestlerDraw.POS_TYPE )data[ 2 ] , data[ 3 ] , delegate() { flg_Coroutine_Loading = false; } , true );
            while ( flg_Coroutine_Loading ) yield return( new WaitForSeconds( 0 ) );
			WrestlerDrawData wd = new WrestlerDrawData( data[0] , ( WrestlerID )data[1], data[3]);
            LoadedWrestlerData.Add( wd );
        }
        // The handle is cleared on normal completion; an early StopCoroutine from Update leaves
        // the queue for Cancel_LoadWrestler to clear.
        coLoadWrestler = null;
        queue_wrestlerDrawSet.Clear();
    }

    /// <summary>
    /// Opens an OK dialog with the given text; Check_DialogOk then blocks Update until it is
    /// closed.
    /// </summary>
    private void Wakeup_DialogOk(string text)
    {
        this.Obj_DialogOk = UnityEngine.Object.Instantiate<GameObject>(this.prefab_DialogOK);
        this.script_DialogOK = this.Obj_DialogOk.GetComponent<Dialog_OK>();
        this.script_DialogOK.Set_Label(text);
        this.flg_Dialog_Ok = true;
    }

    /// <summary>
    /// Returns true while the OK dialog is open; when it closes, it destroys the dialog, clears the
    /// references and returns false.
    /// </summary>
    private bool Check_DialogOk()
    {
        if (!this.flg_Dialog_Ok)
        {
            return false;
        }
        if (this.script_DialogOK.flg_Active)
        {
            return true;
        }
        UnityEngine.Object.Destroy(this.Obj_DialogOk);
        this.Obj_DialogOk = null;
        this.script_DialogOK = null;
        this.flg_Dialog_Ok = false;
        return false;
    }

    /// <summary>
    /// Fixed position in list coordinates: x = -390 + 300 + 245 = 155 and y = 240 - 40 ×
    /// active_cursor, so active_cursor 2 gives (155, 160, 0).
    /// </summary>
    private Vector3 Get_ButtonPosition()
    {
        float button_dist = 300f;
        float button_dist_V = 40f;
        float dialog_distance_x_blue = 245f;

        Vector3 ButtonPosition;
        ButtonPosition.x = -390f;
        ButtonPosition.y = 240f;
        ButtonPosition.z = 0f;

        int now_select_corner = 1;
        float now_select_menu = 0;

        Vector3 now_cursor_position = ButtonPosition;
        now_cursor_position.x += now_select_corner * button_dist;
        now_cursor_position.x += dialog_distance_x_blue;
        now_cursor_position.y -= now_select_menu * button_dist_V;
        now_cursor_position.y -= active_cursor * button_dist_V;

        return now_cursor_position;
    }

    /// <summary>
    /// Position beside the edited plate: the plate's local position plus its corner's, shifted 270
    /// toward the screen centre (right for blue, left for red).
    /// </summary>
    private Vector3 Get_ButtonPosition_Wrestler_Plate()
    {
        int slot_no = Wres_SelectSlot_No;
        float corner_distance_x = 270 ;

        Vector3 ButtonPosition;

        ButtonPosition = this.Obj_Wrestler[slot_no].transform.localPosition;
        if(slot_no < 4)
        {
            ButtonPosition += this.Obj_CornerLeft.transform.localPosition;
            ButtonPosition.x += corner_distance_x ;
        }
        else
        {
            ButtonPosition += this.Obj_CornerRight.transform.localPosition;
            ButtonPosition.x -= corner_distance_x ;
        }

        return ButtonPosition;
    }

    /// <summary>
    /// Position of a slot's mark, found by adding the local positions of the plate, its Mark child
    /// and its corner base; the pad list uses it when it has three or fewer entries.
    /// </summary>
    private Vector3 Get_ButtonPosition_Wrestler_Control(int slot_no)
    {
        Vector3 ButtonPosition ;
        GameObject Obj_Mark = this.Obj_Wrestler[slot_no].transform.Find("Mark").gameObject;
        ButtonPosition = this.Obj_Wrestler[slot_no].transform.localPosition;
        ButtonPosition += Obj_Mark.transform.localPosition;
        if(slot_no < 4)
        {
            ButtonPosition += this.Obj_CornerLeft.transform.localPosition;
        }
        else
        {
            ButtonPosition += this.Obj_CornerRight.transform.localPosition;
        }

        return ButtonPosition;
    }
}
