/*
 * Builds computer-arranged fight cards for an organisation's show: either a normal card of single
 * and tag matches, or a tournament card of randomly paired teams. LoadProbabilityData has to run
 * first, because it fills the static percentage tables that GetCardNum_Normal,
 * DecideTournamentTagMatchType and the bad-condition scoring read. For a normal card,
 * Get_Random_WrestlerList gathers and shuffles eligible wrestlers and rebuilds the shared
 * entry_group ranking. A title match may then take its wrestlers out of that pool, after which
 * MakeAMatchCard_Normal draws team after team from what is left. For a tournament, wrestlers are
 * held per group in GroupWrestlerList objects, formed into WrestlerEntry teams and paired by
 * MakeMatchList_Tournament. The static country, entry_group and independent_id fields carry state
 * between these calls and are overwritten by each entry point.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

public class FP_MatchCardMaker
{
	/// <summary>
	/// Four slices, one per tag type from Single upward. DecideTournamentTagMatchType adds them up
	/// as integer percentages, so together they are meant to cover 0 to 100.
	/// </summary>
	private static float[] torournament_percent;	//トーナメント大会の決定率
	/// <summary>
	/// Indices 0 to 3 are chosen by falling part HP bands (above 80, up to 80, up to 50, up to 30),
	/// and index 4 is used when the part's flg_parts_bom flag is set.
	/// </summary>
	private static float[] percent_joint;			//各部位のパーセント
	/// <summary>
	/// Indexed directly by the integer value of FP_WrestlerData.Condition, so that enum needs
	/// exactly three values from 0.
	/// </summary>
	private static float[] percent_health;			//体調が悪い時のパーセント
	/// <summary>
	/// Row index is the remaining wrestler count clamped to 0..60, and column index is how many
	/// matches of this size have already been granted, so each column is the chance of adding one
	/// more.
	/// </summary>
	private static float[][] probability_Tag;	//試合数の決定のテーブル
	private static float[][] probability_3MenTag;	//3人タッグの数量指定テーブル
	private static float[][] probability_4MenTag;	//4人タッグの数量指定テーブル
	
	/// <summary>
	/// Set by RandomWrestlerSelect_Normal, RandomWrestlerSelect_Tournament and
	/// MakeAvailableWrestlerList, and read by the popularity comparers to choose which country's
	/// popularity to compare.
	/// </summary>
	private static FP_Country country;
	
	//選手の人数でソートする際に利用する変数
	private static List<RandomGroup> entry_group = null;
	
	//トーナメント大会の際に、どこのOrgに所属しているか
	private static int independent_id = 0;
	

	/*--------------------------------------------------------

		試合数の決定率とランダムで選ばれる選手の勢力差率のロード

	---------------------------------------------------------*/
	public static IEnumerator LoadProbabilityData()
	{

		// The CSV layout is fixed: two header lines, a tournament line with 4 values, a blank
		// line, a joint line with 5 values, a blank line, a health line with 3 values, and then
		// three blocks of three skipped lines followed by 61 rows of 10 values each. Column 0 of
		// every data row is a label and is skipped, which is why each read uses tmp[index + 1].
		// Parsing uses the invariant culture, so the decimal point is always '.'.
		ResourceRequest req = Resources.LoadAsync("DataBase/FP_ProbabilityTbl", typeof(TextAsset));
		if (! req.isDone )
			yield return 0;
		
		TextAsset	text_asset = req.asset as TextAsset;
		//ストリームに入れる
		StringReader reader = new StringReader( text_asset.text );
		string	str = text_asset.text;
		torournament_percent = new float[4];
		percent_joint = new float[5];
		percent_health = new float[3];
		probability_Tag = new float[61][];
		probability_3MenTag = new float[61][];
		probability_4MenTag = new float[61][];

		//タグマッチタイプの決定率
		//1行
		int a,b;
		string line;
		string[] tmp;
		//1行
		reader.ReadLine();
		//2行
		reader.ReadLine();
		//tag
		line = reader.ReadLine();
		tmp = line.Split( ',');
		for( a = 0 ; a < 4; a ++ )
			torournament_percent[a] = float.Parse( tmp[a+1], CultureInfo.InvariantCulture );
		
	
		//1行飛ばす
		reader.ReadLine();
	
		//各部位のパーセント
		line = reader.ReadLine();
		tmp = line.Split( ',');
		for( a = 0 ; a < 5; a ++ )
			percent_joint[a] = float.Parse( tmp[a+1], CultureInfo.InvariantCulture );
			
		//1行飛ばす
		reader.ReadLine();
	
		//体調が悪い時のパーセント
		line = reader.ReadLine();
		tmp = line.Split( ',');
		for( a = 0 ; a < 3; a ++ )
		    percent_health[a] = float.Parse( tmp[a+1], CultureInfo.InvariantCulture );
		
		//3行飛ばす
		reader.ReadLine();
		reader.ReadLine();
		reader.ReadLine();
		
		//タッグマッチ
		for( a = 0 ; a <= 60 ; a ++ ){
			line = reader.ReadLine();
			tmp = line.Split( ',');
			probability_Tag[a] = new float[10];
			for(b = 0 ; b < 10; b ++ )
				probability_Tag[a][b] = float.Parse( tmp[b+1], CultureInfo.InvariantCulture );
		}
	
		
		//3行飛ばす
		reader.ReadLine();
		reader.ReadLine();
		reader.ReadLine();
		//三人タッグ
		for( a = 0 ; a <= 60 ; a ++ ){
			line = reader.ReadLine();			
			tmp = line.Split( ',');
			probability_3MenTag[a] = new float[10];
			for(b = 0 ; b < 10; b ++ )
				probability_3MenTag[a][b] = float.Parse( tmp[b+1], CultureInfo.InvariantCulture );
		}

		
		//3行飛ばす
		reader.ReadLine();
		reader.ReadLine();
		reader.ReadLine();
		//4人タッグ
		for( a = 0 ; a <= 60 ; a ++ ){
			line = reader.ReadLine();			
			tmp = line.Split( ',');
			probability_4MenTag[a] = new float[10];
			for(b = 0 ; b < 10; b ++ )
				probability_4MenTag[a][b] = float.Parse( tmp[b+1], CultureInfo.InvariantCulture );
		}		
	
		// The parsed values now live in the static arrays, so the TextAsset is released from
		// memory.
		Resources.UnloadAsset(text_asset);

	}
	
	/*--------------------------------------------------------
	
		部位のパーセントをゲット
	
	---------------------------------------------------------*/
	private static float Get_PertsPersent( int parts_hp , bool flg_bom) 
	{
		// Returns the removal chance for one body part. For example, parts_hp 45 is not above 50
		// and not at or below 30, so it falls in the "<= 50" band and gets percent_joint[2]. A set
		// bomb flag overrides the HP bands completely.
		if (flg_bom) {
			return percent_joint[4];
		} else {
			if (parts_hp <= 30) return percent_joint[3];
			else if (parts_hp <= 50) return percent_joint[2];
			else if (parts_hp <= 80) return percent_joint[1];
			else return percent_joint[0];
		}
	}
	
	/*-------------------------------------------------------
	
		怪我や崩れの時のパーセント
	
	--------------------------------------------------------*/
	private static float GetBadConditionPoint( FP_WrestlerData wd )
	{
		// The condition's enum value is used directly as the index into the three-entry
		// percent_health table.
		FP_WrestlerData.Condition	cond = wd.GetCondition();
		return percent_health[(int)cond];
	}

	/*-------------------------------------------------------
	
		パーセントパーセントをチェックして
		返事をする
		決定なら true
		見送りなら false
	
	--------------------------------------------------------*/
	private static bool Check_RandomWrestlerSelect( float percent )
	{
		// Random.Range with int arguments excludes the upper bound, so a is 0..100 inclusive. The
		// roll succeeds when a is not above percent: for example, percent 30 passes for a = 0..30,
		// which is 31 of 101 outcomes. Percent 100 always passes, and percent 0 still passes when
		// a is 0.
		int a = Random.Range(0 , 100 + 1);
		if( percent < a ) return false;	//見送り
		return true;		//決定
	}

	/// <summary>
	/// One candidate in the normal-card pool. group_id is the org group index, or the org's group
	/// count for rented and free wrestlers. sortPrm holds the summed health and part removal
	/// percentages used for sorting.
	/// </summary>
	public class RandomWrestler 
	{
		public FP_WrestlerData wrestler_data;
		public int group_id;
		public float sortPrm = 0.0f;			//比較用のパラメータ
		
		public RandomWrestler( FP_WrestlerData data , int id )
		{
			wrestler_data = data;
			group_id = id;
		}
	}
	

	/*--------------------------------------------------------

		チームが4人以下の場合は、その人数で回す
		8人以上にならない
		2人未満にならない
	
	---------------------------------------------------------*/
	public static FP_MatchData MakeAMatchCard_Normal( TagType tag_type ,List<RandomWrestler> wrestler_list , List<RandomWrestler> set_wrestler_list )
	{
		// 5人以上の場合は、丁度減らして行くように選手を選択して見る
		// 5未満の場合は、残りの選手数を人数にして試合を組む。
		int entry_num = TitleMatch_Data.GetTagEntryNum( tag_type );
		
		// group_order_id holds indices into entry_group, not group ids;
		// GetAWrestlerFromCandidateList converts an index to a group through
		// entry_group[i].group_order. Get_Random_WrestlerList must therefore have rebuilt
		// entry_group for this same wrestler_list.
		FP_MatchData md = new FP_MatchData();
		
		// 4人の元を取る
		int[] group_order_id = new int[ 2 ] { -1, -1 };
		bool[] set_entry = new bool[ 2 ] { false, false };
		// FindNextStable_HasSufficientWrestlers_Normal scans entry_group in its sorted order
		// (largest groups first, the independent group last), so the first corner comes from the
		// biggest group that can still field a full team.
		group_order_id[0] = FindNextStable_HasSufficientWrestlers_Normal( wrestler_list, -1, entry_num );
		if ( 0 <= group_order_id[0] ) {
			group_order_id[1] = FindNextStable_HasSufficientWrestlers_Normal( wrestler_list, group_order_id[0], entry_num );
			
			//４人出ない場合は、残り人数 >= entries * 2 になる場合に限り、
			if (group_order_id[1] < 0 && GetRemainingWrestlerNum(wrestler_list, group_order_id[0]) >= entry_num * 2) {
				// When no second group can field a team but the first has at least two full teams
				// left, both corners are drawn from the same group. For example, with entry_num 2
				// and 4 remaining, both corners come from that group.
				group_order_id[1] = group_order_id[0];
			}
		}
		
		//通常のエントリー
		for( int a = 0 ; a < 2 ; a ++ ){
			
			//選ばれなかったので、続いて１人選択
			if( group_order_id[a] < 0 ) {
				continue;
			}

			for( int b = 0 ; b < entry_num ; b ++ ){
				// wrestler_list was shuffled, so taking the first member of the group gives a
				// random wrestler. Each pick is removed straight away, so the next pass of b gets
				// a different one.
				RandomWrestler random_wrestler = GetAWrestlerFromCandidateList( wrestler_list, group_order_id[a] );
				md.corner[a,b].wrestlerID = random_wrestler.wrestler_data.wrestlerID;
				md.corner[a,b].control = MenuPadKind.COM;
				// Every drafted wrestler is recorded together with its group_id, so the tag-card
				// check in RandomWrestlerSelect_Normal can tell which groups share a corner.
				set_wrestler_list.Add( random_wrestler );
				wrestler_list.Remove( random_wrestler );
			}
			set_entry[ a ] = true;
		}
				
		//4人未満の場合、個々にRを組む
		//余りの選手から布施羅=リストを決定しR-1で組む
		for( int a = 0 ; a < 2 ; a ++ ){
			if( 0 <= group_order_id[a] ) {
				continue;
			}

			for( int b = 0 ; b < entry_num ; b ++ ){
				// Corners that found no single group fill one slot at a time, each from whatever
				// group still has at least one wrestler, so such a corner can mix groups.
				int except_id = FindNextStable_HasSufficientWrestlers_Normal( wrestler_list, -1, 1 );				
				RandomWrestler random_wrestler = GetAWrestlerFromCandidateList( wrestler_list, except_id );
				md.corner[a,b].wrestlerID = random_wrestler.wrestler_data.wrestlerID;
				md.corner[a,b].control = MenuPadKind.COM;
				set_wrestler_list.Add( random_wrestler );
				wrestler_list.Remove( random_wrestler );
			}
			set_entry[ a ] = true;
		}
		
		if( set_entry[ 0 ] && set_entry[ 1 ] ) {
			return md;
		}
		
		return null;		//作成不能
	}

	/*-----------------------------------------------------

		ランダムで選ばれる選手の決定

	------------------------------------------------------*/
	public static List<FP_MatchData> RandomWrestlerSelect_Normal( int org_id , MatchType match_type , FP_Country ct , List<WrestlerID> except_list = null, bool is_cpu = true )
	{
		// Builds up to ten matches in total: an optional title match first, then cards sized by
		// GetCardNum_Normal from the largest tag type down to singles, then a split of mixed-group
		// tag corners into singles, and finally a random order with the title match appended last.
		FP_ProgressData	data = FP_ProgressData.GetCurrent();
		List<FP_MatchData> match_list = new List<FP_MatchData>();
		country = ct;
		
		//ランダムに組まれる選手を決定(Catrero型のArrayでGet)
		List<RandomWrestler> wrestler_list = Get_Random_WrestlerList( org_id , except_list , is_cpu );
		
		//所属選手が1名以下、カードが組めないので、脱出
		if( wrestler_list.Count <= 1 ){
			// A match needs at least two wrestlers, so with one or none the empty list is returned
			// before any title or card work.
			return match_list;
		}
		
		
		//タイトルマッチを先頭に決める
		FP_MatchData title_match_data = null;
		if( is_cpu ){
			// Belts are only considered for CPU-run cards. Title participants are removed from
			// wrestler_list before the card count is computed, so they are not drafted twice.
			List<int> title_id_list = GetAvailableBeltList_Normal( org_id, match_type, wrestler_list );
			if( 0 < title_id_list.Count ){
				int title_id = title_id_list[ Random.Range( 0, title_id_list.Count ) ];
				title_match_data = MakeATitleMatch_Normal( title_id, wrestler_list );
				if( title_match_data != null ){
					//試合エントリがバッティングしてない
					RemoveTitleMatchParticipants( wrestler_list, title_match_data );
				}
			}
		}
		
		//該当する選手を入れる配列
		List<RandomWrestler>	set_wrestler_list = new List<RandomWrestler>();
		
		// カードのバランスを調整する設定か調べる。
		//（ただし、残り選手数は現在の選手リストの数とするのではなく、
		int[] card_num = GetCardNum_Normal( wrestler_list.Count, match_type, false );
		
		//タッグマッチから試合を組む
		for( TagType	tag_type = TagType.EightManTag ; (int)tag_type >= (int)TagType.Single ; tag_type -- ){
			// The card is capped at ten matches. Both this check and is_filled_limit stop the
			// outer loop once the cap is hit inside the inner loop.
			if ( 10 <= match_list.Count ) {
				break;
			}
			
			bool is_filled_limit = false;
			for ( int i = 0; i < card_num[ (int)tag_type ]; i ++ ) {
				FP_MatchData matchData = MakeAMatchCard_Normal( tag_type, wrestler_list, set_wrestler_list );
				// A null card means no more wrestlers could be seated, so the remaining count for
				// this tag type is abandoned and the next smaller type is tried.
				if ( matchData == null ) {
					break;
				}
				
				match_list.Add( matchData );
				if ( 10 <= match_list.Count ) {
					//試合数上限を超えたのでやめる
					is_filled_limit = true;
					break;
				}
			}
			
			if ( is_filled_limit ) {
				break;
			}
		}
		
		
		//タッグマッチが、試合組の上位に来るように調整する調整
		//タッグ戦選手が被る場合は、タッグ戦の相手側を入れ替えて、変更を行う
		int tag_card_start_index = card_num[ 1 ] + card_num[ 2 ] + card_num[ 3 ];
		if( tag_card_start_index != 0 ){
			
			//各カードを走査して、選手IDがダブっているかを流して確認する
			for( int cid = 0; cid < tag_card_start_index; cid ++ ){
			for( CornerSide cs = CornerSide.Blue ; cs < CornerSide.Max ; cs ++ ){
				// A corner counts as mixed when its wrestlers carry more than one group_id in
				// set_wrestler_list. ng_group_id is the group of the first wrestler seen, and a
				// later wrestler from a different group sets isDuplicate.
				bool isDuplicate = false;
				int ng_group_id = -1;
				for( int side_id = 0 ; side_id < 4 ; side_id ++ ){
					WrestlerID wrestler_id = match_list[cid].corner[(int)cs, side_id].wrestlerID;
					if(wrestler_id == WrestlerID.Invalid){
						continue;
					}
					
					foreach ( RandomWrestler wrestler in set_wrestler_list ) {
						if( wrestler_id != wrestler.wrestler_data.wrestlerID ){
							continue;
						}
						
						if( ng_group_id == -1 ){
							ng_group_id = wrestler.group_id;
						} else {
							if( ng_group_id == wrestler.group_id ){
								break;
							} else {
								isDuplicate = true;		//重複有り
							}
						}
					}
					
					if ( isDuplicate ) {
						break;
					}
				}
				
				
				//重複がある場合は、タッグの数を減らしてシングルマッチに書き換え
				if( isDuplicate == true ){
					// A mixed match is broken up: for each slot 1..3 filled in both corners, those
					// two wrestlers move into a new single match, and slot 0 stays as a single in
					// the original. For example, a 2-on-2 becomes two singles.
					for( int vs_id = 1 ; vs_id < 4 ; vs_id ++ ){
						if( match_list[cid].corner[0,vs_id].wrestlerID == WrestlerID.Invalid){
							break;
						}
						if( match_list[cid].corner[1,vs_id].wrestlerID == WrestlerID.Invalid){
							break;
						}
						
						FP_MatchData new_data = new FP_MatchData();
						new_data.corner[0,0].wrestlerID = match_list[cid].corner[0, vs_id].wrestlerID;
						new_data.corner[0,0].control    = match_list[cid].corner[0, vs_id].control;
						match_list[cid].corner[0, vs_id].wrestlerID = WrestlerID.Invalid;
						match_list[cid].corner[0, vs_id].control    = MenuPadKind.Invalid;
						
						new_data.corner[1,0].wrestlerID = match_list[cid].corner[1, vs_id].wrestlerID;
						new_data.corner[1,0].control    = match_list[cid].corner[1, vs_id].control;
						match_list[cid].corner[1, vs_id].wrestlerID = WrestlerID.Invalid;
						match_list[cid].corner[1, vs_id].control    = MenuPadKind.Invalid;

						// At the ten-match cap the moved pair is already cleared from the original
						// card, so they simply drop off the card.
						if ( 10 <= match_list.Count ) {
							continue;
						}
						match_list.Add( new_data );
					}
					
					// After a match is split, its other corner is not checked, because the first
					// split already reduced every slot pair.
					break;
				}
			}
			}
		}
		
		//カードを入れ替える。色々処理を行ったが、単純に入れ替えた方が分かりやすいし、コミュニケーションも取りやすいとの判断。
		match_list.Sort( delegate( FP_MatchData data1 , FP_MatchData data2 ){
			// The comparer ignores its arguments and returns a random sign, so sorting gives an
			// arbitrary order for the non-title matches.
			return (Random.Range(0, 2) == 0) ? ( -1 ) : (+1);
		});
		
		
		
		//タイトルマッチ
		if ( null != title_match_data )
			match_list.Add( title_match_data );

		// When a title match exists it was added after the shuffle, so it is always the last
		// entry.
		return match_list;
	}
	
	/*-----------------------------------------------------

		トーナメント用の対戦選手データの作成(ArmageddonArena用)

	------------------------------------------------------*/
	public static List<WrestlerID> MakeAvailableWrestlerList( int org_id, FP_Country ct, List<WrestlerID> except_list = null, bool is_cpu = false ) {
		// Runs the same gathering and filtering as the normal card and returns only the ids. It
		// also overwrites country, entry_group and independent_id as side effects.
		country = ct;
		
		//ランダムに組まれる選手を決定(Catrero型のArrayでGet)
		List<RandomWrestler> wrestler_list = Get_Random_WrestlerList( org_id , except_list , is_cpu );
		List<WrestlerID> ret_val = new List<WrestlerID>();
		for ( int i = 0; i < wrestler_list.Count; i ++ ) {
			ret_val.Add( wrestler_list[i].wrestler_data.wrestlerID );
		}
		
		return ret_val;
	}
	
	/// <summary>
	/// group_id here is an index into entry_group. Returns the first wrestler in the shuffled list
	/// whose group_id equals that entry's group_order, or null if the group has none left.
	/// </summary>
	private static RandomWrestler GetAWrestlerFromCandidateList( List<RandomWrestler> wrestler_list, int group_id )
	{
		//1人選択
		foreach ( RandomWrestler wrestler in wrestler_list ) {
			if ( wrestler.group_id == entry_group[ group_id ].group_order ) {
				return wrestler;
			}
		}

		return null;
	}
	
	/// <summary>
	/// Counts the live members of one entry_group index. Because it counts wrestler_list and not
	/// the stored wrestler_count, it reflects removals made after entry_group was built.
	/// </summary>
	private static int GetRemainingWrestlerNum( List<RandomWrestler> wrestler_list, int group_id )
	{
		int wrestler_num = 0;
		foreach ( RandomWrestler wrestler in wrestler_list ) {
			if ( wrestler.group_id == entry_group[ group_id ].group_order ) {
				wrestler_num ++;
			}
		}
		return wrestler_num;
	}

	/*-----------------------------------------------------

		ランダムで選ばれる選手の決定（トーナメント大会用）

	------------------------------------------------------*/
	public static List<FP_MatchData> RandomWrestlerSelect_Tournament( int org_id , MatchType match_type , FP_Country ct , TagType tt , List<WrestlerID> except_list = null, bool is_cpu = true, bool is_junior = false)
	{
		// Builds at most eight teams, seven plus a title entry when a belt is held, and pairs them
		// into matches. Teams from a single group are preferred, mixed teams fill the rest, and
		// the pairs are formed at random.
		FP_ProgressData	progress = FP_ProgressData.GetCurrent();
		List<WrestlerEntry> entry_list = new List<WrestlerEntry>();
		FP_MatchStyle matchStyle = progress.orgList[ org_id ].GetStyleByRank(0);
		
		country = ct;

		//トーナメント大会のタッグタイプ
		TagType tag_type = tt;
		int entry_num = TitleMatch_Data.GetTagEntryNum( tag_type );
		
		//どの部門に何名所属しているかを数えた配列を取得
		List<GroupWrestlerList> group_wrestler_list = GetAvailableWrestlerList_EachGroup( org_id , except_list, is_junior );
		
		//体調が悪い選手を一定の割合で除外する
		if ( is_cpu) {
			// CPU cards remove unfit wrestlers by probability but keep at least four teams' worth
			// (entry_num * 4). Player cards remove every wrestler that fails
			// CheckWrestlerCondition.
			ExcludeBadConditionWrestlers( group_wrestler_list, entry_num * 4 );
		} else {
			ExcludeBadConditionWrestlers2( group_wrestler_list );
		}
		
		//タイトルマッチを先にチェックする＋残り人数が取得可能かチェックもする
		WrestlerEntry title_match = null;
		int title_id = -1;
		if ( is_cpu ) {
			List<int> idList = GetAvailableBeltList_Tounament( org_id, tag_type, group_wrestler_list );
			if( 0 < idList.Count ){
				title_id = idList[ Random.Range( 0, idList.Count ) ];
				FP_BeltData data = progress.org_belt[ title_id ];
				
				//ジュニアベルトだったら、ジュニアから選手を引っ張るように再度情報取得
				if( data.data.weightClass == WeightClassEnum.Junior && is_junior == false ){
					// A junior belt on a non-junior tournament rebuilds the group lists from
					// juniors only and redoes the exclusion, so the rest of the card is also drawn
					// from juniors.
					group_wrestler_list = GetAvailableWrestlerList_EachGroup( org_id , except_list , true );
					
					//不調な選手を除外する
					if( is_cpu == true ){
						ExcludeBadConditionWrestlers( group_wrestler_list, entry_num * 4 );
					}
					else{
						ExcludeBadConditionWrestlers2( group_wrestler_list );
					}
				}
				
				// A vacant belt adds no entry. Otherwise the title entry is the belt's four
				// wrestlerID slots copied as they are, with empty slots staying Invalid, and those
				// wrestlers are taken out of every group.
				if( 0 < data.data.GetChampionNum() ){
					title_match = new WrestlerEntry();
					for( int a = 0 ; a < 4 ; a ++ ){
						WrestlerID wid = data.data.wrestlerID[a];
						title_match.wrestlerID[a] = wid;
						RemoveFromRandomWrestlerList( group_wrestler_list, wid );
					}
				}
			}
		}

		// Eight entries pair into four matches. A title entry takes one of the eight places.
		int matchNum = 8;
		if ( null != title_match ) {
			matchNum --;
		}
		
		//同部門のエントリーがあるかを調査し、どの部門から出すかを決める。
		while (entry_list.Count < matchNum) {
			// Same-group teams are drawn until no group can field entry_num wrestlers. Mixed teams
			// from all groups then fill up to matchNum, or stop when fewer than entry_num
			// wrestlers remain.
			WrestlerEntry entry = MakeEntry_SameGroup( group_wrestler_list, entry_num );
			if ( null == entry ) {
				break;
			}
			entry_list.Add( entry );
		}

		while (entry_list.Count < matchNum) {
			WrestlerEntry entry = MakeEntry_AllGroup( group_wrestler_list, entry_num );
			if ( null == entry ) {
				break;
			}
			entry_list.Add( entry );
		}
		
		if ( null != title_match ) {
			entry_list.Insert( 0, title_match );
		}
		
		//余った選手でランダムに対戦を決定する。
		List<FP_MatchData> match_list = MakeMatchList_Tournament( entry_list, matchStyle );
		if ( 0 < match_list.Count ) {
			// title_id is written to the first match of the returned list, and stays -1 when no
			// belt was picked.
			match_list[ 0 ].title_id = title_id;
		}
		
		return match_list;
	}
	
	/// <summary>
	/// Returns the position of the first group in list order with at least entry_num wrestlers, or
	/// -1.
	/// </summary>
	private static int GetGroup_HasEnoughWrestlers( List<GroupWrestlerList> group_wrestler_list, int entry_num ) {
		int count = 0;
		foreach ( GroupWrestlerList list in group_wrestler_list ) {
			if ( entry_num <= list.wrestlerList.Count ) {
				return count;
			}
			count ++;
		}

		return -1;
	}

	/// <summary>
	/// Draws entry_num distinct wrestlers at random from one qualifying group. Each one is removed
	/// from that group, so the group shrinks for later entries.
	/// </summary>
	private static WrestlerEntry MakeEntry_SameGroup(List<GroupWrestlerList> group_wrestler_list, int entry_num) {
		int group_id = GetGroup_HasEnoughWrestlers( group_wrestler_list, entry_num );
		if ( group_id < 0 ) {
			return null;
		}
		
		//一つエントリーを組む
		WrestlerEntry entry = new WrestlerEntry();
		GroupWrestlerList list = group_wrestler_list[ group_id ];
		
		for ( int i = 0; i < entry_num; i ++ ) {
			WrestlerID wid = list.wrestlerList[ UnityEngine.Random.Range( 0, list.wrestlerList.Count ) ];
			entry.wrestlerID[ i ] = wid;
			list.wrestlerList.Remove( wid );
		}
		
		return entry;
	}

	/// <summary>
	/// Pools every remaining wrestler with its group position. Each pick is removed both from the
	/// pool and from its original group list, so groups stay in step with entries already formed.
	/// </summary>
	private static WrestlerEntry MakeEntry_AllGroup(List<GroupWrestlerList> group_wrestler_list, int entry_num) {
		FP_ProgressData progress = FP_ProgressData.current;
		List<RandomWrestler> random_wrestler_list = new List<RandomWrestler>();
		
		int group_id = 0;
		foreach ( GroupWrestlerList group in group_wrestler_list ) {
			foreach ( WrestlerID wid in group.wrestlerList ) {
				FP_WrestlerData wData = progress.GetFPWrestlerData( wid );
				RandomWrestler	rw = new RandomWrestler( wData, group_id );
				random_wrestler_list.Add( rw );
			}
			group_id ++;
		}
		
		// Returns null only when the whole pool is smaller than one team, which ends the second
		// fill loop in RandomWrestlerSelect_Tournament.
		if ( random_wrestler_list.Count < entry_num ) {
			return null;
		}
		
		WrestlerEntry entry = new WrestlerEntry();
		for ( int i = 0; i < entry_num; i ++ ) {
			int ran = Random.Range( 0, random_wrestler_list.Count );
			
			WrestlerID wid = random_wrestler_list[ ran ].wrestler_data.wrestlerID;
			entry.wrestlerID[i] = wid;
			group_wrestler_list[ random_wrestler_list[ ran ].group_id ].wrestlerList.Remove( wid );
			
			random_wrestler_list.RemoveAt( ran );
		}
		return entry;
	}
	
	/// <summary>
	/// One group's available wrestler ids. The position of each instance in the outer list serves
	/// as its group index.
	/// </summary>
	public class GroupWrestlerList {
		public List<WrestlerID> wrestlerList = new List<WrestlerID>();
	}
	
	/// <summary>
	/// One team of up to four wrestlers. Unused slots are Invalid, which MakeMatchList_Tournament
	/// uses to leave those corner slots without a COM control.
	/// </summary>
	private class WrestlerEntry {
		public WrestlerID[] wrestlerID = new WrestlerID[ 4 ];
		
		public WrestlerEntry() {
			for ( int i = 0; i < 4; i ++ ) {
				wrestlerID[ i ] = WrestlerID.Invalid;
			}
		}
	}
	
	/// <summary>
	/// Each entry gets a random key from 0 to 999999. The keys and the identity index array go to
	/// Misc.QuickSort_Int, and consecutive sortIndex positions then become the blue and red
	/// corners. All matches use the style passed in.
	/// </summary>
	private static List<FP_MatchData> MakeMatchList_Tournament( List<WrestlerEntry> entry_list, FP_MatchStyle style ) {
		List<FP_MatchData> matchList = new List<FP_MatchData>(); 
		if ( entry_list.Count <= 0 ) {
			return matchList;
		}

		int[] sortValue = new int[ entry_list.Count ];
		int[] sortIndex = new int[ entry_list.Count ];

		for ( int i = 0; i < entry_list.Count; i ++ ) {
			sortValue[ i ] = UnityEngine.Random.Range( 0, 1000000 );
			sortIndex[ i ] = i;
		}

		Misc.QuickSort_Int( sortValue, sortIndex, 0, 0, entry_list.Count - 1 );
		
		int	index = 0;
		while( index < entry_list.Count ) {
			FP_MatchData md = new FP_MatchData();
			matchList.Add( md );

			md.matchSetting.matchStyle = style;
			
			//青コーナー
			WrestlerEntry entery = entry_list[ sortIndex[ index ] ];
			for ( int vid = 0; vid < 4; vid ++ ) {
				//コーナー情報をセット
				md.corner[ (int)CornerSide.Blue, vid ].wrestlerID = entery.wrestlerID[ vid ];
				
				if( md.corner[ (int)CornerSide.Blue, vid ].wrestlerID != WrestlerID.Invalid ) {
					//コントロールコード入れるの忘れてた…
					md.corner[ (int)CornerSide.Blue, vid ].control = MenuPadKind.COM;
				}
			}
			
			index ++;			//次へ進む
			
			// With an odd number of entries the last match is added with only its blue corner
			// filled.
			if( index >= entry_list.Count ) break;		//もうリストに人が居ない
			
			//赤コーナー
			entery = entry_list[ sortIndex[ index ] ];
			for ( int vid = 0; vid < 4; vid ++ ) {
				//コーナー情報をセット
				md.corner[ (int)CornerSide.Red, vid ].wrestlerID = entery.wrestlerID[ vid ];
				if( md.corner[ (int)CornerSide.Red, vid ].wrestlerID != WrestlerID.Invalid ) {
					//コントロールコード入れるの忘れてた…
					md.corner[ (int)CornerSide.Red, vid ].control = MenuPadKind.COM;
				}
			}
			
			index ++;			//次へ進む

		}

		return matchList;
	}

	/// <summary>
	/// 試合決定数によって、どの部門から多く選べるようにするかを決める
	/// </summary>
	private static int Get_GroupOrderID_Tournament(List<RandomWrestler> wrestler_list, int group_idx, int entry_num)
	{
		//まずは未だ出場試合数に空きがあるかを確認する
		//オーダーが見つかっても、残り人数が足りない可能性を考慮して、
		//どうしようもなかった場合は、初めに見つけた選出者を返す仕様とする。

		//まずは次へ
		if( entry_group[group_idx].limit_count <= 0 ) group_idx ++;

		//終端まで来たので調査終了(入室切断)
		if( group_idx >= entry_group.Count ) return group_idx;

		//人国があったので終了
		if( GetRemainingWrestlerNum(wrestler_list,group_idx) > entry_num ){
			// Takes a slot from the chosen group's limit_count only when the group has strictly
			// more than entry_num wrestlers left. The scan below moves forward group by group and
			// returns entry_group.Count when it runs off the end.
			entry_group[group_idx].limit_count --;
			return group_idx;
		}
		
		//人数がなくて調査終了条件を満たさない場合はループへ(ここに来たグループは人数0にして選出不可)
		while( GetRemainingWrestlerNum(wrestler_list,group_idx) <= entry_num ){
			
			//次のグループへ飛ばす
			group_idx ++;
			
			//終端まで来たので調査終了(入室切断)
			if( group_idx >= entry_group.Count ) return group_idx;
	
			//初回同様、(1回飛ばして）2回目も人数があったので終了
			if( GetRemainingWrestlerNum(wrestler_list,group_idx) > entry_num ){
				entry_group[group_idx].limit_count --;
				break;
			}
		}
		
		// The result is the first qualifying index at or after the starting one, or
		// entry_group.Count when none qualifies.
		return group_idx;
	}

	/// <summary>
	/// Returns the first entry_group index, other than except_stable, that still has entry_num or
	/// more wrestlers, or -1. Pass -1 as except_stable to skip nothing.
	/// </summary>
	private static int FindNextStable_HasSufficientWrestlers_Normal( List<RandomWrestler> wrestler_list, int except_stable, int entry_num ) {
		for ( int i = 0; i < entry_group.Count; i ++ ) {
			if ( i == except_stable ) {
				continue;
			}
			
			int num = GetRemainingWrestlerNum( wrestler_list, i );
			
			if ( entry_num <= num ) {
				return i;
			}
		}
		
		return -1;
	}
	
	/*--------------------------------------------------------
	
		ランダムで試合数が決められるので、
		ランダムで試合数が決められるのに、単純なRが組めるか
		（人数が足りない状態にならないか）
		
	---------------------------------------------------------*/
	private static List<RandomWrestler> Get_Random_WrestlerList( int org_id , List<WrestlerID> except_list, bool is_cpu )
	{
		// Gathers the org's wrestlers in OK state with their group index, adds wrestlers rented to
		// this org from other orgs and from the four free lists under a single extra group id,
		// filters them, shuffles them, and rebuilds entry_group. Every later Normal helper depends
		// on that entry_group.
		FP_ProgressData	data = FP_ProgressData.GetCurrent();
		FP_OrgData		org_data = data.orgList[org_id];
		List<RandomWrestler> ret_val = new List<RandomWrestler>();
		// One extra slot so the rented group, whose id equals the org's group count, can be
		// counted.
		int[] wrestler_count = new int[ org_data.group.Count + 1 ];		//部門ごとの選手人数を数える。
		
		//独立組織ID
		int independentID = org_data.group.Count;
		
		// CompareAccount_Group sorts the RandomGroup whose group_order equals this value to the
		// end.
		independent_id = org_data.group[0].order_id;
		for( int gi = 0 ; gi < org_data.group.Count ; gi++ ) {		//UI(独立組織)以外を探す
			FP_GroupData group = org_data.group[gi];
			foreach( WrestlerID wid in group.wrestler ) {
				FP_WrestlerData wrestler_data = data.GetFPWrestlerData( wid );

				if( wrestler_data == null ){
					continue;
				}
				//事故による故障と契約解除以外は試合に出る
				if( wrestler_data.state != FP_WrestlerState.OK ) {
					continue;
				}

				RandomWrestler	rw = new RandomWrestler( wrestler_data , gi );
				ret_val.Add(rw);
			}
		}
		
		for( int oi = 0 ; oi < data.orgList.Count ; oi ++ ){		//他団体リストから摘むための選手リストをGET
			if( oi == org_id ) continue;		//自分の団体は含まない
			FP_OrgData o_org_data = data.orgList[oi];
			foreach( FP_GroupData group in o_org_data.group ){		//選手リストをGET
				foreach( WrestlerID wid in group.wrestler ){		//貸し借りを調べる
					FP_WrestlerData wrestler_data = data.GetFPWrestlerData(wid);
					if(wrestler_data == null)
						continue;
					if (wrestler_data.state != FP_WrestlerState.Renting) {
						continue;
					}
					if (wrestler_data.rental_id != org_id) {
						continue;
					}
				
					RandomWrestler	rw = new RandomWrestler(wrestler_data , independentID);
					ret_val.Add( rw );
				}
			}
		}
		
		for( int c_id = 0 ; c_id < 4 ; c_id ++ ){					//国フリー選手から摘む
			foreach( WrestlerID wid in data.freeWrestlerList[c_id] ){	//貸し借りを調べる
				FP_WrestlerData wrestler_data = data.GetFPWrestlerData(wid);
				if( wrestler_data == null ) continue;
				if( wrestler_data.state != FP_WrestlerState.Renting ) continue;
				if( wrestler_data.rental_id != org_id ) continue;
				
				RandomWrestler	rw = new RandomWrestler(wrestler_data , independentID);
				ret_val.Add( rw );
			}
		}
		
		//除外選手フィルター
		if( except_list != null ) {
			foreach( WrestlerID data0 in except_list ) {
				// Every listed id is removed, whichever group it came from.
				ret_val.RemoveAll(x => x.wrestler_data.wrestlerID == data0);
			}
		}
		//CPUの場合
		if( is_cpu == true ){
			//状態が悪い選手を除去する
			if ( ret_val.Count >= 5) {
				foreach (RandomWrestler tr in ret_val) {
					tr.sortPrm = GetBadConditionPoint(tr.wrestler_data);
					for (int i = 0; i < 4; i ++) {
						// Score is the health percent plus the four part percents. A total at or
						// above 100 means certain removal below.
						tr.sortPrm += Get_PertsPersent(tr.wrestler_data.parts_hp[i], tr.wrestler_data.flg_parts_bom[i]);
					}
				}
				ret_val.Sort(delegate(RandomWrestler a, RandomWrestler b) {
					// Sorted in ascending order of truncated score, so the lowest-risk wrestlers
					// come first.
					return (int)a.sortPrm - (int)b.sortPrm;
				});
				
				List<WrestlerID> eraceSchedule = new List<WrestlerID>();
				// Only indices below Count - 4 are tested, so the four highest-scoring wrestlers
				// at the end of the sorted list are never removed and at least four always stay.
				// For example, with 7 candidates only indices 0 to 2 are tested.
				for ( int i = 0; i < ret_val.Count - 4; i ++ ) {		//試合が組めなくなること防止のため、リミットをかけておく。
						if ( ret_val[i].sortPrm >= 100.0f ) {	//固定値が100%の場合は、無条件で除去
							eraceSchedule.Add( ret_val[i].wrestler_data.wrestlerID );
						}
						else if ( FP_ProgressData.CheckProbability( (int)ret_val[ i ].sortPrm ) ) {
							eraceSchedule.Add( ret_val[i].wrestler_data.wrestlerID );
						}
				}
				
				foreach( WrestlerID data0 in eraceSchedule ) {
					ret_val.RemoveAll(x => x.wrestler_data.wrestlerID == data0);
				}
			}
		}
		else{
			// Iterating backward keeps RemoveAt from shifting the entries that are still to be
			// checked.
			for( int a = ret_val.Count - 1 ; 0 <= a ; a -- ){
				WrestlerID wid = ret_val[a].wrestler_data.wrestlerID;
				if( CheckWrestlerCondition( wid ) == false ){
					ret_val.RemoveAt(a);
				}
			}
		}
		
		// In-place random shuffle, so picks that take the first match from a group are random.
		for( int si = ret_val.Count - 1 ; 0 < si ; si -- ){
			int sj = Random.Range(0, si + 1);
			RandomWrestler swap = ret_val[si];
			ret_val[si] = ret_val[sj];
			ret_val[sj] = swap;
		}
		
		//グループごと（団体・国別）に所属選手数を算出
		foreach( RandomWrestler val in ret_val ){
			// Counted after filtering and shuffling, so groups emptied by the filters get a count
			// of 0 and are removed below.
			wrestler_count[ val.group_id ] ++;
		}
		
		//エントリー可グループOrgのリストを作り、選手数が多い順にソート
		entry_group = new List<RandomGroup>();
		for( int i = 0 ; i < org_data.group.Count + 1 ; i ++ ){
			// group_order is the group index i, which is the same value stored in
			// RandomWrestler.group_id.
			entry_group.Add( new RandomGroup( wrestler_count[ i ], i ) );
		}
		
		entry_group.Sort(delegate (RandomGroup a, RandomGroup b) {
			return CompareAccount_Group( a, b );
		});
		
		//選手数が0以下になったグループは参照する必要なし
		entry_group.RemoveAll(x => x.wrestler_count == 0);
		
		return ret_val;
	}
	
	/*--------------------------------------------------------
	
		選手情報をチェックする
	
	---------------------------------------------------------*/
	private static bool CheckWrestlerCondition(WrestlerID wid)
	{
		// A wrestler fails when its data is missing, its condition is Bad, or any of its four
		// parts has HP of 40 or less.
		FP_ProgressData	progress = FP_ProgressData.GetCurrent();
		FP_WrestlerData	wdata = progress.GetFPWrestlerData( wid );
		
		if( wdata == null ){		//出場禁止
			return	false;
		}
		
		if (wdata.GetCondition() == FP_WrestlerData.Condition.Bad) {		//体調が悪いパターン
			return false;
		}
		
		for( int i = 0 ; i < 4 ; i ++ ){
			if (wdata.parts_hp[i] <= 40) {		//怪我してるパターン、40以下は出場や治療に出る
				return false;
			}
		}
		return	true;
	}
	
	/*--------------------------------------------------------

		貸し借りリストの作成を行う。
	
	---------------------------------------------------------*/
	private static List<WrestlerID> MakeRentalWrestlerList(int org_id)
	{
		// Collects ids with state Renting and rental_id equal to org_id, from every other org's
		// groups and from each country's free list.
		FP_ProgressData	data = FP_ProgressData.GetCurrent();
		List<WrestlerID>	wid_list = new List<WrestlerID>();
		
		//他団体自由人のリストを作成
		for( int oi = 0 ; oi < data.orgList.Count ; oi ++ ){
			if( oi == org_id ) continue;		//自分の団体を入れると、調べるのが馬鹿らしくなるので、自分の団体は含めない。
			
			FP_OrgData	org_data = data.orgList[oi];
			foreach( FP_GroupData group in org_data.group ){
				foreach( WrestlerID wid in group.wrestler ){
					FP_WrestlerData	wrestler_data = data.GetFPWrestlerData(wid);
					if(wrestler_data == null)
						continue;
					if( wrestler_data.state != FP_WrestlerState.Renting)
						continue;
					if( wrestler_data.rental_id != org_id )
						continue;
					
					wid_list.Add(wid);
				}
			}
		}
		
		//国の自由人リスト追加
		for( FP_Country cid = FP_Country.USA ; cid < FP_Country.Num ; cid ++ ){
			foreach( WrestlerID wid in data.freeWrestlerList[(int)cid] ){
				FP_WrestlerData	wrestler_data = data.GetFPWrestlerData(wid);
				if(wrestler_data == null)
					continue;
				
				if( wrestler_data.state != FP_WrestlerState.Renting)
					continue;
				if( wrestler_data.rental_id != org_id )
					continue;
				
				wid_list.Add(wid);
			}
		}
		
		return	wid_list;
	}
	
	/*--------------------------------------------------------
	
		各選手に対して確率を決定し、状態が悪い選手を除外する
	
	---------------------------------------------------------*/
	public static void ExcludeBadConditionWrestlers( List<GroupWrestlerList> group_wrestler_list, int min_wnum = FP_CmnConst.MinEntryNum_Tournament_COM ){
		// Scores every wrestler in the groups like Get_Random_WrestlerList does and tests them
		// from lowest score upward. Removal stops once the total would fall to min_wnum. For
		// example, 20 wrestlers with min_wnum 8 allow at most 12 removals, and 8 or fewer
		// wrestlers allow none.
		FP_ProgressData	data = FP_ProgressData.GetCurrent();
		List<RandomWrestler>	wrestler_list = new List<RandomWrestler>();
		
		int group_id = 0;
		foreach( GroupWrestlerList group in group_wrestler_list ) {
			foreach( WrestlerID wid in group.wrestlerList ) {
				FP_WrestlerData	wdata = data.GetFPWrestlerData( wid );
				RandomWrestler	rw = new RandomWrestler( wdata , group_id );
				
				// This writes the id into the FP_WrestlerData returned by GetFPWrestlerData.
				rw.wrestler_data.wrestlerID = wid;
				
				float	sortPrm = GetBadConditionPoint( wdata );
				for ( int i = 0; i < 4; i ++ ) {
					sortPrm += Get_PertsPersent( wdata.parts_hp[ i ], wdata.flg_parts_bom[ i ] );
				}
				
				rw.sortPrm = sortPrm;
				wrestler_list.Add(rw);
			}
			
			group_id ++;
		}
		
		wrestler_list.Sort(delegate(RandomWrestler a , RandomWrestler b ){
			return (int)a.sortPrm - (int)b.sortPrm;
		});
		
		int num = 0;
		foreach ( GroupWrestlerList list in group_wrestler_list ) {
			num += list.wrestlerList.Count;
		}
		
		int excludableNum = num - min_wnum; //除去出来る選手数（必要選手数以下にならないように調整する）
		
		foreach ( RandomWrestler wr in wrestler_list ) {
			if ( excludableNum <= 0 ) {
				break;
			}
			
			// Each removal depends on FP_ProgressData.CheckProbability with the truncated score. A
			// wrestler that fails the roll is kept and the loop moves on.
			if( FP_ProgressData.CheckProbability( (int)wr.sortPrm)  ){
				group_wrestler_list[ wr.group_id ].wrestlerList.Remove( wr.wrestler_data.wrestlerID );
				
				excludableNum --;
			}
		}	
		
		return;
	}
	
	//体調不良選手、フォール負け負傷選手の除外方法、足りない場合のブースターはOff
	public static void ExcludeBadConditionWrestlers2( List<GroupWrestlerList> group_wrestler_list ){
		// Failing wrestlers are collected first and removed afterwards, because removing from a
		// List<T> while a foreach walks it throws an InvalidOperationException.
		FP_ProgressData	data = FP_ProgressData.GetCurrent();
		List<RandomWrestler> wrestler_list = new List<RandomWrestler>();
		
		int group_id = 0;
		foreach( GroupWrestlerList group in group_wrestler_list ) {
			foreach( WrestlerID wid in group.wrestlerList ) {
				if( CheckWrestlerCondition( wid ) == false ){
					FP_WrestlerData	wdata = data.GetFPWrestlerData( wid );
					RandomWrestler	rw = new RandomWrestler( wdata , group_id );
					wrestler_list.Add(rw);
				}
			}
			
			group_id ++;
		}
		
		foreach( RandomWrestler wr in wrestler_list ){
			group_wrestler_list[ wr.group_id ].wrestlerList.Remove( wr.wrestler_data.wrestlerID );
		}
		return;
	}

	//部門ごとにまとめた選手を作る
	public static List<GroupWrestlerList> GetAvailableWrestlerList_EachGroup( int org_id, List<WrestlerID> exclude_list = null, bool only_junior = false ) {
		// Returns one list per org group, in org order, holding OK-state wrestlers (juniors only
		// when only_junior is set), plus a final list of wrestlers rented to this org. That final
		// list's index equals the org's group count.
		FP_ProgressData	data = FP_ProgressData.GetCurrent();
		FP_OrgData		org_data = data.orgList[org_id];

		//観戦された選手の参加者リスト配列を作成する
		List<GroupWrestlerList> returnList = new List<GroupWrestlerList>();
		
		independent_id = org_data.group[0].order_id;
		foreach ( FP_GroupData group in org_data.group ) {		//UI(独立組織)以外を探す
			
			GroupWrestlerList gList = new GroupWrestlerList();
			
			foreach( WrestlerID wid in group.wrestler ) {
				FP_WrestlerData wrestler_data = data.GetFPWrestlerData( wid );

				if( wrestler_data == null ){
					continue;
				}
				//事故による故障と契約解除以外は試合に出る
				if( wrestler_data.state != FP_WrestlerState.OK ) {
					continue;
				}
				
				//ジュニアだけピックしたい場合は、体重はチェックしておく
				if ( only_junior ) {
					WrestlerParam wData = DataBase.GetWrestlerParam( wid );
					if ( wData == null ) {
						continue;
					}
					if ( wData.weightClass != WeightClassEnum.Junior ) {
						continue;
					}
				}

				gList.wrestlerList.Add( wid );
			}
			
			returnList.Add( gList );
		}
		
		GroupWrestlerList gListE = new GroupWrestlerList();
		gListE.wrestlerList = MakeRentalWrestlerList( org_id );
		returnList.Add( gListE );

		if ( null != exclude_list ) {
			
			//除外対象の選手が居ればレコードを抜いておく。
			for ( int i = 0; i < exclude_list.Count; i ++ ) {	//観戦された選手2人
				 
				for ( int j = 0; j < returnList.Count; j ++ ) {	//組（団体とか）
					// The IndexOf check is redundant, because Remove on a missing id just returns
					// false. Either way, only the first occurrence in each group is removed.
					if ( 0 <= returnList[ j ].wrestlerList.IndexOf( exclude_list[ i ] ) ) {
						returnList[ j ].wrestlerList.Remove( exclude_list[ i ] );
					}
				}
			}
		}
		
		return returnList;
	}
	
	/*--------------------------------------------------------
	
		当たる数のシミュレート（ノーマル、カスタムGPなど）
	
	---------------------------------------------------------*/
	
	private static int[] GetCardNum_Normal( int wnum, MatchType match_type, bool is_cross_promotion ) {
		// num[0] counts singles, num[1] two-man tags, num[2] three-man tags and num[3] four-man
		// tags, which use 2, 4, 6 and 8 wrestlers. num[4] is never set.
		int[]	num = new int[5];
		
		//10試合までしか出場できないので、GATEを加えるようにしたので、試合数上限も5→10に変更
		int max = 10;

		//デスマッチ系と、ルール交流戦の場合は丁度半分にして組む
		//(元々カスタムマッチは出場上限が強制されている。10試合までしか出せない)
		//本来はカスタムマッチに備わっている2L、2Rを流用するのが本来の設計で正しいはずなのだが
		//敢えてきちんと計算してカード配分するのが、さらに散らばりながらもそれらしくなるかと思い↓のような方式としている。
		bool	is_half = false;
		if( match_type == MatchType.SWA ||
			match_type == MatchType.Gruesome ||
			match_type == MatchType.S1 ||
			is_cross_promotion == true ) is_half = true;
			
		// Fewer than six wrestlers, or a halving rule, gives singles only: wnum / 2 matches, or 5
		// for cross-promotion, capped at 10. For example, SWA with 9 wrestlers gives 4 singles.
		if( wnum < 6 || is_half == true ){
			//デスマッチ又は特殊ルールで奇数は2対2で組む
			if( is_cross_promotion == true ){
				max = 5;
			}
			else {
				max = ( wnum / 2 );
			}
			
			if( 10 < max ){
				max = 10;
			}
			
			num[ 0 ] = max;
			return num;
		}

		//8人対8人
		for( int i = 0 ; i < 10 ; i ++ ){
			
			//試合数がマックスになったので脱出
			if( max <= 0 ) break;
			
			// The table row depends on the wrestlers left before this match size started, because
			// wnum only drops after the loop ends.
			int need = wnum;
			if( 60 < need ){
				need = 60;
			}
			
			//4人タッグは、上限
			if( probability_4MenTag[ need ][ i ] == 0.0f ) break;
			
			// The first zero entry or the first failed roll ends this match size, so each extra
			// card of the same size must pass another roll.
			if( Check_RandomWrestlerSelect( probability_4MenTag[ need ][ i ] ) == false ) break;

			num[ 3 ] ++;
			max --;
		}
		
		//試合数がマックスになったので脱出
		if( max <= 0 ) {
			return num;
		}
		
		// Takes away the wrestlers used by the granted matches before the next size reads its
		// table. For example, 20 wrestlers with one four-man tag leave 12 for the three-man table.
		wnum -= (num[ 3 ] * 8);
		
		//6人対6人
		for( int i = 0 ; i < 10 ; i ++ ){
			
			//試合数がマックスになったので脱出
			if( max <= 0 ) break;
			
			int need = wnum;
			if( 60 < need ){
				need = 60;
			}
			
			//3人タッグは、上限
			if( probability_3MenTag[ need ][ i ] == 0.0f ) break;
			
			if( Check_RandomWrestlerSelect( probability_3MenTag[ need ][ i ] ) == false ) break;

			num[ 2 ] ++;
			max --;
		}
		
		//試合数がマックスになったので脱出
		if( max <= 0 ) {
			return num;
		}
		
		wnum -= (num[ 2 ] * 6);
		
		//4人対4人
		for( int i = 0 ; i < 10 ; i ++ ){
			
			//試合数がマックスになったので脱出
			if( max <= 0 ) break;
			
			int need = wnum;
			if( 60 < need ){
				need = 60;
			}
			
			//タッグマッチ上限
			if( probability_Tag[ need ][ i ] == 0.0f ) break;
			
			if( Check_RandomWrestlerSelect( probability_Tag[ need ][ i ] ) == false ) break;
			
			num[ 1 ] ++;
			max --;
		}
		
		//マックスになったので脱出
		if( max <= 0 ) {
			return num;
		}
		
		wnum -= ( num[ 1 ] * 4 );
		
		//2対2(フリマッチ) wnum % 2 == 0でシングル、in == 1でトリオ
		//wnum == 2で1選手なので横線
		if( max > 0 ){
			while( true ){
				//試合数がマックスになったので脱出
				if( max <= 0 ) break;
				if( wnum < 2 ) break;
				
				// Singles use up the rest two at a time until max or wnum runs out. If rolls gave
				// one four-man tag and two two-man tags from 20 wrestlers, 4 remain and 2 singles
				// are added, making 5 matches.
				num[ 0 ] ++;
				max -- ;
				wnum -= 2;
			}
		}
		
		return num;
	}
	
	/*--------------------------------------------------------
	
		試合の属性を取得する
	
	---------------------------------------------------------*/
	// 4カードの書く属性を参照し、最頻出の属性をメインの属性とする
	private static FP_MatchStyle	 Get_MatchStyle(FP_MatchData md)
	{
		// Counts each present wrestler's rank-0 style and records their trust. An unshared top
		// style wins. Otherwise the style of the wrestler with the uniquely highest trust wins,
		// and if that is tied too, the style of blue slot 0.
		FP_ProgressData	progress = FP_ProgressData.GetCurrent();
		int[]	style_cnt = new int[(int)FP_MatchStyle.Num];
		int[,]	swa = new int[2,4];

		//選手のスタイルを参照して計算
		for( int a = 0 ; a < 2 ; a ++ ){
			for( int b = 0 ; b < 4 ; b ++ ){
				WrestlerID wid = md.corner[a, b].wrestlerID;
				if (wid == WrestlerID.Invalid) {	//参加選手がいないコーナーはスルー
					continue;
				}

				FP_WrestlerData	wdata = new FP_WrestlerData();
				wdata = progress.GetFPWrestlerData( wid );
				style_cnt[(int)wdata.GetStyleByRank(0)] ++;
				swa[a,b] = wdata.trust;
			}
		}

		//一番出現率が高い試合属性を決定
		bool	same_num = true;
		FP_MatchStyle	most_style = FP_MatchStyle.Strong;
		for( FP_MatchStyle a = FP_MatchStyle.KingsRoad ; a < FP_MatchStyle.Num ; a ++ ){
			// A strictly larger count takes the lead and clears the tie flag. An equal count marks
			// a tie with the current leader.
			if(style_cnt[(int)a] >	style_cnt[(int)most_style]){
				same_num = true;
				most_style = a;
			} else if (style_cnt[(int)a] ==	style_cnt[(int)most_style]) {
				same_num	=	false;
			}
		}

		//属性が2つ以上ある場合は、信念の高い者が決定
		if( same_num == true )
			return most_style;

		//信念が最も高い方の属性で試合する
		same_num	= true;
		int	most_index = 0;
		CornerSide most_side = CornerSide.Blue;
		for( CornerSide a = CornerSide.Blue ; a < CornerSide.Max ; a ++ ){
			for( int b	=	0 ; b < 4 ; b ++ ) {
					//ヘッドは除外、ヘッド以外で
					if (a	== CornerSide.Blue && b == 0 ) {
						continue;
					}

					if( swa[(int)a,b] > swa[ (int)most_side , most_index ] ) { 
					same_num = true;
					most_side = a;
					most_index = b;
				}
				else if( swa[(int)a,b] == swa[ (int)most_side , most_index ] ) {
					same_num = false;
				}
			}
		}

		if( same_num == true ) {
			FP_WrestlerData	wrestler_data = progress.GetFPWrestlerData(md.corner[(int)most_side,most_index].wrestlerID);
			return wrestler_data.GetStyleByRank(0);
		}

		{
			FP_WrestlerData	wrestler_data = progress.GetFPWrestlerData(md.corner[0,0].wrestlerID);
			return wrestler_data.GetStyleByRank(0);
		}
	}

	/*--------------------------------------------------------

		トーナメント用の試合数を返す関数

	---------------------------------------------------------*/
	
	public static TagType DecideTournamentTagMatchType( int wnum , MatchType match_type = MatchType.Normal ) {

		//他のタイトルマッチ、ハードコアデスマッチ、ストロングで強制的にこの大会が組まれた場合は、必ずシングルにする
		if( match_type == MatchType.SWA ||
			match_type == MatchType.Gruesome ||
			match_type == MatchType.S1
		) return TagType.Single;
		
		// Starts as Single, so a roll above the summed percentages still returns Single.
		TagType	ret_tag_type = TagType.Single;
		int	percent = 0;
		int out_num = Random.Range(0,100 + 1);		//0% ~ 100% で検出
		
		for( TagType tt = TagType.Single ; tt < TagType.EightManTag ; tt ++ ){			//0% ~ 100%で検出なので、徐々に広がるように範囲を算出
			// Adds the percentages cumulatively. For example, with slices 50, 30, 15 and 5, a roll
			// of 60 skips the first type (50 < 60) and picks the second (80 >= 60).
			percent += (int)torournament_percent[(int)tt];
			if(percent < out_num ) {
				continue;
			}
		
			//定額パーセント以下になったので継続、続いて取得可能タグ試合数を調べるが、
			//シングルは調べない
			ret_tag_type = tt;
			break;
		}
		
		//人数チェック
		//何かしらの原因で観戦選手リストが取得出来ない場合は、この７行+処理は実行しない
		//ナゼか最大値まで降りている場合も同様。
		//そこでウザイ場合は TagType.Single; を返すようにしている
		int	entry_num = TitleMatch_Data.GetTagEntryNum( ret_tag_type );
		
		// The pick is dropped to Single unless at least four teams could be formed. For example, a
		// type with entry_num 2 needs 8 wrestlers.
		if( wnum < ( entry_num * 4 ) ) {		//最大でも何チーム作れるか→7人で2対2→不可→1対1
			ret_tag_type = TagType.Single;
		}

		return ret_tag_type;

}
	/// <summary>
	/// Orders by popularity in the current country, then by average popularity, ascending in both
	/// cases. Remaining ties put the higher wrestler id first.
	/// </summary>
	private static int CompareAccount_Wrestler( RandomWrestler data1, RandomWrestler data2 ) {
		if ( data1.wrestler_data.popularity[ (int)country ] > data2.wrestler_data.popularity[ (int)country ] )				return +1;
		if ( data1.wrestler_data.popularity[ (int)country ] < data2.wrestler_data.popularity[ (int)country ] )				return -1;
		if ( data1.wrestler_data.GetAveragePopularity() > data2.wrestler_data.GetAveragePopularity() )				return +1;
		if ( data1.wrestler_data.GetAveragePopularity() < data2.wrestler_data.GetAveragePopularity() )				return -1;
		return ( int )data2.wrestler_data.wrestlerID - ( int )data1.wrestler_data.wrestlerID;
	}

	/// <summary>
	/// Same ordering as the wrestler comparer, applied to each match's totals, with the lowest
	/// participant id breaking ties.
	/// </summary>
	private static int CompareAccount_Data( FP_MatchData data1 , FP_MatchData data2 )
	{
		//人気が高い選手が居るマッチを先頭に
		if( data1.GetTotalPopularity(country) > data2.GetTotalPopularity(country) ) return +1;
		if( data1.GetTotalPopularity(country) < data2.GetTotalPopularity(country) ) return -1;
		if( data1.GetTotalAveragePopularity() > data2.GetTotalAveragePopularity() ) return +1;
		if( data1.GetTotalAveragePopularity() < data2.GetTotalAveragePopularity() ) return -1;
		return (int)data2.GetLowestWrestlerID() - (int)data1.GetLowestWrestlerID();
	}
	
	//グループの比較。
	//２：：人数。数が多いグループからRする
	private static int CompareAccount_Group( RandomGroup data1 , RandomGroup data2 )
	{
		//フリーは後
		if( data1.group_order == independent_id ) return +1;
		// The group matching independent_id sorts last. Others go by larger wrestler_count first,
		// then by lower group_order.
		if(	data2.group_order == independent_id ) return -1;
		
		//人数（多い所から）、たくさんいると同じレベルの選手が多くなるなど、塊ができやすくなる。
		if( data1.wrestler_count < data2.wrestler_count ) return +1;
		if( data1.wrestler_count > data2.wrestler_count ) return -1;
		
		return data1.group_order - data2.group_order;
	}
	
	/// <summary>
	/// Ids without a WrestlerParam are not counted.
	/// </summary>
	private static int GetJuniorWrestlerNum( List< WrestlerID > wlist ){
		int nu = 0;
		for( int i = 0 ; i < wlist.Count ; i ++ ){
			WrestlerParam pData = DataBase.GetWrestlerParam( wlist[ i ] );
			if( pData == null ) continue;
			
			if( pData.weightClass == WeightClassEnum.Junior ){
				nu ++;
			}
		}
		return nu;
	}
	
	/*--------------------------------------------------------

		タイトルマッチ挿入（Normal・Catrero型）

	---------------------------------------------------------*/
	
	private static List<int> GetAvailableBeltList_Normal(int org_id, MatchType match_type, List<RandomWrestler> wrestler_list) {
		// Returns indexes of belts that can be defended from this pool. Only singles belts qualify
		// under SWA, Gruesome or S1. A vacant belt needs to be this org's own and have twice a
		// team's worth of wrestlers. A held belt needs every champion present and one challenger
		// team left after the champions.
		FP_ProgressData progress = FP_ProgressData.GetCurrent();
		
		List< WrestlerID > wlist = new List< WrestlerID >();
		for( int i = 0 ; i < wrestler_list.Count ; i ++ ){
			wlist.Add( wrestler_list[ i ].wrestler_data.wrestlerID );
		}
		
		List< int > retList = new List< int >();
		for( int i = 0 ; i < progress.org_belt.Count ; i += 1 ){
			FP_BeltData belt_data = progress.org_belt[i];
			if(belt_data.data.playerNum != TagType.Single && (match_type == MatchType.SWA || match_type == MatchType.Gruesome || match_type == MatchType.S1) )
				continue;
			
			int	entry_limit;
			if(belt_data.data.GetChampionNum() <= 0){			//初回
				if(belt_data.originalOrgID != org_id) {
					continue;
				}
				entry_limit = (TitleMatch_Data.GetTagEntryNum( belt_data.data.playerNum ) * 2);		//初代王者は2倍出せるような条件
			} else {
				//王者にエントリーがない場合は飛ばす
				if(!belt_data.IsAvailableAllChamipons(wlist)){
					continue;
				}
				//王者決定時、王者を一時的に消す
				for( int j = 0 ; j < 4 ; j ++ ){
					WrestlerID wid = belt_data.data.wrestlerID[j];
					if(wid != WrestlerID.Invalid) {
						// wlist is shared across the belt loop, so champions removed for one belt
						// stay removed while later belts are checked.
						wlist.Remove( wid );
					}
				}
				entry_limit = TitleMatch_Data.GetTagEntryNum( belt_data.data.playerNum );
			}

			//ベルトジュニアの場合は、ジュニアの数で比較する
			if( belt_data.data.weightClass == WeightClassEnum.Junior ){
				int jNum = GetJuniorWrestlerNum( wlist );
				if( jNum < entry_limit ) continue;
			}
			else{
				if( wlist.Count < entry_limit ) continue;		//該当人数よりも、リストに載っている選手が少ない場合は棄却
			}
			retList.Add( i );
		}
		
		return retList;
	}
	
	/// <summary>
	/// Champions of a held belt fill the red corner and only the blue corner is drawn. A vacant
	/// belt draws both corners at random, juniors only for a junior belt. Returns null if the pool
	/// runs out partway.
	/// </summary>
	private static FP_MatchData MakeATitleMatch_Normal(int title_id, List<RandomWrestler> wrestler_list) {
		FP_ProgressData progress = FP_ProgressData.GetCurrent();
		FP_BeltData belt_data = progress.org_belt[ title_id ];
		FP_MatchData md = new FP_MatchData();
		md.title_id = title_id;

		List< WrestlerID > wlist = new List< WrestlerID >();
		
		for( int i = 0 ; i < wrestler_list.Count ; i ++ ){		//ジュニアベルトの場合ジュニアの選手リストを作る
			WrestlerID wid = wrestler_list[ i ].wrestler_data.wrestlerID;
			if( belt_data.data.weightClass == WeightClassEnum.Junior ){
				WrestlerParam wParam = DataBase.GetWrestlerParam( wid );
				if( wParam.weightClass != WeightClassEnum.Junior ){
					continue;
				}
			}
			wlist.Add( wid );
		}
		
		bool	is_first_winner = false;
		if( belt_data.data.GetChampionNum() > 0 ){
			for( int i = 0 ; i < 4 ; i ++ ){
				WrestlerID	wid = belt_data.data.wrestlerID[i];
				if(wid != WrestlerID.Invalid) {
					md.corner[1,i].wrestlerID = wid;
					md.corner[1,i].control	  = MenuPadKind.COM;
					wlist.Remove( wid );
				}
			}
			is_first_winner = true;
		}

		//prime_corner は先に決まった選手の数だけ0から加算されるように設定する
		//ベルトの王者が0名の場合は、0から開始.1名の場合は、1から開始(青コーナーは先鋒から)
		//さらに、設定した選手数だけチーム名が更新されるのでそれらの残った選手を適正に割り当てて行く
		int entry_num = TitleMatch_Data.GetTagEntryNum( belt_data.data.playerNum );
		for( int i = 0 ; i < 2 ; i ++ ){
			if(is_first_winner == true && i == 1) continue;		//初観戦の場合は、赤コスチュームが決定しているので回避
			
			for( int j = 0 ; j < entry_num ; j ++ ){
				if(wlist.Count <= 0 ) {
					return null;
				}
				WrestlerID wid = wlist[Random.Range( 0, wlist.Count )];
				md.corner[i,j].wrestlerID = wid;
				md.corner[i,j].control    = MenuPadKind.COM;
				wlist.Remove( wid );
			}
		}
				
		return md;
	}
	
	/// <summary>
	/// Removes only the first entry with this id.
	/// </summary>
	private static void RemoveFromRandomWrestlerList( List<RandomWrestler> wrestler_list, WrestlerID wid ) {
		for ( int i = 0; i < wrestler_list.Count; i ++ ) {
			if ( wrestler_list[ i ].wrestler_data.wrestlerID == wid ) {
				wrestler_list.RemoveAt( i );
				break;
			}
		}
	}
	
	/// <summary>
	/// Removes the first occurrence of the id from every group, so a wrestler listed in more than
	/// one group disappears from all of them.
	/// </summary>
	private static void RemoveFromRandomWrestlerList( List<GroupWrestlerList> wrestler_list, WrestlerID wid ) {
	
		for ( int i = 0; i < wrestler_list.Count; i ++ ) {
			wrestler_list[ i ].wrestlerList.Remove( wid );
		}
	}

	/// <summary>
	/// Takes every valid id from both corners of the title match out of the normal-card pool.
	/// </summary>
	private static void RemoveTitleMatchParticipants( List<RandomWrestler> wrestler_list, FP_MatchData md ) {
		for( int i = 0 ; i < 2 ; i ++ ){
			for( int j = 0 ; j < 4 ; j ++ ){
				WrestlerID	wid = md.corner[i,j].wrestlerID;
				if(wid == WrestlerID.Invalid) continue;
				
				RemoveFromRandomWrestlerList( wrestler_list, wid );
			}
		}
	}

	/// <summary>
	/// Same test as GetAvailableBeltList_Normal, except that only belts of the tournament's tag
	/// type count and the size requirements are three teams (vacant) and two teams (held) instead
	/// of two and one.
	/// </summary>
	private static List<int> GetAvailableBeltList_Tounament(int org_id , TagType tag_type, List<GroupWrestlerList> group_wrestler_list) {		//トーナメントの場合
		FP_ProgressData progress = FP_ProgressData.GetCurrent();

		List< WrestlerID > wlist = new List< WrestlerID >();
		for( int i = 0 ; i < group_wrestler_list.Count ; i ++ ){
			List< WrestlerID > wList = group_wrestler_list[ i ].wrestlerList;
			for( int j = 0 ; j < wList.Count ; j ++ ){
				wlist.Add( wList[ j ] );
			}
		}

		List< int > retList = new List< int >();
		for( int i = 0 ; i < progress.org_belt.Count ; i += 1 ){
			FP_BeltData belt_data = progress.org_belt[i];
			if(belt_data.data.playerNum != tag_type)
				continue;	//試合形式指定なので飛ばす（タグタイプが違うので飛ばす）

			int	entry_limit;			//3倍に設定した方が、4人タッグの様なバインドをかなり減らせるのではないか？とのことで変更。
			if(belt_data.data.GetChampionNum() <= 0){			//初回
				if(belt_data.originalOrgID != org_id) {
					continue;
				}
				entry_limit = (TitleMatch_Data.GetTagEntryNum( belt_data.data.playerNum ) * 3);		//初代王者のみ以外の場合は、3倍出せるような条件
			} else {
				//王者にエントリーがない場合は飛ばす
				if(!belt_data.IsAvailableAllChamipons(wlist)){
					continue;
				}
				//王者決定時、王者を一時的に消す
				for( int j = 0 ; j < 4 ; j ++ ){
					WrestlerID wid = belt_data.data.wrestlerID[j];
					if(wid != WrestlerID.Invalid) {
						wlist.Remove( wid );
					}
				}
				entry_limit = (TitleMatch_Data.GetTagEntryNum( belt_data.data.playerNum ) * 2);	//初代王者以外の場合は、2倍出せるような条件
			}

			//ベルトジュニアの場合は、ジュニアの数で比較する
			if( belt_data.data.weightClass == WeightClassEnum.Junior ){
				int jNum = GetJuniorWrestlerNum( wlist );
				if( jNum < entry_limit ) continue;
			}
			else{
				if( wlist.Count < entry_limit ) continue;		//該当人数よりも、リストに載っている選手が少ない場合は棄却
			}
			retList.Add( i );
		}
		
		return retList;
	}
	
	/// <summary>
	/// A group entry in entry_group: its wrestler count when built, its group id in group_order,
	/// and limit_count, which is read only by Get_GroupOrderID_Tournament.
	/// </summary>
	public class RandomGroup {
		public int wrestler_count;
		public int group_order;
		public int limit_count;
				
		public RandomGroup( int count, int id ) {
			wrestler_count = count;
			group_order = id;
		}
	}
}
