/// <summary>
/// Referee voice sets, in the order of MatchSEData.RefereeVoiceFilePrefix (REAM0, REAM1, REAM2, REAF0, ...).
/// </summary>
public enum RefereeVoiceTypeEnum
{
	American_M_0,
	American_M_1,
	American_M_2,
	American_F_0,
	American_F_1,
	Japanease_M_0,
	Japanease_M_1,
	Japanease_F_0,
	Japanease_F_1,
	American_M_3,
	American_M_4,
	American_M_5,
	Japanease_M_2,
	Japanease_M_3,
	Japanease_M_4,
	Japanease_M_5,
	Japanease_M_6,
	Japanease_F_2,
	Japanease_F_3,
	Japanease_F_4,
	Num,
}
