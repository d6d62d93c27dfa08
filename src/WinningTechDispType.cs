/// <summary>
/// Seven winning display types 0 to 6, with Num equal to 7.
/// </summary>
public enum WinningTechDispType{
FinishMove=0,
WithPrevMove,
Foul,
Cover,
HalfBostonCrab,
BostonCrab,
Jackknife,
Num
}
