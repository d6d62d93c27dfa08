/// <summary>
/// Holds every option for one custom match as public fields, from victory condition and time limits
/// to ring, referee and rule toggles. The parameterless constructor leaves fields at their declared
/// or type defaults, with GameSpeed 100, CriticalRate Normal, the entrance scene on and watch off.
/// The long constructor takes the rule values and fixes the rest to presets. Set copies each field
/// from another instance and Clone builds a fresh instance through Set, so a field added to the
/// class must also be added to Set for copies to keep it.
/// </summary>
public class FP_CustomMatchSetting
{
	public FP_MatchStyle matchStyle;
	public VictoryConditionEnum VictoryCondition;
	public int MatchTime;
	public int ComLevel;
	public int matchBGM;
	public int ExplosionTime;
	public int RoundNum;
	public int TKOCount;
	public int InitialWeaponNum;
	public bool isFastForwardMatch;
	public EntranceSceneMode entranceSceneMode;
	public bool isRopeCheck;
	public bool isOutOfRingCount;
	public bool isFoulCount;
	public bool isCutPlay;
	public bool isOverTheTopRopeOn;
	public bool isTornadoBattle;
	public bool isLumberjack;
	public bool isElimination;
	public bool is3GameMatch;
	public RingID ringID;
	public RefereeID RefereeID;
    public CornerWeapon cornerWeapon;
	public BattleRoyalKindEnum BattleRoyalKind;
	public LeaguePointMode leaguePointMode;
    public uint GameSpeed = 100;
	public CriticalRateEnum CriticalRate = CriticalRateEnum.Normal;
	public bool entranceScene = true;
	public bool watch = false;
	
	public FP_CustomMatchSetting()
	{
	}
	
	/// <summary>
	/// Fields without a parameter are fixed: Strong style, ComLevel 3, BGM 0, no fast-forward,
	/// per-wrestler entrances, SWA ring, MrJudgement referee, battle royal off and two-point league
	/// mode.
	/// </summary>
	public FP_CustomMatchSetting( 	        
	    VictoryConditionEnum _VictoryCondition,
		int _MatchTime,
		int _ExplosionTime,
		CriticalRateEnum _CriticalRate,
		int _RoundNum,
		int _TKOCount,
		int _InitialWeaponNum,
		bool _isRopeCheck,
		bool _isOutOfRingCount,
		bool _isFoulCount,
		bool _isCutPlay,
		bool _isOverTheTopRopeOn,
		bool _isTornadoBattle,
		bool _isLumberjack,
		bool _isElimination,
		bool _is3GameMatch,
        CornerWeapon _cornerWeapon
		)
	{
		matchStyle = FP_MatchStyle.Strong;
		GameSpeed = 100;
		VictoryCondition = _VictoryCondition;
		MatchTime = _MatchTime;
		ComLevel = 3;
		matchBGM = 0;
		ExplosionTime = _ExplosionTime;
		CriticalRate = _CriticalRate;
		RoundNum = _RoundNum;
		TKOCount = _TKOCount;
		InitialWeaponNum = _InitialWeaponNum;
		isFastForwardMatch = false;
		entranceSceneMode = EntranceSceneMode.EachWrestler;
		isRopeCheck = _isRopeCheck;
		isOutOfRingCount = _isOutOfRingCount;
		isFoulCount = _isFoulCount;
		isCutPlay = _isCutPlay;
		isOverTheTopRopeOn = _isOverTheTopRopeOn;
		isTornadoBattle = _isTornadoBattle;
		isLumberjack = _isLumberjack;
		isElimination = _isElimination;
		is3GameMatch = _is3GameMatch;
		ringID = RingID.SWA;
		// global:: is required because the field named RefereeID hides the enum type of the same
		// name inside this class.
		RefereeID = global::RefereeID.MrJudgement;
        cornerWeapon = _cornerWeapon;
		BattleRoyalKind = BattleRoyalKindEnum.Off;
		leaguePointMode = LeaguePointMode._2Points;
		entranceScene = true;
		watch = false;
	}
	
	/// <summary>
	/// org must be non-null; each field is assigned in turn, overwriting every current value.
	/// </summary>
	public void Set( FP_CustomMatchSetting org ){
		matchStyle = org.matchStyle;
		GameSpeed = org.GameSpeed;
		VictoryCondition = org.VictoryCondition;
		MatchTime = org.MatchTime;
		ComLevel = org.ComLevel;
		matchBGM = org.matchBGM;
		ExplosionTime = org.ExplosionTime;
		CriticalRate = org.CriticalRate;
		RoundNum = org.RoundNum;
		TKOCount = org.TKOCount;
		InitialWeaponNum = org.InitialWeaponNum;
		isFastForwardMatch = org.isFastForwardMatch;
		entranceSceneMode = org.entranceSceneMode;
		isRopeCheck = org.isRopeCheck;
		isOutOfRingCount = org.isOutOfRingCount;
		isFoulCount = org.isFoulCount;
		isCutPlay = org.isCutPlay;
		isOverTheTopRopeOn = org.isOverTheTopRopeOn;
		isTornadoBattle = org.isTornadoBattle;
		isLumberjack = org.isLumberjack;
		isElimination = org.isElimination;
		is3GameMatch = org.is3GameMatch;
		ringID = org.ringID;
		RefereeID = org.RefereeID;
        cornerWeapon = org.cornerWeapon;
		BattleRoyalKind = org.BattleRoyalKind;
		leaguePointMode = org.leaguePointMode;
		entranceScene = org.entranceScene;
		watch = org.watch;
	}
	/// <summary>
	/// Goes through Set, so the copy holds exactly the fields that Set copies.
	/// </summary>
	public FP_CustomMatchSetting Clone()
	{
		FP_CustomMatchSetting inst = new FP_CustomMatchSetting();
        inst.Set (this);
        return inst;
	}
}
