/// <summary>
/// Wraps a GameServer_Message value as a packet with a fixed id and converts it to and from bytes.
/// The nested serializer reads and writes no fields, so the byte form has no payload and an empty
/// buffer deserializes as success.
/// </summary>
public class GameServer_MessagePacket : IPacket<GameServer_Message>
{
    GameServer_Message m_Packet;
    public GameServer_MessagePacket(GameServer_Message data)
    {
        m_Packet = data;
    }
    public GameServer_MessagePacket(byte[] data)
    {
        GameServer_MessageSerializer srlzr = new GameServer_MessageSerializer();
        // The bytes must be loaded before Deserialize runs, as Deserialize reads only from data
        // already set.
        srlzr.SetDeserializedData(data);
        srlzr.Deserialize(ref m_Packet);
    }
    public ePacketId GetPacketId()
    {
        return ePacketId.GameServer_Message;
    }
    public GameServer_Message GetPacket()
    {
        return m_Packet;
    }
    public byte[] GetData()
    {
        GameServer_MessageSerializer srlzr = new GameServer_MessageSerializer();
        srlzr.Serialize(m_Packet);
        return srlzr.GetSerializedData();
    }

    class GameServer_MessageSerializer : Serializer
    {
        public GameServer_MessageSerializer()
            : base()
        {
        }
        public bool Serialize(GameServer_Message packet)
        {
            bool isAll = true;
            return isAll;
        }
        public bool Deserialize(ref GameServer_Message element)
        {
            // Empty input returns true, the same as the connect request serializer.
            if (GetDataSize() == 0)
            {
                return true;
            }
            bool isAll = true;
            return isAll;
        }
    }
}
