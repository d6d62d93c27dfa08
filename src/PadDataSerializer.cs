/// <summary>
/// Writes PadData as Frame, PadOn and then PadPush, and reads the fields back in the same order
/// from a given byte array. Deserialize returns false at once if the bytes cannot be loaded;
/// failures on single fields are ANDed into the result.
/// </summary>
class PadDataSerializer : Serializer
{
    public PadDataSerializer()
        : base()
    {
    }
    public bool Serialize(PadData packet)
    {
        bool isAll = true;
        isAll &= base.Serialize(packet.Frame);
        isAll &= base.Serialize(packet.PadOn);
        isAll &= base.Serialize(packet.PadPush);
        return isAll;
    }
    public bool Deserialize(byte[] data, ref PadData element)
    {
        bool IsDeserialize = SetDeserializedData(data);
        if (!IsDeserialize)
        {
            return false;
        }
        bool isAll = true;
        isAll &= Deserialize(ref element.Frame);
        isAll &= Deserialize(ref element.PadOn);
        isAll &= Deserialize(ref element.PadPush);
        return isAll;
    }
}
