/*
 * Drives a computer-controlled wrestler by writing virtual pad input, `padOn` for held buttons and
 * `padPush` for a press, on each frame. `Init` binds the player and fills `RunPrimTbl` with one
 * handler per action; the handler for the current `aiAct` then reads the opponent, ring and
 * referee state. Each handler advances its own `aiActStep`, reads `aiActPrm` and `nextSkill` as
 * set by the matching `SetAIAct_*` helper, and either switches to another action or calls
 * `EndAIAct`. `SetAIAct` must be used to start actions so that the step and the drag counter stay
 * consistent.
 */
using UnityEngine;

public partial class PlayerController_AI : PlayerController {
	const int MoveCheckBufSize = 8;

	/// <summary>
	/// One flag per priority action, cleared together by `ResetCheckedPriAct`.
	/// </summary>
	bool[] checkedPriAct = new bool[41];

	Player PlObj = null;

	public AIActEnum aiAct;
	public int aiActDuration;
	
	int aiActStep;
	int aiActPrm;

	CornerPostEnum destCorner;
	int ComPos;
	AIPriorityActEnum currentPriAct;
	public ComStatusFlags ComStatus;
	int ComReturn;
	int ComCutWait;
	int ComRtnCnt;

	AreaEnum area_InOctagon;
	AreaEnum area_InRhombus;

	/// <summary>
	/// Recent positions, sized by `MoveCheckBufSize`, with a write pointer and a count of stored
	/// entries.
	/// </summary>
	Vector2[] MoveCheckPosBuf = new Vector2[MoveCheckBufSize];
	int MoveCheckPosPtr;
	int MoveCheckPosRecordNum;

	int grappleAttackWait = -1;

	int rapidPushRate = -1;
	bool[] rapidPushTbl = new bool[60];
	int[] itv_tbl = new int[60];

	TakeOutWreaponSeq takeOutWeaponSeq = TakeOutWreaponSeq.DoCheck;

	public bool isThrowOppopnentToRope;
	public bool isHammerThrowCounter;

	int touchTarget = -1;

	int ComSecMovTime;

	SkillSlotEnum nextSkill;

	bool initializedRapidPushTbl;

	int frmCnt;

	bool doneVictoryPerformance;

	int notDisturbTime;
	int notDisturbTime_AllSecond;

	public bool isAICheckedDisturb;

	int endFallTimer = -1;

	bool keepLastSkill;

	int dragOpponentCnt;

	bool isLotPerformanceOnCorner;

	bool isSleep = false;

	AIProcessFunc[] RunPrimTbl;

	int touchFrm;

	/// <summary>
	/// Only the index and the controller kind are set here; `PlObj` and `RunPrimTbl` stay null
	/// until `Init` runs, so no action handler may run before it.
	/// </summary>
	public PlayerController_AI(int pl_idx) {
		plIdx = pl_idx;
		kind = PlayerControllerKind.AI;
	}

	/// <summary>
	/// Resets the work fields before binding the player. It then maps each action slot 0 to 35 to
	/// its handler; slot 3 is `GoBackGrapple` and slot 4 is `GoCornerGrapple`, even though the
	/// assignments are written in the other order.
	/// </summary>
	public void Init(Player pl) {
		InitAllWorks();

		PlObj = pl;

		RunPrimTbl = new AIProcessFunc[36];
		RunPrimTbl[0] = this.AIActFunc_DoNothing;
		RunPrimTbl[1] = this.AIActFunc_GoGrapple;
		RunPrimTbl[2] = this.AIActFunc_GoFrontGrapple;
		RunPrimTbl[4] = this.AIActFunc_GoCornerGrapple;
		RunPrimTbl[3] = this.AIActFunc_GoBackGrapple;
		RunPrimTbl[5] = this.AIActFunc_AscendCornerPost;
		RunPrimTbl[6] = this.AIActFunc_AscendCornerPost_FromApron;
		RunPrimTbl[7] = this.AIActFunc_CornerDive_Stand;
		RunPrimTbl[8] = this.AIActFunc_CornerDive_Down;
		RunPrimTbl[9] = this.AIActFunc_RunUpAndDive_Stand;
		RunPrimTbl[10] = this.AIActFunc_RunUpAndDive_Down;
		RunPrimTbl[11] = this.AIActFunc_FlyFromApronToRing;
		RunPrimTbl[12] = this.AIActFunc_DiveFromApronToOutOfRing;
		RunPrimTbl[13] = this.AIActFunc_RunAndFlyToOutOfRing;
		RunPrimTbl[14] = this.AIActFunc_RunAttackAfterHammerThrow;
		RunPrimTbl[15] = this.AIActFunc_RunAtkToStunnedOpponent;
		RunPrimTbl[16] = this.AIActFunc_PriAct_RunAtk;
		RunPrimTbl[17] = this.AIActFunc_RunDownAtk;
		RunPrimTbl[18] = this.AIActFunc_CornerAtk;
		RunPrimTbl[19] = this.AIActFunc_DownAttack;
		RunPrimTbl[20] = this.AIActFunc_DragDownOpponent;
		RunPrimTbl[21] = this.AIActFunc_AdjustDistance;
		RunPrimTbl[22] = this.AIActFunc_GoAround;
		RunPrimTbl[23] = this.AIActFunc_StandAtk;
		RunPrimTbl[24] = this.AIActFunc_WaitAtCenterOfRing;
		RunPrimTbl[25] = this.vpc_breath;
		RunPrimTbl[26] = this.AIActFunc_CounterAttack;
		RunPrimTbl[27] = this.AIActFunc_GoToOutOfRing;
		RunPrimTbl[28] = this.vpc_tanuki;
		RunPrimTbl[29] = this.vpc_cutcut;
		RunPrimTbl[30] = this.vpc_wait2;
		RunPrimTbl[31] = this.vpc_getkyo1;
		RunPrimTbl[32] = this.vpc_getkyo2;
		RunPrimTbl[33] = this.vpc_digcent;
		RunPrimTbl[34] = this.AIActFunc_PrepareWeapon;
		RunPrimTbl[35] = this.AIActFunc_DisturbReferee;
	}


	/// <summary>
	/// Clears the pad, the current action, the area and the sequence state, then resets the
	/// stuck-movement check, the priority-action flags and the touch timing. `grappleAttackWait`,
	/// `rapidPushRate`, `endFallTimer` and `nextSkill` keep their values through this reset.
	/// </summary>
	public void InitAllWorks() {
		padPush = 0;
		padOn = 0;

		aiAct = AIActEnum.DoNothing;
		aiActStep = 0;
		aiActDuration = 0;
		ComStatus = 0;
		aiActPrm = 0;

		destCorner = CornerPostEnum.Unknown;
		ComPos = 0;
		ComReturn = 0;
		ComCutWait = 0;
		ComRtnCnt = 0;
		area_InOctagon = AreaEnum.HCenter;
		area_InRhombus = AreaEnum.HCenter;

		takeOutWeaponSeq = TakeOutWreaponSeq.DoCheck;

		ComSecMovTime = 0;

		doneVictoryPerformance = false;

		isAICheckedDisturb = false;

		currentPriAct = AIPriorityActEnum.Invalid;
		notDisturbTime = notDisturbTime_AllSecond = 216000;
		keepLastSkill = false;

		dragOpponentCnt = 0;
		isLotPerformanceOnCorner = false;

		isSleep = false;

		Reset_HungUpCheck();

		ResetCheckedPriAct();

		CalcTouchTime();
		touchTarget = -1;
	}



	/// <summary>
	/// A higher rate means less damage, so the thresholds are tested from index 0 down. For
	/// example, with thresholds 0.6 and 0.3, a rate of 0.45 fails the first test, passes the
	/// second, and gives `Middle`.
	/// </summary>
	static DamageLevelEnum_LMH GetDamageLevel_LMH(float hp) {
		float rate = MatchMisc.GetParamRate(hp);
		if (rate >= COMLevelDataManager.inst.damageLevelThreshold_LMH[0]) {
			return DamageLevelEnum_LMH.Low;
		} else if (rate >= COMLevelDataManager.inst.damageLevelThreshold_LMH[1]) {
			return DamageLevelEnum_LMH.Middle;
		} else {
			return DamageLevelEnum_LMH.High;
		}
	}

	/// <summary>
	/// Works the same way as the LMH version, but uses its own thresholds and labels: Low, High and
	/// Fatal.
	/// </summary>
	static DamageLevelEnum_LHF GetDamageLevel_LHF(float hp) {
		float rate = MatchMisc.GetParamRate(hp);
		if (rate >= COMLevelDataManager.inst.damageLevelThreshold_LHF[0]) {
			return DamageLevelEnum_LHF.Low;
		} else if (rate >= COMLevelDataManager.inst.damageLevelThreshold_LHF[1]) {
			return DamageLevelEnum_LHF.High;
		} else {
			return DamageLevelEnum_LHF.Fatal;
		}
	}

	/// <summary>
	/// Asking again for the action that is already running only refreshes the counter and keeps
	/// `aiActStep`, so a multi-step action is not restarted. `dragOpponentCnt` counts consecutive
	/// starts of `DragDownOpponent`. A `DownAtk` in between keeps the count, and any other action
	/// resets it to 0.
	/// </summary>
	public void SetAIAct(AIActEnum act, int cnt) {
		if (aiAct == act) {
			SetAIActCounter(cnt);
			return;
		}

		aiAct = act;
		SetAIActCounter(cnt);
		aiActStep = 0;

		if (aiAct == AIActEnum.DragDownOpponent) {
			dragOpponentCnt++;
		}

		if (aiAct != AIActEnum.DragDownOpponent && aiAct != AIActEnum.DownAtk) {
			dragOpponentCnt = 0;
		}
	}

	/// <summary>
	/// `aiActPrm` holds the side to circle toward, which `AIActFunc_GoGrapple` reads back.
	/// </summary>
	void SetAIAct_GoGrapple(SkillSlotEnum skill, GoAroundDir dir, int tm) {
		SetAIAct(AIActEnum.GoGrapple, tm);
		nextSkill = skill;
		aiActPrm = (int)dir;
	}

	void SetAIAct_GoFrontGrapple(SkillSlotEnum skill, int tm) {
		SetAIAct(AIActEnum.GoFrontGrapple, tm);
		nextSkill = skill;
	}

	void SetAIAct_GoBackGrapple(SkillSlotEnum skill, int tm) {
		SetAIAct(AIActEnum.GoBackGrapple, tm);
		nextSkill = skill;
	}

	/// <summary>
	/// Starts the climb with a counter of 256. `destCorner` picks the climb keys, and `nextSkill`
	/// is kept for the dive that `AIActFunc_CornerDive_Stand` and `AIActFunc_CornerDive_Down` later
	/// press.
	/// </summary>
	void SetAIAct_CornerDive(CornerPostEnum corner, SkillSlotEnum dive_skill, bool lot_perform) {
		SetAIAct(AIActEnum.AscendCornerPost, 256);
		destCorner = corner;
		nextSkill = dive_skill;
		isLotPerformanceOnCorner = lot_perform;
	}

	void SetAIAct_RunUpDive_Stand(CornerPostEnum corner) {
		SetAIAct(AIActEnum.RunUpAndDive_Stand, 512);
		destCorner = corner;
	}

	void SetAIAct_RunUpDive_Down(CornerPostEnum corner) {
		SetAIAct(AIActEnum.RunUpAndDive_Down, 512);
		destCorner = corner;
	}

	/// <summary>
	/// When `is_wait_down` is false, the step starts at 1, so the handler skips step 0.
	/// </summary>
	public void SetAIAct_DownAtk(AIOpt_Down opt, int tm, bool is_wait_down = false) {
		SetAIAct(AIActEnum.DownAtk, tm);
		aiActPrm = (int)opt;
		if (is_wait_down == false) {
			aiActStep = 1;
		}
	}

	void SetAIAct_StandAtk(StandAtkEnum atk_kind, int tm) {
		SetAIAct(AIActEnum.StandAtk, tm);
		aiActPrm = (int)atk_kind;
	}

	void SetAIAct_GoAround(GoAroundDir dir, int tm) {
		SetAIAct(AIActEnum.GoAround, tm);
		aiActPrm = (int)dir;
	}

	void SetAIAct_AdjustDistance(AdjustDistanceEnum kind, int tm) {
		SetAIAct(AIActEnum.AdjustDistance, tm);
		aiActPrm = (int)kind;
	}

	void SetAIAct_RunAttackAfterHammerThrow(RunAtkEnum kind, int tm) {
		SetAIAct(AIActEnum.RunAttackAfterHammerThrow, tm);
		aiActPrm = (int)kind;
	}

	void SetAIAct_RunAtkToStunnedOpponent(RunAtkEnum kind, int tm) {
		SetAIAct(AIActEnum.RunAtkToStunnedOpponent, tm);
		aiActPrm = (int)kind;
	}

	void SetAIAct_PriAct_RunAtk(RunAtkEnum kind, int tm) {
		SetAIAct(AIActEnum.PriAct_RunAtk, tm);
		aiActPrm = (int)kind;
	}

	void SetAIAct_Counter(CounterAtkEnum kind, int tm) {
		SetAIAct(AIActEnum.CounterAtk, tm);
		aiActPrm = (int)kind;
	}





	/// <summary>
	/// Only stores the value; nothing here counts it down.
	/// </summary>
	public void SetAIActCounter(int cnt) {
		aiActDuration = cnt;
	}

	/// <summary>
	/// Also closes any running priority action, so priority-act bookkeeping ends whenever an action
	/// is finished through this method.
	/// </summary>
	public void EndAIAct() {
		aiActDuration = 0;
		aiAct = AIActEnum.DoNothing;

		if (currentPriAct != AIPriorityActEnum.Invalid) {
			EndPriAct();
		}
	}

	bool AIActFunc_DoNothing() {
		return false;
	}

	/// <summary>
	/// Walks up with auto-target, adding the stored side direction, except when the target is
	/// already closer than 5/12 and cannot yet be grappled. When the target cannot be grappled, is
	/// closer than 11/12, is not striking and is not under forced control, the AI switches to a
	/// wait of 0x40 to 0x60 frames. The action ends if the two are in different zones or the target
	/// is down or leaning on a corner, and that end can replace the wait set just before.
	/// </summary>
	bool AIActFunc_GoGrapple() {
		GoAroundDir dir = (GoAroundDir)aiActPrm;
		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
		if (!((5f / 12f) > PlObj.DistanceToTarget) || targetOpp.isPossibleToGrapple) { // Standが出る可能距離
			padOn = PadBtnEnum.Dir_U | PadBtnEnum.AutoTarget;
			if (dir == GoAroundDir.Right) {
				padOn |= PadBtnEnum.Dir_R;
			} else if (dir == GoAroundDir.Left) {
				padOn |= PadBtnEnum.Dir_L;
			}
		}

		if (!targetOpp.isPossibleToGrapple) {
			if ((11f / 12f) > PlObj.DistanceToTarget) { // 掴むには離れている距離
				if ((targetOpp.State != PlStateEnum.Striking) && (targetOpp.forceControl == ForceCtrlEnum.None)) {
					// 逃げてないので敵のさらなる攻撃に備えて待機
					SetAIAct(AIActEnum.C_WAIT2, MatchRandom.Range(0x40, 0x60));
				}
			}
		}

		if (PlObj.Zone != targetOpp.Zone || 
			(targetOpp.State == PlStateEnum.Down_FaceDown || targetOpp.State == PlStateEnum.Down_FaceUp) ||
			(targetOpp.State == PlStateEnum.LeanOnCorner)) {

			EndAIAct();
		}

		ChangeCounter();

		return false;
	}

	/// <summary>
	/// On its first frame, the side to circle is chosen once and kept in `aiActPrm`. When the two
	/// fighters face each other, the AI only walks in until within 5/12. Otherwise it circles
	/// sideways and also pushes forward while farther than 0.48.
	/// </summary>
	bool AIActFunc_GoFrontGrapple() {
		if (aiActStep == 0) {
			aiActPrm = (int)GetGoAroundDir();
			aiActStep++;
		}
		GoAroundDir dir = (GoAroundDir)aiActPrm;
		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
		if (PlObj.PlDir == MatchMisc.ReversePlayerDirLR(targetOpp.PlDir)) {
			if (PlObj.DistanceToTarget >= (5f / 12f)) { // Atk_Mが出る距離
				padOn = PadBtnEnum.Dir_U | PadBtnEnum.AutoTarget;
			}
		} else {
			if (dir == GoAroundDir.Right) {
				padOn = PadBtnEnum.AutoTarget | PadBtnEnum.Dir_R;
			} else {
				padOn = PadBtnEnum.AutoTarget | PadBtnEnum.Dir_L;
			}
			if (PlObj.DistanceToTarget > 0.48f) {
				padOn |= PadBtnEnum.Dir_U;
			}
		}

		// The action stops if the target is not stunned and its BP rate is at least 2.34. If
		// movement is detected as stuck, it falls back to a plain grapple approach for 0x20 (32)
		// frames.
		if ((targetOpp.State != PlStateEnum.Stun) && (MatchMisc.GetParamRate(targetOpp.BP) >= 2.34f)) {
			EndAIAct();
		} else if (HungUpCheck()) { // 引っかかって動かなくなったら
			SetAIAct_GoGrapple(SkillSlotEnum.Invalid, GoAroundDir.None, 0x20);
		}

		return false;
	}

	/// <summary>
	/// Valid only while the target is stunned. The AI counts as behind the target when both face
	/// the same way; until then it circles as `GoFrontGrapple` does.
	/// </summary>
	bool AIActFunc_GoBackGrapple() {
		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
		if (IsTargetStunned() == false) {
			EndAIAct();
			return false;
		}

		if (aiActStep == 0) {
			aiActPrm = (int)GetGoAroundDir();

			aiActStep++;
		}
		GoAroundDir dir = (GoAroundDir)aiActPrm;
		if (PlObj.PlDir == targetOpp.PlDir) {
			if (PlObj.DistanceToTarget >= (5f / 12f)) { // Atk_Mが出る距離
				padOn = PadBtnEnum.Dir_U | PadBtnEnum.AutoTarget;
			}
		} else {
			if (dir == GoAroundDir.Right) {
				padOn = PadBtnEnum.AutoTarget | PadBtnEnum.Dir_R;
			} else {
				padOn = PadBtnEnum.AutoTarget | PadBtnEnum.Dir_L;
			}
			if (PlObj.DistanceToTarget > 0.48f) {
				padOn |= PadBtnEnum.Dir_U;
			}
		}

		if (HungUpCheck()) { // 引っかかって動かなくなったら
			SetAIAct_GoGrapple(SkillSlotEnum.Invalid, GoAroundDir.None, 0x20);
		}

		return false;
	}

	bool AIActFunc_GoCornerGrapple() {
		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		padOn = PadBtnEnum.Dir_U | PadBtnEnum.AutoTarget;

		if (targetOpp.State != PlStateEnum.LeanOnCorner) {
			EndAIAct();
		}

		return false;
	}

	/// <summary>
	/// The action counts as done once the player is on the post or in either climb state. Until
	/// then it holds the key from `_PosKeyTbl_Ascend` for the chosen corner.
	/// </summary>
	bool AIActFunc_AscendCornerPost() {
		if (PlObj.Zone == ZoneEnum.OnCornerPost || PlObj.State == PlStateEnum.OnCornerPost || PlObj.State == PlStateEnum.S_GO_POST || PlObj.State == PlStateEnum.S_GO_POST2) {
			EndAIAct();
			return false;
		}

		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
		padOn = _PosKeyTbl_Ascend[(int)destCorner];

		// `Atk_L` is pressed only when the player is within 0.020833332 of the octagon edge and
		// inside the centre-cross area.
		if (Ring.inst.TestCollision_OctagonEdge_InRing(0.020833332f, PlObj.PlPos) && MatchMisc.IsArea_CenterCross(area_InOctagon)) {
			padPush = PadBtnEnum.Atk_L;
		}

		// The action is abandoned once the player's state reaches `Apron` or above, or when the
		// target's down time is no longer decreasing.
		if (PlObj.State >= PlStateEnum.Apron || !targetOpp.isDecDownTime) {
			EndAIAct();
		}

		return false;
	}

	/// <summary>
	/// Moves along the apron with the key for the current rhombus area.
	/// </summary>
	bool AIActFunc_AscendCornerPost_FromApron() {
		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		padOn = key_tbl[(int)area_InRhombus];

		bool is_near_post = false;
		switch (area_InRhombus) {
		case AreaEnum.LU:
		case AreaEnum.RU:
			// The post is treated as reached only when the y position exactly equals the apron
			// edge value, y2 for the upper areas and y3 for the lower ones.
			if (PlObj.PlPos.y == Ring.inst.ApronCol_Octagon.y2) {
				is_near_post = true;
			}
			break;

		case AreaEnum.LD:
		case AreaEnum.RD:
			if (PlObj.PlPos.y == Ring.inst.ApronCol_Octagon.y3) {
				is_near_post = true;
			}
			break;
		}

		// On reaching the post, the AI presses `Atk_L` and hands over to `CornerDive_Stand` with a
		// counter of 384. Otherwise it gives up if its state is `Apron` or above, the target is no
		// longer carried piggyback, or either post slot in `Ring.inst.PostUse` holds 0 or more.
		if (is_near_post) {
			padPush = PadBtnEnum.Atk_L;
			SetAIAct(AIActEnum.CornerDive_Stand, 384);
			return false;
		} else if ((PlObj.State >= PlStateEnum.Apron) || (targetOpp.State != PlStateEnum.Piggyback_Def) || (Ring.inst.PostUse[0] >= 0) || (Ring.inst.PostUse[1] >= 0)) {
			EndAIAct();
		}

		return false;
	}

	/// <summary>
	/// Each exit presses a button, ends the action and returns true. A target that is stunned,
	/// back-held or carried piggyback gets the dive from `nextSkill`. In every other exit the AI
	/// presses down to leave the post.
	/// </summary>
	bool AIActFunc_CornerDive_Stand() {
		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
		PlStateEnum targetState = targetOpp.State;

		if (targetState == PlStateEnum.Stun || targetState == PlStateEnum.BackHeld_Def || targetState == PlStateEnum.Piggyback_Def) {
			SkillSlotData skill = SkillSlotDataMan.GetSkillSlotData(nextSkill);
			padPush = skill.attackButton;
			EndAIAct();
			return true;
		}

		if (targetOpp.State < PlStateEnum.Apron) {
			padPush = PadBtnEnum.Dir_D;
			EndAIAct();
			return true;
		}

		// 仮レ待ちの最大時間
		Referee reObj = RefereeMan.inst.GetRefereeObj();
		// This step fires when the referee is counting a corner-post foul on this player and the
		// count has reached 4.
		if (reObj != null && reObj.State == RefeStateEnum.FoulCount_CornerPost && reObj.TargetPlIdx == PlObj.PlIdx && reObj.RefeCount == 4) {
			padPush = PadBtnEnum.Dir_D;
			EndAIAct();
			return true;
		}

		// This is a last exit when the counter reads exactly 2, or when the target is farther than
		// 3.5416665.
		if ((aiActDuration == 2) || (PlObj.DistanceToTarget > 3.5416665f)) {
			padPush = PadBtnEnum.Dir_D;
			EndAIAct();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Acts on a single frame and always ends the action. It dives only if the target is down with
	/// more than 48 frames of down time left, and otherwise it presses down.
	/// </summary>
	bool AIActFunc_CornerDive_Down() {
		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		if (targetOpp.State == PlStateEnum.Down_FaceDown || targetOpp.State == PlStateEnum.Down_FaceUp) {
			if (targetOpp.DownTime > 48) {
				SkillSlotData skill = SkillSlotDataMan.GetSkillSlotData(nextSkill);
				padPush = skill.attackButton;
				EndAIAct();
				return true;
			}
		}

		padPush = PadBtnEnum.Dir_D;
		EndAIAct();
		return true;
	}

	/// <summary>
	/// If the player is already on the post, the AI presses down and returns true without ending.
	/// The action is dropped if the zones differ or the target is no longer down, reversing or
	/// stunned.
	/// </summary>
	bool AIActFunc_RunUpAndDive_Stand() {
		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		if (PlObj.Zone == ZoneEnum.OnCornerPost) {
			padPush = PadBtnEnum.Dir_D;
			return true;
		}

		if (PlObj.Zone != targetOpp.Zone) {
			EndAIAct();
			return false;
		}

		if (!(targetOpp.State == PlStateEnum.Down_FaceDown || targetOpp.State == PlStateEnum.Down_FaceUp || targetOpp.State == PlStateEnum.ReversalAnm || targetOpp.State == PlStateEnum.Stun)) {
			EndAIAct();
			return false;
		}

		switch (aiActStep) {
		case 0:
			// The run-up spot keeps the current x but is clamped at least 2 inside the chosen
			// side's edge (x1 for `LowerLeft`, x4 otherwise), with y set to 0. `MoveToDest`
			// returning no keys means the spot has been reached.
			float destX = PlObj.PlPos.x;
			if (destCorner == CornerPostEnum.LowerLeft) {
				if (destX < (Ring.inst.colData_InsideRing.x1 + 2)) {
					destX = Ring.inst.colData_InsideRing.x1 + 2;
				}
			} else {
				if (destX > (Ring.inst.colData_InsideRing.x4 - 2)) {
					destX = Ring.inst.colData_InsideRing.x4 - 2;
				}
			}
			padOn = MoveToDest(destX, 0);
			if (padOn == PadBtnEnum.None) {
				aiActStep++;
			}
			break;

		case 1:
			// The run-up is timed from the attack length of skill slot 17. For example, an
			// animation length of 100 gives atkFrm 122 and distFrm 44, so the run starts once the
			// target has fewer than 44 frames of down time left.
			SkillID skillID = PlObj.WresParam.skillSlot[17];
			int atkFrm = SkillDataMan.inst.GetRunUpAndFlyAttackAnmFrm(skillID);	// RunUp.anmFrm + atkFrm*2

			atkFrm += 22;

			int distFrm = atkFrm - 78;

			if (targetOpp.DownTime < distFrm) {
				aiActStep = 2;
			}
			break;

		// The AI holds the direction toward the clamped side and presses `Run`, all within one
		// frame.
		case 2:
			if (destCorner == CornerPostEnum.LowerLeft) {
				padOn = PadBtnEnum.Dir_L;
			} else {
				padOn = PadBtnEnum.Dir_R;
			}
			padPush = PadBtnEnum.Run;
			aiActStep = 3;
			break;

		case 3:
			// ORs `Atk_L` into whatever `padOn` already holds. Reaching `StartFly_ToRing` sets
			// `keepLastSkill` before the action ends; leaving `Run` in any other way ends the
			// action.
			padOn |= PadBtnEnum.Atk_L;

			if (PlObj.State == PlStateEnum.StartFly_ToRing) {
				keepLastSkill = true;
				EndAIAct();
			} else if (PlObj.State != PlStateEnum.Run) {
				EndAIAct();
				return false;
			}
			break;
		}

		return false;
	}

	/// <summary>
	/// Follows the same sequence as `RunUpAndDive_Stand`, but it requires a downed target, has no
	/// timing-wait step, and attacks with `Atk_M`.
	/// </summary>
	bool AIActFunc_RunUpAndDive_Down() {
		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		if (PlObj.Zone == ZoneEnum.OnCornerPost) {
			padPush = PadBtnEnum.Dir_D;
			return true;
		}

		if (PlObj.Zone != targetOpp.Zone) {
			EndAIAct();
			return false;
		}

		if (targetOpp.State != PlStateEnum.Down_FaceDown && targetOpp.State != PlStateEnum.Down_FaceUp) {
			EndAIAct();
			return false;
		}

		switch (aiActStep) {
		case 0:

			float destX = PlObj.PlPos.x;
			float destY = 0f;

			if (destCorner == CornerPostEnum.LowerLeft) {
				if (destX < (Ring.inst.colData_InsideRing.x1 + 2)) {
					destX = Ring.inst.colData_InsideRing.x1 + 2;
				}
			} else {
				if (destX > (Ring.inst.colData_InsideRing.x4 - 2)) {
					destX = Ring.inst.colData_InsideRing.x4 - 2;
				}
			}

			padOn = MoveToDest(destX, destY);
			if (padOn == PadBtnEnum.None) {
				aiActStep = 1;
			}

			// On any frame of step 0, the action is cancelled to `DoNothing` once the target has
			// fewer than 64 frames down, even if the spot was just reached.
			if (targetOpp.DownTime < 64) {
				SetAIAct(AIActEnum.DoNothing, 1);
			}
			break;

		case 1:
			if (destCorner == CornerPostEnum.LowerLeft) {
				padOn = PadBtnEnum.Dir_L;
			} else {
				padOn = PadBtnEnum.Dir_R;
			}
			padPush = PadBtnEnum.Run;
			aiActStep = 2;
			break;

		case 2:
			padOn |= PadBtnEnum.Atk_M;

			if (PlObj.State == PlStateEnum.StartFly_ToRing) {
				keepLastSkill = true;
				EndAIAct();
			} else if (PlObj.State != PlStateEnum.Run) {
				EndAIAct();
				return false;
			}
			break;
		}

		return false;
	}

	/// <summary>
	/// The steps run in order: move to the apron spot, walk to the edge and press `Atk_M`, wait to
	/// be on the apron, then jump back in.
	/// </summary>
	bool AIActFunc_FlyFromApronToRing() {
		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		switch (aiActStep) {
		case 0:
			padOn = _TargetMove2(_ApronPosTbl[ComPos]);
			if (padOn == PadBtnEnum.None) {
				aiActStep++;
			}
			if (targetOpp.State < PlStateEnum.Apron) {
				EndAIAct();
			}
			break;

		case 1:
			// `ComPos / 2` picks the key and the octagon edge, so two spot indices share one edge;
			// the press comes when the player is within 0.020833332 of that edge.
			padOn = _ApronKeyTbl[ComPos / 2];
			if (Ring.TestCollision_OneEdgeOfOctagon(Ring.inst.colData_InsideRing, edge_idx_tbl[ComPos / 2], 0.020833332f, PlObj.PlPos)) {
				padPush = PadBtnEnum.Atk_M;
				aiActStep++;
			}
			break;

		case 2:
			if (PlObj.Zone == ZoneEnum.Apron) {
				aiActStep++;
			}
			break;
		
		// A stunned target is attacked with `Atk_H` toward the inside. While the player stays on
		// the apron, a target that has come back into the ring gets `Atk_M` instead.
		case 3:
			if (targetOpp.State == PlStateEnum.Stun) {
				padOn = MatchData.DirKey_ToInside[(int)area_InRhombus];
				padPush = PadBtnEnum.Atk_H;
				EndAIAct();
				return true;
			} else if (targetOpp.State < PlStateEnum.Apron || PlObj.Zone != ZoneEnum.Apron) {
				if (PlObj.Zone == ZoneEnum.Apron) {
					padOn = MatchData.DirKey_ToInside[(int)area_InRhombus];
					padPush = PadBtnEnum.Atk_M;
					EndAIAct();
					return true;
				}
			}
			break;
		}

		// Checked on every step: when the counter reads 2, the AI jumps inward with `Atk_M`
		// whatever step it is on.
		if (aiActDuration == 2) {
			padOn = MatchData.DirKey_ToInside[(int)area_InRhombus];
			padPush = PadBtnEnum.Atk_M;
			EndAIAct();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Dropped to `DoNothing` for one frame if the target is back in the ring or the player has
	/// left the apron.
	/// </summary>
	bool AIActFunc_DiveFromApronToOutOfRing() {
		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
		if (targetOpp.State < PlStateEnum.Apron || PlObj.Zone != ZoneEnum.Apron) {
			SetAIAct(AIActEnum.DoNothing, 1);
			return false;
		}

		bool is_in_ring = Ring.inst.TestCollision_OctagonEdge_InRing(0.020833332f, PlObj.PlPos);
		// The dive outward with `Atk_H` happens only when the target has fewer than 8 frames down
		// and the player is at the ring edge.
		if (targetOpp.DownTime < 8 && is_in_ring) {
			padOn = MatchData.DirKey_ToOutside[(int)area_InRhombus];
			padPush = PadBtnEnum.Atk_H;
			EndAIAct();
			return true;
		}

		{
			// The AI heads for the rope nearest the target. Within 0.2 of it, the player waits if
			// already at the edge, and otherwise adds the diagonal for its rhombus area. Farther
			// away, each axis steps toward the rope with a dead band of 0.1. These keys are ORed
			// into `padOn` as it stands.
			int rope_idx;
			Vector2 nearest_rope_pos = Ring.inst.FindNearestRope(targetOpp.PlPos, out rope_idx);

			float nearestDist = new Vector2(nearest_rope_pos.x - PlObj.PlPos.x, nearest_rope_pos.y - PlObj.PlPos.y).magnitude;

			if (nearestDist < 0.2f) {
				if (is_in_ring) {
					return false;
				} else {
					AreaEnum area = Ring.inst.GetColAreaInRhombus_AroundRing(PlObj.PlPos);
					if (area == AreaEnum.LU) {
						padOn |= PadBtnEnum.Dir_LU;
					} else if (area == AreaEnum.RU) {
						padOn |= PadBtnEnum.Dir_RU;
					} else if (area == AreaEnum.LD) {
						padOn |= PadBtnEnum.Dir_LD;
					} else if (area == AreaEnum.RD) {
						padOn |= PadBtnEnum.Dir_RD;
					}
				}
			} else {
				if (PlObj.PlPos.x < (nearest_rope_pos.x - 0.1f)) {
					padOn |= PadBtnEnum.Dir_R;
				} else if (PlObj.PlPos.x > (nearest_rope_pos.x + 0.1f)) {
					padOn |= PadBtnEnum.Dir_L;
				}
				if (PlObj.PlPos.y < (nearest_rope_pos.y - 0.1f)) {
					padOn |= PadBtnEnum.Dir_U;
				} else if (PlObj.PlPos.y > (nearest_rope_pos.y + 0.1f)) {
					padOn |= PadBtnEnum.Dir_D;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// In step 0, once the target has fewer than 0x60 (96) frames down, the AI presses `Run` while
	/// holding `SpMove`.
	/// </summary>
	bool AIActFunc_RunAndFlyToOutOfRing() {
		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
		AreaEnum area = Ring.inst.GetColAreaInRhombus_AroundRing(targetOpp.PlPos);

		switch (aiActStep) {
		case 0:
			if (targetOpp.DownTime < 0x60) {
				padPush = PadBtnEnum.Run;
				padOn = PadBtnEnum.SpMove;
				aiActStep++;
			} else {
				// Until then it lines up on the diagonal through the target, using direction (-1,
				// 1) for the LU and RD areas and (1, 1) otherwise, by moving to the nearest point
				// on that line.
				padOn = PadBtnEnum.Dir_U | PadBtnEnum.AutoTarget;
				Vector2 p1 = targetOpp.PlPos;
				Vector2 p2;
				if (area == AreaEnum.LU || area == AreaEnum.RD) {
					p2 = (Vector2)targetOpp.PlPos + new Vector2(-1f, 1f);
				} else {
					p2 = (Vector2)targetOpp.PlPos + new Vector2(1f, 1f);
				}

				Vector2 rp = Misc.NearestPointOnLine(PlObj.PlPos, p1, p2);

				padOn = MoveToDest(rp);
			}
			break;

		// Holds `Atk_H` together with the outward key chosen by the player's facing.
		case 1:
			padOn = PadBtnEnum.Atk_H;
			padOn |= _WayKeyTbl_ToOutOfRing[(int)PlObj.PlDir];
			break;
		}

		// If the target is back in the ring or the player is off the apron, the AI presses the
		// horizontal direction opposite its facing and drops to `DoNothing` for one frame.
		if ((targetOpp.State < PlStateEnum.Apron || PlObj.Zone != ZoneEnum.Apron)) {
			if (PlObj.PlDir >= PlDirEnum.Right) {
				padPush = PadBtnEnum.Dir_L;
			} else {
				padPush = PadBtnEnum.Dir_R;
			}
			SetAIAct(AIActEnum.DoNothing, 1);
		}

		return false;
	}

	/// <summary>
	/// `aiActPrm` picks the run-attack kind, which selects the equipped skill by slot and by the
	/// facing offset. Step 0 waits while the player's state is `Apron` or above. Once below it, the
	/// AI starts running if the target is being forced to run or is rebounding off the ropes;
	/// otherwise the action ends.
	/// </summary>
	bool AIActFunc_RunAttackAfterHammerThrow() {
		Player targetOpp = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		RunAtkEnum runAtkType = (RunAtkEnum)aiActPrm;
		SkillData runAtk = PlObj.GetSkillData_Equip(SkillSlot_RunAtk[(int)runAtkType], MatchData.AnmOfsTbl_2Dir[(int)PlObj.PlDir]);

		switch (aiActStep) {
		case 0:
			if (PlObj.State < PlStateEnum.Apron) {
				if (targetOpp.State == PlStateEnum.ForceRun || targetOpp.State == PlStateEnum.RopeRebound_Force || targetOpp.State == PlStateEnum.RopeRebound_Counter) {
					padPush = PadBtnEnum.Run;
					aiActStep++;
					return true;
				} else {
					EndAIAct();
				}
			}
			break;

		case 1:
			if (targetOpp.State == PlStateEnum.ForceRun || targetOpp.State == PlStateEnum.RopeRebound_Force || targetOpp.State == PlStateEnum.RopeRebound_Counter) {
				// While the target keeps running, the attack key for the kind is pressed as soon
				// as `IsAttackTiming_ToRunningOpponent` reports the timing. The H kind also holds
				// `Atk_H`.
				if (IsAttackTiming_ToRunningOpponent(runAtk, 0, targetOpp.moveSpeed, PlObj.PlDir)) {
					padPush = KeyTbl_RunAtk[(int)runAtkType];
					if (runAtkType == RunAtkEnum.H) {
						padOn = PadBtnEnum.Atk_H;
					}
					EndAIAct();
					return true;
				}
			} else {
				// If the target stopped running while this player is still running, the AI presses
				// the direction opposite its facing and ends the action.
				if (PlObj.State == PlStateEnum.Run) {
					if (MatchMisc.GetPlayerDirLR(PlObj.PlDir) == Player.PlLRDirEnum.Right) {
						padPush = PadBtnEnum.Dir_L;
					} else {
						padPush = PadBtnEnum.Dir_R;
					}
					EndAIAct();
					return true;
				}
			}
			// Any state other than running or rope rebound ends the action without a press.
			if (PlObj.State != PlStateEnum.Run && PlObj.State != PlStateEnum.RopeRebound) {
				EndAIAct();
				return false;
			}
			break;
		}

		return false;
	}
}
