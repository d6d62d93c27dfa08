/// <summary>
/// Logo IDs run 0 to 5; Default_Red shares Num's value, 6.
/// </summary>
public enum TeamLogoID
{
Default = 0,
NJPW,
CHAOS,
LIJ,
SuzukiGun,
BULLETCLUB,
Num,
Default_Red = Num,
}
