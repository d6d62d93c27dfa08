using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message window that ends on a timer, or on confirm when the time is 0. The owner polls IsFinish
/// and closes the window.
/// </summary>
public class Menu_Online_MessageWindow : Menu_Online_MenuBase {
  #region property
  //オブジェクト群-------------------------------------------
  /// <summary> 検索中テキスト </summary>
  private Text m_SearchText;

  /// <summary> タイマー </summary>
  private float m_Time;

  /// <summary> 終了フラグ </summary>
  public bool IsFinish = false;

  /// <summary>テキスト描画モード</summary>
  public enum DrawTextMode { Draw, UnDraw };

  /// <summary> テキストメッセージ </summary>
  private string m_MessageText = string.Empty;

  /// <summary> 表示時間 ０秒で決定ボタンで消える</summary>
  public float m_Disp_MaxTime = 2.0f;

  /// <summary> 前フレームの決定ボタン押下状態 </summary>
  private bool m_ConfirmHeld = true;

  #endregion

  private void Awake() {
    m_SearchText = transform.Find("MesWindow/Text").GetComponent<Text>();
    m_SearchText.text = string.Empty;
    // Shows the connection-lost text by default, until SetMesText replaces it.
    m_SearchText.text = Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Mes_ConnectionLost_ReturnToRoom);
  }

  /// <summary>
  /// 初期化
  /// </summary>
  private void Start() {
  
  }
  //----------------------------------------------

  /// <summary>
  /// 更新処理
  /// </summary>
  private void Update() {
    FailedTextUpdate();
  }

  /// <summary>
  /// 失敗テキストの更新
  /// </summary>
  private void FailedTextUpdate() {

    // Timing is counted from the last StartTextUpdate or ChangeTextUpdate call, or from creation
    // if neither was called.
    m_Time += Time.deltaTime;

    if (m_Disp_MaxTime > 0) {
      if (m_Time > m_Disp_MaxTime) {
        IsFinish = true;
      }
    }
    else if (m_Disp_MaxTime == 0f) { 
      // Only a fresh press finishes the window; a confirm still held from the previous screen
      // must be released first.
      bool held = GamePadMan.GetButton(PadPort.Any, ButtonAct.Confirm);
      if (held && !m_ConfirmHeld) {
        IsFinish = true;
      }
      m_ConfirmHeld = held;
    }



  }

  /// <summary>
  /// テキストの変更
  /// </summary>
  /// <param name="mode">描画モード</param>
  public void ChangeTextUpdate(DrawTextMode mode) {

    // タイマー設定する
    m_Time = 0f;

    if (mode == DrawTextMode.UnDraw) {
    }
  }

  /// <summary>
  /// 描画開始
  /// </summary>
  public void StartTextUpdate() {
    m_Time = 0.0f;
  }
  /// <summary>
  /// テキスト情報1設定
  /// </summary>
  /// <param name="str"></param>
  /// <param name="disp_max_time"></param>
  public void SetMesText(string str, float disp_max_time = 2f) {
    m_MessageText = str;
    //テキスト操作
    m_SearchText.text = m_MessageText;

    m_Disp_MaxTime = disp_max_time;
  }
}
