/*
 * Two ten-entry tables of fully opaque preset colours. Blt_BeltTexManager finds a colour's index
 * here and uses that index to choose a highlight strength.
 */
using UnityEngine;

/// <summary>
/// Reordering an entry changes which highlight strength that colour receives.
/// </summary>
public static class Blt_Const 
{
	//プレートカラー１０種
	static public Color32[] PlateColors = 
	{ 
		new Color32(242,241,255,255),
		new Color32(255,250,164,255),
		new Color32(245,238,134,255),
		new Color32(225,216,75,255),
		new Color32(240,227,27,255),

		new Color32(255,7,7,255),
		new Color32(67,80,248,255),
		new Color32(73,242,129,255),
		new Color32(255,255,255,255),
		new Color32(109,109,109,255)
	};

	//ベルトカラー１０種
	static public Color32[] BeltColors = 
	{
		new Color32(255,255,255,255),
		new Color32(229,178,137,255),
		new Color32(188,103,34,255),
		new Color32(255,114,0,255),
		new Color32(122,65,19,255),

		new Color32(247,10,10,255),
		new Color32(56,117,242,255),
		new Color32(29 ,237,68,255),
		new Color32(222,220,241,255),
		new Color32(112,122,111,255)
	};
}
