/// <summary>
/// Wraps SyncGameStart, which carries PlayerId, IsReady and IsStart, as a packet with a fixed id
/// and converts it to and from bytes. The nested serializer writes and reads the three fields in
/// the same order, and an empty buffer makes Deserialize return false.
/// </summary>
public class SyncGameStartPacket : IPacket<SyncGameStart>
{
    SyncGameStart m_Packet;
    public SyncGameStartPacket(SyncGameStart data)
    {
        m_Packet = data;
    }
    public SyncGameStartPacket(byte[] data)
    {
        SyncGameStartSerializer srlzr = new SyncGameStartSerializer();
        // The bytes must be loaded first so Deserialize has something to read.
        srlzr.SetDeserializedData(data);
        srlzr.Deserialize(ref m_Packet);
    }
    public ePacketId GetPacketId()
    {
        return ePacketId.SyncGameStart;
    }
    public SyncGameStart GetPacket()
    {
        return m_Packet;
    }
    public byte[] GetData()
    {
        SyncGameStartSerializer srlzr = new SyncGameStartSerializer();
        srlzr.Serialize(m_Packet);
        return srlzr.GetSerializedData();
    }
    class SyncGameStartSerializer:Serializer
    {
        public SyncGameStartSerializer()
            : base()
        {
        }
        public bool Serialize(SyncGameStart packet)
        {
            bool isAll = true;
            // The field order here must match Deserialize, which reads them back in this same
            // sequence.
            isAll &= base.Serialize(packet.PlayerId);
            isAll &= base.Serialize(packet.IsReady);
            isAll &= base.Serialize(packet.IsStart);
            return isAll;
        }
        public bool Deserialize(ref SyncGameStart element)
        {
            if (GetDataSize() == 0)
            {
                return false;
            }
            bool isAll = true;
            isAll &= base.Deserialize(ref element.PlayerId);
            isAll &= base.Deserialize(ref element.IsReady);
            isAll &= base.Deserialize(ref element.IsStart);
            return isAll;
        }
    }
}
