/*
 * Fills a dialog label with instructions for adding custom music, in Japanese or English, followed
 * by the path of a BGM folder next to the game's data folder. Awake writes the match-music
 * version, and ChangeText later overwrites the label with the theme-music version.
 */
using UnityEngine;

/// <summary>
/// BGM追加方法説明画面の制御を行うクラス
/// </summary>
public class Dialog_BGM_SettingInfo : MonoBehaviour
{
    //------------------
    /// show match music info
    //------------------
    void Awake()
    {
        GameObject obj_text;
        UILabel lable;

        // The label is a direct child of this object, found by name.
        obj_text = transform.Find("Dialog_BgmSetting_Text").gameObject;
        lable = obj_text.GetComponent<UILabel>();

        string sentence = string.Empty;


        // Only JP gets the Japanese text; every other language gets English.
        if (SaveData.inst.optionSettings.language == Language.JP)
        {
            sentence = "試合中BGMは追加可能です。\n" +
                "\n" +
                "「Fire Pro Wrestling World」をインストールしたフォルダの\n" +
                "以下の場所に音楽ファイルを追加してください。\n" +
                "対応フォーマットは「mp3」「wav」「ogg」です。\n" +
                "\n";
        }
        else
        {
            sentence = "You can add custom match music.\n" +
                    "Place the music files into the game installation folder.\n" +
                    "Supported formats: .mp3, .wav, .ogg.\n" +
                    "\n";
        }

        // Application.dataPath ends in the data folder, so cutting at the last '/' leaves its
        // parent. For example, Root/Game_Data becomes Root, and then /BGM is appended.
        string path = Application.dataPath;
        path = path.Remove(path.LastIndexOf('/'));
        path += "/BGM";

        sentence += path;
        lable.text = sentence;
    }

    //------------------
    /// change text to theme music info
    //------------------
    public void ChangeText()
    {

        GameObject obj_text;
        UILabel lable;

        obj_text = transform.Find("Dialog_BgmSetting_Text").gameObject;
        lable = obj_text.GetComponent<UILabel>();

        string path = Application.dataPath;
        path = path.Remove(path.LastIndexOf('/'));
        path += "/BGM";

        // Japanese sets the text and returns early; every other language falls through to English.
        if (SaveData.inst.optionSettings.language == Language.JP)
        {
            lable.text = "テーマ曲は追加可能です。\n" +
                "\n" +
                "「Fire Pro Wrestling World」をインストールしたフォルダの\n" +
                "以下の場所に音楽ファイルを追加してください。\n" +
                "対応フォーマットは「mp3」「wav」「ogg」です。\n" +
                "\n";

            lable.text += path;
            return;
        }

        lable.text = "You can add custom theme music.\n" +
                "Place the music files into the game installation folder.\n" +
                "Supported formats: .mp3, .wav, .ogg.\n" +
                "\n";

        lable.text += path;
    }
}
