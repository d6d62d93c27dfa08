/*
 * Runs a sponsor list screen: buttons are built at Awake, the object hides itself at Start, and
 * each frame Calc advances a small state machine. Open starts an alpha fade-in that ends in wait;
 * Close starts a fade-out that deactivates the object and raises the flag returned by IsEnd.
 * OpenOkDlg parks the machine in dlg until the check delegate returns false, then restores the
 * saved state. Subclasses call ScrollCalc each frame for bar, wheel and auto scrolling, ListMove
 * to bring an item into view and ResetScrollPos to reset knob and list.
 */
using UnityEngine;

public class FPM_Sponsor_Base : MonoBehaviour
{
    protected enum eState
    { 
        open_fade = 0,  //フェードで開く
        wait,              //待機
        dlg,                //ダイアログ

        close_fade,    //閉じる
        end,                     //終了

        num
    }

    protected enum eType
    { 
        setting = 0,    //契約書設定
        check,          //契約書チェック

        num
    }

    [SerializeField] protected GameObject _btn_prefab;
    [SerializeField] protected Transform[] _btn_parent;
    [SerializeField] protected GameObject _board_prefab;
    [SerializeField] protected GameObject _title_prefab;
    [SerializeField] protected Transform _board_parent;
    [SerializeField] protected eType _type;
    [SerializeField] protected UILabel[] _text_list;
    [SerializeField] protected ScrollBarController _scroll_bar;
    [SerializeField] protected FPM_Sponsor_Arrow _arrow;

    protected PadPort padPort = PadPort.Any;
    protected GameObject[] _btn_obj;
    protected eState _state;
    protected eState _prev_state;
    protected bool   _end             = false;
    protected int _btn_cursor         = 0;
    protected int _mouse_pos          = 0;
    protected float _alpha            = 0.0f;
    private FPM_Menu_Sponsor.OkDlgType _dlg_type;
    protected OpenDialog _dlg_open_delegate;
    protected CheckDialog _dlg_check_delegate;
    public delegate void OpenDialog(FPM_Menu_Sponsor.OkDlgType type);
    public delegate bool CheckDialog();

    /// <summary>
    /// Shared by three uses: the auto-scroll duration in seconds, the fade-in alpha step per frame,
    /// and the scroll-rate step per wheel notch.
    /// </summary>
    protected const float cMOVE_SPEED = 0.1f;

    //リストのスクロール関連
    protected float _scroll_view_hight = 586.0f;
    protected float _scroll_all_hight = 0;
    protected int _prev_scrollPos = 0;
    /// <summary>
    /// Per-item heights indexed by item position; ListMove sums them from item 0 to find an item's
    /// edges.
    /// </summary>
    protected float[] _hight_tabel;
    /// <summary>
    /// Auto-move state: the board's y slides from _prevPos to _move_pos over cMOVE_SPEED seconds,
    /// with _timer counting elapsed time.
    /// </summary>
    protected bool _is_move = false;
    protected float _move_pos = 0;
    protected float _prevPos = 0;
    private float _timer = 0;


    // Use this for initialization
    void Awake ()
    {
        Init();
	}

    void Start()
    {
        Setting();
    }
    //---------------------------------------------
    // 更新
    //---------------------------------------------
    void Update ()
    {
        Calc();
    }

    protected virtual void Init()
    {
        if (_btn_prefab != null && _btn_parent != null)
        {
            _btn_obj = new GameObject[_btn_parent.Length];
            for (int i = 0; i < _btn_parent.Length; ++i)
            {
                //ボタン作成
                _btn_obj[i] = GameObject.Instantiate(_btn_prefab, _btn_parent[i], false) as GameObject;

                Ngui_Lib.AddBoxCollider(_btn_obj[i], 0);
            }
        }

        // Starting in end means Calc does nothing until Open switches to open_fade.
        _state = eState.end;
        _end = false;
    }

    protected virtual void Setting()
    {
        gameObject.SetActive(false);
    }

    protected virtual void Calc()
    {
        switch (_state)
        {
            //オープン用フェード
            case eState.open_fade:
                {
                    if (Update_AlphaAnim(false) == true)
                    {
                        _state = eState.wait;
                    }
                }
                break;

            //ダイアログ表示中
            case eState.dlg:
                {
                    //ダイアログチェック
                    if (_dlg_check_delegate() == false)
                    {
                        // Returns to the state that OpenOkDlg saved before switching to dlg.
                        _state = _prev_state;
                    }
                }
                break;

            //クローズ用フェード
            case eState.close_fade:
                {
                    if (Update_AlphaAnim(true) == true)
                    {
                        gameObject.SetActive(false);
                        _state = eState.end;
                        // Set only after the object is hidden, so IsEnd becomes true once the
                        // fade-out is complete.
                        _end = true;
                    }
                }
                break;
        }
    }
    //--------------------------------------
    // 操作
    //--------------------------------------
    public virtual void Open()
    {
        _end = false;
        gameObject.SetActive(true);
        _state = eState.open_fade;
        _btn_cursor = 0;
        _mouse_pos= 0;
        var panel = gameObject.GetComponent<UIPanel>();
        // The panel starts invisible; _alpha is 0 here both at first and after a completed close
        // fade, so the fade-in starts from zero.
        panel.alpha = 0;
    }
    
    public virtual void Close()
    {
        _state = eState.close_fade;
        if (_arrow != null)
        {
            _arrow.gameObject.SetActive(false);
        }
    }

    //スクロール計算
    protected void ScrollCalc()
    {
        //リストの自動移動
        if (_is_move == true)
        {
            Vector3 object_pos = _board_parent.localPosition;

            float scroll_hight = _scroll_all_hight - _scroll_view_hight;
            // Linear progress: after 0.05 s rate is 0.5 and the board sits halfway from _prevPos
            // to _move_pos; on the first frame after a timer over 0.1 s the rate is clamped to 1
            // and the move ends.
            float rate = _timer / cMOVE_SPEED;
            if (rate > 1)
            {
                rate = 1;
                _is_move = false;
            }

            float flo = (_move_pos - _prevPos) * rate;
            object_pos.y = _prevPos + flo;
            _board_parent.localPosition = object_pos;

            // The timer advances after the position is set, so the first frame of a move still
            // uses rate 0.
            _timer += Time.deltaTime;

            //スクロールの動きを相手の位置に
            rate = object_pos.y / scroll_hight;
            _scroll_bar.SetScrollRate(rate);
        }

        //スクロールバークリック
        if (_scroll_bar.IsHit(Menu_MouseInput.GetHiTObject()) == true
            && Input.GetMouseButtonDown(0) == true)
        {
            _scroll_bar.StartDrag();
        }

        //スクロールバードラッグ中
        if (_scroll_bar.IsDragging() == true)
        {
            int now_pos = _scroll_bar.Drag(true);

            //マウスボタンを離したら
            if (Input.GetMouseButton(0) == false)
            {
                // Releasing ends the drag, but this frame's position is still applied below.
                _scroll_bar.EndDrag();
            }

            Vector3 pos = _board_parent.localPosition;
            _prev_scrollPos = now_pos;
            _scroll_bar.SetInRange();
            // Board y is the scroll range times the clamped rate, e.g. (1000 - 586) * 0.5 = 207.
            pos.y = (_scroll_all_hight - this._scroll_view_hight) * _scroll_bar.GetScrollRate();
            _board_parent.localPosition = pos;
        }
        else
        {
            //マウスホイールを回したとき
            int mouse_wheel = Menu_MouseInput.Input_ScrollWheel(0);

            //ホイールを動かしたら
            if (mouse_wheel != 0 && _scroll_all_hight > _scroll_view_hight)
            {
                //現在のスクロールレート
                float scroll_rate = _scroll_bar.GetScrollRate();

                //スクロールを回した量動かす
                if (mouse_wheel > 0)
                {
                    // Only the sign of the wheel value counts: each frame with input moves the
                    // rate by 0.1, clamped to 0..1 just below.
                    scroll_rate += cMOVE_SPEED;
                }
                else
                {
                    scroll_rate -= cMOVE_SPEED;
                }

                //範囲内に収める
                if (scroll_rate > 1.0f)
                {
                    scroll_rate = 1.0f;
                }
                else if (scroll_rate < 0.0f)
                {
                    scroll_rate = 0.0f;
                }

                //スクロールバーのつまみ位置をセット
                _scroll_bar.SetScrollRate(scroll_rate);
                _scroll_bar.SetInRange();

                //スクロール位置から実際の位置を計算してセット
                Vector3 pos = _board_parent.localPosition;
                pos.y = (_scroll_all_hight - this._scroll_view_hight) * _scroll_bar.GetScrollRate();
                _board_parent.localPosition = pos;
            }
        }

        //スクロールバーの位置によって矢印の表示非表示
        if (_arrow != null)
        {
            float rate = _scroll_bar.GetScrollRate();
            // Exact comparisons work because the wheel clamp and SetInRange produce exactly 0 or 1
            // at the ends; at 0 only the down arrow shows, at 1 only the up arrow.
            if (rate == 0)
            {
                _arrow.SetArrow(false,true);
            }
            else if(rate == 1.0f)
            {
                _arrow.SetArrow(true,false);
            }
            else
            {
                _arrow.SetArrow(true,true);
            }
        }
    }

    //リスト移動
    protected virtual void ListMove(int index)
    {
        //高さテーブルの存在チェック・高さよりスクロール範囲が多いかチェック
        if (_hight_tabel != null && _hight_tabel.Length > 0 
            && _hight_tabel.Length > index
            && _scroll_all_hight > _scroll_view_hight)
        {
            //選択位置直前まで
            Vector3 board_pos = _board_parent.localPosition;
            float board_posY = board_pos.y;
            float max_Hight = 0;     //選択位置下
            float min_Hight = 0;
            // Summing heights 0 through index gives the item's bottom edge; subtracting its own
            // height gives its top edge.
            for (int i = 0; i < index + 1; ++i)
            {
                max_Hight += _hight_tabel[i];
            }
            min_Hight = max_Hight - _hight_tabel[index];

            //下にはみ出てる
            if (max_Hight >= (_scroll_view_hight + board_posY))
            {
                _prevPos = _board_parent.localPosition.y;
                _timer = 0;
                _move_pos = max_Hight - _scroll_view_hight;
                _is_move = true;
            }

            //上にはみ出てる
            if (min_Hight <= board_posY)
            {
                _prevPos = _board_parent.localPosition.y;
                _timer = 0;
                _move_pos = min_Hight;
                _is_move = true;
            }
        }
    }

    protected void ResetScrollPos()
    {
        //スクロールバーのつまみ位置を戻す
        _scroll_bar.ResetKnobPos();

        //初期化
        if (_scroll_all_hight > _scroll_view_hight)
        {
            Vector3 pos = _board_parent.localPosition;
            pos.y = (_scroll_all_hight - this._scroll_view_hight) * _scroll_bar.GetScrollRate();
            _board_parent.localPosition = pos;
        }
        else
        {
            Vector3 pos = _board_parent.localPosition;
            pos.y = 0.0f;
            _board_parent.localPosition = pos;
        }
    }

    public float GetScrollRate()
    {
        return _scroll_bar.GetScrollRate();
    }

    public void SetDlgOpenCall(OpenDialog call)
    {
        _dlg_open_delegate = call;
    }

    public void SetDlgCheckCall(CheckDialog call)
    {
        _dlg_check_delegate = call;
    }

    /// <summary>
    /// Requires SetDlgOpenCall to have been set; the current state is saved after the dialog opens
    /// so Calc can return to it.
    /// </summary>
    protected virtual void OpenOkDlg(FPM_Menu_Sponsor.OkDlgType dlg_type)
    {
        _dlg_type = dlg_type;
        _dlg_open_delegate(_dlg_type);
        _prev_state = _state;
        _state = eState.dlg;
    }

    protected virtual bool CheckOkDlg()
    {
        return _dlg_check_delegate();
    }

    /// <summary>
    /// A false flag fades in by adding 0.1 per frame until alpha passes 1; a true flag fades out by
    /// multiplying by 0.8 until below 0.02 (about 18 frames from 1), then snaps to 0; the return
    /// value is true on the finishing frame.
    /// </summary>
    private bool Update_AlphaAnim(bool flg)
    {
        bool ret = false;

        //フェードイン
        if (flg == false)
        {
            _alpha += cMOVE_SPEED;
            if (_alpha > 1.0f)
            {
                ret = true;
                _alpha = 1.0f;
            }
        }
        //フェードアウト
        else
        {
            _alpha *= 0.8f;
            if (_alpha < 0.02f)
            {
                ret = true;
                _alpha = 0.0f;
            }
        }
        var panel = gameObject.GetComponent<UIPanel>();
        panel.alpha = _alpha;

        return ret;
    }
    
    public bool IsEnd()
    {
        return _end;
    }
 
    //矢印を指定
    public void SetArrowObj(FPM_Sponsor_Arrow obj)
    {
        _arrow = obj;
    }
}
