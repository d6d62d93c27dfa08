/// <summary>
/// Win, lose and draw are 0 to 2; Unknown and DependOnMatch are negative.
/// </summary>
public enum WinLose : int{
Win = 0,
Lose = 1,
Draw = 2,
Unknown = -1,
DependOnMatch = -2,
}
