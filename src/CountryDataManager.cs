/*
 * Reads "DataBase/CountryList" when the component wakes into countryList, then answers lookups by
 * country ID, by localized name and by display order. Each data row gives an ID, a display order
 * and two names, and a row whose first cell is "end" stops the read. GetCountryName picks a name
 * by the language held in SaveData.inst.optionSettings. GetCountryList_AccordingToDispOrder
 * returns the IDs rearranged through Misc.QuickSort_Int using dispOrder.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class CountryInfo
{
	public CountryEnum countryID;
	public int dispOrder;
	/// <summary>
	/// Sized by LANGUAGE_NUM, but Parse fills only indices 0 and 1.
	/// </summary>
	public string[] name = new string[SaveData.LANGUAGE_NUM];
}

public class CountryDataManager : MonoBehaviour
{
	// CSV格納パス
	const string CSVPath = "DataBase/";


	public static CountryDataManager inst;

	public List<CountryInfo> countryList = new List<CountryInfo>();


	// Use this for initialization
	void Awake()
	{
		inst = this;
		Parse();
	}



	// 値を取得する（先頭１文字目が'N'の場合は、-1を返す。ゼロ設定にしたいため。）
	static int ParsePrm_Int(string s, int dgt, PresetGroupID gid, string err_msg)
	{
		if (string.IsNullOrEmpty(s)) {
			return 0;
		}
		// 先頭１文字目が'N'の場合は、-1を返す。ゼロ設定にしたいため。
		if (s.Substring(0, 1).Equals("N")) {
			return -1;
		}
		// The number must fill the first dgt characters and be followed by a space. For example, s
		// = "12 abc" with dgt = 2 gives 12, while "123abc" gives 0. A string shorter than dgt+1
		// makes Substring throw.
		if (!s.Substring( dgt, 1).Equals(" ")) {
			return 0;
		}
		int num = 0;
		// A prefix that is not numeric yields 0 rather than an exception.
		try {
			num = int.Parse(s.Substring(0, dgt));
		} catch {
			num = 0;
		}
		return num;
	}


	void Parse()
	{
		float startTime = Time.realtimeSinceStartup;

		TextAsset textAsset = Resources.Load(CSVPath+"CountryList") as TextAsset;
		StringReader sr = new StringReader(textAsset.text);

		// 先頭行（ヘッダなので読み捨て）
		sr.ReadLine();

		// Peek returns -1 at the end of the text, so a file without the "end" row still stops
		// cleanly.
		while( sr.Peek() > -1 ) {
			string readValue = sr.ReadLine();

			// カンマで分割して配列に格納する
			string[] splittedValue = readValue.Split(SaveData.CHAR_CSV_SEPARATOR);

			CountryInfo ci = new CountryInfo();
			int wp_idx = 0;
			// The "end" sentinel ends parsing, so any lines after it are ignored.
			if( splittedValue[wp_idx].Equals("end") ) {
				break;
			}
			// Each row needs at least four cells, and the first two must be integers, or parsing
			// throws.
			ci.countryID = (CountryEnum)int.Parse(splittedValue[wp_idx++]);
			ci.dispOrder = int.Parse(splittedValue[wp_idx++]);
			ci.name[0] = splittedValue[wp_idx++];
			ci.name[1] = splittedValue[wp_idx++];

			countryList.Add(ci);

		}

		// リソースの解放
		float loadedtime = Time.realtimeSinceStartup - startTime;
		Resources.UnloadAsset(textAsset);

	}

	public CountryInfo GetCountryInfo(CountryEnum id)
	{
		// Linear search; with duplicate IDs the first entry in file order wins, and an unknown ID
		// returns null.
		foreach( CountryInfo info in countryList) {
			if( info.countryID==id ) {
				return info;
			}
		}

		// 見つからない
		return null;
	}

	public string GetCountryName(CountryEnum cid)
	{
		CountryInfo info= GetCountryInfo(cid);
		if( info==null ) {
			return string.Empty;
		}
		// The language enum value is used directly as the name index, so it must be 0 or 1 to hit
		// a filled name.
		int lang = (int)SaveData.inst.optionSettings.language;

		return info.name[lang];
	}

	// 表示順に沿ったCountryIDの配列を返す
	public CountryEnum[] GetCountryList_AccordingToDispOrder()
	{
		int size = countryList.Count;

		// Two parallel arrays keep each country ID paired with its display order for the sort
		// call.
		int[] countryIdxList = new int[size];
		int[] countryDispOrderList = new int[size];
		for( int i=0; i<size; ++i ) {
			countryIdxList[i] = (int)countryList[i].countryID;
			countryDispOrderList[i] = (int)countryList[i].dispOrder;
		}

		Misc.QuickSort_Int(countryDispOrderList, countryIdxList, 0, 0, size-1);

		CountryEnum[] ret = new CountryEnum[size];
		for( int i=0; i<size; ++i ) {
			ret[i] = (CountryEnum)countryIdxList[i];
		}
		return ret;
	}



}
