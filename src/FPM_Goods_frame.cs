/*
 * Shows one row of the goods list: price, stock, state, name, elapsed month and a create or
 * discard action, each colored by the goods state. SetGoodsData is the entry point. It looks up
 * the goods table, works out whether Month has reached the goods Limit, and passes the state and
 * that flag to the per-label helpers. It then sets _enable and the board sprite to match. Start
 * gives the board a box collider, which IsHitObj needs for its mouse hit test. SetSelect shows or
 * hides the action sprite.
 */
using UnityEngine;

public class FPM_Goods_frame : MonoBehaviour
{

	[SerializeField]
	private UISprite	_board_sprite;
	[SerializeField]
	private UISprite	_spr_action;
	[SerializeField]
	private UILabel[]	_text_list;

	public enum eAction
	{
		create = 0,
		destroy,
	}

	/// <summary>
	/// Index order of _text_list. The helpers hard-code 1, 4 and 5 for stock, month and action, so
	/// reordering this enum means changing those constants too.
	/// </summary>
	enum eText
	{
		price,
		stock,
		state,
		name,
		month,
		action,
		num,
	}

	/// <summary>
	/// Set by SetGoodsData: false only for Unsold and true for the other three states. It keeps its
	/// earlier value for any state not listed.
	/// </summary>
	private bool	_enable;

	public bool IsHitObj()
	{
		if( Menu_MouseInput.Check_HitObject() )
		{
			GameObject obj = Menu_MouseInput.GetHiTObject();
			// Only a hit on the board's own GameObject counts, not a hit on any other object.
			if( obj == _board_sprite.gameObject )
			{
				return true;
			}
		}

		return false;
	}

	public bool IsEnable()
	{
		return _enable;
	}

	public void SetEnable( bool flg )
	{
		_enable = flg;
	}

	public void UpdateState( FP_UserGoodsData.eState state )
	{
		int up;

	}

	//----------------------------------------------------------
	// 商品状態に応じて、文字の色変更
	//----------------------------------------------------------
	private void SetStateTextColor( int idx ,FP_UserGoodsData.eState state )
	{
		// Sale and any unlisted state stay white.
		Color color = Color.white;

		switch( state )
		{
		//未作成
		case FP_UserGoodsData.eState.Missing:
			color = Color.red;
			break;
		//販売中
		case FP_UserGoodsData.eState.Sale:
			break;
		//在庫切れ
		case FP_UserGoodsData.eState.No_stock:
			color = Color.yellow;
			break;
		//販売終了;
		case FP_UserGoodsData.eState.Unsold:
			color = Color.red;
			break;
		default:
			break;
		}

		// Copies the label's current alpha, so a transparency set elsewhere survives the color
		// change.
		color.a = _text_list[idx].color.a;
		_text_list[idx].color = color;
		_text_list[idx].effectColor = color;

	}

	//----------------------------------------------------------
	// 経過月数
	//----------------------------------------------------------
	private void SetMonthText( FP_UserGoodsData.eState state , 
							   int month , 
							   bool over )
	{
		Color color = Color.white;
		// 4 is the position of eText.month.
		int t_idx = 4;

		string str_month = month.ToString();

		switch( state )
		{
		//未作成
		case FP_UserGoodsData.eState.Missing:
			str_month = "----";
			color = Color.grey;
			break;
		//販売中
		case FP_UserGoodsData.eState.Sale:
			
			// For goods on sale, month 0 shows the new-sale text instead of the number.
			if( month == 0 )
			{
				str_month = FP_StringData.Goods_NewSale[(int)SaveData.GetLanguage()];
			}

			if( over )
			{
				color = Color.red;
			}
			break;
		//在庫切れ
		case FP_UserGoodsData.eState.No_stock:
			str_month = "----";
			color = Color.grey;
			break;
		//販売終了;
		case FP_UserGoodsData.eState.Unsold:
			if( over )
			{
				color = Color.red;
			}
			break;
		default:
			break;
		}

		color.a = _text_list[t_idx].color.a;
		_text_list[t_idx].color = color;
		_text_list[t_idx].effectColor = color;
		_text_list[t_idx].text = str_month;

	}

	//----------------------------------------------------------
	// 作成廃棄テキスト
	//----------------------------------------------------------
	private void SetActionText( FP_UserGoodsData.eState state )
	{
		int lang = (int)SaveData.GetLanguage();
		Color color = Color.white;
		// 5 is the position of eText.action. Missing and No_stock offer creation; Sale and Unsold
		// offer deletion in red. These pairs are the same ones the list screen uses to choose its
		// dialog.
		int t_idx = 5;
		string out_text = string.Empty;

		switch( state )
		{
		//未作成
		case FP_UserGoodsData.eState.Missing:
			out_text = FP_StringData.Goods_Create[(int)SaveData.GetLanguage()];
			break;
		//販売中
		case FP_UserGoodsData.eState.Sale:
			color = Color.red;
			out_text = FP_StringData.Goods_Delete[(int)SaveData.GetLanguage()];
			break;
		//在庫切れ
		case FP_UserGoodsData.eState.No_stock:
			out_text = FP_StringData.Goods_Create[(int)SaveData.GetLanguage()];
			break;
		//販売終了;
		case FP_UserGoodsData.eState.Unsold:
			color = Color.red;
			out_text = FP_StringData.Goods_Delete[(int)SaveData.GetLanguage()];
			break;
		default:
			break;
		}

		color.a = _text_list[t_idx].color.a;
		_text_list[t_idx].color = color;
		_text_list[t_idx].effectColor = color;
		_text_list[t_idx].text = out_text;
	}

	//----------------------------------------------------------
	// 在庫テキスト
	//----------------------------------------------------------
	private void SetStockText( FP_UserGoodsData.eState state , int stock , bool over )
	{
		Color color = Color.white;
		int t_idx = 1;

		// Adds group separators, for example 10000 becomes "10,000" under a culture that uses
		// commas.
		string text = stock.ToString("#,0");

		switch( state )
		{
		//未作成
		case FP_UserGoodsData.eState.Missing:
			text = "----";
			color = Color.grey;
			break;
		//販売中
		case FP_UserGoodsData.eState.Sale:
			if( over )
			{
				color = Color.red;
			}
			break;
		//在庫切れ
		case FP_UserGoodsData.eState.No_stock:
			color = Color.yellow;
			break;
		//販売終了;
		case FP_UserGoodsData.eState.Unsold:
			color = Color.grey;
			break;
		default:
			break;
		}

		color.a = _text_list[t_idx].color.a;
		_text_list[t_idx].color = color;
		_text_list[t_idx].effectColor = color;
		_text_list[t_idx].text = text;
	}

	//----------------------------------------------------------
	// 商品データを反映
	//----------------------------------------------------------
	public void SetGoodsData( FP_UserGoodsData data )
	{
		int lang = (int)SaveData.GetLanguage();
		FP_GoodsData goods = FP_GoodsDataTable.GetGoodsData( data.GoodsID ); 
		// True once the elapsed months reach the goods lifetime. For example, Limit 6 and Month 6
		// turn the stock and month text red while the goods is on sale.
		bool check_month = ( data.Month >= goods.Limit );
		int idx; 

		for( idx = 0 ; idx < _text_list.Length ; ++idx )
		{
			// eText.num has no case, so a label at that position is never written here.
			switch( idx )
			{
				case (int)eText.price:
				{
					_text_list[idx].text = FP_StringData.GetMoneyString(goods.Price, true);
					
				}
				break;
				case (int)eText.state:
				{
					SetStateTextColor( idx , data.State );
					_text_list[idx].text = FP_StringData.Goods_State[lang , (int)data.State];
				}
				break;
				case (int)eText.name:
				{
					SetStateTextColor( idx , data.State );
					_text_list[idx].text = goods.Name[lang];
				}
				break;
				case (int)eText.stock:
				{
					SetStockText( data.State , data.Stock , check_month );
				}
				break;
				case (int)eText.month:
				{
					SetMonthText( data.State , data.Month , check_month );
				}
				break;
				case (int)eText.action :
				{
					SetActionText( data.State );
				}
				break;
			}
		}

		//----------------------------------------------------------
		switch( data.State )
		{
		//未作成
		case FP_UserGoodsData.eState.Missing:
			_enable = true;
			break;
		//販売中
		case FP_UserGoodsData.eState.Sale:
			_enable = true;
			break;
		//在庫切れ
		case FP_UserGoodsData.eState.No_stock:
			_enable = true;
			break;
		//販売終了;
		case FP_UserGoodsData.eState.Unsold:
			_enable = false;
			break;
		default:
			break;
		}

		if ( _enable ){
			_board_sprite.spriteName = "FPM_goods_frame02";
		}
		else
		{
			_board_sprite.spriteName = "FPM_goods_frame03";
		}
	}

	//----------------------------------------------------------
	// 今回ボタン選択制御
	//----------------------------------------------------------
	public void SetBtnState( int curPos )
	{
		bool state_top_btn = false;
		bool state_end_btn = false;

		// Only position 0 picks the highlighted sprite. Any other value sets spriteName to null.
		switch( curPos )
		{
		case 0:
			state_top_btn = true;
			break;
		case 1:
			state_end_btn = true;
			break;
		default:
			break;
		}

		_board_sprite.spriteName = state_top_btn ? "FPM_SBK_oowaku_H_on"	: null;
	}

	void Start ()
	{

		// The collider is what lets Menu_MouseInput report this board as the hit object in
		// IsHitObj.
		Ngui_Lib.AddBoxCollider( _board_sprite.gameObject , 0.0f );	


	}

	public void SetSelect( bool flg )
	{
		// The list screen calls this every frame with true only for the row under the cursor.
		_spr_action.gameObject.SetActive( flg );
		return;
	}
}
