/// <summary>
/// One slot of a match card: who fights, in which costume, under which control, and the HP kept
/// from an earlier match (65535 means none is kept).
/// </summary>
public class FP_WrestlerEntryData
{
	public const float NoReservedHP = 65535f;

	public WrestlerID	wrestlerID;
	public int			costumeIdx;
	public MenuPadKind	control;
	public float		reservedHP;

	public FP_WrestlerEntryData()
	{
		Clear();
	}

	public void Clear()
	{
		wrestlerID = WrestlerID.Invalid;
		costumeIdx = 0;
		control = MenuPadKind.COM;
		reservedHP = NoReservedHP;
	}

	public void Set(FP_WrestlerEntryData org)
	{
		wrestlerID = org.wrestlerID;
		costumeIdx = org.costumeIdx;
		control = org.control;
		reservedHP = org.reservedHP;
	}

	public FP_WrestlerEntryData Clone()
	{
		FP_WrestlerEntryData data = new FP_WrestlerEntryData();
		data.Set(this);
		return data;
	}
}
