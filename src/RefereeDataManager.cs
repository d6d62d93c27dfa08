/*
 * Loads the preset referee table from a CSV resource into a list of PresetRefereeInfo when the
 * component wakes, then answers lookups by referee ID, list position or costume file name. Awake
 * stores the component in the static inst field that GetInst returns, so callers see null until
 * Awake has run. GetRefereeParam sends IDs either to the presets held here or to edited referees
 * kept in save data. SetDefaultRefereeData seeds an edited referee from one preset and a preset
 * costume.
 */
using UnityEngine;

using System;


using System.Collections.Generic;

using System.IO;



/// <summary>

/// レフェリーデータマネージャ

/// </summary>

public class RefereeDataManager : MonoBehaviour

{

	// インスタンス

	public static RefereeDataManager inst = null;



	// 入力パラメータリスト

	public List <PresetRefereeInfo> refereeList = new List <PresetRefereeInfo>();
	


	/// <summary>
	/// Returns null until Awake has assigned inst.
	/// </summary>
	public static RefereeDataManager GetInst()

	{

		return inst;

	}



	/// <summary>

	/// 起動

	/// </summary>

	public void Awake()

	{

		// The most recently woken component replaces any earlier instance.
		inst = this;



		// 各テーブルをロードする

		LoadRefereeParam();




		// 言語設定をパラメータテーブルに反映

		ApplyLanguageSetting(Language.JP);


	}


	// レフェリー名をローカリゼーション対象言語からセットする

	public void ApplyLanguageSetting(Language language)

	{
		// レフェリー名を更新
		foreach(var param in refereeList)
		{
			// Overwrites each referee's display name with the entry of its name array at the
			// language's integer value; loading first set it to name[1].
			param.param.name = param.name[(int)language];
		}
	}

	// パラメータテーブルを1つの値として返す
	private static int Parse_RefereeParam (string s)
	{
		// An empty cell yields 0.
		if (string.IsNullOrEmpty(s))
		{// 0の場合は''空文字として記述する
			return 0;
		}

		// 2文字目が空白でなければパラメータが入れられていないものを無視
		if (!s.Substring (1, 1).Equals (" ")) return 0;

		
		int val = 0;
		try {
			// Only the first character is parsed, so "3 x" gives 3, while "a x" throws into the
			// catch and gives 0.
			val = int.Parse (s.Substring (0, 1));
			return val;
		} catch {
			// エラーリターン
			return 0;
		}
	}
	// プリセットされているレフェリーの数を返却する
	public static int CountPresetRefereeNum ()
	{
		// Works without an instance: skips the header and counts rows until a row whose first cell
		// is "end" or the end of text, the same rows LoadRefereeParam turns into list entries.
		TextAsset csv = Resources.Load ("DataBase/RefereeData") as TextAsset;
		StringReader reader = new StringReader (csv.text);
		reader.ReadLine ();
		int num = 0;
		while (reader.Peek () > -1) {
			string line = reader.ReadLine ();
			string[] values = line.Split (',');
			if (values [0].Equals("end")) break;
			num++;
		}
		return num;
	}

	///------------------
	/// レフェリーパラメータテーブルをロードする
	///------------------
	void LoadRefereeParam ()
	{
		float t_start = Time.realtimeSinceStartup;
		TextAsset csv = Resources.Load ("DataBase/RefereeData") as TextAsset;
		StringReader reader = new StringReader (csv.text);
		reader.ReadLine ();			// 先頭行は読み飛ばし

		while (reader.Peek () > -1) {
			int n = 0;
			string line = reader.ReadLine ();
			string[] values = line.Split (',');
			// A row whose first cell is "end" ends the table; anything after it is ignored.
			if (values [n].Equals("end")) break;

			// パラメータ読み込み
			PresetRefereeInfo item = new PresetRefereeInfo();
			// Columns are read strictly in order through the running index n: ID, two names, DLC,
			// fire-promoter flag, seven numeric parameters, voice type, then costume file name.
			item.id					=  (RefereeID)int.Parse (values [n]); n++;
			item.name[0]			=  values [n]; n++;
			item.name[1]			=  values [n]; n++;
			item.param.name			=  item.name[1];
			// An empty DLC cell leaves Invalid; otherwise the cell is parsed as the enum's integer
			// value.
			item.dlc				= DLCEnum.Invalid;
			if (!string.IsNullOrEmpty(values[n]))
				item.dlc				=  (DLCEnum)int.Parse (values [n]);
			n++;

			// Any non-empty text in this cell marks the referee as fire-promoter only; its content
			// is not read.
			item.isOnlyForFirePromoter = false;
			if (!string.IsNullOrEmpty(values[n]))
				item.isOnlyForFirePromoter				=  true;
			n++;

			item.param.downTime		=  Parse_RefereeParam (values [n]); n++;
			item.param.fallCount	=  Parse_RefereeParam (values [n]); n++;
			item.param.foulCount	=  Parse_RefereeParam (values [n]); n++;
			item.param.walkSpeed	=  Parse_RefereeParam (values [n]); n++;
			item.param.outCount		=  Parse_RefereeParam (values [n]); n++;
			item.param.rumbleTime	=  Parse_RefereeParam (values [n]); n++;
			item.param.interfereTime	=  Parse_RefereeParam (values [n]); n++;

			item.param.voiceType	=  (RefereeVoiceTypeEnum)Parse_RefereeParam (values [n]); n++;

			item.costumeFileName	=  values [n]; n++;

			// リストに追加
			refereeList.Add(item);
		}

		float consume_time = Time.realtimeSinceStartup - t_start;
		// The CSV asset is released once all rows are parsed.
		Resources.UnloadAsset (csv);
	}

	// レフェリーの初期値をセットする
	public static void SetDefRefereeCostumeData (CostumeData cd) {

		// レフェリー用のデータを取得する
		var rcd = PresetCostumeDataMan.inst.GetPresetRefereeCostumeData ( "rcos_000", 0);

		// 用意しておいたデータをセットする
		cd.Set (rcd);
	}



	// プリセットされているレフェリーの数を返却する
	public int GetPresetRefereeNum()
	{
		return refereeList.Count;
	}


	// コスチューム名からレフェリーIDを取得する
	public int GetRefereeID(string fn)
	{
		// Returns the list position, not the id field, of the first referee whose costume file
		// name matches exactly; -1 if none.
		for (int i = 0; i < refereeList.Count; i++) 
		{
			if (string.Equals(refereeList[i].costumeFileName, fn))
			{
				return i;
			}
		}
		return -1;
	}


	// プリセットレフェリー情報を取得する
	public PresetRefereeInfo GetPresetRefereeInfo(RefereeID refe_id)
	{
		// Linear search where the first entry with a matching id wins; null when none matches.
		foreach (var item in refereeList) 
		{
			if (item.id == refe_id) 
			{
				return item;
			}
		}
		return null;
	}


	// プリセットレフェリーのパラメータを取得する
	public RefereeParam GetPresetRefereeParam(RefereeID refe_id)
	{
		var p = GetPresetRefereeInfo(refe_id);
		if (p == null) return null;
		return p.param;
	}

	// レフェリーパラメータを取得する
	public RefereeParam GetRefereeParam(RefereeID refe_id)
	{
		RefereeParam r = null;
		// IDs below 10000 are presets looked up in refereeList, which may give null; larger IDs
		// are fetched from the save data's edited referees.
		if ((int)refe_id < 10000) 
		{
			r = GetPresetRefereeParam (refe_id);
		} 
		else 
		{
			var editRefereeData = SaveData.GetInst().GetEditRefereeData(refe_id);
			r = editRefereeData.Prm;
		}
		return r;
	}

	// プリセットレフェリーのコスチューム名を取得する
	public string GetCostumeFileName(RefereeID refe_id)
	{
		var p = GetPresetRefereeInfo(refe_id);
		if (p == null) return string.Empty;
		return p.costumeFileName;
	}

	// プリセットレフェリーのDLCを返す
	public DLCEnum GetDLCKind(RefereeID refe_id)
	{
		var p = GetPresetRefereeInfo(refe_id);
		if (p == null) return DLCEnum.Invalid;
		return p.dlc;
	}


	// プリセットレフェリーのレフェリーIDからメニューアイテム番号を返す
	public int GetPresetRefereeMenuItemIdx(RefereeID refe_id)
	{
		// Position in refereeList, which follows CSV row order; -1 if the id is absent.
		for (int i =0; i < refereeList.Count; i++) 
		{
			if (refereeList[i].id == refe_id) 
			{
				return i;
			}
		}
		return -1;
	}

	// エディタ用デフォルトデータに変更を行う
	public void SetDefaultRefereeData(RefereeData r)
	{
		// Copies each parameter field from the MrJudgement preset into the existing Prm object, so
		// r keeps its own parameter instance.
		var pr = GetPresetRefereeParam(RefereeID.MrJudgement);
		r.Prm.downTime = pr.downTime;
		r.Prm.fallCount = pr.fallCount;
		r.Prm.foulCount = pr.foulCount;
		r.Prm.walkSpeed = pr.walkSpeed;
		r.Prm.outCount = pr.outCount;
		r.Prm.rumbleTime = pr.rumbleTime;
		r.Prm.interfereTime = pr.interfereTime;
		r.Prm.voiceType = pr.voiceType;
		r.Prm.name = pr.name;

		r.appearanceData.stance = StanceEnum.Referee;

		// Each of the four costume slots is reset to preset referee costume "rcos_000", variant 0.
		for (int i=0; i<4; i++) 
		{
			SetDefRefereeCostumeData(r.appearanceData.costumeData[i]);
		}

	}
}
