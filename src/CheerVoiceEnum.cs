/// <summary>
/// Audience voices: the file number within a cheer voice set (Menu_SoundManager.Load_CheerVoice).
/// </summary>
public enum CheerVoiceEnum
{
	Invalid = -1,
	ONE,
	TWO,
	THREE,
	ODOROKI_L,
	ODOROKI_D,
	HAKUSYU_S,
	Despair,
	Handclap,
	Maraca,
	BOOING,
	LoopCheer_S,
	LoopCheer_M,
	LoopCheer_L,
	Num,
}
