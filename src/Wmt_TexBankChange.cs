/*
 * Drives a hover list of four texture banks, A to D, with a male/female choice for each. Hovering
 * a bank stores its index in mBankNo, moves the choice panel beside that row and sets the mark
 * from the shared menu context. Clicking a sex writes it into that context's texKind, sends it to
 * the preview and closes both panels. Start must run first, because it sets the instance and finds
 * the mark, and a bank must be hovered before a click so the right index is used.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Wmt_TexBankChange : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so Instance returns null before then.
    /// </summary>
    private static Wmt_TexBankChange mInst;

    [SerializeField]
    private GameObject mTexBankList = null;

    [SerializeField]
    private GameObject mTexBankListBtn = null;

    [SerializeField]
    private GameObject mtexKind = null;

    /// <summary>
    /// The "Mrak" child of mtexKind, where y 0 marks male and y -30 marks female.
    /// </summary>
    private GameObject mKindMrak = null;

    /// <summary>
    /// Index 0 to 3 into texKind, written by the hover handlers and read by the click handlers.
    /// </summary>
    private int mBankNo = 0;

    #region Publicプロパティ

    public static Wmt_TexBankChange Instance
    {
        get { return mInst; }
    }

    #endregion

    #region Publicメソッド

    public void OnEnterItem()
    {
        mTexBankList.SetActive(true);
    }

    // バンク   Aにマウスカーソル
    public void OnEnterBankA()
    {
        mBankNo = 0;
        SetTexKind(mBankNo);
        mtexKind.SetActive(true);
        // The choice panel moves 30 units lower for each bank: A at 0, B at -30, C at -60, D at
        // -90.
        mtexKind.GetComponent<RectTransform>().anchoredPosition = new Vector2(145.0f, 0.0f);
    }

    // バンク   Bにマウスカーソル
    public void OnEnterBankB()
    {
        mBankNo = 1;
        SetTexKind(mBankNo);
        mtexKind.SetActive(true);
        mtexKind.GetComponent<RectTransform>().anchoredPosition = new Vector2(145.0f, -30.0f);
    }

    //バンク    Cにマウスカーソル
    public void OnEnterBankC()
    {
        mBankNo = 2;
        SetTexKind(mBankNo);
        mtexKind.SetActive(true);
        mtexKind.GetComponent<RectTransform>().anchoredPosition = new Vector2(145.0f, -60.0f);
    }

    //バンク    Dにマウスカーソル
    public void OnEnterBankD()
    {
        mBankNo = 3;
        SetTexKind(mBankNo);
        mtexKind.SetActive(true);
        mtexKind.GetComponent<RectTransform>().anchoredPosition = new Vector2(145.0f, -90.0f);
    }

    // リストから離れた場合
    public void OnExitList()
    {
        OnExitBank();
        mTexBankList.SetActive(false);
    }

    //バンクから離れた場合
    public void OnExitBank()
    {
        mtexKind.SetActive(false);
    }

    //おとこクリック時
    public void OnClickMale()
    {
        Wmt_WindowsMenuContext wmc = Wmt_WindouwsMenuSetting.Context;
        // The choice is saved before the preview call so that SetSex reads the updated value.
        wmc.menu.texKind[mBankNo] = Wmt_PreviewSex.Male;
        mKindMrak.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, 0.0f);
        Wmt_Preview.inst.SetSex(mBankNo, wmc.menu.texKind[mBankNo]);
        OnExitBank();
        OnExitList();
    }

    //おんなクリック時
    public void OnClickFemale()
    {
        Wmt_WindowsMenuContext wmc = Wmt_WindouwsMenuSetting.Context;
        wmc.menu.texKind[mBankNo] = Wmt_PreviewSex.Female;
        mKindMrak.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, -30.0f);
        Wmt_Preview.inst.SetSex(mBankNo, wmc.menu.texKind[mBankNo]);
        OnExitBank();
        OnExitList();
    }

    #endregion

    private void Start()
    {
        mInst = this;
        mKindMrak = mtexKind.transform.Find("Mrak").gameObject;
        mBankNo = 0;
    }

    private void SetTexKind(int bank)
    {
        Wmt_WindowsMenuContext wmc = Wmt_WindouwsMenuSetting.Context;

        // Any value other than Male places the mark on the female row.
        if (wmc.menu.texKind[bank] == Wmt_PreviewSex.Male)
        {
            mKindMrak.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, 0.0f);
        }
        else
        {
            mKindMrak.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, -30.0f);
        }
    }
}
