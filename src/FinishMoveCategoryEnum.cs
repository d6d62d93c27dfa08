/// <summary>
/// Where the finishing move came from (FinishMoveInfo).
/// </summary>
public enum FinishMoveCategoryEnum
{
	Unknown,
	EquippedSkill,
	Reversal,
	Tec,
	Others,
}
