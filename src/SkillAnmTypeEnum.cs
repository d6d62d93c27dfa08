/// <summary>
/// Lists skill animation types with implicit values from zero, so Single is 0 and CageException is
/// 21; inserting or reordering members shifts every later value.
/// </summary>
public enum SkillAnmTypeEnum
{
	Single,
	Pair,
	HitBranch_Single,
	HitBranch_Pair,
	DiagonalAtk,
	Dive_Stand_Single,
	Dive_Stand_Pair,
	Dive_Down_Single,
	Dive_Down_Pair,
	Dive_DoubleImpact_Single,
	Dive_DoubleImpact_Pair,
	TwoPlatoon,
	ThreePlatoon,
	RunningDownAtk,
	Combo_2,
	Combo_3,
	Unused,
	CornerToCenterMove,
	SuperStarElbow,
	Sexual,
	Has3WayAnmBank,
	CageException
}
