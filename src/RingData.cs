/*
 * Holds the editable settings of one ring: mat colour pattern, corner mat type, a date array, a
 * name, fifteen colours initialised from a default table and five custom texture file names. Clone
 * builds a new object with its own arrays and copies every value into them. Set overwrites this
 * object's arrays element by element from another ring. GetCustomTextureFilePath joins a stored
 * texture file name to the directory for its kind.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PaintTool;



/// <summary>
/// リングデータ
/// </summary>
public class RingData
{
	public RingID editRingID;											// 編集しているリングID
	public MatColorPattern matColorPattern;								// マットカラーパターン
	public CornerMatType cornerMatType;									// コーナーマットのタイプ

	public int[] date = new int[5];										// 生成日

	public string name = string.Empty;									// 名称
	public Color[] color = new Color[15];				// カスタマイズカラー
	public string[] customTexFileName = new string[5];	// カスタム用テクスチャのファイル名

	/// <summary>
	/// Copied element-wise into each new instance, so editing one ring's colours never changes this
	/// table; Color32 channels become 0 to 1 floats, e.g. 204 gives 0.8.
	/// </summary>
	static Color[] DefColor = {												// リング色の初期値
		new Color32(204, 204, 204, 255),	// フレーム
		new Color32(120, 120, 120, 255),	// ポスト
		new Color32(10, 33, 132, 255),	// リングマット中心
		new Color32(112, 8, 8, 255),	// リングマット周辺
		new Color32(255, 255, 255, 255),// ロープ１
		new Color32(255, 255, 255, 255),// ロープ２
		new Color32(255, 255, 255, 255),// ロープ３
		new Color32(10, 10, 150, 255),	// リングサイド右
		new Color32(10, 10, 150, 255),	// リングサイド左
		new Color32(140, 140, 140, 255),	// リングサイドパッド右
		new Color32(140, 140, 140, 255),	// リングサイドパッド左
		new Color32(181, 23, 23, 255),	// コーナー右
		new Color32(181, 23, 23, 255),	// コーナー左
		new Color32(140, 140, 140, 255),// コーナーパッド右
		new Color32(140, 140, 140, 255)// コーナーパッド左
	};


	public RingData()
	{
		DefColor.CopyTo(color, 0);										// リング色の初期値を入れる
		for(int i=0;i<5; i++)
		{
			customTexFileName[i] = string.Empty;
		}
	}

	/// <summary>
	/// The constructor gives the copy fresh arrays and the copies below fill them, so the result
	/// shares no array with the source.
	/// </summary>
	public RingData Clone()
	{
		var newObj = new RingData ();
		this.date.CopyTo (newObj.date, 0);
		newObj.editRingID = this.editRingID;
		newObj.matColorPattern = this.matColorPattern;
		newObj.cornerMatType = this.cornerMatType;
		newObj.name = (string)this.name.Clone();
		this.color.CopyTo(newObj.color, 0);

		for(int i=0;i<5; i++)
		{
			newObj.customTexFileName [i] = this.customTexFileName [i];
		}
			

		return newObj;
	}

	// リングデータを上書きする
	public void Set(RingData d)
	{
		// Copies into the existing arrays, so any reference to this object's arrays stays valid
		// and sees the new values.
		d.date.CopyTo(this.date, 0);
		this.editRingID = d.editRingID;
		this.name = d.name;
		this.matColorPattern = d.matColorPattern;
		this.cornerMatType = d.cornerMatType;
		d.color.CopyTo(this.color, 0);

		for(int i=0;i<5; i++)
		{
			this.customTexFileName [i] = d.customTexFileName [i];
		}

	}


	// カスタムテクスチャのファイルパスを求める
	public string GetCustomTextureFilePath(RingCustomTex kind)
	{
		// カスタムテクスチャのファイル名を取得する
		string fn = this.customTexFileName [(int)kind];
		// An unset texture yields an empty path rather than a bare directory.
		if (string.IsNullOrEmpty(fn)) return string.Empty;

		// カスタムテクスチャの種類によってディレクトリを変える
		switch (kind) 
		{
		case RingCustomTex.Mat:
			return Pnt_PaintToolConst.GetExternalImagePath_Mat() + fn;			// マット
		// Both apron sides share one directory.
		case RingCustomTex.MatSide_L:
		case RingCustomTex.MatSide_R:
			return Pnt_PaintToolConst.GetExternalImagePath_Apron() + fn;			// エプロン
		case RingCustomTex.CornerMat:
			return Pnt_PaintToolConst.GetExternalImagePath_Cornermat() + fn;	// コーナーマット
		case RingCustomTex.Pillar:
			return Pnt_PaintToolConst.GetExternalImagePath_Post() + fn;			// ポスト
		default:
			break;
		}
		return string.Empty;	// ファイルなし
	}

}
