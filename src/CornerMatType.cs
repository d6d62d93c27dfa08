/// <summary>
/// Cylinder is explicitly 0 and so is the default; Triangle1 and Triangle2 follow.
/// </summary>
public enum CornerMatType
{
	Cylinder = 0,
	Triangle1,
	Triangle2,
}
