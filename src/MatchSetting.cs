/*
 * MatchWrestlerInfo holds one slot's entrant: who, which pad, stats and HP values. MatchSetting
 * holds the whole match configuration, including one MatchWrestlerInfo per slot up to
 * PLAYER_NUM_MAX. Both Set methods copy another instance field by field into this one: they call
 * Clone on param, make a new string for the edit move name, and copy the corner arrays element by
 * element. The query helpers scan the slots, treating 0 to 3 as Blue and 4 to 7 as Red, and skip
 * slots whose entry is false.
 */
using UnityEngine;

public class MatchWrestlerInfo
{
	public bool entry;
	public WrestlerID wrestlerID;               // 選ばれたレスラーのモデルの種類
	public PadPort assignedPad;                 // 操作するパッド
	public WrestlerParam param;
	public WrestlerAlignmentEnum alignment;     // 善玉、悪玉のセレクト値
	public float HP;                            // ライフ 全身の体力
	public float SP;                            // スタミナ
	public float HP_Neck;                       // 部位別のHP
	public float HP_Arm;
	public float HP_Waist;
	public float HP_Leg;
	public int royalRambleAppearTime;           // バトルロイヤルの登場時間
	public bool isSecond;                       // タッグ戦の第二の選手の場合true
	public int group;
    public int costume_no;
    public string editCtiticalMoveName;  // エディットの場合の得意技名
    public bool isIntruder;
    public float InitialLifeRate;

	public MatchWrestlerInfo()
	{
    }

    /// <summary>
    /// Returns a slot to its unentered defaults. Code that reads the slot checks entry first, so
    /// the other fields only matter once entry is set.
    /// </summary>
    public void Clear()
    {
        entry				= false;
        wrestlerID			= WrestlerID.Invalid;
        assignedPad			= PadPort.Invalid;
        param				= null;
        alignment			= WrestlerAlignmentEnum.Baby;
        HP					= 65535f;
        SP					= 65535f;
        HP_Neck				= 65535f;
        HP_Arm				= 65535f;
        HP_Waist			= 65535f;
        HP_Leg				= 65535f;
        royalRambleAppearTime = 0;
        isSecond			= false;
        group				= 0;
        costume_no			= 0;
        editCtiticalMoveName = string.Empty;
        isIntruder          = false;
        InitialLifeRate     = 1f;
    }

    /// <summary>
    /// When org.param is null the current param is left as it is. The move name is set to null
    /// first, so a null source name gives null and not the old value.
    /// </summary>
    public void Set( MatchWrestlerInfo org )
    {
        entry				            = org.entry;
        wrestlerID			            = org.wrestlerID;
        assignedPad			            = org.assignedPad;
        if ( org.param != null )
        {
            param				        = org.param.Clone();
        }
		alignment			            = org.alignment;
        HP					            = org.HP;
        SP					            = org.SP;
        HP_Neck				            = org.HP_Neck;
        HP_Arm				            = org.HP_Arm;
        HP_Waist			            = org.HP_Waist;
        HP_Leg				            = org.HP_Leg;
        royalRambleAppearTime           = org.royalRambleAppearTime;
        isSecond			            = org.isSecond;
        group				            = org.group;
        costume_no			            = org.costume_no;
        editCtiticalMoveName            = null;
        if ( org.editCtiticalMoveName != null )
        {
            editCtiticalMoveName = string.Copy(org.editCtiticalMoveName);
        }
        isIntruder                      = org.isIntruder;
        InitialLifeRate                 = org.InitialLifeRate;
}

}

public class MatchSetting
{
	/// <summary>
	/// Fills every slot, so matchWrestlerInfo never holds null after construction; Set relies on
	/// this when it calls Set on each slot.
	/// </summary>
	public MatchSetting()
	{
		for ( int i = 0 ; i < GlobalDefine.PLAYER_NUM_MAX ; ++i )
		{
			matchWrestlerInfo[ i ] = new MatchWrestlerInfo();
		}
	}

    /// <summary>
    /// Writes into this instance's existing slot objects and arrays instead of replacing them.
    /// </summary>
    public void Set( MatchSetting org )
    {
        for ( int i = 0 ; i < GlobalDefine.PLAYER_NUM_MAX ; ++i )
        {
            matchWrestlerInfo[ i ].Set( org.matchWrestlerInfo[ i ] );
        }
        GameSpeed				= org.GameSpeed;
		VictoryCondition		= org.VictoryCondition;
        RandomSeed              = org.RandomSeed;
		MatchTime				= org.MatchTime;
        BattleRoyalKind         = org.BattleRoyalKind;
        arena					= org.arena;
        ringID					= org.ringID;
        ComLevel				= org.ComLevel;
		RefereeID				= org.RefereeID;
        matchBGM				= org.matchBGM;
        ExplosionTime           = org.ExplosionTime;
        CriticalRate            = org.CriticalRate;
        RoundNum                = org.RoundNum;
        MatchCnt                = org.MatchCnt;
        TKOCount                = org.TKOCount;
        InitialWeaponNum        = org.InitialWeaponNum;
        leaguePointMode         = org.leaguePointMode;
        missionNo               = org.missionNo;
        // Copies the corner arrays element by element, so this instance keeps its own arrays.
        for ( int i = 0 ; i < GlobalDefine.PLAYER_CORNER_NUM ; ++i )
        {
            intrusionRate[ i ]      = org.intrusionRate[ i ];
            intrutionCheckHPRate[ i ] = org.intrutionCheckHPRate[ i ];
            intruderWrestlerID[ i ] = org.intruderWrestlerID[ i ];
            intruderCostumeIdx[ i ] = org.intruderCostumeIdx[ i ];
        }
        isS1Rule                = org.isS1Rule;
        isFastForwardMatch      = org.isFastForwardMatch;
        isPlayDemo              = org.isPlayDemo;
        isSkipEntranceScene     = org.isSkipEntranceScene;
        entranceSceneMode       = org.entranceSceneMode;
        isDisableTimeCount      = org.isDisableTimeCount;
        isSuppressWinJingle_Blue  = org.isSuppressWinJingle_Blue;
        isSuppressWinJingle_Red   = org.isSuppressWinJingle_Red;
        isRopeCheck             = org.isRopeCheck;
        isOutOfRingCount        = org.isOutOfRingCount;
        isFoulCount             = org.isFoulCount;
        isCutPlay               = org.isCutPlay;

        isOverTheTopRopeOn      = org.isOverTheTopRopeOn;
        isTornadoBattle         = org.isTornadoBattle;
        isLumberjack            = org.isLumberjack;
        isElimination           = org.isElimination;

        is10CountKO             = org.is10CountKO;

		is3GameMatch			= org.is3GameMatch;
		isReversalOff			= org.isReversalOff;
	    isCarryOverHP			= org.isCarryOverHP;
		isPowerCompetitionOff	= org.isPowerCompetitionOff;

		isComDelayMode          = org.isComDelayMode;
		comDelayModeTimeOut		= org.comDelayModeTimeOut;
		isShowGrappleInputTiming = org.isShowGrappleInputTiming;
		storyMatchID			= org.storyMatchID;
		isExchangeOfStriking	= org.isExchangeOfStriking;
		isShowAtkCol			= org.isShowAtkCol;
		isShowLifeGauge			= org.isShowLifeGauge;
		missionDebugOperation = org.missionDebugOperation;
	}

    /// <summary>
    /// True if any entered slot uses wid; unentered slots are skipped, so an ID left in them does
    /// not count.
    /// </summary>
    public bool isEntried( WrestlerID wid  )
    {
         for (int pl_idx = 0; pl_idx < GlobalDefine.PLAYER_NUM_MAX; ++pl_idx)
        {
            MatchWrestlerInfo mwi = matchWrestlerInfo[ pl_idx ];

            if ( !mwi.entry ) continue;

            if ( mwi.wrestlerID == wid ) return true;
        }

         return false;
    }

	/// <summary>
	/// Counts entered slots from the start of the corner and stops at the first empty one. For
	/// example, if Red slots 4 and 5 are entered, 6 is empty and 7 is entered, the result is 2.
	/// </summary>
	public int GetEntriedWrestlerNum( CornerSide side )
	{
        int pl_idx_h = 0;
        if ( side == CornerSide.Red ) pl_idx_h = 4;

        for (int pl_idx = 0; pl_idx < 4; ++pl_idx)
        {
            MatchWrestlerInfo mmi = matchWrestlerInfo[ pl_idx_h + pl_idx ];

            if ( !mmi.entry ) return pl_idx;
        }

        return 4;
    }

    /// <summary>
    /// Uses the same 0/4 corner base and returns the ID of the first entered intruder, or Invalid.
    /// </summary>
    public WrestlerID GetIntruderWrestlerID( CornerSide side )
    {
        int pl_idx_h = 0;
        if ( side == CornerSide.Red ) pl_idx_h = 4;

        for ( int pl_idx = 0 ; pl_idx < GlobalDefine.PLAYER_NUM_PER_CORNER ; ++pl_idx )
        {
            MatchWrestlerInfo mmi = matchWrestlerInfo[ pl_idx_h + pl_idx ];

            if ( mmi.entry && mmi.isIntruder ) return mmi.wrestlerID;
        }

        return WrestlerID.Invalid;
    }

	//! ストーリーモード選手が入っているコーナーを取得
	public CornerSide GetStoryPlayerCornerSide() 
	{
		// Slots 0 to 3 count as Blue and 4 to 7 as Red.
		int storyPlayerIdx = GetStoryPlayerIdx();
		if( storyPlayerIdx == -1 ) 
		{
			return CornerSide.Unknown; //このソフトだと使っていないColor
		}

		if( storyPlayerIdx <= 3 ) 
		{
			return CornerSide.Blue;
		}
		else
		{
			return CornerSide.Red;
		}
	}

	//! ストーリーモード選手のplIdx=0~7を取得(エントリーがなければ-1)
	public int GetStoryPlayerIdx() 
	{
		//#詳細 WrestlerID.StoryPlayerは一人しかエントリーしないものとする
		for (int pl_idx = 0; pl_idx < GlobalDefine.PLAYER_NUM_MAX; ++pl_idx)
		{
			// Returns the first entered StoryPlayer slot.
			MatchWrestlerInfo mwi = matchWrestlerInfo[ pl_idx ];

			if (!mwi.entry) continue;
			if (mwi.wrestlerID == WrestlerID.StoryPlayer)
			{
				return pl_idx;
			}
		}
		
		return -1; //エントリーなし
	}

    /// <summary>
    /// The corner helpers read indices 0 to 3 as Blue and 4 to 7 as Red.
    /// </summary>
    public MatchWrestlerInfo[] matchWrestlerInfo = new MatchWrestlerInfo[ GlobalDefine.PLAYER_NUM_MAX ];    // 1-4が前列,5-8が後列, L,R A,B の順

    public uint GameSpeed = 100;    // ゲーム速度 デフォルトは1倍速(100)

    public VictoryConditionEnum VictoryCondition;
    public int RandomSeed;
    public int MatchTime;           // 試合時間

    public BattleRoyalKindEnum BattleRoyalKind;

    public VenueEnum arena;                    // 会場
    public RingID ringID;
	public int    ComLevel;
    public RefereeID RefereeID;
    public MatchBGM matchBGM;
    public int    ExplosionTime;    // リングアウト試合の爆発までの時間  

    public CriticalRateEnum CriticalRate = CriticalRateEnum.Normal;   // 爆アツ技の発生確率

    public int RoundNum;            // トリプルスレットマッチの場合のラウンド数
    public int MatchCnt = 1;        // 対戦勝者のみの場合の対戦回数 1から3 1～2 3は3対戦全て(1のゲーム中でのストーリー対戦は１となる)
    public int TKOCount;            // テーブルマッチの場合の特別勝利数
    public int InitialWeaponNum;    // 初期自動配置数
    public LeaguePointMode leaguePointMode;
    public int missionNo = -1;   // ミッションNo(勝利出現の場合のみ使用する詳細 #3490)

    public IntrusionRate[] intrusionRate = new IntrusionRate[ GlobalDefine.PLAYER_CORNER_NUM ];  // 乱入率
    /// <summary>
    /// Both corners default to 35.
    /// </summary>
    public int[] intrutionCheckHPRate = new int[ GlobalDefine.PLAYER_CORNER_NUM ] { 35, 35 };    // 現HP / MaxHPがこの値以下の場合のみ判定を行う
    public WrestlerID[] intruderWrestlerID  = new WrestlerID[ GlobalDefine.PLAYER_CORNER_NUM ]
    {
        WrestlerID.Invalid, WrestlerID.Invalid
    };
    public int[] intruderCostumeIdx = new int[ GlobalDefine.PLAYER_CORNER_NUM ];

    public bool isS1Rule;               // G1S1となり、レフリー３人固定、乱入オフ
    public bool isFastForwardMatch; // 早送り試合
    public bool isPlayDemo;         // 試合前、試合終了にデモを出すかどうか
    public bool isSkipEntranceScene;    // 試合前の入場シーンを出すかどうか
    public EntranceSceneMode entranceSceneMode; // 入場シーン出し方モード
    public bool isDisableTimeCount; // 時間制限なし
    public bool isSuppressWinJingle_Blue; // Blueからのジングル抑止
    public bool isSuppressWinJingle_Red;   // Redからのジングル抑止
    public bool isRopeCheck;    // ブレイク時のロープチェックを行うかどうか
    public bool isOutOfRingCount;   // リング外カウントを行うかどうか
    public bool isFoulCount;   // 反則カウントを行うかどうか

    public bool isCutPlay;          // リプレイ中とだめ押し中の攻撃省略演出無効

    public bool isOverTheTopRopeOn;     // オーバーザトップロープON
    public bool isTornadoBattle;        // タッグ戦タイプの判定を、トルネードタッグモードでDrawとして扱う
    public bool isLumberjack;           // 場外から戻っても体力が回復しない 

    public bool isElimination;          // 決着後も試合終了を遅延させる

    public bool is10CountKO;            // 倒れてから10カウント経つと無条件で負け

	public bool	is3GameMatch;				// 3ゲームマッチを行うか
	public bool	isReversalOff;				// リバーサルオフにするか
	public bool	isCarryOverHP;				// HP持ち越しマッチにするか
	public bool	isPowerCompetitionOff;		// パワー勝負オフにするか

	public bool	isComDelayMode;				// COM遅延モード
	public int	comDelayModeTimeOut = 60;	// COM遅延モードの経過時間

	public bool isShowGrappleInputTiming;   // 組み合いのリバーサル可能タイミングを表示するか

	public int	storyMatchID = -1;			// 復帰する試合選択画面に必要な試合ID
	public bool isExchangeOfStriking = true;	// 打撃交換チャンス
	public bool isShowAtkCol;				// 攻撃判定表示
	public bool isShowLifeGauge;			// ライフゲージ
	public MissionDebugOperation missionDebugOperation;		// ミッションデバッグ機能

	/// <summary>
	/// Read through the missionDebugOperation field.
	/// </summary>
	public enum MissionDebugOperation
	{
		DoNothing,
        Success,
		Fail,
	}
};
