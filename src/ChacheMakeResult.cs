/// <summary>
/// Result of making a wrestler's texture cache (WrestlerTexCache).
/// </summary>
public enum ChacheMakeResult
{
	Successed,
	Failed,
	Skipped,
	NotChanged,
}
