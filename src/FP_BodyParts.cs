/// <summary>
/// Body parts in the order of FP_WrestlerData.parts_hp.
/// </summary>
public enum FP_BodyParts
{
	Neck,
	Arm,
	Waist,
	Leg,
	Num
}
