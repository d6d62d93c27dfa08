/*
 * Per-frame handlers for a computer-controlled wrestler's current AI action, plus the helpers they
 * share. Each handler reads its own player (PlObj) and the opponent fetched through
 * PlObj.TargetPlIdx, then writes the buttons to hold into padOn and the buttons to press into
 * padPush. Multi-stage actions keep their progress in aiActStep, and aiActPrm selects a variant,
 * such as an attack type, a direction or an index. An action stops by calling EndAIAct or hands
 * over to another action through SetAIAct. PrepareForRunAttack and
 * IsAttackTiming_ToRunningOpponent line up and time running strikes, and MakeRapidPushTbl spreads
 * button mashes evenly across a 60-slot second.
 */
using System;

using UnityEngine;

public partial class PlayerController_AI : PlayerController {

    #region AI動作関数

    /*
     *********************************************************************************
     *  AI動作関数
     *********************************************************************************
     */

    private bool AIActFunc_RunAtkToStunnedOpponent() {
        // The opponent is fetched again on every call, so each frame sees its current state and
        // position.
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        // Step 0 steers until the run angle is lined up and starts the run; step 1 runs and waits
        // for the moment the chosen attack would connect.
        switch (aiActStep) {
            case 0:
                // PrepareForRunAttack is true only when the angle is within 2 degrees of 135;
                // until then it adds SpMove steering to padOn itself.
                if (PrepareForRunAttack()) {
                    padPush = PadBtnEnum.Run;
                    aiActStep = 1;
                } else if (op.State != PlStateEnum.Stun && !(MatchMisc.GetParamRate(op.BP) < 2.34f)) {
                    EndAIAct();
                }

                break;
            case 1:
                // aiActPrm is read as a RunAtkEnum and indexes both SkillSlot_RunAtk and
                // KeyTbl_RunAtk, so the slot and the key always match.
                RunAtkEnum run_atk_type = (RunAtkEnum)aiActPrm;
                SkillData sd = PlObj.GetSkillData_Equip(SkillSlot_RunAtk[(int)run_atk_type],
                    MatchData.AnmOfsTbl_2Dir[(int)PlObj.PlDir]);
                // An op_speed of -1 leaves the predicted opponent movement at zero, so the test
                // uses the strike position as it stands.
                if (IsAttackTiming_ToRunningOpponent(sd, 0, -1, PlObj.PlDir)) {
                    padPush = KeyTbl_RunAtk[(int)run_atk_type];
                    if (run_atk_type == RunAtkEnum.H) {
                        // The heavy run attack also holds Atk_H on top of the pushed key.
                        padOn = PadBtnEnum.Atk_H;
                    }
                    EndAIAct();
                } else {
                    // After two or more rope rebounds a direction is pushed, Dir_L when the PlDir
                    // value is 3 or above and Dir_R otherwise.
                    if (PlObj.reboundTimes >= 2) {
                        if ((int)PlObj.PlDir >= 3) {
                            padPush = PadBtnEnum.Dir_L;
                        } else {
                            padPush = PadBtnEnum.Dir_R;
                        }
                    }

                    // If the run was stopped by anything other than a rope rebound, there is
                    // nothing left to time, so the action ends.
                    if (PlObj.State != PlStateEnum.Run && PlObj.State != PlStateEnum.RopeRebound) {
                        EndAIAct();
                    }
                }

                break;
            default: break;
        }

        // This handler always returns false, including on the frames where it ends the action.
        return false;
    }

    private bool AIActFunc_PriAct_RunAtk() {
        // On a corner post the handler only pushes Dir_D and returns true, skipping every step
        // until the AI is off the post.
        if (PlObj.Zone == ZoneEnum.OnCornerPost) {
            padPush = PadBtnEnum.Dir_D;
            return true;
        }
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        switch (aiActStep) {
            case 0:
                if (PrepareForRunAttack()) {
                    aiActStep++;
                }

                break;
            case 1:
                // The run starts only once the opponent is in one of these states; otherwise the
                // AI stays lined up in step 1 without running.
                if (op.State == PlStateEnum.Down || op.State == PlStateEnum.Gloggy ||
                    op.State == PlStateEnum.Stand || op.State == PlStateEnum.Walk ||
                    op.State == PlStateEnum.Run || op.State == PlStateEnum.RecoverBreath ||
                    op.State == PlStateEnum.Stun || op.State == PlStateEnum.ReversalAnm) {
                    padPush = PadBtnEnum.Run;
                    aiActStep++;
                }

                break;
            case 2:
                // Same timing logic as step 1 of AIActFunc_RunAtkToStunnedOpponent.
                RunAtkEnum run_atk_type = (RunAtkEnum)aiActPrm;
                SkillData sd = PlObj.GetSkillData_Equip(SkillSlot_RunAtk[(int)run_atk_type],
                    MatchData.AnmOfsTbl_2Dir[(int)PlObj.PlDir]);
                if (IsAttackTiming_ToRunningOpponent(sd, 0, -1, PlObj.PlDir)) {
                    padPush = KeyTbl_RunAtk[(int)run_atk_type];
                    if (run_atk_type == RunAtkEnum.H) {
                        padOn = PadBtnEnum.Atk_H;
                    }
                    EndAIAct();
                } else {
                    if (PlObj.reboundTimes >= 2) {
                        if ((int)PlObj.PlDir >= 3) {
                            padPush = PadBtnEnum.Dir_L;
                        } else {
                            padPush = PadBtnEnum.Dir_R;
                        }
                    }

                    if (PlObj.State != PlStateEnum.Run && PlObj.State != PlStateEnum.RopeRebound) {
                        EndAIAct();
                    }
                }

                break;
            default: break;
        }

        return false;
    }

    private bool AIActFunc_RunDownAtk() {
        if (PlObj.Zone == ZoneEnum.OnCornerPost) {
            padPush = PadBtnEnum.Dir_D;
            return true;
        }
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        switch (aiActStep) {
            case 0:
                if (PrepareForRunAttack()) {
                    padPush = PadBtnEnum.Run; aiActStep = 1;
                } else if (PlObj.Zone != op.Zone ||
                           (op.State != PlStateEnum.Down_FaceDown && op.State != PlStateEnum.Down_FaceUp)) {
                    EndAIAct();
                }

                break;
            case 1:
                // Atk_H and the direction from _WayKeyTbl_RunDownAtk for the current PlDir are
                // held together on every running frame.
                padOn = PadBtnEnum.Atk_H;
                padOn |= _WayKeyTbl_RunDownAtk[(int)PlObj.PlDir];
                // If the opponent gets up or leaves the zone mid-run, a direction is pushed and
                // the action is replaced by DoNothing with a value of 1, but only while still in
                // the Run state.
                if (PlObj.Zone != op.Zone ||
                    (op.State != PlStateEnum.Down_FaceDown && op.State != PlStateEnum.Down_FaceUp)) {
                    if (PlObj.State == PlStateEnum.Run) {
                        if ((int)PlObj.PlDir >= 3) {
                            padPush = PadBtnEnum.Dir_L;
                        } else {
                            padPush = PadBtnEnum.Dir_R;
                        }
                        SetAIAct(AIActEnum.DoNothing, 1);
                    }
                }

                if (PlObj.State != PlStateEnum.Run && PlObj.State != PlStateEnum.RopeRebound) {
                    // keepLastSkill is set before ending so the skill that interrupted the run is
                    // kept.
                    keepLastSkill = true;
                    EndAIAct();
                }

                break;
            default: break;
        }

        return false;
    }

    private bool AIActFunc_CornerAtk() {
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        switch (aiActStep) {
            case 0:
                // MoveToDest heads for the ring centre (0, 0); a result of None is treated as
                // arrival.
                padOn = MoveToDest(0.0f, 0.0f);
                
                if (padOn == PadBtnEnum.None) {
                    // On arrival, the run is aimed at the side of the ring where the opponent's x
                    // lies, right for positive x and left otherwise.
                    if (op.PlPos.x > 0.0f) {
                        padOn = PadBtnEnum.Dir_R;
                    } else {
                        padOn = PadBtnEnum.Dir_L;
                    }
                    padPush = PadBtnEnum.Run;
                    aiActStep++;
                }
                
                // This check runs even on the frame the run is started, so an opponent leaving the
                // corner cancels it at once.
                if (op.State != PlStateEnum.LeanOnCorner) {
                    EndAIAct();
                }

                break;
            case 1:
                padOn |= PadBtnEnum.Atk_H;
                // Once the state value is 4 or lower, the action ends and returns true.
                if ((int)PlObj.State <= 4) {
                    EndAIAct();
                    return true;
                }

                // If the opponent leaves the corner while the AI is running, a direction is pushed
                // and the action ends.
                if (op.State != PlStateEnum.LeanOnCorner) {
                    if ((int)PlObj.PlDir >= 3) {
                        padPush = PadBtnEnum.Dir_L;
                    } else {
                        padPush = PadBtnEnum.Dir_R;
                    }
                    EndAIAct();
                    return true;
                }
                break;

            default: break;
        }

        return false;
    }

    private bool AIActFunc_DownAttack() {
        MatchSetting ms = GlobalWork.inst.MatchSetting;
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

        if (PlObj.Zone == ZoneEnum.OnCornerPost) {
            padPush = PadBtnEnum.Dir_D;
            return true;
        }
        // 敵とゾーンが違うなら終了
        if (PlObj.Zone != op.Zone) {
            // Returns false straight after EndAIAct so the steps below never run for an opponent
            // in another zone.
            EndAIAct(); return false;
        }
        // The status data is looked up from the opponent's state and is used only while waiting in
        // step 0.
        PlayerStatusData plstat = PlayerStatusDataMan.GetPlayerStatusData(op.State);
        switch (aiActStep) {
            case 0:
                // Step 0 waits for the opponent to go down; the action ends when their DownTime is
                // already 0 or below.
                if (op.DownTime <= 0) {
                    EndAIAct(); return false;
                }
                if (op.State == PlStateEnum.Down_FaceDown || op.State == PlStateEnum.Down_FaceUp) {
                    aiActStep++;
                } else {
                    // comWaitDown in the opponent's status data decides whether it is worth
                    // waiting for a fall; while waiting with a valid priority action, the handler
                    // returns true.
                    if (plstat.comWaitDown == false) {
                        EndAIAct(); return false;
                    } else if (currentPriAct != AIPriorityActEnum.Invalid) {
                        return true;
                    }
                }
                break;
            case 1:
                // The action ends once the opponent is up again or when DownTime is exactly 1.
                if ((op.State != PlStateEnum.Down_FaceDown && op.State != PlStateEnum.Down_FaceUp) || op.DownTime == 1) {
                    EndAIAct(); return false;
                }
                // Before any drag has been done, in the ring with rope checks on, an opponent for
                // whom the octagon edge test with margin 0.666667 succeeds is dragged first: the
                // action becomes DragDownOpponent with 30, and this handler returns.
                if (dragOpponentCnt <= 0 && PlObj.Zone == ZoneEnum.InRing && ms.isRopeCheck) {
                    if (Ring.inst.TestCollision_OctagonEdge_InRing(0.666667f, op.PlPos)) {
                        keepLastSkill = true;
                        ResetCheckedPriAct();
                        SetAIAct(AIActEnum.DragDownOpponent, 30);
                        return false;
                    }
                }
                AIOpt_Down dir = (AIOpt_Down)aiActPrm;
                // rev_x starts as the face-up table and is swapped for the face-down table unless
                // the opponent lies face up.
                bool[] rev_x = rev_x_face_up;
                if (op.State == PlStateEnum.Down_FaceUp) {
                    rev_x = rev_x_face_up;
                } else {
                    rev_x = rev_x_face_down;
                }
                
                // Worked case: an opponent with PlDir at or beyond Right gives -0.0833, and if
                // rev_x[dir] is also true it flips back to +0.0833, so the AI stands at opponent x
                // + 0.0833.
                float move_x = 0.0833f; // 2dot
                if (op.PlDir >= PlDirEnum.Right) { move_x *= -1.0f; }
                if (rev_x[(int)dir]) { move_x *= -1.0f; }

                padOn = MoveToDest(op.PlPos.x + move_x, op.PlPos.y);
                // When the AI arrives or HungUpCheck reports it stuck, the directions are released
                // so the down-attack key from KeyTbl_DownAtk is pushed without movement.
                if (padOn == PadBtnEnum.None || HungUpCheck()) {
                    padOn = PadBtnEnum.None;
                    padPush = KeyTbl_DownAtk[(int)dir];
                    EndAIAct();
                }
                // Step 1 always returns true, whether or not the action ended this frame.
                return true;
            default: break;
        }
        return false;
    }

    private bool AIActFunc_DragDownOpponent() {
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        // The opponent's area around the ring decides which side the AI approaches from.
        AreaEnum area = Ring.inst.GetColAreaInRhombus_AroundRing(op.PlPos);

        float move_x = 0.833f; // 20dot
        // For the right-hand triangle areas the 0.833 offset is negated, so the AI stands at
        // opponent x - 0.833 instead of + 0.833.
        if (MatchMisc.IsArea_RightTriangles(area)) { move_x *= -1.0f; }

        padOn = MoveToDest(op.PlPos.x + move_x, op.PlPos.y);
        // SpMove is pushed on arrival, or on the frame aiActDuration equals 1 even without
        // arriving; this handler never calls EndAIAct itself.
        if (padOn == PadBtnEnum.None || aiActDuration == 1) {
            padPush = PadBtnEnum.SpMove;
            padOn = PadBtnEnum.None;
        }
        return false;
    }

    private bool AIActFunc_AdjustDistance() {
        // aiActPrm is read as an AdjustDistanceEnum; Wait sets no buttons.
        switch ((AdjustDistanceEnum)aiActPrm) {
            case AdjustDistanceEnum.Wait: break;
            case AdjustDistanceEnum.Away:
                // Away backs off only while closer than 3.333333, so it holds still once far
                // enough.
                if (PlObj.DistanceToTarget < 3.333333f) {
                    padOn = PadBtnEnum.SpMove | PadBtnEnum.Dir_D; // 離れる
                }
                break;
            case AdjustDistanceEnum.GoAround_Right:
                padOn = PadBtnEnum.SpMove | PadBtnEnum.Dir_R; // 右回り
                break;
            case AdjustDistanceEnum.GoAround_Left:
                padOn = PadBtnEnum.SpMove | PadBtnEnum.Dir_L; // 左回り
                break;
        }

        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        // The same exit rule is used by GoAround and StandAtk: a different zone, a downed opponent
        // or one leaning on a corner ends the action.
        if (PlObj.Zone != op.Zone || op.State == PlStateEnum.Down_FaceDown || op.State == PlStateEnum.Down_FaceUp || op.State == PlStateEnum.LeanOnCorner) {
            EndAIAct();
        }

        ChangeCounter();
        return false;
    }

    private bool AIActFunc_GoAround() { // 対戦相手のまわりを回る
        GoAroundDir rot_dir = (GoAroundDir)aiActPrm;
        if (rot_dir == GoAroundDir.Right) {
            padOn = PadBtnEnum.SpMove | PadBtnEnum.Dir_R;
        } else {
            padOn = PadBtnEnum.SpMove | PadBtnEnum.Dir_L;
        }

        // Distance is kept in a band between 1.458333326 and 2.91666651 by adding Dir_U or Dir_D
        // to the sideways move.
        if (PlObj.DistanceToTarget > 2.91666651f) { // 70dot / world
            padOn |= PadBtnEnum.Dir_U;
        } else if (PlObj.DistanceToTarget < 1.458333326f) { // 35dot / world
            padOn |= PadBtnEnum.Dir_D;
        }
        // 動いていないなら、グラップルさせて移動
        if (HungUpCheck()) {
            // A stuck AI switches to a grapple approach with no skill slot, GoAroundDir.None and
            // 32.
            SetAIAct_GoGrapple(SkillSlotEnum.Invalid, GoAroundDir.None, 32);
        }

        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        if (PlObj.Zone != op.Zone || op.State == PlStateEnum.Down_FaceDown || op.State == PlStateEnum.Down_FaceUp || op.State == PlStateEnum.LeanOnCorner) {
            EndAIAct();
        }

        ChangeCounter();
        return false;
    }

    private bool AIActFunc_StandAtk() {
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        WrestlerAnmData damage_anmdat;
        SkillData push_skill;

        // aiActPrm is read as a StandAtkEnum; it selects the strike, and KeyPushTblS gives the key
        // pushed for it.
        StandAtkEnum push_type = (StandAtkEnum)aiActPrm;
        // The strike skill comes from the held weapon when weaponIdx is 0 or more, from the
        // PullCut_Bat_H animations when COM_CUT is set, or from the equipped skill otherwise.
        if (PlObj.weaponIdx >= 0) {
            Weapon wep = WeaponMan.inst.GetWeaponObj(PlObj.weaponIdx);
            BasicSkillEnum weaponAnm = WeaponMan.inst.GetWeaponAnm(wep.kind, _KyokiPushTblS[(int)push_type], PlObj.PlDir);
            push_skill = SkillDataMan.inst.GetSkillData_Standard(weaponAnm);
            damage_anmdat = push_skill.anmData[0];
        }else if ((ComStatus & ComStatusFlags.COM_CUT) != 0) {
            push_skill = SkillDataMan.inst.GetSkillData_Standard((BasicSkillEnum)((int)BasicSkillEnum.PullCut_Bat_H
                + MatchData.AnmOfsTbl_3Dir[(int)(PlObj.PlDir)]));
            damage_anmdat = push_skill.anmData[0];
        } else {
            push_skill = PlObj.GetSkillData_Equip(_EquTbl[(int)push_type], MatchData.AnmOfsTbl_3Dir[(int)PlObj.PlDir]);
            damage_anmdat = push_skill.anmData[0];
        }
        // pl_pos becomes the offset from the player to the strike point in world units, and the
        // range check below is done against its length.
        UnityEngine.Vector2 pl_pos = UnityEngine.Vector2.zero;

        // プレイヤー位置 ＝ アニメーションの中心位置 + 打撃判定位置
        for (int i = 0; i < damage_anmdat.formNum; i++) {
            // Form offsets are summed up to and including the first form flagged StrikingAtkCheck,
            // scaled by 0.020833332 and with y negated. For example, forms at x 12 and 24 with the
            // second flagged give x = 36 * 0.020833332 = 0.75.
            FormDispInfo fd = damage_anmdat.formDispList[i];
            pl_pos.x += fd.centerPos.x * 0.020833332f;
            pl_pos.y -= fd.centerPos.y * 0.020833332f;
            if ((fd.flags & FormDispInfo.FormDispFlags.StrikingAtkCheck) != 0) {
                break;
            }
        }

        UnityEngine.Vector2 hit_pos = new UnityEngine.Vector2(pl_pos.x + damage_anmdat.atkColPos.x * 0.020833332f, pl_pos.y - damage_anmdat.atkColPos.y * 0.020833332f);

        // The tolerance below is 0.041666664 either way: with hit_dist 1.0 the AI closes in above
        // 1.0417, backs off below 0.9583, and may strike in between.
        float hit_dist = hit_pos.magnitude; // 原点からの距離

        if (PlObj.DistanceToTarget > hit_dist + 0.041666664f) {
            padOn = PadBtnEnum.SpMove | PadBtnEnum.Dir_U;
        } else if (PlObj.DistanceToTarget < hit_dist - 0.041666664f) {
            // With COM_BACK set the AI backs straight off; otherwise it backs off diagonally
            // down-left.
            if ((ComStatus & ComStatusFlags.COM_BACK) != 0) {
                padOn = PadBtnEnum.SpMove | PadBtnEnum.Dir_D; // 離れる
            } else {
                padOn = PadBtnEnum.SpMove | PadBtnEnum.Dir_D | PadBtnEnum.Dir_L;
            }
        } else if (MatchMisc.IsAttackHit(push_skill, 0, PlObj.PlIdx, op.PlIdx, pl_pos)
                   && !(op.State == PlStateEnum.ForceRun && op.PlDir == PlObj.PlDir)) {
            // In range and on target, the key is pushed only if the opponent's current form
            // carries the DamageCkeck flag, yet the action ends either way.
            FormDispInfo op_fd = op.animator.GetCurrentFormDispInfo();
            if (op_fd != null && (op_fd.flags & FormDispInfo.FormDispFlags.DamageCkeck) != 0) {
                padPush = KeyPushTblS[(int)push_type];
                padOn = PadBtnEnum.None;
                // H_Dir is the only variant that also holds Dir_L while pushing.
                if (push_type == StandAtkEnum.H_Dir) {
                    padOn = PadBtnEnum.Dir_L;
                }
            }
            EndAIAct();
        } else {
            padOn = PadBtnEnum.SpMove | PadBtnEnum.Dir_L;	// 正面を逸れる
        }

        // A stuck AI is redirected to a grapple approach, as in GoAround.
        if (HungUpCheck()) {
            SetAIAct_GoGrapple(SkillSlotEnum.Invalid, GoAroundDir.None, 32);
        }

        if (PlObj.Zone != op.Zone || op.State == PlStateEnum.Down_FaceDown || op.State == PlStateEnum.Down_FaceUp || op.State == PlStateEnum.LeanOnCorner) {
            EndAIAct();
        }

        // ChangeCounter is called on every frame that reaches the end, including frames where the
        // action ended above.
        ChangeCounter();
        return false;
    }
    
    private bool AIActFunc_WaitAtCenterOfRing() {
        padOn = MoveToDest(0.0f, 0.0f);
        // Rest is held only after reaching the centre and only while BP is below 0xFF << 8.
        if (padOn == PadBtnEnum.None && PlObj.BP < (0xFF << 8)) {
            padOn = PadBtnEnum.Rest;
        }

        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        if (PlObj.Zone == op.Zone) {
            // The wait ends when the opponent is in the same zone with a state value of 4 or
            // lower, or when the AI is in the ring and the opponent is on the apron.
            if ((int)op.State <= 4) {
                EndAIAct();
            }
        }

        if (PlObj.Zone == ZoneEnum.InRing && op.Zone == ZoneEnum.Apron) {
            EndAIAct();
        }

        if (PlObj.Zone != ZoneEnum.InRing) {
            // Outside the ring the remaining aiActDuration is capped at 63, which shortens a long
            // wait.
            if (aiActDuration > 63) {
                aiActDuration = 63;
            }
        }

        // The same cap applies when the player has no hasRight and sallyTime is 0.
        if (PlObj.hasRight == false) {
            if (PlObj.sallyTime == 0) {
                if (aiActDuration > 63) {
                    aiActDuration = 63;
                }
            }
        }

        if (op.State == PlStateEnum.Flying_ToRing) {
            // This override is set last, so it replaces Rest or a centre move while the opponent
            // is flying back to the ring.
            padOn = PadBtnEnum.SpMove | PadBtnEnum.Dir_D;
        }

        return false;
    }

    private bool vpc_breath() {
        // Rest is held every frame until the opponent's state value is 4 or lower or BP rises
        // above 0xC0 << 8.
        padOn = PadBtnEnum.Rest;
        
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        if ((int)op.State <= 4) {
            EndAIAct();
        }

        if (PlObj.BP > (0xC0 << 8)) {
            EndAIAct();
        }
        return false;

    }

    private bool AIActFunc_CounterAttack() {
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        // The counter only runs while isThrowOppopnentToRope is set; the opponent must also be in
        // one of the four running or rebounding states.
        if (!isThrowOppopnentToRope) {
            EndAIAct();
            return false;
        }

        if (op.State != PlStateEnum.ForceRun && op.State != PlStateEnum.RopeRebound_Force && op.State != PlStateEnum.RopeRebound_Counter && op.State != PlStateEnum.Run) {
            EndAIAct();
            return false;
        }
        // While the AI's own state value is above 2, nothing is pressed, but true is returned so
        // the counter stays pending.
        if ((int)PlObj.State > 2) {
            return true;
        }
        // A plain Left or Right facing becomes the diagonal toward the opponent: being above the
        // opponent in y picks LeftDown or RightDown, and otherwise LeftUp or RightUp.
        PlDirEnum atk_pl_dir = PlObj.PlDir;
        if (PlObj.PlDir == PlDirEnum.Left) {
            if (PlObj.PlPos.y > op.PlPos.y) {
                atk_pl_dir = PlDirEnum.LeftDown;
            } else {
                atk_pl_dir = PlDirEnum.LeftUp;
            }
        } else if (PlObj.PlDir == PlDirEnum.Right) {
            if (PlObj.PlPos.y > op.PlPos.y) {
                atk_pl_dir = PlDirEnum.RightDown;
            } else {
                atk_pl_dir = PlDirEnum.RightUp;
            }
        }

        SkillData sd = null;
        CounterAtkEnum atk_type = (CounterAtkEnum)aiActPrm;
        // Faint uses the fighting style's StlCtY basic skill, which may be Invalid; a null skill
        // in either branch ends the action.
        if (atk_type != CounterAtkEnum.Faint) {
            sd = PlObj.GetSkillData_Equip(skill_tbl_counter[(int)atk_type], MatchData.AnmOfsTbl_2Dir[(int)atk_pl_dir]);
        } else {
            sd = null;
            BasicSkillEnum bsk = MatchData.FightStyleParam[(int)PlObj.WresParam.fightStyle].StlCtY;

            if (bsk != BasicSkillEnum.Invalid) {
                sd = SkillDataMan.inst.GetSkillData_Standard(bsk + MatchData.AnmOfsTbl_2Dir[(int)atk_pl_dir]);
            }
        }

        if (sd == null) {
            EndAIAct(); return false;
        }

        // A strike is tried only when the 2-direction offsets of the attack facing and the
        // opponent's facing differ.
        if (MatchData.AnmOfsTbl_2Dir[(int)atk_pl_dir] != MatchData.AnmOfsTbl_2Dir[(int)op.PlDir]) {
            // Passing op.moveSpeed makes the timing test shift the strike point by the opponent's
            // predicted travel.
            if (IsAttackTiming_ToRunningOpponent(sd, 0, op.moveSpeed, atk_pl_dir)) {
                padPush = btn_tbl_counter[(int)atk_type];
                if (atk_type == CounterAtkEnum.Faint) {
                    // The flag is set both before and after the call, so it is still true
                    // afterwards whatever the call does, and the Faint counter does not end the
                    // action.
                    isThrowOppopnentToRope = true;
                    Process_OpponentStands_AfterHammerThrow();
                    isThrowOppopnentToRope = true;
                } else {
                    EndAIAct();
                }
            }
        }
        return true; // 相手がロープにいたならタイミングの再チェック必要
    }



    private bool AIActFunc_GoToOutOfRing() {
        VenueSetting vs = Ring.inst.venueSetting;
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        // inRing is tested at the AI's own position with a small margin; the opponent's rhombus
        // area below picks the exit side.
        bool inRing = Ring.inst.TestCollision_OctagonEdge_InRing(0.020833332f, PlObj.PlPos);

        AreaEnum area_rhombus = Ring.inst.GetColAreaInRhombus_AroundRing(op.PlPos);
        
        switch (area_rhombus) {
            case AreaEnum.LU:
                // Upper sides aim for a y band from 2.29 to 2.37; outside it the AI moves
                // vertically, straight inside the ring or diagonally outside it.
                if (PlObj.PlPos.y > 2.37f) {
                    if (inRing) { padOn = PadBtnEnum.Dir_D; } else { padOn = PadBtnEnum.Dir_LD; }
                } else if (PlObj.PlPos.y < 2.29f) {
                    if (inRing) { padOn = PadBtnEnum.Dir_U; } else { padOn = PadBtnEnum.Dir_LU; }
                } else {
                    // Inside the band, Atk_L is pushed with the diagonal only when inside the ring
                    // and in the matching octagon area; otherwise the AI just walks sideways.
                    if (inRing && area_InOctagon == AreaEnum.LU) {
                        padOn = PadBtnEnum.Dir_LU;
                        padPush = PadBtnEnum.Atk_L;
                    } else {
                        padOn = PadBtnEnum.Dir_L;
                    }
                }
                break;
            case AreaEnum.RU:
                if (PlObj.Zone == ZoneEnum.InRing) {
                    if (PlObj.PlPos.y > 2.37f) {
                        if (inRing) { padOn = PadBtnEnum.Dir_D; } else { padOn = PadBtnEnum.Dir_RD; }
                    } else if (PlObj.PlPos.y < 2.29f) {
                        if (inRing) { padOn = PadBtnEnum.Dir_U; } else { padOn = PadBtnEnum.Dir_RU; }
                    } else {
                        if (inRing && area_InOctagon == AreaEnum.RU) {
                            padOn = PadBtnEnum.Dir_RU;
                            padPush = PadBtnEnum.Atk_L;
                        } else {
                            padOn = PadBtnEnum.Dir_R;
                        }
                    }
                } else if (PlObj.Zone == ZoneEnum.Apron) {
                    // On the apron with a horizontal runway, chasing is left to
                    // ApronToOutOfRing_ToChaceOpponent; other runways push the diagonal with
                    // Atk_L.
                    if (vs.runwayKind == RunwayKindEnum.Horizontal) {
                        ApronToOutOfRing_ToChaceOpponent();
                    } else {
                        padOn = PadBtnEnum.Dir_RU;
                        padPush = PadBtnEnum.Atk_L;
                    }
                }
                break;
            case AreaEnum.LD:
                // Lower sides use a y band from -1.8749999 to -1.7916665 with the same rules.
                if (PlObj.PlPos.y > -1.7916665f) {
                    if (inRing) { padOn = PadBtnEnum.Dir_D; }
                    else { padOn = PadBtnEnum.Dir_LD; }
                } else if (PlObj.PlPos.y < -1.8749999f) {
                    if (inRing) { padOn = PadBtnEnum.Dir_U; }
                    else { padOn = PadBtnEnum.Dir_LU; }
                } else {
                    if (inRing && area_InOctagon == AreaEnum.LD) {
                        padOn = PadBtnEnum.Dir_LD;
                        padPush = PadBtnEnum.Atk_L;
                    } else {
                        padOn = PadBtnEnum.Dir_L;
                    }
                }
                break;
            case AreaEnum.RD:
                if (PlObj.PlPos.y > -1.7916665f) {
                    if (inRing) { padOn = PadBtnEnum.Dir_D; }
                    else { padOn = PadBtnEnum.Dir_RD; }
                } else if (PlObj.PlPos.y < -1.8749999f) {
                    if (inRing) { padOn = PadBtnEnum.Dir_U; }
                    else { padOn = PadBtnEnum.Dir_RU; }
                } else {
                    if (inRing && area_InOctagon == AreaEnum.RD) {
                        padOn = PadBtnEnum.Dir_RD;
                        padPush = PadBtnEnum.Atk_L;
                    } else {
                        padOn = PadBtnEnum.Dir_R;
                    }
                }
                break;
        }

        // The action ends once the opponent is no longer out of the ring or the AI itself is out
        // of the ring.
        if (op.Zone != ZoneEnum.OutOfRing || PlObj.Zone == ZoneEnum.OutOfRing) {
            EndAIAct();
        }
        return false;
    }

    private bool vpc_tanuki() {
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        // Atk_L is held until the opponent's animator request is no longer SlotSkill.
        padOn = PadBtnEnum.Atk_L;
        if (op.animator.AnmReqType != AnmReqTypeEnum.SlotSkill) {
            EndAIAct();
        }

        return false;
    }


    private bool vpc_cutcut() {
        // This chase targets PlObj.EnemyNoRight instead of the usual target, and ends when that
        // lookup gives nothing.
        Player op = PlayerMan.inst.GetPlObj(PlObj.EnemyNoRight);
        if (op) {
            padOn = MoveToDest(op.PlPos.x, op.PlPos.y);
        } else {
            EndAIAct();
        }
        return false;
    }

    private bool PrepareForRunAttack() {
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        // Example: an angle of 136 is inside the open window from 133 to 137 and returns true; an
        // angle of 200 adds SpMove and Dir_L, while 20 or 320 adds Dir_R.
        float angle = MatchMisc.CheckRunAtkAngle(PlObj.PlPos, op.PlPos);

        float base_angle = 135.0f;
        if (angle > base_angle - 2.0f && angle < base_angle + 2.0f) {
            return true;
        } else {
            // Buttons are OR-ed into padOn, so callers' existing held buttons are kept.
            padOn |= PadBtnEnum.SpMove;
            if (angle > 135.0f && angle < 315.0f) {
                padOn |= PadBtnEnum.Dir_L;
            } else {
                padOn |= PadBtnEnum.Dir_R;
            }

            // Dir_U closes in beyond 1.67 and Dir_D backs off under 0.94, so the run starts from a
            // mid-range distance.
            if (PlObj.DistanceToTarget > 1.67f) { // 40[dot] / world
                padOn |= PadBtnEnum.Dir_U;
            }
            if (PlObj.DistanceToTarget < 0.94f) { // 22[dot] / world
                padOn |= PadBtnEnum.Dir_D;
            }
        }
        return false;
    }

    private bool vpc_wait2() {
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        PlayerStatusData op_stat = PlayerStatusDataMan.GetPlayerStatusData(op.State);
        // Waiting stops as soon as the opponent can be grappled, is controllable, is down or is
        // striking; during a pinfall or submission the AI switches to a medium stand attack
        // instead.
        if (op.isPossibleToGrapple || op_stat.controllable || op.State == PlStateEnum.Down_FaceDown || op.State == PlStateEnum.Down_FaceUp || op.State == PlStateEnum.Striking) {
            EndAIAct();
        } else if (op.isPinfallAtk || op.isSubmissionAtk) {
            SetAIAct_StandAtk(StandAtkEnum.M, MatchRandom.Range(32, 64));
        }
        return false;
    }

    private bool vpc_getkyo1() {
        // aiActPrm is read here as a weapon index; once the weapon is no longer Free, the action
        // ends.
        Weapon wep = WeaponMan.inst.GetWeaponObj(aiActPrm);
        if (wep.State != WeaponStatus1Enum.Free) {
            EndAIAct();
        } else {
            padOn = MoveToDest(wep.Pos.x, wep.Pos.y);
            // On reaching the weapon, Dir_D is held with a Run push, and the action is replaced by
            // DoNothing with 1.
            if (padOn == PadBtnEnum.None) {
                padOn = PadBtnEnum.Dir_D;
                padPush = PadBtnEnum.Run;
                SetAIAct(AIActEnum.DoNothing, 1);
            }
        }
        return false;
    }

    private bool vpc_getkyo2() {
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        // aiActPrm indexes both FluorescentLampNum and _PosKeyTbl, so an empty lamp slot ends the
        // action.
        if (Ring.inst.FluorescentLampNum[aiActPrm] <= 0) {
            EndAIAct();
        } else {
            padOn = _PosKeyTbl[aiActPrm];
            // Run is pushed only when the edge test succeeds at the opponent's position and the
            // AI's octagon area is in the centre cross.
            if (Ring.inst.TestCollision_OctagonEdge_InRing(0.020833332f, op.PlPos) && MatchMisc.IsArea_CenterCross(area_InOctagon)) {
                padPush = PadBtnEnum.Run;
                SetAIAct(AIActEnum.DoNothing, 1);
            }
        }
        return false;
    }

    private bool vpc_digcent() {
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

        // The direction from _KeyTbl_digcent is held each frame, and Atk_H is pushed only inside
        // the ring in the HCenter area.
        padOn = _KeyTbl_digcent[aiActPrm];
        if (Ring.inst.TestCollision_OctagonEdge_InRing(0.020833332f, PlObj.PlPos)) {
            if (area_InOctagon == AreaEnum.HCenter) {
                padPush = PadBtnEnum.Atk_H;
            }
        }

        // The action ends when the AI's state value goes above 4 or the opponent's down time is no
        // longer decreasing.
        if ((int)PlObj.State > 4 || op.isDecDownTime == false) {
            EndAIAct();
        }

        return false;
    }

    private bool AIActFunc_PrepareWeapon() {
        // Being down or hit cancels weapon preparation outright.
        if (PlObj.State == PlStateEnum.Down_FaceUp || PlObj.State == PlStateEnum.Down_FaceDown || PlObj.State == PlStateEnum.AttackDamage) {
            EndAIAct(); return false;
        }
        PlayerStatusData plstat = PlayerStatusDataMan.GetPlayerStatusData(PlObj.State);
        switch (aiActStep) {
            case 0:
                // Step 0 needs a free weapon work slot, then waits until TryToReturnToRing reports
                // true before pushing Run.
                if (WeaponMan.inst.GetEmptyWork() == -1) {
                    EndAIAct();// 武器がない
                } else if (TryToReturnToRing()) {
                    padPush = PadBtnEnum.Run;
                    aiActStep = 1;
                }
                break;
            case 1:
                // Step 1 waits for a controllable state; if a weapon was picked up it pushes
                // Atk_L, and in either case the action ends.
                if (plstat.controllable) {
                    if (PlObj.weaponIdx >= 0) { // 武器を取った
                        TryToReturnToRing();
                        padPush = PadBtnEnum.Atk_L; // リング下に落とす
                    }
                    EndAIAct();
                }
                break;
        }
        return false;
    }

    private bool AIActFunc_DisturbReferee() {
        if (PlObj.State == PlStateEnum.Down_FaceUp || PlObj.State == PlStateEnum.Down_FaceDown || PlObj.State == PlStateEnum.AttackDamage) {
            EndAIAct(); return false;
        }
        switch (aiActStep) {
            case 0:
                // Atk_M is pushed once TryToReturnToRing reports true; when control returns, the
                // inward direction for area_InRhombus is held with an Atk_L push and the action
                // ends.
                if (TryToReturnToRing()) {
                    padPush = PadBtnEnum.Atk_M;
                    aiActStep = 1;
                }
                break;
            case 1:
                PlayerStatusData plstat = PlayerStatusDataMan.GetPlayerStatusData(PlObj.State);
                if (plstat.controllable) {
                    padOn = MatchData.DirKey_ToInside[(int)area_InRhombus];
                    padPush = PadBtnEnum.Atk_L;
                    EndAIAct();
                }
                break;
        }
        return false;
    }

    /*
     *********************************************************************************
     *  AI用の関数
     *********************************************************************************
     */
    public static bool IsHappenPowerCompetition() { // パワー比べ発生判定
        // The chance comes from the COM level set in the match settings, as a percentage check of
        // powerCompetitionProbability.
        MatchSetting ms = GlobalWork.inst.MatchSetting;
        COMLevelData lvdat = COMLevelDataManager.inst.GetCOMLevelData(ms.ComLevel);
        return MatchMisc.mRate100Check(lvdat.powerCompetitionProbability);
    }

    public void MakeRapidPushTbl() { // 1秒間におけるボタンを何回連打するかのテーブル作成
        // The table holds 60 slots, one per frame of a second, and true marks a frame that gets a
        // press.
        for (int i = 0; i < 60; i++) {
            rapidPushTbl[i] = false;
        }

        MatchSetting ms = GlobalWork.inst.MatchSetting;
        COMLevelData lvdat = COMLevelDataManager.inst.GetCOMLevelData(ms.ComLevel);
        // The upper bound is passed as max + 1; the result is clamped to 0..60, and 0 leaves the
        // table all false.
        rapidPushRate = MatchRandom.Range(lvdat.pushButtonNumPerSecond_Min, lvdat.pushButtonNumPerSecond_Max + 1);
        if (rapidPushRate <= 0) {
            rapidPushRate = 0;
            return;
        } else if (rapidPushRate > 60) {
            rapidPushRate = 60;
        }

        // The 60 frames are split into rapidPushRate gaps, and the first 60 % rate gaps get one
        // extra frame so the gaps sum to exactly 60. For example, rate 7 gives 8 and 4 gives four
        // gaps of 9 and three of 8.
        int itv_base = 60 / rapidPushRate;
        int itv_mod = 60 % rapidPushRate;

        for (int i = 0; i < rapidPushRate; i++) {
            itv_tbl[i] = itv_base;
        }
        for (int i = 0; i < itv_mod; i++) {
            itv_tbl[i]++;
        }
        // Only the first rapidPushRate entries are shuffled, so itv_tbl must hold at least that
        // many, up to 60.
        Misc.Shuffle(itv_tbl, rapidPushRate);

        int time = 0;
        for (int i = 0; i < rapidPushRate; i++) {
            time += itv_tbl[i];
            if (time > 60) {
                time = 60;
            }
            // Each running total marks slot time - 1, so the final gap always marks slot 59 and no
            // two presses share a slot.
            rapidPushTbl[time - 1] = true;
        }
    }

    private PadBtnEnum _TargetMove2(UnityEngine.Vector2 dest) {
        PadBtnEnum pad = PadBtnEnum.None;

        // Each axis has a dead zone of 0.062499996, and x is settled before y; only one direction
        // is returned, and None means within tolerance on both axes.
        if (dest.x - 0.062499996f > PlObj.PlPos.x) {
            pad = PadBtnEnum.Dir_R;
        } else if (dest.x + 0.062499996f < PlObj.PlPos.x) {
            pad = PadBtnEnum.Dir_L;
        } else if (dest.y + 0.062499996f < PlObj.PlPos.y) {
            pad = PadBtnEnum.Dir_D;
        } else if (dest.y - 0.062499996f > PlObj.PlPos.y) {
            pad = PadBtnEnum.Dir_U;
        }
        return pad;
    }
    private bool IsAttackTiming_ToRunningOpponent(SkillData sd, int anm_idx, int op_speed, PlDirEnum atk_pl_dir) {
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        // anm_idx picks which animation of the skill is timed.
        WrestlerAnmData damage_anmdat = sd.anmData[anm_idx];
        UnityEngine.Vector2 pl_pos = UnityEngine.Vector2.zero;
        int frame_num = 0;
        // プレイヤー位置 ＝ アニメーションの中心位置 + 打撃判定位置
        for (int i = 0; i < damage_anmdat.formNum; i++) {
            // Frames are counted only for forms before the one flagged StrikingAtkCheck, because
            // the break comes before the dispFrm add; offsets still include that form.
            FormDispInfo fd = damage_anmdat.formDispList[i];
            pl_pos.x += fd.centerPos.x * 0.020833332f;
            pl_pos.y -= fd.centerPos.y * 0.020833332f;
            if ((fd.flags & FormDispInfo.FormDispFlags.StrikingAtkCheck) != 0) {
                break;
            }
            frame_num += fd.dispFrm;
        }

        // The count gets one extra frame and loses the frames the opponent has already spent in
        // its rope rebound, clamped at 0.
        frame_num += 1;
        frame_num -= op.RopeReboundFrm;
        if (frame_num < 0) { frame_num = 0; }
        float op_frame_speed = 0.0f;
        if (op_speed >= 0) {  // スピードが正の時 : プレイヤーの移動速度
            // Column 2 of the speed table is scaled by 2.125. For example, a value of 0.05 over 10
            // frames gives 0.05 * 2.125 * 10 = 1.0625 of travel.
            op_frame_speed = PlayerMoveSpeedTbl.SpeedValueTbl[op_speed, 2] * 2.125f;
        }
        float op_move_dist = op_frame_speed * frame_num;

        // The predicted travel is always taken from x, and from or to y depending on whether the
        // attack faces down or up.
        pl_pos.x -= op_move_dist;
        if (atk_pl_dir == PlDirEnum.LeftDown || atk_pl_dir == PlDirEnum.RightDown) {
            pl_pos.y -= op_move_dist;
        } else { // PlDirEnum.LeftUp || PlDirEnum.RightUp
            pl_pos.y += op_move_dist;
        }

        if (MatchMisc.IsAttackHit(sd, anm_idx, PlObj.PlIdx, op.PlIdx, pl_pos)) {
            return true; // 攻撃が当たる
        }

        return false;
    }

    
    private GoAroundDir GetGoAroundDir() { // どちら回りで移動するか問い合わせ
        Player op = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
        // Quadrant rule: above or level with the opponent, the AI goes Left when at or left of the
        // opponent and Right otherwise; below the opponent, the choice is mirrored.
        if (PlObj.PlPos.y >= op.PlPos.y) {
            if (PlObj.PlPos.x <= op.PlPos.x) {
                return GoAroundDir.Left;
            }
            return GoAroundDir.Right;
        }
        if (PlObj.PlPos.x <= op.PlPos.x) {
            return GoAroundDir.Right;
        }
        return GoAroundDir.Left;
        
    }

    private void Reset_HungUpCheck() {
        // The write pointer, the record count and all 8 stored positions are cleared so a new
        // stuck check starts from an empty history.
        MoveCheckPosPtr = 0;
        MoveCheckPosRecordNum = 0;
        for (int i = 0; i < 8; i++) {
            MoveCheckPosBuf[i] = UnityEngine.Vector2.zero;
        }
    }
    #endregion
}
