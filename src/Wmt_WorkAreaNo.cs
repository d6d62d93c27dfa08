/*
 * Manages the work-area number drop-down, where a red mark shows the chosen entry and entries
 * beyond the current work-area count are greyed. Each click handler stores its number in the
 * shared context's workNo, moves the mark 30 units per row and closes the whole menu through
 * Wmt_WindowsMenu.OnCancel. Entries C to J do nothing while the work-area count is below their
 * number. Initialize replays the stored workNo through the matching handler, and SetTextColor
 * recolors entries B to J from workareanum. Start also publishes this component as the static
 * Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wmt_WorkAreaNo : MonoBehaviour
{
    [SerializeField]
    private GameObject mMrak;
    /// <summary>
    /// Cached from mMrak in Start and moved by anchoredPosition, with entry n at y = -(n-1)*30.
    /// </summary>
    private RectTransform mMrakTransform;
    private Text mB;                //自動経過のテキスト
    private Text mC;                //-のテキスト
    private Text mD;                //---のテキスト
    private Text mE;                //----のテキスト
    private Text mF;                //-----のテキスト
    private Text mG;                //------のテキスト
    private Text mH;                //-------のテキスト
    private Text mI;                //--------のテキスト
    private Text mJ;                //---------のテキスト

    /// <summary>
    /// Set in Start, so Instance is null until this component has started, and a later-started
    /// instance replaces it.
    /// </summary>
    private static Wmt_WorkAreaNo mInst;

    private Wmt_WindowsMenu mMenu;  //Windowsメニュー

    // Use this for initialization
    void Start()
    {
        mInst = this;
        mMrakTransform = mMrak.GetComponent<RectTransform>();
        // The menu bar component sits two levels up; its OnCancel is what closes the drop-down
        // after a pick.
        mMenu = transform.parent.parent.GetComponent<Wmt_WindowsMenu>();

        // Looked up under the parent so each entry's Text child can be recolored; entry A has no
        // lookup because SetTextColor never touches it.
        mB = transform.parent.Find("WorkAreaNo/B/Text").GetComponent<Text>();
        mC = transform.parent.Find("WorkAreaNo/C/Text").GetComponent<Text>();
        mD = transform.parent.Find("WorkAreaNo/D/Text").GetComponent<Text>();
        mE = transform.parent.Find("WorkAreaNo/E/Text").GetComponent<Text>();
        mF = transform.parent.Find("WorkAreaNo/F/Text").GetComponent<Text>();
        mG = transform.parent.Find("WorkAreaNo/G/Text").GetComponent<Text>();
        mH = transform.parent.Find("WorkAreaNo/H/Text").GetComponent<Text>();
        mI = transform.parent.Find("WorkAreaNo/I/Text").GetComponent<Text>();
        mJ = transform.parent.Find("WorkAreaNo/J/Text").GetComponent<Text>();

        // The colors reflect workareanum only as of this call; a later change of the count shows
        // only once SetTextColor runs again.
        SetTextColor();
    }

    /// <summary>AボタンのMouseUP</summary>
    public void OnClickA()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        //値保存
        context.menu.workNo = 1;

        //赤マーク移動
        mMrakTransform.anchoredPosition = new Vector2(0, 0);
        // A and B have no guard; the shown code only ever sets the count to values from 2 to 10.
        mMenu.OnCancel();
    }

    /// <summary>BボタンのMouseUP</summary>
    public void OnClickB()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        //値保存
        context.menu.workNo = 2;

        //赤マーク移動
        mMrakTransform.anchoredPosition = new Vector2(0, -30);
        mMenu.OnCancel();
    }

    /// <summary>CボタンのMouseUP</summary>
    public void OnClickC()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        // Entries above the current count are ignored: with workareanum 2, clicking C leaves
        // workNo, the mark and the open menu unchanged.
        if (context.menu.workareanum >= 3)
        {
            //値保存
            context.menu.workNo = 3;

            //赤マーク移動
            mMrakTransform.anchoredPosition = new Vector2(0, -60);
            mMenu.OnCancel();
        }
    }

    /// <summary>DボタンのMouseUP</summary>
    public void OnClickD()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        if (context.menu.workareanum >= 4)
        {
            //値保存
            context.menu.workNo = 4;

            //赤マーク移動
            mMrakTransform.anchoredPosition = new Vector2(0, -90);
            mMenu.OnCancel();
        }
    }

    /// <summary>EボタンのMouseUP</summary>
    public void OnClickE()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        if (context.menu.workareanum >= 5)
        {
            //値保存
            context.menu.workNo = 5;

            //赤マーク移動
            mMrakTransform.anchoredPosition = new Vector2(0, -120);
            mMenu.OnCancel();
        }
    }

    /// <summary>FボタンのMouseUP</summary>
    public void OnClickF()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        if (context.menu.workareanum >= 6)
        {
            //値保存
            context.menu.workNo = 6;

            //赤マーク移動
            mMrakTransform.anchoredPosition = new Vector2(0, -150);
            mMenu.OnCancel();
        }
    }

    /// <summary>GボタンのMouseUP</summary>
    public void OnClickG()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        if (context.menu.workareanum >= 7)
        {
            //値保存
            context.menu.workNo = 7;

            //赤マーク移動
            mMrakTransform.anchoredPosition = new Vector2(0, -180);
            mMenu.OnCancel();
        }
    }

    /// <summary>HボタンのMouseUP</summary>
    public void OnClickH()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        if (context.menu.workareanum >= 8)
        {
            //値保存
            context.menu.workNo = 8;

            //赤マーク移動
            mMrakTransform.anchoredPosition = new Vector2(0, -210);
            mMenu.OnCancel();
        }
    }

    /// <summary>IボタンのMouseUP</summary>
    public void OnClickI()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        if (context.menu.workareanum >= 9)
        {
            //値保存
            context.menu.workNo = 9;

            //赤マーク移動
            mMrakTransform.anchoredPosition = new Vector2(0, -240);
            mMenu.OnCancel();
        }
    }

    /// <summary>JボタンのMouseUP</summary>
    public void OnClickJ()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        // J needs the largest count of 10; its mark sits at -270, nine rows below A.
        if (context.menu.workareanum >= 10)
        {
            //値保存
            context.menu.workNo = 10;

            //赤マーク移動
            mMrakTransform.anchoredPosition = new Vector2(0, -270);
            mMenu.OnCancel();
        }
    }

    /// <summary>
    /// TextのColor設定（全部）
    /// </summary>
    public void SetTextColor()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        int num = context.menu.workareanum;

        //A(1番はやらない）
        for (int i = 2; i <= num; i++)
        {
            // Example with num 4: this loop gives B, C and D the full color, and the loop below
            // gives E through J the half-transparent color.
            SetTextColor(i, Wmt_WindowsMenuDefine.TextColor);
        }

        // Counts down from 10 to num+1 and does not run when num is 10; if num were below 2, the
        // first loop would be empty and this one would dim B as well.
        for (int i = 10; i > num; i--)
        {
            SetTextColor(i, Wmt_WindowsMenuDefine.TextHalfColor);
        }
    }

    /// <summary>
    /// TextのColor設定（ひとつ）
    /// </summary>
    private void SetTextColor(int area, Color32 color)
    {
        switch (area)
        {
            // Entry A is skipped, so it keeps whatever color it has in the scene.
            case 1:
                break;

            case 2:
                mB.color = color;
                break;

            case 3:
                mC.color = color;
                break;

            case 4:
                mD.color = color;
                break;

            case 5:
                mE.color = color;
                break;

            case 6:
                mF.color = color;
                break;

            case 7:
                mG.color = color;
                break;

            case 8:
                mH.color = color;
                break;

            case 9:
                mI.color = color;
                break;

            case 10:
                mJ.color = color;
                break;

            // Numbers outside 1 to 10 change nothing.
            default:
                break;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize()
    {
        // Relies on the handlers' own guards, so a stored workNo above the current count leaves
        // the mark where it was; each replay that succeeds also calls OnCancel and closes the menu
        // bar.
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        //値保存
        switch (context.menu.workNo)
        {
            case 1:
                OnClickA();
                break;

            case 2:
                OnClickB();
                break;

            case 3:
                OnClickC();
                break;

            case 4:
                OnClickD();
                break;

            case 5:
                OnClickE();
                break;

            case 6:
                OnClickF();
                break;

            case 7:
                OnClickG();
                break;

            case 8:
                OnClickH();
                break;

            case 9:
                OnClickI();
                break;

            case 10:
                OnClickJ();
                break;

            // workNo 0, the MenuInfo default, lands here and leaves the mark untouched.
            default:
                break;
        }
    }

    /// <summary>作業領域へ紐づくシングルトンインスタンス</summary>
    public static Wmt_WorkAreaNo Instance { get { return mInst; } }
}
