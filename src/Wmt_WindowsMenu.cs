/*
 * Drives a menu bar that appears on hover and has five drop-down menus and one shared blocker. The
 * bar fades in through the CanvasGroup alpha on pointer enter, and on pointer exit it fades out
 * only when no drop-down is active. Clicking a bar button opens its drop-down and the blocker.
 * Once one drop-down is open, hovering another bar button swaps the open one for its own and moves
 * keyboard selection to that button. OnCancel closes everything and hides the bar, and
 * Wmt_WorkAreaNo calls it after a pick; Start must have found every child before any handler runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wmt_WindowsMenu : MonoBehaviour
{
    //============================================================================================
    //Menuのゲームオブジェクト
    //============================================================================================
    //メニュー操作用
    private CanvasGroup mCanvasGroup;               //窓の不透明度
    /// <summary>
    /// The five drop-downs whose active state decides whether the bar may fade out on exit and
    /// which one a hover swap closes.
    /// </summary>
    private GameObject mFile;                       //ファイルメニュー
    private GameObject mWorkArea;                   //作業領域数メニュー
    private GameObject mHyouji;                     //表示メニュー
    private GameObject mOption;                     //オプションメニュー
    private GameObject mVersion;                    //バージョンンメニュー

    /// <summary>
    /// Turned on whenever a drop-down is opened by click and turned off only in OnCancel; hover
    /// swaps leave it as it is.
    /// </summary>
    private GameObject mBlocker;                    //ボタン操作を邪魔しない透明ボタン

    //ボタン
    private GameObject mFileBtn;
    /// <summary>
    /// Bar buttons whose Button component is selected during hover swaps; nothing else on them is
    /// used.
    /// </summary>
    private GameObject mWorkBtn;
    private GameObject mHyoujiBtn;
    private GameObject mOptionBtn;
    private GameObject mVersionBtn;

    //============================================================================================
    //関数
    //============================================================================================
    // Use this for initialization
    void Start()
    {
        // The CanvasGroup on this object fades the whole bar. Alpha 0 only makes it invisible, and
        // it still gets pointer events unless its other CanvasGroup settings block them, so
        // hovering the hidden bar can still reach OnPointerEnter.
        mCanvasGroup = GetComponent<CanvasGroup>();

        //各メニューバーのオブジェクト取得
        mFile = transform.Find("Bar/FileMenu").gameObject;
        mWorkArea = transform.Find("Bar/WorkAreaNo").gameObject;
        mHyouji = transform.Find("Bar/HyoujiMenu").gameObject;
        mOption = transform.Find("Bar/OptionMenu").gameObject;
        mVersion = transform.Find("Bar/VersionMenu").gameObject;

        mFileBtn = transform.Find("Bar/File").gameObject;
        mWorkBtn = transform.Find("Bar/WorkArea").gameObject;
        mHyoujiBtn = transform.Find("Bar/Hyouji").gameObject;
        mOptionBtn = transform.Find("Bar/Option").gameObject;
        mVersionBtn = transform.Find("Bar/Version").gameObject;

        // The blocker is a direct child, outside Bar.
        mBlocker = transform.Find("Blocker").gameObject;
    }

    /// <summary>ボタンにマウスカーソルが入った時</summary>
    public void OnPointerEnter()
    {
        //メニューバー表示
        mCanvasGroup.alpha = 1;
    }

    /// <summary>ボタンからマウスカーソルが出た時</summary>
    public void OnPointerExit()
    {
        //どのメニューも開かれていなかったら
        if (!mFile.activeInHierarchy
            && !mWorkArea.activeInHierarchy
            && !mHyouji.activeInHierarchy
            && !mOption.activeInHierarchy
            && !mVersion.activeInHierarchy)
        {
            //メニューバー非表示
            mCanvasGroup.alpha = 0;
        }
    }

    /// <summary>ファイルボタンが押された時</summary>
    public void OnClickFile()
    {
        //ファイルメニュー表示
        mFile.gameObject.SetActive(true);

        //ブロッカー表示
        mBlocker.SetActive(true);
    }

    /// <summary>作業領域ボタンが押された時</summary>
    public void OnClickWork()
    {
        //作業領域メニュー表示
        mWorkArea.SetActive(true);

        //ブロッカー表示
        mBlocker.SetActive(true);
    }

    /// <summary>表示ボタンが押された時</summary>
    public void OnClickHyouji()
    {
        //表示メニュー表示
        mHyouji.SetActive(true);

        //ブロッカー表示
        mBlocker.SetActive(true);
    }

    /// <summary>オプションボタンが押された時</summary>
    public void OnClickOption()
    {
        //オプションメニュー表示
        mOption.SetActive(true);

        //ブロッカー表示
        mBlocker.SetActive(true);
    }

    /// <summary>バージョンボタンが押された時</summary>
    public void OnClickVersion()
    {
        //バージョンメニュー表示
        mVersion.SetActive(true);

        //ブロッカー表示
        mBlocker.SetActive(true);
    }

    /// <summary>ファイルボタンにカーソルが入った時</summary>
    public void OnEnterFile()
    {
        //表示メニューが開いている場合
        if (mHyouji.activeInHierarchy)
        {
            // Swaps only when another drop-down is already open; with none open, hovering does
            // nothing, so the first drop-down always needs a click.
            mHyouji.SetActive(false);
            // Closing the old drop-down before opening this one keeps the activeInHierarchy checks
            // in OnPointerExit and later swaps seeing a single open menu.
            mFile.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mFileBtn.GetComponent<Button>().Select();
        }

        //オプションメニューが開いている場合
        else if (mOption.activeInHierarchy)
        {
            // The else-if chain closes only the first open drop-down it finds, in the order
            // Hyouji, Option, Version, WorkArea; any other drop-down that is also open stays open.
            mOption.SetActive(false);
            mFile.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mFileBtn.GetComponent<Button>().Select();
        }

        //バージョンメニューが開いている場合
        else if (mVersion.activeInHierarchy)
        {
            mVersion.SetActive(false);
            mFile.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mFileBtn.GetComponent<Button>().Select();
        }

        //作業領域メニューが開いている場合
        else if (mWorkArea.activeInHierarchy)
        {
            // Work-area is checked last here, so it is closed only when none of the other three is
            // open.
            mWorkArea.SetActive(false);
            mFile.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mFileBtn.GetComponent<Button>().Select();
        }
    }

    /// <summary>作業領域ボタンにカーソルが入った時</summary>
    public void OnEnterWork()
    {
        //表示メニューが開いている場合
        if (mHyouji.activeInHierarchy)
        {
            // Same swap as OnEnterFile, aimed at the work-area drop-down; Hyouji is checked first
            // and File last.
            mHyouji.SetActive(false);
            mWorkArea.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mWorkBtn.GetComponent<Button>().Select();
        }

        //オプションメニューが開いている場合
        else if (mOption.activeInHierarchy)
        {
            mOption.SetActive(false);
            mWorkArea.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mWorkBtn.GetComponent<Button>().Select();
        }

        //バージョンメニューが開いている場合
        else if (mVersion.activeInHierarchy)
        {
            mVersion.SetActive(false);
            mWorkArea.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mWorkBtn.GetComponent<Button>().Select();
        }

        //ファイルメニューが開いている場合
        else if (mFile.activeInHierarchy)
        {
            mFile.SetActive(false);
            mWorkArea.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mWorkBtn.GetComponent<Button>().Select();
        }
    }

    /// <summary>表示ボタンにカーソルが入った時</summary>
    public void OnEnterHyouji()
    {
        //ファイルメニューが開いている場合
        if (mFile.activeInHierarchy)
        {
            // File is checked first here, unlike OnEnterFile and OnEnterWork; when a single
            // drop-down is open, the order does not change the result.
            mFile.SetActive(false);
            mHyouji.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mHyoujiBtn.GetComponent<Button>().Select();
        }

        //オプションメニューが開いている場合
        else if (mOption.activeInHierarchy)
        {
            mOption.SetActive(false);
            mHyouji.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mHyoujiBtn.GetComponent<Button>().Select();
        }

        //バージョンメニューが開いている場合
        else if (mVersion.activeInHierarchy)
        {
            mVersion.SetActive(false);
            mHyouji.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mHyoujiBtn.GetComponent<Button>().Select();
        }

        //作業領域メニューが開いている場合
        else if (mWorkArea.activeInHierarchy)
        {
            mWorkArea.SetActive(false);
            mHyouji.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mHyoujiBtn.GetComponent<Button>().Select();
        }
    }

    /// <summary>オプションボタンにカーソルが入った時</summary>
    public void OnEnterOption()
    {
        //ファイルメニューが開いている場合
        if (mFile.activeInHierarchy)
        {
            // Same swap aimed at the option drop-down; Select below makes the Option button the
            // EventSystem's current selection, so arrow-key navigation continues from the button
            // whose drop-down is now showing.
            mFile.SetActive(false);
            mOption.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mOptionBtn.GetComponent<Button>().Select();
        }

        //表示メニューが開いている場合
        else if (mHyouji.activeInHierarchy)
        {
            mHyouji.SetActive(false);
            mOption.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mOptionBtn.GetComponent<Button>().Select();
        }

        //バージョンメニューが開いている場合
        else if (mVersion.activeInHierarchy)
        {
            mVersion.SetActive(false);
            mOption.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mOptionBtn.GetComponent<Button>().Select();
        }

        //作業領域メニューが開いている場合
        else if (mWorkArea.activeInHierarchy)
        {
            mWorkArea.SetActive(false);
            mOption.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mOptionBtn.GetComponent<Button>().Select();
        }
    }

    /// <summary>バージョンボタンにカーソルが入った時</summary>
    public void OnEnterVersion()
    {
        //ファイルメニューが開いている場合
        if (mFile.activeInHierarchy)
        {
            // Same swap aimed at the version drop-down, checking File, Hyouji, Option, then
            // WorkArea.
            mFile.SetActive(false);
            mVersion.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mVersionBtn.GetComponent<Button>().Select();
        }

        //表示メニューが開いている場合
        else if (mHyouji.activeInHierarchy)
        {
            mHyouji.SetActive(false);
            mVersion.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mVersionBtn.GetComponent<Button>().Select();
        }

        //オプションメニューが開いている場合
        else if (mOption.activeInHierarchy)
        {
            mOption.SetActive(false);
            mVersion.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mVersionBtn.GetComponent<Button>().Select();
        }

        //作業領域メニューが開いている場合
        else if (mWorkArea.activeInHierarchy)
        {
            mWorkArea.SetActive(false);
            mVersion.SetActive(true);

            //ボタンの選択状態更新（キーボード操作のため）
            mVersionBtn.GetComponent<Button>().Select();
        }
    }

    /// <summary>Cancelボタンが押された時</summary>
    public void OnCancel()
    {
        //メニューバー非表示
        mCanvasGroup.alpha = 0;

        //全てのメニュー非表示
        mFile.SetActive(false);
        // Hides all five whatever was open. The bar alpha above is set to 0 even if the pointer is
        // still over it, so the bar stays hidden until the next pointer enter.
        mWorkArea.SetActive(false);
        mHyouji.SetActive(false);
        mOption.SetActive(false);
        mVersion.SetActive(false);

        //ブロッカー非表示
        mBlocker.SetActive(false);
    }
}
