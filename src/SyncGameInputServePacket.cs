/// <summary>
/// Wraps SyncGameInputServe, a count plus DCount SyncGameInput entries, as a packet and converts it
/// to and from bytes. Serialize writes DCount and then the bytes of each entry from a
/// SyncGameInputSerializer, which is cleared before every entry. Deserialize reads DCount and
/// allocates the entries. It then reads each entry's PlayerId, its DCount and its fixed-size pad
/// records inline, sizing a record by encoding a default PadData.
/// </summary>
public class SyncGameInputServePacket : IPacket<SyncGameInputServe>
{
   SyncGameInputServe m_Packet;
    public SyncGameInputServePacket(SyncGameInputServe data)
    {
        m_Packet = data;
    }
    public SyncGameInputServePacket(byte[] data)
    {
        SyncGameInputServeSerializer srlzr = new SyncGameInputServeSerializer();
        srlzr.SetDeserializedData(data);
        srlzr.Deserialize(ref m_Packet);
    }
    public ePacketId GetPacketId()
    {
        return ePacketId.SyncGameInputServe;
    }
    public SyncGameInputServe GetPacket()
    {
        return m_Packet;
    }
    public byte[] GetData()
    {
        SyncGameInputServeSerializer srlzr = new SyncGameInputServeSerializer();
        srlzr.Serialize(m_Packet);
        return srlzr.GetSerializedData();
    }

    class SyncGameInputServeSerializer : Serializer
    {
        public SyncGameInputServeSerializer()
            : base()
        {
        }
        public bool Serialize(SyncGameInputServe packet)
        {
            bool isAll = true;
            isAll &= base.Serialize(packet.DCount);
            SyncGameInputSerializer srlzr = new SyncGameInputSerializer();
            for (int i = 0; i < packet.DCount; ++i)
            {
                srlzr.Clear();
                // Stops with false as soon as one entry fails to encode, so later entries are not
                // written.
                if(!srlzr.Serialize(packet.SyncGameInputs[i]))
                {
                    return false;
                }
                byte[] data = srlzr.GetSerializedData();
                isAll &= base.Serialize(data, data.Length);
            }
            return isAll;
        }
        public bool Deserialize(ref SyncGameInputServe element)
        {
            if (GetDataSize() == 0)
            {
                // An empty buffer is rejected before anything is allocated.
                return false;
            }
            bool isAll = true;
            isAll &= base.Deserialize(ref element.DCount);
            // DCount is capped by GetDataSize(), so a corrupted count cannot allocate more entries
            // than the data has bytes.
            if (element.DCount < 0 || element.DCount > GetDataSize())
            {
                return false;
            }
            element.SyncGameInputs = new SyncGameInput[element.DCount];
            for (int i = 0; i < element.DCount; ++i)
            {
                element.SyncGameInputs[i] = new SyncGameInput();
            }
            PadDataSerializer srlzr = new PadDataSerializer();
            PadData pd = new PadData();
            // Encoding a default PadData gives the byte length of one record, which is used for
            // every chunk read below.
            srlzr.Serialize(pd);
            byte[] data = srlzr.GetSerializedData();
            int size = data.Length;
            for (int i = 0; i < element.DCount; ++i)
            {
                isAll &= base.Deserialize(ref element.SyncGameInputs[i].PlayerId);
                isAll &= base.Deserialize(ref element.SyncGameInputs[i].DCount);
                // Each entry's pad count is bounded as in SyncGameInputSerializer, at most
                // GetDataSize() / size; e.g. 120 bytes with 12-byte records allows 10.
                if (element.SyncGameInputs[i].DCount < 0 || element.SyncGameInputs[i].DCount > GetDataSize() / size)
                {
                    return false;
                }
                element.SyncGameInputs[i].PadDatas = new PadData[element.SyncGameInputs[i].DCount];
                for (int j = 0; j < element.SyncGameInputs[i].DCount; ++j)
                {
                    element.SyncGameInputs[i].PadDatas[j] = new PadData();
                }
                for (int j = 0; j < element.SyncGameInputs[i].DCount; ++j)
                {
                    data = new byte[size];
                    // A record that cannot be read or decoded returns false at once, leaving later
                    // entries at their newly created defaults.
                    if(!base.Deserialize(ref data, size))
                    {
                        return false;
                    }
                    isAll &= srlzr.Deserialize(data, ref pd);
                    if(!isAll)
                    {
                        return false;
                    }
                    element.SyncGameInputs[i].PadDatas[j] = pd;
                }
            }
            return isAll;
        }
    }

}
