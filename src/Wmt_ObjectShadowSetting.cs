/*
 * Keeps the shadow submenu in step with config.shadowOn. Start places the check mark from the
 * stored value and hovering opens the list. Choosing none or circle moves the mark, stores the
 * flag, asks the config window to refresh shadows and hides the list.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// オブジェクトの影設定クラス
/// </summary>
public class Wmt_ObjectShadowSetting : MonoBehaviour
{
    /// <summary>影設定用チェックマーク.</summary>
    [SerializeField]
    private RectTransform mMark;
    /// <summary>影の設定するメニューリスト.</summary>
    [SerializeField]
    private GameObject mList;

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        // y 0 marks none and -30 marks circle, as in the click handlers. The value is read only
        // here, so later outside changes to shadowOn do not move the mark.
        bool shadowOn = Wmt_ConfigWindowSetting.context.config.shadowOn;
        if (!shadowOn)
        {
            mMark.anchoredPosition = new Vector2(0, 0);
        }
        else
        {
            mMark.anchoredPosition = new Vector2(0, -30);
        }
    }

    /// <summary>
    /// アイテムに入った時.
    /// </summary>
    public void OnEnterItem()
    {
        mList.SetActive(true);
    }

    /// <summary>
    /// リストをやめた時.
    /// </summary>
    public void OnExitList()
    {
        mList.SetActive(false);
    }

    /// <summary>
    /// なしを選んだ時.
    /// </summary>
    public void OnClickNone()
    {
        mMark.anchoredPosition = new Vector2(0, 0);
        Wmt_ConfigWindowSetting.context.config.shadowOn = false;
        Wmt_ConfigWindowSetting.inst.RefreshShadow();
        OnExitList();
    }

    /// <summary>
    /// 円影を選んだ時.
    /// </summary>
    public void OnClickCircle()
    {
        mMark.anchoredPosition = new Vector2(0, -30);
        Wmt_ConfigWindowSetting.context.config.shadowOn = true;
        Wmt_ConfigWindowSetting.inst.RefreshShadow();
        OnExitList();
    }

}
