/// <summary>
/// Steps of a workshop profile window's sequence after its fade-in (0) and creation (1): waiting
/// for the user's check, then the check decided.
/// </summary>
public enum WND_CALLBACK_TYPE
{
	WND_USERCHECK_INIT = 2,
	WND_USERCHECK_DECIDE_END,
}
