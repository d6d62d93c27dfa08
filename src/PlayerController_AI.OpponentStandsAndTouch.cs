/*
 * Decides what a computer-controlled wrestler does when its target is down, standing, stunned,
 * cornered or outside the ring, and when to tag a partner. Most routines fetch the target through
 * PlayerMan using PlObj.TargetPlIdx, check zones and states, and draw a weighted option from an
 * AIParam table with MatchMisc.LotOption. Many pick the table by the target's damage level. The
 * choice is committed through a SetAIAct-family call with a duration, or by writing padOn/padPush
 * directly. The bool Process_ methods return true once they have taken charge, and
 * Process_OpponentDown and Process_OpponentStands try them in a fixed order, stopping at the first
 * true. Tagging shares two fields: CalcTouchTime fills touchFrm, and Process_Touch keeps
 * touchTarget across calls, resetting it to -1 whenever a tag is not wanted.
 */
using System;
using UnityEngine;

public partial class PlayerController_AI : PlayerController
{
	/// <summary>
	/// Chooses a follow-up for a target lying in the ring. Returns true only when it has acted,
	/// either by lifting the target while armed or by setting an AI action; false lets
	/// Process_OpponentDown try later options.
	/// </summary>
	private bool Process_OpponentDown_Center()
	{
		VenueSetting venueSetting = Ring.inst.venueSetting;
		AIParam aiParam = this.PlObj.WresParam.aiParam;
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		if (enemy.Zone != ZoneEnum.InRing)
		{
			return false;
		}
		// An armed player skips the lottery entirely and raises the opponent.
		if (this.PlObj.weaponIdx >= 0)
		{
			this.RaiseOpponent();
			return true;
		}
		// Only the High damage level uses the HDmg table; every other level, including a middle
		// one, uses the LDmg table.
		DamageLevelEnum_LMH damageLevel_LMH = GetDamageLevel_LMH(enemy.HP);
		int[] tbl_LotPrm;
		if (damageLevel_LMH == DamageLevelEnum_LMH.High)
		{
			tbl_LotPrm = aiParam.downCenter_HDmg;
		}
		else
		{
			tbl_LotPrm = aiParam.downCenter_LDmg;
		}
		AIOpt_DownCenter downCenterOpt = (AIOpt_DownCenter)MatchMisc.LotOption(tbl_LotPrm);
		switch (downCenterOpt)
		{
		case AIOpt_DownCenter.RunDownAtk:
		{
			// The running down attack is refused in octagon and barbed-wire rings. It also needs
			// the target to stay down for more than 64, and fails when the octagon-edge test with
			// margin 2 hits at the target's position.
			if (venueSetting.ringKind == RingKind.Octagon || venueSetting.ringKind == RingKind.BarbedWire)
			{
				return false;
			}
			if (enemy.DownTime <= 64)
			{
				return false;
			}
			if (Ring.inst.TestCollision_OctagonEdge_InRing(2f, enemy.PlPos))
			{
				return false;
			}
			this.SetAIAct(AIActEnum.RunDownAtk, 768);
			return true;
		}
		// The corner-to-corner move additionally excludes landmine rings. It needs both DownTime
		// above 64 and StunTime above 32.
		case AIOpt_DownCenter.CornerToCornerMove:
			if (venueSetting.ringKind == RingKind.Octagon || venueSetting.ringKind == RingKind.BarbedWire || venueSetting.ringKind == RingKind.Landmine)
			{
				return false;
			}
			if (enemy.DownTime <= 64)
			{
				return false;
			}
			if (enemy.StunTime <= 32)
			{
				return false;
			}
			// The distance test is elliptical because y counts double: x² + (2y)² must not exceed
			// 1.6666665². A target at (1.0, 0.5) gives √2 ≈ 1.41 and passes; a target at (0, 0.9)
			// gives 1.8 and fails.
			float posX = enemy.PlPos.x;
			float doubledY = enemy.PlPos.y * 2f;
			float ellipseDist = Mathf.Sqrt(posX * posX + doubledY * doubledY);
			if (ellipseDist > 1.6666665f)
			{
				return false;
			}
			// aiActPrm receives only the lowest bit of area_InRhombus as the parameter for
			// C_DIGCENT.
			this.aiActPrm = (int)this.area_InRhombus & 1;
			this.SetAIAct(AIActEnum.C_DIGCENT, 768);
			return true;
		}
		// Any other drawn option, such as Nothing, leaves the decision to the caller.
		return false;
	}

	/// <summary>
	/// Top-level handler for a downed target in the same zone. Once the target is confirmed down
	/// and not KO'd or being counted out, steps run in this order: performance, catching breath,
	/// weapon, dives, centre options, weapon pickup, lamp pickup, and finally a down attack. Each
	/// step returns as soon as it acts.
	/// </summary>
	private void Process_OpponentDown()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		VenueSetting venueSetting = Ring.inst.venueSetting;
		AIParam aiParam = this.PlObj.WresParam.aiParam;
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		if (this.PlObj.Zone != enemy.Zone)
		{
			return;
		}
		if (enemy.isKO)
		{
			return;
		}
		if (enemy.isKOCount)
		{
			return;
		}
		if (enemy.State != PlStateEnum.Down_FaceDown && enemy.State != PlStateEnum.Down_FaceUp)
		{
			return;
		}
		// Acts only while the player's own State is at or below Reversal in the enum order.
		if (this.PlObj.State > PlStateEnum.Reversal)
		{
			return;
		}
		AIOpt_Performance performanceOpt = (AIOpt_Performance)MatchMisc.LotOption(aiParam.performance_Down);
		// A performance is used only when the target will stay down for more than 192 and this
		// player has not already added down time with one. PerformanceKeyTbl is indexed by the
		// option minus one, so option value 1 maps to the first key.
		if (performanceOpt != AIOpt_Performance.Nothing && enemy.DownTime > 192 && !this.PlObj.isAddedDownTimeByPerformance)
		{
			this.padPush = PlayerController_AI.PerformanceKeyTbl[(int)performanceOpt - 1];
			return;
		}
		// Rest threshold grows with discreation at 0xA3 (163) per point. For example, discreation
		// 50 gives 8192 + 8150 = 16342, so any BP below that makes the player breathe for 256.
		if (this.PlObj.BP < 8192 + aiParam.discreation * 0xA3)
		{
			this.SetAIAct(AIActEnum.C_BREATH, 256);
			return;
		}
		if (this.PlObj.weaponIdx >= 0)
		{
			this.RaiseOpponent();
			return;
		}
		// A stunned target gets the stun-specific dive check and any other target gets the normal
		// one. If either declines, the centre options are tried next.
		if (enemy.StunTime > 0)
		{
			if (this.Process_OpponentDown_Dive_Stun())
			{
				return;
			}
		}
		else if (this.Process_OpponentDown_Dive())
		{
			return;
		}
		if (this.Process_OpponentDown_Center())
		{
			return;
		}
		int pickupIdx = -1;
		// Weapon search requires a passed takeWeapon percentage roll, DownTime above 64, no foul
		// count running and empty hands. It looks within 21.333332 of the player's own position in
		// the player's own zone, and -1 means nothing was found.
		if (MatchMisc.mRate100Check(aiParam.takeWeapon) && enemy.DownTime > 64 && !matchSetting.isFoulCount && this.PlObj.weaponIdx < 0)
		{
			pickupIdx = WeaponMan.inst.FindWeaponInZone(this.PlObj.PlPos.x, this.PlObj.PlPos.y, 21.333332f, this.PlObj.Zone);
		}
		if (pickupIdx != -1)
		{
			// aiActPrm is set after SetAIAct here, carrying the index of the found weapon.
			this.SetAIAct(AIActEnum.C_GETKYO1, 128);
			this.aiActPrm = pickupIdx;
			return;
		}
		pickupIdx = -1;
		// A second pickup route for rings with fluorescent lamp boards. It applies only inside the
		// ring and needs a free weapon work slot (GetEmptyWork not -1) before searching for a lamp
		// within 1024.
		if (this.PlObj.Zone == ZoneEnum.InRing && venueSetting.obstructionKind == RingObstructionKind.FluorescentLampBoard && enemy.DownTime > 64 && MatchMisc.mRate100Check(aiParam.takeWeapon) && this.PlObj.weaponIdx < 0 && WeaponMan.inst.GetEmptyWork() != -1)
		{
			pickupIdx = Ring.inst.FindPickableFluorescentLamp(this.PlObj.PlPos, 1024f);
		}
		if (pickupIdx != -1)
		{
			this.SetAIAct(AIActEnum.C_GETKYO2, 128);
			this.aiActPrm = pickupIdx;
			return;
		}
		// Fallback when nothing earlier acted.
		this.Process_OpponentDown_DownAttack();
	}

	/// <summary>
	/// Handles a standing target outside the ring while this player is inside it. After the guards
	/// pass it always returns true, even when no dive could be set, so the caller stops there.
	/// </summary>
	private bool Process_OpponentStands_OpponentOutOfRing(AreaEnum pbi)
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		VenueSetting venueSetting = Ring.inst.venueSetting;
		MatchMain matchMain = MatchMain.inst;
		AIParam aiParam = this.PlObj.WresParam.aiParam;
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		Referee refereeObj = RefereeMan.inst.GetRefereeObj();
		if (this.PlObj.Zone != ZoneEnum.InRing)
		{
			return false;
		}
		if (enemy.Zone != ZoneEnum.OutOfRing)
		{
			return false;
		}
		if (enemy.isKO)
		{
			return false;
		}
		if (matchSetting.isLumberjack)
		{
			return false;
		}
		if (matchMain.isMatchEnd)
		{
			return false;
		}
		if (matchSetting.BattleRoyalKind == BattleRoyalKindEnum.LoseOnRingOut)
		{
			return false;
		}
		if (venueSetting.ringKind == RingKind.Cage)
		{
			return false;
		}
		// A performance draw takes precedence over every other option for this situation.
		AIOpt_Performance performanceOpt = (AIOpt_Performance)MatchMisc.LotOption(aiParam.performance_OutOfRing);
		if (performanceOpt != AIOpt_Performance.Nothing)
		{
			this.padPush = PlayerController_AI.PerformanceKeyTbl[(int)performanceOpt - 1];
			return true;
		}
		AIOpt_OpponentOutOfRing outOfRingOpt = (AIOpt_OpponentOutOfRing)MatchMisc.LotOption(aiParam.opponentOutOfRing);
		// Intruders leave the ring on Nothing or GoToOutOfRing. Any other option falls through to
		// the dive branches below.
		if (this.PlObj.isIntruder)
		{
			if (outOfRingOpt == AIOpt_OpponentOutOfRing.Nothing || outOfRingOpt == AIOpt_OpponentOutOfRing.GoToOutOfRing)
			{
				this.SetAIAct(AIActEnum.GoToOutOfRing, 128);
				return true;
			}
		}
		else
		{
			// Non-intruders leave the ring when sallying, or when GoToOutOfRing was drawn and an
			// existing referee's RefeCount is below ComRtnCnt.
			if (this.PlObj.isSallying || (outOfRingOpt == AIOpt_OpponentOutOfRing.GoToOutOfRing && refereeObj && refereeObj.RefeCount < this.ComRtnCnt))
			{
				this.SetAIAct(AIActEnum.GoToOutOfRing, 128);
				return true;
			}
			// Waiting at centre becomes the default for non-intruders; a dive set by a branch
			// below replaces it through a later SetAIAct call.
			this.SetAIAct(AIActEnum.WaitAtCenterOfRing, 4096);
		}
		if (outOfRingOpt == AIOpt_OpponentOutOfRing.FlyFromApronToOutOfRing)
		{
			SkillSlotEnum eq_slot = SkillSlotEnum.DiveFromNearRopeToOutOfRing;
			// The dive is set only when the slot is equipped, the target's StunTime exceeds 32,
			// and the target's normalized position on its nearest rope lies strictly between 0 and
			// 1.
			if (this.PlObj.mEquExistCehck(eq_slot) && enemy.StunTime > 32)
			{
				SkillData skillData_Equip = this.PlObj.GetSkillData_Equip(eq_slot, 0);
				float distance_Normalized = (float)skillData_Equip.flyRangeDist * 0.0208333321f * MatchData.FlyRangeMdfTbl[(int)this.PlObj.WresParam.fightStyle];
				int ropeIdx;
				float ropePos = Ring.inst.FindNearestRope_Normalized(enemy.PlPos, out ropeIdx);
				if (ropePos > 0f && ropePos < 1f)
				{
					this.SetAIAct(AIActEnum.FlyFromApronToOutOfRing, 512);
				}
			}
			return true;
		}
		if (outOfRingOpt == AIOpt_OpponentOutOfRing.RunToOutOfRing)
		{
			SkillSlotEnum eq_slot = SkillSlotEnum.RunAndDiveToOutOfRing;
			if (this.PlObj.mEquExistCehck(eq_slot) && enemy.StunTime > 32)
			{
				SkillData skillData_Equip = this.PlObj.GetSkillData_Equip(eq_slot, 0);
				float distance_Normalized = (float)skillData_Equip.flyRangeDist * 0.0208333321f * MatchData.FlyRangeMdfTbl[(int)this.PlObj.WresParam.fightStyle];
				int ropeIdx;
				float ropePos = Ring.inst.FindNearestRope_Normalized(enemy.PlPos, out ropeIdx);
				if (ropePos > 0f && ropePos < 1f)
				{
					this.SetAIAct(AIActEnum.RunAndFlyToOutOfRing, 768);
				}
			}
			return true;
		}
		// The four flying attack options map to skill slots through dive_skill_tbl_out, indexed by
		// the option value. A corner dive is set only when the slot is equipped, the target is
		// stunned beyond 32, and GetDiveCorner finds a usable corner.
		if (outOfRingOpt == AIOpt_OpponentOutOfRing.FlyAtk_L || outOfRingOpt == AIOpt_OpponentOutOfRing.FlyAtk_M || outOfRingOpt == AIOpt_OpponentOutOfRing.FlyAtk_H || outOfRingOpt == AIOpt_OpponentOutOfRing.FlyAtk_Sp)
		{
			SkillSlotEnum diveSlot = PlayerController_AI.dive_skill_tbl_out[(int)outOfRingOpt];
			if (this.PlObj.mEquExistCehck(diveSlot))
			{
				SkillData skillData_Equip = this.PlObj.GetSkillData_Equip(diveSlot, 0);
				if (enemy.StunTime > 32)
				{
					CornerPostEnum diveCorner = this.GetDiveCorner(this.PlObj.TargetPlIdx, skillData_Equip);
					if (diveCorner != CornerPostEnum.Unknown)
					{
						this.SetAIAct_CornerDive(diveCorner, diveSlot, true);
					}
				}
			}
			return true;
		}
		// Remaining options still claim the turn.
		return true;
	}

	/// <summary>
	/// Follow-up after throwing the opponent into the ropes. It clears isThrowOppopnentToRope
	/// before deciding and returns true whenever the player is in the ring, even if the drawn
	/// option matches no case.
	/// </summary>
	private bool Process_OpponentStands_AfterHammerThrow()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		VenueSetting venueSetting = Ring.inst.venueSetting;
		AIParam aiParam = this.PlObj.WresParam.aiParam;
		if (this.PlObj.Zone != ZoneEnum.InRing)
		{
			return false;
		}
		this.isThrowOppopnentToRope = false;
		DamageLevelEnum_LMH damageLevel_LMH = GetDamageLevel_LMH(enemy.HP);
		int[] tbl_LotPrm;
		if (damageLevel_LMH == DamageLevelEnum_LMH.High)
		{
			tbl_LotPrm = aiParam.throwToRope_HDmg;
		}
		else
		{
			tbl_LotPrm = aiParam.throwToRope_LDmg;
		}
		AIOpt_HammerThrough hammerThroughOpt = (AIOpt_HammerThrough)MatchMisc.LotOption(tbl_LotPrm);
		int duration = 384;
		switch (hammerThroughOpt)
		{
		case AIOpt_HammerThrough.RunAtk_L:
		case AIOpt_HammerThrough.RunAtk_M:
		case AIOpt_HammerThrough.RunAtk_H:
		{
			// In barbed-wire rings the run attack options become counters, using prm_tbl_counter
			// indexed by the same option value.
			if (venueSetting.ringKind == RingKind.BarbedWire)
			{
				this.SetAIAct_Counter(PlayerController_AI.prm_tbl_counter[(int)hammerThroughOpt], duration);
				break;
			}
			this.SetAIAct_RunAttackAfterHammerThrow(PlayerController_AI.prm_tbl_run_atk[(int)hammerThroughOpt], duration);
			break;
		}
		case AIOpt_HammerThrough.Counter_L:
		case AIOpt_HammerThrough.Counter_M:
		case AIOpt_HammerThrough.Counter_H:
		case AIOpt_HammerThrough.Faint:
			this.SetAIAct_Counter(PlayerController_AI.prm_tbl_counter[(int)hammerThroughOpt], duration);
			break;
		}
		return true;
	}

	/// <summary>
	/// Reacts to a target leaning on a corner. Returns true for any draw once the state matches,
	/// including options that set no action.
	/// </summary>
	private bool Process_OpponentStands_LeanOnCorner()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		AIParam aiParam = this.PlObj.WresParam.aiParam;
		if (this.PlObj.Zone != ZoneEnum.InRing)
		{
			return false;
		}
		if (enemy.State != PlStateEnum.LeanOnCorner)
		{
			return false;
		}
		DamageLevelEnum_LMH damageLevel_LMH = GetDamageLevel_LMH(enemy.HP);
		int[] tbl_LotPrm;
		if (damageLevel_LMH == DamageLevelEnum_LMH.High)
		{
			tbl_LotPrm = aiParam.leanOnCorner_HDmg;
		}
		else
		{
			tbl_LotPrm = aiParam.leanOnCorner_LDmg;
		}
		AIOpt_LeanOnCorner leanOnCornerOpt = (AIOpt_LeanOnCorner)MatchMisc.LotOption(tbl_LotPrm);
		// aiActPrm receives the raw option value before the switch. The three grapple options all
		// set GoCornerGrapple, so this value is the only thing that tells them apart.
		this.aiActPrm = (int)leanOnCornerOpt;
		switch (leanOnCornerOpt)
		{
		case AIOpt_LeanOnCorner.CornerToCornerAtk:
			this.SetAIAct(AIActEnum.CornerAtk, 512);
			break;
		case AIOpt_LeanOnCorner.Grapple_U:
		case AIOpt_LeanOnCorner.Grapple_LR:
		case AIOpt_LeanOnCorner.Grapple_D:
			this.SetAIAct(AIActEnum.GoCornerGrapple, 384);
			break;
		}
		return true;
	}

	/// <summary>
	/// The target counts as stunned in any of three cases: the Stun state, a BP rate from
	/// GetParamRate below 2.34, or a reversal animation with standing stun allowed and StunTime
	/// remaining.
	/// </summary>
	private bool IsTargetStunned()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		if (enemy.State == PlStateEnum.Stun)
		{
			return true;
		}
		if (MatchMisc.GetParamRate(enemy.BP) < 2.34f)
		{
			return true;
		}
		if (enemy.State == PlStateEnum.ReversalAnm && enemy.isStandingStunOK && enemy.StunTime > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Picks an attack on a stunned standing target. The order is performance (needs DownTime above
	/// 160), then a running attack, then an armed strike, then a damage-based lottery. It returns
	/// true once the target is stunned, except when a performance is blocked by its own conditions,
	/// in which case the later steps still run.
	/// </summary>
	private bool Process_OpponentStands_Stun()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		AIParam aiParam = this.PlObj.WresParam.aiParam;
		VenueSetting venueSetting = Ring.inst.venueSetting;
		if (!this.IsTargetStunned())
		{
			return false;
		}
		AIOpt_Performance performanceOpt = (AIOpt_Performance)MatchMisc.LotOption(aiParam.performance_Stun);
		if (performanceOpt != AIOpt_Performance.Nothing && enemy.DownTime > 160 && !this.PlObj.isAddedDownTimeByPerformance)
		{
			this.padPush = PlayerController_AI.PerformanceKeyTbl[(int)performanceOpt - 1];
			return true;
		}
		// The running attack is considered only when the octagon-edge test with margin 2 misses at
		// the target's position. It also requires the target in the ring, a ring that is neither
		// octagon nor barbed wire, an option other than Nothing, and DownTime above 64.
		if (!Ring.inst.TestCollision_OctagonEdge_InRing(2f, enemy.PlPos))
		{
			DamageLevelEnum_LMH damageLevel_LMH = GetDamageLevel_LMH(enemy.HP);
			int[] tbl_LotPrm;
			if (damageLevel_LMH == DamageLevelEnum_LMH.High)
			{
				tbl_LotPrm = aiParam.stunCenter_HDmg;
			}
			else
			{
				tbl_LotPrm = aiParam.stunCenter_LDmg;
			}
			AIOpt_StunCenter stunCenterOpt = (AIOpt_StunCenter)MatchMisc.LotOption(tbl_LotPrm);
			if (enemy.Zone == ZoneEnum.InRing && venueSetting.ringKind != RingKind.Octagon && venueSetting.ringKind != RingKind.BarbedWire && stunCenterOpt != AIOpt_StunCenter.Nothing && enemy.DownTime > 64)
			{
				this.SetAIAct_RunAtkToStunnedOpponent(PlayerController_AI.atk_kind_run[(int)stunCenterOpt], 768);
				return true;
			}
		}
		// Shared duration for the remaining actions: 64 plus MatchRandom.Range(0, 32).
		int duration = 64 + MatchRandom.Range(0, 32);
		if (this.PlObj.weaponIdx >= 0)
		{
			PlayerController_AI.StandAtkEnum pow = (PlayerController_AI.StandAtkEnum)MatchRandom.Range(0, 3);
			this.SetAIAct_StandAtk(pow, duration);
			this.Reset_HungUpCheck();
			return true;
		}
		// The three-way damage level picks among the Low, High and remaining (F) tables.
		DamageLevelEnum_LHF damageLevel_LHF = GetDamageLevel_LHF(enemy.HP);
		int[] tbl_LotPrm2;
		if (damageLevel_LHF == DamageLevelEnum_LHF.Low)
		{
			tbl_LotPrm2 = aiParam.stun_LDmg;
		}
		else if (damageLevel_LHF == DamageLevelEnum_LHF.High)
		{
			tbl_LotPrm2 = aiParam.stun_HDmg;
		}
		else
		{
			tbl_LotPrm2 = aiParam.stun_FDmg;
		}
		AIOpt_Stun stunOpt = (AIOpt_Stun)MatchMisc.LotOption(tbl_LotPrm2);
		switch (stunOpt)
		{
		case AIOpt_Stun.Grapple:
		case AIOpt_Stun.BackGrapple:
			if (stunOpt == AIOpt_Stun.Grapple)
			{
				this.SetAIAct_GoFrontGrapple(SkillSlotEnum.Invalid, duration);
			}
			else
			{
				this.SetAIAct_GoBackGrapple(SkillSlotEnum.Invalid, duration);
			}
			break;
		case AIOpt_Stun.Atk_H_Dir:
			this.SetAIAct_StandAtk(PlayerController_AI.StandAtkEnum.H_Dir, duration);
			break;
		case AIOpt_Stun.Atk_H:
			this.SetAIAct_StandAtk(PlayerController_AI.StandAtkEnum.H, duration);
			break;
		case AIOpt_Stun.Atk_Sp:
			this.SetAIAct_StandAtk(PlayerController_AI.StandAtkEnum.Sp, duration);
			break;
		}
		// Reset_HungUpCheck runs on every path that reaches the lottery, even when the option sets
		// no action.
		this.Reset_HungUpCheck();
		return true;
	}

	/// <summary>
	/// Handles a standing target at range in the same zone. A target that is down or leaning on a
	/// corner is left to other handlers.
	/// </summary>
	private void Process_OpponentStands_Far()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		AIParam aiParam = this.PlObj.WresParam.aiParam;
		if (this.PlObj.Zone != enemy.Zone || enemy.State == PlStateEnum.Down_FaceDown || enemy.State == PlStateEnum.Down_FaceUp || enemy.State == PlStateEnum.LeanOnCorner)
		{
			return;
		}
		// The mask -7 clears the flag bits with values 2 and 4 and keeps all others.
		this.ComStatus &= (ComStatusFlags)(-7);
		DamageLevelEnum_LMH damageLevel_LMH = GetDamageLevel_LMH(enemy.HP);
		int[] tbl_LotPrm;
		if (damageLevel_LMH == DamageLevelEnum_LMH.High)
		{
			tbl_LotPrm = aiParam.far_HDmg;
		}
		else
		{
			tbl_LotPrm = aiParam.far_LDmg;
		}
		AIOpt_Far farOpt = (AIOpt_Far)MatchMisc.LotOption(tbl_LotPrm);
		// AdjustDistance is not used outside the ring and is replaced by Grapple there.
		if (this.PlObj.Zone == ZoneEnum.OutOfRing && farOpt == AIOpt_Far.AdjustDistance)
		{
			farOpt = AIOpt_Far.Grapple;
		}
		// Masking with 31 keeps the random part in 0–31, so duration always falls in 32–63.
		int duration = 32 + (MatchRandom.Range(0, 100) & 31);
		switch (farOpt)
		{
		case AIOpt_Far.Grapple:
			if (this.PlObj.weaponIdx >= 0)
			{
				PlayerController_AI.StandAtkEnum pow = (PlayerController_AI.StandAtkEnum)MatchRandom.Range(0, 3);
				this.SetAIAct_StandAtk(pow, duration);
			}
			else
			{
				PlayerController_AI.GoAroundDir dir_enm = PlayerController_AI.GoAroundDir.None;
				// Armed players strike instead. Unarmed players redraw from the same table: a
				// second GoAround draw picks left or right at 50%, and any other result approaches
				// with no detour.
				farOpt = (AIOpt_Far)MatchMisc.LotOption(tbl_LotPrm);
				if (farOpt == AIOpt_Far.GoAround)
				{
					if (MatchMisc.mRate100Check(50))
					{
						dir_enm = PlayerController_AI.GoAroundDir.Left;
					}
					else
					{
						dir_enm = PlayerController_AI.GoAroundDir.Right;
					}
				}
				this.SetAIAct_GoGrapple(SkillSlotEnum.Invalid, dir_enm, duration);
			}
			break;
		case AIOpt_Far.AdjustDistance:
		{
			// Beyond 2.0833333 the player just waits. Closer in, being within 0.08333333 of the
			// octagon edge makes the player circle around: the side comes from whether it is above
			// or below the target and which triangles of the octagon it occupies. Otherwise it
			// backs away.
			if (this.PlObj.DistanceToTarget >= 2.0833333f)
			{
				this.SetAIAct_AdjustDistance(PlayerController_AI.AdjustDistanceEnum.Wait, duration);
				break;
			}
			if (this.PlObj.Zone == ZoneEnum.InRing && Ring.inst.TestCollision_OctagonEdge_InRing(0.08333333f, this.PlObj.PlPos))
			{
				PlayerController_AI.AdjustDistanceEnum pow = PlayerController_AI.AdjustDistanceEnum.GoAround_Right;
				if (this.PlObj.PlPos.y < enemy.PlPos.y)
				{
					if (MatchMisc.IsArea_LeftTriangles(this.area_InOctagon))
					{
						pow = PlayerController_AI.AdjustDistanceEnum.GoAround_Left;
					}
				}
				else if (MatchMisc.IsArea_RightTriangles(this.area_InOctagon))
				{
					pow = PlayerController_AI.AdjustDistanceEnum.GoAround_Left;
				}
				this.SetAIAct_AdjustDistance(pow, duration);
				break;
			}
			this.SetAIAct_AdjustDistance(PlayerController_AI.AdjustDistanceEnum.Away, duration);
			break;
		}
		case AIOpt_Far.GoAround:
			this.SetAIAct_GoAround(PlayerController_AI.GoAroundDir.Right, duration);
			break;
		default:
		{
			// The remaining options map onto StandAtkEnum by subtracting 3, so option value 3
			// becomes stand attack value 0.
			PlayerController_AI.StandAtkEnum pow = (PlayerController_AI.StandAtkEnum)((int)farOpt - 3);
			this.SetAIAct_StandAtk(pow, duration);
			break;
		}
		}
		this.Reset_HungUpCheck();
	}

	/// <summary>
	/// Returns false only for a target that is KO'd and lying face up or face down; every other
	/// target can be attacked.
	/// </summary>
	private bool IsAttackTarget(int pl_idx)
	{
		Player pl = PlayerMan.inst.GetPlObj(pl_idx);
		if (!pl.isKO)
		{
			return true;
		}
		if (pl.State == PlStateEnum.Down_FaceUp || pl.State == PlStateEnum.Down_FaceDown)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Handles a target on a corner post. The player holds the direction key facing that corner,
	/// and presses Atk_L only when within 0.020833332 of the octagon edge and in the HCenter or
	/// VCenter area. Returns true whenever the corner is known, even if only the direction is held.
	/// </summary>
	private bool Process_DeadlyDrive(AreaEnum area)
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		if (this.PlObj.Zone != ZoneEnum.InRing)
		{
			return false;
		}
		if (enemy.Zone != ZoneEnum.OnCornerPost)
		{
			return false;
		}
		CornerPostEnum corner_PlayerOn = Ring.inst.GetCorner_PlayerOn(enemy.PlIdx);
		if (corner_PlayerOn == CornerPostEnum.Unknown)
		{
			return false;
		}
		this.padOn = Player.DirKey_AgainstCorner[(int)corner_PlayerOn];
		if (Ring.inst.TestCollision_OctagonEdge_InRing(0.020833332f, this.PlObj.PlPos))
		{
			if (area == AreaEnum.HCenter || area == AreaEnum.VCenter)
			{
				this.padPush = PadBtnEnum.Atk_L;
			}
		}
		return true;
	}

	private bool Process_ApronGrapple()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		VenueSetting venueSetting = Ring.inst.venueSetting;
		if (this.PlObj.Zone != ZoneEnum.InRing)
		{
			return false;
		}
		if (enemy.Zone != ZoneEnum.Apron)
		{
			return false;
		}
		// With a horizontal runway, a target in area RU is not grappled from the apron.
		AreaEnum targetArea = Ring.inst.GetColAreaInRhombus_AroundRing(enemy.PlPos);
		if (venueSetting.runwayKind == RunwayKindEnum.Horizontal && targetArea == AreaEnum.RU)
		{
			return false;
		}
		// The target's position is mirrored into positive x and y, then must test negative against
		// the line through (x3, y1) and positive against the line through (x4, y2), both with
		// direction (1, 0). Only then does the player hold Dir_LU together with Atk_L.
		Vector2 p = new Vector2(Mathf.Abs(enemy.PlPos.x), Mathf.Abs(enemy.PlPos.y));
		Vector2 linePoint = new Vector2(Ring.inst.colData_InsideRing.x3, Ring.inst.colData_InsideRing.y1);
		if (Misc.CheckPointPlaceAgainstLine(p, linePoint, 1f, 0f) >= 0)
		{
			return false;
		}
		linePoint = new Vector2(Ring.inst.colData_InsideRing.x4, Ring.inst.colData_InsideRing.y2);
		if (Misc.CheckPointPlaceAgainstLine(p, linePoint, 1f, 0f) <= 0)
		{
			return false;
		}
		this.padOn = (PadBtnEnum.Dir_LU | PadBtnEnum.Atk_L);
		return true;
	}

	/// <summary>
	/// Top-level handler for a standing target. When the target is in the same zone and attackable,
	/// it tries in order: corner lean, stun, hanging on a corner, helping a partner being pinned or
	/// submitted, a back-held or apron-hold target, cutting in, and finally the far-range routine.
	/// Otherwise it tries the out-of-ring, apron and intruder routines and falls back to waiting at
	/// centre.
	/// </summary>
	private void Process_OpponentStands()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		if (this.PlObj.State > PlStateEnum.Reversal)
		{
			return;
		}
		if (this.PlObj.Zone == enemy.Zone && this.IsAttackTarget(this.PlObj.TargetPlIdx))
		{
			if (this.Process_OpponentStands_LeanOnCorner())
			{
				return;
			}
			if (this.Process_OpponentStands_Stun())
			{
				return;
			}
			if (enemy.State == PlStateEnum.HangOnCorner)
			{
				this.SetAIAct_StandAtk(PlayerController_AI.StandAtkEnum.M, 32);
				this.ComStatus |= ComStatusFlags.COM_BACK;
				return;
			}
			// nearestFriendInSameZone may not resolve to a player, so the Unity object truth test
			// guards both flag reads.
			Player partner = PlayerMan.inst.GetPlObj(this.PlObj.nearestFriendInSameZone);
			if (partner && (partner.isPinfallDef || partner.isSubmissionDef))
			{
				this.SetAIAct_StandAtk(PlayerController_AI.StandAtkEnum.M, 192);
				this.ComStatus |= ComStatusFlags.COM_CUT;
				return;
			}
			this.ComStatus &= (ComStatusFlags)(-7);
			if (enemy.State == PlStateEnum.BackHeld_Def || enemy.State == PlStateEnum.HoldFromApron)
			{
				this.SetAIAct_StandAtk(PlayerController_AI.StandAtkEnum.Sp, 64);
				return;
			}
			// Also requires EnemyNoRight to be set, not -1.
			if ((enemy.isPinfallDef || enemy.isSubmissionDef) && enemy.hasRight && this.PlObj.EnemyNoRight != -1)
			{
				this.SetAIAct(AIActEnum.C_CUTCUT, 192);
				return;
			}
			this.Process_OpponentStands_Far();
		}
		else
		{
			if (this.Process_OpponentStands_OpponentOutOfRing(this.area_InOctagon))
			{
				return;
			}
			if (this.Process_ApronGrapple())
			{
				return;
			}
			if (this.PlObj.isIntruder)
			{
				if (enemy.Zone == ZoneEnum.HorizontalRunway || enemy.Zone == ZoneEnum.SlopeRunway || enemy.Zone == ZoneEnum.Stage || enemy.Zone == ZoneEnum.StageEntrance)
				{
					this.SetAIAct(AIActEnum.GoToOutOfRing, 128);
					return;
				}
				if (this.Process_DeadlyDrive(this.area_InOctagon))
				{
					return;
				}
			}
			if (this.PlObj.Zone == ZoneEnum.InRing)
			{
				// Waiting at centre lasts MatchRandom.Range(64, 96).
				this.SetAIAct(AIActEnum.WaitAtCenterOfRing, MatchRandom.Range(64, 96));
			}
		}
	}

	/// <summary>
	/// Tagging is possible only outside battle royal and tornado matches, inside the ring, with a
	/// partner somewhere (FriendAllZone not -1), while holding the right. Own State must be
	/// strictly below Reversal, which is stricter than Process_OpponentStands, where Reversal
	/// itself still acts.
	/// </summary>
	private bool IsTouchableSituation()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		if (matchSetting.BattleRoyalKind != BattleRoyalKindEnum.Off)
		{
			return false;
		}
		if (matchSetting.isTornadoBattle)
		{
			return false;
		}
		if (this.PlObj.Zone != ZoneEnum.InRing)
		{
			return false;
		}
		if (this.PlObj.FriendAllZone == -1)
		{
			return false;
		}
		if (this.PlObj.State >= PlStateEnum.Reversal)
		{
			return false;
		}
		if (!this.PlObj.hasRight)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// A partner qualifies when it exists, is not asleep, is standing by for a tag, and its y lies
	/// strictly between the two pos_ctbl bounds for its TagStandbyPos.
	/// </summary>
	private static bool IsTouchTargetOK(int pl_idx)
	{
		Player partner = PlayerMan.inst.GetPlObj(pl_idx);
		if (!partner)
		{
			return false;
		}
		if (partner.isSleep)
		{
			return false;
		}
		if (!partner.isTagPartnerStandby)
		{
			return false;
		}
		if (partner.PlPos.y <= PlayerController_AI.pos_ctbl[(int)partner.TagStandbyPos, 0])
		{
			return false;
		}
		if (partner.PlPos.y >= PlayerController_AI.pos_ctbl[(int)partner.TagStandbyPos, 1])
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Scans the player's own group index range [Start, End), skipping itself, and picks the
	/// qualifying partner with the highest HP + SP. Starting from -1 lets the first qualifying
	/// partner with a non-negative total win. On a tie, a UnityEngine.Random coin flip decides:
	/// with two partners at 100 each, the second replaces the first half the time.
	/// </summary>
	private int FindTouchTarget()
	{
		float bestHpSp = -1f;
		int result = -1;
		for (int i = this.PlObj.MyGroupPlIdx_Start; i < this.PlObj.MyGroupPlIdx_End; i++)
		{
			if (i != this.PlObj.PlIdx)
			{
				Player partner = PlayerMan.inst.GetPlObj(i);
				if (partner)
				{
					if (PlayerController_AI.IsTouchTargetOK(i))
					{
						bool isBetter = false;
						if ((partner.HP + partner.SP) > bestHpSp)
						{
							isBetter = true;
						}
						else if ((partner.HP + partner.SP) == bestHpSp && UnityEngine.Random.Range(0, 2) == 1)
						{
							isBetter = true;
						}
						if (isBetter)
						{
							bestHpSp = (partner.HP + partner.SP);
							result = i;
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Sets the time in frames the player holds the right before tagging. The formula is (base +
	/// (100 - touchCond) × coefficient + offset) × 30, where the offset is drawn from −range to
	/// +range inclusive, since Unity's integer Range excludes its upper bound. For example, base
	/// 20, coefficient 0.2, touchCond 50 and offset 0 give 30, which becomes 900 frames.
	/// </summary>
	public void CalcTouchTime()
	{
		int touchTimePrm_Base = COMLevelDataManager.inst.touchTimePrm_Base;
		float touchTimePrm_Coefficient = COMLevelDataManager.inst.touchTimePrm_Coefficient;
		int touchTimePrm_RandomRange = COMLevelDataManager.inst.touchTimePrm_RandomRange;
		if (this.PlObj == null)
		{
			return;
		}
		if (this.PlObj.WresParam == null)
		{
			return;
		}
		AIParam aiParam = this.PlObj.WresParam.aiParam;
		int randomOfs = UnityEngine.Random.Range(-touchTimePrm_RandomRange, touchTimePrm_RandomRange + 1);
		int touchSec = touchTimePrm_Base + (int)((float)(100 - aiParam.touchCond) * touchTimePrm_Coefficient) + randomOfs;
		this.touchFrm = touchSec * 30;
	}

	/// <summary>
	/// Tags on an HP+SP gap, but only after the right has been held for TouchWait_HPSP × 30 frames.
	/// The margin shrinks by 0x199 (409) per touchCond point: touchCond 100 gives 53248 − 40900 =
	/// 12348. The partner's total must exceed the player's own total plus that margin.
	/// </summary>
	private bool CheckTouch_CompareHPSP()
	{
		int touchTimePrm_TouchWait_HPSP = COMLevelDataManager.inst.touchTimePrm_TouchWait_HPSP;
		int waitFrm = touchTimePrm_TouchWait_HPSP * 30;
		if (this.PlObj.hasRightFrm < waitFrm)
		{
			return false;
		}
		int partnerIdx = this.FindTouchTarget();
		if (partnerIdx < 0)
		{
			return false;
		}
		Player partner = PlayerMan.inst.GetPlObj(partnerIdx);
		if (!partner)
		{
			return false;
		}
		AIParam aiParam = this.PlObj.WresParam.aiParam;
		int margin = 53248 - aiParam.touchCond * 0x199;
		return this.PlObj.HP + this.PlObj.SP + margin < partner.HP + partner.SP;
	}

	/// <summary>
	/// Time trigger: true once the right has been held at least touchFrm frames, as set by
	/// CalcTouchTime.
	/// </summary>
	private bool CheckTouch_Time()
	{
		return this.PlObj.hasRightFrm >= this.touchFrm;
	}

	/// <summary>
	/// Moves the player toward a tag partner once either trigger fires, keeping the previous
	/// touchTarget while it still qualifies. It steers by y toward destY with a dead band of
	/// ±0.041666664. Near the edge (margin 0.020833332) it moves straight up or down instead of
	/// diagonally. Inside the band, at the edge and in the partner's corner area, it holds the
	/// diagonal and pushes Rest; otherwise it walks sideways toward the partner's side.
	/// </summary>
	private bool Process_Touch()
	{
		if (!this.IsTouchableSituation())
		{
			this.touchTarget = -1;
			return false;
		}
		// If neither trigger fires, touchTarget is cleared, so the next tag attempt searches
		// afresh.
		if (!this.CheckTouch_CompareHPSP() && !this.CheckTouch_Time())
		{
			this.touchTarget = -1;
			return false;
		}
		if (this.touchTarget < 0)
		{
			this.touchTarget = this.FindTouchTarget();
		}
		else if (!PlayerController_AI.IsTouchTargetOK(this.touchTarget))
		{
			this.touchTarget = this.FindTouchTarget();
		}
		if (this.touchTarget < 0)
		{
			return false;
		}
		Player partner = PlayerMan.inst.GetPlObj(this.touchTarget);
		if (!partner)
		{
			return false;
		}
		// destY is the partner's y shifted by the pos_ttbl offset for its standby position.
		float destY = partner.PlPos.y + PlayerController_AI.pos_ttbl[(int)partner.TagStandbyPos];
		bool atEdge = Ring.inst.TestCollision_OctagonEdge_InRing(0.020833332f, this.PlObj.PlPos);
		AreaEnum area = this.area_InOctagon;
		float y = this.PlObj.PlPos.y;
		switch (partner.TagStandbyPos)
		{
		case TagStandbyPosEnum.LeftCorner_U1:
		case TagStandbyPosEnum.LeftCorner_U2:
			if (y < destY - 0.041666664f)
			{
				if (atEdge)
				{
					this.padOn = PadBtnEnum.Dir_U;
				}
				else
				{
					this.padOn = PadBtnEnum.Dir_LU;
				}
			}
			else if (y > destY + 0.041666664f)
			{
				if (atEdge)
				{
					this.padOn = PadBtnEnum.Dir_D;
				}
				else
				{
					this.padOn = PadBtnEnum.Dir_LD;
				}
			}
			else if (atEdge && area == AreaEnum.LU)
			{
				this.padOn = PadBtnEnum.Dir_LU;
				this.padPush = PadBtnEnum.Rest;
			}
			else
			{
				this.padOn = PadBtnEnum.Dir_L;
			}
			break;
		case TagStandbyPosEnum.RightCorner_U1:
		case TagStandbyPosEnum.RightCorner_U2:
			if (y < destY - 0.041666664f)
			{
				if (atEdge)
				{
					this.padOn = PadBtnEnum.Dir_U;
				}
				else
				{
					this.padOn = PadBtnEnum.Dir_RU;
				}
			}
			else if (y > destY + 0.041666664f)
			{
				if (atEdge)
				{
					this.padOn = PadBtnEnum.Dir_D;
				}
				else
				{
					this.padOn = PadBtnEnum.Dir_RD;
				}
			}
			else if (atEdge && area == AreaEnum.RU)
			{
				this.padOn = PadBtnEnum.Dir_RU;
				this.padPush = PadBtnEnum.Rest;
			}
			else
			{
				this.padOn = PadBtnEnum.Dir_R;
			}
			break;
		case TagStandbyPosEnum.LeftCorner_D:
			if (y < destY - 0.041666664f)
			{
				if (atEdge)
				{
					this.padOn = PadBtnEnum.Dir_U;
				}
				else
				{
					this.padOn = PadBtnEnum.Dir_LU;
				}
			}
			else if (y > destY + 0.041666664f)
			{
				if (atEdge)
				{
					this.padOn = PadBtnEnum.Dir_D;
				}
				else
				{
					this.padOn = PadBtnEnum.Dir_LD;
				}
			}
			else if (atEdge && area == AreaEnum.LD)
			{
				this.padOn = PadBtnEnum.Dir_LD;
				this.padPush = PadBtnEnum.Rest;
			}
			else
			{
				this.padOn = PadBtnEnum.Dir_L;
			}
			break;
		case TagStandbyPosEnum.RightCorner_D:
			if (y < destY - 0.041666664f)
			{
				if (atEdge)
				{
					this.padOn = PadBtnEnum.Dir_U;
				}
				else
				{
					this.padOn = PadBtnEnum.Dir_RU;
				}
			}
			else if (y > destY + 0.041666664f)
			{
				if (atEdge)
				{
					this.padOn = PadBtnEnum.Dir_D;
				}
				else
				{
					this.padOn = PadBtnEnum.Dir_RD;
				}
			}
			else if (atEdge && area == AreaEnum.RD)
			{
				this.padOn = PadBtnEnum.Dir_RD;
				this.padPush = PadBtnEnum.Rest;
			}
			else
			{
				this.padOn = PadBtnEnum.Dir_R;
			}
			break;
		}
		return true;
	}
}
