using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Progress window shown at the title while subscribed workshop items download and while the
/// wrestler texture cache is made (Menu_Title).
/// </summary>
public class Menu_Workshop_Downloading : Menu_Workshop_MenuBase
{
    [SerializeField]    // タイトル
    private Text m_TitleText;

    [SerializeField]    // 進捗 (n / max)
    private Text m_ProgressText;

    [SerializeField]    // 進捗バー
    private Slider m_ProgressBar;

    public void SetTitleText(string text)
    {
        if (m_TitleText != null)
        {
            m_TitleText.text = text;
        }
    }

    /// <summary>
    /// Shows progress of max done (SteamWorkshop_UGC.InstallItemProgress).
    /// </summary>
    public void ProgressUpdate(uint progress, uint max)
    {
        if (m_ProgressText != null)
        {
            m_ProgressText.text = string.Format("{0} / {1}", progress, max);
        }
        if (m_ProgressBar != null)
        {
            m_ProgressBar.value = max == 0 ? 1f : (float)progress / max;
        }
    }
}
