/*
 * Lets the player store the referee held by Menu_RefereeCreate either as a new entry or over an
 * existing edited referee, using a scrolling list of buttons. Awake builds the mapping from list
 * rows to save indices. The Start coroutine then loads prefabs, builds one button per row and
 * sizes the scrollbar, and only after that enables the component, so Update runs once everything
 * exists. Each frame, Update reads pad and mouse input, which moves Active_Cursor and
 * scroll_limit_num; ChangeState, Scroll_Shift and ScrollBar_Shift then redraw the list from those
 * two values. Picking row 0 saves at once, while any other row opens a yes/no dialog whose answer
 * Update applies, and flg_Active turns false when the menu is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RefereeSave : MonoBehaviour
{
    /// <summary>
    /// Number of rows visible at once. The window's bottom row index scroll_limit_num starts at
    /// MAX_LIST_BUTTON - 1 = 11, so rows 0 to 11 are shown first.
    /// </summary>
    private const int MAX_LIST_BUTTON = 12;

    /// <summary>
    /// Update does nothing once this is false, which happens after a save, an overwrite or a
    /// cancel.
    /// </summary>
    public bool flg_Active;             //対象が動いているか

    public bool flg_Result;             //処理が実行されたか否か(決定:true)
    /// <summary>
    /// Set by the pad Cancel button or a right click; saving leaves it false.
    /// </summary>
    public bool flg_Cancel;             //処理がキャンセルされたかどうか

    //Nguiライブラリ保管
    [System.NonSerialized] Ngui_Lib ngui;

    GameObject Obj_Base_Plane;          //親オブジェクト
    GameObject Obj_Scroll;              //スクロールで動く要素
    GameObject Obj_ScrollBar;           //スクロールを下に移動するもの
    GameObject[] Obj_Button;            //ボタンオブジェクト

    GameObject prefab_button_filter;    //アニメーションするボタン
    GameObject prefab_DialogSelect;     //上書きダイアログ
    GameObject prefab_DialogOK;         //OKダイアログ

    ButtonFilter edit_button_filter;

    /// <summary>
    /// Holds -1 after Start so the first ChangeState highlights row 0. ChangeState skips
    /// re-highlighting while this equals Active_Cursor.
    /// </summary>
    int before_Cursor;                  //以前の選択位置

    /// <summary>
    /// Index of the bottom visible row; the window covers scroll_limit_num - 11 to
    /// scroll_limit_num, and the input handlers keep it at most max - 1.
    /// </summary>
    int scroll_limit_num;               //スクロール下限
    /// <summary>
    /// Row count including the NEW SAVE row at index 0, so it equals referee_list.Count + 1.
    /// </summary>
    int max;                            //最大数
    int Active_Cursor;                  //選択位置
    /// <summary>
    /// Row under the mouse, or -1 after a frame in which the mouse was over no button, so
    /// re-entering the same button registers again.
    /// </summary>
    int mouse_pos;                      //マウスの上にあるか
    /// <summary>
    /// Window bottom last applied by ChangeScroll, used to skip toggling button visibility when
    /// nothing has scrolled.
    /// </summary>
    int scroll_num;                     //現在のスクロール下限
    /// <summary>
    /// Scrollbar nob travel per scrolled row; it is only set when there are more rows than
    /// MAX_LIST_BUTTON.
    /// </summary>
    float barShift_num;                 //スクロールバーを移動する量
    /// <summary>
    /// Countdown in seconds before the referee preview is redrawn; 0 means no redraw is pending.
    /// </summary>
    float disp_delay;                   //画面表示制御
    bool flg_dialog;                    //上書きダイアログを表示中か
    bool flg_drag_on;                   //スクロールバーの移動を制御

    Vector3 base_scrollpos;             //スクロール前開始位置
    Vector3 base_barpos;                //スクロールバー前開始位置

    CreateRefereeDisp create_refereedisp;           //レフェリー外見

    /// <summary>
    /// Save indices of the listed referees in row order; row i (i &gt;= 1) refers to
    /// editRefereeData[referee_list[i - 1]].
    /// </summary>
    List<int> referee_list;

    //メッセージウィンドウ
    Dialog_OK msgWindow_OK;
    /// <summary>
    /// Window bottom from the previous scroll step; UpdateCursorPos shifts a cursor by the
    /// difference between this and scroll_limit_num.
    /// </summary>
    int before_scroll_limit_num;
    GameObject Obj_Dialog;              //ダイアログパーツ
    Dialog_Select edit_dialog_select;   //編集ダイアログ

    void Awake()
    {
        flg_Active = true;
        // Set_dialog uses ngui to parent the overwrite dialog.
        ngui = Menu_ResourceManager.Get_Ngui();

        Obj_Base_Plane = transform.Find("BasePlane").gameObject;
        // Hidden until Start finishes building the buttons.
        Obj_Base_Plane.SetActive(false);

        Obj_Scroll = transform.Find("BasePlane/ScrollView/BasePlane").gameObject;
        // Base position that Scroll_Shift offsets from every frame.
        base_scrollpos = Obj_Scroll.transform.localPosition;

        referee_list = new List<int>();

        SaveData saveData = SaveData.GetInst();

        // Skips any referee whose index equals the item id of a subscribed item that is not of
        // Wrestler type, and lists the rest in save order. Example: with three edited referees and
        // a non-Wrestler subscription with id 1, referee_list becomes {0, 2}.
        for (int index = 0; index < saveData.editRefereeData.Count; index++)
        {
            bool is_subscribe = false;
            foreach (SubscribeItemInfo info in saveData.subscribeItemInfoData)
            {
                if (info.GetItemType() == Workshop_Item.Wrestler) continue;
                if(index == info.GetItemId())
                {
                    is_subscribe = true;
                    break;
                }
            }

            if (is_subscribe) continue;

            referee_list.Add(index);
        }



        // The extra row is the NEW SAVE button at index 0.
        max = referee_list.Count + 1;

        //外見のspriteを表示/非表示する
        create_refereedisp = Menu_RefereeEdit.Getdisp();
        // Keeps the preview hidden until RefereeActive first draws it.
        create_refereedisp.flg_view = false;

    }

    //------------------------------------------------
    // リストのスクロールを変更する
    //------------------------------------------------
    private void ChangeScroll(int top, int bottom)
    {
        // Returns early because the buttons already match this window.
        if (scroll_num == scroll_limit_num)
        {
            return;
        }

        // Shows only the buttons in [top, bottom) and deactivates all others. Example: top 3 and
        // bottom 15 with max 20 shows rows 3 to 14.
        for (int index = 0; index < max; index++)
        {
            if ((top <= index) && (bottom > index))
            {
                Obj_Button[index].SetActive(true);
            }
            else
            {
                Obj_Button[index].SetActive(false);
            }
        }

        scroll_num = scroll_limit_num;
    }

    //------------------------------------------------
    // 状態変化 (Active_Cursor : 選択中変数)
    //------------------------------------------------
    void ChangeState()
    {
        int top = 0;
        int bottom = MAX_LIST_BUTTON;

        // Once the bottom row reaches 12 or more, the window is the 12 rows ending at
        // scroll_limit_num; for example, scroll_limit_num 15 gives rows 4 to 15.
        if (scroll_limit_num >= MAX_LIST_BUTTON)
        {
            top = scroll_limit_num - (MAX_LIST_BUTTON - 1);
            bottom = scroll_limit_num + 1;
        }

        ChangeScroll(top, bottom);

        for (int i = top; i < bottom; i++)
        {
            // Guards the fixed 12-row window when fewer than 12 rows exist.
            if (i >= Obj_Button.Length)
            {
                continue;
            }

            edit_button_filter = Obj_Button[i].GetComponent<ButtonFilter>();

            // Highlights the cursor row once per change and starts the preview delay. Rows outside
            // the window are not touched.
            if (i == Active_Cursor)
            {
                if (before_Cursor == Active_Cursor)
                {
                    continue;
                }

                edit_button_filter.Set_Active(true);
                before_Cursor = Active_Cursor;
                // Update counts this down and redraws the referee preview when it reaches zero, so
                // quick cursor moves do not redraw at every step.
                disp_delay = GlobalParam.WRESTLER_DRAW_WAIT;
            }
            else
            {
                edit_button_filter.Set_Active(false);
            }
        }
    }

    //------------------------------------------------
    // 入力する (戻り値true : 退出する)
    //------------------------------------------------
    bool UserInput()
    {
        // While dragging, all other input is ignored; releasing the left button ends the drag.
        if (flg_drag_on)
        {
            if (Input.GetMouseButton(0))
            {
                //スクロールバー移動関数
                Menu_MouseInput.DragScrollBar(Obj_ScrollBar, false);
                //スクロールバー場所
                float nob_y = base_barpos.y-Obj_ScrollBar.transform.localPosition.y;
                // Converts the nob's distance below its start into whole scrolled rows. Example:
                // with barShift_num 22.08, a nob 50 units down gives 2 rows, so scroll_limit_num
                // becomes 13.
                nob_y /= barShift_num;
                //移動場所特定
                scroll_limit_num = (int)(nob_y) + MAX_LIST_BUTTON - 1;
                //最初の場所
                if (scroll_limit_num < MAX_LIST_BUTTON - 1)
                {
                    scroll_limit_num = MAX_LIST_BUTTON - 1;
                }
                //最後の場所
                if (scroll_limit_num > max - 1)
                {
                    scroll_limit_num = max - 1;
                }
                // Keeps the cursor at the same position within the window as the window scrolls.
                Active_Cursor = UpdateCursorPos(Active_Cursor);
                //対象場所に退避したときは、上書きにする
                if (Active_Cursor == 0)
                {
                    RefereeActive(false);
                }
                // Recorded so the next UpdateCursorPos call applies only the new scroll
                // difference.
                before_scroll_limit_num = scroll_limit_num;
                return false;
            }
            else
            {
                flg_drag_on = false;
                return false;
            }
        }

        // Holding NextPage with up jumps 10 rows; from row 0 it wraps to the last row, otherwise
        // it stops at row 0.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor -= 10;

            // From rows 1 to 9 the jump stops at 0; only a start at row 0 reaches -10 or less.
            if (Active_Cursor < 0 && Active_Cursor > -10)
            {
                Active_Cursor = 0;
                mouse_pos = UpdateCursorPos(mouse_pos);
            }
            if (Active_Cursor <= -10)
            {
                Active_Cursor = max - 1;
                scroll_limit_num = Active_Cursor;
                mouse_pos = UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
                return false;
            }
            // If the cursor went above the window top, the window scrolls so the cursor becomes
            // the top row: cursor 5 gives scroll_limit_num 16.
            if (Active_Cursor <= scroll_limit_num - MAX_LIST_BUTTON)
            {
                scroll_limit_num = Active_Cursor + (MAX_LIST_BUTTON - 1);
                mouse_pos = UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
            }
            return false;
        }

        // Holding NextPage with down jumps 10 rows; from the last row it wraps to row 0, otherwise
        // it stops at the last row.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) && GamePadMan.GetButton(PadPort.Any, ButtonAct.NextPage))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor += 10;
            // Reachable only when the cursor was already on max - 1.
            if (Active_Cursor >= max + 10 - 1)
            {
                Active_Cursor = 0;
                scroll_limit_num = MAX_LIST_BUTTON - 1;
                mouse_pos = UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
                return false;
            }
            //10足して表下限を超えたか
            if (Active_Cursor > max - 1 && Active_Cursor < max + 10 - 1)
            {
                Active_Cursor = max - 1;
            }

            // The window bottom follows the cursor only when the cursor passes the previous
            // bottom; otherwise the old window stays. Example: with bottom 11, moving the cursor
            // from 3 to 13 gives bottom 13, while moving it from 0 to 10 restores 11.
            scroll_limit_num = Active_Cursor;
            //現在下限と前下限の差で移動するボタンを決定(18から行う場合、-18~18を保管する必要あり)
            if (before_scroll_limit_num > scroll_limit_num)
            {
                scroll_limit_num = before_scroll_limit_num;
                return false;
            }
            
            mouse_pos = UpdateCursorPos(mouse_pos);
            before_scroll_limit_num = scroll_limit_num;
            return false;
        }

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {
            // With only the NEW SAVE row there is nothing to move to.
            if (referee_list.Count == 0) return false;

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor -= 1;

            // The cursor stepped just above the window top, so the window scrolls up one row.
            if (Active_Cursor == (scroll_limit_num - MAX_LIST_BUTTON))
            {
                scroll_limit_num -= 1;
                mouse_pos = UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
            }
            // Wraps from row 0 to the last row and scrolls the window to the end.
            if (Active_Cursor < 0)
            {
                Active_Cursor = max - 1;
                scroll_limit_num = Active_Cursor;
                mouse_pos = UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
            }
            return false;
        }

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            if(referee_list.Count == 0) return false;

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            Active_Cursor += 1;

            // Wraps from the last row to row 0 and resets the window to the top.
            if (Active_Cursor > max - 1)
            {
                Active_Cursor = 0;
                scroll_limit_num = MAX_LIST_BUTTON - 1;
                mouse_pos = UpdateCursorPos(mouse_pos);
                before_scroll_limit_num = scroll_limit_num;
                return false;
            }
            // Below row 11 the window is left as it is.
            if (Active_Cursor < MAX_LIST_BUTTON - 1)
            {
                return false;
            }

            // Same follow-the-cursor rule as the NextPage jump: the window moves only if the
            // cursor passes its bottom.
            scroll_limit_num = Active_Cursor;
            //現在下限と前下限の差で移動するボタンを決定(18から行う場合、-18~18を保管する必要あり)
            if (before_scroll_limit_num > scroll_limit_num)
            {
                scroll_limit_num = before_scroll_limit_num;
                return false;
            }
            mouse_pos = UpdateCursorPos(mouse_pos);
            before_scroll_limit_num = scroll_limit_num;
            
            return false;
        }

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            // Row 0 saves and returns true to leave; other rows open the overwrite dialog and
            // return false.
            return Check_OverWrite();
        }
        //キャンセルを入力したかどうか
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            flg_Cancel = true;
            // Cancel leaves without saving; Update then resets the cursor and hides the preview.
            return true;
        }

        // The mouse is only checked on frames with no pad action.
        return Mouse_Input();
    }

    // 戻り値がtrueで決定
    bool Check_OverWrite()
    {
        // lang picks the row of the text table below.
        SaveData saveData = SaveData.inst;
        int lang = (int)saveData.optionSettings.language;

        //新規で保存する
        if (Active_Cursor == 0)
        {
            // Row 0 appends a new referee built from a clone of the edited parameters and the
            // edited appearance. It also counts the referee in statistics and points
            // select_data_num at the new last entry.
            RefereeData referee_data = new RefereeData();

            referee_data.Prm = Menu_RefereeCreate.referee_data.Prm.Clone();

            WrestlerAppearanceData appearanceData = new WrestlerAppearanceData();
            appearanceData.stance = StanceEnum.Referee;

            appearanceData = Menu_RefereeCreate.referee_data.appearanceData;

            referee_data.appearanceData.Set(appearanceData);

            saveData.AddEditReferee(referee_data, true);
            saveData.statistics.editRefereeNum += 1;

            Menu_RefereeCreate.select_data_num = saveData.editRefereeData.Count - 1;
            return true;
        }

        // Other rows hide the list and preview and open a yes/no dialog; Update applies the
        // answer.
        Obj_Base_Plane.SetActive(false);
        RefereeActive(false);
        Set_dialog();
        string[,] text =
        {
            {"上書きしますか？"},
            {"Overwrite data?"},
        };
        // text has two rows, so lang is used here as 0 or 1.
        edit_dialog_select.Set_Label(text[lang, 0]);
        edit_dialog_select.Set_ButtonLabel(StringData.Yes[lang], StringData.No[lang]);
        flg_dialog = true;

        return false;
    }


    //------------------------------------------------
    // カーソル位置の更新
    //------------------------------------------------
    private int UpdateCursorPos(int cursor)
    {
        // With flg_keep_cursor set, the cursor keeps its row index while the window moves.
        if (Menu_MouseInput.flg_keep_cursor)
        {
            return cursor;
        }

        // Takes the offset from the previous window bottom and reapplies it to the new bottom.
        // Example: previous bottom 11, cursor 5 and new bottom 13 give offset 6, so the result is
        // 7.
        cursor = before_scroll_limit_num - cursor;

        return scroll_limit_num - cursor;
    }

    private void ScrollWheel()
    {
        // With 12 rows or fewer the list does not scroll.
        if (max <= MAX_LIST_BUTTON)
        {
            return;
        }

        scroll_limit_num = Menu_MouseInput.Input_ScrollWheel(scroll_limit_num);

        // Scrolling past either end wraps: going above row 11 jumps to the last window, and going
        // past max - 1 returns to the first.
        if (scroll_limit_num < MAX_LIST_BUTTON - 1)
        {
            scroll_limit_num = max - 1;
        }
        if (scroll_limit_num > max - 1)
        {
            scroll_limit_num = MAX_LIST_BUTTON - 1;
        }
        // Setting both values together means a wheel scroll does not shift the cursor.
        before_scroll_limit_num = scroll_limit_num;
    }


    //------------------------------------------------
    // マウス入力 (戻り値true : 退出)
    //------------------------------------------------
    bool Mouse_Input()
    {
        int not_pos = 0;

        // A right click cancels, like the pad Cancel button.
        if (Input.GetMouseButtonDown(1))
        {
            flg_Cancel = true;
            return true;
        }

        // For each row, hovering moves the cursor to it, and a left click selects and confirms it.
        for (int i = 0; i < max; i++)
        {
            ButtonFilter bf = Obj_Button[i].GetComponent<ButtonFilter>();

            if (bf.IsHitMouseCursor())
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                    if(i != Active_Cursor)
                    {
                        mouse_pos = i;
                        Active_Cursor = mouse_pos;
                        ChangeState();
                    }
                    // A click on row 0 saves and exits; on other rows it opens the overwrite
                    // dialog.
                    if(Check_OverWrite())
                    {
                        return true;
                    }
                }

                // The wheel is only read while the mouse is over a button.
                ScrollWheel();

                // The hover sound and cursor move happen once per entry onto a button, not every
                // frame while the mouse stays there.
                if (i == mouse_pos)
                {
                    continue;
                }
                if (Active_Cursor == i)
                {
                    continue;
                }

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                mouse_pos = i;
                Active_Cursor = mouse_pos;

                ChangeState();
            }
            else
            {
                // not_pos reaches max only if no button was hit this frame.
                not_pos += 1;
                if (not_pos >= max)
                {
                    mouse_pos = -1;
                }
            }
        }

        // Pressing on the nob starts drag mode, which the top of UserInput handles from the next
        // frame.
        if (Obj_ScrollBar == Menu_MouseInput.GetHiTObject())
        {
            //マウスクリックしているかどうか
            if (Input.GetMouseButton(0))
            {
                flg_drag_on = true;
            }

            return false;
        }

        return false;
    }

    //外見のspriteを表示/非表示する
    void RefereeActive(bool flg = false)
    {
        //選択したレフェリーを表示する
        if (create_refereedisp == null) return;

        // Rebuilds the preview: the old sprite is destroyed, the preview is redrawn with flg, then
        // set up for the cursor row. Row 0 passes -1 instead of a save index.
        create_refereedisp.flg_view = true;
        create_refereedisp.DestoroySprite();
        create_refereedisp.Draw(flg);
        Vector2 pos = new Vector2(0.22f, -0.73f);
        if (Active_Cursor == 0)
        {
            create_refereedisp.InitReferee_EditIdx(-1, pos);
        }
        else
        {
            // Maps the row to a save index, as in Start and Update.
            create_refereedisp.InitReferee_EditIdx(referee_list[Active_Cursor - 1], pos);
        }
        create_refereedisp.referee.UpdateRefereeAnm();
        create_refereedisp.referee.UpdateForm();
    }

    //スクロールバー位置を変える
    void ScrollBar_Shift()
    {
        int num = 0;

        Vector3 pos = base_barpos;
        //現在の位置 -11 が下限値なので余りを出して転送量を出す
        num = scroll_limit_num - (MAX_LIST_BUTTON - 1);
        if (num <= 0)
        {
            num = 0;
        }

        pos.y -= barShift_num * num;

        Obj_ScrollBar.transform.localPosition = pos;
    }

    void Scroll_Shift()
    {
        int num = 0;

        Vector3 pos = base_scrollpos;
        //現在の位置 -11 が下限値なので余りを出して転送量を出す
        num = scroll_limit_num - (MAX_LIST_BUTTON - 1);
        if (num <= 0)
        {
            num = 0;
        }

        // 45 matches the button spacing in Start, so each scrolled row lifts the content by
        // exactly one button.
        pos.y += 45f * num;

        Obj_Scroll.transform.localPosition = pos;
    }

    //------------------------------------------------
    // 初期化する
    //------------------------------------------------
    IEnumerator Start()
    {
        // Keeps Update from running while prefabs load and buttons are built.
        this.enabled = false;

        Obj_Button = new GameObject[max];

        // アニメーションするボタンプレハブをロードする
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Button_Filter", asset => prefab_button_filter = asset as GameObject));
        // 上書きダイアログをロードする
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_Select", asset => prefab_DialogSelect = asset as GameObject));
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_Ok", asset => prefab_DialogOK = asset as GameObject));

        // Position of the first button; each following one is 45 lower.
        Vector3 pos = new Vector3(-208, 235,1);
        for (int i = 0; i < max; i++)
        {
            Obj_Button[i] = Instantiate(prefab_button_filter);
            edit_button_filter = Obj_Button[i].GetComponent<ButtonFilter>();
            Obj_Button[i].transform.parent = Obj_Scroll.transform;
            Obj_Button[i].transform.localPosition = pos;
            Obj_Button[i].transform.localScale = Vector3.one;
            pos.y -= 45;
            if (i == 0)
            {
                // Row 0 is the new-save slot; other rows show the name of the referee they map to.
                edit_button_filter.Set_Label("NEW SAVE");
                edit_button_filter.Set_Collider_Pos(160,0);
            }
            else
            {
                int idx = referee_list[i - 1];
                string name = SaveData.GetInst().editRefereeData[idx].Prm.name;
                edit_button_filter.Set_Label(name);
                edit_button_filter.Set_Collider_Pos(160, 0);
            }
        }

        Obj_ScrollBar = transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;
        UISprite sprite = Obj_ScrollBar.GetComponent<UISprite>();
        UIWidget sp_widget = sprite.GetComponent<UIWidget>();

        // Nob height shrinks with the share of rows that are visible. Example: max 24 gives scale
        // 2 and a height of 265 out of the 530 track; 12 rows or fewer give the full 530, and the
        // height never goes below 20.
        float scale = (float)(max) / 12;

        if (scale < 1)
        {
            scale = 1;
        }
        float size = 530 / scale;
        if (size < 20)
        {
            size = 20;
        }
        sp_widget.height = (int)(size);

        pos = Obj_ScrollBar.transform.localPosition;

        // Places the nob at the top of a track that runs from 265 down to -265.
        pos.y = (265 - sp_widget.height / 2f);
        Obj_ScrollBar.transform.localPosition = pos;

        base_barpos = pos;

        Ngui_Lib.AddBoxCollider(Obj_ScrollBar, 0);

        if (scale > 1)
        {
            // Free track length divided by the number of scroll steps. Example: max 24 and height
            // 265 give 265 / (23 - 11) ≈ 22.08 per row.
            barShift_num = (float)(530 - sp_widget.height) / (float)((max - 1) - (MAX_LIST_BUTTON - 1));
        }
        else
        {
            //バーを表示しない
            GameObject scrollbar = transform.Find("BasePlane/ScrollBar").gameObject;
            // With 12 rows or fewer the whole scrollbar is hidden and barShift_num stays 0.
            scrollbar.SetActive(false);
        }

        Active_Cursor = 0;
        before_Cursor = -1;

        scroll_limit_num = MAX_LIST_BUTTON - 1;
        before_scroll_limit_num = scroll_limit_num;

        // Draws the initial state before the list is shown.
        ChangeState();
        Scroll_Shift();
        ScrollBar_Shift();

        Obj_Base_Plane.SetActive(true);
        this.enabled = true;
    }

    //------------------------------------------------
    // 非同期に非同期にアセットをロードする (Startで回す用)
    //------------------------------------------------
    IEnumerator LoadAsyncAsset(string path, System.Action<System.Object> callback)
    {
        // Polls once per frame until the load completes, then hands the asset to callback.
        ResourceRequest resReq = Resources.LoadAsync(path);
        while (!resReq.isDone)
        {
            yield return 0;
        }

        //コールバック関数に返す
        if (callback != null)
        {
            callback(resReq.asset);
        }

        yield break;
    }

    /// <summary>
    /// Returns true while a message window exists, which makes Update skip input. Once the window
    /// reports itself inactive it is destroyed, and the next frame proceeds normally.
    /// </summary>
    bool UpdateMessageWindow_Warning()
    {
        if (msgWindow_OK == null)
        {
            return false;
        }

        if (!msgWindow_OK.flg_Active)
        {
            Destroy(msgWindow_OK.gameObject);
            msgWindow_OK = null;
        }
        return true;
    }


    void Update()
    {
        if (!flg_Active) { return; }

        // While the overwrite dialog is open nothing else runs; once it closes, its answer is
        // applied.
        if(flg_dialog)
        {
            if(edit_dialog_select.flg_Active) { return; }

            if(edit_dialog_select.GetResult())
            {
                RefereeData refdata = new RefereeData();
                refdata.Prm = Menu_RefereeCreate.referee_data.Prm.Clone();

                WrestlerAppearanceData appearanceData = new WrestlerAppearanceData();
                appearanceData.stance = StanceEnum.Referee;

                appearanceData = Menu_RefereeCreate.referee_data.appearanceData;

                refdata.appearanceData.Set(appearanceData);

                // Overwrites the save entry mapped from the cursor row and keeps that entry's
                // existing editRefereeID.
                int idx = referee_list[Active_Cursor-1];
                RefereeData edit_data = SaveData.inst.GetEditRefereeData_Idx(idx);
                refdata.editRefereeID = edit_data.editRefereeID;
                SaveData.GetInst().dbRefSave(idx, refdata);
                RefereeActive(false);

                // Ends the menu after overwriting.
                flg_Active = false;
                return;
            }

            // On No, closes the dialog, shows the preview and list again, and stays in the menu.
            flg_dialog = false;
            Destroy(Obj_Dialog);
            RefereeActive(true);
            Obj_Base_Plane.SetActive(true);
            return;
        }

        if (UpdateMessageWindow_Warning()) { return; }

        if (UserInput())
        {
            // The cursor is reset first so RefereeActive takes the row 0 branch.
            Active_Cursor = 0;
            RefereeActive(false);
            flg_Active = false;
            return;
        }

        // Redraws the highlight, scroll content and scrollbar from the values that input just
        // changed.
        ChangeState();
        //スクロールを進める
        Scroll_Shift();
        //スクロールバー場所移動
        ScrollBar_Shift();

        //レフェリーの外見を触っている時はアニメーションを流さない
        if (disp_delay == 0)
        {
            return;
        }

        //レフェリーのアニメーションを始める
        disp_delay -= Time.deltaTime;

        // Waits until the delay set by ChangeState runs out.
        if (disp_delay > 0)
        {
            return;
        }
        // Clears the delay so the redraw happens once per cursor change.
        disp_delay = 0;

        //起動
        if (Active_Cursor == 0)
        {
            // Row 0 draws with false; other rows draw with true.
            RefereeActive(false);
        }
        else
        {
            RefereeActive(true);
        }
    }

    // 上書きダイアログを生成する
    void Set_dialog()
    {
        // Creates the yes/no dialog under NGUI's CC transform; Check_OverWrite then sets its
        // labels.
        flg_dialog = true;
        Transform CC = ngui.GetTransform_CC();
        Obj_Dialog = Instantiate(prefab_DialogSelect);
        Obj_Dialog.transform.parent = CC;
        Obj_Dialog.transform.localScale = Vector3.one;
        edit_dialog_select = Obj_Dialog.GetComponent<Dialog_Select>();
    }
}
