/*
 * Loads computer-opponent tuning values from two CSV text assets under Resources when the
 * component wakes, and hands them out through the static instance. Awake first creates one
 * COMLevelData per level, up to SaveData.COM_LVMAX. ParseCOMLevelData then fills those objects
 * from "COMLevel", where each row carries one parameter and the columns from
 * SaveData.WRESTLER_PHRASE_CSV_OFFSET onward give that parameter for level 0, 1, 2 and so on.
 * ParseDamageLevelTable reads rows at fixed positions in "StaminaTable" into the public threshold
 * and touch-time fields. Both parsers depend on the exact order of rows in their files.
 */
using UnityEngine;
using System.IO;

public class COMLevelDataManager : MonoBehaviour
{
	// CSV格納パス
	const string CSVPath = "DataBase/";

	/// <summary>
	/// Assigned in Awake. If more than one instance exists, the one that woke last is the one held
	/// here.
	/// </summary>
	public static COMLevelDataManager inst;

	/// <summary>
	/// Indexed by level from 0 to COM_LVMAX-1. It stays null until Awake runs.
	/// </summary>
	COMLevelData[] comLevelData;

	// スタミナによるダメージ量からレベル分けする際の閾値
	public float[] damageLevelThreshold_LHF = new float[2];
	public float[] damageLevelThreshold_LMH = new float[2];

	/// <summary>
	/// These four values are also overwritten by ParseDamageLevelTable, each from column 1 of its
	/// own row.
	/// </summary>
	public int touchTimePrm_Base;
	public float touchTimePrm_Coefficient;
	public int touchTimePrm_RandomRange;
	public int touchTimePrm_TouchWait_HPSP;


	void Awake()
	{
		inst = this;

		// The objects must exist before parsing, because the parser writes into fields of
		// comLevelData[i] rather than creating entries.
		comLevelData = new COMLevelData[SaveData.COM_LVMAX];
		for (int i=0; i<SaveData.COM_LVMAX; ++i) {
			comLevelData[i] = new COMLevelData();
		}

		ParseCOMLevelData();
		ParseDamageLevelTable();
	}


	// レベルごとのパラメータ読み込み
	void ParseCOMLevelData()
	{
		float startTime = Time.realtimeSinceStartup;

		TextAsset textAsset = Resources.Load(CSVPath+"COMLevel") as TextAsset;
		StringReader sr = new StringReader(textAsset.text);

		// 先頭行（ヘッダなので読み捨て）
		sr.ReadLine();

		// 抑止の最大値
		string readValue = sr.ReadLine();
		string[] splittedValue = readValue.Split(SaveData.CHAR_CSV_SEPARATOR);
		// The column index starts past the label columns. For example, with an offset of 2 and 5
		// levels, this row reads columns 2 through 6 as levels 0 through 4.
		int curPhrase = SaveData.WRESTLER_PHRASE_CSV_OFFSET;
		for( int i=0; i<SaveData.COM_LVMAX; ++i ) {
			// int.Parse throws on a cell that is not an integer, and a row with fewer than
			// offset+COM_LVMAX cells throws IndexOutOfRangeException.
			comLevelData[i].grappleAttackWait_Max = int.Parse(splittedValue[curPhrase++]);	
		}

		// 抑止の最小値
		readValue = sr.ReadLine();
		splittedValue = readValue.Split(SaveData.CHAR_CSV_SEPARATOR);
		// Reset before each row because the previous loop left curPhrase past its last column.
		curPhrase = SaveData.WRESTLER_PHRASE_CSV_OFFSET;
		for( int i=0; i<SaveData.COM_LVMAX; ++i ) {
			comLevelData[i].grappleAttackWait_Min = int.Parse(splittedValue[curPhrase++]);	
		}

		// ボタンの押下回数（最小）
		readValue = sr.ReadLine();
		splittedValue = readValue.Split(SaveData.CHAR_CSV_SEPARATOR);
		curPhrase = SaveData.WRESTLER_PHRASE_CSV_OFFSET;
		for( int i=0; i<SaveData.COM_LVMAX; ++i ) {
			comLevelData[i].pushButtonNumPerSecond_Min = int.Parse(splittedValue[curPhrase++]);	
		}

		// ボタンの押下回数（最大）
		readValue = sr.ReadLine();
		splittedValue = readValue.Split(SaveData.CHAR_CSV_SEPARATOR);
		curPhrase = SaveData.WRESTLER_PHRASE_CSV_OFFSET;
		for( int i=0; i<SaveData.COM_LVMAX; ++i ) {
			comLevelData[i].pushButtonNumPerSecond_Max = int.Parse(splittedValue[curPhrase++]);	
		}

		// パワー勝負の発動率 
		readValue = sr.ReadLine();
		splittedValue = readValue.Split(SaveData.CHAR_CSV_SEPARATOR);
		curPhrase = SaveData.WRESTLER_PHRASE_CSV_OFFSET;
		for( int i=0; i<SaveData.COM_LVMAX; ++i ) {
			comLevelData[i].powerCompetitionProbability = int.Parse(splittedValue[curPhrase++]);	
		}

		// 意識飛ばし受け身の発生率
		readValue = sr.ReadLine();
		splittedValue = readValue.Split(SaveData.CHAR_CSV_SEPARATOR);
		curPhrase = SaveData.WRESTLER_PHRASE_CSV_OFFSET;
		for( int i=0; i<SaveData.COM_LVMAX; ++i ) {
			comLevelData[i].foxSleepProbability = int.Parse(splittedValue[curPhrase++]);	
		}

		// リソースの解放
		float loadedtime = Time.realtimeSinceStartup - startTime;
		// Every value has already been copied into int fields, so the text asset can be released.
		Resources.UnloadAsset(textAsset);

	}

	// スタミナによるダメージ量からレベル分けする際の閾値のテーブル
	void ParseDamageLevelTable()
	{
		float startTime = Time.realtimeSinceStartup;

		TextAsset textAsset = Resources.Load(CSVPath+"StaminaTable") as TextAsset;
		StringReader sr = new StringReader(textAsset.text);

		// 先頭行（ヘッダなので読み捨て）
		sr.ReadLine();
		// Two leading lines are discarded before the first threshold row.
		sr.ReadLine();

		string readValue = sr.ReadLine();
		string[] splittedValue = readValue.Split(SaveData.CHAR_CSV_SEPARATOR);
		damageLevelThreshold_LHF = new float[2];
		// The cells are parsed as integers and then widened to float, so these CSV cells must hold
		// whole numbers.
		damageLevelThreshold_LHF[0] = int.Parse(splittedValue[1]);
		damageLevelThreshold_LHF[1] = int.Parse(splittedValue[2]);

		// Of these three reads, only the third line is parsed. The LMH row therefore sits three
		// lines below the LHF row.
		readValue = sr.ReadLine();
		readValue = sr.ReadLine();
		readValue = sr.ReadLine();
		splittedValue = readValue.Split(SaveData.CHAR_CSV_SEPARATOR);
		damageLevelThreshold_LMH = new float[2];
		damageLevelThreshold_LMH[0] = int.Parse(splittedValue[1]);
		damageLevelThreshold_LMH[1] = int.Parse(splittedValue[2]);

		// タッチの時間を決める要因パラメータ
		readValue = sr.ReadLine();
		readValue = sr.ReadLine();
		readValue = sr.ReadLine();
		readValue = sr.ReadLine();
		splittedValue = readValue.Split(SaveData.CHAR_CSV_SEPARATOR);
		touchTimePrm_Base = int.Parse(splittedValue[1]);
		readValue = sr.ReadLine();
		splittedValue = readValue.Split(SaveData.CHAR_CSV_SEPARATOR);
		// This is the only value parsed as a float, with the invariant culture.
		touchTimePrm_Coefficient = float.Parse(splittedValue[1], System.Globalization.CultureInfo.InvariantCulture);
		readValue = sr.ReadLine();
		splittedValue = readValue.Split(SaveData.CHAR_CSV_SEPARATOR);
		touchTimePrm_RandomRange = int.Parse(splittedValue[1]);
		readValue = sr.ReadLine();
		splittedValue = readValue.Split(SaveData.CHAR_CSV_SEPARATOR);
		touchTimePrm_TouchWait_HPSP = int.Parse(splittedValue[1]);

		// リソースの解放
		float loadedtime = Time.realtimeSinceStartup - startTime;
		Resources.UnloadAsset(textAsset);

	}

	/// <summary>
	/// lv is a zero-based level index; a value outside 0..COM_LVMAX-1 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public COMLevelData GetCOMLevelData(int lv)
	{
		return comLevelData[lv];
	}


}
