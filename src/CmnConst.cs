/*
 * Holds shared constants for versions, player and wrestler counts, edit limits and UI scaling,
 * plus small helpers that report versions and give the opposite corner side.
 */
using UnityEngine;


public class CmnConst
{
	public const Language DefaltLanguage = Language.JP;
	public const int APP_VERSION                = 205;  // アプリのバージョン
	public const int BUILD_VERSION				= 22;	// ビルドのバージョン

    public const int ONLINE_VERSION             = 205;  // オンラインCSで使用する閾値

    public const int PLAYERMAX			= 8;	//何人まで対戦できるか サイド＊参加者じゃなく その前の人数の上限
	/// <summary>
	/// Blue players start at index 0 and red players at index 4, so each side spans
	/// WrestlerNum_OneSide slots, and both sides together fill the eight PLAYERMAX slots.
	/// </summary>
	public const int B_PLAYER			= 0;
	public const int R_PLAYER			= 4;
	
    public const int WrestlerNum_OneSide		= 4;
    public const int CostumeSlotNum             = 4;


    public const int LayerMax = 16;
    public const int PriorityActNum = 12;

    public const int MissionMax = 56;   // ミッションの最大数

    // Parameter
    public const float MaxStatus		= 65535.0f;

    public const int COMLevelNum = 10;
    public const int MaxEditPoint = 380;

    public const int TexCacheIDSize = 16;

    public const int EditWrestlerLimit = 0;
    public const int EditRefereeLimit = 0;
    public const int EditRingLimit = 0;
    public const int EditBeltLimit = 0;
    public const int EditOrgLimit = 0;
    public const int EditGroupLimit = 0;

    public const int FP_SaveDataMax = 10;
    public const int FP_OrgMax = 30;

    // (★)Prefabを作る時のSpriteのPixelPerUnit
    public const float SpritePPU = 200;
    // ParameterのUI補正値
    public const float ParamMdf = 0.020833332f;

    public static int My_AppVersion()
    {
        return APP_VERSION;
    }

    public static int My_OnlineVersion()
    {
        return ONLINE_VERSION;
    }

    public static string GetVersionString()
	{
		// APP_VERSION is split into major = value / 100 and a two-digit minor = value % 100, so
		// 205 with build 22 gives "ver. 2.05.22".
		string major = (APP_VERSION / 100).ToString();
		string minor = string.Format("{0:D2}", APP_VERSION % 100);
		string build = BUILD_VERSION.ToString();
		string s = "ver. " + major + "." + minor + "." + build;
		return s;
	}

    public static CornerSide GetOppositeCornerSide(CornerSide side)
    {
        if (side == CornerSide.Blue)
            return CornerSide.Red;
        else if (side == CornerSide.Red)
            return CornerSide.Blue;

        // Any side other than Blue or Red, including Unknown, maps to Unknown.
        return CornerSide.Unknown;
    }
}
