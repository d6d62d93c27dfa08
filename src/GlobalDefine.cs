/// <summary>
/// Match-wide sizes shared by the match, the menus and the sound manager.
/// </summary>
public class GlobalDefine
{
	/// <summary>Corners in a match (Blue, Red).</summary>
	public const int PLAYER_CORNER_NUM = (int)CornerSide.Num;
	/// <summary>Wrestlers per corner, seconds included.</summary>
	public const int PLAYER_NUM_PER_CORNER = 4;
	/// <summary>Wrestler slots in a match: slots 0-3 are Blue, 4-7 Red.</summary>
	public const int PLAYER_NUM_MAX = PLAYER_CORNER_NUM * PLAYER_NUM_PER_CORNER;
	/// <summary>Wrestlers whose voices the sound manager holds at once.</summary>
	public const int PLAYER_NUM = PLAYER_NUM_MAX;
	/// <summary>Voice clips per wrestler.</summary>
	public const int WRESTLER_VOICE_NUM = WrestlerParam.VoiceNum;

	public class SkillInfoEx
	{
	}

	public class ActionInfo
	{
	}

	public class PartsInfo
	{
	}

	public class MoveBaseBonus
	{
	}

	public class CalcDamageInfo
	{
	}
}
