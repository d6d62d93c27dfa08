using UnityEngine;

/// <summary>
/// The part of the player that runs the match: its state machine over PlStateEnum on the skill
/// data, hits, damage, stamina and down time, and the members MatchMain, MatchMisc, the Referee,
/// the AI and the cut scenes call.
/// </summary>
public partial class Player : MonoBehaviour
{
	/// <summary>
	/// Status flags 2 (Player.Status2).
	/// </summary>
	[System.Flags]
	public enum Status2Flags
	{
		None = 0,
		WREQUEST = 0x1,		///< 技をかけられる要求
	}

	/// <summary>
	/// Moves whose hits are counted for each player (PlayerMatchResult.skillHitCnt, 91 slots), which
	/// the cut scenes and the announcer read.
	/// </summary>
	public enum SkillID
	{
		Lariat_S,
		Lariat_L,
		DropKick_S,
		DropKick_L,
		DDT_S,
		DDT_L,
		SlamerCannonball_S,
		SlamerCannonball_L,
		GiantSwing_S,
		GiantSwing_L,
		F5_S,
		F5_L,
		JumpSomasault_S,
		JumpSomasault_L,
		JumpSomasault_IG_S,
		JumpSomasault_IG_L,
		ToppingToe_S,
		ToppingToe_L,
		ToppingToe_IG_S,
		ToppingToe_IG_L,
		Urakenchop_S,
		TrioArtemisPro_D,
		TrioArtemisPro_L,
		SidewaysPileDriver,
		AxeBombeyStroker,
		KneeAttack_L_Normal,
		DashChop_L,
		DashChop_H,
		KneeAttack_U_C,
		KneeAttack_Pro_H_C,
		RetherLariat_C,
		JumpKickPro_L,
		DrivingHead_L,
		SplashMontange_L,
		Avalanche_D,
		Golden_Net,
		Hell_Flame,
		Hell_Flame_Kick,
		Hell_Flame_2,
		Final_Hell_Flame,
		Final_Atomic_Heat,
		Max
	}

	/// <summary>
	/// Size of one dot of the form data in match units (a form offset of 48 dots moves 1.0).
	/// </summary>
	public const float ONE_METER_DOT_NUM = 0.020833332f;

	private const float WalkSpeed = 0.025f;			///< 歩き速度（1フレーム）
	private const float RunSpeed = 0.0625f;			///< 走り速度（1フレーム）
	private const int GrappleJudgeFrm = 8;			///< グラップル成立からボタン受付までのフレーム
	private const int GrappleBreakFrm = 90;			///< 誰もボタンを押さなければ離れる
	private const float PinEscapeNeed = 8192f;		///< フォール返しに必要な値
	private const int StandStunTime = 90;			///< ふらふら状態の標準時間

	private int grappleFrm;							///< グラップル経過フレーム
	private bool isGrappleHost;						///< 自分から組みに行った
	private float escapePoint;						///< フォール・捕獲技から逃れる蓄積値

	#region 毎フレーム

	/// <summary>
	/// One frame of the player: reads the controller (or the forced control), looks for the
	/// target, runs the state and advances the animation, then walks it over a zone's edge
	/// (MatchMain then keeps it on the terrain).
	/// </summary>
	public void UpdatePlayer()
	{
		FrameInit();
		ReadPad();
		GatherInformation();
		UpdateTimers();

		if (isPinfallDef || isSubmissionDef)
		{
			Process_EscapeFromHold();
		}
		else if ((isPinfallAtk || isSubmissionAtk) && (padPush & PadBtnEnum.Atk_M) != 0 && GetTarget() != null)
		{
			GetTarget().animator.isReqAnmLoopEnd = true;	// the holder lets go (the AI pushes Atk_M for it)
		}

		switch (State)
		{
		case PlStateEnum.Free:
		case PlStateEnum.Stand:
		case PlStateEnum.Walk:
		case PlStateEnum.Run:
		case PlStateEnum.ForceRun:
			Process_Controllable();
			break;
		case PlStateEnum.Grapple:
			Process_Grapple();
			break;
		case PlStateEnum.Down_FaceUp:
		case PlStateEnum.Down_FaceDown:
			Process_Down();
			break;
		case PlStateEnum.Stun:
		case PlStateEnum.Gloggy:
			Process_Stun();
			break;
		default:
			if (animator.CurrentSkill != null && animator.IsAnmComplete() && !isPinfallAtk && !isSubmissionAtk && !isPinfallDef && !isSubmissionDef)
			{
				EndAnimation();
			}
			break;
		}

		// MatchMain then keeps the player on the terrain (ResolveTerrainCollision).
		animator.UpdateAnimation();
		WalkOverZoneEdge();
	}

	/// <summary>
	/// Animation only, for the menus and the move viewer: a finished move goes back to standing.
	/// </summary>
	public void UpdatePlayer_ForMenu()
	{
		if (animator.CurrentSkill != null && animator.IsAnmComplete() && State == PlStateEnum.NormalAnm)
		{
			WrestlerStand();
		}
		animator.UpdateAnimation();
	}

	void ReadPad()
	{
		if (requestedForceControl != ForceCtrlEnum.None && IsControllableState())
		{
			Start_ForceControl(requestedForceControl);
			requestedForceControl = ForceCtrlEnum.None;
		}

		if (forceControl != ForceCtrlEnum.None)
		{
			plForcedController.MakeKeyData_ForceControl(out padOn, out padPush);
			if (plForcedController.IsComplete())
			{
				End_ForceControl();
			}
			return;
		}

		if (plController != null)
		{
			padOn = plController.padOn;
			padPush = plController.padPush;
		}
		else
		{
			padOn = PadBtnEnum.None;
			padPush = PadBtnEnum.None;
		}
	}

	void UpdateTimers()
	{
		if (penaltyTime > 0) penaltyTime--;
		if (UkeBonusTime > 0) UkeBonusTime--;
		if (intrusionTimer > 0) intrusionTimer--;
		if (invisibleTimer > 0)
		{
			invisibleTimer--;
			if (invisibleTimer == 0) SetInvisibleTimer(0);
		}
	}

	bool IsControllableState()
	{
		PlayerStatusData psd = PlayerStatusDataMan.GetPlayerStatusData(State);
		return psd != null && psd.controllable;
	}

	/// <summary>
	/// Picks the nearest opponent who is still in the match as the target and counts where the
	/// friends and opponents are.
	/// </summary>
	public void GatherInformation()
	{
		float best = float.MaxValue;
		int best_idx = -1;
		FriendAllZone = 0;
		nearestFriendInSameZone = -1;
		for (int z = 0; z < EnemyOutZone.Length; ++z) EnemyOutZone[z] = 0;

		float best_friend = float.MaxValue;
		for (int i = 0; i < 8; ++i)
		{
			if (i == PlIdx) continue;
			Player pl = PlayerMan.inst.GetPlObj(i);
			if (pl == null || pl.isSleep) continue;

			float d = ((Vector2)pl.PlPos - (Vector2)PlPos).magnitude;
			distList[i] = d;

			bool enemy = (i >= EnemyGroupPlIdx_Start && i < EnemyGroupPlIdx_End) || pl.Group != Group;
			if (!enemy)
			{
				FriendAllZone++;
				if (pl.Zone == Zone && d < best_friend)
				{
					best_friend = d;
					nearestFriendInSameZone = i;
				}
				continue;
			}

			if (pl.Zone != ZoneEnum.InRing && (int)pl.Zone < EnemyOutZone.Length)
			{
				EnemyOutZone[(int)pl.Zone]++;
			}

			if (pl.isLose) continue;
			if (d < best)
			{
				best = d;
				best_idx = i;
			}
		}

		PlayerStatusData psd = PlayerStatusDataMan.GetPlayerStatusData(State);
		if (best_idx >= 0 && (psd == null || psd.updateTarget))
		{
			TargetPlIdx = best_idx;
		}

		Player tgt = PlayerMan.inst.GetPlObj(TargetPlIdx);
		if (tgt != null && TargetPlIdx != PlIdx)
		{
			Vector2 v = (Vector2)tgt.PlPos - (Vector2)PlPos;
			DistanceToTarget = v.magnitude;
			Distance2 = Mathf.Abs(v.x) + Mathf.Abs(v.y);
			Distance3 = Mathf.Abs(v.y);
		}
		else
		{
			DistanceToTarget = float.MaxValue;
			Distance2 = float.MaxValue;
			Distance3 = float.MaxValue;
		}
	}

	#endregion

	#region 状態処理

	void Process_Controllable()
	{
		Player tgt = GetTarget();

		// ターゲットの方を向く
		PlayerStatusData psd = PlayerStatusDataMan.GetPlayerStatusData(State);
		if (tgt != null && psd.autoChangeDir && State != PlStateEnum.Run && DistanceToTarget > 0.01f)
		{
			PlDir = MatchMisc.GetForwardPlDir((Vector2)PlPos, (Vector2)tgt.PlPos);
		}

		if ((padPush & (PadBtnEnum.Atk_L | PadBtnEnum.Atk_M)) != 0 && State != PlStateEnum.Run && ClimbOver(padPush))
		{
			return;
		}
		if ((padPush & PadBtnEnum.AllAtk) != 0 && StartAttack(padPush))
		{
			return;
		}
		if (StartPerformance(padPush))
		{
			return;
		}
		if ((padPush & PadBtnEnum.Fall) != 0 && StartPinfall())
		{
			return;
		}

		Vector2 v = Vector2.zero;
		if ((padOn & PadBtnEnum.AutoTarget) != 0 && tgt != null)
		{
			if (DistanceToTarget > GrappleDist * 0.75f)
				v = ((Vector2)tgt.PlPos - (Vector2)PlPos).normalized;
		}
		else if ((padOn & PadBtnEnum.SpMove) != 0 && tgt != null && DistanceToTarget > 0.0001f)
		{
			// With the special button held the directions are the target's: up towards it, down away,
			// left and right around it.
			Vector2 fwd = ((Vector2)tgt.PlPos - (Vector2)PlPos).normalized;
			Vector2 side = new Vector2(-fwd.y, fwd.x);
			if ((padOn & PadBtnEnum.Dir_U) != 0) v += fwd;
			if ((padOn & PadBtnEnum.Dir_D) != 0) v -= fwd;
			if ((padOn & PadBtnEnum.Dir_L) != 0) v += side;
			if ((padOn & PadBtnEnum.Dir_R) != 0) v -= side;
			if (v != Vector2.zero) v.Normalize();
		}
		else
		{
			if ((padOn & PadBtnEnum.Dir_L) != 0) v.x -= 1f;
			if ((padOn & PadBtnEnum.Dir_R) != 0) v.x += 1f;
			if ((padOn & PadBtnEnum.Dir_U) != 0) v.y += 1f;
			if ((padOn & PadBtnEnum.Dir_D) != 0) v.y -= 1f;
			if (v != Vector2.zero) v.Normalize();
		}

		if (State == PlStateEnum.Run || State == PlStateEnum.ForceRun)
		{
			// 走っている間は向いている方向へ進み、逆方向キーで止まる
			Vector2 run = PlDirToVector(PlDir);
			if (v != Vector2.zero && Vector2.Dot(v, run) < 0f)
			{
				ChangeState(PlStateEnum.Free);
				ReqStandAnm();
				return;
			}
			PlPos.x += run.x * RunSpeed;
			PlPos.y += run.y * RunSpeed;
			ReqBasicAnm_IfChanged(runAnmTbl[(int)PlDir]);
			if (Ring.inst != null && Zone == ZoneEnum.InRing && Ring.inst.TestCollision_OctagonEdge_InRing(0.05f, (Vector2)PlPos))
			{
				// ロープで跳ね返る
				reboundTimes++;
				PlDir = MatchMisc.ReversePlayerDir(PlDir);
			}
			return;
		}

		if ((padPush & PadBtnEnum.Run) != 0)
		{
			if (v != Vector2.zero) PlDir = MatchMisc.DirVecToPlDir(v);
			ChangeState(PlStateEnum.Run);
			ReqBasicAnm_IfChanged(runAnmTbl[(int)PlDir]);
			return;
		}

		if (v != Vector2.zero)
		{
			PlPos.x += v.x * WalkSpeed;
			PlPos.y += v.y * WalkSpeed;
			ChangeState(PlStateEnum.Walk);
			ReqBasicAnm_IfChanged(GetWalkAnm());
		}
		else
		{
			if (State != PlStateEnum.Stand) ChangeState(PlStateEnum.Free);
			ReqStandAnm();
		}
	}

	/// <summary>
	/// The climbing buttons with a direction, as the forced control and the AI press them: beside
	/// the ring, towards it, Atk_M climbs onto the apron and Atk_L straight into the ring; on the
	/// apron Atk_M steps through the ropes and Atk_L, outwards, drops to the floor; at the ropes,
	/// outwards, Atk_M steps onto the apron and Atk_L out to the floor; beside a level runway Atk_L
	/// climbs onto it.
	/// </summary>
	bool ClimbOver(PadBtnEnum push)
	{
		Ring r = Ring.inst;
		Vector2 p = PlPos, dir = Vector2.zero;
		if ((padOn & PadBtnEnum.Dir_L) != 0) dir.x -= 1f;
		if ((padOn & PadBtnEnum.Dir_R) != 0) dir.x += 1f;
		if ((padOn & PadBtnEnum.Dir_U) != 0) dir.y += 1f;
		if ((padOn & PadBtnEnum.Dir_D) != 0) dir.y -= 1f;
		bool l = (push & PadBtnEnum.Atk_L) != 0, in_dir = Vector2.Dot(dir, p) < 0f, out_dir = Vector2.Dot(dir, p) > 0f;
		ZoneEnum to = Zone;
		if (Zone == ZoneEnum.OutOfRing && in_dir && r.IsInsideAroundRing(p, 1f / 24f)) to = l ? ZoneEnum.InRing : ZoneEnum.Apron;
		else if (Zone == ZoneEnum.OutOfRing && l && r.TestCollision_OutsideHorizontalRunway(0.062499996f, p)) to = ZoneEnum.HorizontalRunway;
		else if (Zone == ZoneEnum.Apron && !l && in_dir) to = ZoneEnum.InRing;
		else if (Zone == ZoneEnum.Apron && l && out_dir) to = ZoneEnum.OutOfRing;
		else if (Zone == ZoneEnum.InRing && out_dir && r.TestCollision_OctagonEdge_InRing(1f / 48f, p)) to = l ? ZoneEnum.OutOfRing : ZoneEnum.Apron;
		if (to == Zone) return false;

		switch (to)
		{
		case ZoneEnum.InRing: p = r.TestCollision_InsideOctagon(p, r.colData_InsideRing); break;
		case ZoneEnum.Apron: p = r.TestCollision_InApron(p); break;
		case ZoneEnum.HorizontalRunway: p = r.TestCollision_InsideHorizontalRunway(p); break;
		default: p = r.TestCollision_OutsideRhombus(r.colData_AroundRing, p.x, p.y); break;
		}
		Zone = to;
		PlPos = new Vector3(p.x, p.y, to == ZoneEnum.OutOfRing ? Ring.Height_OutOfRingFloor : Ring.Height_RingFloor);
		return true;
	}

	/// <summary>
	/// Walking over a zone's edge: from the front of the stage onto its runway and back, down a
	/// sloping runway onto the floor (its height following the slope) and back, along a level
	/// runway onto the apron and back. Outside the runway's width the edges hold (the terrain).
	/// </summary>
	void WalkOverZoneEdge()
	{
		Ring r = Ring.inst;
		Vector2 p = PlPos;
		RunwayKindEnum kind = r.venueSetting.runwayKind;
		bool slope = kind == RunwayKindEnum.Slope;
		bool on_runway = slope ? !r.TestCollision_InsideSlopeRunway(p, 0) && !r.TestCollision_InsideSlopeRunway(p, 3)
			: !r.TestCollision_InsideHorizontalRunway(p, 0) && !r.TestCollision_InsideHorizontalRunway(p, 3);
		if (kind == RunwayKindEnum.None || !on_runway) return;

		ZoneEnum runway = slope ? ZoneEnum.SlopeRunway : ZoneEnum.HorizontalRunway;
		float floor_edge = r.colData_OutOfRing.y1 + r.colData_OutOfRing.x3;
		if (Zone == ZoneEnum.Stage && r.TestCollision_InsideStage(p, 2)) Zone = runway;
		else if (Zone == runway && (slope ? r.TestCollision_InsideSlopeRunway(p, 1) : r.TestCollision_InsideHorizontalRunway(p, 1))) Zone = ZoneEnum.Stage;
		else if (Zone == ZoneEnum.SlopeRunway && r.TestCollision_InsideSlopeRunway(p, 2)) Zone = ZoneEnum.OutOfRing;
		else if (Zone == ZoneEnum.OutOfRing && slope && p.y + p.x > floor_edge) Zone = ZoneEnum.SlopeRunway;
		else if (Zone == ZoneEnum.HorizontalRunway && r.TestCollision_InsideHorizontalRunway(p, 2)) Zone = ZoneEnum.Apron;
		else if (Zone == ZoneEnum.Apron && !slope && r.IsInsideHorizontalRunway(0f, p)) Zone = ZoneEnum.HorizontalRunway;
		if (Zone == ZoneEnum.SlopeRunway) PlPos.z = Ring.Height_Stage * Mathf.Clamp01((p.x + p.y - floor_edge) / (r.colData_Stage.intercept_LD - floor_edge));
	}

	/// <summary>
	/// Attack buttons: on a downed opponent a down attack, close to a standing one a grapple,
	/// otherwise a standing strike of the button's strength.
	/// </summary>
	bool StartAttack(PadBtnEnum push)
	{
		if (penaltyTime > 0) return false;

		Player tgt = GetTarget();
		int str = (push & PadBtnEnum.Atk_H) != 0 ? 2 : (push & PadBtnEnum.Atk_M) != 0 ? 1 : 0;

		if (tgt != null && (tgt.State == PlStateEnum.Down_FaceUp || tgt.State == PlStateEnum.Down_FaceDown)
			&& DistanceToTarget < RunningDownAtk_Range * 2f && tgt.Zone == Zone)
		{
			SkillSlotEnum slot;
			if (tgt.State == PlStateEnum.Down_FaceUp)
				slot = str == 0 ? SkillSlotEnum.UDownAtkHead_A : SkillSlotEnum.UDownAtkHead_B;
			else
				slot = str == 0 ? SkillSlotEnum.DDownAtkHead_A : SkillSlotEnum.DDownAtkHead_B;
			if (!mEquExistCehck(slot)) return false;
			tgt.NextState = PlStateEnum.NormalAnm;
			ReqSlotAttack(slot, tgt);
			return true;
		}

		if (tgt != null && DistanceToTarget < GrappleDist && tgt.Zone == Zone && tgt.IsControllableState()
			&& tgt.State != PlStateEnum.Run)
		{
			StartGrapple(tgt);
			return true;
		}

		SkillSlotEnum strike = str == 2 ? SkillSlotEnum.Stand_B : str == 1 ? SkillSlotEnum.Stand_A : SkillSlotEnum.Stand_X;
		if (State == PlStateEnum.Run) strike = str == 2 ? SkillSlotEnum.Run_B : str == 1 ? SkillSlotEnum.Run_A : SkillSlotEnum.Run_X;
		if (!mEquExistCehck(strike)) return false;
		animator.isAttackHit = false;
		animator.ReqSlotAnm(strike, false, TargetPlIdx);
		return true;
	}

	static readonly PadBtnEnum[] PerformanceBtnTbl = { PadBtnEnum.Performance1, PadBtnEnum.Performance2, PadBtnEnum.Performance3, PadBtnEnum.Performance4 };

	/// <summary>
	/// A performance button plays the wrestler's performance of that slot.
	/// </summary>
	bool StartPerformance(PadBtnEnum push)
	{
		for (int i = 0; i < PerformanceBtnTbl.Length; ++i)
		{
			if ((push & PerformanceBtnTbl[i]) == 0) continue;
			SkillSlotEnum slot = SkillSlotEnum.Performance_1 + i;
			if (!mEquExistCehck(slot)) return false;
			animator.ReqSlotAnm(slot);
			return true;
		}
		return false;
	}

	void ReqSlotAttack(SkillSlotEnum slot, Player tgt)
	{
		tgt.TargetPlIdx = PlIdx;
		animator.isAttackHit = false;
		animator.ReqSlotAnm(slot, false, tgt.PlIdx);
	}

	void StartGrapple(Player tgt)
	{
		ChangeState(PlStateEnum.Grapple);
		tgt.ChangeState(PlStateEnum.Grapple);
		grappleType = GrappleTypeEnum.Normal;
		tgt.grappleType = GrappleTypeEnum.Normal;
		isGrappleHost = true;
		tgt.isGrappleHost = false;
		grappleFrm = 0;
		tgt.grappleFrm = 0;
		tgt.TargetPlIdx = PlIdx;
		grappleInput.opponentPlIdx = tgt.PlIdx;
		tgt.grappleInput.opponentPlIdx = PlIdx;
		animator.ReqBasicAnm(BasicSkillEnum.Grapple_Front);
		tgt.animator.ReqBasicAnm(BasicSkillEnum.Grapple_Front);
		MatchMisc.PlayMatchSE(MatchSEEnum.Block, 1f, PlIdx);
	}

	/// <summary>
	/// Both players hold each other; after the opening frames the first to press an attack button
	/// wins the grapple and does the grapple move of that button and direction. The host judges,
	/// so the pair is decided once.
	/// </summary>
	void Process_Grapple()
	{
		Player tgt = GetTarget();
		if (tgt == null || tgt.State != PlStateEnum.Grapple)
		{
			ToFree();
			return;
		}

		grappleFrm++;
		grappleInputFrm++;
		if (!isGrappleHost) return;

		if (grappleFrm < GrappleJudgeFrm) return;

		bool my_push = (padPush & PadBtnEnum.AllAtk) != 0 && penaltyTime <= 0;
		bool op_push = (tgt.padPush & PadBtnEnum.AllAtk) != 0 && tgt.penaltyTime <= 0;

		Player winner = null;
		if (my_push && op_push)
		{
			// 同時入力はスタミナの多い方
			winner = (SP + HP >= tgt.SP + tgt.HP) ? this : tgt;
		}
		else if (my_push)
		{
			winner = this;
		}
		else if (op_push)
		{
			winner = tgt;
		}

		if (winner == null)
		{
			if (grappleFrm >= GrappleBreakFrm)
			{
				ToFree();
				tgt.ToFree();
			}
			return;
		}

		Player loser = winner == this ? tgt : this;
		isGrappleHost = false;
		if (!winner.DoGrappleMove(loser))
		{
			winner.ToFree();
			loser.ToFree();
		}
	}

	bool DoGrappleMove(Player loser)
	{
		PadBtnEnum push = padPush;
		int str = (push & PadBtnEnum.Atk_H) != 0 ? 2 : (push & PadBtnEnum.Atk_M) != 0 ? 1 : 0;
		int dir = 0;
		if ((padOn & PadBtnEnum.Dir_U) != 0) dir = 1;
		else if ((padOn & PadBtnEnum.Dir_LR) != 0) dir = 2;
		else if ((padOn & PadBtnEnum.Dir_D) != 0) dir = 3;

		SkillSlotEnum slot = (SkillSlotEnum)((int)SkillSlotEnum.Grapple_X + str * 4 + dir);
		if (!mEquExistCehck(slot)) slot = (SkillSlotEnum)((int)SkillSlotEnum.Grapple_X + str * 4);
		if (!mEquExistCehck(slot)) return false;

		TargetPlIdx = loser.PlIdx;
		loser.NextState = PlStateEnum.NormalAnm;
		ReqSlotAttack(slot, loser);
		return true;
	}

	/// <summary>
	/// The Fall button by a downed opponent in the ring starts a pinfall move.
	/// </summary>
	bool StartPinfall()
	{
		Player tgt = GetTarget();
		if (tgt == null) return false;
		if (tgt.State != PlStateEnum.Down_FaceUp && tgt.State != PlStateEnum.Down_FaceDown) return false;
		if (tgt.isPinfallDef || tgt.isSubmissionDef) return false;
		if (tgt.Zone != ZoneEnum.InRing || Zone != ZoneEnum.InRing) return false;
		if (DistanceToTarget > RunningDownAtk_Range * 2f) return false;

		SkillSlotEnum slot = tgt.State == PlStateEnum.Down_FaceUp ? SkillSlotEnum.UFallHead : SkillSlotEnum.DFallHead;
		if (!mEquExistCehck(slot)) return false;

		tgt.NextState = tgt.State;
		ReqSlotAttack(slot, tgt);
		return true;
	}

	/// <summary>
	/// Held in a pin or a submission: each attack button pressed adds to the escape, more with
	/// more HP and stamina left; enough of it ends the hold's loop. A defender whose stamina is
	/// gone and who was caught in a give-up move wants to give up instead.
	/// </summary>
	void Process_EscapeFromHold()
	{
		Player atk = PlayerMan.inst.GetPlObj(TargetPlIdx);
		if (atk == null || !(atk.isPinfallAtk || atk.isSubmissionAtk))
		{
			escapePoint = 0f;
			return;
		}

		if ((padPush & (PadBtnEnum.AllAtk | PadBtnEnum.AllDir)) != 0)
		{
			escapePoint += (HP + SP) / 64f + BP / 256f;
		}

		if (escapePoint >= PinEscapeNeed)
		{
			escapePoint = 0f;
			animator.isReqAnmLoopEnd = true;
			RecoverSP(SPHeal_EscapedSubmission);
		}
	}

	void Process_Down()
	{
		if (isPinfallDef || isSubmissionDef)
		{
			return;
		}

		if (isDecDownTime && !isDisableUpdateDownTime && DownTime > 0)
		{
			DownTime--;
			// もがくと早く起きる
			if ((padPush & (PadBtnEnum.AllAtk | PadBtnEnum.AllDir)) != 0 && DownTime > 0)
			{
				DownTime--;
			}
		}

		if (DownTime <= 0 && !isKO && !isLose && !isLoseAndStop)
		{
			BasicSkillEnum anm = State == PlStateEnum.Down_FaceUp ? BasicSkillEnum.StandUp_OnBack : BasicSkillEnum.StandUp_OnFace;
			ChangeState(PlStateEnum.NormalAnm);
			animator.ReqBasicAnm(anm);
		}
	}

	void Process_Stun()
	{
		if (StunTime > 0)
		{
			StunTime--;
			return;
		}
		ToFree();
	}

	/// <summary>
	/// A move of this player ended: how it ended (AnmEndStateEnum of the move data) decides the
	/// next state.
	/// </summary>
	void EndAnimation()
	{
		isCriticalMove = false;
		isSpecialMove = false;
		animator.isAttackHit = false;

		switch (animator.AnimeEnd)
		{
		case WrestlerAnmData.AnmEndStateEnum.DOWN:
		case WrestlerAnmData.AnmEndStateEnum.DOWN_CHK:
			GoDown(true);
			break;
		case WrestlerAnmData.AnmEndStateEnum.PIYO:
		case WrestlerAnmData.AnmEndStateEnum.CHIDORI1:
		case WrestlerAnmData.AnmEndStateEnum.FURARA:
		case WrestlerAnmData.AnmEndStateEnum.BB_PIYO:
			SetStunTime(StunTime > 0 ? StunTime : StandStunTime);
			break;
		default:
			if (State == PlStateEnum.AttackDamage && HP <= 0f)
				GoDown(true);
			else
				ToFree();
			break;
		}
	}

	void GoDown(bool face_up)
	{
		ChangeState(face_up ? PlStateEnum.Down_FaceUp : PlStateEnum.Down_FaceDown);
		// The request clears the move flags (FormAnimator.InitAnmWork), so the down flags follow it.
		animator.ReqBasicAnm(BasicSkillEnum.Down_FaceUp);
		if (DownTime <= 0) CalcDownTime();
		isDecDownTime = true;
	}

	void ToFree()
	{
		ChangeState(PlStateEnum.Free);
		isGrappleHost = false;
		grappleFrm = 0;
		ReqStandAnm();
	}

	/// <summary>
	/// Standing pose of the wrestler's stance.
	/// </summary>
	public void WrestlerStand()
	{
		ChangeState(PlStateEnum.Stand);
		animator.ReqBasicAnm(GetStandAnm());
	}

	void ReqStandAnm()
	{
		ReqBasicAnm_IfChanged(GetStandAnm());
	}

	BasicSkillEnum GetStandAnm()
	{
		int idx = (int)Stance * 2 + (HP_Arm < 0x4000 ? 1 : 0);
		if (idx < 0 || idx >= _StandAnime.Length) idx = 0;
		return _StandAnime[idx];
	}

	BasicSkillEnum GetWalkAnm()
	{
		int idx = (int)Stance * 2 + (HP_Arm < 0x4000 ? 1 : 0);
		if (idx < 0 || idx >= MatchData.WalkAnmTbl_Forward.Length) idx = 0;
		return MatchData.WalkAnmTbl_Forward[idx];
	}

	void ReqBasicAnm_IfChanged(BasicSkillEnum anm)
	{
		if (animator.AnmReqType == AnmReqTypeEnum.BasicSkill && animator.BasicSkillID == anm && animator.CurrentSkill != null)
			return;
		animator.ReqBasicAnm(anm);
	}

	static Vector2 PlDirToVector(PlDirEnum dir)
	{
		switch (dir)
		{
		case PlDirEnum.Left: return new Vector2(-1f, 0f);
		case PlDirEnum.LeftDown: return new Vector2(-0.7071f, -0.7071f);
		case PlDirEnum.LeftUp: return new Vector2(-0.7071f, 0.7071f);
		case PlDirEnum.Right: return new Vector2(1f, 0f);
		case PlDirEnum.RightUp: return new Vector2(0.7071f, 0.7071f);
		case PlDirEnum.RightDown: return new Vector2(0.7071f, -0.7071f);
		}
		return Vector2.zero;
	}

	Player GetTarget()
	{
		if (TargetPlIdx == PlIdx) return null;
		return PlayerMan.inst.GetPlObj(TargetPlIdx);
	}

	#endregion

	#region 当たり判定

	/// <summary>
	/// A strike whose current form is flagged for the striking check hits each opponent inside
	/// its hit box once: the damage of the move, and the opponent reels.
	/// </summary>
	public void AttackHitCheck()
	{
		if (State != PlStateEnum.NormalAnm) return;
		if (animator.CurrentSkill == null || animator.isAttackHit || animator.isAtkHitOff) return;

		FormDispInfo fdi = animator.GetCurrentFormDispInfo();
		if (fdi == null) return;
		if ((fdi.flags & FormDispInfo.FormDispFlags.StrikingAtkCheck) == FormDispInfo.FormDispFlags.None) return;

		SkillData sd = animator.CurrentSkill;
		for (int i = 0; i < 8; ++i)
		{
			Player def = PlayerMan.inst.GetPlObj(i);
			if (def == null || def.isSleep || def.isLose) continue;
			if ((i < EnemyGroupPlIdx_Start || i >= EnemyGroupPlIdx_End) && def.Group == Group) continue;	// as GatherInformation: the other corner, or (battle royal) another group
			if (def.Zone != Zone) continue;
			if (def.State == PlStateEnum.Down_FaceUp || def.State == PlStateEnum.Down_FaceDown) continue;
			if (!MatchMisc.IsAttackHit(sd, animator.CurrentAnmIdx, PlIdx, i)) continue;

			animator.isAttackHit = true;
			isAtkHit = true;
			lastSkillHit = true;
			TargetPlIdx = i;
			def.TargetPlIdx = PlIdx;

			MatchMisc.ApplyDamage(PlIdx, i);
			MatchMisc.HitSeCall(PlIdx, sd);
			def.TakeStrike(sd, this);
			break;
		}
	}

	void TakeStrike(SkillData sd, Player atk)
	{
		if (isPinfallDef || isSubmissionDef) return;

		int str = sd.atkPow_HP >= 48 ? 2 : sd.atkPow_HP >= 24 ? 1 : 0;
		int area = sd.hitDmgType_Single % 8;
		PlDir = MatchMisc.GetForwardPlDir((Vector2)PlPos, (Vector2)atk.PlPos);
		BasicSkillEnum anm = MatchData.mHitTypeTbl[area * 3 + str] + MatchData.AnmOfsTbl_3Dir[(int)PlDir];

		CalcDownTime();
		isGrappleHost = false;
		ChangeState(PlStateEnum.AttackDamage);
		animator.ReqBasicAnm(anm);
	}

	#endregion

	#region 体力

	public void AddHP(float v) { HP = Mathf.Clamp(HP + v, 0f, 0xFFFF); }
	public void AddSP(float v) { SP = Mathf.Clamp(SP + v, 0f, 0xFFFF); }
	public void AddBP(float v) { BP = Mathf.Clamp(BP + v, 0f, 0xFFFF); }
	public void AddHP_Neck(float v) { HP_Neck = Mathf.Clamp(HP_Neck + v, 0f, 0xFFFF); }
	public void AddHP_Arm(float v) { HP_Arm = Mathf.Clamp(HP_Arm + v, 0f, 0xFFFF); }
	public void AddHP_Waist(float v) { HP_Waist = Mathf.Clamp(HP_Waist + v, 0f, 0xFFFF); }
	public void AddHP_Leg(float v) { HP_Leg = Mathf.Clamp(HP_Leg + v, 0f, 0xFFFF); }
	public void SetHP(float v) { HP = Mathf.Clamp(v, 0f, 0xFFFF); }
	public void SetSP(float v) { SP = Mathf.Clamp(v, 0f, 0xFFFF); }
	public void RecoverSP(float v) { AddSP(v); }
	public void ConsumeSP(float v) { AddSP(-v); }

	public void SetLastDamage(float dmg)
	{
		LastDamage = dmg;
	}

	/// <summary>
	/// Stamina a move of this slot costs (SkillSlotData.consumeBreath).
	/// </summary>
	public void ConsumeBreath_SlotSkill(SkillSlotEnum skill_slot)
	{
		SkillSlotData d = SkillSlotDataMan.GetSkillSlotData(skill_slot);
		if (d == null) return;
		ConsumeSP(d.consumeBreath);
	}

	/// <summary>
	/// The move's damage to the one who does it (SkillData.suicideDamage_*).
	/// </summary>
	public void ApplySuicideDamage()
	{
		SkillData sd = animator.CurrentSkill;
		if (sd == null) return;
		float k = MatchData.mHpDamageTbl[4] * DHEL;
		AddHP(-sd.suicideDamage_HP * k);
		AddSP(-sd.suicideDamage_SP * k);
		AddHP_Neck(-sd.suicideDamage_Neck * k);
		AddHP_Arm(-sd.suicideDamage_Arm * k);
		AddHP_Waist(-sd.suicideDamage_Waist * k);
		AddHP_Leg(-sd.suicideDamage_Leg * k);
		SetLastDamage(sd.suicideDamage_HP * k);
	}

	/// <summary>
	/// A critical hit: the receiver is knocked out.
	/// </summary>
	public void ProcessCritical(SkillData sd)
	{
		SetHP(0f);
		SetSP(0f);
		SetLastDamage(0xFFFF);
		KoLastDamage = 0xFFFF;
		isKO = true;
		isCriticalMoveRecieved = true;
		CalcDownTime();
	}

	/// <summary>
	/// Stamina gone: the points saved by break falls come back at once.
	/// </summary>
	public void InvokeUkeBonus()
	{
		if (UkeRecoveryPoint <= 0) return;
		RecoverSP(UkeRecoveryPoint);
		UkeRecoveryPoint = 0;
		UkeBonusTime = 60;
		isInvokedUkeBonus = true;
	}

	/// <summary>
	/// How likely (percent) this player reverses a move of the given reversal rate, less when tired.
	/// </summary>
	public int GetReversalRate(int rate_type)
	{
		int rate = (int)(rate_type * (SP + HP) / (2f * 0xFFFF));
		return Mathf.Clamp(rate, 0, 100);
	}

	public void Bleeding()
	{
		isBleeding = true;
		FormRen.isBleeding = true;
		bloodstainTimer = 600;
	}

	public void Poisoned()
	{
		FormRen.PoisonedCnt++;
	}

	#endregion

	#region ダウン・スタン

	/// <summary>
	/// Down time from the last hit: the more HP is lost and the harder the hit, the longer.
	/// </summary>
	public void CalcDownTime()
	{
		int t = (int)(LastDamage / DHEL) + (int)((0xFFFF - HP) / 2048f);
		if (HP <= 0f) t += 128;
		if (t > DownTime) SetDownTime(t);
	}

	public void SetDownTime(int t)
	{
		DownTime = Mathf.Clamp(t, 0, 0x7FFF);
	}

	public void AddDownTime(int t)
	{
		SetDownTime(DownTime + t);
	}

	/// <summary>
	/// Keeps the down time as it is now, to be restored when a hold ends (FormAnimator).
	/// </summary>
	public void ForceSetDownTime()
	{
		DownTimeBK = DownTime;
	}

	public void SetStunTime(int t)
	{
		StunTime = t;
		if (t > 0 && (IsControllableState() || State == PlStateEnum.NormalAnm || State == PlStateEnum.AttackDamage))
		{
			ChangeState(PlStateEnum.Stun);
			animator.ReqBasicAnm(t > StandStunTime ? BasicSkillEnum.Stun_Heavy : BasicSkillEnum.Stun_Light);
		}
	}

	public void ProcessFoxSleep()
	{
		if (FoxSleepCnt > 0)
		{
			FoxSleepCnt--;
			if (FoxSleepCnt == 0) isPossibleFoxSleep = false;
		}
	}

	#endregion

	#region 強制制御

	public void Start_ForceControl(ForceCtrlEnum md)
	{
		forceControl = md;
		plForcedController.Start_FoceControl(md);
	}

	public void End_ForceControl()
	{
		forceControl = ForceCtrlEnum.None;
		plForcedController.End_FoceControl();
	}

	/// <summary>
	/// The forced control starts as soon as the player can be controlled.
	/// </summary>
	public void Req_ForceControl(ForceCtrlEnum md)
	{
		requestedForceControl = md;
	}

	#endregion

	#region 武器

	public void EquipWeapon(int idx)
	{
		Weapon w = WeaponMan.inst.GetWeaponObj(idx);
		if (w == null) return;
		weaponIdx = idx;
		w.State = WeaponStatus1Enum.Equipped;
		w.PlIdx = PlIdx;
	}

	public void DropWeapon()
	{
		if (weaponIdx < 0) return;
		if (WeaponMan.inst != null && WeaponMan.inst.GetWeaponObj(weaponIdx) != null)
		{
			WeaponMan.inst.Drop(weaponIdx, PlPos, shadowZ, Zone, PlDir);
		}
		weaponIdx = -1;
	}

	public void ThrowInWeapon()
	{
		if (weaponIdx < 0) return;
		Weapon w = WeaponMan.inst.GetWeaponObj(weaponIdx);
		if (w != null)
		{
			w.ThrowIn(PlPos, Ring.inst.GetColAreaInRhombus_AroundRing((Vector2)PlPos), PlDir);
		}
		weaponIdx = -1;
	}

	/// <summary>
	/// A basic move that is no weapon move (MatchData._KyokiTbl1/2) makes the player let go of the
	/// weapon.
	/// </summary>
	public void mExKyoki()
	{
		if (animator.AnmReqType != AnmReqTypeEnum.BasicSkill) return;
		if (System.Array.IndexOf(MatchData._KyokiTbl1, animator.BasicSkillID) >= 0) return;
		if (System.Array.IndexOf(MatchData._KyokiTbl2, animator.BasicSkillID) >= 0) return;
		DropWeapon();
	}

	#endregion

	#region 技

	/// <summary>
	/// True when the wrestler has a move set in the slot and its move data is loaded.
	/// </summary>
	public bool mEquExistCehck(SkillSlotEnum slot)
	{
		if (WresParam == null || slot < 0 || (int)slot >= WresParam.skillSlot.Length) return false;
		global::SkillID id = WresParam.skillSlot[(int)slot];
		if ((int)id <= 0) return false;
		if (skillInfo == null || skillInfo[(int)slot] == null) return false;
		return SkillDataMan.inst.GetSkillData(id) != null;
	}

	public void InitAnimation_RunningDownAtk()
	{
		Player tgt = GetTarget();
		if (tgt == null) return;
		tgt.isDecDownTime = false;
		tgt.NextState = tgt.State;
	}

	void PrepareDive(int target_idx)
	{
		TargetPlIdx = target_idx;
		Player tgt = GetTarget();
		if (tgt != null)
			PlDir = MatchMisc.GetForwardPlDir((Vector2)PlPos, (Vector2)tgt.PlPos);
		FlyData.flyTarget = target_idx;
		isSallying = false;
		isReadyToSally = false;
	}

	public void PrepareDive_FromCorner(SkillSlotEnum skill_slot)
	{
		PrepareDive(TargetPlIdx);
		avalancheSkillSlot = skill_slot;
	}

	public void PrepareDive_FromApronToRing() { PrepareDive(TargetPlIdx); }
	public void PrepareDive_FromTopOfCage() { PrepareDive(TargetPlIdx); }
	public void PrepareDive_NearRopeToOutOfRing(int target_idx) { PrepareDive(target_idx); }
	public void PrepareDive_RunToOutOfRing(int target_idx) { PrepareDive(target_idx); }

	/// <summary>
	/// A tag partner wants to break in while its team mate is held or pinned.
	/// </summary>
	public bool IsWannaDisturb()
	{
		Player mate = null;
		for (int i = MyGroupPlIdx_Start; i < MyGroupPlIdx_End; ++i)
		{
			if (i == PlIdx) continue;
			Player p = PlayerMan.inst.GetPlObj(i);
			if (p != null && p.hasRight) mate = p;
		}
		return mate != null && (mate.isPinfallDef || mate.isSubmissionDef);
	}

	/// <summary>
	/// True while another player's move drives this player's animation.
	/// </summary>
	public bool IsAdjastLayerToAnimationHost()
	{
		return animator.AnmHostPlayer != PlIdx;
	}

	#endregion

	#region 演出

	public void ControlCheerSE()
	{
		FormDispInfo fdi = animator.GetCurrentFormDispInfo();
		if (fdi == null || Audience.inst == null) return;
		if ((fdi.flags & FormDispInfo.FormDispFlags.Cheers) == FormDispInfo.FormDispFlags.None) return;
		SkillData sd = animator.CurrentSkill;
		int lv = sd == null ? 0 : Mathf.Clamp((int)sd.cheerLevel, 0, cheer_lv_tbl.Length - 1);
		Audience.inst.PlayLoopCheerVoice(cheer_lv_tbl[lv]);
	}

	public void PlayBreathEffect()
	{
		if (MatchEffect.inst == null) return;
		float sx = (int)PlDir >= (int)PlDirEnum.Right ? -1f : 1f;
		MatchEffect.inst.Play_PoisonBreath(transform.position, new Vector3(0.5f * -sx, 1f, 0f), Quaternion.identity, new Vector3(sx, 1f, 1f), FormRen.playerLayerLocation);
	}

	public void Process_ShakeCage()
	{
		if (Ring.inst != null) Ring.inst.ShakeCage();
	}

	public void ReqRopeAction(RopeBundle.RopeVibType type, float lv)
	{
		if (Ring.inst == null) return;
		int rope_idx;
		float pos = Ring.inst.FindNearestRope_Normalized((Vector2)PlPos, out rope_idx);
		Ring.inst.VibrateRope(type, rope_idx, pos, (int)(lv * 4f));
	}

	public void SetUserName(string name)
	{
		preservedUserName[PlIdx] = name;
		ApplyUserName(name);
	}

	public void ResumeUserName()
	{
		ApplyUserName(preservedUserName[PlIdx]);
	}

	public static void ShowUserName(bool sw)
	{
		showUserName = sw;
	}

	void ApplyUserName(string name)
	{
		if (userNameObj == null) return;
		UnityEngine.UI.Text t = userNameObj.GetComponentInChildren<UnityEngine.UI.Text>();
		if (t != null) t.text = name;
		userNameObj.SetActive(showUserName && !string.IsNullOrEmpty(name));
	}

	/// <summary>
	/// Puts the current form of the animation on screen at the player's place, facing the camera.
	/// </summary>
	public void UpdateForm()
	{
		FormDispInfo fdi = animator.GetCurrentFormDispInfo();
		if (fdi == null) return;

		FormRen.SetForm(animator.CurrentAnmIdx, fdi, SortOrderY, PlPos.y);

		transform.position = new Vector3(PlPos.x + DispXp * ONE_METER_DOT_NUM + PlPosOfs.x, PlPos.z + PlPosOfs.z, PlPos.y + PlPosOfs.y);
		if (Shadow != null) Shadow.transform.position = new Vector3(PlPos.x, shadowZ, PlPos.y);

		float x_dir = 1f;
		float y_dir = 1f;
		if ((fdi.flags & FormDispInfo.FormDispFlags.Flip_H) != 0) x_dir = -x_dir;
		if ((int)PlDir >= 3) x_dir = -x_dir;
		if ((fdi.flags & FormDispInfo.FormDispFlags.Flip_V) != 0) y_dir = -1f;

		if (Camera.main != null) transform.rotation = Camera.main.transform.rotation;
		transform.localScale = new Vector3(x_dir, y_dir, 1f);
	}

	#endregion
}
