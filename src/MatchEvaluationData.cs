/*
 * Loads the match-evaluation tables from one CSV text asset in Resources into the public arrays
 * below when the component wakes, and publishes the component through a static instance. The CSV
 * is read strictly in sequence: each section skips a fixed number of header lines, then reads a
 * fixed number of rows, ignores column 0 of each row and parses the columns after it. No section
 * is found by its content, so the array sizes and loop counts in LoadEvaluationData must match the
 * file layout exactly. One extra or missing line shifts every table that follows it.
 */
using UnityEngine;
using System.IO;
using System.Globalization;

/// <summary>
/// 「試合評価システム」用の 各評価テーブル値 を csv ファイルから読み込む。
/// </summary>
public class MatchEvaluationData : MonoBehaviour
{
	// 各評価カテゴリーの「加点点数」限界設定テーブル
	// 減点点数の評価は行わないので、固定値テーブルとなる。
	public int [,] MaxEvaluation_EachRule			= new int [32, 6];

	// 各評価カテゴリーの 評価テーブル
	public float [,] MaxEvaluation_EachCategory		= new float [17, 6];


	// 両選手のHP残量比率差から算出される 勝利コール時点での試合評価テーブル用
	public float [,] EvalTbl_HPSPDifference			= new float [5, 6];

	// 試合時間から算出される 試合評価テーブル
	public float [,] EvalTbl_MatchEndTime			= new float [8, 32];

	// 試合終了条件から算出される 試合評価テーブル
	public float [,] EvalTbl_FinishCond				= new float [11, 32];

	
	// 技のランク別の 出現比率及びポイントテーブル
	public float []   EvalTbl_SkillRank_Ratio		= new float [ 6];
	/// <summary>
	/// Indexed as [rank, row within the rank's block, column]. The loader stores the file's blocks
	/// in reverse, so the file's first block lands at rank index 5.
	/// </summary>
	public float [,,] EvalTbl_SkillRank				= new float [ 6, 3, 32];


	// 技の基礎点別の 出現比率及びポイントテーブル
	public float []   EvalTbl_ArtPoint_Ratio		= new float [ 6];
	/// <summary>
	/// Same shape and same reversed rank order as EvalTbl_SkillRank, filled from its own section of
	/// the CSV.
	/// </summary>
	public float [,,] EvalTbl_ArtPoint				= new float [ 6, 3, 32];


	// 技ジャンル別の 出現比率及びポイントテーブル
	public float []   EvalTbl_SkillType_Ratio		= new float [14];
	/// <summary>
	/// Indexed as [skill type, row, column] with four rows per type. Unlike the rank tables, the
	/// type index follows file order.
	/// </summary>
	public float [,,] EvalTbl_SkillType				= new float [14, 4, 32];


	// 様々なアクションによるボーナスポイントテーブル
	public float [,]  EvalTbl_Recieve				= new float [ 6, 32];
	public float [,]  EvalTbl_Bleeding				= new float [ 5, 32];
	public float [,]  EvalTbl_OutOfRingBattle		= new float [ 4, 32];
	public float [,]  EvalTbl_SpecialMove			= new float [ 4, 32];
	public float [,]  EvalTbl_CriticalMove			= new float [ 4, 32];
	public float [,]  EvalTbl_Count_2_9				= new float [ 4, 32];
	public float [,]  EvalTbl_Reversal				= new float [ 3, 32];
	public float [,]  EvalTbl_RopeBreakeJustBeforeGiveUp
													= new float [ 3, 32];
	public float [,]  EvalTbl_Down					= new float [ 3, 32];


	// 両選手の有名度合計値から算出される 試合評価テーブル
	public float [] EvalTbl_SumOfWrestlerRankAndCharisma
													= new float [ 9];


	// 両選手の有名度（カリスマ）それぞれから算出される 試合評価テーブル
	public float [] EvalTbl_WrestlerRankAndCharismaAverage
													= new float [ 11];

	//=============================================================================
	/// <summary>
	/// 取得
	/// </summary>
	//=============================================================================
	public static MatchEvaluationData GetInst()
	{
		// Returns null until some instance's Awake has run. If several of these components exist,
		// the one whose Awake ran last is returned.
		return inst;
	}

	//=============================================================================
	/// <summary>
	/// 初期化
	/// </summary>
	//=============================================================================
	public void Awake()
	{
		// The instance is set before loading. If parsing throws, GetInst still returns this
		// component, with its tables only partly filled.
		inst = this;
		LoadEvaluationData();
	}

	//=============================================================================
	/// <summary>
	/// csvファイルから評価テーブル値の読み込み
	/// </summary>
	//=============================================================================
	void LoadEvaluationData()
	{
		float start_time = Time.realtimeSinceStartup;
		
		// テキストアセットとして読み込んでおく
		TextAsset		csv						= Resources.Load("DataBase/MatchEvaluationData") as TextAsset ;

		// 読み込んだデータを文字列のストリームにする（ .Split() したいので）
		StringReader	sr						= new StringReader( csv.text );

		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		// The file opens with three header lines before the first table. Every later section skips
		// two.
		sr.ReadLine();

		// If the text ends early, ReadLine returns null and the following Split throws a
		// NullReferenceException.
		for( int i=0; i<32; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			// This is a plain comma split with no quote handling, so a value containing a comma
			// breaks the row. Column 0 is skipped, so each row needs at least 7 fields here or
			// indexing throws.
			string[] sdata						= str.Split(',');
			for( int j=0; j<6; j++ )
			{
				// This section is parsed as integers. A value written with a decimal point in the
				// CSV throws a FormatException here.
				MaxEvaluation_EachRule[i,j]		= int.Parse( sdata[j+1] );
			}
		}

		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		// Needs 17 rows of at least 7 fields each. A shorter row throws an
		// IndexOutOfRangeException when it is indexed.
		for( int i=0; i<17; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			for( int j=0; j<6; j++ )
			{
				// Values are parsed with the invariant culture, so the device locale's decimal
				// separator does not affect them.
				MaxEvaluation_EachCategory[i,j]	= float.Parse( sdata[j+1], CultureInfo.InvariantCulture );
			}
		}


		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<5; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			for( int j=0; j<6; j++ )
			{
				EvalTbl_HPSPDifference[i,j]		= float.Parse( sdata[j+1], CultureInfo.InvariantCulture );
			}
		}


		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		// These rows carry 32 values after the label column, so each needs at least 33 fields.
		for( int i=0; i<8; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			for( int j=0; j<32; j++ )
			{
				EvalTbl_MatchEndTime[i,j]		= float.Parse( sdata[j+1], CultureInfo.InvariantCulture );
			}
		}


		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<11; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			for( int j=0; j<32; j++ )
			{
				EvalTbl_FinishCond[i,j]			= float.Parse( sdata[j+1], CultureInfo.InvariantCulture );
			}
		}

		
		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<6; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			// Ratios are stored in reverse row order: row i=0 goes to index 5 and row i=5 goes to
			// index 0. Only column 1 is read; any further columns are ignored.
			EvalTbl_SkillRank_Ratio[5-i]		= float.Parse( sdata[1], CultureInfo.InvariantCulture );
		}

		// The ratio rows are followed by six blocks. Each block is one skipped line plus 3 rows of
		// 32 values, and block i is stored at rank 5-i. This keeps the same reversed index order
		// as the ratio table just read.
		for( int i=0; i<6; i++ )
		{
			// 不要行は捨てる
			sr.ReadLine();
			
			for( int j=0; j<3; j++ )
			{
				// 必要な部分だけ取り出し、配列変数へコピー
				string str						= sr.ReadLine();
				string[] sdata					= str.Split(',');
				for( int k=0; k<32; k++ )
				{
					EvalTbl_SkillRank[5-i,j,k]	= float.Parse( sdata[k+1], CultureInfo.InvariantCulture );
				}
			}
		}


		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<6; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			// Reversed exactly like the skill-rank ratios, so the file's last ratio row becomes
			// index 0.
			EvalTbl_ArtPoint_Ratio[5-i]			= float.Parse( sdata[1], CultureInfo.InvariantCulture );
		}

		for( int i=0; i<6; i++ )
		{
			// 不要行は捨てる
			sr.ReadLine();
			
			for( int j=0; j<3; j++ )
			{
				// 必要な部分だけ取り出し、配列変数へコピー
				string str						= sr.ReadLine();
				string[] sdata					= str.Split(',');
				for( int k=0; k<32; k++ )
				{
					EvalTbl_ArtPoint[5-i,j,k]	= float.Parse( sdata[k+1], CultureInfo.InvariantCulture );
				}
			}
		}


		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<14; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			// Skill-type ratios keep file order: row i goes to index i.
			EvalTbl_SkillType_Ratio[i]			= float.Parse( sdata[1], CultureInfo.InvariantCulture );
		}

		// There are 14 blocks, one per skill type. Each is one skipped line followed by 4 rows of
		// 32 values.
		for( int i=0; i<14; i++ )
		{
			// 不要行は捨てる
			sr.ReadLine();
			
			for( int j=0; j<4; j++ )
			{
				// 必要な部分だけ取り出し、配列変数へコピー
				string str						= sr.ReadLine();
				string[] sdata					= str.Split(',');
				for( int k=0; k<32; k++ )
				{
					EvalTbl_SkillType[i,j,k]	= float.Parse( sdata[k+1], CultureInfo.InvariantCulture );
				}
			}
		}

		
		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		// The bonus-point sections from here on share one pattern: skip two lines, then read N
		// rows of 32 values. N is the first dimension of the target array (6, 5, 4, 4, 4, 4, 3, 3,
		// 3).
		for( int i=0; i<6; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			for( int j=0; j<32; j++ )
			{
				EvalTbl_Recieve[i,j]			= float.Parse( sdata[j+1], CultureInfo.InvariantCulture );
			}
		}

		
		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<5; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			for( int j=0; j<32; j++ )
			{
				EvalTbl_Bleeding[i,j]			= float.Parse( sdata[j+1], CultureInfo.InvariantCulture );
			}
		}

		
		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<4; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			for( int j=0; j<32; j++ )
			{
				EvalTbl_OutOfRingBattle[i,j]	= float.Parse( sdata[j+1], CultureInfo.InvariantCulture );
			}
		}

		
		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<4; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			for( int j=0; j<32; j++ )
			{
				EvalTbl_SpecialMove[i,j]		= float.Parse( sdata[j+1], CultureInfo.InvariantCulture );
			}
		}

		
		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<4; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			for( int j=0; j<32; j++ )
			{
				EvalTbl_CriticalMove[i,j]		= float.Parse( sdata[j+1], CultureInfo.InvariantCulture );
			}
		}

		
		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<4; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			for( int j=0; j<32; j++ )
			{
				EvalTbl_Count_2_9[i,j]			= float.Parse( sdata[j+1], CultureInfo.InvariantCulture );
			}
		}

		
		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<3; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			for( int j=0; j<32; j++ )
			{
				EvalTbl_Reversal[i,j]			= float.Parse( sdata[j+1], CultureInfo.InvariantCulture );
			}
		}

		
		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<3; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			for( int j=0; j<32; j++ )
			{
				// The field name is used as it stands. The layout is the same as the neighbouring
				// bonus tables, 3 rows of 32 values.
				EvalTbl_RopeBreakeJustBeforeGiveUp[i,j]
													= float.Parse( sdata[j+1], CultureInfo.InvariantCulture );
			}
		}

		
		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<3; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			for( int j=0; j<32; j++ )
			{
				EvalTbl_Down[i,j]				= float.Parse( sdata[j+1], CultureInfo.InvariantCulture );
			}
		}

		
		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<9; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			// Each of the 9 rows contributes a single value from column 1, and row i goes to index
			// i.
			EvalTbl_SumOfWrestlerRankAndCharisma[i]
												= float.Parse( sdata[1], CultureInfo.InvariantCulture );
		}

		
		// 不要行は捨てる
		sr.ReadLine();
		sr.ReadLine();
		
		for( int i=0; i<11; i++ )
		{
			// 必要な部分だけ取り出し、配列変数へコピー
			string str							= sr.ReadLine();
			string[] sdata						= str.Split(',');
			// The 11 rows fill indices 0 to 10 in file order, one value per row taken from column
			// 1.
			EvalTbl_WrestlerRankAndCharismaAverage[i]
												= float.Parse( sdata[1], CultureInfo.InvariantCulture );
		}


		float end_time = Time.realtimeSinceStartup - start_time;

		// The tables hold float and int values copied out of the parsed strings. They therefore
		// stay valid after the text asset is unloaded.
		Resources.UnloadAsset( csv );// リソースの破棄。参照を０にしてGC。この方法で捨てることでＧＣまで即座に参照が０になる。
	}

	// インスタンス
	public static MatchEvaluationData inst = null;
}
