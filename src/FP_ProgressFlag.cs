/// <summary>
/// Progress markers as single bits of one uint, combinable in any mix.
/// </summary>
[System.Flags]
public enum FP_ProgressFlag : uint
{
	DoneMatchInThisMonth	= 1 << 0,
	OrgCompetitionSelected	= 1 << 1,
	WrestlerOfferContract	= 1 << 2,
	AvailableDome			= 1 << 3,
	NewOrgEventShown		= 1 << 4,
	Flaming					= 1 << 5,
	Ending					= 1 << 6,
	DoneOverseasMatch		= 1 << 7
}
