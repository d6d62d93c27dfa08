/// <summary>
/// How often critical moves happen, as chosen in the battle configuration.
/// </summary>
public enum CriticalRateEnum
{
	Off,
	Half,
	Normal,
	Double,
	None = Off,
}
