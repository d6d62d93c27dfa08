/// <summary>
/// Player slots of the wrestler preview (PlayerMan.GetPlObj).
/// </summary>
public enum PlayerNum
{
	PL_1P = 0,
	PL_2P,
}
