/*
 * Runs a keyboard binding screen with 17 rows: rows 0–14 each show one bound key, row 15 resets
 * the bindings to defaults, and row 16 commits them and closes the screen. Awake builds the
 * captions and copies the saved SaveData.remapData_Keyboard values into two arrays, one holding
 * the committed bindings and one holding edits. Each Update either handles cursor, confirm, cancel
 * and mouse input in UserInput, or, while flg_chnagekey is set after a key row is confirmed, waits
 * in UserKeyInput for the next key press. GetKeyName records that press and swaps it with any row
 * that already held the key. Edits reach SaveData only when UpdateKeyAssign runs on leaving; it
 * also sets flg_Modify when anything differs, and the caller then clears flg_Active.
 */
using UnityEngine;
using DataTable;

/// <summary>
/// キーボードのキー配置設定画面
/// </summary>
public class Dialog_KeyBordConfig : MonoBehaviour
{
    /// <summary>
    /// Points at the most recently awoken instance; each Awake overwrites it.
    /// </summary>
    public static Dialog_KeyBordConfig inst;
    //----------------------------------------------
    //描画フラグ
    public bool flg_Active;
    /// <summary>
    /// Awake clears this, and nothing here resets it after that, so once any commit finds a changed
    /// row it stays true.
    /// </summary>
    public bool flg_Modify; // true:キーアサイン変更あり
    //----------------------------------------------

    // ボタンの数
    private const int BUTTON_MAX = 17;
    //Obj----------------------------------------------
    private GameObject Obj_Dialog;
    private GameObject Obj_Dialog_text;
    //--GameObject----------------------
    private GameObject[] Obj_ListNameLabel;
    private GameObject[] Obj_ButtonName;
    private GameObject[] Obj_ButtonNameLabel;

    private GameObject prefab_DialogList;
    private GameObject prefab_DialogOK;
    //----------------------------------------------
    private int plIdx;        // プレイヤーIndex
    /// <summary>
    /// Row index from 0 to 16; ChangeState highlights this row and uses it to pick the guide text.
    /// </summary>
    private int Active_Cursor; // カーソル
    /// <summary>
    /// Row under the pointer whose hover has already been handled, or -1 when the pointer is over
    /// no hit object; this keeps the hover sound from repeating every frame.
    /// </summary>
    private int Mouse_pos;    // マウスの位置
    /// <summary>
    /// While true, Update skips menu navigation and sends every frame to UserKeyInput.
    /// </summary>
    private bool flg_chnagekey;
    //Script---------------------------------
    private Ngui_Lib ngui;
    //--GameObject---------------------------------
    //--Script------------------------
    private Guide GuideScript;




    // 言語切替
    private string[,] button_title = 
    {
        { "移動上", "移動下", "移動左", "移動右", "小技 / (小技)", "中技 / (中技)", "大技 / (大技)", "走り / (走り)", "呼吸 / (呼吸)", "特殊移動 / (特移)", "フォール / (押込)", "パフォーマンス１", "パフォーマンス２", "パフォーマンス３", "パフォーマンス４", "初期化", "戻る", "ポーズ画面に戻る" },
        { "Move Up", "Move Down", "Move Left", "Move Right", "Small Move / (SML)", "Medium Move / (MED)", "Big Move / (BIG)", "Run / (RUN)", "Breathe  / (BRH)", "3D walk / (3D) Button", "Pinfall / (PIN)", "Performance 1", "Performance 2", "Performance 3", "Performance 4", "Default", "Return", "Return To Pause Menu"},
    };









    /// <summary>
    /// Committed bindings as integer KeyCode values, one per key row; UpdateKeyAssign compares them
    /// with m_ButtonListTmp to detect changes.
    /// </summary>
    private int[] m_ButtonListInit = new int[15];
    /// <summary>
    /// Working bindings edited by GetKeyName and Pad_KeyDefault; only UpdateKeyAssign writes them
    /// to SaveData.
    /// </summary>
    private int[] m_ButtonListTmp  = new int[15];
    //-------------------------------------------------
    // イニシャライズ
    //-------------------------------------------------
    void Awake(){
        inst = this;
        ngui = Menu_ResourceManager.Get_Ngui();

        Obj_ListNameLabel = new GameObject[15];
        Obj_ButtonName = new GameObject[BUTTON_MAX];
        Obj_ButtonNameLabel = new GameObject[BUTTON_MAX];

        Obj_Dialog = transform.Find ("BasePlane/Dialog").gameObject;
        Obj_Dialog_text = transform.Find ("BasePlane/Dialog/Text").gameObject;
        // The key-capture prompt stays hidden until UserKeyInput shows it.
        Obj_Dialog.SetActive(false);
        string[] a_text1 = 
        {
            "アサインするキーを押してください。",
            "Press new key binding.",
        };
        // The language value is cast to an index into the two-entry text array.
        Ngui_Lib.setText(Obj_Dialog_text,a_text1[ (int)SaveData.inst.optionSettings.language ]);




        // Rows 0–14 put their caption on a separate list-name label, which leaves the button label
        // free for the key name. Rows 15 and 16 (Default and Return) have no list label and show
        // their caption on the button itself.
        for(int i=0; i<BUTTON_MAX; i++){
            //GameObject
            Obj_ButtonName[i]      = transform.Find ("BasePlane/ButtonName"+i).gameObject;
            Ngui_Lib.AddBoxCollider(Obj_ButtonName[i]);
            Obj_ButtonNameLabel[i] = transform.Find ("BasePlane/ButtonName"+i+"/Label").gameObject;
            if(i <= BUTTON_MAX -3){
                Obj_ListNameLabel[i] = transform.Find ("BasePlane/ButtonListName"+i+"/Label").gameObject;
            }
            //Label
            if(i > BUTTON_MAX -3)Ngui_Lib.setText(Obj_ButtonNameLabel[i],button_title[(int)SaveData.inst.optionSettings.language,i]);
            else                Ngui_Lib.setText(Obj_ListNameLabel[i],  button_title[(int)SaveData.inst.optionSettings.language,i]);
        }

        int[] array_KeyboardButtonNumber = SaveData.GetInst().remapData_Keyboard;
        // Each saved entry sets row i's key label and both working arrays, so remapData_Keyboard
        // can hold at most 15 entries, the size of those arrays.
        for(int i=0; i<array_KeyboardButtonNumber.Length; i++) {
            KeyCode currentKeyButton = (KeyCode)array_KeyboardButtonNumber[i];
            Ngui_Lib.setText(Obj_ButtonNameLabel[i], KeyboardKeyName.GetKeyName(currentKeyButton));
            m_ButtonListInit[i] = SaveData.GetInst().remapData_Keyboard[i];
            m_ButtonListTmp[i] = SaveData.GetInst().remapData_Keyboard[i];
        }



        GameObject Find_Obj;
        //----------------------
        // Guide
        //----------------------
        Find_Obj = GameObject.Find("Guide");
        if(Find_Obj != null){
            GuideScript = Find_Obj.GetComponent<Guide>();
            GuideScript.SetText("");
        }

        //描画開始
        flg_Active = true;
        flg_Modify = false;
    }

    /// <summary>
    /// Replaces the Return row's caption with title entry 17 (index BUTTON_MAX), which is used only
    /// here; it must be called after Awake, because Awake writes the plain Return caption.
    /// </summary>
    public void ChangeReturnButtonLabelForPause()
    {
        Ngui_Lib.setText(Obj_ButtonNameLabel[BUTTON_MAX-1], button_title[(int)SaveData.inst.optionSettings.language,BUTTON_MAX]);
    }

    //-------------------------------------------------
    // 状態変更
    //-------------------------------------------------
    private void ChangeState(){
        // Only the cursor row gets the highlighted texture; every other row is reset to the normal
        // plate.
        for(int i=0;i<BUTTON_MAX;i++){
            if(i == Active_Cursor) ngui.changeTexture(Obj_ButtonName[i],"None_button_on");
            else                   ngui.changeTexture(Obj_ButtonName[i],"tournament_Nameplate");
        }
        //説明文表示
        string[,] Guide_message=
        {
            {
                "レスラーの上移動の際に使用するキーボードのキーを設定できます。",
                "レスラーの下移動の際に使用するキーボードのキーを設定できます。",
                "レスラーの左移動の際に使用するキーボードのキーを設定できます。",
                "レスラーの右移動の際に使用するキーボードのキーを設定できます。",
                "小技を入力する際に使用するキーボードのキーを設定できます。",
                "中技を入力する際に使用するキーボードのキーを設定できます。",
                "大技を入力する際に使用するキーボードのキーを設定できます。",
                "走りを入力する際に使用するキーボードのキーを設定できます。",
                "呼吸を入力する際に使用するキーボードのキーを設定できます。",
                "特殊移動を入力する際に使用するキーボードのキーを設定できます。",
                "フォールを入力する際に使用するキーボードのキーを設定できます。",
                "パフォーマンスを入力する際に使用するキーボードのキーを設定できます。",
                "パフォーマンスを入力する際に使用するキーボードのキーを設定できます。",
                "パフォーマンスを入力する際に使用するキーボードのキーを設定できます。",
                "パフォーマンスを入力する際に使用するキーボードのキーを設定できます。",
                "ゲーム購入時の操作に初期化します。",
                "",
                    
            },
            {
                "Set key to move up.",
                "Set key to move down.",
                "Set key to move left.",
                "Set key to move right.",
                "Set key for small move.",
                "Set key for medium movie.",
                "Set key for big move.",
                "Set key for run.",
                "Set key for breathing.",
                "Set key for 3D walk.",
                "Set key for pinfall.",
                "Set key for performing for the crowd.",
                "Set key for performing for the crowd.",
                "Set key for performing for the crowd.",
                "Set key for performing for the crowd.",
                "Reset controls to default.",
                "Return to Main Menu",
            },
        };
        // Each language has one guide entry per row, so Active_Cursor 0–16 indexes it directly.
        int lang = (int)SaveData.GetLanguage();
        GuideScript.SetText(Guide_message[lang,Active_Cursor]);
    }

    //入力
    private void UserInput(){
        // Up from row 0 jumps to row 14, the last key row, and skips Default and Return; from 15
        // or 16 it steps to 14 or 15.
        if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)){
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);

            //Active_Cursor
            if(Active_Cursor == 0)Active_Cursor = BUTTON_MAX -3;
            else{
                Active_Cursor--;
                if(Active_Cursor < 0)Active_Cursor = BUTTON_MAX -1;
            }
            ChangeState();
            return;
        }
        // Down from row 14 wraps to 0; from 15 it goes to 16, and from 16 it passes the end and
        // wraps to 0.
        if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)){
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
            //Active_Cursor
            if(Active_Cursor == BUTTON_MAX -3)   Active_Cursor = 0;
            else{
                Active_Cursor++;
                if(Active_Cursor > BUTTON_MAX -1)Active_Cursor = 0;
            }
            ChangeState();
            return;
        }
        // Left and right move between the key rows and the two side buttons: 14 goes to Return
        // (16), Default (15) goes to 13, Return goes to 14, and any other key row goes to Default.
        if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight) || GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft)){
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
            //Active_Cursor
            if(Active_Cursor == BUTTON_MAX -3)Active_Cursor = BUTTON_MAX -1;
            else if(Active_Cursor == BUTTON_MAX -2)Active_Cursor = BUTTON_MAX -4;
            else if(Active_Cursor == BUTTON_MAX -1)Active_Cursor = BUTTON_MAX -3;
            else                                Active_Cursor = BUTTON_MAX -2;

            ChangeState();
            return;
        }

        //決定 ---------------------------------------------------------
        if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)){
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);

            // A key row only raises flg_chnagekey, so capture begins on the next Update and the
            // confirm press is not taken as the new key.
            switch(Active_Cursor){
            case BUTTON_MAX -2:
                Pad_KeyDefault();
                break;
            //戻る
            case BUTTON_MAX -1:
                // Return writes the working bindings to SaveData before flg_Active is cleared.
                UpdateKeyAssign();
                flg_Active = false;
                break;
            default:
                flg_chnagekey = true;
                break;
            }
            return;
        }

        //キャンセル or 右クリック  -----------------------------------
        if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonDown(1)){
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);

            // The first cancel only moves the cursor onto Return; a cancel while already on Return
            // commits and closes, just like confirming Return.
            if(Active_Cursor != BUTTON_MAX-1){
                Active_Cursor = BUTTON_MAX-1;//"戻る"へ
                ChangeState();
            }else{
                UpdateKeyAssign();
                flg_Active = false;
            }
            return ;
        }

        //マウス処理---------------------------------------------------------
        if(!Menu_MouseInput.Check_HitObject()){
            // Resetting to -1 means the next hover over any row, even the same row, is handled
            // again.
            Mouse_pos = -1;
            return;

        }else for(int i=0; i<BUTTON_MAX; i++){
            if(Obj_ButtonName[i] == Menu_MouseInput.GetHiTObject()){
                //左クリック
                if(Input.GetMouseButtonDown(0)){
                    // A left click moves the cursor to the clicked row and runs the same action
                    // that confirm would run there.
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
                    Mouse_pos = i;
                    Active_Cursor = Mouse_pos;
                    ChangeState();
                    switch(i){
                    case BUTTON_MAX -2:
                        Pad_KeyDefault();
                        break;
                    //戻る
                    case BUTTON_MAX -1:
                        UpdateKeyAssign();
                        flg_Active = false;
                        break;
                    default:
                        flg_chnagekey = true;
                        break;
                    }
                }
                // ホバー
                if(i == Mouse_pos) continue;

                // Hovering the row the cursor is already on only syncs Mouse_pos, with no sound or
                // redraw; hovering any other row moves the cursor there and plays the cursor
                // sound.
                if(Active_Cursor == i){
                    Mouse_pos = Active_Cursor;
				}else{
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
                    Mouse_pos = i;
                    Active_Cursor = Mouse_pos;
                    ChangeState();
                }
            }
        }
    }

    private void UserKeyInput(){
        // The prompt is shown on every capture frame and hidden only on cancel or once a press is
        // accepted.
        Obj_Dialog.SetActive(true);
        //キャンセル  -----------------------------------
        if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)){
            // Cancel is checked before any key press, ends capture and leaves the row's binding
            // unchanged.
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
            Obj_Dialog.SetActive(false);
            flg_chnagekey = false;
            return ;
        }

        // Reserved keys are ignored and capture keeps waiting. Any other press plays the select
        // sound, sets the row label from GetKeyName and ends capture, even when GetKeyName finds
        // no key in its range.
        if(Input.anyKeyDown) {
            if(Check_Available_Key()) return;
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
            Ngui_Lib.setText(Obj_ButtonNameLabel[Active_Cursor],GetKeyName());
            Obj_Dialog.SetActive(false);
            flg_chnagekey = false;
            return;
        }
    }

    /// <summary>
    /// Returns true when the pressed key is one that may not be bound (Space, Escape, the Apple,
    /// Command and Windows keys, or Num Lock), and the caller then discards the press.
    /// </summary>
    private bool Check_Available_Key(){
        if(Input.GetKeyDown(KeyCode.Space))return true;
        if(Input.GetKeyDown(KeyCode.Escape))return true;
        if(Input.GetKeyDown(KeyCode.LeftApple))return true;
        if(Input.GetKeyDown(KeyCode.RightApple))return true;
        if(Input.GetKeyDown(KeyCode.LeftCommand))return true;
        if(Input.GetKeyDown(KeyCode.RightCommand))return true;
        if(Input.GetKeyDown(KeyCode.LeftWindows))return true;
        if(Input.GetKeyDown(KeyCode.RightWindows))return true;
        if(Input.GetKeyDown(KeyCode.Numlock))return true;
        return false;
    }
    /// <summary>
    /// Scans key codes 0–322 in ascending order and takes the first one pressed this frame. If
    /// another key row (0–14, other than the active row) already holds that code, that row gets the
    /// active row's old code and its label is refreshed; the active row then takes the new code.
    /// For example, with row 0 = W and row 1 = S, pressing S on row 0 gives row 0 = S and row 1 =
    /// W. If no code in range is pressed, the current label text is returned and nothing is stored.
    /// </summary>
    private string GetKeyName(){
        UILabel Label_Script = Obj_ButtonNameLabel[Active_Cursor].GetComponent<UILabel>();
        string text = Label_Script.text;

        KeyCode currentKeyButton = KeyCode.None;
        for(int i=0; i<323; i++) {
            if(Input.GetKeyDown((KeyCode)i)) {
                for(int k=0; k<BUTTON_MAX-2; k++) {
                    if(Active_Cursor == k) continue;   
                    // 他のキーボタン設定と重複するかどうか
                    if(i == m_ButtonListTmp[k]) {
                        // 重複するので、アサインを入れ替える
                        m_ButtonListTmp[k] = m_ButtonListTmp[Active_Cursor];
                        currentKeyButton = (KeyCode)m_ButtonListTmp[k];
                        Ngui_Lib.setText(Obj_ButtonNameLabel[k], KeyboardKeyName.GetKeyName(currentKeyButton));
                        // Only the first matching row is swapped.
                        break;
                    }
                }
                m_ButtonListTmp[Active_Cursor] = i;
                return KeyboardKeyName.GetKeyName((KeyCode)i);
            }
        }
        return text;
    }
    // キーコンフィグをデフォに戻す
    private void Pad_KeyDefault(){
        // GamePadMan is given SaveData's array itself, and the loop then rereads that array so the
        // labels and the working copy match it. m_ButtonListInit is left alone, so a later commit
        // still reports the reset as a change wherever it differs.
        GamePadMan.SetDefaultRemapData_Keyboard( SaveData.GetInst().remapData_Keyboard );

        int[] array_KeyboardButtonNumber = SaveData.GetInst().remapData_Keyboard;
        for(int i=0; i < array_KeyboardButtonNumber.Length; i++){
            //Label
            KeyCode currentKeyButton = (KeyCode)array_KeyboardButtonNumber[i];
            Ngui_Lib.setText(Obj_ButtonNameLabel[i], KeyboardKeyName.GetKeyName(currentKeyButton));
            m_ButtonListTmp[i] = SaveData.GetInst().remapData_Keyboard[i];
        }
    }

    void Start(){
        // The cursor starts on the first key row with capture off; ChangeState needs the row
        // objects that Awake has already looked up.
        Active_Cursor = 0;
        flg_chnagekey = false;
        ChangeState();
    }

    void Update(){
        // While a key is being captured, normal menu input is skipped entirely.
        if (flg_chnagekey)
        {
            UserKeyInput();
            return;
        }
        UserInput();
    }

    //キーコンフィグ設定を反映
    private void UpdateKeyAssign(){
        // remapData is the array held by SaveData, so the writes below change the saved bindings
        // in place.
        int[] remapData = SaveData.GetInst().remapData_Keyboard;

        // Covers only the 15 key rows (BUTTON_MAX-2). After copying, the committed array equals
        // the working one, so a second commit with no new edits finds no change.
        for(int i=0; i<(BUTTON_MAX-2); i++){
            if( m_ButtonListInit[i] != m_ButtonListTmp[i] ){
                flg_Modify = true;
            }
            remapData[i] = m_ButtonListTmp[i];
            m_ButtonListInit[i] = m_ButtonListTmp[i];
        }
    }

}
