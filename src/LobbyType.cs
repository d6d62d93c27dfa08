/// <summary>
/// Who may find and join a lobby that Network.CreateLobby makes; each maps to Steam's ELobbyType.
/// </summary>
public enum LobbyType
{
	Private,
	FriendsOnly,
	Public,
	Invisible,
}
