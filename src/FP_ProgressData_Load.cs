/*
 * Rebuilds an FP_ProgressData save record from a BinaryReader whose stream starts with an Int32
 * layout version. Read_ProgressData reads that version, stores it in ver and calls the matching
 * entry of saveDataLoadFuncTbl, so InitLoadFuncTbl must run first. Each version loader reads the
 * whole record in one fixed order and calls the small private readers for wrestlers,
 * organizations, groups, belts, match bookings, match settings, money records, sponsors,
 * broadcasts and goods. The stream carries no field names or tags, so every read must match the
 * writer's order and byte width exactly, or every later value shifts. Versions 0, 1 and 2 differ
 * only in which sub-readers they call and in a few added fields.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class FP_ProgressData_Load : MonoBehaviour
{
    /// <summary>
    /// Signature shared by the per-version loaders. Each loader gets an FP_ProgressData that
    /// already exists and has ver set, plus a reader positioned just after the version Int32. It
    /// fills the object in place and returns nothing, so a loader that reads too few or too many
    /// bytes leaves the reader misplaced without any error.
    /// </summary>
    public delegate void SaveDataLoadFunc(FP_ProgressData pd, BinaryReader reader);
    /// <summary>
    /// Indexed directly by the stored version number, so entry n must be the loader for layout n.
    /// The field stays null until InitLoadFuncTbl assigns it, and Read_ProgressData throws a
    /// NullReferenceException if it is called before that.
    /// </summary>
    public static SaveDataLoadFunc[] saveDataLoadFuncTbl;

    /// <summary>
    /// Allocates a new three-slot table on every call and fills it for versions 0, 1 and 2. A new
    /// save layout needs a larger array and an entry at the index equal to its version number,
    /// because Read_ProgressData uses the version value as the array index with no mapping step.
    /// </summary>
    public static void InitLoadFuncTbl()
    {
        saveDataLoadFuncTbl = new SaveDataLoadFunc[3];
        saveDataLoadFuncTbl[0] = Read_ProgressData_0;
        saveDataLoadFuncTbl[1] = Read_ProgressData_1;
        saveDataLoadFuncTbl[2] = Read_ProgressData_2;
    }

    /// <summary>
    /// Per-wrestler layout used only by version 0. It holds 10 Int32 scalars, 4 popularity, 7 style
    /// and 4 part-HP Int32 values, two enum Int32 values, two one-byte booleans and three salary
    /// Int32 values. That makes 30 Int32 values plus 2 bytes, 122 bytes per wrestler.
    /// </summary>
    private static FP_WrestlerData Read_WrestlerData_0(BinaryReader reader)
    {
        var wd = new FP_WrestlerData();
        wd.wrestlerID = (WrestlerID)reader.ReadInt32();
        wd.trust = reader.ReadInt32();
        wd.hp = reader.ReadInt32();
        wd.ep = reader.ReadInt32();
        wd.birthYear = reader.ReadInt32();
        wd.wrestlerLife = reader.ReadInt32();
        wd.affinity_id = reader.ReadInt32();
        wd.comebackCnt_Month = reader.ReadInt32();
        wd.period = reader.ReadInt32();
        wd.rental_id = reader.ReadInt32();
        // The three arrays are filled in place rather than allocated here, so FP_WrestlerData must
        // already provide popularity and parts_hp with at least 4 slots and stylePoint with at
        // least 7, or indexing throws.
        for (int i = 0; i < 4; ++i)
        {
            wd.popularity[i] = reader.ReadInt32();
        }
        for (int i = 0; i < 7; ++i)
        {
            wd.stylePoint[i] = reader.ReadInt32();
        }
        for (int i = 0; i < 4; ++i)
        {
            wd.parts_hp[i] = reader.ReadInt32();
        }
        wd.state = (FP_WrestlerState)reader.ReadInt32();
        wd.trainig_country = (FP_Country)reader.ReadInt32();
        // BinaryReader.ReadBoolean consumes a single byte, so the two flags advance the stream by
        // 2 bytes and not 8. The salary values after them therefore start 2 bytes past a four-byte
        // boundary.
        wd.isMatchEntry = reader.ReadBoolean();
        wd.isFoundFreeWrestler = reader.ReadBoolean();
        wd.salary = reader.ReadInt32();
        wd.salaryChangeCount = reader.ReadInt32();
        wd.salaryStress = reader.ReadInt32();

        return wd;
    }

    /// <summary>
    /// Same order as Read_WrestlerData_0 with one extra trailing Int32, giving 126 bytes per
    /// wrestler instead of 122. Versions 1 and 2 use this reader, so a stream written as version 0
    /// must never reach it.
    /// </summary>
    private static FP_WrestlerData Read_WrestlerData_1(BinaryReader reader)
    {
        var wd = new FP_WrestlerData();
        wd.wrestlerID = (WrestlerID)reader.ReadInt32();
        wd.trust = reader.ReadInt32();
        wd.hp = reader.ReadInt32();
        wd.ep = reader.ReadInt32();
        wd.birthYear = reader.ReadInt32();
        wd.wrestlerLife = reader.ReadInt32();
        wd.affinity_id = reader.ReadInt32();
        wd.comebackCnt_Month = reader.ReadInt32();
        wd.period = reader.ReadInt32();
        wd.rental_id = reader.ReadInt32();
        for (int i = 0; i < 4; ++i)
        {
            wd.popularity[i] = reader.ReadInt32();
        }
        for (int i = 0; i < 7; ++i)
        {
            wd.stylePoint[i] = reader.ReadInt32();
        }
        for (int i = 0; i < 4; ++i)
        {
            wd.parts_hp[i] = reader.ReadInt32();
        }
        wd.state = (FP_WrestlerState)reader.ReadInt32();
        wd.trainig_country = (FP_Country)reader.ReadInt32();
        wd.isMatchEntry = reader.ReadBoolean();
        wd.isFoundFreeWrestler = reader.ReadBoolean();
        wd.salary = reader.ReadInt32();
        wd.salaryChangeCount = reader.ReadInt32();
        wd.salaryStress = reader.ReadInt32();
        // The only field added over the version 0 layout. It comes last, so every field before it
        // keeps the same offset as in version 0.
        wd.revivalMonthCount = reader.ReadInt32();
        return wd;
    }


    /// <summary>
    /// Organization layout used only by version 0. Its size varies, because it holds two
    /// length-prefixed strings, an array whose length comes from the object, a nested list of
    /// groups and a count-prefixed list of facilities.
    /// </summary>
    private static FP_OrgData Load_Org_0(BinaryReader reader)
    {
        var org = new FP_OrgData();

        // ReadString first reads a 7-bit-encoded byte length and then that many bytes in the
        // reader's encoding, so each name occupies its byte length plus one or more prefix bytes.
        org.name[0] = reader.ReadString();
        org.name[1] = reader.ReadString();
        org.country = (FP_Country)reader.ReadInt32();
        // Money points are stored as an 8-byte Int64, unlike the four-byte counters around them.
        org.mp = reader.ReadInt64();
        org.ring_id = (RingID)reader.ReadInt32();
        org.defaultRefereeID = (RefereeID)reader.ReadInt32();
        for (int j = 0; j < 7; ++j)
            org.styleRatio[j] = reader.ReadInt32();
        org.style = (FP_MatchStyle)reader.ReadInt32();
        org.orgScale = reader.ReadInt32();
        org.brokerContractTerm = reader.ReadInt32();
        for (int i = 0; i < 9; ++i)
            org.facility[i] = reader.ReadBoolean();
        // The number of goods flags comes from the length of the goods array that a new FP_OrgData
        // allocates, not from the stream. Changing that default length changes how many bytes each
        // saved organization is expected to contain.
        for (int i = 0; i < org.goods.Length; ++i)
            org.goods[i] = reader.ReadBoolean();

        org.broadcaster = (Broadcaster)reader.ReadInt32();
        // The loop runs from FP_Country.USA while the enum's integer value stays below 4 and
        // writes each value into the popularity slot with the same index, reading one Int32 per
        // step.
        for (FP_Country country = FP_Country.USA; (int)country < 4; ++country)
            org.popularity[(int)country] = reader.ReadInt32();
        org.rankingPoint_Equipment = reader.ReadInt32();
        org.flg_bankruptcy = reader.ReadBoolean();
        for (int lastRankingIndex = 0; lastRankingIndex < 6; ++lastRankingIndex)
            org.lastRanking[lastRankingIndex] = reader.ReadInt32();

        // The nested group block comes between the ranking values and the facility count. Moving
        // either read shifts every later field of this organization and of all the records after
        // it.
        org.group = Load_OrgGroup(reader);

        // The facility records are count-prefixed, each 12 bytes. For example, a count of 3
        // consumes 4 + 36 = 40 bytes, and a count of zero or less reads nothing more.
        int numFacility = reader.ReadInt32();
        for (int i = 0; i < numFacility; ++i)
        {
            var facil = Load_OrgFacility(reader);
            org.facilityData.Add(facil);
        }

        org.tournamentTagType_NextMonth = (TagType)reader.ReadInt32();

        return org;
    }

    /// <summary>
    /// Organization layout for versions 1 and 2. It matches Load_Org_0 up to the tag type and then
    /// adds the history arrays, 800 bytes of Int64 plus 2400 bytes of Int32, so each organization
    /// is 3200 bytes longer than in version 0.
    /// </summary>
    private static FP_OrgData Load_Org_1(BinaryReader reader)
    {
        var org = new FP_OrgData();

        org.name[0] = reader.ReadString();
        org.name[1] = reader.ReadString();
        org.country = (FP_Country)reader.ReadInt32();
        org.mp = reader.ReadInt64();
        org.ring_id = (RingID)reader.ReadInt32();
        org.defaultRefereeID = (RefereeID)reader.ReadInt32();
        for (int j = 0; j < 7; ++j)
            org.styleRatio[j] = reader.ReadInt32();
        org.style = (FP_MatchStyle)reader.ReadInt32();
        org.orgScale = reader.ReadInt32();
        org.brokerContractTerm = reader.ReadInt32();
        for (int i = 0; i < 9; ++i)
            org.facility[i] = reader.ReadBoolean();
        for (int i = 0; i < org.goods.Length; ++i)
            org.goods[i] = reader.ReadBoolean();

        org.broadcaster = (Broadcaster)reader.ReadInt32();
        for (FP_Country country = FP_Country.USA; (int)country < 4; ++country)
            org.popularity[(int)country] = reader.ReadInt32();
        org.rankingPoint_Equipment = reader.ReadInt32();
        org.flg_bankruptcy = reader.ReadBoolean();
        for (int lastRankingIndex = 0; lastRankingIndex < 6; ++lastRankingIndex)
            org.lastRanking[lastRankingIndex] = reader.ReadInt32();

        org.group = Load_OrgGroup(reader);

        int numFacility = reader.ReadInt32();
        for (int i = 0; i < numFacility; ++i)
        {
            var facil = Load_OrgFacility(reader);
            org.facilityData.Add(facil);
        }

        org.tournamentTagType_NextMonth = (TagType)reader.ReadInt32();
        
        // One hundred Int64 entries, filled in place, so FP_OrgData must allocate mp_history with
        // at least 100 slots.
        for (int i = 0; i < 100; i++)
            org.mp_history[i] = reader.ReadInt64();
        // Row-major order: all 100 entries of row 0 come first, then row 1, through row 5, for 600
        // Int32 values. Swapping the loops would transpose the data with no error.
        for (int j = 0; j < 6; j++)
            for (int i = 0; i < 100; i++)
                org.pointHistory[j, i] = reader.ReadInt32();

        return org;
    }


    /// <summary>
    /// Four Int32 values, 16 bytes per scout. The callers read a fixed 20 scouts with no count
    /// prefix, 320 bytes in all.
    /// </summary>
    private static FP_Scout Read_ScoutData(BinaryReader reader)
    {
        var scoutData = new FP_Scout();

        scoutData.period = reader.ReadInt32();
        scoutData.scout_count = reader.ReadInt32();
        scoutData.country = (FP_Country)reader.ReadInt32();
        scoutData.scout_style = (FP_MatchStyle)reader.ReadInt32();

        return scoutData;
    }

    /// <summary>
    /// Reads a count-prefixed list of groups. Each group holds its names, order ID, popularity
    /// values, alignment and a count-prefixed list of member wrestler IDs. The returned list is
    /// new, so it replaces whatever list the organization had.
    /// </summary>
    private static List<FP_GroupData> Load_OrgGroup(BinaryReader reader)
    {
        // Group
        List<FP_GroupData> groupList = new List<FP_GroupData>();
        int numGroup = reader.ReadInt32();
        for (int groupIndex = 0; groupIndex < numGroup; ++groupIndex)
        {
            var groupData = new FP_GroupData();
            // Both the number of name strings and the number of popularity values come from the
            // array lengths in a new FP_GroupData, not from the stream.
            for (int j = 0; j < groupData.name.Length; j++)
                groupData.name[j] = reader.ReadString();

            groupData.order_id = reader.ReadInt32();
            for (int i = 0; i < groupData.popularity.Length; ++i)
                groupData.popularity[i] = reader.ReadInt32();
            groupData.alignment = (WrestlerAlignmentEnum)reader.ReadInt32();

            int numWrestler = reader.ReadInt32();
            // The pre-decrement runs the body exactly numWrestler times. A count of 3 reads at 2,
            // 1 and 0 and then stops at -1, and a count of zero or less adds no members.
            while (--numWrestler >= 0)
            {
                groupData.wrestler.Add((WrestlerID)reader.ReadInt32());
            }

            groupList.Add(groupData);
        }
        return groupList;
    }

    /// <summary>
    /// Three Int32 values, 12 bytes, read as type, level and durability in that order.
    /// </summary>
    private static FP_FacilityData Load_OrgFacility(BinaryReader reader)
    {
        var fData = new FP_FacilityData();
        fData.facilityType = reader.ReadInt32();
        fData.lv = reader.ReadInt32();
        fData.durableVal = reader.ReadInt32();

        return fData;
    }

    /// <summary>
    /// One belt is an Int32 owner organization ID followed by the title-match record.
    /// </summary>
    private static FP_BeltData Load_Belt(BinaryReader reader)
    {
        var belt = new FP_BeltData();

        belt.originalOrgID = reader.ReadInt32();
        // SaveData_LoadFunc.Read_TitleMatch_1 consumes the rest of the belt record. The number of
        // bytes it reads decides where the next belt, or the free-wrestler lists after the last
        // belt, begins.
        belt.data = SaveData_LoadFunc.Read_TitleMatch_1(reader);

        return belt;
    }

    /// <summary>
    /// Fixed 80-byte layout: eleven four-byte values, one boolean, one Int32, nine booleans, five
    /// Int32 values and two booleans. The layout is the same in every save version, because all
    /// three loaders and Read_MatchData share this reader.
    /// </summary>
    private static FP_CustomMatchSetting Read_MatchSettingData(BinaryReader reader)
    {
        var matchSetting = new FP_CustomMatchSetting();

        matchSetting.matchStyle = (FP_MatchStyle)reader.ReadInt32();
        // GameSpeed is read as an unsigned UInt32. It takes the same 4 bytes as the signed fields
        // around it, but its bits are interpreted differently.
        matchSetting.GameSpeed = reader.ReadUInt32();
        matchSetting.VictoryCondition = (VictoryConditionEnum)reader.ReadInt32();
        matchSetting.MatchTime = reader.ReadInt32();
        matchSetting.ComLevel = reader.ReadInt32();
        matchSetting.matchBGM = reader.ReadInt32();
        matchSetting.ExplosionTime = reader.ReadInt32();
        matchSetting.CriticalRate = (CriticalRateEnum)reader.ReadInt32();
        matchSetting.RoundNum = reader.ReadInt32();
        matchSetting.TKOCount = reader.ReadInt32();
        matchSetting.InitialWeaponNum = reader.ReadInt32();
        // This single boolean sits between Int32 fields, so entranceSceneMode starts one byte
        // after InitialWeaponNum ends.
        matchSetting.isFastForwardMatch = reader.ReadBoolean();
        matchSetting.entranceSceneMode = (EntranceSceneMode)reader.ReadInt32();
        matchSetting.isRopeCheck = reader.ReadBoolean();
        matchSetting.isOutOfRingCount = reader.ReadBoolean();
        matchSetting.isFoulCount = reader.ReadBoolean();
        matchSetting.isCutPlay = reader.ReadBoolean();
        matchSetting.isOverTheTopRopeOn = reader.ReadBoolean();
        matchSetting.isTornadoBattle = reader.ReadBoolean();
        matchSetting.isLumberjack = reader.ReadBoolean();
        matchSetting.isElimination = reader.ReadBoolean();
        matchSetting.is3GameMatch = reader.ReadBoolean();
        matchSetting.ringID = (RingID)reader.ReadInt32();
        matchSetting.RefereeID = (RefereeID)reader.ReadInt32();
        matchSetting.cornerWeapon = (CornerWeapon)reader.ReadInt32();
        matchSetting.BattleRoyalKind = (BattleRoyalKindEnum)reader.ReadInt32();
        matchSetting.leaguePointMode = (LeaguePointMode)reader.ReadInt32();
        matchSetting.entranceScene = reader.ReadBoolean();
        matchSetting.watch = reader.ReadBoolean();

        return matchSetting;
    }

    /// <summary>
    /// One match card takes 80 bytes of settings, eight corner entries of 16 bytes each and three
    /// trailing Int32 values, 220 bytes in all.
    /// </summary>
    private static FP_MatchData Read_MatchData(BinaryReader reader)
    {
        var matchData = new FP_MatchData();

        matchData.matchSetting = Read_MatchSettingData(reader);

        // Entries are read team by team: players 0 to 3 of team 0, then players 0 to 3 of team 1.
        // Each entry takes three Int32 values and one four-byte float.
        for (int teamId = 0; teamId < 2; ++teamId)
        {
            for (int playerId = 0; playerId < 4; ++playerId)
            {
                var wrestlerEntry = matchData.corner[teamId, playerId];
                wrestlerEntry.wrestlerID = (WrestlerID)reader.ReadInt32();
                wrestlerEntry.costumeIdx = reader.ReadInt32();
                wrestlerEntry.control = (MenuPadKind)reader.ReadInt32();
                wrestlerEntry.reservedHP = reader.ReadSingle();
            }
        }

        // The result, evaluation and title ID follow all eight corner entries, so they can only be
        // read once the corner loop has consumed exactly 128 bytes.
        matchData.matchResult = (FP_MatchResult)reader.ReadInt32();
        matchData.matchEvaluation = reader.ReadInt32();
        matchData.title_id = reader.ReadInt32();

        return matchData;
    }


    /// <summary>
    /// A booking starts with nine Int32 values, 36 bytes, then a card count and that many 220-byte
    /// match cards. For example, 3 cards take 36 + 4 + 660 = 700 bytes.
    /// </summary>
    private static MatchBookingData Read_MatchBookingData(BinaryReader reader)
    {
        var mData = new MatchBookingData();

        mData.orgID = reader.ReadInt32();
        mData.matchKind = (FP_MatchKind)reader.ReadInt32();
        mData.matchType = (MatchType)reader.ReadInt32();
        mData.attendance = reader.ReadInt32();
        mData.venue = (FP_Venue)reader.ReadInt32();
        mData.venueScale = (FP_VenueScale)reader.ReadInt32();
        mData.advertise = (ADVERTISE)reader.ReadInt32();
        // The current card index is read before the card list and is not compared with the card
        // count that follows.
        mData.currentMatchCardIdx = reader.ReadInt32();
        mData.ticket = reader.ReadInt32();

        int numMatchCard = reader.ReadInt32();
        for (int matchCardIdx = 0; matchCardIdx < numMatchCard; ++matchCardIdx)
        {
            mData.matchList.Add(Read_MatchData(reader));
        }

        return mData;
    }


    /// <summary>
    /// The version 0 money record stores Value as a four-byte Int32, 12 bytes per record. The value
    /// is widened when it is assigned.
    /// </summary>
    private static FP_RecordMoney Read_RecordMoneyData_0(BinaryReader reader)
    {
        var rData = new FP_RecordMoney();
        rData.ID = reader.ReadInt32();
        rData.Value = reader.ReadInt32();
        rData.Month = reader.ReadInt32();

        return rData;
    }


    /// <summary>
    /// Versions 1 and 2 store Value as an eight-byte Int64, so each record is 16 bytes instead of
    /// 12.
    /// </summary>
    private static FP_RecordMoney Read_RecordMoneyData_1(BinaryReader reader)
    {
        var rData = new FP_RecordMoney();
        rData.ID = reader.ReadInt32();
        rData.Value = reader.ReadInt64();
        rData.Month = reader.ReadInt32();

        return rData;
    }


    /// <summary>
    /// Three Int32 values, 12 bytes per sponsor entry.
    /// </summary>
    private static FP_RegistSponsor Read_RegistSponsorData(BinaryReader reader)
    {
        var sponsorData = new FP_RegistSponsor();
        sponsorData.SponsorID = reader.ReadInt32();
        sponsorData.Contract_Month = reader.ReadInt32();
        sponsorData.Wrestler = reader.ReadInt32();

        return sponsorData;
    }


    /// <summary>
    /// Two Int32 values, 8 bytes per broadcast entry.
    /// </summary>
    private static FP_RegistBroadcast Read_RegistBroadcastData(BinaryReader reader)
    {
        var broadcastData = new FP_RegistBroadcast();
        broadcastData.BroadcastID = reader.ReadInt32();
        broadcastData.Contract_Month = reader.ReadInt32();

        return broadcastData;
    }


    /// <summary>
    /// Six Int32 values, 24 bytes per goods entry. The state is cast to the nested eState enum
    /// without a range check.
    /// </summary>
    private static FP_UserGoodsData Read_RegistGoodsData(BinaryReader reader)
    {
        var goodsData = new FP_UserGoodsData();

        goodsData.GoodsID = reader.ReadInt32();
        goodsData.State = (FP_UserGoodsData.eState)reader.ReadInt32();
        goodsData.Stock = reader.ReadInt32();
        goodsData.Month = reader.ReadInt32();
        goodsData.BuyCntMonth = reader.ReadInt32();
        goodsData.CreateNum = reader.ReadInt32();

        return goodsData;
    }

    // 何バージョンであろうとバイト配置でロード部分を構成できるSaveData部分のみ保持、リード。
    public static FP_ProgressData Read_ProgressData(BinaryReader reader)
    {
        // A fresh object is created for every load, so nothing from a previously loaded save
        // carries over into the result.
        var pd = new FP_ProgressData();

        // The first Int32 of the stream is the layout version and decides how every later byte is
        // read.
        var version = reader.ReadInt32();
        pd.ver = version;

        // The version is used directly as the table index. A value outside 0 to 2 throws
        // IndexOutOfRangeException before any more bytes are read.
        saveDataLoadFuncTbl[version](pd, reader);

        return pd;
    }


    /// <summary>
    /// Layout 0. It uses the version 0 readers for wrestlers, organizations and money records, has
    /// no list of wrestlers who failed to participate, and ends after evaluation_counter.
    /// </summary>
    public static void Read_ProgressData_0(FP_ProgressData pd, BinaryReader reader)
    {
        // Read as an unsigned 4-byte value straight after the version.
        pd.mainSaveDataID = reader.ReadUInt32();

        // Two fixed blocks of six Int32 values, 48 bytes, with no count prefix. Both arrays are
        // filled in place, so FP_ProgressData must allocate them with at least six slots.
        for (int i = 0; i < 6; ++i)
            pd.createdDate[i] = reader.ReadInt32();

        for (int i = 0; i < 6; ++i)
            pd.savedDate[i] = reader.ReadInt32();

        pd.savedScene = (FP_SavedScene)reader.ReadInt32();
        // The flag set is read as an unsigned 32-bit value and cast to FP_ProgressFlag, so any bit
        // pattern is accepted.
        pd.flag = (FP_ProgressFlag)reader.ReadUInt32();

        pd.crossPromotionOpponentOrg = reader.ReadInt32();
        pd.isHostOfCrossPromotion = reader.ReadBoolean();

        pd.date.year = reader.ReadInt32();
        pd.date.month = reader.ReadInt32();

        pd.yearTerm = reader.ReadInt32();
        pd.lastMonthMP = reader.ReadInt64();

        // Wrestlers are appended to the list that FP_ProgressData already holds rather than to a
        // new list. The object is brand new, so the list holds only what its constructor put
        // there, plus these entries.
        int numWrestlerData = reader.ReadInt32();
        for (int wrestlerDataIdx = 0; wrestlerDataIdx < numWrestlerData; ++wrestlerDataIdx)
        {
            var wd = Read_WrestlerData_0(reader);
            pd.wrestlerList.Add(wd);
        }

        // 仲良し度
        for (int i = 0; i < 30; ++i)
        {
            // 30 by 30 Int32 values in row-major order, 3600 bytes. Row i is read in full before
            // row i + 1.
            for (int j = 0; j < 30; ++j)
            {
                pd.friendship[i, j] = reader.ReadInt32();
            }
        }

        pd.miscIncome = reader.ReadInt32();
        // The loop starts at CostKind.InitialInvestment and stops when the enum's integer value
        // reaches 7, reading one Int32 per step into the matching costList slot.
        for (CostKind cOst = CostKind.InitialInvestment; (int)cOst < 7; ++cOst)
        {
            pd.costList[(int)cOst] = reader.ReadInt32();
        }

        // イベント実施回数.
        for (int i = 0; i < pd.event_count.Length; ++i)
        {
            // The number of event counters comes from the length of pd.event_count, not from the
            // stream.
            pd.event_count[i] = reader.ReadInt32();
        }

        // スカウト情報
        pd.scout = new FP_Scout[20];
        // Always exactly 20 scout records, 320 bytes, and the array is replaced even if one
        // already existed.
        for (int scoutNum = 0; scoutNum < 20; ++scoutNum)
        {
            pd.scout[scoutNum] = Read_ScoutData(reader);
        }

        // Organizations are count-prefixed, and each uses the version 0 layout without history
        // arrays.
        int orgListNum = reader.ReadInt32();
        pd.orgList = new List<FP_OrgData>();
        for (int orgIndex = 0; orgIndex < orgListNum; ++orgIndex)
        {
            pd.orgList.Add(Load_Org_0(reader));
        }

        // ベルト情報
        orgListNum = reader.ReadInt32();

        pd.org_belt = new List<FP_BeltData>();
        for (int beltIndex = 0; beltIndex < orgListNum; ++beltIndex)
        {
            pd.org_belt.Add(Load_Belt(reader));
        }

        // フリーレスラーリスト
        pd.freeWrestlerList = new List<WrestlerID>[4];
        // Four separate free-wrestler lists, each with its own Int32 count followed by that many
        // Int32 wrestler IDs.
        for (int i = 0; i < 4; i++)
        {
            pd.freeWrestlerList[i] = new List<WrestlerID>();
            int freeWrestlerListNum = reader.ReadInt32();
            for (int j = 0; j < freeWrestlerListNum; j++)
            {
                pd.freeWrestlerList[i].Add((WrestlerID)reader.ReadInt32());
            }
        }

        // 契約失敗者リスト
        orgListNum = reader.ReadInt32();
        pd.wrestlerList_FailedToOfferContract = new List<WrestlerID>();
        for (int i = 0; i < orgListNum; i++)
        {
            pd.wrestlerList_FailedToOfferContract.Add((WrestlerID)reader.ReadInt32());
        }

        // 招待失敗者リスト
        orgListNum = reader.ReadInt32();
        pd.wrestlerList_FailedToInvite = new List<WrestlerID>();
        for (int i = 0; i < orgListNum; i++)
        {
            pd.wrestlerList_FailedToInvite.Add((WrestlerID)reader.ReadInt32());
        }

        // クビになった人リスト
        orgListNum = reader.ReadInt32();
        pd.wrestlerList_Fired = new List<WrestlerID>();
        for (int i = 0; i < orgListNum; i++)
        {
            pd.wrestlerList_Fired.Add((WrestlerID)reader.ReadInt32());
        }

        // The current booking is a single record with no count prefix, unlike the count-prefixed
        // list of last month's bookings after it.
        pd.myMatchBookingData = Read_MatchBookingData(reader);

        int numMatchBookingData_LastMonth = reader.ReadInt32();
        pd.matchBookingData_LastMonth = new List<MatchBookingData>();
        for (int matchCardIdx = 0; matchCardIdx < numMatchBookingData_LastMonth; ++matchCardIdx)
        {
            var matchCard = Read_MatchBookingData(reader);
            pd.matchBookingData_LastMonth.Add(matchCard);
        }

        // Read as an Int32 and cast to the enum without a range check.
        pd.vacation = (FP_VacationType)reader.ReadInt32();

        // The number of quarrel entries comes from the length of pd.quarrel_wrestler, not from the
        // stream.
        for (int i = 0; i < pd.quarrel_wrestler.Length; i++)
            pd.quarrel_wrestler[i] = (WrestlerID)reader.ReadInt32();

        // デフォルトマッチ設定
        pd.defeultMatchSetting_Normal = new FP_CustomMatchSetting[7, 10];
        // Seven match types times ten settings, read with the type as the outer loop, then seven
        // tournament settings: 77 records of 80 bytes, 6160 bytes in all.
        for (MatchType matchType = MatchType.Normal; (int)matchType < 7; ++matchType)
        {
            for (int playerIndex = 0; playerIndex < 10; ++playerIndex)
            {
                pd.defeultMatchSetting_Normal[(int)matchType, playerIndex] = Read_MatchSettingData(reader);
            }
        }
        pd.defeultMatchSetting_Tournament = new FP_CustomMatchSetting[7];
        for (MatchType matchType = MatchType.Normal; (int)matchType < 7; ++matchType)
        {
            pd.defeultMatchSetting_Tournament[(int)matchType] = Read_MatchSettingData(reader);
        }


        // Money records are count-prefixed. Version 0 uses the 12-byte record with an Int32 value.
        int recodeMoney_yearNum = reader.ReadInt32();
        pd.recodeMoney_year = new List<FP_RecordMoney>();
        for (int i = 0; i < recodeMoney_yearNum; i++)
        {
            var recordMoneyData = Read_RecordMoneyData_0(reader);
            pd.recodeMoney_year.Add(recordMoneyData);
        }

        // This constant sets only the sponsor count here: five 12-byte sponsor records, 60 bytes,
        // with no count prefix.
        int broadcastAndGoodsNum = 5;

        pd.regist_sponsor = new FP_RegistSponsor[broadcastAndGoodsNum];
        for (int i = 0; i < broadcastAndGoodsNum; i++)
        {
            var registSponsorData = Read_RegistSponsorData(reader);
            pd.regist_sponsor[i] = registSponsorData;
        }


        // If FP_ProgressData already allocates broadcast_interval, that array's length decides how
        // many Int32 values are read. Only when it is null does the count default to 5.
        if (pd.broadcast_interval == null)
        {
            pd.broadcast_interval = new int[5];
        }
        for (int i = 0; i < pd.broadcast_interval.Length; i++)
        {
            pd.broadcast_interval[i] = reader.ReadInt32();
        }

        pd.broadcast_first = reader.ReadBoolean();

        pd.regist_broadcast = new FP_RegistBroadcast[2];
        // Exactly two broadcast contracts, 16 bytes, with no count prefix.
        for (int i = 0; i < 2; i++)
        {
            var registBroadcastData = Read_RegistBroadcastData(reader);
            pd.regist_broadcast[i] = registBroadcastData;
        }

        // The number of goods records comes from the current goods table length, not from the
        // stream. A save is read correctly only while that table has as many entries as when the
        // save was written.
        var goodsDataList = FP_GoodsDataTable.GetGoodsDataList();
        pd.goods = new FP_UserGoodsData[goodsDataList.Length];
        for (int i = 0; i < pd.goods.Length; ++i)
        {
            var goodsData = Read_RegistGoodsData(reader);
            pd.goods[i] = goodsData;
        }

        // These two Int32 values are the last fields of a version 0 save. Bytes after them are
        // left unread.
        pd.difficulty = (FP_Difficulty)reader.ReadInt32();
        pd.evaluation_counter = reader.ReadInt32();
    }

    /// <summary>
    /// Layout 1. It matches layout 0 step for step except for the version 1 wrestler reader, the
    /// organization reader with history arrays, and money records with Int64 values.
    /// </summary>
    public static void Read_ProgressData_1(FP_ProgressData pd, BinaryReader reader)
    {
        pd.mainSaveDataID = reader.ReadUInt32();

        for (int i = 0; i < 6; ++i)
            pd.createdDate[i] = reader.ReadInt32();

        for (int i = 0; i < 6; ++i)
            pd.savedDate[i] = reader.ReadInt32();

        pd.savedScene = (FP_SavedScene)reader.ReadInt32();
        pd.flag = (FP_ProgressFlag)reader.ReadUInt32();

        pd.crossPromotionOpponentOrg = reader.ReadInt32();
        pd.isHostOfCrossPromotion = reader.ReadBoolean();

        pd.date.year = reader.ReadInt32();
        pd.date.month = reader.ReadInt32();

        pd.yearTerm = reader.ReadInt32();
        pd.lastMonthMP = reader.ReadInt64();

        int numWrestlerData = reader.ReadInt32();
        for (int wrestlerDataIdx = 0; wrestlerDataIdx < numWrestlerData; ++wrestlerDataIdx)
        {
            // Wrestlers use the 126-byte layout that ends with revivalMonthCount.
            var wd = Read_WrestlerData_1(reader);
            pd.wrestlerList.Add(wd);
        }

        // 仲良し度
        for (int i = 0; i < 30; ++i)
        {
            for (int j = 0; j < 30; ++j)
            {
                pd.friendship[i, j] = reader.ReadInt32();
            }
        }

        pd.miscIncome = reader.ReadInt32();
        for (CostKind cOst = CostKind.InitialInvestment; (int)cOst < 7; ++cOst)
        {
            pd.costList[(int)cOst] = reader.ReadInt32();
        }

        // イベント実施回数.
        for (int i = 0; i < pd.event_count.Length; ++i)
        {
            pd.event_count[i] = reader.ReadInt32();
        }

        // スカウト情報
        pd.scout = new FP_Scout[20];
        for (int scoutNum = 0; scoutNum < 20; ++scoutNum)
        {
            pd.scout[scoutNum] = Read_ScoutData(reader);
        }

        int orgListNum = reader.ReadInt32();
        pd.orgList = new List<FP_OrgData>();
        for (int orgIndex = 0; orgIndex < orgListNum; ++orgIndex)
        {
            // Organizations carry the 100 money history values and the 6-by-100 point history.
            pd.orgList.Add(Load_Org_1(reader));
        }

        // ベルト情報
        orgListNum = reader.ReadInt32();

        pd.org_belt = new List<FP_BeltData>();
        for (int beltIndex = 0; beltIndex < orgListNum; ++beltIndex)
        {
            pd.org_belt.Add(Load_Belt(reader));
        }

        // フリーレスラーリスト
        pd.freeWrestlerList = new List<WrestlerID>[4];
        for (int i = 0; i < 4; i++)
        {
            pd.freeWrestlerList[i] = new List<WrestlerID>();
            int freeWrestlerListNum = reader.ReadInt32();
            for (int j = 0; j < freeWrestlerListNum; j++)
            {
                pd.freeWrestlerList[i].Add((WrestlerID)reader.ReadInt32());
            }
        }

        // 契約失敗者リスト
        orgListNum = reader.ReadInt32();
        pd.wrestlerList_FailedToOfferContract = new List<WrestlerID>();
        for (int i = 0; i < orgListNum; i++)
        {
            pd.wrestlerList_FailedToOfferContract.Add((WrestlerID)reader.ReadInt32());
        }

        // 招待失敗者リスト
        orgListNum = reader.ReadInt32();
        pd.wrestlerList_FailedToInvite = new List<WrestlerID>();
        for (int i = 0; i < orgListNum; i++)
        {
            pd.wrestlerList_FailedToInvite.Add((WrestlerID)reader.ReadInt32());
        }

        // クビになった人リスト
        orgListNum = reader.ReadInt32();
        pd.wrestlerList_Fired = new List<WrestlerID>();
        for (int i = 0; i < orgListNum; i++)
        {
            pd.wrestlerList_Fired.Add((WrestlerID)reader.ReadInt32());
        }

        pd.myMatchBookingData = Read_MatchBookingData(reader);

        int numMatchBookingData_LastMonth = reader.ReadInt32();
        pd.matchBookingData_LastMonth = new List<MatchBookingData>();
        for (int matchCardIdx = 0; matchCardIdx < numMatchBookingData_LastMonth; ++matchCardIdx)
        {
            var matchCard = Read_MatchBookingData(reader);
            pd.matchBookingData_LastMonth.Add(matchCard);
        }

        pd.vacation = (FP_VacationType)reader.ReadInt32();

        for (int i = 0; i < pd.quarrel_wrestler.Length; i++)
            pd.quarrel_wrestler[i] = (WrestlerID)reader.ReadInt32();

        // デフォルトマッチ設定
        pd.defeultMatchSetting_Normal = new FP_CustomMatchSetting[7, 10];
        for (MatchType matchType = MatchType.Normal; (int)matchType < 7; ++matchType)
        {
            for (int playerIndex = 0; playerIndex < 10; ++playerIndex)
            {
                pd.defeultMatchSetting_Normal[(int)matchType, playerIndex] = Read_MatchSettingData(reader);
            }
        }
        pd.defeultMatchSetting_Tournament = new FP_CustomMatchSetting[7];
        for (MatchType matchType = MatchType.Normal; (int)matchType < 7; ++matchType)
        {
            pd.defeultMatchSetting_Tournament[(int)matchType] = Read_MatchSettingData(reader);
        }


        int recodeMoney_yearNum = reader.ReadInt32();
        pd.recodeMoney_year = new List<FP_RecordMoney>();
        for (int i = 0; i < recodeMoney_yearNum; i++)
        {
            // Money records take 16 bytes each here, because Value is an Int64.
            var recordMoneyData = Read_RecordMoneyData_1(reader);
            pd.recodeMoney_year.Add(recordMoneyData);
        }

        int broadcastAndGoodsNum = 5;

        pd.regist_sponsor = new FP_RegistSponsor[broadcastAndGoodsNum];
        for (int i = 0; i < broadcastAndGoodsNum; i++)
        {
            var registSponsorData = Read_RegistSponsorData(reader);
            pd.regist_sponsor[i] = registSponsorData;
        }


        if (pd.broadcast_interval == null)
        {
            pd.broadcast_interval = new int[5];
        }
        for (int i = 0; i < pd.broadcast_interval.Length; i++)
        {
            pd.broadcast_interval[i] = reader.ReadInt32();
        }

        pd.broadcast_first = reader.ReadBoolean();

        pd.regist_broadcast = new FP_RegistBroadcast[2];
        for (int i = 0; i < 2; i++)
        {
            var registBroadcastData = Read_RegistBroadcastData(reader);
            pd.regist_broadcast[i] = registBroadcastData;
        }

        var goodsDataList = FP_GoodsDataTable.GetGoodsDataList();
        pd.goods = new FP_UserGoodsData[goodsDataList.Length];
        for (int i = 0; i < pd.goods.Length; ++i)
        {
            var goodsData = Read_RegistGoodsData(reader);
            pd.goods[i] = goodsData;
        }

        pd.difficulty = (FP_Difficulty)reader.ReadInt32();
        pd.evaluation_counter = reader.ReadInt32();
    }

    /// <summary>
    /// Layout 2. It extends layout 1 with one more count-prefixed wrestler-ID list before the fired
    /// list, and with venue, advertising, ticket and referee fields at the end.
    /// </summary>
    public static void Read_ProgressData_2(FP_ProgressData pd, BinaryReader reader)
    {
        pd.mainSaveDataID = reader.ReadUInt32();

        for (int i = 0; i < 6; ++i)
            pd.createdDate[i] = reader.ReadInt32();

        for (int i = 0; i < 6; ++i)
            pd.savedDate[i] = reader.ReadInt32();

        pd.savedScene = (FP_SavedScene)reader.ReadInt32();
        pd.flag = (FP_ProgressFlag)reader.ReadUInt32();

        pd.crossPromotionOpponentOrg = reader.ReadInt32();
        pd.isHostOfCrossPromotion = reader.ReadBoolean();

        pd.date.year = reader.ReadInt32();
        pd.date.month = reader.ReadInt32();

        pd.yearTerm = reader.ReadInt32();
        pd.lastMonthMP = reader.ReadInt64();

        int numWrestlerData = reader.ReadInt32();
        for (int wrestlerDataIdx = 0; wrestlerDataIdx < numWrestlerData; ++wrestlerDataIdx)
        {
            // Version 2 reuses the version 1 wrestler layout unchanged.
            var wd = Read_WrestlerData_1(reader);
            pd.wrestlerList.Add(wd);
        }

        // 仲良し度
        for (int i = 0; i < 30; ++i)
        {
            for (int j = 0; j < 30; ++j)
            {
                pd.friendship[i, j] = reader.ReadInt32();
            }
        }

        pd.miscIncome = reader.ReadInt32();
        for (CostKind cOst = CostKind.InitialInvestment; (int)cOst < 7; ++cOst)
        {
            pd.costList[(int)cOst] = reader.ReadInt32();
        }

        // イベント実施回数.
        for (int i = 0; i < pd.event_count.Length; ++i)
        {
            pd.event_count[i] = reader.ReadInt32();
        }

        // スカウト情報
        pd.scout = new FP_Scout[20];
        for (int scoutNum = 0; scoutNum < 20; ++scoutNum)
        {
            pd.scout[scoutNum] = Read_ScoutData(reader);
        }

        int orgListNum = reader.ReadInt32();
        pd.orgList = new List<FP_OrgData>();
        for (int orgIndex = 0; orgIndex < orgListNum; ++orgIndex)
        {
            // Version 2 reuses the version 1 organization layout with history arrays.
            pd.orgList.Add(Load_Org_1(reader));
        }

        // ベルト情報
        orgListNum = reader.ReadInt32();

        pd.org_belt = new List<FP_BeltData>();
        for (int beltIndex = 0; beltIndex < orgListNum; ++beltIndex)
        {
            pd.org_belt.Add(Load_Belt(reader));
        }

        // フリーレスラーリスト
        pd.freeWrestlerList = new List<WrestlerID>[4];
        for (int i = 0; i < 4; i++)
        {
            pd.freeWrestlerList[i] = new List<WrestlerID>();
            int freeWrestlerListNum = reader.ReadInt32();
            for (int j = 0; j < freeWrestlerListNum; j++)
            {
                pd.freeWrestlerList[i].Add((WrestlerID)reader.ReadInt32());
            }
        }

        // 契約失敗者リスト
        orgListNum = reader.ReadInt32();
        pd.wrestlerList_FailedToOfferContract = new List<WrestlerID>();
        for (int i = 0; i < orgListNum; i++)
        {
            pd.wrestlerList_FailedToOfferContract.Add((WrestlerID)reader.ReadInt32());
        }

        // 招待失敗者リスト
        orgListNum = reader.ReadInt32();
        pd.wrestlerList_FailedToInvite = new List<WrestlerID>();
        for (int i = 0; i < orgListNum; i++)
        {
            pd.wrestlerList_FailedToInvite.Add((WrestlerID)reader.ReadInt32());
        }

        // 試合に参加できなかった人用リスト
        orgListNum = reader.ReadInt32();
        // This list exists only in layout 2 and sits between the invite list and the fired list.
        // Reading a version 1 stream through this loader would treat the fired count as this
        // list's count and shift everything after it.
        pd.wrestlerList_FailedToParticipate = new List<WrestlerID>();
        for (int i = 0; i < orgListNum; i++)
        {
            pd.wrestlerList_FailedToParticipate.Add((WrestlerID)reader.ReadInt32());
        }

        // クビになった人リスト
        orgListNum = reader.ReadInt32();
        // In layout 2 the fired list comes after the participation list, one count-prefixed block
        // later than in layouts 0 and 1.
        pd.wrestlerList_Fired = new List<WrestlerID>();
        for (int i = 0; i < orgListNum; i++)
        {
            pd.wrestlerList_Fired.Add((WrestlerID)reader.ReadInt32());
        }

        pd.myMatchBookingData = Read_MatchBookingData(reader);

        int numMatchBookingData_LastMonth = reader.ReadInt32();
        pd.matchBookingData_LastMonth = new List<MatchBookingData>();
        for (int matchCardIdx = 0; matchCardIdx < numMatchBookingData_LastMonth; ++matchCardIdx)
        {
            var matchCard = Read_MatchBookingData(reader);
            pd.matchBookingData_LastMonth.Add(matchCard);
        }

        pd.vacation = (FP_VacationType)reader.ReadInt32();

        for (int i = 0; i < pd.quarrel_wrestler.Length; i++)
            pd.quarrel_wrestler[i] = (WrestlerID)reader.ReadInt32();

        // デフォルトマッチ設定
        pd.defeultMatchSetting_Normal = new FP_CustomMatchSetting[7, 10];
        for (MatchType matchType = MatchType.Normal; (int)matchType < 7; ++matchType)
        {
            for (int playerIndex = 0; playerIndex < 10; ++playerIndex)
            {
                pd.defeultMatchSetting_Normal[(int)matchType, playerIndex] = Read_MatchSettingData(reader);
            }
        }
        pd.defeultMatchSetting_Tournament = new FP_CustomMatchSetting[7];
        for (MatchType matchType = MatchType.Normal; (int)matchType < 7; ++matchType)
        {
            pd.defeultMatchSetting_Tournament[(int)matchType] = Read_MatchSettingData(reader);
        }


        int recodeMoney_yearNum = reader.ReadInt32();
        pd.recodeMoney_year = new List<FP_RecordMoney>();
        for (int i = 0; i < recodeMoney_yearNum; i++)
        {
            // Same 16-byte money records as layout 1.
            var recordMoneyData = Read_RecordMoneyData_1(reader);
            pd.recodeMoney_year.Add(recordMoneyData);
        }

        int broadcastAndGoodsNum = 5;

        pd.regist_sponsor = new FP_RegistSponsor[broadcastAndGoodsNum];
        for (int i = 0; i < broadcastAndGoodsNum; i++)
        {
            var registSponsorData = Read_RegistSponsorData(reader);
            pd.regist_sponsor[i] = registSponsorData;
        }


        if (pd.broadcast_interval == null)
        {
            pd.broadcast_interval = new int[5];
        }
        for (int i = 0; i < pd.broadcast_interval.Length; i++)
        {
            pd.broadcast_interval[i] = reader.ReadInt32();
        }

        pd.broadcast_first = reader.ReadBoolean();

        pd.regist_broadcast = new FP_RegistBroadcast[2];
        for (int i = 0; i < 2; i++)
        {
            var registBroadcastData = Read_RegistBroadcastData(reader);
            pd.regist_broadcast[i] = registBroadcastData;
        }

        var goodsDataList = FP_GoodsDataTable.GetGoodsDataList();
        // As in the earlier layouts, the goods count comes from the current goods table, not from
        // the stream.
        pd.goods = new FP_UserGoodsData[goodsDataList.Length];
        for (int i = 0; i < pd.goods.Length; ++i)
        {
            var goodsData = Read_RegistGoodsData(reader);
            pd.goods[i] = goodsData;
        }

        pd.difficulty = (FP_Difficulty)reader.ReadInt32();
        pd.evaluation_counter = reader.ReadInt32();

        //会場情報
        pd.venue = (FP_Venue)reader.ReadInt32();
        // These venue fields use the same Int32 encodings as the matching fields at the start of
        // MatchBookingData, but here they are stored directly on pd.
        pd.venueScale = (FP_VenueScale)reader.ReadInt32();
        pd.advertise = (ADVERTISE)reader.ReadInt32();
        // The ticket value is a plain Int32 with no cast.
        pd.ticket = reader.ReadInt32();

        //デフォルトレフェリー
        pd.RefereeID = (RefereeID)reader.ReadInt32();
    }
}
