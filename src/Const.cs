/// <summary>
/// Match-wide constants.
/// </summary>
public static class Const
{
	/// <summary>Player objects in a match: four per corner.</summary>
	public const int PlayerMax = GlobalDefine.PLAYER_NUM_MAX;
}
