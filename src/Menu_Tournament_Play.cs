/*
 * Runs the tournament progress screen, where the player picks the next match from a bracket,
 * toggles auto progress, saves, or leaves. Awake sets the battle mode and rule. The Start
 * coroutine loads prefabs and builds the side menu, and keeps the component disabled so Update
 * stays idle until loading ends. Update then steps through a MenuSeq state machine: it builds the
 * bracket, positions it on the next match, accepts input, and saves or fades out. On leaving,
 * Set_BattleParam writes the chosen pairing into GlobalParam before the Match scene loads
 * asynchronously. Most state is shared through GlobalParam.TournamentData rather than passed
 * between methods.
 */
using System.Collections.Generic;
using UnityEngine;

public class Menu_Tournament_Play : MonoBehaviour
{
    /// <summary>
    /// Runs before Start, so the battle mode and rule set here are already in place when Set_Title
    /// reads m_BattleRule to pick the subtitle text.
    /// </summary>
    private void Awake()
    {
        // Story mode accepts input from whichever pad acts (Any), while other modes listen to
        // every pad (All); every dialog opened later inherits this port.
        if (GlobalParam.IsStoryMode())
            this.padPort = PadPort.Any;
        else
            this.padPort = PadPort.All;

        this.language = (int)SaveData.GetLanguage();
        Cursor.visible = true;

        Menu_SoundManager.StopBGM();
        Menu_SoundManager.Change_BGM_Progress(MenuBGM.MATCH_INTERVAL);
        Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);

        // The top marker stays hidden until Set_TournamentList has positioned it over the bracket.
        this.Obj_MarkTop = GameObject.Find("UI_Root/UI_Camera/Scroll_List/Corner_Left_Base/Mark_Top");
        this.Obj_MarkTop.SetActive(false);
        // Resuming a saved tournament clears the finish and rematch flags once and reloads config
        // data; the flag is reset here so a later visit to this scene does not repeat the reload.
        if (GlobalParam.Continue_Tournament == true)
        {
            GlobalParam.Continue_Tournament = false;
            GlobalParam.flg_Tornament_Finish = false;
            GlobalParam.flg_Tornament_Rematch = false;
            GlobalParam.Load_ConfigData();
        }
        GlobalParam.m_BattleMode = GlobalParam.BattleMode.Tournament;
        GlobalParam.m_BattleRule = GlobalParam.TournamentData.battle_rule;
    }

    /// <summary>
    /// Coroutine Start. The component is disabled until the end so that Update, whose Init_0 step
    /// needs prefab_EntryPlate, Obj_SelectMenu and the cursor objects, cannot run against
    /// half-built state.
    /// </summary>
    private System.Collections.IEnumerator Start()
    {
        this.enabled = false;
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/prefab_Title_Name", asset => prefab_Title_Name = asset as GameObject));
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_OK", asset => prefab_DialogOK = asset as GameObject));

        // Needs prefab_Title_Name, so it must follow the first asset load above.
        this.Set_TounamentName();
        // A belt number of -1 means this is not a title tournament. If the save slot holds no belt
        // data, the number is reset to -1, and the null BeltData assigned just before makes
        // Set_TitleMatch_Name skip the title label.
        if (GlobalParam.TournamentData.Belt_No_Tournament != -1)
        {
            TitleMatch_Data belt = SaveData.inst.titleMatch_Data[GlobalParam.TournamentData.Belt_No_Tournament];
            GlobalParam.TitleMatch_BeltData = belt;
            if (belt == null)
                GlobalParam.TournamentData.Belt_No_Tournament = -1;
        }

        GlobalParam.Check_EditRing();
        GlobalParam.Check_EditReferee();

        // The next match is resolved before the final-match check, so that
        // Tournament_Check_FinalMatch and the later Tournament_MatchSide reads in Set_Wrestler see
        // the current pairing.
        GlobalParam.Tournament_Get_NextMatch_ConditionJudgment();
        GlobalParam.Debug_MatchList();

        this.flg_MatchFinish = false;

        // Once the final has been decided, auto progress is switched off, so Update_Selecting
        // never starts another match on its own.
        if (GlobalParam.Tournament_Check_FinalMatch() == true)
        {
            flg_MatchFinish = true;
            GlobalParam.TournamentData.flg_AutoProgress = false;
        }

        var GuideObj = GameObject.Find("Guide");

        if (GuideObj != null)
            this.GuideScript = GuideObj.GetComponent<Guide>();

        this.ngui = Menu_ResourceManager.Get_Ngui();
        // Local copy of the 32-slot issue table. Set_Wrestler clears and refills it before
        // building the bracket.
        this.IssueTable = new int[32];

        for (int i = 0; i < 32; i++)
            this.IssueTable[i] = GlobalParam.TournamentData.IssueTable[i];

        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/prefab_EntryPlate", asset => prefab_EntryPlate = asset as GameObject));

        this.Obj_EntryPlate = new GameObject[32];

        this.Set_Title();

        var menu_root = GameObject.Find("UI_Root/UI_Camera/Dialog_TournamentPlay/BasePlane").transform;
        this.icon_AutoCancel = menu_root.Find("CancelAuto").gameObject;
        this.Obj_SelectMenu = new GameObject[SELECT_MAX];
        this.Obj_SelectMenu[0] = menu_root.Find("Button1").gameObject;
        this.Obj_SelectMenu[1] = menu_root.Find("Button2").gameObject;
        this.Obj_SelectMenu[2] = menu_root.Find("Button3").gameObject;

        foreach (GameObject btn in this.Obj_SelectMenu)
            Ngui_Lib.AddBoxCollider(btn);

        // Normal layout: three buttons (auto, save, back), with focus starting on the bracket.
        // Button4 only belongs to the finished layout.
        if (flg_MatchFinish == false)
        {
            this.Set_Text(this.Obj_SelectMenu[1], 1);
            this.Set_Text(this.Obj_SelectMenu[2], 2);
            var btn4 = menu_root.Find("Button4").gameObject;
            btn4.SetActive(false);
            this.flg_ActiveSide = MenuFocus.TournamentTable;
            this.UpdateAutoPlayButton();
        }
        else
        {
            // Finished layout: the three buttons are hidden and slot 0 is rebound to Button4.
            // SELECT_MAX becomes 1, so every loop over Obj_SelectMenu and every cursor wrap sees
            // only that one button. The background shrinks to a 406 x 63 panel.
            this.Obj_SelectMenu[0].SetActive(false);
            this.Obj_SelectMenu[1].SetActive(false);
            this.Obj_SelectMenu[2].SetActive(false);
            this.Obj_SelectMenu[0] = menu_root.Find("Button4").gameObject;
            Ngui_Lib.AddBoxCollider(this.Obj_SelectMenu[0]);
            this.Set_Text(this.Obj_SelectMenu[0], 3);
            this.SELECT_MAX = 1;
            this.flg_ActiveSide = MenuFocus.Menu;
            var bg_plane = menu_root.Find("BG_Plane").gameObject;
            var sprite = bg_plane.GetComponent<UISprite>();
            var widget = sprite.GetComponent<UIWidget>();
            widget.width = 400 + 6;
            widget.height = 50 + 13;
            bg_plane.transform.localPosition = new Vector3(0f, 5.25f, 0f);
            this.icon_AutoCancel.SetActive(false);
        }

        this.Obj_CursorUp = GameObject.Find("UI_Camera/Obj_CursorUp");
        this.Obj_CursorDown = GameObject.Find("UI_Camera/Obj_CursorDown");
        this.Obj_CursorUp.SetActive(false);
        this.Obj_CursorDown.SetActive(false);

        // Highlights the button at Menu_Cursor_Pos (0 at this point). This has to come after
        // SELECT_MAX is final.
        this.Update_Menu();

        this.enabled = true;
    }

    /// <summary>
    /// Chooses the guide line by focus. On the menu side before the final, the id is offset by
    /// Menu_Cursor_Pos, so each button gets its own consecutive info entry starting at
    /// infoh_009_01.
    /// </summary>
    private void UpdateGuideText ( )
    {
        if ( this.flg_ActiveSide == MenuFocus.Menu ) 
        {
            if ( this.GuideScript != null )
            {
                if ( GlobalParam.Tournament_Check_FinalMatch () == false )
                    this.GuideScript.SetInfoh ( GlobalParam.IFH_VAL.infoh_009_01 + Menu_Cursor_Pos );
                else
                    this.GuideScript.SetInfoh ( GlobalParam.IFH_VAL.infoh_012_03 );
            }
        }
        else
        {
            if ( this.GuideScript != null )
                this.GuideScript.SetInfoh ( GlobalParam.Tournament_Check_FinalMatch () ? GlobalParam.IFH_VAL.infoh_012_02 : GlobalParam.IFH_VAL.infoh_012_01 );
        }
    }

    private void Set_Title()
    {
        Vector3 pos = Vector3.zero;
        Ngui_Lib.POS info = Ngui_Lib.POS.CC;

        pos.x = -230f;
        pos.y = 310f;
        this.Obj_Title = new GameObject();
        this.ngui.create_sprite(this.Obj_Title, "Obj_Title", "title_12", pos, 1, info);

        // Row index is the language and column is the battle rule, so m_BattleRule must already be
        // set (Awake does this).
        string type = StringData.MatchType[this.language, (int)GlobalParam.m_BattleRule];

        this.Obj_SubTitle = GameObject.Find("Label_SubTitle");
        Ngui_Lib.setText(this.Obj_SubTitle, type);
    }

    /// <summary>
    /// Rebuilds the bracket from scratch. It deletes the old objects, zeroes the 32-entry issue
    /// table, hands it to GlobalParam.Tournament_Set_IssueTable, and then creates the bracket from
    /// that array and Regist_Wrestler. Regist_Wrestler must already hold FrameCount.
    /// </summary>
    private void Set_Wrestler()
    {
        this.script_Generate_Tournament.Delete_Object();

        for (int i = 0; i < 32; i++)
            this.IssueTable[i] = 0;

        GlobalParam.Tournament_Set_IssueTable(this.IssueTable);

        this.script_Generate_Tournament.Create(this.Regist_Wrestler, this.IssueTable, true);
        this.remainingMatchList_InCurrentStage = GlobalParam.Tournament_GetRemainingMatchList_InCurrentStage();
        
        // For a rematch the pair comes from the stored match card of the rematch group. Otherwise
        // it comes from the next-match sides found in Start.
        if (GlobalParam.flg_Tornament_Rematch == true)
        {
            int no = GlobalParam.Tornament_Rematch_Group;
            this.battle_ready_no1 = GlobalParam.TournamentData.Match_Card[no].Slot_Blue;
            this.battle_ready_no2 = GlobalParam.TournamentData.Match_Card[no].Slot_Red;
        }
        else
        {
            this.battle_ready_no1 = GlobalParam.Tournament_MatchSide[0];
            this.battle_ready_no2 = GlobalParam.Tournament_MatchSide[1];
        }

        // The list cursor starts on the lower-numbered of the two entries. For example, entries 5
        // and 4 put the cursor on 4. A result outside 0..Regist_Wrestler-1, such as -1 from an
        // empty side, falls back to 0.
        if (this.battle_ready_no1 < this.battle_ready_no2)
            this.List_Cursor_Pos = this.battle_ready_no1;
        else
            this.List_Cursor_Pos = this.battle_ready_no2;

        if (this.List_Cursor_Pos < 0 || this.List_Cursor_Pos >= this.Regist_Wrestler)
            this.List_Cursor_Pos = 0;
    }

    /// <summary>
    /// Only Japanese gets these hard-coded labels; other languages keep the prefab's label text.
    /// Index 3 is the finished-layout button, which shares the back label with index 2.
    /// </summary>
    private void Set_Text(GameObject obj, int index)
    {
        if (this.language != (int)Language.JP)
            return;
        
        string[] str = new string[ 4 ] { "自動進行", "セーブ", "戻る", "戻る" };

        GameObject txt = obj.transform.Find("Label").gameObject;
        Ngui_Lib.setText(txt, str[index]);
    }

    /// <summary>
    /// Builds the bracket screen in the Init_0 state. All 32 entry plates are created 60 units
    /// apart, starting at y = -120, whatever FrameCount is, so the mouse loops over 32 plates
    /// always have objects to compare against.
    /// </summary>
    private void Set_TournamentList()
    {
        this.Regist_Wrestler = GlobalParam.TournamentData.FrameCount;

        GameObject obj = GameObject.Find("UI_Camera/Scroll_List/Corner_Left_Base");
        Vector3 pos = new Vector3(0f, -120f, 0f);
        float diff = 60f;

        for (int i = 0; i < 32; i++)
        {
            this.Obj_EntryPlate[i] = Instantiate(this.prefab_EntryPlate) as GameObject;
            this.Obj_EntryPlate[i].transform.parent = obj.transform;

            this.Obj_EntryPlate[i].name = "Plate" + (i + 1);

            this.Obj_EntryPlate[i].transform.localPosition = pos;
            this.Obj_EntryPlate[i].transform.localScale = Vector3.one;
            Ngui_Lib.AddBoxCollider(this.Obj_EntryPlate[i]);

            pos.y -= diff;
        }

        // The Generate_Tournament component is added here and then reached through
        // Generate_Tournament.inst. Set_Wrestler and every later call rely on
        // script_Generate_Tournament being set at this point.
        this.script_Generate_Tournament = this.gameObject.AddComponent<Generate_Tournament>();
        Generate_Tournament.inst.Init_Tournament();
        this.Set_Wrestler();

        // Passing true skips the next-match icon on this first draw; Active_Menu(false) below
        // draws it once focus is on the bracket.
        this.UpdateEntryPlate(this.List_Cursor_Pos, true);

        this.Obj_MarkTop.SetActive(true);
        this.Obj_MarkTop.transform.localPosition = this.script_Generate_Tournament.Get_TopPosition();

        Set_TitleMatch_Name();
        this.Update_ScrollCursor();

        // Frees assets left over from the previous scene after the bracket objects exist; this is
        // a one-time cost during the faded-out init.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        bool flg = false;
        if (this.flg_ActiveSide == MenuFocus.Menu)
            flg = true;

        this.Active_Menu(flg);
    }

    /// <summary>
    /// Runs once in Init_1. When the tournament is decided, it highlights the champion's entry,
    /// scrolls to it, and moves the list cursor there. Otherwise it scrolls to the lower-numbered
    /// entry of the ready pair and, on a rematch, marks the blue-side plate.
    /// </summary>
    private void Set_NextButtle()
    {
        if (this.flg_MatchFinish == true)
        {
            int win_idx = GlobalParam.Tournament_GetChampionEntryIdx();
            this.script_Generate_Tournament.Set_Pickup_Plane(win_idx);
            this.script_Generate_Tournament.Update_Plane_Force_Move(win_idx);
            this.List_Cursor_Pos = win_idx;
        }
        else
        {
            if (this.battle_ready_no1 < this.battle_ready_no2)
                this.script_Generate_Tournament.Update_Plane_Force_Move(this.battle_ready_no1, true);
            else
                this.script_Generate_Tournament.Update_Plane_Force_Move(this.battle_ready_no2, true);

            if (GlobalParam.flg_Tornament_Rematch == true)
            {
                this.script_Generate_Tournament.Set_RematchPlane(this.battle_ready_no1);
            }
        }
    }

    public void Update_ListElement()
    {
        script_Generate_Tournament.Update_EntryName(TagType.Unknown);
    }

    /// <summary>
    /// Resets every button to the off texture and then marks the current one active.
    /// Menu_Cursor_Pos must be below SELECT_MAX or the index throws.
    /// </summary>
    private void Update_Menu()
    {
        for (int i = 0; i < this.SELECT_MAX; i++)
        {
            this.ngui.changeTexture(this.Obj_SelectMenu[i], "button_012_off");
        }
        this.ngui.changeTexture(this.Obj_SelectMenu[this.Menu_Cursor_Pos], "button_012_active");
    }

    /// <summary>
    /// flg true means the side menu has focus: buttons are drawn at full colour and the bracket
    /// plates are dimmed, while false does the reverse. Button1 is looked up once and recoloured
    /// separately, because slot 0 may have been rebound to Button4.
    /// </summary>
    private void Active_Menu(bool flg)
    {
        Color col = this.col_def;
        if (flg == false)
            col = this.col_unselect;

        for (int i = 0; i < this.SELECT_MAX; i++)
            Ngui_Lib.change_color(this.Obj_SelectMenu[i], col);

        if (this.Obj_Button1 == null)
            this.Obj_Button1 = GameObject.Find("Dialog_TournamentPlay/BasePlane/Button1");

        Ngui_Lib.change_color(this.Obj_Button1, col);
        this.script_Generate_Tournament.SetActiveEntryPlates(!flg, this.List_Cursor_Pos);

        // When the bracket gets focus, the plate under List_Cursor_Pos is refreshed with the
        // next-match icon and the scroll arrows are re-evaluated. When the menu gets focus, the
        // arrows are hidden.
        if (flg == false)
        {
            this.UpdateEntryPlate(this.List_Cursor_Pos, false);
        }

        if (flg == true)
        {
            this.Obj_CursorUp.SetActive(false);
            this.Obj_CursorDown.SetActive(false);
        }
        else
        {
            this.Update_ScrollCursor();
        }
    }

    /// <summary>
    /// Bobs the scroll arrows outward from y 215 and -275 by a distance that decays by 10% per
    /// frame. Below 1 it resets to 10, so each cycle lasts about 22 frames (10 * 0.9^22 ≈ 0.98). It
    /// starts at 0 and jumps to 10 on the first frame. The timing is frame-based, not time-based.
    /// </summary>
    private void Update_ScrollCursor_Anim()
    {
        Vector3 pos = this.Obj_CursorUp.transform.localPosition;
        pos.y = 215 + this.Scroll_Anim;
        this.Obj_CursorUp.transform.localPosition = pos;

        pos = this.Obj_CursorDown.transform.localPosition;
        pos.y = -275 - this.Scroll_Anim;
        this.Obj_CursorDown.transform.localPosition = pos;

        this.Scroll_Anim *= 0.9f;
        if (this.Scroll_Anim < 1)
            this.Scroll_Anim = 10;
    }

    /// <summary>
    /// Brackets of 8 or fewer entries never scroll, so the arrows are left as they are.
    /// </summary>
    private void Update_ScrollCursor()
    {
        if (GlobalParam.TournamentData.FrameCount <= 8)
            return;

        int index = this.script_Generate_Tournament.Scroll_Rect_Top;

        if (index == 0)
            this.Obj_CursorUp.SetActive(false);
        else
            this.Obj_CursorUp.SetActive(true);

        // The down arrow disappears once the top row passes Regist_Wrestler - 9. For example, with
        // 16 entries it shows for tops 0 to 7 and hides at 8.
        if (index > this.Regist_Wrestler - 1 - 8)
            this.Obj_CursorDown.SetActive(false);
        else
            this.Obj_CursorDown.SetActive(true);
    }

    /// <summary>
    /// Starts the fade. The scene switch is deferred to the WaitFadeOut and NextScene states of
    /// Update, and changing Seq also stops Update_Selecting from running again.
    /// </summary>
    private void Exit( NextScene next )
    {
        this.nextScene = next;
        Fade.inst.FadeOut(10);
        this.Seq = MenuSeq.WaitFadeOut;
    }

    /// <summary>
    /// Acts on the button under Menu_Cursor_Pos. In the finished layout, the single button always
    /// leads back to the main menu.
    /// </summary>
    private void Select_Menu()
    {
        if ( this.flg_MatchFinish == true )
        {
            this.Exit ( NextScene.MainMenu );
            return;
        }

        switch ( this.Menu_Cursor_Pos )
        {
        case 0:
            // Turning auto progress on arms a one-second InputDelay_AutoProgress, which
            // Update_Selecting counts down before it lets an auto match start. Turning it off
            // clears that delay.
            if ( GlobalParam.TournamentData.flg_AutoProgress == true )
            {
                GlobalParam.TournamentData.flg_AutoProgress = false;
                this.InputDelay_AutoProgress = 0f;
            }
            else
            {
                GlobalParam.TournamentData.flg_AutoProgress = true;
                this.InputDelay_AutoProgress = 1f;
            }
            this.UpdateAutoPlayButton();

            if (GlobalParam.TournamentData.flg_AutoProgress == true)
                WakeupDialog_OK(StringData.LeagueTournament_AutoMatchEnabled_Steam[language]);
        break;
        case 1:
            // The saving dialog has no button and is closed by the Saving state once SaveData
            // stops saving. msgWait holds DispSavingWindow for 7 Update frames before
            // Save_ProgressData is called.
            this.WakeupDialog_OK(StringData.Tournament_Saving[this.language], false);
            this.msgWait = 7;
            this.Seq = MenuSeq.DispSavingWindow;
        break;
        case 2:
            this.Wakeup_Dialog_Exit();
        break;
        }
    }

    /// <summary>
    /// Runs only in the Selecting state when auto progress is not firing. Mouse handling comes
    /// before the flg_Dialog_Open gate, so the pointer is still processed while pad input is
    /// blocked.
    /// </summary>
    private void Update_Input()
    {
        this.Wrestler_List_Mouse_Input ();

        if (this.flg_Dialog_Open == true)
            return;

        // Left, right, or Y swap focus between the side menu and the bracket, and nothing else is
        // handled in the same frame.
        if ( GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorLeft)
                || GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorRight)
                || GamePadMan.GetButtonDown ( this.padPort, ButtonAct.YButton ) )
        {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );

            if ( this.flg_ActiveSide == MenuFocus.Menu )
            {
                this.flg_ActiveSide = MenuFocus.TournamentTable;
                this.Active_Menu ( false );
            }
            else
            {
                this.flg_ActiveSide = MenuFocus.Menu;
                this.Active_Menu ( true );
            }
            return;
        }

        if ( this.flg_ActiveSide == MenuFocus.Menu )
        {
            if ( GamePadMan.GetButtonDown ( this.padPort, ButtonAct.Confirm ) )
            {
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                this.Select_Menu();
            }
            else if ( GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorUp) )
            {
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
                this.Menu_Cursor_Pos--;
                if ( this.Menu_Cursor_Pos < 0 )
                    this.Menu_Cursor_Pos = SELECT_MAX - 1;
                this.Update_Menu();
            }
            else if ( GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorDown) )
            {
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
                this.Menu_Cursor_Pos++;
                if ( this.Menu_Cursor_Pos >= SELECT_MAX )
                    this.Menu_Cursor_Pos = 0;
                this.Update_Menu();
            }
            else if ( GamePadMan.GetButtonDown(this.padPort, ButtonAct.Cancel) )
            {
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE );

                // Cancel on the menu works in two steps: the first press moves the cursor to the
                // exit button, and a second press there acts. In the normal layout that button is
                // back (index 2, which equals SELECT_MAX-1) and opens the exit dialog. In the
                // finished layout it is index 0, which leaves directly.
                if (flg_MatchFinish == true)
                {
                    if (this.Menu_Cursor_Pos == 0)
                        this.Exit(NextScene.MainMenu);
                    else
                        this.Menu_Cursor_Pos = 0;
                }
                else
                {
                    if (this.Menu_Cursor_Pos == 2)
                        this.Wakeup_Dialog_Exit();
                    else
                        this.Menu_Cursor_Pos = SELECT_MAX - 1;
                }
                this.Update_Menu();
            }
        }
        else
        {
            // Confirm on the bracket starts a match. Set_BattleParam later decides whether the
            // pairing comes from the cursor's entry or the stored ready pair.
            if ( !flg_MatchFinish && GamePadMan.GetButtonDown(this.padPort, ButtonAct.Confirm) )
            {
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                this.Exit ( NextScene.Match );
                return;
            }

            // Cancel from the bracket returns focus to the menu and puts the cursor on the exit
            // button, matching the menu's cancel target.
            if ( GamePadMan.GetButtonDown(this.padPort, ButtonAct.Cancel) )
            {
                this.flg_ActiveSide = MenuFocus.Menu;
                this.Active_Menu(true);

                if (flg_MatchFinish == true)
                    this.Menu_Cursor_Pos = 0;
                else
                    this.Menu_Cursor_Pos = 2;

                this.Update_Menu();
                return;
            }

            if ( GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorUp) )
            {
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
                // The list cursor wraps within the Regist_Wrestler entries.
                this.List_Cursor_Pos--;
                if ( this.List_Cursor_Pos < 0 )
                    this.List_Cursor_Pos = this.Regist_Wrestler - 1;

                int old_top = this.script_Generate_Tournament.Scroll_Rect_Top;
                this.UpdateEntryPlate(this.List_Cursor_Pos, false);
                
                // If moving the cursor scrolled the list, mouse_pos is shifted by the same amount
                // so it keeps pointing at the plate under the pointer. For example, mouse_pos 5
                // with the top moving from 0 to 1 becomes 6. flg_change_mouse_pos makes
                // Wrestler_List_Mouse_Input skip its work while it is set.
                if (old_top != this.script_Generate_Tournament.Scroll_Rect_Top)
                {
                    if (Menu_MouseInput.flg_keep_cursor == true)
                        return;

                    this.script_Generate_Tournament.flg_change_mouse_pos = true;
                    if ( mouse_pos == -1 )
                        return;

                    mouse_pos = mouse_pos - old_top + script_Generate_Tournament.Scroll_Rect_Top;
                }
            }
            else if ( GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorDown) )
            {
                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
                this.List_Cursor_Pos++;
                if ( this.List_Cursor_Pos >= this.Regist_Wrestler )
                    this.List_Cursor_Pos = 0;

                var old_top = this.script_Generate_Tournament.Scroll_Rect_Top;
                this.UpdateEntryPlate(this.List_Cursor_Pos, false);

                if (old_top != this.script_Generate_Tournament.Scroll_Rect_Top)
                {
                    if (Menu_MouseInput.flg_keep_cursor == true)
                        return;

                    this.script_Generate_Tournament.flg_change_mouse_pos = true;
                    if ( mouse_pos == -1 )
                        return;

                    mouse_pos = mouse_pos - old_top + script_Generate_Tournament.Scroll_Rect_Top;
                }
            }
        }
    }

    /// <summary>
    /// Hover and click handling for the side menu buttons. With nothing under the pointer, both
    /// hover trackers are cleared; mouse_pos -1 means no plate is hovered.
    /// </summary>
    private void Dialog_Mouse_Input()
    {
        if ( Menu_MouseInput.Check_HitObject () == false )
        {
            this.Obj_Hit = null;
            this.mouse_pos = -1;
            return;
        }

        for ( int i = 0; i < this.SELECT_MAX; i++ )
        {
            if ( this.Obj_SelectMenu[i] == Menu_MouseInput.GetHiTObject() )
            {
                // A click focuses the menu, moves the cursor if needed, and runs the button at
                // once, just as Confirm would.
                if ( Input.GetMouseButtonDown(0) )
                {
                    this.flg_ActiveSide = MenuFocus.Menu;

                    if ( Menu_Cursor_Pos != i )
                    {
                        this.Menu_Cursor_Pos = i;

                        this.Update_Menu();
                        this.Active_Menu ( true );
                    }

                    Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                    this.Select_Menu();
                    break;
                }

                // Obj_Hit remembers the last hovered button, so the cursor sound plays once per
                // new hover and not every frame.
                if ( this.Obj_Hit == Menu_MouseInput.GetHiTObject() )
                    continue;

                // Hovering the button that is already selected while the menu has focus is only
                // recorded. Anything else moves focus and the cursor to it with a sound.
                if ( Menu_Cursor_Pos == i )
                {
                    this.Obj_Hit = Menu_MouseInput.GetHiTObject();
                    if ( this.flg_ActiveSide == MenuFocus.Menu )
                        continue;
                }

                Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );

                this.flg_ActiveSide = MenuFocus.Menu;
                this.Obj_Hit = Menu_MouseInput.GetHiTObject();
                this.Menu_Cursor_Pos = i;
                this.Update_Menu();
                this.Active_Menu ( true );
            }
        }
    }

    /// <summary>
    /// Handles the pointer over the 32 bracket plates, after the menu buttons. All of it is skipped
    /// while the bracket is repositioning the mouse after a keyboard scroll.
    /// </summary>
    private void Wrestler_List_Mouse_Input()
    {
        if ( this.script_Generate_Tournament.flg_change_mouse_pos == true )
            return;

        this.Dialog_Mouse_Input ();

        for ( int i = 0; i < 32; i++ )
        {
            if ( this.Obj_EntryPlate[i] == Menu_MouseInput.GetHiTObject() )
            {
                // Clicking any plate moves the cursor there and starts a match unless the
                // tournament is decided. Set_BattleParam then uses that cursor position to choose
                // the pair.
                if ( Input.GetMouseButtonDown(0) )
                {
                    this.flg_ActiveSide = MenuFocus.TournamentTable;

                    if ( List_Cursor_Pos != i )
                    {
                        this.List_Cursor_Pos = i;

                        this.Active_Menu ( false );
                    }

                    Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );

                    if (!flg_MatchFinish)
                        this.Exit(NextScene.Match);
                    break;
                }

                // The wheel scrolls the bracket only while the pointer is over a plate.
                script_Generate_Tournament.ScrollWheel();

                // mouse_pos works like Obj_Hit for the plates: the same plate hovered again does
                // nothing, and the selected plate hovered while the bracket has focus is only
                // recorded.
                if ( this.mouse_pos == i )
                    continue;

                if ( List_Cursor_Pos == i )
                {
                    this.mouse_pos = i;
                    if ( this.flg_ActiveSide == MenuFocus.TournamentTable )
                        continue;
                }

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

                this.flg_ActiveSide = MenuFocus.TournamentTable;

                this.mouse_pos = i;

                this.List_Cursor_Pos = i;

                this.Active_Menu(false);
            }
        }
    }

    /// <summary>
    /// Redraws the entry plate and arrows, then points the next-match icon at the cursor's entry
    /// when it has a match left in this stage, or else at the first remaining one. For example,
    /// with remaining [2, 6], cursor 6 marks 6 and cursor 3 marks 2. With next_match_off true, or
    /// no remaining matches, the icon is left untouched.
    /// </summary>
    private void UpdateEntryPlate ( int entry_idx, bool next_match_off )
    {
        this.script_Generate_Tournament.UpdateEntryPlate( entry_idx );
        this.Update_ScrollCursor();

        if (next_match_off == false && this.remainingMatchList_InCurrentStage.Count > 0)
        {
            int matchNo = -1;
            if (this.remainingMatchList_InCurrentStage.IndexOf(entry_idx) >= 0)
                matchNo = entry_idx;
            else
                matchNo = this.remainingMatchList_InCurrentStage[0];

            this.script_Generate_Tournament.UpdateNextMatchIcon(matchNo);
        }
    }

    /// <summary>
    /// Loads the next scene once and holds activation until the caller is ready. For scenes other
    /// than Match, it fades out first. It releases the wrestler models, waits for progress 0.9
    /// (where Unity holds loading while activation is off), runs onLoad, and then activates.
    /// script_WrestlerDraw is set by Check_Champion in Init_1 before that method can return early.
    /// </summary>
    private System.Collections.IEnumerator LoadNextExclusion(string _scene_name, System.Action<string> onLoad = null)
    {
        if (this.asyncEx == null)
        {
            this.asyncEx = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(_scene_name);
        }
        
        this.asyncEx.allowSceneActivation = false;

        if (_scene_name != "Match")
        {
            Fade.GetInst().FadeOut(10);
            while (Fade.GetInst().IsFadeFinish() == false)
			    yield return new WaitForSeconds(0.0f);
        }
        
        this.script_WrestlerDraw.ReleaseWrestler();

        while (this.asyncEx.progress < 0.9f)
            yield return new WaitForSeconds(0.0f);
        if (onLoad != null) onLoad(_scene_name);
        this.asyncEx.allowSceneActivation = true;
        if (_scene_name != "Match" && _scene_name != "Scene_TournamentEntry" && _scene_name != "Scene_MainMenu")
            Fade.GetInst().FadeIn(10);

        // The first pass sets sceneLoadEndFlag and yields the operation. A pass that finds the
        // flag set clears both the operation and the flag and ends instead.
        if (this.sceneLoadEndFlag == true)
        {
            this.asyncEx = null;
            this.sceneLoadEndFlag = false;
            yield break;
        }
        this.sceneLoadEndFlag = true;
        yield return asyncEx;
    }

    /// <summary>
    /// Builds the confirmation dialog for leaving the tournament from a synchronously loaded
    /// prefab. Check_Dialog_Exit polls it every frame until it closes.
    /// </summary>
    private void Wakeup_Dialog_Exit()
    {
        var load_dialog = Resources.Load("Interface/Prefab/Dialog_Select", typeof(GameObject)) as GameObject;
        var obj = Instantiate (load_dialog) as GameObject;
        this.script_Dialog_Exit = obj.GetComponent<Dialog_Select> ();
        this.script_Dialog_Exit.SetPadPort(this.padPort);
        this.script_Dialog_Exit.Set_Label ( message[this.language] );
        this.script_Dialog_Exit.Set_ButtonLabel ( StringData.Decide[this.language], StringData.Cancel[this.language] );

        this.script_Dialog_Exit.Set_FontSize(19);
    }

    /// <summary>
    /// Returns true while the exit dialog is still open, which blocks the rest of Update_Selecting.
    /// Once it closes, a positive result starts the fade to the main menu, and the dialog is
    /// destroyed either way.
    /// </summary>
    private bool Check_Dialog_Exit()
    {
        if ( this.script_Dialog_Exit == null )
            return false;

        if (this.script_Dialog_Exit.flg_Active == true)
            return true;

        if (this.script_Dialog_Exit.GetResult() == true)
            this.Exit(NextScene.MainMenu);

        Destroy(this.script_Dialog_Exit.gameObject);
        this.script_Dialog_Exit = null;
        return false;
    }

    /// <summary>
    /// With sw false the dialog shows no button, so only code can close it; the save flow relies on
    /// this.
    /// </summary>
    private void WakeupDialog_OK(string txt, bool sw = true)
    {
        GameObject obj = GameObject.Instantiate(this.prefab_DialogOK) as GameObject;
        this.dialogOK = obj.GetComponent<Dialog_OK>();
        this.dialogOK.SetPadPort(this.padPort);
        this.dialogOK.Set_Label( txt );
        this.dialogOK.Set_FontSize(19);

        if (sw == false)
            this.dialogOK.Set_DisableButton(true);
    }

    private void CloseDialog_OK()
    {
        if (this.dialogOK != null)
        {
            Destroy(this.dialogOK.gameObject);
            this.dialogOK = null;
        }
    }

    /// <summary>
    /// Returns true while the OK dialog is open, which blocks input. Once the player dismisses it,
    /// it is destroyed here on the next frame.
    /// </summary>
    private bool UpdateDialog_OK()
    {
        if (this.dialogOK == null)
            return false;

        if (this.dialogOK.flg_Active == true)
            return true;

        this.CloseDialog_OK();

        return false;
    }

    /// <summary>
    /// Writes one match slot. An invalid wrestler clears the slot with an invalid controller and
    /// the fixed values shown; otherwise the entry's controller, costume, and stats are copied as
    /// they are.
    /// </summary>
    private void Regist_TournamentWrestler(int slot_idx, WrestlerID w_idx, MenuPadKind w_ctrl, int cos, float life, float sp, float hp_neck, float hp_arm, float hp_waist, float hp_leg)
    {
        if ( w_idx == WrestlerID.Invalid )
        {
            GlobalParam.Set_WrestlerData ( slot_idx, MenuPadKind.Invalid, WrestlerID.Invalid, false, 0, 65535, 65535, 65535, 65535, 65535, 65535);
        }
        else
        {
            GlobalParam.Set_WrestlerData ( slot_idx, w_ctrl, w_idx, false, cos, life, sp, hp_neck, hp_arm, hp_waist, hp_leg );
        }
    }

    /// <summary>
    /// Builds the match settings just before the Match scene loads. The default pair is the ready
    /// pair from Set_Wrestler. When the list cursor sits on an entry that still has a match in this
    /// stage (and this is not a rematch), the pair becomes that entry and its opponent, lower
    /// number first. For example, cursor 5 against opponent 4 gives no1 = 4 and no2 = 5.
    /// </summary>
    private void Set_BattleParam ()
    {
        int no_0 = this.battle_ready_no1;
        int no_1 = this.battle_ready_no2;

        if (this.remainingMatchList_InCurrentStage != null && GlobalParam.flg_Tornament_Rematch == false)
        {
            bool hit = false;
            foreach (var matchNo in this.remainingMatchList_InCurrentStage)
            {
                if (this.List_Cursor_Pos == matchNo)
                {
                    hit = true;
                    break;
                }
            }

            if (hit == true)
            {
                battle_ready_no1 = this.List_Cursor_Pos;
                battle_ready_no2 = GlobalParam.Tournament_GetOpponentEntry(battle_ready_no1);

                if (battle_ready_no1 > battle_ready_no2)
                {
                    int tmp = battle_ready_no2;
                    battle_ready_no2 = battle_ready_no1;
                    battle_ready_no1 = tmp;
                }
                no_0 = this.battle_ready_no1;
                no_1 = this.battle_ready_no2;
            }
        }

        GlobalParam.Set_Tournament_Battle_GroupNo ( battle_ready_no1, battle_ready_no2 );
        
        GlobalParam.Set_MatchSetting_Rule ();

        // When COM skipping is enabled, a match where neither team includes a pad-controlled
        // wrestler is played fast-forward.
        if (GlobalParam.TournamentData.isComSkip)
        {
            if (!(   GlobalParam.TournamentData.RegistData[battle_ready_no1].IsIncludedPadControlWrestler()
                  || GlobalParam.TournamentData.RegistData[battle_ready_no2].IsIncludedPadControlWrestler()))
            {
                GlobalWork.GetInst().MatchSetting.isFastForwardMatch = true; // 倍速
            }
        }

        // Slots 0 to 3 take the four members of the lower-numbered entry and slots 4 to 7 the
        // higher one. Set_MatchSetting_Wrestler must follow these writes.
        GlobalParam.TOURNAMENT_REGIST_DATA data;
        data = GlobalParam.TournamentData.RegistData[no_0];

        Regist_TournamentWrestler ( 0, data.wrestler_idx0, data.ctrl_idx0, data.costume_idx0, data.life0, data.sp0, data.hp_neck0, data.hp_arm0, data.hp_waist0, data.hp_leg0 );
        Regist_TournamentWrestler ( 1, data.wrestler_idx1, data.ctrl_idx1, data.costume_idx1, data.life1, data.sp1, data.hp_neck1, data.hp_arm1, data.hp_waist1, data.hp_leg1 );
        Regist_TournamentWrestler ( 2, data.wrestler_idx2, data.ctrl_idx2, data.costume_idx2, data.life2, data.sp2, data.hp_neck2, data.hp_arm2, data.hp_waist2, data.hp_leg2 );
        Regist_TournamentWrestler ( 3, data.wrestler_idx3, data.ctrl_idx3, data.costume_idx3, data.life3, data.sp3, data.hp_neck3, data.hp_arm3, data.hp_waist3, data.hp_leg3 );
        
        data = GlobalParam.TournamentData.RegistData[no_1];

        Regist_TournamentWrestler ( 4, data.wrestler_idx0, data.ctrl_idx0, data.costume_idx0, data.life0, data.sp0, data.hp_neck0, data.hp_arm0, data.hp_waist0, data.hp_leg0 );
        Regist_TournamentWrestler ( 5, data.wrestler_idx1, data.ctrl_idx1, data.costume_idx1, data.life1, data.sp1, data.hp_neck1, data.hp_arm1, data.hp_waist1, data.hp_leg1 );
        Regist_TournamentWrestler ( 6, data.wrestler_idx2, data.ctrl_idx2, data.costume_idx2, data.life2, data.sp2, data.hp_neck2, data.hp_arm2, data.hp_waist2, data.hp_leg2 );
        Regist_TournamentWrestler ( 7, data.wrestler_idx3, data.ctrl_idx3, data.costume_idx3, data.life3, data.sp3, data.hp_neck3, data.hp_arm3, data.hp_waist3, data.hp_leg3 );

        GlobalParam.Set_MatchSetting_Wrestler ();
        GlobalParam.Check_Tournament_EndMatch ();
    }

    /// <summary>
    /// Shows the belt name label only for title tournaments. This runs in Init_0, after
    /// Set_TounamentName, so script_title_name ends up pointing at this label when a belt exists.
    /// </summary>
    private void Set_TitleMatch_Name()
    {
        if (GlobalParam.TitleMatch_BeltData == null)
            return;

        this.Obj_TitleMatch_Name = Instantiate(this.prefab_Title_Name) as GameObject;
        this.Obj_TitleMatch_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
        this.Obj_TitleMatch_Name.transform.localPosition = Vector3.zero;
        this.Obj_TitleMatch_Name.transform.localScale = Vector3.one;
        this.script_title_name = this.Obj_TitleMatch_Name.GetComponent<Dialog_Title_Name>();

        string belt_name = GlobalParam.TitleMatch_BeltData.titleName;

        this.script_title_name.Set_TitleMatch_Name(belt_name);
        this.script_title_name.Set_TitleMatch_NamePosition ( new Vector3( 419, 257, 0 ) );
        this.script_title_name.Set_TitleMatch_FrameSize( 420, 65 );
    }

    /// <summary>
    /// Creates the tournament name label during Start. It shares prefab_Title_Name and
    /// script_title_name with the belt label but uses its own position.
    /// </summary>
    private void Set_TounamentName()
    {
        this.Obj_Title_Name = Instantiate(this.prefab_Title_Name) as GameObject;
        this.Obj_Title_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
        this.Obj_Title_Name.transform.localPosition = Vector3.zero;
        this.Obj_Title_Name.transform.localScale = Vector3.one;
        this.script_title_name = this.Obj_Title_Name.GetComponent<Dialog_Title_Name>();

        string belt_name = GlobalParam.TournamentData.tournament_name;

        this.script_title_name.Set_TitleMatch_Name(belt_name);
        this.script_title_name.Set_TitleMatch_NamePosition ( new Vector3( -106, 240, 0 ) );
        this.script_title_name.Set_TitleMatch_NameChange ( false );
    }

    /// <summary>
    /// Also caches script_WrestlerDraw, which LoadNextExclusion needs later, before the final-match
    /// check. After the final, it loads the champion entry's four members into slots 0 to 3 and
    /// draws their models.
    /// </summary>
    private void Check_Champion()
    {
        GameObject obj = GameObject.Find("Scene_Manager");
        this.script_WrestlerDraw = obj.GetComponent<WrestlerDraw> ();

        GlobalParam.TOURNAMENT_REGIST_DATA data;
        bool flg = false;

        if ( GlobalParam.Tournament_Check_FinalMatch() == false )
            return;
        
        int idx = GlobalParam.Tournament_GetChampionEntryIdx();
        data = GlobalParam.TournamentData.RegistData[idx];
        
        GlobalParam.Set_WrestlerData ( 0, data.ctrl_idx0, data.wrestler_idx0, false, data.costume_idx0, 65535, 65535, 65535, 65535, 65535, 65535 );
        GlobalParam.Set_WrestlerData ( 1, data.ctrl_idx1, data.wrestler_idx1, false, data.costume_idx1, 65535, 65535, 65535, 65535, 65535, 65535 );
        GlobalParam.Set_WrestlerData ( 2, data.ctrl_idx2, data.wrestler_idx2, false, data.costume_idx2, 65535, 65535, 65535, 65535, 65535, 65535 );
        GlobalParam.Set_WrestlerData ( 3, data.ctrl_idx3, data.wrestler_idx3, false, data.costume_idx3, 65535, 65535, 65535, 65535, 65535, 65535 );
        flg = true;

        if ( flg == true )
            this.Update_WrestlerModel ();
    }

    /// <summary>
    /// Counts the valid, non-second wrestlers in slots 0 to 3 and picks a layout of right-side
    /// positions for that count. For example, two wrestlers get FRONT1 and FRONT3. The layout is
    /// then applied by slot number, not by count order, so a skipped slot shifts which position a
    /// later slot receives.
    /// </summary>
    private void Update_WrestlerModel()
    {
        if (this.script_WrestlerDraw == null)
        {
            var obj = GameObject.Find("Scene_Manager");
            this.script_WrestlerDraw = obj.GetComponent<WrestlerDraw>();
        }

        GlobalParam.WRESTLER_DATA wWrestlerData;

        int f = 0;
        int r = 0;
        WrestlerDraw.POS_TYPE[] posType_Array = new WrestlerDraw.POS_TYPE[ 8 ];

        for (int i = 0; i < 4; i++)
        {
            wWrestlerData = GlobalParam.GetSelectedWrestlerData(i);

            if (wWrestlerData.ctrl_no == MenuPadKind.Invalid)
                continue;

            if (wWrestlerData.wrestlerID == WrestlerID.Invalid)
                continue;

            if (wWrestlerData.isSecond == true)
                r++;
            else
                f++;
        }

        if (f == 1)
            posType_Array[0] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT2;

        if (f == 2)
        {
            posType_Array[0] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT1;
            posType_Array[1] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT3;
        }

        if (f == 3)
        {
            posType_Array[0] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT1;
            posType_Array[1] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT2;
            posType_Array[2] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_BACK1;
        }

        if ( f == 4 )
        {
            posType_Array[0] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT1;
            posType_Array[1] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_FRONT2;
            posType_Array[2] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_BACK1;
            posType_Array[3] = WrestlerDraw.POS_TYPE.TOURNAMENT_RIGHT_BACK2;
        }

        for ( int i = 0; i < 4; i++ )
        {
            wWrestlerData = GlobalParam.GetSelectedWrestlerData ( i );

            if ( wWrestlerData.ctrl_no == MenuPadKind.Invalid )
                continue;

            if ( wWrestlerData.wrestlerID == WrestlerID.Invalid )
                continue;

            this.script_WrestlerDraw.Set ( i, wWrestlerData.wrestlerID, posType_Array[i], wWrestlerData.costume_no );
        }
    }

    /// <summary>
    /// Polls Resources.LoadAsync once per frame and hands the loaded object to the callback, which
    /// stores it in a field.
    /// </summary>
    private System.Collections.IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
    {
        var resReq = Resources.LoadAsync(path);
        while (resReq.isDone == false)
            yield return 0;

        if (callback != null) callback(resReq.asset);
    }

    /// <summary>
    /// Sets the auto button label from a [state, language] table and shows the cancel icon while
    /// auto is on. A decided tournament always shows the off state.
    /// </summary>
    private void UpdateAutoPlayButton()
    {
        var autoText = this.Obj_SelectMenu[0].transform.Find("Label").gameObject;
        bool autoplay = GlobalParam.TournamentData.flg_AutoProgress;
        
        if (this.flg_MatchFinish == true)
            autoplay = false;

        int btnIndex = 0;
        if (autoplay == true)
        {
            this.icon_AutoCancel.SetActive(true);
            btnIndex = 1;
        }
        else
        {
            this.icon_AutoCancel.SetActive(false);
            btnIndex = 0;
        }

        Ngui_Lib.setText(autoText, StringData.LeagueTournament_AutoMatchButtonLabel[btnIndex, this.language]);
    }

    /// <summary>
    /// Per-frame logic of the Selecting state. Open dialogs take priority, and then auto progress
    /// either counts toward the next match or hands control to normal input.
    /// </summary>
    private void Update_Selecting ()
    {
        if ( this.Check_Dialog_Exit() == true )
            return;

        if ( this.UpdateDialog_OK() == true )
            return;

        this.Update_ScrollCursor_Anim();

        // While auto progress is on, only a click on the top button or the Cancel button can stop
        // it. Both also clear flg_Result_AutoProgress and reset the 2-second countdown.
        if (GlobalParam.TournamentData.flg_AutoProgress == true)
        {
            Menu_MouseInput.Check_HitObject();

            // NOTE: オート表示中の当たり判定は、最上列のボタンのみ
            if (this.Obj_SelectMenu[0] == Menu_MouseInput.GetHiTObject() && Input.GetMouseButtonDown(0))
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

                // HACK: オート中(クリックした瞬間はまだオート)なので、JUDGE側でオートが再度判定されないように、cancel操作を直接呼ぶ。
                GlobalParam.TournamentData.flg_AutoProgress = false;
                GlobalParam.TournamentData.flg_Result_AutoProgress = false;

                UpdateAutoPlayButton();
                delay = 0.0f;
                return;
            }
            if (GamePadMan.GetButtonDown(this.padPort, ButtonAct.Cancel) == true)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

                // HACK: オート中(クリックした瞬間はまだオート)なので、JUDGE側でオートが再度判定されないように、cancel操作を直接呼ぶ。
                GlobalParam.TournamentData.flg_AutoProgress = false;
                GlobalParam.TournamentData.flg_Result_AutoProgress = false;

                UpdateAutoPlayButton();
                delay = 0.0f;
                return;
            }
        }

        // Counts the one-second guard after auto is switched on down to exactly 0, because the
        // check below compares against 0 directly.
        if (this.InputDelay_AutoProgress > 0f)
        {
            this.InputDelay_AutoProgress -= Time.deltaTime;
            if (this.InputDelay_AutoProgress < 0f)
                this.InputDelay_AutoProgress = 0f;
        }

        // With auto on, the guard elapsed, and GlobalParam agreeing the pair can auto-play, delay
        // builds up over frames, and the match starts after 2 seconds. Input is ignored during
        // that time. delay is reset only in Init_1 and when auto is cancelled.
        if (this.InputDelay_AutoProgress == 0f && GlobalParam.TournamentData.flg_AutoProgress && GlobalParam.Tournament_Check_AutoProgress(battle_ready_no1, battle_ready_no2))
        {
            delay += Time.deltaTime;
            if ( delay >= 2.0f )
                this.Exit ( NextScene.Match );
        }
        else
        {
            this.Update_Input();
            this.UpdateGuideText();
        }
    }

    /// <summary>
    /// Drives the screen. Init_0 builds the bracket, Init_1 positions it, shows the champion, and
    /// fades in, and Selecting handles play. DispSavingWindow and Saving run the save, and
    /// WaitFadeOut then NextScene start the scene load exactly once before resting in End.
    /// </summary>
    private void Update()
    {
        switch (this.Seq)
        {
        case MenuSeq.Init_0:
            this.List_Cursor_Pos = 0;
            this.Set_TournamentList();  
            this.Seq = MenuSeq.Init_1;
            break;
        case MenuSeq.Init_1:  
            this.Set_NextButtle();
            this.Check_Champion();
            Fade.GetInst().FadeIn(10);
            this.delay = 0.0f;  
            this.Seq = MenuSeq.Selecting;
            break;
        case MenuSeq.Selecting:
            this.Update_Selecting();
            break;
        case MenuSeq.DispSavingWindow:
            this.msgWait -= 1;
            if (this.msgWait <= 0)
            {
                LeagueTournamentProgressData.Save_ProgressData();
                this.Seq = MenuSeq.Saving;
            }
            break;
        case MenuSeq.Saving:
            if (SaveData.IsSaving() == false)
            {
                this.CloseDialog_OK();
                this.Seq = MenuSeq.Selecting;
            }
            break;
        case MenuSeq.WaitFadeOut:
            if ( Fade.inst.IsFadeFinish() )
                this.Seq = MenuSeq.NextScene;
            break;
        case MenuSeq.NextScene:
            if ( this.nextScene == NextScene.Match )
            {
                // Battle parameters are written only on the way to a match, so the main menu path
                // leaves GlobalParam's match settings untouched.
                this.Set_BattleParam();
                StartCoroutine(this.LoadNextExclusion("Match", (_scene) =>
                {
                    GlobalParam.Call_BattleSceneAsync(_scene);
                }));
            }
            else
            {
                StartCoroutine(this.LoadNextExclusion("Scene_MainMenu", null));
            }
            this.Seq = MenuSeq.End;
        break;
        case MenuSeq.End:
            break;
        }
    }

    /// <summary>
    /// Which panel receives cursor input: the bracket list or the side button menu.
    /// </summary>
    public enum MenuFocus { TournamentTable, Menu };

    private enum MenuSeq
    {
        Init_0, Init_1, Selecting, DispSavingWindow, Saving, WaitFadeOut, NextScene, End
    }

    private enum NextScene
    {
        Match, MainMenu
    }

    /// <summary>
    /// Exit-confirmation text, indexed by the saved language value.
    /// </summary>
    private static readonly string[] message = new string[]
{ 
    "トーナメントが決着していません。\n後で続きをプレイする場合は\nデータをセーブしておいてください。\n終了してよろしいですか？",

    "The tournament is still underway.\nSave your progress if you wish to continue later.\nExit tournament mode?",
};

    /// <summary>
    /// Number of live side menu buttons. It drops from 3 to 1 in the finished layout, and it bounds
    /// Menu_Cursor_Pos.
    /// </summary>
    private int SELECT_MAX = 3;

    private Menu_Tournament_Play.NextScene nextScene = Menu_Tournament_Play.NextScene.MainMenu;

    private int language;

    /// <summary>
    /// Entry count in the bracket, overwritten by FrameCount in Set_TournamentList. It bounds
    /// List_Cursor_Pos.
    /// </summary>
    private int Regist_Wrestler = 32;

    /// <summary>
    /// True once the final is decided. It disables match starts and switches the menu to the
    /// single-button layout.
    /// </summary>
    private bool flg_MatchFinish;

    private WrestlerDraw script_WrestlerDraw;

    private Guide GuideScript;

    private Ngui_Lib ngui;

    public Generate_Tournament script_Generate_Tournament;

    private GameObject prefab_EntryPlate;
    private GameObject prefab_DialogOK;

    private GameObject[] Obj_EntryPlate;

    private GameObject[] Obj_SelectMenu;

    private GameObject Obj_Title;

    private GameObject Obj_SubTitle;

    private GameObject Obj_MarkTop;

    private GameObject Obj_CursorUp;

    private GameObject Obj_CursorDown;

    private List<int> remainingMatchList_InCurrentStage;

    private GameObject Obj_Hit;

    /// <summary>
    /// Index of the plate under the pointer, or -1 when the pointer is over nothing.
    /// </summary>
    private int mouse_pos;

    private MenuSeq Seq;

    /// <summary>
    /// Seconds accumulated toward an automatic match start; 2 seconds triggers it.
    /// </summary>
    private float delay;

    /// <summary>
    /// Remaining seconds of the guard after auto progress is switched on.
    /// </summary>
    private float InputDelay_AutoProgress;

    private int[] IssueTable;

    private GameObject[] Obj_Tournament;

    /// <summary>
    /// The two entries of the match to be played, usually kept with the lower number in no1.
    /// </summary>
    private int battle_ready_no1;

    private int battle_ready_no2;

    private int List_Cursor_Pos;

    private int Menu_Cursor_Pos;

    /// <summary>
    /// Starts on Menu, but Start switches it to the bracket unless the tournament is finished.
    /// </summary>
    public MenuFocus flg_ActiveSide = MenuFocus.Menu;

    private Dialog_Select script_Dialog_Exit;

    private Dialog_OK dialogOK;

    private GameObject icon_AutoCancel;

    /// <summary>
    /// Frames left before saving begins in DispSavingWindow.
    /// </summary>
    private int msgWait = 0;

    /// <summary>
    /// While true, keyboard and pad input on this screen is skipped; mouse input is still read.
    /// </summary>
    public bool flg_Dialog_Open;

    private PadPort padPort = PadPort.Any;
    private GameObject Obj_Button1;

    /// <summary>
    /// Current arrow bob offset, decayed by Update_ScrollCursor_Anim.
    /// </summary>
    private float Scroll_Anim;

    private readonly Color col_def = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    private readonly Color col_unselect = new Color(0.5f, 0.5f, 0.5f, 1.0f);

    /// <summary>
    /// The pending scene load shared between LoadNextExclusion passes; sceneLoadEndFlag records
    /// whether one pass has already yielded it.
    /// </summary>
    private AsyncOperation asyncEx;
    private bool sceneLoadEndFlag = false;

    private GameObject prefab_Title_Name;

    private GameObject Obj_TitleMatch_Name;

    private Dialog_Title_Name script_title_name;

    private GameObject Obj_Title_Name;

    private static System.Action<string> hScheduleAwake = null;
}
