/*
 * Writes the item being published to a temporary file under Application.temporaryCachePath and
 * removes it again. CreateFile builds an ItemFile with a random folder name, stores it in
 * m_ItemFile and writes it. One overload writes the serialized item as UTF-8 text to a file named
 * data; the other saves paint data as a .pttex file through Pnt_PaintToolIO. GetFilePath and
 * IsItemFile read the stored ItemFile, and DeleteFile, also run from OnDestroy, deletes its whole
 * folder and clears m_ItemFile.
 */
using System;
using System.IO;
using System.Text;

using UnityEngine;

using PaintTool;


/// <summary>
/// アイテムファイル管理
/// </summary>
public class Menu_Workshop_ItemFileManager : MonoBehaviour
{
	/// <summary>
	/// アイテムファイルデータ
	/// </summary>
	public class ItemFile
	{
		/// <summary>
		/// Set from info.GetClientId() in both CreateFile overloads.
		/// </summary>
		public int item_no;					// アイテム番号（コンテンツID）
		/// <summary>
		/// Set true only after the write finishes without an exception; IsItemFile and DeleteFile
		/// both check it.
		/// </summary>
		public bool isFile;					// ファイルが存在するかどうか
		public string folderName;			// ランダムでつける文字列
		public string fileName;				// ファイル名
		public string data;					// データ本体
		public DirectoryInfo directoryInfo;	// ディレクトリ情報
	}


	/// <summary>
	/// Latest ItemFile from CreateFile; null before any creation and after a successful DeleteFile.
	/// </summary>
	private ItemFile m_ItemFile;			// ファイルデータ


	/// <summary>
	/// 削除
	/// </summary>
	public void OnDestroy()
	{
		this.DeleteFile();
	}

	/// <summary>
	/// ファイル作成
	/// </summary>
	public void CreateFile( Menu_Workshop_PublishInfo info )
	{
		// ファイルデータ作成
		ItemFile itemFile = new ItemFile();

		// ファイル名
		itemFile.item_no = info.GetClientId();
		itemFile.folderName = this.GetRandomFolderName();
		itemFile.fileName = "data";
		// The text overload of FileWrite encodes this data as UTF-8, so a null string makes the
		// write fail and isFile stays false.
		string serializeData = SubscribeItemManager.GetSerializeSubscribeItem( info.GetItem(), info.GetClientId() );
		itemFile.data = serializeData;
		itemFile.directoryInfo = null;

		m_ItemFile = itemFile;

		// ファイル書き込み
		this.FileWrite( itemFile );
	}
	/// <summary>
	/// ファイル作成
	/// </summary>
	public void CreateFile( Menu_Workshop_PublishInfo info, PaintTool.Pnt_UserTexture craftData )
	{
		// ファイルデータ作成
		ItemFile itemFile = new ItemFile();

		// ファイル名
		itemFile.item_no = info.GetClientId();
		itemFile.folderName = this.GetRandomFolderName();
		// Only the base name of the client name is kept; for example, a client name of brush.png
		// becomes brush.pttex.
		itemFile.fileName = System.IO.Path.GetFileNameWithoutExtension( info.GetClientName()) + ".pttex";
		itemFile.directoryInfo = null;

		m_ItemFile = itemFile;

		// ファイル書き込み
		this.FileWrite( itemFile, craftData );
	}

	/// <summary>
	/// ファイルの書き込み
	/// </summary>
	private void FileWrite( ItemFile itemFile )
	{
		// Any exception in folder creation or writing is caught and dropped; isFile then stays
		// false, though directoryInfo may already be set.
		try
		{
			//----------------------
			// フォルダ作成
			string directoryPath = this.GetTempFileDirectoryPath( itemFile.folderName );
			string path = this.GetTempFileFullPath( itemFile.folderName, itemFile.fileName );
			// Directory.CreateDirectory returns the existing directory without error if it is
			// already there.
			DirectoryInfo directoryInfo = Directory.CreateDirectory( directoryPath );
			itemFile.directoryInfo = directoryInfo;

			//----------------------
			// ファイル作成
			byte[] bytes = Encoding.UTF8.GetBytes( itemFile.data );
			File.WriteAllBytes( path, bytes );

			itemFile.isFile = true;
		}
		catch( System.Exception e )
		{
			//何もしない
		}
	}
	/// <summary>
	/// ファイルの書き込み
	/// </summary>
	private void FileWrite( ItemFile itemFile, PaintTool.Pnt_UserTexture craftData )
	{
		try
		{
			//----------------------
			// フォルダ作成
			string directoryPath = this.GetTempFileDirectoryPath( itemFile.folderName );
			string path = this.GetTempFileFullPath( itemFile.folderName, itemFile.fileName );
			DirectoryInfo directoryInfo = Directory.CreateDirectory( directoryPath );
			itemFile.directoryInfo = directoryInfo;

			//----------------------
			// ファイル作成
			Pnt_PaintToolIO.SaveAsGameData( path, craftData );

			itemFile.isFile = true;
		}
		catch( System.Exception e )
		{
			//何もしない
		}
	}

	/// <summary>
	/// アイテムファイルが存在しているか調べる
	/// </summary>
	/// <returns>存在しているならtrue</returns>
	public bool IsItemFile( int item_no )
	{
		// Checks the flag first and then the disk, so a file removed outside this class reports
		// false.
		ItemFile itemFile = this.GetItemFile();
		if( itemFile == null || !itemFile.isFile )
		{
			//ファイルなし
			return false;
		}

		string path = this.GetTempFileFullPath( itemFile.folderName, itemFile.fileName );
		return File.Exists( path );
	}

	/// <summary>
	/// ランダムなフォルダ名を取得する
	/// </summary>
	/// <returns>フォルダ名</returns>
	private string GetRandomFolderName()
	{
		string randomFolderName = string.Empty;
		do
		{
			randomFolderName = System.IO.Path.GetRandomFileName();
		} while( System.IO.Directory.Exists( randomFolderName ) );

		return randomFolderName;
	}

	/// <summary>
	/// テンポラリファイルのパス取得
	/// </summary>
	private string GetTempFileFullPath( string folderName, string fileName )
	{
		// Example: folder f and file data give temporaryCachePath/f/data, joined with forward
		// slashes.
		return this.GetTempDirectoryPath() + "/" + folderName + "/" + fileName;
	}

	/// <summary>
	/// テンポラリファイルディレクトリのパス取得
	/// </summary>
	private string GetTempFileDirectoryPath( string folderName )
	{
		return this.GetTempDirectoryPath() + "/" + folderName;

	}

	/// <summary>
	/// テンポラリディレクトリのパスの取得
	/// </summary>
	/// <returns>テンポラリディレクトリのパス</returns>
	private string GetTempDirectoryPath()
	{
		return Application.temporaryCachePath;
	}

	/// <summary>
	/// ファイルの削除
	/// </summary>
	public void DeleteFile()
	{
		try
		{
			ItemFile itemFile = this.GetItemFile();
			// Nothing is deleted unless a write succeeded and its folder is known.
			if( itemFile == null || !itemFile.isFile || itemFile.directoryInfo == null )
			{
				return;
			}

			string path = this.GetTempFileFullPath( itemFile.folderName, itemFile.fileName );
			// The recursive delete removes the folder together with its file; m_ItemFile is
			// cleared only if this succeeds, because an exception skips the next line.
			itemFile.directoryInfo.Delete( true );

			m_ItemFile = null;
		}
		catch( System.Exception e )
		{
			//何もしない
		}
	}

	/// <summary>
	/// ファイルのパスを取得
	/// </summary>
	public string GetFilePath()
	{
		// m_ItemFile must be set, so call this after CreateFile and before DeleteFile.
		return this.GetTempFileFullPath( m_ItemFile.folderName, m_ItemFile.fileName );
	}

	/// <summary>
	/// アイテムファイルデータの取得
	/// </summary>
	/// <returns>アイテムファイルデータ</returns>
	public ItemFile GetItemFile() { return m_ItemFile;}
}
