/*
 * Holds the import menu's strings in two parallel arrays, Japanese and English, and returns one by
 * casting a USBImportText value to an index. The language is read from the saved options on every
 * call, so a change applies at the next lookup. Both arrays must match the enum's order and count;
 * a new text needs an entry at the same position in each.
 */
using System.Linq;

public class USBImportTextResource {
	#region[Japanese]
	/// <summary>
	/// Entries are positional and the inline comments name the slot each serves.
	/// DialogTextImportProgress carries {0}, {1} and {2} placeholders, so it is a format template,
	/// not finished text. The bracketed tags around DialogTextImport03 are label markup and must
	/// stay paired.
	/// </summary>
	private static readonly string[] TextJP = {
		 /*USBImportText.WindowTitleImport */ "MP3をインポート" 
		,/*USBImportText.WindowTitleDelete */ "BGMを削除" 
		,/*USBImportText.WindowTitleDeleteAll */ "BGMを全て削除" 
		,/*USBImportText.WindowTitleReturn */ "戻る" 
		, /*USBImportText.GuideTextImport */ "PlayStation®4に接続されているUSBストレージ機器からMP3ファイルをインポートします。"
		, /*USBImportText.GuideTextDelete */ "インポート済のBGMをリストから選んで削除します。"
		, /*USBImportText.GuideTextDeleteAll */ "インポート済のBGMを全て削除します。"
		, /*USBImportText.GuideTextReturn */ "メインメニューに戻ります。"
		, /*USBImportText.DialogTextDelete */ "削除するBGMをリストから選んでください。"
		, /*USBImportText.DialogTextImportProgress */ "USBストレージ機器からMP3ファイルをインポートしています。\nインポート中はUSBストレージ機器を抜かないでください。\n\n{0}\n\n[{1}/{2}]" 
		, /*USBImportText.DialogTextImportDevice */ "USBストレージ機器が\nPlayStation®4に接続されていません。"
		, /*USBImportText.DialogTextImportFileData */ "USBストレージ機器またはMP3ファイルが\nインポート可能な状態ではありません。"
		, /*USBImportText.DialogTextDeleteWarning */ "このBGMを削除します。\nよろしいですか？"
		, /*USBImportText.DialogTextImport01 */ "PlayStation®4に接続されているUSBストレージ機器から\nMP3ファイルをインポートします。"
		, /*USBImportText.DialogTextImport02 */ "MP3ファイルを保存しておくUSBストレージ機器のフォルダ：\n\n\n\n使用可能なMP3ファイル："
		, /*USBImportText.DialogTextImport03 */ "[88FFFF]\n\n" + "MUSIC\\FPW" + "\n\n\n\n[サンプリング周波数] " + "32000/44100/48000Hz" + "\n[ビットレート] " + "96/112/128/160/192/224/256/320kbps" + "\n[コーデック] " + "MPEG1Layer3" + "\n[最大ファイルサイズ] " + "5MB" + "\n[最大ファイル数] " + "40曲" + "[-]"
		, /*USBImportText.DialogTextImport04 */ "MP3ファイルと同じ名前のインポート済BGMは\nインポートを開始すると上書きされます。"
		, /*USBImportText.DialogTextImportStart */ "MP3ファイルのインポートを開始してよろしいですか？" 
		, /*USBImportText.DialogTextDeleteAll01 */ "インポート済のBGMを全て削除すると\nインポート済のBGMを設定していたレスラーの入場曲や\n試合中のBGMは初期状態に戻ります。"
		, /*USBImportText.DialogTextDeleteAll02 */ "インポート済のBGMを全て削除してよろしいですか？"
		, /*USBImportText.DialogTextMaxFileSize */ "すでに最大ファイル数の\nMP3ファイルがインポートされています。" + "\n" + "\n" + "新たに追加するには\nインポート済のBGMを削除してください。"
		, /*USBImportText.DialogButtonCancel */ "キャンセル" 
		, /*USBImportText.DialogButtonOK */ "決定" 
	};
	#endregion
	#region[English]
	/// <summary>
	/// This array keeps the same order as TextJP. A missing or extra entry here shifts every later
	/// lookup in English only.
	/// </summary>
	private static readonly string[] TextEN =
	{
		/*USBImportText.WindowTitleImport*/ "Import MP3",
		/*USBImportText.WindowTitleDelete*/ "Delete Music",
		/*USBImportText.WindowTitleDeleteAll*/ "Delete All Music Files",
		/*USBImportText.WindowTitleReturn*/ "Return",
		/*USBImportText.GuideTextImport*/ "Import MP3 files from USB storage device connected to PlayStation®4.",
		/*USBImportText.GuideTextDelete*/ "Manage library of custom music imported.",
		/*USBImportText.GuideTextDeleteAll*/ "Delete entire library of custom music imported.",
		/*USBImportText.GuideTextReturn*/ "Return to Main Menu.",
		/*USBImportText.DialogTextDelete*/ "Select music files to delete.",
		/*USBImportText.DialogTextImportProgress*/ "Importing data…\nDo not remove USB storage device during transfer.\n\n{0}\n\n[{1}/{2}]",
		/*USBImportText.DialogTextImportDevice*/ "USB storage device\nnot connected to PlayStation®4.",
		/*USBImportText.DialogTextImportFileData*/ "There was an issue\nwith MP3 file specifications.\n\nUnable to import.",
		/*USBImportText.DialogTextDeleteWarning*/ "Are you sure you want to delete\nselected music files?",
		/*USBImportText.DialogTextImport01*/ "Import MP3 files from USB storage device\nconnected to PlayStation®4.",
		/*USBImportText.DialogTextImport02*/ "Source files must be placed in the following directory:\n\n\n\nRecommended MP3 file specifications are as follows:",
		/*USBImportText.DialogTextImport03*/ "[88FFFF]" + "\n" + "\n"
										+ "MUSIC\\FPW" + "\n" + "\n" + "\n" + "\n"
										+ "[Sampling Rate] " + "32000/44100/48000Hz" + "\n"
										+ "[Bit Rate] " + "96/112/128/160/192/224/256/320kbps" + "\n"
										+ "[Codec] " + "MPEG1Layer3" + "\n"
										+ "[Maximum File Size] " + "5MB" + "\n"
										+ "[Maximum Number of Files] " + "40 music files"
										+ "[-]",
		/*USBImportText.DialogTextImport04*/ "When importing a file with the same name as an existing file,\nthe existing file will be overwritten.",
		/*USBImportText.DialogTextImportStart*/ "Begin file transfer?",
		/*USBImportText.DialogTextDeleteAll01*/ "WARNING: This will delete all custom music files.\nWrestler entrance themes and match BGM settings using custom music\nwill reset to default settings.",
		/*USBImportText.DialogTextDeleteAll02*/ "Are you sure you wanted to delete all custom music?",
		/*USBImportText.DialogTextMaxFileSize*/ "You have reached the maximum number of MP3 files.\nUnable to import files.\n\nDelete existing files from top menu\nto make room for new files.",
		/*USBImportText.DialogButtonCancel*/ "Cancel",
		/*USBImportText.DialogButtonOK*/ "OK",
	};
	#endregion

	/// <summary>
	/// There is nothing to set up, since every member is static.
	/// </summary>
	public USBImportTextResource() {
	}

	public static string GetText(USBImportText Text) {
		// Only language 0 selects Japanese; every other value falls back to English. An enum value
		// past the end of the chosen array throws IndexOutOfRangeException.
		if ((int)SaveData.inst.optionSettings.language == 0) {
			return TextJP[(int)Text];
		}
		else {
			return TextEN[(int)Text];
		}
	}
}
