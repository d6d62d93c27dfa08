/// <summary>
/// Match style of an online room; 0 is the pro-wrestling style. Sent and stored as its integer
/// value (Network, SteamGameClient).
/// </summary>
public enum LOBBYINFO_PlayStyle
{
	Normal,
}
