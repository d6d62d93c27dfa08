/*
 * Holds the in-memory list of save summaries and its binary file under persistentDataPath. Awake
 * registers the per-version readers, then loads the file or writes a new one if it is missing or
 * fails to load. Queries look entries up by saveDataID, IssueNewSaveDataID picks the lowest free
 * id from 0 to 9, and UpdateInfo/DeleteInfo edit the list, which reaches disk only through
 * Save_Steam. SynchronizeSaveDataList adds entries for save files on disk that the list lacks.
 * Write and Read_0 must keep the same field order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;


public class FP_SaveFileListManager : MonoBehaviour
{
	public enum LoadResult
	{
		NoSaveData,
		Successed,
		Failed
	}

	/// <summary>
	/// One reader per file version; it gets the reader positioned just after the version number.
	/// </summary>
	public delegate void SaveDataLoadFunc(BinaryReader reader);



	private const string SaveFileName = "fp_savedatalist.dat";
	/// <summary>
	/// Written first, and used by Read to pick the reader.
	/// </summary>
	private const int SaveDataVer = 0;

	/// <summary>
	/// Indexed by the version number read from the file and rebuilt on each Awake.
	/// </summary>
	public static SaveDataLoadFunc[] saveDataLoadFuncTbl;
	private string filePath;

	public static FP_SaveFileListManager inst;

	public List<FP_SaveFileInfo> saveDataList = new List<FP_SaveFileInfo>();


	private static byte[] saveDataImage;

	public bool isSaving = false;
	public bool isLoading = false;

	public ulong initialSaveDataBlocks = 0;

	/// <summary>
	/// Holds NoSaveData (the enum's zero value) until Load_Steam sets it.
	/// </summary>
	private LoadResult loadResult;


	#region Common_Method==============================================================================
	private void Awake()
	{
		inst = this;

		//セーブデータ一覧ファイルパス確定
		filePath = Application.persistentDataPath + "/" + SaveFileName;

		//各セーブデータにアタッチされたロード実装部を配列に登録
		InitLoadFuncTbl();

		//セーブデータ一覧ファイルがない場合はこの時点で生成しておく
		if (!System.IO.File.Exists(filePath))
		{
			// Writes version 0 with a count of 0, i.e. an empty list.
			Save_Steam();
		}

		//ファイルがあるならロードする。
		else
		{
			Load_Steam();

			//ロードに失敗したら中断して空データで作ってしまう
			if (GetResult() != LoadResult.Successed)
				Save_Steam();
		}
	}


	/// <summary>
	/// 各ロードタイプに対応した読み込みインスタンスの登録
	/// </summary>
	private void InitLoadFuncTbl()
	{
		// Only version 0 has a reader. Any other version makes Read index out of range, which
		// Load_Steam catches as Failed.
		saveDataLoadFuncTbl = new SaveDataLoadFunc[1];
		saveDataLoadFuncTbl[0] = Read_0;
	}


	/// <summary>
	/// ロード実行結果記録用
	/// </summary>
	/// <returns></returns>
	public LoadResult GetResult()
	{
		return loadResult;
	}



	#endregion Common_Method




	/// <summary>
	/// Linear search by saveDataID; returns null if no entry matches.
	/// </summary>
	public FP_SaveFileInfo GetSaveFileInfo(int save_id)
	{
		for (int i = 0; i < saveDataList.Count; ++i)
		{
			FP_SaveFileInfo fi = saveDataList[i];
			if (fi.saveDataID == save_id)
				return fi;
		}
		return null;
	}

	/// <summary>
	/// Returns the list position of the id, or -1 if it is not present.
	/// </summary>
	public int GetSaveDataIdxInList(int save_data_id)
	{
		for (int i = 0; i < saveDataList.Count; ++i)
		{
			if (saveDataList[i].saveDataID == save_data_id)
				return i;
		}
		return -1;

	}
	

	public bool IsUsedSaveDataID(int save_data_id)
	{
		for (int i = 0; i < saveDataList.Count; ++i)
		{
			if (saveDataList[i].saveDataID == save_data_id)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Lowest unused id from 0 to 9, e.g. with 0, 1 and 3 used it returns 2; returns -1 when all
	/// ten are taken.
	/// </summary>
	public int IssueNewSaveDataID()
	{
		for (int i = 0; i < 10; ++i)
		{
			if (!IsUsedSaveDataID(i))
				return i;
		}
		return -1;
	}

	public void UpdateInfo(int save_id, FP_ProgressData pd)
	{
		FP_SaveFileInfo fi = GetSaveFileInfo(save_id);
		// Building the new record recomputes rankings from pd. An existing entry is updated in
		// place, so its list position stays the same.
		FP_SaveFileInfo new_fi = new FP_SaveFileInfo(save_id, pd);

		if (fi == null)
			saveDataList.Add(new_fi);
		else
			fi.Set(new_fi);
	}

	/// <summary>
	/// Does nothing for an unknown id; the file is not rewritten here.
	/// </summary>
	public void DeleteInfo(int save_id)
	{
		FP_SaveFileInfo fi = GetSaveFileInfo(save_id);
		if (fi != null)
		{
			saveDataList.Remove(fi);
		}

	}

	public bool IsParticipating_Wrestler(WrestlerID wid)
	{
		// Invalid is never reported as in use; any other id counts as in use if any entry lists
		// it.
		if (wid == WrestlerID.Invalid)
			return false;

		for (int i = 0; i < saveDataList.Count; ++i)
		{
			FP_SaveFileInfo fi = saveDataList[i];
			if (fi.wrestlerList.IndexOf(wid) >= 0)
				return true;
		}
		return false;
	}

	public bool IsParticipating_Referee(RefereeID rid)
	{
		if (rid == RefereeID.Invalid)
			return false;

		for (int i = 0; i < saveDataList.Count; ++i)
		{
			FP_SaveFileInfo fi = saveDataList[i];
			if (fi.refereeList.IndexOf(rid) >= 0)
				return true;
		}
		return false;
	}

	public bool IsUsedRing(RingID rid)
	{
		if (rid == RingID.Invalid)
			return false;

		for (int i = 0; i < saveDataList.Count; ++i)
		{
			FP_SaveFileInfo fi = saveDataList[i];
			if (fi.ringList.IndexOf(rid) >= 0)
				return true;
		}
		return false;
	}

	/// <summary>
	/// セーブディレクトリに存在するセーブデータファイルから
	/// 一覧中で扱われていないセーブデータファイルを探し、一覧に追加する。
	/// ※セーブデータ一覧データが不在/壊れているのがほとんどだろうため全検査する。
	/// ※一時的にゴミが溜まるがロード実行時にゴミデータを削除する。
	/// </summary>
	public void SynchronizeSaveDataList()
	{
		DirectoryInfo di = new DirectoryInfo(Application.persistentDataPath);
		// Scans only the top level of persistentDataPath for names matching the save-file pattern.
		FileInfo[] finfos = di.GetFiles(FP_ProgressData.GetFPSaveDataNameForFinding(), SearchOption.TopDirectoryOnly);
		foreach (var finfo in finfos)
		{
			string fname = finfo.Name;
			int save_data_id = FP_ProgressData.GetSaveDataID(fname);
			// Names that do not yield an id are skipped.
			if (save_data_id < 0)
				continue;				// セーブデータ名に不備が認められる

			if (IsUsedSaveDataID(save_data_id))
				continue;				// すでにリストに登録済み

			// The full save is loaded to build its summary; null means it could not be read.
			FP_ProgressData pd = FP_ProgressData.Load_Steam(FP_ProgressData.GetFPSaveDataName(save_data_id));
			if (pd == null)
				continue;				// 壊れてる

			// The id inside the data must match the one taken from the file name.
			if (!pd.IsMatchSaveDataId(save_data_id))
				continue;				// ファイル名とデータ内のIDが不一致

			// ここまで来たら不出のセーブデータファイル
			FP_SaveFileInfo new_fi = new FP_SaveFileInfo(save_data_id, pd);
			// Appended unsorted; the list file only changes when Save_Steam is called later.
			saveDataList.Add(new_fi);
		}
	}

	public bool Save_Steam()
	{
		FileStream fs = null;
		string path = filePath;
		try
		{
			// FileMode.Create truncates any existing file. Any exception returns false, leaving
			// the list in memory as it was.
			fs = new FileStream(path, FileMode.Create, FileAccess.Write);
			BinaryWriter writer = new BinaryWriter(fs);
			Write(writer);
			fs.Close();
		}
		catch (Exception)
		{
			if (fs != null)
				fs.Close();
			return false;
		}
		return true;

	}

	/// <summary>
	/// On success the list holds the file contents and loadResult is Successed. Any exception
	/// clears the list and records Failed.
	/// </summary>
	public void Load_Steam()
	{
		FileStream fs = null;
		string path = filePath;
		try
		{
			fs = new FileStream(path, FileMode.Open, FileAccess.Read);
			BinaryReader reader = new BinaryReader(fs);
			Read(reader);
			fs.Close();
			loadResult = LoadResult.Successed;
		}
		catch (Exception)
		{
			if (fs != null)
				fs.Close();
			saveDataList.Clear();
			loadResult = LoadResult.Failed;
		}

	}


	/// <summary>
	/// セーブデータリストをリストからバイナリ化
	/// </summary>
	/// <param name="writer"></param>
	public void Write(BinaryWriter writer)
	{
		//--------------------------------------------------------------- version 0
		writer.Write(SaveDataVer);
		// Layout: version, entry count, then each entry's fields in the order below.
		int num = saveDataList.Count;
		writer.Write(num);
		for (int i = 0; i < num; ++i)
		{
			FP_SaveFileInfo fi = saveDataList[i];

			writer.Write(fi.saveDataID);
			// Length-prefixed string, read back with ReadString.
			writer.Write(fi.playerPromoterName);
			for (int j = 0; j < 6; ++j)
			{
				writer.Write(fi.createdDate[j]);
			}
			for (int j = 0; j < 6; ++j)
			{
				writer.Write(fi.savedDate[j]);
			}
			writer.Write(fi.remainingYear);
			writer.Write(fi.remainingMonth);
			writer.Write((int)fi.homeTerritory);
			// mp is a long, so Read_0 uses ReadInt64 at this spot.
			writer.Write(fi.mp);
			writer.Write(fi.cost);
			// The number of popularity values follows FP_Area.Num, so changing that count changes
			// the file layout.
			for (int j = 0; j < (int)FP_Area.Num; ++j)
				writer.Write((int)fi.popularity[j]);
			writer.Write((int)fi.style);
			writer.Write(fi.totalRank);
			writer.Write(fi.matchCardIdx);

			// 登録選手
			int w_num = fi.wrestlerList.Count;
			// Each list is stored as its count followed by that many ints.
			writer.Write(w_num);
			for (int j = 0; j < w_num; ++j)
				writer.Write((int)fi.wrestlerList[j]);

			// 登録レフェリー
			int r_num = fi.refereeList.Count;
			writer.Write(r_num);
			for (int j = 0; j < r_num; ++j)
				writer.Write((int)fi.refereeList[j]);

			// 登録リング
			int re_num = fi.ringList.Count;
			writer.Write(re_num);
			for (int j = 0; j < re_num; ++j)
				writer.Write((int)fi.ringList[j]);
			// Difficulty is the last field of each entry.
			writer.Write((int)fi.difficulty);


		}
	}


	/// <summary>
	/// セーブデータリストをバイナリからリスト化
	/// </summary>
	/// <param name="reader"></param>
	/// <returns></returns>
	public bool Read(BinaryReader reader)
	{
		//ロード前にクリア。これをしてないとロードの度読み込まれたデータが複製される
		//結果としてデータがどんどん増えて、最終的には32767レコードあふれて落ちる
		saveDataList.Clear();

		//[v0]セーブデータバージョン確定のため、リーダーでデータを指定
		int ver = reader.ReadInt32();

		//指定バージョンに対応したアクションを実行する。
		saveDataLoadFuncTbl[ver](reader);

		// Always true; read errors surface as exceptions for Load_Steam to catch.
		return true;


	}

	/// <summary>
	/// [v0]バージョン0データ読み込み
	/// </summary>
	/// <param name="reader"></param>
	private void Read_0(BinaryReader reader)
	{

		// Reads fields in exactly the order Write emits them.
		int list_num = reader.ReadInt32();
		for (int i = 0; i < list_num; ++i)
		{
			// Each record starts with empty lists, so the Add calls below hold only this entry's
			// ids.
			FP_SaveFileInfo fi = new FP_SaveFileInfo();
			fi.saveDataID = reader.ReadInt32();
			fi.playerPromoterName = reader.ReadString();
			for (int j = 0; j < 6; ++j)
			{
				fi.createdDate[j] = reader.ReadInt32();
			}
			for (int j = 0; j < 6; ++j)
			{
				fi.savedDate[j] = reader.ReadInt32();
			}
			fi.remainingYear = reader.ReadInt32();
			fi.remainingMonth = reader.ReadInt32();
			fi.homeTerritory = (FP_Country)reader.ReadInt32();
			fi.mp = reader.ReadInt64();
			fi.cost = reader.ReadInt32();
			for (int j = 0; j < (int)FP_Area.Num; ++j)
				fi.popularity[j] = (Rank)reader.ReadInt32();
			fi.style = (FP_MatchStyle)reader.ReadInt32();
			fi.totalRank = reader.ReadInt32();
			fi.matchCardIdx = reader.ReadInt32();
			// 登録選手
			int w_num = reader.ReadInt32();
			for (int j = 0; j < w_num; ++j)
			{
				WrestlerID wid = (WrestlerID)reader.ReadInt32();
				fi.wrestlerList.Add(wid);
			}

			// 登録レフェリー
			int r_num = reader.ReadInt32();
			for (int j = 0; j < r_num; ++j)
			{
				RefereeID rid = (RefereeID)reader.ReadInt32();
				fi.refereeList.Add(rid);
			}

			// 登録リング
			int re_num = reader.ReadInt32();
			for (int j = 0; j < re_num; ++j)
			{
				RingID reid = (RingID)reader.ReadInt32();
				fi.ringList.Add(reid);
			}
			fi.difficulty = (FP_Difficulty)reader.ReadInt32();


			saveDataList.Add(fi);
		}
	}




}
