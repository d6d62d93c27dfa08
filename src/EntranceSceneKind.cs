/// <summary>
/// Entrance scene of a venue; None for a venue with no entrance scene. The four venue scenes come
/// first, in the order of their effects in VenueData.FileName_EntranceEffect (Ring.SetupArena
/// indexes it by this value): Big Garden Arena and SCS Stadium (US), Arena de Universo (MX),
/// Spike Dome (JP).
/// </summary>
public enum EntranceSceneKind
{
	BigGardenArena,
	SCSStadium,
	ArenaDeUniverso,
	SpikeDome,
	Core,
	None = -1,
}
