/// <summary>
/// Converts SyncGameInput, a player id plus DCount pad records, to and from bytes, and
/// SyncGameInputPacket wraps it as a packet with a fixed id. Serialize writes PlayerId and DCount,
/// then each PadData as encoded by a PadDataSerializer. Deserialize finds the size of one pad
/// record by encoding a default PadData and bounds DCount by the available data. It then reads that
/// many fixed-size chunks and decodes each one.
/// </summary>
class SyncGameInputSerializer:Serializer
{
    public SyncGameInputSerializer()
        : base()
    {

    }
    public bool Serialize(SyncGameInput packet)
    {
        bool isAll = true;
        isAll &= base.Serialize(packet.PlayerId);
        isAll &= base.Serialize(packet.DCount);
        PadDataSerializer srlzr = new PadDataSerializer();
        for (int i = 0; i < packet.DCount; ++i)
        {
            // Clear drops the previous record so each chunk holds exactly one PadData; a record
            // that fails to encode aborts the whole packet.
            srlzr.Clear();
            if(!srlzr.Serialize(packet.PadDatas[i]))
            {
                return false;
            }
            byte[] data = srlzr.GetSerializedData();
            isAll &= base.Serialize(data, data.Length);
        }
        return isAll;
    }
    public bool Deserialize(ref SyncGameInput element)
    {
        // Empty input is a failure here, unlike the connect packets.
        if (GetDataSize() == 0)
        {
            return false;
        }
        bool isAll = true;
        isAll &= base.Deserialize(ref element.PlayerId);
        isAll &= base.Deserialize(ref element.DCount);
        PadDataSerializer srlzr = new PadDataSerializer();
        PadData pd = new PadData();
        srlzr.Serialize(pd);
        byte[] data = srlzr.GetSerializedData();
        int size = data.Length;
        // Rejects negative counts and counts that cannot fit; e.g. with size 12 and GetDataSize()
        // 120, any DCount above 10 fails before anything is allocated.
        if (element.DCount < 0 || element.DCount > GetDataSize() / size)
        {
            return false;
        }
        element.PadDatas = new PadData[element.DCount];
        for (int i = 0; i < element.DCount; ++i)
        {
            element.PadDatas[i] = new PadData();
        }
        for (int i = 0; i < element.DCount; ++i)
        {
            data = new byte[size];
            // Takes the next size bytes; a short read ends deserialization with false.
            if(!base.Deserialize(ref data, size))
            {
                return false;
            }
            isAll &= srlzr.Deserialize(data, ref pd);
            if(!isAll)
            {
                return false;
            }
            element.PadDatas[i] = pd;
        }
        return isAll;
    }
}

public class SyncGameInputPacket : IPacket<SyncGameInput>
{
    SyncGameInput m_Packet;
    public SyncGameInputPacket(SyncGameInput data)
    {
        m_Packet = data;
    }
    public SyncGameInputPacket(byte[] data)
    {
        SyncGameInputSerializer srlzr = new SyncGameInputSerializer();
        srlzr.SetDeserializedData(data);
        srlzr.Deserialize(ref m_Packet);
    }
    public ePacketId GetPacketId()
    {
        return ePacketId.SyncGameInput;
    }
    public SyncGameInput GetPacket()
    {
        return m_Packet;
    }
    public byte[] GetData()
    {
        SyncGameInputSerializer srlzr = new SyncGameInputSerializer();
        srlzr.Serialize(m_Packet);
        return srlzr.GetSerializedData();
    }
}
