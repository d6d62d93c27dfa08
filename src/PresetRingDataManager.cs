/*
 * Loads the preset ring list from the RingData CSV resource when the component wakes, then serves
 * lookups over it. Each row after the header becomes one PresetRingData in file order, so a list
 * index is also a menu position. Lookups by ring ID use a linear search, and the first match wins.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class PresetRingDataManager : MonoBehaviour {
	const string CSVPath = "DataBase/";
	public static PresetRingDataManager inst;
	public List<PresetRingData> presetRingList = new List<PresetRingData>();
	
	void Awake()
	{
        inst = this;
        ParsePresetRingList();
	}
	
	//IDからプリセットデータを拾ってくる
	public PresetRingData GetPresetRingData( RingID ring_id )
	{
		foreach( PresetRingData prm in presetRingList ){
			if( prm.ringID == ring_id ){
				return prm;
			}
		}
		return null;
	}
	
	public int GetPresetRingMenuItemIdx( RingID ring_id )
	{
		for( int i = 0; i < presetRingList.Count; i++ ){
			PresetRingData prm = presetRingList[ i ];
			if( prm.ringID == ring_id ){
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Parses a numeric cell written as digits plus a trailing space. With dgt 1, "2 " gives 2,
	/// while "2" gives 0 because position dgt holds no space. Any value starting with N gives -1,
	/// and empty or unparsable text gives 0.
	/// </summary>
	private static int ParsePrm_Int( string s, int dgt, RingID ring_id, string err_msg )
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
	
	//リソースからプリセットリングリストをロードする
	private void ParsePresetRingList()
	{
		//ロード開始時間
		float startTime = Time.realtimeSinceStartup;
		
		TextAsset textAsset = Resources.Load( CSVPath + "RingData") as TextAsset;
		StringReader reader = new StringReader (textAsset.text);

		// １行目は見出しなので不要
		reader.ReadLine ();

		// ２行目以降はデータ
		while (true) {
			// There is no end-of-text check, so the CSV must contain an "end" row. Without one,
			// ReadLine returns null and the Split call fails.
			string line = reader.ReadLine ();

			string[] values = line.Split (',');
			int i = 0;
			if (string.Equals (values [i], "end")) {
				break;
			}

			// Columns are 0 ring ID, 1 DLC, 2 and 3 the two names, and 4 the resource file name.
			PresetRingData prp = new PresetRingData ();
			prp.ringID = (RingID)int.Parse( values [i] );
			i++;
			prp.dlc = DLCEnum.Invalid;
			// An empty DLC cell keeps DLCEnum.Invalid instead of letting ParsePrm_Int return 0.
			if( !string.IsNullOrEmpty( values [i] ) ){
				prp.dlc = (DLCEnum)ParsePrm_Int( values[i], 1, prp.ringID, "************************* Invalid DLC number is specified." );
			}
			i++;
			prp.name [0] = values [i];
			i++;
			prp.name [1] = values [i];
			i++;
			prp.fileName = values [i];
			i++;

			presetRingList.Add (prp);
		}

		//終了時間
		float endTime = Time.realtimeSinceStartup - startTime;
		
		Resources.UnloadAsset( textAsset );
	}
}
