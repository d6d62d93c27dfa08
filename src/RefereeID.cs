/// <summary>
/// Referee IDs. Preset IDs come from the referee table (DataBase/RefereeData); edit referees are
/// numbered from Edit (10000) up, the n-th edit referee being Edit + n.
/// </summary>
public enum RefereeID
{
	MrJudgement,
	CrapBarnet,
	EiyuuTanaka,
	SyuuhouNagashima,
	UnokyouSuzuki,
	SayorandaHirano,
	JaindyaraManji,
	PD_Landols,
	PD_CrazyLacky,
	SDH_Referee05,
	SUMO_FusaFujimoto,
	TAG_CritialOnly,
	NoReferee,
	Edit = 10000,
	Invalid = -1,
}
