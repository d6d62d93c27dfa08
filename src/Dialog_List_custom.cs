/*
 * Shows a selection dialog whose rows are instantiated from a prefab at run time, each item being
 * one row of _line_num cells. Setting must run first: it builds the cell grid, sizes the cursor,
 * sets Max_Cursor and flg_Active, and Set_Label then fills each row's cells. Update runs the same
 * Seq flow of fade-in, input polling, pause, fade-out and deletion. Keyboard moves step through
 * items, while a mouse hit on any cell of a row selects that row's item. The result appears in
 * result_num, flg_Cancel and flg_returnCancel, and flg_Active turns false after the cells are
 * destroyed.
 */
using Rewired;
using UnityEngine;
using UnityEngine.UI;

public class Dialog_List_custom : MonoBehaviour
{
    private const int REGIST_BUTTON_MAX = 12;   // 登録可能最大ボタン数
    /// <summary>
    /// The prefab must carry a UIWidget and a Button_List_Custom component, since Setting and
    /// Set_Label fetch both.
    /// </summary>
    [SerializeField] private UnityEngine.GameObject _btn_prefab = null;
    [SerializeField] private UnityEngine.GameObject _cursor_obj = null;
    [SerializeField] private UnityEngine.GameObject Obj_Base_Plane = null;                 // ベースのPlane
    /// <summary>
    /// Flat grid: the cell for item i and column k is at index i*_line_num+k.
    /// </summary>
    private UnityEngine.GameObject[] _btn_list = null;
    public bool flg_Active;                     // Dialogが終了するまでのフレーム
    public bool flg_Cancel;                     // 戻るキーが押された場合のフレーム

    public bool flg_returnCancel;               //右クリックでキャンセルされたかのフラグ
    /// <summary>
    /// A public field this class never assigns, so cancels report whatever it holds (0 by default).
    /// </summary>
    public int regist_num;                      // リストの登録数
    public int result_num;                      // リスト結果数
    public int returnCancel_cursorNum;          //左クリックしたときの場所

    Ngui_Lib ngui;
    float Plane_alpha;                          // アルファ : 開閉処理用

    int Max_Cursor;                            // カーソル最大数
    int Active_Cursor;                          // 現在のカーソル位置
    /// <summary>
    /// Item index last under the mouse, or -1; it stops a resting pointer from replaying the cursor
    /// sound.
    /// </summary>
    int Mouse_pos;                              // マウスの現在位置

    //ファイルアクセス用データ
    private int _line_num = 0;
    private int _width = 0;
    private int _height = 0;

    public string[] itemList;                   // 表示達の名前が格納された配列
    private int Seq;                            // シーケンス番号
    private float delay;		                // ディレイ用タイマー

    //追加
    private PadPort padPort = PadPort.Any;


    void Awake()
    {
        padPort = PadPort.Any;
        ngui = Menu_ResourceManager.Get_Ngui();
    }

    //---------------------------------------
    // 初期化
    //---------------------------------------
    void Start()
    {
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
    /// ボタンを追加
    /// </summary>
    /// <param name="item_num">アイテム数</param>
    /// <param name="line_num">1アイテムで対応する表示数</param>
    /// <param name="init_num">起動時にアクティブになるアイテム</param>
    public void Setting( int item_num , int line_num , int init_num = 0 ,int width = 200 , int height = 40 )
    {
        // Example: 3 items, 2 lines, width 200, height 40 make 6 cells; item 1, column 1 is index
        // 3 at x 200, y -40.
        _btn_list = new UnityEngine.GameObject[item_num * line_num];
        _line_num = line_num;
        _width = width;
        _height = height;

        for (int i = 0; i < item_num; i++) {
            for (int k = 0; k < line_num; k++) {
                int idx = i * line_num + k;
                // Passing false keeps the prefab's local transform under the base plane, and the
                // code then overrides x and y.
                _btn_list[idx] = GameObject.Instantiate(_btn_prefab, Obj_Base_Plane.transform, false);
                var btnpos = _btn_list[idx].transform.localPosition;
                btnpos.x = k * width;
                btnpos.y = -(i *height);
                _btn_list[idx].transform.localPosition = btnpos;

                //コライダー関係の作成
                UIWidget widget = _btn_list[idx].GetComponent<UIWidget>();
                // The widget is sized before AddBoxCollider runs, so each cell gets its collider
                // at its final size.
                widget.width = width;
                widget.height = height;
                Ngui_Lib.AddBoxCollider(_btn_list[idx], 0);    // Boxコライダー追加
            }
        }

        //カーソルのサイズも変更しておく
        UIWidget cursor_widget = _cursor_obj.GetComponent<UIWidget>();
        // Twice the cell width, spanning two columns.
        cursor_widget.width = width * 2;
        cursor_widget.height = height;

        // Counts items, not cells, so the keyboard moves row by row.
        Max_Cursor = item_num;

        flg_Active = true;

        // Active_Cursor starts at 0 here, so the cursor begins on the first row.
        Update_Button();
    }

    /// <summary>
    /// ベースプレインの位置を指定
    /// </summary>
    /// <param name="pos"></param>
    public void Set_Position(Vector3 pos)
    {
        Obj_Base_Plane.transform.localPosition = pos;
    }

    public void Set_Label(int idx, string[] text )
    {
        // text must have at least _line_num entries, and idx must be below the item count given to
        // Setting.
        for (int i = 0; i < _line_num; ++i) {
            _btn_list[idx * _line_num + i].GetComponent<Button_List_Custom>().SetText(text[i]);
        }
    }

    //---------------------------------------
    // カーソルの位置調整
    //---------------------------------------
    void Update_Button()
    {
        Vector3 cursor_pos;

        //現在選択しているリストによってカーソルの位置を変える
        cursor_pos = _cursor_obj.transform.localPosition;
        // Integer division: width 200 gives x 100, and Active_Cursor 2 with height 40 gives y -80,
        // the same row offset Setting used.
        cursor_pos.x = _width / 2;
        cursor_pos.y = -(_height * Active_Cursor);

        _cursor_obj.transform.localPosition = cursor_pos;
    }

    //---------------------------------------
    // 破棄する
    //---------------------------------------
    public void DeleteElement()
    {
        // Requires Setting to have run, since _btn_list is null until then.
        for (int i = 0; i < _btn_list.Length; ++i) {
            Destroy(_btn_list[i]);
        }

        _btn_list = null;

        Destroy(Obj_Base_Plane);
    }

    /// <summary>
    /// 開閉処理
    /// </summary>
    /// <param name="flg">閉じる場合true</param>
    private bool Update_AlphaAnim(bool flg)
    {
        // The same open and close curve as the other list dialog: about five frames to open at 60
        // fps, and 11 frames to close.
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
        bool flg_done = false;

        //--------------------
        // 下キー
        //--------------------
        if (GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)) {
            //要素が１つしかない場合は操作を受け付けない
            if (Max_Cursor == 1) {
                return false;
            }
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            // Wraps from the last item to 0; this dialog has no disabled rows to skip.
            Active_Cursor++;
            if (Active_Cursor >= Max_Cursor)        Active_Cursor = 0;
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
            // Wraps from 0 to the last item.
            if (Active_Cursor < 0)                  Active_Cursor = Max_Cursor-1;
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
            // Cancel reports regist_num instead of the cursor position.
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
            // Besides cancelling, it records the cursor row and sets flg_returnCancel.
            result_num = regist_num;
            flg_done = true;
            flg_Cancel = true;
            //左クリックからかの判定
            flg_returnCancel = true;
            returnCancel_cursorNum = Active_Cursor;
        }

        bool flg_hit = Menu_MouseInput.Check_HitObject();

        // When nothing is under the mouse, a left click anywhere cancels and the hover handling
        // below is skipped.
        if(Menu_MouseInput.Check_HitObject() == false && !GamePadMan.GetButtonDown(padPort, ButtonAct.ChangeBtnGuid))
        {
            //いずれかのダイアログが開いている場合
            if (Input.GetMouseButtonDown(0)) {
                result_num = regist_num;
                flg_done = true;
                flg_Cancel = true;
            }

            Mouse_pos = -1;
            return flg_done;
        }

        // The click is read once, before the loop, and reused for whichever cell is hit.
        bool is_left = false;
        //左クリックを行ったかを探す
        if(Input.GetMouseButtonDown(0)) {
            is_left = true;
        }

        for (int i = 0; i < _btn_list.Length; ++i)
        {
            if (_btn_list[i] == Menu_MouseInput.GetHiTObject()){   // マウスで指された
                //　👍　文字列に関しては複数要素がある。1必要要素が_line_num個ある。。
                var hit_idx = i / _line_num;

                // まず決定ボタンファーストを
                if( is_left ) {                     // 左クリック
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
                    Mouse_pos = hit_idx;
                    Active_Cursor = Mouse_pos;
                    Update_Button();            
                    result_num = Active_Cursor;
                    flg_done = true;
                    break;
                }else if( hit_idx == Mouse_pos ) {                            // 前回と同じ入力なら抜ける
                    break;
                }else if (Active_Cursor == hit_idx) {                         //　今回入力された場所がアクティブカーソルならば音を鳴らさない
                    Mouse_pos = Active_Cursor;
                    break;
                }

                // The pointer moved to a new row: the cursor follows it and the cursor sound
                // plays.
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
                Mouse_pos = hit_idx;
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
                // A cancel starts closing on the next frame; a confirm waits until the delay
                // exceeds 0.25 s.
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
                // Destroys the cells and the base plane but keeps this component; case 5 then
                // idles.
                DeleteElement();
                flg_Active = false;
                ++Seq;
                break;
            
            case 5: // 待機
                break;
        }
    }
}
