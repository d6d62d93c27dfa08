/*
 * Static helpers for shared match rules: reversal and critical rolls, damage calculation and how
 * damage is applied to a defender, down-time recovery after hits, geometry tests for down attacks,
 * dives and hit boxes, direction conversions, and gating for sound and vibration. Methods that
 * need players look them up by index through PlayerMan.inst each time, and read rule switches from
 * GlobalWork.inst.MatchSetting; only the static lookup tables persist between calls. ApplyDamage
 * is the central path: it rolls CriticalCheck, and if that fails it runs CalcDamage once for each
 * stat, scaled by the slot and exchange-of-striking modifiers, then updates the defender's state
 * and finish-move history. Random decisions go through mRate100Check, LotOption and MatchRandom,
 * so the order of calls decides which random value each check uses. Many formulas bucket a
 * parameter into 0x1000-wide steps with GetHealth before indexing MatchData tables.
 */
using UnityEngine;
using Rewired;

// 試合に関するどこからも参照されそうな汎用処理はこのクラスに

public class MatchMisc
{
	/// <summary>
	/// Indexed by the attacker's CriticalTypeEnum value, which gives the SkillData flag a skill
	/// must carry to be eligible for that critical type; CriticalCheck also tests which flag a type
	/// maps to in order to choose the defensive skill that reduces the odds.
	/// </summary>
	static SkillData.SkillFlags[] Critical_CheckTbl = new SkillData.SkillFlags[] {
		SkillData.SkillFlags.Critical_CriticalMove,
		SkillData.SkillFlags.Critical_Striking,
		SkillData.SkillFlags.Critical_Suplex,
		SkillData.SkillFlags.Critical_Submission,
		SkillData.SkillFlags.Critical_Power,
		SkillData.SkillFlags.Critical_Technique,
	};

	/// <summary>
	/// Returns the BasicSkillEnum the defender counters with, or Invalid. The reversal move is
	/// looked up from the attacking skill's reversalSkillType and the defender's reversalType. A
	/// rate from the defender, plus a slot modifier for equipped skills, is then rolled with
	/// mRate100Check. On success the reversal is queued on the defender through
	/// PreserveAttackMove_Reversal. skill_idx is read as a SkillSlotEnum for Equip and as a
	/// BasicSkillEnum otherwise.
	/// </summary>
	public static BasicSkillEnum CheckReversal_Grapple(int atk_pl_idx, int skill_idx, SkillEquipTypeEnum type, int def_pl_idx)
	{
		Player atker = PlayerMan.inst.GetPlObj (atk_pl_idx);
		if (atker == null) {
			return BasicSkillEnum.Invalid;
		}

		Player deffer = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (deffer == null) {
			return BasicSkillEnum.Invalid;
		}

		// isUke is cleared on each call and set again only when uke input is held. ApplyDamage
		// later reads it to credit UkeRecoveryPoint, so holding uke gives up the reversal chance.
		deffer.isUke = false;
		//Uke入力かチェック
		if (deffer.UkeInput != 0) {
			deffer.isUke = true;
			return BasicSkillEnum.Invalid;
		}

		MatchSetting match_setting = GlobalWork.inst.MatchSetting;

		SkillData sd;
		if (type == SkillEquipTypeEnum.Equip)
		{
			sd = atker.GetSkillData_Equip ((SkillSlotEnum)skill_idx, 0);
		} else {
			sd = SkillDataMan.inst.GetSkillData_Standard((BasicSkillEnum)skill_idx);
		}
		
		// A table entry of Invalid means this pairing of skill and defender type has no reversal
		// at all, so the roll below is skipped.
		ReversalSkillEnum rev_skill = ReversalSkillData.mRevWazaTbl [sd.reversalSkillType, (int)deffer.WresParam.reversalType];
		if (rev_skill == ReversalSkillEnum.Invalid) {
			return BasicSkillEnum.Invalid;
		}

		// When the foul count is off, this reversal returns at once, with no rate roll and without
		// calling PreserveAttackMove_Reversal.
		if (rev_skill == ReversalSkillEnum.RevChairsIllusion) {
			if (match_setting.isFoulCount == false) {
				var skill_info = SkillInfoManager.inst.GetReversalSkillInfo (rev_skill);
				return skill_info.basicSkillID;
			}
		}

		// Clamping to 0..100 happens only on the equip path, where a slot modifier is added; the
		// standard-skill path uses the defender's rate as it is.
		int rate = deffer.GetReversalRate(sd.reversalRateType);

		//装備スキル限定 スロットダメージ補正値
		if (type == SkillEquipTypeEnum.Equip)
		{
			// Example: a slot modifier of +40 on a base rate of 70 gives 110, which is clamped to
			// 100.
			int mdf = GetSkillSlotReversalRateMdf(atk_pl_idx,def_pl_idx,(SkillSlotEnum)skill_idx, sd);
			rate += mdf;
			if (rate < 0) { rate = 0; }
			if (rate > 100) { rate = 100; }
		}
			
		// The reversal is queued only after the roll passes. Every earlier exit returns Invalid
		// and changes nothing on either player except isUke.
		if (mRate100Check(rate) == false) {
			return BasicSkillEnum.Invalid;
		}

		deffer.PreserveAttackMove_Reversal (deffer.PlIdx , rev_skill);

		var sid = SkillInfoManager.inst.GetReversalSkillInfo (rev_skill);

		return sid.basicSkillID;
	}
	
	/// <summary>
	/// Decides whether the defender reverses a hammer throw. It never succeeds when reversals are
	/// switched off in the match settings, when the defender is missing, or when the defender has
	/// already lost. Otherwise it rolls a rate taken from the defender's fight style and HP band.
	/// </summary>
	public static bool CheckReversal_HammerThrough (int def_pl_idx)
	{
		MatchSetting match_setting = GlobalWork.inst.MatchSetting;
		if (match_setting.isReversalOff) {
			return false;
		}

		Player def = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (def == null) {
			return false;
		}

		if (def.isLose) {
			return false;
		}

		// GetHealth returns 0..15, so dividing by 4 gives an HP band of 0..3 for the table's
		// second index; for example HP 30000 is bucket 7, which is band 1.
		int hp_health = MatchMisc.GetHealth (def.HP) / 4;

		int rate = MatchData.ReversalRateTbl_HammerThrough [(int)def.WresParam.fightStyle, hp_health];
		if (mRate100Check (rate)) {
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Returns the raw damage for one stat, with dp being that stat's attack power from the skill.
	/// It returns 0 when either player or the attacker's current skill is missing. The result is a
	/// base value from attack and defence parameters, multiplied by a chain of table and skill
	/// modifiers. Under the S1 rule it also writes to the defender (down time, isS1MoveRecieved),
	/// and ApplyDamage calls it once for each of seven stats.
	/// </summary>
	private static float CalcDamage (int dp,int atk_pl_idx, int def_pl_idx)
	{
		MatchSetting match_setting = GlobalWork.inst.MatchSetting;
		
		Player atker = PlayerMan.inst.GetPlObj (atk_pl_idx);
		Player deffer = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (atker == null || deffer == null) {
			return 0.0f;
		}
		
		// The skill comes from the attacker's animator, not from the caller, so it must already be
		// playing when damage is applied.
		SkillData sd = atker.animator.CurrentSkill;
		if (sd == null) {
			return 0.0f;
		}
		
		// パラメータ設定
		int atk_param_main = atker.WresParam.atkParam [(int)sd.atkPrmType_Main];
		int atk_param_sub  = atker.WresParam.atkParam [(int)sd.atkPrmType_Sub];
		int def_param_main = deffer.WresParam.defParam [(int)sd.defPrmType_Main];
		int def_param_sub  = deffer.WresParam.defParam [(int)sd.defPrmType_Sub];

		// パラメータ補正値
		atk_param_main += 3;
		// The flat +3 on all four parameters shifts every stat by the same amount before the
		// weighted difference below, so a raw parameter of 0 still counts as 3.
		atk_param_sub  += 3;
		def_param_main += 3;
		def_param_sub  += 3;
		
		// クリティカル補正であれば、威力補正
		if (atker.isCriticalMove) {
			atk_param_main += 2;
			atk_param_sub  += 2;
		}

		if (atker.isSpecialMove) {
			atk_param_main ++;
			atk_param_sub ++;
		}

		// スキル「スタートダッシュ」が有効で HP 70% 超えている時
		if ((atker.spSkillFlags & Player.SpSkillFlags.StartDash) != Player.SpSkillFlags.None) {
			// The HP threshold here and the ones below are fixed values compared against HP
			// directly; they do not scale with any maximum.
			if (atker.HP > 45875.0f) {
				atk_param_main ++;
				atk_param_sub ++;
			}
		}
		
		// スキル「カウンター攻撃」が有効で、HP 1280 未満
		if ((atker.spSkillFlags & Player.SpSkillFlags.Counterattack) != Player.SpSkillFlags.None) {
			if (atker.HP < 1280.0f) {
				atk_param_main += 2;
				atk_param_sub  += 2;
			}
		}

		// Both HardCore bonuses sit inside the attacker-weapon test, so the defender's +3 defence
		// applies only while the attacker holds a weapon.
		if ((int)atker.weaponIdx >= 0) {
			// スキル「殺道」が有効で、攻撃側が武器
			if ((atker.spSkillFlags & Player.SpSkillFlags.HardCore) != Player.SpSkillFlags.None) {
				atk_param_main += 3;
				atk_param_sub  += 3;
			}

			// スキル「殺道」が有効で、ぬぎゃあ側が武器
			if ((deffer.spSkillFlags & Player.SpSkillFlags.HardCore) != Player.SpSkillFlags.None) {
				def_param_main += 3;
				def_param_sub  += 3;
			}
		}

		// Base damage is (3*atkMain + atkSub - 3*defMain - defSub + 64) * 4 * dp. Example: all
		// four parameters at 8 after the +3 gives (32 - 32 + 64) * 4 = 256 * dp; a critical move
		// lifts both attack values to 10, which gives (40 - 32 + 64) * 4 = 288 * dp.
		float dmg = 0.0f;

		// ダメージ計算
		dmg  = atk_param_main * 3.0f;
		dmg += atk_param_sub;
		dmg -= def_param_main * 3.0f;
		dmg -= def_param_sub;
		dmg += 64.0f;
		dmg *= 4.0f;
		
		// 攻撃側の攻撃力
		dmg *= dp;

		// ぬぎゃあ側HPによるダメージ補正
		dmg *= MatchData.mHpDamageTbl [GetHealth (deffer.HP) / 2];

		// 自分自身の気力によるダメージ補正
		dmg *= MatchData.mBpDamageTbl [GetHealth (atker.BP) / 2];

		// 自分の踏ん張りによるダメージ補正
		if ((sd.flags & SkillData.SkillFlags.InjuryAtkMdf_Leg) > 0) {
			// The HP, BP and body-part tables are indexed by GetHealth / 2, which is 0..7, so each
			// needs eight entries; the attacker's own injured part only lowers damage when the
			// skill carries the matching InjuryAtkMdf flag.
			dmg *= MatchData.mDamageDecTbl[GetHealth(atker.HP_Leg) / 2];
		}
		
		if ((sd.flags & SkillData.SkillFlags.InjuryAtkMdf_Waist) > 0) {
			dmg *= MatchData.mDamageDecTbl[GetHealth(atker.HP_Waist) / 2];
		}
		
		if ((sd.flags & SkillData.SkillFlags.InjuryAtkMdf_Arm) > 0) {
			dmg *= MatchData.mDamageDecTbl[GetHealth(atker.HP_Arm) / 2];
		}
		
		if ((sd.flags & SkillData.SkillFlags.InjuryAtkMdf_Neck) > 0) {
			dmg *= MatchData.mDamageDecTbl [GetHealth (atker.HP_Neck) / 2];
		}

		// 体格差ダメージ補正
		dmg *= MatchData.mDamageSizeTbl[(int)atker.formSize, (int)deffer.formSize];

		// ぬぎゃあ側場外なら補正
		if(deffer.Zone != ZoneEnum.InRing)
		{
			if(sd.defPrmType_Main == DefPrmType.Throw || sd.defPrmType_Main == DefPrmType.FlyingAttack)
			{
				dmg *= 1.125f;
			}
		}

		// 裏攻撃時は補正
		if(atker.UkeBonusTime > 0)
		{
			dmg *= 1.2f;
		}

		// スキル「出血」による刺激
		if ((atker.spSkillFlags & Player.SpSkillFlags.Bleeding) != Player.SpSkillFlags.None &&
		    atker.isBleeding) {
			dmg *= 1.1f;
		}

		// スキル「Star」のパワー上昇状態かつ、自分の HP が 2560 未満時のダメージ補正
		if ((atker.spSkillFlags & Player.SpSkillFlags.Star) != Player.SpSkillFlags.None &&
		    atker.isStarPeformance &&
		    atker.HP < 2560.0f) {
			dmg *= 1.2f;
		}

		// スキル「ワンショットキラー」が有効で、クリムゥブのヒットが2回未満
		if ((atker.spSkillFlags & Player.SpSkillFlags.OneShotKill) != Player.SpSkillFlags.None &&
		    atker.CriticalMoveHitCnt < 2 &&
		    atker.isCriticalMove) {
			dmg *= 2.5f;		
		}

		// タッグマッチのオフェンス側が不能状態の場合のダメージ補正
		if (MatchMain.GetInst () != null) {
			// TagDamageRate is applied whenever a MatchMain instance exists; it is the last
			// multiplier before the S1 branch.
			dmg *= MatchMain.inst.TagDamageRate;
		}

		// Under the S1 rule each call resets the defender's down time to 0, and skills that are
		// not S1 moves deal no damage for this stat.
		if (match_setting.isS1Rule) {
			deffer.SetDownTime(0);
			
			if (SkillDataMan.IsS1Waza (atker.animator.CurrentSkill)) {
				
				deffer.isS1MoveRecieved = true;
				// The S1 multiplier is chosen by the attacker's fight style.
				dmg *= MatchData.FightStyleParam [(int)atker.WresParam.fightStyle].S1Correct;

			} else {

				deffer.isS1MoveRecieved =false;
				dmg = 0;

			}

		}

		return dmg;
	}
	
	/// <summary>
	/// Rolls whether the current hit becomes a critical. The chance is the product of four factors:
	/// three percentage tables and a defender skill factor. It is then scaled by match settings and
	/// skills and compared with a random float in 0..1. It returns false early when criticals are
	/// off, a player is missing, an intruder or second is involved, or the animation has looped.
	/// </summary>
	private static bool CriticalCheck (int atk_pl_idx, int def_pl_idx)
	{
		MatchSetting match_setting = GlobalWork.inst.MatchSetting;
		if (match_setting.CriticalRate == CriticalRateEnum.None) {
			return false;
		}
		
		Player atker = PlayerMan.inst.GetPlObj (atk_pl_idx);
		Player deffer = PlayerMan.inst.GetPlObj (def_pl_idx);
		// Uses the Unity object bool conversion, so a destroyed Player also counts as missing
		// here.
		if (!atker || !deffer) {
			return false;
		}
		
		if (atker.isIntruder || deffer.isIntruder) {
			return false;
		}
		
		if (atker.isSecond || deffer.isSecond) {
			return false;
		}

		// Looped hits of one animation never become criticals; ApplyDamage treats them the same
		// way for despair cheers, out-of-ring counts and SP recovery.
		if (atker.animator.isAnmLooped) {
			return false;
		}

		CriticalTypeEnum crt1 = atker.WresParam.criticalType;
		
		// An attacker without a critical type can still critical, but only with a flagged critical
		// move. Other types need the skill flag that Critical_CheckTbl maps the type to.
		if (crt1 == CriticalTypeEnum.CRT_NONE) {
			
			if (atker.isCriticalMove == false) {
				return false;
			}

			if ((atker.animator.CurrentSkill.flags & SkillData.SkillFlags.Critical_CriticalMove) == SkillData.SkillFlags.None) {
				return false;
			}
			
		} else {
			
			if ((atker.animator.CurrentSkill.flags & Critical_CheckTbl[(int)crt1]) == SkillData.SkillFlags.None) {
				return false;		
			}
			
		}
		
		// a depends on the defender's reversal type, b on the attacker's fight style, and c on the
		// defender's HP bucket. c uses the full 0..15 GetHealth value, not the halved one used for
		// damage.
		float a = MatchData.mCriticalTypeTbl1[(int)crt1, (int)deffer.WresParam.reversalType] / 100.0f;
		float b = MatchData.mCriticalTypeTbl2[(int)crt1, (int)atker.WresParam.fightStyle] / 100.0f;
		float c = MatchData.mCriticalRateTbl[(int)crt1,GetHealth (deffer.HP)] / 100.0f;
		float d = 1.0f;

		// Concentration halves the chance against striking, submission and technique types;
		// Flexibility quarters it against the other types. Attackers with CRT_NONE keep d at 1.
		if (crt1 != CriticalTypeEnum.CRT_NONE) {
			if ((MatchMisc.Critical_CheckTbl [(int)crt1] & SkillData.SkillFlags.Critical_Striking) != SkillData.SkillFlags.None
			    || (MatchMisc.Critical_CheckTbl [(int)crt1] & SkillData.SkillFlags.Critical_Submission) != SkillData.SkillFlags.None
			    || (MatchMisc.Critical_CheckTbl [(int)crt1] & SkillData.SkillFlags.Critical_Technique) != SkillData.SkillFlags.None) {
				if ((deffer.spSkillFlags & Player.SpSkillFlags.Concentration) != Player.SpSkillFlags.None) {
					d = 0.5f;
				}
			} else {
				if ((deffer.spSkillFlags & Player.SpSkillFlags.Flexibility) != Player.SpSkillFlags.None) {
					d = 0.25f;
				}
			}
		}

		// Example: table values 80, 50 and 25 give 0.8 * 0.5 * 0.25 = 0.1; with a Concentration
		// defender d = 0.5 gives 0.05, and the Half setting gives 0.025.
		float critical_param = a*b*c*d;

		// オン確
		if ((atker.spSkillFlags & Player.SpSkillFlags.OneShotReversal) != Player.SpSkillFlags.None &&
		    atker.HP < 6400.0f &&
		    atker.SP > 19456.0f) {
			critical_param *= 2.0f;
		}

		// None was already handled by the early return, so only Half and Double change the value
		// here.
		if (match_setting.CriticalRate == CriticalRateEnum.Half) {
			critical_param *= 1.0f / 2.0f;
		} else if (match_setting.CriticalRate == CriticalRateEnum.Double) {
			critical_param *= 2.0f;
		}

		// Under S1, striking skills get double the chance. Everything else is set to zero, except
		// a CRT_NONE critical move that is also an S1 move, which keeps its value through the
		// empty branch.
		if (match_setting.isS1Rule) {
			if ((atker.animator.CurrentSkill.flags & SkillData.SkillFlags.Critical_Striking) != SkillData.SkillFlags.None) {
				critical_param *= 2.0f;
			}else{
				if(crt1 == CriticalTypeEnum.CRT_NONE && atker.isCriticalMove && SkillDataMan.IsS1Waza(atker.animator.CurrentSkill))
				{
				}
				else
				{
					critical_param = 0.0f;
				}
			}
		}
		
		// The test uses <=, so a draw exactly equal to critical_param still counts as a critical.
		float rand = MatchRandom.Range(0.0f, 1.0f);
		if (rand <= critical_param) {
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Bonus reversal percentage for equipped grapple slots whose strength is higher than the
	/// skill's own primary strength. It returns 0 for invalid slots, slots without a damage
	/// modifier, when the skill is not weaker than the slot, or for any modifier type other than
	/// front or back grapple.
	/// </summary>
	public static int GetSkillSlotReversalRateMdf(int atk_pl_idx,int def_pl_idx ,SkillSlotEnum slot ,SkillData sd)
	{
		if (slot == SkillSlotEnum.Invalid) {
			return 0;
		}		
		SkillSlotData slot_data = SkillSlotDataMan.GetSkillSlotData (slot);
		if (slot_data.slotDamageMdf == SlotDamageMdfType.None) {
			return 0;
		}
	
		// Positive only when the slot is stronger than the skill put in it; the size of that gap
		// (1 or more) picks the smaller or larger bonus below.
		int slotStrength = (int)slot_data.slotStrength - (int)sd.primarySkillStrength;
		if (slotStrength <= 0) {
			return 0;
		}		
	
		Player atker = PlayerMan.inst.GetPlObj (atk_pl_idx);
		Player deffer = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (atker == null || deffer == null) {
			return 0;
		}
		
		// HP で威力表を分ける
		int hp_health = MatchMisc.GetHealth(deffer.HP);
		int param = 0;
		if (hp_health >= 10) {		// 満タンから 3/8
			param = 0;
		} else if (hp_health >= 4) {	// 3/8 から 1/8
			param = 1;
		} else {			// 1/8 から 瀕死
			param = 2;
		}
		
		// 基本威力が1ならデカイ補正
		if (slot_data.slotDamageMdf == SlotDamageMdfType.FrontGrapple ||
		    slot_data.slotDamageMdf == SlotDamageMdfType.BackGrapple)
		{
			if (slotStrength == 1) {
				if (param == 0) {return 20;}
				if (param == 1) {return 10;}
				return 0;
			}else{
				if (param == 0) {return 40;}
				if (param == 1) {return 20;}
				return 0;
			}
		}
		
		return 0;
	}	

	/// <summary>
	/// Damage multiplier for a skill placed in a stronger slot: front grapple 1.2 or 1.5 and back
	/// grapple 1.1 or 1.2, for a strength gap of 1 or more than 1. Every other case returns 1.0, so
	/// the result can be multiplied in without a check.
	/// </summary>
	public static float GetSkillSlotDamageMdf(SkillSlotEnum slot ,SkillData sd)
	{
		if (slot == SkillSlotEnum.Invalid) {
			return 1.0f;
		}
		
		SkillSlotData slot_data = SkillSlotDataMan.GetSkillSlotData (slot);
		if (slot_data.slotDamageMdf == SlotDamageMdfType.None) {
			return 1.0f;
		}
		
		int slotStrength = (int)slot_data.slotStrength - (int)sd.primarySkillStrength;
		if (slotStrength <= 0) {
			return 1.0f;
		}		
		
		// 基本威力が1ならデカイ補正
		if (slot_data.slotDamageMdf == SlotDamageMdfType.FrontGrapple) {
			if (slotStrength == 1) {
				return 1.2f;
			} else {
				return 1.5f;
			}
		} else if (slot_data.slotDamageMdf == SlotDamageMdfType.BackGrapple) {
			if (slotStrength == 1) {
				return 1.1f;
			} else {
				return 1.2f;
			}
		}

		return 1.0f;
	}

	/// <summary>
	/// Multiplier used during an exchange of strikes that favours the player with less HP. Both HP
	/// values are turned into a fraction of 0xffff, and the absolute gap picks a step. A gap under
	/// 0.2 gives 1.0, and missing players also give 1.0.
	/// </summary>
	public static float GetExchangeOfStrikingDamageMdf(int atk_pl_idx,int def_pl_idx)
	{
		Player atker = PlayerMan.inst.GetPlObj (atk_pl_idx);
		if (atker == null) {
			return 1.0f;
		}
		
		Player deffer = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (deffer == null) {
			return 1.0f;
		}

		float rate1 = atker.HP/(float)0xffff;
		float rate2 = deffer.HP/(float)0xffff;
	
		// Example: attacker HP 10000 (about 0.15) against defender HP 50000 (about 0.76) is a gap
		// of about 0.61; the attacker is lower, so this returns 3.0. With the two swapped it
		// returns 0.33.
		float rate = Mathf.Abs (rate1 - rate2);

		if (rate < 0.20f) {
			return 1.0f;
		}

		//HPが自分の方が少ない
		if (rate1 < rate2) {
			if (rate >= 0.80f) {
				return 4.0f;
			}else if (rate >= 0.60f) {
				return 3.0f;
			}else if (rate >= 0.40f) {
				return 2.0f;
			}else{
				return 1.2f;
			}
		}else{	//HPが自分の方が多い
			if (rate >= 0.80f) {
				return 0.25f;
			}else if (rate >= 0.60f) {
				return 0.33f;
			}else if (rate >= 0.40f) {
				return 0.50f;
			}else{
				return 0.80f;
			}
		}
	}

	/// <summary>
	/// Applies one hit from the attacker's current skill to the defender. It returns early when no
	/// match is running, the match has ended, or a player is missing. A successful critical hands
	/// the hit to ProcessCritical; otherwise CalcDamage is run for HP, BP, neck, arm, waist, leg
	/// and SP, and KO, give-up and uke results follow from the new values. Bleeding, foul flags, SP
	/// recovery, hit counts and finish-move history are updated on both paths.
	/// </summary>
	public static void ApplyDamage (int atk_pl_idx, int def_pl_idx)
	{
		MatchMain main = MatchMain.GetInst ();
		if (main == null) {
			return;
		}

		if (main.isMatchEnd) {
			return;
		}

		Player atker = PlayerMan.inst.GetPlObj (atk_pl_idx);
		if (atker == null) {
			return;
		}
		
		Player deffer = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (deffer == null) {
			return;
		}
		
		MatchSetting match_setting = GlobalWork.inst.MatchSetting;
		VenueSetting ring_setting  = Ring.inst.venueSetting;

		// The slot is known only when the attacker's animation was requested as a slot skill;
		// otherwise it stays Invalid, and both slot modifiers below come out as 1.0.
		SkillSlotEnum slot = SkillSlotEnum.Invalid;
		if (atker.animator.AnmReqType == AnmReqTypeEnum.SlotSkill) {
			slot = atker.animator.SkillSlotID;
		}

		SkillData sd = atker.animator.CurrentSkill;
		// slot_dmg_mdf and ex_mdf are computed once and multiplied into every stat's damage below.
		float slot_dmg_mdf = MatchMisc.GetSkillSlotDamageMdf(slot,sd);

		float ex_mdf = 1.0f;
		if (slot == SkillSlotEnum.ExchangeOfStriking ||
		    slot == SkillSlotEnum.ExchangeOfStriking_Finish) {
			ex_mdf = MatchMisc.GetExchangeOfStrikingDamageMdf(atk_pl_idx,def_pl_idx);
		}

		// 絶望声援
		if (atker.animator.isAnmLooped==false && sd.anmData[0].cheerLevel!=0) {
			// cn is the cheer level passed to Play_Despair; it becomes positive only when half the
			// attacker's lead in HP + SP exceeds 0xc000.
			int cn = 0;
			float sa = (atker.HP+atker.SP)-(deffer.HP+deffer.SP);
			sa /= 2;
			if(sa > 0xf000){cn =4;}
			if(sa > 0xe000){cn =3;}
			if(sa > 0xd000){cn =2;}
			if(sa > 0xc000){cn =1;}
		
			// A critical move adds 2 and a special move adds 1, with the sum capped at 4.
			if(cn > 0){
				if(atker.isCriticalMove){cn +=2;}
				if(atker.isSpecialMove){cn ++;}
				if(cn > 4){cn = 4;}

				if(Audience.inst != null){
					Audience.inst.Play_Despair(cn);
				}
			}
		}
	
		// Out-of-ring hits are counted once for each animation, so looped repeats are not counted
		// again.
		if (deffer.Zone == ZoneEnum.OutOfRing && atker.animator.isAnmLooped == false) {
			MatchEvaluation.inst.OutDamageCnt ++;
		}

		// クリムゥブと決まれば…。
		if (MatchMisc.CriticalCheck (atk_pl_idx, def_pl_idx) == true) {
			
			// On a critical no stat damage is dealt here, and the KO, give-up and uke handling
			// below is skipped.
			deffer.ProcessCritical(sd);
			
		}else{
			//////////////////////////////////

			bool fk = false;

			// fk becomes true when HP or any body-part value reaches zero or below, and triggers
			// the extra SP combo damage further down.
			float dmg;

			// 攻撃側の体力に対するダメージ補正
			dmg = MatchMisc.CalcDamage (sd.atkPow_HP, atk_pl_idx, def_pl_idx) * slot_dmg_mdf * ex_mdf;
			// On an Octagon ring, HP at or below zero is an immediate KO; other ring kinds only
			// set fk.
			deffer.AddHP(-dmg);

			if (deffer.HP <= 0.0f) {
				fk = true;
				if (ring_setting.ringKind == RingKind.Octagon) {
					deffer.isKO = true;
				}
			}
			
			// LastDamage is updated only when the skill has HP power, so a skill without it leaves
			// the previous hit's value in place for the uke credit and combo damage below.
			if (sd.atkPow_HP != 0.0f) {
				deffer.SetLastDamage (dmg);
			}

			// KoLastDamage holds the HP damage even when it is 0, and the attacker's own value is
			// cleared.
			deffer.KoLastDamage = dmg;

			atker.KoLastDamage = 0.0f;

			deffer.SetLastSkill (SkillSlotEnum.Invalid);

			// Consumes the isUke flag set by CheckReversal_Grapple: the defender who chose uke
			// over reversal is credited with the last damage taken.
			if (deffer.isUke) {
				deffer.isUke = false;
				deffer.UkeRecoveryPoint += (int)deffer.LastDamage;
				MatchEvaluation.inst.RecieveCnt ++;
			}
			
			// 攻撃側の気力に対するダメージ補正
			dmg = MatchMisc.CalcDamage (sd.atkPow_BP, atk_pl_idx, def_pl_idx) * slot_dmg_mdf * ex_mdf;
			deffer.AddBP(-dmg);
			
			// 首へのダメージ補正
			dmg = MatchMisc.CalcDamage (sd.atkPow_Neck, atk_pl_idx, def_pl_idx) * MatchData.mDSDecTbl [deffer.WresParam.defNeck] * slot_dmg_mdf * ex_mdf;
			// Body-part damage is further scaled by the defender's matching defence value through
			// mDSDecTbl.
			deffer.AddHP_Neck(-dmg);
			if (deffer.HP_Neck <= 0.0f) {
				fk = true;
			}

			// 腕へのダメージ補正
			dmg = MatchMisc.CalcDamage (sd.atkPow_Arm, atk_pl_idx, def_pl_idx) * MatchData.mDSDecTbl [deffer.WresParam.defArm] * slot_dmg_mdf * ex_mdf;
			deffer.AddHP_Arm(-dmg);
			if (deffer.HP_Arm <= 0.0f) {
				fk = true;
			}

			// 腰へのダメージ補正
			dmg = MatchMisc.CalcDamage (sd.atkPow_Waist, atk_pl_idx, def_pl_idx) * MatchData.mDSDecTbl [deffer.WresParam.defWaist] * slot_dmg_mdf * ex_mdf;
			deffer.AddHP_Waist(-dmg);
			if (deffer.HP_Waist <= 0.0f) {
				fk = true;
			}

			// 脚へのダメージ補正
			dmg = MatchMisc.CalcDamage (sd.atkPow_Leg, atk_pl_idx, def_pl_idx) * MatchData.mDSDecTbl [deffer.WresParam.defLeg] * slot_dmg_mdf * ex_mdf;
			deffer.AddHP_Leg(-dmg);
			if (deffer.HP_Leg <= 0.0f) {
				fk = true;
			}
			
			// 攻撃側のスタミナに対する補正
			dmg = MatchMisc.CalcDamage (sd.atkPow_SP, atk_pl_idx, def_pl_idx) * slot_dmg_mdf * ex_mdf * 1.375f;
			// SP damage carries an extra 1.375 factor on top of the shared modifiers.
			deffer.AddSP(-dmg);

			// フォールしたタイミングのコンボダメージ
			if (fk)
			{
				// フォール時はコンボダメージのスタミナを 3/2 倍される
				float sp_dmg = (deffer.LastDamage * 3.0f) / 2.0f;

				// 通常技なら上限 2048
				if (atker.isCriticalMove == false && sp_dmg > 2048.0f) {
					// Example: LastDamage 2000 gives sp_dmg 3000, capped to 2048 for a normal
					// move; a critical move keeps 3000.
					sp_dmg = 2048.0f;
				}
				
				// ループ技である上に、ダメージが軽減される
				if (atker.animator.isAnmLooped) {
					// A looped hit then takes a quarter, for example 2048 becomes 512, and the
					// 8192 cap below applies to every case.
					sp_dmg = sp_dmg / 4.0f;
				}
				
				if (sp_dmg > 8192) {
					sp_dmg = 8192;
				}
				
				deffer.AddSP(-sp_dmg);
			}

			// InvokeUkeBonus runs before the give-up and KO checks below, but the order does not
			// change which flags they set.
			if (deffer.SP <= 0.0f) {
				deffer.InvokeUkeBonus();
			}
			
			// 最後にスタミナが 0 になっていたら止め判定
			if (deffer.SP <= 0.0f)
			{
				// A defender with Guts who is out of SP still wants to give up on a give-up skill,
				// but only on a 5% roll; without Guts it is certain.
				if ((sd.flags & SkillData.SkillFlags.GiveUp) != SkillData.SkillFlags.None) {
					if ((deffer.spSkillFlags & Player.SpSkillFlags.Guts) == Player.SpSkillFlags.None) {
						deffer.isWannaGiveUp = true;
					}else{
						if (MatchMisc.mRate100Check (5)) {
							deffer.isWannaGiveUp = true;
						}
					}
				}
				
				if (ring_setting.ringKind == RingKind.Octagon) {
					deffer.isKO = true;
				}
			}
			
			// A KO from either HP or SP on a give-up skill forces the give-up flag, even when Guts
			// blocked it above.
			if (deffer.isKO) {
				if ((sd.flags & SkillData.SkillFlags.GiveUp) != SkillData.SkillFlags.None) {
					deffer.isWannaGiveUp = true;
				}
			}
		}

		// Bleeding is rolled on both the critical and normal paths; the fight-style table value
		// either drains SP (negative) or restores it (positive).
		if (sd.bleedingRate > 0) {
			if (mRate100Check (sd.bleedingRate)) {
				deffer.Bleeding ();
				float v = MatchData.mBloodSpTbl [(int)deffer.WresParam.fightStyle];
				if (v < 0.0f) {
					deffer.ConsumeSP(-v);
				} else {
					deffer.RecoverSP(v);
				}
			}
		}

		if ((sd.flags & SkillData.SkillFlags.FoulTech) != SkillData.SkillFlags.None) {
			atker.isFoul= true;
		}

		// ML マネジメント
		if(atker.animator.isAnmLooped == false)
		{
			// SP recovery for special and critical moves is given once for each animation, not for
			// each looped hit.
			if (atker.isSpecialMove) {
				atker.RecoverSP(256.0f);
			}

			if (atker.isCriticalMove) {
				atker.RecoverSP(1024.0f);
			}
		}

		if ((int)atker.weaponIdx >= 0) {
			MatchEvaluation.inst.PlResult [atk_pl_idx].weaponAtkHitCnt++;
		}

		// finishMove_Def is a two-entry history, with the newest at index 0. The older entry is
		// cleared when the previous hit came from a different wrestler ID, so index 1 survives
		// only across consecutive hits from the same wrestler.
		deffer.finishMove_Def [1].Set (deffer.finishMove_Def [0]);
		deffer.finishMove_Def [0].Set (atker.finishMove_Atk);
		if (deffer.finishWewstlerID != match_setting.matchWrestlerInfo [atker.PlIdx].wrestlerID)
		{
			deffer.finishMove_Def [1].Clear ();
		}

		deffer.finishWewstlerID = match_setting.matchWrestlerInfo [atker.PlIdx].wrestlerID;
		deffer.finishPlIdx = atker.PlIdx;


		// CriticalMoveHitCnt grows with each hit of a critical move; CalcDamage's OneShotKill
		// bonus applies only while it is below 2.
		deffer.isCriticalMoveRecieved = false;
		if (atker.isCriticalMove) {
			deffer.isCriticalMoveRecieved = true;
			atker.CriticalMoveHitCnt ++;
		}
		
		// Star performance ends for both players on any hit applied here.
		atker.isStarPeformance = false;
		deffer.isStarPeformance = false;

	}
	
	/// <summary>
	/// Shortens the defender's downtime after a hit. Stun above 32 frames is carried into down
	/// time, stun is cleared, and 64 is taken off the total; the 10-count KO rule zeroes it
	/// instead. It also points the defender's TargetPlIdx at the attacker.
	/// </summary>
	public static void RecoverDownTime_HitAtk (int atk_pl_idx, int def_pl_idx)
	{
		Player deffer = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (deffer == null) {
			return;
		}
		
		MatchSetting match_setting = GlobalWork.inst.MatchSetting;
		
		deffer.TargetPlIdx = atk_pl_idx;
		
		// Example: stun 40 and down 100 give (40 - 32) + 100 - 64 = 44; stun 20 and down 50 give 0
		// + 50 - 64, which is clamped to 0.
		int fpt = deffer.StunTime - 32;
		if (fpt < 0) {
			fpt = 0;
		}
		deffer.SetStunTime (0);

		fpt += deffer.DownTime;
		
		fpt -= 64;
		if (fpt < 0) {
			fpt = 0;
		}
		deffer.SetDownTime (fpt);

		// The down time from the formula is set first and then overwritten with 0 under the
		// 10-count KO rule.
		if (match_setting.is10CountKO) {
			deffer.SetDownTime (0);
		}
	}

	
	/// <summary>
	/// Same recovery as RecoverDownTime_HitAtk but with only 32 taken off, no 10-count rule, and
	/// downMoveTimes reset to 3. Example: stun 0 and down 50 give 50 - 32 = 18.
	/// </summary>
	public static void mFallUpHit (int atk_pl_idx, int def_pl_idx)
	{
		Player deffer = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (deffer == null) {
			return;
		}
		
		deffer.TargetPlIdx = atk_pl_idx;
		
		int fpt = deffer.StunTime - 32;
		if (fpt < 0) {
			fpt = 0;
		}
		deffer.SetStunTime (0);
		
		fpt += deffer.DownTime;
		fpt -= 32;
		if (fpt < 0) {
			fpt = 0;
		}
		deffer.SetDownTime (fpt);
		
		deffer.downMoveTimes = 3;
	}
	
	/// <summary>
	/// Eight fixed offsets for the direction index used by ClacSuicideFlyDest; the axis entries
	/// have length 0.75 and the diagonals are (±0.5, ±0.5).
	/// </summary>
	static Vector2[] v_tbl = new Vector2[]{
		new Vector2(0.000f,  0.75f),
		new Vector2(0.500f,  0.50f),
		new Vector2(0.750f,  0.00f),
		new Vector2(0.500f, -0.50f),
		new Vector2(0.000f, -0.75f),
		new Vector2(-0.500f,-0.50f),
		new Vector2(-0.750f, 0.00f),
		new Vector2(-0.500f, 0.50f)
	};
	
	/// <summary>
	/// dir must be 0..7 or the array index throws; dist scales the chosen offset, so dist 2 with
	/// dir 2 gives (1.5, 0).
	/// </summary>
	public static Vector2 ClacSuicideFlyDest(float dist, int dir)
	{
		return v_tbl [dir] * dist;
	}
	
	/// <summary>
	/// Indexed by the integer value of PlDir, with one (x, y) sign pair for each of six directions;
	/// IsPossibleRunningDownAttack uses it to push the reach point ahead of the attacker.
	/// </summary>
	static int[,] _waycnv = new int[,]{
		{1, -1},
		{-1, -1},
		{-1, 1},
		{1, -1},
		{1, 1},
		{1, -1}
	};
	
	/// <summary>
	/// Indexed by PlDir to pick which EnemyOutZone entry mTargetDownCheck3 checks for the direction
	/// the attacker faces.
	/// </summary>
	static int[] _ZoneCmpTbl = new int[]{
		0, 4, 2, 0, 3, 5
	};
	
	/// <summary>
	/// Returns 0 when no down attack is possible, otherwise 1 or 2 depending on which side of the
	/// downed defender the attacker stands, relative to the way the defender faces. It needs the
	/// same zone, a defender lying face up or face down, no S1 rule, and a distance within a fixed
	/// box.
	/// </summary>
	public static int IsPossibleDownAttack (int atk_pl_idx, int def_pl_idx)
	{
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		if (ms.isS1Rule) {
			return 0;
		}

		Player atk = PlayerMan.inst.GetPlObj (atk_pl_idx);
		if (atk == null) {
			return 0;
		}
		
		Player def = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (def == null) {
			return 0;
		}
		
		if (def.Zone != atk.Zone) {
			return 0;
		}
		
		if (def.State != PlStateEnum.Down_FaceUp && def.State != PlStateEnum.Down_FaceDown) {
			return 0;
		}
		
		// The reach box is about 1.083 wide on x and 0.5 on y on each side of the attacker, with
		// the limits themselves included.
		Vector2 ptp = new Vector2(def.PlPos.x - atk.PlPos.x, def.PlPos.y - atk.PlPos.y);
		
		if (Mathf.Abs(ptp.y) > 0.49999997f ||
		    Mathf.Abs(ptp.x) > 1.0833333f)
		{
			return 0;
		}
		
		// wy is 1 when the defender is left of the attacker and flips when the defender faces one
		// of the right-side directions. Example: defender to the right of the attacker and facing
		// left gives 0, so the result is 2.
		int wy = 0;
		if (ptp.x < 0.0f) {
			wy = 1;
		}
		
		if (((int)def.PlDir) >= (int) PlDirEnum.Right) {
			wy ^= 1;
		}
		
		if (wy == 1) {
			return 1;
		} else {
			return 2;
		}
	}
	
	static PlDirEnum[] _WayModifyTbl = new PlDirEnum[]{
		PlDirEnum.LeftDown ,
		PlDirEnum.Left     ,
		PlDirEnum.LeftUp   ,
		PlDirEnum.RightDown,
		PlDirEnum.Right    ,
		PlDirEnum.RightUp
	};
	
	/// <summary>
	/// True when a downed defender in the same zone lies inside a square 0.375 on each side of a
	/// point 0.8125 ahead of the attacker along the _waycnv signs for the attacker's direction. The
	/// limits use &gt;=, so a defender exactly on the edge is out.
	/// </summary>
	public static bool IsPossibleRunningDownAttack (int atk_pl_idx, int def_pl_idx)
	{
		Player atk = PlayerMan.inst.GetPlObj (atk_pl_idx);
		if (atk == null) {
			return false;
		}
		
		Player def = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (def == null) {
			return false;
		}
		
		if (def.Zone != atk.Zone) {
			return false;
		}
		
		if (def.State != PlStateEnum.Down_FaceUp && def.State != PlStateEnum.Down_FaceDown) {
			return false;
		}

		float atx = atk.PlPos.x + (_waycnv [(int)atk.PlDir, 0] * 0.81249994f);
		float aty = atk.PlPos.y + (_waycnv [(int)atk.PlDir, 1] * 0.81249994f);
		
		float ptpx = def.PlPos.x - atx;
		float ptpy = def.PlPos.y - aty;
		
		if (Mathf.Abs (ptpx) >= 0.37499997f) {
			return false;
		}
		
		if (Mathf.Abs (ptpy) >= 0.37499997f) {
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// True when the attacker has some valid target: a downed defender in the same zone, a running
	/// down attack whose geometry fits, or, in the ring with the dive slot equipped, an enemy in
	/// the out-of-ring zone the attacker faces. Only the first of these checks depends on the
	/// defender's state without needing a slot.
	/// </summary>
	public static bool mTargetDownCheck3 (int atk_pl_idx, int def_pl_idx)
	{
		Player atk = PlayerMan.inst.GetPlObj (atk_pl_idx);
		if (atk == null) {
			return false;
		}
		
		Player def = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (def == null) {
			return false;
		}
		
		if (def.State == PlStateEnum.Down_FaceUp || def.State == PlStateEnum.Down_FaceDown) {
			if (def.Zone == atk.Zone) {
				return true;
			}
		}
		
		if (atk.mEquExistCehck (SkillSlotEnum.RunDown_B)) {
			if (MatchMisc.IsPossibleRunningDownAttack (atk_pl_idx, def_pl_idx)) {
				return true;
			}
		}
		
		// EnemyOutZone holds -1 for no enemy; c is read before the zone test but is used only for
		// attackers in the ring.
		int c = atk.EnemyOutZone [_ZoneCmpTbl [(int)atk.PlDir]];
		if (atk.Zone == ZoneEnum.InRing) {
			if (atk.mEquExistCehck (SkillSlotEnum.RunAndDiveToOutOfRing)) {
				if (c != -1) {
					return true;
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// Handles a corner (avalanche) grapple attempt. A reversal is tried first. If the defender
	/// reverses, the reversal is queued on the defender, the attacker gets a 32-frame penalty and
	/// nothing else happens. Otherwise the skill's hitDmgType_Single picks a front or back
	/// placement onto the corner, or plays the slot skill directly.
	/// </summary>
	public static void mNadareCheck (int atk_pl_idx, SkillSlotEnum skill_slot, int corner, int def_pl_idx)
	{
		Player atker = PlayerMan.inst.GetPlObj (atk_pl_idx);
		if (atker == null) {
			return;
		}

		Player deffer = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (deffer == null) {
			return;
		}

		// まずは反撃チェック
		BasicSkillEnum rev_slot = MatchMisc.CheckReversal_Grapple(atk_pl_idx,(int)skill_slot,SkillEquipTypeEnum.Equip, def_pl_idx);
		// The slot index is passed as an Equip type, so the slot reversal modifier applies here.
		if (rev_slot != BasicSkillEnum.Invalid) {

			// 反撃成功
			deffer.animator.WazaRequest = (int)rev_slot;
			deffer.Status2 |= Player.Status2Flags.WREQUEST;

			atker.penaltyTime = 32;

		   	return;
		}


		SkillData sd = atker.GetSkillData_Equip (skill_slot, 0);

		// Types 1 and 2 only start the placement grapple and record the slot in
		// avalancheSkillSlot. The skill hit and evaluation counts are recorded only in the default
		// branch, which plays the slot animation at once.
		switch (sd.hitDmgType_Single) {
			
		case 1:

			{
				{
					atker.ChangeState (PlStateEnum.Grapple);
					deffer.NextState = PlStateEnum.Grapple;
					
					atker.grappleType = GrappleTypeEnum.Front_OnCorner_Atk;
					deffer.grappleType = GrappleTypeEnum.Front_OnCorner_Def;
					
					atker.animator.ReqBasicAnm (BasicSkillEnum.PutOnCorner_Front, true, def_pl_idx);
					
					// PostUse marks the defender as occupying this corner post.
					Ring.inst.PostUse[corner] = deffer.PlIdx;

					atker.avalancheSkillSlot = skill_slot;
				}
			}
			break;
			
		case 2:
			
			{
				{
					atker.ChangeState (PlStateEnum.Grapple);
					deffer.NextState = PlStateEnum.Grapple;
					
					atker.grappleType = GrappleTypeEnum.Back_OnCorner_Atk;
					deffer.grappleType = GrappleTypeEnum.Back_OnCorner_Def;
					
					atker.animator.ReqBasicAnm (BasicSkillEnum.PutOnCorner_Back, true, def_pl_idx);
					
					Ring.inst.PostUse[corner] = deffer.PlIdx;
					atker.avalancheSkillSlot = skill_slot;
				}
			}
			break;
			
		default:
			{

				atker.animator.ReqSlotAnm (skill_slot, true, def_pl_idx, true);

				MatchEvaluation.inst.SkillHit (atk_pl_idx, skill_slot);
				atker.lastSkillHit = true;
				
				MatchEvaluation.inst.PlResult [atk_pl_idx].cornerGrappleAtkCnt_ExceptAvalanche ++;
			}

			break;
		}
	}

	/// <summary>
	/// Percentage roll that passes when rt is larger than a draw from MatchRandom.Range(0, 100).
	/// The draw happens before the MatchMain check, so each call uses one random value even when it
	/// returns false without a match.
	/// </summary>
	public static bool mRate100Check (int rt)
	{
		int f = MatchRandom.Range (0, 100);

		if (MatchMain.GetInst () == null) {
			return false;
		}

		if (rt > f) {
			return true;
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// Solves -dest_height = v0*frm + g*frm*frm/2 for g. Example: v0 0.5, dest_height 0 and frm 10
	/// give g = 2*(0 - 5)/100 = -0.1. frm must not be 0.
	/// </summary>
	public static float CalcProperGravity(float v0, float dest_height, int frm)
	{
		// 求める重力加速度
		float cg_r = (2.0f * (-dest_height - (v0 * frm))) / ((float)frm * (float)frm);
		return cg_r;
	}
	
	/// <summary>
	/// Fills output with the per-frame velocities v0, v0 + g, v0 + 2g and so on, using the gravity
	/// from CalcProperGravity.
	/// </summary>
	public static void MakemFreeFallVelTable(float[] output, float v0, float dest_height, int frame)
	{
		float g = CalcProperGravity (v0, dest_height, frame);

		float u1 = v0;

		for (int i = 0; i < frame; i ++) {
			
			// At most 512 entries are written, so output needs Min(frame, 512) slots; later frames
			// are left unfilled.
			if (i >= 512) {
				break;
			}

			output [i] = u1;

			u1 = u1 + g;
		}
	}
	
	/// <summary>
	/// Returns the attack collision centre relative to the player in dot units. Form centre offsets
	/// are added up to and including the first form flagged StrikingAtkCheck. The collision offset,
	/// rotated by the animation's angle, is then added. Y is negated on the way in, and
	/// right-facing directions are mirrored.
	/// </summary>
	public static Vector2 GetAttackColRelativePos (SkillData sd, int anm_idx, PlDirEnum pl_dir)
	{
		WrestlerAnmData wad = sd.anmData [anm_idx];
		Vector2 ret = Vector2.zero;
		{
			// When no form has the flag, all formNum forms are summed.
			for (int i = 0; i < wad.formNum; i ++) {
				FormDispInfo fdi = wad.formDispList [i];
				ret.x += fdi.centerPos.x * Player.ONE_METER_DOT_NUM;
				ret.y -= fdi.centerPos.y * Player.ONE_METER_DOT_NUM;
				
				if ((fdi.flags & FormDispInfo.FormDispFlags.StrikingAtkCheck) != FormDispInfo.FormDispFlags.None) {
					break;
				}
			}
			
		}
		
		float ang = wad.atkColAng;
		Vector3 p1 = new Vector3 (wad.atkColPos.x * Player.ONE_METER_DOT_NUM, -wad.atkColPos.y * Player.ONE_METER_DOT_NUM, 0.0f);
		
		// The right-facing directions (Right, RightUp, RightDown) mirror on X, including the angle, as
		// the forms do (FormAnimator, UpdateForm).
		if (((int)pl_dir) >= (int)PlDirEnum.Right) {
			ret.x *= -1.0f;
			p1.x *= -1.0f;
			ang *= -1.0f;
		}
		
		// Rotation is about -Z, so a positive angle turns the other way from a standard +Z
		// rotation; IsAttackHit uses the same axis.
		Quaternion rot = Quaternion.AngleAxis (ang, new Vector3 (0.0f, 0.0f, -1.0f));
		
		p1 = rot * p1;

		return new Vector2 (
			ret.x + p1.x,
			ret.y + p1.y
		);
	}

	/// <summary>
	/// Tests whether the defender's position lies inside the attacker's rotated attack box for one
	/// animation entry. The defender's offset is turned into the box's own frame with the opposite
	/// rotation and then compared with an axis-aligned box. As a side effect it places and shows
	/// the attacker's AtkColSpr when one exists.
	/// </summary>
	public static bool IsAttackHit (SkillData sd, int anm_idx, int atk_pl_idx, int def_pl_idx, Vector2 ofs = default(Vector2))
	{
		Player atk = PlayerMan.inst.GetPlObj (atk_pl_idx);
		if (atk == null) {
			return false;
		}
		
		Player def = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (def == null) {
			return false;
		}
		
		WrestlerAnmData wad = sd.anmData [anm_idx];
		
		float ang = wad.atkColAng;
		
		Vector3 p1 = new Vector3 (wad.atkColPos.x * Player.ONE_METER_DOT_NUM, -wad.atkColPos.y * Player.ONE_METER_DOT_NUM, 0.0f);
		
		if (((int)atk.PlDir) >= (int)PlDirEnum.Right) {
			p1.x *= -1.0f;
			ang *= -1.0f;
			ofs.x *= -1.0f;
		}
		
		// atkColSize acts as half-extents: the box spans p1 ± (w, h), and the test below excludes
		// its edges.
		float w = wad.atkColSize.x * Player.ONE_METER_DOT_NUM;
		float h = wad.atkColSize.y * Player.ONE_METER_DOT_NUM;
		
		float x1 = p1.x - w;
		float y1 = p1.y - h;
		
		float x2 = p1.x + w;
		float y2 = p1.y + h;
		
		// ofs moves the attacker's origin and is mirrored with the box for right-facing attackers.
		Vector3 pp = new Vector3 (def.PlPos.x - atk.PlPos.x - ofs.x, def.PlPos.y - atk.PlPos.y - ofs.y, 0.0f);
		// Rotating by -ang undoes the box's rotation, so the defender is tested against the box
		// before it is rotated.
		Quaternion rot = Quaternion.AngleAxis (-ang, new Vector3 (0.0f, 0.0f, -1.0f));
		
		pp = rot * pp;
		
		// The sprite is placed in world space, where the game's y becomes Unity's z and PlPos.z is
		// the height; in the ring the height is fixed at 1.
		if (atk.AtkColSpr) {
			Quaternion rot_now = Quaternion.AngleAxis (ang, new Vector3 (0.0f, 0.0f, -1.0f));
			Vector3 pos_now = rot_now * p1;
			float z = atk.PlPos.z;
			if (atk.Zone == ZoneEnum.InRing) {
				z = 1.0f;
			}
			atk.AtkColSpr.transform.position = new Vector3 (atk.PlPos.x + pos_now.x, z, atk.PlPos.y + pos_now.y);
			// The sprite is scaled by the full box size divided by 0.01.
			float sx = ((w * 2) / 0.01f);
			float sy = ((h * 2) / 0.01f);
			atk.AtkColSpr.transform.localScale = new Vector3 (sx, sy, 1.0f);
			atk.AtkColSpr.transform.localRotation = Quaternion.AngleAxis (ang, new Vector3 (0.0f, 0.0f, -1.0f));
			atk.AtkColSpr.SetActive (true);
		}
		
		if (pp.x > x1 && pp.x < x2 && pp.y > y1 && pp.y < y2) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Only the low six bits of the first animation entry's hitSE pick the sound; 0 plays nothing.
	/// </summary>
	public static void HitSeCall (int pl_idx, SkillData waza)
	{
		int c = (waza.anmData [0].hitSE) & 0x3f;
		if (c != 0) {
			MatchMisc.PlayMatchSE ((MatchSEEnum)c, 1.0f, pl_idx);
		}
	}
	
	/// <summary>
	/// Picks an index by adding up the percentages in rate_tbl against one draw from
	/// MatchRandom.Range(0, 100). Example: {30, 50, 20} gives 0 for draws 0..29, 1 for 30..79 and 2
	/// above that.
	/// </summary>
	public static int LotOption (int[] rate_tbl)
	{
		int ram = MatchRandom.Range (0, 100);
		int tc = rate_tbl.Length;
		int cnt = 0;
		for (int i = 0; i < tc; i ++) {
			cnt += rate_tbl [i];
			if (ram < cnt) {
				return i;
			}
		}
		// When the table sums to no more than the draw, the last index is returned; an empty table
		// returns -1.
		return tc - 1;
	}

	/// <summary>
	/// Buckets a parameter into 0x1000-wide steps, giving 0..15. Negative values give 0 and
	/// anything from 0xf000 up gives 15; for example 45875 is 11.
	/// </summary>
	public static int GetHealth(float prm)
	{
		if (prm < 0x1000*1) {
			return 0;
		}else if (prm < 0x1000*2) {
			return 1;
		}else if (prm < 0x1000*3) {
			return 2;
		}else if (prm < 0x1000*4) {
			return 3;
		}else if (prm < 0x1000*5) {
			return 4;
		}else if (prm < 0x1000*6) {
			return 5;
		}else if (prm < 0x1000*7) {
			return 6;
		}else if (prm < 0x1000*8) {
			return 7;
		}else if (prm < 0x1000*9) {
			return 8;
		}else if (prm < 0x1000*10) {
			return 9;
		}else if (prm < 0x1000*11) {
			return 10;
		}else if (prm < 0x1000*12) {
			return 11;
		}else if (prm < 0x1000*13) {
			return 12;
		}else if (prm < 0x1000*14) {
			return 13;
		}else if (prm < 0x1000*15) {
			return 14;
		}else{
			return 15;
		}
	}
	
	/// <summary>
	/// These area tests only compare enum values; CenterCross means the horizontal or vertical
	/// centre strip, and the Triangles tests pick corner areas by side.
	/// </summary>
	public static bool IsArea_CenterCross(AreaEnum area)
	{
		if (area == AreaEnum.HCenter || area == AreaEnum.VCenter) {
			return true;
		}
		return false;
	}

	public static bool IsArea_4Triangles(AreaEnum area)
	{
		if (area == AreaEnum.LU || area == AreaEnum.RU ||
		    area == AreaEnum.LD || area == AreaEnum.RD) {
			return true;
		}

		return false;
	}

	public static bool IsArea_LeftTriangles(AreaEnum area)
	{
		if (area == AreaEnum.LU || area == AreaEnum.LD) {
			return true;
		}
		
		return false;
	}

	public static bool IsArea_RightTriangles(AreaEnum area)
	{
		if (area == AreaEnum.RU || area == AreaEnum.RD) {
			return true;
		}
		
		return false;
	}

	public static bool IsArea_UpperTriangles(AreaEnum area)
	{
		if (area == AreaEnum.LU || area == AreaEnum.RU) {
			return true;
		}
		
		return false;
	}
	
	public static bool IsArea_LowerTriangles(AreaEnum area)
	{
		if (area == AreaEnum.LD || area == AreaEnum.RD) {
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Reduces any direction to pure Left or Right and then flips it.
	/// </summary>
	public static PlDirEnum ChangePlayerDirToLRAndReverse(PlDirEnum dir)
	{
		return ReversePlayerDirLR (ChangePlayerDirToLR (dir));
	}

	/// <summary>
	/// The three left-side directions map to Left and the three right-side ones to Right; any other
	/// value, such as Unknown, falls back to Left.
	/// </summary>
	public static PlDirEnum ChangePlayerDirToLR(PlDirEnum dir)
	{
		switch (dir) {
		case PlDirEnum.Left: case PlDirEnum.LeftDown: case PlDirEnum.LeftUp:
			return PlDirEnum.Left;

		case PlDirEnum.Right: case PlDirEnum.RightUp: case PlDirEnum.RightDown:
			return PlDirEnum.Right;

		default:
			return PlDirEnum.Left;
		}
	}

	public static Player.PlLRDirEnum GetPlayerDirLR(PlDirEnum dir)
	{
		switch (dir) {
		case PlDirEnum.Left: case PlDirEnum.LeftDown: case PlDirEnum.LeftUp:
			return Player.PlLRDirEnum.Left;

		case PlDirEnum.Right: case PlDirEnum.RightUp: case PlDirEnum.RightDown:
			return Player.PlLRDirEnum.Right;
			
		default:
			return Player.PlLRDirEnum.Left;
		}
	}

	/// <summary>
	/// Indexed by the direction's integer value; ReversePlayerDirLR reads it with no bounds check,
	/// so only the six defined directions are valid input.
	/// </summary>
	static PlDirEnum[] rev_lr_tbl = new PlDirEnum[]{
		PlDirEnum.Right,
		PlDirEnum.RightDown,
		PlDirEnum.RightUp,
		PlDirEnum.Left,
		PlDirEnum.LeftUp,
		PlDirEnum.LeftDown
	};

	public static PlDirEnum ReversePlayerDirLR(PlDirEnum dir)
	{
		return rev_lr_tbl [(int)dir];
	}

	/// <summary>
	/// Second reversal table with the same indexing; its up and down entries are in a different
	/// order from rev_lr_tbl, so the two give different results for diagonal directions.
	/// </summary>
	static PlDirEnum[] rev_tbl = new PlDirEnum[]{
		PlDirEnum.Right,
		PlDirEnum.RightUp,
		PlDirEnum.RightDown,
		PlDirEnum.Left,
		PlDirEnum.LeftDown,
		PlDirEnum.LeftUp
	};
	
	public static PlDirEnum ReversePlayerDir(PlDirEnum dir)
	{
		return rev_tbl [(int)dir];
	}

	/// <summary>
	/// True when pl1, walking in the ring within 0.5625 of its target, can grapple pl2 standing on
	/// the apron. Both must allow grappling and be different players. Cage rings never allow it,
	/// and with a horizontal runway the RU area around the ring is excluded.
	/// </summary>
	public static bool IsPossibleToGrapple_InRingAndApron (int pl1_idx, int pl2_idx)
	{
		VenueSetting vs = Ring.inst.venueSetting;
		if (vs.ringKind == RingKind.Cage) {
			return false;
		}

		if (pl1_idx == pl2_idx) {
			return false;
		}

		Player pl1 = PlayerMan.inst.GetPlObj (pl1_idx);
		Player pl2 = PlayerMan.inst.GetPlObj (pl2_idx);

		if (pl1 == null || pl2 == null) {
			return false;
		}

		if (pl1.Zone != ZoneEnum.InRing) {
			return false;
		}

		if (pl2.Zone != ZoneEnum.Apron) {
			return false;
		}

		if (pl1.isPossibleToGrapple == false) {
			return false;
		}

		if (pl2.isPossibleToGrapple == false) {
			return false;
		}

		if (pl1.State != PlStateEnum.Walk) {
			return false;
		}

		// DistanceToTarget is pl1's distance to its own target, which need not be pl2.
		if (pl1.DistanceToTarget > 0.56249994f) {
			return false;
		}

		if (vs.runwayKind == RunwayKindEnum.Horizontal) {
			AreaEnum area = Ring.inst.GetColAreaInRhombus_AroundRing (pl1.PlPos);
			if (area == AreaEnum.RU) {
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Returns the out-of-ring zone index the attacker can dive into, or -1. It needs the dive slot
	/// equipped, a ring that is not a cage, a non-centre area of the octagon, an enemy in that
	/// area's outside zone, a position within 0.0208 of the octagon edge, and the pad pushed toward
	/// the outside for that area.
	/// </summary>
	public static int IsPossibleToDive_FromInRingToOutOfRing(int atk_pl_idx)
	{
		VenueSetting vs = Ring.inst.venueSetting;
		if (vs.ringKind == RingKind.Cage) {
			return -1;
		}

		Player atk = PlayerMan.inst.GetPlObj (atk_pl_idx);
		if (atk == null) {
			return -1;
		}

		if (atk.mEquExistCehck (SkillSlotEnum.DiveFromNearRopeToOutOfRing) == false) {
			return -1;
		}

		AreaEnum area = Ring.inst.GetColAreaInOctagon_InRing (atk.PlPos);
		if (area == AreaEnum.HCenter || area == AreaEnum.VCenter) {
			return -1;
		}

		// EnemyOutZone is indexed by the area value; a negative entry means no enemy is outside on
		// that side.
		int zone = atk.EnemyOutZone[(int)area];
		if (zone < 0) {
			return -1;
		}

		if (Ring.inst.TestCollision_OctagonEdge_InRing (0.020833332f, atk.PlPos) == false) {
			return -1;
		}

		if (GamePadMan.IsMatchDirKey (atk.padOn, MatchData.DirKey_ToOutside [(int)area]) == false) {
			return -1;
		}

		return zone;
	}

	/// <summary>
	/// Names the corner side of an apron position by exact float equality with the apron octagon's
	/// x2/x3 and y2/y3 edges. When both x and y match, the y test runs last and wins; positions on
	/// neither edge, or in other areas, return Unknown.
	/// </summary>
	public static ApronCornerSidePosEnum GetCornerSidePosInApron (float x, float y)
	{
		ApronCornerSidePosEnum ret = ApronCornerSidePosEnum.Unknown;

		AreaEnum area = Ring.inst.GetColAreaInRhombus_Apron (x, y);
		
		switch (area) {
		case AreaEnum.LU:
			if (x == Ring.inst.ApronCol_Octagon.x2) {
				ret = ApronCornerSidePosEnum.UpCorner_L;
			}

			if (y == Ring.inst.ApronCol_Octagon.y2) {
				ret = ApronCornerSidePosEnum.LeftCorner_U;
			}
			break;
			
		case AreaEnum.RU:
			if (x == Ring.inst.ApronCol_Octagon.x3) {
				ret = ApronCornerSidePosEnum.UpCorner_R;
			}
			
			if (y == Ring.inst.ApronCol_Octagon.y2) {
				ret = ApronCornerSidePosEnum.RightCorner_U;
			}
			break;
			
		case AreaEnum.LD:
			if (x == Ring.inst.ApronCol_Octagon.x2) {
				ret = ApronCornerSidePosEnum.DownCorner_L;
			}
			
			if (y == Ring.inst.ApronCol_Octagon.y3) {
				ret = ApronCornerSidePosEnum.LeftCorner_D;
			}
			break;
			
		case AreaEnum.RD:
			if (x == Ring.inst.ApronCol_Octagon.x3) {
				ret = ApronCornerSidePosEnum.DownCorner_R;
			}
			
			if (y == Ring.inst.ApronCol_Octagon.y3) {
				ret = ApronCornerSidePosEnum.RightCorner_D;
			}
			break;	
		}

		return ret;
	}

	/// <summary>
	/// Same step table as GetExchangeOfStrikingDamageMdf, but on raw values divided by 65535.
	/// Example: attacker 50000 against defender 10000 is a gap of about 0.61 with the attacker
	/// higher, so it returns 0.33.
	/// </summary>
	public static float CalcDmgMdf(float atk_hp , float def_hp)
	{
		float ret = 1.0f;

		float hp_rate = Mathf.Abs (atk_hp - def_hp)/65535.0f;

		if (hp_rate < 0.20f) {
			ret = 1.0f;
		} else if(atk_hp > def_hp){
			if (hp_rate >= 0.8f) {
				ret = 0.25f;
			} else if (hp_rate >= 0.6f) {
				ret = 0.33f;
			} else if (hp_rate >= 0.4f) {
				ret = 0.5f;
			} else {
				ret = 0.8f;	
			}
		}else{
			if (hp_rate >= 0.8f) {
				ret = 4.0f;
			} else if (hp_rate >= 0.6f) {
				ret = 3.0f;
			} else if (hp_rate >= 0.4f) {
				ret = 2.0f;
			} else {
				ret = 1.2f;	
			}
		}

		return ret;
	}

	/// <summary>
	/// Angle offsets in degrees indexed by the area value from GetColAreaInRhombus_AroundRing; it
	/// holds seven entries, so area values must stay below 7.
	/// </summary>
	static float[] _pang = new float[]{

		0.0f,
		0.0f,
		0.0f,
		90.0f,
		270.0f,
		180.0f,
		0.0f
	};

	/// <summary>
	/// Atan2 plus 180 gives 0..360 for the attacker's bearing from the defender, and the area
	/// offset is then added. Example: attacker directly at +x gives 0 + 180 = 180, then an area
	/// with offset 90 gives 270.
	/// </summary>
	public static float CheckRunAtkAngle(Vector2 atk_pos, Vector2 def_pos)		// どっち側から走ってきたか
	{
		float deg = Mathf.Atan2 (atk_pos.y - def_pos.y , atk_pos.x - def_pos.x) * (180.0f / Mathf.PI);
		
		deg += 180.0f;
		AreaEnum area = Ring.inst.GetColAreaInRhombus_AroundRing (def_pos);

		deg += _pang [(int)area];
	

		// One subtraction is enough, because the sum is at most 360 + 270 = 630.
		if (deg >= 360.0f) {
			deg -= 360.0f;
		}
		
		return deg;
	}

	/// <summary>
	/// Turns a vector into one of the six directions by its Atan2 angle plus 180, so +x gives 180
	/// (Right) and -x gives 360 (Left).
	/// </summary>
	public static PlDirEnum DirVecToPlDir(Vector2 v)
	{
		// Vectors shorter than 0.0001 have no usable angle and return Unknown.
		if (v.magnitude < 0.0001f) {
			return PlDirEnum.Unknown;
		}

		var a = Mathf.Atan2 (v.y, v.x) * (180.0f / Mathf.PI);
		a += 180.0f;

		// The Right and Left ranges are checked first; any angle none of the ranges take,
		// including the gaps next to them, ends up as LeftDown.
		if (a > 140.0f && a < 220.0f) {
			return PlDirEnum.Right;
		}else if (a > 320.0f || a < 40.0f) {
			return PlDirEnum.Left;
		}else if (a >= 225.0f && a <= 270.0f) {
			return PlDirEnum.RightUp;
		}else if (a >= 270.0f && a <= 315.0f) {
			return PlDirEnum.LeftUp;
		}else if (a >= 90.0f && a <= 135.0f) {
			return PlDirEnum.RightDown;
		}else{
			return PlDirEnum.LeftDown;
		}
	}

	/// <summary>
	/// True for the four striking skill types that can open an exchange of strikes.
	/// </summary>
	public static bool IsExchangeOfStrikingStartSkill (SkillData sd)
	{
		if (sd.skillType == SkillTypeEnum.Striking ||
		    sd.skillType == SkillTypeEnum.Shooting ||
		    sd.skillType == SkillTypeEnum.RoughStriking ||
		    sd.skillType == SkillTypeEnum.ValeTudoStriking) {
			return true;
		}

		
		return false;
	}

	/// <summary>
	/// Decides whether a striking skill opens an exchange of strikes and in which phase. It needs
	/// the setting switched on, no S1 rule, both players in the ring with hasRight and the exchange
	/// trait, a striking skill, and both gauges at 500 or more. Beggining is returned when both
	/// have over 10% HP, and Late otherwise.
	/// </summary>
	public static ExchangeOfStrikingKindEnum IsStartExchangeOfStriking
		(SkillData sd, int atk_pl_idx,int def_pl_idx)
	{
		MatchSetting ms = GlobalWork.inst.MatchSetting;
		if (ms.isS1Rule) {
			return ExchangeOfStrikingKindEnum.NotHappen;
		}

		if (ms.isExchangeOfStriking == false) {
			return ExchangeOfStrikingKindEnum.NotHappen;
		}

		Player atker = PlayerMan.inst.GetPlObj (atk_pl_idx);
		if (atker == null) {
			return ExchangeOfStrikingKindEnum.NotHappen;
		}

		Player deffer = PlayerMan.inst.GetPlObj (def_pl_idx);
		if (deffer == null) {
			return ExchangeOfStrikingKindEnum.NotHappen;
		}


		if (atker.Zone != ZoneEnum.InRing || deffer.Zone != ZoneEnum.InRing) {
			return ExchangeOfStrikingKindEnum.NotHappen;
		}

		if (atker.hasRight == false || deffer.hasRight == false) {
			return ExchangeOfStrikingKindEnum.NotHappen;
		}

		if (atker.WresParam.exchangeOfStriking == false || deffer.WresParam.exchangeOfStriking == false) {
			return ExchangeOfStrikingKindEnum.NotHappen;
		}

		if (IsExchangeOfStrikingStartSkill (sd) == false) {
			return ExchangeOfStrikingKindEnum.NotHappen;
		}

		// The gauge checks come after the cheaper flag tests; either gauge below 500 blocks the
		// exchange.
		if (atker.ExchangeOfStrikingGauge < 500.0f) {
			return ExchangeOfStrikingKindEnum.NotHappen;
		}

		if (deffer.ExchangeOfStrikingGauge < 500.0f) {
			return ExchangeOfStrikingKindEnum.NotHappen;
		}

		// Example: HP 6000 is about 0.092 of 65535, so if either player is that low the result is
		// Late.
		float rate1 = atker.HP / 65535.0f;
		float rate2 = deffer.HP / 65535.0f;

		if (rate1 > 0.1f &&
		    rate2 > 0.1f) {
			return ExchangeOfStrikingKindEnum.Beggining;
		} else {
			return ExchangeOfStrikingKindEnum.Late;
		}
	}

	/// <summary>
	/// During a fast-forwarded match, sounds are skipped once the fade has finished except on every
	/// 20th match frame. While the fade is still running, every request plays.
	/// </summary>
	public static void PlayMatchSE(MatchSEEnum seid , float vol , int pl_idx)
	{
		if (MatchMain.inst != null && MatchMain.inst.isFastForwardMatch) {
			if (Fade.inst.IsFadeFinish () && (MatchMain.inst.MchFrameCnt % 20) != 0) {
				return;
			}
		}

		if (MatchSEPlayer.inst != null) {
			MatchSEPlayer.inst.PlayMatchSE (seid, vol, pl_idx);
		}
	}

	/// <summary>
	/// Same fast-forward thinning as PlayMatchSE, for referee sounds.
	/// </summary>
	public static void PlayRefereeSE(MatchSEEnum seid)
	{
		MatchMain main = MatchMain.GetInst ();
		if (main != null && main.isFastForwardMatch) {
			if (Fade.inst.IsFadeFinish () && (main.MchFrameCnt % 20) != 0) {
				return;
			}
		}
		
		if (MatchSEPlayer.inst != null) {
			MatchSEPlayer.inst.PlayRefereeSE (seid);
		}
	}

	/// <summary>
	/// Vibration is allowed only when the option is on, the player uses a pad, and no more than two
	/// awake players across the eight slots use pads.
	/// </summary>
	public static bool IsVibratePad(int pl_idx)
	{
		SaveData save = SaveData.GetInst ();
		if (save.optionSettings.vibration == false) {
			return false;
		}

		Player pl = PlayerMan.inst.GetPlObj (pl_idx);
		if (pl == null) {
			return false;
		}

		if (pl.plController.kind != PlayerControllerKind.Pad) {
			return false;
		}

		int pad_n = 0;

		// Sleeping and empty slots are not counted, so a pad player who is asleep does not block
		// vibration for others.
		for (int i = 0; i < 8; i++) {
			Player obj = PlayerMan.inst.GetPlObj(i);
			if (obj == null) {
				continue;
			}
			if (obj.isSleep) {
				continue;
			}
			if (obj.plController.kind == PlayerControllerKind.Pad) {
				pad_n ++;
			}
		}

		// The count includes pl_idx itself, so this allows at most one other awake pad player.
		if (pad_n <= 2) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Grapple slots searched in this order by GetOkiteYaburiSkillSlot; the loops there are fixed
	/// at five, matching this array's length.
	/// </summary>
	static SkillSlotEnum[] slot_list_okiteyaburi = new SkillSlotEnum[]{
		SkillSlotEnum.Grapple_B_D ,
		SkillSlotEnum.Grapple_B_LR,
		SkillSlotEnum.Grapple_B_U ,
		SkillSlotEnum.Grapple_B ,
		SkillSlotEnum.Grapple_XA
	};

	/// <summary>
	/// Picks the first listed slot holding a critical move, then the first holding a special move,
	/// and otherwise Grapple_B_D.
	/// </summary>
	public static SkillSlotEnum GetOkiteYaburiSkillSlot(int pl_idx)
	{
		Player pl = PlayerMan.inst.GetPlObj (pl_idx);
		if (pl == null) {
			// A missing player gets Grapple_B, not the Grapple_B_D fallback used below.
			return SkillSlotEnum.Grapple_B;
		}

		//　クリムゥブ
		for (int i = 0; i < 5; i ++) {
			SkillSlotEnum slot = slot_list_okiteyaburi [i];
			if (pl.WresParam.skillAttr [(int)slot] == SkillSlotAttr.CriticalMove) {
				return slot;
			}
		}

		//　技ぬぎゃあモーション
		for (int i = 0; i < 5; i ++) {
			SkillSlotEnum slot = slot_list_okiteyaburi [i];
			if (pl.WresParam.skillAttr [(int)slot] == SkillSlotAttr.SpecialMove) {
				return slot;
			}
		}

		return SkillSlotEnum.Grapple_B_D;
	}


	/// <summary>
	/// Returns the index of the first awake player whose state marks side-corner occupancy, or who
	/// is in a corner grapple, or -1 when none does. The result does not depend on which corner c
	/// names.
	/// </summary>
	public static int GetPlayer_OccupyingSideCorner(SideCornerPostEnum c)
	{
		for (int i = 0; i < 8; i++) {
			Player pl = PlayerMan.inst.GetPlObj(i);
			if (pl == null) {
				continue;
			}
			if (pl.isSleep) {
				continue;
			}

			PlayerStatusData pst = PlayerStatusDataMan.GetPlayerStatusData(pl.State);

			if (pst.isOccupySideCorner) {
				return i;
			}

			if (pl.State == PlStateEnum.Grapple &&
			    pl.grappleType == GrappleTypeEnum.Corner) {
				return i;
			}
		}

		return -1;
	}

	/// <summary>
	/// Percentage of a 0xffff-scaled value, for example 0xffff gives 100.
	/// </summary>
	public static float GetParamRate(float prm)
	{
		float ret = prm / (0xffff) * 100.0f;
		
		return ret;
	}
	
	/// <summary>
	/// Picks one of the six directions from p0 toward p1. The movement counts as up or down when
	/// |y| is more than |x| / 1.625, and as sideways otherwise; the sign of x then chooses the left
	/// or right half of _WayModifyTbl.
	/// </summary>
	public static PlDirEnum GetForwardPlDir(Vector2 p0, Vector2 p1)
	{
		float x = p1.x - p0.x;
		float y = p1.y - p0.y;


		// 右側か左側か
		int side_idx = 0;
		// x of exactly 0 counts as the right side.
		if (x < 0.0f) {
			x = -x;
			side_idx = 1;
		}

		// mV is 1 for y >= 0, which selects the Up entry, and 0 for y < 0, which selects the Down
		// entry.
		int mV = 1;
		if (y < 0.0f) {
			y = -y;
			mV = 0;
		}

		int way_idx;

		// 上下か横か
		if (y > x / 1.625f) {	// 1.625 calcClush 計算から割り出した値らしい
			if (mV == 1) {
				way_idx = 2;
			}else{
				way_idx = 0;
			}
		}else{
			way_idx = 1;
		}

		// Example: (2, 1) fails the vertical test because 1 < 2/1.625, so it gives index 1 + 3 =
		// Right; (1, 2) passes with mV 1 and gives index 5, RightUp.
		if (side_idx == 0) {
			way_idx = way_idx + 3;
		}

		return _WayModifyTbl [way_idx];

	}

	/// <summary>
	/// True when any awake player targeting pl_idx is starting or in a flight toward the ring or
	/// out of the ring.
	/// </summary>
	public static bool IsSomeoneDiving(int pl_idx)
	{
		for (int i = 0; i < 8; i ++) {
			Player pl = PlayerMan.inst.GetPlObj(i);
			if (pl == null) {
				continue;
			}
			if (pl.isSleep) {
				continue;
			}

			if (pl.TargetPlIdx != pl_idx) {
				continue;
			}

			if (pl.State == PlStateEnum.StartFly_ToRing ||
			    pl.State == PlStateEnum.Flying_ToRing ||
			    pl.State == PlStateEnum.StartFly_ToOutOfRing ||
			    pl.State == PlStateEnum.Flying_ToOutOfRing) {
				return true;
			}
		}
		return false;
	}
}
