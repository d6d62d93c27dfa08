/// <summary>
/// Heavy is 0 and Junior 1, with Any set to -1.
/// </summary>
public enum WeightClassEnum
{
	Heavy = 0,
	Junior
,
Any=-1
};
