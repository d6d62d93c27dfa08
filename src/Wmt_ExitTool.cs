/*
 * Puts a save-then-confirm step in front of tool shutdown. A quit request, the Escape key or
 * OnClickExit cancels the quit unless mEndFlag is set, asks Wmt_ToolSettingInfo to save the tool
 * config and sets mStartSave. Update polls GetSaveEnd and, once the save reports done, shows the
 * exit window and blocker. OK sets mEndFlag and either fades out or quits directly, while Cancel
 * resets the save-end state and hides the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wmt_ExitTool : MonoBehaviour {
  /// <summary>
  /// ウィンドウ、ブロッカー
  /// </summary>
  private GameObject mExitWindow = null;
  private GameObject mBlocker = null;
  /// <summary>
  /// ボタン
  /// </summary>
  private Button  mEnd = null;
  private Button  mCancel = null;
  /// <summary>
  /// 設定情報
  /// </summary>
  private Wmt_ToolSettingInfo mSettingInfo = null;
  /// <summary>
  /// データ
  /// </summary>
  private Wmt_Data mData;
  /// <summary>
  /// [Escape]を押したとき
  /// </summary>
  private bool mStartSave = false;
  /// <summary>
  /// 終了処理
  /// </summary>
  private bool mEndFlag = false;

  void Start () {
    mData = GameObject.Find("Data").GetComponent<Wmt_Data>();

    //取得
    mExitWindow = transform.Find("ExitWindow").gameObject;
    mBlocker = transform.Find("Blocker").gameObject;

    mEnd = transform.Find("ExitWindow/OK").GetComponent<Button>();
    mCancel = transform.Find("ExitWindow/Cancel").GetComponent<Button>();
    mSettingInfo = GetComponent<Wmt_ToolSettingInfo>();

    //非表示
    mExitWindow.SetActive(false);
    mBlocker.SetActive(false);

    //終了フラグ
    mStartSave = false;
    mEndFlag = false;

    //ボタンイベント
    mEnd.onClick.AddListener(OnClickEnd);
    mCancel.onClick.AddListener(OnClickCansel);
  }

  void Update () {
    // Escape is ignored once ending has begun. If a save has already finished, Escape acts as OK.
    // Otherwise it starts a save unless one is already pending.
    if(Input.GetKeyDown(KeyCode.Escape) && !mEndFlag) {
      if(mSettingInfo.GetSaveEnd()) {
        OnClickEnd();
      } else if(!mStartSave) {
        OnClickExit();
      }
    }

    // mStartSave makes this fire once per save: the window opens on the first frame the save
    // reports done, and then the flag is cleared.
    if(mSettingInfo.GetSaveEnd() && mStartSave) {
      mExitWindow.SetActive(true);
      mBlocker.SetActive(true);
      Wmt_FileBankList.Context.blocker = true;
      mStartSave = false;
    }
  }

  /// <summary>
  /// アプリケーション終了時
  /// </summary>
  void OnApplicationQuit() {
    //終了フラグがOFFならキャンセルする
    if(!mEndFlag) {
      // OnClickEnd sets mEndFlag first, so the quit that follows later passes through here without
      // being cancelled.
      Application.CancelQuit();
    }

    //ウィンドウが出ているなら表示しない
    if(mExitWindow.activeInHierarchy == true) {
      return;
    }
    
    mStartSave = true;
    mSettingInfo.SaveToolConfig(false);
    mExitWindow.SetActive(true);
    mBlocker.SetActive(true);
    Wmt_FileBankList.Context.blocker = true;
  }

  /// <summary>
  /// 終了ボタンを押したとき
  /// </summary>
  public void OnClickExit() {
    //終了フラグがOFFならキャンセルする
    if(!mEndFlag) {
      Application.CancelQuit();
    }

    //ウィンドウが出ているなら表示しない
    if(mExitWindow.activeInHierarchy == true) {
      return;
    }
    mStartSave = true;
    mSettingInfo.SaveToolConfig(true);
  }
 
  /// <summary>
  /// OKボタンを押したとき
  /// </summary>
  public void OnClickEnd() {
    mEndFlag = true;
    mStartSave = false;
    mExitWindow.SetActive(false);
    mBlocker.SetActive(false);
    Wmt_FileBankList.Context.blocker = false;


    // With no Fade instance the app quits at once. Otherwise Wmt_Data is marked as fading and a
    // fade-out is started.
    Fade tFade = Fade.GetInst();
    //インスタンス化出来ていなかったら試合終了
    if(tFade) {
      mData.SetFadeState(Wmt_Data.StateEnum.FadeOut);
      tFade.FadeOut(30, -1);
    } else {
      Application.Quit();
    }
  }

 /// <summary>
 /// キャンセルボタンを押したとき
 /// </summary>
  public void OnClickCansel() {
    mStartSave = false;
    mSettingInfo.ResetSaveEnd();
    mExitWindow.SetActive(false);
    mBlocker.SetActive(false);
    Wmt_FileBankList.Context.blocker = false;
  }
}
