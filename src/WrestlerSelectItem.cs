/// <summary>
/// Holds a wrestler id, sort number and name for a selection list; Clone builds a new item and
/// copies all three fields through the private Set helper.
/// </summary>
public class WrestlerSelectItem
{
    public WrestlerID id;
    public int sort_no;
    public string name;

    public WrestlerSelectItem()
    {
    }

    public WrestlerSelectItem(WrestlerID wid, int sort, string nm)
    {
        id = wid;
        sort_no = sort;
        name = nm;
    }
    private void Set(WrestlerSelectItem data)
    {
        id = data.id;
        sort_no = data.sort_no;
        name = data.name;
    }

    public WrestlerSelectItem Clone()
    {
        WrestlerSelectItem ret = new WrestlerSelectItem();
        ret.Set(this);
        return ret;
    }
}
