/// <summary>
/// Holds a width and height pair as two floats.
/// </summary>
public struct TEX_SIZE
{
	public float	width;
	public float	height;
}
