/*
 * Tracks the player's state for one goods item: its production state, stock, a month value,
 * purchases counted for the month and the number created. The fields are exposed through plain
 * read-write properties.
 */
using UnityEngine;

public class FP_UserGoodsData{

	public enum eState
	{
		Missing=0,	//まだ作ってない
		Sale, 		//商品として販売可能
		No_stock,		//商品として販売可能だが、在庫の関係で現在販売実効なし
		Unsold,		//商品として売れていない
	}

	int 			_goodsId;
	eState			_state;
	int				_stock;
	int				_month;
	int				_buyCntMonth;
	int 			_createNum;

	/// <summary>
	/// A new entry has GoodsID 0, the Missing state and all counters at zero until its fields are
	/// set.
	/// </summary>
	public FP_UserGoodsData(){
		_goodsId 		= 0;
		_state 			= eState.Missing;
		_stock 			= 0;
		_month 			= 0;
		_buyCntMonth 	= 0;
		_createNum 		= 0;
	}

	public int	GoodsID{
		set{
			_goodsId = value;
		}
		get{
			return _goodsId;
		}
	}

	public eState	State{
		set{
			_state = value;
		}
		get{
			return _state;
		}
	}

	public int Stock{
		set{
			_stock = value;
		}
		get{
			return _stock;
		}
	}

	public int Month{
		set{
			_month = value;
		}
		get{
			return _month;
		}
	}

	public int BuyCntMonth{
		set{
			_buyCntMonth = value;
		}
		get{
			return _buyCntMonth;
		}
	}

	public int CreateNum{
		set{
			_createNum = value;
		}
		get{
			return _createNum;
		}
	}
}
