using UnityEngine;


/// <summary>
/// Holds one registered sponsor as three ints: a sponsor id, a contract month value and a wrestler
/// number.
/// </summary>
public class FP_RegistSponsor {
	private int _sponsor_id;
	private int _contract_month;
	private int _wrestler;


	/// <summary>
	/// A new instance starts with the wrestler set to -1 rather than 0, unlike the other two
	/// fields.
	/// </summary>
	public FP_RegistSponsor() {
		_sponsor_id = 0;
		_contract_month = 0;
		_wrestler = -1;
	}

	/// <summary>
	/// スポンサーID.
	/// </summary>
	public int SponsorID {
		get { return _sponsor_id; }
		set { _sponsor_id = value; }
	}

	/// <summary>
	/// 契約年月.
	/// </summary>
	public int Contract_Month{
		get { return _contract_month; }
		set { _contract_month = value; }
	}

	/// <summary>
	/// 登録レスラー.
	/// </summary>
	public int Wrestler{
		get { return _wrestler; }
		set { _wrestler = value; }
	}

	/// <summary>
	/// クローン.
	/// </summary>
	public FP_RegistSponsor Clone() {
		// Copies the three ints into a new instance, so later changes to the copy leave the
		// original untouched.
		FP_RegistSponsor instance = new FP_RegistSponsor();
		instance._sponsor_id = _sponsor_id;
		instance._contract_month = _contract_month;
		instance._wrestler = _wrestler;
		return instance;
	}
}
