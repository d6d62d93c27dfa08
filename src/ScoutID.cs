/// <summary>
/// Row order of ScoutManData's scout table.
/// </summary>
public enum ScoutID
{
	Shinagawa,
	ShinBitoh,
	CarlosVelez,
	MartySakoda,
	MrQuestion,
	Num
}
