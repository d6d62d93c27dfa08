/*
 * Makes a rotating backup of the form data across six slot folders. BackUp first loads the header
 * of each work area from the Data object into WorkArea, then SaveForm writes them to disk.
 * SaveForm makes sure the folder tree exists and reads the last slot used from BackUpInfo.dat. It
 * moves on to the next slot, writes area 0 to frpform.hff and areas 1 to workareanum to
 * work_<letter>.hwf, and then saves the new slot number. Start must run before BackUp, because it
 * sets mData and creates the WorkArea array.
 */
using UnityEngine;
using System.IO;

public class Wmt_BackUpInfo
{
	/// <summary>
	/// Number, from 1 to 6, of the slot folder written most recently. It is stored on disk as a
	/// single Int32.
	/// </summary>
	public int LastWriteFile;
}

public class Wmt_AutoBackUp : MonoBehaviour
{
	private Wmt_BackUpInfo mBackUpInfo;

	private Wmt_Data mData;

	/// <summary>
	/// Eleven entries: index 0 is the main form and 1 to 10 are work areas. Both loops run up to
	/// workareanum inclusive, so workareanum must stay at most 10.
	/// </summary>
	private Wmt_ToolFormFileHeader[] WorkArea;

	/// <summary>
	/// File letter for each area index. Index 0 is never used for a file name because area 0 goes
	/// to frpform.hff, so area 1 becomes work_A.hwf.
	/// </summary>
	private char[] work =
	{
		'R',
		'A',
		'B',
		'C',
		'D',
		'E',
		'F',
		'G',
		'H',
		'I',
		'J'
	};

	private void Start()
	{
		mData = GameObject.Find("Data").GetComponent<Wmt_Data>();

		mBackUpInfo = new Wmt_BackUpInfo();

		// Sized to match the eleven letters in work.
		WorkArea = new Wmt_ToolFormFileHeader[11];

		for (int i = 0; i < 11; i++)
		{
			WorkArea[i] = new Wmt_ToolFormFileHeader();
		}
	}

	/// <summary>
	/// GetWorkData must run first so that SaveForm writes the current headers and not the empty
	/// ones made in Start.
	/// </summary>
	public void BackUp()
	{
		GetWorkData();

		SaveForm();
	}


	void GetWorkData()
	{
		// ワーク数を取る
		Wmt_WindowsMenuContext lwindowsmenu = Wmt_WindouwsMenuSetting.Context;

		// The bound is inclusive, so with workareanum 3 this fetches indices 0 to 3: the main form
		// and three work areas. Entries above workareanum keep whatever they held before.
		for (int i = lwindowsmenu.menu.workareanum, idx = 0; idx <= i; idx++)
		{
			WorkArea[idx] = mData.GetFormData((Wmt_Data.WORKAREA)idx);
		}
	}

	public void SaveForm()
	{
		// Builds the backup root one path part at a time and creates each level that is missing.
		string backupFile = Application.dataPath + Wmt_ToolSettingInfoDefine.path;
		if (!Directory.Exists(backupFile))
		{
			Directory.CreateDirectory(backupFile);
		}

		backupFile += Wmt_ToolSettingInfoDefine.path2;

		if (!Directory.Exists(backupFile))
		{
			Directory.CreateDirectory(backupFile);
		}

		backupFile += Wmt_ToolSettingInfoDefine.path3;

		if (!Directory.Exists(backupFile))
		{
			Directory.CreateDirectory(backupFile);
			// On a new root, all six slot folders are created together.
			Directory.CreateDirectory(backupFile + "/バックアップフォルダ１");
			Directory.CreateDirectory(backupFile + "/バックアップフォルダ２");
			Directory.CreateDirectory(backupFile + "/バックアップフォルダ３");
			Directory.CreateDirectory(backupFile + "/バックアップフォルダ４");
			Directory.CreateDirectory(backupFile + "/バックアップフォルダ５");
			Directory.CreateDirectory(backupFile + "/バックアップフォルダ６");
		}
		else
        {
			string[] directories = Directory.GetDirectories(backupFile);

			// The missing slots are filled in only when the root has fewer than six subdirectories
			// of any name; with six or more, nothing is checked.
			if (directories.Length < 6)
            {
				if (!Directory.Exists(backupFile + "/バックアップフォルダ１"))
				{
					Directory.CreateDirectory(backupFile + "/バックアップフォルダ１");
				}
				if (!Directory.Exists(backupFile + "/バックアップフォルダ２"))
				{
					Directory.CreateDirectory(backupFile + "/バックアップフォルダ２");
				}
				if (!Directory.Exists(backupFile + "/バックアップフォルダ３"))
				{
					Directory.CreateDirectory(backupFile + "/バックアップフォルダ３");
				}
				if (!Directory.Exists(backupFile + "/バックアップフォルダ４"))
				{
					Directory.CreateDirectory(backupFile + "/バックアップフォルダ４");
				}
				if (!Directory.Exists(backupFile + "/バックアップフォルダ５"))
				{
					Directory.CreateDirectory(backupFile + "/バックアップフォルダ５");
				}
				if (!Directory.Exists(backupFile + "/バックアップフォルダ６"))
				{
					Directory.CreateDirectory(backupFile + "/バックアップフォルダ６");
				}
			}
		}

		// The info file holds one Int32 written by SaveBackUpInfo.
		if (File.Exists(backupFile + "/BackUpInfo.dat"))
		{
			System.IO.FileStream fs1 = new System.IO.FileStream(
			backupFile + "/BackUpInfo.dat", FileMode.Open, FileAccess.Read);
			System.IO.BinaryReader br = new System.IO.BinaryReader(fs1);

			mBackUpInfo.LastWriteFile = br.ReadInt32();

			br.Close();
			fs1.Close();
		}
		else
		{
			// Defaults to 6 so that the switch below wraps to slot 1 on the first backup.
			mBackUpInfo.LastWriteFile = 6;
		}

		// The path is taken before a slot folder is appended to backupFile below.
		string infoFile = backupFile + "/BackUpInfo.dat";

		// とりあえず必ず作る
		switch (mBackUpInfo.LastWriteFile)
		{
			// Moves to the slot after the last one written and wraps 6 to 1. For example, a stored
			// 3 writes into the fourth folder and stores 4. A value outside 1 to 6 falls to
			// default: the files go into the root folder and the number stays the same.
			case 1:
				backupFile += "/バックアップフォルダ２";
				mBackUpInfo.LastWriteFile = 2;
				break;
			case 2:
				backupFile += "/バックアップフォルダ３";
				mBackUpInfo.LastWriteFile = 3;
				break;
			case 3:
				backupFile += "/バックアップフォルダ４";
				mBackUpInfo.LastWriteFile = 4;
				break;
			case 4:
				backupFile += "/バックアップフォルダ５";
				mBackUpInfo.LastWriteFile = 5;
				break;
			case 5:
				backupFile += "/バックアップフォルダ６";
				mBackUpInfo.LastWriteFile = 6;
				break;
			case 6:
				backupFile += "/バックアップフォルダ１";
				mBackUpInfo.LastWriteFile = 1;
				break;
			default:
				break;
		}

		// FileMode.Create truncates the file, so the slot's previous contents are replaced.
		System.IO.FileStream fs = new System.IO.FileStream(
			backupFile + "/frpform.hff", FileMode.Create, FileAccess.Write);

		SaveWorkArea(fs, WorkArea[0]);

		fs.Dispose();
		fs.Close();


		Wmt_WindowsMenuContext lwindowsmenu = Wmt_WindouwsMenuSetting.Context;

		// Starts at 1 because area 0 was already written to frpform.hff. With workareanum 2, this
		// writes work_A.hwf and work_B.hwf.
		for (int idx = 1; idx <= lwindowsmenu.menu.workareanum; idx++)
		{
			System.IO.FileStream fswork = new System.IO.FileStream(
			backupFile + "/work_" + work[idx] + ".hwf", System.IO.FileMode.Create, System.IO.FileAccess.Write);
			SaveWorkArea(fswork, WorkArea[idx]);

			fswork.Close();
		}

		// The info file goes beside the slot folders, where the next run reads it.
		fs = new System.IO.FileStream(
		infoFile, FileMode.Create, FileAccess.Write);

		// Written last, so the slot number moves forward only after the slot's files have been
		// written.
		SaveBackUpInfo(fs, mBackUpInfo);
		fs.Dispose();
		fs.Close();
	}

	/// <summary>
	/// Layout: ver, formNum and startFormIdx, then for each form its partsNum, and for each part
	/// its fields, ten position floats and five scales. Closing the writer at the end also closes
	/// fs, so the caller cannot write to it afterwards.
	/// </summary>
	private void SaveWorkArea(FileStream fs, Wmt_ToolFormFileHeader Toolffh)
	{
		BinaryWriter writer = new System.IO.BinaryWriter(fs);

		Wmt_ToolFormFileHeader ffh = new Wmt_ToolFormFileHeader();
		ffh = Toolffh;

		writer.Write(ffh.ver);
		writer.Write(ffh.formNum);
		writer.Write(ffh.startFormIdx);

		// Writes the formNum forms the header counts, as the form readers read them.
		for (int idx = 0; idx < ffh.formNum; idx++)
		{
			FormData fd = new FormData();
			fd = ffh.formList[idx];
			writer.Write(fd.partsNum);

			for (int dtidx = 0; dtidx < fd.partsNum; dtidx++)
			{
				FormPartsData fp = new FormPartsData();
				fp = fd.formPartsList[dtidx];
				writer.Write((int)fp.texKind);
				writer.Write(fp.cellIdx);
				writer.Write((uint)fp.flags);
				writer.Write(fp.brightness);
				writer.Write(fp.pri);
				writer.Write(fp.ang);

				// Positions are written in the order 1, 2, 3, 4 and then 0, so a reader must use
				// the same order.
				writer.Write(fp.pos[1].x);
				writer.Write(fp.pos[1].y);
				writer.Write(fp.pos[2].x);
				writer.Write(fp.pos[2].y);
				writer.Write(fp.pos[3].x);
				writer.Write(fp.pos[3].y);
				writer.Write(fp.pos[4].x);
				writer.Write(fp.pos[4].y);
				writer.Write(fp.pos[0].x);
				writer.Write(fp.pos[0].y);

				// Exactly five scale values are written, so scale needs at least five entries.
				for (int loop = 0; loop < 5; loop++)
				{
					writer.Write(fp.scale[loop]);
				}
			}
		}

		writer.Close();
	}

	/// <summary>
	/// The info file's whole content is this one Int32.
	/// </summary>
	private void SaveBackUpInfo(FileStream fs, Wmt_BackUpInfo info)
	{
		BinaryWriter writer = new System.IO.BinaryWriter(fs);

		writer.Write(info.LastWriteFile);

		writer.Close();
	}
}
