/// <summary>
/// Declares the rule settings of an online room as enums. SettingType numbers the 21 rule items and
/// ends with Num as their count. Each other enum lists one item's choices in order, so a choice's
/// integer value is its position and not the number in its name.
/// </summary>
internal class Menu_OnlineRoom_Rule
{
    /// <summary>
    /// The members run from 0 to 20 in this order, and each one names the enum below that lists its
    /// choices.
    /// </summary>
    public enum SettingType
    {
        EndCondition,       /// <summary>勝利条件</summary>
        OverTheTopRope,     /// <summary>オーバーザトップロープ</summary>
        MatchTime,          /// <summary>試合時間</summary>
        NumRound,           /// <summary>ラウンド数</summary>
        TKO,                /// <summary>テクニカルノックアウト</summary>
        ExplosionTime,      /// <summary>爆破時間</summary>
        NumMatch,           /// <summary>マッチ数</summary>
        Place,              /// <summary>場所</summary>
        CornerOption,       /// <summary>コーナーオプション</summary>
        NumWeapon,          /// <summary>Numウエポン</summary>
        ComLevel,           /// <summary>COMレベル</summary>
        GameSpeed,          /// <summary>ゲームスピード</summary>
        ComSkip,            /// <summary>COMスキップ</summary>
        RopeCheck,          /// <summary>ロープチェック</summary>
        Elimination,        /// <summary>乱入試合の強制排除</summary>
        Lumberjack,	        /// <summary>ラムバージャック</summary>
		TornadeBattle,      /// <summary>トルネードバトル</summary>
        CutPlay,            /// <summary>カットプレー</summary>
        FoulCount,	        /// <summary>反則カウント</summary>
        OutsideCount,	    /// <summary>場外カウント</summary>
        CriticalRate,       /// <summary>クリティカル回避率</summary>

        /// <summary>
        /// Num equals 21, the count of items above it, and it must stay last to keep matching that
        /// count.
        /// </summary>
        Num,
    }
    
    /// <summary>
    /// 勝利条件
    /// </summary>
    public enum EndCondition
    {
        /// <summary>
        /// The values follow declaration order: Escape is 0 and GiveupOnly is 4.
        /// </summary>
        Escape,         /// <summary>脱出</summary>
        Count3,         /// <summary>3カウント</summary>
        Count2,         /// <summary>2カウント</summary>
        FallOnly,       /// <summary>フォールのみ</summary>
        GiveupOnly,     /// <summary>ギブアップのみ</summary>
    }

    /// <summary>
    /// オーバーザトップロープ
    /// </summary>
    public enum OverTheTopRope
    {
        /// <summary>
        /// On comes first here, so On is 0 and Off is 1.
        /// </summary>
        On, 
        Off,
    }

    /// <summary>
    /// 試合時間
    /// </summary>
    public enum MatchTime
    {
        /// <summary>
        /// The number after the underscore is not the value: _3 is 0, _10 is 2, _60 is 7 and
        /// Unlimited is 8.
        /// </summary>
        _3,
        _5,
        _10,
        _15,
        _20,
        _30,
        _45,
        _60,
        Unlimited,
    }

    /// <summary>
    /// ラウンド数
    /// </summary>
    public enum NumRound
    {
        /// <summary>
        /// _1 is 0, _12 is 5 and Unlimited is 7.
        /// </summary>
        _1,
        _2,
        _3,
        _5,
        _10,
        _12,
        _15,
        Unlimited,
    }

    /// <summary>
    /// テクニカルノックアウト 
    /// </summary>
    public enum TKO
    {
        /// <summary>
        /// None follows the five counts, so its value is 5.
        /// </summary>
        _1,
        _2,
        _3,
        _4,
        _5,
        None,
    }

    /// <summary>
    /// 爆破時間
    /// </summary>
    public enum ExplosionTime
    {
        /// <summary>
        /// _1 is 0, _60 is 7 and None is 8.
        /// </summary>
        _1,
        _5,
        _10,
        _15,
        _20,
        _30,
        _45,
        _60,
        None,
    }

    /// <summary>
    /// マッチ数
    /// </summary>
    public enum NumMatch
    {
        /// <summary>
        /// _3 has the value 1.
        /// </summary>
        _1,
        _3,
    }

    /// <summary>
    /// 場所設定
    /// </summary>
    public enum Place
    {
        /// <summary>
        /// Here the suffix matches the value, from 0 to 5.
        /// </summary>
        _0, 
        _1,
        _2,
        _3,
        _4,
        _5,
    }

    /// <summary>コーナーオプション</summary>
    public enum CornerOption
    {
        Wire,
        Lamp,
    }

    /// <summary>
    /// ウエポン数
    /// </summary>
    public enum NumWeapon
    {
        /// <summary>
        /// Nine members whose suffix equals their value, from 0 through 8.
        /// </summary>
        _0 ,
        _1 ,
        _2 ,
        _3 ,
        _4 ,
        _5 ,
        _6 ,
        _7 ,
        _8 ,
    }
    
    /// <summary>
    /// COMレベル
    /// </summary>
    public enum ComLevel
    {
        /// <summary>
        /// Each value is one below its suffix: _1 is 0 and _10 is 9.
        /// </summary>
        _1,
        _2,
        _3,
        _4,
        _5,
        _6,
        _7,
        _8,
        _9,
        _10,
    }

    /// <summary>
    /// ゲームスピード
    /// </summary>
    public enum GameSpeed
    {
        /// <summary>
        /// _100 is 0, _200 is 4 and _800 is 7. The suffixes step by 25 up to _200, then unevenly
        /// after it.
        /// </summary>
        _100,
        _125,
        _150,
        _175,
        _200,
        _300,
        _400,
        _800,
    }

    /// <summary>
    /// COMスキップ (no choices of its own)
    /// </summary>
    public enum ComSkip
    {
    }

    /// <summary>
    /// ロープチェック
    /// </summary>
    public enum RopeCheck
    {
        /// <summary>
        /// On is 0 and Off is 1, as in each of the on/off enums that follow.
        /// </summary>
        On,
        Off,
    }

    /// <summary>乱入試合の強制排除</summary>
    public enum Elimination
    {
        On, 
        Off,
    }

    /// <summary>
    /// ラムバージャック
    /// </summary>
    public enum Lumberjack
    {
        On, 
        Off,
    }

    /// <summary>トルネードバトル</summary>
    public enum TornadeBattle
    {
        On, 
        Off,
    }

    /// <summary>カットプレー</summary>
    public enum CutPlay
    {
        On, 
        Off,
    }

    /// <summary>反則カウント</summary>
    public enum FoulCount
    {
        On, 
        Off,
    }

    /// <summary>場外カウント</summary>
    public enum OutsideCount
    {
        On, 
        Off,
    }

    /// <summary>クリティカル回避率</summary>
    public enum CriticalRate
    {
        /// <summary>
        /// None is 0 and High is 3, rising in declaration order.
        /// </summary>
        None,
        Low,
        Normal,
        High,
    }
}
