/// <summary>
/// Wraps a GameServerConnectRequest value as a packet with a fixed id and converts it to and from
/// bytes through a nested serializer. Neither Serialize nor Deserialize touches any field of the
/// request, so the byte form carries no payload and the byte constructor does not change m_Packet
/// from the data.
/// </summary>
public class GameServerConnectRequestPacket : IPacket<GameServerConnectRequest>
{
    GameServerConnectRequest m_Packet;
    public GameServerConnectRequestPacket(GameServerConnectRequest data)
    {
        m_Packet = data;
    }
    public GameServerConnectRequestPacket(byte[] data)
    {
        GameServerConnectRequestSerializer srlzr = new GameServerConnectRequestSerializer();
        // SetDeserializedData has to run before Deserialize so the serializer has the bytes to
        // read.
        srlzr.SetDeserializedData(data);
        srlzr.Deserialize(ref m_Packet);
    }
	public ePacketId GetPacketId()
    {
        return ePacketId.GameServerConnectRequest;
    }
    public GameServerConnectRequest GetPacket()
    {
        return m_Packet;
    }
    public byte[] GetData()
    {
        GameServerConnectRequestSerializer srlzr = new GameServerConnectRequestSerializer();
        srlzr.Serialize(m_Packet);
        return srlzr.GetSerializedData();
    }

    class GameServerConnectRequestSerializer : Serializer
    {
        public GameServerConnectRequestSerializer()
            :base()
        {
        }
        public bool Serialize(GameServerConnectRequest packet)
        {
            bool isAll = true;
            return isAll;
        }
        public bool Deserialize(ref GameServerConnectRequest element)
        {
            // Empty input counts as success here, unlike the SyncGame serializers, which return
            // false on an empty buffer.
            if (GetDataSize() == 0)
            {
                return true;
            }
            bool isAll = true;
            return isAll;
        }
    }
}
