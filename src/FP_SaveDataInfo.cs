/*
 * Detail panel for one save entry. Awake fills the seven title labels under BasePlane/Param and
 * caches one value-label object per SaveDataInfo slot, looking them up by name. UpdateInfo writes
 * localized text from an FP_SaveFileInfo into those objects, falling back to Clear when given
 * null. Show only toggles the panel's active state.
 */
using UnityEngine;

public class FP_SaveDataInfo : MonoBehaviour
{
    public static FP_SaveDataInfo inst;

    public enum SaveDataInfo
    {
        /// <summary>
        /// Values index saveDataInfoText and must stay in the same order as
        /// SaveDataInfoTextObjName.
        /// </summary>
        Pariod,  //残り期間
        Country,  //斡旋可能な国
        MP,  //市場価値
        Popularity,  //人気(Praia/EUN/US/無所属)
        Stype,  //スタイル
        Rank,  //総合ランキング
        Diff,  //難易度
        Match,  //進行中のカードのidx
        Num
    }
    /// <summary>
    /// Object names matched to SaveDataInfo by position; the Match slot uses "title7" while the
    /// others use org_N.
    /// </summary>
    static string[] SaveDataInfoTextObjName =
    {
        "org_0" ,  //残り期間
        "org_1" ,  //斡旋可能な国
        "org_2" ,  //市場価値
        "org_3" ,  //人気(Praia/EUN/US/無所属)
        "org_4" ,  //スタイル
        "org_5" ,  //総合ランキング
        "org_6" ,  //難易度
        "title7" , //進行中のカードのidx
    };

    [SerializeField]
    UILabel[] _TextList;

    GameObject[] saveDataInfoText;

    void Awake()
    {
        // Each Awake overwrites inst, so the most recently woken panel is the one referenced.
        inst = this;
        int lang = (int)SaveData.GetLanguage();
        Transform ParamTop = gameObject.transform.Find("BasePlane/Param").transform;
        // Only titles 0 to 6 are set; the Match slot has no title of its own here.
        for (int i = 0; i <= 6; i++)
        {
            GameObject go = ParamTop.Find("title" + i).gameObject;
            Ngui_Lib.setText(go, FP_StringData.FP_SaveDataInfo_Title[lang,i]);
        }

        saveDataInfoText = new GameObject[(int)SaveDataInfo.Num];
        for (int i = 0; i < (int)SaveDataInfo.Num;i++)
        {
            saveDataInfoText[i] = ParamTop.Find(SaveDataInfoTextObjName[i]).gameObject;
        }
    }

    public void Show(bool sw)
    {
        gameObject.SetActive(sw);
    }

    public void Clear()
    {
        // Slots 0 to 6 show "--" and the in-progress line is blanked.
        for(int i = 0;i <= 6;i++)
        {
            Ngui_Lib.setText(saveDataInfoText[i], "--");
        }
        Ngui_Lib.setText(saveDataInfoText[(int)SaveDataInfo.Match], "");
    }

    public void UpdateInfo(FP_SaveFileInfo fi)
    {
        if (fi == null)
        {
            Clear();
            return;
        }

        int lang = (int)SaveData.GetLanguage();

        //残り期間
        string str = string.Format(FP_StringData.FP_SaveDataInfo_ElapsedPeriod[lang], fi.remainingYear , fi.remainingMonth );
        Ngui_Lib.setText(saveDataInfoText[(int)SaveDataInfo.Pariod], str);

        //斡旋可能な国
        //自分の国
        Ngui_Lib.setText(saveDataInfoText[(int)SaveDataInfo.Country], FP_StringData.GetCountryString(fi.homeTerritory));

        //市場価値
        str = FP_StringData.GetMoneyString(fi.mp, true);
        Ngui_Lib.setText(saveDataInfoText[(int)SaveDataInfo.MP], str);

        //人気(Praia/EUN/US/無所属)
        str = string.Format("{0}/{1}/{2}/{3}", StringData.Rank[(int)fi.popularity[(int)FP_Area.Praia]], StringData.Rank[(int)fi.popularity[(int)FP_Area.EUN]], StringData.Rank[(int)fi.popularity[(int)FP_Area.US]], StringData.Rank[(int)fi.popularity[(int)FP_Area.Independent]]);
        Ngui_Lib.setText(saveDataInfoText[(int)SaveDataInfo.Popularity], str);

        //スタイル
        string tmp = FP_StringData.FP_Style[(int)SaveData.inst.optionSettings.language,(int)fi.style];
        Ngui_Lib.setText(saveDataInfoText[(int)SaveDataInfo.Stype], tmp);

        //総合ランキング
        if (fi.remainingYear > 1)
            Ngui_Lib.setText(saveDataInfoText[(int)SaveDataInfo.Rank], fi.totalRank.ToString());
        else
            Ngui_Lib.setText(saveDataInfoText[(int)SaveDataInfo.Rank], "--"); 

        //難易度
        Ngui_Lib.setText(saveDataInfoText[(int)SaveDataInfo.Diff], FP_StringData.FP_Difficulty[lang,(int)fi.difficulty]);

        //進行中
        if (fi.matchCardIdx >= 0)
        {
            str = string.Format(FP_StringData.FP_SaveDataInfo_MatchInProgress[lang], fi.matchCardIdx + 1);
            Ngui_Lib.setText(saveDataInfoText[(int)SaveDataInfo.Match], str);
        }
        else
        {
            Ngui_Lib.setText(saveDataInfoText[(int)SaveDataInfo.Match], "");
        }
    }
}
