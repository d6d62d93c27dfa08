using System;

/// <summary>
/// One body part of a costume in a workshop wrestler item (JSON): per layer the texture name
/// (TEX), the colour as 0xRRGGBB (COL) and the highlight intensity in percent (HL).
/// </summary>
[Serializable]
public class Wrestler_CostumeData_Element
{
	public string[] TEX;
	public int[] COL;
	public int[] HL;
}
