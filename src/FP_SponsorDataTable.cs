/*
 * Builds a randomized list of sponsor offers for the player's organization from a fixed table.
 * GetSponsorList counts the sponsors already under contract, filters the table into candidates by
 * free main and sub slots, IsCheck, company and GP overlap, and a same-category replacement rule.
 * It then draws candidates with country-based weights until targets for each type, set by the
 * organization's popularity rank, are met. GetSponsorData is the ID lookup both stages rely on,
 * and FP_Scout is a plain record saved by the progress writer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Saved as period, count, then country and style cast to int.
/// </summary>
public class FP_Scout
{
	public int period;//受け入れ開始年
	public int scout_count;//採用数
	public FP_Country country;//国
	public FP_MatchStyle scout_style;//スタイル

}
public class FP_SponsorDataTable
{
	//コンストラクタ
	public FP_SponsorDataTable ()
	{
	}
	//public methods

	public static List<FP_SponsorData> GetSponsorList()
	{
		//メイン1、サブ4

		//必要数
		//人気ランク 団体


		//					A	B	C	D	E
		int[] minMain = new int[]
		{
			1,	2,	2,	3,	3
		};
		int[] maxMain = new int[]
		{
			2,	3,	4,	4,	5
		};



		// Rows are indexed by the org's average popularity rank; both bounds become inclusive
		// through the +1 used with Random.Range below.
		int[] minSub = new int[]
		{
			3,	4,	4,	6,	8,
		};
		int[] maxSub = new int[]
		{
			5,	5,	6,	8,	10,
		};


		//追加している契約中のスポンサーの数の把握
		FP_ProgressData pd = FP_ProgressData.GetCurrent();

		FP_OrgData org = pd.Get_playerOrganization();


		// belive collects the chosen offers; candidate holds table entries that passed the
		// filters.
		List<FP_SponsorData> belive = new List<FP_SponsorData>();//採用

		List<FP_SponsorData> candidate = new List<FP_SponsorData>();//候補

		{
			int main = 0;
			int sub = 0;
			for (int i = 0; i < pd.regist_sponsor.Length; ++i)
			{
				// Slots with ID 0 and IDs that resolve to no table entry are not counted.
				if (pd.regist_sponsor[i].SponsorID == 0) continue;//0番目はスポンサー以外

				FP_SponsorData data = GetSponsorData(pd.regist_sponsor[i].SponsorID);

				if (data == null) continue;

				if (data.Type == FP_SponsorData.eType.Main)
					main++;
				else
					sub++;
			}

			for (int i = 0; i < _sponsorTable.Length; ++i)
			{
				//候補をふるい落とす作業
				if (_sponsorTable[i].Type == FP_SponsorData.eType.Main)
				{
					// With one main sponsor already under contract no Main entry becomes a
					// candidate, and with four subs no Sub entry does; entries of any other type
					// pass this check.
					if (main >= 1) continue;
				}
				else if (_sponsorTable[i].Type == FP_SponsorData.eType.Sub)
				{
					if (sub >= 4) continue;
				}



				// Entries whose IsCheck is false are never offered.
				if (_sponsorTable[i].IsCheck() == false) continue;


				//契約中のスポンサーと同じGP・企業からは選ばれない
				bool passed = true;

				FP_CompanyData com = FP_CompanyDataTable.GetCompanyData(_sponsorTable[i].CompanyID);
				// An entry is rejected if any contracted sponsor shares its GP or its company.
				for (int j = 0; j < pd.regist_sponsor.Length; ++j)
				{
					if (pd.regist_sponsor[j].SponsorID == 0) continue;//0番目はスポンサー以外

					FP_SponsorData data = GetSponsorData(pd.regist_sponsor[j].SponsorID);
					FP_CompanyData com2 = FP_CompanyDataTable.GetCompanyData(data.CompanyID);

					if (com.GP == com2.GP || com.CompanyID == com2.CompanyID)
					{
						passed = false;
					}

				}

				//typeが同じでありFP_CompanyDataのCategoryが同じ企業は最大でもメインサブ1企業分にしたい
				//スポンサーのIDから属性IDを参照
				int number = -1;

				// number ends as the last candidate index with the same category or company, or -1
				// if there is none.
				for (int j = 0; j < candidate.Count; ++j)
				{
					if (candidate[j].SponsorID == 0) continue;

					FP_SponsorData data = GetSponsorData(candidate[j].SponsorID);
					FP_CompanyData co = FP_CompanyDataTable.GetCompanyData(data.CompanyID);

					if (com.Category == co.Category || com.CompanyID == co.CompanyID)
					{
						number = j;
					}
				}


				{
					//入れ替え判定
					if (passed)
					{
						//true なら入れ替え判定が有効化
						if (number != -1)
						{
							//放出候補から新たに入れる
							int comon = UnityEngine.Random.Range(0, 100 + 1);

							//1/2の確率で入れ替わる
							if (comon < 50)
							{
								// Integer Random.Range excludes its max, so comon is 0 to 100 and
								// the swap happens on 50 of 101 outcomes; otherwise the new entry
								// is dropped, so same-category entries never sit side by side.
								candidate[number] = _sponsorTable[i];
							}
						}
						else
						{
							candidate.Add(_sponsorTable[i]);
						}
					}
				}
			}
		}
		//人気ランクはOrgから逆算

		int min = minMain[(int)org.GetAveragePopularityRank_Org()];
		// Example: rank index 0 gives 1–2 main offers and 3–5 sub offers.
		int max = maxMain[(int)org.GetAveragePopularityRank_Org()];
		int mainNum = UnityEngine.Random.Range(min, max + 1);

		min = minSub[(int)org.GetAveragePopularityRank_Org()];
		max = maxSub[(int)org.GetAveragePopularityRank_Org()];
		int subNum = UnityEngine.Random.Range(min, max + 1);

		int pickedMain = 0;//メインで採用された数
		int pickedSub = 0;//サブで採用された数

		// Caps the draw loop at 10000 passes.
		int safetyLoop = 0;//プログラムの安全ループ

		if (candidate.Count > 0)
		{
			while (true)
			{
				//候補の中から重み付けでランダムに採用
				FP_CompanyData company;
				int spot = 0;//当たり判定

				int a = 0;

				// Weights are rebuilt each pass because candidates shrink: 100 for a company in
				// the org's country, 80 otherwise.
				int[] weightTable = new int[candidate.Count];//重み付けByメイン
				{
					//重み付けによるランダム
					for (int i = 0; i < candidate.Count; ++i)
					{
						company = FP_CompanyDataTable.GetCompanyData(candidate[i].CompanyID);

						if ((int)company.Country == (int)org.country)
						{
							//団体と同じ国なら100
							weightTable[i] = 100;
						}
						else
						{
							//それ以外は80
							weightTable[i] = 80;
						}

						a += weightTable[i];
					}
				}


				// Example: weights 100, 80, 80 give a = 260. A hit of 150 passes 100, then falls
				// below 180, so index 1 is picked.
				int hit = UnityEngine.Random.Range(0, a);

				int select = -1;

				for (int i = 0; i < weightTable.Length; ++i)
				{
					spot += weightTable[i];

					if (hit < spot)
					{
						//当たり判定
						select = i;
						break;
					}
				}

				// Because hit < a and every weight is positive, a nonempty candidate list always
				// yields a selection.
				if (select != -1)
				{
					if (candidate[select].Type == FP_SponsorData.eType.Main)
					{
						pickedMain += 1;
					}
					else
					{
						pickedSub += 1;
					}
					belive.Add(candidate[select]);

					candidate.RemoveAt(select);

					// Once a type reaches its target, all remaining candidates of that type are
					// dropped; the loop ends when none are left.
					if (pickedMain == mainNum)
					{
						//規定数まで到達したのでそれ以外を削除
						candidate.RemoveAll(i => i.Type == FP_SponsorData.eType.Main);
					}

					if (pickedSub == subNum)
					{
						//規定数まで到達したのでそれ以外を削除
						candidate.RemoveAll(i => i.Type == FP_SponsorData.eType.Sub);
					}


					if (candidate.Count == 0) break;

				}

				safetyLoop++;
				if (safetyLoop == 10000)
				{
					break;
				}
			}

		}

		for (int i = 0; i < belive.Count; i++)
		{
			// Entries in belive are the table objects themselves, so the random DiscardWrestlerID
			// is stored on the shared table entry.
			FP_SponsorDiscardData discard = FP_SponsorDiscardDataTable.GetSponsorDiscardData(belive[i].DiscardID);

			if (discard.Type == FP_SponsorDiscardData.eType.wrestler)
			{
				belive[i].DiscardWrestlerID = org.GetWrestlerAtRandom();
			}
		}

		return (belive);
	}


	/// <summary>
	/// 個別データ
	/// </summary>
	/// <param name="id">広告ID</param>
	public static FP_SponsorData GetSponsorData(int id)
	{

		FP_SponsorData data = null;

		// The scan does not stop at a match, so the last entry with the ID wins; it returns null
		// when none matches.
		for (int index = 0; index < _sponsorTable.Length; ++index)
		{
			if (_sponsorTable[index].SponsorID == id)
			{
				data = _sponsorTable[index];
			}
		}

		return (data);
	}

	//プライベート静的フィールド
	private static FP_SponsorData[] _sponsorTable = new FP_SponsorData[]
{
new FP_SponsorData(1,1,0,2,4000000,3,4,4),

new FP_SponsorData(2,1,1,2,400000,3,4,4),

new FP_SponsorData(3,2,0,1,8000000,9,5,4),

new FP_SponsorData(4,2,1,1,800000,9,5,4),

new FP_SponsorData(5,3,0,1,1000000,1,3,1),

new FP_SponsorData(6,3,0,1,100000,1,3,1),

new FP_SponsorData(7,4,0,2,2000000,6,3,1),

new FP_SponsorData(8,4,0,2,200000,6,3,1),

new FP_SponsorData(9,5,0,1,20000000,1,5,6),

new FP_SponsorData(10,5,0,1,2000000,1,5,6),

new FP_SponsorData(11,6,0,2,20000000,14,5,1),

new FP_SponsorData(12,6,1,2,2000000,14,5,1),

new FP_SponsorData(13,7,0,1,40000000,1,5,6),

new FP_SponsorData(14,7,1,1,4000000,1,5,6),

new FP_SponsorData(15,8,0,2,70000000,12,5,2),

new FP_SponsorData(16,8,1,2,7000000,12,5,2),

new FP_SponsorData(17,9,0,1,1000000,1,3,1),

new FP_SponsorData(18,9,1,1,100000,1,2,1),

new FP_SponsorData(19,10,0,2,12000000,5,4,3),

new FP_SponsorData(20,10,1,2,1200000,5,4,3),

new FP_SponsorData(21,11,0,1,20000000,9,5,5),

new FP_SponsorData(22,11,1,1,2000000,9,5,5),

new FP_SponsorData(23,12,0,2,300000,10,1,1),

new FP_SponsorData(24,12,1,2,30000,10,1,1),

new FP_SponsorData(25,13,0,1,1000000,11,2,1),

new FP_SponsorData(26,13,1,1,100000,11,2,1),

new FP_SponsorData(27,14,0,2,4000000,13,3,4),

new FP_SponsorData(28,14,1,2,400000,13,3,4),

new FP_SponsorData(29,15,0,1,8000000,1,5,4),

new FP_SponsorData(30,15,1,1,800000,1,4,4),

new FP_SponsorData(31,16,0,2,70000000,1,5,6),

new FP_SponsorData(32,16,0,2,7000000,1,5,6),

new FP_SponsorData(33,17,0,1,1000000,8,1,1),

new FP_SponsorData(34,17,1,1,100000,8,1,1),

new FP_SponsorData(35,18,0,2,8000000,11,4,2),

new FP_SponsorData(36,18,0,2,800000,11,4,2),

new FP_SponsorData(37,19,0,1,12000000,1,5,3),

new FP_SponsorData(38,19,1,1,1200000,1,5,3),

new FP_SponsorData(39,20,0,2,70000000,15,5,2),

new FP_SponsorData(40,20,1,2,7000000,15,5,2),

new FP_SponsorData(41,21,0,1,1000000,1,2,1),

new FP_SponsorData(42,21,1,1,100000,1,2,1),

new FP_SponsorData(43,22,0,2,300000,1,1,1),

new FP_SponsorData(44,22,1,2,30000,1,1,1),

new FP_SponsorData(45,23,0,1,4000000,1,3,4),

new FP_SponsorData(46,23,1,1,400000,1,3,4),

new FP_SponsorData(47,24,0,2,80000000,1,3,5),

new FP_SponsorData(48,24,1,2,8000000,1,3,5),

new FP_SponsorData(49,25,0,1,100000000,1,5,7),

new FP_SponsorData(50,25,1,1,10000000,1,5,7),

new FP_SponsorData(51,26,0,2,12000000,4,4,3),

new FP_SponsorData(52,26,1,2,1200000,4,4,3),

new FP_SponsorData(53,27,0,1,20000000,1,4,6),

new FP_SponsorData(54,27,1,1,2000000,1,4,6),

new FP_SponsorData(55,28,0,2,4000000,7,3,4),

new FP_SponsorData(56,28,1,2,400000,7,2,4),

new FP_SponsorData(57,29,0,1,300000,14,1,1),

new FP_SponsorData(58,29,1,1,30000,14,1,1),

new FP_SponsorData(59,30,0,2,2000000,2,3,1),

new FP_SponsorData(60,30,1,2,200000,2,2,1),
};
}
