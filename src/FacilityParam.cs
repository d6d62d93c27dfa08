/// <summary>
/// One facility as the amenity dialog shows it: name (Japanese, English), setup cost, monthly
/// upkeep and the ranking point it adds.
/// </summary>
public class FacilityParam
{
	public string[]	label;
	public int		Installation_Point;
	public int		Maintenance_Point;
	public int		ranking_point;

	public FacilityParam(string label_J, string label_E, int installation, int maintenance, int ranking)
	{
		label = new string[2];
		label[0] = label_J;
		label[1] = label_E;
		Installation_Point = installation;
		Maintenance_Point = maintenance;
		ranking_point = ranking;
	}
}
