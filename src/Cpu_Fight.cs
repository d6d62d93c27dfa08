/*
 * Simulates a CPU-only match between a blue and a red corner and writes the aftermath back into
 * the stored wrestler data. GetCPUMatchResult is the entry point. Init_Wrestler fills static
 * per-corner arrays and wrestler lists. A loop then plays one exchange per pass: pick the
 * attacking corner, the attacker and a move, compare attack and defense points, test for a finish,
 * then apply part damage, bleeding, recovery and rotation. It ends when a critical move lands or
 * Check_MatchFinish returns true. PhysicalStrength_Adjustment then shares each corner's remaining
 * durability among its wrestlers, and normal title matches update popularity and the belt; all
 * match state is static and rebuilt per call.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Cpu_Fight : MonoBehaviour
{
    /// <summary>
    /// Consecutive-attack cap read by Set_AttackCorner: once one corner's attack_count reaches 10,
    /// the next turn goes to the other corner.
    /// </summary>
    private const int ATTACK_COUNT_MAX = 10;

    /// <summary>
    /// Indexes every popularity array read here and is passed to the trust and popularity updates,
    /// so callers set it before GetCPUMatchResult.
    /// </summary>
    public static FP_Country host_country = FP_Country.Num;
    /// <summary>
    /// When zero, Init_Wrestler skips the opponent popularity, rank difference and entry-order
    /// trust checks; otherwise match_max - match_count is passed to Match_Order_Trust.
    /// </summary>
    public static int match_max = 0;
    public static int match_count = 0;
    
    /// <summary>
    /// Indexed by (int)CornerSide; the summed Get_FightPoint of the corner feeds
    /// attack_probability, the normal-match finish roll and each wrestler's share of the pool
    /// afterward.
    /// </summary>
    private static float[] attack_value;	//選手全体の攻撃力
    /// <summary>
    /// Durability pool per corner, built in units of 1/256 of HP plus SP, lowered by damage and
    /// raised by recovery, then multiplied by 256 before being shared out.
    /// </summary>
    private static float[] durable_value;	//選手全体の頑丈さ
    private static float[] attack_probability; //攻撃率
    /// <summary>
    /// Counts consecutive attacking turns; whenever one corner wins the roll, the other corner's
    /// counter is zeroed.
    /// </summary>
    private static int[] attack_count;	//何回攻撃側になったかのカウント
    /// <summary>
    /// Position in wrestler[corner] of the next attacker; Update_Count wraps it back to 0 at the
    /// end of the list.
    /// </summary>
    private static int[] attack_order;	//選手の攻撃順番
    private static int[] defense_order;	//選手の防御順番

    /// <summary>
    /// Each list is sorted by wrestlerID, and its positions line up with those in before_wrestler.
    /// </summary>
    private static List<Cpu_FightWrestler>[] wrestler = new List<Cpu_FightWrestler>[2]; //試合に出場する選手
    /// <summary>
    /// Snapshot copies taken after sorting; Get_Finish_Wrestler reads them to pull end values back
    /// toward, and cap them at, the starting values.
    /// </summary>
    private static List<Cpu_FightWrestler>[] before_wrestler = new List<Cpu_FightWrestler>[2]; //試合の最初の選手データ


    private static Cpu_FightWrestler attack_wrestler;	//攻撃選手
    private static Cpu_FightWrestler defense_wrestler;	//防御選手

    private static CornerSide attack_corner;	//攻撃陣営
    /// <summary>
    /// Incremented before Attack_Point runs, so the first exchange passes 1 to Get_BreathPoint.
    /// </summary>
    private static int move_count;	//何手目？
    /// <summary>
    /// Set when attack minus defense is negative; the next Set_AttackCorner call clears it and
    /// flips attack_corner.
    /// </summary>
    private static bool flg_change_phase;	//技力のないコーナーになった時true
    /// <summary>
    /// Set only by the draw branch of Check_MatchFinish, and checked after distribution to return
    /// Draw.
    /// </summary>
    private static bool flg_draw;	//引き分けの時true
    /// <summary>
    /// Set when Check_Critical succeeds; Match_Lose_Distribution then gives the finished wrestler a
    /// zero share.
    /// </summary>
    private static bool flg_critical;	//ピンチの時はtrue
    private static SkillInfo attack_move;	//使ってくる技

    /// <summary>
    /// Found in Init_Wrestler for title matches and read by UpdateChampion_Normal to choose between
    /// a defense and a change of holder.
    /// </summary>
    private static CornerSide champion_corner;	//タイトルホルダーのいるコーナー（いなければUnknown）

    //初期化(引数は選択した試合）
    static void Init_Wrestler(FP_MatchData match_data, int tournament_title_id, FP_MatchKind match_kind)
    {
        // Every array and list is recreated and every flag cleared here. attack_corner is not
        // reset, but the first Set_AttackCorner call never reads it, because the counters and
        // flg_change_phase start cleared.
        FP_ProgressData fpd = FP_ProgressData.GetCurrent();

        attack_value = new float[2];
        attack_probability = new float[2];
        durable_value = new float[2];
        attack_count = new int[2];
        attack_order = new int[2];
        defense_order = new int[2];
        for (int i = 0; i < 2; i++)
        {
            wrestler[i] = new List<Cpu_FightWrestler>();
            before_wrestler[i] = new List<Cpu_FightWrestler>();
        }
        move_count = 0;
        flg_change_phase = false;
        flg_draw = false;
        flg_critical = false;

        Cpu_FightWrestler fw = new Cpu_FightWrestler();
        WrestlerParam param = new WrestlerParam();

        champion_corner = CornerSide.Unknown;

        //タイトル試合の場合、アクティブなタイトルホルダーを探す
        if (match_data.title_id != -1)
        {
            // The first corner whose entrant list matches the belt's current champion becomes
            // champion_corner; if none matches it stays Unknown.
            FP_BeltData champion_belt = fpd.org_belt[match_data.title_id];

            for (CornerSide side = CornerSide.Blue; side < (CornerSide)2; side++)
            {
                WrestlerID[] champion_ids = match_data.GetWrestlerIDList(side);

                //誰か参加選手にチャンピオンがいた場合は終了
                if (champion_belt.data.IsMatchCurrentChampion(champion_ids))
                {
                    champion_corner = side;
                    break;
                }
            }

        }

        
        //選出した選手の人気度を調整
        if (match_kind == FP_MatchKind.Normal)
        {
            // Normal matches adjust popularity before any trust or stats are read below.
            FP_ParamUtil.ChangePopularity_NoDefensiveMatch_Normal(match_data, host_country);
        }

        //試合に出場する選手情報入力
        for (int i = 0; i < 2; i++)
        {
            // Each corner has four entry slots. Empty slots hold WrestlerID.Invalid and are
            // skipped, so a corner can end with zero to four wrestlers.
            for (int j = 0; j < 4; j++)
            {
                FP_WrestlerEntryData entry_data = match_data.corner[i, j];
                if (entry_data.wrestlerID == WrestlerID.Invalid)
                    continue;

                fw = new Cpu_FightWrestler();

                fw.wrestlerID = entry_data.wrestlerID;
                FP_WrestlerData fighter_data = fpd.GetFPWrestlerData(fw.wrestlerID);

                //タイトルホルダー/それに挑戦する選手の場合、信頼度が低くなる
                if (match_data.title_id != -1)
                {
                    //初期想定：アクティブなタイトルホルダーなし　→　挑戦側はその試合で信頼度アップ
                    if (champion_corner == CornerSide.Unknown)
                    {
                        fighter_data.AddTrust(5, false);
                    }

                    //ホルダー→信頼度＋１　　ホルダー以外→信頼度＋５
                    if (champion_corner == (CornerSide)i)
                    {
                        fighter_data.AddTrust(1, false);
                    }
                    else
                    {
                        fighter_data.AddTrust(5, false);
                    }
                }

                //トーナメントの場合はスポットなので、信頼度＋５
                if (tournament_title_id != -1)
                {
                    // Tournament entries get +5 trust on top of any title adjustment above.
                    fighter_data.AddTrust(5, false);
                }

                // Slot 0 collects the average host-country popularity of this wrestler's partners
                // and slot 1 that of the opposing corner. Averages use integer division, e.g.
                // partners at 50 and 61 average to 55.
                int[] popularity = new int[2];
                int[] average_count = new int[2];

                //12/20
                //同じコーナー内の選手との仲の良さめり
                for (int k = 0; k < 4; k++)
                {
                    if (j == k)
                        continue;

                    if (match_data.corner[i, k].wrestlerID == WrestlerID.Invalid)
                        continue;

                    FP_WrestlerData parter_data = fpd.GetFPWrestlerData(match_data.corner[i, k].wrestlerID);

                    // Check_Affinity is called with the fighter's own ID on every partner pass, so
                    // a passing check lowers trust once per partner present.
                    if (match_data.Check_Affinity((CornerSide)i, fighter_data.wrestlerID, 100))
                    {
                        fighter_data.AddTrust(-1, false);
                    }

                    popularity[0] += parter_data.popularity[(int)host_country];
                    average_count[0]++;
                }

                if (average_count[0] != 0)
                {
                    popularity[0] = popularity[0] / average_count[0];
                }

                //人気
                if (match_max != 0)
                {
                    // The other corner's index, used for the opponent popularity loop, which only
                    // runs when match_max is nonzero.
                    int other_corner = 0;
                    if (i == 0) other_corner = 1;
                    else other_corner = 0;

                    for (int k = 0; k < 4; k++)
                    {
                        if (match_data.corner[other_corner, k].wrestlerID == WrestlerID.Invalid)
                            continue;

                        FP_WrestlerData enemy_data = fpd.GetFPWrestlerData(match_data.corner[other_corner, k].wrestlerID);

                        popularity[1] += enemy_data.popularity[(int)host_country];
                        average_count[1]++;

                        //同コーナー相手の場合、好感度加算
                        //12/20
                        if (match_data.Check_Affinity((CornerSide)other_corner, fighter_data.wrestlerID, 100))
                        {
                            // As with partners, a passing affinity check adds trust once per
                            // opponent present.
                            fighter_data.AddTrust(2, false);
                        }
                    }

                    if (average_count[1] != 0)
                    {
                        popularity[1] = popularity[1] / average_count[1];
                    }

                    if(average_count[0] != 0 && average_count[1] != 0)
                    {

                        // Partners' average rank minus opponents' average rank. For example, rank
                        // 3 against rank 5 gives -2 and +2 trust, while rank 5 against rank 3
                        // gives +2 and -3 trust.
                        int rank_difference =
                            (int)FP_ProgressData.Get_Rank(popularity[0]) -
                            (int)FP_ProgressData.Get_Rank(popularity[1]);

                        //格上の選手と空気が合わない
                        if(rank_difference <= -2)
                        {
                            fighter_data.AddTrust(2, false);
                        }

                        if(rank_difference >= 2)
                        {
                            fighter_data.AddTrust(-3, false);
                        }

                        //入場順にコンプレックス
                        fighter_data.Match_Order_Trust(host_country, (match_max - match_count));

                        //自分の得意ファイトスタイルの下層の選手の場合、軽い拒否
                    }
                }

                // A style rank of 2 or more for this match's style costs 2 trust.
                if(fighter_data.GetStyleRank(match_data.matchSetting.matchStyle) >= 2)
                {
                    fighter_data.AddTrust(-2,false);
                }

                //選手の調子チェック
                fighter_data.Check_WrestlerCondition();

                // Stored percentages 0..100 are scaled to a 0..65535 range, e.g. hp 80 gives
                // 52428. parts_hp indices 0..3 are neck, arm, waist and leg, the same order used
                // by Set_JointDamege and Set_MainWrestler_Data.
                fw.HP = 65535 * (fighter_data.hp / 100f);
                fw.SP = 65535 * (fighter_data.ep / 100f);
                fw.HP_Neck = 65535 * (fighter_data.parts_hp[0] / 100f);
                fw.HP_Arm = 65535 * (fighter_data.parts_hp[1] / 100f);
                fw.HP_Waist = 65535 * (fighter_data.parts_hp[2] / 100f);
                fw.HP_Leg = 65535 * (fighter_data.parts_hp[3] / 100f);
                // EP is summed from the database parameters, while param, which every attack and
                // defense sum reads, comes from the facility-adjusted lookup.
                param = DataBase.GetWrestlerParam(fw.wrestlerID).Clone();
                fw.EP = EditPointTbl.CalcEditPointSum(param);

                fw.param = FacilityData.GetWrestlerParam_AppliedFacilityEffects(fw.wrestlerID);

                //頑丈さ
                durable_value[i] += ((fw.HP + 1) / 256) + ((fw.SP + 1) / 256);
                //攻撃力
                attack_value[i] += Cpu_FightData.Get_FightPoint(fw);

                //選手送致
                wrestler[i].Add(fw);

            }

            // Sorting by wrestlerID fixes the rotation order for attack_order and defense_order,
            // and the position each wrestler keeps for the rest of the match.
            wrestler[i].Sort((a, b) => (int)a.wrestlerID - (int)b.wrestlerID);

            for (int j = 0; j < wrestler[i].Count; j++)
            {
                Cpu_FightWrestler fw_copy = new Cpu_FightWrestler();
                // Copies are made after sorting, so before_wrestler[i][j] holds the starting state
                // of wrestler[i][j].
                fw_copy.copy(wrestler[i][j]);
                before_wrestler[i].Add(fw_copy);
            }

        }
        //攻撃率計算
        for(int i = 0; i < 2; i++)
        {
            // Both corners share one denominator, so the two percentages sum to 100, e.g. attack
            // values 300 and 100 give 75 and 25.
            attack_probability[i] = attack_value[i] / (attack_value[0] + attack_value[1]);
            attack_probability[i] = attack_probability[i] * 100;
        }
    }

    //攻撃コーナーの設定
    static void Set_AttackCorner()
    {
        //10回連続で攻撃になった場合、攻撃コーナーを切り替える
        //しかし、このif文が無くても、技力が無くなれば攻撃側が切り替わる
        for(int i = 0; i < 2; i ++)
        {
            // Priority order is the 10-turn cap first, then flg_change_phase, then the random
            // roll; both early returns also clear both counters.
            if (attack_count[i] >= ATTACK_COUNT_MAX)
            {
                if (i == 0)
                    attack_corner = CornerSide.Red;
                else
                    attack_corner = CornerSide.Blue;

                attack_count[0] = 0;
                attack_count[1] = 0;
                return;
            }
        }


        //会場の空気読めていない陣営が攻撃モードになるとき
        if (flg_change_phase)
        {
            flg_change_phase = false;
            if (attack_corner == CornerSide.Blue)
                attack_corner = CornerSide.Red;
            else
                attack_corner = CornerSide.Blue;

            attack_count[0] = 0;
            attack_count[1] = 0;
            return;
        }

        //各陣営の攻撃率（0＝青コーナー）
        float attack_rate = attack_probability[0]; 

        //確率計算
        if (FP_ProgressData.CheckProbability((int)attack_rate))
        {
            // Passing a roll on the blue percentage, truncated to int (e.g. 75.9 becomes 75),
            // gives blue the turn and extends its streak; a failing roll gives red the turn.
            attack_corner = CornerSide.Blue;
            attack_count[0]++;
            attack_count[1] = 0;
        }
        else
        {
            attack_corner = CornerSide.Red;
            attack_count[1]++;
            attack_count[0] = 0;
        }
    }

    //攻撃選手の取得
    static Cpu_FightWrestler Get_AttackWrestler()
    {
        if (wrestler[(int)attack_corner].Count == 0)
        {
            return wrestler[(int)attack_corner][0];
        }

        // Chooses by the corner's rotation position, which Update_Count keeps within the list
        // bounds.
        return wrestler[(int)attack_corner][attack_order[(int)attack_corner]];
    }

    //防御選手の取得
    static Cpu_FightWrestler Get_DefenseWrestler()
    {
        CornerSide defense_corner;

        if (attack_corner == CornerSide.Blue)
            defense_corner = CornerSide.Red;
        else
            defense_corner = CornerSide.Blue;

        if (wrestler[(int)defense_corner].Count == 0)
        {
            return wrestler[(int)defense_corner][0];
        }

        return wrestler[(int)defense_corner][defense_order[(int)defense_corner]];
    }

    //攻撃力算出
    static float Attack_Point()
    {
        float main = 0;
        float sub = 0;
        float point = 0;

        // Sums the move's main and sub attack parameters over the whole attacking corner (up to
        // four wrestlers), not just the attacker.
        for(int i = 0; i< 4; i++)
        {
            if (wrestler[(int)attack_corner].Count <= i)
                break;

            main += wrestler[(int)attack_corner][i].param.atkParam[(int)attack_move.atkPrmType_Main];
            sub += wrestler[(int)attack_corner][i].param.atkParam[(int)attack_move.atkPrmType_Sub];
        }
        // Sub counts half and the total is scaled by 10, e.g. main 120 and sub 60 give 1500 before
        // the attacker's injury, stamina and mental multipliers.
        point = ((main + (sub / 2)) * 10);

        //負傷具合
        point *= Cpu_FightData.Get_JointDamege(attack_wrestler);


        //スタミナ(百分率)
        point *= Cpu_FightData.Get_BreathPoint(attack_wrestler, move_count);

        //メンタル
        point *= Cpu_FightData.Get_MentalStrength(attack_wrestler);
        

        // Flooring keeps the point whole for the damage subtraction in the turn loop.
        return Mathf.Floor(point);
    }

    //技がクリティカル技かどうか判定
    static bool Check_Critical()
    {
        //技の時の判定
        if ((attack_move.flags & SkillData.SkillFlags.Critical_CriticalMove) == 0)
        {
            //動作が止まっているかどうかの確認
            if (attack_wrestler.param.criticalType != CriticalTypeEnum.None)
                return false;

            // A branch that reaches its roll returns true only when CheckProbability(1) passes;
            // every other path through this method returns false.
            if (!FP_ProgressData.CheckProbability(1))
                return false;

            return true;
        }

        //ストライキング技の時
        if ((attack_move.flags & SkillData.SkillFlags.Critical_Striking) == 0)
        {
            //動作が止まっているかどうかの確認
            if (attack_wrestler.param.criticalType != CriticalTypeEnum.Striking)
                return false;

            if (!FP_ProgressData.CheckProbability(1))
                return false;

            return true;
        }

        //スープレックス技の時
        if ((attack_move.flags & SkillData.SkillFlags.Critical_Suplex) == 0)
        {
            //動作が止まっているかどうかの確認
            if (attack_wrestler.param.criticalType != CriticalTypeEnum.Suplex)
                return false;

            if (!FP_ProgressData.CheckProbability(1))
                return false;

            return true;
        }

        //サブミッション技の時
        if ((attack_move.flags & SkillData.SkillFlags.Critical_Submission) == 0)
        {
            //動作が止まっているかどうかの確認
            if (attack_wrestler.param.criticalType != CriticalTypeEnum.Submission)
                return false;

            if (!FP_ProgressData.CheckProbability(1))
                return false;

            return true;
        }

        //パワー技の時
        if ((attack_move.flags & SkillData.SkillFlags.Critical_Power) == 0)
        {
            //動作が止まっているかどうかの確認
            if (attack_wrestler.param.criticalType != CriticalTypeEnum.Power)
                return false;

            if (!FP_ProgressData.CheckProbability(1))
                return false;

            return true;
        }

        //テクニック技の時
        if ((attack_move.flags & SkillData.SkillFlags.Critical_Technique) == 0)
        {
            //動作が止まっているかどうかの確認
            if (attack_wrestler.param.criticalType != CriticalTypeEnum.Technique)
                return false;

            if (!FP_ProgressData.CheckProbability(1))
                return false;

            return true;
        }

        return false;
    }

    //防御力算出
    static float Defense_Point()
    {
        float main = 0;
        float sub = 0;
        float point = 0;

        CornerSide defense_corner;

        if (attack_corner == CornerSide.Blue)
            defense_corner = CornerSide.Red;
        else
            defense_corner = CornerSide.Blue;

        // Defense values come from atkParam at the move's defPrmType indices and are summed over
        // the whole defending corner.
        for (int i = 0; i < 4; i++)
        {
            if (wrestler[(int)defense_corner].Count <= i)
                break;

            main += wrestler[(int)defense_corner][i].param.atkParam[(int)attack_move.defPrmType_Main];
            sub += wrestler[(int)defense_corner][i].param.atkParam[(int)attack_move.defPrmType_Sub];
        }
        // Same shape as Attack_Point, with a factor of 7 and no condition multipliers. Main 120
        // and sub 60 give 1050, so equal stats favour the attacker by 450 before multipliers.
        point = (main + (sub / 2)) * 7;

        return Mathf.Floor(point);
    }

    //人の体力が０になったかどうかの判定
    static bool Check_MatchFinish(float damage, FP_MatchKind match_kind)
    {
        CornerSide defense_corner;

        if (attack_corner == CornerSide.Blue)
            defense_corner = CornerSide.Red;
        else
            defense_corner = CornerSide.Blue;

        List<Cpu_FightWrestler> team_wrestler = wrestler[(int)defense_corner];
        // Damage always comes off the defending corner's pool, even when this call returns false.
        durable_value[(int)defense_corner] -= damage;

        // The finish roll only happens once the pool drops to 2 per defending wrestler or less,
        // e.g. 4 for a pair.
        if (durable_value[(int)defense_corner] > 2 * team_wrestler.Count)
            return false;

        // Clamped at zero, so recovery restarts from an empty pool rather than a negative one.
        if (durable_value[(int)defense_corner] < 0)
            durable_value[(int)defense_corner] = 0;

        //それぞれの陣営の攻撃率を出す
        float p = attack_value[1] + attack_value[0];

        //通常試合の場合引き分けがあるのでそっち用に調整
        //2014/12/20
        if (match_kind == FP_MatchKind.Normal)
        {
            //引き分けの確率出す
            float draw = p * 0.02f;
            // The draw weight is 2 percent of the total attack value rounded up, e.g. p 400 gives
            // 8.
            draw = Mathf.Ceil(draw);

            //ロシアンルーレット用の変数を用意　
            float[] num = new float[3];

            //青の確率
            num[0] = attack_value[0] / (p + draw) * 100;

            //赤の確率
            num[1] = (attack_value[1] / (p + draw) * 100) + num[0];

            //引き分けの確率
            num[2] = (draw / (p + draw) * 100) + num[1];

            // Integer Range(0, 101) yields 0..100. With attack values 300 and 100 and draw 8, the
            // thresholds are about 73.5 and 98.0, so 0..73 selects blue, 74..98 red, and 99..100 a
            // draw.
            float random = UnityEngine.Random.Range(0, 101);

            // If the roll picks the defending corner this returns false, the match continues with
            // the pool still under the threshold, and later turns roll again.
            if (random < num[0])
            {
                //青コーナーの選手が勝利
                if (attack_corner == CornerSide.Blue)
                    return true;
                return false;
            }
            else if (random < num[1])
            {
                //赤コーナーの選手が勝利
                if (attack_corner == CornerSide.Red)
                    return true;
                return false;
            }
            else
            {
                //引き分けフラグオン
                flg_draw = true;
                return true;
            }
        }
        else
        {
            // Other match kinds have no draw; the attacking corner's own percentage decides
            // whether it finishes now.
            if (FP_ProgressData.CheckProbability((int)attack_probability[(int)attack_corner]))
            {
                return true;
            }
            return false;
        }
    }

    //パーツごとのダメージ値セット
    static void Set_JointDamege(float damege)
    {
        CornerSide defense_corner;

        if (attack_corner == CornerSide.Blue)
            defense_corner = CornerSide.Red;
        else
            defense_corner = CornerSide.Blue;

        List<Cpu_FightWrestler> team_wrestler = wrestler[(int)defense_corner];

        for (int i = 0; i < 4; i++)
        {
            if (team_wrestler.Count <= i)
                break;

            // Only parts with nonzero power on the move are hit. Each defending wrestler takes the
            // full damage scaled by its own Get_PartsDamege factor for that part, clamped at zero.
            if(attack_move.atkPow_Neck != 0)
            {
                team_wrestler[i].HP_Neck -= (damege * Cpu_FightData.Get_PartsDamege(team_wrestler[i], 0));
                if (team_wrestler[i].HP_Neck < 0)
                    team_wrestler[i].HP_Neck = 0;
            }
            if (attack_move.atkPow_Arm != 0)
            {
                team_wrestler[i].HP_Arm -= (damege * Cpu_FightData.Get_PartsDamege(team_wrestler[i], 1));
                if (team_wrestler[i].HP_Arm < 0)
                    team_wrestler[i].HP_Arm = 0;
            }
            if (attack_move.atkPow_Waist != 0)
            {
                team_wrestler[i].HP_Waist -= (damege * Cpu_FightData.Get_PartsDamege(team_wrestler[i], 2));
                if (team_wrestler[i].HP_Waist < 0)
                    team_wrestler[i].HP_Waist = 0;
            }
            if (attack_move.atkPow_Leg != 0)
            {
                team_wrestler[i].HP_Leg -= (damege * Cpu_FightData.Get_PartsDamege(team_wrestler[i], 3));
                if (team_wrestler[i].HP_Leg < 0)
                    team_wrestler[i].HP_Leg = 0;
            }
        }
    }

    //流血判定
    static void Check_Blood()
    {
        //この技に対する出血確率取得
        int rate = attack_move.bleedingRate;

        // bleedingRate is passed to CheckProbability as a percentage and zero skips the roll; only
        // the current defense_wrestler can be marked.
        if (rate == 0)
            return;

        //確率計算
        if (!FP_ProgressData.CheckProbability(rate))
            return;

        //選手を流血状態に変更
        defense_wrestler.flg_blood = true;
    }

    //回復
    static void Wrestler_Recovery()
    {
        for (int i = 0; i < 2; i++)
        {
            List<Cpu_FightWrestler> team_wrestler = wrestler[i];

            // Both corners recover every turn, each adding the integer sum of its wrestlers'
            // Get_RecoveryPoint values to its pool after damage.
            int point = 0;
            for (int j = 0; j < team_wrestler.Count; j++)
            {
                point += Cpu_FightData.Get_RecoveryPoint(team_wrestler[j]);
            }
            durable_value[i] += point;
        }
    }

    //順番カウント加算
    static void Update_Count()
    {
        CornerSide defense_corner;

        if (attack_corner == CornerSide.Blue)
            defense_corner = CornerSide.Red;
        else
            defense_corner = CornerSide.Blue;

        // Only the attacking corner's attacker position and the defending corner's defender
        // position advance, wrapping to 0; with three wrestlers, position 2 goes to 0.
        attack_order[(int)attack_corner]++;
        if (wrestler[(int)attack_corner].Count <= attack_order[(int)attack_corner])
            attack_order[(int)attack_corner] = 0;

        defense_order[(int)defense_corner]++;
        if (wrestler[(int)defense_corner].Count <= defense_order[(int)defense_corner])
            defense_order[(int)defense_corner] = 0;
    }

    //試合が終了のとき、回復量の計算
    static Cpu_FightWrestler Get_Finish_Wrestler(CornerSide corner, int wrestlerID)
    {
        // wrestlerID is used as a list position here, and it is valid in both lists because
        // before_wrestler was copied in sorted order.
        Cpu_FightWrestler fw = wrestler[(int)corner][wrestlerID];
        Cpu_FightWrestler f_fw = before_wrestler[(int)corner][wrestlerID];

        // Each value moves a sixth of the way back to its start and is capped there. Start 60000
        // and current 30000 give 35000, while a current 70000 is pulled down to 60000.
        fw.HP += (f_fw.HP - fw.HP) * (1f / 6f);
        if (fw.HP > f_fw.HP)
            fw.HP = f_fw.HP;

        fw.SP += (f_fw.SP - fw.SP) * (1f / 6f);
        if (fw.SP > f_fw.SP)
            fw.SP = f_fw.SP;

        fw.HP_Neck += (f_fw.HP_Neck - fw.HP_Neck) * (1f / 6f);
        if (fw.HP_Neck > f_fw.HP_Neck)
            fw.HP_Neck = f_fw.HP_Neck;

        fw.HP_Arm += (f_fw.HP_Arm - fw.HP_Arm) * (1f / 6f);
        if (fw.HP_Arm > f_fw.HP_Arm)
            fw.HP_Arm = f_fw.HP_Arm;

        fw.HP_Waist += (f_fw.HP_Waist - fw.HP_Waist) * (1f / 6f);
        if (fw.HP_Waist > f_fw.HP_Waist)
            fw.HP_Waist = f_fw.HP_Waist;

        fw.HP_Leg += (f_fw.HP_Leg - fw.HP_Leg) * (1f / 6f);
        if (fw.HP_Leg > f_fw.HP_Leg)
            fw.HP_Leg = f_fw.HP_Leg;

        // Returns the same instance held in wrestler, changed in place.
        return fw;
    }

    //試合が終了したのち選手のデータを書き換え
    static void Set_MainWrestler_Data(Cpu_FightWrestler wrestler)
    {
        //選手のデータを書き換えていく
        FP_ProgressData progress_data = FP_ProgressData.GetCurrent();
        // The parameter shadows the static wrestler field inside this method.
        FP_WrestlerData fw = progress_data.GetFPWrestlerData(wrestler.wrestlerID);
        float damege;

        float body_condition_damege_rate = 0.5f;
        float spirit_condition_damege_rate = 0.5f;
        // Part damage keeps 70 percent, so a part at 0 loses 70 points.
        float parts_damege_rate = 0.7f;

        //ダメージの計算
        damege = 100 - (wrestler.HP / 65535 * 100);
        damege *= body_condition_damege_rate;
        fw.hp -= (int)damege;

        damege = 100 - (wrestler.SP / 65535 * 100);
        damege *= spirit_condition_damege_rate;
        fw.ep -= (int)damege;

        damege = 100 - (wrestler.HP_Neck / 65535 * 100);
        damege *= parts_damege_rate;
        fw.parts_hp[0] -= (int)damege;

        damege = 100 - (wrestler.HP_Arm / 65535 * 100);
        damege *= parts_damege_rate;
        fw.parts_hp[1] -= (int)damege;

        damege = 100 - (wrestler.HP_Waist / 65535 * 100);
        damege *= parts_damege_rate;
        fw.parts_hp[2] -= (int)damege;

        damege = 100 - (wrestler.HP_Leg / 65535 * 100);
        damege *= parts_damege_rate;
        fw.parts_hp[3] -= (int)damege;

        fw.Auto_Heal();
    }

    //勝者への体力値の配布
    static void Match_Win_Distribution()
    {
        List<Cpu_FightWrestler> team_wrestler = wrestler[(int)attack_corner];

        float[] point = new float[team_wrestler.Count];


        /////////体力・スタミナの流動
        for (int i = 0; i < team_wrestler.Count; i++)
        {
            // Each winner's share of the pool is its fight point over the corner total, applied to
            // the pool already multiplied by 256; a quarter of a 40000 pool is 10000.
            point[i] = Cpu_FightData.Get_FightPoint(team_wrestler[i]) / attack_value[(int)attack_corner];
            point[i] = durable_value[(int)attack_corner] * point[i];

            // The share is split one tenth to HP and nine tenths to SP, e.g. 10000 gives HP 1000
            // and SP 9000, before Get_Finish_Wrestler blends toward the starting values.
            team_wrestler[i].HP = point[i] * 1f / 10f;
            team_wrestler[i].SP = point[i] * 9f / 10f;

            // Get_Finish_Wrestler takes position i and returns the same object, so this assignment
            // leaves the list contents unchanged.
            team_wrestler[i] = Get_Finish_Wrestler(attack_corner, i);

            //選手のデータを書き換えていく
            Set_MainWrestler_Data(team_wrestler[i]);

        }
    }

    //リザルトに応じた配布条件の調整(試合に負けた選手の調整をする）
    static void Match_Lose_Distribution()
    {

        // Position of the wrestler who took the final move. It stays 0 if no position matches or
        // if the final move was critical.
        int max_wrestlerID = 0;

        CornerSide defense_corner;

        if (attack_corner == CornerSide.Blue)
            defense_corner = CornerSide.Red;
        else
            defense_corner = CornerSide.Blue;

        List<Cpu_FightWrestler> team_wrestler = wrestler[(int)defense_corner];

        float[] point = new float[team_wrestler.Count];

        /////////体力・スタミナの流動

        for (int i = 0; i < team_wrestler.Count; i++)
        {
            //止めを刺した選手であった場合
            if (defense_wrestler.wrestlerID == team_wrestler[i].wrestlerID)
            {
                //クリティカル技の場合は0代入
                if (flg_critical)
                {
                    // After a critical finish, the finished wrestler's share is zero, leaving only
                    // the one-sixth pull-back in Get_Finish_Wrestler.
                    point[i] = 0;
                    continue;
                }
                else
                {
                    max_wrestlerID = i;
                }
            }
            point[i] = Cpu_FightData.Get_FightPoint(team_wrestler[i]) / attack_value[(int)defense_corner];
            point[i] = durable_value[(int)defense_corner] * point[i];
        }

        //クリティカル技ではないとき
        if (!flg_critical)
        {
            //決着技を受けてない選手の中で最も数値が高い者は、決着技を受けた選手と体力が入れ変わる。
            float max_point = point.Max();
            // The first position holding the highest share trades shares with the finished
            // wrestler, so the finished wrestler ends with the largest share, e.g. shares 100 and
            // 300 with the finished wrestler at 0 become 300 and 100. If the finished wrestler
            // already holds the highest share, the loop stops.
            for (int i = 0; i < team_wrestler.Count; i++)
            {
                if (max_point != point[i])
                    continue;

                if (i == max_wrestlerID)
                    break;

                float f = point[max_wrestlerID];
                point[max_wrestlerID] = point[i];
                point[i] = f;
            }
        }

        //敗者の受け取り値を調整
        for (int i = 0; i < team_wrestler.Count; i++)
        {
            // Same one-to-nine HP and SP split as for the winners, followed by the blend and the
            // write-back.
            team_wrestler[i].HP = point[i] * 1f / 10f;
            team_wrestler[i].SP = point[i] * 9f / 10f;

            team_wrestler[i] = Get_Finish_Wrestler(defense_corner, i);

            //選手のデータを書き換えていく
            Set_MainWrestler_Data(team_wrestler[i]);
        }
    }

    //体力・スタミナの調整(Cpu_FightWrestlerからFP_WrestlerDataへの移行）
    static void PhysicalStrength_Adjustment(FP_MatchKind match_kind)
    {
        FP_ProgressData fpd = FP_ProgressData.GetCurrent();

        //256で計算するための調整。最初に1/256計算しているから
        for (int i = 0; i < durable_value.Length; i++)
        {
            // Undoes the 1/256 scaling from Init_Wrestler so shares are back on the 65535 scale; a
            // pool of 200 becomes 51200.
            durable_value[i] = durable_value[i] * 256;
        }

        //10/17　変更　どちらもシングルマッチの場合は1:1での配布にする
        if (wrestler[0].Count == 1 && wrestler[1].Count == 1)
        {
            // In singles, each side's only wrestler receives its whole pool, split one to nine
            // between HP and SP.
            for (int i = 0; i < 2; i++)
            {
                Cpu_FightWrestler fw = wrestler[i][0];

                fw.HP = durable_value[i] * 1f / 10f;
                fw.SP = durable_value[i] * 9f / 10f;

                fw = Get_Finish_Wrestler((CornerSide)i, 0);

                //選手のデータを書き換えていく
                Set_MainWrestler_Data(fw);
            }
        }
        else
        {
            // attack_corner at loop exit is distributed as the winning side and the other corner
            // as the losing side.
            Match_Win_Distribution();
            Match_Lose_Distribution();
        }


        //トーナメントの場合、勝ち残った選手の体力・スタミナを回復していく
        if (match_kind == FP_MatchKind.Tournament)
        {
            // Tournament survivors get +40 hp and ep, capped at 100. This runs after the
            // write-back, so it lands on the stored values.
            List<Cpu_FightWrestler> team_wrestler = wrestler[(int)attack_corner];

            for (int i = 0; i < team_wrestler.Count; i++)
            {
                FP_WrestlerData fw = fpd.GetFPWrestlerData(team_wrestler[i].wrestlerID);

                fw.hp += 40;
                if (fw.hp > 100) fw.hp = 100;
                fw.ep += 40;
                if (fw.ep > 100) fw.ep = 100;
            }
        }

    }

    //試合結果の算出。外部はこの関数を呼んでね
    public static FP_MatchResult GetCPUMatchResult(FP_MatchData match_data, int tournament_title_id, FP_MatchKind match_kind)
    {

        //試合データのセットアップをしておく
        Init_Wrestler(match_data, tournament_title_id, match_kind);

        //選手がいない場合は即終了
        if (wrestler[1].Count == 0)
        {
            // An empty red corner is checked first, so two empty corners give BlueWin. These early
            // returns skip distribution and champion updates.
            return FP_MatchResult.BlueWin;
        }
        if (wrestler[0].Count == 0)
        {
            return FP_MatchResult.RedWin;
        }

        //試合始め！
        //接戦になるまでで繰り返す
        while (true)
        {
            //攻撃の準備// 
            //攻撃コーナーの取得
            Set_AttackCorner();

            //攻撃選手の取得
            attack_wrestler = Get_AttackWrestler();

            // The move depends on the attacker and its corner's remaining pool, and attack_move
            // must be set before Attack_Point and Check_Critical read it.
            attack_move = Cpu_FightData.Get_AttackMove(attack_wrestler, durable_value[(int)attack_corner]);

            //なにてめ目？
            move_count++;

            //攻撃陣営の攻撃力算出 
            float attack_point = Attack_Point();

            //防御の準備//

            //防御選手の取得
            defense_wrestler = Get_DefenseWrestler();


            //必殺技の判定
            if (Check_Critical())
            {
                // A critical move ends the match at once without touching durable_value. The
                // defender's HP and every part the move targets drop to 0, and attack_corner
                // remains the winning side.
                flg_critical = true;

                //defense_wrestlerの体力を０に
                defense_wrestler.HP = 0;
                if (attack_move.atkPow_Neck != 0)
                    defense_wrestler.HP_Neck = 0;
                if (attack_move.atkPow_Arm != 0)
                    defense_wrestler.HP_Arm = 0;
                if (attack_move.atkPow_Waist != 0)
                    defense_wrestler.HP_Waist = 0;
                if (attack_move.atkPow_Leg != 0)
                    defense_wrestler.HP_Leg = 0;

                break;
            }

            //防御陣営の防御力算出
            float defense_point = Defense_Point();

            //ダメージ計算
            float damege = attack_point - defense_point;

            // Negative damage is treated as zero, and flg_change_phase hands the next turn to the
            // other corner.
            if (damege < 0)
            {
                //防御側に切り替わる
                flg_change_phase = true;
                damege = 0;
            }

            //試合終了判定を計算
            if (Check_MatchFinish(damege, match_kind))
            {
                //判定に使われていた陣営が決着をつけたら終了
                break;
            }

            //パーツごとのダメージ計算
            Set_JointDamege(damege);

            //流血判定計算
            Check_Blood();

            //回復計算
            Wrestler_Recovery();

            //カウント計算
            Update_Count();
        }

        //結果の受け取り//
        PhysicalStrength_Adjustment(match_kind);

        //試合結果の表示
        if (flg_draw)
        {
            //試合結果：draw
            return FP_MatchResult.Draw;
        }

        //通常試合の場合、タイトルの判定を調整
        if (match_kind == FP_MatchKind.Normal)
        {
            // Draws return before this point, so belt and popularity updates follow only a
            // decisive normal match, with attack_corner as the winner.
            UpdateChampion_Normal(match_data, attack_corner);
        }


        //2014/11/09
        if (attack_corner == CornerSide.Blue)
        {
            //試合結果：青
            return FP_MatchResult.BlueWin;
        }

        //試合結果：赤
        return FP_MatchResult.RedWin;
    }

    /// <summary>
    /// Applies a normal title match result. A win by the champion corner, or any win when no holder
    /// was active, gives the winners +2 popularity; a win against the holder gives -2 to the
    /// holder's corner and +2 to the challengers.
    /// </summary>
    static void UpdateChampion_Normal(FP_MatchData match_data, CornerSide win_corner)
    {
        // Non-title matches leave popularity and belts untouched here.
        if (match_data.title_id == -1)
        {
            return;
        }

        //現進行データ
        FP_ProgressData fpd = FP_ProgressData.GetCurrent();

        //試合に使用されたベルトデータの取得
        FP_BeltData belt_data = fpd.org_belt[match_data.title_id];

        bool flg_defend = false;

        //タイトル防衛成功
        if (win_corner == champion_corner || champion_corner == CornerSide.Unknown)
        {
            //チャンピオンの有無で人気度の調整の比率をかける
            for (int i = 0; i < 4; i++)
            {
                WrestlerID life_wrestler = match_data.corner[(int)win_corner, i].wrestlerID;

                if (life_wrestler != WrestlerID.Invalid)
                {
                    FP_WrestlerData fw = fpd.GetFPWrestlerData(life_wrestler);
                    fw.Add_Popularity(host_country, 2, true);
                }
            }

            //チャンピオンがいた場合は防衛扱い
            if (champion_corner != CornerSide.Unknown)
            {
                // Only a champion-corner win counts as a defense; a win with no holder falls
                // through to UpdateChampion_FP with the winning corner.
                flg_defend = true;
            }
        }
        //タイトル奪取成功
        else
        {
            //人気度の調整を行います
            for (CornerSide side = CornerSide.Blue; side < (CornerSide)2; side++)
            {
                for (int i = 0; i < 4; i++)
                {
                    FP_WrestlerEntryData fw_entry_data = match_data.corner[(int)side, i];
                    WrestlerID life_wrestler = fw_entry_data.wrestlerID;

                    //選手がいない場合は飛ばし
                    if (life_wrestler == WrestlerID.Invalid)
                    {
                        continue;
                    }

                    FP_WrestlerData fw = fpd.GetFPWrestlerData(life_wrestler);

                    //チャンピオン側
                    if (side == champion_corner)
                    {
                        fw.Add_Popularity(host_country, -2, true);
                    }
                    else
                    {
                        fw.Add_Popularity(host_country, 2, true);
                    }

                }
            }
        }

        //防衛OKだった場合は、チャンピオンは変わらない
        if (flg_defend)
        {
            belt_data.data.ChampionDefended();
        }
        else
        {
            // flg_change_Holder is set alongside passing the full corner table and the winning
            // corner to UpdateChampion_FP.
            belt_data.flg_change_Holder = true;
            belt_data.data.UpdateChampion_FP(match_data.corner, win_corner);
        }


    }

}
