/// <summary>
/// A P2P message of the online match: its id, its payload as a value, and the payload's bytes as
/// sent after the packet header (Network.Send, SteamGameServerFPW).
/// </summary>
public interface IPacket<T>
{
	ePacketId GetPacketId();

	T GetPacket();

	byte[] GetData();
}
