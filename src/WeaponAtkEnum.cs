/// <summary>
/// Three weapon attack kinds 0 to 2, with None at -1.
/// </summary>
public enum WeaponAtkEnum
{
	Thrust	=0,
	SideBlow=1,
	Swing	=2,
	None=-1,
};
