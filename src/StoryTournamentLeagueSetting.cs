/*
 * Keeps the tournament or league now running in the story: its kind, two names, league point mode,
 * block sizes and a grid of entries with two wrestlers per position. GetEntryIdx scans the
 * positions in order and returns the first one where either wrestler matches, or -1 if none does.
 */
using UnityEngine;

/// <summary>
/// 現在のストーリーで進められているトーナメント・リーグの情報を保持するクラス
/// </summary>
public class StoryTournamentLeagueSetting
{
    public enum TournamentOrLeague
    {
        Tournament,		// トーナメント戦
        League,			// リーグ戦
    };
    
    public const int EntryMax = 20;

    public TournamentOrLeague tournamentOrLeague;			// トーナメント・リーグ
    public string[] name = new string[2];					// 名称
    public LeaguePointMode leaguePointMode;					// リーグ戦勝利条件
    public WrestlerID[,] entry = new WrestlerID[EntryMax,2];	// 参加者（トーナメント表と見た場合の表位置）
    
    // トーナメント・リーグの設定から、entry配列の位置を求める。いなかった場合は-1を返す
    public int GetEntryIdx( WrestlerID wid )
    {
        for( int idx=0; idx<EntryMax; idx++ )
        {
            for( int order=0; order<2; order++ )
            {
                // A match in either column returns the row index, so both wrestlers in one
                // position share it.
                if( entry[idx,order] == wid ) return idx;
            }
        }

        return -1;
    }
    
    public int leagueBlocks;				// リーグ戦のブロック数
    public int leagueFinalists;			// 決勝トーナメントに行くのは何名か
    public int leagueEntryNumInOneBlock;	// 1つのリーグでのエントリー数
};
