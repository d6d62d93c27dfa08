public enum Cos_SkinColorChangeEnum
{
	ALL = 0,
	BRIGHT,
	DARK,
}
