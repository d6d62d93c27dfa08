/// <summary>
/// Two team kinds, ORGANIZATION at 0 and GROUP at 1.
/// </summary>
public enum TEAM{
ORGANIZATION=0,
GROUP,
}
