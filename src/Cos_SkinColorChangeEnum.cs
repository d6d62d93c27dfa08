/// <summary>
/// Skin colour setting of the costume editor, the index into Cos_CmnConst.SkinColorTypeName:
/// 0 one skin colour for every part (combined, the start value ALL), 1 a colour per part
/// (separated). The skin colour button toggles between the two under the names BRIGHT and DARK.
/// </summary>
public enum Cos_SkinColorChangeEnum
{
	ALL = 0,
	BRIGHT = ALL,
	DARK = 1,
}
