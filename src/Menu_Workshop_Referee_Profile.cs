/*
 * Fills a profile panel with an edited referee's name, parameters and a drawn referee sprite.
 * Awake adds its own CreateRefereeDisp component, draws slot 0 and clears the texts. Set, run as a
 * coroutine, refills the texts from the saved parameters, removes the old sprite, waits
 * GlobalParam.WRESTLER_DRAW_WAIT and then draws the requested referee. Visibility uses CanvasGroup
 * alpha, and a dialog referee layer found by scene path can be scaled or switched on and off.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// プロフィール画面 [Workshop学習ツール用]
/// </summary>
public class Menu_Workshop_Referee_Profile : Menu_Workshop_MenuBase
{
    //----- params -----

    // 定数 ---------------------------------------------

    // 変数 ---------------------------------------------

    //----- field -----

    [SerializeField]
    // 日本語窓UI焼きこみスプライト
    private Sprite m_JapaneseWindowSprite;

    [SerializeField]
    // 名前
    private Text m_NameText;

    [SerializeField]
    // ダウン時間
    private Text m_DownTimeText;

    [SerializeField]
    // フォール数
    private Text m_FallCount;

    [SerializeField]
    // 反則数
    private Text m_DQCountText;

    [SerializeField]
    // リングアウト数
    private Text m_RingoutCountText;

    [SerializeField]
    // 歩行速度
    private Text m_MoveSpeedText;

    [SerializeField]
    // 割り込み確認時間
    private Text m_RuninCheckText;

    [SerializeField]
    // 介入時間
    private Text m_InvolvementText;

    [SerializeField]
    // 音声
    private Text m_VoiceText;

    private CreateRefereeDisp m_ScriptRefereeDrawDialog;            // リフェリーキャラ用


    //----- methods -----

    //------------------------------
    // 起動時処理
    //------------------------------
    private void Awake()
    {
        //------------------------------
        // 日本語窓
        //------------------------------
        if (SaveData.inst.optionSettings.language == Language.JP)
        {
            // With the Japanese language the window background is swapped for a sprite that has
            // the UI baked in; other languages keep the prefab's sprite.
            this.gameObject.GetComponent<Image>().sprite = m_JapaneseWindowSprite;
        }

        //------------------------------
        // 各コンポーネント取得
        //------------------------------
        // リフェリーキャラ用のスクリプト登録
        this.m_ScriptRefereeDrawDialog = this.gameObject.AddComponent<CreateRefereeDisp>();

        //------------------------------
        // 初期化
        //------------------------------
        this.SetReferee(0, Vector2.zero);
        // The texts are cleared after the initial draw, so the panel starts blank even when slot
        // 0's sprite is shown.
        this.ResetInfo();
    }

    public void ResetInfo()
    {
        this.SetName(string.Empty);
        this.SetDonwTime(string.Empty);
        this.SetFallCount(string.Empty);
        this.SetDQCount(string.Empty);
        this.SetRingoutCount(string.Empty);
        this.SetMoveSpeed(string.Empty);
        this.SetRuninCheckTime(string.Empty);
        this.SetInvolvement(string.Empty);
        this.SetVoice(string.Empty);
    }

    /// <summary>
    /// When no parameters exist for referee_no, the coroutine ends with the texts blank and the
    /// previous sprite left in place.
    /// </summary>
    public IEnumerator Set(int referee_no, Vector2 pos)
    {
        this.ResetInfo();

        //----------------------------------------
        // リフェリー情報
        //----------------------------------------
        RefereeParam info = SaveData.GetInst().GetEditRefereePrm(referee_no);
        if (info == null)
        {
            yield break;
        }

        this.SetName(info.name);
        // Time-like values go through GetRefereePrmTime, while the counts and walk speed go
        // through GetRefereePrmSpeed; the voice type is passed as an int.
        this.SetDonwTime(Menu_Workshop_TextResources.GetRefereePrmTime(info.downTime));
        this.SetFallCount(Menu_Workshop_TextResources.GetRefereePrmSpeed(info.fallCount));
        this.SetDQCount(Menu_Workshop_TextResources.GetRefereePrmSpeed(info.foulCount));
        this.SetRingoutCount(Menu_Workshop_TextResources.GetRefereePrmSpeed(info.outCount));
        this.SetMoveSpeed(Menu_Workshop_TextResources.GetRefereePrmSpeed(info.walkSpeed));
        this.SetRuninCheckTime(Menu_Workshop_TextResources.GetRefereePrmTime(info.rumbleTime));
        this.SetInvolvement(Menu_Workshop_TextResources.GetRefereePrmTime(info.interfereTime));
        this.SetVoice(Menu_Workshop_TextResources.GetRefereePrmVoice((int)info.voiceType));

        //----------------------------------------
        // リフェリー
        //----------------------------------------
        this.m_ScriptRefereeDrawDialog.DestoroySprite();

        // The old sprite is destroyed before the wait, so the panel shows no referee for that
        // delay until the new one is drawn.
        yield return new WaitForSeconds(GlobalParam.WRESTLER_DRAW_WAIT);

        this.SetReferee(referee_no, pos);
    }

    private void SetName(string name)
    {
        this.m_NameText.text = name;
    }

    private void SetDonwTime(string downTime)
    {
        this.m_DownTimeText.text = downTime;
    }

    private void SetFallCount(string fallCount)
    {
        this.m_FallCount.text = fallCount;
    }

    private void SetDQCount(string dqCount)
    {
        this.m_DQCountText.text = dqCount;
    }

    private void SetRingoutCount(string ringoutCount)
    {
        this.m_RingoutCountText.text = ringoutCount;
    }

    private void SetMoveSpeed(string walkSpeed)
    {
        this.m_MoveSpeedText.text = walkSpeed;
    }

    private void SetRuninCheckTime(string runinCheckTime)
    {
        this.m_RuninCheckText.text = runinCheckTime;
    }

    private void SetInvolvement(string involvement)
    {
        this.m_InvolvementText.text = involvement;
    }

    private void SetVoice(string voice)
    {
        this.m_VoiceText.text = voice;
    }

    public void SetReferee(int referee_idx, Vector2 pos)
    {
        RefereeData _data = SaveData.GetInst().GetEditRefereeData_Idx(referee_idx);

        //存在しない場合は何もしない
        if (_data == null)
        {
            this.m_ScriptRefereeDrawDialog.enabled = false;	//オブジェクト自体がなくなるので以下処理を止めないとエラーとなる
            return;
        }
        // Re-enabled on every successful call, because an earlier call with a missing slot may
        // have disabled it.
        this.m_ScriptRefereeDrawDialog.enabled = true;

        // いったん表示のレフリーを削除
        this.m_ScriptRefereeDrawDialog.DestoroySprite();

        //----------------------------------------
        // 表示させたいレフリー(参照)
        //----------------------------------------
        this.m_ScriptRefereeDrawDialog.InitReferee_EditIdx(referee_idx, pos);
        this.m_ScriptRefereeDrawDialog.referee.UpdateRefereeAnm();
        this.m_ScriptRefereeDrawDialog.referee.UpdateForm();
        this.m_ScriptRefereeDrawDialog.flg_view = true;

        // Same layer move as the preview screen: only the root and its direct children go to
        // UI_Dialog.
        GameObject obj = RefereeMan.GetInst().GetRefereeObj().gameObject;
        obj.layer = LayerMask.NameToLayer("UI_Dialog");
        foreach (Transform n in obj.transform)
        {
            n.gameObject.layer = LayerMask.NameToLayer("UI_Dialog");
        }
    }

    /// <summary>
    /// Only alpha changes; the CanvasGroup's interactable and raycast settings stay as they are,
    /// and the object stays active.
    /// </summary>
    public void SetVisible(bool flg)
    {
        if (flg == true)
        {
            this.gameObject.GetComponent<CanvasGroup>().alpha = 1.0f;

        }
        else
        {
            this.gameObject.GetComponent<CanvasGroup>().alpha = 0.0f;
        }
    }

    public CreateRefereeDisp GetRefereeDisp()
    {
        return this.m_ScriptRefereeDrawDialog;
    }

    public void SetRefereeScale(Vector3 scale)
    {
        // Looked up by full scene path on every call; GameObject.Find only returns active objects,
        // so the layer must be active when this runs.
        GameObject go = GameObject.Find("UI_Root_Dialog/UI_DialogCamera/RefereeLayer_Dialog");
        go.transform.localScale = scale;
    }

    public void SetRefereeActive(bool isActive)
    {
        // Same path lookup and active-object requirement as SetRefereeScale.
        GameObject o = GameObject.Find("UI_Root_Dialog/UI_DialogCamera/RefereeLayer_Dialog");
        o.SetActive(isActive);
    }

}
