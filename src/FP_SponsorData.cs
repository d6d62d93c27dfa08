/*
 * Describes one sponsor offer and decides whether the player's organisation meets its terms and
 * whether the deal ends. The offer stores ids into the company, bonus, contract and discard tables
 * rather than the rows themselves. IsCheck resolves ContractID against FP_SponsorContractDataTable
 * and compares the organisation's popularity ranks, read from the current FP_ProgressData, against
 * the row's thresholds. IsDiscard resolves DiscardID against FP_SponsorDiscardDataTable and tests
 * one condition, chosen by the row's type, against the organisation's wrestlers or last month's
 * match booking.
 */
using UnityEngine;

/// <summary>
/// スポンサー情報.
/// </summary>
public class FP_SponsorData {
	private int _sponsor_id;
	private int _company_id;
	private eType _type;
	private int _agreement_year;
	private int _price;
	private int _bonusID;
	private int _contractID;
	private int _discardID;
	/// <summary>
	/// Set to WrestlerID.Invalid by the constructor and changed only through the property setter.
	/// </summary>
	private WrestlerID _discardWrestlerID;


	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public FP_SponsorData( int sponsor_id, int company_id, int type, int year, int price, int bonusID, int contractID, int discardID ) {
		_sponsor_id = sponsor_id;
		_company_id = company_id;
		// The cast does no range check: 0 gives Main, 1 gives Sub, and any other number is kept as
		// an unnamed eType value.
		_type = (eType)type;
		_agreement_year = year;
		_price = price;
		_bonusID = bonusID;
		_contractID = contractID;
		_discardID = discardID;
		_discardWrestlerID = WrestlerID.Invalid;
	}

	/// <summary>
	/// タイプ.
	/// </summary>
	public enum eType{
		Main,							//メイン
		Sub,							//サブ
	}

	/// <summary>
	/// スポンサーID.
	/// </summary>
	public int SponsorID {
		get { return _sponsor_id; }
		set { _sponsor_id = value; }
	}

	/// <summary>
	/// 企業ID.
	/// </summary>
	public int CompanyID {
		get { return _company_id; }
		set { _company_id = value; }
	}

	/// <summary>
	/// タイプ.
	/// </summary>
	public eType Type {
		get { return _type; }
		set { _type = value; }
	}

	/// <summary>
	/// 契約期間.
	/// </summary>
	public int AgreementYear {
		get { return _agreement_year; }
		set { _agreement_year = value; }
	}

	/// <summary>
	/// 広告料.
	/// </summary>
	public int Price {
		get { return _price; }
		set { _price = value; }
	}

	/// <summary>
	/// ボーナスID.
	/// </summary>
	public int BonusID {
		get { return _bonusID; }
		set { _bonusID = value; }
	}

	/// <summary>
	/// 契約ID.
	/// </summary>
	public int ContractID {
		get { return _contractID; }
		set { _contractID = value; }
	}

	/// <summary>
	/// 破棄ID.
	/// </summary>
	public int DiscardID {
		get { return _discardID; }
		set { _discardID = value; }
	}

	/// <summary>
	/// 破棄レスラーID.
	/// </summary>
	public WrestlerID DiscardWrestlerID {
		get { return _discardWrestlerID; }
		set { _discardWrestlerID = value; }
	}


	/// <summary>
	/// 契約チェック.
	/// </summary>
	public bool IsCheck() {
		// Starts as true, so a ContractID with no row in the contract table, such as 0, always
		// passes.
		bool sts = true;
		FP_SponsorContractData contractData = FP_SponsorContractDataTable.GetSponsorContractData( _contractID );
		if( contractData != null ){
			FP_ProgressData fpData = FP_ProgressData.GetCurrent();
			FP_OrgData org = fpData.Get_playerOrganization();
			// Uses the popularity entry indexed by the organisation's own country, turned into a
			// Rank.
			Rank popularityRank = FP_ProgressData.Get_Rank( org.popularity[(int)org.country] );
			Rank avPopularityRank = org.GetAveragePopularityRank_Org();
			int wrestlerCount = org.m_wrestler_assign.Count;
			long money = org.mp;

			// Example: ContractID 3 needs a country rank of at least 2 and an average rank of at
			// least 1. A country rank of 1 fails here even when the average rank is high enough.
			if( (int)popularityRank < contractData.CountryRank			//国内の団体人気
			){
				sts = false;
			}
			if( (int)avPopularityRank < contractData.AverageRank ){		//全体の団体人気
				sts = false;
			}
		}
		return sts;
	}

	/// <summary>
	/// 破棄チェック.
	/// </summary>
	public bool IsDiscard( WrestlerID wrestlerID = WrestlerID.Invalid ) {
		// Defaults to false, so an unknown DiscardID, the non type or a type whose check finds no
		// data all keep the sponsor.
		bool sts = false;
		FP_ProgressData fpData = FP_ProgressData.GetCurrent();
		FP_OrgData org = fpData.Get_playerOrganization();
		FP_SponsorDiscardData discardData = FP_SponsorDiscardDataTable.GetSponsorDiscardData( _discardID );
		if( discardData != null ){
			// Fetched before the switch but used only by the deathmatch and satisfaction cases. A
			// null result makes both of them keep the sponsor.
			MatchBookingData matchData = fpData.GetMatchBookingData_LastMonth( 0 );

			switch( discardData.Type ){
			case FP_SponsorDiscardData.eType.wrestler:
				// With the default argument, WrestlerID.Invalid is what gets checked, so the
				// result depends on whether IsExistWrestler counts Invalid as present.
				if( org.IsExistWrestler( wrestlerID ) == false ){
					sts = true;
				}
				break;
			case FP_SponsorDiscardData.eType.not_dethmatch:
				if( matchData != null ){
					// Only these three match types end the deal. Any other type booked last month
					// keeps it.
					if( matchData.matchType == MatchType.Cage		||
						matchData.matchType == MatchType.BarbedWire	||
						matchData.matchType == MatchType.Landmine
					){
						sts = true;
					}
				}
				break;
			case FP_SponsorDiscardData.eType.satisfaction:
				if( matchData != null ){
					// Example: DiscardID 5 has a Value of 60, so an average evaluation of 55 ends
					// the deal and exactly 60 keeps it, because the test is strictly less than.
					if( matchData.Get_AverageEvaluation( false ) < discardData.Value ){
							sts = true;
					}
				}
				break;
			}
		}
		return sts;
	}
}
