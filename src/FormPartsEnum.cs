/// <summary>
/// Parts of a form in FormRenderer order; each _L is followed by its _R.
/// </summary>
public enum FormPartsEnum
{
	Face = 0,
	Chest,
	Body,
	UpperArm_L,
	UpperArm_R,
	ForeArm_L,
	ForeArm_R,
	Shin_L,
	Shin_R,
	Thigh_L,
	Thigh_R,
	Hand_L,
	Hand_R,
	Foot_L,
	Foot_R,
	Weapon,
	Num,
}
