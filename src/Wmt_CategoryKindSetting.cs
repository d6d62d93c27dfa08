using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dropdown of the move's kind (SkillTypeEnum); the animation bank panel names its slots by it.
/// </summary>
public class Wmt_CategoryKindSetting : MonoBehaviour
{
    [SerializeField()]
    private Dropdown mDrop = null;

    private List<string> mOpsKind = null;

    private static Wmt_CategoryKindContext mCategoryKindContext = null;//!< 設定データ

    private void Start()
    {
        mCategoryKindContext = new Wmt_CategoryKindContext();

        mOpsKind = new List<string>();
        for (int i = 0; i < (int)SkillTypeEnum.Num; i++)
        {
            mOpsKind.Add(((SkillTypeEnum)i).ToString());
        }

        mDrop.AddOptions(mOpsKind);
        ChangeKind();
    }

    /// <summary>
    /// Stores the index and the shown caption of the current dropdown choice, and renames the
    /// animation slots for it.
    /// </summary>
    public void ChangeKind()
    {
        mCategoryKindContext.value = mDrop.value;
        mCategoryKindContext.kind = mDrop.captionText.text;
        if (Wmt_AnimBankSetting.inst != null && Wmt_AnimBankSetting.context != null)
        {
            for (int bankNo = 0; bankNo < 4; bankNo++)
            {
                Wmt_AnimBankSetting.inst.SetBankName(bankNo);
            }
        }
    }

    /// <summary>
    /// 設定の初期化（前回使ったものをセットする
    /// </summary>
    public void InitializeInfoBackUp()
    {
        mDrop.value = mCategoryKindContext.value;
    }

    public static Wmt_CategoryKindContext Context
    {
        get
        {
            return mCategoryKindContext;
        }
    }
}
