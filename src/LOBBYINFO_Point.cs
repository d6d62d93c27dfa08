/// <summary>
/// Edit point limit of an online room, as Menu_Online_Room.Point. Sent and stored as its integer value (Network, SteamGameClient); no value is named in code.
/// </summary>
public enum LOBBYINFO_Point
{
}
