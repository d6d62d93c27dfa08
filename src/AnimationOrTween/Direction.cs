/*
 * Names three play directions valued -1, 0 and 1, from Reverse through Toggle to Forward.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle,
		Forward,
	}
}
