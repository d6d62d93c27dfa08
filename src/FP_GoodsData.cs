/*
 * Holds one merchandise catalog entry: a two-language name and summary, sale price, creation cost,
 * limit, income and unsold flags, two float factors and a hit id. The constructor sets every
 * field, and each property reads and writes its field directly with no checks, so the object stays
 * mutable after construction.
 */
using UnityEngine;

public class FP_GoodsData{

	int						_id;
	string[] 					_name;
	string[] 					_summary;
	long					_price;
	long					_createPrice;
	int						_limit;
	bool					_incomeFlag;
	float 					_factor;
	float 					_show_factor;
	bool					_over_unsold;
	int						_hitid;

	/// <summary>
	/// Initializes a new instance of the <see cref="FP_GoodsData"/> class.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="name">Name.</param>
	/// <param name="price">Price.</param>
	public FP_GoodsData( int id, string name, string name_e, string summary, string summary_e, long price, long createPrice, int limit,bool income ,float facto, float show_factor, bool over_unsold, int hitId ){
		_id					= id;
		// Index 0 holds the first-language text and index 1 the English text; the same order is
		// used for the summary.
		_name				= new string[] { name, name_e };
		_summary			= new string[] { summary, summary_e } ;
		_price				= price;
		_createPrice		= createPrice;
		_limit				= limit;
		_incomeFlag			= income;
		_factor				= facto;
		_show_factor		= show_factor;
		_over_unsold		= over_unsold;
		_hitid				= hitId;
	}

	/// <summary>
	/// Num is 8, the count of the values listed before it, so it can size arrays or bound loops
	/// over goods kinds.
	/// </summary>
	public enum eGoods
	{
		Tshirt=0,
		Towel,
		Photo,
		DVD,
		Figure,
		OrgGoods,
		Mask,
		lunch,
		Num,
	}

	public int	ID{
		set{
			_id = value;
		}
		get{
			return _id;
		}
	}
	/// <summary>
	/// The getter returns the stored array itself, so a caller changing an element changes this
	/// entry's name.
	/// </summary>
	public string[]	Name{
		set{
			_name = value;
		}
		get{
			return _name;
		}
	}
	public string[]	Summary{
		set{
			_summary = value;
		}
		get{
			return _summary;
		}
	}
	public long	Price{
		set{
			_price = value;
		}
		get{
			return _price;
		}
	}
	public long CreatePrice{
		set{
			_createPrice = value;
		}
		get{
			return _createPrice;
		}
	}
	public int Limit{
		set{
			_limit = value;
		}
		get{
			return _limit;
		}
	}
	public bool Income{
		set{
			_incomeFlag = value;
		}
		get{
			return _incomeFlag;
		}
	}
	public float Factor{
		set{
			_factor = value;
		}
		get{
			return _factor;
		}
	}
	public float Show_Factor{
		set{
			_show_factor = value;
		}
		get{
			return _show_factor;
		}
	}
	public bool Over_Unsold{
		set{
			_over_unsold = value;
		}
		get{
			return _over_unsold;
		}
	}
	public int HitID{
		set{
			_hitid = value;
		}
		get{
			return _hitid;
		}
	}
}
