/// <summary>
/// Kinds of ring part: corner, pole, rope, mat and curtain.
/// </summary>
public enum Ring_type
{
	Corner,
	Pole,
	Rope,
	Mat,
	Curtain,
}
