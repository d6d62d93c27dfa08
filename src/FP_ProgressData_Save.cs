/*
 * Serializes the whole career progress state into a BinaryWriter as one flat run of primitive
 * values with no field names or markers. Wrire_ProgressData is the public entry point; it writes
 * top-level fields in a fixed order and hands nested records to the private helpers, which call
 * each other (booking to match to match setting, org to group and facility). Lists are written as
 * a count followed by their items, while fixed-size arrays are written without any length, so a
 * reader must consume exactly the same types in exactly the same order. Inserting, removing or
 * reordering a single Write shifts every byte after it.
 */
using System;
using System.IO;
using UnityEngine;
using System.Linq;

/// <summary>
/// Declares only static members, so no component instance or Unity lifecycle state is involved in
/// saving.
/// </summary>
public class FP_ProgressData_Save : MonoBehaviour
{

    //==== Write関数 ====
	private static bool Write_WrestlerData(BinaryWriter writer, FP_WrestlerData wd)
    {
        // Writes one wrestler as a record of scalar fields, then fixed-length arrays, then state
        // and salary fields; no size is stored, so the record's length depends only on these fixed
        // counts.
        writer.Write((int)wd.wrestlerID);
        writer.Write(wd.trust);          
        writer.Write(wd.hp);             
        writer.Write(wd.ep);             
        writer.Write(wd.birthYear);      

        writer.Write(wd.wrestlerLife);

        writer.Write(wd.affinity_id);    
        writer.Write(wd.comebackCnt_Month);

        writer.Write(wd.period);         
        writer.Write(wd.rental_id);      

        // Exactly 4 popularity, 7 stylePoint and 4 parts_hp values are written with no count, so
        // the arrays must hold at least that many and any size change alters the file layout.
        for (int i = 0; i < 4; i++)
        {
            writer.Write(wd.popularity[i]);
        }
        for (int i = 0; i < 7; i++)
        {
            writer.Write(wd.stylePoint[i]);
        }
        for (int i = 0; i < 4; i++)
        {
            writer.Write(wd.parts_hp[i]);
        }

        // Enums are cast to int so that the Write(int) overload is chosen and each takes four
        // bytes.
        writer.Write((int)wd.state);     
        writer.Write((int)wd.trainig_country);

        writer.Write(wd.isMatchEntry);
        writer.Write(wd.isFoundFreeWrestler);

        writer.Write(wd.salary);
        writer.Write(wd.salaryChangeCount);
        writer.Write(wd.salaryStress);
        writer.Write(wd.revivalMonthCount);

        return (true);
    }
    
    private static bool Write_ScoutData(BinaryWriter writer, FP_Scout sc)
	{
		// Each scout slot is period, count, then country and style cast to int.
		writer.Write (sc.period);
		writer.Write (sc.scout_count);
		writer.Write ((int)(sc.country));
		writer.Write((int)(sc.scout_style));

		return (true);
	}

//======　団体データ保存　=======
    private static bool Save_Org(BinaryWriter writer, FP_OrgData org)
    {
        //名前
        writer.Write(org.name[0]);
        // Only name elements 0 and 1 are saved; any further elements are ignored.
        writer.Write(org.name[1]);

        writer.Write((int)org.country);
        writer.Write(org.mp);
        writer.Write((int)org.ring_id);
        writer.Write((int)org.defaultRefereeID);

        // styleRatio, facility and goods are written element by element with no count, so the
        // reader must already know their lengths.
        foreach (int ratio in org.styleRatio)
        {
            writer.Write(ratio);
        }

        writer.Write((int)org.style);
        writer.Write(org.orgScale);
        writer.Write(org.brokerContractTerm);

        foreach (bool bl in org.facility)
        {
            writer.Write(bl);
        }

        foreach (bool bl in org.goods)
        {
            writer.Write(bl);
        }
        
        writer.Write((int)org.broadcaster);

        // Popularity is a fixed block of 4 values.
        for (int i = 0; i < 4; i++ )
        {
            writer.Write(org.popularity[i]);
        }

        writer.Write(org.rankingPoint_Equipment);
        writer.Write(org.flg_bankruptcy);

        // lastRanking is written up to its current Length, but that length is not stored.
        for (int i = 0; i < org.lastRanking.Length; i++)
        {
            writer.Write(org.lastRanking[i]);
        }

        // Group and facility blocks sit between the ranking and the next-month tournament tag;
        // moving these calls moves their bytes.
        Save_OrgGroup(writer, org);
        Save_OrgFacility(writer, org);

        writer.Write((int)org.tournamentTagType_NextMonth);

        //===MP履歴===
        for (int i = 0; i < 100; i++)
        {
            // Exactly 100 MP history entries are written, so mp_history must have at least 100
            // elements.
            writer.Write(org.mp_history[i]);
        }

        //ポイント履歴
        for (int i = 0; i < 6; i++)
        {
            for (int t = 0; t < 100; t++)
            {
                // Written row by row: all 100 entries of row 0, then row 1, through row 5, for 600
                // values in total.
                writer.Write(org.pointHistory[i, t]);
            }
        }
        return true;
    }

    private static bool Save_OrgGroup(BinaryWriter writer, FP_OrgData org)
    {
        // Groups are count-prefixed, but inside each group the name and popularity collections
        // have no count, while the wrestler list gets its own.
        writer.Write(org.group.Count);

        foreach (var group in org.group)
        {
            //名前
            foreach (var name in group.name)
            {
                writer.Write(name);
            }

            writer.Write(group.order_id);

            foreach (var popularity in group.popularity)
            {
                writer.Write(popularity);
            }

            writer.Write((int)group.alignment);

            writer.Write(group.wrestler.Count);
            foreach (var wrestler in group.wrestler)
            {
                writer.Write((int)wrestler);
            }
        }

        return true;
    }

    private static bool Save_OrgFacility(BinaryWriter writer, FP_OrgData org)
    {
        // Facility count first, then type, level and durability for each entry.
        writer.Write(org.facilityData.Count);

        for (int i = 0; i < org.facilityData.Count; i++)
        {
            writer.Write(org.facilityData[i].facilityType);
            writer.Write(org.facilityData[i].lv);
            writer.Write(org.facilityData[i].durableVal);
        }

        return true;
    }

//=======ベルト保存======
    private static bool Save_Belt(BinaryWriter writer, FP_BeltData belt)
    {
        //元団体
        writer.Write(belt.originalOrgID);

        //ベルトデータ(SaveFuncから描く)
        SaveData_SaveFunc.Write_BeltData(writer, belt.data);

        // Only originalOrgID is written here; the rest of the belt layout is whatever
        // SaveData_SaveFunc.Write_BeltData produces.
        return true;
    }
    /// <summary>
    /// Writes the booking header, then the match count, then each match through Write_MatchData, so
    /// the count tells the reader how many match records follow.
    /// </summary>
    private static bool Write_MatchBookingData(BinaryWriter writer, MatchBookingData bd)
    {
        writer.Write (bd.orgID);

        writer.Write ((int)(bd.matchKind));

        writer.Write ((int)bd.matchType);

        writer.Write(bd.attendance);

        writer.Write ((int)(bd.venue));
        writer.Write ((int)(bd.venueScale));
        writer.Write ((int)(bd.advertise));

        writer.Write (bd.currentMatchCardIdx);
        writer.Write (bd.ticket);

        writer.Write (bd.matchList.Count);
        for(int i=0;  i<bd.matchList.Count; i++)
        {
            Write_MatchData (writer, bd.matchList [i]);
        }
		
        return (true);
	}
	/// <summary>
	/// Writes the match setting as a fixed sequence with enums cast to int. The same layout is
	/// reused for each booked match and for the default settings in the progress data, so changing
	/// it shifts all of them.
	/// </summary>
	private static bool Write_MatchSettingData(BinaryWriter writer, FP_CustomMatchSetting d)
	{
		writer.Write((int)(d.matchStyle));
		writer.Write(d.GameSpeed);
		writer.Write((int)(d.VictoryCondition));
		writer.Write(d.MatchTime);
		writer.Write(d.ComLevel);
		writer.Write(d.matchBGM);
		writer.Write(d.ExplosionTime);
		writer.Write((int)(d.CriticalRate));
		writer.Write(d.RoundNum);
		writer.Write(d.TKOCount);
		writer.Write(d.InitialWeaponNum);
		writer.Write(d.isFastForwardMatch);
		writer.Write((int)(d.entranceSceneMode));
		writer.Write(d.isRopeCheck);
		writer.Write(d.isOutOfRingCount);
		writer.Write(d.isFoulCount);
		writer.Write(d.isCutPlay);
        writer.Write(d.isOverTheTopRopeOn);
        writer.Write(d.isTornadoBattle);
        writer.Write(d.isLumberjack);
        writer.Write(d.isElimination);
        writer.Write(d.is3GameMatch);
        writer.Write((int)(d.ringID));
		writer.Write((int)(d.RefereeID));
		writer.Write((int)(d.cornerWeapon));
		writer.Write((int)(d.BattleRoyalKind));
		writer.Write((int)(d.leaguePointMode));
		writer.Write(d.entranceScene);
        writer.Write(d.watch);

        return (true);
    }
    /// <summary>
    /// The match settings come first. Then 2 corners × 4 slots = 8 entries follow, corner 0 first,
    /// each as ID, costume, control and reserved HP. Result, evaluation and title close the record.
    /// </summary>
    private static bool Write_MatchData(BinaryWriter writer, FP_MatchData md)
    {
		Write_MatchSettingData(writer, md.matchSetting);

		for (int t=0; t<2; t++)
		{
			for (int i=0; i<4; i++)
			{
				FP_WrestlerEntryData entry = md.corner[t, i];

				writer.Write((int)(entry.wrestlerID));
				writer.Write (entry.costumeIdx);
				writer.Write ((int)(entry.control));
				writer.Write (entry.reservedHP);
			}
		}
		writer.Write ((int)(md.matchResult));
		writer.Write (md.matchEvaluation);
		writer.Write (md.title_id);
		return (true);
	}


    /// <summary>
    /// With ID and Month as ints and Value as long, each money record takes 4 + 8 + 4 = 16 bytes.
    /// </summary>
    private static bool Write_RecordMoneyData(BinaryWriter writer, FP_RecordMoney d)
    {
        writer.Write(d.ID);
        writer.Write(d.Value);
        writer.Write(d.Month);

        return (true);
    }


    private static bool Write_RegistSponsorData(BinaryWriter writer, FP_RegistSponsor d)
    {
        writer.Write(d.SponsorID);
        writer.Write(d.Contract_Month);
		writer.Write(d.Wrestler);

		return (true);
    }

    /// <summary>
    /// Only broadcast ID and contract month are stored per broadcast slot.
    /// </summary>
    private static bool Write_RegistBroadcastData(BinaryWriter writer, FP_RegistBroadcast d)
    {
        writer.Write(d.BroadcastID);
        writer.Write(d.Contract_Month);

		return (true);
    }

    /// <summary>
    /// State is cast to int; the other five fields are written as they are.
    /// </summary>
    private static bool Write_RegistGoodsData(BinaryWriter writer, FP_UserGoodsData d)
    {
        writer.Write(d.GoodsID);
        writer.Write((int)d.State);
        writer.Write(d.Stock);
        writer.Write(d.Month);
        writer.Write(d.BuyCntMonth);
        writer.Write(d.CreateNum);
		return (true);
    }

	/// <summary>
	/// Before writing, it stores SaveData.inst.saveDataID into pd.mainSaveDataID, so SaveData.inst
	/// must be set and the passed object is changed as a side effect.
	/// </summary>
	public static void Wrire_ProgressData(BinaryWriter writer, FP_ProgressData pd)
    {
        // The int 2 is written ahead of every field, so a reader must consume these four bytes
        // before the save ID.
        writer.Write(2);

        pd.mainSaveDataID = SaveData.inst.saveDataID;
        writer.Write(pd.mainSaveDataID);

        // createdDate and savedDate are each written as exactly 6 values.
        for (int i = 0; i < 6; i++)
        {
            writer.Write(pd.createdDate[i]);
        }
        for (int i = 0; i < 6; i++)
        {
            writer.Write(pd.savedDate[i]);
        }

        writer.Write((int)pd.savedScene);         //セーブしたのがどのシーンであったかを記録しておく
        // The flag is cast to uint and stored in four bytes.
        writer.Write((uint)pd.flag);              //色々程度の違うイベントが発生するため、どのイベントであったかを記録しておく

        writer.Write(pd.crossPromotionOpponentOrg);//クロスプロ─モションで戦った団体ID
        writer.Write(pd.isHostOfCrossPromotion);

        writer.Write(pd.date.year);
        writer.Write(pd.date.month);
        writer.Write(pd.yearTerm);           //イベントの年を±ズラしたモノを記録する

        writer.Write(pd.lastMonthMP);        //プレイヤーの団体のMPを月跨ぎで記録

        //プロレスラーリスト
		int wrestlerNum = pd.wrestlerList.Count;
		// Wrestler count first, so the reader knows how many wrestler records follow.
		writer.Write (wrestlerNum);
		foreach (var wrestlerData in pd.wrestlerList)
		{
			Write_WrestlerData(writer, wrestlerData);
		}

        //親密度
        for (int i = 0; i < 30; i++)
        {
            for (int j = 0; j < 30; j++)
            {
                // 30 × 30 = 900 values, written row by row with no dimensions stored.
                writer.Write(pd.friendship[i, j]);
            }
        }

        //副収入
        writer.Write(pd.miscIncome);

        //支出データ
        for (CostKind i = CostKind.InitialInvestment; (int)i < 7; i++)
        {
            // Steps the enum itself from CostKind.InitialInvestment until its int value reaches 7,
            // writing costList at each of those indices.
            writer.Write(pd.costList[(int)i]);
        }

        //イベント分類カウント
        foreach (int cnt in pd.event_count)
        {
            // event_count is written with no count prefix.
            writer.Write(cnt);
        }
        //スカウトデータ
        for (int i = 0; i < 20; i++)
        {
            // Exactly 20 scout slots are written, whatever the array's length.
            Write_ScoutData(writer, pd.scout[i]);
        }

        //団体
        writer.Write (pd.orgList.Count);
		
        foreach (FP_OrgData org in pd.orgList)
        {
            // Org count, then each org through Save_Org, which also writes its groups and
            // facilities.
            Save_Org(writer, org);
        }

        //ベルト
        writer.Write(pd.org_belt.Count);

        foreach (var belt in pd.org_belt)
        {
            // Belt count, then each belt through Save_Belt.
            Save_Belt(writer, belt);
        }


        //フリーレスラー
        for (int k = 0; k < 4; k++)
        {
			
            // Four free-wrestler lists, k = 0 to 3, each written as its own count followed by IDs
            // cast to int.
            writer.Write (pd.freeWrestlerList[k].Count);
			
            foreach (var wrestlerID in pd.freeWrestlerList[k])
            {
				
                writer.Write((int)wrestlerID);
            }
        }

        //契約破棄されたレスラー
        writer.Write(pd.wrestlerList_FailedToOfferContract.Count);
        // The four rejection lists (failed offer, failed invite, failed participation, fired)
        // share the same count-then-IDs pattern and must stay in this order.
        foreach (var wrestlerID in pd.wrestlerList_FailedToOfferContract)
        {
            writer.Write((int)wrestlerID);
        }

        //出場拒否されたレスラー
        writer.Write(pd.wrestlerList_FailedToInvite.Count);
        foreach (var wrestlerID in pd.wrestlerList_FailedToInvite)
        {
            writer.Write((int)wrestlerID);
        }
        //出場しなかったレスラー
        writer.Write(pd.wrestlerList_FailedToParticipate.Count);
        foreach (var wrestlerID in pd.wrestlerList_FailedToParticipate)
        {
            writer.Write((int)wrestlerID);
        }
        //解雇されたレスラー
        writer.Write(pd.wrestlerList_Fired.Count);
        foreach (var wrestlerID in pd.wrestlerList_Fired)
        {
            writer.Write((int)wrestlerID);
        }

        //マッチメーク
		Write_MatchBookingData (writer, pd.myMatchBookingData);

        // The player's own booking has no count because exactly one is written; last month's
        // bookings follow with a count.
        writer.Write(pd.matchBookingData_LastMonth.Count);
        foreach (var bd in pd.matchBookingData_LastMonth)
        {
            Write_MatchBookingData(writer, bd);
        }

        //全団体共通事項
        writer.Write((int)pd.vacation);

        // quarrel_wrestler is written with no count.
        foreach (WrestlerID id in pd.quarrel_wrestler)
        {
            writer.Write((int)id);
        }

		for (MatchType i = MatchType.Normal; (int)i < 7; i++)
		{
			for (int j = 0; j < 10; j++)
			{
				// 7 match types × 10 slots gives 70 default settings, with all 10 slots of one
				// type written before the next type.
				Write_MatchSettingData(writer, pd.defeultMatchSetting_Normal[(int)i,j]);
			}
		}

		for (MatchType i = MatchType.Normal; (int)i < 7; i++)
		{
			// One tournament default per match type follows, 7 in all.
			Write_MatchSettingData(writer, pd.defeultMatchSetting_Tournament[(int)i]);
		}

        //検場収入内訳
        writer.Write(pd.recodeMoney_year.Count);
		// Record count first, then 16 bytes per record.
		foreach (FP_RecordMoney d in pd.recodeMoney_year)
		{
			Write_RecordMoneyData(writer, d);
		}
		//スポンサー契約
		for (int i=0; i<5; i++)
        {
			// All 5 sponsor slots are written, including unused ones.
			Write_RegistSponsorData(writer, pd.regist_sponsor[i]);
        }
		for (int i=0; i<pd.broadcast_interval.Length; i++)
		{
			// broadcast_interval and goods are written up to their Length, with no length stored.
			writer.Write(pd.broadcast_interval[i]);
		}
		//放送日の開始月
		writer.Write(pd.broadcast_first);
		//放送契約
		for (int i=0; i<2; i++)
		{
			// Exactly 2 broadcast slots are written.
			Write_RegistBroadcastData(writer, pd.regist_broadcast[i]);
		}
		//グッズ契約
		for (int i=0; i<pd.goods.Length; i++)
		{
			Write_RegistGoodsData(writer, pd.goods[i]);
		}

		//難易度
		writer.Write((int)(pd.difficulty));
		writer.Write(pd.evaluation_counter);

		//Venue
		writer.Write((int)(pd.venue));
		writer.Write((int)(pd.venueScale));
		writer.Write((int)(pd.advertise));
		writer.Write(pd.ticket);
		//レフェリー
		writer.Write((int)(pd.RefereeID));
    }
}
