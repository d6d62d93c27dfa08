/// <summary>
/// Match music, in the order of BGMData.BGMInfo_Match; the user's own music from SaveData_1 on.
/// </summary>
public enum MatchBGM
{
	FireProWrestling,
	SpinningPanther,
	LonelyStage,
	/// <summary>From here on, the music the user saved (OM_ConstMatchSetting).</summary>
	SaveData_1,
}
