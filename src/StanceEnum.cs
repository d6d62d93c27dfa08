/// <summary>
/// Numbers twelve stances 0 to 11, Referee last, with Num equal to 12.
/// </summary>
public enum StanceEnum{
	Strong=0,
	Technique,
	AmaWres,
	Power,
	LuchaLibre,
	Shooting,
	Mysterious,
	Koppo,
	Kobudo,
	Boxing,
	Valetudo,
	Referee,
	Num
}
