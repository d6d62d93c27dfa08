/// <summary>
/// Sound volume constants (Menu_SoundManager.Play_SE volume).
/// </summary>
public static class constants
{
	public const float VOL100 = 1.0f;
}
