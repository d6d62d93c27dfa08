/*
  Dialog_FPM_Data.cs
  読み込んだデータのヘッダーを作成
*/

using UnityEngine;

/// <summary>
/// Header label for a data period. It is hidden in Start and stays hidden until Open reactivates
/// it.
/// </summary>
public class Dialog_FPM_Data : AnimatorController
{
    [SerializeField]
    private UILabel _dataLabel;  // ラベル

    /*
        データセット
    */
    public void SetData(int year, int month)
    {
        // Month 0 means a whole year and shows only the year. Months 1 to 12 add a month name;
        // English looks it up as Month_EN[month - 1], so month 1 uses the first entry.
        int lang = (int)SaveData.GetLanguage();

        if (lang == 0)
        {
            // 日本語は
            if (month == 0)
            {
                _dataLabel.text = year.ToString() + FP_StringData.Years[lang];
            }
            else
            {
                _dataLabel.text = year.ToString() + FP_StringData.Years[lang] + month.ToString() + "月分";
            }
        }
        else
        {
            // 英語は
            if (month == 0)
            {
                _dataLabel.text = FP_StringData.Year[lang] + year.ToString();
            }
            else
            {
                _dataLabel.text = FP_StringData.Year[lang] + year.ToString() + "　" + FP_StringData.Month_EN[month - 1];
            }
        }
    }

    /*
        初期化
    */
    protected override void Init()
    {
        base.Init();
        // オープンのアニメーションの名前をセットしておき、あとはオープンするだけにする
        InitSetOpenAnimStr("FPM_re_mon_monkikan_in");
    }

    /*
        起動時
    */
    private void Start()
    {
        // ここで初めて非アクティブ化
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reactivates the object hidden in Start before the base open runs, so the open animation
    /// plays on an active object.
    /// </summary>
    public override void Open()
    {
        base.gameObject.SetActive(true);
        base.Open();
    }
}
