/// <summary>
/// Connection quality an online room asks for, as Menu_Online_Room.LanQuality. Sent and stored as its integer value (Network, SteamGameClient); no value is named in code.
/// </summary>
public enum LOBBYINFO_LanQuality
{
}
