/*
 * Holds fixed game data for a match as public static arrays (multipliers, values from 0 to 100,
 * skill enum values, Vector2 positions and skill flags), plus the small FS_OTHER record that fills
 * one of them. All of it is set by field initializers before first use and read by plain indexing,
 * since the class has no methods. Many tables have 16 rows, so one index from 0 to 15 is in range
 * for each of them. No array is readonly, so a caller can overwrite an element or replace a whole
 * array, and every other reader then sees the change. Indices are not checked here; a bad one
 * throws IndexOutOfRangeException.
 */
using UnityEngine;

public class MatchData
{
	/// <summary>
	/// The five FD_ values rise from 0.75 at FD_5 to 1.5 at FD_1, with FD_3 at 1.
	/// mFailureDamageRateTbl uses only numbers from this set (0.75, 1, 1.25, 1.5), but it writes
	/// them as literals, so editing a constant here leaves that table unchanged.
	/// </summary>
	private const float FD_5 = 0.75f;

	private const float FD_4 = 0.875f;

	private const float FD_3 = 1f;

	private const float FD_2 = 1.25f;

	private const float FD_1 = 1.5f;

	/// <summary>
	/// The RT_ set runs 2, 1.5, 1, 0.75, 0.5 from RT_1 to RT_5. Every entry of mBreathRunUse,
	/// mBreathWazaUse and mBreathWazaUse_Running is one of these five values, written as a literal,
	/// so those tables do not follow edits to these constants.
	/// </summary>
	private const float RT_5 = 0.5f;

	private const float RT_4 = 0.75f;

	private const float RT_3 = 1f;

	private const float RT_2 = 1.5f;

	private const float RT_1 = 2f;

	/// <summary>
	/// The FR_ values climb from FR_1 = 0.8125 to FR_5 = 1.1875 in equal steps of 0.09375 around
	/// FR_3 = 1. FlyRangeMdfTbl is built from exactly these numbers, written as fractions such as
	/// 13f / 16f (= FR_1) and 29f / 32f (= FR_2).
	/// </summary>
	private const float FR_5 = 1.1875f;

	private const float FR_4 = 1.09375f;

	private const float FR_3 = 1f;

	private const float FR_2 = 0.90625f;

	private const float FR_1 = 0.8125f;

	/// <summary>
	/// Seven slots; only indices 2-5 hold a direction, and the others are None, meaning no key. Each
	/// of those entries is the diagonal opposite of the matching entry in DirKey_ToOutside.
	/// </summary>
	public static PadBtnEnum[] DirKey_ToInside = new PadBtnEnum[7]
	{
		PadBtnEnum.None,
		PadBtnEnum.None,
		PadBtnEnum.Dir_RD,
		PadBtnEnum.Dir_LD,
		PadBtnEnum.Dir_RU,
		PadBtnEnum.Dir_LU,
		PadBtnEnum.None
	};

	/// <summary>
	/// Uses the same seven-slot layout as DirKey_ToInside, so both arrays take the same index from
	/// 0 to 6. Slots 0, 1 and 6 give None rather than a direction, and any index past 6 throws.
	/// </summary>
	public static PadBtnEnum[] DirKey_ToOutside = new PadBtnEnum[7]
	{
		PadBtnEnum.None,
		PadBtnEnum.None,
		PadBtnEnum.Dir_LU,
		PadBtnEnum.Dir_RU,
		PadBtnEnum.Dir_LD,
		PadBtnEnum.Dir_RD,
		PadBtnEnum.None
	};

	/// <summary>
	/// Read this as twelve pairs: index 2k holds a walk skill and index 2k + 1 its ArmDmg form. The
	/// last pair holds Walk_GenericLongDist_S in both slots, so picking the odd slot there gives
	/// the same walk as the even one.
	/// </summary>
	public static BasicSkillEnum[] WalkAnmTbl_Forward = new BasicSkillEnum[24]
	{
		BasicSkillEnum.Walk_Strong_S,
		BasicSkillEnum.Walk_Strong_ArmDmg_S,
		BasicSkillEnum.Walk_Strong_S,
		BasicSkillEnum.Walk_Strong_ArmDmg_S,
		BasicSkillEnum.Walk_Amateur_S,
		BasicSkillEnum.Walk_Amateur_ArmDmg_S,
		BasicSkillEnum.Walk_Strong_S,
		BasicSkillEnum.Walk_Strong_ArmDmg_S,
		BasicSkillEnum.Walk_Strong_S,
		BasicSkillEnum.Walk_Strong_ArmDmg_S,
		BasicSkillEnum.Walk_Shooting_S,
		BasicSkillEnum.Walk_Shooting_ArmDmg_S,
		BasicSkillEnum.Walk_Strong_S,
		BasicSkillEnum.Walk_Strong_ArmDmg_S,
		BasicSkillEnum.Walk_Koppo_S,
		BasicSkillEnum.Walk_Koppo_ArmDmg_S,
		BasicSkillEnum.Walk_Kobudo_S,
		BasicSkillEnum.Walk_Kobudo_ArmDmg_S,
		BasicSkillEnum.Walk_Boxer_S,
		BasicSkillEnum.Walk_Boxer_ArmDmg_S,
		BasicSkillEnum.Walk_Valetudo_S,
		BasicSkillEnum.Walk_Valetudo_ArmDmg_S,
		BasicSkillEnum.Walk_GenericLongDist_S,
		BasicSkillEnum.Walk_GenericLongDist_S
	};

	/// <summary>
	/// Matches WalkAnmTbl_Forward slot for slot, with the backward (Walk_B_) skills in place of the
	/// forward ones, so one index picks the matching entry in either array. Keep the two arrays
	/// aligned when adding or reordering entries.
	/// </summary>
	public static BasicSkillEnum[] WalkAnmTbl_Backward = new BasicSkillEnum[24]
	{
		BasicSkillEnum.Walk_B_Strong_S,
		BasicSkillEnum.Walk_B_Strong_ArmDmg_S,
		BasicSkillEnum.Walk_B_Strong_S,
		BasicSkillEnum.Walk_B_Strong_ArmDmg_S,
		BasicSkillEnum.Walk_B_Amateur_S,
		BasicSkillEnum.Walk_B_Amateur_ArmDmg_S,
		BasicSkillEnum.Walk_B_Strong_S,
		BasicSkillEnum.Walk_B_Strong_ArmDmg_S,
		BasicSkillEnum.Walk_B_Strong_S,
		BasicSkillEnum.Walk_B_Strong_ArmDmg_S,
		BasicSkillEnum.Walk_B_Shooting_S,
		BasicSkillEnum.Walk_B_Shooting_Arm_Dmg_S,
		BasicSkillEnum.Walk_B_Strong_S,
		BasicSkillEnum.Walk_B_Strong_ArmDmg_S,
		BasicSkillEnum.Walk_B_Koppo_S,
		BasicSkillEnum.Walk_B_Koppo_ArmDmg_S,
		BasicSkillEnum.Walk_B_Kobudo_S,
		BasicSkillEnum.Walk_B_Kobudo_ArmDmg_S,
		BasicSkillEnum.Walk_B_Boxer_S,
		BasicSkillEnum.Walk_B_Boxer_ArmDmg_S,
		BasicSkillEnum.Walk_B_Valetudo_S,
		BasicSkillEnum.Walk_B_Valetudo_ArmDmg_S,
		BasicSkillEnum.Walk_B_GenericLongDist_S,
		BasicSkillEnum.Walk_B_GenericLongDist_S
	};

	/// <summary>
	/// Holds eight values, each from 0 to 3. Read in pairs they give (2,0), (2,1), (3,0) and (3,1).
	/// </summary>
	public static int[] _postchktbl = new int[8] { 2, 0, 2, 1, 3, 0, 3, 1 };

	/// <summary>
	/// Rises in steps of 1/16 from 0.75 at index 0 to 1 at index 4, then stays at 1 through index
	/// 7. Only indices 0-3 reduce the value being scaled; for example, index 1 turns 100 into
	/// 81.25.
	/// </summary>
	public static float[] mHpDamageTbl = new float[8] { 0.75f, 0.8125f, 0.875f, 15f / 16f, 1f, 1f, 1f, 1f };

	/// <summary>
	/// Has the same shape as mHpDamageTbl but reduces less: 0.875 at index 0, 0.9375 for indices
	/// 1-3, then 1 from index 4 on.
	/// </summary>
	public static float[] mBpDamageTbl = new float[8] { 0.875f, 15f / 16f, 15f / 16f, 15f / 16f, 1f, 1f, 1f, 1f };

	/// <summary>
	/// Climbs in steps of 1/16 from 0.75 to 0.875 at index 2, then in steps of 1/32 (29/32, 30/32,
	/// 31/32) to 1 at index 6. Indices 6 and 7 leave a value unchanged.
	/// </summary>
	public static float[] mDamageDecTbl = new float[8] { 0.75f, 0.8125f, 0.875f, 29f / 32f, 15f / 16f, 31f / 32f, 1f, 1f };

	/// <summary>
	/// Falls from 1.25 to 0.75, so only the middle index, 1, is neutral.
	/// </summary>
	public static float[] mDSDecTbl = new float[3] { 1.25f, 1f, 0.75f };

	/// <summary>
	/// Indexed [row, column], with 1 on the whole diagonal. For indices 0-3 the value depends only
	/// on row minus column: +1, +2 and +3 give 133/128, 69/64 and 9/8, while −1, −2 and −3 give
	/// 123/128, 59/64 and 7/8. Index 4 acts as a position one below 0. For example, [4,0] has
	/// difference −1 and equals [0,1] (123/128), and [0,4] equals [1,0]. The differences ±4 occur
	/// only with index 4, giving 215/256 at [4,3] and 37/32 at [3,4].
	/// </summary>
	public static float[,] mDamageSizeTbl = new float[5, 5]
	{
		{
			1f,
			123f / 128f,
			59f / 64f,
			7f / 8f,
			133f / 128f
		},
		{
			133f / 128f,
			1f,
			123f / 128f,
			59f / 64f,
			69f / 64f
		},
		{
			69f / 64f,
			133f / 128f,
			1f,
			123f / 128f,
			9f / 8f
		},
		{
			9f / 8f,
			69f / 64f,
			133f / 128f,
			1f,
			37f / 32f
		},
		{
			123f / 128f,
			59f / 64f,
			7f / 8f,
			215f / 256f,
			1f
		}
	};

	/// <summary>
	/// Holds five entries for indices 0-4, as in mDamageSizeTbl. Index 2 is neutral, and indices 1
	/// and 4 both hold 115/128.
	/// </summary>
	public static float[] mBreathSizeTbl = new float[5] { 51f / 64f, 115f / 128f, 1f, 17f / 16f, 115f / 128f };

	/// <summary>
	/// Each value appears twice in a row, so indices 2k and 2k + 1 give the same multiplier; for
	/// example, 4 and 5 both give 1.75.
	/// </summary>
	public static float[] mTagDamageTbl = new float[8] { 1f, 1f, 1.25f, 1.25f, 1.75f, 1.75f, 2.125f, 2.125f };

	/// <summary>
	/// Two rows of three. In each column row 0 is one more than row 1 (4 vs 3, 6 vs 5, 8 vs 7), and
	/// both rows rise by 2 per column.
	/// </summary>
	public static int[,] mBreathHealTbl1 = new int[2, 3]
	{
		{
			4,
			6,
			8
		},
		{
			3,
			5,
			7
		}
	};

	/// <summary>
	/// Row 1 is exactly half of row 0 in each column (96 → 48, 112 → 56, 128 → 64), and row 0 rises
	/// by 16 per column.
	/// </summary>
	public static int[,] mBreathHealTbl2 = new int[2, 3]
	{
		{
			96,
			112,
			128
		},
		{
			48,
			56,
			64
		}
	};

	/// <summary>
	/// Row 0 is one more than row 1 in each column, and both rows rise by 1 per column: 2 to 4 and
	/// 1 to 3.
	/// </summary>
	public static int[,] mHpHealTbl1 = new int[2, 3]
	{
		{
			2,
			3,
			4
		},
		{
			1,
			2,
			3
		}
	};

	/// <summary>
	/// Has the same shape as mHpHealTbl1 shifted up by one: row 0 runs from 3 to 5 and row 1 from 2
	/// to 4.
	/// </summary>
	public static int[,] mHpHealTbl2 = new int[2, 3]
	{
		{
			3,
			4,
			5
		},
		{
			2,
			3,
			4
		}
	};

	/// <summary>
	/// Sixteen signed values. Indices 0-7 are all −4096, and the only positive entries are at
	/// indices 8, 9, 12 and 15.
	/// </summary>
	public static float[] mBloodSpTbl = new float[16]
	{
		-4096f, -4096f, -4096f, -4096f, -4096f, -4096f, -4096f, -4096f, 4096f, 3072f, -6144f, -6144f, 2048f, -4096f, -4096f, 2048f
	};

	/// <summary>
	/// Sixteen multipliers taken from 0.75, 1, 1.25 and 1.5. Indices 6, 7 and 13 are the only ones
	/// below 1.
	/// </summary>
	public static float[] mFailureDamageRateTbl = new float[16]
	{
		1f, 1f, 1.25f, 1.25f, 1.25f, 1f, 0.75f, 0.75f, 1.25f, 1f,
		1.25f, 1.5f, 1.5f, 0.75f, 1.5f, 1f
	};

	/// <summary>
	/// Sixteen rows of four, indexed [row, column]. Column 3 is 0.5 in every row except row 14,
	/// which holds 0.75. Columns 0 and 1 reach the largest value, 2, in rows 11, 12 and 14, while
	/// column 2 never goes above 1.
	/// </summary>
	public static float[,] mBreathRunUse = new float[16, 4]
	{
		{
			0.75f,
			1f,
			0.75f,
			0.5f
		},
		{
			0.75f,
			1f,
			0.75f,
			0.5f
		},
		{
			1.5f,
			1.5f,
			1f,
			0.5f
		},
		{
			1f,
			1f,
			0.75f,
			0.5f
		},
		{
			1.5f,
			1.5f,
			1f,
			0.5f
		},
		{
			0.75f,
			1f,
			0.75f,
			0.5f
		},
		{
			0.5f,
			1f,
			0.75f,
			0.5f
		},
		{
			0.75f,
			1.5f,
			0.75f,
			0.5f
		},
		{
			1.5f,
			1f,
			0.75f,
			0.5f
		},
		{
			0.75f,
			1f,
			0.75f,
			0.5f
		},
		{
			1f,
			1.5f,
			1f,
			0.5f
		},
		{
			2f,
			2f,
			1f,
			0.5f
		},
		{
			2f,
			1.5f,
			1f,
			0.5f
		},
		{
			0.5f,
			0.75f,
			0.75f,
			0.5f
		},
		{
			2f,
			2f,
			1f,
			0.75f
		},
		{
			0.5f,
			0.75f,
			1f,
			0.5f
		}
	};

	/// <summary>
	/// Sixteen rows of twelve, indexed [row, column], so any column index above 11 throws. Row 0 is
	/// 1 everywhere except columns 8, 9 and 11 (0.75, 1.5, 0.75).
	/// </summary>
	public static float[,] mBreathWazaUse = new float[16, 12]
	{
		{
			1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 0.75f, 1.5f,
			1f, 0.75f
		},
		{
			1f, 1.5f, 0.75f, 1f, 1f, 1f, 0.75f, 1.5f, 0.5f, 2f,
			0.75f, 0.75f
		},
		{
			1f, 2f, 0.5f, 1f, 1f, 1.5f, 1.5f, 1.5f, 1f, 1.5f,
			0.5f, 1f
		},
		{
			1.5f, 2f, 1.5f, 0.5f, 0.5f, 2f, 2f, 2f, 0.75f, 1.5f,
			0.5f, 1f
		},
		{
			1f, 2f, 1.5f, 1.5f, 1.5f, 0.5f, 2f, 0.5f, 2f, 0.75f,
			1.5f, 1f
		},
		{
			1f, 1.5f, 1f, 1.5f, 1f, 1.5f, 0.75f, 1f, 0.75f, 0.5f,
			1f, 0.75f
		},
		{
			1f, 1f, 1f, 0.75f, 0.75f, 2f, 0.5f, 2f, 0.5f, 1f,
			1f, 0.75f
		},
		{
			1.5f, 1.5f, 1.5f, 1f, 0.5f, 2f, 0.5f, 2f, 0.5f, 1f,
			1f, 0.75f
		},
		{
			1f, 2f, 1f, 1.5f, 1f, 1f, 1.5f, 1f, 2f, 0.5f,
			2f, 0.75f
		},
		{
			1f, 1.5f, 1f, 1.5f, 1.5f, 1f, 0.5f, 1.5f, 0.75f, 0.5f,
			1.5f, 2f
		},
		{
			0.75f, 0.75f, 0.75f, 0.75f, 0.75f, 2f, 2f, 2f, 2f, 1.5f,
			0.75f, 2f
		},
		{
			0.5f, 0.5f, 2f, 2f, 1.5f, 2f, 2f, 2f, 2f, 0.75f,
			1f, 2f
		},
		{
			0.5f, 1.5f, 1.5f, 0.5f, 0.5f, 2f, 2f, 2f, 2f, 0.5f,
			0.5f, 2f
		},
		{
			1f, 0.5f, 1f, 0.75f, 0.75f, 1.5f, 0.5f, 2f, 0.5f, 2f,
			0.75f, 1f
		},
		{
			0.75f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 2f, 1.5f, 1.5f, 0.5f,
			2f, 2f
		},
		{
			1f, 0.75f, 1f, 0.75f, 0.5f, 1.5f, 1.5f, 2f, 0.75f, 0.5f,
			0.75f, 2f
		}
	};

	/// <summary>
	/// Holds one value for each row index of mBreathWazaUse, sixteen in all, again limited to the
	/// five RT_ values.
	/// </summary>
	public static float[] mBreathWazaUse_Running = new float[16]
	{
		0.75f, 0.75f, 1.5f, 1.5f, 1.5f, 0.75f, 0.5f, 0.5f, 1f, 0.75f,
		1.5f, 1.5f, 1.5f, 0.5f, 2f, 0.75f
	};

	/// <summary>
	/// Sixty-four values from 0 to 100, which can be read as sixteen runs of four. Most runs rise
	/// (0, 10, 20, 30 or 0, 20, 40, 60). Runs 11 and 12 are all 100 and runs 6, 7 and 13 are all 0.
	/// Run 15 (20, 10, 0, 0) is the only one that falls.
	/// </summary>
	public static int[] mStopRateTbl = new int[64]
	{
		0, 10, 20, 30, 0, 10, 20, 30, 0, 20,
		40, 60, 0, 20, 40, 60, 0, 10, 20, 30,
		0, 10, 20, 30, 0, 0, 0, 0, 0, 0,
		0, 0, 0, 10, 20, 30, 0, 10, 20, 30,
		50, 70, 90, 100, 100, 100, 100, 100, 100, 100,
		100, 100, 0, 0, 0, 0, 10, 10, 20, 30,
		20, 10, 0, 0
	};

	/// <summary>
	/// Sixteen rows of four, indexed [row, column], with values from 0 to 50. Rows 11 and 12 are
	/// the same (10, 20, 30, 50), row 10 starts at 0, and row 15 ends at 0.
	/// </summary>
	public static int[,] ReversalRateTbl_HammerThrough = new int[16, 4]
	{
		{
			5,
			7,
			15,
			15
		},
		{
			7,
			15,
			7,
			7
		},
		{
			5,
			7,
			15,
			15
		},
		{
			5,
			7,
			7,
			7
		},
		{
			5,
			7,
			15,
			30
		},
		{
			22,
			45,
			30,
			15
		},
		{
			10,
			30,
			22,
			15
		},
		{
			10,
			22,
			30,
			15
		},
		{
			3,
			15,
			22,
			30
		},
		{
			5,
			7,
			7,
			15
		},
		{
			0,
			7,
			30,
			45
		},
		{
			10,
			20,
			30,
			50
		},
		{
			10,
			20,
			30,
			50
		},
		{
			7,
			30,
			15,
			7
		},
		{
			22,
			30,
			45,
			45
		},
		{
			15,
			7,
			7,
			0
		}
	};

	/// <summary>
	/// Four values for indices 0-3, not in order: index 1 gives 0 and index 3 gives 100.
	/// </summary>
	public static int[] mSamasoRateTbl = new int[4] { 25, 0, 50, 100 };

	/// <summary>
	/// Every entry is one of the five FR_ values, and only indices 0 and 15 are 1.
	/// </summary>
	public static float[] FlyRangeMdfTbl = new float[16]
	{
		1f, 1.09375f, 29f / 32f, 29f / 32f, 29f / 32f, 1.09375f, 1.1875f, 1.1875f, 29f / 32f, 1.09375f,
		13f / 16f, 13f / 16f, 13f / 16f, 1.1875f, 13f / 16f, 1f
	};

	/// <summary>
	/// Sixteen skills, one for each index from 0 to 15. Several repeat; for example,
	/// PowerCompetitionWin_LegScissors is at 1, 5, 6 and 13. When reordering, keep each index's
	/// skill in place.
	/// </summary>
	public static BasicSkillEnum[] PowerCompetitionWinSkill = new BasicSkillEnum[16]
	{
		BasicSkillEnum.PowerCompetitionWin_ElbowBat,
		BasicSkillEnum.PowerCompetitionWin_LegScissors,
		BasicSkillEnum.PowerCompetitionWin_DoubleWristArmSault,
		BasicSkillEnum.PowerCompetitionWin_TuckleSingleLeg,
		BasicSkillEnum.PowerCompetitionWin_HammerBlow,
		BasicSkillEnum.PowerCompetitionWin_LegScissors,
		BasicSkillEnum.PowerCompetitionWin_LegScissors,
		BasicSkillEnum.PowerCompetitionWin_CycloneWhip,
		BasicSkillEnum.PowerCompetitionWin_HeadBat,
		BasicSkillEnum.PowerCompetitionWin_ElbowBat,
		BasicSkillEnum.PowerCompetitionWin_Oosotogari,
		BasicSkillEnum.PowerCompetitionWin_BodyKneeLift,
		BasicSkillEnum.PowerCompetitionWin_TuckleSingleLeg,
		BasicSkillEnum.PowerCompetitionWin_LegScissors,
		BasicSkillEnum.PowerCompetitionWin_HammerBlow,
		BasicSkillEnum.PowerCompetitionWin_KnackleArrow
	};

	/// <summary>
	/// Holds sixteen FS_OTHER records built once and shared by every reader. Their fields are
	/// writable, so changing one at run time affects every later lookup. Rows 10-13 use the numbers
	/// 0, 48, 52, 55 instead of 3, 47, 53, 54. Only rows 10-12 pair FrontHeadLock_BodyKneeLift with
	/// an S1Correct above 1 (1.5, 2, 1.5). HammerThrowCounter is false only in rows 11-13.
	/// </summary>
	public static MatchData.FS_OTHER[] FightStyleParam = new MatchData.FS_OTHER[16]
	{
		new MatchData.FS_OTHER(BasicSkillEnum.TurnDown_D, 3, 47, 53, 54, BasicSkillEnum.FrontHeadLock_ElbowStamp, 1f, true),
		new MatchData.FS_OTHER(BasicSkillEnum.LeapFrog_D, 3, 47, 53, 54, BasicSkillEnum.FrontHeadLock_ElbowStamp, 1f, true),
		new MatchData.FS_OTHER(BasicSkillEnum.Invalid, 3, 47, 53, 54, BasicSkillEnum.FrontHeadLock_ElbowStamp, 1f, true),
		new MatchData.FS_OTHER(BasicSkillEnum.Invalid, 3, 47, 53, 54, BasicSkillEnum.FrontHeadLock_ElbowStamp, 1f, true),
		new MatchData.FS_OTHER(BasicSkillEnum.TurnDown_D, 3, 47, 53, 54, BasicSkillEnum.FrontHeadLock_ElbowStamp, 1f, true),
		new MatchData.FS_OTHER(BasicSkillEnum.TurnDown_D, 3, 47, 53, 54, BasicSkillEnum.FrontHeadLock_ElbowStamp, 1f, true),
		new MatchData.FS_OTHER(BasicSkillEnum.Sliding_D, 3, 47, 53, 54, BasicSkillEnum.FrontHeadLock_ElbowStamp, 1f, true),
		new MatchData.FS_OTHER(BasicSkillEnum.LeapFrog_D, 3, 47, 53, 54, BasicSkillEnum.FrontHeadLock_ElbowStamp, 1f, true),
		new MatchData.FS_OTHER(BasicSkillEnum.Invalid, 3, 47, 53, 54, BasicSkillEnum.FrontHeadLock_ElbowStamp, 1f, true),
		new MatchData.FS_OTHER(BasicSkillEnum.TurnDown_D, 3, 47, 53, 54, BasicSkillEnum.FrontHeadLock_ElbowStamp, 1f, true),
		new MatchData.FS_OTHER(BasicSkillEnum.Invalid, 0, 48, 52, 55, BasicSkillEnum.FrontHeadLock_BodyKneeLift, 1.5f, true),
		new MatchData.FS_OTHER(BasicSkillEnum.Invalid, 0, 48, 52, 55, BasicSkillEnum.FrontHeadLock_BodyKneeLift, 2f, false),
		new MatchData.FS_OTHER(BasicSkillEnum.Invalid, 0, 48, 52, 55, BasicSkillEnum.FrontHeadLock_BodyKneeLift, 1.5f, false),
		new MatchData.FS_OTHER(BasicSkillEnum.LeapFrog_D, 0, 48, 52, 55, BasicSkillEnum.FrontHeadLock_ElbowStamp, 1f, false),
		new MatchData.FS_OTHER(BasicSkillEnum.Invalid, 3, 47, 53, 54, BasicSkillEnum.FrontHeadLock_ElbowStamp, 1f, true),
		new MatchData.FS_OTHER(BasicSkillEnum.TurnDown_D, 3, 47, 53, 54, BasicSkillEnum.FrontHeadLock_ElbowStamp, 1f, true)
	};

	/// <summary>
	/// Six rows of fourteen columns, with values from 20 to 100. mCriticalTypeTbl2 and
	/// mCriticalRateTbl have sixteen columns, so a column index of 14 or 15 that works there throws
	/// here.
	/// </summary>
	public static int[,] mCriticalTypeTbl1 = new int[6, 14]
	{
		{
			45,
			45,
			45,
			70,
			45,
			45,
			70,
			70,
			45,
			40,
			35,
			35,
			45,
			40
		},
		{
			55,
			70,
			45,
			40,
			55,
			70,
			45,
			55,
			45,
			40,
			40,
			40,
			75,
			50
		},
		{
			50,
			40,
			75,
			40,
			60,
			60,
			70,
			50,
			40,
			80,
			100,
			90,
			100,
			50
		},
		{
			45,
			35,
			50,
			45,
			35,
			50,
			55,
			35,
			30,
			25,
			65,
			30,
			65,
			20
		},
		{
			50,
			60,
			34,
			50,
			85,
			90,
			50,
			60,
			50,
			95,
			100,
			90,
			100,
			70
		},
		{
			75,
			34,
			90,
			50,
			60,
			45,
			85,
			75,
			50,
			40,
			35,
			35,
			90,
			34
		}
	};

	/// <summary>
	/// Six rows of sixteen, with values from 10 to 100. It has the same shape as mCriticalRateTbl,
	/// so one [row, column] pair addresses both.
	/// </summary>
	public static int[,] mCriticalTypeTbl2 = new int[6, 16]
	{
		{
			80,
			70,
			80,
			80,
			85,
			100,
			85,
			85,
			80,
			75,
			50,
			50,
			50,
			80,
			90,
			90
		},
		{
			40,
			35,
			40,
			40,
			40,
			40,
			40,
			30,
			40,
			20,
			80,
			100,
			50,
			40,
			30,
			50
		},
		{
			70,
			40,
			100,
			40,
			50,
			30,
			30,
			30,
			25,
			40,
			50,
			20,
			30,
			30,
			30,
			30
		},
		{
			50,
			60,
			35,
			70,
			10,
			20,
			50,
			40,
			15,
			35,
			65,
			40,
			70,
			50,
			10,
			60
		},
		{
			40,
			20,
			40,
			20,
			100,
			60,
			25,
			25,
			60,
			30,
			20,
			20,
			20,
			15,
			90,
			10
		},
		{
			65,
			100,
			40,
			60,
			20,
			90,
			75,
			85,
			40,
			80,
			20,
			20,
			20,
			60,
			10,
			70
		}
	};

	/// <summary>
	/// Six rows of sixteen, with values from 0 to 10. Rows 0 and 4 fall from 10 and reach 0 at
	/// columns 11 and 12, where they stay. Row 5 rises to its peak of 10 at column 13.
	/// </summary>
	public static int[,] mCriticalRateTbl = new int[6, 16]
	{
		{
			10,
			10,
			9,
			8,
			7,
			6,
			5,
			4,
			3,
			2,
			1,
			0,
			0,
			0,
			0,
			0
		},
		{
			8,
			9,
			9,
			7,
			3,
			2,
			2,
			7,
			6,
			3,
			3,
			4,
			5,
			6,
			5,
			3
		},
		{
			10,
			9,
			8,
			7,
			6,
			5,
			7,
			7,
			10,
			10,
			7,
			5,
			3,
			2,
			2,
			1
		},
		{
			4,
			4,
			6,
			5,
			4,
			4,
			3,
			3,
			4,
			4,
			5,
			6,
			8,
			8,
			10,
			5
		},
		{
			10,
			9,
			8,
			7,
			6,
			5,
			5,
			5,
			3,
			2,
			2,
			1,
			0,
			0,
			0,
			0
		},
		{
			2,
			3,
			6,
			4,
			4,
			2,
			1,
			1,
			3,
			5,
			7,
			8,
			9,
			10,
			5,
			3
		}
	};

	/// <summary>
	/// Six offsets, each from 0 to 2. The second half (0, 2, 1) is the first half with 1 and 2
	/// swapped.
	/// </summary>
	public static int[] AnmOfsTbl_3Dir = new int[6] { 0, 1, 2, 0, 2, 1 };

	/// <summary>
	/// Equals AnmOfsTbl_3Dir with 1 mapped to 0 and 2 mapped to 1. For example, index 4 holds 2
	/// there and 1 here.
	/// </summary>
	public static int[] AnmOfsTbl_2Dir = new int[6] { 0, 0, 1, 0, 1, 0 };

	/// <summary>
	/// Eight groups of three in L, M, H order, so index 3g + k gives level k of group g. For
	/// example, index 10 is group 3, level 1: Dmg_Leg_M_S. Groups 5 and 6 both hold the Back
	/// skills, so those six indices give only three distinct results.
	/// </summary>
	public static BasicSkillEnum[] mHitTypeTbl = new BasicSkillEnum[24]
	{
		BasicSkillEnum.Dmg_Face_L_S,
		BasicSkillEnum.Dmg_Face_M_S,
		BasicSkillEnum.Dmg_Face_H_S,
		BasicSkillEnum.Dmg_Chest_L_S,
		BasicSkillEnum.Dmg_Chest_M_S,
		BasicSkillEnum.Dmg_Chest_H_S,
		BasicSkillEnum.Dmg_Body_L_S,
		BasicSkillEnum.Dmg_Body_M_S,
		BasicSkillEnum.Dmg_Body_H_S,
		BasicSkillEnum.Dmg_Leg_L_S,
		BasicSkillEnum.Dmg_Leg_M_S,
		BasicSkillEnum.Dmg_Leg_H_S,
		BasicSkillEnum.Dmg_BackHead_L_S,
		BasicSkillEnum.Dmg_BackHead_M_S,
		BasicSkillEnum.Dmg_BackHead_H_S,
		BasicSkillEnum.Dmg_Back_L_S,
		BasicSkillEnum.Dmg_Back_M_S,
		BasicSkillEnum.Dmg_Back_H_S,
		BasicSkillEnum.Dmg_Back_L_S,
		BasicSkillEnum.Dmg_Back_M_S,
		BasicSkillEnum.Dmg_Back_H_S,
		BasicSkillEnum.Dmg_BackLeg_L_S,
		BasicSkillEnum.Dmg_BackLeg_M_S,
		BasicSkillEnum.Dmg_BackLeg_H_S
	};

	/// <summary>
	/// Repeats Dmg_L, Dmg_H, Fall four times, so the result depends only on the index modulo 3. For
	/// example, index 7 gives 7 mod 3 = 1, which is HangOnCorner_Dmg_H.
	/// </summary>
	public static BasicSkillEnum[] mHangHitTbl = new BasicSkillEnum[12]
	{
		BasicSkillEnum.HangOnCorner_Dmg_L,
		BasicSkillEnum.HangOnCorner_Dmg_H,
		BasicSkillEnum.HangOnCorner_Fall,
		BasicSkillEnum.HangOnCorner_Dmg_L,
		BasicSkillEnum.HangOnCorner_Dmg_H,
		BasicSkillEnum.HangOnCorner_Fall,
		BasicSkillEnum.HangOnCorner_Dmg_L,
		BasicSkillEnum.HangOnCorner_Dmg_H,
		BasicSkillEnum.HangOnCorner_Fall,
		BasicSkillEnum.HangOnCorner_Dmg_L,
		BasicSkillEnum.HangOnCorner_Dmg_H,
		BasicSkillEnum.HangOnCorner_Fall
	};

	/// <summary>
	/// The first four entries are LeftCorner members and the last four RightCorner members, both in
	/// D2, U1, D1, U2 order. Entry i + 4 is therefore the RightCorner counterpart of entry i.
	/// </summary>
	public static SecondStandbyPosEnum[] SecondStandbyPosIdxTbl = new SecondStandbyPosEnum[8]
	{
		SecondStandbyPosEnum.LeftCorner_D2,
		SecondStandbyPosEnum.LeftCorner_U1,
		SecondStandbyPosEnum.LeftCorner_D1,
		SecondStandbyPosEnum.LeftCorner_U2,
		SecondStandbyPosEnum.RightCorner_D2,
		SecondStandbyPosEnum.RightCorner_U1,
		SecondStandbyPosEnum.RightCorner_D1,
		SecondStandbyPosEnum.RightCorner_U2
	};

	/// <summary>
	/// Eight positions with negative x at even indices and positive x at odd ones. Each even/odd
	/// pair shares one y; for example, indices 0 and 1 are both at y = −1.69.
	/// </summary>
	public static Vector2[] SecondStandbyPosTbl = new Vector2[8]
	{
		new Vector2(-4.56f, -1.69f),
		new Vector2(4.52f, -1.69f),
		new Vector2(-5.21f, 1.06f),
		new Vector2(5.17f, 1.06f),
		new Vector2(-5.21f, -1.06f),
		new Vector2(5.17f, -1.06f),
		new Vector2(-4.56f, 1.71f),
		new Vector2(4.52f, 1.71f)
	};

	/// <summary>
	/// Entry i + 4 is entry i with both x and y negated. For example, index 1 at (−2.17, −1.5)
	/// pairs with index 5 at (2.17, 1.5), so indices 0-3 all have negative x and 4-7 positive x.
	/// </summary>
	public static Vector2[] PlayerInitialPosTbl = new Vector2[8]
	{
		new Vector2(-1.3333333f, 0f),
		new Vector2(-2.1666665f, -1.4999999f),
		new Vector2(-2.1666665f, 1.4999999f),
		new Vector2(-2.9999998f, 0f),
		new Vector2(1.3333333f, 0f),
		new Vector2(2.1666665f, 1.4999999f),
		new Vector2(2.1666665f, -1.4999999f),
		new Vector2(2.9999998f, 0f)
	};

	/// <summary>
	/// Indexed [count, slot]. Row n fills slots 0 to n − 1 and leaves the rest at Vector2.zero, so
	/// row 0 is empty and only row 8 fills all eight slots. Rows 1-3 each add one point to the row
	/// before, and row 8 is row 6 plus (−64, 0) and (64, 0).
	/// </summary>
	public static Vector2[,] InitialPlPos_BattleRoyal = new Vector2[9, 8]
	{
		{
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(-94f, -58f),
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(-94f, -58f),
			new Vector2(0f, 119f),
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(-94f, -58f),
			new Vector2(0f, 119f),
			new Vector2(101f, -63f),
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(-96f, 96f),
			new Vector2(96f, 96f),
			new Vector2(97f, -96f),
			new Vector2(-96f, -96f),
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(-128f, 53f),
			new Vector2(0f, 143f),
			new Vector2(128f, 56f),
			new Vector2(80f, -96f),
			new Vector2(-80f, -96f),
			Vector2.zero,
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(-128f, 0f),
			new Vector2(-56f, 136f),
			new Vector2(56f, 136f),
			new Vector2(128f, 0f),
			new Vector2(56f, -136f),
			new Vector2(-56f, -136f),
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(-128f, -40f),
			new Vector2(-88f, 64f),
			new Vector2(0f, 144f),
			new Vector2(88f, 64f),
			new Vector2(128f, -40f),
			new Vector2(48f, -120f),
			new Vector2(-48f, -120f),
			Vector2.zero
		},
		{
			new Vector2(-128f, 0f),
			new Vector2(-56f, 136f),
			new Vector2(56f, 136f),
			new Vector2(128f, 0f),
			new Vector2(56f, -136f),
			new Vector2(-56f, -136f),
			new Vector2(-64f, 0f),
			new Vector2(64f, 0f)
		}
	};

	/// <summary>
	/// Uses the same [count, slot] layout as InitialPlPos_BattleRoyal. Several filled slots are (0,
	/// 0), such as slot 0 of rows 1, 3, 5 and 7. A zero value therefore cannot tell a filled slot
	/// from an unused one; only the row index gives how many are filled.
	/// </summary>
	public static Vector2[,] InitialWeaponPos = new Vector2[9, 8]
	{
		{
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(0f, 0f),
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(0f, 144f),
			new Vector2(0f, -144f),
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(0f, 0f),
			new Vector2(0f, 144f),
			new Vector2(0f, -144f),
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(-70f, 107f),
			new Vector2(70f, 107f),
			new Vector2(-70f, -110f),
			new Vector2(70f, -110f),
			Vector2.zero,
			Vector2.zero,
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(0f, 0f),
			new Vector2(-70f, 107f),
			new Vector2(70f, 107f),
			new Vector2(-70f, -110f),
			new Vector2(70f, -110f),
			Vector2.zero,
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(-70f, 0f),
			new Vector2(70f, 0f),
			new Vector2(-70f, 107f),
			new Vector2(70f, 107f),
			new Vector2(-70f, -110f),
			new Vector2(70f, -110f),
			Vector2.zero,
			Vector2.zero
		},
		{
			new Vector2(0f, 0f),
			new Vector2(-118f, 0f),
			new Vector2(118f, 0f),
			new Vector2(-70f, 107f),
			new Vector2(70f, 107f),
			new Vector2(-70f, -110f),
			new Vector2(70f, -110f),
			Vector2.zero
		},
		{
			new Vector2(-162f, 0f),
			new Vector2(162f, 0f),
			new Vector2(-70f, 0f),
			new Vector2(70f, 0f),
			new Vector2(-70f, 107f),
			new Vector2(70f, 107f),
			new Vector2(-70f, -110f),
			new Vector2(70f, -110f)
		}
	};

	/// <summary>
	/// Holds 276 short values, a multiple of four. In every run of four the last three are 10, 0,
	/// 0, and only the first changes, between 0 and 192.
	/// </summary>
	public static short[] wres_se_shock = new short[276]
	{
		0, 10, 0, 0, 0, 10, 0, 0, 192, 10,
		0, 0, 0, 10, 0, 0, 0, 10, 0, 0,
		0, 10, 0, 0, 0, 10, 0, 0, 192, 10,
		0, 0, 192, 10, 0, 0, 192, 10, 0, 0,
		192, 10, 0, 0, 192, 10, 0, 0, 192, 10,
		0, 0, 192, 10, 0, 0, 192, 10, 0, 0,
		0, 10, 0, 0, 0, 10, 0, 0, 0, 10,
		0, 0, 192, 10, 0, 0, 192, 10, 0, 0,
		192, 10, 0, 0, 192, 10, 0, 0, 192, 10,
		0, 0, 192, 10, 0, 0, 192, 10, 0, 0,
		192, 10, 0, 0, 192, 10, 0, 0, 192, 10,
		0, 0, 0, 10, 0, 0, 0, 10, 0, 0,
		192, 10, 0, 0, 0, 10, 0, 0, 0, 10,
		0, 0, 192, 10, 0, 0, 192, 10, 0, 0,
		192, 10, 0, 0, 192, 10, 0, 0, 192, 10,
		0, 0, 192, 10, 0, 0, 192, 10, 0, 0,
		192, 10, 0, 0, 192, 10, 0, 0, 192, 10,
		0, 0, 192, 10, 0, 0, 192, 10, 0, 0,
		192, 10, 0, 0, 192, 10, 0, 0, 192, 10,
		0, 0, 192, 10, 0, 0, 192, 10, 0, 0,
		192, 10, 0, 0, 0, 10, 0, 0, 0, 10,
		0, 0, 192, 10, 0, 0, 0, 10, 0, 0,
		192, 10, 0, 0, 0, 10, 0, 0, 0, 10,
		0, 0, 0, 10, 0, 0, 0, 10, 0, 0,
		0, 10, 0, 0, 192, 10, 0, 0, 192, 10,
		0, 0, 192, 10, 0, 0, 192, 10, 0, 0,
		192, 10, 0, 0, 192, 10, 0, 0, 192, 10,
		0, 0, 192, 10, 0, 0
	};

	/// <summary>
	/// Twelve rows of 34 ints, read two at a time; a −1, −1 pair ends a row. The last two columns
	/// are −1 in every row, so stepping through a row by twos always reaches the end marker within
	/// its 34 columns. In most rows the first value of each pair climbs and then retraces its path.
	/// Row 1, for example, runs 26264, 26291 up to 26294, then back down to 26291.
	/// </summary>
	public static int[,] infoform = new int[12, 34]
	{
		{
			26263, 10, 26283, 8, 26284, 6, 26285, 8, 26286, 14,
			26285, 8, 26284, 6, 26283, 8, 26263, 9, 26287, 7,
			26288, 5, 26289, 7, 26290, 13, 26289, 7, 26288, 5,
			26287, 7, -1, -1
		},
		{
			26264, 20, 26291, 10, 26292, 8, 26293, 10, 26294, 32,
			26293, 14, 26292, 12, 26291, 14, -1, -1, -1, -1,
			-1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
			-1, -1, -1, -1
		},
		{
			26262, 14, 26279, 10, 26280, 8, 26281, 10, 26282, 16,
			26281, 14, 26280, 10, 26279, 12, -1, -1, -1, -1,
			-1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
			-1, -1, -1, -1
		},
		{
			26256, 18, 26267, 16, 26268, 14, 26269, 18, 26270, 28,
			26269, 14, 26268, 12, 26267, 14, -1, -1, -1, -1,
			-1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
			-1, -1, -1, -1
		},
		{
			26320, 6, 26265, 4, 26317, 3, 26318, 2, 26319, 3,
			26321, 4, 26316, 6, 26321, 4, 26319, 3, 26318, 2,
			26317, 3, 26265, 4, -1, -1, -1, -1, -1, -1,
			-1, -1, -1, -1
		},
		{
			26257, 5, 26308, 5, 26309, 4, 26310, 5, 26311, 8,
			26310, 5, 26309, 4, 26308, 5, 26257, 6, 26312, 4,
			26313, 3, 26314, 4, 26315, 6, 26314, 4, 26313, 3,
			26312, 4, -1, -1
		},
		{
			26259, 16, 26271, 10, 26272, 8, 26273, 10, 26274, 80,
			26273, 12, 26272, 10, 26271, 12, -1, -1, -1, -1,
			-1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
			-1, -1, -1, -1
		},
		{
			26258, 12, 26307, 16, 26258, 12, 26303, 8, 26304, 6,
			26305, 4, 26306, 10, 26305, 8, 26304, 12, 26303, 17,
			-1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
			-1, -1, -1, -1
		},
		{
			26261, 40, 26275, 8, 26276, 6, 26277, 8, 26278, 60,
			26277, 10, 26276, 8, 26275, 10, -1, -1, -1, -1,
			-1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
			-1, -1, -1, -1
		},
		{
			26260, 5, 26299, 5, 26300, 5, 26301, 5, 26302, 5,
			26301, 5, 26300, 5, 26299, 5, -1, -1, -1, -1,
			-1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
			-1, -1, -1, -1
		},
		{
			26266, 12, 26295, 6, 26296, 4, 26297, 6, 26298, 10,
			26297, 8, 26296, 6, 26295, 8, -1, -1, -1, -1,
			-1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
			-1, -1, -1, -1
		},
		{
			26406, 50, 26405, 10, 26393, 10, 26403, 60, 26393, 10,
			26405, 10, -1, -1, -1, -1, -1, -1, -1, -1,
			-1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
			-1, -1, -1, -1
		}
	};

	/// <summary>
	/// Ninety-one skill values, mostly grouped as S, D, U triples of one weapon action, such as
	/// WeaponAtk_Hammer_S, _D and _U. Some entries fall outside that pattern, such as PickWeapon
	/// and the two ThrowWeapon forms at the end.
	/// </summary>
	public static BasicSkillEnum[] _KyokiTbl1 = new BasicSkillEnum[91]
	{
		BasicSkillEnum.WhipOutWeapon_D,
		BasicSkillEnum.WhipOutWeapon_U,
		BasicSkillEnum.WhipOutFluorescentLamp_S,
		BasicSkillEnum.WhipOutFluorescentLamp_D,
		BasicSkillEnum.WhipOutFluorescentLamp_U,
		BasicSkillEnum.PickWeapon,
		BasicSkillEnum.DropWeapon_S,
		BasicSkillEnum.DropWeapon_D,
		BasicSkillEnum.DropWeapon_U,
		BasicSkillEnum.Stand_Weapon_S,
		BasicSkillEnum.Stand_Weapon_D,
		BasicSkillEnum.Stand_Weapon_U,
		BasicSkillEnum.Walk_Weapon_S,
		BasicSkillEnum.Walk_B_Weapon_S,
		BasicSkillEnum.WeaponAtk_BambooSword_S,
		BasicSkillEnum.WeaponAtk_BambooSword_D,
		BasicSkillEnum.WeaponAtk_BambooSword_U,
		BasicSkillEnum.WeaponAtk_Chair_S,
		BasicSkillEnum.WeaponAtk_Chair_D,
		BasicSkillEnum.WeaponAtk_Chair_U,
		BasicSkillEnum.WeaponAtk_Desk_S,
		BasicSkillEnum.WeaponAtk_Desk_D,
		BasicSkillEnum.WeaponAtk_Desk_U,
		BasicSkillEnum.WeaponAtk_Hammer_S,
		BasicSkillEnum.WeaponAtk_Hammer_D,
		BasicSkillEnum.WeaponAtk_Hammer_U,
		BasicSkillEnum.WeaponAtk_Bat_S,
		BasicSkillEnum.WeaponAtk_Bat_D,
		BasicSkillEnum.WeaponAtk_Bat_U,
		BasicSkillEnum._891,
		BasicSkillEnum._892,
		BasicSkillEnum._893,
		BasicSkillEnum.WeaponAtk_SpikedBat_S,
		BasicSkillEnum.WeaponAtk_SpikedBat_D,
		BasicSkillEnum.WeaponAtk_SpikedBat_U,
		BasicSkillEnum.WeaponAtk_FluorescentLamp_S,
		BasicSkillEnum.WeaponAtk_FluorescentLamp_D,
		BasicSkillEnum.WeaponAtk_FluorescentLamp_U,
		BasicSkillEnum.Groggy_WithWeapon_H,
		BasicSkillEnum.Groggy_WithWeapon_M_S,
		BasicSkillEnum.Groggy_WithWeapon_M_D,
		BasicSkillEnum.Groggy_WithWeapon_M_U,
		BasicSkillEnum.Groggy_WithWeapon_L_S,
		BasicSkillEnum.Groggy_WithWeapon_L_D,
		BasicSkillEnum.Groggy_WithWeapon_L_U,
		BasicSkillEnum._919,
		BasicSkillEnum._920,
		BasicSkillEnum.WeaponAtk_BambooSword_Thrust_S,
		BasicSkillEnum.WeaponAtk_BambooSword_Thrust_D,
		BasicSkillEnum.WeaponAtk_BambooSword_Thrust_U,
		BasicSkillEnum.WeaponAtk_Chair_Thrust_S,
		BasicSkillEnum.WeaponAtk_Chair_Thrust_D,
		BasicSkillEnum.WeaponAtk_Chair_Thrust_U,
		BasicSkillEnum.WeaponAtk_Desk_Thrust_S,
		BasicSkillEnum.WeaponAtk_Desk_Thrust_D,
		BasicSkillEnum.WeaponAtk_Desk_Thrust_U,
		BasicSkillEnum.WeaponAtk_Hammer_Thrust_S,
		BasicSkillEnum.WeaponAtk_Hammer_Thrust_D,
		BasicSkillEnum.WeaponAtk_Hammer_Thrust_U,
		BasicSkillEnum.WeaponAtk_Bat_Thrust_S,
		BasicSkillEnum.WeaponAtk_Bat_Thrust_D,
		BasicSkillEnum.WeaponAtk_Bat_Thrust_U,
		BasicSkillEnum.WeaponAtk_SpikedBat_Thrust_S,
		BasicSkillEnum.WeaponAtk_SpikedBat_Thrust_D,
		BasicSkillEnum.WeaponAtk_SpikedBat_Thrust_U,
		BasicSkillEnum.WeaponAtk_FluorescentLamp_Thrust_S,
		BasicSkillEnum.WeaponAtk_FluorescentLamp_Thrust_D,
		BasicSkillEnum.WeaponAtk_FluorescentLamp_Thrust_U,
		BasicSkillEnum.WeaponAtk_BambooSword_SideBlow_S,
		BasicSkillEnum.WeaponAtk_BambooSword_SideBlow_D,
		BasicSkillEnum.WeaponAtk_BambooSword_SideBlow_U,
		BasicSkillEnum.WeaponAtk_Chair_SideBlow_S,
		BasicSkillEnum.WeaponAtk_Chair_SideBlow_D,
		BasicSkillEnum.WeaponAtk_Chair_SideBlow_U,
		BasicSkillEnum.WeaponAtk_Desk_SideBlow_S,
		BasicSkillEnum.WeaponAtk_Desk_SideBlow_D,
		BasicSkillEnum.WeaponAtk_Desk_SideBlow_U,
		BasicSkillEnum.WeaponAtk_Hammer_SideBlow_S,
		BasicSkillEnum.WeaponAtk_Hammer_SideBlow_D,
		BasicSkillEnum.WeaponAtk_Hammer_SideBlow_U,
		BasicSkillEnum.WeaponAtk_Bat_SideBlow_S,
		BasicSkillEnum.WeaponAtk_Bat_SideBlow_D,
		BasicSkillEnum.WeaponAtk_Bat_SideBlow_U,
		BasicSkillEnum.WeaponAtk_SpikedBat_SideBlow_S,
		BasicSkillEnum.WeaponAtk_SpikedBat_SideBlow_D,
		BasicSkillEnum.WeaponAtk_SpikedBat_SideBlow_U,
		BasicSkillEnum.WeaponAtk_FluorescentLamp_SideBlow_S,
		BasicSkillEnum.WeaponAtk_FluorescentLamp_SideBlow_D,
		BasicSkillEnum.WeaponAtk_FluorescentLamp_SideBlow_U,
		BasicSkillEnum.ThrowWeapon_D,
		BasicSkillEnum.ThrowWeapon_U
	};

	/// <summary>
	/// Fifty entries, read as 25 pairs: each even index holds a skill and the next odd index its
	/// partner, for example Raise_OnBack with _919. Inserting or removing a single entry would put
	/// every later pair out of step.
	/// </summary>
	public static BasicSkillEnum[] _KyokiTbl2 = new BasicSkillEnum[50]
	{
		BasicSkillEnum.Raise_OnBack,
		BasicSkillEnum._919,
		BasicSkillEnum.Raise_OnFace,
		BasicSkillEnum._920,
		BasicSkillEnum.InRing_To_OutRing_D,
		BasicSkillEnum._864,
		BasicSkillEnum.InRing_To_OutRing_U,
		BasicSkillEnum._865,
		BasicSkillEnum.OutRing_To_InRing_D,
		BasicSkillEnum._866,
		BasicSkillEnum.OutRing_To_InRing_U,
		BasicSkillEnum._867,
		BasicSkillEnum.Ring_To_Apron_D,
		BasicSkillEnum._868,
		BasicSkillEnum.Ring_To_Apron_U,
		BasicSkillEnum._869,
		BasicSkillEnum.Apron_To_InRing_D,
		BasicSkillEnum._870,
		BasicSkillEnum.Apron_To_InRing_U,
		BasicSkillEnum._871,
		BasicSkillEnum.Apron_To_OutRing_D,
		BasicSkillEnum._872,
		BasicSkillEnum.Apron_To_OutRing_U,
		BasicSkillEnum._873,
		BasicSkillEnum.OutOfRing_To_Runway_D,
		BasicSkillEnum._874,
		BasicSkillEnum.OutOfRing_To_Runway_U,
		BasicSkillEnum._875,
		BasicSkillEnum.RecoverBreath_S,
		BasicSkillEnum._891,
		BasicSkillEnum.RecoverBreath_D,
		BasicSkillEnum._892,
		BasicSkillEnum.RecoverBreath_U,
		BasicSkillEnum._893,
		BasicSkillEnum.TagMatch_Cut_LowKick_S,
		BasicSkillEnum.WeaponAtk_SpikedBat_S,
		BasicSkillEnum.TagMatch_Cut_Stomping_S,
		BasicSkillEnum.WeaponAtk_SpikedBat_S,
		BasicSkillEnum.TagMatch_Cut_LowKick_D,
		BasicSkillEnum.WeaponAtk_SpikedBat_D,
		BasicSkillEnum.TagMatch_Cut_Stomping_D,
		BasicSkillEnum.WeaponAtk_SpikedBat_D,
		BasicSkillEnum.TagMatch_Cut_LowKick_U,
		BasicSkillEnum.WeaponAtk_FluorescentLamp_U,
		BasicSkillEnum.TagMatch_Cut_Stomping_U,
		BasicSkillEnum.WeaponAtk_FluorescentLamp_U,
		BasicSkillEnum.OutRing_To_Apron_D,
		BasicSkillEnum._910,
		BasicSkillEnum.OutRing_To_Apron_U,
		BasicSkillEnum._911
	};

	/// <summary>
	/// Twenty-two flag values for indices 0-21. Index 0 is no flag, indices 1-12 are single named
	/// members, and 13-21 are integer casts, which do not follow renames or renumbering of the
	/// enum's members.
	/// </summary>
	public static Player.SpSkillFlags[] ConvSpSkillFlagTbl = new Player.SpSkillFlags[22]
	{
		(Player.SpSkillFlags)0,
		Player.SpSkillFlags.Star,
		Player.SpSkillFlags.QuickReturn,
		Player.SpSkillFlags.OneShotReversal,
		Player.SpSkillFlags.StartDash,
		Player.SpSkillFlags.Guts,
		Player.SpSkillFlags.Counterattack,
		Player.SpSkillFlags.OneShotKill,
		Player.SpSkillFlags.Bleeding,
		Player.SpSkillFlags.HardCore,
		Player.SpSkillFlags.Concentration,
		Player.SpSkillFlags.Flexibility,
		Player.SpSkillFlags.HardBody,
		(Player.SpSkillFlags)65,
		(Player.SpSkillFlags)10,
		(Player.SpSkillFlags)6,
		(Player.SpSkillFlags)34,
		(Player.SpSkillFlags)516,
		(Player.SpSkillFlags)37,
		(Player.SpSkillFlags)1089,
		(Player.SpSkillFlags)52,
		(Player.SpSkillFlags)2576
	};

	/// <summary>
	/// Holds the settings for one row of FightStyleParam. Its public fields are writable and are
	/// filled only through the constructor, which takes them in declaration order.
	/// </summary>
	public class FS_OTHER
	{
		/// <summary>
		/// Holds BasicSkillEnum.Invalid in seven of the sixteen FightStyleParam rows (2, 3, 8, 10,
		/// 11, 12, 14), so a reader can get that value.
		/// </summary>
		public BasicSkillEnum StlCtY;

		/// <summary>
		/// Set to 3 in every row except rows 10-13, where it is 0.
		/// </summary>
		public int CutKick;

		/// <summary>
		/// Holds 47 or 48 and changes together with G3pRev and G3pBRev: every row uses either 47,
		/// 53, 54 or 48, 52, 55.
		/// </summary>
		public int G2pRev;

		public int G3pRev;

		public int G3pBRev;

		/// <summary>
		/// Set to FrontHeadLock_ElbowStamp in every row except rows 10-12, which hold
		/// FrontHeadLock_BodyKneeLift.
		/// </summary>
		public BasicSkillEnum FhlAt;

		/// <summary>
		/// Set to 1 in every row except rows 10-12, which hold 1.5, 2 and 1.5.
		/// </summary>
		public float S1Correct;

		/// <summary>
		/// True in every row except rows 11-13.
		/// </summary>
		public bool HammerThrowCounter;

		/// <summary>
		/// Copies each argument into the field at the same position, with no checks. When adding
		/// rows to FightStyleParam, the argument order must match the field order.
		/// </summary>
		public FS_OTHER(BasicSkillEnum cs, int ckick, int g2prev, int g3prev, int g3pbrev, BasicSkillEnum fhl, float s1mdf, bool hammer)
		{
			StlCtY = cs;
			CutKick = ckick;
			G2pRev = g2prev;
			G3pRev = g3prev;
			G3pBRev = g3pbrev;
			FhlAt = fhl;
			S1Correct = s1mdf;
			HammerThrowCounter = hammer;
		}
	}
}
