/*
 * Records per-match statistics for up to eight wrestler slots and turns them into a match rating
 * from 0 to 100, and also builds the display name of the winning move. While a match runs,
 * gameplay code feeds it through SkillHit, EvaluateSkill and the public counters; Init clears all
 * of it and is first called from Awake with Showman_Main. EvaluateMatch must run after the match:
 * it calls PrepareEvaluation to pick the rule and work out rank and HP/SP sums and averages from
 * the shared MatchSetting, then adds seventeen category scores. Each category score is a
 * MatchEvaluationData table value times that category's maximum for the rule. The static inst
 * field holds the instance that last ran Awake.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MatchEvaluation : MonoBehaviour
{
	/// <summary>
	/// Eight result records, indexed like MatchSetting.matchWrestlerInfo; Init replaces the array,
	/// so records fetched before an Init keep their old data.
	/// </summary>
	public PlayerMatchResult[] PlResult;

	/// <summary>
	/// How the match ended; Evaluate_FinishCond maps it to a table row, and the draw values make
	/// the time-based categories read slot 0's finish time.
	/// </summary>
	public MatchResultEnum ResultType;

	public int DemoSkip;

	/// <summary>
	/// Match-wide count that Evaluate_Recieve spreads over the wrestlers; zero makes that category
	/// score 0.
	/// </summary>
	public int RecieveCnt;

	/// <summary>
	/// Match-wide count banded by Evaluate_OutOfRingBattle into 0, 1–7, 8–15 and 16 or more.
	/// </summary>
	public int OutDamageCnt;

	public int Count29Cnt;

	public int WazaRevCnt;

	public int RopeCheerCnt;

	public int AccDownCnt;

	/// <summary>
	/// Match-wide tally of moves by cheer level, index 0 for E; Evaluate_SkillRank divides each
	/// entry by the wrestler count before banding.
	/// </summary>
	public int[] WazaRank;

	/// <summary>
	/// Match-wide tally of moves by art point, indexed the same way as WazaRank and banded by
	/// Evaluate_SkillArtPoint.
	/// </summary>
	public int[] ArtPoint;

	/// <summary>
	/// Round in which the match ended; from round 2 on, when rounds are set, each earlier round
	/// adds a full MatchTime in minutes to the finish time.
	/// </summary>
	public int FinishRound;

	/// <summary>
	/// Set in Awake, so with several instances the last one to wake is returned by GetInst.
	/// </summary>
	public static MatchEvaluation inst;

	public bool isExploded;

	public bool isTutorialCleared;

	public int escapedNum;

	/// <summary>
	/// Chosen by PrepareEvaluation; used as the column in both maximum tables.
	/// </summary>
	private MatchEvaluationRule rule;

	/// <summary>
	/// Average wrestler rank per side, where side 0 is slots 0–3 and side 1 is slots 4–7.
	/// </summary>
	private float[] wrestlerRankAv;

	/// <summary>
	/// Average HP plus SP per side, over entered slots whether or not they have params.
	/// </summary>
	private float[] sumOfHPSPAv;

	/// <summary>
	/// Set by Init; used as the column in most per-category tables and as the row in the overall
	/// maximum table.
	/// </summary>
	private MatchEvaluationType matchEvaluationType;

	private int sumOfWrestlerRank;

	private int sumOfCharisma;

	/// <summary>
	/// Number of entered slots; the divisor for per-wrestler rates in tornado battles and for the
	/// rank-and-charisma average.
	/// </summary>
	private int entryNum;

	/// <summary>
	/// One row per skill type; Evaluate_SkillType compares the per-wrestler count with columns 3, 2
	/// and 1 in that order for tiers 3, 2 and 1, and anything below column 1 gives tier 0.
	/// </summary>
	private static int[,] cnt_tbl_SkillType = new int[,]
	{
		{ 10, 10, 20, 40 },
		{ 10, 10, 20, 40 },
		{ 5, 5, 10, 20 },
		{ 5, 5, 10, 20 },
		{ 5, 5, 10, 20 },
		{ 5, 5, 10, 20 },
		{ 5, 5, 10, 20 },
		{ 1, 1, 4, 8 },
		{ 10, 10, 20, 40 },
		{ 10, 10, 20, 40 },
		{ 1, 1, 4, 8 },
		{ 5, 5, 10, 20 },
		{ 5, 5, 10, 20 },
		{ 1, 1, 4, 8 }
	};

	/// <summary>
	/// Allocates the fixed-size tally arrays once, so Init only has to zero them; PlResult is
	/// allocated in Init instead.
	/// </summary>
	public MatchEvaluation()
	{
		this.WazaRank = new int[6];
		this.ArtPoint = new int[6];
		this.wrestlerRankAv = new float[2];
		this.sumOfHPSPAv = new float[2];
	}

	/// <summary>
	/// Returns null until some instance has run Awake.
	/// </summary>
	public static MatchEvaluation GetInst()
	{
		return MatchEvaluation.inst;
	}

	/// <summary>
	/// Registers the singleton before resetting, so GetInst works as soon as Awake has run; callers
	/// who need another evaluation type call Init again.
	/// </summary>
	private void Awake()
	{
		MatchEvaluation.inst = this;
		this.Init(MatchEvaluationType.Showman_Main);
	}

	/// <summary>
	/// Resets all match statistics and stores the evaluation type; it must run before a match,
	/// because the counters only ever grow during play.
	/// </summary>
	public void Init(MatchEvaluationType type)
	{
		this.matchEvaluationType = type;
		this.PlResult = new PlayerMatchResult[8];
		for (int i = 0; i < 8; i++)
		{
			PlayerMatchResult playerMatchResult = this.PlResult[i] = new PlayerMatchResult();
			playerMatchResult.resultPosition = ResultPosition.None;
			playerMatchResult.beatWrestlerID = WrestlerID.BlanFleming;
			playerMatchResult.beatPlIdx = 0;
			playerMatchResult.dispType = WinningTechDispType.FinishMove;
			playerMatchResult.bledCnt = 0;
			playerMatchResult.touchedBirbedWireCnt = 0;
			playerMatchResult.stepOnMineCnt = 0;
			playerMatchResult.specialMoveCnt = 0;
			playerMatchResult.criticalMoveCnt = 0;
			playerMatchResult.weaponAtkHitCnt = 0;
			playerMatchResult.weaponAtkCnt = 0;
			playerMatchResult.escapedOrder = -1;
			// Both recorded finish moves are cleared, so the name helpers see no leftover move
			// from an earlier match.
			playerMatchResult.finishMove[0].Clear();
			playerMatchResult.finishMove[1].Clear();
			for (int j = 0; j < (int)SkillSlotEnum.Num; j++)
			{
				playerMatchResult.skillHitCnt[j] = 0;
			}
			for (int k = 0; k < (int)SkillTypeEnum.Num; k++)
			{
				playerMatchResult.WazaCategory[k] = 0;
			}
		}
		// Defaults to Fall, which Evaluate_FinishCond maps to row 0 or 1 depending on
		// VictoryCondition.
		this.ResultType = MatchResultEnum.Fall;
		this.DemoSkip = 0;
		this.escapedNum = 0;
		for (int i = 0; i < 6; i++)
		{
			this.WazaRank[i] = 0;
		}
		for (int i = 0; i < 6; i++)
		{
			this.ArtPoint[i] = 0;
		}
		this.RecieveCnt = 0;
		this.OutDamageCnt = 0;
		this.Count29Cnt = 0;
		this.WazaRevCnt = 0;
		this.RopeCheerCnt = 0;
		this.AccDownCnt = 0;
		this.FinishRound = 0;
		this.isExploded = false;
		this.isTutorialCleared = false;
	}

	/// <summary>
	/// Clears one slot's per-slot hit counts and its corner and run-attack counters, leaving
	/// WazaCategory and the special and critical move counts untouched.
	/// </summary>
	public void ResetSkillHitCounter(int pl_idx)
	{
		PlayerMatchResult playerMatchResult = this.PlResult[pl_idx];
		for (int i = 0; i < (int)SkillSlotEnum.Num; i++)
		{
			playerMatchResult.skillHitCnt[i] = 0;
		}
		playerMatchResult.avalancheAtkCnt = 0;
		playerMatchResult.cornerGrappleAtkCnt_ExceptAvalanche = 0;
		playerMatchResult.cornerDiveCnt_Down = 0;
		playerMatchResult.cornerDiveCnt_Stand = 0;
		playerMatchResult.RunAttackHitCnt_ForcedRunningOpponent = 0;
	}

	/// <summary>
	/// Counts a hit for the attacker's slot and updates the target; pl_idx must resolve to a player
	/// object, because its TargetPlIdx is read without a check.
	/// </summary>
	public void SkillHit(int pl_idx, SkillSlotEnum slot)
	{
		this.PlResult[pl_idx].skillHitCnt[(int)slot]++;
		Player plObj = PlayerMan.inst.GetPlObj(pl_idx);
		Player targetPlObj = PlayerMan.inst.GetPlObj(plObj.TargetPlIdx);
		// Run attacks are counted separately when the target's previous state was ForceRun.
		if (slot == SkillSlotEnum.Run_X || slot == SkillSlotEnum.Run_A || slot == SkillSlotEnum.Run_B)
		{
			if (targetPlObj && targetPlObj.PrevState == PlStateEnum.ForceRun)
			{
				this.PlResult[pl_idx].RunAttackHitCnt_ForcedRunningOpponent++;
			}
		}
		// Dive slots return early so the target keeps its standDiveCnt; every other slot resets
		// the target's standDiveCnt to 0 when the target exists.
		if (slot == SkillSlotEnum.DiveFromApronToInsideRing || slot == SkillSlotEnum.RunFlyStand || slot == SkillSlotEnum.RunFlyDown || slot == SkillSlotEnum.CornerDive_X || slot == SkillSlotEnum.CornerDive_A || slot == SkillSlotEnum.CornerDive_B || slot == SkillSlotEnum.CornerDive_XA)
		{
			return;
		}
		if (targetPlObj)
		{
			targetPlObj.standDiveCnt = 0;
		}
	}

	/// <summary>
	/// Called once per move used, it adds to the match-wide cheer and art tallies and to the user's
	/// per-slot category and move-attribute counts; for example, cheer level E adds one to
	/// WazaRank[0].
	/// </summary>
	public void EvaluateSkill(int pl_idx, SkillData sd, SkillSlotAttr skill_attr)
	{
		if (sd.cheerLevel != SkillCheerLevel.None)
		{
			// The cheer level is shifted so that E maps to index 0. WazaRank and ArtPoint
			// have 6 slots, so each enum can hold at most 6 values after none.
			this.WazaRank[(int)(sd.cheerLevel - SkillCheerLevel.E)]++;
		}
		if (sd.artPoint != SkillArtPoint.None)
		{
			this.ArtPoint[(int)(sd.artPoint - SkillArtPoint.E)]++;
		}
		// Types at or beyond Num are not tallied, which keeps the WazaCategory index within its
		// 14 entries.
		if (sd.skillType < SkillTypeEnum.Num)
		{
			this.PlResult[pl_idx].WazaCategory[(int)sd.skillType]++;
		}
		if (skill_attr == SkillSlotAttr.CriticalMove)
		{
			this.PlResult[pl_idx].criticalMoveCnt++;
		}
		if (skill_attr == SkillSlotAttr.SpecialMove)
		{
			this.PlResult[pl_idx].specialMoveCnt++;
		}
	}

	/// <summary>
	/// Must run before any Evaluate_ category, because they all read rule, the averages, the sums
	/// or entryNum computed here.
	/// </summary>
	private void PrepareEvaluation()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;

		this.rule = MatchEvaluationRule.Normal;
		// S1 rule is checked first, so it wins over the venue; venues not listed keep Normal.
		if (matchSetting.isS1Rule)
		{
			this.rule = MatchEvaluationRule.S1;
		}
		else if (matchSetting.arena == VenueEnum.Cage)
		{
			this.rule = MatchEvaluationRule.Cage;
		}
		else if (matchSetting.arena == VenueEnum.BarbedWire)
		{
			this.rule = MatchEvaluationRule.BarbedWire;
		}
		else if (matchSetting.arena == VenueEnum.LandMine_BarbedWire || matchSetting.arena == VenueEnum.LandMine_FluorescentLamp)
		{
			this.rule = MatchEvaluationRule.LandMine;
		}
		this.sumOfWrestlerRank = 0;
		this.sumOfCharisma = 0;
		// Sums cover every entered slot that has params, on both sides.
		for (int i = 0; i < 8; i++)
		{
			MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[i];
			if (matchWrestlerInfo.entry)
			{
				if (matchWrestlerInfo.param != null)
				{
					this.sumOfWrestlerRank += (int)matchWrestlerInfo.param.wrestlerRank;
					this.sumOfCharisma += (int)matchWrestlerInfo.param.charismaRank;
				}
			}
		}
		for (int j = 0; j < 2; j++)
		{
			this.wrestlerRankAv[j] = 0f;
			int rankedNum = 0;
			// Only entered slots with params count toward the rank average; for example, ranks 5
			// and 3 on side 0 give 4.0.
			for (int k = 0; k < 4; k++)
			{
				MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[j * 4 + k];
				if (matchWrestlerInfo.entry)
				{
					if (matchWrestlerInfo.param != null)
					{
						this.wrestlerRankAv[j] += (float)matchWrestlerInfo.param.wrestlerRank;
						rankedNum++;
					}
				}
			}
			this.wrestlerRankAv[j] /= (float)rankedNum;
		}
		for (int j = 0; j < 2; j++)
		{
			this.sumOfHPSPAv[j] = 0f;
			int entrantNum = 0;
			for (int k = 0; k < 4; k++)
			{
				MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[j * 4 + k];
				if (matchWrestlerInfo.entry)
				{
					// HP and SP of entered slots are added without a params check, so this divisor
					// can differ from the rank average's.
					this.sumOfHPSPAv[j] += matchWrestlerInfo.HP + matchWrestlerInfo.SP;
					entrantNum++;
				}
			}
			this.sumOfHPSPAv[j] /= (float)entrantNum;
		}
		this.entryNum = 0;
		for (int i = 0; i < 8; i++)
		{
			if (matchSetting.matchWrestlerInfo[i].entry)
			{
				this.entryNum++;
			}
		}
	}

	/// <summary>
	/// Sums one skill type over all eight slots; entry is not checked.
	/// </summary>
	private int GetTotalMoveNum_SkillType(SkillTypeEnum type)
	{
		int totalMoveNum = 0;
		for (int i = 0; i < 8; i++)
		{
			totalMoveNum += this.PlResult[i].WazaCategory[(int)type];
		}
		return totalMoveNum;
	}

	/// <summary>
	/// Adds the seventeen category scores, then multiplies by the maximum for this type and rule
	/// and by the referee factor, rounds, and clamps to 0–100; for example, a maximum of 100, a sum
	/// of 0.72 and a factor of 1.1 give 79.2, which rounds to 79.
	/// </summary>
	public int EvaluateMatch()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		this.PrepareEvaluation();
		float categorySum = 0f;
		categorySum += this.Evaluate_HPSPDifference();
		categorySum += this.Evaluate_MatchEndTime();
		categorySum += this.Evaluate_FinishCond();
		categorySum += this.Evaluate_SkillRank();
		categorySum += this.Evaluate_SkillArtPoint();
		categorySum += this.Evaluate_SkillType();
		categorySum += this.Evaluate_Recieve();
		categorySum += this.Evaluate_Bleeding();
		categorySum += this.Evaluate_OutOfRingBattle();
		categorySum += this.Evaluate_SpecialMove();
		categorySum += this.Evaluate_CriticalMove();
		categorySum += this.Evaluate_Count_2_9();
		categorySum += this.Evaluate_Reversal();
		categorySum += this.Evaluate_RopeBreakeJustBeforeGiveUp();
		categorySum += this.Evaluate_Down();
		categorySum += this.Evaluate_SumOfWrestlerRankAndCharisma();
		categorySum += this.Evaluate_WrestlerRankAndCharismaAverage();
		// The referee factor stays 1 unless isPlayOrg is set.
		float refereeSatisfaction = 1f;
		if (Org_GlobalParam.isPlayOrg)
		{
			refereeSatisfaction = FP_RefereeData.GetRefereeEffectSatisfaction(matchSetting.RefereeID);
		}
		float maxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachRule[(int)this.matchEvaluationType, (int)this.rule];
		int evaluation = Mathf.RoundToInt(maxEvaluation * categorySum * refereeSatisfaction);
		if (100 < evaluation)
		{
			evaluation = 100;
		}
		if (evaluation < 0)
		{
			evaluation = 0;
		}
		return evaluation;
	}

	/// <summary>
	/// Scores the gap between the sides: the rank gap makes one band per whole point up to 5, and
	/// the HP/SP gap is divided by 256 and banded at 30, 90, 150 and 210. For example, rank
	/// averages 7.5 and 5 give a gap of 2.5 and rank band 2. This table ignores the evaluation
	/// type.
	/// </summary>
	private float Evaluate_HPSPDifference()
	{
		float rankGap = Mathf.Abs(this.wrestlerRankAv[0] - this.wrestlerRankAv[1]);
		int rankBand = 0;
		if (5f <= rankGap)
		{
			rankBand = 5;
		}
		else if (4f <= rankGap)
		{
			rankBand = 4;
		}
		else if (3f <= rankGap)
		{
			rankBand = 3;
		}
		else if (2f <= rankGap)
		{
			rankBand = 2;
		}
		else if (1f <= rankGap)
		{
			rankBand = 1;
		}
		else
		{
			rankBand = 0;
		}
		float hpspGap = Mathf.Abs(this.sumOfHPSPAv[0] - this.sumOfHPSPAv[1]) / 256f;
		int hpspBand = 0;
		if (210f <= hpspGap)
		{
			hpspBand = 4;
		}
		else if (150f <= hpspGap)
		{
			hpspBand = 3;
		}
		else if (90f <= hpspGap)
		{
			hpspBand = 2;
		}
		else if (30f <= hpspGap)
		{
			hpspBand = 1;
		}
		else
		{
			hpspBand = 0;
		}
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[0, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_HPSPDifference[hpspBand, rankBand] * categoryMaxEvaluation;
	}

	/// <summary>
	/// Bands the total match time in seconds; non-draws read the highest-numbered Loser slot,
	/// because the loop keeps going after a match. For example, FinishRound 3 with MatchTime 10
	/// adds 1200 s, a recorded 2:30 adds 150 s, and 1350 s falls in band 5.
	/// </summary>
	private float Evaluate_MatchEndTime()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int finishTimePlIdx = 0;
		if (this.ResultType == MatchResultEnum.TimeOutDraw || this.ResultType == MatchResultEnum.RingOutDraw || this.ResultType == MatchResultEnum.KODraw)
		{
			finishTimePlIdx = 0;
		}
		else
		{
			for (int i = 0; i < 8; i++)
			{
				if (this.PlResult[i].resultPosition == ResultPosition.Loser)
				{
					finishTimePlIdx = i;
				}
			}
		}
		int earlierRoundsSec = 0;
		// Earlier rounds count only when rounds are set and the match went past round 1.
		if (matchSetting.RoundNum != 0 && 2 <= this.FinishRound)
		{
			earlierRoundsSec = matchSetting.MatchTime * (this.FinishRound - 1) * 60;
		}
		int finishSec = this.PlResult[finishTimePlIdx].finishTime.min * 60 + this.PlResult[finishTimePlIdx].finishTime.sec + earlierRoundsSec;
		int timeBand;
		if (3600 <= finishSec)
		{
			timeBand = 7;
		}
		else if (1800 <= finishSec)
		{
			timeBand = 6;
		}
		else if (1080 <= finishSec)
		{
			timeBand = 5;
		}
		else if (900 <= finishSec)
		{
			timeBand = 4;
		}
		else if (600 <= finishSec)
		{
			timeBand = 3;
		}
		else if (480 <= finishSec)
		{
			timeBand = 2;
		}
		else if (300 <= finishSec)
		{
			timeBand = 1;
		}
		else
		{
			timeBand = 0;
		}
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[1, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_MatchEndTime[timeBand, (int)this.matchEvaluationType] * categoryMaxEvaluation;
	}

	/// <summary>
	/// Maps the result type to a row of EvalTbl_FinishCond; a Fall uses row 0 when VictoryCondition
	/// is 0 and row 1 otherwise, and unlisted result types also use row 0.
	/// </summary>
	private float Evaluate_FinishCond()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int finishCondRow;
		switch (this.ResultType)
		{
		case MatchResultEnum.Fall:
			if (matchSetting.VictoryCondition == 0)
			{
				finishCondRow = 0;
			}
			else
			{
				finishCondRow = 1;
			}
			break;

		case MatchResultEnum.GiveUp:
			finishCondRow = 2;
			break;

		case MatchResultEnum.KO:
			finishCondRow = 3;
			break;

		case MatchResultEnum.OverRope:
			finishCondRow = 4;
			break;

		case MatchResultEnum.Foul:
			finishCondRow = 5;
			break;

		case MatchResultEnum.RingOut:
			finishCondRow = 6;
			break;

		case MatchResultEnum.RingOutDraw:
			finishCondRow = 7;
			break;

		case MatchResultEnum.Escape:
			finishCondRow = 8;
			break;

		case MatchResultEnum.KODraw:
			finishCondRow = 9;
			break;

		case MatchResultEnum.TimeOutDraw:
			finishCondRow = 10;
			break;

		default:
			finishCondRow = 0;
			break;
		}

		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[2, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_FinishCond[finishCondRow, (int)this.matchEvaluationType] * categoryMaxEvaluation;
	}

	/// <summary>
	/// Bands each cheer level's per-wrestler count into tiers 0–2 and adds each tier's table value,
	/// weighted by that level's ratio. Thresholds halve at each level above: level 0 needs 32 or
	/// 96, level 5 needs 1 or 3. Division is integer, so 7 moves over 2 wrestlers is 3, below level
	/// 3's threshold of 4.
	/// </summary>
	private float Evaluate_SkillRank()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int rank5Tier;
		int rank4Tier;
		int rank3Tier;
		int rank2Tier;
		int rank1Tier;
		int rank0Tier;
		int wrestlerNum = this.entryNum;
		// Outside tornado battles the divisor is always 2, whatever entryNum is.
		if (!matchSetting.isTornadoBattle)
		{
			wrestlerNum = 2;
		}
		if (3 <= this.WazaRank[5] / wrestlerNum)
		{
			rank5Tier = 2;
		}
		else if (1 <= this.WazaRank[5] / wrestlerNum)
		{
			rank5Tier = 1;
		}
		else
		{
			rank5Tier = 0;
		}
		if (6 <= this.WazaRank[4] / wrestlerNum)
		{
			rank4Tier = 2;
		}
		else if (2 <= this.WazaRank[4] / wrestlerNum)
		{
			rank4Tier = 1;
		}
		else
		{
			rank4Tier = 0;
		}
		if (12 <= this.WazaRank[3] / wrestlerNum)
		{
			rank3Tier = 2;
		}
		else if (4 <= this.WazaRank[3] / wrestlerNum)
		{
			rank3Tier = 1;
		}
		else
		{
			rank3Tier = 0;
		}
		if (24 <= this.WazaRank[2] / wrestlerNum)
		{
			rank2Tier = 2;
		}
		else if (8 <= this.WazaRank[2] / wrestlerNum)
		{
			rank2Tier = 1;
		}
		else
		{
			rank2Tier = 0;
		}
		if (48 <= this.WazaRank[1] / wrestlerNum)
		{
			rank1Tier = 2;
		}
		else if (16 <= this.WazaRank[1] / wrestlerNum)
		{
			rank1Tier = 1;
		}
		else
		{
			rank1Tier = 0;
		}
		if (96 <= this.WazaRank[0] / wrestlerNum)
		{
			rank0Tier = 2;
		}
		else if (32 <= this.WazaRank[0] / wrestlerNum)
		{
			rank0Tier = 1;
		}
		else
		{
			rank0Tier = 0;
		}
		float rank5Score = (MatchEvaluationData.GetInst().EvalTbl_SkillRank_Ratio[5] * MatchEvaluationData.GetInst().EvalTbl_SkillRank[5, rank5Tier, (int)this.matchEvaluationType]);
		float rank4Score = MatchEvaluationData.GetInst().EvalTbl_SkillRank_Ratio[4] * MatchEvaluationData.GetInst().EvalTbl_SkillRank[4, rank4Tier, (int)this.matchEvaluationType];
		float rank3Score = (MatchEvaluationData.GetInst().EvalTbl_SkillRank_Ratio[3] * MatchEvaluationData.GetInst().EvalTbl_SkillRank[3, rank3Tier, (int)this.matchEvaluationType]);
		float rank2Score = (MatchEvaluationData.GetInst().EvalTbl_SkillRank_Ratio[2] * MatchEvaluationData.GetInst().EvalTbl_SkillRank[2, rank2Tier, (int)this.matchEvaluationType]);
		float rank1Score = (MatchEvaluationData.GetInst().EvalTbl_SkillRank_Ratio[1] * MatchEvaluationData.GetInst().EvalTbl_SkillRank[1, rank1Tier, (int)this.matchEvaluationType]);
		float rank0Score = (MatchEvaluationData.GetInst().EvalTbl_SkillRank_Ratio[0] * MatchEvaluationData.GetInst().EvalTbl_SkillRank[0, rank0Tier, (int)this.matchEvaluationType]);
		float weightedSum = rank5Score + rank4Score + rank3Score + rank2Score + rank1Score + rank0Score;
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[3, (int)this.rule];
		return weightedSum * categoryMaxEvaluation;
	}

	/// <summary>
	/// Bands art-point counts exactly as Evaluate_SkillRank bands cheer levels, using the art-point
	/// tables and category 4.
	/// </summary>
	private float Evaluate_SkillArtPoint()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int point5Tier;
		int point4Tier;
		int point3Tier;
		int point2Tier;
		int point1Tier;
		int point0Tier;
		int wrestlerNum = this.entryNum;
		if (!matchSetting.isTornadoBattle)
		{
			wrestlerNum = 2;
		}
		if (3 <= this.ArtPoint[5] / wrestlerNum)
		{
			point5Tier = 2;
		}
		else if (1 <= this.ArtPoint[5] / wrestlerNum)
		{
			point5Tier = 1;
		}
		else
		{
			point5Tier = 0;
		}
		if (6 <= this.ArtPoint[4] / wrestlerNum)
		{
			point4Tier = 2;
		}
		else if (2 <= this.ArtPoint[4] / wrestlerNum)
		{
			point4Tier = 1;
		}
		else
		{
			point4Tier = 0;
		}
		if (12 <= this.ArtPoint[3] / wrestlerNum)
		{
			point3Tier = 2;
		}
		else if (4 <= this.ArtPoint[3] / wrestlerNum)
		{
			point3Tier = 1;
		}
		else
		{
			point3Tier = 0;
		}
		if (24 <= this.ArtPoint[2] / wrestlerNum)
		{
			point2Tier = 2;
		}
		else if (8 <= this.ArtPoint[2] / wrestlerNum)
		{
			point2Tier = 1;
		}
		else
		{
			point2Tier = 0;
		}
		if (48 <= this.ArtPoint[1] / wrestlerNum)
		{
			point1Tier = 2;
		}
		else if (16 <= this.ArtPoint[1] / wrestlerNum)
		{
			point1Tier = 1;
		}
		else
		{
			point1Tier = 0;
		}
		if (96 <= this.ArtPoint[0] / wrestlerNum)
		{
			point0Tier = 2;
		}
		else if (32 <= this.ArtPoint[0] / wrestlerNum)
		{
			point0Tier = 1;
		}
		else
		{
			point0Tier = 0;
		}
		float point5Score = (MatchEvaluationData.GetInst().EvalTbl_ArtPoint_Ratio[5] * MatchEvaluationData.GetInst().EvalTbl_ArtPoint[5, point5Tier, (int)this.matchEvaluationType]);
		float point4Score = MatchEvaluationData.GetInst().EvalTbl_ArtPoint_Ratio[4] * MatchEvaluationData.GetInst().EvalTbl_ArtPoint[4, point4Tier, (int)this.matchEvaluationType];
		float point3Score = (MatchEvaluationData.GetInst().EvalTbl_ArtPoint_Ratio[3] * MatchEvaluationData.GetInst().EvalTbl_ArtPoint[3, point3Tier, (int)this.matchEvaluationType]);
		float point2Score = (MatchEvaluationData.GetInst().EvalTbl_ArtPoint_Ratio[2] * MatchEvaluationData.GetInst().EvalTbl_ArtPoint[2, point2Tier, (int)this.matchEvaluationType]);
		float point1Score = (MatchEvaluationData.GetInst().EvalTbl_ArtPoint_Ratio[1] * MatchEvaluationData.GetInst().EvalTbl_ArtPoint[1, point1Tier, (int)this.matchEvaluationType]);
		float point0Score = (MatchEvaluationData.GetInst().EvalTbl_ArtPoint_Ratio[0] * MatchEvaluationData.GetInst().EvalTbl_ArtPoint[0, point0Tier, (int)this.matchEvaluationType]);
		float weightedSum = point5Score + point4Score + point3Score + point2Score + point1Score + point0Score;
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[4, (int)this.rule];
		return weightedSum * categoryMaxEvaluation;
	}

	/// <summary>
	/// Per skill type, bands the match-wide count per wrestler against cnt_tbl_SkillType and adds
	/// the table value weighted by that type's ratio; for example, a row of 5, 5, 10, 20 with 25
	/// moves over 2 wrestlers gives 12, which is tier 2.
	/// </summary>
	private float Evaluate_SkillType()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int wrestlerNum = this.entryNum;
		if (!matchSetting.isTornadoBattle)
		{
			wrestlerNum = 2;
		}
		float weightedSum = 0f;
		// The loop walks every enum value from Striking up to Num, so each value indexes a row of
		// cnt_tbl_SkillType and of the ratio and score tables.
		for (SkillTypeEnum skillTypeEnum = SkillTypeEnum.Striking; skillTypeEnum < SkillTypeEnum.Num; skillTypeEnum++)
		{
			int totalMoveNum_SkillType = this.GetTotalMoveNum_SkillType(skillTypeEnum);
			int tier = 0;
			if (MatchEvaluation.cnt_tbl_SkillType[(int)skillTypeEnum, 3] <= totalMoveNum_SkillType / wrestlerNum)
			{
				tier = 3;
			}
			else if (MatchEvaluation.cnt_tbl_SkillType[(int)skillTypeEnum, 2] <= totalMoveNum_SkillType / wrestlerNum)
			{
				tier = 2;
			}
			else if (MatchEvaluation.cnt_tbl_SkillType[(int)skillTypeEnum, 1] <= totalMoveNum_SkillType / wrestlerNum)
			{
				tier = 1;
			}
			weightedSum += (MatchEvaluationData.GetInst().EvalTbl_SkillType_Ratio[(int)skillTypeEnum] * MatchEvaluationData.GetInst().EvalTbl_SkillType[(int)skillTypeEnum, tier, (int)this.matchEvaluationType]);
		}
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[5, (int)this.rule];
		return weightedSum * categoryMaxEvaluation;
	}

	/// <summary>
	/// Bands the seconds of match time per receive per wrestler; fewer receives for the same time
	/// give a higher band. For example, 600 s with 8 receives over 2 wrestlers is 4 per wrestler,
	/// 150 s each, band 2.
	/// </summary>
	private float Evaluate_Recieve()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		// Returning before any division keeps a zero count from dividing the finish time by zero.
		if (this.RecieveCnt == 0)
		{
			return 0f;
		}
		int finishTimePlIdx = 0;
		if (this.ResultType == MatchResultEnum.TimeOutDraw || this.ResultType == MatchResultEnum.RingOutDraw || this.ResultType == MatchResultEnum.KODraw)
		{
			finishTimePlIdx = 0;
		}
		else
		{
			for (int i = 0; i < 8; i++)
			{
				if (this.PlResult[i].resultPosition == ResultPosition.Loser)
				{
					finishTimePlIdx = i;
				}
			}
		}
		int earlierRoundsSec = 0;
		if (matchSetting.RoundNum != 0 && 2 <= this.FinishRound)
		{
			earlierRoundsSec = matchSetting.MatchTime * (this.FinishRound - 1) * 60;
		}
		int wrestlerNum = this.entryNum;
		if (!matchSetting.isTornadoBattle)
		{
			wrestlerNum = 2;
		}
		int finishSec = this.PlResult[finishTimePlIdx].finishTime.min * 60 + this.PlResult[finishTimePlIdx].finishTime.sec + earlierRoundsSec;
		float receivesPerWrestler = (float)this.RecieveCnt / (float)wrestlerNum;
		int band = 0;
		if (600f <= (float)finishSec / receivesPerWrestler)
		{
			band = 4;
		}
		else if (300f <= (float)finishSec / receivesPerWrestler)
		{
			band = 3;
		}
		else if (60f <= (float)finishSec / receivesPerWrestler)
		{
			band = 2;
		}
		else if (30f <= (float)finishSec / receivesPerWrestler)
		{
			band = 1;
		}
		else
		{
			band = 0;
		}
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[6, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_Recieve[band, (int)this.matchEvaluationType] * categoryMaxEvaluation;
	}

	/// <summary>
	/// Counts slots that bled at least once, across all eight slots with no entry check, capped at
	/// 4 so it fits rows 0–4.
	/// </summary>
	private float Evaluate_Bleeding()
	{
		int bledWrestlerNum = 0;
		for (int i = 0; i < 8; i++)
		{
			if (0 < this.PlResult[i].bledCnt)
			{
				bledWrestlerNum++;
			}
		}
		if (bledWrestlerNum >= 4)
		{
			bledWrestlerNum = 4;
		}
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[7, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_Bleeding[bledWrestlerNum, (int)this.matchEvaluationType] * categoryMaxEvaluation;
	}

	private float Evaluate_OutOfRingBattle()
	{
		int band;
		if (16 <= this.OutDamageCnt)
		{
			band = 3;
		}
		else if (8 <= this.OutDamageCnt)
		{
			band = 2;
		}
		else if (0 < this.OutDamageCnt)
		{
			band = 1;
		}
		else
		{
			band = 0;
		}
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[8, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_OutOfRingBattle[band, (int)this.matchEvaluationType] * categoryMaxEvaluation;
	}

	/// <summary>
	/// Tiers each entered wrestler's special move count at 1, 4 and 16, then averages their table
	/// values; for example, counts 5 and 0 average the tier-2 and tier-0 values.
	/// </summary>
	private float Evaluate_SpecialMove()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		float tableSum = 0f;
		int entrantNum = 0;
		for (int i = 0; i < 8; i++)
		{
			if (matchSetting.matchWrestlerInfo[i].entry)
			{
				int tier = 0;
				if (16 <= this.PlResult[i].specialMoveCnt)
				{
					tier = 3;
				}
				else if (4 <= this.PlResult[i].specialMoveCnt)
				{
					tier = 2;
				}
				else if (0 < this.PlResult[i].specialMoveCnt)
				{
					tier = 1;
				}
				else
				{
					tier = 0;
				}
				tableSum += MatchEvaluationData.GetInst().EvalTbl_SpecialMove[tier, (int)this.matchEvaluationType];
				entrantNum++;
			}
		}
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[9, (int)this.rule];
		return tableSum / (float)entrantNum * categoryMaxEvaluation;
	}

	/// <summary>
	/// Same scheme as special moves, with tiers at 1, 2 and 3 or more critical moves.
	/// </summary>
	private float Evaluate_CriticalMove()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		float tableSum = 0f;
		int entrantNum = 0;
		for (int i = 0; i < 8; i++)
		{
			if (matchSetting.matchWrestlerInfo[i].entry)
			{
				int tier = 0;
				if (3 <= this.PlResult[i].criticalMoveCnt)
				{
					tier = 3;
				}
				else if (2 <= this.PlResult[i].criticalMoveCnt)
				{
					tier = 2;
				}
				else if (1 <= this.PlResult[i].criticalMoveCnt)
				{
					tier = 1;
				}
				else
				{
					tier = 0;
				}
				tableSum += MatchEvaluationData.GetInst().EvalTbl_CriticalMove[tier, (int)this.matchEvaluationType];
				entrantNum++;
			}
		}
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[10, (int)this.rule];
		return tableSum / (float)entrantNum * categoryMaxEvaluation;
	}

	/// <summary>
	/// Uses float division, unlike the skill-rank bands; 5 counts over 2 wrestlers is 2.5, which is
	/// tier 2.
	/// </summary>
	private float Evaluate_Count_2_9()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int wrestlerNum = this.entryNum;
		if (!matchSetting.isTornadoBattle)
		{
			wrestlerNum = 2;
		}
		float countsPerWrestler = (float)this.Count29Cnt / (float)wrestlerNum;
		int tier = 0;
		if (3f <= countsPerWrestler)
		{
			tier = 3;
		}
		else if (2f <= countsPerWrestler)
		{
			tier = 2;
		}
		else if (1f <= countsPerWrestler)
		{
			tier = 1;
		}
		else
		{
			tier = 0;
		}
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[11, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_Count_2_9[tier, (int)this.matchEvaluationType] * categoryMaxEvaluation;
	}

	/// <summary>
	/// Any reversal at all reaches tier 1, and 10 or more per wrestler reaches tier 2.
	/// </summary>
	private float Evaluate_Reversal()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int wrestlerNum = this.entryNum;
		if (!matchSetting.isTornadoBattle)
		{
			wrestlerNum = 2;
		}
		float reversalsPerWrestler = (float)this.WazaRevCnt / (float)wrestlerNum;
		int tier;
		if (10f <= reversalsPerWrestler)
		{
			tier = 2;
		}
		else if (0f < reversalsPerWrestler)
		{
			tier = 1;
		}
		else
		{
			tier = 0;
		}
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[12, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_Reversal[tier, (int)this.matchEvaluationType] * categoryMaxEvaluation;
	}

	/// <summary>
	/// Reads no counter and always contributes this rule's full category maximum.
	/// </summary>
	private float Evaluate_RopeBreakeJustBeforeGiveUp()
	{
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[13, (int)this.rule];
		return 1f * categoryMaxEvaluation;
	}

	/// <summary>
	/// Any down reaches tier 1, and 3 or more per wrestler reaches tier 2.
	/// </summary>
	private float Evaluate_Down()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int wrestlerNum = this.entryNum;
		if (!matchSetting.isTornadoBattle)
		{
			wrestlerNum = 2;
		}
		float downsPerWrestler = (float)this.AccDownCnt / (float)wrestlerNum;
		int tier;
		if (3f <= downsPerWrestler)
		{
			tier = 2;
		}
		else if (0f < downsPerWrestler)
		{
			tier = 1;
		}
		else
		{
			tier = 0;
		}
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[14, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_Down[tier, (int)this.matchEvaluationType] * categoryMaxEvaluation;
	}

	/// <summary>
	/// Bands the combined rank and charisma of all ranked entrants in steps of 10, so 80 or more is
	/// band 8; the table ignores the evaluation type.
	/// </summary>
	private float Evaluate_SumOfWrestlerRankAndCharisma()
	{
		int band = 0;
		int rankAndCharismaSum = this.sumOfWrestlerRank + this.sumOfCharisma;
		if (80 <= rankAndCharismaSum)
		{
			band = 8;
		}
		else if (70 <= rankAndCharismaSum)
		{
			band = 7;
		}
		else if (60 <= rankAndCharismaSum)
		{
			band = 6;
		}
		else if (50 <= rankAndCharismaSum)
		{
			band = 5;
		}
		else if (40 <= rankAndCharismaSum)
		{
			band = 4;
		}
		else if (30 <= rankAndCharismaSum)
		{
			band = 3;
		}
		else if (20 <= rankAndCharismaSum)
		{
			band = 2;
		}
		else if (10 <= rankAndCharismaSum)
		{
			band = 1;
		}
		else
		{
			band = 0;
		}
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[15, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_SumOfWrestlerRankAndCharisma[band] * categoryMaxEvaluation;
	}

	private float Evaluate_WrestlerRankAndCharismaAverage()
	{
		// The divisor is every entered slot, including slots without params that added nothing to
		// the sums.
		float rankAndCharismaAverage = (float)(this.sumOfWrestlerRank + this.sumOfCharisma) / (float)this.entryNum;
		int band = 0;
		// Bands are centred on whole numbers; for example, a sum of 60 over 8 entrants is 7.5,
		// which is band 6.
		if (11.5f <= rankAndCharismaAverage)
		{
			band = 10;
		}
		else if (10.5f <= rankAndCharismaAverage)
		{
			band = 9;
		}
		else if (9.5f <= rankAndCharismaAverage)
		{
			band = 8;
		}
		else if (8.5f <= rankAndCharismaAverage)
		{
			band = 7;
		}
		else if (7.5f <= rankAndCharismaAverage)
		{
			band = 6;
		}
		else if (6.5f <= rankAndCharismaAverage)
		{
			band = 5;
		}
		else if (5.5f <= rankAndCharismaAverage)
		{
			band = 4;
		}
		else if (4.5f <= rankAndCharismaAverage)
		{
			band = 3;
		}
		else if (3.5f <= rankAndCharismaAverage)
		{
			band = 2;
		}
		else if (2.5f <= rankAndCharismaAverage)
		{
			band = 1;
		}
		else
		{
			band = 0;
		}
		float categoryMaxEvaluation = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[16, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_WrestlerRankAndCharismaAverage[band] * categoryMaxEvaluation;
	}

	/// <summary>
	/// Names one recorded move by category. An equipped critical move uses the wrestler's edited
	/// name when it is non-empty, otherwise the database name. A reversal returns an empty string
	/// when its info is missing. Others are looked up by language and skillID, and any other
	/// category returns null.
	/// </summary>
	public static string GetWinningTechName(FinishMoveInfo fm)
	{
		switch (fm.category)
		{
		case FinishMoveCategoryEnum.EquippedSkill:
		{
			MatchWrestlerInfo matchWrestlerInfo = GlobalWork.inst.MatchSetting.matchWrestlerInfo[fm.skillOwnerPlIdx];
			if (matchWrestlerInfo.param.skillAttr[fm.skillID] == SkillSlotAttr.CriticalMove)
			{
				if (!string.IsNullOrEmpty(matchWrestlerInfo.editCtiticalMoveName))
				{
					return matchWrestlerInfo.editCtiticalMoveName;
				}
				return DataBase.GetCriticalMoveName(matchWrestlerInfo.param);
			}
			SkillID skillID = matchWrestlerInfo.param.skillSlot[fm.skillID];
			return DataBase.GetSkillName(skillID);
		}
		case FinishMoveCategoryEnum.Reversal:
		{
			SkillInfo reversalSkillInfo = SkillInfoManager.inst.GetReversalSkillInfo((ReversalSkillEnum)fm.skillID);
            if (reversalSkillInfo == null) {
                return string.Empty;
            }
			return reversalSkillInfo.skillName[(int)SaveData.inst.optionSettings.language];
		}
		case FinishMoveCategoryEnum.Others:
			return StringData.OtherFinishMoveName[(int)SaveData.inst.optionSettings.language, fm.skillID];
		default:
			return null;
		}
	}

	/// <summary>
	/// fm[0] is the finishing move and fm[1] the move before it; when fm[0] is not an equipped
	/// skill, the single-move overload is used and disp is ignored.
	/// </summary>
	public static string GetWinningTechName(FinishMoveInfo[] fm, WinningTechDispType disp, bool flg_indent = false)
	{
		if (fm[0].category != FinishMoveCategoryEnum.EquippedSkill)
		{
			return MatchEvaluation.GetWinningTechName(fm[0]);
		}
		string finishMoveName;
		MatchWrestlerInfo matchWrestlerInfo = GlobalWork.inst.MatchSetting.matchWrestlerInfo[fm[0].skillOwnerPlIdx];
		SkillID skillID = matchWrestlerInfo.param.skillSlot[fm[0].skillID];
		if (matchWrestlerInfo.param.skillAttr[fm[0].skillID] == SkillSlotAttr.CriticalMove)
		{
			if (!string.IsNullOrEmpty(matchWrestlerInfo.editCtiticalMoveName))
			{
				finishMoveName = matchWrestlerInfo.editCtiticalMoveName;
			}
			else
			{
				finishMoveName = DataBase.GetCriticalMoveName(matchWrestlerInfo.param);
			}
		}
		else
		{
			finishMoveName = DataBase.GetSkillName(skillID);
		}
		string prevMoveName;
		// The previous move's name stays empty unless it is an equipped skill in a non-empty slot.
		if (fm[1].category == FinishMoveCategoryEnum.EquippedSkill)
		{
			MatchWrestlerInfo prevMoveWrestlerInfo = GlobalWork.inst.MatchSetting.matchWrestlerInfo[fm[1].skillOwnerPlIdx];
			skillID = prevMoveWrestlerInfo.param.skillSlot[fm[1].skillID];
			if (skillID == SkillID.Empty)
			{
				prevMoveName = string.Empty;
			}
			else if (prevMoveWrestlerInfo.param.skillAttr[fm[1].skillID] == SkillSlotAttr.CriticalMove)
			{
				if (!string.IsNullOrEmpty(prevMoveWrestlerInfo.editCtiticalMoveName))
				{
					prevMoveName = prevMoveWrestlerInfo.editCtiticalMoveName;
				}
				else
				{
					prevMoveName = DataBase.GetCriticalMoveName(prevMoveWrestlerInfo.param);
				}
			}
			else
			{
				prevMoveName = DataBase.GetSkillName(skillID);
			}
		}
		else
		{
			prevMoveName = string.Empty;
		}
		string techName;
		switch (disp)
		{
		case WinningTechDispType.FinishMove:
		{
			techName = finishMoveName;
			break;
		}
		case WinningTechDispType.WithPrevMove:
		{
			// With no previous move name, WithPrevMove shows only the finishing move, not a
			// dangling arrow.
			if (prevMoveName.Length == 0)
			{
				techName = finishMoveName;
			}
			else if (flg_indent)
			{
				// flg_indent stacks the names on separate lines around the arrow; without it,
				// full-width spaces surround the arrow on one line.
				techName = prevMoveName + "\n→\n" + finishMoveName;
			}
			else
			{
				techName = prevMoveName + "　→　" + finishMoveName;
			}
			break;
		}
		case WinningTechDispType.Foul:
		{
			// A foul shows only the fixed foul text, without either move name.
			techName = StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 0];
			break;
		}
		case WinningTechDispType.Cover:
		{
			if (flg_indent)
			{
				techName = finishMoveName + "\n→\n" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 1];
			}
			else
			{
				techName = finishMoveName + "　→　" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 1];
			}
			break;
		}
		case WinningTechDispType.HalfBostonCrab:
		{
			if (flg_indent)
			{
				techName = finishMoveName + "\n→\n" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 2];
			}
			else
			{
				techName = finishMoveName + "　→　" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 2];
			}
			break;
		}
		case WinningTechDispType.BostonCrab:
		{
			if (flg_indent)
			{
				techName = finishMoveName + "\n→\n" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 3];
			}
			else
			{
				techName = finishMoveName + "　→　" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 3];
			}
			break;
		}
		case WinningTechDispType.Jackknife:
		{
			if (flg_indent)
			{
				techName = finishMoveName + "\n→\n" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 4];
			}
			else
			{
				techName = finishMoveName + "　→　" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 4];
			}
			break;
		}
		default:
		{
			techName = finishMoveName;
			break;
		}
		}
		return techName;
	}

	/// <summary>
	/// Needs both a winner and a loser, and reads the finish moves and display type from the
	/// loser's record, since that is where they are stored.
	/// </summary>
	public string GetWinningTechName(bool flg_indent = false)
	{
		int winnerPlayer = this.GetWinnerPlayer();
		if (winnerPlayer < 0)
		{
			return string.Empty;
		}
		int loserPlayer = this.GetLoserPlayer();
		if (loserPlayer < 0)
		{
			return string.Empty;
		}
		PlayerMatchResult playerMatchResult = this.PlResult[loserPlayer];
		return MatchEvaluation.GetWinningTechName(playerMatchResult.finishMove, playerMatchResult.dispType, flg_indent);
	}

	/// <summary>
	/// Returns the first entered slot marked Winner, or -1 when none is.
	/// </summary>
	public int GetWinnerPlayer()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		for (int i = 0; i < 8; i++)
		{
			if (matchSetting.matchWrestlerInfo[i].entry)
			{
				PlayerMatchResult playerMatchResult = this.PlResult[i];
				if (playerMatchResult.resultPosition == ResultPosition.Winner)
				{
					return i;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Returns the lowest entered Loser slot, whereas the time-based categories take the highest
	/// Loser slot without checking entry.
	/// </summary>
	public int GetLoserPlayer()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		for (int i = 0; i < 8; i++)
		{
			if (matchSetting.matchWrestlerInfo[i].entry)
			{
				PlayerMatchResult playerMatchResult = this.PlResult[i];
				if (playerMatchResult.resultPosition == ResultPosition.Loser)
				{
					return i;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Checks both recorded finish moves against the winner's database params, not the params held
	/// in the match setting.
	/// </summary>
	public bool CheckFinishMoveAttr(SkillSlotAttr skill_attr)
	{
		int winnerPlayer = this.GetWinnerPlayer();
		if (winnerPlayer < 0)
		{
			return false;
		}
		int loserPlayer = this.GetLoserPlayer();
		if (loserPlayer < 0)
		{
			return false;
		}
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		WrestlerID wrestlerID = matchSetting.matchWrestlerInfo[winnerPlayer].wrestlerID;
		WrestlerParam wrestlerParam = DataBase.GetWrestlerParam(wrestlerID);
		FinishMoveInfo[] finishMove = this.PlResult[loserPlayer].finishMove;
		for (int i = 0; i < 2; i++)
		{
			if (finishMove[i].category == FinishMoveCategoryEnum.EquippedSkill)
			{
				if (wrestlerParam.skillAttr[(int)finishMove[i].skillID] == skill_attr)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Slot 0 is the reference side: opponents are entered slots from 1 up whose group differs from
	/// slot 0's.
	/// </summary>
	public bool IsOpponentBled()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		for (int i = 1; i < 8; i++)
		{
			if (matchSetting.matchWrestlerInfo[i].entry)
			{
				if (matchSetting.matchWrestlerInfo[i].group != matchSetting.matchWrestlerInfo[0].group)
				{
					PlayerMatchResult playerMatchResult = this.PlResult[i];
					if (0 < playerMatchResult.bledCnt)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Uses the same opponent rule as IsOpponentBled, testing barbed wire contact.
	/// </summary>
	public bool IsOpponentTouchedBarbedWire()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		for (int i = 1; i < 8; i++)
		{
			if (matchSetting.matchWrestlerInfo[i].entry)
			{
				if (matchSetting.matchWrestlerInfo[i].group != matchSetting.matchWrestlerInfo[0].group)
				{
					PlayerMatchResult playerMatchResult = this.PlResult[i];
					if (0 < playerMatchResult.touchedBirbedWireCnt)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Uses the same opponent rule as IsOpponentBled, testing mine steps.
	/// </summary>
	public bool IsOpponentSteppedOnMine()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		for (int i = 1; i < 8; i++)
		{
			if (matchSetting.matchWrestlerInfo[i].entry)
			{
				if (matchSetting.matchWrestlerInfo[i].group != matchSetting.matchWrestlerInfo[0].group)
				{
					PlayerMatchResult playerMatchResult = this.PlResult[i];
					if (0 < playerMatchResult.stepOnMineCnt)
					{
						return true;
					}
				}
			}
		}
		return false;
	}
}
