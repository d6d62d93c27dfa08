/// <summary>
/// Carries IsConnect, PlayerId and MaxPlayerNum as a packet with a fixed id and converts them to
/// and from bytes. The nested serializer writes the three fields in that order and reads them back
/// in the same order, so the two methods must keep the same sequence. The byte constructor loads
/// the bytes into a serializer before deserializing into m_Packet, while GetData builds a new
/// serializer on each call.
/// </summary>
public class GameServerConnectResponsePacket : IPacket<GameServerConnectResponse>
{
    GameServerConnectResponse m_Packet;
    public GameServerConnectResponsePacket(GameServerConnectResponse data)
    {
        m_Packet = data;
    }
    public GameServerConnectResponsePacket(byte[] data)
    {
        GameServerConnectResponseSerializer srlzr = new GameServerConnectResponseSerializer();
        srlzr.SetDeserializedData(data);
        srlzr.Deserialize(ref m_Packet);
    }
    public ePacketId GetPacketId()
    {
        return  ePacketId.GameServerConnectResponse;
    }
    public GameServerConnectResponse GetPacket()
    {
        return m_Packet;
    }
    public byte[] GetData()
    {
        GameServerConnectResponseSerializer srlzr = new GameServerConnectResponseSerializer();
        srlzr.Serialize(m_Packet);
        return srlzr.GetSerializedData();
    }

    class GameServerConnectResponseSerializer : Serializer
    {
        public GameServerConnectResponseSerializer()
            : base()
        {
        }
        public bool Serialize(GameServerConnectResponse packet)
        {
            bool isAll = true;
            // Each write result is ANDed into isAll without stopping, so one failed field makes
            // the method return false but the later fields are still attempted.
            isAll &= base.Serialize(packet.IsConnect);
            isAll &= base.Serialize(packet.PlayerId);
            isAll &= base.Serialize(packet.MaxPlayerNum);
            return isAll;
        }
        public bool Deserialize(ref GameServerConnectResponse element)
        {
            // A zero-length buffer returns true and leaves element as it was.
            if (GetDataSize() == 0)
            {
                return true;
            }
            bool isAll = true;
            isAll &= base.Deserialize(ref element.IsConnect);
            isAll &= base.Deserialize(ref element.PlayerId);
            isAll &= base.Deserialize(ref element.MaxPlayerNum);
            return isAll;
        }
    }
}
