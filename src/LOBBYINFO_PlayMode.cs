/// <summary>
/// Match form of an online room, as Menu_Online_Room.PlayMode. Sent and stored as its integer
/// value (Network, SteamGameClient).
/// </summary>
public enum LOBBYINFO_PlayMode
{
	Single,
	Tag,
	Royal,
}
