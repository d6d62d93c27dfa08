/// <summary>
/// Numbers eleven special processing cases explicitly, from None at 0 to 10.
/// </summary>
public enum SpecialPriProcessEnum{
None=0,
ForceInRing=1,
Type2=2,
Type3=3,
Type4=4,
ForceInApron=5,
Special=6,
ForceOutOfRing=7,
Type2_FrontOfHorizontalRunway=8,
ReboundInRunway=9,
DiveFromBackApron=10
}
