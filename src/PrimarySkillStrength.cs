/// <summary>
/// Strength of a skill: light, medium, heavy.
/// </summary>
public enum PrimarySkillStrength
{
	L,
	M,
	H,
}
