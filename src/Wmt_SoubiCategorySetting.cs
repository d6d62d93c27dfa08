/*
 * Fills a dropdown with skill category names. It records the chosen index and caption in a static
 * context that other code reads through Context.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Wmt_CategoryKindContext
{
    public int value;
    public string kind;

    public Wmt_CategoryKindContext()
    {
        this.value = 0;
        this.kind = string.Empty;
    }
}

public class Wmt_SoubiCategoryContext
{
    public int value;
    public string cate;

    public Wmt_SoubiCategoryContext()
    {
        this.value = 0;
        this.cate = string.Empty;
    }
}

public class Wmt_SoubiCategorySetting : MonoBehaviour
{
    [SerializeField()]
    private Dropdown mDrop = null;

    private List<string> mOpsTex = null;

    /// <summary>
    /// Shared by all instances and null until a Start has run; each Start replaces it.
    /// </summary>
    private static Wmt_SoubiCategoryContext mSoubiCategoryContext = null;//!< 設定データ

    private void Start()
    {
        mSoubiCategoryContext = new Wmt_SoubiCategoryContext();

        mOpsTex = new List<string>();
        // Names run from Stand_X up to value 45. AddOptions appends them after any options already
        // in the dropdown.
        for (int i = (int)SkillCategory.Stand_X; i < 46; i++)
        {
            mOpsTex.Add(SkillCategoryData.GetSkillCategoryName((SkillCategory)i));
        }

        mDrop.AddOptions(mOpsTex);
        // Captures the initial selection, so Context is filled before the user changes anything.
        ChangeCate ();
    }

    public void ChangeCate()
    {
        mSoubiCategoryContext.value = mDrop.value;
        mSoubiCategoryContext.cate = mDrop.captionText.text;
    }

    /// <summary>
    /// 設定の初期化（前回使ったものをセットする
    /// </summary>
    public void InitializeInfoBackUp()
    {
        // Restores the last stored index, which requires Start to have created the context.
        mDrop.value = mSoubiCategoryContext.value;
    }

    public static Wmt_SoubiCategoryContext Context
    {
        get
        {
            return mSoubiCategoryContext;
        }
    }
}
