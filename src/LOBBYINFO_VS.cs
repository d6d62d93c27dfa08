/// <summary>
/// Who the wrestlers of an online room fight under: CPU logic or the players themselves. Sent
/// and stored as its integer value (Network, SteamGameClient).
/// </summary>
public enum LOBBYINFO_VS
{
	Logic,
	Vs2,
}
