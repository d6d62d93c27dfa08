/*
 * Describes one goods hit condition as an id, a list of condition types with a matching value
 * list, an ORG_EVENT to raise and a sale count, all held in read-write properties.
 */
using UnityEngine;

public class FP_GoodsHitTerms{

	public enum eType
	{
		random=0,
		match,
		satisfaction,
		org_average_less_rank,
		org_style,
		org_country,
		country_Arank_wrestler_num,
		group_win,
	}

	int     _id;
	eType[]	_type;
	int[]	_val;
	ORG_EVENT	_eventId;
	int 	_buyNum;

	/// <summary>
	/// The arrays are stored as given, without copying and without checking that the two lengths
	/// match.
	/// </summary>
	public FP_GoodsHitTerms( int id, eType[] type, int[] val,ORG_EVENT eventId, int buynum ){
		_id = id;
		_type = type;
		_val = val;
		_eventId = eventId;
		_buyNum = buynum;
	}

	public int ID{
		set{
			_id = value;
		}
		get{
			return _id;
		}
	}
	public eType[] Type{
		set{
			_type = value;
		}
		get{
			return _type;
		}
	}
	public int[] Value{
		set{
			_val = value;
		}
		get{
			return _val;
		}
	}
	public ORG_EVENT EventId{
		set{
			_eventId = value;
		}
		get{
			return _eventId;
		}
	}
	public int BuyNum{
		set{
			_buyNum = value;
		}
		get{
			return _buyNum;
		}
	}
}
