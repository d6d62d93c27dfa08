/*
 * Shows the description panel for one goods slot of the current progress data: a summary, a
 * sale-status line and a sponsor bonus line, all in the saved language. SetGoods first finds the
 * largest bonus value among registered sponsors whose goods-type bonus targets this goods ID. It
 * then walks the label array and fills each label by its eText position. Start picks the title
 * sprite for English or for any other language.
 */
using UnityEngine;

public class FPM_Goods_description : MonoBehaviour
{
	//-----------------------------------------------------
	// 初期化
	//-----------------------------------------------------
	[SerializeField]
	private UISprite _spr_title;

	//-----------------------------------------------------

	enum eText
	{
		/// <summary>
		/// Positions in _text_list: SetGoods compares the loop index against these values, so the
		/// label order set in the inspector must match this order.
		/// </summary>
		summary = 0,
		status,
		bonus,
		status_title,
		bonus_title,
	}

	[SerializeField]
	private UILabel[] _text_list;

	enum eSaleState
	{
		/// <summary>
		/// Each value is a column index into Goods_SaleStateSummary, so this order must match that
		/// table.
		/// </summary>
		non = 0,	//	販売中
		new_sale,	//	新規販売
		in_good,	//	販売中キャパオーバー　よい
		in_bad,		//	販売中キャパオーバー　わるい
		over_good,	//	販売終了間近　よい
		over_bad,	//	販売終了間近　わるい
		not_stock,	//	在庫切れ
		unsale,		//	未販売
	};

	/// <summary>
	/// Extra divisor for the capacity threshold once Month has reached Limit. For example,
	/// CreateNum 3000 and Limit 3 give a threshold of 3000 / 9 = 333 sales in a month.
	/// </summary>
	private int OVER_BAD_RATE = 3;

	public void SetGoods(int idx)
	{
		int lang = (int)SaveData.GetLanguage();

		FP_ProgressData prog = FP_ProgressData.GetCurrent();
		// An index at or past prog.goods.Length returns at once, so the labels keep showing the
		// previously selected goods.
		if (idx >= prog.goods.Length)
		{
			return;
		}

		FP_GoodsData goods_data = FP_GoodsDataTable.GetGoodsData(prog.goods[idx].GoodsID);

		//各種メッセージ

		FP_SponsorBonusData sponsor_bonus;

		//	ボーナスパラメータ取得
		int value = 0;
		// Keeps the highest matching Value and skips sponsors whose lookup returns null. For
		// example, matching bonuses of 10 and 20 leave value at 20, and no match leaves it at 0.
		for ( int i = 0; i < prog.regist_sponsor.Length ; i++ ){
			FP_SponsorData curSponsor = FP_SponsorDataTable.GetSponsorData( prog.regist_sponsor[i].SponsorID );
			
			if ( curSponsor != null ){
				//スポンサーのチェック
				sponsor_bonus = FP_SponsorBonusDataTable.GetSponsorBonusData( curSponsor.BonusID );
				if ( sponsor_bonus.Type == FP_SponsorBonusData.eType.goods ){
					if ( sponsor_bonus.TypeID == goods_data.ID	//商品持ちスポンサー
						&& sponsor_bonus.Value > value ) {
						value = sponsor_bonus.Value;
					}
				}
			}
		}

		// 商品説明
		for (int i = 0; i < _text_list.Length; i++)
		{
			switch (i)
			{
				//-----------------------------------------------------
				case (int)eText.summary:
				//-----------------------------------------------------
				{
					_text_list[i].text = goods_data.Summary[lang];
				}
				break;
				//-----------------------------------------------------
				case (int)eText.status_title:
				//-----------------------------------------------------
				{
					_text_list[i].text = FP_StringData.Goods_SaleState[lang];
				}
				break;
				//-----------------------------------------------------
				case (int)eText.status:
				//-----------------------------------------------------
				{
					// Resets both colors before the state checks, because the No_stock and Unsold
					// branches turn the reused label red.
					_text_list[i].color = Color.white;
					_text_list[i].effectColor = Color.white;
					//通常？
					if (prog.goods[idx].State == FP_UserGoodsData.eState.Missing )
					{
						_text_list[i].text = FP_StringData.Goods_SaleStateSummary[lang, (int)eSaleState.non];
					}
					else
					if (prog.goods[idx].State == FP_UserGoodsData.eState.No_stock )
					{
						_text_list[i].color = Color.red;
						_text_list[i].effectColor = Color.red;
						_text_list[i].text = FP_StringData.Goods_SaleStateSummary[lang, (int)eSaleState.not_stock];
					}
					else
					if (prog.goods[idx].State == FP_UserGoodsData.eState.Unsold )
					{
						_text_list[i].color = Color.red;
						_text_list[i].effectColor = Color.red;
						_text_list[i].text = FP_StringData.Goods_SaleStateSummary[lang, (int)eSaleState.unsale];
					}
					else
					//新規販売？
					if (prog.goods[idx].State == FP_UserGoodsData.eState.Sale
						&& prog.goods[idx].Month == 0 )
					{
						_text_list[i].text = FP_StringData.Goods_SaleStateSummary[lang, (int)eSaleState.new_sale];
					}
					else
					//商品寿命性の規定に達していない場合
					if (prog.goods[idx].Month < goods_data.Limit )
					{
						//キャパオーバー?
						if (prog.goods[idx].BuyCntMonth >= (prog.goods[idx].CreateNum / goods_data.Limit))
						{
							_text_list[i].text = FP_StringData.Goods_SaleStateSummary[lang, (int)eSaleState.in_good];
						}
							else
						{
							_text_list[i].text = FP_StringData.Goods_SaleStateSummary[lang, (int)eSaleState.in_bad];
						}
					}
					else
					//商品寿命性の規定に達している場合
					{
						//キャパオーバー?
						if (prog.goods[idx].BuyCntMonth >= (prog.goods[idx].CreateNum / (goods_data.Limit * OVER_BAD_RATE)) )
						{
							_text_list[i].text = FP_StringData.Goods_SaleStateSummary[lang, (int)eSaleState.over_good];
						}
						else
						{
							_text_list[i].text = FP_StringData.Goods_SaleStateSummary[lang, (int)eSaleState.over_bad];
						}
					}
				}
				break;
				//-----------------------------------------------------
				case (int)eText.bonus_title:
				//-----------------------------------------------------
				{
					_text_list[i].text = FP_StringData.Goods_Bonus[lang];
				}
				break;
				//-----------------------------------------------------
				case (int)eText.bonus:
				//-----------------------------------------------------
				{
					// A zero value means no sponsor matched, and the label is cleared. Otherwise
					// the "①" marker in the template is replaced with the number.
					if ( value != 0 )
					{
						_text_list[i].text = FP_StringData.Goods_BonusSummary[lang].Replace("①", value.ToString());
					}
					else
					{
						_text_list[i].text = string.Empty;
					}
				}
				break;
			}
		}
	}

	// Use this for initialization
	void Start ()
	{
		// Any language other than English gets the default title sprite.
		if ( SaveData.GetLanguage() == Language.EN )
		{
			_spr_title.spriteName = "FPM_goods_info_e";
		}
		else
		{
			_spr_title.spriteName = "FPM_goods_info"; 
		}
	}
}
