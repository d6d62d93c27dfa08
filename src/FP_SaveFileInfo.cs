/*
 * Summary record for one save slot, kept in the list file so menus can show slot details without
 * loading every save. The constructor builds it from an FP_ProgressData, Set copies another
 * record, FP_SaveFileListManager writes and reads it field by field, and SortByDate orders records
 * by creation time.
 */
using System.Collections.Generic;


public class FP_SaveFileInfo
{
    public int saveDataID;
    public string playerPromoterName = "";
    /// <summary>
    /// Six date parts; GetCreatedDate treats index 0 as the most significant.
    /// </summary>
    public int[] createdDate = new int[6];
    public int[] savedDate = new int[6];
    
    // 残り時間や人気順位ではなく、ゲーム内での時刻を保有しておく
    public int remainingYear;           // 残り終了年度
    public int remainingMonth;          // 残り月数
    public FP_Country homeTerritory;
    public long mp;
    public int cost;
    /// <summary>
    /// Sized by FP_Area.Num, the same count Write and Read_0 use for this array.
    /// </summary>
    public Rank[] popularity = new Rank[(int)FP_Area.Num];

    public FP_MatchStyle style;
    public int totalRank;   // 4エリアの合計の順位

    /* セーブデータの途中金を知りたい */
    public int matchCardIdx = -1;

    public FP_Difficulty difficulty;

    public List<WrestlerID> wrestlerList = new List<WrestlerID>();
    public List<RefereeID> refereeList = new List<RefereeID>();
    public List<RingID> ringList = new List<RingID>();

    /// <summary>
    /// Used by Read_0, which then overwrites every field.
    /// </summary>
    public FP_SaveFileInfo()
    {
        saveDataID = -1;
        matchCardIdx = -1;      // 上より参照
    }

    public FP_SaveFileInfo(int save_data_id, FP_ProgressData pd)
    {
        saveDataID = save_data_id;

        FP_OrgData org = pd.Get_playerOrganization();

        // ランキング算出
        OrganizationManagement_Ranking.MakeRankingData(pd);

        for (int i = 0; i < 6; ++i)
        {
            createdDate[i] = pd.createdDate[i];
        }
        for (int i = 0; i < 6; ++i)
        {
            savedDate[i] = pd.savedDate[i];
        }
        remainingYear = pd.date.year;
        remainingMonth = pd.date.month;
        homeTerritory = org.country;
        mp = org.mp;
        cost = org.Get_Cost( pd);
        for (int i = 0; i < (int)FP_Area.Num; ++i)
            popularity[i] = FP_ProgressData.Get_Rank(org.popularity[i]);
        style = org.style;
        // Keeps the last three digits, e.g. 2005 becomes 5.
        totalRank = pd.orgList[0].lastRanking[0] % 1000;   // Praiaのものより取得　
        // A card index is kept only for saves made in the Match scene.
        if (pd.savedScene == FP_SavedScene.Match)
        {// 大会開催中ですよ情報
            matchCardIdx = pd.myMatchBookingData.currentMatchCardIdx;
        }else
        {
            matchCardIdx = -1;
        }
        playerPromoterName = pd.Get_OrgName(0, 1, false);

        wrestlerList = pd.GetParticipatingWrestlerList();
        refereeList = pd.GetParticipatingRefereeList();
        ringList = pd.GetUsedRingList();
        difficulty = pd.difficulty;
    }

    /// <summary>
    /// The arrays and lists get new instances, so later changes to org do not show up in this
    /// entry.
    /// </summary>
    public void Set(FP_SaveFileInfo org)
    {
        saveDataID = org.saveDataID;

        playerPromoterName = (string)org.playerPromoterName.Clone();   
        createdDate = (int[])org.createdDate.Clone();   
        savedDate = (int[])org.savedDate.Clone();   
        
        remainingYear = org.remainingYear;           // 残り終了年度
        remainingMonth = org.remainingMonth;          // 残り月数
        homeTerritory = org.homeTerritory;
        mp = org.mp;
        cost = org.cost;
        popularity = (Rank[])org.popularity.Clone();   

        style = org.style;
        totalRank = org.totalRank;   // 4エリアの合計の順位

        /* セーブデータの途中金を知りたい */
        matchCardIdx = org.matchCardIdx;

        wrestlerList = new List<WrestlerID>( org.wrestlerList );
        refereeList = new List<RefereeID>(org.refereeList);
        ringList = new List<RingID>(org.ringList);
        difficulty = org.difficulty;
    }

    private long GetCreatedDate()
    {
        long result = 0;

        // Packs each part into two decimal digits, e.g. [Y,3,5,9,7,1] gives Y*10^10 + 0305090701.
        // The order holds while parts 1 to 5 stay below 100.
        result = createdDate[0] * 100L * 100L * 100L * 100L * 100L + createdDate[1] * 100L * 100L * 100L * 100L + createdDate[2] * 100L * 100L * 100L + createdDate[3] * 100L * 100L + createdDate[4] * 100L + createdDate[5];

        return result;
    }

    /// <summary>
    /// Comparison suited to List.Sort, ordering entries oldest first by creation date.
    /// </summary>
    public static int SortByDate( FP_SaveFileInfo fi0, FP_SaveFileInfo fi1 )
    {

        long d0 = fi0.GetCreatedDate();
        long d1 = fi1.GetCreatedDate();

        if ( d0 < d1)
            return -1;
        if (d0 > d1)
            return 1;

        return 0;
    }


}
