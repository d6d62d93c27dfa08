/*
 * Stores menu selections for coordinator drawing as four integer choices and nine per-part scales
 * kept as whole percentages.
 */
using UnityEngine;


/// <summary>
/// メニューの選択情報のクラス.
/// </summary>
/// 
public class Cos_Parameter
{
	//コーディネーター描画用パラメータ
	public int zenshin = 0;
	public int toubu = 0;
	public int doubu = 0;
	public int kyakubu = 0;

	public int[] partsScale = new int[9];

	public Cos_Parameter()
	{
		zenshin = 0;
		toubu = 0;
		doubu = 0;
		kyakubu = 0;
		for (int i = 0; i < 9; i++) {
			partsScale [i] = 100;
		}

	}

	public void GetPartsScale(float[] sc)
	{
		for (int i = 0; i < 9; i++) {
			// Percent to factor: 150 becomes 1.5; sc must hold at least nine entries.
			sc [i] = partsScale [i] / 100f;
		}
	}

	public void SetPartsScale(float[] sc)
	{
		for (int i = 0; i < 9; i++) {
			// Rounds to the nearest percent, so 1.234 is stored as 123 and later reads back as
			// 1.23.
			partsScale [i] = Mathf.RoundToInt (sc [i] * 100f);
		}
	}

}
