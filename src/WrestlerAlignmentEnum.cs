// 嫌われ度
public enum WrestlerAlignmentEnum
{
	Baby	= 0,
	Neutral = 1,
	Heel	= 2,
	/// <summary>
	/// Num follows Heel, so it is 3, the count of alignments.
	/// </summary>
	Num
}
