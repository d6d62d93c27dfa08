/// <summary>
/// Sex of a wrestler.
/// </summary>
public enum SexEnum
{
	Male,
	Female,
}
