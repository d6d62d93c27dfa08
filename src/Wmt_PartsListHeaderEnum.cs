/// <summary>
/// Indexes fourteen columns 0 to 13, with POS7 down to POS0 at 1 to 8; NUM is 14.
/// </summary>
public enum Wmt_PartsListHeaderEnum{
	SIZE,
	POS7,
	POS6,
	POS5,
	POS4,
	POS3,
	POS2,
	POS1,
	POS0,
	CHAR,
	HV,
	ROL,
	P,
	B,

	NUM,
}
