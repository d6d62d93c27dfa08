/*
 * Serializable appearance records. WrestlerAppearanceData holds a version, stance, build and a
 * fixed set of COSTUME_DATA_NUM costumes. CostumeData holds texture names, colors and highlight
 * intensities for each part and layer, plus a scale for each part. Both types allocate all their
 * arrays in their constructors and copy element by element in Set. Clone builds a new object and
 * calls Set, so a clone has its own arrays. The costume DLC checks resolve each non-empty layer
 * texture through PartsInfoManager.
 */
using System;
using UnityEngine;


[Serializable]
public class WrestlerAppearanceData
{
	public int ver;
	public StanceEnum stance;
	public FormSizeEnum formSize;
	public CostumeData[] costumeData = new CostumeData[SaveData.COSTUME_DATA_NUM];

	/// <summary>
	/// Every slot is filled here so that Set can call costumeData[col].Set without null checks.
	/// </summary>
	public WrestlerAppearanceData()
	{
		for( int col=0; col<SaveData.COSTUME_DATA_NUM; ++col ) {
			costumeData[col] = new CostumeData();
		}
	}

	/// <summary>
	/// Copies into the existing costume objects rather than replacing references. The source must
	/// have all COSTUME_DATA_NUM costumes non-null.
	/// </summary>
	public void Set( WrestlerAppearanceData ad )
	{
		ver = ad.ver;
		stance = ad.stance;
		formSize = ad.formSize;
		for( int col=0; col<SaveData.COSTUME_DATA_NUM; ++col ) {
			costumeData[col].Set(ad.costumeData[col]);
		}
	}

	public WrestlerAppearanceData Clone()
	{
		WrestlerAppearanceData clone = new WrestlerAppearanceData();
		clone.Set( this );
		return clone;
	}

	// 有効な衣装の数を返す
	public int GetCostumeNum()
	{
		// Counts leading valid costumes only. For example, validity {true, false, true} returns 1.
		for( int col=0; col<SaveData.COSTUME_DATA_NUM; ++col ) {
			if( !costumeData[col].valid ) {
				return col;
			}
		}
		return SaveData.COSTUME_DATA_NUM;
	}

}

[Serializable]
public class CostumeData
{
	/// <summary>
	/// Costume slots not marked valid are skipped by GetCostumeNum's count and by the DLC checks in
	/// DataBase.
	/// </summary>
	public bool valid;
	public string[,] layerTex = new string[(int)PartsTexEnum.Num, SaveData.MAX_PARTS_TEX_LAYER_NUM];
	public Color[,] color = new Color[(int)PartsTexEnum.Num,SaveData.MAX_PARTS_TEX_LAYER_NUM];
	public float[] partsScale = new float[(int)PartsTexEnum.Num];
	public float[,] highlightIntensity = new float[(int)PartsTexEnum.Num, SaveData.MAX_PARTS_TEX_LAYER_NUM];

	public CostumeData()
	{
		for( int parts=0; parts<(int)PartsTexEnum.Num; ++parts ) {
			for( int layer=0; layer<SaveData.MAX_PARTS_TEX_LAYER_NUM; ++layer ) {
				// Texture names start empty rather than null. Colors, intensities and scales keep
				// their zero defaults.
				layerTex[parts, layer] = string.Empty;
			}
		}
	}

	/// <summary>
	/// Compares textures, colors, scales and intensities, but not valid. This is an overload taking
	/// CostumeData and does not override object.Equals.
	/// </summary>
	public bool Equals( CostumeData cos )
	{
		for( int i=0; i<layerTex.GetLength(0); ++i ) {
			for( int j=0; j<layerTex.GetLength(1); ++j ) {
				if( layerTex[i,j] != cos.layerTex[i,j] )
					return false;
			}
		}
		for( int i=0; i<color.GetLength(0); ++i ) {
			for( int j=0; j<color.GetLength(1); ++j ) {
				if( color[i,j] != cos.color[i,j] )
					return false;
			}
		}
		for( int i=0; i<partsScale.Length; ++i ) {
			if( partsScale[i] != cos.partsScale[i] )
				return false;
		}
		for( int i=0; i<highlightIntensity.GetLength(0); ++i ) {
			for( int j=0; j<highlightIntensity.GetLength(1); ++j ) {
				if( highlightIntensity[i,j] != cos.highlightIntensity[i,j] )
					return false;
			}
		}
		return true;
	}

	public void Set( CostumeData cd  )
	{
		valid = cd.valid;
		for( int parts=0; parts<(int)PartsTexEnum.Num; ++parts ) {
			for( int layer=0; layer<SaveData.MAX_PARTS_TEX_LAYER_NUM; ++layer ) {
				layerTex[parts,layer] = cd.layerTex[parts,layer];
				// A null texture name in the source is stored as an empty string, keeping the
				// empty-string rule from the constructor.
				if( layerTex[parts,layer] == null ) {
					layerTex[parts,layer] = string.Empty;
				}
				color[parts,layer] = cd.color[parts,layer];
				highlightIntensity[parts,layer] = cd.highlightIntensity[parts,layer];
			}
		}
		for( int parts=0; parts<(int)PartsTexEnum.Num; ++parts ) {
			partsScale[parts] = cd.partsScale[parts];
		}
	}

	public CostumeData Clone()
	{
		CostumeData clone = new CostumeData();
		clone.Set( this );
		return clone;
	}


	// レスラーパーツがいくつのレイヤーが使われているかを調べる
	public int GetLayerNum(PartsTexEnum parts)
	{
		// Counts leading non-empty layers. For example, layers "a", "", "b" give 1.
		int layer = 0;
		for( layer=0; layer<SaveData.MAX_PARTS_TEX_LAYER_NUM; ++layer ) {
			if( string.IsNullOrEmpty(layerTex[(int)parts,layer]) )
				break;
		}
		return layer;
	}


	public bool CheckValidation_DLCParts()
	{
		// Fails on the first used texture, in any part and any layer, whose parts info reports it
		// unusable.
		for( PartsTexEnum partsID=PartsTexEnum.Face; (int)partsID<(int)PartsTexEnum.Num; partsID=(PartsTexEnum)((int)partsID+1) ) {
			for( int layer=0; layer<SaveData.MAX_PARTS_TEX_LAYER_NUM; ++layer ) {
			
				string partsName = layerTex[(int)partsID,layer];
				if( string.IsNullOrEmpty(partsName) ) {
					continue;
				}

				CostumePartsInfo info = PartsInfoManager.inst.GetCostumePartsInfo(partsID, partsName);								
				if (!info.CheckValidationDLCParts()){
					return false;
				}
			}
		}
		return true;
	}


	/// <summary>
	/// Returns true as soon as any used layer texture is a DLC part.
	/// </summary>
	public bool IsEquipDLCParts()
	{
		for( PartsTexEnum partsID=PartsTexEnum.Face; (int)partsID<(int)PartsTexEnum.Num; partsID=(PartsTexEnum)((int)partsID+1) ) {
			for( int layer=0; layer<SaveData.MAX_PARTS_TEX_LAYER_NUM; ++layer ) {
			
				string partsName = layerTex[(int)partsID,layer];
				if( string.IsNullOrEmpty(partsName) ) {
					continue;
				}

				CostumePartsInfo info = PartsInfoManager.inst.GetCostumePartsInfo(partsID, partsName);								
				if (info.IsDLCParts()){
					return true;
				}
			}
		}
		return false;
	}

	
}
