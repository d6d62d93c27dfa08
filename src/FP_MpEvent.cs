/// <summary>
/// Money record ids (FP_RecordMoney.ID) that callers name; the values follow the id cases of
/// OrganizationManagement_IncExp.
/// </summary>
public enum FP_MpEvent
{
	Negotiation		= 11,
	Transfer		= 12,
	VenueBooking	= 17,
	Advertise		= 18,
	Salary			= 19,
	RefereeBooking	= 30
}
