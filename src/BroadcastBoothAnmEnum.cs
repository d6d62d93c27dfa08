/// <summary>
/// Animation of the broadcast booth of a venue.
/// </summary>
public enum BroadcastBoothAnmEnum
{
	None,
	BigGardenArena,
	USNationalPark,
}
