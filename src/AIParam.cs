/// <summary>
/// A wrestler's AI settings: for each situation a lottery table of percentages (per damage level
/// L/M/H/F of the opponent) over the options of that situation (AIOpt_* enums), the priority acts and
/// a few scalars. Stored in the save data in this order (SaveData_SaveFunc.Save_AIParam).
/// </summary>
public class AIParam
{
	/// <summary>
	/// Length of priorityAct. priorityAct_LDmg and priorityAct_HDmg are sized with a literal 12, so
	/// changing this constant alone leaves them a different length.
	/// </summary>
	public const int PriorityActNum = 12;

	public int ver;

	/// <summary>
	/// Each table's length is fixed by these initializers, and Set copies element by element into
	/// the arrays. If a source array is longer than the one here, Set throws. If it is shorter, the
	/// trailing entries keep their old values.
	/// </summary>
	public int[] far_LDmg = new int[8];
	public int[] far_HDmg = new int[8];
	public int[] grapple_LDmg = new int[15];
	public int[] grapple_MDmg = new int[15];
	public int[] grapple_HDmg = new int[15];
	public int[] holdBack_LDmg = new int[7];
	public int[] holdBack_HDmg = new int[7];
	public int[] throwToRope_LDmg = new int[7];
	public int[] throwToRope_HDmg = new int[7];
	public int[] leanOnCorner_LDmg = new int[4];
	public int[] leanOnCorner_HDmg = new int[4];
	public int[] downNearCorner_LDmg = new int[6];
	public int[] downNearCorner_HDmg = new int[6];
	public int[] downCenter_LDmg = new int[3];
	public int[] downCenter_HDmg = new int[3];
	public int[] downOnBack_LDmg = new int[8];
	public int[] downOnBack_HDmg = new int[8];
	public int[] downOnBack_FDmg = new int[8];
	public int[] downOnFace_LDmg = new int[8];
	public int[] downOnFace_HDmg = new int[8];
	public int[] downOnFace_FDmg = new int[8];
	public int[] stunNearCorner_LDmg = new int[7];
	public int[] stunNearCorner_HDmg = new int[7];
	public int[] stunCenter_LDmg = new int[4];
	public int[] stunCenter_HDmg = new int[4];
	public int[] stun_LDmg = new int[5];
	public int[] stun_HDmg = new int[5];
	public int[] stun_FDmg = new int[5];
	public int[] guardPosision_LDmg = new int[3];
	public int[] guardPosision_HDmg = new int[3];
	public int[] faceLock_LDmg = new int[3];
	public int[] faceLock_HDmg = new int[3];
	public int[] backMount_LDmg = new int[3];
	public int[] backMount_HDmg = new int[3];

	/// <summary>
	/// The breakFall settings are one number per damage level (L, M, H) rather than a table over
	/// options, so Set copies them by assignment.
	/// </summary>
	public int breakFall_LDmg;
	public int breakFall_MDmg;
	public int breakFall_HDmg;

	public int[] backReversal = new int[2];
	public int[] opponentOutOfRing = new int[8];
	public int[] performance_Stun = new int[5];
	public int[] performance_Down = new int[5];
	public int[] performance_OutOfRing = new int[5];
	public int[] performance_CornerPost = new int[5];
	public int[] priorityAct_LDmg = new int[12];
	public int[] priorityAct_HDmg = new int[12];
	/// <summary>
	/// Elements hold AIPriorityAct's default value until something assigns them. Nothing in this
	/// class fills them.
	/// </summary>
	public AIPriorityAct[] priorityAct = new AIPriorityAct[PriorityActNum];

	public int personalTraits;
	public int discreation;
	public int flexibility;
	public int cooperation;
	public int returnFromOutOfRingCount;
	public int touchCond;
	public int takeWeapon;
	public int secondAggressiveness;

	/// <summary>
	/// Copies every value of src into this instance's own arrays.
	/// </summary>
	public void Set(AIParam src)
	{
		// Copies into this instance's existing arrays instead of taking src's arrays, so no table
		// is shared between the two and any code holding these arrays sees the new values. A null
		// src, or a null array on either side, throws. For example, src.far_LDmg with 8 entries is
		// copied at index 0 over all 8 entries of far_LDmg.
		ver = src.ver;
		src.far_LDmg.CopyTo(far_LDmg, 0);
		src.far_HDmg.CopyTo(far_HDmg, 0);
		src.grapple_LDmg.CopyTo(grapple_LDmg, 0);
		src.grapple_MDmg.CopyTo(grapple_MDmg, 0);
		src.grapple_HDmg.CopyTo(grapple_HDmg, 0);
		src.holdBack_LDmg.CopyTo(holdBack_LDmg, 0);
		src.holdBack_HDmg.CopyTo(holdBack_HDmg, 0);
		src.throwToRope_LDmg.CopyTo(throwToRope_LDmg, 0);
		src.throwToRope_HDmg.CopyTo(throwToRope_HDmg, 0);
		src.leanOnCorner_LDmg.CopyTo(leanOnCorner_LDmg, 0);
		src.leanOnCorner_HDmg.CopyTo(leanOnCorner_HDmg, 0);
		src.downNearCorner_LDmg.CopyTo(downNearCorner_LDmg, 0);
		src.downNearCorner_HDmg.CopyTo(downNearCorner_HDmg, 0);
		src.downCenter_LDmg.CopyTo(downCenter_LDmg, 0);
		src.downCenter_HDmg.CopyTo(downCenter_HDmg, 0);
		src.downOnBack_LDmg.CopyTo(downOnBack_LDmg, 0);
		src.downOnBack_HDmg.CopyTo(downOnBack_HDmg, 0);
		src.downOnBack_FDmg.CopyTo(downOnBack_FDmg, 0);
		src.downOnFace_LDmg.CopyTo(downOnFace_LDmg, 0);
		src.downOnFace_HDmg.CopyTo(downOnFace_HDmg, 0);
		src.downOnFace_FDmg.CopyTo(downOnFace_FDmg, 0);
		src.stunNearCorner_LDmg.CopyTo(stunNearCorner_LDmg, 0);
		src.stunNearCorner_HDmg.CopyTo(stunNearCorner_HDmg, 0);
		src.stunCenter_LDmg.CopyTo(stunCenter_LDmg, 0);
		src.stunCenter_HDmg.CopyTo(stunCenter_HDmg, 0);
		src.stun_LDmg.CopyTo(stun_LDmg, 0);
		src.stun_HDmg.CopyTo(stun_HDmg, 0);
		src.stun_FDmg.CopyTo(stun_FDmg, 0);
		src.guardPosision_LDmg.CopyTo(guardPosision_LDmg, 0);
		src.guardPosision_HDmg.CopyTo(guardPosision_HDmg, 0);
		src.faceLock_LDmg.CopyTo(faceLock_LDmg, 0);
		src.faceLock_HDmg.CopyTo(faceLock_HDmg, 0);
		src.backMount_LDmg.CopyTo(backMount_LDmg, 0);
		src.backMount_HDmg.CopyTo(backMount_HDmg, 0);
		src.backReversal.CopyTo(backReversal, 0);
		src.opponentOutOfRing.CopyTo(opponentOutOfRing, 0);
		src.performance_Stun.CopyTo(performance_Stun, 0);
		src.performance_Down.CopyTo(performance_Down, 0);
		src.performance_OutOfRing.CopyTo(performance_OutOfRing, 0);
		src.performance_CornerPost.CopyTo(performance_CornerPost, 0);
		src.priorityAct_LDmg.CopyTo(priorityAct_LDmg, 0);
		src.priorityAct_HDmg.CopyTo(priorityAct_HDmg, 0);
		// Array.CopyTo copies the elements themselves. If AIPriorityAct is a reference type, both
		// instances then hold the same objects, and a change made through one shows in the other.
		src.priorityAct.CopyTo(priorityAct, 0);
		// The scalars are plain assignments. Copying them after the arrays does not change the
		// result.
		breakFall_LDmg = src.breakFall_LDmg;
		breakFall_MDmg = src.breakFall_MDmg;
		breakFall_HDmg = src.breakFall_HDmg;
		personalTraits = src.personalTraits;
		discreation = src.discreation;
		flexibility = src.flexibility;
		cooperation = src.cooperation;
		returnFromOutOfRingCount = src.returnFromOutOfRingCount;
		touchCond = src.touchCond;
		takeWeapon = src.takeWeapon;
		secondAggressiveness = src.secondAggressiveness;
	}
}
