/*
 * Holds the state of one management playthrough: promotions and their wrestler groups, free agents
 * per country, belts, friendships, money records, sponsors and broadcasts. It also holds the rules
 * that move wrestlers and points between them. The static current instance is set by Load_Steam
 * and read through GetCurrent, and several instance methods use it as well. Membership lookups
 * scan the groups of each promotion in orgList, where index 0 is the player's, and the lists in
 * freeWrestlerList; negative promotion IDs stand for country free pools. Belts in org_belt are
 * referred to by position, and Save_Steam writes the binary file through FP_ProgressData_Save
 * after backing up files of an older data version.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class FP_ProgressData
{
	/// <summary>
	/// Save_Steam raises isSaving before it backs up and writes, and lowers it again whether the
	/// write succeeds or fails.
	/// </summary>
	public static bool isSaving = false;
	public static bool isLoading = false;
	public static bool isDeleting = false;

	/// <summary>
	/// The sponsor slots split into MaxMainSponsor main and MaxSubSponsor sub slots, which add up
	/// to MaxSponsor (1 + 4 = 5); regist_sponsor and broadcast_interval are sized by MaxSponsor,
	/// regist_broadcast by MaxBroadcast.
	/// </summary>
	public const int MaxMainSponsor = 1;
	public const int MaxSubSponsor = 4;
	public const int MaxSponsor = 5;
	public const int MaxBroadcast = 2;

	/// <summary>
	/// BackupSaveFile compares ver with this value; data whose ver is lower gets its existing save
	/// file copied to a .bak before it is overwritten.
	/// </summary>
	public const int SaveDataVer = 2;
	/// <summary>
	/// Save files are named prefix + ID + extension, so ID 3 becomes fp_savedata_3.dat;
	/// GetSaveDataID reverses this by stripping the extension and the prefix.
	/// </summary>
	public const string FP_SaveFileNamePrefix = "fp_savedata_";
	public const string FP_SaveFileNameExt = ".dat";
	/// <summary>
	/// Indexes the six entries of createdDate and savedDate; Num is the array length, not a date
	/// part.
	/// </summary>
	public enum DateElm
	{
		Year,
		Month,
		Day,
		Hour,
		Minute,
		Second,
		Num
	};
	/// <summary>
	/// Returned by CheckConsistency_EditData. Wrestler gaps outrank referee and ring gaps, and a
	/// missing edit wrestler outranks a DLC-only gap.
	/// </summary>
	public enum DataCheckResuls
	{
		ShortEditWrestler, // 足りない物がエディットレスラー
		ShortOnlyDLC, // 足りない物がDLC
		ShortOnlyRefereeRing, // 足りない物がレフェリー／リング
		OK, // 全て揃っている
	}
	/// <summary>
	/// Load_Steam(int) assigns this, and assigns null when loading fails. Save_Steam,
	/// RemoveWrestlerForRevival, GetMpEventSum and SetCPUCrossPromotionWrestlers read it, either
	/// directly or through GetCurrent.
	/// </summary>
	public static FP_ProgressData current;
	public static FP_ProgressData GetCurrent()
	{
		return current;
	}
	/// <summary>
	/// Both arrays hold wall-clock time split into DateElm parts, filled from DateTime.Now by
	/// SetCreatedDate and SetSavedDate; Save_Steam refreshes savedDate just before it writes.
	/// </summary>
	public int[] createdDate = new int[(int) DateElm.Num];
	public int[] savedDate = new int[(int) DateElm.Num];

	private FP_MatchStyle main;

	public int ver;								// データバージョン

	public uint mainSaveDataID;					// セーブデータにあるこのデータＩＤ

	/// <summary>
	/// In-game calendar, which Init starts at year 1, month 1; it is separate from the real-time
	/// dates above.
	/// </summary>
	public FP_Date date = new FP_Date();
	public int yearTerm = 3;

	public FP_SavedScene savedScene;

	public FP_ProgressFlag flag;
	/// <summary>
	/// -1 means there is no cross promotion: IsCrossPromotion tests for a negative value and
	/// ResetCrossPromotion writes -1 back. A non-negative value is used directly as an index into
	/// orgList.
	/// </summary>
	public int crossPromotionOpponentOrg;				// 対抗戦の対抗団体のインデックス。無い時-1
	public bool isHostOfCrossPromotion;				// 対抗戦の池袋的なやつ。開催する側かどうか

	public long lastMonthMP;

	public List<FP_WrestlerData> wrestlerList = new List<FP_WrestlerData>();
	/// <summary>
	/// A 30 by 30 table indexed by orgList position on both axes, so only the first 30 promotions
	/// fit. AddOrgFriendship keeps [a,b] and [b,a] equal and within 0..100.
	/// </summary>
	public int[,] friendship = new int[30, 30];

	public int miscIncome = 0;		// 雑収入
	public int[] costList = new int[(int) CostKind.Num];
	public int[] event_count = new int[(int) EventID.Num];	// イベント発生回数このデータは1ヶ月で前回のイベントと被りがないか確認するのに使われる
	public FP_Scout[] scout = new FP_Scout[20];

	public List<FP_OrgData> orgList;
	// ベルトデータ（ここにベルトを置く。orgListに置かないのは団体解散時などに簡単に消せるように）
	public List<FP_BeltData> org_belt;

	/// <summary>
	/// One list per FP_Country, indexed by the country's numeric value. GetWrestlerOrgID and
	/// RemoveWrestlerFromBelongingPromoter stop at the first country list that holds the wrestler.
	/// </summary>
	public List<WrestlerID>[] freeWrestlerList;	// フリーレスラーのリスト
	public List<WrestlerID> wrestlerList_FailedToOfferContract;		// 試合条件を満たしてて勧誘はしたけど迷われてるレスラーのリスト
	public List<WrestlerID> wrestlerList_FailedToInvite;			// 試合条件を満たしてて招待はしたけど断られてるレスラーのリスト
	public List<WrestlerID> wrestlerList_FailedToParticipate;		// 試合条件を満たしてて参戦を促したけど断られてるレスラーのリスト
	public List<WrestlerID> wrestlerList_Fired;		// クビにした事があるレスラーのリスト
	public MatchBookingData myMatchBookingData;			// プレイヤーが次の月に参戦予定のレスラーのリスト
	public List<MatchBookingData> matchBookingData_LastMonth;		// 上の先月分
	public FP_VacationType vacation;
	public FP_VacationType lastMonthVacation;
	public WrestlerID[] quarrel_wrestler = new WrestlerID[2];

	/// <summary>
	/// Default match settings for normal events are a grid of MatchType by 10 slots; tournaments
	/// get one setting per MatchType. Init fills both from FP_MatchSettingInitializer.
	/// </summary>
	public FP_CustomMatchSetting[,] defeultMatchSetting_Normal;
	public FP_CustomMatchSetting[]  defeultMatchSetting_Tournament;
	/// <summary>
	/// The year's money records, each keyed by ID and Month. AddMpEvent adds or updates them,
	/// IsMpEvent looks them up, GetMpEventSum totals them and InitMpEvent clears them.
	/// </summary>
	public List<FP_RecordMoney> recodeMoney_year;

	// 放映権・スポンサー関係
	public FP_RegistSponsor[] regist_sponsor;					// 登録中のスポンサー
	public int[] broadcast_interval;							// 前回の放映権発生時からの経過月数
	public bool broadcast_first;								// 初めて申し込みをするか
	public FP_RegistBroadcast[] regist_broadcast;				// 登録中の放送局

	// EDIT特典グッズ
	public FP_UserGoodsData[] goods;

	//ゲーム難易度
	public FP_Difficulty difficulty;		//ゲームの難易度
	//試合評価の回数
	public int evaluation_counter;

	//試合会場
	public FP_Venue venue;
	public FP_VenueScale venueScale;

	public ADVERTISE advertise;

	public int ticket;
	
	///レフェリー
	public RefereeID RefereeID;

	public FP_ProgressData()
	{
		Init();
	}


	/// <summary>
	/// Builds fresh collections and default values for a new instance. Array sizes come from enums
	/// or tables: scout has 20 slots, freeWrestlerList one list per country, and goods one entry
	/// per item in FP_GoodsDataTable. createdDate and savedDate are left as the field initializers
	/// made them.
	/// </summary>
	private void Init()
	{
		savedScene = FP_SavedScene.MainMenu;
		flag = 0;
		crossPromotionOpponentOrg = -1;
		isHostOfCrossPromotion = false;
		date.year = 1;
		date.month = 1;
		yearTerm = 3;
		lastMonthMP = 0;
		wrestlerList = new List<FP_WrestlerData>();
		friendship = new int[30, 30];
		miscIncome = 0;
		costList = new int[(int) CostKind.Num];
		event_count = new int[(int)EventID.Num];
		scout = new FP_Scout[20];
		// Every scout slot gets its own object, so no slot is left null.
		for (int i=0; i<20; i++)
		{
			scout[i] = new FP_Scout();
		}
		orgList = new List<FP_OrgData>();
		org_belt = new List<FP_BeltData>();
		// Creates one empty free-agent list per country value below FP_Country.Num.
		freeWrestlerList = new List<WrestlerID>[(int)FP_Country.Num];
		for (int i=0; i<(int)FP_Country.Num; i++)
		{
			freeWrestlerList[i] = new List<WrestlerID>();
		}
		wrestlerList_FailedToOfferContract = new List<WrestlerID>();
		wrestlerList_FailedToInvite = new List<WrestlerID>();
		wrestlerList_FailedToParticipate = new List<WrestlerID>();
		wrestlerList_Fired = new List<WrestlerID>();
		myMatchBookingData = new MatchBookingData();
		matchBookingData_LastMonth = new List<MatchBookingData>();
		for (int i=0; i<2; i++)
		{
			quarrel_wrestler[i] = WrestlerID.Invalid;
		}
		vacation = FP_VacationType.None;
		lastMonthVacation = FP_VacationType.None;

		defeultMatchSetting_Normal = new FP_CustomMatchSetting[(int)MatchType.Num, 10];
		// Fills every cell, so all ten normal slots of each MatchType start from the normal-match
		// defaults of that type.
		for (MatchType n = MatchType.Normal; n < MatchType.Num; n++)
		{
			for (int i = 0; i < 10; i++)
			{
				defeultMatchSetting_Normal[(int)n, i] = FP_MatchSettingInitializer.InitCustomMatchSettings(FP_MatchKind.Normal, n);
			}
		}
		defeultMatchSetting_Tournament = new FP_CustomMatchSetting[(int)MatchType.Num];
		for (MatchType n = MatchType.Normal; n < MatchType.Num; n++)
		{
			defeultMatchSetting_Tournament[(int)n] = FP_MatchSettingInitializer.InitCustomMatchSettings(FP_MatchKind.Tournament, n);
		}

		recodeMoney_year = new List<FP_RecordMoney>();

		// Sponsor and broadcast slots are filled with fresh objects, and every broadcast_interval
		// entry starts at 18.
		regist_sponsor = new FP_RegistSponsor[MaxSponsor];
		for (int i = 0; i < regist_sponsor.Length; i++)
		{
			regist_sponsor[i] = new FP_RegistSponsor();
		}
		broadcast_interval = new int[MaxSponsor];
		for (int i = 0; i < broadcast_interval.Length; i++)
		{
			broadcast_interval[i] = 18;
		}

		broadcast_first = false;
		regist_broadcast = new FP_RegistBroadcast[MaxBroadcast];
		for (int i = 0; i < regist_broadcast.Length; i++)
		{
			regist_broadcast[i] = new FP_RegistBroadcast();
		}
		// goods mirrors the goods table one to one: goods[i] carries the ID of goods_data[i].
		FP_GoodsData[] goods_data = FP_GoodsDataTable.GetGoodsDataList();
		goods = new FP_UserGoodsData[goods_data.Length];
		for (int i = 0; i < goods.Length; i++)
		{
			goods[i] = new FP_UserGoodsData();
			goods[i].GoodsID = goods_data[i].ID;
		}
		difficulty = FP_Difficulty.Easy;
		evaluation_counter = 0;
		venue = FP_Venue.AMERICA_CITY;
		venueScale = FP_VenueScale.GYM;
		advertise = ADVERTISE.NOTHING;
		ticket = 0;
		// global:: names the enum explicitly, because the field on the left has the same name as
		// the type.
		RefereeID = global::RefereeID.MrJudgement;
	}

	// セーブファイル作成日付をセットする
	public void SetCreatedDate()
	{
		// Copies DateTime.Now part by part, in local time; SetSavedDate does the same for
		// savedDate.
		System.DateTime now = System.DateTime.Now;
		createdDate[(int) DateElm.Year] = now.Year;
		createdDate[(int) DateElm.Month] = now.Month;
		createdDate[(int) DateElm.Day] = now.Day;
		createdDate[(int) DateElm.Hour] = now.Hour;
		createdDate[(int) DateElm.Minute] = now.Minute;
		createdDate[(int) DateElm.Second] = now.Second;
	}

	// セーブファイルセーブ日付をセットする
	public void SetSavedDate()
	{
		System.DateTime now = System.DateTime.Now;
		savedDate[(int) DateElm.Year] = now.Year;
		savedDate[(int) DateElm.Month] = now.Month;
		savedDate[(int) DateElm.Day] = now.Day;
		savedDate[(int) DateElm.Hour] = now.Hour;
		savedDate[(int) DateElm.Minute] = now.Minute;
		savedDate[(int) DateElm.Second] = now.Second;
	}

	/// <summary>
	/// Compares the mainSaveDataID stored in this data with the saveDataID held by SaveData.inst,
	/// and is true only when the two are equal.
	/// </summary>
	public bool IsMatchSaveDataId(int save_data_id)
	{
		if (mainSaveDataID != SaveData.inst.saveDataID)
		{
			return false;
		}

		return true;
	}

	// ニューゲームした時に一部リストやデフォルト値を初期化する
	public void InitForNewGame()
	{
		// Resets only the contract, invitation, participation, fired and booking lists and the
		// quarrel pair; every other value set by Init stays as it is.
		wrestlerList_FailedToOfferContract = new List<WrestlerID>();
		wrestlerList_FailedToInvite = new List<WrestlerID>();
		wrestlerList_FailedToParticipate = new List<WrestlerID>();
		wrestlerList_Fired = new List<WrestlerID>();
		myMatchBookingData = new MatchBookingData();
		matchBookingData_LastMonth = new List<MatchBookingData>();
		for (int i = 0; i < 2; i++)
		{
			quarrel_wrestler[i] = WrestlerID.Invalid;
		}	
	}

	/// <summary>
	/// Sets or clears the bits of fl in flag; when fl has several bits, all of them change
	/// together.
	/// </summary>
	public void SetFlag(FP_ProgressFlag fl, bool sw)
	{
		if (sw)
		{
			flag |= fl;
		}
		else
		{
			flag &= ~fl;
		}
	}

	/// <summary>
	/// True when any bit of fl is set in flag, so passing a combined mask does not require every
	/// one of its bits.
	/// </summary>
	public bool CheckFlag(FP_ProgressFlag fl)
	{
		if ((flag & fl) != 0) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Rebuilds org_belt from scratch, discarding the existing belts. Belts are appended promotion
	/// by promotion and kind by kind, so with K kinds, the belts of promotion i sit at positions
	/// i*K to i*K+K-1. Title IDs elsewhere are positions in this list.
	/// </summary>
	public void MakeBeltData()
	{
		org_belt = new List<FP_BeltData>();
		for (int i = 0; i < orgList.Count; i++)
		{
			// Creates one belt of each kind from Heavy_Single up to but not including Num for
			// every promotion; the current org_belt is passed so CreateBelt can see belts made so
			// far.
			for (FP_BeltData.FP_BeltKind j = FP_BeltData.FP_BeltKind.Heavy_Single; j < FP_BeltData.FP_BeltKind.Num; j++)
			{
				FP_BeltData belt = FP_BeltData.CreateBelt(j, i, orgList[i].name[(int)ParamTextKind.Org], org_belt);
				org_belt.Add(belt);
			}
		}
	}

	/// <summary>指定した団体のベルトを消す</summary>
	public void DeleteBeltData(int org_id)
	{
		// RemoveAll shifts every later belt down, so the positions of belts after the removed ones
		// change, and title IDs that store those positions change meaning.
		org_belt.RemoveAll(x => x.originalOrgID == org_id);
	}

	/// <summary>
	/// Gives every wrestler an affinity_id from 0 to count-1 in random order. Each list index is
	/// paired with a random key, both arrays are sorted together, and the wrestler whose index
	/// lands at sorted position i gets i. Because the indexes are only reordered, no two wrestlers
	/// share an ID. An empty list leaves everything unchanged.
	/// </summary>
	public void Set_WrestlerAffinityID()
	{
		int length = wrestlerList.Count();
		if (length <= 0)
		{
			return;
		}
		int[] index = new int[length];
		int[] value = new int[length];

		for (int i = 0; i < length; i++)
		{
			index[i] = i;
			value[i] = UnityEngine.Random.Range(0, 10000000);
		}

		// indexとvalueをvalueで同時にソートする。そしてindexとaffinity_idを対応させる
		Misc.QuickSort_Int(value, index, 0, 0, length - 1);

		for (int i = 0; i < length; i++)
		{
			int id = index[i];
			wrestlerList[id].affinity_id = i;
		}
	}

	/// <summary>Group of the player's promotion that holds the wrestlers of no stable (the main group, never removed).</summary>
	public readonly int BelongingNoneStableGroupID = 0;

	/// <summary>
	/// orgList[0] is the player's promotion, and GetActiveOrgList's except_player option skips that
	/// same index.
	/// </summary>
	public FP_OrgData Get_playerOrganization()
	{
		return orgList[0];
	}

	/// <summary>
	/// Maps a point value to 50 - point/5 with integer division, floored at 0. Point 100 gives 30,
	/// point 252 gives 50 - 50 = 0, and point 300 would give -10, which is clamped to 0. Negative
	/// points push the result above 50.
	/// </summary>
	private int Get_TrustPoint(int point)
	{
		int result = point;

		result = 50 - (result / 5);
		if (result < 0) result = 0;
		
		return result;
	}

	/// <summary>@brief 名前を取得する</summary>
	public string GetWrestlerName(WrestlerID wid)
	{
		// Preset wrestlers, with IDs below EditWrestlerIDTop, use the database's full name. Edit
		// wrestlers get name1 + delimiter + name2, reversed when isReverseNameDispOrder is set:
		// name1 "X", delimiter "-" and name2 "Y" give "Y-X" in reversed order.
		if ((int)wid < (int)WrestlerID.EditWrestlerIDTop)
		{
			return DataBase.GetWrestlerFullName(wid);
		}
		else
		{
			WrestlerParam wp = DataBase.GetWrestlerParam(wid);
			if (wp.isReverseNameDispOrder)
			{ return wp.name2 + wp.nameDelimiter + wp.name1; }
			else
			{ return wp.name1 + wp.nameDelimiter + wp.name2; }
		}
	}
	// プロフィール画面用 (WID)
	public WRS_PROF OrgWrsGetProfile(WrestlerID wID)
	{
		// Looks up the wrestler's parameters and delegates to the overload with no
		// FP_WrestlerData, so the birth year comes from the parameters.
		WrestlerParam prm = DataBase.GetWrestlerParam(wID);

		WRS_PROF prof = OrgWrsGetProfile(prm);

		return prof;
	}

	public WRS_PROF OrgWrsGetProfile(WrestlerParam p,FP_WrestlerData wd = null)
	{
		// A null p leaves every profile field at its default. When p is given, organizationID is
		// always 0. When wd is given, its birthYear replaces the one from p, while month and day
		// still come from p.
		WRS_PROF prof = new WRS_PROF();
		if (p != null)
		{
			prof.country = CountryDataManager.inst.GetCountryName(p.country);
			prof.height = p.height;
			prof.weight = p.weight;
			prof.year = p.birthYear;
			prof.month = p.birthMonth;
			prof.day = p.birthDay;
			prof.groupID = p.groupID;
			prof.organizationID = 0;
		}
		if (wd != null)
		{
			prof.year = wd.birthYear;
		}

		return prof;
	}

	/// <summary>
	/// Moves a wrestler between promotions and country free pools. Non-negative IDs are orgList
	/// indexes; negative ones are mapped to a country by AnmalyOrgIDToCountry. The wrestler is
	/// added to the destination before being removed from the source. A promotion destination
	/// always receives the wrestler in group 0. If a negative destination maps to no country
	/// (FP_Country.Num), the method returns before either step, so membership stays as it was.
	/// </summary>
	public void TransferWrestler(WrestlerID wid, int to)
	{
		int from = GetWrestlerOrgID(wid);

		// A lookup result of -1 ends the transfer with nothing changed.
		if (from == -1)
		{
			return;
		}

		// 移籍元が存在している
		if (from >= 0)
		{
			FP_OrgData former_org = orgList[from];
			// 移籍先も存在している(団体間移籍)
			if (to >= 0)
			{
				FP_OrgData new_org = orgList[to];
				new_org.group[0].wrestler.Add(wid);
			}
			// 移籍先は無所属である(フリー化)
			else
			{
				FP_Country new_country = FP_ParamUtil.AnmalyOrgIDToCountry((FP_AnomalyOrgID)to);
				if (new_country == FP_Country.Num)
				{
					return;
				}
				freeWrestlerList[(int)new_country].Add(wid);
			}

			// レスラーを元の団体から削除する
			former_org.DeleteWrestler(wid);
		}
		// 移籍元は無所属だった(フリーからのスカウト)
		else
		{
			// The source country is resolved first, and the wrestler leaves that country's free
			// list only after being added to the destination.
			FP_Country country = FP_ParamUtil.AnmalyOrgIDToCountry((FP_AnomalyOrgID)from);

			// 移籍先は所属団体である
			if (to >= 0)
			{
				FP_OrgData new_org = orgList[to];
				new_org.group[0].wrestler.Add(wid);
			}
			// 移籍先は無所属である
			else
			{
				FP_Country new_country = FP_ParamUtil.AnmalyOrgIDToCountry((FP_AnomalyOrgID)to);
				if (new_country == FP_Country.Num)
				{
					return;
				}
				freeWrestlerList[(int)new_country].Add(wid);
			}
			freeWrestlerList[(int)country].Remove(wid);
		}
	}

	/// <summary>
	/// Linear search by wrestlerID that returns null when no record exists; Set_WrestlerRental
	/// treats null as a no-op.
	/// </summary>
	public FP_WrestlerData GetFPWrestlerData(WrestlerID wid)
	{
		foreach (FP_WrestlerData wd in wrestlerList)
		{
			if (wd.wrestlerID == wid)
			{
				return wd;
			}
		}
		return null;
	}

	// wid: WrestlerID
	public void Set_WrestlerRental(WrestlerID wid, int org_id)
	{

		FP_WrestlerData data = GetFPWrestlerData(wid);
		if (data == null)
			{ return; }
		
		// Marks the wrestler as out on loan and records the host promotion; the method does not
		// touch group membership.
		data.state = FP_WrestlerState.Renting;
		data.rental_id = org_id;
	}

	/// <summary>
	/// Overload for callers that do not need the group index.
	/// </summary>
	public int GetWrestlerOrgID(WrestlerID wid)
	{
		int group;
		return GetWrestlerOrgID(wid, out group);
	}

/// <summary>
/// ｸﾞﾙｰﾌﾟ番号視点の処理
/// </summary>
/// <param name="wid">ﾚｽﾗｰID</param>
/// <param name="group">ｸﾞﾙｰﾌﾟ番号</param>
/// <returns>団体番号</returns>
	public int GetWrestlerOrgID(WrestlerID wid, out int group)
	{
		// group stays -1 for free agents and for wrestlers found nowhere. Promotions are searched
		// before the free pools, so a wrestler listed in both reports the promotion. A free agent
		// yields the country's anomaly ID from CountryToAnmalyOrgID.
		group = -1;

		// WrestlerIDを指定してそのレスラーの所属団体をとるときの処理
		for (int i = 0; i < orgList.Count; i++)
		{
			FP_OrgData data = orgList[i];
			for (int j = 0; j < data.group.Count; j++)
			{
				int num = data.group[j].wrestler.IndexOf(wid);
				if (num >= 0)
				{
					group = j;
					return i;
				}
			}
		}

		// 見つからなかった場合はフリーのはず
		for (FP_Country i = FP_Country.USA; i < FP_Country.Num; i++)
		{
			int index = freeWrestlerList[(int)i].IndexOf(wid);
			if (index >= 0)
			{
				return (int)FP_ParamUtil.CountryToAnmalyOrgID(i);
			}
		}
		// Reached when the wrestler is in no group and in no free list.
		return (int)FP_AnomalyOrgID.ERROR;
	}

	// プロモートIDリストから指定したレスラーを削除する
	public void RemoveWrestlerFromBelongingPromoter(WrestlerID wid)
	{
		// 団体に居る場合
		for (int i = 0; i < orgList.Count; i++)
		{
			// Removes the first occurrence found, searching the groups of each promotion before
			// the country free lists, then stops. An unknown wrestler leaves everything unchanged.
			FP_OrgData data = orgList[i];
			for (int j = 0; j < data.group.Count; j++)
			{
				int num = data.group[j].wrestler.IndexOf(wid);		// WIDと一致している要素数
				if (num >= 0)
				{
					data.group[j].wrestler.Remove(wid);
					return;
				}
			}
		}
		
		// フリーの場合
		for (FP_Country f = FP_Country.USA; f < FP_Country.Num; f++)
		{
			int num = freeWrestlerList[(int)f].IndexOf(wid);
			if (num >= 0)
			{
				freeWrestlerList[(int)f].Remove(wid);
				return;
			}
		}
	}

	/// <summary> 休養から復帰する時の処理 </summary>
	public void RemoveWrestlerForRevival(WrestlerID wid)
	{
		// A promotion member is released to the free pool of that promotion's country. Then
		// isFoundFreeWrestler is cleared and revivalMonthCount is set to 36. A free agent gets the
		// same two updates only when isFoundFreeWrestler was set.
		FP_ProgressData prog = FP_ProgressData.GetCurrent();

		FP_WrestlerData wdata = GetFPWrestlerData(wid);

		int org_id = GetWrestlerOrgID(wid);

		// 自団体
		if (org_id >= 0)
		{
			FP_OrgData org = orgList[org_id];
			// 自団体から除籍する
			FP_AnomalyOrgID anmaly_id = FP_ParamUtil.CountryToAnmalyOrgID(org.country);
			TransferWrestler(wid, (int)anmaly_id);
			List<int> emptyGroupIndex = new List<int>();
			// プレイヤー団体で空になったグループの処理
			if (org_id == 0)
			{
				// Starts at 1, so the main group 0 is never collected even when it is empty.
				for (int i = 1; i < org.group.Count; i++)
				{
					FP_GroupData data = org.group[i];
					if (data.wrestler.Count == 0)
					{
						emptyGroupIndex.Add(data.order_id);
					}
				}
			}
			// The list holds order_id values, not positions, because each RemoveAt shifts the
			// later groups; each pass finds its group by order_id instead.
			for (int i = 0; i < emptyGroupIndex.Count; i++)
			{
				int group_id = emptyGroupIndex[i];
				for (int j = 0; j < org.group.Count; j++)
				{
					if (org.group[j].order_id == group_id)
					{
						org.group.RemoveAt(j);
						break;
					}
				}
			}
			// Renumbering runs only when at least one group was removed.
			if (emptyGroupIndex.Count > 0)
			{
				prog.Set_GroupOrder(org_id);
			}

			// 隠蔽フラグをfalseにする
			wdata.isFoundFreeWrestler = false;
			wdata.revivalMonthCount = 36;
		}
		else
		{
			// 自由契約化されている場合、隠蔽フラグを戻すだけ
			if (wdata.isFoundFreeWrestler)
			{
				// 隠蔽フラグをfalseにする
				wdata.isFoundFreeWrestler = false;
				wdata.revivalMonthCount = 36;
			}
		}

	}
	

	/// <summary>
	/// Negative IDs, which stand for free pools, get FP_FreelanceOrgRank.All; otherwise the result
	/// is the promotion's own rank for the style plus 1.
	/// </summary>
	public int GetStyleRank(int org_id, FP_MatchStyle style)
	{
		if (org_id < 0)
		{
			return (int)FP_FreelanceOrgRank.All;
		}

		FP_OrgData org = orgList[org_id];
		int rank = org.GetStyleRank(style) + 1;
		return rank;
	}

	/// <summary>
	/// 団体の名前を取得する
	/// </summary>
	/// <param name="org_id">団体ID</param>
	/// <param name="name_type">名前の種類</param>
	/// <param name="flg_window_view">ウィンドウ表示用フラグ</param>
	/// <returns>団体名</returns>
	public string Get_OrgName(int org_id, int name_type = 0, bool flg_window_view = false)
	{
		// A negative ID returns the country's free-agent name in the player's language. It comes
		// from the FreeAgentName_WithReturn table when flg_window_view is set, and is the empty
		// string if the ID maps to no country. A non-negative ID returns entry name_type of the
		// promotion's name array.
		int lang_id = (int)SaveData.inst.optionSettings.language;

		if (org_id < 0)
		{
			FP_Country country = FP_ParamUtil.AnmalyOrgIDToCountry((FP_AnomalyOrgID)org_id);
			if (country == FP_Country.Num)
			{
				return string.Empty;
			}
            //ウィンドウ表示用
            if (flg_window_view)
            {
                return FP_StringData.FreeAgentName_WithReturn[lang_id, (int)country];
            }
            return FP_StringData.FreeAgentName[lang_id, (int)country];
		}
		return orgList[org_id].name[name_type];
	}

	// 対抗戦の契約破棄が(対立試合を組めないから)可能かどうか
	public bool IsBreakPromiseOppositionMatch()
	{
		if (!CheckFlag(FP_ProgressFlag.OrgCompetitionSelected))
		{
			return false;		// 対抗戦の契約を結んでいない場合は契約破棄できない
		}
		if (!IsCrossPromotion())
		{
			return false;		// 対抗戦が選択されていない場合は団体が組んだものではないので契約を破棄することは出来ない
		}
		if (myMatchBookingData.IsPossibleToOppositionMatch())
		{
			return false;		// 現在の対抗戦の契約形態を変更可能な試合組みを行っていない場合は契約が破棄できない
		}
		return true;
	}

	/// <summary>
	/// For every belt whose holder list contains the wrestler, adds the average popularity rank of
	/// the belt's original promotion: times 100000 for a single belt (playerNum 0), or times 50000
	/// otherwise. With a rank worth 3, that is 300000 for a single belt and 150000 for a tag belt.
	/// </summary>
	public int Get_OtherBeltPoint(WrestlerID wrestler_id)
	{
		int belt_point = 0;

		foreach (FP_BeltData data in org_belt)		// すべてのベルトデータで参照
		{
			// レスラーIDチェック
			foreach (WrestlerID hold_wrestler_id in data.data.wrestlerID)
			{
				if (wrestler_id == hold_wrestler_id)
				{
					Rank av_org_rank = orgList[data.originalOrgID].GetAveragePopularityRank_Org();
					if (data.data.playerNum == 0)
					{
						belt_point += (int)av_org_rank * 100000;
					}
					else
					{
						belt_point += (int)av_org_rank * 50000;
					}
				}
			}
		}

		return belt_point;
	}

	// 自団体のベルトを獲得している場合のポイント
	public int Get_BeltPoint(WrestlerID wrestler_id)
	{
		// Single belts count once each, because the inner loop stops at the first match; tag belts
		// count once per matching holder slot. The single count maps through add_point, capped at
		// 5, and any tag belt adds a flat 8. Two singles plus a tag give 30 + 8 = 38; seven
		// singles give 60.
		int belt_single_count = 0;
		int belt_tag_count = 0;

		foreach (FP_BeltData data in org_belt)		// すべてのベルトデータで参照
		{
			// レスラーIDチェック
			foreach (WrestlerID hold_wrestler_id in data.data.wrestlerID)
			{
				if (wrestler_id == hold_wrestler_id)
				{
					if (data.data.playerNum == 0)	// シングルのベルトのみ加算する
					{
						belt_single_count++;
						break;
					}
					belt_tag_count++;
				}
			}
		}

		// 総合評価に使用する値
		int _get_strong_point = 0;

		// シングルのベルトは種類によらず一律
		int[] add_point = { 0, 20, 30, 40, 50, 60 };
		if (belt_single_count > 5)		// 補正値上限は五所持まで
		{
			belt_single_count = 5;
		}
		_get_strong_point = add_point[belt_single_count];

		// タッグを所持した場合の評価
		if (belt_tag_count > 0)
		{
			_get_strong_point += 8;
		}

		return _get_strong_point;
	}

	/// <summary>
	/// Counts every belt for which IsOneOfCurrentChampion reports the wrestler, with no filter on
	/// belt kind.
	/// </summary>
	public int GetHoldingBeltNum(WrestlerID wid)
	{
		int count = 0;
		foreach (FP_BeltData data in org_belt)
		{
			// ベルトを所持している場合の評価
			if (data.data.IsOneOfCurrentChampion(wid))
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Sorts the promotion's groups by order_id, then renumbers them 0, 1, 2 and so on in that
	/// order, closing any gaps: order IDs 0, 2 and 5 become 0, 1 and 2.
	/// </summary>
	public void Set_GroupOrder(int org_id)
	{
		List<FP_GroupData> l = orgList[org_id].group;
		l.Sort(
				delegate(FP_GroupData a, FP_GroupData b)
				{
					return a.order_id - b.order_id;
				}
		);
		for (int i = 0; i < l.Count; i++)
		{
			l[i].order_id = i;
		}
	}


	// メインのグループは消せない
	public void DeleteGroup(int org_id, int group_id, int move_group_id = 0)
	{
		// 0のグループはINDEXが変わると面倒なので消せない
		if (group_id == 0)
		{
			return;
		}

		// group_id and move_group_id are positions in org.group. Each member loses trust, scaled
		// through FacilityData.RefreshRoom_Effect with a base of 10. If the group has members, the
		// promotion loses popularity in every country, and the members are appended to group
		// move_group_id before the deleted group is removed.
		FP_OrgData org = orgList[org_id];
		FP_GroupData group = org.group[group_id];

		foreach (WrestlerID wid in group.wrestler)
		{
			FP_WrestlerData wdata = GetFPWrestlerData(wid);
			int trust = ((-1) * FacilityData.RefreshRoom_Effect(org_id, 10f));
			wdata.AddTrust(trust, true);
		}

		FP_Country main = org.Get_PopularityRankCountry(0);
		// グループのレスラーに知名度の変動を返す
		if (group.wrestler.Count > 0)
		{
			for (FP_Country cty = FP_Country.USA; cty < FP_Country.Num; cty++)
			{
				// 本社と主戦場を考慮する
				if (cty == main)
				{
					// The country ranked first in popularity loses the group's average divided by
					// 10, rounded up; every other country loses the average divided by 20. An
					// average of 45 from both calls costs 5 and 3.
					float pt = group.Get_WrestlerPopularityAverage(true) / 10.0f;
					org.AddOrgPopularity(cty, Mathf.CeilToInt(pt) * -1, false);
				}
				else
				{
					float pt = (group.Get_WrestlerPopularityAverage(false) / 20.0f);
					org.AddOrgPopularity(cty, Mathf.CeilToInt(pt) * -1, false);
				}
			}

			// 消すグループのレスラー達をメイングループへ
			org.group[move_group_id].wrestler.AddRange(org.group[group_id].wrestler);
		}

		org.group.RemoveAt(group_id);

		// リストを更新
		Set_GroupOrder(0);
	}

	/// <summary>
	/// Point 30 or less is D, 31 to 50 is C, 51 to 70 is B, 71 to 90 is A and anything above is S;
	/// for example 70 is B and 71 is A.
	/// </summary>
	public static Rank Get_Rank(int point)
	{
		if (point <= 30)
		{
			return Rank.D;
		}
		else if (point <= 50)
		{
			return Rank.C;
		}
		else if (point <= 70)
		{
			return Rank.B;
		}
		else if (point <= 90)
		{
			return Rank.A;
		}
		else
		{
			return Rank.S;
		}
	}

	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so random runs from 1 to 100 and the
	/// result is true with percent% chance. A percent of 0 or less never passes, 100 or more always
	/// passes, and 30 passes when random is 1 to 30.
	/// </summary>
	public static bool CheckProbability(int percent)
	{
		int random = UnityEngine.Random.Range(1, 101);
		if (percent < random)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Without overwrite or rewrite, a new record is always appended, even when one with the same
	/// ID and month exists. With either flag, every matching record is updated and a record is
	/// appended only when none matched. overwrite adds val and rewrite replaces the value; rewrite
	/// wins when both are set, because it runs last. A record of 100 with overwrite and val 50
	/// becomes 150.
	/// </summary>
	public void AddMpEvent(int id, long val, int month, bool overwrite = false, bool rewrite = false)
	{
		bool make_new = true;
		if (overwrite || rewrite)
		{
			if (recodeMoney_year != null)
			{
				for (int i = 0; i < recodeMoney_year.Count; i++)
				{
					FP_RecordMoney rm = recodeMoney_year[i];
					if (rm.ID == id && rm.Month == month)
					{
						if (overwrite)
						{
							rm.Value += val;
						}
						if (rewrite)
						{
							rm.Value = val;
						}
						make_new = false;
					}
				}
			}
		}
		if (make_new)
		{
			FP_RecordMoney add = new FP_RecordMoney();
			add.ID = id;
			add.Value = val;
			add.Month = month;
			recodeMoney_year.Add(add);
		}
	}

	/// <summary>
	/// Widens the int amount to long and forwards every option unchanged.
	/// </summary>
	public void AddMpEvent(int id, int val, int month, bool overwrite = false, bool rewrite = false)
	{
		AddMpEvent(id, (long)val, month, overwrite, rewrite);
	}

	/// <summary>
	/// True when any record has the same ID and month; also false when recodeMoney_year is null.
	/// </summary>
	public bool IsMpEvent(int id, int month)
	{
		bool br = false;
		if (recodeMoney_year != null)
		{
			for (int i = 0; i < recodeMoney_year.Count; i++)
			{
				FP_RecordMoney rm = recodeMoney_year[i];
				if (rm.ID == id && rm.Month == month)
				{
					br = true;
					break;
				}
			}
		}
		return br;
	}

	/// <summary>
	/// Empties the year's records; the list object itself stays in place.
	/// </summary>
	public void InitMpEvent()
	{
		recodeMoney_year.Clear();
	}

	public long[] GetMpEventSum(int month = 0)
	{
		// Totals the money records of the progress data returned by GetCurrent. A month of 0 takes
		// every record; any other value takes only records of that month. The result is [income,
		// expenses, net], with expenses negative: records worth 300 and -120 give {300, -120,
		// 180}.
		FP_ProgressData prog = FP_ProgressData.GetCurrent();
		FP_OrgData org = prog.Get_playerOrganization();
		FP_BroadcastData broadData = null;
		FP_SponsorData sponData = null;

		long[] result = new long[3]; // [0]:+ [1]:- [2]:sum
		long addmp = 0;
		long submp = 0;

		for (int i = 0; i < prog.recodeMoney_year.Count; i++)
		{
			if (month != 0 && prog.recodeMoney_year[i].Month != month)
			{
				continue;
			}
			long rewardMp = 0;		// 報酬として計上出来る額
			// The record ID decides what Value means. IDs 1 and 2 add nothing; ID 3 and unlisted
			// IDs count Value itself. IDs 4 to 8 treat Value as a sponsor ID and count its Price,
			// and ID 9 treats it as a broadcast ID and counts its PriceMonth. A missing table
			// entry counts as 0.
			switch (prog.recodeMoney_year[i].ID)
			{
				case 1:
				case 2:
					break;		// 除算は無い
				case 3:
					rewardMp = prog.recodeMoney_year[i].Value;
					break;
	
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
					sponData = FP_SponsorDataTable.GetSponsorData((int)prog.recodeMoney_year[i].Value);
					if (sponData != null)
					{
						rewardMp = sponData.Price;
					}
					break;
				
				case 9:
					broadData = FP_BroadcastDataTable.GetBroadcastData((int)prog.recodeMoney_year[i].Value);
					if (broadData != null)
					{
						rewardMp = broadData.PriceMonth;
					}
					break;
				default:
					rewardMp = prog.recodeMoney_year[i].Value;
					break;
			}
			// A zero amount goes into neither sum.
			if (rewardMp > 0)
			{
				addmp += rewardMp;
			}
			else if (rewardMp < 0)
			{
				submp += rewardMp;
			}
		}
		result[0] = addmp;
		result[1] = submp;
		result[2] = addmp + submp;

		return result;
	}

	/// <summary>
	/// Each of these helpers runs the full total and returns one part, so asking for both income
	/// and expenses scans the records twice.
	/// </summary>
	public long GetAddMpEventSum(int month = 0)
	{
		long[] sum = GetMpEventSum(month);
		return sum[0];
	}

	public long GetSubMpEventSum(int month = 0)
	{
		long[] sum = GetMpEventSum(month);
		return sum[1];
	}

	#region 対抗戦

	/// <summary>
	/// Any non-negative crossPromotionOpponentOrg counts as an active cross promotion.
	/// </summary>
	public bool IsCrossPromotion()
	{
		if (crossPromotionOpponentOrg < 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns all three pieces of cross-promotion state to their no-opponent values together, so
	/// IsCrossPromotion and the OrgCompetitionSelected flag agree afterwards.
	/// </summary>
	public void ResetCrossPromotion()
	{
		crossPromotionOpponentOrg = -1;
		isHostOfCrossPromotion = false;
		SetFlag(FP_ProgressFlag.OrgCompetitionSelected, false);			// 無い時はスタート時点
	}
	#endregion

	#region 副作用

	/// <summary>
	/// Gives English text when the option language is EN and Japanese otherwise. States other than
	/// Renting, Training and InHospital give the empty string. The hospital text fills in
	/// comebackCnt_Month, so 3 gives "Out with injury for 3".
	/// </summary>
	public static string Get_StateName(FP_WrestlerData wrestler)
	{
		string str = string.Empty;
		switch (wrestler.state)
		{
			case FP_WrestlerState.Renting:		// 他団体参戦    
				str = SaveData.inst.optionSettings.language == Language.EN ? "Out on Loan" : "他団体参戦";
				break;
			case FP_WrestlerState.Training:		// 武者修行中    
				str = SaveData.inst.optionSettings.language == Language.EN ? "Training Expedition" : "武者修行中";
				break;
			case FP_WrestlerState.InHospital:	// 全治○ヶ月    
				str = SaveData.inst.optionSettings.language == Language.EN ? "Out with injury for {0}" : "全治{0}ヶ月";
				str = string.Format(str, wrestler.comebackCnt_Month);
				break;
		}
		return str;
	}

	// 興行登録中(各画面共通で使いたいので関数化)
	public static string Get_EntryLabel()
	{
		// Follows the same language rule: English for EN, Japanese for any other setting.
		return SaveData.inst.optionSettings.language == Language.EN ? "Booked for Event" : "興行登録中";
	}

	#endregion // 副作用



	/// <summary>
	/// Returns the first booking of last month whose orgID matches, or null when there is none.
	/// </summary>
	public MatchBookingData GetMatchBookingData_LastMonth(int org_idx)
	{
		foreach (MatchBookingData data in matchBookingData_LastMonth)
		{
			if (data.orgID == org_idx)
			{
				return data;
			}
		}
		return null;
	}

	/// <summary>
	/// Negative IDs, which stand for free pools, have no table entry and read as 0.
	/// </summary>
	public int GetOrgFriendship(int org1, int org2)
	{
		if (org1 < 0 || org2 < 0) return 0;
		return friendship[org1, org2];
	}

	/// <summary>
	/// Partner whenever one side is the player's promotion (0) and the other has a
	/// brokerContractTerm above 0. Otherwise the stored value maps as: 20 or less Estranged, 21 to
	/// 40 Indifferent, 41 to 70 Normal, above 70 Friendly. A pair involving a negative ID reads 0,
	/// which is Estranged.
	/// </summary>
	public FP_FriendshipRank GetOrgFriendshipRank(int org1, int org2)
	{
		FP_FriendshipRank rank = FP_FriendshipRank.Estranged;
		if ((org1 == 0 && org2 > 0 && orgList[org2].brokerContractTerm > 0) ||
			(org2 == 0 && org1 > 0 && orgList[org1].brokerContractTerm > 0))			// プレイヤー団体の元請け契約団体との契約を結んでいる場合は協定団体
		{
			rank = FP_FriendshipRank.Partner;
		}
		else
		{
			int val = GetOrgFriendship(org1, org2);
			if (val <= 20)
			{
				rank = FP_FriendshipRank.Estranged;
			}
			else if (val <= 40)
			{
				rank = FP_FriendshipRank.Indifferent;
			}
			else if (val <= 70)
			{
				rank = FP_FriendshipRank.Normal;
			}
			else
			{
				rank = FP_FriendshipRank.Friendly;
			}
		}
		return rank;
	}

	/// <summary>
	/// Adds val to the pair and clamps the sum to 0..100 before writing both directions: 95 + 10
	/// stores 100, and 10 - 30 stores 0. Returns the stored total, or 0 with no change for negative
	/// IDs.
	/// </summary>
	public int AddOrgFriendship(int org1, int org2, int val)
	{
		if (org1 < 0 || org2 < 0) return 0;
		int total = friendship[org1, org2] + val;
		if (total < 0) total = 0;
		if (total > 100) total = 100;

		friendship[org1, org2] = total;
		friendship[org2, org1] = total;
		return total;
	}

	/// <summary>
	/// A rental always adds 4. Wrestlers whose wrestlerRank is numerically below RankEnum.B add
	/// nothing more; rank S adds 5 and every other rank adds 3, each through the clamped
	/// AddOrgFriendship. From 60, an S-rank rental reaches 69.
	/// </summary>
	public void AddOrgFriendship_Rental(int org1, int org2, WrestlerID wid)
	{
		if (org1 < 0 || org2 < 0) return;
		AddOrgFriendship(org1, org2, 4);
		WrestlerParam p = DataBase.GetWrestlerParam(wid);
		if ((int)p.wrestlerRank < (int)RankEnum.B) return;
		else if (p.wrestlerRank == RankEnum.S)  AddOrgFriendship(org1, org2, 5);
		else AddOrgFriendship(org1, org2, 3);
	}



	/// <summary>
	/// Picks uniformly among the country's free agents that are neither found already
	/// (isFoundFreeWrestler) nor retired, and returns WrestlerID.Invalid when none qualify.
	/// Random.Range with int bounds excludes the upper bound, so the index always falls within the
	/// list.
	/// </summary>
	public WrestlerID GetHiddenWrestlerAtRandom(FP_Country country)
	{
		List<WrestlerID> l = new List<WrestlerID>();
		foreach (WrestlerID wid in freeWrestlerList[(int)country])
		{
			FP_WrestlerData w_data = GetFPWrestlerData(wid);
			if (w_data.isFoundFreeWrestler)
			{
				//以前に出てきた他団体隠し要素対象のレスラー
				continue;
			}
			if (w_data.state == FP_WrestlerState.Retired)
			{
				//既に引退済みの他団体隠し要素対象のレスラー
				continue;
			}
			l.Add(wid);
		}
		if (l.Count <= 0)
		{
			return WrestlerID.Invalid;
		}
		return l[UnityEngine.Random.Range(0, l.Count)];
	}

	/// <summary>
	/// CPUの対抗戦団体のレスラー選択 
	/// </summary>
	/// <param name="cpu_side">CPUが選んだレスラー側（赤青どちらか）</param>
	public void SetCPUCrossPromotionWrestlers(CornerSide cpu_side)
	{
		// Rebuilds the player's booking as five matches against the opponent promotion, and
		// returns unchanged when no cross promotion is set. Only the opponent's wrestlers in state
		// OK are used, ranked by CompareAccount_Competition. If the opponent has any available
		// single belt, one title match goes into slot 4 or 3. Every remaining empty slot, from 4
		// down to 0, then gets the next wrestler on the CPU's side.
		FP_ProgressData prog = FP_ProgressData.current;

		if (IsCrossPromotion() == false)
		{
			return;
		}

		myMatchBookingData.Clear();

		myMatchBookingData.matchKind = FP_MatchKind.Normal;

		// Five fresh FP_MatchData entries are created, so slots 0 to 4 can be indexed directly
		// below.
		myMatchBookingData.matchList = new List<FP_MatchData>();
		for (int i = 0; i < 5; i++)
		{
			myMatchBookingData.matchList.Add(new FP_MatchData());
		}

		FP_OrgData org = orgList[crossPromotionOpponentOrg];

		List<FP_WrestlerData> wrestler_list = new List<FP_WrestlerData>();
		foreach (FP_GroupData data in org.group)
		{
			foreach (WrestlerID wid in data.wrestler)
			{
				FP_WrestlerData wd = GetFPWrestlerData(wid);
				if (wd.state == FP_WrestlerState.OK)
				{
					wrestler_list.Add(wd);
				}
			}
		}
		wrestler_list.Sort(CompareAccount_Competition);

		int count_heavy = 0;
		int count_jr = 0;
		for (int i = 0; i < wrestler_list.Count; i++)
		{
			WrestlerID wid = wrestler_list[i].wrestlerID;
			WrestlerParam p = DataBase.GetWrestlerParam(wid);
			if (p.weightClass == WeightClassEnum.Heavy)
			{
				count_heavy++;
			}
			else if (p.weightClass == WeightClassEnum.Junior)
			{
				count_jr++;
			}
		}

		// belts holds the org_belt positions of the opponent's available single belts. org_belts
		// keeps those that originally belonged to the player's promotion (originalOrgID 0).
		List<int> belts = FP_ParamUtil.GetAvailableSingleBeltList(crossPromotionOpponentOrg);
		List<int> org_belts = new List<int>();
		int n_heavy = 0;
		int n_jr = 0;
		for (int i = 0; i < belts.Count; i++)
		{
			FP_BeltData belt = prog.org_belt[belts[i]];
			if (belt.originalOrgID == 0)
			{
				org_belts.Add(belts[i]);
			}
			if (belt.data.weightClass == WeightClassEnum.Heavy)
			{
				n_heavy++;
			}
			else if (belt.data.weightClass == WeightClassEnum.Junior)
			{
				n_jr++;
			}
		}

		// The weight classes of the player's own available single belts drive the heavyweight
		// fallback and the picks for slots 3 and 4.
		List<int> own_belts = FP_ParamUtil.GetAvailableSingleBeltList(0);
		int own_n_heavy = 0;
		int own_n_jr = 0;
		for (int i = 0; i < own_belts.Count; i++)
		{
			FP_BeltData belt = prog.org_belt[own_belts[i]];
			if (belt.data.weightClass == WeightClassEnum.Heavy)
			{
				own_n_heavy++;
			}
			else if (belt.data.weightClass == WeightClassEnum.Junior)
			{
				own_n_jr++;
			}
		}

		// 相手の団体のベルトが１つ以上の場合は自団体とタイトル戦を行う
		if (belts.Count >= 1)
		{
			bool is_opposite_org_belt = false;
			int belt_id;
			// A belt that came from the player's promotion is preferred, and it forces the title
			// match into slot 4. Otherwise a random belt is taken. When the player has no
			// heavyweight single belt and the opponent has exactly one junior, the r-th
			// heavyweight belt in belts is taken instead, with r drawn from 0 to count_heavy - 1.
			// If no r-th heavyweight belt exists, the random pick stays.
			if (org_belts.Count >= 1)
			{
				belt_id = org_belts[UnityEngine.Random.Range(0, org_belts.Count)];
				is_opposite_org_belt = true;
			}
			else
			{
				belt_id = belts[UnityEngine.Random.Range(0, belts.Count)];
				if (own_n_heavy == 0 && count_jr == 1)
				{
					int r = UnityEngine.Random.Range(0, count_heavy);
					int k = 0;
					for (int i = 0; i < belts.Count; i++)
					{
						FP_BeltData belt = prog.org_belt[belts[i]];
						if (belt.data.weightClass == WeightClassEnum.Heavy)
						{
							if (r == k)
							{
								belt_id = belts[i];
								break;
							}
							k++;
						}
					}
				}
			}

			int side;
			// Slot 4 is used when the CPU plays red or the belt came from the player; otherwise
			// the title match goes to slot 3.
			if (cpu_side == CornerSide.Red || is_opposite_org_belt)
			{
				side = 4;
			}
			else
			{
				side = 3;
			}

			// ベルト以外の設定を行う
			FP_MatchData matchdata = myMatchBookingData.matchList[side];
			matchdata.title_id = belt_id;
			FP_BeltData mellt = org_belt[matchdata.title_id];
			// The champion always takes the red A corner of the title match, whatever cpu_side is.
			FP_WrestlerEntryData corner = matchdata.corner[(int)CornerSide.Red, (int)CornerPosition.A];
			
			WrestlerID champ_wid = mellt.data.wrestlerID[0];
			// A vacant belt takes the highest-ranked junior for a junior belt, or the top-ranked
			// wrestler otherwise. If no junior is found, champ_wid stays Invalid.
			if (champ_wid == WrestlerID.Invalid)
			{
				// 王者不在のベルトは誰でもいい
				if (mellt.data.weightClass == WeightClassEnum.Junior)
				{
					for (int i = 0; i < wrestler_list.Count; i++)
					{
						WrestlerID wid = wrestler_list[i].wrestlerID;
						WrestlerParam p = DataBase.GetWrestlerParam(wid);
						if (p!= null && p.weightClass == WeightClassEnum.Junior) {
							champ_wid = wid;
							break;
						}
					}
				}
				else
				{
					champ_wid = wrestler_list[0].wrestlerID;
				}
			}

			corner.wrestlerID = champ_wid;
			corner.control = MenuPadKind.COM;

			// The champion is taken out of the pool so the loop below cannot book them again; if
			// the champion is not in the pool, Remove finds nothing and the pool stays as it is.
			FP_WrestlerData wdata = GetFPWrestlerData(champ_wid);
			wrestler_list.Remove(wdata);
		}

		// 残りのレスラーを選択する
		for (int n = 4; n >= 0; n--)
		{
			// Slots are filled from 4 downward, so the highest-ranked remaining wrestlers land in
			// the higher slots. A slot whose red or blue first corner already has a wrestler, such
			// as the title match, is skipped.
			FP_MatchData match = myMatchBookingData.matchList[n];
			if (
				match.corner[(int)CornerSide.Red, 0].wrestlerID != WrestlerID.Invalid ||
				match.corner[(int)CornerSide.Blue, 0].wrestlerID != WrestlerID.Invalid)		// 選択済みの試合はスキップ
			{
				continue;
			}

			FP_WrestlerEntryData corner = match.corner[(int)cpu_side, 0];

			int select_index = 0;
			// For slots 4 and 3, the first wrestler in ranking order whose weight class matches
			// any of the player's available single belts is chosen; wrestler_index only marks that
			// a match was found. If none matches, and always for slots 2 to 0, the top remaining
			// wrestler at index 0 is taken.
			if (n == 4 || n == 3)
			{
				// 自団体のベルトと階級が一致する選手を選ぶ
				int wrestler_index = -1;
				for (int i = 0; i < wrestler_list.Count; i++)
				{
					WrestlerID wid = wrestler_list[i].wrestlerID;
					WrestlerParam p = DataBase.GetWrestlerParam(wid);
					if (p == null)
					{
						continue;
					}

					for (int j = 0; j < own_belts.Count; j++)
					{
						FP_BeltData belt = prog.org_belt[own_belts[j]];
						if (p.weightClass == belt.data.weightClass)
						{
							select_index = i;
							wrestler_index = own_belts[j];
							break;
						}
					}
					if (wrestler_index != -1)
					{
						break;
					}
				}
			}

			corner.wrestlerID = wrestler_list[select_index].wrestlerID;
			corner.control = MenuPadKind.COM;
			// Removing the pick keeps any wrestler from being booked twice.
			wrestler_list.RemoveAt(select_index);

		}
	}

	/// <summary>
	/// Orders higher Get_Mp first, then higher Get_EditPoint, then lower wrestlerID, so wrestlers
	/// with distinct IDs always get one fixed order.
	/// </summary>
	private static int CompareAccount_Competition(FP_WrestlerData data1, FP_WrestlerData data2)
	{
		if (data1.Get_Mp() < data2.Get_Mp())
		{
			return 1;
		}
		else if (data1.Get_Mp() > data2.Get_Mp())
		{
			return -1;
		}
		if (data1.Get_EditPoint() < data2.Get_EditPoint())
		{
			return 1;
		}
		else if (data1.Get_EditPoint() > data2.Get_EditPoint())
		{
			return -1;
		}
		return (int)data1.wrestlerID - (int)data2.wrestlerID;
	}


	/// <summary>
	/// Returns the orgList positions of promotions whose flg_bankruptcy is false, in ascending
	/// order; the player's promotion (index 0) is left out when except_player is set.
	/// </summary>
	public List<int> GetActiveOrgList(bool except_player)
	{
		List<int> l = new List<int>();
		for (int i = 0; i < orgList.Count; i++)
		{
			if (except_player && i == 0)
			{
				continue;
			}
			FP_OrgData org = orgList[i];
			if (org.flg_bankruptcy == false)
			{
				l.Add(i);
			}
		}
		return l;
	}

	/// <summary>
	/// The wrestler must belong to a promotion, because from is used directly as an orgList index.
	/// The wrestler goes to the free pool of that promotion's country, is added to
	/// wrestlerList_Fired and is hidden with isFoundFreeWrestler. Trust losses go through
	/// FacilityData.RefreshRoom_Effect for promotion 0: a base of 80 for the fired wrestler, and a
	/// base of 0 for everyone still listed in the former promotion's groups.
	/// </summary>
	public void DismissWrestler(WrestlerID wid)
	{
		int from = GetWrestlerOrgID(wid);
		FP_OrgData former_org = orgList[from];
		FP_AnomalyOrgID anomal_id = FP_ParamUtil.CountryToAnmalyOrgID(former_org.country);
		TransferWrestler(wid, (int)anomal_id);

		wrestlerList_Fired.Add(wid);

		FP_WrestlerData wd = GetFPWrestlerData(wid);
		// 非表示にする
		wd.isFoundFreeWrestler = true;
		
		// クビを言い渡されたレスラーの気持ちは絶対下がる
		int trust = ((-1) * FacilityData.RefreshRoom_Effect(0, 80f));
		wd.AddTrust(trust, true);

		// クビにした時に他のレスラーの気持ちが下がる
		foreach(FP_GroupData gd in former_org.group)
		{
			foreach(WrestlerID wid2 in gd.wrestler)
			{
				FP_WrestlerData wd2 = GetFPWrestlerData(wid2);
				if (wd2 == null)
				{
					continue;
				}
				int trust2 = ((-1) * FacilityData.RefreshRoom_Effect(0, 0f));
				wd2.AddTrust(trust2, true);
			}
		}

		// クビにした時のアンチ発生
		Rank before_popularity = FP_ProgressData.Get_Rank(wd.popularity[(int)(former_org.country)]);
		// The promotion loses popularity by the rank of the wrestler's popularity in its home
		// country, read after the transfer. The home country loses twice the rank's numeric value
		// and every other country loses it once, so a rank worth 2 costs 4 at home and 2
		// elsewhere.
		for (FP_Country cty = FP_Country.USA; cty < FP_Country.Num; cty ++)
		{
			// 本社と主戦場を考慮する
			if (cty == former_org.country)
			{
				former_org.AddOrgPopularity(cty,(-1)*(int)before_popularity*2,false);
			}
			else
			{
				former_org.AddOrgPopularity(cty,(-1)*(int)before_popularity,false);
			}
		}
	}

	/// <summary>
	/// True when the wrestler is in any country free list or in any promotion group.
	/// </summary>
	private bool IsWrestlerParticipating(WrestlerID wid)
	{
		for (int i = 0; i < (int)FP_Country.Num; i++)
		{
			if (freeWrestlerList[i].IndexOf(wid) >= 0)
			{
				return true;
			}
		}
		for (int i = 0; i < orgList.Count; i++)
		{
			FP_OrgData data = orgList[i];
			for (int j = 0; j < data.group.Count; j++)
			{
				if (data.group[j].wrestler.IndexOf(wid) >= 0)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// True when at least one promotion uses this referee as its default.
	/// </summary>
	private bool IsRefereeParticipating(RefereeID wid)
	{
		for (int i = 0; i < orgList.Count; i++)
		{
			FP_OrgData data = orgList[i];
			if (data.defaultRefereeID == wid)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when at least one promotion uses this ring.
	/// </summary>
	private bool IsRingUsed(RingID rid)
	{
		for (int i = 0; i < orgList.Count; i++)
		{
			FP_OrgData data = orgList[i];
			if (data.ring_id == rid)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Falls back to MrJudgement for each promotion whose default referee is unavailable. IDs below
	/// RefereeID.Edit are checked as preset or DLC referees; the rest are checked as edit referees
	/// whose DLC parts must be present.
	/// </summary>
	public void ReplaceShortRefereesToDefault()
	{
		for (int i = 0; i < orgList.Count; i++)
		{
			FP_OrgData org = orgList[i];
			RefereeID reid = org.defaultRefereeID;
			if ((int)reid < (int)RefereeID.Edit)
			{
				// プリセット、DLCのみ判定
				if (!DataBase.CheckValidation_DLCPresetReferee(reid))
				{
					// デフォルトのレフェリーに置き換えする
					org.defaultRefereeID = RefereeID.MrJudgement;
				}
			}
			else
			{
				if (!DataBase.CheckEditRefereeValidation_DLCParts(reid))
				{
					// デフォルトのレフェリーに置き換えする
					org.defaultRefereeID = RefereeID.MrJudgement;
				}
			}
		}
	}

	/// <summary>
	/// Applies the same pattern to rings: presets below RingID.Edit must pass the DLC check, and
	/// edit rings must still exist in SaveData. A ring that fails becomes SWA.
	/// </summary>
	public void ReplaceShortRingToDefault()
	{
		for (int i = 0; i < orgList.Count; i++)
		{
			FP_OrgData org = orgList[i];
			RingID rid = org.ring_id;
			if ((int)rid < (int)RingID.Edit)
			{
				// プリセット、DLCのみ判定
				if (!DataBase.CheckValidation_DLCPresetRing(rid))
				{
					// デフォルトのリングに置き換えする
					org.ring_id = RingID.SWA;
				}
			}
			else
			{
				if (SaveData.inst.GetEditRingData(rid) == null)
				{
					// デフォルトのリングに置き換えする
					org.ring_id = RingID.SWA;
				}
			}
		}
	}

	/// <summary>
	/// Checks that every wrestler, default referee and ring in use still exists. Edit entries must
	/// appear in the save's edit data and, for wrestlers and referees, also pass the DLC check;
	/// presets must appear in the DLC-filtered preset lists. A missing edit wrestler gives
	/// ShortEditWrestler, and any other wrestler gap gives ShortOnlyDLC. Only with no wrestler gap
	/// do referee or ring gaps give ShortOnlyRefereeRing.
	/// </summary>
	public DataCheckResuls CheckConsistency_EditData()
	{
		// This local list hides the wrestlerList field for the rest of the method.
		List<WrestlerID> wrestlerList = GetParticipatingWrestlerList();
		List<RefereeID> refereeList = GetParticipatingRefereeList();
		List<RingID> ringList = GetUsedRingList();

		SaveData sd = SaveData.inst;
		List<WrestlerID> editWrestlers = new List<WrestlerID>();
		for (int i = 0; i < sd.editWrestlerData.Count; i++)
		{
			editWrestlers.Add(sd.editWrestlerData[i].editWrestlerID);
		}

		List<WrestlerID> availablePresetWrestlers = new List<WrestlerID>();
		for (int i = 0; i < PresetWrestlerDataMan.inst.presetWrestlerList.Count; i++)
		{
			PresetWrestlerData pwd = PresetWrestlerDataMan.inst.presetWrestlerList[i];
			if (DataBase.IsAvailableWrestler_RegardingDLC(pwd.id, false))
			{
				availablePresetWrestlers.Add(pwd.id);
			}
		}

		List<RefereeID> editReferees = new List<RefereeID>();
		for (int i = 0; i < sd.editRefereeData.Count; i++)
		{
			editReferees.Add(sd.editRefereeData[i].editRefereeID);
		}

		// 使っているレフェリーID一覧をとって、エディットレフェリー・プレセットレフェリー
		List<RefereeID> availablePresetReferee = new List<RefereeID>();
		for (int i = 0; i < RefereeDataManager.inst.refereeList.Count; i++)
		{
			PresetRefereeInfo info = RefereeDataManager.inst.refereeList[i];
			if (DataBase.CheckValidation_DLCPresetReferee(info.id))
			{
				availablePresetReferee.Add(info.id);
			}
		}

		// リングも同様
		List<RingID> editRing = new List<RingID>();
		for (int i = 0; i < sd.editRingData.Count; i++)
		{
			editRing.Add(sd.editRingData[i].editRingID);
		}

		List<RingID> availablePresetRing = new List<RingID>();
		for (int i = 0; i < PresetRingDataManager.inst.presetRingList.Count; i++)
		{
			PresetRingData info = PresetRingDataManager.inst.presetRingList[i];
			if (DataBase.CheckValidation_DLCPresetRing(info.ringID))
			{
				availablePresetRing.Add(info.ringID);
			}
		}

		List<WrestlerID> notFoundEditWrestler = new List<WrestlerID>();
		List<WrestlerID> notFoundEditWrestlerDLC = new List<WrestlerID>();
		List<WrestlerID> notFoundPreWrestlerDLC = new List<WrestlerID>();
		List<RefereeID> notFoundEditReferee = new List<RefereeID>();
		List<RefereeID> notFoundEditRefereeDLC = new List<RefereeID>();
		List<RefereeID> notFoundPreRefereeDLC = new List<RefereeID>();
		List<RingID> notFoundEditRing = new List<RingID>();
		List<RingID> notFoundPreRingDLC = new List<RingID>();

		// レスラーの欠損チェック
		for (int i = 0; i < wrestlerList.Count; i++)
		{
			WrestlerID wid = wrestlerList[i];
			if ((int)wid >= (int)WrestlerID.EditWrestlerIDTop)
			{
				// エディットにいなければ欠損とする
				if (editWrestlers.IndexOf(wid) < 0)
				{
					notFoundEditWrestler.Add(wid);
				}
				else if (!DataBase.IsAvailableWrestler_RegardingDLC(wid, false))
				{
					// DLCが見つからないことが多いため、別で数えておく
					notFoundEditWrestlerDLC.Add(wid);
				}
			}
			else
			{
				if (availablePresetWrestlers.IndexOf(wid) < 0)
				{
					notFoundPreWrestlerDLC.Add(wid);
				}
			}
		}

		// レフェリーの欠損チェック
		for (int i = 0; i < refereeList.Count; i++)
		{
			RefereeID wid = refereeList[i];
			if ((int)wid >= (int)RefereeID.Edit)
			{
				// エディットにいなければ欠損とする
				if (editReferees.IndexOf(wid) < 0)
				{
					notFoundEditReferee.Add(wid);
				}
				else if (!DataBase.CheckEditRefereeValidation_DLCParts(wid))
				{
					notFoundEditRefereeDLC.Add(wid);
				}
			}
			else
			{
				if (availablePresetReferee.IndexOf(wid) < 0)
				{
					notFoundPreRefereeDLC.Add(wid);
				}
			}
		}
		
		// リングの欠損チェック
		for (int i = 0; i < ringList.Count; i++)
		{
			RingID wid = ringList[i];
			if ((int)wid >= (int)RingID.Edit)
			{
				// エディットにいなければ欠損とする
				if (editRing.IndexOf(wid) < 0)
				{
					notFoundEditRing.Add(wid);
				}
			}
			else
			{
				if (availablePresetRing.IndexOf(wid) < 0)
				{
					notFoundPreRingDLC.Add(wid);
				}
			}
		}

		if (notFoundEditWrestler.Count <= 0 && notFoundPreWrestlerDLC.Count <= 0 && notFoundEditWrestlerDLC.Count <= 0)
		{
			if (notFoundEditReferee.Count <= 0 && notFoundPreRefereeDLC.Count <= 0 && notFoundEditRefereeDLC.Count <= 0 &&
				notFoundEditRing.Count <= 0 && notFoundPreRingDLC.Count <= 0)
			{
				return DataCheckResuls.OK;
			}
			return DataCheckResuls.ShortOnlyRefereeRing;
		}
		else
		{
			if (notFoundEditWrestler.Count == 0)
			{
				return DataCheckResuls.ShortOnlyDLC;
			}

			return DataCheckResuls.ShortEditWrestler;
		}
	}

	/// <summary>
	/// 団体・フリーに参加しているレスラーのリストを作る
	/// </summary>
	/// <returns>レスラーのリスト（ID昇順）</returns>
	public List<WrestlerID> GetParticipatingWrestlerList()
	{
		// Free agents are gathered first, then promotion members; the IndexOf check keeps each ID
		// only once. The subtraction comparator then sorts the IDs in ascending order.
		List<WrestlerID> l = new List<WrestlerID>();
		for (int i = 0; i < (int)FP_Country.Num; i++)
		{
			for (int j = 0; j < freeWrestlerList[i].Count; j++)
			{
				WrestlerID wid = freeWrestlerList[i][j];
				if (l.IndexOf(wid) < 0)
				{
					l.Add(wid);
				}
			}
		}
		for (int i = 0; i < orgList.Count; i++)
		{
			FP_OrgData data = orgList[i];
			for (int j = 0; j < data.group.Count; j++)
			{
				FP_GroupData gdata = data.group[j];
				for (int k = 0; k < gdata.wrestler.Count; k++)
				{
					WrestlerID wid = gdata.wrestler[k];
					if (l.IndexOf(wid) < 0)
					{
						l.Add(wid);
					}
				}
			}
		}
		l.Sort(
				delegate(WrestlerID a, WrestlerID b)
				{
					return (int)a - (int)b;
				}
		);
		return l;
	}

	public List<RefereeID> GetParticipatingRefereeList()
	{
		// Returns one entry per distinct default referee across all promotions, sorted by ID;
		// GetUsedRingList does the same for rings.
		List<RefereeID> l = new List<RefereeID>();
		for (int i = 0; i < orgList.Count; i++)
		{
			FP_OrgData data = orgList[i];
			RefereeID id = data.defaultRefereeID;
			if (l.IndexOf(id) < 0)
			{
				l.Add(id);
			}
		}
		l.Sort(
				delegate(RefereeID a, RefereeID b)
				{
					return (int)a - (int)b;
				}
		);
		return l;
	}

	public List<RingID> GetUsedRingList()
	{
		List<RingID> l = new List<RingID>();
		for (int i = 0; i < orgList.Count; i++)
		{
			FP_OrgData data = orgList[i];
			RingID id = data.ring_id;
			if (l.IndexOf(id) < 0)
			{
				l.Add(id);
			}
		}
		l.Sort(
				delegate(RingID a, RingID b)
				{
					return (int)a - (int)b;
				}
		);
		return l;
	}

	/// <summary>
	/// Builds the full path under Application.persistentDataPath, so ID 3 gives
	/// &lt;persistentDataPath&gt;/fp_savedata_3.dat.
	/// </summary>
	public static string GetFPSaveDataName(int save_data_id)
	{
		// fp_savedata_XX.dat
		string fileName = FP_SaveFileNamePrefix + save_data_id.ToString() + FP_SaveFileNameExt;
		fileName = Application.persistentDataPath + "/" + fileName;

		return fileName;
	}

	/// <summary>
	/// Returns the file-name search pattern fp_savedata_*.dat, with no directory part.
	/// </summary>
	public static string GetFPSaveDataNameForFinding()
	{
		// xxxx.dat
		string fileName = FP_SaveFileNamePrefix + "*" + FP_SaveFileNameExt;
		return fileName;
	}

	/// <summary>
	/// Reads the ID back from a path, so fp_savedata_12.dat gives 12. Replace removes every
	/// occurrence of the prefix, and any parse failure, such as a name with extra text, gives -1.
	/// </summary>
	public static int GetSaveDataID(string path)
	{
		// ファイル名取得
		string fileName = Path.GetFileNameWithoutExtension(path);
		// 接頭辞削除
		string id = fileName.Replace(FP_SaveFileNamePrefix, string.Empty);
		// int型に変換できるか
		try
		{
			return int.Parse(id);
		}
		catch
		{
			return -1;
		}
	}

	// ロード
	public static bool Load_Steam(int save_data_id)
	{
		// current is replaced by the result even on failure, so a failed load leaves current null.
		string fileName = GetFPSaveDataName(save_data_id);
		current = Load_Steam(fileName);
		if (current == null)
		{
			return false;
		}
		return true;
	}

	// ロード
	public static FP_ProgressData Load_Steam(string fn)
	{

			// Any exception while opening or reading closes the stream and yields null, so a
			// missing file and an unreadable one are reported the same way.
			FileStream fs = null;
		try
		{
				fs = new FileStream(fn, FileMode.Open, FileAccess.Read);
				BinaryReader br = new BinaryReader(fs);

				FP_ProgressData progressData = FP_ProgressData_Load.Read_ProgressData(br);


				fs.Close();
			
			return progressData;
		}
		catch (System.Exception)
		{
			if (fs != null)
			{
				fs.Close();
			}
			return null;
		}
	}

	// セーブ
	public static bool Save_Steam(int save_data_id)
	{
		// The order of steps matters. The old file is backed up before FileMode.Create truncates
		// it, and SetSavedDate runs before the write so the new timestamp goes into the file. Any
		// exception closes the stream, lowers isSaving and returns false.
		isSaving = true;
		FileStream fs = null;
		FP_ProgressData info = GetCurrent();
		info.BackupSaveFile(save_data_id);
		
		string fileName = GetFPSaveDataName(save_data_id);
		
		try
		{
			// 書き込むファイルを開く。指定したファイルが存在しない場合はファイルを作成する。
			fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
			BinaryWriter br = new BinaryWriter(fs);

			info.SetSavedDate();

			FP_ProgressData_Save.Wrire_ProgressData(br, info);
			
			fs.Close();
		}
		catch (System.Exception)
		{
			if (fs != null)
			{
				fs.Close();
			}
			isSaving = false;
			return false;
		}
		isSaving = false;
		return true;
	}

	/// <summary>
	/// 指定したファイルを削除する
	/// </summary>
	/// <param name="save_data_id">セーブデータID</param>
	public static bool DeleteFile_Steam(int save_data_id)
	{
		// A missing file still gives true, because File.Delete does not throw when the file does
		// not exist; other errors give false.
		string fileName = GetFPSaveDataName(save_data_id);

		try
		{
			File.Delete(fileName);
			return true;
		}
		catch
		{
			return false;
		}
	}

	/// <summary>
	/// バックアップセーブ
	/// </summary>
	/// <param name="save_data_id"></param>
	public void BackupSaveFile(int save_data_id)
	{
		// save_data_id_dataVer.bak
		if (ver < SaveDataVer)
		{ 
			// Runs only for data whose ver is below SaveDataVer: slot 3 at version 1 is copied to
			// fp_savedata_3_1.bak beside the save, replacing any older copy. Any error, such as
			// there being no save file yet, is swallowed, and Save_Steam goes on.
			string fileName = FP_SaveFileNamePrefix + save_data_id.ToString() + "_" + ver.ToString() + ".bak";
			fileName = Application.persistentDataPath + "/" + fileName;
			try
			{
				if (File.Exists(fileName))
				{
					File.Delete(fileName);
				}
				File.Copy(GetFPSaveDataName(save_data_id), fileName);
			}
			catch
			{
			}
		}
	}
}
