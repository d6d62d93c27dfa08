/// <summary>
/// Entrance scene of a venue; None for a venue with no entrance scene.
/// </summary>
public enum EntranceSceneKind
{
	None,
	Core,
	SpikeDome,
	SCSStadium,
	BigGardenArena,
	ArenaDeUniverso,
}
