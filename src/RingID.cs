/// <summary>
/// Ring IDs. Preset IDs come from the ring table; edit rings are numbered from Edit (10000, which
/// Ring names Edit0) up, the n-th edit ring being Edit + n.
/// </summary>
public enum RingID
{
	SWA,
	NJPW,
	Edit = 10000,
	Edit0 = Edit,
	Invalid = -1,
}
