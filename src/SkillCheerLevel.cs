/// <summary>
/// Levels None, then E through S as 0 to 6; Num is 7.
/// </summary>
public enum SkillCheerLevel
{
	None,
	E,
	D,
	C,
	B,
	A,
	S,
	Num
}
