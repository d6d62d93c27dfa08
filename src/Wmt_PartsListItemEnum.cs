/// <summary>
/// Indexes eighteen columns 0 to 17; ROL2 to ROL0 take 13 to 15, NUM is 18.
/// </summary>
public enum Wmt_PartsListItemEnum{
	SIZE,
	POS7,
	POS6,
	POS5,
	POS4,
	POS3,
	POS2,
	POS1,
	POS0,
	BUI,
	BNUM,
	H,
	V,
	ROL2,
	ROL1,
	ROL0,
	P,
	B,

	NUM,
}
