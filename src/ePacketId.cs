/// <summary>
/// Packet IDs start at 1; Max is 9, one past SyncGame_GrappleResult.
/// </summary>
public enum ePacketId
{
GameServerConnectRequest = 1,
GameServerConnectResponse = 2,
SyncGameStart = 3,
SyncGameInput,
SyncGameInputServe,
GameServer_Message,
SyncGame_GrappleInput,
SyncGame_GrappleResult,
Max
}
