/*
 * Lets the user pick how many work areas exist, from 2 to 10, through a list that opens on hover
 * and has a red mark. Each OnClick handler writes the count to the shared context, moves the mark,
 * closes the list and asks mData to rebuild the work areas for that count. Start replays the
 * stored count through SetWorkArea, so the work areas are built once at startup, and publishes
 * this component as Instance.
 */
using UnityEngine;

public class Wmt_WorkAreaNum : MonoBehaviour
{
    [SerializeField]
    private Wmt_Data mData;

    /// <summary>
    /// The list panel; the mark Mrak lives inside it, and Start finds both by path.
    /// </summary>
    private GameObject WorkArea;
    private GameObject Mark;
    /// <summary>
    /// Set in Start, so Instance is null before this component starts.
    /// </summary>
    private static Wmt_WorkAreaNum mInst;

    // Use this for initialization
    void Start()
    {
        mInst = this;
        WorkArea = transform.Find("WorkArea").gameObject;
        Mark = transform.Find("WorkArea/Mrak").gameObject;

        // Needs the shared context from Wmt_WindouwsMenuSetting to exist already, since
        // SetWorkArea reads workareanum from it.
        SetWorkArea();
    }

    /// <summary>フレームにあった時</summary>
    public void OnEnter()
    {
        // Only shows the list; nothing here reads the context, so the mark still shows the last
        // applied count.
        WorkArea.SetActive(true);
    }

    /// <summary>フレームから出た時</summary>
    public void OnExit()
    {
        WorkArea.SetActive(false);
    }

    /// <summary>2のボタンがクリックされた時</summary>
    public void OnClick2()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        //作業領域数を変更
        context.menu.workareanum = 2;

        //赤マーク移動
        Mark.GetComponent<RectTransform>().localPosition = new Vector3(-75, 135);

        // Handlers close the list themselves, so a pick both applies the count and dismisses the
        // list without waiting for OnExit.
        WorkArea.SetActive(false);

        //作業領域更新
        mData.InitializeWorkArea(context.menu.workareanum);
    }

    /// <summary>3のボタンがクリックされた時</summary>
    public void OnClick3()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        //作業領域数を変更
        context.menu.workareanum = 3;

        //赤マーク移動
        Mark.GetComponent<RectTransform>().localPosition = new Vector3(-75, 105);

        WorkArea.SetActive(false);

        //作業領域更新
        mData.InitializeWorkArea(context.menu.workareanum);
    }

    /// <summary>4のボタンがクリックされた時</summary>
    public void OnClick4()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        //作業領域数を変更
        context.menu.workareanum = 4;

        //赤マーク移動
        Mark.GetComponent<RectTransform>().localPosition = new Vector3(-75, 75);

        WorkArea.SetActive(false);

        //作業領域更新
        mData.InitializeWorkArea(context.menu.workareanum);
    }

    /// <summary>5のボタンがクリックされた時</summary>
    public void OnClick5()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        //作業領域数を変更
        context.menu.workareanum = 5;

        //赤マーク移動
        Mark.GetComponent<RectTransform>().localPosition = new Vector3(-75, 45);

        WorkArea.SetActive(false);

        //作業領域更新
        mData.InitializeWorkArea(context.menu.workareanum);
    }

    /// <summary>6のボタンがクリックされた時</summary>
    public void OnClick6()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        //作業領域数を変更
        context.menu.workareanum = 6;

        //赤マーク移動
        Mark.GetComponent<RectTransform>().localPosition = new Vector3(-75, 15);

        WorkArea.SetActive(false);

        //作業領域更新
        mData.InitializeWorkArea(context.menu.workareanum);
    }

    /// <summary>7のボタンがクリックされた時</summary>
    public void OnClick7()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        //作業領域数を変更
        context.menu.workareanum = 7;

        //赤マーク移動
        Mark.GetComponent<RectTransform>().localPosition = new Vector3(-75, -15);

        WorkArea.SetActive(false);

        //作業領域更新
        mData.InitializeWorkArea(context.menu.workareanum);
    }

    /// <summary>8のボタンがクリックされた時</summary>
    public void OnClick8()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        //作業領域数を変更
        context.menu.workareanum = 8;

        //赤マーク移動
        Mark.GetComponent<RectTransform>().localPosition = new Vector3(-75, -45);

        WorkArea.SetActive(false);

        //作業領域更新
        mData.InitializeWorkArea(context.menu.workareanum);
    }

    /// <summary>9のボタンがクリックされた時</summary>
    public void OnClick9()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        //作業領域数を変更
        context.menu.workareanum = 9;

        //赤マーク移動
        Mark.GetComponent<RectTransform>().localPosition = new Vector3(-75, -75);

        WorkArea.SetActive(false);

        //作業領域更新
        mData.InitializeWorkArea(context.menu.workareanum);
    }

    /// <summary>10のボタンがクリックされた時</summary>
    public void OnClick10()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        //作業領域数を変更
        context.menu.workareanum = 10;

        //赤マーク移動
        Mark.GetComponent<RectTransform>().localPosition = new Vector3(-75, -105);

        WorkArea.SetActive(false);

        //作業領域更新
        mData.InitializeWorkArea(context.menu.workareanum);
    }

    /// <summary>
    /// 作業領域の保持状態を参照してボタン表示
    /// </summary>
    public void SetWorkArea()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;

        // Replaying a handler instead of setting fields directly also runs InitializeWorkArea, so
        // each call of SetWorkArea rebuilds the work areas.
        switch (context.menu.workareanum)
        {
            case 2:
                OnClick2();
                break;

            case 3:
                OnClick3();
                break;

            case 4:
                OnClick4();
                break;

            case 5:
                OnClick5();
                break;

            case 6:
                OnClick6();
                break;

            case 7:
                OnClick7();
                break;

            case 8:
                OnClick8();
                break;

            case 9:
                OnClick9();
                break;

            case 10:
                OnClick10();
                break;

            // Counts outside 2 to 10 match no case, so neither the mark nor the work areas are set
            // up.
            default:
                break;
        }
    }

    public static Wmt_WorkAreaNum Instance { get { return mInst; } }
}
