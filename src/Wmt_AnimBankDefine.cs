/// <summary>
/// Names of the animation slots of a move, by the move's kind (SkillTypeEnum, the choice of
/// Wmt_CategoryKindSetting) and animation number (0 to SkillData.AnmDataMax - 1).
/// </summary>
public static class Wmt_AnimBankDefine
{
	public static readonly string[] AnimBankName = new string[]
	{
		"アニメ00",
		"アニメ01",
		"アニメ02",
		"アニメ03",
		"アニメ04",
		"アニメ05",
		"アニメ06",
		"アニメ07",
		"アニメ08",
		"アニメ09",
		"アニメ10",
		"アニメ11",
		"アニメ12",
		"アニメ13",
		"アニメ14",
		"アニメ15"
	};

	public static readonly int[,] SkillKindToAnimBankNameIdx = new int[,]
	{
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// Striking,
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// Shooting,
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// Choking,
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// JointLocking,
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// Throwing,
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// Power,
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// Technique,
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// Flying,
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// Rough,
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// RoughStriking,
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// Performance,
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// ValeTudoStriking,
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// ValeTudoGround,
		{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },	// Entertaimnent
	};
}
