/*
 * Loads costume appearance data at startup from binary resources. Awake stores the singleton,
 * reads a CSV list of sample costume file names, then decodes one appearance per referee and one
 * per sample through LoadCostumeData. The results go into two lists that follow the order of their
 * source lists. Getters hand out referee entries by position or by a name lookup through
 * RefereeDataManager. The editor helpers further down re-read preset files and rewrite them with
 * OutputCostumeData, whose layout matches what LoadCostumeData reads.
 * ConvertPresetWrestlerData_PartsScale reads files that store five part scales with
 * LoadCostumeData_0 and rewrites them with nine.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;

public class PresetCostumeDataMan : MonoBehaviour {

	/// <summary>
	/// Set in Awake and null until this component has woken, so GetInst returns null before then.
	/// </summary>
	public static PresetCostumeDataMan inst = null;

	//レフェリー用アピアランスリスト
	private List<WrestlerAppearanceData> refereeAppearanceDataList = new List<WrestlerAppearanceData>();

	//サンプルコスチューム用アピアランスデータリスト
	public List<SampleCostumeData> sampleCostumeList = null;
	/// <summary>
	/// Parallel to sampleCostumeList: entry k is decoded from sampleCostumeList[k].fileName.
	/// </summary>
	public List<WrestlerAppearanceData> sampleAppearanceDataList = null;


	public PresetCostumeDataMan()
	{
	}
		
	public static PresetCostumeDataMan GetInst()
	{
		return inst;
	}


	//読み込み初期化
	public void Awake()
	{
		inst = this;

		// Must run before LoadPresetCostume, which walks sampleCostumeList.
		// RefereeDataManager.inst must also already be assigned by then.
		LoadSampleCostumeList();

		LoadPresetCostume();
	}


	//リソースからサンプルコスチュームリストをロードする
	private void LoadSampleCostumeList()
	{
		//開始時間
		float startTime = Time.realtimeSinceStartup;

		sampleCostumeList = new List<SampleCostumeData>();

		TextAsset textAsset = Resources.Load("DataBase/SampleCostumeList") as TextAsset;
		StringReader reader = new StringReader(textAsset.text);
		// １行目は見出しなので不要

		reader.ReadLine();

		// ２行目以降はデータ
		while (reader.Peek() > -1) {
			// Column 0 is only checked for the end marker, and column 1 holds the resource name
			// under PresetCostumeData.
			int i = 0;
			string line = reader.ReadLine();
			string[] values = line.Split(',');

			// A row whose first column is "end" stops the read, and any rows after it are ignored.
			if (values[i].Equals("end"))
				break;
			i++;
			SampleCostumeData pd = new SampleCostumeData();
			pd.fileName = values[i];
			i++;
			sampleCostumeList.Add(pd);
		}
		//終了時間
		float endTime = Time.realtimeSinceStartup - startTime;

		Resources.UnloadAsset(textAsset);
	}

	//リソースからコスチュームデータをロードする
	public void LoadPresetCostume()
	{
		//レフェリー用アピアランスデータのロード
		{
			// The referee list is appended to without being cleared, so each call adds another
			// copy of every referee appearance, while the sample list below is rebuilt from
			// scratch.
			foreach( PresetRefereeInfo info in RefereeDataManager.inst.refereeList ){
				WrestlerAppearanceData ad = LoadCostumeData( info.costumeFileName );
				refereeAppearanceDataList.Add( ad );
			}
		}

		//サンプルコスチュームのロード

		{
			sampleAppearanceDataList = new List<WrestlerAppearanceData>();
			for (int i = 0; i < sampleCostumeList.Count; i++)
			{
				WrestlerAppearanceData ad = LoadCostumeData(sampleCostumeList[i].fileName);
				sampleAppearanceDataList.Add(ad);
			}
		}
	}

	/// <summary>
	/// Reads the layout that stores five part-scale floats per slot and spreads them over nine
	/// entries. Every other field is read as in LoadCostumeData.
	/// </summary>
	public WrestlerAppearanceData LoadCostumeData_0( string fn )
	{
		WrestlerAppearanceData ad = new WrestlerAppearanceData();

		TextAsset certainInformationEncrypt = Resources.Load("PresetCostumeData/" + fn) as TextAsset;
		byte[] raw = certainInformationEncrypt.bytes;
		int p = 0;
		// ファイルの先頭にチャンクのバージョン番号が記録されている
		ad.ver = BitConverter.ToInt32( raw, p); p += sizeof(int);

		ad.stance = (StanceEnum)BitConverter.ToInt32( raw, p); p += sizeof(int);
		ad.formSize = (FormSizeEnum)BitConverter.ToInt32( raw, p); p += sizeof(int);

		for (int slot=0; slot<4; ++slot) {
			// Writes into the slot objects the new WrestlerAppearanceData already holds, so all
			// four slots must exist after its construction.
			CostumeData cd = ad.costumeData [slot];
			cd.valid = BitConverter.ToBoolean( raw, p );
					p++;
			//total number of layer
			for (int i=0; i<9; ++i) {
				for (int j=0; j<16; j++) {
					// Each texture name is stored as a one-byte length followed by that many UTF-8
					// bytes. A length of 0 leaves the entry untouched.
					int n = (int)raw[p++];
					if( n == 0 ){
						continue;
					}

					// 指定した文字数分、数値(byte)を順番に取り出し
					byte[] readBinary = new byte[n];
					Array.Copy( raw, p, readBinary, 0, n );
					p += n;
					
					// 連続した数値(byte)をstringに変換
					cd.layerTex [i, j] = System.Text.Encoding.UTF8.GetString (readBinary);
				}
			}

			for (int i=0; i<9; ++i) {
				for (int j=0; j<16; j++) {

					//a
					cd.color [i, j].a = ( BitConverter.ToSingle( raw, p )); p += sizeof(float);
					//b
					cd.color [i, j].b = ( BitConverter.ToSingle( raw, p )); p += sizeof(float);
					//g
					cd.color [i, j].g = ( BitConverter.ToSingle( raw, p )); p += sizeof(float);
					//r
					cd.color [i, j].r = ( BitConverter.ToSingle( raw, p )); p += sizeof(float);
				}
			}
			
			float scaleStent = 1.0f;

			// The five stored values map to indices as follows: value 1 goes to [0], value 2 to
			// [1] and [2], value 3 to [3] and [4], value 4 to [7], and value 5 to [5], [6] and
			// [8].
			scaleStent = BitConverter.ToSingle(raw, p ); p += sizeof(float);
			cd.partsScale [0] = scaleStent;

			scaleStent = BitConverter.ToSingle(raw, p ); p += sizeof(float);
			cd.partsScale [1] = scaleStent;
			cd.partsScale [2] = scaleStent;

			scaleStent = BitConverter.ToSingle(raw, p ); p += sizeof(float);
			cd.partsScale [3] = scaleStent;
			cd.partsScale [4] = scaleStent;

			scaleStent = BitConverter.ToSingle(raw, p ); p += sizeof(float);
			cd.partsScale [7] = scaleStent;

			scaleStent = BitConverter.ToSingle(raw, p ); p += sizeof(float);
			cd.partsScale [5] = scaleStent;
			cd.partsScale [6] = scaleStent;
			cd.partsScale [8] = scaleStent;
			
			for (int i=0; i<9; ++i) {
				for (int j=0; j<16; j++) {
					cd.highlightIntensity [i, j] = BitConverter.ToSingle(raw,p); p += sizeof(float);
				}
			}
		}
		UnityEngine.Resources.UnloadAsset( certainInformationEncrypt );
		certainInformationEncrypt = null;
		
		return ad;

	}

	//リソース　fn　からデータを生成する
	public WrestlerAppearanceData LoadCostumeData( string fn )
	{
		// Each file holds version, stance and form size as 4-byte ints, then four slots. Each slot
		// has a validity byte, 144 length-prefixed texture names (9 layers by 16), 144 colors as
		// four floats in a, b, g, r order (2304 bytes), 9 part scales and 144 highlight floats.
		// The offset p must advance exactly as OutputCostumeData writes, or every later field
		// shifts.
		WrestlerAppearanceData ad = new WrestlerAppearanceData();

		TextAsset textAsset = Resources.Load("PresetCostumeData/" + fn) as TextAsset;
		byte[] raw = textAsset.bytes;
		int p = 0;
		// ファイルの先頭にチャンクのバージョン番号が記録されている
		ad.ver = BitConverter.ToInt32( raw, p); p += sizeof(int);

		ad.stance = (StanceEnum)BitConverter.ToInt32( raw, p); p += sizeof(int);
		ad.formSize = (FormSizeEnum)BitConverter.ToInt32( raw, p); p += sizeof(int);

		for (int slot=0; slot<4; ++slot) {
			CostumeData cd = ad.costumeData [slot];
			cd.valid = BitConverter.ToBoolean( raw, p );
			p++;
			//テクスチャ名（先頭1バイトが文字数）
			for (int i=0; i<9; ++i) {
				for (int j=0; j<16; j++) {
					int n = (int)raw[p++];
					if( n == 0 ){
						continue;
					}

					byte[] readBinary = new byte[n];
					Array.Copy( raw, p, readBinary, 0, n );
					p += n;

					cd.layerTex [i, j] = System.Text.Encoding.UTF8.GetString (readBinary);
				}
			}

			//カラー
			for (int i=0; i<9; ++i) {
				for (int j=0; j<16; j++) {
					cd.color [i, j].a = BitConverter.ToSingle( raw, p ); p += sizeof(float);
					cd.color [i, j].b = BitConverter.ToSingle( raw, p ); p += sizeof(float);
					cd.color [i, j].g = BitConverter.ToSingle( raw, p ); p += sizeof(float);
					cd.color [i, j].r = BitConverter.ToSingle( raw, p ); p += sizeof(float);
				}
			}

			//スケーラブルパーツスケール
			for (int i=0; i<9; i++) {
				cd.partsScale [i] = BitConverter.ToSingle( raw, p ); p += sizeof(float);
			}

			//ハイライト強度
			for (int i=0; i<9; ++i) {
				for (int j=0; j<16; j++) {
					cd.highlightIntensity [i, j] = BitConverter.ToSingle( raw, p ); p += sizeof(float);
				}
			}
		}

		Resources.UnloadAsset( textAsset );
		textAsset = null;

		return ad;
	}

	
	//レフェリー用アピアランスデータを取得
	public WrestlerAppearanceData GetPresetRefereeData( int idx )
	{
		// idx is a position in the list, which follows RefereeDataManager.inst.refereeList order.
		return refereeAppearanceDataList[ idx ];
	}

	//レフェリー用アピアランスデータを取得
	public WrestlerAppearanceData GetPresetRefereeData( string fn )
	{
		// The returned ID is used directly as a list position, so IDs must match refereeList
		// order. A negative result means no match.
		int id = RefereeDataManager.inst.GetRefereeID( fn );
		if( id < 0 ){
			return null;
		}
		return refereeAppearanceDataList[ id ];
	}

	//レフェリー用コスチュームデータを取得
	public CostumeData GetPresetRefereeCostumeData( int idx, int slot )
	{
		// slot runs from 0 to 3, the four costume slots each appearance holds.
		return refereeAppearanceDataList[ idx ].costumeData[ slot ];
	}

	//レフェリー用コスチュームデータを取得
	public CostumeData GetPresetRefereeCostumeData( string fn, int slot )
	{
		int id = RefereeDataManager.inst.GetRefereeID( fn );
		if( id < 0 ){
			return null;
		}
		return refereeAppearanceDataList[ id ].costumeData[ slot ];
	}







	//以下はマップエディター、コンバーターのコード
	//--------------------------------------------

	public void SetDefaultWrestlerJohnSmith()
	{
		// Slot 0 of this file is the template copied into slots 1 to 3 of every file below.
		WrestlerAppearanceData johnData = LoadCostumeData( "wcos_022" );

		// The bound is inclusive, giving 33 files, wcos_000 through wcos_032. D3 pads to three
		// digits, so 5 gives wcos_005.
		for( int i = 0; i <= 32; i++ ){
			string fn = "wcos_" + string.Format( "{0:D3}", i );
			WrestlerAppearanceData wm = LoadCostumeData( fn );
			
			for (int j = 1; j < 4; j++) {
				wm.costumeData[j].Set( johnData.costumeData[ 0 ]);
				// The copied slots are marked invalid, so only slot 0 stays active in the output.
				wm.costumeData[j].valid = false;
			}

			// A relative path, so the file is written to the process working directory.
			OutputCostumeData( fn + ".bytes", wm );
		}

	}
	
	public void SetDefaultReferee()
	{
		WrestlerAppearanceData johnData = LoadCostumeData( "rcos_000" );

		// The loop runs once, so the template and the rewritten file are both rcos_000.
		for( int i = 0; i <= 0; i++ ){
			string fn = "rcos_" + string.Format( "{0:D3}", i );
			WrestlerAppearanceData wm = LoadCostumeData( fn );
			
			for (int j = 1; j < 4; j++) {
				wm.costumeData[j].Set( johnData.costumeData[ 0 ]);
				wm.costumeData[j].valid = false;
			}
			
			OutputCostumeData( fn + ".bytes", wm );
		}
	}

	public void ConvertPresetWrestlerData_PartsScale()
	{
		string sFolderPath = "C:\\ProjectGit\\fireprowrestling\\UnityProject\\Assets\\Resources\\PresetCostumeData";
		try
		{
			// 指定したフォルダから、指定した拡張子のファイル名を取得
			string[] files = Directory.GetFiles(sFolderPath, "*.bytes");
			
			foreach (string file in files)
			{
				string fn = System.IO.Path.GetFileNameWithoutExtension(file);
				// Reads each file with the five-scale layout and writes it back over the same path
				// with nine. A file that has already been converted no longer has the five-scale
				// layout and must not be passed through again.
				WrestlerAppearanceData ad = LoadCostumeData_0( fn );
				OutputCostumeData( file, ad );
			}
			
		}
		catch
		{
		}
	}


	public static void OutputCostumeData( string fn, WrestlerAppearanceData ad ){
		
		FileStream fs = null;
		try{
			fs = new FileStream( fn, FileMode.Create, FileAccess.Write );
			BinaryWriter bw = new BinaryWriter( fs );
			
			// Overwrites the caller's object, so the passed data reports version 0 after saving.
			ad.ver = 0;
			
			//ファイルの先頭にチャンクのバージョン番号を記録する
			bw.Write(ad.ver);
			
			bw.Write((int)ad.stance);
			bw.Write((int)ad.formSize);
			for (int slot=0; slot<4; ++slot) {
				CostumeData cd = ad.costumeData [slot];
				
				//valid
				bw.Write(cd.valid);
				// BinaryWriter prefixes each string with a 7-bit encoded length, which is one byte
				// for strings under 128 UTF-8 bytes. That single byte is the form the loaders read
				// back.
				for (int i=0; i<9; ++i) {
					for (int j=0; j<16; j++) {
						//texture
						bw.Write( cd.layerTex [i, j] );
					}
				}
				// The channel order a, b, g, r must match both loaders.
				for (int i=0; i<9; ++i) {
					for (int j=0; j<16; j++) {
						//a
						bw.Write( cd.color [i, j].a );
						//b
						bw.Write( cd.color [i, j].b );
						//g
						bw.Write( cd.color [i, j].g );
						//r
						bw.Write( cd.color [i, j].r );
					}
				}
				
				//スケーラブルパーツスケール
				for (int i=0; i<9; i++) {
					bw.Write( cd.partsScale [i] );
				}

				for (int i=0; i<9; ++i) {
					for (int j=0; j<16; j++) {
						bw.Write( cd.highlightIntensity [i, j] );
					}
				}
			}
			//終端まで書いて期間を抜ける
			fs.Close();
		}catch(System.Exception ){
			// On any exception the partly written file is closed and left as it is, and nothing is
			// reported.
			if( fs != null ){
				fs.Close();
			}
		}
	}
}
