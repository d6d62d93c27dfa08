/// <summary>
/// The referee's state. Up to R_RUN he walks or runs freely; from OutOfRingCount on he counts.
/// </summary>
public enum RefeStateEnum
{
	R_FREE,
	GoDest,
	R_STAND1,
	R_STAND2,
	R_RUN,
	R_ENTRANCE,
	CallBeforeMatch_1,
	R_STAND3,
	R_STAND4,
	Disturbed,
	StartToDown,
	R_DOWN,
	R_NANM1,
	DeclareVictory,
	R_ENDANM3,
	/// <summary>From here on the referee counts; new refereeing waits until the count ends.</summary>
	OutOfRingCount,
	FoulCount_Normal,
	FoulCount_CornerPost,
	FoulCount_Weapon,
	DownCount,
	FallCount,
	CheckSubmission,
	R_KOCHECK,
	R_TKOCHECK,
}
