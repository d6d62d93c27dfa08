/// <summary>
/// Window mode, saved with the option settings.
/// </summary>
public enum ScreenMode
{
	FullScreen,
	Windowed,
}
