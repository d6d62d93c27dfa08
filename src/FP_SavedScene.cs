/// <summary>
/// Two saved scenes; an unset value defaults to MainMenu, which is zero.
/// </summary>
public enum FP_SavedScene
{
	MainMenu,
	Match
}
