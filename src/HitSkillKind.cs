/// <summary>
/// Kind of skill a cut scene waits to hit (ScriptCommandFormatList.ParseOp_HitSkillKind).
/// </summary>
public enum HitSkillKind
{
	Grapple_L,
	Grapple_M,
	Grapple_H,
	DownAttack,
	Pinfall,
	RunAttack,
	Counter,
	DiagonalAttack,
	CornerGrapple,
	AvalancheAttack,
	CornerGrapple_B_U,
	CornerGrapple_B_LR,
	CornerGrapple_B_D,
	CornerGrapple_B_LRD,
	CornerDive_Down,
	CornerDive_Stand,
	RunAttack_ForcedRunningOpponent,
}
