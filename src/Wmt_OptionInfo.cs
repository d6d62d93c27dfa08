/*
 * Shows two menu options held in the shared menu context. Ring-on-line is drawn by two objects
 * that follow its on/off state together, and SE is shown by one marker; each click flips the
 * stored flag and updates the matching objects.
 */
using UnityEngine;

/// <summary>
/// オプション制御クラス
/// </summary>
public class Wmt_OptionInfo : MonoBehaviour
{
    /// <summary>リングオンライン.</summary>
    [SerializeField]
    private GameObject mRingOnLine;
    /// <summary>リングチェックマーク.</summary>
    [SerializeField]
    private GameObject mRingMark;
    /// <summary>SEマーク.</summary>
    [SerializeField]
    private GameObject mSE;

    /// <summary>
    /// 初期化.
    /// </summary>
    private void Start()
    {
        SetRingOnLine();
    }

    /// <summary>
    /// リングオンライン を押した時.
    /// </summary>
    public void OnClickRingOnLine()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;
        // The flag is flipped in the context first, and both objects then follow the new value.
        context.menu.ringLine = !context.menu.ringLine;
        mRingOnLine.SetActive(context.menu.ringLine);
        mRingMark.SetActive(context.menu.ringLine);
    }

    /// <summary>
    /// 現データに変更する.
    /// </summary>
    public void SetRingOnLine()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;
        // Only reads ringLine; calling this after the context changes elsewhere brings both
        // objects back in line with it.
        mRingOnLine.SetActive(context.menu.ringLine);
        mRingMark.SetActive(context.menu.ringLine);
    }

    /// <summary>
    /// SE を押した時.
    /// </summary>
    public void OnClickSE()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;
        context.menu.se = !context.menu.se;
        mSE.SetActive(context.menu.se);
    }

}
