/// <summary>
/// Wraps SyncGame_GrappleResult as a packet with a fixed id and converts it to and from bytes. The
/// payload is four groups, numbered 0 to 3, each holding a result, padPush and padOn. The
/// serializer writes the groups from 0 to 3, each as result, padPush, padOn. Deserialize reads the
/// twelve fields back in exactly that sequence and rejects an empty buffer.
/// </summary>
public class SyncGame_GrappleResultPacket : IPacket<SyncGame_GrappleResult>
{
   SyncGame_GrappleResult m_Packet;
    public SyncGame_GrappleResultPacket(SyncGame_GrappleResult data)
    {
        m_Packet = data;
    }
    public SyncGame_GrappleResultPacket(byte[] data)
    {
        SyncGame_GrappleResultSerializer srlzr = new SyncGame_GrappleResultSerializer();
        srlzr.SetDeserializedData(data);
        srlzr.Deserialize(ref m_Packet);
    }
    public ePacketId GetPacketId()
    {
        return ePacketId.SyncGame_GrappleResult;
    }
    public SyncGame_GrappleResult GetPacket()
    {
        return m_Packet;
    }
    public byte[] GetData()
    {
        SyncGame_GrappleResultSerializer srlzr = new SyncGame_GrappleResultSerializer();
        srlzr.Serialize(m_Packet);
        return srlzr.GetSerializedData();
    }

    class SyncGame_GrappleResultSerializer : Serializer
    {
        public SyncGame_GrappleResultSerializer()
            : base()
        {
        }
        public bool Serialize(SyncGame_GrappleResult packet)
        {
            bool isAll = true;
            // Group 0 comes first; a failed write lowers isAll, but the remaining eleven fields
            // are still written.
            isAll &= base.Serialize(packet.result0);
            isAll &= base.Serialize(packet.padPush0);
            isAll &= base.Serialize(packet.padOn0);

            isAll &= base.Serialize(packet.result1);
            isAll &= base.Serialize(packet.padPush1);
            isAll &= base.Serialize(packet.padOn1);
           
            isAll &= base.Serialize(packet.result2);
            isAll &= base.Serialize(packet.padPush2);
            isAll &= base.Serialize(packet.padOn2);
            
            // Group 3 comes last; changing the group order here without the same change in
            // Deserialize would shift every later field.
            isAll &= base.Serialize(packet.result3);
            isAll &= base.Serialize(packet.padPush3);
            isAll &= base.Serialize(packet.padOn3);

            return isAll;
        }
        public bool Deserialize(ref SyncGame_GrappleResult element)
        {
            // Empty input fails early, so element keeps its previous values.
            if (GetDataSize() == 0)
            {
                return false;
            }
            bool isAll = true;
            isAll &= base.Deserialize(ref element.result0);
            isAll &= base.Deserialize(ref element.padPush0);
            isAll &= base.Deserialize(ref element.padOn0);
            isAll &= base.Deserialize(ref element.result1);
            isAll &= base.Deserialize(ref element.padPush1);
            isAll &= base.Deserialize(ref element.padOn1);
            isAll &= base.Deserialize(ref element.result2);
            isAll &= base.Deserialize(ref element.padPush2);
            isAll &= base.Deserialize(ref element.padOn2);
            isAll &= base.Deserialize(ref element.result3);
            isAll &= base.Deserialize(ref element.padPush3);
            isAll &= base.Deserialize(ref element.padOn3);
            return isAll;
        }
    }
}
