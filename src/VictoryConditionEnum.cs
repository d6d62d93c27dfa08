/// <summary>
/// Five victory conditions 0 to 4, counted by Num as 5.
/// </summary>
public enum VictoryConditionEnum
{
	Count3,
	Count2,
	OnlyFall,
	OnlyGiveUp,
	OnlyEscape,

	Num
}
