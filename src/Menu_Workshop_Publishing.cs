/*
 * Shows the progress of a two-step upload, first making a thumbnail and then publishing data. Each
 * step has a status row that animates a growing row of dots while it runs and then switches to an
 * OK or NG mark. A caller sets the runCreateThumbnail delegate and the success and failure
 * callbacks. It then runs CreateThumbnail and PublishData as coroutines on this component, or
 * drives the rows itself through the Start and Stop animation methods. m_Phase is set by those
 * entry points and by ShowResult, and it decides which dot text Update animates. Both rows share
 * the dot counters, so only one row animates at a time, and ShowResult writes the final message
 * and stops the animation.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アップデートウィンドウ [Workshop学習ツール用]
/// </summary>
public class Menu_Workshop_Publishing : Menu_Workshop_MenuBase
{
    //----- params -----

    // 定数 ---------------------------------------------

    // 変数 ---------------------------------------------

    //----- field -----

    [SerializeField]    // サムネ生成中ドットテキスト
    private Text m_ThumbnailDotText;

    [SerializeField]    // サムネ生成成功
    private GameObject m_ThumbnailOk;

    [SerializeField]    // サムネ生成失敗
    private GameObject m_ThumbnailNG;

    [SerializeField]    // データ公開中ドットテキスト
    private Text m_PublishDotText;

    [SerializeField]    // データ公開成功
    private GameObject m_PublishOk;

    [SerializeField]    // データ公開失敗
    private GameObject m_PublishNG;

    [SerializeField]	// リザルトテキスト
    private Text m_ResultText;

    /// <summary>
    /// Seconds between dot steps; with the default 0.1 a full cycle of five states takes about half
    /// a second.
    /// </summary>
    [SerializeField]    // テキストの更新間隔
    [Header("テキストの更新間隔")]
    private float TextUpdateInterval = 0.1f;

    /// <summary>
    /// Number of dots shown before the text wraps back to empty; with 4 the text cycles through
    /// empty, then one to four dots.
    /// </summary>
    [SerializeField]    // テキストアニメーションのドットの最大数(通常表示のテキスト除く)
    [Header("テキストアニメーションのドットの最大数")]
    private int DotMaxNum = 4;

    /// <summary>
    /// Animation state shared by both rows; every entry point that starts a row zeroes all three,
    /// so a row never starts with the other row's leftover dots.
    /// </summary>
    private float m_Time;                           // 時計用
    private int m_DotCnt;                           // ドット用カウンタ
    private string m_DotText = string.Empty;        // ドット文字用

    /// <summary>
    /// フェーズ.
    /// </summary>
    private enum ePhase
    {
        CreateThumbnail = 0,    // サムネ作成
        PublishData,            // データ公開
        Result,                 // 結果
        Exit,                   // 終了

        Max
    }

    public enum eResult
    {
        Success = 0,            // 成功
        Thumbnail_Failed,       // サムネ作成失敗
        PublishData_Failed,     // データ公開失敗
        Max
    }

    /// <summary>
    /// Starts at Max, which Update ignores, so no dots move until a start method, a coroutine or
    /// ShowResult sets a phase.
    /// </summary>
    private ePhase m_Phase = ePhase.Max;
    private ePhase m_NextPhase = ePhase.Max;

    //----- methods -----

    public delegate System.Collections.IEnumerator RunCreateThumbnail();
    public delegate void OnThumbnailSuccess();
    public delegate void OnThumbnailFailed();
    public delegate void OnPublishSuccess();
    public delegate void OnPublishFailed();
    public delegate void OnCloseWindow();

    /// <summary>
    /// Supplies the thumbnail work run by CreateThumbnail; the last value its enumerator yields is
    /// cast to bool as the success flag, so it must end by yielding a boxed bool.
    /// </summary>
    public RunCreateThumbnail runCreateThumbnail { get; set; }
    /// <summary>
    /// These callbacks are invoked directly at the end of CreateThumbnail or PublishData, so each
    /// one the chosen outcome reaches must be set before the coroutine finishes.
    /// </summary>
    public OnThumbnailSuccess onThumbnailSuccess { get; set; }
    public OnThumbnailFailed onThumbnailFailed { get; set; }
    public OnPublishSuccess onPublishSuccess { get; set; }
    public OnPublishFailed onPublishFailed { get; set; }
    public OnCloseWindow onCloseWindow { get; set; }

    /// <summary>
    /// Awake.
    /// </summary>
    private void Awake()
    {
        //------------------------------
        // フェーズの初期化
        this.m_Phase = ePhase.Max;

        //------------------------------
        // 初期化
        this.m_ThumbnailDotText.gameObject.SetActive(false);
        this.m_ThumbnailOk.SetActive(false);
        this.m_ThumbnailNG.SetActive(false);
        this.m_PublishDotText.gameObject.SetActive(false);
        this.m_PublishOk.SetActive(false);
        this.m_PublishNG.SetActive(false);
        this.m_ResultText.gameObject.SetActive(false);

        //------------------------------
        // テキスト設定
        Text t1 = this.transform.Find("BackGround/CreateThumbnail/Label").GetComponent<Text>();
        // Label texts are fetched by hierarchy path under this object, so renaming BackGround,
        // CreateThumbnail, PublishData or Label in the prefab breaks Awake.
        t1.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Publishing_CreateThumbnail);

        Text t2 = this.transform.Find("BackGround/PublishData/Label").GetComponent<Text>();
        t2.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Publishing_PublishData);
    }

    /// <summary>
    /// Start.
    /// </summary>
    private void Start()
    {
        // 何もしない
    }

    /// <summary>
    /// Update.
    /// </summary>
    private void Update()
    {
        // Only the two working phases animate; Result, Exit and Max leave the dot texts as they
        // are.
        switch (this.m_Phase)
        {
            case ePhase.CreateThumbnail:    // サムネ生成
                DotTextUpdate(this.m_ThumbnailDotText);
                break;
            case ePhase.PublishData:        // データ公開
                DotTextUpdate(this.m_PublishDotText);
                break;

            case ePhase.Result:             // リザルト
                break;
        }
    }

    //----------------------------------------
    // テキストの地道な更新
    //----------------------------------------
    private void DotTextUpdate(Text text)
    {
        // Time accumulates from Time.deltaTime, so the animation follows scaled time and stands
        // still when the time scale is zero.
        this.m_Time += Time.deltaTime;

        if (this.m_Time > this.TextUpdateInterval)
        {
            this.m_DotCnt++;

            // Trace with DotMaxNum 4: counts 1 to 4 each append a dot up to "....", then count 5
            // exceeds the maximum, clears the text and restarts the counter at zero.
            if (this.m_DotCnt > this.DotMaxNum)
            {
                this.m_DotText = string.Empty;
                text.text = this.m_DotText;
                this.m_DotCnt = 0;
            }
            else
            {
                this.m_DotText += ".";
                text.text = this.m_DotText;
            }

            // Reset to zero rather than reduced by the interval, so any overshoot is dropped and
            // each step lasts at least one interval.
            this.m_Time = 0f;
        }
    }
    //----------------------------------------

    /// <summary>
    /// サムネ生成 アニメーション 開始
    /// </summary>
    public void StartThumbnailAnimation()
    {
        // Same setup as the start of CreateThumbnail, for callers that run the work themselves and
        // finish with StopThumbnailAnimation.
        this.m_Phase = ePhase.CreateThumbnail;
        this.m_Time = 0;
        this.m_DotCnt = 0;
        this.m_DotText = string.Empty;

        this.m_ThumbnailDotText.text = string.Empty;
        this.m_ThumbnailDotText.gameObject.SetActive(true);
        this.m_ThumbnailOk.SetActive(false);
        this.m_ThumbnailNG.SetActive(false);
    }

    /// <summary>
    /// サムネ生成 アニメーション 終了
    /// </summary>
    /// <param name="ret"></param>
    public void StopThumbnailAnimation(bool ret)
    {
        // m_Phase is left as is, so Update keeps stepping the now hidden dot text until another
        // phase is set.
        this.m_ThumbnailDotText.gameObject.SetActive(false);

        if (ret)
        {
            this.m_ThumbnailOk.SetActive(true);
        }
        else
        {
            this.m_ThumbnailNG.SetActive(true);
        }
    }

    /// <summary>
    /// データ公開 アニメーション 開始
    /// </summary>
    public void StartPublishItemAnimation()
    {
        // Publishing counterpart of StartThumbnailAnimation, paired with StopPublishItemAnimation.
        this.m_Phase = ePhase.PublishData;
        this.m_Time = 0;
        this.m_DotCnt = 0;
        this.m_DotText = string.Empty;

        this.m_PublishDotText.text = string.Empty;
        this.m_PublishDotText.gameObject.SetActive(true);
        this.m_PublishOk.SetActive(false);
        this.m_PublishNG.SetActive(false);
    }

    /// <summary>
    /// データ公開 アニメーション 終了
    /// </summary>
    /// <param name="ret"></param>
    public void StopPublishItemAnimation(bool ret)
    {
        this.m_PublishDotText.gameObject.SetActive(false);

        if (ret)
        {
            this.m_PublishOk.SetActive(true);
        }
        else
        {
            this.m_PublishNG.SetActive(true);
        }
    }

    public System.Collections.IEnumerator CreateThumbnail()
    {
        this.m_Phase = ePhase.CreateThumbnail;
        this.m_Time = 0;
        this.m_DotCnt = 0;
        this.m_DotText = string.Empty;

        this.m_ThumbnailDotText.text = string.Empty;
        this.m_ThumbnailDotText.gameObject.SetActive(true);
        this.m_ThumbnailOk.SetActive(false);
        this.m_ThumbnailNG.SetActive(false);

        // Keeps the thumbnail row animating for at least three seconds. If the work took 1.2
        // seconds of real time, waitTime becomes 1.8 and the coroutine waits that long; work
        // lasting more than three seconds adds no wait.
        float waitTime = 3f;
        float nowTime = Time.realtimeSinceStartup;
        // The work runs as a nested coroutine on this component, and yielding the Coroutine
        // suspends here until that work finishes.
        System.Collections.IEnumerator run = this.runCreateThumbnail();
        Coroutine run_coroutine = this.StartCoroutine(run);
        yield return run_coroutine;

        // Current still holds the final yielded value after the nested coroutine ends; a value
        // that is not a bool makes this cast throw.
        bool ret = (bool)run.Current;
        waitTime -= Time.realtimeSinceStartup - nowTime;
        if (waitTime > 0)
        {
            yield return new WaitForSeconds(waitTime);
        }

        this.m_ThumbnailDotText.gameObject.SetActive(false);

        if (ret)
        {
            this.m_ThumbnailOk.SetActive(true);
        }
        else
        {
            this.m_ThumbnailNG.SetActive(true);
        }

        // The marks are shown before the callbacks run, so a callback can move on to the next step
        // with the outcome already on screen.
        if (ret)
        {
            this.onThumbnailSuccess();
        }
        else
        {
            this.onThumbnailFailed();
        }
    }

    public System.Collections.IEnumerator PublishData()
    {
        this.m_Phase = ePhase.PublishData;
        this.m_Time = 0;
        this.m_DotCnt = 0;
        this.m_DotText = string.Empty;

        this.m_PublishDotText.text = string.Empty;
        this.m_PublishDotText.gameObject.SetActive(true);
        this.m_PublishOk.SetActive(false);
        this.m_PublishNG.SetActive(false);

        // The publishing row animates for a fixed three seconds before the outcome is shown.
        yield return new WaitForSeconds(3f);

        this.m_PublishDotText.gameObject.SetActive(false);

        bool ret = true;

        if (ret)
        {
            this.m_PublishOk.SetActive(true);
        }
        else
        {
            this.m_PublishNG.SetActive(true);
        }

        if (ret)
        {
            this.onPublishSuccess();
        }
        else
        {
            this.onPublishFailed();
        }
    }

    /// <summary>
    /// リザルト表示
    /// </summary>
    public void ShowResult(eResult result)
    {
        // The result text is made visible even for eResult.Max, which matches no case and leaves
        // the previous text in place.
        this.m_ResultText.gameObject.SetActive(true);

        switch (result)
        {
            case eResult.Success:
                this.m_ResultText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Publishing_PublishData_Success);
                break;
            case eResult.Thumbnail_Failed:
                this.m_ResultText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Publishing_Thumbnail_Failed);
                break;
            case eResult.PublishData_Failed:
                this.m_ResultText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Publishing_PublishData_Failed);
                break;
        }

        // Entering Result stops Update from stepping either dot text.
        this.m_Phase = ePhase.Result;
    }

    /// <summary>
    /// アクティブ状態をセットする
    /// </summary>
    /// <param name="isActive"></param>
    public override void SetActive(bool isActive)
    {
        // Hiding clears every status object so the next opening starts with no marks or result;
        // showing changes nothing here before the base call.
        if (!isActive)
        {
            this.m_ThumbnailDotText.gameObject.SetActive(false);
            this.m_ThumbnailOk.SetActive(false);
            this.m_ThumbnailNG.SetActive(false);
            this.m_PublishDotText.gameObject.SetActive(false);
            this.m_PublishOk.SetActive(false);
            this.m_PublishNG.SetActive(false);
            this.m_ResultText.gameObject.SetActive(false);
        }

        base.SetActive(isActive);
    }
}
