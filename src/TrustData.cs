/*
 * Sets each wrestler's starting trust from how they rank against their peers. A sort step scores
 * each wrestler by charisma rank, wrestler rank and attack-plus-defence total, and orders the
 * shared static trust_list best first. Set_RankingPoint then overwrites each score with a ranking
 * point, which the public entry points read back per wrestler. Organisation members get a
 * style-compatibility adjustment clamped to 25-90, while unattached wrestlers are clamped to 0-90
 * and rescaled.
 */
using UnityEngine;


using System;
using System.Collections.Generic;
using ActInfo = GlobalDefine.ActionInfo;
using PartsInfo = GlobalDefine.PartsInfo;
using SkillEx = GlobalDefine.SkillInfoEx;
using MoveBaseBonus = GlobalDefine.MoveBaseBonus;
using CalcDamageInfo = GlobalDefine.CalcDamageInfo;

public class TrustData
{
    class Sort_Trust
    {
        public WrestlerID id;
        public int point;

        public Sort_Trust(WrestlerID id,int point)
        {
            this.id = id;
            this.point = point;
        }
    }

    enum Rank
    {
        Higher,
        Lower,
    }
    
    /// <summary>
    /// Random ranking points, with one row per probability band chosen in Get_RandomNum and one
    /// column per Rank value.
    /// </summary>
    static int[,] ranking_point = new int[,]
    {
        {80,70},
        {70,50},
        {60,40},
        {50,30},
        {30,30},
        {25,25},
    };

    // プロレス相性が追加される際、値の追加を行うこと ---順番大切→HideLogic.tsv
    static int[,] add_point = new int[,]
    {
        {20,10,0,10,0,0,-20 },
        {10,20,0,-20,0,-10,-30},
        {0,0,20,-40,10,10,-40},
        {10,-10,-20,20,-30,-20,10},
        {0,0,0,-10,20,0,-40},
        {-20,-20,10,-40,10,20,-40},
        {-10,-20,0,10,-40,-20,20},
    };

    

    /// <summary>
    /// Score added per rank, indexed by the rank enum's value: ranks of value 2 and 4 add 96 + 144
    /// = 240 before the attack and defence sum.
    /// </summary>
    static int[] tmp_trust_tbl = new int[]
    {
        0,48,96,120,144,168,
    };

    static List<Sort_Trust> trust_list;

    // 団体所属
    private static void SortByTmpTrust_Org(FP_OrgData org)
    {
        trust_list = new List<Sort_Trust>();
        foreach(var g in org.group)
        {
            foreach(var w in g.wrestler)
            {
                var wp = DataBase.GetWrestlerParam(w);
                int val = tmp_trust_tbl[(int)wp.charismaRank] + tmp_trust_tbl[(int)wp.wrestlerRank] +wp.CalcSumOfAtkAndDefPoint();
                trust_list.Add(new Sort_Trust(w, val));
            }
        }

        trust_list.Sort(CompareAccount);
    }

    // 所属団体なし
    private static void SortByTmpTrust_Free(List<WrestlerID> wlist)
    {
        trust_list = new List<Sort_Trust>();
        foreach (var w in wlist)
        {
            var wp = DataBase.GetWrestlerParam(w);
            int val = tmp_trust_tbl[(int)wp.charismaRank] + tmp_trust_tbl[(int)wp.wrestlerRank] + wp.CalcSumOfAtkAndDefPoint();
            trust_list.Add(new Sort_Trust(w, val));
        }

        trust_list.Sort(CompareAccount);
    }


    /// <summary>
    /// Returns null when the wrestler is not in the last sorted list; both callers look up the same
    /// wrestlers they just sorted.
    /// </summary>
    private static Sort_Trust GetSortData(WrestlerID wid)
    {
        foreach(var t in trust_list)
        {
            if(t.id == wid)
            {
                return t;
            }
        }

        return null;
    }


    private static void Set_RankingPoint()
    {
        // Rounded up, so 7 wrestlers give half = 4: index 0 gets 100, indexes 1-2 get 90, index 3
        // draws from the Higher column, 4-5 from Lower, and the last gets 30.
        int half = Mathf.CeilToInt(trust_list.Count/2f);

        for(int i = 0;i < trust_list.Count;i++)
        {
            // The last-place test comes first, so a single wrestler gets 30 rather than 100, and
            // two wrestlers get 100 and 30.
            if(i == trust_list.Count-1)
            {
               trust_list[i].point = 30; // 下から1位 30
            }
            else if(i == 0)
            {
                trust_list[i].point = 100; // 1位 100
            }
            else if(i <=2)
            {
                trust_list[i].point = 90; // 2~3位 90
            }
            else if (i < half)
            {
                trust_list[i].point = Get_RandomNum(Rank.Higher); // 4位~半分 MAX80 MIN25
            }
            else
            {
                trust_list[i].point = Get_RandomNum(Rank.Lower); // 半分以下 MAX70 MIN25
            }

        }
    }

    // 団体に所属している選手初期化
    public static void InitTrust(FP_OrgData org)
    {
        FP_MatchStyle org_style = org.style; // その団体のスタイル
        
        SortByTmpTrust_Org(org);
        Set_RankingPoint();

        foreach (var g in org.group)
        {
            foreach (var w in g.wrestler)
            {
                // Only wrestlers whose assignment entry equals 1 are given trust; the rest keep
                // their current value.
                if (org.m_wrestler_assign.ContainsKey(w) == false) continue;
                if (org.m_wrestler_assign[w] != 1) continue; // 再契約でなければ弾く

                FP_WrestlerData data = FP_NewGameSetting.inst.GetFPWrestlerData(w);
                if (data == null) continue;

                var t = GetSortData(w);
                FP_MatchStyle wrestler_style = data.GetStyleByRank(0);
                
                // Rows are the wrestler's first-ranked style and columns the organisation's style.
                // A matching style adds 20, so a 100-point wrestler reaches 120 and is clamped to
                // 90 below.
                int trust = t.point + add_point[(int)wrestler_style, (int)org_style];

                // 最低値
                if (trust < 25)
                {
                    trust = 25;
                }

                // 最高値
                if (trust > 90)
                {
                    trust = 90;
                }

               data.trust =  trust;

            }
        }
    }

    // 団体に所属していない選手
    public static void InitTrust_Free(List<WrestlerID> wlist)
    {
        SortByTmpTrust_Free(wlist);
        Set_RankingPoint();

        foreach (var w in wlist)
        {
            FP_WrestlerData data = FP_NewGameSetting.inst.GetFPWrestlerData(w);
            if (data == null) continue;
            var t = GetSortData(w);

            // Ranking points are never below 25, so only the upper clamp can change the value
            // here.
            int trust = t.point;

            // 最低値
            if (trust < 0)
            {
                trust = 0;
            }

            // 最高値
            if (trust > 90)
            {
                trust = 90;
            }


            // Halves, rounds up, multiplies by 5 and subtracts 10: 90 becomes 45*5-10 = 215, 30
            // becomes 65, and 25 becomes 13*5-10 = 55.
            data.SetTrust(Mathf.CeilToInt(trust*0.5f)*5-10);
        }
    }

    private static int Get_RandomNum(Rank rank)
    {
        // The integer overload excludes its upper bound, so rand is 1-100, giving rows 0 to 5
        // chances of 30%, 30%, 15%, 15%, 5% and 5%.
        int rand = UnityEngine.Random.Range(1, 101);

        if (rand <= 30) return ranking_point[0, (int)rank];
        if (rand <= 60) return ranking_point[1, (int)rank];
        if (rand <= 75) return ranking_point[2, (int)rank];
        if (rand <= 90) return ranking_point[3, (int)rank];
        if (rand <= 95) return ranking_point[4, (int)rank];
        return ranking_point[5, (int)rank];
    }

    /// <summary>
    /// Sorts by point from highest to lowest and breaks ties by ascending wrestler ID, so equal
    /// scores always land in the same order.
    /// </summary>
    private static int CompareAccount(Sort_Trust a, Sort_Trust b)
    {
        if (a.point == b.point)
        {
            return (int)a.id - (int)b.id;
        }

        return b.point - a.point;
    }

}

/* EOF */
