/// <summary>
/// Wraps SyncGame_GrappleInput as a packet with a fixed id and converts it to and from bytes
/// through a nested serializer. The payload is eight fields: playerId, PlIdx, opponentPlIdx,
/// opponentPlIdx_3P, opponentPlIdx_4P, time, padPush and padOn. Serialize and Deserialize walk
/// these fields in the same order, and Deserialize rejects an empty buffer.
/// </summary>
public class SyncGame_GrappleInputPacket : IPacket<SyncGame_GrappleInput>
{
   SyncGame_GrappleInput m_Packet;
    public SyncGame_GrappleInputPacket(SyncGame_GrappleInput data)
    {
        m_Packet = data;
    }
    public SyncGame_GrappleInputPacket(byte[] data)
    {
        SyncGame_GrappleInputSerializer srlzr = new SyncGame_GrappleInputSerializer();
        srlzr.SetDeserializedData(data);
        srlzr.Deserialize(ref m_Packet);
    }
    public ePacketId GetPacketId()
    {
        return ePacketId.SyncGame_GrappleInput;
    }
    public SyncGame_GrappleInput GetPacket()
    {
        return m_Packet;
    }
    public byte[] GetData()
    {
        SyncGame_GrappleInputSerializer srlzr = new SyncGame_GrappleInputSerializer();
        srlzr.Serialize(m_Packet);
        return srlzr.GetSerializedData();
    }

    class SyncGame_GrappleInputSerializer : Serializer
    {
        public SyncGame_GrappleInputSerializer()
            : base()
        {
        }
        public bool Serialize(SyncGame_GrappleInput packet)
        {
            bool isAll = true;
            // Each write result is ANDed into isAll without stopping, so every field is attempted
            // even after a failure. A new field must be added at the same position in Deserialize.
            isAll &= base.Serialize(packet.playerId);
            isAll &= base.Serialize(packet.PlIdx);
            isAll &= base.Serialize(packet.opponentPlIdx);
            isAll &= base.Serialize(packet.opponentPlIdx_3P);
            isAll &= base.Serialize(packet.opponentPlIdx_4P);
            isAll &= base.Serialize(packet.time);
            isAll &= base.Serialize(packet.padPush);
            isAll &= base.Serialize(packet.padOn);
            return isAll;
        }
        public bool Deserialize(ref SyncGame_GrappleInput element)
        {
            // A zero-length buffer returns false and leaves element unchanged.
            if (GetDataSize() == 0)
            {
                return false;
            }
            bool isAll = true;
            isAll &= base.Deserialize(ref element.playerId);
            isAll &= base.Deserialize(ref element.PlIdx);
            isAll &= base.Deserialize(ref element.opponentPlIdx);
            isAll &= base.Deserialize(ref element.opponentPlIdx_3P);
            isAll &= base.Deserialize(ref element.opponentPlIdx_4P);
            isAll &= base.Deserialize(ref element.time);
            isAll &= base.Deserialize(ref element.padPush);
            isAll &= base.Deserialize(ref element.padOn);
            return isAll;
        }
    }
}
