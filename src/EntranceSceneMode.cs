/// <summary>
/// Whether the entrance scene shows each wrestler or each corner.
/// </summary>
public enum EntranceSceneMode
{
	EachWrestler,
	EachCorner,
}
