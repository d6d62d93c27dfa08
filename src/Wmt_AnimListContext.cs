/*
 * Holds a list's selection index range and a copy buffer, meaning a flag, its index range and the
 * copied entries, all starting empty or zero.
 */
using System.Collections.Generic;

public class Wmt_AnimListContext
{
    public int selectMin;
    public int selectMax;
    public bool copyActive;
    public int copyMin;
    public int copyMax;
    public List<FormDispInfo> Copy;

    public Wmt_AnimListContext()
    {
        Copy = new List<FormDispInfo>();
        selectMin = 0;
        selectMax = 0;
        copyActive = false;
        copyMin = 0;
        copyMax = 0;
    }
}
