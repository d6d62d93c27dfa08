/*
 * Runs the battle royal setup dialog. It shows ten plates: an interval selector at index 0, eight
 * entrant plates at 1 to 8, and a finish or return plate at 9, navigated by pad or mouse. Update
 * steps Seq through fade-in, input, fade-out and a last step that clears flg_Active. Picking the
 * interval opens a Dialog_List, and picking an entrant opens a SwapArrow. Update polls each child
 * until it closes, then writes the result into GlobalParam and redraws. In story mode, cursor
 * movement and the colliders on plates 0 to 8 are disabled, so only plate 9 can be used.
 */
using UnityEngine;

public class Dialog_BR_Setting : MonoBehaviour
{

    /// <summary>
    /// Cleared at Seq 3, after the fade-out ends.
    /// </summary>
    public bool flg_Active;                     // 定期更新実効フラグ

    private Ngui_Lib        ngui;

    /// <summary>
    /// Indexed by the language value cast to int. Entry 0 is the Japanese minute suffix and entry 1
    /// the English one.
    /// </summary>
    private static string[] time = { "分", "min" };
    /// <summary>
    /// 0 is the interval plate, 1 to 8 are entrants, and 9 (PLATE_MAX) is the finish plate.
    /// </summary>
    private int     Cursor;                     // カーソル位置
    /// <summary>
    /// -1 when the mouse is over no usable plate; otherwise the plate index last moved onto, so the
    /// hover sound plays once per plate.
    /// </summary>
    private int     mouse_pos;                  // マウスカーソル

    private float   Plane_alpha;

    // パーツ管理
    private GameObject      Obj_Base_Plane;
    /// <summary>
    /// Ten paths in plate index order, 0 to 9.
    /// </summary>
    static private string[] obj_name = {"BasePlane/SelectTime", 
                                        "BasePlane/BREntryPlate1",
                                        "BasePlane/BREntryPlate2",
                                        "BasePlane/BREntryPlate3",
                                        "BasePlane/BREntryPlate4",
                                        "BasePlane/BREntryPlate5",
                                        "BasePlane/BREntryPlate6",
                                        "BasePlane/BREntryPlate7",
                                        "BasePlane/BREntryPlate8",
                                        "BasePlane/BR_QUIT" };
    /// <summary>
    /// Also the index of the finish plate, and the exclusive bound of the entrant loops over 1 to
    /// 8.
    /// </summary>
    private int             PLATE_MAX = 9;            // step + Quitのゲームオブジェクト数

    private GameObject[]    Obj_Plate;
    /// <summary>
    /// These arrays are indexed by plate number. Slot 0 is used only in Obj_Time, where it holds
    /// the interval selector.
    /// </summary>
    private GameObject[]    Obj_WrestlerName;
    private GameObject[]    Obj_No;
    private GameObject[]    Obj_Time;

    // 開く系のパーツ
    private Dialog_List     script_Dialog_List;
    private SwapArrow       script_SwapArrow;

    private PadPort padPort = PadPort.Any;


    /// <summary>
    /// Steps 0 fade-in, 1 input, 2 fade-out, 3 finish. Both cancel and finish advance it.
    /// </summary>
    private int             Seq;
    private void Awake() {
        bool flg_Story = GlobalParam.IsStoryMode();

        flg_Active = true;
        ngui = Menu_ResourceManager.Get_Ngui();

        // レイアウト系
        Obj_Plate = new GameObject[PLATE_MAX+1];
        for (int i = 0; i < PLATE_MAX+1; i++) {
            Obj_Plate[i] = this.transform.Find(obj_name[i]).gameObject;
            // Every plate is shifted by -1 in world z.
            Obj_Plate[i].transform.position -= new Vector3(0, 0, 1);
        }

        Obj_WrestlerName = new GameObject[PLATE_MAX];
        Obj_No = new GameObject[PLATE_MAX];
        Obj_Time = new GameObject[PLATE_MAX];
        // On the interval plate, only this Time child gets a collider, so it is the part mouse
        // hits are matched against.
        Obj_Time[0] = Obj_Plate[0].transform.Find("Time").gameObject;
        Ngui_Lib.AddBoxCollider(Obj_Time[0]);

        for (int i = 1; i < PLATE_MAX; i++) {
            // Get
            Obj_WrestlerName[i] = Obj_Plate[i].transform.Find("WrestlerName").gameObject;
            Ngui_Lib.AddBoxCollider(Obj_WrestlerName[i]);

            Obj_No[i] = Obj_Plate[i].transform.Find("Number").gameObject;

            Obj_Time[i] = Obj_Plate[i].transform.Find("Time").gameObject;
        }

        Obj_Base_Plane = this.transform.Find("BasePlane").gameObject;

        Ngui_Lib.AddBoxCollider(Obj_Plate[PLATE_MAX]);
        GameObject Obj_Label = Obj_Plate[PLATE_MAX].transform.Find("Label").gameObject;

        // 英語対応
        if (flg_Story) {
            if (SaveData.GetLanguage() == Language.EN) {
                Ngui_Lib.setText(Obj_Label, "Return");
            }
        }

        // ストーリモードの時前回の位置を反映させる
        if (flg_Story) {
            // Story mode puts the cursor on the return plate. It disables every collider under
            // plates 0 to 8 and leaves mouse_pos at -1 until the return plate is hovered.
            Cursor = PLATE_MAX;
            mouse_pos = -1;

            for (int i = 0; i < PLATE_MAX; i++) {
                if (Obj_Plate[i] == null) continue;
                Collider[] cols = Obj_Plate[i].GetComponentsInChildren<Collider>();

                foreach (Collider c in cols) {
                    c.enabled = false;
                }
            }

            Vector3 pos = Obj_Plate[PLATE_MAX].transform.position;
            // The return plate is shifted a further -1 in z, in story mode only.
            pos.z--;
            Obj_Plate[PLATE_MAX].transform.position = pos;
        }

        // 日本対応
        if (SaveData.inst.optionSettings.language == Language.EN)
            return;

        // Reached only when the language is not EN, so every label below is set in Japanese.
        if (!flg_Story) {
            Ngui_Lib.setText(Obj_Label, "設定完了");
        }
        else {
            Ngui_Lib.setText(Obj_Label, "戻る");
        }

        GameObject Obj_Title = Obj_Base_Plane.transform.Find("BREntryPlate_Title").gameObject;
        Obj_Label = Obj_Title.transform.Find("WrestlerName/Label").gameObject;
        Ngui_Lib.setText(Obj_Label, "レスラー名");

        Obj_Label = Obj_Title.transform.Find("Number/Label").gameObject;
        Ngui_Lib.setText(Obj_Label, "出場順");
        Obj_Label = Obj_Title.transform.Find("Time/Label").gameObject;
        Ngui_Lib.setText(Obj_Label, "時間");

        Obj_Title = Obj_Base_Plane.transform.Find("SelectTime/TimeTitle/Label").gameObject;
        Ngui_Lib.setText(Obj_Title, "時間差");
    }

    void Start() {
        // With false, this first call starts the fade-in from alpha 0; Update continues it at Seq
        // 0.
        Update_AlphaAnim(false);

        Update_Plate();
        Set_EntryName();
        Update_Element();
    }

    public void SetPadPort(PadPort pad) {
        padPort = pad;
    }

    #region// 表示系
    private void Set_Label(GameObject obj, string str) {
        UILabel lable;
        GameObject Obj_Label = obj.transform.Find("Label").gameObject;
        lable = Obj_Label.GetComponent<UILabel>();
        lable.text = str;
    }

    // プレートにエントリー名を設定する
    private void Set_EntryName() {
        for (int i = 1; i < PLATE_MAX; i++) {
            int No = GlobalParam.BattleRoyal_EntryList[i-1];

            if (No == -1) {
                Set_Label(Obj_WrestlerName[i], "No Entry");
            }
            else {
                WrestlerID id = GlobalParam.Select_WrestlerData[No].wrestlerID;
                string name = GlobalParam.Get_WrestlerName(id);
                Set_Label(Obj_WrestlerName[i], name);
            }
        }
    }

    // その他プレートに時間を設定する
    private void Update_Element() {

        Set_Label(Obj_Time[1], "0" + time[(int)SaveData.inst.optionSettings.language]);
        Set_Label(Obj_Time[2], "0" + time[(int)SaveData.inst.optionSettings.language]);


        int count = 1;
        for (int i = 3; i < PLATE_MAX; i++) {

            Set_Label(Obj_Time[i], (((Calc_BattleRoyal_AppearTime() + 1) * count)) + time[(int)SaveData.inst.optionSettings.language]);
            count++;
        }

        Set_Label(Obj_Time[0], ((Calc_BattleRoyal_AppearTime() + 1)) + time[(int)SaveData.inst.optionSettings.language]);
    }
    #endregion


    #region// サブ関数群
    // アルファアニメーション
    private bool   Update_AlphaAnim(bool flg) {
        bool ret = false;
        if (flg == false) {
            Plane_alpha += Time.deltaTime * 5;

            // 状態を反映
            if (Plane_alpha > 1.0f) {
                ret = true;
                Plane_alpha = 1.0f;
            }
        }
        else {
            Plane_alpha *= 0.8f;

            // 状態を反映
            if (Plane_alpha < 0.02f) {
                ret = true;
                Plane_alpha = 0.0f;
            }
        }

        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

        return ret;
    }
    #endregion

    // 処理として使うけどOKを出されたら更新しないと
    public void Update_Plane(int cursor) {
        Cursor = cursor + 1;
        Update_Plate();
    }

    // プレートの更新
    private void Update_Plate() {
        ngui.changeTexture(Obj_Time[0], "tournament_Nameplate");
        ngui.changeTexture(Obj_Plate[PLATE_MAX], "tournament_Nameplate");

        for (int i = 1; i < PLATE_MAX; i++) {
            ngui.changeTexture(Obj_WrestlerName[i], "tournament_Nameplate");
            ngui.changeTexture(Obj_No[i], "tournament_Nameplate");
            ngui.changeTexture(Obj_Time[i], "tournament_Nameplate");
        }

        switch (Cursor) {
            case 0:
                ngui.changeTexture(Obj_Time[0], "tournament_Nameplate_on");
                break;
            case 9:
                ngui.changeTexture(Obj_Plate[PLATE_MAX], "tournament_Nameplate_on");
                break;
            default:
                ngui.changeTexture(Obj_WrestlerName[Cursor], "tournament_Nameplate_on");
                ngui.changeTexture(Obj_No[Cursor], "tournament_Nameplate_on");
                ngui.changeTexture(Obj_Time[Cursor], "tournament_Nameplate_on");
                break;
        }
    }


    // プレイヤーの入力を更新する関数
    // trueが戻るとシーケンス終了
    private bool   UserInput() {
        bool ret = false;

        bool flg_Story = GlobalParam.IsStoryMode();

        if (!flg_Story) {
            if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp)) {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

                Cursor--;

                // Up from 0 wraps to 9, and down from 9 wraps to 0.
                if (Cursor < 0) {
                    Cursor = PLATE_MAX;
                }
                
                Update_Plate();

                return ret;
            }


            if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)) {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

                Cursor++;

                if (Cursor >= (PLATE_MAX + 1)) {
                    Cursor = 0;
                }

                Update_Plate();

                return ret;
            }
        }



        if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            switch (Cursor) {
                case 0:     // 時間設定
                    Wakeup_Dialog_List();
                    break;
                case 9:     // 以下の「決定（決定すると設定完了）」を押す
                    ret = true;
                    Seq++;
                    break;
                default:    // 選手の入れ替え|
                    Wakeup_SwapArrow();
                    break;
            }

            return ret;
        }

        // Cancel advances to the fade-out the same way finishing does, with no separate result
        // kept here.
        if (GamePadMan.IsCancelButtonPushed(padPort)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            Seq++;
        }

        if (Mouse_Input()) return true;

        return false;
    }

    //==================================================
    /// マウス入力
    //--------------------------------------------------
    //==================================================
    private bool Mouse_Input()
    {
        if (Input.GetMouseButtonDown(1)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            Seq++;
            return true;
        }

        Menu_MouseInput.Check_HitObject();
        GameObject obj = Menu_MouseInput.GetHiTObject();
        if (false == IsMouseHit()) {
            mouse_pos = -1;
            return false;
        }
        Debug.Log(obj.name);
        if (Input.GetMouseButtonDown(0)) {
            // A click before any plate has been registered as hovered (mouse_pos -1) is ignored.
            if (mouse_pos < 0) return false;

            bool ret = false;
            if (Cursor != mouse_pos) {
                Cursor = mouse_pos;
                Update_Plate();
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            switch (Cursor) {
                case 0:     // 時間設定
                    Wakeup_Dialog_List();
                    break;
                case 9:     // 以下の「決定（決定すると設定完了）」を押す
                    ret = true;
                    Seq++;
                    break;
                default:    // 選手の入れ替え|
                    Wakeup_SwapArrow();
                    break;
            }

            return ret;
        }

        if (Obj_Time[0] == obj) {

            if (mouse_pos == 0) {
                return false;
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            mouse_pos = 0;
            Cursor = mouse_pos;
            Update_Plate();
            return false;
        }

        // 選手プレートが選択された
        for (int i = 1; i < PLATE_MAX; i++) {
            if (Obj_WrestlerName[i] == obj) {

                if (mouse_pos == i) {
                    return false;
                }

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                mouse_pos = i;
                Cursor = mouse_pos;
                Update_Plate();
                return false;
            }
        }

        if (Obj_Plate[PLATE_MAX] == obj) {

            if (mouse_pos == PLATE_MAX) {
                return false;
            }

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
            // 9 is the same value as PLATE_MAX.
            mouse_pos = 9;
            Cursor = mouse_pos;
            Update_Plate();
            return false;
        }


        return false;
    }

    /// <summary>
    /// True only for the parts that carry colliders: the interval Time child, the entrant name
    /// fields and the finish plate.
    /// </summary>
    private bool IsMouseHit()
    {
        // 時間選択プレート
        if (Menu_MouseInput.GetHiTObject() == Obj_Time[0]) {
            return true;
        }

        // 選手プレートが選択された
        for (int i = 1; i < PLATE_MAX; i++) {
            if (Menu_MouseInput.GetHiTObject() == Obj_WrestlerName[i]) {
                return true;
            }
        }

        // キャンセルプレートが選択された
        if (Menu_MouseInput.GetHiTObject() == Obj_Plate[PLATE_MAX]) {
            return true;
        }

        return false;
    }

    //----------------
    /// 選手入れ替え呼び出し
    //----------------
    public void Wakeup_SwapArrow() {
        GameObject obj_parent = GameObject.Find("Dialog_BR_Setting/BasePlane");
        GameObject obj = (GameObject)Instantiate(Resources.Load("Interface/Prefab/prefab_SwapArrow", typeof(GameObject)));

        obj.transform.parent = obj_parent.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        script_SwapArrow = obj.GetComponent<SwapArrow>();
        script_SwapArrow.flg_Menu_BattleRoyal = true;       // バトルロイヤル用その１
        script_SwapArrow.SetPadPort(padPort);

        // 引数が配列なのでOBJのみ配列を作って座標を入れておく
        GameObject[] Parent_ImageObj = new GameObject[PLATE_MAX];
        for (int i = 1; i < PLATE_MAX; i++) {
            Parent_ImageObj[i - 1] = Obj_Plate[i];
        }

        script_SwapArrow.SetPlatePosition_BattleRoyal(PLATE_MAX - 1, Parent_ImageObj);

        script_SwapArrow.SelectCursor = Cursor - 1;

        // キャンセル扱いのボタンを登録する
        Menu_MouseInput.RegistCancelButton(Obj_Plate, false);

        // リターン扱いのボタンを追加する
        Menu_MouseInput.AddReturnButton(Obj_Time[0], false);
    }

    // 選手入れ替え処理終了関数
    private bool Check_SwapArrow() {
        if (script_SwapArrow == null) return false;
        if (script_SwapArrow.flg_Active) return true;

        if (!script_SwapArrow.flg_Cancel) {
            int tmp = GlobalParam.BattleRoyal_EntryList[script_SwapArrow.SelectPlate1];
            GlobalParam.BattleRoyal_EntryList[script_SwapArrow.SelectPlate1] = GlobalParam.BattleRoyal_EntryList[script_SwapArrow.SelectPlate2];
            GlobalParam.BattleRoyal_EntryList[script_SwapArrow.SelectPlate2] = tmp;
        }

        for (int i = 0; i < 8; i++) {
            if (GlobalParam.BattleRoyal_EntryList[i] < 0) {
                for (int j = i; j < 8; j++) {
                    if (GlobalParam.BattleRoyal_EntryList[j] > -1) {
                        GlobalParam.BattleRoyal_EntryList[i] = GlobalParam.BattleRoyal_EntryList[j];
                        GlobalParam.BattleRoyal_EntryList[j] = -1;
                        break;
                    }
                }
            }
        }

        Cursor = script_SwapArrow.SelectCursor + 1;
        Set_EntryName();

        Destroy(script_SwapArrow.gameObject);
        script_SwapArrow = null;

        return false;
    }

    // バトルロイヤルの出現時間を取得する
    private int Calc_BattleRoyal_AppearTime() {
        return GlobalParam.BattleRoyal_AppearTime;
    }

    //----------------
    /// ダイアログリスト呼び出し
    //----------------
    private void Wakeup_Dialog_List() {
        // リスト画面関係の初期化
        GameObject obj = (GameObject)Instantiate(Resources.Load("Interface/Prefab/Dialog_SelectList", typeof(GameObject)));
        script_Dialog_List = obj.GetComponent<Dialog_List>();
        string[] list = { "1","2","3","4","5","6","7","8","9","10" };
        script_Dialog_List.Set_List(list, Calc_BattleRoyal_AppearTime());
        script_Dialog_List.SetPadPort(padPort);

        Vector3 pos = new Vector3(219.3f, 278.3f, 0f);
        script_Dialog_List.Set_Position(pos);
        script_Dialog_List.Change_Priority(12);

        // キャンセル扱いのボタンを登録する
        Menu_MouseInput.RegistCancelButton(Obj_WrestlerName, false);

        // リターン扱いのボタンを追加する
        Menu_MouseInput.AddReturnButton(Obj_Time[0], false);
        Menu_MouseInput.AddReturnButton(Obj_Plate[PLATE_MAX], false);
    }


    // ダイアログ終了関数
    private bool Check_Dialog_List() {
        if (script_Dialog_List == null) return false;
        if (script_Dialog_List.flg_Active) return true;

        GlobalParam.BattleRoyal_AppearTime = script_Dialog_List.result_num;

        Update_Element();

        Destroy(script_Dialog_List.gameObject);
        script_Dialog_List = null;

        return false;
    }


    #region// -----メイン更新
    /// <summary>
    /// Child dialogs are checked before input, so this dialog ignores its own input while one is
    /// open. Both checks return false at once when no child exists.
    /// </summary>
    void Update() {
        // シーケンス順に処理を行う
        switch (Seq) {
            case 0:
                if (Update_AlphaAnim(false)) {
                    Seq++;
                }
                break;
            case 1:
                if (Check_SwapArrow()) break;
                if (Check_Dialog_List()) break;

                if (UserInput()) { }

                break;
            case 2:
                if (Update_AlphaAnim(true)) {
                    Seq++;
                }
                break;
            case 3:
                // Runs once. Seq moves to 4, where the default case does nothing.
                Seq++;
                flg_Active = false;
                break;

            default:
                break;
        }        
    }
    #endregion
}
