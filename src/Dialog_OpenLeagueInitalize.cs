/*
 * Runs a modal league-setup dialog with a league name, a group type, a block count, a finalist
 * count and OK/Exit buttons, all driven by gamepad or mouse. Start hides the panel, wires up the
 * plates, loads the list prefab and then enables Update. Update walks a sequence: fade in, input,
 * a short pause, fade out, teardown. While a selection list or the text-entry dialog is open, the
 * main input is paused. Each list result is pushed to LeagueController.OpenLeague_SetParam, and
 * Update_Plate redraws every plate from cursor_pos and the league data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Dialog_OpenLeagueInitalize : MonoBehaviour
{
    /// <summary>
    /// The declaration order is the vertical navigation order, since the cursor moves with ++ and
    /// --. Num is the count sentinel, and Invalid means the pointer is over no item.
    /// </summary>
    enum MenuItem
    {
        LeagueName=0,
        TagType,
        Blocks,
        Finalists,
        OK,
        Exit,
        Num,
        Invalid=-1,
    }

    /// <summary>
    /// Set true in Awake and false only in the last sequence step, so an owner can poll it to learn
    /// the dialog has finished.
    /// </summary>
    public bool flg_Active = false;
    /// <summary>
    /// Set only by the Exit path (button, confirm on Exit, or cancel while on Exit); it stays false
    /// when the dialog closes through OK.
    /// </summary>
    public bool flg_Cancel = false;

    public int regist_num;//選択した番号 登録選択時に
    public int result_num;

    private Ngui_Lib ngui;

    private Ngui_Lib ngui_vs;
    private GameObject Obj_Base_Plane;
    private GameObject Obj_Label;
    private GameObject Obj_Plate_LeagueName;
    private GameObject Obj_Plate_SelectGroup;
    private GameObject Obj_Plate_SelectBlockNum;
    private GameObject Obj_Plate_SelectEntryNum;
    
    private GameObject Obj_Plate_Ok;
    private GameObject Obj_Plate_Exit;
    
    private Vector3 Pos_CursorUp;
    private Vector3 Pos_CursorDown;
    
    private float CursorUp_height;
    private float CursorDown_height;

    /// <summary>
    /// Panel alpha from 0 to 1, shared by the fade-in and fade-out steps of Update_AlphaAnim.
    /// </summary>
    private float Plane_alpha = 0.0f;

    /// <summary>
    /// Filled asynchronously in Start; Wakeup_Dialog_List instantiates it, which is safe because
    /// Update only runs after Start's load completes.
    /// </summary>
    private GameObject prefab_DialogList;

    /// <summary>
    /// Once an SWA, Gruesome or S1 rule forces Single grouping, this stays true for the dialog's
    /// lifetime. It greys out the group plate and makes Select_Plate ignore it.
    /// </summary>
    bool flg_Select_Fixed = false;


    /// <summary>
    /// Item last handled under the mouse pointer, so hovering the same plate each frame doesn't
    /// replay the cursor sound or redraw. It resets to Invalid when nothing is hit.
    /// </summary>
    MenuItem mouse_pos = MenuItem.Invalid;
    /// <summary>
    /// Highlighted item shared by keyboard and mouse; Update_Plate draws it and Select_Plate acts
    /// on it.
    /// </summary>
    MenuItem cursor_pos=MenuItem.LeagueName;

    /// <summary>
    /// Update step: 0 fade in, 1 input, 2 pause, 3 fade out, 4 teardown; at 5 no case matches and
    /// Update only polls the list check.
    /// </summary>
    int Seq = 0;
    float delay;

    /// <summary>
    /// True when exactly one block is chosen. The finalist row then shows "―", cannot be hovered or
    /// clicked, and is skipped by up/down navigation.
    /// </summary>
    bool flg_Select_Condition;
    /// <summary>
    /// Local mirrors of the list choices. All three are sent together to LeagueController after any
    /// list closes. The defaults start with a single block, so the finalist row starts disabled.
    /// </summary>
    int select_block_num = 1;
    int select_entry_num = 1;
    /// <summary>
    /// League name shown on the name plate and returned by Get_LeagueName; replaced only when the
    /// text-entry dialog closes without cancel.
    /// </summary>
    string Record_Text="League Match";


    /// <summary>
    /// 位置修正用
    /// </summary>
    /// <param name="pos"></param>
    public void Set_Position(Vector3 pos)
    {
        // The plates are found under the BasePlane path, so they move with it as children.
        Obj_Base_Plane.transform.localPosition = pos;
    }

    /// <summary>
    /// transform.Find returns null when there is no child named "Label", so the .gameObject access
    /// would then throw.
    /// </summary>
    public void Set_Label(GameObject obj, string text)
    {
        GameObject o = obj.transform.Find("Label").gameObject;
        UILabel lbl = o.GetComponent<UILabel>();
        lbl.text = text;
    }

    /// <summary>
    /// The value is only up to date after the text-entry dialog has closed.
    /// </summary>
    public string Get_LeagueName() { return Record_Text; }

    /// <summary>
    /// Raised here rather than in Start, so the flag is already true before the asynchronous setup
    /// finishes.
    /// </summary>
    void Awake()
    {
        flg_Active = true;
    }

    /// <summary>
    /// Removes only the panel and its plates; this component's own GameObject remains, with Update
    /// idling at step 5.
    /// </summary>
    void DeleteElement()
    {
        GameObject.Destroy(Obj_Base_Plane);
        GameObject.Destroy(Obj_Plate_SelectGroup);
        GameObject.Destroy(Obj_Plate_SelectBlockNum);
        GameObject.Destroy(Obj_Plate_SelectEntryNum);
    }

    // Use this for initialization
    IEnumerator Start()
    {
        // Keeps Update from running while the objects below are looked up and the list prefab
        // loads across frames. Without it, input could open a list before prefab_DialogList
        // exists.
        this.enabled = false;//一旦何もさせない

        Obj_Base_Plane = this.transform.Find("BasePlane").gameObject;
        // Kept hidden until the labels and textures are in place, so no half-built panel is drawn
        // before the fade starts.
        Obj_Base_Plane.SetActive(false);//ここはfadeInさせるので使わない

        Obj_Plate_LeagueName = this.transform.Find("BasePlane/Plate_Name").gameObject;
        // Each plate gets a box collider so Menu_MouseInput can report it as the hit object in
        // Mouse_Input.
        Ngui_Lib.AddBoxCollider(Obj_Plate_LeagueName, 0);

        Obj_Plate_SelectGroup = this.transform.Find("BasePlane/Plate_Group").gameObject;
        Ngui_Lib.AddBoxCollider(Obj_Plate_SelectGroup, 0);

        Obj_Plate_SelectBlockNum = this.transform.Find("BasePlane/Plate_BlockNum").gameObject;
        Ngui_Lib.AddBoxCollider(Obj_Plate_SelectBlockNum, 0);

        Obj_Plate_SelectEntryNum = this.transform.Find("BasePlane/Plate_EntryNum").gameObject;
        Ngui_Lib.AddBoxCollider(Obj_Plate_SelectEntryNum, 0);
        
        Obj_Plate_Ok = this.transform.Find("BasePlane/Plate_OK").gameObject;
        Ngui_Lib.AddBoxCollider(Obj_Plate_Ok,0);
        Obj_Plate_Exit = this.transform.Find("BasePlane/Plate_Exit").gameObject;
        Ngui_Lib.AddBoxCollider(Obj_Plate_Exit,0);

        // Shared texture helper used by Update_Plate and Select_Plate to swap plate sprites.
        ngui = Menu_ResourceManager.Get_Ngui();

        // Waits until the asynchronous load finishes; the callback stores the result as a
        // GameObject, or null if the cast fails.
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_SelectList", (asset) =>
        {
            this.prefab_DialogList = asset as GameObject;
        }));


        //テキスト描画
        if (SaveData.inst.optionSettings.language == Language.JP)
        {
            GameObject o = this.transform.Find("BasePlane/Label").gameObject;
            Ngui_Lib.setText(o, "リーグ設定");

            o = this.transform.Find("BasePlane/Plate_Name/Label_Name").gameObject;
            Ngui_Lib.setText(o, "リーグ名");


            o = this.transform.Find("BasePlane/Plate_Group/Label_GroupType").gameObject;
            Ngui_Lib.setText(o, "試合設定");

            o = this.transform.Find("BasePlane/Plate_BlockNum/Label_BlockNum").gameObject;
            Ngui_Lib.setText(o, "ブロック枠数");

            o = this.transform.Find("BasePlane/Plate_EntryNum/Label_FinalTournament_EntryNum").gameObject;
            Ngui_Lib.setText(o, "決勝トーナメント進出者数");

            o=Obj_Plate_Ok.transform.Find("Label").gameObject;
            Ngui_Lib.setText(o, "決定");

            o=Obj_Plate_Exit.transform.Find("Label").gameObject;
            Ngui_Lib.setText(o, "戻る");

        }

        // Shows the default league name before any entry is made.
        Set_Label(Obj_Plate_LeagueName, Record_Text);
        
        //選択できる値をLeagueController側から持ってきて、それを再生成
        Update_Plate();

        // Made visible with Plane_alpha still 0; the call below applies that alpha in the same
        // frame, before anything is drawn.
        Obj_Base_Plane.SetActive(true);

        // Update may run from the next frame on and starts at sequence step 0.
        this.enabled = true;//ここで解除


        //--フェードイン--開始
        Fade.GetInst().FadeIn(10, 0);
        // Applies the first fade-in step right away; step 0 of Update continues from this alpha.
        Update_AlphaAnim(false);
    }
    /// <summary>
    /// Polls the request once per frame until it reports done, then hands the loaded object to the
    /// callback. Resources.LoadAsync yields a null asset when nothing exists at the path.
    /// </summary>
    IEnumerator LoadAsyncAsset(string path, System.Action<System.Object> callback)
    {
        ResourceRequest resReq = Resources.LoadAsync(path);

        while (resReq.isDone == false)
        {
            yield return 0;
        }

        if (callback != null)
        {
            callback(resReq.asset);
        }
    }
    /// <summary>
    /// Advances the panel fade by one frame and returns true once it ends: false fades in, true
    /// fades out.
    /// </summary>
    bool Update_AlphaAnim(bool flg)
    {
        bool ret = false;

        if (flg == false)
        {
            // Fade-in is time based: at 60 fps each step adds about 0.167, so alpha passes 1.0
            // after six frames (about 0.1 s at any frame rate).
            Plane_alpha += Time.deltaTime * 10.0f;
            if (Plane_alpha >1.0f)
            {
                ret = true;
                Plane_alpha = 1.0f;
            }
        }
        else
        {
            // Fade-out is frame based: from 1.0, 0.8^17 is about 0.0225 and 0.8^18 about 0.018, so
            // it snaps to 0 on the 18th frame.
            Plane_alpha *= 0.8f;
            if (Plane_alpha < 0.02f)
            {
                ret = true;
                Plane_alpha = 0.0f;
            }
        }


        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
        return ret;
    }

    //情報を適応させて描画
    void Update_Plate()
    {
        // Used as the row index into StringData.TagType for the group label.
        int language = (int)SaveData.inst.optionSettings.language;

        // Recomputed first, so the finalist row below reflects the current block count.
        Check_Condition();

        // Every plate is reset to its idle sprite, then only the cursor item is switched to its
        // active sprite.
        ngui.changeTexture(Obj_Plate_LeagueName, "button_01_off");
        ngui.changeTexture(Obj_Plate_SelectGroup, "button_01_off");
        ngui.changeTexture(Obj_Plate_SelectBlockNum, "button_01_off");
        ngui.changeTexture(Obj_Plate_SelectEntryNum, "button_01_off");

        ngui.changeTexture(Obj_Plate_Ok, "dialog_button_01");
        ngui.changeTexture(Obj_Plate_Exit, "dialog_button_01");

        // With cursor_pos Invalid no case matches, so no plate is highlighted.
        switch (cursor_pos)
        {
            case MenuItem.LeagueName:
                ngui.changeTexture(Obj_Plate_LeagueName,"button_01_active");
                break;
            case MenuItem.TagType:
                ngui.changeTexture(Obj_Plate_SelectGroup, "button_01_active");
                break;
            case MenuItem.Blocks:
                ngui.changeTexture(Obj_Plate_SelectBlockNum, "button_01_active");
                break;
            case MenuItem.Finalists:
                ngui.changeTexture(Obj_Plate_SelectEntryNum, "button_01_active");
                break;
            case MenuItem.OK:
                ngui.changeTexture(Obj_Plate_Ok, "dialog_button_02");
                break;
            case MenuItem.Exit:
                ngui.changeTexture(Obj_Plate_Exit, "dialog_button_02");
                break;
        }

        string text = StringData.TagType[language, (int)TagType.Single];

        // These battle rules force Single grouping into the shared league data, overriding any
        // earlier group choice.
        if ((GlobalParam.m_BattleRule == MatchType.SWA)
            || (GlobalParam.m_BattleRule == MatchType.Gruesome)
            || (GlobalParam.m_BattleRule == MatchType.S1)
          )
        {
            LeagueController.OpenLeague_Data.GroupType = TagType.Single;
            flg_Select_Fixed = true;
        }
        text = StringData.TagType[language, (int)LeagueController.OpenLeague_Data.GroupType];
        Set_Label(Obj_Plate_SelectGroup, text);

        // Greys the group text to the not-selectable colour after its label is written.
        if(flg_Select_Fixed==true)
        {
            GameObject o = Obj_Plate_SelectGroup.transform.Find("Label").gameObject;
            UILabel lbl = o.GetComponent<UILabel>();
            lbl.color = GlobalParam.System_NotSelectable;

        }
        // The block and finalist labels show LeagueController's stored values, while
        // flg_Select_Condition comes from the local select_block_num.
        text = string.Empty + LeagueController.OpenLeague_Data.Block_Num;
        Set_Label(Obj_Plate_SelectBlockNum, text);

        text = string.Empty + LeagueController.OpenLeague_Data.FinalMatch_EntryNum;
        // With one block, the finalist plate gets the unlit sprite, replacing any active highlight
        // set above, and its number becomes "―".
        if (flg_Select_Condition == true)
        {
            ngui.changeTexture(Obj_Plate_SelectEntryNum, "button_01_none_lightoff");
            text = "―";
        }
        Set_Label(Obj_Plate_SelectEntryNum, text);
    }


    /// <summary>
    /// Example: choosing "1" in the block list sets the flag true, and choosing "2" or "4" clears
    /// it.
    /// </summary>
    void Check_Condition()
    {
        if (select_block_num == 1)
        {
            flg_Select_Condition = true;
        }
        else { flg_Select_Condition = false; }
    }



    /// <summary>
    /// Returns true only for OK or Exit, which makes Update leave the input step. The other items
    /// open a sub-dialog and return false.
    /// </summary>
    bool Select_Plate()
    {
        bool flg_setRegist = false;

        switch (cursor_pos)
        {
            case MenuItem.LeagueName:
                Generate_InputDialog();
                break;

            // Skipped without sound feedback when the group is locked by the battle rule.
            case MenuItem.TagType:
                //GroupType
                if (flg_Select_Fixed) { break; }
                Wakeup_Dialog_List(0);
                break;
            case MenuItem.Blocks:
                //ブロック数
                Wakeup_Dialog_List(1);
                break;
            case MenuItem.Finalists:
                //決勝トーナメント進出者
                Wakeup_Dialog_List(2);
                break;
            // The pressed sprite is set here; Update then moves on to the pause and fade-out.
            case MenuItem.OK:
                ngui.changeTexture(Obj_Plate_Ok, "dialog_button_04");
                return true;
            // The only place besides cancel-on-Exit that marks the dialog as cancelled.
            case MenuItem.Exit:
                ngui.changeTexture(Obj_Plate_Exit, "dialog_button_04");
                flg_Cancel = true;
                return true;
        }

        return flg_setRegist;
    }


    /// <summary>
    /// Handles at most one action per frame, checked in order: down, up, left/right, confirm,
    /// cancel, then mouse. Returns true only when the dialog should close.
    /// </summary>
    bool UserInput()
    {

        bool ret = false;

        //下
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            // Both bottom buttons wrap to the top, because OK and Exit share one row.
            if((cursor_pos == MenuItem.OK) || (cursor_pos == MenuItem.Exit))
            {
                cursor_pos = MenuItem.LeagueName;
            }
            else
            {
                // Example with one block: from Blocks, ++ gives Finalists, which the check below
                // turns into OK.
                cursor_pos++;

                // 条件を満たしていたら
                if (flg_Select_Condition && cursor_pos == MenuItem.Finalists)
                {
                    // Skips the disabled finalist row.
                    cursor_pos = MenuItem.OK;

                }

                // Guards the wrap past the end of the list.
                if (cursor_pos >= MenuItem.Num)
                {
                    cursor_pos = MenuItem.LeagueName;
                }

            }



            Update_Plate();
            return false;
        }
        //上
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            // Exit sits beside OK, so moving up from Exit jumps straight to the finalist row.
            if (cursor_pos == MenuItem.Exit)
            {
                cursor_pos = MenuItem.Finalists;
            }
            else
            {
                // From LeagueName this gives Invalid (-1), which the next check wraps to OK.
                cursor_pos--;

                // The enum's underlying value is compared, so only Invalid matches here.
                if (cursor_pos<0)
                {
                    cursor_pos = MenuItem.OK;
                }
            }

            // 条件を満たしていたら
            if (flg_Select_Condition && cursor_pos == MenuItem.Finalists)
            {
                // Moving up with one block lands on Blocks instead of the disabled finalist row;
                // this also covers the jump from Exit.
                cursor_pos = MenuItem.Blocks;

            }

            Update_Plate();
            return false;
        }

        //左右
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)
                || GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight)
           )
        {
            //okが選択されていたらexitを、exitが選択されていたらokを相手にする
            if (cursor_pos == MenuItem.Exit)
            {
                // Left and right only switch between OK and Exit; on the upper rows the input is
                // used up with no effect.
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                cursor_pos = MenuItem.OK;
                Update_Plate();
            }
            else if (cursor_pos == MenuItem.OK)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                cursor_pos = MenuItem.Exit;
                Update_Plate();
            }



            // Returns even when nothing changed, so a left/right press never falls through to
            // confirm or the mouse.
            return false;
        }
        //決定ボタンを押した場合

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

            // The outcome of the confirm press becomes this method's result.
            return Select_Plate();
        }

        //キャンセル  (戻る、exitと同じ意味)
        if (GamePadMan.IsCancelButtonPushed(PadPort.Any))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            // Cancel first moves the cursor to Exit, and a second cancel closes the dialog as
            // cancelled.
            if (cursor_pos == MenuItem.Exit)
            {
                flg_Cancel = true;
                return true;
            }
            else
            {
                cursor_pos = MenuItem.Exit;
                Update_Plate();
                return false;
            }
        }

        //マウスチェック
        if (Mouse_Input()==true)
        {
            // Only a click that hits OK or Exit returns true; hovering always returns false.
            ret = true;//とりあえず何かあったならtrue
        }





        return ret;
    }


    /// <summary>
    /// A click selects the plate under the pointer and acts on it as a confirm press. Hovering only
    /// moves cursor_pos and plays the cursor sound when the item actually changes.
    /// </summary>
    bool Mouse_Input()
    {
        //当たってない　もしくはオブジェクトがない
        if (Menu_MouseInput.Check_HitObject() == false)
        {
            // Resetting here makes re-entering a plate count as a new hover.
            mouse_pos = MenuItem.Invalid;
            return false;
        }
        GameObject HitObj = Menu_MouseInput.GetHiTObject();
        // Left mouse button pressed this frame.
        if (Input.GetMouseButtonDown(0))
        {

            // When mouse_pos already equals cursor_pos, the remap and redraw are skipped and the
            // click acts on the current item.
            if (mouse_pos != cursor_pos)
            {
                //初回
                if (Obj_Plate_LeagueName == HitObj)
                {
                    mouse_pos = MenuItem.LeagueName;
                }
                if (Obj_Plate_SelectGroup == HitObj)
                {
                    mouse_pos = MenuItem.TagType;
                }
                if (Obj_Plate_SelectBlockNum == HitObj)
                {
                    mouse_pos = MenuItem.Blocks;
                }
                if (Obj_Plate_SelectEntryNum == HitObj)
                {
                    // A click on the disabled finalist row is consumed with no sound and no
                    // action.
                    if (flg_Select_Condition) { return false; }
                    mouse_pos = MenuItem.Finalists;
                }
                if (Obj_Plate_Ok == HitObj)
                {
                    mouse_pos = MenuItem.OK;
                }
                if (Obj_Plate_Exit == HitObj)
                {
                    mouse_pos = MenuItem.Exit;
                }

                // The keyboard cursor follows the clicked plate before Select_Plate reads it.
                cursor_pos = mouse_pos;
                Update_Plate();

            }

            // Plays for any click on a hit object, even one Select_Plate does nothing with.
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            return Select_Plate();

        }




        // Each hover block below follows the same three steps: ignore if already handled, sync
        // mouse_pos if the keyboard cursor is already there (no sound), else move the cursor, beep
        // and redraw.
        if (Obj_Plate_LeagueName == Menu_MouseInput.GetHiTObject())
        {
            // Same item as last frame, so the sound and redraw are not repeated.
            if (mouse_pos == MenuItem.LeagueName)
            {
                return false;//次のオブジェクトと同じ
            }

            // The keyboard already put the cursor here, so only the hover state is synced,
            // silently.
            if (cursor_pos == MenuItem.LeagueName)
            {
                mouse_pos = cursor_pos;
                return false;
            }

            // Reached only when the pointer moves onto a plate that is not yet highlighted.
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            mouse_pos = MenuItem.LeagueName;

            cursor_pos = mouse_pos;

            Update_Plate();

            return false;
        }

        //選択項目都合
        if (Obj_Plate_SelectGroup == HitObj)
        {
            if (mouse_pos == MenuItem.TagType)
            {
                return false;//次のオブジェクトと同じ
            }

            if (cursor_pos == MenuItem.TagType)
            {
                mouse_pos = cursor_pos;
                return false;
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            mouse_pos = MenuItem.TagType;

            cursor_pos = mouse_pos;

            Update_Plate();

            return false;
        }


        if (Obj_Plate_SelectBlockNum == HitObj)
        {
            if (mouse_pos == MenuItem.Blocks)
            {
                return false;//次のオブジェクトと同じ
            }

            if (cursor_pos == MenuItem.Blocks)
            {
                mouse_pos = cursor_pos;
                return false;
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            mouse_pos = MenuItem.Blocks;

            cursor_pos = mouse_pos;

            Update_Plate();

            return false;
        }


        if (Obj_Plate_SelectEntryNum == HitObj)
        {
            // The disabled finalist row never takes the hover or the cursor.
            if (flg_Select_Condition == true) { return false; }
            if (mouse_pos == MenuItem.Finalists)
            {
                return false;//次のオブジェクトと同じ
            }

            if (cursor_pos == MenuItem.Finalists)
            {
                mouse_pos = cursor_pos;
                return false;
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            mouse_pos = MenuItem.Finalists;

            cursor_pos = mouse_pos;

            Update_Plate();

            return false;
        }




        //---------------------------------決定するやつら-------------------------
        //--------決定
        if (Obj_Plate_Ok == HitObj)
        {
            if (mouse_pos == MenuItem.OK)
            {
                return false;//次のオブジェクトと同じ
            }

            if (cursor_pos == MenuItem.OK)
            {
                mouse_pos = cursor_pos;
                return false;
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            mouse_pos = MenuItem.OK;

            cursor_pos = mouse_pos;

            Update_Plate();

            return false;
        }



        //--------戻る
        if (Obj_Plate_Exit == HitObj)
        {
            if (mouse_pos == MenuItem.Exit)
            {
                return false;//次のオブジェクトと同じ
            }

            if (cursor_pos == MenuItem.Exit)
            {
                mouse_pos = cursor_pos;
                return false;
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            mouse_pos = MenuItem.Exit;

            cursor_pos = mouse_pos;

            Update_Plate();

            return false;
        }


        return false;
    }

    /// <summary>
    /// The currently open selection list and its script; both are non-null only while
    /// flg_Dialog_List is true.
    /// </summary>
    GameObject Obj_Dialog_List;
    Dialog_List script_Dialog_List;
    /// <summary>
    /// Raised by Wakeup_Dialog_List and cleared by Check_Dialog_List once the list has closed and
    /// its result is applied.
    /// </summary>
    bool flg_Dialog_List;
    /// <summary>
    /// 0 group type, 1 block count, 2 finalist count; it chooses both the list contents and how
    /// result_num is read.
    /// </summary>
    int Dialog_Mode;
    /// <summary>
    /// Starts as the enum's zero value and changes only through the group list; Update saves it to
    /// the battle config when the dialog closes.
    /// </summary>
    TagType select_type;

    /// <summary>
    /// Opens a selection list for one setting, pre-selects the current value and raises
    /// flg_Dialog_List, which makes Update pause until the list closes.
    /// </summary>
    void Wakeup_Dialog_List(int mode)
    {
        Dialog_Mode = mode;


        //ダイアログ召還
        Obj_Dialog_List = GameObject.Instantiate(prefab_DialogList) as GameObject;



        //ローカル差し替え
        script_Dialog_List = Obj_Dialog_List.GetComponent<Dialog_List>();


        //リスト内容差し替え
        string[] list=new string[1];
        // Index highlighted when the list opens; it stays 0 when the current value is not among
        // the options.
        int select = 0;
        Vector3 pos = Vector3.zero;

        switch (mode)
        {
            case 0:
                // Five group names, in the same order that Check_Dialog_List maps result_num back
                // to TagType.
                list = new string[5];
                for (TagType i = TagType.Single; (int)i < list.Length; i++)
                {
                    list[(int)i] = StringData.TagType[(int)SaveData.inst.optionSettings.language, (int)i];
                }
                // Pre-selects the row matching the last chosen group type.
                select = (int)select_type;
                pos = new Vector3(247f, 71.6f, 0);
                break;
            case 1:
                // Block counts offered are 1, 2 and 4. Example: with select_block_num 4, the loop
                // below selects index 2.
                list = new string[3] { "1", "2", "4"};
                pos = new Vector3(247f, -1f, 0);
                // Finds the row whose number equals the current block count.
                for (int i = 0; i < list.Length; i++)
                {
                    if (select_block_num == int.Parse(list[i]))
                    {
                        select = i;
                        break;
                    }
                }
                break;
            case 2:
                // The finalist count can be 1, 2 or 3.
                list = new string[3] { "1","2","3"};
                pos = new Vector3(247f, -77f, 0);
                for (int i = 0; i < list.Length; i++)
                {
                    if (select_entry_num == int.Parse(list[i]))
                    {
                        select = i;
                        break;
                    }
                }
                break;

        }
        // The list gets its rows and its starting index before it is placed.
        script_Dialog_List.Set_List(list, select);
        script_Dialog_List.Set_Position(pos);

        // The dialog's plates, plus a null entry, are handed to the mouse input system while the
        // list is open.
        GameObject[] no_active_obj = new GameObject[]{
                Obj_Plate_LeagueName,
                Obj_Plate_SelectGroup,
                Obj_Plate_SelectBlockNum,
                Obj_Plate_SelectEntryNum,
                Obj_Plate_Ok,
                null,
            };

        Menu_MouseInput.RegistCancelButton(no_active_obj, false);
        // From the next Update on, Check_Dialog_List polls this list.
        flg_Dialog_List = true;
    }


    /// <summary>
    /// Returns true while a list is open, which makes Update skip the whole sequence. When the list
    /// finishes, it applies the result once, tears the list down and returns false.
    /// </summary>
    bool Check_Dialog_List()
    {
        //リスト準備でない
        if (flg_Dialog_List == false)
        {
            return false;//次へ
        }


        //リスト稼働中
        if (script_Dialog_List.flg_Active == true)
        {
            // Keeps the main dialog frozen until the list clears its own flg_Active.
            return true;//おわるまで
        }


        //リスト終了後
        //---
        switch (Dialog_Mode)
        {
            case 0:
                switch (script_Dialog_List.result_num)
                {
                    case 0:
                        select_type=TagType.Single;
                        break;
                    case 1:
                        select_type = TagType.Tag;
                        break;
                    case 2:
                        select_type = TagType.SixManTag;
                        break;
                    case 3:
                        select_type = TagType.EightManTag;
                        break;
                    case 4:
                        select_type = TagType.Mixed;
                        break;
                }
                break;

            case 1:
                // Example: result_num 2 sets four blocks, so Update_Plate clears the finalist lock
                // and the row becomes selectable again. A result_num outside 0–2 leaves the value
                // unchanged.
                switch (script_Dialog_List.result_num)
                {
                    case 0:
                        select_block_num = 1;
                        break;
                    case 1:
                        select_block_num = 2;
                        break;
                    case 2:
                        select_block_num = 4;
                        break;
                }
                break;

            case 2:
                switch (script_Dialog_List.result_num)
                {
                    case 0:
                        select_entry_num = 1;
                        break;
                    case 1:
                        select_entry_num = 2;
                        break;
                    case 2:
                        select_entry_num = 3;
                        break;
                }
                break;
        }


        //---
        LeagueController.OpenLeague_SetParam(select_type, select_block_num, select_entry_num);
        // Redraws from the new values; the league data was written just before, so the plate
        // labels match the choice.
        Update_Plate();

        //終了する
        Object.Destroy(Obj_Dialog_List);

        // Clearing these fields lets the next Check_Dialog_List take the early-return path until
        // another list opens.
        Obj_Dialog_List = null;
        script_Dialog_List = null;
        flg_Dialog_List = false;
        return false;
    }

    /// <summary>
    /// Text-entry dialog state; Update_InputDialog uses it the same way Check_Dialog_List uses the
    /// list fields.
    /// </summary>
    bool flg_DialogInput;
    GameObject Dialog_InputDialog;
    Dialog_InputText script_InputDialog;
    void Generate_InputDialog()
    {

        // Used as an index into two-entry arrays, so the language value must be 0 or 1.
        int language = (int)SaveData.inst.optionSettings.language;


        flg_DialogInput = true;


        //ダイアログ召還
        Dialog_InputDialog = Object.Instantiate(Resources.Load("Interface/Prefab/Dialog_InputText")) as GameObject;



        //ローカル差し替え
        script_InputDialog = Dialog_InputDialog.GetComponent<Dialog_InputText>();





        //文言差し替え
        //---
        string[] txtArray = new string[2]
        {
            "リーグ名入力",
            "League Name Entry"
        };

        // Index 0 is the Japanese prompt and index 1 the English one.
        script_InputDialog.Set_Label(txtArray[language]);
        script_InputDialog.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
        // League names are capped at 18 characters by the entry dialog.
        script_InputDialog.Set_TextLimit(18);
        // Pre-fills the field with the current name, so confirming unchanged keeps it.
        script_InputDialog.SetInputText(Record_Text);
        flg_DialogInput = true;


    }

    /// <summary>
    /// Called each frame at sequence step 1 before UserInput. Returns true while the text dialog is
    /// open so no other input is read, and applies the name once when it closes.
    /// </summary>
    bool Update_InputDialog()
    {
        //リスト準備でない
        if (flg_DialogInput == false)
        {
            return false;//次へ
        }


        //リスト稼働中
        if (script_InputDialog.flg_Active == true)
        {
            // Blocks UserInput until the entry dialog clears its own flg_Active.
            return true;//おわるまで
        }


        //キャンセルではない
        if (script_InputDialog.flg_Cancel == false)
        {
            // A cancelled entry leaves both Record_Text and the plate label unchanged.
            Record_Text = script_InputDialog.Get_Text();
            Set_Label(Obj_Plate_LeagueName, Record_Text);
        }

        //---

        //終了する
        script_InputDialog.DeleteElement();
        // The dialog's own elements are removed first, then its root object.
        Object.Destroy(Dialog_InputDialog);

        Dialog_InputDialog = null;
        script_InputDialog = null;
        flg_DialogInput = false;
        return false;

    }


    // Update is called once per frame
    void Update()
    {

        // An open selection list freezes every step, including the fades.
        if (Check_Dialog_List())
        {
            return;
        }

        // Each case moves Seq forward by one when its condition is met, so the steps always run in
        // this order.
        switch (Seq)
        {
            //---フェードイン---
            case 0:
                if (Update_AlphaAnim(false))
                {
                    Seq++;
                }
                break;
            //-------------------
            case 1:
                // While the name entry dialog is open, no menu input is read.
                if (Update_InputDialog()) { break; }

                if (UserInput() == true)
                {
                    // Runs for both OK and Exit, so the current group type is saved to the battle
                    // config even on cancel.
                    GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TagType, (int)select_type);
                    GlobalParam.Save_ConfigData(false);
                    delay = 0;
                    Seq++;
                }
                break;

            //---フェードアウト--
            case 2:
                // Waits a quarter second so the pressed button sprite stays visible before the
                // fade-out.
                delay += Time.deltaTime;
                if (delay > 0.25f)
                {
                    Seq++;
                }
                break;
            //-------------------
            case 3:
                // Advances only after the panel alpha reaches 0.
                if (Update_AlphaAnim(true))
                {
                    Seq++;
                }
                break;
            case 4:
                // Tears down the panel and signals completion through flg_Active. Seq then reaches
                // 5, which no case handles, so Update does nothing more.
                DeleteElement();
                flg_Active = false;
                Seq++;
                break;
        }
    }
}
