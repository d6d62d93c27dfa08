/*
 * Turns the AI wrestler's situation into virtual pad input: padOn for held buttons and padPush for
 * pressed ones. It covers the runways, the floor around the ring, the apron, the end of the match,
 * weapon fouls, and button-mashing states such as pins, submissions and strength contests. Most
 * Process_ methods return false when their situation does not apply and true once they claim the
 * frame, so a caller can try them in turn. Position choices rest on Ring.inst sorting a position
 * into the rhombus areas LU, RU, LD and RD around the ring; the chase helpers map the pair (target
 * area, own area) to a direction key. State carried between calls includes takeOutWeaponSeq, the
 * lazily built rapidPushTbl, endFallTimer and doneVictoryPerformance.
 */
using UnityEngine;
using Rewired;

public partial class PlayerController_AI : PlayerController
{
	/// <summary>
	/// Acts only on the horizontal or slope runway and outside a grapple. A pinned wrestler holds
	/// Atk_M but still returns false, leaving the frame to later handlers. A non-intruder always
	/// heads Dir_LD and claims the frame. An intruder goes Dir_RU when the target is on the stage
	/// or its entrance, and Dir_LD when the target is off the runways; if the target is also on a
	/// runway it returns false.
	/// </summary>
	public bool Process_InRunway()
	{
		if (this.PlObj.Zone != ZoneEnum.HorizontalRunway && this.PlObj.Zone != ZoneEnum.SlopeRunway)
		{
			return false;
		}
		if (this.PlObj.State == PlStateEnum.Grapple)
		{
			return false;
		}
		// Cleared before any input is chosen, at the same point where the apron and out-of-ring
		// handlers clear it.
		this.isThrowOppopnentToRope = false;
		if (this.PlObj.isPinfallDef)
		{
			this.padOn = PadBtnEnum.Atk_M;
		}
		else
		{
			if (!this.PlObj.isIntruder)
			{
				this.padOn = PadBtnEnum.Dir_LD;
				return true;
			}
			Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
			if (enemy.Zone == ZoneEnum.Stage || enemy.Zone == ZoneEnum.StageEntrance)
			{
				this.padOn = PadBtnEnum.Dir_RU;
				return true;
			}
			if (enemy.Zone != ZoneEnum.HorizontalRunway && enemy.Zone != ZoneEnum.SlopeRunway)
			{
				this.padOn = PadBtnEnum.Dir_LD;
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Picks which way round the ring to chase, using only y coordinates against
	/// colData_AroundRing.y1 and y3. Route A and route B each add the wrestler's own leg to the
	/// target's leg, with some legs clamped at zero. Only the four diagonally opposite area pairs
	/// give a direction; every other pairing returns None. Ties (A equal to B) go to route A.
	/// </summary>
	private PlayerController_AI.RoundDir DecideChaceDir()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		AreaEnum myArea = Ring.inst.GetColAreaInRhombus_AroundRing(this.PlObj.PlPos);
		AreaEnum targetArea = Ring.inst.GetColAreaInRhombus_AroundRing(enemy.PlPos);
		float myDistA;
		float targetDistA;
		float myDistB;
		float targetDistB;
		// With the target in an upper area: with y1 = 3 and y3 = -4, own y = -2 and enemy y = 1,
		// the code gives A = 2 + 2 = 4 and B = 2 + 1 = 3. For the pair target LU, own RD, B is
		// shorter, so the result is CW.
		if (targetArea == AreaEnum.LU || targetArea == AreaEnum.RU)
		{
			myDistA = -this.PlObj.PlPos.y;
			targetDistA = Ring.inst.colData_AroundRing.y1 - enemy.PlPos.y;
			if (targetDistA < 0f)
			{
				targetDistA = 0f;
			}
			myDistB = this.PlObj.PlPos.y - Ring.inst.colData_AroundRing.y3;
			if (myDistB < 0f)
			{
				myDistB = 0f;
			}
			targetDistB = enemy.PlPos.y;
		}
		else
		{
			myDistA = Ring.inst.colData_AroundRing.y1 - this.PlObj.PlPos.y;
			if (myDistA < 0f)
			{
				myDistA = 0f;
			}
			targetDistA = -enemy.PlPos.y;
			myDistB = this.PlObj.PlPos.y;
			targetDistB = enemy.PlPos.y - Ring.inst.colData_AroundRing.y3;
			if (targetDistB < 0f)
			{
				targetDistB = 0f;
			}
		}
		// Which of CW and CCW means route A flips between the pairs: LU/RD and LD/RU map the
		// shorter A to CCW, while RU/LD and RD/LU map it to CW.
		if (targetArea == AreaEnum.LU && myArea == AreaEnum.RD)
		{
			if (myDistA + targetDistA <= myDistB + targetDistB)
			{
				return PlayerController_AI.RoundDir.CCW;
			}
			return PlayerController_AI.RoundDir.CW;
		}
		else if (targetArea == AreaEnum.RU && myArea == AreaEnum.LD)
		{
			if (myDistA + targetDistA <= myDistB + targetDistB)
			{
				return PlayerController_AI.RoundDir.CW;
			}
			return PlayerController_AI.RoundDir.CCW;
		}
		else if (targetArea == AreaEnum.LD && myArea == AreaEnum.RU)
		{
			if (myDistA + targetDistA <= myDistB + targetDistB)
			{
				return PlayerController_AI.RoundDir.CCW;
			}
			return PlayerController_AI.RoundDir.CW;
		}
		else
		{
			if (targetArea != AreaEnum.RD || myArea != AreaEnum.LU)
			{
				return PlayerController_AI.RoundDir.None;
			}
			if (myDistA + targetDistA <= myDistB + targetDistB)
			{
				return PlayerController_AI.RoundDir.CW;
			}
			return PlayerController_AI.RoundDir.CCW;
		}
	}
	/// <summary>
	/// Chases the target around the ring when no horizontal runway is in play. For areas next to
	/// each other it uses one fixed key, for example target LU with own LD gives Dir_U. For
	/// diagonal pairs it asks DecideChaceDir and turns CW or CCW into one of two keys. Sharing an
	/// area, or getting None, leaves padOn as it was.
	/// </summary>
	private void ChaceOpponent_OutOfRing()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		AreaEnum myArea = Ring.inst.GetColAreaInRhombus_AroundRing(this.PlObj.PlPos);
		AreaEnum targetArea = Ring.inst.GetColAreaInRhombus_AroundRing(enemy.PlPos);
		// The nesting tests the target's area first and then the wrestler's own; a target outside
		// all four areas sets nothing.
		if (targetArea != AreaEnum.LU)
		{
			if (targetArea != AreaEnum.RU)
			{
				if (targetArea != AreaEnum.LD)
				{
					if (targetArea != AreaEnum.RD)
					{
						return;
					}
					if (myArea == AreaEnum.LU)
					{
						PlayerController_AI.RoundDir roundDir = this.DecideChaceDir();
						if (roundDir == PlayerController_AI.RoundDir.CW)
						{
							this.padOn = PadBtnEnum.Dir_R;
						}
						else if (roundDir == PlayerController_AI.RoundDir.CCW)
						{
							this.padOn = PadBtnEnum.Dir_D;
						}
					}
					else if (myArea == AreaEnum.RU)
					{
						this.padOn = PadBtnEnum.Dir_D;
					}
					else if (myArea == AreaEnum.LD)
					{
						this.padOn = PadBtnEnum.Dir_R;
					}
				}
				else if (myArea == AreaEnum.LU)
				{
					this.padOn = PadBtnEnum.Dir_D;
				}
				else if (myArea == AreaEnum.RU)
				{
					PlayerController_AI.RoundDir roundDir = this.DecideChaceDir();
					if (roundDir == PlayerController_AI.RoundDir.CW)
					{
						this.padOn = PadBtnEnum.Dir_D;
					}
					else if (roundDir == PlayerController_AI.RoundDir.CCW)
					{
						this.padOn = PadBtnEnum.Dir_L;
					}
				}
				else if (myArea == AreaEnum.RD)
				{
					this.padOn = PadBtnEnum.Dir_L;
				}
			}
			else if (myArea == AreaEnum.LU)
			{
				this.padOn = PadBtnEnum.Dir_R;
			}
			else if (myArea == AreaEnum.LD)
			{
				PlayerController_AI.RoundDir roundDir = this.DecideChaceDir();
				if (roundDir == PlayerController_AI.RoundDir.CW)
				{
					this.padOn = PadBtnEnum.Dir_U;
				}
				else if (roundDir == PlayerController_AI.RoundDir.CCW)
				{
					this.padOn = PadBtnEnum.Dir_R;
				}
			}
			else if (myArea == AreaEnum.RD)
			{
				this.padOn = PadBtnEnum.Dir_U;
			}
		}
		else if (myArea == AreaEnum.LD)
		{
			this.padOn = PadBtnEnum.Dir_U;
		}
		else if (myArea == AreaEnum.RD)
		{
			PlayerController_AI.RoundDir roundDir = this.DecideChaceDir();
			if (roundDir == PlayerController_AI.RoundDir.CW)
			{
				this.padOn = PadBtnEnum.Dir_L;
			}
			else if (roundDir == PlayerController_AI.RoundDir.CCW)
			{
				this.padOn = PadBtnEnum.Dir_U;
			}
		}
		else if (myArea == AreaEnum.RU)
		{
			this.padOn = PadBtnEnum.Dir_L;
		}
	}
	/// <summary>
	/// Same area mapping as ChaceOpponent_OutOfRing, but it never calls DecideChaceDir. Diagonal
	/// pairs get fixed keys, and the RU area is split by the line y = x, since a horizontal runway
	/// lies along that area.
	/// </summary>
	private void ChaceOpponent_OutOfRing_HorizontalRunway()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		AreaEnum myArea = Ring.inst.GetColAreaInRhombus_AroundRing(this.PlObj.PlPos);
		AreaEnum targetArea = Ring.inst.GetColAreaInRhombus_AroundRing(enemy.PlPos);
		if (targetArea != AreaEnum.LU)
		{
			if (targetArea != AreaEnum.RU)
			{
				if (targetArea != AreaEnum.LD)
				{
					if (targetArea != AreaEnum.RD)
					{
						return;
					}
					if (myArea == AreaEnum.LU)
					{
						this.padOn = PadBtnEnum.Dir_D;
					}
					else if (myArea == AreaEnum.RU)
					{
						// Own side of y = x decides the key: at (1, 2) y >= x gives Dir_L; at (2,
						// 1) it gives Dir_D.
						if (this.PlObj.PlPos.y >= this.PlObj.PlPos.x)
						{
							this.padOn = PadBtnEnum.Dir_L;
						}
						else
						{
							this.padOn = PadBtnEnum.Dir_D;
						}
					}
					else if (myArea == AreaEnum.LD)
					{
						this.padOn = PadBtnEnum.Dir_R;
					}
				}
				else if (myArea == AreaEnum.LU)
				{
					this.padOn = PadBtnEnum.Dir_D;
				}
				else if (myArea == AreaEnum.RU)
				{
					if (this.PlObj.PlPos.y >= this.PlObj.PlPos.x)
					{
						this.padOn = PadBtnEnum.Dir_L;
					}
					else
					{
						this.padOn = PadBtnEnum.Dir_D;
					}
				}
				else if (myArea == AreaEnum.RD)
				{
					this.padOn = PadBtnEnum.Dir_L;
				}
			}
			else if (myArea == AreaEnum.LU)
			{
				// With the target in RU, it is the target's side of y = x, not the wrestler's own,
				// that picks between the two keys.
				if (enemy.PlPos.y >= enemy.PlPos.x)
				{
					this.padOn = PadBtnEnum.Dir_R;
				}
				else
				{
					this.padOn = PadBtnEnum.Dir_D;
				}
			}
			else if (myArea == AreaEnum.LD)
			{
				if (enemy.PlPos.y >= enemy.PlPos.x)
				{
					this.padOn = PadBtnEnum.Dir_U;
				}
				else
				{
					this.padOn = PadBtnEnum.Dir_R;
				}
			}
			else if (myArea == AreaEnum.RD)
			{
				if (enemy.PlPos.y >= enemy.PlPos.x)
				{
					this.padOn = PadBtnEnum.Dir_L;
				}
				else
				{
					this.padOn = PadBtnEnum.Dir_U;
				}
			}
		}
		else if (myArea == AreaEnum.LD)
		{
			this.padOn = PadBtnEnum.Dir_U;
		}
		else if (myArea == AreaEnum.RU)
		{
			if (this.PlObj.PlPos.y >= this.PlObj.PlPos.x)
			{
				this.padOn = PadBtnEnum.Dir_L;
			}
			else
			{
				this.padOn = PadBtnEnum.Dir_D;
			}
		}
		else if (myArea == AreaEnum.RD)
		{
			this.padOn = PadBtnEnum.Dir_L;
		}
	}
	/// <summary>
	/// Steers from the floor toward the runway using the octagon area outside the ring. In HCenter
	/// the sign of x chooses Up or Right; RD goes Up, and any other area goes Right. In RU the
	/// route depends on a band of ±0.041666664 around y = x.
	/// </summary>
	private void GenKeyData_OutOfRingToRunway()
	{
		AreaEnum colAreaInOctagon_OutOfRing = Ring.inst.GetColAreaInOctagon_OutOfRing(this.PlObj.PlPos);
		VenueSetting venueSetting = Ring.inst.venueSetting;
		if (colAreaInOctagon_OutOfRing == AreaEnum.HCenter)
		{
			if (this.PlObj.PlPos.x > 0f)
			{
				this.padOn = PadBtnEnum.Dir_U;
			}
			else
			{
				this.padOn = PadBtnEnum.Dir_R;
			}
		}
		else if (colAreaInOctagon_OutOfRing == AreaEnum.RU)
		{
			if (venueSetting.runwayKind == RunwayKindEnum.Horizontal)
			{
				// Below the band, for example at (1.0, 0.9) since 0.9 < 0.958: when the collision
				// test hits, it holds Dir_LU and pushes Atk_L, otherwise Dir_U. Inside the band on
				// a horizontal runway, neither branch sets input.
				if (this.PlObj.PlPos.y < this.PlObj.PlPos.x - 0.041666664f)
				{
					if (Ring.inst.TestCollision_OutsideHorizontalRunway(0.062499996f, this.PlObj.PlPos))
					{
						this.padOn = PadBtnEnum.Dir_LU;
						this.padPush = PadBtnEnum.Atk_L;
					}
					else
					{
						this.padOn = PadBtnEnum.Dir_U;
					}
				}
				else if (this.PlObj.PlPos.y > this.PlObj.PlPos.x + 0.041666664f)
				{
					if (Ring.inst.TestCollision_OutsideHorizontalRunway(0.062499996f, this.PlObj.PlPos))
					{
						this.padOn = PadBtnEnum.Dir_RD;
						this.padPush = PadBtnEnum.Atk_L;
					}
					else
					{
						this.padOn = PadBtnEnum.Dir_R;
					}
				}
			}
			else if (this.PlObj.PlPos.y < this.PlObj.PlPos.x - 0.041666664f)
			{
				this.padOn = PadBtnEnum.Dir_U;
			}
			else if (this.PlObj.PlPos.y > this.PlObj.PlPos.x + 0.041666664f)
			{
				this.padOn = PadBtnEnum.Dir_R;
			}
			else
			{
				this.padOn = PadBtnEnum.Dir_RU;
			}
		}
		else if (colAreaInOctagon_OutOfRing == AreaEnum.RD)
		{
			this.padOn = PadBtnEnum.Dir_U;
		}
		else
		{
			this.padOn = PadBtnEnum.Dir_R;
		}
	}
	/// <summary>
	/// Handles the floor outside the ring. The order is gates, weapon decision, taking out a
	/// weapon, returning to the ring, intruder runway routing, resting on low BP, and chasing. Each
	/// stage that claims the frame returns true even when it set no input, which blocks the stages
	/// after it.
	/// </summary>
	private bool ProcessOutOfRing()
	{
		VenueSetting venueSetting = Ring.inst.venueSetting;
		if (this.PlObj.Zone != ZoneEnum.OutOfRing)
		{
			return false;
		}
		if (this.PlObj.State == PlStateEnum.Grapple)
		{
			return false;
		}
		if (this.PlObj.State == PlStateEnum.MoveToRing)
		{
			return false;
		}
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		if (!enemy)
		{
			return false;
		}
		AreaEnum myArea = Ring.inst.GetColAreaInRhombus_AroundRing(this.PlObj.PlPos);
		AreaEnum targetArea = Ring.inst.GetColAreaInRhombus_AroundRing(enemy.PlPos);
		this.isThrowOppopnentToRope = false;
		AIParam aiParam = this.PlObj.WresParam.aiParam;
		// takeOutWeaponSeq moves off DoCheck on the first roll against aiParam.takeWeapon, so the
		// roll is not repeated while nothing sets DoCheck again. Holding a weapon, or finding no
		// free weapon slot, forces DoneCheck.
		if (this.PlObj.weaponIdx < 0 && WeaponMan.inst.GetEmptyWork() != -1)
		{
			if (this.takeOutWeaponSeq == PlayerController_AI.TakeOutWreaponSeq.DoCheck)
			{
				if (MatchMisc.mRate100Check(aiParam.takeWeapon))
				{
					this.takeOutWeaponSeq = PlayerController_AI.TakeOutWreaponSeq.TakeOut;
				}
				else
				{
					this.takeOutWeaponSeq = PlayerController_AI.TakeOutWreaponSeq.DoneCheck;
				}
			}
		}
		else
		{
			this.takeOutWeaponSeq = PlayerController_AI.TakeOutWreaponSeq.DoneCheck;
		}
		PlayerStatusData playerStatusData = PlayerStatusDataMan.GetPlayerStatusData(this.PlObj.State);
		// While TakeOut lasts, the frame is always claimed. Run is pushed only when
		// TryToReturnToRing succeeds and the current state is controllable.
		if (this.takeOutWeaponSeq == PlayerController_AI.TakeOutWreaponSeq.TakeOut)
		{
			// Forced control blocks the return, unless there is none or the wrestler is in no pin
			// or submission.
			if (this.PlObj.forceControl == ForceCtrlEnum.None || (!this.PlObj.isPinfallAtk && !this.PlObj.isPinfallDef && !this.PlObj.isSubmissionAtk && !this.PlObj.isSubmissionDef))
			{
				if (this.TryToReturnToRing() && playerStatusData.controllable)
				{
					this.padPush = PadBtnEnum.Run;
				}
			}
			return true;
		}
		// When the wrestler is under forced control, the frame is claimed with no input. The |= on
		// Atk_M keeps the Atk_L push and adds a held and pushed Atk_M for a wrestler attacking a
		// pin or submission.
		if (this.ShouldReturnToRing())
		{
			if (this.PlObj.forceControl == ForceCtrlEnum.None)
			{
				if (this.TryToReturnToRing() && playerStatusData.controllable)
				{
					this.padPush = PadBtnEnum.Atk_L;
				}
				if (this.PlObj.isPinfallAtk || this.PlObj.isSubmissionAtk)
				{
					this.padPush |= PadBtnEnum.Atk_M;
					this.padOn |= PadBtnEnum.Atk_M;
				}
			}
			return true;
		}
		// An intruder whose target is not on a runway, stage or entrance falls through to the
		// chase check instead of resting.
		if (this.PlObj.isIntruder)
		{
			if (enemy.Zone == ZoneEnum.HorizontalRunway || enemy.Zone == ZoneEnum.SlopeRunway || enemy.Zone == ZoneEnum.Stage || enemy.Zone == ZoneEnum.StageEntrance)
			{
				this.GenKeyData_OutOfRingToRunway();
				return true;
			}
		}
		else if (enemy.Zone != ZoneEnum.OutOfRing && this.PlObj.BP < 32768 + aiParam.discreation * 163)
		{
			// Rest threshold: discreation 50 gives 32768 + 8150 = 40918, so BP below that rests
			// while the target is not on the floor.
			this.padOn = PadBtnEnum.Rest;
			return true;
		}
		// Chases only when the areas differ and the gap on both axes exceeds 0.67. A gap of 1.0 on
		// x but 0.5 on y returns false.
		if (targetArea != myArea && Mathf.Abs(this.PlObj.PlPos.x - enemy.PlPos.x) > 0.67f && Mathf.Abs(this.PlObj.PlPos.y - enemy.PlPos.y) > 0.67f)
		{
			if (venueSetting.runwayKind == RunwayKindEnum.Horizontal)
			{
				this.ChaceOpponent_OutOfRing_HorizontalRunway();
			}
			else
			{
				this.ChaceOpponent_OutOfRing();
			}
			return true;
		}
		return false;
	}
	/// <summary>
	/// Lets the AI leave the apron to dive from a corner post onto a target held piggyback. This
	/// needs cut play, no battle royal, cooperation above 20, a ring kind other than Landmine, and
	/// a corner post action type. The first equipped skill in slots 19 to 22 with anmType
	/// Dive_DoubleImpact_Single is chosen. It then sets nextSkill and starts
	/// AscendCornerPost_FromApron.
	/// </summary>
	private bool Process_InApron_DiveToPiggyback()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		AIParam aiParam = this.PlObj.WresParam.aiParam;
		VenueSetting venueSetting = Ring.inst.venueSetting;
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		if (!matchSetting.isCutPlay)
		{
			return false;
		}
		if (matchSetting.BattleRoyalKind != BattleRoyalKindEnum.OFF)
		{
			return false;
		}
		if (aiParam.cooperation <= 20)
		{
			return false;
		}
		if (venueSetting.ringKind == RingKind.Landmine)
		{
			return false;
		}
		if (enemy.State != PlStateEnum.Piggyback_Def)
		{
			return false;
		}
		if (this.PlObj.WresParam.cornerPostActType == CornerPostActTypeEnum.None)
		{
			return false;
		}
		AreaEnum targetArea = Ring.inst.GetColAreaInRhombus_AroundRing(enemy.PlPos);
		SkillData skillData = null;
		SkillSlotEnum diveSkillSlot = SkillSlotEnum.Invalid;
		// skillData ends as the last skill examined, but it is read only when diveSkillSlot was
		// set, and the break makes it the matching skill at that point.
		for (int i = 0; i < 4; i++)
		{
			SkillSlotEnum skillSlot = (SkillSlotEnum)(19 + i);
			if (!this.PlObj.mEquExistCehck(skillSlot))
			{
				continue;
			}
			skillData = this.PlObj.GetSkillData_Equip(skillSlot, 0);
			if (skillData.anmType == SkillAnmTypeEnum.Dive_DoubleImpact_Single)
			{
				diveSkillSlot = skillSlot;
				break;
			}
		}
		if (diveSkillSlot == SkillSlotEnum.Invalid)
		{
			return false;
		}
		// Any of the eight player slots that is present, awake, and already climbing from the
		// apron or standing for a corner dive cancels this, so two dives never start together.
		for (int j = 0; j < 8; j++)
		{
			Player pl = PlayerMan.inst.GetPlObj(j);
			if (!pl)
			{
				continue;
			}
			if (pl.isSleep)
			{
				continue;
			}
			if (pl.plCont_AI.aiAct == AIActEnum.AscendCornerPost_FromApron || pl.plCont_AI.aiAct == AIActEnum.CornerDive_Stand)
			{
				return false;
			}
		}
		CornerPostEnum post;
		// The post is on the target's side: Left for LU or LD, Right otherwise.
		if (targetArea != AreaEnum.LU && targetArea != AreaEnum.LD)
		{
			post = CornerPostEnum.Right;
		}
		else
		{
			post = CornerPostEnum.Left;
		}
		// Any PostUse entry of 0 or more blocks the dive; only a negative entry lets it continue.
		if (Ring.inst.PostUse[(int)post] >= 0)
		{
			return false;
		}
		// Scales the skill's range: a flyRangeDist of 96 becomes about 2.0.
		float flyRange = skillData.flyRangeDist * 0.020833332f;
		if (!this.CheckWithinRange_DiveFromCorner(this.PlObj.TargetPlIdx, post, flyRange))
		{
			return false;
		}
		this.nextSkill = diveSkillSlot;
		this.SetAIAct(AIActEnum.AscendCornerPost_FromApron, 512);
		return true;
	}
	/// <summary>
	/// Drops from the apron to the floor toward the target with the outward key and an Atk_M push.
	/// On a horizontal runway while in RU, it first moves along the apron until it is more than 0.1
	/// clear of the runway's intercept line on the side it wants.
	/// </summary>
	private void ApronToOutOfRing_ToChaceOpponent()
	{
		VenueSetting venueSetting = Ring.inst.venueSetting;
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		AreaEnum myArea = Ring.inst.GetColAreaInRhombus_AroundRing(this.PlObj.PlPos);
		AreaEnum targetArea = Ring.inst.GetColAreaInRhombus_AroundRing(enemy.PlPos);
		if (venueSetting.runwayKind == RunwayKindEnum.Horizontal && myArea == AreaEnum.RU)
		{
			// Lower side is chosen when the target is in LD or RD, or in RU below the line y = x.
			int goLowerSide = 0;
			if (targetArea == AreaEnum.LD || targetArea == AreaEnum.RD)
			{
				goLowerSide = 1;
			}
			else if (targetArea == AreaEnum.RU && enemy.PlPos.y < enemy.PlPos.x)
			{
				goLowerSide = 1;
			}
			if (goLowerSide == 0)
			{
				if (this.PlObj.PlPos.y > this.PlObj.PlPos.x + Ring.inst.colData_HorizontalRunway.intercept_Outside_LU + 0.1f)
				{
					this.padOn = MatchData.DirKey_ToOutside[(int)myArea];
					this.padPush = PadBtnEnum.Atk_M;
				}
				else
				{
					this.padOn = PadBtnEnum.Dir_L;
				}
			}
			else if (this.PlObj.PlPos.y < this.PlObj.PlPos.x + Ring.inst.colData_HorizontalRunway.intercept_Outside_RD - 0.1f)
			{
				this.padOn = MatchData.DirKey_ToOutside[(int)myArea];
				this.padPush = PadBtnEnum.Atk_M;
			}
			else
			{
				this.padOn = PadBtnEnum.Dir_D;
			}
		}
		else
		{
			this.padOn = MatchData.DirKey_ToOutside[(int)myArea];
			this.padPush = PadBtnEnum.Atk_M;
		}
	}
	/// <summary>
	/// Sends an intruder on the apron toward a horizontal runway; with any other runway kind it
	/// sets nothing. In RU it holds Dir_D above the upper intercept line, Dir_L below the lower
	/// one, and Dir_RU between them. From any other area it leaves the apron outward.
	/// </summary>
	private void ApronToHorizontalRunway()
	{
		VenueSetting venueSetting = Ring.inst.venueSetting;
		if (venueSetting.runwayKind != RunwayKindEnum.Horizontal)
		{
			return;
		}
		AreaEnum myArea = Ring.inst.GetColAreaInRhombus_AroundRing(this.PlObj.PlPos);
		if (myArea == AreaEnum.RU)
		{
			if (this.PlObj.PlPos.y > this.PlObj.PlPos.x + Ring.inst.colData_HorizontalRunway.intercept_Outside_LU - 0.1f)
			{
				this.padOn = PadBtnEnum.Dir_D;
			}
			else if (this.PlObj.PlPos.y < this.PlObj.PlPos.x + Ring.inst.colData_HorizontalRunway.intercept_Outside_RD + 0.1f)
			{
				this.padOn = PadBtnEnum.Dir_L;
			}
			else
			{
				this.padOn = PadBtnEnum.Dir_RU;
			}
		}
		else
		{
			this.padOn = MatchData.DirKey_ToOutside[(int)myArea];
			this.padPush = PadBtnEnum.Atk_M;
		}
	}
	/// <summary>
	/// Decides whether a standby tag partner on the apron should come in. After the gates it fires
	/// on any one trigger: its own legal partner's HP is low, the enemy team is ready to sally
	/// while the target's HP + SP is under 20480, the target is on the floor with HP under 49152 -
	/// discreation * 163, or the target is held from behind and no teammate is already acting.
	/// </summary>
	private bool IsSally()
	{
		AIParam aiParam = this.PlObj.WresParam.aiParam;
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		if (!this.PlObj.isTagPartnerStandby)
		{
			return false;
		}
		if (this.PlObj.State > PlStateEnum.NormalAnm)
		{
			return false;
		}
		if (this.ComCutWait != 0)
		{
			return false;
		}
		if (aiParam.cooperation <= 5)
		{
			return false;
		}
		if (enemy.State == PlStateEnum.Piggyback_Def)
		{
			return false;
		}
		Player ally = null;
		// This finds the teammate who holds the right to be in the match. If none has it, ally
		// ends as the last player looked at in the group.
		for (int i = this.PlObj.MyGroupPlIdx_Start; i < this.PlObj.MyGroupPlIdx_End; i++)
		{
			ally = PlayerMan.inst.GetPlObj(i);
			if (ally)
			{
				if (ally.hasRight)
				{
					break;
				}
			}
		}
		bool enemyReadyToSally = false;
		for (int j = this.PlObj.EnemyGroupPlIdx_Start; j < this.PlObj.EnemyGroupPlIdx_End; j++)
		{
			Player enemyPl = PlayerMan.inst.GetPlObj(j);
			if (enemyPl)
			{
				if (enemyPl.isReadyToSally)
				{
					enemyReadyToSally = true;
					break;
				}
			}
		}
		// With cooperation 50, the threshold is 8192 + 10000 = 18192.
		if (ally.HP < 8192 + aiParam.cooperation * 200)
		{
			return true;
		}
		if (enemyReadyToSally)
		{
			if (enemy.HP + enemy.SP < 20480f)
			{
				return true;
			}
		}
		if (enemy.Zone == ZoneEnum.OutOfRing && enemy.HP < 49152 - aiParam.discreation * 163)
		{
			return true;
		}
		// The back-hold trigger yields when any group member is readying, pushing a button or
		// sallying, so only one partner answers.
		if (enemy.State == PlStateEnum.BackHeld_Def)
		{
			for (int k = this.PlObj.MyGroupPlIdx_Start; k < this.PlObj.MyGroupPlIdx_End; k++)
			{
				Player mate = PlayerMan.inst.GetPlObj(k);
				if (mate)
				{
					if (mate.isReadyToSally || mate.plCont_AI.padPush != PadBtnEnum.None || mate.isSallying)
					{
						return false;
					}
				}
			}
			return true;
		}
		return false;
	}
	/// <summary>
	/// Runs only when IsSally agrees. A target in the ring or on the horizontal runway draws an
	/// entry from the apron toward the inside with Atk_M. A target on the floor draws the
	/// apron-to-floor chase. Any other zone sets nothing.
	/// </summary>
	private void Process_Sally_InApron()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		AreaEnum myArea = Ring.inst.GetColAreaInRhombus_AroundRing(this.PlObj.PlPos);
		if (!this.IsSally())
		{
			return;
		}
		if (enemy.Zone == ZoneEnum.InRing || enemy.Zone == ZoneEnum.HorizontalRunway)
		{
			this.padOn = MatchData.DirKey_ToInside[(int)myArea];
			this.padPush = PadBtnEnum.Atk_M;
		}
		else if (enemy.Zone == ZoneEnum.OutOfRing)
		{
			this.ApronToOutOfRing_ToChaceOpponent();
		}
	}
	/// <summary>
	/// Handles the apron while no AI act is running and outside a grapple. A corner dive attempt
	/// comes first. Once on the apron the method claims every frame, so no later handler runs for
	/// an apron wrestler.
	/// </summary>
	private bool Process_InApron()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		if (this.PlObj.Zone != ZoneEnum.Apron)
		{
			return false;
		}
		if (this.aiAct != AIActEnum.DoNothing)
		{
			return false;
		}
		if (this.aiAct == AIActEnum.FlyFromApronToRing)
		{
			return false;
		}
		if (this.PlObj.State == PlStateEnum.Grapple)
		{
			return false;
		}
		this.isThrowOppopnentToRope = false;
		if (this.Process_InApron_DiveToPiggyback())
		{
			return true;
		}
		// A legal, sallying or intruding wrestler picks a move only at state NormalAnm or below,
		// but the frame is claimed either way.
		if (this.PlObj.hasRight || this.PlObj.isSallying || this.PlObj.isIntruder)
		{
			if (this.PlObj.State <= PlStateEnum.NormalAnm)
			{
				if (enemy.Zone == ZoneEnum.Apron)
				{
					// When _ApronAtcChk returns 0, the wrestler attacks the target on the apron;
					// any other value sends the wrestler back into the ring.
					if (this._ApronAtcChk() == 0)
					{
						this.padPush = PadBtnEnum.Atk_M;
					}
					else
					{
						this.FromApronToRing();
					}
				}
				else if (enemy.Zone == ZoneEnum.OutOfRing || enemy.Zone == ZoneEnum.SlopeRunway || enemy.Zone == ZoneEnum.Stage)
				{
					this.ApronToOutOfRing_ToChaceOpponent();
				}
				else if (enemy.Zone == ZoneEnum.HorizontalRunway)
				{
					if (this.PlObj.isIntruder)
					{
						this.ApronToHorizontalRunway();
					}
					else
					{
						this.FromApronToRing();
					}
				}
				else
				{
					this.FromApronToRing();
				}
			}
			return true;
		}
		this.Process_Sally_InApron();
		return true;
	}
	/// <summary>
	/// Plays Performance4 once for the winner or the winner's partner. It waits until the state is
	/// Stand or lower, and doneVictoryPerformance stops any repeat.
	/// </summary>
	private bool Process_AfterVictory()
	{
		if (this.doneVictoryPerformance)
		{
			return false;
		}
		if (!MatchMain.inst.isMatchEnd)
		{
			return false;
		}
		if (this.PlObj.State > PlStateEnum.Stand)
		{
			return false;
		}
		ResultPosition resultPosition = MatchEvaluation.inst.PlResult[this.PlObj.PlIdx].resultPosition;
		if (resultPosition == ResultPosition.Winner)
		{
			this.padPush = PadBtnEnum.Performance4;
			this.padOn = PadBtnEnum.None;
			this.doneVictoryPerformance = true;
			return true;
		}
		if (resultPosition == ResultPosition.Winner_Partner)
		{
			this.padPush = PadBtnEnum.Performance4;
			this.padOn = PadBtnEnum.None;
			this.doneVictoryPerformance = true;
			return true;
		}
		return false;
	}
	/// <summary>
	/// Once the match has ended this always returns true and claims every frame. Heels skip the
	/// delayed pin or submission release. A wrestler on a corner post pushes down.
	/// </summary>
	private bool Process_AfterMatchEnd()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		if (!MatchMain.inst.isMatchEnd)
		{
			return false;
		}
		if (this.PlObj.WresParam.fightStyle != FightStyleEnum.Heel && this.EndFallSubmission_Won())
		{
			return true;
		}
		if (this.PlObj.Zone == ZoneEnum.OnCornerPost)
		{
			this.padPush = PadBtnEnum.Dir_D;
			return true;
		}
		// Only against an AI-controlled target, in a grapple: normal, corner and apron-outside
		// grapples are broken at once by a state change and the Grapple_Cut animation, while the
		// listed positions push Atk_L. Other grapple types get nothing.
		if (enemy.plController.kind == PlayerControllerKind.AI && this.PlObj.State == PlStateEnum.Grapple)
		{
			switch (this.PlObj.grappleType)
			{
			case GrappleTypeEnum.Normal:
			case GrappleTypeEnum.Corner:
			case GrappleTypeEnum.Apron_Outside:
				this.PlObj.ChangeState(PlStateEnum.NormalAnm);
				this.PlObj.animator.ReqBasicAnm(BasicSkillEnum.Grapple_Cut, true, this.PlObj.TargetPlIdx);
				break;
			case GrappleTypeEnum.Back_Atk:
			case GrappleTypeEnum.Front_OnCorner_Def:
			case GrappleTypeEnum.Back_OnCorner_Def:
			case GrappleTypeEnum.Front_2Platoon_Def:
			case GrappleTypeEnum.Back_2Platoon_Def:
			case GrappleTypeEnum.Front_3Platoon_Def:
			case GrappleTypeEnum.Back_3Platoon_Def:
			case GrappleTypeEnum.Corner_2Platoon:
			case GrappleTypeEnum.Corner_3Platoon:
			case GrappleTypeEnum.Mount_Def:
			case GrappleTypeEnum.Gaburi_Atk:
			case GrappleTypeEnum.BackMount_Atk:
				this.padPush = PadBtnEnum.Atk_L;
				break;
			}
		}
		return true;
	}
	/// <summary>
	/// Pushes Run to drop the held weapon once the referee is counting a weapon foul on this
	/// wrestler and the count reaches 4.
	/// </summary>
	private bool Process_DropWeapon()
	{
		if (this.PlObj.weaponIdx < 0)
		{
			return false;
		}
		Referee refereeObj = RefereeMan.inst.GetRefereeObj();
		if (!refereeObj)
		{
			return false;
		}
		if (refereeObj.TargetPlIdx != this.PlObj.PlIdx)
		{
			return false;
		}
		if (refereeObj.State != RefeStateEnum.FoulCount_Weapon)
		{
			return false;
		}
		if (refereeObj.RefeCount < 4)
		{
			return false;
		}
		this.padPush = PadBtnEnum.Run;
		return true;
	}
	/// <summary>
	/// Escapes a pin by holding Atk_M and pushing it on the frames the table marks. The table is
	/// built on first use by any of the mashing handlers and then shared.
	/// </summary>
	private bool Process_PinfallDef()
	{
		if (!this.PlObj.isPinfallDef)
		{
			return false;
		}
		if (this.PlObj.isLose)
		{
			return false;
		}
		if (!this.initializedRapidPushTbl)
		{
			this.MakeRapidPushTbl();
			this.initializedRapidPushTbl = true;
		}
		// frmCnt % 60 repeats the pattern every 60 counts; frmCnt 125 reads entry 5.
		if (this.rapidPushTbl[this.frmCnt % 60])
		{
			this.padPush = PadBtnEnum.Atk_M;
		}
		this.padOn = PadBtnEnum.Atk_M;
		return true;
	}
	/// <summary>
	/// Endures a submission by holding Rest and pushing Dir_R on the frames the table marks; a
	/// wrestler who has lost returns false.
	/// </summary>
	private bool Process_SubmissionDef()
	{
		if (!this.PlObj.isSubmissionDef)
		{
			return false;
		}
		if (this.PlObj.isLose)
		{
			return false;
		}
		if (!this.initializedRapidPushTbl)
		{
			this.MakeRapidPushTbl();
			this.initializedRapidPushTbl = true;
		}
		this.padOn = PadBtnEnum.Rest;
		if (this.rapidPushTbl[this.frmCnt % 60])
		{
			this.padPush = PadBtnEnum.Dir_R;
		}
		return true;
	}
	/// <summary>
	/// Releases a won pin or submission after a delay. endFallTimer is -1 when idle. The first
	/// qualifying call sets it to 60, and each later call lowers it. On the 61st straight call it
	/// reaches 0, is reset, and Atk_M is pushed. Any call where the hold or the win condition fails
	/// resets the timer to -1.
	/// </summary>
	private bool EndFallSubmission_Won()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		if (!enemy)
		{
			return false;
		}
		if (this.PlObj.isPinfallAtk || this.PlObj.isSubmissionAtk)
		{
			if (enemy.isLose || enemy.isKO)
			{
				if (this.endFallTimer < 0)
				{
					this.endFallTimer = 60;
				}
				else
				{
					this.endFallTimer--;
					if (this.endFallTimer <= 0)
					{
						this.endFallTimer = -1;
						this.padPush = PadBtnEnum.Atk_M;
						return true;
					}
				}
			}
			else
			{
				this.endFallTimer = -1;
			}
		}
		else
		{
			this.endFallTimer = -1;
		}
		return false;
	}
	/// <summary>
	/// Mashes Dir_R from the shared table while in a contest of strength.
	/// </summary>
	private bool Process_ContestOfStrength()
	{
		if (this.PlObj.State != PlStateEnum.ContestOfStrength)
		{
			return false;
		}
		if (!this.initializedRapidPushTbl)
		{
			this.MakeRapidPushTbl();
			this.initializedRapidPushTbl = true;
		}
		if (this.rapidPushTbl[this.frmCnt % 60])
		{
			this.padPush = PadBtnEnum.Dir_R;
		}
		return true;
	}
	/// <summary>
	/// Mashes Atk_L from the shared table during an exchange of strikes.
	/// </summary>
	private bool Process_ExchangeOfStriking()
	{
		if (this.PlObj.State != PlStateEnum.ExchangeOfStriking)
		{
			return false;
		}
		if (!this.initializedRapidPushTbl)
		{
			this.MakeRapidPushTbl();
			this.initializedRapidPushTbl = true;
		}
		if (this.rapidPushTbl[this.frmCnt % 60])
		{
			this.padPush = PadBtnEnum.Atk_L;
		}
		return true;
	}
	/// <summary>
	/// May start the FoxSleep act while getting up: it needs no running act, the same zone as the
	/// target, a distance of at most 1.5, a roll against the COM level's probability, a stand-up
	/// animation below form index 4, and the target starting one of the listed stand or run slot
	/// skills.
	/// </summary>
	private void Check_FoxSleep()
	{
		Player enemy = PlayerMan.inst.GetPlObj(this.PlObj.TargetPlIdx);
		if (!this.PlObj.isPossibleFoxSleep)
		{
			return;
		}
		if (this.aiAct != AIActEnum.DoNothing)
		{
			return;
		}
		if (this.PlObj.Zone != enemy.Zone)
		{
			return;
		}
		if (this.PlObj.DistanceToTarget > 1.5f)
		{
			return;
		}
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		COMLevelData comLevelData = COMLevelDataManager.inst.GetCOMLevelData(matchSetting.ComLevel);
		if (!MatchMisc.mRate100Check(comLevelData.foxSleepProbability))
		{
			return;
		}
		if (this.PlObj.animator.BasicSkillID != BasicSkillEnum.StandUp_OnBack && this.PlObj.animator.BasicSkillID != BasicSkillEnum.StandUp_OnFace)
		{
			return;
		}
		if (this.PlObj.animator.currentFormIdx >= 4)
		{
			return;
		}
		if (enemy.animator.AnmReqType != AnmReqTypeEnum.SlotSkill)
		{
			return;
		}
		if (enemy.animator.SkillSlotID != SkillSlotEnum.Stand_X && enemy.animator.SkillSlotID != SkillSlotEnum.Stand_A && enemy.animator.SkillSlotID != SkillSlotEnum.Stand_B_LR && enemy.animator.SkillSlotID != SkillSlotEnum.Stand_B && enemy.animator.SkillSlotID != SkillSlotEnum.Stand_XA && enemy.animator.SkillSlotID != SkillSlotEnum.Run_X && enemy.animator.SkillSlotID != SkillSlotEnum.Run_A)
		{
			return;
		}
		this.SetAIAct(AIActEnum.FoxSleep, 64);
	}
	/// <summary>
	/// Refreshes per-call state. It takes the grapple result from the network online or from
	/// GrappleHost offline. notDisturbTime counts calls since this wrestler last disturbed the
	/// referee, and notDisturbTime_AllSecond counts calls since any player did. It also stores this
	/// call's octagon and rhombus areas.
	/// </summary>
	private void Prepare()
	{
		if (GlobalParam.flg_IsOnline)
		{
			this.grappleResult = MonoSingleton<Network>.instance.GetGrappleResult(this.plIdx);
		}
		else
		{
			this.grappleResult = GrappleHost.inst.GetGrappleResult_ForOfflineTest(this.plIdx);
		}
		if (this.PlObj.State == PlStateEnum.DisturbingReferee)
		{
			this.notDisturbTime = 0;
		}
		else
		{
			this.notDisturbTime++;
		}
		if (PlayerMan.inst.GetDisturbingPlayer() >= 0)
		{
			this.notDisturbTime_AllSecond = 0;
		}
		else
		{
			this.notDisturbTime_AllSecond++;
		}
		this.area_InOctagon = Ring.inst.GetColAreaInOctagon_InRing(this.PlObj.PlPos);
		this.area_InRhombus = Ring.inst.GetColAreaInRhombus_AroundRing(this.PlObj.PlPos);
	}
	/// <summary>
	/// Sends grapple input along the same online or offline route that Prepare reads results from.
	/// </summary>
	public override void SendGrappleInputInfoToHost(GrappleInput gi)
	{
		if (GlobalParam.flg_IsOnline)
		{
			MonoSingleton<Network>.instance.SendGrappleInputInfo(this.plIdx, gi);
		}
		else
		{
			GrappleHost.inst.SendGrappleInputInfo_ForOfflineTest(this.plIdx, gi);
		}
	}
}
