/*
 * Holds one match card: its settings, four entry slots per corner, the result, an evaluation score
 * and a title id. Most methods walk the corner grid, skip empty slots, and look each wrestler up
 * in the current FP_ProgressData or in DataBase to check the card (counts, tag size, weight class,
 * title eligibility) or to total popularity and similar values. CalcMatchEvaluation sets
 * matchEvaluation from a random base plus corrections for the matchup. Update_WrestlerData then
 * reads matchResult and matchEvaluation, so both should be set before it runs. RemoveEntry shifts
 * the remaining entries forward, so filled slots stay at the front of a corner.
 */
using System.Collections.Generic;
using UnityEngine;

public class FP_MatchData {

	public FP_CustomMatchSetting	matchSetting;
	/// <summary>
	/// Indexed as [corner side, slot]: the first index comes from the CornerSide value and the
	/// second is a slot from 0 to 3. A slot whose wrestlerID is Invalid is empty.
	/// </summary>
	public FP_WrestlerEntryData[,]	corner;
	public FP_MatchResult			matchResult;
	public int						matchEvaluation;
	/// <summary>
	/// The constructor sets this to -1. IsValidTitleMatch and GetChampionNum treat a negative id as
	/// no belt.
	/// </summary>
	public int						title_id;

	/// <summary>
	/// Pairs a wrestler's rank with that wrestler's top style, so Get_Style_Correction can sort a
	/// corner by rank.
	/// </summary>
	public class	Style_Sort {
		public RankEnum			rank;
		public FP_MatchStyle	style;

		public Style_Sort( RankEnum rank, FP_MatchStyle style ) {
			this.rank  = rank;
			this.style = style;
		}
	}

	/// <summary>
	/// Builds a card in which every slot of both corners holds a cleared entry, so later code can
	/// read corner[i, j] without null checks.
	/// </summary>
	public FP_MatchData() {
		this.matchSetting = new FP_CustomMatchSetting();

		corner = new FP_WrestlerEntryData[ (int)CornerSide.Num, 4 ];
		
		for( int i = 0; i < (int)CornerSide.Num; i++ ) {
			for (int j = 0; j < 4; j++) {
				corner[ i, j ] = new FP_WrestlerEntryData();
				corner[ i, j ].Clear();
			}
		}

		matchResult     = FP_MatchResult.Unknown;
		matchEvaluation = 0;
		title_id		= -1;
	}

	/// <summary>
	/// Creates a fresh instance so that every slot exists, then copies this card into it with Set.
	/// </summary>
	public FP_MatchData Clone() {
		FP_MatchData data = new FP_MatchData();

		data.Set( this );

		return( data );
	}

	/// <summary>
	/// Gives each slot a Clone of the source entry instead of assigning the source's entry to this
	/// card.
	/// </summary>
	public void Set( FP_MatchData org ) {
		matchSetting.Set( org.matchSetting );

		for( int i = 0; i < (int)CornerSide.Num; i++ ) {
			for (int j = 0; j < 4; j++) {
				corner[ i, j ] = org.corner[ i, j ].Clone();
			}
		}

		this.matchResult     = org.matchResult;
		this.matchEvaluation = org.matchEvaluation;
		this.title_id		 = org.title_id;
	}

	public void ClearEntry() {
		for( int i = 0; i < (int)CornerSide.Num; i++ ) {
			for (int j = 0; j < 4; j++) {
				corner[ i, j ].Clear();
			}
		}
	}
	public void ClearEntry( CornerSide side ) {
		for( int i = 0; i < 4; i++ ) {
			corner[ (int)side, i ].Clear();
		}
	}
	/// <summary>
	/// Counts only filled slots in each corner, so a single match means exactly one filled slot in
	/// each corner.
	/// </summary>
	public bool IsSingleMatch() {
		int		b_cnt = GetWrestlerNum( CornerSide.Blue );
		int		r_cnt = GetWrestlerNum( CornerSide.Red );

		if( r_cnt == 1 && b_cnt == 1 ) {
			return( true );
		}

		return( false );
	}
	/// <summary>
	/// Sums one value per corner. Each corner's value is the mean of (country popularity / 3 +
	/// charisma), rounded up. The division is integer division, so popularity 50 with charisma 4
	/// gives 16 + 4 = 20, and 31 with 2 gives 10 + 2 = 12. The mean of those two is 16, which is
	/// added as 16. An empty corner adds nothing.
	/// </summary>
	public int Get_InitCardPoint( FP_Country	country, bool flg = false ) {
		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();
		int					point	     = 0;

		//各コーナーの人気度
		for( int i = 0; i < (int)CornerSide.Num; i++ ) {
			int count = 0;
			float	pop = 0;

			for( int j = 0; j < 4; j++ ) {
				FP_WrestlerEntryData data = corner[ i, j ];

				if( data.wrestlerID == WrestlerID.Invalid ) {
					continue;
				}

				FP_WrestlerData	walData = progressData.GetFPWrestlerData( data.wrestlerID );

				// Popularity is an integer here, so the division by 3 truncates before charisma is
				// added.
				pop += ( walData.popularity[ (int)country ] / 3 + FP_ParamUtil.GetCharisma( walData.wrestlerID ) );
				count++;
			}
			if( count > 0 ) {
				pop /= (float)count;
				point += Mathf.CeilToInt( pop );
			}
		}
		return( point );
	}
	/// <summary>
	/// Raw sum of every entered wrestler's popularity in the given country, across both corners.
	/// </summary>
	public int GetTotalPopularity( FP_Country country ) {
		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();
		int					pop = 0;

		for( int i = 0; i < (int)CornerSide.Num; i++ ) {
			for( int j = 0; j < 4; j++ ) {
				WrestlerID	wid = corner[ i, j ].wrestlerID;

				if( wid == WrestlerID.Invalid ) {
					continue;
				}

				FP_WrestlerData	walData = progressData.GetFPWrestlerData( wid );

				pop += walData.popularity[ (int)country ];
			}
		}
		return( pop );
	}
	/// <summary>
	/// Like GetTotalPopularity, but adds each wrestler's GetAveragePopularity instead of one
	/// country's value.
	/// </summary>
	public int GetTotalAveragePopularity() {
		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();
		int					pop          = 0;

		for( int i = 0; i < (int)CornerSide.Num; i++ ) {
			for( int j = 0; j < 4; j++ ) {
				WrestlerID	wid = corner[ i, j ].wrestlerID;

				if( wid == WrestlerID.Invalid ) {
					continue;
				}

				FP_WrestlerData	walData = progressData.GetFPWrestlerData( wid );

				pop += walData.GetAveragePopularity();
			}
		}
		return( pop );
	}
	/// <summary>
	/// Turns each corner's mean country popularity, rounded up, into a Rank. It returns true when
	/// the two ranks are two or more steps apart. An empty corner is ranked from a popularity of 0.
	/// </summary>
	public bool Check_PopularityDifference( FP_Country	country ) {
		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();
		Rank[]				ranking      = new Rank[ 2 ];

		// 人気度のレートを取る
		for( int i = 0; i < (int)CornerSide.Num; i++ ) {
			int count = 0;
			float	pop = 0;

			for( int j = 0; j < 4; j++ ) {
				FP_WrestlerEntryData data = corner[ i, j ];

				if( data.wrestlerID == WrestlerID.Invalid ) {
					continue;
				}

				FP_WrestlerData	walData = progressData.GetFPWrestlerData( data.wrestlerID );

				pop += walData.popularity[ (int)country ];
				count++;
			}
			if( count > 0 ) {
				pop /= count;
			}
			// ranking[0] belongs to Blue and ranking[1] to Red, because i follows the CornerSide
			// order.
			ranking[ i ] = FP_ProgressData.Get_Rank( Mathf.CeilToInt( pop ) );
		}

		// 差があまりにもある場合は試合を作らない
		int differ = ( (int)ranking[ 0 ] - (int)ranking[ 1 ] );

		if( Mathf.Abs( differ ) >= 2 ) {
			return( true );
		}

		return( false );
	}
	/// <summary>
	/// Only the first slot of each corner is read, which holds the lone wrestler when entries are
	/// packed.
	/// </summary>
	public bool	CheckWrestlers_WeakStyle() {
		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();

		// 一試合で2コーナー以外で試合を組む事はないが一応
		if( !IsSingleMatch() ) {
			return( false );
		}

		for( int i = 0; i < (int)CornerSide.Num; i++ ) {
			FP_WrestlerEntryData	data = corner[ i, 0 ];
			WrestlerID				wid  = data.wrestlerID;

			if( wid == WrestlerID.Invalid ) {
				return( false );
			}

			FP_WrestlerData			walData = progressData.GetFPWrestlerData( wid );

			// GetStyleRank gives where the current match style sits in this wrestler's style
			// order. The check below treats 3 or more as weak.
			int	rank = walData.GetStyleRank( matchSetting.matchStyle );

			// 苦手なスタイル(3位以下相当)になっている場合
			if( rank >= 3 ) {
				return( true );
			}
		}

		return( false );
	}
	/// <summary>
	/// Adds up the edit-point sum of every entered wrestler, using parameters with facility effects
	/// applied. It then passes Red's percentage share to CheckProbability, and Red wins when that
	/// returns true. Example: Blue totals 300 and Red totals 100, so the ratio is 25.
	/// </summary>
	public CornerSide	Get_WinCorner( int org_id ) {
		float[]		point = new float[ 2 ];

		//プレイヤーのポイント計算
		for( int i = 0; i < (int)CornerSide.Num; i++ ) {
			for( int j = 0; j < 4; j++ ) {
				FP_WrestlerEntryData data = corner[ i, j ];

				if( data.wrestlerID == WrestlerID.Invalid ) {
					continue;
				}
				WrestlerParam walParam = FacilityData.GetWrestlerParam_AppliedFacilityEffects( data.wrestlerID );

				point[ i ] += EditPointTbl.CalcEditPointSum( walParam );
			}
		}

		float		total = point[0] + point[1];
		// The ratio is truncated to an int when it is passed on, so a share of 33.9 becomes 33.
		float		ratio = ( point[ 1 ] / total ) * 100f;

		if( FP_ProgressData.CheckProbability( (int)ratio ) ) {
			return( CornerSide.Red );
		}

		return( CornerSide.Blue );
	}
	/// <summary>
	/// Returns true as soon as any other wrestler in corner c has an affinity_id outside affinity ±
	/// difference. Empty slots and wid itself are skipped. Example: affinity 50 with difference 100
	/// accepts teammates from -50 to 150.
	/// </summary>
	public bool Check_Affinity( CornerSide c, WrestlerID wid, int difference ) {
		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();
		int					affinity = progressData.GetFPWrestlerData( wid ).affinity_id;

		for( int i = 0; i < 4; i++ ) {
			if( corner[ (int)c, i ].wrestlerID == WrestlerID.Invalid ) {
				continue;
			}
			if( corner[ (int)c, i ].wrestlerID == wid ) {
				continue;
			}
			FP_WrestlerData	data = progressData.GetFPWrestlerData( corner[ (int)c, i ].wrestlerID );
			if( data.affinity_id < ( affinity - difference ) ) {
				return( true );
			}
			if( data.affinity_id > ( affinity + difference ) ) {
				return( true );
			}
		}
		
		return( false );
	}
	/// <summary>
	/// Mean popularity of corner c in the given country, rounded to the nearest int with
	/// Mathf.RoundToInt, then mapped to a Rank.
	/// </summary>
	public Rank	Get_HostCountryPopularityRank( CornerSide c, FP_Country country ) {
		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();
		int					diff         = 0;
		float				pop          = 0;

		for( int i = 0; i < 4; i++ ) {
			if( corner[ (int)c, i ].wrestlerID == WrestlerID.Invalid ) {
				continue;
			}
			FP_WrestlerData	data = progressData.GetFPWrestlerData( corner[ (int)c, i ].wrestlerID );
			pop += data.popularity[ (int)country ];
			diff++;
		}
		pop  /=  diff;
		int roundPop = Mathf.RoundToInt( pop );
		return( FP_ProgressData.Get_Rank( roundPop ) );
	}
	public int	GetWrestlerNum( CornerSide c ) {
		int		cnt = 0;
		for( int i = 0; i < 4; i++ ) {
			if( this.corner[ (int)c, i ].wrestlerID != WrestlerID.Invalid ) {
				cnt++;
			}
		}
		return( cnt );
	}
	/// <summary>
	/// Blue's entries come first, then Red's, each in slot order.
	/// </summary>
	public List<WrestlerID>		GetEntriedWrestlerList() {
		List<WrestlerID>	wlist = new List<WrestlerID>();

		for( CornerSide c = CornerSide.Blue; c < CornerSide.Num; c++ ) {
			for( int i = 0; i < 4; i++ ) {
				if( corner[ (int)c, i ].wrestlerID == WrestlerID.Invalid ) {
					continue;
				}
				wlist.Add( corner[ (int)c, i ].wrestlerID );
			}
		}
		return( wlist );
	}
	public WrestlerID[]	GetWrestlerIDList( CornerSide side ) {
		List<WrestlerID>	wlist = new List<WrestlerID>();

		for( int i = 0; i < 4; i++ ) {
			FP_WrestlerEntryData data = corner[ (int)side, i ];
			if( data.wrestlerID == WrestlerID.Invalid ) {
				continue;
			}
			wlist.Add( data.wrestlerID );
		}

		return( wlist.ToArray() );
	}
	/// <summary>
	/// Removes wid from whichever corner holds it. Each corner call returns early when wid is not
	/// found.
	/// </summary>
	public void	RemoveEntry( WrestlerID wid ) {
		RemoveEntry( CornerSide.Blue, wid );
		RemoveEntry( CornerSide.Red, wid );
	}
	/// <summary>
	/// Returns true when both corners hold the same number of wrestlers, which includes the case
	/// where both are empty.
	/// </summary>
	public bool	IsConsistentEntry() {
		int	blue_num = GetWrestlerNum( CornerSide.Blue );
		int	red_num  = GetWrestlerNum( CornerSide.Red );

		if( blue_num == 0 && red_num == 0 ) {
			return( true );
		}

		if( blue_num != red_num ) {
			return( false );
		}
		return( true );
	}
	/// <summary>
	/// A card is playable only when each corner has at least one wrestler. Equal counts are not
	/// required here.
	/// </summary>
	public bool IsValid() {
		int	blue_num = GetWrestlerNum( CornerSide.Blue );
		int	red_num  = GetWrestlerNum( CornerSide.Red );

		if( blue_num == 0 || red_num == 0 ) {
			return( false );
		}
		return( true );
	}
	/// <summary>
	/// The corner's filled-slot count must equal the entry count that TitleMatch_Data gives for the
	/// tag type.
	/// </summary>
	public bool IsMatchTagType( CornerSide corner, TagType tag ) {
		int		entry_num = TitleMatch_Data.GetTagEntryNum( tag );

		if( GetWrestlerNum( corner ) != entry_num ) {
			return( false );
		}

		return( true );
	}
	/// <summary>
	/// Returns false only when the target class is Junior and the corner holds a Heavy wrestler.
	/// Wrestlers with no DataBase parameters are ignored.
	/// </summary>
	public bool IsMatchWeightClass( CornerSide cn, WeightClassEnum wc ) {
		for( int j = 0; j < 4; j++ ) {
			FP_WrestlerEntryData		data = corner[ (int)cn, j ];

			if( data.wrestlerID == WrestlerID.Invalid ) {
				continue;
			}

			WrestlerParam	param = DataBase.GetWrestlerParam( data.wrestlerID );

			if( param == null ) {
				continue;
			}

			if( param.weightClass == WeightClassEnum.Heavy && wc == WeightClassEnum.Junior ) {
				return( false );
			}
		}

		return( true );
	}
	/// <summary>
	/// Out-of-range title ids return 0 instead of indexing org_belt.
	/// </summary>
	public int	GetChampionNum( int tid, CornerSide side ) {
		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();
		if( tid < 0 || tid >= progressData.org_belt.Count ) {
			return( 0 );
		}

		FP_BeltData		belt_data = progressData.org_belt[ tid ];

		int	cnt = 0;
		for( int j = 0; j < 4; j++ ) {
			WrestlerID wid = corner[ (int)side, j ].wrestlerID;

			if( wid == WrestlerID.Invalid ) {
				continue;
			}

			if( belt_data.data.IsOneOfCurrentChampion( wid ) ) {
				cnt++;
			}
		}

		return( cnt );
	}
	/// <summary>
	/// A negative tid means a non-title match and is always accepted. For a title, both corners
	/// must first match the belt's player count. A corner with no current champion must then also
	/// pass the belt's weight-class check.
	/// </summary>
	public bool IsValidTitleMatch( int tid ) {
		if( tid < 0 ) {
			return( true );
		}

		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();

		FP_BeltData		belt_data = progressData.org_belt[ tid ];

		for( CornerSide cn = CornerSide.Blue; cn < CornerSide.Num; cn++ ) {

			if( !IsMatchTagType( cn, belt_data.data.playerNum ) ) {
				return( false );
			}

			if( GetChampionNum( tid, cn ) <= 0 ) {
				// チャンプがいない場合は重量級の相手は不可
				if( !IsMatchWeightClass( cn, belt_data.data.weightClass ) ) {
					return( false );
				}
			}
		}

		return( true );
	}
	/// <summary>
	/// Returns the group shared by every wrestler in the winning (or losing) corner, or -1 for a
	/// draw or mixed groups. Each entry's group is compared with the group of the entries before it.
	/// </summary>
	public int	Get_Check_GroupID( bool win_side ) {
		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();
		if( this.matchResult == FP_MatchResult.Draw ) {
			return( -1 );
		}

		CornerSide		checkCorner = CornerSide.Blue;
		if( win_side ) {
			if( this.matchResult == FP_MatchResult.BlueWin ) {
				checkCorner = CornerSide.Blue;
			} else {
				checkCorner = CornerSide.Red;
			}
		} else {
			if( this.matchResult == FP_MatchResult.BlueWin ) {
				checkCorner = CornerSide.Red;
			} else {
				checkCorner = CornerSide.Blue;
			}
		}
		FP_OrgData		myOrg = progressData.Get_playerOrganization();

		// first lets the first entered wrestler set groupID, so an empty slot in front does not
		// take part in the comparison.
		int	groupID = 0;
		int	grID    = 0;
		bool	first   = true;
		for( int i = 0; i < 4; i++ ) {
			WrestlerID	wid = corner[ (int)checkCorner, i ].wrestlerID;

			if( wid == WrestlerID.Invalid ) {
				continue;
			}
			grID    = Get_GroupID( myOrg, wid );
			if( !first && groupID != grID ) {
				return( -1 );
			}
			groupID = grID;
			first   = false;
		}
		return( groupID );
	}
	/// <summary>
	/// Returns the index of the first group in the organization that lists the wrestler, or -1 when
	/// no group does.
	/// </summary>
	public int	Get_GroupID( FP_OrgData org, WrestlerID wrestlerID ) {
		for( int i = 0; i < org.group.Count; i++ ) {
			foreach( WrestlerID wid in org.group[ i ].wrestler ) {
				if( wrestlerID != wid ) {
					continue;
				}
				return( i );
			}
		}
		return( -1 );
	}
	/// <summary>
	/// Returns true whenever the wrestler is entered in either corner. As a side effect, it lowers
	/// friendship once when Check_Affinity finds a teammate more than 100 affinity away.
	/// </summary>
	public bool	Check_EntryWrestler( FP_WrestlerData w_data ) {
		for( int i = 0; i < (int)CornerSide.Num; i++ ) {
			for( int j = 0; j < 4; j++ ) {
				FP_WrestlerEntryData		data = corner[ i, j ];

				if( data.wrestlerID != w_data.wrestlerID ) {
					continue;
				}

				if( Check_Affinity( (CornerSide)i, w_data.wrestlerID, 100 ) ) {
					Decrease_FrindShip( w_data );
				}

				return( true );
			}
		}
		return( false );
	}
	/// <summary>
	/// Changes friendship only when the wrestler has a rental_id and currently belongs to an
	/// organization, both non-negative. It then takes one point off between those two.
	/// </summary>
	private void Decrease_FrindShip( FP_WrestlerData w_data ) {
		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();
		int		now_orgID = progressData.GetWrestlerOrgID( w_data.wrestlerID );

		if( w_data.rental_id >= 0 && now_orgID >= 0 ) {
			progressData.AddOrgFriendship( w_data.rental_id, now_orgID, -1 );
		}
	}
	/// <summary>
	/// Applies one match's outcome to every entered wrestler. It first ranks each corner by mean
	/// country popularity, truncated, and detects whether any Blue and Red pair belongs to
	/// different organizations. It then changes popularity by result, rank gap, cross-organization
	/// bonus, charisma, evaluation and title. For match_org_id 0 it also shifts style leanings.
	/// Each wrestler gains trust as well.
	/// </summary>
	public void	Update_WrestlerData( int match_org_id, FP_Country country, bool is_title_match ) {
		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();
		Rank[]				ranking      = new Rank[ 2 ];

		// 各コーナーの平均人気ランク
		for( CornerSide c = CornerSide.Blue; c < CornerSide.Num; c++ ) {
			float	pop = 0f;

			for( int i = 0; i < 4; i++ ) {
				WrestlerID	wid = corner[ (int)c, i ].wrestlerID;

				if( wid == WrestlerID.Invalid ) {
					continue;
				}

				FP_WrestlerData	walData = progressData.GetFPWrestlerData( wid );

				pop += walData.popularity[ (int)country ];
			}
			// The sum is divided by the corner's filled-slot count, so the rank uses an average,
			// and the int cast below truncates it.
			pop /= GetWrestlerNum( c );
			ranking[ (int)c ] = FP_ProgressData.Get_Rank( (int)pop );
		}

		// These are set only for a BlueWin or RedWin result. The win and lose branches below
		// compare each corner against them.
		CornerSide	winCorner  = CornerSide.Unknown;
		CornerSide	loseCorner = CornerSide.Unknown;

		if( this.matchResult == FP_MatchResult.BlueWin ) {
			winCorner  = CornerSide.Blue;
			loseCorner = CornerSide.Red;
		} else if( this.matchResult == FP_MatchResult.RedWin ) {
			winCorner  = CornerSide.Red;
			loseCorner = CornerSide.Blue;
		}

		// 他団体の選手との対戦か
		bool	otherOrgMatch = false;

		// Compares each Blue wrestler's organization with each Red wrestler's, and stops at the
		// first pair that differs.
		for( int i = 0; i < 4; i++ ) {
			if( corner[ 0, i ].wrestlerID == WrestlerID.Invalid ) {
				continue;
			}
			int	blueOrgID = progressData.GetWrestlerOrgID( corner[ 0, i ].wrestlerID );

			for( int j = 0; j < 4; j++ ) {
				if( corner[ 1, j ].wrestlerID == WrestlerID.Invalid ) {
					continue;
				}
				int	redOrgID = progressData.GetWrestlerOrgID( corner[ 1, j ].wrestlerID );

				if( blueOrgID == redOrgID ) {
					continue;
				}
				otherOrgMatch = true;
				break;
			}
			if( otherOrgMatch ) {
				break;
			}
		}

		for( CornerSide c = CornerSide.Blue; c < CornerSide.Num; c++ ) {
			for( int i = 0; i < 4; i++ ) {
				WrestlerID	wid = corner[ (int)c, i ].wrestlerID;

				if( wid == WrestlerID.Invalid ) {
					continue;
				}

				FP_WrestlerData	walData = progressData.GetFPWrestlerData( wid );
				// Equals charisma / 3 rounded up for non-negative charisma: charisma 4 gives 6 / 3
				// = 2, and charisma 3 gives 5 / 3 = 1.
				int				charismaPoint = ( FP_ParamUtil.GetCharisma( wid ) + 2 ) / 3;

				if( c == winCorner ) {
					// The winner gets the extra point only when its corner's rank value is lower
					// than the loser's.
					if( (int)ranking[ (int)winCorner ] < (int)ranking[ (int)loseCorner ] ) {
						walData.Add_Popularity( country, 1, false );
					}
					if( otherOrgMatch ) {
						walData.Add_Popularity( country, 2, false );
					}
					walData.Add_Popularity( country, charismaPoint, false );
				} else if( c == loseCorner ) {
					// The mirror test: the loser loses a point only when its rank value is higher
					// than the winner's.
					if( (int)ranking[ (int)loseCorner ] > (int)ranking[ (int)winCorner ] ) {
						walData.Add_Popularity( country, -1, false );
					}
					if( otherOrgMatch ) {
						walData.Add_Popularity( country, -2, false );
					}
					walData.Add_Popularity( country, -charismaPoint, false );
				}

				// These steps apply to every entered wrestler whatever the result, including a
				// draw.
				walData.Add_MatchPopularity( matchEvaluation, country );

				if( is_title_match ) {
					walData.Add_Popularity( country, 1, false );
				}

				if( match_org_id == 0 ) {
					// The match style gains 10 and its rank-1 sub style gains 1. The rank-2 sub
					// style is left unchanged, and every other style value below 7 loses 1.
					walData.Add_OrgStyle( matchSetting.matchStyle, 10 );

					FP_MatchStyle	subStyle1 = FP_OrgData.GetSubStyleByRank( matchSetting.matchStyle, 1 );
					walData.Add_OrgStyle( subStyle1, 1 );

					FP_MatchStyle	subStyle2 = FP_OrgData.GetSubStyleByRank( matchSetting.matchStyle, 2 );

					for( FP_MatchStyle style = FP_MatchStyle.Strong; (int)style < 7; style++ ) {
						if( style != matchSetting.matchStyle && style != subStyle1 && style != subStyle2 ) {
							walData.Add_OrgStyle( style, -1 );
						}
					}
				}

				walData.AddTrust( 1, false );

				// A second trust point is given when the match style is the wrestler's top-ranked
				// style.
				if( matchSetting.matchStyle == walData.GetStyleByRank( 0 ) ) {
					walData.AddTrust( 1, false );
				}
			}
		}
	}
	/// <summary>
	/// Gives the base evaluation for a roll from 1 to 100. A few exact rolls have their own values
	/// in the switch. Any other roll falls through the ascending thresholds. Example: a roll of 50
	/// is not listed, so it returns 51 from the num &lt; 51 step.
	/// </summary>
	private static int		Get_InitPoit( int num ) {
		int pnt = 0;
		switch( num ) {
		case 73:
			pnt = 76;
			break;
		case 76:
			pnt = 75;
			break;
		case 84:
			pnt = 82;
			break;
		case 85:
			pnt = 84;
			break;
		case 88:
			pnt = 48;
			break;
		case 94:
			pnt = 41;
			break;
		case 95:
			pnt = 43;
			break;
		case 100:
			pnt = 87;
			break;
		}
		if( pnt != 0 ) {
			return( pnt );
		}
		if( num < 8 ) {
			return( 60 );
		}
		if( num < 15 ) {
			return( 58 );
		}
		if( num < 21 ) {
			return( 56 );
		}
		if( num < 27 ) {
			return( 65 );
		}
		if( num < 34 ) {
			return( 64 );
		}
		if( num < 41 ) {
			return( 62 );
		}
		if( num < 47 ) {
			return( 55 );
		}
		if( num < 51 ) {
			return( 51 );
		}
		if( num < 56 ) {
			return( 53 );
		}
		if( num < 60 ) {
			return( 70 );
		}
		if( num < 65 ) {
			return( 67 );
		}
		if( num < 71 ) {
			return( 69 );
		}
		if( num < 73 ) {
			return( 80 );
		}
		if( num < 76 ) {
			return( 78 );
		}
		if( num < 79 ) {
			return( 74 );
		}
		if( num < 81 ) {
			return( 71 );
		}
		if( num < 84 ) {
			return( 85 );
		}
		if( num < 88 ) {
			return( 50 );
		}
		if( num < 91 ) {
			return( 46 );
		}
		if( num < 94 ) {
			return( 45 );
		}
		return( 90 );
	}
	/// <summary>
	/// Indexed by two FP_MatchStyle values. The table is symmetric, so swapping the two styles
	/// gives the same value. Every diagonal entry is 9, and Get_Style_Correction hits the diagonal
	/// when only one corner has wrestlers.
	/// </summary>
	private static int[,]	style_Correction = new int[7,7]{{  9,  6,  0, 6, 0,  -6,  -9},
															{  6,  9,  6,-6, 0,   0,  -9},
															{  0,  6,  9,-9, 0,   6,  -6},
															{  6, -6, -9, 9, 0,   0,   6},
															{  0,  0,  0, 0, 9,   6,  -9},
															{ -6,  0,  6, 0, 6,   9,  -9},
															{ -9, -9, -6, 6,-9,  -9,   9}};
	/// <summary>
	/// Selects which per-corner average Get_CorrectionValue compares. CalcMatchEvaluation loops
	/// over the values below NUM by casting 0 and 1.
	/// </summary>
	private enum POINT_TYPE {
		WRESTLER_RANK,
		CHARISMA_RANk,
		NUM,
	}
	/// <summary>
	/// Averages each corner's wrestlerRank or charisma, rounds it, and clamps it to 0..5 so the
	/// lookups below stay in range. For wrestler rank, the absolute gap picks from the six-entry
	/// table: averages of 3 and 1 give a gap of 2, which adds 0. For charisma, the sum of both
	/// averages is used. Sums 0 to 6 return themselves, 7 to 9 return 7, and 10 returns 8.
	/// </summary>
	private int	Get_CorrectionValue( POINT_TYPE type ) {
		int[]	rankDif	= new int[ 2 ];
		float	point   = 0f;

		// 選手のランキング差を見る.
		for( int i = 0; i < (int)CornerSide.Num; i++ ) {
			int	cnt = 0;

			// point is reset for each corner because it is declared outside the corner loop.
			point = 0f;

			for( int j = 0; j < 4; j++ ) {
				FP_WrestlerEntryData		data = corner[ i, j ];

				if( data.wrestlerID == WrestlerID.Invalid ) {
					continue;
				}

				WrestlerParam	param = DataBase.GetWrestlerParam( data.wrestlerID );

				cnt++;

				if( type == POINT_TYPE.WRESTLER_RANK ) {
					point += (int)param.wrestlerRank;
				} else {
					point += FP_ParamUtil.GetCharisma( data.wrestlerID );
				}
			}
			point /= cnt;

			rankDif[ i ] = Mathf.RoundToInt( point );

			if( rankDif[ i ] < 0 ) {
				rankDif[ i ] = 0;
			}
			if( rankDif[ i ] > 5 ) {
				rankDif[ i ] = 5;
			}
		}
		if( type == POINT_TYPE.WRESTLER_RANK ) {
			int[] valueArray = new int[6]{ 9, 6, 0, -12, -24, -48 };
			int argVal = Mathf.Abs( ( rankDif[ 0 ] - rankDif[ 1 ] ) );

			return( valueArray[ argVal ] );
		}
		int	rank = rankDif[ 0 ] + rankDif[ 1 ];

		if( rank < 7 ) {
			int[] valueArray = new int[7]{ 0, 1, 2, 3, 4, 5, 6 };

			return( valueArray[ rank ] );
		} else if( rank < 10 ) {
			return( 7 );
		}
		return( 8 );
	}
	/// <summary>
	/// Sorts each corner by rank value from high to low and takes the first wrestler's top style
	/// from each corner. It then reads the style table with Red's style and Blue's style. When one
	/// corner is empty, the other corner's style is used on both axes, which gives the diagonal
	/// value.
	/// </summary>
	private int	Get_Style_Correction() {
		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();
		List<Style_Sort>[]	man = new List<Style_Sort>[2];

		for( int i = 0; i < (int)CornerSide.Num; i++ ) {
			man[ i ] = new List<Style_Sort>();
			for( int j = 0; j < 4; j++ ) {
				FP_WrestlerEntryData		data = corner[ i, j ];

				if( data.wrestlerID == WrestlerID.Invalid ) {
					continue;
				}

				WrestlerParam		param    = DataBase.GetWrestlerParam( data.wrestlerID );
				FP_WrestlerData		w_data   = progressData.GetFPWrestlerData( data.wrestlerID );
				Style_Sort			sortData = new Style_Sort( param.wrestlerRank, w_data.GetStyleByRank( 0 ) );
				man[ i ].Add( sortData );
			}
			man[ i ].Sort(
				delegate(Style_Sort a, Style_Sort b ) {
					// The comparison puts b before a, so the largest rank value lands at index 0.
					return( (int)b.rank - (int)a.rank );
				}
			);
		}
		if( man[ 1 ].Count == 0 ) {
			return( style_Correction[ (int)man[ 0 ][ 0 ].style, (int)man[ 0 ][ 0 ].style ] );
		}
		if( man[ 0 ].Count == 0 ) {
			return( style_Correction[ (int)man[ 1 ][ 0 ].style, (int)man[ 1 ][ 0 ].style ] );
		}
		return( style_Correction[ (int)man[ 1 ][ 0 ].style, (int)man[ 0 ][ 0 ].style ] );
	}
	/// <summary>
	/// Maps an edit-point gap to a correction using ascending thresholds. Example: a gap of 35
	/// fails the 11, 21 and 31 checks and returns -6. Gaps of 251 and above return -60.
	/// </summary>
	private static int	Get_EditPoit_Value( int num ) {
		if( num < 11 ) {
			return(  9 );
		}
		if( num < 21 ) {
			return(  6 );
		}
		if( num < 31 ) {
			return(  0 );
		}
		if( num < 41 ) {
			return( -6 );
		}
		if( num < 51 ) {
			return( -12 );
		}
		if( num < 61 ) {
			return( -18 );
		}
		if( num < 91 ) {
			return( -24 );
		}
		if( num < 121 ) {
			return( -36 );
		}
		if( num < 251 ) {
			return( -48 );
		}
		return( -60 );
	}
	/// <summary>
	/// Averages each corner's edit-point sum from DataBase parameters, without facility effects
	/// unlike Get_WinCorner. An empty corner averages to 0. The rounded gap is then scored by
	/// Get_EditPoit_Value.
	/// </summary>
	private int	Get_EditPoint_Correction() {
		int[]	edit_point = new int[ 2 ];

		// 選手のエディットポイント差を見る.
		for( int i = 0; i < (int)CornerSide.Num; i++ ) {
			int		cnt = 0;
			float	num = 0f;

			for( int j = 0; j < 4; j++ ) {
				FP_WrestlerEntryData		data = corner[ i, j ];

				if( data.wrestlerID == WrestlerID.Invalid ) {
					continue;
				}

				WrestlerParam		param = DataBase.GetWrestlerParam( data.wrestlerID );

				cnt++;
				num += EditPointTbl.CalcEditPointSum( param );
			}
			if( cnt != 0 ) {
				num /= cnt;
			}
			edit_point[ i ] = Mathf.RoundToInt( num );
		}
		int val = Mathf.Abs( ( edit_point[ 0 ] - edit_point[ 1 ] ) );

		return( Get_EditPoit_Value( val ) );
	}

	/// <summary>
	/// Random.Range with int arguments excludes its upper bound, so the roll is 1 to 100. Example:
	/// a roll of 50 gives 51. A rank gap of 0 adds 9, a charisma sum of 4 adds 4, a diagonal style
	/// value adds 9, and an edit gap of 15 adds 6, for 79.
	/// </summary>
	public void	CalcMatchEvaluation() {
		int		val   = Random.Range( 1, 101 );

		int		point = Get_InitPoit( val );

		for( int i = 0; i < 2; i++ ) {
			point += Get_CorrectionValue( (POINT_TYPE)i );
		}
		point += Get_Style_Correction();
		point += Get_EditPoint_Correction();
		// A total below 56 is replaced by a fresh roll from 53 to 57, so the stored value can
		// still be 53 to 55. Totals above 100 are capped.
		if( point < 56 ) {
			point = Random.Range( 53, 58 );
		}
		if( point > 100 ) {
			point = 100;
		}
		this.matchEvaluation = point;
	}
	/// <summary>
	/// Returns the corner with fewer wrestlers and, through fill_num, how many it is short. When
	/// the counts match it returns Unknown and fill_num 0. Example: Blue 3 and Red 1 give Red with
	/// 2.
	/// </summary>
	public CornerSide GetEntryNum_ToMakeSameEntry( out int fill_num ) {
		fill_num = 0;
		int		blue_num = GetWrestlerNum( CornerSide.Blue );
		int		red_num  = GetWrestlerNum( CornerSide.Red );

		if( blue_num == red_num ) {
			return( CornerSide.Unknown );
		}

		CornerSide	make_corner;
		if( blue_num > red_num ) {
			make_corner = CornerSide.Red;
			fill_num = blue_num - red_num;
		} else {
			make_corner = CornerSide.Blue;
			fill_num = red_num - blue_num;
		}
		return( make_corner );
	}
	public FP_WrestlerEntryData[]	GetWrestlerEntryData_OneSide( CornerSide side ) {
		FP_WrestlerEntryData[]	entries = new FP_WrestlerEntryData[ 4 ];

		for( int i = 0 ; i < 4 ; i++ ) {
			entries[ i ] = corner[ (int)side, i ];
		}
		return( entries );
	}
	/// <summary>
	/// Returns the first slot holding wid, or -1 when none does. Passing Invalid finds the first
	/// empty slot.
	/// </summary>
	public int GetEntryIdx( CornerSide side, WrestlerID wid ) {
		for( int i = 0 ; i < 4 ; i++ ) {
			if( corner[ (int)side, i ].wrestlerID == wid ) {
				return( i );
			}
		}
		return( -1 );
	}
	/// <summary>
	/// Copies each later slot one position forward with Set, then clears the last slot, so filled
	/// entries stay packed from slot 0.
	/// </summary>
	public void RemoveEntry( CornerSide side, WrestlerID wid ) {
		int		ret = GetEntryIdx( side, wid );
		if( ret < 0 ) {
			return;
		}
		for( int i = ret ; i < 3 ; i++ ) {
			corner[ (int)side, i ].Set( corner[ (int)side, i+1 ] );
		}

		corner[ (int)side, 3 ].Clear();
	}
	/// <summary>
	/// Compares the corner's four slots with the first four ids of wlist as a multiset, including
	/// Invalid ids. Each match is removed from the working list, so duplicates must match one for
	/// one. Example: {A, B, Invalid, Invalid} against {B, A, Invalid, Invalid} returns true.
	/// </summary>
	public bool IsSameEntryMember( CornerSide side, WrestlerID[] wlist ) {
		List<WrestlerID>	list = new List<WrestlerID>();;

		for( int i = 0 ; i < 4 ; i++ ) {
			list.Add( corner[ (int)side, i ].wrestlerID );
		}

		for( int i = 0 ; i < 4 ; i++ ) {
			WrestlerID	wid = wlist[ i ];
			int	ret = list.IndexOf( wlist[ i ] );
			if( ret < 0 ) {
				return( false );
			}
			list.Remove( wid );
		}
		return( true );
	}
	/// <summary>
	/// Blue is searched before Red, so the first corner that holds wid is returned.
	/// </summary>
	public CornerSide GetEntryCorner( WrestlerID wid ) {
		for( CornerSide j = CornerSide.Blue ; j < CornerSide.Num ; j++ ) {
			for( int i = 0 ; i < 4 ; i++ ) {
				if( corner[ (int)j, i ].wrestlerID == wid ) {
					return( j );
				}
			}
		}
		return( CornerSide.Unknown );
	}
	/// <summary>
	/// Any entered wrestler whose control value is above zero counts.
	/// </summary>
	public bool IsSomeonePadControl() {
		for( CornerSide j = CornerSide.Blue ; j < CornerSide.Num ; j++ ) {
			for( int i = 0 ; i < 4 ; i++ ) {
				FP_WrestlerEntryData	data = corner[ (int)j, i ];
				if( data.wrestlerID == WrestlerID.Invalid ) {
					continue;
				}
				if( (int)data.control > 0 ) {
					return( true );
				}
			}
		}
		return( false );
	}
	public bool IsSomeonePadControl( CornerSide side ) {
		for( int i = 0 ; i < 4 ; i++ ) {
			FP_WrestlerEntryData	data = corner[ (int)side, i ];
			if( data.wrestlerID == WrestlerID.Invalid ) {
				continue;
			}
			if( (int)data.control > 0 ) {
				return( true );
			}
		}
		return( false );
	}
	/// <summary>
	/// Returns the smallest WrestlerID value among entered wrestlers, or Invalid when both corners
	/// are empty.
	/// </summary>
	public WrestlerID	GetLowestWrestlerID() {
		WrestlerID lowestID = WrestlerID.Invalid;
		
		for( CornerSide cs = CornerSide.Blue; cs < CornerSide.Num; ++cs ) {
			for( int i = 0; i < 4; ++i ) {
				WrestlerID wid = corner[ (int)cs, i ].wrestlerID;

				if( wid == WrestlerID.Invalid ) {
					continue;
				}
				if( lowestID == WrestlerID.Invalid || wid < lowestID ) {
					lowestID = wid;
				}
			}
		}
		return( lowestID );
	}
	/// <summary>
	/// True only outside tournaments, when both stored quarrel wrestlers are set, both are entered
	/// on this card, and they stand in opposite corners.
	/// </summary>
	public bool	IsQuarrelMatch() {
		FP_ProgressData		progressData = FP_ProgressData.GetCurrent();
		MatchBookingData	mbData = progressData.myMatchBookingData;
		
		if( mbData.matchKind == FP_MatchKind.Tournament ) {
			return( false );
		}
			
		if( progressData.quarrel_wrestler[ 0 ] == WrestlerID.Invalid || progressData.quarrel_wrestler[ 1 ] == WrestlerID.Invalid ) {
			return( false );
		}
		CornerSide	w0_side = GetEntryCorner( progressData.quarrel_wrestler[ 0 ] );
		CornerSide	w1_side = GetEntryCorner( progressData.quarrel_wrestler[ 1 ] );
		
		if( w0_side == CornerSide.Unknown || w1_side == CornerSide.Unknown ) {
			return( false );
		}
		if( w0_side != w1_side ) {
			return( true );
		}
		return( false );
	}
}
