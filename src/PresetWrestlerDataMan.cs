/*
 * Builds the preset wrestler table when the component wakes. Two CSV lists supply IDs, flags,
 * per-language names and ordering, with the second adding MP and assignment columns. Each
 * wrestler's stats and costume are then read from a binary resource named after its ID. That load
 * replaces each param object, so ApplyLanguageSetting copies the names into the params afterwards,
 * and again whenever the language or an edit changes them. Lookups by ID scan the list and return
 * the first match. Save and load methods on the host side read and write the same files under the
 * project's Assets folder.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;

public class PresetWrestlerDataMan : MonoBehaviour {
	/// <summary>
	/// The project-relative folder that save paths are built from. File names built from it include
	/// the .bytes extension.
	/// </summary>
	const string DataPath = "Assets/Resources/PresetWrestlerData";		//プリセット値記録しているMonoBehaviorの実行時の時のリソースフォルダから見た位置パス
	/// <summary>
	/// The Resources.Load path, which is given without an extension.
	/// </summary>
	const string DataPath_Resources = "PresetWrestlerData";		//プリセット値記録しているMonoBehaviorの実行時の時のリソースフォルダから見た位置パス

	public static PresetWrestlerDataMan inst;
	public List<PresetWrestlerData> presetWrestlerList = new List<PresetWrestlerData>();
	
	void Awake()
	{
        inst = this;
        // Cleared first because both CSV lists append into it.
        presetWrestlerList.Clear();
		ParsePresetWrestlerList( "DataBase/PresetWrestlerList", false );
		ParsePresetWrestlerList( "DataBase/FP_PresetWrestlerList", true );
		foreach (PresetWrestlerData pwd in presetWrestlerList) {
			// Runs after both lists are parsed, since it looks up each wrestler by ID in
			// presetWrestlerList.
			LoadPresetWrestlerData_FromResources( pwd.id );
		}
		// Must come last: the resource load replaced each param, and this copies the Japanese
		// names back into it.
		ApplyLanguageSetting( Language.JP );//PresetData初期値は日本語
	}

	public void ApplyLanguageSetting( Language language ){
		for( int i = 0; i < presetWrestlerList.Count; i++ ){
			WrestlerParam prm = presetWrestlerList[ i ].param;
			// language must be 0 or 1, the size of each wrestler's name array.
			PreserWrestlerName pwd = presetWrestlerList[ i ].name[ (int)language ];
			//リングネーム
			prm.isReverseNameDispOrder = pwd.isReverseNameDispOrder;
			prm.name1 = pwd.name1;		//名前の先端
			prm.name2 = pwd.name2;		//苗字
			prm.nickName = pwd.nickName;	//リングネーム
			prm.nameDelimiter = pwd.nameDelimiter;	//名前の区切り文字
		}
	}
	
	public DLCEnum GetDLCKind( WrestlerID wid )
	{
		PresetWrestlerData prm = GetPresetWrestlerData( wid );
		if( prm == null ){
			return DLCEnum.Invalid;
		}
		return prm.dlc;
	}
	
	/// <summary>
	/// Same rule as the ring loader: with dgt 1, "1 " gives 1, "1" gives 0, and a leading N gives
	/// -1.
	/// </summary>
	private static int ParsePrm_Int( string s, int dgt, WrestlerID wid, string err_msg )
	{
		if( string.IsNullOrEmpty( s ) ){
			//設定データが存在しないので、０固定
			return 0;
		}
		
		if( s.Substring( 0,1).Equals( "N" ) ){
			//サンプルのバージョンファイルの場合、対象の値は入っていないので
			//特別な値では-1を固定で入れておく
			return -1;
		}
		
		//末尾が" "で終わっている奴はExcel警告対策で入れた配列の値
		//プリセット値は Excel警告対策が入っている奴としていないやつと混在している
		//昔のは警告対策を入れていると正しく読めないので２段構えで処理する
		if( s.Length <= dgt || !s.Substring( dgt,1).Equals( " " ) ){
			//ここは昔の方で処理する
			return 0;
		}
		
		//Excel警告対策箇所を取り除いてパースする奴
		int val = 0;
		try{
			//末尾が" "で終わっている奴はExcel警告対策で入れた配列の値
			val = int.Parse( s.Substring( 0 , dgt ) );//桁数切り捨てで末尾を取る
			return val;
		}catch{
		}
		return 0;
	}

	//区切り文字の指定が"-"なら区切り文字なし
	private static string Parse_NameDelimiter( string s )
	{
		if( s.Equals( "-" ) ){
			return string.Empty;
		}
		return s;
	}

	//"ON"/"OFF"の文字列をboolに変換
	private static bool ParseOnOffStr( string s )
	{
		// Only the exact text ON gives true. Empty, 0, OFF and anything else give false.
		if( string.IsNullOrEmpty( s ) || s.Equals( "0" ) ){
			return false;
		}
		if( s.Equals( "ON" ) ){
			return true;
		}
		if( s.Equals( "OFF" ) ){
			return false;
		}
		return false;
	}

	//リソースのレスラーデータからプリセットレスラーの数を数える
	public static int CountPresetWrestlerNum()
	{
		TextAsset textAsset = Resources.Load( "DataBase/WrestlerData" ) as TextAsset;
		StringReader reader = new StringReader( textAsset.text );

		// Two header lines are skipped here, matching ParsePresetWrestlerList.
		reader.ReadLine();

		reader.ReadLine();

		int count = 0;
		while( reader.Peek() > -1 ){
			string line = reader.ReadLine();
			string[] values = line.Split( ',' );
			WrestlerParam prm = new WrestlerParam();
			prm.ver = 0;

			int i = 0;
			if( values[ i++ ].Equals( "end" ) ){
				break;
			}

			// Counts rows whose second column is ○, the same mark ParsePresetWrestlerList requires
			// before it adds a row.
			if( values[ i++ ].Equals( "○" ) ){
				count++;
			}
		}
		return count;
	}


	//リソースからプリセットレスラーリストをロードする
	private void ParsePresetWrestlerList(string fn, bool firePromoter)
	{
		//ロード開始時間
		float startTime = Time.realtimeSinceStartup;
		
		TextAsset textAsset = Resources.Load( fn) as TextAsset;
		StringReader reader = new StringReader (textAsset.text);

		reader.ReadLine ();

		reader.ReadLine ();

		int lineNo = 2;

		while (reader.Peek () > -1) {
			string line = reader.ReadLine ();
			lineNo++;
			
			PresetWrestlerData wm = new PresetWrestlerData ();
			string[] values = line.Split (',');
			
			int i = 0;
			
			if (values [i].Equals ("end"))
				break;
            
			wm.param.ver = 0;
			
			wm.id = (WrestlerID)int.Parse (values [i]);
			
			//１つ目の○はagameのレスラー
			i++;
			// Rows without ○ in column 1 are skipped entirely and never reach the list.
			if (values [i++].Equals ("○")) {
				
			} else {
				continue;
			}
			
			//２つ目の○は選択出来るかどうか
			if (values [i++].Equals ("○")) {
				wm.isSelectable = true;
			} else {
				wm.isSelectable = false;
			}
			
			wm.dlc = DLCEnum.Invalid;
			// Column 3 holds the DLC, and an empty cell keeps DLCEnum.Invalid.
			if (!string.IsNullOrEmpty (values [i])) {
				wm.dlc = (DLCEnum)ParsePrm_Int (values [i], 1, wm.id, "不明なＤＬＣ番号です");
			}
			i++;
			
			// Each language takes six columns, 12 in all: columns 4 to 9 for j 0 and columns 10 to
			// 15 for j 1.
			for (int j=0; j < 2; j++) {
				PreserWrestlerName nam = wm.name [j];
                
				//コンユニケーションネーム
				nam.nickName = values [i];
				i += 1;
                               
				//名前の先端
				nam.name1 = values [i];
				i += 1;
				
				//苗字
				nam.name2 = values [i];
				i += 1;
				
				//ロングネームの日本/海外式表示切替
				if (values [i].Equals ("ON")) {
                   nam.isReverseNameDispOrder  = true;
                   
				}
				i += 1;
				
				//コンユニケーションネーム合成時の区切り文字
				nam.nameDelimiter = Parse_NameDelimiter (values [i]);
				i += 1;
             
				
				//必殺技名
				wm.criticalMoveName [j] = values [i];
				i += 1;
				
			}
            
			//ステージ団体（0:ステージプロレス以外, 1:国内団体, 2:国外団体）
			wm.presetGroupID = (PresetGroupID)int.Parse( values [i++] );
			i++;
			
			//セレクトボタンを押して表示される画面のソート順
			wm.sortingOrder = int.Parse (values [i++]);
			
			// Only the second list has these columns: 19 is MP and 20 is the assignment, which is
			// parsed with the trailing-space rule.
			if( firePromoter ){
				//MP
				wm.mp = int.Parse( values[ i++ ] );
				//所属
				wm.assign = ParsePrm_Int( values[ i ], 1, wm.id, "不明な所属です" );
				i++;
			}
			
			if (wm != null ){
				presetWrestlerList.Add (wm);
			}
		}
		
		//ロード終了時間
		float endTime = Time.realtimeSinceStartup - startTime;
		
		Resources.UnloadAsset( textAsset );
	}
	
	//プリセットレスラーの数を取得
	public int GetPresetWrestlerNum()
	{
		return presetWrestlerList.Count;
	}
	
	//インデックスから、プリセットレスラーデータを取得
	public PresetWrestlerData GetPresetWrestlerData_FromIdx( int idx )
	{
		return presetWrestlerList[ idx ];
	}

	//レスラーIDから、プリセットレスラーデータを取得
	public PresetWrestlerData GetPresetWrestlerData( WrestlerID wid )
	{
		// Linear scan. With duplicate IDs, only the first entry is ever returned.
		foreach (PresetWrestlerData pwd in presetWrestlerList)
		{
			if (pwd.id == wid) {
				return pwd;
			}
		}
		return null;
	}
    //レスラーIDから、プリセットレスラーのインデックスを取得
	public int GetPresetWrestlerIdxFromID( WrestlerID wid )
	{
        int len = presetWrestlerList.Count;
		for (int i = 0; i < len; ++i)
		{
			if (presetWrestlerList[i].id == wid) {
				return i;
			}
		}
		return -1;
	}
    
    
    
    

	//指定のファイルからアピアランスデータを取得
	public WrestlerAppearanceData GetPresetAppearanceData( WrestlerID wid )
	{
		// wid must name a loaded preset. An unknown ID leaves wd null, and the next line then
		// throws.
		PresetWrestlerData wd = GetPresetWrestlerData( wid );
		return wd.appearance;
	}
	
	//コスチュームデータを取得
	public CostumeData GetPresetCostumeData( WrestlerID wid, int slot )
	{
		PresetWrestlerData wd = GetPresetWrestlerData( wid );
		return wd.appearance.costumeData[ slot ];
	}
	
	//プリセットレスラーのレスラーつよさを取得
	public WrestlerParam GetPresetWrestlerParam( WrestlerID wid )
	{
		PresetWrestlerData pd = GetPresetWrestlerData( wid );
		if( pd != null ){
			return pd.param;
		}
		return null;
	}
	
	//  プレイヤーメイクで項目を設定できるか否か
	public bool isSelectableWrestler( WrestlerID wid )
	{
		PresetWrestlerData pwd = GetPresetWrestlerData( wid );
		return pwd.isSelectable;
	}
	
	//レスラーステータスとレスラーコスチュームの情報を書き込む
	public void ApplyEditData( EditWrestlerData org, WrestlerID wid )
	{
		// Copies into the existing param and appearance with Set rather than replacing them. Names
		// are not reapplied here.
		PresetWrestlerData wd = GetPresetWrestlerData( wid );
		wd.param.Set( org.wrestlerParam );
		wd.appearance.Set( org.appearanceData );
	}

	//プリセットレスラーファイルのパス
	public string GetPresetWrestlerFileName_Host( WrestlerID wid )
	{
		PresetWrestlerData wd = GetPresetWrestlerData( wid );
		// ID 7 gives Assets/Resources/PresetWrestlerData/pwd_0007.bytes, relative to the working
		// directory.
		string fn = DataPath + "/" + string.Format( "pwd_{0:D4}", (int)wd.id  ) + ".bytes";
		return fn;
	}

	public string GetPresetWrestlerFileName_Resources( WrestlerID wid )
	{
		PresetWrestlerData wd = GetPresetWrestlerData( wid );
		string fn = DataPath_Resources + "/" + string.Format( "pwd_{0:D4}", (int)wd.id  );
		return fn;
	}
	//フィアール制作のプリセットレスラーファイルから、プリセットデータ部分(Host)をセーブ
	public void SavePresetWrestlerData( WrestlerID wid )
	{
		PresetWrestlerData wd = GetPresetWrestlerData( wid );
		string fn = GetPresetWrestlerFileName_Host( wid );
		
		FileStream fs = null;
		try{
			fs = new FileStream( fn, FileMode.Create, FileAccess.Write );
			BinaryWriter bw = new BinaryWriter( fs );

			// A snapshot taken before blanking, so the name, group and sort fields can be restored
			// once the stats are written.
			WrestlerParam tmpParam = wd.param.Clone();
			
			//フィアールファイルには名前情報はいっさい記録しないようにする。
			wd.param.name1 = string.Empty;
			wd.param.name2 = string.Empty;
			wd.param.nameDelimiter = string.Empty;
			wd.param.nickName = string.Empty;
			wd.param.isReverseNameDispOrder = false;
			wd.param.groupID = 0;
			wd.param.sortingOrder = 0;
			
			SaveData_SaveFunc.Write_WrestlerParam( bw, wd.param );
			
			wd.param.name1 = tmpParam.name1;
			wd.param.name2 = tmpParam.name2;
			wd.param.nameDelimiter = tmpParam.nameDelimiter;
			wd.param.nickName = tmpParam.nickName;
			wd.param.isReverseNameDispOrder = tmpParam.isReverseNameDispOrder;
			wd.param.groupID = tmpParam.groupID;
			wd.param.sortingOrder = tmpParam.sortingOrder;
			
			// Costume data follows the stats in the same file, which is the order both loaders
			// read back.
			SaveData_SaveFunc.Write_CostumeData( bw, wd.appearance );
			
			fs.Close();
		}catch( System.Exception ){
			// Any write error is swallowed after the stream is closed.
			if( fs != null ){
				fs.Close();
			}
		}
	}
	
	//プリセットレスラーファイルから、プリセットデータ部分(Host)をロード
	public void LoadPresetWrestlerData_FromHost( WrestlerID wid )
	{
		PresetWrestlerData wd = GetPresetWrestlerData( wid );
		string fn = GetPresetWrestlerFileName_Host( wid );
		
		FileStream fs = null;
		
		try{
			fs = new FileStream( fn, FileMode.Open, FileAccess.Read );
			BinaryReader binaryReader = new BinaryReader( fs );
			
			// Reads version 5 stats, the same layout the resource loader reads in Awake.
			wd.param = SaveData_LoadFunc.Load_WrestlerParam_5( binaryReader );
            
            
            
			// Both fields are replaced with new objects rather than copied into, so references
			// held elsewhere keep the old data. Names are not reapplied.
			wd.appearance = SaveData_LoadFunc.Load_CostumeData_3( binaryReader );
			
			fs.Close();
		}catch(System.Exception ){
			if( fs != null ){
				fs.Close();
			}
		}
	}
	
	//プリセットレスラーファイルから、プリセットデータ部分(Resources)をロード
	private void LoadPresetWrestlerData_FromResources( WrestlerID wid )
	{
		PresetWrestlerData wd = GetPresetWrestlerData( wid );
		string fn = GetPresetWrestlerFileName_Resources( wid );

		// Resource path without an extension, as Resources.Load expects.
		TextAsset textAsset = Resources.Load( fn) as TextAsset;
		byte[] ba = textAsset.bytes;


		MemoryStream stream = new MemoryStream( ba );

		try{
			BinaryReader binaryReader = new BinaryReader( stream );

			wd.param = SaveData_LoadFunc.Load_WrestlerParam_5( binaryReader );
			
			wd.appearance = SaveData_LoadFunc.Load_CostumeData_3( binaryReader );
			
			stream.Close();
		}catch(System.Exception ){
			if( stream != null ){
				stream.Close();
			}
		}
	}
	
	//エディットレスラーをプリセットレスラーに変換
	public void ConvertEditWrestlerToPreset( WrestlerID edit_wid, WrestlerID preset_wid )
	{
		EditWrestlerData ewd = SaveData.inst.GetEditWrestlerData( edit_wid );
		PresetWrestlerData pwd = GetPresetWrestlerData( preset_wid );
		//データバイナリ作成
		pwd.param.Set( ewd.wrestlerParam );
		pwd.appearance.Set( ewd.appearanceData );
		// Set overwrote the names in param, so the names for the current language are copied back
		// in.
		ApplyLanguageSetting( SaveData.inst.optionSettings.language );
	}
}
