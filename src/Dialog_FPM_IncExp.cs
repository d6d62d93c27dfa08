/*
  Dialog_FPM_IncExp.cs
  スコアの表示
*/
using UnityEngine;

/// <summary>
/// Income or expenditure panel that slides in and out from either side and scrolls a list with the
/// mouse wheel, pad buttons or a draggable knob. Run turns input into a row index (_scrollPos) and
/// a pixel position (_nowPos) that eases toward _goalPos and is read through GetScrollPos.
/// InitSetScrollBarInfo must run before Run or GetScrollPosRate, since both rely on _enableScrBar
/// and the heights it computes.
/// </summary>
public class Dialog_FPM_IncExp : AnimatorController
{
    // 表示タイプ
    public enum eDispType
    {
        income,         // 収入
        expenditure,    // 支出
    };

    // アニメーションに使う文字列
    public const string cRightInAnim = "FPM_re_SS_waku_01";             // 右の表示
    public const string cLeftInAnim = "FPM_re_SS_waku_01_in_02";       // 左の表示
    public const string cRightOutAnim = "FPM_re_SS_waku_01_out";       // 右の消失
    public const string cLeftOutAnim = "FPM_re_SS_waku_01_out_02";    // 左の消失

    // 演出時のスクロール用値
    public const float cOffsetVal = 60f;

    // 初期化時のスクロール位置
    private const int cInitScrollY = 0;

    [SerializeField]
    private GameObject _titleObj;   // タイトルオブジェクト
    [SerializeField]
    private UISprite _scroll;       // スクロールノブ
    [SerializeField]
    private UISprite _scrollBG;     // スクロールの背景

    private Camera _rootCamera;

    // スクロールバーコントローラー
    private ScrollBarController _scrCnt;

    // 表示タイプ
    private eDispType _dispType;

    // ノブの高さ
    private int _knobHeight;

    // 背景の高さ
    private int _backHeight;

    // 移動可能な高さ
    private int _moveHeight;

    // 移動可能な高さの半分
    private int _moveHalfHeight;

    // スクロールバーは稼働可能か
    private bool _enableScrBar;

    // 見えている本数、全体数、スクロール位置
    private int _dispNum, _maxNum, _scrollPos;

    // スクロールできる高さ
    private float _scrHeight;

    // ノブの位置、ノブの位置の最終値、ノブの位置の差分
    private float _nowPos, _goalPos, _offset;

    // 英語
    private string _english;
    /// <summary>
    /// While true, Run skips all scroll input and easing.
    /// </summary>
    private bool _animation;

    /*
        初期化時に情報を渡して、スクロールバーを初期化する
    */
    public void InitSetScrollBarInfo(Camera camera, int dispItemNum, int maxItemNum)
    {
        // たくさんのデータがスクロールできるかチェック
        _enableScrBar = _scrCnt.Init(camera, maxItemNum, dispItemNum);

        // 入ってきたデータを保管しておく
        _dispNum = dispItemNum;
        _maxNum = maxItemNum;

        // ノブの高さと背景の高さを取得
        _knobHeight = _scroll.GetComponent<UIWidget>().height;
        _backHeight = _scrollBG.GetComponent<UIWidget>().height;

        // 実際に動ける高さを計算する
        _moveHeight = _backHeight - _knobHeight;
        // For example, a 300-high background and a 60-high knob give 240 of travel, so the knob's
        // local y spans -120 to 120.
        _moveHalfHeight = (_moveHeight / 2);
    }

    public void InitSetDispType(eDispType type)
    {
        _dispType = type;
        // 情報を反映させる
        SetDispInfo();
    }

    /*
        スライドできる全体の高さをもらう
    */
    public void InitSetScrollHeight(float height)
    {
        _scrHeight = height;
    }

    public void SetAnimationNow(bool animation)
    {
        _animation = animation;
    }

    // ここでノブがヒットしているか
    public bool IsHitKnob()
    {
        GameObject hit_object = Menu_MouseInput.GetHiTObject();

        return _scrCnt.IsHit(hit_object);
    }

    // スクロールバーの位置情報を割合で返す
    public float GetScrollPosRate()
    {
        // Converts the knob's local y into a rate from 0 to 1 measured from the top. With 120 of
        // half travel, y 120 gives 0 and y -120 gives 1. A disabled bar returns 0.
        float scrollRate = 0f;

        // スクロールバーが稼働不可なら最初に向かう
        if (!_enableScrBar)
        {
            return 0;
        }

        // スクロールバーの位置を取得
        float scrollPos = _scroll.transform.localPosition.y + _moveHalfHeight;
        // スクロールの位置割合を求める
        if (scrollPos != 0)
        {
            scrollRate = scrollPos / (float)(_moveHeight);
        }

        // 割合を返す
        return 1 - scrollRate;
    }

    /*
        表示情報のセッティング
    */
    public void SetDispInfo()
    {
        switch (_dispType)
        {
            case eDispType.income: SettingIncome(); break;
            case eDispType.expenditure: SettingExpend(); break;
        };
    }

    /*
        スクロール表示位置のセット
    */
    private void SetScrollPos(int scrPos, bool drag)
    {
        // Moves the goal by one 60-pixel step in the direction of the row change, whatever the
        // size of the change, after snapping _nowPos to the old goal. With drag set, the offset is
        // zeroed so the goal stays where it is. The new index is stored last because the direction
        // test needs the old one.
        if (_scrollPos < scrPos)
        {
            _offset = cOffsetVal;
        }
        else if (_scrollPos > scrPos)
        {
            _offset = -cOffsetVal;
        }

        _nowPos = _goalPos;

        if (drag)
        {
            _nowPos = _goalPos;
            _offset = 0f;
        }

        _goalPos += _offset;

        _scrollPos = scrPos;
    }

    /*
        ScrollAnimation
    */
    public void Update_ScrollAnim()
    {
        // Each call sets _nowPos to the goal minus the remaining offset, clamps both to
        // 0.._scrHeight, and shrinks the offset by 35%. For example, goal 60 with offset 60 gives
        // 0, then 21, then about 34.65, until the offset drops below 0.1.
        if (Mathf.Abs(_offset) < 0.1f)
        {
            _offset = 0f;
            return;
        }

        _nowPos = _goalPos - _offset;

        // Hitting either edge zeroes the offset, which ends the easing there.
        if (_nowPos < 0f)
        {
            _nowPos = 0f;
            _goalPos = 0f;
            _offset = 0f;
        }
        else if (_nowPos > _scrHeight)
        {
            _nowPos = _scrHeight;
            _goalPos = _scrHeight;
            _offset = 0f;
        }

        // 演出用の実数を減少
        _offset *= 0.65f;
    }

    // クリップするための値を返す
    public float GetScrollPos()
    {
        return _nowPos;
    }

    /*
        収入ならテクスチャ差し替え
    */
    private void SettingIncome()
    {
        // _english adds _e for English; when it is null, the concatenation leaves the base texture
        // name unchanged.
        Ngui_Lib.ChangeTexture(_titleObj, "FPM_re_SS_title_l_01" + _english);
    }

    /*
        支出ならテクスチャ差し替え
    */
    private void SettingExpend()
    {
        Ngui_Lib.ChangeTexture(_titleObj, "FPM_re_SS_title_l_02" + _english);
    }

    /*
        オープン
    */
    public void OpenAnim(bool rightIn)
    {
        // オブジェクトをアクティブ化
        base.gameObject.SetActive(true);

        // The object is activated before Play so its animator can run the clip.
        if (rightIn)
        {
            // 右から
            base.Play(cRightInAnim);
        }
        else
        {
            // 左から
            base.Play(cLeftInAnim);
        }
    }

    /*
        クローズアニメーション
    */
    public void CloseAnim(bool rightOut)
    {
        if (rightOut)
        {
            Play(cRightOutAnim);
        }
        else
        {
            Play(cLeftOutAnim);
        }
    }

    /*
        再生しているアニメーションが、指定したものならTrue、しているのがないならFalseを返す
    */
    public bool IsPlay(bool right, bool close)
    {
        // 右か
        if (right)
        {
            // 閉じるアニメーションをしているか
            if (close)
            {
                return IsPlaying(cRightOutAnim);
            }

            // 再生しているなら
            return IsPlaying(cRightInAnim);
        }

        // 閉じるアニメーションをしているか
        if (close)
        {
            return IsPlaying(cLeftOutAnim);
        }

        // 再生しているなら
        return IsPlaying(cLeftInAnim);
    }

    // 初期化
    protected override void Init()
    {
        // Sets the default open clip, takes the scroll bar controller from the background sprite,
        // and picks the English texture suffix once.
        base.Init();

        InitSetOpenAnimStr(cRightInAnim);

        _scrCnt = _scrollBG.GetComponent<ScrollBarController>();

        _scrollPos = 0;

        _english = null;
        if (SaveData.GetLanguage() == Language.EN)
        {
            _english = "_e";
        }
    }

    /// <summary>
    /// Places the knob at the starting row, 0.
    /// </summary>
    private void Start()
    {
        // 入ってきた情報をScrollBarControllerに渡して位置を更新する
        _scrCnt.UpdateKnobPos(_scrollPos, false);
    }

    // Update
    protected override void Run()
    {
        // Runs only when the bar is usable and no animation is flagged. A click on the knob starts
        // a drag, and a drag follows the pointer until release. Otherwise the wheel, or failing
        // that an up or down press, changes the row, and only a real change updates the knob and
        // the goal.
        base.Run();

        // スクロールバーが動くときだけ
        if (_enableScrBar)
        {
            if (_animation)
            {
                return;
            }

            Menu_MouseInput.Check_HitObject();
            GameObject hit_object = Menu_MouseInput.GetHiTObject();

            // ノブがヒットしていて＆クリックしたなら掴み開始
            if (IsHitKnob() && Input.GetMouseButtonDown(0))
            {
                _scrCnt.StartDrag();
            }

            // 掴んでいるなら移動する
            if (_scrCnt.IsDragging())
            {
                int drag;

                // ドラッグ
                drag = _scrCnt.Drag();   // マウス位置確認

                // クリックしていないなら終了
                if (!Input.GetMouseButton(0))
                {
                    // Releasing ends the drag, but this frame's dragged row is still applied
                    // below.
                    _scrCnt.EndDrag();
                }

                // ノブが移動範囲の端にあるときだけ位置を更新
                Vector3 scrollPos = _scroll.transform.localPosition;
                // The knob follows the pointer; past either end of its travel it is snapped back
                // to the slot the drag reports. The scroll position follows the drag either way.
                if (scrollPos.y < -_moveHalfHeight || scrollPos.y >= _moveHalfHeight)
                {
                    _scrCnt.UpdateKnobPos(drag);        // ノブの位置更新
                }
                SetScrollPos(drag, true);               // スクロール位置計算
            }
            else
            {
                // ホイールを回しているなら
                int old_scrollPos = _scrollPos;
                int new_scrollPos = Menu_MouseInput.Input_ScrollWheel(_scrollPos);
                // ホイールで変化がなければパッドの入力を見る
                if (old_scrollPos == new_scrollPos)
                {
                    // Upボタンを押した
                    if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorUp))
                    {
                        // Up and down each count once per press, so pressing both in one frame
                        // cancels out.
                        new_scrollPos--;
                    }

                    // Downボタンを押した
                    if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorDown))
                    {
                        new_scrollPos++;
                    }
                }

                // 特定数値以下になったら0に
                if (new_scrollPos < 0)
                {
                    // Clamps the row to 0.._maxNum - _dispNum; for example, 10 items with 4 shown
                    // allow rows 0 to 6.
                    new_scrollPos = 0;
                }
                // 特定数値以上なら、特定の値に
                else if (new_scrollPos >= _maxNum - _dispNum)
                {
                    new_scrollPos = _maxNum - _dispNum;
                }

                // ホイールを回しているなら変数を更新
                if (old_scrollPos != new_scrollPos)
                {
                    _scrCnt.UpdateKnobPos(new_scrollPos);       // ノブの位置更新
                    SetScrollPos(new_scrollPos, false);         // スクロール位置計算
                }
            }

            // スクロール演出の更新
            Update_ScrollAnim();

        }

    }
}
