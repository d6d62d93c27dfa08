using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Scores a finished match from 0 to 100. The counters below are filled in during play by SkillHit,
/// EvaluateSkill and direct field writes, and are read once by EvaluateMatch.
/// </summary>
public class MatchEvaluation : MonoBehaviour
{
	public PlayerMatchResult[] PlResult;

	public MatchResultEnum ResultType;

	public int DemoSkip;

	public int RecieveCnt;

	public int OutDamageCnt;

	public int Count29Cnt;

	public int WazaRevCnt;

	public int RopeCheerCnt;

	public int AccDownCnt;

	public int[] WazaRank;

	public int[] ArtPoint;

	public int FinishRound;

	public static MatchEvaluation inst;

	public bool isExploded;

	public bool isTutorialCleared;

	public int escapedNum;

	private MatchEvaluationRule rule;

	private float[] wrestlerRankAv;

	private float[] sumOfHPSPAv;

	private MatchEvaluationType matchEvaluationType;

	private int sumOfWrestlerRank;

	private int sumOfCharisma;

	private int entryNum;

	/// <summary>
	/// The table has one row per SkillTypeEnum value, and its 14 rows must match WazaCategory's
	/// length. The columns are per-wrestler move-count thresholds for tiers 0 to 3. Column 0 is
	/// never compared, because a type that reaches none of the other columns scores tier 0.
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

	public MatchEvaluation()
	{
		this.WazaRank = new int[6];
		this.ArtPoint = new int[6];
		this.wrestlerRankAv = new float[2];
		this.sumOfHPSPAv = new float[2];
	}

	public static MatchEvaluation GetInst()
	{
		return MatchEvaluation.inst;
	}

	private void Awake()
	{
		// The last MatchEvaluation to run Awake becomes the shared instance that GetInst returns.
		MatchEvaluation.inst = this;
		this.Init(MatchEvaluationType.Showman_Main);
	}

	/// <summary>
	/// Resets every counter for a new match. The type chosen here selects a column in every EvalTbl
	/// and a row in MaxEvaluation_EachRule.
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
			// Clear is called on finishMove entries that already exist, and skillHitCnt and
			// WazaCategory are indexed without being allocated. PlayerMatchResult must create
			// these arrays with at least 2, 91 and 14 entries.
			playerMatchResult.finishMove[0].Clear();
			playerMatchResult.finishMove[1].Clear();
			for (int j = 0; j < 91; j++)
			{
				playerMatchResult.skillHitCnt[j] = 0;
			}
			for (int k = 0; k < 14; k++)
			{
				playerMatchResult.WazaCategory[k] = 0;
			}
		}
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

	public void ResetSkillHitCounter(int pl_idx)
	{
		PlayerMatchResult playerMatchResult = this.PlResult[pl_idx];
		for (int i = 0; i < 91; i++)
		{
			playerMatchResult.skillHitCnt[i] = 0;
		}
		playerMatchResult.avalancheAtkCnt = 0;
		playerMatchResult.cornerGrappleAtkCnt_ExceptAvalanche = 0;
		playerMatchResult.cornerDiveCnt_Down = 0;
		playerMatchResult.cornerDiveCnt_Stand = 0;
		playerMatchResult.RunAttackHitCnt_ForcedRunningOpponent = 0;
	}

	public void SkillHit(int pl_idx, SkillSlotEnum slot)
	{
		// SkillSlotEnum values are used directly as indexes into the 91-entry skillHitCnt array.
		this.PlResult[pl_idx].skillHitCnt[(int)slot]++;
		Player plObj = PlayerMan.inst.GetPlObj(pl_idx);
		Player plObj2 = PlayerMan.inst.GetPlObj(plObj.TargetPlIdx);
		// A run attack is counted separately when the target was last forced to run, as after an
		// Irish whip.
		if (slot == SkillSlotEnum.Run_X || slot == SkillSlotEnum.Run_A || slot == SkillSlotEnum.Run_B)
		{
			if (plObj2 && plObj2.PrevState == PlStateEnum.ForceRun)
			{
				this.PlResult[pl_idx].RunAttackHitCnt_ForcedRunningOpponent++;
			}
		}
		// Dive slots return before the target's standDiveCnt is cleared, so consecutive dives keep
		// building that count. Any other hit resets it.
		if (slot == SkillSlotEnum.DiveFromApronToInsideRing || slot == SkillSlotEnum.RunFlyStand || slot == SkillSlotEnum.RunFlyDown || slot == SkillSlotEnum.CornerDive_X || slot == SkillSlotEnum.CornerDive_A || slot == SkillSlotEnum.CornerDive_B || slot == SkillSlotEnum.CornerDive_XA)
		{
			return;
		}
		if (plObj2)
		{
			plObj2.standDiveCnt = 0;
		}
	}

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
	/// Gathers the values shared by all categories. It must run before any Evaluate_ method, and
	/// EvaluateMatch calls it first.
	/// </summary>
	private void PrepareEvaluation()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;

		// S1 takes precedence over every venue, and venues without their own rule fall back to
		// Normal.
		this.rule = MatchEvaluationRule.Normal;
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
		// Wrestlers who entered without a param are skipped here. entryNum below still counts
		// them.
		this.sumOfWrestlerRank = 0;
		this.sumOfCharisma = 0;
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
			int num = 0;
			for (int k = 0; k < 4; k++)
			{
				// Slots 0 to 3 form side 0 and slots 4 to 7 form side 1.
				MatchWrestlerInfo matchWrestlerInfo2 = matchSetting.matchWrestlerInfo[j * 4 + k];
				if (matchWrestlerInfo2.entry)
				{
					if (matchWrestlerInfo2.param != null)
					{
						this.wrestlerRankAv[j] += (float)matchWrestlerInfo2.param.wrestlerRank;
						num++;
					}
				}
			}
			this.wrestlerRankAv[j] /= (float)num;
		}
		for (int j = 0; j < 2; j++)
		{
			this.sumOfHPSPAv[j] = 0f;
			int num = 0;
			for (int k = 0; k < 4; k++)
			{
				MatchWrestlerInfo matchWrestlerInfo3 = matchSetting.matchWrestlerInfo[j * 4 + k];
				if (matchWrestlerInfo3.entry)
				{
					this.sumOfHPSPAv[j] += matchWrestlerInfo3.HP + matchWrestlerInfo3.SP;
					num++;
				}
			}
			this.sumOfHPSPAv[j] /= (float)num;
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

	private int GetTotalMoveNum_SkillType(SkillTypeEnum type)
	{
		int num = 0;
		for (int i = 0; i < 8; i++)
		{
			num += this.PlResult[i].WazaCategory[(int)type];
		}
		return num;
	}

	/// <summary>
	/// The result is the sum of 17 weighted categories, scaled by the rule's maximum and the
	/// referee factor, then rounded and clamped to 0..100.
	/// </summary>
	public int EvaluateMatch()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		this.PrepareEvaluation();
		float num = 0f;
		num += this.Evaluate_HPSPDifference();
		num += this.Evaluate_MatchEndTime();
		num += this.Evaluate_FinishCond();
		num += this.Evaluate_SkillRank();
		num += this.Evaluate_SkillArtPoint();
		num += this.Evaluate_SkillType();
		num += this.Evaluate_Recieve();
		num += this.Evaluate_Bleeding();
		num += this.Evaluate_OutOfRingBattle();
		num += this.Evaluate_SpecialMove();
		num += this.Evaluate_CriticalMove();
		num += this.Evaluate_Count_2_9();
		num += this.Evaluate_Reversal();
		num += this.Evaluate_RopeBreakeJustBeforeGiveUp();
		num += this.Evaluate_Down();
		num += this.Evaluate_SumOfWrestlerRankAndCharisma();
		num += this.Evaluate_WrestlerRankAndCharismaAverage();
		float num2 = 1f;
		// The referee satisfaction multiplier applies only when isPlayOrg is set. Otherwise it
		// stays at 1.
		if (Org_GlobalParam.isPlayOrg)
		{
			num2 = FP_RefereeData.GetRefereeEffectSatisfaction(matchSetting.RefereeID);
		}
		float num3 = MatchEvaluationData.GetInst().MaxEvaluation_EachRule[(int)this.matchEvaluationType, (int)this.rule];
		// For example, with a rule maximum of 90, a summed score of 0.8 and a factor of 1, the
		// result is RoundToInt(72) = 72. Clamping happens after rounding.
		int num4 = Mathf.RoundToInt(num3 * num * num2);
		if (100 < num4)
		{
			num4 = 100;
		}
		if (num4 < 0)
		{
			num4 = 0;
		}
		return num4;
	}

	private float Evaluate_HPSPDifference()
	{
		// Despite the method's name, this band comes from the gap between the two sides' average
		// wrestler rank, in whole steps from 0 to 5. It becomes the table's column.
		float num = Mathf.Abs(this.wrestlerRankAv[0] - this.wrestlerRankAv[1]);
		int num2 = 0;
		if (5f <= num)
		{
			num2 = 5;
		}
		else if (4f <= num)
		{
			num2 = 4;
		}
		else if (3f <= num)
		{
			num2 = 3;
		}
		else if (2f <= num)
		{
			num2 = 2;
		}
		else if (1f <= num)
		{
			num2 = 1;
		}
		else
		{
			num2 = 0;
		}
		// The HP+SP gap is divided by 256 before banding. For example, a gap of 40960 gives 160,
		// which falls in band 3 because it is at least 150 and below 210.
		float num3 = Mathf.Abs(this.sumOfHPSPAv[0] - this.sumOfHPSPAv[1]) / 256f;
		int num4 = 0;
		if (210f <= num3)
		{
			num4 = 4;
		}
		else if (150f <= num3)
		{
			num4 = 3;
		}
		else if (90f <= num3)
		{
			num4 = 2;
		}
		else if (30f <= num3)
		{
			num4 = 1;
		}
		else
		{
			num4 = 0;
		}
		float num5 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[0, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_HPSPDifference[num4, num2] * num5;
	}

	private float Evaluate_MatchEndTime()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int num = 0;
		if (this.ResultType == MatchResultEnum.TimeOutDraw || this.ResultType == MatchResultEnum.RingOutDraw || this.ResultType == MatchResultEnum.KODraw)
		{
			num = 0;
		}
		else
		{
			// On a decisive result, the time is read from the highest-numbered loser. On the three
			// draw results, slot 0 is used.
			for (int i = 0; i < 8; i++)
			{
				if (this.PlResult[i].resultPosition == ResultPosition.Loser)
				{
					num = i;
				}
			}
		}
		int num2 = 0;
		// In round matches, the full length of every earlier round is added. For example, with
		// MatchTime 10 and FinishRound 3, the extra time is 10*2*60 = 1200 seconds.
		if (matchSetting.RoundNum != 0 && 2 <= this.FinishRound)
		{
			num2 = matchSetting.MatchTime * (this.FinishRound - 1) * 60;
		}
		// For example, a finish at 12:30 with no rounds is 750 seconds, which is band 3 because it
		// is at least 600 and below 900.
		int num3 = this.PlResult[num].finishTime.min * 60 + this.PlResult[num].finishTime.sec + num2;
		int num4;
		if (3600 <= num3)
		{
			num4 = 7;
		}
		else if (1800 <= num3)
		{
			num4 = 6;
		}
		else if (1080 <= num3)
		{
			num4 = 5;
		}
		else if (900 <= num3)
		{
			num4 = 4;
		}
		else if (600 <= num3)
		{
			num4 = 3;
		}
		else if (480 <= num3)
		{
			num4 = 2;
		}
		else if (300 <= num3)
		{
			num4 = 1;
		}
		else
		{
			num4 = 0;
		}
		float num5 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[1, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_MatchEndTime[num4, (int)this.matchEvaluationType] * num5;
	}

	private float Evaluate_FinishCond()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int num;
		switch (this.ResultType)
		{
		case MatchResultEnum.Fall:
			// A fall uses row 0 when VictoryCondition is 0 and row 1 otherwise. Rows 2 to 10
			// follow the order of the cases below.
			if (matchSetting.VictoryCondition == 0)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			break;

		case MatchResultEnum.GiveUp:
			num = 2;
			break;

		case MatchResultEnum.KO:
			num = 3;
			break;

		case MatchResultEnum.OverRope:
			num = 4;
			break;

		case MatchResultEnum.Foul:
			num = 5;
			break;

		case MatchResultEnum.RingOut:
			num = 6;
			break;

		case MatchResultEnum.RingOutDraw:
			num = 7;
			break;

		case MatchResultEnum.Escape:
			num = 8;
			break;

		case MatchResultEnum.KODraw:
			num = 9;
			break;

		case MatchResultEnum.TimeOutDraw:
			num = 10;
			break;

		// Unlisted results score like a standard fall.
		default:
			num = 0;
			break;
		}

		float num2 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[2, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_FinishCond[num, (int)this.matchEvaluationType] * num2;
	}

	private float Evaluate_SkillRank()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int num2;
		int num3;
		int num4;
		int num5;
		int num6;
		int num7;
		// Counts are averaged over every entrant only in tornado battles. Otherwise the divisor is
		// fixed at 2.
		int num8 = this.entryNum;
		if (!matchSetting.isTornadoBattle)
		{
			num8 = 2;
		}
		// The division is integer division, so 5 moves over 2 wrestlers gives 2. Each lower rank
		// needs twice the count of the rank above it for the same tier: 3/1 at rank 5, down to
		// 96/32 at rank 0.
		if (3 <= this.WazaRank[5] / num8)
		{
			num2 = 2;
		}
		else if (1 <= this.WazaRank[5] / num8)
		{
			num2 = 1;
		}
		else
		{
			num2 = 0;
		}
		if (6 <= this.WazaRank[4] / num8)
		{
			num3 = 2;
		}
		else if (2 <= this.WazaRank[4] / num8)
		{
			num3 = 1;
		}
		else
		{
			num3 = 0;
		}
		if (12 <= this.WazaRank[3] / num8)
		{
			num4 = 2;
		}
		else if (4 <= this.WazaRank[3] / num8)
		{
			num4 = 1;
		}
		else
		{
			num4 = 0;
		}
		if (24 <= this.WazaRank[2] / num8)
		{
			num5 = 2;
		}
		else if (8 <= this.WazaRank[2] / num8)
		{
			num5 = 1;
		}
		else
		{
			num5 = 0;
		}
		if (48 <= this.WazaRank[1] / num8)
		{
			num6 = 2;
		}
		else if (16 <= this.WazaRank[1] / num8)
		{
			num6 = 1;
		}
		else
		{
			num6 = 0;
		}
		if (96 <= this.WazaRank[0] / num8)
		{
			num7 = 2;
		}
		else if (32 <= this.WazaRank[0] / num8)
		{
			num7 = 1;
		}
		else
		{
			num7 = 0;
		}
		// Each rank's tier value is weighted by its ratio, and the six products are summed before
		// the category maximum is applied.
		float num9 = (MatchEvaluationData.GetInst().EvalTbl_SkillRank_Ratio[5] * MatchEvaluationData.GetInst().EvalTbl_SkillRank[5, num2, (int)this.matchEvaluationType]);
		float num10 = MatchEvaluationData.GetInst().EvalTbl_SkillRank_Ratio[4] * MatchEvaluationData.GetInst().EvalTbl_SkillRank[4, num3, (int)this.matchEvaluationType];
		float num11 = (MatchEvaluationData.GetInst().EvalTbl_SkillRank_Ratio[3] * MatchEvaluationData.GetInst().EvalTbl_SkillRank[3, num4, (int)this.matchEvaluationType]);
		float num12 = (MatchEvaluationData.GetInst().EvalTbl_SkillRank_Ratio[2] * MatchEvaluationData.GetInst().EvalTbl_SkillRank[2, num5, (int)this.matchEvaluationType]);
		float num13 = (MatchEvaluationData.GetInst().EvalTbl_SkillRank_Ratio[1] * MatchEvaluationData.GetInst().EvalTbl_SkillRank[1, num6, (int)this.matchEvaluationType]);
		float num14 = (MatchEvaluationData.GetInst().EvalTbl_SkillRank_Ratio[0] * MatchEvaluationData.GetInst().EvalTbl_SkillRank[0, num7, (int)this.matchEvaluationType]);
		float num15 = num9 + num10 + num11 + num12 + num13 + num14;
		float num16 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[3, (int)this.rule];
		return num15 * num16;
	}

	/// <summary>
	/// Uses the same thresholds and divisor as Evaluate_SkillRank, but applies them to ArtPoint and
	/// its own tables.
	/// </summary>
	private float Evaluate_SkillArtPoint()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int num2;
		int num3;
		int num4;
		int num5;
		int num6;
		int num7;
		int num8 = this.entryNum;
		if (!matchSetting.isTornadoBattle)
		{
			num8 = 2;
		}
		if (3 <= this.ArtPoint[5] / num8)
		{
			num2 = 2;
		}
		else if (1 <= this.ArtPoint[5] / num8)
		{
			num2 = 1;
		}
		else
		{
			num2 = 0;
		}
		if (6 <= this.ArtPoint[4] / num8)
		{
			num3 = 2;
		}
		else if (2 <= this.ArtPoint[4] / num8)
		{
			num3 = 1;
		}
		else
		{
			num3 = 0;
		}
		if (12 <= this.ArtPoint[3] / num8)
		{
			num4 = 2;
		}
		else if (4 <= this.ArtPoint[3] / num8)
		{
			num4 = 1;
		}
		else
		{
			num4 = 0;
		}
		if (24 <= this.ArtPoint[2] / num8)
		{
			num5 = 2;
		}
		else if (8 <= this.ArtPoint[2] / num8)
		{
			num5 = 1;
		}
		else
		{
			num5 = 0;
		}
		if (48 <= this.ArtPoint[1] / num8)
		{
			num6 = 2;
		}
		else if (16 <= this.ArtPoint[1] / num8)
		{
			num6 = 1;
		}
		else
		{
			num6 = 0;
		}
		if (96 <= this.ArtPoint[0] / num8)
		{
			num7 = 2;
		}
		else if (32 <= this.ArtPoint[0] / num8)
		{
			num7 = 1;
		}
		else
		{
			num7 = 0;
		}
		float num9 = (MatchEvaluationData.GetInst().EvalTbl_ArtPoint_Ratio[5] * MatchEvaluationData.GetInst().EvalTbl_ArtPoint[5, num2, (int)this.matchEvaluationType]);
		float num10 = MatchEvaluationData.GetInst().EvalTbl_ArtPoint_Ratio[4] * MatchEvaluationData.GetInst().EvalTbl_ArtPoint[4, num3, (int)this.matchEvaluationType];
		float num11 = (MatchEvaluationData.GetInst().EvalTbl_ArtPoint_Ratio[3] * MatchEvaluationData.GetInst().EvalTbl_ArtPoint[3, num4, (int)this.matchEvaluationType]);
		float num12 = (MatchEvaluationData.GetInst().EvalTbl_ArtPoint_Ratio[2] * MatchEvaluationData.GetInst().EvalTbl_ArtPoint[2, num5, (int)this.matchEvaluationType]);
		float num13 = (MatchEvaluationData.GetInst().EvalTbl_ArtPoint_Ratio[1] * MatchEvaluationData.GetInst().EvalTbl_ArtPoint[1, num6, (int)this.matchEvaluationType]);
		float num14 = (MatchEvaluationData.GetInst().EvalTbl_ArtPoint_Ratio[0] * MatchEvaluationData.GetInst().EvalTbl_ArtPoint[0, num7, (int)this.matchEvaluationType]);
		float num15 = num9 + num10 + num11 + num12 + num13 + num14;
		float num16 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[4, (int)this.rule];
		return num15 * num16;
	}

	private float Evaluate_SkillType()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int num = this.entryNum;
		if (!matchSetting.isTornadoBattle)
		{
			num = 2;
		}
		float num7 = 0f;
		for (SkillTypeEnum skillTypeEnum = SkillTypeEnum.Striking; skillTypeEnum < SkillTypeEnum.Num; skillTypeEnum++)
		{
			int totalMoveNum_SkillType = this.GetTotalMoveNum_SkillType(skillTypeEnum);
			int num2 = 0;
			// This is an integer average per wrestler. For example, 25 Striking moves over 2
			// wrestlers gives 12, which meets column 1 (10) but not column 2 (20), so the tier is
			// 1.
			if (MatchEvaluation.cnt_tbl_SkillType[(int)skillTypeEnum, 3] <= totalMoveNum_SkillType / num)
			{
				num2 = 3;
			}
			else if (MatchEvaluation.cnt_tbl_SkillType[(int)skillTypeEnum, 2] <= totalMoveNum_SkillType / num)
			{
				num2 = 2;
			}
			else if (MatchEvaluation.cnt_tbl_SkillType[(int)skillTypeEnum, 1] <= totalMoveNum_SkillType / num)
			{
				num2 = 1;
			}
			num7 += (MatchEvaluationData.GetInst().EvalTbl_SkillType_Ratio[(int)skillTypeEnum] * MatchEvaluationData.GetInst().EvalTbl_SkillType[(int)skillTypeEnum, num2, (int)this.matchEvaluationType]);
		}
		float num8 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[5, (int)this.rule];
		return num7 * num8;
	}

	private float Evaluate_Recieve()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		// With no receives the category scores 0. This return also keeps the per-receive ratio
		// below from dividing by zero.
		if (this.RecieveCnt == 0)
		{
			return 0f;
		}
		int num = 0;
		if (this.ResultType == MatchResultEnum.TimeOutDraw || this.ResultType == MatchResultEnum.RingOutDraw || this.ResultType == MatchResultEnum.KODraw)
		{
			num = 0;
		}
		else
		{
			for (int i = 0; i < 8; i++)
			{
				if (this.PlResult[i].resultPosition == ResultPosition.Loser)
				{
					num = i;
				}
			}
		}
		int num2 = 0;
		if (matchSetting.RoundNum != 0 && 2 <= this.FinishRound)
		{
			num2 = matchSetting.MatchTime * (this.FinishRound - 1) * 60;
		}
		int num3 = this.entryNum;
		if (!matchSetting.isTornadoBattle)
		{
			num3 = 2;
		}
		int num4 = this.PlResult[num].finishTime.min * 60 + this.PlResult[num].finishTime.sec + num2;
		float num5 = (float)this.RecieveCnt / (float)num3;
		int num6 = 0;
		// The band is based on match seconds per receive per wrestler, so frequent receives score
		// a low band. For example, 600 seconds with 4 receives over 2 wrestlers is 600/2 = 300,
		// which is band 3.
		if (600f <= (float)num4 / num5)
		{
			num6 = 4;
		}
		else if (300f <= (float)num4 / num5)
		{
			num6 = 3;
		}
		else if (60f <= (float)num4 / num5)
		{
			num6 = 2;
		}
		else if (30f <= (float)num4 / num5)
		{
			num6 = 1;
		}
		else
		{
			num6 = 0;
		}
		float num7 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[6, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_Recieve[num6, (int)this.matchEvaluationType] * num7;
	}

	private float Evaluate_Bleeding()
	{
		int num = 0;
		for (int i = 0; i < 8; i++)
		{
			if (0 < this.PlResult[i].bledCnt)
			{
				num++;
			}
		}
		// Bleeding counts wrestlers who bled, not how often they bled, and the count is capped at
		// row 4.
		if (num >= 4)
		{
			num = 4;
		}
		float num2 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[7, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_Bleeding[num, (int)this.matchEvaluationType] * num2;
	}

	private float Evaluate_OutOfRingBattle()
	{
		int num;
		// The bands are 16 or more, 8 to 15, 1 to 7, and none.
		if (16 <= this.OutDamageCnt)
		{
			num = 3;
		}
		else if (8 <= this.OutDamageCnt)
		{
			num = 2;
		}
		else if (0 < this.OutDamageCnt)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		float num2 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[8, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_OutOfRingBattle[num, (int)this.matchEvaluationType] * num2;
	}

	private float Evaluate_SpecialMove()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		float num = 0f;
		int num2 = 0;
		for (int i = 0; i < 8; i++)
		{
			if (matchSetting.matchWrestlerInfo[i].entry)
			{
				int num3 = 0;
				if (16 <= this.PlResult[i].specialMoveCnt)
				{
					num3 = 3;
				}
				else if (4 <= this.PlResult[i].specialMoveCnt)
				{
					num3 = 2;
				}
				else if (0 < this.PlResult[i].specialMoveCnt)
				{
					num3 = 1;
				}
				else
				{
					num3 = 0;
				}
				// Each entrant is scored alone, and the category takes the average table value
				// across entrants.
				num += MatchEvaluationData.GetInst().EvalTbl_SpecialMove[num3, (int)this.matchEvaluationType];
				num2++;
			}
		}
		float num4 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[9, (int)this.rule];
		return num / (float)num2 * num4;
	}

	private float Evaluate_CriticalMove()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		float num = 0f;
		int num2 = 0;
		for (int i = 0; i < 8; i++)
		{
			if (matchSetting.matchWrestlerInfo[i].entry)
			{
				int num3 = 0;
				// The tiers are 3 or more, 2, 1 and 0 critical moves for each entrant.
				if (3 <= this.PlResult[i].criticalMoveCnt)
				{
					num3 = 3;
				}
				else if (2 <= this.PlResult[i].criticalMoveCnt)
				{
					num3 = 2;
				}
				else if (1 <= this.PlResult[i].criticalMoveCnt)
				{
					num3 = 1;
				}
				else
				{
					num3 = 0;
				}
				num += MatchEvaluationData.GetInst().EvalTbl_CriticalMove[num3, (int)this.matchEvaluationType];
				num2++;
			}
		}
		float num4 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[10, (int)this.rule];
		return num / (float)num2 * num4;
	}

	private float Evaluate_Count_2_9()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int num = this.entryNum;
		if (!matchSetting.isTornadoBattle)
		{
			num = 2;
		}
		float num2 = (float)this.Count29Cnt / (float)num;
		int num3 = 0;
		// The average is a float, so 5 counts over 2 wrestlers gives 2.5, which is tier 2.
		if (3f <= num2)
		{
			num3 = 3;
		}
		else if (2f <= num2)
		{
			num3 = 2;
		}
		else if (1f <= num2)
		{
			num3 = 1;
		}
		else
		{
			num3 = 0;
		}
		float num4 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[11, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_Count_2_9[num3, (int)this.matchEvaluationType] * num4;
	}

	private float Evaluate_Reversal()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int num = this.entryNum;
		if (!matchSetting.isTornadoBattle)
		{
			num = 2;
		}
		float num2 = (float)this.WazaRevCnt / (float)num;
		int num3;
		// Any reversal at all gives tier 1. An average of 10 or more per wrestler gives tier 2.
		if (10f <= num2)
		{
			num3 = 2;
		}
		else if (0f < num2)
		{
			num3 = 1;
		}
		else
		{
			num3 = 0;
		}
		float num4 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[12, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_Reversal[num3, (int)this.matchEvaluationType] * num4;
	}

	private float Evaluate_RopeBreakeJustBeforeGiveUp()
	{
		float num = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[13, (int)this.rule];
		// This category always contributes its full maximum for the current rule.
		return 1f * num;
	}

	private float Evaluate_Down()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		int num = this.entryNum;
		if (!matchSetting.isTornadoBattle)
		{
			num = 2;
		}
		float num2 = (float)this.AccDownCnt / (float)num;
		int num3;
		// Any down at all gives tier 1. An average of 3 or more per wrestler gives tier 2.
		if (3f <= num2)
		{
			num3 = 2;
		}
		else if (0f < num2)
		{
			num3 = 1;
		}
		else
		{
			num3 = 0;
		}
		float num4 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[14, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_Down[num3, (int)this.matchEvaluationType] * num4;
	}

	private float Evaluate_SumOfWrestlerRankAndCharisma()
	{
		int num = 0;
		// The bands are steps of 10 over the combined rank and charisma of all entrants, with 80
		// or more capped at row 8.
		int num2 = this.sumOfWrestlerRank + this.sumOfCharisma;
		if (80 <= num2)
		{
			num = 8;
		}
		else if (70 <= num2)
		{
			num = 7;
		}
		else if (60 <= num2)
		{
			num = 6;
		}
		else if (50 <= num2)
		{
			num = 5;
		}
		else if (40 <= num2)
		{
			num = 4;
		}
		else if (30 <= num2)
		{
			num = 3;
		}
		else if (20 <= num2)
		{
			num = 2;
		}
		else if (10 <= num2)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		float num3 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[15, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_SumOfWrestlerRankAndCharisma[num] * num3;
	}

	private float Evaluate_WrestlerRankAndCharismaAverage()
	{
		// This is the mean over entrants. For example, a sum of 40 over 4 entrants gives 10.0,
		// which is band 8 because it is at least 9.5 and below 10.5.
		float num = (float)(this.sumOfWrestlerRank + this.sumOfCharisma) / (float)this.entryNum;
		int num2 = 0;
		if (11.5f <= num)
		{
			num2 = 10;
		}
		else if (10.5f <= num)
		{
			num2 = 9;
		}
		else if (9.5f <= num)
		{
			num2 = 8;
		}
		else if (8.5f <= num)
		{
			num2 = 7;
		}
		else if (7.5f <= num)
		{
			num2 = 6;
		}
		else if (6.5f <= num)
		{
			num2 = 5;
		}
		else if (5.5f <= num)
		{
			num2 = 4;
		}
		else if (4.5f <= num)
		{
			num2 = 3;
		}
		else if (3.5f <= num)
		{
			num2 = 2;
		}
		else if (2.5f <= num)
		{
			num2 = 1;
		}
		else
		{
			num2 = 0;
		}
		float num3 = MatchEvaluationData.GetInst().MaxEvaluation_EachCategory[16, (int)this.rule];
		return MatchEvaluationData.GetInst().EvalTbl_WrestlerRankAndCharismaAverage[num2] * num3;
	}

	/// <summary>
	/// Returns the display name of a single finish move. Critical moves prefer a user-edited name
	/// when one exists.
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
			// For Others, skillID is an index into the localized list of other finish names rather
			// than a skill slot.
			return StringData.OtherFinishMoveName[(int)SaveData.inst.optionSettings.language, fm.skillID];
		default:
			return null;
		}
	}

	/// <summary>
	/// Builds the winning-move text from the final move (fm[0]) and the move before it (fm[1]). If
	/// the final move is not an equipped skill, only that single name is returned, whatever disp
	/// is.
	/// </summary>
	public static string GetWinningTechName(FinishMoveInfo[] fm, WinningTechDispType disp, bool flg_indent = false)
	{
		if (fm[0].category != FinishMoveCategoryEnum.EquippedSkill)
		{
			return MatchEvaluation.GetWinningTechName(fm[0]);
		}
		string text;
		MatchWrestlerInfo matchWrestlerInfo = GlobalWork.inst.MatchSetting.matchWrestlerInfo[fm[0].skillOwnerPlIdx];
		SkillID skillID = matchWrestlerInfo.param.skillSlot[fm[0].skillID];
		if (matchWrestlerInfo.param.skillAttr[fm[0].skillID] == SkillSlotAttr.CriticalMove)
		{
			if (!string.IsNullOrEmpty(matchWrestlerInfo.editCtiticalMoveName))
			{
				text = matchWrestlerInfo.editCtiticalMoveName;
			}
			else
			{
				text = DataBase.GetCriticalMoveName(matchWrestlerInfo.param);
			}
		}
		else
		{
			text = DataBase.GetSkillName(skillID);
		}
		string text2;
		if (fm[1].category == FinishMoveCategoryEnum.EquippedSkill)
		{
			MatchWrestlerInfo matchWrestlerInfo2 = GlobalWork.inst.MatchSetting.matchWrestlerInfo[fm[1].skillOwnerPlIdx];
			skillID = matchWrestlerInfo2.param.skillSlot[fm[1].skillID];
			// An empty slot gives an empty previous name, and WithPrevMove then falls back to
			// showing only the final move.
			if (skillID == SkillID.Empty)
			{
				text2 = string.Empty;
			}
			else if (matchWrestlerInfo2.param.skillAttr[fm[1].skillID] == SkillSlotAttr.CriticalMove)
			{
				if (!string.IsNullOrEmpty(matchWrestlerInfo2.editCtiticalMoveName))
				{
					text2 = matchWrestlerInfo2.editCtiticalMoveName;
				}
				else
				{
					text2 = DataBase.GetCriticalMoveName(matchWrestlerInfo2.param);
				}
			}
			else
			{
				text2 = DataBase.GetSkillName(skillID);
			}
		}
		else
		{
			text2 = string.Empty;
		}
		string text3;
		switch (disp)
		{
		case WinningTechDispType.FinishMove:
		{
			text3 = text;
			break;
		}
		case WinningTechDispType.WithPrevMove:
		{
			if (text2.Length == 0)
			{
				text3 = text;
			}
			else if (flg_indent)
			{
				// The indented form puts each name on its own line. The inline form below
				// separates them with full-width spaces around the arrow.
				text3 = text2 + "\n→\n" + text;
			}
			else
			{
				text3 = text2 + "　→　" + text;
			}
			break;
		}
		case WinningTechDispType.Foul:
		{
			// A foul shows only the localized foul text and ignores both move names.
			text3 = StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 0];
			break;
		}
		case WinningTechDispType.Cover:
		{
			if (flg_indent)
			{
				// Cover and the holds show the final move followed by the fixed follow-up text at
				// their StringData index.
				text3 = text + "\n→\n" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 1];
			}
			else
			{
				text3 = text + "　→　" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 1];
			}
			break;
		}
		case WinningTechDispType.HalfBostonCrab:
		{
			if (flg_indent)
			{
				text3 = text + "\n→\n" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 2];
			}
			else
			{
				text3 = text + "　→　" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 2];
			}
			break;
		}
		case WinningTechDispType.BostonCrab:
		{
			if (flg_indent)
			{
				text3 = text + "\n→\n" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 3];
			}
			else
			{
				text3 = text + "　→　" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 3];
			}
			break;
		}
		case WinningTechDispType.Jackknife:
		{
			if (flg_indent)
			{
				text3 = text + "\n→\n" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 4];
			}
			else
			{
				text3 = text + "　→　" + StringData.FinishMove[(int)SaveData.inst.optionSettings.language, 4];
			}
			break;
		}
		default:
		{
			text3 = text;
			break;
		}
		}
		return text3;
	}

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
		// The finish move and its display type are stored on the loser's result, not the winner's.
		PlayerMatchResult playerMatchResult = this.PlResult[loserPlayer];
		return MatchEvaluation.GetWinningTechName(playerMatchResult.finishMove, playerMatchResult.dispType, flg_indent);
	}

	/// <summary>
	/// Returns the lowest entered slot marked Winner, or -1 when there is none.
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
				// The slot's attribute is read from the winner's parameters, even though each move
				// records its own skillOwnerPlIdx.
				if (wrestlerParam.skillAttr[(int)finishMove[i].skillID] == skill_attr)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool IsOpponentBled()
	{
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
		// Slot 0 is the reference wrestler. Any entered slot from 1 to 7 in a different group
		// counts as an opponent.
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
