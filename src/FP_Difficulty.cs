/// <summary>
/// Column order of FP_StringData.FP_Difficulty and of FP_TicketParam.correct.
/// </summary>
public enum FP_Difficulty
{
	Easy,
	Normal,
	Hard
}
