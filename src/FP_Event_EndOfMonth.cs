/*
 * Applies the month-end event rules to the current progress data and queues their messages in
 * Dialog_Event, normally after opening the event dialog. Set_Event is the entry point. When the
 * booking can be held, it sets DoneMatchInThisMonth, runs the rental boycott check, which can
 * remove matches and clear that flag again, and shows the founding message once. It then reports a
 * quarrel match, enables the next button and applies the penalty for a broken cross-promotion
 * promise. Add_AdvertiseEvent reads the same flag, so it acts only in a month where a match was
 * held. Each boycott helper rolls its own chance and calls Boycott_OrgParamDown when it fires.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 決められた日に発動すべき処理を取りまとめたスクリプト
/// </summary>
public class FP_Event_EndOfMonth {
	
	/// <summary>
	/// Amount shown in the penalty message and added to overhead costs.
	/// </summary>
	const int PENALTY_MP = 3000000;
	
	/// <summary>
	/// 恨みマッチ追加処理
	/// </summary>
	public static void Add_Quarrel_Match()
	{
		FP_ProgressData dat = FP_ProgressData.GetCurrent();
		MatchBookingData booking = dat.myMatchBookingData;
		
		// Tournaments and empty quarrel slots produce no message.
		if( booking.matchKind == FP_MatchKind.Tournament )
		{
			return;
		}
		
		if( dat.quarrel_wrestler[(int)CornerSide.Blue] == WrestlerID.Invalid ||
		   dat.quarrel_wrestler[(int)CornerSide.Red] == WrestlerID.Invalid )
		{
			return;
		}
		
		//恨み帳の2人の試合かどうか
		foreach( FP_MatchData matchData in booking.matchList )
		{
			// At most one message is queued, for the first match that IsQuarrelMatch accepts.
			// Names are read in corner order, index 0 then index 1.
			if( false == matchData.IsQuarrelMatch() )
			{
				continue;
			}
			FP_MainMenu.inst.OpenEventDialog();
			
			//名前を取得
			string[] name = new string[2];
			for( int i = 0;i < 2 ;i++)
			{
				WrestlerParam param = DataBase.GetWrestlerParam( dat.quarrel_wrestler[i] );
				name[i] = param.name1;
			}
			Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.QUARREL_MATCH, name[0] , name[1]),Dialog_Event.SE.NORMAL, FP_EventBG.RELATION);
			break;
		}
	}

	/// <summary>
	/// レンタルレスラー関連處理
	/// </summary>
	public static void Set_RentalWrestlerEvent( )
	{
		FP_ProgressData dat = FP_ProgressData.GetCurrent();

		//レンタル中のレスラー抽出
		List<WrestlerID> wrestlerID = new List<WrestlerID>();
		// Only wrestlers in the Renting state with rental_id 0 are checked.
		foreach( FP_WrestlerData wrestlerData in dat.wrestlerList )
		{
			if (wrestlerData.state != FP_WrestlerState.Renting) {
				continue;
			}

			if (wrestlerData.rental_id != 0) {
				continue;
			}
			wrestlerID.Add (wrestlerData.wrestlerID);
		}
		if (wrestlerID.Count == 0) {
			return;
		}

		// Removals are collected during the scan and applied afterwards, so matchList is not
		// changed while the indexed loop walks it.
		List<DeleteEntryInfo> deleteList = new List<DeleteEntryInfo>();

		FP_Country venueCountry = FP_VenueDataMan.GetCountry( dat.myMatchBookingData.venue );
		
		foreach( WrestlerID ID in wrestlerID )
		{
			//不参加要素がない場合はキャンセル
			bool flg_NotEntry = false;
			
			//全組み合わせの試合
			for( int i = 0;i < dat.myMatchBookingData.matchList.Count;i++)
			{
				// Each wrestler can trigger at most one boycott: once flg_NotEntry is set, the
				// slot, corner and match loops all stop.
				if( flg_NotEntry ) break;
				FP_MatchData match = dat.myMatchBookingData.matchList[i];

				// 0が青コーナー、1が赤コーナー
				for( int side = 0;side < (int)CornerSide.Num;side++)
				{	
					// 片方のコーナーでレンタルが出たらbreak
					if( flg_NotEntry ) break;

					for( int slot = 0;slot < 4;slot++)
					{
						if( match.corner[ side , slot ].wrestlerID != ID )
							continue;							
												
						FP_WrestlerData wrestlerData = dat.GetFPWrestlerData( ID );
						WrestlerParam wrestler_para = DataBase.GetWrestlerParam( ID );
												
						//得意スタイルが嫌い
						if( Add_BoycottStyle( wrestlerData,match.matchSetting.matchStyle,wrestler_para.name1 ) )
						{
							flg_NotEntry = true;
							break;
						}

						//相方と仲が悪い
						if( match.Check_Affinity ((CornerSide)side,ID , (int) MatchBookingData.AFFINITY.HATE ) && Add_BoycottAffinity( wrestlerData,wrestler_para.name1 ) )
						{
							flg_NotEntry = true;
							break;
						}
						
						//対戦相手が嫌い
						CornerSide opponent;
						if( side == 0 ) opponent = CornerSide.Red;
						else opponent = CornerSide.Blue;
						
						Rank Rank1 = match.Get_HostCountryPopularityRank( (CornerSide)side , venueCountry ); 
						Rank Rank2 = match.Get_HostCountryPopularityRank( opponent , venueCountry );
						
						// e.g. Rank1 3, Rank2 1, 6 matches and i 2 give 3 - 1 + 6 - 2 = 6, which
						// is above 5, so the match boycott rolls. Matches later in the list lower
						// this value.
						int MatchNum = (int)Rank1 - (int)Rank2 + dat.myMatchBookingData.matchList.Count-i;
						
						if( MatchNum > 5 && Add_BoycottMatch( Rank1 , wrestlerData, wrestler_para.name1 ))
						{
							flg_NotEntry = true;
							break;
						}
						if( Check_BoycottFeeling( wrestlerData ) )
						{
							flg_NotEntry = true;
							break;
						}
					}

					// どちらかのコーナーのレスラーにレンタルが出てたら削除リストに登録
					if( flg_NotEntry ) 
					{
						// The corner is recorded only for tournaments; for every other kind
						// Unknown is stored.
						CornerSide removeCorner = CornerSide.Unknown;
						if( dat.myMatchBookingData.matchKind == FP_MatchKind.Tournament )
						{
							removeCorner = (CornerSide)side;
						}
						deleteList.Add( new DeleteEntryInfo( match , removeCorner ));

					}
				}
			}
		}

		//除名リストを消す
		for( int i = 0;i < deleteList.Count ;i++)
		{
			// Normal bookings drop the whole match. Other kinds keep the match and clear the entry
			// for the recorded corner.
			if( FP_MatchKind.Normal == dat.myMatchBookingData.matchKind )
			{
				dat.myMatchBookingData.matchList.Remove( deleteList[i].matchData );
			}
			else
			{
				deleteList[i].matchData.ClearEntry( deleteList[i].side );
			}
		}

		//試合が組めなくなったなら、試合できない
		if( false == dat.myMatchBookingData.IsPossibleToHoldMatch() )
		{
			// If the removals leave the booking unplayable, a failure message is queued and
			// DoneMatchInThisMonth is cleared; Set_Event and Add_AdvertiseEvent both read that
			// flag.
			FP_MainMenu.inst.OpenEventDialog();
			string text = Event_Text.Get_MenuText(ORG_MENU.NOT_MATCH, string.Empty, string.Empty);
			Dialog_Event.inst.RegistEvent( text , Dialog_Event.SE.BAD , FP_EventBG.BREAK_PROMISE );

			// 試合を開催しなかったのでフラグを折る
			dat.SetFlag(FP_ProgressFlag.DoneMatchInThisMonth, false);
		}
	}


	//--------------個々の処理-----------------
	public static bool Add_BoycottStyle(FP_WrestlerData wd , FP_MatchStyle matchStyle , string name )
	{
		// 有効度が2未満
		if( wd.GetStyleRank( matchStyle ) < 2 ) return false;

		// The chance is 100 / (12 - spirit), truncated, e.g. spirit 7 gives 20 percent.
		float prob = 100f / (12 - FP_ParamUtil.GetSpilit( wd.wrestlerID ) );
		if( false == FP_ProgressData.CheckProbability( (int)prob ) ) return false;

		FP_MainMenu.inst.OpenEventDialog();
		Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.BOYCOTT_STYLE, name , string.Empty),Dialog_Event.SE.BAD, FP_EventBG.BREAK_PROMISE);

		//団体ランクダウン
		Boycott_OrgParamDown( wd );
		return true;
	}
	
	public static bool Add_BoycottAffinity(FP_WrestlerData wd, string name )
	{
		// Flat 10 percent chance.
		if( false == FP_ProgressData.CheckProbability(   10 ) )
		{
			return false;
		}

		Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.BOYCOTT_AFFINITY , name , string.Empty), Dialog_Event.SE.BAD , FP_EventBG.BREAK_PROMISE );

		//団体ランクダウン
		Boycott_OrgParamDown( wd );
		return true;
	}

	public static bool Add_BoycottMatch( Rank rank1 , FP_WrestlerData wd , string name )
	{
		// Integer division throughout: rank value 0 gives 100/10 = 10 percent, 1 gives 100/5 = 20,
		// and 4 gives 100/2 = 50.
		int prob = 100/( 10 / ( (int)rank1+1 ) );
		if(  false == FP_ProgressData.CheckProbability( prob ) )
		{
			return false;
		}

		FP_MainMenu.inst.OpenEventDialog();
		Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.BOYCOTT_FEELENG , name , string.Empty),Dialog_Event.SE.BAD, FP_EventBG.BREAK_PROMISE);

		//団体ランクダウン
		Boycott_OrgParamDown( wd ,true );
		return true;
	}

	public static bool Check_BoycottFeeling( FP_WrestlerData wd )
	{
		WrestlerID id = wd.wrestlerID;
		WrestlerParam wrestler_para = DataBase.GetWrestlerParam(id);
		// Higher combined spirit, charisma and ambition raise the chance, e.g. a sum of 25 gives
		// 100/15, truncated to 6 percent.
		float prob = 100f / ( 40 - ( FP_ParamUtil.GetSpilit(id) + FP_ParamUtil.GetCharisma(id) + FP_ParamUtil.GetAmbition(id) ) );
		if( false == FP_ProgressData.CheckProbability( (int)prob ) ) return false;

		FP_MainMenu.inst.OpenEventDialog();
		string text = Event_Text.Get_MenuText(ORG_MENU.BOYCOTT_FEELENG , wrestler_para.name1 , string.Empty);
		Dialog_Event.inst.RegistEvent( text ,Dialog_Event.SE.BAD, FP_EventBG.BREAK_PROMISE);
		
		//団体ランクダウン
		Boycott_OrgParamDown( wd , true );

		return true;
	}

	public static void Boycott_OrgParamDown( FP_WrestlerData wd, bool flg_feeling = false )
	{
		FP_ProgressData dat = FP_ProgressData.GetCurrent();
		
		FP_OrgData orgData = dat.Get_playerOrganization();

		//試合をする団体の評判
		MatchBookingData matchBook = dat.myMatchBookingData;
		FP_Country venueCountry = FP_VenueDataMan.GetCountry( matchBook.venue );
		// Every boycott costs 5 popularity in the venue's country. With flg_feeling set, as the
		// match and feeling boycotts pass it, nothing else changes.
		orgData.AddOrgPopularity( venueCountry , -5 , false );

		//相手の気持ちが嫌い
		if( flg_feeling )
		{
			return;
		}

		//所属団体への友好値のみ減少
		int orgID = dat.GetWrestlerOrgID( wd.wrestlerID );
		// A wrestler whose organization ID is negative loses 10 trust. Otherwise friendship from
		// index 0 toward the wrestler's organization drops by 5.
		if( orgID < 0 )
		{
			wd.AddTrust(-10);
		}
		else
		{
			dat.AddOrgFriendship( 0 , orgID ,-5 );
		}
	}

	/// <summary>
	/// 宣伝関係
	/// </summary>
	public static void Add_AdvertiseEvent()
	{
		FP_ProgressData dat = FP_ProgressData.GetCurrent();

		// Only a month in which a match was held can roll the 10 percent chance of an SNS campaign
		// becoming television.
		if( dat.CheckFlag(FP_ProgressFlag.DoneMatchInThisMonth) == false )
		{
			return;
		}

		MatchBookingData booking = dat.myMatchBookingData;
		//SNSならテレビで放映か
		if( booking.advertise == ADVERTISE.SNS )
		{
			if( FP_ProgressData.CheckProbability( 10 ) )
			{
				booking.advertise = ADVERTISE.TELEVISION;
				FP_MainMenu.inst.OpenEventDialog();
				Dialog_Event.inst.RegistEvent( Event_Text.Get_MenuText(ORG_MENU.SNS_SUCCESS, string.Empty, string.Empty),Dialog_Event.SE.GOOD , FP_EventBG.OFFICE);	
			}
		}
	}

	public static void Set_Event()
	{
		FP_ProgressData dat = FP_ProgressData.GetCurrent();
		FP_OrgData org = dat.Get_playerOrganization();

		//開催フラグ
		if( dat.myMatchBookingData.IsPossibleToHoldMatch() )
		{
			// The flag is set before the rental check because that check clears it when the card
			// falls apart, and the founding-message test reads it again afterwards.
			dat.SetFlag(FP_ProgressFlag.DoneMatchInThisMonth, true);

			// レンタルレスラーが参加してるか
			Set_RentalWrestlerEvent();

			// 初イベント（団体結成月のみ）
			if( dat.CheckFlag( FP_ProgressFlag.DoneMatchInThisMonth ) &&
				!dat.CheckFlag( FP_ProgressFlag.NewOrgEventShown ) ) 
			{	
				FP_MainMenu.inst.OpenEventDialog();
				string orgName = org.name[ 0 ];
				Dialog_Event.inst.RegistEvent(
					Event_Text.Get_MenuText(ORG_MENU.RAISING, orgName, string.Empty),
					Dialog_Event.SE.NORMAL, FP_EventBG.RAISING_ARMY );
				// NewOrgEventShown is set here and never cleared in this class, so the founding
				// message appears once.
				dat.SetFlag(FP_ProgressFlag.NewOrgEventShown, true );
			}
		}

		Add_Quarrel_Match();

		//次へのボタンを表示可能に
		FP_MainMenu.inst.flg_next = true;
		
		//提携団体へ自主興行:罰金と団体ランク,評判,選手の団結力
		if( dat.IsBreakPromiseOppositionMatch() )
		{
			// Moves 3,000,000 from the player, through AddMpEvent, to the opposing organization
			// and adds the penalty to overhead costs. It then cuts popularity by 5 in each country
			// from USA up to Num and lowers the trust of every wrestler found in the player's
			// groups.
			FP_MainMenu.inst.OpenEventDialog();
			int opponentId = dat.crossPromotionOpponentOrg;
			string moneyString = FP_StringData.GetMoneyString( PENALTY_MP, true );
			string text = Event_Text.Get_MenuText(ORG_MENU.MATCH_PENALTY, dat.orgList[opponentId].name[0] , moneyString);
			Dialog_Event.inst.RegistEvent( text , Dialog_Event.SE.BAD , FP_EventBG.BREAK_PROMISE);
			dat.AddMpEvent( 25 , -3000000 , dat.date.month, false, false);
			dat.orgList[opponentId].AddMP( 3000000 );
			dat.costList[(int)CostKind.Overhead] += PENALTY_MP;
			// Covers the countries from USA up to but not including Num, so enum order matters.
			for( FP_Country con = FP_Country.USA;con < FP_Country.Num;con++)
			{
				org.AddOrgPopularity( con , -5 , false );
			}

			foreach( FP_GroupData groupData in org.group )
			{
				for( int i = 0; i < groupData.wrestler.Count ; i++ )
				{
					FP_WrestlerData wrestlerData = dat.GetFPWrestlerData( groupData.wrestler[i] );
					if( wrestlerData == null )
					{
						continue;
					}
					wrestlerData.AddTrust( -FacilityData.RefreshRoom_Effect( 0 , 5 ) );
				}
			}
		}
	}

	/// <summary>
	/// Pairs a match with the corner to clear; only Set_RentalWrestlerEvent uses it.
	/// </summary>
	class DeleteEntryInfo
	{
		public FP_MatchData matchData;
		public CornerSide side;

		public DeleteEntryInfo(FP_MatchData md , CornerSide sd )
		{
			matchData = md;
			side = sd;
		}
	}
}
