/*
 * Runs a gamepad button-assignment screen for one controller, with nine rows: seven action rows, a
 * reset-to-defaults row and a return row. Awake finds the UI objects but keeps the base hidden
 * until ButtonInit is called with the pad to edit. ButtonInit fills in default bindings if none
 * are valid, labels the player, builds a sorted list of the pad's remappable buttons, and copies
 * the saved bindings into a committed array and a working array. Choosing an action row opens a
 * Dialog_List of button names; Update blocks menu input until that list closes, and ApplyChanges
 * then writes the pick into the working array, swapping with any row that held it. UpdateKeyAssign
 * copies the working array into SaveData on leaving, and if there is no button list a Dialog_OK
 * message is shown and the screen closes after it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// パッドのキー配置設定画面
/// </summary>
public class Dialog_KeyConfig : MonoBehaviour
{
    /// <summary>
    /// Points at the most recently awoken instance; each Awake overwrites it.
    /// </summary>
    public static Dialog_KeyConfig inst;
    //----------------------------------------------
    //描画フラグ
    public bool flg_Active;
    /// <summary>
    /// ButtonInit clears this; it becomes true when a commit finds a row whose button id differs
    /// from the committed one.
    /// </summary>
    public bool flg_Modify; // true:キーアサイン変更あり
    //----------------------------------------------

    // ボタンの数
    private const int BUTTON_MAX = 9;
    //Obj----------------------------------------------
    private GameObject Obj_Base;
    //--GameObject----------------------
    private GameObject[] Obj_ListNameLabel;
    /// <summary>
    /// The nine row buttons; Awake gives each one a box collider so mouse hits can find it.
    /// </summary>
    private GameObject[] Obj_ButtonName;
    /// <summary>
    /// Rows 0–6 show the bound button names, and rows 7 and 8 show the Default and Return captions.
    /// </summary>
    private GameObject[] Obj_ButtonNameLabel;
    /// <summary>
    /// Name-plate parts: the PlayerIdx sprite shows the pad number, the plate texture shows the
    /// corner color, and NameText shows the wrestler name or "Controller n".
    /// </summary>
    private GameObject gameObject_PlayerIdx;
    private GameObject gameObject_NameText;
    private GameObject gameObject_NamePlate;


    /// <summary>
    /// Loaded once in Awake; a new instance is created each time an action row is confirmed.
    /// </summary>
    private GameObject prefab_DialogList;
    private GameObject prefab_DialogOK;

    /// <summary>
    /// Buttons of the selected pad, renamed for display and sorted by buttonId; the selection
    /// dialog lists names in this order, so its result index maps back into this list.
    /// </summary>
    List<RemappableButton> key_list;

    /// <summary>
    /// Menu input is read only from this pad, plus the mouse.
    /// </summary>
    PadPort select_pad_no; //次にキーボタンアサインするパッドの番号 0 or 1
    //----------------------------------------------
    private int plIdx;        // プレイヤーIndex
    /// <summary>
    /// Row index from 0 to 8.
    /// </summary>
    private int Active_Cursor; // カーソル
    /// <summary>
    /// Row whose hover has already been handled, or -1 when the pointer is over no hit object.
    /// </summary>
    private int Mouse_pos;    // マウスの位置
    //Script---------------------------------
    private Ngui_Lib ngui;
    //--GameObject---------------------------------
    //--Script------------------------
    private Dialog_List script_Dialog_List;
    /// <summary>
    /// May stay null when no Guide object exists; ChangeState checks for that.
    /// </summary>
    private Guide GuideScript;
    private GameObject Obj_DialogOk;
    private Dialog_OK script_DialogOK;
    /// <summary>
    /// True while the not-connected message is open; Check_DialogOk then holds back all menu input.
    /// </summary>
    private bool flg_Dialog_Ok;



    /// <summary>
    /// Indexed by the pad number after it is clamped to 0–7.
    /// </summary>
    private string[] SprName_PlayerIdx = { "L_01", "L_02", "L_03", "L_04", "L_05", "L_06", "L_07", "L_08" };











    

    /// <summary>
    /// Committed button ids for the seven action rows, compared with m_ButtonListTmp when
    /// committing.
    /// </summary>
    private int[] m_ButtonListInit = new int[7];
    /// <summary>
    /// Working button ids, changed by ApplyChanges and Pad_KeyDefault and written to SaveData only
    /// by UpdateKeyAssign.
    /// </summary>
    private int[] m_ButtonListTmp  = new int[7];

    //-------------------------------------------------
    // イニシャライズ
    //-------------------------------------------------
    void Awake()
    {
        inst = this;
        ngui = Menu_ResourceManager.Get_Ngui();

        // コントローラーボタンnameのUILabel
        Obj_ListNameLabel = new GameObject[7];
        
        // ラベル描画用UIボタン（ゲームパッドのみ）
        Obj_ButtonName = new GameObject[BUTTON_MAX];
        // ラベル描画用UIボタンのlabel（ゲームパッドのみ）
        Obj_ButtonNameLabel = new GameObject[BUTTON_MAX];
        //DialogList
        this.prefab_DialogList = (GameObject)Resources.Load("Interface/Prefab/Dialog_SelectList", typeof(GameObject));


        //Obj
        for (int i = 0; i < BUTTON_MAX; i++) {
            //GameObject
            Obj_ButtonName[i] = transform.Find("BasePlane/ButtonName" + i).gameObject;
            Ngui_Lib.AddBoxCollider(Obj_ButtonName[i]);
            Obj_ButtonNameLabel[i] = transform.Find("BasePlane/ButtonName" + i + "/Label").gameObject;
            // Only action rows 0–6 have a separate list-name label.
            if (i < 7) {
                Obj_ListNameLabel[i] = transform.Find("BasePlane/ButtonListName" + i + "/Label").gameObject;
            }
        }

        Menu_MouseInput.RegistCancelButton(Obj_ButtonName, false);





        //GameObject---------------------
        gameObject_PlayerIdx = transform.Find("BasePlane/NamePlate/PlayerIdx").gameObject;
        gameObject_NamePlate = transform.Find("BasePlane/NamePlate").gameObject;
        gameObject_NameText = transform.Find("BasePlane/NamePlate/NameText").gameObject;

        //共通--------------------------
        Obj_Base = transform.Find("BasePlane").gameObject;
        // The screen stays hidden until ButtonInit has filled it.
        Obj_Base.SetActive(false);
        //----------------------
        // Guide
        //----------------------
        GameObject Find_Obj = GameObject.Find("Guide");
        if (Find_Obj != null) {
            GuideScript = Find_Obj.GetComponent<Guide>();
            GuideScript.SetText("");
        }

        //描画開始
        flg_Active = true;
    }

    /// <summary>
    /// key_list, select_pad_no and both binding arrays are set only here, so this must run after
    /// Awake and before the screen handles input.
    /// </summary>
    public void ButtonInit(PadPort pad_no) {

        // Makes sure saved bindings exist for this pad before the loop below reads them.
        if( !GamePadMan.IsValidRemapData(pad_no) ) {
            //キーボタンアサイン前の状態へ初期化
            //キー設定がデフォルトもなければ用意
            GamePadMan.SetDefaultRemapData_GamePad(pad_no);
        }
        select_pad_no = pad_no;




        //Label
        int pad = (int)select_pad_no;
        // Clamped so the eight-entry sprite table can be indexed; the same value gives the
        // "Controller n" text, so pad 0 shows Controller 1.
        if (pad < 0) pad = 0;
        if (pad >= 8) pad = 7;
        //ラベル
        ngui.changeTexture(gameObject_PlayerIdx, SprName_PlayerIdx[pad]);
        // マッチ時（プレイヤー操作＋CPU操作）
        if(MatchMain.inst)
        {
            // Finds the first of the eight wrestler slots that is entered and assigned to this
            // pad; if none matches, plIdx stays -1.
            plIdx = -1;
            for(int i=0; i<8; ++ i)
            {
                MatchWrestlerInfo info = GlobalWork.inst.MatchSetting.matchWrestlerInfo[i];
                if(!info.entry) continue;
                if(info.assignedPad == select_pad_no )
                {
                    plIdx = i;
                    break;
                }
            }
            // Slots 0–2, and -1 when no slot matched, get the red corner plate; slots 3 and above
            // get the blue one.
            if (plIdx < 3) ngui.changeTexture(gameObject_NamePlate, "red_corner_on_active");
            else ngui.changeTexture(gameObject_NamePlate, "blue_corner_on_active");

            Player player = PlayerMan.GetInst().GetPlObj(plIdx);
            // Falls back to the controller number when no player object is returned for plIdx.
            if(player) {
                Ngui_Lib.setText(gameObject_NameText, DataBase.GetWrestlerFullName(player.WresParam) );
            } else {
                Ngui_Lib.setText(gameObject_NameText, "Controller " +(pad+1));
            }
        }else 
            Ngui_Lib.setText(gameObject_NameText, "Controller " + (pad+1));




        //引数を不要にするため、GamePadMan の ビルドされたボタンリストを取得
        List<RemappableButton> remap_buttom_list = new List<RemappableButton>();
        // A null list means there are no buttons to show; the OK message opens instead and the
        // screen is never made visible.
        remap_buttom_list = GamePadMan.GetRemappableButtonList(select_pad_no);
        if(remap_buttom_list == null){
            Wakeup_DialogOk();
            return;
        }
        key_list = new List<RemappableButton>();
        foreach(var item in remap_buttom_list){
            // Names are rewritten on the items themselves: first through the symbol table, then,
            // in Japanese, the two trigger names, which the table leaves unchanged.
            item.buttonName = ConvertToPS4ButtonName(item.buttonName);

            if( SaveData.inst.optionSettings.language == Language.JP ){
                if(item.buttonName == "Left Trigger")  item.buttonName = "左トリガー";
                if(item.buttonName == "Right Trigger") item.buttonName = "右トリガー";
            }
            key_list.Add(item);
        }
        // Sorted by ascending buttonId, for example ids 4, 1, 3 become 1, 3, 4.
        key_list.Sort((a, b) => a.buttonId - b.buttonId);

        //描画開始
        Obj_Base.SetActive(true);



        for (int i = 0; i < 7; ++i)
        {
            UILabel Label = Obj_ListNameLabel[i].GetComponent<UILabel>();
            Label.fontSize = 15;
            // Each action row reads its saved button id; both arrays start equal, so a commit with
            // no edits reports no change.
            int button_id = SaveData.inst.remapData_GamePad[ (int)select_pad_no ].remapData[i];
            string str_ButtonName = GamePadMan.GetButtonName(key_list , button_id);


            Ngui_Lib.setText(Obj_ButtonNameLabel[i],str_ButtonName);

            Ngui_Lib.setText(Obj_ListNameLabel[i], StringData.KeyConfigMenuItem[(int)SaveData.inst.optionSettings.language, i]);


            m_ButtonListInit[i] = button_id;
            m_ButtonListTmp[i] = button_id;
        }
        // Row 7 (Default) gets menu caption 7.
        Ngui_Lib.setText(Obj_ButtonNameLabel[7], StringData.KeyConfigMenuItem[(int)SaveData.inst.optionSettings.language, 7]);



        // During a match the Return row shows menu caption 9 instead of caption 8.
        if(MatchMain.inst)
        {
            Ngui_Lib.setText(Obj_ButtonNameLabel[8], StringData.KeyConfigMenuItem[(int)SaveData.inst.optionSettings.language, 9]);
        }else
            Ngui_Lib.setText(Obj_ButtonNameLabel[8], StringData.KeyConfigMenuItem[(int)SaveData.inst.optionSettings.language, 8]);

        // Modification tracking restarts for each ButtonInit.
        flg_Modify = false;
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
                "小技を入力する際に使用するコントローラーのボタンを設定できます。",
                "中技を入力する際に使用するコントローラーのボタンを設定できます。",
                "大技を入力する際に使用するコントローラーのボタンを設定できます。",
                "走りを入力する際に使用するコントローラーのボタンを設定できます。",
                "呼吸を入力する際に使用するコントローラーのボタンを設定できます。",
                "特殊移動を入力する際に使用するコントローラーのボタンを設定できます。",
                "フォールを入力する際に使用するコントローラーのボタンを設定できます。",
                "ゲーム購入時の操作に初期化します。",
                "",
                    
            },
            {
                "Set button for small move.",
                "Set button for medium move.",
                "Set button for big move.",
                "Set button for run.",
                "Set button for breathing.",
                "Set button for 3D walk.",
                "Set button for pinfall.",
                "Reset controls to default.",
                "Return to Main Menu",
            },
        };
        int lang = (int)SaveData.GetLanguage();
        // Guide text is indexed by language and row; each language has all nine entries.
        if (GuideScript != null) GuideScript.SetText(Guide_message[lang, Active_Cursor]);
    }

    //入力
    private void UserInput(){
        // Up and down wrap around all nine rows, so up from 0 goes to 8 and down from 8 goes to 0.
        if(GamePadMan.GetButtonRepeating(select_pad_no, ButtonAct.CursorUp)){
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);

            //Active_Cursor
            Active_Cursor--;
            if(Active_Cursor < 0)Active_Cursor = BUTTON_MAX -1;
            ChangeState();
            return;
        }
        if(GamePadMan.GetButtonRepeating(select_pad_no, ButtonAct.CursorDown)){
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);
            //Active_Cursor
            Active_Cursor++;
            if(Active_Cursor > BUTTON_MAX -1)Active_Cursor = 0;
            ChangeState();
            return;
        }


        //決定 ---------------------------------------------------------
        if(GamePadMan.GetButtonDown(select_pad_no, ButtonAct.Confirm)){
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);

            // Default (7) resets the bindings, Return (8) commits and closes, and any action row
            // opens the button list.
            switch(Active_Cursor){
            case BUTTON_MAX -2:
                Pad_KeyDefault();
                break;
            //戻る
            case BUTTON_MAX -1:
                UpdateKeyAssign();
                flg_Active = false;
                break;
            default:
                Set_Dialog_List();
                break;
            }
            return;
        }

        // キャンセル
        if(GamePadMan.GetButtonDown(select_pad_no, ButtonAct.Cancel) || Input.GetMouseButtonDown(1)){
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL,Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);

            // The first cancel only moves the cursor onto Return; a cancel while already there
            // commits and closes.
            if(Active_Cursor != BUTTON_MAX -1){
                Active_Cursor = BUTTON_MAX-1;//"戻る"へ
                ChangeState();
            }else{
                UpdateKeyAssign();
                flg_Active = false;
            }
            return;
        }

        //マウス処理---------------------------------------------------------
        if(!Menu_MouseInput.Check_HitObject()){
            // Resetting to -1 lets the next hover over any row be handled again.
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
                    // "戻る"へ
                    case BUTTON_MAX -1:
                        UpdateKeyAssign();
                        flg_Active = false;
                        break;
                    default:
                        Set_Dialog_List();
                        break;
                    }
                }
                // ホバー
                if(i == Mouse_pos) continue;

                // Hovering the cursor row only syncs Mouse_pos; hovering any other row moves the
                // cursor there and plays the cursor sound.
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
    // キーコンフィグをデフォに戻す
    private void Pad_KeyDefault(){
        // GamePadMan resets the saved bindings for this pad, and the loop rereads them into the
        // labels and the working array. The committed array is kept, so a later commit still flags
        // the reset when it differs.
        GamePadMan.SetDefaultRemapData_GamePad(select_pad_no);

        int[] remapData = SaveData.inst.remapData_GamePad[ (int)select_pad_no ].remapData;

        for(int i=0; i<7; i++){
            string str_ButtonName = GamePadMan.GetButtonName(key_list , remapData[i]);
            Ngui_Lib.setText(Obj_ButtonNameLabel[i],str_ButtonName);
            m_ButtonListTmp[i] = remapData[i];
        }
    }

    void Start(){
        
        Active_Cursor = 0;
        ChangeState();
    }

    void Update(){
        // While the button list or the OK message is open, its check returns true and menu input
        // is skipped; on the frame it closes, the check returns false and UserInput still runs.
        if(Check_Dialog_List()) return;
        if(Check_DialogOk())    return;

        UserInput();
    }

    //キーコンフィグ設定を変更
    private void Set_Dialog_List(){
        // Dialog_List生成
        GameObject obj = GameObject.Instantiate (prefab_DialogList) as GameObject;
        // Each confirm creates a new list object; Check_Dialog_List destroys it when it finishes.
        script_Dialog_List = obj.GetComponent<Dialog_List>();
        //  選択肢分のテキストを生成
        int select_num = 0;
        // select_pad_no starts at 0 and ends at the last key_list entry whose name equals the
        // row's current label, so the list opens on the current binding when that binding is
        // found.
        UILabel Label_Script = Obj_ButtonNameLabel[Active_Cursor].GetComponent<UILabel> ();//Label
        string[] button_list_string = new string[key_list.Count];
        for(int i=0; i<key_list.Count; i++) {
            button_list_string[i] = key_list[i].buttonName;
            // 選択中のアイテムを初期選択肢に
            if(button_list_string[i] == Label_Script.text){
                select_num = i;
            }
        }
        script_Dialog_List.Set_List(button_list_string , select_num);

        // ParentにButtoPlaneが入っているので、localでよい。
        Vector3 position = Obj_ButtonName[0].transform.localPosition;
        // Keeps row 0's y and z and places the list at a fixed local x of 428.
        position.x = 428;
        script_Dialog_List.Set_Position(position);
        // The list reads input from the same pad as this screen.
        script_Dialog_List.SetPadPort(select_pad_no);

    }
    // Dialog_List の終了を待つ
    private bool Check_Dialog_List(){
        // No list is open, so input can continue.
        if(script_Dialog_List == null)return false;
        // The list is still open, so this screen waits.
        if(script_Dialog_List.flg_Active) return true;

        // 処理終了
        if(script_Dialog_List.flg_Cancel != true){
            // A pick is applied only when the list was not cancelled; either way the list is
            // destroyed and cleared, so the next Update resumes menu input.
            ApplyChanges();
        }
        UnityEngine.Object.Destroy(script_Dialog_List.gameObject);
        script_Dialog_List = null;
        return false;
    }

    private void ApplyChanges(){
        // result_num indexes key_list, because the list was filled in that order.
        int idx = script_Dialog_List.result_num;

        // スワップ
        int[] list = m_ButtonListTmp;
        // Any row already holding the chosen id takes the active row's old id, and then the active
        // row gets the chosen id. For example, if rows 0 and 3 hold ids 2 and 5, picking id 5 on
        // row 0 gives row 3 id 2 and row 0 id 5.
        for(int i=0; i<7; i++){
            if(list[i] == key_list[idx].buttonId){
                list[i] = list[Active_Cursor];
            }
        }
        list[Active_Cursor] = key_list[idx].buttonId;
        
        // All seven labels are redrawn because a swap can change a row other than the active one.
        for(int i=0; i<7; i++){
            string str_ButtonName = GamePadMan.GetButtonName(key_list , list[i]);
            Ngui_Lib.setText(Obj_ButtonNameLabel[i],str_ButtonName);
        }
    }


    //キーコンフィグ設定を反映
    private void UpdateKeyAssign(){
        // remapData is the array held by SaveData for this pad, so the writes below change the
        // saved bindings in place.
        int[] remapData = SaveData.inst.remapData_GamePad[ (int)select_pad_no ].remapData;
        // Covers the seven action rows. After copying, the committed array equals the working one,
        // so repeated commits with no edits find no change.
        for(int i=0; i<(BUTTON_MAX-2); i++){
            if( m_ButtonListInit[i] != m_ButtonListTmp[i] ){
                flg_Modify = true;
            }
            remapData[i] = m_ButtonListTmp[i];
            m_ButtonListInit[i] = m_ButtonListTmp[i];
        }
    }

    //DialogOk生成
    void Wakeup_DialogOk(){
        // The prefab is loaded only when needed; the message says, in the current language, that
        // no pad is connected.
        prefab_DialogOK = (GameObject)Resources.Load("Interface/Prefab/Dialog_Ok", typeof(GameObject));
        Obj_DialogOk = GameObject.Instantiate (prefab_DialogOK) as GameObject;
        script_DialogOK = Obj_DialogOk.GetComponent<Dialog_OK> ();

        string[] OK_text = 
        {
            "ゲームパッドが接続されていません",
            "Pad is not connected",
        };
        script_DialogOK.Set_Label(OK_text[(int)SaveData.inst.optionSettings.language]);



        // Makes Update wait in Check_DialogOk until the message is closed.
        flg_Dialog_Ok = true;
    }

    /// <summary>
    /// Once the OK message closes, it is destroyed and flg_Active is cleared, so this screen closes
    /// without touching any binding.
    /// </summary>
    bool Check_DialogOk(){
        if (!flg_Dialog_Ok)
            return false;
        if (script_DialogOK.flg_Active)
            return true;

        //終了
        UnityEngine.Object.Destroy(Obj_DialogOk);
        Obj_DialogOk = null;
        script_DialogOK = null;

        flg_Dialog_Ok = false;
        flg_Active = false;
        return false;
    }
    //----------------
    //PS4 コントローラー対応
    //----------------
    //文字列置き換えテーブル
    //※PS3コントローラーだからといって、ボタン名がPS3対応のものになっているとは限らない
    public static readonly string[,] PS4ButtonNameTbl =
    {
        {"Square"        , "□"},
        {"square button" , "□"},
        {"Cross"         , "×"},
        {"cross button"  , "×"},
        {"Circle"        , "○"},
        {"circle button" , "○"},
        {"Triangle"      , "△"},
        {"triangle button","△"},
        {"L1 button"     , "L1"},
        {"L2 button"     , "L2"},
        {"L3 button"     , "L3"},
        {"Left Stick Button"  , "L3"},
        {"R1 button"     , "R1"},
        {"R2 button"     , "R2"},
        {"R3 button"     , "R3"},
        {"Right Stick Button" , "R3"},
    };

    /// <summary>
    /// Returns the display symbol for a raw button name from the first table row whose first column
    /// equals it exactly, comparing case by case. Several raw spellings map to one symbol; for
    /// example "Cross" and "cross button" both give ×. Names not in the table come back unchanged.
    /// </summary>
    public static string ConvertToPS4ButtonName(string name)
    {
        // Length counts every cell of the two-column table, so halving it gives the row count,
        // which is 16 here.
        for(int i = 0; i < PS4ButtonNameTbl.Length/2; i++)
        {
            if(String.Equals(name, PS4ButtonNameTbl[i,0]))
            {
                return PS4ButtonNameTbl[i, 1];
            }
        }

        //見つからなければ無変換で返す
        return name;
    }
}
