/// <summary>
/// Lists skill categories, starting with standing, running, corner and dive moves, then grapple and
/// back-grapple sets, down attacks, apron, guard, face-lock and back-mount attack and reversal
/// pairs, team platoon moves and Performance. Values are implicit from zero in declaration order,
/// so Stand_X is 0 and Num, placed last, is 46, the count of members before it.
/// </summary>
public enum SkillCategory
{
	Stand_X,
	Stand_A,
	Stand_B,
	Run,
	Counter,
	CornerAttack,
	CornerToCenter,
	RunAndDiveToOutOfRing,
	DiveFromNearRopeToOutOfRing,
	DiveFromApronToInsideRing,
	RunFlyStand,
	RunFlyDown,
	CornerDive,
	DiveFromTopOfCage,
	ExchangeOfStriking,
	ExchangeOfStriking_Finish,
	Grapple_X,
	Grapple_A,
	Grapple_B,
	BackGrapple_X,
	BackGrapple_A,
	BackGrapple_B,
	BackGrappleReversal,
	RunDown,
	DownAtk_Head_FaceUp,
	DownAtk_Leg_FaceUp,
	DownAtk_Head_FaceDown,
	DownAtk_Leg_FaceDown,
	CornerGrapple,
	AvalancheReversal_Front,
	AvalancheReversal_Back,
	ApronGrappleInRing,
	ApronGrappleOutOfRing,
	GuardAttack,
	GuardReversal,
	FaceLockAttack,
	FaceLockReversal,
	BackMountAttack,
	BackMountReversal,
	Front2Platoon,
	Front3Platoon,
	Back2Platoon,
	Back3Platoon,
	Corner2Platoon,
	Corner3Platoon,
	Performance,
	Num
}
