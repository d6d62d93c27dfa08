/// <summary>
/// Sizes shared by the online and story match settings.
/// </summary>
public enum NetDefine
{
	/// <summary>Wrestler slots of a match setting.</summary>
	MaxNumb = GlobalDefine.PLAYER_NUM_MAX,
}
