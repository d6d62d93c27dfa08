using UnityEngine;
using System.Collections.Generic;

public class FP_BroadcastDataTable
{
	/// <summary>
	/// Columns follow the header: ID, area, rate, match count, then two further values. Rows with
	/// IDs 1000 and above form a separate group. Lookups go by ID, not by position.
	/// </summary>
	static FP_BroadcastData[] _broadcast_Table = {

		//	 ID Area レート 試合 FP/PW
		new FP_BroadcastData(  1, 1,     100000,  9,   1,1),		// 地域	300万MPから
		new FP_BroadcastData(  2, 1,     150000, 12,   1,1),		// 地域	300万MPから
		new FP_BroadcastData(  3, 1,     200000, 24,   1,2),		// 地域	300万MPから
		new FP_BroadcastData(  4, 1,     300000, 12,   1,3),		// 地域	300万MPから
		new FP_BroadcastData(  5, 1,     500000,  9,   1,3),		// 地域	300万MPから
		new FP_BroadcastData(201, 2,     500000, 12,   2,1),		// 地方	300万MPから
		new FP_BroadcastData(202, 2,     700000, 16,   2,1),		// 地方	300万MPから
		new FP_BroadcastData(203, 2,    1000000, 24,   2,2),		// 地方	300万MPから
		new FP_BroadcastData(204, 2,    1500000, 12,   2,2),		// 地方	300万MPから
		new FP_BroadcastData(205, 2,    2000000,  9,   2,4),		// 地方	300万MPから
		new FP_BroadcastData(301, 3,   20000000,  9,   3,2),		// 全国	2000万MPから
		new FP_BroadcastData(302, 3,   30000000, 12,   3,2),		// 全国	2000万MPから
		new FP_BroadcastData(303, 3,   30000000, 24,   3,4),		// 全国	3000万MPから
		new FP_BroadcastData(304, 3,   50000000, 12,   3,4),		// 全国	3000万MPから
		new FP_BroadcastData(305, 3,   70000000,  9,   3,5),		// 全国	3000万MPから
		new FP_BroadcastData(401, 4,   50000000,  9,   4,5),		// 衛星	5000万MPから
		new FP_BroadcastData(402, 4,   80000000, 12,   4,5),		// 衛星	5000万MPから
		new FP_BroadcastData(403, 4,  100000000, 24,   4,6),		// 衛星	5000万MPから
		new FP_BroadcastData(404, 4,  150000000, 12,   4,6),		// 衛星	5000万MPから
		new FP_BroadcastData(405, 4,  200000000,  9,   4,7),		// 衛星	5000万MPから

		//USAエリアの選択もねぇはずは!

		new FP_BroadcastData(1003,1,     200000, 24,   1,2),		// PA  テレビ局アルバニー	地域	200万	24	1	80*0.9? 10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1004,1,     300000, 12,   1,3),		// MA  テレビ局ボストン		地域	300万	12	1	80*0.9? 10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1005,1,     500000,  9,   1,3),		// FLA テレビ局タンパ		地域	500万	9	1	80*0.9? 10% Promoter×Broadcaster修正が付かない

		new FP_BroadcastData(1201,2,     500000,  9,   2,1),		// IL  テレビ局シカゴ		地方	500万	9	1	120*0.9? 10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1202,2,     700000, 12,   2,2),		// OH  テレビ局コロンバス	地方	700万	12	1	120*0.9? 10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1203,2,    1000000, 24,   2,3),		// NY  テレビ局ニューヨーク	地方1	000万	24	2	120*0.9? 10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1204,2,    1500000, 12,   2,3),		// PA  テレビ局フィラデルフィア地方1	500万	12	2	120*0.9? 10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1205,2,    2000000,  9,   2,8),		// RAW テレビ局ティンスプリングヒル 地方2000万	9	2	120*0.9? 10% Promoter×Broadcaster修正が付かない

		new FP_BroadcastData(1301,3,   20000000,  9,   3,3),		// FOX     地方2000万	9	3	225	10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1302,3,   30000000, 12,   3,3),		// FOX     地方3000万	12	3	225	10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1303,3,   30000000, 24,   3,8),		// FOX     地方3000万	24	3	225	10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1304,3,   50000000, 12,   3,8),		// FOX     地方5000万	24	3	225	10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1305,3,   70000000,  9,   3,9),		// FOX     地方7000万	9	3	225	10% Promoter×Broadcaster修正が付かない

		new FP_BroadcastData(1401,4,   50000000,  9,   4,9),		// SPIKE AXSTV 衛星5000万	9	4	360	10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1402,4,   80000000, 12,   4,9),		// SPIKE AXSTV 衛星5000万	12	4	360	10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1403,4,  100000000, 24,   4,10),		// SPIKE AXSTV 衛星5000万	24	4	360	10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1404,4,  150000000, 12,   4,10),		// SPIKE AXSTV 衛星5000万	12	4	360	10% Promoter×Broadcaster修正が付かない
		new FP_BroadcastData(1405,4,  200000000,  9,   4,11),		// SPIKE AXSTV 衛星5000万	9	4	360	10% Promoter×Broadcaster修正が付かない

		//アメリカ版衛星は無い
	};

	public static List<FP_BroadcastData> GetBroadcastList()
	{
		FP_ProgressData current					= FP_ProgressData.GetCurrent();

		List<FP_BroadcastData> list		= new List<FP_BroadcastData>();

		for( int n=0; n<_broadcast_Table.Length; n++ ){
			// 放送利用回復待ち時間に該当する？
			if( current.broadcast_interval[(int)_broadcast_Table[n].Area] > 0 ){ continue; }

			// 使用できるかどうか
			if( _broadcast_Table[n].IsCheck() ){
				list.Add( _broadcast_Table[n] );
			}
		}

		return list;
	}

	/// <summary>
	/// A linear scan where the last match wins. Returns null for an unknown ID.
	/// </summary>
	public static FP_BroadcastData GetBroadcastData(int id)
	{
		FP_BroadcastData result	= null;
		for( int n=0; n<_broadcast_Table.Length; n++ ){
			if( _broadcast_Table[n].ID == id ){ result = _broadcast_Table[n]; }
		}
		return result;
	}
}
