/// <summary>
/// Wrestler country. The value comes from the country table and indexes
/// scout_man_data.area_num, so Unknown is 0 and Japan 1.
/// </summary>
public enum CountryEnum
{
	Unknown,
	Japan,
}
