/// <summary>
/// Two values: Belt is 0, the default of an unset field, and Plate is 1.
/// </summary>
public enum Belt_type
{
	Belt,
	Plate,
}
