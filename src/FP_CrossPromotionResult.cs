/// <summary>
/// Outcome of a cross-promotion bout: player wins, CPU wins, or draw.
/// </summary>
public enum FP_CrossPromotionResult
{
	PlayerWin,
	CPUWin,
	Draw
}
