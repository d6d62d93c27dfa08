/// <summary>
/// Match cameras, in the order of MatchCameraManager.CamObjNameList.
/// </summary>
public enum MatchCamKindEnum
{
	BackAudienceSeats,
	BackAudienceSeats_Player,
	StageWall,
	StageWall_Player,
	Ring,
	Ring_Player,
	BackRope,
	BackRope_Player,
	SideCorner,
	SideCorner_Player,
	FrontRope,
	FrontRope_Player,
	FrontIronPillar,
	FrontIronPillar_Player,
	FrontCage_Player,
	FrontAudienceSeats,
	FrontEffect,
	Num,
}
