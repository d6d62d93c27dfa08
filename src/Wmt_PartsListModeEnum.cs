/// <summary>
/// Six modes 0 to 5, from ML to S, with NUM equal to 6.
/// </summary>
public enum Wmt_PartsListModeEnum{
	ML,
	MPOS,
	L,
	G,
	F,
	S,

	NUM,
}
