/*
 * Loads two CSV tables from Resources when the component wakes and answers queries about story
 * branch points for each group. Each StoryBranchPts_Choice row becomes an object holding, for each
 * of three choices, one integer per StoryWork.GROUP_POINT. The choice lookup finds the first row
 * whose event number matches and hands back that choice's array. StoryBranchPts_Move fills a
 * move-by-group table of divisors, and GetBranchPts_Move divides the saved per-move counts by it
 * and sums the results per group. Both queries rely on Awake having run, since it publishes the
 * instance and fills both tables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

// ストーリーでの分岐フラグ
public class StoryBranchPts_Choice
{
    public const int ChoiceNum = 3;

    public string eventNo;
    /// <summary>
    /// The constructor allocates each of the three inner arrays, so branchPts[i][g] is usable right
    /// after construction, with every value starting at zero.
    /// </summary>
    public int[][] branchPts = new int[ChoiceNum][];

    public StoryBranchPts_Choice()
    {
        for( int i=0; i<ChoiceNum; i++ )
        {
            branchPts[i] = new int[(int)StoryWork.GROUP_POINT.MAX];
        }
    }
}

// ストーリーでの分岐フラグ
public class StoryBranchPtsDataManager : MonoBehaviour
{
	const string CSVPath = "DataBase/";
    public static StoryBranchPtsDataManager inst;

    List<StoryBranchPts_Choice> storyBranchPts_Choice_List = new List<StoryBranchPts_Choice>();
    /// <summary>
    /// Rows are indexed by move, from 0 up to but not including TSchedule.Move.Test, and columns by
    /// group; the Move CSV fills the rows in file order.
    /// </summary>
    int[,] storyBranchPts_Move = new int[(int)TSchedule.Move.Test,(int)StoryWork.GROUP_POINT.MAX];

	void Awake() {
        // Set before parsing so other components can reach this instance through the static field;
        // a later Awake on another instance replaces it.
        inst = this;
        ParseStoryBranchPts_Choice();
        ParseStoryBranchPts_Move();
	}
	
	public int[] GetBranchPts_Choice( string event_no, int choice )
    {
        // Choice indices outside 0..2 return null, which is the same result as an unknown event
        // number.
        if( choice < 0 || choice >= StoryBranchPts_Choice.ChoiceNum ) return null;

        foreach( StoryBranchPts_Choice BPts in storyBranchPts_Choice_List )
        {
            if( String.Equals( BPts.eventNo, event_no ) )
            {
                // Returns the stored array itself, so a caller that modifies it changes the result
                // of later lookups. If event numbers repeat, only the first such row is ever
                // returned.
                return BPts.branchPts[choice];
            }
        }

        return null;
    }

    public int[] GetBranchPts_Move()
    {
        int[] res = new int[(int)StoryWork.GROUP_POINT.MAX];

        for( int cnt=0; cnt<(int)StoryWork.GROUP_POINT.MAX; cnt++ )
        {
            for( int move=0; move<(int)TSchedule.Move.Test; move++ )
            {
                // Integer division drops the remainder: with 7 saved moves and a table value of 3,
                // the group gains 2, and the sum runs over every move row.
                res[cnt] += SaveData.story_data.m_move_cnt[move] / storyBranchPts_Move[move,cnt];
            }
        }

        return res;
    }

    void ParseStoryBranchPts_Choice()
    {
		// ファイル読み込み
        TextAsset textAsset = Resources.Load( CSVPath+"StoryBranchPts_Choice" ) as TextAsset;
		StringReader reader = new StringReader(textAsset.text);
		
        // 一行目, 二行目は説明行
        reader.ReadLine();
        // The first two lines are skipped as headers, so data starts on the third line.
        reader.ReadLine();

        while(true)
        {
            // EOF
            string line = reader.ReadLine();
            if( line == null )
            {
                break;
            }
                   
            string[] splitData = line.Split(',');

            // Columns run: event number, comment, condition, then for each choice one description
            // column followed by one integer per group; only the event number and the integers are
            // kept.
            int pos = 0;

            // データの終了
            if( String.Equals(splitData[pos],"end") )
            {
                // A first column equal to end stops parsing, so any lines after it are ignored.
                break;
            }

            StoryBranchPts_Choice StoryBranchPts_Choice_data = new StoryBranchPts_Choice();

            // イベント番号
            StoryBranchPts_Choice_data.eventNo = splitData[pos];
            pos++;

            // コメント
            pos++;

            // 条件
            pos++;

            // 選択肢別の判別値
            for( int i=0; i<StoryBranchPts_Choice.ChoiceNum; i++ )
            {
                // 選択肢説明
                pos++;
            
                for( StoryWork.GROUP_POINT gp=StoryWork.GROUP_POINT.MAIN_FORCE; gp<StoryWork.GROUP_POINT.MAX; gp++ )
                {
                    // int.Parse throws on a blank or non-numeric cell, which stops the whole load,
                    // so every group column must hold a number.
                    StoryBranchPts_Choice_data.branchPts[i][(int)gp] = int.Parse( splitData[pos] );
                    pos++;
                }
            }

            storyBranchPts_Choice_List.Add( StoryBranchPts_Choice_data );
        }
                
		Resources.UnloadAsset(textAsset);
	}

    void ParseStoryBranchPts_Move()
    {
        // ファイル読み込み
        TextAsset textAsset = Resources.Load( CSVPath+"StoryBranchPts_Move" ) as TextAsset;
        StringReader reader = new StringReader(textAsset.text);
		
        // 一行目は説明行
        reader.ReadLine();

        // cnt is the move index: the nth data row after the header fills row n of the table, and
        // its first column, which names the move, is skipped.
        int cnt = 0;
        while(true)
        {
            // EOF
            string line = reader.ReadLine();
            if( line == null )
            {
                break;
            }
                   
            string[] splitData = line.Split(',');

            int pos = 0;

            // データの終了
            if( String.Equals(splitData[pos],"end") )
            {
                break;
            }

            // Move（不要）
            pos++;

            // 値
            for( StoryWork.GROUP_POINT gp=StoryWork.GROUP_POINT.MAIN_FORCE; gp<StoryWork.GROUP_POINT.MAX; gp++ )
            {
                // The file must have no more data rows before end than TSchedule.Move.Test,
                // because cnt indexes the first dimension directly.
                storyBranchPts_Move[cnt,(int)gp] = int.Parse( splitData[pos] );
                pos++;
            }

            cnt++;
        }
                
		Resources.UnloadAsset(textAsset);
    }
}
