/*
 * Builds a localized help message telling the player where to place custom ring texture images and
 * which size limits apply, then shows it in the child Text object. It reads the language setting
 * from SaveData.inst, picks the folder and size line by decal type, and substitutes the folder
 * path into the shared message.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Rng_AlertDialog : MonoBehaviour
{

	public Rng_AlertDialog()
    {
    }

	public void SetMessage(DECAL_TYPE type)
    {
		GameObject text = transform.Find("Text").gameObject;
		string message = string.Empty;

		string data_path = Application.dataPath;
		// Drops the last path segment of Application.dataPath, so a data folder such as
		// /Games/App/App_Data becomes /Games/App, the folder the message names.
		data_path = data_path.Remove(data_path.LastIndexOf('/'));

		string[] master_message_ts = new string[2]
		{
			"リングテクスチャは追加可能です。\n「Fire Pro Wrestling World」をインストールしたフォルダの\n以下の場所に画像ファイルを追加してください。\n(1)\n使用可能なファイル形式は、以下の通りです。\npng、jpg\n",
			"You can add custom ring graphics.\nPlace image files in the game installation folder.\n(1)\nSupported formats: .png, .jpg.\n"
		};
		// The language setting indexes this array: 0 selects the Japanese text and 1 the English
		// text.
		string master_message = master_message_ts[(int)SaveData.inst.optionSettings.language];

		// A decal type not handled below leaves the message empty, so the Text is cleared.
		switch (type)
        {
			case DECAL_TYPE.TEX_MAT:
                {
					if ((int)SaveData.inst.optionSettings.language == 0)
					{
						message = master_message + "画像サイズは1024×1024以下となります。\n";
					}
                    else
                    {
						message = master_message + "Resolution:\nRing mat - 1024x1024\n";
					}

					// Swaps the "(1)" placeholder in the shared text for this type's folder, for
					// example /Games/App/Decal/Mat/.
					message = message.Replace("(1)", data_path + "/Decal/Mat/");
				}
				break;
			case DECAL_TYPE.TEX_APRON:
				{
					if ((int)SaveData.inst.optionSettings.language == 0)
					{
						message = master_message + "画像サイズは1024×128以下となります。\n";
					}
					else
					{
						message = master_message + "Resolution:\nRing skirt - 1024x128\n";
					}

					message = message.Replace("(1)", data_path + "/Decal/Apron/");
				}
				break;
			case DECAL_TYPE.TEX_CORNER:
				{
					if ((int)SaveData.inst.optionSettings.language == 0)
					{
						message = master_message + "画像サイズは1024×512以下となります。\n";
					}
					else
					{
						message = master_message + "Resolution:\nCorner Mat - 1024x512\n";
					}

					message = message.Replace("(1)", data_path + "/Decal/Cornermat/");
				}
				break;
			case DECAL_TYPE.TEX_POST:
				{
					if ((int)SaveData.inst.optionSettings.language == 0)
					{
						message = master_message + "画像サイズは1024×512以下となります。\n";
					}
					else
					{
						message = master_message + "Resolution:\nRing post - 1024x512\n";
					}

					message = message.Replace("(1)", data_path + "/Decal/Post/");
				}
				break;
		}

		text.GetComponent<Text>().text = message;
	}
}
