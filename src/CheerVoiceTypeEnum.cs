/// <summary>
/// Cheer voice set of a venue.
/// </summary>
public enum CheerVoiceTypeEnum
{
	None,
	America_S,
	America_L,
	KorakuenHall,
	SpikeDome,
}
