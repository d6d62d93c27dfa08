/// <summary>
/// Wrestler skill limit of an online room, as Menu_Online_Room.Skill. Sent and stored as its integer value (Network, SteamGameClient); no value is named in code.
/// </summary>
public enum LOBBYINFO_Skill
{
}
