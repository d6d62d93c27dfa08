/*
 * Turns fixed tables into merchandise income, starting popularity and scouting results. GoodsData
 * totals the points of the goods an organization owns in the current FP_ProgressData, and both
 * proceeds methods scale that total. PopularityData maps a country to a region, takes that
 * region's row for the charisma rank, and adds charisma and fight-style bonuses. ScoutManData
 * reads a scout's state from the same progress data to roll for success, and prices scouting by
 * period.
 */
using UnityEngine;
using System.Collections.Generic;	//	追加

public class GoodsData
{
	/// <summary>
	/// Read both by loop position up to Goods.Num and by (int)Goods, so entries must follow the
	/// Goods enum order and there must be at least Goods.Num of them.
	/// </summary>
	static private GoodsParam[] param = new GoodsParam[]{
				new GoodsParam( "Ｔシャツ", "T-shirt", 1000),
				new GoodsParam( "タオル", "Towel", 2000),
				new GoodsParam( "ＤＶＤ", "DVD", 3000),
				new GoodsParam( "フィギュア", "Action Figure", 4000),
				new GoodsParam( "軍団グッズ", "Stable Merchandise", 4000),
				new GoodsParam( "マスク", "Mask", 5000),
				new GoodsParam( "弁当", "Branded Snacks", 5000),
			};
	
	//団体の部隊コインの総合市場ポイントを算出
	static int Get_TotalMp(int org_id)
	{	
		//進行データ取得
		FP_ProgressData prog_data = FP_ProgressData.GetCurrent();
		
		// Goods not owned are skipped, so owning nothing gives 0. Integer division by 20 follows:
		// owned Installation_Point values summing to 3000 give 150, and any sum below 20 gives 0.
		int total_mp = 0;
		
		//市場ポイントをすべて足し算
		for(int i = 0; i < (int)Goods.Num; i++)
		{		
			//入手してなかったら除く
			if(prog_data.orgList[org_id].goods[i] == false)
				continue;
			
			//足し算
			total_mp += param[i].Installation_Point;
		}
		
		//マップ上に配置できる量（実際に貰えるはずの量）に加工する
		return (total_mp / 20);
	}
	
	//試合のグッズ--売上の計算
	static public int Get_Proceeds(int org_id)
	{		
		//進行データ取得
		FP_ProgressData prog_data = FP_ProgressData.GetCurrent();
		
		//観客数ランク取得
		Rank rank = prog_data.orgList[org_id].GetAveragePopularityRank_Org();
		
		// The rank's enum value times the Get_TotalMp result: a rank value of 3 with a total of
		// 150 gives 450.
		int proceeds   = (int)rank * Get_TotalMp(org_id);
		
		//試合の売上から算出（ランク＊総合市場ポイント）
		return proceeds;
	}
	
	//興行のグッズ--売上の計算
	static public int Get_PerformanceProceeds(int audience, int org_id)
	{
		//基本収入（総合市場ポイントからもらえるかどうか決まる）
		float basic_income = Get_TotalMp (org_id) / 10f;
		
		//観客数に比例したポイント
		float hundred_audience      = (float)audience / 500;
		
		//興行収益 = 基本収入 * 観客係数
		basic_income = hundred_audience * basic_income;
		
		// A total of 150 gives a base of 15.0, and 2000 spectators give a factor of 4.0, so 60 is
		// returned; the cast drops any fraction.
		return (int)basic_income;
	}
	
	static public GoodsParam GetGoodsParam(Goods gid)
	{
		return param[(int)gid];
	}

}

public class PopularityData
{
	
	//人気度計算関数
	static int[] Get_AreaPoint(RankEnum charisma, int[,] area_point)
	{	
		// Both tables have six rows, so charismaRank must be 0..5. Rank 2 with japan_point gives
		// {25,45,20,20} plus {7,12,7,12} = {32,57,27,32}.
		int[] point = new int[4];
		
		for(int i = 0; i < 4; i++)
		{
			point[i] = area_point[(int)charisma, i];
			point[i] += rank_point[(int)charisma, i];
		}
		
		return point;
	}
	
	
	/// <summary>
	/// Each regional table has one row per charisma rank and four columns matching the four
	/// popularity entries; Get_InitPopularity uses exactly one of them.
	/// </summary>
	static int[,] japan_point = new int[,]
	{
		{15, 15, 10, 10},
		{20, 30, 10, 15},
		{25, 45, 20, 20},
		{30, 55, 30, 25},
		{40, 65, 40, 35},
		{50, 75, 50, 45},
	};

	static int[,] usa_point = new int[,]
	{
		{20, 10, 10, 10},
		{35, 15, 10, 15},
		{50, 20, 20, 20},
		{60, 25, 30, 25},
		{70, 35, 40, 35},
		{80, 45, 50, 45},
	};

	static int[,] csa_point = new int[,]
	{
		{15, 10, 20, 10},
		{20, 15, 35, 15},
		{25, 20, 50, 20},
		{30, 25, 60, 25},
		{40, 35, 70, 35},
		{50, 45, 80, 45},
	};
	
	static int[,] europe_point = new int[,]
	{
		{10, 10, 10, 15},
		{10, 15, 10, 30},
		{20, 20, 20, 45},
		{30, 25, 30, 55},
		{40, 35, 40, 65},
		{50, 45, 50, 75},
	};
	
	static int[,] otherwise_point = new int[,]
	{
		{10, 10, 10, 10},
		{10, 15, 10, 15},
		{20, 20, 20, 20},
		{30, 25, 30, 25},
		{40, 35, 40, 35},
		{50, 45, 50, 45},
	};
	
	static int[,] unknwon_point = new int[,]
	{
		{10, 5, 10, 5},
		{10, 5, 10, 10},
		{20, 15, 20, 15},
		{30, 35, 40, 25},
		{40, 55, 60, 35},
		{50, 65, 70, 45},
	};

	//時のレスラーが持つ特性で、ある程度の加算効果が望める
	static int[,] rank_point = new int[,]
	{
		{0, 5, 0, 5},
		{5, 8, 5, 8},
		{7, 12, 7, 12},
		{10, 15, 10, 15},
		{12, 17, 12, 15},
		{15, 20, 15, 20},
	};
	
	/// <summary>
	/// One row per fightStyle value, added last; negative entries can push a result below its
	/// regional base.
	/// </summary>
	static int[,] fight_point = new int[,]
	{
		{5, 10, 0, 10},
		{0, 5, 0, 10},
		{5, 5, 0, 5},
		{-10, 5, -5, 10},
		{10, 5, 0, 0},
		{10, 0, 5, 5},
		{0, 5, 5, 0},
		{0, 0, 10, -5},
		{5, 0, 5, -5},
		{5, 0, 5, 0},
		{0, 5, 0, 5},
		{5, 0, 0, 0},
		{10, 0, 0, 0},
		{0, 5, 5, 0},
		{5, 0, 5, 0},
		{0, 10, 0, 5}
	};
	
	/// <summary>
	/// Indexed by (int)CountryEnum; countries past the end of this array fall back to Others in
	/// both lookups below.
	/// </summary>
	static FP_CountryDivID[] area_num = new FP_CountryDivID[] {
		FP_CountryDivID.Unknown,
		FP_CountryDivID.Japan,
		FP_CountryDivID.USA,
		FP_CountryDivID.USA,
		FP_CountryDivID.Europe,
		FP_CountryDivID.LatinAmerica,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.LatinAmerica,
		FP_CountryDivID.Europe,
		FP_CountryDivID.LatinAmerica,
		FP_CountryDivID.Others,
		FP_CountryDivID.Others,
		FP_CountryDivID.Others,
		FP_CountryDivID.LatinAmerica,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Others,
		FP_CountryDivID.Others,
		FP_CountryDivID.Others,
		FP_CountryDivID.Others,
		FP_CountryDivID.Others,
		FP_CountryDivID.Others,
		FP_CountryDivID.Others,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Others,
		FP_CountryDivID.Others,
		FP_CountryDivID.Others,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.LatinAmerica,
		FP_CountryDivID.Others,
		FP_CountryDivID.Others,
		FP_CountryDivID.Others,
		FP_CountryDivID.Japan,
		FP_CountryDivID.USA,
		FP_CountryDivID.USA,
		FP_CountryDivID.LatinAmerica,
		FP_CountryDivID.LatinAmerica,
		FP_CountryDivID.LatinAmerica,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Japan,
		FP_CountryDivID.Japan,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Europe,
		FP_CountryDivID.Japan,
		FP_CountryDivID.Japan,
		FP_CountryDivID.Japan,
		FP_CountryDivID.Japan,
		FP_CountryDivID.Japan,
	};
	
	
	//初期の市場ポイントを位置情報から推測する
	static public FP_CountryDivID Get_AreaID(CountryEnum country)
	{
		FP_CountryDivID area_id = FP_CountryDivID.Others;
		
		if((int)country < area_num.Length)
			area_id = area_num[(int)country];
		
		return area_id;
	}
	
	//初期ポイント
	static public int[] Get_InitPopularity(WrestlerParam param)
	{	
		//市場ポイント
		int[] area_point = new int[4];
		
		//ユーザー定義のプレイヤーは国別に加算量を変更する
		FP_CountryDivID area_id = FP_CountryDivID.Others;

		if((int)param.country < area_num.Length)
			area_id = area_num[(int)param.country];
		
		//プレイヤーテーブル参照して人気度取得
		switch (area_id)
		{
		// An area_id outside these six cases would leave area_point as the zeroed array created
		// above, so only fight_point would be added.
		case FP_CountryDivID.USA:             //アメリカ
			area_point = Get_AreaPoint(param.charismaRank, usa_point);
			break;
		
		case FP_CountryDivID.Japan:           //日本
			area_point = Get_AreaPoint(param.charismaRank, japan_point);
			break;

		case FP_CountryDivID.LatinAmerica:    //中南米
			area_point = Get_AreaPoint(param.charismaRank, csa_point);
			break;

		case FP_CountryDivID.Europe:          //欧州
			area_point = Get_AreaPoint(param.charismaRank, europe_point);
			break;

		case FP_CountryDivID.Others:          //その他
			area_point = Get_AreaPoint(param.charismaRank, otherwise_point);
			break;

		case FP_CountryDivID.Unknown:         //未定義
			area_point = Get_AreaPoint(param.charismaRank, unknwon_point);
			break;
		};

		//マッチスタイルによる効果----------------
		for(int i = 0; i < 4; i++)
		{
			// Continuing the example with fightStyle 3, row {-10,5,-5,10} turns {32,57,27,32} into
			// {22,62,22,42}.
			area_point[i] += fight_point[(int)param.fightStyle, i];
		}

		return area_point;
	}
}


public class ScoutParam
{
	/// <summary>
	/// Slot 0 holds the first constructor label and slot 1 the second; GetScoutName picks one by
	/// language.
	/// </summary>
	public string[]	name;
	public int		Point;

	public ScoutParam(string label_J, string label_E, int pt)
	{
		name			= new string[2];
		
		name[0]			= label_J;
		name[1]			= label_E;

		Point			= pt;
	}
}

/// <summary>
/// RateTbl holds four 7x4 tables read as [search_style, search_country], so style values must be
/// below 7 and country values below 4; Get_Percent chooses which table is used.
/// </summary>
public class ScoutManData {
	//スカウトする選手の同時採用可能人数-----------
	public const int MaxSelectScoutNum = 5;	
	
	//スカウトする確率--------------
	static float[][,] RateTbl = new float[][,]
	{
		new float[,] { {0.05f, 0.01f, 0.01f, 0.05f}, {0.03f, 0.01f, 0.01f, 0.03f}, {0.03f, 0.01f, 0.01f, 0.03f}, {0.1f, 0.1f, 0.1f, 0.1f}, {0.03f, 0.01f, 0.01f, 0.03f}, {0.03f, 0.01f, 0.01f, 0.03f}, {0.1f, 0.1f, 0.1f, 0.1f} },
		new float[,] { {0.1f, 0.1f, 0.07f, 0.07f}, {0.03f, 0.05f, 0.01f, 0.01f}, {0.1f, 0.1f, 0.07f, 0.07f}, {0.03f, 0.05f, 0.1f, 0.1f}, {0.03f, 0.01f, 0.01f, 0.03f}, {0.03f, 0.01f, 0.01f, 0.03f}, {0.1f, 0.1f, 0.1f, 0.1f} },
		new float[,] { {0.01f, 0.01f, 0.05f, 0.01f}, {0.01f, 0.01f, 0.05f, 0.01f}, {0.01f, 0.01f, 0.05f, 0.01f}, {0.01f, 0.01f, 0.03f, 0.01f}, {0.07f, 0.1f, 0.1f, 0.07f}, {0.07f, 0.1f, 0.1f, 0.07f}, {0.01f, 0.01f, 0.05f, 0.01f} },
		new float[,] { {0.03f, 0.05f, 0.01f, 0.01f}, {0.1f, 0.1f, 0.07f, 0.07f}, {0.1f, 0.1f, 0.07f, 0.07f}, {0.03f, 0.05f, 0.01f, 0.01f}, {0.03f, 0.05f, 0.01f, 0.01f}, {0.03f, 0.05f, 0.01f, 0.01f}, {0.03f, 0.05f, 0.01f, 0.01f} }
	};
	
	
	
	//スカウトの種類-------
	static ScoutParam[] scout_param = new ScoutParam[]
	{
		new ScoutParam("品川隆宏",			"Shinagawa Takahiro",		60000),
		new ScoutParam("シン"+"備"+"藤",	"Shin"+"　"+"Bitoh",  50000),
		new ScoutParam("カルロス・ヴェレス",	"Carlos Velez",				40000),
		new ScoutParam("マーティー・サコダ",	"Marty Sakoda",				50000),
		new ScoutParam("Mr.クエスチョン",		"Mr. Question",				30000),
	};

	//スカウト成功判定
	static public bool CheckFindWrestler(ScoutID scout_id, FP_Country search_country, FP_MatchStyle search_style)
	{
		//進行データ取得------
		FP_ProgressData prog_data = FP_ProgressData.GetCurrent();	
		
		int option_success_bonus = 0;
	
		//成功確率から採用した！する！しないを決める 
		FP_Scout scout   = prog_data.scout[(int)scout_id];
		
		float[,] percent = Get_Percent(scout_id);

		//成功確率---------
		float success_percent = 100*percent[(int)search_style, (int)search_country];

		//同日にスカウトする人材の数で成功率補正
		success_percent  += success_percent * (scout.period - scout.scout_count) * 1.0f/2;

		//オプションボーナス
		success_percent  += FP_FacilityData.GetScoutSuccessBonus(option_success_bonus);

		// Trace: a rate of 0.05 gives 5; period 3 with scout_count 1 adds 5*(3-1)/2 = 5, giving 10
		// before the facility bonus, which is requested with an argument of 0. A scout_count above
		// period lowers the rate. The sum is truncated before the roll.
		return FP_ProgressData.CheckProbability((int)success_percent);
	}
	
	//プレイヤーのスタイルを取得。Mr.クエスチョンがランダムに選択したとき
	static public FP_MatchStyle Get_Style(ScoutID scout_id)
	{
		//進行データ取得------
		FP_ProgressData prog_data = FP_ProgressData.GetCurrent();	
		
		//スカウトを取得
		FP_Scout scout   = prog_data.scout[(int)scout_id];
		
		//スカウト開始時にプレイヤーのスタイルが存在するか
		FP_MatchStyle style = scout.scout_style;
		
		//明示的にスタイルを指定していなかったらランダムの候補から一つ取る
		if(style == FP_MatchStyle.Num)
			style = (FP_MatchStyle)Random.Range( 0, (int)FP_MatchStyle.Num );

		// Num marks an unset style; the int overload of Random.Range excludes its upper bound, so
		// a random pick is 0..Num-1 and never Num.
		return style;
	}
	
	static float[,] Get_Percent(ScoutID scout_id)
	{
		// MrQuestion rolls a new table index 0..3 on every call; other scouts use their own id,
		// which must therefore be below 4.
		int no = 0;
	
		if(scout_id == ScoutID.MrQuestion)
			no = Random.Range(0, 4);
		else
			no = (int)scout_id;
	
		return RateTbl[no];
	}
	
	//活動期間を入力することでスカウト費用を算出する
	//スカウト人数量を表示させるときの用に存在している
	static public int GetScoutCost( ScoutID sc_id, int period )
	{
		if( period <= 0 )
			return 0;
		
		//基本価格
		int point = scout_param[(int)sc_id].Point;
		
		//スカウトするプレイヤーの人数・・・ダメージ軽減
		int cost = (int)(point*period - (period - 1) * point * 0.25f);
		
		// Periods after the first cost 75% of the base: a base of 40000 for 3 periods gives 120000
		// - 2*40000*0.25 = 100000. One period costs the base, and zero or fewer periods cost 0.
		return cost;
	}
	
	static public ScoutParam GetScoutParam(ScoutID sc_id)
	{
		return scout_param[(int)sc_id];
	}
	
	static public string GetScoutName(ScoutID sc_id)
	{
		// The language value indexes the two-entry name array, so only 0 and 1 work.
		int lang = (int)SaveData.inst.optionSettings.language;
		return scout_param[(int)sc_id].name[lang];
	}
}
