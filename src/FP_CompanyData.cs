using UnityEngine;


/// <summary>
/// 企業.
/// </summary>
public class FP_CompanyData {
	private int _company_id;
	private string[] _name;
	private string[] _category;
	private string[] _summary;
	private string _logo;
	/// <summary>
	/// Stored exactly as given in the table, with no check on the range.
	/// </summary>
	private int _country;
	private int _gp;


	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public FP_CompanyData( int company_id, string name, string name_e, string logo, string category, string category_e, string summary, string summary_e, int country, int gp ) {
		_company_id = company_id;
		// Index 0 holds Japanese and index 1 holds English, the same layout as Category and
		// Summary.
		_name = new string[] { name, name_e };
		_logo = logo;
		_category = new string[] { category, category_e };
		_summary = new string[] { summary, summary_e };
		_country = country;
		_gp = gp;
	}

	/// <summary>
	/// 企業ID.
	/// </summary>
	public int CompanyID {
		get { return _company_id; }
		set { _company_id = value; }
	}

	/// <summary>
	/// 企業名.
	/// 0:日本語、1:英語
	/// </summary>
	public string[] Name {
		get { return _name; }
		set { _name = value; }
	}

	/// <summary>
	/// 経営事業.
	/// 0:日本語、1:英語
	/// </summary>
	public string[] Category {
		get { return _category; }
		set { _category = value; }
	}

	/// <summary>
	/// どんな企業か.
	/// 0:日本語、1:英語
	/// </summary>
	public string[] Summary {
		get { return _summary; }
		set { _summary = value; }
	}

	/// <summary>
	/// ロゴ.
	/// </summary>
	public string Logo {
		get { return _logo; }
		set { _logo = value; }
	}

	/// <summary>
	/// 国.
	/// </summary>
	public int Country {
		get { return _country; }
		set { _country = value; }
	}

	/// <summary>
	/// GP.
	/// </summary>
	public int GP {
		get { return _gp; }
		set { _gp = value; }
	}
}
