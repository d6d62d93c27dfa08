/*
 * Drives the grid-line submenu. Hovering the grid item opens the list and moves the check mark to
 * match the current gridOn setting. Picking an entry writes gridOn into the shared config,
 * refreshes the grid object and the config window's text, then closes the list.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// グリッドライン設定クラス
/// </summary>
public class Wmt_GridLineSetting : MonoBehaviour
{
    /// <summary>トップメニューglid.</summary>
    [SerializeField]
    private GameObject mGridList;
    /// <summary>チェックマーク.</summary>
    [SerializeField]
    private RectTransform mMark;
    /// <summary>グリッドラインオブジェクト.</summary>
    [SerializeField]
    private Wmt_GridLine mGridLine;
    
    /// <summary>
    /// グリッドアイテムの中にポインターが入った時.
    /// </summary>
    public void OnEnterGridItem()
    {
        bool gridOn = Wmt_ConfigWindowSetting.context.config.gridOn;
        if ( gridOn )
        {
            // Mark offsets: y 0 sits on the off entry and y -30 on the on entry, the same
            // positions the two click handlers set.
            mMark.anchoredPosition = new Vector2(0, -30);
        }
        else
        {
            mMark.anchoredPosition = new Vector2(0, 0);
        }

        mGridList.SetActive(true);
    }

    /// <summary>
    /// グリッドアイテムからポインタが抜けた時.
    /// </summary>
    public void OnExitGridItem()
    {
        mGridList.SetActive(false);
    }

    /// <summary>
    /// 表示を使わないを選んだ時.
    /// </summary>
    public void OnClickAnDrow()
    {
        mMark.anchoredPosition = new Vector2(0, 0);
        Wmt_ConfigWindowSetting.context.config.gridOn = false;
        mGridLine.SetGridActive();
        Wmt_ConfigWindowSetting.inst.SetGridText();
        // The list is hidden right after a choice, the same as when the pointer leaves the item.
        OnExitGridItem();
    }

    /// <summary>
    /// 表示を使うを選んだ時.
    /// </summary>
    public void OnClickNormal()
    {
        mMark.anchoredPosition = new Vector2(0, -30);
        Wmt_ConfigWindowSetting.context.config.gridOn = true;
        mGridLine.SetGridActive();
        Wmt_ConfigWindowSetting.inst.SetGridText();
        OnExitGridItem();
    }

}
