/*
 * Keeps a fixed static table of goods hit conditions and finds them by id. In every entry, each
 * condition type is paired with the value at the same index. Every entry sets its sale count from
 * HIT_SOLD_NUM.
 */
using UnityEngine;

public class FP_GoodsHitTermsTable{

	/// <summary>
	/// Static fields are initialised in declaration order, so this is already 1000 when the table
	/// below is built. Changing it later does not change the BuyNum values already stored in the
	/// table.
	/// </summary>
	static public int HIT_SOLD_NUM = 1000;	//1個ヒットの売り上げ数

	private static FP_GoodsHitTerms[] _goodsTable  = {
		new FP_GoodsHitTerms(
			1,	//id
			new FP_GoodsHitTerms.eType[]{
				FP_GoodsHitTerms.eType.match,
				FP_GoodsHitTerms.eType.satisfaction,
				FP_GoodsHitTerms.eType.org_average_less_rank,
				FP_GoodsHitTerms.eType.random
			},
			new int[]{
				0,
				80,
				2,
				5
			},
			ORG_EVENT.DVD_HIT,
			HIT_SOLD_NUM		//1ifhitの売上数
		),
		new FP_GoodsHitTerms(
			2,	//id	//hit id
			new FP_GoodsHitTerms.eType[]{
				FP_GoodsHitTerms.eType.country_Arank_wrestler_num,
				FP_GoodsHitTerms.eType.random
			},
			new int[]{
				5,			//国内A以上のレスラーが5人
				5
			},
			ORG_EVENT.FIGURE_HIT,
			HIT_SOLD_NUM		//1ifhitの売上数
		),
		new FP_GoodsHitTerms(
			3,	//id	//hit id
			new FP_GoodsHitTerms.eType[]{
				FP_GoodsHitTerms.eType.org_style,
				FP_GoodsHitTerms.eType.org_country,
				FP_GoodsHitTerms.eType.random
			},
			new int[]{
				4,		//4人のマスクレスラーが所属
				2,		//国内でプロダクションAがいる
				5
			},
			ORG_EVENT.MASK_HIT,
			HIT_SOLD_NUM		//1ifhitの売上数
		),
		new FP_GoodsHitTerms(
			4,	//id
			new FP_GoodsHitTerms.eType[]{
				FP_GoodsHitTerms.eType.match,
				FP_GoodsHitTerms.eType.group_win,
				FP_GoodsHitTerms.eType.satisfaction,
				FP_GoodsHitTerms.eType.org_average_less_rank,
				FP_GoodsHitTerms.eType.random
			},
			new int[]{
				0,
				2,
				80,
				2,
				5
			},
			ORG_EVENT.GROUP_GOODS_HIT,
			HIT_SOLD_NUM		//1ifhitの売上数
		),
		new FP_GoodsHitTerms(
			5,	//id
			new FP_GoodsHitTerms.eType[]{
				FP_GoodsHitTerms.eType.random
			},
			new int[]{
				5,
			},
			ORG_EVENT.DELETE_TOWEL,
			HIT_SOLD_NUM		//1ifhitの売上数
		),
	};
	/// <summary>
	/// Scans the whole table without stopping early, so if two entries shared an id the later one
	/// would be returned. The result is null when no id matches, so callers must check it before
	/// use.
	/// </summary>
	public static FP_GoodsHitTerms GetGoodsHitTerms( int id ){
		FP_GoodsHitTerms temp = null;
		for( int i=0; i<_goodsTable.Length; i++ ){
			if( _goodsTable[i].ID == id ){
				temp = _goodsTable[i];
			}
		}
		return temp;
	}
}
