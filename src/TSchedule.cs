/// <summary>
/// Story training schedule.
/// </summary>
public class TSchedule
{
	/// <summary>
	/// Move categories, in the order of SkillTypeEnum (StoryData.m_move_cnt); Test follows the last one.
	/// </summary>
	public enum Move
	{
		Test = SkillTypeEnum.Num,
	}
}
