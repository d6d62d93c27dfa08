/*
 * Holds two lookups. One is a set of integer money-record codes with the record type the save code
 * writes as ID, Value and Month. The other is a fixed referee table that gives each referee a
 * price and a satisfaction multiplier. Edited referees with large IDs all resolve to one shared
 * entry.
 */
using UnityEngine;

public class FP_RecordMoney
{
	//番号はセーブデータと兼用しているので変えないようにすること
	public const int SHOW_TICKET = 	1;
	public const int SHOW_HUMAN_NUM = 	2;
	public const int SHOW_MONEY = 	3;
	public const int SPONSOR_1 = 	4;
	public const int SPONSOR_2 = 	5;
	public const int SPONSOR_3 = 	6;
	public const int SPONSOR_4 = 	7;
	public const int SPONSOR_5 = 	8;
	public const int BROADCAST = 	9;
	public const int VACATION = 	10;

	public const int OFFER_NEGOTIATION = 11;//日ごとのオファー交渉費用
	public const int OFFER_BULLETIN = 12;//日ごとのオファー掲示費用



	public const int FACILITY_SET = 13;
	public const int FACILITY_EXP = 14;
	public const int FACILITY_REPAIR = 15;

	public const int ORG_BROKER_CONTRACT = 16;
	public const int SHOW_VENUE_COST = 17;
	public const int SHOW_PUBLICITY_COST = 18;

	public const int WRESTLER_SALARY = 19;
	public const int WRESTLER_INVITE = 20;
	public const int SCOUT_INVITE = 21;

	public const int FACILITY_MAINTENANCE = 22;
	public const int TRAINING = 23;

	public const int PARTY = 24;
	public const int BREAK_PROMISE = 25;
	public const int WRESTLER_BONUS = 26;
	public const int WRESTLER_PARTICIPATE = 27;
	public const int RIOT = 28;

	public const int ASSISTANCE = 29;
	public const int SHOW_REFEREE_COST = 30;



	//グッズ
	public const int GOODS_CREATE = 1000;
	public const int GOODS_CREATE1 = 1001;
	public const int GOODS_CREATE2 = 1002;
	public const int GOODS_CREATE3 = 1003;
	public const int GOODS_CREATE4 = 1004;
	public const int GOODS_CREATE5 = 1005;
	public const int GOODS_CREATE6 = 1006;
	public const int GOODS_CREATE7 = 1007;
	public const int GOODS_CREATE8 = 1008;

	/// <summary>
	/// Goods codes lie above 1000 and 1100, apart from the 1–30 range, so GetType classifies all of
	/// them as Non.
	/// </summary>
	public const int GOODS_BUY = 1100;
	public const int GOODS_BUY1 = 1101;
	public const int GOODS_BUY2 = 1102;
	public const int GOODS_BUY3 = 1103;
	public const int GOODS_BUY4 = 1104;
	public const int GOODS_BUY5 = 1105;
	public const int GOODS_BUY6 = 1106;
	public const int GOODS_BUY7 = 1107;
	public const int GOODS_BUY8 = 1108;



	private int _id;
	/// <summary>
	/// Value is a long, so it can exceed the int range and is saved as 8 bytes.
	/// </summary>
	private long _val;
	private int _month;

	public enum eType
	{
		Non = 0,
		Show,
		Num,
	}

	public FP_RecordMoney()
	{
		_id = 0;
		_val = 0;
		_month= 0;
	}

	public int ID { get { return (_id); } set { _id = value; } }
	public long Value { get { return (_val); } set { _val = value; } }
	public int Month { get { return (_month); } set { _month = value; } }

	/// <summary>
	/// Only SHOW_TICKET and SHOW_HUMAN_NUM map to Show; every other ID gives Non, and Num is never
	/// returned by this method.
	/// </summary>
	public static eType GetType(int id)
	{
		eType type = eType.Non;

		switch ( id )
		{
		case SHOW_TICKET:
		case SHOW_HUMAN_NUM:
			{
				type = eType.Show;
			}
			break;
		default:
			type = eType.Non;
			break;
		}

		return (type);
	}
}




public class FP_RefereeParam
{
    public RefereeID    _refereeID;    //名前
    public int          _price;        //料金

    public float        _effect;       //満足度効果


    public FP_RefereeParam(
        RefereeID id,
        int price,
        float effect
    )
    {
        _refereeID = id;
        _price = price;
        _effect = effect;
    }
}

public class FP_RefereeData
{
    public FP_RefereeData()
    {
    }



    /// <summary>
    /// Eight fixed entries, each a price and an effect multiplier. Lookups scan them in order.
    /// </summary>
    static private FP_RefereeParam[] FP_RefereeParamList = new FP_RefereeParam[]
    {
		new FP_RefereeParam(RefereeID.MrJudgement, 0, 1.0f),

		new FP_RefereeParam(RefereeID.UnokyouSuzuki, 200000, 1.03f),
		new FP_RefereeParam(RefereeID.EiyuuTanaka, 400000, 1.04f),
        new FP_RefereeParam(RefereeID.CrapBarnet, 600000, 1.06f),

		new FP_RefereeParam(RefereeID.SyuuhouNagashima, 800000, 1.08f),
		new FP_RefereeParam(RefereeID.JaindyaraManji, 1200000, 1.10f),
		new FP_RefereeParam(RefereeID.SayorandaHirano, 2000000, 1.12f),
		new FP_RefereeParam(RefereeID.Edit, 0, 1.02f),
	};


    //時期に応じたレフェリー価格/使いやすさといったデータを用意しておく
    static public FP_RefereeParam GetRefereeParam(RefereeID id)
    {
        FP_RefereeParam ret = null;

        // Any ID whose int value is 10000 or more is treated as Edit; for example, 10003 resolves
        // to the Edit entry with effect 1.02.
        if ((int)id >= 10000)
            id = RefereeID.Edit;

        for (int i = 0; i < FP_RefereeParamList.Length; i++)
        {
            if (FP_RefereeParamList[i]._refereeID == id)
            {
                ret = FP_RefereeParamList[i];
                break;
            }
        }

        // Returns null when no entry has the ID.
        return ret;
    }

    static public float GetRefereeEffectSatisfaction(RefereeID id)
    {
        // Reads _effect straight from the lookup, so the ID must be one of the eight listed or be
        // 10000 or above; the first entry yields 1.0.
        return GetRefereeParam(id)._effect;
    }
}
