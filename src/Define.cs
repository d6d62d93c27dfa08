/// <summary>
/// Shared numeric constants.
/// </summary>
public static class Define
{
	/// <summary>One thousand; breath costs in SkillSlotDataMan are given as multiples of it.</summary>
	public const float KILO = 1000f;
}
