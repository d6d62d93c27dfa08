/*
 * Holds the menu context shared by the whole program and mirrors its display flags onto scene
 * objects. Start creates a fresh context. Each toggle handler flips one flag in it and shows or
 * hides the matching objects, and Initialize pushes every flag out at once. Other components read
 * and write the same instance through the static Context property, so they must run after this
 * Start.
 */
using UnityEngine;

public class Wmt_WindouwsMenuSetting : MonoBehaviour
{
    [SerializeField]
    private GameObject mCurrentTime;
    [SerializeField]
    private GameObject mPartsMark;
    [SerializeField]
    private GameObject mSelectWres;
    [SerializeField]
    private GameObject mFlagFram;
    [SerializeField]
    private GameObject mAtkRang;
    [SerializeField]
    private GameObject mChecker;
    [SerializeField]
    private GameObject mTime;
    [SerializeField]
    private GameObject mCheckerBar;

    /// <summary>
    /// Static, so every instance of this component and every reader shares one context; any
    /// instance's Start replaces it and resets all values to the MenuInfo defaults.
    /// </summary>
    private static Wmt_WindowsMenuContext mWindowsMenuContext;

    void Start()
    {
        mWindowsMenuContext = new Wmt_WindowsMenuContext();
    }

    /// <summary>
    /// パーツマーク表示・非表示
    /// </summary>
    public void OnClickPartsMark()
    {
        // Flips the stored flag first and then applies it, so the scene object matches the context
        // value after each click.
        mWindowsMenuContext.menu.partsMark = !mWindowsMenuContext.menu.partsMark;
        mPartsMark.SetActive(mWindowsMenuContext.menu.partsMark);
    }

    /// <summary>
    /// レスラー選択表示・非表示
    /// </summary>
    public void OnClickSelectWres()
    {
        mWindowsMenuContext.menu.selectWrestler = !mWindowsMenuContext.menu.selectWrestler;
        mSelectWres.SetActive(mWindowsMenuContext.menu.selectWrestler);
    }
    /// <summary>
    /// 旗枠表示
    /// </summary>
    public void OnClickFlagFram()
    {
        mWindowsMenuContext.menu.flagFram = !mWindowsMenuContext.menu.flagFram;
        mFlagFram.SetActive(mWindowsMenuContext.menu.flagFram);
    }
    /// <summary>
    /// ダウン勝ち範囲表示・非表示
    /// </summary>
    public void OnClickAtkRang()
    {
        mWindowsMenuContext.menu.AtkRang = !mWindowsMenuContext.menu.AtkRang;
        mAtkRang.SetActive(mWindowsMenuContext.menu.AtkRang);
    }
    /// <summary>
    /// チェッカー表示・非表示
    /// </summary>
    public void OnClickChecker()
    {
        mWindowsMenuContext.menu.checker = !mWindowsMenuContext.menu.checker;
        mChecker.SetActive(mWindowsMenuContext.menu.checker);
        // The checker flag drives two objects, so both stay in step; OnClickTime does the same for
        // its pair.
        mCheckerBar.SetActive(mWindowsMenuContext.menu.checker);
    }
    /// <summary>
    /// タイム表示・非表示
    /// </summary>
    public void OnClickTime()
    {
        mWindowsMenuContext.menu.time = !mWindowsMenuContext.menu.time;
        mTime.SetActive(mWindowsMenuContext.menu.time);
        mCurrentTime.SetActive(mWindowsMenuContext.menu.time);
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize()
    {
        mPartsMark.SetActive(mWindowsMenuContext.menu.partsMark);
        // selectWrestler is not set by MenuInfo.Initialize, so it starts at the struct default of
        // false, like the other flags.
        mSelectWres.SetActive(mWindowsMenuContext.menu.selectWrestler);
        mFlagFram.SetActive(mWindowsMenuContext.menu.flagFram);
        mAtkRang.SetActive(mWindowsMenuContext.menu.AtkRang);
        mChecker.SetActive(mWindowsMenuContext.menu.checker);
        mCheckerBar.SetActive(mWindowsMenuContext.menu.checker);
        mTime.SetActive(mWindowsMenuContext.menu.time);
        mCurrentTime.SetActive(mWindowsMenuContext.menu.time);
    }

    /// <summary>
    /// メニューのコンテキスト
    /// </summary>
    public static Wmt_WindowsMenuContext Context { get { return mWindowsMenuContext; } }
}
