using UnityEngine;
using UnityEngine.UI;
using Rewired;

using System.IO;
#if ENABLE_CONSOLE
#endif


public class TOURNAMENT_DATA
{
    public TOURNAMENT_DATA()
    {
        isValidSaveData_Tournament = false;
        flg_Initalize = true;
        GroupType = TagType.Single;
        FrameCount = 32;
        battle_rule = MatchType.Normal;
        Progress = 0;
        IssueTable = new int[32];
        RegistData = new GlobalParam.TOURNAMENT_REGIST_DATA[32];
        Match_Card = new GlobalParam.MATCH_CARD[32];
        Belt_No_Tournament = -1;
        tournament_name = string.Empty;

        flg_AutoProgress = false;
        flg_Result_AutoProgress = false;

        for (int num = 0; num < 32; num++)
            RegistData[num].Clear();
    }

    //------------------------
    public bool		isValidSaveData_Tournament;
    public MatchSetting matchSetting_Tournament = new MatchSetting();
    public bool     isComSkip;
    public bool     flg_Initalize;
    public bool     flg_AutoProgress;
    public bool     flg_Result_AutoProgress;
    public TagType  GroupType;
    public int      FrameCount;
    public int[]    IssueTable;
    public int      Progress;
    public int      Belt_No_Tournament = -1;
    public string   tournament_name = string.Empty;
    public MatchType battle_rule;
    public GlobalParam.TOURNAMENT_REGIST_DATA[] RegistData;
    public GlobalParam.MATCH_CARD[] Match_Card;
}




//-----------------------------------------------------------------------------
/** 
 *	@brief	WorkGlobal.
 */
//-----------------------------------------------------------------------------
public class GlobalWork : MonoBehaviour
{
    public bool     m_WindowFocus;
    public MatchSetting MatchSetting = new MatchSetting();
    public static GlobalWork inst;

    void OnApplicationFocus(bool focusStatus)
    {
        //ウインドウがアクティブになったorアクティブじゃなくなった
        m_WindowFocus = focusStatus;
        GraphicRaycaster[] allRaycasters = FindObjectsOfType(typeof(GraphicRaycaster)) as GraphicRaycaster[];
        for (int i = 0; i < allRaycasters.Length; i++)
        {
            allRaycasters[i].enabled = focusStatus;
        }

    }

    //------------------------------------------------------------------------
    /** 
     * @brief	インスタンスの取得.
     * @param none
     * @return	インスタンスのアドレス.
     */
    //------------------------------------------------------------------------
    public static GlobalWork GetInst()
    {
        return inst;
    }


    //-----------------------------------------------------------------------------
    /** 
     *	@brief	起動時イベント.
     */
    //-----------------------------------------------------------------------------
    void Awake()
    {
        inst = this;
        DontDestroyOnLoad(gameObject);

        InitMatchSetting();
    }

    //-----------------------------------------------------------------------------
    /** 
     *	@brief	初期化.
     */
    //-----------------------------------------------------------------------------
    void InitMatchSetting()
    {
        var msetup = MatchSetting;

        #region MatchWrestlerInfo
        MatchWrestlerInfo mWrestler = msetup.matchWrestlerInfo[0];
        mWrestler.entry = true;
        mWrestler.wrestlerID = WrestlerID.BlanFleming;
        mWrestler.assignedPad = PadPort.Pad1;
        mWrestler.InitialLifeRate = 1f;
        mWrestler.isSecond = false;
        mWrestler.royalRambleAppearTime = 0;
        mWrestler.isIntruder = false;

        mWrestler = msetup.matchWrestlerInfo[1];
        mWrestler.entry = false;
        mWrestler.wrestlerID = WrestlerID.SamBlocks;
        mWrestler.assignedPad = PadPort.Pad1;
        mWrestler.InitialLifeRate = 1f;
        mWrestler.isSecond = false;
        mWrestler.royalRambleAppearTime = 1;
        mWrestler.isIntruder = false;

        mWrestler = msetup.matchWrestlerInfo[2];
        mWrestler.entry = false;
        mWrestler.wrestlerID = WrestlerID.DagBoomer;
        mWrestler.assignedPad = PadPort.Pad1;
        mWrestler.InitialLifeRate = 1f;
        mWrestler.isSecond = false;
        mWrestler.royalRambleAppearTime = 2;
        mWrestler.isIntruder = false;

        mWrestler = msetup.matchWrestlerInfo[3];
        mWrestler.entry = false;
        mWrestler.wrestlerID = WrestlerID.BloodAngel;
        mWrestler.assignedPad = PadPort.Pad1;
        mWrestler.InitialLifeRate = 1f;
        mWrestler.isSecond = false;
        mWrestler.royalRambleAppearTime = 3;
        mWrestler.isIntruder = false;

        mWrestler = msetup.matchWrestlerInfo[4];
        mWrestler.entry = true;
        mWrestler.wrestlerID = WrestlerID.KartsRowdy;
        mWrestler.assignedPad = PadPort.Pad2;
        mWrestler.InitialLifeRate = 1f;
        mWrestler.isSecond = false;
        mWrestler.royalRambleAppearTime = 0;
        mWrestler.isIntruder = false;

        mWrestler = msetup.matchWrestlerInfo[5];
        mWrestler.entry = false;
        mWrestler.wrestlerID = WrestlerID.RedDragon;
        mWrestler.assignedPad = PadPort.Pad2;
        mWrestler.InitialLifeRate = 1f;
        mWrestler.isSecond = false;
        mWrestler.royalRambleAppearTime = 4;
        mWrestler.isIntruder = false;

        mWrestler = msetup.matchWrestlerInfo[6];
        mWrestler.entry = false;
        mWrestler.wrestlerID = WrestlerID.HinomiyaTakaya;
        mWrestler.assignedPad = PadPort.Pad2;
        mWrestler.InitialLifeRate = 1f;
        mWrestler.isSecond = false;
        mWrestler.royalRambleAppearTime = 5;
        mWrestler.isIntruder = false;

        mWrestler = msetup.matchWrestlerInfo[7];
        mWrestler.entry = false;
        mWrestler.wrestlerID = WrestlerID.OliverEspadas;
        mWrestler.assignedPad = PadPort.Pad2;
        mWrestler.InitialLifeRate = 1f;
        mWrestler.isSecond = false;
        mWrestler.royalRambleAppearTime = 6;
        mWrestler.isIntruder = false;
        #endregion

        msetup.arena = VenueEnum.BigGardenArena;
        msetup.GameSpeed = 100;
        msetup.VictoryCondition = VictoryConditionEnum.Count3;
        msetup.ComLevel = 3;
        msetup.MatchTime = 0;
        msetup.RoundNum = 0;
        msetup.TKOCount = 0;
        msetup.leaguePointMode = LeaguePointMode._2Points;
        msetup.isSkipEntranceScene = false;
        msetup.isDisableTimeCount = false;
        msetup.isSuppressWinJingle_Blue = false;
        msetup.isSuppressWinJingle_Red = false;
        msetup.isS1Rule = false;
        msetup.isReversalOff = false;
        msetup.isRopeCheck = true;
        msetup.isOutOfRingCount = false;
        msetup.isFoulCount = false;
        msetup.isCutPlay = true;
        msetup.isOverTheTopRopeOn = false;
        msetup.isTornadoBattle = false;
        msetup.isLumberjack = false;
        msetup.is10CountKO = false;
        msetup.is3GameMatch = false;
        msetup.BattleRoyalKind = BattleRoyalKindEnum.Off;
        msetup.isShowAtkCol = false;
        msetup.isExchangeOfStriking = true;
        msetup.isCarryOverHP = false;
        msetup.ringID = RingID.SWA;
        msetup.RefereeID = RefereeID.MrJudgement;
        msetup.matchBGM = MatchBGM.FireProWrestling;
        msetup.ExplosionTime = 0;
        msetup.CriticalRate = CriticalRateEnum.Normal;
        msetup.MatchCnt = 1;
        msetup.InitialWeaponNum = 0;
    }
}

public class InitBase : MonoBehaviour
{
    protected bool _m_init = true;

    public bool IsInitialized { get { return _m_init; } }
}

public class InstanceObject : MonoBehaviour
{
    [SerializeField] GameObject[] prefab;
    [SerializeField] Transform[] parent;

    GameObject[] _objlist;
    private void Awake()
    {
        Init();
    }
    public GameObject[] GetObjList()
    {
        return _objlist;
    }
    public void Init()
    {
        if (_objlist == null && prefab != null && parent != null && prefab.Length == parent.Length)
        {
            _objlist = new GameObject[prefab.Length];
            for (int i = 0; i < prefab.Length; ++i)
            {
                _objlist[i] = Instantiate(prefab[i], parent[i], false);
            }
        }
    }
}

#region Blt_Belt
public class Blt_Belt : MonoBehaviour
{
	static TitleMatch_Data		m_Belt;
	static Blt_Belt				mInst;

	public static Blt_Belt GetInstance
	{
		get
		{
			return mInst;
		}
	}

	void Awake()
	{
		mInst = this;
		CreateEditBeltData();
	}

	public void CreateEditBeltData()
	{
		m_Belt = new TitleMatch_Data();
		m_Belt.presetBeltID = PresetBeltID.Edit;
	}

	public void AddEditBeltData()
	{
		// 時間を取得
		int[] date = new int[5];
		Misc.GetDate(date);
		m_Belt.editDate = date;

		TitleMatch_Data addData_ = new TitleMatch_Data(m_Belt);
		SaveData.GetInst().AddEditBeltData(addData_);
	}

	public void SetEditBeltData(int bid)
	{
		// 時間を取得
		int[] date = new int[5];
		Misc.GetDate(date);
		m_Belt.editDate = date;

		TitleMatch_Data setData_ = new TitleMatch_Data(m_Belt);
		SaveData.inst.SetEditBeltData(bid, setData_);
	}

	public void DeleteEditBeltData(int bid)
	{
		SaveData.GetInst().DeleteEditBeltData(bid);
	}

	public void SetLocalBeltData(TitleMatch_Data data)
	{
		TitleMatch_Data copyData = data.Clone();
		for ( int i = 0; i < 4; ++i )
		{
			copyData.wrestlerID[i]					= WrestlerID.Invalid;
			copyData.CtrlNo[i]						= MenuPadKind.Invalid;
			copyData.Costume[i]						= 0;
			copyData.IsSecond[i]					= false;
		}
		copyData.titleMatch_Record_Data.Clear();

		m_Belt.Set(copyData);
	}

	static public TitleMatch_Data beltdata
	{
		get
		{
			return m_Belt;
		}
	}

}
#endregion
