/// <summary>
/// Render layers of the match scene, in the order of LayerMan.LayerNameTbl.
/// </summary>
public enum LayerEnum
{
	BackAudienceSeats,
	StageWall,
	Ring,
	BackRope,
	SideCorner,
	FrontRope,
	FrontCorner,
	FrontCage,
	FrontAudienceSeats,
	Num,
}
