/// <summary>
/// Index of FP_ProgressData.event_count (yearly event counters, 16 cleared each January).
/// </summary>
public enum EventID
{
	Assistance,
	StrongOpposition,
	Charity,
	MagazineInterview,
	AppearedTV,
	Vacation,
	OtherParty,
	MineParty,
	Num = 16
}
