/// <summary>
/// Ring IDs. Preset IDs come from the ring table; edit rings are numbered from Edit (10000) up,
/// the n-th edit ring being Edit + n.
/// </summary>
public enum RingID
{
	SWA,
	NJPW,
	Edit = 10000,
	Invalid = -1,
}
