/*
 * Rewrites display text so that placeholder tokens name the player's buttons.
 * ReplaceKeyWordsOfButtons swaps bracketed action keywords for short labels in the saved language.
 * ChangeCommandName swaps angle-bracket tokens for the names of the gamepad buttons remapped to
 * each action. That second path depends on static state set by InitPad: key_list is null before
 * InitPad runs or when no pad was connected, and plain letters are kept in that case. Otherwise
 * key_list holds the button list that Get_PS4ButtonName searches, and pad_no picks whose remap
 * data is read. InitPad therefore has to run before ChangeCommandName for gamepad names to appear.
 */
using RewiredConsts;
using System;
using System.Collections.Generic;
using UnityEngine;

//コマンド文字列を変更して表示するためのクラス
public class ChangeCommand
{
	static PadPort pad_no;      //コネクトされているコントローラー
	static List<RemappableButton> key_list;  // キーコンフィグリスト

	/// <summary>
	/// Entries match the columns of SteamButtonName by position, and the ConfigRemapGamePad value
	/// is the index into both, so a new keyword needs a label at the same position in every row.
	/// </summary>
	static string[] KeyWordTable = new string[]{
		"[SmlMove]",
		"[MedMove]",
		"[BigMove]",
		"[Run]",
		"[Breathe]",
		"[3Dwalk]",
		"[Pinfall]",
	};

	/// <summary>
	/// The first index is the language number from SaveData and the second is the action; only rows
	/// 0 and 1 exist, so any other language number is out of range.
	/// </summary>
	static string[,] SteamButtonName = new string[,]
	{
		{
			"(小技)", "(中技)", "(大技)", "(走り)", "(呼吸)", "(特移)", "(押込)"
		},
		{
			"(SML)", "(MED)", "(BIG)", "(RUN)", "(BRH)", "(3D)", "(PIN)"
		}
	};
	
	///////////////////////////////////////////////////////////////////////////////////////////
	// ボタンフォーマット変更
	///////////////////////////////////////////////////////////////////////////////////////////
	public static string ReplaceKeyWordsOfButtons(string text)
	{
		// Null and empty both give an empty string, so callers never get null back.
		if (string.IsNullOrEmpty(text))
		{
			return string.Empty;
		}

		List<RemappableButton> btn_list = GamePadMan.GetRemappableButtonList(PadPort.Pad1);

		// Walks the action values upward from Attack_L while their numbers stay below the keyword
		// count, replacing each keyword in turn.
		for (ConfigRemapGamePad i = ConfigRemapGamePad.Attack_L; (int)i < KeyWordTable.Length; i++)
		{
			text = ReplaceKeyWordsOfButtons(text, btn_list, i);
		}

		return text;
	}

	public static string ReplaceKeyWordsOfButtons( string text, List<RemappableButton> btn_list, ConfigRemapGamePad act  )
    {
		// The language is read on every call, so a changed setting shows in the next text built.
		int lang = (int)SaveData.GetLanguage();

        string btn_name = SteamButtonName[ lang, (int)act ];

        // string.Replace swaps every occurrence, e.g. "[Run] then [Run]" becomes "(RUN) then
        // (RUN)" in language 1.
        return text.Replace(KeyWordTable[ (int)act  ], btn_name );
    }

	///////////////////////////////////////////////////////////////////////////////////////////
	// コマンド文字列(X,O,B,Y)をボタン画像に置き換えるよ
	///////////////////////////////////////////////////////////////////////////////////////////
	public static string ChangeCommandName( string command )
	{
		string ret = command;

		// Each pass replaces only the first occurrence of each token, so the loop repeats until a
		// pass finds none; a text with two <X> tokens needs two passes.
		while(true)
		{
			int flg_Sw = 0;

			//Ｘボタン
			int n = ret.IndexOf("<X>");
			if( n >= 0 )
			{
				// Removes exactly the three characters of the token, then inserts the replacement
				// at the same index.
				ret = ret.Remove(n, 3);
				if((key_list == null))
				{
					//Keyboard時は置き換えなし
					ret = ret.Insert(n, "X");
				}
				else
				{
					// The saved remap entry for this action gives a button id, which
					// Get_PS4ButtonName turns into a display name.
					int ctrl_num = SaveData.GetInst().remapData_GamePad[(int)pad_no].remapData[(int)ConfigRemapGamePad.Attack_L];
					ret = ret.Insert(n, Get_PS4ButtonName(ctrl_num));
				}
				flg_Sw++;
			}


			//Ｏボタン
			 n = ret.IndexOf("<A>");
			if( n >= 0 )
			{
				ret = ret.Remove(n, 3);
				if ((key_list == null))
				{
					//Keyboard時は置き換えなし
					ret = ret.Insert(n, "A");
				}
				else
				{
					int ctrl_num = SaveData.GetInst().remapData_GamePad[(int)pad_no].remapData[(int)ConfigRemapGamePad.Attack_S];
					ret = ret.Insert(n, Get_PS4ButtonName(ctrl_num));
				}
				flg_Sw++;
			}

			//Bボタン
			 n = ret.IndexOf("<B>");
			if( n >= 0 )
			{
				ret = ret.Remove(n, 3);
				if ((key_list == null))
				{
					//Keyboard時は置き換えなし
					ret = ret.Insert(n, "B");
				}
				else
				{
					int ctrl_num = SaveData.GetInst().remapData_GamePad[(int)pad_no].remapData[(int)ConfigRemapGamePad.Attack_B];
					ret = ret.Insert(n, Get_PS4ButtonName(ctrl_num));
				}
				
				flg_Sw++;
			}

			//Yボタン
			 n = ret.IndexOf("<Y>");
			if( n >= 0 )
			{
				ret = ret.Remove(n, 3);
				if ((key_list == null))
				{			//Keyboard時は置き換えなし
					ret = ret.Insert(n, "Y");
				}
				else
				{
					int ctrl_num = SaveData.GetInst().remapData_GamePad[(int)pad_no].remapData[(int)ConfigRemapGamePad.Attack_A];
					ret = ret.Insert(n, Get_PS4ButtonName(ctrl_num));
				}
				
				flg_Sw++;
			}

			//RBボタン
			 n = ret.IndexOf("<RB>");
			if( n >= 0 )
			{
				ret = ret.Remove(n, 4);
				if ((key_list == null))
				{			//Keyboard時は置き換えなし
					ret = ret.Insert(n, "RB");
				}
				else
				{
					int ctrl_num = SaveData.GetInst().remapData_GamePad[(int)pad_no].remapData[(int)ConfigRemapGamePad.Dash];
					ret = ret.Insert(n, Get_PS4ButtonName(ctrl_num));
				}
				
				flg_Sw++;
			}

			//RTボタン
			 n = ret.IndexOf("<Right Trigger>");
			if( n >= 0 )
			{
				// 15 is the length of the token "<Right Trigger>".
				ret = ret.Remove(n, 15);
				if ((key_list == null))
				{			//Keyboard時は置き換えなし
					ret = ret.Insert(n, "Right Trigger");
				}
				else
				{
					int ctrl_num = SaveData.GetInst().remapData_GamePad[(int)pad_no].remapData[(int)ConfigRemapGamePad.Breath];
					ret = ret.Insert(n, Get_PS4ButtonName(ctrl_num));
				}
				
				flg_Sw++;
			}

			if( flg_Sw == 0 )
			{
				break;
			}
		}

		return ret;
		
					}

	///////////////////////////////////////////////////////////////////////////////////////////
	// コントローラー初期化（初回起動時用処理）
	///////////////////////////////////////////////////////////////////////////////////////////
	public static void InitPad( PadPort pad = PadPort.Pad1 )
	{
		//コントローラーが繋がってない場合はリストを削除
		if (!GamePadMan.IsPadConnected(pad))
		{
			// With no pad connected, key_list becomes null, which switches ChangeCommandName to
			// plain letters; pad_no keeps its previous value.
			if((key_list != null))
			{
				key_list.Clear();
			}
			key_list = null;
			return;
		}

		key_list = GamePadMan.GetRemappableButtonList( pad );
		pad_no = pad;
	}

	
	///////////////////////////////////////////////////////////////////////////////////////////
	// 数値→ボタン名変換処理
	///////////////////////////////////////////////////////////////////////////////////////////
	static string Get_PS4ButtonName( int num )
	{
		string name = string.Empty;
		// Linear search by buttonId; when no entry matches, name stays empty and the empty string
		// is what gets converted.
		for (int j = 0; j < key_list.Count; j++)
		{
			if (num == key_list[j].buttonId)
			{
				name = key_list[j].buttonName;
				break;
			}
		}

		return Dialog_KeyConfig.ConvertToPS4ButtonName( name );
	}
}
