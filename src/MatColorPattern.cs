/// <summary>
/// Mat colouring patterns, numbered from zero in the order listed.
/// </summary>
public enum MatColorPattern
{
	MonoTone = 0,
	Edge,
	TwoTone,
}
