/// <summary>
/// A P2P message of the online match: the payload's bytes as Network.Send sends them after the
/// packet header.
/// </summary>
public interface IPacket<T>
{
	byte[] GetData();
}
