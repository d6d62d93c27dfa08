/*
 * Plays one wrestler's frame-by-frame form animation and keeps the owning Player, and any players
 * pulled into the move, in step with it. A request method records which skill to play and calls
 * InitAnmWork, which resets per-animation flags here and on the Player and raises reqAnmInit. The
 * next UpdateAnimation runs InitAnimation, which resolves the SkillData, starts a bank through
 * StartAnm and, for multi-player types, takes over other animators through StartOpponentAnm or
 * StartOpponentAnmM. Each later tick advances currentFormIdx, moving the player and firing sounds,
 * damage and ring shake, while ProcessAnmLoop rewinds the index for pins, submissions and counted
 * loops.
 */
using System;
using UnityEngine;
using Rewired;

/// <summary>
/// Holds the animation state of a single Player; other players' animators are read and written
/// directly through PlayerMan, so several instances share one move.
/// </summary>
public class FormAnimator
{
	/// <summary>
	/// Owner whose position, direction, state and match flags are changed by almost every method
	/// here.
	/// </summary>
	private	Player			plObj;

	/// <summary>
	/// Selects which id is used to find the skill: SkillAnmID for SkillID, BasicSkillID for
	/// BasicSkill, SkillSlotID otherwise.
	/// </summary>
	public	AnmReqTypeEnum		AnmReqType;
	public	SkillData		    CurrentSkill;
	/// <summary>
	/// Index into CurrentSkill.anmData, the bank being played; every bank lookup here indexes with
	/// it without a range check.
	/// </summary>
	public	int 				CurrentAnmIdx;
	public	int 				InitialAnmIdx;
	/// <summary>
	/// Bank given to the opponent for Pair skills; InitAnmWork sets it to 1 while the attacker
	/// starts from InitialAnmIdx 0.
	/// </summary>
	public	int 				OpponentInitialAnmIdx;
	/// <summary>
	/// Frames left for the current form; UpdateAnimation loads the next form only when it is
	/// exactly 0, and it can drop below 0 while the animation holds at its end.
	/// </summary>
	public	int					FormDispDuration;
	/// <summary>
	/// Index into the bank's formDispList; -1 means no form is shown yet, so the next advance
	/// searches from form 0.
	/// </summary>
	public	int					currentFormIdx;
	/// <summary>
	/// Remaining passes of a counted loop, set from anmLoopTimes when the loop point is first
	/// reached.
	/// </summary>
	private	int				    LoopAnmCnt;
	/// <summary>
	/// Index of the player whose animation drives this one; SeverLinkAnm forms set it back to the
	/// owner.
	/// </summary>
	public	int					AnmHostPlayer;
	
	public	BasicSkillEnum	    BasicSkillID;
	public	SkillSlotEnum	    SkillSlotID;
	public	SkillAnmEnum	    SkillAnmID;
	public	SkillAnmTypeEnum	anmType;

	public	FormDispInfo.FormDispFlags	FormRev;
	/// <summary>
	/// Extra frames added to every form's dispFrm when it is loaded, slowing the whole animation
	/// evenly.
	/// </summary>
	public	int 				FrameWait;
	public	int					WazaRequest;
	/// <summary>
	/// While non-zero this counts down instead of FormDispDuration, freezing the current form.
	/// </summary>
	public	int					AnmStopTimer;
    public  int                 VibAnmTimer;

    public	WrestlerAnmData.AnmEndStateEnum	AnimeEnd;

    /// <summary>
    /// Player indices of the third and fourth participants in TwoPlatoon and ThreePlatoon skills.
    /// </summary>
    public	int					Anime3P;
    public  int                 Anime4P;

    /// <summary>
    /// Set on the defender's animator when a counted loop runs out; the host's ProcessAnmLoop reads
    /// it to end the pin or submission and stop rewinding.
    /// </summary>
    public	bool	isReqAnmLoopEnd;
	public	bool	isAnmLooped;
	public bool isAnmPause;
    public	bool	isAnmSync;
	public bool isCopiedOpponentDir;
    /// <summary>
    /// Set by StartAnm; the completion queries return false until a bank has really started.
    /// </summary>
    public	bool	isAnmBoot;
	public bool isAtkHitOff;

	/// <summary>
	/// Set by InitAnmWork so the actual start is deferred to the next UpdateAnimation.
	/// </summary>
	public bool reqAnmInit;
    public bool isAttackHit;
    public bool isAttackHit2;

    /// <summary>
    /// Only stores the owner; InitAllWorks must be called separately to give fields their reset
    /// values.
    /// </summary>
    public FormAnimator(Player pl){
        plObj = pl;
    }

    /// <summary>
    /// Full reset of this object, including the request ids; unlike InitAnmWork it touches no
    /// Player field and leaves reqAnmInit false, so nothing starts afterwards.
    /// </summary>
    public void InitAllWorks()
    {
        AnmReqType = AnmReqTypeEnum.BasicSkill;
        CurrentSkill = null;
        CurrentAnmIdx = 0;
        InitialAnmIdx = 0;
        OpponentInitialAnmIdx = 0;
        FormDispDuration = 0;
        currentFormIdx = 0;
        LoopAnmCnt = 0;
        AnmHostPlayer = 0;
        BasicSkillID = BasicSkillEnum.Invalid;
        SkillSlotID = SkillSlotEnum.Invalid;
        SkillAnmID = SkillAnmEnum.FPR_0000_RSF;
        anmType = SkillAnmTypeEnum.Single;
        FormRev = 0;
        FrameWait = 0;
        WazaRequest = 0;
        AnmStopTimer = 0;
        AnimeEnd = WrestlerAnmData.AnmEndStateEnum.NORMAL;
        Anime3P = 0;
        Anime4P = 0;
        isReqAnmLoopEnd = false;
        isAnmLooped = false;
        isAnmPause = false;
        isAnmSync = false;
        isCopiedOpponentDir = false;
        isAnmBoot = false;
        isAtkHitOff = false;
        reqAnmInit = false;
        isAttackHit = false;
        isAttackHit2 = false;
    }

    /// <summary>
    /// Sets a slot request without the direction reversal, state change, breath cost or evaluation
    /// that ReqSlotAnm performs.
    /// </summary>
    public void mNakoAnimeInit(SkillSlotEnum skill_slot)
	{
		AnmReqType = AnmReqTypeEnum.SlotSkill;
		SkillSlotID = skill_slot;
		InitAnmWork();
    }

	/// <summary>
	/// Shared tail of every request: clears per-animation flags here and on the Player and raises
	/// reqAnmInit, leaving CurrentSkill untouched until InitAnimation runs.
	/// </summary>
	public void InitAnmWork()
	{
		reqAnmInit = true;
		InitialAnmIdx = 0;
		OpponentInitialAnmIdx = 1;
		FormDispDuration = 0;
		FrameWait = 0;
        plObj.FoxSleepCnt = 192;
        plObj.ChangeRefereeGiveUpAnm = false;
        isReqAnmLoopEnd = false;
        isAnmLooped = false;
        isAnmPause = false;
        isAnmSync = false;
        isCopiedOpponentDir = false;
        isAtkHitOff = false;
        isAnmBoot = false;
        isAttackHit = false;
        isAttackHit2 = false;
        plObj.isCriticalMove = false;
        plObj.isSpecialMove = false;
        plObj.isVibratePlayer = false;
        plObj.isPinfallAtk = false;
        plObj.isPinfallDef = false;
        plObj.isSubmissionAtk = false;
        plObj.isSubmissionDef = false;
        plObj.isIgnoreTerrainCol = false;
        plObj.isFoul = false;
        plObj.isPossibleFoxSleep = false;
        plObj.isDecDownTime = false;
        plObj.isPossibleToGrapple = false;
        plObj.isWannaGiveUp = false;
        //stra_std用
		plObj.Status3 &= 0xfffffff7;
    }

	/// <summary>
	/// Requests a skill by its SkillAnmEnum id; InitAnimation later looks it up through
	/// SkillDataMan.GetSkillData.
	/// </summary>
	public void ReqSerialAnm(SkillAnmEnum skill_id)
	{
        AnmReqType = AnmReqTypeEnum.SkillID;
		SkillAnmID = skill_id;
		InitAnmWork();
    }

	/// <summary>
	/// Requests a standard skill; def_pl_idx names the other player whose direction is reversed
	/// along with the owner's.
	/// </summary>
	public void ReqBasicAnm(BasicSkillEnum basic_skill_id, bool rev=false, int def_pl_idx=-1)
	{
        AnmReqType = AnmReqTypeEnum.BasicSkill;
        BasicSkillID = basic_skill_id;

		// isCopiedOpponentDir is still the value left by the previous StartOpponentAnm here; this
		// test has to come before InitAnmWork, which clears it.
		if (rev && isCopiedOpponentDir)
		{
			plObj.PlDir = MatchMisc.ChangePlayerDirToLRAndReverse(plObj.PlDir);
			Player opponentPlObj = PlayerMan.inst.GetPlObj(def_pl_idx);
			if (opponentPlObj)
			{
				opponentPlObj.PlDir = MatchMisc.ChangePlayerDirToLRAndReverse(opponentPlObj.PlDir);
			}
		}

        InitAnmWork();
   }

	/// <summary>
	/// Requests an equipped slot skill; atk_side is true for the player performing it and false
	/// when StartOpponentAnm makes the receiver play the same slot.
	/// </summary>
	public void ReqSlotAnm(SkillSlotEnum skill_slot, bool rev=false, int def_pl_idx=-1, bool atk_side=true)
	{
        MatchMain mm    = MatchMain.GetInst();
        MatchSetting    ms = GlobalWork.inst.MatchSetting;
        // Used only for the crowd cheer further down.
        SkillID skill_id = plObj.WresParam.skillSlot[(int)skill_slot];
        SkillSlotData skill_data = SkillSlotDataMan.GetSkillSlotData(skill_slot);

		if (rev && isCopiedOpponentDir)
		{
			plObj.PlDir = MatchMisc.ChangePlayerDirToLRAndReverse(plObj.PlDir);

            Player opponentPlObj = PlayerMan.inst.GetPlObj(def_pl_idx);
			if (opponentPlObj)
			{
				opponentPlObj.PlDir = MatchMisc.ChangePlayerDirToLRAndReverse(opponentPlObj.PlDir);
			}
		}

		// Performance slots are left alone because their form effects are cleared by the animator.
		if ( skill_slot != SkillSlotEnum.Performance_1 &&
		     skill_slot != SkillSlotEnum.Performance_2 &&
		     skill_slot != SkillSlotEnum.Performance_3 &&
		     skill_slot != SkillSlotEnum.Performance_4 )	//フォーム演出は、animator側でクリア
		{
			// Clears bits 1 and 2 of Status3 (mask 0xfffffff9) for every slot other than the four
			// Performance slots.
			plObj.Status3 &= 0xfffffff9;
			plObj.isAddedDownTimeByPerformance = false;
		}

        // Runs before the weapon branch, so a weapon attack also leaves the player in NormalAnm.
        plObj.ChangeState(PlStateEnum.NormalAnm);

        // 武器アニメなら武器のアニメを返す
        if ((plObj.weaponIdx >= 0)
        && ((int)skill_data.weaponAnm >= 0))
        {
            // ここでアニメをリクエスト
            Weapon weapon = WeaponMan.inst.GetWeaponObj(plObj.weaponIdx);
            // The weapon animation depends on the weapon kind, the slot's weaponAnm and the
            // current direction.
            BasicSkillEnum anime_id = WeaponMan.inst.GetWeaponAnm(weapon.kind, skill_data.weaponAnm, plObj.PlDir);
            // The weapon path returns after this, so breath, skill attributes, evaluation and S1
            // resets below are skipped and the request stays a BasicSkill.
            ReqBasicAnm(anime_id, false, -1);

            // かませ犬カウント
            MatchEvaluation.inst.PlResult[plObj.PlIdx].weaponAtkCnt++;
            // Only the counter above is recorded for a weapon attack.
            return;
        }

        // Reached only without a weapon or when the slot has no weapon animation (weaponAnm below
        // 0).
        AnmReqType = AnmReqTypeEnum.SlotSkill;
		SkillSlotID = skill_slot;
        InitAnmWork();

		// Breath, special-move flags, move history, cheering and evaluation apply only to the
		// attacking side.
		if (atk_side)
		{
			plObj.isUke = false;
            plObj.ConsumeBreath_SlotSkill(skill_slot);

            if (plObj.WresParam.skillAttr[(int)skill_slot] == SkillSlotAttr.CriticalMove)
            {
                plObj.isCriticalMove = true;
            }
            else if (plObj.WresParam.skillAttr[(int)skill_slot] == SkillSlotAttr.SpecialMove)
            {
                plObj.isSpecialMove = true;
            }


            // isOkiteYaburi is cleared later in InitAnimation, where it also switches the skill
            // lookup to the target's equipment.
            if (plObj.isOkiteYaburi)    //「おきてやぶり」によるもの
            {
                plObj.PreserveAttackMove_OkiteYaburi(plObj.PlIdx, skill_slot, plObj.TargetPlIdx);
            }
            else
            {
                plObj.PreserveAttackMove_EquippedSkill(plObj.PlIdx, skill_slot);
            }
            
            plObj.SetLastSkill(skill_slot);

			// Without a MatchMain instance the cheer, evaluation and S1 resets are skipped.
			if (mm != null)
            {
                if (Audience.inst != null)
                    Audience.inst.Play_SkillCheer(skill_id);

                SkillData   skill_data2 = plObj.GetSkillData_Equip(skill_slot, 0);
                SkillSlotAttr    skill_attr = plObj.WresParam.skillAttr[(int)skill_slot];
				MatchEvaluation.inst.EvaluateSkill(
                    plObj.PlIdx,
                    skill_data2,
					skill_attr);
				
				// Under S1 rules the attacker's received-move and damage records are zeroed at the
				// start of each slot attack.
				if (ms.isS1Rule)
				{
					plObj.isS1MoveRecieved = false;
					plObj.SetLastDamage(0);	//技受けた時にセットするやつ
					plObj.KoLastDamage = 0;
					plObj.SetDownTime(0);
				}
			}
		}
	}

    /// <summary>
    /// Starts a slot skill without waiting for UpdateAnimation; StartAnm clears reqAnmInit, so
    /// InitAnimation never runs for it: no direction offset, no opponent or extra-player animation,
    /// and CurrentSkill is taken with offset 0.
    /// </summary>
    public void StartSlotAnm_Immediately(SkillSlotEnum skill_slot, int anm_bank, bool rev, int def_pl_idx)
    {
        ReqSlotAnm(skill_slot, rev, def_pl_idx, true);
        CurrentSkill = plObj.GetSkillData_Equip(skill_slot, 0);
        StartAnm(anm_bank);
    }

    /// <summary>
    /// Picks the menu standing pose by the owner's Stance value, which indexes menu_stand_tbl
    /// directly.
    /// </summary>
    public void ReqMenuStandAnm()
    {
        ReqBasicAnm(menu_stand_tbl[(int)plObj.Stance], false, -1);
    }

    /// <summary>
    /// Deferred half of a request, called from UpdateAnimation once reqAnmInit is set; it resolves
    /// CurrentSkill, starts the first bank and starts partner animations by anmType.
    /// </summary>
    private void InitAnimation()
	{
        VenueSetting vs = Ring.inst.venueSetting;
        Player opponentObj = PlayerMan.inst.GetPlObj(plObj.TargetPlIdx);
		// A held weapon is dealt with by mExKyoki before the new skill is chosen.
		if (plObj.weaponIdx >= 0)
		{
			plObj.mExKyoki();
		}
		if (AnmReqType == AnmReqTypeEnum.SkillID)
        {
            CurrentSkill = SkillDataMan.inst.GetSkillData(SkillAnmID);
        }
        else if (AnmReqType == AnmReqTypeEnum.BasicSkill)
        {
            CurrentSkill = SkillDataMan.inst.GetSkillData_Standard(BasicSkillID);
		}
        else
        {
            // Slot skills pick a bank offset from the player's direction when the skill has two or
            // three animation files; any other file count keeps offset 0.
            SkillInfo      skill_info = plObj.skillInfo[(int)SkillSlotID];
            int            anm_max    = AnmBankData.GetAnmFileNum(skill_info.anmBankType);
            int            anm_ofs    = 0;
			
			if (anm_max == 2)
			{
				anm_ofs = MatchData.AnmOfsTbl_2Dir[(int)plObj.PlDir];
			}
            else if (anm_max == 3)
			{
				anm_ofs = MatchData.AnmOfsTbl_3Dir[(int)plObj.PlDir];
			}

            // The flag is consumed here, so the borrowed skill from the target's equipment is used
            // for this one animation.
            if (plObj.isOkiteYaburi)    //「おきてやぶり」によるもの
            {
                plObj.isOkiteYaburi = false;
                CurrentSkill = opponentObj.GetSkillData_Equip(SkillSlotID, anm_ofs);
            }
            else
            {
                CurrentSkill = plObj.GetSkillData_Equip(SkillSlotID, anm_ofs);
            }
        }

        // CageException skills use banks 2 and 3 in a cage and banks 0 and 1 elsewhere, starting
        // the opponent here instead of in the switch below.
        if (CurrentSkill.anmType == SkillAnmTypeEnum.CageException)
        {
            int cageAnmBank, octAnmBank;

            if (vs.ringKind == RingKind.Cage)
            {
                cageAnmBank = 2;
                octAnmBank = 3;
            }
            else
            {
                CurrentAnmIdx = 0;
                cageAnmBank = 0;
                octAnmBank = 1;
            }

            StartAnm(cageAnmBank);

            if (opponentObj != null)
            {
                opponentObj.ChangeState(opponentObj.NextState);
                StartOpponentAnm(plObj.TargetPlIdx, octAnmBank);
                opponentObj.animator.PreprocessEachAnm();
            }
        }
        else
        {
            // InitAnmWork set InitialAnmIdx to 0, so a fresh request normally starts bank 0.
            CurrentAnmIdx = InitialAnmIdx;
            StartAnm(CurrentAnmIdx);
        }

		// anmType was just copied from CurrentSkill by StartAnm, so this switch follows the skill
		// data.
		switch(anmType)
		{
		    // The opponent is moved to its queued NextState first, then started on
		    // OpponentInitialAnmIdx, which is 1 after InitAnmWork.
		    case SkillAnmTypeEnum.Pair:
		    {
                if (opponentObj != null)
                {
					opponentObj.ChangeState(opponentObj.NextState);
					StartOpponentAnm(plObj.TargetPlIdx, OpponentInitialAnmIdx);
					opponentObj.animator.PreprocessEachAnm();
				}
		    } break;

		    case SkillAnmTypeEnum.RunningDownAtk:
		    {
			    plObj.InitAnimation_RunningDownAtk();
		    } break;

		    // Target plays bank 1 and the third player bank 2, with the third player placed on the
		    // target.
		    case SkillAnmTypeEnum.TwoPlatoon:	//デルハリ系カメラ有り
			{
                if (opponentObj)
				{
					opponentObj.ChangeState(opponentObj.NextState);
					Player Dp3    = PlayerMan.inst.GetPlObj(Anime3P);
					if (Dp3)	Dp3.ChangeState(Dp3.NextState);
					
					StartOpponentAnm(plObj.TargetPlIdx, 1);
					StartOpponentAnmM(Anime3P, 2, plObj.TargetPlIdx);
				}
			} break;
			
		    // Same as TwoPlatoon with a fourth player on bank 3, also placed on the target.
		    case SkillAnmTypeEnum.ThreePlatoon:	//レボリューション系	カメラ有り
			{
                if (opponentObj)
				{
					Player Dp3    = PlayerMan.inst.GetPlObj(Anime3P);
					Player Dp4    = PlayerMan.inst.GetPlObj(Anime4P);
					opponentObj.ChangeState(opponentObj.NextState);
					if (Dp3)	Dp3.ChangeState(Dp3.NextState);
					if (Dp4)	Dp4.ChangeState(Dp4.NextState);
					StartOpponentAnm(plObj.TargetPlIdx, 1);
					StartOpponentAnmM(Anime3P, 2, plObj.TargetPlIdx);
					StartOpponentAnmM(Anime4P, 3, plObj.TargetPlIdx);
				}
			} break;
			
		    // Bank pairs depend on both wrestlers' sex; without an opponent, or when
		    // isForcedSexual is set, index 0 is used.
		    case SkillAnmTypeEnum.Sexual:
			{
                int anmBankIndex = 0;
                if (opponentObj)
                {
                    // Example: attacker sex 1 and opponent sex 0 give sexual_mtbl[1,0] = 2.
                    anmBankIndex = sexual_mtbl[(int)plObj.WresParam.sex, (int)opponentObj.WresParam.sex];
                }

				if (plObj.isForcedSexual)
				{
					anmBankIndex = 0;
				}
				
				// With index 2 the attacker restarts on bank 2 and the opponent gets bank 3; with
				// index 0 the opponent gets bank 1.
				int		master_play_anm_bank = anmBankIndex + 1;
				if (anmBankIndex != 0)	//バンク0はすでに再生開始してる
				{
					StartAnm(sexual_otbl[anmBankIndex]);
				}
                if (opponentObj)
                {
					opponentObj.ChangeState(opponentObj.NextState);
					StartOpponentAnm(plObj.TargetPlIdx, sexual_otbl[master_play_anm_bank]);
					opponentObj.animator.PreprocessEachAnm();
				}
            } break;

		    // Only CurrentAnmIdx moves to bank 1 or 2; StartAnm is not called again, so terrain
		    // type, end state and start-state handling stay as set for the bank started above.
		    case SkillAnmTypeEnum.Has3WayAnmBank:
		    {
                int anmbank_idx = MatchData.AnmOfsTbl_3Dir[(int)plObj.PlDir];
				if ( anmbank_idx == 1)	CurrentAnmIdx = 1;
				if ( anmbank_idx == 2)	CurrentAnmIdx = 2;
		    } break;

            default:
            {
                break;
            }
		}
	}

	/// <summary>
	/// Called by UpdateAnimation each time a form ends, before the next form is searched; it does
	/// nothing unless the form just finished is the bank's loop point.
	/// </summary>
	public void ProcessAnmLoop()
	{
        Player opponentObj = PlayerMan.inst.GetPlObj(plObj.TargetPlIdx);

        WrestlerAnmData    anm_data = CurrentSkill.anmData[ CurrentAnmIdx ];
        
		// loopReturnPoint is one-based, and 0 means the bank has no loop.
		if (anm_data.loopReturnPoint == 0)	return;
		if (anm_data.loopReturnPoint-1 != currentFormIdx)	return;
		
		// Setup runs once per animation: a non-zero fallTiming makes a pin, a positive
		// anmLoopTimes makes a counted loop, and anything else makes a submission.
		if (!isAnmLooped)
		{
			isAnmLooped = true;
			
			if (anm_data.fallTiming != 0)
			{
	            plObj.isPinfallAtk = true;
				if (opponentObj)
				{
					opponentObj.isPinfallDef = true;
					opponentObj.isDecDownTime = true;
					opponentObj.ForceSetDownTime();
					if (!opponentObj.isCriticalMoveRecieved)
					{
						// Unless the defender was hit by a critical move, its down time is cut to
						// 81.25%, e.g. 1000 becomes 812.
						opponentObj.SetDownTime((int)(opponentObj.DownTime * 0.8125f));
					}
					
					// A defender whose BP rate is under 1.17 gets 256 more down time.
					if ( MatchMisc.GetParamRate(opponentObj.BP) < 1.17f )
					{
						opponentObj.AddDownTime(256);
					}
				}
			}
			else
			{
				if (CurrentSkill.anmLoopTimes > 0)
				{
					plObj.Status3 |= 0x00000008;	//Looping!
					LoopAnmCnt = CurrentSkill.anmLoopTimes;
				}
				else
				{
                    plObj.isSubmissionAtk = true;
					if (opponentObj)
					{
						opponentObj.isSubmissionDef = true;
						opponentObj.isDecDownTime = true;
						opponentObj.ForceSetDownTime();
						// The defender's current DownTime is passed to AddDownTime, the add being
						// based on its own value.
						opponentObj.AddDownTime(opponentObj.DownTime);
						
						// Both players' rope escape movement is reset so a new escape attempt
						// starts from rest.
						plObj.ropeEscape_MoveSpeed = 0.0f;
						plObj.ropeEscape_Moved = false;
						
						opponentObj.ropeEscape_MoveSpeed = 0.0f;
						opponentObj.ropeEscape_Moved = false;
					}
				}
			}
		}

        // Once the defender signals the loop end, pin and submission flags drop, down time is
        // restored from DownTimeBK, and the index is not rewound, so the animation plays past the
        // loop point.
        if (opponentObj != null && opponentObj.animator.isReqAnmLoopEnd)
        {
            plObj.isPinfallAtk = false;
            plObj.isSubmissionAtk = false;
            plObj.isFoul = false;
            opponentObj.isPinfallDef = false;
            opponentObj.isSubmissionDef = false;
            opponentObj.SetDownTime(opponentObj.DownTimeBK);
            opponentObj.DownTimeBK = 0;
        }
		else
		{
			// Example: loopReturnPoint 10 and loopReturnTo 3 give 9 - 3 - 1 = 5, so the next
			// search starts at form 6.
			currentFormIdx		= anm_data.loopReturnPoint-1 - anm_data.loopReturnTo-1;
            if (opponentObj)
            {
            	// The defender is rewound to the same index and gets a zero duration so it loads
            	// its next form on its own next update.
            	opponentObj.animator.currentFormIdx = anm_data.loopReturnPoint-1 - anm_data.loopReturnTo-1;
                opponentObj.animator.isAnmSync = false;
                opponentObj.animator.FormDispDuration = 0;
            }
		}
		
		// Only counted loops, marked by Status3 bit 3, are counted down; pins and submissions keep
		// looping until the defender's isReqAnmLoopEnd is set.
		if ( ( (plObj.Status3 & (uint)0x00000008) != 0 ) &&
			 LoopAnmCnt > 0 )
		{
			LoopAnmCnt-- ;
			if (LoopAnmCnt == 0)
			{
				plObj.Status3 &= 0xfffffff7;
                if (opponentObj)
                {
					opponentObj.animator.isReqAnmLoopEnd = true;
				}
			}
		}
	}

	/// <summary>
	/// Starts bank anm_idx of the already chosen CurrentSkill, sets the terrain collision type and
	/// end state, then applies the bank's start state.
	/// </summary>
	public void StartAnm(int anm_idx)
	{
        VenueSetting vs = Ring.inst.venueSetting;

		CurrentAnmIdx = anm_idx;

		// Clearing this here means a later UpdateAnimation will not run InitAnimation over an
		// animation started directly.
		reqAnmInit			= false;

        isAnmBoot   = true;
        // -1 makes the first advance in UpdateAnimation search from form 0.
        currentFormIdx = -1;
		AnmHostPlayer   = plObj.PlIdx;
		anmType			= CurrentSkill.anmType;

        plObj.TerrainColType = CurrentSkill.anmData[ CurrentAnmIdx ].terrainColType;
        AnimeEnd = CurrentSkill.anmData[CurrentAnmIdx].anmEndState;

        // In Octagon and BarbedWire venues the bank's terrain type is always replaced with Normal.
        if (vs.ringKind == RingKind.Octagon || vs.ringKind == RingKind.BarbedWire)
        {
            plObj.TerrainColType = WrestlerAnmData.TerrainColTypeEnum.Normal;
        }

        // Type _4 is kept as given; any other type becomes Normal when the player is on the runway
        // or outside the ring, and in a cage the fall-out-of-ring types become Normal.
        if (plObj.TerrainColType != WrestlerAnmData.TerrainColTypeEnum._4)
        {
            //リング外アニメ中に地形復帰技とかの場合
            if (plObj.Zone == ZoneEnum.HorizontalRunway
            ||  plObj.Zone == ZoneEnum.OutOfRing)
            {
                plObj.TerrainColType = WrestlerAnmData.TerrainColTypeEnum.Normal;
            }

            if (vs.ringKind == RingKind.Cage)
            {
                if (plObj.TerrainColType == WrestlerAnmData.TerrainColTypeEnum.FallToOutOfRing
                ||  plObj.TerrainColType == WrestlerAnmData.TerrainColTypeEnum.FallToOutOfRing_AnmEnd)
                {
                    plObj.TerrainColType = WrestlerAnmData.TerrainColTypeEnum.Normal;
                }
            }
        }

        // Any non-Normal type sets isIgnoreTerrainCol, which InitAnmWork cleared.
        if (plObj.TerrainColType != WrestlerAnmData.TerrainColTypeEnum.Normal)
        {
            plObj.isIgnoreTerrainCol = true;
        }

        PreprocessEachAnm();
  }

	/// <summary>
	/// Makes player en play bank anm_idx of this animator's CurrentSkill: it reuses the matching
	/// request method for its resets, then overwrites the fields so the target's own InitAnimation
	/// never runs.
	/// </summary>
	public void StartOpponentAnm(int en, int anm_idx)
	{
        Player opponentObj = PlayerMan.inst.GetPlObj(en);
        if (!opponentObj)
            return;

        VenueSetting vs = Ring.inst.venueSetting;

	    if (AnmReqType == AnmReqTypeEnum.SkillID)
	    {
	        opponentObj.animator.ReqSerialAnm(SkillAnmID);
	    }
	    else if (AnmReqType == AnmReqTypeEnum.BasicSkill)
	    {
	        opponentObj.animator.ReqBasicAnm(BasicSkillID);
	    }
	    else
	    {
	        // atk_side false keeps the receiver from paying breath or being evaluated for the
	        // attacker's slot skill.
	        opponentObj.animator.ReqSlotAnm(SkillSlotID, false, -1, false);
	    }
        
        // The request above raised reqAnmInit; clearing it stops the target's InitAnimation from
        // replacing the shared skill.
        opponentObj.animator.reqAnmInit		= false;
        opponentObj.animator.isAnmBoot   = true;
        opponentObj.animator.currentFormIdx = -1;
		opponentObj.animator.AnmHostPlayer   = plObj.PlIdx;
		// Both animators point at the same SkillData, so their bank and form indices refer to one
		// set of data.
		opponentObj.animator.CurrentSkill	= CurrentSkill;
		opponentObj.animator.anmType		= anmType;
		opponentObj.animator.CurrentAnmIdx = anm_idx;

        // Same terrain rules as StartAnm, applied to the target with its own zone.
        opponentObj.TerrainColType = opponentObj.animator.CurrentSkill.anmData[opponentObj.animator.CurrentAnmIdx].terrainColType;
        opponentObj.animator.AnimeEnd = opponentObj.animator.CurrentSkill.anmData[opponentObj.animator.CurrentAnmIdx].anmEndState;

        if (vs.ringKind == RingKind.Octagon || vs.ringKind == RingKind.BarbedWire)
        {
            opponentObj.TerrainColType = WrestlerAnmData.TerrainColTypeEnum.Normal;
        }

        if (opponentObj.TerrainColType != WrestlerAnmData.TerrainColTypeEnum._4)
        {
            //リング外アニメ中に地形復帰技とかの場合
            if (opponentObj.Zone == ZoneEnum.HorizontalRunway
            ||  opponentObj.Zone == ZoneEnum.OutOfRing)
            {
                opponentObj.TerrainColType = WrestlerAnmData.TerrainColTypeEnum.Normal;
            }

            if (vs.ringKind == RingKind.Cage)
            {
                if (opponentObj.TerrainColType == WrestlerAnmData.TerrainColTypeEnum.FallToOutOfRing
                ||  opponentObj.TerrainColType == WrestlerAnmData.TerrainColTypeEnum.FallToOutOfRing_AnmEnd)
                {
                    opponentObj.TerrainColType = WrestlerAnmData.TerrainColTypeEnum.Normal;
                }
            }
        }

        if (opponentObj.TerrainColType != WrestlerAnmData.TerrainColTypeEnum.Normal)
        {
            opponentObj.isIgnoreTerrainCol = true;
        }

        // Decides who moves so the pair line up; FixDef moves the attacker onto the defender,
        // FixAtk and Center move the defender, None only copies direction.
        switch (CurrentSkill.comboAnmPosMdf)
		{
		    case SkillData.ComboAnmPosMdfType.FixDef:
			{
                plObj.PlPos.x = opponentObj.PlPos.x;
                plObj.PlPos.y = opponentObj.PlPos.y;
                plObj.PlDir = opponentObj.PlDir;
                
				// Recorded so a later request with rev set can reverse this player's and the
				// target's direction.
				isCopiedOpponentDir = true;
            } break;

		    case SkillData.ComboAnmPosMdfType.FixAtk:
			{
				opponentObj.PlPos.x = plObj.PlPos.x;
				opponentObj.PlPos.y = plObj.PlPos.y;
				opponentObj.PlDir = plObj.PlDir;
				opponentObj.animator.isCopiedOpponentDir = true;
            } break;

		    case SkillData.ComboAnmPosMdfType.Center:
			{
                // Both players move to the midpoint, e.g. x values 2 and 6 both become 4.
                opponentObj.PlPos.x = plObj.PlPos.x = (plObj.PlPos.x + opponentObj.PlPos.x) * 0.5f;
				opponentObj.PlPos.y = plObj.PlPos.y = (plObj.PlPos.y + opponentObj.PlPos.y) * 0.5f;
                opponentObj.PlDir = plObj.PlDir;
				
				opponentObj.animator.isCopiedOpponentDir = true;
            } break;

		    case SkillData.ComboAnmPosMdfType.None:
			{
                opponentObj.PlDir = plObj.PlDir;
				// With no position change the target is made its own host, overriding the
				// assignment above.
				opponentObj.animator.AnmHostPlayer   = en;
				opponentObj.animator.isCopiedOpponentDir = true;
            } break;

			default:
            {
                break;
            }
        }

        // Any weapon the target holds is dropped when it is pulled into the move.
        opponentObj.DropWeapon();
	}

	/// <summary>
	/// Like StartOpponentAnm for a third or fourth player, but always requests BasicSkillID, uses
	/// no start-state handling and places the player on player mp rather than by comboAnmPosMdf.
	/// </summary>
	public void StartOpponentAnmM(int en, int anm_idx, int mp)
	{
        Player opponentObj = PlayerMan.inst.GetPlObj(en);
        if (!opponentObj)
            return;

        Player mainPlObj = PlayerMan.inst.GetPlObj(mp);

        VenueSetting vs = Ring.inst.venueSetting;

	    opponentObj.animator.ReqBasicAnm(BasicSkillID, false, -1);
        
        opponentObj.animator.reqAnmInit		= false;
        opponentObj.animator.isAnmBoot   = true;
        opponentObj.animator.currentFormIdx = -1;
		opponentObj.animator.AnmHostPlayer   = plObj.PlIdx;
		opponentObj.animator.CurrentSkill	= CurrentSkill;
		opponentObj.animator.anmType		= anmType;
		opponentObj.animator.CurrentAnmIdx = anm_idx;

        opponentObj.TerrainColType = opponentObj.animator.CurrentSkill.anmData[opponentObj.animator.CurrentAnmIdx].terrainColType;
        opponentObj.animator.AnimeEnd = opponentObj.animator.CurrentSkill.anmData[opponentObj.animator.CurrentAnmIdx].anmEndState;

        if (vs.ringKind == RingKind.Octagon || vs.ringKind == RingKind.BarbedWire)
        {
            opponentObj.TerrainColType = WrestlerAnmData.TerrainColTypeEnum.Normal;
        }

        if (opponentObj.TerrainColType != WrestlerAnmData.TerrainColTypeEnum._4)
        {
            //リング外アニメ中に地形復帰技とかの場合
            if (opponentObj.Zone == ZoneEnum.HorizontalRunway
            ||  opponentObj.Zone == ZoneEnum.OutOfRing)
            {
                opponentObj.TerrainColType = WrestlerAnmData.TerrainColTypeEnum.Normal;
            }

            if (vs.ringKind == RingKind.Cage)
            {
                if (opponentObj.TerrainColType == WrestlerAnmData.TerrainColTypeEnum.FallToOutOfRing
                ||  opponentObj.TerrainColType == WrestlerAnmData.TerrainColTypeEnum.FallToOutOfRing_AnmEnd)
                {
                    opponentObj.TerrainColType = WrestlerAnmData.TerrainColTypeEnum.Normal;
                }
            }
        }

        if (opponentObj.TerrainColType != WrestlerAnmData.TerrainColTypeEnum.Normal)
        {
            opponentObj.isIgnoreTerrainCol = true;
        }

        // Without a valid mp the player keeps its own position and direction.
        if (mainPlObj)
        {
            opponentObj.PlPos.x = mainPlObj.PlPos.x;
            opponentObj.PlPos.y = mainPlObj.PlPos.y;
            opponentObj.PlDir = mainPlObj.PlDir;
        }

        opponentObj.DropWeapon();
	}

	/// <summary>
	/// Applies the current bank's start state to the owner, mostly by changing state and grapple
	/// type; the variants that end in 2 and GET_BACK also reverse both players' directions.
	/// </summary>
	public void PreprocessEachAnm()
	{
        Player opponentObj = PlayerMan.inst.GetPlObj(plObj.TargetPlIdx);
		switch(CurrentSkill.anmData[CurrentAnmIdx].anmStartState)
		{
		    case WrestlerAnmData.AnmStartStateEnum.GET_BACK:
		    {
                if (opponentObj)
                {
					opponentObj.PlDir = MatchMisc.ChangePlayerDirToLRAndReverse(opponentObj.PlDir);
                }
                plObj.PlDir = MatchMisc.ChangePlayerDirToLRAndReverse(plObj.PlDir);
				// penaltyTime is zeroed whenever a grapple state is entered here.
				plObj.penaltyTime = 0;
				plObj.ChangeState(PlStateEnum.Grapple);
				plObj.grappleType = GrappleTypeEnum.Back_Atk;
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.GET_BACK2:
		    {
				plObj.penaltyTime = 0;
				plObj.ChangeState(PlStateEnum.Grapple);
				plObj.grappleType = GrappleTypeEnum.Back_Atk;
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.LOSSBACK:
		    {
				plObj.penaltyTime = 0;
				plObj.ChangeState(PlStateEnum.Grapple);
				plObj.grappleType = GrappleTypeEnum.Back_Def;
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.GO_ROUT:
		    {
				plObj.ChangeState(PlStateEnum.MoveToOutOfRing);
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.GET_MOUNT2:
		    {
                if (opponentObj)
                {
					opponentObj.PlDir = MatchMisc.ChangePlayerDirToLRAndReverse(opponentObj.PlDir);
                }
                plObj.PlDir = MatchMisc.ChangePlayerDirToLRAndReverse(plObj.PlDir);
				plObj.penaltyTime = 0;
				plObj.ChangeState(PlStateEnum.Grapple);
				plObj.grappleType = GrappleTypeEnum.Mount_Atk;
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.GET_MOUNT:
		    {
				plObj.penaltyTime = 0;
				plObj.ChangeState(PlStateEnum.Grapple);
				plObj.grappleType = GrappleTypeEnum.Mount_Atk;
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.LOSSMOUNT:
		    {
				plObj.penaltyTime = 0;
				plObj.ChangeState(PlStateEnum.Grapple);
				plObj.grappleType = GrappleTypeEnum.Mount_Def;
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.GET_GABURI2:
		    {
                if (opponentObj)
                {
					opponentObj.PlDir = MatchMisc.ChangePlayerDirToLRAndReverse(opponentObj.PlDir);
				}
                plObj.PlDir = MatchMisc.ChangePlayerDirToLRAndReverse(plObj.PlDir);
				plObj.penaltyTime = 0;
				plObj.ChangeState(PlStateEnum.Grapple);
				plObj.grappleType = GrappleTypeEnum.Gaburi_Atk;
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.GET_GABURI:
		    {
				plObj.penaltyTime = 0;
				plObj.ChangeState(PlStateEnum.Grapple);
				plObj.grappleType = GrappleTypeEnum.Gaburi_Atk;
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.LOSSGABURI:
		    {
				plObj.penaltyTime = 0;
				plObj.ChangeState(PlStateEnum.Grapple);
				plObj.grappleType = GrappleTypeEnum.Gaburi_Def;
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.GET_BACKMT2:
		    {
                if (opponentObj)
                {
					opponentObj.PlDir = MatchMisc.ChangePlayerDirToLRAndReverse(opponentObj.PlDir);
                }
                plObj.PlDir = MatchMisc.ChangePlayerDirToLRAndReverse(plObj.PlDir);
				plObj.penaltyTime = 0;
				plObj.ChangeState(PlStateEnum.Grapple);
				plObj.grappleType = GrappleTypeEnum.BackMount_Atk;
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.GET_BACKMT:
		    {
				plObj.penaltyTime = 0;
				plObj.ChangeState(PlStateEnum.Grapple);
				plObj.grappleType = GrappleTypeEnum.BackMount_Atk;
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.LOSSBACKMT:
		    {
				plObj.penaltyTime = 0;
				plObj.ChangeState(PlStateEnum.Grapple);
				plObj.grappleType = GrappleTypeEnum.BackMount_Def;
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.GO_RIN:
		    {
				plObj.ChangeState(PlStateEnum.MoveToRing);
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.GO_APRON:
		    {
				plObj.ChangeState(PlStateEnum.MoveToApron);
                break;
            }

		    // Left post is the default; the right post is chosen, and recorded in PostUse, when
		    // the player is beyond the ring's right edge x2.
		    case WrestlerAnmData.AnmStartStateEnum.GO_POST:
		    {
				plObj.ChangeState(PlStateEnum.S_GO_POST);
				plObj.PostPos = CornerPostEnum.Left;
                if (Ring.inst != null && Ring.inst.colData_AroundRing.x2 < plObj.PlPos.x)    //リング右側
                {
    				plObj.PostPos = CornerPostEnum.Right;
                    Ring.inst.PostUse[ (int)plObj.PostPos ] = plObj.PlIdx;
                }
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.USE_BREATH:
		    {
                // Breath is spent when the bank starts rather than per form.
                plObj.AddBP(-12288f);
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.SPIYO_ON:
		    {
				// Down time is set to 0 and re-enabled, and the player may be stunned standing
				// again.
				plObj.isStandingStunOK	= true;
                plObj.isDisableUpdateDownTime = false;
                plObj.SetDownTime(0);   //ダウンタイム復活
                break;
            }

		    case WrestlerAnmData.AnmStartStateEnum.CNG_GIVEUP:
		    {
                plObj.ChangeRefereeGiveUpAnm = true;
				break;
            }

            case WrestlerAnmData.AnmStartStateEnum.Poisoned:
            {
                plObj.Poisoned();
                break;
            }
        }
	}

	/// <summary>
	/// True only after a bank has started, its last form is reached and the form's frames have run
	/// out; e.g. with formNum 5 that needs currentFormIdx 4 and FormDispDuration 0 or less.
	/// </summary>
	public bool IsAnmComplete()
	{
		if (FormDispDuration > 0)	return false;
        if (isAnmBoot == false) return false;   //アニメがまだブットされてない場合は完了してはいけない

        WrestlerAnmData    anm_data = CurrentSkill.anmData[ CurrentAnmIdx ];

        if (currentFormIdx < anm_data.formNum - 1)	return false;
		
		return true;
	}

	/// <summary>
	/// Ignores the remaining frames, so it is true for the whole time the last form is shown.
	/// </summary>
	public bool IsLastForm()
	{
	    if (isAnmBoot == false) return false;
		
        WrestlerAnmData    anm_data = CurrentSkill.anmData[ CurrentAnmIdx ];
        if (currentFormIdx == anm_data.formNum - 1)	return true;

		return false;
	}
	
    /// <summary>
    /// Allows a duration of 1, so it turns true one tick before IsAnmComplete.
    /// </summary>
    public bool IsPrevLastAnmFrame()
	{
		if (FormDispDuration > 1)	return false;
		
	    if (isAnmBoot == false) return false;

        WrestlerAnmData    anm_data = CurrentSkill.anmData[ CurrentAnmIdx ];
        if (currentFormIdx < anm_data.formNum - 1)	return false;
        
        return true;
	}
	
	/// <summary>
	/// Returns null for a missing skill, an out-of-range bank or form index, or before the first
	/// form has been loaded.
	/// </summary>
	public FormDispInfo GetCurrentFormDispInfo()
	{
        if (CurrentSkill == null) return null;
        if (CurrentAnmIdx < 0 || CurrentAnmIdx >= CurrentSkill.anmData.Length) return null;
        WrestlerAnmData anm_data = CurrentSkill.anmData[CurrentAnmIdx];

		if (currentFormIdx < 0)	return null;
        if (currentFormIdx >= anm_data.formDispList.Length) return null;

        return anm_data.formDispList[currentFormIdx];
	}
	
	/// <summary>
	/// Plays the current form's sound id and any side effect tied to it; NoUse ends here.
	/// </summary>
	private void PlayAnimationSE()
	{
	    FormDispInfo  form = GetCurrentFormDispInfo();
        MatchSEEnum seId = form.seID;

        if (seId == MatchSEEnum.NoUse) return;
        
        MatchSEParam  se_param = MatchSEData.GetMatchSEParam(seId);
        // Sounds with a positive shakeMatLevel also shake the mat at the player's position.
        if (se_param.shakeMatLevel > 0)
        {
            if (Ring.inst)
                Ring.inst.ShakeMat(se_param.shakeMatLevel, plObj.PlPos);
        }

        float vol = 1f;

        switch (seId)
		{
            case MatchSEEnum.Voice:
            {
                plObj.PlayWrestlerVoice();
                break;
            }

		    // Picks up the nearest weapon within 1.0 of the player's position, if any, and
		    // advances the AI's action counter.
		    case MatchSEEnum.SP_PickWeapon:
		    {
                if (WeaponMan.GetInst() != null)
                {
                    int idx = WeaponMan.inst.FindWeapon(plObj.PlPos.x, plObj.PlPos.y, 1.0f);
                    if (idx != -1)
                    {
                        plObj.EquipWeapon(idx);
                        plObj.plCont_AI.SetAIActCounter(1); //武器拾うやつ
                    }
                }
                break;
            }

		    case MatchSEEnum.SP_SwingRope:
		    {
                plObj.ReqRopeAction(RopeBundle.RopeVibType._4, 0.5f);
                break;
            }

		    case MatchSEEnum.SP_ShakeCage:
		    {
				plObj.Process_ShakeCage();
				Ring.inst.ShakeCage();
                break;
            }

            case MatchSEEnum.SP_ThrowInWeapon:
            {
                plObj.ThrowInWeapon();
                break;
            }

            case MatchSEEnum.MatStep_A:
            {
                plObj.PlayStepSE();
                break;
            }

            // Every other id is played as a plain match sound at volume 1 for this player.
            default:
			{
				MatchMisc.PlayMatchSE(seId, vol, plObj.PlIdx);
                break;
            }
		}
	}
	
	/// <summary>
	/// Per-tick driver: runs a pending InitAnimation, loads the next form when the current one has
	/// run out, applies its effects, then counts one frame down.
	/// </summary>
	public void UpdateAnimation()
	{
        Player opponentObj = PlayerMan.inst.GetPlObj(plObj.TargetPlIdx);

		// A paused animation also stops ProcessFoxSleep.
		if (isAnmPause)	return;
		
        plObj.ProcessFoxSleep();

        // Deferred start from the request methods; it runs before any form is read so CurrentSkill
        // is resolved first.
        if (reqAnmInit)
        {
            InitAnimation();
            reqAnmInit = false;
        }
        if (CurrentSkill == null)  return;
        if (CurrentSkill.anmData[CurrentAnmIdx] == null)  return;

		WrestlerAnmData    anm_data = CurrentSkill.anmData[CurrentAnmIdx];

		// At the end of the bank, states whose status data marks anmLoop restart from form 0;
		// other states stay on the last form.
		if ((FormDispDuration <= 0) && currentFormIdx >= anm_data.formNum - 1)
		{
			// まだ終わっていなかったらループを解除しない
			PlayerStatusData psd = PlayerStatusDataMan.GetPlayerStatusData(plObj.State);
			if (psd.anmLoop == false)
				return;

			currentFormIdx = -1;
		}

        // Marks that this animator has advanced this tick; ProcessAnmLoop clears it on a defender
        // it rewinds.
        isAnmSync = true;

        // A new form is loaded only at exactly 0, so a negative duration at the end of a bank
        // holds the last form.
        if (FormDispDuration == 0)
        {
            ProcessAnmLoop();
            // Forms with dispFrm 0 are skipped; if none remain, currentFormIdx stays where it was
            // and that form is loaded again.
            for (int i=currentFormIdx +1; i<CurrentSkill.anmData[CurrentAnmIdx].formNum; i++){
                if (CurrentSkill.anmData[CurrentAnmIdx].formDispList[i].dispFrm != 0){
                    currentFormIdx = i;
                    break;
                }
            }
            FormDispInfo  form     = GetCurrentFormDispInfo();
            // Example: dispFrm 4 with FrameWait 2 shows the form for 6 ticks.
            FormDispDuration = form.dispFrm + FrameWait;

            {
                float   move_x = form.centerPos.x;
                float   move_y = -form.centerPos.y;
                // Directions with value 3 or more mirror the horizontal offset, and y is inverted
                // for world space.
                if ((int)plObj.PlDir >= 3)	move_x = -move_x;

                // Form offsets are scaled by 0.020833332, e.g. a centerPos.x of 48 moves the
                // player by about 1.0.
                plObj.PlPos.x += move_x * 0.020833332f;
                plObj.PlPos.y += move_y * 0.020833332f;
            }

            FormRev = form.flags;
            PlayAnimationSE();

            // A form with SeverLinkAnm hands control back to the owner, ending the link to the
            // host's animation.
            if ((form.flags & FormDispInfo.FormDispFlags.SeverLinkAnm) != 0)
            {
				AnmHostPlayer = plObj.PlIdx;
            }

            if (Ring.inst != null)
            {
                // Edge misses are allowed for the ring shake unless the player is out of the ring.
                bool allow_edge_miss = false;
                if (plObj.Zone != ZoneEnum.OutOfRing)
                    allow_edge_miss = true;

                Ring.inst.ShakeRing(form.ringVibration, allow_edge_miss, plObj.PlPos);
            }

            // Damage is applied on this form to the current target, and the target's down time is
            // recalculated at once.
            if ((form.flags & FormDispInfo.FormDispFlags.AttackCheck) != 0)
            {
                MatchMisc.ApplyDamage(plObj.PlIdx, plObj.TargetPlIdx);

                if (opponentObj)
                {
					opponentObj.CalcDownTime();   //このタイミングで特殊な相手のDPを上昇させる（低下判定を考慮する為アニメ終了時間より早くしている）
				}
            }

            // A SuicideCheck form ends the AI's priority action and damages the owner itself.
            if ((form.flags & FormDispInfo.FormDispFlags.SuicideCheck) != 0)
            {
                plObj.plCont_AI.EndPriAct();    //最優先行動（自滅）
                plObj.ApplySuicideDamage();
                plObj.CalcDownTime();   //このタイミングで特殊な相手のDPを上昇させる（低下判定を考慮する為アニメ終了時間より早くしている）
            }

            plObj.ControlCheerSE();
		}

		// Only one of the two counters moves each tick, so a running AnmStopTimer holds the
		// current form.
		if (AnmStopTimer != 0)
		{
		    AnmStopTimer-- ;           //static私物化してる-1になることもあるので等価にしてはいけない
		}
		else
		{
		    FormDispDuration-- ;        //static私物化してる-1になることもあるので等価にしてはいけない
		}
	}

    /// <summary>
    /// Indexed by the owner's Stance value; entries must stay in the same order as the Stance
    /// values.
    /// </summary>
    private static BasicSkillEnum[] menu_stand_tbl =
    {
		BasicSkillEnum.Stand_Strong_Menu,
		BasicSkillEnum.Stand_Technique_Menu,
		BasicSkillEnum.Stand_Amateur_Menu,
		BasicSkillEnum.Stand_Power_Menu,
		BasicSkillEnum.Stand_LuchaLibre_Menu,
		BasicSkillEnum.Stand_Shooting_Menu,
		BasicSkillEnum.Stand_Mysterious_Menu,
		BasicSkillEnum.Stand_Koppo_Menu,
		BasicSkillEnum.Stand_Kobudo_Menu,
		BasicSkillEnum.Stand_Boxer_Menu,
		BasicSkillEnum.Stand_Valetudo_Menu,
		BasicSkillEnum.Stand_Referee_Menu,
    };

    /// <summary>
    /// Rows are the attacker's sex and columns the opponent's; every entry is 0 or 2, the
    /// attacker's bank, and the opponent plays the next bank.
    /// </summary>
    private static int[,] sexual_mtbl =
    {
		{2,0,2,0},
		{2,2,0,2},
		{0,2,0,2},
		{2,0,2,0},
    };

    /// <summary>
    /// Maps a bank index to the bank actually started; with the current entries each index maps to
    /// itself.
    /// </summary>
    private static int[] sexual_otbl = { 0,1,2,3 };

}
