/*
 * Chooses an AI wrestler's controller input during grapples, when the opponent is down, and on the
 * corner post. Most handlers write button masks into padPush and padOn; longer manoeuvres are
 * started through the SetAIAct family instead. Process_Grapple waits for the animation to finish
 * and for a randomly rolled countdown, then dispatches on grappleType to the front, corner, back
 * and ground handlers. Those handlers usually roll an option from a weighted table in the
 * wrestler's aiParam, chosen by the target's damage level, and map it through button tables.
 * Shared fields such as nextSkill, grappleAttackWait and aiActPrm carry choices between frames,
 * and the corner handler also writes them on the opponent's controller.
 */
using UnityEngine;

public partial class PlayerController_AI : PlayerController
{
	/// <summary>
	/// Detects a wrestler who is not moving. Each call stores the current position in an 8-slot
	/// ring buffer. Once eight samples exist, it returns true when the current position is within
	/// 0.02 of the buffer's average, and that average includes the current sample. If all eight
	/// samples are equal, the distance is 0 and the result is true. While the player is
	/// uncontrollable or under forced control, sampling is handed to Reset_HungUpCheck and the
	/// result is false.
	/// </summary>
	private bool HungUpCheck()
	{
		PlayerStatusData data = PlayerStatusDataMan.GetPlayerStatusData(PlObj.State);
		if (data.controllable == false || PlObj.forceControl != ForceCtrlEnum.None)
		{
			Reset_HungUpCheck();
			return false;
		}

		MoveCheckPosBuf[MoveCheckPosPtr] = PlObj.PlPos;
		MoveCheckPosRecordNum++;
		MoveCheckPosPtr++;
		MoveCheckPosPtr %= 8;

		// Until the buffer has been filled once, older slots are unset, so no verdict is given
		// yet.
		if (MoveCheckPosRecordNum < 8) return false;

		Vector2 avg_pos = Vector2.zero;
		for (int i = 0; i < 8; i++)
		{
			avg_pos += MoveCheckPosBuf[i];
		}

		avg_pos /= 8f;

		float d = (avg_pos - (Vector2)PlObj.PlPos).magnitude;

		if (d < 0.02f)
		{
			return true;
		}
		else
		{
			return false;
		}
	}


	//カウンタータイミング制御用
	private void ChangeCounter()
	{
		// Starts a counter attack when the target is running at this wrestler from close range.
		// The target must be in Run or ForceRun state and closer than the distance limit.
		Player byWho = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
		if (byWho.State != PlStateEnum.Run && byWho.State != PlStateEnum.ForceRun) return;
		if (PlObj.DistanceToTarget >= 3.7499998f) return;

		// Atan2 of (self minus target) gives the direction from the target to self, and adding 180
		// flips it to the direction from self to the target, in the range 0 to 360. For example,
		// self at (0,0) and target at (1,1) give atan2(-1,-1) = -135, then +180 = 45.
		float angle = Mathf.Atan2(PlObj.PlPos.y - byWho.PlPos.y, PlObj.PlPos.x - byWho.PlPos.x) * Mathf.Rad2Deg;
		angle += 180.0f;

		bool valid_dir = false;
		// Each diagonal the target faces accepts an 8-degree window around the bearing that points
		// back along that diagonal. In the example above, a bearing of 45 is accepted only when
		// the target faces LeftDown.
		switch (byWho.PlDir)
		{
		case PlDirEnum.LeftDown:
			if (angle >= 41 && angle <= 49) valid_dir = true;
			break;

		case PlDirEnum.LeftUp:
			if (angle >= 311 && angle <= 319) valid_dir = true;
			break;

		case PlDirEnum.RightUp:
			if (angle >= 221 && angle <= 229) valid_dir = true;
			break;

		case PlDirEnum.RightDown:
			if (angle >= 131 && angle <= 139) valid_dir = true;
			break;
		}

		if (valid_dir)
		{
			CounterAtkEnum atk = CounterAtkEnum.L;
			// The counter strength is a 50/50 choice between L and M, and it is passed to
			// SetAIAct_Counter with the value 0x3c (60).
			if (MatchMisc.mRate100Check(50))
			{
				atk = CounterAtkEnum.M;
			}

			SetAIAct_Counter(atk, 0x3c);
		}
	}


	private PadBtnEnum MoveToDest(Vector2 dest)
	{
		return MoveToDest(dest.x, dest.y);
	}
	/// <summary>
	/// Builds a direction mask that steers toward the destination, with a dead zone of ±0.041666664
	/// on each axis. Being below the target x presses Dir_R, and being below the target y presses
	/// Dir_U. Inside the dead zone on both axes the result is 0. For example, position (0,0) and
	/// destination (1, 0.01) give Dir_R only.
	/// </summary>
	private PadBtnEnum MoveToDest(float dest_x, float dest_y)
	{
		PadBtnEnum key = 0;

		if (PlObj.PlPos.x < dest_x - 0.041666664f)
		{
			key |= PadBtnEnum.Dir_R;
		}
		else if (PlObj.PlPos.x > dest_x + 0.041666664f)
		{
			key |= PadBtnEnum.Dir_L;
		}
		if (PlObj.PlPos.y < dest_y - 0.041666664f)
		{
			key |= PadBtnEnum.Dir_U;
		}
		else if (PlObj.PlPos.y > dest_y + 0.041666664f)
		{
			key |= PadBtnEnum.Dir_D;
		}

		return key;
	}


	#region atk_check_same_as_ply

	/// <summary>
	/// Compares the distance to the target with the reach of the equipped Stand_A strike. It
	/// returns 1 when the target is too far, -1 when too close, and 0 when within ±0.041666664 of
	/// the reach.
	/// </summary>
	private int _ApronAtcChk()
	{
		SkillData sd = PlObj.GetSkillData_Equip(SkillSlotEnum.Stand_A, MatchData.AnmOfsTbl_3Dir[(int)PlObj.PlDir]);

		WrestlerAnmData anmData = sd.anmData[0];

		Vector2 pos = Vector2.zero;
		// Form centre offsets are summed up to and including the first form flagged
		// StrikingAtkCheck, and all forms are summed if none is flagged. Y is negated while it
		// accumulates.
		for(int i=0; i<anmData.formNum; ++i)
		{
			FormDispInfo form = anmData.formDispList[i];
			pos.x += form.centerPos.x * 0.020833332f;
			pos.y -= form.centerPos.y * 0.020833332f;
			if( (form.flags & FormDispInfo.FormDispFlags.StrikingAtkCheck) != 0 )
			{
				break;
			}
		}

		// The attack collision offset is added with the same scale and the same y negation, and
		// the length of the result is the reach.
		Vector2 atk_col_pos = new Vector2(pos.x+anmData.atkColPos.x*0.020833332f, pos.y-anmData.atkColPos.y*0.020833332f);

		if( PlObj.DistanceToTarget > (atk_col_pos.magnitude + 0.041666664f) )
		{
			return 1;
		}
		else if( PlObj.DistanceToTarget < (atk_col_pos.magnitude - 0.041666664f) )
		{
			return -1;
		}
		else
		{
			return 0;
		}
	}
#endregion


	#region がぶり寄り関連

	/// <summary>
	/// Tests whether a player lies strictly within dive range of a corner post. The range is the
	/// given distance times this wrestler's fight-style modifier, while the position measured is
	/// that of pl_idx.
	/// </summary>
	private bool CheckWithinRange_DiveFromCorner(int pl_idx, CornerPostEnum post, float dist)
	{
		Player pl = PlayerMan.inst.GetPlObj(pl_idx);
		Vector2 pl_pos = pl.PlPos;
		pl_pos -= post_pos[(int)post];
		// A non-positive distance, for example from a skill whose flyRangeDist is 0, is replaced
		// by a fixed default range.
		if( dist <= 0 ) dist = 2.187465f;
		float range = dist * MatchData.FlyRangeMdfTbl[(int)PlObj.WresParam.fightStyle];
		if( pl_pos.magnitude<range )
		{
			return true;
		}

		return false;
	}

	#endregion

	#region らりあっと判定処理

	/// <summary>
	/// Tries a tag-team combination from a back grapple. It returns false as soon as any
	/// precondition fails, so that Process_Grapple can fall back to Process_Grapple_BackAtk. Once
	/// all checks pass, it returns true even if it sets no button, which suppresses the normal
	/// back-grapple choice for that frame.
	/// </summary>
	private bool Process_Grapple_BackAtk_Coop()
	{
		//-------------------------------- 絞られ&タッチチェック
		if( PlObj.Zone != ZoneEnum.InRing ) return false;
		//---------------------------- 通常カメラチェック
		MatchSetting match_setting = GlobalWork.inst.MatchSetting;
		if( match_setting.isCutPlay==false ) return false;
		//-------------------------------- バトロイチェック
		if( match_setting.BattleRoyalKind != BattleRoyalKindEnum.None ) return false;

		AIParam ai_param = PlObj.WresParam.aiParam;
		Player opponent = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		//---------------------- 相手が倒れていたら絡んでいけない
		if( opponent.hasRight == false ) return false;
		// An opponent at or above this HP value is not targeted.
		if( opponent.HP >= 0x6000 ) return false;

		//---------------------------- ラリアットのターゲットチェック
		Player lariat_target = PlayerMan.inst.GetPlObj(PlObj.FriendAllZone);
		if( !lariat_target ) return false;

		// Directions are reduced to left/right. When this wrestler and the partner face the same
		// side, the combination is dropped.
		PlDirEnum my_dir = MatchMisc.ChangePlayerDirToLR(PlObj.PlDir);
		PlDirEnum friend_dir = PlDirEnum.Left;
		if( lariat_target )
		{
			friend_dir = MatchMisc.ChangePlayerDirToLR(lariat_target.PlDir);
		}
		if( my_dir == friend_dir )
		{
			return false;
		}

		//--------------------------------- 組んでいるパートナーチェック
		bool isTagPartnerStandby = false;
		// At least one other member of this wrestler's group, in the index range
		// [MyGroupPlIdx_Start, MyGroupPlIdx_End), must be standing by.
		for(int ip=PlObj.MyGroupPlIdx_Start; ip<PlObj.MyGroupPlIdx_End; ++ip)
		{
			if( ip==PlObj.PlIdx ) continue;
			Player partner = PlayerMan.inst.GetPlObj(ip);
			if( !partner ) continue;
			if( partner.isTagPartnerStandby )
			{
				isTagPartnerStandby = true;
				break;
			}
		}
		if(isTagPartnerStandby == false)
		{
			return false;
		}

		// 協力度からチェック
		if( MatchMisc.mRate100Check(ai_param.cooperation/2)==false )
		{
			return false;
		}

		//--------------------------------- 位置の決定
		bool is_good_pos_for_lariat = false;
		// Only groups that start at index 0 or 4 are handled. The group at 0 needs x below
		// -2.0833333 and the group at 4 needs x above +2.0833333, while any other start index
		// never qualifies.
		if( PlObj.MyGroupPlIdx_Start==0 && PlObj.PlPos.x<-2.0833333f*1)
		{
			is_good_pos_for_lariat = true;
		}
		if( PlObj.MyGroupPlIdx_Start==4 && PlObj.PlPos.x>2.0833333f*1)
		{
			is_good_pos_for_lariat = true;
		}
		bool isLariatOk = false;
		if( is_good_pos_for_lariat )
		{
			// ラリアットスキルを持っているか
			for(int ip=PlObj.MyGroupPlIdx_Start; ip<PlObj.MyGroupPlIdx_End; ++ip)
			{
				if( ip==PlObj.PlIdx ) continue;
				Player partner = PlayerMan.inst.GetPlObj(ip);
				if( !partner ) continue;
				if( !partner.isTagPartnerStandby ) continue;
				for(int idx=0; idx<4; ++idx)
				{
					// Skill slots 19 to 22 of each standby partner are checked for an equipped
					// Dive_DoubleImpact_Single skill whose scaled fly range reaches 2.2916665.
					SkillSlotEnum skill_slot = (SkillSlotEnum)(19 + idx);
					if( !partner.mEquExistCehck(skill_slot) ) continue;
					SkillData skill = partner.GetSkillData_Equip(skill_slot, 0);
					if( skill.anmType != SkillAnmTypeEnum.Dive_DoubleImpact_Single ) continue;

					// 飛距離が十分あるか
					if( skill.flyRangeDist*0.020833332f >= 2.2916665f )
					{
						// This break leaves only the slot loop, so the remaining partners are
						// still examined, and the result is the same.
						isLariatOk = true;
						break;
					}
				}
			}
		}

		if( isLariatOk )
		{
			this.padOn = PadBtnEnum.Dir_U;
			this.padPush = PadBtnEnum.SpMove;
			return true;
		}
		//その場で待つやつ
		{
			// When no qualifying skill exists, a narrower band (|x| beyond 1.3333333 on the
			// group's side) still presses SpMove alone.
			bool isResting = false;
			if( PlObj.MyGroupPlIdx_Start==0 && PlObj.PlPos.x<-1.3333333f*1)
			{
				isResting = true;
			}
			if( PlObj.MyGroupPlIdx_Start==4 && PlObj.PlPos.x>1.3333333f*1)
			{
				isResting = true;
			}
			if( isResting )
			{
				this.padPush = PadBtnEnum.SpMove;
			}
		}

		return true;
	}

	#endregion

	#region ホールドバック


	/// <summary>
	/// Decides whether to use the rule-breaking option, and only when okiteYaburiCnt is not
	/// positive. The enemy HP rate is rounded and divided by 10, then capped at 9, to index
	/// OkiteyaburiHPMdfTbl. For example, 55.4 gives index 5 and 100 gives index 9.
	/// </summary>
	private bool CheckOkiteyaburi()
	{
		if( PlObj.okiteYaburiCnt>0 ) return false;

		Player enemy = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
		int hp_rate = Mathf.RoundToInt(MatchMisc.GetParamRate(enemy.HP));
		int idx = hp_rate / 10;
		if( idx>9 ) idx = 9;
		float mdf = OkiteyaburiHPMdfTbl[idx];

		AIParam ai_param = PlObj.WresParam.aiParam;
		// The formula simplifies to (flexibility - personalTraits + 40) * 0.015 * mdf. With
		// flexibility 70, traits 30 and mdf 1, the result is 80 * 0.015 = 1.2, a 1.2% chance
		// against a roll from 0 to 100. Negative results are clamped to 0, which disables the
		// option.
		float chance = (ai_param.flexibility-30 + 100-ai_param.personalTraits-30) * 0.015f * mdf;
		if( chance<0 ) chance = 0;

		float rnd_val = MatchRandom.Range(0f,100f);
		if( chance>rnd_val )
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Front-grapple choice. A front grapple slot already queued in nextSkill takes priority: its
	/// attack button is both pushed and held, and nextSkill is left set.
	/// </summary>
	private void Process_Grapple_Front()
	{
		if( nextSkill==SkillSlotEnum.Grapple_X || nextSkill==SkillSlotEnum.Grapple_X_U || nextSkill==SkillSlotEnum.Grapple_X_LR || nextSkill==SkillSlotEnum.Grapple_X_D ||
			nextSkill==SkillSlotEnum.Grapple_A || nextSkill==SkillSlotEnum.Grapple_A_U || nextSkill==SkillSlotEnum.Grapple_A_LR || nextSkill==SkillSlotEnum.Grapple_A_D ||
			nextSkill==SkillSlotEnum.Grapple_B || nextSkill==SkillSlotEnum.Grapple_B_U || nextSkill==SkillSlotEnum.Grapple_B_LR || nextSkill==SkillSlotEnum.Grapple_B_D ||
			nextSkill==SkillSlotEnum.Grapple_XA)
		{
			SkillSlotData ssd = SkillSlotDataMan.GetSkillSlotData(nextSkill);
			padPush = ssd.attackButton;
			padOn = ssd.attackButton;
			return;
		}
		// Without a queued front grapple, any other queued skill is discarded before rolling.
		nextSkill = SkillSlotEnum.Invalid;

		if( CheckOkiteyaburi() )
		{
			padPush = PadBtnEnum.Dir_LR | PadBtnEnum.SpMove;
			padOn = PadBtnEnum.Rest;
			return;
		}

		Player enemy = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		AIParam ai_param = PlObj.WresParam.aiParam;

		DamageLevelEnum_LMH dmg = GetDamageLevel_LMH(enemy.HP);

		int[] lot;
		if(dmg == DamageLevelEnum_LMH.Low)
		{
			lot = ai_param.grapple_LDmg;
		}
		else if(dmg == DamageLevelEnum_LMH.Middle)
		{
			lot = ai_param.grapple_MDmg;
		}
		else
		{
			lot = ai_param.grapple_HDmg;
		}

		// The rolled option indexes the paired button and direction tables.
		AIOpt_Grapple grappleOpt = (AIOpt_Grapple)MatchMisc.LotOption(lot);
		padPush = _FrontButTbl[(int)grappleOpt];
		padOn = _FrontKeyTbl[(int)grappleOpt];

		// A hammer throw gets special placement in Process_HammerThroughException, which reads the
		// padPush and padOn values just set here. Only when that returns false does the standard
		// follow-up run.
		if( grappleOpt == AIOpt_Grapple.HammerThrough )
		{
			if( Process_HammerThroughException()==false )
			{
				Process_OpponentStands_AfterHammerThrow();
			}
		}
	}


	/// <summary>
	/// Corner-grapple choice. When the enemy's HP rate is below 37.5, a 33% roll that is followed
	/// by a failed discretion roll makes the wrestler press SpMove only, and the rest of the method
	/// is skipped.
	/// </summary>
	private void Process_Grapple_Corner()
	{
		AIParam ai_param = PlObj.WresParam.aiParam;
		Player enemy = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		//ダメージ量で相手投げない補正
		// Playerと効果が違うので注意
		if( MatchMisc.GetParamRate(enemy.HP) < 37.5f && MatchMisc.mRate100Check(33) && !MatchMisc.mRate100Check(ai_param.discreation) )
		{
			this.padPush = PadBtnEnum.SpMove;
			return;
		}

		// aiActPrm selects the direction, and the LR option maps to Dir_L. Any other value leaves
		// padOn unchanged before the heavy attack.
		switch( aiActPrm )
		{
		case (int)AIOpt_LeanOnCorner.Grapple_U:	padOn = PadBtnEnum.Dir_U;	break;
		case (int)AIOpt_LeanOnCorner.Grapple_LR:	padOn = PadBtnEnum.Dir_L;	break;
		case (int)AIOpt_LeanOnCorner.Grapple_D:	padOn = PadBtnEnum.Dir_D;	break;
		}
		padPush = PadBtnEnum.Atk_H;

		nextSkill = SkillSlotEnum.Invalid;

		//様子見は両者ともやめる
		enemy.plCont_AI.nextSkill = SkillSlotEnum.Invalid;

		//インターバル取り
		grappleAttackWait = -1;
		// Setting both countdowns to -1 makes each wrestler roll a fresh wait on its next pass
		// through Process_Grapple.
		enemy.plCont_AI.grappleAttackWait = -1;
	}

	/// <summary>
	/// Back-grapple choice, which mirrors the front version. A queued back skill is pressed as it
	/// is. Otherwise it rolls from the high-damage or low-damage table, where only High uses the
	/// high table.
	/// </summary>
	private void Process_Grapple_BackAtk()
	{
		AIParam ai_param = PlObj.WresParam.aiParam;
		Player enemy = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		if( nextSkill==SkillSlotEnum.Back_X || nextSkill==SkillSlotEnum.Back_A || nextSkill==SkillSlotEnum.Back_B ||
			nextSkill==SkillSlotEnum.Back_B_UD || nextSkill==SkillSlotEnum.Back_B_LR ||
			nextSkill==SkillSlotEnum.Back_XA)
		{
			SkillSlotData ssd = SkillSlotDataMan.GetSkillSlotData(nextSkill);
			padPush = ssd.attackButton;
			padOn = ssd.attackButton;
			return;
		}
		nextSkill = SkillSlotEnum.Invalid;

		DamageLevelEnum_LMH dmg = GetDamageLevel_LMH(enemy.HP);

		int[] lot;
		if(dmg == DamageLevelEnum_LMH.High)
		{
			lot = ai_param.holdBack_HDmg;
		}
		else
		{
			lot = ai_param.holdBack_LDmg;
		}
		AIOpt_BackGrapple lot_bg = (AIOpt_BackGrapple)MatchMisc.LotOption(lot);

		padPush = _BackButTbl[(int)lot_bg];
		padOn = _BackKeyTbl[(int)lot_bg];

		if( lot_bg == AIOpt_BackGrapple.HammerThrough )
		{
			// Inside the ring and near the horizontal centre line (|y| < 0.41666663), a hammer
			// throw is aimed with Dir_L and no follow-up is chosen.
			if( PlObj.Zone == ZoneEnum.InRing && PlObj.PlPos.y<0.41666663f && PlObj.PlPos.y>-0.41666663f )
			{
				padOn = PadBtnEnum.Dir_L;
				return;
			}

			Process_OpponentStands_AfterHammerThrow();
		}
	}

	/// <summary>
	/// Per-frame grapple driver. Outside the Grapple state the countdown is reset to -1. While a
	/// penalty is active or the animation is still playing, it returns and the countdown keeps its
	/// value.
	/// </summary>
	private void Process_Grapple()
	{
		if( PlObj.State != PlStateEnum.Grapple )
		{
			grappleAttackWait = -1;
			return;
		}

		// 攻撃全般をしばらくしない
		if( PlObj.penaltyTime>0 ) return;

		if( !PlObj.animator.IsAnmComplete()) return;

		//インターバル取り

		if( grappleAttackWait < 0)
		{
			MatchSetting match_setting = GlobalWork.inst.MatchSetting;
			COMLevelData cld = COMLevelDataManager.inst.GetCOMLevelData(match_setting.ComLevel);

			// A negative countdown rolls a new wait from the COM level's min/max settings, and
			// later calls count it down. The wrestler acts when the value is 0 or below, so a roll
			// of 2 waits through 2 and 1 and acts when the count reaches 0.
			grappleAttackWait = MatchRandom.Range(cld.grappleAttackWait_Min,cld.grappleAttackWait_Max+1);
		}
		else
		{
			grappleAttackWait--;
		}

		if (grappleAttackWait > 0) return;


		Player enemy = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		AIParam ai_param = PlObj.WresParam.aiParam;
		switch( PlObj.grappleType )
		{
		case GrappleTypeEnum.Normal:
			// In a normal grapple, CheckOverTheTopRope takes precedence: it presses SpMove with
			// Atk_L and clears every held key.
			if(CheckOverTheTopRope())
			{
				this.padPush = PadBtnEnum.SpMove | PadBtnEnum.Atk_L;
				this.padOn = 0;
			}
			else
			{
				Process_Grapple_Front();
			}
			break;

		case GrappleTypeEnum.Corner:
			Process_Grapple_Corner();
			break;

		case GrappleTypeEnum.Back_Atk:
			// The tag-team attempt runs first, and the standard back-grapple choice only runs if
			// it declines.
			if( Process_Grapple_BackAtk_Coop()==false )
			{
				Process_Grapple_BackAtk();
			}
			break;

		case GrappleTypeEnum.Back_Def:
			// The back-reversal roll chooses between Atk_L (Reversal_L) and Atk_M.
			AIOpt_BackReversal backReversalOpt = (AIOpt_BackReversal)MatchMisc.LotOption(ai_param.backReversal);
			if( backReversalOpt == AIOpt_BackReversal.Reversal_L )
			{
				padPush = PadBtnEnum.Atk_L;
			}
			else
			{
				padPush = PadBtnEnum.Atk_M;
			}
			break;

		case GrappleTypeEnum.Mount_Def:
		case GrappleTypeEnum.Gaburi_Def:
		case GrappleTypeEnum.BackMount_Def:
			padPush = PadBtnEnum.Atk_L;
			break;

		case GrappleTypeEnum.Mount_Atk:
			{
			DamageLevelEnum_LMH dmg_mga = GetDamageLevel_LMH(enemy.HP);
			int[] lot_mga;
			if(dmg_mga == DamageLevelEnum_LMH.High)
			{
				lot_mga = ai_param.guardPosision_HDmg;
			}
			else
			{
				lot_mga = ai_param.guardPosision_LDmg;
			}
			// The ground-attack options, covering mount, face lock and back mount, all index
			// _BackButTbl with the rolled option, and padOn is left untouched.
			int mnt_sel = MatchMisc.LotOption(lot_mga);
			padPush = _BackButTbl[mnt_sel];
			break;
			}

		case GrappleTypeEnum.Gaburi_Atk:
			{
			DamageLevelEnum_LMH dmg_gba = GetDamageLevel_LMH(enemy.HP);
			int[] lot_gba;
			if(dmg_gba == DamageLevelEnum_LMH.High)
			{
				lot_gba = ai_param.faceLock_HDmg;
			}
			else
			{
				lot_gba = ai_param.faceLock_LDmg;
			}
			int ptr_gba = MatchMisc.LotOption(lot_gba);

			padPush = _BackButTbl[ptr_gba];
			break;
			}

		case GrappleTypeEnum.BackMount_Atk:
			{
			DamageLevelEnum_LMH dmg_ba = GetDamageLevel_LMH(enemy.HP);
			int[] lot_msa;
			if(dmg_ba == DamageLevelEnum_LMH.High)
			{
				lot_msa = ai_param.backMount_HDmg;
			}
			else
			{
				lot_msa = ai_param.backMount_LDmg;
			}
			int ptr_ba = MatchMisc.LotOption(lot_msa);
			padPush = _BackButTbl[ptr_ba];
			break;
			}

		case GrappleTypeEnum.Front_OnCorner_Def:
		case GrappleTypeEnum.Back_OnCorner_Def:
			padPush = PadBtnEnum.Atk_L;
			break;

		default:
			padPush = PadBtnEnum.Atk_L;
			break;
		}
	}

#endregion

	#region ハンマー回避(ぶっこぬき)例外処理

	//ぶっ抜き処理
	private bool Process_HammerThroughException()
	{
		// Placement rules for a hammer throw. It returns true once it has overridden the input, or
		// false to let the caller choose the standard follow-up. It only acts inside the ring.
		if( PlObj.Zone != ZoneEnum.InRing ) return false;//轟沈だけの処理のため

		AIParam ai_param = PlObj.WresParam.aiParam;
		Player enemy = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);
		VenueSetting venue = Ring.inst.venueSetting;

		//意外に反撃あり
		if (MatchMisc.mRate100Check(ai_param.personalTraits))
		{
			// A successful personalTraits roll near the centre line aims with Dir_L. Away from the
			// centre line, _BpCmpTbl gives the facing expected for the current rhombus area,
			// mirrored when the animator copies the opponent's facing.
			if( PlObj.PlPos.y<0.41666663f && PlObj.PlPos.y>-0.41666663f )
			{
				padOn = PadBtnEnum.Dir_L;
				return true;
			}

			//固定ダメージ
			PlDirEnum pl_lr_dir = _BpCmpTbl[(int)area_InRhombus];
			if( PlObj.animator.isCopiedOpponentDir )
			{
				pl_lr_dir = MatchMisc.ReversePlayerDirLR(pl_lr_dir);
			}
			if( pl_lr_dir == PlObj.PlDir )
			{
				// When the facing matches, the enemy is below the HP threshold, a 50% roll passes
				// and the edge collision test passes, the direction comes from _BpSetTbl for this
				// area.
				if( enemy.HP < 0x6000 && MatchMisc.mRate100Check(50) )
				{
					if( Ring.inst.TestCollision_OctagonEdge_InRing(0.96f,PlObj.PlPos) )
					{
						padOn = _BpSetTbl[(int)area_InRhombus];
						return true;
					}
				}
			}
		}

		//飛んでばかり
		if( padOn == PadBtnEnum.None )
		{
			// When no direction was chosen, a flexibility roll against a Shooter, Fighter or
			// Grappler opponent presses SpMove instead.
			if( MatchMisc.mRate100Check(ai_param.flexibility) )
			{
				if( enemy.WresParam.fightStyle == FightStyleEnum.Shooter ||
					enemy.WresParam.fightStyle == FightStyleEnum.Fighter ||
					enemy.WresParam.fightStyle == FightStyleEnum.Grappler)
				{
					this.padPush = PadBtnEnum.SpMove;
					return true;
				}
			}
		}

		// 特殊リング全般
		// 場外まで捨て身
		if( MatchMisc.mRate100Check(ai_param.flexibility) && venue.ringKind == RingKind.Octagon )
		{
			// On an Octagon ring, a separate flexibility roll also presses SpMove, whatever else
			// was chosen.
			this.padPush = PadBtnEnum.SpMove;
			return true;
		}

		//--------------------------------------------------------------------------------------
		//
		//　払いを出して確実に自分だけは無事でいる手法
		//
		if( padPush == PadBtnEnum.Run && (padOn & (PadBtnEnum.Dir_L | PadBtnEnum.Dir_R)) == 0 )
		{
			// This branch applies when the table chose Run with no horizontal direction. It
			// measures the enemy's distance from the point (3.12, 0) in right-triangle areas, or
			// (-3.12, 0) otherwise. Within 2.5 of that point, and facing away from it, the
			// wrestler steers toward it.
			PlDirEnum pl_dir = PlObj.PlDir;
			if( PlObj.animator.isCopiedOpponentDir )
			{
				pl_dir = MatchMisc.ReversePlayerDirLR(pl_dir);
			}

			// Landmine and BarbedWire rings skip this steering.
			if( venue.ringKind != RingKind.Landmine && venue.ringKind != RingKind.BarbedWire )
			{
				float diff_y = enemy.PlPos.y;
				if( MatchMisc.IsArea_RightTriangles(area_InRhombus) )
				{
					float diff_x = (enemy.PlPos.x-3.12f);
					float distance = Mathf.Sqrt(diff_x*diff_x + diff_y*diff_y);
					if( distance<2.5f && pl_dir == PlDirEnum.Left )
					{
						padOn= PadBtnEnum.Dir_R;
						return true;
					}
				}
				else
				{
					float diff_x = (enemy.PlPos.x+3.12f);
					float distance = Mathf.Sqrt(diff_x*diff_x + diff_y*diff_y);
					if( distance<2.5f && pl_dir == PlDirEnum.Right )
					{
						padOn= PadBtnEnum.Dir_L;
						return true;
					}
				}
			}
		}
		//
		//--------------------------------------------------------------------------------------
		return false;
	}

#endregion

	#region ウケ

	/// <summary>
	/// Adds a break-fall input, an OR of Rest into padOn, when the wrestler is down or grappling
	/// without Atk_M or Atk_H in padPush. Because it reads padPush, its result depends on what
	/// earlier steps wrote this frame. The chance comes from the wrestler's own damage level.
	/// </summary>
	private void Process_Uke()
	{
		AIParam ai_param = PlObj.WresParam.aiParam;

		bool isUkeCondition = false;
		if( PlObj.State == PlStateEnum.Down_FaceDown ||  PlObj.State == PlStateEnum.Down_FaceUp)
		{
			isUkeCondition = true;
		}
		else if( PlObj.State == PlStateEnum.Grapple && (padPush&(PadBtnEnum.Atk_M|PadBtnEnum.Atk_H))==0 )
		{
			isUkeCondition = true;
		}

		if( isUkeCondition )
		{
			DamageLevelEnum_LMH dmg_fl = GetDamageLevel_LMH(PlObj.HP);
			int breakFallRate = 0;
			if(dmg_fl == DamageLevelEnum_LMH.Low)
			{
				breakFallRate = ai_param.breakFall_LDmg;
			}
			else if(dmg_fl == DamageLevelEnum_LMH.Middle)
			{
				breakFallRate = ai_param.breakFall_MDmg;
			}
			else
			{
				breakFallRate = ai_param.breakFall_HDmg;
			}

			if( MatchMisc.mRate100Check(breakFallRate) )
			{
				padOn |= PadBtnEnum.Rest;
			}
		}
	}

	#endregion

	#region コーナー操作

	/// <summary>
	/// Corner-post behaviour. It returns false outside the corner-climb states, and true once the
	/// corner has been handled, including when an AI action is already running.
	/// </summary>
	private bool Process_OnCorner()
	{
		Player enemy = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		AIParam ai_param = PlObj.WresParam.aiParam;

		//自分が登場している状態では移行しない
		if( PlObj.State != PlStateEnum.S_GO_POST && PlObj.State != PlStateEnum.S_GO_POST2 && PlObj.State != PlStateEnum.OnCornerPost)
		{
			return false;
		}

		//aiActチェック
		if( aiAct != AIActEnum.DoNothing ) return true;

		//もしディレクションで指定されていたらスキルを変更しない
		if( nextSkill != SkillSlotEnum.CornerDive_X )
		if( nextSkill != SkillSlotEnum.CornerDive_A )
		if( nextSkill != SkillSlotEnum.CornerDive_B )
		if( nextSkill != SkillSlotEnum.CornerDive_XA )
		{
			// Unless a corner-dive slot is already queued, one of the table's dive slots is picked
			// at random.
			nextSkill = dive_skill_tbl_on_corner[MatchRandom.Range(0,4)];
		}

		//もしスキルを持っていなかったら 味方コーナーへ
		if( !PlObj.mEquExistCehck(nextSkill) )
		{
			// When the chosen dive is not equipped, the wrestler presses down, which leads back to
			// the friendly corner, and the current AI action ends.
			this.padOn = PadBtnEnum.Dir_D;
			this.padPush = PadBtnEnum.Dir_D;
			EndAIAct();
			return true;
		}

		//強制頭部攻撃への移行コーナーで技出すスキ
		//かつＳＴＵＮが十分にあるかのチェック

		if( isLotPerformanceOnCorner && enemy.StunTime>64 && enemy.DownTime>64)
		{
			// A performance is only considered when enabled and when the enemy's stun and down
			// times both exceed 64. Because Nothing is excluded, option values start at 1, and the
			// key table is indexed by value minus one.
			AIOpt_Performance performanceOpt = (AIOpt_Performance)MatchMisc.LotOption(ai_param.performance_CornerPost);
			if( performanceOpt != AIOpt_Performance.Nothing )
			{
				padPush = PerformanceKeyTbl[((int)performanceOpt) - 1];
				return true;
			}
		}

		// The dive's animation type decides between the downed-target and standing-target dive
		// actions, and both are given 0x200.
		SkillData sd = PlObj.GetSkillData_Equip(nextSkill, 0);
		if(sd.anmType == SkillAnmTypeEnum.Dive_Down_Single ||
		   sd.anmType == SkillAnmTypeEnum.Dive_Down_Pair)
		{
			SetAIAct(AIActEnum.CornerDive_Down, 0x200);
		}
		else
		{
			SetAIAct(AIActEnum.CornerDive_Stand, 0x200);
		}

		return true;
	}

	#endregion

	#region ダウン


	/// <summary>
	/// Stands the opponent back up, using a Raise down-attack with a random duration of 128 to 160.
	/// </summary>
	private void RaiseOpponent()
	{
		Reset_HungUpCheck();
		SetAIAct_DownAtk(AIOpt_Down.Raise, MatchRandom.Range(128,160), false);
	}

	//有効な落し状況か
	private bool IsEffectiveFall()
	{
		// A fall attack is only worthwhile when the match can be won by pinning or knockout. It is
		// ruled out by give-up-only or escape-only rules, by this wrestler being out of the ring,
		// or by either player having lost hasRight.
		Player enemy = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		MatchSetting match_setting = GlobalWork.inst.MatchSetting;
		if(match_setting.VictoryCondition == VictoryConditionEnum.OnlyGiveUp)
		{
			return false;
		}

		if(match_setting.VictoryCondition == VictoryConditionEnum.OnlyEscape)
		{
			return false;
		}

		if( PlObj.Zone == ZoneEnum.OutOfRing )
		{
			return false;
		}

		//KOか死亡しているかのチェック
		if( PlObj.hasRight == false || enemy.hasRight == false)
		{
			return false;
		}

		return true;
	}

	private bool Process_OpponentDown_DownAttack()
	{
		// A wrestler holding a weapon never chooses a down attack here.
		if( PlObj.weaponIdx >= 0 ) return false;

		Player enemy = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		AIParam ai_param = PlObj.WresParam.aiParam;

		DamageLevelEnum_LHF hf = GetDamageLevel_LHF(enemy.HP);


		int[] lot;
		// The option table depends on whether the enemy lies face up, with any other state using
		// the face-down tables, and on the Low, High or Fatal damage level.
		if(enemy.State == PlStateEnum.Down_FaceUp)
		{
			if(hf == DamageLevelEnum_LHF.Low)
			{
				lot = ai_param.downOnBack_LDmg;
			}
			else if(hf == DamageLevelEnum_LHF.High)
			{
				lot = ai_param.downOnBack_HDmg;
			}
			else
			{
				lot = ai_param.downOnBack_FDmg;
			}
		}
		else
		{
			if(hf == DamageLevelEnum_LHF.Low)
			{
				lot = ai_param.downOnFace_LDmg;
			}
			else if(hf == DamageLevelEnum_LHF.High)
			{
				lot = ai_param.downOnFace_HDmg;
			}
			else
			{
				lot = ai_param.downOnFace_FDmg;
			}
		}

		// Hang-up sampling is reset before the roll, even when the attempt is then rejected.
		Reset_HungUpCheck();

		int ptn;
		ptn = MatchMisc.LotOption(lot);

		AIOpt_Down downKind = (AIOpt_Down)ptn;

		if(downKind == AIOpt_Down.Fall_Head || downKind == AIOpt_Down.Fall_Foot)
		{
			if(IsEffectiveFall() == false)
			{
				// When a fall option is rejected, aiActPrm is zeroed and the caller is told that
				// no down attack was set.
				aiActPrm = 0;
				return false;
			}
		}

		SetAIAct_DownAtk(downKind, MatchRandom.Range(128,160), false);

		return true;
	}

	//コーナーのポストを取得する
	//コーナーから飛べる条件を跨いでいるものを選ぶ
	//指定があれば飛ばないように
	private CornerPostEnum GetDiveCorner(int op_pl_idx, SkillData sd)
	{
		// Returns the first post, in enum order from Left up to EndOfValid, whose dive range
		// covers the given player, or Unknown. The enum order therefore decides which post wins
		// when several qualify.
		float dist = sd.flyRangeDist * 0.020833332f;

		for(CornerPostEnum cp=CornerPostEnum.Left; cp<CornerPostEnum.EndOfValid; cp=(CornerPostEnum)((int)cp+1))
		{
			if(CheckWithinRange_DiveFromCorner(op_pl_idx, cp, dist))
			{
				return cp;
			}
		}

		return CornerPostEnum.Unknown;
	}
	//コーナーのポストを取得する(右か左しか選ばない)
	//指定があれば飛ばないように
	private CornerPostEnum GetDiveCorner_LR(int op_pl_idx, SkillData sd)
	{
		// Like GetDiveCorner, but only Left and then Right are considered, which is what the
		// run-up variants use.
		float dist = sd.flyRangeDist * 0.020833332f;

		if(CheckWithinRange_DiveFromCorner(op_pl_idx, CornerPostEnum.Left, dist))
		{
			return CornerPostEnum.Left;
		}

		if(CheckWithinRange_DiveFromCorner(op_pl_idx, CornerPostEnum.Right, dist))
		{
			return CornerPostEnum.Right;
		}

		return CornerPostEnum.Unknown;
	}

	/// <summary>
	/// Dive at a downed opponent. It is rejected on Landmine, Octagon and BarbedWire rings, when
	/// the enemy is out of the ring, or when the enemy has 128 or fewer frames of down time left.
	/// Only Fatal damage uses the high-damage table.
	/// </summary>
	private bool Process_OpponentDown_Dive()
	{
		VenueSetting venue = Ring.inst.venueSetting;
		if(venue.ringKind == RingKind.Landmine
		|| venue.ringKind == RingKind.Octagon
		|| venue.ringKind == RingKind.BarbedWire)
		{
			return false;
		}

		Player enemy = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		if(enemy.Zone != ZoneEnum.InRing)
		{
			return false;
		}

		if(enemy.DownTime <= 128)
		{
			return false;
		}

		AIParam ai_param = PlObj.WresParam.aiParam;

		DamageLevelEnum_LHF dmg = GetDamageLevel_LHF(enemy.HP);

		//--右か左
		AIOpt_DownNearCorner atkloc = AIOpt_DownNearCorner.Nothing;
		if(dmg == DamageLevelEnum_LHF.Fatal)
		{
			atkloc = (AIOpt_DownNearCorner)MatchMisc.LotOption(ai_param.downNearCorner_HDmg);
		}
		else
		{
			atkloc = (AIOpt_DownNearCorner)MatchMisc.LotOption(ai_param.downNearCorner_LDmg);
		}

		if( atkloc == AIOpt_DownNearCorner.Nothing ) return false;

		// The rolled option indexes the down-dive slot table, and the equipped skill's animation
		// type must be a down dive or Single.
		SkillSlotEnum skill_slot = dive_skill_tbl_down[(int)atkloc];

		if( !PlObj.mEquExistCehck(skill_slot) ) return false;

		SkillData data = PlObj.GetSkillData_Equip(skill_slot,0);
		// Single is accepted along with down-dive types.
		if( data.anmType != SkillAnmTypeEnum.Dive_Down_Single &&
			data.anmType != SkillAnmTypeEnum.Dive_Down_Pair &&
			data.anmType != SkillAnmTypeEnum.Single) return false;

		CornerPostEnum post = CornerPostEnum.Unknown;
		// The run-up option only dives from the left or right post, while the plain dive may use
		// any post in range.
		if(atkloc == AIOpt_DownNearCorner.RunUpAndDive)
		{
			post = GetDiveCorner_LR(PlObj.TargetPlIdx,data);
		}
		else
		{
			post = GetDiveCorner(PlObj.TargetPlIdx,data);
		}
		if(post == CornerPostEnum.Unknown)
		{
			return false;
		}

		//runのあるなしの切り替え
		if(atkloc == AIOpt_DownNearCorner.RunUpAndDive)
		{
			SetAIAct_RunUpDive_Down(post);
		}
		else
		{
			SetAIAct_CornerDive(post,skill_slot,true);
		}

		return true;
	}


	/// <summary>
	/// Dive at a stunned or downed opponent, with the same ring and zone gates as
	/// Process_OpponentDown_Dive. Down and stun times are summed, so 100 + 40 = 140 passes the 128
	/// check.
	/// </summary>
	private bool Process_OpponentDown_Dive_Stun()
	{
		VenueSetting venue = Ring.inst.venueSetting;
		MatchSetting match_setting = GlobalWork.inst.MatchSetting;
		if(venue.ringKind == RingKind.Landmine
		|| venue.ringKind == RingKind.Octagon
		|| venue.ringKind == RingKind.BarbedWire)
		{
			return false;
		}

		Player enemy = PlayerMan.inst.GetPlObj(PlObj.TargetPlIdx);

		if(enemy.Zone != ZoneEnum.InRing)
		{
			return false;
		}

		if(enemy.DownTime+enemy.StunTime <= 128)
		{
			return false;
		}

		AIParam ai_param = PlObj.WresParam.aiParam;

		DamageLevelEnum_LHF dmg = GetDamageLevel_LHF(enemy.HP);

		//--右か左
		AIOpt_StunNearCorner atkloc = AIOpt_StunNearCorner.Nothing;
		if(dmg == DamageLevelEnum_LHF.Fatal)
		{
			atkloc = (AIOpt_StunNearCorner)MatchMisc.LotOption(ai_param.stunNearCorner_HDmg);
		}
		else
		{
			atkloc = (AIOpt_StunNearCorner)MatchMisc.LotOption(ai_param.stunNearCorner_LDmg);
		}

		if( atkloc == AIOpt_StunNearCorner.Nothing ) return false;

		//バトロイルールで敵にしかリングアウトの負けがないというケースだった場合には、アプロンから飛ばなくなる
		if(match_setting.BattleRoyalKind == BattleRoyalKindEnum.LoseOnRingOut && atkloc == AIOpt_StunNearCorner.FlyFromApronToRing)
		{
			// In the LoseOnRingOut battle royal, flying from the apron into the ring is refused.
			return false;
		}

		SkillSlotEnum skill_slot = dive_skill_tbl_stand[(int)atkloc];

		if( !PlObj.mEquExistCehck(skill_slot) ) return false;

		SkillData data = PlObj.GetSkillData_Equip(skill_slot,0);
		// The stand-dive slot must hold a standing dive, a double-impact dive or a Single
		// animation type.
		if( data.anmType != SkillAnmTypeEnum.Dive_Stand_Single &&
			data.anmType != SkillAnmTypeEnum.Dive_Stand_Pair &&
			data.anmType != SkillAnmTypeEnum.Dive_DoubleImpact_Single &&
			data.anmType != SkillAnmTypeEnum.Dive_DoubleImpact_Pair &&
			data.anmType != SkillAnmTypeEnum.Single) return false;

		CornerPostEnum post = CornerPostEnum.Unknown;
		if(atkloc == AIOpt_StunNearCorner.RunUpAndFly)
		{
			post = GetDiveCorner_LR(PlObj.TargetPlIdx,data);
		}
		else
		{
			post = GetDiveCorner(PlObj.TargetPlIdx,data);
		}
		if(post == CornerPostEnum.Unknown)
		{
			return false;
		}

		//runのあるなしの切り替え
		if(atkloc == AIOpt_StunNearCorner.FlyFromApronToRing)
		{
			//アウトローとインローをわける
			AreaEnum area = Ring.inst.GetColAreaInRhombus_AroundRing(enemy.PlPos);
			// The apron-to-ring flight target comes from the post and the enemy's area around the
			// ring, and it is stored in ComPos before the action starts.
			ComPos = _PostBpTbl[(int)post, (int)area];
			SetAIAct(AIActEnum.FlyFromApronToRing,0x200);
		}
		else if(atkloc == AIOpt_StunNearCorner.RunUpAndFly)
		{
			SetAIAct_RunUpDive_Stand(post);
			return true;
		}
		else
		{
			SetAIAct_CornerDive(post,skill_slot,true);
		}

		return true;
	}


#endregion
}
