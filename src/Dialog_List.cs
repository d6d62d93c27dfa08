/*
 * Runs a vertical pick-one list dialog on NGUI widgets that already sit under a BasePlane child.
 * Awake caches the NGUI helper and finds the twelve Button/Label pairs. The caller then fills rows
 * with Set_List, and may adjust them with Set_DisableElement, Change_Size, Set_Position or
 * Change_Priority. Update steps Seq through fade-in, per-frame gamepad and mouse polling in
 * UserInput, a short pause, fade-out and destruction of the children. Active_Cursor is the row the
 * cursor sprite sits on, and it is copied into result_num on confirm. The outcome is held in
 * result_num, flg_Cancel and flg_returnCancel, and flg_Active turns false once the children are
 * destroyed.
 */
using Rewired;
using UnityEngine;
using UnityEngine.UI;

public class Dialog_List : MonoBehaviour
{
    /// <summary>
    /// Set_Object looks up exactly this many ButtonN children, so a list given to Set_List must
    /// have at most 12 entries or the label loop indexes past the arrays.
    /// </summary>
    private const int REGIST_BUTTON_MAX = 12;   // 登録可能最大ボタン数
    /// <summary>
    /// Padding added on each side of the frame, so the frame is 16 units wider and taller than the
    /// rows it surrounds.
    /// </summary>
    private const int FRAME_OFFSET_FRAME = 8;
    /// <summary>
    /// Used twice in Set_List: as the z offset for each button collider, and as the step in the
    /// frame's vertical offset.
    /// </summary>
    private const int FRAME_OFFSET_Y = -40;

    /// <summary>
    /// Optional; every use is guarded by a null check, so the list works without a frame.
    /// </summary>
    [SerializeField] private UISprite _frame_obj;

    public bool flg_Active;                     // Dialogが終了するまでのフレーム
    public bool flg_Cancel;                     // 戻るキーが押された場合のフレーム

    public bool flg_returnCancel;               //右クリックでキャンセルされたかのフラグ
    /// <summary>
    /// Set_List stores the starting cursor index here, and every cancel path copies it into
    /// result_num.
    /// </summary>
    public int regist_num;                      // リストの登録数
    /// <summary>
    /// Holds the chosen row on confirm or click, or regist_num on any cancel.
    /// </summary>
    public int result_num;                      // リスト結果数
    /// <summary>
    /// Written only when Menu_MouseInput.Input_Return fires, and records the row the cursor was on
    /// at that moment.
    /// </summary>
    public int returnCancel_cursorNum;          //左クリックしたときの場所

    Ngui_Lib ngui;
    /// <summary>
    /// Runs from 0 to 1 and is pushed onto BasePlane by Update_AlphaAnim.
    /// </summary>
    float Plane_alpha;                          // アルファ : 開閉処理用
    GameObject Obj_Base_Plane;                 // ベースのPlane
    GameObject[] Obj_Button;                    // ボタンプレイン達
    GameObject[] Obj_Label;                     // ラベル達
    GameObject Obj_Cursor;                     // カーソル
    int Max_Cursor;                            // カーソル最大数
    int Active_Cursor;                          // 現在のカーソル位置
    /// <summary>
    /// Row last seen under the mouse, or -1 when none; it keeps a pointer resting on one row from
    /// replaying the cursor sound every frame.
    /// </summary>
    int Mouse_pos;                              // マウスの現在位置

    public string[] itemList;                   // 表示達の名前が格納された配列
    /// <summary>
    /// Step in Update's state machine: 0 open, 1 input, 2 pause, 3 close, 4 delete, 5 idle.
    /// </summary>
    private int Seq;                            // シーケンス番号
    private float delay;		                // ディレイ用タイマー

    //追加
    private PadPort padPort = PadPort.Any;

    //選択不可のやつ
    private int NotSelectable_No = -1;

    /// <summary>
    /// ngui must be assigned before Set_Object, which uses it to swap textures.
    /// </summary>
    void Awake()
    {
        padPort = PadPort.Any;
        ngui = Menu_ResourceManager.Get_Ngui();
        Set_Object();        
    }

    //---------------------------------------
    // 初期化
    //---------------------------------------
    void Start()
    {
    }

    /// <summary>
    /// 現在アクティブなカーソルの番号を返す
    /// </summary>
    /// <returns>カーソル番号</returns>
    public int GetActiveCursor()
    {
        return Active_Cursor;
    }

    /// <summary>
    /// 座席1か座席2か
    /// </summary>
    /// <param name="pad"></param>
    public void SetPadPort(PadPort pad)
    {
        this.padPort = pad;
    }

    /// <summary>
    /// 横幅を変更する
    /// </summary>
    /// <param name="size">横幅</param>
    public void Change_Size( int size )
    {
        // All twelve buttons get the new width, but only the first Max_Cursor rows, which got
        // colliders in Set_List, have their colliders resized; before Set_List, Max_Cursor is 0
        // and no collider changes.
        for (int i = 0; i < Obj_Button.Length; i++) {
            UISprite sprite = Obj_Button[i].GetComponent<UISprite>();
            UIWidget widget = sprite.GetComponent<UIWidget>();
            widget.width = size;

            if (i >= Max_Cursor) {
                continue;
            }
            Vector3 collider = new Vector3(widget.width, widget.height);
            Ngui_Lib.ChangeWidgetColliderSize(Obj_Button[i], collider);
        }

        if( _frame_obj != null) {
            // 16 matches the two FRAME_OFFSET_FRAME paddings used in Set_List.
            _frame_obj.width = size + 16;
        }

        UIWidget cursor_widget = Obj_Cursor.GetComponent<UIWidget>();
        cursor_widget.width = size;
    }

    /// <summary>
    /// 切り替え名を名前つける
    /// </summary>
    /// <param name="str">文字</param>
    public void Set_ItemName( string str )
    {
        // Uses the twelfth button as an extra labelled item, placed 40 units above Button1; for
        // example, Button1 at y 0 puts it at y 40. It gets no collider here and lies outside the
        // cursor range unless the list fills all twelve rows.
        Obj_Button[Obj_Button.Length - 1].SetActive(true);

        // 表示切替
        UILabel lbl = Obj_Label[Obj_Button.Length - 1].GetComponent<UILabel>();
        lbl.text = str;

        // テクスチャ入れ替え
        ngui.changeTexture(Obj_Button[Obj_Button.Length - 1], "button_012_rect_on");
    
        //位置調整
        Vector3 cur_pos = Obj_Button[0].transform.localPosition;
        cur_pos.y += 40;
        Obj_Button[Obj_Button.Length - 1].transform.localPosition = cur_pos;
    }

    //---------------------------------------
    // プライオリティの変更
    //---------------------------------------
    public void Change_Priority( int base_pri )
    {
        // Labels get one level above their button so the text draws over it; only the active rows
        // are touched.
        for (int i = 0; i < Max_Cursor; ++i) {
            ngui.Change_WidgetDepth(Obj_Button[i], base_pri);
            ngui.Change_WidgetDepth(Obj_Label[i], base_pri + 1);
        }
    }

    //---------------------------------------
    // ベースプレインの位置を指定
    //---------------------------------------
    public void Set_Position( Vector3 pos )
    {
        Obj_Base_Plane.transform.localPosition = pos;
    }

    //---------------------------------------
    // リストのセット
    //---------------------------------------
    // list : 登録するテキストの配列
    // num  : 表示させるカーソルの位置
    //---------------------------------------
    public void Set_List( string[] list, int num )
    {
        // Only an index past the end is reset; for example, num 5 with three items becomes 0.
        if (num >= list.Length) {
            num = 0;
        }

        // Re-finds the children, deactivates every button and sets flg_Active, so rows left over
        // from an earlier, longer list are hidden again.
        Set_Object();

        itemList = list;

        Max_Cursor = list.Length;

        // ラベル登録
        for (int i = 0; i < Max_Cursor; ++i) {
            UILabel lbl = Obj_Label[i].GetComponent<UILabel>();
            lbl.text = list[i];
            
            Obj_Button[i].SetActive(true);
            Ngui_Lib.AddBoxCollider(Obj_Button[i], -30);    // Boxコライダー追加
            Vector3 pos = new Vector3(0, 0, FRAME_OFFSET_Y); // コライダーが被って、押せるボタンの範囲がバグる対策
            Ngui_Lib.ChangeWidgetColliderPosition(Obj_Button[i], pos);
        }

        Active_Cursor = num;
        // The starting index doubles as the cancel result, so cancelling reports the row the
        // dialog opened on.
        regist_num = num;
        result_num = num;
        // Clears any disabled row, so Set_DisableElement must be called after Set_List.
        NotSelectable_No = -1;

        //フレームの位置
        if (_frame_obj != null) {
            var frame_pos = new Vector3(0, 0, 0);
            if (Obj_Button !=  null && Obj_Button.Length > 0) {
                UIWidget button_widget = Obj_Button[0].GetComponent<UIWidget>();
                // Three rows of height 40 give a frame 3*40+16 = 136 high, and its y becomes
                // (3-1)*(-40)/2 = -40.
                _frame_obj.height = Max_Cursor * button_widget.height + FRAME_OFFSET_FRAME *2;
                _frame_obj.width = button_widget.width + FRAME_OFFSET_FRAME * 2;
                frame_pos = _frame_obj.transform.localPosition;
                frame_pos.y = (Max_Cursor-1) * FRAME_OFFSET_Y / 2.0f;
                _frame_obj.transform.localPosition = frame_pos;
            }
        }
        

        // Moves the cursor sprite onto the starting row.
        Update_Button();

        // Takes one opening step at once; Seq stays 0, so Update finishes the fade.
        Update_AlphaAnim(false);

        // Reset so the first row hovered plays the cursor sound.
        Mouse_pos = -1;
    }

    public void Set_DisableElement( int num )
    {
        // num must be below 12; the row is greyed out and loses its collider, and the keyboard
        // navigation in UserInput skips it.
        UILabel lbl = Obj_Label[num].GetComponent<UILabel>();
        lbl.color = GlobalParam.System_NotSelectable;

        Ngui_Lib.ChangeWidgetCollider(Obj_Button[num], false);

        NotSelectable_No = num;
    }

    //---------------------------------------
    // カーソルの位置調整
    //---------------------------------------
    void Update_Button()
    {
        // Cursor and buttons are both children of BasePlane, so copying the local position places
        // the cursor exactly on the row.
        Obj_Cursor.transform.localPosition = Obj_Button[Active_Cursor].transform.localPosition;
    }

    //---------------------------------------
    // オブジェクト情報セット
    //---------------------------------------
    private void Set_Object()
    {
        // Depends on these exact child names; if a path is missing, Find returns null and the
        // .gameObject access throws.
        Obj_Base_Plane = transform.Find("BasePlane").gameObject;
        Obj_Cursor = transform.Find("BasePlane/Cursor").gameObject;
        ngui.changeTexture(Obj_Cursor, "select_on");

        UIWidget bpw = Obj_Base_Plane.GetComponent<UIWidget>();
        bpw.width = 2;  // 開閉処理のため
        bpw.height = 2;

        Obj_Button = new GameObject[REGIST_BUTTON_MAX];	    // ボタンプレイン達
        Obj_Label = new GameObject[REGIST_BUTTON_MAX];      // ラベル達

        // Each row starts hidden with the off texture; Set_List activates only the rows it fills.
        for (int i = 0; i < REGIST_BUTTON_MAX; ++i) {
            Obj_Button[i] = transform.Find("BasePlane/Button" + (i + 1)).gameObject;
            Obj_Label[i] = transform.Find("BasePlane/Button" + (i + 1) + "/Label").gameObject;            
            Obj_Button[i].SetActive(false);
            ngui.changeTexture(Obj_Button[i], "select_off");
        }

        flg_Active = true;
    }

    //---------------------------------------
    // 破棄する
    //---------------------------------------
    public void DeleteElement()
    {
        // Destroys all twelve rows and the base plane; the arrays are nulled, so Change_Size,
        // Set_List or Update_Button would fail after this runs.
        for (int i = 0; i < REGIST_BUTTON_MAX; ++i) {
            Destroy(Obj_Label[i]);
            Destroy(Obj_Button[i]);
        }

        Obj_Button = null;
        Obj_Label = null;

        Destroy(Obj_Base_Plane);
    }

    /// <summary>
    /// 開閉処理
    /// </summary>
    /// <param name="flg">閉じる場合true</param>
    private bool Update_AlphaAnim( bool flg )
    {
        // Opening adds deltaTime*15, which is about 0.25 per frame at 60 fps, so it finishes in
        // about five frames. Closing multiplies by 0.7 per frame regardless of frame time: from
        // 1.0 it falls below 0.02 after 11 frames (0.7^11 is about 0.0198). It returns true on the
        // frame the value is clamped.
        bool flg_finish = false;

        if (flg == false) {
            Plane_alpha += Time.deltaTime * 15.0f;
            if (Plane_alpha > 1.0f) {
                flg_finish = true;
                Plane_alpha = 1.0f;
            }
        } else {
            Plane_alpha *= 0.7f;
            if (Plane_alpha < 0.02f) {
                flg_finish = true;
                Plane_alpha = 0.0f;
            }
        }
        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

        return flg_finish;
    }

    //---------------------------------------
    // ユーザー入力
    //---------------------------------------
    // ↓戻 : トグルのカーソルを動かしたら、拡張
    // ↑   : 
    // B   : 決定ボタン。決定されたらフラグを立てて、外部から参照できるように
    // A   : 戻るボタン
    //---------------------------------------
    private bool UserInput()
    {
        // Every input is checked in the same frame, so a later check can overwrite an earlier one;
        // for example, confirm and cancel on the same frame leave the cancel result.
        bool flg_done = false;

        //--------------------
        // 下キー
        //--------------------
        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)) {
            //要素が１つしかない場合は操作を受け付けない
            if (Max_Cursor == 1) {
                // Returns before the confirm and cancel checks, so on a one-item list a repeating
                // down press also drops any confirm pressed that frame.
                return false;
            }
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            Active_Cursor++;
            //選択不可なら飛ばす
            if (Active_Cursor == NotSelectable_No) {
                Active_Cursor++;
            }
            if (Active_Cursor >= Max_Cursor)        Active_Cursor = 0;
            //一行目が選択不可だった場合の特別対処。
            if (Active_Cursor == NotSelectable_No) {
                Active_Cursor++;
            }
            Update_Button();
        }

        //--------------------
        // 上キー
        //--------------------
        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp)) {
            //要素が１つしかない場合は操作を受け付けない
            if (Max_Cursor == 1) {
                return false;
            }
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            Active_Cursor--;
            //選択不可なら飛ばす
            if (Active_Cursor == NotSelectable_No) {
                Active_Cursor--;
            }
            if (Active_Cursor < 0)                  Active_Cursor = Max_Cursor-1;
            //一行目が選択不可だった場合の特別対処。
            if (Active_Cursor == NotSelectable_No) {
                Active_Cursor--;
            }
            Update_Button();
        }

        //--------------------
        // 決定ボタン
        //--------------------
        if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
            result_num = Active_Cursor;
            flg_done = true;
        }

        //--------------------
        // 戻るボタン
        //--------------------
        if (GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
            // Cancel reports the starting index instead of the current cursor.
            result_num = regist_num;
            flg_done = true;
            flg_Cancel = true;
        }

        // 右クリック == キャンセル
        if (Input.GetMouseButtonDown(1)) {
            result_num = regist_num;
            flg_done = true;
            flg_Cancel = true;
        }

        // 左クリック == キャンセル
        if (Menu_MouseInput.Input_Return()) {
            result_num = regist_num;
            flg_done = true;
            flg_Cancel = true;
            //左クリックからかの判定
            flg_returnCancel = true;
            returnCancel_cursorNum = Active_Cursor;
        }


        // When the mouse is over no hit object, and the button-guide toggle was not pressed this
        // frame, a left click anywhere cancels and the hover loop below is skipped.
        if(Menu_MouseInput.Check_HitObject() == false && !GamePadMan.GetButtonDown(padPort, ButtonAct.ChangeBtnGuid)) {
            //いずれかのダイアログが開いている場合
            if (Input.GetMouseButtonDown(0)) {
                result_num = regist_num;
                flg_done = true;
                flg_Cancel = true;
            }

            // Forgetting the hover means the next row the pointer enters plays the sound again.
            Mouse_pos = -1;

            return flg_done;
        }

        int max = Max_Cursor;
        
        // Only the filled rows are compared with the object under the mouse.
        for (int i = 0; i < max; ++i) {
            if( Obj_Button[i] == Menu_MouseInput.GetHiTObject() ) {   // マウスで指された
                // まず決定ボタンファーストを
                if( Input.GetMouseButtonDown(0) ) {                     // 左クリック
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
                    Mouse_pos = i;
                    Active_Cursor = Mouse_pos;
                    Update_Button();            
                    result_num = Active_Cursor;
                    flg_done = true;
                    break;
                }else if( i == Mouse_pos ) {                            // 前回と同じ入力なら抜ける
                    break;
                }else if (Active_Cursor == i) {                         //　今回入力された場所がアクティブカーソルならば音を鳴らさない
                    Mouse_pos = Active_Cursor;
                    break;
                }
                // The pointer moved onto a new row: the cursor follows it and the cursor sound
                // plays.
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                Mouse_pos = i;
                Active_Cursor = Mouse_pos;
                Update_Button();                        
            }
        }

        return flg_done;
    }

    //---------------------------------------
    // 更新処理
    //---------------------------------------
    private void Update()
    {
        // Each case advances Seq only when its step reports completion, so the dialog moves
        // forward one stage at a time.
        switch (Seq) {
            case 0: // 開き終わるまで
                if (Update_AlphaAnim(false)) ++Seq;
                break;

            case 1: // ユーザー入力管理
                if ( UserInput() ) {
                    delay = 0.0f;
                    ++Seq;
                }
                break;

            case 2: // 閉じるまで
                // A cancel starts closing on the next frame; a confirm waits until the accumulated
                // delay exceeds 0.25 s.
                if (flg_Cancel) {
                    ++Seq;
                }else {
                    delay += Time.deltaTime;
                    if (delay > 0.25f) ++Seq;
                }
                break;

            case 3:
                if (Update_AlphaAnim(true)) ++Seq;
                break;

            case 4: // 該当オブジェクトの削除
                // Only the child objects are destroyed; this component stays, and case 5 idles
                // forever.
                DeleteElement();
                flg_Active = false;
                ++Seq;
                break;
            
            case 5: // 待機
                break;
        }
    }
}
