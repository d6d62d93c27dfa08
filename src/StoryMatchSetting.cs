/*
 * Bundles what is needed to stage one story match: venue, ring, rules, referee, music, caption,
 * rematch handling, per-slot wrestler and logo data, intruder settings, CPU levels, mission text
 * and conditions, and title, tournament or league context. The constructor fills every wrestler
 * slot and every league result slot with a new object, so later code can write into them directly.
 * Other arrays, such as matchCardResult_Tournament and intrusionRate, are left as allocated.
 * GetTeamLogoOfStoryPlayer finds the story player's slot and reads the logo at the same index.
 * StoryLeagueMatchResult records the outcome and the two entry positions of one league pairing.
 */
using UnityEngine;

/// <summary>
/// ストーリーで行う試合のセッティングを行うクラス
/// </summary>
public class StoryMatchSetting
{
    public enum MatchCaption
    {
        Exhibition	= 0,		// 「EXHIBITION MATCH」
        TitleMatch	= 1,		// 「TITLE MATCH」
        Tournament	= 2,		// 「TOURNAMENT 1st ROUND」など
        League		= 3,		// 「LEAGUE MATCH」
        BattleRoyal	= 4,		// 「BATTLE ROYAL」
    };

    public enum RematchType {
        None,						// 再戦設定なし
        Draw,						// 引き分けなら再戦
        TillWin,					// 勝利まで
        TillSuccess,				// クリア条件を満たすまで
        NoRematch_BranchForMissionResult,		// 再戦しない(ミッションリザルトで分岐)
    };

    public enum RematchSequence
    {
        ReturnToMenu,				// メニューに戻る
        ReturnToScript,				// 次の分岐に進む
        ReturnToEx,					// 試合部分の最初に戻る（ミッション）
    };

    public enum TitleMatchStatus
    {
		Challenge,					// 挑戦者側
        Deffence,					// 防衛側
        
        /// <summary>
        /// Set to -1 so it lies outside the 0 and 1 used by the two real sides; it is the initial
        /// value of titleMatchStatus.
        /// </summary>
        NotTitleMatch = -1,
    };
        
    public const int MatchCardMax = 10;				// トーナメント・リーグの試合数の最大（タイトルマッチは1試合）
    public const int EntryMax = 20;

    // 試合情報
    public VenueEnum venue;							// 会場
    public RingID ringID;							// リング
    public int matchTime;							// 試合時間
    public MatchType matchType;						// 試合形式
    public BattleRoyalKindEnum battleRoyalKind;		// バトルロイヤルタイプ
    public VictoryConditionEnum victoryCondition;	// 勝利条件
    public bool isLumberjack;						// 乱入者選択オプション
    public RefereeID refereeID;                     // レフェリーの種類
    public MatchEvaluationType matchEvaluationType;		// 技評価タイプ
    public MatchBGM matchBGM;						// 試合再生BGM

    // ワールド情報
    public MatchCaption matchCaption;				// 試合種別
    
    // 再戦設定
    public RematchType rematchType;					// 条件
    public RematchSequence rematchSequence;			// 試合間の処理

    // レスラー情報
    public MatchWrestlerInfo[] matchWrestlerInfo = new MatchWrestlerInfo[(int)NetDefine.MaxNumb];
    public TeamLogoID[] teamLogo = new TeamLogoID[(int)NetDefine.MaxNumb];                          // 選手が選んだロゴ
    
    // 乱入者情報
    public IntrusionRate[] intrusionRate = new IntrusionRate[2];		            // 乱入率
    /// <summary>
    /// One HP threshold per intruder, matching the two-element intruder arrays around it.
    /// </summary>
    public int[] intrutionCheckHPRate = new int[]{35, 35 };		    // 乱入チェックのHP
    public WrestlerID[] intruderWrestlerID = new WrestlerID[2] {
        WrestlerID.Invalid, WrestlerID.Invalid
    };
    public int[] intruderCostumeIdx = new int[2];
    
    // コンピュータレベル
    public int[] comLevel = new int[3];		// 0:地方会場  1:国内会場  2:ドーム
        
    // 勝利条件情報：通常試合
    public int missionNo = -1;					        // ミッション番号
    public string[] missionDescription = new string[2];	// ミッション説明
    public string[] missionHint = new string[2];		// ミッションヒント
    public MissionCond missionCond = new MissionCond();	// ミッション勝利条件
    
    // 勝利条件情報：タイトルマッチ
    public PresetBeltID beltID = PresetBeltID.Invalid;			// 試合形態：ベルト
    public TitleMatchStatus titleMatchStatus = TitleMatchStatus.NotTitleMatch;	// 試合形態：挑戦者 or 防衛側

    // 試合情報：トーナメント・リーグ
    public int tournamentLeagueID = -1;																	// 何番目のトーナメント・リーグか

    // 試合情報：トーナメント
    public WinLose[] matchCardResult_Tournament = new WinLose[EntryMax];	    // 大会情報

    // 試合情報：トーナメント・リーグ
    public StoryLeagueMatchResult[] matchCardResult_League = new StoryLeagueMatchResult[MatchCardMax];   // 大会情報

    // ストーリープレイヤーのロゴを取得
    public TeamLogoID GetTeamLogoOfStoryPlayer() {
        for(int slotIdx=0 ; slotIdx<(int)NetDefine.MaxNumb ; slotIdx++ ) {
            // matchWrestlerInfo and teamLogo share slot indices. The first slot holding
            // WrestlerID.StoryPlayer decides the result, and if no slot does, the default logo is
            // returned.
            if( matchWrestlerInfo[slotIdx].wrestlerID == WrestlerID.StoryPlayer ) {
                return teamLogo[slotIdx];
            }
        }
        return TeamLogoID.Default;
    }

    public StoryMatchSetting()
    {
        for( int slot=0; slot<(int)NetDefine.MaxNumb; slot++ )
        {
            matchWrestlerInfo[slot] = new MatchWrestlerInfo();
        }
    
        // Only MatchCardMax league results are created; the tournament results, sized by EntryMax,
        // are not filled here.
        for( int idx=0; idx<MatchCardMax; idx++ )
        {
            matchCardResult_League[idx] = new StoryLeagueMatchResult();
        }
    }

    public int trainingPts;         // トレーニングポイント
    public int moveUnlockPhase;     // アンロックしたスケジュールのフェーズ
}

// 順位表
public class StoryLeagueMatchResult
{
    // 結果
    public enum Result
    {
        Win0,						// ０の不戦勝
        Win1,						// １の不戦勝
        Draw,						// 両方が不戦敗
        /// <summary>
        /// NoMatch and DependOnMatch are negative, so they never collide with Win0, Win1 and Draw,
        /// which take 0 to 2.
        /// </summary>
        NoMatch = -1,				// 試合なし（該当日程に開催予定の試合がないときに設定）

        DependOnMatch = -2,		    // 試合の結果につられて勝敗が決まる（混戦試合になったところを用いて、試合結果で勝敗を決定づける場合に使用）
    };

    public Result result;
    /// <summary>
    /// Each value is a position in the whole league's entry list; index 0 and index 1 are the sides
    /// that Win0 and Win1 refer to.
    /// </summary>
    public int[] entrySlot = new int[2];	// リーグ戦全体で見たエントリー位置
}
