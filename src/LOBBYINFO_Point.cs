/// <summary>
/// Edit point limit of an online room, as Menu_Online_Room.Point. Sent and stored as its integer
/// value (Network, SteamGameClient); the wrestler panel turns it into the edit point limit.
/// </summary>
public enum LOBBYINFO_Point
{
	Unlimited,
	Under280,
	Under180,
}
