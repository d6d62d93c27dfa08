/// <summary>
/// Referee voices: the file number within a voice set. Counts are the first count plus the count.
/// </summary>
public enum RefeVoiceEnum
{
	Fight,
	Break,
	Count_1,
	Count_2,
	Count_3,
	Count_4,
	Count_5,
	Count_6,
	Count_7,
	Count_8,
	Count_9,
	Count_10,
	FallCount1,
	FallCount2,
	FallCount3,
	FoulCount1,
	FoulCount2,
	FoulCount3,
	FoulCount4,
	FoulCount5,
	GiveUp,
	InferenceB_A,
	/// <summary>Room for the largest voice set (MatchSEData.RefereeVoiceDataNum).</summary>
	Num = 24
}
