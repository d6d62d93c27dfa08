/// <summary>
/// A game server notice with no payload.
/// </summary>
public struct GameServer_Message
{
}
