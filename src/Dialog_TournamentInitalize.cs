/*
 * Runs a modal tournament-setup dialog with a name field, a match-setting list, an entry-count
 * list, and OK/Exit buttons. Awake finds the NGUI objects, and Start loads the list prefab before
 * the dialog is shown; the caller then picks which plates are usable through Init or Init_FP.
 * Update steps through fade-in, selection, a short delay and fade-out, and hands control to the
 * child input or list dialog while one is open. The chosen name, tag type and entry count live in
 * static fields, so GetResult can report them after the dialog object is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Every array here is indexed by MenuItem order: objButton, validButton and ButtonObjName must all
/// keep the same five-entry layout.
/// </summary>
public class Dialog_TournamentInitalize : MonoBehaviour {

    private enum ListBoxKind {
        TagType,
        EntryNum
    }

    //  選択中メニュー
    private enum MenuItem {
        TournamentName,
        TagType,
        EntryNum,
        OK,
        Exit,
        Num,
    
        Invalid = -1
    }

    /// <summary>
    /// Child object names looked up in Awake, in MenuItem order from TournamentName through Exit.
    /// </summary>
    private static readonly string[] ButtonObjName = { "Plate_Name", "Plate_Group", "Plate_RegustNum", "Plate_OK", "Plate_Exit" };

    /// <summary>
    /// Entry counts offered by the entry-number list, in display order.
    /// </summary>
    private static readonly int[] EntryNumTbl = { 4, 8, 16, 32 };

    public enum Result
    {
        Selecting,
        OK,
        Cancelled
    }

    //  インスタンス
    public static Dialog_TournamentInitalize inst;
    /// <summary>
    /// flg_Active stays true from Awake until the fade-out finishes; GetResult reports Selecting
    /// for as long as it is set.
    /// </summary>
    public static bool flg_Active = false;
    /// <summary>
    /// Set when the player leaves through Exit or cancels while the cursor is on Exit, which turns
    /// the final result into Cancelled.
    /// </summary>
    public static bool flg_Cancel = false;

    // 変数宣言
    int Seq = 0;
    int language = 0;

    /// <summary>
    /// Seconds counted in state 2 after OK or Exit is pressed, so the pressed-button texture can be
    /// seen before the fade-out starts.
    /// </summary>
    float delay = 0.0f;
    private MatchType  matchType = MatchType.Normal;

    GameObject[] objButton = new GameObject[(int)MenuItem.Num];
    bool[] validButton = new bool[(int)MenuItem.Num];

    // NGUIアクセス
    Ngui_Lib ngui;
    GameObject Obj_Base_Plane;
    GameObject objBG;
    GameObject objMenuTitle;
    Vector3 Pos_CursorUp;
    Vector3 Pos_CursorDown;
    float Plane_alpha;

    // プレハブ
    GameObject prefab_DialogList;

    /// <summary>
    /// The three result fields are static so that they outlive the destroyed dialog. Awake resets
    /// the name, while Init and Init_FP overwrite the tag and entry count.
    /// </summary>
    static string Record_Text = "Tournament Match";

    static TagType tagType = TagType.Single;

    static int entryNum = 32;

    // 変動固定
    bool flg_Select_Fixed = false;

    // マウス
    MenuItem mouse_pos = MenuItem.Invalid;

    // 選択位置
    MenuItem cursor_pos = MenuItem.Invalid;
    
    // 入力ダイアログ
    GameObject Dialog_InputDialog = null;
    bool flg_DialogInput = false;
    Dialog_InputText script_InputDialog = null;

    // リストボックス
    Dialog_List script_Dialog_List = null;
    bool flg_Dialog_List = false;
    ListBoxKind listBoxKind;
    /// <summary>
    /// Maps each row of the open list to the value it stands for: a TagType index, or an entry
    /// count.
    /// </summary>
    List<int> listBoxOptions = new List<int>();
	/// <summary>
	/// When set, tag option 4 is left out of the tag-type list.
	/// </summary>
	bool unavailableMixed = false;

    void Awake()
    {
        // Registers the static instance and resets the shared flags, so that a new dialog never
        // reports a previous dialog's outcome.
        inst = this;
        language = (int)SaveData.GetLanguage();
        ngui = Menu_ResourceManager.Get_Ngui();

        flg_Active = true;
        flg_Cancel = false;
        Record_Text = "Tournament Match";

        //  ダイアログ
        Obj_Base_Plane = transform.Find("BasePlane").gameObject;
        // The plane stays hidden until Start has finished loading the list prefab.
        Obj_Base_Plane.SetActive(false);

        objBG = Obj_Base_Plane.transform.Find("Dlg_Bg").gameObject;

        for (int cnt = 0; cnt < (int)MenuItem.Num; ++cnt)
        {
            GameObject btn = objButton[cnt] = Obj_Base_Plane.transform.Find(ButtonObjName[cnt]).gameObject;
            // Each plate gets a box collider so the mouse hit test in Mouse_Input can find it.
            Ngui_Lib.AddBoxCollider(btn, 0f);
        }

        objMenuTitle = Obj_Base_Plane.transform.Find("Label").gameObject;

        // Only language 0 replaces the labels with Japanese text; any other language keeps the
        // texts set on the prefab.
        if (language == 0)
        {
            GameObject obj = null;

            obj = objMenuTitle;
            Ngui_Lib.setText(obj, "トーナメント設定");

            obj = objButton[(int)MenuItem.TournamentName].transform.Find("Label_Name").gameObject;
            Ngui_Lib.setText(obj, "トーナメント名");

            obj = objButton[(int)MenuItem.TagType].transform.Find("Label_GroupType").gameObject;
            Ngui_Lib.setText(obj, "試合設定");

            obj = objButton[(int)MenuItem.EntryNum].transform.Find("Label_RegistNum").gameObject;
            Ngui_Lib.setText(obj, "エントリー枠数");

            obj = objButton[(int)MenuItem.OK].transform.Find("Label").gameObject;
            Ngui_Lib.setText(obj, "決定");

            obj = objButton[(int)MenuItem.Exit].transform.Find("Label").gameObject;
            Ngui_Lib.setText(obj, "戻る");

            if (GlobalParam.IsStoryMode())
            {
                int entryCount = 0;
                // In story mode the default name depends on how many of the 32 registration slots
                // are filled. Exactly 8 or exactly 16 picks a preset title, and any other count
                // keeps the default.
                for (int i = 0; i < 32; i++)
                {
                    if (GlobalParam.TournamentData.RegistData[i].isEntried)
                    {
                        entryCount++;
                    }
                }
                if (entryCount == 8) { Record_Text = "SWA最強トーナメント"; }
                else if (entryCount == 16) { Record_Text = "ニュージャパンカップ"; }
            }
        }
        Set_Label(objButton[(int)MenuItem.TournamentName], Record_Text);
    }

    // Use this for initialization
    IEnumerator Start () {
        // Update is disabled while the list prefab loads, because Wakeup_Dialog_List instantiates
        // that prefab and would fail if it were still null.
        enabled = false;
        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_SelectList", asset => { prefab_DialogList = asset as GameObject; }));
        Obj_Base_Plane.SetActive(true);
        enabled = true;
        // Starts the fade-in from the current alpha before the first Update runs. UpdateButtons
        // then redraws the plates using whatever Init or Init_FP set.
        Update_AlphaAnim(false);
        UpdateButtons();
        Fade.GetInst().FadeIn(10, 0);
    }

    IEnumerator LoadAsyncAsset(string path, System.Action<object> callback) {
        ResourceRequest resReq = Resources.LoadAsync(path);
        // Yields one frame at a time until the asynchronous load completes, then passes the loaded
        // asset, which may be null, to the callback.
        while (!resReq.isDone) { yield return 0; }
        if (callback != null) { callback(resReq.asset); }
    }

	// Set dialog mode
	public void Init(MatchType mt, TagType tag, int entry_num, bool ua_mixed){
		// Enables all five plates. The starting cursor is the first valid plate after Exit, which
		// wraps to index 0, so a plain Init starts on TournamentName.
		for (int cnt = 0; cnt < (int)MenuItem.Num; ++cnt)
		{
            validButton[cnt] = true;
        }
        matchType = mt;
        tagType = tag;
        entryNum = entry_num;
        unavailableMixed = ua_mixed;
        SetCurPos(GetNextButton(MenuItem.Exit));
	}

    /// <summary>
    /// Variant that hides the name and entry-count plates. GetNextButton(Exit) wraps to
    /// TournamentName, which is invalid, then reaches TagType, so the cursor starts there.
    /// </summary>
    public void Init_FP(MatchType mt, TagType tag, int entry_num, bool ua_mixed){
		for (int cnt = 0; cnt < (int)MenuItem.Num; ++cnt)
		{
            validButton[cnt] = true;
        }
        validButton[(int)MenuItem.TournamentName] = false;
        validButton[(int)MenuItem.EntryNum] = false;
        matchType = mt;
        tagType = tag;
        entryNum = entry_num;
        unavailableMixed = ua_mixed;
        SetCurPos(GetNextButton(MenuItem.Exit));

        // With two plates hidden, the title and both bottom buttons are moved and the panel and
        // background are resized to the smaller layout.
        if (objMenuTitle != null) { objMenuTitle.transform.localPosition = new Vector3(objMenuTitle.transform.localPosition.x, 100); }

        GameObject obj;
        obj = objButton[3]; obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, -100);
        obj = objButton[4]; obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, -100);
        UIWidget widget = Obj_Base_Plane.GetComponent<UIWidget>();
        widget.width = 507;
        widget.height = 344;

        widget = objBG.GetComponent<UIWidget>();
        widget.width = 770;
        widget.height = 531;
    }

    //------------------------------------------------------------

    public static Result GetResult(out string name, out TagType tag, out int entry) {
        name = Record_Text;
        tag = tagType;
        entry = entryNum;
        // The order of checks matters: any result is Selecting while active, and only after that
        // does flg_Cancel decide between Cancelled and OK.
        if (flg_Active) { return Result.Selecting; }
        if (flg_Cancel) { return Result.Cancelled; }
        return Result.OK;
    }

    void SetCurPos(MenuItem cur)
    {
        // Every cursor move redraws all plates, so the highlight always matches cursor_pos.
        cursor_pos = cur;
        UpdateButtons();
    }

    //----------------------

    // 座標設定
    public void Set_Position(Vector3 pos)
    {
        Obj_Base_Plane.transform.localPosition = pos;
    }

    // ボタンラベル設定
    public void Set_Label(GameObject obj, string text)
    {
        // Expects a child named "Label" that carries a UILabel.
        GameObject get = obj.transform.Find("Label").gameObject;
        UILabel label = get.GetComponent<UILabel>();

        label.text = text;
    }



    //--------------------------------------------
    //  UIアニメーション

    bool Update_AlphaAnim(bool flg)
    {
        bool ret = false;
        if (!flg)   // Fade in
        {
            // Fade-in rises linearly at 10 per second, so it finishes in about 0.1 seconds
            // whatever the frame rate.
            Plane_alpha += Time.deltaTime * 10.0f;
            if (Plane_alpha > 1.0f)
            {
                ret = true;
                Plane_alpha = 1.0f;
            }
        }
        else        // Fade out
        {
            // Fade-out shrinks by a factor of 0.8 each frame, so it depends on frame count rather
            // than time. From 1.0 it takes 18 frames, since 0.8^17 is about 0.0225 and 0.8^18 is
            // about 0.018.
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

    //----------------------

    void UpdateButtons()
    {
        // Every plate first goes back to its idle texture and its shown or hidden state from
        // validButton. Only the cursor plate is then highlighted.
        for (int cnt = 0; cnt < (int)MenuItem.Num; ++cnt)
        {
            if (cnt == (int)MenuItem.OK || cnt == (int)MenuItem.Exit)
            {
                ngui.changeTexture(objButton[cnt], "dialog_button_01");
            }
            else
            {
                ngui.changeTexture(objButton[cnt], "button_01_off");
            }

            objButton[cnt].SetActive(validButton[cnt]);
        }

        // Needs cursor_pos to name a real plate, because it is used as an array index.
        if (cursor_pos == MenuItem.OK || cursor_pos == MenuItem.Exit)
        {
            ngui.changeTexture(objButton[(int)cursor_pos], "dialog_button_02");
        }
        else
        {
            ngui.changeTexture(objButton[(int)cursor_pos], "button_01_active");
        }

        string str = StringData.TagType[language, 0];

        // These match types force a single-match tag setting, whatever Init passed in, and lock
        // the tag plate.
        if (matchType == MatchType.SWA || matchType == MatchType.Gruesome || matchType == MatchType.S1)
        {
            tagType = TagType.Single;

            flg_Select_Fixed = true;
        }

        // The TagType enum value is used directly as the column index into StringData.TagType.
        Set_Label(objButton[(int)MenuItem.TagType], StringData.TagType[language, (int)tagType]);

        if (flg_Select_Fixed)
        {
            GameObject obj = objButton[(int)MenuItem.TagType].transform.Find("Label").gameObject;
            UILabel label = obj.GetComponent<UILabel>();

            label.color = GlobalParam.System_NotSelectable;
        }
                        
        //----------------------

        str = "" + entryNum;
        // Shows the current entry count as plain digits.
        Set_Label(objButton[(int)MenuItem.EntryNum], str);
    }

    //--------------------------------------------
    //  操作系

    // プレートクリック時の処理
    bool Select_Plate()
    {
        // Returns true only for OK and Exit, which ends selection in Update. The other plates open
        // a child dialog and return false.
        bool ret = false;

        switch (cursor_pos)
        {
            case MenuItem.TournamentName:
                Generate_InputDialog();
                break;

            case MenuItem.TagType:
                if (flg_Select_Fixed)
                {
                    break;
                }
                Wakeup_Dialog_List(ListBoxKind.TagType);
                break;

            case MenuItem.EntryNum:
                Wakeup_Dialog_List(ListBoxKind.EntryNum);
                break;

            case MenuItem.OK:
                // Shows the pressed texture; it stays visible during the state 2 delay.
                ngui.changeTexture(objButton[(int)cursor_pos], "dialog_button_04");
                return true;

            case MenuItem.Exit:
                ngui.changeTexture(objButton[(int)cursor_pos], "dialog_button_04");
                flg_Cancel = true;
                return true;
        }
        return ret;
    }

    //----------------------
    
    MenuItem GetNextButton(MenuItem item)
    {
        // Steps forward with wraparound and skips hidden plates. For example, from EntryNum (2)
        // after Init_FP it checks OK (3) and returns it. If no other plate is valid, the item
        // passed in is returned unchanged.
        for (int i = 1; i < (int)MenuItem.Num; ++i)
        {
            MenuItem next = item + i;
            if ((int)next >= (int)MenuItem.Num) next = (MenuItem)((int)next - (int)MenuItem.Num);
            if (validButton[(int)next]) return next;
        }
        return item;
    }

    //----------------------
    
    MenuItem GetPrevButton(MenuItem item)
    {
        // Mirror of GetNextButton: it steps backward and wraps below 0 to the end of the menu.
        for (int i = 1; i < (int)MenuItem.Num; ++i)
        {
            MenuItem next = item - i;
            if ((int)next < 0) next = (MenuItem)((int)next + (int)MenuItem.Num);
            if (validButton[(int)next]) return next;
        }
        return item;
    }

    //--------------------------------------------
    //  ユーザー入力
    bool UserInput()
    {
        bool ret = false;

        // Moving down never stops on Exit; it takes one more step. For example, Down from OK goes
        // to Exit and then wraps to the first valid plate.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

            SetCurPos(GetNextButton(cursor_pos));
            if (cursor_pos == MenuItem.Exit) SetCurPos(GetNextButton(cursor_pos));

            return false;
        }

        // Moving up skips Exit and, when it starts from Exit, also skips OK. Up from
        // TournamentName lands on OK (via Exit), and Up from Exit passes OK and lands on EntryNum.
        if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
        {

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

            SetCurPos(GetPrevButton(cursor_pos));
            if (cursor_pos == MenuItem.Exit) SetCurPos(GetPrevButton(cursor_pos));
            else if (cursor_pos == MenuItem.OK) SetCurPos(GetPrevButton(cursor_pos));

            return ret;
        }

        // Left and Right only swap between OK and Exit. On the other plates the input is used up
        // and nothing moves.
        if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft) || GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
        {
            if (cursor_pos == MenuItem.Exit)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                SetCurPos(MenuItem.OK);
            }
            else if (cursor_pos == MenuItem.OK)
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
                SetCurPos(MenuItem.Exit);
            }
            return false;
        }

        // Keyboard or pad input is checked in a fixed order, and the first matching action
        // returns. The mouse is read only when no pad action fired this frame.
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            ret = Select_Plate();
            return ret;
        }

        // The first cancel press moves the cursor to Exit. A second press while on Exit closes the
        // dialog as cancelled.
        if (GamePadMan.IsCancelButtonPushed(PadPort.Any))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            if (cursor_pos == MenuItem.Exit)
            {
                flg_Cancel = true;
                return true;
            }
            else
            {
                SetCurPos(MenuItem.Exit);
                return false;
            }
        }
        if (Mouse_Input())
        {
            ret = true;
        }

        return ret;
    }

    //-----------------------------
    // マウス操作
    bool Mouse_Input()
    {
        // When the pointer is over nothing, mouse_pos is cleared so that re-entering the same
        // plate plays the hover sound again.
        if (!Menu_MouseInput.Check_HitObject())
        {
            mouse_pos = MenuItem.Invalid; return false;
        }
        GameObject obj = Menu_MouseInput.GetHiTObject();

        // クリック
        if (Input.GetMouseButtonDown(0))                    // マウスクリックもOKボタンに同じです
        {
            // A click on a plate other than the current cursor first moves the cursor there. A
            // click on a non-plate object returns without selecting, unless mouse_pos still holds
            // an earlier plate.
            if (mouse_pos != cursor_pos)
            {
                if (objButton[(int)MenuItem.TournamentName] == obj) mouse_pos = MenuItem.TournamentName;
                if (objButton[(int)MenuItem.TagType] == obj) mouse_pos = MenuItem.TagType;
                if (objButton[(int)MenuItem.EntryNum] == obj) mouse_pos = MenuItem.EntryNum;
                if (objButton[(int)MenuItem.OK] == obj) mouse_pos = MenuItem.OK;
                if (objButton[(int)MenuItem.Exit] == obj) mouse_pos = MenuItem.Exit;
                if (mouse_pos == MenuItem.Invalid) return false;
                SetCurPos(mouse_pos);
            }
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            return Select_Plate();
        }

        //---------------------------------
        // ホバー
        if (objButton[(int)MenuItem.TournamentName] == obj)
        {
            if (mouse_pos == MenuItem.TournamentName) { return false; }
            if (cursor_pos == MenuItem.TournamentName) { mouse_pos = cursor_pos; return false; }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            mouse_pos = MenuItem.TournamentName;
            SetCurPos(mouse_pos);
            return false;
        }

        if (objButton[(int)MenuItem.TagType] == obj)
        {
            if (mouse_pos == MenuItem.TagType) { return false; }
            if (cursor_pos == MenuItem.TagType) { mouse_pos = cursor_pos; return false; }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            mouse_pos = MenuItem.TagType;
            SetCurPos(mouse_pos);
            return false;
        }

        if (objButton[(int)MenuItem.EntryNum] == obj)
        {
            if (mouse_pos == MenuItem.EntryNum) { return false; }
            if (cursor_pos == MenuItem.EntryNum) { mouse_pos = cursor_pos; return false; }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            mouse_pos = MenuItem.EntryNum;
            SetCurPos(mouse_pos);
            return false;
        }

        if (objButton[(int)MenuItem.OK] == obj)
        {
            if (mouse_pos == MenuItem.OK) { return false; }
            if (cursor_pos == MenuItem.OK) { mouse_pos = cursor_pos; return false; }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            mouse_pos = MenuItem.OK;
            SetCurPos(mouse_pos);
            return false;
        }

        if (objButton[(int)MenuItem.Exit] == obj)
        {
            if (mouse_pos == MenuItem.Exit) { return false; }
            if (cursor_pos == MenuItem.Exit) { mouse_pos = cursor_pos; return false; }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
            mouse_pos = MenuItem.Exit;
            SetCurPos(mouse_pos);
            return false;
        }

        return false;
    }
    //--------------------------------------------
    //  リストボックス管理

    // リストボックス呼び出し
    void Wakeup_Dialog_List(ListBoxKind kind)
    {
        // Builds the option rows and their values, opens the list at the current value, and sets
        // flg_Dialog_List so that Update waits on Check_Dialog_List.
        listBoxKind = kind;

        GameObject obj = Instantiate(prefab_DialogList);

        script_Dialog_List = obj.GetComponent<Dialog_List>();

        Vector3 pos = Vector3.zero;
        listBoxOptions.Clear();

        List<string> strlist = new List<string>();

        switch (listBoxKind)
        {
            case ListBoxKind.TagType:
                // Tag options are indices 0 to 4, with 4 left out when unavailableMixed is set. In
                // that case the list has four rows, and each row still maps to its own enum index.
                for (int d = 0; d < 5; d++)
                {
                    if (unavailableMixed && d == 4) { continue; }
                    listBoxOptions.Add(d);
                    strlist.Add(StringData.TagType[language, d]);
                }
                pos = new Vector3(247, -4.5f, 0.0f);
                break;

            case ListBoxKind.EntryNum:
                for (int d = 0; d < EntryNumTbl.Length; ++d)
                {
                    listBoxOptions.Add(EntryNumTbl[d]);
                    strlist.Add(EntryNumTbl[d].ToString());
                }
                pos = new Vector3(247, -76.25f, 0.0f);
                break;
        }

        // Highlights the row matching the current value. If the value is not offered, for example
        // an entry count of 12, row 0 is used instead.
        int listIndex = listBoxOptions.IndexOf(listBoxKind == ListBoxKind.TagType ? (int)tagType : entryNum);
        if (listIndex < 0) listIndex = 0;

        script_Dialog_List.Set_List(strlist.ToArray(), listIndex);
        script_Dialog_List.Set_Position(pos);

        // Four plates are passed to the mouse cancel registration; Exit is not among them, and the
        // fifth slot stays null.
        GameObject[] hit_obj = new GameObject[5];
        hit_obj[0] = objButton[(int)MenuItem.TournamentName];
        hit_obj[1] = objButton[(int)MenuItem.EntryNum];
        hit_obj[2] = objButton[(int)MenuItem.TagType];
        hit_obj[3] = objButton[(int)MenuItem.OK];
        Menu_MouseInput.RegistCancelButton(hit_obj, false);

        flg_Dialog_List = true;
    }

    // リストの更新チェック
    bool Check_Dialog_List()
    {
        // Returns true while the list is open, which makes Update skip everything else. When the
        // list closes, the chosen row is mapped back through listBoxOptions.
        if (!flg_Dialog_List) return false;

        if (script_Dialog_List.flg_Active) return true;

        switch (listBoxKind)
        {
            case ListBoxKind.TagType:
                tagType = (TagType)listBoxOptions[script_Dialog_List.result_num];
                break;

            case ListBoxKind.EntryNum:
                entryNum = listBoxOptions[script_Dialog_List.result_num];
                break;
        }

        // Redraws the labels before the list object is destroyed and the flag cleared, so the new
        // value shows on the next frame.
        UpdateButtons();

        Destroy(script_Dialog_List.gameObject);
        script_Dialog_List = null;
        flg_Dialog_List = false;

        return false;
    }



    //------------------------------
    // ダイアログ生成
    void Generate_InputDialog()
    {
        flg_DialogInput = true;
        
        // The input prefab is loaded synchronously each time the name plate is confirmed.
        Dialog_InputDialog = (GameObject)Instantiate(Resources.Load("Interface/Prefab/Dialog_InputText"));
        script_InputDialog = Dialog_InputDialog.GetComponent<Dialog_InputText>();

        string[] label = { "トーナメント名入力", "Tournament Name Entry" };
        // The title array has two entries, Japanese at 0 and English at 1, selected by the
        // language index.
        script_InputDialog.Set_Label(label[language]);


        script_InputDialog.Set_ButtonLabel(StringData.Decide[language], StringData.Cancel[language]);
        // The name is limited to 18 characters and starts from the current name.
        script_InputDialog.Set_TextLimit(18);
        script_InputDialog.SetInputText(Record_Text);

        flg_DialogInput = true;
    }

    bool Update_InputDialog()
    {
        // Returns true while the text dialog is open, so Update does not read menu input in the
        // meantime.
        if (!flg_DialogInput)
        {
            return false;
        }

        if (script_InputDialog.flg_Active)
        {
            return true;
        }

        // A cancelled entry keeps the previous name. In both cases the dialog is torn down and its
        // references cleared.
        if (!script_InputDialog.flg_Cancel)
        {
            Record_Text = script_InputDialog.Get_Text();
            Set_Label(objButton[(int)MenuItem.TournamentName], Record_Text);
        }

        script_InputDialog.DeleteElement();
        Destroy(Dialog_InputDialog);
        Dialog_InputDialog = null;
        script_InputDialog = null;
        flg_DialogInput = false;

        return false;
    }


    //------------------------------

    void Update () {

        // An open list dialog blocks every Update state, including the fades.
        if (Check_Dialog_List()) return;
        //  フェードイン中

        switch (Seq)
        {
            case 0:
                {
                    if (Update_AlphaAnim(false))
                    {
                        Seq++;
                    }

                    break;
                }
            //---------------------
            //  選択中
            case 1:
                {
                    // An open text dialog blocks menu input in state 1.
                    if (Update_InputDialog()) break;

                    if (UserInput())
                    {
                        delay = 0.0f;
                        Seq++;
                    }
                    break;
                }
            //-----------------
            case 2:
                {
                    delay += Time.deltaTime;
                    // Waits a quarter second of real frame time before the fade-out starts.
                    if (delay > 0.25f)
                    {
                        Seq++;
                    }
                    break;
                }
            case 3:
                {
                    // When the fade-out ends, flg_Active is cleared before the object is
                    // destroyed, so GetResult stops reporting Selecting from that frame on.
                    if (Update_AlphaAnim(true))
                    {
                        flg_Active = false;
                        Seq++;
                        Destroy(gameObject);
                    }
                    break;
                }
            // Seq reaches 4 after destruction, and no case handles 4 or 5 with any work.
            case 5:
                {
                }
                break;
        }
    }
}
