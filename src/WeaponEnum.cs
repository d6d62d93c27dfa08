/// <summary>
/// Twelve weapons 0 to 11, with None sharing Num's 12, and four weapon states 0 to 3.
/// </summary>
public enum WeaponEnum
{
Chair=0,
Desk,
BambooSword,
Hammer,
Bat,
SpikedBat,
FluorescentLamp,
IronFinger,
Sickle,
Fork,
Mic,
BrassKnuckle,
Num,
None=Num,
};
public enum WeaponStatus1Enum
{
Free = 0,
Equipped,
Falling,
ThrowIn
};
