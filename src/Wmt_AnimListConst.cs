/*
 * Shared read-only tables for the animation list. They hold list index bounds and layout numbers,
 * row colors, lowest and highest values for each editable field, and lookup text for area letters
 * and sound-effect names. Every member is static readonly, so nothing can be reassigned after the
 * class loads.
 */
using UnityEngine;

public static class Wmt_AnimListConst
{
	/* データ */
	public static readonly int ListDataMin = 0;
	/// <summary>
	/// Together with ListDataMin, this bounds list indices at 0 and 95.
	/// </summary>
	public static readonly int ListDataMax = 95;
	public static readonly float ListDataPosTop = -13.0f;
	public static readonly float ListDataHeight = 24.0f;

	public static readonly Color ValidColor		= Color.white;
	/// <summary>
	/// Invalid rows are drawn in a dim bluish grey (0.4, 0.4, 0.6) at full opacity.
	/// </summary>
	public static readonly Color InvalidColor	= new Color(0.4f, 0.4f, 0.6f, 1.0f);
	public static readonly Color White			= Color.white;
	public static readonly Color Red			= Color.red;
	/// <summary>
	/// Despite its name, this holds Unity's cyan, not Color.blue.
	/// </summary>
	public static readonly Color Blue			= Color.cyan;
	public static readonly Color Yellow			= Color.yellow;

	//おまかせ用設定値
	public static readonly int TMMin	= 0; 
	/// <summary>
	/// Each Min/Max pair below bounds one setting. CX, CY, FX, DX, FZ and CZ span -500 to 500, RX
	/// and RY span -99 to 99, and every other pair starts at 0.
	/// </summary>
	public static readonly int TMMax	= 99;
	public static readonly int CXMin	= -500;
	public static readonly int CXMax	= 500;
	public static readonly int RXMin	= -99;
	public static readonly int RXMax	= 99;
	public static readonly int CYMin	= -500;
	public static readonly int CYMax	= 500;
	public static readonly int RYMin	= -99;
	public static readonly int RYMax	= 99;
	public static readonly int FXMin	= -500;
	public static readonly int FXMax	= 500;
	public static readonly int DXMin	= -500;
	public static readonly int DXMax	= 500;
	public static readonly int FZMin	= -500;
	public static readonly int FZMax	= 500;
	public static readonly int CZMin	= -500;
	public static readonly int CZMax	= 500;
	public static readonly int FORMMin	= 0;
	public static readonly int FORMMax	= 39999;
	/// <summary>
	/// Holds eleven entries: index 0 is empty and 1 to 10 map to A through J.
	/// </summary>
	public static readonly string[] area = { "", "A","B","C","D","E","F","G","H","I","J" };
	public static readonly int PMin		= 0;
	public static readonly int PMax		= 3;
	public static readonly int RMin		= 0;
	public static readonly int RMax		= 7;
	public static readonly int RingMin	= 0;
	public static readonly int RingMax	= 2;
	public static readonly int QMin		= 0;
	public static readonly int QMax		= 3;
	public static readonly int UMin		= 0;
	public static readonly int UMax		= 1;
	public static readonly int LMin		= 0;
	public static readonly int LMax		= 1;
	public static readonly int HMin		= 0;
	public static readonly int HMax		= 7;
	public static readonly int SEMin	= 0;
	public static readonly int SEMax	= 63;
	/// <summary>
	/// Holds 64 names, one per index from SEMin 0 to SEMax 63. Index 0 is empty, and indices 7 and
	/// 14 both read MATDOWN, so map an index to text but don't search this array for an index.
	/// </summary>
	public static readonly string[] SEText = { "","VOICE" ,"GUARD" ,"WINDCUT" ,"ROPEBND" ,"SHOES" ,"MATSTEP" ,"MATDOWN" ,"MATJIBK" ,"MATSMSH","MATFAST","MATBOMB","MATFALL","DOWNATK","MATDOWN","GRAPPLE","GRAPPL2","TOUCH","PUNCH","CHOP","BODYATK","TACKLE","ELBOW","HEADBAT","LOWKICK" ,"HIKICK" ,"JPKICK" ,"RUNATK" ,"FASTEN" ,"SUBMISS","CRITICL","POISON","BIGFIRE" ,"VITAL" ,"SICKLE" ,"SCRATCH" ,"FORK" ,"FUNG" ,"CHAIR" ,"BAMBOO" ,"BAT" ,"HARIBAT" ,"TABLE" ,"KEIKOUT" ,"GONG" ,"POST" ,"CORNER" ,"MATOUT" ,"FALLOUT" ,"OUTFALL" ,"RINGPST" ,"RINGAPR" ,"RINGFNC" ,"HAMMER","PHAMMER","HARISEN" ,"DAICON" ,"PAUSE" ,"CURSOR" ,"SELECT" ,"ENTRY" ,"CANCEL" ,"ERROR" ,"STGONG" };
}
