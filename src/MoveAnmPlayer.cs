/*
 * Stages and replays a single move preview with the first four Player objects. ReqStandAnim or
 * ReqArtsAnim reset player 0 and sleep players 1 to 3. A handler chosen by the skill slot, and
 * often by the skill's anmType, then wakes, places and targets the players it needs and starts the
 * animation. UpdateMoveAnm runs once per frame: ProcessAnmLoop replays the current skill 60 frames
 * after the preview finishes, then up to eight awake players get hit checks, updates and
 * draw-order sorting. The static fields isStandAnm, anmLoopTimer and currentSkillSlot carry state
 * between the request calls and the per-frame update.
 */
using System;
using UnityEngine;

public static class MoveAnmPlayer
{
	/// <summary>
	/// While true, ProcessAnmLoop returns at once, so the stand pose is never replayed.
	/// </summary>
	static public bool isStandAnm = false;

	/// <summary>
	/// Frames left before the replay; 0 means the loop is still waiting for the preview to finish.
	/// </summary>
	static int anmLoopTimer = 0;
	/// <summary>
	/// Kept so that ProcessAnmLoop can call ReqArtsAnim again with the same slot.
	/// </summary>
	static public SkillSlotEnum currentSkillSlot;

	static public void ReqStandAnim()
	{
		isStandAnm = true;

		anmLoopTimer = 0;

		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);
		Player pl3 = PlayerMan.GetInst().GetPlObj(2);
		Player pl4 = PlayerMan.GetInst().GetPlObj(3);

		// Only player 0 stays awake for the stand pose.
		pl2.SetSleep(true);
		pl3.SetSleep(true);
		pl4.SetSleep(true);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;
		// The animator is given the PlIdx of the players at slots 2 and 3, as in the other
		// multi-player setups.
		pl1.animator.Anime3P = pl3.PlIdx;
		pl1.animator.Anime4P = pl4.PlIdx;
		pl1.PlPos = new Vector3(0f, 0f, 1f);
		pl1.animator.ReqMenuStandAnm();
		// The Loop viewer state is used here, while the move previews below use NoLoop or other
		// states.
		pl1.ChangeState(PlStateEnum.SkillViwer_Loop);
	}


	static public void ReqArtsAnim(SkillSlotEnum skill_slot)
	{
		// Clearing the flag lets ProcessAnmLoop replay this move. The timer is zeroed so a pending
		// replay from an earlier request cannot fire.
		isStandAnm = false;

		anmLoopTimer = 0;

		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);
		Player pl3 = PlayerMan.GetInst().GetPlObj(2);
		Player pl4 = PlayerMan.GetInst().GetPlObj(3);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;
		pl1.animator.Anime3P = pl3.PlIdx;
		pl1.animator.Anime4P = pl4.PlIdx;
		pl1.PlPos = new Vector3(0f, 0f, 1f);
		// All four players start from the same point; each handler then moves the ones it uses.
		pl2.PlPos = new Vector3(0f, 0f, 1f);
		pl3.PlPos = new Vector3(0f, 0f, 1f);
		pl4.PlPos = new Vector3(0f, 0f, 1f);
		// Every preview starts with PoisonedCnt 0 and isBleeding false on all four players.
		pl1.FormRen.PoisonedCnt = 0;
		pl2.FormRen.PoisonedCnt = 0;
		pl3.FormRen.PoisonedCnt = 0;
		pl4.FormRen.PoisonedCnt = 0;
		pl1.FormRen.isBleeding = false;
		pl2.FormRen.isBleeding = false;
		pl3.FormRen.isBleeding = false;
		pl4.FormRen.isBleeding = false;

		// All helpers start with players 1 to 3 asleep; each handler wakes only the ones its move
		// needs.
		pl2.SetSleep(true);
		pl3.SetSleep(true);
		pl4.SetSleep(true);

		// Stored before the Empty check. In the Empty case ReqStandAnim sets isStandAnm, so the
		// stored slot is not replayed.
		currentSkillSlot = skill_slot;

		SkillID skill_id = pl1.WresParam.skillSlot[(int)skill_slot];
		// An empty slot shows the stand pose instead of a move.
		if (skill_id == SkillID.Empty)
		{
			ReqStandAnim();
			return;
		}


		// A slot that matches no case gets only the reset above, with no animation requested.
		switch (skill_slot)
		{
			case SkillSlotEnum.Counter_X:
			case SkillSlotEnum.Counter_A:
			case SkillSlotEnum.Counter_B:
				ReqArtsAnim_Counter(skill_slot);
				break;
			case SkillSlotEnum.Diagonal:
			case SkillSlotEnum.DiagonalCombo:
				ReqArtsAnim_DiagonalAtk(skill_slot);
				break;
			case SkillSlotEnum.DiagonalAtk_Center:
				ReqArtsAnim_CornerToCenterAtk(skill_slot);
				break;
			case SkillSlotEnum.RunAndDiveToOutOfRing:
				ReqArtsAnim_RunAndDiveToOutOfRing(skill_slot);
				break;
			case SkillSlotEnum.DiveFromNearRopeToOutOfRing:
				ReqArtsAnim_DiveFromNearRopeToOutOfRing(skill_slot);
				break;
			case SkillSlotEnum.DiveFromApronToInsideRing:
				ReqArtsAnim_DiveFromApronToInsideRing(skill_slot);
				break;
			case SkillSlotEnum.RunFlyStand:
			case SkillSlotEnum.RunFlyDown:
				ReqArtsAnim_RunUpCornerAndDive(skill_slot);
				break;
			case SkillSlotEnum.CornerDive_X:
			case SkillSlotEnum.CornerDive_A:
			case SkillSlotEnum.CornerDive_B:
			case SkillSlotEnum.CornerDive_XA:
				ReqArtsAnim_DiveFromPost(skill_slot);
				// Returns rather than breaks; nothing follows the switch, so the effect is the
				// same.
				return;
			case SkillSlotEnum.DiveFromTopOfCage:
				ReqArtsAnim_DiveFromTopOfCage(skill_slot);
				break;
			case SkillSlotEnum.RunDown_B:
				ReqArtsAnim_RunDown_B(skill_slot);
				break;
			case SkillSlotEnum.Front2Platoon:
			case SkillSlotEnum.Back2Platoon:
			case SkillSlotEnum.Corner2Platoon:
				ReqArtsAnim_2Platoon(skill_slot);
				break;
			case SkillSlotEnum.Front3Platoon:
			case SkillSlotEnum.Back3Platoon:
			case SkillSlotEnum.Corner3Platoon:
				ReqArtsAnim_3Platoon(skill_slot);
				break;
			case SkillSlotEnum.Stand_X:
			case SkillSlotEnum.Stand_A:
			case SkillSlotEnum.Stand_B_LR:
			case SkillSlotEnum.Stand_B:
			case SkillSlotEnum.Stand_XA:
			case SkillSlotEnum.Run_X:
			case SkillSlotEnum.Run_A:
			case SkillSlotEnum.Run_B:
			case SkillSlotEnum.ExchangeOfStriking:
			case SkillSlotEnum.ExchangeOfStriking_Finish:
			case SkillSlotEnum.Grapple_X:
			case SkillSlotEnum.Grapple_X_U:
			case SkillSlotEnum.Grapple_X_LR:
			case SkillSlotEnum.Grapple_X_D:
			case SkillSlotEnum.Grapple_A:
			case SkillSlotEnum.Grapple_A_U:
			case SkillSlotEnum.Grapple_A_LR:
			case SkillSlotEnum.Grapple_A_D:
			case SkillSlotEnum.Grapple_B:
			case SkillSlotEnum.Grapple_B_U:
			case SkillSlotEnum.Grapple_B_LR:
			case SkillSlotEnum.Grapple_B_D:
			case SkillSlotEnum.Grapple_XA:
			case SkillSlotEnum.Back_X:
			case SkillSlotEnum.Back_A:
			case SkillSlotEnum.Back_B:
			case SkillSlotEnum.Back_B_UD:
			case SkillSlotEnum.Back_B_LR:
			case SkillSlotEnum.Back_XA:
			case SkillSlotEnum.BackGrappleReversal_X:
			case SkillSlotEnum.BackGrappleReversal_A:
			case SkillSlotEnum.UDownAtkHead_A:
			case SkillSlotEnum.UDownAtkHead_B:
			case SkillSlotEnum.UDownAtkFoot_A:
			case SkillSlotEnum.UDownAtkFoot_B:
			case SkillSlotEnum.DDownAtkHead_A:
			case SkillSlotEnum.DDownAtkHead_B:
			case SkillSlotEnum.DDownAtkFoot_A:
			case SkillSlotEnum.DDownAtkFoot_B:
			case SkillSlotEnum.UFallHead:
			case SkillSlotEnum.UFallFoot:
			case SkillSlotEnum.DFallHead:
			case SkillSlotEnum.DFallFoot:
			case SkillSlotEnum.CornerGrapple_B_U:
			case SkillSlotEnum.CornerGrapple_B_LR:
			case SkillSlotEnum.CornerGrapple_B_D:
			case SkillSlotEnum.AvalancheReversal_Front:
			case SkillSlotEnum.AvalancheReversal_Back:
			case SkillSlotEnum.ApronGrappleInRing:
			case SkillSlotEnum.ApronGrappleOutOfRing:
			case SkillSlotEnum.MountAtk_X:
			case SkillSlotEnum.MountAtk_A:
			case SkillSlotEnum.MountAtk_B:
			case SkillSlotEnum.MountReversal:
			case SkillSlotEnum.FaceLock_X:
			case SkillSlotEnum.FaceLock_A:
			case SkillSlotEnum.FaceLock_B:
			case SkillSlotEnum.FaceLockReversal:
			case SkillSlotEnum.BackMount_X:
			case SkillSlotEnum.BackMount_A:
			case SkillSlotEnum.BackMount_B:
			case SkillSlotEnum.BackMountReversal:
			case SkillSlotEnum.Performance_Enter:
			case SkillSlotEnum.Performance_1:
			case SkillSlotEnum.Performance_2:
			case SkillSlotEnum.Performance_3:
			case SkillSlotEnum.Performance_4:
			case SkillSlotEnum.ExchangeOfStriking_Performance:
			{
				ReqArtsAnim_Generic(skill_slot);
				break;
			}
		}
	}


	/// <summary>
	/// Chooses the setup from the equipped skill's anmType. Pair and CageException wake player 1
	/// and make the two target each other. Single animates player 0 alone. SuperStarElbow, Sexual
	/// and the combo/hit-branch types go to their own helpers. Any other anmType starts no
	/// animation.
	/// </summary>
	static public void ReqArtsAnim_Generic(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		SkillData skill_data = pl1.GetSkillData_Equip(skill_slot);

		switch (skill_data.anmType)
		{
			case SkillAnmTypeEnum.CageException:
			case SkillAnmTypeEnum.Pair:
			{
				pl2.SetSleep(false);
				pl2.InitAllWorks(false, true);
				pl2.TargetPlIdx = pl1.PlIdx;
				pl1.TargetPlIdx = pl2.PlIdx;
				pl1.PlPos = new Vector3(0f, 0f, 1f);
				pl2.PlPos = new Vector3(0f, 0f, 1f);

				pl1.animator.ReqSlotAnm(skill_slot);
				pl1.ChangeState(PlStateEnum.SkillViwer_NoLoop);
				break;
			}

			case SkillAnmTypeEnum.SuperStarElbow:
			{
				ReqArtsAnim_SuperStarElbow(skill_slot);
				break;
			}

			case SkillAnmTypeEnum.Sexual:
			{
				ReqArtsAnim_Sexual(skill_slot);
				break;
			}

			case SkillAnmTypeEnum.Combo_2:
			case SkillAnmTypeEnum.Combo_3:
			case SkillAnmTypeEnum.HitBranch_Single:
			case SkillAnmTypeEnum.HitBranch_Pair:
			{
				ReqArtsAnim_Combination(skill_slot);
				break;
			}

			case SkillAnmTypeEnum.Single:
			{
				pl1.animator.ReqSlotAnm(skill_slot);
				pl1.ChangeState(PlStateEnum.SkillViwer_NoLoop);
				break;
			}
		}
	}


	/// <summary>
	/// Player 0 starts at (-1, 1, 1) facing RightDown. Player 1 is placed at that point plus the
	/// offset of the skill's attack collision index 0 for that direction, with z kept. For example,
	/// an offset of (0.5, -0.5) puts player 1 at (-0.5, 0.5, 1).
	/// </summary>
	static public void ReqArtsAnim_Counter(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		SkillData skill_data = pl1.GetSkillData_Equip(skill_slot);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.RightDown;
		Vector3 pos = new Vector3(-1f, 1f, 1f);
		pl1.PlPos = pos;

		pl2.SetSleep(false);
		pl2.InitAllWorks(false, true);
		pl2.PlDir = PlDirEnum.LeftUp;
		pl2.TargetPlIdx = pl1.PlIdx;
		pl1.TargetPlIdx = pl2.PlIdx;

		Vector2 vec = MatchMisc.GetAttackColRelativePos(skill_data, 0, pl1.PlDir);
		pl2.PlPos = new Vector3(pos.x + vec.x, pos.y + vec.y, pos.z);

		pl1.animator.ReqSlotAnm(skill_slot);
		pl1.ChangeState(PlStateEnum.SkillViwer_NoLoop);
	}


	/// <summary>
	/// Puts player 0 on the left corner post at (-1, 0, 2), with player 1 at (0.3, 0, 1). It then
	/// calls ChangeState, GatherInformation, sets PostPos, and calls PrepareDive_FromCorner, in
	/// that order.
	/// </summary>
	static public void ReqArtsAnim_DiveFromPost(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		SkillData skill_data = pl1.GetSkillData_Equip(skill_slot);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;

		pl2.SetSleep(false);
		pl2.InitAllWorks(false, true);

		pl1.PlPos = new Vector3(-1f, 0f, 2f);
		pl2.PlPos = new Vector3(0.3f, 0f, 1f);

		pl1.ChangeState(PlStateEnum.OnCornerPost);
		pl1.GatherInformation();
		pl1.PostPos = CornerPostEnum.Left;
		pl1.PrepareDive_FromCorner(skill_slot);

		// For the Dive_Down types the target lies face up with a down time of 10000, so it is
		// already down when the dive starts. Other dive types leave player 1 in its reset state.
		if (skill_data.anmType == SkillAnmTypeEnum.Dive_Down_Single ||
			skill_data.anmType == SkillAnmTypeEnum.Dive_Down_Pair)
		{
			pl2.ChangeState(PlStateEnum.Down_FaceUp);
			pl2.animator.ReqBasicAnm(BasicSkillEnum.Down_FaceUp, false);
			pl2.SetDownTime(10000);
		}
	}


	/// <summary>
	/// Same pattern as the corner-post dive, but player 0 starts at z 5 and calls
	/// PrepareDive_FromTopOfCage. The target is always laid face up, whatever the anmType.
	/// </summary>
	static public void ReqArtsAnim_DiveFromTopOfCage(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;

		pl2.SetSleep(false);
		pl2.InitAllWorks(false, true);

		pl1.PlPos = new Vector3(-1f, 0f, 5f);
		pl2.PlPos = new Vector3(0.3f, 0f, 1f);

		pl1.ChangeState(PlStateEnum.OnCornerPost);
		pl1.GatherInformation();
		pl1.PostPos = CornerPostEnum.Left;
		pl1.PrepareDive_FromTopOfCage();

		pl2.ChangeState(PlStateEnum.Down_FaceUp);
		pl2.animator.ReqBasicAnm(BasicSkillEnum.Down_FaceUp, false);
		pl2.SetDownTime(10000);
	}


	/// <summary>
	/// Player 0 gets only the slot animation request, with no ChangeState. Player 1 is given
	/// NextState NormalAnm rather than a direct state change.
	/// </summary>
	static public void ReqArtsAnim_RunDown_B(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;

		pl2.SetSleep(false);
		pl2.InitAllWorks(false, true);
		pl2.PlDir = PlDirEnum.Left;

		pl1.TargetPlIdx = pl2.PlIdx;
		pl2.TargetPlIdx = pl1.PlIdx;

		pl1.PlPos = new Vector3(-1f, 0f, 1f);
		pl2.PlPos = new Vector3(0.3f, 0f, 1f);

		pl1.GatherInformation();
		pl2.NextState = PlStateEnum.NormalAnm;

		pl1.animator.ReqSlotAnm(skill_slot);
	}


	/// <summary>
	/// Three players. Player 2 is handed to the animator as Anime3P and gets NextState NormalAnm.
	/// Players 0 and 1 target each other. All three start at (0, 0, 1).
	/// </summary>
	static public void ReqArtsAnim_2Platoon(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);
		Player pl3 = PlayerMan.GetInst().GetPlObj(2);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;
		pl1.animator.Anime3P = pl3.PlIdx;

		pl2.SetSleep(false);
		pl2.InitAllWorks(false, true);
		pl2.PlDir = PlDirEnum.Left;

		pl3.SetSleep(false);
		pl3.InitAllWorks(false, true);
		pl3.PlDir = PlDirEnum.Right;
		pl3.NextState = PlStateEnum.NormalAnm;

		pl1.TargetPlIdx = pl2.PlIdx;
		pl2.TargetPlIdx = pl1.PlIdx;

		pl1.PlPos = new Vector3(0f, 0f, 1f);
		pl2.PlPos = new Vector3(0f, 0f, 1f);
		pl3.PlPos = new Vector3(0f, 0f, 1f);

		pl1.animator.ReqSlotAnm(skill_slot);
	}


	/// <summary>
	/// Same as the 2Platoon setup with player 3 added as Anime4P. Player 3 is woken, faces Right
	/// and gets NextState NormalAnm.
	/// </summary>
	static public void ReqArtsAnim_3Platoon(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);
		Player pl3 = PlayerMan.GetInst().GetPlObj(2);
		Player pl4 = PlayerMan.GetInst().GetPlObj(3);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;
		pl1.animator.Anime3P = pl3.PlIdx;
		pl1.animator.Anime4P = pl4.PlIdx;

		pl2.SetSleep(false);
		pl2.InitAllWorks(false, true);
		pl2.PlDir = PlDirEnum.Left;

		pl3.SetSleep(false);
		pl3.InitAllWorks(false, true);
		pl3.PlDir = PlDirEnum.Right;
		pl3.NextState = PlStateEnum.NormalAnm;

		pl4.SetSleep(false);
		pl4.InitAllWorks(false, true);
		pl4.PlDir = PlDirEnum.Right;
		pl4.NextState = PlStateEnum.NormalAnm;

		pl1.TargetPlIdx = pl2.PlIdx;
		pl2.TargetPlIdx = pl1.PlIdx;

		pl1.PlPos = new Vector3(0f, 0f, 1f);
		pl2.PlPos = new Vector3(0f, 0f, 1f);
		pl3.PlPos = new Vector3(0f, 0f, 1f);
		pl4.PlPos = new Vector3(0f, 0f, 1f);

		pl1.animator.ReqSlotAnm(skill_slot);
	}


	/// <summary>
	/// A Single move plays alone from (-1, 0, 1). Otherwise player 1 is placed out of the ring
	/// along the normalized (1, -1) diagonal from (-2, 0, 1), at atkStartDist * 0.7 * 0.020833332
	/// away, and its z is forced to 0.
	/// </summary>
	static public void ReqArtsAnim_RunAndDiveToOutOfRing(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		SkillData skill_data = pl1.GetSkillData_Equip(skill_slot);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;

		if (skill_data.anmType == SkillAnmTypeEnum.Single)
		{
			pl1.PlPos = new Vector3(-1f, 0f, 1f);
			pl1.animator.ReqSlotAnm(skill_slot);
			pl1.ChangeState(PlStateEnum.NormalAnm);
		}
		else
		{
			pl2.SetSleep(false);
			pl2.InitAllWorks(false, true);
			pl2.Zone = ZoneEnum.OutOfRing;

			Vector3 pos1;
			pos1 = new Vector3(-2f, 0f, 1f);
			pl1.PlPos = pos1;

			Vector3 vec;
			vec = new Vector3(1f, -1f, 0f).normalized;
			// For example, atkStartDist 96 gives a length of 96 * 0.7 * 0.020833332 = 1.4. The
			// offset is (0.99, -0.99, 0), so player 1 ends at (-1.01, -0.99, 0) after z is zeroed.
			Vector3 pos2 = pos1 + vec * (float)skill_data.atkStartDist * 0.7f * 0.020833332f;
			pos2.z = 0f;
			pl2.PlPos = pos2;

			pl1.GatherInformation();
			pl1.PrepareDive_RunToOutOfRing(pl2.PlIdx);

			// Set after PrepareDive_RunToOutOfRing, so this value replaces whatever that call
			// stored in homingAng.
			pl1.FlyData.homingAng = 360f;
		}
	}


	/// <summary>
	/// A Single move plays alone from (-1, 0, 1). Otherwise player 1 is set OutOfRing at (0.3, 0,
	/// 0), and player 0 prepares the dive with player 1's index as the target.
	/// </summary>
	static public void ReqArtsAnim_DiveFromNearRopeToOutOfRing(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		SkillData skill_data = pl1.GetSkillData_Equip(skill_slot);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;

		if (skill_data.anmType == SkillAnmTypeEnum.Single)
		{
			pl1.PlPos = new Vector3(-1f, 0f, 1f);
			pl1.animator.ReqSlotAnm(skill_slot);
			pl1.ChangeState(PlStateEnum.NormalAnm);
		}
		else
		{
			pl2.SetSleep(false);
			pl2.InitAllWorks(false, true);
			pl2.Zone = ZoneEnum.OutOfRing;

			pl1.PlPos = new Vector3(-1f, 0f, 1f);
			pl2.PlPos = new Vector3(0.3f, 0f, 0f);

			pl1.GatherInformation();
			pl1.PrepareDive_NearRopeToOutOfRing(pl2.PlIdx);
		}
	}


	static public void ReqArtsAnim_DiveFromApronToInsideRing(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		SkillData skill_data = pl1.GetSkillData_Equip(skill_slot);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;
		// Set before the branch, so a Single move also plays with player 0 in the Apron zone.
		pl1.Zone = ZoneEnum.Apron;

		if (skill_data.anmType == SkillAnmTypeEnum.Single)
		{
			pl1.PlPos = new Vector3(-1f, 0f, 1f);
			pl1.animator.ReqSlotAnm(skill_slot);
			pl1.ChangeState(PlStateEnum.NormalAnm);
		}
		else
		{
			// Player 1 waits inside the ring at (0.5, 0, 1) facing LeftUp, while player 0 starts
			// at (-1, 1, 1).
			pl2.SetSleep(false);
			pl2.InitAllWorks(false, true);
			pl2.Zone = ZoneEnum.InRing;
			pl2.PlDir = PlDirEnum.LeftUp;

			pl1.PlPos = new Vector3(-1f, 1f, 1f);
			pl2.PlPos = new Vector3(0.5f, 0f, 1f);

			pl1.GatherInformation();
			pl1.PrepareDive_FromApronToRing();

			// Assigned after PrepareDive_FromApronToRing, so it replaces the homing angle that
			// call may set.
			pl1.FlyData.homingAng = 360f;
		}
	}


	static public void ReqArtsAnim_RunUpCornerAndDive(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		SkillData skill_data = pl1.GetSkillData_Equip(skill_slot);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;
		// The position and PostPos Right are set before the branch, so the Single case also starts
		// from this spot.
		pl1.PlPos = new Vector3(0.8f, 0f, 1f);
		pl1.PostPos = CornerPostEnum.Right;

		if (skill_data.anmType == SkillAnmTypeEnum.Single)
		{
			pl1.animator.ReqSlotAnm(skill_slot);
			pl1.ChangeState(PlStateEnum.NormalAnm);
		}
		else
		{
			// Player 1 stands at (-1, 0, 1) facing Right, the same way as player 0. It is laid
			// face up only for the Dive_Down types.
			pl2.SetSleep(false);
			pl2.InitAllWorks(false, true);
			pl2.PlDir = PlDirEnum.Right;
			pl2.PlPos = new Vector3(-1f, 0f, 1f);

			pl1.GatherInformation();
			pl1.PrepareDive_FromCorner(skill_slot);

			if (skill_data.anmType == SkillAnmTypeEnum.Dive_Down_Single ||
				skill_data.anmType == SkillAnmTypeEnum.Dive_Down_Pair)
			{
				pl2.ChangeState(PlStateEnum.Down_FaceUp);
				pl2.animator.ReqBasicAnm(BasicSkillEnum.Down_FaceUp, false);
				pl2.SetDownTime(10000);
			}
		}
	}


	/// <summary>
	/// Player 0 starts at (-1, 0, 1). The Pair type wakes player 1 at (0, 0, 1) as its target. Any
	/// other type animates player 0 alone, setting CurrentSkill and calling StartAnm(0) directly
	/// after the request. Neither branch calls ChangeState.
	/// </summary>
	static public void ReqArtsAnim_DiagonalAtk(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		SkillData skill_data = pl1.GetSkillData_Equip(skill_slot);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;
		pl1.PlPos = new Vector3(-1f, 0f, 1f);

		if (skill_data.anmType == SkillAnmTypeEnum.Pair)
		{
			pl2.SetSleep(false);
			pl2.InitAllWorks(false, true);
			pl2.PlPos = new Vector3(0f, 0f, 1f);
			pl1.TargetPlIdx = pl2.PlIdx;
			pl2.TargetPlIdx = pl1.PlIdx;

			pl1.animator.ReqSlotAnm(skill_slot);
		}
		else
		{
			pl1.animator.ReqSlotAnm(skill_slot);
			pl1.animator.CurrentSkill = pl1.GetSkillData_Equip(skill_slot);
			pl1.animator.StartAnm(0);
		}
	}


	/// <summary>
	/// Player 0 starts at (-3.9, 0, 1). Player 1 lies face up at (0, 0, 1) with a down time of 90
	/// and isDecDownTime set, unlike the 10000 used by the dive setups.
	/// </summary>
	static public void ReqArtsAnim_CornerToCenterAtk(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;
		pl1.PlPos = new Vector3(-3.9f, 0f, 1f);

		pl2.SetSleep(false);
		pl2.InitAllWorks(false, true);
		pl2.PlPos = new Vector3(0f, 0f, 1f);
		pl2.ChangeState(PlStateEnum.Down_FaceUp);
		pl2.animator.ReqBasicAnm(BasicSkillEnum.Down_FaceUp, false);
		pl2.SetDownTime(90);
		pl2.isDecDownTime = true;
		pl1.TargetPlIdx = pl2.PlIdx;
		pl2.TargetPlIdx = pl1.PlIdx;

		// The fixed slot DiagonalAtk_Center is used; it is the only slot the dispatch sends here.
		pl1.animator.ReqSlotAnm(SkillSlotEnum.DiagonalAtk_Center);
		pl1.ChangeState(PlStateEnum.DiagonalCenterAttack);

		// The counters are zeroed after ChangeState, so they start at 0 whatever that call leaves
		// in them.
		pl1.DigCentStep = 0;
		pl1.DigCentCnt = 0;
	}


	/// <summary>
	/// Pair setup like the generic Pair case, plus isForcedSexual on player 0 and NextState
	/// NormalAnm on player 1.
	/// </summary>
	static public void ReqArtsAnim_Sexual(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;
		pl1.isForcedSexual = true;

		pl2.SetSleep(false);
		pl2.InitAllWorks(false, true);
		pl2.PlDir = PlDirEnum.Left;
		pl2.NextState = PlStateEnum.NormalAnm;

		pl2.TargetPlIdx = pl1.PlIdx;
		pl1.TargetPlIdx = pl2.PlIdx;

		pl1.PlPos = new Vector3(0f, 0f, 1f);
		pl2.PlPos = new Vector3(0f, 0f, 1f);

		pl1.animator.ReqSlotAnm(skill_slot);
		pl1.ChangeState(PlStateEnum.SkillViwer_NoLoop);
	}


	/// <summary>
	/// Player 0 opens with the basic Hold_To_BodySlam animation on player 1 at ActSeq 2. Player 1
	/// enters SuperStarElbow through NextState at ActSeq 11. The chosen slot is kept in SSE_Waza.
	/// </summary>
	static public void ReqArtsAnim_SuperStarElbow(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;
		pl1.PlPos = new Vector3(0f, 0f, 1f);

		pl2.SetSleep(false);
		pl2.InitAllWorks(false, true);
		pl2.PlPos = new Vector3(0f, 0f, 1f);

		pl1.TargetPlIdx = pl2.PlIdx;
		pl2.TargetPlIdx = pl1.PlIdx;
		pl1.SSE_Waza = skill_slot;

		pl1.ActSeq = 2;
		pl2.NextState = PlStateEnum.SuperStarElbow;
		pl2.ActSeq = 11;

		pl1.animator.ReqBasicAnm(BasicSkillEnum.Hold_To_BodySlam, true, pl1.TargetPlIdx);
		pl1.ChangeState(PlStateEnum.SuperStarElbow);

		SkillData skill_data = pl1.GetSkillData_Equip(pl1.SSE_Waza);
		// SSE_Wait is the sum of animation parts 0 and 1 of the equipped skill, plus part 0 of the
		// standard RopeRebound_D, plus 100. For example, 40 + 30 + 20 + 100 = 190.
		pl2.SSE_Wait = skill_data.GetTotalAnimationFrame(0);
		pl2.SSE_Wait += skill_data.GetTotalAnimationFrame(1);
		skill_data = SkillDataMan.inst.GetSkillData_Standard(BasicSkillEnum.RopeRebound_D);
		pl2.SSE_Wait += skill_data.GetTotalAnimationFrame(0);
		pl2.SSE_Wait += 100;
	}


	/// <summary>
	/// Same placement as the counter setup: the target stands at the attack collision offset from
	/// (-1, 1, 1). Here player 0 faces Right and player 1 faces Left.
	/// </summary>
	static public void ReqArtsAnim_Combination(SkillSlotEnum skill_slot)
	{
		Player pl1 = PlayerMan.GetInst().GetPlObj(0);
		Player pl2 = PlayerMan.GetInst().GetPlObj(1);

		SkillData skill_data = pl1.GetSkillData_Equip(skill_slot);

		pl1.InitAllWorks(false, true);
		pl1.PlDir = PlDirEnum.Right;
		Vector3 pos = new Vector3(-1f, 1f, 1f);
		pl1.PlPos = pos;

		pl2.SetSleep(false);
		pl2.InitAllWorks(false, true);
		pl2.PlDir = PlDirEnum.Left;
		pl2.TargetPlIdx = pl1.PlIdx;
		pl1.TargetPlIdx = pl2.PlIdx;

		Vector2 vec = MatchMisc.GetAttackColRelativePos(skill_data, 0, pl1.PlDir);
		pl2.PlPos = new Vector3(pos.x + vec.x, pos.y + vec.y, pos.z);

		pl1.animator.ReqSlotAnm(skill_slot);
		pl1.ChangeState(PlStateEnum.SkillViwer_NoLoop);
	}


	/// <summary>
	/// A player counts as finished when it is absent, asleep, has a looped animation, or stands in
	/// Stand, Down_FaceUp or Down_FaceDown.
	/// </summary>
	static private bool IsAnmComplete(int pl_idx)
	{
		Player player = PlayerMan.GetInst().GetPlObj(pl_idx);
		if (player == null)		// 試合に出てないので
			return true;

		if (player.isSleep)
			return true;

		if (player.animator.isAnmLooped)
			return true;

		if (player.State == PlStateEnum.Stand)
			return true;

		if (player.State == PlStateEnum.Down_FaceUp)
			return true;

		if (player.State == PlStateEnum.Down_FaceDown)
			return true;

		return false;
	}


	/// <summary>
	/// Scans players 0 to 3. The first awake player with a looped or paused animation ends the scan
	/// with true, without checking later players. Otherwise every player must pass the per-player
	/// check. For example, a paused player 0 returns true even if player 1 is still mid-move.
	/// </summary>
	static private bool IsAnmComplete()
	{
		for (int i = 0; i < 4; i++)
		{
			Player player = PlayerMan.GetInst().GetPlObj(i);
			if (player != null && !player.isSleep)
			{
				if (player.animator.isAnmLooped) return true;
				if (player.animator.isAnmPause) return true;
			}

			if (IsAnmComplete(i) == false)
				return false;
		}

		return true;
	}


	/// <summary>
	/// Returns true only on the call that restarts the preview. When the timer is 0 and the preview
	/// is complete, the timer is set to 60. The next 60 calls count it down, and the 60th call
	/// replays currentSkillSlot through ReqArtsAnim.
	/// </summary>
	static private bool ProcessAnmLoop()
	{
		if (isStandAnm)
			return false ;

		if (anmLoopTimer > 0)
		{
			anmLoopTimer --;
			if (anmLoopTimer <= 0)
			{
				anmLoopTimer = 0;
				ReqArtsAnim(currentSkillSlot);
				return true;
			}
		}
		else if (IsAnmComplete())
		{
			anmLoopTimer = 60;
		}

		return false;
	}



	/// <summary>
	/// Per-frame driver for the preview. The return value comes from ProcessAnmLoop and is true on
	/// the frame a replay was requested.
	/// </summary>
	static public bool UpdateMoveAnm()
	{
		// Cleared on every frame, so the preview never runs under that rule even if a match
		// setting turned it on.
		GlobalWork.inst.MatchSetting.isS1Rule = false;

		bool looped = false;

		looped = ProcessAnmLoop();

		// All awake players run AttackHitCheck before any of them is updated in this frame.
		for (int i = 0; i < 8; i++)
		{
			Player player = PlayerMan.GetInst().GetPlObj(i);
			if (player == null || player.isSleep) continue;
			
			player.AttackHitCheck();
		}

		for (int i = 0; i < 8; i++)
		{
			Player player = PlayerMan.GetInst().GetPlObj(i);
			if (player == null) continue;
			if (player.isSleep) continue;

			player.UpdatePlayer_ForMenu();
		}

		// 表示前に、全キャラの Y座標 を取っておく必要がある
		PriorityManager.GetInst().CalcPriY();
		// Sort keys are cleared after CalcPriY and before any UpdateForm, so this frame's form
		// updates start from empty keys.
		PriorityManager.GetInst().ClearSortKeys();

		for (int i = 0; i < 8; i++)
		{
			Player player = PlayerMan.GetInst().GetPlObj(i);
			if (player == null) continue;
			if (player.isSleep) continue;

			player.UpdateForm();
		}

		// Runs only after every awake player's UpdateForm. ApplySortingOrder then pushes the
		// sorted layers to each renderer.
		PriorityManager.GetInst().SortFormPartsLayer();

		for (int i = 0; i < 8; i++)
		{
			Player player = PlayerMan.GetInst().GetPlObj(i);
			if (player == null) continue;
			if (player.isSleep) continue;

			player.FormRen.ApplySortingOrder();
		}

		return looped ;
	}
}
