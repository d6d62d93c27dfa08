/// <summary>
/// What a wrestler does from the corner post.
/// </summary>
public enum CornerPostActTypeEnum
{
	None,
	PossibleRunUpAndAttack,
	FIXED,
}
