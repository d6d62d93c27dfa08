/*
 * Keeps two fixed background music lists, one for menus and one for matches, each entry pairing a
 * resource file name with a Japanese and an English title. Lookups cast the enum argument to int
 * and use it directly as the array position.
 */
using UnityEngine ;

public class BGMInfo
{
	public string	fileName		= null ;
	public string	title_JA		= null ;
	public string	title_EN		= null ;

	public BGMInfo( string fn,string ttl_ja,string ttl_en )
	{		fileName	= fn ;
			title_JA	= ttl_ja ;
			title_EN	= ttl_en ;
	}
} ;

public class BGMData
{
	/// <summary>
	/// Fourteen entries, positions 0 to 13; each position must match the MenuBGM value that selects
	/// it, so inserting or reordering an entry shifts every later lookup.
	/// </summary>
	private static BGMInfo[] BGMInfo_Menu =
	{
		new BGMInfo( "BGIN_000" , "No Title" , "No Title" )  ,
		new BGMInfo( "BGIN_001" , "The battle signpost" , "The battle signpost" )  ,

		new BGMInfo( "BGIN_002" , "The brave march" , "The brave march" )  ,
		new BGMInfo( "BGIN_003" , "Proof of champion" , "Proof of champion" )  ,
		new BGMInfo( "BGIN_004" , "Fire Pro Wrestling 2017" , "Fire Pro Wrestling 2017" )  ,

		new BGMInfo( "01_bgm_main_theme_1" , "No Title" , "No Title" )  ,
		new BGMInfo( "02_bgm_main_theme_2" , "No Title" , "No Title" )  ,
		new BGMInfo( "03_bgm_main_theme_3" , "No Title" , "No Title" )  ,
		new BGMInfo( "04_bgm_match_make" , "No Title" , "No Title" )  ,
		new BGMInfo( "05_bgm_tournament_victory" , "No Title" , "No Title" )  ,
		new BGMInfo( "06_bgm_good_end" , "No Title" , "No Title" )  ,
		new BGMInfo( "07_bgm_bad_end" , "No Title" , "No Title" )  ,
		new BGMInfo( "09_bgm_match_end" , "No Title" , "No Title" )  ,
		new BGMInfo( "10_bgm_match_card" , "No Title" , "No Title" )  ,
	} ;

	private static BGMInfo[] BGMInfo_Match =
	{
		new BGMInfo( "BGMA_000" , "Fire Pro Wrestling 2017" , "Fire Pro Wrestling 2017" )  ,
		new BGMInfo( "BGMA_001" , "Spinning Panther 2017" , "Spinning Panther 2017" )  ,
		new BGMInfo( "BGMA_002" , "Lonely Stage 2017" , "Lonely Stage 2017" )  ,
	} ;

    /// <summary>
    /// A value outside 0 to 13 here, or outside 0 to 2 for the match list, throws
    /// IndexOutOfRangeException instead of returning null.
    /// </summary>
    public static BGMInfo GetBGMInfo_Menu( MenuBGM bgm )
	{		return BGMInfo_Menu[ (int)bgm ] ;
	}

	public static BGMInfo GetBGMInfo_Match( MatchBGM bgm )
	{		return BGMInfo_Match[ (int)bgm ] ;
	}
}
