/*
 * Runs the match referee as a per-frame state machine that walks, counts, judges and ends matches.
 * UpdateReferee is the entry point each frame: it records PrevState, reacts to finished animations
 * in PostProcessAnimation, applies end rules in FinishCheck, starts new jobs in
 * CheckStartRefereeing, moves the referee, and advances the animation last in UpdateRefereeAnm.
 * Starting a job takes two steps: a method picks a point, sets State to GoDest and puts the job in
 * NextState, and Process_ArrivedDestination starts that job on arrival. Counts advance only when a
 * swing animation completes, then pause for FrameWait frames; losses go through SentenceLose, and
 * CheckMatchEnd turns the remaining players into a match result. Several checks compare enum
 * values against R_RUN, R_FREE and OutOfRingCount, so the order of RefeStateEnum matters.
 */
using UnityEngine;

/// <summary>
/// Keeps the referee's position in PlPos, its animation playback fields and the player slot it is
/// dealing with. All match-wide data is read through singletons such as MatchMain.inst,
/// PlayerMan.inst and GlobalWork.inst, and every player scan here walks slots 0 to 7.
/// </summary>
public class Referee : MonoBehaviour
{
	/// <summary>
	/// Frames the referee pauses between down-count swings; unlike the other waits it is fixed and
	/// not read from a RefePrm-indexed table.
	/// </summary>
	private const int	KOCNTTIME = 50;

	/// <summary>
	/// Loops of the struggle animation the referee stays down after being hit, indexed by
	/// RefePrm.downTime. R_DOWN uses up one per completed loop, so index 0 keeps the referee down
	/// for 40 loops and index 4 for 8.
	/// </summary>
	private static int[]	DownCntTbl = 
	{
		40,32,24,16,8, 
	};
	/// <summary>
	/// Walk speed per RefePrm.walkSpeed. SetMoveDest multiplies it by 0.020833332 to get the
	/// per-frame step: 3.00 gives about 0.0625 and 4.50 gives about 0.094.
	/// </summary>
	private static float	[]RefSpeed = 
	{
		3.00f,3.50f,4.00f,4.25f,4.50f, 
	};
	/// <summary>
	/// Frames paused after each pin-count swing, indexed by RefePrm.fallCount; a higher index gives
	/// a shorter pause and so a faster count.
	/// </summary>
	private static int[]	FallWaitCnt = 
	{
		24,22,21,19,16, 
	};
	/// <summary>
	/// Frames paused after each out-of-ring count swing, indexed by RefePrm.outCount.
	/// </summary>
	private static int[]	OutWaitCnt = 
	{
		90,75,60,45,30, 
	};
	/// <summary>
	/// Frames paused after each foul-count swing, indexed by RefePrm.foulCount. The normal, weapon
	/// and corner-post foul counts all use it.
	/// </summary>
	private static int[]	FoulWaitCnt = 
	{
		90,75,60,45,30, 
	};
	public static int[]	mRefHelpTimeTbl = 
	{
	    768,640,512,320,128, 
	};
	/// <summary>
	/// Frames the referee spends dealing with an interferer, indexed by RefePrm.interfereTime.
	/// Start_HandlingDisturbing loads the value into disturbedCnt.
	/// </summary>
	private static int[]	DisturbedTime = 
	{
	    1260,960,660,360,60, 
	};
	/// <summary>
	/// Percent passed to MatchMisc.mRate100Check when an interferer is rolled during a count. It
	/// shares the RefePrm.interfereTime index with DisturbedTime, and its values fall from 100 to
	/// 0.
	/// </summary>
	private static int[]	FallCountInterruptionRate = 
	{
	  100,75,50,25,0, 
	};
	/// <summary>
	/// Six standing spots indexed by the area codes from GetRefeArea. Codes 0-1, 2-3 and 4-5 run
	/// from positive to negative y, and odd codes lie on the positive-x side. Process_Walk sends
	/// the referee to these spots.
	/// </summary>
	private static Vector2[] RefPosTbl = 
	{
		new Vector2(  -0.9166666f,   3.1666665f), 
		new Vector2(   0.89583325f,  3.1666665f), 
		new Vector2(  -3.1666665f,       0.0f), 
		new Vector2(   3.1458333f,       0.0f), 
		new Vector2(  -0.9166666f,  -3.1458333f), 
		new Vector2(   0.89583325f, -3.1458333f), 
	} ;
	/// <summary>
	/// Out-count spots indexed by the AreaEnum from GetColAreaInRhombus_AroundRing. Entries 0, 1
	/// and 6 are the origin and pair with the _0 animation in OutCntAnmTbl.
	/// </summary>
	private static Vector2[] RefPosTbl2 = 
	{
		new Vector2(       0.0f,       0.0f), 
		new Vector2(       0.0f,       0.0f), 
		new Vector2(  -2.0416665f,   2.0416665f), 
		new Vector2(   2.0208333f,   2.0416665f), 
		new Vector2(  -2.0416665f,  -2.0208333f), 
		new Vector2(   2.0208333f,  -2.0208333f), 
		new Vector2(       0.0f,       0.0f), 
	} ;
	/// <summary>
	/// Walk animation used to reach each out-count spot, indexed by the same AreaEnum as RefPosTbl2
	/// and OutCntWayTbl.
	/// </summary>
	private static BasicSkillEnum[]	OutCntAnmTbl = 
	{
		BasicSkillEnum._0, 
		BasicSkillEnum._0, 
		BasicSkillEnum.Refe_Walk_U, 
		BasicSkillEnum.Refe_Walk_U, 
		BasicSkillEnum.Refe_Walk_D, 
		BasicSkillEnum.Refe_Walk_D, 
		BasicSkillEnum._0, 
	};
	/// <summary>
	/// Facing for the out count per AreaEnum. It is applied when the referee walks out and again
	/// before each out-count swing.
	/// </summary>
	private static PlDirEnum[]	OutCntWayTbl = 
	{
		PlDirEnum.Left, 
		PlDirEnum.Left, 
		PlDirEnum.LeftUp, 
		PlDirEnum.RightUp, 
		PlDirEnum.LeftDown, 
		PlDirEnum.RightDown, 
		PlDirEnum.Left, 
	};
	/// <summary>
	/// Match-end call animation indexed by (int)PlDir, covering directions 0 to 5. It is used for
	/// foul, ring-out, over-the-rope, time-out and down-count decisions; pin and KO-check wins use
	/// RefAnmTbl at base 31, and give-ups use EndCallTblG.
	/// </summary>
	private static BasicSkillEnum[]	AnmTbl_EndCallTbl = 
	{
		BasicSkillEnum.Refe_Stand_MatchEnd_Front_Left, 
		BasicSkillEnum.Refe_Stand_MatchEnd_Front_Left, 
		BasicSkillEnum.Refe_Stand_MatchEnd_Back_Left, 
		BasicSkillEnum.Refe_Stand_MatchEnd_Front_Right, 
		BasicSkillEnum.Refe_Stand_MatchEnd_Back_Right, 
		BasicSkillEnum.Refe_Stand_MatchEnd_Front_Right, 
	};
	/// <summary>
	/// Give-up call animation per PlDir, read only by Process_SubmissionCheck.
	/// </summary>
	private static BasicSkillEnum[] EndCallTblG = 
	{
		BasicSkillEnum.GLFEND, 
		BasicSkillEnum.GLFEND, 
		BasicSkillEnum.GLBEND, 
		BasicSkillEnum.GRFEND, 
		BasicSkillEnum.GRBEND, 
		BasicSkillEnum.GRFEND, 
	};
	/// <summary>
	/// Corner-post foul-count spots, indexed by the 0 to 5 value from Ps2CpTbl together with
	/// FlCntAnmTbl and FlCntWayTbl.
	/// </summary>
	private static Vector2[] RefPosTbl3 = 
	{
		new Vector2(  -0.9166666f,   3.833333f), 
		new Vector2(   0.89583325f,  3.833333f), 
		new Vector2(  -2.1666665f,       0.0f), 
		new Vector2(   2.1458333f,       0.0f), 
		new Vector2(  -0.9166666f,  -3.8124998f), 
		new Vector2(   0.89583325f, -3.8124998f), 
	} ;
	/// <summary>
	/// Referee animations addressed as a base index plus a direction offset from MatchData. Base 0
	/// gives the stand poses, 12 the count starts (HCNT_F, FCNT_F, BCNT_F), 18 the down animations,
	/// 31 FUPEND/BUPEND, 33 the rope-break pair, 35 and 37 the give-up check start and loop, 47
	/// FKOCHK/BKOCHK, 49 FFALL5/BFALL5 and 53 the CheckFoulLoop pair. Inserting or removing an
	/// entry shifts every one of these bases.
	/// </summary>
	private static BasicSkillEnum[] RefAnmTbl = 
	{
		BasicSkillEnum.HSTDH, 
		BasicSkillEnum.FSTDH, 
		BasicSkillEnum.BSTDH, 
		BasicSkillEnum.HSTDM, 
		BasicSkillEnum.FSTDM, 
		BasicSkillEnum.BSTDM, 

		BasicSkillEnum._0, 
		BasicSkillEnum._0, 
		BasicSkillEnum._0, 

		BasicSkillEnum.Refe_Walk_S, 
		BasicSkillEnum.Refe_Walk_D, 
		BasicSkillEnum.Refe_Walk_U, 

		BasicSkillEnum.HCNT_F, 
		BasicSkillEnum.FCNT_F, 
		BasicSkillEnum.BCNT_F, 
		BasicSkillEnum.HCNT_S, 
		BasicSkillEnum.FCNT_S, 
		BasicSkillEnum.BCNT_S, 

		BasicSkillEnum.HDOWN, 
		BasicSkillEnum.FDOWN, 
		BasicSkillEnum.BDOWN, 
		BasicSkillEnum.FFALL1, 
		BasicSkillEnum.BFALL1, 
		BasicSkillEnum.FFALL2, 
		BasicSkillEnum.BFALL2, 
		BasicSkillEnum.FFALL3, 
		BasicSkillEnum.BFALL3, 
		BasicSkillEnum.FFALL4, 
		BasicSkillEnum.BFALL4, 

		BasicSkillEnum.Refe_StandUp_Front, 
		BasicSkillEnum.Refe_StandUp_Back, 

		BasicSkillEnum.FUPEND, 
		BasicSkillEnum.BUPEND, 
		BasicSkillEnum.FBREAK, 
		BasicSkillEnum.BBREAK, 

		BasicSkillEnum.Refe_CheckGiveUp_Front_Start, 
		BasicSkillEnum.Refe_CheckGiveUp_Back_Start, 
		BasicSkillEnum.Refe_CheckGiveUp_Front_Loop, 
		BasicSkillEnum.Refe_CheckGiveUp_Back_Loop, 
		BasicSkillEnum.GLFEND, 
		BasicSkillEnum.GLBEND, 
		BasicSkillEnum.GRFEND, 
		BasicSkillEnum.GRBEND, 
		BasicSkillEnum.Refe_Stand_MatchEnd_Front_Left, 
		BasicSkillEnum.Refe_Stand_MatchEnd_Back_Left, 
		BasicSkillEnum.Refe_Stand_MatchEnd_Front_Right, 
		BasicSkillEnum.Refe_Stand_MatchEnd_Back_Right, 
		BasicSkillEnum.FKOCHK, 
		BasicSkillEnum.BKOCHK, 
		BasicSkillEnum.FFALL5, 
		BasicSkillEnum.BFALL5, 
		BasicSkillEnum.ComplaintHandling_2, 
		BasicSkillEnum.ComplaintHandling_1, 
		BasicSkillEnum.CheckFoulLoop_2, 
		BasicSkillEnum.CheckFoulLoop_1, 

		BasicSkillEnum._0, 
	};
	/// <summary>
	/// Stand-up animation picked by the 2-direction offset when a pin or KO check ends without a
	/// decision.
	/// </summary>
	private static BasicSkillEnum[] AnmIDTbl_StandUp =
	{
		BasicSkillEnum.Refe_StandUp_Front, 
		BasicSkillEnum.Refe_StandUp_Back, 
	} ;
	/// <summary>
	/// Walk animation picked by the 3-direction offset in GoToPlayer and GoToPlayer_Disturbing.
	/// </summary>
	private static BasicSkillEnum[] AnmIDTbl_Walk =
	{
    	BasicSkillEnum.Refe_Walk_S, 
    	BasicSkillEnum.Refe_Walk_D, 
    	BasicSkillEnum.Refe_Walk_U, 
	} ;
	/// <summary>
	/// Opening pin-count animation. Later swings step through the enum by adding 1 or 2 to SkillID.
	/// </summary>
	private static BasicSkillEnum[] AnmIDTbl_FallCount = 
	{
		BasicSkillEnum.FFALL1, 
		BasicSkillEnum.BFALL1, 
	};
	/// <summary>
	/// Swing animation for each weapon-foul count, chosen by the direction to the offender.
	/// </summary>
	private static BasicSkillEnum[] AnmIDTbl_GenericCount =
	{
    	BasicSkillEnum.HCNT_S, 
    	BasicSkillEnum.FCNT_S, 
    	BasicSkillEnum.BCNT_S, 
	} ;
	/// <summary>
	/// Four diagonal offsets around a player that GoToPlayer_DecideDestPos tries as approach
	/// points. For a player at (1, 1) they give (0.33, 2.33), (1.67, 2.33), (0.33, -0.33) and
	/// (1.67, -0.33).
	/// </summary>
	private static Vector2[] dest_ofs = 
	{
		new Vector2(  -0.67f,    1.33f),
		new Vector2(   0.67f,    1.33f), 
		new Vector2(  -0.67f,   -1.33f),
		new Vector2(   0.67f,   -1.33f), 
	};
	/// <summary>
	/// Walk animation per area code. Process_Run applies it when the current animation is neither
	/// Refe_Walk_S nor SD_RUN.
	/// </summary>
	private static BasicSkillEnum[] RefWayTbl =
	{
    	BasicSkillEnum.Refe_Walk_D, 
    	BasicSkillEnum.Refe_Walk_D, 
    	BasicSkillEnum.Refe_Walk_S, 
    	BasicSkillEnum.Refe_Walk_S, 
    	BasicSkillEnum.Refe_Walk_U, 
    	BasicSkillEnum.Refe_Walk_U, 
	} ;
	/// <summary>
	/// Offset from an interfering player to the referee's target point, per AreaEnum. Entries 0, 1
	/// and 6 put the referee on the player.
	/// </summary>
	private static Vector2[] RefWrsPos2 = 
	{
		new Vector2(       0.0f,       0.0f), 
		new Vector2(       0.0f,       0.0f), 
		new Vector2(   0.6666666f,  -0.6666666f), 
		new Vector2(  -0.6666666f,  -0.6666666f), 
		new Vector2(   0.6666666f,   0.6666666f), 
		new Vector2(  -0.6666666f,   0.6666666f), 
		new Vector2(       0.0f,       0.0f), 
	} ;
	/// <summary>
	/// Maps a corner-post index to a spot index from 0 to 5. The first four entries serve a referee
	/// in an even area and the last four one in an odd area, because CheckStartRefereeing adds 4 in
	/// that case. For example, post 1 seen from area 3 reads entry 5 and gives spot 3, the point
	/// (2.1458333, 0) facing Right.
	/// </summary>
	private static int[]	Ps2CpTbl = 
	{
		2, 
		3, 
		0, 
		4, 
		2, 
		3, 
		1, 
		5, 
	};
	/// <summary>
	/// Walk animation toward each corner-post spot, indexed like RefPosTbl3.
	/// </summary>
	private static BasicSkillEnum[] FlCntAnmTbl = 
	{
    	BasicSkillEnum.Refe_Walk_U, 
    	BasicSkillEnum.Refe_Walk_U, 
    	BasicSkillEnum.Refe_Walk_S, 
    	BasicSkillEnum.Refe_Walk_S, 
    	BasicSkillEnum.Refe_Walk_D, 
    	BasicSkillEnum.Refe_Walk_D, 
	};
	/// <summary>
	/// Facing at each corner-post spot while counting.
	/// </summary>
	private static PlDirEnum[] FlCntWayTbl = 
	{
    	PlDirEnum.RightUp, 
    	PlDirEnum.LeftUp, 
    	PlDirEnum.Left, 
    	PlDirEnum.Right, 
    	PlDirEnum.RightDown, 
    	PlDirEnum.LeftDown, 
	} ;
	/// <summary>
	/// Stand-pose facing for each area code; Process_StandPose reads it with RefeArea.
	/// </summary>
	private static PlDirEnum[] Zone2WayTbl =
	{
    	PlDirEnum.RightDown, 
    	PlDirEnum.LeftDown, 
    	PlDirEnum.Right, 
    	PlDirEnum.Left, 
    	PlDirEnum.RightUp, 
    	PlDirEnum.LeftUp, 
	} ;

	/// <summary>
	/// Player slot that won the first pin, KO check or give-up of the match, or -1 until that
	/// happens. CheckMatchEnd_BattleRoyal uses it for WinFirst, and InitRound resets only this
	/// field, not the loser.
	/// </summary>
	[HideInInspector] public int plIdx_FirstWiner = -1;
	/// <summary>
	/// Loser paired with plIdx_FirstWiner; the same decision points write both fields.
	/// </summary>
	[HideInInspector] public int plIdx_FirstLoser = -1;

	public	GameObject	Prefab_Shadow ;
	/// <summary>
	/// State is the current job and PrevState is State as it was at the start of the current
	/// UpdateReferee call. NextState is the job to start once a GoDest walk arrives.
	/// </summary>
	public	RefeStateEnum		State,
								PrevState,
								NextState ;
	/// <summary>
	/// Referee position: x and y lie on the floor and z is height. UpdateForm maps it to Unity as
	/// (x, z, y).
	/// </summary>
	public	Vector3		PlPos ;
	public	FormRenderer	FormRen ;
	public	FormSizeEnum	formSize ;
	public	PlDirEnum		PlDir ;
	/// <summary>
	/// Player slot the current walk, count or check concerns. Most judging code reads the player
	/// through PlayerMan.inst.GetPlObj with this index.
	/// </summary>
	public	int			TargetPlIdx ;
	public	int			SortOrderY ;

	/// <summary>
	/// Loops of the struggle animation left in R_DOWN.
	/// </summary>
	public	int			DownTime ;
	/// <summary>
	/// Frames left in the current stand-pose stage.
	/// </summary>
	public	int			standPoseTimer ;
	public	WrestlerAnmData.TerrainColTypeEnum	TerrainColType ;
	public	WrestlerAnmData.AnmEndStateEnum		AnimeEnd ;

	public	FormDispInfo.FormDispFlags	FormRev ;

	[HideInInspector] public	GameObject	Shadow ;			// self

	public	ZoneEnum		Zone ;
	/// <summary>
	/// Shadow height, chosen from Zone and the form flags in AnalyzePlayerLayerPos.
	/// </summary>
	float	shadowZ ;

	public	int			DispXp ;

	public	Vector3		PlPosOfs ;

	/// <summary>
	/// CurrentSkill, CurrentAnmIdx and currentFormIdx select the form on screen, and
	/// FormDispDuration counts its frames left. A value of 0 on the last form marks the animation
	/// complete.
	/// </summary>
	public SkillData	CurrentSkill ;
	public int			CurrentAnmIdx ;
	public int			FormDispDuration ;
	public int			currentFormIdx ;

	/// <summary>
	/// Frames to hold the paused last form between count swings. ReqRefereeAnm clears it, so
	/// callers set it after requesting the animation.
	/// </summary>
	public int	FrameWait ;

	/// <summary>
	/// BasicSkillEnum value of the requested animation, kept as an int so counts can step to the
	/// following enum member with SkillID+1.
	/// </summary>
	public	int			SkillID ;
	public	SkillAnmTypeEnum	anmType ;

	public	bool		hasRight ;

	public	bool		isReqAnmLoopEnd ;
	public	bool		isAnmLooped ;
	/// <summary>
	/// While set, UpdateRefereeAnm leaves the current form on screen. Counts set it at the end of a
	/// swing, and ReqRefereeAnm clears it.
	/// </summary>
	public	bool		isAnmPause ;
 	public	bool		isAnmSync ;
 	public	bool		isCopiedOpponentDir ;
 	/// <summary>
 	/// Set once UpdateRefereeAnm has loaded the requested animation; until then IsAnmComplete and
 	/// CheckCount29 report false.
 	/// </summary>
 	public	bool		isAnmBoot ;
	public	bool		isAtkHitOff ;
 	/// <summary>
 	/// Makes the next UpdateRefereeAnm load the data for SkillID and start from its first form.
 	/// </summary>
 	public	bool		reqAnmInit ;
	public	bool		isAttackHit ;
	public	bool		isAttackHit2 ;

	public	int		mSciCnt ;

	public	RefereeParam	RefePrm ;

	public 	int		Counter ;

	/// <summary>
	/// Slot of the player most recently sentenced. CheckMatchEnd_Tornado treats it as the deciding
	/// loser under elimination.
	/// </summary>
	public	int		LastLose ;

	/// <summary>
	/// Frames left in interference handling, decremented at the end of every UpdateReferee call
	/// past the entrance.
	/// </summary>
	public	int		disturbedCnt ;

	/// <summary>
	/// Per-area player counts that Process_Walk rebuilds on each call, indexed by GetRefeArea codes
	/// 0 to 5.
	/// </summary>
	int[]		WrsMap = new int[6] ;
	/// <summary>
	/// Area code the referee is heading to or standing in. SetFree sets it to -1 so Process_Walk
	/// picks a fresh spot.
	/// </summary>
	int		RefeArea ;

	/// <summary>
	/// Target point and per-frame step for GoDest and R_RUN movement; SetMoveDest sets both.
	/// </summary>
	Vector2	DestPos ;
	Vector2	MoveVel ;

	/// <summary>
	/// Counts already called in the current count. Every walk start resets it to 0, each completed
	/// swing adds 1, and the KO checks set it to 1 when their animation ends.
	/// </summary>
	public	int		RefeCount ;

	/// <summary>
	/// Scratch arrays reused by GoToPlayer_DecideDestPos for its four candidate points.
	/// </summary>
	Vector2[] dest_pos = new Vector2[4];
	float[] dist_to_dest = new float[4];
	bool[] valid_dest = new bool[4];

	/// <summary>
	/// Scratch flags per pl.Group value for CheckMatchEnd_EscapedFromCage, sized so any group value
	/// from 0 to 255 can index it.
	/// </summary>
	bool[] group_chk = new bool[256] ;

	public	MatchResultEnum	matchResult ;
	/// <summary>
	/// Set while a near-fall animation sits on its last form during a pin; every ReqRefereeAnm
	/// clears it.
	/// </summary>
	public	bool				isCount29 ;			//OA-12-18

	/// <summary>
	/// isExploded lets the barbed-wire explosion happen only once. isTwoDownWithExplosion tells
	/// CheckMatchEnd to report a draw as an explosion double KO.
	/// </summary>
	bool	isExploded ;
	bool	isTwoDownWithExplosion ;

	/// <summary>
	/// Creates the shadow object once; AnalyzePlayerLayerPos and UpdateForm layer and place it each
	/// frame.
	/// </summary>
	public void	Awake()
	{
		Shadow = (GameObject)Instantiate( Prefab_Shadow ) ;
	}

	/// <summary>
	/// Builds the renderer and copies the costume's nine part scales. Any scale of zero or below is
	/// replaced with 1.0.
	/// </summary>
	public void	Init( CostumeData costume, FormSizeEnum fsize )
	{
		FormRen = new FormRenderer( null, gameObject ) ;

		formSize		= fsize ;
		FormRen.formSize	= fsize ;

		for ( int i = 0;i < 9;i++ )
		{
			FormRen.partsScale[i] = costume.partsScale[i] ;
			if ( FormRen.partsScale[i] <= 0.0f )
				FormRen.partsScale[i] = 1.0f ;
		}

		PlPos.x			= 0.0f ;
		PlPos.y			= 0.0f ;
		PlPos.z			= 1.0f ;
	}

	/// <summary>
	/// Places the referee for a round and chooses its opening job. Normal matches that are not
	/// fast-forwarded start with the entrance stand. Other matches go straight to CallBeforeMatch_1
	/// with ROUNDF, and UpdateRefereeAnm runs at once so CurrentSkill and the first form exist
	/// before CallFight reads them.
	/// </summary>
	public void	InitRound( int rd )
	{
		MatchSetting ms = GlobalWork.inst.MatchSetting ;

		if ( ms.BattleRoyalKind != BattleRoyalKindEnum.Normal )
		{
			PlPos.x	= 0f ;
			PlPos.y	= 0f ;
			if ( ms.BattleRoyalKind == BattleRoyalKindEnum.RoyalRumble )
			{
				PlPos.x	= 0f ;
				PlPos.y	= 1.0f ;
			}
		}
		else
		{
			PlPos.x	= 0.0f ;
			PlPos.y	= 1.0f ;
		}

		if ( ms.BattleRoyalKind == BattleRoyalKindEnum.Normal && ms.isFastForwardMatch == false )
		{
			State = RefeStateEnum.R_ENTRANCE ;
			ReqRefereeAnm( BasicSkillEnum.STAND ) ;
		}
		else
		{
			State = RefeStateEnum.CallBeforeMatch_1 ;
			// OA-10-191 ↓
			ReqRefereeAnm( BasicSkillEnum.ROUNDF ) ;
			UpdateRefereeAnm() ;
			// OA-10-191 ↑
		}

		PlPos.z = 1f ;

		Counter = 0 ;

		plIdx_FirstWiner = -1;

		standPoseTimer	= 0 ;
	}

	/// <summary>
	/// Knocks the referee down. StartToDown plays the down animation for the current direction
	/// (RefAnmTbl base 18). When it completes, PostProcessAnimation moves to R_DOWN for DownCntTbl
	/// loops.
	/// </summary>
	public void	mRefereeClash()
	{
		FormRen.isBleeding = true ;
		State = RefeStateEnum.StartToDown ;
		ReqRefereeAnm( RefAnmTbl[18+MatchData.AnmOfsTbl_3Dir[(int)PlDir]] ) ;
	}

	/// <summary>
	/// Runs each time a give-up check animation finishes. If the held player escaped toward the
	/// ropes, the referee walks over again unless it is already within 0.3 of the approach point.
	/// Otherwise it replays the check: the CheckFoulLoop pair at base 53 when the player asks for
	/// it, or the give-up loop at base 37 with a voice line.
	/// </summary>
	void	PostProcessAnimation_CheckSubmission()
	{
		Player pl = PlayerMan.inst.GetPlObj( TargetPlIdx ) ;

		if ( pl && pl.ropeEscape_Moved == true )
		{
			pl.ropeEscape_Moved = false ;
			if ( GoToPlayer( TargetPlIdx, 0.3f ) == true )
			{
				NextState = RefeStateEnum.CheckSubmission ;
				return ;
			}
		}
		if ( pl && pl.ChangeRefereeGiveUpAnm == true )
		{
			State = RefeStateEnum.CheckSubmission ;
			ReqRefereeAnm( RefAnmTbl[53+MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ) ;
		}
		else
		{
			MatchSEPlayer.inst.PlayRefereeVoice( RefeVoiceEnum.GiveUp ) ;
			State = RefeStateEnum.CheckSubmission ;
			ReqRefereeAnm( RefAnmTbl[37+MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ) ;
		}
	}

	/// <summary>
	/// True only while the loaded animation is on its last form with no display frames left. While
	/// paused this stays true every frame, which is what lets FrameWait tick down between count
	/// swings.
	/// </summary>
	public bool IsAnmComplete()
	{
		// カウント中は終了状態にしない.
		if ( FormDispDuration > 0 )
		{
			return false ;
		}

		if ( !isAnmBoot )
		{
			return false ;
		}

		WrestlerAnmData wad = CurrentSkill.anmData[CurrentAnmIdx] ;

		if ( currentFormIdx < wad.formNum - 1 )
		{
			return false ;
		}

		return true;
	}

	/// <summary>
	/// Advances any foul count by one frame after a swing completes. The first paused frame calls
	/// the count and adds 1 to RefeCount; when FrameWait reaches 0 the next swing starts and the
	/// wait is reloaded. Weapon fouls re-aim at the offender on every swing. The other fouls step
	/// once to the next enum member after count 1 and then repeat that swing.
	/// </summary>
	void	PostProcessAnimation_FoulCount()
	{
		if ( FrameWait != 0 )
		{
			FrameWait-- ;

			if ( !isAnmPause )
			{
				MatchSEPlayer.inst.PlayRefereeVoice( RefeVoiceEnum.FoulCount1+RefeCount ) ;
				GenericCount.inst.ReqAnm( RefeCount + 1 ) ;
				RefeCount++ ;
			}
			isAnmPause = true ;
		}
		else
		{
			// Weapon count: turn toward the offender and pick the swing by direction. An empty
			// player slot requests no new swing.
			if ( State == RefeStateEnum.FoulCount_Weapon )
			{
				Player pl = PlayerMan.inst.GetPlObj( TargetPlIdx ) ;

				if ( pl )
				{
					PlDir = MatchMisc.GetForwardPlDir( PlPos, pl.PlPos ) ;

					int	idx
						= MatchData.AnmOfsTbl_3Dir[ (int)PlDir ] ;

					ReqRefereeAnm( AnmIDTbl_GenericCount[idx] ) ;
				}
			}
			else
			if ( RefeCount == 1 )
			{
				ReqRefereeAnm( (BasicSkillEnum)(SkillID+1) ) ;
			}
			else
			{
				ReqRefereeAnm( (BasicSkillEnum)SkillID ) ;
			}

			// Reloaded after the request because ReqRefereeAnm zeroes FrameWait.
			FrameWait = FoulWaitCnt[RefePrm.foulCount] ;
		}
	}

	/// <summary>
	/// Reacts once the current animation completes, according to State. Counting states tick their
	/// wait and call counts, and finishing states move on to their next stage. R_NANM1 means play
	/// one animation, then go free.
	/// </summary>
	void	PostProcessAnimation()
	{
		if ( !IsAnmComplete() )
		{
			return ;
		}
		
		Player			pl		= PlayerMan.inst.GetPlObj( TargetPlIdx ) ;
		MatchSetting	ms		= GlobalWork.inst.MatchSetting ;
		MatchMain		mm		= MatchMain.inst;
		RefeStateEnum	stateBkup	= State ;

		switch ( State )
		{
		case RefeStateEnum.FallCount :
			// Example with fallCount 0: the swing ends, count 1 is called with the mat shake and
			// sound, 24 paused frames follow, then the next swing starts. Under Count2 rules
			// SkillID steps by 2 instead of 1.
			if ( FrameWait != 0 )
			{
				FrameWait-- ;

				if ( !isAnmPause )
				{
					MatchSEPlayer.inst.PlayRefereeVoice( RefeVoiceEnum.FallCount1+RefeCount ) ;
					Audience.inst.Play_FallCount( RefeCount+1 ) ;
					MatchMisc.PlayRefereeSE( MatchSEEnum.MATHIT ) ;
					Ring.inst.ShakeMat( 0.75f, PlPos ) ;
					FallCount.inst.ReqAnm( RefeCount + 1 ) ;
					RefeCount++ ;
				}
				isAnmPause = true ;
			}
			else
			{
				if ( ms.VictoryCondition == VictoryConditionEnum.Count2 )
				{
					ReqRefereeAnm( (BasicSkillEnum)(SkillID+2) ) ;
				}
				else
				{
					ReqRefereeAnm( (BasicSkillEnum)(SkillID+1) ) ;
				}
				FrameWait = FallWaitCnt[RefePrm.fallCount] ;
			}
			break ;

		case RefeStateEnum.CheckSubmission :
			PostProcessAnimation_CheckSubmission() ;
			break ;

		case RefeStateEnum.R_DOWN :
			// Each completed loop of the struggle animation uses one DownTime. When none are left,
			// the crowd calms and the referee stands up through R_NANM1.
			if ( DownTime > 0 )
			{
				DownTime-- ;
				State = stateBkup ;
			}
			else
			{
				Audience.inst.TensionDown() ;
				State = RefeStateEnum.R_NANM1 ;
				ReqRefereeAnm( BasicSkillEnum.STDUP1 ) ;
			}
			break ;

		case RefeStateEnum.StartToDown :
			Audience.inst.TensionUp() ;
			State = RefeStateEnum.R_DOWN ;
			// Loaded after the request; the animation request itself does not touch DownTime.
			DownTime = DownCntTbl[RefePrm.downTime] ;
			ReqRefereeAnm( BasicSkillEnum.MOGAKU ) ;
			break ;

		case RefeStateEnum.R_NANM1 :
			SetFree() ;
			break ;

		// After the call animation, a gong rings for a match end or an elimination and the referee
		// goes free. At match end MatchMain's bgmReqTimer is set to 40, and the music fades out
		// unless the match is fast-forwarded.
		case RefeStateEnum.DeclareVictory :
			if ( mm.isMatchEnd == true )
			{
				Announcer.inst.PlayGong_MatchEnd() ;
			}
			else
			{
				Announcer.inst.PlayGong_Eliminated() ;
			}

			SetFree() ;

			if ( mm.isMatchEnd == true )
			{
				mm.bgmReqTimer	= 40 ;
				if ( !ms.isFastForwardMatch )
					Wrapper.FadeOut_STM() ;
			}
			break ;

		// After the explosion animation, SetFree runs its walk step and the referee is then put
		// straight back into R_DOWN with 65535 loops.
		case RefeStateEnum.R_ENDANM3 :
			SetFree() ;

			State = RefeStateEnum.R_DOWN ;
			DownTime = 65535 ;
			ReqRefereeAnm( BasicSkillEnum.MOGAKU ) ;

			if ( mm.isMatchEnd == true )
			{
				mm.bgmReqTimer	= 40 ;
				if ( !ms.isFastForwardMatch )
					Wrapper.FadeOut_STM() ;
			}
			break ;

		case RefeStateEnum.OutOfRingCount :
			if ( FrameWait != 0 )
			{
				FrameWait-- ;

				if ( !isAnmPause )
				{
					Announcer.inst.PlayAnnounce_OutOfRingCount( RefeCount+1 ) ;
					GenericCount.inst.ReqAnm( RefeCount + 1 ) ;
					RefeCount++ ;
				}
				isAnmPause = true ;
			}
			else
			{
				// Each out-count swing faces the target's area around the ring, using FCNT_S for
				// the lower triangles and BCNT_S otherwise.
				BasicSkillEnum	anm = BasicSkillEnum.BCNT_S ;

				AreaEnum area = Ring.inst.GetColAreaInRhombus_AroundRing( pl.PlPos ) ;

				PlDir = OutCntWayTbl[(int)area] ;

				if ( MatchMisc.IsArea_LowerTriangles( area ) == true )
				{
					anm = BasicSkillEnum.FCNT_S ;
				}

				ReqRefereeAnm( anm ) ;

				FrameWait = OutWaitCnt[RefePrm.outCount] ;
			}
			break ;

		case RefeStateEnum.FoulCount_Normal :
		case RefeStateEnum.FoulCount_CornerPost :
		case RefeStateEnum.FoulCount_Weapon :
			PostProcessAnimation_FoulCount() ;
			break ;
		
		// The KO-check animation only marks itself done here. FinishCheck, later in the same
		// UpdateReferee call, sees RefeCount 1 and decides.
		case RefeStateEnum.R_KOCHECK :
			RefeCount = 1 ;
			break ;

		// Starts play after the round call. Every awake player is released from forced control,
		// the referee goes free, the start gong rings and the clock starts. Battle music starts
		// only in round 1 of a match that is not fast-forwarded, and in a MatchMainCp only when
		// AutoBattleView is on.
		case RefeStateEnum.CallBeforeMatch_1 :
			for ( int i = 0; i < 8; i++ )
			{
				Player pl2 = PlayerMan.inst.GetPlObj( i ) ;

				if ( !pl2 )
				{
					continue ;
				}

				if ( pl2.isSleep )
				{
					continue ;
				}

				pl2.End_ForceControl() ;
			}

			SetFree() ;
			Announcer.inst.PlayGong_MatchStart() ;
			mm.isTimeCounting = true ;

			if ( ms.isFastForwardMatch == true )
			{
				mm.isFastForwardMatch = true ;
			}
			else
			{
				if ( mm.RoundCnt == 1 )
				{
					bool flg = true ;
					if ( mm is MatchMainCp )
					{
						MatchMainCp cp_mm = mm as MatchMainCp ;

						if ( cp_mm.AutoBattleView == false )
						{
							flg = false ;
						}
					}

					if ( flg == true )
					{
						Menu_SoundManager.Play_BGM(
							Menu_SoundManager.SYSTEM_SOUND.BGM_BATTLE,
							Menu_SoundManager.PLAY_TYPE.LOOP
							) ;
					}
				}
			}

			mm.MchFrameCnt = 0 ;
			break ;

		// Holds the last form of the later stand-pose stages.
		case RefeStateEnum.R_STAND3 :
		case RefeStateEnum.R_STAND4 :
			isAnmPause = true ;
			break ;

		// Uses the same swing-and-pause scheme with the fixed KOCNTTIME wait. The count is voiced
		// only while the target still has isKOCount, but RefeCount advances either way.
		case RefeStateEnum.DownCount :
			if ( FrameWait != 0 )
			{
				FrameWait-- ;

				if ( !isAnmPause )
				{
					if ( pl && pl.isKOCount )
					{
						MatchSEPlayer.inst.PlayRefereeVoice( RefeVoiceEnum.Count_1+RefeCount ) ;
						GenericCount.inst.ReqAnm( RefeCount + 1 ) ;
					}
					RefeCount++ ;
				}
				isAnmPause = true ;
			}
			else
			{
				if ( RefeCount == 1 )
				{
					ReqRefereeAnm( (BasicSkillEnum)(SkillID+1) ) ;
				}
				else
				{
					ReqRefereeAnm( (BasicSkillEnum)SkillID ) ;
				}

				FrameWait = KOCNTTIME ;
			}
			break ;

		case RefeStateEnum.R_TKOCHECK :
			RefeCount = 1 ;
			break ;
		
		// Checked at each completed animation. Once disturbedCnt has run out, the referee and the
		// interferer are both released. The referee also goes free as soon as that player leaves
		// DisturbingReferee.
		case RefeStateEnum.Disturbed :
			if ( disturbedCnt <= 0 )
			{
				SetFree() ;
				if ( pl )
				{
					pl.State = PlStateEnum.Free ;
				}
			}
			if ( pl && pl.State != PlStateEnum.DisturbingReferee )
			{
				SetFree() ;
			}
			break ;
		}

		return ;
	}

	//キャラ紹介のレフェリー処理
	void	CallFight()
	{
		//試合開始前以外では呼び出さない
		if(State != RefeStateEnum.CallBeforeMatch_1)
		{
			return ;
		}

		//モーション情報がNULLなら呼び出さない
		if(CurrentSkill == null)
		{
			return ;
		}

		//ファイト呼ぶ場所判定
		WrestlerAnmData			wad		= CurrentSkill.anmData[CurrentAnmIdx] ;
		// Fires on the form seven before the last of the round-call animation, once its frames run
		// out. CallFight runs before UpdateRefereeAnm advances the form, so FormDispDuration is 0
		// at that point and the voice and Fight banner play once per pass through that form.
		if(currentFormIdx == (wad.formNum-7))
		{
			if(FormDispDuration == 0)
			{
				MatchSEPlayer.inst.PlayRefereeVoice(RefeVoiceEnum.Fight);
				MatchUI.inst.Show_Fight(true);
			}
		}
	}

	// OverTheTopRopeが有効な時の試合終了チェック・処理
	void RefereeingFinishCheck_OverTheTopRopeOn()
	{
		// Ends the match for over-the-top-rope losses when that rule is on, the match is still
		// running and no count or later state is in progress. Only players with rights who are
		// flagged OTR_Lose and stand outside the ring proper (apron included) lose, and one call
		// animation then covers all of them.
		MatchSetting ms = GlobalWork.inst.MatchSetting ;
		MatchMain mm = MatchMain.inst;

		// オーバーザトップが無効なら無視
		if ( ms.isOverTheTopRopeOn == false)
		{
			return ;
		}
		
		// 試合終了済みなら無視
		if(mm.isMatchEnd == true)
		{
			return ;
		}
		
		// カウント中なら無視
		if ( (int)State >= (int)RefeStateEnum.OutOfRingCount )
		{
			return;
		}
		
		int num = 0;	// 試合終了に入りに行った人数
		// 全プレイヤーに対して「オーバーザトップ負けフラグがたったか？」の調査を行う
		for ( int i = 0; i < 8; i++ )
		{
			Player pl = PlayerMan.inst.GetPlObj( i );

			if ( pl == null)
			{
				continue ;
			}
			
			// スリープ中なら無視
			if ( pl.isSleep )
			{
				continue ;
			}

			// 乱入なら無視
			if ( pl.CheckRight() == false )
			{
				continue;
			}
	
			// OTR負けフラグが立っていないなら無視
			if(pl.OTR_Lose == false)
			{
				continue;
			}

			if(    pl.Zone == ZoneEnum.OutOfRing
				|| pl.Zone == ZoneEnum.HorizontalRunway
				|| pl.Zone == ZoneEnum.Apron
				|| pl.Zone == ZoneEnum.SlopeRunway
				|| pl.Zone == ZoneEnum.Stage
				)
			{
				matchResult = MatchResultEnum.OverRope ;
				num++;
				SentenceLose( i ) ;
			}
		}
		
		// 1人でも試合終了終了に行くなら
		if(num != 0)
		{
			// 処理を行う
			ReqRefereeAnm( AnmTbl_EndCallTbl[(int)PlDir] ) ;
			PlDir = PlDirEnum.Left ;
			State = RefeStateEnum.DeclareVictory ;
			matchResult = MatchResultEnum.OverRope ;
		}
	}

	/// <summary>
	/// Clears each player's once-per-count interference roll and the AI's matching flag, so
	/// interference can be rolled again in the next count.
	/// </summary>
	void ResetAllDisturbingCheckFlag()
	{
		for ( int i = 0; i < 8; i++ )
		{
			Player pl = PlayerMan.inst.GetPlObj(i);

			if ( pl == null )
			{
				continue;
			}

			pl.isCheckedDisturbing = false;
			pl.plCont_AI.isAICheckedDisturb = false;
		}
	}

	//フォールカウント進行
	void	Process_FallCount()
	{
		//フォールカウント以外では呼び出さない
		if(State != RefeStateEnum.FallCount)
		{
			return ;
		}

		//設定読み込み
		MatchSetting ms = GlobalWork.inst.MatchSetting ;

		//プレイヤー情報更新
		Player pl = PlayerMan.inst.GetPlObj( TargetPlIdx ) ;

		//3カウント
		if(((ms.VictoryCondition != VictoryConditionEnum.Count2)
		&& (RefeCount == 3))
		|| ((ms.VictoryCondition == VictoryConditionEnum.Count2)
		&& (RefeCount == 2)))
		{
			// Win on the third count, or on the second under Count2. FUPEND or BUPEND plays, the
			// target loses by pinfall, and the target's own TargetPlIdx is recorded as the first
			// winner if none is recorded yet.
			ReqRefereeAnm( RefAnmTbl[31+MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ) ;
			PlDir = PlDirEnum.Left ;
			State = RefeStateEnum.DeclareVictory ;
			matchResult =  MatchResultEnum.Fall ;
			SentenceLose( TargetPlIdx ) ;
			Audience.inst.PlayLoopCheerVoice(2,false);

			if(plIdx_FirstWiner == -1)
			{
				plIdx_FirstWiner = pl.TargetPlIdx;
				plIdx_FirstLoser = TargetPlIdx;
			}
			pl.isPinfallLose = false ;//フォール決着

			ResetAllDisturbingCheckFlag();
			return;
		}

		// 乱入妨害による割り込み
		if ( CheckRespondToDisturbing() == true )
		{
			// An accepted interference roll has already sent the referee away, so the count stops
			// here.
			return;
		}

		// isCount29 is raised while the near-fall animation is on its last form; the ReqRefereeAnm
		// calls below clear it again.
		if ( CheckCount29() == true )
		{
			isCount29 = true ;
		}

		//フォールが解かれたら
		if(!pl.isPinfallDef)
		{
			// Pin broken on the near-fall's last form: the crowd shows surprise and Count29Cnt is
			// increased. Three-count rules step SkillID by one and request FallCount animation 4,
			// while two-count rules play FFALL5/BFALL5 from base 49. A pin broken earlier just has
			// the referee stand up, with applause when the pinned player's wrestlerRank is below
			// the opponent's.
			if ( CheckCount29() == true )
			{
				State = RefeStateEnum.R_NANM1 ;
				//【オリンピック不具合修正】(OA-12-03)
				//スリーカウントはワンナウトで復帰
				if(ms.VictoryCondition != VictoryConditionEnum.Count2)
				{
					PlDir = PlDirEnum.Left ;
					ReqRefereeAnm( (BasicSkillEnum)(SkillID+1) ) ;
				}
				else
				{
					//カウント２の時は泣き入り
					ReqRefereeAnm( RefAnmTbl[49+MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ) ;
				}
				

				Audience.inst.Play_Surprise() ;
				//【オリンピック不具合修正】(OA-12-03)
				//スリーカウントはここで２カウントしているので除外
				if(ms.VictoryCondition != VictoryConditionEnum.Count2)
				{
					FallCount.inst.ReqAnm( 4 ) ;
				}

				MatchEvaluation.inst.Count29Cnt ++ ;
			}
			else
			{
				Player tar = PlayerMan.inst.GetPlObj( pl.TargetPlIdx ) ;
				if ( tar && pl.WresParam.wrestlerRank < tar.WresParam.wrestlerRank )
				{
					Audience.inst.Play_ClapHands() ;
				}

				State = RefeStateEnum.R_NANM1 ;
				BasicSkillEnum anm = AnmIDTbl_StandUp[MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ;
				ReqRefereeAnm( anm )  ;
			}

			// 行動チェックフラグをリセットする
			ResetAllDisturbingCheckFlag();
		}
	}

	//アウトカウント進行
	void	Refereeing_OutOfRingCount()
	{
		Player pl = PlayerMan.inst.GetPlObj( TargetPlIdx ) ;

		// At count 20, every awake player still under the out count loses by ring out in one
		// decision. Before that, the count stops when nobody is out and switches to the first
		// other counted player when the current target returns.
		if ( RefeCount == 20 )
		{
			ReqRefereeAnm( AnmTbl_EndCallTbl[(int)PlDir] ) ;
			PlDir = PlDirEnum.Left ;
			State = RefeStateEnum.DeclareVictory ;
			matchResult = MatchResultEnum.RingOut ;

			for ( int i = 0; i < 8; i++ )
			{
				Player pl2 = PlayerMan.inst.GetPlObj( i ) ;

				if ( !pl2 )
				{
					continue ;
				}

				if ( pl2.isSleep )
				{
					continue ;
				}

				if ( pl2.IsTargetOfOutCount() == true )
				{
					SentenceLose( i ) ;
				}
			}

			Audience.inst.Play_Despair(4) ;
		}
		else
		{
			//場外にいる選手の数を確認する
			int	num = PlayerMan.inst.GetPlayerNum_OutOfRingCount() ;

			//誰もカウント対象でなくなったなら
			if ( num == 0 )
			{
				SetFree() ;
				GenericCount.inst.Stop() ;
			}
			else
			{
				//対象の選手がカウント対象でなくなったら
				if ( pl.IsTargetOfOutCount() == false )
				{
					//カウント対象の選手を探す
					for ( int i = 0; i < 8; i++ )
					{
						Player pl2 = PlayerMan.inst.GetPlObj( i ) ;

						if ( !pl2 )
						{
							continue ;
						}

						if ( pl2.isSleep )
						{
							continue ;
						}

						if ( pl2.IsTargetOfOutCount() == true )
						{
							TargetPlIdx = i ;
							break ;
						}
					}
				}
			}
		}
	}

	//滞在反則の進行
	void	Refereeing_FoulCount_CornerPost()
	{
		//5カウント
		if(RefeCount == 5)
		{
			//5カウントだと反則負け
			ReqRefereeAnm( AnmTbl_EndCallTbl[(int)PlDir] ) ;
			// PlDir is reset only after the call animation has been chosen from it, and every
			// decision branch keeps this order.
			PlDir = PlDirEnum.Left ;
			State = RefeStateEnum.DeclareVictory ;
			matchResult = MatchResultEnum.Foul ;
			SentenceLose( TargetPlIdx ) ;
			Audience.inst.Play_Despair(4);
		}
		else
		{
			//プレイヤー情報取得
			Player pl = PlayerMan.inst.GetPlObj(TargetPlIdx) ;

			//滞在反則姿勢になくなったら滞在解除
			if(pl.State != PlStateEnum.OnCornerPost
			&& pl.State != PlStateEnum.S_POST_PFM
			&& pl.State != PlStateEnum.S_GO_PFRM
			&& pl.State != PlStateEnum.S_GO_POST2 )
			{
				// Counting goes on only while the player stays in one of the four corner-post
				// climb or perform states.
				SetFree() ;
			}
		}
	}

	//反則判定の進行
	void	Refereeing_FoulCount_Normal()
	{
		// 乱入妨害による割り込み
		if ( CheckRespondToDisturbing() == true )
		{
			return;
		}

		//5カウント
		if(RefeCount == 5)
		{
			//5カウントだと反則負け
			ReqRefereeAnm( AnmTbl_EndCallTbl[(int)PlDir] ) ;
			PlDir = PlDirEnum.Left ;
			State = RefeStateEnum.DeclareVictory ;
			matchResult = MatchResultEnum.Foul ;
			SentenceLose( TargetPlIdx ) ;
			Audience.inst.Play_Despair(4);
		}
		else
		{
			//プレイヤー情報取得
			Player pl = PlayerMan.inst.GetPlObj(TargetPlIdx) ;
			
			//反則姿勢になくなったら反則解除
			if(pl.isFoul == false)
			{
				// The count ends as soon as the player's isFoul flag drops.
				SetFree() ;
			}
		}
	}

	//凶器攻撃判定カウント
	void	Refereeing_FoulCount_Weapom()
	{
		// 乱入妨害による割り込み
		if ( CheckRespondToDisturbing() == true )
		{
			return;
		}

		//5カウントだと反則負け
		if ( RefeCount == 5 )
		{
			ReqRefereeAnm( AnmTbl_EndCallTbl[(int)PlDir] ) ;//決め台詞モーション&台詞再生
			PlDir = PlDirEnum.Left ;
			State = RefeStateEnum.DeclareVictory ;
			matchResult = MatchResultEnum.Foul ;
			SentenceLose( TargetPlIdx ) ;
			Audience.inst.Play_Despair(4) ;
		}
		else
		{
			//プレイヤー情報取得
			Player pl = PlayerMan.inst.GetPlObj(TargetPlIdx) ;
			//凶器反則姿勢になくなったら凶器反則解除
			if(pl.weaponIdx < 0 ) 
			{
				// The count ends once the player no longer holds a weapon, shown by a negative
				// weaponIdx.
				SetFree() ;
			}
		}
	}

	/// <summary>
	/// Decides whether an interfering player pulls the referee away from a count. Each interferer
	/// gets one roll per count, because isCheckedDisturbing blocks repeat rolls until
	/// ResetAllDisturbingCheckFlag clears it. On success the referee heads to the interferer with
	/// NextState set to Disturbed, and the caller must stop its count.
	/// </summary>
	bool CheckRespondToDisturbing()
	{
		// 乱入妨害する選手を調べる
		int iPlayer = PlayerMan.inst.GetDisturbingPlayer();
		if ( iPlayer < 0 )
		{
			return false;
		}

		// 行動チェック済みなら無視
		Player pl = PlayerMan.inst.GetPlObj(iPlayer);
		if ( pl.isCheckedDisturbing == true )
		{
			return false;
		}
		pl.isCheckedDisturbing = true;

		// 妨害発動チェック
		int iRate = FallCountInterruptionRate[RefePrm.interfereTime];
		if ( MatchMisc.mRate100Check(iRate) == false )
		{
			return false;
		}

		// 待機→妨害開始へ
		State = RefeStateEnum.R_NANM1;
		GoToPlayer_Disturbing(iPlayer);

		// 行動チェックフラグをリセットする
		ResetAllDisturbingCheckFlag();
		return true;
	}

	//試合終了に入る条件を満たしているかを調べて、条件に合致すれば入る
	void	FinishCheck()
	{
		// Applies the end-of-round and end-of-match rules in a fixed order each frame: timed
		// rounds, count judgements, ring-out and over-the-rope losses, untimed time-up, pin,
		// submission, KO check, down count and TKO check. Each step reads State fresh, so a
		// decision made by one step changes what the later steps see.
		Player		pl	= PlayerMan.inst.GetPlObj( TargetPlIdx ) ;
		MatchSetting	ms	= GlobalWork.inst.MatchSetting ;
		MatchMain		mm	= MatchMain.inst;

		// ラウンド終了済みなら無視
		if ( mm.isRoundEnd == true )
			return ;

		//制限時間終了で次のラウンドに入る
		if ( mm.isTimeUp == true && ms.RoundNum > 0
			&& mm.isMatchEnd == false )
		{
			// The last round of a timed match ends as a draw for every awake player. Earlier
			// rounds only end the round, ring the gong and free the referee.
			if ( mm.RoundCnt >= ms.RoundNum )
			{
				//ここから試合終了に入る
				matchResult		= MatchResultEnum.TimeOutDraw ;
				MatchSEPlayer.inst.PlayMatchSE(MatchSEEnum.Gong_3, 1.0f, -1) ;

				for ( int i = 0; i < 8; i++ )
				{
					Player pl2 = PlayerMan.inst.GetPlObj( i ) ;

					if ( !pl2 )
					{
						continue ;
					}

					if ( pl2.isSleep )
					{
						continue ;
					}

					SentenceLose( i ) ;
					MatchEvaluation.inst.PlResult[i].finishTime.Set( mm.matchTime ) ;
				}

				State	= RefeStateEnum.R_NANM1 ;
				ReqRefereeAnm( AnmTbl_EndCallTbl[(int)PlDir] ) ;
				PlDir	= PlDirEnum.Left ;
            }
			else
			{
				mm.isRoundEnd		= true ;
				Counter				= 0 ;


				//ラウンドコール&ゴング再生
				Announcer.inst.PlayGong_MatchStart() ;

				SetFree() ;
			}
			return ;
		}

		//アウトカウント
		if ( State == RefeStateEnum.OutOfRingCount )
		{
			Refereeing_OutOfRingCount() ;
		}

		//滞在反則
		if ( State == RefeStateEnum.FoulCount_CornerPost )
		{
			Refereeing_FoulCount_CornerPost() ;
		}

		//反則判定
		if ( State == RefeStateEnum.FoulCount_Normal )
		{
			Refereeing_FoulCount_Normal() ;
		}

		//凶器攻撃反則判定
		if ( State == RefeStateEnum.FoulCount_Weapon )
		{
			Refereeing_FoulCount_Weapom() ;
		}

		//リングアウト敗北
		if ( mm.isMatchEnd == false )
		{
			if ( ms.BattleRoyalKind == BattleRoyalKindEnum.LoseOnRingOut )
			{
				// Ring-out losses apply only while no count is running. Every player with rights
				// outside the ring proper loses, and a single call animation is played.
				if ( (int)State < (int)RefeStateEnum.OutOfRingCount )
				{
					int	num = 0 ;

					// 全プレイヤーに対して「リング外にいる＝リングアウト負け」の調査を行う
					for ( int i = 0; i < 8; i++ )
					{
						Player pl2 = PlayerMan.inst.GetPlObj( i ) ;

						if ( !pl2 )
						{
							continue ;
						}

						if ( pl2.isSleep )
						{
							continue ;
						}

						if ( pl2.CheckRight() == false )
						{
							continue ;
						}

						if ( pl2.Zone == ZoneEnum.OutOfRing
						  || pl2.Zone == ZoneEnum.HorizontalRunway
						  || pl2.Zone == ZoneEnum.Apron
						  || pl2.Zone == ZoneEnum.SlopeRunway
						  || pl2.Zone == ZoneEnum.Stage
						)	// リング外
						{
							matchResult = MatchResultEnum.RingOut ;
							num++;
							SentenceLose( i ) ;
						}
					}

					// 1人でも試合終了終了に行くなら
					if ( num != 0 )
					{
						// 処理を行う
						ReqRefereeAnm( AnmTbl_EndCallTbl[(int)PlDir] ) ;
						PlDir = PlDirEnum.Left ;
						State = RefeStateEnum.DeclareVictory ;
						matchResult = MatchResultEnum.RingOut ;
					}
				}
			}
		}

		// OverTheTopRope有効時の試合終了チェック
		RefereeingFinishCheck_OverTheTopRopeOn();
		// Reached only when RoundNum is 0 or less, because timed rounds returned above. A running
		// count holds off the time-out draw.
		if ( mm.isTimeUp == true && mm.isMatchEnd == false )
		{
			if ( (int)State < (int)RefeStateEnum.OutOfRingCount )
			{
				ReqRefereeAnm( AnmTbl_EndCallTbl[(int)PlDir] ) ;
				PlDir		= PlDirEnum.Left ;
				State		= RefeStateEnum.DeclareVictory ;
				matchResult	= MatchResultEnum.TimeOutDraw ;

				for ( int i = 0; i < 8; i++ )
				{
					Player pl2 = PlayerMan.inst.GetPlObj( i ) ;

					if ( !pl2 )
					{
						continue ;
					}

					if ( pl2.isSleep )
					{
						continue ;
					}

					SentenceLose( i ) ;
					MatchEvaluation.inst.PlResult[i].finishTime.Set( mm.matchTime ) ;
				}
			}
		}

		//フォールカウント進行
		Process_FallCount() ;

		//ギブアップ確認進行
		Process_SubmissionCheck() ;

		//空きカウント進行
		if ( State == RefeStateEnum.R_KOCHECK )
		{
			// KO check: once RefeCount is 1 and the target is still down, the match ends by KO. If
			// the target is up, the referee stands back up instead.
			if ( pl.State == PlStateEnum.Down_FaceUp
			  || pl.State == PlStateEnum.Down_FaceDown
			)
			{
				if ( RefeCount == 1 )
				{
					ReqRefereeAnm( RefAnmTbl[31+MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ) ;
					PlDir		= PlDirEnum.Left ;
					State		= RefeStateEnum.DeclareVictory ;
					matchResult	= MatchResultEnum.KO ;
					SentenceLose( TargetPlIdx ) ;

					if(plIdx_FirstWiner == -1)
					{
						plIdx_FirstWiner = pl.TargetPlIdx;
						plIdx_FirstLoser = TargetPlIdx;
					}
				}
			}
			else
			{
				State	= RefeStateEnum.R_NANM1 ;
				BasicSkillEnum	anm = AnmIDTbl_StandUp[MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ;

				ReqRefereeAnm( anm )  ;
			}
		}

		//諸々ダウンカウント進行
		if ( State == RefeStateEnum.DownCount )
		{
			// Ten counts while isKOCount holds end in a KO. The loser plays a lose animation
			// offset by KoCntProc and gets a down time of 24576, and the attacker is released from
			// forced control. If isKOCount clears earlier, the referee goes free.
			if ( pl.isKOCount )
			{
				if ( RefeCount == 10 )
				{
					ReqRefereeAnm( AnmTbl_EndCallTbl[(int)PlDir] ) ;
					PlDir = PlDirEnum.Left ;
					State = RefeStateEnum.DeclareVictory ;
					matchResult =  MatchResultEnum.KO ;
					SentenceLose( TargetPlIdx ) ;
					pl.animator.ReqBasicAnm(
						(BasicSkillEnum)(BasicSkillEnum.Lose
						+ pl.KoCntProc), false,-1 ) ;

					pl.SetDownTime( 24576 ) ;
					pl.State = PlStateEnum.NormalAnm ;

					Player tppl = PlayerMan.inst.GetPlObj( pl.TargetPlIdx )  ;
					if ( tppl )
					{
						tppl.End_ForceControl() ;
					}

					pl.isKOCount = false ;
				}
			}
			else
			{
				State = RefeStateEnum.R_NANM1 ;
				SetFree() ;
			}
		}

		//滅多殴りカウント進行
		if ( State == RefeStateEnum.R_TKOCHECK )
		{
			// The TKO check follows the KO check, and on a KO it also releases the attacker from
			// forced control.
			if ( pl.State == PlStateEnum.Down_FaceUp
			  || pl.State == PlStateEnum.Down_FaceDown
			)
			{
				if ( RefeCount == 1 )
				{
					ReqRefereeAnm( RefAnmTbl[31+MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ) ;
					PlDir		= PlDirEnum.Left ;
					State		= RefeStateEnum.DeclareVictory ;
					matchResult	= MatchResultEnum.KO ;
					SentenceLose( TargetPlIdx ) ;

					Player tppl = PlayerMan.inst.GetPlObj( pl.TargetPlIdx )  ;
					if ( tppl )
					{
						tppl.End_ForceControl() ;
					}
				}
			}
			else
			{
				State	= RefeStateEnum.R_NANM1 ;
				BasicSkillEnum	anm = AnmIDTbl_StandUp[MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ;

				ReqRefereeAnm( anm )  ;
			}
		}
	}

	//レフリーの歩き処理
	void	Process_Walk()
	{
		//歩き移動以外では呼び出さない
		if((int)State >= (int)RefeStateEnum.R_RUN )
		{
			return ;
		}

		//各リング外エリアのプレイヤー数をクリア
		WrsMap[0] = WrsMap[1] = WrsMap[2] = WrsMap[3] = WrsMap[4] = WrsMap[5] = 0 ;

		//各リング外エリアのプレイヤー数をカウント
		for ( int i = 0; i < 8; i++ )
		{
			Player pl = PlayerMan.inst.GetPlObj( i ) ;

			if ( !pl )
			{
				continue ;
			}

			if ( pl.isSleep )
			{
				continue ;
			}

			int	area = GetRefeArea( pl.PlPos.x, pl.PlPos.y ) ;

			WrsMap[area]++ ;
		}

		// Picks a target area from the per-area counts. It starts at 4, moves to 5 when the
		// negative-x side holds more players, then moves to the top row when that row holds no
		// more than each other row, or to the middle row when the middle holds no more than the
		// bottom. Example: one player in area 0 and one in area 2 gives 5, because the top row
		// ties the middle but holds more than the empty bottom row.
		int	area2	= 4 ;

		if ( WrsMap[0]+WrsMap[2]+WrsMap[4]
			 > WrsMap[1]+WrsMap[3]+WrsMap[5]
		)
		{
			area2 = 5 ;
		}

		if ( WrsMap[0]+WrsMap[1] <= WrsMap[2]+WrsMap[3] )
		{
			if ( WrsMap[0]+WrsMap[1] <= WrsMap[4]+WrsMap[5] )
			{
				area2 -= 4 ;
			}
		}
		else if ( WrsMap[2]+WrsMap[3] <= WrsMap[4]+WrsMap[5] )
		{
			area2 -= 2 ;
		}

		// Never crosses two rows in one move: from the top row a bottom target becomes the middle,
		// and from the bottom row a top target becomes the middle. The -1 left by SetFree counts
		// as the top row here.
		if ( RefeArea < 2 && area2 > 3 )
		{
			area2 -= 2 ;
		}

		if ( RefeArea > 3 && area2 < 2 )
		{
			area2 += 2 ;
		}

		// A move straight across the middle row, from 2 to 3 or 3 to 2, is diverted when the top
		// and bottom rows are both occupied. It goes to the bottom row when the top holds fewer
		// players, and to the top row otherwise.
		if (    ( RefeArea == 2 || RefeArea == 3 )
			 && RefeArea + area2 == 5
			 && WrsMap[0]+WrsMap[1] != 0
			 && WrsMap[4]+WrsMap[5] != 0
		)
		{
			if ( WrsMap[0]+WrsMap[1] < WrsMap[4]+WrsMap[5] )
			{
				area2 += 2 ;
			}
			else
			{
				area2 -= 2 ;
			}
		}

		//そのエリアに存在するプレイヤーの数に応じて移動量を変更
		if ( area2 != RefeArea )
		{
			SetMoveDest( RefPosTbl[area2] ) ;
			State	= RefeStateEnum.R_RUN ;

			// Crossing the middle row uses SD_RUN. Other moves start with Refe_Walk_U, and
			// Process_Run then swaps the walk animation per area.
			if (    ( RefeArea == 2 || RefeArea == 3 )
				 && RefeArea + area2 == 5 )
			{
				ReqRefereeAnm( BasicSkillEnum.SD_RUN ) ;
			}
			else
			{
				ReqRefereeAnm( BasicSkillEnum.Refe_Walk_U ) ;
			}

			RefeArea = area2 ;
		}
	}

	/// <summary>
	/// Counts as arrived when the remaining vector points against the step (dot product 0 or less,
	/// so an overshoot still counts) or is no longer than 0.062499996. That distance equals one
	/// step at RefSpeed[0].
	/// </summary>
	bool IsReachedDestination()
	{
		Vector2	v = DestPos - (Vector2)PlPos ;
		//ベクトルの内積がマイナスなら通りすぎている
		if ( Vector2.Dot(v,MoveVel) <= 0.0f )
		{
			return true ;
		}

		//1モーションの移動量よりも近ければすでに到達していると扱う
		if(v.magnitude <= 0.062499996f)
		{
			return true;
		}

		return false ;
	}

	/// <summary>
	/// Returns a diagonal facing from the quadrant of the vector to the player, with zero
	/// components counting as left or down. A player at +1 x and -2 y from the referee gives
	/// RightDown; a missing player gives LeftDown.
	/// </summary>
	PlDirEnum	DecideRefereeDir( int pl_idx )
	{
		Player	pl = PlayerMan.inst.GetPlObj( pl_idx ) ;

		if ( !pl )
		{
			return PlDirEnum.LeftDown ;
		}

		Vector2	v = pl.PlPos - PlPos ;

		if ( v.x <= 0.0f )
		{
			if ( v.y <= 0.0f )
			{
				return PlDirEnum.LeftDown ;
			}
			else
			{
				return PlDirEnum.LeftUp ;
			}
		}
		else
		{
			if ( v.y <= 0.0f )
			{
				return PlDirEnum.RightDown ;
			}
			else
			{
				return PlDirEnum.RightUp ;
			}
		}
	}

	/// <summary>
	/// Stores the target and the per-frame step. Within 0.01 the step is the whole remaining
	/// vector, so the next move lands on the target; otherwise it is the unit direction times
	/// RefSpeed[RefePrm.walkSpeed] times 0.020833332.
	/// </summary>
	void	SetMoveDest( Vector2 dest )
	{
		DestPos = dest ;

		Vector2	v = DestPos - (Vector2)PlPos ;	// キャラの移動ベクトル

		// デスト位置が近い時はその位置に移動させる
		if ( v.magnitude <= 0.01f )
		{
			MoveVel = v ;
		}
		else
		{
			// 方向成分算出（正規化）し、長さ成分を更新
			MoveVel = v.normalized * RefSpeed[RefePrm.walkSpeed] * 0.020833332f ;
		}
	}

	/// <summary>
	/// Returns the nearest of the four dest_ofs points around pl_pos that lies inside the ring
	/// octagon; on a tie the lower index wins. When no candidate fits, it returns Vector2.zero.
	/// </summary>
	Vector2 GoToPlayer_DecideDestPos(Vector2 pl_pos)
	{
		for (int i = 0; i < 4; i++)
		{
			valid_dest[i] = false;
			dist_to_dest[i] = 0f;

			dest_pos[i] = pl_pos + dest_ofs[i];

			// 候補地がリング内に収まらなければ無視する
			if (Ring.inst.IsInsideOctagon_InRing(dest_pos[i]) == false)
			{
				continue;
			}

			// 自身から目的地への長さ成分を求める
			Vector2 v = dest_pos[i] - (Vector2)PlPos;
			dist_to_dest[i] = v.magnitude;
			valid_dest[i] = true;				// 条件を満たしたのでコーナー有効
		}

		// 最も近いコーナーへ移動できるようにする
		float target_length = -1f;
		int   nearest_corner = -1;
		for (int i = 0; i < 4; i++)
		{
			// 無効なコーナーは計算はしない
			if (valid_dest[i] == false) 
			{
				continue;	
			}

			// -1は未設定を表すので便宜上使用する
			if ((target_length < 0f) || (dist_to_dest[i] < target_length))
			{
				target_length = dist_to_dest[i];
				nearest_corner = i;
			}
		}

		// 移動できる位置があるなら移動する
		if (nearest_corner >= 0)
		{
			return dest_pos[nearest_corner] ;
		}

		return Vector2.zero ;
	}

	/// <summary>
	/// Starts a GoDest walk to the best approach point beside a player and returns true; the caller
	/// sets NextState afterwards. It returns false for an empty slot or when the point is already
	/// within range. With the default range of 0 the distance test cannot fail.
	/// </summary>
	bool	GoToPlayer( int pl_idx, float range = 0.0f )
	{
		Player	pl = PlayerMan.inst.GetPlObj( pl_idx ) ;

		if ( !pl )
		{
			return false ;
		}

		//対象のプレイヤーの付近か確認する
		Vector2 v ;
		Vector2	next = GoToPlayer_DecideDestPos( pl.PlPos );

		v = next - (Vector2)PlPos;

		if ( v.magnitude < range)
		{
			return false ;
		}
		SetMoveDest( next ) ;

		// The walk animation comes from the dominant axis of MoveVel: horizontal gives Left,
		// otherwise the sign of y decides. It is mirrored when moving toward positive x.
		float	abs_x = Mathf.Abs( MoveVel.x ) ;
		float	abs_y = Mathf.Abs( MoveVel.y ) ;

		PlDirEnum	dir = PlDirEnum.Left ;
		if ( abs_x > abs_y )
		{
			dir = PlDirEnum.Left ;
		}
		else
		{
			if ( MoveVel.y > 0.0f )
			{
				dir = PlDirEnum.LeftDown ;
			}
			else
			{
				dir = PlDirEnum.LeftUp ;
			}
		}

		if ( MoveVel.x > 0.0f )
		{
			dir = MatchMisc.ReversePlayerDirLR( dir ) ;
		}

		int	idx = MatchData.AnmOfsTbl_3Dir[(int)dir] ;

		ReqRefereeAnm( AnmIDTbl_Walk[idx] ) ;

		TargetPlIdx		= pl_idx ;
		State			= RefeStateEnum.GoDest ;
		RefeCount		= 0 ;
		return	true ;
	}

	/// <summary>
	/// Walks toward an interfering player, offset by RefWrsPos2 for the player's area, and queues
	/// Disturbed so Start_HandlingDisturbing runs on arrival. Here positive y maps to LeftUp before
	/// mirroring.
	/// </summary>
	void	GoToPlayer_Disturbing( int pl_idx )
	{
		Player	pl = PlayerMan.inst.GetPlObj( pl_idx ) ;

		if ( pl == null )
		{
			return ;
		}

		AreaEnum	area = Ring.inst.GetColAreaInRhombus_AroundRing( pl.PlPos ) ;
		Vector2		v = pl.PlPos ;
		SetMoveDest( v + RefWrsPos2[(int)area] ) ;

		PlDirEnum	dir ;

		if ( Mathf.Abs(MoveVel.x ) > Mathf.Abs( MoveVel.y ) )
		{
			dir = PlDirEnum.Left ;
		}
		else
		{
			if ( MoveVel.y > 0.0f )
			{
				dir = PlDirEnum.LeftUp ;
			}
			else
			{
				dir = PlDirEnum.LeftDown ;
			}
		}

		if ( MoveVel.x > 0.0f )
		{
			dir = MatchMisc.ReversePlayerDirLR( dir ) ;
		}

		int	idx = MatchData.AnmOfsTbl_3Dir[(int)dir] ;

		ReqRefereeAnm( AnmIDTbl_Walk[idx] ) ;
		TargetPlIdx		= pl_idx ;
		State			= RefeStateEnum.GoDest ;
		RefeCount		= 0 ;
		NextState		= RefeStateEnum.Disturbed ;
	}

	/// <summary>
	/// Walks to the fixed out-count spot for the area around the player, taking the animation and
	/// facing from the area tables. The caller sets NextState.
	/// </summary>
	void	_GoOutCheckPoint( int pl_idx )
	{
		Player	pl = PlayerMan.inst.GetPlObj( pl_idx ) ;

		if ( pl == null )
		{
			return ;
		}

		AreaEnum	area = Ring.inst.GetColAreaInRhombus_AroundRing( pl.PlPos ) ;
		ReqRefereeAnm( OutCntAnmTbl[(int)area] ) ;
		SetMoveDest( RefPosTbl2[(int)area] ) ;
		PlDir			= OutCntWayTbl[(int)area] ;
		TargetPlIdx		= pl_idx ;
		State			= RefeStateEnum.GoDest ;
		RefeCount		= 0 ;
	}

	//リング外かリング内か調べ、ゾーンコードとして返す
	int	GetRefeArea( float x, float y )
	{
		// Splits the floor into three rows using thresholds a third of the way from
		// colData_AroundRing.y2 toward colData_InsideRing.y1 above and y4 below. The upper row is
		// 0, the middle 2 and the lower 4, plus 1 beyond colData_AroundRing.x2. Example: y below
		// the lower threshold with x past x2 gives 5.
		float	thld_y = Ring.inst.colData_AroundRing.y2 ;
		int		area = 0 ;

		if ( y < thld_y + Mathf.Abs(Ring.inst.colData_InsideRing.y1-thld_y)/3 )
		{
			if ( y < thld_y - Mathf.Abs(Ring.inst.colData_InsideRing.y4-thld_y)/3 )
			{
				area = 4 ;
			}
			else
			{
				area = 2 ;
			}
		}
		if ( x > Ring.inst.colData_AroundRing.x2 )
		{
			area++ ;
		}

		return area ;
	}

	/// <summary>
	/// Marks one player as lost and writes their result under the current matchResult; players
	/// without rights are ignored. Battle royal kinds record the kind of loss, while normal matches
	/// record both finishing moves and, under elimination, pass the rights to a partner.
	/// matchResult itself may be changed to Foul here when the finishing technique is shown as a
	/// foul, and callers that read it afterwards see that change.
	/// </summary>
	void	SentenceLose( int pl_idx )
	{
		bool	true_flg = true ;

		MatchSetting	ms = GlobalWork.inst.MatchSetting ;
		MatchMain		mm = MatchMain.inst;

		PlayerMatchResult	result = MatchEvaluation.inst.PlResult[pl_idx] ;

		Player	pl = PlayerMan.inst.GetPlObj( pl_idx ) ;

		if ( !pl )
		{
			return ;
		}

		if ( pl.CheckRight() == false )
		{
			return ;
		}

		pl.isLose = true ;		// 試合終了時の判定用フラグをセット

		//「誰が負けたか？」の情報を更新する
		LastLose = pl_idx;

		if ( ms.BattleRoyalKind != BattleRoyalKindEnum.Normal )
		{
			switch ( matchResult )
			{
				case MatchResultEnum.Foul :
					result.resultPosition = ResultPosition.Loser ;
					result.finishMove[0].Set_Others( OtherFinishMoveEnum.Lose_Foul ) ;
					break ;
				case MatchResultEnum.KO :
					result.resultPosition = ResultPosition.Loser ;
					result.finishMove[0].Set_Others( OtherFinishMoveEnum.Lose_KO ) ;
					break ;
				case MatchResultEnum.RingOut :
					result.resultPosition = ResultPosition.Loser ;
					result.finishMove[0].Set_Others( OtherFinishMoveEnum.Lose_RingOut ) ;
					break ;
				case MatchResultEnum.OverRope :
					result.resultPosition = ResultPosition.Loser ;
					result.finishMove[0].Set_Others( OtherFinishMoveEnum.Lose_OverTheTopRope ) ;
					break ;
				case MatchResultEnum.TimeOutDraw :
					result.resultPosition = ResultPosition.Draw ;
					break ;
				default :
					// The default case covers pins, give-ups and other finishes: it records the
					// finishing move and who scored it.
					result.finishMove[0].Set( pl.finishMove_Def[0] ) ;
					result.beatPlIdx		= pl.finishPlIdx ;
					result.beatWrestlerID	= pl.finishWewstlerID ;

					Player fPl = PlayerMan.inst.GetPlObj( pl.finishPlIdx ) ;

					//フィニッシュがテクニックの場合、演出を見て、反則演出の時は反則に補正
					if(pl.finishMove_Def[0].category == FinishMoveCategoryEnum.Tec)
					{
						SkillData skl = fPl.GetSkillData_Equip( (SkillSlotEnum)pl.finishMove_Def[0].skillID, 0 ) ;

						result.dispType = skl.winningTechDispType ;

						//演出種別が反則なら
						if ( result.dispType == WinningTechDispType.Foul )
						{
							matchResult	= MatchResultEnum.Foul ;
						}
					}
					break ;
			}
		}
		else
		{
			result.finishMove[0].Set( pl.finishMove_Def[0] ) ;
			result.beatWrestlerID	= pl.finishWewstlerID ;
			result.beatPlIdx	= pl.finishPlIdx ;

			result.finishMove[1].Set( pl.finishMove_Def[1] ) ;

			Player	fPl = PlayerMan.inst.GetPlObj( pl.finishPlIdx ) ;

			//フィニッシュがテクニックの場合、演出を見て、反則演出の時は反則に補正
			if(pl.finishMove_Def[0].category == FinishMoveCategoryEnum.Tec)
			{
				SkillData skl = fPl.GetSkillData_Equip( (SkillSlotEnum)pl.finishMove_Def[0].skillID, 0 ) ;
				result.dispType = skl.winningTechDispType ;
				//演出種別が反則なら
				if ( result.dispType == WinningTechDispType.Foul )
				{
					matchResult	= MatchResultEnum.Foul ;
				}
			}


			//セカンドフィニッシュがテクニックの場合、演出を見て、キメwithで、キメwithは無しだった場合はキメに変更
			if(result.finishMove[1].category == FinishMoveCategoryEnum.Tec
			&& result.dispType == WinningTechDispType.WithPrevMove)
			{
				// When the first move is shown as going with the previous one and the second
				// finishing move also has that display type, the result is shown as a plain
				// finishing move instead.
				SkillData skl2 = fPl.GetSkillData_Equip( (SkillSlotEnum)result.finishMove[1].skillID, 0 ) ;
				//相手演出が得意技でwithなら
				if(skl2.winningTechDispType == WinningTechDispType.WithPrevMove)
				{
					//キメWithを無しに変更
					result.dispType = WinningTechDispType.FinishMove;
				}
			}

			// In a tornado elimination the loser just retires. Other eliminations pass the rights
			// to the first teammate between MyGroupPlIdx_Start and MyGroupPlIdx_End who has not
			// lost and is not a second or an intruder.
			if ( ms.isElimination )
			{
				// タッグ組んだら相棒が脱落したら敗者組が失格
				if(ms.isTornadoBattle)
				{
					pl.isSecond		|= true_flg ;
					pl.hasRight		= false ;
				}
				else
				{
					for ( int i = pl.MyGroupPlIdx_Start; i < pl.MyGroupPlIdx_End; i++ )
					{
						if ( i == pl_idx )
						{
							continue ;
						}

						Player	pl2 = PlayerMan.inst.GetPlObj( i ) ;

						if ( !pl2 )
						{
							continue ;
						}

						if ( pl2.isLose )
						{
							continue ;
						}

						if ( pl2.isSecond )
						{
							continue ;
						}

						if ( pl2.isIntruder )
						{
							continue ;
						}

						// pl_idxは負けて退場
						pl.isSecond	= true ;
						pl.hasRight	= false ;
						// タッグパートナーは勝ち残る
						pl2.hasRight	= true ;
						pl2.isTagPartnerStandby = false;
						pl2.isSallying			= false ;			// 出陣中判定
						pl2.isReadyToSally		= false ;			// 準備中判定
						// The partner keeps pad control if it has a pad (network control when
						// online) and gets AI otherwise. Any other group member on the same pad
						// port is switched to AI.
						if ( pl2.plCont_Pad != null )
						{
							if ( GlobalParam.flg_IsOnline )
								pl2.SetPlayerController( PlayerControllerKind.NetCom ) ;
							else
								pl2.SetPlayerController( PlayerControllerKind.Pad ) ;
						}
						else
						{
							pl2.SetPlayerController( PlayerControllerKind.AI ) ;
						}

						for ( int j = pl.MyGroupPlIdx_Start; j < pl.MyGroupPlIdx_End; j++ )
						{
							if ( j == i )
							{
								continue ;
							}

							Player	pl3 = PlayerMan.inst.GetPlObj( j ) ;

							if ( !pl3 )
							{
								continue ;
							}

							if ( pl2.plCont_Pad != null
							  && pl3.plCont_Pad != null
							  && pl2.plCont_Pad.port == pl3.plCont_Pad.port
							)
							{
								pl3.SetPlayerController( PlayerControllerKind.AI ) ;
							}
						}

						pl2.Start_ForceControl( ForceCtrlEnum.GoBackToRing ) ;
						break ;
					}
				}
			}
		}

		//試合終了条件を満たしているか確認する
		int		num  = 0 ;

		// Counts the players still in with rights. In battle royal kinds, with one or none left
		// the loser just stops, and otherwise it is sent out with LoseAndExit; none of this
		// happens once time is up.
		for ( int i = 0; i < 8; i++ )
		{
			Player pl2 = PlayerMan.inst.GetPlObj( i ) ;

			if ( !pl2 )
				continue ;

			if ( pl2.isLose )
				continue ;

			if ( pl2.CheckRight() == false )
				continue ;

			num++ ;
		}

		if ( ms.BattleRoyalKind == BattleRoyalKindEnum.BattleRoyal
		  || ms.BattleRoyalKind == BattleRoyalKindEnum.LoseOnRingOut
		  || ms.BattleRoyalKind == BattleRoyalKindEnum.RoyalRumble
		  || ms.BattleRoyalKind == BattleRoyalKindEnum.WinFirst )
		{
			if ( !mm.isTimeUp )
			{
				if ( num <= 1 )
				{
					pl.isLoseAndStop = true ;
				}
				else
				{
					pl.Req_ForceControl( ForceCtrlEnum.LoseAndExit ) ;
				}
			}
		}

		result.finishTime.Set( mm.matchTime ) ;
	}

//(OA-12-18)
	bool CheckCount29()
	{
		// True when the requested animation is one of the two listed skill IDs and has reached its
		// last form.
		if ( !isAnmBoot )
		{
			return false ;
		}

		if (    SkillID != 1109
			 && SkillID != 1113 )
		{
			return false ;
		}

		WrestlerAnmData wad = CurrentSkill.anmData[CurrentAnmIdx] ;

		if ( currentFormIdx < wad.formNum - 1 )
		{
			return false ;
		}

		return true;
	}

	/// <summary>
	/// Returns to R_FREE and clears RefeArea, so the Process_Walk call that follows chooses a new
	/// spot.
	/// </summary>
	void	SetFree()
	{
		State = RefeStateEnum.R_FREE ;
		RefeArea = -1 ;
		Process_Walk() ;
	}

	/// <summary>
	/// Only records the request; the skill data is loaded on the next UpdateRefereeAnm. It also
	/// clears FrameWait, isCount29 and every playback flag including the pause, so anything that
	/// must outlast a new request has to be set after this call.
	/// </summary>
	public void	ReqRefereeAnm( BasicSkillEnum an )
	{
		SkillID = (int)an ;

		FrameWait		= 0 ;
		isCount29		= false ;
		reqAnmInit		= true ;

		isReqAnmLoopEnd 	= false ;
		isAnmLooped 		= false ;
		isAnmPause			= false ;
		isAnmSync 			= false ;
		isCopiedOpponentDir	= false ;
		isAnmBoot			= false ;
		isAtkHitOff = false;
		isAttackHit = false ;
		isAttackHit2 = false ;
	}


	/// <summary>
	/// Advances the referee animation one frame unless paused. A pending request loads the skill
	/// and starts before its first form, and once the last form's frames run out the index wraps to
	/// -1 so the animation loops. When a form's frames are used up, the next form with a nonzero
	/// dispFrm is shown for that many frames and its centerPos moves the referee, mirrored in x for
	/// directions numbered 3 and up.
	/// </summary>
	public void	UpdateRefereeAnm()
	{
		if ( isAnmPause )
		{
			return ;
		}

		if ( reqAnmInit )
		{
			CurrentSkill = SkillDataMan.inst.GetSkillData_Standard( (BasicSkillEnum)SkillID );
			CurrentAnmIdx = 0;
			isAnmBoot = true;
			currentFormIdx = -1;
			anmType = CurrentSkill.anmType ;
			FormDispDuration = 0;

			WrestlerAnmData			wad		= CurrentSkill.anmData[CurrentAnmIdx] ;
			TerrainColType	= wad.terrainColType ;
			AnimeEnd		= wad.anmEndState ;
			reqAnmInit		= false;
		}

		WrestlerAnmData wrestlerAnmData = CurrentSkill.anmData[CurrentAnmIdx];
		if ( FormDispDuration <= 0  &&  (currentFormIdx >= wrestlerAnmData.formNum - 1) )
		{
			currentFormIdx = -1;
		}
		
		if(FormDispDuration == 0)
		{
			currentFormIdx++;
			FormDispInfo fdi = GetCurrentFormDispInfo() ;
			for ( ; ; )
			{
				if ( fdi.dispFrm != 0 )
				{
					break;
				}

				currentFormIdx++;
				fdi = GetCurrentFormDispInfo();
			}
			FormDispDuration = fdi.dispFrm;

			float x = fdi.centerPos.x ;
			// Form y offsets are negated to become floor y.
			float y = - fdi.centerPos.y ;

			if ( (int)PlDir >= 3 )
			{
				x = - x ;
			}

			PlPos.x += x ;
			PlPos.y += y ;
			
			FormRev = fdi.flags ;
			if ( fdi.seID != MatchSEEnum.NoUse )
			{
				MatchMisc.PlayRefereeSE( fdi.seID ) ;
			}
		}

		FormDispDuration--;
	}


	/// <summary>
	/// Returns null when either index lies outside its array, including the -1 form index used
	/// before the first form.
	/// </summary>
	public FormDispInfo GetCurrentFormDispInfo()
	{
		if ( CurrentAnmIdx < 0 || CurrentAnmIdx >= CurrentSkill.anmData.Length )
		{
			return null ;
		}

		WrestlerAnmData	wad = CurrentSkill.anmData[CurrentAnmIdx] ;

		if ( currentFormIdx < 0 || currentFormIdx >= wad.formDispList.Length )
		{
			return null ;
		}
		return wad.formDispList[currentFormIdx] ;
	}

	// レフェリー処理

	void	Process_Run()
	{
		if ( State != RefeStateEnum.R_RUN )
		{
			return ;
		}

		// Keeps the walk animation matched to the area. Ordinary walks take RefWayTbl's animation
		// and face Right in even areas and Left in odd ones, while Refe_Walk_S switches to SD_RUN
		// when moving further toward the side it is already on. SkillID is written directly, not
		// through ReqRefereeAnm.
		int	area = GetRefeArea( PlPos.x, PlPos.y ) ;

		if ( SkillID != (int)BasicSkillEnum.Refe_Walk_S )
		{
			if ( SkillID != (int)BasicSkillEnum.SD_RUN )
			{
				PlDir = PlDirEnum.Right ;
				if ( area % 2 != 0 )
				{
					PlDir = PlDirEnum.Left ;
				}
				SkillID = (int)RefWayTbl[area] ;
			}
		}
		else
		{
			if ( ( MoveVel.x > 0.0f && area % 2 != 0 )
			  || ( MoveVel.x < 0.0f && area % 2 == 0 ) )
			{
				SkillID = (int)BasicSkillEnum.SD_RUN ;
			}
		}

		PlPos.x += MoveVel.x ;
		PlPos.y += MoveVel.y ;

		// On arrival R_FREE is set, and Process_StandPose in the same call sees a change from
		// PrevState and starts the stand pose.
		if ( IsReachedDestination() )
		{
			State = RefeStateEnum.R_FREE ;
		}
	}

	/// <summary>
	/// Begins the pin count on arrival. It backs off if the pin no longer holds, and calls a break
	/// when rope checks are on and the pinned player is within 0.666667 of the ring edge. Otherwise
	/// it enters FallCount facing the player, with the first pin animation and a FallWaitCnt pause.
	/// </summary>
	void	Start_FallCount()
	{
		Player pl = PlayerMan.inst.GetPlObj( TargetPlIdx ) ;
		if ( !pl )
		{
			return ;
		}

		//許可されていなかったら、ここから離脱
		if ( pl.isPinfallDef == false )
		{
			SetFree() ;
			return ;
		}

		MatchSetting ms = GlobalWork.inst.MatchSetting ;
		if ( ms.isRopeCheck
			&& Ring.inst.TestCollision_OctagonEdge_InRing( 0.666667f, pl.PlPos ) )
		{
			// Rope break: the player's hold loop is told to end and its down time is cleared. The
			// referee plays the break call and goes free after it through R_NANM1.
			pl.animator.isReqAnmLoopEnd = true ;
			pl.SetDownTime( 0 ) ;

			State = RefeStateEnum.R_NANM1 ;
			PlDir = DecideRefereeDir( TargetPlIdx ) ;

			ReqRefereeAnm(
				RefAnmTbl[33+MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ) ;

			MatchSEPlayer.inst.PlayRefereeVoice( RefeVoiceEnum.Break ) ;

			return ;
		}

		//カウント開始
		State = RefeStateEnum.FallCount ;

		PlDir = DecideRefereeDir( TargetPlIdx ) ;
		ReqRefereeAnm( AnmIDTbl_FallCount[MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ) ;
		FrameWait = FallWaitCnt[RefePrm.fallCount] ;
	}

	/// <summary>
	/// Starts a give-up check on arrival. It uses the same pin-held and rope-break tests as
	/// Start_FallCount, then plays the check start animation at base 35.
	/// </summary>
	void	Start_SubmissionCheck()
	{
		MatchSetting	ms = GlobalWork.inst.MatchSetting ;
		Player			pl = PlayerMan.inst.GetPlObj( TargetPlIdx ) ;

		if ( !pl )
		{
			return ;
		}

		if ( pl.isSubmissionDef == false )
		{
			SetFree() ;
			return ;
		}

		if ( ms.isRopeCheck
			&& Ring.inst.TestCollision_OctagonEdge_InRing( 0.666667f, pl.PlPos ) )
		{
			pl.animator.isReqAnmLoopEnd = true ;
			pl.SetDownTime( 0 ) ;

			State = RefeStateEnum.R_NANM1 ;
			PlDir = DecideRefereeDir( TargetPlIdx ) ;

			ReqRefereeAnm(
				RefAnmTbl[33+MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ) ;

			MatchSEPlayer.inst.PlayRefereeVoice( RefeVoiceEnum.Break ) ;

			//ロープ掴み状態にしてから割る処理
			if(MatchMisc.GetParamRate(pl.HP_Neck) < 12.5f ||
				 MatchMisc.GetParamRate(pl.HP_Arm) < 12.5f ||
					 MatchMisc.GetParamRate(pl.HP_Waist) < 12.5f ||
						MatchMisc.GetParamRate(pl.HP_Leg) < 12.5f)
			{
				// An extra crowd reaction plays on a rope break when any body part's GetParamRate
				// value is under 12.5.
				Audience.inst.PlayLoopCheerVoice(2,false);
				//ロープを掴みながら呼び掛ける
				Audience.inst.PlayCheerVoice(CheerVoiceEnum.ODOROKI_L,2);
			}
			return ;
		}

		//ギブアップ確認開始
		State = RefeStateEnum.CheckSubmission ;

		PlDir = DecideRefereeDir( TargetPlIdx ) ;

		ReqRefereeAnm(
			RefAnmTbl[35+MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ) ;
	}

	/// <summary>
	/// Judges an active give-up check each frame. An interferer is dealt with at once, without the
	/// roll used by pin and foul counts. A player who wants to give up ends the match with the
	/// EndCallTblG call.
	/// </summary>
	void	Process_SubmissionCheck()
	{
		Player	pl = PlayerMan.inst.GetPlObj( TargetPlIdx ) ;

		if ( !pl )
		{
			return ;
		}

		//ギブアップ確認以外では呼ばない
		if ( State != RefeStateEnum.CheckSubmission )
		{
			return ;
		}

		//許可されていなかったら、ここから離脱
		if ( pl.isSubmissionDef == false )
		{
			ResetAllDisturbingCheckFlag();
			SetFree() ;
			return ;
		}

		int	iPlayer = PlayerMan.inst.GetDisturbingPlayer() ;
		if ( iPlayer >= 0 )
		{
			// SetFree runs first, so the walk toward the interferer replaces the free state.
			ResetAllDisturbingCheckFlag();
			SetFree() ;
			// 妨害者に対応
			GoToPlayer_Disturbing( iPlayer ) ;
			return ;
		}

		//ギブアップしたいのなら
		if ( pl.isWannaGiveUp )
		{
			ReqRefereeAnm( EndCallTblG[(int)PlDir] ) ;
			PlDir = PlDirEnum.Left ;
			State = RefeStateEnum.DeclareVictory ;
			matchResult = MatchResultEnum.GiveUp ;
			SentenceLose( TargetPlIdx ) ;
			Audience.inst.PlayLoopCheerVoice(2,false);
			if(plIdx_FirstWiner == -1)
			{
				plIdx_FirstWiner = pl.TargetPlIdx;
				plIdx_FirstLoser = TargetPlIdx;
			}

			ResetAllDisturbingCheckFlag();
		}
	}

	/// <summary>
	/// On reaching an interferer, the referee faces them mirrored left-right and plays
	/// ComplaintHandling_2 for downward directions or ComplaintHandling_1 otherwise. disturbedCnt
	/// then holds the referee there, and the interferer's current animation is restarted at step 1
	/// with disturbingStep set to 1.
	/// </summary>
	void	Start_HandlingDisturbing()
	{
		Player	pl = PlayerMan.inst.GetPlObj( TargetPlIdx ) ;

		if ( !pl )
		{
			return ;
		}

		//対処状態へとレフェリーを変更する
		State = RefeStateEnum.Disturbed ;

		//プレイヤーの方向に対処動作を向ける
		PlDir = DecideRefereeDir( TargetPlIdx ) ;
		PlDir = MatchMisc.ReversePlayerDirLR( PlDir ) ;

		//対処モーションを選ぶ
		BasicSkillEnum	refAnm
			= BasicSkillEnum.ComplaintHandling_1 ;

		if ( PlDir == PlDirEnum.LeftDown || PlDir == PlDirEnum.RightDown )
		{
			refAnm = BasicSkillEnum.ComplaintHandling_2 ;
		}

		ReqRefereeAnm( refAnm ) ;

		//対処処理中は、レフェリーの動きを止める
		disturbedCnt = DisturbedTime[RefePrm.interfereTime] ;

		//妨害プレイヤーが妨害姿勢になったら横並びの時で一瞬妨害状態が終わってしまうので
		//ここで解除する
		pl.animator.ReqBasicAnm( pl.animator.BasicSkillID, false,-1 ) ;
		pl.animator.StartAnm(1) ;
		pl.disturbingStep	= 1 ;

		//暴言発生！
		MatchSEPlayer.inst.PlayRefereeVoice(RefeVoiceEnum.InferenceB_A
		+MatchRandom.Range(0,3));
	}


	/// <summary>
	/// Steps along MoveVel while in GoDest, and hands over to Process_ArrivedDestination once
	/// IsReachedDestination reports arrival.
	/// </summary>
	void	Process_MoveToDestination()
	{
		if ( State != RefeStateEnum.GoDest )
		{
			return ;
		}

		PlPos.x += MoveVel.x ;
		PlPos.y += MoveVel.y ;

		if ( IsReachedDestination() )
		{
			Process_ArrivedDestination() ;
		}
	}
	/// <summary>
	/// Starts the job queued in NextState once the walk ends; an empty target slot does nothing.
	/// Foul, out and down counts use the count-start animations at base 12 and load their pause,
	/// while KO checks use base 47 and are judged by FinishCheck.
	/// </summary>
	public void Process_ArrivedDestination()
	{
		Player			pl				= PlayerMan.inst.GetPlObj( TargetPlIdx ) ;
		
		if (pl==null)
		{
			return;
		}

		switch ( NextState )
		{
		case RefeStateEnum.FallCount :
			{
				//フォールカウントモードに設定
				Start_FallCount() ;
			}
			break;

		case RefeStateEnum.CheckSubmission :
			{
				//サブミッションカウントモードに設定
				Start_SubmissionCheck() ;
			}
			break ;

		case RefeStateEnum.FoulCount_Normal : 
		case RefeStateEnum.FoulCount_Weapon : 
			{
				//通常の反則
				State = RefeStateEnum.FoulCount_Normal ;
				//凶器に入ってるなら変更
				if(NextState == RefeStateEnum.FoulCount_Weapon)
				{
					State = RefeStateEnum.FoulCount_Weapon ;
				}

				PlDir = DecideRefereeDir( TargetPlIdx ) ;
				ReqRefereeAnm( RefAnmTbl[12+MatchData.AnmOfsTbl_3Dir[(int)PlDir]] ) ;
				FrameWait = FoulWaitCnt[RefePrm.foulCount] ;
			}
			break;

		case RefeStateEnum.OutOfRingCount :
			{
				//アウトカウントモードに設定
				State = RefeStateEnum.OutOfRingCount ;
				// The out count keeps the facing already set by _GoOutCheckPoint.
				ReqRefereeAnm( RefAnmTbl[12+MatchData.AnmOfsTbl_3Dir[(int)PlDir]] ) ;
				FrameWait = OutWaitCnt[RefePrm.outCount] ;
			}
			break ;

		case RefeStateEnum.FoulCount_CornerPost :
			{
				//滞在反則
				State = RefeStateEnum.FoulCount_CornerPost ;
				ReqRefereeAnm( RefAnmTbl[12+MatchData.AnmOfsTbl_3Dir[(int)PlDir]] ) ;
				FrameWait = FoulWaitCnt[RefePrm.foulCount] ;
			}
			break;

		case RefeStateEnum.R_KOCHECK :
			{
				//空きカウントに設定
				State = RefeStateEnum.R_KOCHECK ;
				// Outside the ring the referee keeps the facing set by _GoOutCheckPoint.
				if ( pl.Zone == 0 )
				{
					//リング上ならプレイヤーの方向に
					PlDir		= DecideRefereeDir( TargetPlIdx ) ;
				}
				ReqRefereeAnm( RefAnmTbl[47+MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ) ;
			}
			break ;

		case RefeStateEnum.DownCount :
			{
				//カウントモードに設定
				State		= RefeStateEnum.DownCount ;
				PlDir		= DecideRefereeDir( TargetPlIdx ) ;
				ReqRefereeAnm( RefAnmTbl[12+MatchData.AnmOfsTbl_3Dir[(int)PlDir]] ) ;
				FrameWait	= KOCNTTIME ;
			}
			break ;

		case RefeStateEnum.R_TKOCHECK :
			{
				//滅多殴りカウントに設定
				State = RefeStateEnum.R_TKOCHECK ;
				PlDir = DecideRefereeDir( TargetPlIdx ) ;
				ReqRefereeAnm( RefAnmTbl[47+MatchData.AnmOfsTbl_2Dir[(int)PlDir]] ) ;
			}
			break ;

		case RefeStateEnum.Disturbed :
			Start_HandlingDisturbing() ;
			break ;
		}
	}

	/// <summary>
	/// Looks for something to referee only while State is at most R_RUN and the match and round are
	/// still going. The first player whose check starts a job ends the scan, so lower slots take
	/// priority.
	/// </summary>
	void	CheckStartRefereeing()
	{
		MatchMain mm		= MatchMain.inst;

		if ( (int)State > (int)RefeStateEnum.R_RUN )
		{
			return ;
		}

		if (mm.isMatchEnd == true)
		{
			return ;
		}

		if ( mm.isRoundEnd == true )
		{
			return ;
		}

		for ( int i = 0; i < 8; i++ )
		{
			Player pl = PlayerMan.inst.GetPlObj( i ) ;

			if ( !pl )
			{
				continue ;
			}

			if ( pl.isSleep )
			{
				continue ;
			}

			if ( CheckStartRefereeing( i ) )
			{
				break ;
			}
		}
	}

	/// <summary>
	/// Tries one player against a fixed priority: interference, out count, corner-post foul, KO
	/// check, foul, weapon foul, pin, submission, then down and TKO counts. Intruders are skipped
	/// first, and players without rights can only trigger interference. Returns true once a walk
	/// toward a job has started.
	/// </summary>
	bool	CheckStartRefereeing( int pl_idx )
	{
		Player pl = PlayerMan.inst.GetPlObj( pl_idx ) ;

		if ( !pl )
		{
			return false ;
		}

		if ( pl.isIntruder )
		{
			return false ;
		}

		Player	tarpl = PlayerMan.inst.GetPlObj( pl.TargetPlIdx ) ;

		MatchSetting	ms = GlobalWork.inst.MatchSetting ;

		//妨害選手が、妨害場所にいる
		if ( pl.State == PlStateEnum.DisturbingReferee )
		{
			GoToPlayer_Disturbing( pl_idx ) ;
			return true ;
		}

		if ( pl.CheckRight() == false )
		{
			return false ;
		}
		//アウターカウント
		if ( pl.IsTargetOfOutCount() == true && ms.isOutOfRingCount  )
		{
			_GoOutCheckPoint( pl_idx ) ;
			NextState	= RefeStateEnum.OutOfRingCount ;
			return true ;
		}

		//滞在反則開始
		if ( pl.State == PlStateEnum.OnCornerPost
		  || pl.State == PlStateEnum.S_POST_PFM
		  || pl.State == PlStateEnum.S_GO_PFRM 
		  || pl.State == PlStateEnum.S_GO_POST2)
		{
			if ( ms.isFoulCount )
			{
				// The corner-post spot comes from the post index, plus 4 when the referee stands
				// in an odd area, mapped through Ps2CpTbl.
				int	area = (int)pl.PostPos ;		// プレイヤーのポスト位置

				if ( GetRefeArea( PlPos.x, PlPos.y ) % 2 != 0 )
				{
					area += 4 ;
				}
				area = Ps2CpTbl[area] ;

				ReqRefereeAnm( FlCntAnmTbl[area] ) ;
				SetMoveDest( RefPosTbl3[area] ) ;
				PlDir			= FlCntWayTbl[area] ;
				TargetPlIdx		= pl_idx ;
				State			= RefeStateEnum.GoDest ;
				NextState		= RefeStateEnum.FoulCount_CornerPost ;
				RefeCount		= 0 ;
				return true ;
			}
		}

		//本部判定KO
		if (pl.isKO == true)
		{
			// For a KO-flagged player who is down, this block settles the check for that player.
			// In the ring the referee walks over; outside the ring it does so only when
			// out-of-ring counts are off, and otherwise returns false.
			if (pl.State == PlStateEnum.Down_FaceUp
			 || pl.State == PlStateEnum.Down_FaceDown)
			{

			//対象の空きチェック
			if ( pl.Zone == 0 )					// リング上
			{
				//ちょっと移動してからカウントに入る
				GoToPlayer( pl_idx ) ;
				NextState = RefeStateEnum.R_KOCHECK ;
				return true ;
			}
			else								// リング外
			{
				//リング外なら、近くに移動していないのでプレイヤーのいる場所まで移動
				//アウトカウントに引っかからない時だけ
				if ( !ms.isOutOfRingCount )
				{
					_GoOutCheckPoint( pl_idx ) ;
					NextState = RefeStateEnum.R_KOCHECK ;
					return true ;
				}
			}

			return false ;
			}
		}

		//反則カウント開始
		if ( ms.isFoulCount && pl.isFoul && pl.Zone == 0 )
		{
			GoToPlayer( pl_idx ) ;
			NextState		= RefeStateEnum.FoulCount_Normal ;
			return true ;
		}

		//凶器反則
		if ( ms.isFoulCount && pl.weaponIdx >= 0 && pl.Zone == 0 )
		{
			GoToPlayer( pl_idx ) ;
			NextState		= RefeStateEnum.FoulCount_Weapon ;
			return true ;
		}

		// Pins and submissions need the opponent in pl.TargetPlIdx to exist, hold rights and not
		// be an intruder, and the victory condition must allow that kind of finish.
		if ( !tarpl )
		{
			return false ;
		}

		if ( tarpl.CheckRight() == false )
		{
			return false ;
		}

		if ( tarpl.isIntruder )
		{
			return false ;
		}

		//カウント開始
		if ( pl.isPinfallDef
		 && pl.Zone == ZoneEnum.InRing 
		 && (ms.VictoryCondition != VictoryConditionEnum.OnlyGiveUp
			&& ms.VictoryCondition != VictoryConditionEnum.OnlyEscape))
		{
			GoToPlayer( pl_idx ) ;
			NextState	= RefeStateEnum.FallCount ;
			return true ;
		}

		//サブミッションカウント
		if (tarpl && pl.isSubmissionDef && pl.Zone == ZoneEnum.InRing
			&& (ms.VictoryCondition != VictoryConditionEnum.OnlyFall
			&& ms.VictoryCondition != VictoryConditionEnum.OnlyEscape))
		{
			// A submission is not checked while its opponent is fouling and foul counts are on.
			if ( !tarpl.isFoul || !ms.isFoulCount )
			{
				GoToPlayer( pl_idx ) ;
				NextState	= RefeStateEnum.CheckSubmission ;
				return true ;
			}
		}

		//滅多殴りカウント開始判定
		bool	flg = false ;			// 滅多殴りにするかしないか

		// Down and TKO counts apply when the player is down in the ring against an in-ring
		// opponent and a rule matches. Under the 10-count rule that means HP of at most 2047, a
		// last hit over 2560 and an opponent in a controllable state; under the S1 rule, an S1
		// move was received with damage.
		if ( ms.isS1Rule || ms.is10CountKO )
		{
			if ( pl.Zone == ZoneEnum.InRing && tarpl.Zone == ZoneEnum.InRing )
			{
				if ( pl.State == PlStateEnum.Down_FaceUp
				  || pl.State == PlStateEnum.Down_FaceDown )
				{
					PlayerStatusData	psd = PlayerStatusDataMan.GetPlayerStatusData( tarpl.State ) ;

					// 10カウントKOルール
					// HP残量≦2047
					// 最終被弾ダメージ＞2560
					// かつ反撃可能姿勢でK.O.カウントなら滅多撃ち
					if ( ms.is10CountKO )
					{
						if ( pl.HP <= 2047.0f && psd.controllable == true )
						{
							if ( pl.KoLastDamage > 2560.0f )
							{
								flg = true ;
							}
						}
					}

					// エス・ワンルール開始条件
					// 最終被弾ダメージ＞0
					// かつエス・ワン技を受けていたら滅多撃ち
					if ( ms.isS1Rule )
					{
						if ( pl.isS1MoveRecieved && pl.KoLastDamage > 0.0f )
						{
							flg = true ;
						}
					}
				}
			}
		}

		if ( flg )
		{
			pl.TKO_Count++ ;

			// Each qualifying knockdown adds 1 to TKO_Count. Reaching a nonzero TKOCount leads to
			// the TKO check with a long down time, so with TKOCount 3 the third knockdown does it;
			// earlier knockdowns start a down count.
			if ( pl.TKO_Count >= ms.TKOCount && ms.TKOCount != 0 )
			{
				NextState = RefeStateEnum.R_TKOCHECK ;
				pl.SetDownTime( 32767 ) ;
			}
			else
			{
				NextState = RefeStateEnum.DownCount ;
				pl.isKOCount = true ;
			}
			GoToPlayer( pl_idx ) ;
			// The opponent is sent to a neutral corner. NtCornerSize is 1 when the downed player
			// lies in an upper triangle area, and 0 otherwise.
			tarpl.Start_ForceControl( ForceCtrlEnum.GoToNeutralCorner ) ;

			AreaEnum area = Ring.inst.GetColAreaInRhombus_AroundRing( pl.PlPos) ;

			if ( MatchMisc.IsArea_UpperTriangles( area ) == true )
			{
				tarpl.NtCornerSize = 1 ;
			}
			else
			{
				tarpl.NtCornerSize = 0 ;
			}

			return true ;
		}

		return false ;
	}

	/// <summary>
	/// Sets off the barbed-wire explosion once, when the match minute equals a nonzero
	/// ExplosionTime. Every awake player loses all HP, has SP capped at 12288, bleeds and plays the
	/// explosion animation, and those whose HP plus SP was under 16384 are flagged KO. Two or more
	/// such KOs end the match as a KO draw; otherwise the referee is knocked down instead.
	/// </summary>
	public void	CheckExplosion()
	{
		if ( isExploded )
		{
			return ;
		}

		MatchSetting	ms = GlobalWork.inst.MatchSetting ;
		VenueSetting	venueSetting = Ring.inst.venueSetting ;
		MatchMain mm = MatchMain.inst;

		if ( venueSetting.ringKind != RingKind.BarbedWire )
		{
			return ;
		}

		if ( ms.ExplosionTime == 0 )
		{
			return ;
		}

		if ( ms.ExplosionTime != mm.matchTime.min )
		{
			return ;
		}

		//爆発演出再生
		MatchEffect.inst.Play_AllBarbedWireExplosion() ;

		Wrapper.Gen_SE_Call( MatchSEEnum.BAKUDAN ) ;

		isExploded = true ;

		MatchEvaluation.inst.isExploded	= true ;

		int		num = 0 ;

		for ( int i = 0; i < 8; i++ )
		{
			Player	pl = PlayerMan.inst.GetPlObj( i ) ;

			if ( !pl )
			{
				continue ;
			}

			if ( pl.isSleep )
			{
				continue ;
			}

			// Example: HP 8000 plus SP 9000 is 17000, so that player takes the blast without being
			// flagged KO.
			if ( pl.HP + pl.SP < 16384.0f )
			{
				pl.isKO		= true ;
				num++ ;
			}

			pl.SetHP( 0.0f ) ;

			if ( pl.SP > 12288.0f )
			{
				pl.SetSP( 12288.0f ) ;
			}
			pl.Bleeding() ;
			pl.SetDownTime( 0xff ) ;
			pl.ChangeState( PlStateEnum.NormalAnm ) ;

			FormDispInfo	fdi = GetCurrentFormDispInfo() ;

			// The flip reads dir_LR from the referee's own current form.
			if ( fdi.dir_LR == 1 )
			{
				pl.PlDir = MatchMisc.ReversePlayerDirLR( pl.PlDir ) ;
			}
			pl.animator.ReqBasicAnm(
				BasicSkillEnum.Explosion+MatchData.AnmOfsTbl_3Dir[(int)pl.PlDir], false,-1 ) ;
		}

		if ( num >= 2 )
		{
			ReqRefereeAnm( BasicSkillEnum.Refe_Exploded ) ;
			isTwoDownWithExplosion	= true ;
			State			= RefeStateEnum.R_ENDANM3 ;
			matchResult		= MatchResultEnum.KODraw ;
			// isTimeUp is set before the SentenceLose calls, so in battle royal kinds those calls
			// skip the stop or exit handling.
			mm.isTimeUp				= true ;

			for ( int i = 0; i < 8; i++ )
			{
				Player	pl = PlayerMan.inst.GetPlObj( i ) ;

				if ( !pl )
				{
					continue ;
				}

				if ( pl.isSleep )
				{
					continue ;
				}

				SentenceLose( i ) ;
				MatchEvaluation.inst.PlResult[i].finishTime.Set( mm.matchTime ) ;
				pl.isKO = true;
			}
		}
		else
		{
			//爆発で吹き飛ばされるのはレフリー
			mRefereeClash() ;
		}
	}

	/// <summary>
	/// Counts calls while the match is running. At 4096 the crowd boos and loses tension, and
	/// subtracting 128 makes the counter reach 4096 again after another 128 calls.
	/// </summary>
	public void	Process_Booing()
	{
		MatchMain mm = MatchMain.inst;

		if ( mm.isMatchEnd == true )
		{
			return ;
		}

		mm.BooingCnt++ ;

		if ( mm.BooingCnt == 4096 )
		{
			//観客ブーイング
			Audience.inst.PlayCheerVoice( CheerVoiceEnum.BOOING,0 ) ;

			mm.BooingCnt-=128 ;

			//観客テンション下げ
			Audience.inst.TensionDown() ;
		}
	}

	/// <summary>
	/// Ends an escape match when at most one team still has someone inside. Teams are counted once
	/// each through group_chk by pl.Group, and plIdx ends as the last slot still inside; if
	/// everyone escaped, mm.lastEscapePlIdx wins. Example: with only slots 0 and 1 of group 0
	/// inside, num is 1 and slot 1 is passed on.
	/// </summary>
	public void	CheckMatchEnd_EscapedFromCage()
	{
		MatchMain		mm = MatchMain.inst;
		int		num = 0 ;
		int		plIdx	= 0 ;

		for ( int i = 0; i < 256; i++ )
		{
			group_chk[i] = false ;
		}

		for ( int i = 0; i < 8; i++ )
		{
			Player	pl = PlayerMan.inst.GetPlObj( i ) ;

			if ( !pl )
			{
				continue ;
			}

			if ( pl.isSleep )
			{
				continue ;
			}

			if ( pl.isEscapedFromCage == false )
			{
				plIdx	= i ;

				if ( group_chk[pl.Group] == false )
				{
					num++ ;
				}
				group_chk[pl.Group]	= true ;
			}
		}

		//エスケープ可能者が不在だったら、一番最後のエスケープ者の勝ちにして
		//ここから試合終了に突入
		if ( num == 0 )
		{
			plIdx	= mm.lastEscapePlIdx ;
			num		= 1 ;
		}

		if ( num >= 2 )
		{
			return ;
		}

		Player	pl2 = PlayerMan.inst.GetPlObj( plIdx ) ;

		if ( pl2 == null )
		{
			return ;
		}

		Audience.inst.SetBaseCheerLevel( 4 ) ;
		Audience.inst.PlayLoopCheerVoice( 4,true ) ;
		Audience.inst.PlayCheerVoice( CheerVoiceEnum.ODOROKI_D,4 ) ;
		Announcer.inst.PlayGong_MatchEnd() ;

		//脱出成功処理
		mm.ProcessMatchEnd_EscapedFromCage( plIdx ) ;
	}


	/// <summary>
	/// Ends a battle royal when at most one player with rights has not lost, and passes the last
	/// such slot as the winner. Under WinFirst, a recorded first winner ends the match at once even
	/// with others still in.
	/// </summary>
	public void	CheckMatchEnd_BattleRoyal()
	{
		MatchMain		mm = MatchMain.inst;
		MatchSetting	ms = GlobalWork.inst.MatchSetting ;

		//残りチーム判定
		int		plIdx = 0,
				remainNum = 0 ;

		for ( int i = 0; i < 8; i++ )
		{
			Player	pl = PlayerMan.inst.GetPlObj( i ) ;

			if ( !pl )
			{
				continue ;
			}

			if ( pl.isLose )
			{
				continue ;
			}

			if ( pl.CheckRight() == false )
			{
				continue ;
			}

			remainNum++ ;
			plIdx = i ;
		}


		// 「先に抜けたやつの勝ち」モードでは、先に脱落表示になった選手が
		// 最後の１人までフォールしなかった場合に勝者を脱落してない状態にするため処理追加。
		if (    ms.BattleRoyalKind == BattleRoyalKindEnum.WinFirst
			 && plIdx_FirstWiner != -1
			 && remainNum > 1)
		{
			remainNum = 1 ;
			plIdx = plIdx_FirstWiner ;
		}




		//残りが1人以下になっていたら、以降の処理を実行
		if ( remainNum >= 2 )
		{
			return ;
		}

		Player	plw = PlayerMan.inst.GetPlObj( plIdx ) ;

		if ( plw == null )
		{
			return ;
		}

		mm.SetAfterMatchBGM( plIdx ) ;

		Audience.inst.SetBaseCheerLevel( 4 ) ;
		Audience.inst.PlayLoopCheerVoice( 4,true ) ;
		Audience.inst.PlayCheerVoice( CheerVoiceEnum.ODOROKI_D,4 ) ;


		MatchMain.inst.ProcessMatchEnd_BattleRoyal( matchResult, plIdx, plIdx_FirstWiner,plIdx_FirstLoser) ;
	}
	/// <summary>
	/// With elimination, the match ends when either half of the slots (0 to 3 or 4 to 7) has no
	/// awake, non-intruding player with rights, and LastLose is the deciding loser. Without
	/// elimination, the first awake slot that has lost decides. The value 8 means no end yet, and
	/// the winner is read from the loser's recorded beatPlIdx.
	/// </summary>
	public void	CheckMatchEnd_Tornado()
	{
		MatchMain		mm = MatchMain.inst;
		MatchSetting	ms = GlobalWork.inst.MatchSetting ;


		// エリミネーション方式の場合、どちらかの陣営の権利保持者が全滅したら試合終了条件満たす。
		// それ以外の場合は誰か1人でも負けたら条件満たす。
		int		plIdx = 0 ;

		if ( ms.isElimination )
		{
			int		remainLeftTeam = 0 ;
			for ( int i = 0; i < 4; i++ )
			{
				Player	pl = PlayerMan.inst.GetPlObj( i ) ;

				if ( !pl )
					continue ;

				if ( pl.isSleep )
					continue ;

				if ( pl.isIntruder )
					continue ;

				if ( pl.hasRight )
					remainLeftTeam++ ;
			}
			int		remainRightTeam = 0 ;
			for ( int i = 4; i < 8; i++ )
			{
				Player	pl = PlayerMan.inst.GetPlObj( i ) ;

				if ( !pl )
					continue ;

				if ( pl.isSleep )
					continue ;

				if ( pl.isIntruder )
					continue ;

				if ( pl.hasRight )
					remainRightTeam++ ;
			}

			if ( remainLeftTeam == 0 || remainRightTeam == 0 )
			{
				plIdx = LastLose ;
			}
			else
			{
				plIdx = 8 ;
			}
		}
		else
		{
			plIdx = 0 ;
			for ( ; plIdx < 8; plIdx++ )
			{
				Player	pl = PlayerMan.inst.GetPlObj( plIdx ) ;

				if ( pl == null )
					continue ;

				if ( pl.isSleep )
					continue ;

				if ( pl.isLose )
				{
					break;
				}
			}
		}

		//試合終了条件満たしてなかったら戻る
		if ( plIdx == 8 )
		{
			return ;
		}

		Player pl2 = PlayerMan.inst.GetPlObj( plIdx ) ;


		if ( !pl2 )
		{
			return ;
		}

		//勝者決定
		PlayerMatchResult result = MatchEvaluation.inst.PlResult[plIdx] ;
		int		beatPlIdx = result.beatPlIdx ;

		Audience.inst.SetBaseCheerLevel( 4 ) ;
		Audience.inst.PlayLoopCheerVoice( 4,true ) ;
		Audience.inst.PlayCheerVoice( CheerVoiceEnum.ODOROKI_D,4 ) ;


		mm.ProcessMatchEnd_Tornado( matchResult , beatPlIdx , plIdx ) ;
	}

	/// <summary>
	/// Gives the win to the lowest awake slot that still has rights; nothing happens when there is
	/// no such slot.
	/// </summary>
	public void	ProcesskMatchEnd_Normal()
	{
		MatchMain		mm = MatchMain.inst;

		//残りプレイヤー判定
		int		plIdx = -1 ;

		for ( int i = 0; i < 8; i++ )
		{
			Player	pl2 = PlayerMan.inst.GetPlObj( i ) ;

			if ( !pl2 )
				continue ;

			if ( pl2.isSleep )
				continue ;

			if ( pl2.CheckRight() )
			{
				plIdx = i ;
				break ;
			}
		}

		if ( plIdx < 0 )
		{
			return ;
		}

		mm.SetAfterMatchBGM( plIdx ) ;

		Audience.inst.SetBaseCheerLevel( 4 ) ;
		Audience.inst.PlayLoopCheerVoice( 4,true ) ;
		Audience.inst.PlayCheerVoice( CheerVoiceEnum.ODOROKI_D,4 ) ;


		MatchMain.inst.ProcessMatchEnd_Normal( matchResult, plIdx  ) ;
	}

	/// <summary>
	/// In a Royal Rumble, returns true while any awake player still has an appearance time other
	/// than -1, which holds off CheckMatchEnd.
	/// </summary>
	public bool CheckStandByWrestler()
	{
		MatchSetting	ms = GlobalWork.inst.MatchSetting ;
		if ( ms.BattleRoyalKind != BattleRoyalKindEnum.RoyalRumble )
		{
			return false ;
		}

		for ( int i = 0; i < 8; i++ )
		{
			Player pl = PlayerMan.inst.GetPlObj(i) ;

			if ( pl == null )
			{
				continue ;
			}

			if ( pl.isSleep )
			{
				continue ;
			}

			if ( pl.royalRambleAppearTime != -1 )
			{
				return true ;
			}
		}

		return false ;
	}

	/// <summary>
	/// Decides whether the match is over, after any waiting Royal Rumble entrants have appeared and
	/// only while neither the match nor the round has ended. No one left with rights is a draw.
	/// Otherwise battle royal kinds, escape-only matches and tornado battles use their own checks,
	/// and a normal match ends when one player remains.
	/// </summary>
	public void	CheckMatchEnd()
	{
		MatchMain mm = MatchMain.inst;

		if ( CheckStandByWrestler() )
		{
			return ;
		}
		//すでに試合終了に入っていたら処理しない

		if ( mm.isMatchEnd )
		{
			return ;
		}

		if ( mm.isRoundEnd )
		{
			return ;
		}

		MatchSetting	ms = GlobalWork.inst.MatchSetting ;

		int		remainNum = 0 ;

		//残りプレイヤー判定
		remainNum = PlayerMan.inst.GetWrestlerNum_HasRight() ;

		//引き分けの場合
		if ( remainNum == 0 )
		{
			mm.ProcessMatchEnd_Draw(isTwoDownWithExplosion);
		}
		else
		{
			//バトルロイヤル形式の場合は、残りプレイヤーが
			//1人になったら終了条件を満たす

			if ( ms.BattleRoyalKind != BattleRoyalKindEnum.Normal )
			{
				CheckMatchEnd_BattleRoyal() ;
				return ;
			}

			//エスケープのみの試合は脱出判定に入る
			if ( ms.VictoryCondition == VictoryConditionEnum.OnlyEscape )
			{
				CheckMatchEnd_EscapedFromCage() ;
				return;
			}

			if ( ms.isTornadoBattle )
			{
				CheckMatchEnd_Tornado() ;
				return ;
			}


			//通常の場合は残り1人になったら終り
			if ( remainNum == 1 )
			{
				ProcesskMatchEnd_Normal() ;
			}
		}
	}

	/// <summary>
	/// Sends players back to their places while no count or interference is running. Retired
	/// players (isSecond) go to standby once their sally or second time has run out. Waiting
	/// partners with no rights, no standby flag and no loss go back to the apron.
	/// </summary>
	void ReturnWrestlers()
	{
		//ダメージ演出中は戻し処理を入れない
		if ( State == RefeStateEnum.Disturbed )
		{
			return ;
		}

		if ( (int)State >= (int)RefeStateEnum.OutOfRingCount )
		{
			return ;
		}

		for ( int i = 0; i < 8; i++ )
		{
			Player		pl = PlayerMan.inst.GetPlObj( i ) ;

			if ( !pl )
				continue ;

			if ( pl.isSleep )
				continue ;

			//脱落プレイヤー
			if ( pl.isSecond )
			{
				if (    pl.sallyTime <= 0
					 && pl.Zone == ZoneEnum.InRing )
				{
					pl.Start_ForceControl( ForceCtrlEnum.SecondStanbdby ) ;
				}

				// 出陣クエストバージョン
				if (    pl.SecondCount <= 0
					 && pl.Zone != ZoneEnum.OutOfRing
					)
				{
					pl.Start_ForceControl( ForceCtrlEnum.SecondStanbdby ) ;
				}
			}
			else
			{
				// 乱入者はスルーする
				if ( pl.isIntruder )
					continue ;

				//待機プレイヤー
				if (    pl.sallyTime == 0
					 && !pl.hasRight
					 && !pl.isTagPartnerStandby
					 && !pl.isLose )				// カウントオーバー敗北でリングにすでにいない
				{
					pl.Start_ForceControl( ForceCtrlEnum.GoBackToApron ) ;
				}
			}
		}
	}

	/// <summary>
	/// In lumberjack matches, forces every awake player who has not lost and is neither a second
	/// nor an intruder back into the ring when they are outside it, on a runway or on the stage;
	/// the apron does not count.
	/// </summary>
	void ReturnWrestlers_Lumberjack()
	{
		MatchSetting	ms = GlobalWork.inst.MatchSetting ;
		if ( !ms.isLumberjack )
		{
			return ;
		}

		for ( int i = 0; i < 8; i++ )
		{
			Player pl = PlayerMan.inst.GetPlObj(i) ;

			if ( pl == null )
				continue ;

			if ( pl.isSleep )
			{
				continue ;
			}

			if ( pl.isLose )
			{
				continue ;
			}

			if ( pl.isSecond )
			{
				continue ;
			}

			// 乱入者はスルーする
			if ( pl.isIntruder )
				continue ;
			
			if (    pl.Zone == ZoneEnum.OutOfRing
				 || pl.Zone == ZoneEnum.HorizontalRunway
				 || pl.Zone == ZoneEnum.SlopeRunway
				 || pl.Zone == ZoneEnum.Stage
			    )
			{
				pl.Start_ForceControl( ForceCtrlEnum.GoBackToRing ) ;
			}
		}
	}

	/// <summary>
	/// Cycles the idle pose while free. A change of State since the start of the call restarts at
	/// R_STAND1 for 16 frames, facing the area's Zone2WayTbl direction, then moves to the next
	/// animation for 1800 frames. If that animation is STDUP1 it goes on to SDOWN1 for 1800 frames
	/// and then to the one after, which PostProcessAnimation holds. States numbered more than three
	/// past R_FREE skip all of this.
	/// </summary>
	void	Process_StandPose()
	{
		if ( (int)State > (int)RefeStateEnum.R_FREE+3 )
		{
			return ;
		}

		if ( State != PrevState )
		{
			PlDir			= Zone2WayTbl[RefeArea] ;
			standPoseTimer	= 16 ;
			State			= RefeStateEnum.R_STAND1 ;
			ReqRefereeAnm( RefAnmTbl[MatchData.AnmOfsTbl_3Dir[(int)PlDir]] ) ;
		}

		standPoseTimer-- ;

		if ( standPoseTimer <= 0 )
		{
			if ( State == RefeStateEnum.R_STAND1 )
			{
				ReqRefereeAnm( (BasicSkillEnum)(SkillID+1) ) ;
				State = RefeStateEnum.R_STAND2 ;
				standPoseTimer = 1800 ;
			}
			else if ( State == RefeStateEnum.R_STAND2
			       && SkillID == (int)BasicSkillEnum.STDUP1 )
			{
				ReqRefereeAnm( BasicSkillEnum.SDOWN1 ) ;
				State = RefeStateEnum.R_STAND3 ;
				standPoseTimer = 1800 ;
			}
			else if ( State == RefeStateEnum.R_STAND3 )
			{
				ReqRefereeAnm( (BasicSkillEnum)(SkillID+1) ) ;
				State = RefeStateEnum.R_STAND4 ;
			}
		}
	}

	/// <summary>
	/// Chooses render layers for the referee and its shadow from its position. Shadow height comes
	/// from Zone and can be overridden by the form's in-ring or out-of-ring flags. The position
	/// flags test |x|+|y| against diamond-shaped bounds, and in the ring zone only the front-half
	/// flag is kept.
	/// </summary>
	public void	AnalyzePlayerLayerPos( FormDispInfo form_info )
	{
		VenueSetting vSetting = Ring.inst.venueSetting;
		MatchMain mm = MatchMain.inst;

		if ( Zone == ZoneEnum.InRing
		 || Zone == ZoneEnum.Apron
		 || Zone == ZoneEnum.HorizontalRunway
		 || Zone == ZoneEnum.OnCornerPost
		 || Zone == ZoneEnum.InsideCage )
		{
			shadowZ = 1.0f ;
		}
		else
		if ( Zone == ZoneEnum.OnCageCornerTop
		  || Zone == ZoneEnum.OutsideCage )
		{
			shadowZ = 0.0f ;
		}
		else
		{
			shadowZ = PlPos.z ;
		}

		if( (form_info.flags & FormDispInfo.FormDispFlags.FormDispMode_InRing) != 0)
			shadowZ = 1.0f;
		
		if( (form_info.flags & FormDispInfo.FormDispFlags.FormDispMode_OutOfRing) != 0)
			shadowZ = 0.0f;
		
		if ( !mm ) return ;

		FormRen.ringPri = SpecialPriProcessEnum.None ;

		//各位置フラグ変数計算
		float	xabs = Mathf.Abs( PlPos.x ) ;		// X絶対値
		float	yabs = Mathf.Abs( PlPos.y ) ;		// Y絶対値

		FormRen.ResetAllPosFlags() ;

		// Example: at (3, 2) the sum is 5, which is past the ropes but not outside the ring.
		if ( xabs+yabs > 4.7499995f )					// オクタゴン内外
		{
			FormRen.pos_OutOfRope	= true ;
		}

		if ( xabs+yabs > 5.6666665f )				// ホール内外
		{
			FormRen.pos_OutOfRing	= true ;
		}

		if ( PlPos.y < 0.041666664f )				// リング前後
		{
			FormRen.pos_FrontHalfOfRing	= true ;
		}

		if ( Zone == ZoneEnum.InRing )
		{
			bool	val = FormRen.pos_FrontHalfOfRing ;
			FormRen.ResetAllPosFlags() ;
			FormRen.pos_FrontHalfOfRing	= val ;
		}

		if ( FormRen.ringPri == SpecialPriProcessEnum.ForceInRing )
		{
			//リング内に強制的に上げる
			FormRen.ringPri	= SpecialPriProcessEnum.None ;
			bool	val = FormRen.pos_FrontHalfOfRing ;
			FormRen.ResetAllPosFlags() ;
			FormRen.pos_FrontHalfOfRing	= val ;
		}

		if ( FormRen.ringPri == SpecialPriProcessEnum.ForceInApron )
		{
			//リング場外に強制的に上げる
			FormRen.ringPri	= SpecialPriProcessEnum.None ;
			bool	val = FormRen.pos_FrontHalfOfRing ;
			FormRen.ResetAllPosFlags() ;
			FormRen.pos_FrontHalfOfRing	= val ;

			FormRen.pos_OutOfRope	= true ;
		}

		if ( FormRen.ringPri == SpecialPriProcessEnum.ForceOutOfRing )
		{
			//リング外に強制的に上げる
			FormRen.ringPri = SpecialPriProcessEnum.None ;

			FormRen.pos_OutOfRope	= true ;
			FormRen.pos_OutOfRing	= true ;
		}

		// The front of a horizontal runway is the area with positive x and y where x dominates.
		if (       vSetting.runwayKind	== RunwayKindEnum.Horizontal
			 && PlPos.x > 0.0f && PlPos.y > 0.0f && yabs < xabs  )
		{
			FormRen.pos_FrontOfRunway	= true ;
		}


		//各変数の状態から判定するやつ
		if ( FormRen.pos_OutOfRope )
		{
			// Outside the ring, the front half gives FrontCorner, a horizontal runway gives Ring,
			// the front of that runway gives StageWall, and anything else BackAudienceSeats. Past
			// the ropes but inside the ring, the layer is FrontRope or Ring. Within the ropes it
			// is SideCorner or BackRope, with the shadow on Ring.
			if ( FormRen.pos_OutOfRing )
			{
				if ( FormRen.pos_FrontHalfOfRing )
				{
					FormRen.playerLayerLocation = LayerEnum.FrontCorner ;
				}
				else
				if ( Zone == ZoneEnum.HorizontalRunway )
				{
					FormRen.playerLayerLocation = LayerEnum.Ring ;
				}
				else
				if ( FormRen.pos_FrontOfRunway )
				{
					FormRen.playerLayerLocation = LayerEnum.StageWall ;
				}
				else
				{
					FormRen.playerLayerLocation = LayerEnum.BackAudienceSeats ;
				}

				//影のリング内外も切り替え
				if ( Zone == ZoneEnum.HorizontalRunway )
				{
					FormRen.shadowLayerLocation	= LayerEnum.Ring ;
				}
				else
				{
					//場外なら客席の直前にする
					FormRen.shadowLayerLocation = LayerEnum.BackAudienceSeats ;
				}
			}
			else
			{
				if ( FormRen.pos_FrontHalfOfRing )
				{
					FormRen.playerLayerLocation = LayerEnum.FrontRope ;
				}
				else
				{
					FormRen.playerLayerLocation = LayerEnum.Ring ;
				}

				//リング内なら影も下層におく
				if ( shadowZ == 0.0f )
				{
					//場外なら客席の直前にする
					FormRen.shadowLayerLocation = LayerEnum.BackAudienceSeats ;
				}
				else
				{
					FormRen.shadowLayerLocation = LayerEnum.Ring ;
				}
			}
			if ( FormRen.pos_FrontOfRunway
			  && FormRen.ringPri == SpecialPriProcessEnum.Type2 )
			{
				FormRen.ringPri = SpecialPriProcessEnum.Type2_FrontOfHorizontalRunway ;
			}
		}
		else
		{
			if ( FormRen.pos_FrontHalfOfRing )
			{
				FormRen.playerLayerLocation = LayerEnum.SideCorner ;
			}
			else
			{
				FormRen.playerLayerLocation = LayerEnum.BackRope ;
			}

			//リング内なら影も下層におく
			FormRen.shadowLayerLocation	= LayerEnum.Ring ;
		}

		FormRen.ApplyPartsLayer( Shadow ) ;
	}

	/// <summary>
	/// Draws the current form. It sets the layers, hands the form to FormRen, places the object
	/// with the shadow on the floor at shadowZ, and turns it to face the main camera, mirroring
	/// through the scale for Flip_H, for directions 3 and up, and for Flip_V.
	/// </summary>
	public void	UpdateForm()
	{
		if ( CurrentSkill == null )
		{
			return ;
		}

		if ( currentFormIdx < 0 )
		{
			return ;
		}

		FormDispInfo fdi = GetCurrentFormDispInfo() ;
		if ( fdi == null )
		{
			return ;
		}

		AnalyzePlayerLayerPos( fdi ) ;

		FormRen.SetForm( CurrentAnmIdx, fdi, SortOrderY, PlPos.y ) ;

		// Floor y becomes Unity z and height z becomes Unity y, and DispXp adds a scaled x offset.
		transform.position = new Vector3( PlPos.x + DispXp * 0.020833332f + PlPosOfs.x, PlPos.z + PlPosOfs.z, PlPos.y + PlPosOfs.y ) ;

		Shadow.transform.position	= new Vector3( PlPos.x, shadowZ, PlPos.y ) ;

		//カメラ目線にする
		float	x_dir = 1.0f ;
		float	y_dir = 1.0f ;

		if ( ( fdi.flags & FormDispInfo.FormDispFlags.Flip_H ) != 0 )
		{
			x_dir = x_dir * -1.0f ;
		}
		if ( (int)PlDir >= 3 )
		{
			x_dir = x_dir * -1.0f ;
		}
		if ( ( fdi.flags & FormDispInfo.FormDispFlags.Flip_V ) != 0 )
		{
			y_dir = -1.0f ;
		}

		Quaternion rot = Camera.main.transform.rotation ;
		transform.rotation	= rot ;

		transform.localScale	= new Vector3( x_dir, y_dir, 1.0f ) ;
		
		FormRen.brightness	= 1.0f ;
	}

	/// <summary>
	/// Per-frame entry point; during the entrance only the animation advances. PostProcessAnimation
	/// must react to the animation state left by the previous frame, and FinishCheck must judge
	/// before CheckStartRefereeing starts new jobs. UpdateRefereeAnm runs last, so animations
	/// requested this frame load in the same frame.
	/// </summary>
	public void	UpdateReferee()
	{
		MatchMain mm = MatchMain.inst;

		//キャラ紹介の時だけはレフリー移動条件チェック無しで行う
		if ( State == RefeStateEnum.R_ENTRANCE )
		{
			// レフリーの移動処理
			UpdateRefereeAnm() ;
			return;
		}



		PrevState = State ;
		PostProcessAnimation() ;
		CallFight();

		// ブーイング処理
		Process_Booing() ;

		//リング内出陣プレイヤー除外判定などでリング内に戻す
		if(mm.isMatchEnd == false)
		{
			ReturnWrestlers() ;
		}

		//ランバージャック判定の選手を場外から移動させる
		ReturnWrestlers_Lumberjack() ;

		// バーンロープの爆発チェック
		CheckExplosion() ;

		//試合終了判定だよーな処理
		FinishCheck() ;

		// レフリー姿勢変更
		CheckStartRefereeing() ;

		// レフリー移動処理
		Process_MoveToDestination() ;

		//レフリー歩き処理
		Process_Walk() ;

		//レフリー走り処理
		Process_Run() ;

		//レフリー姿勢進行
		Process_StandPose() ;

		//レフリーによる試合終了判定発生条件チェック
		CheckMatchEnd() ;

		// レフリーの移動処理
		UpdateRefereeAnm() ;

		// レフリーの妨害処理経過時間
		if ( disturbedCnt > 0 )
		{
			disturbedCnt-- ;
		}
	}
}
