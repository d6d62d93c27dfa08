/// <summary>
/// The game server's reply to a connect request: whether the client got a place, its player id
/// (its slot in the room) and how many players the match has.
/// </summary>
public struct GameServerConnectResponse
{
	public bool		IsConnect;
	public int		PlayerId;
	public int		MaxPlayerNum;
}
