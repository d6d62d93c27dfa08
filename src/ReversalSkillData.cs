/// <summary>
/// Which reversal the defender answers a move with: mRevWazaTbl[reversal skill type of the move
/// (SkillData.reversalSkillType), reversal type of the defender (WrestlerParam.reversalType)].
/// Invalid means the move is not reversed. The shipped move data has reversal skill type 0 only,
/// and that row reverses nothing.
/// </summary>
public class ReversalSkillData
{
	public const int ReversalSkillTypeNum = 16;

	public static ReversalSkillEnum[,] mRevWazaTbl = MakeTbl();

	static ReversalSkillEnum[,] MakeTbl()
	{
		ReversalSkillEnum[,] tbl = new ReversalSkillEnum[ReversalSkillTypeNum, (int)ReversalTypeEnum.Num];
		for (int i = 0; i < ReversalSkillTypeNum; ++i)
			for (int j = 0; j < (int)ReversalTypeEnum.Num; ++j)
				tbl[i, j] = ReversalSkillEnum.Invalid;
		return tbl;
	}
}
