using UnityEngine;

public class FP_GoodsDataTable{

	/// <summary>
	/// Entries are looked up by ID, not by array position, so IDs start at 1 while eGoods starts at
	/// 0; a new item needs a unique ID here.
	/// </summary>
	private static FP_GoodsData[] _goodsTable  = {
		new FP_GoodsData(
			1,										//id
			"Tシャツ",
			"T-shirt",
			"軍団のオリジナルTシャツ\n季節に合った素材で作製",
			"T-shirt design based on a popular stable.\nMade with light or heavy material, depending on the season. ",
			3800,									//price
			1000,									//createPrice
			3,										//limit
			true,									//income
			1.0f,
			0.15f,									//showfactor
			false,									//bad_unsold
			0										//hit id
		),
		new FP_GoodsData(
			2,										//id
			"タオル",
			"Towel",
			"軍団ロゴの入ったタオル\n吸水性に優れる",
			"Towel with stable logo.\nUnparalleled absorbency.",
			2000,									//price
			500,									//createPrice
			6,										//limit
			true,									//income
			0.5f,
			0.2f,									//showfactor
			false,									//bad_unsold
			5										//hit id
		),
		new FP_GoodsData(
			3,										//id
			"写真集",
			"Photo Collection",
			"興行中のレスラーの\n貴重なシーンが収められている",
			"Awe-aspiring shots of your wrestlers.",
			2200,									//price
			700,									//createPrice
			8,										//limit
			true,									//income
			1.0f,
			0.1f,									//showfactor
			false,									//bad_unsold
			0										//hit id
		),
		new FP_GoodsData(
			4,										//id
			"DVD/BD",
			"DVD/BD",
			"迫力ある興行を\n自宅で振りかえることが出来る",
			"Relive your favorite moments from the comfort of your couch!",
			5400,									//price
			2000,									//createPrice
			12,										//limit
			true,									//income
			0.8f,
			0.1f,									//showfactor
			false,									//bad_unsold
			1										//hit id
		),
		new FP_GoodsData(
			5,										//id
			"フィギュア",
			"Action Figure",
			"人気レスラーの1/8フィギュア\n細かな造形まで再現されている",
			"1/8 scale action figure.\nSmall in size, big in detail!",
			6800,									//price
			2500,									//createPrice
			6,										//limit
			true,									//income
			0.5f,
			0.05f,									//showfactor
			false,									//bad_unsold
			2										//hit id
		),
		new FP_GoodsData(
			6,										//id
			"軍団グッズ",
			"Goods",
			"軍団のロゴが入ったグッズのセット",
			"Assorted merch with stable logo.",
			1200,									//price
			400,									//createPrice
			2,										//limit
			true,									//income
			0.3f,
			0.2f,									//showfactor
			false,									//bad_unsold
			4										//hit id
		),
		new FP_GoodsData(
			7,										//id
			"マスク",
			"Mask",
			"レスラーのマスクのレプリカ\n本格的な作り",
			"Full-scale replica wrestling mask.",
			8000,									//price
			3000,									//createPrice
			3,										//limit
			true,									//income
			0.2f,
			0.02f,									//showfactor
			false,									//bad_unsold
			3										//hit id
		),
		new FP_GoodsData(
			8,										//id
			"弁当",
			"Branded Snacks",
			"興行で販売する弁当\n翌月に持ち越し出来ない",
			"Branded snacks must be sold the month they're produced.",
			1000,									//price
			200,									//createPrice
			1,										//limit
			false,									//income
			0.0f,
			0.5f,									//showfactor
			true,									//bad_unsold
			0										//hit id
		),
	};

	/// <summary>
	/// Scans the whole table and returns the last entry with a matching ID, or null when none
	/// matches, so callers must handle null for an unknown ID.
	/// </summary>
	public static FP_GoodsData GetGoodsData( int id ){
		FP_GoodsData temp = null;
		for( int i=0; i<_goodsTable.Length; i++ ){
			if( _goodsTable[i].ID == id ){
				temp = _goodsTable[i];
			}
		}
		return temp;
	}

	/// <summary>
	/// Returns the shared static array itself, so writes through the returned items or slots change
	/// the table for every caller.
	/// </summary>
	public static FP_GoodsData[] GetGoodsDataList() {
		return _goodsTable;
	}
}
