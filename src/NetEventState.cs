/// <summary>
/// Plain record of one network event: its node, its type and its result.
/// </summary>
public class NetEventState
{
    public int node;
    public NetEventType type;
    public NetEventResult result;
}
