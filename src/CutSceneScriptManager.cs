/*
 * Builds cut-scene command lists from tab-separated text assets under Resources and keeps them in
 * memory for later lookup by index. Awake stores this component as the static instance and loads
 * six tutorial scripts in order, so the index passed to GetScript is the script's number minus
 * one. For each file, LoadScript skips rows until the command column reads "Start". It turns each
 * later row with a known command into a command record, carrying any row label onto the next
 * record, and stops after an End command. ResolveLabel then replaces jump labels with positions
 * inside the same record array before the array is stored.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class CutSceneScriptManager : MonoBehaviour {
	public static CutSceneScriptManager inst;

	//スクリプトファイルのディレクトリ
	private const string ScriptDir = "Script/";
	
	//CSVの区切り文字
	private const char Delimiter = '\t';	//タブ
	
	/// <summary>
	/// Each element is one parsed script; its position matches load order, so TutorialScript1 sits
	/// at 0 and TutorialScript6 at 5.
	/// </summary>
	private List<CutSceneScriptCommandData[]>	scriptList = new List<CutSceneScriptCommandData[]>();
#region "Singleton"
	public static CutSceneScriptManager GetInst(){
		return inst;
	}
	
	void	Awake() {
		inst = this;


        //今はチュートリアルしか無い
        float start = Time.realtimeSinceStartup;
        // File names run TutorialScript1 to TutorialScript6, giving i + 1 rather than i.
        for (int i = 0; i < 6; i++)
        {
            string fn = ScriptDir + "TutorialScript" + (i + 1);
            LoadScript(fn);
        }
        float sub = Time.realtimeSinceStartup - start;
    }

#endregion	
	/// <summary>
	/// Scans linearly and returns the position of the first command whose label matches, or -1 when
	/// no command carries it; the result indexes the parsed array, not the text file's rows.
	/// </summary>
	public int	LabelToLine(
		CutSceneScriptCommandData[]	cmd_list,
		string						label
	) {
		for(int i = 0;i < cmd_list.Length;i++) {
			CutSceneScriptCommandData c = cmd_list[i];
			if(string.Equals(c.label, label)) {
				return	i;
			}
		}
		return	-1;
	}
	
	/// <summary>
	/// Only non-empty destination slots among the three are resolved, so unused slots keep whatever
	/// op_JumpDest already held; a label with no match stores -1.
	/// </summary>
	public void	ResolveLabel(CutSceneScriptCommandData[] cmd_list) {
		for(int i = 0;i < cmd_list.Length;i++) {
			CutSceneScriptCommandData c = cmd_list[i];
			for(int j = 0;j < 3;j++) {
				if(string.IsNullOrEmpty(c.destLabel[j])) {
					continue;
				}
				// Labels are searched only within the same script, so a jump cannot reach another
				// file.
				c.op_JumpDest[j] = LabelToLine(cmd_list,c.destLabel[j]);
			}
		}
	}
	
	void	LoadScript(string fn) {
		
		// Resources.Load takes a path under a Resources folder without extension; if the asset is
		// missing or not text, the cast yields null and the next line throws.
		TextAsset	text_asset = Resources.Load(fn) as TextAsset;
		
		StringReader	reader = new StringReader(text_asset.text);
		
		bool	read_start = false;
		
		List<CutSceneScriptCommandData>	scrList = new List<CutSceneScriptCommandData>();
		
		string	currentLabel = null;
		
		int		line = 0;
		
		while(reader.Peek() > -1) {
			//CSVから1行文読み込む
			string	data = reader.ReadLine();
			line++;
			//タブ区切りで配列にする
			string[]	tuple = data.Split(Delimiter);
			
			//Startラベルが来たら読み込み開始
			if(read_start == false && string.Equals(tuple[2],"Start")) {
				// The Start row itself is not skipped and goes through the parsing below, so it
				// becomes a command too if its text is a registered command.
				read_start = true;
			}
			
			if(read_start == false) {
				continue;
			}
			
			// A label is held until a row with a valid command consumes it, so a label on a row
			// with an empty command column attaches to the next command.
			if(string.IsNullOrEmpty(tuple[1]) == false) {
				currentLabel = tuple[1];
			}
			
			//コマンド文字列の取得
			try {
				// Rows with an empty command column produce no record but keep any pending label.
				if(string.IsNullOrEmpty(tuple[2])) {
					continue;
				}
			}
			catch(System.Exception) {
			}
			
			//スクリプトコマンドの文法のマネージャから、構文をスクリプトフォーマットとして取得する
			ScriptCommandFormat	f = ScriptCommandFormatList.GetScriptCommandFormat(tuple[2]);
			
			//不正なコマンドの場合は無視
			if(f == null) {
				continue;
			}
			
			//パースした命令列
			CutSceneScriptCommandData	com = new CutSceneScriptCommandData();
			// Clearing the pending label after use means each label marks exactly one command.
			if(!string.IsNullOrEmpty(currentLabel)) {
				com.label = currentLabel;
				currentLabel = null;
			}
			com.command = f.command;
			//文法で指定されたオペランドに合わせてデータを取り出す
			for(int j = 0;j < 7;j++) {
				// Operand j comes from column j + 3, and the format decides the slot; for example
				// a format whose operandKind[0] is Int0 parses column 3 into op_Int[0]. Several
				// kinds write the same slot, so a later one overwrites an earlier one.
				switch(f.operandKind[j]) {
					case	ScriptOperandKind.Null:				//パラメータ不要
						break;
					case	ScriptOperandKind.Int0:				//テキストを数値変換して格納する	(Int0)
						com.op_Int[0] = int.Parse(tuple[j + 3]);
						break;
					case	ScriptOperandKind.Int1:				//テキストを数値変換して格納する	(Int1)
						com.op_Int[1] = int.Parse(tuple[j + 3]);
						break;
					case	ScriptOperandKind.Int2:				//テキストを数値変換して格納する	(Int2)
						com.op_Int[2] = int.Parse(tuple[j + 3]);
						break;
					case	ScriptOperandKind.Float0:			//テキストを数値変換して格納する	(Float0)
						// Invariant culture makes "1.5" parse the same whatever the machine's
						// locale; malformed numbers throw and abort the load.
						com.op_Float[0] = float.Parse(tuple[j + 3], System.Globalization.CultureInfo.InvariantCulture);
						break;
					case	ScriptOperandKind.Float1:			//テキストを数値変換して格納する	(Float1)
						com.op_Float[1] = float.Parse(tuple[j + 3], System.Globalization.CultureInfo.InvariantCulture);
						break;
					case	ScriptOperandKind.String0:			//テキストを格納する				(String0)
						com.op_Text[0] = Misc.ModifyCSVText(tuple[j + 3]);
						break;
					case	ScriptOperandKind.String1:			//テキストを格納する				(String1)
						com.op_Text[1] = Misc.ModifyCSVText(tuple[j + 3]);
						break;
					case	ScriptOperandKind.PlayerControllerKind_Int1:
						com.op_Int[1] = (int)ScriptCommandFormatList.ParseOp_PlayerControllerKind(tuple[j + 3]);
						break;
					case	ScriptOperandKind.HitSkillKind_Int1:
						com.op_Int[1] = (int)ScriptCommandFormatList.ParseOp_HitSkillKind(tuple[j + 3]);
						break;
					case	ScriptOperandKind.Label0:
						com.destLabel[0] = tuple[j + 3];
						break;
					case	ScriptOperandKind.Label1:
						com.destLabel[1] = tuple[j + 3];
						break;
					case	ScriptOperandKind.Label2:
						com.destLabel[2] = tuple[j + 3];
						break;
				}
			}
			scrList.Add(com);

			// The End command is kept as the last record, and any rows after it are never read.
			if(com.command == CutSceneScriptCommand.End) {
				break;
			}
		}
		
		CutSceneScriptCommandData[]	script = scrList.ToArray();
		// Labels are resolved on the final array so jump targets match the indexes the player of
		// the script will see.
		ResolveLabel(script);
		scriptList.Add(script);
		
		// The parsed records no longer need the text asset, so its memory is released.
		Resources.UnloadAsset(text_asset);

	}
	
	/// <summary>
	/// idx follows load order from Awake; an index outside 0 to 5 throws.
	/// </summary>
	public CutSceneScriptCommandData[]	GetScript(int idx) {
		return	scriptList[idx];
	}
}
