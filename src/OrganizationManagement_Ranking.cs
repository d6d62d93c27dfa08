/*
 * Builds the organization rankings and lets other code read them. MakeRankingData computes five
 * category scores for each organization that is not bankrupt: popularity, wrestlers, money, belts
 * and facilities. It then caps the money, popularity, wrestler, belt and facility scores, sums all
 * five into a total score and sorts every list by descending points. All six lists are shared
 * static state that stays unchanged until the next MakeRankingData call. Get_RankingList,
 * Get_TotalRank and Get_RankingName read that state, so MakeRankingData must run before them.
 */
using UnityEngine;
using System.Collections.Generic;

/// ---------------------------------------------------------------------------------------------
/// <summary>
/// OrganizationManagementの団体ランキング処理
/// </summary>
/// ---------------------------------------------------------------------------------------------
public class OrganizationManagement_Ranking
{
    /// <summary>
    /// One ranking entry, with org_id as an index into pd.orgList; point is a public mutable field
    /// because MakeRankingData rescales entries in place after sorting.
    /// </summary>
    public class Rank_Data
    {
        public int org_id;
        public int point;
        public Rank_Data(int oid , int pt)
        {
            this.org_id = oid;
            this.point  = pt;
        }
    };
    /// <summary>
    /// These six lists are cleared and refilled by every MakeRankingData call; Get_RankingList
    /// returns these same instances, so a caller holding one sees the next rebuild.
    /// </summary>
    private static List<Rank_Data> ranking_Total = new List<Rank_Data>();
    private static List<Rank_Data> list_Popularity = new List<Rank_Data>();
    private static List<Rank_Data> list_Wrestler = new List<Rank_Data>();
    private static List<Rank_Data> list_Facility = new List<Rank_Data>();
    private static List<Rank_Data> list_Mp = new List<Rank_Data>();
    private static List<Rank_Data> list_Belt = new List<Rank_Data>();

    /// <summary>
    /// Per-country money multiplier read by GetMPPercent and indexed by the country value; every
    /// entry is 1.0, so money passes through unscaled for these countries.
    /// </summary>
    static readonly float[] percent = new float[]{
        1.0f, 1.0f, 1.0f, 1.0f,
    };
    /// <summary>
    /// Base belt points indexed by the Rank of the belt's original organization; each tag_point
    /// value is half the single_point value at the same index.
    /// </summary>
    static readonly int[] single_point = new int[]{
        2000, 5000, 10000, 15000, 30000,
    };
    static readonly int[] tag_point = new int[]{
        1000, 2500, 5000, 7500, 15000,
    };
    /// ---------------------------------------------------------------------------------------------
    /// <summary>
    /// ポイントシステムによる人気度算出
    /// </summary>
    /// ---------------------------------------------------------------------------------------------
    private static int CalcPoint_Popularity( FP_ProgressData pd , int org_id )
    {
        // Sums the organization's popularity in every country from USA up to FP_Country.Num,
        // counting its home country three times. For example, home 10 and two other countries at 5
        // give (30+5+5)*64 = 2560.
        FP_OrgData orgData = pd.orgList[org_id];
        int ret = 0;
        for( FP_Country country = FP_Country.USA ; country < FP_Country.Num ; country++ )
        {
            if( country == orgData.country )
            {
                ret += orgData.popularity[(int)country] * 3;
            }
            else
            {
                ret += orgData.popularity[(int)country];
            }
        }
        ret *= 64;
        return ret;
    }
    /// ---------------------------------------------------------------------------------------------
    /// <summary>
    /// ポイントシステムによる選手の人気度ポイント算出
    /// </summary>
    /// ---------------------------------------------------------------------------------------------
    private static int CalcPoint_Wrestler( FP_ProgressData pd , int org_id )
    {
        // Visits every wrestler in every group of the organization; a wrestler ID with no progress
        // data adds nothing.
        FP_OrgData orgData = pd.orgList[org_id];
        int ret = 0;
        foreach( FP_GroupData gd in orgData.group )
        {
            foreach( WrestlerID wrestlerID in gd.wrestler )
            {
                FP_WrestlerData wrestlerData = pd.GetFPWrestlerData( wrestlerID );
                if( wrestlerData == null ) continue;
                //人気度総和÷4×(キャラ+スピリット+野望+寿命)
                float point = 0;
                // The weighting is the reverse of CalcPoint_Popularity: the home-country slot
                // counts once and each of the other three slots counts 1.5 times, over a fixed
                // four slots.
                for( int i = 0 ; i < 4 ; i++ )
                {
                    if( i == (int)orgData.country )
                    {
                        point += wrestlerData.popularity[i];
                    }
                    else
                    {
                        point += wrestlerData.popularity[i] * 1.5f;
                    }
                }
                point /= 4.0f;
                // For example, popularity [40,20,20,20] with home slot 0 gives 40+30+30+30 = 130,
                // then /4 = 32.5; with a parameter sum of 10 that is 325.
                point *= FP_ParamUtil.GetCharisma( wrestlerID ) 
                        + FP_ParamUtil.GetSpilit( wrestlerID ) 
                        + FP_ParamUtil.GetAmbition( wrestlerID ) 
                        + wrestlerData.wrestlerLife;
                // The fraction is truncated for each wrestler before it is added, not after the
                // total is summed.
                ret += (int)point;
            }
        }
        return ret;
    }
    /// ---------------------------------------------------------------------------------------------
    /// <summary>
    /// 補正値を返す
    /// </summary>
    /// ---------------------------------------------------------------------------------------------
    private static float GetMPPercent( FP_Country country )
    {
        // FP_Country.Num is treated as having no country and gets a multiplier of 0, which makes
        // its money score 0.
        if( country == FP_Country.Num )
        {
            return 0;
        }
        return percent[(int)country];
    }
    /// ---------------------------------------------------------------------------------------------
    /// <summary>
    /// ポイントシステムによる所持金ポイント算出
    ///  MP × 所持金補正率 × 為替補正値
    /// </summary>
    /// ---------------------------------------------------------------------------------------------
    private static int CalcPoint_MP( FP_ProgressData pd , int org_id , double mp_rate )
    {
        FP_OrgData orgData = pd.orgList[org_id];
        float mp_percent = GetMPPercent( orgData.country );
        // Adding 0.9 before truncation rounds up any fraction above 0.1. For example, mp 250000
        // with mp_rate 0.4 gives 100000.9, which becomes 100000.
        long pt = (long)(orgData.mp * mp_rate * mp_percent + 0.9f );
        int ret = (int)(pt);
        return ret;
    }
    /// ---------------------------------------------------------------------------------------------
    /// <summary>
    /// ポイントシステムによる王座ポイント算出
    /// </summary>
    /// ---------------------------------------------------------------------------------------------
    private static int CalcPoint_Belt( FP_ProgressData pd , int org_id )
    {
        FP_OrgData orgData = pd.orgList[org_id];

        int ret = 0;
        foreach( FP_BeltData bd in pd.org_belt )
        {
            // Each belt is scored against the rank of the organization it originally belongs to,
            // not the organization that holds it now.
            FP_OrgData baseOrg = pd.orgList[bd.originalOrgID];
            // A belt with no title-match record is skipped, which also avoids reading index -1
            // below.
            if( bd.data.titleMatch_Record_Data.Count <= 0 ) continue;
            // The defense count comes only from the newest record, the last one in the list.
            int defCount = bd.data.titleMatch_Record_Data[bd.data.titleMatch_Record_Data.Count-1].DefenseCount;
            Rank rank = baseOrg.GetAveragePopularityRank_Org();
            foreach( FP_GroupData gd in orgData.group )
            {
                foreach( WrestlerID wrestlerID in gd.wrestler )
                {
                    //シングル王座かチャンピオン
                    if( bd.data.playerNum == 0 )
                    {
                        // For a single belt (playerNum 0), only holder slot 0 is checked. For
                        // example, rank index 2 with 3 defenses gives 10000 + 30000/10 = 13000.
                        if( wrestlerID == bd.data.wrestlerID[0] )
                        {
                            ret += single_point[(int)rank] 
                                + ((single_point[(int)rank] * defCount) / 10);
                        }
                    }
                    else
                    {
                        // A tag belt has playerNum+1 holder slots, and each slot that matches this
                        // wrestler adds points.
                        for( int i = 0 ; i < (int)bd.data.playerNum + 1 ; i++ )
                        {
                            if( wrestlerID == bd.data.wrestlerID[i] )
                            {
                                // Each matching holder earns the tag base plus a fifth of
                                // base×defenses, using integer division. For example, rank index 2
                                // with 3 defenses gives 5000 + 15000/5 = 8000.
                                ret += tag_point[(int)rank] 
                                + ((tag_point[(int)rank] * defCount) / 5);
                            }
                        }
                    }
                }
            }
        }
        return ret;
    }
    /// ---------------------------------------------------------------------------------------------
    /// <summary>
    /// ランキング比較関数
    /// </summary>
    /// ---------------------------------------------------------------------------------------------
    private static int CompareAccount(Rank_Data rank1, Rank_Data rank2)
    {
        // Returning positive when rank2 has more points sorts in descending order of points.
        if ( rank2.point > rank1.point ) return 1;
        if ( rank2.point < rank1.point ) return -1;
        // Equal points fall back to ascending org_id, so tied entries get a fixed order regardless
        // of how List.Sort arranges equal keys.
        return rank1.org_id - rank2.org_id;
    }
    /// ---------------------------------------------------------------------------------------------
    /// <summary>
    /// ランキング名の取得
    /// </summary>
    /// ---------------------------------------------------------------------------------------------
    public static string Get_RankingName( Ranking rank ){
        // The name comes from a two-dimensional table indexed by the current language first and
        // the ranking kind second.
        Language lang = SaveData.GetLanguage();
        return FP_StringData.Ranking_ItemName[ (int)lang , (int)rank ];
    }
    /// ---------------------------------------------------------------------------------------------
    /// <summary>
    /// ランキングリストの取得
    /// </summary>
    /// ---------------------------------------------------------------------------------------------
    public static List<Rank_Data> Get_RankingList(Ranking rank)
    {
        // Returns the live shared list; any Ranking value other than the five listed cases gets
        // the total ranking.
        switch( rank ){
        case Ranking.POPULARITY: 
            return OrganizationManagement_Ranking.list_Popularity;
        case Ranking.WRESTLER: 
            return OrganizationManagement_Ranking.list_Wrestler;
        case Ranking.FACILITY: 
            return OrganizationManagement_Ranking.list_Facility;
        case Ranking.MP: 
            return OrganizationManagement_Ranking.list_Mp;
        case Ranking.BELT: 
            return OrganizationManagement_Ranking.list_Belt;
        default:
            return OrganizationManagement_Ranking.ranking_Total;
        }
    }
    /// ---------------------------------------------------------------------------------------------
    /// <summary>
    /// 団体総合ランキングの取得
    /// </summary>
    /// ---------------------------------------------------------------------------------------------
    public static int Get_TotalRank( int org_id )
    {
        int ret = 0;
        // Finds the index where the org's run of tied points starts, so ties share a place and the
        // next place is skipped. For example, points [900,700,700,500] give places 1,2,2,4.
        for( int i = 0 ; i < ranking_Total.Count ; i++ )
        {
            if( ranking_Total[i].org_id == org_id )
            {
                if( i == 0 ) break;
                if( ranking_Total[i-1].point == ranking_Total[i].point ) break;
                ret = i;
                break;
            }
            if( i != 0 && ranking_Total[i-1].point == ranking_Total[i].point )
            {
                continue;
            }
            ret = i;
        }
        // An org_id absent from the list, such as a bankrupt organization, gets the place of the
        // last tied run instead.
        return ret + 1;
    }
    /// ---------------------------------------------------------------------------------------------
    /// <summary>
    /// ランキングの作成
    /// </summary>
    /// ---------------------------------------------------------------------------------------------
    public static void MakeRankingData( FP_ProgressData pd = null )
    {
        // With no argument, the current progress data is ranked.
        if( pd == null )
        {
            pd = FP_ProgressData.GetCurrent();
        }
        // All lists are cleared first, so an org that went bankrupt since the last call drops out
        // of every ranking.
        OrganizationManagement_Ranking.ranking_Total.Clear();
        OrganizationManagement_Ranking.list_Popularity.Clear();
        OrganizationManagement_Ranking.list_Wrestler.Clear();
        OrganizationManagement_Ranking.list_Facility.Clear();
        OrganizationManagement_Ranking.list_Mp.Clear();
        OrganizationManagement_Ranking.list_Belt.Clear();
        long maxMp = 0;
        //所持金補正率を算出
        for( int i = 0 ; i < pd.orgList.Count ; i++ )
        {
            // The money cap is computed over every organization, including bankrupt ones that are
            // skipped below.
            FP_OrgData orgData = pd.orgList[i];
            long pt = (long)(orgData.mp * GetMPPercent( orgData.country ));
            if( maxMp < pt ) maxMp = pt;
        }
        int upperLimit = 100000;
        double mp_rate = 1.0;
        // mp_rate scales the top money score down to the upperLimit. For example, a maximum of
        // 250000 gives a rate of 0.4, and the leader scores 100000.
        if( maxMp > upperLimit )
        {
            mp_rate = (double)upperLimit / (double)maxMp;
        }
        // Bankrupt organizations get no entry in any list, and this is how the Exists check in the
        // total loop skips them.
        for( int i = 0 ; i < pd.orgList.Count ; i++ )
        {
            FP_OrgData orgData = pd.orgList[i];
            //倒産してる団体は飛ばす
            if( orgData.flg_bankruptcy ) continue;

            //各ポイント算出
            int point;
            point = CalcPoint_Popularity( pd , i );
            OrganizationManagement_Ranking.list_Popularity.Add( new Rank_Data( i , point ) );
            point = CalcPoint_Wrestler( pd , i );
            OrganizationManagement_Ranking.list_Wrestler.Add( new Rank_Data( i , point ) );
            point = CalcPoint_MP( pd , i ,  mp_rate);
            OrganizationManagement_Ranking.list_Mp.Add( new Rank_Data( i , point ) );
            point = CalcPoint_Belt( pd , i );
            OrganizationManagement_Ranking.list_Belt.Add( new Rank_Data( i , point ) );
            //施設ポイントはここで計算しない
            point = orgData.rankingPoint_Equipment;
            // The facility score is a stored per-organization value, so it is only as current as
            // whatever last updated rankingPoint_Equipment.
            OrganizationManagement_Ranking.list_Facility.Add( new Rank_Data( i , point ) );
        }

        //各ランキングをソート
        OrganizationManagement_Ranking.list_Popularity.Sort( OrganizationManagement_Ranking.CompareAccount );
        // Sorting must happen before the lines below read element 0 as each category's maximum.
        OrganizationManagement_Ranking.list_Wrestler.Sort( OrganizationManagement_Ranking.CompareAccount );
        OrganizationManagement_Ranking.list_Facility.Sort( OrganizationManagement_Ranking.CompareAccount );
        OrganizationManagement_Ranking.list_Mp.Sort( OrganizationManagement_Ranking.CompareAccount );
        OrganizationManagement_Ranking.list_Belt.Sort( OrganizationManagement_Ranking.CompareAccount );

        //各補正値を算出
        int pop_max  = OrganizationManagement_Ranking.list_Popularity[0].point;
        // Reading element 0 requires at least one organization that is not bankrupt; with none,
        // these lists are empty and the index throws.
        int wrestler_max  = OrganizationManagement_Ranking.list_Wrestler[0].point;
        int belt_max = OrganizationManagement_Ranking.list_Belt[0].point;
        int facility_max = OrganizationManagement_Ranking.list_Facility[0].point;
        double pop_rate = 1.0;
        double wrestler_rate = 1.0;
        double belt_rate = 1.0;
        double facility_rate = 1.0;
        int pop_upper  = 50000;
        int wrestler_upper  = 50000;
        int belt_upper = 50000;
        int facility_upper = 50000;
        // Each category above 50000 is scaled so its leader lands at 50000. For example, a maximum
        // of 80000 gives a rate of 0.625.
        if( pop_max > pop_upper )
        {
            pop_rate = (double)pop_upper / (double)pop_max;
        }
        if( wrestler_max > wrestler_upper )
        {
            wrestler_rate = (double)wrestler_upper / (double)wrestler_max;
        }
        if( belt_max > belt_upper )
        {
            belt_rate = (double)belt_upper / (double)belt_max;
        }
        if( facility_max > facility_upper )
        {
            facility_rate = (double)facility_upper / (double)facility_max;
        }

        //各補正値を適用
        for( int i = 0 ; i < OrganizationManagement_Ranking.list_Popularity.Count ; i++ )
        {
            // The same index is used in four separately sorted lists; this is harmless because
            // each entry is scaled on its own. Money is not rescaled here because CalcPoint_MP
            // already applied mp_rate. For example, 12345 at rate 0.625 becomes 7716.
            OrganizationManagement_Ranking.list_Popularity[i].point
                = (int)(OrganizationManagement_Ranking.list_Popularity[i].point * pop_rate + 0.9f);
            OrganizationManagement_Ranking.list_Wrestler[i].point
                = (int)(OrganizationManagement_Ranking.list_Wrestler[i].point * wrestler_rate + 0.9f);
            OrganizationManagement_Ranking.list_Belt[i].point
                = (int)(OrganizationManagement_Ranking.list_Belt[i].point * belt_rate + 0.9f);
            OrganizationManagement_Ranking.list_Facility[i].point
                = (int)(OrganizationManagement_Ranking.list_Facility[i].point * facility_rate + 0.9f);
        }

        //合計ポイント算出
        for (int i = 0; i < pd.orgList.Count; i++)
        {
            // Entries are matched by org_id rather than by position, because each category list is
            // sorted in its own order.
            if( !OrganizationManagement_Ranking.list_Popularity.Exists( 
                (Rank_Data o)=>{ return o.org_id == i; } ) ) continue;
            int pop  = OrganizationManagement_Ranking.list_Popularity.Find( (Rank_Data o)=>{ return o.org_id == i; } ).point;
            int wrestler = OrganizationManagement_Ranking.list_Wrestler.Find( (Rank_Data o)=>{ return o.org_id == i; } ).point;
            int mp = OrganizationManagement_Ranking.list_Mp.Find( (Rank_Data o)=>{ return o.org_id == i; } ).point;
            int belt = OrganizationManagement_Ranking.list_Belt.Find( (Rank_Data o)=>{ return o.org_id == i; } ).point;
            int facility = OrganizationManagement_Ranking.list_Facility.Find( (Rank_Data o)=>{ return o.org_id == i; } ).point;
            // The total is an unweighted sum of the five category scores after scaling.
            int fdt = pop + wrestler + mp + belt + facility;
            OrganizationManagement_Ranking.ranking_Total.Add( new Rank_Data( i , fdt ) );
        }
        // This final sort gives Get_TotalRank the descending order its tie handling depends on.
        OrganizationManagement_Ranking.ranking_Total.Sort( OrganizationManagement_Ranking.CompareAccount );
    }
}
