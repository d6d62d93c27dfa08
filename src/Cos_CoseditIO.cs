using System.Collections.Generic;
using System.IO;

public static class Cos_CoseditIO
{
	/// <summary>
	/// プリセットデータファイルを読み込む
	/// </summary>
	public static void ReadPresetData(string path, Dictionary<string, WrestlerAppearanceData> presetData)
	{
		// The file holds GetPresetWrestlerNum() costume records back to back. Only valid ones are
		// added, with keys "00", "01", … counted over valid records only, so a key can differ from
		// the record's position in the file.
		FileStream fstream		= new FileStream(path, FileMode.Open);
		BinaryReader reader		= new BinaryReader(fstream);
		int presetNo = 0;

		for (int i = 0; i < PresetWrestlerDataMan.inst.GetPresetWrestlerNum(); ++i)
		{
			WrestlerAppearanceData data = new WrestlerAppearanceData();
			CostumeDataUtility.InitAppearanceData(data);
			CostumeDataUtility.InitCostumeData(data.costumeData[0], true);
			ReadCosData(reader, data.costumeData[0]);

			if (data.costumeData[0].valid)
			{
				presetData.Add(presetNo.ToString("00"), data);
				presetNo++;
			}
		}

		reader.Close();
		fstream.Close();
	}

	/// <summary>
	/// 選手のルックス＋コスチューム＋バンクデータのファイルを読み込む
	/// </summary>
	public static void ReadCosData(string path, WrestlerAppearanceData ad)
	{
		FileStream fstream		= new FileStream(path, FileMode.Open);
		BinaryReader reader		= new BinaryReader(fstream);

		// Layout: version, stance, form size (all Int32), then 4 costume records in bank order.
		ad.ver					= reader.ReadInt32();
		ad.stance = (StanceEnum)	reader.ReadInt32();
		ad.formSize = (FormSizeEnum)	reader.ReadInt32();
		for (int i = 0; i < 4; ++i)
		{
			ReadCosData(reader, ad.costumeData[i]);
		}

		reader.Close();
		fstream.Close();
	}

	/// <summary>
	/// 選手のルックス＋コスチューム＋バンクデータのファイルのCostumeData部分だけ読み込む
	/// </summary>
	/// <param name="reader"></param>
	/// <param name="data"></param>
	static void ReadCosData(BinaryReader reader, CostumeData data)
	{
		// 全部の情報を読む
		data.valid							= reader.ReadBoolean();
		// パーツテクスチャ名
		for (int i = 0; i < 9; ++i)
		{
			// Record layout: valid flag, then 9×16 length-prefixed strings, 9×16 colours stored
			// a, b, g, r (as PresetCostumeDataMan.OutputCostumeData writes them), 9 scale floats,
			// and 9×16 highlight floats. The read order must match the writer exactly.
			for( int j=0; j < 16; ++j)
			{
				data.layerTex[i, j] = reader.ReadString();
			}
		}
		// 色
		for (int i = 0; i < 9; ++i)
		{
			for( int j=0; j < 16; ++j)
			{
				data.color[i, j].a				= reader.ReadSingle();
				data.color[i, j].b				= reader.ReadSingle();
				data.color[i, j].g				= reader.ReadSingle();
				data.color[i, j].r				= reader.ReadSingle();
			}
		}
		// パーツ大きさ
		for (int i = 0; i < 9; ++i)
		{
			data.partsScale[i]					= reader.ReadSingle();
		}
		// ハイライト
		for (int i = 0; i < 9; ++i)
		{
			for( int j=0; j < 16; ++j)
			{
				data.highlightIntensity[i, j]		= reader.ReadSingle();
			}
		}
	}
}
