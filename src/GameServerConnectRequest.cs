/// <summary>
/// A client's request to join the room's game server; it carries no payload.
/// </summary>
public struct GameServerConnectRequest
{
}
