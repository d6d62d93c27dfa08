/*
 * Runs a name-entry dialog for the story player. The nickname and two name parts are preset from a
 * preset wrestler in the current language, can be edited in a spawned text input dialog, and are
 * written to the story save data when button 6 is confirmed. Update steps through fade in, input,
 * a short delay, fade out and deactivation. While a child dialog is open, flg_dialog makes Update
 * poll that dialog's result before reading input. Pad navigation walks the seven buttons through
 * fixed index tables, the mouse moves the same Active_Cursor, and callers poll IsActive and then
 * IsNext.
 */
using UnityEngine;

public class DialogPlayerNameInput : MonoBehaviour
{
    #region メンバ変数
    private bool flg_Active; // 実働中か
    private bool flg_Return; // 戻るか

    private Ngui_Lib ngui;

    private GameObject Obj_Base_Plane;
    private GameObject Obj_Profile;

    //アルファ値
    private float Plane_alpha;

    //カレントボタン
    private GameObject[] Obj_Button;
    private GameObject[] Obj_Label;
    private GameObject[] Obj_ButtonTitle_Label;
    /// <summary>
    /// Index into Obj_Button, from 0 to 6. It decides the highlight, what Input_Confirm does, which
    /// name a text result fills, and where the list dialog opens.
    /// </summary>
    private int Active_Cursor;
    /// <summary>
    /// Button index last hovered by the mouse, or -1 when the pointer hits nothing. The cursor
    /// sound plays only when the pointer enters a button that differs from this value.
    /// </summary>
    int mouse_pos;

    #region ダイアログ
    /// <summary>
    /// True while a child dialog is open. Update then polls Result_InputTextDialog and
    /// Result_ListDialog before UserInput.
    /// </summary>
    private bool flg_dialog;
    // 変更ダイアログ
    private bool flg_change_name;
    /// <summary>
    /// Component of the open text input dialog. Result_InputTextDialog reads its flags and text
    /// once it is no longer active.
    /// </summary>
    private Dialog_InputText edit_dialog_inputText;
    // プルダウン
    private GameObject prefab_DialogList;
    private GameObject prefab_DialogInput;
    #endregion
    /// <summary>
    /// Working copy of the nickname, name1 and name2, in that order. Labels 0, 2 and 4 show them,
    /// and only Input_Confirm case 6 copies them into save data.
    /// </summary>
    private string[] WrestlerName;

    /// <summary>
    /// Step of the sequence in Update, from 0 to 4. At 5 no case matches, so the dialog then sits
    /// idle.
    /// </summary>
    int Seq;
    float delay;
    #region 定数
    /// <summary>
    /// Sizes both button arrays and bounds the cursor wraps for up and down.
    /// </summary>
    private const int REGISTER_BUTTON_MAX = 7;
    /// <summary>
    /// Child names by button index. Input_Confirm gives each index its job: 0, 2 and 4 open text
    /// input, 1 toggles name order, 3 opens the delimiter list, 5 goes back and 6 saves.
    /// </summary>
    string[] button_name = new string[]
    {
        "Name1",
        "Button0_1",
        "Name2",
        "Button0_2",
        "Name3",
        "Button2",
        "Button3"
    };

    #endregion
    #endregion

    /// <summary>
    /// Holds the delimiter and the reverse-order flag, plus the names after each text edit. At save
    /// time only the delimiter and the flag are read from it.
    /// </summary>
    WrestlerParam wparam = new WrestlerParam();

    #region 初期化,更新
    /// <summary>
    /// 起動
    /// </summary>
    void Awake()
    {
        ngui = Menu_ResourceManager.Get_Ngui();
        Obj_Base_Plane = transform.Find("BasePlane").gameObject;
        // ボタンリストの取得
        Obj_Button = new GameObject[REGISTER_BUTTON_MAX];
        Obj_Label = new GameObject[REGISTER_BUTTON_MAX];
        Obj_ButtonTitle_Label = new GameObject[2];
        for (int i = 0; i < REGISTER_BUTTON_MAX; i++)
        {
            Obj_Button[i] = transform.Find("BasePlane/" + button_name[i]).gameObject;
            Ngui_Lib.AddBoxCollider(Obj_Button[i]);
            ngui.changeTexture(Obj_Button[i], "button_012_rect_fixed");

            Obj_Label[i] = transform.Find("BasePlane/" + button_name[i] + "/Label").gameObject;
        }

        // j = 0 and 1 pick button_name[2] and [4], the two name-part buttons.
        for (int j = 0; j < 2; j++)// ニックネームと名前の説明文
            Obj_ButtonTitle_Label[j] = transform.Find("BasePlane/" + button_name[2 + (2 * j)] + "/Title_Label").gameObject;

        // ダイブログイベント
        prefab_DialogList = (GameObject)Resources.Load("Interface/Prefab/Dialog_SelectList", typeof(GameObject));
        // Both prefabs are loaded once here and instantiated each time Set_Profile or Set_PullDown
        // opens a child dialog.
        prefab_DialogInput = (GameObject)Resources.Load("Interface/Prefab/Dialog_InputText", typeof(GameObject));

        flg_Active = true;

        // プリセットの名前
        PresetWrestlerData playerData = PresetWrestlerDataMan.inst.GetPresetWrestlerData(WrestlerID.StoryPlayer_NJPW_1);
        // The language index selects the matching localized preset name set.
        int langIdx = (int)SaveData.inst.optionSettings.language;
        // The preset names are written into save data as soon as the dialog opens, so going back
        // keeps these values.
        SaveData.story_data.m_pc.wrestlerParam.nickName = playerData.name[langIdx].nickName;
        SaveData.story_data.m_pc.wrestlerParam.name1 = playerData.name[langIdx].name1;
        SaveData.story_data.m_pc.wrestlerParam.name2 = playerData.name[langIdx].name2;
        WrestlerName = new string[] 
        {
            SaveData.story_data.m_pc.wrestlerParam.nickName, 
            SaveData.story_data.m_pc.wrestlerParam.name1, 
            SaveData.story_data.m_pc.wrestlerParam.name2
        };

        // Name i goes to label i * 2, so labels 0, 2 and 4 show the nickname, name1 and name2.
        for (int i = 0; i < WrestlerName.Length; i++)
            Ngui_Lib.setText(Obj_Label[i * 2], WrestlerName[i]);

        flg_change_name = false;
        // Label 1 shows the name-order toggle as OFF or ON. ChangeNamePos flips it later.
        Ngui_Lib.setText(Obj_Label[1], "OFF");
        Ngui_Lib.setText(Obj_Label[3], string.Empty);

        // The default delimiter is a single space, which Set_PullDown matches to the first list
        // entry.
        wparam.nameDelimiter = " ";
        // 名前表記順を逆にするボタン情報をセット
        if (flg_change_name == true)
        {
            Ngui_Lib.setText(Obj_Label[1], "ON");
            // 名前1
            Obj_Button[2] = transform.Find(
                "BasePlane/" + button_name[4]).gameObject;
            Obj_Label[2] = transform.Find(
                "BasePlane/" + button_name[4] + "/Label").gameObject;
            Obj_Button[2].transform.localPosition = new Vector3(19, 100, 0);
            Obj_Button[3].transform.localPosition = new Vector3(180, 100, 0);

            // 名前2
            Obj_Button[4] = transform.Find(
                "BasePlane/" + button_name[2]).gameObject;
            Obj_Label[4] = transform.Find(
                "BasePlane/" + button_name[2] + "/Label").gameObject;
            Obj_Button[4].transform.localPosition = new Vector3(305, 100, 0);
        }
        // The title labels take StoryText.DialogNameNickName + i in this order, so those four text
        // entries must be consecutive and match it.
        string[] str = new string[]{
            "Name1",
            "Name2",
            "Name3",
            "Button0_1"};
        GameObject[] objTitle = new GameObject[str.Length];
        // Each of the four title labels gets consecutive text entries, starting at
        // DialogNameNickName.
        for (int i = 0; i < str.Length; i++)
        {
            objTitle[i] = transform.Find("BasePlane/" + str[i] + "/Title_Label").gameObject;
            Ngui_Lib.setText(objTitle[i], StoryTextResource.GetText(StoryText.DialogNameNickName + i));
        }
    }

    /// <summary>
    /// チームボタンの変更
    /// </summary>
    private void ChangeState()
    {
        // Exactly the button at Active_Cursor gets the highlighted texture and the rest get the
        // nameplate.
        for (int i = 0; i < REGISTER_BUTTON_MAX; i++)
        {
            if (i == Active_Cursor)
                ngui.changeTexture(Obj_Button[i], "None_button_on");
            else
                ngui.changeTexture(Obj_Button[i], "tournament_Nameplate");
        }
    }

    /// <summary>
    /// アルファメーションの更新
    /// </summary>
    /// <returns></returns>
    bool Update_AlphaAnim(bool flg)
    {
        // Here a false flag fades in and a true flag fades out. The returned value is true once
        // the fade has finished.
        bool ret = false;
        // フェードイン
        if (flg == false)
        {
            // The fade in rises by ten per second, so from 0 it exceeds 1 after about 0.1 s and is
            // clamped to 1.
            Plane_alpha += Time.deltaTime * 10;
            if (Plane_alpha > 1)
            {
                ret = true;
                Plane_alpha = 1;
            }
        }
        else
        {
            // The fade out multiplies by 0.8 each frame, whatever the frame time. From 1 it drops
            // below 0.02 on the 18th frame and snaps to 0.
            Plane_alpha = Plane_alpha * 0.8f;
            if (Plane_alpha < 0.02f)
            {
                ret = true;
                Plane_alpha = 0;
            }
        }
        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
        return ret;
    }
    /// <summary>
    /// 入力
    /// </summary>
    /// <returns></returns>
    private bool UserInput()
    {
        // This is true only when the dialog should leave the input step. Cursor moves return
        // false.
        bool flg_input = false;
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) == true)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            // Up follows a fixed table: 0 and 1 wrap to the bottom row (5, 6), 2 and 3 go to 0, 4
            // to 1, 5 to 2 and 6 to 4.
            switch (Active_Cursor)
            {
                case 0:
                    Active_Cursor = 5;
                    break;
                case 1:
                    Active_Cursor = 6;
                    break;
                case 2:
                case 3:
                    Active_Cursor = 0;
                    break;
                case 4:
                    Active_Cursor = 1;
                    break;
                case 5:
                    Active_Cursor = 2;
                    break;
                case 6:
                    Active_Cursor = 4;
                    break;
                default:
                    Active_Cursor--;
                    break;
            }

            if (Active_Cursor < 0)
                Active_Cursor = REGISTER_BUTTON_MAX - 1;

            ChangeState();
            return flg_input;
        }

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) == true)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            // Down follows a fixed table: 0 to 2, 1 to 4, 2 and 3 to 5, 4 to 6, and the bottom row
            // wraps back, 5 to 0 and 6 to 1.
            switch (Active_Cursor)
            {
                case 0:
                    Active_Cursor = 2;
                    break;
                case 1:
                    Active_Cursor = 4;
                    break;
                case 2:
                case 3:
                    Active_Cursor = 5;
                    break;
                case 4:
                    Active_Cursor = 6;
                    break;
                case 5:
                    Active_Cursor = 0;
                    break;
                case 6:
                    Active_Cursor = 1;
                    break;
                default:
                    Active_Cursor++;
                    break;
            }

            if (Active_Cursor >= REGISTER_BUTTON_MAX)
                Active_Cursor = 0;

            ChangeState();
            return flg_input;
        }

        // 確定
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // Input_Confirm returns true only for buttons 5 and 6. The other buttons open a child
            // dialog or toggle the order and stay in the input step.
            if (Input_Confirm() == true)
                flg_input = true;
            return flg_input;
        }

        // 戻る
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) == true)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // Cancel ends the input step with flg_Return set, so IsNext reports false.
            flg_Return = true;
            flg_input = true;
            return flg_input;
        }

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            // Left swaps within row pairs: 0 to 1, 2 to 4 and 5 to 6 wrap around. Otherwise the
            // index drops by one, e.g. 3 to 2 and 6 to 5.
            switch (Active_Cursor)
            {
                case 0:
                    Active_Cursor = 1;
                    break;
                case 2:
                    Active_Cursor = 4;
                    break;
                case 5:
                    Active_Cursor = 6;
                    break;
                default:
                    Active_Cursor--;
                    break;
            }
            ChangeState();
            return flg_input;
        }

        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // Right mirrors left: 1 to 0, 4 to 2 and 6 to 5 wrap around. Otherwise the index rises
            // by one, e.g. 2 to 3.
            switch (Active_Cursor)
            {
                case 1:
                    Active_Cursor = 0;
                    break;
                case 4:
                    Active_Cursor = 2;
                    break;
                case 6:
                    Active_Cursor = 5;
                    break;
                default:
                    Active_Cursor++;
                    break;
            }
            ChangeState();
            return flg_input;
        }

        // The mouse is read only when no pad input was handled this frame.
        if (Mouse_Input() == true)
            flg_input = true;

        return flg_input;
    }

    /// <summary>
    /// 名前の表示順序を入れ替える
    /// </summary>
    private void ChangeNamePos()
    {
        // Swaps which name objects sit in slots 2 and 4. When reversed, slot 2 refers to Name3 and
        // slot 4 to Name2, and the buttons are moved so the delimiter button (slot 3) stays
        // between them.
        if (flg_change_name == true)
        {
            // Only Input_Confirm case 1 calls this, so Active_Cursor is 1 here and the toggle
            // label is the one updated.
            Ngui_Lib.setText(Obj_Label[Active_Cursor], "OFF");
            // 名前1
            Obj_Button[2] = transform.Find(
                "BasePlane/" + button_name[2]).gameObject;
            Obj_Label[2] = transform.Find(
                "BasePlane/" + button_name[2] + "/Label").gameObject;
            Obj_Button[2].transform.localPosition = new Vector3(-169, 17, 0);
            Obj_Button[3].transform.localPosition = new Vector3(-44, 17, 0);

            // 名前2
            Obj_Button[4] = transform.Find(
                "BasePlane/" + button_name[4]).gameObject;
            Obj_Label[4] = transform.Find(
                "BasePlane/" + button_name[4] + "/Label").gameObject;
            Obj_Button[4].transform.localPosition = new Vector3(117, 17, 0);
            flg_change_name = false;
        }
        else
        {
            Ngui_Lib.setText(Obj_Label[Active_Cursor], "ON");
            // 名前1
            Obj_Button[2] = transform.Find(
                "BasePlane/" + button_name[4]).gameObject;
            Obj_Label[2] = transform.Find(
                "BasePlane/" + button_name[4] + "/Label").gameObject;
            Obj_Button[2].transform.localPosition = new Vector3(-133, 17, 0);
            Obj_Button[3].transform.localPosition = new Vector3(28, 17, 0);

            // 名前2
            Obj_Button[4] = transform.Find(
                "BasePlane/" + button_name[2]).gameObject;
            Obj_Label[4] = transform.Find(
                "BasePlane/" + button_name[2] + "/Label").gameObject;
            Obj_Button[4].transform.localPosition = new Vector3(153, 17, 0);
            flg_change_name = true;
        }
        // The order flag reaches save data only when button 6 is confirmed.
        wparam.isReverseNameDispOrder = flg_change_name;
    }

    #endregion

    #region ダイアログ
    private bool Result_InputTextDialog()
    {
        // This is null until the first text input dialog is opened.
        if (edit_dialog_inputText == null)
            return false;

        // While the dialog is still open, true makes Update skip input this frame.
        if (edit_dialog_inputText.flg_Active == true)
        {
            return true;
        }
        else
        {
            if (edit_dialog_inputText.flg_InputText == true)
            {
                // 更新された文字を設定
                string sp_text = edit_dialog_inputText.Get_Text();
                int listnum = 0;
                // Slots 2 and 4 map to WrestlerName by the current order: unreversed, slot 2 is
                // name1 (index 1) and slot 4 is name2 (index 2), and reversed swaps them. The
                // nickname slot 0 hits default and keeps listnum 0.
                switch (Active_Cursor)
                {
                    case 2:
                        if (flg_change_name)
                            listnum = 2;
                        else
                            listnum = 1;
                        break;
                    case 4:
                        if (flg_change_name)
                            listnum = 1;
                        else
                            listnum = 2;
                        break;
                    default:
                        break;
                }
                WrestlerName[listnum] = sp_text;
                Ngui_Lib.setText(Obj_Label[Active_Cursor], WrestlerName[listnum]);
            }
            // Clearing the flag returns Update to normal input. Returning true still skips input
            // for this frame.
            flg_dialog = false;
            Destroy(Obj_Profile);

            // The names are copied into wparam, but save data stays unchanged until button 6.
            wparam.nickName = WrestlerName[0];
            wparam.name1 = WrestlerName[1];
            wparam.name2 = WrestlerName[2];
            return true;
        }
    }

    private bool Result_ListDialog()
    {
        if (edit_Dialog_List == null)
            return false;

        if (edit_Dialog_List.flg_Active == true)
        {
            return true;
        }
        else
        {
            // result_num indexes the buttonList that Set_PullDown built for this list.
            Ngui_Lib.setText(Obj_Label[Active_Cursor], buttonList[edit_Dialog_List.result_num]);
            flg_dialog = false;
            Destroy(Obj_Dialog_List);

            // Only button 3, the delimiter list, applies the chosen entry.
            switch (Active_Cursor)
            {
                case 3:
                    GetNameSpace(edit_Dialog_List.result_num);
                    break;
            }

            // This returns false after closing, so Update goes on to UserInput in the same frame.
            return false;
        }
    }
    #endregion

    #region マウス入力処理
    /// <summary>
    /// マウス入力
    /// </summary>
    /// <returns></returns>
    private bool Mouse_Input()
    {
        // A right click goes back wherever the pointer is, before any hit test.
        if (Input.GetMouseButtonDown(1))
        {
            flg_Return = true;
            return true;
        }

        //何もヒットしていないなら。
        if (Menu_MouseInput.Check_HitObject() == false)
        {
            mouse_pos = -1;
            return false;
        }

        //対象ボタンの配列数だけ。
        for (int i = 0; i < REGISTER_BUTTON_MAX; i++)
        {

            if (Obj_Button[i] == Menu_MouseInput.GetHiTObject())
            {
                //まず選択状態に握る。
                if (Input.GetMouseButtonDown(0))
                {
                    // A left click first moves the cursor to the clicked button, then confirms it.
                    // Only a confirm that returns true (buttons 5 and 6) ends the input step.
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

                    //前回の位置と違うが。
                    if (i != Active_Cursor)
                    {
                        //位置としてセット。
                        mouse_pos = i;
                        Active_Cursor = mouse_pos;
                        ChangeState();
                    }
                    if (Input_Confirm())
                        return true;
                }

                // When the pointer enters a new button, mouse_pos catches up. If the cursor is
                // already there (just clicked, or moved by the pad), no sound plays. Otherwise the
                // cursor follows with the cursor sound.
                if (mouse_pos != i)
                {
                    //位置が一緒では無かったら、
                    if (Active_Cursor == i)
                    {
                        //カーソルと同じポジションを入れる。
                        mouse_pos = Active_Cursor;
                    }
                    else
                    {
                        //ボタンが違うのでSE再生。
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

                        //位置としてセット。
                        mouse_pos = i;
                        Active_Cursor = mouse_pos;
                        ChangeState();
                    }
                }
            }
        }

        return false;
    }

    #endregion

    #region 決定キー押下時の処理(Press_Enter)
    /// <summary>
    /// 決定キー押下時の処理
    /// </summary>
    /// <returns></returns>
    private bool Input_Confirm()
    {
        bool ret = false;
        switch (Active_Cursor)
        {
            case 0:
            case 2:
            case 4:
                Set_Profile(Active_Cursor);
                break;
            case 1:
                ChangeNamePos();
                break;
            case 3:
                Set_PullDown(Active_Cursor);
                break;
            // 戻る
            case 5:
                flg_Return = true;
                ret = true;
                break;
            case 6:
                {
                    // Only here do the edited names, delimiter and order flag reach save data.
                    // Going back with button 5 leaves the preset names that Awake wrote.
                    SaveData.story_data.m_pc.wrestlerParam.nickName
                        = WrestlerName[0];
                    SaveData.story_data.m_pc.wrestlerParam.name1
                        = WrestlerName[1];
                    SaveData.story_data.m_pc.wrestlerParam.name2
                        = WrestlerName[2];
                    SaveData.story_data.m_pc.wrestlerParam.nameDelimiter
                        = wparam.nameDelimiter;
                    SaveData.story_data.m_pc.wrestlerParam.isReverseNameDispOrder
                         = wparam.isReverseNameDispOrder;
                    ret = true;
                    break;
                }
        }
        return ret;
    }
    #endregion

    private void Change_Collider(bool flg)
    {
        // Records the dialog state and enables the button colliders only while no dialog is open,
        // so the mouse cannot hit buttons behind it.
        flg_dialog = flg;
        for (int i = 0; i < REGISTER_BUTTON_MAX; i++)
        {
            Ngui_Lib.ChangeWidgetCollider(Obj_Button[i], !flg);
        }
    }

    #region 外部関数
    // Use this for initialization
    void Start()
    {
        // フェードイン開始
        Update_AlphaAnim(false);

        // The cursor starts on the nickname button.
        Active_Cursor = 0;

        ChangeState();
    }

    // Update is called once per frame
    void Update()
    {
        switch (Seq)
        {
            case 0:// フェードイン
                if (Update_AlphaAnim(false) == true)
                {
                    Seq++;
                }
                break;

            case 1:// 入力
                // While a child dialog is open its result is polled first. Either helper returning
                // true skips input this frame.
                if (flg_dialog)
                {
                    if (Result_InputTextDialog())
                        break;
                    if (Result_ListDialog())
                        break;
                }

                if (UserInput() == true)
                {
                    delay = 0;
                    Seq++;
                }
                break;

            case 2:// ディレイ
                delay += Time.deltaTime;
                if (delay > 0.25f)
                {
                    Seq++;
                }
                break;

            case 3:// フェードアウト
                // A true flag is the fade-out direction for this Update_AlphaAnim.
                if (Update_AlphaAnim(true) == true)
                {
                    Seq++;
                }
                break;

            case 4:
                // Setting this false is the signal a caller waits for through IsActive.
                flg_Active = false;
                Seq++;
                break;
        }
    }
    #endregion

    #region プルダウン
    // ダイアログのタイトル設定
    private void Set_InputDialogTittle(int num)
    {
        // The language index selects the localized Decide and Cancel labels.
        int lang = (int)SaveData.inst.optionSettings.language;
        // ニックネームの場合
        if (num == 0)
        {
            edit_dialog_inputText.Set_Label(
                StoryTextResource.GetText(StoryText.DialogNameEnterNickName));
            edit_dialog_inputText.Set_ButtonLabel(StringData.Decide[lang], StringData.Cancel[lang]);
            // The nickname allows up to 20 characters.
            edit_dialog_inputText.Set_TextLimit(20);
        }
        else
        {
            // For name slots, listnum picks the title text and the length limit. Unreversed, slot
            // 2 gets listnum 0 (limit 8) and slot 4 gets listnum 1 (limit 12). Reversed swaps
            // them.
            int listnum = 0;
            int[] flenge = new int[] { 8, 12 };
            if( flg_change_name )
            {
                if (num == 2)
                    listnum = 1;
                else
                    listnum = 0;
            }
            else
            {
                if (num == 2)
                    listnum = 0;
                else
                    listnum = 1;
            }
            edit_dialog_inputText.Set_Label(
                StoryTextResource.GetText(StoryText.DialogNameEnterShortName + listnum));
            edit_dialog_inputText.Set_ButtonLabel(StringData.Decide[lang], StringData.Cancel[lang]);
            edit_dialog_inputText.Set_TextLimit(flenge[listnum]);
            // Only the listnum 1 entry sets flg_NoText on the input dialog.
            if (listnum != 0)
            {
                edit_dialog_inputText.flg_NoText = true;
            }
        }
    }

    #region プルシーン
    private void Set_Profile(int Cursor)
    {
        // The flag is set before the dialog exists, so Update polls it from the next frame.
        flg_dialog = true;
        Obj_Profile = Instantiate(prefab_DialogInput) as GameObject;
        // The dialog is parented under the camera object found by this path.
        Obj_Profile.transform.parent = GameObject.Find(("UI_Root_Peculiar/UI_PeculiarCamera")).transform;
        Obj_Profile.transform.localScale = Vector3.one;
        edit_dialog_inputText = Obj_Profile.GetComponent<Dialog_InputText>();
        Set_InputDialogTittle(Cursor);
        UILabel obj_Label = Obj_Label[Active_Cursor].GetComponent<UILabel>();
        // The input starts prefilled with the text currently shown on the chosen button's label.
        edit_dialog_inputText.SetInputText(obj_Label.text);
    }

    #endregion
    GameObject Obj_Dialog_List;
    Dialog_List edit_Dialog_List;
    private string[] buttonList;
    /// <summary>
    /// Opens a list dialog beside button num. Only button 3 builds a list, the delimiter choices.
    /// </summary>
    private void Set_PullDown(int num)
    {
        flg_dialog = true;
        Obj_Dialog_List = Instantiate(prefab_DialogList) as GameObject;
        Transform UI_CC = ngui.GetTransform_CC();
        Obj_Dialog_List.transform.parent = UI_CC;
        Obj_Dialog_List.transform.localScale = Vector3.one;
        Obj_Dialog_List.transform.localPosition = Vector3.zero;
        edit_Dialog_List = Obj_Dialog_List.GetComponent<Dialog_List>();
        switch (num)
        {
            case 3:
                string stext = StoryTextResource.GetText(StoryText.DialogNameNone);
                // Four delimiter choices. The last is the localized none text, which stands for an
                // empty delimiter.
                buttonList = new string[] {
                    " ",
                    "・",
                    "＝",
                    stext
                };
                string spText = wparam.nameDelimiter;
                // An empty delimiter is matched through the none text. For example, after picking
                // none, nameDelimiter is empty, so index 3 is preselected.
                if (spText == string.Empty)
                    spText = stext;
                for (int i = 0; i < buttonList.Length; i++)
                {
                    if (spText == buttonList[i])
                    {
                        edit_Dialog_List.Set_List(buttonList, i);
                        edit_Dialog_List.regist_num = i;
                        break;
                    }
                }
                edit_Dialog_List.Change_Size(100);
                break;
            default:
                break;
        }
        edit_Dialog_List.Set_Position(Get_ButtonPosition());
        Menu_MouseInput.RegistCancelButton(Obj_Button, false);
    }

    /// <summary>
    /// Base plane position plus button position, shifted right by 102 plus half the button width so
    /// the list opens beside the button. For a 200-wide button x grows by 202, and for button 3 by
    /// 152 after the -50. A true flg returns the unshifted sum.
    /// </summary>
    private Vector3 Get_ButtonPosition(bool flg = false)
    {
        float left_space = 102;

        //-------- ここから　パネルの幅を取得。 ---------
        //パネルのUI。
        UISprite ui_sprite = Obj_Button[Active_Cursor].GetComponent<UISprite>();
        UIWidget widget = ui_sprite.GetComponent<UIWidget>();

        Vector3 custom_panel_pos = Obj_Base_Plane.transform.localPosition;
        custom_panel_pos += Obj_Button[Active_Cursor].transform.localPosition;
        if (flg == true)
            return custom_panel_pos;
        custom_panel_pos.x += (left_space + (widget.width / 2f));

        if( Active_Cursor == 3 )
            custom_panel_pos.x -= 50;
        if( Active_Cursor == 7 )
            custom_panel_pos.x += 33;

        return custom_panel_pos;
    }

    /// <summary>
    /// Stores the chosen entry as the delimiter, turning the none entry into an empty string. That
    /// buttonList entry is overwritten too, and Set_PullDown rebuilds the list next time.
    /// </summary>
    private void GetNameSpace(int num)
    {
        for (int i = 0; i < buttonList.Length; i++)
        {
            if (i == num)
            {
                if (buttonList[i] == StoryTextResource.GetText(StoryText.DialogNameNone))
                    buttonList[i] = string.Empty;

                wparam.nameDelimiter = buttonList[i];
            }
        }
    }
    #endregion

    public bool IsActive()
    {
        // Stays true from Awake until Update reaches step 4, after the fade out.
        return flg_Active;
    }

    public bool IsNext()
    {
        // False after a right click, Cancel or button 5. True after saving with button 6.
        return !flg_Return;
    }
}
