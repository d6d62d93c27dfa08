/*
 * Looks up the display name of a skill category for the language currently chosen in the saved
 * option settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillCategoryData
{
    /// <summary>
    /// Indexes the table by the language and then by the category, so both enum values must be in
    /// range or the lookup throws IndexOutOfRangeException.
    /// </summary>
    public static string GetSkillCategoryName(SkillCategory cat)
    {
        SaveData inst = SaveData.inst;
        // Reads SaveData.inst on every call, so a change to the language option applies to the
        // next lookup without any cached state.
        return SkillCategoryName[(int)inst.optionSettings.language, (int)cat];
    }

    /// <summary>
    /// The table has one row per language value and one column per SkillCategory value, so entries
    /// must stay in enum order. Both rows hold the same strings, so either language value returns
    /// the same name for a category.
    /// </summary>
    static string[,] SkillCategoryName = new string[,]{
        {
            "立ち（小）",
            "立ち（中）",
            "立ち（大）",
            "走り",
            "カウンター",
            "対角線串刺し",
            "対角線中央",
            "走り場外",
            "ロープ際場外",
            "場外エプロンから内",
            "駆登り飛び（立）",
            "駆登り飛び（寝）",
            "ポスト飛び",
            "金網コーナー飛び",
            "打撃応酬",
            "決め打撃",
            "組み（小）",
            "組み（中）",
            "組み（大）",
            "バック（小）",
            "バック（中）",
            "バック（大）",
            "バック返し",
            "走りダウン",
            "仰向け頭",
            "仰向け足",
            "うつ伏せ頭",
            "うつ伏せ足",
            "コーナー組み",
            "雪崩前返し",
            "雪崩後返し",
            "対エプロン組み",
            "場外エプロン組み",
            "ガード攻撃",
            "ガード返し",
            "がぶり攻撃",
            "がぶり返し",
            "バックマウント攻撃",
            "バックマウント返し",
            "フロントツープラトン",
            "フロントスリープラトン",
            "バックツープラトン",
            "バックスリープラトン",
            "コーナーツープラトン",
            "コーナースリープラトン",
            "パフォーマンス",
        },
        {
            "立ち（小）",
            "立ち（中）",
            "立ち（大）",
            "走り",
            "カウンター",
            "対角線串刺し",
            "対角線中央",
            "走り場外",
            "ロープ際場外",
            "場外エプロンから内",
            "駆登り飛び（立）",
            "駆登り飛び（寝）",
            "ポスト飛び",
            "金網コーナー飛び",
            "打撃応酬",
            "決め打撃",
            "組み（小）",
            "組み（中）",
            "組み（大）",
            "バック（小）",
            "バック（中）",
            "バック（大）",
            "バック返し",
            "走りダウン",
            "仰向け頭",
            "仰向け足",
            "うつ伏せ頭",
            "うつ伏せ足",
            "コーナー組み",
            "雪崩前返し",
            "雪崩後返し",
            "対エプロン組み",
            "場外エプロン組み",
            "ガード攻撃",
            "ガード返し",
            "がぶり攻撃",
            "がぶり返し",
            "バックマウント攻撃",
            "バックマウント返し",
            "フロントツープラトン",
            "フロントスリープラトン",
            "バックツープラトン",
            "バックスリープラトン",
            "コーナーツープラトン",
            "コーナースリープラトン",
            "パフォーマンス",
        },
    };
}
