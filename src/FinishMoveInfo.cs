/*
 * Records which move finished a match as four fields: a category, an ID whose enum depends on that
 * category, the performing player's index, and the index of the player who owns the skill. Each
 * setter fills all four fields together, and Clear resets them to Unknown with -1 in every numeric
 * field.
 */
using UnityEngine;

public class FinishMoveInfo
{
	public FinishMoveCategoryEnum category;

	public int skillID;

	public int plIdx;

	public int skillOwnerPlIdx;

	public void Clear()
	{
		category = FinishMoveCategoryEnum.Unknown;
		skillID = -1;
		plIdx = -1;
		skillOwnerPlIdx = -1;
	}

	public void Set(FinishMoveInfo fm)
	{
		category = fm.category;
		skillID = fm.skillID;
		plIdx = fm.plIdx;
		skillOwnerPlIdx = fm.skillOwnerPlIdx;
	}

	public void Set_EquippedSkill(SkillSlotEnum skill_slot, int pl_idx)
	{
		category = FinishMoveCategoryEnum.EquippedSkill;
		skillID = (int)skill_slot;
		plIdx = pl_idx;
		skillOwnerPlIdx = pl_idx;
	}

	/// <summary>
	/// Same as Set_EquippedSkill except that the owner can differ from the performer, so the
	/// performer may be using another player's equipped skill.
	/// </summary>
	public void Set_OkiteYaburi(SkillSlotEnum skill_slot, int pl_idx, int owner)
	{
		category = FinishMoveCategoryEnum.EquippedSkill;
		skillID = (int)skill_slot;
		plIdx = pl_idx;
		skillOwnerPlIdx = owner;
	}

	public void Set_Reversal(ReversalSkillEnum skill_id, int pl_idx)
	{
		category = FinishMoveCategoryEnum.Reversal;
		skillID = (int)skill_id;
		plIdx = pl_idx;
		skillOwnerPlIdx = pl_idx;
	}

	/// <summary>
	/// Other finishes have no player, so both player indices stay -1, as in Clear.
	/// </summary>
	public void Set_Others(OtherFinishMoveEnum fm_id)
	{
		category = FinishMoveCategoryEnum.Others;
		skillID = (int)fm_id;
		plIdx = -1;
		skillOwnerPlIdx = -1;
	}
}
