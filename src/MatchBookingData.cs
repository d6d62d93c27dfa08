/*
 * Holds one show's booking (owning promotion, match kind and type, venue, hall scale, advertising,
 * ticket price, attendance and an ordered list of match cards) and derives scores, checks and
 * results from it. SetDefault fills the card list from the current progress data's default
 * settings and the player promotion's ring, referee and style. The card point sums from
 * Get_TotalCardPoint or Get_TotalCardPoint_Tournament feed CalcAttendance, which scales them by
 * popularity, advertising, ticket, broadcast and venue corrections. Tournament helpers read the
 * list as a fixed bracket: cards 0–3 are round one, 4–5 round two and 6 the final, and winners are
 * copied forward through NextMatchTbl and NextCornerTbl. Many methods read global state through
 * FP_ProgressData.GetCurrent(), so a current progress must be loaded before they are called.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatchBookingData
{
	/// <summary>
	/// Affinity gap (FP_MatchData.Check_Affinity) at which two wrestlers dislike each other.
	/// </summary>
	public enum AFFINITY
	{
		HATE = 100,
	}

	/// <summary>
	/// Indexed by the player promotion's country enum value in SetDefaultVenue, so the entry order
	/// must follow FP_Country's order.
	/// </summary>
	static FP_Venue[] DefVenueTbl = {
	 	FP_Venue.AMERICA_LOCAL,
		FP_Venue.JAPAN_LOCAL,
		FP_Venue.MEXICO_LOCAL,
		FP_Venue.EUROPE_LOCAL,
	};

    /// <summary>
    /// Indexed by a per-corner wrestler count in PresumeTagType: 0 gives Unknown, 1 Single, 2 Tag,
    /// 3 SixManTag, 4 EightManTag.
    /// </summary>
    static TagType[] TagTypeTbl = {
        TagType.Unknown,
        TagType.Single,
        TagType.Tag,
        TagType.SixManTag,
        TagType.EightManTag,
    };

	/// <summary>
	/// Index into current_data.orgList. CalcAttendance and Get_TotalCardPoint treat 0 as the
	/// player's promotion.
	/// </summary>
	public int	orgID;
	public FP_MatchKind		matchKind;
	public MatchType		matchType;
	public int				attendance;
    public FP_Venue			venue;
    public FP_VenueScale	venueScale;
    public ADVERTISE		advertise;
	/// <summary>
	/// Position of the card being played. The midstream average uses it as the count of cards
	/// already done, and tournament advancement uses it to find the winner's next slot.
	/// </summary>
	public int				currentMatchCardIdx;

	/// <summary>
	/// Price per ticket. It multiplies attendance in GetMatchSales and picks the ticket correction
	/// in CalcAttendance.
	/// </summary>
	public int				ticket;

	/// <summary>
	/// Ordered cards. For tournaments the position of a card is its bracket slot, so reordering or
	/// removing cards changes the bracket.
	/// </summary>
	public List<FP_MatchData>	matchList = new List<FP_MatchData>();

	public MatchBookingData()
	{
		// Sharing Clear means a new instance starts with the same defaults as a reset one.
		Clear();
	}

	public MatchBookingData Clone()
	{
		// Set builds a fresh list on the copy, so adding or removing cards on the copy leaves the
		// original's list unchanged.
		MatchBookingData p = new MatchBookingData();
		p.Set(this);
		return p;
	}

	public void Set(MatchBookingData org)
	{
		orgID = org.orgID;
		matchKind = org.matchKind;
		matchType = org.matchType;
		attendance = org.attendance;
		venue = org.venue;
		venueScale = org.venueScale;
		advertise = org.advertise;
		currentMatchCardIdx = org.currentMatchCardIdx;
		ticket = org.ticket;
		// A new list is assigned instead of clearing the old one, so a list object that another
		// instance may also hold is not emptied.
		matchList = new List<FP_MatchData>();
		foreach(FP_MatchData data in org.matchList)
		{
			matchList.Add(data.Clone());
		}
	}

	public void Clear()
	{
		orgID = 0;
		matchKind = FP_MatchKind.Unknown;
		matchType = MatchType.Normal;
		attendance = 0;
		venue = FP_Venue.JAPAN_CITY;
		venueScale = FP_VenueScale.Hall_S;
		advertise = ADVERTISE.NOTHING;
		currentMatchCardIdx = 0;
		ticket = 1000;
		// Empties the existing list in place, so any other holder of this list reference sees it
		// emptied too.
		matchList.Clear();
	}

	public void SetDefault(FP_MatchKind match_kind, MatchType match_type, int card_num = FP_CmnConst.MatchCardMax_Normal)
	{
        FP_ProgressData current_data = FP_ProgressData.GetCurrent();
		FP_OrgData player_org_data = current_data.Get_playerOrganization();

		// Clear resets matchKind and matchType, so they are assigned after it, and orgID 0 makes
		// this a player booking.
		Clear();
		orgID = 0;
		matchKind = match_kind;
		matchType = match_type;

		for (int i = 0; i < card_num; ++i)
		{
			FP_MatchData data = new FP_MatchData();
			// Normal shows read a per-type, per-card default from the 2D table, so card_num must
			// stay within its second dimension; other kinds reuse one default per type for every
			// card.
			if (matchKind == FP_MatchKind.Normal)
			{
				data.matchSetting.Set(current_data.defeultMatchSetting_Normal[(int)matchType, i]);
			}
			else
			{
				data.matchSetting.Set(current_data.defeultMatchSetting_Tournament[(int)matchType]);
			}	
			data.matchSetting.ringID = player_org_data.ring_id;
			data.matchSetting.RefereeID = player_org_data.defaultRefereeID;
			data.matchSetting.matchStyle = player_org_data.style; // 運営団体の試合スタイル
			matchList.Add(data);
		}

		// Runs last because Clear reset the venue to JAPAN_CITY.
		SetDefaultVenue();
	}

	public void SetDefaultVenue()
	{
		FP_ProgressData current_data = FP_ProgressData.GetCurrent();
		FP_OrgData player_org_data = current_data.Get_playerOrganization();

		venue = DefVenueTbl[(int)player_org_data.country];
	}

	public int Get_AverageEvaluation(bool midstream=false)
	{
		// Truncates toward zero, e.g. an average of 72.8 gives 72.
		return (int)Get_AverageEvaluation_float(midstream);
	}

	/// <summary>
	/// Normal shows average the first card_count cards, empty ones included. Other kinds average
	/// only cards won by a side with both corners filled, so draws, no-matches and byes are left
	/// out. With nothing counted the result is 0.
	/// </summary>
	public float Get_AverageEvaluation_float(bool midstream=false)
	{
		// 平均評価を返す

		int n = 0;
		float evaluation = 0.0f;
		if (matchKind == FP_MatchKind.Normal)
		{
			int card_count = 0;
			if (midstream)
			{
				// Example: currentMatchCardIdx 3 with evaluations 60, 70 and 80 gives 210 / 3 =
				// 70. The index must not exceed matchList.Count.
				card_count = currentMatchCardIdx; // カード進行中の場合は、全カードではなく現在まで消化したカードの分だけで評価する
			}
			else
			{
				card_count = matchList.Count;
			}
			if (card_count > 0)
			{
				for (int i = 0; i < card_count; ++i)
				{
					FP_MatchData match_data = matchList[i];
					n += match_data.matchEvaluation;
				}
				evaluation = (float)n / (float)card_count;
			}
		}
		else
		{
			int m = 0;
			for (int i = 0; i < matchList.Count; ++i)
			{
				FP_MatchData match_data = matchList[i];
				if (match_data.matchResult == FP_MatchResult.BlueWin || match_data.matchResult == FP_MatchResult.RedWin)
				{
					if (match_data.GetWrestlerNum(CornerSide.Blue) != 0 && match_data.GetWrestlerNum(CornerSide.Red) != 0)
					{
						n += match_data.matchEvaluation;
						++m;
					}
				}
			}
			if (m > 0)
			{
				evaluation = (float)n / (float)m;
			}
		}
		return evaluation;
	}

	/// <summary>
	/// Caps a card's point by its distance from the end of the card: the last card is capped at 80,
	/// the second-to-last at 70, down to 40 for the fifth from the end. Cards six or more from the
	/// end are not capped. Example: with six cards, card 0 is uncapped while card 1 is capped at
	/// 40.
	/// </summary>
	int Check_LimitPoint(int card_point, int match_num)
	{
		switch(matchList.Count-match_num)
		{
		case 1:
			if (card_point > 80)
			{
				card_point = 80;
			}
			break;
		case 2:
			if (card_point > 70)
			{
				card_point = 70;
			}
			break;
		case 3:
			if (card_point > 60)
			{
				card_point = 60;
			}
			break;
		case 4:
			if (card_point > 50)
			{
				card_point = 50;
			}
			break;
		case 5:
			if (card_point > 40)
			{
				card_point = 40;
			}
			break;
		}

		return card_point;
	}

	int Set_TitlePoint(int title_id, int card_point)
	{
		FP_ProgressData current_data = FP_ProgressData.GetCurrent();

		// Only -1 means no title; the card point comes back unchanged.
		if (title_id == -1)
		{
			return card_point;
		}

		FP_BeltData beltData = current_data.org_belt[title_id];
		FP_OrgData belt_org = current_data.orgList[beltData.originalOrgID];
		FP_Country country = FP_VenueDataMan.GetCountry(venue);
		// The rank of the belt's original promotion in the venue's country is added plus 1, so
		// even the lowest rank adds 1; rank index 2 adds 3.
		card_point += (int)FP_ProgressData.Get_Rank(belt_org.popularity[(int)country]) + 1;

		return card_point;
	}

	// 全カードのカードポイントを合計して返す
	public int Get_TotalCardPoint()
	{
		// Scores each card that has at least one wrestler, adjusts it, caps it by position and
		// adds it to the running total.
		FP_ProgressData current_data = FP_ProgressData.GetCurrent();
		FP_OrgData player_org_data = current_data.orgList[orgID];

		int total_point = 0;

		FP_Country country = FP_VenueDataMan.GetCountry(venue);

		for (int i = 0; i < matchList.Count; ++i)
		{
			FP_MatchData match_data = matchList[i];

			// A card with one filled corner is still scored; only a card with no wrestlers at all
			// is skipped.
			if (match_data.GetWrestlerNum(CornerSide.Blue) == 0 && match_data.GetWrestlerNum(CornerSide.Red) == 0)
			{ // 1人もいなかったら（空試合だったら）カードポイント加算対象外
				continue;
			}

			// Example trace: base 50, popularity gap gives 47, a weak-style entrant gives 45, and
			// on the second-to-last card the cap of 70 leaves 45 added.
			int card_point = match_data.Get_InitCardPoint(country, false);

			if (match_data.Check_PopularityDifference(country)) // 人気
			{
				card_point -= 3;
			}
			// style
			if (player_org_data.GetStyleRank(match_data.matchSetting.matchStyle) >= 3)
			{	// 弱
				card_point -= 6;
			}
			if (match_data.CheckWrestlers_WeakStyle())
			{	// 出場選手に弱スタイルがいる
				card_point -= 2;
			}
			// 大会
			int playerOrgID = 0;
			// The +3 applies only when this booking belongs to the player (0) or the
			// cross-promotion opponent, and only once OrgCompetitionSelected is set.
			if (orgID == current_data.crossPromotionOpponentOrg || orgID == playerOrgID)
			{	// 敵or味方団体が対抗戦or合同興行のときはプラス補正が効く
				if (current_data.CheckFlag(FP_ProgressFlag.OrgCompetitionSelected))
				{
					card_point += 3;
				}
			}

			// 加算
			total_point += Check_LimitPoint(card_point, i);
			// Set_TitlePoint receives the running total, so the title bonus is added after this
			// card's capped point and the position cap does not apply to it.
			total_point = Set_TitlePoint(match_data.title_id, total_point);
		}

		return total_point;
	}

	// 全カードのカードポイントを合計して返す
	public int Get_TotalCardPoint_Tournament(bool is_cpu_result)
	{
		// Scores only first-round cards with no position cap, no popularity penalty and no
		// competition bonus. A title bonus is added once, taken from card 0.
		FP_ProgressData current_data = FP_ProgressData.GetCurrent();
		FP_OrgData player_org_data = current_data.orgList[orgID];

		FP_Country country = FP_VenueDataMan.GetCountry(venue);

		int total_point = 0;
		int MAX_CARD_NUM = 4;
		if (is_cpu_result)
		{
			// CPU bookings take the first-round size from the point where entrants start
			// repeating; the player's side always uses 4.
			MAX_CARD_NUM = GetTournament1stRoundCardNum_LastMonth_CPU();
		}
		else
		{
			MAX_CARD_NUM = 4;
		}
		for (int i = 0; i < MAX_CARD_NUM; ++i)
		{ // 1回戦のみ見る
			// Stops early when fewer cards than MAX_CARD_NUM exist.
			if (i >= matchList.Count) break;
			FP_MatchData match_data = matchList[i];
			total_point += match_data.Get_InitCardPoint(country, false);
			if (player_org_data.GetStyleRank(match_data.matchSetting.matchStyle) >= 3)
			{	// 弱
				total_point -= 6;
			}
			if (match_data.CheckWrestlers_WeakStyle())
			{	// 出場選手に弱スタイルがいる
				total_point -= 2;
			}
		}
		int card_point = total_point;

		if (matchList.Count > 0)
		{ // タイトルは第一試合に
			card_point = Set_TitlePoint(matchList[0].title_id, total_point);
		}

		return card_point;
	}	

	// 出場人数
	public int Entry_WrestlerCount(bool tournament)
	{
		// Counts every non-Invalid entry slot, up to four per corner, across the first four cards
		// only.
		int count = 0;

		for (int card_idx = 0; card_idx < matchList.Count; ++card_idx)
		{
			if (card_idx >= 4) break; // 一回戦のみ数える

			for (CornerSide corner_side = CornerSide.Blue; corner_side < CornerSide.Max; ++ corner_side)
			{
				for (int entry_idx = 0; entry_idx < 4; ++entry_idx)
				{
					if (matchList[card_idx].corner[(int)corner_side, entry_idx].wrestlerID != WrestlerID.Invalid)
					{
						++count;
					}
				}
			}
		}

		return count;
	}

    public TagType PresumeTagType()
    {
        // The first non-empty corner sets the reference count. Any later non-empty corner with a
        // different count returns Mixed, and empty corners are ignored. Example: corners 2, 2, 0,
        // 2 give Tag, and 2, 2, 2, 1 give Mixed. With no entries at all first_num stays 0 and the
        // table gives Unknown.
        int first_num = 0;
        foreach (FP_MatchData match in matchList)
        {
            for (CornerSide side = CornerSide.Blue; side < CornerSide.Max; ++side)
            {
				int side_wrestler_num = match.GetWrestlerNum(side);
				if(side_wrestler_num > 0)
                {
					if (first_num <= 0)
						first_num = side_wrestler_num;
					else if (first_num != side_wrestler_num)
						return TagType.Mixed; // 最初と違う人数のコーナーがあったらmixed
				}
            }
        }
        // アサインが全くできていなかったらunknownを返す
        return TagTypeTbl[first_num];
    }

	// エントリーされた選手数ではなく、それぞれのコーナーにいずれかの選手がエントリーされたカード数を返す
	public int GetEntriedNum_EachConer()
    {
		// Each card adds 0, 1 or 2, one for each corner with at least one wrestler.
		int count = 0;

        foreach (FP_MatchData match in matchList)
        {
            for (CornerSide side = CornerSide.Blue; side < CornerSide.Max; ++side)
            {
                int side_wrestler_num = match.GetWrestlerNum(side);
                if (side_wrestler_num > 0)
                {
					++count;
                }
            }
        }

		return count;
    }

	// 興行を開催できるかチェックする
	public bool IsPossibleToHoldMatch()
    {
		if (matchKind == FP_MatchKind.Tournament)
		{ // １回戦に3コーナー分マッチが入っていればOK
            // Counts filled corners across all cards in the list, not just the first four, and
            // needs at least three.
            if (GetEntriedNum_EachConer() >= 3)
            {
                return true;
            }
		}
		else
		{
            // Any kind other than Tournament needs at least one card whose IsValid is true.
            bool possible = false;
			foreach(FP_MatchData matchData in matchList)
			{
				if (matchData.IsValid())
				{
					possible = true;
					break;
				}
			}
			return possible;
		}
		return false;
	}

	// 合併団体のカードを１枚以上組んでいるかチェック
	public bool IsPossibleToOppositionMatch()
	{
		int cnt = 0;
		foreach(FP_MatchData matchData in matchList)
		{
			if (matchData.IsValid())
			{
				cnt ++;
			}
		}
		// Needs exactly five valid cards; four or six both return false.
		if (cnt == 5)
		{
			return true;
		}
		return false;
	}

	// カード中に含まれているタイトル戦なし試合（シングルベルトのみ）の数を取得
	public int GetSingleTitleMatchNum_NormalMatch(int org_id)
	{
		// Reads the static current field directly instead of calling GetCurrent().
		FP_ProgressData current = FP_ProgressData.current;
		int count = 0;
		for (int cardIdx = 0; cardIdx < 10 && cardIdx < matchList.Count; ++ cardIdx)
		{ // 10枚以上カードを組めることはあり得ないので。。とりあえず現在の最大カード数である10枚で。
			if (matchList[cardIdx].title_id < 0)
            {
				continue;
            }
			FP_BeltData beltData = current.org_belt[matchList[cardIdx].title_id];
            // Cards are counted only when their belt has playerNum 0 and
            // GetOrg_SingleBeltBelonging returns org_id.
            if (beltData.data.playerNum != 0) // シングルベルトの方は数合わせのみ
            {
                continue;
            }
			if (beltData.GetOrg_SingleBeltBelonging() == org_id)
			{
				++count;
			}
		}

		return count;
	}

	// 試合にまだ組み込まれていない団体を取得します。順番は、カード数の多い順、組み込まれている試合カード数が同じ場合はランダム。
	public int Get_NotEntry_GroupID() // なしだと-1が返ってくる
	{
		FP_ProgressData current_data = FP_ProgressData.GetCurrent();
		FP_OrgData org_data = current_data.Get_playerOrganization();
		// One counter per group of the player's promotion. Entries whose wrestler has no group
		// (-1) are not counted.
		int[] orgmatchcount = new int[org_data.group.Count];

		// 既に組み込まれている試合カードをカウント。
		for (int i = 0; i < matchList.Count; ++i)
		{
			for (CornerSide cs = CornerSide.Blue; cs < CornerSide.Max; ++cs)
			{
				for (int j = 0; j < 4; ++j)
				{
					if (matchList[i].corner[(int)cs, j].wrestlerID == WrestlerID.Invalid)
                    {
						continue;
                    }
					// Counts wrestler entries rather than cards, so a four-man corner adds 4 to
					// its group.
					int group_id = matchList[i].Get_GroupID(org_data, matchList[i].corner[(int)cs, j].wrestlerID);
					if (group_id == -1)
                    {
						continue;
                    }
					orgmatchcount[group_id]++;
				}
			}
		}

		List<int> mincountGroupIdxList = new List<int>();
		// 未登録の団体を見つける
		for (int i = 1; i < orgmatchcount.Length; ++i)
		{
			// Starts at 1, so group 0 is never returned; only groups with zero entries are
			// candidates.
			if (orgmatchcount[i] != 0) continue;
			mincountGroupIdxList.Add(i);
		}
		// あったらランダムに返し、なかったら-1を返す
		if (mincountGroupIdxList.Count == 0) return -1;
		// Unity's integer Random.Range excludes the upper bound, so any index in the list can be
		// picked.
		int rn = Random.Range(0, mincountGroupIdxList.Count);
		return mincountGroupIdxList[rn];
	}

	public void Check_RentalWrestler()
	{
		// Only wrestlers renting to this promotion (state Renting and rental_id equal to orgID)
		// are checked. The first card a wrestler appears in sets the friendship change between
		// this promotion and the wrestler's own: +4 for an evaluation of 80 or more, -1 for 60 or
		// less, and none for 61–79. Evaluations should therefore be set before this runs.
		FP_ProgressData current_data = FP_ProgressData.GetCurrent();

		List<FP_WrestlerData> refuseWrestlerList = new List<FP_WrestlerData>();
		foreach (FP_WrestlerData data in current_data.wrestlerList)
		{
			if (data.state != FP_WrestlerState.Renting)
            {
				continue;
            }
			if (data.rental_id != orgID)
            {
				continue;
            }
			bool entryFlag = false;
			for (int i = 0; i < matchList.Count; ++i)
			{
				if (matchList[i].Check_EntryWrestler(data))
				{ // はせる信頼度を上げる。または下げる。
					int wrestler_org_id = current_data.GetWrestlerOrgID(data.wrestlerID);
					// A negative org id moves on to the next card, not the next wrestler, so
					// entryFlag stays false. The penalty loop below also skips negative ids, so
					// such a wrestler changes nothing.
					if (wrestler_org_id < 0)
                    {
						continue;
                    }
					if (matchList[i].matchEvaluation >= 80)
					{ // 高評価
						current_data.AddOrgFriendship(orgID, wrestler_org_id, 4);
					}
					if (matchList[i].matchEvaluation <= 60)
					{ // 低評価
						current_data.AddOrgFriendship(orgID, wrestler_org_id, -1);
					}
					entryFlag = true;
					break;
				}
			}
			if (!entryFlag)
			{
				refuseWrestlerList.Add(data);
			}
		}
		if (refuseWrestlerList.Count == 0)
        {
			return;
        }
		// よばれない選手がいれば、ペナルティで-2
		foreach (FP_WrestlerData data in refuseWrestlerList)
		{
			int wrestler_org_id = current_data.GetWrestlerOrgID(data.wrestlerID);
			if (wrestler_org_id < 0)
            {
				continue;
            }
			// Each rented wrestler who was not found in any card costs 2.
			current_data.AddOrgFriendship(orgID, wrestler_org_id, -2);
		}
	}

	// 指定した選手が試合にエントリーされているかをチェック
	public bool IsMatchEntry(WrestlerID wid)
	{
		foreach (FP_MatchData matchData in matchList)
		{
			// Only Blue and Red corners are searched.
			if (matchData.GetEntryIdx(CornerSide.Blue, wid) >= 0)
			{
				return true;
			}
			if (matchData.GetEntryIdx(CornerSide.Red, wid) >= 0)
			{
				return true;
			}
		}

		return false;
	}

	public bool IsSameMembers(int match0, CornerSide corner0, int match1, CornerSide corner1)
	{
		FP_ProgressData current_data = FP_ProgressData.GetCurrent();

		// Cards are read from the current progress's myMatchBookingData, not from this instance.
		FP_MatchData match0_data = current_data.myMatchBookingData.matchList[match0];
		FP_MatchData match1_data = current_data.myMatchBookingData.matchList[match1];

		for (int entry_idx = 0; entry_idx < 4; ++entry_idx)
		{ // ４人とも同じならば
			// Compared slot by slot, so the same wrestlers in a different order count as different
			// members.
			if (match0_data.corner[(int)corner0, entry_idx].wrestlerID != match1_data.corner[(int)corner1, entry_idx].wrestlerID)
			{
				return false;
			}
		}
		return true;
	}

	// 対戦カードの中から指定したカード・指定したサイドをのぞいたエントリー選手の配列を返す
	public WrestlerID[] GetMatchEntryWrestlerList_ExceptingSpecifiedCardAndSide(int card_idx, CornerSide side)
	{
		// If a wrestler appears in several corners they are listed once per appearance.
		List<WrestlerID> entry_list = new List<WrestlerID>();

		for (int card_idx_loop = 0; card_idx_loop < matchList.Count; ++card_idx_loop)
		{
			for (CornerSide corner_side = CornerSide.Blue; corner_side < CornerSide.Max; ++corner_side)
			{
				if (card_idx_loop == card_idx && corner_side == side) continue; // 指定カードの指定コーナー選手は除外する

				for (int entry_idx = 0; entry_idx < 4; ++entry_idx)
				{
					WrestlerID wrestler_id = matchList[card_idx_loop].corner[(int)corner_side, entry_idx].wrestlerID;
					if (wrestler_id == WrestlerID.Invalid)
						continue;
					entry_list.Add(wrestler_id);
				}
			}
		}

		return entry_list.ToArray();
	}


    public List<WrestlerID> GetEntriedWrestlerList()
    {
		// Builds a new list on each call, so callers may modify it freely.
		List<WrestlerID> entry_list = new List<WrestlerID>();

        for (int card_idx_loop = 0; card_idx_loop < matchList.Count; ++card_idx_loop)
        {
            for (CornerSide corner_side = CornerSide.Blue; corner_side < CornerSide.Max; ++corner_side)
            {
                for (int entry_idx = 0; entry_idx < 4; ++entry_idx)
                {
                    WrestlerID wrestler_id = matchList[card_idx_loop].corner[(int)corner_side, entry_idx].wrestlerID;
                    if (wrestler_id == WrestlerID.Invalid)
                        continue;
                    entry_list.Add(wrestler_id);
                }
            }
        }

		return entry_list;
    }

	public FP_CrossPromotionResult	GetCrossPromotionResult()
	{
		int[]	win_count = new int[2]{0, 0};
		foreach(FP_MatchData match_data in matchList)
		{
			if (match_data.matchResult == FP_MatchResult.Draw || match_data.matchResult == FP_MatchResult.NoMatch)
			{
				continue;
			}

			// The first Blue entry decides which side each corner stands for. If it belongs to
			// promoter 0, a BlueWin counts for the player; otherwise a BlueWin counts for the
			// opponent. Any other result that reaches here, including Unknown, credits the
			// opposite side.
			WrestlerID wrestler_id = match_data.corner[0, 0].wrestlerID;
			if (wrestler_id == WrestlerID.Invalid)
				continue;

			bool IsWrestlerBelongingToOrg = FP_ParamUtil.IsWrestlerBelongingToPromoter(wrestler_id, 0);
			if (IsWrestlerBelongingToOrg)
			{
				if (match_data.matchResult == FP_MatchResult.BlueWin)
				{
					++win_count[0];
				}
				else
				{
					++win_count[1];
				}
			}
			else
			{
				if (match_data.matchResult == FP_MatchResult.BlueWin)
				{
					++win_count[1];
				}
				else
				{
					++win_count[0];
				}
			}
		}

		// Equal counts, including zero decided matches, give Draw.
		if (win_count[0] == win_count[1])
		{
			return FP_CrossPromotionResult.Draw;
		}
		else if (win_count[0] > win_count[1])
		{
			return FP_CrossPromotionResult.PlayerWin;
		}
		else
		{
			return FP_CrossPromotionResult.CPUWin;
		}
	}

	// 全試合を消化したかどうかをチェックする
	public bool IsAllMatchesFinished()
	{
		if (matchKind == FP_MatchKind.Normal)
		{
			foreach(FP_MatchData match in matchList)
			{
				// A card left empty at booking is never played, so it does not keep the show open.
				if (match.matchResult == FP_MatchResult.Unknown && match.GetWrestlerNum(CornerSide.Blue) > 0)
				{ // 最後まで消化していない
					return false;
				}
			}
		}
		else
		{
			foreach(FP_MatchData match in matchList)
			{
				// Tournament cards stay open on Unknown or Draw, so a draw keeps the show
				// unfinished here, unlike in GetFinishedMatchNum.
				if (match.matchResult == FP_MatchResult.Unknown || match.matchResult == FP_MatchResult.Draw)
				{ // 最後まで消化していない
					return false;
				}
			}
		}

		return true;
	}

	// 既に決着した試合数
	// ドローは決着済とみなす
	public int GetFinishedMatchNum()
	{
		// NoMatch and Unknown results are not counted.
		int finish_count = 0;

	   	foreach(FP_MatchData match in matchList)
		{
			if (match.matchResult == FP_MatchResult.BlueWin || match.matchResult == FP_MatchResult.RedWin || match.matchResult == FP_MatchResult.Draw)
			{
				++finish_count;
			}
		}

		return finish_count;
	}

	// エントリーされていないカードを削除する
	// 結果を一時保存するときに使う
	public void RemoveBlankCards()
	{
		// Keeps order but shifts indexes, so currentMatchCardIdx and bracket positions no longer
		// refer to the same cards afterwards.
		List<FP_MatchData>	valid_match_list = new List<FP_MatchData>();

		foreach(FP_MatchData match_data in matchList)
		{
			if (!match_data.IsValid())
			{
				continue;
			}

			valid_match_list.Add(match_data);
		}

		matchList = valid_match_list;
	}

    public int GetMatchSales()
    {
        FP_Country venue_country = FP_VenueDataMan.GetCountry(venue);

        // 観客動員数×チケット平均単価
        int ticket_sales = ticket * attendance;

		return ticket_sales;
    }

	public bool IsQuarrelMatch()
	{
		foreach(FP_MatchData match_data in matchList)
		{
			if (match_data.IsQuarrelMatch())
			{
				return true;
			}
		}

		return false;
	}

	public int CalcAttendance(bool is_cpu = false, bool estimate = false)
	{
		// The result is the card points times a card-count factor times the adjusted popularity,
		// clamped at 0. It gains 10% for a quarrel card on player bookings and is then softly
		// capped by venue capacity.
		FP_ProgressData current_data = FP_ProgressData.GetCurrent();
		FP_Country venueCountry = FP_VenueDataMan.GetCountry(venue);
		
		// まずはnull参照対策
		if (current_data.orgList == null)
		{
			return 0;
		}

        FP_OrgData org_data = current_data.orgList[orgID];
		Rank	org_rank = FP_ProgressData.Get_Rank( org_data.popularity[(int)venueCountry] );
		FP_VenueParam		venue_param = FP_VenueDataMan.GetVenueParam(venue, venueScale);
		ADVERTISE_DATA	advertise_data = FP_AdvertiseDataMan.GetAdvertiseData(venue, advertise);
		FP_TicketParam		ticket_param = FP_TicketData.GetTicketParam(ticket);

		// カードポイント
		int total_card_point = 0;
		if (matchKind == FP_MatchKind.Normal)
		{
			total_card_point = Get_TotalCardPoint();
		}
		else
		{
			total_card_point = Get_TotalCardPoint_Tournament(is_cpu);
		}

		// Normal shows use (cards + 3) / 8, so 5 cards give 1.0; estimate counts only valid cards.
		// Tournaments use (entrants + 2) / 10, so 8 entrants give 1.0.
		float	card_num_correct = 0.0f;
		if (matchKind == FP_MatchKind.Normal)
		{
			// カード数
			if (estimate)
			{
				int cnt = 0;
				for (int i = 0; i < matchList.Count; ++i)
				{
					if (matchList[i].IsValid())
					{
						++cnt;
					}
				}
				card_num_correct = (float)cnt + 3;
			}
			else
			{
				card_num_correct = (float)matchList.Count + 3;
			}
			card_num_correct /= 8.0f;
		}
		else
		{
			// 出場選手数
			card_num_correct = (float)Entry_WrestlerCount(true) + 2;
			card_num_correct /= 10.0f;
		}
	
		float	player_org_popularity = org_data.popularity[(int)venueCountry];
		// 人気補正が１以下の時は１
		if (player_org_popularity < 1.0f) player_org_popularity = 1.0f;

		// [A]
		// (人気×倍率(1000人なら1倍、2000人なら1.33倍、3000人なら1.66倍、それ以上なら2倍))補正
		if (venue_param.venueScale <= FP_VenueScale.Hall_M)
		{
            // Halls up to Hall_M scale popularity by 2/3 and larger ones by 3/4, e.g. 60 becomes
            // 40 or 45.
            player_org_popularity *= 2.0f;
            player_org_popularity /= 3.0f;
		}
		else
		{
			player_org_popularity *= 3.0f;  
			player_org_popularity /= 4.0f;
		}
        
		// Indexed by org_rank, so the rank enum must have at most five values. Example:
		// advertising correction 20 at rank index 2 gives 40, so popularity is multiplied by 1.4.
		float[]	rank_correct = {1.0f, 1.5f, 2.0f, 2.5f, 3.0f};
		float correct = advertise_data.correct * rank_correct[(int)org_rank];

		player_org_popularity += (correct / 100.0f) * player_org_popularity;

		// The player's promotion uses the current difficulty's ticket correction.
		float	ticket_correct = ticket_param.correct[(int)current_data.difficulty];		// チケット価格補正
		if (orgID == 0)
        {
			player_org_popularity *= ticket_correct;
        }
		else
        {
			// Promotions other than the player's always use the Normal difficulty's ticket correction,
			// whatever the difficulty setting is.
			player_org_popularity *= ticket_param.correct[(int)FP_Difficulty.Normal]; // プレイヤー団体以外は、中難易度アツいのでとにかく動員大きくしておく
        }
		if (matchKind == FP_MatchKind.Tournament)
        {
			// Added after the ticket correction, so it is not scaled by it.
			player_org_popularity += 5; // 団体のスケールも見るのでスケール*1.5が大会では適用され過ぎなので、補正込みポイントを足す
        }

		if (venue == FP_Venue.JAPAN_LOCAL || venue == FP_Venue.AMERICA_LOCAL || venue == FP_Venue.MEXICO_LOCAL || venue == FP_Venue.EUROPE_LOCAL)
		{	// ローカル地域は-10%
			// The four LOCAL venues lose 10% of popularity.
			float mod = player_org_popularity * 0.1f;
			player_org_popularity -= mod;
		}

		// 放映局補正を取得
		FP_RegistBroadcast reg_broad = FP_ProgressData.GetCurrent().regist_broadcast[0]; // 主放送の数値を採用
		// Only broadcast slot 0 is used; an unknown id gives null and leaves popularity unchanged.
		int broad_id = reg_broad.BroadcastID;
		FP_BroadcastData broad_data = FP_BroadcastDataTable.GetBroadcastData(broad_id);
		if (broad_data != null)
		{
			float broad_rate = broad_data.GetAttendanceTablePar();
			player_org_popularity *= broad_rate;
		}

		float f = total_card_point * card_num_correct * player_org_popularity;
		if ( f < 0 )
		{
			f = 0;
		}

		// 対戦カードで同団体選手の対抗戦があるとき補正
		if (orgID == 0)
		{
			// Checks the current progress's myMatchBookingData rather than this instance, and only
			// for bookings with orgID 0.
			if (current_data.myMatchBookingData.IsQuarrelMatch())
			{
				f += (f * 0.1f);
			}
		}

		// Example over capacity: capacity 2000, f 3000 and factor 0.1 give 2000 + 300 = 2300. The
		// factor table is indexed by the venue enum value and has eight entries.
		if (f <= venue_param.capacity)
		{ // 容量内なら容量補正は何もない
			return (int)f;
		}
		else
		{ // 容量以上のとき
			float[] venue_correct = { 0.1f, 0.05f, 0.1f, 0.05f, 0.1f, 0.05f, 0.1f, 0.05f };
			float capacity_plus = venue_param.capacity + f * venue_correct[(int)venue];
			return (int)capacity_plus;
		}
	}

  /// <summary>
  /// Maps a bracket slot to where its winner goes: cards 0 and 1 go to card 4 Blue and Red, 2 and 3
  /// to card 5, and 4 and 5 to card 6. The final (6) gives -1 and Unknown.
  /// </summary>
  public static void GetNextMatchEntry(int match_idx, out int next_match, out CornerSide next_corner)
    {
        // 次の試合
        next_match = NextMatchTbl[match_idx];
        next_corner = NextCornerTbl[match_idx];
    }

    static int[] NextMatchTbl = {
        4,4,
        5,5,
        6,6,
        -1,
    };

    static CornerSide[] NextCornerTbl = {
        CornerSide.Blue,CornerSide.Red,
        CornerSide.Blue,CornerSide.Red,
        CornerSide.Blue,CornerSide.Red,
        CornerSide.Unknown,
    };

    public static void PrepareNextMatchCard_Tournament(FP_MatchResult match_result)
    {
        FP_ProgressData current_data = FP_ProgressData.GetCurrent();
        // Draw and Unknown results copy nothing, so the next slot keeps its current entries.
        if (match_result == FP_MatchResult.Draw || match_result == FP_MatchResult.Unknown)
        { }
        else
        {
			// 次の試合の枠に現在の試合の勝者をコピーする
            if (current_data.myMatchBookingData.currentMatchCardIdx < 6)
            {
                int next_match_idx;
                CornerSide next_corner;
                GetNextMatchEntry(current_data.myMatchBookingData.currentMatchCardIdx, out next_match_idx, out next_corner);

                CornerSide next_entry_corner;
                if (match_result == FP_MatchResult.BlueWin)
                {
                    // Only BlueWin picks Blue; any other result reaching here copies the Red
                    // corner.
                    next_entry_corner = CornerSide.Blue;
                }
                else
                {
                    next_entry_corner = CornerSide.Red;
                }

                for (int j = 0; j < 4; ++j)
                {
                    FP_WrestlerEntryData v1 = current_data.myMatchBookingData.matchList[current_data.myMatchBookingData.currentMatchCardIdx].corner[(int)next_entry_corner, j];
                    FP_WrestlerEntryData v2 = current_data.myMatchBookingData.matchList[next_match_idx].corner[(int)next_corner, j];
                    // Set copies into the existing entry objects of the next card, slot by slot
                    // for all four slots.
                    v2.Set(v1);
                }
            }
        }
    }

    // 開催中ラウンド数を取得
    public int GetCurrentTournamentRound()
    {
		// 終了したりNoマッチでない試合があれば調査
        for(int i = 0; i <= 6; i++)
        {
            // Scans cards 0–6 in order. The first card without BlueWin, RedWin or NoMatch (so
            // Unknown or Draw) gives its round: 0–3 give 1, 4–5 give 2, 6 gives 3. With every card
            // decided the result is 0. At least seven cards are needed.
            FP_MatchData matchData = matchList[i];
            if (matchData.matchResult != FP_MatchResult.BlueWin &&
				matchData.matchResult != FP_MatchResult.RedWin &&
				matchData.matchResult != FP_MatchResult.NoMatch)
            { // いまやっているトーナメント戦を検索
                if (i <= 3)
                    return 1;
                else if (i <= 5)
                    return 2;
                else if (i <= 6)
                    return 3;
			}
        }
        return 0;
    }

	// トーナメントの指定したラウンドにいる試合をindexで取得
	static int[,] MatchIdxEachRound = { // 開始,終了
		{ 0, 0 }, // トーナメント開始前 1
		{ 0, 3 }, // 1回戦 4
		{ 4, 5 }, // 2回戦 2
		{ 6, 6 }, // 決勝 1
	};
	
	public static void GetMatchIdxRange_SpecifiedTournamentRound(int round, out int top, out int bottom)
	{
		// round must be 0–3; round 0 maps to card 0 only.
		top = MatchIdxEachRound[round, 0];
		bottom = MatchIdxEachRound[round, 1];
	}

	// 全試合カードを消化する。反則試合で片一方の団体がエントリーできなかった場合に次戦から勝手に繰り上がるように。第1～第3回戦で起こることがある。
	public void ProcessWinByDefault(int round)
	{
		int top, bot;
		// Cards with both corners filled are left untouched. A card with both corners empty
		// becomes NoMatch, and a card with one empty corner is won by the other side, whose
		// entries are copied forward.
		GetMatchIdxRange_SpecifiedTournamentRound(round, out top, out bot);
		for (int i = top; i <= bot; ++ i)
		{
			FP_MatchData matchData = matchList[i];
			int blueCnt = matchData.GetWrestlerNum(CornerSide.Blue);
			int redCnt = matchData.GetWrestlerNum(CornerSide.Red);

			if (blueCnt == 0 || redCnt == 0)
			{	// どちらかが0人なのを検索
				if (blueCnt == 0 && redCnt == 0)
                {
					matchData.matchResult = FP_MatchResult.NoMatch; // 空カード扱いに
				}
				else
				{	// 片一方が0人なら次戦に進める
					int next_match_idx;
					CornerSide next_corner;
					GetNextMatchEntry(i, out next_match_idx, out next_corner);
					CornerSide next_entry_corner;
					if (blueCnt == 0)
					{
						matchData.matchResult = FP_MatchResult.RedWin;
						next_entry_corner = CornerSide.Red;
					}
					else
					{
						matchData.matchResult = FP_MatchResult.BlueWin;
						next_entry_corner = CornerSide.Blue;
					}

					// The final's next index is -1, so a walkover there only records the result.
					if (next_match_idx >= 0)
					{
						FP_MatchData next_match_data = matchList[next_match_idx];
						for (int j = 0; j < 4; ++j)
						{
							FP_WrestlerEntryData v1 = matchData.corner[(int)next_entry_corner, j];
							FP_WrestlerEntryData v2 = next_match_data.corner[(int)next_corner, j];
							v2.Set(v1);
						}
					}
				}
			}
		}
	}


	// CPUのときの1回戦の試合数を取得
	public int GetTournament1stRoundCardNum_LastMonth_CPU()
	{
		// 1回戦は大概12試合以上組まれているが、そのうち参加選手が重複しているマッチの直前までを1回戦とみなす。
		// 1回戦以降は何戦目だろうが参加選手が重複することはあり得ない、と保証されているようだ。過去のプランナーの人がこう作ってる。
		int MAX_CARD_NUM = matchList.Count;
		// At most the first four cards are examined.
		if (MAX_CARD_NUM > 4) MAX_CARD_NUM = 4; // バグチェック防止
		List<WrestlerID> wrestlerCardList = new List<WrestlerID>();
		int cardIdx = 0; // index + 1がカード数
		for (; cardIdx < MAX_CARD_NUM; ++cardIdx)
		{ // 1回戦のみ見る
			FP_MatchData match_data = matchList[cardIdx];
			for (CornerSide cs = CornerSide.Blue; cs < CornerSide.Max; ++cs)
			{
				for (int j = 0; j < 4; ++j)
				{
					WrestlerID wrestlerID = match_data.corner[(int)cs, j].wrestlerID;
					if (wrestlerID == WrestlerID.Invalid)
						continue;
					if (wrestlerCardList.IndexOf(wrestlerID) >= 0)
					{
						// Returns the index of the first card that repeats a wrestler from an
						// earlier card or from earlier in the same card. That index equals the
						// number of cards before it, e.g. a repeat in card 2 gives 2. Without
						// repeats the result is min(Count, 4).
						return cardIdx; // i番目ではなくi+1番目の重複したマッチが入る。だからこれはrange-1番目までのカードが1回戦を構成しているa[0]-a[range-1]ということ。
					}
					wrestlerCardList.Add(wrestlerID);
				}
			}
		}
		return cardIdx;
	}


	// コーナーの選手を交換する
	public void SwapEntry(int card0, CornerSide side0, int card1, CornerSide side1)
	{
		// Card indexes past the end return without swapping anything.
		if (card0 >= matchList.Count)
		{
			return;
		}
		if (card1 >= matchList.Count)
		{
			return;
		}

		FP_MatchData match_data_0 = matchList[card0];
		FP_MatchData match_data_1 = matchList[card1];

		for (int entry_idx = 0; entry_idx < 4; ++entry_idx)
		{
			FP_WrestlerEntryData w0 = match_data_0.corner[(int)side0, entry_idx];
			FP_WrestlerEntryData w1 = match_data_1.corner[(int)side1, entry_idx];
			// The copy is taken first because w0.Set(w1) overwrites w0 in place; without it w1
			// would get back its own values.
			FP_WrestlerEntryData t = w0.Clone();
			w0.Set(w1);
			w1.Set(t);
		}
	}
}
