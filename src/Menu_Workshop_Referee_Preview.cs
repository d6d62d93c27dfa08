/*
 * Shows a preview of an edited referee on the dialog layer, together with a title and a
 * description text. SetReferee takes the caller's CreateRefereeDisp, redraws the chosen referee at
 * a fixed preview position and remembers where the caller wants it put back. SetActive then moves
 * the referee between those two positions as the screen opens and closes, while Update holds the
 * referee at form 0.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Referee 情報入力画面 [Workshop学習ツール用]
/// </summary>
public class Menu_Workshop_Referee_Preview : Menu_Workshop_MenuBase
{
    //----- params -----

    // 定数 ---------------------------------------------
    private const float REFEREE_POS_X = -2.8f;              // リフェリー表中のX座標
    private const float REFEREE_POS_Y = -0.85f;             // リフェリー表中のY座標

    // 変数 ---------------------------------------------

    //----- field -----

    [SerializeField]
    // 表示項目タイトル
    private Text m_TitleText;

    [SerializeField]
    // 表示項目説明
    private Text m_TitleDescription;

    /// <summary>
    /// Borrowed from the caller in SetReferee and null until then, which is why SetActive checks it
    /// before moving the referee.
    /// </summary>
    private CreateRefereeDisp m_ScriptRefereeDrawDialog;            // リフェリーキャラ用
    /// <summary>
    /// Position given by the caller, restored when this screen is hidden.
    /// </summary>
    private Vector2 m_RefereeResetPos;

    //----- methods -----

    //------------------------------
    // 起動時処理
    //------------------------------
    private void Awake()
    {
        this.m_TitleDescription.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.InputPublishInfo_Preview_Referee_Description);
    }

    //------------------------------
    // 開始時処理
    //------------------------------
    private void Start()
    {
        // 何もしない
    }

    //------------------------------
    // 稼動時処理
    //------------------------------
    private void Update()
    {
        Referee referee = RefereeMan.GetInst().GetRefereeObj();
        if (referee)
        {
            // Runs every frame while enabled, so a form change made elsewhere is undone on the
            // next frame; when no referee object exists, nothing happens.
            referee.currentFormIdx = 0;
        }
    }

    public void ResetInfo()
    {
        this.m_TitleText.text = string.Empty;
    }

    public void SetTitle(string text)
    {
        this.m_TitleText.text = text;
    }

    public void SetReferee(int referee_no, CreateRefereeDisp refereeDisp, Vector2 resetPos)
    {
        // スクリプト取得
        this.m_ScriptRefereeDrawDialog = refereeDisp;
        this.m_RefereeResetPos = resetPos;

        // いったん表示のレフリーを削除
        this.m_ScriptRefereeDrawDialog.DestoroySprite();

        //----------------------------------------
        // 表示させたいレフリー(参照)
        //----------------------------------------
        Vector2 pos = new Vector2(REFEREE_POS_X, REFEREE_POS_Y);
        // The referee is drawn at the preview position, not at resetPos, which is used only when
        // hiding.
        this.m_ScriptRefereeDrawDialog.InitReferee_EditIdx(referee_no, pos);
        this.m_ScriptRefereeDrawDialog.referee.UpdateRefereeAnm();
        this.m_ScriptRefereeDrawDialog.referee.UpdateForm();
        this.m_ScriptRefereeDrawDialog.flg_view = true;

        // レイヤー変更
        GameObject obj = RefereeMan.GetInst().GetRefereeObj().gameObject;
        // Only the root and its direct children get the UI_Dialog layer, since enumerating a
        // Transform yields immediate children only; deeper objects keep their layer.
        obj.layer = LayerMask.NameToLayer("UI_Dialog");
        foreach (Transform n in obj.transform)
        {
            n.gameObject.layer = LayerMask.NameToLayer("UI_Dialog");
        }

        // 待機モーションとフォーム
        Referee referee = RefereeMan.GetInst().GetRefereeObj();
        if (referee)
        {
            referee.currentFormIdx = 0;
        }
    }

    /// <summary>
    /// アクティブ状態をセットする
    /// </summary>
    /// <param name="isActive"></param>
    public override void SetActive(bool isActive)
    {
        if (isActive)
        {
            if (this.m_ScriptRefereeDrawDialog != null)
            {
                this.m_ScriptRefereeDrawDialog.SetPosition(REFEREE_POS_X, REFEREE_POS_Y);
            }
        }
        else
        {
            if (this.m_ScriptRefereeDrawDialog != null)
            {
                this.m_ScriptRefereeDrawDialog.SetPosition(this.m_RefereeResetPos.x, this.m_RefereeResetPos.y);
            }
        }

        base.SetActive(isActive);
    }
}
