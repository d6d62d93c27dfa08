/// <summary>
/// Reversal moves: the row of DataBase/SkillParam_Reversal (SkillInfoManager.GetReversalSkillInfo). MAX is the row count.
/// </summary>
public enum ReversalSkillEnum
{
	Invalid = -1,
	RevChairsIllusion,
	MAX,
}
